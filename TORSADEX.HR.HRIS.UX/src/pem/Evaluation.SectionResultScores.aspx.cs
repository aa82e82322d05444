/*
 * Computes, for the stage held in ViewState, each section's result and weighted percentage in the
 * evaluation grid, and then the stage totals shown in the grid headers and score labels.
 * UpdateSectionResult loads the stage's sections and the scale total. It matches each grid row to
 * a section by PLNSCT_ID and fills the Result and Percentage cells along one of three paths,
 * chosen by the FormType query value. On the path for a FormType other than "2", a section's score
 * can be rebuilt from objective detail ratings, selected by session flags and the reviewer stage
 * type, before it is weighted. One shared envelope carries the input of each business-layer call
 * in turn, so each SetMaster must come just before the call that reads it. After the grid work,
 * PreviousStageScore runs, and AvgRating runs when ExcludeStageRatingTargets is "1".
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml.XPath;
using System.Web.Configuration;
using System.Configuration;

using Telerik.Web.UI;

using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using System.Data;

namespace TORSADEX.HR.HRIS.UX.pem
{
    public partial class Evaluation : BaseClass
    {
        #region GenerateScore
        /// <summary>
        /// Fills the Result and Percentage cells of RadGrid1 for the stage in ViewState["StageID"],
        /// then sets the column headers and score labels from the totals. PreviousStageScore and,
        /// depending on a setting, AvgRating run after it even when no stage is set.
        /// </summary>
        private void UpdateSectionResult()
        {
            // Without a StageID no grid cell or header is touched, but the calls after this block
            // still run.
            if (ViewState["StageID"] != null)
            {
                // The section business object serves two lookups: the stage's section list here,
                // and later the supervisor stage's sections when RevAppraiserWeightage is "1" on a
                // reviewer stage.
                IBLAssessmentSection assesSec = TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC.PerformanceBLFactory.GetAssessmentSection();

                //SectionResult
                IBLAssessmentPaperScale pScale = PerformanceBLFactory.GetAssessmentPaperScale();

                // pcScale is used for the scale total and for rating-title lookups. assesspScale
                // is used for the per-section parameter scores.
                IBLAssessmentPaperScale pcScale = PerformanceBLFactory.GetAssessmentPaperScale();

                // Section schema. Only StageID is set on it, from ViewState, before it goes into
                // the envelope for the section query and the scale total count.
                AssessmentSectionSchema schema = new AssessmentSectionSchema();
                // Scale schema reused for every rating lookup. Its Rating is overwritten for each
                // matched section, so the value sent to SelectByRating is always the current
                // section's.
                AssessmentPaperScaleSchema schema1 = new AssessmentPaperScaleSchema();

                // Third scale business object. Only GettotalSacle is called on it, and that call
                // takes the section's ASMSCT_Id as text directly, not through the shared envelope.
                IBLAssessmentPaperScale assesspScale = PerformanceBLFactory.GetAssessmentPaperScale();
                // This one envelope is reused for every call below. Each SetMaster replaces what
                // the previous call sent, so every SetMaster must come right before the call that
                // reads it.
                IEnvelope envelope = new Envelope();
                // Stays 0 when the scale has no count. Every branch that divides by scaleTotal
                // then works on a zero divisor.
                int scaleTotal = 0;
                // Counts only the matched sections that have a score. Both header averages divide
                // by it.
                int stagecounter = 0;
                // Sum of section scores. It only decides whether the headers are updated, because
                // the Result header shows PercentageResult instead.
                double result = 0;
                // During an objective rebuild, this holds one detail line's rating. Each line sets
                // it from the rating column, or to 0 when that column is blank, so no line
                // inherits the previous line's value.
                double temprating = 0;
                // The current objective line's weight as a percentage. A value of 40 means the
                // line's rating counts at 0.4 in the rebuilt score.
                double tempWeightperc = 0;
                // Read once before the grid loops, so every section on this pass sees the same
                // reviewer stage type. Only 9, 10 and 11 select a reviewer rebuild below. Any
                // other value leaves those three blocks idle.
                int reviewertypestage = CheckStageMultiReviews(); // if reviewertype = 9 (final), 10(Rev1IncMgrRev)& 11(Rev2IncMgrRev) .. 
                // Weighted stage total, e.g. score 3.6 at weightage 20 adds 3.6 * 20 / 100 = 0.72.
                // It is added to in every branch.
                double PercentageResult = 0;
                // Used only to read the AllowDropDownInT&A system parameter, once, before any grid
                // row is visited.
                SystemParameters systemValue = new SystemParameters();
                // The Result display checks treat null, blank, or "yes" in any letter case as one
                // mode. Any other text selects the raw-score mode.
                string paramvalue = string.Empty;
                string includemgrrev = string.Empty;

                // The stage id in ViewState is turned into text and parsed. A non-numeric value
                // throws here, before any grid cell changes.
                schema.StageID = Convert.ToInt32(ViewState["StageID"].ToString());
                // The envelope now carries the section schema, which both the section query and
                // the scale total count read.
                envelope.SetMaster(schema);
                // The code reads PLNSCT_ID, ASMSCT_SCORE, PLNSCT_WEIGHTAGE,
                // PLNSCT_ALLOWRATINGINDEC, PLNSCT_MAXRATING, ASMSCT_Id and ENTREF_ID from each
                // section row. Only table 0 of the returned set is used.
                DataSet dsSection = (DataSet)assesSec.GetSectionByStageID(envelope).GetMaster();
                // Read while the envelope still holds the section schema. The scale lookups below
                // overwrite it.
                scaleTotal = pcScale.ScaleTotalCount(envelope);

                //App variable
                paramvalue = systemValue.GetSysParms("AllowDropDownInT&A");

                // An empty section list takes the else path at the end. That path resets the
                // remembered section state and leaves the grid and headers as they were.
                if (dsSection.Tables[0].Rows.Count > 0)
                {
                    // The shared inner index. Each branch's inner loop restarts it at 0 for every
                    // grid row.
                    int i1 = 0;
                    // The current section's score, first as parsed from ASMSCT_SCORE. On the
                    // rebuild path it may then be replaced by a sum of weighted objective ratings
                    // before it is weighted and totalled.
                    double sumscore = 0;
                    // The running sum of the per-section percentages computed for the cells. When
                    // the Percentage column is reached first in the header scan, it is divided by
                    // stagecounter to give the %Age header.
                    double percent = 0;
                    // Declared outside the loops, so a section with empty or zero weightage keeps
                    // the weight of the previous section processed. It is not reset to 0.
                    double weightpercent = 0;

                    // With no grid rows, nothing is computed and the headers keep their text,
                    // although the section query and the scale total count have already run.
                    if (RadGrid1.Items.Count > 0)
                    {
                        // With no FormType in the query string, the last branch is used. It works
                        // like FormType "2" but writes only the rounded rating, with no title.
                        if (Request.QueryString["FormType"] != null)
                        {
                            // FormType is compared as exact text. "2" selects the rounded-title
                            // branch, and any other value that is present selects the rebuild
                            // branch.
                            if (Request.QueryString["FormType"].ToString() == "2")
                            {
                                // Each grid row is compared with every section row by PLNSCT_ID
                                // text. Grid rows with no matching section keep their cell text
                                // unchanged.
                                for (int i = 0; i < RadGrid1.Items.Count; i++)
                                {
                                    // Every section row is checked for each grid row, so n grid
                                    // rows against m sections make n times m comparisons. If two
                                    // section rows share a PLNSCT_ID, both update the same grid
                                    // row and both are counted, and the later one's cell text
                                    // remains.
                                    for (i1 = 0; i1 < dsSection.Tables[0].Rows.Count; i1++)
                                    {
                                        // This is ordinal string equality between the grid's
                                        // PLNSCT_ID cell text and the section row's PLNSCT_ID, so
                                        // the two must be formatted identically to match.
                                        if (dsSection.Tables[0].Rows[i1]["PLNSCT_ID"].ToString() == ((GridEditableItem)RadGrid1.Items[i])["PLNSCT_ID"].Text)
                                        {
                                            // Sections with no score are skipped altogether. They
                                            // are not counted in stagecounter and add nothing to
                                            // either average.
                                            if (dsSection.Tables[0].Rows[i1]["ASMSCT_SCORE"].ToString() != null && dsSection.Tables[0].Rows[i1]["ASMSCT_SCORE"].ToString() != "")
                                            {
                                                // The score text is parsed with the current
                                                // culture's number format. A non-numeric value
                                                // throws and ends the whole update, including
                                                // PreviousStageScore and AvgRating.
                                                sumscore = Convert.ToDouble(dsSection.Tables[0].Rows[i1]["ASMSCT_SCORE"].ToString());

                                                #region ScaleRatingValueGetOUT
                                                // The score is rounded to the nearest whole rating
                                                // before the title lookup. For example, 3.6 is
                                                // looked up as 4, and Result then reads "<title> =
                                                // (4)". Math.Round rounds halves to even, so 2.5
                                                // becomes 2 and 3.5 becomes 4.
                                                schema1.Rating = Math.Round(sumscore);
                                                // Putting schema1 into the envelope replaces the
                                                // section schema sent earlier, so any later call
                                                // that needs the section schema would have to set it
                                                // again.
                                                envelope.SetMaster(schema1);
                                                // Returns the scale rows whose rating equals the
                                                // rounded score. Only the first row's title is used
                                                // below.
                                                DataSet ds3 = pcScale.SelectByRating(envelope).GetMaster() as DataSet;

                                                // Starts empty, so a missing or blank title still
                                                // leaves a string to join into the Result cell.
                                                string Scalerating = "";

                                                // If no scale row matches the rounded rating, the
                                                // title stays empty and Result reads " = (n)".
                                                if (ds3.Tables.Count > 0 && ds3.Tables[0].Rows.Count > 0)
                                                {
                                                    // Only the first matching scale row is read. A blank
                                                    // title is handled the same as no matching row.
                                                    if (ds3.Tables[0].Rows[0]["ASTPPRSCL_TITLE"] != null && ds3.Tables[0].Rows[0]["ASTPPRSCL_TITLE"].ToString() != "")
                                                    {
                                                        Scalerating = ds3.Tables[0].Rows[0]["ASTPPRSCL_TITLE"].ToString();
                                                    }
                                                }
                                                #endregion

                                                // Null, blank or "yes" in any case shows the title
                                                // with the rounded rating. Any other parameter value
                                                // shows the unrounded score, so 3.6 appears as 3.6
                                                // with no title.
                                                if (paramvalue == null || paramvalue.Trim() == "" || paramvalue.Trim().ToLower() == "Yes".ToLower())
                                                {
                                                    ((GridEditableItem)RadGrid1.Items[i])["Result"].Text = Scalerating + " = (" + schema1.Rating.ToString() + ")";
                                                }
                                                else
                                                {
                                                    ((GridEditableItem)RadGrid1.Items[i])["Result"].Text = sumscore.ToString();
                                                }


                                                // The weight is taken only when the column is
                                                // non-blank and parses to more than 0. A non-numeric
                                                // weightage throws in the inner conversion.
                                                if (dsSection.Tables[0].Rows[i1]["PLNSCT_WEIGHTAGE"] != null && dsSection.Tables[0].Rows[i1]["PLNSCT_WEIGHTAGE"].ToString() != "")
                                                {
                                                    if (Convert.ToDouble(dsSection.Tables[0].Rows[i1]["PLNSCT_WEIGHTAGE"].ToString()) > 0)
                                                    {
                                                        // For example, a weightage of 20 sets weightpercent
                                                        // to 20. The percentage rules below then scale the
                                                        // section's ratio to a share of 20.
                                                        weightpercent = Convert.ToDouble(dsSection.Tables[0].Rows[i1]["PLNSCT_WEIGHTAGE"].ToString());
                                                    }
                                                }




                                                // A non-empty PLNSCT_ALLOWRATINGINDEC, whatever its
                                                // value, selects the plain ratio. Example: score
                                                // 3.5, scale total 5, weight 20 gives 3.5 / 5 * 20 =
                                                // 14.
                                                if (!string.IsNullOrEmpty(Convert.ToString(dsSection.Tables[0].Rows[i1]["PLNSCT_ALLOWRATINGINDEC"].ToString())))
                                                {

                                                    // With no weight, the ratio is scaled to 100
                                                    // instead. For example, 3.5 / 5 gives 70.
                                                    if (weightpercent > 0 && scaleTotal > 0)
                                                    {
                                                        ((GridEditableItem)RadGrid1.Items[i])["Percentage"].Text = ((sumscore / scaleTotal) * weightpercent).ToString();
                                                        // The same product is both written to the cell and
                                                        // added to percent, so the %Age header mean matches
                                                        // the numbers computed for the cells.
                                                        percent += (sumscore / scaleTotal) * weightpercent;
                                                    }
                                                    else
                                                    {
                                                        ((GridEditableItem)RadGrid1.Items[i])["Percentage"].Text = ((sumscore / scaleTotal) * 100).ToString();
                                                        // This case applies when the weight or the scale
                                                        // total is not positive. The ratio is then scaled to
                                                        // 100 whatever the weight, so 4 of 5 gives 80.
                                                        percent += (sumscore / scaleTotal) * 100;
                                                    }
                                                }
                                                else
                                                {
                                                    // The parameter-score path needs a positive weight
                                                    // and a positive scale total. Otherwise the plain
                                                    // score ratio is weighted in the else below.
                                                    if (weightpercent > 0 && scaleTotal > 0)
                                                    {
                                                        // Without decimal ratings, the section's stored
                                                        // parameter scores are used when there are any. When
                                                        // they sum to non-zero, that sum over the summed
                                                        // maximum ratings, weighted, is shown as the
                                                        // percentage and added to percent. Example: 4 and 2
                                                        // of 5 at weight 100 give 6 / 10 * 100 = 60.
                                                        DataSet ds = (DataSet)assesspScale.GettotalSacle(dsSection.Tables[0].Rows[i1]["ASMSCT_Id"].ToString()).GetMaster();

                                                        // rate sums the section's parameter scores.
                                                        // rate_Scale adds the section's maximum rating once
                                                        // per parameter row, so three parameters with a
                                                        // maximum of 5 give a denominator of 15.
                                                        double rate = 0;
                                                        double rate_Scale = 0;
                                                        // An empty parameter table leaves both sums at 0,
                                                        // which sends the section to the score-ratio
                                                        // fallback.
                                                        foreach (DataRow dr in ds.Tables[0].Rows)
                                                        {

                                                            // The cell object is converted directly. A database
                                                            // null here throws, because Convert does not map
                                                            // DBNull to 0.
                                                            rate += Convert.ToDouble(dr["ASMPRM_SCORE"]);
                                                            // The same section value is added for every
                                                            // parameter row, so the denominator grows with the
                                                            // parameter count. A blank maximum adds nothing and
                                                            // leaves rate_Scale at 0.
                                                            if (!string.IsNullOrEmpty(dsSection.Tables[0].Rows[i1]["PLNSCT_MAXRATING"].ToString()))
                                                                rate_Scale += Convert.ToDouble(dsSection.Tables[0].Rows[i1]["PLNSCT_MAXRATING"]);


                                                        }




                                                        // Both sums must be non-zero. A section whose
                                                        // parameter scores total 0 falls through to the
                                                        // score ratio instead.
                                                        if (rate != 0 && rate_Scale != 0)
                                                        {

                                                            // Example: parameter scores 3, 4 and 5, each with a
                                                            // maximum of 5, at weight 30 give 12 * 30 / 15 = 24.
                                                            rate = (rate * weightpercent) / (rate_Scale);

                                                            ((GridEditableItem)RadGrid1.Items[i])["Percentage"].Text = rate.ToString();
                                                            // Only the parameter-based value goes into percent.
                                                            // On this path the section score reaches only result
                                                            // and PercentageResult.
                                                            percent += rate;

                                                        }

                                                        else
                                                        {
                                                            ((GridEditableItem)RadGrid1.Items[i])["Percentage"].Text = ((sumscore / scaleTotal) * weightpercent).ToString();
                                                            // Fallback ratio example: score 2 on a scale total
                                                            // of 5 at weight 25 adds 10 to percent.
                                                            percent += (sumscore / scaleTotal) * weightpercent;
                                                            // The check is on the running total of all sections
                                                            // so far, not on this section's value. A section is
                                                            // shown as "-" only while that total is still zero
                                                            // or below.
                                                            if (percent <= 0)
                                                            {
                                                                ((GridEditableItem)RadGrid1.Items[i])["Percentage"].Text = "-";
                                                            }
                                                        }


                                                    }
                                                    else
                                                    {
                                                        ((GridEditableItem)RadGrid1.Items[i])["Percentage"].Text = ((sumscore / scaleTotal) * weightpercent).ToString();
                                                        // Reached when the weight or the scale total is not
                                                        // positive. With weightpercent at 0 and a positive
                                                        // scale total, both the cell and the added value are
                                                        // 0.
                                                        percent += (sumscore / scaleTotal) * weightpercent;

                                                        // Because percent is cumulative, a zero-valued
                                                        // section that follows a positive one shows 0, not
                                                        // "-".
                                                        if (percent <= 0)
                                                        {
                                                            ((GridEditableItem)RadGrid1.Items[i])["Percentage"].Text = "-";
                                                        }
                                                    }
                                                }


                                                // The raw section score is added, not the weighted
                                                // one.
                                                result += sumscore;
                                                // Each matched, scored section counts once,
                                                // whichever percentage path it took.
                                                stagecounter = stagecounter + 1;
                                                // Uses the raw score times the weight fraction, with
                                                // no scale total involved. A score of 4 at weight 50
                                                // adds 2.
                                                PercentageResult += (sumscore * (weightpercent / 100));
                                            }
                                        }
                                    }
                                }
                            }

                            else
                            {

                                // The rebuild branch matches rows and skips unscored sections like
                                // the FormType "2" branch. The score may be recalculated from
                                // objectives, and the weight is chosen only after that.
                                for (int i = 0; i < RadGrid1.Items.Count; i++)
                                {
                                    for (i1 = 0; i1 < dsSection.Tables[0].Rows.Count; i1++)
                                    {
                                        if (dsSection.Tables[0].Rows[i1]["PLNSCT_ID"].ToString() == ((GridEditableItem)RadGrid1.Items[i])["PLNSCT_ID"].Text)
                                        {
                                            // Unscored sections are skipped here too, so the
                                            // objective rebuild never runs for a section with a
                                            // blank ASMSCT_SCORE, even when objective ratings
                                            // exist for it.
                                            if (dsSection.Tables[0].Rows[i1]["ASMSCT_SCORE"].ToString() != null && dsSection.Tables[0].Rows[i1]["ASMSCT_SCORE"].ToString() != "")
                                            {
                                                // This parsed value stays in use unless one of the
                                                // self, HOD or reviewer rebuild blocks below applies
                                                // to this section.
                                                sumscore = Convert.ToDouble(dsSection.Tables[0].Rows[i1]["ASMSCT_SCORE"].ToString());

                                                #region ScaleRatingValueGetOUT
                                                // Unlike the other two branches, the score is not
                                                // rounded here. In both display modes, Result shows
                                                // the unrounded rating.
                                                schema1.Rating = sumscore;
                                                envelope.SetMaster(schema1);
                                                // The lookup uses the exact score, so a score of 3.6
                                                // only finds a scale row whose rating is 3.6.
                                                DataSet ds3 = pcScale.SelectByRating(envelope).GetMaster() as DataSet;

                                                string Scalerating = "";
                                                if (ds3.Tables.Count > 0 && ds3.Tables[0].Rows.Count > 0)
                                                {
                                                    if (ds3.Tables[0].Rows[0]["ASTPPRSCL_TITLE"] != null && ds3.Tables[0].Rows[0]["ASTPPRSCL_TITLE"].ToString() != "")
                                                    {
                                                        Scalerating = ds3.Tables[0].Rows[0]["ASTPPRSCL_TITLE"].ToString();
                                                    }
                                                }
                                                #endregion


                                                if (paramvalue == null || paramvalue.Trim() == "" || paramvalue.Trim().ToLower() == "Yes".ToLower())
                                                {
                                                    ((GridEditableItem)RadGrid1.Items[i])["Result"].Text = schema1.Rating.ToString();
                                                }
                                                else
                                                {
                                                    ((GridEditableItem)RadGrid1.Items[i])["Result"].Text = sumscore.ToString();
                                                }

                                                #region selfAppraisalWithTarget-Sep-2018
                                                // Session["_selfClicked"] and
                                                // Session["_reviewerClicked"] must be set, or
                                                // ToString throws. These blocks are separate ifs,
                                                // not an else chain. When more than one applies, the
                                                // last one to run sets sumscore and Result.
                                                if (Session["_selfClicked"].ToString() == "0")
                                                {
                                                    // The setting is read into ExcludeKPIs for the null
                                                    // check, then read again from AppSettings for the
                                                    // comparison.
                                                    String ExcludeKPIs = System.Configuration.ConfigurationManager.AppSettings["ExcludeStageRatingTargets"];
                                                    // A missing setting leaves the parsed section score
                                                    // in place for the HOD case.
                                                    if (ExcludeKPIs != null)
                                                    {
                                                        // Only the exact text "1" enables the rebuild.
                                                        // Values such as "true" or " 1" do not.
                                                        if (System.Configuration.ConfigurationManager.AppSettings["ExcludeStageRatingTargets"].ToString() == "1")
                                                        {
                                                            // Only sections with ENTREF_ID "1" get their score
                                                            // rebuilt from objective ratings. The rebuilt
                                                            // sumscore also feeds the percentage and
                                                            // PercentageResult further down.
                                                            if (dsSection.Tables[0].Rows[i1]["ENTREF_ID"].ToString() == "1")
                                                            {
                                                                // Starts from 0, so if no objective or detail rows
                                                                // are found, Result shows 0 and the section scores
                                                                // 0.
                                                                sumscore = 0;
                                                                temprating = 0;
                                                                tempWeightperc = 0;

                                                                // Objectives business object. All three objective
                                                                // queries below go through it and the shared
                                                                // envelope.
                                                                IBLObjectives Objectives = PerformanceBLFactory.GetObjectives();
                                                                ObjectivesSchema objectivesschema = new ObjectivesSchema();
                                                                IEnvelope envobjectives = new Envelope();
                                                                // The company id from Utilities.GetCurrentCompanyID
                                                                // is stored as text on the schema.
                                                                objectivesschema.CompanyID = Convert.ToString(Utilities.GetCurrentCompanyID());

                                                                // Query values c, Year and p are required here. A
                                                                // missing key, or a Year or p that is not an
                                                                // integer, throws.
                                                                objectivesschema.EmployeeID = Request.QueryString["c"].ToString();
                                                                objectivesschema.Year = Convert.ToInt32(Request.QueryString["Year"].ToString());
                                                                objectivesschema.PLN_ID = Convert.ToInt32(Request.QueryString["p"].ToString());

                                                                envelope.SetMaster(objectivesschema);
                                                                // From here on the envelope no longer holds schema1
                                                                // or the section schema.
                                                                DataSet dsObjResult = (DataSet)Objectives.GetObjectiveIDOnRefresh(envelope).GetMaster();   // PLN_ID is required
                                                                // The detail queries run only when there is a table,
                                                                // at least one row, and a non-blank ID in the first
                                                                // row. Otherwise sumscore stays at the 0 set above.
                                                                if (dsObjResult.Tables.Count > 0 && dsObjResult.Tables[0].Rows.Count > 0 && dsObjResult.Tables[0].Rows[0]["ID"] != null && dsObjResult.Tables[0].Rows[0]["ID"].ToString() != "")
                                                                {
                                                                    string id = dsObjResult.Tables[0].Rows[0]["ID"].ToString();
                                                                    IBLObjectives Objectivesdetail = PerformanceBLFactory.GetObjectives();
                                                                    IEnvelope envobjdetail = new Envelope();
                                                                    ObjtDetailSchema schemaobjdetail = new ObjtDetailSchema();

                                                                    // Only the first objective row returned is used.
                                                                    schemaobjdetail.ID = Convert.ToInt32(id);

                                                                    // The detail query reads the envelope, which now
                                                                    // holds the objective id schema in place of the
                                                                    // objectives schema.
                                                                    envelope.SetMaster(schemaobjdetail);
                                                                    // Returns one row per objective detail. Each row's
                                                                    // ObjtDt_Id drives a further section query, so the
                                                                    // number of calls grows with the detail count.
                                                                    DataSet DsObjectiveDetail = (DataSet)Objectives.GetDetailByObjectiveID(envelope).GetMaster();
                                                                    // With zero detail rows the loop is skipped and the
                                                                    // section's rebuilt score is 0.
                                                                    if (DsObjectiveDetail.Tables[0].Rows.Count > 0)
                                                                    {
                                                                        // The bound Count - 1 with <= visits every row, the
                                                                        // same as < Count.
                                                                        for (int i2 = 0; i2 <= DsObjectiveDetail.Tables[0].Rows.Count - 1; i2++)
                                                                        {
                                                                            // The detail id is kept as text and sent unchanged
                                                                            // in the next call.
                                                                            string objdetailid = DsObjectiveDetail.Tables[0].Rows[i2]["ObjtDt_Id"].ToString();
                                                                            IBLObjectives Objectivesdetailsec = PerformanceBLFactory.GetObjectives();
                                                                            IEnvelope envobjdetailsec = new Envelope();
                                                                            // The detail id is passed as a plain string, not as
                                                                            // a schema object.
                                                                            envelope.SetMaster(objdetailid);
                                                                            // Returns the section lines of this detail. Their
                                                                            // weighted ratings all go into the same sumscore, so
                                                                            // the total spans every detail of the objective.
                                                                            DataSet DsObjectiveDetailSec = (DataSet)Objectives.GetObjtDtSectionByDetailID(envelope).GetMaster();
                                                                            // An empty section table adds nothing for that
                                                                            // detail.
                                                                            for (int i3 = 0; i3 <= DsObjectiveDetailSec.Tables[0].Rows.Count - 1; i3++)
                                                                            {
                                                                                // HOD ratings are used when _selfClicked is "0". A
                                                                                // blank rating or weight counts as 0, so that line
                                                                                // adds nothing.
                                                                                if (!string.IsNullOrWhiteSpace(DsObjectiveDetailSec.Tables[0].Rows[i3]["ObjtDtSec_HODRating"].ToString()))
                                                                                {
                                                                                    // Parsed with the current culture. A non-blank,
                                                                                    // non-numeric rating throws.
                                                                                    temprating = Convert.ToDouble(DsObjectiveDetailSec.Tables[0].Rows[i3]["ObjtDtSec_HODRating"].ToString());
                                                                                }
                                                                                else
                                                                                {
                                                                                    temprating = 0;
                                                                                }

                                                                                if (!string.IsNullOrWhiteSpace(DsObjectiveDetailSec.Tables[0].Rows[i3]["ObjtDtSec_Weight"].ToString()))
                                                                                {
                                                                                    // Weights are not checked to sum to 100. Ratings of
                                                                                    // 4 at weights 50 and 30 give 2 + 1.2 = 3.2.
                                                                                    tempWeightperc = Convert.ToDouble(DsObjectiveDetailSec.Tables[0].Rows[i3]["ObjtDtSec_Weight"].ToString());
                                                                                }
                                                                                else
                                                                                {
                                                                                    tempWeightperc = 0;
                                                                                }

                                                                                // Weights are percentages. Ratings 4 at 60 and 3 at
                                                                                // 40 give 4 * 0.6 + 3 * 0.4 = 3.6.
                                                                                sumscore = sumscore + (temprating * (tempWeightperc / 100));
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                                ((GridEditableItem)RadGrid1.Items[i])["Result"].Text = sumscore.ToString();
                                                            }
                                                        }
                                                    }
                                                }

                                                // When _selfClicked is "1", the same rebuild uses
                                                // the self rating column instead of the HOD rating.
                                                if (Session["_selfClicked"].ToString() == "1")
                                                {
                                                    // _selfClicked holds a single value, so at most one
                                                    // of the "0" and "1" blocks runs for a section.
                                                    String ExcludeKPIs = System.Configuration.ConfigurationManager.AppSettings["ExcludeStageRatingTargets"];
                                                    if (ExcludeKPIs != null)
                                                    {
                                                        if (System.Configuration.ConfigurationManager.AppSettings["ExcludeStageRatingTargets"].ToString() == "1")
                                                        {
                                                            // Same ENTREF_ID "1" restriction as the HOD rebuild.
                                                            // Other sections keep their parsed score.
                                                            if (dsSection.Tables[0].Rows[i1]["ENTREF_ID"].ToString() == "1")
                                                            {
                                                                // Reset to 0, so the self rebuild replaces the
                                                                // parsed section score instead of adding to it.
                                                                sumscore = 0;
                                                                temprating = 0;
                                                                tempWeightperc = 0;

                                                                IBLObjectives Objectives = PerformanceBLFactory.GetObjectives();
                                                                ObjectivesSchema objectivesschema = new ObjectivesSchema();
                                                                IEnvelope envobjectives = new Envelope();
                                                                objectivesschema.CompanyID = Convert.ToString(Utilities.GetCurrentCompanyID());

                                                                // Like the HOD block, this needs query values c,
                                                                // Year and p. A missing key, or a Year or p that is
                                                                // not an integer, throws here.
                                                                objectivesschema.EmployeeID = Request.QueryString["c"].ToString();
                                                                objectivesschema.Year = Convert.ToInt32(Request.QueryString["Year"].ToString());
                                                                objectivesschema.PLN_ID = Convert.ToInt32(Request.QueryString["p"].ToString());

                                                                envelope.SetMaster(objectivesschema);
                                                                DataSet dsObjResult = (DataSet)Objectives.GetObjectiveIDOnRefresh(envelope).GetMaster();   // PLN_ID is required
                                                                if (dsObjResult.Tables.Count > 0 && dsObjResult.Tables[0].Rows.Count > 0 && dsObjResult.Tables[0].Rows[0]["ID"] != null && dsObjResult.Tables[0].Rows[0]["ID"].ToString() != "")
                                                                {
                                                                    string id = dsObjResult.Tables[0].Rows[0]["ID"].ToString();
                                                                    IBLObjectives Objectivesdetail = PerformanceBLFactory.GetObjectives();
                                                                    IEnvelope envobjdetail = new Envelope();
                                                                    ObjtDetailSchema schemaobjdetail = new ObjtDetailSchema();

                                                                    schemaobjdetail.ID = Convert.ToInt32(id);

                                                                    envelope.SetMaster(schemaobjdetail);
                                                                    // Same detail walk as the HOD block. Only the rating
                                                                    // column read per line differs.
                                                                    DataSet DsObjectiveDetail = (DataSet)Objectives.GetDetailByObjectiveID(envelope).GetMaster();
                                                                    if (DsObjectiveDetail.Tables[0].Rows.Count > 0)
                                                                    {
                                                                        for (int i2 = 0; i2 <= DsObjectiveDetail.Tables[0].Rows.Count - 1; i2++)
                                                                        {
                                                                            string objdetailid = DsObjectiveDetail.Tables[0].Rows[i2]["ObjtDt_Id"].ToString();
                                                                            IBLObjectives Objectivesdetailsec = PerformanceBLFactory.GetObjectives();
                                                                            IEnvelope envobjdetailsec = new Envelope();
                                                                            envelope.SetMaster(objdetailid);
                                                                            DataSet DsObjectiveDetailSec = (DataSet)Objectives.GetObjtDtSectionByDetailID(envelope).GetMaster();
                                                                            for (int i3 = 0; i3 <= DsObjectiveDetailSec.Tables[0].Rows.Count - 1; i3++)
                                                                            {
                                                                                // ObjtDtSec_Rating is the column read here. A blank
                                                                                // value counts as 0.
                                                                                if (!string.IsNullOrWhiteSpace(DsObjectiveDetailSec.Tables[0].Rows[i3]["ObjtDtSec_Rating"].ToString()))
                                                                                {
                                                                                    temprating = Convert.ToDouble(DsObjectiveDetailSec.Tables[0].Rows[i3]["ObjtDtSec_Rating"].ToString());
                                                                                }
                                                                                else
                                                                                {
                                                                                    temprating = 0;
                                                                                }

                                                                                if (!string.IsNullOrWhiteSpace(DsObjectiveDetailSec.Tables[0].Rows[i3]["ObjtDtSec_Weight"].ToString()))
                                                                                {
                                                                                    tempWeightperc = Convert.ToDouble(DsObjectiveDetailSec.Tables[0].Rows[i3]["ObjtDtSec_Weight"].ToString());
                                                                                }
                                                                                else
                                                                                {
                                                                                    tempWeightperc = 0;
                                                                                }

                                                                                // Example: self ratings 5 at weight 70 and 2 at
                                                                                // weight 30 give 3.5 + 0.6 = 4.1.
                                                                                sumscore = sumscore + (temprating * (tempWeightperc / 100));
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                                ((GridEditableItem)RadGrid1.Items[i])["Result"].Text = sumscore.ToString();
                                                            }
                                                        }
                                                    }
                                                }

                                                // Reviewer stage types 9, 10 and 11 read the
                                                // RevRating, Rev1Rating and Rev2Rating columns in
                                                // turn. They take no ExcludeStageRatingTargets
                                                // check, unlike the self and HOD rebuilds.
                                                if (Session["_reviewerClicked"].ToString() == "1" && reviewertypestage == 9)
                                                {
                                                    // Only sections with ENTREF_ID "1" are rebuilt.
                                                    // Other sections keep their parsed score even on
                                                    // reviewer stage type 9.
                                                    if (dsSection.Tables[0].Rows[i1]["ENTREF_ID"].ToString() == "1")
                                                    {
                                                        // This block runs after the self and HOD blocks. If
                                                        // one of them already rebuilt this section, the
                                                        // reset discards that value and the reviewer ratings
                                                        // are used.
                                                        sumscore = 0;
                                                        temprating = 0;
                                                        tempWeightperc = 0;

                                                        IBLObjectives Objectives = PerformanceBLFactory.GetObjectives();
                                                        ObjectivesSchema objectivesschema = new ObjectivesSchema();
                                                        IEnvelope envobjectives = new Envelope();
                                                        objectivesschema.CompanyID = Convert.ToString(Utilities.GetCurrentCompanyID());

                                                        // The objective query again needs company, employee
                                                        // c, year and plan p. All three query values are
                                                        // parsed again in this block.
                                                        objectivesschema.EmployeeID = Request.QueryString["c"].ToString();
                                                        objectivesschema.Year = Convert.ToInt32(Request.QueryString["Year"].ToString());
                                                        objectivesschema.PLN_ID = Convert.ToInt32(Request.QueryString["p"].ToString());

                                                        envelope.SetMaster(objectivesschema);
                                                        DataSet dsObjResult = (DataSet)Objectives.GetObjectiveIDOnRefresh(envelope).GetMaster();   // PLN_ID is required
                                                        if (dsObjResult.Tables.Count > 0 && dsObjResult.Tables[0].Rows.Count > 0 && dsObjResult.Tables[0].Rows[0]["ID"] != null && dsObjResult.Tables[0].Rows[0]["ID"].ToString() != "")
                                                        {
                                                            string id = dsObjResult.Tables[0].Rows[0]["ID"].ToString();
                                                            IBLObjectives Objectivesdetail = PerformanceBLFactory.GetObjectives();
                                                            IEnvelope envobjdetail = new Envelope();
                                                            ObjtDetailSchema schemaobjdetail = new ObjtDetailSchema();

                                                            schemaobjdetail.ID = Convert.ToInt32(id);

                                                            envelope.SetMaster(schemaobjdetail);
                                                            // Same detail and section walk as in the self and
                                                            // HOD blocks. Only the rating column differs.
                                                            DataSet DsObjectiveDetail = (DataSet)Objectives.GetDetailByObjectiveID(envelope).GetMaster();
                                                            if (DsObjectiveDetail.Tables[0].Rows.Count > 0)
                                                            {
                                                                for (int i2 = 0; i2 <= DsObjectiveDetail.Tables[0].Rows.Count - 1; i2++)
                                                                {
                                                                    string objdetailid = DsObjectiveDetail.Tables[0].Rows[i2]["ObjtDt_Id"].ToString();
                                                                    IBLObjectives Objectivesdetailsec = PerformanceBLFactory.GetObjectives();
                                                                    IEnvelope envobjdetailsec = new Envelope();
                                                                    // Each detail id replaces the previous envelope
                                                                    // content before the section query.
                                                                    envelope.SetMaster(objdetailid);
                                                                    DataSet DsObjectiveDetailSec = (DataSet)Objectives.GetObjtDtSectionByDetailID(envelope).GetMaster();
                                                                    for (int i3 = 0; i3 <= DsObjectiveDetailSec.Tables[0].Rows.Count - 1; i3++)
                                                                    {
                                                                        // The blank check and the read use different letter
                                                                        // case for the column name. DataRow column lookup
                                                                        // falls back to a case-insensitive match, so both
                                                                        // reach the same column.
                                                                        if (!string.IsNullOrWhiteSpace(DsObjectiveDetailSec.Tables[0].Rows[i3]["ObjtDtSec_RevRating"].ToString()))
                                                                        {
                                                                            temprating = Convert.ToDouble(DsObjectiveDetailSec.Tables[0].Rows[i3]["ObjtDtSec_revRating"].ToString());
                                                                        }
                                                                        else
                                                                        {
                                                                            temprating = 0;
                                                                        }

                                                                        if (!string.IsNullOrWhiteSpace(DsObjectiveDetailSec.Tables[0].Rows[i3]["ObjtDtSec_Weight"].ToString()))
                                                                        {
                                                                            tempWeightperc = Convert.ToDouble(DsObjectiveDetailSec.Tables[0].Rows[i3]["ObjtDtSec_Weight"].ToString());
                                                                        }
                                                                        else
                                                                        {
                                                                            tempWeightperc = 0;
                                                                        }

                                                                        // Example: reviewer ratings 3 at weight 50 and 5 at
                                                                        // weight 50 give 1.5 + 2.5 = 4.
                                                                        sumscore = sumscore + (temprating * (tempWeightperc / 100));
                                                                    }
                                                                }
                                                            }
                                                        }
                                                        ((GridEditableItem)RadGrid1.Items[i])["Result"].Text = sumscore.ToString();
                                                    }
                                                }

                                                // Stage type 10 reads ObjtDtSec_Rev1Rating. Types 9,
                                                // 10 and 11 exclude each other because
                                                // reviewertypestage holds one value.
                                                if (Session["_reviewerClicked"].ToString() == "1" && reviewertypestage == 10)
                                                {
                                                    if (dsSection.Tables[0].Rows[i1]["ENTREF_ID"].ToString() == "1")
                                                    {
                                                        // Same reset as the other rebuilds, so the Rev1 sum
                                                        // replaces the parsed or earlier rebuilt score.
                                                        sumscore = 0;
                                                        temprating = 0;
                                                        tempWeightperc = 0;

                                                        IBLObjectives Objectives = PerformanceBLFactory.GetObjectives();
                                                        ObjectivesSchema objectivesschema = new ObjectivesSchema();
                                                        IEnvelope envobjectives = new Envelope();
                                                        objectivesschema.CompanyID = Convert.ToString(Utilities.GetCurrentCompanyID());

                                                        objectivesschema.EmployeeID = Request.QueryString["c"].ToString();
                                                        objectivesschema.Year = Convert.ToInt32(Request.QueryString["Year"].ToString());
                                                        objectivesschema.PLN_ID = Convert.ToInt32(Request.QueryString["p"].ToString());

                                                        envelope.SetMaster(objectivesschema);
                                                        DataSet dsObjResult = (DataSet)Objectives.GetObjectiveIDOnRefresh(envelope).GetMaster();   // PLN_ID is required
                                                        if (dsObjResult.Tables.Count > 0 && dsObjResult.Tables[0].Rows.Count > 0 && dsObjResult.Tables[0].Rows[0]["ID"] != null && dsObjResult.Tables[0].Rows[0]["ID"].ToString() != "")
                                                        {
                                                            string id = dsObjResult.Tables[0].Rows[0]["ID"].ToString();
                                                            IBLObjectives Objectivesdetail = PerformanceBLFactory.GetObjectives();
                                                            IEnvelope envobjdetail = new Envelope();
                                                            ObjtDetailSchema schemaobjdetail = new ObjtDetailSchema();

                                                            schemaobjdetail.ID = Convert.ToInt32(id);

                                                            envelope.SetMaster(schemaobjdetail);
                                                            DataSet DsObjectiveDetail = (DataSet)Objectives.GetDetailByObjectiveID(envelope).GetMaster();
                                                            if (DsObjectiveDetail.Tables[0].Rows.Count > 0)
                                                            {
                                                                for (int i2 = 0; i2 <= DsObjectiveDetail.Tables[0].Rows.Count - 1; i2++)
                                                                {
                                                                    string objdetailid = DsObjectiveDetail.Tables[0].Rows[i2]["ObjtDt_Id"].ToString();
                                                                    IBLObjectives Objectivesdetailsec = PerformanceBLFactory.GetObjectives();
                                                                    IEnvelope envobjdetailsec = new Envelope();
                                                                    envelope.SetMaster(objdetailid);
                                                                    DataSet DsObjectiveDetailSec = (DataSet)Objectives.GetObjtDtSectionByDetailID(envelope).GetMaster();
                                                                    for (int i3 = 0; i3 <= DsObjectiveDetailSec.Tables[0].Rows.Count - 1; i3++)
                                                                    {
                                                                        // A blank Rev1Rating counts as 0, so a line with
                                                                        // only a weight adds nothing.
                                                                        if (!string.IsNullOrWhiteSpace(DsObjectiveDetailSec.Tables[0].Rows[i3]["ObjtDtSec_Rev1Rating"].ToString()))
                                                                        {
                                                                            temprating = Convert.ToDouble(DsObjectiveDetailSec.Tables[0].Rows[i3]["ObjtDtSec_rev1Rating"].ToString());
                                                                        }
                                                                        else
                                                                        {
                                                                            temprating = 0;
                                                                        }

                                                                        if (!string.IsNullOrWhiteSpace(DsObjectiveDetailSec.Tables[0].Rows[i3]["ObjtDtSec_Weight"].ToString()))
                                                                        {
                                                                            tempWeightperc = Convert.ToDouble(DsObjectiveDetailSec.Tables[0].Rows[i3]["ObjtDtSec_Weight"].ToString());
                                                                        }
                                                                        else
                                                                        {
                                                                            tempWeightperc = 0;
                                                                        }

                                                                        // Example: Rev1 ratings 4 at weight 60 and 3 at
                                                                        // weight 40 give 2.4 + 1.2 = 3.6.
                                                                        sumscore = sumscore + (temprating * (tempWeightperc / 100));
                                                                    }
                                                                }
                                                            }
                                                        }
                                                        ((GridEditableItem)RadGrid1.Items[i])["Result"].Text = sumscore.ToString();
                                                    }
                                                }

                                                // Stage type 11 reads ObjtDtSec_Rev2Rating. Here the
                                                // blank check and the read use the same column name.
                                                if (Session["_reviewerClicked"].ToString() == "1" && reviewertypestage == 11)
                                                {
                                                    if (dsSection.Tables[0].Rows[i1]["ENTREF_ID"].ToString() == "1")
                                                    {
                                                        // Reset to 0, so only the Rev2 weighted ratings make
                                                        // up this section's score.
                                                        sumscore = 0;
                                                        temprating = 0;
                                                        tempWeightperc = 0;

                                                        IBLObjectives Objectives = PerformanceBLFactory.GetObjectives();
                                                        ObjectivesSchema objectivesschema = new ObjectivesSchema();
                                                        IEnvelope envobjectives = new Envelope();
                                                        objectivesschema.CompanyID = Convert.ToString(Utilities.GetCurrentCompanyID());

                                                        objectivesschema.EmployeeID = Request.QueryString["c"].ToString();
                                                        objectivesschema.Year = Convert.ToInt32(Request.QueryString["Year"].ToString());
                                                        objectivesschema.PLN_ID = Convert.ToInt32(Request.QueryString["p"].ToString());

                                                        envelope.SetMaster(objectivesschema);
                                                        DataSet dsObjResult = (DataSet)Objectives.GetObjectiveIDOnRefresh(envelope).GetMaster();   // PLN_ID is required
                                                        if (dsObjResult.Tables.Count > 0 && dsObjResult.Tables[0].Rows.Count > 0 && dsObjResult.Tables[0].Rows[0]["ID"] != null && dsObjResult.Tables[0].Rows[0]["ID"].ToString() != "")
                                                        {
                                                            string id = dsObjResult.Tables[0].Rows[0]["ID"].ToString();
                                                            IBLObjectives Objectivesdetail = PerformanceBLFactory.GetObjectives();
                                                            IEnvelope envobjdetail = new Envelope();
                                                            ObjtDetailSchema schemaobjdetail = new ObjtDetailSchema();

                                                            schemaobjdetail.ID = Convert.ToInt32(id);

                                                            envelope.SetMaster(schemaobjdetail);
                                                            DataSet DsObjectiveDetail = (DataSet)Objectives.GetDetailByObjectiveID(envelope).GetMaster();
                                                            if (DsObjectiveDetail.Tables[0].Rows.Count > 0)
                                                            {
                                                                for (int i2 = 0; i2 <= DsObjectiveDetail.Tables[0].Rows.Count - 1; i2++)
                                                                {
                                                                    string objdetailid = DsObjectiveDetail.Tables[0].Rows[i2]["ObjtDt_Id"].ToString();
                                                                    IBLObjectives Objectivesdetailsec = PerformanceBLFactory.GetObjectives();
                                                                    IEnvelope envobjdetailsec = new Envelope();
                                                                    envelope.SetMaster(objdetailid);
                                                                    DataSet DsObjectiveDetailSec = (DataSet)Objectives.GetObjtDtSectionByDetailID(envelope).GetMaster();
                                                                    for (int i3 = 0; i3 <= DsObjectiveDetailSec.Tables[0].Rows.Count - 1; i3++)
                                                                    {
                                                                        if (!string.IsNullOrWhiteSpace(DsObjectiveDetailSec.Tables[0].Rows[i3]["ObjtDtSec_Rev2Rating"].ToString()))
                                                                        {
                                                                            temprating = Convert.ToDouble(DsObjectiveDetailSec.Tables[0].Rows[i3]["ObjtDtSec_Rev2Rating"].ToString());
                                                                        }
                                                                        else
                                                                        {
                                                                            temprating = 0;
                                                                        }

                                                                        if (!string.IsNullOrWhiteSpace(DsObjectiveDetailSec.Tables[0].Rows[i3]["ObjtDtSec_Weight"].ToString()))
                                                                        {
                                                                            tempWeightperc = Convert.ToDouble(DsObjectiveDetailSec.Tables[0].Rows[i3]["ObjtDtSec_Weight"].ToString());
                                                                        }
                                                                        else
                                                                        {
                                                                            tempWeightperc = 0;
                                                                        }

                                                                        // Example: Rev2 ratings 5 at weight 20 and 4 at
                                                                        // weight 80 give 1 + 3.2 = 4.2.
                                                                        sumscore = sumscore + (temprating * (tempWeightperc / 100));
                                                                    }
                                                                }
                                                            }
                                                        }
                                                        ((GridEditableItem)RadGrid1.Items[i])["Result"].Text = sumscore.ToString();
                                                    }
                                                }

                                                #endregion


                                                #region weightage

                                                // The weight is decided again here, because the
                                                // rebuilt score must be weighted before the
                                                // percentage is worked out. A non-numeric weightage
                                                // throws in this condition.
                                                if (dsSection.Tables[0].Rows[i1]["PLNSCT_WEIGHTAGE"] != null && dsSection.Tables[0].Rows[i1]["PLNSCT_WEIGHTAGE"].ToString() != "" && Convert.ToDouble(dsSection.Tables[0].Rows[i1]["PLNSCT_WEIGHTAGE"].ToString()) > 0)
                                                {
                                                    // AppSettings returns a string, and Convert.ToString
                                                    // passes null through, so a missing
                                                    // RevAppraiserWeightage reaches the final else and
                                                    // uses this section's own weightage.
                                                    if (Convert.ToString(ConfigurationManager.AppSettings["RevAppraiserWeightage"]) != null)
                                                    {
                                                        // Any value other than "1" uses this section's own
                                                        // weightage.
                                                        if (Convert.ToString(ConfigurationManager.AppSettings["RevAppraiserWeightage"]) == "1")
                                                        {
                                                            // When RevAppraiserWeightage is "1" on a reviewer
                                                            // stage, the weight is taken from the first section
                                                            // of the supervisor's stage, not from this section.
                                                            // If there is no supervisor stage, or it has no
                                                            // sections, the previous weightpercent is kept.
                                                            if (CheckStageForReviewerByPlnStgID(tabPlanStage.SelectedTab.Value.ToString()) == 1)
                                                            {
                                                                // A returned 0 skips the lookup. weightpercent then
                                                                // keeps whatever value it already had on this pass.
                                                                int supervisorPlnStgId = GetSupervisorPlnStgId();
                                                                if (supervisorPlnStgId != 0)
                                                                {
                                                                    // The supervisor stage id goes in as text directly,
                                                                    // not through the envelope.
                                                                    DataSet dsSection1 = (DataSet)assesSec.GetSectionByPlnStageID(Convert.ToString(supervisorPlnStgId)).GetMaster();
                                                                    if (dsSection1.Tables[0].Rows.Count > 0)
                                                                    {
                                                                        // Only the supervisor stage's first section supplies
                                                                        // the weight, so on a reviewer stage every
                                                                        // positive-weight section gets that one value. A
                                                                        // blank value throws here, unlike the blank-checked
                                                                        // read in the else path.
                                                                        weightpercent = Convert.ToDouble(dsSection1.Tables[0].Rows[0]["PLNSCT_WEIGHTAGE"].ToString());
                                                                    }
                                                                }
                                                            }
                                                            else
                                                            {
                                                                // When the reviewer check returns anything other
                                                                // than 1, the section's own positive weightage
                                                                // applies.
                                                                weightpercent = Convert.ToDouble(dsSection.Tables[0].Rows[i1]["PLNSCT_WEIGHTAGE"].ToString());
                                                            }
                                                        }
                                                        else
                                                        {
                                                            weightpercent = Convert.ToDouble(dsSection.Tables[0].Rows[i1]["PLNSCT_WEIGHTAGE"].ToString());
                                                        }

                                                    }
                                                    else
                                                    {
                                                        weightpercent = Convert.ToDouble(dsSection.Tables[0].Rows[i1]["PLNSCT_WEIGHTAGE"].ToString());
                                                    }
                                                }
                                                else
                                                {
                                                    // This path runs when the section weightage is
                                                    // blank, zero or negative. A zero or negative value
                                                    // is still copied into weightpercent, so these
                                                    // sections can end up with a weight of 0 or less.
                                                    if (Convert.ToString(ConfigurationManager.AppSettings["RevAppraiserWeightage"]) != null)
                                                    {
                                                        // The same supervisor choice as the positive-weight
                                                        // path, except that each read here is guarded
                                                        // against blank text.
                                                        if (Convert.ToString(ConfigurationManager.AppSettings["RevAppraiserWeightage"]) == "1")
                                                        {
                                                            if (CheckStageForReviewerByPlnStgID(tabPlanStage.SelectedTab.Value.ToString()) == 1)
                                                            {
                                                                int supervisorPlnStgId = GetSupervisorPlnStgId();
                                                                if (supervisorPlnStgId != 0)
                                                                {
                                                                    DataSet dsSection1 = (DataSet)assesSec.GetSectionByPlnStageID(Convert.ToString(supervisorPlnStgId)).GetMaster();
                                                                    if (dsSection1.Tables[0].Rows.Count > 0)
                                                                    {
                                                                        if (!string.IsNullOrWhiteSpace(dsSection1.Tables[0].Rows[0]["PLNSCT_WEIGHTAGE"].ToString()))
                                                                        {
                                                                            // A blank supervisor weightage is skipped here,
                                                                            // which keeps the earlier weightpercent.
                                                                            weightpercent = Convert.ToDouble(dsSection1.Tables[0].Rows[0]["PLNSCT_WEIGHTAGE"].ToString());
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                            else
                                                            {
                                                                // On this path only non-blank zero or negative
                                                                // weightages pass the check and overwrite
                                                                // weightpercent. Blank ones keep the earlier value.
                                                                if (!string.IsNullOrWhiteSpace(dsSection.Tables[0].Rows[i1]["PLNSCT_WEIGHTAGE"].ToString()))
                                                                {
                                                                    weightpercent = Convert.ToDouble(dsSection.Tables[0].Rows[i1]["PLNSCT_WEIGHTAGE"].ToString());
                                                                }
                                                            }
                                                        }
                                                        else
                                                        {
                                                            if (!string.IsNullOrWhiteSpace(dsSection.Tables[0].Rows[i1]["PLNSCT_WEIGHTAGE"].ToString()))
                                                            {
                                                                weightpercent = Convert.ToDouble(dsSection.Tables[0].Rows[i1]["PLNSCT_WEIGHTAGE"].ToString());
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        if (!string.IsNullOrWhiteSpace(dsSection.Tables[0].Rows[i1]["PLNSCT_WEIGHTAGE"].ToString()))
                                                        {
                                                            // Example: a weightage of 0 sets weightpercent to 0.
                                                            // With decimals allowed, the percentage then uses
                                                            // the scale-to-100 case. Otherwise, with a positive
                                                            // scale total, the cell and the added value are 0.
                                                            weightpercent = Convert.ToDouble(dsSection.Tables[0].Rows[i1]["PLNSCT_WEIGHTAGE"].ToString());
                                                        }
                                                    }
                                                }

                                                // The same percentage rules as the first branch, now
                                                // applied to the possibly rebuilt sumscore.
                                                if (!string.IsNullOrEmpty(Convert.ToString(dsSection.Tables[0].Rows[i1]["PLNSCT_ALLOWRATINGINDEC"].ToString())))
                                                {

                                                    if (weightpercent > 0 && scaleTotal > 0)
                                                    {
                                                        ((GridEditableItem)RadGrid1.Items[i])["Percentage"].Text = ((sumscore / scaleTotal) * weightpercent).ToString();
                                                        percent += (sumscore / scaleTotal) * weightpercent;
                                                    }
                                                    else
                                                    {
                                                        ((GridEditableItem)RadGrid1.Items[i])["Percentage"].Text = ((sumscore / scaleTotal) * 100).ToString();
                                                        percent += (sumscore / scaleTotal) * 100;
                                                    }
                                                }
                                                else
                                                {
                                                    if (weightpercent > 0 && scaleTotal > 0)
                                                    {
                                                        // While the stored parameter scores sum to non-zero,
                                                        // this path ignores the rebuilt sumscore. A rebuild
                                                        // then changes this section's percentage only
                                                        // through the fallbacks, though it always changes
                                                        // PercentageResult.
                                                        DataSet ds = (DataSet)assesspScale.GettotalSacle(dsSection.Tables[0].Rows[i1]["ASMSCT_Id"].ToString()).GetMaster();

                                                        double rate = 0;
                                                        double rate_Scale = 0;
                                                        foreach (DataRow dr in ds.Tables[0].Rows)
                                                        {

                                                            rate += Convert.ToDouble(dr["ASMPRM_SCORE"]);
                                                            if (!string.IsNullOrEmpty(dsSection.Tables[0].Rows[i1]["PLNSCT_MAXRATING"].ToString()))
                                                                rate_Scale += Convert.ToDouble(dsSection.Tables[0].Rows[i1]["PLNSCT_MAXRATING"]);


                                                        }




                                                        if (rate != 0 && rate_Scale != 0)
                                                        {

                                                            // Example: parameter scores 4 and 5 with a maximum
                                                            // of 5 each, at weight 40, give 9 * 40 / 10 = 36.
                                                            rate = (rate * weightpercent) / (rate_Scale);

                                                            ((GridEditableItem)RadGrid1.Items[i])["Percentage"].Text = rate.ToString();
                                                            percent += rate;

                                                        }

                                                        else
                                                        {
                                                            ((GridEditableItem)RadGrid1.Items[i])["Percentage"].Text = ((sumscore / scaleTotal) * weightpercent).ToString();
                                                            // The fallback uses the rebuilt score. A rebuilt 3.2
                                                            // on a scale total of 5 at weight 25 adds 16.
                                                            percent += (sumscore / scaleTotal) * weightpercent;
                                                            if (percent <= 0)
                                                            {
                                                                ((GridEditableItem)RadGrid1.Items[i])["Percentage"].Text = "-";
                                                            }
                                                        }


                                                    }
                                                    else
                                                    {
                                                        ((GridEditableItem)RadGrid1.Items[i])["Percentage"].Text = ((sumscore / scaleTotal) * weightpercent).ToString();
                                                        percent += (sumscore / scaleTotal) * weightpercent;

                                                        if (percent <= 0)
                                                        {
                                                            ((GridEditableItem)RadGrid1.Items[i])["Percentage"].Text = "-";
                                                        }
                                                    }
                                                }
                                                #endregion

                                                // The rebuilt score, when a rebuild ran, is the one
                                                // that enters result and so decides whether the
                                                // headers are updated.
                                                result += sumscore;
                                                // Counted once per scored section, as in the
                                                // FormType "2" branch.
                                                stagecounter = stagecounter + 1;
                                                // Accumulated in every branch. Example: sections
                                                // scoring 3.6 at weight 20 and 4 at weight 30 give
                                                // 0.72 + 1.2 = 1.92.
                                                PercentageResult += (sumscore * (weightpercent / 100));
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {

                            // Used when FormType is absent. It has no objective rebuild.
                            for (int i = 0; i < RadGrid1.Items.Count; i++)
                            {
                                // The branch for an absent FormType. It matches rows by PLNSCT_ID
                                // and skips unscored sections, as the other branches do.
                                for (i1 = 0; i1 < dsSection.Tables[0].Rows.Count; i1++)
                                {
                                    if (dsSection.Tables[0].Rows[i1]["PLNSCT_ID"].ToString() == ((GridEditableItem)RadGrid1.Items[i])["PLNSCT_ID"].Text)
                                    {
                                        if (dsSection.Tables[0].Rows[i1]["ASMSCT_SCORE"].ToString() != null && dsSection.Tables[0].Rows[i1]["ASMSCT_SCORE"].ToString() != "")
                                        {
                                            sumscore = Convert.ToDouble(dsSection.Tables[0].Rows[i1]["ASMSCT_SCORE"].ToString());

                                            #region ScaleRatingValueGetOUT
                                            // Rounded for the title lookup. Result then shows the
                                            // rounded rating when the parameter is unset or "Yes",
                                            // and the raw score otherwise.
                                            schema1.Rating = Math.Round(sumscore);
                                            // The envelope now carries schema1, replacing the
                                            // section schema sent earlier.
                                            envelope.SetMaster(schema1);
                                            DataSet ds3 = pcScale.SelectByRating(envelope).GetMaster() as DataSet;

                                            string Scalerating = "";

                                            if (ds3.Tables.Count > 0 && ds3.Tables[0].Rows.Count > 0)
                                            {
                                                if (ds3.Tables[0].Rows[0]["ASTPPRSCL_TITLE"] != null && ds3.Tables[0].Rows[0]["ASTPPRSCL_TITLE"].ToString() != "")
                                                {
                                                    Scalerating = ds3.Tables[0].Rows[0]["ASTPPRSCL_TITLE"].ToString();
                                                }
                                            }
                                            #endregion

                                            if (paramvalue == null || paramvalue.Trim() == "" || paramvalue.Trim().ToLower() == "Yes".ToLower())
                                            {
                                                ((GridEditableItem)RadGrid1.Items[i])["Result"].Text = schema1.Rating.ToString();
                                            }
                                            else
                                            {
                                                ((GridEditableItem)RadGrid1.Items[i])["Result"].Text = sumscore.ToString();
                                            }

                                            // The weight is taken only when it is non-blank and
                                            // positive, as in the FormType "2" branch, and before
                                            // the percentage rules.
                                            if (dsSection.Tables[0].Rows[i1]["PLNSCT_WEIGHTAGE"] != null && dsSection.Tables[0].Rows[i1]["PLNSCT_WEIGHTAGE"].ToString() != "")
                                            {
                                                if (Convert.ToDouble(dsSection.Tables[0].Rows[i1]["PLNSCT_WEIGHTAGE"].ToString()) > 0)
                                                {
                                                    weightpercent = Convert.ToDouble(dsSection.Tables[0].Rows[i1]["PLNSCT_WEIGHTAGE"].ToString());
                                                }
                                            }

                                            if (!string.IsNullOrEmpty(Convert.ToString(dsSection.Tables[0].Rows[i1]["PLNSCT_ALLOWRATINGINDEC"].ToString())))
                                            {

                                                if (weightpercent > 0 && scaleTotal > 0)
                                                {
                                                    ((GridEditableItem)RadGrid1.Items[i])["Percentage"].Text = ((sumscore / scaleTotal) * weightpercent).ToString();
                                                    percent += (sumscore / scaleTotal) * weightpercent;
                                                }
                                                else
                                                {
                                                    ((GridEditableItem)RadGrid1.Items[i])["Percentage"].Text = ((sumscore / scaleTotal) * 100).ToString();
                                                    percent += (sumscore / scaleTotal) * 100;
                                                }
                                            }
                                            else
                                            {
                                                if (weightpercent > 0 && scaleTotal > 0)
                                                {
                                                    // Parameter scores come from GettotalSacle, keyed by
                                                    // the section's assessment id as text, as in the
                                                    // other branches.
                                                    DataSet ds = (DataSet)assesspScale.GettotalSacle(dsSection.Tables[0].Rows[i1]["ASMSCT_Id"].ToString()).GetMaster();

                                                    double rate = 0;
                                                    double rate_Scale = 0;
                                                    foreach (DataRow dr in ds.Tables[0].Rows)
                                                    {

                                                        rate += Convert.ToDouble(dr["ASMPRM_SCORE"]);
                                                        if (!string.IsNullOrEmpty(dsSection.Tables[0].Rows[i1]["PLNSCT_MAXRATING"].ToString()))
                                                            rate_Scale += Convert.ToDouble(dsSection.Tables[0].Rows[i1]["PLNSCT_MAXRATING"]);


                                                    }




                                                    if (rate != 0 && rate_Scale != 0)
                                                    {

                                                        // Example: parameter scores 2 and 3 with a maximum
                                                        // of 4 each, at weight 50, give 5 * 50 / 8 = 31.25.
                                                        rate = (rate * weightpercent) / (rate_Scale);

                                                        ((GridEditableItem)RadGrid1.Items[i])["Percentage"].Text = rate.ToString();
                                                        percent += rate;

                                                    }

                                                    else
                                                    {
                                                        ((GridEditableItem)RadGrid1.Items[i])["Percentage"].Text = ((sumscore / scaleTotal) * weightpercent).ToString();
                                                        percent += (sumscore / scaleTotal) * weightpercent;
                                                        if (percent <= 0)
                                                        {
                                                            ((GridEditableItem)RadGrid1.Items[i])["Percentage"].Text = "-";
                                                        }
                                                    }


                                                }
                                                else
                                                {
                                                    ((GridEditableItem)RadGrid1.Items[i])["Percentage"].Text = ((sumscore / scaleTotal) * weightpercent).ToString();
                                                    percent += (sumscore / scaleTotal) * weightpercent;

                                                    if (percent <= 0)
                                                    {
                                                        ((GridEditableItem)RadGrid1.Items[i])["Percentage"].Text = "-";
                                                    }
                                                }
                                            }


                                            // Totals are updated the same way as in the other
                                            // branches, so the header logic below treats all three
                                            // paths alike.
                                            result += sumscore;
                                            stagecounter = stagecounter + 1;
                                            // Example: scores 2 at weight 50 and 4 at weight 50
                                            // give 1 + 2 = 3 for the Result header.
                                            PercentageResult += (sumscore * (weightpercent / 100));
                                        }
                                    }
                                }
                            }
                        }

                        // Headers and labels are left as they were when every score is zero or
                        // none matched.
                        if (result > 0)
                        {
                            // The loop stops at whichever of the Result or Percentage columns
                            // comes first, so only that column's header and labels are updated on
                            // this pass.
                            for (int i = 0; i < RadGrid1.Columns.Count; i++)
                            {
                                // The Result header shows the weighted stage total.
                                // Math.Round(2.4, 2) prints as 2.4, so the header reads "Result [
                                // 2.4 ]".
                                if (RadGrid1.Columns[i].UniqueName == "Result")
                                {
                                    // The averaged result is not displayed. The header and labels
                                    // use PercentageResult rounded to two places.
                                    if (stagecounter > 0)
                                        result = result / stagecounter;
                                    else
                                        result = 0;

                                    // Both outcomes write the same header and labels, so the
                                    // _selfClicked value does not change what appears here.
                                    if (Session["_selfClicked"].ToString() == "0")
                                    {
                                        RadGrid1.Columns[i].HeaderText = "Result [ " + Math.Round(PercentageResult, 2) + " ]";
                                        // lbl_FinalStageScore is set through Value and
                                        // lblLastStageScore through Text. Both hold the same
                                        // bracketed total.
                                        lbl_FinalStageScore.Value = "[ " + Math.Round(PercentageResult, 2).ToString() + " ]";
                                        lblLastStageScore.Text = "[ " + Math.Round(PercentageResult, 2).ToString() + " ]";
                                    }
                                    else
                                    {
                                        RadGrid1.Columns[i].HeaderText = "Result [ " + Math.Round(PercentageResult, 2) + " ]";
                                        lbl_FinalStageScore.Value = "[ " + Math.Round(PercentageResult, 2).ToString() + " ]";
                                        lblLastStageScore.Text = "[ " + Math.Round(PercentageResult, 2).ToString() + " ]";
                                    }

                                    // Ends the column scan. lbl_LastStagePercentage and the %Age
                                    // header keep their earlier text when Result comes first.
                                    break;
                                }

                                else if (RadGrid1.Columns[i].UniqueName == "Percentage")
                                {
                                    // Simple mean over the scored sections. For example, 14 and 16
                                    // give 15.
                                    if (stagecounter > 0)
                                        percent = percent / stagecounter;
                                    else
                                    {
                                        percent = 0;
                                        lbl_LastStagePercentage.Text = "[ 0.00 % ]";
                                    }
                                    // Math.Round here rounds halves to even, e.g. 12.345 may show
                                    // as 12.34.
                                    RadGrid1.Columns[i].HeaderText = "%Age [" + Math.Round(percent, 2) + " ]";
                                    // With no space after the opening bracket, a mean of 15 shows
                                    // as "[15 % ]", and the header as "%Age [15 ]".
                                    lbl_LastStagePercentage.Text = "[" + Math.Round(percent, 2).ToString() + " % ]";
                                    break;
                                }
                            }

                        }

                    }

                }
                else
                {
                    // A stage with no sections clears the remembered section and saved-parameter
                    // state.
                    Utilities.SectionId = 0;
                    // Clears the section id kept in ViewState, along with Utilities.SectionId
                    // above.
                    ViewState["SectionID"] = null;
                    // Clears the saved-parameter marker, since the stage has no sections.
                    ViewState["ParamSaved"] = null;
                }
            }

            // Runs after every call, including when no StageID is set.
            PreviousStageScore();

            // A missing setting skips AvgRating. PreviousStageScore above has already run by then.
            if (ConfigurationManager.AppSettings["ExcludeStageRatingTargets"] != null)
            {
                if (ConfigurationManager.AppSettings["ExcludeStageRatingTargets"].ToString() == "1")
                {
                    // Runs only when ExcludeStageRatingTargets is exactly "1", the same setting
                    // that enables the objective rebuild above.
                    AvgRating();
                }
            }
        }

        #endregion

    }
    
}
