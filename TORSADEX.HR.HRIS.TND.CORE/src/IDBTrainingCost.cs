/*
 * Declares the training-cost data-access contract: the inherited CRUD operations plus activate and
 * deactivate, and queries whose results all come back wrapped in an IEnvelope.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.TND.CORE
{
    public interface IDBTrainingCost : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);

        IEnvelope SelectTrainingCostByID(IEnvelope _envelope);
        IEnvelope SelectMaxTrainingCostID(string _enrId, string _tccId);

        IEnvelope SelectCostByEnrollmentId(string _enrId);
        IEnvelope SelectAllCostHead(string _enrId, string _tccId);

        IEnvelope SelectTotalCostOfEmployee(string _empId, string _enrId);
        /// <summary>
        /// Takes a start and end ID pair, where SelectTotalCostOfEmployee takes one enrollment ID.
        /// </summary>
        IEnvelope SelectYearlyTotalCostOfEmployee(string _empId, string _startCLPId, string _endCLPId);

        IEnvelope SelectAllocatedBudgetOfEmp(string _empId, string _year);
    }
}
