/*
 * Runs a manual timesheet page on which an employee, or a manager for a team member, reviews one
 * period of daily attendance rows, edits times or marks days as leave, and submits ticked days.
 * SearchAttendance loads stored rows with provider-specific date filters; when none exist it
 * builds one blank row per day of the period, stores a master request and detail rows in a
 * transaction, then searches again. GridTeamAttendance_ItemDataBound decides per row whether it
 * may be edited or ticked from period, status, leave requests and holidays. Edits save with status
 * 0; submission saves ticked rows with status 1 and updates the master.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Routing;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC;
using System.Text;
using TORSADEX.HR.HRIS.ESS.CORE;
using System.Data;
using Telerik.Web.UI;
using System.Drawing;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using System.Globalization;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.ADMIN.CORE;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
using System.Transactions;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;

namespace TORSADEX.HR.HRIS.UX
{
    /// <summary>
    /// Holds no data fields of its own: every handler reads the current mode, dates and employee
    /// from the controls below, so each postback rebuilds its work from control state.
    /// </summary>
    public class ManualTimeSheet : BaseClass
    {
        protected HtmlForm form1;
        protected ScriptManager ScriptManager1;
        protected HtmlGenericControl contentcolumnModal;
        protected HtmlGenericControl contenttitle;
        protected RadAjaxManager RadAjaxManager1;
        protected HtmlImage imgedit;
        protected LinkButton btnSearch;
        protected RadDatePicker rdpToDateSearch;
        protected Label Label2;
        protected RadDatePicker rdpFromDateSearch;
        /// <summary>
        /// rbOwn and rbTeam choose whose attendance is shown; SearchAttendance, SubmitAttendance,
        /// InsertAttenMaster and populateGrid all branch on them, using the logged-in user for own
        /// mode and the ddlEmployees selection for team mode.
        /// </summary>
        protected RadioButton rbOwn;
        protected RadioButton rbTeam;
        protected Label Label1;
        protected HtmlGenericControl DivId;
        protected HtmlGenericControl divTeam;
        protected System.Web.UI.WebControls.Image imgerror;
        protected System.Web.UI.WebControls.Image imgsuccess;
        protected Label lblMessage;
        protected HtmlInputHidden HBrowserTag;
        protected HtmlInputHidden Hhide;
        /// <summary>
        /// Its value names the screen under which NeedDataSource stores the grid page size for the
        /// current user.
        /// </summary>
        protected HtmlInputHidden HScreenName;
        /// <summary>
        /// rbFuncTeam, rbAdminTeam and rbAllEmployee pick which team list fills ddlEmployees;
        /// TeamSearch also adds a functional or administrative reporting filter from them, while
        /// the all-employees choice adds none.
        /// </summary>
        protected RadioButton rbFuncTeam;
        protected RadioButton rbAdminTeam;
        protected HtmlTableCell tdEmployee;
        protected RadioButton rbAllEmployee;
        /// <summary>
        /// The first item is always the 'Please Select' entry added by the Bind methods, so
        /// SelectedIndex 0 means no employee chosen and SearchAttendance refuses a team search in
        /// that state.
        /// </summary>
        protected RadComboBox ddlEmployees;
        protected RadButton SubmitAtten;
        protected RadAjaxLoadingPanel RadAjaxLoadingPanel1;
        protected RadAjaxPanel RadAjaxPanel1;
        /// <summary>
        /// Rows carry data keys such as MT_DATE, MT_CLP_ID, MT_STATUS, MT_EMP_ID, MT_AvailLeave and
        /// MT_WorkingFrom read through GetDataKeyValue, plus template controls (chkH, time pickers,
        /// combos, remarks box, action buttons) found by ID; renaming any of them in the markup
        /// breaks the lookups here.
        /// </summary>
        protected RadGrid GridTeamAttendance;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Postbacks do nothing here: the setup below runs only on the first request, and later
            // work happens in event handlers that rely on the controls keeping their state.
            if (Page.IsPostBack)
            {
                
            }
            else
            {
                try
                {
                    Onload();
                    // The default search range is the first of the current month through today; on
                    // the 17th, for example, it covers days 1 to 17, which DateCriteria and
                    // TeamSearch turn into a BETWEEN filter.
                    rdpFromDateSearch.SelectedDate = new DateTime(System.DateTime.Now.Year, DateTime.Now.Month, 1).Date;
                    rdpToDateSearch.SelectedDate = System.DateTime.Now.Date;
                    // Typing into the date text boxes is switched off, so the range changes only
                    // through the picker popups.
                    rdpFromDateSearch.DateInput.Enabled = false;
                    rdpToDateSearch.DateInput.Enabled = false;
                    ddlEmployees.Enabled = true;
                    rbFuncTeam.Enabled = true;
                    rbAdminTeam.Enabled = true;
                    GridTeamAttendance.DataSource = null;
                    GridTeamAttendance.DataBind();
                    // Own mode locks the team controls and starts with an empty grid; team mode
                    // enables them, also with an empty grid until a search runs.
                    if (rbOwn.Checked)
                    {
                        ddlEmployees.Enabled = false;
                        rbFuncTeam.Enabled = false;
                        rbAdminTeam.Enabled = false;
                        GridTeamAttendance.DataSource = null;
                        GridTeamAttendance.DataBind();
                    }
                    if (rbTeam.Checked)
                    {
                        ddlEmployees.Enabled = true;
                        rbFuncTeam.Enabled = true;
                        rbAdminTeam.Enabled = true;
                        GridTeamAttendance.DataSource = null;
                        GridTeamAttendance.DataBind();
                    }
                    divTeam.Style["display"] = "";

                    PopulateCalenderPeriod();
                    // Fills ddlEmployees for the team scope, falling back to the functional team
                    // when neither the administrative nor the all-employees option is ticked. The
                    // all-employees branch instead binds the grid with everyone's rows for the
                    // default range.
                    if (rbAdminTeam.Checked)
                        BindAdminstrativeTeamToGrid(CommonMethods.UserContext.EmployeeID);
                    else if (rbAllEmployee.Checked)
                        BindAllEmployeesToGrid(CommonMethods.UserContext.EmployeeID);
                    else 
                        BindFunctionalTeamToGrid(CommonMethods.UserContext.EmployeeID);
                    GridTeamAttendance.Visible = true;
                    GridTeamAttendance.DataBind();


                }
                catch (Exception ex)
                {
                    // GetExceptionMessage may supply a different text for the exception; when it
                    // returns null the original exception message is shown. The same pattern
                    // recurs in the catch blocks below.
                    string msg = Utilities.GetExceptionMessage(ex.Message);
                    if (msg != null) Utilities.SetMessage(lblMessage, msg, CORE.MessageType.Error);
                    else Utilities.SetMessage(lblMessage, ex.Message, CORE.MessageType.Error);
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                }
            }        
        }

        /// <summary>
        /// Clears icons, message and grid first so a failed search leaves no stale rows, then
        /// SearchAttendance loads or seeds the data. A team search without an employee arrives in
        /// the catch as an exception whose message is shown over an empty grid.
        /// </summary>
        protected void SearchAttendance_Click(object sender, EventArgs e)
        {
            try
            {
                ClearForm();
                SearchAttendance();
                // Many paths register this hideprogress script with the same type and key; ASP.NET
                // keeps only the first block for a given type and key per request, so repeated
                // calls from nested methods emit it once.
                ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                GridTeamAttendance.DataBind();
            }
            catch (Exception ex)
            {
                ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, CORE.MessageType.Error);
                GridTeamAttendance.DataSource = null;
                GridTeamAttendance.DataBind();
            }
        }
        /// <summary>
        /// Submits every ticked row. The check loop runs before any write so an empty selection
        /// only raises a message; the writes in SubmitAttendance share one TransactionScope, so a
        /// failure on any row rolls back all detail and master updates.
        /// </summary>
        protected void SubmitAttendance_Click(object sender, EventArgs e)
        {
            // The showprogress block uses an empty key, distinct from the closeRemoveToolTip key
            // used by the hide script, so both can be registered on the same response.
            ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "", "$.showprogress();", true);
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", CORE.MessageType.Information);
            using (TransactionScope ts=new TransactionScope())
            {
                try
                {
                    bool flag = false;
                    foreach (GridDataItem item in GridTeamAttendance.MasterTableView.Items)
                    {
                        CheckBox chkH = item.FindControl("chkH") as CheckBox;
                        if (chkH.Checked)
                        {
                           flag = true;
                        }
                    }

                    // Throwing here lands in the catch below, which disposes the scope without
                    // Complete, so nothing is committed.
                    if (!flag)
                        throw new Exception("Please Select at Least One Day to Submit");

                    if (flag)
                    {
                        SubmitAttendance();
                    }
                    // Complete then Dispose commits before the reload, so SearchAttendance reads
                    // the saved status 1 rows outside the transaction and ItemDataBound then locks
                    // them.
                    ts.Complete();
                    ts.Dispose();
                    SearchAttendance();
                    imgsuccess.Visible = true;
                    imgerror.Visible = false;
                    Utilities.SetMessage(lblMessage, "Attendance Submitted Successfully", CORE.MessageType.Success);
                    ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
                catch (Exception ex)
                {
                    // Disposing without Complete rolls back every Edit and EditMaster made by
                    // SubmitAttendance; SubmitAttendance has already set the message and rethrown,
                    // and this handler sets it again from the same exception.
                    ts.Dispose();
                    ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    string msg = Utilities.GetExceptionMessage(ex.Message);
                    if (msg != null) Utilities.SetMessage(lblMessage, msg, CORE.MessageType.Error);
                    else Utilities.SetMessage(lblMessage, ex.Message, CORE.MessageType.Error);
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                }
            }
        }

        /// <summary>
        /// Writes each ticked grid row back as a submitted detail, then marks the request master as
        /// submitted to the reporting employee. It runs inside the TransactionScope opened by
        /// SubmitAttendance_Click and rethrows any failure so that scope rolls back.
        /// </summary>
        private void SubmitAttendance()
        {
            try
            {
                int ret_val = 0;
                IBLEmployeeManualAttendance blEmployeeManualAttendance = EssBLFactory.GetEmployeeManualAttendance();
                IEnvelope objEnvelopeObj = new Envelope();
                ManualAttendanceDetailSchema objManualAttendanceDetailSchema = new ManualAttendanceDetailSchema();
                int ReqID = 0;
                string ReportingEmp = string.Empty;
                // The approver is looked up for the employee whose sheet is shown: the logged-in
                // user in own mode, the chosen ddlEmployees entry in team mode. An empty string
                // comes back when no reporting row exists.
                if (rbOwn.Checked)
                {
                    ReportingEmp = GetReportingbyEmpID(CommonMethods.UserContext.EmployeeID);
                }
                else
                {
                    ReportingEmp = GetReportingbyEmpID(ddlEmployees.SelectedValue);
                }
                // One schema object and envelope are reused for every ticked row; every field set
                // below is reassigned on each pass before Edit, so nothing carries over from the
                // previous row.
                foreach (GridDataItem item in GridTeamAttendance.Items)
                {
                    CheckBox chkH = item.FindControl("chkH") as CheckBox;
                    if (chkH.Checked)
                    {
                        // ReqID comes from the visible MT_REQ_ID cell text; after the loop it
                        // holds the last ticked row's value, which is the one the master update
                        // below uses.
                        ReqID = Convert.ToInt32(((GridEditableItem)item)["MT_REQ_ID"].Text);

                        RadDatePicker rdpEditDepartureDate = (RadDatePicker)((GridEditableItem)item)["MT_DEPARTURE_DATE"].FindControl("rdpEditDepartureDate");
                        string Date = ((GridEditableItem)item)["EMPFULLNAME"].Text;
                        RadComboBox ddlWorkingFrom = (RadComboBox)((GridEditableItem)item)["MT_WorkingFrom"].FindControl("ddlWorkingFrom");
                        RadComboBox ddlAvailLeave = (RadComboBox)((GridEditableItem)item)["MT_AvailLeave"].FindControl("ddlAvailLeave");
                        RadTimePicker tpEditTimeIn = (RadTimePicker)((GridEditableItem)item)["MT_IN"].FindControl("tpEditTimeIn");
                        RadTimePicker tpEditTimeOut = (RadTimePicker)((GridEditableItem)item)["MT_OUT"].FindControl("tpEditTimeOut");
                        TextBox txtRemarksEdit = (TextBox)((GridEditableItem)item)["MT_REMARKS"].FindControl("txtRemarksEdit");
                        // The period id is read from the row's data keys rather than a cell, so
                        // MT_CLP_ID must be listed among the grid's data key names.
                        string CLP_ID=((System.Collections.Hashtable)(item.OwnerTableView.DataKeyValues[(item).ItemIndex]))["MT_CLP_ID"].ToString();

                        objManualAttendanceDetailSchema.ReqID = ReqID;
                        objManualAttendanceDetailSchema.EmployeeID = ((GridEditableItem)item)["MT_EMP_ID"].Text;
                        objManualAttendanceDetailSchema.PeriodNo = CLP_ID;
                        objManualAttendanceDetailSchema.Date = Convert.ToDateTime(((GridEditableItem)item)["MT_DATE"].Text).Date;
                        objManualAttendanceDetailSchema.Day = ((GridEditableItem)item)["MT_DAY"].Text;
                        if (rdpEditDepartureDate.SelectedDate.HasValue)
                        {
                            objManualAttendanceDetailSchema.DepartureDate = rdpEditDepartureDate.SelectedDate.Value;
                        }

                        // A cleared picker becomes default(DateTime), which CalculateWorkHours
                        // treats as absent and answers with 0 hours.
                        objManualAttendanceDetailSchema.TimeIn = tpEditTimeIn.SelectedDate.HasValue ? tpEditTimeIn.SelectedDate.Value : default(DateTime);
                        objManualAttendanceDetailSchema.TimeOut = tpEditTimeOut.SelectedDate.HasValue ? tpEditTimeOut.SelectedDate.Value : default(DateTime);

                        // Departure is set to the row date, so in and out times are always
                        // combined on the same day; an out time earlier than the in time therefore
                        // yields 0 hours in CalculateWorkHours.
                        objManualAttendanceDetailSchema.DepartureDate = objManualAttendanceDetailSchema.Date;
                        objManualAttendanceDetailSchema.WorkHours = Convert.ToDecimal(CalculateWorkHours(objManualAttendanceDetailSchema.TimeIn, objManualAttendanceDetailSchema.TimeOut, objManualAttendanceDetailSchema.Date, objManualAttendanceDetailSchema.DepartureDate));
                        objManualAttendanceDetailSchema.UpdateRecordBySync = 0;
                        objManualAttendanceDetailSchema.UpdateRecordByImmediate = 0;
                        objManualAttendanceDetailSchema.UpdateRecordByHRDpt = 0;
                        // Status 1 marks the row submitted; ItemDataBound shows it as 'Submitted'
                        // and hides its edit button and disables its checkbox. ACTEmployeeID here
                        // is the reporting employee, whereas UpdateAtten stores the row's own
                        // employee.
                        objManualAttendanceDetailSchema.Status = 1;
                        objManualAttendanceDetailSchema.Remarks = txtRemarksEdit.Text;
                        objManualAttendanceDetailSchema.WorkingFrom = ddlWorkingFrom.SelectedValue.ToString();
                        objManualAttendanceDetailSchema.AvailLeave = ddlAvailLeave.SelectedValue;
                        objManualAttendanceDetailSchema.ACTEmployeeID = ReportingEmp;
                        objManualAttendanceDetailSchema.ModifiedBy = CommonMethods.UserContext.EmployeeID;
                        objManualAttendanceDetailSchema.ModifiedWhen = DateTime.Now.Date;
                        objEnvelopeObj.SetMaster(objManualAttendanceDetailSchema);

                        ret_val = blEmployeeManualAttendance.Edit(objEnvelopeObj);
                    }
                }
                // Only the result of the last Edit call decides whether the master is updated; a
                // return of 1 is taken as success.
                if (ret_val == 1)
                {
                    IBLCalenderPeriod blCalenderPeriod = SETUP.BUSINESSLOGIC.SetupBLFactory.GetCalenderPeriod(); ;
                    IEnvelope objEnvelopeObj1 = new Envelope();
                    CalenderPeriodSchema CalenderPeriodSchema = new CalenderPeriodSchema();
                    // The master's period is looked up from the search From date, not from the
                    // rows, so it is the period that contains that date.
                    CalenderPeriodSchema.StartDate = Convert.ToDateTime(rdpFromDateSearch.SelectedDate);
                    objEnvelopeObj1.SetMaster(CalenderPeriodSchema);
                    string PeriodNo = Convert.ToString(blCalenderPeriod.GetPeriodByDate(objEnvelopeObj1));

                    IBLEmployeeManualAttendance blEmployeeManualAttendance1 = EssBLFactory.GetEmployeeManualAttendance();
                    IEnvelope objEnvelopeObj2 = new Envelope();
                    ManualAttendanceMasterSchema objManualAttendanceMasterSchema = new ManualAttendanceMasterSchema();

                    objManualAttendanceMasterSchema.ReqID = ReqID;
                    objManualAttendanceMasterSchema.SubmitBy = CommonMethods.UserContext.EmployeeID;
                    // SubmitTo moves from the employee, set when InsertAttenMaster created the
                    // master, to the reporting employee found above.
                    objManualAttendanceMasterSchema.SubmitTo = ReportingEmp;
                    objManualAttendanceMasterSchema.PeriodNo = PeriodNo;
                    objManualAttendanceMasterSchema.ModifiedBy = CommonMethods.UserContext.EmployeeID;
                    objManualAttendanceMasterSchema.ModifiedWhen = DateTime.Now.Date;

                    objEnvelopeObj2.SetMaster(objManualAttendanceMasterSchema);
                    ret_val = blEmployeeManualAttendance1.EditMaster(objEnvelopeObj2);
                }
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                string msg = Utilities.GetExceptionMessage(ex.Message);
                if (msg != null) Utilities.SetMessage(lblMessage, msg, CORE.MessageType.Error);
                else Utilities.SetMessage(lblMessage, ex.Message, CORE.MessageType.Error);
                ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                // Rethrowing after setting the message lets the caller's catch dispose the
                // transaction without committing.
                throw;
            }
        }

        /// <summary>
        /// Returns EMP_ID from the first table of GetFunctionalbyEmpID for this employee; when
        /// several rows come back the last one wins, and with no rows the result is an empty
        /// string. Tables[0] is indexed directly, so the call must return at least one table.
        /// </summary>
        public string GetReportingbyEmpID(string _empid)
        {
            string _reportingempid1 = string.Empty;
            IBLEmployeeManualAttendance blEmployeeManualAttendance = EssBLFactory.GetEmployeeManualAttendance();
            DataSet dtset = new DataSet();
            dtset = (DataSet)blEmployeeManualAttendance.GetFunctionalbyEmpID(_empid).GetMaster();
            if (dtset.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow dr in dtset.Tables[0].Rows)
                {
                    _reportingempid1 = dr["EMP_ID"].ToString();
                    
                }
            }
            return _reportingempid1;
        }
        /// <summary>
        /// Runs when a row's Working From choice changes in edit mode. Value '2' is the 'Leave'
        /// item that ItemDataBound appends to every list: choosing it enables Avail Leave and pins
        /// both times to today's midnight, disabled and therefore equal, which UpdateAtten accepts
        /// only for that value. Any other choice clears and re-enables the times and resets Avail
        /// Leave to its 'Please Select' item.
        /// </summary>
        protected void ddlWorkingFrom_OnSelectedIndexChanged(Object sender, EventArgs e)
        {
            RadComboBox ddlWorkingFrom = (RadComboBox)sender;
            string Input = ddlWorkingFrom.SelectedValue;
            RadComboBox comboBox = sender as RadComboBox;
            // The grid row is reached through the combo's naming container, so the sibling
            // controls looked up below belong to the same row.
            GridDataItem item = comboBox.NamingContainer as GridDataItem;
            RadComboBox ddlAvailLeave = item.FindControl("ddlAvailLeave") as RadComboBox;
            RadTimePicker tpEditTimeIn = item.FindControl("tpEditTimeIn") as RadTimePicker;
            RadTimePicker tpEditTimeOut = item.FindControl("tpEditTimeOut") as RadTimePicker;
            if (Input == "2")
            {
                ddlAvailLeave.Enabled = true;


                tpEditTimeIn.SelectedDate = DateTime.Today;
                tpEditTimeOut.SelectedDate = DateTime.Today;
                tpEditTimeIn.Enabled = false;
                tpEditTimeOut.Enabled = false;
            }
            else
            {
                ddlAvailLeave.Enabled = false;


                tpEditTimeIn.SelectedDate = null;
                tpEditTimeOut.SelectedDate = null;

                tpEditTimeIn.Enabled = true;
                tpEditTimeOut.Enabled = true;
                ddlAvailLeave.SelectedIndex = 0;
            }
        }
        /// <summary>
        /// Rebinds ddlEmployees for whichever team option is now ticked, then empties the grid so
        /// rows from the previous team list do not stay on screen.
        /// </summary>
        protected void rbFuncTeam_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (rbFuncTeam.Checked)
                    BindFunctionalTeamToGrid(CommonMethods.UserContext.EmployeeID);
                else if (rbAllEmployee.Checked)
                    BindAllEmployeesToGrid(CommonMethods.UserContext.EmployeeID);
                else
                    BindAdminstrativeTeamToGrid(CommonMethods.UserContext.EmployeeID);
                ClearForm();
            }
            catch (Exception ex)
            {
                string msg = Utilities.GetExceptionMessage(ex.Message);
                if (msg != null) Utilities.SetMessage(lblMessage, msg, CORE.MessageType.Error);
                else Utilities.SetMessage(lblMessage, ex.Message, CORE.MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }
        /// <summary>
        /// Same dispatch as rbFuncTeam_CheckedChanged in a different order: administrative first,
        /// then all employees, with functional as the fallback.
        /// </summary>
        protected void rbAdminTeam_CheckedChanged(object sender, EventArgs e)
        {

            try
            {
                if (rbAdminTeam.Checked)
                    BindAdminstrativeTeamToGrid(CommonMethods.UserContext.EmployeeID);
                else if (rbAllEmployee.Checked)
                    BindAllEmployeesToGrid(CommonMethods.UserContext.EmployeeID);
                else
                    BindFunctionalTeamToGrid(CommonMethods.UserContext.EmployeeID);
                ClearForm();
            }
            catch (Exception ex)
            {
                string msg = Utilities.GetExceptionMessage(ex.Message);
                if (msg != null) Utilities.SetMessage(lblMessage, msg, CORE.MessageType.Error);
                else Utilities.SetMessage(lblMessage, ex.Message, CORE.MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }

        }
        /// <summary>
        /// ClearForm runs before binding here because BindAllEmployeesToGrid fills the grid itself;
        /// clearing afterwards would remove the rows it just bound.
        /// </summary>
        protected void rbAllEmployee_CheckedChanged(object sender, EventArgs e)
        {

            try
            {
                ClearForm();
                if (rbAllEmployee.Checked)
                    BindAllEmployeesToGrid(CommonMethods.UserContext.EmployeeID);
                else if (rbAdminTeam.Checked)
                    BindAdminstrativeTeamToGrid(CommonMethods.UserContext.EmployeeID);
                else
                    BindFunctionalTeamToGrid(CommonMethods.UserContext.EmployeeID);
            }
            catch (Exception ex)
            {
                string msg = Utilities.GetExceptionMessage(ex.Message);
                if (msg != null) Utilities.SetMessage(lblMessage, msg, CORE.MessageType.Error);
                else Utilities.SetMessage(lblMessage, ex.Message, CORE.MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        /// <summary>
        /// Rebuilds leave detail records for one employee from the leave form details found in dt's
        /// calendar month. With form rows present, existing detail for that employee, the active
        /// period and dt's year is deleted, then one detail row per returned leave type is inserted
        /// with the cash-out fields zeroed; with none, the detail is only deleted. The search is
        /// rerun afterwards either way.
        /// </summary>
        private void InsertLeaveDetail(string Empcode, DateTime dt)
        {

            int ret_val = 0;
            IBLLeaveDetail blLeaveDetail = EssBLFactory.GetLeaveDetail();
            IEnvelope objEnvelopeObj = new Envelope();
            LeaveDetailSchema objLeaveDetailSchema = new LeaveDetailSchema();
            // Month bounds for dt: for a day in a 30-day month startdate is the 1st and enddate
            // the 30th; DaysInMonth gives 29 for a leap-year February.
            DateTime startdate = new DateTime(dt.Year, dt.Month, 1).Date;
            DateTime enddate = new DateTime(dt.Year, dt.Month, DateTime.DaysInMonth(dt.Year, dt.Month));
            DataSet dtset = (DataSet)blLeaveDetail.check_leave_Form_detail(Empcode, startdate, enddate).GetMaster();
            if (dtset.Tables[0].Rows.Count > 0)
            {
                // The delete here takes the employee from the first returned row, while the else
                // branch uses the Empcode argument.
                ret_val = blLeaveDetail.DeleteLeaveDetail(dtset.Tables[0].Rows[0]["lfd_semployee"].ToString(), CommonMethods.UserContext.ActivePeriodID, Convert.ToString(dt.Year));
                for (int i = 0; i < dtset.Tables[0].Rows.Count; i++)
                {
                    objLeaveDetailSchema.ld_semployee = dtset.Tables[0].Rows[i]["lfd_semployee"].ToString();
                    objLeaveDetailSchema.ld_iperiod = Convert.ToInt32(CommonMethods.UserContext.ActivePeriodID);
                    objLeaveDetailSchema.ld_sleave_type = dtset.Tables[0].Rows[i]["lfd_sleave_type"].ToString();
                    objLeaveDetailSchema.ld_ileave_year = dt.Year;
                    objLeaveDetailSchema.ld_icashed_leaves = 0;
                    objLeaveDetailSchema.ld_decrate_per_day = new Decimal(0);
                    objLeaveDetailSchema.ld_decamount = new Decimal(0);
                    objLeaveDetailSchema.ld_ileave_calc_period = Convert.ToInt32(CommonMethods.UserContext.ActivePeriodID);
                    objLeaveDetailSchema.ld_decJoin_Fset_LWP = 0;
                    objLeaveDetailSchema.ld_ileave = (double)Convert.ToInt32(dtset.Tables[0].Rows[i]["NoOfLeaves"]);
                    objEnvelopeObj.SetMaster(objLeaveDetailSchema);
                    ret_val = blLeaveDetail.Insert(objEnvelopeObj);
                }
            }
            else
            {
                ret_val = blLeaveDetail.DeleteLeaveDetail(Empcode, CommonMethods.UserContext.ActivePeriodID, Convert.ToString(dt.Year));
            }
            // Only the last Insert result, or the Delete result when nothing was inserted, is
            // checked here.
            if (ret_val == 1)
            {
                GridTeamAttendance.DataBind();
                imgsuccess.Visible = false;
                imgerror.Visible = false;
                ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
            SearchAttendance();
            ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);

        }
        /// <summary>
        /// Handles the per-row buttons: EditAtten switches the row into edit mode, CancelAtten
        /// switches it back and reloads from the store, UpdateAtten validates and saves the row as
        /// not submitted. Messages are cleared first so an earlier result does not linger over the
        /// new action.
        /// </summary>
        protected void GridTeamAttendance_ItemCommand(object source, GridCommandEventArgs e)
        {
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", CORE.MessageType.Information);

            if (e.CommandName.Equals("EditAtten"))
            {
                GridDataItem item = (GridDataItem)e.Item;

                ImageButton Update = (ImageButton)((GridEditableItem)item)["Action"].FindControl("lnkUpdate");
                ImageButton Cancel = (ImageButton)((GridEditableItem)item)["Action"].FindControl("lnkCancel");
                ImageButton Edit = (ImageButton)((GridEditableItem)item)["Action"].FindControl("lnkEdit");
                RadComboBox ddlWorkingFrom = (RadComboBox)((GridEditableItem)item)["MT_WorkingFrom"].FindControl("ddlWorkingFrom");
                RadComboBox ddlAvailLeave = (RadComboBox)((GridEditableItem)item)["MT_AvailLeave"].FindControl("ddlAvailLeave");
                Label lblDepartureDate=(Label)((GridEditableItem)item)["MT_DEPARTURE_DATE"].FindControl("lblDepartureDate");
                RadDatePicker rdpEditDepartureDate = (RadDatePicker)((GridEditableItem)item)["MT_DEPARTURE_DATE"].FindControl("rdpEditDepartureDate");
                RadTimePicker tpEditTimeIn = (RadTimePicker)((GridEditableItem)item)["MT_IN"].FindControl("tpEditTimeIn");
                Label lblTimeIn =(Label)((GridEditableItem)item)["MT_IN"].FindControl("lblTimeIn");
                RadTimePicker tpEditTimeOut = (RadTimePicker)((GridEditableItem)item)["MT_OUT"].FindControl("tpEditTimeOut");
                Label lblTimeOut = (Label)((GridEditableItem)item)["MT_OUT"].FindControl("lblTimeOut");
                CheckBox chkH = (CheckBox)((GridEditableItem)item)["CheckBoxTemplateColumn"].FindControl("chkH");
                // The row being edited is unticked and its checkbox disabled, so
                // SubmitAttendance_Click cannot pick it up with unsaved values.
                chkH.Checked = false;
                chkH.Enabled = false;

                // Not leave: Avail Leave stays locked and the time pickers start empty so fresh
                // times must be entered. Leave ('2'): Avail Leave opens and the times stay locked,
                // matching ddlWorkingFrom_OnSelectedIndexChanged.
                if (ddlWorkingFrom.SelectedValue != "2")
                {
                    ddlAvailLeave.Enabled = false;
                    tpEditTimeIn.SelectedDate = null;
                    tpEditTimeOut.SelectedDate = null;
                }
                else
                {
                    ddlAvailLeave.Enabled = true;
                    tpEditTimeIn.Enabled = false;
                    tpEditTimeOut.Enabled = false;                
                }
             
                TextBox txtRemarksEdit = (TextBox)((GridEditableItem)item)["MT_REMARKS"].FindControl("txtRemarksEdit");
                Label lblRemarks = (Label)((GridEditableItem)item)["MT_REMARKS"].FindControl("lblRemarks");

                Edit.Visible = false;
                lblDepartureDate.Visible = false;
                lblTimeIn.Visible = false;
                lblTimeOut.Visible = false;
                lblRemarks.Visible = false;
                ddlWorkingFrom.Enabled = true;
                Update.Visible = true;
                Cancel.Visible = true;
                // The departure picker stays hidden in edit mode; saves take the departure date
                // from the row date.
                rdpEditDepartureDate.Visible = false;
                tpEditTimeIn.Visible = true;
                tpEditTimeOut.Visible = true;
                txtRemarksEdit.Visible = true;
                ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
            if (e.CommandName.Equals("CancelAtten"))
            {
                GridDataItem item = (GridDataItem)e.Item;

                ImageButton Update = (ImageButton)((GridEditableItem)item)["Action"].FindControl("lnkUpdate");
                ImageButton Cancel = (ImageButton)((GridEditableItem)item)["Action"].FindControl("lnkCancel");
                ImageButton Edit = (ImageButton)((GridEditableItem)item)["Action"].FindControl("lnkEdit");
                RadComboBox ddlWorkingFrom = (RadComboBox)((GridEditableItem)item)["MT_WorkingFrom"].FindControl("ddlWorkingFrom");
                RadComboBox ddlAvailLeave = (RadComboBox)((GridEditableItem)item)["MT_AvailLeave"].FindControl("ddlAvailLeave");
                Label lblDepartureDate = (Label)((GridEditableItem)item)["MT_DEPARTURE_DATE"].FindControl("lblDepartureDate");
                RadDatePicker rdpEditDepartureDate = (RadDatePicker)((GridEditableItem)item)["MT_DEPARTURE_DATE"].FindControl("rdpEditDepartureDate");
                RadTimePicker tpEditTimeIn = (RadTimePicker)((GridEditableItem)item)["MT_IN"].FindControl("tpEditTimeIn");
                Label lblTimeIn = (Label)((GridEditableItem)item)["MT_IN"].FindControl("lblTimeIn");
                RadTimePicker tpEditTimeOut = (RadTimePicker)((GridEditableItem)item)["MT_OUT"].FindControl("tpEditTimeOut");
                Label lblTimeOut = (Label)((GridEditableItem)item)["MT_OUT"].FindControl("lblTimeOut");
                TextBox txtRemarksEdit = (TextBox)((GridEditableItem)item)["MT_REMARKS"].FindControl("txtRemarksEdit");
                Label lblRemarks = (Label)((GridEditableItem)item)["MT_REMARKS"].FindControl("lblRemarks");
                CheckBox chkH = (CheckBox)((GridEditableItem)item)["CheckBoxTemplateColumn"].FindControl("chkH");
                // Back in display mode the checkbox is enabled again and the edit controls hidden;
                // SearchAttendance then rebinds the grid from the store, so values typed into the
                // row are dropped and ItemDataBound reapplies the per-row locks.
                chkH.Checked = false;
                chkH.Enabled = true;
                Edit.Visible = true;
                lblDepartureDate.Visible = true;
                lblTimeIn.Visible = true;
                lblTimeOut.Visible = true;
                lblRemarks.Visible = true;
                ddlWorkingFrom.Enabled = false;
                ddlAvailLeave.Enabled = false;
                Update.Visible = false;
                Cancel.Visible = false;
                rdpEditDepartureDate.Visible = false;
                tpEditTimeIn.Visible = false;
                tpEditTimeOut.Visible = false;
                txtRemarksEdit.Visible = false;
                this.SearchAttendance();
                ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
            else if (e.CommandName.Equals("UpdateAtten"))
            {
                GridDataItem item = (GridDataItem)e.Item;
                int ManualAttendanceID = 0;
                // The request id comes from the visible MT_REQ_ID cell text, while the period id
                // below comes from the data keys.
                ManualAttendanceID = Convert.ToInt32(((GridEditableItem)item)["MT_REQ_ID"].Text);

                RadDatePicker rdpEditDepartureDate = (RadDatePicker)((GridEditableItem)item)["MT_DEPARTURE_DATE"].FindControl("rdpEditDepartureDate");
                string Date = ((GridEditableItem)item)["EMPFULLNAME"].Text;
                RadComboBox ddlWorkingFrom = (RadComboBox)((GridEditableItem)item)["MT_WorkingFrom"].FindControl("ddlWorkingFrom");
                RadComboBox ddlAvailLeave = (RadComboBox)((GridEditableItem)item)["MT_AvailLeave"].FindControl("ddlAvailLeave");
                RadTimePicker tpEditTimeIn = (RadTimePicker)((GridEditableItem)item)["MT_IN"].FindControl("tpEditTimeIn");
                RadTimePicker tpEditTimeOut = (RadTimePicker)((GridEditableItem)item)["MT_OUT"].FindControl("tpEditTimeOut");
                TextBox txtRemarksEdit = (TextBox)((GridEditableItem)item)["MT_REMARKS"].FindControl("txtRemarksEdit");
                string CLP_ID = ((System.Collections.Hashtable)(item.OwnerTableView.DataKeyValues[(item).ItemIndex]))["MT_CLP_ID"].ToString();

                try
                {
                    IBLEmployeeManualAttendance _blEmployeeManualAttendance = EssBLFactory.GetEmployeeManualAttendance();
                    IEnvelope _objEnvelopeObj = new Envelope();
                    ManualAttendanceDetailSchema _objManualAttendanceDetailSchema = new ManualAttendanceDetailSchema();
                    int res = 0;

                    _objManualAttendanceDetailSchema.ReqID = ManualAttendanceID;
                    _objManualAttendanceDetailSchema.EmployeeID = ((GridEditableItem)item)["MT_EMP_ID"].Text;
                    _objManualAttendanceDetailSchema.PeriodNo = CLP_ID;
                    _objManualAttendanceDetailSchema.Date = Convert.ToDateTime(((GridEditableItem)item)["MT_DATE"].Text).Date;
                    _objManualAttendanceDetailSchema.Day = ((GridEditableItem)item)["MT_DAY"].Text;
                    if (rdpEditDepartureDate.SelectedDate.HasValue)
                    {
                        _objManualAttendanceDetailSchema.DepartureDate = rdpEditDepartureDate.SelectedDate.Value;
                    }

                    if (tpEditTimeIn.SelectedDate.HasValue)
                        _objManualAttendanceDetailSchema.TimeIn = tpEditTimeIn.SelectedDate.Value;

                    if (tpEditTimeOut.SelectedDate.HasValue)
                        _objManualAttendanceDetailSchema.TimeOut = tpEditTimeOut.SelectedDate.Value;

                    _objManualAttendanceDetailSchema.DepartureDate = _objManualAttendanceDetailSchema.Date;

                    // Validation order matters: leave rows must pick an Avail Leave type first;
                    // then, if either time is set, both must be; then at least one must be set.
                    // Past these checks both times are present, so the .Value reads below always
                    // find a date.
                    if (ddlAvailLeave.Enabled)
                    {
                        if (ddlAvailLeave.SelectedIndex == 0)
                        {
                            // OpenDropDownOnLoad makes the list open when the response renders,
                            // pointing at the choice still to be made; it is reset once a type is
                            // picked.
                            ddlAvailLeave.OpenDropDownOnLoad = true;
                            throw new Exception("Please Select Avail Leave");
                        }
                        ddlAvailLeave.OpenDropDownOnLoad = false;
                    }
                                  
                    if (!(tpEditTimeIn.SelectedDate == null && tpEditTimeOut.SelectedDate == null))
                    {
                        if (tpEditTimeIn.SelectedDate == null)
                        {
                            tpEditTimeIn.Focus();
                            tpEditTimeIn.ShowPopupOnFocus = true;
                            throw new Exception("Please Enter In Time");
                        }
                        if (tpEditTimeOut.SelectedDate == null)
                        {
                            tpEditTimeOut.Focus();
                            tpEditTimeOut.ShowPopupOnFocus = true;
                            throw new Exception("Please Enter Out Time");
                        }
                    }

                    if (tpEditTimeIn.SelectedDate == null && tpEditTimeOut.SelectedDate == null)
                    {
                        throw new Exception("Please Enter Time In and Time Out");
                    }

                    // Only TimeOfDay is compared, so the dates carried by the pickers play no
                    // part. In 09:00 and out 17:30 passes; in 18:00 and out 08:00 is rejected, so
                    // a shift cannot cross midnight.
                    if (tpEditTimeIn.SelectedDate.Value.TimeOfDay > tpEditTimeOut.SelectedDate.Value.TimeOfDay)
                    {
                        tpEditTimeIn.Focus();
                        tpEditTimeIn.ShowPopupOnFocus = true;
                        throw new Exception("Time In Cannot be Greater Than Time Out");
                    }

                    // Equal times pass only for leave rows, where
                    // ddlWorkingFrom_OnSelectedIndexChanged sets both pickers to the same midnight
                    // value; CalculateWorkHours then gives 0 hours.
                    if (tpEditTimeIn.SelectedDate.Value.TimeOfDay == tpEditTimeOut.SelectedDate.Value.TimeOfDay)
                    {
                            if (ddlWorkingFrom.SelectedValue != "2")
                            {
                                throw new Exception("Time In Cannot be Equal to Time Out");
                            }
                    }

                    // With in 09:00 and out 17:30 the span is 8 h 30 min, so CalculateWorkHours
                    // returns 8.3.
                    _objManualAttendanceDetailSchema.WorkHours = Convert.ToDecimal(CalculateWorkHours(_objManualAttendanceDetailSchema.TimeIn, _objManualAttendanceDetailSchema.TimeOut, _objManualAttendanceDetailSchema.Date, _objManualAttendanceDetailSchema.DepartureDate));
                    _objManualAttendanceDetailSchema.UpdateRecordBySync = 0;
                    _objManualAttendanceDetailSchema.UpdateRecordByImmediate = 0;
                    _objManualAttendanceDetailSchema.UpdateRecordByHRDpt = 0;
                    // Saving an edit sets the row to status 0, not submitted, and records the
                    // row's own employee as ACTEmployeeID; submission later sets status 1 and the
                    // reporting employee.
                    _objManualAttendanceDetailSchema.Status = 0;
                    _objManualAttendanceDetailSchema.Remarks = txtRemarksEdit.Text;
                    _objManualAttendanceDetailSchema.WorkingFrom = ddlWorkingFrom.SelectedValue.ToString();
                    _objManualAttendanceDetailSchema.AvailLeave = ddlAvailLeave.SelectedValue;
                    _objManualAttendanceDetailSchema.ACTEmployeeID = _objManualAttendanceDetailSchema.EmployeeID;
                    _objManualAttendanceDetailSchema.ModifiedBy = CommonMethods.UserContext.EmployeeID;
                    _objManualAttendanceDetailSchema.ModifiedWhen = DateTime.Now.Date;
                    _objEnvelopeObj.SetMaster(_objManualAttendanceDetailSchema);

                    res = _blEmployeeManualAttendance.Edit(_objEnvelopeObj);
                    // On success the grid is reloaded from the store so the row returns to display
                    // mode showing the saved values.
                    if (res == 1)
                    {
                        this.SearchAttendance();
                        GridTeamAttendance.DataBind();
                        imgsuccess.Visible = false;
                        imgerror.Visible = false;
                        Utilities.SetMessage(lblMessage, "", CORE.MessageType.Information);
                            ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                      
                    }
                }
                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    string msg = Utilities.GetExceptionMessage(ex.Message);
                    if (msg != null) Utilities.SetMessage(lblMessage, msg, CORE.MessageType.Error);
                    else Utilities.SetMessage(lblMessage, ex.Message, CORE.MessageType.Error);
                    ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }
        }

        /// <summary>
        /// RadGrid raises this when it needs data for rebinds such as paging or sorting; the
        /// initial load is skipped because Page_Load has already set up the page. The all-employees
        /// branch uses the variant that assigns DataSource without calling DataBind, since the grid
        /// binds itself after this event.
        /// </summary>
        protected void GridTeamAttendance_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            try
            {
                if (e.RebindReason != GridRebindReason.InitialLoad)
                {
                    if (rbFuncTeam.Checked)
                        BindFunctionalTeamToGrid(CommonMethods.UserContext.EmployeeID);
                    else if (rbAllEmployee.Checked)
                        BindAllEmployees_NeedDataSource(CommonMethods.UserContext.EmployeeID);
                    else
                        BindAdminstrativeTeamToGrid(CommonMethods.UserContext.EmployeeID);
                    GridTeamAttendance.Visible = true;
                    // Saves the current page size for this user under the screen name in
                    // HScreenName on every such rebind.
                    UXUtilities.InsertScreenSettings(CommonMethods.UserContext.UserID, HScreenName.Value, this.GridTeamAttendance.PageSize);
                }
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, CORE.MessageType.Error);
            }
        }
        /// <summary>
        /// Runs for every bound row and sets its editability, colour, combo contents and status
        /// text. Later steps override earlier ones: status colours are applied last and beat
        /// holiday colours, and a leave request on the date locks the row even when its status
        /// would allow editing. Both combos start disabled here and are enabled only by the edit
        /// command.
        /// </summary>
        protected void GridTeamAttendance_ItemDataBound(object sender, GridItemEventArgs e)
        {
            if (e.Item is GridDataItem)
            {
                GridDataItem dataBoundItem = (GridDataItem)e.Item;
                RadComboBox ddlWorkingFrom = (RadComboBox)((GridEditableItem)dataBoundItem)["MT_WorkingFrom"].FindControl("ddlWorkingFrom");
                RadComboBox ddlAvailLeave = (RadComboBox)((GridEditableItem)dataBoundItem)["MT_AvailLeave"].FindControl("ddlAvailLeave");
                ddlWorkingFrom.Enabled = false;
                ddlAvailLeave.Enabled = false;

                DateTime Date = default(DateTime);
                // MT_DATE from the data keys drives the holiday and leave checks; it is formatted
                // as dd-MMM-yyyy for the lookups that take a date string.
                Date = Convert.ToDateTime(((GridEditableItem)dataBoundItem).GetDataKeyValue("MT_DATE"));
                string Year = Date.Year.ToString();
                string SelectedDate = Date.ToString("dd-MMM-yyyy");

                ///Activate Period Check
                if (Convert.ToInt32(CommonMethods.UserContext.ActivePeriodID) < Convert.ToInt32(((GridEditableItem)dataBoundItem).GetDataKeyValue("MT_CLP_ID")))
                {
                    // The row's period is later than the active period, so the row cannot be
                    // edited or ticked whatever its status.
                    ImageButton Edit11 = (ImageButton)((GridEditableItem)dataBoundItem)["Action"].FindControl("lnkEdit");
                    Edit11.Visible = false;
                    CheckBox chkH = (CheckBox)((GridEditableItem)dataBoundItem)["CheckBoxTemplateColumn"].FindControl("chkH");
                    chkH.Enabled = false;
                }

                // For past and active periods the status decides: 0 (Not Submitted) and 2
                // (Rejected) leave edit and tick available, 1 (Submitted) and 3 (Approved) lock
                // the row. The active-period block below applies the same rule.
                if (Convert.ToInt32(CommonMethods.UserContext.ActivePeriodID) > Convert.ToInt32(((GridEditableItem)dataBoundItem).GetDataKeyValue("MT_CLP_ID")))
                {
                    if (((GridEditableItem)dataBoundItem).GetDataKeyValue("MT_STATUS").ToString() == "0")
                    {
                        ImageButton Edit11 = (ImageButton)((GridEditableItem)dataBoundItem)["Action"].FindControl("lnkEdit");
                        Edit11.Visible = true;
                        CheckBox chkH = (CheckBox)((GridEditableItem)dataBoundItem)["CheckBoxTemplateColumn"].FindControl("chkH");
                        chkH.Enabled = true;
                    }
                    if (((GridEditableItem)dataBoundItem).GetDataKeyValue("MT_STATUS").ToString() == "1")
                    {
                        ImageButton Edit11 = (ImageButton)((GridEditableItem)dataBoundItem)["Action"].FindControl("lnkEdit");
                        Edit11.Visible = false;
                        CheckBox chkH = (CheckBox)((GridEditableItem)dataBoundItem)["CheckBoxTemplateColumn"].FindControl("chkH");
                        chkH.Enabled = false;
                    }
                    if (((GridEditableItem)dataBoundItem).GetDataKeyValue("MT_STATUS").ToString() == "2")
                    {
                        ImageButton Edit11 = (ImageButton)((GridEditableItem)dataBoundItem)["Action"].FindControl("lnkEdit");
                        Edit11.Visible = true;
                        CheckBox chkH = (CheckBox)((GridEditableItem)dataBoundItem)["CheckBoxTemplateColumn"].FindControl("chkH");
                        chkH.Enabled = true;
                    }
                    if (((GridEditableItem)dataBoundItem).GetDataKeyValue("MT_STATUS").ToString() == "3")
                    {
                        ImageButton Edit11 = (ImageButton)((GridEditableItem)dataBoundItem)["Action"].FindControl("lnkEdit");
                        Edit11.Visible = false;
                        CheckBox chkH = (CheckBox)((GridEditableItem)dataBoundItem)["CheckBoxTemplateColumn"].FindControl("chkH");
                        chkH.Enabled = false;
                    }
                }

                if (Convert.ToInt32(CommonMethods.UserContext.ActivePeriodID) == Convert.ToInt32(((GridEditableItem)dataBoundItem).GetDataKeyValue("MT_CLP_ID")))
                {
                    if (((GridEditableItem)dataBoundItem).GetDataKeyValue("MT_STATUS").ToString() == "0")
                    {
                        ImageButton Edit11 = (ImageButton)((GridEditableItem)dataBoundItem)["Action"].FindControl("lnkEdit");
                        Edit11.Visible = true;
                        CheckBox chkH = (CheckBox)((GridEditableItem)dataBoundItem)["CheckBoxTemplateColumn"].FindControl("chkH");
                        chkH.Enabled = true;
                    }
                    if (((GridEditableItem)dataBoundItem).GetDataKeyValue("MT_STATUS").ToString() == "1")
                    {
                        ImageButton Edit11 = (ImageButton)((GridEditableItem)dataBoundItem)["Action"].FindControl("lnkEdit");
                        Edit11.Visible = false;
                        CheckBox chkH = (CheckBox)((GridEditableItem)dataBoundItem)["CheckBoxTemplateColumn"].FindControl("chkH");
                        chkH.Enabled = false;
                    }
                    if (((GridEditableItem)dataBoundItem).GetDataKeyValue("MT_STATUS").ToString() == "2")
                    {
                        ImageButton Edit11 = (ImageButton)((GridEditableItem)dataBoundItem)["Action"].FindControl("lnkEdit");
                        Edit11.Visible = true;
                        CheckBox chkH = (CheckBox)((GridEditableItem)dataBoundItem)["CheckBoxTemplateColumn"].FindControl("chkH");
                        chkH.Enabled = true;
                    }
                    if (((GridEditableItem)dataBoundItem).GetDataKeyValue("MT_STATUS").ToString() == "3")
                    {
                        ImageButton Edit11 = (ImageButton)((GridEditableItem)dataBoundItem)["Action"].FindControl("lnkEdit");
                        Edit11.Visible = false;
                        CheckBox chkH = (CheckBox)((GridEditableItem)dataBoundItem)["CheckBoxTemplateColumn"].FindControl("chkH");
                        chkH.Enabled = false;
                    }
                }
                if (!string.IsNullOrWhiteSpace(SelectedDate))
                {
                    IBLEmployeeManualAttendance blEmployeeManualAttendance = EssBLFactory.GetEmployeeManualAttendance();
                    IEnvelope objEnvelopeObj = new Envelope();

                    string _empId = string.Empty;
                    // Off days and leave requests are looked up for the logged-in user in own mode
                    // and for the row's employee otherwise. GetEmployeeDatabyEmpID must return at
                    // least one row, since LVG_ID and EMP_CODE are read from its first row.
                    if (rbOwn.Checked)
                    {
                        _empId = CommonMethods.UserContext.EmployeeID;
                    }
                    else
                    {
                        _empId = ((GridEditableItem)dataBoundItem).GetDataKeyValue("MT_EMP_ID").ToString();
                    }

                    DataSet dtset = (DataSet)blEmployeeManualAttendance.GetEmployeeDatabyEmpID(_empId).GetMaster();
                    DataSet dtset2 = (DataSet)blEmployeeManualAttendance.CheckOffDays(dtset.Tables[0].Rows[0]["LVG_ID"].ToString(), CommonMethods.UserContext.ActivePeriodID, SelectedDate).GetMaster();
                    DataSet dtset3 = (DataSet)blEmployeeManualAttendance.CheckGazetedholidays(Year, SelectedDate).GetMaster();
                    // An off day for the employee's LVG_ID paints the row light grey; the gazetted
                    // holiday check comes afterwards and paints it khaki, so a date that is both
                    // shows khaki.
                    if (dtset2.Tables[0].Rows.Count > 0)
                    {
                        dataBoundItem.BackColor = System.Drawing.Color.LightGray;
                    }
                    if (dtset3.Tables[0].Rows.Count > 0)
                    {
                        dataBoundItem.BackColor = System.Drawing.Color.Khaki;
                    }
                    DataSet dtset4 = (DataSet)blEmployeeManualAttendance.CheckLeaveRequestDate(dtset.Tables[0].Rows[0]["EMP_CODE"].ToString(), Convert.ToDateTime(((GridEditableItem)dataBoundItem).GetDataKeyValue("MT_DATE"))).GetMaster();
                    // A leave request on this date locks the row regardless of the period and
                    // status rules above.
                    if (dtset4 != null)
                    {
                        if (dtset4.Tables[0].Rows.Count > 0)
                        {
                            ImageButton Edit11 = (ImageButton)((GridEditableItem)dataBoundItem)["Action"].FindControl("lnkEdit");
                            Edit11.Visible = false;
                            CheckBox chkH = (CheckBox)((GridEditableItem)dataBoundItem)["CheckBoxTemplateColumn"].FindControl("chkH");
                            chkH.Enabled = false;
                        }
                    }
                }

                IBLEmployeeManualAttendance _blEmployeeManualAttendance = EssBLFactory.GetEmployeeManualAttendance();
                IEnvelope _objEnvelopeObj = new Envelope();
                // Avail Leave choices depend on the row's employee and period, so the list is
                // built per row, and only when both keys are non-blank. 'Please Select' goes first
                // so index 0 means no choice, which UpdateAtten rejects for leave rows.
                if (!string.IsNullOrWhiteSpace(((GridEditableItem)dataBoundItem).GetDataKeyValue("MT_EMP_ID").ToString()) && !string.IsNullOrWhiteSpace(((GridEditableItem)dataBoundItem).GetDataKeyValue("MT_CLP_ID").ToString()))
                {
                    DataSet _dst = (DataSet)_blEmployeeManualAttendance.GetLeaveType(((GridEditableItem)dataBoundItem).GetDataKeyValue("MT_EMP_ID").ToString(), ((GridEditableItem)dataBoundItem).GetDataKeyValue("MT_CLP_ID").ToString()).GetMaster();
                    GridDataItem item = (GridDataItem)e.Item;
                    RadComboBox ddlAvailLeave1 = (RadComboBox)((GridEditableItem)item)["MT_AvailLeave"].FindControl("ddlAvailLeave");
                    RadComboBoxItem _itemALeave = new RadComboBoxItem();
                    _itemALeave.Value = null;
                    _itemALeave.Text = "Please Select";
                    ddlAvailLeave1.Items.Add(_itemALeave);
                    if (_dst.Tables[0].Rows.Count > 0)
                    {
                        if (ddlAvailLeave1 != null)
                        {
                            foreach (DataRow _dr in _dst.Tables[0].Rows)
                            {
                                RadComboBoxItem _item = new RadComboBoxItem();
                                _item.Value = _dr["LeaveType"].ToString();
                                _item.Text = _dr["LT_DESCRIPTION"].ToString();
                                ddlAvailLeave1.Items.Add(_item);
                            }


                            // Preselects the saved type: an item matches when the part of its
                            // value before the first comma equals the row's MT_AvailLeave key, so
                            // a value of '5,x' would match a key of '5'; items whose value is '0'
                            // are skipped and the first match wins.
                            string _values = ((System.Collections.Hashtable)(e.Item.OwnerTableView.DataKeyValues[(e.Item).ItemIndex]))["MT_AvailLeave"].ToString();
                            foreach (RadComboBoxItem _item in ddlAvailLeave1.Items)
                            {
                                if (_item.Value.ToString() == "0")
                                { }
                                else
                                {
                                    if (_item.Value.ToString().Split(',')[0].Equals(_values))
                                    {
                                        _item.Selected = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        imgerror.Visible = false;
                        lblMessage.Text = "";
                    }
                }

                if (ddlWorkingFrom != null)
                {
                    // Working From options come from GetWorkingFrom; a fixed 'Leave' item with
                    // value '2' is always appended after them, and that is the value the handlers
                    // in this class test for leave.
                    DataSet dst = (DataSet)_blEmployeeManualAttendance.GetWorkingFrom().GetMaster();

                    if (dst.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow _dr in dst.Tables[0].Rows)
                        {
                            RadComboBoxItem item = new RadComboBoxItem();
                            item.Value = _dr["MTWF_ID"].ToString();
                            item.Text = _dr["MTWF_TITLE"].ToString();
                            ddlWorkingFrom.Items.Add(item);
                        }
                    }
                    else
                    {
                        imgerror.Visible = false;
                        lblMessage.Text = "";
                    }
                    RadComboBoxItem itemLeave = new RadComboBoxItem();
                    itemLeave.Value = "2";
                    itemLeave.Text = "Leave";
                    ddlWorkingFrom.Items.Add(itemLeave);
                    // Preselection uses the same first-comma-part rule as Avail Leave, against the
                    // row's MT_WorkingFrom key.
                    string _values = ((System.Collections.Hashtable)(e.Item.OwnerTableView.DataKeyValues[(e.Item).ItemIndex]))["MT_WorkingFrom"].ToString();
                    foreach (RadComboBoxItem _item1 in ddlWorkingFrom.Items)
                    {
                        if (_item1.Value.ToString() == "0")
                        { }
                        else
                        {
                            if (_item1.Value.ToString().Split(',')[0].Equals(_values))
                            {
                                _item1.Selected = true;
                                break;
                            }
                        }
                    }
                }

                ///Item Status
                if (((GridEditableItem)dataBoundItem).GetDataKeyValue("MT_STATUS").ToString() == "0")
                {
                    ((GridEditableItem)dataBoundItem)["MT_STATUS"].Text = "Not Submitted";
                }
                // Status text and colours come last so they override the holiday colours: 1
                // Submitted in light salmon, 2 Rejected in light pink, 3 Approved in pale green;
                // status 0 keeps any holiday colour.
                if (((GridEditableItem)dataBoundItem).GetDataKeyValue("MT_STATUS").ToString() == "1")
                {
                    ((GridEditableItem)dataBoundItem)["MT_STATUS"].Text = "Submitted";
                    dataBoundItem.BackColor = System.Drawing.Color.LightSalmon;
                }
                if (((GridEditableItem)dataBoundItem).GetDataKeyValue("MT_STATUS").ToString() == "2")
                {
                    ((GridEditableItem)dataBoundItem)["MT_STATUS"].Text = "Rejected";
                    dataBoundItem.BackColor = System.Drawing.Color.LightPink;
                }
                if (((GridEditableItem)dataBoundItem).GetDataKeyValue("MT_STATUS").ToString() == "3")
                {
                    ((GridEditableItem)dataBoundItem)["MT_STATUS"].Text = "Approved";
                    dataBoundItem.BackColor = System.Drawing.Color.PaleGreen;
                }

            }
        }

        /// <summary>
        /// Sets the page title, shows the modal content column and clears the message; Page_Load
        /// calls it once on the first request.
        /// </summary>
        private void Onload()
        {
            contenttitle.InnerText = "Manual Time Sheet";
            contentcolumnModal.Visible = true;
            Utilities.SetMessage(lblMessage, "", CORE.MessageType.Information);
        }

        /// <summary>
        /// Finds the start of the current week: DayOfWeek as a number runs Sunday 0 through
        /// Saturday 6, and the loop steps back day minus one days, so Thursday (4) moves back three
        /// days to Monday, while on Sunday or Monday dt stays today.
        /// </summary>
        private void MyAttendance()
        {
            IBLEmployeeManualAttendance _blEmployeeManualAttendance = EssBLFactory.GetEmployeeManualAttendance();
            DataSet _dst = new DataSet();

            DateTime dt = DateTime.Now.Date;
            DateTime dt1 = DateTime.Now.Date;
            int day = Convert.ToInt32(DateTime.Now.DayOfWeek);
            for (int i = 1; i < day; i++)
            {
                dt = dt.AddDays(-1);
            }
            _dst = (DataSet)_blEmployeeManualAttendance.GetByEmpID(CommonMethods.UserContext.EmployeeID, dt, dt1).GetMaster();
        }

        public string SearchCriteriaNew()
        {
            string _status = string.Empty;
            string _empid = string.Empty;
            string _filter = string.Empty;
            StringBuilder _frmDate = new StringBuilder();
            DateTime fromDate = default(DateTime);
            DateTime toDate = default(DateTime);
            fromDate = Convert.ToDateTime(rdpFromDateSearch.SelectedDate);
            toDate = Convert.ToDateTime(rdpToDateSearch.SelectedDate);
            return _frmDate.ToString();
        }
        /// <summary>
        /// Builds a BETWEEN suffix, without a column name, for GetAllEmployeesAttendance. When both
        /// pickers hold dates they form the range; otherwise the range runs from the start of the
        /// current week to today, using the same step-back loop as MyAttendance.
        /// </summary>
        private string CurrentWeekAttendanceCriteria()
        {
            Database _dbObj = DatabaseFactory.CreateDatabase();
            string _wherecond = string.Empty;
            DateTime dt = DateTime.Now.Date;
            DateTime dt1 = DateTime.Now.Date;
            DateTime fromDate = default(DateTime);
            DateTime toDate = default(DateTime);
            fromDate = Convert.ToDateTime(rdpFromDateSearch.SelectedDate);
            toDate = Convert.ToDateTime(rdpToDateSearch.SelectedDate);
            // An unset picker converts to DateTime.MinValue, and '01-01-0001' parses to that same
            // value, so this compares against 'no date chosen'.
            if (fromDate != Convert.ToDateTime("01-01-0001") && toDate != Convert.ToDateTime("01-01-0001"))
            {
                dt = Convert.ToDateTime(rdpFromDateSearch.SelectedDate);
                dt1 = Convert.ToDateTime(rdpToDateSearch.SelectedDate);
            }
            string OrcalDateFormat = string.Empty;
            OrcalDateFormat = "yyyy-mm-dd";
            int day = Convert.ToInt32(DateTime.Now.DayOfWeek);
            if (fromDate == Convert.ToDateTime("01-01-0001") || toDate == Convert.ToDateTime("01-01-0001"))
            {
                for (int i = 1; i < day; i++)
                {
                    dt = dt.AddDays(-1);
                }
            }
            // The provider is told apart by the factory's type name: OracleClient gets TO_DATE
            // with a 'yyyy-mm-dd' mask, where mm means month in Oracle, matching the 'yyyy-MM-dd'
            // text; any other provider gets quoted 'MM/dd/yyyy' literals.
            if (_dbObj.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                _wherecond = " BETWEEN TO_DATE('" + dt.ToString("yyyy-MM-dd") + "','" + OrcalDateFormat + "') AND TO_DATE('" + dt1.ToString("yyyy-MM-dd") + "','" + OrcalDateFormat + "')";
            }
            else
            {
                _wherecond = " BETWEEN '" + dt.ToString("MM/dd/yyyy") + "' AND '" + dt1.ToString("MM/dd/yyyy") + "'";
            }
            return _wherecond;
        }

        /// <summary>
        /// Maps null or empty to '00:00:00' and returns any other value unchanged, including
        /// whitespace-only text.
        /// </summary>
        public string CheckNullAndString(string _value)
        {
            string _result = string.Empty;
            if (_value == "")
                _result = "00:00:00";
            else if (_value == null)
                _result = "00:00:00";
            else
                _result = _value;
            return _result;
        }

        /// <summary>
        /// Returns the time from arrival date plus in time to departure date plus out time as a
        /// number whose integer part is hours and whose fraction holds the minutes as digits, not a
        /// fraction of an hour: 7 h 45 min gives 7.45. An in or out value equal to
        /// DateTime.MinValue, or an out time before the in time, gives 0.
        /// </summary>
        private double CalculateWorkHours(DateTime _in, DateTime _out, DateTime _arrivalDate, DateTime _departureDate)
        {
            string outTime = _out.ToString("hh:mm:ss tt");
            string outDate = _departureDate.ToString("MM/dd/yyyy");
            string outDateTime = outDate + ' ' + outTime;
            // Only the hour, minute and second of the time arguments are used; their own date
            // parts are replaced by the departure or arrival date.
            DateTime arrivalOutDateTime = new DateTime(_departureDate.Year, _departureDate.Month, _departureDate.Day, _out.Hour, _out.Minute, _out.Second);
            string InTime = _in.ToString("hh:mm:ss tt");
            string InDate = _arrivalDate.ToString("MM/dd/yyyy");
            string InDateTime = InDate + ' ' + InTime;
            DateTime arrivalInDateTime = new DateTime(_arrivalDate.Year, _arrivalDate.Month, _arrivalDate.Day, _in.Hour, _in.Minute, _in.Second);
            string Workhour = string.Empty;
            double wh = 0;

            // Either absent input returns 0 before any subtraction; a cleared picker in
            // SubmitAttendance arrives here as default(DateTime), which equals MinValue.
            if (_in == DateTime.MinValue || _arrivalDate == DateTime.MinValue)
            {
                return wh;
            }
            else if (_out == DateTime.MinValue || _departureDate == DateTime.MinValue)
            {
                return wh;
            }
            if (arrivalInDateTime <= arrivalOutDateTime)
            {
                TimeSpan ts = arrivalOutDateTime.Subtract(arrivalInDateTime);
                // Hours and minutes are joined as text and parsed: 8 h 30 min becomes '8.30', i.e.
                // 8.3. ts.Hours drops whole days, which the callers here never produce because
                // each passes the same date for arrival and departure.
                wh = Convert.ToDouble(ts.Hours + "." + ts.Minutes);

                if (Convert.ToDecimal(wh).ToString().Contains("."))
                {
                    string[] strng = Convert.ToString(wh).Split('.');
                    int RValue = strng[1].Length;
                    // Single-digit minutes need this step: 8 h 5 min first gives '8.5', which
                    // reads as 8.5, so a one-digit fraction with minutes under 10 is rebuilt as
                    // '8.05'. With 0 minutes, '8.0' parses to 8, whose text has no decimal point,
                    // so it stays 8.
                    if (RValue == 1 && ts.Minutes < 10)
                    {
                        wh = Convert.ToDouble(ts.Hours + ".0" + ts.Minutes);
                    }
                }
                return wh;
            }
            else
                return wh;
        }

        /// <summary>
        /// Returns the calendar period id for the current date from the setup business layer.
        /// </summary>
        private int PopulateCalenderPeriod()
        {
            IBLCalenderPeriod blCalenderPeriod = SETUP.BUSINESSLOGIC.SetupBLFactory.GetCalenderPeriod();
            return blCalenderPeriod.GetPeriodByCurrentDate();
        }

        /// <summary>
        /// Fills ddlEmployees, not the grid, with the functional team returned for the logged-in
        /// user, whose UserContext id goes into the envelope master. The 'Please Select' item is
        /// added first and the team members after it, as EMP_ID values with EMPFULLNAME text.
        /// </summary>
        private void BindFunctionalTeamToGrid(string _empId)
        {
            string _orderBy = SearchCriteriaNew();

            ddlEmployees.Items.Clear();

            IBLEmployeeManualAttendance _blEmployeeManualAttendance = EssBLFactory.GetEmployeeManualAttendance();
            IEnvelope _objEnvelope = new Envelope();
            _objEnvelope.SetDetail(_orderBy);
            _objEnvelope.SetMaster(CommonMethods.UserContext.EmployeeID);
            DataSet dtset = (DataSet)_blEmployeeManualAttendance.GetFunctionalToTeam(_objEnvelope).GetMaster();

            RadComboBoxItem _item123 = new RadComboBoxItem();
            _item123.Value = null;
            _item123.Text = "Please Select";
            ddlEmployees.Items.Add(_item123);

            if (dtset.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow _dr in dtset.Tables[0].Rows)
                {
                    RadComboBoxItem _item = new RadComboBoxItem();
                    _item.Value = _dr["EMP_ID"].ToString();
                    _item.Text = _dr["EMPFULLNAME"].ToString();
                    ddlEmployees.Items.Add(_item);
                }
            }
            else
            {
                // An empty team list clears any error display rather than showing a message.
                imgerror.Visible = false;
                lblMessage.Text = "";
            }

        }

        /// <summary>
        /// Same as BindFunctionalTeamToGrid but lists the administrative team from
        /// GetAdminstrativeToTeam.
        /// </summary>
        private void BindAdminstrativeTeamToGrid(string _empId)
        {
            string _orderBy = SearchCriteriaNew();

            ddlEmployees.Items.Clear();

            IBLEmployeeManualAttendance _blEmployeeManualAttendance = EssBLFactory.GetEmployeeManualAttendance();
            IEnvelope _objEnvelope = new Envelope();
            _objEnvelope.SetDetail(_orderBy);
            _objEnvelope.SetMaster(CommonMethods.UserContext.EmployeeID);
            DataSet dtset = (DataSet)_blEmployeeManualAttendance.GetAdminstrativeToTeam(_objEnvelope).GetMaster();

            RadComboBoxItem _item123 = new RadComboBoxItem();
            _item123.Value = null;
            _item123.Text = "Please Select";
            ddlEmployees.Items.Add(_item123);

            if (dtset.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow _dr in dtset.Tables[0].Rows)
                {
                    RadComboBoxItem _item = new RadComboBoxItem();
                    _item.Value = _dr["EMP_ID"].ToString();
                    _item.Text = _dr["EMPFULLNAME"].ToString();
                    ddlEmployees.Items.Add(_item);
                }
            }
            else
            {
                imgerror.Visible = false;
                lblMessage.Text = "";
            }

        }
        /// <summary>
        /// Loads attendance for all employees within the CurrentWeekAttendanceCriteria range
        /// straight into the grid and binds it at once; used by handlers outside NeedDataSource.
        /// </summary>
        private void BindAllEmployeesToGrid(string _empId)
        {
            IBLEmployeeManualAttendance _blEmployeeManualAttendance = EssBLFactory.GetEmployeeManualAttendance();
            string _wherecond = CurrentWeekAttendanceCriteria();
            DataSet _dst = (DataSet)_blEmployeeManualAttendance.GetAllEmployeesAttendance(_wherecond).GetMaster();
            if (_dst.Tables.Count > 0)
            {
                GridTeamAttendance.DataSource = _dst.Tables[0];
                GridTeamAttendance.DataBind();
                GridTeamAttendance.Visible = true;
            }
        }
        /// <summary>
        /// NeedDataSource variant: assigns the same data without calling DataBind, because RadGrid
        /// binds itself once its NeedDataSource handler returns.
        /// </summary>
        private void BindAllEmployees_NeedDataSource(string _empId)
        {
            IBLEmployeeManualAttendance _blEmployeeManualAttendance = EssBLFactory.GetEmployeeManualAttendance();
            string _wherecond = CurrentWeekAttendanceCriteria();
            DataSet _dst = (DataSet)_blEmployeeManualAttendance.GetAllEmployeesAttendance(_wherecond).GetMaster();
            if (_dst.Tables.Count > 0)
            {
                GridTeamAttendance.DataSource = _dst.Tables[0];
                GridTeamAttendance.Visible = true;
            }
        }

        /// <summary>
        /// Returns the previous working day as MM/dd/yyyy, skipping the weekend: Monday steps back
        /// 3 days and Sunday 2 days, both landing on Friday; every other day steps back 1, so
        /// Saturday also gives Friday.
        /// </summary>
        private string GetOneDayPeriviousDate()
        {
            DateTime _prevDate = DateTime.Now.Date;
            if (DateTime.Now.DayOfWeek == DayOfWeek.Monday)
                _prevDate = _prevDate.AddDays(-3);
            else if (DateTime.Now.DayOfWeek == DayOfWeek.Sunday)
                _prevDate = _prevDate.AddDays(-2);
            else
                _prevDate = _prevDate.AddDays(-1);
            return _prevDate.ToString("MM/dd/yyyy");
        }

        /// <summary>
        /// Returns a 'Between ...' clause, without a column name, for MyAttendanceSeach. Both dates
        /// give their range; only one gives a single-day range on that date; none, or a provider
        /// other than OracleClient or SqlClient, gives an empty string, which makes
        /// MyAttendanceSeach fall back to the current week.
        /// </summary>
        private string DateCriteria()
        {
            string _wherecond = string.Empty;
            DateTime fromDate = default(DateTime);
            DateTime toDate = default(DateTime);

            fromDate = Convert.ToDateTime(rdpFromDateSearch.SelectedDate);
            toDate = Convert.ToDateTime(rdpToDateSearch.SelectedDate);
            Database _dbObj = DatabaseFactory.CreateDatabase();
            if (_dbObj.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                if (fromDate != Convert.ToDateTime("01-01-0001") && toDate != Convert.ToDateTime("01-01-0001"))
                {
                    _wherecond = "Between TO_DATE('" + Convert.ToDateTime(rdpFromDateSearch.SelectedDate).ToString("yyyy-MM-dd") + "', 'yyyy-mm-dd') AND TO_DATE('" + Convert.ToDateTime(rdpToDateSearch.SelectedDate).ToString("yyyy-MM-dd") + "', 'yyyy-mm-dd')";
                }
                else
                {
                    if (fromDate != Convert.ToDateTime("01-01-0001"))
                    {
                        _wherecond = "Between TO_DATE('" + Convert.ToDateTime(rdpFromDateSearch.SelectedDate).ToString("yyyy-MM-dd") + "', 'yyyy-mm-dd') AND TO_DATE('" + Convert.ToDateTime(rdpFromDateSearch.SelectedDate).ToString("yyyy-MM-dd") + "', 'yyyy-mm-dd')";
                    }
                    if (toDate != Convert.ToDateTime("01-01-0001"))
                    {
                        _wherecond = "Between TO_DATE('" + Convert.ToDateTime(rdpToDateSearch.SelectedDate).ToString("yyyy-MM-dd") + "', 'yyyy-mm-dd') AND TO_DATE('" + Convert.ToDateTime(rdpToDateSearch.SelectedDate).ToString("yyyy-MM-dd") + "', 'yyyy-mm-dd')";
                    }
                }
            }
            else if (_dbObj.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                if (fromDate != Convert.ToDateTime("01-01-0001") && toDate != Convert.ToDateTime("01-01-0001"))
                {
                    _wherecond = "Between '" + Convert.ToDateTime(rdpFromDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "' AND '" + Convert.ToDateTime(rdpToDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "'";
                }
                else
                {
                    if (fromDate != Convert.ToDateTime("01-01-0001"))
                    {
                        _wherecond = "Between '" + Convert.ToDateTime(rdpFromDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "' AND '" + Convert.ToDateTime(rdpFromDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "'";
                    }
                    if (toDate != Convert.ToDateTime("01-01-0001"))
                    {
                        _wherecond = "Between '" + Convert.ToDateTime(rdpToDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "' AND '" + Convert.ToDateTime(rdpToDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "'";
                    }
                }
            }
            return _wherecond;
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal; null passes
        /// through as null.
        /// </summary>
        private static string EscapeSqlValue(string _value)
        {
            return _value == null ? null : _value.Replace("'", "''");
        }

        /// <summary>
        /// Loads one team member's rows for the picked range. The clause is built as text starting
        /// with ' AND ' and ending with ORDER BY MT_DATE, and is passed whole to
        /// GetTeamAttendaceByCri; the employee and user ids go through EscapeSqlValue before being
        /// quoted.
        /// </summary>
        private void TeamSearch()
        {
            Database _dbObj = DatabaseFactory.CreateDatabase();
            DateTime fromDate = default(DateTime);
            DateTime toDate = default(DateTime);

            fromDate = Convert.ToDateTime(rdpFromDateSearch.SelectedDate);
            toDate = Convert.ToDateTime(rdpToDateSearch.SelectedDate);

            StringBuilder _wherecond = new StringBuilder();
            _wherecond.Append(" AND ATTEN.MT_EMP_ID = '" + EscapeSqlValue(ddlEmployees.SelectedValue) + "' ");

            // With rbAllEmployee ticked neither team column is filtered, so only the employee and
            // the dates restrict the rows.
            if (rbFuncTeam.Checked)
                _wherecond.Append(" AND PLAC.JBT_ID_FUNC='" + EscapeSqlValue(CommonMethods.UserContext.EmployeeID) + "' ");
            else if (rbAdminTeam.Checked)
                _wherecond.Append(" AND PLAC.JBT_ID_ADMIN='" + EscapeSqlValue(CommonMethods.UserContext.EmployeeID) + "' ");
            // Date handling mirrors DateCriteria: both dates give a range, a single date gives a
            // one-day range on that date, and with neither MT_DATE is not filtered at all.
            if (fromDate != Convert.ToDateTime("01-01-0001") && toDate != Convert.ToDateTime("01-01-0001"))
            {
                if (_dbObj.DbProviderFactory.ToString().Contains("OracleClient"))
                {
                    _wherecond.Append(" AND MT_DATE Between TO_DATE('" + Convert.ToDateTime(rdpFromDateSearch.SelectedDate).ToString("yyyy-MM-dd") + "', 'yyyy-mm-dd') AND TO_DATE('" + Convert.ToDateTime(rdpToDateSearch.SelectedDate).ToString("yyyy-MM-dd") + "', 'yyyy-mm-dd') ");
                }
                else
                {
                    _wherecond.Append(" AND MT_DATE Between '" + Convert.ToDateTime(rdpFromDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "' AND '" + Convert.ToDateTime(rdpToDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "' ");
                }
            }
            else
            {
                if (fromDate != Convert.ToDateTime("01-01-0001"))
                {
                    if (_dbObj.DbProviderFactory.ToString().Contains("OracleClient"))
                    {
                        _wherecond.Append(" AND MT_DATE Between TO_DATE('" + Convert.ToDateTime(rdpFromDateSearch.SelectedDate).ToString("yyyy-MM-dd") + "', 'yyyy-mm-dd') AND TO_DATE('" + Convert.ToDateTime(rdpFromDateSearch.SelectedDate).ToString("yyyy-MM-dd") + "', 'yyyy-mm-dd') ");
                    }
                    else
                    {
                        _wherecond.Append(" AND MT_DATE Between '" + Convert.ToDateTime(rdpFromDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "' AND '" + Convert.ToDateTime(rdpFromDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "' ");
                    }
                }
                if (toDate != Convert.ToDateTime("01-01-0001"))
                {
                    if (_dbObj.DbProviderFactory.ToString().Contains("OracleClient"))
                    {
                        _wherecond.Append(" AND MT_DATE Between TO_DATE('" + Convert.ToDateTime(rdpToDateSearch.SelectedDate).ToString("yyyy-MM-dd") + "', 'yyyy-mm-dd') AND TO_DATE('" + Convert.ToDateTime(rdpToDateSearch.SelectedDate).ToString("yyyy-MM-dd") + "', 'yyyy-mm-dd') ");
                    }
                    else
                    {
                        _wherecond.Append(" AND MT_DATE Between '" + Convert.ToDateTime(rdpToDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "' AND '" + Convert.ToDateTime(rdpToDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "' ");
                    }
                }
            }
            _wherecond.Append(" ORDER BY MT_DATE");

            IBLEmployeeManualAttendance blEmployeeManualAttendance = EssBLFactory.GetEmployeeManualAttendance();
            DataSet dset = new DataSet();
            dset = (DataSet)blEmployeeManualAttendance.GetTeamAttendaceByCri(_wherecond.ToString()).GetMaster();
            // When nothing is stored yet, populateGrid builds a blank row for each day of the
            // period containing the From date, InsertAttenMaster stores a master and those rows,
            // and after the commit SearchAttendance reloads the grid from the stored records.
            if (dset.Tables[0].Rows.Count > 0)
            {
                GridTeamAttendance.DataSource = dset.Tables[0];
                GridTeamAttendance.DataBind();
                GridTeamAttendance.Visible = true;
            }
            else
            {
                // Both inserts share one TransactionScope, so a failure in either, including
                // populateGrid's invalid-period exception, leaves neither the master nor any
                // detail row behind.
                using (TransactionScope ts = new TransactionScope())
                {
                    try
                    {
                        populateGrid(dset);
                        InsertAttenMaster();
                        ts.Complete();
                        ts.Dispose();
                        SearchAttendance();
                    }
                    catch (Exception ex)
                    {
                        ts.Dispose();
                        GridTeamAttendance.DataSource = null;
                        GridTeamAttendance.DataBind();
                        GridTeamAttendance.Visible = true;
                        string msg = Utilities.GetExceptionMessage(ex.Message);
                        if (msg != null) Utilities.SetMessage(lblMessage, msg, CORE.MessageType.Error);
                        else Utilities.SetMessage(lblMessage, ex.Message, CORE.MessageType.Error);
                        imgerror.Visible = true;
                        imgsuccess.Visible = false;
                    }
                }
            }
        }

        /// <summary>
        /// Creates the request master for the shown employee, then its detail rows. It must run
        /// after populateGrid, because InsertGridRows reads the rows bound to the grid. SubmitBy
        /// and SubmitTo both start as the employee; SubmitAttendance later points SubmitTo at the
        /// reporting employee. The id from GetMaxReqID is passed on only when InsertMaster returns
        /// 1.
        /// </summary>
        private void InsertAttenMaster()
        {
            int ret_val = 0;
            IBLCalenderPeriod blCalenderPeriod = SETUP.BUSINESSLOGIC.SetupBLFactory.GetCalenderPeriod(); ;
            IEnvelope objEnvelopeObj1 = new Envelope();
            CalenderPeriodSchema CalenderPeriodSchema = new CalenderPeriodSchema();
            CalenderPeriodSchema.StartDate = Convert.ToDateTime(rdpFromDateSearch.SelectedDate);
            objEnvelopeObj1.SetMaster(CalenderPeriodSchema);
            string PeriodNo = Convert.ToString(blCalenderPeriod.GetPeriodByDate(objEnvelopeObj1));

            IBLEmployeeManualAttendance _blEmployeeManualAttendance = EssBLFactory.GetEmployeeManualAttendance();
            IEnvelope _objEnvelopeObj = new Envelope();
            ManualAttendanceMasterSchema _objManualAttendanceMasterSchema = new ManualAttendanceMasterSchema();
            string _whereid = string.Empty;
            if (rbOwn.Checked)
            {
                _whereid = CommonMethods.UserContext.EmployeeID;
            }
            else
            {
                _whereid = ddlEmployees.SelectedValue;
            }
            _objManualAttendanceMasterSchema.ReqID = _blEmployeeManualAttendance.GetMaxReqID();
            _objManualAttendanceMasterSchema.SubmitBy = _whereid;
            _objManualAttendanceMasterSchema.SubmitTo = _whereid;
            _objManualAttendanceMasterSchema.PeriodNo = PeriodNo;
            _objManualAttendanceMasterSchema.Status = 0;
            _objManualAttendanceMasterSchema.CreatedBy = CommonMethods.UserContext.EmployeeID;
            _objManualAttendanceMasterSchema.CreatedWhen = DateTime.Now.Date;
            _objManualAttendanceMasterSchema.ModifiedBy = CommonMethods.UserContext.EmployeeID;
            _objManualAttendanceMasterSchema.ModifiedWhen = DateTime.Now.Date;
            _objEnvelopeObj.SetMaster(_objManualAttendanceMasterSchema);

            ret_val = _blEmployeeManualAttendance.InsertMaster(_objEnvelopeObj);
            if (ret_val == 1)
            {
                InsertGridRows(_objManualAttendanceMasterSchema.ReqID);

            }
        }
        /// <summary>
        /// Inserts a status 0 detail under _reqID for every row currently bound to the grid; only
        /// the last Insert result decides the refresh below.
        /// </summary>
        private void InsertGridRows(int _reqID)
        {
            int ret_val = 0;
            foreach (GridDataItem item in GridTeamAttendance.Items)
            {

                IBLEmployeeManualAttendance _blEmployeeManualAttendance = EssBLFactory.GetEmployeeManualAttendance();
                IEnvelope _objEnvelopeObj = new Envelope();
                ManualAttendanceDetailSchema _objManualAttendanceDetailSchema = new ManualAttendanceDetailSchema();
                string _whereid = string.Empty;
                if (rbOwn.Checked)
                {
                    _whereid = CommonMethods.UserContext.EmployeeID;
                }
                else
                {
                    _whereid = ((GridEditableItem)item).GetDataKeyValue("MT_EMP_ID").ToString();
                }
                DateTime Date = Convert.ToDateTime(((GridEditableItem)item).GetDataKeyValue("MT_DATE").ToString()).Date;
                DateTime Date1 = Convert.ToDateTime(((GridEditableItem)item).GetDataKeyValue("MT_DATE").ToString()).Date;
                // Day is the weekday name from DayOfWeek, e.g. 'Monday', matching what
                // populateGrid puts in MT_DAY.
                string Date2 = ((Convert.ToDateTime(((GridEditableItem)item).GetDataKeyValue("MT_DATE").ToString()).DayOfWeek)).ToString();

                RadComboBox ddlWorkingFrom = (RadComboBox)((GridEditableItem)item)["MT_WorkingFrom"].FindControl("ddlWorkingFrom");
                RadComboBox ddlAvailLeave = (RadComboBox)((GridEditableItem)item)["MT_AvailLeave"].FindControl("ddlAvailLeave");
                // Taking .Date keeps only the day, so both times sit at midnight and
                // CalculateWorkHours yields 0 for these new rows.
                DateTime TimeIn = Convert.ToDateTime(((GridEditableItem)item).GetDataKeyValue("MT_IN").ToString()).Date;
                DateTime TimeOut = Convert.ToDateTime(((GridEditableItem)item).GetDataKeyValue("MT_OUT").ToString()).Date;
                string Remarks = ((GridEditableItem)item).GetDataKeyValue("MT_REMARKS").ToString();
                
                _objManualAttendanceDetailSchema.EmployeeID = _whereid;
                _objManualAttendanceDetailSchema.PeriodNo = ((GridEditableItem)item).GetDataKeyValue("MT_CLP_ID").ToString();
                _objManualAttendanceDetailSchema.Date = Date;
                _objManualAttendanceDetailSchema.Day = Date2;
                // Working From and Avail Leave come from the combos that ItemDataBound filled and
                // preselected for this row during the bind in populateGrid.
                _objManualAttendanceDetailSchema.WorkingFrom = ddlWorkingFrom.SelectedValue.ToString();
                _objManualAttendanceDetailSchema.AvailLeave = ddlAvailLeave.SelectedValue;
                _objManualAttendanceDetailSchema.DepartureDate = Date1;
                _objManualAttendanceDetailSchema.TimeIn = TimeIn;
                _objManualAttendanceDetailSchema.TimeOut = TimeOut;
                _objManualAttendanceDetailSchema.WorkHours = Convert.ToDecimal(CalculateWorkHours(_objManualAttendanceDetailSchema.TimeIn, _objManualAttendanceDetailSchema.TimeOut, _objManualAttendanceDetailSchema.Date, _objManualAttendanceDetailSchema.DepartureDate));
                _objManualAttendanceDetailSchema.UpdateRecordBySync = 0;
                _objManualAttendanceDetailSchema.UpdateRecordByImmediate = 0;
                _objManualAttendanceDetailSchema.UpdateRecordByHRDpt = 0;
                _objManualAttendanceDetailSchema.Status = 0;
                _objManualAttendanceDetailSchema.Remarks = Remarks;
                _objManualAttendanceDetailSchema.ReqID = _reqID;
                _objManualAttendanceDetailSchema.ACTEmployeeID = _whereid;
                _objManualAttendanceDetailSchema.CreatedBy = CommonMethods.UserContext.EmployeeID;
                _objManualAttendanceDetailSchema.CreatedWhen = DateTime.Now.Date;
                _objManualAttendanceDetailSchema.ModifiedBy = CommonMethods.UserContext.EmployeeID;
                _objManualAttendanceDetailSchema.ModifiedWhen = DateTime.Now.Date;
                _objEnvelopeObj.SetMaster(_objManualAttendanceDetailSchema);

                ret_val = _blEmployeeManualAttendance.Insert(_objEnvelopeObj);

            }
            if (ret_val == 1)
            {
                GridTeamAttendance.DataBind();
                imgsuccess.Visible = false;
                imgerror.Visible = false;
                ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
        }

        /// <summary>
        /// Appends one blank row per day of the calendar period containing the From date to dset's
        /// first table, so the rows share the columns of the empty search result, then binds the
        /// grid. A period id of 0 or empty throws, which rolls back the caller's transaction.
        /// </summary>
        private void populateGrid(DataSet dset)
        {
            int period;
            DateTime startDate, endDate;

            IBLOffDays _blOffDaysSetup = SETUP.BUSINESSLOGIC.SetupBLFactory.GetOffDaysSetup();
            DataSet _getAll = (DataSet)_blOffDaysSetup.SelectGazettedById().GetMaster();
            IBLCalenderPeriod blCalenderPeriod = SETUP.BUSINESSLOGIC.SetupBLFactory.GetCalenderPeriod();
            IEnvelope objEnvelopeObj = new Envelope();
            CalenderPeriodSchema objCalenderPeriodSchema = new CalenderPeriodSchema();

            objCalenderPeriodSchema.StartDate = Convert.ToDateTime(rdpFromDateSearch.SelectedDate);
            objEnvelopeObj.SetMaster(objCalenderPeriodSchema);
            string PeriodNo = Convert.ToString(blCalenderPeriod.GetPeriodByDate(objEnvelopeObj));

            // GetPeriodByDate answering 0 or empty means no calendar period covers the From date;
            // the message asks for the calendar setup to be checked.
            if (PeriodNo == "0" || string.IsNullOrEmpty(PeriodNo))
            {
                throw new Exception("Invalid Period ID Check Calendar");
            }

            objEnvelopeObj.SetMaster(PeriodNo);
            DataSet _dst = (DataSet)blCalenderPeriod.GetByID(objEnvelopeObj).GetMaster();

            if (_dst != null && _dst.Tables[0].Rows.Count > 0)
            {
                startDate = Convert.ToDateTime(_dst.Tables[0].Rows[0]["clp_datestart"]);
                endDate = Convert.ToDateTime(_dst.Tables[0].Rows[0]["clp_dateend"]);
                // Days are counted inclusively: a period from the 1st to the 30th gives 29 + 1 =
                // 30 rows.
                period = endDate.Subtract(startDate).Days + 1;
                DateTime strtDate = startDate;
                int index = 1;

                for (int i = 0; i < period; i++)
                {
                    var _newRow = dset.Tables[0].NewRow();


                    _newRow["MT_REQ_ID"] = 0;
                    _newRow["MT_REQ_ID"] = 0;

                    _newRow["PL_PERIOD"] = PeriodNo;
                    _newRow["PL_PERIOD"] = PeriodNo;


                    // Own rows carry the logged-in user's id and a 'Name----(Code)' label; team
                    // rows take the id and text of the selected ddlEmployees entry.
                    if (rbOwn.Checked )
                    {
                        _newRow["MT_EMP_ID"] = CommonMethods.UserContext.EmployeeID;
                        _newRow["MT_EMP_ID"] = CommonMethods.UserContext.EmployeeID;
                        _newRow["EMPFULLNAME"] = CommonMethods.UserContext.EmployeeName + "----(" + CommonMethods.UserContext.EmployeeCode + ")";
                        _newRow["EMPFULLNAME"] = CommonMethods.UserContext.EmployeeName + "----(" + CommonMethods.UserContext.EmployeeCode + ")";
                    }
                    else
                    {
                        _newRow["MT_EMP_ID"] = ddlEmployees.SelectedValue;
                        _newRow["MT_EMP_ID"] = ddlEmployees.SelectedValue;
                        _newRow["EMPFULLNAME"] = ddlEmployees.SelectedItem.Text;
                        _newRow["EMPFULLNAME"] = ddlEmployees.SelectedItem.Text;
                    }

                    // Each row starts unsaved: request id 0, status '0', in and out '00:00:00',
                    // zero work hours and empty remarks, dated startDate in dd-MMM-yyyy, which
                    // advances one day per pass.
                    _newRow["MT_DATE"] = startDate.ToString("dd-MMM-yyyy").ToString();
                    _newRow["MT_DATE"] = startDate.ToString("dd-MMM-yyyy").ToString();
                    _newRow["MT_IN"] = "00:00:00";
                    _newRow["MT_IN"] = "00:00:00";
                    _newRow["MT_OUT"] = "00:00:00";
                    _newRow["MT_OUT"] = "00:00:00";
                    _newRow["MT_STATUS"] = "0";
                    _newRow["MT_STATUS"] = "0";
                    _newRow["MT_WORK_HOURS"] = "0";
                    _newRow["MT_WORK_HOURS"] = "0";
                    _newRow["MT_CLP_ID"] = PeriodNo;
                    _newRow["MT_CLP_ID"] = PeriodNo;
                    _newRow["MT_DAY"] = startDate.DayOfWeek;
                    _newRow["MT_DAY"] = startDate.DayOfWeek;
                    _newRow["MT_REMARKS"] = "";
                    _newRow["MT_REMARKS"] = "";
                    _newRow["MT_DEPARTURE_DATE"] = startDate.ToString("dd-MMM-yyyy").ToString();
                    _newRow["MT_DEPARTURE_DATE"] = startDate.ToString("dd-MMM-yyyy").ToString();
                    dset.Tables[0].Rows.Add(_newRow);
                    index++;
                    startDate = startDate.AddDays(1);
                }
            }
            GridTeamAttendance.DataSource = dset.Tables[0];
            GridTeamAttendance.DataBind();
            GridTeamAttendance.Visible = true;
        }

        /// <summary>
        /// Loads the logged-in user's own rows. DateCriteria supplies the range; when it is empty
        /// the range runs from the start of the current week to today, found with the same
        /// step-back loop as MyAttendance, and the date overload of GetByEmpID is used. An empty
        /// result seeds the period exactly as TeamSearch does.
        /// </summary>
        private void MyAttendanceSeach()
        {
            IBLEmployeeManualAttendance _blEmployeeManualAttendance = EssBLFactory.GetEmployeeManualAttendance();
            DataSet _dst = new DataSet();
            string _wherecond = string.Empty;
            _wherecond = DateCriteria();
            if (string.IsNullOrEmpty(_wherecond))
            {
                DateTime dt = DateTime.Now.Date;
                DateTime dt1 = DateTime.Now.Date;
                int day = Convert.ToInt32(DateTime.Now.DayOfWeek);
                for (int i = 1; i < day; i++)
                {
                    dt = dt.AddDays(-1);
                }
                _dst = (DataSet)_blEmployeeManualAttendance.GetByEmpID(CommonMethods.UserContext.EmployeeID, dt, dt1).GetMaster();
            }
            else
                _dst = (DataSet)_blEmployeeManualAttendance.GetByEmpID(CommonMethods.UserContext.EmployeeID, _wherecond).GetMaster();
            // Stored rows are shown as they are; only an empty result leads to seeding.
            if (_dst.Tables[0].Rows.Count > 0)
            {
                GridTeamAttendance.DataSource = _dst.Tables[0];
                GridTeamAttendance.DataBind();
                GridTeamAttendance.Visible = true;
            }
            else
            {
                using (TransactionScope ts = new TransactionScope())
                {
                    try
                    {
                        populateGrid(_dst);
                        InsertAttenMaster();
                        ts.Complete();
                        ts.Dispose();
                        SearchAttendance();
                    }
                    catch (Exception ex)
                    {
                        ts.Dispose();
                        GridTeamAttendance.DataSource = null;
                        GridTeamAttendance.DataBind();
                        GridTeamAttendance.Visible = true;
                        string msg = Utilities.GetExceptionMessage(ex.Message);
                        if (msg != null) Utilities.SetMessage(lblMessage, msg, CORE.MessageType.Error);
                        else Utilities.SetMessage(lblMessage, ex.Message, CORE.MessageType.Error);
                        imgerror.Visible = true;
                        imgsuccess.Visible = false;
                    }
                }
            }
        }
        /// <summary>
        /// Dispatches to the own or team search. In team mode an employee must be picked, since
        /// index 0 is the 'Please Select' item; otherwise the exception reaches the calling
        /// handler's catch, which shows its message.
        /// </summary>
        private void SearchAttendance()
        {
            if (rbOwn.Checked)
            {
                MyAttendanceSeach();

            }
            if (rbTeam.Checked)
            {
                if (ddlEmployees.SelectedIndex > 0)
                {
                    TeamSearch();
                }
                else
                {
                    throw new Exception("Please Select Employee !!");
                }
            }
        }
        /// <summary>
        /// Switching mode locks or unlocks the team controls and always empties the grid, so one
        /// person's rows never stay visible under the other mode.
        /// </summary>
        protected void rbOwn_CheckedChanged(object sender, EventArgs e)
        {
            if (rbOwn.Checked)
            {
                ddlEmployees.Enabled = false;
                rbFuncTeam.Enabled = false;
                rbAdminTeam.Enabled = false;
                GridTeamAttendance.DataSource = null;
                GridTeamAttendance.DataBind();
                ClearForm();
            }
            if (rbTeam.Checked)
            {
                ddlEmployees.Enabled = true;
                rbFuncTeam.Enabled = true;
                rbAdminTeam.Enabled = true;
                GridTeamAttendance.DataSource = null;
                GridTeamAttendance.DataBind();
                ClearForm();
            }
        }

        /// <summary>
        /// Hides both icons, clears the message and binds the grid to nothing, leaving it empty
        /// until the next search.
        /// </summary>
        private void ClearForm()
        {
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", CORE.MessageType.Information);
            GridTeamAttendance.DataSource = null;
            GridTeamAttendance.DataBind();
        }

        private bool CheckAdminGroup(string EMP_ID)
        {
            return true;

        }
    }
}
