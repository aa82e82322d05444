/*
 * Declares the data-access contract for assessment forms, extending ICRUDOperations with
 * activation, several selects, a delete by ID and two listings filtered by RecordStatus.
 * GetCandidateAssesment has the same signature here as in IBLAssesmentForm.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.RECRUITMENT.CORE
{
    public interface IDBAssesmentForm : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
        IEnvelope SelectAllByTables();
        IEnvelope SelectAllByCriteria(IEnvelope _envelope);
        IEnvelope SelectAllByTitle(IEnvelope _envelope);
        IEnvelope SelectByCriteria(IEnvelope _envelope);
        IEnvelope GetCandidateAssesment(IEnvelope _envelope);
        int DeleteByID(IEnvelope _envelope);
        IEnvelope SelectAllAssessmentData(RecordStatus _status);
        IEnvelope SelectAllEvaluationForm(RecordStatus _status);
    }
}
