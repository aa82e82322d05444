/*
 * Declares the business-layer contract for candidates, extending IBLOperations with groups for
 * qualifications, experience, resumes, status history and candidate history. Most members take an
 * IEnvelope and return either an IEnvelope of results or an int. A few take plain values instead,
 * such as candidate IDs, the listing filters and a birth date. The insert calls for qualifications
 * and experience, and the import calls, take the owning candidate or import ID as a separate
 * string next to the envelope.
 */
using System;
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.RECRUITMENT.CORE
{
    public interface IBLCandidate : IBLOperations
    {
        int EditApplicationState(IEnvelope _envelope);
        IEnvelope GetByCriteria(IEnvelope _envelope);
        /// <summary>
        /// Takes a DateTime and returns an int directly, with no envelope on either side. It is the
        /// only DateTime parameter in this contract.
        /// </summary>
        int CalculateAge(DateTime dateOfBirth);
        /// <summary>
        /// Overloaded with the next member, which takes an IEnvelope. Callers use this
        /// parameterless form when they have nothing to pass.
        /// </summary>
        IEnvelope GetFinalized();
        IEnvelope GetFinalized(IEnvelope _envelope);
        IEnvelope GetApprovedAndAccepted(IEnvelope _envelope);
        int AppointCandidate(IEnvelope _envelope);

        int UpdateApplicationState(IEnvelope _envelope);
        int EditApplicationRating(IEnvelope _envelope);

        IEnvelope GetAllCandidate(RecordStatus _status);
        /// <summary>
        /// Takes the concrete Envelope class rather than IEnvelope, unlike every other member here.
        /// Callers must therefore hold an Envelope or a subclass of it.
        /// </summary>
        IEnvelope GetEmployeeID(Envelope _envelope);
        IEnvelope GetCandidateByRequestID(IEnvelope _envelope);
        /// <summary>
        /// Filters arrive as five strings and an int request number instead of an envelope, so
        /// expectedDate is passed as text. IDBCandidate.SelectCandidateListing takes the same six
        /// parameters in the same order.
        /// </summary>
        IEnvelope GetCandidateListing(string deptID, string cityID, string jdID, string expectedDate, string requestStatus, int requestNo);
        IEnvelope GetCandidateForComparison(IEnvelope _envelope);
        IEnvelope GetCandiateWithNullEmpID();

        #region Candidate Qualification
        int InsertCandidateQualification(IEnvelope _envelope, string CandidateID);
        int EditCandidateQualification(IEnvelope _envelope);
        int RemoveCandidateQualification(IEnvelope _envelope);
        IEnvelope GetCandidateQualificationByID(IEnvelope _envelope);
        IEnvelope GetALLCandidateQualification();
        IEnvelope GetCandidateQualificationDetail(string CNDID);
        IEnvelope GetMaxCandidateQualificationID(string CNDID);
        IEnvelope GetCandidateQualificationByCandidateID(IEnvelope _envelope);
        int InsertQualification(IEnvelope _envelope, string CandidateID);
        int EditQualification(IEnvelope _envelope);
        IEnvelope GetCandidateQualificationWithWJInstitute(string CNDID);

        #endregion
        #region Candidate Experience
        int InsertCandidateExperience(IEnvelope _envelope, string CandidateID);
        int EditCandidateExperience(IEnvelope _envelope);
        int RemoveCandidateExperience(IEnvelope _envelope);
        IEnvelope GetCandidateExperienceByID(IEnvelope _envelope);
        IEnvelope GetALLCandidateExperience();
        IEnvelope GetCandidateExperienceDetail(string CNDID);
        IEnvelope GetMaxCandidateExperienceID(string CNDID);
        IEnvelope GetExperienceByCandidateID(string CNDID);
        int InsertExperience(IEnvelope _envelope, string CandidateID);
        int EditExperience(IEnvelope _envelope);
        #endregion 
        #region Candidate Resumes
        int InsertCandidateResumes(IEnvelope _envelope, string CandidateID);
        int EditCandidateResumes(IEnvelope _envelope);
        int RemoveCandidateResumes(IEnvelope _envelope);
        IEnvelope GetCandidateResumesByID(IEnvelope _envelope);
        IEnvelope GetALLCandidateResumes();
        int InsertResumes(IEnvelope _envelope);
        #endregion
        #region Candidate Status History
        int InsertCandidateStatusHistory(IEnvelope _envelope);
        int EditCandidateStatusHistory(IEnvelope _envelope);
        int RemoveCandidateStatusHistory(IEnvelope _envelope);
        IEnvelope GetCandidateStatusHistoryByID(IEnvelope _envelope);
        IEnvelope GetALLCandidateStatusHistrory();
        IEnvelope GetCandidateStatusHistoryDetail(string CNDID);
        /// <summary>
        /// Returns an int, whereas GetMaxCandidateQualificationID and GetMaxCandidateExperienceID
        /// return an IEnvelope for a CNDID lookup.
        /// </summary>
        int GetMaxCandidateStatusHistoryID(string CNDID);
        IEnvelope GetCandidateStatusHistoryByCandidateID(string CNDID);
        #endregion

        /// <summary>
        /// Takes no input and returns a plain string rather than an envelope.
        /// </summary>
        string GetWJCompanyID();
        IEnvelope GetCandidateRatings(string _cndid);
        int UpdateOfferStat(IEnvelope _envelope);
        IEnvelope GetCandidateByID(string _cndID);
        IEnvelope GetByReqID(IEnvelope _envelope);
        IEnvelope GetFinalizedByReqID(IEnvelope _envelope);

        #region Candidate History

        IEnvelope GetLocalCandidateByCriteria(IEnvelope _envelope);
        IEnvelope GetCandidateAppStatus(string _screenName);
        int ChangeCandidateJob(IEnvelope _envelope);
        int CandidateJobChange(IEnvelope _envelope);
        int CandidateStatusChange(IEnvelope _envelope);
        int CandidateRatingChange(IEnvelope _envelope);
        int UpdateBulkStatus(IEnvelope _envelope);
        IEnvelope GetAppStatusByID(string _statusID);
        IEnvelope GetRatingByID(string _ratingID);
        int UpdateCandidate(IEnvelope _envelope);
        IEnvelope GetHistoryCandidateByCriteria(IEnvelope _envelope);
        int InsertCandidate(IEnvelope _envelope);
        int InsertNewCandidate(IEnvelope _envelope);
        /// <summary>
        /// Returns an int for a candidate ID string, in contrast to the envelope-returning GetMax
        /// lookups above.
        /// </summary>
        int GetNextQualificationSeqId(string CanId);
        int EditCandidateHistory(IEnvelope _envelope);
        int UpdateCandidateHistoryBulkStatus(IEnvelope _envelope);
        /// <summary>
        /// Each Import call takes an envelope plus an ID string. Each has a matching Del call below
        /// that takes only that ID.
        /// </summary>
        int ImportCandidate(IEnvelope _envelope, string ID);
        int ImportCandidateExp(IEnvelope _envelope, string ID);
        int ImportCandidateQual(IEnvelope _envelope, string ID);
        int DelImportCandidate(string ID);
        int DelImportCandidateExp(string ID);
        int DelImportCandidateQual(string ID);
        string GUIDImportCandidateExp();
        IEnvelope GetCandidateOnLoad(IEnvelope _envelope);
        int UpdateNewCandidate(IEnvelope _envelope);
        int UpdateResumesCan(IEnvelope _envelope);

        #endregion
    }
}
