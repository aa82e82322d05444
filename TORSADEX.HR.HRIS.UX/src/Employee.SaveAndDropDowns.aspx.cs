/*
 * Handles the Employee page's save, back, reimbursement and document-grid events, and fills its
 * lookup dropdowns. Save_Click checks the CNIC and bank account when the "cnic" app setting is
 * "1", then checks RFID. Each failed check throws, and its catch turns the exception into
 * lblMessage text and an event-log entry. It then calls EditEmployeeBasicInfo and may assign a
 * login user ID. PopulateForm runs the dropdown loaders. Each loader reads a list, builds a "Desc"
 * label column and a sort from the shared _ddlSortOrder field, and binds a RadComboBox headed by a
 * "Please Select" item whose value is "0". Most handlers report errors the same way: imgerror
 * shown, imgsuccess hidden, text in lblMessage.
 */
using System;
using System.Configuration;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Reflection;

// Telerik
using Telerik.Web.UI;

// TORSADEX
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE.Interfaces;
using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.TND.CORE;
using TORSADEX.HR.HRIS.TND.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.ATTENDANCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.REIMBURSEMENT.CORE;
using TORSADEX.HR.HRIS.REIMBURSEMENT.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC;
using System.Data.SqlClient;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class Employee : BaseClass
    {
        /// <summary>
        /// Switches the document area to Docgrid2 when the rbDocgridB radio button becomes checked.
        /// It also clears any earlier message and both status icons. When the button is unchecked
        /// the handler changes nothing, so another handler has to bring Docgrid1 back.
        /// </summary>
        protected void rbDocgridB_OnCheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (rbDocgridB.Checked)
                {
                    lblMessage.Text = "";
                    imgerror.Visible = false;
                    imgsuccess.Visible = false;
                    Docgrid2.Visible = true;
                    Docgrid1.Visible = false;
                }
            }
            catch (Exception ex)
            {
                // GetExceptionMessage may map the raw text to a friendlier one. A null result
                // means no mapping exists, so the raw exception text is shown instead.
                string msg = Utilities.GetExceptionMessage(ex.Message);
                if (msg != null) Utilities.SetMessage(lblMessage, msg, MessageType.Error);
                else Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        /// <summary>
        /// The grid raises this whenever it needs rows, for example on first bind, paging or a
        /// rebind. DocumentInfo supplies the data.
        /// </summary>
        protected void DocumentGrid_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            try
            {
                DocumentInfo();
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                // Unlike the other handlers, this one shows the raw exception text without passing
                // it through GetExceptionMessage.
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }

        protected void btnReport_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Runs every validation before anything is written. A failed check throws, so control
        /// jumps straight to the catch block, and EditEmployeeBasicInfo and the user ID steps are
        /// skipped.
        /// </summary>
        protected void Save_Click(object sender, EventArgs e)
        {
            try
            {
                // The CNIC and bank-account rules apply only when the "cnic" app setting is
                // exactly "1". Any other value, or a missing key, skips them completely.
                if (ConfigurationManager.AppSettings["cnic"] == "1")
                {
                    //For CNIC
                    if (EMP_NIC.Text != string.Empty && EMP_NIC.Text.Length != 15)
                    {
                        throw new Exception("CNIC Length is not proper.");
                    }

                    int count = 0;
                    IBLEmployee oblemployee = SetupBLFactory.GetEmployee();
                    // Passing the employee code with the NIC lets the lookup leave out the
                    // employee's own record. The duplicate test below compares the count with
                    // exactly 1.
                    count = oblemployee.SelectNICByEmpCode(EMP_NIC.Text, txtCode.Text);
                    if (count == 1)
                    {
                        throw new Exception("CNIC number already exists.");
                    }

                    //For Bank A/c
                    if (!(txt_BankAccountNo.Text.Length == 25))
                    {
                        throw new Exception("Bank Account number is not proper.");
                    }

                    count = oblemployee.CheckMultipleBankAccountNo(txt_BankAccountNo.Text, txtCode.Text);
                    if (count == 1)
                    {
                        throw new Exception("Bank Account number already belongs to another employee.");
                    }

                }

                //Validate Employee RFID
                if (!string.IsNullOrEmpty(txtRfid.Text))
                {
                    IBLEmployee oblemployee = SetupBLFactory.GetEmployee();
                    bool IsExist = false;
                    IsExist = oblemployee.IsRFIDExist(txtCode.Text, txtRfid.Text);
                    if (IsExist)
                    {
                        throw new Exception("RFID already belongs to another employee.");
                    }
                }


                // Runs after all validations have passed and before any user ID step. A user ID
                // rejected below therefore only produces a message after this call has already
                // run.
                EditEmployeeBasicInfo();

                if (txtUserID.Text != string.Empty)
                {
                    IBLMembers oblmember = SetupBLFactory.GetMember();
                    IEnvelope env = new CORE.Envelope();
                    string EmpId = lblEmp_Id.Text;
                    env.SetMaster(EmpId);
                    DataSet ds = oblmember.GetByEmpID(env).GetMaster() as DataSet;

                    UserService.UserService objUserService = new UserService.UserService();
                    // The web service is asked whether the typed user ID is valid. A false result
                    // stops the update and shows "Not a Valid ID".
                    bool IsValidUser = objUserService.AuthenticateUser("12345", txtUserID.Text);

                    if (!IsValidUser)
                    {
                        imgerror.Visible = true;
                        imgsuccess.Visible = false;
                        Utilities.SetMessage(lblMessage, "Not a Valid ID", MessageType.Error);
                    }
                    else if (String.IsNullOrEmpty(txtUserID.Text.Trim()))
                    {
                        imgerror.Visible = true;
                        imgsuccess.Visible = false;
                        Utilities.SetMessage(lblMessage, "Please Enter the User ID", MessageType.Error);
                    }
                    else if (ValidateID(txtUserID.Text) != 1)
                    {
                        imgerror.Visible = true;
                        imgsuccess.Visible = false;
                        Utilities.SetMessage(lblMessage, "This ID is already used by someone else", MessageType.Error);
                    }
                    else
                    {
                        IBLEmployee oblEmployee = SetupBLFactory.GetEmployee();
                        // The update is sent as an EmployeeSchema inside an envelope. User_ID
                        // carries the new login ID and ID carries the employee id taken from
                        // lblEmp_Id.
                        EmployeeSchema osc = new EmployeeSchema();
                        IEnvelope oEnv = new CORE.Envelope();
                        int result = 0;
                        osc.User_ID = txtUserID.Text;
                        osc.ID = lblEmp_Id.Text;
                        oEnv.SetMaster(osc);
                        result = oblEmployee.UpdateEmployeeUserID(oEnv);
                        // Only a result of 1 shows the success message. Any other result leaves
                        // the message area as it was, so the user gets no error text.
                        if (result == 1)
                        {
                            imgsuccess.Visible = true;
                            imgerror.Visible = false;
                            Utilities.SetMessage(lblMessage, "Record Updated Successfully", MessageType.Success);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                string msg = Utilities.GetExceptionMessage(ex.Message);
                if (msg != null) Utilities.SetMessage(lblMessage, msg, MessageType.Error);
                else Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                // Every exception from Save_Click, validation messages included, is also written
                // to the event log. The message is prefixed with "Error", and the helper is
                // disposed straight after writing.
                EventLogHelper ev = new EventLogHelper();
                ev.ApplicationName = "TORSADEX";
                ev.PageName = "employee profile";
                ev.NameSpace = "TORSADEX.EventLogHelper.Program";
                ev.MethodName = "RunProcess";
                string msgdummy = "Error" + ex.Message;
                ev.Message = msgdummy;
                ev.createEventLogForInformation();
                ev.Dispose();
                ev = null;
            }
        }

        /// <summary>
        /// Removes the employee picture through DeletePic and reports any failure in lblMessage.
        /// </summary>
        protected void ClicklnkRemove(object sender, EventArgs e)
        {
            try
            {
                DeletePic();
            }
            catch (Exception ex)
            {
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                string msg = Utilities.GetExceptionMessage(ex.Message);
                if (msg != null) Utilities.SetMessage(lblMessage, msg, MessageType.Error);
                else Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }

        protected void btnBack_Click(object sender, EventArgs e)
        {
            try
            {
                // The session "User" entry is copied into a new dictionary before its "Token" is
                // read. If the entry is missing, the copy constructor receives null and throws.
                // The catch below reports that, and the redirect does not happen.
                Dictionary<string, string> sess = new Dictionary<string, string>((Dictionary<string, string>)Context.Session["User"]);
                string key = "";
                key = sess["Token"];
                // Returns to the tracking list. The M and S query values are carried over so the
                // same menu and sub-menu stay selected, and the session token is passed as "sys".
                Response.Redirect("EmployeeTracking.aspx?ClickTag=1" + "&M=" + Request.QueryString["M"] + "&S=" + Request.QueryString["S"] + "&sys=" + key);
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }

        /// <summary>
        /// Opens the reimbursement page in a 700x450 popup window for the current employee.
        /// </summary>
        protected void btnReim_Click(object sender, EventArgs e)
        {
            try
            {
                string EmpId = lblEmp_Id.Text;
                string EmpCode = txtCode.Text;
                ClientScriptManager cs = this.Page.ClientScript;
                // Each value is URL-encoded for the query string and then escaped for the
                // single-quoted JavaScript literal. This stops quotes or ampersands in the id or
                // code from breaking the window.open call.
                cs.RegisterClientScriptBlock(this.GetType(), "OpenWindow",
                                      "window.open('../Reim/ApplyReim.aspx?ViewTag=1&EmpId=" + HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(EmpId)) + "&EmpCode=" + HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(EmpCode)) + "','ApplyReim','top=150,left=470, width=700, height=450');", true);
                // Calls the client $.hideprogress() function to hide the progress indicator shown
                // during the postback.
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
            catch (Exception ex)
            {
                // Errors here go to lblMsg, not lblMessage, and the status icons are left
                // unchanged.
                Utilities.SetMessage(lblMsg, ex.Message, MessageType.Error);
            }
        }

        #region Private Methods

        /// <summary>
        /// Sets the master page title, shows the content column, builds the menus and groups, and
        /// clears the message. It then shows or hides the name-prefix field according to
        /// configuration.
        /// </summary>
        private void OnLoad()
        {

            HtmlGenericControl htlTitle = (HtmlGenericControl)this.Master.FindControl("contenttitle");
            htlTitle.InnerText = "Employee";

            HtmlGenericControl htlContent = (HtmlGenericControl)this.Master.FindControl("contentcolumn");
            htlContent.Visible = true;

            // The S query value is parsed as an int to select the current menu entry. A missing S
            // throws a NullReferenceException from ToString, and a non-numeric S throws a
            // FormatException.
            UXUtilities.ShowMenus(this.Master, 5, Int32.Parse(Request.QueryString["S"].ToString()),1);
            UXUtilities.ShowGroups(this.Master, 5);
            Utilities.SetMessage(lblMessage, "", MessageType.Success);

            // Only the exact value "1" shows the prefix dropdown and its label. Any other value
            // hides both, and a missing key throws when ToString is called on null.
            if (ConfigurationManager.AppSettings["ShowPrefixSetup"].ToString() == "1")
            {
                ddl_Prefix.Visible = true;
                LblPrefix.Visible = true;
            }
            else
            {
                ddl_Prefix.Visible = false;
                LblPrefix.Visible = false;
            }
        }

        /// <summary>
        /// Every list loader reads _ddlSortOrder, so the value it holds when this runs decides the
        /// label format and order of every dropdown. OnLoad runs between the loaders and does not
        /// touch them.
        /// </summary>
        private void PopulateForm()
        {
            GetReligion();
            GetCity();
            GetBankBranch();
            GetCountry();
            GetBloodGroup();
            GetLeaveGroup();
            GetAccessGroup();
            GetGender();
            GetMaritalStatus();
            OnLoad();
            GetEthnicity();
            GetLanguage();
            getPrefix();
        }

        /// <summary>
        /// Builds the religion list. Order "1" or "2" gives labels like "(R1) Alpha", with code R1
        /// and title Alpha. Order "3" or "4" gives "Alpha (R1)". Orders "1" and "4" sort by code,
        /// and "2" and "3" sort by title. Any other value adds no Desc column and sets no sort.
        /// </summary>
        private void GetReligion()
        {
            IBLOperations oblrlgn = SetupBLFactory.GetReligion();
            IEnvelope oenv = new TORSADEX.HR.HRIS.CORE.Envelope();
            DataSet ds = (DataSet)oblrlgn.GetAll(RecordStatus.All).GetMaster();

            // Desc is a computed DataColumn, so its expression is evaluated from REL_CODE and
            // REL_TITLE in each row. It is not stored separately.
            if (_ddlSortOrder == "1" || _ddlSortOrder == "2") ds.Tables[0].Columns.Add("Desc", typeof(string), "'('+REL_CODE+')' + ' ' + REL_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4") ds.Tables[0].Columns.Add("Desc", typeof(string), "REL_TITLE + ' ' + '('+REL_CODE+')'");

            DataView dv = new DataView();
            if (ds != null)
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        dv = ds.Tables[0].DefaultView;
                        if (_ddlSortOrder == "1" || _ddlSortOrder == "4") dv.Sort = "REL_CODE";
                        else if (_ddlSortOrder == "2" || _ddlSortOrder == "3") dv.Sort = "REL_TITLE";
                    }
                    else
                    {
                        dv = ds.Tables[0].DefaultView;
                        dv.Sort = "REL_CODE asc";
                    }
                }
            rcb_Religion.DataSource = dv;
            rcb_Religion.DataTextField = "Desc";
            rcb_Religion.DataValueField = "REL_ID";
            rcb_Religion.DataBind();
            // Inserted after DataBind so the placeholder stays at index 0. Its value "0" means
            // that nothing is selected.
            rcb_Religion.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }

        /// <summary>
        /// Builds the city list from CTY_CODE and CTY_TITLE, using the same label and sort rules as
        /// the religion list. The value of each item is CTY_ID.
        /// </summary>
        private void GetCity()
        {
            IBLOperations iblcty = SetupBLFactory.GetCity();
            IEnvelope oenv = new TORSADEX.HR.HRIS.CORE.Envelope();
            DataSet ds = (DataSet)iblcty.GetAll(RecordStatus.All).GetMaster();

            if (_ddlSortOrder == "1" || _ddlSortOrder == "2") ds.Tables[0].Columns.Add("Desc", typeof(string), "'('+CTY_CODE+')' + ' ' + CTY_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4") ds.Tables[0].Columns.Add("Desc", typeof(string), "CTY_TITLE + ' ' + '('+CTY_CODE+')'");

            DataView dv = new DataView();
            if (ds != null)
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        dv = ds.Tables[0].DefaultView;
                        if (_ddlSortOrder == "1" || _ddlSortOrder == "4") dv.Sort = "CTY_CODE";
                        else if (_ddlSortOrder == "2" || _ddlSortOrder == "3") dv.Sort = "CTY_TITLE";
                    }
                    else
                    {
                        dv = ds.Tables[0].DefaultView;
                        dv.Sort = "CTY_CODE asc";
                    }
                }
            rcb_City.DataSource = dv;
            rcb_City.DataTextField = "Desc";
            rcb_City.DataValueField = "CTY_ID";
            rcb_City.DataBind();
            rcb_City.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }

        /// <summary>
        /// Builds the bank list from GetAllBank. This loader skips the null and empty checks and
        /// always views table 0. Labels pair BNK_CODE with BNK_DESCRIPTION, and the value of each
        /// item is BNK_ID.
        /// </summary>
        private void GetBankBranch()
        {
            IBLEmployee iblcostcntr = SetupBLFactory.GetEmployee();
            IEnvelope oenv = new TORSADEX.HR.HRIS.CORE.Envelope();
            DataSet ds = (DataSet)iblcostcntr.GetAllBank().GetMaster();

            if (_ddlSortOrder == "1" || _ddlSortOrder == "2") ds.Tables[0].Columns.Add("Desc", typeof(string), "'('+BNK_CODE+')' + ' ' + BNK_DESCRIPTION");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4") ds.Tables[0].Columns.Add("Desc", typeof(string), "BNK_DESCRIPTION + ' ' + '('+BNK_CODE+')'");

            DataView dv = new DataView();
            dv.Table = ds.Tables[0];
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4") dv.Sort = "BNK_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3") dv.Sort = "BNK_DESCRIPTION";

            rdc_BankBranchId.DataSource = dv;
            rdc_BankBranchId.DataTextField = "Desc";
            rdc_BankBranchId.DataValueField = "BNK_ID";
            rdc_BankBranchId.DataBind();
            // This placeholder's text has a trailing space, which differs from the other lists.
            // Its value is still "0".
            rdc_BankBranchId.Items.Insert(0, new RadComboBoxItem("Please Select ", "0"));
        }

        /// <summary>
        /// Builds the country list from CON_CODE and CON_TITLE, using the same label and sort rules
        /// as religion. The value of each item is CON_ID.
        /// </summary>
        private void GetCountry()
        {
            IBLOperations iblcon = SetupBLFactory.GetCountry();
            IEnvelope oenv = new TORSADEX.HR.HRIS.CORE.Envelope();
            DataSet ds = (DataSet)iblcon.GetAll(RecordStatus.All).GetMaster();

            if (_ddlSortOrder == "1" || _ddlSortOrder == "2") ds.Tables[0].Columns.Add("Desc", typeof(string), "'('+CON_CODE+')' + ' ' + CON_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4") ds.Tables[0].Columns.Add("Desc", typeof(string), "CON_TITLE + ' ' + '('+CON_CODE+')'");

            DataView dv = new DataView();
            if (ds != null)
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        dv = ds.Tables[0].DefaultView;
                        if (_ddlSortOrder == "1" || _ddlSortOrder == "4") dv.Sort = "CON_CODE";
                        else if (_ddlSortOrder == "2" || _ddlSortOrder == "3") dv.Sort = "CON_TITLE";
                    }
                    else
                    {
                        dv = ds.Tables[0].DefaultView;
                        dv.Sort = "CON_CODE asc";
                    }
                }
            rcb_Country.DataSource = dv;
            rcb_Country.DataTextField = "Desc";
            rcb_Country.DataValueField = "CON_ID";
            rcb_Country.DataBind();
            rcb_Country.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }

        /// <summary>
        /// Builds the blood group list from BLG_CODE and BLG_TITLE, using the same label and sort
        /// rules as religion. The value of each item is BLG_ID.
        /// </summary>
        private void GetBloodGroup()
        {
            IBLOperations iblbldgr = SetupBLFactory.GetBloodGroup();
            IEnvelope oenv = new TORSADEX.HR.HRIS.CORE.Envelope();
            DataSet ds = (DataSet)iblbldgr.GetAll(RecordStatus.All).GetMaster();

            if (_ddlSortOrder == "1" || _ddlSortOrder == "2") ds.Tables[0].Columns.Add("Desc", typeof(string), "'('+BLG_CODE+')' + ' ' + BLG_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4") ds.Tables[0].Columns.Add("Desc", typeof(string), "BLG_TITLE + ' ' + '('+BLG_CODE+')'");

            DataView dv = new DataView();
            if (ds != null)
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        dv = ds.Tables[0].DefaultView;
                        if (_ddlSortOrder == "1" || _ddlSortOrder == "4") dv.Sort = "BLG_CODE";
                        else if (_ddlSortOrder == "2" || _ddlSortOrder == "3") dv.Sort = "BLG_TITLE";
                    }
                    else
                    {
                        dv = ds.Tables[0].DefaultView;
                        dv.Sort = "BLG_CODE asc";
                    }
                }
            cbbloodgr.DataSource = dv;
            cbbloodgr.DataTextField = "Desc";
            cbbloodgr.DataValueField = "BLG_ID";
            cbbloodgr.DataBind();
            cbbloodgr.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }

        /// <summary>
        /// Builds the leave group list from LVG_CODE and LVG_TITLE, using the same label and sort
        /// rules as religion. The value of each item is LVG_ID.
        /// </summary>
        private void GetLeaveGroup()
        {
            IBLOperations iblLvGrp = SetupBLFactory.GetLeaveGroup();
            IEnvelope oenv = new TORSADEX.HR.HRIS.CORE.Envelope();
            DataSet ds = (DataSet)iblLvGrp.GetAll(RecordStatus.All).GetMaster();

            if (_ddlSortOrder == "1" || _ddlSortOrder == "2") ds.Tables[0].Columns.Add("Desc", typeof(string), "'('+LVG_CODE+')' + ' ' + LVG_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4") ds.Tables[0].Columns.Add("Desc", typeof(string), "LVG_TITLE + ' ' + '('+LVG_CODE+')'");

            DataView dv = new DataView();
            if (ds != null)
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        dv = ds.Tables[0].DefaultView;
                        if (_ddlSortOrder == "1" || _ddlSortOrder == "4") dv.Sort = "LVG_CODE";
                        else if (_ddlSortOrder == "2" || _ddlSortOrder == "3") dv.Sort = "LVG_TITLE";
                    }
                    else
                    {
                        dv = ds.Tables[0].DefaultView;
                        dv.Sort = "LVG_CODE asc";
                    }
                }

            rcb_LeaveGroup.DataSource = dv;
            rcb_LeaveGroup.DataTextField = "Desc";
            rcb_LeaveGroup.DataValueField = "LVG_ID";
            rcb_LeaveGroup.DataBind();
            rcb_LeaveGroup.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }

        /// <summary>
        /// Builds the access group list from ACG_CODE and ACG_TITLE, using the same label and sort
        /// rules as religion. The value of each item is ACG_ID.
        /// </summary>
        private void GetAccessGroup()
        {
            IBLOperations iblLvGrp = SetupBLFactory.GetAccessGroup();
            IEnvelope oenv = new TORSADEX.HR.HRIS.CORE.Envelope();
            DataSet ds = (DataSet)iblLvGrp.GetAll(RecordStatus.All).GetMaster();

            if (_ddlSortOrder == "1" || _ddlSortOrder == "2") ds.Tables[0].Columns.Add("Desc", typeof(string), "'('+ACG_CODE+')' + ' ' + ACG_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4") ds.Tables[0].Columns.Add("Desc", typeof(string), "ACG_TITLE + ' ' + '('+ACG_CODE+')'");

            DataView dv = new DataView();
            if (ds != null)
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        dv = ds.Tables[0].DefaultView;
                        if (_ddlSortOrder == "1" || _ddlSortOrder == "4") dv.Sort = "ACG_CODE";
                        else if (_ddlSortOrder == "2" || _ddlSortOrder == "3") dv.Sort = "ACG_TITLE";
                    }
                    else
                    {
                        dv = ds.Tables[0].DefaultView;
                        dv.Sort = "ACG_CODE asc";
                    }
                }
            rcb_AccessGroup.DataSource = dv;
            rcb_AccessGroup.DataTextField = "Desc";
            rcb_AccessGroup.DataValueField = "ACG_ID";
            rcb_AccessGroup.DataBind();
            rcb_AccessGroup.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }

        /// <summary>
        /// Builds the marital status list from MAT_CODE and MAT_TITLE, using the same label and
        /// sort rules as religion. The value of each item is MAT_ID.
        /// </summary>
        private void GetMaritalStatus()
        {
            IBLOperations ibMarSts = SetupBLFactory.GetMaritalStatus();
            IEnvelope oenv = new TORSADEX.HR.HRIS.CORE.Envelope();
            DataSet ds = (DataSet)ibMarSts.GetAll(RecordStatus.All).GetMaster();

            if (_ddlSortOrder == "1" || _ddlSortOrder == "2") ds.Tables[0].Columns.Add("Desc", typeof(string), "'('+MAT_CODE+')' + ' ' + MAT_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4") ds.Tables[0].Columns.Add("Desc", typeof(string), "MAT_TITLE + ' ' + '('+MAT_CODE+')'");

            DataView dv = new DataView();
            if (ds != null)
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        dv = ds.Tables[0].DefaultView;
                        if (_ddlSortOrder == "1" || _ddlSortOrder == "4") dv.Sort = "MAT_CODE";
                        else if (_ddlSortOrder == "2" || _ddlSortOrder == "3") dv.Sort = "MAT_TITLE";
                    }
                    else
                    {
                        dv = ds.Tables[0].DefaultView;
                        dv.Sort = "MAT_CODE asc";
                    }
                }

            rcb_MaritalStatus.DataSource = dv;
            rcb_MaritalStatus.DataTextField = "Desc";
            rcb_MaritalStatus.DataValueField = "MAT_ID";
            rcb_MaritalStatus.DataBind();
            rcb_MaritalStatus.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));

            string selectedvalue = rcb_MaritalStatus.SelectedItem.Text;
        }

        /// <summary>
        /// Builds the gender list from GEN_CODE and GEN_TITLE, using the same label and sort rules
        /// as religion. The value of each item is GEN_ID.
        /// </summary>
        private void GetGender()
        {
            IBLOperations iblGen = SetupBLFactory.GetGender();
            IEnvelope oenv = new TORSADEX.HR.HRIS.CORE.Envelope();
            DataSet ds = (DataSet)iblGen.GetAll(RecordStatus.All).GetMaster();

            if (_ddlSortOrder == "1" || _ddlSortOrder == "2") ds.Tables[0].Columns.Add("Desc", typeof(string), "'('+GEN_CODE+')' + ' ' + GEN_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4") ds.Tables[0].Columns.Add("Desc", typeof(string), "GEN_TITLE + ' ' + '('+GEN_CODE+')'");

            DataView dv = new DataView();
            if (ds != null)
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        dv = ds.Tables[0].DefaultView;
                        if (_ddlSortOrder == "1" || _ddlSortOrder == "4") dv.Sort = "GEN_CODE";
                        else if (_ddlSortOrder == "2" || _ddlSortOrder == "3") dv.Sort = "GEN_TITLE";
                    }
                    else
                    {
                        dv = ds.Tables[0].DefaultView;
                        dv.Sort = "GEN_CODE asc";
                    }
                }
            rcb_Gender.DataSource = dv;
            rcb_Gender.DataTextField = "Desc";
            rcb_Gender.DataValueField = "GEN_ID";
            rcb_Gender.DataBind();
            rcb_Gender.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }

        /// <summary>
        /// Builds the ethnicity list from GetEthnicitytitle, with no null or empty checks. Unlike
        /// the other lists, the item value is ETHNICITY_CODE, not an id column, so a saved
        /// selection holds the code.
        /// </summary>
        private void GetEthnicity()
        {
            IBLEthnicity iblethnicity = (IBLEthnicity)SetupBLFactory.GetEthnicity();
            DataSet ds = (DataSet)iblethnicity.GetEthnicitytitle().GetMaster();
            if (_ddlSortOrder == "1" || _ddlSortOrder == "2") ds.Tables[0].Columns.Add("Desc", typeof(string), "'('+ETHNICITY_CODE+')' + ' ' + ETHNICITY_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4") ds.Tables[0].Columns.Add("Desc", typeof(string), "'('+ETHNICITY_TITLE+')' + ' ' + '('+ETHNICITY_CODE+')'");


            DataView dv = new DataView();
            dv.Table = ds.Tables[0];
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4") dv.Sort = "ETHNICITY_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3") dv.Sort = "ETHNICITY_TITLE";
            rdbEthnicity.DataSource = dv;
            rdbEthnicity.DataTextField = "Desc";
            rdbEthnicity.DataValueField = "ETHNICITY_CODE";
            rdbEthnicity.DataBind();
            rdbEthnicity.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }

        #endregion

    }
}
