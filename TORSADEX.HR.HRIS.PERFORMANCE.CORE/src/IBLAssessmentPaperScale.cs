/*
 * Adds scale queries to IBLOperations; ScaleTotalCount and GetNextId return an int, and
 * GettotalSacle takes the scale as a string.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.PERFORMANCE.CORE
{
    public interface IBLAssessmentPaperScale : IBLOperations
    {
        IEnvelope SelectByRating(IEnvelope _envelope);
        int ScaleTotalCount(IEnvelope _envelope);
        IEnvelope GettotalSacle(string _scale);        
        int GetNextId();
    }
}
