/*
 * Business-layer contract that reads the employees tied to a workflow stage.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.WORKFLOW.CORE
{
    public interface IBLWFStageActionsEmp : IBLOperations
    {
         IEnvelope GetWFSpecificEmployees(string _wsg_ID);

         IEnvelope GetEmpByID(IEnvelope _envelope);
    }
}
