/*
 * Declares training cost operations on top of IBLOperations; ManipulateCost is the only write and
 * returns an int, while most lookups take string IDs and return IEnvelope.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.TND.CORE
{
    public interface IBLTrainingCost : IBLOperations
    {
        IEnvelope GetTrainingCostByID(IEnvelope _envelope);
        IEnvelope GetMaxCostOfTrainingID(string _enrId, string _tccId);
        IEnvelope GetCostByEnrollmentId(string _enrId);
        IEnvelope GetAllCostHead(string _enrId, string _tccId);

        int ManipulateCost(IEnvelope _envelope);

        IEnvelope GetTotalCostOfEmployee(string _empId, string _enrId);
        /// <summary>
        /// The range is bounded by the two _CLPId strings passed in.
        /// </summary>
        IEnvelope GetYearlyTotalCostOfEmployee(string _empId, string _startCLPId, string _endCLPId);

        IEnvelope GetAllocatedBudgetOfEmp(string _empId, string _year);
    }
}
