/*
 * Declares the business-layer contract for job descriptions. It has insert, edit, remove and
 * get-by-id calls, plus the searches, reports, copy, child inserts and sync-log members also
 * declared in IBLBudgetedPositions. It adds image edits and posted or non-posted job calls.
 * Queries return IEnvelope and writes return int. Every member but GetJobsWithRequests,
 * GetAllJDWithDepartments and GetAllActiveJD takes an envelope. Unlike IBLBudgetedPositions, it
 * declares no GetAllActiveEmployeesByJDID or GetJDPositionsByCriteria.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.PROFILE.CORE
{
    public interface IBLJobDescription:IBLOperations
    {
        /// <summary>
        /// These four receive the record or its key only through the envelope.
        /// </summary>
        int InsertJobDescription(IEnvelope _envelope);
        int EditJobDescription(IEnvelope _envelope);
        int RemoveJobDescription(IEnvelope _envelope);
        IEnvelope GetJobDescriptionByID(IEnvelope _envelope);
        #region SpecializedSearch
        IEnvelope GetJDBySearch(IEnvelope _envelope);

        IEnvelope GetJDByCode(IEnvelope _envelope);

        IEnvelope GetJDByRequestCode(IEnvelope _envelope);

        IEnvelope GetJDDetailReport(IEnvelope _envelope);

        /// <summary>
        /// This is the one search that takes a plain string rather than an envelope.
        /// </summary>
        IEnvelope GetJobsWithRequests(string SearchCriteria);

        IEnvelope GetJobDetailByRequestID(IEnvelope _envelope);

        /// <summary>
        /// The status filter is passed as a RecordStatus value.
        /// </summary>
        IEnvelope GetAllJDWithDepartments(RecordStatus _status);
        #endregion
        int InsertCopy(IEnvelope _envelope);
        #region JD Section
        /// <summary>
        /// Each child insert in the regions below takes the parent JD_ID as a separate string
        /// beside the envelope.
        /// </summary>
        int InsertSectionDetail(IEnvelope _envelope, string JD_ID);
        #endregion
        #region Job Criteria
        int InsertKeyCriteria(IEnvelope _envelope, string JD_ID);
        #endregion
        #region Education & Certification
        int InsertQualification(IEnvelope _envelope, string JD_ID);
        #endregion
        #region General Criteria Experience
        int InsertExpreience(IEnvelope _envelope, string JD_ID);
        #endregion
        #region Language Requirements
        int InsertLanguage(IEnvelope _envelope, string JD_ID);
        #endregion

        #region JDSyncLog
        /// <summary>
        /// Each sync-log member takes only an envelope. InsertCopySyncLog and InserSyncLogCopy are
        /// separate members that both need an implementation.
        /// </summary>
        int InsertWithSyncLog(IEnvelope _envelope);
        int EditWithSyncLog(IEnvelope _envelope);
        int DeleteWithSyncLog(IEnvelope _envelope);
        int InsertCopySyncLog(IEnvelope _envelope);
        int InserSyncLogCopy(IEnvelope _envelope);

        #endregion

        #region JDActions
        /// <summary>
        /// GetAllActiveJD takes no input, while each Remove member gets only an envelope.
        /// </summary>
        IEnvelope GetAllActiveJD();
        int RemoveExpreience(IEnvelope _envelope);
        int RemoveQualification(IEnvelope _envelope);
        int RemoveSkills(IEnvelope _envelope);
        int RemoveSectionDetail(IEnvelope _envelope);
        int RemoveLanguage(IEnvelope _envelope);
        #region Report
        IEnvelope GetJobPositionReport(IEnvelope _envelope);
        IEnvelope GetJPSectionReport(IEnvelope _envelope);
        IEnvelope GetJPQualificationReport(IEnvelope _envelope);
        IEnvelope GetJPExpreienceReport(IEnvelope _envelope);
        IEnvelope GetJPSkillsReport(IEnvelope _envelope);
        IEnvelope GetJPLanguageReport(IEnvelope _envelope);
        IEnvelope GetJdHierarchy(IEnvelope _envelope);
        IEnvelope GetJdDetail(IEnvelope _envelope);
        #endregion

        /// <summary>
        /// The image and posted-job members sit in JDActions after the Report region. The two get
        /// calls return envelopes, and the edit, remove and insert calls return int.
        /// </summary>
        int EditJDImage(IEnvelope _envelope);
        int RemoveJDImage(IEnvelope _envelope);
        IEnvelope getNonPostedRpJobs(IEnvelope _envelope);
        int insertJobPosted(IEnvelope _envelope);
        IEnvelope getPostedRpJobs(IEnvelope _envelope);
        int insertNonPostedJob(IEnvelope _envelope);

       
        #endregion
      
       

    }
    
}
