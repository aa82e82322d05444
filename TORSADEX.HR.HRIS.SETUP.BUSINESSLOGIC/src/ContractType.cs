/*
 * Business rules for contract type records: each method gets a new data-layer object from
 * SetupDataFactory and forwards the envelope to it, with Insert and Edit first checking the
 * ContractTypeSchema in the envelope's master slot through validate.
 */
using System;

//custom namespace
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.DATA;

namespace TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC
{
    internal class ContractType : IBLOperations
    {
        #region IBLOperations Members

        public int Insert(IEnvelope _envelope)
        {
            ICRUDOperations l_crud = SetupDataFactory.GetContractType();
            ContractTypeSchema l_ContractType = (ContractTypeSchema)_envelope.GetMaster();
            // The GUID is stored on the envelope's own schema object before validation, so Create
            // receives it, and a failed validation still leaves it set.
            l_ContractType.ContractTypeID = Guid.NewGuid().ToString();
            validate(l_ContractType);
            return l_crud.Create(_envelope);
        }

        public int Edit(IEnvelope _envelope)
        {
            ICRUDOperations l_crud = SetupDataFactory.GetContractType();
            ContractTypeSchema l_ContractType = (ContractTypeSchema)_envelope.GetMaster();
            validate(l_ContractType);
            return l_crud.Update(_envelope);
        }

        public int Remove(IEnvelope _envelope)
        {
            ICRUDOperations l_crud = SetupDataFactory.GetContractType();
            return l_crud.Delete(_envelope);
        }

        public IEnvelope GetByID(IEnvelope _envelope)
        {
            ICRUDOperations l_crud = SetupDataFactory.GetContractType();
            return l_crud.SelectByID(_envelope);
        }

        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations l_crud = SetupDataFactory.GetContractType();
            // Records matching the requested status are returned.
            return l_crud.SelectAll(_status);
        }

        /// <summary>
        /// Rejects, in order, a code that is empty after Trim, anything Utilities.CheckCode throws
        /// for, and a blank title; each failure is a plain Exception that stops the write. Null
        /// fields throw NullReferenceException from Trim.
        /// </summary>
        private void validate(ContractTypeSchema _schema)
        {
            if (_schema.ContractTypeCode.Trim() == "")
            {
                throw new Exception("Code cannot be empty");
            }

            Utilities.CheckCode(_schema.ContractTypeCode);

            if (_schema.ContractTypeTitle.Trim() == "")
            {
                throw new Exception("Title cannot be empty");
            }
        }

        #endregion
    }
}
