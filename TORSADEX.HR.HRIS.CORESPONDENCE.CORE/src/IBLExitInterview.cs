/*
 * Declares exit interview operations on top of IBLOperations, each taking and returning an
 * IEnvelope.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.CORESPONDENCE.CORE
{
    public interface IBLExitInterview : IBLOperations
       
    {
        IEnvelope GetAllEmployeeBySearch(IEnvelope _envelope);
        IEnvelope ChkEmpExt(IEnvelope _envelope);
        IEnvelope GetExitInterviewForm(IEnvelope _envelope);
        
    }
}
