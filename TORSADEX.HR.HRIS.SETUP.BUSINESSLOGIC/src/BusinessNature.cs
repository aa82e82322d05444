/*
 * Creates, reads, updates and deletes business nature records. It checks the BusinessNatureSchema
 * held as the envelope's master, then hands the envelope to the data object from
 * SetupDataFactory.GetBusinessNature. The class has no fields, and each method fetches its own
 * data object, so calls may come in any order. Insert gives the record a fresh GUID ID, and both
 * Insert and Edit run validate before anything is written. Remove and the two reads pass the
 * envelope straight through.
 */
using System;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.DATA;

namespace TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC
{
    #region Class Header
    /*
	'********************************** Class Header ***********************************
	'*                                                                                 *
	'* Project Name         : 
	'* Module Name          : HRISSETUP5 
	'* File Name            : HRISSETUP5_BusinessNature.cs
	'* Creation Date        : Jul 20, 2010 
	'*                                                                                 *
	'* Description          : 
	'*                                                                                 *
	'* Revision History     : 
	'*  Sr# -  	Version     Modified Date   MOdified By     Description              *
	'*---------------------------------------------------------------------------------*
	'   1.   -     001     	Jul 20, 2010               Initial Version                              *
	'*                                                                                 *
	'***********************************************************************************
	*/
    #endregion Class Header

    #region Imports Region

    #endregion Imports Region

    internal class BusinessNature : IBLOperations
    {
        #region Insert

        /// <summary>
        /// Returns the Create count unchanged. The ID is set before validate runs, so a rejected
        /// record still carries a new ID on its schema object, but nothing is written. A master
        /// that is not a BusinessNatureSchema fails the cast with InvalidCastException.
        /// </summary>
        public int Insert(IEnvelope _envelope)
        {
            ICRUDOperations _iCRUDOperations = SetupDataFactory.GetBusinessNature();
            BusinessNatureSchema _businessNatureSchema = (BusinessNatureSchema)(_envelope.GetMaster());
            _businessNatureSchema.BusinessNatureID = Guid.NewGuid().ToString();
            validate(_businessNatureSchema);
            return _iCRUDOperations.Create(_envelope);
        }

        #endregion Insert

        #region Edit

        /// <summary>
        /// Keeps whatever ID is already on the schema, so the caller must supply it. Only the code
        /// and title are checked before Update runs.
        /// </summary>
        public int Edit(IEnvelope _envelope)
        {
            ICRUDOperations _iCRUDOperations = SetupDataFactory.GetBusinessNature();
            BusinessNatureSchema _businessNatureSchema = (BusinessNatureSchema)(_envelope.GetMaster());
            validate(_businessNatureSchema);
            return _iCRUDOperations.Update(_envelope);
        }

        #endregion Edit

        #region Remove

        public int Remove(IEnvelope _envelope)
        {
            ICRUDOperations _iCRUDOperations = SetupDataFactory.GetBusinessNature();
            return _iCRUDOperations.Delete(_envelope);
        }

        #endregion Remove

        #region Get

        public IEnvelope GetByID(IEnvelope _envelope)
        {
            ICRUDOperations _iCRUDOperations = SetupDataFactory.GetBusinessNature();
            return _iCRUDOperations.SelectByID(_envelope);
        }

        /// <summary>
        /// Always asks for RecordStatus.All, whatever status is passed in.
        /// </summary>
        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations _iCRUDOperations = SetupDataFactory.GetBusinessNature();
            return _iCRUDOperations.SelectAll(RecordStatus.All);
        }

        #endregion Get
        #region Validators
        /// <summary>
        /// Checks run in a fixed order: blank code, then Utilities.CheckCode on the untrimmed code,
        /// then blank title. The first failure throws. Trim makes a code of only spaces count as
        /// empty, and a null code or title makes Trim throw NullReferenceException instead of these
        /// messages.
        /// </summary>
        private void validate(BusinessNatureSchema _schema)
        {
            if (_schema.BusinessNatureCode.Trim() == "")
            {

                throw new Exception("Code cannot be empty");

            }
            Utilities.CheckCode(_schema.BusinessNatureCode);

            if (_schema.BusinessNatureTitle.Trim() == "")
            {
                throw new Exception("Title cannot be empty");
            }
        }
        #endregion Validators
    }
}
