/*
 * Manages document setup records. New and edited records are validated before they reach the data
 * object from SetupDataFactory.GetDocuments, and edits run inside a TransactionScope. Insert gives
 * each record a new GUID-string ID before validation. Remove, GetByID and GetAll forward to the
 * data object without checks, and EmployeeDocById uses a different factory method through the
 * IDBDocuments interface.
 */
using System;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE.SchemaClasses;
using TORSADEX.HR.HRIS.SETUP.DATA;
using System.Transactions;
using TORSADEX.HR.HRIS.SETUP.CORE.Interfaces;
using TORSADEX.HR.HRIS.SETUP.CORE;


namespace TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC
{
    class Documents : IBLDocument
    {
        #region IBLOperations members

        public int Insert(IEnvelope _envelope)
        {
            ICRUDOperations _dbObject = SetupDataFactory.GetDocuments();
            DocumentSchema _schema = (DocumentSchema)_envelope.GetMaster();
            // The new GUID string replaces any ID already set on the master schema. It is assigned
            // before validate runs, so the ID stays set even when a check throws.
            _schema.DOCUMENT_ID = Guid.NewGuid().ToString();
            validate(_schema);
            return _dbObject.Create(_envelope);

        }

        public int Edit(IEnvelope _envelope)
        {
            using (TransactionScope _scope = new TransactionScope())
            {
                ICRUDOperations _dbObject = SetupDataFactory.GetDocuments();
                DocumentSchema _schema = (DocumentSchema)_envelope.GetMaster();
                validate(_schema);
                // The scope is completed only when Update reports more than zero rows. Otherwise,
                // or if validate throws, the scope ends without Complete and the transaction rolls
                // back. The result is reduced to 1 or 0, so callers never see the row count.
                if (_dbObject.Update(_envelope) > 0)
                {
                    _scope.Complete();
                    _scope.Dispose();
                    return 1;
                }
                else
                {
                    _scope.Dispose();
                    return 0;
                }
            }
        }

        public int Remove(IEnvelope _envelope)
        {
            ICRUDOperations _dbObject = SetupDataFactory.GetDocuments();
            return _dbObject.Delete(_envelope);
        }

        public IEnvelope GetByID(IEnvelope _envelope)
        {
            ICRUDOperations _dbObject = SetupDataFactory.GetDocuments();
            return _dbObject.SelectByID(_envelope);
        }

        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations _dbObject = SetupDataFactory.GetDocuments();
            return _dbObject.SelectAll(_status);
        }

        #endregion

        #region custom methods
        private void validate(DocumentSchema _schema)
        {
            // A code that is blank after trimming counts as empty. A null code
            // or title throws from Trim.
            if (_schema.DOCUMENT_CODE.Trim() == "")
            {
                throw new Exception("Code cannot be empty");
            }
            // The blank test comes first, so CheckCode is reached only with a non-blank code; the
            // title is checked only after the code passes both steps.
            Utilities.CheckCode(_schema.DOCUMENT_CODE);
            if (_schema.DOCUMENT_TITLE.Trim() == "")
            {
                throw new Exception("Title cannot be empty");
            }

        }

        #endregion


        public IEnvelope EmployeeDocById(IEnvelope _envelope)
        {
            // Because 'as' yields null when the factory's object does not implement IDBDocuments,
            // the next call would then throw NullReferenceException rather than
            // InvalidCastException.
            IDBDocuments _IDBDocuments = SetupDataFactory.GetEmployeeDocById() as IDBDocuments;
            return _IDBDocuments.SelectEmployeeDocById(_envelope);
        }
    }
}
