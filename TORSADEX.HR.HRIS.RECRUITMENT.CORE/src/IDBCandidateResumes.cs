/*
 * Extends ICRUDOperations with just Activate and Deactivate, each taking an IEnvelope and
 * returning an int.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.RECRUITMENT.CORE
{
    public interface IDBCandidateResumes : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);

    }
}
