/*
 * Business logic for institutes: it validates code and name, gives new records a GUID id, and
 * passes every operation as an IEnvelope to the institute data object from SetupDataFactory. It
 * opens no transactions and keeps no state between calls, and it adds a lookup of an institute id
 * by name.
 */
#region Using Directives ----------------------------------

using System;

using TORSADEX.HR.HRIS.CORE;

using System.Transactions;

using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.DATA;

using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.HRIS.ESS.DATA;
using STUPDAT = TORSADEX.HR.HRIS.SETUP.DATA;
using HRISCORE = TORSADEX.HR.HRIS.CORE;
using ESSCORE = TORSADEX.HR.HRIS.ESS.CORE;

#endregion

namespace TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC
{
    internal  class Institute: IBLInstitute
    {
        #region IBLOperations Members

        public int Insert(IEnvelope _envelope)
        {
            ICRUDOperations _DB = STUPDAT.SetupDataFactory.GetInstitute();
            InstituteSchema _objSchema = (InstituteSchema)_envelope.GetMaster();
          
                // The GUID replaces any InstituteID the caller set, and this happens before
                // validation, so a rejected schema still ends up with the new id.
                _objSchema.InstituteID = System.Guid.NewGuid().ToString();

                validate(_objSchema);
                return _DB.Create(_envelope);

           
           
        }

        public int Edit(IEnvelope _envelope)
        {
            ICRUDOperations _DB = STUPDAT.SetupDataFactory.GetInstitute();
            InstituteSchema _objSchema = (InstituteSchema)_envelope.GetMaster();

            validate(_objSchema);
            return _DB.Update(_envelope);
        }

        /// <summary>
        /// Deletes directly through the data layer with no validation.
        /// </summary>
        public int Remove(IEnvelope _envelope)
        {
            ICRUDOperations _DB = STUPDAT.SetupDataFactory.GetInstitute();
            return _DB.Delete(_envelope);
        }

        public IEnvelope GetByID(IEnvelope _envelope)
        {
            ICRUDOperations _DB = STUPDAT.SetupDataFactory.GetInstitute();
            return _DB.SelectByID(_envelope);
        }

        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations _DB = STUPDAT.SetupDataFactory.GetInstitute();
            // Both list methods ignore _status and always pass RecordStatus.All.
            return _DB.SelectAll(RecordStatus.All);
        }

        /// <summary>
        /// Uses SelectAllInstitute from IDBInstitute, which is a different query from the
        /// ICRUDOperations SelectAll used by GetAll.
        /// </summary>
        public IEnvelope GetAllInstitute(RecordStatus _status)
        {
            IDBInstitute _DB = (IDBInstitute)STUPDAT.SetupDataFactory.GetInstitute();
            return _DB.SelectAllInstitute(RecordStatus.All);
        }
      
        
        #endregion
        /// <summary>
        /// The empty-code check runs before Utilities.CheckCode, so a blank code always gets "Code
        /// cannot be empty". Values are trimmed without a null check, so a null code or name throws
        /// NullReferenceException.
        /// </summary>
        private void validate(InstituteSchema _schema)
        {

            if(_schema.InstituteCode.Trim()=="")
            {
                throw new Exception("Code cannot be empty");
            }
            Utilities.CheckCode(_schema.InstituteCode);
            if (_schema.InstituteName.Trim() == "")
            {
                throw new Exception("Title cannot be empty");
            }
        }

        #region IBLInstitute Members



        /// <summary>
        /// The name is passed to the data layer unchanged, with no trimming or validation.
        /// </summary>
        public string GetInstituteIDbyName(string Name)
        {
            IDBInstitute _DB = (IDBInstitute)STUPDAT.SetupDataFactory.GetInstitute();
            return _DB.SelectInstituteIDbyName(Name);
        }

        #endregion
    }
}
