/*
 * Creates, reads, updates and deletes competency records. It validates the CompetencySchema held
 * as the envelope's master, then calls the data object from SetupDataFactory.GetCompetency. The
 * class keeps no state, each method obtains its own data object, and only Insert and Edit check
 * input.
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
	'* File Name            : HRISSETUP5_Competency.cs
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

    internal class Competency : IBLOperations
    {
        #region Insert

        /// <summary>
        /// Validation runs before the GUID ID is assigned, so a rejected schema is left without a
        /// new ID. The method returns the Create count unchanged.
        /// </summary>
        public int Insert(IEnvelope _envelope)
        {
            ICRUDOperations _iCRUDOperations = SetupDataFactory.GetCompetency();
            CompetencySchema _competencySchema = (CompetencySchema)(_envelope.GetMaster());
            validate(_competencySchema);
            _competencySchema.CompetencyID = Guid.NewGuid().ToString();
            return _iCRUDOperations.Create(_envelope);
        }

        #endregion Insert

        #region Edit

        /// <summary>
        /// The ID on the schema is kept as supplied, and only the code and title are checked before
        /// Update.
        /// </summary>
        public int Edit(IEnvelope _envelope)
        {
            ICRUDOperations _iCRUDOperations = SetupDataFactory.GetCompetency();
            CompetencySchema _competencySchema = (CompetencySchema)(_envelope.GetMaster());
            validate(_competencySchema);
            return _iCRUDOperations.Update(_envelope);
        }

        #endregion Edit

        #region Remove

        public int Remove(IEnvelope _envelope)
        {
            ICRUDOperations _iCRUDOperations = SetupDataFactory.GetCompetency();
            return _iCRUDOperations.Delete(_envelope);
        }

        #endregion Remove

        #region Get

        public IEnvelope GetByID(IEnvelope _envelope)
        {
            ICRUDOperations _iCRUDOperations = SetupDataFactory.GetCompetency();
            return _iCRUDOperations.SelectByID(_envelope);
        }

        /// <summary>
        /// The status argument is not used. RecordStatus.All is always passed, so every record
        /// comes back whatever the caller asks for.
        /// </summary>
        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations _iCRUDOperations = SetupDataFactory.GetCompetency();
            return _iCRUDOperations.SelectAll(RecordStatus.All);
        }

        #endregion Get
        #region Validators
        /// <summary>
        /// The blank-code check comes first, so Utilities.CheckCode never sees a code made only of
        /// spaces. The title is tested last. A null code or title makes Trim throw
        /// NullReferenceException instead of these messages.
        /// </summary>
        private void validate(CompetencySchema _schema)
        {
            if (_schema.CompetencyCode.Trim() == "")
            {

                throw new Exception("Code cannot be empty");

            }
            Utilities.CheckCode(_schema.CompetencyCode);

            if (_schema.CompetencyTitle.Trim() == "")
            {
                throw new Exception("Title cannot be empty");
            }
        }
        #endregion Validators
    }
}
