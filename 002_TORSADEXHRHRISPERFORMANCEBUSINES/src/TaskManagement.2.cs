using TORSADEX.HR.HRIS.CORE;
using DataFactory = TORSADEX.HR.HRIS.PERFORMANCE.DATA.PerformanceDataFactory;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;

namespace TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC
{
    internal partial class TaskManagement
    {
        public int Insert(IEnvelope _envelope)
        {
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
            return idb.SelectAll(_status);
        }
    }
}
