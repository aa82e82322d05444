/*
 * Adds HR action queries to IBLOperations; GetAllActionTypes takes no input, and every other
 * method takes and returns an IEnvelope.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.PERFORMANCE.CORE
{
    public interface IBLHRAction : IBLOperations
    {
        IEnvelope GetAllActionTypes();
        IEnvelope GetActionById(IEnvelope _envelope);
        IEnvelope GetActionTypeById(IEnvelope _envelope);
        IEnvelope GetActionByEmployee(IEnvelope _envelope);
        IEnvelope CheckCompensationByCri(IEnvelope _envelope);
    }
}
