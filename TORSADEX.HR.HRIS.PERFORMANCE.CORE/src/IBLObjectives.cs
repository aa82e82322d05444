/*
 * Adds objective management to IBLOperations across objectives, objective details and detail
 * sections. Details and detail sections each get their own insert, edit, remove and max-id
 * methods. Most queries take and return an IEnvelope, the writes return an int, and
 * GetObjPercentage returns a double.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.PERFORMANCE.CORE
{
    public interface IBLObjectives : IBLOperations
    {
        IEnvelope GetAllObjectives(IEnvelope _envelope);
        IEnvelope GetDetailByObjectiveID(IEnvelope _envelope);
        IEnvelope GetObjtDtSectionByDetailID(IEnvelope _envelope);
        IEnvelope GetAverageRatingByObjtDetailID(IEnvelope _envelope);
        IEnvelope GetTotalPointsByObjtiveID(IEnvelope _envelope);
        int InsertObjectiveDetails(IEnvelope _envelope);
        int InsertObjectiveDtSection(IEnvelope _envelope);
        int EditObjectiveDetails(IEnvelope _envelope);
        int UpdateObjtDetailRating(IEnvelope _envelope);
        int UpdateObjtTotalPoints(IEnvelope _envelope);
        int EditObjectiveDtSection(IEnvelope _envelope);
        int RemoveObjectiveDetails(IEnvelope _envelope);
        int RemoveObjectiveDtSection(IEnvelope _envelope);
        int RemoveObjectives(IEnvelope _envelope);
        /// <summary>
        /// Takes a start id and an end id as two ints, in that order, instead of an envelope.
        /// </summary>
        IEnvelope GetPeriodByYear(int _startID, int _endID);
        IEnvelope GetObjectiveIDOnRefresh(IEnvelope _envelope);
        IEnvelope GetApprovedObjectivesforAssessment(IEnvelope _envelope);
        int GetMaxObjectiveID();
        int GetMaxObjDetailID();
        int GetMaxObjDtSectionID();
        int  HasChild(IEnvelope _envelope);
        int EditObjectiveDetailsDocID(IEnvelope _envelope);
        IEnvelope GetObjectiveDetailByID(IEnvelope _envelope);
        int GetObjCount(); 
        /// <summary>
        /// Takes a bare int id and returns a double rather than an envelope.
        /// </summary>
        double GetObjPercentage(int id);
        IEnvelope GetSumOfWeightageByID(IEnvelope _envelope);
        IEnvelope GetSectionSumOfWeightageByDetailID(IEnvelope _envelope);
        IEnvelope GetOverallSectionSumOfWeightageByDetailID(IEnvelope _envelope);
    }
}
