/*
 * Passes HR action requests to the data layer without any validation of its own. Each method asks
 * PerformanceDataFactory for a new HR action data object and uses it through IDBHRAction. Together
 * they cover the base create, update, read and list operations, plus lookups of action types, of
 * actions by id or employee, and a compensation check by criteria.
 */
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.DATA;

namespace TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC
{
    class HRAction : IBLHRAction
    {
        #region IBLOperations Members

        public int Insert(IEnvelope _envelope)
        {
            // Because of the as cast, a data object that does not implement IDBHRAction becomes
            // null, and the call then throws NullReferenceException.
            IDBHRAction _assessmentproposecomp = PerformanceDataFactory.GetHRAction() as IDBHRAction;
            return _assessmentproposecomp.Create(_envelope);
        }

        public int Edit(IEnvelope _envelope)
        {
            IDBHRAction _assessmentproposecomp = PerformanceDataFactory.GetHRAction() as IDBHRAction;
            return _assessmentproposecomp.Update(_envelope);
        }

        public int Remove(IEnvelope _envelope)
        {
            // Deletion is not sent to the data layer. It returns 0 and no record changes.
            return 0;
        }

        public IEnvelope GetByID(IEnvelope _envelope)
        {
            IDBHRAction _assessmentproposecomp = PerformanceDataFactory.GetHRAction() as IDBHRAction;
            return _assessmentproposecomp.SelectByID(_envelope);

        }

        public IEnvelope GetAll(RecordStatus _status)
        {
            IDBHRAction _assessmentproposecomp = PerformanceDataFactory.GetHRAction() as IDBHRAction;
            // The requested status is ignored in favour of RecordStatus.All.
            return _assessmentproposecomp.SelectAll(RecordStatus.All);
        }

        #endregion

        public IEnvelope GetAllActionTypes()
        {
            IDBHRAction _HRaction = PerformanceDataFactory.GetHRAction() as IDBHRAction;
            return _HRaction.GetAllActionTypes();
        }

        public IEnvelope GetActionById(IEnvelope _envelope)
        {
            IDBHRAction _HRaction = PerformanceDataFactory.GetHRAction() as IDBHRAction;
            return _HRaction.GetActionById(_envelope);
        }

        public IEnvelope GetActionTypeById(IEnvelope _envelope)
        {
            IDBHRAction _HRaction = PerformanceDataFactory.GetHRAction() as IDBHRAction;
            return _HRaction.GetActionTypeById(_envelope);
        }

        public IEnvelope GetActionByEmployee(IEnvelope _envelope)
        {
            IDBHRAction _HRaction = PerformanceDataFactory.GetHRAction() as IDBHRAction;
            return _HRaction.GetActionByEmployee(_envelope);
        }

        /// <summary>
        /// The data layer returns the result as an envelope, not as a boolean.
        /// </summary>
        public IEnvelope CheckCompensationByCri(IEnvelope _envelope)
        {
            IDBHRAction _HRaction = PerformanceDataFactory.GetHRAction() as IDBHRAction;
            return _HRaction.CheckCompensationByCri(_envelope);
        }
    }
}
