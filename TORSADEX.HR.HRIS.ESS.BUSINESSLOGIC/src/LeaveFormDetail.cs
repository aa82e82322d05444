/*
 * Forwards leave-form-detail operations from the business layer to the data layer. Each
 * implemented method asks EssDataFactory.GetLeaveFormDetail for a data object on every call,
 * passes its arguments through unchanged and returns the data layer's result. Create and update
 * use the generic ICRUDOperations view of that object, while the extra queries cast it to
 * IDBLeaveFormDetail, so the factory's object must implement both. The class keeps no fields, so
 * its calls need no particular order. Remove, GetByID and GetAll are not supported and throw.
 */
using System;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.ADMIN.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.HRIS.ESS.CORE.Interfaces;
using TORSADEX.HR.HRIS.ESS.DATA;
namespace TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC
{
    class LeaveFormDetail : IBLLeaveFormDetail
    {
        #region IBLLeaveFormDetail Members
        public int Insert(IEnvelope _envelope)
        {
            ICRUDOperations db = EssDataFactory.GetLeaveFormDetail();
            // The cast throws InvalidCastException before anything is written when the envelope's
            // master record is not a LeaveFormDetailSchema, so it works as a type check ahead of
            // Create.
            LeaveFormDetailSchema S = (LeaveFormDetailSchema)_envelope.GetMaster();
            return db.Create(_envelope);
        }
        public int Edit(IEnvelope _envelope)
        {
            ICRUDOperations db = EssDataFactory.GetLeaveFormDetail();
            // Edit applies the same master-type check as Insert before the update reaches the
            // database.
            LeaveFormDetailSchema S = (LeaveFormDetailSchema)_envelope.GetMaster();
            return db.Update(_envelope);
        }

        public int Remove(IEnvelope _envelope)
        {
            // Deletion by envelope is not offered; DeleteLeaveFormDetail below deletes by employee
            // code and date instead.
            throw new NotSupportedException();
        }

        public IEnvelope GetByID(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        public IEnvelope GetAll(RecordStatus _status)
        {
            throw new NotSupportedException();
        }
        public bool check_leave_form_detail(string _empcode,DateTime LFD_DATEAPPLIED_FROM, DateTime LFD_DATEAPPLIED_TO, DateTime LFD_DATESANCTIONED_FROM, DateTime LFD_DATESANCTIONED_TO)
        {
            // The bool comes straight from the data layer, and no date checks are made here, so
            // the ordering of each from/to pair is left to the caller and the query.
            IDBLeaveFormDetail db = (IDBLeaveFormDetail)EssDataFactory.GetLeaveFormDetail();
            return db.check_leave_form_detail(_empcode, LFD_DATEAPPLIED_FROM, LFD_DATEAPPLIED_TO, LFD_DATESANCTIONED_FROM,LFD_DATESANCTIONED_TO);
        }
        public int DeleteLeaveFormDetail(string _empcode, DateTime Date)
        {
            IDBLeaveFormDetail db = (IDBLeaveFormDetail)EssDataFactory.GetLeaveFormDetail();
            return db.DeleteLeaveFormDetail(_empcode, Date);
        }
        #endregion
        #region Validation
        /// <summary>
        /// This overload takes a date range; the string overload below passes a criterion string to
        /// the data layer instead.
        /// </summary>
        public IEnvelope GetByEmpID(string _empId,DateTime _startdt, DateTime _todt)
        {
            IDBLeaveFormDetail db = (IDBLeaveFormDetail)EssDataFactory.GetLeaveFormDetail();
            return db.SelectByEmpID(_empId, _startdt, _todt);
        }
        public IEnvelope GetByEmpID(string _empId,string _cri)
        {
            IDBLeaveFormDetail db = (IDBLeaveFormDetail)EssDataFactory.GetLeaveFormDetail();
            return db.SelectByEmpID(_empId,_cri);
        }
        public IEnvelope CheckOffDays(string period, string date)
        {
            IDBLeaveFormDetail db = (IDBLeaveFormDetail)EssDataFactory.GetLeaveFormDetail();
            return db.CheckOffDays(period, date);
        }
        public IEnvelope GetFuncTeamAttendanceByLoginUser(string _empId, string _dt)
        {
            IDBLeaveFormDetail db = (IDBLeaveFormDetail)EssDataFactory.GetLeaveFormDetail();
            return db.SelectFuncTeamAttendanceByLoginUser(_empId, _dt);
        }
        public IEnvelope GetAdminTeamAttendanceByLoginUser(string _empId, string _dt)
        {
            IDBLeaveFormDetail db = (IDBLeaveFormDetail)EssDataFactory.GetLeaveFormDetail();
            return db.SelectAdminTeamAttendanceByLoginUser(_empId, _dt);
        }
        public IEnvelope GetTeamAttendaceByDate(string _empId, string _dt)
        {
            IDBLeaveFormDetail db = (IDBLeaveFormDetail)EssDataFactory.GetLeaveFormDetail();
            return db.SelectTeamAttendaceByDate(_empId, _dt);
        }
        public IEnvelope GetTeamAttendaceByCri(string _cri)
        {
            IDBLeaveFormDetail db = (IDBLeaveFormDetail)EssDataFactory.GetLeaveFormDetail();
            return db.SelectTeamAttendaceByCri(_cri);
        }
        public IEnvelope GetAttendanceReport(string _cri)
        {
            IDBLeaveFormDetail db = (IDBLeaveFormDetail)EssDataFactory.GetLeaveFormDetail();
            return db.SelectAttendanceReport(_cri);
        }
        public IEnvelope GetAllEmployeesAttendance(string _dt)
        {
            IDBLeaveFormDetail db = (IDBLeaveFormDetail)EssDataFactory.GetLeaveFormDetail();
            return db.SelectAllEmployeesAttendance(_dt);
        }
        #endregion
    }
}
