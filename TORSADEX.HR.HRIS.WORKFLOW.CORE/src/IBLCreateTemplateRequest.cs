/*
 * Declares the business-layer contract for template requests, extending IBLOperations. Its members
 * cover a template's backing table and history table (create, check, drop, read columns, add a
 * field), rows keyed by template id and sequence number, and expense and leave checks. Most
 * lookups take plain strings and ints rather than an IEnvelope. Each method returns either an
 * IEnvelope of rows or an int.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.WORKFLOW.CORE
{
    public interface IBLCreateTemplateRequest : IBLOperations
    {
        IEnvelope GetTableByTmpName(IEnvelope _envelope);
        int CreateTable(IEnvelope _envelope);
        int CreateHistoryTable(IEnvelope _envelope);
        IEnvelope CheckTableExist(string _tablename);
        int DropTable(string _tableName);
        /// <summary>
        /// Takes a complete query string, not an envelope of values.
        /// </summary>
        int InsertTemplateData(string _query);
        int GetNextMaxFieldSeqId(string TmpId, string TmplateName);
        /// <summary>
        /// The new column's name, element, size and system data type arrive as separate arguments.
        /// </summary>
        int ExecuteAddNewFieldScript(string _tableName, string _fieldName , string _fieldElement,
                    int _filedSize , string _SystemFieldDataType);
        int EditTemplateTableCreatedTag(IEnvelope _envelope);
        int GetNexMaxSerialNumber (string _tmplateName , string _tmpId , int _seqNo);
        IEnvelope GetRequestDataByTmpIdAndSeqNo(string _tableName , string _tmpId , int _seqNo);
        /// <summary>
        /// These three editors take the same table, template id and sequence number key, plus one
        /// int value to write.
        /// </summary>
        int EditTemplateCurrentStage(string _tableName, string _tmpId, int _SeqNo, int _currentstage);
        int EditTemplateCompletedTag(string _tableName, string _tmpId, int _SeqNo, int _cmpletedtag);
        int EditTemplateCanceledTag(string _tableName, string _tmpId, int _SeqNo, int _canceltag);
        IEnvelope GetRequestHistoryByTmpIdAndSeqNo(string _hTableName , string _tmpId , int _seqNo);
        IEnvelope CheckLoginEmployeeSubmitStatus(string _hTableName, string _tmpId, int _seqNo);
        IEnvelope GetTableColumns(string _tableName);
        int GetMaxFieldSeqId(string TmpId, string TmplateName);
        int InsertActorInTemplateTable(int seq_no, string actor_id, string tmp_table);
        IEnvelope GetDropdownCaption(string _fldId, string _fldValue, string _tmp_id);
        int CheckTableCreated(string _tmpId);
        IEnvelope GetRequestSumbitter(string _hTableName, string _tmpId, int _seqNo);
        int DeleteTemplateReqBySerialNo(string _tableName, string _tmpId, int _SeqNo);

        /// <summary>
        /// The data-layer CreateExpenseDetail takes only the envelope, so the sequence number is
        /// passed separately here.
        /// </summary>
        int InsertExpenseDetail(IEnvelope _envelope, int _seqNo);
        IEnvelope GetExpenseDetailForTemplate(string _wfId, string _tmpId, int _seqNo);
        int UpdateClaimAmount(string _tableName, string _tmpId, int _SeqNo, string _WFId , int _amount);
        IEnvelope CheckSubmitLeaves(string _empId);
        IEnvelope CheckAnnualLeaves(string emp_id);
    }
}
