/*
 * Declares the training-feedback data-access contract on top of the shared CRUD operations, with
 * activate and deactivate and lookups that return IEnvelope results, taking either an IEnvelope or
 * plain course, sequence or calendar IDs.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.TND.CORE
{
    public interface IDBTrainingFeedBack : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
        IEnvelope SelectCourseByInstituteSeqNo(IEnvelope _envelope);
        IEnvelope SelectTndConfigrationByEntity(string _entityName);
        /// <summary>
        /// The course ID and sequence number are passed together, as in SelectEmployeeByCourseID.
        /// </summary>
        IEnvelope SelectOfferDatesByCourseID(string _CourseID, int _SeqNo);
        IEnvelope SelectEmployeeByCourseID(string _CourseID, int _SeqNo);
        IEnvelope SelectTrainingFeedBackDetail(IEnvelope _envelope);
        IEnvelope SelectAssessmentFormQuestion(IEnvelope _envelope);

        IEnvelope SelectEmployeeByCalendarID(string _tccID);
        IEnvelope SelectEmpASFFormByCalendarID(string _tccId);
        IEnvelope SelectHRASFFormByCalendarID(string _tccId);

        IEnvelope SelectTrainingFeedBackDetailHR(IEnvelope _envelope);
    }
}
