/*
 * Loads one evaluation plan section's rating settings and saved parameter scores into the page,
 * binds the assessment's comments, and decides which editing controls a stage allows. Data comes
 * from the query string (c, p, Year), the selected tabPlanStage tab and the clicked RadGrid1 row.
 * It is fetched through PerformanceBLFactory objects, each given a schema wrapped in an Envelope
 * and returning a DataSet from GetMaster. Results are kept in ViewState keys (SectionID,
 * PercentRating, DecimalRating, ParamSaved, StageID, PlanStageID, ProectParameters) and Session
 * keys (MaxRating, _selfClicked, _reviewerClicked). Final reads ViewState["SectionID"], and
 * LoadSavedStage and RetrieveComments act on ViewState["AssessmentID"], so those values must be in
 * place before the calls.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC;
using Telerik.Web.UI;

namespace TORSADEX.HR.HRIS.UX.pem
{
    public partial class Evaluation : BaseClass
    {
        #region Private Functions
        /// <summary>
        /// Returns true when the selected stage's rating mode has exactly one of the three section
        /// flags set to "1" and at least one saved parameter in the current section carries a
        /// score. It returns false otherwise. The mode comes from the stage's section rows and the
        /// scores from ViewState["SectionID"], so the two lookups can describe different sections.
        /// </summary>
        private bool Final()
        {
            IBLAssessment loObj = PerformanceBLFactory.GetAssessment();
            // The selected tab's Value must parse as an integer plan stage ID. Row 0 of the
            // returned table is read without a count check, so the stage must have at least one
            // section row.
            DataSet loDataSet = (DataSet)loObj.GetByPlanStageId(Convert.ToInt32(tabPlanStage.SelectedTab.Value)).GetMaster();
            bool _temp = false;
            AssessmentParamSchema loAssessmentParamSchema = new AssessmentParamSchema();
            IBLAssessmentParam loIBL = (IBLAssessmentParam)PerformanceBLFactory.GetAssessmentParam();
            IEnvelope _envelope = new Envelope();
            // ViewState["SectionID"] must already hold an integer string, because ToString on a
            // missing entry throws before any flag is checked.
            loAssessmentParamSchema.AssessmentSectionID = Convert.ToInt32(ViewState["SectionID"].ToString());
            _envelope.SetMaster(loAssessmentParamSchema);
            DataSet loDataSetAssessmentParamStage = (DataSet)loIBL.GetAssessmentParamBySectionID(_envelope).GetMaster();
            DataRow dr;
            // The branches below differ only in which combination of the three section flags they
            // accept, of the stage's first section and then, when it has more than one, of its second.
            // When none matches, the method returns false without looking at any scores.
            if (loDataSet.Tables[0].Rows[0]["PLNSCT_TNARATE_DECIMAL"].ToString() == "1" && loDataSet.Tables[0].Rows[0]["PLNSCT_ALLOWRATINGINDEC"].ToString() != "1" && loDataSet.Tables[0].Rows[0]["PLNSCT_PRCNTRATING"].ToString() != "1")
            {
                if (loDataSetAssessmentParamStage.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow drParameter in loDataSetAssessmentParamStage.Tables[0].Rows)
                    {
                        dr = drParameter;
                        // Scores are compared as text, so only the exact strings "0" and "0.00"
                        // count as unscored. A score of 2.5 marks the section as scored.
                        if (dr["ASMPRM_SCORE"].ToString() != "0" && dr["ASMPRM_SCORE"].ToString() != "0.00" && dr["ASMPRM_SCORE"].ToString() != null)
                        {
                            // The loop does not stop at the first scored row. Once any row sets
                            // the result to true, it stays true.
                            _temp = true;
                        }
                    }
                }
            }
            else if (loDataSet.Tables[0].Rows[0]["PLNSCT_TNARATE_DECIMAL"].ToString() != "1" && loDataSet.Tables[0].Rows[0]["PLNSCT_ALLOWRATINGINDEC"].ToString() != "1" && loDataSet.Tables[0].Rows[0]["PLNSCT_PRCNTRATING"].ToString() == "1")
            {
                if (loDataSetAssessmentParamStage.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow drParameter in loDataSetAssessmentParamStage.Tables[0].Rows)
                    {
                        dr = drParameter;
                        if (dr["ASMPRM_SCORE"].ToString() != "0" && dr["ASMPRM_SCORE"].ToString() != "0.00" && dr["ASMPRM_SCORE"].ToString() != null)
                        {
                            _temp = true;
                        }
                    }
                }
            }
            else if (loDataSet.Tables[0].Rows[0]["PLNSCT_TNARATE_DECIMAL"].ToString() != "1" && loDataSet.Tables[0].Rows[0]["PLNSCT_ALLOWRATINGINDEC"].ToString() == "1" && loDataSet.Tables[0].Rows[0]["PLNSCT_PRCNTRATING"].ToString() != "1")
            {
                if (loDataSetAssessmentParamStage.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow drParameter in loDataSetAssessmentParamStage.Tables[0].Rows)
                    {
                        dr = drParameter;
                        if (dr["ASMPRM_SCORE"].ToString() != "0" && dr["ASMPRM_SCORE"].ToString() != "0.00" && dr["ASMPRM_SCORE"].ToString() != null)
                        {
                            _temp = true;
                        }
                    }
                }
            }
            else if (loDataSet.Tables[0].Rows.Count > 1 && loDataSet.Tables[0].Rows[1]["PLNSCT_TNARATE_DECIMAL"].ToString() == "1" && loDataSet.Tables[0].Rows[1]["PLNSCT_ALLOWRATINGINDEC"].ToString() != "1" && loDataSet.Tables[0].Rows[1]["PLNSCT_PRCNTRATING"].ToString() != "1")
            {
                // Reached only when row 0 fits none of the three single-flag patterns, for example
                // row 0 with both TNARATE_DECIMAL and PRCNTRATING set to "1". Then row 1's flags
                // decide.
                if (loDataSetAssessmentParamStage.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow drParameter in loDataSetAssessmentParamStage.Tables[0].Rows)
                    {
                        dr = drParameter;
                        if (dr["ASMPRM_SCORE"].ToString() != "0" && dr["ASMPRM_SCORE"].ToString() != "0.00" && dr["ASMPRM_SCORE"].ToString() != null)
                        {
                            _temp = true;
                        }
                    }
                }
            }
            else if (loDataSet.Tables[0].Rows.Count > 1 && loDataSet.Tables[0].Rows[1]["PLNSCT_TNARATE_DECIMAL"].ToString() != "1" && loDataSet.Tables[0].Rows[1]["PLNSCT_ALLOWRATINGINDEC"].ToString() != "1" && loDataSet.Tables[0].Rows[1]["PLNSCT_PRCNTRATING"].ToString() == "1")
            {
                if (loDataSetAssessmentParamStage.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow drParameter in loDataSetAssessmentParamStage.Tables[0].Rows)
                    {
                        dr = drParameter;
                        if (dr["ASMPRM_SCORE"].ToString() != "0" && dr["ASMPRM_SCORE"].ToString() != "0.00" && dr["ASMPRM_SCORE"].ToString() != null)
                        {
                            _temp = true;
                        }
                    }
                }
            }
            else if (loDataSet.Tables[0].Rows.Count > 1 && loDataSet.Tables[0].Rows[1]["PLNSCT_TNARATE_DECIMAL"].ToString() != "1" && loDataSet.Tables[0].Rows[1]["PLNSCT_ALLOWRATINGINDEC"].ToString() == "1" && loDataSet.Tables[0].Rows[1]["PLNSCT_PRCNTRATING"].ToString() != "1")
            {
                if (loDataSetAssessmentParamStage.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow drParameter in loDataSetAssessmentParamStage.Tables[0].Rows)
                    {
                        dr = drParameter;
                        if (dr["ASMPRM_SCORE"].ToString() != "0" && dr["ASMPRM_SCORE"].ToString() != "0.00" && dr["ASMPRM_SCORE"].ToString() != null)
                        {
                            _temp = true;
                        }
                    }
                }
            }
            // Stays false when no branch matched, when the section has no parameter rows, or when
            // every score reads "0" or "0.00".
            return _temp;
        }
        /// <summary>
        /// Shows the section in row _ItemIndex of RadGrid1. ENTREF_ID "1" or "3" routes to a
        /// target-definition user control. Any other value fills grdParam with this section's
        /// parameters, restores saved scores, and falls back to CopyRatingFromPreviousStage when
        /// nothing non-zero is saved. The row's rating flags are recorded in Session and ViewState
        /// along the way. Failures inside the try block show a shortened message in lblMessage
        /// instead of propagating.
        /// </summary>
        private void RetrieveParameterGrid(int _ItemIndex)
        {
            string _empID = "";
            string _strYear = "";
            string _sectionNameVariable = "";
            string _SectionID = "0";
            int _SelfStage;
            int _IsRating = 0;
            int _MultiReview;
            int _ReviewerStage = 0;
            double _SelfSectionScore = 0;
            double _SelfSectionPrcnt = 0;
            // These reads run before the try block, so an exception here reaches the caller rather
            // than lblMessage.
            _empID = Request.QueryString["c"].ToString();
            _strYear = Request.QueryString["Year"];
            _SelfStage = CheckStageForSelfAssessment();
            _MultiReview = CheckStageMultiReviews();
            Session["_selfClicked"] = _SelfStage.ToString();
            if (_SelfStage == 0)
            {
                // The reviewer check runs only when the stage is not a self-assessment stage.
                // Otherwise _ReviewerStage stays 0 and _reviewerClicked is stored as "0".
                _ReviewerStage = CheckStageForReviewer();
            }
            Session["_reviewerClicked"] = _ReviewerStage.ToString();
            try
            {
                // The section title is kept for CopyRatingFromPreviousStage, which is given this
                // title in each of its fallback cases below.
                _sectionNameVariable = ((GridEditableItem)RadGrid1.Items[_ItemIndex])["PLNSCT_TITLE"].Text.ToString().Trim();
                // Empty grid cells render as "&nbsp;", so that text is treated the same as a blank
                // value. A blank maximum rating is stored as "0".
                if (((GridEditableItem)RadGrid1.Items[_ItemIndex])["PLNSCT_MAXRATING"].Text == null || ((GridEditableItem)RadGrid1.Items[_ItemIndex])["PLNSCT_MAXRATING"].Text.Trim() == "" || ((GridEditableItem)RadGrid1.Items[_ItemIndex])["PLNSCT_MAXRATING"].Text.Trim() == "&nbsp;")
                {
                    Session["MaxRating"] = "0";
                }
                else
                {
                    Session["MaxRating"] = ((GridEditableItem)RadGrid1.Items[_ItemIndex])["PLNSCT_MAXRATING"].Text.Trim();
                }
                if (((GridEditableItem)RadGrid1.Items[_ItemIndex])["PLNSCT_PRCNTRATING"].Text == null || ((GridEditableItem)RadGrid1.Items[_ItemIndex])["PLNSCT_PRCNTRATING"].Text.Trim() == "" || ((GridEditableItem)RadGrid1.Items[_ItemIndex])["PLNSCT_PRCNTRATING"].Text.Trim() == "&nbsp;")
                {
                    // An empty string here means no percent rating. Any other non-blank cell text
                    // stores "1", and the score-restore step tests that value.
                    ViewState["PercentRating"] = "";
                }
                else
                {
                    ViewState["PercentRating"] = "1";
                }
                // Initializing the Rating Values
                if (((GridEditableItem)RadGrid1.Items[_ItemIndex])["PLNSCT_ALLOWRATINGINDEC"].Text == null || ((GridEditableItem)RadGrid1.Items[_ItemIndex])["PLNSCT_ALLOWRATINGINDEC"].Text.ToString().Trim() == "" || ((GridEditableItem)RadGrid1.Items[_ItemIndex])["PLNSCT_ALLOWRATINGINDEC"].Text.ToString().Trim() == "&nbsp;" || ((GridEditableItem)RadGrid1.Items[_ItemIndex])["PLNSCT_ALLOWRATINGINDEC"].Text.ToString().Trim() == "0")
                {
                    // A cell of "0" is treated like a blank one. _IsRating selects whether saved
                    // scores go to the drpRating dropdown (1) or the txt_DecimalRating box (0),
                    // and it is passed to the target controls.
                    _IsRating = 0;
                    ViewState["DecimalRating"] = "0";
                }
                else
                {
                    _IsRating = 1;
                    ViewState["DecimalRating"] = "1";
                }

                if (((GridEditableItem)RadGrid1.Items[_ItemIndex])["PLNSCT_TNARATE_DECIMAL"].Text == null || ((GridEditableItem)RadGrid1.Items[_ItemIndex])["PLNSCT_TNARATE_DECIMAL"].Text.ToString().Trim() == "" || ((GridEditableItem)RadGrid1.Items[_ItemIndex])["PLNSCT_TNARATE_DECIMAL"].Text.ToString().Trim() == "&nbsp;" || ((GridEditableItem)RadGrid1.Items[_ItemIndex])["PLNSCT_TNARATE_DECIMAL"].Text.ToString().Trim() == "0")
                {
                    // The same blank-or-"0" rule applies, so the stored flag is always "0" or "1".
                    ViewState["PLNSCT_TNARATE_DECIMAL"] = "0";
                }
                else
                {
                    ViewState["PLNSCT_TNARATE_DECIMAL"] = "1";
                }

                // For ENTREF_ID "1" the target template panel is shown and the parameter grid
                // hidden.
                if (((GridEditableItem)RadGrid1.Items[_ItemIndex])["ENTREF_ID"].Text == "1")
                {
                    if (!(TargetTemplatePanel.Visible))
                    {
                        TargetTemplatePanel.Visible = true;
                    }
                    ParametersPanel.Visible = false;
                    // Only one target control is refreshed. DefineTargetUserControl1 takes
                    // priority when visible, and it alone receives the plan ID from query
                    // parameter p and the multi-review value.
                    if (DefineTargetUserControl1.Visible == true)
                    {
                        // SetValues runs before Retrieve so the control loads data for this
                        // employee, year and stage.
                        DefineTargetUserControl1.SetValues(_empID, _strYear, _SelfStage, "Current", _IsRating, Convert.ToInt32(Request.QueryString["p"].ToString()), _MultiReview);
                        DefineTargetUserControl1.Retrieve();
                    }
                    else if (this.DefineTargetUCddw.Visible == true)
                    {
                        DefineTargetUCddw.SetValues(_empID, _strYear, _SelfStage, "Current", _IsRating);
                        DefineTargetUCddw.Retrieve();
                    }
                    // For ENTREF_ID "1" the title is the requested year itself.
                    Utilities.Title = _strYear;
                }
                else if (((GridEditableItem)RadGrid1.Items[_ItemIndex])["ENTREF_ID"].Text == "3")
                {
                    if (!(TargetTemplatePanel.Visible))
                    {
                        TargetTemplatePanel.Visible = false;
                    }
                    ParametersPanel.Visible = false;
                    if (DefineTargetUserControl1.Visible == true)
                    {
                        DefineTargetUserControl1.SetValues(_empID, _strYear, _SelfStage, "Current", _IsRating, Convert.ToInt32(Request.QueryString["p"].ToString()), _MultiReview);
                        DefineTargetUserControl1.Retrieve();
                    }
                    else if (this.DefineTargetUCddw.Visible == true)
                    {
                        DefineTargetUCddw.SetValues(_empID, _strYear, _SelfStage, "Current", _IsRating);
                        DefineTargetUCddw.Retrieve();
                    }
                    // For ENTREF_ID "3" the title is the year after the requested one. A
                    // non-numeric Year throws here and is reported through the catch block.
                    Utilities.Title = (Convert.ToInt32(_strYear) + 1).ToString();
                }
                else
                {
                    // Every other ENTREF_ID uses the parameter grid path.
                    TargetTemplatePanel.Visible = false;
                    ParametersPanel.Visible = true;
                    IEnvelope _envelope = new Envelope();
                    // ParamSaved is cleared first, so it reads "Saved" only when saved parameter
                    // rows are found below.
                    ViewState["ParamSaved"] = null;
                    GetSelectedSectionID(((GridEditableItem)RadGrid1.Items[_ItemIndex])["PLNSCT_ID"].Text);
                    if (ViewState["SectionID"] != null && ViewState["SectionID"].ToString().Trim() != "")
                    {
                        // When no section ID is in ViewState, "0" is passed to RetrieveParameter.
                        _SectionID = ViewState["SectionID"].ToString().Trim();
                    }
                    ViewState["PlanSectionID"] = ((GridEditableItem)RadGrid1.Items[_ItemIndex])["PLNSCT_ID"].Text;
                    // This runs before the restore loop, which walks grdParam.Items and so works
                    // on whatever rows grdParam holds after this call.
                    RetrieveParameter(((GridEditableItem)RadGrid1.Items[_ItemIndex])["PLNSCT_ID"].Text.ToString(), _SectionID);

                    if (ViewState["SectionID"] != null && ViewState["SectionID"].ToString().Trim() != "")
                    {
                        IBLAssessmentParam loIBL = (IBLAssessmentParam)PerformanceBLFactory.GetAssessmentParam();
                        AssessmentParamSchema loAssessmentParamSchema = new AssessmentParamSchema();
                        loAssessmentParamSchema.AssessmentSectionID = Convert.ToInt32(ViewState["SectionID"].ToString());
                        _envelope.SetMaster(loAssessmentParamSchema);
                        DataSet loDataSet = (DataSet)loIBL.GetAssessmentParamBySectionID(_envelope).GetMaster();
                        if (loDataSet.Tables.Count > 0 && loDataSet.Tables[0].Rows.Count > 0)
                        {
                            // ParamSaved becomes "Saved" whenever rows exist, even when all their
                            // scores are zero and the previous stage's ratings are copied instead.
                            ViewState["ParamSaved"] = "Saved";
                            // Blank score cells are skipped. Every other value must convert to a
                            // double, or the catch block reports the error.
                            for (int j = 0; j <= (loDataSet.Tables[0].Rows.Count - 1); j++)
                            {
                                if (loDataSet.Tables[0].Rows[j]["ASMPRM_Score"] != null && loDataSet.Tables[0].Rows[j]["ASMPRM_Score"].ToString() != "")
                                {
                                    _SelfSectionScore += Convert.ToDouble(loDataSet.Tables[0].Rows[j]["ASMPRM_Score"].ToString());
                                }
                                if (loDataSet.Tables[0].Rows[j]["ASMPRM_PRCNTSCORE"] != null && loDataSet.Tables[0].Rows[j]["ASMPRM_PRCNTSCORE"].ToString() != "")
                                {
                                    _SelfSectionPrcnt += Convert.ToDouble(loDataSet.Tables[0].Rows[j]["ASMPRM_PRCNTSCORE"].ToString());
                                }
                            }
                            // Saved values are restored only when some score or percentage is
                            // positive. Two rows scored 0 with blank percentages total 0 and 0, so
                            // the previous stage's ratings are copied instead.
                            if (_SelfSectionScore > 0 || _SelfSectionPrcnt > 0)
                            {
                                for (int i = 0; i <= grdParam.Items.Count - 1; i++)
                                {
                                    if (grdParam.Items[i] != null)
                                    {
                                        GridDataItem _EntItem = grdParam.Items[i];
                                        DropDownList _drpRat = (DropDownList)((GridEditableItem)_EntItem)["Rating"].FindControl("drpRating");
                                        RadNumericTextBox _PrcntRating = ((GridEditableItem)_EntItem)["ASTPPRPARM_WEIGHTAGE"].FindControl("txt_PrcntRating") as RadNumericTextBox;
                                        for (int j = 0; j <= (loDataSet.Tables[0].Rows.Count - 1); j++)
                                        {
                                            // Grid rows and saved rows are matched by
                                            // AstPprParm_Id parsed as an integer on both sides.
                                            // Saved rows with no matching grid row are ignored.
                                            if (Convert.ToInt32(((GridEditableItem)grdParam.Items[i])["AstPprParm_Id"].Text) == Convert.ToInt32(loDataSet.Tables[0].Rows[j]["AstPprParm_Id"].ToString().ToLower()))
                                            {
                                                // The dropdown is used when decimal ratings are
                                                // allowed or the section uses percent rating.
                                                // Otherwise the decimal text box is used.
                                                if (_IsRating == 1 || ViewState["PercentRating"].ToString() == "1")
                                                {
                                                    _drpRat = (DropDownList)((GridEditableItem)_EntItem)["Rating"].FindControl("drpRating");
                                                    // The score is converted to integer text so it can
                                                    // match a dropdown item value.
                                                    _drpRat.SelectedValue = Convert.ToInt32(loDataSet.Tables[0].Rows[j]["ASMPRM_Score"]).ToString();
                                                }
                                                else
                                                {
                                                    RadNumericTextBox _txt = (RadNumericTextBox)((GridEditableItem)_EntItem)["Rating"].FindControl("txt_DecimalRating");
                                                    _txt.Text = Convert.ToDecimal(loDataSet.Tables[0].Rows[j]["ASMPRM_Score"]).ToString();
                                                }
                                                // A saved percentage is written only when it is
                                                // greater than zero, so a zero or blank value leaves
                                                // txt_PrcntRating as it is.
                                                if (loDataSet.Tables[0].Rows[j]["ASMPRM_PRCNTSCORE"] != null && loDataSet.Tables[0].Rows[j]["ASMPRM_PRCNTSCORE"].ToString() != "" && Convert.ToDouble(loDataSet.Tables[0].Rows[j]["ASMPRM_PRCNTSCORE"]) > 0)
                                                {
                                                    _PrcntRating.Text = loDataSet.Tables[0].Rows[j]["ASMPRM_PRCNTSCORE"].ToString();
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Saved rows exist but every score and percentage totals zero.
                                CopyRatingFromPreviousStage(_sectionNameVariable);
                            }
                        }
                        else
                        {
                            // The section ID is set, but no saved parameter rows came back.
                            CopyRatingFromPreviousStage(_sectionNameVariable);
                        }
                    }
                    else
                    {
                        // There is no section ID, so nothing can have been saved for this section.
                        CopyRatingFromPreviousStage(_sectionNameVariable);
                    }
                }
            }
            catch (Exception Ex)
            {
                // The error icon replaces the success icon. Messages of 60 or more characters are
                // cut to their first 60, so a 75-character message shows only 60.
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                if (Ex.Message.Trim().ToString().Length < 60)
                {
                    Utilities.SetMessage(lblMessage, Ex.Message.ToString(), MessageType.Error);
                }
                else
                {
                    Utilities.SetMessage(lblMessage, Ex.Message.Substring(0, 60), MessageType.Error);
                }
            }
        }
        #endregion
        #region Public Functions
        /// <summary>
        /// Binds grdComments to the comments of the assessment in ViewState["AssessmentID"], or of
        /// assessment "0" when none is stored. It always returns 1.
        /// </summary>
        public int RetrieveComments()
        {
            IBLAssessmentComments loIBL = PerformanceBLFactory.GetAssessmentComments();
            IEnvelope _envelope = new Envelope();
            AssessmentCommentsSchema loAssessmentCommentsSchema = new AssessmentCommentsSchema();
            loAssessmentCommentsSchema.AssessmentID = this.ViewState["AssessmentID"] == null ? "0" : this.ViewState["AssessmentID"].ToString();
            _envelope.SetMaster(loAssessmentCommentsSchema);
            DataSet loDataSet = (DataSet)loIBL.GetCommentByAsmntID(_envelope).GetMaster();
            grdComments.DataSource = loDataSet;
            grdComments.DataBind();
            return 1;
        }
        /// <summary>
        /// Sets the stage status label and enables or locks editing for plan stage _plnStageID. The
        /// outcome depends on the stage's saved status, the admin-group check, the GetAssessor
        /// result, whether the previous stage is still pending or drafted, and whether the stage is
        /// comment-only. ViewState["ProectParameters"] is set to "Yes" whenever the parameters are
        /// locked.
        /// </summary>
        private void LoadSavedStage(string _plnStageID)
        {
            // Without an AssessmentID in ViewState the method changes nothing.
            if (this.ViewState["AssessmentID"] != null)
            {
                IBLAssessment loIBL = PerformanceBLFactory.GetAssessment();
                IBLAssessmentStage loAssessmentStage = PerformanceBLFactory.GetAssessmentStage();
                AssessmentSchema loAssessmentSchema = new AssessmentSchema();
                AssessmentStageSchema loAssessmentStageSchema = new AssessmentStageSchema();
                IEnvelope _envelope = new Envelope();
                IEnvelope _envelope1 = new Envelope();
                DataSet loDataSetStgandStatus = new DataSet();
                string _pln = "";
                string _plnStatus = "";
                string _prvStageStatus = "";
                int _index = 0;
                int _RtrnCode = 0;
                try
                {
                    // The default is "No", so paths that unlock editing, or that leave it unset,
                    // end with "No".
                    this.ViewState["ProectParameters"] = "No";
                    loAssessmentSchema.EmployID = Request.QueryString["c"].ToString();
                    loAssessmentSchema.PlanID = Convert.ToInt32(Request.QueryString["p"].ToString());
                    loAssessmentSchema.AssessmentYear = Request.QueryString["Year"];
                    _envelope.SetMaster(loAssessmentSchema);
                    // Previous-stage statuses are looked up by employee (c), plan (p) and year.
                    loDataSetStgandStatus = loIBL.GetStatusFromPreviousStage(_envelope).GetMaster() as DataSet;
                    _pln = tabPlanStage.SelectedTab.Text.Trim();
                    if (_pln == null)
                    {
                        _pln = "";
                    }
                    // This finds the row whose PLNSTG_TITLE matches the selected tab text,
                    // ignoring case, and records the status of the row just before it. If no title
                    // matches, _index ends at the row count with an empty previous status. With 3
                    // rows and no match, _index is 3, which later counts as "previous stage not
                    // finalized".
                    for (_index = 0; _index <= (loDataSetStgandStatus.Tables[0].Rows.Count - 1); _index++)
                    {
                        if (loDataSetStgandStatus.Tables[0].Rows[_index]["PLNSTG_TITLE"] == null || loDataSetStgandStatus.Tables[0].Rows[_index]["PLNSTG_TITLE"].ToString().Trim() == "")
                        {
                            _plnStatus = "";
                        }
                        else
                        {
                            _plnStatus = loDataSetStgandStatus.Tables[0].Rows[_index]["PLNSTG_TITLE"].ToString().Trim();
                        }
                        if (_pln.Trim().ToLower() == _plnStatus.Trim().ToLower())
                        {
                            if (_index > 0)
                            {
                                // The first stage (_index 0) has no previous stage, so its
                                // previous status stays empty and the later check also requires
                                // _index > 0.
                                _prvStageStatus = loDataSetStgandStatus.Tables[0].Rows[_index - 1]["ASMSTG_STATUS"].ToString().Trim();
                            }
                            break;
                        }
                    }
                    // A return code of -1 or -2 locks editing in both the saved-stage and
                    // unsaved-stage branches below.
                    _RtrnCode = GetAssessor(tabPlanStage.SelectedTab.Value);

                    loAssessmentStageSchema.AssessmentID = Convert.ToInt32(this.ViewState["AssessmentID"].ToString());
                    loAssessmentStageSchema.PlanStageID = Convert.ToInt32(_plnStageID.ToString());
                    _envelope1.SetMaster(loAssessmentStageSchema);
                    // A returned row means this stage was saved before for this assessment.
                    DataSet loDataSet = (DataSet)loAssessmentStage.GetStageByAssessmentNPlanStageID(_envelope1).GetMaster();

                    // "Pending" is shown until a saved status replaces it.
                    lblCurrentStatus.Text = "Pending";
                    if (loDataSet.Tables.Count > 0 && loDataSet.Tables[0].Rows.Count > 0)
                    {
                        this.ViewState["StageID"] = loDataSet.Tables[0].Rows[0]["ASMSTG_ID"].ToString();
                        ViewState["PlanStageID"] = loDataSet.Tables[0].Rows[0]["PLNSTG_ID"].ToString();
                        if (loDataSet.Tables[0].Rows[0]["ASMSTG_STATUS"] == null || loDataSet.Tables[0].Rows[0]["ASMSTG_STATUS"].ToString() == "")
                        {
                            lblCurrentStatus.Text = "Pending";
                        }
                        else
                        {
                            lblCurrentStatus.Text = loDataSet.Tables[0].Rows[0]["ASMSTG_STATUS"].ToString();
                        }

                        // Status text is compared trimmed and case-insensitively. A final stage
                        // stays editable only for users in the admin group.
                        if (loDataSet.Tables[0].Rows[0]["ASMSTG_STATUS"].ToString().Trim().ToLower() == "final")
                        {
                            if (CheckLoginUserIsInAdminGroup())
                            {
                                this.ViewState["ProectParameters"] = "No";
                                TargetTemplatePanel.Enabled = true;
                                btnSaveEvaluation.Enabled = true;
                                btnSubmit.Enabled = true;

                            }
                            else
                            {
                                this.ViewState["ProectParameters"] = "Yes";
                                TargetTemplatePanel.Enabled = false;
                                btnSaveEvaluation.Enabled = false;
                                btnSubmit.Enabled = false;
                            }
                        }
                        else if (loDataSet.Tables[0].Rows[0]["ASMSTG_STATUS"].ToString().Trim().ToLower() == "cancle")
                        {
                            // A "cancle" status locks everything, including the stage tab strip,
                            // so the user cannot switch stages.
                            this.ViewState["ProectParameters"] = "Yes";
                            TargetTemplatePanel.Enabled = false;
                            btnSaveEvaluation.Enabled = false;
                            btnSubmit.Enabled = false;
                            tabPlanStage.Enabled = false;
                        }
                        else
                        {
                            // Assessor codes -1 and -2 are checked before the previous-stage rule.
                            if (_RtrnCode == -1 || _RtrnCode == -2)
                            {
                                this.ViewState["ProectParameters"] = "Yes";
                                TargetTemplatePanel.Enabled = false;
                                btnSaveEvaluation.Enabled = false;
                                btnSubmit.Enabled = false;
                            }
                            else if ((_prvStageStatus == null || _prvStageStatus.Trim() == "" || _prvStageStatus.Trim().ToLower() == ("Pending").ToLower() || _prvStageStatus.Trim().ToLower() == ("Drafted").ToLower()) && _index > 0)
                            {
                                // The previous stage is blank, pending or drafted, so this stage
                                // is locked and the reason is shown as an error with both icons
                                // hidden.
                                this.ViewState["ProectParameters"] = "Yes";
                                TargetTemplatePanel.Enabled = false;
                                btnSaveEvaluation.Enabled = false;
                                btnSubmit.Enabled = false;
                                imgsuccess.Visible = false;
                                imgerror.Visible = false;
                                Utilities.SetMessage(lblMessage, "Editing is possible after finalization of previous stage", MessageType.Error);
                            }
                            else
                            {
                                // A comment-only stage disables only grdParam and leaves the save
                                // and submit buttons in their current state.
                                if (CheckStageIsCommentOnly(Convert.ToInt32(tabPlanStage.SelectedTab.Value)) == 1)
                                {
                                    grdParam.Enabled = false;
                                    this.ViewState["ProectParameters"] = "No";
                                    TargetTemplatePanel.Enabled = true;
                                }
                                else
                                {
                                    // This is the fully editable case. It is the only branch that
                                    // also shows pnlSummary.
                                    this.ViewState["ProectParameters"] = "No";
                                    TargetTemplatePanel.Enabled = true;
                                    btnSaveEvaluation.Enabled = true;
                                    btnSubmit.Enabled = true;
                                    pnlSummary.Visible = true;
                                    grdParam.Enabled = true;
                                }
                            }
                        }
                    }
                    else
                    {
                        // With no saved stage row, the same checks apply with different control
                        // states.
                        if (_RtrnCode == -1 || _RtrnCode == -2)
                        {
                            this.ViewState["ProectParameters"] = "Yes";
                            TargetTemplatePanel.Enabled = false;
                            btnSaveEvaluation.Enabled = false;
                            btnSubmit.Enabled = false;
                        }
                        else if ((_prvStageStatus == null || _prvStageStatus.Trim() == "" || _prvStageStatus.Trim().ToLower() == ("Pending").ToLower() || _prvStageStatus.Trim().ToLower() == ("Drafted").ToLower()) && _index > 0)
                        {
                            // Unlike the saved-stage case, the target panel stays enabled and the
                            // notice appears with the success icon and MessageType.Success.
                            this.ViewState["ProectParameters"] = "Yes";
                            TargetTemplatePanel.Enabled = true;
                            btnSaveEvaluation.Enabled = false;
                            btnSubmit.Enabled = false;
                            imgsuccess.Visible = true;
                            imgerror.Visible = false;
                            Utilities.SetMessage(lblMessage, "Editing is possible after finalization of previous stage", MessageType.Success);
                        }
                        else
                        {
                            if (CheckStageIsCommentOnly(Convert.ToInt32(tabPlanStage.SelectedTab.Value)) == 1)
                            {
                                grdParam.Enabled = false;
                                this.ViewState["ProectParameters"] = "No";
                                TargetTemplatePanel.Enabled = true;
                            }
                            else
                            {
                                // StageID is cleared because no stage row exists for this
                                // assessment yet.
                                this.ViewState["StageID"] = null;
                                this.ViewState["ProectParameters"] = "No";
                                TargetTemplatePanel.Enabled = true;
                                btnSaveEvaluation.Enabled = true;
                                btnSubmit.Enabled = true;
                            }
                        }
                    }
                    // This block runs after the branches above, so its settings take precedence. A
                    // final stage ends with save, submit and grdParam disabled even in the
                    // admin-group case, while the target panel remains enabled.
                    if (loDataSet.Tables.Count > 0 && loDataSet.Tables[0].Rows.Count > 0)
                    {
                        this.ViewState["StageID"] = loDataSet.Tables[0].Rows[0]["ASMSTG_ID"].ToString();
                        ViewState["PlanStageID"] = loDataSet.Tables[0].Rows[0]["PLNSTG_ID"].ToString();
                        if (loDataSet.Tables[0].Rows[0]["ASMSTG_STATUS"] == null || loDataSet.Tables[0].Rows[0]["ASMSTG_STATUS"].ToString() == "")
                        {
                            lblCurrentStatus.Text = "Pending";
                            // A saved stage with a blank status re-enables grdParam, including for
                            // a comment-only stage that the branch above disabled.
                            grdParam.Enabled = true;
                        }
                        else
                        {
                            lblCurrentStatus.Text = loDataSet.Tables[0].Rows[0]["ASMSTG_STATUS"].ToString();
                        }
                        if (loDataSet.Tables[0].Rows[0]["ASMSTG_STATUS"].ToString().Trim().ToLower() == "final")
                        {
                            TargetTemplatePanel.Enabled = true;
                            btnSaveEvaluation.Enabled = false;
                            btnSubmit.Enabled = false;
                            grdParam.Enabled = false;
                        }
                    }

                }
                catch (Exception Ex)
                {
                    // Any failure is rethrown as a plain Exception carrying only the trimmed
                    // message, so callers see the text but not the original exception type.
                    throw new Exception(Ex.Message.ToString().Trim());
                }
            }
        }
        #endregion
    }
}
