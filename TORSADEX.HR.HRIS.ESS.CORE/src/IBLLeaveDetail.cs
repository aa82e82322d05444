/*
 * Declares leave detail members on top of IBLOperations. Queries return IEnvelope and the two
 * delete members return int. Several names are overloaded, so the argument types pick the member.
 */
using System;

using TORSADEX.HR.HRIS.CORE;
namespace TORSADEX.HR.HRIS.ESS.CORE
{
    public interface IBLLeaveDetail : IBLOperations
    {
        IEnvelope GetByEmpID(string _empId, DateTime _startdt, DateTime _todt);
        IEnvelope GetFuncTeamAttendanceByLoginUser(string _empId, string _dt);
        IEnvelope GetAdminTeamAttendanceByLoginUser(string _empId, string _dt);
        IEnvelope GetTeamAttendaceByDate(string _empId, string _dt);
        IEnvelope GetTeamAttendaceByCri(string _cri);
        IEnvelope GetAttendanceReport(string _cri);
        IEnvelope GetAllEmployeesAttendance(string _dt);
        IEnvelope GetByEmpID(string _empId, string _cri);
        IEnvelope CheckOffDays(string period, string date);
        IEnvelope check_leave_detail(string _empcode, string _period, string _year, string _leavetype);
        /// <summary>
        /// Overloaded: this form takes a start and end DateTime, and the next adds a fourth
        /// DateTime, _StartingDateFrom.
        /// </summary>
        IEnvelope check_leave_Form_detail(string _empcode, DateTime startDate, DateTime EndDate);
        IEnvelope check_leave_Form_detail(string _empcode, DateTime startDate, DateTime EndDate, DateTime _StartingDateFrom);
        /// <summary>
        /// Differs from the four-DateTime check_leave_Form_detail by the added _leavetype string
        /// and the trailing s in its name.
        /// </summary>
        IEnvelope check_leave_Form_details(string _empcode, string _leavetype, DateTime startDate, DateTime EndDate, DateTime _StartingDateFrom);
        int DeleteLeaveDetail(string _empcode, string _period, string _year);
        /// <summary>
        /// Takes the same three strings as DeleteLeaveDetail, plus _leavetype.
        /// </summary>
        int DeleteLeaveDetails(string _empcode, string _period, string _year, string _leavetype);
        IEnvelope GetPeriodforleave(string period);
    }
}
