/*
 * Extends ICRUDOperations with activation, a name-to-id string lookup and a read of all genders.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public interface IDBGender : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
        string SelectGenderIDbyName(string Name);
        IEnvelope SelectAllGenders();

    }//IDBGender
}//Ns1
