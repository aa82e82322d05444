/*
 * Extends ICRUDOperations with the Activate and Deactivate pair, a max-id getter and three
 * envelope lookups by section or plan section.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.PERFORMANCE.CORE
{
    //--- <tool>PSGEN v1.0</tool>
    //--- <date>10/27/2013</date>
    //--- <remarks>Interface for DBAssessmentPaperParam</remarks>
    public interface IDBAssessmentPaperParam : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
        int GetMaxId();
        IEnvelope GetPaperParamBySection(IEnvelope _envelope);
        /// <summary>
        /// Has the same signature as GetPaperParamBySection, so a call site can tell the two apart
        /// only by name.
        /// </summary>
        IEnvelope Assessment_GetPaperParamBySection(IEnvelope _envelope);
        IEnvelope SelectByPlanSecId(IEnvelope _envelope);
    }
}
