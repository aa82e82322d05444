/*
 * Adds to ICRUDOperations for form questions: activation, a parameterless max-sequence lookup,
 * selects by assessment form ID with or without sections, and a delete by ID.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.RECRUITMENT.CORE
{
    public interface IDBAssesmentFormQuestion : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
        IEnvelope GetMaxSeqId();
        IEnvelope SelectByAssessmentFormID(IEnvelope _envelope);
        IEnvelope SelectQuestionWithSectionByAssessmentFormID(IEnvelope _envelope);
        int DeleteByID(IEnvelope _envelope);
    }
}
