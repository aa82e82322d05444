/*
 * Extends ICRUDOperations with activation, a name-to-id string lookup and a parameterless int max
 * code.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public interface IDBQualification : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
        string SelectQualificationIDbyName(string Name);
        int SelectMaxCode();

    }//IDBQualification
}//Ns1
