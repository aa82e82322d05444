/*
 * Drives the evaluation page for one employee's assessment, identified by query keys such as "c"
 * (employee), "p" (plan), "Year", "PeriodId" and "STGID" (plan stage). On the first request,
 * Page_Load fills the header labels from the assessment record, binds the plan-stage tabs and the
 * section grid with its parameter grid, and loads comments and scores. It calls Save when the
 * first section has no saved section ID. Methods share state through ViewState keys such as
 * AssessmentID, SectionID, TabSelectedIndex and AssessorID, and through Session values.
 * RetrieveAssessmentSections fetches and binds sections, then runs the same follow-up sequence
 * that BindSections runs on an already bound grid.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.UX.Setup;
using System.Configuration;
using TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using System.Linq;

namespace TORSADEX.HR.HRIS.UX.pem
{
    public partial class Evaluation : BaseClass
    {
        /// <summary>
        /// Server controls declared by the page markup; ASP.NET assigns each field from the control
        /// with the matching ID.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlGenericControl divAllCri;
        protected System.Web.UI.WebControls.Image imgerror;
        protected System.Web.UI.WebControls.Image imgsuccess;
        protected System.Web.UI.WebControls.Label lblMessage;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hRedoStage;
        protected System.Web.UI.HtmlControls.HtmlImage imgsearch;
        protected System.Web.UI.WebControls.LinkButton btnSubmit;
        protected System.Web.UI.HtmlControls.HtmlImage img2;
        protected System.Web.UI.WebControls.LinkButton btnRedoStage;
        protected System.Web.UI.HtmlControls.HtmlImage imgedit;
        protected System.Web.UI.WebControls.LinkButton btnSaveEvaluation;
        protected System.Web.UI.HtmlControls.HtmlImage imgback;
        protected System.Web.UI.WebControls.LinkButton btnBack;
        protected System.Web.UI.HtmlControls.HtmlImage img1;
        protected System.Web.UI.WebControls.LinkButton btnViewHistory;
        protected System.Web.UI.HtmlControls.HtmlInputHidden HBrowserTag;
        protected System.Web.UI.HtmlControls.HtmlInputHidden Hhide;
        protected System.Web.UI.HtmlControls.HtmlInputHidden HScreenName;
        protected System.Web.UI.WebControls.Label Label5;
        protected System.Web.UI.WebControls.Label lblEmpCode;
        protected System.Web.UI.WebControls.Label lblEmployee;
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.Label lblJobPosition;
        protected System.Web.UI.WebControls.Label Label2;
        protected System.Web.UI.WebControls.Label lblDepartment;
        protected System.Web.UI.WebControls.Label Label3;
        protected System.Web.UI.WebControls.Label lblYear;
        protected System.Web.UI.WebControls.Label Label4;
        protected System.Web.UI.WebControls.Label lblDate;
        protected System.Web.UI.WebControls.Label Label6;
        protected System.Web.UI.WebControls.Label lblYearOfExp;
        protected System.Web.UI.WebControls.Label Label7;
        protected System.Web.UI.WebControls.Label lblLastStageScore;
        /// <summary>
        /// Hidden input whose value LoadSectionFromTargetTemplate parses for a final stage score
        /// written between "[ " and " ]".
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden lbl_FinalStageScore;
        protected System.Web.UI.WebControls.Label Label10;
        protected System.Web.UI.WebControls.Label lblAvgRating;
        protected System.Web.UI.HtmlControls.HtmlInputHidden Hidden1;
        protected System.Web.UI.WebControls.Label lbl_LastStagePercentage;
        protected System.Web.UI.WebControls.Label Label8;
        protected System.Web.UI.WebControls.Label lblCurrentStatus;
        protected System.Web.UI.WebControls.Label Label9;
        protected System.Web.UI.WebControls.Label lblAssessor;
        protected System.Web.UI.HtmlControls.HtmlAnchor hide;
        protected System.Web.UI.HtmlControls.HtmlImage Img3;
        protected System.Web.UI.HtmlControls.HtmlAnchor show;
        protected System.Web.UI.HtmlControls.HtmlImage Img4;
        protected System.Web.UI.HtmlControls.HtmlGenericControl DivId;
        /// <summary>
        /// Tab values are plan-stage IDs; the selected tab's value is read as the current stage
        /// throughout.
        /// </summary>
        protected Telerik.Web.UI.RadTabStrip tabPlanStage;
        /// <summary>
        /// Section grid bound to plan sections. Its PLNSCT_ID and ENTREF_ID columns and its cells 3
        /// and 6 are read back by LoadSectionFromTargetTemplate.
        /// </summary>
        protected Telerik.Web.UI.RadGrid RadGrid1;
        protected Telerik.Web.UI.RadGrid grdComments;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hPlanStageId;
        protected System.Web.UI.WebControls.Panel pnlSummary;
        protected System.Web.UI.WebControls.HiddenField hfHidden;
        protected AjaxControlToolkit.ModalPopupExtender ModalPopupExtender1Test;
        protected System.Web.UI.WebControls.Panel Panel1;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.HtmlControls.HtmlGenericControl Iframe1;
        protected System.Web.UI.WebControls.Panel ParametersPanel;
        protected Telerik.Web.UI.RadGrid grdParam;
        protected System.Web.UI.WebControls.Panel TargetTemplatePanel;
        protected DefineTargetUserControl DefineTargetUserControl1;
        protected DefineTargetUCddw DefineTargetUCddw;
        protected System.Web.UI.WebControls.Panel PrePopup;
        protected System.Web.UI.UpdatePanel UpdatePanel2;
        protected System.Web.UI.WebControls.Image popuperror;
        protected System.Web.UI.WebControls.Image popupsuccess;
        protected System.Web.UI.WebControls.Label lblPopup;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hPlnStgId;
        protected System.Web.UI.UpdatePanel UpdatePanel3;
        protected System.Web.UI.WebControls.LinkButton btnInterSave;
        protected System.Web.UI.WebControls.Label Label11;
        protected System.Web.UI.UpdatePanel UpdatePanel1;
        protected System.Web.UI.WebControls.DropDownList ddlInterationLevel;
        protected System.Web.UI.WebControls.Button btnModelPopup;
        protected AjaxControlToolkit.ModalPopupExtender ModalPopupEnrollment;

        private DataSet _parameter;

        /// <summary>
        /// Runs on every request: stores plan and year in Session and refreshes the parameter
        /// heading before the first-request loading below. An empty or whitespace "p" stores "0"
        /// for both.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!String.IsNullOrWhiteSpace(Request.QueryString["p"].ToString()))
            {
                Session["Plan_id"] = Request.QueryString["p"].ToString();
                // Session YearId comes from "Year_Code", a different key from the "Year" used by
                // the retrieval methods.
                Session["YearId"] = Request.QueryString["Year_Code"].ToString();
            }
            else
            {
                Session["Plan_id"] = "0";
                Session["YearId"] = "0";
            }
            this.GetParamHeading();
            
            TORSADEX.HR.HRIS.CORE.SystemParameters _sysParameter = new TORSADEX.HR.HRIS.CORE.SystemParameters();
            string _strShowDropDown = "";
            
            // Message images and text are reset on every request before any step can set a new
            // message.
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", MessageType.Success);

            // Everything below runs only on the first request, not on postbacks.
            if (!Page.IsPostBack)
            {
                // With the bell-curve rule on, the department is cleared here and set again by
                // RetrieveAssessment from the record's DPT_ID.
                if (ConfigurationManager.AppSettings["AssessmentBellCurveRule"] != null)
                {
                    if (ConfigurationManager.AppSettings["AssessmentBellCurveRule"].ToString() == "1")
                    {
                        Session["DepartID"] = null;
                    }
                }
                GetInteractionLevel();
                // For system parameter "AllowDropDownInT&A", a null, blank or "no" value (in any
                // case) shows DefineTargetUserControl1, and any other value shows the dropdown
                // variant. Exactly one of the two is visible.
                _strShowDropDown = _sysParameter.GetSysParms("AllowDropDownInT&A");

                if (_strShowDropDown == null || _strShowDropDown.Trim() == ""
              || _strShowDropDown.Trim().ToLower() == "No".ToLower())
                {
                    DefineTargetUserControl1.Visible = true;
                    if (lblCurrentStatus.Text == "Final")
                    {
                        Session["Final"] = "Final";
                    }
                    DefineTargetUCddw.Visible = false;
                }
                else
                {
                    DefineTargetUserControl1.Visible = false;
                    DefineTargetUCddw.Visible = true;
                }

                Session["MaxRating"] = "0";
                OnLoad();
                // AssessmentID starts as "0" and is replaced by RetrieveAssessment when a record
                // with an ASM_ID exists. LoadSectionFromTargetTemplate treats "0" as a signal to
                // create a new assessment.
                this.ViewState["AssessmentID"] = "0";
                this.ViewState["ProectParameters"] = "No";
                // RetrieveAssessment returns 1 even when no record matches, so the loading below
                // also runs for a new assessment. Only an exception, which returns -1, skips it.
                if (RetrieveAssessment() > 0)
                {
                    RetrieveAssessmentStages();
                    
                    // Requires the "STGID" query key; that stage's sections fill RadGrid1.
                    RetrieveAssessmentSections(Request.QueryString["STGID"].ToString());

                    RetrieveComments();
                    this.PreviousStageScore();

                    if (ConfigurationManager.AppSettings["ExcludeStageRatingTargets"] != null)
                    {
                        if (ConfigurationManager.AppSettings["ExcludeStageRatingTargets"].ToString() == "1")
                        {
                            // The average rating is recomputed only when ExcludeStageRatingTargets
                            // is "1".
                            this.AvgRating();        
                        }
                    }

                    // _bolShowMessage is false while the automatic Save below may run, and true
                    // again afterwards.
                    _bolShowMessage = false;
                    if (RadGrid1.Items.Count > 0)
                    {
                        // If the first section's plan section has no saved section ID, Save runs
                        // once on first load.
                        this.GetSelectedSectionID(((GridEditableItem)(RadGrid1.Items[0]))["PLNSCT_ID"].Text);
                        if (this.ViewState["SectionID"] == null)
                        {
                            this.Save();
                        }
                    }
                    _bolShowMessage = true;
                }

                // Redo rights are checked for the selected stage tab; a page with no tabs or an
                // empty tab value skips the check.
                if (tabPlanStage.SelectedTab != null && !string.IsNullOrEmpty(tabPlanStage.SelectedTab.Value))
                {
                    int _StgId = Convert.ToInt32(tabPlanStage.SelectedTab.Value);

                    this.CheckStageHasRedoRight(_StgId);
                }

            }
        }

        /// <summary>
        /// Looks up the assessor for the employee, plan, stage and year, and records whether the
        /// logged-in user is that assessor; only the first returned row is examined. Returns -1
        /// with an empty label when no row comes back or the first name is empty. Returns -2 when
        /// the assessor's EMP_ID differs from the current user's EmployeeID, showing the name but
        /// leaving AssessorID null. Otherwise returns 1.
        /// </summary>
        private int GetAssessor(string _StageId)
        {
            TORSADEX.HR.HRIS.PERFORMANCE.CORE.IBLAssessmentStage _StgAssr = TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC.PerformanceBLFactory.GetAssessmentStage();
            
            string _EmpCode, _PlanId, _AssmtYear, _LoginUserCode;
            DataSet _dsAssessors = new DataSet();
            _EmpCode = Request.QueryString["c"].ToString();
            _PlanId = Request.QueryString["p"].ToString();
            _AssmtYear = Request.QueryString["Year"].ToString();
            _LoginUserCode = CommonMethods.UserContext.UserID;
            _dsAssessors = ((System.Data.DataSet)(_StgAssr.GetAssessorIDByStageID(_EmpCode, _PlanId, _StageId, _AssmtYear, _LoginUserCode)).GetMaster());
            if (_dsAssessors.Tables.Count > 0 && _dsAssessors.Tables[0].Rows.Count > 0)
            {
                string _strAssessorId = CommonMethods.UserContext.EmployeeID;
                if ((_dsAssessors.Tables[0].Rows[0]["EMP_FIRSTNAME"] == null)
               || (_dsAssessors.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString() == ""))
                {
                    this.ViewState["AssessorID"] = null;
                    lblAssessor.Text = "";
                    return -1;
                }
                else if (((_dsAssessors.Tables[0].Rows[0]["EMP_ID"] != null)
                   || (_dsAssessors.Tables[0].Rows[0]["EMP_ID"].ToString() != "")) && (_strAssessorId != _dsAssessors.Tables[0].Rows[0]["EMP_ID"].ToString()))
                {
                    this.ViewState["AssessorID"] = null;
                    lblAssessor.Text = _dsAssessors.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString();
                    return -2;
                }
                // AssessorID is set only in this matching case; LoadSectionFromTargetTemplate
                // saves it on a newly created stage.
                this.ViewState["AssessorID"] = _dsAssessors.Tables[0].Rows[0]["EMP_ID"].ToString();
                lblAssessor.Text = _dsAssessors.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString();
            }
            else
            {
                this.ViewState["AssessorID"] = null;
                lblAssessor.Text = "";
                return -1;
            }
            return 1;
        }

        /// <summary>
        /// Sets the master page's title to "Assessments", shows its content column, and selects
        /// menus for group 2 using the numeric "S" query key.
        /// </summary>
        private void OnLoad()
        {
            HtmlGenericControl _header = (HtmlGenericControl)Master.FindControl("contenttitle");
            _header.InnerText = "Assessments";

            HtmlGenericControl _content = (HtmlGenericControl)Master.FindControl("contentcolumn");
            _content.Visible = true;

           UXUtilities.ShowMenus(Master, 2, int.Parse(Request.QueryString["S"].ToString()));
            UXUtilities.ShowGroups(Master, 2);
        }

        /// <summary>
        /// Loads the assessment for employee, plan, year and period, and copies the first row into
        /// the header labels, ViewState AssessmentID and Utilities.Year. Returns 1 on success,
        /// including when no row matches and the labels keep their values. Returns -1 after showing
        /// the exception message.
        /// </summary>
        private int RetrieveAssessment()
        {
            TORSADEX.HR.HRIS.PERFORMANCE.CORE.IBLAssessment _IPerInformation = TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC.PerformanceBLFactory.GetAssessment();
            
            AssessmentSchema _AssessSchema = new AssessmentSchema();
            TORSADEX.HR.HRIS.CORE.IEnvelope _Envelope = new TORSADEX.HR.HRIS.CORE.Envelope();
            DataSet _dsAsessment = new DataSet();
            try
            {
                _AssessSchema.EmployID = Request.QueryString["c"].ToString();
                _AssessSchema.PlanID = Convert.ToInt32(Request.QueryString["p"].ToString());
                _AssessSchema.AssessmentYear = Request.QueryString["Year"];
                _AssessSchema.PeriodId = Convert.ToInt32(Request.QueryString["PeriodId"].ToString());
                _Envelope.SetMaster(_AssessSchema);
                _dsAsessment = ((System.Data.DataSet)(_IPerInformation.GetAssessByPlanCndYear(_Envelope)).GetMaster());
                if (_dsAsessment.Tables.Count > 0 && _dsAsessment.Tables[0].Rows.Count > 0)
                {
                    // An empty ASM_ID keeps AssessmentID at "0", so a later save creates a new
                    // assessment.
                    if ((_dsAsessment.Tables[0].Rows[0]["ASM_ID"] == null)
                   || (_dsAsessment.Tables[0].Rows[0]["ASM_ID"].ToString() == ""))
                    {
                        this.ViewState["AssessmentID"] = "0";
                    }
                    else
                    {
                        this.ViewState["AssessmentID"] = _dsAsessment.Tables[0].Rows[0]["ASM_ID"].ToString();
                    }

                    if ((_dsAsessment.Tables[0].Rows[0]["Assesse_Name"] == null)
                   || (_dsAsessment.Tables[0].Rows[0]["Assesse_Name"].ToString() == ""))
                    {
                        lblEmployee.Text = "";
                    }
                    else
                    {
                        lblEmployee.Text = _dsAsessment.Tables[0].Rows[0]["Assesse_Name"].ToString();
                        lblEmpCode.Text = _dsAsessment.Tables[0].Rows[0]["Assesse_Code"].ToString();
                    }

                    // Without ASM_DATE, both year and date fall back to today. Otherwise ASM_YEAR
                    // and ASM_DATE are shown, the date as dd/MM/yyyy.
                    if ((_dsAsessment.Tables[0].Rows[0]["ASM_DATE"] == null)
                   || (_dsAsessment.Tables[0].Rows[0]["ASM_DATE"].ToString() == ""))
                    {
                        lblYear.Text = System.DateTime.Today.Year.ToString();
                        lblDate.Text = System.DateTime.Now.ToString("dd/MM/yyyy");
                    }
                    else
                    {
                        lblYear.Text = _dsAsessment.Tables[0].Rows[0]["ASM_YEAR"].ToString();
                        lblDate.Text = Convert.ToDateTime(_dsAsessment.Tables[0].Rows[0]["ASM_DATE"].ToString()).ToString("dd/MM/yyyy");
                    }

                    if ((_dsAsessment.Tables[0].Rows[0]["JD_TITLE"] == null)
                  || (_dsAsessment.Tables[0].Rows[0]["JD_TITLE"].ToString() == ""))
                    {
                        lblJobPosition.Text = "";
                    }
                    else
                    {
                        lblJobPosition.Text = _dsAsessment.Tables[0].Rows[0]["JD_TITLE"].ToString();
                    }

                    if ((_dsAsessment.Tables[0].Rows[0]["DPT_TITLE"] == null)
                  || (_dsAsessment.Tables[0].Rows[0]["DPT_TITLE"].ToString() == ""))
                    {
                        lblDepartment.Text = "";
                    }
                    else
                    {
                        lblDepartment.Text = _dsAsessment.Tables[0].Rows[0]["DPT_TITLE"].ToString();
                    }

                    // Under the bell-curve rule the department ID goes to Session "DepartID", or
                    // null when DPT_ID is empty.
                    if (ConfigurationManager.AppSettings["AssessmentBellCurveRule"] != null)
                    {
                        if (ConfigurationManager.AppSettings["AssessmentBellCurveRule"].ToString() == "1")
                        {
                            if ((_dsAsessment.Tables[0].Rows[0]["DPT_ID"] == null)
                           || (_dsAsessment.Tables[0].Rows[0]["DPT_ID"].ToString() == ""))
                            {
                                Session["DepartID"] = null;
                            }
                            else
                            {
                                Session["DepartID"] = _dsAsessment.Tables[0].Rows[0]["DPT_ID"].ToString();
                            }
                        }
                    }

                    // Years of service divide whole days by 365 with integer division, so 800 days
                    // gives 2. An empty EMP_JOINDATE makes Convert.ToDateTime throw, which lands
                    // in the catch.
                    DateTime _endDate, _startDate;
                    _startDate = Convert.ToDateTime(_dsAsessment.Tables[0].Rows[0]["EMP_JOINDATE"].ToString());
                    _endDate = System.DateTime.Today;
                    lblYearOfExp.Text = ((_endDate - _startDate).Days / 365).ToString();

                    Utilities.Year = _dsAsessment.Tables[0].Rows[0]["ASM_YEAR"].ToString();

                }
            }
            catch (Exception ex)
            {
                // Messages longer than 60 characters are cut to their first 60 before display.
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                if (ex.Message.ToString().Trim().Length > 60)
                {
                Utilities.SetMessage(lblMessage, ex.Message.ToString().Trim().Substring(0, 60), MessageType.Error);
                }
                else
                {
                    Utilities.SetMessage(lblMessage, ex.Message.ToString().Trim(), MessageType.Error);
                }
                return -1;
            }
            return 1;
        }

        /// <summary>
        /// Binds the plan-stage tabs for this assessment and selects the stage named by "STGID".
        /// Returns 0 when "p" or "STGID" is blank, -1 after showing an error, and 1 otherwise. The
        /// schema fields are read from the query string before those checks, so "c", "p" and
        /// "PeriodId" must already be present and numeric where converted.
        /// </summary>
        private int RetrieveAssessmentStages()
        {
            TORSADEX.HR.HRIS.PERFORMANCE.CORE.IBLAssessmentPlanStage _IPerInformation = TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC.PerformanceBLFactory.GetAssessmentPlaneStage();
            
            AssessmentSchema _AssessSchema = new AssessmentSchema();
            TORSADEX.HR.HRIS.CORE.IEnvelope _Envelope = new TORSADEX.HR.HRIS.CORE.Envelope();
            DataView _dataView = new DataView();

            _AssessSchema.EmployID = Request.QueryString["c"].ToString();
            _AssessSchema.PlanID = Convert.ToInt32(Request.QueryString["p"].ToString());
            _AssessSchema.AssessmentYear = Request.QueryString["Year"];
            _AssessSchema.PeriodId = Convert.ToInt32(Request.QueryString["PeriodId"].ToString());

            try
            {
                if (Request.QueryString["p"] == null || Request.QueryString["p"].ToString().Trim() == "")
                    return 0;
                if (Request.QueryString["STGID"] == null || Request.QueryString["STGID"].ToString().Trim() == "")
                    return 0;

                int _intPlanID = Convert.ToInt32(Request.QueryString["p"].ToString());
                int _intStateId = Convert.ToInt32(Request.QueryString["STGID"].ToString());
                _Envelope.SetMaster(_AssessSchema);
                
                DataSet dt_AllStages = (DataSet)_IPerInformation.GetPlanStagesFromAsmntSch(_Envelope).GetMaster();
                
                if (dt_AllStages.Tables.Count > 0 && dt_AllStages.Tables[0].Rows.Count > 0)
                {
                    // FormType "2" shows only the stage whose PLNSTG_ID equals STGID, as a single
                    // tab at index 0. Any other FormType, or none, shows all stages.
                    if (Request.QueryString["FormType"] != null)
                    {
                        if (Request.QueryString["FormType"].ToString() == "2")
                        {


                            // Clone copies the columns without rows, so ImportRow adds just the
                            // matching stage rows.
                            DataTable dtSelected = dt_AllStages.Tables[0].Clone();

                            foreach (DataRow dr in dt_AllStages.Tables[0].Select("PLNSTG_ID=" + _intStateId))
                            {
                                dtSelected.ImportRow(dr);
                            }

                            tabPlanStage.DataSource = dtSelected;
                            tabPlanStage.DataTextField = "PLNSTG_TITLE";
                            tabPlanStage.DataValueField = "PLNSTG_ID";
                            tabPlanStage.DataFieldID = "PLNSTG_ID";
                            tabPlanStage.DataBind();
                            tabPlanStage.SelectedIndex = 0;
                            this.ViewState["TabSelectedIndex"] = 0;
                        }
                        else
                        {
                            int _intTabIndex = 0;
                            // The tab index is the position of the row whose PLNSTG_ID matches
                            // STGID; rows with empty IDs are skipped, and with no match the first
                            // tab is selected. For example, stages 5, 7, 9 with STGID 7 give index
                            // 1.
                            for (int i = 0; i <= (dt_AllStages.Tables[0].Rows.Count - 1); i++)
                            {
                                if ((dt_AllStages.Tables[0].Rows[i]["PLNSTG_ID"] == null)
                               || (dt_AllStages.Tables[0].Rows[i]["PLNSTG_ID"].ToString() == ""))
                                {
                                }
                                else
                                {
                                    if (_intStateId == Convert.ToInt32(dt_AllStages.Tables[0].Rows[i]["PLNSTG_ID"].ToString()))
                                    {
                                        _intTabIndex = i;
                                        break;
                                    }
                                }
                            }

                            tabPlanStage.DataSource = dt_AllStages;
                            tabPlanStage.DataTextField = "PLNSTG_TITLE";
                            tabPlanStage.DataValueField = "PLNSTG_ID";
                            tabPlanStage.DataFieldID = "PLNSTG_ID";
                            tabPlanStage.DataBind();
                            tabPlanStage.SelectedIndex = _intTabIndex;
                            this.ViewState["TabSelectedIndex"] = _intTabIndex;
                        }
                    }
                    else
                    {
                        int _intTabIndex = 0;
                        for (int i = 0; i <= (dt_AllStages.Tables[0].Rows.Count - 1); i++)
                        {
                            if ((dt_AllStages.Tables[0].Rows[i]["PLNSTG_ID"] == null)
                           || (dt_AllStages.Tables[0].Rows[i]["PLNSTG_ID"].ToString() == ""))
                            {
                            }
                            else
                            {
                                if (_intStateId == Convert.ToInt32(dt_AllStages.Tables[0].Rows[i]["PLNSTG_ID"].ToString()))
                                {
                                    _intTabIndex = i;
                                    break;
                                }
                            }
                        }

                        tabPlanStage.DataSource = dt_AllStages;
                        tabPlanStage.DataTextField = "PLNSTG_TITLE";
                        tabPlanStage.DataValueField = "PLNSTG_ID";
                        tabPlanStage.DataFieldID = "PLNSTG_ID";
                        tabPlanStage.DataBind();
                        tabPlanStage.SelectedIndex = _intTabIndex;
                        this.ViewState["TabSelectedIndex"] = _intTabIndex;
                    }
                    // hPlanStageId mirrors the selected stage ID in a hidden input.
                    hPlanStageId.Value = tabPlanStage.SelectedTab.Value;
                }
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                if (ex.Message.ToString().Trim().Length > 60)
                {
                Utilities.SetMessage(lblMessage, ex.Message.ToString().Trim().Substring(0, 60), MessageType.Error);
                }
                else
                {
                    Utilities.SetMessage(lblMessage, ex.Message.ToString().Trim(), MessageType.Error);
                }
                return -1;
            }

            return 1;
        }

        /// <summary>
        /// Fetches the plan sections of a stage and binds them to RadGrid1. It then loads saved
        /// stage data, section results, comments, the first section's parameters and the assessor.
        /// </summary>
        private void RetrieveAssessmentSections(string _stageID)
        {
            TORSADEX.HR.HRIS.PERFORMANCE.CORE.IBLAssessmentPlanSection _IPerInformation = TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC.PerformanceBLFactory.GetAssesmentPlanSection();
            
            TORSADEX.HR.HRIS.CORE.IEnvelope _Envelope = new TORSADEX.HR.HRIS.CORE.Envelope();
            DataSet dt_AllSections ;

            _Envelope.SetMaster(_stageID);
            dt_AllSections = (DataSet)_IPerInformation.GetPlanSectionByStageID(_Envelope).GetMaster();

            // With RevAppraiserWeightage "1" and a reviewer stage, the first section's weightage
            // is replaced by the first section weightage of the supervisor's plan stage. A
            // supervisor stage ID of 0 leaves it unchanged.
            if (ConfigurationManager.AppSettings["RevAppraiserWeightage"] != null)
            {
                if (ConfigurationManager.AppSettings["RevAppraiserWeightage"].ToString() == "1")
                {
                    if (CheckStageForReviewerByPlnStgID(_stageID) == 1)
                    {
                        int _iPlanStgID = GetSupervisorPlnStgId();

                        if (_iPlanStgID != 0)
                        {
                            TORSADEX.HR.HRIS.PERFORMANCE.CORE.IBLAssessmentSection _IBLAssSec = TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC.PerformanceBLFactory.GetAssessmentSection();
                            DataSet dt_AssessmentSection = (DataSet)_IBLAssSec.GetSectionByPlnStageID(_iPlanStgID.ToString()).GetMaster();
                            if (dt_AssessmentSection.Tables[0].Rows.Count > 0)
                            {

                                dt_AllSections.Tables[0].Rows[0]["PLNSCT_WEIGHTAGE"] = dt_AssessmentSection.Tables[0].Rows[0]["PLNSCT_WEIGHTAGE"].ToString();

                            }
                        }
                    }
                }
            }

            
            DataTable DT1 = new DataTable();
            // The Rating column header shows the scale from the first section's PLNSCT_MAXRATING,
            // for example "Rating (1-5)" for 5. When decimal ratings are allowed ("1"), or there
            // are no sections, it is just "Rating".
            if (dt_AllSections != null && dt_AllSections.Tables[0].Rows.Count > 0)
            {
                string _MaxRating = dt_AllSections.Tables[0].Rows[0]["PLNSCT_MAXRATING"].ToString();
                DT1 = dt_AllSections.Tables[0];
                if (dt_AllSections.Tables[0].Rows[0]["PLNSCT_ALLOWRATINGINDEC"].ToString() == "1")
                {
                    grdParam.MasterTableView.Columns.FindByUniqueName("Rating").HeaderText = "Rating";
                }
                else
                {
                    grdParam.MasterTableView.Columns.FindByUniqueName("Rating").HeaderText = "Rating (1-" + _MaxRating + ")";
                }
            }
            else
            {
                grdParam.MasterTableView.Columns.FindByUniqueName("Rating").HeaderText = "Rating";
            }
            
            // The grid binds Tables[0] even when it is empty; an empty grid hides both the target
            // and parameter panels.
            RadGrid1.DataSource = dt_AllSections.Tables[0];
            RadGrid1.DataBind();
            string _AsmtSecId = "0";
            string _PlanSecId = "0";
            btnSaveEvaluation.Enabled = true;
            btnSubmit.Enabled = true;
            ParametersPanel.Visible = false;
            if (RadGrid1.Items.Count > 0)
            {
                // The first row is selected and its parameter grid loaded, so the page opens on
                // section 0.
                this.RetrieveParameterGrid(0);
                RadGrid1.Items[0].Selected = true;
            }
            else
            {
                TargetTemplatePanel.Visible = false;
                ParametersPanel.Visible = false;
            }
                // SectionID is read only after these calls, so any value they leave in ViewState
                // selects the saved parameters below.
                this.LoadSavedStage(_stageID);
                this.UpdateSectionResult();
                this.RetrieveComments();
            // Without a saved section ID, "0" is passed and parameters are fetched without an
            // assessment section.
            if (this.ViewState["SectionID"] != null && this.ViewState["SectionID"].ToString().Trim() != "")
            {
                _AsmtSecId = this.ViewState["SectionID"].ToString().Trim();
            }

            if (RadGrid1.Items.Count > 0) {
                _PlanSecId = ((GridEditableItem)(RadGrid1.Items[0]))["PLNSCT_ID"].Text;
            }
            
            RetrieveParameter(_PlanSecId, _AsmtSecId);
        
          // Called for its effect on ViewState AssessorID and lblAssessor.
          GetAssessor(_stageID);
        }

        /// <summary>
        /// Repeats the steps that follow binding in RetrieveAssessmentSections, without fetching or
        /// rebinding sections, so RadGrid1 must already hold the stage's sections.
        /// </summary>
        private void BindSections(string _stageID)
        {
            
            string _AsmtSecId = "0";
            string _PlanSecId = "0";
            btnSaveEvaluation.Enabled = true;
            btnSubmit.Enabled = true;
            ParametersPanel.Visible = false;
            if (RadGrid1.Items.Count > 0)
            {
                this.RetrieveParameterGrid(0);
                RadGrid1.Items[0].Selected = true;
            }
            else
            {
                TargetTemplatePanel.Visible = false;
                ParametersPanel.Visible = false;
            }
            this.LoadSavedStage(_stageID);
            this.UpdateSectionResult();
            this.RetrieveComments();
   
            if (this.ViewState["SectionID"] != null && this.ViewState["SectionID"].ToString().Trim() != "")
            {
                _AsmtSecId = this.ViewState["SectionID"].ToString().Trim();
            }

            if (RadGrid1.Items.Count > 0)
            {
                _PlanSecId = ((GridEditableItem)(RadGrid1.Items[0]))["PLNSCT_ID"].Text;
            }

            RetrieveParameter(_PlanSecId, _AsmtSecId);

            GetAssessor(_stageID);
        }

        /// <summary>
        /// Fetches the rating parameters of one plan section, passing the plan-section ID as master
        /// and the assessment-section ID as detail ("0" when none is saved). The grid is bound and
        /// shown only when rows come back; otherwise it keeps its previous data and visibility.
        /// </summary>
        private void RetrieveParameter(string _PlanSecId, string _AsmtSecId)
        {

            TORSADEX.HR.HRIS.PERFORMANCE.CORE.IBLAssessmentPaperParam _IPerInformation = TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC.PerformanceBLFactory.GetAssessmentPaperParam();
            
            TORSADEX.HR.HRIS.CORE.IEnvelope _Envelope = new TORSADEX.HR.HRIS.CORE.Envelope();
            _Envelope.SetMaster(_PlanSecId.ToString());
            _Envelope.SetDetail(_AsmtSecId.ToString());
            DataSet dt_AllSections = (DataSet)_IPerInformation.Assessment_GetPaperParamBySection(_Envelope).GetMaster();

            if (dt_AllSections.Tables[0].Rows.Count > 0)
            {
                grdParam.DataSource = dt_AllSections;
                grdParam.DataBind();
                grdParam.Visible = true;
            }
        }
    }
}
