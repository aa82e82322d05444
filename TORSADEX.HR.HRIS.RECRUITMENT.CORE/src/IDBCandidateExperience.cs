/*
 * Adds activation, per-candidate experience reads keyed by a CNDID string, and envelope-based
 * create and update to ICRUDOperations.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.RECRUITMENT.CORE
{
    public interface IDBCandidateExperience : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);

        IEnvelope GetALLCandidateExperience(string CNDID);

        IEnvelope GetMaxCandidateExperienceID(string CNDID);
        IEnvelope SelectExperienceByCandidateID(string _id);
        int CreateExperience(IEnvelope _envelope);
        int UpdateExperience(IEnvelope _envelope);

        /// <summary>
        /// Returns an int, while GetMaxCandidateExperienceID above returns an IEnvelope for the
        /// same CNDID input.
        /// </summary>
        int SelectMaxSequenceNumber(string CNDID);
    }
}
