/*
 * Business-layer pass-through for assessment comment records. Each method gets a data-access
 * object from PerformanceDataFactory, forwards its envelope or arguments to the matching data
 * call, and returns that call's result unchanged. The class keeps no fields, so calls share no
 * state and need no set order. Only Insert and Edit check input first: they read the envelope's
 * master as an AssessmentCommentsSchema and throw before any data call when a required ID is an
 * empty string.
 */
using System;

using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.DATA;
namespace TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC
{
    public class AssessmentComments : IBLAssessmentComments
    {
        #region iblAssessment comments
        public int Insert(IEnvelope _envelope)  //B.L Method to insert new records to database(AssessmentComments)
        {
            IDBAssessmentComments _IDBAssessmentComments = PerformanceDataFactory.GetAssessmentComments();

            // The cast throws InvalidCastException when the envelope's master is another schema
            // type, so callers must load an AssessmentCommentsSchema into the envelope before
            // calling.
            AssessmentCommentsSchema _master = (AssessmentCommentsSchema)_envelope.GetMaster();

            // Only the exact empty string is rejected; a null or whitespace-only ID passes this
            // check and reaches Create.
            if (_master.AssessmentID == "")
                throw new Exception("AssessmentID cannot be empty");

            if (_master.PlanStageID == "")
                throw new Exception("Plan Stage cannot be empty");

            // Returns whatever Create reports; this layer adds no interpretation of the result.
            return _IDBAssessmentComments.Create(_envelope);
        }
        public int Edit(IEnvelope _envelope)   //B.L Method to update records to database(AssessmentComments)
        {
            IDBAssessmentComments _IDBAssessmentComments = PerformanceDataFactory.GetAssessmentComments();

            AssessmentCommentsSchema _master = (AssessmentCommentsSchema)_envelope.GetMaster();

            // An empty AssessorID or PlanStageID stops the update before the data layer is
            // reached.
            if (_master.AssessorID == "")
                throw new Exception("AssessmentID cannot be empty");

            if (_master.PlanStageID == "")
                throw new Exception("Plan Stage cannot be empty");
            return _IDBAssessmentComments.Update(_envelope);
        }
        public int Remove(IEnvelope _envelope) //B.L Method to delete records to database(AssessmentComments)
        {
            IDBAssessmentComments _IDBAssessmentComments = PerformanceDataFactory.GetAssessmentComments();
            // Remove performs no validation; the envelope goes to Delete exactly as given.
            return _IDBAssessmentComments.Delete(_envelope);
        }
        public IEnvelope GetByID(IEnvelope _envelope)  //B.L Method to select records to database(AssessmentComments) based on ID
        {
            IDBAssessmentComments _IDBAssessmentComments = PerformanceDataFactory.GetAssessmentComments();
            return _IDBAssessmentComments.SelectByID(_envelope);
        }
        public IEnvelope GetAll(RecordStatus _status) //B.L Method to select all records to database(AssessmentComments) based on Status
        {
            IDBAssessmentComments _IDBAssessmentComments = PerformanceDataFactory.GetAssessmentComments();
            return _IDBAssessmentComments.SelectAll(RecordStatus.All);
        }
        public int GetMaxID()
        {
            IDBAssessmentComments _IDBAssessmentComments = PerformanceDataFactory.GetAssessmentComments();
            return _IDBAssessmentComments.GetMaxID();
        }
        #endregion
        
        public IEnvelope GetCommentByAsmntID(IEnvelope _envelope)
        {
            IDBAssessmentComments _IDBAssessmentComments = PerformanceDataFactory.GetAssessmentComments();
            return _IDBAssessmentComments.GetCommentByAsmntID(_envelope);
        }
        public IEnvelope RetrieveByAsmnt_and_StgId(IEnvelope _envelope)
        {
            IDBAssessmentComments _IDBAssessmentComments = PerformanceDataFactory.GetAssessmentComments();
            return _IDBAssessmentComments.RetrieveByAsmnt_and_StgId(_envelope);
        }

        public int Update_ByAsmnt_and_StgId(IEnvelope _envelope)
        {
            IDBAssessmentComments _IDBAssessmentComments = PerformanceDataFactory.GetAssessmentComments();
            return _IDBAssessmentComments.Update_ByAsmnt_and_StgId(_envelope);
        }

        /// <summary>
        /// The three integers go to SelectByasmcmtId in the same order, so callers must match that
        /// order, since two of them carry near-identical names.
        /// </summary>
        public IEnvelope GetByAsmcmtid(int asmId,int asmid, int plnstgId)
        {
            IDBAssessmentComments _IDBAssessmentComments = PerformanceDataFactory.GetAssessmentComments();
            return _IDBAssessmentComments.SelectByasmcmtId(asmId,asmid,plnstgId);
        }

        /// <summary>
        /// Unlike Edit, this update and Update_ByAsmnt_and_StgId apply no schema checks, so empty
        /// IDs reach the data layer.
        /// </summary>
        public int Update_ByAsmnt_and_StgId_and_plnstgId(IEnvelope _envelope)
        {
            IDBAssessmentComments _IDBAssessmentComments = PerformanceDataFactory.GetAssessmentComments();
            return _IDBAssessmentComments.Update_ByAsmnt_and_StgId_and_plnstgId(_envelope);
        }
    }
}
