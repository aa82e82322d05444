/*
 * Business-layer wrapper for plan employee grades. Each create, update, delete and select call
 * gets a new data object from PerformanceDataFactory.GetPlanEmpGrade, passes the caller's envelope
 * through unchanged and returns the data layer's result, with no checks of its own.
 */
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.DATA;
namespace TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC
{
    public class AssessmentPlanEmpGrade : IBLAssessmentPlanEmpGrade
    {
        #region IBLOperations Members

        public int Insert(IEnvelope _envelope)
        {
            ICRUDOperations _dalObject;
            _dalObject = PerformanceDataFactory.GetPlanEmpGrade();
            return _dalObject.Create(_envelope);
        }

        public int Edit(IEnvelope _envelope)
        {
            ICRUDOperations _dalObject;
            _dalObject = PerformanceDataFactory.GetPlanEmpGrade();
            return _dalObject.Update(_envelope);
        }

        public int Remove(IEnvelope _envelope)
        {
            ICRUDOperations _dalObject;
            _dalObject = PerformanceDataFactory.GetPlanEmpGrade();
            return _dalObject.Delete(_envelope);
        }

        public IEnvelope GetByID(IEnvelope _envelope)
        {
            ICRUDOperations _dalObject;
            _dalObject = PerformanceDataFactory.GetPlanEmpGrade();
            return _dalObject.SelectByID(_envelope);
        }

        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations _dalObject;
            _dalObject = PerformanceDataFactory.GetPlanEmpGrade();
            // Always selects Active records, because the _status argument is not passed on;
            // callers get the same rows whatever status they ask for.
            return _dalObject.SelectAll(RecordStatus.Active);
        }

        #endregion
    }
}
