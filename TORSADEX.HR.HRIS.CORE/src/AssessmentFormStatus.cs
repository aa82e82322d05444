/*
 * Lifecycle states of an assessment form, stored as 0, 1 and 2.
 */
namespace TORSADEX.HR.HRIS.CORE
{
    public enum AssessmentFormStatus
    {
        Drafted = 0,
        Finalized = 1,
        InActive = 2
    }
}
