/*
 * Code-behind for the performance evaluation page: it turns an employee's stage rating into a
 * drafted compensation or HR action record, and fills the rating labels shown on the selected
 * stage tab. HRAction picks a score according to two app settings, scales it to a percentage,
 * looks up the plan rule for that percentage, and maps the rule's flags to an action type. It then
 * gathers employee placement, salary and current period data and inserts the draft. AvgRating and
 * PreviousStageScore read the same stage score rows, chosen by the "p", "c" and "Year" query
 * values and the selected tab's title. The two Check methods read single columns of the selected
 * stage's plan row.
 */
#region Namespaces

using System;
using System.Data;
using System.Configuration;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using AjaxControlToolkit;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using System.Data.SqlClient;
using System.Data.OracleClient;
using System.Web.UI.WebControls.Expressions;
using System.Web.UI.DataVisualization.Charting;
using System.Data.Common;

#endregion

namespace TORSADEX.HR.HRIS.UX.pem
{
    public partial class Evaluation : BaseClass
    {

        #region Methods

        /// <summary>
        /// Builds and inserts one drafted HR action for EmpId under PlanId and returns 1. It
        /// returns -1 when the score is not positive or no plan rule matches the scaled score. It
        /// throws when compensation already exists for the employee and period. It also returns 1
        /// when Insert does not report 1, but then shows no success message.
        /// </summary>
        private int HRAction(int AssessmentId, int StageId, int PlanId, string EmpId)
        {
            // Business objects come from the two factories; each call below works on one envelope
            // whose master is a schema object or a DataSet.
            TORSADEX.HR.HRIS.PERFORMANCE.CORE.IBLAssessmentStage objAssessmentStage = PerformanceBLFactory.GetAssessmentStage();
            TORSADEX.HR.HRIS.PERFORMANCE.CORE.IBLAssessmentPlanRules objAssessmentPlanRules = PerformanceBLFactory.GetAssessmentPlanRule();
            TORSADEX.HR.HRIS.SETUP.CORE.IBLEmployee objEmployee = SetupBLFactory.GetEmployee();
            TORSADEX.HR.HRIS.PERFORMANCE.CORE.IBLHRAction objhraction = PerformanceBLFactory.GetHRAction();
            TORSADEX.HR.HRIS.SETUP.CORE.IBLCalenderPeriod objperiod = SetupBLFactory.GetCalenderPeriod();
            TORSADEX.HR.HRIS.PERFORMANCE.CORE.IBLAssessmentPaperScale objPaperScale = PerformanceBLFactory.GetAssessmentPaperScale();


            AssessmentStageSchema objAssessmentStageSchema = new AssessmentStageSchema();
            AssessmentPlanRuleSchema objAssessmentPlanRuleSchema = new AssessmentPlanRuleSchema();
            EmployeeSchema objEmployeeSchema = new EmployeeSchema();
            TORSADEX.HR.HRIS.PERFORMANCE.CORE.HRActionSchema objHRActionSchemainc = new HRActionSchema();

            TORSADEX.HR.HRIS.PERFORMANCE.CORE.HRActionSchema objactionschemasch = new TORSADEX.HR.HRIS.PERFORMANCE.CORE.HRActionSchema();


            AssessmentPaperScaleSchema objAssessmentPaperScaleSchema = new AssessmentPaperScaleSchema();

            // Each envelope carries one schema to a single business call, so every lookup gets its
            // own envelope.
            IEnvelope objAssessmentStageEnvelope = new Envelope();
            IEnvelope objAssessmentPlanRuleEnvelope = new Envelope();
            IEnvelope objEmployeeEnvelope = new Envelope();
            IEnvelope objactionschema = new Envelope();
            IEnvelope objHRActionEnvelopeinc = new Envelope();

            IEnvelope objAssessmentPaperScaleEnvelope = new Envelope();
            // Holds the raw rating on the paper's scale; it is scaled to a percentage only when a
            // plan rule is looked up.
            double StageScore = 0;


            double inyear = 0;
            // inyear ends up as the increment percentage, incrrate as the increment amount, and
            // finalgross as the salary after the increment; all stay 0 when no salary is found.
            double currentgross = 0, finalgross = 0, incrrate = 0, incrabsl = 0;

            int scoreyear = 0;
            // Each flag mirrors one rule column and counts as set only when it parses to exactly
            // 1.
            int PromoFlag = 0;
            int promotionflag = 0;
            int trainingflag = 0;
            int confirmJobflag = 0;
            int extendprobflag = 0;

            int declineJobflag = 0;
            int result;

            int StageScoretotal = 0;

            // Stays empty when no active period row is found, and the draft is then saved with an
            // empty period.
            string PerId = "";

            objAssessmentStageSchema.AssessmentID = AssessmentId;
            // The stage ID is read from ViewState["StageID"], so that entry must be set before
            // this runs; a missing entry throws on ToString.
            objAssessmentStageSchema.ID = Convert.ToInt32(ViewState["StageID"].ToString());

            objEmployeeSchema.ID = EmpId;

            objAssessmentStageEnvelope.SetMaster(objAssessmentStageSchema);
            objEmployeeEnvelope.SetMaster(objEmployeeSchema);


            // Setting CompensationAvgRating=1 with IsFinalReviewerVerdict=0 uses the average
            // label. IsFinalReviewerVerdict=1 uses the final stage score field. Any other pair, or
            // either key missing, asks the stage service for the score.
            if (System.Configuration.ConfigurationManager.AppSettings["CompensationAvgRating"] != null && System.Configuration.ConfigurationManager.AppSettings["IsFinalReviewerVerdict"] != null)
            {
                if (System.Configuration.ConfigurationManager.AppSettings["CompensationAvgRating"].ToString() == "1" && System.Configuration.ConfigurationManager.AppSettings["IsFinalReviewerVerdict"].ToString() == "0")
                {
                    // Reads lblAvgRating, which AvgRating fills, so that text must already hold
                    // the average on this request.
                    StageScore = Convert.ToDouble(lblAvgRating.Text);

                }
                else if (System.Configuration.ConfigurationManager.AppSettings["CompensationAvgRating"].ToString() == "1" && System.Configuration.ConfigurationManager.AppSettings["IsFinalReviewerVerdict"].ToString() == "1")
                {
                    StageScore = Convert.ToDouble(string.Concat(lbl_FinalStageScore.Value.ToString().Where(x => x == '.' || char.IsDigit(x))));
                }
                else if (System.Configuration.ConfigurationManager.AppSettings["CompensationAvgRating"].ToString() == "0" && System.Configuration.ConfigurationManager.AppSettings["IsFinalReviewerVerdict"].ToString() == "1")
                {
                    StageScore = Convert.ToDouble(string.Concat(lbl_FinalStageScore.Value.ToString().Where(x => x == '.' || char.IsDigit(x))));
                }
                else
                {
                    // Falls back to the score stored for this assessment and stage.
                    StageScore = objAssessmentStage.GetStageScore(objAssessmentStageEnvelope);
                }
            }
            else
            {
                StageScore = objAssessmentStage.GetStageScore(objAssessmentStageEnvelope);
            }



            // The scale's total count is the divisor that turns the rating into a percentage. With
            // a count of 0 the division yields infinity and Convert.ToInt32 throws an
            // OverflowException.
            scoreyear = objPaperScale.ScaleTotalCount(objAssessmentPaperScaleEnvelope);

            if (StageScore > 0)
            {
                // Example: a score of 3.7 on a scale count of 5 gives 3.7 / 5 * 100 = 74, so the
                // rule lookup uses 74.
                StageScoretotal = Convert.ToInt32((StageScore / scoreyear) * 100);

                objAssessmentPlanRuleSchema.PlanId = PlanId.ToString();
                objAssessmentPlanRuleSchema.StageScore = StageScoretotal;
                objAssessmentPlanRuleEnvelope.SetMaster(objAssessmentPlanRuleSchema);
                // Finds the rule of this plan whose score band holds the percentage; only the
                // first returned row is used.
                DataSet ds = objAssessmentPlanRules.GetPlanRuleByPlanIdAndScore(objAssessmentPlanRuleEnvelope).GetMaster() as DataSet;


                if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {

                    // A null or empty column leaves its flag at 0; a value that is not an integer
                    // throws.
                    if (ds.Tables[0].Rows[0]["BRClc_IsIncrement"] != null && ds.Tables[0].Rows[0]["BRClc_IsIncrement"].ToString() != "")
                    {
                        PromoFlag = Convert.ToInt32(ds.Tables[0].Rows[0]["BRClc_IsIncrement"].ToString());
                    }
                    else
                    {
                        PromoFlag = 0;
                    }
                    if (ds.Tables[0].Rows[0]["BRClc_IsPromotion"] != null && ds.Tables[0].Rows[0]["BRClc_IsPromotion"].ToString() != "")
                    {
                        promotionflag = Convert.ToInt32(ds.Tables[0].Rows[0]["BRClc_IsPromotion"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["BRClc_IsTraining"] != null && ds.Tables[0].Rows[0]["BRClc_IsTraining"].ToString() != "")
                    {
                        trainingflag = Convert.ToInt32(ds.Tables[0].Rows[0]["BRClc_IsTraining"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["BRClc_IsConfirmJob"] != null && ds.Tables[0].Rows[0]["BRClc_IsConfirmJob"].ToString() != "")
                    {
                        confirmJobflag = Convert.ToInt32(ds.Tables[0].Rows[0]["BRClc_IsConfirmJob"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["BRClc_IsExtndProbation"] != null && ds.Tables[0].Rows[0]["BRClc_IsExtndProbation"].ToString() != "")
                    {
                        extendprobflag = Convert.ToInt32(ds.Tables[0].Rows[0]["BRClc_IsExtndProbation"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["BRClc_IsDeclineJob"] != null && ds.Tables[0].Rows[0]["BRClc_IsDeclineJob"].ToString() != "")
                    {
                        declineJobflag = Convert.ToInt32(ds.Tables[0].Rows[0]["BRClc_IsDeclineJob"].ToString());
                    }


                    // The checks run in a fixed order and each set flag overwrites the one before.
                    // If both increment and training are set, the type becomes "Training";
                    // DeclineJob wins over everything. With no flag set, ActTypeDesc keeps the
                    // schema's default.
                    if (PromoFlag == 1)
                        objactionschemasch.ActTypeDesc = "Increment";

                    if (promotionflag == 1)
                        objactionschemasch.ActTypeDesc = "Promotion";

                    if (trainingflag == 1)
                        objactionschemasch.ActTypeDesc = "Training";

                    if (confirmJobflag == 1)
                        objactionschemasch.ActTypeDesc = "ConfirmJob";

                    if (extendprobflag == 1)
                        objactionschemasch.ActTypeDesc = "ExtendProbation";

                    if (declineJobflag == 1)
                        objactionschemasch.ActTypeDesc = "DeclineJob";

                    objactionschema.SetMaster(objactionschemasch);
                    // Resolves the chosen description to an action type row; only its ACTTYP_ID is
                    // used below.
                    DataSet ds1 = (DataSet)objhraction.GetActionTypeById(objactionschema).GetMaster();

                    // Placement columns come from row 0 of this result, so an employee with no
                    // info row makes the indexing below throw.
                    DataSet dsemp = (DataSet)objEmployee.GetEmployeeInfo(objEmployeeEnvelope).GetMaster();
                    // Salary history; the last row is taken as the current gross.
                    DataSet dscurrentsal = (DataSet)objEmployee.GetCurrentGrossSal(objEmployeeEnvelope).GetMaster();
                    // The period table is searched for the active one rather than taking its first
                    // row.
                    DataSet dsperiod = (DataSet)objperiod.GetCurrentPeriod().GetMaster();
                    DataView currview = dsperiod.Tables[0].DefaultView;
                    if (currview.Count > 0)
                    {
                        // Find only works on a sorted view, so the sort must be set first. It
                        // returns the index of a row whose CLP_ACTIVEPERIOD equals 1, or -1 when
                        // there is none.
                        currview.Sort = "CLP_ACTIVEPERIOD";
                        Int32 rowIndex = currview.Find("1");
                        if (rowIndex >= 0)
                        {
                            if (currview[rowIndex]["CLP_ID"] != null && currview[rowIndex]["CLP_ID"].ToString() != "")
                            {
                                PerId = currview[rowIndex]["CLP_ID"].ToString();
                            }
                        }
                    }


                    // The draft is stamped with the current time and the year label shown on the
                    // page.
                    objHRActionSchemainc.EMPID = EmpId;
                    objHRActionSchemainc.DATE = DateTime.Now;
                    objHRActionSchemainc.Year = lblYear.Text;
                    objHRActionSchemainc.ASMID = AssessmentId.ToString();
                    // An unknown action type is saved as type 0 rather than stopping the insert.
                    if (ds1.Tables[0].Rows.Count == 0)
                    {
                        objHRActionSchemainc.ACTTYPID = 0;
                    }
                    else
                    {
                        objHRActionSchemainc.ACTTYPID = Convert.ToInt32(ds1.Tables[0].Rows[0]["ACTTYP_ID"]);
                    }

                    objHRActionSchemainc.CMPID = Utilities.GetCurrentCompanyID().ToString();
                    // Department, job description, location, division and grade are copied from
                    // the employee's current placement.
                    objHRActionSchemainc.DEPTID = dsemp.Tables[0].Rows[0]["PL_DEPARTMENT"].ToString();
                    objHRActionSchemainc.JDID = dsemp.Tables[0].Rows[0]["JD_ID"].ToString();
                    objHRActionSchemainc.LOCID = dsemp.Tables[0].Rows[0]["PL_LOCATION"].ToString();
                    objHRActionSchemainc.SECID = dsemp.Tables[0].Rows[0]["PL_DIVISION"].ToString();
                    objHRActionSchemainc.EMPGID = dsemp.Tables[0].Rows[0]["PL_GRADE"].ToString();

                    // The REV fields repeat the current placement, so the draft starts with no
                    // change of company, department, job, location or division.
                    objHRActionSchemainc.REVCMPID = Utilities.GetCurrentCompanyID().ToString();
                    objHRActionSchemainc.REVDEPTID = dsemp.Tables[0].Rows[0]["PL_DEPARTMENT"].ToString();
                    objHRActionSchemainc.REVJDID = dsemp.Tables[0].Rows[0]["JD_ID"].ToString();
                    objHRActionSchemainc.REVLOCID = dsemp.Tables[0].Rows[0]["PL_LOCATION"].ToString();
                    objHRActionSchemainc.REVSECID = dsemp.Tables[0].Rows[0]["PL_DIVISION"].ToString();

                    // Every record made here starts as "Drafted".
                    objHRActionSchemainc.STATUS = "Drafted";
                    objHRActionSchemainc.PeriodId = PerId;
                    objHRActionSchemainc.Rating = StageScore;
                   



                    // When the rule grants an increment, the amount comes from the rule's
                    // percentage or absolute columns applied to the current gross salary.
                    if (PromoFlag == 1)
                    {

                        // A missing, empty or "0" percentage counts as no percentage increment.
                        if (ds.Tables[0].Rows[0]["BRClc_IncrPercentage"] == null || ds.Tables[0].Rows[0]["BRClc_IncrPercentage"].ToString() == "" || ds.Tables[0].Rows[0]["BRClc_IncrPercentage"].ToString() == "0")
                        {
                            inyear = 0;
                        }
                        else
                        {
                            inyear = Convert.ToDouble(ds.Tables[0].Rows[0]["BRClc_IncrPercentage"].ToString());
                        }
                        // A missing, empty or "0" absolute amount counts as no absolute increment.
                        if (ds.Tables[0].Rows[0]["BRClc_IncrAbsolute"] == null || ds.Tables[0].Rows[0]["BRClc_IncrAbsolute"].ToString() == "" || ds.Tables[0].Rows[0]["BRClc_IncrAbsolute"].ToString() == "0")
                        {
                            incrabsl = 0;
                        }
                        else
                        {
                            incrabsl = Convert.ToDouble(ds.Tables[0].Rows[0]["BRClc_IncrAbsolute"].ToString());
                        }
                        try
                        {
                            // Any failure reading the salary, such as an empty table or a null
                            // value, sets the gross to 0. No increment is then computed and the
                            // final gross stays 0.
                            currentgross = Convert.ToDouble(dscurrentsal.Tables[0].Rows[dscurrentsal.Tables[0].Rows.Count - 1]["SM_DECGROSS"]);
                        }
                        catch
                        {
                            currentgross = 0;
                        }

                        if (currentgross > 0)
                        {


                            // Example: gross 50000 at 10 percent gives an increment of 5000.
                            if (inyear > 0)
                                incrrate = (currentgross * inyear) / 100;

                            // An absolute amount overrides the percentage, and the percentage is
                            // recomputed from it. Example: 3000 on 50000 gives a percentage of 6.
                            if (incrabsl > 0)
                            {
                                incrrate = incrabsl;
                                inyear = (incrrate * 100) / currentgross;
                            }


                            // Example: 50000 plus 5000 gives 55000.
                            finalgross = currentgross + incrrate;
                        }



                        // INCRRATE receives the percentage and INCRABSL the increment amount, so
                        // the names run against the values they hold.
                        objHRActionSchemainc.CURRGROSSSAL = currentgross;
                        objHRActionSchemainc.INCRRATE = inyear;
                        objHRActionSchemainc.INCRABSL = incrrate;
                        objHRActionSchemainc.FINALGROSSSAL = finalgross;
                        objHRActionSchemainc.PreparedBy = Utilities.CurrentUserID;
                        objHRActionSchemainc.PreparedWhen = DateTime.Now;


                    }

                    // With no increment flag the percentage is forced to 0, so the record keeps
                    // the current salary unchanged. A flag value other than 0 or 1 skips both
                    // blocks and leaves the salary fields unset.
                    if (PromoFlag == 0)
                    {
                        try
                        {
                            inyear = 0;
                            currentgross = Convert.ToDouble(dscurrentsal.Tables[0].Rows[dscurrentsal.Tables[0].Rows.Count - 1]["SM_DECGROSS"]);
                        }
                        catch
                        {
                            currentgross = 0;
                        }
                        if (currentgross > 0)
                        {


                            // With inyear at 0 this is always 0, so a gross of 50000 gives a final
                            // gross of 50000.
                            incrrate = (currentgross * inyear) / 100;

                            if (incrabsl > 0)
                            {
                                incrrate = inyear;
                                inyear = (incrrate * 100) / currentgross;
                            }

                            finalgross = currentgross + incrrate;
                        }

                        objHRActionSchemainc.CURRGROSSSAL = currentgross;
                        objHRActionSchemainc.INCRRATE = inyear;
                        objHRActionSchemainc.INCRABSL = incrrate;
                        objHRActionSchemainc.FINALGROSSSAL = finalgross;
                        objHRActionSchemainc.PreparedBy = Utilities.CurrentUserID;
                        objHRActionSchemainc.PreparedWhen = DateTime.Now;
                    }

                    objHRActionEnvelopeinc.SetMaster(objHRActionSchemainc);


                    objHRActionSchemainc.PlnId = PlanId.ToString();




                    IBLHRAction objHRAction = PerformanceBLFactory.GetHRAction();
                    // Looks for an existing compensation matching the draft's criteria and throws
                    // with the employee label and period when one is found. No second record is
                    // ever inserted for that pair.
                    DataSet ds2 = (DataSet)objHRAction.CheckCompensationByCri(objHRActionEnvelopeinc).GetMaster();
                    if (ds2.Tables[0].Rows.Count > 0)
                    {
                        throw (new Exception("Cannot Generate Compensation Already Generated for " + lblEmployee.Text + " and Period " + objHRActionSchemainc.PeriodId));
                    }


                    // Only a result of exactly 1 counts as success below.
                    result = objhraction.Insert(objHRActionEnvelopeinc);


                    // On success the history is updated for the current action, the success image
                    // replaces the error image, and a success message is shown.
                    if (result == 1)
                    {
                        UpdateHistory(Utilities.ActionId);
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        Utilities.SetMessage(lblMessage, "Compensation recommendation has been generated", MessageType.Success);
                    }
                }
                else
                {
                    // No rule row matches the percentage, so nothing is inserted.
                    return -1;
                }
            }
            else
            {
                // A score of zero or less never produces an action.
                return -1;
            }



            // Reached after an insert attempt, whatever Insert returned.
            return 1;
        }

        /// <summary>
        /// Averages the non-zero scores of the stages from the first row up to the selected tab's
        /// position, and writes the result to lblAvgRating. HRAction can read that label when
        /// CompensationAvgRating is 1 and IsFinalReviewerVerdict is 0.
        /// </summary>
        private void AvgRating()
        {
            IBLAssessmentStage objAssessmentStage = PerformanceBLFactory.GetAssessmentStage();
            TORSADEX.HR.HRIS.PERFORMANCE.CORE.IBLAssessmentPaperScale objPaperScale = PerformanceBLFactory.GetAssessmentPaperScale();
            AssessmentStageSchema objAssessmentStageSchema = new AssessmentStageSchema();
            IEnvelope objTrainListEnvelope = new Envelope();
            IEnvelope objAssessmentStageEnvelope = new Envelope();
            double StageScore = 0;
            int AssmntId = 0;
            int planstageid = 0;
            int Year = 0;
            int scoreyear = 0;
            string stgTitleID = "";
            string EmpId = "";
            DataTable dt = new DataTable();
            try
            {
                scoreyear = objPaperScale.ScaleTotalCount(objTrainListEnvelope);

                // A missing, blank or "0" assessment ID leaves AssmntId at 0, and the average is
                // then 0.
                if (ViewState["AssessmentID"] == null || ViewState["AssessmentID"].ToString().Trim() == "" || ViewState["AssessmentID"].ToString().Trim() == "0")
                {
                    AssmntId = 0;
                }
                else
                {
                    AssmntId = Convert.ToInt32(ViewState["AssessmentID"].ToString().Trim());
                }

                // Query value "p" is the plan stage ID; a non-numeric value throws and is rethrown
                // below.
                if (Request.QueryString["p"] == null || Request.QueryString["p"].ToString() == "")
                {
                    planstageid = 0;
                }
                else
                {
                    planstageid = Convert.ToInt32(Request.QueryString["p"].ToString());
                }
                // Query value "c" is passed on as the employee ID.
                if (Request.QueryString["c"] == null || Request.QueryString["c"].ToString() == "")
                {
                    EmpId = "";
                }
                else
                {
                    EmpId = Request.QueryString["c"].ToString();
                }
                if (Request.QueryString["Year"] == null || Request.QueryString["Year"].ToString() == "")
                {
                    Year = 0;
                }
                else
                {
                    Year = Convert.ToInt32(Request.QueryString["Year"].ToString());
                }

                // The selected tab's text is matched against PLNSTG_TITLE, ignoring case and outer
                // spaces.
                stgTitleID = tabPlanStage.SelectedTab.Text.Trim();
                if (stgTitleID == null)
                {
                    stgTitleID = "";
                }
                if (AssmntId > 0)
                {
                    objAssessmentStageSchema.AssessmentID = AssmntId;
                    objAssessmentStageSchema.PlanStageID = planstageid;
                    objAssessmentStageSchema.EmployeeId = EmpId;
                    objAssessmentStageSchema.Year = Year;
                    objAssessmentStageEnvelope.SetMaster(objAssessmentStageSchema);
                    // Returns one row per stage of this assessment with its title, flags and
                    // ASMSTG_Score.
                    DataSet dsCheck = (DataSet)objAssessmentStage.GetPrevStageScore(objAssessmentStageEnvelope).GetMaster();

                    dt = dsCheck.Tables[0];

                    // Counts the stages that have a non-zero score, and is the divisor of the
                    // average.
                    int GetLastStage = 0;

                    for (int k = 0; k <= dt.Rows.Count - 1; k++)
                    {
                        if (dt.Rows[k]["PLNSTG_TITLE"].ToString().ToLower().Trim() == stgTitleID.Trim().ToLower())
                        {
                            {
                                // The inner loop reuses k and reads rows by tab index. Rows must
                                // therefore come back in tab order, and a tab index past the last
                                // row throws. When this loop ends, the outer scan resumes past the
                                // selected index.
                                for (k = 0; k <= tabPlanStage.SelectedTab.Index; k++)
                                {
                                    // Interview stages are left out of the average.
                                    if (dt.Rows[k]["PLNSTG_ISINTERVIEW"].ToString() != "1")
                                    {
                                        // Both branches do the same work: reviewer and
                                        // non-reviewer stages count alike. A PLNSTG_ISREVIEWER
                                        // value other than blank, "0" or "1" leaves the stage out.
                                        if ((dt.Rows[k]["PLNSTG_ISREVIEWER"].ToString() == "0") || (string.IsNullOrWhiteSpace(dt.Rows[k]["PLNSTG_ISREVIEWER"].ToString())))
                                        {
                                            // "0", "0.0" and "0.00" are treated as no score; they
                                            // add nothing and are not counted.
                                            if (dt.Rows[k]["ASMSTG_Score"] == null || dt.Rows[k]["ASMSTG_Score"].ToString() == "" || dt.Rows[k]["ASMSTG_Score"].ToString() == "0" || dt.Rows[k]["ASMSTG_Score"].ToString() == "0.0" || dt.Rows[k]["ASMSTG_Score"].ToString() == "0.00")
                                            {
                                                StageScore = StageScore + 0.00;
                                            }

                                            else
                                            {
                                                StageScore = StageScore + Convert.ToDouble(dt.Rows[k]["ASMSTG_Score"].ToString());
                                                GetLastStage = GetLastStage + 1;
                                            }
                                        }
                                        else if (dt.Rows[k]["PLNSTG_ISREVIEWER"].ToString() == "1")
                                        {
                                            if (dt.Rows[k]["ASMSTG_Score"] == null || dt.Rows[k]["ASMSTG_Score"].ToString() == "" || dt.Rows[k]["ASMSTG_Score"].ToString() == "0" || dt.Rows[k]["ASMSTG_Score"].ToString() == "0.0" || dt.Rows[k]["ASMSTG_Score"].ToString() == "0.00")
                                            {
                                                StageScore = StageScore + 0.00;
                                            }

                                            else
                                            {
                                                StageScore = StageScore + Convert.ToDouble(dt.Rows[k]["ASMSTG_Score"].ToString());
                                                GetLastStage = GetLastStage + 1;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Example: stage scores 4, 0 and 3.5 give a sum of 7.5 over 2 scored stages,
                    // for an average of 3.75. With no scored stage the result is 0.
                    if (GetLastStage > 0 && StageScore > 0)
                    {
                        StageScore = ((StageScore / GetLastStage));
                    }
                    else
                    {
                        StageScore = 0;
                    }
                }
                else
                {
                    StageScore = 0;
                }

                // The label shows the average to three decimals, for example 3.6667.
                StageScore = Math.Round(StageScore, 3);

                lblAvgRating.Text = StageScore.ToString();
            }
            catch (Exception ex)
            {
                // Any failure is rethrown as a plain Exception that carries only the message.
                throw (new Exception(ex.Message.ToString()));
            }
        }

        /// <summary>
        /// Shows the score of the nearest earlier stage that is not a comments stage in
        /// lblLastStageScore, and its share of the scale in lbl_LastStagePercentage. Stages are
        /// found by matching the selected tab's title against the returned rows.
        /// </summary>
        private void PreviousStageScore()
        {
            TORSADEX.HR.HRIS.PERFORMANCE.CORE.IBLAssessmentStage objAssessmentStage = PerformanceBLFactory.GetAssessmentStage();
            TORSADEX.HR.HRIS.PERFORMANCE.CORE.IBLAssessmentPaperScale objPaperScale = PerformanceBLFactory.GetAssessmentPaperScale();
            AssessmentStageSchema objAssessmentStageSchema = new AssessmentStageSchema();
            IEnvelope objTrainListEnvelope = new Envelope();
            IEnvelope objAssessmentStageEnvelope = new Envelope();
            double StageScore = 0;
            int AssmntId = 0;
            int planstageid = 0;
            int Year = 0;
            int scoreyear = 0;
            string StageTitle = "";
            string StageID = "";

            try
            {
                // Divisor of the percentage shown at the end; a count of 0 makes that text show
                // infinity or NaN.
                scoreyear = objPaperScale.ScaleTotalCount(objTrainListEnvelope);

                if (ViewState["AssessmentID"] == null || ViewState["AssessmentID"].ToString().Trim() == "" || ViewState["AssessmentID"].ToString().Trim() == "0")
                {
                    AssmntId = 0;
                }
                else
                {
                    AssmntId = Convert.ToInt32(ViewState["AssessmentID"].ToString().Trim());
                }

                if (Request.QueryString["p"] == null || Request.QueryString["p"].ToString() == "")
                {
                    planstageid = 0;
                }
                else
                {
                    planstageid = Convert.ToInt32(Request.QueryString["p"].ToString());
                }
                if (Request.QueryString["c"] == null || Request.QueryString["c"].ToString() == "")
                {
                    StageID = "";
                }
                else
                {
                    // Holds the "c" query value, which is sent as the employee ID.
                    StageID = Request.QueryString["c"].ToString();
                }
                if (Request.QueryString["Year"] == null || Request.QueryString["Year"].ToString() == "")
                {
                    Year = 0;
                }
                else
                {
                    Year = Convert.ToInt32(Request.QueryString["Year"].ToString());
                }

                StageTitle = tabPlanStage.SelectedTab.Text.Trim();
                if (StageTitle == null)
                {
                    StageTitle = "";
                }
                if (AssmntId > 0)
                {
                    objAssessmentStageSchema.AssessmentID = AssmntId;
                    objAssessmentStageSchema.PlanStageID = planstageid;
                    objAssessmentStageSchema.EmployeeId = StageID;
                    objAssessmentStageSchema.Year = Year;
                    objAssessmentStageEnvelope.SetMaster(objAssessmentStageSchema);
                    DataSet ds = (DataSet)objAssessmentStage.GetPrevStageScore(objAssessmentStageEnvelope).GetMaster();
                    if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                    {



                        // Every row whose title matches the selected tab updates the labels, so
                        // with duplicate titles the last match wins.
                        for (int i = 0; i <= ds.Tables[0].Rows.Count - 1; i++)
                        {
                            if (ds.Tables[0].Rows[i]["PLNSTG_TITLE"].ToString().ToLower().Trim() == StageTitle.Trim().ToLower())
                            {
                                // The first stage has no earlier stage, so both labels show "0".
                                if (i > 0)
                                {
                                    // Only the row just before is checked for an empty or "0"
                                    // score. A score stored as "0.00" passes this check.
                                    if (ds.Tables[0].Rows[i - 1]["ASMSTG_Score"] == null || ds.Tables[0].Rows[i - 1]["ASMSTG_Score"].ToString() == "" || ds.Tables[0].Rows[i - 1]["ASMSTG_Score"].ToString() == "0")
                                    {
                                        lblLastStageScore.Text = "0.00";
                                        lbl_LastStagePercentage.Text = ("0.00 %");
                                    }
                                    else
                                    {
                                        // Walks back to the nearest stage whose PLNSTG_ISCOMMENTS
                                        // is blank or "0", so comments-only stages are skipped. If
                                        // every earlier stage is a comments stage, StageScore
                                        // stays 0. An empty score on the chosen row throws a
                                        // FormatException.
                                        for (int j = i - 1; j >= 0; j--)
                                        {
                                            if (ds.Tables[0].Rows[j]["PLNSTG_ISCOMMENTS"] == null || ds.Tables[0].Rows[j]["PLNSTG_ISCOMMENTS"].ToString().ToLower().Trim() == "" || ds.Tables[0].Rows[j]["PLNSTG_ISCOMMENTS"].ToString().ToLower().Trim() == "0")
                                            {
                                                StageScore = Convert.ToDouble(ds.Tables[0].Rows[j]["ASMSTG_Score"].ToString());
                                                break;
                                            }
                                        }


                                        // Looks up the scale entry for the rounded rating, so its
                                        // title can be shown next to the score.
                                        AssessmentPaperScaleSchema objAssessmentPaperScaleSchema = new AssessmentPaperScaleSchema();

                                        IEnvelope objAssessmentPaperScaleEnvelope = new Envelope();

                                        // Math.Round rounds halves to even, so 2.5 looks up rating
                                        // 2 and 3.5 looks up rating 4.
                                        objAssessmentPaperScaleSchema.Rating = Math.Round(StageScore);
                                        objAssessmentPaperScaleEnvelope.SetMaster(objAssessmentPaperScaleSchema);
                                        DataSet dsAss = objPaperScale.SelectByRating(objAssessmentPaperScaleEnvelope).GetMaster() as DataSet;

                                        string AssessmentTitle = "";

                                        if (dsAss.Tables.Count > 0 && dsAss.Tables[0].Rows.Count > 0)
                                        {
                                            if (dsAss.Tables[0].Rows[0]["ASTPPRSCL_TITLE"] != null && dsAss.Tables[0].Rows[0]["ASTPPRSCL_TITLE"].ToString() != "")
                                            {
                                                AssessmentTitle = dsAss.Tables[0].Rows[0]["ASTPPRSCL_TITLE"].ToString();
                                            }
                                        }
                                        // FormType "2" shows the scale title with the score, such
                                        // as "Title (3.6)". Any other FormType, or none, shows the
                                        // bare score.
                                        if (Request.QueryString["FormType"] != null)
                                        {
                                            if (Request.QueryString["FormType"].ToString() == "2")
                                            {
                                                lblLastStageScore.Text = AssessmentTitle + " (" + StageScore.ToString() + ")";
                                            }
                                            else
                                            {
                                                lblLastStageScore.Text = StageScore.ToString();
                                            }

                                        }
                                        else
                                            lblLastStageScore.Text = StageScore.ToString();

                                        // Example: 3.6 on a scale count of 5 shows "(72 %)"; the
                                        // double is printed without fixed decimals.
                                        lbl_LastStagePercentage.Text = ("(" + (StageScore / scoreyear) * 100 + " %)");
                                    }
                                }
                                else
                                {
                                    lblLastStageScore.Text = "0";
                                    lbl_LastStagePercentage.Text = "0";
                                }
                            }
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                throw (new Exception(ex.Message.ToString()));
            }
        }

        /// <summary>
        /// Returns 1 when the selected tab's stage in the plan from query "p" is flagged as an
        /// interview stage, and 0 otherwise. It also returns 0 when no stage title matches.
        /// </summary>
        private int CheckStageForSelfAssessment()
        {

            TORSADEX.HR.HRIS.PERFORMANCE.CORE.IBLAssessmentPlanStage objAssessmentPlanStage = PerformanceBLFactory.GetAssessmentPlaneStage();
            IEnvelope objAssessmentPlanStageEnvelope = new Envelope();
            DataSet dsAssessmentPlan;
            int planid = 0;
            int interview = 0;
            string stageTitle = "";
            int i;

            try
            {
                if (Request.QueryString["p"] == null || Request.QueryString["p"].ToString() == "")
                {
                    planid = 0;
                }
                else
                {
                    planid = Convert.ToInt32(Request.QueryString["p"].ToString());
                }
                stageTitle = tabPlanStage.SelectedTab.Text.Trim();
                if (stageTitle == null)
                {
                    stageTitle = "";
                }
                // The plan ID goes into the envelope as a string, not as a schema object; a
                // missing "p" sends "0".
                objAssessmentPlanStageEnvelope.SetMaster(planid.ToString());
                dsAssessmentPlan = (DataSet)objAssessmentPlanStage.GetPlanStageByPlanID(objAssessmentPlanStageEnvelope).GetMaster();
                if (dsAssessmentPlan.Tables.Count > 0 && dsAssessmentPlan.Tables[0].Rows.Count > 0)
                {
                    for (i = 0; i <= dsAssessmentPlan.Tables[0].Rows.Count - 1; i++)
                    {
                        // Every matching row sets the result, so with duplicate titles the last
                        // row wins.
                        if (stageTitle.Trim().ToLower() == dsAssessmentPlan.Tables[0].Rows[i]["PLNSTG_TITLE"].ToString().ToLower().Trim())
                        {
                            // A null, empty or "0" PLNSTG_ISINTERVIEW means not an interview; any
                            // other value, even "2", gives 1.
                            if (dsAssessmentPlan.Tables[0].Rows[i]["PLNSTG_ISINTERVIEW"] == null || dsAssessmentPlan.Tables[0].Rows[i]["PLNSTG_ISINTERVIEW"].ToString() == "" || dsAssessmentPlan.Tables[0].Rows[i]["PLNSTG_ISINTERVIEW"].ToString() == "0")
                            {
                                interview = 0;
                            }
                            else
                            {
                                interview = 1;
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                throw (new Exception(ex.Message.ToString()));
            }
            return interview;
        }


        /// <summary>
        /// Returns SUPLVL_ID of the selected tab's stage in the plan from query "p" as an integer,
        /// and 0 when it is empty, "0" or no stage title matches.
        /// </summary>
        private int CheckStageMultiReviews()
        {

            TORSADEX.HR.HRIS.PERFORMANCE.CORE.IBLAssessmentPlanStage objAssessmentPlanStage = PerformanceBLFactory.GetAssessmentPlaneStage();
            IEnvelope objAssessmentPlanStageEnvelope = new Envelope();
            DataSet dsAssessmentPlan;
            int planid = 0;
            int totalreviewers = 0;
            string stageTitle = "";
            int i;

            try
            {
                if (Request.QueryString["p"] == null || Request.QueryString["p"].ToString() == "")
                {
                    planid = 0;
                }
                else
                {
                    planid = Convert.ToInt32(Request.QueryString["p"].ToString());
                }
                stageTitle = tabPlanStage.SelectedTab.Text.Trim();
                if (stageTitle == null)
                {
                    stageTitle = "";
                }
                objAssessmentPlanStageEnvelope.SetMaster(planid.ToString());
                dsAssessmentPlan = (DataSet)objAssessmentPlanStage.GetPlanStageByPlanID(objAssessmentPlanStageEnvelope).GetMaster();
                if (dsAssessmentPlan.Tables.Count > 0 && dsAssessmentPlan.Tables[0].Rows.Count > 0)
                {
                    for (i = 0; i <= dsAssessmentPlan.Tables[0].Rows.Count - 1; i++)
                    {
                        if (stageTitle.Trim().ToLower() == dsAssessmentPlan.Tables[0].Rows[i]["PLNSTG_TITLE"].ToString().ToLower().Trim())
                        {
                            // A null, empty or "0" SUPLVL_ID gives 0.
                            if (dsAssessmentPlan.Tables[0].Rows[i]["SUPLVL_ID"] == null || dsAssessmentPlan.Tables[0].Rows[i]["SUPLVL_ID"].ToString() == "" || dsAssessmentPlan.Tables[0].Rows[i]["SUPLVL_ID"].ToString() == "0")
                            {
                                totalreviewers = 0;
                            }
                            else
                            {

                                // A value that is not an integer throws here and is rethrown as a
                                // plain Exception below.
                                totalreviewers = Convert.ToInt32(dsAssessmentPlan.Tables[0].Rows[i]["SUPLVL_ID"]);
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                throw (new Exception(ex.Message.ToString()));
            }
            // As with the interview check, the last row with a matching title decides the value.
            return totalreviewers;
        }
        #endregion
    }
}
