/*
 * Declares enrollment and cost-of-training operations on top of IBLOperations. The Insert, Edit
 * and Remove members return an int and every other member returns an IEnvelope; most take an
 * IEnvelope, while a few take raw string IDs or nothing.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.TND.CORE
{
    public interface IBLEmployeeEnrollment : IBLOperations
    {
        IEnvelope GetEnrolledCourses();
        IEnvelope GetEmployeeEnrollmentInfoByID(IEnvelope _envelope);
        
        int EditPresentStatus(IEnvelope _envelope);

        int InsertCostOfTraining(IEnvelope _envelope);
        int EditCostOfTraining(IEnvelope _envelope);
        int RemoveCostOfTraining(IEnvelope _envelope);
        IEnvelope GetCostOfTrainingByID(IEnvelope _envelope);
        IEnvelope GetAllCostOfTraining();
        IEnvelope GetAllCostOfTrainingCourses();
        IEnvelope GetAllCostOfTrainingInstitute(IEnvelope _envelope);

        IEnvelope GetEmployeeCostOfTrainingByID(IEnvelope _envelope);

        int EditHrFeedBackScores(IEnvelope _envelope);

        int EditCostOfTrainingRecord(IEnvelope _envelope);

        IEnvelope GetActualCostByID(IEnvelope _envelope);
        IEnvelope GetEnrollmentByEmpID(IEnvelope _envelope);
        
        // Fill Gridview
        IEnvelope GetEmpEnrollInfoByIDWithPaging(IEnvelope _envelope, int PageaNo);

        IEnvelope GetAllRecommendatedCourse();
        IEnvelope GetTrainingCostByID(IEnvelope _envelope);
        IEnvelope GetMaxCostOfTrainingID(string CRSID);
        IEnvelope GetPendingEnrollment(IEnvelope _envelope);

        int InserPendingEnrollment(IEnvelope _envelope);

        /// <summary>
        /// Takes enrollment number, course ID and sequence number as separate values and answers
        /// with an IEnvelope, not a bool.
        /// </summary>
        IEnvelope CheckEnrollNOExistence(string EnrollNo, string CRSID, int SeqNo);

        IEnvelope GetTotalCostOfEmployee(string EMPID, string ENRID);
    }
}
