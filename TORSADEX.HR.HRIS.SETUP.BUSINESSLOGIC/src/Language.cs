/*
 * Creates, reads, updates and deletes language records. It validates the LanguageSchema held as
 * the envelope's master and then calls the data object from SetupDataFactory.GetLanguage. Each
 * method gets its own data object, and no state is shared. Only Insert and Edit check input.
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
	'* File Name            : HRISSETUP5_Language.cs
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

    internal class Language : IBLOperations
    {
        #region Insert

        /// <summary>
        /// The GUID ID is assigned before validate, so a rejected record keeps a new ID on its
        /// schema object but is not written. The method returns the Create count as is.
        /// </summary>
        public int Insert(IEnvelope _envelope)
        {
            ICRUDOperations _iCRUDOperations = SetupDataFactory.GetLanguage();
            LanguageSchema _languageSchema = (LanguageSchema)(_envelope.GetMaster());
            _languageSchema.LanguageID = Guid.NewGuid().ToString();
            validate(_languageSchema);
            return _iCRUDOperations.Create(_envelope);
        }

        #endregion Insert

        #region Edit

        /// <summary>
        /// The schema's existing ID is kept, and validate must pass before Update is called.
        /// </summary>
        public int Edit(IEnvelope _envelope)
        {
            ICRUDOperations _iCRUDOperations = SetupDataFactory.GetLanguage();
            LanguageSchema _languageSchema = (LanguageSchema)(_envelope.GetMaster());
            validate(_languageSchema);
            return _iCRUDOperations.Update(_envelope);
        }

        #endregion Edit

        #region Remove

        public int Remove(IEnvelope _envelope)
        {
            ICRUDOperations _iCRUDOperations = SetupDataFactory.GetLanguage();
            return _iCRUDOperations.Delete(_envelope);
        }

        #endregion Remove

        #region Get

        public IEnvelope GetByID(IEnvelope _envelope)
        {
            ICRUDOperations _iCRUDOperations = SetupDataFactory.GetLanguage();
            return _iCRUDOperations.SelectByID(_envelope);
        }

        /// <summary>
        /// The status argument is ignored, and RecordStatus.All is always passed.
        /// </summary>
        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations _iCRUDOperations = SetupDataFactory.GetLanguage();
            return _iCRUDOperations.SelectAll(RecordStatus.All);
        }

        #endregion Get
        #region Validators
        /// <summary>
        /// Checks run in order: blank code, then Utilities.CheckCode, then blank title. The first
        /// failure throws a plain Exception. A null code or title makes Trim throw
        /// NullReferenceException instead.
        /// </summary>
        private void validate(LanguageSchema _schema)
        {
            if (_schema.LanguageCode.Trim() == "")
            {

                throw new Exception("Code cannot be empty");
            }
            Utilities.CheckCode(_schema.LanguageCode);

            if (_schema.LanguageTitle.Trim() == "")
            {
                throw new Exception("Title cannot be empty");
            }
        }
        #endregion Validators
    }
}
