/*
 * Manages designation records through two sets of methods. The plain methods create, read, update
 * and delete: they check a DesignationSchema and pass the envelope to the designation data object.
 * The three WithSyncLog methods wrap each designation write in a System.Transactions scope and add
 * an HRMSSynlogSchema row in it. They take that schema from the envelope's detail, and they
 * complete the scope only when the designation write reports more than zero rows. The class has no
 * fields, and each method fetches its data objects from SetupDataFactory itself.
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
	'* File Name            : HRISSETUP5_Designation.cs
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

    internal class Designation : IBLDesignation
    {
        #region Insert

        /// <summary>
        /// The GUID ID is assigned before validate, so a rejected record still holds a new ID on
        /// its schema object but is never written. The method returns the Create count unchanged.
        /// </summary>
        public int Insert(IEnvelope _envelope)
        {

            ICRUDOperations _iCRUDOperations = SetupDataFactory.GetDesignation();
            DesignationSchema _designationSchema = (DesignationSchema)(_envelope.GetMaster());
            _designationSchema.DesignationID = Guid.NewGuid().ToString();
            validate(_designationSchema);
            return _iCRUDOperations.Create(_envelope);
        }

        #endregion Insert

        #region Edit

        /// <summary>
        /// The schema's existing ID is left as supplied, and validate must pass before Update is
        /// called.
        /// </summary>
        public int Edit(IEnvelope _envelope)
        {

            ICRUDOperations _iCRUDOperations = SetupDataFactory.GetDesignation();
            DesignationSchema _designationSchema = (DesignationSchema)(_envelope.GetMaster());
            validate(_designationSchema);
            return _iCRUDOperations.Update(_envelope);
        }

        #endregion Edit

        #region Remove

        /// <summary>
        /// Passes the envelope to Delete without any checks and returns its count.
        /// </summary>
        public int Remove(IEnvelope _envelope)
        {

            ICRUDOperations _iCRUDOperations = SetupDataFactory.GetDesignation();
            return _iCRUDOperations.Delete(_envelope);
        }

        #endregion Remove

        #region Get

        public IEnvelope GetByID(IEnvelope _envelope)
        {

            ICRUDOperations _iCRUDOperations = SetupDataFactory.GetDesignation();
            return _iCRUDOperations.SelectByID(_envelope);
        }

        /// <summary>
        /// Ignores the status argument and always requests RecordStatus.All.
        /// </summary>
        public IEnvelope GetAll(RecordStatus _status)
        {

            ICRUDOperations _iCRUDOperations = SetupDataFactory.GetDesignation();
            return _iCRUDOperations.SelectAll(RecordStatus.All);
        }

        #endregion Get

        /// <summary>
        /// The title is checked only after the code passes the blank test and Utilities.CheckCode.
        /// A null code or title makes Trim throw NullReferenceException instead of these messages.
        /// </summary>
        private void validate(DesignationSchema _schema)
        {
            // The code is compared with an empty string, so a blank code is rejected here
            // before it reaches CheckCode.
            if (_schema.DesignationCode.Trim() == "")
            {

                throw new Exception("Code cannot be empty");
            }
            Utilities.CheckCode(_schema.DesignationCode);

            if (_schema.DesignationTitle.Trim() == "")
            {
                throw new Exception("Title cannot be empty");
            }
        }

        #region Insert

        /// <summary>
        /// The designation Create and the sync-log Create share one ambient TransactionScope. The
        /// scope is completed only after Create returns more than zero and the log write returns
        /// without throwing. Any exception, including one from validate, leaves the scope
        /// uncompleted, so nothing enlisted in it is kept.
        /// </summary>
        public int InsertWithSyncLog(IEnvelope _envelope)
        {
            using (System.Transactions.TransactionScope _scope = new System.Transactions.TransactionScope())
            {

                ICRUDOperations _iCRUDOperations = SetupDataFactory.GetDesignation();
                DesignationSchema _designationSchema = (DesignationSchema)(_envelope.GetMaster());
                // The detail must be an HRMSSynlogSchema, or the cast throws InvalidCastException
                // before any write.
                HRMSSynlogSchema _hrmsSynlogSchema = (HRMSSynlogSchema)(_envelope.GetDetail());

                validate(_designationSchema);

                // Here the ID is assigned after validate succeeds, the reverse of Insert.
                _designationSchema.DesignationID = Guid.NewGuid().ToString();

                if (_iCRUDOperations.Create(_envelope) > 0)
                {
                    ICRUDOperations _iCRUDOperations1 = SetupDataFactory.GetHRMSSynclog();
                    IEnvelope _envelopeSync = new Envelope();
                    // The log schema is placed as the master of a fresh Envelope, separate from
                    // the caller's envelope, for the sync-log data object.
                    _envelopeSync.SetMaster(_hrmsSynlogSchema);
                    // The log Create's count is not examined. The method returns 1 once the
                    // designation count was positive and this call returned.
                    _iCRUDOperations1.Create(_envelopeSync);
                    _scope.Complete();
                    _scope.Dispose();
                    return 1;
                }
                else
                {
                    // Disposing without Complete rolls back the scope, and the caller sees 0
                    // rather than an exception.
                    _scope.Dispose();
                    return 0;
                }
            }



        }

        #endregion Insert

        #region Edit

        /// <summary>
        /// Returns 1 after Update reports more than zero rows and the sync-log entry is written
        /// inside the same scope. A zero count disposes the scope uncompleted and returns 0.
        /// </summary>
        public int EditWithSyncLog(IEnvelope _envelope)
        {
            using (System.Transactions.TransactionScope _scope = new System.Transactions.TransactionScope())
            {
                ICRUDOperations _iCRUDOperations = SetupDataFactory.GetDesignation();
                DesignationSchema _designationSchema = (DesignationSchema)(_envelope.GetMaster());
                HRMSSynlogSchema _hrmsSynlogSchema = (HRMSSynlogSchema)(_envelope.GetDetail());
                if (_iCRUDOperations.Update(_envelope) > 0)
                {
                    ICRUDOperations _iCRUDOperations1 = SetupDataFactory.GetHRMSSynclog();
                    IEnvelope _envelopeSync = new Envelope();
                    _envelopeSync.SetMaster(_hrmsSynlogSchema);
                    _iCRUDOperations1.Create(_envelopeSync);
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

        #endregion Edit

        #region Delete

        /// <summary>
        /// Only the detail is read. The whole envelope goes to Delete, and the log row is added
        /// only when Delete reports more than zero rows.
        /// </summary>
        public int DeleteWithSyncLog(IEnvelope _envelope)
        {
            using (System.Transactions.TransactionScope _scope = new System.Transactions.TransactionScope())
            {
                ICRUDOperations _iCRUDOperations = SetupDataFactory.GetDesignation();
                HRMSSynlogSchema _hrmsSynlogSchema = (HRMSSynlogSchema)(_envelope.GetDetail());
                if (_iCRUDOperations.Delete(_envelope) > 0)
                {
                    ICRUDOperations _iCRUDOperations1 = SetupDataFactory.GetHRMSSynclog();
                    IEnvelope _envelopeSync = new Envelope();
                    _envelopeSync.SetMaster(_hrmsSynlogSchema);
                    _iCRUDOperations1.Create(_envelopeSync);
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

        #endregion Delete
    }
}
