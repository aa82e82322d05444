/*
 * Extends ICRUDOperations with document operations: activation, maximum number and id lookups,
 * document listing, print counting and employee inbox or sent-item queries.
 */
using TORSADEX.HR.HRIS.CORE;
namespace TORSADEX.HR.HRIS.CORESPONDENCE.CORE
{
    public interface IDBDocument : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
        string GetMaxDocNo(string _DocPrefix);
        int GetMaxID();
        IEnvelope GetAllDocuments(IEnvelope _envelope);
        IEnvelope GetData(int ModuleID, int ID, int TemplateID);
        string GetDocumentList(int TemplateID, string Key);
        /// <summary>
        /// Takes the document codes as one string and returns the ids as one string;
        /// UpdatePrintCounter takes the same kind of code string and returns an int.
        /// </summary>
        string GetDocIdsByDocCodes(string _DocCodes);
        int UpdatePrintCounter(string _DocCodes);
    IEnvelope GetData_PrintDocument(IEnvelope _envelope);
        IEnvelope GetInbox_ByEmpId(IEnvelope _envelope);
        IEnvelope GetSentItems_ByEmpId(IEnvelope _envelope);
    }
}
