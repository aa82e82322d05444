/*
 * Extends ICRUDOperations for leave form records and repeats the attendance-style queries and
 * CheckOffDays of IDBLeaveDetail. It adds a bool check over applied and sanctioned date ranges and
 * a delete keyed by employee code and a single date.
 */
using System;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.ESS.CORE.Interfaces;

namespace TORSADEX.HR.HRIS.ESS.CORE
{
    public interface IDBLeaveFormDetail : ICRUDOperations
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
        IEnvelope CheckOffDays(string period, string date);
        /// <summary>
        /// Returns a bool instead of an envelope and takes separate from and to bounds for the
        /// applied range and the sanctioned range.
        /// </summary>
        bool check_leave_form_detail(string _empcode, DateTime LFD_DATEAPPLIED_FROM, DateTime LFD_DATEAPPLIED_TO, DateTime LFD_DATESANCTIONED_FROM, DateTime LFD_DATESANCTIONED_TO);
        /// <summary>
        /// This is for deleting the leave form when deleting individual leaves.
        /// </summary>
        int DeleteLeaveFormDetail(string _empcode, DateTime Date);
        
    }
}
