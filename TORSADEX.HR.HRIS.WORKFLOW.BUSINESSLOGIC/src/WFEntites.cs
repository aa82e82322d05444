/*
 * Business rules for workflow entities, each of which must carry a title and a workflow id. Each
 * method gets a fresh data object from WFDataFactory and forwards the envelope to it. Insert
 * stamps a new GUID as the entity id and then validates. Edit only validates, so the stored id is
 * kept. Lookups beyond CRUD cast the data object to IDBWFEntites.
 */
using System;
using System.Linq;

using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.DATA;
namespace TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC
{
    class WFEntites:IBLWFEntites
    {
        #region IBLOperations Members

        public int Insert(IEnvelope _envelope)
        {
            ICRUDOperations _crud = WFDataFactory.GetWFEntites();
            WFEntitesSchema schema = (WFEntitesSchema)_envelope.GetMaster();
            // The id is always replaced by a new GUID string, so any id the caller set is lost.
            // The assignment comes before validate, so the schema is changed even when validation
            // then throws.
            schema.WorkFlowEntityID = System.Guid.NewGuid().ToString();
            validate(schema);
            return (_crud.Create(_envelope));
        }

        public int Edit(IEnvelope _envelope)
        {
            ICRUDOperations _crud = WFDataFactory.GetWFEntites();
            WFEntitesSchema schema = (WFEntitesSchema)_envelope.GetMaster();
            validate(schema);
            return (_crud.Update(_envelope));
        }

        public int Remove(IEnvelope _envelope)
        {
            ICRUDOperations _crud = WFDataFactory.GetWFEntites();
            return (_crud.Delete(_envelope));
        }

        public IEnvelope GetByID(IEnvelope _envelope)
        {
            ICRUDOperations _crud = WFDataFactory.GetWFEntites();
            return (_crud.SelectByID(_envelope));
        }

        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations _crud = WFDataFactory.GetWFEntites();
            return (_crud.SelectAll(RecordStatus.All));
        }

        public IEnvelope GetALLWorkFlowEntites()
        {
            IDBWFEntites _idb = (IDBWFEntites)WFDataFactory.GetWFEntites();
            return (_idb.SelectALLWorkFlowEntites());
        }

        /// <summary>
        /// Checks run in order, so a record missing both title and workflow reports only the title;
        /// whitespace-only values pass.
        /// </summary>
        private void validate(WFEntitesSchema _schema)
        {
            if ((_schema.Title == "") || (_schema.Title == null))
            {
                throw new Exception("Please enter Work Flow Entites Title");
            }
            if (_schema.WorkFlowID == "" || _schema.WorkFlowID == null)
            {
                throw new Exception("Please select Work Flow");
            }
        }

        /// <summary>
        /// Returns a single string from the data layer for the given entity title, not an envelope.
        /// </summary>
        public string GetByEntityTitle(string _entityName)
        {
            IDBWFEntites _local = (IDBWFEntites)WFDataFactory.GetWFEntites();
            return _local.SelectByEntityTitle(_entityName);
        }


        #endregion

        #region IBLWFEntites Members


        #endregion
    }
}
