/*
 * Extends ICRUDOperations with activation and a name-to-id lookup that returns a string.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public interface IDBWJInstitute : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
        string SelectInstituteIDbyName(string Name);
    }//IDBWJInstitute
}//Ns1
