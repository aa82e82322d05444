/*
 * Extends ICRUDOperations with activation toggles and a module lookup, each passing an IEnvelope.
 */
using TORSADEX.HR.HRIS.CORE;
namespace TORSADEX.HR.HRIS.CORESPONDENCE.CORE
{
    public interface IDBModuleComponent : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
        IEnvelope SelectByModuleID(IEnvelope _envelope);
    }
}
