/*
 * Business-logic layer for company records: Insert and Edit validate the envelope's master
 * CompanySchema before handing the envelope to the data object from SetupDataFactory.GetCompany,
 * while the other members pass straight through. GetCompanyNamebyCompanyId casts that same object
 * to IDBCompany for its lookup by an int ID.
 */
using System;

using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.DATA;

namespace TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC
{
    class Company : IBLCompany
    {
        #region IBLOperations Members

        public int Insert(IEnvelope _envelope)
        {
            ICRUDOperations _ICrud = SetupDataFactory.GetCompany();
            CompanySchema schema = (CompanySchema)_envelope.GetMaster();
            validate(schema);
            // Here validation runs before the ID is generated, so a rejected schema is left
            // without a new CompanyID.
            schema.CompanyID = Guid.NewGuid().ToString();
            return _ICrud.Create(_envelope);
        }

        public int Edit(IEnvelope _envelope)
        {
            ICRUDOperations _ICrud = SetupDataFactory.GetCompany();
            CompanySchema schema = (CompanySchema)_envelope.GetMaster();
            validate(schema);
            return _ICrud.Update(_envelope);
        }

        public int Remove(IEnvelope _envelope)
        {
            ICRUDOperations _ICrud = SetupDataFactory.GetCompany();
            return _ICrud.Delete(_envelope);
        }

        public IEnvelope GetByID(IEnvelope _envelope)
        {
            ICRUDOperations _ICrud = SetupDataFactory.GetCompany();
            return _ICrud.SelectByID(_envelope);
        }
        /// <summary>
        /// Takes an int ID, unlike the string GUID IDs assigned in Insert.
        /// </summary>
        public IEnvelope GetCompanyNamebyCompanyId(int compID)
        {
            IDBCompany _Idb = (IDBCompany)SetupDataFactory.GetCompany();
            return _Idb.SelectCompanyNamebyCompanyId(compID);
        }
        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations _ICrud = SetupDataFactory.GetCompany();
            return _ICrud.SelectAll(RecordStatus.All); 
        }

        #endregion

        /// <summary>
        /// Code is checked before title; either one blank or whitespace-only throws, and a null
        /// field fails in Trim with NullReferenceException.
        /// </summary>
        private void validate(CompanySchema _schema)
        {
            if (_schema.CompanyCode.Trim() == "")
            {
                throw new Exception("Code cannot be empty");
            }
            Utilities.CheckCode(_schema.CompanyCode);
            if (_schema.CompanyTitle.Trim() == "")
            {
                throw new Exception("Title cannot be empty");
            }
        }
    }
}
