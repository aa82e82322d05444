/*
 * Lets the signed-in employee search their scheduled assessments by plan, stage and year, and open
 * one of them. The first request checks view rights, fills the three lists and applies the user's
 * saved grid page size, with the stage list always following the selected plan. A search derives a
 * display status and a previous-stage status for each row, binds the grid, keeps the data in view
 * state and resets cached criteria. Grid commands either redirect with the row's keys or rerun the
 * search.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Microsoft.Practices.EnterpriseLibrary.Caching;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using Telerik.Web.UI;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class MyAssessmentSearch : BaseClass
    {
        /// <summary>
        /// Chooses how plan entries are labelled and sorted: 1 puts the code first and sorts by
        /// code, 2 puts the code first and sorts by title, 3 puts the title first and sorts by
        /// title, and 4 puts the title first and sorts by code.
        /// </summary>
        private string _ddlSortOrder = System.Configuration.ConfigurationManager.AppSettings["DropDownSortingOrder"];

        protected void Page_Load(object sender, EventArgs e)
        {
            // Setup runs only on the first request. Plans must be bound before stages because
            // GetAssessmentForm loads stages for the selected plan, and any exception skips the
            // remaining steps.
            if (Page.IsPostBack == false)
            {
                try
                {
                    UXUtilities.CanView(((Dictionary<string, string>)Session["User"])["Token"], "E932FA06-762C-45F2-A89C-BFB7D759C89B", Request.QueryString.ToString());
                    OnLoad();
                    GetAssessmentForm();
                    GetYears();
                    SetScreenSettings(HScreenName.Value, CommonMethods.UserContext.UserID);
                    UXUtilities.Refresh(new LinkButton[] { btnSearch });
                }
                catch (Exception ex)
                {
                    ShowErrorMessage(ex);
                }
            }
        }

        /// <summary>
        /// Messages whose trimmed length is 60 or more are cut to their first 60 characters. For
        /// example, a 75-character message shows characters 1 to 60, while shorter messages are
        /// shown whole.
        /// </summary>
        private void ShowErrorMessage(Exception ex)
        {
            imgsuccess.Visible = false;
            imgerror.Visible = true;
            if (ex.Message.Trim().Length >= 60)
                TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, ex.Message.Substring(0, 60), TORSADEX.HR.HRIS.CORE.MessageType.Error);
            else
                TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, ex.Message, TORSADEX.HR.HRIS.CORE.MessageType.Error);
        }

        private void OnLoad()
        {
            HtmlGenericControl lblGroupName = (HtmlGenericControl)Master.FindControl("contenttitle");
            lblGroupName.InnerText = "Assessments";
            HtmlGenericControl contentColumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
            contentColumn.Visible = true;
            // The S query value must be an integer; otherwise int.Parse throws and Page_Load's
            // catch reports it.
            UXUtilities.ShowMenus(Master, 7, int.Parse(Request.QueryString["S"].ToString()), 11);
            UXUtilities.ShowGroups(Master, 7);
        }

        private void GetYears()
        {
            IBLCalenderPeriod oBlCalenderPeriod = SetupBLFactory.GetCalenderPeriod();
            DataSet dsYear = (DataSet)oBlCalenderPeriod.GetAllYear().GetMaster();
            int currentYear = DateTime.Now.Year;

            ddlYear.DataSource = dsYear.Tables[0];
            ddlYear.DataTextField = "COLYEAR";
            ddlYear.DataValueField = "COLYEAR";

            // Selects the current year only when a row's COLYEAR text equals it exactly; if no row
            // matches, the list keeps its default selection.
            foreach (DataRow dr in dsYear.Tables[0].Rows)
            {
                if (dr["COLYEAR"].ToString() == currentYear.ToString())
                {
                    ddlYear.SelectedValue = dr["COLYEAR"].ToString();
                }
            }
            ddlYear.DataBind();
        }

        private void GetAssessmentForm()
        {
            IBLOperations oAssessmentPlan = PerformanceBLFactory.GetAssessmentPlan();
            DataSet dsPlan = (DataSet)oAssessmentPlan.GetAll(RecordStatus.All).GetMaster();

            if (dsPlan.Tables[0].Rows.Count > 0)
            {
                // Adds Desc as a computed column. For example, code A1 with title Annual gives
                // '(A1) Annual' for settings 1 and 2, and 'Annual (A1)' for settings 3 and 4.
                if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                    dsPlan.Tables[0].Columns.Add("Desc", typeof(string), "'('+PLN_CODE+')' + ' ' + PLN_TITLE");
                else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                    dsPlan.Tables[0].Columns.Add("Desc", typeof(string), "PLN_TITLE + ' ' + '('+PLN_CODE+')'");

                DataView dvPlan = new DataView();
                dvPlan.Table = dsPlan.Tables[0];
                if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                    dvPlan.Sort = "PLN_CODE";
                else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                    dvPlan.Sort = "PLN_TITLE";

                ddlAssessmentForm.DataTextField = "Desc";
                ddlAssessmentForm.DataValueField = "PLN_ID";
                ddlAssessmentForm.DataSource = dvPlan;
                ddlAssessmentForm.DataBind();
            }
            // Runs even when no plans exist, so the stage list is rebuilt from whatever value is
            // selected.
            GetAssessmentSteps(ddlAssessmentForm.SelectedValue);
        }

        private void GetAssessmentSteps(string _PlnId)
        {
            IBLAssessmentPlanStage oPlanStage = PerformanceBLFactory.GetAssessmentPlaneStage();
            IEnvelope envelope = new Envelope();
            envelope.SetMaster(_PlnId);
            DataSet dsStage = (DataSet)oPlanStage.GetStagesByPlanID(envelope).GetMaster();

            // Clearing first stops the previous plan's stages from remaining alongside the new
            // ones.
            ddlSatge.Items.Clear();
            ddlSatge.DataTextField = "PLNSTG_TITLE";
            ddlSatge.DataValueField = "PLNSTG_ID";
            ddlSatge.DataSource = dsStage.Tables[0];
            ddlSatge.DataBind();
        }

        private void SearchRecord()
        {
            IBLScheduledEvaluation oScheduledEvaluation = PerformanceBLFactory.GetScheduleEvaluation();
            IBLSchedule oSchedule = PerformanceBLFactory.GetSchedule();
            IEnvelope envelopeStage = new Envelope();
            AssessmentPlanSchema oSearchPlan = new AssessmentPlanSchema();
            AssessmentPlanSchema oStagePlan = new AssessmentPlanSchema();
            string empId = string.Empty;
            int planId = 0;
            int year = 0;
            int stageId = 0;

            try
            {
                empId = CommonMethods.UserContext.EmployeeID;
                // An unselected list (index -1) leaves its filter at 0, and a non-numeric value
                // throws and is reported by the catch below.
                if (ddlAssessmentForm.SelectedIndex > -1) planId = Convert.ToInt32(ddlAssessmentForm.SelectedValue);
                if (ddlSatge.SelectedIndex > -1) stageId = Convert.ToInt32(ddlSatge.SelectedValue);
                if (ddlYear.SelectedIndex > -1) year = Convert.ToInt32(ddlYear.SelectedValue);

                DataSet dsSchedule = (DataSet)oSchedule.GetScheduleByEmpId(planId, stageId, year, empId).GetMaster();
                // These two columns are filled per row below and exist only in this result set.
                dsSchedule.Tables[0].Columns.Add("ASMNT_STATUS");
                dsSchedule.Tables[0].Columns.Add("PreviousStgStatus");

                // For each row, the plan's stages for that row's candidate are fetched and ordered
                // by PLNSTG_SORTORDER, and the status of the stage just before the row's stage
                // becomes its previous status. For example, with sorted stage ids 10, 20, 30 and
                // the row on 20, the position is 1, so the value is read from stage 10. This makes
                // one backend call per row.
                for (int rowIndex = 0; rowIndex < dsSchedule.Tables[0].Rows.Count; rowIndex++)
                {
                    DataRow row = dsSchedule.Tables[0].Rows[rowIndex];
                    string stageStatus = "";
                    string previousStatus = "";
                    string candidateId = "";
                    int currentStageId = 0;
                    int stagePosition = -1;

                    if (row["PLNSTG_ID"] != null && row["PLNSTG_ID"].ToString().Trim() != "")
                        currentStageId = Convert.ToInt32(row["PLNSTG_ID"].ToString().Trim());

                    if (row["EMP_ID"] != null && row["EMP_ID"].ToString().Trim() != "")
                        candidateId = row["EMP_ID"].ToString().Trim();

                    oStagePlan.CurrentUserId = candidateId;
                    // The same schema object is reused for every row, and plan and year come from
                    // the dropdowns, so only CurrentUserId changes between rows.
                    oStagePlan.PlanID = ddlAssessmentForm.SelectedValue;
                    oStagePlan.SchYear = ddlYear.SelectedValue;
                    envelopeStage.SetMaster(oStagePlan);
                    DataSet dsStages = (DataSet)oScheduledEvaluation.GetPreviousStageStatus(envelopeStage).GetMaster();
                    DataView dvStages = new DataView(dsStages.Tables[0], "", "PLNSTG_SORTORDER", DataViewRowState.CurrentRows);

                    for (int stageIndex = 0; stageIndex < dvStages.Count; stageIndex++)
                    {
                        if (dvStages[stageIndex]["PLNSTG_ID"] != null && dvStages[stageIndex]["PLNSTG_ID"].ToString().Trim() != "")
                        {
                            if (Convert.ToInt32(dvStages[stageIndex]["PLNSTG_ID"].ToString().Trim()) == currentStageId)
                            {
                                stagePosition = stageIndex;
                                break;
                            }
                        }
                    }

                    // Position 0 (the first stage) or -1 (stage not found) leaves the previous
                    // status empty.
                    if (stagePosition > 0 && dvStages[stagePosition - 1]["PrevStgStatus"] != null)
                        previousStatus = dvStages[stagePosition - 1]["PrevStgStatus"].ToString().Trim();

                    // A database null arrives as DBNull, whose ToString is empty, so it is handled
                    // like a blank status.
                    if (row["ASMSTG_STATUS"] != null)
                        stageStatus = row["ASMSTG_STATUS"].ToString().Trim();

                    // A blank or pending status (in any case) shows as Not Started; any other
                    // status is kept, and a blank or pending previous status shows nothing.
                    if (stageStatus == "" || stageStatus.ToLower() == "pending")
                        row["ASMNT_STATUS"] = "Not Started";
                    else
                        row["ASMNT_STATUS"] = stageStatus;

                    if (previousStatus == "" || previousStatus.ToLower() == "pending")
                        row["PreviousStgStatus"] = "";
                    else
                        row["PreviousStgStatus"] = previousStatus;

                    // Rows whose scheduled date has passed and whose mapped status is not final
                    // get the status wrapped in red font markup, which includes overdue Not
                    // Started rows. An empty or unparseable date makes Convert.ToDateTime throw,
                    // which ends the whole search.
                    if (Convert.ToDateTime(row["ASMSCHDT_DATESCHEDULED"].ToString()) < DateTime.Now && row["ASMNT_STATUS"].ToString().ToLower() != "final")
                    {
                        row["ASMNT_STATUS"] = "<font color='red'> " + row["ASMNT_STATUS"].ToString() + " </font>";
                    }
                }

                RadGrid1.DataSource = dsSchedule;
                RadGrid1.DataBind();
                // The bound DataSet is also kept in view state, and the current page size is saved
                // as the user's setting on every search.
                ViewState["RadGrid1"] = dsSchedule;
                UXUtilities.InsertScreenSettings(CommonMethods.UserContext.UserID, HScreenName.Value, RadGrid1.PageSize);

                // An empty result is reported as an orange message with both icons hidden.
                if (dsSchedule.Tables[0].Rows.Count == 0 || RadGrid1.Items.Count == 0)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = false;
                    TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, "&nbsp;Record Not Found", TORSADEX.HR.HRIS.CORE.MessageType.Success);
                    lblMessage.ForeColor = System.Drawing.Color.Orange;
                }

                // All six criteria keys are removed first so values from an earlier search don't
                // linger. Only the user id and plan are added back, and the plan only when an
                // entry past index 0 is selected.
                ICacheManager cacheManager = CacheFactory.GetCacheManager();
                if (cacheManager.Contains(CommonMethods.CacheKey("CurrentUserId"))) cacheManager.Remove(CommonMethods.CacheKey("CurrentUserId"));
                if (cacheManager.Contains(CommonMethods.CacheKey("AssessmentForm"))) cacheManager.Remove(CommonMethods.CacheKey("AssessmentForm"));
                if (cacheManager.Contains(CommonMethods.CacheKey("DepartmentCode"))) cacheManager.Remove(CommonMethods.CacheKey("DepartmentCode"));
                if (cacheManager.Contains(CommonMethods.CacheKey("SectionCode"))) cacheManager.Remove(CommonMethods.CacheKey("SectionCode"));
                if (cacheManager.Contains(CommonMethods.CacheKey("LocationCode"))) cacheManager.Remove(CommonMethods.CacheKey("LocationCode"));
                if (cacheManager.Contains(CommonMethods.CacheKey("SchYear"))) cacheManager.Remove(CommonMethods.CacheKey("SchYear"));
                if (!string.IsNullOrEmpty(oSearchPlan.CurrentUserId)) cacheManager.Add(CommonMethods.CacheKey("CurrentUserId"), oSearchPlan.CurrentUserId);
                if (ddlAssessmentForm.SelectedIndex > 0) cacheManager.Add(CommonMethods.CacheKey("AssessmentForm"), ddlAssessmentForm.SelectedValue);
            }
            catch (Exception ex)
            {
                ShowErrorMessage(ex);
            }
        }

        private void RefreshUrl()
        {
            UXUtilities.Refresh(new LinkButton[] { btnSearch });
            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"].ToString()));
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));
        }

        private void SetScreenSettings(string _screenName, string _userId)
        {
            int pageSize = UXUtilities.SelectScreenSettings(_screenName, _userId);
            if (pageSize != 0)
            {
                RadGrid1.PageSize = pageSize;
            }
        }

        private void ControlFieldListingGrid()
        {
            // Hhide holds the criteria panel state: 1 shows the criteria table and the hide link,
            // and anything else hides the table and shows the show link.
            if (Hhide.Value == "1")
            {
                tbCri.Style["display"] = "";
                hide.Style["display"] = "";
                show.Style["display"] = "none";
            }
            else
            {
                tbCri.Style["display"] = "none";
                hide.Style["display"] = "none";
                show.Style["display"] = "";
            }
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            lblMessage.Text = "";
            imgsuccess.Visible = false;
            imgerror.Visible = false;

            // The search runs only with the search-action right; otherwise the exception
            // propagates out of this handler, which has no try block.
            if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "76F62273-DBA2-43AC-8E17-F761505EE665"))
                SearchRecord();
            else
                throw new Exception("Your are not authorize to search record");

            // After a search, the criteria panel is collapsed and the menus are redrawn for module
            // 7.
            Hhide.Value = "0";
            ControlFieldListingGrid();
            UXUtilities.Refresh(new LinkButton[] { btnSearch });
            UXUtilities.ShowMenus(Master, 7, int.Parse(Request.QueryString["S"].ToString()), 11);
            UXUtilities.ShowGroups(Master, 7);
        }

        protected void ddlAssessmentForm_OnSelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Reloads the stages so the stage list always matches the chosen plan.
                GetAssessmentSteps(ddlAssessmentForm.SelectedValue);
            }
            catch (Exception ex)
            {
                ShowErrorMessage(ex);
            }
        }

        protected void RadGrid1_ItemCommand(object source, GridCommandEventArgs e)
        {
            if (e.CommandName == "Assessment")
            {
                // Opens MyAssessment.aspx with the clicked row's candidate, plan, stage, year, job
                // title and period cell texts, plus the session token, in the query string.
                string token = ((Dictionary<string, string>)HttpContext.Current.Session["User"])["Token"];
                GridEditableItem item = (GridEditableItem)RadGrid1.Items[e.Item.ItemIndex];
                Response.Redirect("MyAssessment.aspx?MU=PM&M=7&S=0 &c=" + item["AsmSch_CandidateId"].Text + "&p=" + item["PLN_ID"].Text + "&STGID=" + item["PLNSTG_ID"].Text + "&Year=" + item["ASMSCH_YEAR"].Text + "&JobTitle=" + item["JD_TITLE"].Text + "&PeriodId=" + item["PERIOD_ID"].Text + "&sys=" + token);
            }
            else
            {
                SearchRecord();
            }
        }

        protected void RadGrid1_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            // The initial bind is skipped so the grid stays empty until the user searches; later
            // rebinds, such as paging or sorting, run the query again.
            if (e.RebindReason != GridRebindReason.InitialLoad)
            {
                SearchRecord();
            }
            ControlFieldListingGrid();
            UXUtilities.InsertScreenSettings(CommonMethods.UserContext.UserID, HScreenName.Value, RadGrid1.PageSize);
        }

    }
}
