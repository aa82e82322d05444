/*
 * Declares data-access calls for employee enrollments on top of ICRUDOperations, adding Activate,
 * Deactivate, present-status and HR feedback score updates returning int, and enrollment,
 * cost-of-training and recommended-course queries returning IEnvelope.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.TND.CORE
{
    public interface IDBEmployeeEnrollment : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
        int UpdatePresentStatus(IEnvelope _envelope);
        IEnvelope GetEmployeeEnrollmentInfoByID(IEnvelope _envelope);
        IEnvelope GetEnrolledCourses();
        IEnvelope GetAllCostOfTrainingCourses();
        IEnvelope GetAllCostOfTrainingInstitute(IEnvelope _envelope);
        
        int UpdateHrFeedBackScores(IEnvelope _envelope);

        IEnvelope SelectEnrollmentByEmpID(IEnvelope _envelope);

        // Fill Gridview
        IEnvelope GetEmpEnrollInfoByIDWithPaging(IEnvelope _envelope, int PageaNo);
        IEnvelope SelectPendingEnrollment(IEnvelope _envelope);
        IEnvelope CheckEnrollNOExistence(string EnrollNo, string CRSID, int SeqNo);
        IEnvelope SelectAllRecommendatedCourse();
    }
}
