/*
 * Extends ICRUDOperations with activation toggles and lookups scoped to one candidate.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.RECRUITMENT.CORE
{
    public interface IDBCandidateStatusHistory : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
        IEnvelope GetALLCandidateStatusHistory(string CNDID);
        /// <summary>
        /// Returns an int directly, unlike the qualification contract's max lookup, which returns
        /// an IEnvelope.
        /// </summary>
        int GetMaxCandidateHistoryID(string CNDID);
        IEnvelope SelectCandidateHistoryByCandidateID(string _id);
    }

}
