/*
 * Adds envelope-based Activate and Deactivate, each returning an int, to ICRUDOperations for
 * candidate assessments.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.RECRUITMENT.CORE
{
    public interface IDBCandidateAssesment : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
    }
}
