/*
 * Declares IBLAssessmentPlanEmpGrade, which adds no members beyond those it inherits from
 * IBLOperations.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.PERFORMANCE.CORE
{
    public interface IBLAssessmentPlanEmpGrade : IBLOperations
    {
    }
}
