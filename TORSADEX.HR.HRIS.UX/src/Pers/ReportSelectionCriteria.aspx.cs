/*
 * Builds the criteria screen for a report whose name comes from the ReportName query value, then
 * opens that report in a popup window. On first load it hides every criteria panel, sets the page
 * title and menus, and fills the combo boxes from business-logic factories, putting an ALL or
 * Please Select entry with value 0 at the top. Later postbacks only react to events: picking a
 * department reloads the employee list, picking a year loads its periods, and picking an
 * assessment plan loads its stages. ReportName is read again on every request because page
 * instance fields do not survive between requests.
 */
using System;
using System.Configuration;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;


namespace TORSADEX.HR.HRIS.UX.Pers
{
    public partial class ReportSelectionCriteria : BaseClass
    {
        /// <summary>
        /// Read once per page instance from appSettings. Values 1 and 2 put the code before the
        /// title in list text, and 3 and 4 put the title first; 1 and 4 sort by code, and 2 and 3
        /// sort by title.
        /// </summary>
        private string _ddlSortOrder = ConfigurationManager.AppSettings["DropDownSortingOrder"];

        /// <summary>
        /// Set at the start of each Page_Load from the query string and used by SetCriteria,
        /// SetParameters and btn_preview_Click.
        /// </summary>
        private string ReportName;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Clears any message and status icons left from the previous request, so they show
            // only when a handler in this request sets them again.
            lblMessage.Text = "";
            lblMessage.Visible = false;
            imgerror.Visible = false;
            imgsuccess.Visible = false;

            // QueryString returns null for a missing key, so calling ToString here requires
            // ReportName to be present on every request, postbacks included.
            ReportName = Request.QueryString["ReportName"].ToString();

            if (Page.IsPostBack)
            {

            }
            else
            {
                // Order matters: panels are hidden first, then SetCriteria sets the title from
                // ReportName. OnLoad runs last and writes the title and menus unconditionally, so
                // its text is what shows.
                SetDefaultData();
                SetCriteria();
                OnLoad();
                if (!Page.IsPostBack)
                {
                    // Lists are bound only on first load; on postback the combo boxes keep their
                    // items and selections through view state.
                    GetAsmntPlans();
                    GetDepartments();
                    GetJobPositions();
                    GetCandidates();
                    GetYears();
                    GetStages();
                    GetAssessmentForm();

                }
            }
        }

        private void OnLoad()
        {
            // Both controls are looked up on the master page by id, and the cast requires them to
            // be HtmlGenericControl elements.
            HtmlGenericControl Title = (HtmlGenericControl)Master.FindControl("contenttitle");
            Title.InnerText = "Deployment Status";
            HtmlGenericControl Contentcolumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
            Contentcolumn.Visible = true;

            // S must be an integer in the query string, or int.Parse fails. The other numeric
            // arguments are fixed for this page.
            UXUtilities.ShowMenus(Master, 5, int.Parse(Request.QueryString["S"].ToString()), 9);
            UXUtilities.ShowGroups(Master, 5);
        }

        protected void YearChanged(Object sender, System.EventArgs e)
        {
            // Fired on a year change; rebuilds the period list for the chosen year.
            GetPeriodsByYear();
        }

        protected void ddlDepartment_SelectedIndexChanged(Object sender, System.EventArgs e)
        {
            // "0" is the value of the ALL item that GetDepartments inserts, so choosing ALL
            // restores the full active-employee list instead of filtering by department.
            if (ddl_Department.SelectedValue == "0")
            {
                GetCandidates();
            }
            else
            {
                GetEmpByDptId();
            }
        }

        protected void ddlReview_OnSelectedIndexChanged(Object sender, System.EventArgs e)
        {
            // Clears prior messages before the stage list is rebuilt.
            imgerror.Visible = false;
            imgsuccess.Visible = false;
            lblMessage.Text = string.Empty;

            // Index 0 is the Please Select item from GetAssessmentForm, so stages load only once a
            // real plan is chosen. Choosing Please Select leaves the previous stage list as it
            // was.
            if (ddl_AsmntPlan2.SelectedIndex > 0)
                GetAssessmentSteps(ddl_AsmntPlan2.SelectedValue);
        }

        #region "Methodss"

        /// <summary>
        /// Hides every criteria panel, including the second plan and stage pair, so no criteria
        /// show until something makes a panel visible.
        /// </summary>
        private void SetDefaultData()
        {
            AsmntPlanPanel2.Visible = false;
            StagePanel2.Visible = false;

            AsmntPlanPanel.Visible = false;
            DepartmentPanel.Visible = false;            
            CandidatePanel.Visible = false;
            JobPositionPanel.Visible = false;
            StagePanel.Visible = false;
            DateStartPanel.Visible = false;
            DateEndPanel.Visible = false;
            YearPanel.Visible = false;
            PeriodPanel.Visible = false;
        }

        /// <summary>
        /// Compares names case-insensitively by lowering both sides, so deploymentstatus and
        /// DeploymentStatus both match.
        /// </summary>
        private void SetCriteria()
        {
            HtmlGenericControl Title = (HtmlGenericControl)Master.FindControl("contenttitle");

            if (ReportName.ToLower() == "DeploymentStatus".ToLower())
            {
                Title.InnerText = "Deployment Status";
            }
        }

        /// <summary>
        /// Runs just before the report window is opened. For DeploymentStatus it sets
        /// Utilities.CompanyId to "0"; other report names leave it unchanged.
        /// </summary>
        private void SetParameters()
        {
            if (ReportName.ToLower() == "DeploymentStatus".ToLower())
            {
                Utilities.CompanyId = "0";               
            }
           
        }

        private void GetAsmntPlans()
        {

            IBLOperations objIBLOps = PerformanceBLFactory.GetAssessmentPlan();
            IEnvelope enveIn = new Envelope();

            // Only active records are loaded, and table 0 of the returned data set holds the plan
            // rows.
            System.Data.DataSet ds = (System.Data.DataSet)objIBLOps.GetAll(RecordStatus.Active).GetMaster();

            // Adds a computed Desc column built by a DataColumn expression. With order 1 and code
            // P01, title Annual, Desc is "(P01) Annual"; with order 3 it is "Annual (P01)".
            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                ds.Tables[0].Columns.Add("Desc", typeof(string), "'('+PLN_CODE +')'+ ' ' + PLN_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                ds.Tables[0].Columns.Add("Desc", typeof(string), "PLN_TITLE + ' ' +'('+ PLN_CODE+')'");

            System.Data.DataView myDataView = new System.Data.DataView();
            myDataView.Table = ds.Tables[0];
            // The view sorts rows without changing the table; with order 2, two plans titled Beta
            // and Alpha bind as Alpha then Beta.
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                myDataView.Sort = "PLN_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                myDataView.Sort = "PLN_TITLE";

            
            ddl_AsmntPlan.DataTextField = "Desc";
            ddl_AsmntPlan.DataValueField = "PLN_ID";
            ddl_AsmntPlan.DataSource = myDataView;
            ddl_AsmntPlan.DataBind();

            // The ALL item with value 0 is added only when rows exist, so an empty result leaves
            // the list with no entries at all rather than a lone ALL.
            if (ds.Tables[0].Rows.Count > 0)
            {
                Telerik.Web.UI.RadComboBoxItem objItem = new Telerik.Web.UI.RadComboBoxItem();
                objItem.Text = "ALL";
                objItem.Value = "0";
                ddl_AsmntPlan.Items.Insert(0, objItem);
                ddl_AsmntPlan.SelectedValue = "0";
            }
        }

        private void GetDepartments()
        {

            IBLOperations objIBLOps = SetupBLFactory.GetDepartment();

            IEnvelope enveIn = new Envelope();

            System.Data.DataSet ds = (System.Data.DataSet)objIBLOps.GetAll(RecordStatus.Active).GetMaster();

            // Same Desc pattern as the plan list, using the department code and title.
            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                ds.Tables[0].Columns.Add("Desc", typeof(string), "'('+ DPT_CODE + ')'+ ' ' + DPT_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                ds.Tables[0].Columns.Add("Desc", typeof(string), "DPT_TITLE + ' ' + '('+ DPT_CODE +')'");

            System.Data.DataView myDataView = new System.Data.DataView();
            myDataView.Table = ds.Tables[0];

            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                myDataView.Sort = "DPT_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                myDataView.Sort = "DPT_TITLE";


            ddl_Department.DataSource = myDataView;
            ddl_Department.DataTextField = "Desc";
            ddl_Department.DataValueField = "DPT_ID";
            ddl_Department.DataBind();

            // This ALL value 0 is what ddlDepartment_SelectedIndexChanged checks to choose between
            // all employees and a single department.
            if (ds.Tables[0].Rows.Count > 0)
            {
                Telerik.Web.UI.RadComboBoxItem objItem = new Telerik.Web.UI.RadComboBoxItem();
                objItem.Text = "ALL";
                objItem.Value = "0";
                ddl_Department.Items.Insert(0, objItem);
                ddl_Department.SelectedValue = "0";
            }
        }


        private void GetJobPositions()
        {

            IBLOperations objIBLOps = ProfileBLFactory.GetJobDescription();
            IEnvelope enveIn = new Envelope();

            System.Data.DataSet ds = (System.Data.DataSet)objIBLOps.GetAll(RecordStatus.Active).GetMaster();

            // Same code-and-title Desc and sort rules, applied to the job description columns.
            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                ds.Tables[0].Columns.Add("Desc", typeof(string), "'('+ JD_CODE + ')'+ ' ' + JD_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                ds.Tables[0].Columns.Add("Desc", typeof(string), "JD_TITLE + ' ' + '('+ JD_CODE +')'");

            System.Data.DataView myDataView = new System.Data.DataView();
            myDataView.Table = ds.Tables[0];          

            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                myDataView.Sort = "JD_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                myDataView.Sort = "JD_TITLE";
            
          
            ddl_JobPosition.DataSource = myDataView;
            ddl_JobPosition.DataTextField = "Desc";
            ddl_JobPosition.DataValueField = "JD_ID";
            ddl_JobPosition.DataBind();

            if (ds.Tables[0].Rows.Count > 0)
            {
                Telerik.Web.UI.RadComboBoxItem objItem = new Telerik.Web.UI.RadComboBoxItem();
                objItem.Text = "ALL";
                objItem.Value = "0";
                ddl_JobPosition.Items.Insert(0, objItem);
                ddl_JobPosition.SelectedValue = "0";
            }

        }

        /// <summary>
        /// Binds the data set directly with no sort or Desc column, so full names appear in the
        /// order the data comes back.
        /// </summary>
        private void GetCandidates()
        {

            IBLOperations objIBLOps = SetupBLFactory.GetEmployee();
            IEnvelope enveIn = new Envelope();

            System.Data.DataSet ds = (System.Data.DataSet)objIBLOps.GetAll(RecordStatus.Active).GetMaster();

            ddl_Candidate.DataSource = ds;
            ddl_Candidate.DataTextField = "EMPFULLNAME";
            ddl_Candidate.DataValueField = "EMP_ID";
            ddl_Candidate.DataBind();


            if (ds.Tables[0].Rows.Count > 0)
            {
                Telerik.Web.UI.RadComboBoxItem objItem = new Telerik.Web.UI.RadComboBoxItem();
                objItem.Text = "ALL";
                objItem.Value = "0";
                ddl_Candidate.Items.Insert(0, objItem);
                ddl_Candidate.SelectedValue = "0";
            }
        }

        /// <summary>
        /// Loads every active stage across all plans, unlike GetAssessmentSteps, which loads the
        /// stages of one plan into ddl_Stage2.
        /// </summary>
        private void GetStages()
        {
            IBLOperations objIBLOps = PerformanceBLFactory.GetAssessmentPlaneStage();
            IEnvelope enveIn = new Envelope();

            System.Data.DataSet ds = (System.Data.DataSet)objIBLOps.GetAll(RecordStatus.Active).GetMaster();

            ddl_Stage.DataSource = ds;
            ddl_Stage.DataTextField = "PLNSTG_TITLE";
            ddl_Stage.DataValueField = "PLNSTG_ID";
            ddl_Stage.DataBind();

            if (ds.Tables[0].Rows.Count > 0)
            {
                Telerik.Web.UI.RadComboBoxItem objItem = new Telerik.Web.UI.RadComboBoxItem();
                objItem.Text = "ALL";
                objItem.Value = "0";
                ddl_Stage.Items.Insert(0, objItem);
                ddl_Stage.SelectedValue = "0";
            }
        }

        private void GetYears()
        {
            // The year ALL item uses value 000, not 0; GetPeriodsByYear detects it by index, not
            // by value.
            Telerik.Web.UI.RadComboBoxItem objItem = new Telerik.Web.UI.RadComboBoxItem();
            objItem.Text = "ALL";
            objItem.Value = "000";
            ddl_Year.Items.Add(objItem);

            // Adds one item per year in this fixed range, with text and value both set to the year
            // string, so the value parses as an int in GetPeriodsByYear.
            for (int i = 2005; i <= 2023; i++)
            {
                Telerik.Web.UI.RadComboBoxItem objItem2 = new Telerik.Web.UI.RadComboBoxItem();
                objItem2.Text = i.ToString();
                objItem2.Value = i.ToString();
                ddl_Year.Items.Add(objItem2);
            }

            // Periods start with only an ALL entry until a year is picked.
            ddl_Period.Items.Clear();
            Telerik.Web.UI.RadComboBoxItem objItem1 = new Telerik.Web.UI.RadComboBoxItem();
            objItem1.Text = "ALL";
            objItem1.Value = "0";
            ddl_Period.Items.Add(objItem1);
        }

        private void GetPeriodsByYear()
        {
            // Index 0 is the ALL year, which has no periods to load, so the list is reset to the
            // single ALL entry.
            if (ddl_Year.SelectedIndex == 0)
            {
                ddl_Period.Items.Clear();
                Telerik.Web.UI.RadComboBoxItem objItem1 = new Telerik.Web.UI.RadComboBoxItem();
                objItem1.Text = "ALL";
                objItem1.Value = "0";
                ddl_Period.Items.Insert(0, objItem1);
                ddl_Period.SelectedValue = "0";

            }
            else
            {
                // Cleared before binding so that periods of the previously chosen year do not
                // remain.
                ddl_Period.Items.Clear();
                IBLCalenderPeriod obj = SetupBLFactory.GetCalenderPeriod();

                // The selected year's value, for example "2010", converts to 2010 and is passed to
                // the period lookup.
                System.Data.DataSet ds = (System.Data.DataSet)obj.GetPeriodByYear(Convert.ToInt32(ddl_Year.SelectedValue)).GetMaster();

                ddl_Period.DataSource = ds;
                ddl_Period.DataTextField = "CLP_DESCRIPTION";
                ddl_Period.DataValueField = "CLP_ID";
                ddl_Period.DataBind();

                if (ds.Tables[0].Rows.Count > 0)
                {
                    Telerik.Web.UI.RadComboBoxItem objItem = new Telerik.Web.UI.RadComboBoxItem();
                    objItem.Text = "ALL";
                    objItem.Value = "0";
                    ddl_Period.Items.Insert(0, objItem);
                    ddl_Period.SelectedValue = "0";
                }
            }
        }

        /// <summary>
        /// Fills the second plan list with the same data and Desc rules as GetAsmntPlans, but
        /// always inserts Please Select, even when no plans exist.
        /// </summary>
        private void GetAssessmentForm()
        {
            IBLOperations objIBLOps = PerformanceBLFactory.GetAssessmentPlan();

            IEnvelope enveIn = new Envelope();

            System.Data.DataSet ds = (System.Data.DataSet)objIBLOps.GetAll(RecordStatus.Active).GetMaster();

            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                ds.Tables[0].Columns.Add("Desc", typeof(string), "'('+ PLN_CODE + ')'+ ' ' + PLN_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                ds.Tables[0].Columns.Add("Desc", typeof(string), "PLN_TITLE + ' ' + '('+ PLN_CODE +')'");

            System.Data.DataView myDataView = new System.Data.DataView();
            myDataView.Table = ds.Tables[0];

            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                myDataView.Sort = "PLN_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                myDataView.Sort = "PLN_TITLE";

            ddl_AsmntPlan2.DataTextField = "Desc";
            ddl_AsmntPlan2.DataValueField = "PLN_ID";
            ddl_AsmntPlan2.DataSource = myDataView;
            ddl_AsmntPlan2.DataBind();
           
            ddl_AsmntPlan2.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }

        private void GetAssessmentSteps(string _PlnId)
        {
            IBLAssessmentPlanStage objIBL = PerformanceBLFactory.GetAssessmentPlaneStage();
            IEnvelope enveIn = new Envelope();
            // The plan id travels to the business layer inside the envelope's master slot.
            enveIn.SetMaster(_PlnId);

            System.Data.DataSet ds = (System.Data.DataSet)objIBL.GetStagesByPlanID(enveIn).GetMaster();
            // Cleared first so that stages of the previously chosen plan are dropped before the
            // new ones bind.
            ddl_Stage2.Items.Clear();

            ddl_Stage2.DataTextField = "PLNSTG_TITLE";
            ddl_Stage2.DataValueField = "PLNSTG_ID";
            ddl_Stage2.DataSource = ds.Tables[0];
            ddl_Stage2.DataBind();

            // All with value 0 goes in at index 0 after binding, so it sits above the plan's
            // stages.
            ddl_Stage2.Items.Insert(0, new RadComboBoxItem("All", "0"));
        }

        private void GetEmpByDptId()
        {
            // Called only when the department value is not 0, so depId is a real department id.
            string depId = ddl_Department.SelectedValue;
            IBLDepartment objIBL = SetupBLFactory.GetDepartment();
            System.Data.DataSet ds = (System.Data.DataSet)objIBL.GetEmpByDptId(depId).GetMaster();

            ddl_Candidate.DataSource = ds;
            ddl_Candidate.DataTextField = "EMPFULLNAME";
            ddl_Candidate.DataValueField = "EMP_ID";
            ddl_Candidate.DataBind();

            // When the department has no employees, no ALL item is inserted.
            if (ds.Tables[0].Rows.Count > 0)
            {
                Telerik.Web.UI.RadComboBoxItem objItem = new Telerik.Web.UI.RadComboBoxItem();
                objItem.Text = "ALL";
                objItem.Value = "0";
                ddl_Candidate.Items.Insert(0, objItem);
                ddl_Candidate.SelectedValue = "0";
            }

        }

        #endregion

        #region "Buttons"

        protected void btn_preview_Click(object sender, EventArgs e)
        {

            try
            {
                // Parameters are set before the popup script is registered; an exception in either
                // step goes to the catch below.
                SetParameters();
                
                ClientScriptManager cs = Page.ClientScript;
                // JavaScriptStringEncode escapes quotes and backslashes in ReportName so it cannot
                // end the script's string literal early. The URL carries only ReportName.
                cs.RegisterClientScriptBlock(GetType(), "OpenWindow", "window.open('../home/ViewReport.aspx?ReportName=" + HttpUtility.JavaScriptStringEncode(ReportName) + "','','scroll=1,resizable=1,top=250, left=200,width=950,height=800,scrollbars=yes');", true);

            }
            catch (Exception ex)
            {
                // GetExceptionMessage maps the exception text to a message id; when it returns
                // null, the raw exception text is shown instead.
                string strEXMessageId = TORSADEX.HR.HRIS.CORE.Utilities.GetExceptionMessage(ex.Message);
                if (strEXMessageId != null) TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, strEXMessageId, TORSADEX.HR.HRIS.CORE.MessageType.Error);
                else TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, ex.Message, TORSADEX.HR.HRIS.CORE.MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }
        #endregion
    }
}
