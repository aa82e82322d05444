/*
 * Passes schedule requests to the data object from PerformanceDataFactory.GetSchedule, obtained
 * afresh on every call, so the class holds no state. The standard insert, edit, remove, lookup and
 * list operations go through ICRUDOperations. Schedule-specific queries need the IDBSchedule
 * interface: lookup by criteria or by employee, employee counts and removal by schedule id.
 * Callers build the envelope, and nothing here validates its contents.
 */
using System.Linq;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.DATA;

namespace TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC
{
    public class AssessmentSchedule : IBLSchedule, IBLOperations
    {
        #region IBLOperations Top Members

        public int Insert(IEnvelope _envelope)
        {
            ICRUDOperations _cp = PerformanceDataFactory.GetSchedule();
            // The cast checks only the master's type. A master of another type throws
            // InvalidCastException before Create runs, while a null master passes on.
            ScheduleSchema _company = (ScheduleSchema)_envelope.GetMaster();
            return _cp.Create(_envelope);
        }

        public int Edit(IEnvelope _envelope)
        {
            ICRUDOperations _cp = PerformanceDataFactory.GetSchedule();
            // The same type check as in Insert runs before Update.
            ScheduleSchema _company = (ScheduleSchema)_envelope.GetMaster();
            return _cp.Update(_envelope);
        }

        public int Remove(IEnvelope _envelope)
        {
            ICRUDOperations _cp = PerformanceDataFactory.GetSchedule();
            return _cp.Delete(_envelope);
        }

        public int RemoveByScheduleId(IEnvelope _envelope)
        {
            // Remove deletes through the CRUD Delete, and this method through DeleteByScheduleId.
            // The as cast gives null if the factory object lacks IDBSchedule, and the call then
            // throws NullReferenceException.
            IDBSchedule _cp = PerformanceDataFactory.GetSchedule() as IDBSchedule;
            return _cp.DeleteByScheduleId(_envelope);
        }

        public IEnvelope GetByID(IEnvelope _envelope)
        {
            ICRUDOperations _cp = PerformanceDataFactory.GetSchedule();
            return _cp.SelectByID(_envelope);
        }

        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations _cp = PerformanceDataFactory.GetSchedule();
            return _cp.SelectAll(RecordStatus.All);
        }

        #endregion

        public IEnvelope GetScheduleData(IEnvelope _envelope)
        {
            IDBSchedule _cp = PerformanceDataFactory.GetSchedule() as IDBSchedule;
            return _cp.GetScheduleData(_envelope);
        }
        public IEnvelope GetScheduleByCriteria(IEnvelope _envelope)
        {
            IDBSchedule _cp = PerformanceDataFactory.GetSchedule() as IDBSchedule;
            return _cp.GetScheduleByCriteria(_envelope);
        }

        public int GetMaxId()
        {
            IDBSchedule _cp = PerformanceDataFactory.GetSchedule() as IDBSchedule;
            return _cp.GetMaxId();
        }

        public int GetEmpCountInSchedule(IEnvelope _envelope)
        {
            IDBSchedule _cp = PerformanceDataFactory.GetSchedule() as IDBSchedule;
            return _cp.GetEmpCountInSchedule(_envelope);
        }

        /// <summary>
        /// The arguments are forwarded in the same order, with no range or null checks on the ids
        /// or _empId.
        /// </summary>
        public IEnvelope GetScheduleByEmpId(int _planId, int _stageId, int _year, string _empId)
        {
            IDBSchedule _cp = PerformanceDataFactory.GetSchedule() as IDBSchedule;
            return _cp.GetScheduleByEmpId(_planId, _stageId, _year, _empId);
        }

        public IEnvelope GetAllEmpWithDept()
        {
           
            IDBSchedule _cp = PerformanceDataFactory.GetSchedule() as IDBSchedule;
            return _cp.GetAllEmpWithDept();
        }
    }
}
