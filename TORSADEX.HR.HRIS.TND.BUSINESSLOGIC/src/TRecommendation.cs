/*
 * Validates training recommendations and forwards them to the data object returned by
 * TndDataFactory.GetTRecommendation. Insert stamps a new GUID into TRID before validating, and
 * Edit validates without touching the ID. Unlike the other business classes here, GetAll forwards
 * the caller's RecordStatus unchanged. The extra queries cast the factory object to
 * IDBTRecommendation.
 */
namespace TORSADEX.HR.HRIS.TND.BUSINESSLOGIC
{
    using System;

    using TORSADEX.HR.HRIS.CORE;
    using TORSADEX.HR.HRIS.TND.CORE;
    using TORSADEX.HR.HRIS.TND.DATA;
    using TORSADEX.HR.ADMIN.BUSINESSLOGIC;

    internal class TRecommendation : IBLTRecommendation
    {
        public int Insert(IEnvelope _envelope)
        {
            ICRUDOperations dbOperations = TndDataFactory.GetTRecommendation();
            TRecommendationSchema schema = (TRecommendationSchema)_envelope.GetMaster();

            // The ID is assigned before validation, so a schema that fails validate still leaves
            // this call holding a fresh TRID on the caller's object.
            schema.TRID = Convert.ToString(Guid.NewGuid());
            validate(schema);
            return dbOperations.Create(_envelope);
        }

        public int Edit(IEnvelope _envelope)
        {
            ICRUDOperations dbOperations = TndDataFactory.GetTRecommendation();
            TRecommendationSchema schema = (TRecommendationSchema)_envelope.GetMaster();
            validate(schema);
            return dbOperations.Update(_envelope);
        }

        public int Remove(IEnvelope _envelope)
        {
            ICRUDOperations dbOperations = TndDataFactory.GetTRecommendation();
            return dbOperations.Delete(_envelope);
        }

        public IEnvelope GetByID(IEnvelope _envelope)
        {
            ICRUDOperations dbOperations = TndDataFactory.GetTRecommendation();
            return dbOperations.SelectByID(_envelope);
        }

        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations dbOperations = TndDataFactory.GetTRecommendation();
            return dbOperations.SelectAll(_status);
        }

        public IEnvelope GetCourseWithRecommandation()
        {
            IDBTRecommendation objIDBOperations = (IDBTRecommendation)TndDataFactory.GetTRecommendation();
            return objIDBOperations.SelectAllCourseWithCalender();
        }

        public IEnvelope GetRecommendationByEmpID(IEnvelope _envelope)
        {
            IDBTRecommendation objIDBOperations = (IDBTRecommendation)TndDataFactory.GetTRecommendation();
            return objIDBOperations.SelectRecommendationByEmpID(_envelope);
        }

        public IEnvelope GetByCriteria(IEnvelope _envelope)
        {
            IDBTRecommendation objIDBOperations = (IDBTRecommendation)TndDataFactory.GetTRecommendation();
            return objIDBOperations.SelectByCriteria(_envelope);
        }

        public IEnvelope GetAllRecommendedEmployee()
        {
            IDBTRecommendation objIDBOperations = (IDBTRecommendation)TndDataFactory.GetTRecommendation();
            return objIDBOperations.GetAllRecommendedEmployee();
        }
        /// <summary>
        /// Private and shared by Insert and Edit; it throws a plain Exception carrying a
        /// user-facing message at the first rule that fails.
        /// </summary>
        private void validate(TRecommendationSchema _schema)
        {
            if (String.IsNullOrEmpty(_schema.EmpID))
            {
                throw new Exception("Please select Employee Name ");
            }
            if (String.IsNullOrEmpty(_schema.FNAID))
            {
                throw new Exception("Please select Functional Area ");
            }
            if (String.IsNullOrEmpty(_schema.CRSID))
            {
                throw new Exception("Please select Course Information");
            }

            // An unset date is recognised by its formatted text, so this check depends on the
            // current culture rendering the default DateTime as exactly this string.
            if(_schema.ExpectedDate.ToString() == string.Empty || _schema.ExpectedDate.ToString() == "01/01/0001 12:00:00 AM")
            {
                throw new Exception("Expected Date cannot be empty");
            }

            if (_schema.RequestDate.ToString() == string.Empty || _schema.RequestDate.ToString() == "01/01/0001 12:00:00 AM")
            {
                throw new Exception("Request Date cannot be empty");
            }

            // Compares calendar days only, so a date before today throws while today itself
            // passes: on the 10th, an expected date of the 9th fails and the 10th is accepted.
            if (_schema.ExpectedDate.Date < DateTime.Now.Date && _schema.ExpectedDate.Date != DateTime.Now.Date)
            {
                throw new Exception("Expected Date should be greater than current date.");
            }

            if (_schema.RequestDate.Date < DateTime.Now.Date && _schema.RequestDate.Date != DateTime.Now.Date)
            {
                throw new Exception("Request Date should be greater than current date.");
            }

            // Priority is checked last, so it is reported only after every field and date above
            // has passed.
            if(string.IsNullOrEmpty(_schema.priority))
            {
                throw new Exception("Please select priority level");
            }
        }


        /// <summary>
        /// Forwards to SelectMaxRecommendationCode with no input; what the maximum is taken over is
        /// decided by the data layer.
        /// </summary>
        public IEnvelope GetMaxRecommendationCode()
        {
            IDBTRecommendation objIDBOperations = (IDBTRecommendation)TndDataFactory.GetTRecommendation();
            return objIDBOperations.SelectMaxRecommendationCode();
        }
    }
}
