/*
 * Validates course and course-detail records and hands them to the setup data layer, passing the
 * caller's IEnvelope straight through. Every method fetches a fresh data object from
 * SetupDataFactory. Write methods read the master schema out of the envelope and throw an
 * Exception naming the first missing required field. Only when every field is present do they call
 * Create or Update, and they return its integer result unchanged. Remove is the one method that
 * chains calls: it deletes the course's detail rows through RemoveDetail, then the course itself,
 * inside one TransactionScope, and commits only when both report rows. Read methods are
 * pass-throughs that cast the factory result to IDBCourse or IDBCourseDetail for queries outside
 * ICRUDOperations.
 */
namespace TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC {
    using System;
    using System.Transactions;
    using TORSADEX.HR.HRIS.CORE;
    using TORSADEX.HR.HRIS.SETUP.CORE;
    using TORSADEX.HR.HRIS.SETUP.DATA;

    /// <summary>
    /// Holds no fields, so each call stands alone and nothing carries over between calls.
    /// </summary>
    internal class Course : IBLCourse {
        #region Methods
        public int Insert(IEnvelope _envelope) {
            ICRUDOperations _course = SetupDataFactory.GetCourse();
            CourseSchema _CourseSchema = (CourseSchema)_envelope.GetMaster();
            // A new GUID string replaces any CourseID the caller set. It is assigned before the
            // checks run, so a rejected record still ends up with the new ID, but nothing is
            // written.
            _CourseSchema.CourseID = Guid.NewGuid().ToString();

            // Checks stop at the first failure, so a record missing both title and code reports
            // only the title message. Null and "" both count as missing, while a string of spaces
            // passes.
            if (_CourseSchema.CourseTitle == "" || _CourseSchema.CourseTitle == null) {
                throw new Exception("Title cannot be empty");
            }
            if (_CourseSchema.CourseCode == "" || _CourseSchema.CourseCode == null) {
                throw new Exception("Code cannot be empty");
            }
            if (_CourseSchema.CourseType.ToString() == "" || _CourseSchema.CourseType.ToString() == null) {
                throw new Exception("Type cannot be empty");
            }
            if (_CourseSchema.CourseActive.ToString() == "") {
                throw new Exception("Active cannot be empty");
            }
            if (_CourseSchema.CourseTypeID == "" || _CourseSchema.CourseTypeID == null) {
                throw new Exception("Course Type cannot be empty");
            }
            if (_CourseSchema.CourseLevelID == "" || _CourseSchema.CourseLevelID == null) {
                throw new Exception("Course Level cannot be empty");
            }
            if (_CourseSchema.CourseCategoryID == "" || _CourseSchema.CourseCategoryID == null) {
                throw new Exception("Course Category cannot be empty");
            }
            return _course.Create(_envelope);
        }

        /// <summary>
        /// Runs the same checks as Insert except the CourseCode check, and leaves CourseID as the
        /// caller set it.
        /// </summary>
        public int Edit(IEnvelope _envelope) {
            ICRUDOperations _course = SetupDataFactory.GetCourse();
            CourseSchema _CourseSchema = (CourseSchema)_envelope.GetMaster();

            if (_CourseSchema.CourseTitle == "" || _CourseSchema.CourseTitle == null) {
                throw new Exception("Title cannot be empty");
            }
            if (_CourseSchema.CourseType.ToString() == "" || _CourseSchema.CourseType.ToString() == null) {
                throw new Exception("Type cannot be empty");
            }
            if (_CourseSchema.CourseActive.ToString() == "") {
                throw new Exception("Active cannot be empty");
            }
            if (_CourseSchema.CourseTypeID == "" || _CourseSchema.CourseTypeID == null) {
                throw new Exception("Course Type cannot be empty");
            }
            if (_CourseSchema.CourseLevelID == "" || _CourseSchema.CourseLevelID == null) {
                throw new Exception("Course Level cannot be empty");
            }
            if (_CourseSchema.CourseCategoryID == "" || _CourseSchema.CourseCategoryID == null) {
                throw new Exception("Course Category cannot be empty");
            }
            return _course.Update(_envelope);
        }

        public int Remove(IEnvelope _envelope) {
            // Both deletes run in one ambient transaction. If either reports zero rows or throws,
            // Complete is never called and nothing commits.
            using (TransactionScope _transScope = new TransactionScope()) {
                ICRUDOperations _course = SetupDataFactory.GetCourse();
                CourseSchema _CourseSchema = (CourseSchema)_envelope.GetMaster();
                // Details go first, and the course is deleted only after RemoveDetail returns more
                // than zero. With no detail array RemoveDetail returns 1, so a course without
                // details still reaches the master delete.
                bool _flag = RemoveDetail(_envelope) > 0;
                if (_flag) {
                    _flag = _course.Delete(_envelope) > 0;
                    if (_flag) {
                        _transScope.Complete();
                        return 1;
                    }
                }
                _transScope.Dispose();
            }
            // Reached when either delete reported zero rows, with the transaction left
            // uncommitted.
            return 0;
        }

        /// <summary>
        /// Reads the envelope's detail slot as a CourseDetailSchema array. A null array yields 1
        /// without calling the data layer; otherwise the detail Delete result is returned. Called
        /// on its own rather than from Remove, it has no TransactionScope of its own.
        /// </summary>
        public int RemoveDetail(IEnvelope _envelope) {
            ICRUDOperations _CourseDetail = SetupDataFactory.GetCourseDetail();
            CourseDetailSchema[] _CourseDetailSchema = (CourseDetailSchema[])_envelope.GetDetail();
            if (_CourseDetailSchema == null) {
                return 1;
            } else {
                return _CourseDetail.Delete(_envelope);
            }
        }
        public IEnvelope GetByID(IEnvelope _envelope) {
            ICRUDOperations _course = SetupDataFactory.GetCourse();
            return _course.SelectByID(_envelope);
        }

        public IEnvelope GetAll(RecordStatus _status) {
            ICRUDOperations _course = SetupDataFactory.GetCourse();
            return _course.SelectAll(RecordStatus.All);
        }
        /// <summary>
        /// Takes the detail schema from the envelope's master slot, not its detail slot. It
        /// requires only CompetencyID and generates no ID.
        /// </summary>
        public int InsertCourseDetail(IEnvelope _envelope) {
            ICRUDOperations _CourseDetail = SetupDataFactory.GetCourseDetail();
            CourseDetailSchema _CourseDetailSchema = (CourseDetailSchema)_envelope.GetMaster();

            if (_CourseDetailSchema.CompetencyID == "" || _CourseDetailSchema.CompetencyID == null) {
                throw new Exception("Competency cannot be empty");
            }
            return _CourseDetail.Create(_envelope);
        }

        public int EditCourseDetail(IEnvelope _envelope) {
            ICRUDOperations _CourseDetail = SetupDataFactory.GetCourseDetail();
            CourseDetailSchema _CourseDetailSchema = (CourseDetailSchema)_envelope.GetMaster();

            if (_CourseDetailSchema.CompetencyID == "" || _CourseDetailSchema.CompetencyID == null) {
                throw new Exception("Competency cannot be empty");
            }
            return _CourseDetail.Update(_envelope);
        }
        public int RemoveCourseDetail(IEnvelope _envelope) {
            ICRUDOperations _CourseDetail = SetupDataFactory.GetCourseDetail();
            return _CourseDetail.Delete(_envelope);
        }
        public IEnvelope GetCourseDetailByID(IEnvelope _envelope) {
            ICRUDOperations _CourseDetail = SetupDataFactory.GetCourseDetail();
            return _CourseDetail.SelectByID(_envelope);
        }
        public IEnvelope GetMaxCourseDetailID(string CRSID) {
            // The factory's course detail object must also implement IDBCourseDetail, or the cast
            // throws InvalidCastException before any query runs.
            IDBCourseDetail _CourseDetail = (IDBCourseDetail)SetupDataFactory.GetCourseDetail();
            return _CourseDetail.SelectMaxCourseDetailID(CRSID);
        }
        public IEnvelope GetAllCourseDetail() {
            ICRUDOperations _CourseDetail = SetupDataFactory.GetCourseDetail();
            return _CourseDetail.SelectAll(RecordStatus.All);
        }
        /// <summary>
        /// Returns one past the current maximum code: if SelectMaxCode returns 41, the result is
        /// 42.
        /// </summary>
        public int GetMaxCode() {
            IDBCourse _course = (IDBCourse)SetupDataFactory.GetCourse();
            return _course.SelectMaxCode() + 1;
        }
        /// <summary>
        /// This overload limits the rows to one course by CRSID, while the parameterless version
        /// returns every detail row.
        /// </summary>
        public IEnvelope GetAllCourseDetail(string CRSID) {
            IDBCourseDetail _CourseDetail = (IDBCourseDetail)SetupDataFactory.GetCourseDetail();
            return _CourseDetail.SelectAllCourseDetail(CRSID);
        }


        public IEnvelope GetAllDataByTables() {
            IDBCourse _course = (IDBCourse)SetupDataFactory.GetCourse();
            return _course.SelectAllByTables();
        }

        public IEnvelope GetAllDataByCriteria(IEnvelope _envelope) {
            IDBCourse _course = (IDBCourse)SetupDataFactory.GetCourse();
            return _course.SelectAllByCriteria(_envelope);
        }

        public IEnvelope GetAllActiveCourses() {
            IDBCourse _course = (IDBCourse)SetupDataFactory.GetCourse();
            return _course.SelectAllActiveCourses();
        }


        public IEnvelope GetCoursesHasCalendar() {
            IDBCourse _course = (IDBCourse)SetupDataFactory.GetCourse();
            return _course.SelectCoursesHasCalendar();
        }


        public IEnvelope GetCoursesHasCalendarExpiry(DateTime _date) {
            IDBCourse _course = (IDBCourse)SetupDataFactory.GetCourse();
            return _course.SelectCoursesHasCalendarExpiry(_date);
        }



        public IEnvelope SelectCoursesbyCompetencyID(string _CourseID, string _CompetencyID) {
            IDBCourse _course = (IDBCourse)SetupDataFactory.GetCourse();
            return _course.SelectCoursesbyCompetencyID(_CourseID, _CompetencyID);
        }
        #endregion
    }
}
