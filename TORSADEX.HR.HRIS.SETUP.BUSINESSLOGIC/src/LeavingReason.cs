/*
 * Business layer for leaving reasons. Every operation gets a data-access object from
 * SetupDataFactory.GetLeavingReason and passes the caller's envelope through to it. Insert and
 * Edit first cast the envelope's master to LeaveGroupSchema and run the private validate check,
 * which throws on a blank code or title so that no write is attempted. Insert also assigns a new
 * ID before that check. Remove, GetByID and GetAll forward the call with no checks.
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
	'* File Name            : HRISSETUP5_LeavingReason.cs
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

    internal class LeavingReason : IBLOperations
    {
        #region Insert

        /// <summary>
        /// The leaving-reason record uses the LeaveGroup schema and fields. A new GUID is set
        /// before validation.
        /// </summary>
        public int Insert(IEnvelope _envelope)
        {
            ICRUDOperations _iCRUDOperations = SetupDataFactory.GetLeavingReason();
            LeaveGroupSchema _leaveGroupSchema = (LeaveGroupSchema)(_envelope.GetMaster());
            // Any ID already in the schema is overwritten, so each Insert call gets a different
            // GUID string, even when the same envelope is passed twice.
            _leaveGroupSchema.LeaveGroupID = Guid.NewGuid().ToString();
            // If validation throws, Create is never reached, so a rejected record writes nothing
            // and the data object fetched above goes unused.
            validate(_leaveGroupSchema);
            return _iCRUDOperations.Create(_envelope);
        }

        #endregion Insert

        #region Edit

        /// <summary>
        /// Validates the same way as Insert before the update.
        /// </summary>
        public int Edit(IEnvelope _envelope)
        {
            ICRUDOperations _iCRUDOperations = SetupDataFactory.GetLeavingReason();
            LeaveGroupSchema _leaveGroupSchema = (LeaveGroupSchema)(_envelope.GetMaster());
            // No new ID is assigned here, so the update depends on the LeaveGroupID the caller
            // already put in the schema.
            validate(_leaveGroupSchema);
            return _iCRUDOperations.Update(_envelope);
        }

        #endregion Edit

        #region Remove

        /// <summary>
        /// Deletes with no validation here.
        /// </summary>
        public int Remove(IEnvelope _envelope)
        {
            ICRUDOperations _iCRUDOperations = SetupDataFactory.GetLeavingReason();
            // No schema cast or validation happens here; what the envelope must hold for a delete
            // is decided by the data object's Delete.
            return _iCRUDOperations.Delete(_envelope);
        }

        #endregion Remove

        #region Get

        public IEnvelope GetByID(IEnvelope _envelope)
        {
            ICRUDOperations _iCRUDOperations = SetupDataFactory.GetLeavingReason();
            // The envelope is forwarded as received, so the key it must carry is whatever the data
            // object's SelectByID reads from it.
            return _iCRUDOperations.SelectByID(_envelope);
        }

        /// <summary>
        /// Always asks for RecordStatus.All.
        /// </summary>
        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations _iCRUDOperations = SetupDataFactory.GetLeavingReason();
            // The _status argument is not used, so any value the caller passes gets the same
            // result.
            return _iCRUDOperations.SelectAll(RecordStatus.All);
        }

        #endregion Get

        /// <summary>
        /// Code and title must be non-null and not blank after trimming. CheckCode applies the
        /// shared code rule.
        /// </summary>
        private void validate(LeaveGroupSchema _schema)
        {
            // The blank check runs before CheckCode, so a code made only of spaces, such as "   ",
            // is rejected with the "Code cannot be empty" message.
            if (_schema.LeaveGroupCode.Trim() == "")
            {

                throw new Exception("Code cannot be empty");

            }
            Utilities.CheckCode(_schema.LeaveGroupCode);

            // The title is checked last, so a record with both a blank code and a blank title
            // reports only the code error.
            if (_schema.LeaveGroupTitle.Trim() == "")
            {
                throw new Exception("Title cannot be empty");
            }
        }
    }
}
