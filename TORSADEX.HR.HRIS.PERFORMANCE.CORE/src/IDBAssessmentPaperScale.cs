/*
 * Extends ICRUDOperations with the Activate and Deactivate pair, lookups by rating or by scale
 * string, a total count and a next-id getter.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.PERFORMANCE.CORE
{
    //--- <tool>PSGEN v1.0</tool>
    //--- <date>10/27/2013</date>
    //--- <remarks>Interface for DBAssessmentPaperScale</remarks>
    public interface IDBAssessmentPaperScale : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
        IEnvelope SelectByRating(IEnvelope _envelope);
        int ScaleTotalCount(IEnvelope _envelope);
        /// <summary>
        /// Takes the scale as a string rather than an envelope.
        /// </summary>
        IEnvelope SelecttotalSacle(string _scale);
        /// <summary>
        /// Returns an int with no input, just as the max-id getters do elsewhere.
        /// </summary>
        int SelectNextId();

    }
}
