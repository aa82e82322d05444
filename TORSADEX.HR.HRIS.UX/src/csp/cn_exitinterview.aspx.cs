using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using SqlServer;
using System.Drawing;
using System.Web.UI.WebControls;

using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.CORESPONDENCE.CORE;
using TORSADEX.HR.HRIS.CORESPONDENCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using Telerik.Web.UI;
using System.Configuration;
using System.Net.Mail;
using System.Net;

namespace TORSADEX.HR.HRIS.UX.csp
{
    public partial class ExitInterview : BaseClass
    {
        #region Page Load
        /// <summary>
        /// Runs on every request, postbacks included, and before any button or combo handler, so
        /// the combo is rebound and the message is cleared each time before a handler sets its own
        /// result.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            MakeControlsReadonly();
            OnLoad();
            PopulateForm();
        }
        #endregion

        #region Populate Grid
        /// <summary>
        /// The grid raises this whenever it needs rows, both on first display and after Rebind, so
        /// the data source is assigned here rather than bound directly.
        /// </summary>
        protected void gvWF_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            getWFListings();
        }

        /// <summary>
        /// Loads only the exit interview rows for the signed-in user's employee code and assigns
        /// them as the grid source without binding; the caller or the grid's own cycle does the
        /// binding.
        /// </summary>
        private void getWFListings()
        {
            IBLExitInterview lBlWF = (IBLExitInterview)CorespondenceBLFactory.getExitInterview();

            IEnvelope envelope = new Envelope();
            envelope.ID = CommonMethods.UserContext.EmployeeCode;

            DataSet ds = (DataSet)lBlWF.GetExitInterviewForm(envelope).GetMaster();
            gvWF.DataSource = ds;
        }

        /// <summary>
        /// Header, footer and pager items are skipped, so only data rows get their action button
        /// restyled.
        /// </summary>
        protected void gvWF_ItemDataBound(Object sender, GridItemEventArgs e)
        {
            if (e.Item is GridDataItem)
            {
                GridDataItem dataBoundItem = (GridDataItem)e.Item;
                Button button = (Button)dataBoundItem.FindControl("ActionButton");
                if (button != null)
                {
                    DataRowView dataRowView = (DataRowView)e.Item.DataItem;
                    // An Ext_Email_Status of 1 means the email already went out, so the button
                    // shows "Sent", is disabled and turns red. Any other value, such as 0 after a
                    // failed send, leaves it clickable as "Resend".
                    int status = Convert.ToInt32(dataRowView["Ext_Email_Status"]);
                    if (status == 1)
                    {
                        button.Text = "Sent";
                        button.Enabled = false;
                        button.BackColor = Color.Red;
                    }
                    else
                    {
                        button.Text = "Resend";
                    }
                }
            }

        
        }


        /// <summary>
        /// Reassigns the data source and then calls Rebind, so the grid shows rows added, updated
        /// or removed in the same postback.
        /// </summary>
        private void RefreshGrid()
        {
            getWFListings();
            gvWF.Rebind();
        }
        #endregion

        #region Resend Email
        /// <summary>
        /// Resends the invitation for one grid row whose button carries the employee code as its
        /// command argument. The record is stored with Ext_Email_Status = 1 only when the send
        /// succeeds, and the grid is refreshed only in that case.
        /// </summary>
        protected void ActionButton_Click(object sender, EventArgs e)
        {
            Button lBtn = (Button)sender;
            string cmdArg = lBtn.CommandArgument;

            int result = 0;


            IBLExitInterview bl = (IBLExitInterview)CorespondenceBLFactory.getExitInterview();
            ExitInterviewSchema schema = new ExitInterviewSchema();
            IEnvelope envlop = new Envelope();
            Button _sender = (Button)sender;
            envlop.ID = cmdArg.ToString();
            // Check_Record matches on EMP_CODE, and the first row fills the schema that Edit
            // receives.
            DataTable dt = Check_Record(envlop);

            if (dt != null)
            {
                schema.Emp_Code = Convert.ToString(dt.Rows[0]["Emp_Code"]);
                schema.Emp_Id = Convert.ToString(dt.Rows[0]["Emp_ID"]);
                schema.Emp_Name = Convert.ToString(dt.Rows[0]["Emp_Name"]);
                schema.Emp_Designation = Convert.ToString(dt.Rows[0]["Emp_Designation"]);
                schema.Emp_Department = Convert.ToString(dt.Rows[0]["Emp_Department"]);
                schema.Emp_PersonalEmail = Convert.ToString(dt.Rows[0]["Emp_PersonalEmail"]);
                schema.ExtModifiedwhen = DateTime.Now;
                envlop.SetMaster(schema);
            }

            // Here the recipient address comes from the business layer by employee code, not from
            // the form fields, and the link in the email carries the Emp_ID.
            int status=SendEmails(schema.Emp_Code, schema.Emp_Id,schema.Emp_Name);
            if (status==1)
            {
                schema.Ext_Email_Status = 1;
                result = bl.Edit(envlop);
                if (result == 1)
                {
                    imgsuccess.Visible = true;
                    imgerror.Visible = false;
                    Utilities.SetMessage(lblMessage, "Email Sent Successfully", MessageType.Success);
                    // RefreshUrl reads the M and S query string values, so this success path needs
                    // both of them in the page URL.
                    RefreshUrl();
                    ResetControls();
                }
                RefreshGrid();
            }
            else
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, "At this time Email not Sent, due to Email Service is not Working.\nKindly contact your IT Administrator.", MessageType.Success);
            }
           
        }
        #endregion

        #region View Button
        /// <summary>
        /// Opens the employee's submitted exit interview form in a popup window. The command
        /// argument is matched against Emp_ID through Check_Records, unlike the resend button,
        /// which matches on the employee code.
        /// </summary>
        protected void ViewButton_Click(object sender, EventArgs e)
        {
            Button lBtn = (Button)sender;
            string cmdArg = lBtn.CommandArgument;

            IBLExitInterview bl = (IBLExitInterview)CorespondenceBLFactory.getExitInterview();
            ExitInterviewSchema schema = new ExitInterviewSchema();
            IEnvelope envlop = new Envelope();
            Button _sender = (Button)sender;
            envlop.ID = cmdArg.ToString();
            DataTable dt = Check_Records(envlop);

            if (dt != null)
            {
                schema.Emp_Code = Convert.ToString(dt.Rows[0]["Emp_Code"]);
                schema.Emp_Id = Convert.ToString(dt.Rows[0]["Emp_ID"]);
                schema.Emp_Name = Convert.ToString(dt.Rows[0]["Emp_Name"]);
                schema.Emp_Designation = Convert.ToString(dt.Rows[0]["Emp_Designation"]);
                schema.Emp_Department = Convert.ToString(dt.Rows[0]["Emp_Department"]);
                schema.Emp_PersonalEmail = Convert.ToString(dt.Rows[0]["Emp_PersonalEmail"]);
                schema.ExtModifiedwhen = DateTime.Now;
                envlop.SetMaster(schema);
            }



            // The external search service returns any submitted forms for the Emp_ID. When its
            // first table has no rows, empid stays empty and the "Form Not Submitted" branch is
            // taken.
            DataSet dsTrans = new DataSet();
            string cardno = schema.Emp_Id;
            SearchCandidateForHRMS.SearchCandidateForHRMS obj = new SearchCandidateForHRMS.SearchCandidateForHRMS();
            dsTrans = obj.GetExtInterviewForm("SERVICE-ACCESS-KEY-PLACEHOLDER", cardno);
            string empid = "";
            if (dsTrans.Tables[0].Rows.Count > 0)
            {
                empid = dsTrans.Tables[0].Rows[0]["EIF_ED_EmpID"].ToString();
            }

            // The popup opens only when the service's EIF_ED_EmpID equals the Emp_ID read from the
            // record, which confirms that the form was actually submitted.
            if (empid == cardno)
            {
                // Construct the URL with the employee code as a query parameter
                string url = "ExitInterviewForm.aspx?cid=" + schema.Emp_Id;
                // A startup script is registered because the window can only be opened by the
                // browser after the postback response loads; the fixed "OpenPopup" key means only
                // one such script is registered per response.
                string script = "window.open('" + url + "', '_blank', 'width=1000,height=800');";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "OpenPopup", script, true);
            }
            else
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, "Form Not Submitted", MessageType.Success);
            }
        }
        #endregion

        /// <summary>
        /// Removes the exit interview record whose Emp_ID is carried by the button, then refreshes
        /// the grid whether or not the removal succeeded.
        /// </summary>
        protected void DeleteButton_Click(object sender, EventArgs e)
        {
            Button lBtn = (Button)sender;
            string cmdArg = lBtn.CommandArgument;

            IBLExitInterview bl = (IBLExitInterview)CorespondenceBLFactory.getExitInterview();
            ExitInterviewSchema schema = new ExitInterviewSchema();
            IEnvelope envlop = new Envelope();
            Button _sender = (Button)sender;
            envlop.ID = cmdArg.ToString();
            DataTable dt = Check_Records(envlop);

            if (dt != null)
            {
                schema.Emp_Code = Convert.ToString(dt.Rows[0]["Emp_Code"]);
                schema.Emp_Id = Convert.ToString(dt.Rows[0]["Emp_ID"]);
                schema.Emp_Name = Convert.ToString(dt.Rows[0]["Emp_Name"]);
                schema.Emp_Designation = Convert.ToString(dt.Rows[0]["Emp_Designation"]);
                schema.Emp_Department = Convert.ToString(dt.Rows[0]["Emp_Department"]);
                schema.Emp_PersonalEmail = Convert.ToString(dt.Rows[0]["Emp_PersonalEmail"]);
                schema.ExtModifiedwhen = DateTime.Now;
                envlop.SetMaster(schema);
            }

            // Remove returns 1 on success; any other value takes the failure branch, which still
            // rebinds the grid and shows the error image.
            int result = bl.Remove(envlop);
            if (result == 1)
            {
                RefreshGrid();
                Utilities.SetMessage(lblMessage, "Record Deleted Successfully.", MessageType.Success);
                imgsuccess.Visible = true;
                imgerror.Visible = false;
            }
            else
            {
                RefreshGrid();
                Utilities.SetMessage(lblMessage, "Record Not Deleted Successfully.", MessageType.Success);
                imgsuccess.Visible = false;
                imgerror.Visible = true;

            }

        }


        /// <summary>
        /// Builds and sends the invitation for an existing record and returns 1 on success or 0 on
        /// any exception. Because every failure is caught here, the caller decides from the
        /// returned number alone whether to mark the record as sent.
        /// </summary>
        protected int SendEmails(string empCode,string empId,string empName)
        {
            try
            {
                // The recipient is the Message text of the envelope returned by GetByID for this
                // employee code.
                string toEmail = GetEmailFromOtherTable(empCode);
                DataTable dt = GetEmailConfg();
                MailMessage message = new MailMessage();
                // Sender, host, port, credentials and SSL flag all come from the first row of
                // SETUP_EMAILCONFIG, so that table must hold at least one row with these columns.
                message.From = new MailAddress(Convert.ToString(dt.Rows[0]["Email"]));
                message.To.Add(new MailAddress(toEmail));
                message.Subject = "Employee Exit Interview";
                message.Body = "Dear [" + empName.ToString() + "],\n" + "\n" +
                    "Thank you from all of us at Harborview Care Group We appreciate your services through the years and wish you all the best in your future endeavors.\n" +
                    "In line with our aim to make our company a better place, we would like to share an exit interview form link with you." +
                    "This exit interview will allow us to gain insight into your experience (both good and bad) at the Harborview Care Group. " +
                    "It will also provide management with knowledge on how to improve our workplace for current and future employees. \n " +
                    "http://203.0.113.10:8000/cn_exitinterviewform.aspx?cid=" + empId.ToString() + " \n\n" +
                    "Regards,\n" + "\n" +
                    "Human Resource Department\n" +
                    "Harborview Care Group";

                SmtpClient smtp = new SmtpClient();
                smtp.Host = Convert.ToString(dt.Rows[0]["SMTP_SERVER"]);
                string port = Convert.ToString(dt.Rows[0]["PORT"]);
                smtp.Port = Convert.ToInt32(port);
                // The configured EMAIL value is used both as the login name and as the From
                // address.
                smtp.Credentials = new NetworkCredential(Convert.ToString(dt.Rows[0]["EMAIL"]), Convert.ToString(dt.Rows[0]["EMAIL_PASSWORD"]));
                smtp.EnableSsl = Convert.ToBoolean(dt.Rows[0]["ENABLE_SSL"]);
                        smtp.Send(message);
                return 1;

            }
            catch (Exception e)
            {
                // A failed lookup, a bad address or an SMTP error all land here and leave the
                // error image showing, so the caller's own failure branch only repeats the
                // message.
                Utilities.SetMessage(lblMessage, "At this time status not update, due to Email Service is not Working.\nKindly contact your IT Administrator.", MessageType.Success);
                imgerror.Visible = true;
                imgsuccess.Visible = false; ;

                return 0;
            }
        }

        /// <summary>
        /// Looks up the employee's email address through the business layer's GetByID, keyed on the
        /// employee code, and returns the Message text of the envelope it gets back.
        /// </summary>
        private string GetEmailFromOtherTable(string empCode)
        {

            IBLExitInterview bl = (IBLExitInterview)CorespondenceBLFactory.getExitInterview();
            ExitInterviewSchema schema = new ExitInterviewSchema();
            IEnvelope envlop = new Envelope();
            schema.Emp_Code =empCode;
            string id = schema.Emp_Code;
            envlop.ID = id;
            IEnvelope getuser = bl.GetByID(envlop);
            return getuser.Message.ToString();

        }


        #region Check if Record Exist
        /// <summary>
        /// Fetches every Emp_ExitInterview column for the employee code in the envelope ID, using a
        /// SQL parameter for the value. When nothing matches, the result is an empty table rather
        /// than null.
        /// </summary>
        public DataTable Check_Record(IEnvelope _envelope)
        {

            DataTable getDt = new DataTable();
            IBLExitInterview bl = (IBLExitInterview)CorespondenceBLFactory.getExitInterview();
            ExitInterviewSchema schema = new ExitInterviewSchema();
            string connectionString = ConfigurationManager.ConnectionStrings["HRMSDB"].ToString();
            string cmd = "select * from Emp_ExitInterview where EMP_CODE = @EmpCode";
            using (SqlConnection Conn = new SqlConnection(connectionString))
            {
                SqlCommand myCommand = new SqlCommand(cmd, Conn);
                myCommand.Parameters.AddWithValue("@EmpCode", Convert.ToString(_envelope.ID));
                if (Conn.State == ConnectionState.Closed)
                    Conn.Open();
                SqlDataAdapter da = new SqlDataAdapter(myCommand);
                da.Fill(getDt);
                Conn.Close();
                // Both branches return the same table, so callers tell "no record" apart only by
                // its row count.
                if (getDt.Rows.Count < 1)
                    return getDt;
                return getDt;
            }
        }
        #endregion

        #region Check if Record Exist
        /// <summary>
        /// Same query as Check_Record, but it matches on Emp_ID; the view and delete buttons use it
        /// because their command argument is the Emp_ID.
        /// </summary>
        public DataTable Check_Records(IEnvelope _envelope)
        {


            DataTable getDt = new DataTable();
            IBLExitInterview bl = (IBLExitInterview)CorespondenceBLFactory.getExitInterview();
            ExitInterviewSchema schema = new ExitInterviewSchema();
            string connectionString = ConfigurationManager.ConnectionStrings["HRMSDB"].ToString();
            string cmd = "select * from Emp_ExitInterview where Emp_ID = @EmpId";
            using (SqlConnection Conn = new SqlConnection(connectionString))
            {
                SqlCommand myCommand = new SqlCommand(cmd, Conn);
                myCommand.Parameters.AddWithValue("@EmpId", Convert.ToString(_envelope.ID));
                if (Conn.State == ConnectionState.Closed)
                    Conn.Open();
                SqlDataAdapter da = new SqlDataAdapter(myCommand);
                da.Fill(getDt);
                Conn.Close();
                if (getDt.Rows.Count < 1)
                    return getDt;
                return getDt;
            }

        }
        #endregion

        #region "Methods"
        /// <summary>
        /// These fields are filled from the employee lookup and are not meant to be typed into, so
        /// they are locked on every load.
        /// </summary>
        private void MakeControlsReadonly()
        {
            txt_Department.ReadOnly = true;
            txt_Designation.ReadOnly = true;
            txt_EmpName.ReadOnly = true;

        }

        /// <summary>
        /// Rebinds the employee combo from the business layer on every request.
        /// </summary>
        private void PopulateForm()
        {
            GetAllEmployeeCodes();

        }

        /// <summary>
        /// Clears the form after a successful save or resend so the next employee starts from empty
        /// fields and dates.
        /// </summary>
        private void ResetControls()
        {
            txt_EmpId.Text = string.Empty;
            txt_CardNo.Text = string.Empty;
            txt_Department.Text = string.Empty;
            txt_Designation.Text = string.Empty;
            txt_EmpName.Text = string.Empty;
            txt_EmpId.Text = string.Empty;
            txt_EmailAddress.Text = string.Empty;
            Rdp_LastWorkingDay.SelectedDate = null;
            Rdp_ResignationDate.SelectedDate = null;
            rdpEmpJoiningDate.SelectedDate = null;

        }

        /// <summary>
        /// Redraws the menus from the M and S query string values. int.Parse throws if either one
        /// is missing or not a number.
        /// </summary>
        private void RefreshUrl()
        {
           
                UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]),
                int.Parse(Request.QueryString["S"]));
                UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));
           
        }

        /// <summary>
        /// Each failed check throws an Exception whose text is the user-facing message;
        /// SaveChanges_Click catches it and shows it. The first missing field stops the check.
        /// </summary>
        private void ValidateControls()
        {
            if (txt_CardNo.Text == string.Empty)
                throw new Exception("Please Select Employee");

            if (txt_EmailAddress.Text == string.Empty)
                throw new Exception("Please Enter Email Address");

            if (!Rdp_LastWorkingDay.SelectedDate.HasValue)
                throw new Exception("Please Enter Last Working Day");

            if (!Rdp_ResignationDate.SelectedDate.HasValue)
                throw new Exception("Please Enter Resignation Date");

        }

        #endregion
        #region Events

        /// <summary>
        /// Sets the master page title, shows the content column and selects menu 4 with the submenu
        /// taken from the S query string value.
        /// </summary>
        private void OnLoad()
        {
            HtmlGenericControl heading = (HtmlGenericControl)this.Master.FindControl("contenttitle");
            heading.InnerText = "Exit Interview";

            HtmlGenericControl cobj = (HtmlGenericControl)this.Master.FindControl("contentcolumn");
            cobj.Visible = true;

            UXUtilities.ShowMenus(Master, 4, int.Parse(Request.QueryString["S"].ToString()), 5);
            UXUtilities.ShowGroups(Master, 4);
            // Clears the previous message so that only a handler running later in the same request
            // can set a new one.
            Utilities.SetMessage(lblMessage, string.Empty, MessageType.Success);


        }

        /// <summary>
        /// Blocks a second record for the same Emp_ID by throwing "Record Already Exist" when the
        /// business layer returns any row for it.
        /// </summary>
        private void ChkEmpExt()
        {
            IBLExitInterview bl = (IBLExitInterview)CorespondenceBLFactory.getExitInterview();

            ExitInterviewSchema schema = new ExitInterviewSchema();
            IEnvelope envelope = new Envelope();
            schema.Emp_Id = txt_EmpId.Text.ToString();
            envelope.ID = schema.Emp_Id;

            DataSet ds = new DataSet();
            ds = (DataSet)bl.ChkEmpExt(envelope).GetMaster();
            int rowcount = ds.Tables[0].Rows.Count;
            if (rowcount > 0)
            {
                throw new Exception("Record Already Exist");
            }

        }
        /// <summary>
        /// Runs when an employee is picked in the card combo. It pulls the code out of the square
        /// brackets, selects the matching item and fills the detail fields through SearchCriteria.
        /// </summary>
        protected void txt_CardNo_SelectedIndexChanged(object sender, RadComboBoxSelectedIndexChangedEventArgs e)
        {

            try
            {
                string currentRequistionId = string.Empty;
                int i, j;
                if (txt_CardNo.Text.Length > 0)
                {
                    // Example: for "Jane Doe [E1023]", i is 10 and j is 15, so the code is
                    // "E1023". Without a '[' in the text, i is 0; if no ']' follows either, the
                    // whole text is used as the code.
                    i = txt_CardNo.Text.IndexOf("[") + 1;
                    j = txt_CardNo.Text.IndexOf("]", i);
                    if (i < 0)
                        return;
                    else if (j < 0)
                        currentRequistionId = txt_CardNo.Text;
                    else
                        currentRequistionId = txt_CardNo.Text.Substring(i, j - i);
                }

                // Both the value and the text of the combo items are EMP_FULLNAME, so the item is
                // found by its text and then selected by the parsed code.
                RadComboBoxItem item = txt_CardNo.FindItemByText(txt_CardNo.Text);
                if (item != null)
                {
                    item.Selected = true;
                    int index = txt_CardNo.FindItemIndexByValue(currentRequistionId);
                    txt_CardNo.SelectedIndex = index;
                    txt_CardNo.SelectedValue = currentRequistionId;
                }

                SearchCriteria();
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;

                string exceptionMessage = Utilities.GetExceptionMessage(ex.Message);
                if (exceptionMessage != null)
                    Utilities.SetMessage(lblMessage, exceptionMessage, MessageType.Error);
                else
                {
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    // Raw exception text is cut to 60 characters so it fits the message label.
                    if (lblMessage.Text.Length > 60)
                        lblMessage.Text = lblMessage.Text.Substring(0, 60);

                }
            }

        }
        #endregion
        /// <summary>
        /// Looks up the employee whose code is bracketed in the combo text and copies that
        /// employee's details into the form fields. It then stores the lookup results, code and
        /// name in CommonMethods.UserContext.
        /// </summary>
        private void SearchCriteria()
        {

            string currentRequistionId = string.Empty;
            int i, j;
            if (txt_CardNo.Text.Length > 0)
            {
                // The same bracket parsing as the combo handler, repeated because this method
                // reads the combo text again.
                i = txt_CardNo.Text.IndexOf("[") + 1;
                j = txt_CardNo.Text.IndexOf("]", i);
                if (i < 0)
                    return;
                else if (j < 0)
                    currentRequistionId = txt_CardNo.Text;
                else
                    currentRequistionId = txt_CardNo.Text.Substring(i, j - i);
            }
            string EmpNameText = string.Empty;
            string ddlText = string.Empty;
            string screenType = string.Empty;

            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            // The code is put into a SQL filter string, with each apostrophe doubled so that it
            // stays part of the quoted literal.
            if (!string.IsNullOrEmpty(txt_CardNo.Text))
                builder.Append(" Emp.EMP_CODE='" + currentRequistionId.Replace("'", "''") + "' AND ");

            IBLEmployee blEmployee = SetupBLFactory.GetEmployee();

            IEnvelope envelope = new Envelope();
            DataSet empDataSet = new DataSet();

            // An empty combo leaves the builder empty, and then every employee is loaded through
            // GetAllDataByTables instead of a filtered lookup.
            if (builder.Length == 0)
                empDataSet = (DataSet)blEmployee.GetAllDataByTables().GetMaster();
            else if (builder.Length > 5)
            {
                // Drops " AND" from the end of the filter. For example, " Emp.EMP_CODE='E1023' AND
                // " becomes " Emp.EMP_CODE='E1023' " (with one trailing space) before it is passed
                // to GetEmpByCriteria.
                builder = builder.Remove(builder.Length - 5, 4);
                envelope.SetMaster(builder.ToString());
                empDataSet = (DataSet)blEmployee.GetEmpByCriteria(envelope).GetMaster();
            }

            if (empDataSet != null)
            {
                if (empDataSet.Tables.Count > 0)
                {
                    if (empDataSet.Tables[0].Rows.Count > 0)
                    {
                        // Every row overwrites the same fields, so when several employees match,
                        // the last row's values are the ones left on the form.
                        foreach (DataRow dr in empDataSet.Tables[0].Rows)
                        {

                            if (txt_CardNo.Text != "" || txt_CardNo.Text != string.Empty)
                            {
                                txt_EmpId.Text = dr["EMP_ID"].ToString();
                                txt_CardNo.Text = dr["EMP_CODE"].ToString();
                                txt_EmpName.Text = dr["EMP_FIRSTNAME"].ToString() + ' ' + dr["EMP_LASTNAME"].ToString();
                                txt_Designation.Text = dr["DSG_TITLE"].ToString();
                                txt_Department.Text = dr["DPT_TITLE"].ToString();
                                txt_EmailAddress.Text = dr["EMP_PERSONALEMAIL"].ToString();
                                // Convert.ToDateTime throws on an empty or unreadable
                                // EMP_JOINDATE, and the combo handler's catch then shows the
                                // error.
                                rdpEmpJoiningDate.SelectedDate = Convert.ToDateTime(dr["EMP_JOINDATE"].ToString());
                            }
                            else
                            {
                                txt_EmpId.Text = string.Empty;
                                txt_CardNo.Text = string.Empty;
                                txt_EmpName.Text = string.Empty;
                                txt_Designation.Text = string.Empty;
                                txt_Department.Text = string.Empty;
                                txt_EmailAddress.Text = string.Empty;
                                rdpEmpJoiningDate.SelectedDate = null;

                            }
                        }
                    }
                    else
                    {
                        txt_EmpId.Text = string.Empty;
                        txt_CardNo.Text = string.Empty;
                        txt_EmpName.Text = string.Empty;
                        txt_Designation.Text = string.Empty;
                        txt_Department.Text = string.Empty;
                        txt_EmailAddress.Text = string.Empty;
                        rdpEmpJoiningDate.SelectedDate = null;

                    }
                }
            }

            // This is reached even when the lookup found no rows, so UserContext then holds the
            // empty results and the cleared code and name.
            CommonMethods.UserContext.EmpListingDS = empDataSet;
            CommonMethods.UserContext.CodeListing =txt_CardNo.Text;
            CommonMethods.UserContext.FNameListing = txt_EmpName.Text;
        }

        #region Populate Combos
        /// <summary>
        /// Fills the card combo with every employee returned by GetAllEmployeeBySearch, called with
        /// an empty envelope.
        /// </summary>
        private void GetAllEmployeeCodes()
        {
            IBLExitInterview lblEmployee = (IBLExitInterview)CorespondenceBLFactory.getExitInterview();
            ExitInterviewSchema schema = new ExitInterviewSchema();
            IEnvelope envlop = new Envelope();

            DataSet dsEmpCodes = new DataSet();
            dsEmpCodes = (DataSet)lblEmployee.GetAllEmployeeBySearch(envlop).GetMaster();

            txt_CardNo.DataSource = dsEmpCodes;
            // The value and the text are the same full name, so SelectedValue never holds a bare
            // code; the handlers get the code by parsing the brackets instead.
            txt_CardNo.DataValueField = "EMP_FULLNAME";
            txt_CardNo.DataTextField = "EMP_FULLNAME";
            txt_CardNo.DataBind();

            
        }
        #endregion

        #region Save
        /// <summary>
        /// Saves a new exit interview. SaveInProgress is a field whose value comes back with each
        /// postback; while it is "1", a second click returns early instead of inserting a duplicate
        /// record.
        /// </summary>
        protected void SaveChanges_Click(object sender, EventArgs e)
        {
            // Dev Comments: For DOuble Click prevention

            if (SaveInProgress.Value == "1")
                return;

            try
            {
                // The flag is set before any work so that a click arriving while this save runs is
                // ignored.
                SaveInProgress.Value = "1";

                // The order matters: required fields first, then the duplicate check, and only
                // then the insert and the email it sends.
                ValidateControls();
                ChkEmpExt();
                SaveRecord();
                RefreshGrid();

      
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;

                string exceptionMessage = Utilities.GetExceptionMessage(ex.Message);
                if (exceptionMessage != null)
                    Utilities.SetMessage(lblMessage, exceptionMessage, MessageType.Error);
                else
                {
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    // Raw exception text is cut to 100 characters before it is shown.
                    if (lblMessage.Text.Length > 100)
                        lblMessage.Text = lblMessage.Text.Substring(0, 100);

                }


                // Resets the flag after a failure so the user can fix the input and save again. On
                // success, SaveRecord's finally block resets it.
                SaveInProgress.Value = "0";
            }
        }

        /// <summary>
        /// Builds the new record from the form, sends the invitation email and then inserts the
        /// record with Ext_Email_Status set to 1 or 0. The record is inserted even when the email
        /// fails, so the grid later offers "Resend" for it.
        /// </summary>
        private void SaveRecord()
        {
            try
            {
                IBLExitInterview bl = (IBLExitInterview)CorespondenceBLFactory.getExitInterview();

                ExitInterviewSchema schema = new ExitInterviewSchema();

                IEnvelope envelope = new Envelope();
                int result = 0;
                schema.Emp_Id = txt_EmpId.Text;
                schema.Emp_Code = txt_CardNo.Text;
                // A new GUID string is used as Ext_ID for each insert.
                schema.Ext_ID =Guid.NewGuid().ToString();
                schema.Emp_Name =txt_EmpName.Text;
                schema.Emp_Designation = txt_Designation.Text;
                schema.Emp_Department= txt_Department.Text;
                schema.Emp_PersonalEmail= txt_EmailAddress.Text;
                schema.ExtCreatedwhen = DateTime.Now;
                // The two required dates have already been checked by ValidateControls. The
                // joining date is not checked, and when it is empty Convert.ToDateTime yields
                // DateTime.MinValue.
                schema.ExtResignationDate= Convert.ToDateTime(Rdp_ResignationDate.SelectedDate);
                schema.ExtLstDay =Convert.ToDateTime(Rdp_LastWorkingDay.SelectedDate);
                schema.ExtJoinDate= Convert.ToDateTime(rdpEmpJoiningDate.SelectedDate);

                envelope.SetMaster(schema);

                // The email is sent before Insert runs, so a failed insert can still leave an
                // email already delivered to the employee.
                int status = SendEmail();
                if (status == 1)
                {
                    schema.Ext_Email_Status = 1;
                }
                else {
                    schema.Ext_Email_Status = 0;
                } 
                // Only a return value of exactly 1 counts as saved; anything else shows the
                // failure message and leaves the form filled in.
                result = bl.Insert(envelope);
                if (result == 1)
                {
                    imgsuccess.Visible = true;
                    imgerror.Visible = false;
                    Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Success);
                    // RefreshUrl needs the M and S query string values, and ResetControls runs
                    // only after RefreshUrl returns.
                    RefreshUrl(); ResetControls();
                }
                else
                {
                    imgsuccess.Visible=false;
                    imgerror.Visible=true;
                    Utilities.SetMessage(lblMessage, "Record Not Saved Successfully", MessageType.Success);
                }


            }
            finally
            {
                // Runs on both success and exception, so the double-click guard is always released
                // once the insert attempt ends.
                SaveInProgress.Value = "0";
            }
        }


        /// <summary>
        /// Reads the whole SETUP_EMAILCONFIG table. Both send methods use only its first row, so a
        /// table with no rows makes their Rows[0] access throw, which their catch blocks turn into
        /// a return of 0.
        /// </summary>
        public DataTable GetEmailConfg()
        {
            DataTable getDt = new DataTable();
            string connectionString = ConfigurationManager.ConnectionStrings["HRMSDB"].ToString();
            string cmd = "SELECT * FROM  SETUP_EMAILCONFIG";

            using (SqlConnection Conn = new SqlConnection(connectionString))
            {
                SqlCommand myCommand = new SqlCommand(cmd, Conn);
                if (Conn.State == ConnectionState.Closed)
                    Conn.Open();
                SqlDataAdapter da = new SqlDataAdapter(myCommand);
                da.Fill(getDt);
                Conn.Close();
                if (getDt.Rows.Count < 1)
                    return getDt;
                return getDt;
            }

        }

        /// <summary>
        /// Sends the invitation for the employee currently on the form and returns 1 on success or
        /// 0 on any exception. It differs from SendEmails in taking the address, name and Emp_ID
        /// from the text boxes instead of the stored record.
        /// </summary>
        private int SendEmail()
        {
                try
                {

                    // The personal email from the employee lookup can be edited before saving, and
                    // whatever is in the box is used; an empty or malformed value makes
                    // MailAddress throw and the method returns 0.
                    string toEmail = txt_EmailAddress.Text.ToString();
                    DataTable dt = GetEmailConfg();
                    MailMessage message = new MailMessage();
                    message.From = new MailAddress(Convert.ToString(dt.Rows[0]["Email"]));
                    message.To.Add(new MailAddress(toEmail));
                    message.Subject = "Employee Exit Interview";
                    message.Body = "Dear [" + txt_EmpName.Text + "],\n" + "\n" +
                        "Thank you from all of us at Harborview Care Group We appreciate your services through the years and wish you all the best in your future endeavors.\n" +
                        "In line with our aim to make our company a better place, we would like to share an exit interview form link with you." +
                        "This exit interview will allow us to gain insight into your experience (both good and bad) at the Harborview Care Group. " +
                        "It will also provide management with knowledge on how to improve our workplace for current and future employees. \n " +
                        "http://203.0.113.10:8000/cn_exitinterviewform.aspx?cid=" + txt_EmpId.Text + " \n\n" +
                        "Regards,\n" + "\n" +
                        "Human Resource Department\n" +
                        "Harborview Care Group";

                    SmtpClient smtp = new SmtpClient();
                    smtp.Host = Convert.ToString(dt.Rows[0]["SMTP_SERVER"]);
                    string port = Convert.ToString(dt.Rows[0]["PORT"]);
                    smtp.Port = Convert.ToInt32(port);
                    smtp.Credentials = new System.Net.NetworkCredential(Convert.ToString(dt.Rows[0]["EMAIL"]), Convert.ToString(dt.Rows[0]["EMAIL_PASSWORD"]));
                    smtp.EnableSsl = Convert.ToBoolean(dt.Rows[0]["ENABLE_SSL"]);
                    // Returning 1 means only that the SMTP server accepted the message, not that
                    // it was delivered.
                    smtp.Send(message);
                    return 1;

                }
                catch (Exception e)
                {
                    // Sets the error display here, and SaveRecord then records Ext_Email_Status as
                    // 0; its later success message, when the insert works, replaces this text.
                    Utilities.SetMessage(lblMessage, "At this time status not update, due to Email Service is not Working.\nKindly contact your IT Administrator.", MessageType.Success);
                    imgerror.Visible = true;
                    imgsuccess.Visible = false; ;

                    return 0;
                }
            

        }

        #endregion

    }
}
