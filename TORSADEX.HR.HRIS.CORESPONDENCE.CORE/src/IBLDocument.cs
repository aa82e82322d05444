/*
 * Declares document operations on top of IBLOperations. These cover generating documents from a
 * template id or from template text, reading and allocating document numbers, and fetching
 * documents and print data through IEnvelope. They also update print counts and list an employee's
 * inbox and sent letters.
 */
using System;
using System.Data;
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.CORESPONDENCE.CORE
{
    public interface IBLDocument : IBLOperations
    {
        String GenerateDocs(int ModuleId, int TemplateId, DataTable dtKeys, int EntityId, DataTable dtExtrnlEntity);
        String DocumentNo { get; set; }
        String DocumentNoList { get; set; }
        int IsManualEntry(int ModuleId, int TemplateId);
        DataTable oDataTable { get; set; }
        String GetMaxDocNo(String _DocPrefix);
        /// <summary>
        /// This overload takes the template text directly, along with TemplateId and the primary
        /// entity's name and id.
        /// </summary>
        String GenerateDocs(int ModuleId, String TemplateText, DataTable dtKeys, int TemplateId, String PKEntityName, int PKEntityId, DataTable dtExtrnlEntity);
        IEnvelope GetAllDocuments(IEnvelope _envelope);
        IEnvelope GetData(int ModuleID, int ID, int TemplateID);      
        int   GetMaxID();        
        string GetDocumentList(int TemplateID, string Key);
        string GetDocIdsByDocCodes(string _DocCodes);
        int UpdatePrintCounter(string _DocCodes);
        DataTable dtLetters { get; set; }
        IEnvelope GetData_PrintDocument(IEnvelope _envelope);

        #region Get Letters For Employee Self Service
        IEnvelope GetInbox_ByEmpId(IEnvelope _envelope);
        IEnvelope GetSentItems_ByEmpId(IEnvelope _envelope);
        #endregion

    }
}
