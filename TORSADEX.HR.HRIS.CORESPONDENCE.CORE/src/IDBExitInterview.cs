/*
 * Extends ICRUDOperations with three exit interview queries, each taking and returning an
 * IEnvelope.
 */
using TORSADEX.HR.HRIS.CORE;
namespace TORSADEX.HR.HRIS.CORESPONDENCE.CORE
{
    public interface IDBExitInterview : ICRUDOperations
    {
        IEnvelope GetAllEmployee(IEnvelope _envelope);
        IEnvelope ChkEmpExt(IEnvelope _envelope);
        IEnvelope GetExitInterviewForm(IEnvelope _envelope);

    }
}
