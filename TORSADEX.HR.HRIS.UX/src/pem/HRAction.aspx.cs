/*
 * Runs the HR Action page, where one employee's action record is reviewed, edited and moved
 * through statuses. The record covers an action type, a salary increase, proposed job, company,
 * department, location, grade and section, and probation or leaving details. On first load,
 * Page_Load fills every lookup combo, binds the employee and action grids, and then calls Retrieve
 * on the first action row. Retrieve copies the stored values into the form and, through GetRules,
 * binds the plan rules for the record's assessment score. Save writes the form back, adds a
 * history entry and, for an Approved status, updates the employee's probation, placement and
 * salary records with sync-log entries. The methods share state mostly through the page controls,
 * above all the first row of DetailGrid, whose ACT_ID, EMP_ID and EMP_CODE cells identify the
 * record being worked on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.SERVICES.EMAIL.CORE;
using TORSADEX.HR.SERVICES.EMAIL.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.TND.CORE;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.TND.BUSINESSLOGIC;
using System.Configuration;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC;
using System.Data;



namespace TORSADEX.HR.HRIS.UX.pem
{
    public partial class HRAction : BaseClass
    {
        
        /// <summary>
        /// Read from app settings for each page instance. The values "1" to "4" choose both the
        /// label layout and the sort key for every lookup combo. "1" and "2" label items "(code)
        /// title"; "3" and "4" label them "title (code)". "1" and "4" sort by code, while "2" and
        /// "3" sort by title. Any other value adds no Desc column and leaves the view unsorted.
        /// </summary>
        string _ddlSortOrder = ConfigurationManager.AppSettings["DropDownSortingOrder"];
        /// <summary>
        /// Holds the employee table that BindEmployeeGrid last loaded. A new page instance is built
        /// for each request, so this is empty again on every postback until that method runs.
        /// </summary>
        DataSet _EmployeeDateSet = new DataSet();

        protected void Page_Load(object sender, EventArgs e)
        {
            // The status images and the message are cleared on every request, postbacks included.
            // Any success or error shown afterwards was therefore set during this request.
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", MessageType.Information);

            // Everything below is first-request setup. Postbacks rely on the event handlers
            // further down to rebind what they need.
            if (Page.IsPostBack)
                return;

            // Called with a fixed identifier, the raw sys value and the whole query string, before
            // any data is loaded.
            UXUtilities.CanView(Request.QueryString["sys"], "73dac95f-4a35-4247-ab90-55671047ce3c", Request.QueryString.ToString());
            
            // OnLoad reads the S query value with int.Parse, so the first request must carry a
            // numeric S.
            OnLoad();
            // Fills the submit-to combo that UpdateHistory reads on every save.
            populateUsers();

            // The action grid is bound before ddl_Form is populated, so BindDetailGrid falls back
            // to the plnId query value. txt_EmployeeId is still empty too, so it falls back to the
            // id query value. Both query keys must therefore be present on first load.
            BindDetailGrid();
            DetailGrid.DataBind();

            UXUtilities.Refresh(btnSave, btnSearch);
            UXUtilities.Refresh(BTN_SUBMIT, BTN_RETURN, BTN_REJECT, BTN_HOLD, BTN_APPROVE);

            // The lookup combos must be filled before Retrieve runs below. Retrieve picks stored
            // values through SelectedValue, and those values need matching items to select.
            PopulateDocCombo();
            PopulateActTypeCombo();

            // These are the edit combos for the proposed values. ddlb_NewCmp is filled before the
            // department, location and section lists, so those lists are first filtered by its
            // placeholder "0".
            PopulateJDCombo();
            PopulateCPYCombo();
            PopulateDPTCombo();
            PopulateGrdCombo();
            PopulateLocCombo();
            PopulateSecCombo();

            // These are the filter combos for the employee grid. Each starts with an ALL item
            // valued "000", which BindEmployeeGrid treats as no filter.
            PopulateDepartment();
            PopulateSection();
            PopulateLocation();
            PopulateGrade();
            PopulateYear();

            PopulateLeavingReason();

            // Fills the payment-period list used for leaving, then the period list for the action
            // itself.
            PopulateCalendar();
            PopulateCalendarPeriod();
          
            PopulateForms();

            // BindEmployeeGrid also resets the year filter and clears txt_EmployeeId, so Retrieve
            // below runs with an empty employee id.
            BindEmployeeGrid();
            Employee_Grid.DataBind();

            string _ActId = "";

            // The first action row of the grid is the record the whole page edits. When the grid
            // is empty, "0" is passed so that Retrieve can clear the form if no action comes back.
            if (DetailGrid.Items.Count > 0)
            {
                _ActId = ((GridEditableItem)DetailGrid.Items[0])["ACT_ID"].Text.ToString();
            }
            else
            {
                _ActId = "0";
            }
            
            Retrieve(_ActId);
            ShowHideFilter();
        }

        /// <summary>
        /// Loads one HR action by ACT_ID and copies it into the form, or clears the form when no
        /// row is returned. It returns 1 on both paths. Callers pass the ACT_ID of the first
        /// DetailGrid row, or "0" when the grid is empty.
        /// </summary>
        private int Retrieve(string Code)
        {
            IBLHRAction _BLHRAction = PerformanceBLFactory.GetHRAction();
            IBLEmployee _BLEmployee = SetupBLFactory.GetEmployee();
       
            IEnvelope request = new Envelope();
            IEnvelope requestEmployee = new Envelope();

            request.SetMaster(Code);
            // Only the first row of the first table is read; any further rows are ignored.
            DataSet _ds = (DataSet)_BLHRAction.GetActionById(request).GetMaster();
            if (_ds.Tables[0].Rows.Count>0)
            {
                // PLN_ID must convert to Int32; a DBNull or text value throws here.
                int planId = Convert.ToInt32(_ds.Tables[0].Rows[0]["PLN_ID"]);

                // AssessmentScore is scaled by 100/5 before the rule lookup, so a score of 4
                // becomes 80 and 3.5 becomes 70. When the score is blank, GetRules is not called,
                // and grd_Rules is left untouched by this call.
                if (_ds.Tables[0].Rows[0]["AssessmentScore"] != null && _ds.Tables[0].Rows[0]["AssessmentScore"].ToString().Trim()!="")
                {
                    double assmtRating= Convert.ToDouble(_ds.Tables[0].Rows[0]["AssessmentScore"].ToString());
                    double assmtRating1 = assmtRating * 100 / 5 ;
                    GetRules(planId,assmtRating1);
                }
                // The stored CLP_ID is selected in the period combo. The combo holds only the
                // periods returned by GetCurrentPeriod.
                ddlb_CalendarPeriod.SelectedValue = _ds.Tables[0].Rows[0]["CLP_ID"].ToString();
                lbl_HRActStatus.Text = _ds.Tables[0].Rows[0]["ACT_STATUS"].ToString();
                // The date picker is set only when ASM_Date has text. An empty value leaves
                // whatever date was already in the picker.
                if (_ds.Tables[0].Rows[0]["ASM_Date"].ToString() != "" && _ds.Tables[0].Rows[0]["ASM_Date"].ToString() != null)
                {
                    dt_AssessmentDate.SelectedDate = Convert.ToDateTime(_ds.Tables[0].Rows[0]["ASM_Date"].ToString());
                }
                txt_Score.Text = _ds.Tables[0].Rows[0]["Rating"].ToString();

                ddlb_ActionType.SelectedValue = _ds.Tables[0].Rows[0]["ActTyp_Id"].ToString();
                txt_CurrGorssSal.Text = _ds.Tables[0].Rows[0]["ACT_CURRGROSSSAL"].ToString();
                txt_IncrPrcnt.Text = _ds.Tables[0].Rows[0]["ACT_INCRRATE"].ToString();
                txt_IncrAbs.Text = _ds.Tables[0].Rows[0]["ACT_INCRABSL"].ToString();
                txt_FinalGrossSal.Text = _ds.Tables[0].Rows[0]["ACT_FINALGROSSSAL"].ToString();
                txt_marketadjust.Text = _ds.Tables[0].Rows[0]["ACT_MARKETADJUSTMENT"].ToString();

                txt_CurrJobPosn.Text = _ds.Tables[0].Rows[0]["JD_TITLE"].ToString();
                // Each current value is shown as text next to the combo that holds the proposed
                // value (NewJD_ID, NewCPY_ID, and so on).
                ddlb_NewJobPosn.SelectedValue = _ds.Tables[0].Rows[0]["NewJD_ID"].ToString();

                txt_CurrCmp.Text = _ds.Tables[0].Rows[0]["CPY_NAME"].ToString();
                ddlb_NewCmp.SelectedValue = _ds.Tables[0].Rows[0]["NewCPY_ID"].ToString();

                // When the stored action names a new company, the department, location, grade and
                // section lists are rebuilt for that company first. This lets the stored values
                // assigned below find matching items. The rebuild also resets each of those combos
                // to its placeholder. A non-numeric company value throws in Convert.ToInt32.
                if (Convert.ToInt32(ddlb_NewCmp.SelectedValue) > 0)
                {
                    PopulateDPTCombo();
                    PopulateLocCombo();
                    PopulateGrdCombo();
                    PopulateSecCombo();
                }
       
                txt_CurrDept.Text = _ds.Tables[0].Rows[0]["DPT_TITLE"].ToString();
                ddlb_NewDept.SelectedValue = _ds.Tables[0].Rows[0]["NewDPT_ID"].ToString();

                txt_Location.Text = _ds.Tables[0].Rows[0]["LOC_TITLE"].ToString();
                // The location and section combos use REV_LOC_ID and REV_SEC_ID, whose placeholder
                // values are "000", not "0".
                ddlb_Location.SelectedValue = _ds.Tables[0].Rows[0]["REV_LOC_ID"].ToString();

                txt_CurrGarde.Text = _ds.Tables[0].Rows[0]["EMPG_TITLE"].ToString();
                ddlb_NewJobGrade.SelectedValue = _ds.Tables[0].Rows[0]["EMPG_ID"].ToString();

                txt_Section.Text = _ds.Tables[0].Rows[0]["SEC_TITLE"].ToString();
                ddlb_Section.SelectedValue = _ds.Tables[0].Rows[0]["REV_SEC_ID"].ToString();

                if (txt_EmployeeId.Text != null || txt_EmployeeId.Text.Trim() != "")
                {
                    requestEmployee.ID = txt_EmployeeId.Text.Trim();
                    // Probation data comes from a separate employee lookup, keyed by the trimmed
                    // text of the employee id box.
                    DataSet _Probation = _BLEmployee.GetEmployeeProbationInfo(requestEmployee).GetMaster() as DataSet;
                    if (_Probation.Tables[0].Rows.Count > 0)
                    {
                        // EMP_JOINDATENEW fills the confirmation picker that matches the selected
                        // action type text, "Confirm Job" or "Extend Probation". For any other
                        // type, neither picker is set.
                        if (_Probation.Tables[0].Rows[0]["EMP_JOINDATENEW"] != null && _Probation.Tables[0].Rows[0]["EMP_JOINDATENEW"].ToString() != "" && ddlb_ActionType.SelectedItem.Text == "Confirm Job")
                        {
                            dt_ConfirmationDate.SelectedDate = Convert.ToDateTime(_Probation.Tables[0].Rows[0]["EMP_JOINDATENEW"].ToString());
                        }
                        else if (_Probation.Tables[0].Rows[0]["EMP_JOINDATENEW"] != null && _Probation.Tables[0].Rows[0]["EMP_JOINDATENEW"].ToString() != "" && ddlb_ActionType.SelectedItem.Text == "Extend Probation")
                        {
                            dt_ConfirmationDate2.SelectedDate = Convert.ToDateTime(_Probation.Tables[0].Rows[0]["EMP_JOINDATENEW"].ToString());
                        }
                        txt_NoticePeriod.Text = _Probation.Tables[0].Rows[0]["EMP_NOTICEPERIOD"].ToString();
                        txt_ProbationPeriod.Text = _Probation.Tables[0].Rows[0]["EMP_PROBATION_PERIOD"].ToString();
                        // The leaving date is set only when EMP_DATELEAVE has text; otherwise the
                        // picker keeps its current value.
                        if (_Probation.Tables[0].Rows[0]["EMP_DATELEAVE"] != null && _Probation.Tables[0].Rows[0]["EMP_DATELEAVE"].ToString() != "")
                        {
                            dt_DateLeave.SelectedDate = Convert.ToDateTime(_Probation.Tables[0].Rows[0]["EMP_DATELEAVE"].ToString());
                        }
                        // EMP_LEAVEPERPAYMENT is matched against CLP_ID, the value field that
                        // PopulateCalendar gives ddl_PaymentPeriod.
                        if (_Probation.Tables[0].Rows[0]["EMP_LEAVEPERPAYMENT"] != null && _Probation.Tables[0].Rows[0]["EMP_LEAVEPERPAYMENT"].ToString() != "")
                        {
                            ddl_PaymentPeriod.SelectedValue = _Probation.Tables[0].Rows[0]["EMP_LEAVEPERPAYMENT"].ToString();
                        }
                    }
                }
            }
            else
            {
                // Reset branch. The values used here match what the populate methods insert: "0"
                // for most combos and "000" for location and section.
                imgsuccess.Visible = false;
                imgerror.Visible = false;
                Utilities.SetMessage(lblMessage, " ", MessageType.Information);

                lbl_HRActStatus.Text = "";
                // Index 0 of the period combo is a real period, because PopulateCalendarPeriod
                // adds no placeholder item.
                ddlb_CalendarPeriod.SelectedIndex = 0;
                dt_AssessmentDate.SelectedDate = null;
                txt_Score.Text = "";
                ddlb_ActionType.SelectedValue = "0";
                txt_CurrGorssSal.Text = "";
                txt_IncrPrcnt.Text = "";
                txt_IncrAbs.Text = "";
                txt_FinalGrossSal.Text = "";
                txt_marketadjust.Text = "";
                txt_CurrJobPosn.Text = "";
                ddlb_NewJobPosn.SelectedValue = "0";
                txt_CurrCmp.Text = "";
                ddlb_NewCmp.SelectedValue = "0";
                txt_CurrDept.Text = "";
                ddlb_NewDept.SelectedValue = "0";
                txt_Location.Text = "";
                ddlb_Location.SelectedValue = "000";
                txt_CurrGarde.Text = "";
                ddlb_NewJobGrade.SelectedValue = "0";
                txt_Section.Text = "";
                ddlb_Section.SelectedValue = "000";
                // Rebinds the rules grid with plan 0 and score 0, so the grid is rebound instead
                // of keeping the previous action's rules.
                GetRules(0, 0);
            }
            return 1;
        }

        /// <summary>
        /// Fetches the plan rules for a plan id and the scaled score that Retrieve passes, adds
        /// boolean columns derived from the BRClc_ flag columns, and binds the result to grd_Rules.
        /// It then sets the rule columns and the panel visibility, so every call also re-runs
        /// EnableDisableControls.
        /// </summary>
        private void GetRules(int _PlanId,  double _Score)
        {
            IBLAssessmentPlanRules _BLPlanRule = PerformanceBLFactory.GetAssessmentPlanRule();
            AssessmentPlanRuleSchema schema = new AssessmentPlanRuleSchema();
            IEnvelope _Envelope = new Envelope();
            

            schema.PlanId = _PlanId.ToString();
            schema.StageScore = _Score;
            _Envelope.SetMaster(schema);
            // The schema travels as the envelope master; PlanId goes as text and StageScore as a
            // double.
            DataSet _ds = _BLPlanRule.GetPlanRuleByPlanIdAndScore(_Envelope).GetMaster() as DataSet;
            if (_ds.Tables[0].Rows.Count > 0)
            {

                // The six Is columns are added only when rows come back; an empty result is bound
                // as it is.
                _ds.Tables[0].Columns.Add("IsIncrement", Type.GetType("System.Boolean"));
                _ds.Tables[0].Columns.Add("IsTraining", Type.GetType("System.Boolean"));
                _ds.Tables[0].Columns.Add("IsPromotion", Type.GetType("System.Boolean"));
                _ds.Tables[0].Columns.Add("IsConfirmJob", Type.GetType("System.Boolean"));
                _ds.Tables[0].Columns.Add("IsExtndProbation", Type.GetType("System.Boolean"));
                _ds.Tables[0].Columns.Add("IsDeclineJob", Type.GetType("System.Boolean"));


                for (int i = 0; i < _ds.Tables[0].Rows.Count; i++)
                {
                    // A flag counts as true only when its text is exactly "1". The values "0",
                    // blank, DBNull and "True" all give false.
                    if (_ds.Tables[0].Rows[i]["BRClc_IsIncrement"].ToString() == "1")
                        _ds.Tables[0].Rows[i]["IsIncrement"] = true;
                    else
                        _ds.Tables[0].Rows[i]["IsIncrement"] = false;

                    if (_ds.Tables[0].Rows[i]["BRClc_IsTraining"].ToString() == "1")
                        _ds.Tables[0].Rows[i]["IsTraining"] = true;
                    else
                        _ds.Tables[0].Rows[i]["IsTraining"] = false;

                    if (_ds.Tables[0].Rows[i]["BRClc_IsPromotion"].ToString() == "1")
                        _ds.Tables[0].Rows[i]["IsPromotion"] = true;
                    else
                        _ds.Tables[0].Rows[i]["IsPromotion"] = false;

                    if (_ds.Tables[0].Rows[i]["BRClc_IsConfirmJob"].ToString() == "1")
                        _ds.Tables[0].Rows[i]["IsConfirmJob"] = true;
                    else
                        _ds.Tables[0].Rows[i]["IsConfirmJob"] = false;

                    if (_ds.Tables[0].Rows[i]["BRClc_IsExtndProbation"].ToString() == "1")
                        _ds.Tables[0].Rows[i]["IsExtndProbation"] = true;
                    else
                        _ds.Tables[0].Rows[i]["IsExtndProbation"] = false;

                    if (_ds.Tables[0].Rows[i]["BRClc_IsDeclineJob"].ToString() == "1")
                        _ds.Tables[0].Rows[i]["IsDeclineJob"] = true;
                    else
                        _ds.Tables[0].Rows[i]["IsDeclineJob"] = false;
                }

            }
            // Bound even when empty, so the grid always shows the latest lookup.
            grd_Rules.DataSource = _ds;
            grd_Rules.DataBind();

            SetRuleGridColumns();
            EnableDisableControls();
        }

        /// <summary>
        /// Shows either the columns at indexes 5–7 or those at 8–10 of grd_Rules, depending on
        /// whether the action type text is exactly "Probation". The indexes are positional, so they
        /// must follow the grid's column order.
        /// </summary>
        private void SetRuleGridColumns()
        {
            if (ddlb_ActionType.Items.Count > 0)
            {
                if (ddlb_ActionType.SelectedItem.Text.ToString() != "Probation")
                {
                    // With no rule rows, the column display flags are left as they were.
                    if (grd_Rules.Items.Count > 0)
                    {
                        grd_Rules.Columns[5].Display = true;
                        grd_Rules.Columns[6].Display = true;
                        grd_Rules.Columns[7].Display = true;
                        grd_Rules.Columns[8].Display = false;
                        grd_Rules.Columns[9].Display = false;
                        grd_Rules.Columns[10].Display = false;
                    }
                }
                else
                {
                    if (grd_Rules.Items.Count > 0)
                    {
                        grd_Rules.Columns[5].Display = false;
                        grd_Rules.Columns[6].Display = false;
                        grd_Rules.Columns[7].Display = false;
                        grd_Rules.Columns[8].Display = true;
                        grd_Rules.Columns[9].Display = true;
                        grd_Rules.Columns[10].Display = true;
                    }
                }
            }
        }

        /// <summary>
        /// Writes the form into the action identified by the first DetailGrid row, then adds a
        /// history entry. For an Approved status it also updates the employee's probation,
        /// placement and salary records. It always returns 1. Success is reported only through
        /// imgsuccess and the message, and UpdateStatus_Click checks imgsuccess after approval.
        /// </summary>
        private int Save()
        {
            IBLOperations _BLHRAction = PerformanceBLFactory.GetHRAction();
            
            HRActionSchema schema = new HRActionSchema();
            IEnvelope _Envelope = new Envelope();

            int ret = 0;
            int ret2 = 0;

                try
                {
                    bool _IsHold = false;

                    // Requires at least one DetailGrid row. With none, the indexer throws and the
                    // catch below shows the message.
                    schema.ID = ((GridEditableItem)DetailGrid.Items[0])["ACT_ID"].Text;
                    // The action date is set to today on every save; the stored date is not kept.
                    schema.DATE = DateTime.Today;
                    // STATUS comes from the label. Retrieve fills it from ACT_STATUS, and
                    // UpdateStatus overwrites it with the new status name before calling Save.
                    schema.STATUS = lbl_HRActStatus.Text.Trim();

                    // The value goes through Int16, so a number outside that range throws and the
                    // save ends in the catch.
                    schema.ACTTYPID = (int)Convert.ToInt16(ddlb_ActionType.SelectedValue);

                    schema.REVJDID = ddlb_NewJobPosn.SelectedValue;
                    schema.REVCMPID = ddlb_NewCmp.SelectedValue;
                    schema.REVDEPTID = ddlb_NewDept.SelectedValue;
                    schema.REVLOCID = ddlb_Location.SelectedValue;
                    schema.EMPGID = ddlb_NewJobGrade.SelectedValue;
                    schema.REVSECID = ddlb_Section.SelectedValue;

                    // Blank numeric fields are saved as 0. Non-numeric text throws a
                    // FormatException, which the catch below handles.
                    if (String.IsNullOrEmpty(txt_IncrPrcnt.Text.Trim()))
                        schema.INCRRATE = 0.0;
                    else
                        schema.INCRRATE = Convert.ToDouble(txt_IncrPrcnt.Text.Trim());

                    if (String.IsNullOrEmpty(txt_IncrAbs.Text.Trim()))
                        schema.INCRABSL = 0.0;
                    else
                        schema.INCRABSL = Convert.ToDouble(txt_IncrAbs.Text.Trim());

                    if (String.IsNullOrEmpty(txt_CurrGorssSal.Text.Trim()))
                        schema.CURRGROSSSAL = 0.0;
                    else
                        schema.CURRGROSSSAL = Convert.ToDouble(txt_CurrGorssSal.Text.Trim());

                    if (String.IsNullOrEmpty(txt_FinalGrossSal.Text.Trim()))
                        schema.FINALGROSSSAL = 0.0;
                    else
                        schema.FINALGROSSSAL = Convert.ToDouble(txt_FinalGrossSal.Text.Trim());

                    if (String.IsNullOrEmpty(txt_marketadjust.Text.Trim()))
                        schema.MARKETADJUST = 0.0;
                    else
                        schema.MARKETADJUST = Convert.ToDouble(txt_marketadjust.Text.Trim());

                    // The approver fields get an empty name and today's date on every save.
                    schema.ApprovedBy="";
                    schema.ApprovedWhen=DateTime.Today;

                    // The selected period id is sent as text here; the approved branch below
                    // converts the same value to int.
                    schema.PeriodId = ddlb_CalendarPeriod.SelectedValue;

                    _Envelope.SetMaster(schema);
                    // The edit and the history entry are both written before the results are
                    // checked. The Approved updates below also run regardless of ret and ret2.
                    ret = _BLHRAction.Edit(_Envelope);
                    ret2= UpdateHistory(schema.ID);

                    // Case-insensitive comparison with the status text. UpdateStatus writes the
                    // name of RequestStatus.Approved, so the approve button reaches this branch.
                    if (schema.STATUS.Trim().ToLower() == "Approved".ToLower())
                    {
                        IBLEmployee _BLEmployee = SetupBLFactory.GetEmployee();
                        HRMSSynlogSchema _HRMSSynlogSchema = new HRMSSynlogSchema();
                        EmployeeSchema _SchemaEmployee = new EmployeeSchema();
                        EmployeePlacementSchema _SchemaEmployeePlacement = new EmployeePlacementSchema();
                        EmployeeSalarySchema _SchemaEmployeeSalary = new EmployeeSalarySchema();

                        IEnvelope _EnvelopeEmployee = new Envelope();
                        IEnvelope _EnvelopeEmployeePlacement = new Envelope();
                        IEnvelope _EnvelopeEmployeeSalary = new Envelope();

                        // One EmployeeSchema carries the employee id into whichever probation
                        // update the action type selects. Other action types skip
                        // UpdateActionEmpProbation.
                        _SchemaEmployee.ID = ((GridEditableItem)DetailGrid.Items[0])["EMP_ID"].Text;

                        if (ddlb_ActionType.SelectedItem.Text.ToString().ToLower() == "Confirm Job".ToLower())
                        {
                            if (dt_ConfirmationDate.SelectedDate.HasValue)
                            {
                                _SchemaEmployee.JoiningDateNew = Convert.ToDateTime(dt_ConfirmationDate.SelectedDate);
                            }
                            // txt_NoticePeriod must hold an integer here; blank text makes
                            // Convert.ToInt32 throw.
                            _SchemaEmployee.NoticePeriod = Convert.ToInt32(txt_NoticePeriod.Text.Trim());
                            _EnvelopeEmployee.SetMaster(_SchemaEmployee);
                            _BLEmployee.UpdateActionEmpProbation(_EnvelopeEmployee);
                        }
                        else if (ddlb_ActionType.SelectedItem.Text.ToString().ToLower() == "Extend Probation".ToLower())
                        {
                            if (dt_ConfirmationDate2.SelectedDate.HasValue)
                            {
                                _SchemaEmployee.JoiningDateNew = Convert.ToDateTime(dt_ConfirmationDate2.SelectedDate);
                            }

                            // txt_ProbationPeriod must likewise hold an integer whenever Extend
                            // Probation is approved.
                            _SchemaEmployee.ProbationPeriod = Convert.ToInt32(txt_ProbationPeriod.Text.Trim());
                            _EnvelopeEmployee.SetMaster(_SchemaEmployee);

                            _BLEmployee.UpdateActionEmpProbation(_EnvelopeEmployee);

                        }
                        else if (ddlb_ActionType.SelectedItem.Text.ToString().ToLower() == "Decline Job".ToLower() && dt_DateLeave.SelectedDate.HasValue)
                        {
                            _SchemaEmployee.DateLeaving = Convert.ToDateTime(dt_DateLeave.SelectedDate);
                            _SchemaEmployee.LeavePerPayment = Convert.ToInt32(ddl_PaymentPeriod.SelectedValue.ToString());
                            _EnvelopeEmployee.SetMaster(_SchemaEmployee);

                            _BLEmployee.UpdateActionEmpProbation(_EnvelopeEmployee);
                        }


                        // The placement and salary updates run for every approved action, whatever
                        // its type. They use the combo values even when those are still on their
                        // placeholders.
                        _SchemaEmployeePlacement.Code = ((GridEditableItem)DetailGrid.Items[0])["EMP_CODE"].Text;
                        _SchemaEmployeePlacement.Designation = ddlb_NewJobPosn.SelectedValue;
                        _SchemaEmployeePlacement.Department = ddlb_NewDept.SelectedValue;
                        _SchemaEmployeePlacement.Location = ddlb_Location.SelectedValue;
                        _SchemaEmployeePlacement.Grade = ddlb_NewJobGrade.SelectedValue;
                        _SchemaEmployeePlacement.SectionDivision = ddlb_Section.SelectedValue;

                        // The calendar period value must be numeric. It is also recorded as the
                        // second key of the sync-log entry.
                        _SchemaEmployeePlacement.Period = Convert.ToInt32(ddlb_CalendarPeriod.SelectedValue);

                        // The sync-log row takes its id from getMaxSyncID, names the placement
                        // table by its table id, and keys the changed row by employee code and
                        // period, with action E from SyncAction.
                        _HRMSSynlogSchema.HSL_Isyncid = CommonMethods.getMaxSyncID();
                        _HRMSSynlogSchema.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.SETUP_EMPLOYEEPLACEMENT.ToString());
                        // Session["User"] must hold a Dictionary<string, string> with a Name
                        // entry; otherwise this cast or lookup throws.
                        _HRMSSynlogSchema.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];
                        _HRMSSynlogSchema.HSL_spkname1 = _SchemaEmployeePlacement.Code;
                        _HRMSSynlogSchema.HSL_spkname2 = ddlb_CalendarPeriod.SelectedValue;
                        _HRMSSynlogSchema.HSL_spkname3 = string.Empty;
                        _HRMSSynlogSchema.HSL_spkname4 = string.Empty;
                        _HRMSSynlogSchema.HSL_spkname5 = string.Empty;
                        _HRMSSynlogSchema.HSL_spkname6 = string.Empty;
                        _HRMSSynlogSchema.HSL_saction = SyncAction.E.ToString();
                        _HRMSSynlogSchema.HSL_syncTag = 0;
                        _HRMSSynlogSchema.HSL_HRMSsyncTag = 0;
                        _HRMSSynlogSchema.HSL_HRMSsyncMessage = string.Empty;

                        _EnvelopeEmployeePlacement.SetMaster(_SchemaEmployeePlacement);
                        // The placement goes in as the envelope master and its sync log as the
                        // detail.
                        _EnvelopeEmployeePlacement.SetDetail(_HRMSSynlogSchema);
                        _BLEmployee.UpdateActionEmpPlacement(_EnvelopeEmployeePlacement);


                        _SchemaEmployeeSalary.Code = ((GridEditableItem)DetailGrid.Items[0])["EMP_CODE"].Text;
                        _SchemaEmployeeSalary.Period = Convert.ToInt32(ddlb_CalendarPeriod.SelectedValue);

                        // A blank final gross is sent as 0.
                        if (String.IsNullOrEmpty(txt_FinalGrossSal.Text.Trim()))
                        {
                            _SchemaEmployeeSalary.Gross = 0.0;
                        }
                        else
                        {
                            _SchemaEmployeeSalary.Gross = Convert.ToDouble(txt_FinalGrossSal.Text.Trim());
                        }

                        // The same HRMSSynlogSchema instance is refilled for the salary update,
                        // with a new sync id and the salary table id. UpdateActionEmpPlacement has
                        // already been called with it above.
                        _HRMSSynlogSchema.HSL_Isyncid = CommonMethods.getMaxSyncID();
                        _HRMSSynlogSchema.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.PAYROLL_SALMASTER.ToString());
                        _HRMSSynlogSchema.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];
                        _HRMSSynlogSchema.HSL_spkname1 = _SchemaEmployeeSalary.Code;
                        _HRMSSynlogSchema.HSL_spkname2 = ddlb_CalendarPeriod.SelectedValue;
                        _HRMSSynlogSchema.HSL_spkname3 = string.Empty;
                        _HRMSSynlogSchema.HSL_spkname4 = string.Empty;
                        _HRMSSynlogSchema.HSL_spkname5 = string.Empty;
                        _HRMSSynlogSchema.HSL_spkname6 = string.Empty;
                        _HRMSSynlogSchema.HSL_saction = SyncAction.E.ToString();
                        _HRMSSynlogSchema.HSL_syncTag = 0;
                        _HRMSSynlogSchema.HSL_HRMSsyncTag = 0;
                        _HRMSSynlogSchema.HSL_HRMSsyncMessage = string.Empty;
                        _EnvelopeEmployeeSalary.SetMaster(_SchemaEmployeeSalary);
                        _EnvelopeEmployeeSalary.SetDetail(_HRMSSynlogSchema);
                        _BLEmployee.UpdateActionEmpSalary(_EnvelopeEmployeeSalary);
                    }

                    // Button and menu refresh runs whether or not the save succeeded.
                    RefreshUrl();

                    // On success the form is reloaded through Retrieve, so the values shown
                    // afterwards are the stored ones. If either result is not 1, neither image is
                    // shown and no message is set.
                    if (ret == 1 && ret2 == 1)
                    {
                        string _ActId = "";

                        if (DetailGrid.Items.Count > 0)
                        {
                            _ActId = ((GridEditableItem)DetailGrid.Items[0])["ACT_ID"].Text.ToString();
                        }
                        else
                        {
                            _ActId = "0";
                        }

                        Retrieve(_ActId);

                        imgsuccess.Visible = true;
                        imgerror.Visible = false;

                        Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Information);
                    }
                }
                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;                    
                    // Utilities.GetExceptionMessage may return null, in which case the raw
                    // exception message is used. Either text is cut to its first 60 characters, so
                    // a 75-character message shows only 60.
                    string _mg = Utilities.GetExceptionMessage(ex.Message);

                    if (_mg != null)
                    {
                        if (_mg.Trim().ToString().Length >= 60)
                        {
                            Utilities.SetMessage(lblMessage, _mg.Substring(0, 60), MessageType.Error);
                        }
                        else
                        {
                            Utilities.SetMessage(lblMessage, _mg.ToString(), MessageType.Error);
                        }
                    }
                    else
                    {
                        if (ex.Message.Trim().ToString().Length >= 60)
                        {
                            Utilities.SetMessage(lblMessage, ex.Message.Substring(0, 60), MessageType.Error);
                        }
                        else
                        {
                            Utilities.SetMessage(lblMessage, ex.Message.ToString(), MessageType.Error);
                        }
                    }

                    RefreshUrl();

                }
            return 1;
        }

        /// <summary>
        /// When GriFilter is "0", the filter rows of both grids are collapsed. Any other value
        /// makes the Employee_Grid filter menu visible.
        /// </summary>
        private void ShowHideFilter()
        {
            string _filterFlag = ConfigurationManager.AppSettings["GriFilter"];
            if (_filterFlag == "0")
            {
                Employee_Grid.MasterTableView.IsFilterItemExpanded = false;
                DetailGrid.MasterTableView.IsFilterItemExpanded = false;
            }
            else
                Employee_Grid.FilterMenu.Visible = true;
                // This line is not part of the else, which covers only the previous statement, so
                // it runs for every GriFilter value.
                DetailGrid.FilterMenu.Visible = true;
        }

        private void PopulateDocCombo()
        {
        }

        /// <summary>
        /// Fills ddlb_ActionType with all action types, labelled and sorted by _ddlSortOrder. A
        /// "Please Select" item valued "0" goes first when any type exists, and Retrieve's reset
        /// branch selects it.
        /// </summary>
        private void PopulateActTypeCombo()
        {
            IBLHRAction _BLHRAction = PerformanceBLFactory.GetHRAction();
            IEnvelope request = new Envelope();

            DataSet _ds = (DataSet)_BLHRAction.GetAllActionTypes().GetMaster();

            // With code A1 and description Alpha, the label is "(A1) Alpha" under "1" or "2" and
            // "Alpha (A1)" under "3" or "4". The label is an expression column, so it is computed
            // from the row and not stored.
            if ((_ddlSortOrder == "1") || (_ddlSortOrder == "2"))
                _ds.Tables[0].Columns.Add("Desc", typeof(string), "'('+ ACTTYP_CODE + ')'+ ' ' + ACTTYP_DESCRIPTION");
            
            else if ((_ddlSortOrder == "3") || (_ddlSortOrder == "4"))
            _ds.Tables[0].Columns.Add("Desc", typeof(string), "ACTTYP_DESCRIPTION + ' ' + '('+ ACTTYP_CODE +')'");
     
            DataView view = new DataView();
            view.Table = _ds.Tables[0];

            if ((_ddlSortOrder == "1") || (_ddlSortOrder == "4"))
            view.Sort = "ACTTYP_CODE";
            
            else if ((_ddlSortOrder == "2") || (_ddlSortOrder == "3"))
            view.Sort = "ACTTYP_DESCRIPTION";
                
            // The combo binds to the DataView, so the sort set above decides the item order.
            ddlb_ActionType.DataSource = view;
            ddlb_ActionType.DataTextField = "Desc";
            ddlb_ActionType.DataValueField = "ACTTYP_ID";

            ddlb_ActionType.DataBind();

            if (_ds.Tables[0].Rows.Count > 0)
            {
                // Inserted after DataBind, so it stays first whatever the sort; it is added only
                // when the list has items.
                ddlb_ActionType.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
            }

        }

        /// <summary>
        /// Loads all job descriptions and adds a "-- Select --" row with JD_ID "0" to the data
        /// itself instead of inserting an item. The placeholder is therefore sorted along with the
        /// real rows, and it is then selected by value.
        /// </summary>
        private void PopulateJDCombo()
        {
            IBLJobDescription _jd = ProfileBLFactory.GetJobDescription();

            DataSet _ds = _jd.GetAll(RecordStatus.All).GetMaster() as DataSet;
            // Rows.Add(1) creates the row with 1 in its first column. The next two lines set the
            // id and title that the combo reads.
            _ds.Tables[0].Rows.Add(1);
            _ds.Tables[0].Rows[_ds.Tables[0].Rows.Count - 1]["JD_ID"] = "0";
            _ds.Tables[0].Rows[_ds.Tables[0].Rows.Count - 1]["JD_TITLE"] = "-- Select --";

            if ((_ddlSortOrder == "1") || (_ddlSortOrder == "2"))
                _ds.Tables[0].Columns.Add("Desc", typeof(string), "'('+ JD_CODE + ')'+ ' ' + JD_TITLE");

            else if ((_ddlSortOrder == "3") || (_ddlSortOrder == "4"))
                _ds.Tables[0].Columns.Add("Desc", typeof(string), "JD_TITLE + ' ' + '('+ JD_CODE +')'");

            DataView view = new DataView();
            view.Table = _ds.Tables[0];

            if ((_ddlSortOrder == "1") || (_ddlSortOrder == "4"))
                view.Sort = "JD_CODE";

            else if ((_ddlSortOrder == "2") || (_ddlSortOrder == "3"))
                view.Sort = "JD_TITLE";

            // Binding the view and not the table applies the sort chosen above.
            ddlb_NewJobPosn.DataSource = view;
            ddlb_NewJobPosn.DataTextField = "Desc";
            ddlb_NewJobPosn.DataValueField = "JD_ID";

            ddlb_NewJobPosn.DataBind();

            ddlb_NewJobPosn.SelectedValue = "0";
         }

        /// <summary>
        /// Loads all companies plus a "-- Select --" row whose CPY_ID is "0". Binding the table
        /// uses its DefaultView, so the CPY_ID sort set on that view applies. There is no Desc
        /// column here; the combo shows CPY_NAME alone.
        /// </summary>
        private void PopulateCPYCombo()
        {
            IBLOperations _Cpy = SetupBLFactory.GetCompany();
            DataSet _ds = _Cpy.GetAll(RecordStatus.All).GetMaster() as DataSet;
            DataView _view = new DataView();
            _ds.Tables[0].Rows.Add(1);
            _ds.Tables[0].Rows[_ds.Tables[0].Rows.Count - 1]["CPY_ID"] = "0";
            _ds.Tables[0].Rows[_ds.Tables[0].Rows.Count - 1]["CPY_NAME"] = "-- Select --";
                
            _view = _ds.Tables[0].DefaultView;
            _view.Sort = "CPY_ID";

            ddlb_NewCmp.DataSource = _ds.Tables[0];
            ddlb_NewCmp.DataTextField = "CPY_NAME";
            ddlb_NewCmp.DataValueField = "CPY_ID";
            ddlb_NewCmp.DataBind();

            // Starting at "0" means the company-filtered combos that load next use that value as
            // their filter.
            ddlb_NewCmp.SelectedValue = "0";
        }

        /// <summary>
        /// Loads the departments for the company in ddlb_NewCmp. When that combo has no value, the
        /// envelope ID stays unset and the combo gets whatever SelectDeptByCpyId returns for it.
        /// </summary>
        private void PopulateDPTCombo()
        {
            IBLDepartment _Dpt = SetupBLFactory.GetDepartment();
            IEnvelope _Envelope = new Envelope();
            if ((ddlb_NewCmp.SelectedValue != null) && (ddlb_NewCmp.SelectedValue.ToString() != ""))
            {
                _Envelope.ID = ddlb_NewCmp.SelectedValue.ToString();
            }

            DataSet _ds = _Dpt.SelectDeptByCpyId(_Envelope).GetMaster() as DataSet;

            if ((_ddlSortOrder == "1") || (_ddlSortOrder == "2"))
                _ds.Tables[0].Columns.Add("Desc", typeof(string), "'('+ DPT_CODE + ')'+ ' ' + DPT_TITLE");

            else if ((_ddlSortOrder == "3") || (_ddlSortOrder == "4"))
                _ds.Tables[0].Columns.Add("Desc", typeof(string), "DPT_TITLE + ' ' + '('+ DPT_CODE +')'");

            DataView view = new DataView();
            view.Table = _ds.Tables[0];

            if ((_ddlSortOrder == "1") || (_ddlSortOrder == "4"))
                view.Sort = "DPT_CODE";

            else if ((_ddlSortOrder == "2") || (_ddlSortOrder == "3"))
                view.Sort = "DPT_TITLE";

            ddlb_NewDept.DataTextField = "Desc";
            ddlb_NewDept.DataValueField = "DPT_ID";
            ddlb_NewDept.DataSource = view;
            
            ddlb_NewDept.DataBind();
            // The "-- Select --" item valued "0" is inserted only when departments came back; with
            // none, the combo stays empty.
            if (_ds.Tables[0].Rows.Count > 0)
            {
                RadComboBoxItem _item = new RadComboBoxItem();
                _item.Text = "-- Select --";
                _item.Value = "0";
                ddlb_NewDept.Items.Insert(0, _item);
                ddlb_NewDept.SelectedValue = "0";
            }

      
        }

        /// <summary>
        /// Grades are not filtered by company. The placeholder row is added to the data as in
        /// PopulateJDCombo, and selecting "0" picks it.
        /// </summary>
        private void PopulateGrdCombo()
        {
            IBLEmployeeGrade _jd = SetupBLFactory.GetEmployeeGrade();

            DataSet _ds = _jd.GetAll(RecordStatus.All).GetMaster() as DataSet;
            _ds.Tables[0].Rows.Add(1);
            _ds.Tables[0].Rows[_ds.Tables[0].Rows.Count - 1]["EMPG_ID"] = "0";
            _ds.Tables[0].Rows[_ds.Tables[0].Rows.Count - 1]["EMPG_TITLE"] = "-- Select --";

            if ((_ddlSortOrder == "1") || (_ddlSortOrder == "2"))
                _ds.Tables[0].Columns.Add("Desc", typeof(string), "'('+EMPG_CODE +')'+ ' ' + EMPG_TITLE");

            else if ((_ddlSortOrder == "3") || (_ddlSortOrder == "4"))
                _ds.Tables[0].Columns.Add("Desc", typeof(string), "EMPG_TITLE + ' ' +'('+ EMPG_CODE+')'");

            DataView view = new DataView();
            view.Table = _ds.Tables[0];

            if ((_ddlSortOrder == "1") || (_ddlSortOrder == "4"))
                view.Sort = "EMPG_CODE";

            else if ((_ddlSortOrder == "2") || (_ddlSortOrder == "3"))
                view.Sort = "EMPG_TITLE";


            ddlb_NewJobGrade.DataSource = view;
            ddlb_NewJobGrade.DataTextField = "Desc";
            ddlb_NewJobGrade.DataValueField = "EMPG_ID";
            
            ddlb_NewJobGrade.DataBind();

            ddlb_NewJobGrade.SelectedValue = "0";
        }

        /// <summary>
        /// Uses the same company filter as PopulateDPTCombo, but the placeholder value is "000",
        /// which Retrieve's reset branch also uses.
        /// </summary>
        private void PopulateLocCombo()
        {
            IBLLocation _Loc = SetupBLFactory.GetLocation();
            IEnvelope _Envelope = new Envelope();
            if ((ddlb_NewCmp.SelectedValue != null) && (ddlb_NewCmp.SelectedValue.ToString() != ""))
            {
                _Envelope.ID = ddlb_NewCmp.SelectedValue.ToString();
            }

            DataSet _ds = _Loc.SelectLocByCpyID(_Envelope).GetMaster() as DataSet;

            if ((_ddlSortOrder == "1") || (_ddlSortOrder == "2"))
                _ds.Tables[0].Columns.Add("Desc", typeof(string), "'('+LOC_CODE +')'+ ' ' + LOC_TITLE");

            else if ((_ddlSortOrder == "3") || (_ddlSortOrder == "4"))
                _ds.Tables[0].Columns.Add("Desc", typeof(string), "LOC_TITLE + ' ' +'('+ LOC_CODE+')'");

            DataView view = new DataView();
            view.Table = _ds.Tables[0];

            if ((_ddlSortOrder == "1") || (_ddlSortOrder == "4"))
                view.Sort = "LOC_CODE";

            else if ((_ddlSortOrder == "2") || (_ddlSortOrder == "3"))
                view.Sort = "LOC_TITLE";


            ddlb_Location.DataTextField = "Desc";
            ddlb_Location.DataValueField = "LOC_ID";
            ddlb_Location.DataSource = view;
            
            
            ddlb_Location.DataBind();

            // With no locations for the company, no placeholder is added and no item is selected.
            if (_ds.Tables[0].Rows.Count > 0)
            {
                RadComboBoxItem _item = new RadComboBoxItem();
                _item.Text = "-- Select --";
                _item.Value = "000";
                ddlb_Location.Items.Insert(0, _item);

                ddlb_Location.SelectedValue = "000";
            }
        }

        /// <summary>
        /// Same pattern as PopulateLocCombo, for sections; its placeholder is also "000".
        /// </summary>
        private void PopulateSecCombo()
        {
            IBLSection _Loc = SetupBLFactory.GetSection();
            IEnvelope _Envelope = new Envelope();
            if ((ddlb_NewCmp.SelectedValue != null) && (ddlb_NewCmp.SelectedValue.ToString() != ""))
            {
                _Envelope.ID = ddlb_NewCmp.SelectedValue.ToString();
            }

            DataSet _ds = _Loc.SelectSecByCpyID(_Envelope).GetMaster() as DataSet;

            if ((_ddlSortOrder == "1") || (_ddlSortOrder == "2"))
                _ds.Tables[0].Columns.Add("Desc", typeof(string), " '('+ SEC_CODE + ')' +' ' + SEC_TITLE");
            
            else if ((_ddlSortOrder == "3") || (_ddlSortOrder == "4"))
                _ds.Tables[0].Columns.Add("Desc", typeof(string), "SEC_TITLE + ' ' + '(' + SEC_CODE+')'");

            DataView view = new DataView();
            view.Table = _ds.Tables[0];

            if ((_ddlSortOrder == "1") || (_ddlSortOrder == "4"))
                view.Sort = "SEC_CODE";
            
            else if ((_ddlSortOrder == "2") || (_ddlSortOrder == "3"))
                view.Sort = "SEC_TITLE";

            ddlb_Section.DataSource = view;
            ddlb_Section.DataTextField = "Desc";
            ddlb_Section.DataValueField = "SEC_ID";

            ddlb_Section.DataBind();

            if (_ds.Tables[0].Rows.Count > 0)
            {
                RadComboBoxItem _item = new RadComboBoxItem();
                _item.Text = "-- Select --";
                _item.Value = "000";
                ddlb_Section.Items.Insert(0, _item);

                ddlb_Section.SelectedValue = "000";
            }
        }

        private void PopulateLeavingReason()
        {
        }

        /// <summary>
        /// Fills ddl_PaymentPeriod with every calendar period plus a "-- Select --" row whose
        /// CLP_ID is "0", sorted by CLP_ID. Save passes the selected value as LeavePerPayment,
        /// where "0" becomes 0.
        /// </summary>
        private void PopulateCalendar()
        {
            IBLOperations _Loc = SetupBLFactory.GetCalenderPeriod();
            IEnvelope request = new Envelope();

            DataSet _ds = _Loc.GetAll(RecordStatus.All).GetMaster() as DataSet;
           

            DataView _view = new DataView();

            _ds.Tables[0].Rows.Add(1);
            _ds.Tables[0].Rows[_ds.Tables[0].Rows.Count - 1]["CLP_ID"] = "0";
            _ds.Tables[0].Rows[_ds.Tables[0].Rows.Count - 1]["CLP_DESCRIPTION"] = "-- Select --";

            _view = _ds.Tables[0].DefaultView;
            _view.Sort = "CLP_ID";

            ddl_PaymentPeriod.DataSource = _view;
            ddl_PaymentPeriod.DataTextField = "CLP_DESCRIPTION";
            ddl_PaymentPeriod.DataValueField = "CLP_ID";

            ddl_PaymentPeriod.DataBind();

            ddl_PaymentPeriod.SelectedValue = "0";
        }

        /// <summary>
        /// Binds ddlb_CalendarPeriod to the periods returned by GetCurrentPeriod, with no
        /// placeholder, so its first item is a real period. Save converts the selected value to int
        /// for the placement and salary updates.
        /// </summary>
        private void PopulateCalendarPeriod()
        {
            IBLCalenderPeriod _Loc = SetupBLFactory.GetCalenderPeriod();
            DataSet _ds = _Loc.GetCurrentPeriod().GetMaster() as DataSet;
            DataView _view = new DataView();
            _view = _ds.Tables[0].DefaultView;
            _view.Sort = "CLP_ID";
                
            ddlb_CalendarPeriod.DataSource = _view;
            ddlb_CalendarPeriod.DataTextField = "CLP_DESCRIPTION";
            ddlb_CalendarPeriod.DataValueField = "CLP_ID";
            ddlb_CalendarPeriod.DataBind(); 
        }

        /// <summary>
        /// Returns 1 when DetailGrid has a first row with a non-empty ACT_ID. Otherwise it shows
        /// the error image, with no message text, and returns -1. The checks short-circuit from
        /// left to right, so the row indexer is reached only when a row exists.
        /// </summary>
        private int ValidateData()
        {
            if (DetailGrid.Items.Count <= 0 || ((GridEditableItem)DetailGrid.Items[0])["ACT_ID"] == null || ((GridEditableItem)DetailGrid.Items[0])["ACT_ID"].Text.ToString() == "") 
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                return -1;   
            }

            return 1;
        }

        /// <summary>
        /// Sets the master page title and shows its content column, then shows the menus for group
        /// 2 with the S query value. FindControl returns null when a control is missing, and the
        /// next line would then throw.
        /// </summary>
        private void OnLoad()
        {
            ExpandCollapse();

            HtmlGenericControl ht = (HtmlGenericControl)Master.FindControl("contenttitle");
            ht.InnerText = "HR Action";

            HtmlGenericControl ht1 = (HtmlGenericControl)Master.FindControl("contentcolumn");
            ht1.Visible = true;

            UXUtilities.ShowMenus(Master, 2, int.Parse((Request.QueryString["S"]).ToString()));
            UXUtilities.ShowGroups(Master, 2);
        }

        private void ResetForm()
        {
        }

        /// <summary>
        /// Fills the department filter from all departments, not just one company's, with an "ALL"
        /// item valued "000" first when any exist.
        /// </summary>
        private void PopulateDepartment()
        {
            IBLOperations _Dpt = SetupBLFactory.GetDepartment();
            IEnvelope request = new Envelope();

            DataSet _ds = (DataSet)_Dpt.GetAll(RecordStatus.All).GetMaster();

            if ((_ddlSortOrder == "1") || (_ddlSortOrder == "2"))
                _ds.Tables[0].Columns.Add("Desc", typeof(string), "'('+ DPT_CODE + ')'+ ' ' + DPT_TITLE");

            else if ((_ddlSortOrder == "3") || (_ddlSortOrder == "4"))
                _ds.Tables[0].Columns.Add("Desc", typeof(string), "DPT_TITLE + ' ' + '('+ DPT_CODE +')'");
           
            DataView view = new DataView();
            view.Table = _ds.Tables[0];

            if ((_ddlSortOrder == "1") || (_ddlSortOrder == "4"))
                view.Sort = "DPT_CODE";
            
            else if ((_ddlSortOrder == "2") || (_ddlSortOrder == "3"))
                view.Sort = "DPT_TITLE";


            ddl_Department.DataTextField = "Desc";
            ddl_Department.DataValueField = "DPT_ID";
            ddl_Department.DataSource = view;
            
            ddl_Department.DataBind();
            if (_ds.Tables[0].Rows.Count > 0)
            {
                RadComboBoxItem _item = new RadComboBoxItem();
                _item.Text = "ALL";
                _item.Value = "000";
                ddl_Department.Items.Insert(0, _item);

                ddl_Department.SelectedValue = "000";
            }
        }

        /// <summary>
        /// Same pattern for the section filter: all sections, with "ALL" valued "000" inserted only
        /// when rows exist.
        /// </summary>
        private void PopulateSection()
        {
            IBLOperations _Dpt = SetupBLFactory.GetSection();
            IEnvelope request = new Envelope();

            DataSet _ds = (DataSet)_Dpt.GetAll(RecordStatus.All).GetMaster();

            if ((_ddlSortOrder == "1") || (_ddlSortOrder == "2"))
                _ds.Tables[0].Columns.Add("Desc", typeof(string), " '('+ SEC_CODE + ')' +' ' + SEC_TITLE");

            else if ((_ddlSortOrder == "3") || (_ddlSortOrder == "4"))
                _ds.Tables[0].Columns.Add("Desc", typeof(string), "SEC_TITLE + ' ' + '(' + SEC_CODE+')'");

            DataView view = new DataView();
            view.Table = _ds.Tables[0];

            if ((_ddlSortOrder == "1") || (_ddlSortOrder == "4"))
                view.Sort = "SEC_CODE";

            else if ((_ddlSortOrder == "2") || (_ddlSortOrder == "3"))
                view.Sort = "SEC_TITLE";

            ddl_Section.DataTextField = "Desc";
            ddl_Section.DataValueField = "SEC_ID";
            ddl_Section.DataSource = view;

            ddl_Section.DataBind();
            if (_ds.Tables[0].Rows.Count > 0)
            {
                RadComboBoxItem _item = new RadComboBoxItem();
                _item.Text = "ALL";
                _item.Value = "000";
                ddl_Section.Items.Insert(0, _item);

                ddl_Section.SelectedValue = "000";

            }
        }

        /// <summary>
        /// Same pattern for the grade filter. BindEmployeeGrid does not read this combo, so its
        /// value does not change the employee list.
        /// </summary>
        private void PopulateGrade()
        {
            IBLOperations _EmpGrd = SetupBLFactory.GetEmployeeGrade();
            IEnvelope request = new Envelope();

            DataSet _ds = (DataSet)_EmpGrd.GetAll(RecordStatus.All).GetMaster();

            if ((_ddlSortOrder == "1") || (_ddlSortOrder == "2"))
                _ds.Tables[0].Columns.Add("Desc", typeof(string), "'('+EMPG_CODE +')'+ ' ' + EMPG_TITLE");

            else if ((_ddlSortOrder == "3") || (_ddlSortOrder == "4"))
                _ds.Tables[0].Columns.Add("Desc", typeof(string), "EMPG_TITLE + ' ' +'('+ EMPG_CODE+')'");

            DataView view = new DataView();
            view.Table = _ds.Tables[0];

            if ((_ddlSortOrder == "1") || (_ddlSortOrder == "4"))
                view.Sort = "EMPG_CODE";

            else if ((_ddlSortOrder == "2") || (_ddlSortOrder == "3"))
                view.Sort = "EMPG_TITLE";


            ddl_Grade.DataSource = view;
            ddl_Grade.DataTextField = "Desc";
            ddl_Grade.DataValueField = "EMPG_ID";
            
            ddl_Grade.DataBind();

            if (_ds.Tables[0].Rows.Count > 0)
            {
                RadComboBoxItem _item = new RadComboBoxItem();
                _item.Text = "ALL";
                _item.Value = "000";
                ddl_Grade.Items.Insert(0, _item);

                ddl_Grade.SelectedValue = "000";
            }
        }

        /// <summary>
        /// Same pattern for the location filter; BindEmployeeGrid compares its value with
        /// PL_LOCATION.
        /// </summary>
        private void PopulateLocation()
        {
            IBLOperations _Dpt = SetupBLFactory.GetLocation();
            IEnvelope request = new Envelope();

            DataSet _ds = (DataSet)_Dpt.GetAll(RecordStatus.All).GetMaster();

            if ((_ddlSortOrder == "1") || (_ddlSortOrder == "2"))
                _ds.Tables[0].Columns.Add("Desc", typeof(string), "'('+LOC_CODE +')'+ ' ' + LOC_TITLE");

            else if ((_ddlSortOrder == "3") || (_ddlSortOrder == "4"))
                _ds.Tables[0].Columns.Add("Desc", typeof(string), "LOC_TITLE + ' ' +'('+ LOC_CODE+')'");

            DataView view = new DataView();
            view.Table = _ds.Tables[0];

            if ((_ddlSortOrder == "1") || (_ddlSortOrder == "4"))
                view.Sort = "LOC_CODE";

            else if ((_ddlSortOrder == "2") || (_ddlSortOrder == "3"))
                view.Sort = "LOC_TITLE";


            ddl_Location.DataTextField = "Desc";
            ddl_Location.DataValueField = "LOC_ID";
            ddl_Location.DataSource = view;
            
            
            ddl_Location.DataBind();

            if (_ds.Tables[0].Rows.Count > 0)
            {
                RadComboBoxItem _item = new RadComboBoxItem();
                _item.Text = "ALL";
                _item.Value = "000";
                ddl_Location.Items.Insert(0, _item);
                ddl_Location.SelectedValue = "000";
            }
        }

        /// <summary>
        /// Builds a row filter from the department, location and section filters over a freshly
        /// loaded employee table, and sets the result as Employee_Grid's data source. The caller
        /// decides whether to DataBind. It also resets the year filter to ALL and clears
        /// txt_EmployeeId, which drops the previously chosen employee.
        /// </summary>
        private void BindEmployeeGrid()
        {
            // Starting with "1=1" lets each active filter be appended with " And ..." without
            // checking whether it is the first.
            string _filter = "1=1";

            if (ddl_Department.SelectedValue != "000")
            {
                _filter = _filter + " And PL_DEPARTMENT = '" + ddl_Department.SelectedValue.ToString() + "'"; ;
            }
            if (ddl_Location.SelectedValue != "000")
            {
                _filter = _filter + " And PL_LOCATION = '" + ddl_Location.SelectedValue.ToString() + "'";
            }
            if (ddl_Section.SelectedValue != "000")
            {
                _filter = _filter + " And PL_DIVISION = '" + ddl_Section.SelectedValue.ToString() + "'";
            }

            // In a row filter, AND binds tighter than OR. With department D1 chosen, the filter
            // reads 1=1 And PL_DEPARTMENT = 'D1' OR EMP_ID = '000', so any row whose EMP_ID is
            // '000' is kept whatever the filters.
            _filter += " OR EMP_ID = '000'";

            _EmployeeDateSet = GetEmployee();
            // The filter is a DataView expression over the in-memory table, not a query sent to
            // the database.
            DataView view = new DataView(_EmployeeDateSet.Tables[0], _filter, "", DataViewRowState.CurrentRows);
            Employee_Grid.DataSource = view;

            // The year filter is reset here on every call, although only BindDetailGrid reads it.
            ddl_Year.SelectedValue = "0000";

            if (ddl_Form.Items.Count > 0)
            {
                if (ddl_Form.SelectedValue == "0")
                {
                    ddl_Form.SelectedValue = "0";
                }
                else
                {
                    ddl_Form.SelectedIndex = ddl_Form.SelectedIndex;
                }
            }

            txt_EmployeeId.Text = "";
        }

        /// <summary>
        /// Builds the year list in code: "ALL" valued "0000", then one item per year from 2008
        /// through the current year, in ascending order. BindDetailGrid treats "0000" as no year
        /// filter.
        /// </summary>
        private void PopulateYear()
        {
            RadComboBoxItem _default = new RadComboBoxItem();
            _default.Text = "ALL";
            _default.Value = "0000";

            ddl_Year.Items.Add(_default);

            for (int _cy = 2008; _cy <= DateTime.Now.Year; _cy ++ )
            {
                RadComboBoxItem _itm = new RadComboBoxItem();
                _itm.Text = _cy.ToString();
                _itm.Value = _cy.ToString();
                ddl_Year.Items.Add(_itm);
            }

            ddl_Year.SelectedValue = "0000";
        }

        /// <summary>
        /// Fills ddl_Form with all assessment plans. A "Select" item valued "0" is inserted first
        /// when any exist, and btnSearch_Click refuses to search while it is selected.
        /// </summary>
        private void PopulateForms()
        {
            IBLAssessmentPlan _APln = PerformanceBLFactory.GetAssessmentPlan();
            DataSet _ds = (DataSet)_APln.GetAll(RecordStatus.All).GetMaster();

            if ((_ddlSortOrder == "1") || (_ddlSortOrder == "2"))
                _ds.Tables[0].Columns.Add("Desc", typeof(string), "'('+PLN_CODE+')' + ' ' + PLN_TITLE");

            else if ((_ddlSortOrder == "3") || (_ddlSortOrder == "4"))
                _ds.Tables[0].Columns.Add("Desc", typeof(string), "PLN_TITLE + ' ' + '('+PLN_CODE+')'");
            
            DataView view = new DataView();
            view.Table = _ds.Tables[0];

            if ((_ddlSortOrder == "1") || (_ddlSortOrder == "4"))
                view.Sort = "PLN_CODE";

            else if ((_ddlSortOrder == "2") || (_ddlSortOrder == "3"))
                view.Sort = "PLN_TITLE";

            ddl_Form.DataTextField = "Desc";
            ddl_Form.DataValueField = "PLN_ID";
            ddl_Form.DataSource = view;
            
            ddl_Form.DataBind();

            if (_ds.Tables[0].Rows.Count > 0)
            {
                RadComboBoxItem _item = new RadComboBoxItem();
                _item.Text = "Select";                
                _item.Value = "0";
                ddl_Form.Items.Insert(0, _item);
                ddl_Form.SelectedValue = "0";
            }
        }

        /// <summary>
        /// Loads employees with details using an empty criteria schema, then adds a NAME column
        /// built from first name, last name and the code in brackets. For example, X, Y and Z1 give
        /// "X Y [Z1]". DBNull parts turn into empty text in the concatenation.
        /// </summary>
        private DataSet GetEmployee()
        {
            IBLEmployee _IBLEmployee = SetupBLFactory.GetEmployee();
            IEnvelope request = new Envelope();
            SetupCriteriaSchema _SetupCriteriaSchema = new SetupCriteriaSchema();

            request.SetMaster(_SetupCriteriaSchema);
            DataSet _Dataset = _IBLEmployee.GetDataWithDetails(request).GetMaster() as DataSet;

            DataColumn _EmpNameColumn = new DataColumn();
            _EmpNameColumn.ColumnName = "NAME";
            _EmpNameColumn.DataType = Type.GetType("System.String");
            _Dataset.Tables[0].Columns.Add(_EmpNameColumn);

            for (int i = 0; i < _Dataset.Tables[0].Rows.Count; i++)
            {
                _Dataset.Tables[0].Rows[i]["NAME"] = _Dataset.Tables[0].Rows[i]["EMP_FIRSTNAME"] + " " + _Dataset.Tables[0].Rows[i]["EMP_LASTNAME"] + " [" + _Dataset.Tables[0].Rows[i]["EMP_CODE"] + "]";
            }

            return _Dataset;
        }

        /// <summary>
        /// Loads one employee's actions for one plan, adds a readable ACT_Period label, filters by
        /// the selected year, and sets the grid's data source without binding it.
        /// </summary>
        private void BindDetailGrid()
        {
            string _Filter;
            IBLHRAction _HRAction = PerformanceBLFactory.GetHRAction();
            HRActionSchema _HRActionSchema = new HRActionSchema();
            
            // The employee id comes from txt_EmployeeId, or from the id query value when the box
            // is empty. The plan comes from ddl_Form, or from the plnId query value. Whichever
            // fallback is taken, that query key must exist or ToString throws.
            _HRActionSchema.EMPID = txt_EmployeeId.Text.Trim() != "" ? txt_EmployeeId.Text.Trim() : Request.QueryString["id"].ToString();
            _HRActionSchema.PlnId = (ddl_Form.SelectedValue != "" && ddl_Form.SelectedValue != "0") ? ddl_Form.SelectedValue : Request.QueryString["plnId"].ToString();

            IEnvelope request = new Envelope();
            request.SetMaster(_HRActionSchema);

            DataSet _DS = (DataSet)_HRAction.GetActionByEmployee(request).GetMaster();

            // ACT_Period is computed from ACT_DATE; a date in month 3 of year Y becomes "March Y".
            // ACT_DATE must convert to DateTime, and a DBNull value makes Convert.ToDateTime
            // throw.
            DataColumn _Period = new DataColumn();
            _Period.ColumnName = "ACT_Period";
            _Period.DataType = System.Type.GetType("System.String");
            _DS.Tables[0].Columns.Add(_Period);
            int i;
            int month;
            int year;


            for ( i = 0; i < _DS.Tables[0].Rows.Count; i++)
            {
                 month = Convert.ToDateTime(_DS.Tables[0].Rows[i]["ACT_DATE"]).Month;
                 year = Convert.ToDateTime(_DS.Tables[0].Rows[i]["ACT_DATE"]).Year;

                if (month == 1)
                {
                    _DS.Tables[0].Rows[i]["ACT_Period"] = "January " + year;
                }
                if (month == 2)
                {
                    _DS.Tables[0].Rows[i]["ACT_Period"] = "February " + year;
                }
                if (month == 3)
                {
                    _DS.Tables[0].Rows[i]["ACT_Period"] = "March " + year;
                }
                if (month == 4)
                {
                    _DS.Tables[0].Rows[i]["ACT_Period"] = "April " + year;
                }
                if (month == 5)
                {
                    _DS.Tables[0].Rows[i]["ACT_Period"] = "May " + year;
                }
                if (month == 6)
                {
                    _DS.Tables[0].Rows[i]["ACT_Period"] = "June " + year;
                }
                if (month == 7)
                {
                    _DS.Tables[0].Rows[i]["ACT_Period"] = "July " + year;
                }
                if (month == 8)
                {
                    _DS.Tables[0].Rows[i]["ACT_Period"] = "August " + year;
                }
                if (month == 9)
                {
                    _DS.Tables[0].Rows[i]["ACT_Period"] = "September " + year;
                }
                if (month == 10)
                {
                    _DS.Tables[0].Rows[i]["ACT_Period"] = "October " + year;
                }
                if (month == 11)
                {
                    _DS.Tables[0].Rows[i]["ACT_Period"] = "November " + year;
                }
                if (month == 12)
                {
                    _DS.Tables[0].Rows[i]["ACT_Period"] = "December " + year;
                }
            }

            // The year filter compares ACT_YEAR as text against ddl_Year's four-digit values.
            // "0000" or an empty selection shows all rows.
            if (ddl_Year.SelectedValue != "" && ddl_Year.SelectedValue != "0000")
            {
                _Filter = "ACT_YEAR='" + ddl_Year.SelectedValue.ToString() + "'";
            }
            else
            {
                _Filter = "";
            }
           
            DataView view = new DataView(_DS.Tables[0], _Filter, "", DataViewRowState.CurrentRows);

            DetailGrid.DataSource = view;
        }

        private void ExpandCollapse()
        {
        }

        /// <summary>
        /// Appends a history entry for the action with the submit-to user, the comments, the
        /// current user and the time. It returns 1 when CreateHistory reports a positive result and
        /// -1 otherwise. ACT_ID must parse as Int32.
        /// </summary>
        private int UpdateHistory(string _ActId)
        {
            IBLProposeCompensation _BLHRAction = PerformanceBLFactory.GetProposeCompensation();
            HRActionHistorySchema schema = new HRActionHistorySchema();
            IEnvelope _Envelope = new Envelope();
            int ret2 = 0;

            schema.ActionID = Convert.ToInt32(_ActId);

            // Index 0 is the "Please Select" item that populateUsers inserts, so any real choice
            // has an index above 0. Without one, the entry is submitted to the fixed value "RH".
            if (RDC_SUBMITEDTO.SelectedIndex > 0)
                schema.ActionSubmitTo = RDC_SUBMITEDTO.SelectedValue;
            else
                schema.ActionSubmitTo = "RH";

            schema.ActionComments = TXT_REQCOMMENTS.Text;
            schema.ActionBy = Utilities.CurrentUserID;
            schema.ActionDateTime = System.DateTime.Now;
            // The action code is fixed at 10. Every status button reaches this method through
            // Save, so all of them record the same code.
            schema.Action = 10;

            // The history schema goes in as the envelope detail, not the master.
            _Envelope.SetDetail(schema);
            ret2 = _BLHRAction.CreateHistory( _Envelope);

            if (ret2 > 0)
                return 1;
            else
                return -1;
        }

        /// <summary>
        /// Does nothing when DetailGrid is empty. Otherwise it writes the enum name into
        /// lbl_HRActStatus, which Save then stores as the action status and tests for "Approved".
        /// </summary>
        private void UpdateStatus(RequestStatus Status)
        {
            IBLHRAction _BLHRAction = PerformanceBLFactory.GetHRAction();
            HRActionSchema schema = new HRActionSchema();
            IEnvelope _Envelope = new Envelope();

            if (DetailGrid.Items.Count == 0)
            {
                return;
            }
            try
            {
                lbl_HRActStatus.Text = Status.ToString();
                // Save catches exceptions inside its own try block, so this catch handles only
                // failures raised outside it.
                Save();
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;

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
        /// Returns the text after the first colon. With no colon, IndexOf gives -1, nothing is
        /// removed, and the whole string comes back. For example, "Stage:Approved" gives
        /// "Approved", and an empty string gives an empty string.
        /// </summary>
        private string getStatus(string status)
        {
            if (status.Length > 0)
            {
                int Loc = status.IndexOf(":") + 1;
                return status.Remove(0, Loc);
            }
            else
                return string.Empty;
      
        }
        
        /// <summary>
        /// Re-applies the button refresh and the master page menus using the M and S query values.
        /// Both must be present and numeric, or int.Parse throws.
        /// </summary>
        private void RefreshUrl()
        {
            UXUtilities.Refresh(btnSave, btnSearch);
            UXUtilities.Refresh(BTN_SUBMIT, BTN_RETURN, BTN_REJECT, BTN_HOLD, BTN_APPROVE);
            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse((Request.QueryString["S"]).ToString()));
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));
        }

        /// <summary>
        /// Finds the module whose nature is "PRFM" and asks the letters service to generate
        /// template 5 for the employee in the first DetailGrid row. Any failure, including a
        /// missing module, is shown in lblMessage. The method returns 1 on every path, so callers
        /// cannot tell from its result whether letters were made.
        /// </summary>
        private int Generate_AppCallLetters()
        {
            IBLGenLetters _IBLGenLetters = EmailsBLFactory.GetGenLettersBL();
            GenLettersSchema _Schema = new GenLettersSchema();
            IBLModule _IBLModule = SetupBLFactory.GetModule();
            IEnvelope _EnvelopeModule = new Envelope();
            IEnvelope _Envelope = new Envelope();
            DataTable _dt = new DataTable();
            DataColumn _EmpCol = new DataColumn("EMP_ID");

            try
            {
                
                _EnvelopeModule.SetMaster("PRFM");
                int _ImodulId;
                DataSet _dsModule = _IBLModule.GetByNature(_EnvelopeModule).GetMaster() as DataSet;
                // An empty result and an empty MODULE_ID both throw the same message into the
                // catch below, which shows it to the user.
                if (_dsModule.Tables[0].Rows.Count > 0)
                {
                    if (_dsModule.Tables[0].Rows[0]["MODULE_ID"] != null && _dsModule.Tables[0].Rows[0]["MODULE_ID"].ToString() != "")
                    {
                        _ImodulId = Convert.ToInt32(_dsModule.Tables[0].Rows[0]["MODULE_ID"].ToString());
                    }
                    else
                    {
                        throw new System.Exception("Module not available");
                    }
                }
                else
                {
                    throw new System.Exception("Module not available");
                }

                // The service receives a one-column, one-row table of employee ids, holding only
                // the current action's employee.
                _EmpCol.DataType = System.Type.GetType("System.String");
                _dt.Columns.Add(_EmpCol);
                _dt.Rows.Add(_dt.NewRow());
                _dt.Rows[0]["EMP_ID"] = ((GridEditableItem)DetailGrid.Items[0])["EMP_ID"].Text;

                _Schema.dt = _dt;
                _Schema.ModuleId = _ImodulId;
                _Schema.TemplateId = 5;
                _Envelope.SetMaster(_Schema);

                int _Iret = _IBLGenLetters.GenerateLetters(_Envelope);
                
            }

            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                string _mg = Utilities.GetExceptionMessage(ex.Message);

                if (_mg != null)
                {
                    if (_mg.Trim().ToString().Length >= 60)
                    {
                        Utilities.SetMessage(lblMessage, _mg.Substring(0, 60), MessageType.Error);
                    }
                    else
                    {
                        Utilities.SetMessage(lblMessage, _mg.ToString(), MessageType.Error);
                    }
                }
                else
                {
                    if (ex.Message.Trim().ToString().Length >= 60)
                    {
                        Utilities.SetMessage(lblMessage, ex.Message.Substring(0, 60), MessageType.Error);
                    }
                    else
                    {
                        Utilities.SetMessage(lblMessage, ex.Message.ToString(), MessageType.Error);
                    }
                }

                RefreshUrl();

            }

            return 1;
        }

        /// <summary>
        /// Asks the email service for an "Appraisal Action" email to the employee in the first
        /// DetailGrid row. This method has no try block, so its failures reach the catch in
        /// UpdateStatus_Click.
        /// </summary>
        private void SendEmails()
        {
            IBLEmails _IBLEmail = EmailsBLFactory.GetEmailsBL();
            EmailsSchema _EmailsSchema = new EmailsSchema();
            IEnvelope _Envelope = new Envelope();

            _EmailsSchema.Case = "Employees";
            // The id is wrapped in single quotes with inner quotes doubled; for example, E'7
            // becomes 'E''7'.
            _EmailsSchema.RecipientIds = "'" + ((GridEditableItem)DetailGrid.Items[0])["EMP_ID"].Text.Replace("'", "''") + "'";
            _EmailsSchema.Subject = "Appraisal Action";

            _Envelope.SetMaster(_EmailsSchema);

            int _Iret = _IBLEmail.GenerateEmails(_Envelope);
        }

        /// <summary>
        /// Rebuilds the RDC_SUBMITEDTO items by hand: "Please Select" valued "0" first, then one
        /// item per row with FullName as text and USER_ID as value. A null dataset, a missing table
        /// or an empty table leaves only the placeholder.
        /// </summary>
        private void populateUsers()
        {
            IBLEmployee _BLFacade = SetupBLFactory.GetEmployee();
            DataSet _DataSet = _BLFacade.GetEmployeeFullNameWithUserId().GetMaster() as DataSet;

            RDC_SUBMITEDTO.DataSource = _DataSet;
            RDC_SUBMITEDTO.Items.Clear();
            RDC_SUBMITEDTO.Items.Add(new RadComboBoxItem("Please Select", "0"));
            if (_DataSet != null)
                if (_DataSet.Tables.Count > 0)
                    if (_DataSet.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in _DataSet.Tables[0].Rows)
                            RDC_SUBMITEDTO.Items.Add(new RadComboBoxItem(dr["FullName"].ToString(), dr["USER_ID"].ToString()));
                     
                    }

        }

        /// <summary>
        /// Shows all three groups of probation-related controls, then hides the two groups that do
        /// not match the selected action type. The selected item's text is compared
        /// case-insensitively with "Confirm Job", "Extend Probation" and "Decline Job". Any other
        /// type leaves all three groups visible. ddlb_ActionType must have a selected item.
        /// </summary>
        private void EnableDisableControls()
        {
            lbl_ConfirmJob.Visible = lbl_ConfirmDate.Visible = dt_ConfirmationDate.Visible = lbl_NoticePeriod.Visible = txt_NoticePeriod.Visible = true;
            lbl_ExtendProb.Visible = lbl_ExtConfirmJob.Visible = dt_ConfirmationDate2.Visible = lbl_ProbationPeriod.Visible = txt_ProbationPeriod.Visible = true;
            lbl_DeclineJob.Visible = lbl_DateLeave.Visible = dt_DateLeave.Visible = lbl_LeaveType.Visible = ddl_LeaveType.Visible = lbl_PaymentPeriod.Visible = ddl_PaymentPeriod.Visible = true;

            if (ddlb_ActionType.SelectedItem.Text.ToString().ToLower() == "Confirm Job".ToLower())
            {
                lbl_ExtendProb.Visible = false;
                lbl_ExtConfirmJob.Visible = false;
                dt_ConfirmationDate2.Visible = false;
                lbl_ProbationPeriod.Visible = false;
                txt_ProbationPeriod.Visible = false;

                lbl_DeclineJob.Visible = false;
                lbl_DateLeave.Visible = false;
                dt_DateLeave.Visible = false;
                lbl_LeaveType.Visible = false;
                ddl_LeaveType.Visible = false;
                lbl_PaymentPeriod.Visible = false;
                ddl_PaymentPeriod.Visible = false;
            }
            else if (ddlb_ActionType.SelectedItem.Text.ToString().ToLower() == "Extend Probation".ToLower())
            {
                lbl_ConfirmJob.Visible = false;
                lbl_ConfirmDate.Visible = false;
                dt_ConfirmationDate.Visible = false;
                lbl_NoticePeriod.Visible = false;
                txt_NoticePeriod.Visible = false;

                lbl_DeclineJob.Visible = false;
                lbl_DateLeave.Visible = false;
                dt_DateLeave.Visible = false;
                lbl_LeaveType.Visible = false;
                ddl_LeaveType.Visible = false;
                lbl_PaymentPeriod.Visible = false;
                ddl_PaymentPeriod.Visible = false;
            }
            else if (ddlb_ActionType.SelectedItem.Text.ToString().ToLower() == "Decline Job".ToLower())
            {
                lbl_ConfirmJob.Visible = false;
                lbl_ConfirmDate.Visible = false;
                dt_ConfirmationDate.Visible = false;
                lbl_NoticePeriod.Visible = false;
                txt_NoticePeriod.Visible = false;

                lbl_ExtendProb.Visible = false;
                lbl_ExtConfirmJob.Visible = false;
                dt_ConfirmationDate2.Visible = false;
                lbl_ProbationPeriod.Visible = false;
                txt_ProbationPeriod.Visible = false;
            }
        }

        #region Filter
            /// <summary>
            /// Saves only when ValidateData finds an action row with an ACT_ID; otherwise only the
            /// error image is shown.
            /// </summary>
            protected void btnSave_Click(object sender, EventArgs e)
            {
            
                if (ValidateData() > 0)
                    Save();
            }

            /// <summary>
            /// Requires both a chosen assessment form and a non-empty txt_EmployeeId. The form
            /// check comes first, so with both missing only the form message shows. On success it
            /// rebinds the action grid for that employee and plan and loads the first action into
            /// the form.
            /// </summary>
            protected void btnSearch_Click(object sender, EventArgs e)
            {
                string _ActId;

                if (ddl_Form.Items.Count == 0 || ddl_Form.SelectedValue=="0")
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    Utilities.SetMessage(lblMessage, "Please Select Assessment Form", MessageType.Error);
                }
                else if (txt_EmployeeId.Text == "")
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    Utilities.SetMessage(lblMessage, "Please Select Employee", MessageType.Error);
                }
                else
                {
                    BindDetailGrid();
                    DetailGrid.DataBind();

                    if (DetailGrid.Items.Count > 0)
                    {
                        _ActId = ((GridEditableItem)DetailGrid.Items[0])["ACT_ID"].Text.ToString();
                    }
                    else
                    {
                        _ActId = "0";
                    }

                    Retrieve(_ActId);
                    // Runs again after Retrieve so that panel visibility follows the action type
                    // Retrieve just selected.
                    EnableDisableControls();
               
                }
            
            
        }

            protected void btn_Expand_Click(object sender, EventArgs e)
            {
            }

            protected void btn_Expand_Probation_Click(object sender, EventArgs e)
            {
            }

        #endregion

        #region New Salaray

            /// <summary>
            /// Derives the absolute increase and the final gross from the current gross and the
            /// percentage, rounding both to whole numbers with Math.Round's default round-to-even
            /// rule. For example, 12345 at 3 gives 370.35, shown as 370, and a final of 12715.35,
            /// shown as 12715. The final uses the unrounded increase, and the market adjustment is
            /// not added here.
            /// </summary>
            protected void txt_IncrPrcnt_TextChanged(object sender, EventArgs e)
            {
                double _CurrGrossSal;
                if (String.IsNullOrEmpty(txt_CurrGorssSal.Text.Trim()))
                    _CurrGrossSal = 0.0;
                else
                    _CurrGrossSal = Convert.ToDouble(txt_CurrGorssSal.Text.Trim());

                double _IncrPrcnt;
                if (String.IsNullOrEmpty(txt_IncrPrcnt.Text.Trim()))
                    _IncrPrcnt = 0.0;
                else
                    _IncrPrcnt = Convert.ToDouble(txt_IncrPrcnt.Text.Trim());

                // A zero or negative salary or percentage clears both results. Non-numeric text
                // throws out of this handler, which has no catch.
                if (_CurrGrossSal > 0 && _IncrPrcnt > 0)
                {
                    double _IncrAbs = _CurrGrossSal * _IncrPrcnt / 100;
                    txt_IncrAbs.Text = Convert.ToString(Math.Round(_IncrAbs, 0));
                    txt_FinalGrossSal.Text = Convert.ToString(Math.Round(_CurrGrossSal + _IncrAbs, 0));
                }
                else
                {
                    txt_IncrAbs.Text = "";
                    txt_FinalGrossSal.Text = "";
                }
            }

            /// <summary>
            /// The reverse calculation, deriving the percentage from the absolute increase. For
            /// example, 3000 on 40000 is 7.5, which rounds to 8 under round-to-even, and the final
            /// is 43000. The rounded percentage is what Save later stores as INCRRATE.
            /// </summary>
            protected void txt_IncrAbs_TextChanged(object sender, EventArgs e)
            {
                double _CurrGrossSal;
                if (String.IsNullOrEmpty(txt_CurrGorssSal.Text.Trim()))
                    _CurrGrossSal = 0.0;
                else
                    _CurrGrossSal = Convert.ToDouble(txt_CurrGorssSal.Text.Trim());

                double _IncrAbs;
                if (String.IsNullOrEmpty(txt_IncrAbs.Text.Trim()))
                    _IncrAbs = 0.0;
                else
                    _IncrAbs = Convert.ToDouble(txt_IncrAbs.Text.Trim());

                if (_CurrGrossSal > 0 && _IncrAbs > 0)
                {
                    double _IncrPrcnt = _IncrAbs * 100 / _CurrGrossSal;
                    txt_IncrPrcnt.Text = Convert.ToString(Math.Round(_IncrPrcnt, 0));
                    txt_FinalGrossSal.Text = Convert.ToString(Math.Round(_CurrGrossSal + _IncrAbs, 0));
                }
                else
                {
                    txt_IncrPrcnt.Text = "";
                    txt_FinalGrossSal.Text = "";
                }
            }

            /// <summary>
            /// The final gross becomes current gross plus increase plus adjustment; for example,
            /// 40000 + 3000 + 500 = 43500, and a negative adjustment lowers it. The adjustment
            /// counts only when both the salary and the absolute increase are positive. Otherwise
            /// both the increase and the final fields are cleared.
            /// </summary>
            protected void txt_marketadjust_TextChanged(object sender, EventArgs e)
            {
                double _CurrGrossSal;
                if (String.IsNullOrEmpty(txt_CurrGorssSal.Text.Trim()))
                    _CurrGrossSal = 0.0;
                else
                    _CurrGrossSal = Convert.ToDouble(txt_CurrGorssSal.Text.Trim());

                double _IncrAbs;
                if (String.IsNullOrEmpty(txt_IncrAbs.Text.Trim()))
                    _IncrAbs = 0.0;
                else
                    _IncrAbs = Convert.ToDouble(txt_IncrAbs.Text.Trim());

                double _MarketAdjust;
                if (String.IsNullOrEmpty(txt_marketadjust.Text.Trim()))
                    _MarketAdjust = 0.0;
                else
                    _MarketAdjust = Convert.ToDouble(txt_marketadjust.Text.Trim());

                if (_CurrGrossSal > 0 && _IncrAbs > 0)
                {
                    txt_FinalGrossSal.Text = Convert.ToString(Math.Round(_CurrGrossSal + _IncrAbs + _MarketAdjust, 0));
                }
                else
                {
                    txt_IncrAbs.Text = "";
                    txt_FinalGrossSal.Text = "";
                }
            }
       
        #endregion

        #region DropDown Events

            protected void ddlb_Document_SelectedIndexChanged(object sender, EventArgs e)
            {
            }

            /// <summary>
            /// Shared handler for the filter combos. It clears the message and rebuilds the
            /// employee grid's data source, which also clears txt_EmployeeId and resets the year
            /// filter.
            /// </summary>
            protected void ddl_SelectedIndexChanged(object sender, EventArgs e)
            {
                lblMessage.Text = "";
                BindEmployeeGrid();
            }

            protected void ddlForm_SelectedIndexChanged(object sender, EventArgs e)
            {
            }

            protected void ddlyear_SelectedIndexChanged(object sender, EventArgs e)
            {
            }

        #endregion

        #region New Events

            /// <summary>
            /// Marks the first row as selected after every bind. This is the row that Save,
            /// Retrieve and the letter and email methods read through Items[0].
            /// </summary>
            protected void DetailGrid_DataBound(object sender, EventArgs e)
            {
                if (DetailGrid.Items.Count > 0)
                {
                    ((GridDataItem)DetailGrid.Items[0]).Selected = true;
                }
         
            }
        
            /// <summary>
            /// Telerik raises this when the grid needs data. It reloads the action list and clears
            /// the status images and the message.
            /// </summary>
            protected void DetailGrid_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
            {
                BindDetailGrid();

                imgsuccess.Visible = false;
                imgerror.Visible = false;
                Utilities.SetMessage(lblMessage, "", MessageType.Information);
            }
           
        #endregion

        #region Actions

            /// <summary>
            /// One handler for all the status buttons, dispatched on the sender's control ID; an
            /// unknown ID does nothing. A sender that is not a Button becomes null, and reading its
            /// ID throws into the catch below.
            /// </summary>
            protected void UpdateStatus_Click(object sender, EventArgs e)
            {
                Button _Button = sender as Button;
                try
                {

                    switch (_Button.ID)
                    {
                        case "BTN_SUBMIT":
                            // Submit stores the Updated status through Save; unlike the other
                            // cases, it does not call RefreshUrl a second time.
                            UpdateStatus(RequestStatus.Updated);
                            break;


                        case "BTN_APPROVE":
                            {
                                UpdateStatus(RequestStatus.Approved);

                                // Letters are generated only if Save reached its success branch,
                                // the only place imgsuccess becomes visible during this request.
                                // Because Generate_AppCallLetters returns 1 on every path, emails
                                // follow whenever it ran.
                                int i = imgsuccess.Visible ? Generate_AppCallLetters() : 0;
                                if (i == 1)
                                {
                                    SendEmails();
                                }
                                RefreshUrl();
                            }

                            break;

                        case "BTN_REJECT":
                            UpdateStatus(RequestStatus.Rejected);
                            RefreshUrl();
                            break;

                        case "BTN_HOLD":
                            UpdateStatus(RequestStatus.Hold);
                            RefreshUrl();
                            break;

                        case "BTN_RETURN":
                            UpdateStatus(RequestStatus.Return);
                            RefreshUrl();
                            break;

                    }
                }

                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;

                    // Same 60-character cut as in Save, but applied to the raw exception message
                    // without GetExceptionMessage.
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
        
        #endregion

        #region New Events
            /// <summary>
            /// Changing the action type re-applies the panel visibility. The rule grid columns are
            /// not recomputed until GetRules runs again.
            /// </summary>
            protected void ddlb_ActionType_SelectedIndexChanged(object sender, EventArgs e)
            {
                EnableDisableControls();
            }

            /// <summary>
            /// Reloads the company-dependent combos for the new company and resets each to its
            /// placeholder. Grades reload too, although their list does not depend on the company.
            /// </summary>
            protected void ddlb_NewCmp_SelectedIndexChanged(object sender, EventArgs e)
            {
                PopulateDPTCombo();
                PopulateLocCombo();
                PopulateGrdCombo();
                PopulateSecCombo();
            }
 
            /// <summary>
            /// Rebuilds the employee list through BindEmployeeGrid, which also clears
            /// txt_EmployeeId and resets ddl_Year.
            /// </summary>
            protected void Employee_Grid_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
            {
                BindEmployeeGrid();
            }

        #endregion
    
    }
}
