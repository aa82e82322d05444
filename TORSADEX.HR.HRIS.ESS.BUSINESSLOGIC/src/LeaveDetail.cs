/*
 * Gives the business layer its leave and attendance operations by forwarding each call, unchanged,
 * to the leave-detail data object from EssDataFactory.GetLeaveDetail. The methods that reach the
 * data layer each fetch their own data object, and the class has no fields, so calls share no
 * state and need no set order. Create and update go through the data object's ICRUDOperations
 * interface with the whole envelope. Queries and deletes cast the data object to IDBLeaveDetail,
 * pass plain strings and dates through, and return its envelope or int result as is.
 */
using System;
using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.ESS.DATA;

namespace TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC
{
    /// <summary>
    /// Declared without an access modifier, so it is internal to its assembly; code elsewhere
    /// reaches it through IBLLeaveDetail or IBLOperations.
    /// </summary>
    class LeaveDetail:IBLLeaveDetail,TORSADEX.HR.HRIS.CORE.IBLOperations
    {
        #region IBLOperations Members

        public int Insert(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            ICRUDOperations _varDBAdd = EssDataFactory.GetLeaveDetail();
            // The cast runs before Create, so an envelope whose master is not a LeaveDetailSchema
            // throws InvalidCastException and nothing is written.
            LeaveDetailSchema _master = (LeaveDetailSchema)_envelope.GetMaster();

            return _varDBAdd.Create(_envelope);
            
        }

        public int Edit(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            ICRUDOperations _varDBAdd = EssDataFactory.GetLeaveDetail();
            // Same cast as in Insert: a master of any other type throws before Update is reached.
            LeaveDetailSchema _master = (LeaveDetailSchema)_envelope.GetMaster();
            return _varDBAdd.Update(_envelope);
        }

        public int Remove(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            throw new NotImplementedException();
        }

        public TORSADEX.HR.HRIS.CORE.IEnvelope GetByID(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            throw new NotImplementedException();
        }

        public TORSADEX.HR.HRIS.CORE.IEnvelope GetAll(TORSADEX.HR.HRIS.CORE.RecordStatus _status)
        {
            throw new NotImplementedException();
        }

        #endregion

        #region IBLLeaveDetail Members

        /// <summary>
        /// Selects an employee's leave data between _startdt and _todt; whether the bounds are
        /// inclusive is decided by the data layer, not here.
        /// </summary>
        public IEnvelope GetByEmpID(string _empId, DateTime _startdt, DateTime _todt)
        {
            // This cast throws InvalidCastException if the factory's object does not implement
            // IDBLeaveDetail; every query and delete below repeats it.
            IDBLeaveDetail _idbEmp = (IDBLeaveDetail)EssDataFactory.GetLeaveDetail();
            return _idbEmp.SelectByEmpID(_empId, _startdt, _todt);
        }

        #endregion

        #region IBLLeaveDetail Members


        /// <summary>
        /// Overload that takes a criteria string instead of a date range; the string is passed
        /// through as is, so its format is whatever SelectByEmpID expects.
        /// </summary>
        public IEnvelope GetByEmpID(string _empId, string _cri)
        {
            IDBLeaveDetail _idbEmp = (IDBLeaveDetail)EssDataFactory.GetLeaveDetail();
            return _idbEmp.SelectByEmpID(_empId, _cri);

        }
        #endregion


        #region IBLLeaveDetail Members

        /// <summary>
        /// period and date stay strings here, and nothing parses or checks them before the data
        /// call.
        /// </summary>
        public IEnvelope CheckOffDays(string period, string date)
        {
            IDBLeaveDetail _idbEmp = (IDBLeaveDetail)EssDataFactory.GetLeaveDetail();
            return _idbEmp.CheckOffDays(period, date);
        }

        #endregion

        #region IBLLeaveDetail Members


        /// <summary>
        /// All four filters, employee code, period, year and leave type, are handed to the data
        /// object unchanged.
        /// </summary>
        public IEnvelope check_leave_detail(string _empcode, string _period, string _year, string _leavetype)
        {
            IDBLeaveDetail _idbEmp = (IDBLeaveDetail)EssDataFactory.GetLeaveDetail();
            return _idbEmp.check_leave_detail(_empcode, _period, _year,_leavetype);
        
        }

        #endregion

        #region IBLLeaveDetail Members

        /// <summary>
        /// Checks an employee's leave-form entries between startDate and EndDate.
        /// </summary>
        public IEnvelope check_leave_Form_detail(string _empcode, DateTime startDate,DateTime EndDate)
        {
            IDBLeaveDetail _idbEmp = (IDBLeaveDetail)EssDataFactory.GetLeaveDetail();
            return _idbEmp.check_leave_Form_detail(_empcode, startDate,EndDate);
        }
        /// <summary>
        /// Adds _StartingDateFrom as a fourth filter and forwards it to the matching data overload.
        /// </summary>
        public IEnvelope check_leave_Form_detail(string _empcode, DateTime startDate, DateTime EndDate,DateTime _StartingDateFrom)
        {
            IDBLeaveDetail _idbEmp = (IDBLeaveDetail)EssDataFactory.GetLeaveDetail();
            return _idbEmp.check_leave_Form_detail(_empcode, startDate, EndDate, _StartingDateFrom);
        }

        /// <summary>
        /// A separate method, not an overload: it takes the same dates as the overload above and
        /// also narrows the check by _leavetype.
        /// </summary>
        public IEnvelope check_leave_Form_details(string _empcode,string _leavetype, DateTime startDate, DateTime EndDate, DateTime _StartingDateFrom)
        {
            IDBLeaveDetail _idbEmp = (IDBLeaveDetail)EssDataFactory.GetLeaveDetail();
            return _idbEmp.check_leave_Form_details(_empcode,_leavetype,startDate, EndDate, _StartingDateFrom);
        }

        #endregion

        #region IBLLeaveDetail Members

        /// <summary>
        /// Returns the data object's int result without checking it; DeleteLeaveDetails below takes
        /// a leave type as well to narrow the delete.
        /// </summary>
        public int DeleteLeaveDetail(string _empcode, string _period, string _year)
        {
            IDBLeaveDetail _idbEmp = (IDBLeaveDetail)EssDataFactory.GetLeaveDetail();
            return _idbEmp.DeleteLeaveDetail(_empcode, _period, _year);
        }

        #endregion

        #region IBLLeaveDetail Members

        public int DeleteLeaveDetails(string _empcode, string _period, string _year, string _leavetype)
        {
            IDBLeaveDetail _idbEmp = (IDBLeaveDetail)EssDataFactory.GetLeaveDetail();
            return _idbEmp.DeleteLeaveDetails(_empcode, _period, _year,_leavetype);
        }

        #endregion

        #region IBLLeaveDetail Members

        /// <summary>
        /// The functional-team, admin-team and by-date team lookups differ only in which data
        /// method they call; _dt stays a string and is passed through unparsed.
        /// </summary>
        public IEnvelope GetFuncTeamAttendanceByLoginUser(string _empId, string _dt)
        {
            IDBLeaveDetail _idbEmp = (IDBLeaveDetail)EssDataFactory.GetLeaveDetail();
            return _idbEmp.SelectFuncTeamAttendanceByLoginUser(_empId , _dt);
        }

        #endregion

        #region IBLLeaveDetail Members

        public IEnvelope GetAdminTeamAttendanceByLoginUser(string _empId, string _dt)
        {
            IDBLeaveDetail _idbEmp = (IDBLeaveDetail)EssDataFactory.GetLeaveDetail();
            return _idbEmp.SelectAdminTeamAttendanceByLoginUser(_empId, _dt);
        }

        #endregion

        #region IBLLeaveDetail Members

        public IEnvelope GetTeamAttendaceByDate(string _empId, string _dt)
        {
            IDBLeaveDetail _idbEmp = (IDBLeaveDetail)EssDataFactory.GetLeaveDetail();
            return _idbEmp.SelectTeamAttendaceByDate(_empId ,_dt);
        }

        #endregion

        #region IBLLeaveDetail Members

        /// <summary>
        /// Takes only a criteria string and no employee id, so any scoping has to be inside _cri.
        /// </summary>
        public IEnvelope GetTeamAttendaceByCri(string _cri)
        {
            IDBLeaveDetail _idbEmp = (IDBLeaveDetail)EssDataFactory.GetLeaveDetail();
            return _idbEmp.SelectTeamAttendaceByCri(_cri);
        }

        #endregion

        #region IBLLeaveDetail Members

        /// <summary>
        /// The criteria string is forwarded unchanged to SelectAttendanceReport.
        /// </summary>
        public IEnvelope GetAttendanceReport(string _cri)
        {
            IDBLeaveDetail _idbEmp = (IDBLeaveDetail)EssDataFactory.GetLeaveDetail();
            return _idbEmp.SelectAttendanceReport(_cri);
        }

        #endregion


        #region IBLLeaveDetail Members

        /// <summary>
        /// Takes only a date string, with no employee or login-user parameter.
        /// </summary>
        public IEnvelope GetAllEmployeesAttendance(string _dt)
        {
            IDBLeaveDetail _idbEmp = (IDBLeaveDetail)EssDataFactory.GetLeaveDetail();
            return _idbEmp.SelectAllEmployeesAttendance(_dt);
        }

        #endregion
        #region IBLLeaveDetail Members


        /// <summary>
        /// Forwards the period string and returns the data object's envelope unchanged.
        /// </summary>
        public IEnvelope GetPeriodforleave(string period)
        {
            IDBLeaveDetail _idbEmp = (IDBLeaveDetail)EssDataFactory.GetLeaveDetail();
            return _idbEmp.GetPeriodforleave(period);
        
        }

        #endregion
    }
}
