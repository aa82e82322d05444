/*
 * Extends ICRUDOperations for leave detail records with attendance-style queries, off-day and
 * period lookups, leave checks and deletes. Both SelectByEmpID overloads are declared with new.
 * The two check_leave_Form_detail overloads differ only by the extra DateTime _StartingDateFrom,
 * and check_leave_Form_details also takes a leave type.
 */
using System;
using System.Linq;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.ESS.CORE.Interfaces;

namespace TORSADEX.HR.HRIS.ESS.CORE
{
    public interface IDBLeaveDetail : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
        new IEnvelope SelectByEmpID(string _empID, DateTime _startdt, DateTime _todt);       
        IEnvelope SelectFuncTeamAttendanceByLoginUser(string _empid, string _dt);
        IEnvelope SelectAdminTeamAttendanceByLoginUser(string _empid, string _dt);
        IEnvelope SelectTeamAttendaceByDate(string _empid, string _dt);
        IEnvelope SelectTeamAttendaceByCri(string _cri);
        IEnvelope SelectAttendanceReport(string _cri);
        IEnvelope SelectAllEmployeesAttendance(string _dt);
        new IEnvelope SelectByEmpID(string _empID, string _cri);
        IEnvelope CheckOffDays(string period, string date);
        /// <summary>
        /// Period and year are strings, and the leave type narrows the check; DeleteLeaveDetails
        /// takes these same four keys.
        /// </summary>
        IEnvelope check_leave_detail(string _empcode, string _period, string _year,string _leavetype);
        IEnvelope check_leave_Form_detail(string _empcode, DateTime startDate, DateTime EndDate);
        IEnvelope check_leave_Form_detail(string _empcode, DateTime startDate, DateTime EndDate, DateTime _StartingDateFrom);
        IEnvelope check_leave_Form_details(string _empcode, string _leavetype, DateTime startDate, DateTime EndDate, DateTime _StartingDateFrom);

        /// <summary>
        /// These are for deleting specific data from Leave Detail data table.
        /// </summary>
        int DeleteLeaveDetail(string _empcode, string _period,string _year);
        /// <summary>
        /// Takes the same keys as DeleteLeaveDetail plus a leave type, which limits the delete to
        /// one leave type.
        /// </summary>
        int DeleteLeaveDetails(string _empcode, string _period, string _year, string _leavetype);

        IEnvelope GetPeriodforleave(string period);
    }
}
