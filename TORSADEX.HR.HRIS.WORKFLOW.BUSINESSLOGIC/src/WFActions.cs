/*
 * Business rules for workflow actions. Each call gets a fresh data object from WFDataFactory and
 * forwards the envelope to it. Insert and Edit first read the envelope's master record as a
 * WFActionsSchema and run validate on it, so a missing title stops the write before the data layer
 * is reached. Remove and the reads pass straight through. The three GetActionsFor methods reach
 * queries beyond CRUD by casting the same data object to IDBWFActions.
 */
using System;
using System.Linq;

using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.DATA;
namespace TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC
{
    class WFActions:IBLWFActions
    {
        #region IBLOperations Members

        public int Insert(IEnvelope _envelope)
        {
            ICRUDOperations _crud = WFDataFactory.GetWFActions();
            // The cast throws InvalidCastException if the envelope's master is not a
            // WFActionsSchema, so validation and the write never run.
            WFActionsSchema schema = (WFActionsSchema)_envelope.GetMaster();
            validate(schema);
            return (_crud.Create(_envelope));
        }

        public int Edit(IEnvelope _envelope)
        {
            ICRUDOperations _crud = WFDataFactory.GetWFActions();
            WFActionsSchema schema = (WFActionsSchema)_envelope.GetMaster();
            validate(schema);
            return (_crud.Update(_envelope));
        }

        public int Remove(IEnvelope _envelope)
        {
            ICRUDOperations _crud = WFDataFactory.GetWFActions();
            return (_crud.Delete(_envelope));
        }

        public IEnvelope GetByID(IEnvelope _envelope)
        {
            ICRUDOperations _crud = WFDataFactory.GetWFActions();
            return (_crud.SelectByID(_envelope));
        }

        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations _crud = WFDataFactory.GetWFActions();
            return (_crud.SelectAll(RecordStatus.All));
        }

        public IEnvelope GetActionsForESS()
        {
            // Throws InvalidCastException if the factory's object does not implement IDBWFActions.
            IDBWFActions _idb = (IDBWFActions)WFDataFactory.GetWFActions();
            return (_idb.SelectActionsForESS());
        }

        public IEnvelope GetActionsForRecommendation()
        {
            IDBWFActions _idb = (IDBWFActions)WFDataFactory.GetWFActions();
            return (_idb.SelectActionsForRecommenadtion());
        }

        public IEnvelope GetActionsForAttendance()
        {
            IDBWFActions _idb = (IDBWFActions)WFDataFactory.GetWFActions();
            return (_idb.SelectActionsForAttendance());
        }
        /// <summary>
        /// Throws a plain Exception whose message is meant for the user; a title of only spaces
        /// passes.
        /// </summary>
        private void validate(WFActionsSchema _schema)
        {
            if ((_schema.Title == "") || (_schema.Title == null))
            {
                throw new Exception("Please enter Title");
            }
        }


        #endregion
    }
}
