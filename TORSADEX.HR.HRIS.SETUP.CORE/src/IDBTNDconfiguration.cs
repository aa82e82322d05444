/*
 * Extends ICRUDOperations with activation, a read of all configurations and a lookup by title that
 * returns a string.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public interface IDBTNDconfiguration : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
        IEnvelope SelectALLTNDConfiguration();
        string SelectByConfigurationTitle(string _title);
    }
}
