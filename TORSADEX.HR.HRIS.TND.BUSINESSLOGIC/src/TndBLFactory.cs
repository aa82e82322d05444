using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.TND.CORE;
using TORSADEX.HR.HRIS.TND.DATA;
using TORSADEX.HR.ADMIN.BUSINESSLOGIC;

namespace TORSADEX.HR.HRIS.TND.BUSINESSLOGIC
{
    /// <summary>
    /// Each getter returns a new instance on every call, so callers never share state between
    /// services; the ones typed IBLOperations must be cast to the specific interface they need.
    /// </summary>
    public static class TndBLFactory
    {
        public static IBLCourseCalendar GetCourseCalendar()
        {
            return new CourseCalendar();
        }
        public static IBLTRecommendation GetTRecommendation()
        {
            return new TRecommendation();
        }
        public static IBLEmployeeEnrollment GetEmployeeEnrollment()
        {
            return new EmployeeEnrollment();
        }
        public static IBLTrainingFeedBack GetTrainingFeedBack()
        {
            return new TrainingFeedBack();
        }

        public static IBLRecommendation GetRecommendation()
        { return new Recommendation(); }

        public static IBLEnrollment GetEnrollment()
        { return new Enrollment(); }

        public static IBLOperations GetTrainingCost()
        { return new TrainingCost(); }

        public static IBLTrainingBudget GetTrainingBudget()
        { return new TrainingBudget(); }
    }
}
