/*
 * Business-layer contract for listing workflow entities and resolving an entity title.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.WORKFLOW.CORE
{
    public interface IBLWFEntites : IBLOperations
    {
        IEnvelope GetALLWorkFlowEntites();

        string GetByEntityTitle(string _entityName);
    }
}
