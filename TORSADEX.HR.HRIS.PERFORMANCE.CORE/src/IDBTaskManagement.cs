/*
 * Contract built on ICRUDOperations for tasks, adding two lookups that take a criteria string.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.PERFORMANCE.CORE
{
    public interface IDBTaskManagement : ICRUDOperations
    {
        new int Activate(IEnvelope _envelope);
        new int Deactivate(IEnvelope _envelope);


        /// <summary>
        /// Select and Get variants share one signature, so callers choose only by name.
        /// </summary>
        IEnvelope SelectTaskbyCriteria(string _cri);

        IEnvelope GetTaskbyCriteria(string _cri);
    }
}
