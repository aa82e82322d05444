/*
 * Declares the business-layer contract for budgeted positions on top of IBLOperations. Queries
 * return IEnvelope: envelope-based searches, reports and detail lookups, plus two filtered by
 * three separate string ids. Writes return int: copy, per-section insert, sync-log and remove
 * operations. The member list is the same, name for name, as IBLBudgetedPositionsDesignation's.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.PROFILE.CORE
{
    public interface IBLBudgetedPositions:IBLOperations
    {

        IEnvelope GetJDBySearch(IEnvelope _envelope);

        IEnvelope GetJDByCode(IEnvelope _envelope);

        IEnvelope GetJDByRequestCode(IEnvelope _envelope);

        IEnvelope GetJDDetailReport(IEnvelope _envelope);

        /// <summary>
        /// Unlike its neighbours, this query takes its search criteria as a plain string instead of
        /// an envelope.
        /// </summary>
        IEnvelope GetJobsWithRequests(string SearchCriteria);

        IEnvelope GetJobDetailByRequestID(IEnvelope _envelope);

        /// <summary>
        /// Filters by a RecordStatus value passed directly rather than one read from an envelope.
        /// </summary>
        IEnvelope GetAllJDWithDepartments(RecordStatus _status);

        int InsertCopy(IEnvelope _envelope);

        /// <summary>
        /// This insert and the four after it each take the parent JD_ID as a separate string next
        /// to the envelope.
        /// </summary>
        int InsertSectionDetail(IEnvelope _envelope, string JD_ID);

        int InsertKeyCriteria(IEnvelope _envelope, string JD_ID);

        int InsertQualification(IEnvelope _envelope, string JD_ID);

        int InsertExpreience(IEnvelope _envelope, string JD_ID);

        int InsertLanguage(IEnvelope _envelope, string JD_ID);

        /// <summary>
        /// The sync-log insert, edit and delete each take only an envelope and return an int.
        /// </summary>
        int InsertWithSyncLog(IEnvelope _envelope);

        int EditWithSyncLog(IEnvelope _envelope);

        int DeleteWithSyncLog(IEnvelope _envelope);

        int InsertCopySyncLog(IEnvelope _envelope);

        /// <summary>
        /// InsertCopySyncLog and InserSyncLogCopy are two distinct members, and an implementer must
        /// supply both.
        /// </summary>
        int InserSyncLogCopy(IEnvelope _envelope);

        #region JDActions

     

            #region Report
            /// <summary>
            /// GetAllActiveJD takes no input, and each Remove member below receives nothing but an
            /// envelope.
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
        /// Both lookups take three strings in the order _jdid, _Dptid, _Locid, and the compiler
        /// will not catch swapped arguments because all three share one type.
        /// </summary>
        IEnvelope GetAllActiveEmployeesByJDID(string _jdid, string _Dptid, string _Locid);

        IEnvelope GetJDPositionsByCriteria(string _jdid, string _Dptid, string _Locid);

    }
}
