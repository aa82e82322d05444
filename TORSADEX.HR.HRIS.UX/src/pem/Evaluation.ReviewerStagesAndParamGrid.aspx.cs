/*
 * Adds the Evaluation page's reviewer-stage checks, the copying of earlier-stage ratings into the
 * parameter grid, per-row rating control setup, the parameter save with its stage score, and the
 * tab and section grid handlers. Clicking a stage tab reloads its sections, selects the first one
 * and loads its parameters, saves silently with _bolShowMessage off and sets the redo button.
 * Selecting a section row loads its parameters into grdParam, whose ItemDataBound builds each
 * row's rating inputs from ViewState flags. Plan stage lookups all load the plan named by the p
 * query value, using 0 when p is missing. Errors are mostly shown in lblMessage, cut to 60
 * characters.
 */
using System;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Configuration;

using Telerik.Web.UI;

using AjaxControlToolkit;

using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.ADMIN.CORE;
using TORSADEX.HR.ADMIN.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC;

namespace TORSADEX.HR.HRIS.UX.pem
{
    public partial class Evaluation : BaseClass
    {
        #region "Private Members"

        /// <summary>
        /// Finds the plan stage whose title matches the selected tab text, ignoring case and
        /// surrounding spaces, and returns 1 if its PLNSTG_ISREVIEWER is anything other than empty
        /// or "0". The loop does not stop at a match, so with duplicate titles the last matching
        /// row decides; no match returns 0.
        /// </summary>
        private int CheckStageForReviewer()
        {
            IBLAssessmentPlanStage iblPlanStage = PerformanceBLFactory.GetAssessmentPlaneStage();
            IEnvelope apEnv = new Envelope();
            DataSet dsPlanStage;
            int intEvalStagId = 0;
            int count = 0;
            int isReviewer = 0;
            string strTabTitle = "";

            try
            {
                // A missing or empty p looks up plan 0 rather than failing; a non-numeric value
                // makes Convert.ToInt32 throw.
                if (Request.QueryString["p"] == null || Request.QueryString["p"].ToString() == "")
                {
                    intEvalStagId = 0;
                }
                else
                {
                    intEvalStagId = Convert.ToInt32(Request.QueryString["p"].ToString());
                }

                strTabTitle = tabPlanStage.SelectedTab.Text.Trim();

                if (strTabTitle == null)
                {
                    strTabTitle = "";
                }

                apEnv.SetMaster(intEvalStagId.ToString());
                dsPlanStage = iblPlanStage.GetPlanStageByPlanID(apEnv).GetMaster() as DataSet;

                if (dsPlanStage.Tables.Count > 0)
                {
                    if (dsPlanStage.Tables[0].Rows.Count > 0)
                    {
                        for (count = 0; count <= dsPlanStage.Tables[0].Rows.Count - 1; count++)
                        {
                            if (strTabTitle.Trim().ToLower() == dsPlanStage.Tables[0].Rows[count]["PLNSTG_TITLE"].ToString().ToLower().Trim())
                            {
                                if (dsPlanStage.Tables[0].Rows[count]["PLNSTG_ISREVIEWER"] == null || dsPlanStage.Tables[0].Rows[count]["PLNSTG_ISREVIEWER"].ToString() == "" || dsPlanStage.Tables[0].Rows[count]["PLNSTG_ISREVIEWER"].ToString() == "0")
                                {
                                    isReviewer = 0;
                                }
                                else
                                {
                                    isReviewer = 1;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                // Failures are rethrown as a plain Exception that carries only the original
                // message.
                throw (new Exception(Ex.Message.ToString()));
            }
            return isReviewer;
        }

        /// <summary>
        /// Decides the reviewer flag by plan stage ID instead of tab title, through a
        /// DataTable.Select filter. For ID 17 the filter is PLNSTG_ID = '17' AND PLNSTG_ISREVIEWER
        /// = '1', and Select converts the quoted values to each column's type. Returns 1 when a row
        /// matches, otherwise 0.
        /// </summary>
        private int CheckStageForReviewerByPlnStgID(string _plnstgID)
        {
            IBLAssessmentPlanStage iblPlanStage = PerformanceBLFactory.GetAssessmentPlaneStage();
            IEnvelope apEnv = new Envelope();
            DataSet dsPlanStage;
            int intEvalStagId = 0;
            int isReviewer = 0;
            string strTabTitle = "";

            try
            {
                if (Request.QueryString["p"] == null || Request.QueryString["p"].ToString() == "")
                {
                    intEvalStagId = 0;
                }
                else
                {
                    intEvalStagId = Convert.ToInt32(Request.QueryString["p"].ToString());
                }

                strTabTitle = tabPlanStage.SelectedTab.Text.Trim();

                if (strTabTitle == null)
                {
                    strTabTitle = "";
                }

                apEnv.SetMaster(intEvalStagId.ToString());
                dsPlanStage = iblPlanStage.GetPlanStageByPlanID(apEnv).GetMaster() as DataSet;

                if (dsPlanStage.Tables.Count > 0)
                {
                    if (dsPlanStage.Tables[0].Rows.Count > 0)
                    {
                        DataRow foundRow = dsPlanStage.Tables[0].Select("PLNSTG_ID = '" + _plnstgID + "' AND PLNSTG_ISREVIEWER = '1'").FirstOrDefault();

                        if (foundRow != null)
                        {
                            isReviewer = 1;
                        }
                        else
                        {
                            isReviewer = 0;
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                throw (new Exception(Ex.Message.ToString()));
            }
            return isReviewer;
        }

        /// <summary>
        /// Returns the PLNSTG_ID of the first plan stage, in the order the business layer returned
        /// them, that is not both supervisor level 1 and an interview stage, or 0 when there is
        /// none. CopyRatingFromPreviousStage uses it to choose the earlier stage whose scores a
        /// reviewer starts from.
        /// </summary>
        private int GetSupervisorPlnStgId()
        {
            IBLAssessmentPlanStage iblPlanStage = PerformanceBLFactory.GetAssessmentPlaneStage();
            IEnvelope apEnv = new Envelope();
            DataSet dsPlanStage;
            int intEvalStagId = 0;
            int result = 0;
            string strTabTitle = "";

            try
            {
                if (Request.QueryString["p"] == null || Request.QueryString["p"].ToString() == "")
                {
                    intEvalStagId = 0;
                }
                else
                {
                    intEvalStagId = Convert.ToInt32(Request.QueryString["p"].ToString());
                }

                strTabTitle = tabPlanStage.SelectedTab.Text.Trim();

                if (strTabTitle == null)
                {
                    strTabTitle = "";
                }

                apEnv.SetMaster(intEvalStagId.ToString());
                dsPlanStage = iblPlanStage.GetPlanStageByPlanID(apEnv).GetMaster() as DataSet;

                if (dsPlanStage.Tables.Count > 0)
                {
                    if (dsPlanStage.Tables[0].Rows.Count > 0)
                    {
                        DataRow foundRow = dsPlanStage.Tables[0].Select("NOT (SUPLVL_ID = '1'  AND PLNSTG_ISINTERVIEW = '1')").FirstOrDefault();

                        if (foundRow != null)
                        {
                            result = Convert.ToInt32(foundRow["PLNSTG_ID"].ToString());
                        }
                        else
                        {
                            result = 0;
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                throw (new Exception(Ex.Message.ToString()));
            }
            return result;
        }

        /// <summary>
        /// Pre-fills the parameter grid with the ratings the same section got in the latest earlier
        /// stage and makes the rating inputs editable. It does nothing once the status is Final or
        /// when ViewState lacks AssessmentID or StageID. The source section is found by title
        /// within the stage with the highest PLNSTG_SORTORDER among the scores. Each grid row then
        /// takes the score with the same parameter title in that section.
        /// </summary>
        private void CopyRatingFromPreviousStage(string _CurrSecTitle)
        {
            if (lblCurrentStatus.Text == "Final")
            {
                return;
            }

            IBLAssessment iblAssessment = PerformanceBLFactory.GetAssessment();
            AssessmentSchema _assessmentSchema = new AssessmentSchema();
            IEnvelope _envAssessment = new Envelope();
            int intMaxStgSortOrder = 0;
            int intCurStgAssSctId = 0;

            if (this.ViewState["AssessmentID"] == null || this.ViewState["StageID"] == null || this.ViewState["AssessmentID"].ToString().Trim() == "" || this.ViewState["StageID"].ToString().Trim() == "")
            {

            }
            else
            {

                _assessmentSchema.ID = Convert.ToInt32(this.ViewState["AssessmentID"].ToString());
                _assessmentSchema.StgId = Convert.ToInt32(tabPlanStage.SelectedTab.Value.ToString());

                _envAssessment.SetMaster(_assessmentSchema);

                // Scores from earlier stages of this assessment, looked up by the selected tab's
                // plan stage.
                DataSet dsScore = iblAssessment.GetScoreFromPreviousStage(_envAssessment).GetMaster() as DataSet;

                // When RevAppraiserWeightage is "1" in app settings and the selected stage is a
                // reviewer stage, the scores are narrowed to the stage from GetSupervisorPlnStgId,
                // so the reviewer starts from that stage's ratings rather than the latest one.
                if (System.Configuration.ConfigurationManager.AppSettings["RevAppraiserWeightage"] != null)
                {
                    if (System.Configuration.ConfigurationManager.AppSettings["RevAppraiserWeightage"].ToString() == "1")
                    {
                        if (CheckStageForReviewerByPlnStgID(tabPlanStage.SelectedTab.Value.ToString()) == 1)
                        {
                            DataTable tempTable = new DataTable();
                            int supstgid = GetSupervisorPlnStgId();

                            if (supstgid != 0)
                            {
                                DataRow[] resultDataRow = dsScore.Tables[0].Select("PLNSTG_ID = '" + supstgid + "'");
                                if (resultDataRow != null && resultDataRow.Length > 0)
                                {
                                    // The matching rows are copied into a new table; the original
                                    // first table is removed and the copy added, and AcceptChanges
                                    // marks its rows unchanged.
                                    tempTable = dsScore.Tables[0].Select("PLNSTG_ID = '" + supstgid + "'").CopyToDataTable();
                                    dsScore.Tables.RemoveAt(0);
                                    dsScore.Tables.Add(tempTable);
                                    dsScore.Tables[0].AcceptChanges();
                                }
                            }
                        }
                    }
                }
                
                if (dsScore.Tables.Count > 0)
                {
                    if (dsScore.Tables[0].Rows.Count > 0)
                    {
                        // Compute returns the largest sort order among the scores; with orders 1
                        // and 2 it is 2, so only rows of the stage with order 2 are searched
                        // below.
                        intMaxStgSortOrder = Convert.ToInt32(dsScore.Tables[0].Compute("Max( PLNSTG_SORTORDER )", "").ToString());
                        if (intMaxStgSortOrder >= 1)
                        {
                            for (int count = 0; count <= dsScore.Tables[0].Rows.Count - 1; count++)
                            {
                                // The first row in that latest stage whose section title matches
                                // _CurrSecTitle, ignoring case and spaces, gives the ASMSCT_ID
                                // that every copied score must share; with no match it stays 0.
                                if (_CurrSecTitle.Trim().ToLower() == dsScore.Tables[0].Rows[count]["PLNSCT_TITLE"].ToString().ToLower().Trim()
                                    && intMaxStgSortOrder == Convert.ToInt32(dsScore.Tables[0].Rows[count]["PLNSTG_SORTORDER"].ToString()))
                                {
                                    intCurStgAssSctId = Convert.ToInt32(dsScore.Tables[0].Rows[count]["ASMSCT_ID"].ToString());
                                    break;
                                }
                            }
                        }
                    }
                }

                for (int count = 0; count < grdParam.Items.Count; count++)
                {
                    if (grdParam.Items[count] != null)
                    {
                        GridDataItem item = grdParam.Items[count];

                        DropDownList _dr_Rating = null;
                        RadNumericTextBox _txt_DecimalRating = null;
                        _dr_Rating = (DropDownList)((GridEditableItem)item)["Rating"].FindControl("drpRating");
                        _txt_DecimalRating = (RadNumericTextBox)((GridEditableItem)item)["Rating"].FindControl("txt_DecimalRating");
                        RadNumericTextBox _txt_PrcntRating = ((GridEditableItem)item)["ASTPPRPARM_WEIGHTAGE"].FindControl("txt_PrcntRating") as RadNumericTextBox;

                        // Same visibility rules as EnableDisableParametersControls, but here the
                        // shown input, or the percent box in the percent case, is enabled again
                        // while the status is not Final.
                        if (this.ViewState["ProectParameters"].ToString().Trim().ToLower() == "Yes".ToLower())
                        {
                            _dr_Rating.Enabled = false;
                            _txt_DecimalRating.Enabled = false;
                            _txt_PrcntRating.Enabled = false;

                            if (this.ViewState["DecimalRating"].ToString() == "1" || this.ViewState["PercentRating"].ToString() == "1")
                            {
                                _dr_Rating.Visible = true;
                                _txt_DecimalRating.Visible = false;
                                if (lblCurrentStatus.Text != "Final")
                                    _dr_Rating.Enabled = true;
                            }
                            else
                            {
                                _dr_Rating.Visible = false;
                                _txt_DecimalRating.Visible = true;
                                if (lblCurrentStatus.Text != "Final")
                                    _txt_DecimalRating.Enabled = true;
                            }
                        }
                        else
                        {
                            if (ViewState["PercentRating"] == null || ViewState["PercentRating"].ToString() == "" || ViewState["PercentRating"].ToString() == "&nbsp;")
                            {
                                _txt_PrcntRating.Enabled = false;
                                if (this.ViewState["DecimalRating"].ToString() == "1" || this.ViewState["PercentRating"].ToString() == "1")
                                {
                                    _dr_Rating.Visible = true;
                                    _txt_DecimalRating.Visible = false;
                                    if (lblCurrentStatus.Text != "Final")
                                        _dr_Rating.Enabled = true;
                                }
                                else
                                {
                                    _dr_Rating.Visible = false;
                                    _txt_DecimalRating.Visible = true;
                                    if (lblCurrentStatus.Text != "Final")
                                        _txt_DecimalRating.Enabled = true;
                                }
                            }
                            else
                            {
                                _dr_Rating.Visible = true;
                                _txt_DecimalRating.Visible = false;
                                _dr_Rating.Enabled = false;

                                if (lblCurrentStatus.Text != "Final")
                                    _txt_PrcntRating.Enabled = true;
                            }
                        }

                        int count2 = 0;
                        // Every score row is compared with this grid row, so when several match,
                        // the last one wins; rows with an empty parameter title are never filled.
                        while(count2 <= dsScore.Tables[0].Rows.Count - 1)
                        {
                            if (((GridEditableItem)grdParam.Items[count])["ASTPPRPARM_TITLE"].Text == null || ((GridEditableItem)grdParam.Items[count])["ASTPPRPARM_TITLE"].Text.Trim() == "")
                            {
                            }
                            else if (intCurStgAssSctId == Convert.ToInt32(dsScore.Tables[0].Rows[count2]["ASMSCT_ID"].ToString()) 
                                && ((GridEditableItem)grdParam.Items[count])["ASTPPRPARM_TITLE"].Text.Trim().ToLower()
                                    == dsScore.Tables[0].Rows[count2]["ASTPPRPARM_TITLE"].ToString().Trim().ToLower())
                            {
                                if (dsScore.Tables[0].Rows[count2]["ASMPRM_SCORE"] != null && dsScore.Tables[0].Rows[count2]["ASMPRM_SCORE"].ToString() != "")
                                {
                                    // In dropdown mode the score becomes a whole-number value
                                    // string, so 3.0 selects "3", and a value missing from the
                                    // list throws when set as SelectedValue. Otherwise the decimal
                                    // box gets the score as decimal text.
                                    if (this.ViewState["DecimalRating"].ToString() == "1")
                                    {
                                        _dr_Rating.SelectedValue = Convert.ToInt32(dsScore.Tables[0].Rows[count2]["ASMPRM_SCORE"]).ToString();
                                    }
                                    else
                                    {
                                        _txt_DecimalRating.Text = Convert.ToDecimal(dsScore.Tables[0].Rows[count2]["ASMPRM_SCORE"]).ToString();
                                    }
                                }

                                if (dsScore.Tables[0].Rows[count2]["ASMPRM_PRCNTSCORE"] != null && dsScore.Tables[0].Rows[count2]["ASMPRM_PRCNTSCORE"].ToString() != "")
                                {
                                    _txt_PrcntRating.Text = dsScore.Tables[0].Rows[count2]["ASMPRM_PRCNTSCORE"].ToString();
                                }
                            }
                            count2 = count2 + 1;
                        }
                    }
                }

                // Cleared after copying, so ViewState no longer marks the parameters as saved.
                ViewState["ParamSaved"] = null;

            }
        }

        /// <summary>
        /// True when the login user's employee ID is in the performance admin group, as the
        /// employee group business layer decides.
        /// </summary>
        private bool CheckLoginUserIsInAdminGroup()
        {
            bool isAdminGroup = false;
            IBLEmployeeGroup iblEmployeeGroup = SetupBLFactory.GetEmployeeGroup();

            isAdminGroup = iblEmployeeGroup.IsPerformanceAdminGroup(CommonMethods.UserContext.EmployeeID);

            return isAdminGroup;
        }

        /// <summary>
        /// Reports whether any parameter rows exist for the section in ViewState["SectionID"]; no
        /// tables or no rows give false. SectionID must be set and numeric, or the conversion
        /// throws.
        /// </summary>
        private bool CheckIfRatingsSave()
        {
            IBLAssessmentParam iblAssessmentParam = (IBLAssessmentParam)PerformanceBLFactory.GetAssessmentParam();
            AssessmentParamSchema _assessmentParamSchema = new AssessmentParamSchema();
            IEnvelope _rtgEnvelope = new Envelope();
            _assessmentParamSchema.AssessmentSectionID = Convert.ToInt32(this.ViewState["SectionID"].ToString());
            _rtgEnvelope.SetMaster(_assessmentParamSchema);

            DataSet _ds = (DataSet)iblAssessmentParam.GetAssessmentParamBySectionID(_rtgEnvelope).GetMaster();

            if (_ds.Tables.Count > 0)
            {
                if (_ds.Tables[0].Rows.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Renames the comments grid's ASMCMT_TITLE header to "Comments" when the plan given by the
        /// PlanId query value has PLN_EFFCTVEMONTHFR equal to "2". A missing p makes the first
        /// ToString() throw, and the catch shows that as an error.
        /// </summary>
        private void GetParamHeading()
        {
            try
            {
                if (Request.QueryString["p"].ToString() != null)
                {
                    if (!string.IsNullOrEmpty(Request.QueryString["p"]))
                    {
                        IEnvelope _env = new Envelope();
                        _env.SetMaster(Request.QueryString["PlanId"].ToString());
                        IBLAssessmentPlan plan = PerformanceBLFactory.GetAssessmentPlan();
                        DataSet Ds4 = (DataSet)plan.GetByID(_env).GetMaster();
                        if (Ds4.Tables[0].Rows.Count > 0)
                        {
                            if (Ds4.Tables[0].Rows[0]["PLN_EFFCTVEMONTHFR"].ToString() == "2")
                            {
                                for (int i = 0; i < this.grdComments.Columns.Count; i++)
                                {
                                    if (this.grdComments.Columns[i].UniqueName == "ASMCMT_TITLE")
                                    {
                                        this.grdComments.Columns[i].HeaderText = "Comments";
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                if ((ex.Message.Trim().ToString().Length < 60))
                {
                    Utilities.SetMessage(lblMessage, ex.Message.ToString(), MessageType.Error);
                }
                else
                {
                    Utilities.SetMessage(lblMessage, ex.Message.Substring(0, 60), MessageType.Error);
                }
            }
        }
        #endregion

        /// <summary>
        /// Switching stage tab reloads the new stage's sections, fills them from the target
        /// template, rebinds and recomputes the section result, then selects the first section and
        /// loads its parameters. Both panels are hidden when the stage has no sections.
        /// </summary>
        protected void tabPlanStage_TabClick(object sender, RadTabStripEventArgs e)
        {
            try
            {
                DataSet ds = new DataSet();
                // Cleared before reloading, so no stage ID from the previously selected tab is
                // left in ViewState when the reload starts.
                ViewState["StageID"] = null;
                ds = tabPlanStage.DataSource as DataSet;

                RetrieveAssessmentSections(tabPlanStage.SelectedTab.Value);
                
                LoadSectionFromTargetTemplate();
                RadGrid1.DataBind();
                UpdateSectionResult();

                if (RadGrid1.Items.Count > 0)
                {
                    RetrieveParameterGrid(0);
                    RadGrid1.Items[0].Selected = true;
                    TargetTemplatePanel.Visible = false;
                }
                else
                {
                    TargetTemplatePanel.Visible = false;
                    ParametersPanel.Visible = false;
                }

                // Save runs with messages turned off, and the flag is set back straight after so
                // later saves report normally.
                _bolShowMessage = false;
                Save();
                _bolShowMessage = true;

                // The hidden field records the selected plan stage ID, and that stage's redo tag
                // decides whether the redo button shows.
                hPlanStageId.Value = tabPlanStage.SelectedTab.Value;
                int intPlnStgId = Convert.ToInt32(tabPlanStage.SelectedTab.Value);
                CheckStageHasRedoRight(intPlnStgId);
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                if ((ex.Message.Trim().ToString().Length < 60))
                {
                    Utilities.SetMessage(lblMessage, ex.Message.ToString(), MessageType.Error);
                }
                else
                {
                    Utilities.SetMessage(lblMessage, ex.Message.Substring(0, 60), MessageType.Error);
                }
            }
        }

        protected void Tab_DataBound(object sender, RadTabStripEventArgs e)
        {
        }


        /// <summary>
        /// SelectedIndexes holds strings; the last entry is converted and used to choose whose
        /// parameters load.
        /// </summary>
        protected void RadGrid1_selectedIndexChange(object source, EventArgs e)
        {
            int index = Convert.ToInt32(RadGrid1.SelectedIndexes[RadGrid1.SelectedIndexes.Count - 1]);
            RetrieveParameterGrid(index);
        }


        /// <summary>
        /// Any command raised from a section row loads that row's parameters, whatever the command
        /// name.
        /// </summary>
        protected void RadGrid1_ItemCommand(object source, GridCommandEventArgs e)
        {
            int index = e.Item.ItemIndex;
            RetrieveParameterGrid(index);
        }

        /// <summary>
        /// Prepares each parameter row as it binds. In dropdown mode (DecimalRating or
        /// PercentRating "1") it loads the paper scale, rounds each scale to a whole number, adds a
        /// zero-valued placeholder, sorts by scale and selects "0". Otherwise the decimal box
        /// starts at "0.00". Visibility and enablement then follow the rules of
        /// EnableDisableParametersControls, except that unprotected inputs stay enabled.
        /// </summary>
        protected void grdParam_ItemDataBound(object sender, GridItemEventArgs e)
        {
            try
            {
                if (e.Item is GridDataItem)
                {

                    GridDataItem item = (GridDataItem)e.Item;

                    DataView _dataView = new DataView();
                    RadNumericTextBox _txt_DecimalRating = null;
                    DropDownList _dr_Rating = null;

                    RadNumericTextBox _txt_PrcntRating = ((GridEditableItem)item)["ASTPPRPARM_WEIGHTAGE"].FindControl("txt_PrcntRating") as RadNumericTextBox;

                    _txt_DecimalRating = (RadNumericTextBox)((GridEditableItem)item)["Rating"].FindControl("txt_DecimalRating");
                    _dr_Rating = (DropDownList)((GridEditableItem)item)["Rating"].FindControl("drpRating");

                    if (ViewState["DecimalRating"].ToString() == "1" || ViewState["PercentRating"].ToString() == "1")
                    {
                        IBLAssessmentPaperScale _iblAssessmentPaperScale = PerformanceBLFactory.GetAssessmentPaperScale();
                        // The scale is loaded again through the business layer for every data row
                        // and kept in the _parameter field.
                        _parameter = (DataSet)_iblAssessmentPaperScale.GetAll(RecordStatus.All).GetMaster();
                        for (int j = 0; j < _parameter.Tables[0].Rows.Count; j++)
                        {
                            // Math.Round to 0 places rounds half to even: 2.6 becomes 3 and 2.5
                            // becomes 2, so the values match whole-number strings such as "3".
                            _parameter.Tables[0].Rows[j]["ASTPPRSCL_SCALE"] = Convert.ToInt32(Math.Round(Convert.ToDecimal(_parameter.Tables[0].Rows[j]["ASTPPRSCL_SCALE"]), 0));
                        }

                            // The placeholder reads "--Select--" only when a FormType other than
                            // "2" is given; FormType "2" or no FormType gives "Dont Know (0)".
                            // Rows.Add(1) puts 1 in the row's first column, and only the scale and
                            // title are set after it.
                            if (Request.QueryString["FormType"] != null)
                            {
                                if (Request.QueryString["FormType"].ToString() != "2")
                                {
                                    _parameter.Tables[0].Rows.Add(1);

                                    _parameter.Tables[0].Rows[_parameter.Tables[0].Rows.Count - 1]["ASTPPRSCL_SCALE"] = 0;
                                    _parameter.Tables[0].Rows[_parameter.Tables[0].Rows.Count - 1]["ASTPPRSCL_TITLE"] = "--Select--";
                                }
                                else
                                {
                                    _parameter.Tables[0].Rows.Add(1);

                                    _parameter.Tables[0].Rows[_parameter.Tables[0].Rows.Count - 1]["ASTPPRSCL_SCALE"] = 0;
                                    _parameter.Tables[0].Rows[_parameter.Tables[0].Rows.Count - 1]["ASTPPRSCL_TITLE"] = "Dont Know (0)";
                                }
                            }
                            else
                            {
                                    _parameter.Tables[0].Rows.Add(1);

                                    _parameter.Tables[0].Rows[_parameter.Tables[0].Rows.Count - 1]["ASTPPRSCL_SCALE"] = 0;
                                    _parameter.Tables[0].Rows[_parameter.Tables[0].Rows.Count - 1]["ASTPPRSCL_TITLE"] = "Dont Know (0)";
                            }

                        _dataView = _parameter.Tables[0].DefaultView;
                        // Sorting by scale puts the 0 placeholder ahead of any positive scale
                        // values, and selecting "0" makes it the default choice.
                        _dataView.Sort = "ASTPPRSCL_SCALE";

                        _dr_Rating.Items.Clear();
                        _dr_Rating.DataValueField = "ASTPPRSCL_SCALE";
                        _dr_Rating.DataTextField = "ASTPPRSCL_TITLE";
                        _dr_Rating.DataSource = _dataView;
                        _dr_Rating.DataBind();
                        _dr_Rating.SelectedValue = "0";
                    }
                    else
                    {
                        _txt_DecimalRating.Text = "0.00";
                    }

                    // Both inputs start hidden, and the rules below make exactly one of them
                    // visible.
                    _dr_Rating.Visible = false;
                    _txt_DecimalRating.Visible = false;
                    if (ViewState["ProectParameters"].ToString().Trim().ToLower() == "Yes".ToLower())
                    {
                        if (ViewState["DecimalRating"].ToString() == "1" || ViewState["PercentRating"].ToString() == "1")
                        {
                            _dr_Rating.Visible = true;
                            _txt_DecimalRating.Visible = false;
                        }
                        else
                        {
                            _dr_Rating.Visible = false;
                            _txt_DecimalRating.Visible = true;
                        }

                        _dr_Rating.Enabled = false;
                        _txt_DecimalRating.Enabled = false;
                        _txt_PrcntRating.Enabled = false;
                    }
                    else
                    {
                        // Unprotected: with no percent rating the percent box is locked and one
                        // rating input is shown enabled; with a percent rating the dropdown is
                        // shown locked and the percent box is the editable input.
                        if (ViewState["PercentRating"] == null || ViewState["PercentRating"].ToString() == "" || ViewState["PercentRating"].ToString()=="&nbsp;")
                        {
                            _txt_PrcntRating.Enabled = false;
                            if (ViewState["DecimalRating"].ToString() == "1" || Convert.ToString(ViewState["PercentRating"]) == "1")
                            {
                                _dr_Rating.Visible = true;
                                _txt_DecimalRating.Visible = false;
                            }
                            else
                            {
                                _dr_Rating.Visible = false;
                                _txt_DecimalRating.Visible = true;
                            }
                        }
                        else
                        {
                            _dr_Rating.Visible = true;
                            _txt_DecimalRating.Visible = false;
                            _dr_Rating.Enabled = false;
                            _txt_PrcntRating.Enabled = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                if ((ex.Message.Trim().ToString().Length < 60))
                {
                    Utilities.SetMessage(lblMessage, ex.Message.ToString(), MessageType.Error);
                }
                else
                {
                    Utilities.SetMessage(lblMessage, ex.Message.Substring(0, 60), MessageType.Error);
                }
            }
        }

        protected void grdParam_DataBound(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Saves the selected section's ratings and stores the stage's total score, doing nothing
        /// when either the save or submit button is disabled. While the target template panel
        /// shows, the click only loads sections from the template and switches to the parameters
        /// panel, which counts as a successful save. Afterwards the selected tab's sections are
        /// always reloaded and the result recomputed.
        /// </summary>
        protected void btnSaveParam_Click(object sender, EventArgs e)
        {


            IBLAssessmentStage _stage = PerformanceBLFactory.GetAssessmentStage();
            IBLAssessmentSection AssSection = PerformanceBLFactory.GetAssessmentSection();

            IEnvelope _env = new Envelope();
            AssessmentSectionSchema _assessmentSection = new AssessmentSectionSchema();
            AssessmentStageSchema _assessmentStage = new AssessmentStageSchema();

            int intResult = 0;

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

                    intResult = 1;
                }
                else
                {
                    if (ViewState["SectionID"] != null && ViewState["SectionID"].ToString().Trim() != "")
                    {
                                intResult = SaveParameters();

                                // SaveParameters returns -5 when a rating exceeds
                                // Session["MaxRating"]; the message names that limit, and the
                                // method stops before any score is stored.
                                if (intResult == -5)
                                {
                                    imgsuccess.Visible = false;
                                    imgerror.Visible = true;
                                    Utilities.SetMessage(lblMessage, "Rating can't be more than " + Session["MaxRating"].ToString(), MessageType.Error);
                                    return;
                                }
                        
                        _assessmentSection.StageID = Convert.ToInt32(ViewState["StageID"].ToString()); 
                        _env.SetMaster(_assessmentSection);
                        
                        // The stage score defaults to the total from the business layer and is
                        // replaced below by the figure shown in lbl_FinalStageScore when that
                        // holds one.
                        _assessmentStage.Score = AssSection.GetTotalScore(_env);

                        string FinalScore = string.Empty;

                        if (lbl_FinalStageScore.Value.Length > 0)
                        {
                            // startIndex points one past the "[", at the space. For "Total [ 3.75
                            // ]" it is 7 and endIndex is 12, so the substring " 3.75" converts to
                            // 3.75. Because one is added to IndexOf, startIndex is 0 when "[ " is
                            // absent, and a value with no " ]", such as "3.5", is used whole.
                            int startIndex = lbl_FinalStageScore.Value.ToString().IndexOf("[ ") + 1;
                            int endIndex = lbl_FinalStageScore.Value.ToString().IndexOf(" ]", startIndex);

                            if (startIndex < 0)
                            {
                            }
                            else if (endIndex < 0)
                            {
                                FinalScore = lbl_FinalStageScore.Value.ToString();
                            }
                            else
                            {
                                FinalScore = lbl_FinalStageScore.Value.ToString().Substring(startIndex, (endIndex - startIndex));
                            }
                        }

                        if (!string.IsNullOrWhiteSpace(FinalScore))
                            _assessmentStage.Score = Convert.ToDouble(FinalScore);

                        _assessmentStage.ID = Convert.ToInt32(ViewState["StageID"].ToString());
                        // Status is set to an empty string; score and ID are the only other values
                        // set on the schema.
                        _assessmentStage.Status = "";

                        _env.SetMaster(_assessmentStage);

                        _stage.Edit(_env);

                    }
                }
                
                // Any result other than 1, including 0 when no section is selected, is reported as
                // a zero rating.
                if (intResult == 1)
                {
                    imgsuccess.Visible = true;
                    imgerror.Visible = false;
                    Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Success);
                    btnSubmit.Enabled = true;
                }
                else
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    Utilities.SetMessage(lblMessage, "Rating cant be zero", MessageType.Error);                    
                }

                RetrieveAssessmentSections(tabPlanStage.SelectedTab.Value);
                RadGrid1.DataBind();
                UpdateSectionResult();
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                if ((ex.Message.Trim().ToString().Length < 60))
                {
                    Utilities.SetMessage(lblMessage, ex.Message.ToString(), MessageType.Error);
                }
                else
                {
                    Utilities.SetMessage(lblMessage, ex.Message.Substring(0, 60), MessageType.Error);
                }
            }
        }

        /// <summary>
        /// Opens the summary page for the saved assessment in a separate 800 by 600 window named
        /// welcome; before ViewState holds an assessment ID, it asks the user to save first.
        /// </summary>
        protected void btnSummaryNegative_Click(object sender, EventArgs e)
        {
            if (this.ViewState["AssessmentID"] == null)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, "Please Save Assessment first", MessageType.Error);
            }
            else
            {
                try
                {
                    Response.Write("<script>window.open('Summary.aspx?a=" + this.ViewState["AssessmentID"].ToString() + "','welcome','width=800,height=600,menubar=no,status=no,location=no,toolbar=no,scrollbars=yes');</script>");
                    
                }
                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;

                    if ((ex.Message.Trim().ToString().Length < 60))
                    {
                        Utilities.SetMessage(lblMessage, ex.Message.ToString(), MessageType.Error);
                    }
                    else
                    {
                        Utilities.SetMessage(lblMessage, ex.Message.Substring(0, 60), MessageType.Error);
                    }
                }
            }
        }

    }
}
