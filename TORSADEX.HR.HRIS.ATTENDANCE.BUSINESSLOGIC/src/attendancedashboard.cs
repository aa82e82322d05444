/*
 * Serves attendance dashboard queries by passing each call straight to the dashboard data handler,
 * without checking or reshaping the arguments or results. Every query method gets a new handler
 * from AttendanceDataFactory and casts it to IDBAttendanceDashboard, so the handler holds no state
 * between calls. Several queries take period, employee, department and section ids as plain
 * strings. Parameter order therefore matters: a swapped pair still compiles but queries the wrong
 * keys.
 */
using System;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.ATTENDANCE.CORE;
using TORSADEX.HR.HRIS.ATTENDANCE.DATA;

namespace TORSADEX.HR.HRIS.ATTENDANCE.BUSINESSLOGIC
{
    class AttendanceDashboard : IBLAttendanceDashboard
    {
        #region IBLAttendanceDashboard Members

        /// <summary>
        /// The period id is an int here and in SelectSummaryByLoginUser, but a string in the other
        /// period-keyed queries. Callers must match each signature.
        /// </summary>
        public IEnvelope SelectAttendanceSummary(string _empId, int _clpid)
        {
            // The cast throws InvalidCastException if the factory hands back an object that does
            // not implement IDBAttendanceDashboard.
            IDBAttendanceDashboard _db = (IDBAttendanceDashboard)AttendanceDataFactory.GetAttendanceDashboard();
            return _db.SelectAttendanceSummary(_empId,_clpid); 
        }



        public IEnvelope GetPeriodsByCurrentYear()
        {
            IDBAttendanceDashboard _db = (IDBAttendanceDashboard)AttendanceDataFactory.GetAttendanceDashboard();
            return _db.SelectPeriodsByCurrentYear();
        }

        /// <summary>
        /// Period id comes first and employee id second. The leave type is forwarded unchanged as
        /// the third argument.
        /// </summary>
        public IEnvelope GetAttendanceDetailByClpIdAndEmpId(string _clpid, string _empid, string LeaveType)
        {
            IDBAttendanceDashboard _db = (IDBAttendanceDashboard)AttendanceDataFactory.GetAttendanceDashboard();
            return _db.SelectAttendanceDetailByClpIdAndEmpId(_clpid, _empid, LeaveType);
        }


        public IEnvelope SelectDepartment()
        {
            IDBAttendanceDashboard _db = (IDBAttendanceDashboard)AttendanceDataFactory.GetAttendanceDashboard();
            return _db.SelectDepartment();

        }


        public IEnvelope GetEmpByDptId(string _dpt)
        {
            IDBAttendanceDashboard _db = (IDBAttendanceDashboard)AttendanceDataFactory.GetAttendanceDashboard();
            return _db.SelectEmpByDptId(_dpt);
        }


        /// <summary>
        /// Department id comes first and section id second, in the same order the data call
        /// expects.
        /// </summary>
        public IEnvelope GetEmpBySecIdandDptId(string _dptId, string _secId)
        {
            IDBAttendanceDashboard _db = (IDBAttendanceDashboard)AttendanceDataFactory.GetAttendanceDashboard();
            return _db.SelectEmpBySecIdandDptId(_dptId, _secId);
        }


        /// <summary>
        /// Unlike the other queries, which take plain ids, this one forwards the caller's whole
        /// envelope unchanged.
        /// </summary>
        public IEnvelope GetAllLeaveType(IEnvelope _envelope)
        {
            IDBAttendanceDashboard _db = (IDBAttendanceDashboard)AttendanceDataFactory.GetAttendanceDashboard();
            return _db.SelectAllLeaveType(_envelope);
        }

        /// <summary>
        /// Employee id comes first and the period id is a string, unlike SelectSummaryByLoginUser,
        /// which takes it as an int.
        /// </summary>
        public IEnvelope SelectByLoginUser(string _empId, string _clpId)
        {
            IDBAttendanceDashboard _db = (IDBAttendanceDashboard)AttendanceDataFactory.GetAttendanceDashboard();
            return _db.SelectByLoginUser(_empId, _clpId);
        }

        public IEnvelope SelectSummaryByLoginUser(string _empId, int clpId)
        {
            IDBAttendanceDashboard _db = (IDBAttendanceDashboard)AttendanceDataFactory.GetAttendanceDashboard();
            return _db.SelectSummaryByLoginUser(_empId, clpId);
        }
        /// <summary>
        /// Period id comes before employee id here, the reverse of SelectByLoginUser. Both are
        /// strings, so swapping them compiles without error.
        /// </summary>
        public IEnvelope SelectAttendanceDetailByLoginUserAndClpId(string _clpid, string _empId)
        {
            IDBAttendanceDashboard _db = (IDBAttendanceDashboard)AttendanceDataFactory.GetAttendanceDashboard();
            return _db.SelectAttendanceDetailByLoginUserAndClpId(_clpid, _empId);
        }
        public IEnvelope GetTeamAttendanceOfLoginUser(string _empid, string _clpId)
        {
            IDBAttendanceDashboard _db = (IDBAttendanceDashboard)AttendanceDataFactory.GetAttendanceDashboard();
            return _db.SelectTeamAttendanceOfLoginUser(_empid,_clpId);
        }

        /// <summary>
        /// The queried employee and the login employee are passed separately, followed by
        /// department and section ids, in the order the data call expects.
        /// </summary>
        public IEnvelope GetDptAverageAttendance(string _empid, string _clpId, string loginEmployee, string _dptId, string _secId)
        {
            IDBAttendanceDashboard _db = (IDBAttendanceDashboard)AttendanceDataFactory.GetAttendanceDashboard();
            return _db.SelectDptAverageAttendance(_empid, _clpId,loginEmployee,_dptId,_secId);
        }


        #endregion

        #region IBLOperations Members

        public int Insert(IEnvelope _envelope)
        {
            throw new NotImplementedException();
        }

        public int Edit(IEnvelope _envelope)
        {
            throw new NotImplementedException();
        }

        public int Remove(IEnvelope _envelope)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// This is the only write member here that is keyed by employee and date rather than by
        /// envelope. It throws the same way as the other write members.
        /// </summary>
        public int RemoveByEmpIdAndDates(string _emp, DateTime _schdate)
        {
            throw new NotImplementedException();
        }

        public IEnvelope GetByID(IEnvelope _envelope)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The record status is never read, because the method throws before using it.
        /// </summary>
        public IEnvelope GetAll(RecordStatus _status)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
