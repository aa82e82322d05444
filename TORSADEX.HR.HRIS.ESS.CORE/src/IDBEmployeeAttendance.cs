/*
 * Extends ICRUDOperations with Activate, Deactivate and attendance queries by employee, team, date
 * and criteria, and each query returns an envelope. Both SelectByEmpID overloads are declared with
 * new, which hides any inherited SelectByEmpID. Passing a DateTime range or a criteria string
 * decides which overload runs.
 */
using System;
using TORSADEX.HR.HRIS.CORE;
using System.Data.SqlClient;

namespace TORSADEX.HR.HRIS.ESS.CORE
{
    public interface IDBEmployeeAttendance : ICRUDOperations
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
        /// <summary>
        /// The period and criteria roster lookups both take the employee code first and differ only
        /// in the second string.
        /// </summary>
        IEnvelope SelectRosterAttenByEmpcodeandPeriod(string _empCode, string _period);
        IEnvelope SelectRosterAttenByEmpcodeandCri(string _empCode, string _cri);

        IEnvelope SelectFunctionalToTeam(IEnvelope _envelope);
        IEnvelope SelectAdminstrativeToTeam(IEnvelope _envelope);
    }
}
