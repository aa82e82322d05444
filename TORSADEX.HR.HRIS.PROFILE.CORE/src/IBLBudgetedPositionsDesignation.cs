/*
 * Declares the business-layer contract for budgeted position designations on top of IBLOperations.
 * It has the same member list as IBLBudgetedPositions. Envelope-based searches, reports and detail
 * queries return IEnvelope. Copy, per-section insert, sync-log and remove operations return int.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.PROFILE.CORE
{
    public interface IBLBudgetedPositionsDesignation:IBLOperations
    {

        IEnvelope GetJDBySearch(IEnvelope _envelope);

        IEnvelope GetJDByCode(IEnvelope _envelope);

        IEnvelope GetJDByRequestCode(IEnvelope _envelope);

        IEnvelope GetJDDetailReport(IEnvelope _envelope);

        /// <summary>
        /// The search criteria arrive as a raw string, not wrapped in an envelope like the
        /// surrounding queries.
        /// </summary>
        IEnvelope GetJobsWithRequests(string SearchCriteria);

        IEnvelope GetJobDetailByRequestID(IEnvelope _envelope);

        /// <summary>
        /// The filter is a RecordStatus value given directly by the caller.
        /// </summary>
        IEnvelope GetAllJDWithDepartments(RecordStatus _status);

        int InsertCopy(IEnvelope _envelope);

        /// <summary>
        /// Each of the five child inserts takes the parent JD_ID as its own string argument
        /// alongside the envelope.
        /// </summary>
        int InsertSectionDetail(IEnvelope _envelope, string JD_ID);

        int InsertKeyCriteria(IEnvelope _envelope, string JD_ID);

        int InsertQualification(IEnvelope _envelope, string JD_ID);

        int InsertExpreience(IEnvelope _envelope, string JD_ID);

        int InsertLanguage(IEnvelope _envelope, string JD_ID);

        /// <summary>
        /// The sync-log variants of insert, edit and delete take only an envelope.
        /// </summary>
        int InsertWithSyncLog(IEnvelope _envelope);

        int EditWithSyncLog(IEnvelope _envelope);

        int DeleteWithSyncLog(IEnvelope _envelope);

        int InsertCopySyncLog(IEnvelope _envelope);

        /// <summary>
        /// InserSyncLogCopy is declared apart from InsertCopySyncLog, so both must be implemented.
        /// </summary>
        int InserSyncLogCopy(IEnvelope _envelope);

        #region JDActions



        #region Report
        /// <summary>
        /// Only GetAllActiveJD takes no argument here. The Remove members get just an envelope.
        /// </summary>
        IEnvelope GetAllActiveJD();
        int RemoveExpreience(IEnvelope _envelope);
        int RemoveQualification(IEnvelope _envelope);
        int RemoveSkills(IEnvelope _envelope);
        int RemoveSectionDetail(IEnvelope _envelope);
        int RemoveLanguage(IEnvelope _envelope); 
             
        IEnvelope GetJobPositionReport(IEnvelope _envelope);
        IEnvelope GetJPSectionReport(IEnvelope _envelope);
        IEnvelope GetJPQualificationReport(IEnvelope _envelope);
        IEnvelope GetJPExpreienceReport(IEnvelope _envelope);
        IEnvelope GetJPSkillsReport(IEnvelope _envelope);
        IEnvelope GetJPLanguageReport(IEnvelope _envelope);
        IEnvelope GetJdHierarchy(IEnvelope _envelope);
        IEnvelope GetJdDetail(IEnvelope _envelope);
        #endregion
        #endregion

        /// <summary>
        /// The three string parameters come in the order _jdid, _Dptid, _Locid, and a swapped call
        /// still compiles.
        /// </summary>
        IEnvelope GetAllActiveEmployeesByJDID(string _jdid, string _Dptid, string _Locid);

        IEnvelope GetJDPositionsByCriteria(string _jdid, string _Dptid, string _Locid);

    }
}
