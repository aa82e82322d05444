/*
 * Adds to ICRUDOperations Activate and Deactivate plus three section queries. Unlike the other JD
 * child interfaces, it declares no DeleteByID and no max-id lookup.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.PROFILE.CORE
{
    public interface IDBJDSection : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
        IEnvelope GetJDSectionWithDetail();
        IEnvelope GetJDSectionBySorOrder(int sortOrder, bool Active,string JDID);
        IEnvelope GetJDSectionIDBySorOrder(int sortOrder);
        
    }
}
