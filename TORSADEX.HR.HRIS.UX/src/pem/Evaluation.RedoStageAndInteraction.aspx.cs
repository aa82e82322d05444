/*
 * Handles the Evaluation page's save, back, history, redo-stage and interaction-level actions. A
 * redo runs from btnRedoStage_Click into RedoStage, which checks that the login user is the
 * selected stage's assessor (GetAssessorOfSelectedStage), that the status is not Final, that an
 * earlier tab exists and that it has redo rights (CheckStageHasRedoRights). It then updates that
 * stage and redirects to the scheduled evaluations list. Checks that fail throw exceptions, and
 * the click handlers show their messages. The methods share ViewState keys such as
 * ProectParameters, DecimalRating, PercentRating and StageID, plus the selected tab of
 * tabPlanStage and query-string values.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Telerik.Web.UI;

using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.CORESPONDENCE.CORE;
using TORSADEX.HR.HRIS.CORESPONDENCE.BUSINESSLOGIC;
using AjaxControlToolkit;


namespace TORSADEX.HR.HRIS.UX.pem
{
    public partial class Evaluation : BaseClass
    {
        /// <summary>
        /// Shared by the whole partial class: tabPlanStage_TabClick sets it to false only around
        /// its own Save() call and back to true afterwards.
        /// </summary>
        private bool _bolShowMessage = true;
        #region Methods

        
        /// <summary>
        /// Walks every row of the parameter grid and makes its rating controls read-only, choosing
        /// per row whether the dropdown or the decimal text box is shown. Every branch leaves the
        /// shown input and the percent box disabled, so the ViewState settings only change which
        /// input is visible. ViewState["ProectParameters"] and ViewState["DecimalRating"] must be
        /// set before this runs, since ToString() on a missing entry throws.
        /// </summary>
        protected void EnableDisableParametersControls()
        {

            for (int i = 0; i < grdParam.Items.Count; i++)
            {

                GridDataItem item = this.grdParam.Items[i];
                DropDownList ddlParam = null;

                Telerik.Web.UI.RadNumericTextBox txtDecimalRating = null;
                // The controls are found by the grid column unique names "Rating" and
                // "ASTPPRPARM_WEIGHTAGE"; the direct casts throw if a control of another type is
                // found, while the 'as' cast for the percent box yields null instead.
                ddlParam = (DropDownList)((GridEditableItem)item)["Rating"].FindControl("drpRating");
                txtDecimalRating = (Telerik.Web.UI.RadNumericTextBox)((GridEditableItem)item)["Rating"].FindControl("txt_DecimalRating");
                Telerik.Web.UI.RadNumericTextBox txtPercentRating = item["ASTPPRPARM_WEIGHTAGE"].FindControl("txt_PrcntRating") as Telerik.Web.UI.RadNumericTextBox;

                
                // Both sides are lower-cased, so "Yes", "YES" and "yes" all count as protected
                // parameters.
                if (ViewState["ProectParameters"].ToString().Trim().ToLower() == "Yes".ToLower())
                {
                    ddlParam.Enabled = false;
                    txtDecimalRating.Enabled = false;
                    txtPercentRating.Enabled = false;

                    if (ViewState["DecimalRating"].ToString() == "1" || ViewState["PercentRating"].ToString() == "1")
                    {
                        ddlParam.Visible = true;
                        txtDecimalRating.Visible = false;
                        ddlParam.Enabled = false;
                    }
                    else
                    {
                        ddlParam.Visible = false;
                        txtDecimalRating.Visible = true;
                        txtDecimalRating.Enabled = false;
                    }
                }
                else
                {
                    // PercentRating counts as unset when it is missing, empty or the literal
                    // "&nbsp;" text.
                    if (ViewState["PercentRating"] == null || ViewState["PercentRating"].ToString() == "" || ViewState["PercentRating"].ToString() == "&nbsp;")
                    {
                        
                        txtPercentRating.Enabled = false;

                        // Convert.ToString turns a missing PercentRating into an empty string
                        // instead of throwing, which matters because this branch is reached when
                        // the entry is null.
                        if (ViewState["DecimalRating"].ToString() == "1" || Convert.ToString(ViewState["PercentRating"]) == "1")
                        {
                            ddlParam.Visible = true;
                            txtDecimalRating.Visible = false;
                            ddlParam.Enabled = false;
                        }
                        else
                        {
                            ddlParam.Visible = false;
                            txtDecimalRating.Visible = true;
                            txtDecimalRating.Enabled = false;
                        }
                    }
                    else
                    {
                        // A percent rating is configured: the dropdown is shown but locked, and
                        // the percent box stays locked too.
                        ddlParam.Visible = true;
                        txtDecimalRating.Visible = false;
                        ddlParam.Enabled = false;
                        txtPercentRating.Enabled = false;
                    }
                }
            }
        }

        #endregion


        #region "Button Click Events"
        /// <summary>
        /// With a visible, non-empty parameter grid, saves the ratings and then reloads the
        /// selected tab's sections, rebinds the section grid and recomputes the section result so
        /// the saved figures show. Otherwise it only averages the section percentages already shown
        /// in RadGrid1.
        /// </summary>
        protected void btnSaveEvaluation_Click(object sender, EventArgs e)
        {
            if (grdParam.Visible && grdParam.Items.Count > 0)
            {
                Save();
                RetrieveAssessmentSections(((Telerik.Web.UI.RadTab)tabPlanStage.SelectedTab).Value);
                RadGrid1.DataBind();
                this.UpdateSectionResult();
                imgsuccess.Visible = true;
                imgerror.Visible = false;
                Utilities.SetMessage(lblMessage, "Record Successfully Saved", MessageType.Success);
            }
            else if (RadGrid1.Items.Count != 0)
            {
                int count = 0;
                int total = 0;

                for (int i = 0; i < RadGrid1.Items.Count - 1; i++)
                {
                    if (RadGrid1.Items[i]["Percentage"].Text != "" && RadGrid1.Items[i]["Percentage"].Text != "&nbsp;")
                    {
                        count++;
                        // Converts each percentage to a five-point value with integer arithmetic:
                        // 72 gives 72 * 5 / 100 = 360 / 100 = 3, dropping the fraction. Rows of 80
                        // and 60 give 4 + 3 = 7, and the division below gives 7 / 2 = 3.
                        total = Convert.ToInt32(total + Convert.ToInt32(RadGrid1.Items[i]["Percentage"].Text) * 5 / 100);
                    }
                }
                // The success message appears only when some row contributed a non-zero value;
                // percentages all below 20 leave total at 0 and show nothing.
                if (total != 0 && count != 0)
                {
                    total = Convert.ToInt32(total / count);
                    imgsuccess.Visible = true;
                    imgerror.Visible = false;
                    Utilities.SetMessage(lblMessage, "Record Successfully Saved", MessageType.Success);
                }

            }

            // Any save closes the target template panel, whichever path was taken.
            if (TargetTemplatePanel.Visible)
            {
                TargetTemplatePanel.Visible = false;
            }
 

        }

        /// <summary>
        /// Returns to the scheduled evaluations list, carrying its filter values over from the
        /// current query string and passing the session token as sys. Session["User"] must hold an
        /// IDictionary&lt;string, string&gt; with a "Token" key, or the cast or lookup throws.
        /// </summary>
        protected void btnBack_Click(object sender, EventArgs e)
        {

            string token = ((IDictionary<string, string>)HttpContext.Current.Session["User"])["Token"];
            Response.Redirect("ScheduledEvaluations.aspx?M=" + Request.QueryString["M"] + "&S=" + Request.QueryString["S"] + "&sys=" + token + "&Dep_Code=" + Request.QueryString["Dep_Code"] + "&Loc_Code=" + Request.QueryString["Loc_Code"] + "&Year_Code=" + Request.QueryString["Year_Code"] + "&Sec_Code=" + Request.QueryString["Sec_Code"] + "&AssForm_Code=" + Request.QueryString["AssForm_Code"] + "&MyAss_Code=" + Request.QueryString["MyAss_Code"] + "&AllAss_Code=" + Request.QueryString["AllAss_Code"] + "&isFinal_Code=" + Request.QueryString["isFinal_Code"]);
        }

        /// <summary>
        /// Stores the candidate (c), plan stage (STGID) and period (Year) from the query string on
        /// Utilities, with company ID "0", then writes a script that opens the performance form
        /// report in a new window. A missing query value or a non-numeric STGID throws.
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

        #region "Grid Events"

        /// <summary>
        /// The initial load is skipped, so sections are bound here only on later rebinds, always
        /// for the STGID query value rather than the selected tab.
        /// </summary>
        protected void RadGrid1_NeedDataSource(object source, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
        {
            if (e.RebindReason != GridRebindReason.InitialLoad)
            {
                this.RetrieveAssessmentSections(Request.QueryString["STGID"].ToString());
            }
        }
        #endregion   


        /// <summary>
        /// Shows any failure from RedoStage, including its own check messages, as an error;
        /// messages longer than 60 characters are cut to their first 60.
        /// </summary>
        protected void btnRedoStage_Click(object sender, EventArgs e)
        {
            try
            {
                this.RedoStage();
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                if (ex.Message.ToString().Trim().Length > 60)
                    Utilities.SetMessage(lblMessage, ex.Message.ToString().Trim().Substring(0, 60), MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message.ToString().Trim(), MessageType.Error);
            }
        }
        /// <summary>
        /// Runs the redo checks in a fixed order and throws a user-facing message at the first one
        /// that fails. On success it marks the earlier tab's plan stage as Drafted with redo tag 1
        /// and the current time, then redirects to the list.
        /// </summary>
        private void RedoStage()
        {
            int currentStageIndex = 0, isUpdated = 0;
            IBLAssessmentStage objIBLAssessment = PerformanceBLFactory.GetAssessmentStage();
            IEnvelope requestEnvelope = new Envelope();
            AssessmentStageSchema objAssessmentSchema = new AssessmentStageSchema();
            // Only the assessor of the selected stage may redo; the empty string returned when no
            // assessor row exists never matches a non-empty user ID.
            if (CommonMethods.UserContext.UserID.ToLower() == this.GetAssessorOfSelectedStage(((RadTab)tabPlanStage.SelectedTab).Value))
            {
                if (lblCurrentStatus.Text != "Final")
                {

                    if (tabPlanStage.SelectedIndex > 0)
                    {
                            currentStageIndex = tabPlanStage.SelectedIndex;
                            // The selection moves back one tab before the rights check, so
                            // SelectedTab below refers to the earlier stage, and it stays moved if
                            // that check throws.
                            tabPlanStage.SelectedIndex = currentStageIndex - 1;
                            if (this.CheckStageHasRedoRights(Convert.ToInt32(((RadTab)tabPlanStage.SelectedTab).Value)) == 1)
                            {
                                objAssessmentSchema.PlanStageID = Convert.ToInt32(((RadTab)tabPlanStage.SelectedTab).Value);
                                objAssessmentSchema.Status = "Drafted";
                                objAssessmentSchema.RedoDate = DateTime.Now;
                                objAssessmentSchema.RedoTag = 1;
                                // The record updated is the one before the current stage: a
                                // StageID of 42 in ViewState gives 41. Convert.ToInt16 limits this
                                // ID to 32767.
                                objAssessmentSchema.ID = Convert.ToInt16(ViewState["StageID"].ToString())-1;
                                requestEnvelope.SetMaster(objAssessmentSchema);
                                // Only a return value of 1 counts as success; any other value ends
                                // the method with no message and no redirect.
                                isUpdated = objIBLAssessment.UpdateRedoStatus(requestEnvelope);
                                if (isUpdated == 1)
                                {
                                    imgsuccess.Visible = true;
                                    imgerror.Visible = false;
                                    Utilities.SetMessage(lblMessage, "Previous stage has been redo successfully", MessageType.Success);
                                    string token = ((IDictionary<string, string>)HttpContext.Current.Session["User"])["Token"];
                                    Response.Redirect("ScheduledEvaluations.aspx?M=2&S=2&sys=" + token + "&Dep_Code=" + Request.QueryString["Dep_Code"] + "&Loc_Code=" + Request.QueryString["Loc_Code"] + "&Year_Code=" + Request.QueryString["Year_Code"] + "&Sec_Code=" + Request.QueryString["Sec_Code"] + "&AssForm_Code=" + Request.QueryString["AssForm_Code"] + "&MyAss_Code=" + Request.QueryString["MyAss_Code"] + "&AllAss_Code=" + Request.QueryString["AllAss_Code"] + "&isFinal_Code=" + Request.QueryString["isFinal_Code"]);
                                }
                            }
                            else
                                throw new System.Exception("Stage dont have redo rights");
                    }
                    else
                        throw new System.Exception("There is no previous stage for redo");
                }
                else
                    throw new System.Exception("Current stage of Final status cant redo previous stage");
            }
            else
                throw new System.Exception("Login user is not assessor of this stage");
        }
        /// <summary>
        /// Returns PLNSTG_REDO_TAG from the first row for the plan stage as an integer, or 0 when
        /// there are no rows or the value is empty. A database null prints as an empty string and
        /// also gives 0; a non-numeric value makes Convert.ToInt32 throw.
        /// </summary>
        private int CheckStageHasRedoRights(int _stageId)
        {
            int redoTag = 0;
            IBLAssessmentStage objAssessment = PerformanceBLFactory.GetAssessmentStage();
            System.Data.DataSet dsTemp = (System.Data.DataSet)objAssessment.GetRedoStatusOfStage(_stageId).GetMaster();
            if (dsTemp.Tables[0].Rows.Count > 0)
            {
                if (dsTemp.Tables[0].Rows[0]["PLNSTG_REDO_TAG"] != null)
                {
                    if (!(string.IsNullOrEmpty(dsTemp.Tables[0].Rows[0]["PLNSTG_REDO_TAG"].ToString())))
                    {
                        redoTag = Convert.ToInt32(dsTemp.Tables[0].Rows[0]["PLNSTG_REDO_TAG"]);
                    }
                    else
                        redoTag = 0;
                }
                else
                    redoTag = 0;
            }
            else
                redoTag = 0;
            
            return redoTag;
        }
        /// <summary>
        /// Runs the same lookup as CheckStageHasRedoRights but only sets the redo button's
        /// visibility: shown when the tag holds any non-empty value, whatever its number, hidden
        /// otherwise.
        /// </summary>
        private void CheckStageHasRedoRight(int _stageId)
        {
            IBLAssessmentStage objAssessment = PerformanceBLFactory.GetAssessmentStage();
            System.Data.DataSet dsTemp = (System.Data.DataSet)objAssessment.GetRedoStatusOfStage(_stageId).GetMaster();
            if (dsTemp.Tables[0].Rows.Count > 0)
            {
                if (dsTemp.Tables[0].Rows[0]["PLNSTG_REDO_TAG"] != null)
                {
                    if (!(string.IsNullOrEmpty(dsTemp.Tables[0].Rows[0]["PLNSTG_REDO_TAG"].ToString())))
                    {
                        btnRedoStage.Visible = true;
                    }
                    else
                        btnRedoStage.Visible = false;
                }
                else
                    btnRedoStage.Visible = false;
            }
            else
                btnRedoStage.Visible = false;
        }
        /// <summary>
        /// Finds a stage's assessor from the c, p and Year query values plus the login user and
        /// returns USER_ID from the first row, or an empty string when nothing is found. A missing
        /// query value makes ToString() throw first.
        /// </summary>
        private string GetAssessorOfSelectedStage(string _stageId)
        {
            string _assessorId = string.Empty;
            IBLAssessmentStage objAssessment = PerformanceBLFactory.GetAssessmentStage();
            string _userId, _ProjectId, _period, _loginUserId;
            System.Data.DataSet _dsAssessor = new System.Data.DataSet();

            _userId = Request.QueryString["c"].ToString();
            _ProjectId = Request.QueryString["p"].ToString();
            _period = Request.QueryString["Year"].ToString();
            _loginUserId = CommonMethods.UserContext.UserID;

            _dsAssessor = objAssessment.GetAssessorIDByStageID(_userId, _ProjectId, _stageId, _period, _loginUserId).GetMaster() as System.Data.DataSet;
            if (_dsAssessor.Tables.Count > 0 && _dsAssessor.Tables[0].Rows.Count > 0)
            {
                _assessorId = _dsAssessor.Tables[0].Rows[0]["USER_ID"].ToString();
                return _assessorId;

            }
            else
                return _assessorId;

        }
        /// <summary>
        /// Same pattern as CheckStageHasRedoRights but reads plnstg_iscomments; the local named
        /// redoTag holds that flag, 0 when absent or empty.
        /// </summary>
        private int CheckStageIsCommentOnly(int _stageId)
        {
            int redoTag = 0;
            IBLAssessmentStage objAssessment = PerformanceBLFactory.GetAssessmentStage();
            System.Data.DataSet dsTemp = (System.Data.DataSet)objAssessment.GetRedoStatusOfStage(_stageId).GetMaster();
            if (dsTemp.Tables[0].Rows.Count > 0)
            {
                if (dsTemp.Tables[0].Rows[0]["plnstg_iscomments"] != null)
                {
                    if (!(string.IsNullOrEmpty(dsTemp.Tables[0].Rows[0]["plnstg_iscomments"].ToString())))
                    {
                        redoTag = Convert.ToInt32(dsTemp.Tables[0].Rows[0]["plnstg_iscomments"]);
                    }
                    else
                        redoTag = 0;
                }
                else
                    redoTag = 0;
            }
            else
                redoTag = 0;

            return redoTag;
        }
        protected void btnInterSave_Click(object sender, EventArgs e)
        {
            try
            {
                this.SaveInteractionRecord();
            }
            catch (Exception _ex)
            {
                Utilities.SetMessage(lblPopup, _ex.Message, MessageType.Error);
                popuperror.Visible = true;
                popupsuccess.Visible = false;
            }
        }
        /// <summary>
        /// Clears the popup's message and icons before hiding it, so the next time it opens it
        /// starts empty.
        /// </summary>
        protected void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                popuperror.Visible = false;
                popupsuccess.Visible = false;
                Utilities.SetMessage(lblPopup, "", MessageType.Success); 
                ModalPopupEnrollment.Hide();
            }
            catch (Exception _ex)
            {
                popuperror.Visible = true;
                popupsuccess.Visible = false;
                Utilities.SetMessage(lblPopup, _ex.Message, MessageType.Error);
            }
        }
        /// <summary>
        /// Fills the interaction level dropdown and inserts "Please Select" at position 0 after
        /// DataBind, since binding replaces the items; SaveInteractionRecord treats index 0 as no
        /// choice.
        /// </summary>
        private void GetInteractionLevel()
        {
            IBLAssessmentStage objIBLAssessment = PerformanceBLFactory.GetAssessmentStage();
            System.Data.DataSet dsTemp = (System.Data.DataSet)objIBLAssessment.GetAllInteractionLevel().GetMaster();
            ddlInterationLevel.DataSource = dsTemp.Tables[0];
            ddlInterationLevel.DataTextField = "INTERACTION_LEVEL_TITLE";
            ddlInterationLevel.DataValueField = "INTERACTION_LEVEL_ID";
            ddlInterationLevel.DataBind();
            ddlInterationLevel.Items.Insert(0, "Please Select");
        }
        /// <summary>
        /// Saves the chosen interaction level against the selected tab's plan stage. With no
        /// selection it throws a message for btnInterSave_Click to show in the popup; a result of 1
        /// shows success and redirects to the list.
        /// </summary>
        private int SaveInteractionRecord()
        {
            int flag = 0;
            IBLAssessmentStage objIBLAssessment = PerformanceBLFactory.GetAssessmentStage();
            IEnvelope _request = new Envelope();
            AssessmentStageSchema _objSchema = new AssessmentStageSchema();
            if (ddlInterationLevel.SelectedIndex > 0)
            {
                _objSchema.PlanStageID = Convert.ToInt32(((RadTab)tabPlanStage.SelectedTab).Value); 
                _objSchema.InteractionLevel = Convert.ToInt32(ddlInterationLevel.SelectedValue);
                _request.SetMaster(_objSchema);
                flag = objIBLAssessment.UpdateInterationLevel(_request);
                if (flag == 1)
                {
                    popuperror.Visible = false;
                    popupsuccess.Visible = true;
                    Utilities.SetMessage(lblPopup, "Record saved succussfully.", MessageType.Success);
                    string token = ((IDictionary<string, string>)HttpContext.Current.Session["User"])["Token"];
                    Response.Redirect("ScheduledEvaluations.aspx?M=2&S=2&sys=" + token + "&Dep_Code=" + Request.QueryString["Dep_Code"] + "&Loc_Code=" + Request.QueryString["Loc_Code"] + "&Year_Code=" + Request.QueryString["Year_Code"] + "&Sec_Code=" + Request.QueryString["Sec_Code"] + "&AssForm_Code=" + Request.QueryString["AssForm_Code"] + "&MyAss_Code=" + Request.QueryString["MyAss_Code"] + "&AllAss_Code=" + Request.QueryString["AllAss_Code"] + "&isFinal_Code=" + Request.QueryString["isFinal_Code"]);
                }
            }
            else
                throw new System.Exception("Please Select Level Of Interacion");
            return flag;
        }
       
    }
}
