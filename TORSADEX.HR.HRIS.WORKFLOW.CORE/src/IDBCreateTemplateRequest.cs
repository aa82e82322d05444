/*
 * Declares the data-layer contract for template requests, extending ICRUDOperations and adding
 * Activate and Deactivate. Its members parallel IBLCreateTemplateRequest's: Get and Edit there
 * become Select and Update here, with the same table, template id and sequence number arguments.
 * Most members return an int or an IEnvelope.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.WORKFLOW.CORE
{
    public interface IDBCreateTemplateRequest : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
        int CreateTable(IEnvelope _envelope);
        int CreateHistoryTable(IEnvelope _envelope);
        IEnvelope SelectTableByTmpName(IEnvelope _envelope);
        IEnvelope CheckTableExist(string _tablename);
        int DropTable(string _tableName);
        int InsertTemplateData(string _query);
        /// <summary>
        /// The business layer's GetNextMaxFieldSeqId and GetMaxFieldSeqId have the same two string
        /// parameters.
        /// </summary>
        int SelectMaxSequenceNumber(string TmpId , string TmplateName);
        int ExecuteAddNewFieldScript(string _tableName ,
            string _fieldName ,string _fieldElement,int _filedSize , string _SystemFieldDataType);
        int UpdateTemplateTableCreatedTag(IEnvelope _envelope);
        /// <summary>
        /// Parallels GetNexMaxSerialNumber, with the same name, id and sequence parameters.
        /// </summary>
        int SelectMaxSerialNumber(string _tmplateName , string _tmpId , int _seqNo);
        IEnvelope SelectRequestDataByTmpIdAndSeqNo(string _tableName, string _tmpId, int _seqNo);
        int UpdateTemplateCurrentStage(string _tableName , string _tmpId , int _SeqNo ,
            int _currentstage);
        int UpdateTemplateCompletedTag(string _tableName, string _tmpId, int _SeqNo,
            int _completedTag);
        int UpdateTemplateCanceledTag(string _tableName, string _tmpId, int _SeqNo,
            int _canceledTag);
        IEnvelope SelectRequestHistoryByTmpIdAndSeqNo(string _hTableName, string _tmpId, int _seqNo);
        IEnvelope CheckLoginEmployeeSubmitStatus(string _hTableName, string _tmpId, int _seqNo);
        IEnvelope SelectTableColumns(string _tableName);
        int InsertActorInTemplateTable(int seq_no, string actor_id, string tmp_table);
        IEnvelope SelectDropdownCaption(string _fldId , string _fldValue , string _tmp_id);
        int CheckTableCreated(string _tmpId);
        IEnvelope SelectRequestSumbitter(string _hTableName, string _tmpId, int _seqNo);
        int DeleteTemplateReqBySerialNo(string _tableName, string _tmpId, int _SeqNo);

        //Expense

        int CreateExpenseDetail(IEnvelope _envelope);

        /// <summary>
        /// Keyed by workflow id, template id and sequence number.
        /// </summary>
        IEnvelope SelectExpenseDetailForTemplate(string _wfId , string _tmpId , int _seqNo);

        /// <summary>
        /// The amount is an int.
        /// </summary>
        int UpdateClaimAmount(string _tableName, string _tmpId, int _SeqNo, string _WFId ,int _amount);

        IEnvelope CheckSubmitLeaves(string _empId);

        IEnvelope CheckAnnualLeaves(string emp_id);
    }
}
