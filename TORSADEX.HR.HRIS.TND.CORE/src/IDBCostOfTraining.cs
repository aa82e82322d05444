/*
 * Declares data-access calls for cost-of-training rows on top of ICRUDOperations, adding Activate
 * and Deactivate returning int plus lookups returning IEnvelope.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.TND.CORE
{
    public interface IDBCostOfTraining : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
        IEnvelope GetEmployeeCostOfTrainingByID(IEnvelope _envelope);
        IEnvelope SelectActualCostByID(IEnvelope _envelope);
        IEnvelope SelectTrainingCostByID(IEnvelope _envelope);
        IEnvelope SelectMaxCostOfTrainingID(string CRSID);
        /// <summary>
        /// Parameters are employee ID then enrollment ID, matching
        /// IBLEmployeeEnrollment.GetTotalCostOfEmployee.
        /// </summary>
        IEnvelope SelectTotalCostOfEmployee(string EMPID, string ENRID);   
    }
}
