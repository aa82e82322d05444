/*
 * Extends ICRUDOperations with a wide set of request queries. These take an IEnvelope, raw
 * strings, ints or nothing at all. Most return an IEnvelope, while the status and marking updates
 * return int and SelectWFByRequestID returns a string. Paging appears only in
 * SelectByDepatmentWithPaging and SelectAnalyticalRequestPanelByCri.
 */
using System.Data;
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.RECRUITMENT.CORE
{
    public interface IDBRequest:ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);

        #region Search Methods

        IEnvelope SelectByCriteria(IEnvelope _envelope); 
       

        #endregion


        int UpdateStatus(IEnvelope _envelope);

        #region Select Max Method

        int SelectMaxRequestNumber();

        #endregion

        IEnvelope GetPendingCandidates(string emp_code);

        IEnvelope SelectCurrentPublished();

        /// <summary>
        /// C# is case-sensitive, so this and SelectRequestByID(string) below are two distinct
        /// members that every implementation must provide.
        /// </summary>
        IEnvelope selectRequestByID(IEnvelope _envelope);

        IEnvelope GetRequestForWJ(IEnvelope _envelope);

        int UpdatePostToWJStatus(IEnvelope _envelope);
        IEnvelope SelectByJobID(IEnvelope _envelope);
        IEnvelope SelectByReqID(IEnvelope _envelope);
        IEnvelope SelectRequestIDByRefNo(IEnvelope _envelope);
        IEnvelope SelectRequestByCriteria(IEnvelope _envelope);
        IEnvelope SelectSubmitToByReqID(IEnvelope _envelope);

        /// <summary>
        /// All six filters, including the date range and dateCheckedOn, are passed as strings
        /// rather than DateTime values.
        /// </summary>
        IEnvelope SelectJobRequestStatus(string deptID, string LocID, string jdID, string frmDate, string toDate, string dateCheckedOn);

        IEnvelope SelectCurrentPublishedandClosed();
        IEnvelope SelectAnalyticalRequestPanelByCriteria(IEnvelope _envelope);

        /// <summary>
        /// The only member here that returns a plain string.
        /// </summary>
        string SelectWFByRequestID(int _requestID);
        IEnvelope SelectByDepatment(string _deptTitle);
        IEnvelope SelectTopThreeDepatment();
        /// <summary>
        /// Callers pass both the page number and the page size.
        /// </summary>
        IEnvelope SelectByDepatmentWithPaging(string _deptTitle, int _pageNo, int _recordsToFetch); 
        IEnvelope SelectTopFiveByDepatment(string _deptTitle);
        /// <summary>
        /// Takes a criteria string and a page number but no page size.
        /// </summary>
        IEnvelope SelectAnalyticalRequestPanelByCri(string _Cri, int PageaNo);
        IEnvelope SelectMinRequestRecord(int _reqId);
        IEnvelope SelectRequestHistoryById(int _reqId);
        IEnvelope SelectRequestByID(string _reqId);
        IEnvelope SelectCurrentPublishedAndHasCandidate();
        IEnvelope SelectAllRequests();
        IEnvelope SeeAllRequests(string _cri);
        IEnvelope SelectHiredEmpByReqID(int _reqid);
        int MarkHiredByReqId(IEnvelope _envelope);
        IEnvelope SelectPublishedRequest();
        IEnvelope SelectRecentPublishedandClosed(string _no);

        IEnvelope SelectInitailPublishedandClosed(string _no);
    }
}
