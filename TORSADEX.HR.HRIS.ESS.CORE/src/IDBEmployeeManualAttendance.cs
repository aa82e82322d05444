/*
 * Extends ICRUDOperations with manual attendance queries, leave and holiday checks, team lookups,
 * and request master and detail operations. Reads return envelopes, while SelectMaxReqID, the
 * request count and the master writes return an int.
 */
using System;
using TORSADEX.HR.HRIS.CORE;
using System.Data.SqlClient;

namespace TORSADEX.HR.HRIS.ESS.CORE
{
    public interface IDBEmployeeManualAttendance : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
        IEnvelope SelectByEmpID(string _empID, DateTime _startdt, DateTime _todt);       
        IEnvelope SelectFuncTeamAttendanceByLoginUser(string _empid, string _dt);
        IEnvelope SelectAdminTeamAttendanceByLoginUser(string _empid, string _dt);
        IEnvelope SelectTeamAttendaceByDate(string _empid, string _dt);
        IEnvelope SelectTeamAttendaceByCri(string _cri);
        IEnvelope SelectAttendanceReport(string _empcode, string _cri);
        IEnvelope SelectAllEmployeesAttendance(string _dt);
        IEnvelope SelectByEmpID(string _empID, string _cri);

        /// <summary>
        /// Off-day and holiday checks take period, year and date as strings, while
        /// CheckLeaveRequestDate below takes a DateTime.
        /// </summary>
        IEnvelope CheckOffDays(string LvgID, string period, string date);
        IEnvelope CheckGazetedholidays(string year, string date);
        IEnvelope CheckLeaveRequestDate(string _empcode, DateTime _date);
        IEnvelope SelectLeaveType(string _empId, string _clpId);

        IEnvelope SelectEmployeeDatabyEmpID(string _emp_id);
        IEnvelope SelectLeaveInfoReport(String _empcode);
        IEnvelope SelectFunctionalToTeam(IEnvelope _envelope);
        IEnvelope SelectAdminstrativeToTeam(IEnvelope _envelope);

        int SelectMaxReqID();

        /// <summary>
        /// Master writes take the whole request in an envelope and return an int.
        /// </summary>
        int InsertMaster(IEnvelope _envelope);
        int UpdateMaster(IEnvelope _envelope);

        IEnvelope SelectFunctionalbyEmpID(string _empId);
        IEnvelope SelectAdminbyEmpID(string _empId);
        int SelectCount_Manual_Att_ReqByLoginUser(string _empId);
        IEnvelope SelectAttenReqMasterByEmpActID(string _empId);
        /// <summary>
        /// Detail rows are keyed by both employee id and the int request id, so the master request
        /// id must be known first.
        /// </summary>
        IEnvelope SelectAttenReqDetailByEmpActID(string _empId, int _reqId);

        IEnvelope GetWorkingFrom();
    }
}
