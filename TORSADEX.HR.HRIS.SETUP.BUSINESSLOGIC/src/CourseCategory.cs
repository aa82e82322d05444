/*
 * Course category records pass through here to the data object that
 * SetupDataFactory.GetCourseCategory returns, and each method fetches that object anew. Insert and
 * Edit validate the master schema before they write. Insert first gives the schema a new GUID as
 * its ID, while Remove and the reads go straight to the data layer.
 */
using System;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.DATA;
using TORSADEX.HR.HRIS.SETUP.CORE;
using System.Transactions;


namespace TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC
{
    class CourseCategory : IBLOperations
    {
        public Int32 Insert(IEnvelope _envelope)
        {
            ICRUDOperations _itfDAL = SetupDataFactory.GetCourseCategory();

            CourseCategorySchema _schema = (CourseCategorySchema)_envelope.GetMaster();

            // Every insert sets a fresh ID, so any ID the caller supplied is replaced before
            // validation and Create.
            _schema.CourseCategoryID = Guid.NewGuid().ToString();

            validate(_schema);
            return _itfDAL.Create(_envelope);
        }

        public Int32 Edit(IEnvelope _envelope)
        {
            ICRUDOperations _itfDAL = SetupDataFactory.GetCourseCategory();

            CourseCategorySchema _schema = (CourseCategorySchema)_envelope.GetMaster();

            validate(_schema);

            return _itfDAL.Update(_envelope);
        }

        public Int32 Remove(IEnvelope _envelope)
        {
            ICRUDOperations _itfDAL = SetupDataFactory.GetCourseCategory();

            return _itfDAL.Delete(_envelope);
        }

        public IEnvelope GetByID(IEnvelope _envelope)
        {
            ICRUDOperations _itfDAL = SetupDataFactory.GetCourseCategory();

            return _itfDAL.SelectByID(_envelope);
        }

        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations _itfDAL = SetupDataFactory.GetCourseCategory();

            // Returns records matching the status passed in.
            return _itfDAL.SelectAll(_status);

        }

        private void validate(CourseCategorySchema _schema)
        {
            // Because of Trim, a blank code such as "   " also fails here, while a null code
            // throws NullReferenceException rather than this message.
            if (_schema.CourseCategoryCode.Trim() == "") { throw new Exception("Code cannot be empty"); }

            Utilities.CheckCode(_schema.CourseCategoryCode);

            if (_schema.CourseCategoryTitle.Trim() == "") { throw new Exception("Title cannot be empty"); }
        }
    }
}
