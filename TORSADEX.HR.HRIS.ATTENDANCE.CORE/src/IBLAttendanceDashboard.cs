/*
 * Declares the attendance dashboard contract on top of IBLOperations, and every query returns its
 * result wrapped in an IEnvelope. Most methods take ids as plain arguments, while GetAllLeaveType
 * takes an envelope.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.ATTENDANCE.CORE
{
    public interface IBLAttendanceDashboard:IBLOperations
    {
        IEnvelope GetTeamAttendanceOfLoginUser(string _empId, string _clpId);
        /// <summary>
        /// The period id is an int here and in SelectSummaryByLoginUser, but a string in the other
        /// methods.
        /// </summary>
        IEnvelope SelectAttendanceSummary(string _empId, int _clpid);
        IEnvelope GetPeriodsByCurrentYear();
        IEnvelope GetAttendanceDetailByClpIdAndEmpId(string _clpid,string _empid,string Leavetype);
        IEnvelope SelectDepartment();
        IEnvelope GetEmpByDptId(string _dpt);
        IEnvelope GetDptAverageAttendance(string _empid,string _clpId,string loginEmployee,string _dptId, string _secId);
        IEnvelope GetEmpBySecIdandDptId(string _dptId,string _secId);
        IEnvelope GetAllLeaveType(IEnvelope _envelope);
 
        #region Login Employee

        IEnvelope SelectByLoginUser(string _empId,string _clpId);
        IEnvelope SelectSummaryByLoginUser(string _empId,int _clpId);
        IEnvelope SelectAttendanceDetailByLoginUserAndClpId(string _clpid, string _empId);

        #endregion
    }
}
