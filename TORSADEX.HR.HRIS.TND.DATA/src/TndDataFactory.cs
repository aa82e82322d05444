/*
 * Hands out training-module data classes behind the ICRUDOperations interface, so callers work
 * through that interface and never name the concrete type. Every method builds a new object, and
 * the class keeps no state between calls.
 */
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.TND.CORE;

namespace TORSADEX.HR.HRIS.TND.DATA
{
    public static class TndDataFactory
    {
        public static ICRUDOperations GetCourseCalendar()
        {
            // Nothing is cached, so two calls return two separate objects.
            return new CourseCalendar();
        }
        public static ICRUDOperations GetTRecommendation()
        {
            return new TRecommendation();
        }
        public static ICRUDOperations GetEmployeeEnrollment()
        {
            // This builds EmployeeEnrollment, a different class from the Enrollment returned by
            // GetEnrollment.
            return new EmployeeEnrollment();
        }
        public static ICRUDOperations GetCostOfTraining()
        {
            // CostOfTraining differs from the TrainingCost built by GetTrainingCost, so choose the
            // method by the class wanted.
            return new CostOfTraining();
        }
        public static ICRUDOperations GetTrainingFeedBack()
        {
            return new TrainingFeedBack();
        }
        public static ICRUDOperations GetTrainingFeedBackDetail()
        {
            return new TrainingFeedBackDetail();
        }
        public static ICRUDOperations GetRecommendation()
        {
            // Recommendation is a separate class from the TRecommendation returned by
            // GetTRecommendation.
            return new Recommendation();
        }
        public static ICRUDOperations GetRecommendationDetail()
        {
            return new RecommendationDetail();
        }
        public static ICRUDOperations GetRecommendationHistory()
        {
            return new RecommendationHistory();
        }
        public static ICRUDOperations GetEnrollment()
        {
            return new Enrollment();
        }
        
        public static ICRUDOperations GetTrainingCost()
        {
            return new TrainingCost();
        }
        public static ICRUDOperations GetTrainingBudget()
        {
            return new TrainingBudget();
        }
    }
}
