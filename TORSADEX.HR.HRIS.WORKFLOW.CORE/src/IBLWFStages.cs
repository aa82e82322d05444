/*
 * Business-layer contract for workflow stages and their actors, read by workflow, sequence number
 * or stage.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.WORKFLOW.CORE
{
    public interface IBLWFStages : IBLOperations
    {
       IEnvelope GetByWFID(IEnvelope _envelope);

        IEnvelope GetByWFAndSeqNo(string _wf_ID, int _seqNo);

        /// <summary>
        /// The stage number is a string here, while GetByWFAndSeqNo takes an int.
        /// </summary>
        IEnvelope GetActorModifiableStage(string _wfId, string _stageNo);
        IEnvelope GetModifiableActors(string _wsgId,string _tmpId,string _tmpSeqNo);
        IEnvelope GetAllImmediateActor();
    }
}
