/*
 * Qualification level records are checked and forwarded to the data object from
 * SetupDataFactory.GetQualificationLevel, which each method fetches anew. Insert stamps a new GUID
 * on the master schema and validates it before Create, and Edit validates before Update. The other
 * methods call the data layer directly.
 */
using System;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.DATA;
using TORSADEX.HR.HRIS.SETUP.CORE;
using System.Transactions;


namespace TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC
{
    class QualificationLevel : IBLOperations
    {
        public Int32 Insert(IEnvelope _envelope)
        {
            ICRUDOperations _itfDAL = SetupDataFactory.GetQualificationLevel();

            QualificationLevelSchema _schema = (QualificationLevelSchema)_envelope.GetMaster();

            // Every insert replaces any ID already in the schema with a new GUID.
            _schema.QualificationLevelID = Guid.NewGuid().ToString();

            validate(_schema);

            return _itfDAL.Create(_envelope);
        }

        public Int32 Edit(IEnvelope _envelope)
        {
            ICRUDOperations _itfDAL = SetupDataFactory.GetQualificationLevel();

            QualificationLevelSchema _schema = (QualificationLevelSchema)_envelope.GetMaster();

            validate(_schema);

            return _itfDAL.Update(_envelope);
        }

        public Int32 Remove(IEnvelope _envelope)
        {
            ICRUDOperations _itfDAL = SetupDataFactory.GetQualificationLevel();

            return _itfDAL.Delete(_envelope);
        }

        public IEnvelope GetByID(IEnvelope _envelope)
        {
            ICRUDOperations _itfDAL = SetupDataFactory.GetQualificationLevel();

            return _itfDAL.SelectByID(_envelope);
        }

        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations _itfDAL = SetupDataFactory.GetQualificationLevel();

            return _itfDAL.SelectAll(RecordStatus.Active);

        }

        private void validate(QualificationLevelSchema _schema)
        {
            // The checks run in order, blank code, then Utilities.CheckCode, then blank title, so
            // a record with both fields blank reports only the code error.
            if (_schema.QualificationLevelCode.Trim() == "") { throw new Exception("Code cannot be empty"); }

            Utilities.CheckCode(_schema.QualificationLevelCode);
            if (_schema.QualificationLevelTitle.Trim() == "") { throw new Exception("Title cannot be empty"); }
        }
    }
}
