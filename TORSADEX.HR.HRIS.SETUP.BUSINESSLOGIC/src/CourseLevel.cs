/*
 * Business rules for course-level records: each operation gets a fresh CRUD data object from
 * SetupDataFactory and passes the caller's envelope to it, adding only ID generation and field
 * checks on insert and edit.
 */
using System;
using TORSADEX.HR.HRIS.CORE;

using TORSADEX.HR.HRIS.SETUP.DATA;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;

namespace TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC
{
    class CourseLevel : IBLOperations
    {
        #region IBLOperations Members

        public int Insert(IEnvelope _envelope)
        {
            ICRUDOperations alocal = SetupDataFactory.GetCourseLevel();
            CourseLevelSchema al = (CourseLevelSchema)_envelope.GetMaster();
            // A new GUID string becomes the record ID before validation, so any ID the caller
            // supplied is replaced.
            al.CourseLevelID = System.Guid.NewGuid().ToString();
            validate(al);

            return alocal.Create(_envelope);
        }

        public int Edit(IEnvelope _envelope)
        {
            ICRUDOperations alocal = SetupDataFactory.GetCourseLevel();
            CourseLevelSchema al = (CourseLevelSchema)_envelope.GetMaster();
            validate(al);
            return alocal.Update(_envelope);
        }
        public int Remove(IEnvelope _envelope)
        {
            ICRUDOperations alocal = SetupDataFactory.GetCourseLevel();
            return alocal.Delete(_envelope);
        }
        public IEnvelope GetByID(IEnvelope _envelope)
        {
            ICRUDOperations alocal = SetupDataFactory.GetCourseLevel();
            return alocal.SelectByID(_envelope);
        }

        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations alocal = SetupDataFactory.GetCourseLevel();
            return alocal.SelectAll(RecordStatus.All);
        }
        #endregion
        private void validate(CourseLevelSchema _schema)
        {
            // Whitespace-only codes trim to empty and are rejected, while a null code throws
            // NullReferenceException from Trim instead. Checks stop at the first failure, so the
            // title is examined only after the code passes both this test and CheckCode.
            if (_schema.CourseLevelCode.Trim() == "")
            {
                throw new Exception("Code cannot be empty");
            }
            Utilities.CheckCode(_schema.CourseLevelCode);
            if (_schema.CourseLevelTitle.Trim() == "")
            {
                throw new Exception("Title cannot be empty");
            }
        }
    }
}
