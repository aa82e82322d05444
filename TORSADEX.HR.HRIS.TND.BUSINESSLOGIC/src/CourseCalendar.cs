/*
 * Applies course calendar business rules and hands each operation to the data object returned by
 * TndDataFactory.GetCourseCalendar. Every method asks the factory again instead of keeping a
 * field, so the class holds no state between calls. Insert and Edit both run Validate on the
 * envelope's master, which must be a CourseCalendarSchema, and Validate throws a plain Exception
 * with a user-facing message at the first failed check. The other methods pass their input
 * straight through, and the calendar-specific queries reach the data layer by casting the factory
 * result to IDBCourseCalendar.
 */
using System;
using System.Transactions;

using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.TND.CORE;
using TORSADEX.HR.HRIS.TND.DATA;

namespace TORSADEX.HR.HRIS.TND.BUSINESSLOGIC
{
    class CourseCalendar : IBLCourseCalendar
    {
        /// <summary>
        /// Validation runs before the new GUID is written to CalenderID, so a rejected schema keeps
        /// whatever ID it arrived with; on success the result of Create is returned.
        /// </summary>
        public int Insert(IEnvelope _envelope)
        {
            ICRUDOperations dbOperations = TndDataFactory.GetCourseCalendar();
            CourseCalendarSchema schema = (CourseCalendarSchema)_envelope.GetMaster();

          
            Validate(schema);
            

            schema.CalenderID = System.Guid.NewGuid().ToString();
           

            return dbOperations.Create(_envelope);

        }

        /// <summary>
        /// Validates the same way as Insert but leaves CalenderID as supplied, so the envelope must
        /// already carry the identity of the record to update.
        /// </summary>
        public int Edit(IEnvelope _envelope)
        {
            ICRUDOperations dbOperations = TndDataFactory.GetCourseCalendar();
            CourseCalendarSchema schema = (CourseCalendarSchema)_envelope.GetMaster();

            Validate(schema);

            return dbOperations.Update(_envelope);
        }

        public int Remove(IEnvelope _envelope)
        {
            ICRUDOperations dbOperations = TndDataFactory.GetCourseCalendar();
            return dbOperations.Delete(_envelope);
        }

        public IEnvelope GetByID(IEnvelope _envelope)
        {
            ICRUDOperations dbOperations = TndDataFactory.GetCourseCalendar();
            return dbOperations.SelectByID(_envelope);
        }

        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations dbOperations = TndDataFactory.GetCourseCalendar();
            // The status argument is ignored; every record is requested with RecordStatus.All.
            return dbOperations.SelectAll(RecordStatus.All);
        }

       

        /// <summary>
        /// Each query below casts the factory object to IDBCourseCalendar; if that object did not
        /// implement the interface, the cast would throw InvalidCastException before any query ran.
        /// </summary>
        public IEnvelope GetCourseCalendarByID(IEnvelope _envelope)
        {
            IDBCourseCalendar objIDBOperations = (IDBCourseCalendar)TndDataFactory.GetCourseCalendar();
            return objIDBOperations.SelectCourseCalendarByID(_envelope);
        }

        public IEnvelope GetCourseNominationByCourseID(IEnvelope _envelope)
        {
            IDBCourseCalendar objIDBOperations = (IDBCourseCalendar)TndDataFactory.GetCourseCalendar();
            return objIDBOperations.SelectCourseNominationByCourseID(_envelope);
        }

        public IEnvelope GetAllCalendarCourses()
        {
            IDBCourseCalendar objIDBOperations = (IDBCourseCalendar)TndDataFactory.GetCourseCalendar();
            return objIDBOperations.GetAllCalendarCourses();
        }

        public IEnvelope GetAllCourseCalendarInstitute(IEnvelope _envelope)
        {
            IDBCourseCalendar dbOperations = (IDBCourseCalendar)TndDataFactory.GetCourseCalendar();
            return dbOperations.GetAllCourseCalendarInstitute(_envelope);
        }

        public IEnvelope GetAllCalendarInstitute()
        {
            IDBCourseCalendar objIDBOperations = (IDBCourseCalendar)TndDataFactory.GetCourseCalendar();
            return objIDBOperations.SelectAllCalendarInstitute();
        }

        public IEnvelope GetCourseCalendarBySequence(IEnvelope _envelope)
        {
            IDBCourseCalendar objIDBOperations = (IDBCourseCalendar)TndDataFactory.GetCourseCalendar();
            return objIDBOperations.GetCourseCalendarBySequence(_envelope);
        }
       

     

        /// <summary>
        /// The checks run in a fixed order and stop at the first failure, so the caller sees only
        /// one message even when several fields are missing.
        /// </summary>
        public void Validate( CourseCalendarSchema _schema)
        {
            if (_schema.Description == "" || _schema.Description == null)
                throw new Exception("Please Enter Description");

            if (_schema.CourseCalendarVenue.ToString() == "" || _schema.CourseCalendarVenue == null)
                throw new Exception("Please Enter Venue.");

            if (_schema.InstitutionID == "" || _schema.InstitutionID == null)
                throw new Exception("Please Select Institute.");

            if (_schema.FrequencyID == null || _schema.FrequencyID == null)
                throw new Exception("Please Select Frequency.");

            if (_schema.TrainingResourceID == string.Empty || _schema.TrainingResourceID == null)
                throw new Exception("Please Select Training Resource.");

            // Convert.ToDateTime("01-01-0001") gives January 1 of year 1 whether it is parsed
            // day-first or month-first, which equals the default DateTime, so an unset date fails
            // here; the To date and expiry date below are tested the same way.
            if (_schema.CourseCalendarFormDate.ToString() == "" || _schema.CourseCalendarFormDate == null || _schema.CourseCalendarFormDate == Convert.ToDateTime("01-01-0001"))
                throw new Exception("Please Enter Form Date.");

             if (_schema.CourseCalendarToDate.ToString() == "" || _schema.CourseCalendarToDate == null || _schema.CourseCalendarToDate == Convert.ToDateTime("01-01-0001"))
                throw new Exception("Please Enter To Date.");

            if (_schema.CoursecalendarLastDate.ToString() == "" || _schema.CoursecalendarLastDate == null || _schema.CoursecalendarLastDate == Convert.ToDateTime("01-01-0001"))
                throw new Exception("Please Enter Calendar Expiry Date.");

            if (_schema.LanguageID == "" || _schema.LanguageID == null)
                throw new Exception("Please Select Language.");

            // Only an exact zero is rejected here and for the maximum below, so a negative count,
            // or a minimum above the maximum, passes validation.
            if (_schema.CourseCalendarMinSeats == 0 && _schema.CourseCalendarMinSeats == 0)
                throw new Exception("Please Enter Min Steats.");
            
            if (_schema.CourseCalendarMaxSeats == 0 && _schema.CourseCalendarMaxSeats == 0)
                throw new Exception("Please Enter Max Steats.");
        }

        /// <summary>
        /// Passes the course ID straight to SelectMaxCalenderSeqNo; the result comes back inside an
        /// envelope for the caller to unpack.
        /// </summary>
        public IEnvelope  GetMaxCalenderSeqNo(string  CRSID)
        {

            IDBCourseCalendar dbOperations = (IDBCourseCalendar)TndDataFactory.GetCourseCalendar();
            return dbOperations.SelectMaxCalenderSeqNo(CRSID);
        }
    }
}
