/*
 * Replaces a set of workflow modify-actor rows: Insert runs DeleteActor and then InsertsActor on
 * the same list inside one TransactionScope, so the deletes and creates commit together or not at
 * all. Both helpers read the envelope's master as a List<Object> and skip entries that are not
 * WFModifyActorSchema. Each remaining entry goes to the data object in a reused single-item
 * envelope. The other methods pass the envelope straight to the data object from
 * WFDataFactory.GetWFModifyActor().
 */
using System;
using System.Collections.Generic;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.DATA;
using System.Transactions;

namespace TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC
{
    class WFModifyActor : TORSADEX.HR.HRIS.WORKFLOW.CORE.IBLWFModifyActor, TORSADEX.HR.HRIS.CORE.IBLOperations
    {
        #region IBLOperations Members

        public int Insert(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            using (TransactionScope ts = new TransactionScope())
            {
                // DeleteActor returns 1 whenever the list is non-null, even if nothing was
                // deleted, so the only path to 0 is a null master; then Complete is never called.
                // An exception from either helper also leaves the scope uncompleted, so the
                // deletes roll back.
                if (DeleteActor(_envelope) > 0)
                {
                    {
                        InsertsActor(_envelope);
                        ts.Complete();
                        ts.Dispose();
                        return 1;
                    }
                }
                ts.Dispose();
                return 0;
            }
        }

        public int InsertsActor(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            List<Object> details = (List<Object>)(_envelope.GetMaster());
            TORSADEX.HR.HRIS.CORE.IEnvelope envDetail = new Envelope();
            TORSADEX.HR.HRIS.WORKFLOW.CORE.IDBWFModifyActor dbWfTmp = (TORSADEX.HR.HRIS.WORKFLOW.CORE.IDBWFModifyActor)TORSADEX.HR.HRIS.WORKFLOW.DATA.WFDataFactory.GetWFModifyActor();
            if (details != null)
            { 
            foreach (Object objScema in details)
            {
                if (objScema is WFModifyActorSchema)
                {
                    WFModifyActorSchema schWfTp = (WFModifyActorSchema)objScema; 
                    // Each created row gets a fresh GUID serial number that overwrites whatever
                    // SerialNo the schema carried, so the same objects used for the deletes
                    // receive new serials before insert.
                    schWfTp.SerialNo = Guid.NewGuid().ToString();
                    // One envelope is reused, with its master replaced before each Create, so each
                    // call sees only the current schema.
                    envDetail.SetMaster(objScema);
                        dbWfTmp.Create(envDetail);
                }
            }
            return 1;
            }
            return 0;
        }

        public int DeleteActor(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            List<Object> details = (List<Object>)(_envelope.GetMaster());
            TORSADEX.HR.HRIS.CORE.IEnvelope envDetail = new Envelope();
            TORSADEX.HR.HRIS.WORKFLOW.CORE.IDBWFModifyActor dbWfTmp = (TORSADEX.HR.HRIS.WORKFLOW.CORE.IDBWFModifyActor)TORSADEX.HR.HRIS.WORKFLOW.DATA.WFDataFactory.GetWFModifyActor();
            if (details != null)
            {
                foreach (Object objScema in details)
                {
                    if (objScema is WFModifyActorSchema)
                    {
                        envDetail.SetMaster(objScema);
                        dbWfTmp.Delete(envDetail);

                    }
                }
                // Returns 1 for any non-null list, including an empty one or one holding no
                // WFModifyActorSchema entries, whatever the individual Delete calls report.
                return 1;
            }
            return 0;
        }

        public int Edit(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            TORSADEX.HR.HRIS.CORE.ICRUDOperations dbWfTmp = TORSADEX.HR.HRIS.WORKFLOW.DATA.WFDataFactory.GetWFModifyActor();
             
            WFModifyActorSchema wfTp = (WFModifyActorSchema)(_envelope.GetMaster()); 
            return dbWfTmp.Update(_envelope);
        }

        public int Remove(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            TORSADEX.HR.HRIS.CORE.ICRUDOperations dbWfTmp = TORSADEX.HR.HRIS.WORKFLOW.DATA.WFDataFactory.GetWFModifyActor();
            return dbWfTmp.Delete(_envelope);
        }

        public TORSADEX.HR.HRIS.CORE.IEnvelope GetByID(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            TORSADEX.HR.HRIS.CORE.ICRUDOperations dbWfTmp = TORSADEX.HR.HRIS.WORKFLOW.DATA.WFDataFactory.GetWFModifyActor();
            return dbWfTmp.SelectByID(_envelope);
        }

        public TORSADEX.HR.HRIS.CORE.IEnvelope GetByModifyActor(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            TORSADEX.HR.HRIS.WORKFLOW.CORE.IDBWFModifyActor dbWfTmp = (TORSADEX.HR.HRIS.WORKFLOW.CORE.IDBWFModifyActor)TORSADEX.HR.HRIS.WORKFLOW.DATA.WFDataFactory.GetWFModifyActor();
            return dbWfTmp.SelectForWFModifyActor(_envelope);
        }

        public TORSADEX.HR.HRIS.CORE.IEnvelope GetAll(TORSADEX.HR.HRIS.CORE.RecordStatus _status)
        {
            TORSADEX.HR.HRIS.CORE.ICRUDOperations dbWfTmp = TORSADEX.HR.HRIS.WORKFLOW.DATA.WFDataFactory.GetWFModifyActor();
            return dbWfTmp.SelectAll(RecordStatus.All);
        }

        #endregion
    }
}
