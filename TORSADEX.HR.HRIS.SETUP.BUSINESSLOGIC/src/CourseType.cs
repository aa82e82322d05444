/*
 * Course type records pass through this class to the data object returned by
 * SetupDataFactory.GetCourseType, which is fetched again on every call. Insert and Edit take the
 * CourseTypeSchema master out of the envelope and check it with validate. Only then do they hand
 * the whole envelope to Create or Update. Remove and GetByID forward the envelope without any
 * checks.
 */
using System;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.DATA;
using System.Transactions;

namespace TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC
{
    class CourseType : IBLOperations
    {
        #region IBLMastership Members

        public int Insert(IEnvelope _envelope)
        {
            ICRUDOperations _crud = SetupDataFactory.GetCourseType();
            CourseTypeSchema _schema = (CourseTypeSchema)_envelope.GetMaster();
            // A fresh GUID string becomes the ID before validation, so it is set even when
            // validate then throws. Create receives the envelope, so this ID reaches the store
            // only through the object GetMaster returned.
            _schema.CourseTypeID = System.Guid.NewGuid().ToString();

            validate(_schema);
            return _crud.Create(_envelope);

        }

        public int Edit(IEnvelope _envelope)
        {
            ICRUDOperations _crud = SetupDataFactory.GetCourseType();
            CourseTypeSchema _schema = (CourseTypeSchema)_envelope.GetMaster();
            validate(_schema);
            return _crud.Update(_envelope);
        }

        public int Remove(IEnvelope _envelope)
        {
            ICRUDOperations _crud = SetupDataFactory.GetCourseType();

            return _crud.Delete(_envelope);
        }

        public IEnvelope GetByID(IEnvelope _envelope)
        {

            ICRUDOperations _crud = SetupDataFactory.GetCourseType();

            return _crud.SelectByID(_envelope);

        }

        public IEnvelope GetAll(RecordStatus _status)
        {

            ICRUDOperations _crud = SetupDataFactory.GetCourseType();
            // The status argument is ignored; RecordStatus.All is always passed.
            return _crud.SelectAll(RecordStatus.All);
        }


        #endregion

        private void validate(CourseTypeSchema _schema)
        {
            if (_schema.CourseTypeCode.Trim() == "")
                throw new Exception("Code cannot be empty");

            Utilities.CheckCode(_schema.CourseTypeCode);

            if (_schema.CourseTypeTitle.Trim() == "")
                throw new Exception("Title cannot be empty");
        }
    }
}
