/*
 * Declares manual attendance members on top of IBLOperations. Lookups and checks return IEnvelope,
 * while GetMaxReqID, InsertMaster, EditMaster and GetCount_Manual_Att_ReqByLoginUser return int.
 * The request members pair up: GetAttenReqMasterByEmpActID takes only an employee id, and
 * GetAttenReqDetailByEmpActID adds an int request id.
 */
using System;


using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.ESS.CORE
{
    public interface IBLEmployeeManualAttendance : IBLOperations
    {

        /// <summary>
        /// Has the same two GetByEmpID overloads as IBLEmployeeAttendance, chosen by whether the
        /// second argument is a DateTime or a string.
        /// </summary>
        IEnvelope GetByEmpID(string _empId, DateTime _startdt, DateTime _todt);
        IEnvelope GetFuncTeamAttendanceByLoginUser(string _empId, string _dt);
        IEnvelope GetAdminTeamAttendanceByLoginUser(string _empId, string _dt);
        IEnvelope GetTeamAttendaceByDate(string _empId, string _dt);
        IEnvelope GetTeamAttendaceByCri(string _cri);
        IEnvelope GetAttendanceReport(string _empcode, string _Datecri);
        IEnvelope GetAllEmployeesAttendance(string _dt);
        IEnvelope GetByEmpID(string _empId, string _cri);
        IEnvelope CheckOffDays(string LvgID, string period, string date);
        IEnvelope CheckGazetedholidays(string year, string date);
        /// <summary>
        /// Unlike the neighbouring checks, which take the date as a string, this one takes a
        /// DateTime.
        /// </summary>
        IEnvelope CheckLeaveRequestDate(string _empcode, DateTime _date);
        IEnvelope GetLeaveType(string _empId, string _clpId);
        IEnvelope GetEmployeeDatabyEmpID(string _empId);
        IEnvelope SelectLeaveInfoReport(string _empcode);
        IEnvelope GetFunctionalToTeam(IEnvelope _envelope);
        IEnvelope GetAdminstrativeToTeam(IEnvelope _envelope);

        int GetMaxReqID();
        int InsertMaster(IEnvelope _envelope);
        int EditMaster(IEnvelope _envelope);
        IEnvelope GetFunctionalbyEmpID(string _empId);
        IEnvelope GetAdminbyEmpID(string _empId);

        int GetCount_Manual_Att_ReqByLoginUser(string _empId);

        IEnvelope GetAttenReqMasterByEmpActID(string _empId);
        IEnvelope GetAttenReqDetailByEmpActID(string _empId, int _reqId);
        IEnvelope GetWorkingFrom();
    }
}
