/*
 * Extends ICRUDOperations with the Activate and Deactivate pair and a single lookup by int id.
 */
using TORSADEX.HR.HRIS.CORE;
namespace TORSADEX.HR.HRIS.PERFORMANCE.CORE
{
    //--- <tool>PSGEN v1.0</tool>
    //--- <date>10/27/2013</date>
    //--- <remarks>Interface for DBAssessmentEvidence</remarks>
    public interface IDBAssessmentEvidence : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
        /// <summary>
        /// Looks up by a raw int PId instead of an envelope.
        /// </summary>
        IEnvelope SelectByParamID(int PId); 
    }
}
