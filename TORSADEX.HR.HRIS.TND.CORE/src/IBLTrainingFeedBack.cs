/*
 * Declares training feedback operations on top of IBLOperations: insert, edit and remove of
 * feedback detail rows return int, while grid, report and lookup queries return IEnvelope.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.TND.CORE
{
    public interface IBLTrainingFeedBack : IBLOperations
    {
        int InsertTrainingFeedBackDetail(IEnvelope _envelope);
        int EditTrainingFeedBackDetail(IEnvelope _envelope);
        int RemoveTrainingFeedBackDetail(IEnvelope _envelope);
        IEnvelope GetTrainingFeedBackDetailByID(IEnvelope _envelope);
        /// <summary>
        /// Filters by a RecordStatus value.
        /// </summary>
        IEnvelope GetAllTrainingFeedBackDetail(RecordStatus _status);

        // Fill Grid
        IEnvelope GetCourseByInstituteSeqNo(IEnvelope _envelope);
        IEnvelope GetTndConfigrationByEntity(string _entityName);
        /// <summary>
        /// Course ID and sequence number arrive as a string and an int, not an envelope; the same
        /// pair keys GetEmployeeByCourseID.
        /// </summary>
        IEnvelope GetOfferDatesByCourseID(string _CourseID, int _SeqNo);
        IEnvelope GetEmployeeByCourseID(string _CourseID, int _SeqNo);
        IEnvelope GetTrainingFeedBackDetail(IEnvelope _envelope);
        IEnvelope GetAssessmentFormQuestion(IEnvelope _envelope);

        // Report
        IEnvelope GetEmployeeByCalendarID(string _tccID);
        IEnvelope GetEmpASFFormByCalendarID(string _tccId);
        IEnvelope GetHRASFFormByCalendarID(string _tccId);

        IEnvelope GetTrainingFeedBackDetailHR(IEnvelope _envelope);

    }
}
