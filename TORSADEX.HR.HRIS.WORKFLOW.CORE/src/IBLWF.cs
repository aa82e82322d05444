/*
 * Declares the business-layer contract for workflow definitions, extending IBLOperations. Every
 * member returns an IEnvelope except GetMaxCode, which returns a string.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.WORKFLOW.CORE
{
    public interface IBLWF : IBLOperations
    {
        IEnvelope GetWFBySearch(IEnvelope _envelope);
        /// <summary>
        /// Overloaded with a string entity id below.
        /// </summary>
        IEnvelope GetWFByEntityID(int _entityID);
        IEnvelope GetMinStageOfWFlowByWFId(string _wfId);
        IEnvelope GetFullyDefinedWorkFlows();
        IEnvelope GetWFByEntityID(string _entityID);
        IEnvelope GetFullyDefinedWorkFlows(string _wfID);
        /// <summary>
        /// These two differ only by name and take the same workflow id and stage id.
        /// </summary>
        IEnvelope GetFullyDefinedWorkFlowsByWFIDStageId(string _wfID, int _stageId);
        IEnvelope GetFullyDefinedWorkFlowsByWFIDStageIdGreater(string _wfID, int _stageId);
        IEnvelope GetCalendrForTaxType(string type);
        IEnvelope GetByTitle();
        IEnvelope GetByTitle(string WFTitle);
        string GetMaxCode(string tableName, string column);
    }
}
