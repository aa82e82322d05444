/*
 * Language setup records are handled through the data object from SetupDataFactory.GetSLanguage.
 * Insert and Edit check the SLanguageSchema master with validate before writing the envelope, and
 * only Edit wraps its write in a TransactionScope. SelectLanguage reaches its extra query through
 * the IDBSlanguage interface.
 */
using System;
using TORSADEX.HR.HRIS.SETUP.CORE.Interfaces;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.DATA;
using System.Transactions;
using TORSADEX.HR.HRIS.SETUP.CORE.SchemaClasses;

namespace TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC
{
   public class SLanguage:IBLSLanguage
    {
        #region IBLOperations Members
     

        public int Insert(IEnvelope _envelope)
        {
            ICRUDOperations _crud = SetupDataFactory.GetSLanguage();
            SLanguageSchema _schema = (SLanguageSchema)_envelope.GetMaster();
            // The ID is set before validation, so a rejected schema still carries the new GUID.
            _schema.LANGUAGE_ID = System.Guid.NewGuid().ToString();

            validate(_schema);
            return _crud.Create(_envelope);

        }

        public int Edit(IEnvelope _envelope)
        {
            using (TransactionScope _scope = new TransactionScope())
            {
                ICRUDOperations _crud = SetupDataFactory.GetSLanguage();
                SLanguageSchema _schema = (SLanguageSchema)_envelope.GetMaster();
                validate(_schema);
                // A positive Update count completes the scope and yields 1. Zero or less leaves
                // the scope uncompleted and yields 0, so the caller never sees the actual row
                // count.
                if (_crud.Update(_envelope) > 0)
                {
                    _scope.Complete();
                    _scope.Dispose();
                    return 1;
                }
                _scope.Dispose();
                return 0;
            }

        }

        public int Remove(IEnvelope _envelope)
        {
            ICRUDOperations _crud = SetupDataFactory.GetSLanguage();
            return _crud.Delete(_envelope);
        }

        /// <summary>
        /// Lookup by ID is not offered for languages; every call throws NotSupportedException.
        /// </summary>
        public IEnvelope GetByID(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations _crud = SetupDataFactory.GetSLanguage();
            // The status argument is ignored; RecordStatus.All is always passed.
            return _crud.SelectAll(RecordStatus.All);
        }

        #endregion

        private void validate(SLanguageSchema _schema)
        {
            // A blank code after trimming is rejected here; any other code passes on
            // to CheckCode.
            if (_schema.LANGUAGE_CODE.Trim() == "")
                throw new Exception("Code cannot be empty");

            Utilities.CheckCode(_schema.LANGUAGE_CODE);
          

            if (_schema.LANGUAGE_TITLE.Trim() == "")
                throw new Exception("Title cannot be empty");
        }
       /// <summary>
       /// Method for SelectLanguage
       /// </summary>
       /// <returns></returns>
        public IEnvelope SelectLanguage()
        {
            // The factory's object must also implement IDBSlanguage, or this cast throws
            // InvalidCastException.
            IDBSlanguage db = (IDBSlanguage)SetupDataFactory.GetSLanguage();
            return db.LanguageSelection();
        }
    }
}
