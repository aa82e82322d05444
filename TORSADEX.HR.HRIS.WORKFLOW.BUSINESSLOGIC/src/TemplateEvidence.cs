/*
 * Business-layer operations for template evidence records, each getting a data object from
 * WFDataFactory.GetTemplateEvidence() and passing the caller's envelope through unchanged. Insert
 * is the only path that checks input first: it casts the envelope's master to
 * TemplateEvidencecsSchema and runs validate, so a blank name, type, extension or description
 * throws before anything is created. The two extra lookups cast the same factory object to
 * IDBTemplateEvidence to reach queries outside the CRUD interface.
 */
using System;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.DATA;

namespace TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC
{
    class TemplateEvidence : TORSADEX.HR.HRIS.WORKFLOW.CORE.IBLTemplateEvidence, TORSADEX.HR.HRIS.CORE.IBLOperations
    {
        #region IBLOperations Members

        public int Insert(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            TORSADEX.HR.HRIS.CORE.ICRUDOperations dbWfTmp = TORSADEX.HR.HRIS.WORKFLOW.DATA.WFDataFactory.GetTemplateEvidence();
            // The master must be a TemplateEvidencecsSchema; any other type throws
            // InvalidCastException before validation runs.
            TemplateEvidencecsSchema wfTp = (TemplateEvidencecsSchema)(_envelope.GetMaster());
            validate(wfTp);

            return dbWfTmp.Create(_envelope);
        }

        public int Edit(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            TORSADEX.HR.HRIS.CORE.ICRUDOperations dbWfTmp = TORSADEX.HR.HRIS.WORKFLOW.DATA.WFDataFactory.GetTemplateEvidence();
            return dbWfTmp.Update(_envelope);
        }

        public int Remove(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            TORSADEX.HR.HRIS.CORE.ICRUDOperations dbWfTmp = TORSADEX.HR.HRIS.WORKFLOW.DATA.WFDataFactory.GetTemplateEvidence();
            return dbWfTmp.Delete(_envelope);
        }

        public TORSADEX.HR.HRIS.CORE.IEnvelope GetByID(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            TORSADEX.HR.HRIS.CORE.ICRUDOperations dbWfTmp = TORSADEX.HR.HRIS.WORKFLOW.DATA.WFDataFactory.GetTemplateEvidence();
            return dbWfTmp.SelectByID(_envelope);
        }

        public TORSADEX.HR.HRIS.CORE.IEnvelope GetAll(TORSADEX.HR.HRIS.CORE.RecordStatus _status)
        {
            TORSADEX.HR.HRIS.CORE.ICRUDOperations dbWfTmp = TORSADEX.HR.HRIS.WORKFLOW.DATA.WFDataFactory.GetTemplateEvidence();
            return dbWfTmp.SelectAll(RecordStatus.All);
        }

        #endregion

        private void validate(TemplateEvidencecsSchema _schema)
        {
            // Checks run in order and stop at the first blank field; values are trimmed first, so
            // a value of only spaces counts as blank, e.g. an EvidenceName of "  " fails with the
            // name message.
            if (_schema.EvidenceName.Trim() == "")
            {
                throw new System.Exception("Evidence Name cannot be empty");
            }
            if (_schema.EvidenceType.Trim() == "")
            {
                throw new System.Exception("Type cannot be empty");
            }
            if (_schema.EvidenceExt.Trim() == "")
            {
                throw new System.Exception("Extension cannot be empty");
            }
            if (_schema.EvidenceDescription.Trim() == "")
            {
                throw new System.Exception("Description cannot be empty");
            }
        }
        public TORSADEX.HR.HRIS.CORE.IEnvelope GetEvidenceById(string _empid,string TempId,int SeqNo)
        {
            // The cast succeeds only if the factory's object also implements IDBTemplateEvidence;
            // otherwise InvalidCastException is thrown.
            TORSADEX.HR.HRIS.WORKFLOW.CORE.IDBTemplateEvidence dbInfo = (TORSADEX.HR.HRIS.WORKFLOW.CORE.IDBTemplateEvidence)TORSADEX.HR.HRIS.WORKFLOW.DATA.WFDataFactory.GetTemplateEvidence();
            return dbInfo.SelectEvidenceById(_empid, TempId, SeqNo);
        }

        public int RemoveByEmpIdAndRefId(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            TORSADEX.HR.HRIS.WORKFLOW.CORE.IDBTemplateEvidence dbInfo = (TORSADEX.HR.HRIS.WORKFLOW.CORE.IDBTemplateEvidence)TORSADEX.HR.HRIS.WORKFLOW.DATA.WFDataFactory.GetTemplateEvidence();
            return dbInfo.DeleteByEmpIDAndRefID(_envelope);
        }
    }
}
