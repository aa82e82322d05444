/*
 * Extends IBLOperations with report template queries; most take and return IEnvelope objects,
 * while a few use plain ints and strings instead.
 */
using System;
using TORSADEX.HR.HRIS.CORE;
namespace TORSADEX.HR.HRIS.CORESPONDENCE.CORE
{
    public interface IBLReportTemplate : IBLOperations
    {
        int GetMaxID();
        IEnvelope GetTemplateByGroupID(int _reportGroupID);
        IEnvelope GetModule();
        IEnvelope GetModuleComponentByModuleID(IEnvelope _envelope);
        int EditDocument(IEnvelope _envelope);
        IEnvelope GetCompleteInfoByID(IEnvelope _envelope);
        IEnvelope GetExternalRefrences();
        IEnvelope GetAllEntities();
        IEnvelope GetAttributesByEntityID(IEnvelope _envelope);
        IEnvelope GetCustomDetails(IEnvelope _envelope);
        /// <summary>
        /// Takes the table list, column list, joins and arguments as separate strings and returns
        /// the result wrapped in an IEnvelope.
        /// </summary>
        IEnvelope CreateQuery(String TableList,String ColumnList,String Joins,string Args);
        IEnvelope FindAllBookMarks(string Text);
        /// <summary>
        /// Takes the text and an IBLBookMarkCollection, and returns the resulting string.
        /// </summary>
        string ReplaceAllBookMarks(string Text, IBLBookMarkCollection oBookMarkCollection);
        int GetEntityId(int ModuleId, int TmpltId);
        IEnvelope GetData(int ModuleID, int TemplateID);
        IEnvelope GetTempByModule(IEnvelope _envelope);
    }
}
