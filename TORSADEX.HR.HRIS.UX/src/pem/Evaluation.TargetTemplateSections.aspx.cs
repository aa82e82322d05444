/*
 * Creates or refreshes the assessment records behind each target-template section shown in
 * RadGrid1, handling only rows whose ENTREF_ID is "1" or "3". For each such row it sets the shared
 * Utilities values and asks helper methods for the self-assessment stage flag, the objective score
 * and the existing section ID. It then makes sure an assessment and a drafted stage exist, using
 * ViewState "AssessmentID" and "StageID" as the markers that they were created. Finally it either
 * inserts a new section with a derived average rating, or updates the existing one and re-saves
 * the stage score. UpdateHistory separately writes one action-history entry for an action ID.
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
using Telerik.Web.UI;
using Telerik.Web.UI.Calendar;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.CORE;
using System.Runtime;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.REIMBURSEMENT.BUSINESSLOGIC;
using System.Runtime.CompilerServices;

namespace TORSADEX.HR.HRIS.UX.pem
{
    public partial class Evaluation : BaseClass
    {
        /// <summary>
        /// Works across all grid rows. Because AssessmentID and StageID live in ViewState, once a
        /// row has set them, later rows reuse those records instead of creating new ones. Any
        /// exception propagates to the caller, including the "Module not available" ones thrown
        /// here.
        /// </summary>
        private void LoadSectionFromTargetTemplate()
        {
            IBLAssessmentPaperScale _BL = PerformanceBLFactory.GetAssessmentPaperScale();
            AssessmentPaperScaleSchema MasterData = new AssessmentPaperScaleSchema();
            IEnvelope Window = new Envelope();
            int result = 0;
            int PlanSelfAssessmentStageId = 0;
            double TotalObjectiveScore = 0;


            try
            {
                result = _BL.ScaleTotalCount(Window);

                // Rows are visited by index so that i can be stored in Utilities.Index and used to
                // read the same row's cells further down. Rows with any other ENTREF_ID are left
                // untouched.
                for (int i = 0; i < RadGrid1.Items.Count; i++)
                {
                    if (((Telerik.Web.UI.GridEditableItem)(RadGrid1.Items[i]))["ENTREF_ID"].Text == "1" || ((Telerik.Web.UI.GridEditableItem)(RadGrid1.Items[i]))["ENTREF_ID"].Text == "3")
                    {
                        // The candidate comes from query key "c"; it is later copied into the
                        // update criteria as CandidateId.
                        Utilities.CandidateId = Request.QueryString["c"];

                        if (((Telerik.Web.UI.GridEditableItem)(RadGrid1.Items[i]))["ENTREF_ID"].Text == "1")
                        {
                            // ENTREF_ID "1" uses the assessment year from query key "Year" as the
                            // title, while "3" uses the following year. A non-numeric Year makes
                            // Convert.ToInt32 throw.
                            Utilities.Title = Request.QueryString["Year"].ToString();
                        }
                        else if (((Telerik.Web.UI.GridEditableItem)(RadGrid1.Items[i]))["ENTREF_ID"].Text == "3")
                        {
                            Utilities.Title = (Convert.ToInt32(Request.QueryString["Year"].ToString()) + 1).ToString();
                        }

                        //CHECK IF PLAN SELF ASSESSMENT STAGE
                        PlanSelfAssessmentStageId = CheckStageForSelfAssessment();

                        //GET THE SCORES BASED ON SELF RATING
                        TotalObjectiveScore = GetObjectiveScoreByEmpID(PlanSelfAssessmentStageId);

                        // The selected tab's value is the plan-stage ID and PLNSCT_ID is this
                        // row's plan-section ID. Both are stored before
                        // GetSectionByCandidateAndPlanStage runs, and a SectionId of 0 selects the
                        // insert branch below.
                        Utilities.PlnStgId = tabPlanStage.SelectedTab.Value;
                        Utilities.PlnSctId = ((Telerik.Web.UI.GridEditableItem)(RadGrid1.Items[i]))["PLNSCT_ID"].Text;

                        Utilities.SectionId = GetSectionByCandidateAndPlanStage();
                        Utilities.Index = i;
                        
                        IBLAssessment objAssemntBL = PerformanceBLFactory.GetAssessment();
                        AssessmentSchema objAssessmentMasterOBJ = new AssessmentSchema();

                        IBLAssessmentStage objAssessmntStagBL = PerformanceBLFactory.GetAssessmentStage();
                        AssessmentStageSchema objAssessmenStagMasterOBJ = new AssessmentStageSchema();

                        IBLAssessmentSection objAssessmntSctnBL = PerformanceBLFactory.GetAssessmentSection();
                        AssessmentSectionSchema objAssessmenSectnMasterOBJ = new AssessmentSectionSchema();

                        IBLModule _BLmodule = SetupBLFactory.GetModule();
                        IEnvelope objModuleEnvelope = new Envelope();
                        CriteriaSchema _CriteriaMaster = new CriteriaSchema();
                        IEnvelope objCriteriaEnvelope = new Envelope();

                        // A null, blank or "0" AssessmentID means no assessment is known yet for
                        // this page. Page_Load leaves it as "0" when RetrieveAssessment finds no
                        // ASM_ID.
                        if (ViewState["AssessmentID"] == null || ViewState["AssessmentID"].ToString().Trim() == "" || ViewState["AssessmentID"].ToString().Trim() == "0")
                        {
                            // The assessment must point at the module whose nature is "PRFM". If
                            // no row comes back, or its MODULE_ID is empty, the method throws and
                            // nothing is inserted for any row.
                            objModuleEnvelope.SetMaster("PRFM");
                            DataSet ModuleDS = _BLmodule.GetByNature(objModuleEnvelope).GetMaster() as DataSet;
                            int _ModuleID;
                            if (ModuleDS.Tables[0].Rows.Count > 0)
                            {
                                if ((ModuleDS.Tables[0].Rows[0]["MODULE_ID"] != null) && (ModuleDS.Tables[0].Rows[0]["MODULE_ID"].ToString() != ""))
                                    _ModuleID = Convert.ToInt32(ModuleDS.Tables[0].Rows[0]["MODULE_ID"].ToString());
                                else
                                {
                                    throw new Exception("Module not available");
                                }
                            }
                            else
                            {
                                throw new Exception("Module not available");
                            }

                            // The new ID is the current maximum plus one and is stored before the
                            // insert. For example, a maximum of 41 gives ID 42 and AssessmentCode
                            // "00042".
                            ViewState["AssessmentID"] = (objAssemntBL.GetMaxID() + 1).ToString();
                            objAssessmentMasterOBJ.ID = Convert.ToInt32(ViewState["AssessmentID"].ToString());
                            objAssessmentMasterOBJ.ModuleID = _ModuleID;
                            objAssessmentMasterOBJ.PlanID = Convert.ToInt32(Request.QueryString["p"].ToString());
                            objAssessmentMasterOBJ.EmployID = Request.QueryString["c"].ToString();
                            objAssessmentMasterOBJ.AssessmentYear = Request.QueryString["Year"].ToString();
                            objAssessmentMasterOBJ.AssessmentDate = DateTime.Today;
                            objAssessmentMasterOBJ.AssessmentStatus = "Pending";
                            objAssessmentMasterOBJ.User = "";
                            objAssessmentMasterOBJ.AssessmentCode = "000" + ViewState["AssessmentID"].ToString();
                            objAssessmentMasterOBJ.CompanyCode = Utilities.GetCurrentCompanyID().ToString();
                            objAssessmentMasterOBJ.DepartmentCode = "";

                            objCriteriaEnvelope.SetMaster(objAssessmentMasterOBJ);

                            // An Insert result of 0 clears AssessmentID to "", which skips the
                            // stage and section work below for this row and lets the next matching
                            // row try again.
                            if (objAssemntBL.Insert(objCriteriaEnvelope) == 0)
                                ViewState["AssessmentID"] = "";
                        }

                        //BECAUSE THIS FUNCTION IS CALLED IN CASE OF EVALUATION ONLY
                        //ONLY DRAFTED ASSSESSMNETS CAN BE SAVED
                        if (ViewState["AssessmentID"] != null && ViewState["AssessmentID"].ToString().Trim() != "")
                        {
                            // A stage record is created only when none is known yet. It starts as
                            // "Drafted" with zero score and weightage under the selected plan
                            // stage.
                            if (ViewState["StageID"] == null || ViewState["StageID"].ToString().Trim() == "" || ViewState["StageID"].ToString().Trim() == "0")
                            {
                                // StageID is kept as an int in ViewState, unlike AssessmentID, so
                                // later reads go through ToString before Convert.ToInt32.
                                ViewState["StageID"] = (objAssessmntStagBL.GetMaxID() + 1);

                                objAssessmenStagMasterOBJ.ID = Convert.ToInt32(ViewState["StageID"].ToString());
                                objAssessmenStagMasterOBJ.AssessmentID = Convert.ToInt32(ViewState["AssessmentID"].ToString());
                                objAssessmenStagMasterOBJ.PlanStageID = Convert.ToInt32(tabPlanStage.SelectedTab.Value);
                                objAssessmenStagMasterOBJ.DateInitiated = DateTime.Today;
                                objAssessmenStagMasterOBJ.Score = 0;
                                objAssessmenStagMasterOBJ.Weightage = 0;
                                objAssessmenStagMasterOBJ.Status = "Drafted";
                                objAssessmenStagMasterOBJ.User = "";
                                objAssessmenStagMasterOBJ.CompanyID = Utilities.GetCurrentCompanyID();
                                objAssessmenStagMasterOBJ.User = "";
                                // AssessorID is whatever GetAssessor last stored: the employee ID
                                // when the logged-in user is the assessor, otherwise null, which
                                // is saved here as an empty string.
                                if (ViewState["AssessorID"] == null || ViewState["AssessorID"].ToString().Trim() == "")
                                {
                                    objAssessmenStagMasterOBJ.AssessorID = "";
                                }
                                else
                                {
                                    objAssessmenStagMasterOBJ.AssessorID = ViewState["AssessorID"].ToString();
                                }

                                objCriteriaEnvelope.SetMaster(objAssessmenStagMasterOBJ);

                                // A failed stage insert nulls StageID so no section is written
                                // under a stage that was not created.
                                if (objAssessmntStagBL.Insert(objCriteriaEnvelope) == 0)
                                    ViewState["StageID"] = null;

                            }
                            if (ViewState["StageID"] != null && ViewState["StageID"].ToString().Trim() != "")
                            {
                                // SectionId 0 means this plan section has no assessment section
                                // yet, so one is inserted. Otherwise the existing one is updated
                                // in the else branch.
                                if (Utilities.SectionId == 0)
                                {
                                    Utilities.SectionId = objAssessmntSctnBL.GetMaxID() + 1;
                                    objAssessmenSectnMasterOBJ.ID = Convert.ToInt32(Utilities.SectionId);
                                    if (((TableRow)(RadGrid1.Items[Utilities.Index])).Cells[3].Text == null || ((TableRow)(RadGrid1.Items[Utilities.Index])).Cells[3].Text.ToString().Trim() == "" || ((TableRow)(RadGrid1.Items[Utilities.Index])).Cells[3].Text.ToString().Trim() == "&nbsp;" || Convert.ToDouble(((TableRow)(RadGrid1.Items[Utilities.Index])).Cells[3].Text.ToString().Trim()) <= 0)
                                        objAssessmenSectnMasterOBJ.Weightage = 0;
                                    else
                                        objAssessmenSectnMasterOBJ.Weightage = double.Parse(((TableRow)(RadGrid1.Items[Utilities.Index])).Cells[3].Text);
                                    objAssessmenSectnMasterOBJ.StageID = Convert.ToInt32(ViewState["StageID"].ToString());

                                    // Column 6 is read as the plan-section ID; it must be an
                                    // integer or Convert.ToInt32 throws.
                                    objAssessmenSectnMasterOBJ.PlaneSectionID = Convert.ToInt32(((TableRow)(RadGrid1.Items[Utilities.Index])).Cells[6].Text); // For associated objective section while inserting for first time

                                    objAssessmenSectnMasterOBJ.User = "";

                                    // When the stage is the plan's self-assessment stage (flag 1),
                                    // the objective score is stored as is. Otherwise it becomes a
                                    // percentage of the section weightage: a score of 18 with
                                    // weightage 25 gives 18 / 25 * 100 = 72.
                                    if (PlanSelfAssessmentStageId == 1)
                                    {
                                        objAssessmenSectnMasterOBJ.AvgRating = TotalObjectiveScore;
                                    }
                                    else
                                    {
                                        objAssessmenSectnMasterOBJ.AvgRating = TotalObjectiveScore / double.Parse(((TableRow)(RadGrid1.Items[Utilities.Index])).Cells[3].Text) * 100;
                                    }
                                    objAssessmenSectnMasterOBJ.CompanyID = Utilities.GetCurrentCompanyID();
                                    objCriteriaEnvelope.SetMaster(objAssessmenSectnMasterOBJ);

                                    // A failed insert resets SectionId to 0 so the shared value
                                    // does not point at a record that was not written.
                                    if (objAssessmntSctnBL.Insert(objCriteriaEnvelope) == 0)
                                        Utilities.SectionId = 0;
                                }
                                else
                                {
                                    // For a self-assessment stage the objective score is passed
                                    // unchanged. For other stages AvgRating is set only when
                                    // ExcludeStageRatingTargets is "1"; otherwise it keeps
                                    // whatever value a new CriteriaSchema starts with.
                                    if (PlanSelfAssessmentStageId == 1) //CHECK IF PLAN SELF ASSESSMENT STAGE
                                    {
                                        _CriteriaMaster.AvgRating = TotalObjectiveScore;
                                    }
                                    else
                                    {
                                        // A missing key and any value other than "1" behave the
                                        // same way here.
                                        if(ConfigurationManager.AppSettings["ExcludeStageRatingTargets"] != null)
                                        {
                                            if (ConfigurationManager.AppSettings["ExcludeStageRatingTargets"].ToString() == "1")
                                            {
                                                //IF SET EXCLUDE STAGE RATING, MEANS ONLY TARGETS WILL BE USED FOR RECOMMENDATION CALCULATION
                                                //WHICH WILL BE CAPTURED BY HOD INCHARGE ONLY

                                                double _newHODRating = 0;
                                                double _tmpRating = 0;
                                                double _tmpWeight = 0;

                                                //Now access objective details sections as well
                                                IBLObjectives objBLObjec = PerformanceBLFactory.GetObjectives();
                                                ObjectivesSchema ObjecMasterSchema = new ObjectivesSchema();
                                                IEnvelope ObjecEnvelop = new Envelope();

                                                // The objective is looked up by company, employee,
                                                // year and plan, and only the first returned row's
                                                // ID is used. If none is found, the HOD rating stays
                                                // 0.
                                                ObjecMasterSchema.CompanyID = Convert.ToString(Utilities.GetCurrentCompanyID());
                                                ObjecMasterSchema.EmployeeID = Request.QueryString["c"].ToString();
                                                ObjecMasterSchema.Year = Convert.ToInt32(Request.QueryString["Year"].ToString());
                                                ObjecMasterSchema.PLN_ID = Convert.ToInt32(Request.QueryString["p"].ToString());

                                                objCriteriaEnvelope.SetMaster(ObjecMasterSchema);

                                                DataSet ObjecDS = objBLObjec.GetObjectiveIDOnRefresh(objCriteriaEnvelope).GetMaster() as DataSet;
                                                if (ObjecDS.Tables.Count > 0 && ObjecDS.Tables[0].Rows.Count > 0)
                                                {
                                                    if (ObjecDS.Tables[0].Rows[0]["ID"] != null && ObjecDS.Tables[0].Rows[0]["ID"].ToString() != "")
                                                    {

                                                        string _objectiveId = ObjecDS.Tables[0].Rows[0]["ID"].ToString();

                                                        
                                                        IBLObjectives objBLObjecteDetail = PerformanceBLFactory.GetObjectives();
                                                        IEnvelope ObjecEnvelopDetail = new Envelope();

                                                        ObjtDetailSchema ObjecMasterSchemaDetail = new ObjtDetailSchema();
                                                        ObjecMasterSchemaDetail.ID = Convert.ToInt32(_objectiveId);

                                                        objCriteriaEnvelope.SetMaster(ObjecMasterSchemaDetail);

                                                        DataSet ObjecDSDetail = objBLObjec.GetDetailByObjectiveID(objCriteriaEnvelope).GetMaster() as DataSet;

                                                        if (ObjecDSDetail.Tables[0].Rows.Count > 0)
                                                        {
                                                            // Every detail row of that objective is walked, and
                                                            // each detail's sections are fetched by passing the
                                                            // detail ID string as the envelope master.
                                                            for (int k = 0; k <= ObjecDSDetail.Tables[0].Rows.Count - 1; k++)
                                                            {
                                                                string _ObjecDetailId = ObjecDSDetail.Tables[0].Rows[k]["ObjtDt_Id"].ToString();

                                                                IBLObjectives objBLObjecteDetailSection = PerformanceBLFactory.GetObjectives();
                                                                IEnvelope ObjecEnvelopDetailSection = new Envelope();

                                                                objCriteriaEnvelope.SetMaster(_ObjecDetailId);
                                                                DataSet ObjecDSDEtailSection = objBLObjec.GetObjtDtSectionByDetailID(objCriteriaEnvelope).GetMaster() as DataSet;

                                                                for (int j = 0; j <= ObjecDSDEtailSection.Tables[0].Rows.Count - 1; j++)
                                                                {
                                                                    // Blank HOD ratings or weights count as 0. Each
                                                                    // section adds rating × weight / 100, so weights are
                                                                    // percentages: ratings 4 at weight 60 and 3 at
                                                                    // weight 40 give 2.4 + 1.2 = 3.6.
                                                                    if (!string.IsNullOrWhiteSpace(ObjecDSDEtailSection.Tables[0].Rows[j]["ObjtDtSec_HODRating"].ToString()))
                                                                    {
                                                                        _tmpRating = Convert.ToDouble(ObjecDSDEtailSection.Tables[0].Rows[j]["ObjtDtSec_HODRating"].ToString());
                                                                    }
                                                                    else _tmpRating = 0;

                                                                    if (!string.IsNullOrWhiteSpace(ObjecDSDEtailSection.Tables[0].Rows[j]["ObjtDtSec_Weight"].ToString()))
                                                                    {
                                                                        _tmpWeight = Convert.ToDouble(ObjecDSDEtailSection.Tables[0].Rows[j]["ObjtDtSec_Weight"].ToString());
                                                                    }
                                                                    else _tmpWeight = 0;

                                                                    _newHODRating = _newHODRating + (_tmpRating * (_tmpWeight / 100));
                                                                }
                                                            }
                                                        }
                                                    }
                                                }

                                                // pass the this new HOD rating
                                                _CriteriaMaster.AvgRating = Convert.ToDouble(_newHODRating.ToString());
                                            }
                                        }
                                    }

                                    // These four values are the keys UpdateSectionByTargeTemplate
                                    // receives alongside AvgRating. They come from the Utilities
                                    // values set at the top of this row's pass and from the Year
                                    // query key.
                                    _CriteriaMaster.CandidateId = Utilities.CandidateId;
                                    _CriteriaMaster.PlanStageId = Convert.ToInt32(Utilities.PlnStgId);
                                    _CriteriaMaster.PlanSectionId = Utilities.PlnSctId;
                                    _CriteriaMaster.YearId = Request.QueryString["Year"];

                                    objCriteriaEnvelope.SetMaster(_CriteriaMaster);
                                    objAssessmntSctnBL.UpdateSectionByTargeTemplate(objCriteriaEnvelope);

                                    // After the section update, the stage score is reloaded as the
                                    // total of its sections for the current StageID, before any
                                    // override below.
                                    objAssessmenSectnMasterOBJ.StageID = Convert.ToInt32(ViewState["StageID"].ToString());
                                    objCriteriaEnvelope.SetMaster(objAssessmenSectnMasterOBJ);
                                    objAssessmenStagMasterOBJ.Score = objAssessmntSctnBL.GetTotalScore(objCriteriaEnvelope);

                                    if(ConfigurationManager.AppSettings["ExcludeStageRatingTargets"] != null)
                                    {
                                        if (ConfigurationManager.AppSettings["ExcludeStageRatingTargets"].ToString() == "1")
                                        {
                                            //HERE CAPTURED FINAL SCORE
                                            string STGCMID_STEP_FINALSCORE = string.Empty;

                                            // The hidden field's text is expected to carry the
                                            // final score between "[ " and " ]". IndexOf("[ ") + 1
                                            // lands on the space after the bracket: "Score [ 3.5
                                            // ]" gives start 7, end 11 and the text " 3.5", which
                                            // converts to 3.5 because leading spaces are accepted.
                                            // When "[ " is absent the start becomes 0; when " ]"
                                            // is absent the whole value is used.
                                            if (lbl_FinalStageScore.Value.Length > 0)
                                            {
                                                int _startIndex = lbl_FinalStageScore.Value.ToString().IndexOf("[ ") + 1;
                                                int _endIndex = lbl_FinalStageScore.Value.ToString().IndexOf(" ]", _startIndex);

                                                if (_startIndex < 0) { }
                                                else if (_endIndex < 0) { STGCMID_STEP_FINALSCORE = lbl_FinalStageScore.Value.ToString(); }
                                                else { STGCMID_STEP_FINALSCORE = lbl_FinalStageScore.Value.ToString().Substring(_startIndex, _endIndex - _startIndex); }
                                            }

                                            if (!string.IsNullOrWhiteSpace(STGCMID_STEP_FINALSCORE))
                                                objAssessmenStagMasterOBJ.Score = Convert.ToDouble(STGCMID_STEP_FINALSCORE);
                                        }
                                    }

                                    // The edit reuses this row's stage object with the ID from
                                    // ViewState and Status set to null. Its other fields are
                                    // filled only if this same pass created the stage.
                                    objAssessmenStagMasterOBJ.ID = Convert.ToInt32(ViewState["StageID"].ToString());
                                    objAssessmenStagMasterOBJ.Status = null;

                                    objCriteriaEnvelope.SetMaster(objAssessmenStagMasterOBJ);
                                    objAssessmntStagBL.Edit(objCriteriaEnvelope);
                                }

                            }

                        }
                    }
                }
            }
            catch (Exception)
            {
                // A bare throw rethrows with the original stack trace, so callers see where the
                // failure happened.
                throw;
            }
        }

        /// <summary>
        /// Writes one action-history entry for the given action ID, with the current user as both
        /// submitter and actor and the current time. _ActId must be numeric or Convert.ToInt32
        /// throws. Returns 1 when CreateHistory returns 1 or more, and -1 otherwise.
        /// </summary>
        private int UpdateHistory(string _ActId)
        {
            IBLProposeCompensation _BL = PerformanceBLFactory.GetProposeCompensation();
            HRActionHistorySchema MasterData = new HRActionHistorySchema();
            IEnvelope Window = new Envelope();

            //INSERT
            int result = 0;
            
            
            MasterData.ActionID = Convert.ToInt32(_ActId);
            MasterData.ActionSubmitTo = Utilities.CurrentUserID;
            MasterData.ActionComments = "";
            MasterData.ActionBy = Utilities.CurrentUserID;
            MasterData.ActionDateTime = DateTime.Now;
            MasterData.Action = 10; // 10 is for EVALU
            // The schema goes in as the envelope detail, not the master, for CreateHistory.
            Window.SetDetail(MasterData);

            result = _BL.CreateHistory(Window);

            if (result < 1)
                return -1;
            else
                return 1;
        }
    }
}
