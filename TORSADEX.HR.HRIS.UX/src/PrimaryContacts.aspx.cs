/*
 * Code-behind for a page where an employee, or someone viewing an employee, edits primary contact
 * details: present address, city, country, phones, cell, fax, email, and a contact person's name
 * and relation. On first load it checks view rights, fills the city and country combos, resolves
 * which employee is shown, and binds either that employee's pending change request (locked) or the
 * live record (editable). Saving does not write the live record. It sends a single envelope to the
 * business layer holding a full employee snapshot, a pending contact row, a sync-log entry with a
 * before/after summary, and queued mail entries. Hidden fields HEmpId, HRefNo and HEvi carry the
 * employee id, reference number and evidence flag between requests.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.ADMIN.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using System.Configuration;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class PrimaryContacts : BaseClass
    {
        #region Variables
        /// <summary>
        /// Read once per page instance from the application settings. Only the values "1" to "4"
        /// are acted on in GetCity and GetCountry, where they pick both the text layout of each
        /// combo item and the sort column.
        /// </summary>
        string _ddlSortOrder = ConfigurationManager.AppSettings["DropDownSortingOrder"];

        string root = VirtualPathUtility.ToAbsolute("~");

        Label lblMsg = new Label();

        #endregion
       
        #region Events
        
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Page.IsPostBack) return;

            // Runs only on the first GET, before any data is loaded. It uses the session user's
            // token, a fixed identifier and the raw query string, so Session["User"] must already
            // hold a dictionary with a "Token" key or the cast or indexer throws.
            UXUtilities.CanView(((Dictionary<string, string>)(Session["User"]))["Token"], "084A069C-6A1A-47BB-BBF9-77D5249BDD10", Request.QueryString.ToString());

            // Sets up the master page chrome first. OnLoad reads query key "S", so a request
            // without it fails here.
            OnLoad();
            // Both combos must be filled before CheckPendingRequest runs, because binding sets
            // SelectedValue on them. It also inserts the "Please Select" item at index 0 that
            // ValidateFields relies on.
            GetCity();
            GetCountry();

            // Picks the employee to show. When the user is viewing their own record (ids equal),
            // they edit their own data. When another employee is selected, that employee is shown
            // read-only. When nothing is selected, the user's own id is used. GetContextEmployeeId
            // repeats the same choice at save time.
            if (CommonMethods.UserContext.EmployeeID == CommonMethods.UserContext.SelectedEmployee)
            {
                HEmpId.Value = CommonMethods.UserContext.EmployeeID;
                CheckPendingRequest();
            }
            else if (!string.IsNullOrEmpty(CommonMethods.UserContext.SelectedEmployee))
            {
                HEmpId.Value = CommonMethods.UserContext.SelectedEmployee;
                CheckPendingRequest();
                // Called after CheckPendingRequest so the controls are locked even when the live
                // record, not a pending one, was bound.
                ReadOnlyMode();
            }
            else
            {
                HEmpId.Value = CommonMethods.UserContext.EmployeeID;
                CheckPendingRequest();
            }
            // Runs on every first load, including the read-only branches. Save clicks repeat it
            // through RefreshUrl.
            UXUtilities.Refresh(btnSave);
        }

        /// <summary>
        /// Save handler. Any exception from validation, authorization or the business layer ends up
        /// in the catch and is shown in lblMessage, so none of them escape to the error page.
        /// </summary>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // The employee id is recomputed from the user context rather than taken from the
                // posted hidden field, and is written back so SaveRecord and the evidence popup
                // use the same value.
                HEmpId.Value = GetContextEmployeeId();
                // Must run before SaveRecord. It throws on the first missing required field, so
                // nothing is queued for an incomplete form.
                ValidateFields();
               
                SaveRecord();
                RefreshUrl();
              
            }
            catch (Exception ex)
            {
                // Utilities.GetExceptionMessage may map the raw message to other text. When it
                // returns null, the raw exception message is shown instead, as on the next line.
                string msg = Utilities.GetExceptionMessage(ex.Message);

                if (msg != null) Utilities.SetMessage(lblMessage, msg, MessageType.Error); else Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgerror.Visible = true; imgsuccess.Visible = false;

                // Runs in both the success and failure paths so the menus and save button are
                // rebuilt after every postback.
                RefreshUrl();
            }
        }

        #endregion
       
        #region Methods
       
        /// <summary>
        /// Returns the selected employee only when one is set and differs from the logged-in
        /// employee. Otherwise it returns the logged-in employee's id, matching the branches in
        /// Page_Load.
        /// </summary>
        private string GetContextEmployeeId()
        {
            if (CommonMethods.UserContext.EmployeeID != CommonMethods.UserContext.SelectedEmployee && !string.IsNullOrEmpty(CommonMethods.UserContext.SelectedEmployee))
                return CommonMethods.UserContext.SelectedEmployee;
            return CommonMethods.UserContext.EmployeeID;
        }

        /// <summary>
        /// Only the address, city and country are required. Phones, email, fax and the contact
        /// person may be blank.
        /// </summary>
        private void ValidateFields()
        {
            if (string.IsNullOrEmpty(txtAress.Text)) throw new Exception("Please enter the address");
            // Index 0 is always the "Please Select" placeholder that GetCity inserts, so index 0
            // means no real city was chosen.
            if (ddlCity1.SelectedIndex == 0) throw new Exception("Please select the City");
            if (ddlCountry1.SelectedIndex == 0) throw new Exception("Please select the Country");
        }

        /// <summary>
        /// Disables every editable input. btnSave is not touched here, so a read-only view can
        /// still post back, where the server-side pending and authorization checks apply.
        /// </summary>
        private void ReadOnlyMode()
        {
            txtAress.Enabled = false;
            txtCellNo.Enabled = false;
            txtEmail.Enabled = false;
            txtFaxNo.Enabled = false;
            txtPhone1.Enabled = false;
            txtPhone2.Enabled = false;
            ddlCity1.Enabled = false;
            ddlCountry1.Enabled = false;
            txtemp_PRICON_Name.Enabled = false;
            txtemp_PRICON_Relation.Enabled = false;
        }

        /// <summary>
        /// Prepares the master page: hides the tools panel, sets the heading, shows the content
        /// column and builds menus. Each FindControl result is cast and used directly, so the
        /// master must contain all three ids.
        /// </summary>
        private void OnLoad()
        {
            HtmlGenericControl toolspanel = (HtmlGenericControl)Master.FindControl("toolspanal");
            toolspanel.Visible = false;

            HtmlGenericControl lblHeading = (HtmlGenericControl)Master.FindControl("contenttitle");
            lblHeading.InnerText = "Primary Contact Information";

            HtmlGenericControl contentcolumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
            contentcolumn.Visible = true;

            // The query value "S" goes through ToString and int.Parse. A missing key throws
            // NullReferenceException, and non-numeric text throws FormatException.
            UXUtilities.ShowMenus(Master, 7, int.Parse(Request.QueryString["S"].ToString()), 4);
            UXUtilities.ShowGroups(Master, 7);           
        }

      
        /// <summary>
        /// Builds and submits a change request; the live employee row is not updated here. It
        /// requires a fixed action permission. It loads the current record twice: once in full to
        /// build the envelope master, and once with alias columns to build a before/after change
        /// summary. It adds pending data, a sync-log entry and mail entries to one detail list, and
        /// hands everything to UpdateEmpPrimaryContactInfo in a single call.
        /// </summary>
        private void SaveRecord()
        {
            // If the token lacks the fixed action identifier, the method throws, and btnSave_Click
            // shows the message.
            if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)(Session["User"]))["Token"], "6329A633-3CA2-448F-9478-DB9532CB96CF"))
            {
                int _result;
                string _emailBody = string.Empty;
                string _subject = string.Empty;
                List<object> objList = new List<object>();
                Envelope _objEnv = new Envelope();

                IBLEmployee _objIBLEmp = SetupBLFactory.GetEmployee();
                HRMSSynlogSchema _objHRMSSynlogSchema = new HRMSSynlogSchema();
                EmployeeSchema _objCurrEmpSchema = new EmployeeSchema();
                EmployeeSchema _objPendingEmpSchema = new EmployeeSchema();
                AdminMailQueueSchema _objAdminMailQueueSchema = new AdminMailQueueSchema();
                AdminMailQueueSchema _objAdminMailQueueSchemaHR = new AdminMailQueueSchema();

                _objEnv.SetMaster(HEmpId.Value);
                // The full employee row, used both to build the master snapshot and as the
                // "before" data for the mail body.
                DataSet _dsempInfo = (DataSet)_objIBLEmp.GetEmpAllInfoByID(_objEnv).GetMaster();

                _objCurrEmpSchema = SetEmployeeCompleteInfo(_dsempInfo);
                // A fresh GUID per save links the snapshot, the sync-log entry (RefNo) and any
                // evidence uploaded later through the popup.
                _objCurrEmpSchema.ReferenceNo = Guid.NewGuid().ToString();

                #region Summary for Email

                _objEnv.SetMaster(HEmpId.Value);
                // A second read of the same employee with alias columns such as CITY_TITLE. Its
                // schema is cloned for the before and after tables, so both share identical
                // columns.
                DataSet _dsCurrEmp = (DataSet)_objIBLEmp.GetEmpAllInfoWithAliasByID(_objEnv).GetMaster();

                // Assumes at least one row. An employee with no row throws
                // IndexOutOfRangeException, which the save handler shows as an error.
                DataRow _drCurrEmp = _dsCurrEmp.Tables[0].Rows[0];

                // Clone copies only the table structure, not the rows, so each summary table ends
                // up with exactly one hand-built row.
                DataSet dsBefore = _dsCurrEmp.Clone();
                DataRow drBefore = dsBefore.Tables[0].NewRow();

                // Commas become spaces so every value stays one field in the comma-separated
                // summary built below. For example, "12, Main St" is stored as "12  Main St".
                drBefore["EMPLOYEE_PERMANENT_ADDRESS"] = _drCurrEmp["EMPLOYEE_PERMANENT_ADDRESS"].ToString().Replace(",", " ");
                drBefore["CTY_ID"] = _drCurrEmp["CTY_ID"].ToString().Replace(",", " ");
                drBefore["CON_ID"] = _drCurrEmp["CON_ID"].ToString().Replace(",", " ");
                drBefore["CITY_TITLE"] = _drCurrEmp["CITY_TITLE"].ToString().Replace(",", " ");
                drBefore["COUNTRY_TITLE"] = _drCurrEmp["COUNTRY_TITLE"].ToString().Replace(",", " ");
                drBefore["EMPLOYEE_PRIMARY_PHONE"] = _drCurrEmp["EMPLOYEE_PRIMARY_PHONE"].ToString().Replace(",", " ");
                drBefore["EMPLOYEE_SECONDARY_PHONE"] = _drCurrEmp["EMPLOYEE_SECONDARY_PHONE"].ToString().Replace(",", " ");
                drBefore["EMPLOYEE_CELL"] = _drCurrEmp["EMPLOYEE_CELL"].ToString().Replace(",", " ");
                drBefore["EMPLOYEE_FAX"] = _drCurrEmp["EMPLOYEE_FAX"].ToString().Replace(",", " ");
                drBefore["EMPLOYEE_EMAIL"] = _drCurrEmp["EMPLOYEE_EMAIL"].ToString().Replace(",", " ");
                drBefore["emp_PRICON_Name"] = _drCurrEmp["emp_PRICON_Name"].ToString().Replace(",", " ");
                drBefore["emp_PRICON_Relation"] = _drCurrEmp["emp_PRICON_Relation"].ToString().Replace(",", " ");
                // The row must be added to its table; NewRow alone does not put it in the table
                // that the CSV step reads.
                dsBefore.Tables[0].Rows.Add(drBefore);

                DataSet dsAfter = _dsCurrEmp.Clone();
                DataRow drAfter = dsAfter.Tables[0].NewRow();

                // The "after" row is taken from the posted form, with commas replaced the same way
                // as in the "before" row.
                drAfter["EMPLOYEE_PERMANENT_ADDRESS"] = txtAress.Text.Replace(",", " ");
                // City and country ids and titles come from the combos. ValidateFields already
                // ensured a real item, not the placeholder, is selected.
                drAfter["CTY_ID"] = ddlCity1.SelectedValue;
                drAfter["CON_ID"] = ddlCountry1.SelectedValue;
                drAfter["CITY_TITLE"] = ddlCity1.SelectedItem.Text;
                drAfter["COUNTRY_TITLE"] = ddlCountry1.SelectedItem.Text;
                drAfter["EMPLOYEE_PRIMARY_PHONE"] = txtPhone1.Text.Replace(",", " ");
                drAfter["EMPLOYEE_SECONDARY_PHONE"] = txtPhone2.Text.Replace(",", " ");
                drAfter["EMPLOYEE_CELL"] = txtCellNo.Text.Replace(",", " ");
                drAfter["EMPLOYEE_FAX"] = txtFaxNo.Text.Replace(",", " ");
                drAfter["EMPLOYEE_EMAIL"] = txtEmail.Text.Replace(",", " ");
                // The contact name and relation go into the summary as typed, without comma
                // replacement, unlike the fields above.
                drAfter["emp_PRICON_Name"] = txtemp_PRICON_Name.Text;
                drAfter["emp_PRICON_Relation"] = txtemp_PRICON_Relation.Text;

                dsAfter.Tables[0].Rows.Add(drAfter);

                // Builds the change summary from the one-row before and after tables. The result
                // is stored in the sync-log entry as HSL_CHANGEDATA.
                string _csvdata = CommaSeparetedText.CSV(dsBefore, dsAfter);
                #endregion

                // The pending entity carries only the contact fields from the form, written to the
                // "present" address and location ids. The full employee snapshot goes separately
                // as the envelope master.
                _objPendingEmpSchema.PresentAddress = txtAress.Text.Replace(",", " ");
                // The guards on SelectedIndex leave the id unset for the placeholder. After
                // ValidateFields has passed, they are always true.
                if (ddlCity1.SelectedIndex > 0) _objPendingEmpSchema.CityIdPresent = ddlCity1.SelectedValue;
                if (ddlCountry1.SelectedIndex > 0) _objPendingEmpSchema.CountryIdPresent = ddlCountry1.SelectedValue;
                _objPendingEmpSchema.PhoneNumber = txtPhone1.Text.Replace(",", " ");
                _objPendingEmpSchema.PhoneNumber2 = txtPhone2.Text.Replace(",", " ");
                _objPendingEmpSchema.CellNumber = txtCellNo.Text.Replace(",", " ");
                _objPendingEmpSchema.FaxNumber = txtFaxNo.Text.Replace(",", " ");
                _objPendingEmpSchema.Email = txtEmail.Text.Replace(",", " ");
                _objPendingEmpSchema.emp_PRICON_Name = txtemp_PRICON_Name.Text.Replace(",", " ");
                _objPendingEmpSchema.emp_PRICON_Relation = txtemp_PRICON_Relation.Text.Replace(",", " ");
                // Ties the pending row to the employee resolved in btnSave_Click.
                _objPendingEmpSchema.ID = HEmpId.Value;

                //Add variables to Pending Employee Entity
                objList.Add(_objPendingEmpSchema);

                //For Synlog Data
                _objHRMSSynlogSchema.HSL_Isyncid = CommonMethods.getMaxSyncID();
                // The table id is the value looked up for the employee setup table, offset by 500.
                _objHRMSSynlogSchema.HSL_Itable_id = 500 + CommonMethods.getHRMSTableIDByTableName(TableNames.SETUP_EMPLOYEE.ToString());
                // The sync entry records the session user's "Name" and the employee code shown on
                // the page, which binding filled from EMP_CODE.
                _objHRMSSynlogSchema.HSL_sEmployee = (((Dictionary<string, string>)(Session["User"]))["Name"]);
                _objHRMSSynlogSchema.HSL_spkname1 = lblEmpCode.Text;
                _objHRMSSynlogSchema.HSL_spkname2 = string.Empty;
                _objHRMSSynlogSchema.HSL_spkname3 = string.Empty;
                _objHRMSSynlogSchema.HSL_spkname4 = string.Empty;
                _objHRMSSynlogSchema.HSL_spkname5 = string.Empty;
                _objHRMSSynlogSchema.HSL_spkname6 = string.Empty;
                // Marked with the E action of SyncAction. The tags start at 0 and the verify flag
                // at "N" for the new entry.
                _objHRMSSynlogSchema.HSL_saction = SyncAction.E.ToString();
                _objHRMSSynlogSchema.HSL_syncTag = 0;
                _objHRMSSynlogSchema.HSL_HRMSsyncTag = 0;
                _objHRMSSynlogSchema.HSL_HRMSsyncMessage = string.Empty;
                _objHRMSSynlogSchema.HSL_Verify = "N";
                // The before/after comma-separated summary built above.
                _objHRMSSynlogSchema.HSL_CHANGEDATA = _csvdata;

                _objHRMSSynlogSchema.HSL_ScreenName = "Employee Primary Contact Information";
                // The screen name and pending table name tell downstream processing which screen
                // and pending table this entry belongs to.
                _objHRMSSynlogSchema.HSL_PendingTableName = "SETUP_EMPLOYEE_PENDING";
                _objHRMSSynlogSchema.EmpID = HEmpId.Value;
                // The same reference number as the master snapshot, so the sync entry can be
                // matched to the request.
                _objHRMSSynlogSchema.RefNo = _objCurrEmpSchema.ReferenceNo;

                //Add variables to Pending Synlog Entity
                objList.Add(_objHRMSSynlogSchema);

                //Sending Email Notification to Employee
                if (!string.IsNullOrEmpty(CommonMethods.UserContext.EmployeeEmail))
                {
                    // Queued only when the user context has an email address. Both the recipient
                    // and the sender are the context user's email, which may differ from the
                    // edited employee's email when viewing someone else.
                    _emailBody = EmailBody.MailBody("EmpPrimaryContact", _dsempInfo, dsAfter);
                    _subject = "Status of change request ";
                    _objAdminMailQueueSchema.MailQueueStatus = "Pending";
                    _objAdminMailQueueSchema.MailQueueRecipent = CommonMethods.UserContext.EmployeeEmail;
                    _objAdminMailQueueSchema.MailQueueSubject = _subject;
                    _objAdminMailQueueSchema.MailQueueBody = _emailBody;
                    _objAdminMailQueueSchema.MailQueueEnteredBy = CommonMethods.UserContext.UserID;
                    _objAdminMailQueueSchema.MailQueueFrom = CommonMethods.UserContext.EmployeeEmail;

                    objList.Add(_objAdminMailQueueSchema);
                }

                //Sending Email Notification to HR Admin
                string _admin = System.Configuration.ConfigurationManager.AppSettings["AdminEMail"];
                // The HR admin entry is always queued. Its recipient comes from the "AdminEMail"
                // app setting, and its body is built the same way as the employee's.
                _emailBody = EmailBody.MailBody("EmpPrimaryContact", _dsempInfo, dsAfter);
                _subject = "Status of change request ";
                _objAdminMailQueueSchemaHR.MailQueueStatus = "Pending";
                _objAdminMailQueueSchemaHR.MailQueueRecipent = _admin;
                _objAdminMailQueueSchemaHR.MailQueueSubject = _subject;
                _objAdminMailQueueSchemaHR.MailQueueBody = _emailBody;
                _objAdminMailQueueSchemaHR.MailQueueEnteredBy = CommonMethods.UserContext.UserID;
                // The sender is the context user's email, even when that value is empty.
                _objAdminMailQueueSchemaHR.MailQueueFrom = CommonMethods.UserContext.EmployeeEmail;
                objList.Add(_objAdminMailQueueSchemaHR);

                //Pass all the variables to Envelope
                _objEnv.SetMaster(_objCurrEmpSchema);
                // The detail list order is: pending contact, sync-log entry, optional employee
                // mail, admin mail. The master is the full employee snapshot with the new
                // reference number.
                _objEnv.SetDetail(objList);

                // Only a result of 1 triggers any follow-up on the page. Any other value returns
                // without a message, and the caller then just refreshes the menus.
                _result = _objIBLEmp.UpdateEmpPrimaryContactInfo(_objEnv);

                if (_result == 1)
                {
                    // HEvi is set on the client. A value of "1" means evidence should be attached:
                    // the reference number is kept in HRefNo and a popup opens on the evidence
                    // page with this request's RefNo and EmpId. No success message is set in this
                    // branch.
                    if (HEvi.Value == "1")
                    {
                        HRefNo.Value = _objCurrEmpSchema.ReferenceNo;

                        ClientScriptManager scrptManager = this.Page.ClientScript;
                        // The script is registered as a block, so the window opens when the page
                        // comes back. The reference number is a GUID and the employee id comes
                        // from HEmpId; both are concatenated into the URL unencoded.
                        scrptManager.RegisterClientScriptBlock(this.GetType(), "OpenWindow", "window.open('EmpAttachEvidence.aspx?ViewTag=0&ScreenName=PRI&RefNo=" + HRefNo.Value + "&EmpId=" + HEmpId.Value + "','EmpAttachEvidence','top=150,left=470, width=500, height=450');", true);
                    }
                    else
                    {
                        imgsuccess.Visible = true; imgerror.Visible = false;
                        Utilities.SetMessage(lblMessage, "Record updated Successfully.", MessageType.Success);
                        // Re-reading now finds the newly submitted pending row, so the form is
                        // rebound from it, locked, and the message changes to "Change request is
                        // pending."
                        CheckPendingRequest();
                    }
                }
            }
            else throw new Exception("Your are not authorize to update");
        }

        /// <summary>
        /// Copies the first row of the full employee dataset into an EmployeeSchema. Empty string
        /// columns become string.Empty, empty integer columns become 0, and empty date columns
        /// leave the property at its default. With no rows, it returns an empty schema, and the
        /// request fields at the end are also left unset.
        /// </summary>
        private EmployeeSchema SetEmployeeCompleteInfo(DataSet _dsempInfo)
        {
            EmployeeSchema _objEmployee = new EmployeeSchema();

            if (_dsempInfo.Tables[0].Rows.Count > 0)
            {
                // ToString on a DBNull value gives an empty string, so the IsNullOrEmpty checks
                // treat database nulls and empty text the same way.
                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_ID"].ToString())) _objEmployee.ID = _dsempInfo.Tables[0].Rows[0]["EMP_ID"].ToString(); else _objEmployee.ID = string.Empty;
                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_CODE"].ToString())) _objEmployee.Code = _dsempInfo.Tables[0].Rows[0]["EMP_CODE"].ToString(); else _objEmployee.Code = string.Empty;
                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString())) _objEmployee.FirstName = _dsempInfo.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString(); else _objEmployee.FirstName = string.Empty;
                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_LASTNAME"].ToString())) _objEmployee.LastName = _dsempInfo.Tables[0].Rows[0]["EMP_LASTNAME"].ToString(); else _objEmployee.LastName = string.Empty;
                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_FATHERNAME"].ToString())) _objEmployee.FatherName = _dsempInfo.Tables[0].Rows[0]["EMP_FATHERNAME"].ToString(); else _objEmployee.FatherName = string.Empty;
                // Date columns are round-tripped through ToString and Convert.ToDateTime, so
                // parsing uses the server's current culture. Text that culture cannot parse throws
                // FormatException.
                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_DOB"].ToString())) _objEmployee.DateOfBirth = Convert.ToDateTime(_dsempInfo.Tables[0].Rows[0]["EMP_DOB"].ToString());
                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_JOINDATE"].ToString())) _objEmployee.JoiningDate = Convert.ToDateTime(_dsempInfo.Tables[0].Rows[0]["EMP_JOINDATE"].ToString());
                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["GEN_ID"].ToString())) _objEmployee.GenderId = _dsempInfo.Tables[0].Rows[0]["GEN_ID"].ToString(); else _objEmployee.GenderId = string.Empty;
                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["MAT_ID"].ToString())) _objEmployee.MaritalStatusId = _dsempInfo.Tables[0].Rows[0]["MAT_ID"].ToString(); else _objEmployee.MaritalStatusId = string.Empty;
                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_BIRTHPLACE"].ToString())) _objEmployee.BirthPlace = _dsempInfo.Tables[0].Rows[0]["EMP_BIRTHPLACE"].ToString(); else _objEmployee.BirthPlace = string.Empty;
                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["REL_ID"].ToString())) _objEmployee.ReligionId = _dsempInfo.Tables[0].Rows[0]["REL_ID"].ToString(); else _objEmployee.ReligionId = string.Empty;
                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_PEMADDRESS"].ToString())) _objEmployee.PermanentAddress = _dsempInfo.Tables[0].Rows[0]["EMP_PEMADDRESS"].ToString(); else _objEmployee.PermanentAddress = string.Empty;
                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_PRTADDRESS"].ToString())) _objEmployee.PresentAddress = _dsempInfo.Tables[0].Rows[0]["EMP_PRTADDRESS"].ToString(); else _objEmployee.PresentAddress = string.Empty;
                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_PHONE"].ToString())) _objEmployee.PhoneNumber = _dsempInfo.Tables[0].Rows[0]["EMP_PHONE"].ToString(); else _objEmployee.PhoneNumber = string.Empty;
                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_CELL"].ToString())) _objEmployee.CellNumber = _dsempInfo.Tables[0].Rows[0]["EMP_CELL"].ToString(); else _objEmployee.CellNumber = string.Empty;
                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_EMAIL"].ToString())) _objEmployee.Email = _dsempInfo.Tables[0].Rows[0]["EMP_EMAIL"].ToString(); else _objEmployee.Email = string.Empty;
                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_NIC"].ToString())) _objEmployee.NIC = _dsempInfo.Tables[0].Rows[0]["EMP_NIC"].ToString(); else _objEmployee.NIC = string.Empty;
                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_NICISSUEDATE"].ToString())) _objEmployee.NICIssueDate = Convert.ToDateTime(_dsempInfo.Tables[0].Rows[0]["EMP_NICISSUEDATE"].ToString());
                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_NICEXPIRYDATE"].ToString())) _objEmployee.NICExpiryDate = Convert.ToDateTime(_dsempInfo.Tables[0].Rows[0]["EMP_NICEXPIRYDATE"].ToString());
                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_EOBI"].ToString())) _objEmployee.EOBINumber = _dsempInfo.Tables[0].Rows[0]["EMP_EOBI"].ToString(); else _objEmployee.EOBINumber = string.Empty;
                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_NTN"].ToString())) _objEmployee.NTN = _dsempInfo.Tables[0].Rows[0]["EMP_NTN"].ToString(); else _objEmployee.NTN = string.Empty;
                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_SSN"].ToString())) _objEmployee.SSN = _dsempInfo.Tables[0].Rows[0]["EMP_SSN"].ToString(); else _objEmployee.SSN = string.Empty;
                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_MEDICALNUMBER"].ToString())) _objEmployee.HealthCardNumber = _dsempInfo.Tables[0].Rows[0]["EMP_MEDICALNUMBER"].ToString(); else _objEmployee.HealthCardNumber = string.Empty;

                // IsPresentAddress is false when EMP_MAILINGADDRESS is "0" or empty, and true for
                // any other value, such as "1".
                if (_dsempInfo.Tables[0].Rows[0]["EMP_MAILINGADDRESS"].ToString() == "0" || string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_MAILINGADDRESS"].ToString())) _objEmployee.IsPresentAddress = false;
                else _objEmployee.IsPresentAddress = true;

                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["CTY_ID"].ToString())) _objEmployee.CityId = _dsempInfo.Tables[0].Rows[0]["CTY_ID"].ToString(); else _objEmployee.CityId = string.Empty;
                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["CON_ID"].ToString())) _objEmployee.CountryId = _dsempInfo.Tables[0].Rows[0]["CON_ID"].ToString(); else _objEmployee.CountryId = string.Empty;
                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["LVG_ID"].ToString())) _objEmployee.LeaveGroupId = _dsempInfo.Tables[0].Rows[0]["LVG_ID"].ToString(); else _objEmployee.LeaveGroupId = string.Empty;
                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["ACG_ID"].ToString())) _objEmployee.AccessGroupId = _dsempInfo.Tables[0].Rows[0]["ACG_ID"].ToString(); else _objEmployee.AccessGroupId = string.Empty;
                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["USER_ID"].ToString())) _objEmployee.User_ID = _dsempInfo.Tables[0].Rows[0]["USER_ID"].ToString(); else _objEmployee.User_ID = string.Empty;
                // The present-address city and country are copied alongside the permanent ones in
                // CTY_ID and CON_ID, so the snapshot holds both pairs.
                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["CTY_ID_PRESENT"].ToString())) _objEmployee.CityIdPresent = _dsempInfo.Tables[0].Rows[0]["CTY_ID_PRESENT"].ToString(); else _objEmployee.CityIdPresent = string.Empty;
                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["CON_ID_PRESENT"].ToString())) _objEmployee.CountryIdPresent = _dsempInfo.Tables[0].Rows[0]["CON_ID_PRESENT"].ToString(); else _objEmployee.CountryIdPresent = string.Empty;
                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_JOINDATENEW"].ToString())) _objEmployee.JoiningDateNew = Convert.ToDateTime(_dsempInfo.Tables[0].Rows[0]["EMP_JOINDATENEW"].ToString());

                // Integer columns use int.Parse or Convert.ToInt32 on the text form. A non-integer
                // value such as "1.5" throws instead of defaulting to 0.
                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_NOTICEPERIOD"].ToString())) _objEmployee.NoticePeriod = Convert.ToInt32(_dsempInfo.Tables[0].Rows[0]["EMP_NOTICEPERIOD"].ToString()); else _objEmployee.NoticePeriod = 0;
                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_PROBATION_PERIOD"].ToString())) _objEmployee.ProbationDays = int.Parse(_dsempInfo.Tables[0].Rows[0]["EMP_PROBATION_PERIOD"].ToString()); else _objEmployee.ProbationDays = 0;
                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_DATELEAVE"].ToString())) _objEmployee.DateLeaving = Convert.ToDateTime(_dsempInfo.Tables[0].Rows[0]["EMP_DATELEAVE"].ToString());
                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_LEAVETYPE"].ToString())) _objEmployee.LeaveType = _dsempInfo.Tables[0].Rows[0]["EMP_LEAVETYPE"].ToString(); else _objEmployee.LeaveType = string.Empty;
                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_LEAVEPERPAYMENT"].ToString())) _objEmployee.LeavePerPayment = int.Parse(_dsempInfo.Tables[0].Rows[0]["EMP_LEAVEPERPAYMENT"].ToString()); else _objEmployee.LeavePerPayment = 0;
                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_PHONE2"].ToString())) _objEmployee.PhoneNumber2 = _dsempInfo.Tables[0].Rows[0]["EMP_PHONE2"].ToString(); else _objEmployee.PhoneNumber2 = string.Empty;
                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_EXT"].ToString())) _objEmployee.ExtNumber = _dsempInfo.Tables[0].Rows[0]["EMP_EXT"].ToString(); else _objEmployee.ExtNumber = string.Empty;
                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_FAX"].ToString())) _objEmployee.FaxNumber = _dsempInfo.Tables[0].Rows[0]["EMP_FAX"].ToString(); else _objEmployee.FaxNumber = string.Empty;
                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_UNION"].ToString())) _objEmployee.Union = int.Parse(_dsempInfo.Tables[0].Rows[0]["EMP_UNION"].ToString()); else _objEmployee.Union = 0;
                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_INSURANCE"].ToString())) _objEmployee.Insurance = int.Parse(_dsempInfo.Tables[0].Rows[0]["EMP_INSURANCE"].ToString()); else _objEmployee.Insurance = 0;
                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_LFA"].ToString())) _objEmployee.LFA = int.Parse(_dsempInfo.Tables[0].Rows[0]["EMP_LFA"].ToString()); else _objEmployee.LFA = 0;
                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_GRATUITY"].ToString())) _objEmployee.Gratuity = int.Parse(_dsempInfo.Tables[0].Rows[0]["EMP_GRATUITY"].ToString()); else _objEmployee.Gratuity = 0;
                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_GRATUITYDATE"].ToString())) _objEmployee.GratuityDate = Convert.ToDateTime(_dsempInfo.Tables[0].Rows[0]["EMP_GRATUITYDATE"].ToString());
                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_PF_INTEREST"].ToString())) _objEmployee.PFInterest = int.Parse(_dsempInfo.Tables[0].Rows[0]["EMP_PF_INTEREST"].ToString()); else _objEmployee.PFInterest = 0;
                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_BONUS"].ToString())) _objEmployee.Bonus = int.Parse(_dsempInfo.Tables[0].Rows[0]["EMP_BONUS"].ToString()); else _objEmployee.Bonus = 0;
                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_PETROL"].ToString())) _objEmployee.Petrol = int.Parse(_dsempInfo.Tables[0].Rows[0]["EMP_PETROL"].ToString()); else _objEmployee.Petrol = 0;
                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_ATTENDANCE"].ToString())) _objEmployee.Attendance = int.Parse(_dsempInfo.Tables[0].Rows[0]["EMP_ATTENDANCE"].ToString()); else _objEmployee.Attendance = 0;
                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_PF_MEMEBER"].ToString())) _objEmployee.PFMember = int.Parse(_dsempInfo.Tables[0].Rows[0]["EMP_PF_MEMEBER"].ToString()); else _objEmployee.PFMember = 0;
                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_PF_JOINDATE"].ToString())) _objEmployee.PFJoinDate = Convert.ToDateTime(_dsempInfo.Tables[0].Rows[0]["EMP_PF_JOINDATE"].ToString());
                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_PENSION_MEMBER"].ToString())) _objEmployee.PensionMember = int.Parse(_dsempInfo.Tables[0].Rows[0]["EMP_PENSION_MEMBER"].ToString()); else _objEmployee.PensionMember = 0;
                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_PENSION_JOINDATE"].ToString())) _objEmployee.PensionJoinDate = Convert.ToDateTime(_dsempInfo.Tables[0].Rows[0]["EMP_PENSION_JOINDATE"].ToString());
                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_MEDICAL_MEMBER"].ToString())) _objEmployee.MedicalMember = int.Parse(_dsempInfo.Tables[0].Rows[0]["EMP_MEDICAL_MEMBER"].ToString()); else _objEmployee.MedicalMember = 0;
                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_MEDICALJOINDATE"].ToString())) _objEmployee.MedicalJoinDate = Convert.ToDateTime(_dsempInfo.Tables[0].Rows[0]["EMP_MEDICALJOINDATE"].ToString());
                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_EOBI_MEMBER"].ToString())) _objEmployee.EOBIMember = int.Parse(_dsempInfo.Tables[0].Rows[0]["EMP_EOBI_MEMBER"].ToString()); else _objEmployee.EOBIMember = 0;
                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_EOBIJOINDATE"].ToString())) _objEmployee.EOBIJoinDate = Convert.ToDateTime(_dsempInfo.Tables[0].Rows[0]["EMP_EOBIJOINDATE"].ToString());
                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_SESSI_MEMBER"].ToString())) _objEmployee.SESSIMember = int.Parse(_dsempInfo.Tables[0].Rows[0]["EMP_SESSI_MEMBER"].ToString()); else _objEmployee.SESSIMember = 0;
                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_SESSI_JOINDATE"].ToString())) _objEmployee.SESSIJoinDate = Convert.ToDateTime(_dsempInfo.Tables[0].Rows[0]["EMP_SESSI_JOINDATE"].ToString());
                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_SESSI_NO"].ToString())) _objEmployee.SESSINumber = _dsempInfo.Tables[0].Rows[0]["EMP_SESSI_NO"].ToString(); else _objEmployee.SESSINumber = string.Empty;
                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["BNK_ID"].ToString())) _objEmployee.BankId = _dsempInfo.Tables[0].Rows[0]["BNK_ID"].ToString(); else _objEmployee.BankId = string.Empty;
                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_BANK_ACCOUNT"].ToString())) _objEmployee.BankAccountNo = _dsempInfo.Tables[0].Rows[0]["EMP_BANK_ACCOUNT"].ToString(); else _objEmployee.BankAccountNo = string.Empty;
                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_APPOINTMENTDATE"].ToString())) _objEmployee.AppointmentDate = Convert.ToDateTime(_dsempInfo.Tables[0].Rows[0]["EMP_APPOINTMENTDATE"].ToString());

                // These request fields mark the snapshot as a new submission from this screen: it
                // is time-stamped now, tagged "C" and given status "Submit".
                _objEmployee.RequestDate = DateTime.Now;
                _objEmployee.Remarks = string.Empty;
                _objEmployee.ScreenTag = "C";
                _objEmployee.RequestStatus = "Submit";
            }

            return _objEmployee;
        }

        /// <summary>
        /// Fills the city combo with active cities and always finishes with the "Please Select"
        /// placeholder at index 0 and value "0", even when no cities are returned.
        /// </summary>
        private void GetCity()
        {
            IBLOperations _objCity = (SetupBLFactory.GetCity());
            IEnvelope _objEnv = new Envelope();
            DataSet _dsCity = (DataSet)_objCity.GetAll(RecordStatus.Active).GetMaster();

            // With zero rows, no Desc column is added and no binding happens, so the combo holds
            // only the placeholder.
            if (_dsCity.Tables[0].Rows.Count > 0)
            {
                
                
                // Adds a computed Desc column for the item text. Settings "1" and "2" give "(C01)
                // Alpha"; settings "3" and "4" give "Alpha (C01)".
                if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                    _dsCity.Tables[0].Columns.Add("Desc", typeof(string), "'('+CTY_CODE+')' + ' ' + CTY_TITLE");
                else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                    _dsCity.Tables[0].Columns.Add("Desc", typeof(string), "CTY_TITLE + ' ' + '('+CTY_CODE+')'");

                DataView _dataViewCompany = new DataView();
                //Order By CODE
                _dataViewCompany.Table = _dsCity.Tables[0];
                // Sort is by code for "1" and "4" and by title for "2" and "3". For example, "3"
                // lists "Alpha (C02)" before "Beta (C01)".
                if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                    _dataViewCompany.Sort = "CTY_CODE";
                //Order By TITTLE
                else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                    _dataViewCompany.Sort = "CTY_TITLE";

                // Binds through the DataView so the chosen sort order is what the combo shows.
                // Item values are CTY_ID, which the bind methods later match through
                // SelectedValue.
                ddlCity1.DataSource = _dataViewCompany;
                ddlCity1.DataTextField = "Desc";
                ddlCity1.DataValueField = "CTY_ID";
                ddlCity1.DataBind();
            }

            // Inserted after DataBind so binding does not remove it. The index-0 checks in
            // ValidateFields and SaveRecord rely on this position.
            ddlCity1.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }

        /// <summary>
        /// Same steps as GetCity, applied to active countries and the CON_ columns, ending with the
        /// placeholder at index 0.
        /// </summary>
        private void GetCountry()
        {
            IBLOperations _objCountry = (SetupBLFactory.GetCountry());
            IEnvelope _objEnv = new Envelope();
            DataSet _dsCountry = (DataSet)_objCountry.GetAll(RecordStatus.Active).GetMaster();
            
            if (_dsCountry.Tables[0].Rows.Count > 0)
            {


                // The same Desc layouts as cities, for example "(C01) Alpha" for settings "1" and
                // "2".
                if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                    _dsCountry.Tables[0].Columns.Add("Desc", typeof(string), "'('+CON_CODE+')' + ' ' + CON_TITLE");
                else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                    _dsCountry.Tables[0].Columns.Add("Desc", typeof(string), "CON_TITLE + ' ' + '('+CON_CODE+')'");

                DataView _dataViewCompany = new DataView();
                //Order By CODE
                _dataViewCompany.Table = _dsCountry.Tables[0];
                // Country sort follows the same setting mapping as cities: code for "1" and "4",
                // title for "2" and "3".
                if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                    _dataViewCompany.Sort = "CON_CODE";
                //Order By TITTLE
                else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                    _dataViewCompany.Sort = "CON_TITLE";

                ddlCountry1.DataSource = _dataViewCompany;
                ddlCountry1.DataTextField = "Desc";
                ddlCountry1.DataValueField = "CON_ID";
                ddlCountry1.DataBind();
            }

            // Always present, and always first, as for cities.
            ddlCountry1.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }

        /// <summary>
        /// Empties the address, phone, cell, fax and email boxes and returns both combos to the
        /// placeholder at index 0.
        /// </summary>
        private void ClearFields()
        {
            txtAress.Text = string.Empty;
            txtCellNo.Text = string.Empty;
            txtEmail.Text = string.Empty;
            txtPhone1.Text = string.Empty;
            txtPhone2.Text = string.Empty;
            txtFaxNo.Text = string.Empty;
            ddlCity1.SelectedIndex = 0;
            ddlCountry1.SelectedIndex = 0;

        }

        /// <summary>
        /// Loads the live employee record by id into the form. Each control is set only when its
        /// column is non-empty, so a blank column leaves the control as it was.
        /// </summary>
        private void BindEmpPrimaryContactActual(string _empid)
        {
            IBLEmployee _objEmp = (SetupBLFactory.GetEmployee());
            IEnvelope _objEnv = new Envelope();
            _objEnv.SetMaster(_empid);
            DataSet _dsEmp = (DataSet)_objEmp.GetByID(_objEnv).GetMaster();

            // With no row, the form stays blank and lblEmpCode keeps its markup value, which the
            // sync entry later records.
            if (_dsEmp.Tables[0].Rows.Count > 0)
            {
                if (_dsEmp.Tables[0].Rows[0]["EMP_CODE"].ToString() != string.Empty && _dsEmp.Tables[0].Rows[0]["EMP_CODE"] != null)
                    lblEmpCode.Text = _dsEmp.Tables[0].Rows[0]["EMP_CODE"].ToString();
                if (_dsEmp.Tables[0].Rows[0]["EMP_PRTADDRESS"].ToString() != string.Empty && _dsEmp.Tables[0].Rows[0]["EMP_PRTADDRESS"] != null)
                    txtAress.Text = _dsEmp.Tables[0].Rows[0]["EMP_PRTADDRESS"].ToString();
                // Selecting by value depends on GetCity having already bound the items. The
                // present-address columns feed the combos, matching the fields SaveRecord writes.
                if (_dsEmp.Tables[0].Rows[0]["CTY_ID_PRESENT"].ToString() != string.Empty && _dsEmp.Tables[0].Rows[0]["CTY_ID_PRESENT"] != null)
                    ddlCity1.SelectedValue = _dsEmp.Tables[0].Rows[0]["CTY_ID_PRESENT"].ToString();
                if (_dsEmp.Tables[0].Rows[0]["CON_ID_PRESENT"].ToString() != string.Empty && _dsEmp.Tables[0].Rows[0]["CON_ID_PRESENT"] != null)
                    ddlCountry1.SelectedValue = _dsEmp.Tables[0].Rows[0]["CON_ID_PRESENT"].ToString();
                if (_dsEmp.Tables[0].Rows[0]["EMP_PHONE"].ToString() != string.Empty && _dsEmp.Tables[0].Rows[0]["EMP_PHONE"] != null)
                    txtPhone1.Text = _dsEmp.Tables[0].Rows[0]["EMP_PHONE"].ToString();
                if (_dsEmp.Tables[0].Rows[0]["EMP_PHONE2"].ToString() != string.Empty && _dsEmp.Tables[0].Rows[0]["EMP_PHONE2"] != null)
                    txtPhone2.Text = _dsEmp.Tables[0].Rows[0]["EMP_PHONE2"].ToString();
                if (_dsEmp.Tables[0].Rows[0]["EMP_CELL"].ToString() != string.Empty && _dsEmp.Tables[0].Rows[0]["EMP_CELL"] != null)
                    txtCellNo.Text = _dsEmp.Tables[0].Rows[0]["EMP_CELL"].ToString();
                if (_dsEmp.Tables[0].Rows[0]["EMP_EMAIL"].ToString() != string.Empty && _dsEmp.Tables[0].Rows[0]["EMP_EMAIL"] != null)
                    txtEmail.Text = _dsEmp.Tables[0].Rows[0]["EMP_EMAIL"].ToString();
                if (_dsEmp.Tables[0].Rows[0]["EMP_FAX"].ToString() != string.Empty && _dsEmp.Tables[0].Rows[0]["EMP_FAX"] != null)
                    txtFaxNo.Text = _dsEmp.Tables[0].Rows[0]["EMP_FAX"].ToString();
                // Lower-case column names are used here; DataRow lookup by name ignores case, so
                // they resolve to the same columns read elsewhere.
                if (_dsEmp.Tables[0].Rows[0]["emp_pricon_name"].ToString() != string.Empty && _dsEmp.Tables[0].Rows[0]["emp_pricon_name"] != null)
                    txtemp_PRICON_Name.Text = _dsEmp.Tables[0].Rows[0]["emp_pricon_name"].ToString();
                if (_dsEmp.Tables[0].Rows[0]["emp_pricon_relation"].ToString() != string.Empty && _dsEmp.Tables[0].Rows[0]["emp_pricon_relation"] != null)
                    txtemp_PRICON_Relation.Text = _dsEmp.Tables[0].Rows[0]["emp_pricon_relation"].ToString();
            }
        }

        /// <summary>
        /// Same field mapping as BindEmpPrimaryContactActual, but it reads the pending change
        /// request instead of the live record. It also picks up the request's reference number.
        /// </summary>
        private void BindEmpPrimaryContactPending(string _empid)
        {
            IBLEmployee _objEmp = (SetupBLFactory.GetEmployee());
            // The pending data is looked up by employee id alone; only the first row returned is
            // used.
            DataSet _dsEmp = (DataSet)_objEmp.GetEmpPrimaryContactFromPending(_empid).GetMaster();

            if (_dsEmp.Tables[0].Rows.Count > 0)
            {
                if (_dsEmp.Tables[0].Rows[0]["EMP_CODE"].ToString() != string.Empty && _dsEmp.Tables[0].Rows[0]["EMP_CODE"] != null)
                    lblEmpCode.Text = _dsEmp.Tables[0].Rows[0]["EMP_CODE"].ToString();
                if (_dsEmp.Tables[0].Rows[0]["EMP_PRTADDRESS"].ToString() != string.Empty && _dsEmp.Tables[0].Rows[0]["EMP_PRTADDRESS"] != null)
                    txtAress.Text = _dsEmp.Tables[0].Rows[0]["EMP_PRTADDRESS"].ToString();
                if (_dsEmp.Tables[0].Rows[0]["CTY_ID_PRESENT"].ToString() != string.Empty && _dsEmp.Tables[0].Rows[0]["CTY_ID_PRESENT"] != null)
                    ddlCity1.SelectedValue = _dsEmp.Tables[0].Rows[0]["CTY_ID_PRESENT"].ToString();
                if (_dsEmp.Tables[0].Rows[0]["CON_ID_PRESENT"].ToString() != string.Empty && _dsEmp.Tables[0].Rows[0]["CON_ID_PRESENT"] != null)
                    ddlCountry1.SelectedValue = _dsEmp.Tables[0].Rows[0]["CON_ID_PRESENT"].ToString();
                if (_dsEmp.Tables[0].Rows[0]["EMP_PHONE"].ToString() != string.Empty && _dsEmp.Tables[0].Rows[0]["EMP_PHONE"] != null)
                    txtPhone1.Text = _dsEmp.Tables[0].Rows[0]["EMP_PHONE"].ToString();
                if (_dsEmp.Tables[0].Rows[0]["EMP_PHONE2"].ToString() != string.Empty && _dsEmp.Tables[0].Rows[0]["EMP_PHONE2"] != null)
                    txtPhone2.Text = _dsEmp.Tables[0].Rows[0]["EMP_PHONE2"].ToString();
                if (_dsEmp.Tables[0].Rows[0]["EMP_CELL"].ToString() != string.Empty && _dsEmp.Tables[0].Rows[0]["EMP_CELL"] != null)
                    txtCellNo.Text = _dsEmp.Tables[0].Rows[0]["EMP_CELL"].ToString();
                if (_dsEmp.Tables[0].Rows[0]["EMP_EMAIL"].ToString() != string.Empty && _dsEmp.Tables[0].Rows[0]["EMP_EMAIL"] != null)
                    txtEmail.Text = _dsEmp.Tables[0].Rows[0]["EMP_EMAIL"].ToString();
                if (_dsEmp.Tables[0].Rows[0]["EMP_FAX"].ToString() != string.Empty && _dsEmp.Tables[0].Rows[0]["EMP_FAX"] != null)
                    txtFaxNo.Text = _dsEmp.Tables[0].Rows[0]["EMP_FAX"].ToString();
                if (_dsEmp.Tables[0].Rows[0]["emp_pricon_name"].ToString() != string.Empty && _dsEmp.Tables[0].Rows[0]["emp_pricon_name"] != null)
                    txtemp_PRICON_Name.Text = _dsEmp.Tables[0].Rows[0]["emp_pricon_name"].ToString();
                if (_dsEmp.Tables[0].Rows[0]["emp_pricon_relation"].ToString() != string.Empty && _dsEmp.Tables[0].Rows[0]["emp_pricon_relation"] != null)
                    txtemp_PRICON_Relation.Text = _dsEmp.Tables[0].Rows[0]["emp_pricon_relation"].ToString();
                // When a pending row has a reference number, it is kept in HRefNo for
                // CheckEvidenceExist and the evidence popup, and also stored in the user context
                // as EmployeeRefNo.
                if (_dsEmp.Tables[0].Rows[0]["REF_NO"].ToString() != string.Empty && _dsEmp.Tables[0].Rows[0]["REF_NO"] != null)
                {
                    HRefNo.Value = _dsEmp.Tables[0].Rows[0]["REF_NO"].ToString();
                    CommonMethods.UserContext.EmployeeRefNo = HRefNo.Value;
                }
                
            }
        }

        /// <summary>
        /// Decides which data the form shows. If any pending row exists for HEmpId, the form shows
        /// the pending values and is locked until the request is resolved; otherwise it shows the
        /// live record. HEmpId must be set before this is called.
        /// </summary>
        private void CheckPendingRequest()
        {
            IBLEmployee _objEmp = (SetupBLFactory.GetEmployee());
            DataSet _dsEmpPendingRecord = (DataSet)_objEmp.GetEmpPrimaryPendingData(HEmpId.Value).GetMaster();
            if (_dsEmpPendingRecord.Tables[0].Rows.Count > 0)
            {
                // Must run before CheckEvidenceExist, because this call is where HRefNo gets
                // filled.
                BindEmpPrimaryContactPending(HEmpId.Value);
                ReadOnlyMode();
                // The pending notice uses the success message style, but the next line hides both
                // status icons.
                Utilities.SetMessage(lblMessage, "Change request is pending.", MessageType.Success);
                imgsuccess.Visible = false; imgerror.Visible = false;
                CheckEvidenceExist();
            }
            else
            {
                // With no pending request, the form shows the live record and stays editable
                // unless the caller then calls ReadOnlyMode.
                BindEmpPrimaryContactActual(HEmpId.Value);
            }
        }

        /// <summary>
        /// Shows the evidence link only when a reference number is known and the evidence lookup
        /// for that reference and employee returns at least one row. It never hides the link
        /// itself.
        /// </summary>
        private void CheckEvidenceExist()
        {
            if (!string.IsNullOrEmpty(HRefNo.Value))
            {
                IBLEmployeeEvidence _objIBLEmployeeEvidence = (IBLEmployeeEvidence)(SetupBLFactory.GetEmployeeEvidence());
                DataSet _dsEmpPendingRecord = (DataSet)_objIBLEmployeeEvidence.GetEvidenceById(HRefNo.Value, HEmpId.Value).GetMaster();
                if (_dsEmpPendingRecord.Tables[0].Rows.Count > 0)
                    aShowEvidence.Visible = true;
            }
        }

        /// <summary>
        /// Rebuilds the save button and the master menus after a postback. Unlike OnLoad, it takes
        /// the menu and group numbers from query keys "M" and "S", both parsed with int.Parse, so
        /// both must be present and numeric.
        /// </summary>
        private void RefreshUrl()
        {
            UXUtilities.Refresh(btnSave);
            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"].ToString()));
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));            
        }

        #endregion
}
}
