/*
 * Declares attendance queries on top of IBLOperations. Every member returns an IEnvelope, and the
 * inputs are strings, a DateTime range or an envelope.
 */
using System;

using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.ESS.CORE
{
    public interface IBLEmployeeAttendance : IBLOperations
    {
        /// <summary>
        /// Overloaded with GetByEmpID(string, string) below. Passing DateTime bounds selects this
        /// range form, and passing a criteria string selects the other.
        /// </summary>
        IEnvelope GetByEmpID(string _empId, DateTime _startdt, DateTime _todt);
        IEnvelope GetFuncTeamAttendanceByLoginUser(string _empId, string _dt);
        IEnvelope GetAdminTeamAttendanceByLoginUser(string _empId, string _dt);
        IEnvelope GetTeamAttendaceByDate(string _empId, string _dt);
        IEnvelope GetTeamAttendaceByCri(string _cri);
        IEnvelope GetAttendanceReport(string _cri);
        IEnvelope GetAllEmployeesAttendance(string _dt);
        IEnvelope GetByEmpID(string _empId, string _cri);
        IEnvelope GetRosterAttenByEmpcodeandPeriod(string _empCode, string _period);
        IEnvelope GetRosterAttenByEmpcodeandCri(string _empCode, string _cri);
        IEnvelope GetFunctionalToTeam(IEnvelope _envelope);
        IEnvelope GetAdminstrativeToTeam(IEnvelope _envelope);
    }
}
