/*
 * Shows a report-parameter form whose visible inputs depend on the ReportName query-string value.
 * It fills the dropdowns from business-logic factories, and on preview it stores the chosen values
 * and opens the report viewer in a new window. On the first load Page_Load hides every criterion
 * panel and lets SetCriteria show the ones the named report needs and set the page title. It then
 * fills every list, whether its panel is shown or not. Postback handlers refill the dependent
 * lists: year drives period, department drives candidate, and the second plan list drives the
 * second stage list. The preview click copies the selections into static Utilities properties
 * through SetParameters, which branches on the same report names as SetCriteria, then registers a
 * script that opens ViewReport.aspx with only the report name in its URL.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace TORSADEX.HR.HRIS.UX.pem
{
    /// <summary>
    /// Derives from BaseClass and expects its master page to contain elements with the ids
    /// contenttitle and contentcolumn, which it casts to HtmlGenericControl.
    /// </summary>
    public class ReportSelectionCriteria : BaseClass
    {
        /// <summary>
        /// Status indicators. Page_Load resets them at the start of every request, so a message
        /// lasts only for the response that set it.
        /// </summary>
        protected System.Web.UI.WebControls.Image imgerror;
        protected System.Web.UI.WebControls.Image imgsuccess;
        protected System.Web.UI.WebControls.Label lblMessage;
        protected System.Web.UI.HtmlControls.HtmlImage imgsearch;
        protected System.Web.UI.WebControls.LinkButton btn_preview;
        /// <summary>
        /// The first plan list, bound by GetAsmntPlans with an ALL entry, is shown for the
        /// AsmntPlan, AsmntTraining and AsmntSumry reports.
        /// </summary>
        protected System.Web.UI.WebControls.Panel AsmntPlanPanel;
        protected System.Web.UI.WebControls.Label Label1;
        protected Telerik.Web.UI.RadComboBox ddl_AsmntPlan;
        /// <summary>
        /// This second plan and stage pair is shown only for the Appraisal report. Choosing a plan
        /// here reloads ddl_Stage2 with that plan's stages.
        /// </summary>
        protected System.Web.UI.WebControls.Panel AsmntPlanPanel2;
        protected System.Web.UI.WebControls.Label Label12;
        protected Telerik.Web.UI.RadComboBox ddl_AsmntPlan2;
        protected System.Web.UI.WebControls.Panel StagePanel2;
        protected System.Web.UI.WebControls.Label lbl_Stage2;
        protected Telerik.Web.UI.RadComboBox ddl_Stage2;
        protected System.Web.UI.WebControls.Panel DepartmentPanel;
        protected System.Web.UI.WebControls.Label lbl_Department;
        protected Telerik.Web.UI.RadComboBox ddl_Department;
        protected System.Web.UI.WebControls.Panel CandidatePanel;
        protected System.Web.UI.WebControls.Label lbl_Candidate;
        protected Telerik.Web.UI.RadComboBox ddl_Candidate;
        protected System.Web.UI.WebControls.Panel JobPositionPanel;
        protected System.Web.UI.WebControls.Label lbl_JobPosition;
        protected Telerik.Web.UI.RadComboBox ddl_JobPosition;
        /// <summary>
        /// ddl_Stage lists the stages of every plan, not filtered by plan. It feeds PlanStageId for
        /// the performanceform and AssesmentComment reports.
        /// </summary>
        protected System.Web.UI.WebControls.Panel StagePanel;
        protected System.Web.UI.WebControls.Label lbl_Stage;
        protected Telerik.Web.UI.RadComboBox ddl_Stage;
        /// <summary>
        /// Only appganttchart shows the start date, relabelled "Date". No report shows the end-date
        /// panel; for appganttchart SetParameters derives the end date from the start date instead.
        /// </summary>
        protected System.Web.UI.WebControls.Panel DateStartPanel;
        protected System.Web.UI.WebControls.Label lbl_DateStart;
        protected Telerik.Web.UI.RadDatePicker Date_Start;
        protected System.Web.UI.WebControls.Panel DateEndPanel;
        protected System.Web.UI.WebControls.Label lbl_DateEnd;
        protected Telerik.Web.UI.RadDatePicker Date_End;
        /// <summary>
        /// Year and period are linked: YearChanged rebuilds ddl_Period from the selected year.
        /// </summary>
        protected System.Web.UI.WebControls.Panel YearPanel;
        protected System.Web.UI.WebControls.Label lbl_Year;
        protected Telerik.Web.UI.RadComboBox ddl_Year;
        protected System.Web.UI.WebControls.Panel PeriodPanel;
        protected System.Web.UI.WebControls.Label lbl_Period;
        protected Telerik.Web.UI.RadComboBox ddl_Period;
        /// <summary>
        /// A new page object is built for each request and this field is not kept in view state, so
        /// Page_Load reads it again on every request. SetCriteria and SetParameters both branch on
        /// it with a lower-case comparison.
        /// </summary>
        private string ReportName;
        /// <summary>
        /// Read from appSettings when the page object is created. Values 1 and 2 display "(code)
        /// title" and values 3 and 4 display "title (code)". Values 1 and 4 sort by code, and 2 and
        /// 3 sort by title. Only these four values are handled by the list loaders.
        /// </summary>
        private string _ddlSortOrder = System.Configuration.ConfigurationManager.AppSettings["DropDownSortingOrder"];
        protected void Page_Load(object sender, EventArgs e)
        {
            // Clears any message left from the previous response before any handler can set a new
            // one.
            lblMessage.Text = "";
            lblMessage.Visible = false;
            imgerror.Visible = false;
            imgsuccess.Visible = false;
            // This sits outside the IsPostBack check because btn_preview_Click fires after
            // Page_Load on a postback and needs the report name.
            ReportName = Request.QueryString["ReportName"].ToString() ;
            if (!this.Page.IsPostBack)
            {
                // Sets a generic title first; SetCriteria overwrites it for every report name it
                // recognises.
                HtmlGenericControl contentTitle = (HtmlGenericControl)Master.FindControl("contenttitle");
                contentTitle.InnerText = "Report Selection Criteria";
                HtmlGenericControl contentColumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
                contentColumn.Visible = true;
                // Order matters here. SetDefaultData hides every panel, so SetCriteria only has to
                // switch on the panels the report needs. Panel visibility is kept in view state,
                // so this runs only on the first request.
                SetDefaultData();
                SetCriteria();
                // The S query-string value is parsed as an integer; a missing or non-numeric value
                // makes the parse throw.
                UXUtilities.ShowMenus(Master, 2, int.Parse(Request.QueryString["S"].ToString()), 0);
                UXUtilities.ShowGroups(Master, 2);
                UXUtilities.Refresh(new LinkButton[] { btn_preview });
                if (!this.Page.IsPostBack)
                {
                    // Every list is filled even when its panel is hidden, so SetParameters can
                    // read SelectedValue from any combo. Most loaders put an ALL entry with value
                    // 0 first.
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

        /// <summary>
        /// Raised when the year combo changes; rebuilds the period list for the new year.
        /// </summary>
        protected void YearChanged(object sender, EventArgs e)
        {
            GetPeriodsByYear();
        }

        /// <summary>
        /// Value 0 is the ALL entry, which restores the full employee list. Any other department
        /// narrows the candidates to that department's employees.
        /// </summary>
        protected void ddlDepartment_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ddl_Department.SelectedValue == "0")
            {
                GetCandidates();
            }
            else
            {
                GetEmpByDptId();
            }
        }
        
        /// <summary>
        /// Index 0 is the Please Select entry added by GetAssessmentForm, so stages are reloaded
        /// only for a real plan. Choosing Please Select leaves ddl_Stage2 as it was and only clears
        /// the message.
        /// </summary>
        protected void ddlReview_OnSelectedIndexChanged(object sender,EventArgs e)
        {
            imgerror.Visible = false;
            imgsuccess.Visible = false;
            lblMessage.Text = string.Empty;
            if (ddl_AsmntPlan2.SelectedIndex > 0)
                GetAssessmentSteps(ddl_AsmntPlan2.SelectedValue);
        }

        /// <summary>
        /// Sets the baseline state with every criterion panel hidden. It must run before
        /// SetCriteria.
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
        /// Maps the report name to a title and a set of visible panels. Six branches also call
        /// UXUtilities.CanView with the sys query value, a fixed identifier for that report and the
        /// whole query string: appganttchart, hraction, capabilityreview, departmentcomparison,
        /// transactionstatus and performanceform. A name that matches no branch leaves every panel
        /// hidden and the generic title in place.
        /// </summary>
        private void SetCriteria()
        {
            HtmlGenericControl contentTitle = (HtmlGenericControl)Master.FindControl("contenttitle");
            if (ReportName.ToLower() == "AsmntPlan".ToLower())
            {
                contentTitle.InnerText = "Assessment Plan";
                AsmntPlanPanel.Visible = true;
            }
            else if (ReportName.ToLower() == "appganttchart")
            {
                contentTitle.InnerText = "Applicant Gantt Chart";
                UXUtilities.CanView(Request.QueryString["sys"],
                    "08ba87bd-377c-416b-b9a4-ccae14864e75", Request.QueryString.ToString());
                DepartmentPanel.Visible = true;
                CandidatePanel.Visible = true;
                JobPositionPanel.Visible = true;
                DateStartPanel.Visible = true;
                lbl_DateStart.Text = "Date";
                if (!this.Page.IsPostBack)
                {
                    Date_Start.SelectedDate = System.DateTime.Now;
                }
            }
            else if (ReportName.ToLower() == "hraction")
            {
                contentTitle.InnerText = "Compensastions";
                UXUtilities.CanView(Request.QueryString["sys"],
                    "136B8FA6-F9D0-42C3-AB88-102C07692E3B", Request.QueryString.ToString());
                DepartmentPanel.Visible = true;
                CandidatePanel.Visible = true;
                JobPositionPanel.Visible = true;
            }
            else if (ReportName.ToLower() == "capabilityreview")
            {
                contentTitle.InnerText = "Capability Review";
                UXUtilities.CanView(Request.QueryString["sys"],
                    "C8FABF86-2F08-4D2D-A4E3-54512438007C", Request.QueryString.ToString());
                DepartmentPanel.Visible = true;
                CandidatePanel.Visible = true;
                JobPositionPanel.Visible = true;
            }
            else if (ReportName.ToLower() == "departmentcomparison")
            {
                contentTitle.InnerText = "Department Comparison";
                UXUtilities.CanView(Request.QueryString["sys"],
                    "09fd895d-3f29-4870-9c44-afec1748417d", Request.QueryString.ToString());
                DepartmentPanel.Visible = true;
                // The period list needs a year first. Until YearChanged runs, it holds only the
                // ALL item that GetYears added.
                YearPanel.Visible = true;
                PeriodPanel.Visible = true;
            }
            else if (ReportName.ToLower() == "transactionstatus")
            {
                contentTitle.InnerText = "Transaction Status";
                UXUtilities.CanView(Request.QueryString["sys"],
                    "ea2f33f6-df13-4810-bb7d-a82483f066e5", Request.QueryString.ToString());
                DepartmentPanel.Visible = true;
                JobPositionPanel.Visible = true;
                YearPanel.Visible = true;
                PeriodPanel.Visible = true;
            }
            else if (ReportName.ToLower() == "performanceform")
            {
                contentTitle.InnerText = "Assessment Forms";
                UXUtilities.CanView(Request.QueryString["sys"],
                    "A90900F7-60E6-4EE7-9EF3-C217AEA5532C", Request.QueryString.ToString());
                DepartmentPanel.Visible = true;
                CandidatePanel.Visible = true;
                StagePanel.Visible = true;
                YearPanel.Visible = true;
                PeriodPanel.Visible = true;
            }
            else if (ReportName.ToLower() == "EmployeeCompProfile".ToLower())
            {
                contentTitle.InnerText = "Employee Profile";
                DepartmentPanel.Visible = true;
                JobPositionPanel.Visible = true;
                CandidatePanel.Visible = true;
               
            }
            else if (ReportName.ToLower() == "AsmntTraining".ToLower())
            {
                contentTitle.InnerText = "Assessment Training";
                DepartmentPanel.Visible = true;
                AsmntPlanPanel.Visible = true;
                CandidatePanel.Visible = true;
            }
            else if (ReportName.ToLower() == "TargetStatus".ToLower())
            {
                contentTitle.InnerText = "Target Status";
                YearPanel.Visible = true;
            }
            else if (ReportName.ToLower() == "AssesmentComment".ToLower())
            {
                contentTitle.InnerText = "Assesment Comment";
                CandidatePanel.Visible = true;
                StagePanel.Visible = true;
                YearPanel.Visible = true;
            }
            else if (ReportName.ToLower() == "AsmntSumry".ToLower())
            {
                contentTitle.InnerText = "Assessment Summary";
                AsmntPlanPanel.Visible = true;
                DepartmentPanel.Visible = true;
                JobPositionPanel.Visible = true;
                CandidatePanel.Visible = true;
                YearPanel.Visible = true;
            }
            else if (ReportName.ToLower() == "Appraisal".ToLower())
            {
                contentTitle.InnerText = "Appraisal";
                // Appraisal uses the second plan and stage lists, where the stage choices depend
                // on the chosen plan.
                AsmntPlanPanel2.Visible = true;
                StagePanel2.Visible = true;
                CandidatePanel.Visible = true;
                YearPanel.Visible = true;
            }
        }

        /// <summary>
        /// Runs at preview time and copies the current selections into static Utilities properties.
        /// It branches on the same names as SetCriteria, so each report receives the values of the
        /// panels it shows. An id of 0 means the user left the ALL entry selected.
        /// </summary>
        private void SetParameters()
        {
            if (ReportName.ToLower() == "AsmntPlan".ToLower())
            {
                // CompanyId is fixed to "0", as in most of the branches below.
                TORSADEX.HR.HRIS.CORE.Utilities.CompanyId = "0";
                TORSADEX.HR.HRIS.CORE.Utilities.PlanId = ddl_AsmntPlan.SelectedValue.ToString();
                
            }
            else if (ReportName.ToLower() == "appganttchart")
            {
                TORSADEX.HR.HRIS.CORE.Utilities.CompanyId = "0";
                TORSADEX.HR.HRIS.CORE.Utilities.DepartmentId = ddl_Department.SelectedValue;
                TORSADEX.HR.HRIS.CORE.Utilities.JobProfileId = ddl_JobPosition.SelectedValue;
                TORSADEX.HR.HRIS.CORE.Utilities.CandidateId = ddl_Candidate.SelectedValue;
                // An empty date picker falls back to the current time, and that value is written
                // back to the control so the form shows the date used. The end of the range is
                // always 30 days after the start: a start on day D gives an end on day D+30 at the
                // same time of day.
                Date_Start.SelectedDate = !Date_Start.SelectedDate.HasValue ?  System.DateTime.Now :  System.Convert.ToDateTime(Date_Start.SelectedDate);
                TORSADEX.HR.HRIS.CORE.Utilities.DateStart =System.Convert.ToDateTime(Date_Start.SelectedDate);
                TORSADEX.HR.HRIS.CORE.Utilities.DateEnd = System.Convert.ToDateTime(TORSADEX.HR.HRIS.CORE.Utilities.DateStart).AddDays(30);
            }
            else if (ReportName.ToLower() == "hraction")
            {
                TORSADEX.HR.HRIS.CORE.Utilities.CompanyId = "0";
                TORSADEX.HR.HRIS.CORE.Utilities.DepartmentId = ddl_Department.SelectedValue;
                TORSADEX.HR.HRIS.CORE.Utilities.JobProfileId = ddl_JobPosition.SelectedValue;
                TORSADEX.HR.HRIS.CORE.Utilities.CandidateId = ddl_Candidate.SelectedValue;
            }
            else if (ReportName.ToLower() == "capabilityreview")
            {
                TORSADEX.HR.HRIS.CORE.Utilities.CompanyId = "0";
                TORSADEX.HR.HRIS.CORE.Utilities.DepartmentId = ddl_Department.SelectedValue;
                TORSADEX.HR.HRIS.CORE.Utilities.JobProfileId = ddl_JobPosition.SelectedValue;
                TORSADEX.HR.HRIS.CORE.Utilities.CandidateId = ddl_Candidate.SelectedValue;
            }
            else if (ReportName.ToLower() == "departmentcomparison")
            {
                TORSADEX.HR.HRIS.CORE.Utilities.CompanyId = "0";
                TORSADEX.HR.HRIS.CORE.Utilities.DepartmentId = ddl_Department.SelectedValue;
                TORSADEX.HR.HRIS.CORE.Utilities.PeriodId = ddl_Period.SelectedValue;
            }
            else if (ReportName.ToLower() == "transactionstatus")
            {
                TORSADEX.HR.HRIS.CORE.Utilities.CompanyId = "0";
                TORSADEX.HR.HRIS.CORE.Utilities.DepartmentId = ddl_Department.SelectedValue;
                TORSADEX.HR.HRIS.CORE.Utilities.JobProfileId = ddl_JobPosition.SelectedValue;
                TORSADEX.HR.HRIS.CORE.Utilities.PeriodId = ddl_Period.SelectedValue;
            }
            else if (ReportName.ToLower() == "performanceform")
            {
                TORSADEX.HR.HRIS.CORE.Utilities.CompanyId = "0";
                TORSADEX.HR.HRIS.CORE.Utilities.DepartmentId = ddl_Department.SelectedValue.ToString();
                TORSADEX.HR.HRIS.CORE.Utilities.CandidateId = ddl_Candidate.SelectedValue.ToString();
                // The stage value is converted to an int, so the ALL entry gives 0. A non-numeric
                // value throws, and btn_preview_Click catches it and shows it as an error.
                TORSADEX.HR.HRIS.CORE.Utilities.PlanStageId = Convert.ToInt32(ddl_Stage.SelectedValue.ToString());
                // With ALL selected in the year list this passes "000", the value GetYears gives
                // that entry, not a real year.
                TORSADEX.HR.HRIS.CORE.Utilities.Year = ddl_Year.SelectedValue.ToString();
                TORSADEX.HR.HRIS.CORE.Utilities.PeriodId = ddl_Period.SelectedValue.ToString();
            }
            else if (ReportName.ToLower() == "EmployeeCompProfile".ToLower())
            {
                TORSADEX.HR.HRIS.CORE.Utilities.CompanyId = "0";
                TORSADEX.HR.HRIS.CORE.Utilities.DepartmentId = ddl_Department.SelectedValue;
                TORSADEX.HR.HRIS.CORE.Utilities.JobProfileId = ddl_JobPosition.SelectedValue;
                TORSADEX.HR.HRIS.CORE.Utilities.CandidateId = ddl_Candidate.SelectedValue;
            }   
            else if (ReportName.ToLower() == "AsmntTraining".ToLower())
            {
                TORSADEX.HR.HRIS.CORE.Utilities.CompanyId = "0";
                TORSADEX.HR.HRIS.CORE.Utilities.PlanId = ddl_AsmntPlan.SelectedValue.ToString();
                TORSADEX.HR.HRIS.CORE.Utilities.DepartmentId = ddl_Department.SelectedValue;
                TORSADEX.HR.HRIS.CORE.Utilities.CandidateId = ddl_Candidate.SelectedValue;
            }
            else if (ReportName.ToLower() == "TargetStatus".ToLower())
            {
                TORSADEX.HR.HRIS.CORE.Utilities.CompanyId = "0";
                TORSADEX.HR.HRIS.CORE.Utilities.Year = ddl_Year.SelectedValue.ToString();
            }
            else if (ReportName.ToLower() == "AssesmentComment".ToLower())
            {
                TORSADEX.HR.HRIS.CORE.Utilities.CompanyId = "0";
                TORSADEX.HR.HRIS.CORE.Utilities.CandidateId = ddl_Candidate.SelectedValue;
                TORSADEX.HR.HRIS.CORE.Utilities.PlanStageId = Convert.ToInt32(ddl_Stage.SelectedValue.ToString());
                TORSADEX.HR.HRIS.CORE.Utilities.Year = ddl_Year.SelectedValue.ToString();
            }
            else if (ReportName.ToLower() == "AsmntSumry".ToLower())
            {
                TORSADEX.HR.HRIS.CORE.Utilities.PlanId = ddl_AsmntPlan.SelectedValue.ToString();
                TORSADEX.HR.HRIS.CORE.Utilities.DepartmentId = ddl_Department.SelectedValue;
                TORSADEX.HR.HRIS.CORE.Utilities.JobProfileId = ddl_JobPosition.SelectedValue;
                TORSADEX.HR.HRIS.CORE.Utilities.CandidateId = ddl_Candidate.SelectedValue;
                TORSADEX.HR.HRIS.CORE.Utilities.Year = ddl_Year.SelectedValue.ToString();
            }
            else if (ReportName.ToLower() == "Appraisal".ToLower())
            {
                TORSADEX.HR.HRIS.CORE.Utilities.CompanyId = "0";
                TORSADEX.HR.HRIS.CORE.Utilities.PlanId = ddl_AsmntPlan2.SelectedValue.ToString();
                // The All entry that GetAssessmentSteps puts first in ddl_Stage2 converts to 0
                // here.
                TORSADEX.HR.HRIS.CORE.Utilities.PlanStageId = Convert.ToInt32(ddl_Stage2.SelectedValue.ToString());
                TORSADEX.HR.HRIS.CORE.Utilities.CandidateId = ddl_Candidate.SelectedValue;
                TORSADEX.HR.HRIS.CORE.Utilities.Year = ddl_Year.SelectedValue;
            }
        }

        /// <summary>
        /// Loads every assessment plan, adds a computed Desc column for display, orders the rows
        /// through a DataView and binds them. The ALL entry with value 0 is inserted and selected
        /// only when at least one plan exists; with no rows the list stays empty.
        /// </summary>
        private void GetAsmntPlans()
        {
            TORSADEX.HR.HRIS.CORE.IBLOperations bl;
            TORSADEX.HR.HRIS.CORE.IEnvelope envelope;
            bl = TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC.PerformanceBLFactory.GetAssessmentPlan();
            envelope = new TORSADEX.HR.HRIS.CORE.Envelope();
            envelope = bl.GetAll(0);
            System.Data.DataSet ds = (System.Data.DataSet)envelope.GetMaster();
            // Desc is an expression column that the DataTable computes from PLN_CODE and
            // PLN_TITLE. For example, code P1 with title Annual gives "(P1) Annual" for sort
            // orders 1 and 2, and "Annual (P1)" for orders 3 and 4.
            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                ds.Tables[0].Columns.Add("Desc", System.Type.GetType("System.String"), "'('+PLN_CODE +')'+ ' ' + PLN_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                ds.Tables[0].Columns.Add("Desc", System.Type.GetType("System.String"), "PLN_TITLE + ' ' +'('+ PLN_CODE+')'");
            // The DataView only orders the bound rows; the table itself changes only by the added
            // column.
            System.Data.DataView dv = new System.Data.DataView();
            dv.Table = ds.Tables[0];
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                dv.Sort = "PLN_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                dv.Sort = "PLN_TITLE";
            ddl_AsmntPlan.DataTextField = "Desc";
            ddl_AsmntPlan.DataValueField = "PLN_ID";
            ddl_AsmntPlan.DataSource = dv;
            ddl_AsmntPlan.DataBind();
            // Inserted after binding so that it lands at index 0, ahead of the data items.
            if (ds.Tables[0].Rows.Count > 0)
            {
                Telerik.Web.UI.RadComboBoxItem item = new Telerik.Web.UI.RadComboBoxItem();
                item.Text = "ALL";
                item.Value = "0";
                ddl_AsmntPlan.Items.Insert(0, item);
                ddl_AsmntPlan.SelectedValue = "0";
            }
        }

        /// <summary>
        /// Follows the same pattern as GetAsmntPlans, over departments using DPT_CODE, DPT_TITLE
        /// and DPT_ID. ddlDepartment_SelectedIndexChanged tests for the ALL value 0 added here.
        /// </summary>
        private void GetDepartments()
        {
            TORSADEX.HR.HRIS.CORE.IBLOperations bl;
            TORSADEX.HR.HRIS.CORE.IEnvelope envelope;
            bl = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetDepartment();
            envelope = new TORSADEX.HR.HRIS.CORE.Envelope();
            envelope = bl.GetAll(0);
            System.Data.DataSet ds = (System.Data.DataSet)envelope.GetMaster();
            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                ds.Tables[0].Columns.Add("Desc", System.Type.GetType("System.String"), "'('+ DPT_CODE + ')'+ ' ' + DPT_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                ds.Tables[0].Columns.Add("Desc", System.Type.GetType("System.String"), "DPT_TITLE + ' ' + '('+ DPT_CODE +')'");
            System.Data.DataView dv = new System.Data.DataView();
            dv.Table = ds.Tables[0];
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                dv.Sort = "DPT_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                dv.Sort = "DPT_TITLE";
            ddl_Department.DataSource = dv;
            ddl_Department.DataTextField = "Desc";
            ddl_Department.DataValueField = "DPT_ID";
            ddl_Department.DataBind();
            if (ds.Tables[0].Rows.Count > 0)
            {
                Telerik.Web.UI.RadComboBoxItem item = new Telerik.Web.UI.RadComboBoxItem();
                item.Text = "ALL";
                item.Value = "0";
                ddl_Department.Items.Insert(0, item);
                ddl_Department.SelectedValue = "0";
            }
        }

        /// <summary>
        /// Follows the same pattern for job descriptions, bound to JD_ID. Its value feeds
        /// JobProfileId in SetParameters.
        /// </summary>
        private void GetJobPositions()
        {
            TORSADEX.HR.HRIS.CORE.IBLOperations bl;
            TORSADEX.HR.HRIS.CORE.IEnvelope envelope;
            bl = TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC.ProfileBLFactory.GetJobDescription();
            envelope = new TORSADEX.HR.HRIS.CORE.Envelope();
            envelope = bl.GetAll(0);
            System.Data.DataSet ds = (System.Data.DataSet)envelope.GetMaster();
            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                ds.Tables[0].Columns.Add("Desc", System.Type.GetType("System.String"), "'('+ JD_CODE + ')'+ ' ' + JD_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                ds.Tables[0].Columns.Add("Desc", System.Type.GetType("System.String"), "JD_TITLE + ' ' + '('+ JD_CODE +')'");
            System.Data.DataView dv = new System.Data.DataView();
            dv.Table = ds.Tables[0];
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                dv.Sort = "JD_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                dv.Sort = "JD_TITLE";
            ddl_JobPosition.DataSource = dv;
            ddl_JobPosition.DataTextField = "Desc";
            ddl_JobPosition.DataValueField = "JD_ID";
            ddl_JobPosition.DataBind();
            if (ds.Tables[0].Rows.Count > 0)
            {
                Telerik.Web.UI.RadComboBoxItem item = new Telerik.Web.UI.RadComboBoxItem();
                item.Text = "ALL";
                item.Value = "0";
                ddl_JobPosition.Items.Insert(0, item);
                ddl_JobPosition.SelectedValue = "0";
            }
        }

        /// <summary>
        /// Binds the full employee list by EMPFULLNAME. Unlike the other loaders, it adds no Desc
        /// column and ignores the sort-order setting. It is also called when the department goes
        /// back to ALL.
        /// </summary>
        private void GetCandidates()
        {
            TORSADEX.HR.HRIS.CORE.IBLOperations bl;
            TORSADEX.HR.HRIS.CORE.IEnvelope envelope;
            bl = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetEmployee();
            envelope = new TORSADEX.HR.HRIS.CORE.Envelope();
            envelope = bl.GetAll(0);
            System.Data.DataSet ds = (System.Data.DataSet)envelope.GetMaster();
            ddl_Candidate.DataSource = ds;
            ddl_Candidate.DataTextField = "EMPFULLNAME";
            ddl_Candidate.DataValueField = "EMP_ID"; 
            ddl_Candidate.DataBind();
            if (ds.Tables[0].Rows.Count > 0)
            {
                Telerik.Web.UI.RadComboBoxItem item = new Telerik.Web.UI.RadComboBoxItem();
                item.Text = "ALL";
                item.Value = "0";
                ddl_Candidate.Items.Insert(0, item);
                ddl_Candidate.SelectedValue = "0";
            }
        }

        /// <summary>
        /// Loads the stages of every plan, unfiltered, into ddl_Stage.
        /// </summary>
        private void GetStages()
        {
            TORSADEX.HR.HRIS.CORE.IBLOperations bl;
            TORSADEX.HR.HRIS.CORE.IEnvelope envelope;
            bl = TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC.PerformanceBLFactory.GetAssessmentPlaneStage();
            envelope = new TORSADEX.HR.HRIS.CORE.Envelope();
            envelope = bl.GetAll(0);
            System.Data.DataSet ds = (System.Data.DataSet)envelope.GetMaster();            
            ddl_Stage.DataSource = ds;
            ddl_Stage.DataTextField = "PLNSTG_TITLE";
            ddl_Stage.DataValueField = "PLNSTG_ID";
            ddl_Stage.DataBind();
            if (ds.Tables[0].Rows.Count > 0)
            {
                Telerik.Web.UI.RadComboBoxItem item = new Telerik.Web.UI.RadComboBoxItem();
                item.Text = "ALL";
                item.Value = "0";
                ddl_Stage.Items.Insert(0, item);
                ddl_Stage.SelectedValue = "0";
            }
        }

        /// <summary>
        /// Builds the year list in code rather than from data: ALL with value "000", then each year
        /// from 2005 up to the current year in ascending order. The period list is reset to a
        /// single ALL item with value 0 because no year is chosen yet. It is called only from the
        /// first-load branch of Page_Load.
        /// </summary>
        private void GetYears()
        {
            Telerik.Web.UI.RadComboBoxItem allItem = new Telerik.Web.UI.RadComboBoxItem();
            allItem.Text = "ALL";
            allItem.Value = "000";

            ddl_Year.Items.Add(allItem);

            for (int year = 2005; year <= DateTime.Now.Year; year++)
            {
                Telerik.Web.UI.RadComboBoxItem item = new Telerik.Web.UI.RadComboBoxItem();
                item.Text = year.ToString();
                item.Value = year.ToString();
                ddl_Year.Items.Add(item);
            }
            ddl_Period.Items.Clear();

            Telerik.Web.UI.RadComboBoxItem itemAll = new Telerik.Web.UI.RadComboBoxItem();
            itemAll.Text = "ALL";
            itemAll.Value = "0";

            ddl_Period.Items.Add(itemAll);
        }

        private void GetPeriodsByYear()
        {
            // Index 0 is the ALL year. Periods are looked up by a concrete year, so the list falls
            // back to a single ALL entry.
            if (ddl_Year.SelectedIndex == 0)
            {
                ddl_Period.Items.Clear();

                Telerik.Web.UI.RadComboBoxItem itemAll = new Telerik.Web.UI.RadComboBoxItem();
                itemAll.Text = "ALL";
                itemAll.Value = "0";

                ddl_Period.Items.Insert(0, itemAll);
                ddl_Period.SelectedValue = "0";
            }
            else
            {
                ddl_Period.Items.Clear();
                TORSADEX.HR.HRIS.SETUP.CORE.IBLCalenderPeriod bl;
                bl = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetCalenderPeriod();
                // The selected value is a four-digit year string, converted to an int for the
                // period lookup.
                System.Data.DataSet ds = (System.Data.DataSet)bl.GetPeriodByYear(Convert.ToInt32(ddl_Year.SelectedValue)).GetMaster();
                ddl_Period.DataSource = ds;
                ddl_Period.DataTextField = "CLP_DESCRIPTION";
                ddl_Period.DataValueField = "CLP_ID";
                ddl_Period.DataBind();
                // When the year has no periods the list is left empty, without an ALL entry.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    Telerik.Web.UI.RadComboBoxItem item = new Telerik.Web.UI.RadComboBoxItem();
                    item.Text = "ALL";
                    item.Value = "0";
                    ddl_Period.Items.Insert(0, item);
                    ddl_Period.SelectedValue = "0";
                }
            }
        }

        /// <summary>
        /// Fills the Appraisal plan list with the same Desc and sort handling as GetAsmntPlans. Its
        /// first entry, Please Select with value 0, is added even when no plans exist.
        /// </summary>
        private void GetAssessmentForm()
        {
            TORSADEX.HR.HRIS.CORE.IBLOperations bl;
            TORSADEX.HR.HRIS.CORE.IEnvelope envelope;
            bl = TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC.PerformanceBLFactory.GetAssessmentPlan();
            envelope = new TORSADEX.HR.HRIS.CORE.Envelope();
            envelope = bl.GetAll(0);
            System.Data.DataSet ds = (System.Data.DataSet)envelope.GetMaster();
            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                ds.Tables[0].Columns.Add("Desc", System.Type.GetType("System.String"), "'('+ PLN_CODE + ')'+ ' ' + PLN_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                ds.Tables[0].Columns.Add("Desc", System.Type.GetType("System.String"), "PLN_TITLE + ' ' + '('+ PLN_CODE +')'");
            System.Data.DataView dv = new System.Data.DataView();
            dv.Table = ds.Tables[0];
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                dv.Sort = "PLN_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                dv.Sort = "PLN_TITLE";
            ddl_AsmntPlan2.DataTextField = "Desc";
            ddl_AsmntPlan2.DataValueField = "PLN_ID";
            ddl_AsmntPlan2.DataSource = dv;
            ddl_AsmntPlan2.DataBind();
            ddl_AsmntPlan2.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("Please Select", "0"));
        }

        /// <summary>
        /// Puts the plan id into an envelope as its master value, asks for that plan's stages and
        /// rebinds ddl_Stage2. The items are cleared first so stages from an earlier plan do not
        /// remain. All with value 0 is always put first, even when the plan has no stages.
        /// </summary>
        private void GetAssessmentSteps(string _PlnId)
        {
            TORSADEX.HR.HRIS.PERFORMANCE.CORE.IBLAssessmentPlanStage bl;
            bl = TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC.PerformanceBLFactory.GetAssessmentPlaneStage();
            TORSADEX.HR.HRIS.CORE.IEnvelope envelope = new TORSADEX.HR.HRIS.CORE.Envelope();
            envelope.SetMaster(_PlnId);
            System.Data.DataSet ds = (System.Data.DataSet)bl.GetStagesByPlanID(envelope).GetMaster();
            ddl_Stage2.Items.Clear();
            ddl_Stage2.DataTextField = "PLNSTG_TITLE";
            ddl_Stage2.DataValueField = "PLNSTG_ID";
            ddl_Stage2.DataSource = ds.Tables[0];
            ddl_Stage2.DataBind();
            ddl_Stage2.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("All", "0"));
        }

        /// <summary>
        /// Restricts the candidate list to employees of the selected department; otherwise it
        /// matches GetCandidates, including the ALL entry when rows exist.
        /// </summary>
        private void GetEmpByDptId()
        {
            string DptId = ddl_Department.SelectedValue;
            TORSADEX.HR.HRIS.SETUP.CORE.IBLDepartment bl;
            bl = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetDepartment();
            System.Data.DataSet ds = (System.Data.DataSet)bl.GetEmpByDptId(DptId).GetMaster();
            ddl_Candidate.DataSource = ds;
            ddl_Candidate.DataTextField = "EMPFULLNAME";
            ddl_Candidate.DataValueField = "EMP_ID";
            ddl_Candidate.DataBind();
            if (ds.Tables[0].Rows.Count > 0)
            {
                Telerik.Web.UI.RadComboBoxItem item = new Telerik.Web.UI.RadComboBoxItem();
                item.Text = "ALL";
                item.Value = "0";
                ddl_Candidate.Items.Insert(0, item);
                ddl_Candidate.SelectedValue = "0";
            }
        }

        /// <summary>
        /// SetParameters must run before the script is registered, because the report page receives
        /// only the report name in its URL.
        /// </summary>
        protected void btn_preview_Click(object sender, System.EventArgs e)
        {
            try
            {
                SetParameters();
                System.Web.UI.ClientScriptManager scriptManager = Page.ClientScript;
                // JavaScriptStringEncode escapes the report name so it stays inside the
                // single-quoted script string. The registered block opens the viewer in a new 950
                // by 800 scrollable window when the browser runs the returned page.
                scriptManager.RegisterClientScriptBlock(this.GetType(), "OpenWindow", "window.open('../home/ViewReport.aspx?ReportName=" + System.Web.HttpUtility.JavaScriptStringEncode(ReportName) + "','','scroll=1,resizable=1,top=250, left=200,width=950,height=800,scrollbars=yes');", true);
            }            
            catch (Exception ex)
            {
                // Any failure lands here, including one from SetParameters, such as a stage value
                // that cannot be converted. GetExceptionMessage may return a mapped text; when it
                // returns null, the raw exception message is shown instead.
                string strMsg = TORSADEX.HR.HRIS.CORE.Utilities.GetExceptionMessage(ex.Message);

                if (strMsg != null)
                    TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, strMsg, TORSADEX.HR.HRIS.CORE.MessageType.Error);
                else
                    TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, ex.Message, TORSADEX.HR.HRIS.CORE.MessageType.Error);

                // Shows the label and error image that Page_Load hid at the start of this request
                // again.
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }



        
    }
}
