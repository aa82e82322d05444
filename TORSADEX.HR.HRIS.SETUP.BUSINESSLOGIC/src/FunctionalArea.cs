/*
 * Business rules for functional-area records: every operation gets a new CRUD data object from
 * SetupDataFactory and passes the caller's envelope through, with insert and edit first checking
 * the master schema.
 */
using System;
using TORSADEX.HR.HRIS.CORE;

using TORSADEX.HR.HRIS.SETUP.DATA;
using TORSADEX.HR.HRIS.SETUP.CORE;

namespace TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC
{
    class FunctionalArea : IBLOperations
    {
        #region IBLOperations Members

        public int Insert(IEnvelope _envelope)
        {
            ICRUDOperations alocal = SetupDataFactory.GetFunctionalArea();
            FunctionalAreaSchema al = (FunctionalAreaSchema)_envelope.GetMaster();
            // Insert stamps a fresh GUID string as the ID before validating, overwriting any ID
            // the caller supplied.
            al.FunctionalAreaID = System.Guid.NewGuid().ToString();
            validate(al);
            return alocal.Create(_envelope);
        }

        public int Edit(IEnvelope _envelope)
        {
            ICRUDOperations alocal = SetupDataFactory.GetFunctionalArea();
            FunctionalAreaSchema al = (FunctionalAreaSchema)_envelope.GetMaster();
            validate(al);
            return alocal.Update(_envelope);
        }
        /// <summary>
        /// Remove and the readers do no checks, and their results are whatever the data layer
        /// returns.
        /// </summary>
        public int Remove(IEnvelope _envelope)
        {
            ICRUDOperations alocal = SetupDataFactory.GetFunctionalArea();
            return alocal.Delete(_envelope);
        }
        public IEnvelope GetByID(IEnvelope _envelope)
        {
            ICRUDOperations alocal = SetupDataFactory.GetFunctionalArea();
            return alocal.SelectByID(_envelope);
        }
        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations alocal = SetupDataFactory.GetFunctionalArea();
            return alocal.SelectAll(RecordStatus.All);
        }
        #endregion
        private void validate(FunctionalAreaSchema _schema)
        {
            // Code and title must be non-blank after trimming, and the code must also pass
            // Utilities.CheckCode. A null code or title fails with NullReferenceException at Trim
            // rather than with these messages.
            if (_schema.FunctionalAreaCode.Trim() == "")
            {
                throw new Exception("Code cannot be empty");
            }
            Utilities.CheckCode(_schema.FunctionalAreaCode);
            if (_schema.FunctionalAreaTitle.Trim() == "")
            {
                throw new Exception("Title cannot be empty");
            }
        }
    }
}
