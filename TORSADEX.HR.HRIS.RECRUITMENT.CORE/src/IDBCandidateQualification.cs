/*
 * Extends ICRUDOperations with members that take either an IEnvelope or a CNDID string and return
 * an int or an IEnvelope.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.RECRUITMENT.CORE
{
    public interface IDBCandidateQualification:ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
        IEnvelope GetALLCandidateQualification(string CNDID);
        /// <summary>
        /// The result comes back wrapped in an IEnvelope, while SelectMaxSequenceNumber below
        /// returns a bare int for the same CNDID key.
        /// </summary>
        IEnvelope GetMaxCandidateQualificationID( string CNDID);
        IEnvelope SelectByCandidateID(IEnvelope _envelope);

        int CreateQualification(IEnvelope _envelope);

        int UpdateQualification(IEnvelope _envelope);

        IEnvelope GetALLCandidateQualificationWithWJInstitute(string CNDID);
        int SelectMaxSequenceNumber(string CNDID);
        
    }

}
