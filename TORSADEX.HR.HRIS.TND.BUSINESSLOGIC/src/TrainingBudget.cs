/*
 * Enforces the rules for training budget records and forwards each operation to the data object
 * returned by TndDataFactory.GetTrainingBudget. Insert and Edit both go through validate, while
 * EditUtilized sends the envelope straight to IDBTrainingBudget.UpdateUtilized without calling
 * validate. GetAll always requests RecordStatus.All.
 */
using System;

using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.TND.CORE;
using TORSADEX.HR.HRIS.TND.DATA;

namespace TORSADEX.HR.HRIS.TND.BUSINESSLOGIC
{
    class TrainingBudget : IBLTrainingBudget
    {
        public int Insert(IEnvelope _envelope)
        {
            ICRUDOperations dbOperations = TndDataFactory.GetTrainingBudget();
            TrainingBudgetSchema schema = (TrainingBudgetSchema)_envelope.GetMaster();
            // Because the GUID is set first, the ID check in validate cannot fail on insert and
            // applies only to records that arrive through Edit.
            schema.TrainingBudgetId = System.Guid.NewGuid().ToString();
            validate(schema);
            return dbOperations.Create(_envelope);
        }

        public int Edit(IEnvelope _envelope)
        {
            ICRUDOperations dbOperations = TndDataFactory.GetTrainingBudget();
            TrainingBudgetSchema schema = (TrainingBudgetSchema)_envelope.GetMaster();
            validate(schema);
            return dbOperations.Update(_envelope);
        }

        /// <summary>
        /// Casts to IDBTrainingBudget to reach UpdateUtilized; the schema read here is not checked,
        /// so the rule in validate that compares Utilized with Budget does not apply on this path.
        /// </summary>
        public int EditUtilized(IEnvelope _envelope)
        {
            IDBTrainingBudget dbOperations = (IDBTrainingBudget)TndDataFactory.GetTrainingBudget();
            TrainingBudgetSchema schema = (TrainingBudgetSchema)_envelope.GetMaster();
            return dbOperations.UpdateUtilized(_envelope);
        }

        public int Remove(IEnvelope _envelope)
        {
            ICRUDOperations dbOperations = TndDataFactory.GetTrainingBudget();
            TrainingBudgetSchema schema = (TrainingBudgetSchema)_envelope.GetMaster();
            return dbOperations.Delete(_envelope);
        }

        public IEnvelope GetByID(IEnvelope _envelope)
        {
            ICRUDOperations dbOperations = TndDataFactory.GetTrainingBudget();
            return dbOperations.SelectByID(_envelope);
        }

        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations dbOperations = TndDataFactory.GetTrainingBudget();
            // The status argument is ignored; every record is requested with RecordStatus.All.
            return dbOperations.SelectAll(RecordStatus.All);
        }

        private void validate(TrainingBudgetSchema _schema)
        {
            if (_schema.TrainingBudgetId == null || _schema.TrainingBudgetId == null)
                throw new Exception("Training Budget Id cannot be empty");

            if (_schema.EmployeeID == "" || _schema.EmployeeID == null)
                throw new Exception("Employee Id cannot be empty");

            if (_schema.PreiodId == "" || _schema.PreiodId == null)
                throw new Exception("Period Id cannot be empty");

            // Budget must be strictly positive, and Utilized must lie between zero and Budget
            // inclusive: with a Budget of 500, a Utilized of 500 passes and 501 throws; a zero
            // Budget and negative values are reported by their own messages before that
            // comparison.
            if (_schema.Budget == 0)
                throw new Exception("Budget cannot be empty");

            if (_schema.Budget < 0)
                throw new Exception("Budget cannot be less than zero");

            if (_schema.Utilized < 0)
                throw new Exception("Utilized budget cannot be less than zero");

            if(_schema.Budget > 0)
            {
                if (_schema.Utilized > _schema.Budget)
                    throw new Exception("Utilized cannot be greater than allocated budget");
            }

        }



        /// <summary>
        /// Passes the envelope's criteria through to SelectEmpByCriForBudget on the
        /// IDBTrainingBudget view of the data object.
        /// </summary>
        public IEnvelope GetEmpByCriForBudget(IEnvelope _envelope)
        {
            IDBTrainingBudget objIDBOperations = (IDBTrainingBudget)TndDataFactory.GetTrainingBudget();
            return objIDBOperations.SelectEmpByCriForBudget(_envelope);
        }
    }
}
