/*
 * Runs the personal information page. On first load it checks view rights, fills the marital
 * status, religion and nationality lists, and then shows either the employee's live record or, if
 * a change request is waiting, the pending values in read-only form. Saving compares old and
 * edited values of four fields (father name, marital status, religion, nationality). When they
 * differ, it sends one envelope to the business layer holding the old record, a sync log entry,
 * the new values and queued mails. The hidden field HEmpId carries the employee id between
 * methods, and HRefNo carries the request reference from the pending lookup or the save to the
 * evidence check and popup. Lookup lists must be bound before any record is bound, because record
 * binding sets SelectedValue on those lists.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections.Generic;
using System.Configuration;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls.WebParts;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using System.Data;
using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC;
using Telerik.Web.UI;
using System.IO;
using TORSADEX.HR.ADMIN.CORE;
using TORSADEX.HR.ADMIN.BUSINESSLOGIC;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class PersonalInfo : BaseClass
    {
        /// <summary>
        /// Read from app settings each time a page instance is created. The values 1 to 4 choose
        /// both the display text and the sort order of the three lookup lists (see GetCountry).
        /// Only those four values add the Desc column that the lists bind as their text.
        /// </summary>
        private string _ddlSortOrder = ConfigurationManager.AppSettings["DropDownSortingOrder"];
        string root = VirtualPathUtility.ToAbsolute("~");
        Label lblMsg = new Label();
        #region Page Load

        /// <summary>
        /// Runs the full setup only on the first request. Postbacks return at once and rely on view
        /// state to keep the lists, labels and hidden fields filled, which SaveRecord then reads.
        /// Any exception inside the try, from the permission check or from a data call, ends up as
        /// an error message in lblMessage, with the error icon shown instead of the success icon.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {

            if (Page.IsPostBack)
            {
                // Returning early keeps the user's edits in the form. Rebinding the lists and the
                // record here would replace the selections before btnSave_Click reads them.
                return;
            }

            try
            {
                // The Token comes from the session user dictionary, so a session without a User
                // entry or without a Token key fails here before anything is bound. The fixed
                // identifier names the screen being checked, and the raw query string is passed
                // along with it.
                UXUtilities.CanView(((Dictionary<string, string>)Session["User"])["Token"], "F92679CD-817A-48C1-9CFE-ADA79D7F1F92", Request.QueryString.ToString());

                // Sets up the master page first. It parses the S query value, so an absent or
                // non-numeric S throws and skips all binding below.
                OnLoad();

                // The three lookup lists are bound before any employee data, because BindEmployee
                // and BindEmployeePending select the stored REL_ID, MAT_ID and CON_ID in these
                // lists. That selection can only match items already present in the list.
                GetMaritalStatus();
                GetReligion();

                // The father name box is the one free-text field a user can change on this page.
                txtFatherName.Style["padding-left"] = "2px";
                txtFatherName.Style["color"] = "color: #888888";

                GetCountry();

                // Three cases decide whose record is shown. Viewing oneself, or having no selected
                // employee, goes through CheckPendingRequest, which may switch to the pending
                // values. Viewing another employee binds that employee's live record and locks the
                // form, and that employee's pending request is not consulted.
                if (CommonMethods.UserContext.EmployeeID == CommonMethods.UserContext.SelectedEmployee)
                {
                    // HEmpId must be set before CheckPendingRequest, which reads the hidden field
                    // rather than taking a parameter.
                    HEmpId.Value = CommonMethods.UserContext.EmployeeID;
                    CheckPendingRequest();
                }
                else if (!string.IsNullOrEmpty(CommonMethods.UserContext.SelectedEmployee))
                {
                    HEmpId.Value = CommonMethods.UserContext.SelectedEmployee;
                    // Binds the other employee's live record directly, so the page shows stored
                    // values even if that employee has a request waiting.
                    BindEmployee(CommonMethods.UserContext.SelectedEmployee);
                    LoadEmpPicture(CommonMethods.UserContext.SelectedEmployee);
                    ReadOnlyMode();

                }
                else
                {
                    // With no selected employee the page falls back to the signed-in employee,
                    // exactly as in the first branch.
                    HEmpId.Value = CommonMethods.UserContext.EmployeeID;
                    CheckPendingRequest();
                }
            }
            catch (Exception ex)
            {
                // GetExceptionMessage maps the raw message to a display text. When it returns
                // null, the raw exception message is shown instead. The same pattern repeats in
                // both click handlers.
                String exMessage = Utilities.GetExceptionMessage(ex.Message);
                if (exMessage != null)
                    Utilities.SetMessage(lblMessage, exMessage, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }

            // Runs on every first load, whether or not the binding above failed.
            UXUtilities.Refresh(btnSave);
        }

        #endregion

        #region Page Events

        /// <summary>
        /// Saves the edited fields and then rebuilds the menus from the M and S query values.
        /// RefreshUrl runs on both success and failure; on failure the error text is written first.
        /// Because RefreshUrl parses M and S, both must be present and numeric on this page's URL.
        /// </summary>
        protected void btnSave_Click(object sender, EventArgs e)
        {

            try
            {
                // The authorisation refusal in SaveRecord arrives here as an ordinary exception,
                // so its text is shown like any other error.
                SaveRecord();

                // Called after a successful save too, so the menus are drawn again on every save
                // postback.
                RefreshUrl();
            }
            catch (Exception ex)
            {

                String exMessage = Utilities.GetExceptionMessage(ex.Message);
                if (exMessage != null)
                    Utilities.SetMessage(lblMessage, exMessage, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;

                RefreshUrl();
            }
        }
        //--------------------------------------------------------------------------
        protected void ClicklnkRemove(object sender, EventArgs e)
        {
            // Handles the remove-picture link. Unlike the save handler, this one calls RefreshUrl
            // only when removal fails. On success DeletePic has already reset the image and hidden
            // the link.
            try
            {
                DeletePic();
            }
            catch (Exception ex)
            {
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                String exMessage = Utilities.GetExceptionMessage(ex.Message);
                if (exMessage != null)
                    Utilities.SetMessage(lblMessage, exMessage, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                RefreshUrl();
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Adjusts the master page for this screen. It hides the tools panel, sets the title, shows
        /// the content column, and draws menus and groups for the fixed group number 7 with the
        /// submenu taken from S. The FindControl results are cast straight to HtmlGenericControl,
        /// so the master page must contain all three elements under these ids.
        /// </summary>
        private void OnLoad()
        {
            HtmlGenericControl toolspanal = (HtmlGenericControl)this.Master.FindControl("toolspanal");
            toolspanal.Visible = false;

            HtmlGenericControl contenttitle = (HtmlGenericControl)this.Master.FindControl("contenttitle");
            contenttitle.InnerText = "Personal Information";

            HtmlGenericControl contentcolumn = (HtmlGenericControl)this.Master.FindControl("contentcolumn");
            contentcolumn.Visible = true;

            // Int32.Parse throws if S is absent or not a whole number. OnLoad passes a fourth
            // argument of 0. RefreshUrl instead takes the group from M and omits that argument.
            UXUtilities.ShowMenus(this.Master, 7, Int32.Parse(Request.QueryString["S"].ToString()), 0);

            UXUtilities.ShowGroups(this.Master, 7);
        }
        //--------------------------------------------------------------------------
        private void SaveRecord()
        {
            // Everything below runs only if the session token holds the fixed update permission;
            // otherwise the else branch throws and btnSave_Click shows the message. The method
            // always saves the signed-in employee's own record, because HEmpId is reset to
            // UserContext.EmployeeID further down, whichever employee was on screen.
            if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "110482DA-7C3A-4F3F-9699-08CF084953CB"))
            {

                // result is assigned only when changedData is non-empty, which is why it is read
                // only inside that branch.
                int result;
                // Detail items for the business layer, in this order: the sync log entry, the new
                // field values, the employee's own mail (only when an address is known), and the
                // admin mail.
                List<object> objList = new List<object>();
                IBLEmployee isBLEmployee = SetupBLFactory.GetEmployee();

                EmployeeSchema objemployeeOld = new EmployeeSchema();
                EmployeeSchema objemployee = new EmployeeSchema();
                HRMSSynlogSchema objHRMSSynlogSchema = new HRMSSynlogSchema();
                AdminMailQueueSchema objAdminMailQueueSchema = new AdminMailQueueSchema();
                AdminMailQueueSchema objAdminMailQueueSchemaAdmin = new AdminMailQueueSchema();

                IEnvelope irepEnelope = new Envelope();
                string body;
                string subject = string.Empty;
                // Replaces whatever id the page was showing. The old record, the sync log and the
                // mails below all use the signed-in employee.
                HEmpId.Value = CommonMethods.UserContext.EmployeeID;
                // The envelope first carries only the employee id as master, for the record
                // lookup.
                irepEnelope.SetMaster(HEmpId.Value);
                // Loads the current stored record with alias columns. Its first row is both the
                // before state of the change and the source of the full EmployeeSchema sent as the
                // envelope master. An empty result makes the Rows[0] read that follows throw.
                DataSet dsEmployeeInfoOld = (DataSet)isBLEmployee.GetEmpAllInfoWithAliasByID(irepEnelope).GetMaster();
                // SetEmployeeCompleteInfo also reads lblContract and lblOutSource and writes the
                // mailing address labels. It therefore depends on those labels still holding the
                // values bound on first load.
                objemployeeOld = this.SetEmployeeCompleteInfo(dsEmployeeInfoOld);
                // A new GUID for each save. The same value goes into the sync log RefNo and, when
                // evidence is requested, into the popup URL, which ties the request, its log entry
                // and its attachments together.
                objemployeeOld.ReferenceNo = Guid.NewGuid().ToString();

                //BEFORE REQUEST TO CHANGE PERSONAL DATA

                DataRow drow = dsEmployeeInfoOld.Tables[0].Rows[0];
                // Clone copies only the table structure, not the rows. dsBEFORE therefore ends up
                // with a single row in which only the seven columns set below have values and
                // every other column is null. Commas are replaced by spaces so that the values
                // carry no commas into the comma-separated change text.
                DataSet dsBEFORE = dsEmployeeInfoOld.Clone();
                DataRow drowNew = dsBEFORE.Tables[0].NewRow();
                drowNew["EMPLOYEE_FATHER_NAME"] = drow["EMPLOYEE_FATHER_NAME"].ToString().Replace(",", " ");
                drowNew["MAT_ID"] = drow["MAT_ID"].ToString().Replace(",", " ");
                drowNew["REL_ID"] = drow["REL_ID"].ToString().Replace(",", " ");
                drowNew["CON_ID"] = drow["CON_ID"].ToString().Replace(",", " ");
                drowNew["MARITAL_STATUS"] =drow["MARITAL_STATUS"].ToString().Replace(",", " ");
                drowNew["RELIGION"] = drow["RELIGION"].ToString().Replace(",", " ");
                drowNew["COUNTRY_TITLE"] =drow["COUNTRY_TITLE"].ToString().Replace(",", " ");
                
                // A row from NewRow stays detached until it is added, so only after this line does
                // dsBEFORE actually contain it.
                dsBEFORE.Tables[0].Rows.Add(drowNew);

                // The after row mirrors the before row column for column but takes its values from
                // the form: ids from the list values, display texts from the selected items.
                // SelectedItem is null when a list has no items, so these lines need the lists to
                // have been bound on first load and restored from view state.
                DataSet dsAFTER = dsEmployeeInfoOld.Clone();
                DataRow drowAfter = dsAFTER.Tables[0].NewRow();
                drowAfter["EMPLOYEE_FATHER_NAME"] = txtFatherName.Text.Replace(",", " ");
                drowAfter["MAT_ID"] = ddlMaritalSt1.SelectedValue;
                drowAfter["REL_ID"] = ddlReligion1.SelectedValue;
                drowAfter["CON_ID"] = ddlNationality1.SelectedValue;
                drowAfter["MARITAL_STATUS"] = ddlMaritalSt1.SelectedItem.Text;
                drowAfter["RELIGION"] = ddlReligion1.SelectedItem.Text;
                drowAfter["COUNTRY_TITLE"] = ddlNationality1.SelectedItem.Text;
                
                dsAFTER.Tables[0].Rows.Add(drowAfter);

                // The change text is computed from the two one-row datasets. An empty result is
                // treated further down as no change: nothing is sent, and only a success message
                // is shown.
                string changedData = CommaSeparetedText.CSV(dsBEFORE, dsAFTER);

                // Builds the sync log entry that travels with the request. Its id comes from
                // getMaxSyncID, and its table id is the looked-up id for SETUP_EMPLOYEE plus a
                // fixed 500. It records the session user's Name, which must exist in the session
                // dictionary like Token.
                objHRMSSynlogSchema.HSL_Isyncid = CommonMethods.getMaxSyncID();
                objHRMSSynlogSchema.HSL_Itable_id = 500 + CommonMethods.getHRMSTableIDByTableName(TableNames.SETUP_EMPLOYEE.ToString());
                objHRMSSynlogSchema.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];
                // lblEmpCode keeps the code shown at first load through view state, and that code
                // is logged as the first key of the changed record.
                objHRMSSynlogSchema.HSL_spkname1 = lblEmpCode.Text;
                objHRMSSynlogSchema.HSL_spkname2 = string.Empty;
                objHRMSSynlogSchema.HSL_spkname3 = string.Empty;
                objHRMSSynlogSchema.HSL_spkname4 = string.Empty;
                objHRMSSynlogSchema.HSL_spkname5 = string.Empty;
                objHRMSSynlogSchema.HSL_spkname6 = string.Empty;
                // Action E, both sync tags at 0 and Verify N mark the entry as an edit that is not
                // yet processed or verified. It names this screen and SETUP_EMPLOYEE_PENDING as
                // the table holding the pending values.
                objHRMSSynlogSchema.HSL_saction = SyncAction.E.ToString();
                objHRMSSynlogSchema.HSL_syncTag = 0;
                objHRMSSynlogSchema.HSL_HRMSsyncTag = 0;
                objHRMSSynlogSchema.HSL_HRMSsyncMessage = string.Empty;
                objHRMSSynlogSchema.HSL_Verify = "N";
                objHRMSSynlogSchema.HSL_CHANGEDATA = changedData;
                objHRMSSynlogSchema.HSL_ScreenName = "Personal Information";
                objHRMSSynlogSchema.HSL_PendingTableName = "SETUP_EMPLOYEE_PENDING";
                objHRMSSynlogSchema.EmpID = HEmpId.Value;
                // Same reference number as the master schema, linking the log entry to the pending
                // request.
                objHRMSSynlogSchema.RefNo = objemployeeOld.ReferenceNo;
                objList.Add(objHRMSSynlogSchema);

                // The new values go in a separate EmployeeSchema carrying only the four editable
                // fields and the signed-in employee id. The full old record is the envelope
                // master.
                objemployee.FatherName = txtFatherName.Text.Replace(",", " ");
                objemployee.ReligionId = ddlReligion1.SelectedValue;
                objemployee.CountryId = ddlNationality1.SelectedValue;
                objemployee.MaritalStatusId = ddlMaritalSt1.SelectedValue;
                objemployee.ID = CommonMethods.UserContext.EmployeeID;
                objList.Add(objemployee);

                // The employee gets a copy of the change mail only when the user context has an
                // email address; the admin copy below is queued in every case. Both bodies come
                // from EmailBody.MailBody with the full old dataset and the one-row after dataset,
                // so they are built from the same inputs.
                if (!string.IsNullOrEmpty(CommonMethods.UserContext.EmployeeEmail))
                {


                    string emailFormat = EmailBody.MailBody("EmpPersonal", dsEmployeeInfoOld, dsAFTER);
                    body = emailFormat;
                    subject = "Status of change request ";
                    objAdminMailQueueSchema.MailQueueStatus = "Pending";
                    objAdminMailQueueSchema.MailQueueRecipent = CommonMethods.UserContext.EmployeeEmail;
                    objAdminMailQueueSchema.MailQueueSubject = subject;
                    objAdminMailQueueSchema.MailQueueBody = body;
                    objAdminMailQueueSchema.MailQueueEnteredBy = CommonMethods.UserContext.UserID;
                    objAdminMailQueueSchema.MailQueueFrom = CommonMethods.UserContext.EmployeeEmail;
                    objList.Add(objAdminMailQueueSchema);

                }

                // The admin recipient comes from the AdminEMail app setting. The sender is still
                // the employee's own address, which the check above shows can be empty.
                string HRadminEmail = ConfigurationManager.AppSettings["AdminEMail"];
                string emailAdminFormat = EmailBody.MailBody("EmpPersonal", dsEmployeeInfoOld, dsAFTER);
                body = emailAdminFormat;
                subject = "Status of change request ";
                objAdminMailQueueSchemaAdmin.MailQueueStatus = "Pending";
                objAdminMailQueueSchemaAdmin.MailQueueRecipent = HRadminEmail;
                objAdminMailQueueSchemaAdmin.MailQueueSubject = subject;
                objAdminMailQueueSchemaAdmin.MailQueueBody = body;
                objAdminMailQueueSchemaAdmin.MailQueueEnteredBy = CommonMethods.UserContext.UserID;
                objAdminMailQueueSchemaAdmin.MailQueueFrom = CommonMethods.UserContext.EmployeeEmail;
                objList.Add(objAdminMailQueueSchemaAdmin);


                // The envelope is reused. It held the employee id for the lookup above and now
                // carries the old schema as master and the ordered list as detail.
                irepEnelope.SetMaster(objemployeeOld);
                irepEnelope.SetDetail(objList);




                // Only a non-empty change text reaches the business layer. A result of 1 counts as
                // success; any other value leaves the page without a new message.
                if (!string.IsNullOrEmpty(changedData))
                {
                    result = isBLEmployee.UpdatePersonalInfo(irepEnelope);
                    if (result == 1)
                    {
                        // HEvi set to 1 means evidence should be attached. Instead of a success
                        // message, the page opens the evidence window for the new reference with
                        // ViewTag 0 and ScreenName PER. The reference and employee id are first
                        // URL-encoded and then escaped for a JavaScript string, because they sit
                        // inside a quoted URL inside script. A GUID passes through unchanged,
                        // while a quote or ampersand in a value is encoded and cannot close the
                        // string.
                        if (HEvi.Value == "1")
                        {
                            HRefNo.Value = objemployeeOld.ReferenceNo;
                            ClientScriptManager cs = Page.ClientScript;
                            cs.RegisterClientScriptBlock(this.GetType(), "OpenWindow", "window.open('EmpAttachEvidence.aspx?ViewTag=0&ScreenName=PER&RefNo=" + HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(HRefNo.Value)) + "&EmpId=" + HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(HEmpId.Value)) + "','EmpAttachEvidence','top=150,left=250, width=500, height=450');", true);
                        }
                        else
                        {
                            // Success without evidence reloads the page state through
                            // CheckPendingRequest. If the request is now pending, that call
                            // switches the page to the read-only pending view.
                            imgsuccess.Visible = true;
                            imgerror.Visible = false;
                            Utilities.SetMessage(lblMessage, "Record updated Successfully.", MessageType.Success);
                            CheckPendingRequest();
                        }
                    }
                }
                else
                {

                    // When no change is detected the page still reports success, although nothing
                    // was sent and no mail was queued.
                    imgsuccess.Visible = true;
                    imgerror.Visible = false;
                    Utilities.SetMessage(lblMessage, "Record updated Successfully.", MessageType.Success);


                }


            }
            else
            {
                throw new Exception("Your are not authorize to update");
            }

        }
        //--------------------------------------------------------------------------
        private void GetCountry()
        {
            // Fills the nationality list with active countries. The DropDownSortingOrder setting
            // picks both format and order. 1 shows "(code) title" sorted by code; 2 shows the same
            // text sorted by title; 3 shows "title (code)" sorted by title; 4 shows the same text
            // sorted by code. For a country with code 01 and title Alpha, setting 3 gives "Alpha
            // (01)".
            IBLOperations isBL = SetupBLFactory.GetCountry();
            IEnvelope iEnvelope = new Envelope();
            DataSet ds = (DataSet)(isBL.GetAll(RecordStatus.Active)).GetMaster();

            // With no active countries, the list is left unbound and empty.
            if (ds.Tables[0].Rows.Count > 0)
            {
                if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                {
                    // An expression column that the DataTable computes from CON_CODE and CON_TITLE
                    // for every row, so no loop over the rows is needed.
                    ds.Tables[0].Columns.Add("Desc", typeof(string), "'('+CON_CODE+')' + ' ' + CON_TITLE");
                }
                else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                {
                    ds.Tables[0].Columns.Add("Desc", typeof(string), "CON_TITLE + ' ' + '('+CON_CODE+')'");
                }

                // The view sorts without reordering the underlying table. With a setting outside 1
                // to 4 no sort is set, and the view keeps the table order.
                System.Data.DataView DV;
                DV = new System.Data.DataView();
                DV.Table = ds.Tables[0];
                if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                {
                    DV.Sort = "CON_CODE";
                }
                else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                {
                    DV.Sort = "CON_TITLE";
                }

                ddlNationality1.DataSource = DV;
                ddlNationality1.DataTextField = "Desc";
                // CON_ID is the value, which BindEmployee matches through SelectedValue and
                // SaveRecord reads back as the new nationality id.
                ddlNationality1.DataValueField = "CON_ID";
                ddlNationality1.DataBind();
            }



            if (ds.Tables[0].Rows.Count > 0)
            {
                ListItem item = new ListItem();
                item.Text = "Please Select";
                item.Value = "0";
                ddlNationality.Items.Insert(0, item);
            }

            if (ds.Tables[0].Rows.Count > 0)
            {
                ListItem item = new ListItem();
                item.Text = "Please Select";
                item.Value = "0";
                ds.Tables[0].Rows.Add("11111111111", "000", "Please Select");

            }

        }
        //--------------------------------------------------------------------------
        private void GetReligion()
        {
            // Same pattern as GetCountry for active religions, with REL_CODE and REL_TITLE forming
            // the text. One sorted view feeds two lists. ddlReligion1 is the one that record
            // binding selects and SaveRecord reads.
            IBLOperations isBL = SetupBLFactory.GetReligion();
            IEnvelope iEnvelope = new Envelope();
            DataSet ds = (DataSet)(isBL.GetAll(RecordStatus.Active)).GetMaster();

            if (ds.Tables[0].Rows.Count > 0)
            {
                if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                {
                    ds.Tables[0].Columns.Add("Desc", typeof(string), "'('+REL_CODE+')' + ' ' + REL_TITLE");
                }
                else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                {
                    ds.Tables[0].Columns.Add("Desc", typeof(string), "REL_TITLE + ' ' + '('+REL_CODE+')'");
                }

                System.Data.DataView DV;
                DV = new System.Data.DataView();
                DV.Table = ds.Tables[0];
                if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                {
                    DV.Sort = "REL_CODE";
                }
                else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                {
                    DV.Sort = "REL_TITLE";
                }

                // Both lists share the same DataView, so they show the same items in the same
                // order.
                ddlReligion.DataSource = DV;
                ddlReligion1.DataSource = DV;
                ddlReligion.DataTextField = "Desc";
                ddlReligion1.DataTextField = "Desc";
                ddlReligion.DataValueField = "REL_ID";
                ddlReligion1.DataValueField = "REL_ID";
                ddlReligion.DataBind();
                ddlReligion1.DataBind();
            }

            if (ds.Tables[0].Rows.Count > 0)
            {
                ListItem item = new ListItem();
                item.Text = "Please Select";
                item.Value = "0";
                ddlReligion.Items.Insert(0, item);
            }

            if (ds.Tables[0].Rows.Count > 0)
            {
                ListItem item = new ListItem();
                item.Text = "Please Select";
                item.Value = "0";
                ds.Tables[0].Rows.Add("11111111111", "000", "Please Select");

            }
        }
        //--------------------------------------------------------------------------
        private void GetMaritalStatus()
        {
            // Same pattern for active marital statuses, using MAT_CODE and MAT_TITLE, bound to
            // ddlMaritalSt1 with MAT_ID as the value. With setting 1, code 02 and title Married
            // give "(02) Married", ordered among the others by code.
            IBLOperations isBL = SetupBLFactory.GetMaritalStatus();
            IEnvelope iEnvelope = new Envelope();
            DataSet ds = (DataSet)(isBL.GetAll(RecordStatus.Active)).GetMaster();

            if (ds.Tables[0].Rows.Count > 0)
            {
                if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                {
                    ds.Tables[0].Columns.Add("Desc", typeof(string), "'('+MAT_CODE+')' + ' ' + MAT_TITLE");
                }
                else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                {
                    ds.Tables[0].Columns.Add("Desc", typeof(string), "MAT_TITLE + ' ' + '('+MAT_CODE+')'");
                }

                System.Data.DataView DV;
                DV = new System.Data.DataView();
                DV.Table = ds.Tables[0];
                if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                {
                    DV.Sort = "MAT_CODE";
                }
                else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                {
                    DV.Sort = "MAT_TITLE";
                }

                ddlMaritalSt1.DataSource = DV;
                ddlMaritalSt1.DataTextField = "Desc";
                ddlMaritalSt1.DataValueField = "MAT_ID";
                ddlMaritalSt1.DataBind();
            }

            if (ds.Tables[0].Rows.Count > 0)
            {
                ListItem item = new ListItem();
                item.Text = "Please Select";
                item.Value = "0";
                ddlMaritalSt.Items.Insert(0, item);
            }

            if (ds.Tables[0].Rows.Count > 0)
            {
                ListItem item = new ListItem();
                item.Text = "Please Select";
                item.Value = "0";
                ds.Tables[0].Rows.Add("11111111111", "000", "Please Select");

            }

        }
        //--------------------------------------------------------------------------
        private void BindEmployee(string _empId)
        {
            // Shows the live record of the given employee. GetEmpPersonalInfo is called once for
            // the detail dataset holding the gross salary and once for the master dataset with
            // everything else; nothing is shown when the master has no rows. Each field is copied
            // only when its text is non-empty, so a blank stored value leaves the label as it was.
            // The exceptions are the contract dates and the medical number, which get explicit
            // fallbacks.
            IBLEmployee isBLEmployee = SetupBLFactory.GetEmployee();
            DataSet dsDetail = (DataSet)isBLEmployee.GetEmpPersonalInfo(_empId).GetDetail();
            DataSet dsEmployeeInfo = (DataSet)isBLEmployee.GetEmpPersonalInfo(_empId).GetMaster();

            if (dsEmployeeInfo.Tables[0].Rows.Count > 0)
            {

                if (dsDetail.Tables[0].Rows.Count > 0)
                {
                    if (dsDetail.Tables[0].Rows[0]["GROSS_SALARY"].ToString() != string.Empty && dsDetail.Tables[0].Rows[0]["GROSS_SALARY"] != null)
                        lblGrossSalary.Text = string.Format("{0:n0}", Convert.ToDouble(dsDetail.Tables[0].Rows[0]["GROSS_SALARY"].ToString()));
                }

                // A DBNull cell turns into an empty string through ToString, which is what the
                // empty-string test on every field catches. Blank reporting names and designations
                // are skipped.
                if (dsEmployeeInfo.Tables[0].Rows[0]["ADMINREPNAME"].ToString() != string.Empty && dsEmployeeInfo.Tables[0].Rows[0]["ADMINREPNAME"] != null)
                    lblAdminReporting.Text = dsEmployeeInfo.Tables[0].Rows[0]["ADMINREPNAME"].ToString();


                if (dsEmployeeInfo.Tables[0].Rows[0]["FUNCREPNAME"].ToString() != string.Empty && dsEmployeeInfo.Tables[0].Rows[0]["FUNCREPNAME"] != null)
                    lblFunctionalReporting.Text = dsEmployeeInfo.Tables[0].Rows[0]["FUNCREPNAME"].ToString();


                if (dsEmployeeInfo.Tables[0].Rows[0]["AdminRepDesig"].ToString() != string.Empty && dsEmployeeInfo.Tables[0].Rows[0]["AdminRepDesig"] != null)
                    lblAdminReportingDesignation.Text = dsEmployeeInfo.Tables[0].Rows[0]["AdminRepDesig"].ToString();


                if (dsEmployeeInfo.Tables[0].Rows[0]["FuncRepDesig"].ToString() != string.Empty && dsEmployeeInfo.Tables[0].Rows[0]["FuncRepDesig"] != null)
                    lblFunctionalReportingDesignation.Text = dsEmployeeInfo.Tables[0].Rows[0]["FuncRepDesig"].ToString();


                // The id read back from the record replaces the one Page_Load put in HEmpId.
                if (dsEmployeeInfo.Tables[0].Rows[0]["EMP_ID"].ToString() != string.Empty && dsEmployeeInfo.Tables[0].Rows[0]["EMP_ID"] != null)
                    HEmpId.Value = dsEmployeeInfo.Tables[0].Rows[0]["EMP_ID"].ToString();
                if (dsEmployeeInfo.Tables[0].Rows[0]["EMP_CODE"].ToString() != string.Empty && dsEmployeeInfo.Tables[0].Rows[0]["EMP_CODE"] != null)
                    lblEmpCode.Text = dsEmployeeInfo.Tables[0].Rows[0]["EMP_CODE"].ToString();
                // The full name is first plus last when both exist, and the first name alone when
                // the last is blank. A blank first name leaves the label unchanged.
                if (dsEmployeeInfo.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString() != string.Empty && dsEmployeeInfo.Tables[0].Rows[0]["EMP_FIRSTNAME"] != null
                    && dsEmployeeInfo.Tables[0].Rows[0]["EMP_LASTNAME"].ToString() != string.Empty && dsEmployeeInfo.Tables[0].Rows[0]["EMP_LASTNAME"] != null)
                    lblEmployeeName.Text = dsEmployeeInfo.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString() + " " + dsEmployeeInfo.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                else if (dsEmployeeInfo.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString() != string.Empty && dsEmployeeInfo.Tables[0].Rows[0]["EMP_FIRSTNAME"] != null)
                    lblEmployeeName.Text = dsEmployeeInfo.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString();

                if (dsEmployeeInfo.Tables[0].Rows[0]["EMP_FATHERNAME"].ToString() != string.Empty && dsEmployeeInfo.Tables[0].Rows[0]["EMP_FATHERNAME"] != null)
                    txtFatherName.Text = dsEmployeeInfo.Tables[0].Rows[0]["EMP_FATHERNAME"].ToString();
                // Dates are shown day first: 5 March 1990 becomes 05/03/1990, where the slash is
                // the current culture's date separator.
                if (dsEmployeeInfo.Tables[0].Rows[0]["EMP_DOB"].ToString() != string.Empty && dsEmployeeInfo.Tables[0].Rows[0]["EMP_DOB"] != null)
                    lblDOB.Text = Convert.ToDateTime(dsEmployeeInfo.Tables[0].Rows[0]["EMP_DOB"]).ToString("dd/MM/yyyy");
                // Selecting the stored ids relies on the lookup lists having been bound first in
                // Page_Load. A stored id must be among the active items for the selection to take.
                if (dsEmployeeInfo.Tables[0].Rows[0]["REL_ID"].ToString() != string.Empty && dsEmployeeInfo.Tables[0].Rows[0]["REL_ID"] != null)
                    ddlReligion1.SelectedValue = dsEmployeeInfo.Tables[0].Rows[0]["REL_ID"].ToString();
                if (dsEmployeeInfo.Tables[0].Rows[0]["MAT_ID"].ToString() != string.Empty && dsEmployeeInfo.Tables[0].Rows[0]["MAT_ID"] != null)
                    ddlMaritalSt1.SelectedValue = dsEmployeeInfo.Tables[0].Rows[0]["MAT_ID"].ToString();
                if (dsEmployeeInfo.Tables[0].Rows[0]["CON_ID"].ToString() != string.Empty && dsEmployeeInfo.Tables[0].Rows[0]["CON_ID"] != null)
                    ddlNationality1.SelectedValue = dsEmployeeInfo.Tables[0].Rows[0]["CON_ID"].ToString();
                if (dsEmployeeInfo.Tables[0].Rows[0]["EMP_NIC"].ToString() != string.Empty && dsEmployeeInfo.Tables[0].Rows[0]["EMP_NIC"] != null)
                    lblCNIC.Text = dsEmployeeInfo.Tables[0].Rows[0]["EMP_NIC"].ToString();

                if (dsEmployeeInfo.Tables[0].Rows[0]["BNK_DESCRIPTION"].ToString() != string.Empty && dsEmployeeInfo.Tables[0].Rows[0]["BNK_DESCRIPTION"] != null)
                    lblBankBName.Text = dsEmployeeInfo.Tables[0].Rows[0]["BNK_DESCRIPTION"].ToString();
                if (dsEmployeeInfo.Tables[0].Rows[0]["EMP_BANK_ACCOUNT"].ToString() != string.Empty && dsEmployeeInfo.Tables[0].Rows[0]["EMP_BANK_ACCOUNT"] != null)
                    lblBankAcNo.Text = dsEmployeeInfo.Tables[0].Rows[0]["EMP_BANK_ACCOUNT"].ToString();
                if (dsEmployeeInfo.Tables[0].Rows[0]["EMP_NTN"].ToString() != string.Empty && dsEmployeeInfo.Tables[0].Rows[0]["EMP_NTN"] != null)
                    lblNTN.Text = dsEmployeeInfo.Tables[0].Rows[0]["EMP_NTN"].ToString();

                // A blank contract date shows the placeholder 00/00/0000 rather than leaving the
                // label empty.
                if (dsEmployeeInfo.Tables[0].Rows[0]["EMP_CONTRACT_START_DATE"].ToString() != string.Empty && dsEmployeeInfo.Tables[0].Rows[0]["EMP_CONTRACT_START_DATE"] != null)
                {
                    lblContractStart.Text = Convert.ToDateTime(dsEmployeeInfo.Tables[0].Rows[0]["EMP_CONTRACT_START_DATE"]).ToString("dd/MM/yyyy");
                }
                else
                {
                    lblContractStart.Text = "00/00/0000";
                }

                if (dsEmployeeInfo.Tables[0].Rows[0]["EMP_CONTRACT_END_DATE"].ToString() != string.Empty && dsEmployeeInfo.Tables[0].Rows[0]["EMP_CONTRACT_END_DATE"] != null)
                {
                    lblContractEnd.Text = Convert.ToDateTime(dsEmployeeInfo.Tables[0].Rows[0]["EMP_CONTRACT_END_DATE"]).ToString("dd/MM/yyyy");
                }
                else
                {
                    lblContractEnd.Text = "00/00/0000";
                }

                // Contract tag 1 shows the contract rows together with Label7 and Label9 and pulls
                // both rows up by 20 pixels. Tag 0 applies the same offset but hides the rows. Any
                // other value leaves the visibility as set in markup.
                if (dsEmployeeInfo.Tables[0].Rows[0]["EMP_CONTRACTUAL_TAG"].ToString() != string.Empty && dsEmployeeInfo.Tables[0].Rows[0]["EMP_CONTRACTUAL_TAG"] != null)
                {
                    if (dsEmployeeInfo.Tables[0].Rows[0]["EMP_CONTRACTUAL_TAG"].ToString() == "1")
                    {
                        lblContract.Text = "Yes";
                        lblContractStart.Visible = true;
                        lblContractEnd.Visible = true;
                        Label7.Visible = true;
                        Label9.Visible = true;
                        rowContractStart.Visible = true;
                        rowContractEnd.Visible = true;
                        rowContractStart.Style["margin-top"] = "-20px";
                        rowContractEnd.Style["margin-top"] = "-20px";
                    }
                    else if (dsEmployeeInfo.Tables[0].Rows[0]["EMP_CONTRACTUAL_TAG"].ToString() == "0")
                    {
                        lblContract.Text = "No";
                        rowContractStart.Style["margin-top"] = "-20px";
                        rowContractEnd.Style["margin-top"] = "-20px";
                        rowContractStart.Visible = false;
                        rowContractEnd.Visible = false;
                    }
                }

                // Outsource tag 1 or 0 becomes Yes or No, and other values leave the label alone.
                // SetEmployeeCompleteInfo later turns this text back into the tag.
                if (dsEmployeeInfo.Tables[0].Rows[0]["EMP_OUTSOURCE_TAG"].ToString() != string.Empty && dsEmployeeInfo.Tables[0].Rows[0]["EMP_OUTSOURCE_TAG"] != null)
                {
                    if (dsEmployeeInfo.Tables[0].Rows[0]["EMP_OUTSOURCE_TAG"].ToString() == "1")
                        lblOutSource.Text = "Yes";
                    else if (dsEmployeeInfo.Tables[0].Rows[0]["EMP_OUTSOURCE_TAG"].ToString() == "0")
                        lblOutSource.Text = "No";
                }

                if (dsEmployeeInfo.Tables[0].Rows[0]["EMP_BIRTHPLACE"].ToString() != string.Empty && dsEmployeeInfo.Tables[0].Rows[0]["EMP_BIRTHPLACE"] != null)
                    lblBirthPlace.Text = dsEmployeeInfo.Tables[0].Rows[0]["EMP_BIRTHPLACE"].ToString();
                if (dsEmployeeInfo.Tables[0].Rows[0]["GEN_TITLE"].ToString() != string.Empty && dsEmployeeInfo.Tables[0].Rows[0]["GEN_TITLE"] != null)
                    lblGender.Text = dsEmployeeInfo.Tables[0].Rows[0]["GEN_TITLE"].ToString();
                if (dsEmployeeInfo.Tables[0].Rows[0]["EMP_NATIONALITY"].ToString() != string.Empty && dsEmployeeInfo.Tables[0].Rows[0]["EMP_NATIONALITY"] != null)
                    lblnational1.Text = dsEmployeeInfo.Tables[0].Rows[0]["EMP_NATIONALITY"].ToString();
                if (dsEmployeeInfo.Tables[0].Rows[0]["EMP_NICISSUEDATE"].ToString() != string.Empty && dsEmployeeInfo.Tables[0].Rows[0]["EMP_NICISSUEDATE"] != null)
                    lblCnicIssue.Text = Convert.ToDateTime(dsEmployeeInfo.Tables[0].Rows[0]["EMP_NICISSUEDATE"]).ToString("dd/MM/yyyy");
                if (dsEmployeeInfo.Tables[0].Rows[0]["EMP_NICEXPIRYDATE"].ToString() != string.Empty && dsEmployeeInfo.Tables[0].Rows[0]["EMP_NICEXPIRYDATE"] != null)
                    lblCnicExpiry.Text = Convert.ToDateTime(dsEmployeeInfo.Tables[0].Rows[0]["EMP_NICEXPIRYDATE"]).ToString("dd/MM/yyyy");
                // Unlike most fields, a blank medical number clears the label explicitly.
                if (dsEmployeeInfo.Tables[0].Rows[0]["EMP_MEDICALNUMBER"].ToString() != string.Empty && dsEmployeeInfo.Tables[0].Rows[0]["EMP_MEDICALNUMBER"] != null)
                {
                    lblMedicalNumber.Text = dsEmployeeInfo.Tables[0].Rows[0]["EMP_MEDICALNUMBER"].ToString();
                }
                else
                {
                    lblMedicalNumber.Text = "";
                }

                if (dsEmployeeInfo.Tables[0].Rows[0]["EMP_PRTADDRESS"].ToString() != string.Empty && dsEmployeeInfo.Tables[0].Rows[0]["EMP_PRTADDRESS"] != null)
                    lblPresentAddress.Text = dsEmployeeInfo.Tables[0].Rows[0]["EMP_PRTADDRESS"].ToString();
                if (dsEmployeeInfo.Tables[0].Rows[0]["EMP_PEMADDRESS"].ToString() != string.Empty && dsEmployeeInfo.Tables[0].Rows[0]["EMP_PEMADDRESS"] != null)
                    lblPermanentAddress.Text = dsEmployeeInfo.Tables[0].Rows[0]["EMP_PEMADDRESS"].ToString();
                if (dsEmployeeInfo.Tables[0].Rows[0]["EMP_PRTADDRESS"].ToString() != string.Empty && dsEmployeeInfo.Tables[0].Rows[0]["EMP_PRTADDRESS"] != null)
                    lblPermanentAddress1.Text = dsEmployeeInfo.Tables[0].Rows[0]["EMP_PRTADDRESS"].ToString();
                // The raw mailing flag written here is replaced by the block below whenever it is
                // non-empty, so the label ends up showing Yes or No.
                if (dsEmployeeInfo.Tables[0].Rows[0]["EMP_MAILINGADDRESS"].ToString() != string.Empty && dsEmployeeInfo.Tables[0].Rows[0]["EMP_MAILINGADDRESS"] != null)
                    lblPermanentMailingAddress.Text = dsEmployeeInfo.Tables[0].Rows[0]["EMP_MAILINGADDRESS"].ToString();

                // The mailing flag chooses which address is the mailing one. 0 marks the present
                // address (present Yes, permanent No). Any other non-empty value, such as 1, marks
                // the permanent address.
                if (dsEmployeeInfo.Tables[0].Rows[0]["EMP_MAILINGADDRESS"].ToString() != string.Empty && dsEmployeeInfo.Tables[0].Rows[0]["EMP_MAILINGADDRESS"] != null)
                    if (dsEmployeeInfo.Tables[0].Rows[0]["EMP_MAILINGADDRESS"].ToString() == "0")
                    {
                        lblPermanentMailingAddress.Text = "No";
                        lblPresentMailingAddress.Text = "Yes";
                    }
                    else
                    {
                        lblPermanentMailingAddress.Text = "Yes";
                        lblPresentMailingAddress.Text = "No";
                    }
            }
        }
        //--------------------------------------------------------------------------
        private void BindEmployeePending(string _empId)
        {
            // Shows the values of the employee's pending change request, read from the pending
            // store, in the same labels and lists as BindEmployee. It leaves out gross salary and
            // the reporting lines, has no first-name-only fallback, and does not clear a blank
            // medical number. It also records the request's REF_NO in HRefNo and in the shared
            // user context.
            IBLEmployee isBLEmployee = SetupBLFactory.GetEmployee();

            DataSet dsEmployeeInfo =
            (DataSet)isBLEmployee.GetEmpPersonalInfoFromPending(_empId).GetMaster();

            // An empty pending result leaves every label as it was. CheckPendingRequest calls this
            // only after GetPersonalPendingData has returned rows.
            if (dsEmployeeInfo.Tables[0].Rows.Count > 0)
            {
                if (dsEmployeeInfo.Tables[0].Rows[0]["EMP_ID"].ToString() != string.Empty && dsEmployeeInfo.Tables[0].Rows[0]["EMP_ID"] != null)
                    HEmpId.Value = dsEmployeeInfo.Tables[0].Rows[0]["EMP_ID"].ToString();
                if (dsEmployeeInfo.Tables[0].Rows[0]["EMP_CODE"].ToString() != string.Empty && dsEmployeeInfo.Tables[0].Rows[0]["EMP_CODE"] != null)
                    lblEmpCode.Text = dsEmployeeInfo.Tables[0].Rows[0]["EMP_CODE"].ToString();
                if (dsEmployeeInfo.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString() != string.Empty && dsEmployeeInfo.Tables[0].Rows[0]["EMP_FIRSTNAME"] != null
                    && dsEmployeeInfo.Tables[0].Rows[0]["EMP_LASTNAME"].ToString() != string.Empty && dsEmployeeInfo.Tables[0].Rows[0]["EMP_LASTNAME"] != null)
                    lblEmployeeName.Text = dsEmployeeInfo.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString() + " " + dsEmployeeInfo.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                if (dsEmployeeInfo.Tables[0].Rows[0]["EMP_FATHERNAME"].ToString() != string.Empty && dsEmployeeInfo.Tables[0].Rows[0]["EMP_FATHERNAME"] != null)
                    txtFatherName.Text = dsEmployeeInfo.Tables[0].Rows[0]["EMP_FATHERNAME"].ToString();
                if (dsEmployeeInfo.Tables[0].Rows[0]["EMP_DOB"].ToString() != string.Empty && dsEmployeeInfo.Tables[0].Rows[0]["EMP_DOB"] != null)
                    lblDOB.Text = Convert.ToDateTime(dsEmployeeInfo.Tables[0].Rows[0]["EMP_DOB"]).ToString("dd/MM/yyyy");
                // The pending ids are selected in the lists bound in Page_Load, so the page shows
                // the requested religion, marital status and nationality rather than the stored
                // ones.
                if (dsEmployeeInfo.Tables[0].Rows[0]["REL_ID"].ToString() != string.Empty && dsEmployeeInfo.Tables[0].Rows[0]["REL_ID"] != null)
                    ddlReligion1.SelectedValue = dsEmployeeInfo.Tables[0].Rows[0]["REL_ID"].ToString();
                if (dsEmployeeInfo.Tables[0].Rows[0]["MAT_ID"].ToString() != string.Empty && dsEmployeeInfo.Tables[0].Rows[0]["MAT_ID"] != null)
                    ddlMaritalSt1.SelectedValue = dsEmployeeInfo.Tables[0].Rows[0]["MAT_ID"].ToString();
                if (dsEmployeeInfo.Tables[0].Rows[0]["CON_ID"].ToString() != string.Empty && dsEmployeeInfo.Tables[0].Rows[0]["CON_ID"] != null)
                    ddlNationality1.SelectedValue = dsEmployeeInfo.Tables[0].Rows[0]["CON_ID"].ToString();
                if (dsEmployeeInfo.Tables[0].Rows[0]["EMP_NIC"].ToString() != string.Empty && dsEmployeeInfo.Tables[0].Rows[0]["EMP_NIC"] != null)
                    lblCNIC.Text = dsEmployeeInfo.Tables[0].Rows[0]["EMP_NIC"].ToString();

                if (dsEmployeeInfo.Tables[0].Rows[0]["BNK_DESCRIPTION"].ToString() != string.Empty && dsEmployeeInfo.Tables[0].Rows[0]["BNK_DESCRIPTION"] != null)
                    lblBankBName.Text = dsEmployeeInfo.Tables[0].Rows[0]["BNK_DESCRIPTION"].ToString();
                if (dsEmployeeInfo.Tables[0].Rows[0]["EMP_BANK_ACCOUNT"].ToString() != string.Empty && dsEmployeeInfo.Tables[0].Rows[0]["EMP_BANK_ACCOUNT"] != null)
                    lblBankAcNo.Text = dsEmployeeInfo.Tables[0].Rows[0]["EMP_BANK_ACCOUNT"].ToString();
                if (dsEmployeeInfo.Tables[0].Rows[0]["EMP_NTN"].ToString() != string.Empty && dsEmployeeInfo.Tables[0].Rows[0]["EMP_NTN"] != null)
                    lblNTN.Text = dsEmployeeInfo.Tables[0].Rows[0]["EMP_NTN"].ToString();

                if (dsEmployeeInfo.Tables[0].Rows[0]["EMP_CONTRACT_START_DATE"].ToString() != string.Empty && dsEmployeeInfo.Tables[0].Rows[0]["EMP_CONTRACT_START_DATE"] != null)
                {
                    lblContractStart.Text = Convert.ToDateTime(dsEmployeeInfo.Tables[0].Rows[0]["EMP_CONTRACT_START_DATE"]).ToString("dd/MM/yyyy");
                }
                else
                {
                    lblContractStart.Text = "00/00/0000";
                }

                if (dsEmployeeInfo.Tables[0].Rows[0]["EMP_CONTRACT_END_DATE"].ToString() != string.Empty && dsEmployeeInfo.Tables[0].Rows[0]["EMP_CONTRACT_END_DATE"] != null)
                {
                    lblContractEnd.Text = Convert.ToDateTime(dsEmployeeInfo.Tables[0].Rows[0]["EMP_CONTRACT_END_DATE"]).ToString("dd/MM/yyyy");
                }
                else
                {
                    lblContractEnd.Text = "00/00/0000";
                }

                if (dsEmployeeInfo.Tables[0].Rows[0]["EMP_CONTRACTUAL_TAG"].ToString() != string.Empty && dsEmployeeInfo.Tables[0].Rows[0]["EMP_CONTRACTUAL_TAG"] != null)
                {
                    // In the pending view, tag 1 shows the contract rows without the margin change
                    // that BindEmployee applies.
                    if (dsEmployeeInfo.Tables[0].Rows[0]["EMP_CONTRACTUAL_TAG"].ToString() == "1")
                    {
                        lblContract.Text = "Yes";
                        lblContractStart.Visible = true;
                        lblContractEnd.Visible = true;
                        Label7.Visible = true;
                        Label9.Visible = true;
                        rowContractStart.Visible = true;
                        rowContractEnd.Visible = true;
                    }
                    else if (dsEmployeeInfo.Tables[0].Rows[0]["EMP_CONTRACTUAL_TAG"].ToString() == "0")
                    {
                        lblContract.Text = "No";
                        rowContractStart.Style["margin-top"] = "-20px";
                        rowContractEnd.Style["margin-top"] = "-20px";
                        rowContractStart.Visible = false;
                        rowContractEnd.Visible = false;
                    }
                }

                if (dsEmployeeInfo.Tables[0].Rows[0]["EMP_OUTSOURCE_TAG"].ToString() != string.Empty && dsEmployeeInfo.Tables[0].Rows[0]["EMP_OUTSOURCE_TAG"] != null)
                {
                    if (dsEmployeeInfo.Tables[0].Rows[0]["EMP_OUTSOURCE_TAG"].ToString() == "1")
                        lblOutSource.Text = "Yes";
                    else if (dsEmployeeInfo.Tables[0].Rows[0]["EMP_OUTSOURCE_TAG"].ToString() == "0")
                        lblOutSource.Text = "No";
                }

                if (dsEmployeeInfo.Tables[0].Rows[0]["EMP_BIRTHPLACE"].ToString() != string.Empty && dsEmployeeInfo.Tables[0].Rows[0]["EMP_BIRTHPLACE"] != null)
                    lblBirthPlace.Text = dsEmployeeInfo.Tables[0].Rows[0]["EMP_BIRTHPLACE"].ToString();
                // HRefNo must be set here, before CheckPendingRequest calls CheckEvidenceExist,
                // which reads it to find attached evidence.
                if (dsEmployeeInfo.Tables[0].Rows[0]["REF_NO"].ToString() != string.Empty && dsEmployeeInfo.Tables[0].Rows[0]["REF_NO"] != null)
                {
                    HRefNo.Value = dsEmployeeInfo.Tables[0].Rows[0]["REF_NO"].ToString();
                    // The reference is also kept in the shared user context, where other code can
                    // read it.
                    CommonMethods.UserContext.EmployeeRefNo = HRefNo.Value;
                }

                if (dsEmployeeInfo.Tables[0].Rows[0]["GEN_TITLE"].ToString() != string.Empty && dsEmployeeInfo.Tables[0].Rows[0]["GEN_TITLE"] != null)
                    lblGender.Text = dsEmployeeInfo.Tables[0].Rows[0]["GEN_TITLE"].ToString();
                if (dsEmployeeInfo.Tables[0].Rows[0]["EMP_NATIONALITY"].ToString() != string.Empty && dsEmployeeInfo.Tables[0].Rows[0]["EMP_NATIONALITY"] != null)
                    lblnational1.Text = dsEmployeeInfo.Tables[0].Rows[0]["EMP_NATIONALITY"].ToString();
                if (dsEmployeeInfo.Tables[0].Rows[0]["EMP_NICISSUEDATE"].ToString() != string.Empty && dsEmployeeInfo.Tables[0].Rows[0]["EMP_NICISSUEDATE"] != null)
                    lblCnicIssue.Text = Convert.ToDateTime(dsEmployeeInfo.Tables[0].Rows[0]["EMP_NICISSUEDATE"]).ToString("dd/MM/yyyy");
                if (dsEmployeeInfo.Tables[0].Rows[0]["EMP_NICEXPIRYDATE"].ToString() != string.Empty && dsEmployeeInfo.Tables[0].Rows[0]["EMP_NICEXPIRYDATE"] != null)
                    lblCnicExpiry.Text = Convert.ToDateTime(dsEmployeeInfo.Tables[0].Rows[0]["EMP_NICEXPIRYDATE"]).ToString("dd/MM/yyyy");
                if (dsEmployeeInfo.Tables[0].Rows[0]["EMP_MEDICALNUMBER"].ToString() != string.Empty && dsEmployeeInfo.Tables[0].Rows[0]["EMP_MEDICALNUMBER"] != null)
                    lblMedicalNumber.Text = dsEmployeeInfo.Tables[0].Rows[0]["EMP_MEDICALNUMBER"].ToString();

                if (dsEmployeeInfo.Tables[0].Rows[0]["EMP_PRTADDRESS"].ToString() != string.Empty && dsEmployeeInfo.Tables[0].Rows[0]["EMP_PRTADDRESS"] != null)
                    lblPresentAddress.Text = dsEmployeeInfo.Tables[0].Rows[0]["EMP_PRTADDRESS"].ToString();
                if (dsEmployeeInfo.Tables[0].Rows[0]["EMP_PEMADDRESS"].ToString() != string.Empty && dsEmployeeInfo.Tables[0].Rows[0]["EMP_PEMADDRESS"] != null)
                    lblPermanentAddress.Text = dsEmployeeInfo.Tables[0].Rows[0]["EMP_PEMADDRESS"].ToString();
                if (dsEmployeeInfo.Tables[0].Rows[0]["EMP_PRTADDRESS"].ToString() != string.Empty && dsEmployeeInfo.Tables[0].Rows[0]["EMP_PRTADDRESS"] != null)
                    lblPermanentAddress1.Text = dsEmployeeInfo.Tables[0].Rows[0]["EMP_PRTADDRESS"].ToString();
                if (dsEmployeeInfo.Tables[0].Rows[0]["EMP_MAILINGADDRESS"].ToString() != string.Empty && dsEmployeeInfo.Tables[0].Rows[0]["EMP_MAILINGADDRESS"] != null)
                    lblPermanentMailingAddress.Text = dsEmployeeInfo.Tables[0].Rows[0]["EMP_MAILINGADDRESS"].ToString();

                // Same Yes/No rule as in BindEmployee: 0 marks the present address as the mailing
                // one, and any other non-empty value marks the permanent address.
                if (dsEmployeeInfo.Tables[0].Rows[0]["EMP_MAILINGADDRESS"].ToString() != string.Empty && dsEmployeeInfo.Tables[0].Rows[0]["EMP_MAILINGADDRESS"] != null)
                    if (dsEmployeeInfo.Tables[0].Rows[0]["EMP_MAILINGADDRESS"].ToString() == "0")
                    {
                        lblPermanentMailingAddress.Text = "No";
                        lblPresentMailingAddress.Text = "Yes";
                    }
                    else
                    {
                        lblPermanentMailingAddress.Text = "Yes";
                        lblPresentMailingAddress.Text = "No";
                    }

            }
        }
        //--------------------------------------------------------------------------
        private void LoadEmpPicture(string _empId)
        {
            // Picks the picture source for an employee. The five candidate names are the id plus
            // an upper-case extension, probed in the fixed order JPEG, JPG, GIF, TIFF, PNG; for id
            // E7 with both E7.JPG and E7.PNG present, the JPG is shown. The remove link is shown
            // only when a file was found; otherwise the default profile image is used.
            string path = _empId + ".JPEG";
            string path1 = _empId + ".JPG";
            string path2 = _empId + ".GIF";
            string path3 = _empId + ".TIFF";
            string path4 = _empId + ".PNG";

            //SETUP FOR SAVEING AND RETRIVING IMAGE FROM DB


            if (System.Configuration.ConfigurationManager.AppSettings["imageFromDB"].ToString() != "0")
            {

                // A setting other than 0 tries the database first. Only a DataSet result with at
                // least one row shows a stored image. A result that is not a DataSet falls back to
                // the file probes, while a DataSet with no rows leaves the image as set in markup.
                IBLSaveDB isBL = EssBLFactory.GetsaveDb();
                BindImageDBSchema objsave = new BindImageDBSchema();
                objsave.ei_semployee = _empId;

                IEnvelope iEnvelopedate = new Envelope();
                iEnvelopedate.SetMaster(objsave);
                // The is test also treats a null master as not a DataSet, which leads to the file
                // probes.
                IEnvelope imageResult = isBL.GetByID(iEnvelopedate);
                if (imageResult.GetMaster() is DataSet)

                {
                    DataSet ds = (DataSet)isBL.GetByID(iEnvelopedate).GetMaster();
                    if (ds != null && ds.Tables[0].Rows.Count > 0)
                    {
                        // The stored bytes are sent inline as a base64 data URL labelled
                        // image/png, so no file is written. The remove link is left as it was in
                        // this path.
                        byte[] imageBytes = (byte[])ds.Tables[0].Rows[0]["ei_bimage"];
                        //To import from DB
                        string imageUrl = Convert.ToBase64String(imageBytes, 0, imageBytes.Length);
                        Empimg.ImageUrl = "data:image/png;base64," + imageUrl;

                    }

                }
                else
                {

                    //SETUP END FOR SAVEING AND RETRIVING IMAGE FROM DB

                    if (File.Exists(Server.MapPath("~/Ess/EmpImages/" + path)))
                    {
                        Empimg.ImageUrl = "~/Ess/EmpImages/" + path;
                        lnkRemove.Visible = true;
                    }
                    else if (File.Exists(Server.MapPath("~/Ess/EmpImages/" + path1)))
                    {
                        Empimg.ImageUrl = "~/Ess/EmpImages/" + path1;
                        lnkRemove.Visible = true;
                    }
                    else if (File.Exists(Server.MapPath("~/Ess/EmpImages/" + path2)))
                    {
                        Empimg.ImageUrl = "~/Ess/EmpImages/" + path2;
                        lnkRemove.Visible = true;
                    }
                    else if (File.Exists(Server.MapPath("~/Ess/EmpImages/" + path3)))
                    {
                        Empimg.ImageUrl = "~/Ess/EmpImages/" + path3;
                        lnkRemove.Visible = true;
                    }
                    else if (File.Exists(Server.MapPath("~/Ess/EmpImages/" + path4)))
                    {
                        Empimg.ImageUrl = "~/Ess/EmpImages/" + path4;
                        lnkRemove.Visible = true;
                    }
                    else
                    {
                        // Used when none of the five files exists. The link is hidden because
                        // there is no file to delete.
                        Empimg.ImageUrl = "~/Images/unknowndefaultProfile.jpg";
                        lnkRemove.Visible = false;
                    }

                }
            }
            else
            {
                // With the setting at 0, only the file probes run, in the same order as above.
                if (File.Exists(Server.MapPath("~/Ess/EmpImages/" + path)))
                {
                    Empimg.ImageUrl = "~/Ess/EmpImages/" + path;
                    lnkRemove.Visible = true;
                }
                else if (File.Exists(Server.MapPath("~/Ess/EmpImages/" + path1)))
                {
                    Empimg.ImageUrl = "~/Ess/EmpImages/" + path1;
                    lnkRemove.Visible = true;
                }
                else if (File.Exists(Server.MapPath("~/Ess/EmpImages/" + path2)))
                {
                    Empimg.ImageUrl = "~/Ess/EmpImages/" + path2;
                    lnkRemove.Visible = true;
                }
                else if (File.Exists(Server.MapPath("~/Ess/EmpImages/" + path3)))
                {
                    Empimg.ImageUrl = "~/Ess/EmpImages/" + path3;
                    lnkRemove.Visible = true;
                }
                else if (File.Exists(Server.MapPath("~/Ess/EmpImages/" + path4)))
                {
                    Empimg.ImageUrl = "~/Ess/EmpImages/" + path4;
                    lnkRemove.Visible = true;
                }
                else
                {
                    Empimg.ImageUrl = "~/Images/unknowndefaultProfile.jpg";
                    lnkRemove.Visible = false;
                }
            }

        }
        //--------------------------------------------------------------------------
        private void DeletePic()
        {
            // Removes the picture of the selected employee, or of the signed-in employee when none
            // is selected. Only the first existing file in the order JPEG, JPG, GIF, TIFF, PNG is
            // deleted, so a second file with another extension stays and can be shown on the next
            // load. A picture stored in the database is not touched.
            HEmpId.Value = string.IsNullOrEmpty(CommonMethods.UserContext.SelectedEmployee) ? CommonMethods.UserContext.EmployeeID : CommonMethods.UserContext.SelectedEmployee;
            string path = HEmpId.Value + ".JPEG";
            string path1 = HEmpId.Value + ".JPG";
            string path2 = HEmpId.Value + ".GIF";
            string path3 = HEmpId.Value + ".TIFF";
            string path4 = HEmpId.Value + ".PNG";

            // Each path goes through GetEmpImagePath, which throws if the name resolves outside
            // the picture folder; the exception then reaches ClicklnkRemove.
            if (File.Exists(GetEmpImagePath(path)))
            { File.Delete(GetEmpImagePath(path)); }

            else if (File.Exists(GetEmpImagePath(path1)))
            { File.Delete(GetEmpImagePath(path1)); }

            else if (File.Exists(GetEmpImagePath(path2)))
            { File.Delete(GetEmpImagePath(path2)); }

            else if (File.Exists(GetEmpImagePath(path3)))
            { File.Delete(GetEmpImagePath(path3)); }

            else if (File.Exists(GetEmpImagePath(path4)))
            { File.Delete(GetEmpImagePath(path4)); }

            // The default image is shown and the link hidden even when no file was found.
            Empimg.ImageUrl = "~/Images/unknowndefaultProfile.jpg";
            lnkRemove.Visible = false;
        }
        //--------------------------------------------------------------------------
        private string GetEmpImagePath(string fileName)
        {
            // Resolves the picture folder to an absolute path and makes sure it ends in a
            // separator, so the prefix test below compares whole folder names. Without the
            // trailing separator, a sibling folder such as EmpImages2 would also start with the
            // base text.
            string baseFolder = Path.GetFullPath(Server.MapPath("~/Ess/EmpImages/"));
            if (!baseFolder.EndsWith(Path.DirectorySeparatorChar.ToString()))
                baseFolder += Path.DirectorySeparatorChar;
            // Combining and normalising resolves any .. segments. A name like ..\x.JPG therefore
            // ends up outside the folder, fails the case-insensitive prefix test, and makes the
            // method throw instead of returning a path.
            string fullPath = Path.GetFullPath(Path.Combine(baseFolder, fileName));
            if (!fullPath.StartsWith(baseFolder, StringComparison.OrdinalIgnoreCase))
                throw new Exception("Invalid image path.");
            return fullPath;
        }
        //--------------------------------------------------------------------------
        private void ReadOnlyMode()
        {
            // Locks the form. The save button, both religion lists, the marital status and
            // nationality lists and the father name box are disabled, and the picture table is
            // hidden with display none.
            btnSave.Enabled = false;
            ddlMaritalSt1.Enabled = false;
            ddlNationality1.Enabled = false;
            ddlReligion.Enabled = false;
            ddlReligion1.Enabled = false;
            txtFatherName.Enabled = false;
            tbimage.Style["display"] = "none";
        }
        //--------------------------------------------------------------------------
        private EmployeeSchema SetEmployeeCompleteInfo(DataSet _dsempInfo)
        {

            // Turns the first row of the full record into the EmployeeSchema that SaveRecord sends
            // as the old state of the request. Text fields fall back to an empty string, integer
            // fields to 0, and date fields keep the schema's default when blank. An empty table
            // returns a schema with none of these set.
            EmployeeSchema objEmployeeSchema = new EmployeeSchema();

            //Assigning Values from Employee Select by id

            if (_dsempInfo.Tables[0].Rows.Count > 0)
            {
                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_ID"].ToString()))
                    objEmployeeSchema.ID = _dsempInfo.Tables[0].Rows[0]["EMP_ID"].ToString();
                else
                    objEmployeeSchema.ID = string.Empty;

                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_CODE"].ToString()))
                    objEmployeeSchema.Code = _dsempInfo.Tables[0].Rows[0]["EMP_CODE"].ToString();
                else
                    objEmployeeSchema.Code = string.Empty;

                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString()))
                    objEmployeeSchema.FirstName = _dsempInfo.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString();
                else
                    objEmployeeSchema.FirstName = string.Empty;

                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_LASTNAME"].ToString()))
                    objEmployeeSchema.LastName = _dsempInfo.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                else
                    objEmployeeSchema.LastName = string.Empty;

                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_FATHERNAME"].ToString()))
                    objEmployeeSchema.FatherName = _dsempInfo.Tables[0].Rows[0]["EMP_FATHERNAME"].ToString();
                else
                    objEmployeeSchema.FatherName = string.Empty;

                // Dates are turned into text and parsed back with Convert.ToDateTime, both in the
                // current culture, so the round trip relies on that culture reading its own
                // output.
                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_DOB"].ToString()))
                    objEmployeeSchema.DateOfBirth = Convert.ToDateTime(_dsempInfo.Tables[0].Rows[0]["EMP_DOB"].ToString());

                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_JOINDATE"].ToString()))
                    objEmployeeSchema.JoiningDate = Convert.ToDateTime(_dsempInfo.Tables[0].Rows[0]["EMP_JOINDATE"].ToString());

                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["GEN_ID"].ToString()))
                    objEmployeeSchema.GenderId = _dsempInfo.Tables[0].Rows[0]["GEN_ID"].ToString();
                else
                    objEmployeeSchema.GenderId = string.Empty;

                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["MAT_ID"].ToString()))
                    objEmployeeSchema.MaritalStatusId = _dsempInfo.Tables[0].Rows[0]["MAT_ID"].ToString();
                else
                    objEmployeeSchema.MaritalStatusId = string.Empty;

                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_BIRTHPLACE"].ToString()))
                    objEmployeeSchema.BirthPlace = _dsempInfo.Tables[0].Rows[0]["EMP_BIRTHPLACE"].ToString();
                else
                    objEmployeeSchema.BirthPlace = string.Empty;

                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["REL_ID"].ToString()))
                    objEmployeeSchema.ReligionId = _dsempInfo.Tables[0].Rows[0]["REL_ID"].ToString();
                else
                    objEmployeeSchema.ReligionId = string.Empty;

                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_PEMADDRESS"].ToString()))
                    objEmployeeSchema.PermanentAddress = _dsempInfo.Tables[0].Rows[0]["EMP_PEMADDRESS"].ToString();
                else
                    objEmployeeSchema.PermanentAddress = string.Empty;

                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_PRTADDRESS"].ToString()))
                    objEmployeeSchema.PresentAddress = _dsempInfo.Tables[0].Rows[0]["EMP_PRTADDRESS"].ToString();
                else
                    objEmployeeSchema.PresentAddress = string.Empty;

                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_PHONE"].ToString()))
                    objEmployeeSchema.PhoneNumber = _dsempInfo.Tables[0].Rows[0]["EMP_PHONE"].ToString();
                else
                    objEmployeeSchema.PhoneNumber = string.Empty;

                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_CELL"].ToString()))
                    objEmployeeSchema.CellNumber = _dsempInfo.Tables[0].Rows[0]["EMP_CELL"].ToString();
                else
                    objEmployeeSchema.CellNumber = string.Empty;

                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_EMAIL"].ToString()))
                    objEmployeeSchema.Email = _dsempInfo.Tables[0].Rows[0]["EMP_EMAIL"].ToString();
                else
                    objEmployeeSchema.Email = string.Empty;

                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_NIC"].ToString()))
                    objEmployeeSchema.NIC = _dsempInfo.Tables[0].Rows[0]["EMP_NIC"].ToString();
                else
                    objEmployeeSchema.NIC = string.Empty;

                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_NICISSUEDATE"].ToString()))
                    objEmployeeSchema.NICIssueDate = Convert.ToDateTime(_dsempInfo.Tables[0].Rows[0]["EMP_NICISSUEDATE"].ToString());

                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_NICEXPIRYDATE"].ToString()))
                    objEmployeeSchema.NICExpiryDate = Convert.ToDateTime(_dsempInfo.Tables[0].Rows[0]["EMP_NICEXPIRYDATE"].ToString());

                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_EOBI"].ToString()))
                    objEmployeeSchema.EOBINumber = _dsempInfo.Tables[0].Rows[0]["EMP_EOBI"].ToString();
                else
                    objEmployeeSchema.EOBINumber = string.Empty;

                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_NTN"].ToString()))
                    objEmployeeSchema.NTN = _dsempInfo.Tables[0].Rows[0]["EMP_NTN"].ToString();
                else
                    objEmployeeSchema.NTN = string.Empty;

                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_SSN"].ToString()))
                    objEmployeeSchema.SSN = _dsempInfo.Tables[0].Rows[0]["EMP_SSN"].ToString();
                else
                    objEmployeeSchema.SSN = string.Empty;

                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_MEDICALNUMBER"].ToString()))
                    objEmployeeSchema.HealthCardNumber = _dsempInfo.Tables[0].Rows[0]["EMP_MEDICALNUMBER"].ToString();
                else
                    objEmployeeSchema.HealthCardNumber = string.Empty;

                // IsPresentAddress is false for a mailing flag of 0 or blank, and true for
                // anything else.
                if (_dsempInfo.Tables[0].Rows[0]["EMP_MAILINGADDRESS"].ToString() == "0" || string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_MAILINGADDRESS"].ToString()))
                    objEmployeeSchema.IsPresentAddress = false;
                else
                    objEmployeeSchema.IsPresentAddress = true;

                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["CTY_ID"].ToString()))
                    objEmployeeSchema.CityId = _dsempInfo.Tables[0].Rows[0]["CTY_ID"].ToString();
                else
                    objEmployeeSchema.CityId = string.Empty;

                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["CON_ID"].ToString()))
                    objEmployeeSchema.CountryId = _dsempInfo.Tables[0].Rows[0]["CON_ID"].ToString();
                else
                    objEmployeeSchema.CountryId = string.Empty;

                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["LVG_ID"].ToString()))
                    objEmployeeSchema.LeaveGroupId = _dsempInfo.Tables[0].Rows[0]["LVG_ID"].ToString();
                else
                    objEmployeeSchema.LeaveGroupId = string.Empty;

                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["ACG_ID"].ToString()))
                    objEmployeeSchema.AccessGroupId = _dsempInfo.Tables[0].Rows[0]["ACG_ID"].ToString();
                else
                    objEmployeeSchema.AccessGroupId = string.Empty;

                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["USER_ID"].ToString()))
                    objEmployeeSchema.User_ID = _dsempInfo.Tables[0].Rows[0]["USER_ID"].ToString();
                else
                    objEmployeeSchema.User_ID = string.Empty;
                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["CTY_ID_PRESENT"].ToString()))
                    objEmployeeSchema.CityIdPresent = _dsempInfo.Tables[0].Rows[0]["CTY_ID_PRESENT"].ToString();
                else
                    objEmployeeSchema.CityIdPresent = string.Empty;

                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["CON_ID_PRESENT"].ToString()))
                    objEmployeeSchema.CountryIdPresent = _dsempInfo.Tables[0].Rows[0]["CON_ID_PRESENT"].ToString();
                else
                    objEmployeeSchema.CountryIdPresent = string.Empty;

                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_JOINDATENEW"].ToString()))
                    objEmployeeSchema.JoiningDateNew = Convert.ToDateTime(_dsempInfo.Tables[0].Rows[0]["EMP_JOINDATENEW"].ToString());

                // Notice period, probation days, leave payment and the benefit flags below are
                // parsed with Convert.ToInt32 or Int32.Parse. Blank gives 0, and a value such as
                // 1.5 throws a FormatException that aborts the save.
                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_NOTICEPERIOD"].ToString()))
                    objEmployeeSchema.NoticePeriod = Convert.ToInt32(_dsempInfo.Tables[0].Rows[0]["EMP_NOTICEPERIOD"].ToString());
                else
                    objEmployeeSchema.NoticePeriod = 0;

                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_PROBATION_PERIOD"].ToString()))
                    objEmployeeSchema.ProbationDays = Int32.Parse(_dsempInfo.Tables[0].Rows[0]["EMP_PROBATION_PERIOD"].ToString());
                else
                    objEmployeeSchema.ProbationDays = 0;

                // DateLeaving stays unset when blank, like the other optional dates.
                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_DATELEAVE"].ToString()))
                    objEmployeeSchema.DateLeaving = Convert.ToDateTime(_dsempInfo.Tables[0].Rows[0]["EMP_DATELEAVE"].ToString());

                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_LEAVETYPE"].ToString()))
                    objEmployeeSchema.LeaveType = _dsempInfo.Tables[0].Rows[0]["EMP_LEAVETYPE"].ToString();
                else
                    objEmployeeSchema.LeaveType = string.Empty;

                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_LEAVEPERPAYMENT"].ToString()))
                    objEmployeeSchema.LeavePerPayment = Int32.Parse(_dsempInfo.Tables[0].Rows[0]["EMP_LEAVEPERPAYMENT"].ToString());
                else
                    objEmployeeSchema.LeavePerPayment = 0;

                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_PHONE2"].ToString()))
                    objEmployeeSchema.PhoneNumber2 = _dsempInfo.Tables[0].Rows[0]["EMP_PHONE2"].ToString();
                else
                    objEmployeeSchema.PhoneNumber2 = string.Empty;

                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_EXT"].ToString()))
                    objEmployeeSchema.ExtNumber = _dsempInfo.Tables[0].Rows[0]["EMP_EXT"].ToString();
                else
                    objEmployeeSchema.ExtNumber = string.Empty;

                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_FAX"].ToString()))
                    objEmployeeSchema.FaxNumber = _dsempInfo.Tables[0].Rows[0]["EMP_FAX"].ToString();
                else
                    objEmployeeSchema.FaxNumber = string.Empty;

                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_UNION"].ToString()))
                    objEmployeeSchema.Union = Int32.Parse(_dsempInfo.Tables[0].Rows[0]["EMP_UNION"].ToString());
                else
                    objEmployeeSchema.Union = 0;

                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_INSURANCE"].ToString()))
                    objEmployeeSchema.Insurance = Int32.Parse(_dsempInfo.Tables[0].Rows[0]["EMP_INSURANCE"].ToString());
                else
                    objEmployeeSchema.Insurance = 0;

                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_LFA"].ToString()))
                    objEmployeeSchema.LFA = Int32.Parse(_dsempInfo.Tables[0].Rows[0]["EMP_LFA"].ToString());
                else
                    objEmployeeSchema.LFA = 0;

                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_GRATUITY"].ToString()))
                    objEmployeeSchema.Gratuity = Int32.Parse(_dsempInfo.Tables[0].Rows[0]["EMP_GRATUITY"].ToString());
                else
                    objEmployeeSchema.Gratuity = 0;

                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_GRATUITYDATE"].ToString()))
                    objEmployeeSchema.GratuityDate = Convert.ToDateTime(_dsempInfo.Tables[0].Rows[0]["EMP_GRATUITYDATE"].ToString());

                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_PF_INTEREST"].ToString()))
                    objEmployeeSchema.PFInterest = Int32.Parse(_dsempInfo.Tables[0].Rows[0]["EMP_PF_INTEREST"].ToString());
                else
                    objEmployeeSchema.PFInterest = 0;

                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_BONUS"].ToString()))
                    objEmployeeSchema.Bonus = Int32.Parse(_dsempInfo.Tables[0].Rows[0]["EMP_BONUS"].ToString());
                else
                    objEmployeeSchema.Bonus = 0;

                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_PETROL"].ToString()))
                    objEmployeeSchema.Petrol = Int32.Parse(_dsempInfo.Tables[0].Rows[0]["EMP_PETROL"].ToString());
                else
                    objEmployeeSchema.Petrol = 0;

                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_ATTENDANCE"].ToString()))
                    objEmployeeSchema.Attendance = Int32.Parse(_dsempInfo.Tables[0].Rows[0]["EMP_ATTENDANCE"].ToString());
                else
                    objEmployeeSchema.Attendance = 0;

                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_PF_MEMEBER"].ToString()))
                    objEmployeeSchema.PFMember = Int32.Parse(_dsempInfo.Tables[0].Rows[0]["EMP_PF_MEMEBER"].ToString());
                else
                    objEmployeeSchema.PFMember = 0;

                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_PF_JOINDATE"].ToString()))
                    objEmployeeSchema.PFJoinDate = Convert.ToDateTime(_dsempInfo.Tables[0].Rows[0]["EMP_PF_JOINDATE"].ToString());

                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_PENSION_MEMBER"].ToString()))
                    objEmployeeSchema.PensionMember = Int32.Parse(_dsempInfo.Tables[0].Rows[0]["EMP_PENSION_MEMBER"].ToString());
                else
                    objEmployeeSchema.PensionMember = 0;

                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_PENSION_JOINDATE"].ToString()))
                    objEmployeeSchema.PensionJoinDate = Convert.ToDateTime(_dsempInfo.Tables[0].Rows[0]["EMP_PENSION_JOINDATE"].ToString());

                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_MEDICAL_MEMBER"].ToString()))
                    objEmployeeSchema.MedicalMember = Int32.Parse(_dsempInfo.Tables[0].Rows[0]["EMP_MEDICAL_MEMBER"].ToString());
                else
                    objEmployeeSchema.MedicalMember = 0;

                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_MEDICALJOINDATE"].ToString()))
                    objEmployeeSchema.MedicalJoinDate = Convert.ToDateTime(_dsempInfo.Tables[0].Rows[0]["EMP_MEDICALJOINDATE"].ToString());

                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_EOBI_MEMBER"].ToString()))
                    objEmployeeSchema.EOBIMember = Int32.Parse(_dsempInfo.Tables[0].Rows[0]["EMP_EOBI_MEMBER"].ToString());
                else
                    objEmployeeSchema.EOBIMember = 0;

                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_EOBIJOINDATE"].ToString()))
                    objEmployeeSchema.EOBIJoinDate = Convert.ToDateTime(_dsempInfo.Tables[0].Rows[0]["EMP_EOBIJOINDATE"].ToString());

                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_SESSI_MEMBER"].ToString()))
                    objEmployeeSchema.SESSIMember = Int32.Parse(_dsempInfo.Tables[0].Rows[0]["EMP_SESSI_MEMBER"].ToString());
                else
                    objEmployeeSchema.SESSIMember = 0;

                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_SESSI_JOINDATE"].ToString()))
                    objEmployeeSchema.SESSIJoinDate = Convert.ToDateTime(_dsempInfo.Tables[0].Rows[0]["EMP_SESSI_JOINDATE"].ToString());

                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_SESSI_NO"].ToString()))
                    objEmployeeSchema.SESSINumber = _dsempInfo.Tables[0].Rows[0]["EMP_SESSI_NO"].ToString();
                else
                    objEmployeeSchema.SESSINumber = string.Empty;

                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["BNK_ID"].ToString()))
                    objEmployeeSchema.BankId = _dsempInfo.Tables[0].Rows[0]["BNK_ID"].ToString();
                else
                    objEmployeeSchema.BankId = string.Empty;

                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_BANK_ACCOUNT"].ToString()))
                    objEmployeeSchema.BankAccountNo = _dsempInfo.Tables[0].Rows[0]["EMP_BANK_ACCOUNT"].ToString();
                else
                    objEmployeeSchema.BankAccountNo = string.Empty;

                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_APPOINTMENTDATE"].ToString()))
                    objEmployeeSchema.AppointmentDate = Convert.ToDateTime(_dsempInfo.Tables[0].Rows[0]["EMP_APPOINTMENTDATE"].ToString());

                // From here on, some fields are assigned a second time from the same source
                // column, and the later assignment wins. For the NIC dates, the second parse
                // converts the cell directly instead of going through its text.
                if (_dsempInfo.Tables[0].Rows[0]["EMP_CONTRACT_START_DATE"].ToString() != string.Empty && _dsempInfo.Tables[0].Rows[0]["EMP_CONTRACT_START_DATE"] != null)
                {
                    objEmployeeSchema.ContractualStartDate = Convert.ToDateTime(_dsempInfo.Tables[0].Rows[0]["EMP_CONTRACT_START_DATE"].ToString());
                }

                if (_dsempInfo.Tables[0].Rows[0]["EMP_CONTRACT_END_DATE"].ToString() != string.Empty && _dsempInfo.Tables[0].Rows[0]["EMP_CONTRACT_END_DATE"] != null)
                {
                    objEmployeeSchema.ContractualEndDate = Convert.ToDateTime(_dsempInfo.Tables[0].Rows[0]["EMP_CONTRACT_END_DATE"].ToString());
                }
                // The contract and outsource tags come from the on-page labels rather than the
                // row: Yes gives 1 and No gives 0. They are set only when BindEmployee or
                // BindEmployeePending filled those labels and view state kept them; any other
                // label text leaves the tag at its default.
                if (_dsempInfo.Tables[0].Rows[0]["EMP_CONTRACTUAL_TAG"].ToString() != string.Empty && _dsempInfo.Tables[0].Rows[0]["EMP_CONTRACTUAL_TAG"] != null)
                {
                    if (lblContract.Text == "Yes")
                        objEmployeeSchema.ContractualTag = 1;
                    else if (lblContract.Text == "No")
                        objEmployeeSchema.ContractualTag = 0;
                }

                if (_dsempInfo.Tables[0].Rows[0]["EMP_OUTSOURCE_TAG"].ToString() != string.Empty && _dsempInfo.Tables[0].Rows[0]["EMP_OUTSOURCE_TAG"] != null)
                {
                    if (lblOutSource.Text == "Yes")
                        objEmployeeSchema.OutSourceTag = 1;
                    else if (lblOutSource.Text == "No")
                        objEmployeeSchema.OutSourceTag = 0;

                }
                if (_dsempInfo.Tables[0].Rows[0]["EMP_BIRTHPLACE"].ToString() != string.Empty && _dsempInfo.Tables[0].Rows[0]["EMP_BIRTHPLACE"] != null)
                    objEmployeeSchema.BirthPlace = _dsempInfo.Tables[0].Rows[0]["EMP_BIRTHPLACE"].ToString();

                if (_dsempInfo.Tables[0].Rows[0]["GEN_TITLE"].ToString() != string.Empty && _dsempInfo.Tables[0].Rows[0]["GEN_TITLE"] != null)
                    objEmployeeSchema.Gender = _dsempInfo.Tables[0].Rows[0]["GEN_TITLE"].ToString();
                if (_dsempInfo.Tables[0].Rows[0]["EMP_NATIONALITY"].ToString() != string.Empty && _dsempInfo.Tables[0].Rows[0]["EMP_NATIONALITY"] != null)
                    objEmployeeSchema.Nationality = _dsempInfo.Tables[0].Rows[0]["EMP_NATIONALITY"].ToString();
                if (_dsempInfo.Tables[0].Rows[0]["EMP_NICISSUEDATE"].ToString() != string.Empty && _dsempInfo.Tables[0].Rows[0]["EMP_NICISSUEDATE"] != null)
                    objEmployeeSchema.NICIssueDate = Convert.ToDateTime(_dsempInfo.Tables[0].Rows[0]["EMP_NICISSUEDATE"]);
                if (_dsempInfo.Tables[0].Rows[0]["EMP_NICEXPIRYDATE"].ToString() != string.Empty && _dsempInfo.Tables[0].Rows[0]["EMP_NICEXPIRYDATE"] != null)
                    objEmployeeSchema.NICExpiryDate = Convert.ToDateTime(_dsempInfo.Tables[0].Rows[0]["EMP_NICEXPIRYDATE"]);
                if (_dsempInfo.Tables[0].Rows[0]["EMP_MEDICALNUMBER"].ToString() != string.Empty && _dsempInfo.Tables[0].Rows[0]["EMP_MEDICALNUMBER"] != null)
                {
                    objEmployeeSchema.MedicalNumber = _dsempInfo.Tables[0].Rows[0]["EMP_MEDICALNUMBER"].ToString();
                }
                else
                {
                    objEmployeeSchema.MedicalNumber = "";
                }

                if (_dsempInfo.Tables[0].Rows[0]["EMP_PEMADDRESS"].ToString() != string.Empty && _dsempInfo.Tables[0].Rows[0]["EMP_PEMADDRESS"] != null)
                    objEmployeeSchema.PermanentAddress = _dsempInfo.Tables[0].Rows[0]["EMP_PEMADDRESS"].ToString();
                if (_dsempInfo.Tables[0].Rows[0]["EMP_PRTADDRESS"].ToString() != string.Empty && _dsempInfo.Tables[0].Rows[0]["EMP_PRTADDRESS"] != null)
                    objEmployeeSchema.PresentAddress = _dsempInfo.Tables[0].Rows[0]["EMP_PRTADDRESS"].ToString();
                // MailingAddress keeps the raw flag text. The block below rewrites the two mailing
                // labels on the page as a side effect of building the schema.
                if (_dsempInfo.Tables[0].Rows[0]["EMP_MAILINGADDRESS"].ToString() != string.Empty && _dsempInfo.Tables[0].Rows[0]["EMP_MAILINGADDRESS"] != null)
                    objEmployeeSchema.MailingAddress = _dsempInfo.Tables[0].Rows[0]["EMP_MAILINGADDRESS"].ToString();

                if (_dsempInfo.Tables[0].Rows[0]["EMP_MAILINGADDRESS"].ToString() != string.Empty && _dsempInfo.Tables[0].Rows[0]["EMP_MAILINGADDRESS"] != null)
                    if (_dsempInfo.Tables[0].Rows[0]["EMP_MAILINGADDRESS"].ToString() == "0")
                    {
                        lblPermanentMailingAddress.Text = "No";
                        lblPresentMailingAddress.Text = "Yes";
                    }
                    else
                    {
                        lblPermanentMailingAddress.Text = "Yes";
                        lblPresentMailingAddress.Text = "No";
                    }

                // Stamps the request with the server's local time, an empty remark, screen tag P
                // and status Submit.
                objEmployeeSchema.RequestDate = DateTime.Now;
                objEmployeeSchema.Remarks = string.Empty;
                objEmployeeSchema.ScreenTag = "P";
                objEmployeeSchema.RequestStatus = "Submit";



                return objEmployeeSchema;

            }

            else return objEmployeeSchema;

        }


        //--------------------------------------------------------------------------
        private void CheckPendingRequest()
        {
            // Chooses between the pending and the live view for the employee in HEmpId, which
            // callers must set first. With any pending row, the page shows the pending values
            // read-only with the pending notice and then looks for evidence using the reference
            // that BindEmployeePending just stored. Without one, it shows the live record in
            // editable form. The picture is loaded in both cases.
            IBLEmployee isBLEmployee = SetupBLFactory.GetEmployee();

            DataSet ds =
            (DataSet)isBLEmployee.GetPersonalPendingData(HEmpId.Value).GetMaster();

            if (ds.Tables[0].Rows.Count > 0)
            {
                // Pending data is bound after the lookup lists from Page_Load, so the pending
                // REL_ID, MAT_ID and CON_ID can be selected.
                BindEmployeePending(HEmpId.Value);
                LoadEmpPicture(HEmpId.Value);
                ReadOnlyMode();
                // The message uses the success style, but both icons are hidden right after, so it
                // reads as a neutral notice.
                Utilities.SetMessage(lblMessage, "Change request is pending.", MessageType.Success);
                imgsuccess.Visible = false;
                imgerror.Visible = false;
                // Must follow BindEmployeePending, which fills HRefNo; with no reference, the
                // evidence check does nothing.
                CheckEvidenceExist();
            }
            else
            {
                // The live view stays editable; on this path ReadOnlyMode is applied only for a
                // pending request.
                BindEmployee(HEmpId.Value);
                LoadEmpPicture(HEmpId.Value);
            }
        }
        //--------------------------------------------------------------------------
        private void CheckEvidenceExist()
        {
            // Runs only when a reference number is known. The evidence link becomes visible when
            // the evidence store has at least one row for that reference and employee, and is
            // otherwise left as it was.
            if (!string.IsNullOrEmpty(HRefNo.Value))
            {
                IBLEmployeeEvidence isBLEmployeeEvidence = (IBLEmployeeEvidence)SetupBLFactory.GetEmployeeEvidence();

                DataSet ds =
                (DataSet)isBLEmployeeEvidence.GetEvidenceById(HRefNo.Value, HEmpId.Value).GetMaster();

                if (ds.Tables[0].Rows.Count > 0)
                    aShowEvidence.Visible = true;
            }
        }
        //--------------------------------------------------------------------------
        private void RefreshUrl()
        {
            // Rebuilds the master page menus after a postback from the M and S query values. Both
            // are parsed with int.Parse, so an absent or non-numeric value throws. Unlike OnLoad,
            // the group number comes from M rather than being fixed.
            UXUtilities.Refresh(btnSave);
            UXUtilities.ShowMenus(this.Master, int.Parse(Request.QueryString["M"]), Int32.Parse(Request.QueryString["S"].ToString()));
            UXUtilities.ShowGroups(this.Master, int.Parse(Request.QueryString["M"]));
        }

        #endregion

    }
}
