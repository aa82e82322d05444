/*
 * Serves a mailbox page that lists correspondence documents for the signed-in employee in a
 * Telerik grid, either as received items (inbox) or as sent items. On first load it sets up the
 * master page menus, fills the filter combo boxes, resolves the employee id into lbl_CurrentEmpId
 * and binds the inbox. Later postbacks re-query through RetrieveInbox or RetrieveSentItems,
 * depending on which radio button is checked. The sent-items query is built from the filter boxes
 * and dates, where a value of 0 means no filter. Grid row commands open a print preview or
 * generate an email for one document, and the hidden field Hhide records whether the criteria
 * panel stays open between requests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Configuration;
using Telerik.Web.UI;

using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.TND.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;
using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.HRIS.CORESPONDENCE.CORE;
using TORSADEX.HR.HRIS.CORESPONDENCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using TORSADEX.HR.SERVICES.EMAIL.BUSINESSLOGIC;
using TORSADEX.HR.SERVICES.EMAIL.CORE;


using HRIS = TORSADEX.HR.HRIS.CORE;
using RCT = TORSADEX.HR.HRIS.RECRUITMENT.CORE;
using REM = TORSADEX.HR.HRIS.REIMBURSEMENT.CORE;
using UXUtilities = TORSADEX.HR.HRIS.UX.UXUtilities;



namespace TORSADEX.HR.HRIS.UX.csp
{
    public partial class MailBox : BaseClass
    {
        public DataTable oDataTable;
        public List<string> alTitles;
        public string HidePkList;
        public string CriteriaPkList;
        public DataTable dtExtrnlEntity;

        /// <summary>
        /// Event Handler: "Page_Load" to load the page for the first time and
        /// runs on every request
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs on every request, postbacks included, so a message from an earlier request
            // never lingers; handlers later in the page cycle set their own message.
            imgerror.Visible = false;
            imgsuccess.Visible = false;
            Utilities.SetMessage(lblMessage, " ", MessageType.Success);

            // Setup runs once; on postbacks the combo boxes, label text and grid keep their state,
            // and the grid is refilled through RadGrid1_NeedDataSource or the handlers below.
            if (!Page.IsPostBack)
            {
                ShowMenus();
                PopulateDropDowns();

                // Must run before RetrieveInbox, because it writes the employee id into
                // lbl_CurrentEmpId, which RetrieveInbox reads as the recipient. A failure only
                // shows an error; loading continues with whatever the label holds.
                if (GetCurrentEmployeeId() < 1) // -1 is returned from GetCurrentEmployeeId() if it fails
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    Utilities.SetMessage(lblMessage, "Pleae! lgoin with valid employee", MessageType.Error);
                }

                // RetrieveInbox returns 1 after setting the grid source even when no rows come
                // back, and -1 only when the query throws; DataBind is skipped in the -1 case so
                // the error message stays.
                int inboxEmails = RetrieveInbox();
                if (inboxEmails > 0)
                {
                    RadGrid1.DataBind();
                }

                // Only a value of exactly "0" collapses the grid's filter row; any other value, a
                // missing key included, shows the filter menu instead.
                string GriFilter = ConfigurationManager.AppSettings["GriFilter"];
                if (GriFilter == "0")
                {
                    RadGrid1.MasterTableView.IsFilterItemExpanded = false;
                }
                else
                {
                    RadGrid1.FilterMenu.Visible = true;
                }
                // Applies any page size this user stored for the screen named in the hidden field
                // HScreenName.
                SetScreenSettings(HScreenName.Value, CommonMethods.UserContext.UserID);
            }
        }

        /// <summary>
        /// to show menus and group menus
        /// </summary>
        private void ShowMenus()
        {
            HtmlGenericControl moduletitle = (HtmlGenericControl)Master.FindControl("contenttitle");
            moduletitle.InnerText = "Mailbox";
            HtmlGenericControl contentcolumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
            contentcolumn.Visible = true;
            // The query string parameter S must be present and must parse as an integer, otherwise
            // ToString or int.Parse throws and the page fails to load.
            UXUtilities.ShowMenus(Master, 4, int.Parse(Request.QueryString["S"].ToString()));
            UXUtilities.ShowGroups(Master, 4); 
        }

        /// <summary>
        /// to populate data in drop down
        /// </summary>
        private void PopulateDropDowns()
        {
            #region " Category Dropdown "
            // Each combo box below is bound to business-layer data and then gets an ALL item with
            // value 0 inserted at the top, which RetrieveSentItems reads as no filter.
            IBLOperations oIBLOperations = CorespondenceBLFactory.GetReportGroup();
            IEnvelope oIEnvelope = new Envelope();
           

            //Get data from ReportGroup Table
            DataSet ReportGroups = (DataSet)oIBLOperations.GetAll(RecordStatus.All).GetMaster();

            // Add Description Column

            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                ReportGroups.Tables[0].Columns.Add("Desc", typeof(System.String), "'('+RptGrp_CODE+')' + ' ' + RptGrp_Title");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                ReportGroups.Tables[0].Columns.Add("Desc", typeof(System.String), "RptGrp_Title + ' ' + '('+RptGrp_CODE+')'");
            

            // _ddlSortOrder picks both the display text and the sort key: 1 gives "(CODE) Title"
            // sorted by code, 2 the same text sorted by title, 3 "Title (CODE)" sorted by title
            // and 4 "Title (CODE)" sorted by code. For example, a group with code HR and title
            // Letters shows as "(HR) Letters" under 1 or 2 and as "Letters (HR)" under 3 or 4.
            DataView dv = new DataView();
            dv.Table = ReportGroups.Tables[0];

            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                dv.Sort = "RptGrp_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                dv.Sort = "RptGrp_Title";
           

            // The text comes from the computed Desc column, while the value stays RptGrp_Id, which
            // RetrieveSentItems turns into CategoryId with Convert.ToInt32.
            ddl_Category.DataSource = dv;
            ddl_Category.DataValueField = "RptGrp_Id";
            ddl_Category.DataTextField = "Desc";
            ddl_Category.DataBind();

            //insert ALL item in category dropdown 
            ddl_Category.Items.Insert(0, new RadComboBoxItem("ALL", "0"));
            #endregion


            #region " Template DropDown "
            // Follows the same pattern as the category box, using the Tmplt_ columns; the selected
            // value becomes TemplateID in the sent-items search.
            oIBLOperations = CorespondenceBLFactory.GetReportTemplate();
            oIEnvelope = new Envelope();

            

            //Get data from ReportTemplate Table
            DataSet ReportTemplates = (DataSet)oIBLOperations.GetAll(RecordStatus.All).GetMaster();

            // Add Description Column

            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                ReportTemplates.Tables[0].Columns.Add("Desc", typeof(System.String), "'('+Tmplt_CODE+')' + ' ' + Tmplt_Title");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                ReportTemplates.Tables[0].Columns.Add("Desc", typeof(System.String), "Tmplt_Title + ' ' + '('+Tmplt_CODE+')'");

            // The sort key follows the same mapping: code for settings 1 and 4, title for 2 and 3.
            DataView dv1 = new DataView();
            dv1.Table = ReportTemplates.Tables[0];

            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                dv1.Sort = "Tmplt_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                dv1.Sort = "Tmplt_Title";

            ddl_Template.DataSource = dv1;
            ddl_Template.DataValueField = "Tmplt_Id";
            ddl_Template.DataTextField = "Desc";
            ddl_Template.DataBind();

            //insert ALL item in template dropdown 
            ddl_Template.Items.Insert(0, new RadComboBoxItem("ALL", "0"));
            #endregion


            #region " JobPostion DropDown"
            // Job descriptions are loaded with their departments; the box shows JD_TITLE and
            // passes JD_ID as JdId in the sent-items search.
            IBLJobDescription oIBLJobDescription = ProfileBLFactory.GetJobDescription();
            //Get data from JobDescription Table
            DataSet JobDescriptions = (DataSet)oIBLJobDescription.GetAllJDWithDepartments(RecordStatus.All).GetMaster();

            //Create col in Datatable to Keep Concatenated Value
            JobDescriptions.Tables[0].Columns.Add("JobPosition");

            ddl_Jobpostion.DataSource =JobDescriptions.Tables[0];
            ddl_Jobpostion.DataTextField = "JD_TITLE";
            ddl_Jobpostion.DataValueField = "JD_ID";
            ddl_Jobpostion.DataBind();

            //insert ALL item in job position dropdown 
            ddl_Jobpostion.Items.Insert(0, new RadComboBoxItem("ALL","0"));
            #endregion


            #region "  Employee "
            IBLEmployee oIBLEmp = SetupBLFactory.GetEmployee();
            oIEnvelope = new Envelope();

            DataSet dsEmployees = (DataSet)oIBLEmp.GetAllEmployees(RecordStatus.All).GetMaster();
            // The employee box shows EMP_FIRSTNAME with EMP_ID as its value, which becomes EmpId
            // in the sent-items search.
            ddl_Employee.DataSource = dsEmployees.Tables[0];
            ddl_Employee.DataValueField = "EMP_ID";
            ddl_Employee.DataTextField = "EMP_FIRSTNAME";
            ddl_Employee.DataBind();
            ddl_Employee.Items.Insert(0, new RadComboBoxItem("ALL", "0"));
            #endregion


            // Items are inserted at index 0 in reverse order, so the final list reads Please
            // Select (0), Department (1), Location (2), Section (3), Grade (4), Employee Type (5).
            // RetrieveSentItems and ddl_SpecifiedField_SelectedIndexChanged test SelectedIndex, so
            // each item's position, not its value, decides which filter applies.
            ddl_SpecifiedField.Items.Insert(0, new RadComboBoxItem("Employee Type", "5"));
            ddl_SpecifiedField.Items.Insert(0, new RadComboBoxItem("Grade", "4"));
            ddl_SpecifiedField.Items.Insert(0, new RadComboBoxItem("Section", "3"));
            ddl_SpecifiedField.Items.Insert(0, new RadComboBoxItem("Location", "2"));
            ddl_SpecifiedField.Items.Insert(0, new RadComboBoxItem("Department", "1"));
            ddl_SpecifiedField.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }

        /// <summary>
        /// to get list of department
        /// </summary>
        private void GetDepartment()
        {
            #region "Department"

            // Each of these lookup loaders rebinds the single ddl_ActualData box with one table
            // and puts an ALL item with value 0 first, so the last loader called decides what the
            // box holds. Department ids become DeptId when index 1 is chosen.
            IBLOperations oIBLDept = SetupBLFactory.GetDepartment();
            IEnvelope oIEnvelope = new Envelope();

            //Get data from Department Table
            DataSet dsDepartment = (DataSet)oIBLDept.GetAll(RecordStatus.All).GetMaster();

            ddl_ActualData.DataSource = dsDepartment.Tables[0];
            ddl_ActualData.DataValueField = "DPT_ID";
            ddl_ActualData.DataTextField = "DPT_TITLE";
            ddl_ActualData.DataBind();

            //insert ALL item in department dropdown 
            ddl_ActualData.Items.Insert(0, new RadComboBoxItem("ALL", "0"));
            #endregion
        }

        /// <summary>
        ///  to get list of location
        /// </summary>
        private void GetLocation()
        {
            #region "location"

            // Location ids bound here become LocId in RetrieveSentItems when index 2 is chosen.
            IBLOperations oIBLLocation = SetupBLFactory.GetLocation();
            IEnvelope oIEnvelope = new Envelope();

            //Get data from Location Table
            DataSet dsLocation = (DataSet)oIBLLocation.GetAll(RecordStatus.All).GetMaster();

            ddl_ActualData.DataSource = dsLocation.Tables[0];
            ddl_ActualData.DataTextField = "LOC_TITLE";
            ddl_ActualData.DataValueField = "LOC_ID";
            ddl_ActualData.DataBind();

            //insert ALL item in Location dropdown 
            ddl_ActualData.Items.Insert(0, new RadComboBoxItem("ALL", "0"));
            #endregion
        }

        /// <summary>
        /// to get list of section
        /// </summary>
        private void GetSection()
        {
            #region "Section"

            // Section ids bound here become SecId in RetrieveSentItems when index 3 is chosen.
            IBLOperations oIBLSection = SetupBLFactory.GetSection();
            IEnvelope oIEnvelope = new Envelope();

            //Get data from Section Table
            DataSet dsSection = (DataSet)oIBLSection.GetAll(RecordStatus.All).GetMaster();
            ddl_ActualData.DataSource = dsSection.Tables[0];
            ddl_ActualData.DataValueField = "SEC_ID";
            ddl_ActualData.DataTextField = "SEC_TITLE";
            ddl_ActualData.DataBind();

            //insert ALL item in Section dropdown 
            ddl_ActualData.Items.Insert(0, new RadComboBoxItem("ALL", "0"));
            #endregion
        }

        /// <summary>
        /// to get list of grade
        /// </summary>
        private void GetGrade()
        {
            #region "Grade"

            // Grade ids bound here become EmpGradeId in RetrieveSentItems when index 4 is chosen.
            IBLOperations oIBLGrade = SetupBLFactory.GetEmployeeGrade(); ;
            IEnvelope oIEnvelope = new Envelope();

            //Get data from EmpGrade Table
            DataSet dsGrade = (DataSet)oIBLGrade.GetAll(RecordStatus.All).GetMaster();
            ddl_ActualData.DataSource = dsGrade.Tables[0];
            ddl_ActualData.DataTextField = "EMPG_TITLE";
            ddl_ActualData.DataValueField = "EMPG_ID";
            ddl_ActualData.DataBind();

            //insert ALL item in grade dropdown 
            ddl_ActualData.Items.Insert(0, new RadComboBoxItem("ALL", "0"));
            #endregion
        }

        /// <summary>
        /// to get list of employee type
        /// </summary>
        private void GetEmployeeType()
        {
            #region "EmpType"
            // Employee type ids bound here become EmpTypeId in RetrieveSentItems when index 5 is
            // chosen.
            IBLOperations oIBLEmpType = SetupBLFactory.GetEmployeeType();
            IEnvelope oIEnvelope = new Envelope();

            //Get data from EmpType Table
            DataSet dsEmpType = (DataSet)oIBLEmpType.GetAll(RecordStatus.All).GetMaster();
            ddl_ActualData.DataSource = dsEmpType.Tables[0];
            ddl_ActualData.DataTextField = "EMT_TITLE";
            ddl_ActualData.DataValueField = "EMT_ID";
            ddl_ActualData.DataBind();

            //insert ALL item in employee type dropdown 
            ddl_ActualData.Items.Insert(0, new RadComboBoxItem("ALL", "0"));
            #endregion
        }

        /// <summary>
        /// to get current employee id
        /// </summary>
        /// <returns></returns>
        private int GetCurrentEmployeeId()
        {

            // Returns a status, not the id: 1 when an employee is found for the session user, and
            // -1 when the lookup throws or yields null or an empty string. The id itself is left
            // in lbl_CurrentEmpId as a side effect, and the label's state carries it into later
            // postbacks for RetrieveInbox and RetrieveSentItems.
            IBLEmployee oIBLEmp = SetupBLFactory.GetEmployee();
            IEnvelope oIEnvelope = new Envelope();

            string UserId = "";
            string EmpId = "";

            try
            {
                //Get current userId from session
                UserId = TORSADEX.HR.HRIS.CORE.Utilities.CurrentUserID; ;
                oIEnvelope.SetMaster(UserId);

                EmpId = oIBLEmp.GetEmployeeByUserId(oIEnvelope);
                // The label is written before the empty check, so an empty result also leaves the
                // label empty.
                lbl_CurrentEmpId.Text = EmpId;

            }
            catch
            {
                return -1;
            }
            if ((EmpId == null) || (EmpId == ""))
            {
                //No Employee exists
                return -1;
            }

            return 1;
        }

        /// <summary>
        /// to retrive email list in inbox
        /// </summary>
        /// <returns></returns>
        private int RetrieveInbox()
        {

            // Queries documents whose recipient is the id in lbl_CurrentEmpId; none of the filter
            // controls apply to the inbox. Returns 1 once the grid source is set, whether or not
            // rows came back, and -1 after showing the error when anything throws.
            IBLDocument oIBLDocs = (IBLDocument)CorespondenceBLFactory.GetDocument();
            IEnvelope oIEnvelope = new Envelope();

            DocumentSchema oDocumentSchema = new DocumentSchema();

            //Final Search DataSet
            DataSet dsSearch = new DataSet();

            string sCurEmpId = "";

            try
            {

                // Reads the id saved by GetCurrentEmployeeId, so on first load this must run after
                // it.
                sCurEmpId = lbl_CurrentEmpId.Text;
                oDocumentSchema.LetterRecipientId = sCurEmpId;
                oIEnvelope.SetMaster(oDocumentSchema);

                //Call Method to get the data
                dsSearch = oIBLDocs.GetInbox_ByEmpId(oIEnvelope).GetMaster() as DataSet;

                // Only the source is set here; callers decide whether to call DataBind, and inside
                // NeedDataSource the grid binds on its own.
                RadGrid1.DataSource = dsSearch.Tables[0].DefaultView;

            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;

                // Error text is cut to its first 60 characters: an 85-character message shows
                // characters 0 to 59, while a 40-character one is shown whole.
                if (ex.Message.Trim().ToString().Length > 60)
                {
                    Utilities.SetMessage(lblMessage, ex.Message.ToString().Substring(0, 60), MessageType.Error);
                }
                else
                {
                    Utilities.SetMessage(lblMessage, ex.Message.ToString(), MessageType.Error);
                }
                return -1;
            }
            return 1;
        }

        /// <summary>
        /// to retrive email list in sent items folder
        /// </summary>
        /// <returns></returns>
        private int RetrieveSentItems()
        {
            // Builds a DocumentSchema from the filter controls, leaving a property unset when its
            // box is empty or holds the ALL value 0, then asks for the documents the current
            // employee sent. Return values match RetrieveInbox: 1 after setting the grid source,
            // -1 after showing the error.
            IBLDocument oIBLDocs = (IBLDocument)CorespondenceBLFactory.GetDocument();
            IEnvelope oIEnvelope = new Envelope();

            DocumentSchema oDocumentSchema = new DocumentSchema();

            //Final Search DataSet
            DataSet dsSearch = new DataSet();

            try
            {
                // The Items.Count check avoids reading SelectedValue from an empty box. Category
                // and template values are converted to int, so a non-numeric value throws and
                // lands in the catch below.
                if (ddl_Category.Items.Count != 0)
                {
                    if (ddl_Category.SelectedValue.ToString() != "0")
                    {
                        oDocumentSchema.CategoryId = Convert.ToInt32(ddl_Category.SelectedValue.ToString());
                    }
                }
                if (ddl_Template.Items.Count != 0)
                {
                    if (ddl_Template.SelectedValue.ToString() != "0")
                    {
                        oDocumentSchema.TemplateID = Convert.ToInt32(ddl_Template.SelectedValue.ToString());
                    }
                }
                if (ddl_Employee.Items.Count != 0)
                {
                    if (ddl_Employee.SelectedValue.ToString() != "0")
                    {
                        oDocumentSchema.EmpId = ddl_Employee.SelectedValue.ToString();
                    }
                }
                if (ddl_Jobpostion.Items.Count != 0)
                {
                    if (ddl_Jobpostion.SelectedValue.ToString() != "0")
                    {
                        oDocumentSchema.JdId = ddl_Jobpostion.SelectedValue.ToString();
                    }
                }
                // Convert.ToDateTime on the nullable picker value is reached only when HasValue is
                // true.
                if (dt_From.SelectedDate.HasValue)
                {
                    oDocumentSchema.DateFrom = Convert.ToDateTime(dt_From.SelectedDate);
                }
                if (dt_To.SelectedDate.HasValue)
                {
                    oDocumentSchema.DateTo = Convert.ToDateTime(dt_To.SelectedDate);
                }
                else
                {
                    // When only a start date is given, the end date copies it, and the picker is
                    // updated too so the page shows the range used: a start day D with no end
                    // searches from D to D.
                    if (dt_From.SelectedDate.HasValue)
                    {
                        dt_To.SelectedDate = oDocumentSchema.DateFrom;
                        oDocumentSchema.DateTo = oDocumentSchema.DateFrom;
                    }
                }
                // The index numbers follow the item order built in PopulateDropDowns: 1
                // Department, 2 Location, 3 Section, 4 Grade, 5 Employee Type. Index 0 (Please
                // Select) adds no organisational filter, and at most one of these properties is
                // set per search.
                if (ddl_SpecifiedField.SelectedIndex == 1) // Department
                {
                    if (ddl_ActualData.Items.Count != 0)
                    {
                        if (ddl_ActualData.SelectedValue.ToString() != "0")
                        {
                            oDocumentSchema.DeptId = ddl_ActualData.SelectedValue.ToString();
                        }
                    }
                }
                else if (ddl_SpecifiedField.SelectedIndex == 2) // Location
                {
                    if (ddl_ActualData.Items.Count != 0)
                    {
                        if (ddl_ActualData.SelectedValue.ToString() != "0")
                        {
                            oDocumentSchema.LocId = ddl_ActualData.SelectedValue.ToString();
                        }
                    }
                }
                else if (ddl_SpecifiedField.SelectedIndex == 3) // Section
                {
                    if (ddl_ActualData.Items.Count != 0)
                    {
                        if (ddl_ActualData.SelectedValue.ToString() != "0")
                        {
                            oDocumentSchema.SecId = ddl_ActualData.SelectedValue.ToString();
                        }
                    }
                }
                else if (ddl_SpecifiedField.SelectedIndex == 4) // EmpGrade
                {
                    if (ddl_ActualData.Items.Count != 0)
                    {
                        if (ddl_ActualData.SelectedValue.ToString() != "0")
                        {
                            oDocumentSchema.EmpGradeId = ddl_ActualData.SelectedValue.ToString();
                        }
                    }
                }
                else if (ddl_SpecifiedField.SelectedIndex == 5) // Eployee Type
                {
                    if (ddl_ActualData.Items.Count != 0)
                    {
                        if (ddl_ActualData.SelectedValue.ToString() != "0")
                        {
                            oDocumentSchema.EmpTypeId = ddl_ActualData.SelectedValue.ToString();
                        }
                    }
                }

                // The sender is always the current employee, so each search is limited to items
                // this employee sent, on top of the filters above.
                oDocumentSchema.LetterSenderId = lbl_CurrentEmpId.Text;
                oIEnvelope.SetMaster(oDocumentSchema);

                //Call Method to get the data
                dsSearch = oIBLDocs.GetSentItems_ByEmpId(oIEnvelope).GetMaster() as DataSet;

                RadGrid1.DataSource = dsSearch.Tables[0].DefaultView;
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;

                if (ex.Message.Trim().ToString().Length > 60)
                {
                    Utilities.SetMessage(lblMessage, ex.Message.ToString().Substring(0, 60), MessageType.Error);
                }
                else
                {
                    Utilities.SetMessage(lblMessage, ex.Message.ToString(), MessageType.Error);
                }
                return -1;
            }
            return 1;
        }

        /// <summary>
        /// to send email
        /// </summary>
        /// <param name="_DocId"></param>
        /// <param name="_Subject"></param>
        /// <param name="_SenderId"></param>
        /// <param name="_RecipientId"></param>
        /// <param name="_EmailBody"></param>
        /// <returns></returns>
        private int SendEmails(int _DocId, string _Subject, string _SenderId, string _RecipientId, string _EmailBody)
        {
            // Returns whatever GenerateEmails_ByDocId reports, or 0 when anything throws; the
            // caller treats only 1 as success.
            int iReturn = 0;

            try
            {
                // A reference to IBLEmails is returned
                IBLEmails oBEmails = EmailsBLFactory.GetEmailsBL();

                EmailsSchema oEmailsSchema = new EmailsSchema();
                IEnvelope oIEnvelope = new Envelope();

                oEmailsSchema.Case = "Employees";

                // generate email from selectet docid
                oEmailsSchema.DocId = _DocId;

                oEmailsSchema.Subject = _Subject;
                // Ids are wrapped in single quotes before they are passed on, so an id 12 is sent
                // as '12'.
                oEmailsSchema.SenderIds = "'" + _SenderId + "'";
                oEmailsSchema.RecipientIds = "'" + _RecipientId + "'";
                oEmailsSchema.EmailBody = _EmailBody;

                oIEnvelope.SetMaster(oEmailsSchema);

                // Call to the BL method

                iReturn = oBEmails.GenerateEmails_ByDocId(oIEnvelope);

            }
            catch (Exception ex)
            {
                // When GetExceptionMessage gives null, the raw exception text is shown instead;
                // either way the method then returns 0.
                string strMsg = Utilities.GetExceptionMessage(ex.Message);

                if (strMsg != null)
                    Utilities.SetMessage(this.lblMessage, strMsg, MessageType.Error);
                else
                    Utilities.SetMessage(this.lblMessage, ex.Message, MessageType.Error);
            }
            return iReturn;
        }

        /// <summary>
        /// to retrive screen list
        /// </summary>
        /// <param name="_screenName"></param>
        /// <param name="_userId"></param>
        private void SetScreenSettings(string _screenName, string _userId)
        {
            // A stored size of 0 leaves the grid's current page size unchanged.
            int pageSize = UXUtilities.SelectScreenSettings(_screenName, _userId);
            if (pageSize != 0)
            {
                RadGrid1.PageSize = pageSize;
            }
        }

        /// <summary>
        /// to remain control filed list after load
        /// </summary>
        private void ControlFieldListingGrid()
        {
            // Hhide is a hidden input, so its value survives the round trip. "1" shows the
            // criteria table tbCri and the hide link; any other value collapses the table and
            // shows the show link. Handlers set Hhide before calling this, so the panel state
            // matches the action just taken.
            if (Hhide.Value == "1")
            {
                tbCri.Style["display"] = "";
                hide.Style["display"] = "";
                show.Style["display"] = "none";
            }
            else
            {
                tbCri.Style["display"] = "none";
                hide.Style["display"] = "none";
                show.Style["display"] = "";
            }
        }

        /// <summary>
        /// provide datasource in grid
        /// </summary>
        /// <param name="source"></param>
        /// <param name="e"></param>
        protected void RadGrid1_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            // The grid calls this whenever it needs data, such as on paging, sorting or filtering.
            // It re-queries the folder picked by the radio buttons; if neither is checked, the
            // source is left as it is.
            if (rdo_Inbox.Checked)
            {
                RetrieveInbox();
            }
            else if (rdo_Outbox.Checked)
            {
                RetrieveSentItems();
            }
            ControlFieldListingGrid();
            // Saves the current page size for this user and screen on every rebind, so a size
            // changed through the pager is what SetScreenSettings restores next time.
            UXUtilities.InsertScreenSettings(CommonMethods.UserContext.UserID, HScreenName.Value, RadGrid1.PageSize);

        }

        /// <summary>
        /// for casting event and value
        /// </summary>
        /// <param name="source"></param>
        /// <param name="e"></param>
        protected void RadGrid1_ItemCommand(object source, Telerik.Web.UI.GridCommandEventArgs e)
        {
            string DocId = "";
            string strTitle = "";
            string strSenderId = "";
            string strRecipientId = "";
            string strEmailBody = "";
            try
            {
                if (e.Item is Telerik.Web.UI.GridDataItem)
                {
                    Telerik.Web.UI.GridDataItem gDataItem = (Telerik.Web.UI.GridDataItem)e.Item;
                    // DOC_ID is read from the grid's data keys by row index, which requires DOC_ID
                    // to be among the table view's key names.
                    DocId = gDataItem.OwnerTableView.DataKeyValues[gDataItem.ItemIndex]["DOC_ID"].ToString();

                    ImageButton btnSendEmails = (ImageButton)e.Item.FindControl("btn_SendEmail");

                    // The send-email button is made visible only while the inbox is shown; in sent
                    // items it keeps whatever visibility the markup gives it.
                    if (rdo_Inbox.Checked)
                    {
                        btnSendEmails.Visible = true;
                    }

                    // Command names are compared case-insensitively by lowering both sides.
                    if (e.CommandName.ToString().ToLower() == "Preview".ToLower())
                    {
                        // The document number goes both into session and into the report URL, and
                        // the written script opens the print report in a new window.
                        Session["DocumentNo"] = DocId;
                        Response.Write("<Script Language='JavaScript'>window.open('../Home/ViewReport.aspx?ReportName=CorrespondanceDocPrint&DocumentNo=" + DocId + "')</Script>");
                    }
                    else if (e.CommandName.ToString().ToLower() == "SendEmail".ToLower())
                    {
                        IBLDocument oIBLDocs = (IBLDocument)CorespondenceBLFactory.GetDocument();
                        IEnvelope oIEnvelope = new Envelope();

                        // Final Search DataSet
                        DataSet dsSearch = new DataSet();

                       oIEnvelope.SetMaster(DocId);

                       // Loads the document by id. Only the first row is read, and a field that is
                       // null or blank leaves its string empty.
                       dsSearch = oIBLDocs.GetAllDocuments(oIEnvelope).GetMaster() as DataSet;

                       if (dsSearch.Tables.Count > 0 && dsSearch.Tables[0].Rows.Count > 0)
                        {
                            if (dsSearch.Tables[0].Rows[0]["Tmplt_Title"] != null && dsSearch.Tables[0].Rows[0]["Tmplt_Title"].ToString().Trim() != "")
                            {
                                strTitle = dsSearch.Tables[0].Rows[0]["Tmplt_Title"].ToString();
                            }
                           
                           if (dsSearch.Tables[0].Rows[0]["DOC_SENDERID"] != null && dsSearch.Tables[0].Rows[0]["DOC_SENDERID"].ToString().Trim() != "")
                           {
                               strSenderId = dsSearch.Tables[0].Rows[0]["DOC_SENDERID"].ToString();
                           }

                           if (dsSearch.Tables[0].Rows[0]["DOC_RECIPIENTID"] != null && dsSearch.Tables[0].Rows[0]["DOC_RECIPIENTID"].ToString().Trim() != "")
                           {
                               strRecipientId = dsSearch.Tables[0].Rows[0]["DOC_RECIPIENTID"].ToString();
                           }

                           if (dsSearch.Tables[0].Rows[0]["DOC_LETTER"] != null && dsSearch.Tables[0].Rows[0]["DOC_LETTER"].ToString().Trim() != "")
                           {
                               strEmailBody = dsSearch.Tables[0].Rows[0]["DOC_LETTER"].ToString();
                           }
                           // Convert.ToInt32 needs DOC_ID to be numeric, otherwise it throws into
                           // the catch below. SendEmails must return exactly 1 for the success
                           // message to be shown.
                           if (SendEmails(Convert.ToInt32(DocId), strTitle, strSenderId, strRecipientId , strEmailBody) == 1)
                           {
                               imgsuccess.Visible = true;
                               imgerror.Visible = false;
                               Utilities.SetMessage(lblMessage, "Email Sent Successfully", MessageType.Success);
                           }

                           else
                           {
                               imgsuccess.Visible = false;
                               imgerror.Visible = true;
                               Utilities.SetMessage(lblMessage, "Email Sending Failed", MessageType.Error);
                           }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;

                if (ex.Message.ToString().Length > 60)
                {
                    Utilities.SetMessage(lblMessage, ex.Message.ToString().Substring(0, 60), MessageType.Error);
                }
                else
                {
                    Utilities.SetMessage(lblMessage, ex.Message.ToString(), MessageType.Error);
                }
            }
        }

        /// <summary>
        /// Event Handler: "btnSearch_Click" to load search data based on criteria
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // Runs the query for the selected folder and binds only on success; for the inbox the
            // filter controls have no effect. Afterwards the criteria panel is collapsed by
            // setting Hhide to 0.
            if (rdo_Inbox.Checked)
            {
                int inboxEmails = RetrieveInbox();
                if (inboxEmails > 0)
                {
                    RadGrid1.DataBind();
                }
            }
            else if (rdo_Outbox.Checked)
            {
                int inboxEmails = RetrieveSentItems();
                if (inboxEmails > 0)
                {
                    RadGrid1.DataBind();
                }
            }
            Hhide.Value = "0";
            ControlFieldListingGrid();
         }

        /// <summary>
        /// Event Handler: "rdo_Inbox_CheckedChanged" to load the data regarding Inbox of current login user
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void rdo_Inbox_CheckedChanged(object sender, EventArgs e)
        {
            // A result below 1 comes only from a thrown query. In that case the text "No email
            // found." with the success image replaces the error that RetrieveInbox showed, and the
            // grid is bound only on success.
            if (RetrieveInbox() < 1)
            {
                imgsuccess.Visible = true;
                imgerror.Visible = false;
                Utilities.SetMessage(lblMessage, "No email found.", MessageType.Success);
            }
            else
            {
                RadGrid1.DataBind();
            }

            Hhide.Value = "0";
            ControlFieldListingGrid();
            // Reapplies the stored page size after the folder switch.
            SetScreenSettings(HScreenName.Value, CommonMethods.UserContext.UserID);

        }

        /// <summary>
        /// Event Handler: "rdo_Outbox_CheckedChanged" to load the data regarding Outbox of current login user
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void rdo_Outbox_CheckedChanged(object sender, EventArgs e)
        {
            // Unlike the inbox handler, this one calls DataBind whether or not the query
            // succeeded.
            if (RetrieveSentItems() < 1)
            {
                imgsuccess.Visible = true;
                imgerror.Visible = false;
                Utilities.SetMessage(lblMessage, "No email found.", MessageType.Success);
            }
            RadGrid1.DataBind();
            Hhide.Value = "0";
            ControlFieldListingGrid();
            SetScreenSettings(HScreenName.Value, CommonMethods.UserContext.UserID);
        }

        /// <summary>
        /// Event Handler: "ddl_SpecifiedField_SelectedIndexChanged" 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ddl_SpecifiedField_SelectedIndexChanged(object sender, RadComboBoxSelectedIndexChangedEventArgs e)
        {
            // Index 0 empties and hides the value box, so no value from an earlier field remains.
            // Indexes 1 to 5 reload ddl_ActualData from the matching lookup and relabel it, and
            // they must line up with the index checks in RetrieveSentItems.
            if (ddl_SpecifiedField.SelectedIndex == 0)
            {
                // remove items from ddl_ActualData (so that if user have selected some value from another field)
                ddl_ActualData.Items.Clear();

                lbl_ActualData.Visible = false;
                ddl_ActualData.Visible = false;
            }
            else if (ddl_SpecifiedField.SelectedIndex == 1) // Department
            {
                GetDepartment();
                lbl_ActualData.Visible = true;
                lbl_ActualData.Text = "Department";
                ddl_ActualData.Visible = true;
            }
            else if (ddl_SpecifiedField.SelectedIndex == 2) // Location
            {
                GetLocation();
                lbl_ActualData.Visible = true;
                lbl_ActualData.Text = "Location";
                ddl_ActualData.Visible = true;
            }
            else if (ddl_SpecifiedField.SelectedIndex == 3) // Section
            {
                GetSection();
                lbl_ActualData.Visible = true;
                lbl_ActualData.Text = "Section";
                ddl_ActualData.Visible = true;
            }
            else if (ddl_SpecifiedField.SelectedIndex == 4) // Grade
            {
                GetGrade();
                lbl_ActualData.Visible = true;
                lbl_ActualData.Text = "Grade";
                ddl_ActualData.Visible = true;
            }
            else if (ddl_SpecifiedField.SelectedIndex == 5) // Employee Type
            {
                GetEmployeeType();
                lbl_ActualData.Visible = true;
                lbl_ActualData.Text = "Employee Type";
                ddl_ActualData.Visible = true;
            }

            // for remain the control field listing grid
            Hhide.Value = "1";
            // Hhide was set to 1 just above, so the criteria panel stays open while the user picks
            // a value.
            ControlFieldListingGrid();
        }
        /// <summary>
        /// Read from configuration when the page object is created, which happens on each request,
        /// so it is ready before Page_Load calls PopulateDropDowns. Values 1 to 4 select the label
        /// format and sort order used there.
        /// </summary>
        string _ddlSortOrder = ConfigurationManager.AppSettings["DropDownSortingOrder"];
    }
}
