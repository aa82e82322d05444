/*
 * Forwards schedule detail operations to a data object from
 * PerformanceDataFactory.GetScheduleDetail, a new one on every call. Create, update, delete and
 * select go through ICRUDOperations. The max ID, status update, assessee e-mail selection,
 * bell-curve date and minimum stage lookups cast the same object to IDBScheduleDetail. Insert and
 * Edit first cast the envelope master to ScheduleSchemaDetail, the only check made here.
 */
using System.Linq;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.DATA;
namespace TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC
{
    public class AssessmentScheduleDetail : IBLScheduleDetail
    {
        #region Operation

        public int Insert(IEnvelope _envelope)
        {
            ICRUDOperations _dalObject;
            _dalObject = PerformanceDataFactory.GetScheduleDetail();

            // The direct cast throws InvalidCastException before any write when the master is of
            // another type; a null master passes the cast.
            ScheduleSchemaDetail dataMaster = (ScheduleSchemaDetail)_envelope.GetMaster();

            return _dalObject.Create(_envelope);
        }

        public int Edit(IEnvelope _envelope)
        {
            ICRUDOperations _dalObject;
            _dalObject = PerformanceDataFactory.GetScheduleDetail();

            ScheduleSchemaDetail scheduleData = (ScheduleSchemaDetail)_envelope.GetMaster();
            return _dalObject.Update(_envelope);
        }

        public int Remove(IEnvelope _envelope)
        {
            ICRUDOperations _dalObject;
            _dalObject = PerformanceDataFactory.GetScheduleDetail();
            return _dalObject.Delete(_envelope);
        }

        public IEnvelope GetByID(IEnvelope _envelope)
        {
            ICRUDOperations _dalObject;
            _dalObject = PerformanceDataFactory.GetScheduleDetail();
            return _dalObject.SelectByID(_envelope);
        }

        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations _dalObject;
            _dalObject = PerformanceDataFactory.GetScheduleDetail();
            // Always selects Active records, because _status is not passed on to the data layer.
            return _dalObject.SelectAll(RecordStatus.Active);
        }

        public int GetMaxId()
        {
            // Getting the max id from the schedule detail table
            IDBScheduleDetail objIDB = PerformanceDataFactory.GetScheduleDetail() as IDBScheduleDetail;
            return objIDB.GetMaxId();
        }

        public int UpdateStatus(IEnvelope _envelope)
        {
            // The as cast gives null if the data object lacks IDBScheduleDetail, and the call then
            // throws NullReferenceException; the same holds for the methods below that use as.
            IDBScheduleDetail objIDB = PerformanceDataFactory.GetScheduleDetail()as IDBScheduleDetail;
            return objIDB.UpdateStatus(_envelope);
        }

        public int SelectAssesseToSendEmail(IEnvelope _envelope)
        {
            IDBScheduleDetail objIDB = PerformanceDataFactory.GetScheduleDetail()as IDBScheduleDetail;
            return objIDB.SelectAssesseToSendEmail(_envelope);
        }
        public IEnvelope SelectSCHDateforBellCurvebyPlnstgid(string _plstgID)
        {
            IDBScheduleDetail objIDB = PerformanceDataFactory.GetScheduleDetail() as IDBScheduleDetail;
            return objIDB.SelectSCHDateforBellCurvebyPlnstgid(_plstgID);
        }

        public IEnvelope SelectMinPlnstgidbyPlnid(string _plnID)
        {
            IDBScheduleDetail objIDB = PerformanceDataFactory.GetScheduleDetail() as IDBScheduleDetail;
            return objIDB.SelectMinPlnstgidbyPlnid(_plnID);
        }
        #endregion
    }
}
