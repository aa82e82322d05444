/*
 * Data-layer contract for workflows that parallels IBLWF. Its GetCalendrForTaxType counterpart
 * here is SelectYearsForTax.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.WORKFLOW.CORE
{
    public interface IDBWF : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
        IEnvelope SelectWFBySearch(IEnvelope _envelope);
        IEnvelope SelectWFByEntityID(int _entityID);
        IEnvelope SelectMinStageOfWFlowByWFId(string _wfId);
        IEnvelope SelectFullyDefinedWorkFlows();
        IEnvelope SelectWFByEntityID(string _entityID);
        IEnvelope SelectFullyDefinedWorkFlowsByWFID(string _WFId);
        IEnvelope SelectFullyDefinedWorkFlowsByWFIDStageId(string _WFId, int _stageId);
        IEnvelope SelectFullyDefinedWorkFlowsByWFIDStageIdGreater(string _WFId, int _stageId);
        IEnvelope SelectYearsForTax(string type);
        IEnvelope SelectByTitle();
        IEnvelope SelectByTitle(string WFTitle);
        /// <summary>
        /// Sits beside SelectByTitle(string), with the same parameter and return type.
        /// </summary>
        IEnvelope GetByTitle(string WFTitle);
        string GetMaxCode(string tableName, string column);
    }
}
