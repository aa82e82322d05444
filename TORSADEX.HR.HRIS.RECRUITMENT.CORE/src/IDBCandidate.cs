/*
 * Declares the data-access contract for candidates, extending ICRUDOperations with activation,
 * selects, state and rating updates, employee creation, candidate history and import operations.
 * Many members match IBLCandidate by signature under Select or Change names. Examples are the
 * SelectFinalized overloads against GetFinalized, and SelectCandidateListing against
 * GetCandidateListing. Data moves through IEnvelope, most writes return an int, and plain strings
 * carry IDs and screen names.
 */
using System;
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.RECRUITMENT.CORE
{
    public interface IDBCandidate : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
        IEnvelope SelectByCriteria(IEnvelope _envelope);
        int UpdateApplicationState(IEnvelope _envelope);
        IEnvelope SelectFinalized();
        IEnvelope SelectFinalized(IEnvelope _envelope);
        IEnvelope SelectApprovedAndAccepted(IEnvelope _envelope);
        int CreateEmployee(IEnvelope _envelope);
        int EditApplicationState(IEnvelope _envelope);
        IEnvelope GetCandidateRatings(string _cndid);
        int UpdateOfferStat(IEnvelope _envelope);
        IEnvelope SelectCandidateByID(string _cndID);
        int UpdateApplicationRating(IEnvelope _envelope);
        IEnvelope SelectByReqID(IEnvelope _envelope);
        IEnvelope SelectFinalizedByReqID(IEnvelope _envelope);
        IEnvelope SelectAllCandidate(RecordStatus _status);
        IEnvelope SelectEmployeeIDFromCandidate(IEnvelope _envelope);
        IEnvelope SelectCandidateByRequestID(IEnvelope _envelope);
        /// <summary>
        /// Takes the same six filter parameters, in the same order, as
        /// IBLCandidate.GetCandidateListing.
        /// </summary>
        IEnvelope SelectCandidateListing(string deptID, string cityID, string jdID, string expectedDate, string requestStatus, int requestNo);
        IEnvelope SelectCandidateForComparison(IEnvelope _envelope);
        IEnvelope SelectLocalCandidateByCriteria(IEnvelope _envelope);
        IEnvelope SelectCandiateWithNullEmpID();

        #region Candidate History

        int ChangeCandidateJob(IEnvelope _envelope);
        IEnvelope SelectCandidateAppStatus(string _screenName);
        int ChangeAppStatus(IEnvelope _envelope);
        int ChangeRating(IEnvelope _envelope);
        IEnvelope SelectAppStatusByID(string _statusID);
        IEnvelope SelectRatingByID(string _ratingID);
        /// <summary>
        /// Takes no input and returns a string rather than an envelope.
        /// </summary>
        string GetWJCompanyID();
        IEnvelope SelectHistoryCandidateByCriteria(IEnvelope _envelope);
        int CreateCandidate(IEnvelope _envelope);
        int UpdateCandidateHistory(IEnvelope _envelope);
        /// <summary>
        /// Despite the Select prefix, these three return an int and take an envelope plus an ID,
        /// matching IBLCandidate's Import calls. The Deleted calls below take only that ID.
        /// </summary>
        int SelectImportCandidate(IEnvelope _envelope, String ID);

        int SelectImportCandidateExp(IEnvelope _envelope, String ID);

        int SelectImportCandidateQual(IEnvelope _envelope, String ID);

        int DeletedImportCandidate(String ID);
        int DeletedImportCandidateExp(String ID);
        int DeletedImportCandidateQual(String ID);
        String SelectGUIDImportCandidateExp();
        IEnvelope SelectCandidateOnLoad(IEnvelope _envelope);
        int UpdateCandidateNew(IEnvelope _envelope);

        #endregion
    }
}
