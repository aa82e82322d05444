/*
 * Saves an evaluation from the Evaluation page. Save creates an assessment record when ViewState
 * holds none, then a stage record, each with an ID one above the current maximum, and then calls
 * SaveSections to record the selected plan section and its rating average. SaveParameters writes
 * one parameter row for each grdParam row under ViewState["SectionID"], inserting or editing by
 * paper parameter ID, and then updates that section's average. The methods share state through the
 * ViewState keys AssessmentID, StageID, SectionID, DecimalRating and PercentRating and the Session
 * key MaxRating. Save, SaveSections and SaveParameters catch their exceptions and show the message
 * on lblMessage with imgerror visible.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Telerik.Web.UI;
using Microsoft.Practices.EnterpriseLibrary.Data;

using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC;


using TORSADEX.HR.HRIS.CORE;
using System.Data.SqlClient;


using System.Data.OracleClient;


namespace TORSADEX.HR.HRIS.UX.pem
{
public partial class Evaluation : BaseClass
{	
	
	#region private procedures

    /// <summary>
    /// Sets ViewState["SectionID"] to the assessment section stored for the current stage and the
    /// given plan section, or to null when there is no stage or no match. A plan section ID that is
    /// not numeric makes Convert.ToInt32 throw, and this method does not catch it.
    /// </summary>
    private void GetSelectedSectionID(string _planeSectionID)
    {
        if (ViewState["StageID"] != null)
        {
            IBLAssessmentSection _iBLAssessmentSection = PerformanceBLFactory.GetAssessmentSection();
            AssessmentSectionSchema _assessmentSectionSchema = new AssessmentSectionSchema();
            IEnvelope _iEnvelope = new Envelope();
            _assessmentSectionSchema.StageID = Convert.ToInt32(ViewState["StageID"].ToString());
            _assessmentSectionSchema.PlaneSectionID = Convert.ToInt32(_planeSectionID);
            _iEnvelope.SetMaster(_assessmentSectionSchema);
            DataSet _dtSection = (DataSet)_iBLAssessmentSection.GetSectionByStageNPlanSectionID(_iEnvelope).GetMaster();
            // With several matching rows, only the first row's ASMSCT_ID is kept.
            if (_dtSection.Tables[0].Rows.Count > 0)
            {
                ViewState["SectionID"] = _dtSection.Tables[0].Rows[0]["ASMSCT_ID"].ToString();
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
    /// Builds the lookup criteria from the candidate, plan stage and plan section held in Utilities
    /// and the "Year" query string, and returns the business layer's integer result unchanged.
    /// </summary>
    private int GetSectionByCandidateAndPlanStage()
    {
        IBLAssessmentSection _iBLAssessmentSection =  PerformanceBLFactory.GetAssessmentSection();
        CriteriaSchema  _criteriaSchema = new CriteriaSchema();
        IEnvelope _iEnvelope= new Envelope();

        _criteriaSchema.CandidateId = Utilities.CandidateId;
        // PlnStgId must hold an integer string or Convert throws. The year, by contrast, is passed
        // on as the raw query-string text.
        _criteriaSchema.PlanStageId = Convert.ToInt32(Utilities.PlnStgId) ;
        _criteriaSchema.PlanSectionId = Utilities.PlnSctId; 
        _criteriaSchema.YearId = Request.QueryString["Year"]; 
        _iEnvelope.SetMaster(_criteriaSchema);
        return _iBLAssessmentSection.GetSectionByCandidateId(_iEnvelope);
    }

    /// <summary>
    /// Returns the business layer's score for the current candidate. The _SelfAssess flag travels
    /// in the schema's ID field, and the year comes from Utilities.Title, which must parse as an
    /// integer.
    /// </summary>
    private double GetObjectiveScoreByEmpID(int _SelfAssess)
    {
        IBLAssessmentSection _iBLAssessmentSection = PerformanceBLFactory.GetAssessmentSection();		

		IEnvelope _iEnvelope = new Envelope();		
		ObjectivesSchema _objSchema = new ObjectivesSchema();
		
		_objSchema.EmployeeID = Utilities.CandidateId;
		_objSchema.Year = Convert.ToInt32(Utilities.Title);
        _objSchema.ID = _SelfAssess;
        _iEnvelope.SetMaster(_objSchema);		
        return _iBLAssessmentSection.GetScoreByEmployeeId(_iEnvelope);
    }

    private void Save()
    {
        // If either button is disabled, nothing is saved and no message is shown.
        if (btnSaveEvaluation.Enabled == false || btnSubmit.Enabled == false)
            return;

        try
        {
            // When the target-template panel is visible, sections come from the template and the
            // assessment and stage creation below is skipped.
            if (TargetTemplatePanel.Visible == true)
            {
                LoadSectionFromTargetTemplate();
                RadGrid1.DataBind();
                UpdateSectionResult();
            }
            else
            {
                IBLAssessment _iBLAssessment = PerformanceBLFactory.GetAssessment();
                IBLAssessmentStage _iBLAssessmentStage = PerformanceBLFactory.GetAssessmentStage();
                IBLModule _iBLModule = SetupBLFactory.GetModule();
                AssessmentSchema _assessmentSchema = new AssessmentSchema();
                AssessmentStageSchema _assessmentStageSchema = new AssessmentStageSchema();
                IEnvelope _iEnvelopeAssessMnt = new Envelope();
                IEnvelope _iEnvelopeAstmtStage = new Envelope();
                // An assessment is created only when none is known yet, either missing or "0".
                // Later saves reuse the ID kept in ViewState.
                if (ViewState["AssessmentID"] == null || ViewState["AssessmentID"].ToString() == "0")
                {
                    // Looks up the module whose nature is "PRFM". Its MODULE_ID becomes the
                    // assessment's module, and an empty result or blank ID aborts the save through
                    // the catch below.
                    _iEnvelopeAssessMnt.SetMaster("PRFM");
                    DataSet dt = _iBLModule.GetByNature(_iEnvelopeAssessMnt).GetMaster() as DataSet;
                    int Modid;
                    if (dt.Tables[0].Rows.Count > 0)
                    {
                        if (dt.Tables[0].Rows[0]["MODULE_ID"] != null && dt.Tables[0].Rows[0]["MODULE_ID"].ToString() != "")
                            Modid = Convert.ToInt32(dt.Tables[0].Rows[0]["MODULE_ID"].ToString());
                        else
                            throw new Exception("Module not available");

                    }
                    else
                        throw new Exception("Module not available");

                    // The new ID is the current maximum plus one, read before the insert.
                    ViewState["AssessmentID"] = _iBLAssessment.GetMaxID() + 1;
                    _assessmentSchema.ID = Convert.ToInt32(ViewState["AssessmentID"].ToString());
                    _assessmentSchema.ModuleID = Modid;
                    // The "p", "c" and "Year" query-string values are required here. A missing one
                    // makes ToString throw, and the catch below reports it.
                    _assessmentSchema.PlanID =Convert.ToInt32(Request.QueryString["p"].ToString());
                    _assessmentSchema.EmployID = Request.QueryString["c"].ToString();
                    _assessmentSchema.AssessmentYear = Request.QueryString["Year"].ToString();
                    _assessmentSchema.AssessmentDate = System.DateTime.Today;
                    _assessmentSchema.AssessmentStatus = "Pending";
                    _assessmentSchema.User = "";
                    // The code is "000" followed by the ID, so ID 42 gives "00042".
                    _assessmentSchema.AssessmentCode = "000" + ViewState["AssessmentID"].ToString();
                    _assessmentSchema.CompanyCode = Utilities.GetCurrentCompanyID().ToString();
                    _assessmentSchema.DepartmentCode = "";
                    _iEnvelopeAstmtStage.SetMaster(_assessmentSchema);
                    // If the insert reports 0 rows, the ID is cleared, so the next Save goes
                    // through the creation branch again.
                    if (_iBLAssessment.Insert(_iEnvelopeAstmtStage) == 0) ViewState["AssessmentID"] = null;
                }

                if (ViewState["AssessmentID"] != null && ViewState["AssessmentID"].ToString() != "0")
                {
                    // A stage is created once per assessment on this page. Its plan stage is the
                    // value of the selected tab, and it starts as "Drafted" with zero score and
                    // weightage.
                    if (ViewState["StageID"] == null)
                    {
                        ViewState["StageID"] = _iBLAssessmentStage.GetMaxID() + 1;
                        _assessmentStageSchema.ID = Convert.ToInt32(ViewState["StageID"].ToString());
                        _assessmentStageSchema.AssessmentID = Convert.ToInt32(ViewState["AssessmentID"].ToString());
                        _assessmentStageSchema.PlanStageID = Convert.ToInt32(tabPlanStage.SelectedTab.Value);
                        _assessmentStageSchema.DateInitiated = System.DateTime.Today;
                        _assessmentStageSchema.Score = 0.0;
                        _assessmentStageSchema.Weightage = 0.0;
                        _assessmentStageSchema.Status = "Drafted";
                        _assessmentStageSchema.User = "";
                        _assessmentStageSchema.CompanyID = Utilities.GetCurrentCompanyID();
                        _assessmentStageSchema.User = "";
                        // A missing or blank assessor is stored as an empty string.
                        if (ViewState["AssessorID"] == null || ViewState["AssessorID"].ToString().Trim() == "")
                        {
                            _assessmentStageSchema.AssessorID = "";
                        }
                        else
                        {
                            _assessmentStageSchema.AssessorID = ViewState["AssessorID"].ToString();
                        }
                        _iEnvelopeAstmtStage.SetMaster(_assessmentStageSchema);
                        // A failed insert clears StageID, which also stops SaveSections from
                        // running below.
                        if (_iBLAssessmentStage.Insert(_iEnvelopeAstmtStage) == 0) ViewState["StageID"] = null;
                    }
                    if (ViewState["StageID"] != null)
                    {
                        // SaveSections catches its own exceptions, so its failures show their
                        // message there and never reach the catch below.
                        SaveSections();
                    }
                }
            }


        }
        catch (Exception ex)
        {
            imgsuccess.Visible = false;
            imgerror.Visible = true;
            // Messages of 60 or more characters after trimming are cut to their first 60
            // characters.
            if (ex.Message.Trim().ToString().Length >= 60)
            {
                TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, ex.Message.Substring(0, 60), MessageType.Error);

            }
            else
            {
                TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, ex.Message.ToString(), MessageType.Error);
            }
        }

    }

    /// <summary>
    /// Creates the section record for the selected RadGrid1 row when ViewState has no SectionID,
    /// then calls SaveOrUpdateSection for every RadGrid1 row. It returns the result of the last
    /// call made, or 0 when there is no stage, the grid is empty or an exception is caught.
    /// </summary>
    private int SaveSections()
    {
        IBLAssessmentSection _iBLAssessmentSection = PerformanceBLFactory.GetAssessmentSection();
        AssessmentSectionSchema _assessmentSectionSchema = new AssessmentSectionSchema();
        IEnvelope _iEnvelopeAstmtSection = new Envelope();
        int ret = 0;
        double wt = 0;
        double actualScore = 0;
        double sumratings = 0;
        double sumweightage = 0;
        try
        {
            if (ViewState["StageID"] != null)
            {
                if (RadGrid1.Items.Count <= 0)
                {
                    return 0;
                }


                // An existing SectionID skips creation and goes straight to the per-row update
                // loop.
                if (ViewState["SectionID"] == null)
                {
                    ViewState["SectionID"] = _iBLAssessmentSection.GetMaxID() + 1;
                    _assessmentSectionSchema.ID = Convert.ToInt32(ViewState["SectionID"].ToString());

                    // A blank cell, a rendered "&nbsp;" or a non-positive value gives a weighting
                    // of 0. Text that is not a number makes Convert throw and ends up in the
                    // catch.
                    if (RadGrid1.SelectedItems[0].Cells[3].Text == null || RadGrid1.SelectedItems[0].Cells[3].Text.ToString() == "" ||
                        RadGrid1.SelectedItems[0].Cells[3].Text.ToString() == "&nbsp;" || Convert.ToDouble(RadGrid1.SelectedItems[0].Cells[3].Text.ToString()) <= 0.0)
                    {
                        // Weightage comes from column 3 of the first selected row, and the plan
                        // section from column 6 of that row.
                        _assessmentSectionSchema.Weightage = 0.0;
                    }
                    else
                    {
                        _assessmentSectionSchema.Weightage = Convert.ToDouble(RadGrid1.SelectedItems[0].Cells[3].Text);
                    }

                    _assessmentSectionSchema.StageID = Convert.ToInt32(ViewState["StageID"].ToString());
                    _assessmentSectionSchema.PlaneSectionID = Convert.ToInt32(RadGrid1.SelectedItems[0].Cells[6].Text);
                    _assessmentSectionSchema.User = "";
                    
                    // Sums every grdParam rating. When DecimalRating is "1" the drpRating dropdown
                    // is read, otherwise the txt_DecimalRating box. Each value is cut to an
                    // integer first, so 3.7 counts as 3.
                    for (int i = 0; i < grdParam.Items.Count; i++)
                    {
                        if (grdParam.Items[i] != null)
                        {
                            GridDataItem item = grdParam.Items[i];
                            if (this.ViewState["DecimalRating"].ToString() == "1")
                            {
                                DropDownList dr = (DropDownList)item["Rating"].FindControl("drpRating");
                                sumratings = sumratings + (int)double.Parse(dr.SelectedValue);
                            }
                            else
                            {
                                RadNumericTextBox txt = (RadNumericTextBox)item["Rating"].FindControl("txt_DecimalRating");
                                sumratings = sumratings + (int)double.Parse(txt.Text);
                            }


                        }
                    }
                    // The last assignment decides the stored value: the plain mean of the
                    // truncated ratings. For example, 4, 3.6 and 5 give (4+3+5)/3 = 4. The
                    // weighted figures computed before it are not stored.
                    if (sumratings > 0)
                    {
                        actualScore = Convert.ToDouble(sumratings / (double)grdParam.Items.Count);
                        sumweightage = _assessmentSectionSchema.Weightage / (double)grdParam.Items.Count;
                        wt = sumweightage * actualScore;
                        wt = (wt * (double)grdParam.Items.Count) / 5;
                         wt = sumratings / (double)grdParam.Items.Count;
                    }
                    _assessmentSectionSchema.AvgRating = wt;
                    _assessmentSectionSchema.CompanyID = Utilities.GetCurrentCompanyID();
                    _iEnvelopeAstmtSection.SetMaster(_assessmentSectionSchema);
                    ret = _iBLAssessmentSection.Insert(_iEnvelopeAstmtSection);
                    // A failed insert clears SectionID, so a later call tries to create the
                    // section again.
                    if (ret == 0)
                    {
                        ViewState["SectionID"] = null;
                    }
                }

                // One schema object is reused for all rows. Only PlaneSectionID changes per row,
                // read from column 6, which must be numeric.
                AssessmentSectionSchema _schema = new AssessmentSectionSchema();
                _schema.StageID = Convert.ToInt32(ViewState["StageID"].ToString());
                _schema.CompanyID = Utilities.GetCurrentCompanyID();
                for (int i = 0; i <= this.RadGrid1.Items.Count - 1; i++)
                {
                    _schema.PlaneSectionID = Convert.ToInt32(this.RadGrid1.Items[i].Cells[6].Text.ToString());
                    _iEnvelopeAstmtSection.SetMaster(_schema);
                    ret = _iBLAssessmentSection.SaveOrUpdateSection(_iEnvelopeAstmtSection);
                }
            }
        }
        catch (Exception ex)
        {
            imgsuccess.Visible = false;
            imgerror.Visible = true;
             // Prefers the text from GetExceptionMessage and falls back to the raw exception
             // message when that returns null.
             string _errMsg = Utilities.GetExceptionMessage(ex.Message);
            if (_errMsg != null ) 

                TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, _errMsg , MessageType.Error);
            else
                TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
        }
        return ret;
    }

    /// <summary>
    /// Only assigns the plan sections of the given stage as the grid's data source. The grid shows
    /// them once it is bound.
    /// </summary>
    private void BindAssessmentSection(string _stageID)
    {
        IBLAssessmentPlanSection _iBLSection = PerformanceBLFactory.GetAssesmentPlanSection();
        IEnvelope _iEnvelope = new Envelope();
        _iEnvelope.SetMaster(_stageID);
        DataSet _ds = (DataSet)_iBLSection.GetPlanSectionByStageID(_iEnvelope).GetMaster();
        RadGrid1.DataSource = _ds;
    }

    /// <summary>
    /// Returns the section-update result when at least the last row was written, -5 when a typed
    /// rating exceeds MaxRating, and 0 otherwise. Rows written before an early return or an
    /// exception stay saved.
    /// </summary>
    private int SaveParameters()
    {
        IBLAssessmentSection _iBLAssessmentSection = PerformanceBLFactory.GetAssessmentSection();
        IBLAssessmentParam _iBLAstmtParam = (IBLAssessmentParam)PerformanceBLFactory.GetAssessmentParam();
        IBLAssessmentPaperScale _iBLAstmtPprScal = PerformanceBLFactory.GetAssessmentPaperScale();
        AssessmentParamSchema _assessmentParamSchema = new AssessmentParamSchema();
        AssessmentSectionSchema _assessmentSectionSchema = new AssessmentSectionSchema();
        IEnvelope _iEnvelopeAstmtParam = new Envelope();
        int retParam = 0;
        int iRow = 0;
        int show = -1;
        int intPprrParamID = 0;
        int intTotalParamCnt = 0;
        double Avg = 0;
        double j=0;
        double r=0;
        double sum = 0;
        double MaxRating=0;

        try
        {
            #region set common values

            //check existing data
            _assessmentParamSchema.AssessmentSectionID = Convert.ToInt32(ViewState["SectionID"].ToString());
            _iEnvelopeAstmtParam.SetMaster(_assessmentParamSchema);
            DataSet _dsExisting = (DataSet)_iBLAstmtParam.GetAssessmentParamBySectionID(_iEnvelopeAstmtParam).GetMaster();
            // The scale total count comes back for the same envelope. It is the divisor for
            // dropdown percentages and the multiplier for percent-entered scores.
            intTotalParamCnt = _iBLAstmtPprScal.ScaleTotalCount(_iEnvelopeAstmtParam);
             // Defaults to 1 when the session has no maximum rating.
             MaxRating = Session["MaxRating"] == null ? 1 :Convert.ToInt32(Session["MaxRating"]);
            #endregion
            //Create each record
            for (iRow = 0; iRow < grdParam.Items.Count; iRow++)
            {
                if (grdParam.Items[iRow] != null)
                {
                    GridDataItem item = grdParam.Items[iRow];
                    DropDownList drpCol0 = null;
                    RadNumericTextBox txt = null;
                    // The dropdown is read when either DecimalRating or PercentRating is "1".
                    // Otherwise the typed rating box is read, and it must be non-empty and no
                    // greater than MaxRating.
                    if (this.ViewState["DecimalRating"].ToString() == "1" || Convert.ToString(this.ViewState["PercentRating"])=="1")
                    {
                            drpCol0 = (DropDownList)item["Rating"].FindControl("drpRating");
                    }
                    else
                    {
                            txt = (RadNumericTextBox)item["Rating"].FindControl("txt_DecimalRating");

                        if (!string.IsNullOrEmpty(txt.Text))
                        {
                            if (System.Convert.ToDecimal(txt.Text) > System.Convert.ToDecimal(Session["MaxRating"] ?? 1))
                                return -5;
                            Convert.ToDouble(txt.Text);
                        }
                        else
                            throw new Exception("Rating cant be zero");
                    }
                    RadNumericTextBox txt_prerntRating = item["ASTPPRPARM_WEIGHTAGE"].FindControl("txt_PrcntRating") as RadNumericTextBox;

                    // The paper parameter ID of the row is the key that matches it to an existing
                    // saved parameter.
                    intPprrParamID = System.Convert.ToInt32(((GridEditableItem)grdParam.Items[iRow])["AstPprParm_Id"].Text.ToString());

                    //exists?
                    if (_dsExisting.Tables.Count > 0 && _dsExisting.Tables[0].Rows.Count > 0)
                    {
                        //find index
                        _dsExisting.Tables[0].DefaultView.Sort = "ASTPPRPARM_ID";
                        // Find works on the sorted ASTPPRPARM_ID view and returns -1 when there is
                        // no match, which leads to an insert below.
                        show = _dsExisting.Tables[0].DefaultView.Find(intPprrParamID);
                    }
                    else
                    {
                        show = -1;
                    }
                    // Without percent rating, the score is the entered rating and the percentage
                    // is derived from it. With percent rating, the percentage is entered and the
                    // score is derived.
                    if (ViewState["PercentRating"] == null || ViewState["PercentRating"].ToString().Trim() == "" || ViewState["PercentRating"].ToString() == "&nbsp;")
                    {


                        if (this.ViewState["DecimalRating"].ToString() == "1")
                        {
                            // For example, dropdown value 3 with a scale count of 5 gives 3 / 5 *
                            // 100 = 60. The scale ID stored is that value cut to an integer.
                            r = Double.Parse(drpCol0.SelectedValue) / intTotalParamCnt * 100;
                            _assessmentParamSchema .PercentRating = r;
                            _assessmentParamSchema.AssessmentParamScore = double.Parse(drpCol0.SelectedValue);
                            _assessmentParamSchema.AssessmentPaperScaleID = (int)Convert.ToDouble(drpCol0.SelectedValue);

                        }
                        else
                        {
                            // For example, 4 typed with MaxRating 5 gives 80. This branch does not
                            // set the scale ID.
                            r = Double.Parse(txt.Text) / MaxRating * 100;

                            _assessmentParamSchema.PercentRating = r;
                            _assessmentParamSchema.AssessmentParamScore = double.Parse(txt.Text);
                        }
                    }
                    else
                    {
                        if (txt_prerntRating.Text != null && txt_prerntRating.Text.ToString() != "")
                        {
                            r = Convert.ToDouble(txt_prerntRating.Text.ToString().Trim());
                            
                            _assessmentParamSchema.PercentRating = r;
                            // The reverse of the dropdown case: 60 percent with a scale count of 5
                            // gives a score of 3, and the dropdown is set to that score rounded.
                            _assessmentParamSchema.AssessmentParamScore = r * intTotalParamCnt / 100;

                            if (_assessmentParamSchema.AssessmentParamScore > 0)
                            {
                                drpCol0.SelectedValue = Convert.ToInt32(Math.Round(_assessmentParamSchema.AssessmentParamScore, 0)).ToString();
                            }

                            
                        }
                        else
                        {
                            // An empty percent box stores zero for both fields.
                            _assessmentParamSchema.PercentRating = 0;
                            _assessmentParamSchema.AssessmentParamScore = 0;
                        }
                    }
                    // The same schema object serves every row, so any field a branch does not set
                    // keeps the value the previous row left.
                    _assessmentParamSchema.AssessmentPaperParamID = intPprrParamID;
                    //add or edit
                    if (show < 0)
                    {
                        // A new row's ID is the current maximum plus one, fetched again for each
                        // inserted row.
                        _assessmentParamSchema.ID = _iBLAstmtParam.getMaxID() + 1;
                        _assessmentParamSchema.CompanyID = Utilities.GetCurrentCompanyID();
                        _iEnvelopeAstmtParam.SetMaster(_assessmentParamSchema);
                        retParam = _iBLAstmtParam.Insert(_iEnvelopeAstmtParam);
                    }
                    else
                    {

                        // Editing reuses the ASMPRM_ID of the matched existing row.
                        _assessmentParamSchema.ID = Convert.ToInt32(_dsExisting.Tables[0].DefaultView[show]["ASMPRM_ID"].ToString());
                        _iEnvelopeAstmtParam.SetMaster(_assessmentParamSchema);
                        retParam = _iBLAstmtParam.Edit(_iEnvelopeAstmtParam);
                    }
                    // Only positive scores count toward the average, so unrated rows do not pull
                    // it down.
                    if (_assessmentParamSchema.AssessmentParamScore > 0)
                    {

                        sum = sum + _assessmentParamSchema.AssessmentParamScore;
                        j++;
                    }
                }
            }
            #region
            // retParam here holds the result of the last row's insert or edit only.
            if (retParam > 0)
            {
                if (sum > 0 && j > 0)
                {
                    // For example, scores 3, 0 and 5 give sum 8 over j = 2, an average of 4.
                    Avg = (sum) / j;
                }
                else
                {
                    Avg = 0;
                }
                _assessmentSectionSchema.AvgRating = Avg;
                _assessmentSectionSchema.ID = Convert.ToInt32(ViewState["SectionID"].ToString());
                _iEnvelopeAstmtParam.SetMaster(_assessmentSectionSchema);
                retParam = 0;
                // The method then returns the section edit's result rather than a row result.
                retParam = _iBLAssessmentSection.Edit(_iEnvelopeAstmtParam);
            }
            #endregion
        }
        catch (Exception ex)
        {
            imgsuccess.Visible = false;
            imgerror.Visible = true;
            // As in Save, messages of 60 or more characters are cut to 60 characters, and the
            // method reports 0.
            if (ex.Message.Trim().ToString().Length >= 60)
            {
                TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, ex.Message.Substring(0, 60), MessageType.Error);

            }
            else
            {
                TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, ex.Message.ToString(), MessageType.Error);
            }
            retParam = 0;
        }
        return retParam;
    }

	#endregion
}
}
