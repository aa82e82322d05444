/*
 * Business logic for rejection reasons: each operation gets the rejection-reason data object from
 * SetupDataFactory and passes the IEnvelope to it, and Insert and Edit validate the code and title
 * first. New records get a GUID id, and no transactions or state are involved.
 */
#region Using Directives ----------------------------------

using System;
using ESSCORE = TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using STUPDAT = TORSADEX.HR.HRIS.SETUP.DATA;
using HRISCORE = TORSADEX.HR.HRIS.CORE;
#endregion
namespace TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC
{
    internal class RejectionReason : IBLOperations
    {
        #region IBLOperations Members

        public int Insert(IEnvelope _envelope)
        {
            ICRUDOperations _DB = STUPDAT.SetupDataFactory.GetRejectionReason();
            RejectionReasonSchema _objSchema = (RejectionReasonSchema)_envelope.GetMaster();

            // The GUID overwrites any id the caller set and is assigned before Validate, so the
            // schema is changed even when validation throws.
            _objSchema.RejectionReasonID = System.Guid.NewGuid().ToString();

            Validate(_objSchema);

            return _DB.Create(_envelope);
        }

        public int Edit(IEnvelope _envelope)
        {
            ICRUDOperations _DB = STUPDAT.SetupDataFactory.GetRejectionReason();
            RejectionReasonSchema _objSchema = (RejectionReasonSchema)_envelope.GetMaster();

            Validate(_objSchema);
            return _DB.Update(_envelope);
        }

        public int Remove(IEnvelope _envelope)
        {
            ICRUDOperations _DB = STUPDAT.SetupDataFactory.GetRejectionReason();
            return _DB.Delete(_envelope);
        }

        public IEnvelope GetByID(IEnvelope _envelope)
        {
            ICRUDOperations _DB = STUPDAT.SetupDataFactory.GetRejectionReason();
            return _DB.SelectByID(_envelope);
        }

        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations _DB = STUPDAT.SetupDataFactory.GetRejectionReason();
            // Always requests RecordStatus.All, whatever _status holds.
            return _DB.SelectAll(RecordStatus.All);
        }
        #endregion
        /// <summary>
        /// A blank code is rejected before Utilities.CheckCode runs, and the title is checked last.
        /// Values are trimmed without a null check, so a null code or title throws
        /// NullReferenceException.
        /// </summary>
        private void Validate(RejectionReasonSchema _schema)
        {

            if (_schema.RejectionReasonCode.Trim() == "")
            {
                throw new Exception("Code cannot be empty");
            }
            Utilities.CheckCode(_schema.RejectionReasonCode);
            if (_schema.RejectionReasonTitle.Trim() == "")
            {
                throw new Exception("Title cannot be empty");
            }
        }
    }
}
