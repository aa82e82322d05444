/*
 * Drives the web form that creates or edits one alert configuration: its title, message, date
 * range, advance notice, delivery type, the entity and field it watches, and who receives it or
 * implements it. A first request reads the ALCID query value; any value other than "0" or empty
 * switches the page to edit mode and fills the form from the stored alert. Recipient and implement
 * selections come from two grids that show either employee groups or single employees, depending
 * on which radio button is checked. On save the form is checked, turned into a master schema plus
 * a mixed list of group and employee detail rows, and sent to the alert business layer as an
 * insert or an edit. The save button's text carries the mode between requests: "Add" inserts, and
 * any other text edits the alert whose id sits in the hidden HAlertId field.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;

using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using Telerik.Web.UI;

#endregion

namespace TORSADEX.HR.HRIS.UX.WF
{
    public partial class AlertConfiguration : BaseClass
    {
        /// <summary>
        /// Absolute virtual path of the application root, worked out once per page instance from
        /// "~" (for example "/" or "/hris/").
        /// </summary>
        private String root = VirtualPathUtility.ToAbsolute("~");


        /// <summary>
        /// Start date of the last save, kept in ViewState. It is only assigned when a start date
        /// was picked.
        /// </summary>
        public DateTime Date1
        {
            get { return (DateTime)ViewState["thisDate2"]; }
            set { ViewState["thisDate2"] = value; }
        }
        /// <summary>
        /// Expiry date of the last save, kept in ViewState and only assigned when an expiry date
        /// was picked. Reading it before any assignment throws, because the missing ViewState entry
        /// cannot be unboxed to DateTime.
        /// </summary>
        public DateTime Date2
        {
            get { return (DateTime)ViewState["thisDate1"]; }
            set { ViewState["thisDate1"] = value; }
        }


        protected void Page_Load(object sender, EventArgs e)
        {



            // Setup runs only on the first request; on postbacks the grids and controls are
            // rebuilt from ViewState and the RadGrid NeedDataSource events.
            if (!IsPostBack)
            {
                OnLoad();
                 
                // Both grids are bound before BindData runs, because BindData ticks the saved rows
                // by walking the grid items that already exist.
                GetRecipientGroups();
                GetImplementGroups();
                // "0" and an empty value both leave the page in add mode with the button text it
                // already has; any other value is treated as the id of an alert to edit.
                if (Request.QueryString["ALCID"].ToString() != "0")
                {
                    if (!String.IsNullOrEmpty(Request.QueryString["ALCID"].ToString()))
                    {
                        // The button text doubles as the mode flag: SaveAlertConfig compares it
                        // with "Add" to pick Insert or Edit.
                        btnSave.Text = "Save";
                        imgedit.Src = "../images/tools-icon-3.png";
                        // The hidden field keeps the alert id across postbacks so the edit call
                        // can put it on the schema.
                        HAlertId.Value = Request.QueryString["ALCID"].ToString();
                        BindData(HAlertId.Value);
                    }

                }

               

                UXUtilities.Refresh(btnSave);
            }

        }
        protected void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Runs before the save, so a start date later than the expiry date is reported
                // before anything is written.
                CheckValidDateAlert();
                SaveAlertConfig();
            }
            catch (Exception ex)
            {
                // Every failure in validation or save ends here, including the exceptions that
                // SaveAlertConfig throws when nothing is selected and CheckValidDateAlert's
                // date-order exception.
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                // A non-null result from GetExceptionMessage replaces the raw text; otherwise the
                // raw message is shown, cut to 60 characters. For example, a 75-character message
                // shows only its first 60.
                string exceptionMsg = Utilities.GetExceptionMessage(ex.Message);

                if (exceptionMsg != null)
                    Utilities.SetMessage(lblMessage, exceptionMsg, MessageType.Error);
                else
                {
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    if (lblMessage.Text.Length > 60)
                        lblMessage.Text = lblMessage.Text.Substring(0, 60);
                }
            }
        }

        /// <summary>
        /// Puts the recipient grid's data source in place without binding it; callers call DataBind
        /// afterwards, while the NeedDataSource handler lets the grid bind itself. The source
        /// depends only on which recipient radio button is checked when it runs.
        /// </summary>
        private void GridDataRecipient()
        {
            // When neither radio button is checked, neither branch runs and ds stays an empty
            // DataSet with no tables.
            DataSet ds = new DataSet();

            if (rdbGroupRecipient.Checked)
            {
                IBLEmployeeGroup iblGroup = SetupBLFactory.GetEmployeeGroup();
                ds = iblGroup.GetAll(RecordStatus.Active).GetMaster() as DataSet;

                // Renaming the group columns to the employee column names lets one set of grid
                // columns, and the item["EMP_ID"] lookups in save and bind, work for both groups
                // and employees. After this rename EMP_ID holds the group id.
                ds.Tables[0].Columns["EMPGRP_ID"].ColumnName = "EMP_ID";
                ds.Tables[0].Columns["EMPGRP_CODE"].ColumnName = "EMP_CODE";
                ds.Tables[0].Columns["EMPGRP_TITLE"].ColumnName = "EMP_FULLNAME";
            }
            else if (rdbEmpRecipient.Checked)
            {
                IBLEmployee iblEmp = SetupBLFactory.GetEmployee();

                ds = iblEmp.GetActiveEmployeeLogined();
            }

            GridRecipient.DataSource = ds.Tables[0];

        }
        /// <summary>
        /// Same pattern as GridDataRecipient for the implement grid, driven by the implement radio
        /// buttons; the employee list here comes from the workflow full-name query rather than the
        /// logged-in employee query.
        /// </summary>
        private void GridDataImplement()
        {
            DataSet ds = new DataSet();

            if (rdbGroupImplement.Checked)
            {
                IBLEmployeeGroup iblGroup = SetupBLFactory.GetEmployeeGroup();
                ds = iblGroup.GetAll(RecordStatus.Active).GetMaster() as DataSet;

                ds.Tables[0].Columns["EMPGRP_ID"].ColumnName = "EMP_ID";
                ds.Tables[0].Columns["EMPGRP_CODE"].ColumnName = "EMP_CODE";
                ds.Tables[0].Columns["EMPGRP_TITLE"].ColumnName = "EMP_FULLNAME";
            }
            else if (rdbEmpImplement.Checked)
            {
                IBLEmployee iblEmp = SetupBLFactory.GetEmployee();

                ds = (DataSet)iblEmp.GetEmployeeFullNameForWorkFlow().GetMaster();
            }
            GridImplement.DataSource = ds.Tables[0];
        }


        /// <summary>
        /// On the initial load the grid is left alone, since Page_Load already binds it explicitly;
        /// later rebinds such as paging, sorting or a Rebind call fetch the data again.
        /// </summary>
        protected void GridImplement_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            try
            {
                // Guards against loading the same data twice on the first request, once here and
                // once in GetImplementGroups.
                if (e.RebindReason != GridRebindReason.InitialLoad)
                {
                    GridDataImplement();
                }
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }
        /// <summary>
        /// Recipient counterpart of GridImplement_NeedDataSource, with the same initial-load skip.
        /// </summary>
        protected void RadGrid1_NeedDataSource(object source, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
        {
            try
            {
                if (e.RebindReason != GridRebindReason.InitialLoad)
                {
                    GridDataRecipient();
                }
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }

        /// <summary>
        /// Loads the field list for the chosen entity and shows or hides the implement rows. The
        /// same "4" test reappears in SaveAlertConfig, which then collects no implement data, and
        /// in BindData.
        /// </summary>
        protected void ddlAlertOn_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The first list item is skipped, so choosing it leaves ddlField holding whatever
                // it had before.
                if (ddlAlertOn.SelectedIndex > 0)
                    GetFields(ddlAlertOn.SelectedValue);

                if (ddlAlertOn.SelectedValue == "4")
                {
                    // Hiding is done through the CSS display style, so the rows and their controls
                    // still render and post back.
                    trImplement.Style["display"] = "none";
                    trImplementRadios.Style["display"] = "none";
                }
                else
                {
                    trImplement.Style["display"] = "";
                    trImplementRadios.Style["display"] = "";
                }
                ddlAlertOn.Focus();
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                string exceptionMsg = Utilities.GetExceptionMessage(ex.Message);

                if (exceptionMsg != null)
                    Utilities.SetMessage(lblMessage, exceptionMsg, MessageType.Error);
                else
                {
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    if (lblMessage.Text.Length > 60)
                        lblMessage.Text = lblMessage.Text.Substring(0, 60);
                }
            }
        }

        protected void btnBack_Click(object sender, EventArgs e)
        {
            try
            {
                // The session "User" entry is read as a string dictionary; its "Token" value is
                // passed on, together with the incoming M and S values, to the listing page.
                string sys = ((Dictionary<string, string>)HttpContext.Current.Session["User"])["Token"];
                // Response.Redirect with its default overload ends the response by throwing
                // ThreadAbortException, which this catch also receives.
                Response.Redirect("AlertConfigListing.aspx?ClickTag=1&M=" + Request.QueryString["M"] + "&S=" + Request.QueryString["S"] + "&sys=" + sys);
            }
            catch (Exception ex)
            {
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgsuccess.Visible = false;
                imgerror.Visible = true;
            }
        }

        /// <summary>
        /// Recipient groups and recipient employees both rebind through GridDataRecipient, which
        /// reads the radio state itself, so either branch reloads the grid with the source that
        /// matches the current selection.
        /// </summary>
        protected void rdbGroupRecipient_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Checked selections in the grid are lost on this rebind, because the rows are
                // rebuilt from new data.
                if (rdbGroupRecipient.Checked)
                    GetRecipientGroups();
                else
                    GetAllEmployeesForRecipient();
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                string exceptionMsg = Utilities.GetExceptionMessage(ex.Message);

                if (exceptionMsg != null)
                    Utilities.SetMessage(lblMessage, exceptionMsg, MessageType.Error);
                else
                {
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    if (lblMessage.Text.Length > 60)
                        lblMessage.Text = lblMessage.Text.Substring(0, 60);
                }
            }
        }
        /// <summary>
        /// Mirror of rdbGroupRecipient_CheckedChanged for the employee button; both handlers end in
        /// the same rebind.
        /// </summary>
        protected void rdbEmpRecipient_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (rdbEmpRecipient.Checked)
                    GetAllEmployeesForRecipient();
                else
                    GetRecipientGroups();
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                string exceptionMsg = Utilities.GetExceptionMessage(ex.Message);

                if (exceptionMsg != null)
                    Utilities.SetMessage(lblMessage, exceptionMsg, MessageType.Error);
                else
                {
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    if (lblMessage.Text.Length > 60)
                        lblMessage.Text = lblMessage.Text.Substring(0, 60);
                }
            }
        }

        /// <summary>
        /// Implement-side version of the recipient radio handlers; GridDataImplement picks groups
        /// or employees from the current radio state.
        /// </summary>
        protected void rdbGroupImplement_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (rdbGroupImplement.Checked)
                    GetImplementGroups();
                else
                    GetAllEmployeesForImplement();
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                string exceptionMsg = Utilities.GetExceptionMessage(ex.Message);

                if (exceptionMsg != null)
                    Utilities.SetMessage(lblMessage, exceptionMsg, MessageType.Error);
                else
                {
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    if (lblMessage.Text.Length > 60)
                        lblMessage.Text = lblMessage.Text.Substring(0, 60);
                }
            }
        }
        /// <summary>
        /// Mirror of rdbGroupImplement_CheckedChanged; both branches rebind the implement grid the
        /// same way.
        /// </summary>
        protected void rdbEmpImplement_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (rdbEmpImplement.Checked)
                    GetAllEmployeesForImplement();
                else
                    GetImplementGroups();
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                string exceptionMsg = Utilities.GetExceptionMessage(ex.Message);

                if (exceptionMsg != null)
                    Utilities.SetMessage(lblMessage, exceptionMsg, MessageType.Error);
                else
                {
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    if (lblMessage.Text.Length > 60)
                        lblMessage.Text = lblMessage.Text.Substring(0, 60);
                }
            }
        }

        /// <summary>
        /// Page chrome set up on the first request: master-page heading and description panel,
        /// menus and groups, and a cleared message label.
        /// </summary>
        private void OnLoad()
        {
            // The casts assume the master page contains the "contenttitle" and "contentcolumn"
            // controls; if FindControl returns null, the next line throws.
            HtmlGenericControl heading = (HtmlGenericControl)Master.FindControl("contenttitle");
            heading.InnerText = "Alert Configuration";

            HtmlGenericControl contentDescription = (HtmlGenericControl)Master.FindControl("contentcolumn");
            contentDescription.Visible = true;

            // A missing or empty S value becomes menu tag 0; a non-numeric value makes int.Parse
            // throw a FormatException.
            int tag = string.IsNullOrEmpty(Request.QueryString["S"]) ? 0 : int.Parse(Request.QueryString["S"].ToString());

            UXUtilities.ShowMenus(this.Master, 6, tag, 0);

            UXUtilities.ShowGroups(this.Master, 6);

            Utilities.SetMessage(lblMessage, "", MessageType.Success);
        }
        /// <summary>
        /// This method and GetAllEmployeesForRecipient have the same body; the radio state read
        /// inside GridDataRecipient decides whether groups or employees are loaded.
        /// </summary>
        private void GetRecipientGroups()
        {
            GridDataRecipient();
            GridRecipient.DataBind();
        }
        /// <summary>
        /// Same as GetAllEmployeesForImplement: the implement radio buttons, not the method name,
        /// decide the data source.
        /// </summary>
        private void GetImplementGroups()
        {
            GridDataImplement();
            GridImplement.DataBind();
        }


        private void GetAllEmployeesForImplement()
        {
            GridDataImplement();
            GridImplement.DataBind();
        }
        private void GetAllEmployeesForRecipient()
        {
            GridDataRecipient();
            GridRecipient.DataBind();
        }

        /// <summary>
        /// Fills the field combo for an alert entity id. The id is sent to GetFieldByID as the
        /// envelope master, and ALTFLD_DESCP is shown while ALTFLD_ID is the value.
        /// </summary>
        private void GetFields(string _id)
        {
            IBLAlertConfig iBL = SetupBLFactory.GetAlertConfig();

            IEnvelope iEnv = new Envelope();
            iEnv.SetMaster(_id);
            DataSet ds = iBL.GetFieldByID(iEnv).GetMaster() as DataSet;

            // Binding replaces the earlier items, so any earlier field selection is dropped.
            ddlField.DataSource = ds;
            ddlField.DataTextField = "ALTFLD_DESCP";
            ddlField.DataValueField = "ALTFLD_ID";
            ddlField.DataBind();
        }

        /// <summary>
        /// Builds the alert master schema from the form, collects the recipient and implement
        /// detail rows into one list, checks that each side has a selection, then inserts or edits
        /// according to the button text. Any thrown exception stops the method before the business
        /// layer is called.
        /// </summary>
        private void SaveAlertConfig()
        {
            // A mixed list: group rows (AlertConfigGroupDetailSchema) and employee rows
            // (AlertConfigEmployeeDetailSchema) for both recipients and implementers, in the order
            // recipient groups, employees expanded from those groups, then the implement entries.
            List<Object> details = new List<Object>();

            IBLAlertConfig iBL = SetupBLFactory.GetAlertConfig();
            IEnvelope iEnv = new Envelope();
            int count = 0;

            //for GROUP SEPARATED BY COMMA AND SINGLE QUOTE e.g. '123','456','786'
            StringBuilder recipientGroup = new StringBuilder();
            StringBuilder implementGroup = new StringBuilder();

            AlertConfigSchema schema = new AlertConfigSchema();
            schema.Title = txtTitle.Text;
            schema.Message = txtMsg.Text;

            // Empty pickers leave the schema dates at their defaults and do not touch the
            // ViewState copies.
            if (rdtStartDate.SelectedDate.HasValue)
            {
                schema.StartDate = rdtStartDate.SelectedDate.Value;
                Date1 = rdtStartDate.SelectedDate.Value;
            }

            if (rdtExpiryDate.SelectedDate.HasValue)
            {
                schema.ExpiryDate = rdtExpiryDate.SelectedDate.Value;
                Date2 = rdtExpiryDate.SelectedDate.Value;
            }

            // The interval unit is stored as one letter: H, D or M. With none of the three checked
            // it becomes an empty string.
            if (rdbHour.Checked)
                schema.PriorBefore = "H";
            else if (rdbDays.Checked)
                schema.PriorBefore = "D";
            else if (rdbMonths.Checked)
                schema.PriorBefore = "M";
            else
                schema.PriorBefore = "";

            // Non-numeric text makes Convert.ToInt32 throw a FormatException, which btnSave_Click
            // shows as the error message; empty text leaves PriorBeforeNo at its default.
            if (!string.IsNullOrEmpty(txtDays.Text))
                schema.PriorBeforeNo = Convert.ToInt32(txtDays.Text);

            // Index 0 of either combo is treated as "no selection", and the schema value is then
            // left unset.
            if (ddlDeliveryType.SelectedIndex > 0)
                schema.DeliveryType = ddlDeliveryType.SelectedValue;

            if (ddlAlertOn.SelectedIndex > 0)
                schema.AlertOnEntity = ddlAlertOn.SelectedValue;

            schema.AlertOnField = ddlField.SelectedValue;

            schema.AdminMail = txtAdminEmail.Text;

            if (chkActive.Checked)
                schema.Active = 1;
            else
                schema.Active = 0;

            // Every save sends Modified as 1, for inserts and edits alike.
            schema.Modified = 1;

            // Any state other than the group button, including neither being checked, is saved as
            // "Employee".
            if (rdbGroupRecipient.Checked)
                schema.RecipientTag = "Group";
            else
                schema.RecipientTag = "Employee";

            // For entity "4" ImplementTag stays unset and, further down, no implement details are
            // collected.
            if (ddlAlertOn.SelectedValue != "4")
            {
                if (rdbGroupImplement.Checked)
                    schema.ImplementTag = "Group";
                else
                    schema.ImplementTag = "Employee";
            }


            //if recipient selected group
            if (rdbGroupRecipient.Checked)
            {
                // Only rows whose chkStatus checkbox is ticked are used; EMP_ID here holds the
                // group id because of the column rename in GridDataRecipient.
                foreach (GridDataItem item in GridRecipient.Items)
                {
                    CheckBox chk = item.FindControl("chkStatus") as CheckBox;
                    if (chk.Checked)
                    {
                        var schemaGrpDetl = new AlertConfigGroupDetailSchema();
                        schemaGrpDetl.EmpGroupID = item["EMP_ID"].Text;
                        schemaGrpDetl.GroupFor = "Recipient";
                        details.Add(schemaGrpDetl);
                        // Trace: picking groups 123 and 456 builds "'123' , '456' , " (16
                        // characters).
                        recipientGroup.Append("'" + schemaGrpDetl.EmpGroupID + "' , ");
                    }
                }


                // The list is empty before this loop, so a count of zero means no recipient group
                // was ticked.
                if (details.Count == 0)
                    throw new Exception("Please Select Recipient Group.");


                //for getting all individual employess for selected recipient group
                if (recipientGroup.Length > 0)
                {
                    // Removes two characters starting three from the end: for the 16-character
                    // example, index 13 (space) and 14 (comma) go, leaving "'123' , '456' " with
                    // its final space.
                    recipientGroup = recipientGroup.Remove(recipientGroup.Length - 3, 2);
                    // Each selected group is expanded into its member employees. Each row keeps
                    // the group id as EMPGRP_ID and is flagged as a recipient.
                    DataSet emps = GetEmployeeByGroupId(recipientGroup.ToString());

                    foreach (DataRow dr in emps.Tables[0].Rows)
                    {
                        var indivEmp = new AlertConfigEmployeeDetailSchema();
                        indivEmp.EmployeeID = dr["EMP_ID"].ToString();
                        indivEmp.EmpGroupID = dr["EMPGRP_ID"].ToString();
                        indivEmp.EmpLoyeeFor = "Recipient";
                        indivEmp.MarkImplementAsRecipeint = 1;

                        details.Add(indivEmp);
                    }
                }
            }
            //if recipent selected individual employees
            else if (rdbEmpRecipient.Checked)
            {
                // In employee mode EMP_ID holds the employee id; these rows carry no group id.
                foreach (GridDataItem item in GridRecipient.Items)
                {
                    CheckBox chk = item.FindControl("chkStatus") as CheckBox;
                    if (chk.Checked)
                    {
                        var indivEmp = new AlertConfigEmployeeDetailSchema();
                        indivEmp.EmployeeID = item["EMP_ID"].Text;
                        indivEmp.EmpGroupID = null;
                        indivEmp.EmpLoyeeFor = "Recipient";
                        indivEmp.MarkImplementAsRecipeint = 1;

                        details.Add(indivEmp);
                    }
                }

                if (details.Count == 0)
                    throw new Exception("Please Select Recipient Employee.");

            }


            // Snapshot of the list size after all recipient entries, used below to tell whether
            // the implement loop added anything.
            int recipientCount = details.Count;

            //if implement selected group
            if (ddlAlertOn.SelectedValue != "4")
            {
                if (rdbGroupImplement.Checked)
                {
                    foreach (GridDataItem item in GridImplement.Items)
                    {
                        CheckBox chk = item.FindControl("chkStatus") as CheckBox;
                        if (chk.Checked)
                        {
                            var schemaGrpDetl = new AlertConfigGroupDetailSchema();
                            schemaGrpDetl.EmpGroupID = item["EMP_ID"].Text;
                            schemaGrpDetl.GroupFor = "Implement";
                            details.Add(schemaGrpDetl);
                            implementGroup.Append("'" + schemaGrpDetl.EmpGroupID + "' , ");
                        }
                    }

                    // The details list already holds the recipient entries, so the count is
                    // compared with the number of entries present before the implement rows.
                    if (details.Count == recipientCount)
                        throw new Exception("Please Select Implement Group.");


                    //for getting all individual employess for selected implement group
                    if (implementGroup.Length > 0)
                    {
                        // Same trimming as on the recipient string: the last separator's comma and
                        // leading space are removed before the group ids go to the member lookup.
                        implementGroup = implementGroup.Remove(implementGroup.Length - 3, 2);
                        DataSet emps = GetEmployeeByGroupId(implementGroup.ToString());

                        foreach (DataRow dr in emps.Tables[0].Rows)
                        {
                            var indivEmp = new AlertConfigEmployeeDetailSchema();
                            indivEmp.EmployeeID = dr["EMP_ID"].ToString();
                            indivEmp.EmpGroupID = dr["EMPGRP_ID"].ToString();
                            indivEmp.EmpLoyeeFor = "Implement";
                            // Implementers are also marked as recipients only when
                            // chkImplementCanReceive is ticked; recipient rows above are always
                            // marked 1.
                            if (chkImplementCanReceive.Checked)
                                indivEmp.MarkImplementAsRecipeint = 1;
                            else
                                indivEmp.MarkImplementAsRecipeint = 0;

                            details.Add(indivEmp);
                        }
                    }
                }
                //if implement selected individual employees
                else if (rdbEmpImplement.Checked)
                {
                    foreach (GridDataItem item in GridImplement.Items)
                    {
                        CheckBox chk = item.FindControl("chkStatus") as CheckBox;
                        if (chk.Checked)
                        {
                            var indivEmp = new AlertConfigEmployeeDetailSchema();
                            indivEmp.EmployeeID = item["EMP_ID"].Text;
                            indivEmp.EmpGroupID = null;
                            indivEmp.EmpLoyeeFor = "Implement";
                            if (chkImplementCanReceive.Checked)
                                indivEmp.MarkImplementAsRecipeint = 1;
                            else
                                indivEmp.MarkImplementAsRecipeint = 0;

                            details.Add(indivEmp);
                        }
                    }

                    // The details list already contains recipient rows, so this check fires
                    // when no implement employee was added after them.
                    if (details.Count == recipientCount)
                        throw new Exception("Please Select Implement Employee.");
                }

            }

            // The text was set to "Save" in Page_Load for edit mode; otherwise it holds whatever
            // the markup gives it, and only "Add" leads to an insert.
            if (btnSave.Text == "Add")
            {

                iEnv.SetMaster(schema);
                iEnv.SetDetail(details);
                count = iBL.Insert(iEnv);
            }
            else
            {

                // In edit mode the alert id from the hidden field tells the business layer which
                // record to update, and the full detail list is sent along with it.
                schema.AlertID = HAlertId.Value;

                iEnv.SetMaster(schema);
                iEnv.SetDetail(details);
                count = iBL.Edit(iEnv);
            }

            // A success message appears only when exactly one is returned; any other count leaves
            // the label unchanged.
            if (count == 1)
            {
                if (btnSave.Text == "Add")
                {

                    imgerror.Visible = false;
                    imgsuccess.Visible = true;
                    Utilities.SetMessage(lblMessage, "Record Saved Successfully.", MessageType.Success);
                    // Only a successful insert clears the form, ready for the next new alert;
                    // after an edit the values stay on screen.
                    ClearControls();
                }
                else
                {

                    imgerror.Visible = false;
                    imgsuccess.Visible = true;
                    Utilities.SetMessage(lblMessage, "Record Updated Successfully.", MessageType.Success);
                }
            }

        }
        private void CheckValidDateAlert()
        {
            int val;
            // Throws when the start date is later than the expiry date; equal dates pass. This
            // runs before SaveAlertConfig, so nothing is saved when the exception is raised.
            if (rdtStartDate.SelectedDate.HasValue && rdtExpiryDate.SelectedDate.HasValue)
            {
                // Compares full DateTime values. For example, a start on the 10th and an expiry on
                // the 9th give a positive result and throw, and btnSave_Click shows the
                // exception's message text.
                val = DateTime.Compare(rdtStartDate.SelectedDate.Value, rdtExpiryDate.SelectedDate.Value);
                if (val > 0)
                    throw new NotImplementedException("Start Date is less than Exirpy Date");
            }
        }
        /// <summary>
        /// Loads one alert by id and copies its first row into the controls. Each column is applied
        /// only when its text is non-empty, so blank database values leave the control's current
        /// state in place. Nothing happens when no row comes back.
        /// </summary>
        private void BindData(string _alcId)
        {

            IBLAlertConfig iBL = SetupBLFactory.GetAlertConfig();


            IEnvelope iEnv = new Envelope();
            iEnv.SetMaster(_alcId);


            DataSet ds = (DataSet)iBL.GetAlertByID(iEnv).GetMaster();


            if (ds.Tables[0].Rows.Count > 0)
            {


                // Only "1" ticks the active box; any other non-empty value clears it.
                if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["ALC_ACTIVE"].ToString()))
                    if (ds.Tables[0].Rows[0]["ALC_ACTIVE"].ToString() == "1")
                        chkActive.Checked = true;
                    else
                        chkActive.Checked = false;

                if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["ALC_TITLE"].ToString()))
                    txtTitle.Text = ds.Tables[0].Rows[0]["ALC_TITLE"].ToString();

                if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["ALC_MESSAGE"].ToString()))
                    txtMsg.Text = ds.Tables[0].Rows[0]["ALC_MESSAGE"].ToString();

                if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["ALC_START_DATE"].ToString()))
                    rdtStartDate.SelectedDate = Convert.ToDateTime(ds.Tables[0].Rows[0]["ALC_START_DATE"].ToString());

                if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["ALC_EXPIRY_DATE"].ToString()))
                    rdtExpiryDate.SelectedDate = Convert.ToDateTime(ds.Tables[0].Rows[0]["ALC_EXPIRY_DATE"].ToString());


                // For "Group" the recipient grid, already bound in Page_Load, is assumed to show
                // groups and only needs ticking. Otherwise the radio buttons are switched first,
                // then the grid is rebound with employees, and only then are rows ticked; marking
                // before the rebind would tick rows that are about to be replaced.
                if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["ALC_RECIPIENT_TAG"].ToString()))
                    if (ds.Tables[0].Rows[0]["ALC_RECIPIENT_TAG"].ToString() == "Group")
                        BindSelectedRecipientGroup(ds.Tables[0].Rows[0]["ALC_ID"].ToString());
                    else
                    {
                        rdbEmpRecipient.Checked = true;
                        rdbGroupRecipient.Checked = false;
                        GetAllEmployeesForRecipient();
                        BindSelectedRecipientIndivEmp(ds.Tables[0].Rows[0]["ALC_ID"].ToString());
                    }

                // Same flow as the recipient tag, applied to the implement grid and its radio
                // buttons.
                if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["ALC_IMPLEMENT_TAG"].ToString()))
                    if (ds.Tables[0].Rows[0]["ALC_IMPLEMENT_TAG"].ToString() == "Group")
                        BindSelectedImplementGroup(ds.Tables[0].Rows[0]["ALC_ID"].ToString());
                    else
                    {
                        rdbEmpImplement.Checked = true;
                        rdbGroupImplement.Checked = false;
                        GetAllEmployeesForImplement();
                        BindSelectedImplementIndivEmp(ds.Tables[0].Rows[0]["ALC_ID"].ToString());
                    }


                // The three checks are independent ifs; a value other than H, D or M ticks none of
                // them and leaves the default interval unit.
                if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["ALC_PRIOR_BEFORE"].ToString()))
                {
                    if (ds.Tables[0].Rows[0]["ALC_PRIOR_BEFORE"].ToString() == "H")
                        rdbHour.Checked = true;
                    if (ds.Tables[0].Rows[0]["ALC_PRIOR_BEFORE"].ToString() == "D")
                        rdbDays.Checked = true;
                    if (ds.Tables[0].Rows[0]["ALC_PRIOR_BEFORE"].ToString() == "M")
                        rdbMonths.Checked = true;
                }

                if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["ALC_PRIOR_BEFORE_NO"].ToString()))
                    txtDays.Text = ds.Tables[0].Rows[0]["ALC_PRIOR_BEFORE_NO"].ToString();

                // Setting SelectedValue to a value that no combo item has does not select
                // anything.
                if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["ALC_DELIVERY_TYPE"].ToString()))
                    ddlDeliveryType.SelectedValue = ds.Tables[0].Rows[0]["ALC_DELIVERY_TYPE"].ToString();

                if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["ALC_ON_ENTITY"].ToString()))
                {
                    // The field list depends on the entity, so GetFields has to run before
                    // ALC_ON_FIELD can be selected; swapping these lines would select from the old
                    // or empty list.
                    ddlAlertOn.SelectedValue = ds.Tables[0].Rows[0]["ALC_ON_ENTITY"].ToString();
                    GetFields(ddlAlertOn.SelectedValue);
                    ddlField.SelectedValue = ds.Tables[0].Rows[0]["ALC_ON_FIELD"].ToString();
                }

                if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["ALC_ADMIN_EMAIL"].ToString()))
                    txtAdminEmail.Text = ds.Tables[0].Rows[0]["ALC_ADMIN_EMAIL"].ToString();


                // Matches the hiding done in ddlAlertOn_SelectedIndexChanged, because setting
                // SelectedValue in code does not raise that event.
                if (ddlAlertOn.SelectedValue == "4")
                {
                    trImplement.Style["display"] = "none";
                    trImplementRadios.Style["display"] = "none";
                }

            }
        }
        /// <summary>
        /// Ticks the recipient grid rows whose id matches a saved recipient group of this alert. It
        /// compares every grid item with every row, so the cost is items times rows, and it only
        /// ever sets checkboxes, never clears them.
        /// </summary>
        private void BindSelectedRecipientGroup(string _alertId)
        {
            IBLAlertConfig iBL = SetupBLFactory.GetAlertConfig();


            IEnvelope iEnv = new Envelope();
            var schema = new AlertConfigGroupDetailSchema();
            schema.AlertID = _alertId;
            schema.GroupFor = "Recipient";

            iEnv.SetMaster(schema);
            // The request schema carries the alert id and "Recipient", which select the recipient
            // side of the saved group details.
            DataSet ds = (DataSet)iBL.GetGroupDetailByID(iEnv).GetMaster();



            foreach (GridDataItem item in GridRecipient.Items)
            {
                CheckBox chk = item.FindControl("chkStatus") as CheckBox;
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    // Rows with an empty EMPGRM_ID are skipped; the others are matched as text
                    // against EMP_ID, which holds the group id after the column rename.
                    if (!string.IsNullOrEmpty(row["EMPGRM_ID"].ToString()))
                    {
                        if (item["EMP_ID"].Text == row["EMPGRM_ID"].ToString())
                        {
                            chk.Checked = true;
                        }
                    }
                }

            }

        }
        /// <summary>
        /// Employee-mode counterpart of BindSelectedRecipientGroup: it matches the grid's EMP_ID
        /// text against the saved employee ids of the alert's recipient entries.
        /// </summary>
        private void BindSelectedRecipientIndivEmp(string _alertId)
        {
            IBLAlertConfig iBL = SetupBLFactory.GetAlertConfig();


            IEnvelope iEnv = new Envelope();
            var schema = new AlertConfigEmployeeDetailSchema();
            schema.AlertID = _alertId;
            schema.EmpLoyeeFor = "Recipient";

            iEnv.SetMaster(schema);
            DataSet ds = (DataSet)iBL.GetIndividualEmpDetailByID(iEnv).GetMaster();


            foreach (GridDataItem item in GridRecipient.Items)
            {
                CheckBox chk = item.FindControl("chkStatus") as CheckBox;
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    if (!string.IsNullOrEmpty(row["EMP_ID"].ToString()))
                    {
                        if (item["EMP_ID"].Text == row["EMP_ID"].ToString())
                        {
                            chk.Checked = true;
                        }
                    }
                }

            }

        }

        /// <summary>
        /// Same ticking logic as BindSelectedRecipientGroup, for the implement grid and the
        /// "Implement" group entries.
        /// </summary>
        private void BindSelectedImplementGroup(string _alertId)
        {
            IBLAlertConfig iBL = SetupBLFactory.GetAlertConfig();


            IEnvelope iEnv = new Envelope();
            var schema = new AlertConfigGroupDetailSchema();
            schema.AlertID = _alertId;
            schema.GroupFor = "Implement";

            iEnv.SetMaster(schema);
            DataSet ds = (DataSet)iBL.GetGroupDetailByID(iEnv).GetMaster();



            foreach (GridDataItem item in GridImplement.Items)
            {
                CheckBox chk = item.FindControl("chkStatus") as CheckBox;
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    if (!string.IsNullOrEmpty(row["EMPGRM_ID"].ToString()))
                    {
                        if (item["EMP_ID"].Text == row["EMPGRM_ID"].ToString())
                        {
                            chk.Checked = true;
                        }
                    }
                }

            }

        }
        /// <summary>
        /// Ticks the implement grid rows whose employee id appears in the alert's saved "Implement"
        /// employee entries; the ticks can only be added, never removed.
        /// </summary>
        private void BindSelectedImplementIndivEmp(string _alertId)
        {
            IBLAlertConfig iBL = SetupBLFactory.GetAlertConfig();


            IEnvelope iEnv = new Envelope();
            var schema = new AlertConfigEmployeeDetailSchema();
            schema.AlertID = _alertId;
            schema.EmpLoyeeFor = "Implement";

            iEnv.SetMaster(schema);
            DataSet ds = (DataSet)iBL.GetIndividualEmpDetailByID(iEnv).GetMaster();


            foreach (GridDataItem item in GridImplement.Items)
            {
                CheckBox chk = item.FindControl("chkStatus") as CheckBox;
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    if (!string.IsNullOrEmpty(row["EMP_ID"].ToString()))
                    {
                        if (item["EMP_ID"].Text == row["EMP_ID"].ToString())
                        {
                            chk.Checked = true;
                        }
                    }
                }

            }

        }

        /// <summary>
        /// Takes the quoted, comma-separated group id string built in SaveAlertConfig and returns
        /// the member employees. The callers read EMP_ID and EMPGRP_ID from the first table of the
        /// result.
        /// </summary>
        private DataSet GetEmployeeByGroupId(string _groupId)
        {
            IBLEmployeeGroup iBL = SetupBLFactory.GetEmployeeGroup();

            DataSet ds = (DataSet)iBL.GetEmpByIDDetail(_groupId).GetMaster();

            return ds;
        }

        protected void RadDatePicker1_SelectedDateChanged(object sender, Telerik.Web.UI.Calendar.SelectedDateChangedEventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                // On an error, RefreshUrl also reapplies the button refresh and menus from the M
                // and S query values.
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                RefreshUrl();
            }
        }


        /// <summary>
        /// Resets the form after a successful insert. ddlField is emptied because its items depend
        /// on the entity chosen in ddlAlertOn, which goes back to index 0. Grid selections, radio
        /// choices other than the hour unit, and the active box keep their state.
        /// </summary>
        private void ClearControls()
        {
            txtAdminEmail.Text = string.Empty;
            txtMsg.Text = string.Empty;
            txtTitle.Text = string.Empty;
            txtMsg.Text = string.Empty;

            rdtStartDate.Clear();
            rdtExpiryDate.Clear();

            // The interval unit goes back to hours.
            rdbHour.Checked = true;

            ddlDeliveryType.SelectedIndex = 0;
            ddlAlertOn.SelectedIndex = 0;
            ddlField.Items.Clear();
            txtAdminEmail.Text = string.Empty;
        }
        /// <summary>
        /// Both M and S are parsed with int.Parse, so a missing or non-numeric value throws here;
        /// unlike OnLoad, there is no fallback to 0.
        /// </summary>
        private void RefreshUrl()
        {
            UXUtilities.Refresh(btnSave);
            UXUtilities.ShowMenus(this.Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"]));
            UXUtilities.ShowGroups(this.Master, int.Parse(Request.QueryString["M"]));
        }




    }
}
