/*
 * Business-layer front for tasks. Data calls go to the object from
 * PerformanceDataFactory.GetTaskManagement, which is cast to IDBTaskManagement for criteria
 * searches and used as ICRUDOperations for Insert, Edit and GetAll. Nothing is checked or changed
 * before delegating, and no state is kept.
 */
using TORSADEX.HR.HRIS.CORE;
using DataFactory = TORSADEX.HR.HRIS.PERFORMANCE.DATA.PerformanceDataFactory;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;

namespace TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC
{
    internal partial class TaskManagement : IBLTaskManagement
    {
        #region IBLManager Members

        public int Remove(IEnvelope _envelope)
        {
            return 0;
        }
        public IEnvelope GetByID(IEnvelope _envelope)
        {
            return null;
        }
        /// <summary>
        /// GetTaskbyCriteria and SelectTaskbyCriteria both call the same data method with the same
        /// string, so either name gives the same result.
        /// </summary>
        public IEnvelope GetTaskbyCriteria(string _cri)
        {
            IDBTaskManagement idb = (IDBTaskManagement)DataFactory.GetTaskManagement();
            return idb.SelectTaskbyCriteria(_cri);
        }

        public IEnvelope SelectTaskbyCriteria(string _cri)
        {
            IDBTaskManagement idb = (IDBTaskManagement)DataFactory.GetTaskManagement();
            return idb.SelectTaskbyCriteria(_cri);
        }

        #endregion

        public int Insert(IEnvelope _envelope)
        {
            // No cast is needed here, because the factory's return value is used directly through
            // ICRUDOperations.
            ICRUDOperations idb = DataFactory.GetTaskManagement();
            return idb.Create(_envelope);
        }

        public int Edit(IEnvelope _envelope)
        {
            ICRUDOperations idb = DataFactory.GetTaskManagement();
            return idb.Update(_envelope);
        }

        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations idb = DataFactory.GetTaskManagement();
            // Unlike the GetAll methods of the other classes in this layer, this one passes
            // _status on as given.
            return idb.SelectAll(_status);
        }
    }
}
