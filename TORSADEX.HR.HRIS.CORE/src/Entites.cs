/*
 * Entity kinds numbered explicitly 0 to 5, TrainingFeedback first, HrAction last.
 */
namespace TORSADEX.HR.HRIS.CORE
{
    public enum Entites
    {
        TrainingFeedback = 0,
        HiringRequest = 1,
        Scheduling = 2,
        Ess = 3,
        Recommendation = 4,
        HrAction = 5
    }
}
