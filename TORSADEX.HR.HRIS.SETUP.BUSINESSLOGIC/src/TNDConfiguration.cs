/*
 * Business rules for TNDConfiguration records: standard insert, edit, remove and lookups delegate
 * to the CRUD data object from SetupDataFactory, while the title-based and full-list queries cast
 * that object to IDBTNDconfiguration. Insert and edit require a title and an assessment form ID
 * before reaching the data layer.
 */
using System;
using TORSADEX.HR.HRIS.CORE;

using TORSADEX.HR.HRIS.SETUP.DATA;
using TORSADEX.HR.HRIS.SETUP.CORE;

namespace TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC
{
    class TNDConfiguration : IBLTNDconfiguration
    {
        #region IBLOperations Members

        public int Insert(IEnvelope _envelope)
        {
            ICRUDOperations alocal = SetupDataFactory.GetTNDConfiguration();
            TNDConfigurationSchema al = (TNDConfigurationSchema)_envelope.GetMaster();
            // A new GUID string replaces the record ID before validation, so a failed check leaves
            // the schema holding the new ID but writes nothing.
            al.TNDConfigurationID = System.Guid.NewGuid().ToString();
            validate(al);
            return alocal.Create(_envelope);
        }

        public int Edit(IEnvelope _envelope)
        {
            ICRUDOperations alocal = SetupDataFactory.GetTNDConfiguration();
            TNDConfigurationSchema al = (TNDConfigurationSchema)_envelope.GetMaster();
            validate(al);
            return alocal.Update(_envelope);
        }
        public int Remove(IEnvelope _envelope)
        {
            ICRUDOperations alocal = SetupDataFactory.GetTNDConfiguration();
            return alocal.Delete(_envelope);
        }
        public IEnvelope GetByID(IEnvelope _envelope)
        {
            ICRUDOperations alocal = SetupDataFactory.GetTNDConfiguration();
            return alocal.SelectByID(_envelope);
        }
        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations alocal = SetupDataFactory.GetTNDConfiguration();
            return alocal.SelectAll(RecordStatus.All);
        }

        #endregion

        #region IBLTNDconfiguration Members

        public IEnvelope GetALLTNDConfiguration()
        {
            // This is a direct cast, so a factory object lacking IDBTNDconfiguration throws
            // InvalidCastException here rather than returning null.
            IDBTNDconfiguration alocal = (IDBTNDconfiguration)SetupDataFactory.GetTNDConfiguration();
            return alocal.SelectALLTNDConfiguration();
        }

        #endregion
        private void validate(TNDConfigurationSchema _schema)
        {
            // Unlike the other setup classes, these checks do not trim, so a whitespace-only title
            // or form ID passes. Null and empty both fail, and the title is checked first.
            if ((_schema.Title == "") || (_schema.Title == null)) throw new Exception("Please enter Title");
            if ((_schema.AssessmentFormID == "") || (_schema.AssessmentFormID == null)) throw new Exception("Please select Assessment Form");
            
        }

        public string GetByConfigurationTitle(string _entityName)
        {
            IDBTNDconfiguration alocal = (IDBTNDconfiguration)SetupDataFactory.GetTNDConfiguration();
            return alocal.SelectByConfigurationTitle(_entityName);
        }
    }
}
