/*
 * Declares data-access calls for recommendations on top of ICRUDOperations. Updates of current
 * stage, tags, cancel tags and pending and enrolled marks each take an IEnvelope and return int.
 * SelectMaxRecommendationID returns an int directly. The other queries return IEnvelope and take
 * string IDs or nothing, except SelectPreviousRecommendedEmp, which also takes an int
 * recommendation ID.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.TND.CORE
{
    public interface IDBRecommendation : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
        int SelectMaxRecommendationID();
        IEnvelope SelectAllCoursesHaveCalender();
        int UpdateRecommendationCurrentStage(IEnvelope _envelope);
        IEnvelope SelectPreviousRecommendedEmp(string _empId, string _tccId, int _rcomId);

        //Report
        IEnvelope SelectAllRecommendedEmployee();
        IEnvelope SelectAllInitiatorEmployee();
        /// <summary>
        /// _cri is passed as a plain string; the signature puts no format on it.
        /// </summary>
        IEnvelope SelectRecommendationByCriteria(string _cri);
        IEnvelope SelectMinRecommendationRecord(string _rcomId);
        IEnvelope SelectRecommendationHistoryById(string _rcomId);
        IEnvelope SelectHisoryByRcomId(string _rcomId);
        IEnvelope SelectEmployeeDetailByRcomId(string _rcomId);
        IEnvelope SelectCalenderDetailByRcomId(string _rcomId);

        int UpdateRecommendationTags(IEnvelope _envelope);
        int UpdateRecommendationCancelTags(IEnvelope _envelope);

        // Retrive Enrollment
        IEnvelope SelectRcomIdByCalenderId (string _tccId);

        // Retrive Mark As Pendig and Enrolled
        IEnvelope SelectCalenderByActiveCourseId (string _crsId);
        IEnvelope SelectMasterInfoByCalendarId(string _tccId);
        /// <summary>
        /// Shares its three string parameters, in order, with
        /// SelectPendingRecommendationByCalendarId and
        /// IDBEnrollment.SelectEnrollmentByCalendarIdAndCri.
        /// </summary>
        IEnvelope SelectRecommendationByCalendarId(string _tccId, string _rcomId, string _cri);

        int UpdateRecommendationMarkAsPendingAndEnroll (IEnvelope _envelope);
        IEnvelope SelectPendingRecommendationByCalendarId (string _tccId, string _rcomId, string _cri);

        IEnvelope SelectRcomHisById (string _rcomId, string _tccId);
        IEnvelope SelectAllCalenderByActiveCourseId(string _crsId);
    }
}
