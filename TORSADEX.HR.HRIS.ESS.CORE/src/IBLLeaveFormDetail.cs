/*
 * Declares leave form detail members on top of IBLOperations. Queries return IEnvelope, the delete
 * returns int and the form-detail check returns bool.
 */
using System;

using TORSADEX.HR.HRIS.CORE;
namespace TORSADEX.HR.HRIS.ESS.CORE
{
    public interface IBLLeaveFormDetail : IBLOperations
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
        /// <summary>
        /// Takes two DateTime pairs, applied from/to and sanctioned from/to, and answers with a
        /// bool rather than an envelope.
        /// </summary>
        bool check_leave_form_detail(string _empcode, DateTime LFD_DATEAPPLIED_FROM, DateTime LFD_DATEAPPLIED_TO, DateTime LFD_DATESANCTIONED_FROM, DateTime LFD_DATESANCTIONED_TO);
        /// <summary>
        /// Takes one DateTime, not a range like the check above.
        /// </summary>
        int DeleteLeaveFormDetail(string _empcode, DateTime Date);
    }
}
