/*
 * Extends ICRUDOperations with activation toggles, a name-to-id lookup returning a string and a
 * parameterless blood-group list.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public interface IDBBloodGroup : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);

        string SelectBloodGroupIDbyName(string Name);
        IEnvelope SelectAllBloodGroup();
        
    }
}
