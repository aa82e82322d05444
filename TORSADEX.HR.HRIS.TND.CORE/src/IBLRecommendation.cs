/*
 * Declares recommendation operations on top of IBLOperations, spanning the master record, its
 * detail rows and its history rows. The three max-ID lookups return an int directly, and every
 * other query returns an IEnvelope. All writes but RemoveNewAddedRecommendation take an IEnvelope
 * and return an int. Report and retrieval queries take IDs as strings, while the detail and
 * history max-ID lookups take an int recommendation ID.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.TND.CORE
{
    public interface IBLRecommendation : IBLOperations
    {
        int GetMaxRecommendationID();
        IEnvelope GetAllCoursesHaveCalender();
        int SubmitRecommendation(IEnvelope _envelope);
        /// <summary>
        /// Mixes types: employee and calendar IDs arrive as strings but the recommendation ID as an
        /// int, while the report queries below take it as a string.
        /// </summary>
        IEnvelope GetPreviousRecommendedEmp(string _empId, string _tccId, int _rcomId); 

        int InsertRecommendationDetail(IEnvelope _envelope);
        int EditRecommendationDetail(IEnvelope _envelope);
        int RemoveRecommendationDetail(IEnvelope _envelope);
        IEnvelope GetRecommendationDetailByID(IEnvelope _envelope);
        /// <summary>
        /// Filters by a RecordStatus value rather than an envelope.
        /// </summary>
        IEnvelope GetAllRecommendationDetail(RecordStatus _status);
        int GetMaxRecommendationDetailID(int _recomId);
        /// <summary>
        /// The only write here that takes raw IDs instead of an envelope.
        /// </summary>
        int RemoveNewAddedRecommendation(int _rcomId, string _tccId, string _empId);

        int InsertRecommendationHistory(IEnvelope _envelope);
        int EditRecommendationHistory(IEnvelope _envelope);
        int RemoveRecommendationHistory(IEnvelope _envelope);
        IEnvelope GetRecommendationHistoryByID(IEnvelope _envelope);
        IEnvelope GetAllRecommendationHistory(RecordStatus _status);
        int GetMaxRecommendationHistoryID(int _recomId);
        
        // Report
        IEnvelope GetAllRecommendEmployee();
        IEnvelope GetAllInitiatorEmployee();
        IEnvelope GetRecommendationByCriteria(string _cri);
        IEnvelope GetMinRecommendationRecord(string _rcomId);
        IEnvelope GetRecommendationHistoryById(string _rcomId);
        IEnvelope GetHisoryByRcomId(string _rcomId);
        IEnvelope GetEmployeeDetailByRcomId(string _rcomId);
        IEnvelope GetCalenderDetailByRcomId(string _rcomId);
        


        int InsertHistoryWithUpdationMasterInfo (IEnvelope _envelope); 
        int InsertHistoryWithUpdationCancelTag (IEnvelope _envelope);
        
        // Retrive Enrollment
        IEnvelope GetRcomIdByCalenderId(string _tccId);

        // Retrive Mark As Pendig and Enrolled
        IEnvelope GetCalenderByActiveCourseId(string _crsId);
        IEnvelope GetMasterInfoByCalendarId(string _tccId);
        IEnvelope GetRecommendationByCalendarId(string _tccId, string _rcomId, string _cri);

        int EditRecommendationMarkAsPendingAndEnroll (IEnvelope _envelope);
        IEnvelope GetPendingRecommendationByCalendarId(string _tccId, string _rcomId, string _cri);

        IEnvelope GetRcomHisById(string _rcomId, string _tccId);
        IEnvelope GetAllCalenderByActiveCourseId(string _crsId);
    }
}
