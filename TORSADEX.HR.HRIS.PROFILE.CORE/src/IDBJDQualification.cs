/*
 * Adds to ICRUDOperations Activate and Deactivate, two queries keyed by a JDID string, and a
 * DeleteByID that takes an envelope.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.PROFILE.CORE
{
    public interface IDBJDQualification : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
      
        IEnvelope GetALLJDQualification(string JDID);
        IEnvelope GetMaxJDQualificationID(string JDID);
        int DeleteByID(IEnvelope _envelope);
    }
}
