/*
 * Extends ICRUDOperations with section activation, lookups, updates and score queries.
 * GetTotalScore and GetScoreByEmployeeId return double, while the writes and
 * GetSectionByCandidateId return int.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.PERFORMANCE.CORE
{
    //--- <tool>PSGEN v1.0</tool>
    //--- <date>10/27/2013</date>
    //--- <remarks>Interface for DBAssessmentSection</remarks>
    public interface IDBAssessmentSection : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
        int GetMaxID();
        /// <summary>
        /// The double return means scores can be fractional, unlike the int results of the write
        /// calls.
        /// </summary>
        double GetTotalScore(IEnvelope _envelope);//double
        IEnvelope GetSectionByStageNPlanSectionID(IEnvelope _envelope);
        IEnvelope GetSectionByStageID(IEnvelope _envelope);
         /// <summary>
         /// Takes the plan stage id as a string instead of an envelope.
         /// </summary>
         IEnvelope GetSectionByPlnStageID(string _plnStgID);
        int UpdateSectionByTargeTemplate(IEnvelope _envelope);
        double GetScoreByEmployeeId(IEnvelope _envelope);//double
        /// <summary>
        /// Despite the Get prefix, this returns an int rather than an envelope.
        /// </summary>
        int GetSectionByCandidateId(IEnvelope _envelope);
        int SaveOrUpdateSection(IEnvelope _envelope);
    }
}
