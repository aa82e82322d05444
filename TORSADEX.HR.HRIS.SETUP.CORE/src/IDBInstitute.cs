/*
 * Extends ICRUDOperations with activation, a name-to-id string lookup and a read of all institutes
 * filtered by a RecordStatus value.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public interface IDBInstitute : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
        string SelectInstituteIDbyName(string Name);
        IEnvelope SelectAllInstitute(RecordStatus _status);

    }//IDBInstitute
}//Ns1
