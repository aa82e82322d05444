/*
 * Applies business logic to attendance shifts. The CRUD members get the shift data handler from
 * AttendanceDataFactory as ICRUDOperations and forward the envelope. The lookup members cast the
 * same handler to IDBAttendanceShift for queries on shifts, overtime types and leave types. Insert
 * and Edit read the master record as AttendanceShiftSchema and run validate before writing.
 */
using System;

using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.ATTENDANCE.CORE;
using TORSADEX.HR.HRIS.ATTENDANCE.DATA;


namespace TORSADEX.HR.HRIS.ATTENDANCE.BUSINESSLOGIC
{
    class AttendanceShift : IBLAttendanceShift
    {
        #region IBLAttendanceShift Members

        public int Insert(IEnvelope _envelope)
        {
            ICRUDOperations _db = AttendanceDataFactory.GetAttendanceShift();
            // The cast throws InvalidCastException if the envelope's master record is not an
            // AttendanceShiftSchema.
            AttendanceShiftSchema _schema = (AttendanceShiftSchema)(_envelope.GetMaster());
            // A fresh GUID string replaces any ID the caller set, and is assigned before validate
            // runs.
            _schema.ID = Guid.NewGuid().ToString();
            validate(_schema);
            return _db.Create(_envelope);
        }

        public int Edit(IEnvelope _envelope)
        {
            ICRUDOperations _db = AttendanceDataFactory.GetAttendanceShift();
            // Unlike Insert, Edit leaves the ID as the caller sent it.
            AttendanceShiftSchema _schema = (AttendanceShiftSchema)(_envelope.GetMaster());
            
            validate(_schema);
            return _db.Update(_envelope);
        }
        public int Remove(IEnvelope _envelope)
        {
            // Remove skips both the schema cast and validate, passing the envelope to Delete as
            // given.
            ICRUDOperations _db = AttendanceDataFactory.GetAttendanceShift();
            return _db.Delete(_envelope);
        }

        public IEnvelope GetByID(IEnvelope _envelope)
        {
            ICRUDOperations _db = AttendanceDataFactory.GetAttendanceShift();
            return _db.SelectByID(_envelope);
        }

        /// <summary>
        /// The status is passed on; the data layer's SelectAll does not filter by it.
        /// </summary>
        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations _db = AttendanceDataFactory.GetAttendanceShift();
            return _db.SelectAll(_status);
        }

        public IEnvelope GetAllShift()
        {
            // This cast throws InvalidCastException if the shift data handler does not implement
            // IDBAttendanceShift.
            IDBAttendanceShift _db = (IDBAttendanceShift)AttendanceDataFactory.GetAttendanceShift();
            return _db.SelectAllShift();
        }

        public IEnvelope GetOTType()
        {
            IDBAttendanceShift _db = (IDBAttendanceShift)AttendanceDataFactory.GetAttendanceShift();
            return _db.SelectOTType();
        }
        

        public IEnvelope GetLeaveType()
        {
            IDBAttendanceShift _db = (IDBAttendanceShift)AttendanceDataFactory.GetAttendanceShift();
            return _db.SelectLeaveType();
        }

        public IEnvelope GetBySearchCri(IEnvelope _envelope)
        {
            IDBAttendanceShift _db = (IDBAttendanceShift)AttendanceDataFactory.GetAttendanceShift();
            return _db.SelectBySearchCri(_envelope);

        }

        /// <summary>
        /// Calls SelectAllShifts, a different data method from the SelectAllShift used by
        /// GetAllShift.
        /// </summary>
        public IEnvelope GetAllShifts()
        {

            IDBAttendanceShift _db = (IDBAttendanceShift)AttendanceDataFactory.GetAttendanceShift();
            return _db.SelectAllShifts();
        }

        /// <summary>
        /// Returns a plain string from the data layer rather than an envelope.
        /// </summary>
        public string GetNonWorkingShift()
        {

            IDBAttendanceShift _db = (IDBAttendanceShift)AttendanceDataFactory.GetAttendanceShift();
            return _db.SelectNonWorkingShift();
        }
        #endregion
        /// <summary>
        /// Insert and Edit call this before their data write, so any exception raised here stops
        /// that write.
        /// </summary>
        private void validate(AttendanceShiftSchema _schema)
        {
        }
    }
}
