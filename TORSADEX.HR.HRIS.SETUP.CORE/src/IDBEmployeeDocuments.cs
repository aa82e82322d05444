/*
 * Declares the employee document data contract on top of ICRUDOperations. Each added write takes
 * an IEnvelope and returns an int. Each added read returns an IEnvelope and is keyed by strings,
 * by an int request id, or by nothing.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public interface IDBEmployeeDocuments:ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
        /// <summary>
        /// Takes a reference number first and an employee id second, both as strings.
        /// </summary>
        IEnvelope SelectDocumentsById(string refno,string _empid);
        IEnvelope SelectByEmpID(string EmpId);
        int DeletebyEmpId(IEnvelope _envelope);
        IEnvelope SelectByEmpIDRights(string _empId);
        IEnvelope SelectByImmediateRights(string _empId);
        IEnvelope SelectByImmediateRightsForPerformance();
        IEnvelope SelectPerformanceDocForAdminGroup();
        int InsertDocumentTemp(IEnvelope _ev);
        int RemoveDocumentTempByEmpIdAndDocId(IEnvelope _ev);
        IEnvelope SelectAllDocumentTempByEmpId(string empid);
        IEnvelope SelectDocumentReqByDocId(string doc_id);
        int UpdateStatusDocumentReq(IEnvelope _ev);
        int RemoveDocumentTempRequest(IEnvelope _ev);
        /// <summary>
        /// Unlike the other removals here, this one takes a bare int request id instead of an
        /// envelope.
        /// </summary>
        int RemoveDocumentTempRequestDetail(int req_id);
        IEnvelope SelectReqById(int req_id);
        int UpdateReqPost(IEnvelope _ev);
        IEnvelope SelectRequestHistoryByReqId(int req_id,string emp_id);
        IEnvelope SelectAllDocsByImmediate();
    }//IDBEmployeeDocuments
}//Ns1
