/*
 * Declares the self-service attendance contract on IBLOperations. Besides
 * SelectMyAttendanceByLoginUser, it repeats the twelve members of IBLAttendanceSchedule from
 * GetNextMaxIdNumber to GetLeaveTypeByEmpId, with identical signatures and order. The two
 * interfaces are unrelated, so a change to one of these signatures has to be made in both to keep
 * them matching.
 */
using System;
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.ATTENDANCE.CORE
{
   public interface IBLMyAttendance:IBLOperations
    {
        IEnvelope SelectMyAttendanceByLoginUser(string _empid, string _dt);


        int GetNextMaxIdNumber();
        int InsertAttendanceSchedule(IEnvelope _envelope);
        int RemoveByEmpIdAndDates(string _emp, DateTime _schdate);
        IEnvelope GetByEmpID(string _empId, string _cri);
        IEnvelope GetFuncTeamAttendanceByLoginUser(string _empId, string _dt);
        IEnvelope GetAdminTeamAttendanceByLoginUser(string _empId, string _dt);
        IEnvelope GetTeamAttendaceByDate(string _empId, string _dt);
        IEnvelope GetTeamAttendaceByCri(string _cri);
        IEnvelope GetAttendanceReport(string _cri);
        IEnvelope GetAllEmployeesAttendance(string _dt);
        int EditTeamManualAttendance(IEnvelope _envelope);
        IEnvelope GetLeaveTypeByEmpId(string _emp);
    }
}
