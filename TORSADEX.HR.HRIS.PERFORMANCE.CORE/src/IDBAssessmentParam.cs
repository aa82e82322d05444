/*
 * Extends ICRUDOperations with the Activate and Deactivate pair, a max-id getter and one lookup by
 * section.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.PERFORMANCE.CORE
{
    //--- <tool>PSGEN v1.0</tool>
    //--- <date>10/27/2013</date>
    //--- <remarks>Interface for DBAssessmentParam</remarks>
    public interface IDBAssessmentParam : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
        /// <summary>
        /// Spelled with a lowercase g, so implementers and callers must use this exact casing.
        /// </summary>
        int getMaxID();
        IEnvelope GetAssessmentParamBySectionID(IEnvelope _envelope);
        

    }
}
