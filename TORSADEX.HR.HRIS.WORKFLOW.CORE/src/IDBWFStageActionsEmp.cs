/*
 * Data-layer contract for stage employees, with Activate and Deactivate and two selects.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.WORKFLOW.CORE
{
    public interface IDBWFStageActionsEmp : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);

        IEnvelope SelectWFSpecificEmployees(string _wsg_ID);

        IEnvelope SelectEmpByID(IEnvelope _envelope);
    }
}
