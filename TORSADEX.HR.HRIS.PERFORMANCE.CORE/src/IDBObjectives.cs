/*
 * Extends ICRUDOperations with objective activation, lookups, a points update and weightage sums.
 * Alongside these, a count and a percentage query take no envelope.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.PERFORMANCE.CORE
{
    //--- <tool>PSGEN v1.0</tool>
    //--- <date>10/27/2013</date>
    //--- <remarks>Interface for DBObjectives</remarks>
    public interface IDBObjectives : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
        IEnvelope GetAllObjectives(IEnvelope _envelope);
        IEnvelope GetObjectiveIDOnRefresh(IEnvelope _envelope);
        IEnvelope GetApprovedObjectivesforAssessment(IEnvelope _envelope);
        int UpdateObjtTotalPoints(IEnvelope _envelope);
        int GetMaxID();
        /// <summary>
        /// SelectObjCount takes no input, while SelectObjPercentage takes an int id and returns a
        /// double, so the percentage can be fractional.
        /// </summary>
        int SelectObjCount();
        double SelectObjPercentage(int id); 
        IEnvelope SelectSumOfWeightageByID(IEnvelope _envelope);
        /// <summary>
        /// The section sum and the overall section sum share one signature and differ only by name.
        /// </summary>
        IEnvelope GetSectionSumOfWeightageByDetailID(IEnvelope _envelope);
        IEnvelope GetOverallSectionSumOfWeightageByDetailID(IEnvelope _envelope);
    }
}
