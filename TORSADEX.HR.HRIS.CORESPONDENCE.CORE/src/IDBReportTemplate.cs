/*
 * Extends ICRUDOperations with Activate and Deactivate; its other members share their signatures
 * with members of IBLReportTemplate.
 */
using System;
using TORSADEX.HR.HRIS.CORE;
namespace TORSADEX.HR.HRIS.CORESPONDENCE.CORE
{
    public interface IDBReportTemplate : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
        int EditDocument(IEnvelope _envelope);
        int GetMaxID();
        IEnvelope GetTemplateByGroupID(int _reportGroupID);
        IEnvelope GetCompleteInfoByID(IEnvelope _envelope);
        IEnvelope GetCustomDetails(IEnvelope _envelope);
        IEnvelope CreateQuery(String TableList,String ColumnList,String Joins,string Args);
        /// <summary>
        /// Takes the module and template ids directly as ints rather than in an envelope.
        /// </summary>
        IEnvelope GetData(int ModuleID, int TemplateID);
        IEnvelope GetTempByModule(IEnvelope _envelope);
    }
}
