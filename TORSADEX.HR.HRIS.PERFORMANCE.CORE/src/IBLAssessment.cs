/*
 * Declares the assessment business-layer contract on top of IBLOperations: most queries take and
 * return an IEnvelope, while GetMaxID and UpdateStatus return an int and two lookups take a plain
 * id.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.PERFORMANCE.CORE
{
    public interface IBLAssessment : IBLOperations
    {
        int GetMaxID();
        IEnvelope GetAssessByPlanCndYear(IEnvelope _envelope);
        int UpdateStatus(IEnvelope _envelope);
        IEnvelope GetNextAssessor(IEnvelope _envelope);        
        IEnvelope GetScoreFromPreviousStage(IEnvelope _envelope);
        IEnvelope GetStatusFromPreviousStage(IEnvelope _envelope);
        IEnvelope GetByPlanStageId(int Id);
        IEnvelope GetBellSetupValuesbyDepartmentID(string _DepartID);
    }
}
