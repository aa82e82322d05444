/*
 * Declares the data-layer contract for job descriptions on top of ICRUDOperations. It adds
 * Activate and Deactivate, then the JDActions region. That region holds the list queries, the
 * SpecializedSearch and Reports regions shared in shape with IDBBudgetedPositions, and image and
 * posted-job members. It declares no SelectAllActiveEmployeesByJDID or
 * SelectJDPositionsByCriteria.
 */
using TORSADEX.HR.HRIS.CORE;


namespace TORSADEX.HR.HRIS.PROFILE.CORE
{
    public interface IDBJobDescription:ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
        #region JDActions
        IEnvelope SelectAllJDWithDepartments(RecordStatus _status);
        IEnvelope SelectAllActiveJD();

        #region SpecializedSearch
        IEnvelope GetJDBySearch(IEnvelope _envelope);

        IEnvelope GetJDByCode(IEnvelope _envelope);

        /// <summary>
        /// The business-layer name for this envelope query is GetJDByRequestCode.
        /// </summary>
        IEnvelope GetJobByRequestId(IEnvelope _envelope);

        IEnvelope GetJDDetailReport(IEnvelope _envelope);

        /// <summary>
        /// This search takes a raw string instead of an envelope.
        /// </summary>
        IEnvelope GetJobsWithRequests(string SearchCriteria);

        IEnvelope GetJobDetailByRequestID(IEnvelope _envelope);

        #endregion
        #region Reports
        IEnvelope SelectJDReport(IEnvelope _envelope);
        IEnvelope SelectJDSectionReport(IEnvelope _envelope);
        IEnvelope SelectJDQualificationReport(IEnvelope _envelope);
        IEnvelope SelectJDExpreienceReport(IEnvelope _envelope);
        IEnvelope SelectJDSkillsReport(IEnvelope _envelope);
        IEnvelope SelectJDLanguageReport(IEnvelope _envelope);

        IEnvelope SelectJDHierarchy(IEnvelope _envelope);
        IEnvelope SelectJDDetail(IEnvelope _envelope);
        /// <summary>
        /// IBLJobDescription calls the image update EditJDImage, while here it is UpdateJDImage.
        /// </summary>
        int UpdateJDImage(IEnvelope _envelope);
        int RemoveJDImage(IEnvelope _envelope);
        /// <summary>
        /// selectAllNonPostedRpJb and selectAllPostedJOb return envelopes, and updateRpJobs and
        /// UpdateRpSelectedJobs return int. Implementations must match these names exactly,
        /// including case.
        /// </summary>
        IEnvelope selectAllNonPostedRpJb(IEnvelope _envelope);
        int updateRpJobs(IEnvelope _envelope);
        int UpdateRpSelectedJobs(IEnvelope _envelope);
        IEnvelope selectAllPostedJOb(IEnvelope _envelope);
        #endregion
        #endregion

    }
}
