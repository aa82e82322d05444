/*
 * Extends ICRUDOperations with activation toggles, a name-to-id string lookup and a parameterless
 * maximum-code query.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public interface IDBCountry : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
        string SelectCountryIDbyName(string Name);
        int SelectMaxCode();
    }
}
