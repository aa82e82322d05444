/*
 * Adds to IBLOperations the calls for temporary workflow attendance, manual attendance requests,
 * rosters, team lookups and leave and holiday checks. Reads return an IEnvelope, while counts,
 * maximum ids and writes return an int. Each member has a counterpart with the same parameter
 * types in IDBTempWFAttendence. The names there use Select in place of Get, and UpdateMaster in
 * place of EditMaster.
 */
using System;
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.ESS.CORE
{
    public interface IBLTempWFAttendence : IBLOperations
    {
        /// <summary>
        /// Overload is picked by argument types: this one takes a DateTime range, and the
        /// GetByEmpID further down takes a single criteria string.
        /// </summary>
        IEnvelope GetByEmpID(string _empId, DateTime _startdt, DateTime _todt);       
        /// <summary>
        /// The date is passed as a string, not a DateTime, here and in the two team lookups that
        /// follow.
        /// </summary>
        IEnvelope GetFuncTeamAttendanceByLoginUser( string _empId,string _dt);
        IEnvelope GetAdminTeamAttendanceByLoginUser(string _empId, string _dt);
        IEnvelope GetTeamAttendaceByDate(string _empId, string _dt);
        IEnvelope GetTeamAttendaceByCri(string _cri);
        IEnvelope GetAttendanceReport(string _empcode,string _Datecri);
        IEnvelope GetAllEmployeesAttendance(string _dt);
        IEnvelope GetByEmpID(string _empId, string _cri);
        /// <summary>
        /// Mixes types: the period is a string but the date is a DateTime.
        /// </summary>
        IEnvelope SelectRosterAttenByEmpcodeandCri(string _empCode, string _period, DateTime _date);
        int GetMaxSNOTempWFAttendence();

        IEnvelope GetTempWFAttbyCriteria(string _WfID, string _TmpID,string _SeqNO);
        IEnvelope CheckOffDays(string LvgID, string period, string date);
        IEnvelope CheckGazetedholidays(string year, string date);
        IEnvelope CheckLeaveRequestDate( string _empcode, DateTime _date);
        IEnvelope GetLeaveType(string _empId, string _clpId);

        IEnvelope GetEmployeeDatabyEmpID(string _empId);
        IEnvelope SelectLeaveInfoReport(String _empcode);
        IEnvelope GetFunctionalToTeam(IEnvelope _envelope);
        IEnvelope GetAdminstrativeToTeam(IEnvelope _envelope);

        int GetMaxReqID();

        /// <summary>
        /// Writes take the whole record in an envelope and return an int instead of an envelope.
        /// </summary>
        int InsertMaster(IEnvelope _envelope);
        int UpdateRosterDetail(IEnvelope _envelope);
        int InsertRosterDetail(IEnvelope _envelope);
        int EditMaster(IEnvelope _envelope);

        IEnvelope GetFunctionalbyEmpID(string _empId);
        IEnvelope GetAdminbyEmpID(string _empId);
        int GetCount_Manual_Att_ReqByLoginUser(string _empId);
        IEnvelope GetAttenReqMasterByEmpActID(string _empId);
        /// <summary>
        /// Detail rows are addressed by employee id plus an int request id, so the caller needs the
        /// request id from the master first.
        /// </summary>
        IEnvelope GetAttenReqDetailByEmpActID(string _empId, int _reqId);
    }
}
