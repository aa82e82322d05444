/*
 * Declares the business-layer contract for recruitment requests, extending IBLOperations with
 * request details, publishing, status panels and hiring. Most lookups take an IEnvelope, but
 * several take plain values: department titles, criteria strings, page numbers and request IDs.
 * Request IDs are sometimes passed as an int and sometimes as a string. Results come back as an
 * IEnvelope, except for the int-returning updates, detail writes and number getter, and
 * GetWFByRequestID, which returns a string.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.RECRUITMENT.CORE
{
    public interface IBLRequest : IBLOperations
    {
        IEnvelope GetByCriteria(IEnvelope _envelope);
        int UpdateStatus(IEnvelope _envelope);
        #region Detail
        int InsertDetail(IEnvelope _envelope);
        int EditDetail(IEnvelope _envelope);
        int RemoveDetail(IEnvelope _envelope);
        IEnvelope GetDetailByID(IEnvelope _envelope);
        IEnvelope GetAllDetails();
        #endregion
        int GetNextRequestNumber();
        IEnvelope GetCurrentPublished();
        IEnvelope GetRequestByID(IEnvelope _envelope);
        IEnvelope GetRequestForWJ(IEnvelope _envelope);
        int UpdatePostToWJStatus(IEnvelope _envelope);
        IEnvelope GetByJobID(IEnvelope _envelope);
        IEnvelope GetByReqID(IEnvelope _envelope);
        IEnvelope GetRequestIDByReFNO(IEnvelope _envelope);
        IEnvelope GetRequestByCriteria(IEnvelope _envelope);
        int UpdateStatusPublish(IEnvelope _envelope);
        IEnvelope GetSubmitToByReqID(IEnvelope _envelope);
        /// <summary>
        /// All six filters are strings, so the date range and dateCheckedOn reach the
        /// implementation as text.
        /// </summary>
        IEnvelope GetJobRequestStatus(string deptID, string LocID, string jdID, string frmDate, string toDate, string dateCheckedOn);

        #region JobRequestStatusPanel
        IEnvelope GetCurrentPublishedandClosed();
        IEnvelope GetAnalyticalRequestPanelByCriteria(IEnvelope _envelope); 
        #endregion
        string GetWFByRequestID(int _requestID);

        #region Rqst Status Panel WorkList
        IEnvelope GetJobsByDepatment(string _deptTitle);
        IEnvelope GetTopThreeDepatment();
        IEnvelope GetToFiveJobsByDepatment(string _deptTitle);
        /// <summary>
        /// Paged by a page number and a count of records to fetch, both passed as ints.
        /// </summary>
        IEnvelope GetJobsByDepatmentWithPaging(string _deptTitle, int _pageNo, int _recordsToFetch);
        IEnvelope GetAnalyticalRequestPanelByCri(string _Cri, int PageaNo); 
        #endregion
        IEnvelope GetMinRequestRecord(int _reqId);
        IEnvelope GetRequestHistoryById(int _reqId);
        /// <summary>
        /// Takes the request ID as a string, while GetMinRequestRecord and GetRequestHistoryById
        /// take an int.
        /// </summary>
        IEnvelope GetRequrestByReqID(string _reqId);
        IEnvelope GetCurrentPublishedAndHasCandidate();
        IEnvelope GetPendingCandidates(string emp_code);
        IEnvelope GetAllRequests();
        IEnvelope SeeAllRequests(string _cri);
        IEnvelope GetHiredEmpByReqID(int _reqid);
        int MarkHiredByReqId(IEnvelope _envelope);
        IEnvelope GetPublishedRequest();
        IEnvelope GetRecentPublishedandClosed(string _no);
        IEnvelope GetInitailPublishedandClosed(string _no);
    }
}
