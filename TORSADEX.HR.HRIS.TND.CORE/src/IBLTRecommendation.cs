/*
 * Declares recommendation queries on top of IBLOperations; every member returns an IEnvelope, and
 * only two take an IEnvelope as input.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.TND.CORE
{
    public interface IBLTRecommendation : IBLOperations
    {
        IEnvelope GetByCriteria(IEnvelope _envelope);
        IEnvelope GetAllRecommendedEmployee();
        IEnvelope GetRecommendationByEmpID(IEnvelope _envelope);
        IEnvelope GetCourseWithRecommandation();
        IEnvelope GetMaxRecommendationCode();
    }
}
