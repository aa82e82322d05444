/*
 * Runs the page where an employee's assessment is rated and submitted stage by stage, for the
 * employee, plan, year, period and stage given in the query string. Page_Load fills the header and
 * binds the stage tabs, the section grid and the parameter grid. It then calls Save so the
 * assessment, stage and section rows exist before any rating is entered. State between postbacks
 * lives in ViewState (AssessmentID, StageID, SectionID, AssessorID and the rating and lock flags),
 * in Session["MaxRating"] and in Utilities properties. LoadSavedStage must run before the controls
 * are built, because it locks a stage by disabling the buttons that every save path checks.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;

namespace TORSADEX.HR.HRIS.UX
{
    /// <summary>
    /// Page code-behind deriving from BaseClass. The protected control fields below are matched to
    /// the markup by their IDs. Every value that must survive a postback is kept in ViewState,
    /// Session or Utilities, never in these fields.
    /// </summary>
    public class MyAssessment : BaseClass
    {
        private bool _bolShowMessage = true;
        /// <summary>
        /// Overwritten for every data row in grdParam_ItemDataBound with the active scale list plus
        /// a placeholder row, so it only carries data within that handler.
        /// </summary>
        private DataSet _parameter;

        protected System.Web.UI.WebControls.Image imgerror;
        protected System.Web.UI.WebControls.Image imgsuccess;
        protected Label lblMessage;
        protected HtmlImage imgsearch;
        protected LinkButton btnSubmit;
        protected HtmlImage imgedit;
        protected LinkButton btnSaveEvaluation;
        protected HtmlImage imgback;
        protected LinkButton btnBack;
        protected HtmlImage img1;
        protected LinkButton btnViewHistory;
        protected Label Label5;
        protected Label lblEmpCode;
        protected Label lblEmployee;
        protected Label Label1;
        protected Label lblJobPosition;
        protected Label Label2;
        protected Label lblDepartment;
        protected Label Label3;
        protected Label lblYear;
        protected Label Label4;
        protected Label lblDate;
        protected Label Label6;
        protected Label lblYearOfExp;
        protected Label Label7;
        protected Label lblLastStageScore;
        /// <summary>
        /// Hidden field holding the previous stage's raw score as text. PreviousStageScore writes
        /// it, and btnSubmit_Click reads it as the stage score when the section grid has no rows.
        /// An empty value means no usable previous score.
        /// </summary>
        protected HtmlInputHidden lbl_FinalStageScore;
        protected Label lbl_LastStagePercentage;
        protected Label Label8;
        protected Label lblCurrentStatus;
        protected Label Label9;
        protected Label lblAssessor;
        /// <summary>
        /// Each tab's Value is a plan stage ID and its Text the stage title. LoadSavedStage,
        /// PreviousStageScore, CheckStageForSelfAssessment and CheckStageMultiReviews find the
        /// current stage by comparing this title, trimmed and lower-cased, with PLNSTG_TITLE
        /// values, so two stages with the same title cannot be told apart.
        /// </summary>
        protected RadTabStrip tabPlanStage;
        protected RadGrid RadGrid1;
        protected Panel ParametersPanel;
        protected RadGrid grdParam;
        protected Panel TargetTemplatePanel;
        /// <summary>
        /// Only one of the two target controls is visible at a time, chosen on first load from a
        /// system parameter. RetrieveParameterGrid checks Visible to decide which one to fill, and
        /// Visible persists across postbacks in view state.
        /// </summary>
        protected pem.DefineTargetUserControl DefineTargetUserControl1;
        protected pem.DefineTargetUCddw DefineTargetUCddw;
        protected Panel pnlSummary;
        protected RadGrid grdComments;

        #region Events Handler
        /// <summary>
        /// Set the Menu , ConetntPlace Holder visibility ,Page Title
        /// and Call the Required Methods for Populating the Controls
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Message controls are reset on every request, so each handler starts with no icon and
            // an empty information message and shows only what it sets itself. The rest of the
            // setup runs only on the first request; postbacks rely on ViewState and on the
            // handlers below to refresh the grids.
            SystemParameters _sysPara = new SystemParameters();
            string _strEnableDDLORDecimal = "";
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", MessageType.Information);
            if (!Page.IsPostBack)
            {
                // A null, blank or "no" value (any case) of AllowDropDownInT&A shows
                // DefineTargetUserControl1; any other value, such as "Yes", shows
                // DefineTargetUCddw. UpdateSectionResult reads the same parameter but treats a
                // blank value like "Yes" when it formats results.
                _strEnableDDLORDecimal = _sysPara.GetSysParms("AllowDropDownInT&A");
                if (_strEnableDDLORDecimal == null || _strEnableDDLORDecimal.Trim() == "" || _strEnableDDLORDecimal.Trim().ToLower() == "No".ToLower())
                {
                    DefineTargetUserControl1.Visible = true;
                    DefineTargetUCddw.Visible = false;
                }
                else
                {
                    DefineTargetUserControl1.Visible = false;
                    DefineTargetUCddw.Visible = true;
                }
                // MaxRating starts at "0" and is replaced by the selected section's
                // PLNSCT_MAXRATING in RetrieveParameterGrid. SaveParameters uses it as the upper
                // bound and divisor for text-box ratings.
                Session["MaxRating"] = "0";
                OnLoad();
                // AssessmentID "0" means no assessment row exists yet. RetrieveAssessment replaces
                // it with ASM_ID when one is found, and Save or LoadSectionFromTargetTemplate
                // insert a new row while it is still "0". ProectParameters "No" marks the stage as
                // editable until LoadSavedStage decides otherwise.
                ViewState["AssessmentID"] = "0";
                ViewState["ProectParameters"] = "No";
                // RetrieveAssessment returns 1 even when no assessment row matches and -1 only
                // when it threw. The setup below is therefore skipped only on a failed lookup, for
                // example an unparsable join date or a non-numeric plan.
                if (RetrieveAssessment() > 0)
                {
                    RetrieveAssessmentStages();
                    // STGID is dereferenced without a null check and Page_Load has no catch, so a
                    // request without it fails outright. On first load RadGrid1 has no items until
                    // the DataBind below creates them, so the item-dependent steps in
                    // RetrieveAssessmentSections find none. BindSections repeats those steps once
                    // the section rows exist.
                    RetrieveAssessmentSections(Request.QueryString["STGID"].ToString());
                    RadGrid1.DataBind();
                    BindSections(Request.QueryString["STGID"].ToString());
                    RetrieveComments();
                    // Fills the previous-stage labels and the hidden score field now that the
                    // selected tab and AssessmentID are known.
                    PreviousStageScore();
                    _bolShowMessage = false;
                    // Save runs on every first load, so just opening an editable stage creates the
                    // assessment and stage rows, and through SaveSections the section rows, with
                    // zero scores. It returns at once when LoadSavedStage has disabled the
                    // buttons.
                    Save();
                    if (RadGrid1.Items.Count > 0)
                    {
                        // The first section is selected and resolved to its saved ASMSCT_ID in
                        // ViewState SectionID. SaveSections reads RadGrid1.SelectedItems[0], so
                        // the selection must be made before that call. SaveSections inserts a
                        // section row only while SectionID is still null.
                        RadGrid1.Items[0].Selected = true;
                        GetSelectedSectionID(((GridEditableItem)RadGrid1.Items[0])["PLNSCT_ID"].Text);
                        SaveSections();
                    }
                    _bolShowMessage = true;
                }
            }
        }
        /// <summary>
        /// Looks up who must assess this employee at the given plan stage and compares that person
        /// with the signed-in user's employee ID. When they match it returns 1 and stores the
        /// assessor's EMP_ID in ViewState AssessorID. It returns -2 when another employee is
        /// assigned (name shown, AssessorID cleared), and -1 when no row or no first name comes
        /// back. LoadSavedStage locks the stage on either negative result, and new stage rows take
        /// their assessor from AssessorID.
        /// </summary>
        private int GetAssessor(string _StageId)
        {
            IBLAssessmentStage _BLAssessmentPlanStage = PerformanceBLFactory.GetAssessmentStage();
            DataSet _dsModuleInfo = new DataSet();
            string _EmployeeId;
            string _userID;
            string _strYear;
            string _Plan;
            string _CurrAssessorID;
            // The c, p and Year query values are required; calling ToString on a missing key
            // throws before any lookup is made.
            _EmployeeId = Request.QueryString["c"].ToString();
            _Plan = Request.QueryString["p"].ToString();
            _strYear = Request.QueryString["Year"].ToString();
            _userID = CommonMethods.UserContext.UserID;
            _dsModuleInfo = (_BLAssessmentPlanStage.GetAssessorIDByStageID(_EmployeeId, _Plan, _StageId, _strYear,_userID)).GetMaster() as DataSet;
            if (_dsModuleInfo.Tables.Count > 0 && _dsModuleInfo.Tables[0].Rows.Count > 0)
            {
                _CurrAssessorID = CommonMethods.UserContext.EmployeeID;
                if (_dsModuleInfo.Tables[0].Rows[0]["EMP_FIRSTNAME"] == null || _dsModuleInfo.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString() == "")
                {
                    ViewState["AssessorID"] = null;
                    lblAssessor.Text = "";
                    return -1;
                }
                else
                {
                    if (_dsModuleInfo.Tables[0].Rows[0]["EMP_ID"] != null || _dsModuleInfo.Tables[0].Rows[0]["EMP_ID"].ToString() != "")
                    {
                        // The match is an exact, case-sensitive string comparison of the user
                        // context's employee ID with EMP_ID. Any difference in padding or case
                        // counts as another assessor and yields -2.
                        if (_CurrAssessorID != _dsModuleInfo.Tables[0].Rows[0]["EMP_ID"].ToString())
                        {
                            ViewState["AssessorID"] = null;
                            lblAssessor.Text = _dsModuleInfo.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString();
                            return -2;
                        }
                    }
                    ViewState["AssessorID"] = _dsModuleInfo.Tables[0].Rows[0]["EMP_ID"].ToString();
                    lblAssessor.Text = _dsModuleInfo.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString();
                }
            }
            else
            {
                ViewState["AssessorID"] = null;
                lblAssessor.Text = "";
                return -1;
            }
            return 1;
        }

        /// <summary>
        /// Set the Title of the Page , Show and hide the buttons , menu and title region
        /// </summary>
        private void OnLoad()
        {
            // The master page must contain controls with the IDs contenttitle and contentcolumn;
            // otherwise FindControl returns null and the property assignments throw.
            HtmlGenericControl _contenthead = (HtmlGenericControl)Master.FindControl("contenttitle"); _contenthead.InnerText = "Assessments";
            HtmlGenericControl _contenttitle = (HtmlGenericControl)Master.FindControl("contentcolumn"); _contenttitle.Visible = true;

            // S is parsed with int.Parse, so a missing or non-numeric value throws here during the
            // first load. The other numbers are passed to UXUtilities unchanged.
            UXUtilities.ShowMenus(Master, 7, int.Parse(Request.QueryString["S"].ToString()), 11);
            UXUtilities.ShowGroups(Master, 7);
        }

        #endregion

        #region Retrieve and Rebind Controls

        private int RetrieveAssessment()
        {
            // Loads the assessment header for the employee, plan, year and period in the query
            // string and copies the first row into the labels and ViewState AssessmentID. It
            // returns 1 whether or not a row was found. Any exception, including a non-numeric p
            // or PeriodId, is shown as an error of at most 60 characters and returns -1.
            IBLAssessment _BLAssessment = PerformanceBLFactory.GetAssessment();
            AssessmentSchema objSchema = new AssessmentSchema();
            IEnvelope _Envelop = new Envelope();
            DataSet _dsModuleInfo = new DataSet();

            try
            {
                objSchema.EmployID =Request.QueryString["c"].ToString();
                objSchema.PlanID = Convert.ToInt32(Request.QueryString["p"].ToString());
                objSchema.AssessmentYear = Request.QueryString["Year"];
                objSchema.PeriodId =Convert.ToInt32(Request.QueryString["PeriodId"].ToString());
                _Envelop.SetMaster(objSchema);
                _dsModuleInfo = _BLAssessment.GetAssessByPlanCndYear(_Envelop).GetMaster() as DataSet;

                if (_dsModuleInfo.Tables.Count > 0)
                {
                    if (_dsModuleInfo.Tables[0].Rows.Count > 0)
                    {
                        // A blank ASM_ID means the employee is listed for the plan but no
                        // assessment has been saved. Storing "0" keeps Save's insert path active.
                        if (_dsModuleInfo.Tables[0].Rows[0]["ASM_ID"] == null || _dsModuleInfo.Tables[0].Rows[0]["ASM_ID"].ToString() == "")
                        {
                            ViewState["AssessmentID"] = "0";
                        }
                        else
                        {
                            ViewState["AssessmentID"] = _dsModuleInfo.Tables[0].Rows[0]["ASM_ID"].ToString();
                        }
                        if (_dsModuleInfo.Tables[0].Rows[0]["Assesse_Name"] == null || _dsModuleInfo.Tables[0].Rows[0]["Assesse_Name"].ToString() == "")
                        {
                            lblEmployee.Text = "";
                        }
                        else
                        {
                            lblEmployee.Text = _dsModuleInfo.Tables[0].Rows[0]["Assesse_Name"].ToString();
                            // The employee code is filled only when a name is present, so it keeps
                            // its markup text when the name is blank.
                            lblEmpCode.Text = _dsModuleInfo.Tables[0].Rows[0]["Assesse_Code"].ToString();
                        }
                        if (_dsModuleInfo.Tables[0].Rows[0]["ASM_DATE"] == null || _dsModuleInfo.Tables[0].Rows[0]["ASM_DATE"].ToString() == "")
                        {
                            // Without ASM_DATE the assessment has not been saved, so the current
                            // year and today's date are shown in place of stored values.
                            lblYear.Text = DateTime.Today.Year.ToString();
                            lblDate.Text = DateTime.Now.ToString("dd/MM/yyyy");
                        }
                        else
                        {
                            lblYear.Text = _dsModuleInfo.Tables[0].Rows[0]["ASM_YEAR"].ToString();
                            // The stored date is round-tripped through a string.
                            // Convert.ToDateTime therefore parses it with the current culture
                            // before it is reformatted as day/month/year.
                            lblDate.Text = (Convert.ToDateTime(_dsModuleInfo.Tables[0].Rows[0]["ASM_DATE"].ToString())).ToString("dd/MM/yyyy");
                        }
                        if (_dsModuleInfo.Tables[0].Rows[0]["JD_TITLE"] == null || _dsModuleInfo.Tables[0].Rows[0]["JD_TITLE"].ToString() == "")
                        {
                            lblJobPosition.Text = "";
                        }
                        else
                        {
                            lblJobPosition.Text = _dsModuleInfo.Tables[0].Rows[0]["JD_TITLE"].ToString();
                        }
                        if (_dsModuleInfo.Tables[0].Rows[0]["DPT_TITLE"] == null || _dsModuleInfo.Tables[0].Rows[0]["DPT_TITLE"].ToString() == "")
                        {
                            lblDepartment.Text = "";
                        }
                        else
                        {
                            lblDepartment.Text = _dsModuleInfo.Tables[0].Rows[0]["DPT_TITLE"].ToString();
                        }
                        // EMP_JOINDATE must be a parsable date. A blank value throws
                        // FormatException, which the catch below turns into an error message and a
                        // -1 result, skipping the rest of Page_Load's setup.
                        DateTime _JointDate = Convert.ToDateTime(_dsModuleInfo.Tables[0].Rows[0]["EMP_JOINDATE"].ToString());
                        DateTime currentDate = System.DateTime.Today;
                        // Whole years of service are the elapsed days divided by 365 with integer
                        // division, ignoring leap days. For example, 1000 days gives 2 and 729
                        // days gives 1.
                        lblYearOfExp.Text = (((currentDate - _JointDate).Days) / 365).ToString();
                        // Keeps the assessment year for later requests; HRAction writes it into
                        // the generated HR action.
                        Utilities.Year = _dsModuleInfo.Tables[0].Rows[0]["ASM_YEAR"].ToString();
                    }
                }
            }
            catch (Exception _Exception)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                // Only the first 60 characters of a long message are shown: a 75-character message
                // is cut to 60, while a 40-character one is shown whole.
                if (_Exception.Message.ToString().Trim().Length > 60)
                    Utilities.SetMessage(lblMessage, _Exception.Message.ToString().Trim().Substring(0, 60), MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, _Exception.Message.ToString().Trim(), MessageType.Error);
                return -1;
            }
            return 1;
        }
        /// <summary>
        /// Retrieve the Stages and Populate the Tab Strip
        /// </summary>
        private int RetrieveAssessmentStages()
        {
            // Binds the stage tabs to the plan stages of this employee's assessment schedule and
            // selects the tab whose PLNSTG_ID equals STGID. Returns 0 when p or STGID is blank, -1
            // after showing an error, and 1 otherwise.
            IBLAssessmentPlanStage _BLAssessmentPlanStage = PerformanceBLFactory.GetAssessmentPlaneStage();
            AssessmentSchema objSchema = new AssessmentSchema();
            IEnvelope _IEnvelope = new Envelope();
            DataView dvView = new DataView(); 
            // These assignments sit outside the try, so a missing or non-numeric p or PeriodId
            // throws to Page_Load instead of producing -1.
            objSchema.EmployID = Request.QueryString["c"].ToString();
            objSchema.PlanID = Convert.ToInt32(Request.QueryString["p"].ToString());
            objSchema.AssessmentYear = Request.QueryString["Year"];
            objSchema.PeriodId = Convert.ToInt32(Request.QueryString["PeriodId"].ToString());
            int _TabNo;
            int _PlanID;
            int _StageID;
            try
            {
                if (Request.QueryString["p"] == null || Request.QueryString["p"].ToString().Trim() == "")
                {
                    return 0;
                }
                if (Request.QueryString["STGID"] == null || Request.QueryString["STGID"].ToString().Trim() == "")
                {
                    return 0;
                }
                _PlanID = Convert.ToInt32(Request.QueryString["p"].ToString());
                _StageID = Convert.ToInt32(Request.QueryString["STGID"].ToString());
                
                _IEnvelope.SetMaster(objSchema);
                DataSet _dsModuleInfo = (DataSet)(_BLAssessmentPlanStage.GetPlanStagesFromAsmntSch(_IEnvelope).GetMaster());

                if (_dsModuleInfo.Tables.Count > 0 && _dsModuleInfo.Tables[0].Rows.Count > 0)
                {
                    // Finds the row index of STGID, skipping rows with an empty PLNSTG_ID. With
                    // stages 10, 12 and 15 and STGID 12, the loop breaks at index 1. If nothing
                    // matches, _TabNo ends equal to the row count, one past the last tab.
                    for (_TabNo = 0; _TabNo <= _dsModuleInfo.Tables[0].Rows.Count - 1; _TabNo++)
                    {
                        if (_dsModuleInfo.Tables[0].Rows[_TabNo]["PLNSTG_ID"] == null || _dsModuleInfo.Tables[0].Rows[_TabNo]["PLNSTG_ID"].ToString() == "")
                        {
                        }
                        else
                        {
                            if (_StageID == Convert.ToInt32(_dsModuleInfo.Tables[0].Rows[_TabNo]["PLNSTG_ID"].ToString()) )
                            {
                                break;
                            }
                        }
                    }

                    // Tab text comes from PLNSTG_TITLE and tab value from PLNSTG_ID. Later calls
                    // pass the value as the plan stage ID and match stages by the text.
                    tabPlanStage.DataSource = _dsModuleInfo;
                    tabPlanStage.DataTextField = "PLNSTG_TITLE";
                    tabPlanStage.DataValueField = "PLNSTG_ID";
                    tabPlanStage.DataFieldID = "PLNSTG_ID";
                    tabPlanStage.DataBind();
                    tabPlanStage.SelectedIndex = _TabNo;
                    ViewState["TabSelectedIndex"] = _TabNo;
                }
            }
            catch (Exception _Exception)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                if (_Exception.Message.ToString().Trim().Length > 60)
                    Utilities.SetMessage(lblMessage, _Exception.Message.ToString().Trim().Substring(0, 60), MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, _Exception.Message.ToString().Trim(), MessageType.Error);
                return -1;
            }
            return 1;
        }

        /// <summary>
        /// Sets RadGrid1's data source to the plan sections of the given stage and rebuilds
        /// everything that depends on the stage: lock state, section results, comments, the first
        /// section's parameter grid and the assessor. The buttons are enabled before LoadSavedStage
        /// runs so that LoadSavedStage alone decides whether they end up disabled; reversing the
        /// order would leave a locked stage editable. Callers bind RadGrid1 afterwards.
        /// </summary>
        private void RetrieveAssessmentSections(string _stageID)
        {
            IBLAssessmentPlanSection _BLPlanSection = PerformanceBLFactory.GetAssesmentPlanSection();
            IEnvelope _IEnvelope;
            _IEnvelope = new Envelope();
            // The stage ID string itself is the envelope's master value here, not a schema object.
            _IEnvelope.SetMaster (_stageID);
            DataSet _dsModuleInfo = (DataSet)(_BLPlanSection.GetPlanSectionByStageID(_IEnvelope).GetMaster());
            RadGrid1.DataSource = _dsModuleInfo;

            string _SectionID = "0";
            string _PlanSectID = "0";

            btnSaveEvaluation.Enabled = true;
            btnSubmit.Enabled = true;
            ParametersPanel.Visible = false;

            if (RadGrid1.Items.Count > 0)
            {
                RetrieveParameterGrid(0);
                RadGrid1.Items[0].Selected = true;
            }
            else
            {
                TargetTemplatePanel.Visible = false;
                ParametersPanel.Visible = false;
            }

            // LoadSavedStage also sets ViewState StageID for this stage. UpdateSectionResult and
            // GetSelectedSectionID need it and do nothing useful while it is null.
            LoadSavedStage(_stageID);
            UpdateSectionResult();
            RetrieveComments();
            // SectionID is whatever the last GetSelectedSectionID call stored, or "0" when there
            // is none. A section not yet saved is therefore bound without saved values.
            if (ViewState["SectionID"] != null && ViewState["SectionID"].ToString().Trim() != "")
            {
                _SectionID = ViewState["SectionID"].ToString().Trim();
            }
            if (RadGrid1.Items.Count > 0)
            {
                _PlanSectID = ((GridEditableItem)RadGrid1.Items[0])["PLNSCT_ID"].Text.ToString();
            }
            RetrieveParameter(_PlanSectID, _SectionID);
            // Called again to refresh lblAssessor and ViewState AssessorID for this stage, after
            // LoadSavedStage has already used its result for the lock decision.
            GetAssessor(_stageID);
        }

        /// <summary>
        /// Assessor And Employee
        /// </summary>
        private void BindSections(string _stageID)
        {
            // Repeats the section-dependent steps of RetrieveAssessmentSections without fetching
            // the data source again. Page_Load calls it after RadGrid1.DataBind, when
            // RadGrid1.Items holds the real section rows.
            string _SectionID = "0";
            string _PlanSectID = "0";

            btnSaveEvaluation.Enabled = true;
            btnSubmit.Enabled = true;
            ParametersPanel.Visible = false;

            if (RadGrid1.Items.Count > 0)
            {
                RetrieveParameterGrid(0);
                RadGrid1.Items[0].Selected = true;
            }
            else
            {
                TargetTemplatePanel.Visible = false;
                ParametersPanel.Visible = false;
            }

            LoadSavedStage(_stageID);
            UpdateSectionResult();
            RetrieveComments();
            if (ViewState["SectionID"] != null && ViewState["SectionID"].ToString().Trim() != "")
            {
                _SectionID = ViewState["SectionID"].ToString().Trim();
            }
            if (RadGrid1.Items.Count > 0)
            {
                _PlanSectID = ((GridEditableItem)RadGrid1.Items[0])["PLNSCT_ID"].Text.ToString();
            }
            RetrieveParameter(_PlanSectID, _SectionID);
            GetAssessor(_stageID);
        }

        /// <summary>
        /// Retrieve the Parameters and Populate the Grid
        /// </summary>
        private void RetrieveParameter(string _PlanSecId, string _AsmtSecId)
        {
            // Binds grdParam to the paper parameters of a plan section, with the plan section ID
            // as master and the saved assessment section ID ("0" when none) as detail. DataBind
            // raises grdParam_ItemDataBound for each row, which reads ViewState DecimalRating,
            // PercentRating and ProectParameters. Those flags must therefore be set before this
            // call, and the rebuilt rows start from their default ratings.
            IBLAssessmentPaperParam _BLAssessmentParam = PerformanceBLFactory.GetAssessmentPaperParam();
            IEnvelope _IEnvelope = new Envelope();
            _IEnvelope.SetMaster(_PlanSecId.ToString());
            _IEnvelope.SetDetail(_AsmtSecId.ToString());
            DataSet _dsModuleInfo = (DataSet)(_BLAssessmentParam.Assessment_GetPaperParamBySection(_IEnvelope).GetMaster()); grdParam.DataSource = _dsModuleInfo;
            grdParam.DataBind(); grdParam.Visible = true;
        }

        /// <summary>
        /// To retrieve the parameter Grid for selected section 
        /// </summary>
        private void RetrieveParameterGrid(int _ItemIndex)
        {
            // Loads the section at the given RadGrid1 row. Its rating settings go into Session and
            // ViewState. Then either a target control is filled (ENTREF_ID 1 or 3), or grdParam is
            // bound and filled from saved ratings, falling back to the previous stage's ratings.
            // Errors are shown as a message of at most 60 characters rather than thrown.
            string _EmpCode, _Year;
            string __PlanSecID;
            string _SectionID = "0";
            int _SelfAssess;
            int intEnable = 0;
            int _MultiReviewTab=0;
            double Rating = 0;
            double TotalWeightage = 0;
   
            _EmpCode = Request.QueryString["c"].ToString();
            _Year = Request.QueryString["Year"];
            // Both helpers match the selected tab's title against the plan's stages. The first
            // returns 0 or 1; the second returns the stage's SUPLVL_ID or 0.
            _SelfAssess = CheckStageForSelfAssessment();
            _MultiReviewTab=CheckStageMultiReviews();
            try
            {
                // This variable holds the section title, not an ID; CopyRatingFromPreviousStage
                // uses it to match the previous stage's section by title.
                __PlanSecID = ((GridEditableItem)RadGrid1.Items[_ItemIndex])["PLNSCT_TITLE"].Text.ToString().Trim();
                // RadGrid renders an empty bound cell as "&nbsp;", so each cell check treats that
                // text like an empty string.
                if (((GridEditableItem)RadGrid1.Items[_ItemIndex])["PLNSCT_MAXRATING"].Text == null || ((GridEditableItem)RadGrid1.Items[_ItemIndex])["PLNSCT_MAXRATING"].Text.Trim() == "" || ((GridEditableItem)RadGrid1.Items[_ItemIndex])["PLNSCT_MAXRATING"].Text.Trim() == "&nbsp;")
                {
                    Session["MaxRating"] = "0";
                }
                else
                {
                    Session["MaxRating"] = ((GridEditableItem)RadGrid1.Items[_ItemIndex])["PLNSCT_MAXRATING"].Text.Trim();
                }
                // PercentRating becomes "1" when the section has any PLNSCT_PRCNTRATING value and
                // "" otherwise. With "1", the percentage text box becomes the input and the
                // drop-down follows it.
                if (((GridEditableItem)RadGrid1.Items[_ItemIndex])["PLNSCT_PRCNTRATING"].Text == null || ((GridEditableItem)RadGrid1.Items[_ItemIndex])["PLNSCT_PRCNTRATING"].Text.Trim() == "" || ((GridEditableItem)RadGrid1.Items[_ItemIndex])["PLNSCT_PRCNTRATING"].Text.Trim() == "&nbsp;")
                {
                    ViewState["PercentRating"] = "";
                }
                else
                {
                    ViewState["PercentRating"] = "1";
                }
                // DecimalRating becomes "1" when PLNSCT_ALLOWRATINGINDEC is present and not "0".
                // In every method that reads it, "1" selects the drop-down list of scale values
                // and "0" the numeric text box. intEnable mirrors the flag for the target
                // controls.
                if (((GridEditableItem)RadGrid1.Items[_ItemIndex])["PLNSCT_ALLOWRATINGINDEC"].Text == null || ((GridEditableItem)RadGrid1.Items[_ItemIndex])["PLNSCT_ALLOWRATINGINDEC"].Text.ToString().Trim() == "" || ((GridEditableItem)RadGrid1.Items[_ItemIndex])["PLNSCT_ALLOWRATINGINDEC"].Text.ToString().Trim() == "&nbsp;" || ((GridEditableItem)RadGrid1.Items[_ItemIndex])["PLNSCT_ALLOWRATINGINDEC"].Text.ToString().Trim() == "0")
                {
                    intEnable = 0;
                    ViewState["DecimalRating"] = "0";
                }
                else
                {
                    intEnable = 1;
                    ViewState["DecimalRating"] = "1";
                }

                if (((GridEditableItem)RadGrid1.Items[_ItemIndex])["PLNSCT_TNARATE_DECIMAL"].Text == null ||
                    ((GridEditableItem)RadGrid1.Items[_ItemIndex])["PLNSCT_TNARATE_DECIMAL"].Text.ToString().Trim() == "" ||
                    ((GridEditableItem)RadGrid1.Items[_ItemIndex])["PLNSCT_TNARATE_DECIMAL"].Text.ToString().Trim() == "&nbsp;" ||
                    ((GridEditableItem)RadGrid1.Items[_ItemIndex])["PLNSCT_TNARATE_DECIMAL"].Text.ToString().Trim() == "0")
                {
                    ViewState["PLNSCT_TNARATE_DECIMAL"] = "0";
                }
                else
                {
                    ViewState["PLNSCT_TNARATE_DECIMAL"] = "1";
                }

                // ENTREF_ID "1" and "3" sections are rated through a target control instead of
                // grdParam. Both fill the same visible control and differ only in Utilities.Title:
                // the query year for "1" and the following year for "3". GetObjectiveScoreByEmpID
                // later reads that value as the year.
                if (((GridEditableItem)RadGrid1.Items[_ItemIndex])["ENTREF_ID"].Text == "1")
                {
                    if (!TargetTemplatePanel.Visible)
                    {
                        TargetTemplatePanel.Visible = true;
                    }
                    ParametersPanel.Visible = false;
                    if (DefineTargetUserControl1.Visible)
                    {
                        // The full control also takes the plan ID and the multi-review level from
                        // CheckStageMultiReviews; the drop-down variant takes only the first five
                        // values.
                        DefineTargetUserControl1.SetValues(_EmpCode, _Year, _SelfAssess, "Current", intEnable, 
                            Convert.ToInt32(Request.QueryString["p"].ToString()), _MultiReviewTab);
                        DefineTargetUserControl1.Retrieve();
                    }
                    else if (DefineTargetUCddw.Visible)
                    {
                        DefineTargetUCddw.SetValues(_EmpCode, _Year, _SelfAssess, "Current", intEnable);
                        DefineTargetUCddw.Retrieve();
                    }
                    Utilities.Title = _Year;
                }
                else if (((GridEditableItem)RadGrid1.Items[_ItemIndex])["ENTREF_ID"].Text == "3")
                {
                    if (!TargetTemplatePanel.Visible)
                    {
                        TargetTemplatePanel.Visible = true;
                    }
                    ParametersPanel.Visible = false;
                    if (DefineTargetUserControl1.Visible)
                    {
                        DefineTargetUserControl1.SetValues(_EmpCode, _Year, _SelfAssess, "Current", intEnable,
                            Convert.ToInt32(Request.QueryString["p"].ToString()), _MultiReviewTab);
                        DefineTargetUserControl1.Retrieve();
                    }
                    else if (DefineTargetUCddw.Visible)
                    {
                        DefineTargetUCddw.SetValues(_EmpCode, _Year, _SelfAssess, "Current", intEnable);
                        DefineTargetUCddw.Retrieve();
                    }
                    // The query year must be numeric here; a non-numeric Year throws and is
                    // reported by the catch below.
                    Utilities.Title = (Convert.ToInt32(_Year) + 1).ToString();
                }
                else
                {
                    TargetTemplatePanel.Visible = false;
                    ParametersPanel.Visible = true;

                    IEnvelope _IEnvelope = new Envelope();
                    // ParamSaved is cleared here and set to "Saved" only when stored parameter
                    // rows exist for the section.
                    ViewState["ParamSaved"] = null;
                    // Resolves the plan section to its saved ASMSCT_ID. This needs ViewState
                    // StageID from LoadSavedStage, and leaves SectionID null when the stage or
                    // section has no row.
                    GetSelectedSectionID(((GridEditableItem)RadGrid1.Items[_ItemIndex])["PLNSCT_ID"].Text);

                    if (ViewState["SectionID"] != null && ViewState["SectionID"].ToString().Trim() != "")
                    {
                        _SectionID = ViewState["SectionID"].ToString().Trim();
                    }
                    ViewState["PlanSectionID"] = ((GridEditableItem)RadGrid1.Items[_ItemIndex])["PLNSCT_ID"].Text;
                    RetrieveParameter(((GridEditableItem)RadGrid1.Items[_ItemIndex])["PLNSCT_ID"].Text.ToString(), _SectionID);

                    if (ViewState["SectionID"] != null && ViewState["SectionID"].ToString().Trim() != "")
                    {
                        IBLAssessmentParam _BLAssessmentParam = (IBLAssessmentParam)PerformanceBLFactory.GetAssessmentParam();
                        AssessmentParamSchema _Schema = new AssessmentParamSchema();
                        _Schema.AssessmentSectionID = Convert.ToInt32(ViewState["SectionID"].ToString());
                        _IEnvelope.SetMaster(_Schema);
                        DataSet _dsParameter = (DataSet)(_BLAssessmentParam.GetAssessmentParamBySectionID(_IEnvelope).GetMaster());

                        if (_dsParameter.Tables.Count > 0 && _dsParameter.Tables[0].Rows.Count > 0)
                        {
                            ViewState["ParamSaved"] = "Saved";

                            // The totals only decide whether any nonzero rating was saved.
                            // Sections created by Save start with zero scores, so three saved
                            // parameters scored 0, 0 and 0 give a Rating of 0, and the ratings are
                            // copied from the previous stage instead.
                            for (int _Cnt = 0; _Cnt <= _dsParameter.Tables[0].Rows.Count - 1; _Cnt++)
                            {
                                if (_dsParameter.Tables[0].Rows[_Cnt]["ASMPRM_Score"] != null && _dsParameter.Tables[0].Rows[_Cnt]["ASMPRM_Score"].ToString() != "")
                                {
                                    Rating = Rating + Convert.ToDouble(_dsParameter.Tables[0].Rows[_Cnt]["ASMPRM_Score"].ToString());
                                }
                                if (_dsParameter.Tables[0].Rows[_Cnt]["ASMPRM_PRCNTSCORE"] != null && _dsParameter.Tables[0].Rows[_Cnt]["ASMPRM_PRCNTSCORE"].ToString() != "")
                                {
                                    TotalWeightage = TotalWeightage + Convert.ToDouble(_dsParameter.Tables[0].Rows[_Cnt]["ASMPRM_PRCNTSCORE"].ToString());
                                }
                            }
                            if (Rating > 0 || TotalWeightage > 0)
                            { 
                            for (int _Cnt = 0; _Cnt <= grdParam.Items.Count - 1; _Cnt++)
                            {
                                if (grdParam.Items[_Cnt] != null)
                                {                                    
                                    GridDataItem _item = (GridDataItem)grdParam.Items[_Cnt];
                                    DropDownList _drpRating = (DropDownList)((GridEditableItem)_item)["Rating"].FindControl("drpRating");
                                    RadNumericTextBox TxtPrcRating = ((GridEditableItem)_item)["ASTPPRPARM_WEIGHTAGE"].FindControl("txt_PrcntRating") as RadNumericTextBox;
                                    for (int _CntInner = 0; _CntInner <= _dsParameter.Tables[0].Rows.Count - 1; _CntInner++)
                                    {
                                        // A grid row and a saved row match on AstPprParm_Id; every
                                        // saved row is checked against every grid row.
                                        if (Convert.ToInt32(((GridEditableItem)grdParam.Items[_Cnt])["AstPprParm_Id"].Text) == Convert.ToInt32(_dsParameter.Tables[0].Rows[_CntInner]["AstPprParm_Id"].ToString().ToLower()))
                                        {
                                            // Convert.ToInt32 rounds the stored score to the
                                            // nearest whole number, with halves going to the even
                                            // neighbour, so 3.5 selects 4 and 2.5 selects 2. The
                                            // value must exist among the drop-down's scale values;
                                            // otherwise setting SelectedValue throws and the catch
                                            // below reports it.
                                            if (intEnable == 1 || ViewState["PercentRating"].ToString() == "1")
                                            {
                                                _drpRating = (DropDownList)((GridEditableItem)_item)["Rating"].FindControl("drpRating");
                                                _drpRating.SelectedValue = Convert.ToInt32(_dsParameter.Tables[0].Rows[_CntInner]["ASMPRM_Score"]).ToString();
                                            }
                                            else
                                            {
                                                RadNumericTextBox _TxtRating = (RadNumericTextBox)((GridEditableItem)_item)["Rating"].FindControl("txt_DecimalRating");
                                                _TxtRating.Text = Convert.ToDecimal(_dsParameter.Tables[0].Rows[_CntInner]["ASMPRM_Score"]).ToString();
                                            }
                                            // The percentage box is filled only for a positive
                                            // stored percentage, so a zero leaves the value set
                                            // when the row was bound.
                                            if (_dsParameter.Tables[0].Rows[_CntInner]["ASMPRM_PRCNTSCORE"] != null && _dsParameter.Tables[0].Rows[_CntInner]["ASMPRM_PRCNTSCORE"].ToString() != "" && Convert.ToDouble(_dsParameter.Tables[0].Rows[_CntInner]["ASMPRM_PRCNTSCORE"]) > 0)
                                            {
                                                TxtPrcRating.Text = _dsParameter.Tables[0].Rows[_CntInner]["ASMPRM_PRCNTSCORE"].ToString();
                                            }
                                        }
                                        }
                                }
                            }
                            }
                            else
                            {
                                // Saved rows exist but all of them are zero, so the previous
                                // stage's ratings are offered as a starting point.
                                CopyRatingFromPreviousStage(__PlanSecID);
                            }
                        }
                        else
                        {
                            CopyRatingFromPreviousStage(__PlanSecID);
                        }
                    }
                    else
                    {
                        CopyRatingFromPreviousStage(__PlanSecID);
                    }
                }
            }
            catch (Exception _Exception)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                if (_Exception.Message.Trim().ToString().Length < 60)
                    Utilities.SetMessage(lblMessage, _Exception.Message.ToString(), MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, _Exception.Message.Substring(0, 60), MessageType.Error);
            }
        }

        /// <summary>
        /// Retrieve the comments and Populate the Comments Grid
        /// </summary>
        public int RetrieveComments()
        {
            // Rebinds the comments grid for ViewState AssessmentID, using "0" when it is null.
            // Always returns 1.
            IBLAssessmentComments _BLAsssessmntComments = PerformanceBLFactory.GetAssessmentComments();
            IEnvelope _Envelope = new Envelope();
            AssessmentCommentsSchema _Schema = new AssessmentCommentsSchema();
            _Schema.AssessmentID = ViewState["AssessmentID"] == null ? "0" : ViewState["AssessmentID"].ToString();
            _Envelope.SetMaster(_Schema);
            DataSet _dsCommentResult = (DataSet)(_BLAsssessmntComments.GetCommentByAsmntID(_Envelope).GetMaster());
            grdComments.DataSource = _dsCommentResult;
            grdComments.DataBind();
            return 1;
        }
        /// <summary>
        /// Load the Stages details
        /// </summary>
        /// <param name="_plnStageID"></param>
        private void LoadSavedStage(string _plnStageID)
        {
            // Decides whether the selected stage may be edited and records its stage row ID. A
            // stage is locked when its status is final or "cancle", when GetAssessor reports
            // another assessor or none, or when an earlier stage's status is blank, pending or
            // drafted. Locking sets ProectParameters to "Yes" and disables the target panel and
            // the save and submit buttons. Only the editable branch re-enables them.
            string _AType;
            string _PreStageStatus = "";
            int _Index;
            if (ViewState["AssessmentID"] != null)
            {
                IEnvelope _IEnvelope = new Envelope();

                IBLAssessment _BLAssessment = PerformanceBLFactory.GetAssessment();
                IBLAssessmentStage _BLAssessmentStage = PerformanceBLFactory.GetAssessmentStage();
                AssessmentStageSchema _SchemaAssessmentStage = new AssessmentStageSchema();
                AssessmentSchema _Schema = new AssessmentSchema();
                IEnvelope _IEnvelopeAssessmentStage = new Envelope();
                DataSet _dsPreStageInfo = new DataSet();
                try
                {
                    // Reset first so that a lock decided for a previously shown stage does not
                    // carry over to this one.
                    ViewState["ProectParameters"] = "No";

                    _Schema.EmployID = Request.QueryString["c"].ToString();
                    _Schema.PlanID = Convert.ToInt32(Request.QueryString["p"].ToString());
                    _Schema.AssessmentYear = Request.QueryString["Year"];
                    _IEnvelope.SetMaster(_Schema);
                    // Rows are expected in stage order: the row just before the one matching the
                    // title is taken as the previous stage. For rows Self, Manager and HR with the
                    // Manager tab selected, _Index is 1 and _PreStageStatus is Self's
                    // ASMSTG_STATUS.
                    _dsPreStageInfo = (_BLAssessment.GetStatusFromPreviousStage(_IEnvelope)).GetMaster() as DataSet;
                    _AType = tabPlanStage.SelectedTab.Text.Trim();
                    if (_AType == null)
                    {
                        _AType = "";
                    }
                    string _PlanStgTitle;
                    // If no row's title matches the tab, the loop ends with _Index equal to the
                    // row count. The "_Index > 0" tests below then still hold whenever rows came
                    // back, _PreStageStatus stays empty, and the stage is locked with the
                    // previous-stage message.
                    for (_Index = 0; _Index <= _dsPreStageInfo.Tables[0].Rows.Count - 1; _Index++)
                    {
                        if (_dsPreStageInfo.Tables[0].Rows[_Index]["PLNSTG_TITLE"] == null || _dsPreStageInfo.Tables[0].Rows[_Index]["PLNSTG_TITLE"].ToString().Trim() == "")
                        {
                            _PlanStgTitle = "";
                        }
                        else
                        {
                            _PlanStgTitle = _dsPreStageInfo.Tables[0].Rows[_Index]["PLNSTG_TITLE"].ToString().Trim();
                        }
                        if (_AType.Trim().ToLower() == _PlanStgTitle.Trim().ToLower())
                        {
                            if (_Index > 0)
                            {
                                _PreStageStatus = _dsPreStageInfo.Tables[0].Rows[_Index - 1]["ASMSTG_STATUS"].ToString().Trim();
                            }
                            break;
                        }
                    }
                    int _PreStageAssessorStatus;
                    // GetAssessor is called before the stage row is read because its result feeds
                    // the lock decision. It also refreshes lblAssessor and ViewState AssessorID.
                    _PreStageAssessorStatus = GetAssessor(tabPlanStage.SelectedTab.Value);
                    _SchemaAssessmentStage.AssessmentID = Convert.ToInt32(ViewState["AssessmentID"].ToString());
                    _SchemaAssessmentStage.PlanStageID = Convert.ToInt32(_plnStageID.ToString());
                    _IEnvelopeAssessmentStage.SetMaster(_SchemaAssessmentStage);
                    DataSet _dsModuleInfoStage = (DataSet)(_BLAssessmentStage.GetStageByAssessmentNPlanStageID(_IEnvelopeAssessmentStage).GetMaster());
                    lblCurrentStatus.Text = "Pending";
                    if (_dsModuleInfoStage.Tables.Count > 0 && _dsModuleInfoStage.Tables[0].Rows.Count > 0)
                    {
                        // ViewState StageID now names the saved stage row, which Save,
                        // SaveSections and the parameter methods use. When the stage has no row
                        // yet it is set to null below, which makes Save insert one.
                        ViewState["StageID"] = _dsModuleInfoStage.Tables[0].Rows[0]["ASMSTG_ID"].ToString();
                        if (_dsModuleInfoStage.Tables[0].Rows[0]["ASMSTG_STATUS"] == null || _dsModuleInfoStage.Tables[0].Rows[0]["ASMSTG_STATUS"].ToString() == "")
                        {
                            lblCurrentStatus.Text = "Pending";
                        }
                        else
                        {
                            lblCurrentStatus.Text = _dsModuleInfoStage.Tables[0].Rows[0]["ASMSTG_STATUS"].ToString();
                        }
                        // Status comparisons are trimmed and case-insensitive. "final" locks the
                        // ratings but leaves the tabs usable; "cancle" also disables the tab
                        // strip, so no other stage can be opened from this page.
                        if (_dsModuleInfoStage.Tables[0].Rows[0]["ASMSTG_STATUS"].ToString().Trim().ToLower() == "final")
                        {
                            ViewState["ProectParameters"] = "Yes";
                            TargetTemplatePanel.Enabled = false;
                            btnSaveEvaluation.Enabled = false;
                            btnSubmit.Enabled = false;
                        }
                        else if (_dsModuleInfoStage.Tables[0].Rows[0]["ASMSTG_STATUS"].ToString().Trim().ToLower() == "cancle")
                        {
                            ViewState["ProectParameters"] = "Yes";
                            TargetTemplatePanel.Enabled = false;
                            btnSaveEvaluation.Enabled = false;
                            btnSubmit.Enabled = false;
                            tabPlanStage.Enabled = false;
                        }
                        else
                        {
                            // A mismatched or missing assessor locks the stage without a message;
                            // lblAssessor already shows who is assigned.
                            if (_PreStageAssessorStatus == -1 || _PreStageAssessorStatus == -2)
                            {
                                ViewState["ProectParameters"] = "Yes";
                                TargetTemplatePanel.Enabled = false;
                                btnSaveEvaluation.Enabled = false;
                                btnSubmit.Enabled = false;
                            }
                            else if ((_PreStageStatus == null || _PreStageStatus.Trim() == "" || _PreStageStatus.Trim().ToLower() == "Pending".ToLower() || _PreStageStatus.Trim().ToLower() == "Drafted".ToLower()) && _Index > 0)
                            {
                                ViewState["ProectParameters"] = "Yes";
                                TargetTemplatePanel.Enabled = false;
                                btnSaveEvaluation.Enabled = false;
                                btnSubmit.Enabled = false;
                                imgsuccess.Visible = false;
                                imgerror.Visible = false;
                                Utilities.SetMessage(lblMessage, "Editing is possible after finalization of previous stage", MessageType.Information);
                            }
                            else
                            {
                                ViewState["ProectParameters"] = "No";
                                TargetTemplatePanel.Enabled = true;
                                btnSaveEvaluation.Enabled = true;
                                btnSubmit.Enabled = true;
                                // pnlSummary is made visible only here, for a saved, editable
                                // stage whose previous stage is complete.
                                pnlSummary.Visible = true;
                            }
                        }
                    }
                    else
                    {
                        if (_PreStageAssessorStatus == -1 || _PreStageAssessorStatus == -2)
                        {
                            ViewState["ProectParameters"] = "Yes";
                            TargetTemplatePanel.Enabled = false;
                            btnSaveEvaluation.Enabled = false;
                            btnSubmit.Enabled = false;
                        }
                        else if ((_PreStageStatus == null || _PreStageStatus.Trim() == "" || _PreStageStatus.Trim().ToLower() == "Pending".ToLower() || _PreStageStatus.Trim().ToLower() == "Drafted".ToLower()) && _Index > 0)
                        {
                            ViewState["ProectParameters"] = "Yes";
                            TargetTemplatePanel.Enabled = false;
                            btnSaveEvaluation.Enabled = false;
                            btnSubmit.Enabled = false;
                            imgsuccess.Visible = true;
                            imgerror.Visible = false;
                            Utilities.SetMessage(lblMessage, "Editing is possible after finalization of previous stage", MessageType.Information);
                        }
                        else
                        {
                            // No stage row exists and nothing locks the stage, so StageID is null
                            // and the next Save inserts a drafted stage row.
                            ViewState["StageID"] = null;
                            ViewState["ProectParameters"] = "No";
                            TargetTemplatePanel.Enabled = true;
                            btnSaveEvaluation.Enabled = true;
                            btnSubmit.Enabled = true;
                        }
                    }
                }
                catch (Exception _Exception)
                {
                    // Any failure is rethrown as a plain Exception carrying only the message; the
                    // callers' catch blocks show its first 60 characters.
                    throw new Exception(_Exception.Message.ToString().Trim());
                }
            }
        }

        /// <summary>
        /// Writes each section's saved score for the stage in ViewState StageID into RadGrid1's
        /// Result and Percentage cells, and puts the averages in the column headers. When the stage
        /// has no section rows, it clears the section state so the next save creates them.
        /// PreviousStageScore runs at the end in every case.
        /// </summary>
        private void UpdateSectionResult()
        {
            if (ViewState["StageID"]!=null)
            {
                IBLAssessmentSection _BLAsssessmntSection = PerformanceBLFactory.GetAssessmentSection();
                IBLAssessmentPaperScale _BLParamScales = PerformanceBLFactory.GetAssessmentPaperScale();
                
                AssessmentSectionSchema _Schema = new AssessmentSectionSchema();
                AssessmentPaperScaleSchema  _SchemaParamScales = new AssessmentPaperScaleSchema();
                IEnvelope _Envelope = new Envelope();
                int _TotalScaleCount = 0;
                int _HelpCnt = 0;
                double _Total = 0;
                double _Total2 = 0;

                SystemParameters objParams = new SystemParameters();
                string _strDDLRateAllow = "";
                
                _Schema.StageID = Convert.ToInt32(ViewState["StageID"].ToString());
                _Envelope.SetMaster(_Schema);

                DataSet _dsParameterInfo = (DataSet)(_BLAsssessmntSection.GetSectionByStageID(_Envelope).GetMaster());

                // The number of scale entries serves as the maximum rating when a score is turned
                // into a percentage.
                _TotalScaleCount = _BLParamScales.ScaleTotalCount(_Envelope);
                _strDDLRateAllow = objParams.GetSysParms("AllowDropDownInT&A");
                if (_dsParameterInfo.Tables[0].Rows.Count > 0)
                {
                    int _Cnt = 0;
                    double _Rate = 0;
                    double _Weightage = 0;
                    if (RadGrid1.Items.Count > 0)
                    {
                        for (int _ItmIndx = 0; _ItmIndx < RadGrid1.Items.Count; _ItmIndx++)
                        {
                            for (_Cnt = 0; _Cnt <= _dsParameterInfo.Tables[0].Rows.Count - 1; _Cnt++)
                            {
                                // Grid rows and saved rows are paired by PLNSCT_ID. A section with
                                // a blank ASMSCT_SCORE gets no Result text and does not count
                                // toward the averages.
                                if (_dsParameterInfo.Tables[0].Rows[_Cnt]["PLNSCT_ID"].ToString() == ((GridEditableItem)RadGrid1.Items[_ItmIndx])["PLNSCT_ID"].Text)
                                {
                                    if (_dsParameterInfo.Tables[0].Rows[_Cnt]["ASMSCT_SCORE"].ToString() != null && _dsParameterInfo.Tables[0].Rows[_Cnt]["ASMSCT_SCORE"].ToString() != "")
                                    {
                                        _Rate = Convert.ToDouble(_dsParameterInfo.Tables[0].Rows[_Cnt]["ASMSCT_SCORE"].ToString());
                                        // The score is rounded only to look up a scale title.
                                        // Math.Round sends halves to the even neighbour, so 2.5
                                        // finds scale 2 and 3.5 finds scale 4.
                                        _SchemaParamScales.Rating = Math.Round(_Rate);
                                        _Envelope.SetMaster(_SchemaParamScales);
                                        DataSet _dsParamScales = _BLParamScales.SelectByRating(_Envelope).GetMaster() as DataSet;
                                        string _scale = "";
                                        if (_dsParamScales.Tables.Count > 0 && _dsParamScales.Tables[0].Rows.Count > 0)
                                        {
                                            if (_dsParamScales.Tables[0].Rows[0]["ASTPPRSCL_TITLE"] != null && _dsParamScales.Tables[0].Rows[0]["ASTPPRSCL_TITLE"].ToString() != "")
                                            {
                                                _scale = _dsParamScales.Tables[0].Rows[0]["ASTPPRSCL_TITLE"].ToString();
                                            }
                                        }
                                        // With the parameter null, blank or "yes", Result reads
                                        // like "Title - (4)" using the rounded score; any other
                                        // value shows the unrounded score, such as 3.6.
                                        if (_strDDLRateAllow == null || _strDDLRateAllow.Trim() == "" || _strDDLRateAllow.Trim().ToLower() == "Yes".ToLower())
                                        {
                                            ((GridEditableItem)RadGrid1.Items[_ItmIndx])["Result"].Text = _scale + " - (" + _SchemaParamScales.Rating.ToString() + ")";
                                        }
                                        else
                                        {
                                            ((GridEditableItem)RadGrid1.Items[_ItmIndx])["Result"].Text = _Rate.ToString();
                                        }
                                        _Weightage = 0;
                                        if (_dsParameterInfo.Tables[0].Rows[_Cnt]["PLNSCT_WEIGHTAGE"] != null && _dsParameterInfo.Tables[0].Rows[_Cnt]["PLNSCT_WEIGHTAGE"].ToString() != "" && Convert.ToDouble(_dsParameterInfo.Tables[0].Rows[_Cnt]["PLNSCT_WEIGHTAGE"].ToString()) > 0)
                                        {
                                            _Weightage = Convert.ToDouble(_dsParameterInfo.Tables[0].Rows[_Cnt]["PLNSCT_WEIGHTAGE"].ToString());
                                        }
                                        // With a positive section weightage the percentage is
                                        // scaled to that weightage, otherwise to 100. For a score
                                        // of 4 with five scale entries and weightage 30 the cell
                                        // shows 24; without weightage it shows 80. With no scale
                                        // entries the double division gives Infinity or NaN rather
                                        // than an exception.
                                        if (_Weightage>0 && _TotalScaleCount>0)
                                        {
                                            ((GridEditableItem)RadGrid1.Items[_ItmIndx])["Percentage"].Text = ((_Rate / _TotalScaleCount)*_Weightage).ToString();
                                            _Total2 = _Total2+(_Rate / _TotalScaleCount) * _Weightage;
                                        }
                                        else
                                        {
                                            ((GridEditableItem)RadGrid1.Items[_ItmIndx])["Percentage"].Text = ((_Rate / _TotalScaleCount) * 100).ToString();
                                            _Total2 = _Total2 + (_Rate / _TotalScaleCount)*100;
                                        }
                                        _Total = _Total + _Rate;
                                        _HelpCnt++;
                                    }
                                }
                            }
                        }
                        // Headers show plain averages over the sections that had a score: scores 4
                        // and 3 give "Result [3.5]", and percentages 80 and 60 give "%Age [70 ]".
                        // The loop stops at the Percentage column, so the Result header is updated
                        // only if its column comes earlier. Nothing changes when every score is
                        // zero.
                        if (_Total > 0)
                        {
                            for (int i = 0; i < RadGrid1.Columns.Count; i++)
                            {
                                if (RadGrid1.Columns[i].UniqueName == "Result")
                                {
                                    if (_HelpCnt > 0)
                                        _Total = _Total / _HelpCnt;
                                    else
                                        _Total = 0;
                                    RadGrid1.Columns[i].HeaderText = "Result [" + Math.Round(_Total, 2) + "]";
                                }
                                if (RadGrid1.Columns[i].UniqueName == "Percentage")
                                {
                                    if (_HelpCnt > 0)
                                        _Total2 = _Total2 / _HelpCnt;
                                    else
                                        _Total2 = 0;
                                    RadGrid1.Columns[i].HeaderText = "%Age [" + Math.Round(_Total2, 2) + " ]";
                                    break;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // With no section rows for this stage, the shared and ViewState section IDs
                    // are cleared so later saves insert new sections instead of editing rows from
                    // another stage.
                    Utilities.SectionId = 0;
                    ViewState["SectionID"] = null;
                    ViewState["ParamSaved"] = null;
                }
            }
            // Runs even without a StageID, so the previous-stage labels follow every section
            // refresh.
            PreviousStageScore();
        }

        /// <summary>
        /// Maps a plan section to its saved section row in the current stage and stores that
        /// ASMSCT_ID in ViewState SectionID, or null when there is no stage or no row. The plan
        /// section ID must be numeric; a cell text of "&amp;nbsp;" would make Convert.ToInt32
        /// throw.
        /// </summary>
        private void GetSelectedSectionID(string _planeSectionID)
        {
            if (ViewState["StageID"] != null)
            {
                IBLAssessmentSection _BLAssessmntSection = PerformanceBLFactory.GetAssessmentSection();
                AssessmentSectionSchema _Schema = new AssessmentSectionSchema();

                IEnvelope _IEnvelope = new Envelope();
                _Schema.StageID = Convert.ToInt32(ViewState["StageID"].ToString());
                _Schema.PlaneSectionID = Convert.ToInt32(_planeSectionID);
                _IEnvelope.SetMaster(_Schema);
                DataSet _dsModuleInfo = (DataSet)(_BLAssessmntSection.GetSectionByStageNPlanSectionID(_IEnvelope).GetMaster());
                if (_dsModuleInfo.Tables[0].Rows.Count > 0)
                {
                    ViewState["SectionID"] = _dsModuleInfo.Tables[0].Rows[0]["ASMSCT_ID"].ToString();
                }
                else
                {
                    ViewState["SectionID"] = null;
                }
            }
            else
                ViewState["SectionID"] = null;
        }

        /// <summary>
        /// Get the Stage based on employeeid and plan stage
        /// </summary>
        private int GetSectionByCandidateAndPlanStage()
        {
            // Reads the candidate, plan stage and plan section from Utilities properties, which
            // LoadSectionFromTargetTemplate assigns just before calling, so those assignments must
            // come first. The caller treats a result of 0 as no section row and inserts one.
            IBLAssessmentSection _BLAssessmntSection = PerformanceBLFactory.GetAssessmentSection();
            CriteriaSchema _Schema = new CriteriaSchema();
            IEnvelope _IEnvelope = new Envelope();
            _Schema.CandidateId = Utilities.CandidateId;
            _Schema.PlanStageId = Convert.ToInt32( Utilities.PlnStgId);
            _Schema.PlanSectionId = Utilities.PlnSctId;
            _Schema.YearId = Request.QueryString["Year"];
            _IEnvelope.SetMaster(_Schema);
            return _BLAssessmntSection.GetSectionByCandidateId(_IEnvelope);
        }

        private double GetObjectiveScoreByEmpID(int _SelfAssess)
        {
            // Utilities.CandidateId and Utilities.Title must be set first, and Title must be
            // numeric because it is parsed as the year. The 0 or 1 from
            // CheckStageForSelfAssessment is passed in the schema's ID.
            IBLAssessmentSection _BLAsssessmntSection = PerformanceBLFactory.GetAssessmentSection();
            IEnvelope _IEnvelope = new Envelope();
            ObjectivesSchema _Schema = new ObjectivesSchema();
            _Schema.EmployeeID = Utilities.CandidateId;
            _Schema.Year = Convert.ToInt32(  Utilities.Title);
            _Schema.ID = _SelfAssess;
            _IEnvelope.SetMaster(_Schema);
            return _BLAsssessmntSection.GetScoreByEmployeeId(_IEnvelope);
        }

        #endregion

        #region Update Methods
        /// <summary>
        /// To Save the Assessment and Assessment Stages
        /// </summary>

        private void Save()
        {
            // Creates whatever rows the current stage still lacks. A disabled save or submit
            // button means LoadSavedStage locked the stage, so nothing is written. Target-template
            // sections are scored through LoadSectionFromTargetTemplate. Otherwise the assessment
            // row, then the stage row, then the sections are created in that order, because each
            // insert needs the ID stored by the one before.
            if (!btnSaveEvaluation.Enabled || !btnSubmit.Enabled)
            {
                return;
            }
            try
            {
                if (TargetTemplatePanel.Visible)
                {
                    LoadSectionFromTargetTemplate();
                    RadGrid1.DataBind();
                    UpdateSectionResult();
                }
                else
                {
                    IBLAssessment _BLAssessment = PerformanceBLFactory.GetAssessment();
                    IBLAssessmentStage _BLAssessmentStage = PerformanceBLFactory.GetAssessmentStage();
                    IBLModule _BLModuleInfo = SetupBLFactory.GetModule();
                    AssessmentSchema _Schema = new AssessmentSchema();
                    AssessmentStageSchema _SchemaStage = new AssessmentStageSchema();
                    IEnvelope _IEnvelope = new Envelope();
                    IEnvelope _IEnvelopeStage = new Envelope();
                    // A new assessment row needs the module whose nature is "PRFM"; without it an
                    // exception is raised and reported by the catch below. The new ID is the
                    // current maximum plus one, and the code is that ID prefixed with "000", so ID
                    // 42 gets the code 00042.
                    if (ViewState["AssessmentID"] == null || ViewState["AssessmentID"].ToString() == "0")
                    {
                        _IEnvelope.SetMaster("PRFM");
                        DataSet _dsModuleInfo = _BLModuleInfo.GetByNature(_IEnvelope).GetMaster() as DataSet;
                        int _ModeuleID;
                        if (_dsModuleInfo.Tables[0].Rows.Count > 0)
                        {
                            if (_dsModuleInfo.Tables[0].Rows[0]["MODULE_ID"] != null && _dsModuleInfo.Tables[0].Rows[0]["MODULE_ID"].ToString() != "")
                            {
                                _ModeuleID = Convert.ToInt32(_dsModuleInfo.Tables[0].Rows[0]["MODULE_ID"].ToString());
                            }
                            else
                            {
                                throw new Exception("Module not available");
                            }
                        }
                        else
                        {
                            throw new Exception("Module not available");
                        }
                        ViewState["AssessmentID"] = (_BLAssessment.GetMaxID() + 1);
                        _Schema.ID = Convert.ToInt32(ViewState["AssessmentID"].ToString());
                        _Schema.ModuleID = _ModeuleID;
                        _Schema.PlanID = Convert.ToInt32(Request.QueryString["p"].ToString());
                        _Schema.EmployID = Request.QueryString["c"].ToString();
                        _Schema.AssessmentYear = Request.QueryString["Year"].ToString();
                        _Schema.AssessmentDate = DateTime.Today;
                        _Schema.AssessmentStatus = "Pending";
                        _Schema.User = "";
                        _Schema.AssessmentCode = "000" + ViewState["AssessmentID"].ToString();
                        _Schema.CompanyCode = Utilities.GetCurrentCompanyID().ToString();
                        _Schema.DepartmentCode = "";
                        _IEnvelope.SetMaster(_Schema);

                        // An insert result of 0 clears AssessmentID, which skips the stage and
                        // section steps below.
                        if (_BLAssessment.Insert(_IEnvelope) == 0)
                            ViewState["AssessmentID"] = null;
                    }

                    if (ViewState["AssessmentID"] != null && ViewState["AssessmentID"].ToString() != "0")
                    {
                        if (ViewState["StageID"] == null)
                        {
                            // A new stage starts drafted with score and weightage 0. It records
                            // the assessor that GetAssessor stored, or an empty string when there
                            // is none.
                            ViewState["StageID"] = (_BLAssessmentStage.GetMaxID() + 1);
                            _SchemaStage.ID = Convert.ToInt32(ViewState["StageID"].ToString());
                            _SchemaStage.AssessmentID = Convert.ToInt32(ViewState["AssessmentID"].ToString());
                            _SchemaStage.PlanStageID = Convert.ToInt32(tabPlanStage.SelectedTab.Value);
                            _SchemaStage.DateInitiated = DateTime.Today;
                            _SchemaStage.Score = 0;
                            _SchemaStage.Weightage = 0;
                            _SchemaStage.Status = "Drafted";
                            _SchemaStage.User = "";
                            _SchemaStage.CompanyID = Utilities.GetCurrentCompanyID();
                            _SchemaStage.User = "";
                            if (ViewState["AssessorID"] == null || ViewState["AssessorID"].ToString().Trim() == "")
                            {
                                _SchemaStage.AssessorID = "";
                            }
                            else
                            {
                                _SchemaStage.AssessorID = ViewState["AssessorID"].ToString();
                            }
                            _IEnvelopeStage.SetMaster(_SchemaStage);
                            // A failed stage insert clears StageID, so SaveSections is not
                            // attempted.
                            if (_BLAssessmentStage.Insert(_IEnvelopeStage) == 0) ViewState["StageID"] = null;
                        }
                        if (ViewState["StageID"] != null)
                        {
                            SaveSections();
                        }
                    }
                }
            }
            catch (Exception _Exception)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                if (_Exception.Message.Trim().ToString().Length < 60)
                    Utilities.SetMessage(lblMessage, _Exception.Message.ToString(), MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, _Exception.Message.Substring(0, 60), MessageType.Error);
            }
        }
        /// <summary>
        /// To save the sections
        /// </summary>
        private int SaveSections()
        {
            // Inserts a section row for the selected section when ViewState SectionID is null,
            // then calls SaveOrUpdateSection for every section of the stage. Returns the result of
            // the last store call; failures are rethrown with the message only.
            IBLAssessmentSection _BLAsssessmntSection = PerformanceBLFactory.GetAssessmentSection();
            AssessmentSectionSchema _Schema = new AssessmentSectionSchema();
            IEnvelope _IEnvelope = new Envelope();
            int _Ret = 0;
            int _Counter = 0;
            double Weightage;
            double TotalRating = 0;
            double Total_Weightage = 0;
            double TotalWeightage = 0;

            try
            {
                if (ViewState["StageID"] != null)
                {
                    if (RadGrid1.Items.Count > 0)
                    {
                        if (ViewState["SectionID"] == null)
                        {
                            ViewState["SectionID"] = (_BLAsssessmntSection.GetMaxID() + 1);
                            _Schema.ID = Convert.ToInt32(ViewState["SectionID"].ToString());
                            // Cells[3] is read as the section weightage and Cells[6] as the plan
                            // section ID, so these positions follow the column order in the markup
                            // and shift if columns are added or moved. SelectedItems[0] requires a
                            // selected section row; Page_Load selects row 0 before calling.
                            if (RadGrid1.SelectedItems[_Counter].Cells[3].Text == null || RadGrid1.SelectedItems[_Counter].Cells[3].Text.ToString() == "" || RadGrid1.SelectedItems[_Counter].Cells[3].Text.ToString() == "&nbsp;" || Convert.ToDouble(RadGrid1.SelectedItems[_Counter].Cells[3].Text.ToString()) <= 0)
                            {
                                _Schema.Weightage = 0;
                            }
                            else
                            {
                                _Schema.Weightage = Convert.ToDouble(RadGrid1.SelectedItems[_Counter].Cells[3].Text);
                            }
                            _Schema.StageID = Convert.ToInt32(ViewState["StageID"].ToString());
                            _Schema.PlaneSectionID = Convert.ToInt32(RadGrid1.SelectedItems[_Counter].Cells[6].Text);
                            _Schema.User = "";
                            // Sums every parameter's rating, truncated to a whole number: from the
                            // drop-down when DecimalRating is "1", from the text box otherwise. A
                            // rating of "3.7" counts as 3. After the loop, _Counter equals the row
                            // count.
                            for (_Counter = 0; _Counter <= grdParam.Items.Count - 1; _Counter++)
                            {
                                if (grdParam.Items[_Counter] != null)
                                {
                                    GridDataItem _item = (GridDataItem)grdParam.Items[_Counter];
                                    if (ViewState["DecimalRating"].ToString() == "1")
                                    {
                                        DropDownList _drpRating = (DropDownList)((GridEditableItem)_item)["Rating"].FindControl("drpRating");
                                        Total_Weightage = Total_Weightage + (int)double.Parse(_drpRating.SelectedValue);
                                    }
                                    else
                                    {
                                        RadNumericTextBox _TxtRating = (RadNumericTextBox)((GridEditableItem)_item)["Rating"].FindControl("txt_DecimalRating");
                                        Total_Weightage = Total_Weightage + (int)double.Parse(_TxtRating.Text);
                                    }
                                }
                            }

                            // The value stored is the last assignment, which is the mean of the
                            // truncated ratings: ratings 4, 3 and 0 over three rows give 7 / 3 ≈
                            // 2.33. When every rating is 0, the section is stored with an
                            // AvgRating of 0.
                            if (Total_Weightage > 0)
                            {
                                TotalRating = Convert.ToDouble(Total_Weightage / _Counter);
                                Weightage = _Schema.Weightage / _Counter;
                                TotalWeightage = Weightage * TotalRating;
                                TotalWeightage = (TotalWeightage * _Counter) / 5;
                                TotalWeightage = Total_Weightage / _Counter;
                            }

                            _Schema.AvgRating = TotalWeightage;
                            _Schema.CompanyID = Utilities.GetCurrentCompanyID();
                            _IEnvelope.SetMaster(_Schema);
                            // A failed insert clears SectionID so that the next save tries again.
                            _Ret = _BLAsssessmntSection.Insert(_IEnvelope);
                            if (_Ret == 0)
                            {
                                ViewState["SectionID"] = null;
                            }
                        }
                        AssessmentSectionSchema _SchemaParent = new AssessmentSectionSchema();
                        _SchemaParent.StageID = Convert.ToInt32(ViewState["StageID"].ToString());
                        _SchemaParent.CompanyID = Utilities.GetCurrentCompanyID();
                        // Every section row in the grid is passed to SaveOrUpdateSection with the
                        // stage and company; only the last call's result is returned.
                        for (int _CntInner = 0; _CntInner <= RadGrid1.Items.Count - 1; _CntInner++)
                        {
                            _SchemaParent.PlaneSectionID = Convert.ToInt32(RadGrid1.Items[_CntInner].Cells[6].Text.ToString());
                            _IEnvelope.SetMaster(_SchemaParent);
                            _Ret = _BLAsssessmntSection.SaveOrUpdateSection(_IEnvelope);
                        }
                    }
                }
            }
            catch (Exception _Exception)
            {
                throw new Exception(_Exception.Message.ToString());
            }
            return _Ret;
        }
        private void BindAssessmentSection(string _stageID)
        {
            // Sets RadGrid1's data source to the stage's plan sections without binding the grid or
            // changing any other state.
            IBLAssessmentPlanSection _BLPlanSection = PerformanceBLFactory.GetAssesmentPlanSection();
            IEnvelope _IEnvelope;
            string Sectionwise_ID = "0";
            string PlanSect_ID = "0";
            _IEnvelope = new Envelope();
            _IEnvelope.SetMaster(_stageID);
            DataSet _dsModuleInfo = (DataSet)(_BLPlanSection.GetPlanSectionByStageID(_IEnvelope).GetMaster());
            RadGrid1.DataSource = _dsModuleInfo;
        }
        /// <summary>
        /// To save the parameters
        /// </summary>
        private int SaveParameters()
        {
            // Writes one assessment parameter row per grdParam row for ViewState SectionID,
            // inserting rows not yet stored and editing the rest. It then stores the mean of the
            // positive scores as the section's AvgRating. Returns -5 as soon as a text-box rating
            // exceeds MaxRating; rows before that one have already been written. Any exception
            // returns the last store result.
            IBLAssessmentSection _BLAssessmntSection = PerformanceBLFactory.GetAssessmentSection();
            IBLAssessmentParam _BLAssessmentParam = (IBLAssessmentParam)PerformanceBLFactory.GetAssessmentParam();
            IBLAssessmentPaperScale _BLParamScales = PerformanceBLFactory.GetAssessmentPaperScale();
            AssessmentParamSchema _Schema = new AssessmentParamSchema();
            AssessmentSectionSchema _Schema_Section = new AssessmentSectionSchema();
            IEnvelope _Envelop = new Envelope();
            int _Ret = 0;
            int _CntSave = 0;
            int _ParameterID = -1;
            int _TotalScaleCount = 0;
            int _AstPprParm_Id = 0;
            double _AvgRating = 0;
            double TotalWeightage = 0;
            double MaxRating = 0;
            double _Score = 0;
            int intCount5 = 0;
            try
            {
                _Schema.AssessmentSectionID = Convert.ToInt32(ViewState["SectionID"].ToString());
                _Envelop.SetMaster(_Schema);
                DataSet _dsParameter = (DataSet)(_BLAssessmentParam.GetAssessmentParamBySectionID(_Envelop).GetMaster());
                _TotalScaleCount = _BLParamScales.ScaleTotalCount(_Envelop);

                // A null MaxRating counts as 1. A non-integer text such as "4.5" makes
                // Convert.ToInt32 throw, and the catch then returns the current result.
                MaxRating = Session["MaxRating"] == null ? 1 : Convert.ToInt32(Session["MaxRating"]);

                for (_CntSave = 0; _CntSave <= grdParam.Items.Count - 1; _CntSave++)
                {
                    if (grdParam.Items[_CntSave] != null)
                    {
                        GridDataItem _item = (GridDataItem)grdParam.Items[_CntSave];
                        DropDownList _drpRating = null;
                        RadNumericTextBox _TxtRating = null;
                        // The drop-down is used when DecimalRating or PercentRating is "1" and the
                        // text box otherwise, matching how grdParam_ItemDataBound showed them.
                        if (ViewState["DecimalRating"].ToString() == "1"  || Convert.ToString(ViewState["PercentRating"]) == "1")
                        {
                            _drpRating = (DropDownList)((GridEditableItem)_item)["Rating"].FindControl("drpRating");
                        }
                        else
                        {
                            _TxtRating = (RadNumericTextBox)((GridEditableItem)_item)["Rating"].FindControl("txt_DecimalRating");
                            // With MaxRating "5", an entry of 5.5 stops the save with -5, and
                            // btnSaveParam_Click reports the limit. A null session value compares
                            // against 1.
                            if (Convert.ToDecimal(_TxtRating.Text) > Convert.ToDecimal(Session["MaxRating"] ?? 1))
                            {
                                return -5;
                            }
                        }
                      
                        RadNumericTextBox txt_PrcRating = ((GridEditableItem)_item)["ASTPPRPARM_WEIGHTAGE"].FindControl("txt_PrcntRating") as RadNumericTextBox;

                        _AstPprParm_Id = Convert.ToInt32(((GridEditableItem)grdParam.Items[_CntSave])["AstPprParm_Id"].Text.ToString());
                        if (_dsParameter.Tables.Count > 0 && _dsParameter.Tables[0].Rows.Count > 0)
                        {
                            // Sorting the view by ASTPPRPARM_ID lets Find locate the saved row for
                            // this parameter; -1 means none is stored, so the row is inserted.
                            _dsParameter.Tables[0].DefaultView.Sort = "ASTPPRPARM_ID";
                            _ParameterID = _dsParameter.Tables[0].DefaultView.Find(_AstPprParm_Id);
                        }
                        else
                        {
                            _ParameterID = -1;
                        }

                        // Without percent rating, the score comes from the rating itself. A
                        // drop-down value is measured against the scale count, so 4 of five
                        // entries gives 80 percent and scale ID 4. A text-box value is measured
                        // against MaxRating, so 3.5 with a maximum of 5 gives 70 percent.
                        if (ViewState["PercentRating"] == null || ViewState["PercentRating"].ToString().Trim() == "" || ViewState["PercentRating"].ToString() == ("&nbsp;"))
                        {
                            if (ViewState["DecimalRating"].ToString() == "1")
                            {
                                _Score = double.Parse(_drpRating.SelectedValue) / _TotalScaleCount * 100;
                                _Schema.PercentRating = _Score;
                                _Schema.AssessmentParamScore = double.Parse(_drpRating.SelectedValue);
                                _Schema.AssessmentPaperScaleID = Convert.ToInt32(Convert.ToDouble(_drpRating.SelectedValue));
                            }
                            else
                            {
                                _Score = double.Parse(_TxtRating.Text) / MaxRating * 100;
                                _Schema.PercentRating = _Score;
                                _Schema.AssessmentParamScore = double.Parse(_TxtRating.Text);
                            }
                        }
                        else
                        {
                            // With percent rating, the typed percentage drives the score: 60
                            // percent with five scale entries gives 3. The drop-down is set to the
                            // rounded score, where Math.Round(2.5) is 2. A blank percentage stores
                            // 0 for both values.
                            if (txt_PrcRating.Text != null && txt_PrcRating.Text.ToString() != "")
                            {
                                _Score = Convert.ToDouble((txt_PrcRating.Text.ToString()).Trim());
                                _Schema.PercentRating = _Score;
                                _Schema.AssessmentParamScore = _Score * _TotalScaleCount / 100;
                                if (_Schema.AssessmentParamScore > 0)
                                {
                                    _drpRating.SelectedValue = Convert.ToInt32(Math.Round(_Schema.AssessmentParamScore, 0)).ToString();
                                }
                            }
                            else
                            {
                                _Schema.PercentRating = 0;
                                _Schema.AssessmentParamScore = 0;
                            }
                        }
                        _Schema.AssessmentPaperParamID = _AstPprParm_Id;
 
                        if (_ParameterID < 0)
                        {
                            // Each new parameter row gets the current maximum ID plus one, read
                            // just before its own insert.
                            _Schema.ID = _BLAssessmentParam.getMaxID() + 1;
                            _Schema.CompanyID = Utilities.GetCurrentCompanyID();
                            _Envelop.SetMaster(_Schema);
                            _Ret = _BLAssessmentParam.Insert(_Envelop);
                        }
                        else
                        {
                            _Schema.ID = Convert.ToInt32(_dsParameter.Tables[0].DefaultView[_ParameterID]["ASMPRM_ID"].ToString());
                            _Envelop.SetMaster(_Schema);
                            _Ret = _BLAssessmentParam.Edit(_Envelop);
                        }
                        // Only positive scores count toward the section average: scores 4, 0 and 2
                        // give 6 / 2 = 3.
                        if (_Schema.AssessmentParamScore>0)
                        {
                            TotalWeightage += _Schema.AssessmentParamScore;
                            intCount5++;
                        }
                    }
                }

                // The section is updated only when the last parameter write reported success. Its
                // AvgRating is 0 when no score was positive.
                if (_Ret > 0)
                {
                    if (TotalWeightage>0 && intCount5>0)
                    {
                        _AvgRating = TotalWeightage/intCount5;
                    }
                    else
                    {
                        _AvgRating = 0;
                    }
                    _Schema_Section.AvgRating = _AvgRating;
                    _Schema_Section.ID = Convert.ToInt32(ViewState["SectionID"].ToString());
                    _Envelop.SetMaster(_Schema_Section);
                    _Ret = 0;
                    _Ret = _BLAssessmntSection.Edit(_Envelop);
                }
            }
            catch (Exception)
            {
                return _Ret;
            }
            return _Ret;
        }

        /// <summary>
        /// Load Section From Target Template
        /// </summary>
        private void LoadSectionFromTargetTemplate()
        {
            // For every section rated through a target control (ENTREF_ID 1 or 3), reads the
            // employee's objective score, makes sure assessment, stage and section rows exist, and
            // stores the score on the section. For an existing section it also recomputes the
            // stage score. Per-section values travel through Utilities properties, so each loop
            // pass overwrites those set by the previous one. Exceptions pass to the caller
            // unchanged.
            IBLAssessmentPaperScale _BLParamScales = PerformanceBLFactory.GetAssessmentPaperScale();
            
            AssessmentPaperScaleSchema _SchemaParamScales = new AssessmentPaperScaleSchema();
            IEnvelope _Envelope = new Envelope();
            int _TotalScaleCount = 0;
            int _CheckStage = 0;
            double _TotalRating=0;
            try
            {
                _TotalScaleCount = _BLParamScales.ScaleTotalCount(_Envelope);
                for (int _Cnt = 0; _Cnt <= RadGrid1.Items.Count-1; _Cnt++)
                {
                    if (((GridEditableItem)RadGrid1.Items[_Cnt])["ENTREF_ID"].Text == "1" || ((GridEditableItem)RadGrid1.Items[_Cnt])["ENTREF_ID"].Text == "3")
                    {
                        Utilities.CandidateId = Request.QueryString["c"];
                        if (((GridEditableItem)RadGrid1.Items[_Cnt])["ENTREF_ID"].Text == "1")
                            Utilities.Title = Request.QueryString["Year"].ToString();
                        else if (((GridEditableItem)RadGrid1.Items[_Cnt])["ENTREF_ID"].Text == "3")
                            Utilities.Title = (Convert.ToInt32( Request.QueryString["Year"].ToString()) + 1).ToString();

                        // A self-assessment stage (1) stores the objective score unchanged. Any
                        // other stage multiplies it by the scale count, so 0.8 with five entries
                        // becomes 4.
                        _CheckStage = CheckStageForSelfAssessment();
                        _TotalRating = GetObjectiveScoreByEmpID(_CheckStage);
                        
                        Utilities.PlnStgId = tabPlanStage.SelectedTab.Value;
                        Utilities.PlnSctId = ((GridEditableItem)RadGrid1.Items[_Cnt])["PLNSCT_ID"].Text;
                        // GetSectionByCandidateAndPlanStage reads the Utilities values assigned
                        // above, so they must be set before this call. Utilities.Index remembers
                        // the row for the insert below.
                        Utilities.SectionId = GetSectionByCandidateAndPlanStage();
                        Utilities.Index = _Cnt;


                        IBLAssessment _BLAssessment = PerformanceBLFactory.GetAssessment();
                        AssessmentSchema _Schema = new AssessmentSchema();
                        IBLAssessmentStage _BLAssessmentStage = PerformanceBLFactory.GetAssessmentStage();
                        AssessmentStageSchema _SchemaStage = new AssessmentStageSchema();
                        IBLAssessmentSection _BLAsssessmntSection = PerformanceBLFactory.GetAssessmentSection();
                        AssessmentSectionSchema _AssessmentSection = new AssessmentSectionSchema();
                        IBLModule _BLModuleInfo = SetupBLFactory.GetModule();
                        IEnvelope _IEnvelopeModule = new Envelope();
                        CriteriaSchema _Criteria = new CriteriaSchema();
                        IEnvelope _IEnvelope = new Envelope();

                        if (ViewState["AssessmentID"] == null || ViewState["AssessmentID"].ToString().Trim() == "" || ViewState["AssessmentID"].ToString().Trim() == "0")
                        {
                            _IEnvelopeModule.SetMaster("PRFM");
                            DataSet _dsModuleInfo = _BLModuleInfo.GetByNature(_IEnvelopeModule).GetMaster() as DataSet;
                            int _ModeuleID;
                            if (_dsModuleInfo.Tables[0].Rows.Count > 0)
                            {
                                if (_dsModuleInfo.Tables[0].Rows[0]["MODULE_ID"] != null && _dsModuleInfo.Tables[0].Rows[0]["MODULE_ID"].ToString() != "")
                                {
                                    _ModeuleID = Convert.ToInt32(_dsModuleInfo.Tables[0].Rows[0]["MODULE_ID"].ToString());
                                }
                                else
                                {
                                    throw new Exception("Module not available");
                                }
                            }
                            else
                            {
                                throw new Exception("Module not available");
                            }
                            // Here AssessmentID is stored as a string, and a failed insert sets it
                            // to "", which the next test treats as missing.
                            ViewState["AssessmentID"] = (_BLAssessment.GetMaxID() + 1).ToString();
                            _Schema.ID = Convert.ToInt32(ViewState["AssessmentID"].ToString());
                            _Schema.ModuleID = _ModeuleID;
                            _Schema.PlanID = Convert.ToInt32(Request.QueryString["p"].ToString());
                            _Schema.EmployID = Request.QueryString["c"].ToString();
                            _Schema.AssessmentYear = Request.QueryString["Year"].ToString();
                            _Schema.AssessmentDate = DateTime.Today;
                            _Schema.AssessmentStatus = "Pending";
                            _Schema.User = "";
                            _Schema.AssessmentCode = "000" + ViewState["AssessmentID"].ToString();
                            _Schema.CompanyCode = Utilities.GetCurrentCompanyID().ToString();
                            _Schema.DepartmentCode = "";
                            _IEnvelope.SetMaster(_Schema);

                            if (_BLAssessment.Insert(_IEnvelope) == 0)
                                ViewState["AssessmentID"] = "";
                        }

                        if (ViewState["AssessmentID"] != null && ViewState["AssessmentID"].ToString().Trim() != "")
                        {
                            // Unlike Save, a StageID of "" or "0" also counts as missing here.
                            if (ViewState["StageID"] == null || ViewState["StageID"].ToString().Trim() == "" || ViewState["StageID"].ToString().Trim()=="0")
                            {
                                ViewState["StageID"] = (_BLAssessmentStage.GetMaxID() + 1);
                                _SchemaStage.ID = Convert.ToInt32(ViewState["StageID"].ToString());
                                _SchemaStage.AssessmentID = Convert.ToInt32(ViewState["AssessmentID"].ToString());
                                _SchemaStage.PlanStageID = Convert.ToInt32(tabPlanStage.SelectedTab.Value);
                                _SchemaStage.DateInitiated = DateTime.Today;
                                _SchemaStage.Score = 0;
                                _SchemaStage.Weightage = 0;
                                _SchemaStage.Status = "Drafted";
                                _SchemaStage.User = "";
                                _SchemaStage.CompanyID = Utilities.GetCurrentCompanyID();
                                _SchemaStage.User = "";
                                if (ViewState["AssessorID"] == null || ViewState["AssessorID"].ToString().Trim() == "")
                                {
                                    _SchemaStage.AssessorID = "";
                                }
                                else
                                {
                                    _SchemaStage.AssessorID = ViewState["AssessorID"].ToString();
                                }
                                _IEnvelope.SetMaster(_SchemaStage);
                                if (_BLAssessmentStage.Insert(_IEnvelope) == 0) ViewState["StageID"] = null;
                            }
                            if (ViewState["StageID"] != null && ViewState["StageID"].ToString().Trim() != "")
                            {
                                // SectionId 0 means the candidate has no section for this plan
                                // section. A new row is inserted using the weightage in Cells[3]
                                // and the plan section ID in Cells[6] of the remembered row.
                                if (Utilities.SectionId ==0)
                                {
                                    Utilities.SectionId = _BLAsssessmntSection.GetMaxID() + 1;
                                    _AssessmentSection.ID = Convert.ToInt32(Utilities.SectionId);
                                    if (RadGrid1.Items[Utilities.Index].Cells[3].Text == null || RadGrid1.Items[Utilities.Index].Cells[3].Text.ToString().Trim() == "" || RadGrid1.Items[Utilities.Index].Cells[3].Text.ToString().Trim() == "&nbsp;" || Convert.ToDouble(RadGrid1.Items[Utilities.Index].Cells[3].Text.ToString().Trim()) <= 0)
                                    {
                                        _AssessmentSection.Weightage = 0;
                                    }
                                    else
                                    {
                                        _AssessmentSection.Weightage = Double.Parse(RadGrid1.Items[Utilities.Index].Cells[3].Text);
                                    }
                                    _AssessmentSection.StageID = Convert.ToInt32(ViewState["StageID"].ToString());
                                    _AssessmentSection.PlaneSectionID = Convert.ToInt32(RadGrid1.Items[Utilities.Index].Cells[6].Text);
                                    _AssessmentSection.User = "";
                                    if (_CheckStage == 1)
                                    {
                                        _AssessmentSection.AvgRating = _TotalRating;
                                    }
                                    else
                                    {
                                        _AssessmentSection.AvgRating = _TotalRating * _TotalScaleCount;
                                    }
                                
                                    _AssessmentSection.CompanyID = Utilities.GetCurrentCompanyID();
                                    _IEnvelope.SetMaster(_AssessmentSection);

                                    // A failed insert resets SectionId to 0.
                                    if (_BLAsssessmntSection.Insert(_IEnvelope) == 0) Utilities.SectionId = 0;
                                }
                                else
                                {
                                    // An existing section is updated through the criteria keys.
                                    // The stage score is then recomputed from all its sections and
                                    // saved with a null Status.
                                    if (_CheckStage == 1)
                                    {
                                        _Criteria.AvgRating = _TotalRating;
                                    }
                                    else
                                    {
                                        _Criteria.AvgRating = _TotalRating * _TotalScaleCount;
                                    }
                                    _Criteria.CandidateId = Utilities.CandidateId;
                                    _Criteria.PlanStageId = Convert.ToInt32(Utilities.PlnStgId);
                                    _Criteria.PlanSectionId = Utilities.PlnSctId;
                                    _Criteria.YearId = Request.QueryString["Year"];
                                    _IEnvelope.SetMaster(_Criteria);
                                    _BLAsssessmntSection.UpdateSectionByTargeTemplate(_IEnvelope);
                                    _AssessmentSection.StageID = Convert.ToInt32(ViewState["StageID"].ToString());
                                    _IEnvelope.SetMaster(_AssessmentSection);
                                    _SchemaStage.Score = _BLAsssessmntSection.GetTotalScore(_IEnvelope);
                                    _SchemaStage.ID = Convert.ToInt32(ViewState["StageID"].ToString());
                                    _SchemaStage.Status = null;
                                    _IEnvelope.SetMaster(_SchemaStage);
                                    _BLAssessmentStage.Edit(_IEnvelope);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Rethrowing without an argument keeps the original exception and its stack trace
                // for the caller.
                throw;
            }
        }
        #endregion

        #region HR ACTION
        /// <summary>
        /// Update the History table
        /// </summary>
        private int UpdateHistory(string _ActId)
        {
            // Records one history entry for the given action ID, submitted to and made by the
            // current user, with action code 10 and an empty comment; the schema goes in the
            // envelope's detail slot. Returns 1 when CreateHistory reports at least one row and -1
            // otherwise. A non-numeric action ID throws.
            IBLProposeCompensation _BlHistory = PerformanceBLFactory.GetProposeCompensation();
            HRActionHistorySchema _Schema = new HRActionHistorySchema();
            IEnvelope _IEnvelope = new Envelope();
            int _Ret = 0;
            _Schema.ActionID = Convert.ToInt32(_ActId);
            _Schema.ActionSubmitTo = Utilities.CurrentUserID;
            _Schema.ActionComments = "";
            _Schema.ActionBy = Utilities.CurrentUserID;
            _Schema.ActionDateTime = System.DateTime.Now;
            _Schema.Action = 10;
            _IEnvelope.SetDetail(_Schema);
            _Ret = _BlHistory.CreateHistory(_IEnvelope);
            if (_Ret < 1)
            {
                return -1;
            }
            else
                return 1;
        }
        /// <summary>
        /// Save HR Action 
        /// </summary>
        private int HRAction(int AssessmentId, int StageId, int PlanId, string EmpId)
        {
            // Builds a drafted HR action from a final stage score. The score becomes a percentage
            // of the scale count, the plan rule for that percentage supplies the action type and
            // increment terms, and employee, salary and active-period data fill the rest. Returns
            // -1 when the score is not positive or no rule matches, and 1 otherwise. The message
            // is shown only when the insert returns 1.
            IBLAssessmentStage _BLAssessmentStage = PerformanceBLFactory.GetAssessmentStage();
            IBLAssessmentPlanRules _BLPlanRules = PerformanceBLFactory.GetAssessmentPlanRule();
            IBLEmployee _BLEmployee = SetupBLFactory.GetEmployee();
            IBLHRAction _BlHrActions = PerformanceBLFactory.GetHRAction();
            IBLCalenderPeriod _BLCalenderPeriod = SetupBLFactory.GetCalenderPeriod();
            IBLAssessmentPaperScale _BLParamScales = PerformanceBLFactory.GetAssessmentPaperScale();

            AssessmentStageSchema _Schema = new AssessmentStageSchema();
            AssessmentPlanRuleSchema _SchemaPlanRules = new AssessmentPlanRuleSchema();
            EmployeeSchema _SchemaEmployee = new EmployeeSchema();
            HRActionSchema _Schema1 = new HRActionSchema();
            HRActionSchema _Schema2 = new HRActionSchema();
            AssessmentPaperScaleSchema _SchemaParamScales = new AssessmentPaperScaleSchema();
            IEnvelope _IEnvelope = new Envelope();
            IEnvelope _IEnvelope2 = new Envelope();
            IEnvelope _IEnvelope3 = new Envelope();
            IEnvelope _IEnvelope4 = new Envelope();
            IEnvelope _IEnvelopeEmployee = new Envelope();

            IEnvelope _SchemaEmployeeGross = new Envelope();
            double TotalRating = 0;
            double _IncrPercent = 0;
            double _IncrAbsolut = 0;
            double _GrossSal = 0;
            double _GrossToBe = 0;
            double _IncAmount = 0;
            int _Ret;
            int _TotalScaleCount = 0;
            int _IsIncrement = 0;
            int _IsPromotion = 0;
            int _IsTraining = 0;
            int _IsConfirmJob = 0;
            int _IsExtendProobation = 0;
            int _IsDeclinedJob = 0;
            int _Index;
            string _peridoId = "";
            _Schema.AssessmentID = AssessmentId;
            // The stage is identified by ViewState StageID, so it must hold the stage row ID when
            // this runs.
            _Schema.ID = Convert.ToInt32( ViewState["StageID"].ToString());
            _SchemaEmployee.ID = EmpId;
            _IEnvelope.SetMaster(_Schema);
            _IEnvelopeEmployee.SetMaster(_SchemaEmployee);
            TotalRating = _BLAssessmentStage.GetStageScore(_IEnvelope);
            _TotalScaleCount = _BLParamScales.ScaleTotalCount(_SchemaEmployeeGross);
            if (TotalRating > 0)
            {
                // The stage score as a whole percentage of the scale count: 3.6 with five entries
                // gives 72. Convert.ToInt32 sends halves to the even neighbour, so 72.5 becomes
                // 72.
                int _Rating = Convert.ToInt32(TotalRating / _TotalScaleCount * 100);

                _SchemaPlanRules.PlanId = PlanId.ToString();
                _SchemaPlanRules.StageScore = _Rating;
                _IEnvelope.SetMaster(_SchemaPlanRules);
                DataSet _dsModuleInfo = _BLPlanRules.GetPlanRuleByPlanIdAndScore(_IEnvelope).GetMaster() as DataSet;
                if (_dsModuleInfo.Tables.Count > 0 && _dsModuleInfo.Tables[0].Rows.Count > 0)
                {

                    if (_dsModuleInfo.Tables[0].Rows[0]["BRClc_IsIncrement"] != null && _dsModuleInfo.Tables[0].Rows[0]["BRClc_IsIncrement"].ToString() != "")
                    {
                        _IsIncrement = Convert.ToInt32(_dsModuleInfo.Tables[0].Rows[0]["BRClc_IsIncrement"].ToString());
                    }
                    if (_dsModuleInfo.Tables[0].Rows[0]["BRClc_IsPromotion"] != null && _dsModuleInfo.Tables[0].Rows[0]["BRClc_IsPromotion"].ToString() != "")
                    {
                        _IsPromotion = Convert.ToInt32(_dsModuleInfo.Tables[0].Rows[0]["BRClc_IsPromotion"].ToString());
                    }
                    if (_dsModuleInfo.Tables[0].Rows[0]["BRClc_IsTraining"] != null && _dsModuleInfo.Tables[0].Rows[0]["BRClc_IsTraining"].ToString() != "")
                    {
                        _IsTraining = Convert.ToInt32(_dsModuleInfo.Tables[0].Rows[0]["BRClc_IsTraining"].ToString());
                    }
                    if (_dsModuleInfo.Tables[0].Rows[0]["BRClc_IsConfirmJob"] != null && _dsModuleInfo.Tables[0].Rows[0]["BRClc_IsConfirmJob"].ToString() != "")
                    {
                        _IsConfirmJob = Convert.ToInt32(_dsModuleInfo.Tables[0].Rows[0]["BRClc_IsConfirmJob"].ToString());
                    }
                    if (_dsModuleInfo.Tables[0].Rows[0]["BRClc_IsExtndProbation"] != null && _dsModuleInfo.Tables[0].Rows[0]["BRClc_IsExtndProbation"].ToString() != "")
                    {
                        _IsExtendProobation = Convert.ToInt32(_dsModuleInfo.Tables[0].Rows[0]["BRClc_IsExtndProbation"].ToString());
                    }
                    if (_dsModuleInfo.Tables[0].Rows[0]["BRClc_IsDeclineJob"] != null && _dsModuleInfo.Tables[0].Rows[0]["BRClc_IsDeclineJob"].ToString() != "")
                    {
                        _IsDeclinedJob = Convert.ToInt32(_dsModuleInfo.Tables[0].Rows[0]["BRClc_IsDeclineJob"].ToString());
                    }

                    // When several rule flags are 1, the later test wins: Increment and Training
                    // both set gives "Training", and DeclineJob overrides all the others. With no
                    // flag set, ActTypeDesc is left unset.
                    if (_IsIncrement == 1)
                        _Schema2.ActTypeDesc = "Increment";
                    if (_IsPromotion == 1)
                        _Schema2.ActTypeDesc = "Promotion";
                    if (_IsTraining == 1)
                        _Schema2.ActTypeDesc = "Training";
                    if (_IsConfirmJob == 1)
                        _Schema2.ActTypeDesc = "ConfirmJob";
                    if (_IsExtendProobation == 1)
                        _Schema2.ActTypeDesc = "ExtendProbation";
                    if (_IsDeclinedJob == 1)
                        _Schema2.ActTypeDesc = "DeclineJob";


                    _IEnvelope4.SetMaster(_Schema2);
                    DataSet _ActionId = _BlHrActions.GetActionTypeById(_IEnvelope4).GetMaster() as DataSet;
                    DataSet _ModuleInfoEmployee;
                    _ModuleInfoEmployee = _BLEmployee.GetEmployeeInfo(_IEnvelopeEmployee).GetMaster() as DataSet;
                    DataSet  _GrossSalInfo = _BLEmployee.GetCurrentGrossSal(_IEnvelopeEmployee).GetMaster() as DataSet;
                    DataSet _CurrentPeriod = _BLCalenderPeriod.GetCurrentPeriod().GetMaster() as DataSet;

                    // The active period is found by sorting on CLP_ACTIVEPERIOD and looking up
                    // "1"; without one, the period ID stays empty.
                    DataView _dvView = _CurrentPeriod.Tables[0].DefaultView;
                    if (_dvView.Count > 0)
                    {
                        _dvView.Sort = "CLP_ACTIVEPERIOD";
                        _Index = _dvView.Find("1");
                        if (_Index >= 0)
                        {
                            if (_dvView[_Index]["CLP_ID"] != null && _dvView[_Index]["CLP_ID"].ToString() != "")
                            {
                                _peridoId = _dvView[_Index]["CLP_ID"].ToString();
                            }
                        }
                    }

                    _Schema1.EMPID = EmpId;
                    _Schema1.DATE = DateTime.Now;
                    _Schema1.Year = Utilities.Year;
                    _Schema1.ASMID = AssessmentId.ToString();
                    // Rows[0] of the action-type and employee results is read without a count
                    // check, so a missing row throws out of this method.
                    _Schema1.ACTTYPID = Convert.ToInt32(_ActionId.Tables[0].Rows[0]["ACTTYP_ID"]);
                    _Schema1.CMPID = Utilities.GetCurrentCompanyID().ToString();
                    _Schema1.DEPTID = _ModuleInfoEmployee.Tables[0].Rows[0]["PL_DEPARTMENT"].ToString();
                    _Schema1.JDID = _ModuleInfoEmployee.Tables[0].Rows[0]["JD_ID"].ToString();
                    _Schema1.LOCID = _ModuleInfoEmployee.Tables[0].Rows[0]["PL_LOCATION"].ToString();
                    _Schema1.SECID = _ModuleInfoEmployee.Tables[0].Rows[0]["PL_DIVISION"].ToString();

                    _Schema1.REVCMPID = Utilities.GetCurrentCompanyID().ToString();
                    _Schema1.REVDEPTID = _ModuleInfoEmployee.Tables[0].Rows[0]["PL_DEPARTMENT"].ToString();
                    _Schema1.REVJDID = _ModuleInfoEmployee.Tables[0].Rows[0]["JD_ID"].ToString();
                    _Schema1.REVLOCID = _ModuleInfoEmployee.Tables[0].Rows[0]["PL_LOCATION"].ToString();
                    _Schema1.REVSECID = _ModuleInfoEmployee.Tables[0].Rows[0]["PL_DIVISION"].ToString();
                    _Schema1.STATUS = "Drafted";
                    _Schema1.PeriodId = _peridoId;
                    _Schema1.Rating = TotalRating;
                    // An absolute increment takes precedence, and the percentage is derived from
                    // it. With a gross of 50000 and 10 percent, the increment is 5000 and the new
                    // gross 55000; an absolute 3000 instead gives 6 percent and 53000.
                    if (_IsIncrement == 1)
                    {
                        if (_dsModuleInfo.Tables[0].Rows[0]["BRClc_IncrPercentage"] == null || _dsModuleInfo.Tables[0].Rows[0]["BRClc_IncrPercentage"].ToString() == "" || _dsModuleInfo.Tables[0].Rows[0]["BRClc_IncrPercentage"].ToString() == "0")
                            _IncrPercent = 0;
                        else
                            _IncrPercent = Convert.ToDouble(_dsModuleInfo.Tables[0].Rows[0]["BRClc_IncrPercentage"].ToString());
                        if (_dsModuleInfo.Tables[0].Rows[0]["BRClc_IncrAbsolute"] == null || _dsModuleInfo.Tables[0].Rows[0]["BRClc_IncrAbsolute"].ToString() == "" || _dsModuleInfo.Tables[0].Rows[0]["BRClc_IncrAbsolute"].ToString() == "0")
                            _IncrAbsolut = 0;
                        else
                            _IncrAbsolut = Convert.ToDouble(_dsModuleInfo.Tables[0].Rows[0]["BRClc_IncrAbsolute"].ToString());
                        try
                        {
                            // The last row of the salary result is taken as the current gross. An
                            // empty or unreadable result gives 0, in which case no increment is
                            // computed and the final gross stays 0.
                            _GrossSal = Convert.ToDouble(_GrossSalInfo.Tables[0].Rows[_GrossSalInfo.Tables[0].Rows.Count - 1]["SM_DECGROSS"]);
                        }
                        catch
                        {
                            _GrossSal = 0;
                        }

                        if (_GrossSal > 0)
                        {
                            if (_IncrPercent > 0)
                                _IncAmount = _GrossSal * _IncrPercent / 100;
                            if (_IncrAbsolut > 0)
                            {
                                _IncAmount = _IncrAbsolut;
                                _IncrPercent = _IncAmount * 100 / _GrossSal;
                            }

                            _GrossToBe = _GrossSal + _IncAmount;
                        }
                        _Schema1.CURRGROSSSAL = _GrossSal;
                        _Schema1.INCRRATE = _IncrPercent;
                        _Schema1.INCRABSL = _IncAmount;
                        _Schema1.FINALGROSSSAL = _GrossToBe;
                        _Schema1.PreparedBy = Utilities.CurrentUserID;
                        _Schema1.PreparedWhen = DateTime.Now;
                    }
                    _IEnvelope2.SetMaster(_Schema1);
                    _Ret = _BlHrActions.Insert(_IEnvelope2);
                    if (_Ret == 1)
                    {
                        // The history entry uses Utilities.ActionId, not a value returned by the
                        // insert here, and its result is not checked.
                        UpdateHistory(Utilities.ActionId);
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        Utilities.SetMessage(lblMessage, "Compensation recommendation has been generated", MessageType.Information);
                    }
                }
                else
                {

                    return -1;
                }
            }
            else
            {
                return -1;
            }
            return 1;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Get The Previous Stage Score and Display
        /// </summary>
        private void PreviousStageScore()
        {
            // For the selected tab, shows the score of the nearest earlier stage that is not a
            // comments stage, with its scale title and percentage. The labels and hidden field are
            // cleared on the first stage or when the immediately previous stage has no score.
            // Errors are rethrown with the message only.
            IBLAssessmentStage _BLAssessmentStage = PerformanceBLFactory.GetAssessmentStage();
            IBLAssessmentPaperScale _BLParamScales = PerformanceBLFactory.GetAssessmentPaperScale();
            AssessmentStageSchema _Schema = new AssessmentStageSchema();
            IEnvelope _Envelop = new Envelope();
            IEnvelope _IEnvelope_ParamScales = new Envelope();
            double _PercentScore = 0;
            int _AssessmentId = 0;
            int _Index;
            int _PlanId = 0;
            int _TotalScaleCount = 0;
            int _Year = 0;
            string _EmpCode = "";
            string _PlanStage = "";
            try
            {
                _TotalScaleCount = _BLParamScales.ScaleTotalCount(_IEnvelope_ParamScales);
                if (ViewState["AssessmentID"] == null || ViewState["AssessmentID"].ToString().Trim() == "" || ViewState["AssessmentID"].ToString().Trim() == "0")
                {
                    _AssessmentId = 0;
                }
                else
                {
                    _AssessmentId =  Convert.ToInt32(ViewState["AssessmentID"].ToString().Trim());
                }
                if (Request.QueryString["p"] == null || Request.QueryString["p"].ToString() == "")
                {
                    _PlanId = 0;
                }
                else
                {
                    _PlanId = Convert.ToInt32(Request.QueryString["p"].ToString());
                }

                if (Request.QueryString["c"] == null || Request.QueryString["c"].ToString() == "")
                {
                    _EmpCode = "";
                }
                else
                {
                    _EmpCode = Request.QueryString["c"].ToString();
                }

                if (Request.QueryString["Year"] == null || Request.QueryString["Year"].ToString() == "")
                {
                    _Year = 0;
                }
                else
                {
                    _Year = Convert.ToInt32(Request.QueryString["Year"].ToString());
                }
                _PlanStage = tabPlanStage.SelectedTab.Text.Trim();
                if (_PlanStage == null)
                {
                    _PlanStage = "";
                }
                if (_AssessmentId > 0)
                {
                    _Schema.AssessmentID = _AssessmentId;
                    // PlanStageID receives the plan ID from the query string.
                    _Schema.PlanStageID = _PlanId;
                    _Schema.EmployeeId = _EmpCode;
                    _Schema.Year = _Year;

                    _Envelop.SetMaster(_Schema);
                    DataSet _dsModuleInfo = (DataSet)(_BLAssessmentStage.GetPrevStageScore(_Envelop).GetMaster());
                    if (_dsModuleInfo.Tables.Count > 0 && _dsModuleInfo.Tables[0].Rows.Count > 0)
                    {
                        for (_Index = 0; _Index <= _dsModuleInfo.Tables[0].Rows.Count - 1; _Index++)
                        {
                            // Worked example with five scale entries: rows A (score 3.6, not a
                            // comments stage), B (score 2, comments stage) and the selected C give
                            // _Index 2. B's score is nonzero, so the backward loop skips B and
                            // takes 3.6. The title is looked up for rating 4, and the labels read
                            // "Title (3.6)" and "(72 %)".
                            if (_dsModuleInfo.Tables[0].Rows[_Index]["PLNSTG_TITLE"].ToString().ToLower().Trim() == _PlanStage.Trim().ToLower())
                            {
                                if (_Index > 0)
                                {
                                    if (_dsModuleInfo.Tables[0].Rows[_Index - 1]["ASMSTG_Score"] == null || _dsModuleInfo.Tables[0].Rows[_Index - 1]["ASMSTG_Score"].ToString() == "" || _dsModuleInfo.Tables[0].Rows[_Index - 1]["ASMSTG_Score"].ToString() == "0")
                                    {
                                        lbl_FinalStageScore.Value = "";
                                        lblLastStageScore.Text = "";
                                        lbl_LastStagePercentage.Text = "";
                                    }
                                    else
                                    {
                                        // Walks back from the previous stage to the first one
                                        // whose PLNSTG_ISCOMMENTS is blank or 0. If every earlier
                                        // stage is a comments stage, the score stays 0.
                                        for (int Index = _Index - 1; Index >= 0; Index--)
                                        {
                                            if (_dsModuleInfo.Tables[0].Rows[Index]["PLNSTG_ISCOMMENTS"] == null || _dsModuleInfo.Tables[0].Rows[Index]["PLNSTG_ISCOMMENTS"].ToString().ToLower().Trim() == "" || _dsModuleInfo.Tables[0].Rows[Index]["PLNSTG_ISCOMMENTS"].ToString().ToLower().Trim() == "0")
                                            {
                                                _PercentScore = Convert.ToDouble(_dsModuleInfo.Tables[0].Rows[Index]["ASMSTG_Score"].ToString());
                                                break;
                                            }
                                        }

                                        AssessmentPaperScaleSchema _Schema_ParamScales = new AssessmentPaperScaleSchema();
                                        IEnvelope _IEnvelope_Param = new Envelope();

                                        _Schema_ParamScales.Rating = Math.Round(_PercentScore);

                                        _IEnvelope_Param.SetMaster(_Schema_ParamScales);

                                        DataSet _dsParamScales = _BLParamScales.SelectByRating(_IEnvelope_Param).GetMaster() as DataSet;
                                        string _scale = "";
                                        if (_dsParamScales.Tables.Count > 0 && _dsParamScales.Tables[0].Rows.Count > 0)
                                        {
                                            if (_dsParamScales.Tables[0].Rows[0]["ASTPPRSCL_TITLE"] != null && _dsParamScales.Tables[0].Rows[0]["ASTPPRSCL_TITLE"].ToString() != "")
                                            {
                                                _scale = _dsParamScales.Tables[0].Rows[0]["ASTPPRSCL_TITLE"].ToString();
                                            }
                                        }

                                        // The raw score goes into the hidden field so that
                                        // btnSubmit_Click can use it for a stage without sections.
                                        lbl_FinalStageScore.Value = _PercentScore.ToString();
                                        lblLastStageScore.Text = _scale + " (" + _PercentScore.ToString() + ")";
                                        lbl_LastStagePercentage.Text = "(" + ((_PercentScore / _TotalScaleCount) * 100).ToString() + " %)";
                                    }
                                }
                                else
                                {
                                    lbl_FinalStageScore.Value = "";
                                    lblLastStageScore.Text = "";
                                    lbl_LastStagePercentage.Text = "";
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception _Exception)
            {
                throw new Exception(_Exception.Message.ToString());
            }
        }
        /// <summary>
        /// To check the Stage for the Self Assessment;
        /// </summary>
        private int CheckStageForSelfAssessment()
        {
            // Returns 1 when the plan stage whose title matches the selected tab has a
            // PLNSTG_ISINTERVIEW value other than blank or 0, and 0 otherwise. The loop does not
            // stop at the first match, so with duplicate titles the last one decides. A missing p
            // is treated as plan 0.
            IBLAssessmentPlanStage _BLAssessmentPlanStage = PerformanceBLFactory.GetAssessmentPlaneStage();
            IEnvelope _Envelop = new Envelope();
            DataSet dsGrade;
            int _PlanId = 0;
            int _Index;
            int _IsInterview = 0;
            string _PlanStage = "";
            try
            {
                if (Request.QueryString["p"] == null || Request.QueryString["p"].ToString() == "")
                {
                    _PlanId = 0;
                }
                else
                {
                    _PlanId = Convert.ToInt32(Request.QueryString["p"].ToString());
                }
                _PlanStage = tabPlanStage.SelectedTab.Text.Trim();
                if (_PlanStage == null)
                {
                    _PlanStage = "";
                }

                _Envelop.SetMaster(_PlanId.ToString());
                dsGrade = _BLAssessmentPlanStage.GetPlanStageByPlanID(_Envelop).GetMaster() as DataSet;
                if (dsGrade.Tables.Count > 0 && dsGrade.Tables[0].Rows.Count > 0)
                {
                    for (_Index = 0; _Index <= dsGrade.Tables[0].Rows.Count - 1; _Index++)
                    {
                        if (_PlanStage.Trim().ToLower() == dsGrade.Tables[0].Rows[_Index]["PLNSTG_TITLE"].ToString().ToLower().Trim())
                        {
                            if (dsGrade.Tables[0].Rows[_Index]["PLNSTG_ISINTERVIEW"] == null || dsGrade.Tables[0].Rows[_Index]["PLNSTG_ISINTERVIEW"].ToString() == "" || dsGrade.Tables[0].Rows[_Index]["PLNSTG_ISINTERVIEW"].ToString() == "0")
                            {
                                _IsInterview = 0;
                            }
                            else
                            {
                                _IsInterview = 1;
                            }
                        }
                    }
                }
            }
            catch (Exception _Exception)
            {
                throw new Exception(_Exception.Message.ToString());
            }
            return _IsInterview;
        }

        private int CheckStageMultiReviews()
        {
            // Uses the same title match as CheckStageForSelfAssessment but returns the matching
            // stage's SUPLVL_ID, or 0 when it is blank or 0. RetrieveParameterGrid passes the
            // result to DefineTargetUserControl1.
            IBLAssessmentPlanStage _BLAssessmentPlanStage = PerformanceBLFactory.GetAssessmentPlaneStage();
            IEnvelope _Envelop = new Envelope();
            DataSet dsGrade;
            int _PlanId = 0;
            int _Index;
            int _IsInterview = 0;
            string _PlanStage = "";
            try
            {
                if (Request.QueryString["p"] == null || Request.QueryString["p"].ToString() == "")
                {
                    _PlanId = 0;
                }
                else
                {
                    _PlanId = Convert.ToInt32(Request.QueryString["p"].ToString());
                }
                _PlanStage = tabPlanStage.SelectedTab.Text.Trim();
                if (_PlanStage == null)
                {
                    _PlanStage = "";
                }

                _Envelop.SetMaster(_PlanId.ToString());
                dsGrade = _BLAssessmentPlanStage.GetPlanStageByPlanID(_Envelop).GetMaster() as DataSet;
                if (dsGrade.Tables.Count > 0 && dsGrade.Tables[0].Rows.Count > 0)
                {
                    for (_Index = 0; _Index <= dsGrade.Tables[0].Rows.Count - 1; _Index++)
                    {
                        if (_PlanStage.Trim().ToLower() == dsGrade.Tables[0].Rows[_Index]["PLNSTG_TITLE"].ToString().ToLower().Trim())
                        {
                            if (dsGrade.Tables[0].Rows[_Index]["SUPLVL_ID"] == null || dsGrade.Tables[0].Rows[_Index]["SUPLVL_ID"].ToString() == "" || dsGrade.Tables[0].Rows[_Index]["SUPLVL_ID"].ToString() == "0")
                            {
                                _IsInterview = 0;
                            }
                            else
                            {
                                _IsInterview =Convert.ToInt32( dsGrade.Tables[0].Rows[_Index]["SUPLVL_ID"]);
                            }
                        }
                    }
                }
            }
            catch (Exception _Exception)
            {
                throw new Exception(_Exception.Message.ToString());
            }
            return _IsInterview;
        }

        /// <summary>
        /// Prepares each grdParam row's rating controls and prefills them from the previous stage's
        /// saved ratings for the section with the same title. Nothing happens when the status label
        /// reads exactly "Final" (a case-sensitive check) or when AssessmentID or StageID is
        /// missing.
        /// </summary>
        private void CopyRatingFromPreviousStage(string _CurrSecTitle)
        {
            if (lblCurrentStatus.Text == "Final") return;
            IBLAssessment _BLAssessment = PerformanceBLFactory.GetAssessment();
            AssessmentSchema _Schema = new AssessmentSchema();
            IEnvelope _Envelop = new Envelope();
            int _PrevStgOrder = 0;
            int _PrevStgSectionID = 0;

            if (ViewState["AssessmentID"] == null || ViewState["StageID"]==null || ViewState["AssessmentID"].ToString().Trim() == "" || ViewState["StageID"].ToString().Trim()=="" )
            {
                return;
            }
            _Schema.ID = Convert.ToInt32(ViewState["AssessmentID"].ToString());
            _Schema.StgId = Convert.ToInt32(tabPlanStage.SelectedTab.Value.ToString());
            _Envelop.SetMaster(_Schema);
            DataSet _dsModuleInfo = _BLAssessment.GetScoreFromPreviousStage(_Envelop).GetMaster() as DataSet; // Getting the previous stage and previous stage Sections with Parameters
            if (_dsModuleInfo.Tables.Count > 0 && _dsModuleInfo.Tables[0].Rows.Count > 0)
            {
                // The previous stage is the one with the highest PLNSTG_SORTORDER among the
                // returned rows. With orders 1 and 2 and the current section title found in order
                // 2, that row's ASMSCT_ID is used. A maximum of 0 leaves the section ID at 0, so
                // nothing is copied.
                _PrevStgOrder = Convert.ToInt32(_dsModuleInfo.Tables[0].Compute("Max( PLNSTG_SORTORDER )", "").ToString());  // Getting maximum sort order
                if (_PrevStgOrder > 0)
                {
                    for (int _Cnt = 0; _Cnt <= _dsModuleInfo.Tables[0].Rows.Count - 1; _Cnt++)
                    {
                        if (_CurrSecTitle.Trim().ToLower() == _dsModuleInfo.Tables[0].Rows[_Cnt]["PLNSCT_TITLE"].ToString().ToLower().Trim() && _PrevStgOrder == Convert.ToInt32(_dsModuleInfo.Tables[0].Rows[_Cnt]["PLNSTG_SORTORDER"].ToString()))
                        {
                            _PrevStgSectionID = Convert.ToInt32(_dsModuleInfo.Tables[0].Rows[_Cnt]["ASMSCT_ID"].ToString());
                            break;
                        }
                    }
                }
            }

            for (int _Index = 0; _Index < grdParam.Items.Count; _Index++)
            {
                if (grdParam.Items[_Index] != null)
                {
                    GridDataItem _item = (GridDataItem)grdParam.Items[_Index];
                    DropDownList _drpRating = null;
                    RadNumericTextBox _txtRating = null;
                    _drpRating = (DropDownList)((GridEditableItem)_item)["Rating"].FindControl("drpRating");
                    _txtRating = (RadNumericTextBox)((GridEditableItem)_item)["Rating"].FindControl("txt_DecimalRating");

                    RadNumericTextBox _txtPercntRate = ((GridEditableItem)_item)["ASTPPRPARM_WEIGHTAGE"].FindControl("txt_PrcntRating") as RadNumericTextBox;
                    // Which control is visible follows the same rules as grdParam_ItemDataBound:
                    // the drop-down when DecimalRating or PercentRating is "1", the text box
                    // otherwise, and the percentage box as input when PercentRating is set.
                    if (ViewState["ProectParameters"].ToString().Trim().ToLower() == "Yes".ToLower())
                    {
                        _drpRating.Enabled = false;
                        _txtRating.Enabled = false;
                        _txtPercntRate.Enabled = false;
                        if (ViewState["DecimalRating"].ToString() == "1" || ViewState["PercentRating"].ToString() == "1")
                        {
                            _drpRating.Visible = true;
                            _txtRating.Visible = false;
                            if (lblCurrentStatus.Text != "Final")
                                _drpRating.Enabled = true;
                        }
                        else
                        {
                            _drpRating.Visible = false;
                            _txtRating.Visible = true;
                            if (lblCurrentStatus.Text != "Final")
                                _txtRating.Enabled = true;
                        }
                    }
                    else
                    {
                        if (ViewState["PercentRating"] == null || ViewState["PercentRating"].ToString() == "" || ViewState["PercentRating"].ToString() == "&nbsp;")
                        {
                            _txtPercntRate.Enabled = false;
                            if (ViewState["DecimalRating"].ToString() == "1" || Convert.ToString(ViewState["PercentRating"]) == "1")
                            {
                                _drpRating.Visible = true;
                                _txtRating.Visible = false;
                                if (lblCurrentStatus.Text != "Final")
                                    _drpRating.Enabled = true;
                            }
                            else
                            {
                                _drpRating.Visible = false;
                                _txtRating.Visible = true;
                                if (lblCurrentStatus.Text != "Final")
                                    _txtRating.Enabled = true;
                            }
                        }
                        else
                        {
                            _drpRating.Visible = true;
                            _txtRating.Visible = false;
                            _drpRating.Enabled = false;
                            
                            if (lblCurrentStatus.Text != "Final")
                                _txtPercntRate.Enabled = true;
                        }
                    }
                    for (int _Cnt = 0; _Cnt <= _dsModuleInfo.Tables[0].Rows.Count - 1; _Cnt++)
                    {
                        if (((GridEditableItem)grdParam.Items[_Index])["ASTPPRPARM_TITLE"].Text == null || ((GridEditableItem)grdParam.Items[_Index])["ASTPPRPARM_TITLE"].Text.Trim() == "")
                        {
                            continue;
                        }
                        // A parameter is copied when the previous row belongs to the matched
                        // section and its title equals the grid row's title, trimmed and
                        // case-insensitive. Grid rows with an empty title are skipped.
                        if (_PrevStgSectionID == Convert.ToInt32(_dsModuleInfo.Tables[0].Rows[_Cnt]["ASMSCT_ID"].ToString()) && ((GridEditableItem)grdParam.Items[_Index])["ASTPPRPARM_TITLE"].Text.Trim().ToLower() == _dsModuleInfo.Tables[0].Rows[_Cnt]["ASTPPRPARM_TITLE"].ToString().Trim().ToLower())
                        {
                            if (_dsModuleInfo.Tables[0].Rows[_Cnt]["ASMPRM_SCORE"] != null && _dsModuleInfo.Tables[0].Rows[_Cnt]["ASMPRM_SCORE"].ToString() != "")
                            {
                                // Only DecimalRating decides the target control here. The score is
                                // rounded to a whole drop-down value, with halves going to even,
                                // or copied as a decimal.
                                if (ViewState["DecimalRating"].ToString() == "1")
                                {
                                    _drpRating.SelectedValue = Convert.ToInt32(_dsModuleInfo.Tables[0].Rows[_Cnt]["ASMPRM_SCORE"]).ToString();
                                }
                                else
                                {
                                    _txtRating.Text = Convert.ToDecimal(_dsModuleInfo.Tables[0].Rows[_Cnt]["ASMPRM_SCORE"]).ToString();
                                }
                            }
                            if (_dsModuleInfo.Tables[0].Rows[_Cnt]["ASMPRM_PRCNTSCORE"] != null && _dsModuleInfo.Tables[0].Rows[_Cnt]["ASMPRM_PRCNTSCORE"].ToString() != "")
                            {
                                _txtPercntRate.Text = _dsModuleInfo.Tables[0].Rows[_Cnt]["ASMPRM_PRCNTSCORE"].ToString();
                            }

                        }
                    }
                }
            }
            // Cleared because the copied values are not stored until the next save.
            ViewState["ParamSaved"] = null;
        }

        #endregion

        #region Radutil

        /// <summary>
        /// Switches the page to the clicked stage. StageID is cleared first so LoadSavedStage
        /// resolves it for the new stage. Sections are rebound, target-template scores are
        /// refreshed before the grid is bound, and the first section's parameters are loaded. Save
        /// then creates the stage rows if the new stage is editable. Errors are shown, not thrown.
        /// </summary>
        protected void tabPlanStage_TabClick(object sender, RadTabStripEventArgs e)
        {
            try
            {
                DataSet _dsModuleInfo = new DataSet();
                ViewState["StageID"] = null;
                _dsModuleInfo = tabPlanStage.DataSource as DataSet;
                RetrieveAssessmentSections(tabPlanStage.SelectedTab.Value);
                LoadSectionFromTargetTemplate();
                RadGrid1.DataBind();
                UpdateSectionResult();
                if (RadGrid1.Items.Count > 0)
                {
                    RetrieveParameterGrid(0);
                    RadGrid1.Items[0].Selected = true;
                }
                else
                {
                    TargetTemplatePanel.Visible = false;
                    ParametersPanel.Visible = false;
                }

                _bolShowMessage = false;
                Save();
                _bolShowMessage = true;
            }
            catch (Exception _Exception)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                if (_Exception.Message.Trim().ToString().Length < 60)
                    Utilities.SetMessage(lblMessage, _Exception.Message.ToString(), MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, _Exception.Message.Substring(0, 60), MessageType.Error);
            }
        }

        protected void Tab_DataBound(object sender, RadTabStripEventArgs e)
        {
        }

        /// <summary>
        /// Any command raised by a section row, such as selecting it, loads that row's parameters;
        /// ItemIndex is the row's position in RadGrid1.Items.
        /// </summary>
        protected void RadGrid1_ItemCommand(object source, GridCommandEventArgs e)
        {
            int _ItemIndex = e.Item.ItemIndex;
            RetrieveParameterGrid(_ItemIndex);
        }
        /// <summary>
        /// Builds the rating controls for each parameter row as it is bound. The scale list is
        /// fetched again for every row, rounded to whole values and given a selected "--Select--"
        /// row with value 0; text-box rows start at 0.00. Visibility and enabled state then follow
        /// the lock and rating flags, which must already be set: a null flag makes ToString throw,
        /// and the catch shows that as a page error.
        /// </summary>
        protected void grdParam_ItemDataBound(object sender, GridItemEventArgs e)
        {
            try
            {
                if (e.Item is GridDataItem)
                {
                    GridDataItem dataItem = (GridDataItem)e.Item;
                    DataView _dv = new DataView();
                    RadNumericTextBox txtRating = (RadNumericTextBox)((GridEditableItem)dataItem)["Rating"].FindControl("txt_DecimalRating");
                    DropDownList drpRating = (DropDownList)((GridEditableItem)dataItem)["Rating"].FindControl("drpRating");
                    RadNumericTextBox txtPrcRating = ((GridEditableItem)dataItem)["ASTPPRPARM_WEIGHTAGE"].FindControl("txt_PrcntRating") as RadNumericTextBox;

                    if (ViewState["DecimalRating"].ToString() == "1" || ViewState["PercentRating"].ToString() == "1")
                    {
                        IBLAssessmentPaperScale _BLParamScales = PerformanceBLFactory.GetAssessmentPaperScale();
                        _parameter = (DataSet)(_BLParamScales.GetAll(RecordStatus.Active).GetMaster());
                        for (int i = 0; i < _parameter.Tables[0].Rows.Count; i++)
                        {
                            // Math.Round on a decimal sends halves to the even neighbour, so 3.7
                            // becomes 4 and 2.5 becomes 2.
                            _parameter.Tables[0].Rows[i]["ASTPPRSCL_SCALE"] = Convert.ToInt32( Math.Round(Convert.ToDecimal(_parameter.Tables[0].Rows[i]["ASTPPRSCL_SCALE"]),0));
                        }

                        // The placeholder row is added with only its first column set, then given
                        // scale "0" and the title "--Select--". A saved score of 0 therefore
                        // selects it.
                        _parameter.Tables[0].Rows.Add(new Object[] { 1 });
                        _parameter.Tables[0].Rows[_parameter.Tables[0].Rows.Count - 1]["ASTPPRSCL_SCALE"] = "0";
                        _parameter.Tables[0].Rows[_parameter.Tables[0].Rows.Count - 1]["ASTPPRSCL_TITLE"] = "--Select--";
                        _dv = _parameter.Tables[0].DefaultView;
                        _dv.Sort = "ASTPPRSCL_SCALE";

                        drpRating.Items.Clear();
                        drpRating.DataValueField = "ASTPPRSCL_SCALE";
                        drpRating.DataTextField = "ASTPPRSCL_TITLE";
                        drpRating.DataSource = _dv;
                        drpRating.DataBind();
                        drpRating.SelectedValue = "0";
                    }
                    else
                    {
                        txtRating.Text = "0.00";
                    }
                    drpRating.Visible = false;
                    txtRating.Visible = false;
                    // A locked stage shows the chosen control disabled, together with a disabled
                    // percentage box. An editable stage with percent rating shows the drop-down
                    // disabled and the percentage box enabled; without percent rating it shows the
                    // drop-down or the text box.
                    if (ViewState["ProectParameters"].ToString().Trim().ToLower() == "Yes".ToLower())
                    {
                        if (ViewState["DecimalRating"].ToString() == "1" || ViewState["PercentRating"].ToString() == "1")
                        {
                            drpRating.Visible = true;
                            txtRating.Visible = false;
                        }
                        else
                        {
                            drpRating.Visible = false;
                            txtRating.Visible = true;
                        }
                        drpRating.Enabled = false;
                        txtRating.Enabled = false;
                        txtPrcRating.Enabled = false;
                    }
                    else
                    {
                        if (ViewState["PercentRating"] == null || ViewState["PercentRating"].ToString() == "" || ViewState["PercentRating"].ToString() == "&nbsp;")
                        {
                            txtPrcRating.Enabled = false;
                            if (ViewState["DecimalRating"].ToString() == "1" || Convert.ToString(ViewState["PercentRating"]) == "1")
                            {
                                drpRating.Visible = true;
                                txtRating.Visible = false;
                            }
                            else
                            {
                                drpRating.Visible = false;
                                txtRating.Visible = true;
                            }
                        }
                        else
                        {
                            drpRating.Visible = true;
                            txtRating.Visible = false;
                            drpRating.Enabled = false;
                            txtPrcRating.Enabled = true;
                        }
                    }
                }
            }
            catch (Exception _Exception)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                if (_Exception.Message.Trim().ToString().Length < 60)
                    Utilities.SetMessage(lblMessage, _Exception.Message.ToString(), MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, _Exception.Message.Substring(0, 60), MessageType.Error);
            }
        }
        protected void grdParam_DataBound(object sender, System.EventArgs e)
        {
         
        }

       

        /// <summary>
        /// Saves the ratings of the current section; a locked stage writes nothing. In
        /// target-template mode the template scores are saved and the parameter panel is shown
        /// instead. Otherwise SaveParameters runs for ViewState SectionID and the stage score is
        /// recomputed from all its sections. Success is reported only when the result is 1, and the
        /// section grid is rebound at the end even after an error.
        /// </summary>
        protected void btnSaveParam_Click(object sender, EventArgs e)
        {
            IBLAssessmentStage _BLAssessmentStage = PerformanceBLFactory.GetAssessmentStage();
            IBLAssessmentSection _BLAsssessmntSection = PerformanceBLFactory.GetAssessmentSection();
            IEnvelope _IEnvelope = new Envelope();
            AssessmentSectionSchema _Schema = new AssessmentSectionSchema();
            AssessmentStageSchema _SchemaStage = new AssessmentStageSchema();
            int _Ret = 0;
            if (!btnSaveEvaluation.Enabled || !btnSubmit.Enabled)
            {
                return;
            }
            try
            {
                if (TargetTemplatePanel.Visible)
                {
                    LoadSectionFromTargetTemplate();
                    RadGrid1.DataBind();
                    UpdateSectionResult();
                    TargetTemplatePanel.Visible = false;
                    ParametersPanel.Visible = true;
                    _Ret = 1;
                }
                else
                {
                    // Without a saved section ID, nothing is written and _Ret stays 0, which
                    // reports that the parameters were not saved.
                    if (ViewState["SectionID"] != null && ViewState["SectionID"].ToString().Trim() != "")
                    {
                        _Ret = SaveParameters();
                        // -5 means a text-box rating exceeded MaxRating. The method returns before
                        // the refresh, so the entered values stay on screen.
                        if (_Ret == -5)
                        {
                            imgsuccess.Visible = false;
                            imgerror.Visible = true;
                            Utilities.SetMessage(lblMessage, "Rating can't be more than " + Session["MaxRating"].ToString(), MessageType.Error);
                            return;
                        }
                        else
                        {
                            _Schema.StageID = Convert.ToInt32(ViewState["StageID"].ToString());
                            _IEnvelope.SetMaster(_Schema);
                            _SchemaStage.Score = _BLAsssessmntSection.GetTotalScore(_IEnvelope);
                            _SchemaStage.ID = Convert.ToInt32(ViewState["StageID"].ToString());
                            // The stage gets the new total score, with Status passed as an empty
                            // string.
                            _SchemaStage.Status = "";
                            _IEnvelope.SetMaster(_SchemaStage);
                            _BLAssessmentStage.Edit(_IEnvelope);
                        }
                    }
                }
                if (_Ret == 1)
                {
                    imgsuccess.Visible = true;
                    imgerror.Visible = false;
                    Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Information);
                }
                else
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    Utilities.SetMessage(lblMessage, "Parameter Not Saved Successfully", MessageType.Error);
                }
            }
            catch (Exception _Exception)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                if (_Exception.Message.Trim().ToString().Length < 60)
                    Utilities.SetMessage(lblMessage, _Exception.Message.ToString(), MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, _Exception.Message.Substring(0, 60), MessageType.Error);
            }
            RetrieveAssessmentSections(tabPlanStage.SelectedTab.Value);
            RadGrid1.DataBind();
            UpdateSectionResult();
        }

        /// <summary>
        /// Opens the summary page for the assessment in a pop-up window by writing a script into
        /// the response. Only a null AssessmentID is refused, so the "0" set on first load passes
        /// and the page opens with a=0.
        /// </summary>
        protected void btnSummaryNegative_Click(object sender, EventArgs e)
        {
            if (ViewState["AssessmentID"] == null)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, "Please Save Assessment first", MessageType.Error);
            }
            else
            {
                try
                {
                    Response.Write("<script>window.open('" + ResolveUrl("~/pem/Summary.aspx") + "?a=" + ViewState["AssessmentID"].ToString() + "','welcome','width=800,height=600,menubar=no,status=no,location=no,toolbar=no,scrollbars=yes');</script>");
                }
                catch (Exception _Exception)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    if (_Exception.Message.Trim().ToString().Length < 60)
                        Utilities.SetMessage(lblMessage, _Exception.Message.ToString(), MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, _Exception.Message.Substring(0, 60), MessageType.Error);
                }
            }
        }

        /// <summary>
        /// Stores a summary entry with Strength 1 for the assessment and the selected stage, dated
        /// today. Its ID comes from ViewState "Summary+" when present, otherwise the current
        /// maximum plus one. The success message appears only when Insert returns a positive value.
        /// </summary>
        protected void btnSummaryPosative_Click(object sender, EventArgs e)
        {
            if (ViewState["AssessmentID"] == null)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, "Please Save Assessment first", MessageType.Error);
            }
            else
            {
                try
                {
                    IBLAssessmentSummary _BLAssessmentSummary = PerformanceBLFactory.GetAssessmentSummary();
                    AssessmentSummarySchema _Schema = new AssessmentSummarySchema();
                    IEnvelope _IEnvelope = new Envelope();
                    if (ViewState["Summary+"] == null)
                        _Schema.ID = _BLAssessmentSummary.GetMaxID() + 1;
                    else
                        _Schema.ID = Convert.ToInt32(ViewState["Summary+"].ToString());
                    _Schema.AssessmentID = Convert.ToInt32(ViewState["AssessmentID"].ToString());
                    _Schema.PlanStageID = Convert.ToInt32(tabPlanStage.SelectedTab.Value);
                    _Schema.Strength = 1;
                    _Schema.EntryTime = DateTime.Now.Date;
                    _IEnvelope.SetMaster(_Schema);
                    if (_BLAssessmentSummary.Insert(_IEnvelope) > 0)
                    {
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Information);
                    }
                }
                catch (Exception _Exception)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    if (_Exception.Message.Trim().ToString().Length < 60)
                        Utilities.SetMessage(lblMessage, _Exception.Message.ToString(), MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, _Exception.Message.Substring(0, 60), MessageType.Error);
                }
            }
        }
        
        /// <summary>
        /// Finalizes the selected stage. The stage row always gets the status "Final"; the
        /// assessment becomes "Final" only when the last tab is selected and "Pending" otherwise,
        /// so with three tabs only index 2 finalizes it. After the schedule detail is updated,
        /// LoadSavedStage reloads the lock state. On the last stage, HRAction runs when the plan
        /// has any rules.
        /// </summary>
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            if (ViewState["StageID"] == null)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, "Please Save this Stage first", MessageType.Error);
            }
            else
            {
                string _EmpCode = "";
                string _Status="";
                if (tabPlanStage.SelectedIndex==tabPlanStage.Tabs.Count-1)
                {
                    _Status="Final";
                }
                else
                {
                    _Status="Pending";
                }
                IBLAssessmentStage __BLAssessmentStage = PerformanceBLFactory.GetAssessmentStage();
                AssessmentStageSchema _Schema = new AssessmentStageSchema();
                IEnvelope _IEnvelope = new Envelope();

                // A stage without sections takes the previous stage's score from the hidden field,
                // with a blank or non-positive value giving 0. A stage with sections is submitted
                // with score 0.
                if (RadGrid1.Items.Count == 0)
                {
                    if (lbl_FinalStageScore.Value == null || lbl_FinalStageScore.Value.ToString() == "" || Convert.ToDouble(lbl_FinalStageScore.Value.ToString()) <= 0)
                    {
                        _Schema.Score =0;
                    }
                    else
                    {
                        _Schema.Score = Convert.ToDouble(lbl_FinalStageScore.Value.ToString());
                    }
                }
                else
                {
                    _Schema.Score = 0; }
                _Schema.ID = Convert.ToInt32(ViewState["StageID"].ToString());
                _Schema.Status = "Final";
                _IEnvelope.SetMaster(_Schema);
                __BLAssessmentStage.UpdateStatus(_IEnvelope);
                // Disables every rating input straight away, before LoadSavedStage below re-reads
                // the now final status.
                EnableDisableParametersControls();
                IBLAssessment _BLAssessment = PerformanceBLFactory.GetAssessment();
                AssessmentSchema _SchemaAssessment = new AssessmentSchema();
                _SchemaAssessment.AssessmentStatus = _Status;
                _SchemaAssessment.ID = ViewState["AssessmentID"] == null ? 0 : Convert.ToInt32(ViewState["AssessmentID"].ToString());
                _IEnvelope.SetMaster(_SchemaAssessment);
                _BLAssessment.UpdateStatus(_IEnvelope);
                IBLScheduleDetail _IBLScheduleDetail = PerformanceBLFactory.GetScheduleDetail();
                ScheduleSchemaDetail _SchemaScheduleDetail = new ScheduleSchemaDetail();

                // The schedule detail schema receives the plan ID in PlanStageId, the employee
                // code in SendEmail and an empty Status.
                _SchemaScheduleDetail.ID = "";
                _SchemaScheduleDetail.PlanStageId = Request.QueryString["p"] == null ? "0" : Request.QueryString["p"].ToString();
                _SchemaScheduleDetail.SendEmail = Request.QueryString["c"] == null ? "0" : Request.QueryString["c"].ToString();
                _SchemaScheduleDetail.Status = _EmpCode;
                _IEnvelope.SetMaster(_SchemaScheduleDetail);
                _IBLScheduleDetail.UpdateStatus(_IEnvelope);
                LoadSavedStage(tabPlanStage.SelectedTab.Value);
                if (_Status == "Final")
                {
                    int _AssessmentId;
                    int _StageId = 0;
                    _AssessmentId = Convert.ToInt32(ViewState["AssessmentID"].ToString());
                    _StageId = Convert.ToInt32(tabPlanStage.SelectedTab.Value);
                    int _PlanId = Convert.ToInt32(Request.QueryString["p"].ToString());
                    string _EmpId = Request.QueryString["c"].ToString();
                    IBLAssessmentPlanRules _BLPlanRules = PerformanceBLFactory.GetAssessmentPlanRule();
                    IEnvelope _IEnvelopePlanRules = new Envelope();
                    _IEnvelopePlanRules.SetMaster(_PlanId.ToString());
                    DataSet _dsModuleInfo = (DataSet)(_BLPlanRules.GetPlanRuleByPlanID(_IEnvelopePlanRules).GetMaster());
                    if (_dsModuleInfo.Tables.Count > 0 && _dsModuleInfo.Tables[0].Rows.Count > 0)
                    {
                        // HRAction's result is not checked; it shows its own message only when an
                        // action is created.
                        HRAction(_AssessmentId, _StageId, _PlanId, _EmpId);
                    }
                }
            }
        }
        protected void EnableDisableParametersControls()
        {
            // Disables every rating input in grdParam. The branches differ only in which control
            // is visible: the drop-down when DecimalRating or PercentRating is "1", the text box
            // otherwise. Both flags must be set, since ToString is called on them.
            for (int _Index = 0; _Index < grdParam.Items.Count; _Index++)
            {

                GridDataItem _item = (GridDataItem)grdParam.Items[_Index];
                DropDownList _drpRating = null;
                RadNumericTextBox _txtRating = null;
                _drpRating = (DropDownList)((GridEditableItem)_item)["Rating"].FindControl("drpRating");
                _txtRating = (RadNumericTextBox)((GridEditableItem)_item)["Rating"].FindControl("txt_DecimalRating");

                RadNumericTextBox txtPrcRating = ((GridEditableItem)_item)["ASTPPRPARM_WEIGHTAGE"].FindControl("txt_PrcntRating") as RadNumericTextBox;

                if (ViewState["ProectParameters"].ToString().Trim().ToLower() == "Yes".ToLower())
                {
                    _drpRating.Enabled = false;
                    _txtRating.Enabled = false;
                    txtPrcRating.Enabled = false;
                    if (ViewState["DecimalRating"].ToString() == "1" || ViewState["PercentRating"].ToString() == "1")
                    {
                        _drpRating.Visible = true;
                        _txtRating.Visible = false;
                        _drpRating.Enabled = false;
                    }
                    else
                    {
                        _drpRating.Visible = false;
                        _txtRating.Visible = true;
                        _txtRating.Enabled = false;
                    }
                }
                else
                {
                    if (ViewState["PercentRating"] == null || ViewState["PercentRating"].ToString() == "" || ViewState["PercentRating"].ToString() == "&nbsp;")
                    {
                        txtPrcRating.Enabled = false;
                        if (ViewState["DecimalRating"].ToString() == "1" || Convert.ToString(ViewState["PercentRating"]) == "1")
                        {
                            _drpRating.Visible = true;
                            _txtRating.Visible = false;
                            _drpRating.Enabled = false;
                        }
                        else
                        {
                            _drpRating.Visible = false;
                            _txtRating.Visible = true;
                            _txtRating.Enabled = false;
                        }
                    }
                    else
                    {
                        _drpRating.Visible = true;
                        _txtRating.Visible = false;
                        _drpRating.Enabled = false;
                        txtPrcRating.Enabled = false;
                    }
                }
            }
        }
      
        /// <summary>
        /// With parameters on screen, runs Save, rebinds the sections and always reports success.
        /// Otherwise it averages the section percentages converted to a five-point value and
        /// reports success only when that average is nonzero; nothing is stored on that path.
        /// </summary>
        protected void btnSaveEvaluation_Click(object sender, EventArgs e)
        {
            if (grdParam.Visible && grdParam.Items.Count > 0)
            {
                Save();
                RetrieveAssessmentSections(tabPlanStage.SelectedTab.Value);
                  RadGrid1.DataBind();
                 UpdateSectionResult();
                imgsuccess.Visible = true;
                imgerror.Visible = false;
                Utilities.SetMessage(lblMessage, "Record Successfully Saved", MessageType.Information);
            }
            else
            {
                if (RadGrid1.Items.Count > 0)
                {
                    int _Count = 0;
                    int AvgSum = 0;
                    for (int i = 0; i < RadGrid1.Items.Count - 1; i++)
                    {
                        if (((GridEditableItem)RadGrid1.Items[i])["Percentage"].Text != "" && ((GridEditableItem)RadGrid1.Items[i])["Percentage"].Text != "&nbsp;")
                        {
                            _Count += 1;
                            // Each percentage is converted as (int)(p * 5) / 100 with integer
                            // division, so 80 gives 400 / 100 = 4 and 70 gives 350 / 100 = 3.
                            AvgSum = AvgSum + (int)(Convert.ToDouble(((GridEditableItem)RadGrid1.Items[i])["Percentage"].Text) * 5) / 100;
                        }
                    }
                    if (AvgSum != 0 && _Count != 0)
                    {
                        AvgSum = AvgSum / _Count;
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        Utilities.SetMessage(lblMessage, "Record Successfully Saved", MessageType.Information);
                    }
                }
            }
            if (TargetTemplatePanel.Visible)
            {
                // The target panel is hidden after either path.
                TargetTemplatePanel.Visible = false;
            }
        }

        /// <summary>
        /// To give a control to My Assessment Search
        /// </summary>
        protected void btnBack_Click(object sender, EventArgs e)
        {
            // Session "User" must hold a string dictionary with a "Token" key; otherwise the cast
            // or the lookup throws. The search page receives M, S and the token as sys.
            string Sytoken = ((Dictionary<string, string>)HttpContext.Current.Session["User"])["Token"];
            Response.Redirect("MyAssessmentSearch.aspx?M=" + Request.QueryString["M"] + "&S=" + Request.QueryString["S"] + "&sys=" + Sytoken+ "");
        }

        /// <summary>
        /// Puts the employee, the plan stage from STGID, the year and company "0" into Utilities
        /// properties, then writes a script that opens the performance form report in a new window.
        /// STGID must be numeric.
        /// </summary>
        protected void btnHistory_Click(object sender, EventArgs e)
        {   
            Utilities.CompanyId = "0";
            Utilities.CandidateId = Request.QueryString["c"].ToString();
            Utilities.PlanStageId = Convert.ToInt32(Request.QueryString["STGID"].ToString());
            Utilities.PeriodId = Request.QueryString["Year"].ToString();
            Response.Write("<Script Language='JavaScript'>window.open('../Home/ViewReport.aspx?ReportName=performanceform')</Script>");
        }

        #endregion

        #region Rad Grid Events
        /// <summary>
        /// When the grid asks for data for any reason other than an explicit rebind, the sections
        /// are reloaded and the section-dependent steps repeated. The reload uses the STGID in the
        /// query string, not the selected tab.
        /// </summary>
        protected void RadGrid1_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            if (e.RebindReason != Telerik.Web.UI.GridRebindReason.ExplicitRebind)
            {
                RetrieveAssessmentSections(Request.QueryString["STGID"].ToString());
                BindSections(Request.QueryString["STGID"].ToString());
            }
        }
        #endregion
    }
}
