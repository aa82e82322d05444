/*
 * Business rules for training cost head records: each method gets a fresh data-layer object from
 * SetupDataFactory and passes the envelope through, with Insert and Edit running the
 * TrainingCostHeadSchema from the master slot through Validate first.
 */
using System;

//custom namespace
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.DATA;

namespace TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC
{
    internal class TrainingCostHead : IBLOperations
    {
        #region IBLOperations Members

        public int Insert(IEnvelope _envelope)
        {
            ICRUDOperations l_crud = SetupDataFactory.GetTrainingCostHead();
            TrainingCostHeadSchema l_TrainingCostHead = (TrainingCostHeadSchema)_envelope.GetMaster();
            // TrainingCostID receives the new GUID before Validate, so the caller's schema carries
            // it even if validation throws.
            l_TrainingCostHead.TrainingCostID = Guid.NewGuid().ToString();
            Validate(l_TrainingCostHead);
            return l_crud.Create(_envelope);
        }

        public int Edit(IEnvelope _envelope)
        {
            ICRUDOperations l_crud = SetupDataFactory.GetTrainingCostHead();
            TrainingCostHeadSchema l_TrainingCostHead = (TrainingCostHeadSchema)_envelope.GetMaster();
            Validate(l_TrainingCostHead);
            return l_crud.Update(_envelope);
        }

        public int Remove(IEnvelope _envelope)
        {
            ICRUDOperations l_crud = SetupDataFactory.GetTrainingCostHead();

            return l_crud.Delete(_envelope);
        }

        public IEnvelope GetByID(IEnvelope _envelope)
        {
            ICRUDOperations l_crud = SetupDataFactory.GetTrainingCostHead();
            return l_crud.SelectByID(_envelope);
        }

        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations l_crud = SetupDataFactory.GetTrainingCostHead();
            return l_crud.SelectAll(RecordStatus.Active);
        }

        #endregion

        /// <summary>
        /// Compares with "" without Trim, so only a truly empty code or title is rejected, and a
        /// code of " " goes on to Utilities.CheckCode. No method is called on the fields, so a null
        /// code or title is not rejected here, and a null code reaches Utilities.CheckCode.
        /// </summary>
        private void Validate(TrainingCostHeadSchema _schema)
        {
            if (_schema.TrainingCostCode == "")
            {
                throw new Exception("Code cannot be empty");
            }

            Utilities.CheckCode(_schema.TrainingCostCode);

            if (_schema.TrainingCostTitle == "")
            {
                throw new Exception("Title cannot be empty");
            }
        }
    }
}
