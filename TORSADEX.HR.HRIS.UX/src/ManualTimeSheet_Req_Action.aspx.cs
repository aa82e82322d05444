/*
 * Backs a page where a reviewer acts on one manual time sheet request, chosen by the EmpActID and
 * ReqID query values. MyAttendance loads that request's days into GridTeamAttendance, and
 * ItemDataBound decorates each row with holiday colours, leave and working-from choices, status
 * text and edit locks. The Submit, Approve and Reject buttons each require at least one ticked
 * chkH box. Each then writes every ticked row inside one TransactionScope, with status 1, 3 or 2;
 * approval also rebuilds the employee's leave records. Per-row Edit, Cancel and Update commands
 * switch a row between labels and editors and save it as status 1.
 */
using System;
using System.Collections;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using TORSADEX.HR.HRIS;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Transactions;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class ManualTimeSheet_Req_Action : BaseClass
    {
        /// <summary>
        /// Fills the page only on the first request. On postbacks it returns at once, so the grid
        /// is not rebound before the click and command handlers read the ticked boxes, pickers and
        /// combo boxes the user changed.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Page.IsPostBack)
            {
                return;
            }
            else
            {
                try
                {
                    Onload();
                    // MyAttendance binds the grid from the query string values. The DataBind below
                    // binds again from the same DataSource that MyAttendance set.
                    MyAttendance();
                    divTeam.Style["display"] = "";
                    GridTeamAttendance.Visible = true;
                    GridTeamAttendance.DataBind();
                }
                catch (Exception ex)
                {
                    // GetExceptionMessage returns null when it has no display text for the raw
                    // message, and then the raw exception text is shown instead; every handler
                    // below follows this pattern.
                    string _targetMsgForUI = Utilities.GetExceptionMessage(ex.Message);
                    if (_targetMsgForUI != null)
                        Utilities.SetMessage(lblMessage, _targetMsgForUI, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                }
            }

        }

        /// <summary>
        /// Clears the message and the grid, then reloads the same request from the query string, so
        /// any unsaved edits in the rows are dropped.
        /// </summary>
        protected void SearchAttendance_Click(object sender, EventArgs e)
        {
            try
            {
                ClearForm();
                MyAttendance();
                // Hides the client progress overlay. Script blocks with the same type and key are
                // emitted once per response, so repeated registrations of closeRemoveToolTip in
                // one request add nothing.
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                GridTeamAttendance.DataBind();
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                // On failure the grid is bound to nothing, so no rows remain to act on until the
                // next successful load.
                GridTeamAttendance.DataSource = null;
                GridTeamAttendance.DataBind();
            }
        }

        /// <summary>
        /// Resets the message, checks that a row is ticked, then runs SubmitAttendance in an
        /// ambient transaction. Database work inside it that enlists in that transaction is
        /// committed only when Complete is reached.
        /// </summary>
        protected void SubmitAttendance_Click(object sender, EventArgs e)
        {
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", MessageType.Information);

            using (TransactionScope scope = new TransactionScope())
            {
                try
                {
                    bool AtleastOneRecord = false;

                    // Scans every master-table row only to learn whether any chkH box is ticked;
                    // the flag only ever moves from false to true.
                    foreach (GridDataItem row in GridTeamAttendance.MasterTableView.Items)
                    {
                        if ((((CheckBox)row.FindControl("chkH"))).Checked)
                        {
                            AtleastOneRecord = true;
                        }

                    }

                    // With nothing ticked, this throw lands in the catch below, which disposes the
                    // scope without Complete. Nothing is written, and the text becomes the error
                    // message.
                    if (AtleastOneRecord == false)
                        throw new Exception("Please Select at Least One Day to Submit");

                    if (AtleastOneRecord == true)
                    {
                        SubmitAttendance();
                    }

                    // Complete marks the work for commit, and the explicit Dispose ends the scope
                    // here. The reload below therefore reads the committed rows outside the
                    // transaction; the using block disposes the scope again on exit.
                    scope.Complete();
                    scope.Dispose();

                    // Rebinds from the database so each row's status text and locks match what was
                    // just saved.
                    MyAttendance();
                    imgsuccess.Visible = true;
                    imgerror.Visible = false;
                    Utilities.SetMessage(lblMessage, "Attendance Submitted Successfully", MessageType.Success);
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
                catch (Exception ex)
                {
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);

                    // Disposing without Complete rolls back the scope's work, so a failure on any
                    // ticked row also undoes the rows written before it.
                    scope.Dispose();
                    string _targetMsgForUI = Utilities.GetExceptionMessage(ex.Message);
                    if (_targetMsgForUI != null)
                    { Utilities.SetMessage(lblMessage, _targetMsgForUI, MessageType.Error); }
                    else
                    { Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error); }
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;

                }

            }
        }
        /// <summary>
        /// Same flow as the submit handler, but it shows the progress overlay first and calls
        /// ApproveAttendance, which also rewrites leave records inside the same transaction.
        /// </summary>
        protected void ApproveAttendance_Click(object sender, EventArgs e)
        {
            // The empty key keeps showprogress separate from the closeRemoveToolTip key, so both
            // blocks can reach the client in one response.
            ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "", "$.showprogress();", true);

            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", MessageType.Information);

            using (TransactionScope scope = new TransactionScope())
            {
                try
                {
                    bool AtleastOneRecord = false;

                    foreach (GridDataItem row in GridTeamAttendance.MasterTableView.Items)
                    {
                        if ((((CheckBox)row.FindControl("chkH"))).Checked)
                        {
                            AtleastOneRecord = true;
                        }

                    }

                    if (AtleastOneRecord == false)
                        throw new Exception("Please Select at Least One Day to Approve");

                    if (AtleastOneRecord == true)
                    {
                        ApproveAttendance();
                    }

                    scope.Complete();
                    scope.Dispose();

                    MyAttendance();
                    imgsuccess.Visible = true;
                    imgerror.Visible = false;
                    Utilities.SetMessage(lblMessage, "Attendance Approved Successfully", MessageType.Success);
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
                catch (Exception ex)
                {
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);

                    scope.Dispose();
                    string _targetMsgForUI = Utilities.GetExceptionMessage(ex.Message);
                    if (_targetMsgForUI != null)
                    { Utilities.SetMessage(lblMessage, _targetMsgForUI, MessageType.Error); }
                    else
                    { Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error); }
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;

                }

            }
        }
        /// <summary>
        /// Like the approve handler, with one more rule: every ticked row must carry remark text.
        /// All ticked rows are checked before RejectAttendance writes anything, so one row without
        /// remarks blocks the whole rejection.
        /// </summary>
        protected void RejectAttendance_Click(object sender, EventArgs e)
        {
            ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "", "$.showprogress();", true);

            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", MessageType.Information);

            using (TransactionScope scope = new TransactionScope())
            {
                try
                {
                    bool AtleastOneRecord = false;

                    foreach (GridDataItem row in GridTeamAttendance.MasterTableView.Items)
                    {
                        if ((((CheckBox)row.FindControl("chkH"))).Checked)
                        {
                            AtleastOneRecord = true;
                        }
                    }

                    if (AtleastOneRecord == false)
                        throw new Exception("Please Select at Least One Day to Reject");

                    if (AtleastOneRecord == true)
                    {
                        // Second pass over the ticked rows. IsNullOrWhiteSpace rejects blank
                        // remarks and remarks made only of spaces.
                        foreach (GridDataItem row in GridTeamAttendance.Items)
                        {
                            if ((((CheckBox)row.FindControl("chkH"))).Checked)
                            {
                                TextBox _txtRemarks = (TextBox)((GridEditableItem)row)["MT_REMARKS"].FindControl("txtRemarksEdit");
                                if (String.IsNullOrWhiteSpace(_txtRemarks.Text))
                                {
                                    throw new Exception("Remarks Required For Rejection");
                                }
                            }
                        }
                        RejectAttendance();
                    }

                    scope.Complete();
                    scope.Dispose();

                    MyAttendance();
                    imgsuccess.Visible = true;
                    imgerror.Visible = false;
                    Utilities.SetMessage(lblMessage, "Attendance Rejected Successfully", MessageType.Success);
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
                catch (Exception ex)
                {
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);

                    scope.Dispose();
                    string _targetMsgForUI = Utilities.GetExceptionMessage(ex.Message);
                    if (_targetMsgForUI != null)
                    { Utilities.SetMessage(lblMessage, _targetMsgForUI, MessageType.Error); }
                    else
                    { Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error); }
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;

                }

            }
        }


        /// <summary>
        /// Writes each ticked row with the status picked in its ddlStatus box. Values 1, 2 and 3
        /// take the same path and differ only in the Status stored; any other value leaves the row
        /// untouched. One schema and one envelope serve every row, and every field written is
        /// reassigned before each Edit. WorkHours is never set here, so it keeps the schema's
        /// initial value.
        /// </summary>
        private void SubmitAttendance()
        {
            int _id = 0;
            IBLEmployeeManualAttendance _attendancebl = EssBLFactory.GetEmployeeManualAttendance();
            Envelope _envelope = new Envelope();
            ManualAttendanceDetailSchema _attendanceSchema = new ManualAttendanceDetailSchema();

            int reqid = 0;

            foreach (GridDataItem gridrow in GridTeamAttendance.Items)
            {
                // Only ticked rows are written. Rows locked in ItemDataBound have a disabled box
                // and cannot be ticked.
                CheckBox _chk = (CheckBox)((GridDataItem)gridrow).FindControl("chkH");
                if (_chk.Checked == true)
                {
                    // MT_REQ_ID is parsed from the cell text. Convert.ToInt32 throws on
                    // non-numeric text, which the caller's catch turns into a message and a
                    // rollback.
                    reqid = Convert.ToInt32(((GridEditableItem)gridrow)["MT_REQ_ID"].Text);

                    RadDatePicker _rdpDepartureDate = (RadDatePicker)((GridEditableItem)gridrow)["MT_DEPARTURE_DATE"].FindControl("rdpEditDepartureDate");
                    string empname = ((GridEditableItem)gridrow)["EMPFULLNAME"].Text;
                    RadComboBox _ddlWorkingfrom = (RadComboBox)((GridEditableItem)gridrow)["MT_WorkingFrom"].FindControl("ddlWorkingFrom");
                    RadComboBox _ddlAvailLeave = (RadComboBox)((GridEditableItem)gridrow)["MT_AvailLeave"].FindControl("ddlAvailLeave");
                    RadComboBox _ddlStatus = (RadComboBox)((GridEditableItem)gridrow)["MT_STATUS"].FindControl("ddlStatus");

                    RadTimePicker _tpTimeIn = (RadTimePicker)((GridEditableItem)gridrow)["MT_IN"].FindControl("tpEditTimeIn");
                    RadTimePicker _tpTimeOut = (RadTimePicker)((GridEditableItem)gridrow)["MT_OUT"].FindControl("tpEditTimeOut");

                    TextBox _txtRemarks = (TextBox)((GridEditableItem)gridrow)["MT_REMARKS"].FindControl("txtRemarksEdit");
                    if (_ddlStatus.SelectedValue == "1")
                    {
                        // The period comes from the grid's MT_CLP_ID data key for this row, found
                        // by ItemIndex, not from a date lookup as in the approve and reject
                        // writers.
                        var CLPID = ((Hashtable)gridrow.OwnerTableView.DataKeyValues[gridrow.ItemIndex])["MT_CLP_ID"].ToString();

                        _attendanceSchema.ReqID = reqid;
                        _attendanceSchema.EmployeeID = ((GridEditableItem)gridrow)["MT_EMP_ID"].Text;
                        _attendanceSchema.PeriodNo = CLPID;
                        _attendanceSchema.Date = Convert.ToDateTime(((GridEditableItem)gridrow)["MT_DATE"].Text).Date;
                        _attendanceSchema.Day = ((GridEditableItem)gridrow)["MT_DAY"].Text;
                        if (_rdpDepartureDate.SelectedDate.HasValue)
                        {
                            _attendanceSchema.DepartureDate = _rdpDepartureDate.SelectedDate.Value;
                        }

                        // An unpicked time is stored as default(DateTime), which is
                        // DateTime.MinValue.
                        _attendanceSchema.TimeIn = _tpTimeIn.SelectedDate.HasValue ? _tpTimeIn.SelectedDate.Value : default(DateTime);
                        _attendanceSchema.TimeOut = _tpTimeOut.SelectedDate.HasValue ? _tpTimeOut.SelectedDate.Value : default(DateTime);

                        // This replaces any picker value assigned just above, so DepartureDate is
                        // always stored equal to the row's Date.
                        _attendanceSchema.DepartureDate = _attendanceSchema.Date;

                        // The three update flags are set to 0 on every write from this page.
                        _attendanceSchema.UpdateRecordBySync = 0;
                        _attendanceSchema.UpdateRecordByImmediate = 0;
                        _attendanceSchema.UpdateRecordByHRDpt = 0;
                        _attendanceSchema.Status = 1;
                        _attendanceSchema.Remarks = _txtRemarks.Text;
                        _attendanceSchema.WorkingFrom = _ddlWorkingfrom.SelectedValue.ToString();
                        _attendanceSchema.AvailLeave = _ddlAvailLeave.SelectedValue;
                        // ACTEmployeeID and ModifiedBy both record the signed-in user's employee
                        // id. ModifiedWhen keeps only the date part of the server clock.
                        _attendanceSchema.ACTEmployeeID = CommonMethods.UserContext.EmployeeID;
                        _attendanceSchema.ModifiedBy = CommonMethods.UserContext.EmployeeID;
                        _attendanceSchema.ModifiedWhen = System.DateTime.Now.Date;

                        _envelope.SetMaster(_attendanceSchema);
                        // Each row gets its own Edit call, through the shared envelope that points
                        // at the reused schema.
                        _id = _attendancebl.Edit(_envelope);
                    }
                    else if (_ddlStatus.SelectedValue == "2")
                    {
                        var CLPID = ((Hashtable)gridrow.OwnerTableView.DataKeyValues[gridrow.ItemIndex])["MT_CLP_ID"].ToString();

                        _attendanceSchema.ReqID = reqid;
                        _attendanceSchema.EmployeeID = ((GridEditableItem)gridrow)["MT_EMP_ID"].Text;
                        _attendanceSchema.PeriodNo = CLPID;
                        _attendanceSchema.Date = Convert.ToDateTime(((GridEditableItem)gridrow)["MT_DATE"].Text).Date;
                        _attendanceSchema.Day = ((GridEditableItem)gridrow)["MT_DAY"].Text;
                        if (_rdpDepartureDate.SelectedDate.HasValue)
                        {
                            _attendanceSchema.DepartureDate = _rdpDepartureDate.SelectedDate.Value;
                        }

                        _attendanceSchema.TimeIn = _tpTimeIn.SelectedDate.HasValue ? _tpTimeIn.SelectedDate.Value : default(DateTime);
                        _attendanceSchema.TimeOut = _tpTimeOut.SelectedDate.HasValue ? _tpTimeOut.SelectedDate.Value : default(DateTime);

                        _attendanceSchema.DepartureDate = _attendanceSchema.Date;

                        _attendanceSchema.UpdateRecordBySync = 0;
                        _attendanceSchema.UpdateRecordByImmediate = 0;
                        _attendanceSchema.UpdateRecordByHRDpt = 0;
                        // Same as the status 1 branch except that Status is 2.
                        _attendanceSchema.Status = 2;
                        _attendanceSchema.Remarks = _txtRemarks.Text;
                        _attendanceSchema.WorkingFrom = _ddlWorkingfrom.SelectedValue.ToString();
                        _attendanceSchema.AvailLeave = _ddlAvailLeave.SelectedValue;
                        _attendanceSchema.ACTEmployeeID = CommonMethods.UserContext.EmployeeID;
                        _attendanceSchema.ModifiedBy = CommonMethods.UserContext.EmployeeID;
                        _attendanceSchema.ModifiedWhen = System.DateTime.Now.Date;

                        _envelope.SetMaster(_attendanceSchema);
                        _id = _attendancebl.Edit(_envelope);
                    }
                    else if (_ddlStatus.SelectedValue == "3")
                    {
                        var CLPID = ((Hashtable)gridrow.OwnerTableView.DataKeyValues[gridrow.ItemIndex])["MT_CLP_ID"].ToString();

                        _attendanceSchema.ReqID = reqid;
                        _attendanceSchema.EmployeeID = ((GridEditableItem)gridrow)["MT_EMP_ID"].Text;
                        _attendanceSchema.PeriodNo = CLPID;
                        _attendanceSchema.Date = Convert.ToDateTime(((GridEditableItem)gridrow)["MT_DATE"].Text).Date;
                        _attendanceSchema.Day = ((GridEditableItem)gridrow)["MT_DAY"].Text;
                        if (_rdpDepartureDate.SelectedDate.HasValue)
                        {
                            _attendanceSchema.DepartureDate = _rdpDepartureDate.SelectedDate.Value;
                        }

                        _attendanceSchema.TimeIn = _tpTimeIn.SelectedDate.HasValue ? _tpTimeIn.SelectedDate.Value : default(DateTime);
                        _attendanceSchema.TimeOut = _tpTimeOut.SelectedDate.HasValue ? _tpTimeOut.SelectedDate.Value : default(DateTime);


                        _attendanceSchema.DepartureDate = _attendanceSchema.Date;

                        _attendanceSchema.UpdateRecordBySync = 0;
                        _attendanceSchema.UpdateRecordByImmediate = 0;
                        _attendanceSchema.UpdateRecordByHRDpt = 0;
                        // Same as the status 1 branch except that Status is 3.
                        _attendanceSchema.Status = 3;
                        _attendanceSchema.Remarks = _txtRemarks.Text;
                        _attendanceSchema.WorkingFrom = _ddlWorkingfrom.SelectedValue.ToString();
                        _attendanceSchema.AvailLeave = _ddlAvailLeave.SelectedValue;
                        _attendanceSchema.ACTEmployeeID = CommonMethods.UserContext.EmployeeID;
                        _attendanceSchema.ModifiedBy = CommonMethods.UserContext.EmployeeID;
                        _attendanceSchema.ModifiedWhen = System.DateTime.Now.Date;

                        _envelope.SetMaster(_attendanceSchema);
                        _id = _attendancebl.Edit(_envelope);
                    }
                }
            }
        }

        /// <summary>
        /// For each ticked row, this builds an approved (Status 3) attendance record with computed
        /// work hours. It then syncs the employee's leave form detail for that day from the
        /// AvailLeave choice, rebuilds the month's leave detail through InsertLeaveDetail, and
        /// finally saves the attendance record. All of this runs inside the caller's transaction.
        /// </summary>
        private void ApproveAttendance()
        {
            int _id = 0;
            IBLEmployeeManualAttendance _attendancebl = EssBLFactory.GetEmployeeManualAttendance();
            Envelope _envelope = new Envelope();
            ManualAttendanceDetailSchema _attendanceSchema = new ManualAttendanceDetailSchema();

            // ToList takes a snapshot of the rows, because InsertLeaveDetail, called inside the
            // loop, rebinds the grid. The snapshot keeps the loop on the rows and control values
            // that were there when approval began.
            foreach (GridDataItem gridrow in GridTeamAttendance.Items.Cast<GridDataItem>().ToList())
            {
                CheckBox _chk = (CheckBox)((GridDataItem)gridrow).FindControl("chkH");
                if (_chk.Checked == true)
                {
                    int reqid = Convert.ToInt32(((GridEditableItem)gridrow)["MT_REQ_ID"].Text);

                    RadDatePicker _rdpDepartureDate = (RadDatePicker)((GridEditableItem)gridrow)["MT_DEPARTURE_DATE"].FindControl("rdpEditDepartureDate");
                    string empname = ((GridEditableItem)gridrow)["EMPFULLNAME"].Text;
                    RadComboBox _ddlWorkingfrom = (RadComboBox)((GridEditableItem)gridrow)["MT_WorkingFrom"].FindControl("ddlWorkingFrom");
                    RadComboBox _ddlAvailLeave = (RadComboBox)((GridEditableItem)gridrow)["MT_AvailLeave"].FindControl("ddlAvailLeave");
                    RadComboBox _ddlStatus = (RadComboBox)((GridEditableItem)gridrow)["MT_STATUS"].FindControl("ddlStatus");
                    RadTimePicker _tpTimeIn = (RadTimePicker)((GridEditableItem)gridrow)["MT_IN"].FindControl("tpEditTimeIn");
                    RadTimePicker _tpTimeOut = (RadTimePicker)((GridEditableItem)gridrow)["MT_OUT"].FindControl("tpEditTimeOut");

                    TextBox _txtRemarks = (TextBox)((GridEditableItem)gridrow)["MT_REMARKS"].FindControl("txtRemarksEdit");

                    // The period number is looked up from the row's date by passing it as
                    // StartDate to GetPeriodByDate. Convert.ToString gives the string PeriodNo
                    // expects, and an empty string for a null result.
                    IBLCalenderPeriod cal = SetupBLFactory.GetCalenderPeriod();
                    IEnvelope _enveCal = new Envelope();
                    CalenderPeriodSchema _schemaCal = new CalenderPeriodSchema();
                    _schemaCal.StartDate = Convert.ToDateTime(((GridEditableItem)gridrow)["MT_DATE"].Text).Date;
                    _enveCal.SetMaster(_schemaCal);
                    string CLPID = Convert.ToString(cal.GetPeriodByDate(_enveCal));

                    _attendanceSchema.ReqID = reqid;
                    _attendanceSchema.EmployeeID = ((GridEditableItem)gridrow)["MT_EMP_ID"].Text;
                    _attendanceSchema.PeriodNo = CLPID;
                    _attendanceSchema.Date = Convert.ToDateTime(((GridEditableItem)gridrow)["MT_DATE"].Text).Date;
                    _attendanceSchema.Day = ((GridEditableItem)gridrow)["MT_DAY"].Text;
                    if (_rdpDepartureDate.SelectedDate.HasValue)
                    {
                        _attendanceSchema.DepartureDate = _rdpDepartureDate.SelectedDate.Value;
                    }

                    _attendanceSchema.TimeIn = _tpTimeIn.SelectedDate.HasValue ? _tpTimeIn.SelectedDate.Value : default(DateTime);
                    _attendanceSchema.TimeOut = _tpTimeOut.SelectedDate.HasValue ? _tpTimeOut.SelectedDate.Value : default(DateTime);

                    // DepartureDate is forced to the arrival date, so CalculateWorkHours always
                    // sees both times on one day.
                    _attendanceSchema.DepartureDate = _attendanceSchema.Date;
                    // WorkHours takes the hours-dot-minutes value from CalculateWorkHours. For
                    // example, in 09:00 and out 17:05 gives 8.05.
                    _attendanceSchema.WorkHours = Convert.ToDecimal(CalculateWorkHours(_attendanceSchema.TimeIn, _attendanceSchema.TimeOut, _attendanceSchema.Date, _attendanceSchema.DepartureDate));

                    _attendanceSchema.UpdateRecordBySync = 0;
                    _attendanceSchema.UpdateRecordByImmediate = 0;
                    _attendanceSchema.UpdateRecordByHRDpt = 0;
                    // Status 3 is shown as Approved by ItemDataBound, which does not re-show the
                    // edit button for it.
                    _attendanceSchema.Status = 3;
                    _attendanceSchema.Remarks = _txtRemarks.Text;
                    _attendanceSchema.WorkingFrom = _ddlWorkingfrom.SelectedValue.ToString();
                    _attendanceSchema.AvailLeave = _ddlAvailLeave.SelectedValue;
                    _attendanceSchema.ACTEmployeeID = CommonMethods.UserContext.EmployeeID;
                    _attendanceSchema.ModifiedBy = CommonMethods.UserContext.EmployeeID;
                    _attendanceSchema.ModifiedWhen = System.DateTime.Now.Date;

                    // Looks up the employee's record to get EMP_CODE, the key the leave calls use
                    // instead of MT_EMP_ID.
                    DataSet _dsempids = (DataSet)_attendancebl.GetEmployeeDatabyEmpID(((GridEditableItem)gridrow)["MT_EMP_ID"].Text).GetMaster();

                    IBLLeaveFormDetail _blleaveFormDetail = EssBLFactory.GetLeaveFormDetail();
                    IEnvelope _entity = new Envelope();
                    LeaveFormDetailSchema _enSchema = new LeaveFormDetailSchema();
                    // Index 0 is the Please Select item that ItemDataBound adds first. No leave
                    // chosen therefore deletes the leave form detail for this employee and day.
                    if (_ddlAvailLeave.SelectedIndex == 0)
                    {
                        _id = _blleaveFormDetail.DeleteLeaveFormDetail(_dsempids.Tables[0].Rows[0]["EMP_CODE"].ToString(), Convert.ToDateTime(((GridEditableItem)gridrow)["MT_DATE"].Text).Date);
                    }

                    // A real leave type saves a one-day leave form detail: applied and sanctioned
                    // from and to the same date, with a multiple of 1.
                    if (_ddlAvailLeave.SelectedIndex > 0)
                    {
                        // An employee lookup with no rows falls back to an empty employee code
                        // here.
                        if (_dsempids.Tables[0].Rows.Count > 0)
                        {
                            _enSchema.LFD_SEMPLOYEE = _dsempids.Tables[0].Rows[0]["EMP_CODE"].ToString();
                        }
                        else
                        {
                            _enSchema.LFD_SEMPLOYEE = "";
                        }

                        _enSchema.LFD_SLEAVE_TYPE = _ddlAvailLeave.SelectedValue;
                        _enSchema.LFD_SUSER_FORM = "0";
                        _enSchema.LFD_DATEAPPLIED_FROM = Convert.ToDateTime(((GridEditableItem)gridrow)["MT_DATE"].Text).Date;
                        _enSchema.LFD_DATEAPPLIED_TO = Convert.ToDateTime(((GridEditableItem)gridrow)["MT_DATE"].Text).Date;
                        _enSchema.LFD_DATESANCTIONED_FROM = Convert.ToDateTime(((GridEditableItem)gridrow)["MT_DATE"].Text).Date;
                        _enSchema.LFD_DATESANCTIONED_TO = Convert.ToDateTime(((GridEditableItem)gridrow)["MT_DATE"].Text).Date;
                        _enSchema.LFD_DECLEAVEMULTIPLE = 1;
                        _enSchema.LFD_ReqApp = 0;

                        _entity.SetMaster(_enSchema);
                        // Edits when check_leave_form_detail reports true for this employee and
                        // date range, and inserts otherwise.
                        if (_blleaveFormDetail.check_leave_form_detail(_enSchema.LFD_SEMPLOYEE, _enSchema.LFD_DATEAPPLIED_FROM, _enSchema.LFD_DATEAPPLIED_TO, _enSchema.LFD_DATESANCTIONED_FROM, _enSchema.LFD_DATESANCTIONED_TO))
                        {
                            _id = _blleaveFormDetail.Edit(_entity);
                        }
                        else
                        {
                            _id = _blleaveFormDetail.Insert(_entity);
                        }
                    }
                    // Runs for every approved row, whether leave was set, cleared or left alone,
                    // so the month's leave detail follows the leave form rows just written. It
                    // also reloads the grid.
                    InsertLeaveDetail(_dsempids.Tables[0].Rows[0]["EMP_CODE"].ToString(), Convert.ToDateTime(((GridEditableItem)gridrow)["MT_DATE"].Text).Date);

                    // The attendance record is saved last, after the leave records for that day.
                    _envelope.SetMaster(_attendanceSchema);
                    _id = _attendancebl.Edit(_envelope);
                }
            }
        }


        /// <summary>
        /// Saves every ticked row with Status 2, computed work hours and the period looked up from
        /// the row's date. Unlike approval, it leaves leave records alone. The caller has already
        /// checked that every ticked row has remarks.
        /// </summary>
        private void RejectAttendance()
        {
            int _id = 0;
            IBLEmployeeManualAttendance _attendancebl = EssBLFactory.GetEmployeeManualAttendance();
            Envelope _envelope = new Envelope();
            ManualAttendanceDetailSchema _attendanceSchema = new ManualAttendanceDetailSchema();

            foreach (GridDataItem gridrow in GridTeamAttendance.Items)
            {
                CheckBox _chk = (CheckBox)((GridDataItem)gridrow).FindControl("chkH");
                if (_chk.Checked == true)
                {
                    int reqid = Convert.ToInt32(((GridEditableItem)gridrow)["MT_REQ_ID"].Text);

                    RadDatePicker _rdpDepartureDate = (RadDatePicker)((GridEditableItem)gridrow)["MT_DEPARTURE_DATE"].FindControl("rdpEditDepartureDate");
                    string empname = ((GridEditableItem)gridrow)["EMPFULLNAME"].Text;
                    RadComboBox _ddlWorkingfrom = (RadComboBox)((GridEditableItem)gridrow)["MT_WorkingFrom"].FindControl("ddlWorkingFrom");
                    RadComboBox _ddlAvailLeave = (RadComboBox)((GridEditableItem)gridrow)["MT_AvailLeave"].FindControl("ddlAvailLeave");
                    RadComboBox _ddlStatus = (RadComboBox)((GridEditableItem)gridrow)["MT_STATUS"].FindControl("ddlStatus");
                    RadTimePicker _tpTimeIn = (RadTimePicker)((GridEditableItem)gridrow)["MT_IN"].FindControl("tpEditTimeIn");
                    RadTimePicker _tpTimeOut = (RadTimePicker)((GridEditableItem)gridrow)["MT_OUT"].FindControl("tpEditTimeOut");
                    TextBox _txtRemarks = (TextBox)((GridEditableItem)gridrow)["MT_REMARKS"].FindControl("txtRemarksEdit");

                    IBLCalenderPeriod cal = SetupBLFactory.GetCalenderPeriod();
                    IEnvelope _enveCal = new Envelope();
                    CalenderPeriodSchema _schemaCal = new CalenderPeriodSchema();
                    _schemaCal.StartDate = Convert.ToDateTime(((GridEditableItem)gridrow)["MT_DATE"].Text).Date;
                    _enveCal.SetMaster(_schemaCal);
                    // As in approval, the period comes from the row's date rather than from the
                    // MT_CLP_ID key.
                    string CLPID = Convert.ToString(cal.GetPeriodByDate(_enveCal));

                    _attendanceSchema.ReqID = reqid;
                    _attendanceSchema.EmployeeID = ((GridEditableItem)gridrow)["MT_EMP_ID"].Text;
                    _attendanceSchema.PeriodNo = CLPID;
                    _attendanceSchema.Date = Convert.ToDateTime(((GridEditableItem)gridrow)["MT_DATE"].Text).Date;
                    _attendanceSchema.Day = ((GridEditableItem)gridrow)["MT_DAY"].Text;
                    if (_rdpDepartureDate.SelectedDate.HasValue)
                    {
                        _attendanceSchema.DepartureDate = _rdpDepartureDate.SelectedDate.Value;
                    }

                    _attendanceSchema.TimeIn = _tpTimeIn.SelectedDate.HasValue ? _tpTimeIn.SelectedDate.Value : default(DateTime);
                    _attendanceSchema.TimeOut = _tpTimeOut.SelectedDate.HasValue ? _tpTimeOut.SelectedDate.Value : default(DateTime);

                    // The departure date equals the row date, so an out time earlier than the in
                    // time gives 0 work hours.
                    _attendanceSchema.DepartureDate = _attendanceSchema.Date;

                    _attendanceSchema.WorkHours = Convert.ToDecimal(CalculateWorkHours(_attendanceSchema.TimeIn, _attendanceSchema.TimeOut, _attendanceSchema.Date, _attendanceSchema.DepartureDate));

                    _attendanceSchema.UpdateRecordBySync = 0;
                    _attendanceSchema.UpdateRecordByImmediate = 0;
                    _attendanceSchema.UpdateRecordByHRDpt = 0;
                    // Status 2 is shown as Rejected by ItemDataBound, which makes the row's edit
                    // button visible again.
                    _attendanceSchema.Status = 2;
                    _attendanceSchema.Remarks = _txtRemarks.Text;
                    _attendanceSchema.WorkingFrom = _ddlWorkingfrom.SelectedValue.ToString();
                    _attendanceSchema.AvailLeave = _ddlAvailLeave.SelectedValue;
                    _attendanceSchema.ACTEmployeeID = CommonMethods.UserContext.EmployeeID;
                    _attendanceSchema.ModifiedBy = CommonMethods.UserContext.EmployeeID;
                    _attendanceSchema.ModifiedWhen = System.DateTime.Now.Date;

                    _envelope.SetMaster(_attendanceSchema);
                    _id = _attendancebl.Edit(_envelope);
                }
            }
        }

        #region GetReportingbyEmpID
        /// <summary>
        /// Returns the EMP_ID from the last row that GetFunctionalbyEmpID returns for the given
        /// employee, or an empty string when no row comes back. When there are several rows, each
        /// overwrites the one before.
        /// </summary>
        public string GetReportingbyEmpID(string _empid)
        {
            string Reportingbyempid = string.Empty;
            IBLEmployeeManualAttendance belemp = EssBLFactory.GetEmployeeManualAttendance();
            DataSet dssearch = (DataSet)belemp.GetFunctionalbyEmpID(_empid).GetMaster();
            if (dssearch.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow dr in dssearch.Tables[0].Rows)
                {
                    Reportingbyempid = dr["EMP_ID"].ToString();

                }
            }
            return Reportingbyempid;
        }
        #endregion GetReportingbyEmpID

        #region InsertLeaveDetail

        /// <summary>
        /// Rebuilds the employee's leave detail for the active period and dt's year from the leave
        /// form rows in dt's month. The existing detail is deleted, then one row is inserted per
        /// returned row, with its leave type and NoOfLeaves. When the month has no leave form rows,
        /// the detail is only deleted.
        /// </summary>
        private void InsertLeaveDetail(string Empcode, DateTime dt)
        {
            int _id = 0;

            IBLLeaveDetail _itemBL = EssBLFactory.GetLeaveDetail();
            IEnvelope _entity = new Envelope();
            LeaveDetailSchema _enSchema = new LeaveDetailSchema();

            // Month bounds for dt. For example, a February day in a leap year gives the 1st and
            // the 29th, because DaysInMonth accounts for leap years.
            DateTime FirstDayOfmonth = new DateTime(dt.Year, dt.Month, 1).Date;

            DateTime LastDayOfmonth = new DateTime(dt.Year, dt.Month, DateTime.DaysInMonth(dt.Year, dt.Month));

            // Returns the month's leave form rows. The lfd_semployee, lfd_sleave_type and
            // NoOfLeaves columns are read below.
            DataSet DSLeavesType = (DataSet)_itemBL.check_leave_Form_detail(Empcode, FirstDayOfmonth, LastDayOfmonth).GetMaster();

            if (DSLeavesType.Tables[0].Rows.Count > 0)
            {
                // The delete is keyed by the employee in the first returned row, the active period
                // id and dt's year. It runs once, before any insert.
                _id = _itemBL.DeleteLeaveDetail(DSLeavesType.Tables[0].Rows[0]["lfd_semployee"].ToString(), CommonMethods.UserContext.ActivePeriodID, dt.Year.ToString());

                for (int i = 0; i < DSLeavesType.Tables[0].Rows.Count; i++)
                {
                    // One schema is reused; every field is reassigned and SetMaster is called
                    // again before each Insert.
                    _enSchema.ld_semployee = DSLeavesType.Tables[0].Rows[i]["lfd_semployee"].ToString();
                    _enSchema.ld_iperiod = Convert.ToInt32(CommonMethods.UserContext.ActivePeriodID);
                    _enSchema.ld_sleave_type = DSLeavesType.Tables[0].Rows[i]["lfd_sleave_type"].ToString();
                    _enSchema.ld_ileave_year = dt.Year;
                    _enSchema.ld_icashed_leaves = 0;
                    _enSchema.ld_decrate_per_day = 0;
                    _enSchema.ld_decamount = 0;
                    _enSchema.ld_ileave_calc_period = Convert.ToInt32(CommonMethods.UserContext.ActivePeriodID);
                    _enSchema.ld_decJoin_Fset_LWP = 0;
                    // NoOfLeaves passes through Convert.ToInt32 before it becomes a double. A
                    // fractional numeric count is therefore rounded to an even neighbour on ties:
                    // 1.5 gives 2, and 2.5 also gives 2.
                    _enSchema.ld_ileave = (double)Convert.ToInt32(DSLeavesType.Tables[0].Rows[i]["NoOfLeaves"]);
                    _entity.SetMaster(_enSchema);
                    _id = _itemBL.Insert(_entity);
                }
            }
            else
            {
                // With no leave form rows in the month, the existing detail is deleted by Empcode
                // and nothing is inserted.
                _id = _itemBL.DeleteLeaveDetail(Empcode, CommonMethods.UserContext.ActivePeriodID, dt.Year.ToString());
            }

            // _id holds the result of the last delete or insert. A value of 1 rebinds the grid and
            // hides both icons.
            if (_id == 1)
            {
                GridTeamAttendance.DataBind();
                imgsuccess.Visible = false;
                imgerror.Visible = false;

                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }

            // Always reloads the grid from the query string request, which is why
            // ApproveAttendance iterates a snapshot of the rows.
            MyAttendance();
            ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
        }
        #endregion InsertLeaveDetail


        /// <summary>
        /// Handles the per-row Action buttons. EditAtten swaps the row's labels for editors,
        /// CancelAtten swaps them back and reloads, and UpdateAtten saves the row as a submitted
        /// (Status 1) record with recomputed work hours.
        /// </summary>
        protected void GridTeamAttendance_ItemCommand(object source, GridCommandEventArgs e)
        {

            if (e.CommandName.Equals("EditAtten"))
            {

                GridDataItem dataitem = (GridDataItem)e.Item;
                ImageButton _lnkUpdate = (ImageButton)((GridEditableItem)dataitem)["Action"].FindControl("lnkUpdate");
                ImageButton _lnkCancel = (ImageButton)((GridEditableItem)dataitem)["Action"].FindControl("lnkCancel");
                ImageButton _lnkEdit = (ImageButton)((GridEditableItem)dataitem)["Action"].FindControl("lnkEdit");
                RadComboBox _ddlWorkingfrom = (RadComboBox)((GridEditableItem)dataitem)["MT_WorkingFrom"].FindControl("ddlWorkingFrom");
                RadComboBox _ddlAvailLeave = (RadComboBox)((GridEditableItem)dataitem)["MT_AvailLeave"].FindControl("ddlAvailLeave");
                RadComboBox ddlStatus = (RadComboBox)((GridEditableItem)dataitem)["MT_Status"].FindControl("ddlStatus");

                Label lblDepartureDate = (Label)((GridEditableItem)dataitem)["MT_DEPARTURE_DATE"].FindControl("lblDepartureDate");
                RadDatePicker rdpEditDepartureDate = (RadDatePicker)((GridEditableItem)dataitem)["MT_DEPARTURE_DATE"].FindControl("rdpEditDepartureDate");

                RadTimePicker tpEditTimeIn = (RadTimePicker)((GridEditableItem)dataitem)["MT_IN"].FindControl("tpEditTimeIn");
                Label lblTimeIn = (Label)((GridEditableItem)dataitem)["MT_IN"].FindControl("lblTimeIn");

                RadTimePicker tpEditTimeOut = (RadTimePicker)((GridEditableItem)dataitem)["MT_OUT"].FindControl("tpEditTimeOut");
                Label lblTimeOut = (Label)((GridEditableItem)dataitem)["MT_OUT"].FindControl("lblTimeOut");

                TextBox txtRemarksEdit = (TextBox)((GridEditableItem)dataitem)["MT_REMARKS"].FindControl("txtRemarksEdit");
                Label lblRemarks = (Label)((GridEditableItem)dataitem)["MT_REMARKS"].FindControl("lblRemarks");

                // In edit mode the remarks box is the only enabled editor shown. The time pickers
                // are visible but disabled, the departure picker stays hidden, and both combo
                // boxes stay disabled.
                _lnkEdit.Visible = false;
                lblDepartureDate.Visible = false;
                lblTimeIn.Visible = false;
                lblTimeOut.Visible = false;
                lblRemarks.Visible = false;

                _ddlWorkingfrom.Enabled = false;
                _ddlAvailLeave.Enabled = false;

                _lnkUpdate.Visible = true;
                _lnkCancel.Visible = true;
                rdpEditDepartureDate.Visible = false;
                tpEditTimeIn.Visible = true;
                tpEditTimeOut.Visible = true;
                txtRemarksEdit.Visible = true;
                tpEditTimeIn.Enabled = false;
                tpEditTimeOut.Enabled = false;

                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);

            }

            // This is a separate if, not an else-if, so an EditAtten command also runs the cancel
            // and update tests below, which do not match it.
            if (e.CommandName.Equals("CancelAtten"))
            {
                GridDataItem dataitem = (GridDataItem)e.Item;
                ImageButton _lnkUpdate = (ImageButton)((GridEditableItem)dataitem)["Action"].FindControl("lnkUpdate");
                ImageButton _lnkCancel = (ImageButton)((GridEditableItem)dataitem)["Action"].FindControl("lnkCancel");
                ImageButton _lnkEdit = (ImageButton)((GridEditableItem)dataitem)["Action"].FindControl("lnkEdit");
                RadComboBox _ddlWorkingfrom = (RadComboBox)((GridEditableItem)dataitem)["MT_WorkingFrom"].FindControl("ddlWorkingFrom");
                RadComboBox _ddlAvailLeave = (RadComboBox)((GridEditableItem)dataitem)["MT_AvailLeave"].FindControl("ddlAvailLeave");
                RadComboBox ddlStatus = (RadComboBox)((GridEditableItem)dataitem)["MT_Status"].FindControl("ddlStatus");

                Label lblDepartureDate = (Label)((GridEditableItem)dataitem)["MT_DEPARTURE_DATE"].FindControl("lblDepartureDate");
                RadDatePicker rdpEditDepartureDate = (RadDatePicker)((GridEditableItem)dataitem)["MT_DEPARTURE_DATE"].FindControl("rdpEditDepartureDate");

                RadTimePicker tpEditTimeIn = (RadTimePicker)((GridEditableItem)dataitem)["MT_IN"].FindControl("tpEditTimeIn");
                Label lblTimeIn = (Label)((GridEditableItem)dataitem)["MT_IN"].FindControl("lblTimeIn");

                RadTimePicker tpEditTimeOut = (RadTimePicker)((GridEditableItem)dataitem)["MT_OUT"].FindControl("tpEditTimeOut");
                Label lblTimeOut = (Label)((GridEditableItem)dataitem)["MT_OUT"].FindControl("lblTimeOut");

                TextBox txtRemarksEdit = (TextBox)((GridEditableItem)dataitem)["MT_REMARKS"].FindControl("txtRemarksEdit");
                Label lblRemarks = (Label)((GridEditableItem)dataitem)["MT_REMARKS"].FindControl("lblRemarks");

                _lnkEdit.Visible = true;
                lblDepartureDate.Visible = true;
                lblTimeIn.Visible = true;
                lblTimeOut.Visible = true;
                lblRemarks.Visible = true;

                _ddlWorkingfrom.Enabled = false;
                _ddlAvailLeave.Enabled = false;

                _lnkUpdate.Visible = false;
                _lnkCancel.Visible = false;
                rdpEditDepartureDate.Visible = false;
                tpEditTimeIn.Visible = false;
                tpEditTimeOut.Visible = false;
                txtRemarksEdit.Visible = false;

                // Reloading from the database discards whatever was typed into the row's editors.
                MyAttendance();
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);

            }
            else if (e.CommandName.Equals("UpdateAtten"))
            {
                GridDataItem dataitem = (GridDataItem)e.Item;

                int reqid = Convert.ToInt32(((GridEditableItem)dataitem)["MT_REQ_ID"].Text);

                RadDatePicker _rdpDepartureDate = (RadDatePicker)((GridEditableItem)dataitem)["MT_DEPARTURE_DATE"].FindControl("rdpEditDepartureDate");
                string empname = ((GridEditableItem)dataitem)["EMPFULLNAME"].Text;
                RadComboBox _ddlWorkingfrom = (RadComboBox)((GridEditableItem)dataitem)["MT_WorkingFrom"].FindControl("ddlWorkingFrom");
                RadComboBox _ddlAvailLeave = (RadComboBox)((GridEditableItem)dataitem)["MT_AvailLeave"].FindControl("ddlAvailLeave");
                RadTimePicker _tpTimeIn = (RadTimePicker)((GridEditableItem)dataitem)["MT_IN"].FindControl("tpEditTimeIn");
                RadTimePicker _tpTimeOut = (RadTimePicker)((GridEditableItem)dataitem)["MT_OUT"].FindControl("tpEditTimeOut");
                TextBox _txtRemarks = (TextBox)((GridEditableItem)dataitem)["MT_REMARKS"].FindControl("txtRemarksEdit");

                // MT_CLP_ID comes from the row's data keys, the same source SubmitAttendance uses.
                var CLPID = ((Hashtable)dataitem.OwnerTableView.DataKeyValues[dataitem.ItemIndex])["MT_CLP_ID"].ToString();

                try
                {
                    IBLEmployeeManualAttendance _attendancebl = EssBLFactory.GetEmployeeManualAttendance();
                    Envelope _envelope = new Envelope();
                    ManualAttendanceDetailSchema _attendanceSchema = new ManualAttendanceDetailSchema();
                    int res = 0;

                    _attendanceSchema.ReqID = reqid;
                    _attendanceSchema.EmployeeID = ((GridEditableItem)dataitem)["MT_EMP_ID"].Text;
                    _attendanceSchema.PeriodNo = CLPID;
                    _attendanceSchema.Date = Convert.ToDateTime(((GridEditableItem)dataitem)["MT_DATE"].Text).Date;
                    _attendanceSchema.Day = ((GridEditableItem)dataitem)["MT_DAY"].Text;
                    if (_rdpDepartureDate.SelectedDate.HasValue)
                    {
                        _attendanceSchema.DepartureDate = _rdpDepartureDate.SelectedDate.Value;
                    }

                    // An unpicked time leaves the new schema's TimeIn or TimeOut as initialised,
                    // whereas the bulk writers store DateTime.MinValue.
                    if (_tpTimeIn.SelectedDate.HasValue) _attendanceSchema.TimeIn = _tpTimeIn.SelectedDate.Value;
                    if (_tpTimeOut.SelectedDate.HasValue) _attendanceSchema.TimeOut = _tpTimeOut.SelectedDate.Value;

                    // The departure date is set to the row date before the hours are computed, so
                    // an out time earlier than the in time gives 0.
                    _attendanceSchema.DepartureDate = _attendanceSchema.Date;

                    _attendanceSchema.WorkHours = Convert.ToDecimal(CalculateWorkHours(_attendanceSchema.TimeIn, _attendanceSchema.TimeOut, _attendanceSchema.Date, _attendanceSchema.DepartureDate));

                    _attendanceSchema.UpdateRecordBySync = 0;
                    _attendanceSchema.UpdateRecordByImmediate = 0;
                    _attendanceSchema.UpdateRecordByHRDpt = 0;
                    _attendanceSchema.Status = 1;
                    _attendanceSchema.Remarks = _txtRemarks.Text;
                    _attendanceSchema.WorkingFrom = _ddlWorkingfrom.SelectedValue.ToString();
                    _attendanceSchema.AvailLeave = _ddlAvailLeave.SelectedValue;
                    _attendanceSchema.ACTEmployeeID = CommonMethods.UserContext.EmployeeID;
                    _attendanceSchema.ModifiedBy = CommonMethods.UserContext.EmployeeID;
                    _attendanceSchema.ModifiedWhen = System.DateTime.Now.Date;

                    _envelope.SetMaster(_attendanceSchema);
                    res = _attendancebl.Edit(_envelope);

                    // Only a return of 1 from Edit refreshes the grid. Any other value leaves the
                    // row as it is, with no message.
                    if (res == 1)
                    {
                        imgsuccess.Visible = false;
                        imgerror.Visible = false;
                        Utilities.SetMessage(lblMessage, "", MessageType.Information);
                        MyAttendance();
                        GridTeamAttendance.DataBind();
                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }

                }
                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    string _targetMsgForUI = Utilities.GetExceptionMessage(ex.Message);
                    if (_targetMsgForUI != null)
                    { Utilities.SetMessage(lblMessage, _targetMsgForUI, MessageType.Error); }
                    else
                    { Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error); }
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }

            }
        }
        /// <summary>
        /// Supplies no data, since MyAttendance assigns the DataSource directly. For rebinds not
        /// caused by an explicit Rebind call, it saves the current user's screen settings under the
        /// HScreenName value, with the grid's page size.
        /// </summary>
        protected void GridTeamAttendance_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            try
            {
                if (e.RebindReason != GridRebindReason.ExplicitRebind)
                {
                    GridTeamAttendance.Visible = true;

                    UXUtilities.InsertScreenSettings(CommonMethods.UserContext.UserID, HScreenName.Value, GridTeamAttendance.PageSize);
                }
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

            }


        }

        /// <summary>
        /// Runs for each data row as the grid binds. It disables both combo boxes and colours off
        /// days and gazetted holidays. It locks the edit button and tick box on days with a leave
        /// request or in a period after the active one, fills the leave and working-from choices,
        /// and turns the status code into text. Each row makes several business-layer lookups, so
        /// binding cost grows with the number of rows.
        /// </summary>
        protected void GridTeamAttendance_ItemDataBound(object sender, GridItemEventArgs e)
        {
            if (e.Item is GridDataItem)
            {
                GridDataItem dataItem = (GridDataItem)e.Item;

                RadComboBox _ddlWorkingfrom = (RadComboBox)((GridEditableItem)dataItem)["MT_WorkingFrom"].FindControl("ddlWorkingFrom");
                RadComboBox _ddlAvailLeave = (RadComboBox)((GridEditableItem)dataItem)["MT_AvailLeave"].FindControl("ddlAvailLeave");

                _ddlWorkingfrom.Enabled = false;
                _ddlAvailLeave.Enabled = false;


                DateTime _date;
                _date = new DateTime();
                // MT_DATE is read from the data keys, so it must be one of the grid's key names.
                // The dd-MMM-yyyy text is what CheckOffDays and CheckGazetedholidays receive.
                _date = Convert.ToDateTime(((GridEditableItem)dataItem).GetDataKeyValue("MT_DATE"));
                string year = _date.Year.ToString();
                string DATE = _date.ToString("dd-MMM-yyyy");

                if (!string.IsNullOrWhiteSpace(DATE))
                {
                    IBLEmployeeManualAttendance _blemployee = EssBLFactory.GetEmployeeManualAttendance();
                    IEnvelope _enveemp = new Envelope();
                    string _empid = string.Empty;
                    _empid = ((GridEditableItem)dataItem)["MT_EMP_ID"].Text;
                    DataSet _dsempids = (DataSet)_blemployee.GetEmployeeDatabyEmpID(_empid).GetMaster();

                    // Off days are checked using the employee's LVG_ID from the employee lookup
                    // and the active period; a match greys the row.
                    DataSet dsgetoffdays = (DataSet)_blemployee.CheckOffDays(_dsempids.Tables[0].Rows[0]["LVG_ID"].ToString(), CommonMethods.UserContext.ActivePeriodID, DATE).GetMaster();

                    if (dsgetoffdays.Tables[0].Rows.Count > 0)
                    {
                        dataItem.BackColor = System.Drawing.Color.LightGray;
                    }

                    // The holiday check runs after the off-day check, so a day that is both ends
                    // up light green.
                    DataSet dsgetgazetedholidays = (DataSet)_blemployee.CheckGazetedholidays(year, DATE).GetMaster();

                    if (dsgetgazetedholidays.Tables[0].Rows.Count > 0)
                    {
                        dataItem.BackColor = System.Drawing.Color.LightGreen;
                    }

                    // If a leave request exists for this employee on the row's date, the row can't
                    // be edited or ticked. That keeps it out of Submit, Approve and Reject, which
                    // act only on ticked rows.
                    DataSet dsgetleaveexit = (DataSet)_blemployee.CheckLeaveRequestDate(_dsempids.Tables[0].Rows[0]["EMP_CODE"].ToString(), Convert.ToDateTime(((GridEditableItem)dataItem).GetDataKeyValue("MT_DATE"))).GetMaster();
                    if (dsgetleaveexit != null)
                    {
                        if (dsgetleaveexit.Tables[0].Rows.Count > 0)
                        {
                            ImageButton _lnkEdit = (ImageButton)((GridEditableItem)dataItem)["Action"].FindControl("lnkEdit");
                            _lnkEdit.Visible = false;

                            CheckBox _chk = (CheckBox)((GridEditableItem)dataItem)["CheckBoxTemplateColumn"].FindControl("chkH");
                            _chk.Enabled = false;
                        }
                    }
                }
                // Rows whose MT_CLP_ID is greater than the active period id are locked too. For
                // example, with active period 5, a row in period 6 loses edit and tick, while a
                // row in period 5 or lower stays open.
                if (Convert.ToInt32(CommonMethods.UserContext.ActivePeriodID) < Convert.ToInt32(((GridEditableItem)dataItem).GetDataKeyValue("MT_CLP_ID")))
                {
                    ImageButton _lnkEdit = (ImageButton)((GridEditableItem)dataItem)["Action"].FindControl("lnkEdit");
                    _lnkEdit.Visible = false;

                    CheckBox _chk = (CheckBox)((GridEditableItem)dataItem)["CheckBoxTemplateColumn"].FindControl("chkH");
                    _chk.Enabled = false;
                }

                IBLEmployeeManualAttendance _blemployeeLeave = EssBLFactory.GetEmployeeManualAttendance();
                IEnvelope _enveempLeave = new Envelope();

                // Leave types are loaded only when both the employee and the period keys are
                // non-blank.
                if (!String.IsNullOrWhiteSpace(((GridEditableItem)dataItem).GetDataKeyValue("MT_EMP_ID").ToString()) && !String.IsNullOrWhiteSpace(((GridEditableItem)dataItem).GetDataKeyValue("MT_CLP_ID").ToString()))
                {
                    DataSet dsdataLeave = (DataSet)_blemployeeLeave.GetLeaveType(((GridEditableItem)dataItem).GetDataKeyValue("MT_EMP_ID").ToString(), ((GridEditableItem)dataItem).GetDataKeyValue("MT_CLP_ID").ToString()).GetMaster();

                    GridDataItem gridrow = (GridDataItem)e.Item;
                    _ddlAvailLeave = (RadComboBox)((GridEditableItem)gridrow)["MT_AvailLeave"].FindControl("ddlAvailLeave");
                    // Please Select is added first so it sits at index 0, which ApproveAttendance
                    // reads as no leave chosen.
                    RadComboBoxItem item = new RadComboBoxItem();
                    item.Value = null;
                    item.Text = "Please Select";
                    _ddlAvailLeave.Items.Add(item);
                    if (dsdataLeave.Tables[0].Rows.Count > 0)
                    {
                        if (_ddlAvailLeave != null)
                        {
                            foreach (DataRow row in dsdataLeave.Tables[0].Rows)
                            {
                                item = new RadComboBoxItem();
                                item.Value = row["LeaveType"].ToString();
                                item.Text = row["LT_DESCRIPTION"].ToString();
                                _ddlAvailLeave.Items.Add(item);
                            }

                            // The stored MT_AvailLeave key is matched against the part of each
                            // item value before the first comma, and the first match is selected;
                            // items valued 0 are skipped. For example, an item valued 7,3 matches
                            // a stored 7.
                            string value = ((Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["MT_AvailLeave"].ToString();
                            foreach (RadComboBoxItem _cbi in _ddlAvailLeave.Items)
                            {
                                if (_cbi.Value == "0")
                                {
                                    continue;
                                }
                                if (_cbi.Value.Split(',')[0].Equals(value))
                                {
                                    _cbi.Selected = true;
                                    break;
                                }
                            }
                        }
                    }
					
					else
                    {
                        // With no leave types for the period, the message label and error icon are
                        // cleared instead of reporting an empty list.
                        imgerror.Visible = false;
                        lblMessage.Text = "";
                    }
				}	

                if (_ddlWorkingfrom != null)
                {
                    DataSet dsdataWorkingFrom = (DataSet)_blemployeeLeave.GetWorkingFrom().GetMaster();
                    if (dsdataWorkingFrom.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow row in dsdataWorkingFrom.Tables[0].Rows)
                        {
                            RadComboBoxItem item = new RadComboBoxItem();
                            item.Value = row["MTWF_ID"].ToString();
                            item.Text = row["MTWF_TITLE"].ToString();
                            _ddlWorkingfrom.Items.Add(item);
                        }
                    }
                    else
                    {
                        imgerror.Visible = false;
                        lblMessage.Text = "";
                    }

                    // A fixed Leave option with value 2 is always appended after the loaded items.
                    // A stored MT_WorkingFrom of 2 selects it unless a loaded item with value 2
                    // comes first.
                    RadComboBoxItem leaveItem = new RadComboBoxItem();
                    leaveItem.Value = "2";
                    leaveItem.Text = "Leave";
                    _ddlWorkingfrom.Items.Add(leaveItem);

                    string workingFromValue = ((Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["MT_WorkingFrom"].ToString();
                    foreach (RadComboBoxItem _cbi in _ddlWorkingfrom.Items)
                    {
                        if (_cbi.Value == "0")
                        {
                            continue;
                        }
                        if (_cbi.Value.Split(',')[0].Equals(workingFromValue))
                        {
                            _cbi.Selected = true;
                            break;
                        }
                    }
                }

                // The status code from the data keys becomes text: 1 Submitted, 2 Rejected, 3
                // Approved. These checks run last, so for statuses 1 and 2 the edit button is
                // shown again even where the leave-request or period checks above hid it; the tick
                // box stays disabled.
                if (((GridEditableItem)dataItem).GetDataKeyValue("MT_STATUS").ToString() == "1")
                {
                    ((GridEditableItem)dataItem)["MT_STATUS"].Text = "Submitted";
                    ImageButton _lnkEdit = (ImageButton)((GridEditableItem)dataItem)["Action"].FindControl("lnkEdit");
                    _lnkEdit.Visible = true;
                }

                if (((GridEditableItem)dataItem).GetDataKeyValue("MT_STATUS").ToString() == "2")
                {
                    ((GridEditableItem)dataItem)["MT_STATUS"].Text = "Rejected";
                    ImageButton _lnkEdit = (ImageButton)((GridEditableItem)dataItem)["Action"].FindControl("lnkEdit");
                    _lnkEdit.Visible = true;
                }

                if (((GridEditableItem)dataItem).GetDataKeyValue("MT_STATUS").ToString() == "3")
                {
                    ((GridEditableItem)dataItem)["MT_STATUS"].Text = "Approved";
                }

            }
        }

        /// <summary>
        /// Sets the page title, shows the modal content column and clears the message.
        /// </summary>
        private void Onload()
        {

            contenttitle.InnerText = "Manual Time Sheet";
            contentcolumnModal.Visible = true;
            Utilities.SetMessage(lblMessage, "", MessageType.Information);
        }

        /// <summary>
        /// Maps a null or empty time string to 00:00:00 and returns anything else unchanged; a
        /// string of spaces is returned as it is.
        /// </summary>
        public string CheckNullAndString(string _value)
        {

            String _result = string.Empty;

            if (_value == "")
                _result = "00:00:00";
            else if (_value == null)
                _result = "00:00:00";
            else
                _result = _value;

            return _result;
        }
        /// <summary>
        /// Builds the in and out moments by putting each time of day onto its own date. It returns
        /// the span between them as hours before the point and minutes after it, not as a fraction
        /// of an hour. It returns 0 when either time or date is DateTime.MinValue, which is how
        /// unpicked times are stored, or when out comes before in.
        /// </summary>
        private double CalculateWorkHours(DateTime _in, DateTime _out, DateTime _arrivalDate, DateTime _departureDate)
        {
            string h = _out.ToString("hh:mm:ss tt");

            var dateString = _departureDate.ToString("MM/dd/yyyy");

            var time = dateString + ' ' + h;

            // Only the hour, minute and second of _out are kept; its date part is replaced by the
            // departure date.
            DateTime outtime = new DateTime(_departureDate.Year, _departureDate.Month, _departureDate.Day, _out.Hour, _out.Minute, _out.Second);

            string i = _in.ToString("hh:mm:ss tt");

            var dateString1 = _arrivalDate.ToString("MM/dd/yyyy");

            var time1 = dateString1 + ' ' + i;

            DateTime intime = new DateTime(_arrivalDate.Year, _arrivalDate.Month, _arrivalDate.Day, _in.Hour, _in.Minute, _in.Second);
            String _result = string.Empty;

            double workhours = 0;

            // DateTime.MinValue marks an unset time or date, and either one being unset gives 0
            // hours.
            if (_in == DateTime.MinValue || _arrivalDate == DateTime.MinValue)
            {
                return workhours;
            }
            else
            {
                if (_out == DateTime.MinValue || _departureDate == DateTime.MinValue)
                {
                    return workhours;
                }
                else
                {
                    // Out equal to in gives 0 hours. Out before in falls to the else and returns
                    // 0, for example in 22:00 and out 06:00, because callers put both on the same
                    // date.
                    if (intime <= outtime)
                    {
                        TimeSpan diff = outtime.Subtract(intime);
                        workhours = Convert.ToDouble(diff.Hours + "." + diff.Minutes);

                        var workhoursstr = Convert.ToDecimal(workhours);
                        // Restores a lost leading zero in the minutes. For example, 8 h 5 min
                        // first parses as 8.5; it has one fractional digit and minutes under 10,
                        // so it is rebuilt as 8.05. 8 h 50 min also parses as 8.5 but keeps that
                        // value, since its minutes are 10 or more. A whole hour such as 8 h 0 min
                        // parses as 8, has no dot, and is returned as 8.
                        if (workhoursstr.ToString().Contains("."))
                        {
                            var workhour = Convert.ToString(workhours).Split('.');
                            var workhourscount = workhour[1].Length;
                            if (workhourscount == 1 && diff.Minutes < 10)
                            {
                                workhours = Convert.ToDouble(diff.Hours + ".0" + diff.Minutes);
                            }
                        }

                        return workhours;
                    }
                    else
                        return workhours;
                }
            }

        }

        /// <summary>
        /// Loads the rows of the request named by the EmpActID and ReqID query values and binds
        /// them to the grid. EmpActID must be present, because ToString is called on it; a missing
        /// ReqID converts to 0.
        /// </summary>
        private void MyAttendance()
        {
            IBLEmployeeManualAttendance _attendancebl = EssBLFactory.GetEmployeeManualAttendance();
            DataSet _dsEmp = new DataSet();

            _dsEmp = (DataSet)_attendancebl.GetAttenReqDetailByEmpActID(Request.QueryString["EmpActID"].ToString(), Convert.ToInt32(Request.QueryString["ReqID"])).GetMaster();

            // With no rows, the whole DataSet is bound instead of its first table; the grid is
            // shown in both cases.
            if (_dsEmp.Tables[0].Rows.Count > 0)
            {
                GridTeamAttendance.DataSource = _dsEmp.Tables[0];
                GridTeamAttendance.DataBind();
                GridTeamAttendance.Visible = true;
            }
            else
            {
                GridTeamAttendance.DataSource = _dsEmp;
                GridTeamAttendance.DataBind();
                GridTeamAttendance.Visible = true;
            }
        }

        /// <summary>
        /// Returns the calendar period id for the current date from the setup layer.
        /// </summary>
        private int PopulateCalenderPeriod()
        {

            IBLCalenderPeriod _belp = SetupBLFactory.GetCalenderPeriod();
            int _cpid = _belp.GetPeriodByCurrentDate();

            return _cpid;
        }

        /// <summary>
        /// Hides both icons, clears the message and binds an empty grid, so the search handler
        /// starts its reload from a blank page.
        /// </summary>
        private void ClearForm()
        {
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", MessageType.Information);
            GridTeamAttendance.DataSource = null;
            GridTeamAttendance.DataBind();
        }
    }
}
