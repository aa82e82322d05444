/*
 * Handles two button clicks on the Evaluation page: inserting a summary row for an assessment that
 * is already saved, and submitting the current plan stage. Submission writes a score and a "Final"
 * status to the stage record. When the AssessmentBellCurveRule setting is "1" and the last tab is
 * selected, it checks the employee's rating against the department's bell-curve bands and stops if
 * no band accepts it. It then updates the assessment and the schedule detail, reloads the stage,
 * and on the last tab may run HRAction. Both handlers read IDs from ViewState, the department from
 * Session["DepartID"] and the plan values from the query string. Errors are shown in lblMessage
 * with a length limit.
 */
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.ESS.DATA;
using TORSADEX.HR.ADMIN.CORE;
using TORSADEX.HR.ADMIN.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;

namespace TORSADEX.HR.HRIS.UX.pem
{
    public partial class Evaluation : BaseClass
    {
        /// <summary>
        /// Inserts one summary row with Strength 1 for the saved assessment, tied to the plan stage
        /// of the selected tab.
        /// </summary>
        protected void btnSummaryPosative_Click(object sender, EventArgs e)
        {
            // A summary needs a saved assessment, so the handler stops with an error message
            // before any database call when AssessmentID is not in ViewState.
            if (ViewState["AssessmentID"] == null)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, "Please Save Assessment first", MessageType.Error);
                return;
            }
            try
            {
                var bl = PerformanceBLFactory.GetAssessmentSummary();
                var schema = new AssessmentSummarySchema();
                IEnvelope enve = new Envelope();
                // Without a stored ViewState["Summary+"] the new ID is GetMaxID() + 1 (for
                // example, a current maximum of 41 gives 42). With a stored value, that ID is used
                // again.
                if (ViewState["Summary+"] == null)
                    schema.ID = bl.GetMaxID() + 1;
                else schema.ID = Convert.ToInt32(ViewState["Summary+"].ToString());
                schema.AssessmentID = Convert.ToInt32(ViewState["AssessmentID"].ToString());
                // The selected tab's Value must be an integer plan stage ID, or Convert.ToInt32
                // throws and the catch below reports it.
                schema.PlanStageID = Convert.ToInt32(tabPlanStage.SelectedTab.Value);
                schema.Strength = 1;
                // Only the date part is stored, so every entry made on the same day has the same
                // EntryTime at midnight.
                schema.EntryTime = DateTime.Now.Date;
                enve.SetMaster(schema);
                // The success message appears only when Insert reports more than zero rows. Any
                // other result leaves the message and images unchanged.
                if (bl.Insert(enve) > 0)
                {
                    imgsuccess.Visible = true;
                    imgerror.Visible = false;
                    Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Success);
                }

            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                // The length test uses the trimmed message, but the substring is taken from the
                // untrimmed one. That is still in range, because a trimmed length of 60 or more
                // means the full message is at least that long.
                if (ex.Message.Trim().ToString().Length >= 60)
                {
                    Utilities.SetMessage(lblMessage, ex.Message.Substring(0, 60), MessageType.Error);
                }
                else
                {
                    Utilities.SetMessage(lblMessage, ex.Message.ToString(), MessageType.Error);
                }
            }
        }
        /// <summary>
        /// Submits the current stage. The normal path runs when Final() returns true. When it
        /// returns false, the same steps run only if the ZeroRating setting is "1". Otherwise the
        /// click does nothing.
        /// </summary>
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            #region Parameters
            bool IsParameterexists = false;
            // Final() is called before the try block, so any exception it throws is not caught by
            // this handler's catch blocks.
            IsParameterexists = Final();// Call this function to check any parameter is left filled or blocked
            #endregion

            try
            {
                if (IsParameterexists)// Here is the checking of parameterexists equal true
                {
                    #region Process according to plan stage pending and final


                    #region Check Stage Status
                    try
                    {
                        // Every later update uses ViewState["StageID"], so submission stops here
                        // with a message if the stage has not been saved yet.
                        if (ViewState["StageID"] == null)
                        {
                            imgsuccess.Visible = false;
                            imgerror.Visible = true;
                            Utilities.SetMessage(lblMessage, "Please Save this Stage first", MessageType.Error);
                            return;
                        }
                        #region Stage status
                        string PlanStatus = "";
                        string stagestatus = "";
                        // Only the last tab counts as "Final" and earlier tabs are "Pending". For
                        // example, with 3 tabs, SelectedIndex 2 gives "Final" and SelectedIndex 1
                        // gives "Pending".
                        if (tabPlanStage.SelectedIndex == tabPlanStage.Tabs.Count - 1)
                        {
                            stagestatus = "Final";
                        }
                        else
                        {
                            stagestatus = "Pending";
                        }
                        var StageBL = PerformanceBLFactory.GetAssessmentStage();
                        var StageSchema = new AssessmentStageSchema();
                        IEnvelope enveStage = new Envelope();
                        // The score is taken from the hidden field only when the grid has rows. An
                        // empty grid always stores 0.
                        if (RadGrid1.Items.Count > 0)
                        {
                            String Avg = lbl_FinalStageScore.Value;
                            // Brackets and spaces are removed before parsing, so a value such as
                            // "[ 3.5 ]" becomes "3.5". Text that still does not parse throws a
                            // FormatException, which the inner catch reports.
                            Avg = Avg.Replace("[", "");
                            Avg = Avg.Replace("]", "");
                            Avg = Avg.Replace(" ", "");
                            // Because && binds tighter than ||, the last test is (value <= 0 &&
                            // IsParameterexists). IsParameterexists is always true in this branch,
                            // so an empty or non-positive value stores 0.
                            if (Avg == null || Avg == "" || Convert.ToDouble(Avg) <= 0 && IsParameterexists==true)
                            {
                                StageSchema.Score = 0;
                            }
                            else { StageSchema.Score = Convert.ToDouble(Avg); }
                        }
                        else
                        {
                            StageSchema.Score = 0;
                        }
                        // Convert.ToInt16 limits the stage ID to the Int16 range. A larger ID
                        // throws an OverflowException, which the inner catch reports.
                        StageSchema.ID = (int)Convert.ToInt16(ViewState["StageID"].ToString());
                        // The stage record is always written as "Final", even on an earlier tab.
                        // The Pending/Final choice only affects the assessment status set further
                        // down.
                        StageSchema.Status = "Final";
                        enveStage.SetMaster(StageSchema);
                        StageBL.UpdateStatus(enveStage);
                        #endregion
                        #region AS per bell curve rules(Final)

                         // dt defaults to today. It is replaced by the plan's scheduled date only
                         // when the bell-curve check runs, and it is stored on the assessment
                         // later.
                         DateTime dt = DateTime.Now.Date;
                        double AvgRatingBellCurve = 0;
                        double Percentage = 0;
                        if (ConfigurationManager.AppSettings["AssessmentBellCurveRule"] != null)
                        {
                            if (ConfigurationManager.AppSettings["AssessmentBellCurveRule"].ToString() == "1")
                            {

                                if (stagestatus.ToString() == "Final")
                                {
                                    // AID is read here but not used inside the bell-curve block.
                                    int PStageID = 0; int AID = Convert.ToInt32(ViewState["AssessmentID"].ToString());
                                    PStageID = Convert.ToInt32(tabPlanStage.SelectedTab.Value);
                                    // This block reads the p, c and Year query values without a
                                    // null check. If any is missing, a NullReferenceException is
                                    // thrown and the inner catch reports it.
                                    int PID = Convert.ToInt32(Request.QueryString["p"].ToString());
                                    string EmpType = Request.QueryString["c"].ToString();
                                    string GYear = Request.QueryString["Year"].ToString();
                                    var ABLRating = PerformanceBLFactory.GetAssessmentPlan();
                                    DataSet ds = (DataSet)ABLRating.GetAvgRatingOfEmployeeForBellCurve(EmpType.ToString(), PID.ToString(), PStageID.ToString(), GYear).GetMaster();
                                    // Only the first row's EmpFinalAvgRating is read. An empty
                                    // result throws, and the stage has already been written as
                                    // Final at that point.
                                    AvgRatingBellCurve = Convert.ToDouble(ds.Tables[0].Rows[0]["EmpFinalAvgRating"].ToString());
                                    // Converts a rating on a 5-point scale to a percentage. For
                                    // example, 3.7 gives 74. Math.Round then rounds half to even
                                    // by default, so 62.5 becomes 62.
                                    Percentage = (AvgRatingBellCurve * 100) / 5;
                                    Percentage = Math.Round(Percentage);
                                    var ABL = PerformanceBLFactory.GetBellCurve();
                                    DataSet d1 = (DataSet)ABL.SelectActiveEmployeesbyDepartmentID(Session["DepartID"].ToString()).GetMaster();
                                    // The department headcount is the number of rows returned for
                                    // active employees of Session["DepartID"]. It sizes each band
                                    // below.
                                    int emptotal = d1.Tables[0].Rows.Count;
                                    // Each dsBell row is one band with BCD_MINVALUE, BCD_MAXVALUE
                                    // and BCD_VALUE. BCD_VALUE is compared with the percentage.
                                    DataSet dsBell = (DataSet)ABL.SelectSetupValuebyDepartmentID(Session["DepartID"].ToString()).GetMaster();
                                    var IBLScheduleDetail = PerformanceBLFactory.GetScheduleDetail();
                                    DataSet ds1 = (DataSet)IBLScheduleDetail.SelectMinPlnstgidbyPlnid(PID.ToString()).GetMaster();
                                    DataSet ds8 = new DataSet();
                                    // The scheduled date comes from the plan's minimum plan stage.
                                    // When the plan returns no stage row, "0" is passed as the
                                    // stage ID instead.
                                    if (ds1.Tables[0].Rows.Count > 0)
                                    {

                                        ds8 = (DataSet)IBLScheduleDetail.SelectSCHDateforBellCurvebyPlnstgid(ds1.Tables[0].Rows[0]["plnstg_id"].ToString()).GetMaster();
                                    }
                                    else
                                    {
                                        ds8 = (DataSet)IBLScheduleDetail.SelectSCHDateforBellCurvebyPlnstgid("0").GetMaster();
                                    }
                                    // The first row's ASMSCHDT_DATESCHEDULED sets dt, which is
                                    // passed to every band query below and stored on the
                                    // assessment later.
                                    dt = Convert.ToDateTime(ds8.Tables[0].Rows[0]["ASMSCHDT_DATESCHEDULED"].ToString()).Date;
                                    DataSet d2 = (DataSet)ABL.SelectSchDateandFinalEmpCountbyCri(Session["DepartID"].ToString(), PID.ToString(), dt, AvgRatingBellCurve, Percentage).GetMaster();
                                    DataSet d3 = (DataSet)ABL.SelectSchDateandFinalEmpCountbyCri(Session["DepartID"].ToString(), PID.ToString(), dt, AvgRatingBellCurve, Percentage).GetDetail();
                                    double nod = 0;
                                    double setupvalue = 0;
                                    double count = 0;
                                    double val1 = 0;
                                    bool IsInBound = false;
                                    if (dsBell.Tables[0].Rows.Count > 0)
                                    {
                                        // IsInBound starts false and becomes true as soon as any
                                        // band accepts the percentage. Later bands cannot set it
                                        // back to false.
                                        for (int i = 0; i <= dsBell.Tables[0].Rows.Count - 1; i++)
                                        {
                                            // A band's width (max minus min) is treated as a
                                            // percentage of the headcount.
                                            count = (Convert.ToDouble(dsBell.Tables[0].Rows[i]["BCD_MAXVALUE"].ToString()) - Convert.ToDouble(dsBell.Tables[0].Rows[i]["BCD_MINVALUE"].ToString()));
                                            DataSet d4 = (DataSet)ABL.SelectSchDateandFinalEmpCountbyCri(Session["DepartID"].ToString(), PID.ToString(), dt, AvgRatingBellCurve, Convert.ToDouble(dsBell.Tables[0].Rows[i]["BCD_VALUE"].ToString())).GetMaster();
                                            // The detail table's first row FinalEmpCount gives the
                                            // number of employees already counted for this band
                                            // value. It is compared with the band's target size.
                                            DataSet d5 = (DataSet)ABL.SelectSchDateandFinalEmpCountbyCri(Session["DepartID"].ToString(), PID.ToString(), dt, AvgRatingBellCurve, Convert.ToDouble(dsBell.Tables[0].Rows[i]["BCD_VALUE"].ToString())).GetDetail();
                                            // Target size is the headcount share, rounded. For
                                            // example, 23 employees and a width of 20 give 4.6,
                                            // which rounds to 5. A band whose count already equals
                                            // this target rejects the rating.
                                            nod = Math.Round((emptotal * count / 100));
                                            setupvalue = Convert.ToDouble(dsBell.Tables[0].Rows[i]["BCD_VALUE"].ToString());
                                            if (i > 0)
                                            {
                                                // val1 is the previous row's BCD_VALUE in the order
                                                // the rows are returned, so the ranges only fit
                                                // together when the rows come back in ascending
                                                // BCD_VALUE order.
                                                val1 = Convert.ToDouble(dsBell.Tables[0].Rows[i - 1]["BCD_VALUE"].ToString());
                                            }
                                            if (i == 0)
                                            {
                                                // The first band has no lower limit. Any percentage
                                                // up to its BCD_VALUE fits if the band's count
                                                // differs from its target.
                                                if (nod != Convert.ToDouble(d5.Tables[0].Rows[0]["FinalEmpCount"].ToString()) && Percentage <= setupvalue)
                                                {
                                                    IsInBound = true;
                                                }

                                            }
                                            else
                                            {
                                                // Later bands accept a percentage in the range
                                                // (previous value, this value]. For example, with
                                                // values 40, 70 and 100, a percentage of 74 can only
                                                // fit the third band.
                                                if (nod != Convert.ToDouble(d5.Tables[0].Rows[0]["FinalEmpCount"].ToString()) && Percentage <= setupvalue && Percentage > val1)
                                                {
                                                    IsInBound = true;
                                                }
                                            }

                                        }
                                        // When no band accepts the rating, the stage is set back
                                        // through UpdateStatusDraftedBell. The exception then
                                        // skips every later update and shows the rating and
                                        // percentage in the message.
                                        if (IsInBound == false)
                                        {
                                            var StageBLD = PerformanceBLFactory.GetAssessmentStage();
                                            var StageSchemaD = new AssessmentStageSchema();
                                            IEnvelope enveStageD = new Envelope();
                                            StageSchemaD.ID = (int)Convert.ToInt16(ViewState["StageID"].ToString());
                                            enveStageD.SetMaster(StageSchemaD);
                                            StageBLD.UpdateStatusDraftedBell(enveStageD);
                                            throw new Exception("Rating Exceeds from the Maximum Criteria of Bell Curve - Your Obtained Rating (" + AvgRatingBellCurve + ") & Obtained Percentage (" + Percentage + ")");
                                        }
                                    }

                                    else
                                    {
                                        // With no bands set up, the stage stays written as Final
                                        // from above, and no drafted update is made before this
                                        // error.
                                        throw new Exception("Bell Curve Setup Values Not Defined Against this Department");
                                    }


                                }
                            }
                        }


                        #endregion
                        // Reached only when the bell-curve check passed or did not run.
                        EnableDisableParametersControls();
                        #region Parameters
                        #region Assessment Update
                        var ABLAssessment = PerformanceBLFactory.GetAssessment();
                        var SchemaA = new AssessmentSchema();
                        // The assessment gets the Pending/Final status from the tab position, not
                        // the fixed "Final" written to the stage.
                        SchemaA.AssessmentStatus = stagestatus;
                        if (ConfigurationManager.AppSettings["AssessmentBellCurveRule"] != null)
                        {
                            if (ConfigurationManager.AppSettings["AssessmentBellCurveRule"].ToString() == "1")
                            {
                                if (stagestatus.ToString() == "Final")
                                {
                                    // The scheduled date, department and bell-curve figures are
                                    // filled in only when the bell-curve rule applies to a final
                                    // stage. In other cases they keep their defaults.
                                    SchemaA.SchPlan_Date = dt;
                                    SchemaA.DepartmentCode = Session["DepartID"].ToString();
                                    SchemaA.SchLastAvg_Percentage = Percentage;
                                    SchemaA.SchLastAvg_Rating = AvgRatingBellCurve;
                                }
                            }
                        }
                        // A missing AssessmentID gives 0.
                        SchemaA.ID = ViewState["AssessmentID"] != null ? Convert.ToInt32(ViewState["AssessmentID"].ToString()) : 0;
                        // The stage envelope is passed again with the assessment schema set as its
                        // master.
                        enveStage.SetMaster(SchemaA);
                        ABLAssessment.UpdateStatus(enveStage);
                        #endregion
                        #region Schedule Detail
                        var ScheduleDetailUpdateBL = PerformanceBLFactory.GetScheduleDetail();
                        var ScheduleDetailsUpdateEnv = new ScheduleSchemaDetail();
                        // The ID and the Status are sent as empty strings, because PlanStatus is
                        // never given another value in this method.
                        ScheduleDetailsUpdateEnv.ID = "";
                        // PlanStageId takes the p query value, which other code here parses as the
                        // plan ID. SendEmail takes the c value. Each falls back to "0" when the
                        // query value is missing.
                        ScheduleDetailsUpdateEnv.PlanStageId = Request.QueryString["p"] == null ? "0" : Request.QueryString["p"].ToString();
                        ScheduleDetailsUpdateEnv.SendEmail = Request.QueryString["c"] == null ? "0" : Request.QueryString["c"].ToString();
                        ScheduleDetailsUpdateEnv.Status = PlanStatus;
                        enveStage.SetMaster(ScheduleDetailsUpdateEnv);
                        ScheduleDetailUpdateBL.UpdateStatus(enveStage);
                        #endregion
                        #endregion

                        #endregion

                        // Runs only after every status update above has succeeded. Any exception
                        // earlier skips it.
                        LoadSavedStage(tabPlanStage.SelectedTab.Value);


                        #region Calling Procedure
                        // The HR action runs only on the last tab, and only when the plan has at
                        // least one plan rule row.
                        if (stagestatus == "Final")
                        {
                            int PStageID = 0; int AID = Convert.ToInt32(ViewState["AssessmentID"].ToString());
                            PStageID = Convert.ToInt32(tabPlanStage.SelectedTab.Value);
                            int PID = Convert.ToInt32(Request.QueryString["p"].ToString());
                            string EmpType = Request.QueryString["c"].ToString();
                            var planRuleBL = PerformanceBLFactory.GetAssessmentPlanRule();
                            IEnvelope env = new Envelope();
                            env.SetMaster(PID.ToString());
                            DataSet planRuleDS = ((DataSet)planRuleBL.GetPlanRuleByPlanID(env).GetMaster());
                            if (planRuleDS.Tables.Count > 0 && planRuleDS.Tables[0].Rows.Count > 0)
                            {
                                // When CompensationAvgRating is "1", the label must hold a nonzero
                                // number. Empty text, whitespace and 0 each throw, and text that
                                // does not parse throws a FormatException. The stage and
                                // assessment are already updated when this happens.
                                if (ConfigurationManager.AppSettings["CompensationAvgRating"] != null)
                                {
                                    if (ConfigurationManager.AppSettings["CompensationAvgRating"].ToString() == "1")
                                    {
                                        if (!string.IsNullOrWhiteSpace(lblAvgRating.Text))
                                        {
                                            if (Convert.ToDouble(lblAvgRating.Text) == 0)
                                            {
                                                throw new Exception("Compensation cannot be generated Average Rating is 0");
                                            }
                                        }
                                        else
                                        {
                                            throw new Exception("Compensation cannot be generated Average Rating is Null");
                                        }
                                    }
                                }

                                // HRAction gets the assessment ID, the selected plan stage, the
                                // plan ID from p and the c query value.
                                HRAction(AID, PStageID, PID, EmpType);
                            }
                        }
                        #endregion Calling Procedure
                        #region Stage status For CEO
                        // A FormType query value of "2" shows the enrollment popup after a
                        // successful submit. Any other value, or none, leaves it hidden.
                        if (Request.QueryString["FormType"] != null)
                        {
                            if (Request.QueryString["FormType"].ToString() == "2")
                            {
                                ModalPopupEnrollment.Show();
                            }
                        }
                        #endregion
                    }
                    catch (Exception ex)
                    {
                        imgsuccess.Visible = false;
                        imgerror.Visible = true;
                        // This catch allows up to 200 characters of the trimmed message. Errors
                        // raised inside the submit steps therefore never reach the 60-character
                        // limit of the outer catch.
                        if (ex.Message.ToString().Trim().Length > 200)
                            Utilities.SetMessage(lblMessage, ex.Message.ToString().Trim().Substring(0, 200), MessageType.Error);
                        else
                            Utilities.SetMessage(lblMessage, ex.Message.ToString().Trim(), MessageType.Error);
                    }
                    #endregion Status

                }// Submit Condition End, it checks whether parameter exists or not
                else if (!IsParameterexists)
                {

                    #region Zero rating Checking
                    // When Final() returned false, submission goes ahead only if ZeroRating is
                    // "1". If the setting is absent or has another value, the click ends with no
                    // message.
                    if (ConfigurationManager.AppSettings["ZeroRating"] != null)
                    {
                        if (ConfigurationManager.AppSettings["ZeroRating"].ToString() == "1")
                        {
                            try
                            {
                                // The steps below repeat the submit branch above. Any change to
                                // the scoring, bell-curve or update order needs to be made in both
                                // places.
                                if (ViewState["StageID"] == null)
                                {
                                    imgsuccess.Visible = false;
                                    imgerror.Visible = true;
                                    Utilities.SetMessage(lblMessage, "Please Save this Stage first", MessageType.Error);
                                    return;
                                }
                                #region Stage status
                                string PlanStatus = "";
                                string stagestatus = "";
                                if (tabPlanStage.SelectedIndex == tabPlanStage.Tabs.Count - 1)
                                {
                                    stagestatus = "Final";
                                }
                                else
                                {
                                    stagestatus = "Pending";
                                }
                                var StageBL = PerformanceBLFactory.GetAssessmentStage();
                                var StageSchema = new AssessmentStageSchema();
                                IEnvelope enveStage = new Envelope();
                                if (RadGrid1.Items.Count > 0)
                                {
                                    String Avg = lbl_FinalStageScore.Value;
                                    Avg = Avg.Replace("[", "");
                                    Avg = Avg.Replace("]", "");
                                    Avg = Avg.Replace(" ", "");
                                    // This branch has no IsParameterexists term, so an empty value
                                    // or one at or below 0 stores a score of 0.
                                    if (Avg == null || Avg == "" || Convert.ToDouble(Avg) <= 0)
                                    {
                                        StageSchema.Score = 0;
                                    }
                                    else { StageSchema.Score = Convert.ToDouble(Avg); }
                                }
                                else
                                {
                                    StageSchema.Score = 0;
                                }
                                // The same Int16 range applies to the stage ID here. A larger
                                // value throws an OverflowException, which the catch below
                                // reports.
                                StageSchema.ID = (int)Convert.ToInt16(ViewState["StageID"].ToString());
                                StageSchema.Status = "Final";
                                enveStage.SetMaster(StageSchema);
                                StageBL.UpdateStatus(enveStage);
                                #endregion
                                #region AS per bell curve rules(Final)

                                DateTime dt = DateTime.Now.Date;
                                double AvgRatingBellCurve = 0;
                                double Percentage = 0;
                                if (ConfigurationManager.AppSettings["AssessmentBellCurveRule"] != null)
                                {
                                    if (ConfigurationManager.AppSettings["AssessmentBellCurveRule"].ToString() == "1")
                                    {

                                        if (stagestatus.ToString() == "Final")
                                        {
                                            int PStageID = 0; int AID = Convert.ToInt32(ViewState["AssessmentID"].ToString());
                                            PStageID = Convert.ToInt32(tabPlanStage.SelectedTab.Value);
                                            int PID = Convert.ToInt32(Request.QueryString["p"].ToString());
                                            string EmpType = Request.QueryString["c"].ToString();
                                            string GYear = Request.QueryString["Year"].ToString();
                                            var ABLRating = PerformanceBLFactory.GetAssessmentPlan();
                                            DataSet ds = (DataSet)ABLRating.GetAvgRatingOfEmployeeForBellCurve(EmpType.ToString(), PID.ToString(), PStageID.ToString(), GYear).GetMaster();
                                            AvgRatingBellCurve = Convert.ToDouble(ds.Tables[0].Rows[0]["EmpFinalAvgRating"].ToString());
                                            // The same 5-point conversion: an average of 2.5 gives
                                            // 50 before rounding.
                                            Percentage = (AvgRatingBellCurve * 100) / 5;
                                            Percentage = Math.Round(Percentage);
                                            var ABL = PerformanceBLFactory.GetBellCurve();
                                            DataSet d1 = (DataSet)ABL.SelectActiveEmployeesbyDepartmentID(Session["DepartID"].ToString()).GetMaster();
                                            int emptotal = d1.Tables[0].Rows.Count;
                                            DataSet dsBell = (DataSet)ABL.SelectSetupValuebyDepartmentID(Session["DepartID"].ToString()).GetMaster();
                                            var IBLScheduleDetail = PerformanceBLFactory.GetScheduleDetail();
                                            DataSet ds1 = (DataSet)IBLScheduleDetail.SelectMinPlnstgidbyPlnid(PID.ToString()).GetMaster();
                                            DataSet ds8 = new DataSet();
                                            if (ds1.Tables[0].Rows.Count > 0)
                                            {

                                                ds8 = (DataSet)IBLScheduleDetail.SelectSCHDateforBellCurvebyPlnstgid(ds1.Tables[0].Rows[0]["plnstg_id"].ToString()).GetMaster();
                                            }
                                            else
                                            {
                                                ds8 = (DataSet)IBLScheduleDetail.SelectSCHDateforBellCurvebyPlnstgid("0").GetMaster();
                                            }
                                            dt = Convert.ToDateTime(ds8.Tables[0].Rows[0]["ASMSCHDT_DATESCHEDULED"].ToString()).Date;
                                            DataSet d2 = (DataSet)ABL.SelectSchDateandFinalEmpCountbyCri(Session["DepartID"].ToString(), PID.ToString(), dt, AvgRatingBellCurve, Percentage).GetMaster();
                                            DataSet d3 = (DataSet)ABL.SelectSchDateandFinalEmpCountbyCri(Session["DepartID"].ToString(), PID.ToString(), dt, AvgRatingBellCurve, Percentage).GetDetail();
                                            double nod = 0;
                                            double setupvalue = 0;
                                            double count = 0;
                                            double val1 = 0;
                                            bool IsInBound = false;
                                            if (dsBell.Tables[0].Rows.Count > 0)
                                            {
                                                // The same band scan as above: the rating is
                                                // accepted if any band has a count different from
                                                // its rounded target and a range that contains the
                                                // percentage.
                                                for (int i = 0; i <= dsBell.Tables[0].Rows.Count - 1; i++)
                                                {
                                                    count = (Convert.ToDouble(dsBell.Tables[0].Rows[i]["BCD_MAXVALUE"].ToString()) - Convert.ToDouble(dsBell.Tables[0].Rows[i]["BCD_MINVALUE"].ToString()));
                                                    DataSet d4 = (DataSet)ABL.SelectSchDateandFinalEmpCountbyCri(Session["DepartID"].ToString(), PID.ToString(), dt, AvgRatingBellCurve, Convert.ToDouble(dsBell.Tables[0].Rows[i]["BCD_VALUE"].ToString())).GetMaster();
                                                    DataSet d5 = (DataSet)ABL.SelectSchDateandFinalEmpCountbyCri(Session["DepartID"].ToString(), PID.ToString(), dt, AvgRatingBellCurve, Convert.ToDouble(dsBell.Tables[0].Rows[i]["BCD_VALUE"].ToString())).GetDetail();
                                                    nod = Math.Round((emptotal * count / 100));
                                                    setupvalue = Convert.ToDouble(dsBell.Tables[0].Rows[i]["BCD_VALUE"].ToString());
                                                    if (i > 0)
                                                    {
                                                        val1 = Convert.ToDouble(dsBell.Tables[0].Rows[i - 1]["BCD_VALUE"].ToString());
                                                    }
                                                    if (i == 0)
                                                    {
                                                        if (nod != Convert.ToDouble(d5.Tables[0].Rows[0]["FinalEmpCount"].ToString()) && Percentage <= setupvalue)
                                                        {
                                                            IsInBound = true;
                                                        }

                                                    }
                                                    else
                                                    {
                                                        if (nod != Convert.ToDouble(d5.Tables[0].Rows[0]["FinalEmpCount"].ToString()) && Percentage <= setupvalue && Percentage > val1)
                                                        {
                                                            IsInBound = true;
                                                        }
                                                    }

                                                }
                                                // A rejected rating sets the stage back to drafted
                                                // and throws, so the assessment and schedule updates
                                                // below are skipped.
                                                if (IsInBound == false)
                                                {
                                                    var StageBLD = PerformanceBLFactory.GetAssessmentStage();
                                                    var StageSchemaD = new AssessmentStageSchema();
                                                    IEnvelope enveStageD = new Envelope();
                                                    StageSchemaD.ID = (int)Convert.ToInt16(ViewState["StageID"].ToString());
                                                    enveStageD.SetMaster(StageSchemaD);
                                                    StageBLD.UpdateStatusDraftedBell(enveStageD);
                                                    throw new Exception("Rating Exceeds from the Maximum Criteria of Bell Curve - Your Obtained Rating (" + AvgRatingBellCurve + ") & Obtained Percentage (" + Percentage + ")");
                                                }
                                            }

                                            else
                                            {
                                                throw new Exception("Bell Curve Setup Values Not Defined Against this Department");
                                            }


                                        }
                                    }
                                }


                                #endregion
                                EnableDisableParametersControls();
                                #region Parameters
                                #region Assessment Update
                                var ABLAssessment = PerformanceBLFactory.GetAssessment();
                                var SchemaA = new AssessmentSchema();
                                SchemaA.AssessmentStatus = stagestatus;
                                if (ConfigurationManager.AppSettings["AssessmentBellCurveRule"] != null)
                                {
                                    if (ConfigurationManager.AppSettings["AssessmentBellCurveRule"].ToString() == "1")
                                    {
                                        if (stagestatus.ToString() == "Final")
                                        {
                                            SchemaA.SchPlan_Date = dt;
                                            SchemaA.DepartmentCode = Session["DepartID"].ToString();
                                            SchemaA.SchLastAvg_Percentage = Percentage;
                                            SchemaA.SchLastAvg_Rating = AvgRatingBellCurve;
                                        }
                                    }
                                }
                                // A missing AssessmentID gives 0.
                                SchemaA.ID = ViewState["AssessmentID"] != null ? Convert.ToInt32(ViewState["AssessmentID"].ToString()) : 0;
                                enveStage.SetMaster(SchemaA);
                                // The assessment status here is also taken from the tab position,
                                // so an earlier tab still writes "Pending".
                                ABLAssessment.UpdateStatus(enveStage);
                                #endregion
                                #region Schedule Detail
                                var ScheduleDetailUpdateBL = PerformanceBLFactory.GetScheduleDetail();
                                var ScheduleDetailsUpdateEnv = new ScheduleSchemaDetail();
                                ScheduleDetailsUpdateEnv.ID = "";
                                ScheduleDetailsUpdateEnv.PlanStageId = Request.QueryString["p"] == null ? "0" : Request.QueryString["p"].ToString();
                                ScheduleDetailsUpdateEnv.SendEmail = Request.QueryString["c"] == null ? "0" : Request.QueryString["c"].ToString();
                                ScheduleDetailsUpdateEnv.Status = PlanStatus;
                                enveStage.SetMaster(ScheduleDetailsUpdateEnv);
                                ScheduleDetailUpdateBL.UpdateStatus(enveStage);
                                #endregion
                                #endregion

                                // Reloads the selected tab's stage after the updates. It is
                                // skipped if any earlier step threw.
                                LoadSavedStage(tabPlanStage.SelectedTab.Value);
                                #region Calling Procedure
                                // The compensation step follows the same rules as the submit
                                // branch: last tab, an existing plan rule, and a nonzero rating
                                // when CompensationAvgRating is "1".
                                if (stagestatus == "Final")
                                {
                                    int PStageID = 0; int AID = Convert.ToInt32(ViewState["AssessmentID"].ToString());
                                    PStageID = Convert.ToInt32(tabPlanStage.SelectedTab.Value);
                                    int PID = Convert.ToInt32(Request.QueryString["p"].ToString());
                                    string EmpType = Request.QueryString["c"].ToString();
                                    var planRuleBL = PerformanceBLFactory.GetAssessmentPlanRule();
                                    IEnvelope env = new Envelope();
                                    env.SetMaster(PID.ToString());
                                    DataSet planRuleDS = ((DataSet)planRuleBL.GetPlanRuleByPlanID(env).GetMaster());
                                    if (planRuleDS.Tables.Count > 0 && planRuleDS.Tables[0].Rows.Count > 0)
                                    {
                                        if (ConfigurationManager.AppSettings["CompensationAvgRating"] != null)
                                        {
                                            if (ConfigurationManager.AppSettings["CompensationAvgRating"].ToString() == "1")
                                            {
                                                if (!string.IsNullOrWhiteSpace(lblAvgRating.Text))
                                                {
                                                    if (Convert.ToDouble(lblAvgRating.Text) == 0)
                                                    {
                                                        throw new Exception("Compensation cannot be generated Average Rating is 0");
                                                    }
                                                }
                                                else
                                                {
                                                    throw new Exception("Compensation cannot be generated Average Rating is Null");
                                                }
                                            }
                                        }
                                        HRAction(AID, PStageID, PID, EmpType);
                                    }
                                }
                                #endregion Calling Procedure
                                #region Stage status For CEO
                                // The popup rule matches the submit branch: it is shown only when
                                // FormType is "2".
                                if (Request.QueryString["FormType"] != null)
                                {
                                    if (Request.QueryString["FormType"].ToString() == "2")
                                    {
                                        ModalPopupEnrollment.Show();
                                    }
                                }
                                #endregion
                            }
                            catch (Exception ex)
                            {
                                // The message is trimmed and limited to 200 characters, the same
                                // as the inner catch of the submit branch.
                                imgsuccess.Visible = false;
                                imgerror.Visible = true;
                                if (ex.Message.ToString().Trim().Length > 200)
                                    Utilities.SetMessage(lblMessage, ex.Message.ToString().Trim().Substring(0, 200), MessageType.Error);
                                else
                                    Utilities.SetMessage(lblMessage, ex.Message.ToString().Trim(), MessageType.Error);
                            }

                        }
                    }

                    #endregion Zero rating Checking

                }// Submit Condition End, it checks whether parameter exists or not
                else
                {
                    throw new Exception("Rating Can't be Zero");
                }

              

            }

            catch (Exception ex)
            {
                // This catch handles errors thrown outside the two inner try blocks. It limits the
                // trimmed message to 60 characters, so a 75-character message shows only its first
                // 60.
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
            }
        }
    }
}
