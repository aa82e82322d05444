/*
 * Extends ICRUDOperations with activation, status and lookup calls for assessments. Most members
 * pass IEnvelope values. SelectByPlanStageId takes an int and SelectBellSetupValuesbyDepartmentID
 * takes a department id string.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.PERFORMANCE.CORE
{
    //--- <tool>PSGEN v1.0</tool>
    //--- <date>10/27/2013</date>
    //--- <remarks>Interface for DBAssessment</remarks>
    public interface IDBAssessment : ICRUDOperations
    {
        /// <summary>
        /// Activate and Deactivate form a pair; both take an envelope and return an int, and the
        /// same pair recurs across these IDB interfaces.
        /// </summary>
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
        int GetMaxID();
        IEnvelope GetAssessByPlanCndYear(IEnvelope _envelope);
        int UpdateStatus(IEnvelope _envelope);
        IEnvelope GetNextAssessor(IEnvelope _envelope);
        IEnvelope GetScoreFromPreviousStage(IEnvelope _envelope);
        IEnvelope GetStatusFromPreviousStage(IEnvelope _envelope);
        /// <summary>
        /// These two lookups skip the envelope and take a bare key instead.
        /// </summary>
        IEnvelope SelectByPlanStageId(int Id);
        IEnvelope SelectBellSetupValuesbyDepartmentID(string _DepartID);
    }
}
