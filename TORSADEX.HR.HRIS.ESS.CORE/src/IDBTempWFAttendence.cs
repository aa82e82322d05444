/*
 * Extends ICRUDOperations with the data calls for temporary workflow attendance: attendance
 * queries, roster detail inserts and updates, request master writes, leave and holiday checks and
 * team lookups. Reads return envelopes, while counts, maximum ids and writes return an int.
 * IBLTempWFAttendence has a counterpart with the same parameter types for every member here except
 * Activate and Deactivate.
 */
using System;
using TORSADEX.HR.HRIS.CORE;
using System.Data.SqlClient;

namespace TORSADEX.HR.HRIS.ESS.CORE
{
    public interface IDBTempWFAttendence : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
        /// <summary>
        /// The new modifier hides any inherited member with this signature; the overload further
        /// down takes a criteria string instead of a date range.
        /// </summary>
        new IEnvelope SelectByEmpID(string _empID, DateTime _startdt, DateTime _todt);       
        IEnvelope SelectFuncTeamAttendanceByLoginUser(string _empid, string _dt);
        IEnvelope SelectAdminTeamAttendanceByLoginUser(string _empid, string _dt);
        IEnvelope SelectTeamAttendaceByDate(string _empid, string _dt);
        IEnvelope SelectTeamAttendaceByCri(string _cri);
        IEnvelope SelectAttendanceReport(string _empcode, string _cri);
        IEnvelope SelectAllEmployeesAttendance(string _dt);
        new IEnvelope SelectByEmpID(string _empID, string _cri);
        /// <summary>
        /// The period is a string but the date is a DateTime.
        /// </summary>
        IEnvelope SelectRosterAttenByEmpcodeandCri(string _empCode, string _period, DateTime _date);
        int GetMaxSNOTempWFAttendence();

        /// <summary>
        /// All three keys are strings, including the sequence number.
        /// </summary>
        IEnvelope GetTempWFAttbyCriteria(string _WfID, string _TmpID, string _SeqNO);
        IEnvelope CheckOffDays(string LvgID, string period, string date);
        IEnvelope CheckGazetedholidays(string year, string date);
        IEnvelope CheckLeaveRequestDate(string _empcode, DateTime _date);
        IEnvelope SelectLeaveType(string _empId, string _clpId);
        IEnvelope SelectEmployeeDatabyEmpID(string _emp_id);
        IEnvelope SelectLeaveInfoReport(String _empcode);

        IEnvelope SelectFunctionalToTeam(IEnvelope _envelope);
        IEnvelope SelectAdminstrativeToTeam(IEnvelope _envelope);
        int SelectMaxReqID();

        
        int InsertMaster(IEnvelope _envelope);

                
        int InsertRosterDetail(IEnvelope _envelope);
        int UpdateRosterDetail(IEnvelope _envelope);

        int UpdateMaster(IEnvelope _envelope);
                
        IEnvelope SelectFunctionalbyEmpID(string _empId);
        IEnvelope SelectAdminbyEmpID(string _empId);
        int SelectCount_Manual_Att_ReqByLoginUser(string _empId);
        IEnvelope SelectAttenReqMasterByEmpActID(string _empId);
        IEnvelope SelectAttenReqDetailByEmpActID(string _empId, int _reqId);

    }
}
