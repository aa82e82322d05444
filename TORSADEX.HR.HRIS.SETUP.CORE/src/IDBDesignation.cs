using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    /// <summary>
    /// Extends ICRUDOperations with envelope-based Activate and Deactivate calls that return int.
    /// </summary>
    public interface IDBDesignation : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
    }
}
