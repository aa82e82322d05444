/*
 * Business rules for the actions attached to workflow stages. Insert and Edit read the master
 * record as a WFStageActionSchema and require a stage id before handing the envelope to a fresh
 * data object from WFDataFactory. Remove and the reads forward the envelope unchecked.
 * GetByWFStageID reaches a stage-filtered query by casting that data object to IDBWFStageActions.
 */
using System;
using System.Linq;

using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.DATA;
namespace TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC
{
    class WFStageActions:IBLWFStageActions
    {
        #region IBLOperations Members

        public int Insert(IEnvelope _envelope)
        {
            ICRUDOperations _crud = WFDataFactory.GetWFStageActions();
            // A master that is not a WFStageActionSchema throws InvalidCastException before
            // validation.
            WFStageActionSchema schema = (WFStageActionSchema)_envelope.GetMaster();
            validate(schema);
            return (_crud.Create(_envelope));
        }

        public int Edit(IEnvelope _envelope)
        {
            ICRUDOperations _crud = WFDataFactory.GetWFStageActions();
            WFStageActionSchema schema = (WFStageActionSchema)_envelope.GetMaster();
            validate(schema);
            return (_crud.Update(_envelope));
        }

        public int Remove(IEnvelope _envelope)
        {
            ICRUDOperations _crud = WFDataFactory.GetWFStageActions();
            return (_crud.Delete(_envelope));
        }

        public IEnvelope GetByID(IEnvelope _envelope)
        {
            ICRUDOperations _crud = WFDataFactory.GetWFStageActions();
            return (_crud.SelectByID(_envelope));
        }

        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations _crud = WFDataFactory.GetWFStageActions();
            return (_crud.SelectAll(RecordStatus.All));
        }

        /// <summary>
        /// Only the stage link is required: an empty string or null is rejected with a user-facing
        /// message, while whitespace passes.
        /// </summary>
        private void validate(WFStageActionSchema _schema)
        {
            if ((_schema.WFStageID == "") || (_schema.WFStageID == null))
            {
                throw new Exception("Please select Stages");
            }
        }

        public IEnvelope GetByWFStageID(string _wsg_ID)
        {
            // Throws InvalidCastException if the factory's object does not implement
            // IDBWFStageActions.
            IDBWFStageActions _idb = (IDBWFStageActions)WFDataFactory.GetWFStageActions();
            return (_idb.SelectByWFStageID(_wsg_ID));
        }



        #endregion
    }
}
