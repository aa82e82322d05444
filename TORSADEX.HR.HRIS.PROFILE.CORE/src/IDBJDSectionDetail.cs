/*
 * Adds to ICRUDOperations Activate, Deactivate and DeleteByID. GetMaxSectionDetailID takes an
 * envelope, not a JDID string. GetALLJDSectionDetail differs in case from GetAllJDSectionDetail in
 * IBLJDSection.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.PROFILE.CORE
{
    public interface IDBJDSectionDetail : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
        IEnvelope GetMaxSectionDetailID(IEnvelope _envelope);
        int DeleteByID(IEnvelope _envelope);
        IEnvelope GetALLJDSectionDetail(string JDID);


    }
}
