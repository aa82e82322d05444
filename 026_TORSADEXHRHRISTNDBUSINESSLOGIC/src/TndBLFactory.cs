using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.TND.CORE;
using TORSADEX.HR.HRIS.TND.DATA;
using TORSADEX.HR.ADMIN.BUSINESSLOGIC;

namespace TORSADEX.HR.HRIS.TND.BUSINESSLOGIC
{
    /// <summary>
    /// Each getter returns a new instance on every call, so callers never share state between
    /// services and must cast the result to the specific interface they need.
    /// </summary>
    public static class TndBLFactory
    {
        public static IBLOperations GetCourseCalendar()
        {
            return new CourseCalendar();
        }
        public static IBLOperations GetTRecommendation()
        {
            return new TRecommendation();
        }
        public static IBLOperations GetEmployeeEnrollment()
        {
            return new EmployeeEnrollment();
        }
        public static IBLOperations GetTrainingFeedBack()
        {
            return new TrainingFeedBack();
        }

        /// <summary>
        /// Recommendation also implements IBLRecommendation, so callers needing its custom methods
        /// cast this result to that interface.
        /// </summary>
        public static IBLOperations GetRecommendation()
        { return new Recommendation(); }

        public static IBLOperations GetEnrollment()
        { return new Enrollment(); }

        public static IBLOperations GetTrainingCost()
        { return new TrainingCost(); }

        public static IBLOperations GetTrainingBudget()
        { return new TrainingBudget(); }
    }
}
