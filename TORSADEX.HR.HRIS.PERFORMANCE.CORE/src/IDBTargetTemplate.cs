/*
 * Contract built on ICRUDOperations for target templates, adding a max sequence id query.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.PERFORMANCE.CORE
{
    public interface IDBTargetTemplate : ICRUDOperations
    {
        new int Activate(IEnvelope _envelope);
        new int Deactivate(IEnvelope _envelope);
        int GetMaxSeqID();
    }
}
