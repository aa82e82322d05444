/*
 * Adds to ICRUDOperations Activate and Deactivate, a fetch-all and a max-id lookup keyed by a JDID
 * string, and an envelope-based DeleteByID.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.PROFILE.CORE
{
    public interface IDBJDLanguage : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
      
        IEnvelope GetALLJDLanguage(string JDID);
        IEnvelope GetMaxJDLanguageID(string JDID);
        int DeleteByID(IEnvelope _envelope);
    }
}
