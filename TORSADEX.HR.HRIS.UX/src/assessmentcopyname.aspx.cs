/*
 * Copies an existing assessment plan, with its stages, each stage's sections, each section's paper
 * parameters and the plan's rules, into a new plan under a title the user types in. On the first
 * request Page_Load sets up the modal and stores the source plan id from the query string in the
 * hidden field hPLNID, which carries it into the postback that btnCopy_Click handles. The click
 * handler passes that id to CopyForm. CopyForm reads each level through business-logic objects
 * from PerformanceBLFactory and writes copies whose IDs count up from the CommonMethods maximum-ID
 * helpers, linking each child to its new parent's ID. On any exception it removes the plan stored
 * under the new ID and shows a shortened error.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC;
using System.Web.Services;
namespace TORSADEX.HR.HRIS.UX
{
    public partial class AssessmentCopyName : BaseClass
    {
        String root = System.Web.VirtualPathUtility.ToAbsolute("~");
        #region
        /// <summary>
        /// Runs on every request, but only the first GET does any work, because postbacks leave the
        /// hidden field and modal state as the first request set them.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // On a postback, such as the Copy click, hPLNID already holds its value from the
            // posted form, so reading the query string again is skipped.
            if ((Page.IsPostBack))
            {
                return;
            }

            // Sets the modal's heading and makes it visible before the source id is captured.
            OnLoad();

            //Getting the value from Query String 
            if (Request.QueryString["id"] != null && Request.QueryString["id"].ToString() != "")
            {
                // The id is kept in a hidden input rather than read from the query string on
                // postback, so btnCopy_Click can find it after the form is submitted.
                hPLNID.Value = Request.QueryString["id"].ToString();
            }
        }
        #endregion

        #region Private Methods

        #region btnCopy_Click
        /// <summary>
        /// Handle the event raised when Copy button is clicked. Copies the selected Assessment Plan under a new title
        /// </summary>
        /// <param name="sender">Reference to the object raising the event.</param>
        /// <param name="e">Arguments for the event.</param>
        /// <returns>Void.</returns>
        protected void btnCopy_Click(object sender, EventArgs e)
        {
            try
            {
                // Stays 0 when hPLNID is empty, so no copy is attempted and no message is shown.
                int result = 0;
                if (!string.IsNullOrEmpty(hPLNID.Value))
                {
                          // CopyForm returns the value it used as the new plan's ID, or 0 after it
                          // has caught and reported an exception itself.
                          result = CopyForm(hPLNID.Value);
                     // The success image and message appear only when the returned value equals 1;
                     // any other non-zero return leaves the label unchanged.
                     if (result == 1)
                     {
                         imgsuccess.Visible = true;
                         imgerror.Visible = false;
                         Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Success);
                     }
                   
                }
            }
            catch (Exception ex)
            {
                // Reached only for exceptions thrown outside CopyForm, because CopyForm catches
                // its own errors and returns 0.
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                // Messages whose trimmed length is under 60 characters are shown whole; longer
                // ones are cut to their first 60 characters, so a 75-character message shows
                // characters 0 to 59.
                if (ex.Message.Trim().ToString().Length < 60)
                    Utilities.SetMessage(lblMessage, ex.Message.ToString(), MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message.Substring(0, 60), MessageType.Error);
            }
        }
        #endregion

        #region OnLoad
        /// <summary>
        /// Sets the modal heading text and shows the modal container; called only on the first,
        /// non-postback request.
        /// </summary>
        private void OnLoad()
        {
            contenttitle.InnerText = "Copy Assessment Form";
            contentcolumnModal.Visible = true;
        }
        #endregion
        #endregion

        #region CopyForm
        /// <summary>
        /// Builds the copy top-down: plan, then for each source stage a new stage, its sections and
        /// their paper parameters, then the plan's rules. _PlanId is the source plan's id. The
        /// return is the new plan ID when the source plan was found, 0 when it was not, and 0 after
        /// any exception.
        /// </summary>
        private int CopyForm(string _PlanId)
        {
            // One business-logic object per level of the plan tree; each one both reads the source
            // rows and inserts the copies for its level.
            IBLAssessmentPlan ibl = PerformanceBLFactory.GetAssessmentPlan();
            IBLAssessmentPlanStage iblStg = PerformanceBLFactory.GetAssessmentPlaneStage();
            IBLAssessmentPlanSection iblSec = PerformanceBLFactory.GetAssesmentPlanSection();
            IBLAssessmentPaperParam iblpp = PerformanceBLFactory.GetAssessmentPaperParam();
            IBLAssessmentPlanRules ibli = PerformanceBLFactory.GetAssessmentPlanRule();

            // A single envelope carries every request, so each read or insert must call SetMaster
            // right before it; otherwise it would send the previous level's schema or id.
            IEnvelope env = new Envelope();
            AssessmentPlanSchema schemaAsst = new AssessmentPlanSchema();
            // These schema objects are reused for every row of their level, so each field is
            // assigned on every pass of its loop and no value from an earlier row carries over.
            AssessmentPlanStageSchema schemaAsstStage = new AssessmentPlanStageSchema();
            AssessmentPlanSectionSchema schemaAsstSection = new AssessmentPlanSectionSchema();
            AssessmentPaperParamSchema schemaAsstPaperParam = new AssessmentPaperParamSchema();
            AssessmentPlanRuleSchema schemaAsstRule = new AssessmentPlanRuleSchema();
            
            DataSet dsPlan = new DataSet();
            DataSet dsPlanStage = new DataSet();
            DataSet dsPlanSection = new DataSet();
            DataSet dsPlanPaperParam = new DataSet();
            DataSet dsPlanRule = new DataSet();
            DataSet dsPlans = new DataSet();
            

            // res holds the result of the latest insert, and each level checks it before going
            // deeper; maxPlanId is the new plan's ID and is also what the catch block removes.
            int res = 0, maxPlanId = 0;
            try
            {
                // Loads the source plan by its id; only table 0, row 0 of the result is read.
                env.SetMaster(_PlanId);
                dsPlan = ibl.GetByID(env).GetMaster() as DataSet;
                // The returned value becomes both the new plan's ID and, zero-padded, its plan
                // code.
                maxPlanId = CommonMethods.GetMaxPlanId();
                string num = Convert.ToString(maxPlanId);
                // Left-pads with zeros to at least four characters; for example 37 becomes "0037",
                // while 12345 is already long enough and stays "12345".
                while (num.Length < 4)
                {
                    if (num.Length < 4)
                        num = "0" + num;
                    else
                    {
                        break;
                    }
                }

                // An unknown source id, meaning no tables or no rows, skips the whole copy and
                // sets the return value to 0.
                if (dsPlan.Tables.Count > 0 && dsPlan.Tables[0].Rows.Count > 0)
                {
                    schemaAsst.PlanID = maxPlanId.ToString();
                    schemaAsst.PlanCode =  num;
                    // An empty title throws here, before any insert, and the catch block below
                    // then shows "Please Enter Title" as the error message.
                    if (!string.IsNullOrEmpty(txtAssessmentForm.Text))
                    {
                        schemaAsst.PlanTitle = this.txtAssessmentForm.Text;
                    }
                    else
                    {
                        throw (new Exception("Please Enter Title"));
                    }

                    // Company comes from the current session rather than from the source row,
                    // while module, probation flag and effective month are taken from the source
                    // plan.
                    schemaAsst.CompanyID = Convert.ToString(Utilities.GetCurrentCompanyID());
                    schemaAsst.ModuleId = dsPlan.Tables[0].Rows[0]["MODULE_ID"].ToString();
                    schemaAsst.IsProbationary = dsPlan.Tables[0].Rows[0]["PLN_ISPROBATIONARY"].ToString();
                    schemaAsst.EffectiveMonthFrom = dsPlan.Tables[0].Rows[0]["PLN_EFFCTVEMONTHFR"].ToString();
                    env.SetMaster(schemaAsst);
                    // Stages are copied only when this insert returns 1.
                    res = ibl.Insert(env);

                    if (res == 1)
                    {
                        // The envelope is reset to the source plan id because it still holds the
                        // new plan schema from the insert above.
                        env.SetMaster(_PlanId);
                        dsPlanStage = iblStg.GetStagesByPlanID(env).GetMaster() as DataSet;
                        // New stage IDs start at this value and grow by one for each source stage
                        // row, whether or not that row's insert succeeds.
                        int MaxPlanStgID = CommonMethods.GetMaxPlanStageId();

                        // Walks every stage row of the source plan in order; an empty table means
                        // no stages are copied.
                        for (int i = 0; i <= dsPlanStage.Tables[0].Rows.Count - 1; i++)
                        {
                            // Points the new stage at the new plan, not at the source plan.
                            schemaAsstStage.ID = MaxPlanStgID.ToString();
                            schemaAsstStage.AssessmentPlaneID = maxPlanId.ToString();

                            // The DataRow indexer returns DBNull for a database null, never null,
                            // and DBNull converts to an empty string, so that check is what sends
                            // null columns to the empty-string branch.
                            if (dsPlanStage.Tables[0].Rows[i]["PLNSTG_TITLE"] != null && dsPlanStage.Tables[0].Rows[i]["PLNSTG_TITLE"].ToString() != "")
                            { schemaAsstStage.Title = dsPlanStage.Tables[0].Rows[i]["PLNSTG_TITLE"].ToString(); }
                            else
                            { schemaAsstStage.Title = ""; }

                            if (dsPlanStage.Tables[0].Rows[i]["PLNSTG_DUEAFTER"] != null && dsPlanStage.Tables[0].Rows[i]["PLNSTG_DUEAFTER"].ToString() != "")
                            { schemaAsstStage.DueAfter = dsPlanStage.Tables[0].Rows[i]["PLNSTG_DUEAFTER"].ToString(); }
                            else
                            { schemaAsstStage.DueAfter = ""; }

                            if (dsPlanStage.Tables[0].Rows[i]["PLNSTG_MINSCORE"] != null && dsPlanStage.Tables[0].Rows[i]["PLNSTG_MINSCORE"].ToString() != "")
                            { schemaAsstStage.MinScore = dsPlanStage.Tables[0].Rows[i]["PLNSTG_MINSCORE"].ToString(); }
                            else
                            { schemaAsstStage.MinScore = ""; }

                            if (dsPlanStage.Tables[0].Rows[i]["PLNSTG_SORTORDER"] != null && dsPlanStage.Tables[0].Rows[i]["PLNSTG_SORTORDER"].ToString() != "")
                            { schemaAsstStage.SortOrder = dsPlanStage.Tables[0].Rows[i]["PLNSTG_SORTORDER"].ToString(); }
                            else
                            { schemaAsstStage.SortOrder = ""; }

                            schemaAsstStage.CompanyID = Convert.ToString(Utilities.GetCurrentCompanyID());

                            if (dsPlanStage.Tables[0].Rows[i]["PLNSTG_ISINTERVIEW"] != null && dsPlanStage.Tables[0].Rows[i]["PLNSTG_ISINTERVIEW"].ToString() != "")
                            { schemaAsstStage.IsInterView = dsPlanStage.Tables[0].Rows[i]["PLNSTG_ISINTERVIEW"].ToString(); }
                            else
                            { schemaAsstStage.IsInterView = ""; }

                            if (dsPlanStage.Tables[0].Rows[i]["PLNSTG_ISCOMMENTS"] != null && dsPlanStage.Tables[0].Rows[i]["PLNSTG_ISCOMMENTS"].ToString() != "")
                            { schemaAsstStage.IsComments = dsPlanStage.Tables[0].Rows[i]["PLNSTG_ISCOMMENTS"].ToString(); }
                            else
                            { schemaAsstStage.IsComments = ""; }

                            // Cleared before each stage insert so that the check below sees only
                            // this stage's result.
                            res = 0;

                            env.SetMaster(schemaAsstStage);
                            res = iblStg.Insert(env);
                            if (res == 1)
                            {                                
                                // Sections are read with the source stage's own PLNSTG_ID, while
                                // the copies are attached to the new stage ID.
                                string planStageID = dsPlanStage.Tables[0].Rows[i]["PLNSTG_ID"].ToString();
                                env.SetMaster(planStageID);
                                dsPlanSection = iblSec.GetPlanSectionByStageID(env).GetMaster() as DataSet;
                                // New section IDs start here and grow by one for every source
                                // section of this stage, whether its insert succeeds or not.
                                int MaxPlanSecId = CommonMethods.GetMaxPlanSectionId();
                                                        
                                for (int j = 0; j <= dsPlanSection.Tables[0].Rows.Count - 1; j++)
                                {
                                    schemaAsstSection.ID = MaxPlanSecId.ToString();
                                    // MaxPlanStgID has not yet been incremented for this stage, so
                                    // it is still the ID just given to the new stage.
                                    schemaAsstSection.AssessmentPlanStageID = MaxPlanStgID.ToString();

                                    if (dsPlanSection.Tables[0].Rows[j]["PLNSCT_TITLE"] != null && dsPlanSection.Tables[0].Rows[j]["PLNSCT_TITLE"].ToString() != "")
                                    { schemaAsstSection.Title = dsPlanSection.Tables[0].Rows[j]["PLNSCT_TITLE"].ToString(); }
                                    else
                                    { schemaAsstSection.Title = ""; }

                                    if (dsPlanSection.Tables[0].Rows[j]["PLNSCT_EXTERNALENTITY"] != null && dsPlanSection.Tables[0].Rows[j]["PLNSCT_EXTERNALENTITY"].ToString() != "")
                                    { schemaAsstSection.ExternalEntity = dsPlanSection.Tables[0].Rows[j]["PLNSCT_EXTERNALENTITY"].ToString(); }
                                    else
                                    { schemaAsstSection.ExternalEntity = ""; }


                                    schemaAsstSection.CompanyID = Convert.ToString(Utilities.GetCurrentCompanyID());
                                    if (dsPlanSection.Tables[0].Rows[j]["ENTREF_ID"] != null && dsPlanSection.Tables[0].Rows[j]["ENTREF_ID"].ToString() != "")
                                    { schemaAsstSection.EntityRefrenceId = dsPlanSection.Tables[0].Rows[j]["ENTREF_ID"].ToString(); }
                                    else
                                    { schemaAsstSection.EntityRefrenceId = ""; }

                                    if (dsPlanSection.Tables[0].Rows[j]["PLNSCT_WEIGHTAGE"] != null && dsPlanSection.Tables[0].Rows[j]["PLNSCT_WEIGHTAGE"].ToString() != "")
                                    { schemaAsstSection.PlanSectionWeitage = dsPlanSection.Tables[0].Rows[j]["PLNSCT_WEIGHTAGE"].ToString(); }
                                    else
                                    { schemaAsstSection.PlanSectionWeitage = ""; }

                                    // A non-blank value that is not a whole number makes
                                    // Convert.ToInt32 throw, which ends the copy through the catch
                                    // block; a blank or null value becomes 0.
                                    if (dsPlanSection.Tables[0].Rows[j]["PLNSCT_PRCNTRATING"] != null && dsPlanSection.Tables[0].Rows[j]["PLNSCT_PRCNTRATING"].ToString().Trim() != "")
                                    { schemaAsstSection.AllowPrntRating = Convert.ToInt32(dsPlanSection.Tables[0].Rows[j]["PLNSCT_PRCNTRATING"].ToString()); }
                                    else
                                    { schemaAsstSection.AllowPrntRating = 0; }

                                    // Same rule as the percentage-rating flag: blank or null gives
                                    // 0, and non-numeric text throws.
                                    if (dsPlanSection.Tables[0].Rows[j]["PLNSCT_ALLOWRATINGINDEC"] != null && dsPlanSection.Tables[0].Rows[j]["PLNSCT_ALLOWRATINGINDEC"].ToString().Trim() != "")
                                    { schemaAsstSection.AllowRatingInDecimal = Convert.ToInt32(dsPlanSection.Tables[0].Rows[j]["PLNSCT_ALLOWRATINGINDEC"].ToString()); }
                                    else
                                    { schemaAsstSection.AllowRatingInDecimal = 0; }

                                    // Cleared so that the check below reflects only this section's
                                    // insert.
                                    res = 0;

                                    env.SetMaster(schemaAsstSection);
                                    res = iblSec.Insert(env);

                                    // Paper parameters are copied only under sections that were
                                    // inserted; the section ID counter still advances either way.
                                    if (res == 1)
                                    {
                                        // The source section's PLNSCT_ID selects which parameters
                                        // to read for this section.
                                        string sectId = dsPlanSection.Tables[0].Rows[j]["PLNSCT_ID"].ToString();
                                        env.SetMaster(sectId);                                
                                        dsPlans = iblpp.GetPaperParamBySection(env).GetMaster() as DataSet;
                                        // Parameter IDs start at this value and grow by one per
                                        // copied row across this section only, since the value is
                                        // fetched again for each section.
                                        int MaxPlanSecPp = CommonMethods.GetMaxPlanSecPaperParmId();

                                        for (int k = 0; k <= dsPlans.Tables[0].Rows.Count - 1; k++)
                                        {
                                            schemaAsstPaperParam.PaperParamId = MaxPlanSecPp.ToString();
                                            // The code gets a leading zero and is then padded to
                                            // at least four characters; for example 5 gives "05"
                                            // and then "0005", and 123 gives "0123".
                                            string sNum = "0" + MaxPlanSecPp;
                                            while (sNum.Length < 4)
                                            {
                                                if (sNum.Length < 4)
                                                    sNum = "0" + sNum;
                                            }
                                            
                                            schemaAsstPaperParam.paramCode =  sNum ;


                                            if (dsPlans.Tables[0].Rows[k]["ASTPPRPARM_TITLE"] != null && dsPlans.Tables[0].Rows[k]["ASTPPRPARM_TITLE"].ToString() != "")
                                            { schemaAsstPaperParam.ParamTitle = dsPlans.Tables[0].Rows[k]["ASTPPRPARM_TITLE"].ToString(); }
                                            else
                                            { schemaAsstPaperParam.ParamTitle = ""; }

                                            if (dsPlans.Tables[0].Rows[k]["ASTPPRPARM_DESCRIPTION"] != null && dsPlans.Tables[0].Rows[k]["ASTPPRPARM_DESCRIPTION"].ToString() != "")
                                            { schemaAsstPaperParam.ParamDescription = dsPlans.Tables[0].Rows[k]["ASTPPRPARM_DESCRIPTION"].ToString(); }
                                            else
                                            { schemaAsstPaperParam.ParamDescription = ""; }

                                            if (dsPlans.Tables[0].Rows[k]["ASTPPRPARM_LINK"] != null && dsPlans.Tables[0].Rows[k]["ASTPPRPARM_LINK"].ToString() != "")
                                            { schemaAsstPaperParam.ParamLink = dsPlans.Tables[0].Rows[k]["ASTPPRPARM_LINK"].ToString(); }
                                            else
                                            { schemaAsstPaperParam.ParamLink = ""; }

                                            if (dsPlans.Tables[0].Rows[k]["ENTREF_ID"] != null && dsPlans.Tables[0].Rows[k]["ENTREF_ID"].ToString() != "")
                                            { schemaAsstPaperParam.RefrenceId = dsPlans.Tables[0].Rows[k]["ENTREF_ID"].ToString(); }
                                            else
                                            { schemaAsstPaperParam.RefrenceId = ""; }


                                            if (dsPlans.Tables[0].Rows[k]["ASTPPRPARM_WEIGHTAGE"] != null && dsPlans.Tables[0].Rows[k]["ASTPPRPARM_WEIGHTAGE"].ToString() != "")
                                            { schemaAsstPaperParam.Weightage = dsPlans.Tables[0].Rows[k]["ASTPPRPARM_WEIGHTAGE"].ToString(); }
                                            else
                                            { schemaAsstPaperParam.Weightage = ""; }

                                            schemaAsstPaperParam.CompanyID = Convert.ToString(Utilities.GetCurrentCompanyID());

                                            // Links the parameter to the new section, whose ID is
                                            // still the current MaxPlanSecId because it is
                                            // incremented only after this loop.
                                            schemaAsstPaperParam.SectionId = MaxPlanSecId ;

                                            if (dsPlans.Tables[0].Rows[k]["ASTPPRPARM_CORRECTCHOICE"] != null && dsPlans.Tables[0].Rows[k]["ASTPPRPARM_CORRECTCHOICE"].ToString() != "")
                                            { schemaAsstPaperParam.CorrectChoice = dsPlans.Tables[0].Rows[k]["ASTPPRPARM_CORRECTCHOICE"].ToString(); }
                                            else
                                            { schemaAsstPaperParam.CorrectChoice = ""; }

                                            // The result of each parameter insert is stored but
                                            // not checked inside this loop, so every row is
                                            // attempted.
                                            res = 0;

                                            env.SetMaster(schemaAsstPaperParam);
                                            res = iblpp.Insert(env);

                                            // Advances to the next parameter ID whatever this
                                            // insert returned.
                                            MaxPlanSecPp++;

                                        }
                                    }

                                    // Advances to the next new section ID after this section's
                                    // parameters are handled.
                                    MaxPlanSecId++;
                                }



                            }

                            // Advances to the next new stage ID after this stage's sections are
                            // handled.
                            MaxPlanStgID++;

                        }

                    }
                    
                    // The rule copy sits outside the stage block, so it runs whenever the source
                    // plan was found. dsPlan is reused to hold the source plan's rule rows.
                    env.SetMaster(_PlanId);
                    dsPlan = ibli.GetPlanRuleByPlanID(env).GetMaster() as DataSet;

                    // Rule IDs start at this value and grow by one per source rule row.
                    int MaxRuleId = CommonMethods.GetMaxPlanRulesId();
                    for (int i = 0; i <= dsPlan.Tables[0].Rows.Count - 1; i++)
                    {
                        schemaAsstRule.ID = MaxRuleId.ToString();
                        // Attaches each rule copy to the new plan ID.
                        schemaAsstRule.PlanId = maxPlanId.ToString();

                        // All BRClc_ columns follow the same pattern: empty or database-null
                        // values are stored as empty strings, and anything else is copied as text.
                        if (dsPlan.Tables[0].Rows[i]["BRClc_ScoreMin"] != null && dsPlan.Tables[0].Rows[i]["BRClc_ScoreMin"].ToString() != "")
                        { schemaAsstRule.MinScore = dsPlan.Tables[0].Rows[i]["BRClc_ScoreMin"].ToString(); }
                        else
                        { schemaAsstRule.MinScore = ""; }

                        if (dsPlan.Tables[0].Rows[i]["BRClc_ScoreMax"] != null && dsPlan.Tables[0].Rows[i]["BRClc_ScoreMax"].ToString() != "")
                        { schemaAsstRule.MaxScore = dsPlan.Tables[0].Rows[i]["BRClc_ScoreMax"].ToString(); }
                        else
                        { schemaAsstRule.MaxScore = ""; }

                        if (dsPlan.Tables[0].Rows[i]["BRClc_IncrPercentage"] != null && dsPlan.Tables[0].Rows[i]["BRClc_IncrPercentage"].ToString() != "")
                        { schemaAsstRule.IncrementPercentage = dsPlan.Tables[0].Rows[i]["BRClc_IncrPercentage"].ToString(); }
                        else
                        { schemaAsstRule.IncrementPercentage = ""; }

                        if (dsPlan.Tables[0].Rows[i]["BRClc_IncrAbsolute"] != null && dsPlan.Tables[0].Rows[i]["BRClc_IncrAbsolute"].ToString() != "")
                        { schemaAsstRule.IncrementAbsolute = dsPlan.Tables[0].Rows[i]["BRClc_IncrAbsolute"].ToString(); }
                        else
                        { schemaAsstRule.IncrementAbsolute = ""; }

                        if (dsPlan.Tables[0].Rows[i]["BRClc_IsIncrement"] != null && dsPlan.Tables[0].Rows[i]["BRClc_IsIncrement"].ToString() != "")
                        { schemaAsstRule.IsIncrement = dsPlan.Tables[0].Rows[i]["BRClc_IsIncrement"].ToString(); }
                        else
                        { schemaAsstRule.IsIncrement = ""; }

                        if (dsPlan.Tables[0].Rows[i]["BRClc_IsPromotion"] != null && dsPlan.Tables[0].Rows[i]["BRClc_IsPromotion"].ToString() != "")
                        { schemaAsstRule.IsPromotion = dsPlan.Tables[0].Rows[i]["BRClc_IsPromotion"].ToString(); }
                        else
                        { schemaAsstRule.IsPromotion = ""; }

                        if (dsPlan.Tables[0].Rows[i]["BRClc_IsTraining"] != null && dsPlan.Tables[0].Rows[i]["BRClc_IsTraining"].ToString() != "")
                        { schemaAsstRule.IsTraining = dsPlan.Tables[0].Rows[i]["BRClc_IsTraining"].ToString(); }
                        else
                        { schemaAsstRule.IsTraining = ""; }

                        if (dsPlan.Tables[0].Rows[i]["BRClc_IsConfirmJob"] != null && dsPlan.Tables[0].Rows[i]["BRClc_IsConfirmJob"].ToString() != "")
                        { schemaAsstRule.IsConfirmJob = dsPlan.Tables[0].Rows[i]["BRClc_IsConfirmJob"].ToString(); }
                        else
                        { schemaAsstRule.IsConfirmJob = ""; }

                        if (dsPlan.Tables[0].Rows[i]["BRClc_IsExtndProbation"] != null && dsPlan.Tables[0].Rows[i]["BRClc_IsExtndProbation"].ToString() != "")
                        { schemaAsstRule.IsExtendProbation = dsPlan.Tables[0].Rows[i]["BRClc_IsExtndProbation"].ToString(); }
                        else
                        { schemaAsstRule.IsExtendProbation = ""; }

                        if (dsPlan.Tables[0].Rows[i]["BRClc_IsDeclineJob"] != null && dsPlan.Tables[0].Rows[i]["BRClc_IsDeclineJob"].ToString() != "")
                        { schemaAsstRule.IsDeclineJob = dsPlan.Tables[0].Rows[i]["BRClc_IsDeclineJob"].ToString(); }
                        else
                        { schemaAsstRule.IsDeclineJob = ""; }

                        schemaAsstRule.CompanyID = Convert.ToString(Utilities.GetCurrentCompanyID());
                        res = 0;

                        env.SetMaster(schemaAsstRule);
                        res = ibli.Insert(env);

                        // Advances to the next rule ID whatever the insert returned.
                        MaxRuleId++; 

                        
                        
                    }
                    
    
                    // Here res is the result of the last insert that ran: the last rule when there
                    // are rules, otherwise whatever the stage block last set.
                    if (res == 1)
                    {                        
                        ClientScriptManager cs = Page.ClientScript;
                        // Emits a call to the client-side function redirectAssessment with the new
                        // plan ID, registered under the key "redirect" so it is added once per
                        // page render.
                        cs.RegisterClientScriptBlock(this.GetType(), "redirect", "redirectAssessment(" + schemaAsst.PlanID + ");", true);
                    }
                   
                    


                }
                else 
                {
                    // Reached when the source plan has no data; the 0 return tells the caller that
                    // nothing was copied.
                    maxPlanId = 0;
                }


            }
            catch (Exception ex)
            {
                // Delete Plan if Exception
                IBLAssessmentPlan iblPn = PerformanceBLFactory.GetAssessmentPlan();
                // A fresh envelope is used here because the shared one may still hold a partly
                // built schema from the failed step.
                IEnvelope envl = new Envelope();
                envl.SetMaster(maxPlanId.ToString());
                // Removes the plan stored under maxPlanId; stages, sections, parameters and rules
                // already inserted are not removed directly here.
                iblPn.Remove(envl);


                imgsuccess.Visible = false;
                imgerror.Visible = true;

                // Uses the same 60-character cut as btnCopy_Click so that long exception text fits
                // the label.
                if (ex.Message.Trim().ToString().Length < 60)
                {
                    Utilities.SetMessage(lblMessage, ex.Message.ToString(), MessageType.Error);
                }
                else
                {
                    Utilities.SetMessage(lblMessage, ex.Message.Substring(0, 60), MessageType.Error);
                }
                // Returning 0 after the exception has been reported stops the caller's success
                // branch from running.
                return 0;
            }
            // Returns the new plan's ID, or 0 when the source plan had no rows.
            return maxPlanId;
        }
        #endregion
    }
}
