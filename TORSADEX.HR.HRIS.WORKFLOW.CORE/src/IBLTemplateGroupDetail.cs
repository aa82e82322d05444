/*
 * Business-layer contract that adds employees to, and removes them from, a template group.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.WORKFLOW.CORE
{
    public interface IBLTemplateGroupDetail : IBLOperations
    {
        int InsertEmployeeInGroup(IEnvelope _envelope ,string _id);
        int RemoveDetail(IEnvelope _envelope);
    }
}
