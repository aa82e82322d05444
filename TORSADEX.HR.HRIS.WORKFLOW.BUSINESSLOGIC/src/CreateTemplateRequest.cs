/*
 * Business layer for workflow templates and for the request and history tables generated for each
 * template. Every method asks WFDataFactory for a fresh data object and forwards its arguments.
 * Template rows go through the ICRUDOperations object from GetWFTemplate; table creation, field
 * scripts, request flags, history lookups and expense details go through the
 * GetCreateTemplateRequest object, cast to IDBCreateTemplateRequest. No state is kept between
 * calls. The logic added here is limited to template validation, new GUID keys, the +1 step on
 * sequence and serial numbers, and the loop that writes expense rows one at a time.
 */
using System;
using System.Collections.Generic;
using System.Transactions;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.DATA;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
namespace TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC
{
    /// <summary>
    /// Implements both the template-specific interface and the generic IBLOperations contract, so
    /// Insert, Edit, Remove, GetByID and GetAll can be reached through either one; the class has no
    /// fields, so one instance can serve any number of calls.
    /// </summary>
    internal class CreateTemplateRequest : IBLCreateTemplateRequest, IBLOperations
    {
        #region IBLOperations Members
        /// <summary>
        /// Gives the template a new GUID string before validation, so any ID the caller set is
        /// overwritten and the empty-ID rule in validate cannot fail here. The remaining checks
        /// decide whether Create runs at all, and Create's row count is returned.
        /// </summary>
        public int Insert(IEnvelope _envelope)
        {
            ICRUDOperations co = WFDataFactory.GetWFTemplate();
            WFTemplateSchema _schema = (WFTemplateSchema)_envelope.GetMaster();
            _schema.WFTemplateID = System.Guid.NewGuid().ToString();
            validate(_schema);
            return co.Create(_envelope);
        }
        /// <summary>
        /// Passes caller-built SQL text to the data layer, which executes it unchanged and returns
        /// the affected row count.
        /// </summary>
        public int InsertTemplateData(string _query)
        {
            IDBCreateTemplateRequest dbco = (IDBCreateTemplateRequest)WFDataFactory.GetCreateTemplateRequest();
            return dbco.InsertTemplateData(_query);
           
        }
        /// <summary>
        /// Unlike Insert, keeps the caller's WFTemplateID, so an empty ID is rejected by validate
        /// before Update runs; the data layer then rewrites name, active flag, workflow and version
        /// of the row with that ID.
        /// </summary>
        public int Edit(IEnvelope _envelope)
        {
            ICRUDOperations co = WFDataFactory.GetWFTemplate();
            WFTemplateSchema _schema = (WFTemplateSchema)_envelope.GetMaster();
            validate(_schema);
            return co.Update(_envelope);
        }
        /// <summary>
        /// The envelope master must be the template ID string; the data layer casts it and deletes
        /// the matching WF_TEMPLATE row.
        /// </summary>
        public int Remove(IEnvelope _envelope)
        {
            ICRUDOperations co = WFDataFactory.GetWFTemplate();
            return co.Delete(_envelope);
        }
        /// <summary>
        /// The data layer reads the envelope master as a workflow ID and filters on WF_ID, so the
        /// returned DataSet holds every template of that workflow, or none.
        /// </summary>
        public IEnvelope GetByID(IEnvelope _envelope)
        {
            ICRUDOperations co = WFDataFactory.GetWFTemplate();
            return co.SelectByID(_envelope);
        }
        /// <summary>
        /// The data layer does not use _status and returns every WF_TEMPLATE row ordered by name.
        /// </summary>
        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations co = WFDataFactory.GetWFTemplate();
            return co.SelectAll(_status);
        }
        /// <summary>
        /// Throws a plain Exception carrying a user-facing message at the first rule that fails, in
        /// this order: ID, workflow, name. Only the name is trimmed, so a name of spaces is
        /// rejected while an ID made of spaces passes.
        /// </summary>
        void validate(WFTemplateSchema _schema)
        {
            if (_schema.WFTemplateID == "")
            {
                throw new Exception("ID cannot be empty");
            }
            if (_schema.WFID == "")
            {
                throw new Exception("Please Select Workflow Type");
            }
            if (_schema.WFTemplateName.Trim() == "")
            {
                throw new Exception("Name cannot be empty");
            }
           
        }

        /// <summary>
        /// Sets ACTOR_EMP_ID on every row of tmp_table whose FLD_SEQUENCENO equals seq_no; the
        /// table name is used exactly as given.
        /// </summary>
        public int InsertActorInTemplateTable(int seq_no,string actor_id,string tmp_table)
        {
            IDBCreateTemplateRequest dbco = (IDBCreateTemplateRequest)WFDataFactory.GetCreateTemplateRequest();
            return dbco.InsertActorInTemplateTable(seq_no, actor_id, tmp_table);
        }


        /// <summary>
        /// The envelope master must be a DataSet of template field rows; the data layer builds a
        /// CREATE TABLE for the current provider and then adds the primary key.
        /// </summary>
        public int CreateTable(IEnvelope _envelope)
        {
            IDBCreateTemplateRequest dbco = (IDBCreateTemplateRequest)WFDataFactory.GetCreateTemplateRequest();
            return dbco.CreateTable(_envelope);
        }
        /// <summary>
        /// Builds the companion history table from the same DataSet; its name replaces the first
        /// two characters of TMP_TABLENAME with H_.
        /// </summary>
        public int CreateHistoryTable(IEnvelope _envelope)
        {
            IDBCreateTemplateRequest dbco = (IDBCreateTemplateRequest)WFDataFactory.GetCreateTemplateRequest();
            return dbco.CreateHistoryTable(_envelope);
        }

        public int DropTable(string _tableName)
        {
            IDBCreateTemplateRequest dbco = (IDBCreateTemplateRequest)WFDataFactory.GetCreateTemplateRequest();
            return dbco.DropTable(_tableName);
        }

        /// <summary>
        /// The envelope master is a template ID; the result joins that template with each of its
        /// fields, in sort order.
        /// </summary>
        public IEnvelope GetTableByTmpName(IEnvelope _envelope)
        {
            IDBCreateTemplateRequest dbco = (IDBCreateTemplateRequest)WFDataFactory.GetCreateTemplateRequest();
            return dbco.SelectTableByTmpName(_envelope);
        }
        /// <summary>
        /// The data layer runs SELECT * on the named table, so a table that does not exist surfaces
        /// as a provider exception rather than as an empty result.
        /// </summary>
        public IEnvelope CheckTableExist(string _tablename)
        {
            IDBCreateTemplateRequest dbco = (IDBCreateTemplateRequest)WFDataFactory.GetCreateTemplateRequest();
            return dbco.CheckTableExist(_tablename);
        }
        /// <summary>
        /// Returns at most the three newest Submitted or Posted requests that the employee created
        /// for one fixed leave type; CheckAnnualLeaves differs only in the leave type it filters
        /// on.
        /// </summary>
        public IEnvelope CheckSubmitLeaves(string emp_id)
        {
            IDBCreateTemplateRequest dbco = (IDBCreateTemplateRequest)WFDataFactory.GetCreateTemplateRequest();
            return dbco.CheckSubmitLeaves(emp_id);
        }
        public IEnvelope CheckAnnualLeaves(string emp_id)
        {
            IDBCreateTemplateRequest dbco = (IDBCreateTemplateRequest)WFDataFactory.GetCreateTemplateRequest();
            return dbco.CheckAnnualLeaves(emp_id);
        }
        /// <summary>
        /// Adds one to the highest FLD_SEQUENCENO stored for the template in the table TmplateName.
        /// The data layer reports 0 when there is none, so the first request gets 1, and after
        /// requests 1 to 4 the next one gets 5.
        /// </summary>
        public int GetNextMaxFieldSeqId(string TmpId, string TmplateName)
        {
            IDBCreateTemplateRequest dbco = (IDBCreateTemplateRequest)WFDataFactory.GetCreateTemplateRequest();
            return (dbco.SelectMaxSequenceNumber(TmpId, TmplateName) + 1);
        }

        /// <summary>
        /// Returns the highest sequence number itself, or 0 when the table has no row for TmpId.
        /// </summary>
        public int GetMaxFieldSeqId(string TmpId, string TmplateName)
        {
            IDBCreateTemplateRequest dbco = (IDBCreateTemplateRequest)WFDataFactory.GetCreateTemplateRequest();
            return dbco.SelectMaxSequenceNumber(TmpId, TmplateName);
        }

        /// <summary>
        /// Gives the next history serial for one request: with serials 1, 2 and 3 stored for
        /// (_tmpId, _seqNo) the result is 4, and with none it is 1. The table name comes first
        /// here, unlike in GetNextMaxFieldSeqId.
        /// </summary>
        public int GetNexMaxSerialNumber(string _tmplateName, string _tmpId, int _seqNo)
        {
            IDBCreateTemplateRequest dbco = (IDBCreateTemplateRequest)WFDataFactory.GetCreateTemplateRequest();
            return (dbco.SelectMaxSerialNumber(_tmplateName, _tmpId, _seqNo) + 1);
        }
         
        /// <summary>
        /// Adds one column to an existing request table. _fieldElement picks the column type using
        /// the same mapping as CreateTable, and a _filedSize of 0 becomes 50 for drop-down columns.
        /// </summary>
        public int ExecuteAddNewFieldScript(string _tableName, string _fieldName, string _fieldElement, int _filedSize, string _SystemFieldDataType)
        {
            IDBCreateTemplateRequest dbco = (IDBCreateTemplateRequest)WFDataFactory.GetCreateTemplateRequest();
            return dbco.ExecuteAddNewFieldScript(_tableName,  _fieldName,  _fieldElement,  _filedSize,  _SystemFieldDataType);
        }
        /// <summary>
        /// Writes only the TMP_TABLECREATED flag, taken from the schema's TableCreated, for the row
        /// with its WFTemplateID; CheckTableCreated reads the same flag back.
        /// </summary>
        public int EditTemplateTableCreatedTag(IEnvelope _envelope)
        {
            IDBCreateTemplateRequest dbco = (IDBCreateTemplateRequest)WFDataFactory.GetCreateTemplateRequest();
            WFTemplateSchema _schema = (WFTemplateSchema)_envelope.GetMaster();
            return dbco.UpdateTemplateTableCreatedTag(_envelope);
        }
        /// <summary>
        /// This method and the two after it each set one fixed request column (FLD_CURRENT_STAGE,
        /// FLD_COMPLETED, FLD_REQ_CANCEL) on the row identified by template ID and sequence number.
        /// </summary>
        public int EditTemplateCurrentStage(string _tableName, string _tmpId, int _SeqNo, int _currentstage)
        {
            IDBCreateTemplateRequest dbco = (IDBCreateTemplateRequest)WFDataFactory.GetCreateTemplateRequest();
            return dbco.UpdateTemplateCurrentStage(_tableName, _tmpId, _SeqNo, _currentstage);
        }
        public int EditTemplateCompletedTag(string _tableName, string _tmpId, int _SeqNo, int _cmpletedtag)
        {
            IDBCreateTemplateRequest dbco = (IDBCreateTemplateRequest)WFDataFactory.GetCreateTemplateRequest();
            return dbco.UpdateTemplateCompletedTag(_tableName, _tmpId, _SeqNo, _cmpletedtag);
        }
        public int EditTemplateCanceledTag(string _tableName, string _tmpId, int _SeqNo, int _canceltag)
        {
            IDBCreateTemplateRequest dbco = (IDBCreateTemplateRequest)WFDataFactory.GetCreateTemplateRequest();
            return dbco.UpdateTemplateCanceledTag(_tableName, _tmpId, _SeqNo, _canceltag);
        }
        /// <summary>
        /// Returns one row per template field, each repeating the request's stored values, ordered
        /// by the fields' sort order.
        /// </summary>
        public IEnvelope GetRequestDataByTmpIdAndSeqNo(string _tableName, string _tmpId, int _seqNo)
        {
            IDBCreateTemplateRequest dbco = (IDBCreateTemplateRequest)WFDataFactory.GetCreateTemplateRequest();
            return dbco.SelectRequestDataByTmpIdAndSeqNo(_tableName, _tmpId, _seqNo);
        }

        /// <summary>
        /// History entries come back newest serial first, and only those whose EMP_ID matches an
        /// employee.
        /// </summary>
        public IEnvelope GetRequestHistoryByTmpIdAndSeqNo(string _hTableName, string _tmpId, int _seqNo)
        {
            IDBCreateTemplateRequest dbco = (IDBCreateTemplateRequest)WFDataFactory.GetCreateTemplateRequest();
            return dbco.SelectRequestHistoryByTmpIdAndSeqNo(_hTableName, _tmpId, _seqNo);
        }

        /// <summary>
        /// Returns the request's Submitted history entries; two fixed history table names switch
        /// the data layer to a query with other columns that filters on sequence number only.
        /// </summary>
        public IEnvelope CheckLoginEmployeeSubmitStatus(string _hTableName, string _tmpId, int _seqNo)
        {
            IDBCreateTemplateRequest dbco = (IDBCreateTemplateRequest)WFDataFactory.GetCreateTemplateRequest();
            return dbco.CheckLoginEmployeeSubmitStatus(_hTableName, _tmpId, _seqNo);
            
        }

        public IEnvelope GetRequestSumbitter(string _hTableName, string _tmpId, int _seqNo)
        {
            IDBCreateTemplateRequest dbco = (IDBCreateTemplateRequest)WFDataFactory.GetCreateTemplateRequest();
            return dbco.SelectRequestSumbitter(_hTableName, _tmpId, _seqNo);
        }


        /// <summary>
        /// Returns the column names in table order, read from the provider's catalog.
        /// </summary>
        public IEnvelope GetTableColumns(string _tableName)
        {
            IDBCreateTemplateRequest dbco = (IDBCreateTemplateRequest)WFDataFactory.GetCreateTemplateRequest();
            return dbco.SelectTableColumns(_tableName);
        }
        public IEnvelope GetDropdownCaption(string _fldId, string _fldValue, string _tmp_id)
        {
            IDBCreateTemplateRequest dbco = (IDBCreateTemplateRequest)WFDataFactory.GetCreateTemplateRequest();
            return dbco.SelectDropdownCaption(_fldId, _fldValue,_tmp_id);
        }

        /// <summary>
        /// Returns the template's TMP_TABLECREATED value, or 0 when the value is null or the
        /// template is missing.
        /// </summary>
        public int CheckTableCreated(string _tmpId)
        {
            IDBCreateTemplateRequest dbco = (IDBCreateTemplateRequest)WFDataFactory.GetCreateTemplateRequest();
            return dbco.CheckTableCreated(_tmpId);
        }

        /// <summary>
        /// Deletes only the entry with the highest SERIAL_NO for the request, so _tableName must
        /// name a table that has a SERIAL_NO column; returns 0 when there is nothing to delete.
        /// </summary>
        public int DeleteTemplateReqBySerialNo(string _tableName, string _tmpId, int _SeqNo)
        {
            IDBCreateTemplateRequest dbco = (IDBCreateTemplateRequest)WFDataFactory.GetCreateTemplateRequest();
            return dbco.DeleteTemplateReqBySerialNo(_tableName,_tmpId,_SeqNo);
        }


        //Expense Amount

        public int InsertExpDt(IEnvelope _envelope)
        {
            IDBCreateTemplateRequest dbco = (IDBCreateTemplateRequest)WFDataFactory.GetCreateTemplateRequest();
            ExpenseDetailSchema _schema = (ExpenseDetailSchema)_envelope.GetMaster();
            // Inserts the envelope's single expense row as given: unlike InsertExpenseDetail, it
            // sets neither SequenceNo nor a new ExpenseDetailID, so the caller must fill both.
            return dbco.CreateExpenseDetail(_envelope);
        }



        /// <summary>
        /// Writes every ExpenseDetailSchema found in the envelope's detail list as its own row;
        /// items of any other type are skipped.
        /// </summary>
        public int InsertExpenseDetail(IEnvelope _envelope,int _seqNo)
        {
            IDBCreateTemplateRequest dbco = (IDBCreateTemplateRequest)WFDataFactory.GetCreateTemplateRequest();
            List<object> _detail = (List<object>)_envelope.GetDetail();
            IEnvelope _obgEnvelope = new Envelope();
            int _result = 0;
            foreach (object item in _detail)
            {
                if (item is ExpenseDetailSchema)
                {
                    ExpenseDetailSchema _schema = (ExpenseDetailSchema)item;
                    // Every row is stamped with the caller's sequence number, replacing whatever
                    // it carried, and gets a fresh GUID key.
                    _schema.SequenceNo = _seqNo;//BL SHOULD ECHO SEQ NO
                    _schema.ExpenseDetailID = System.Guid.NewGuid().ToString();
                    // One envelope is reused for all rows; SetMaster replaces the previous row
                    // before each insert.
                    _obgEnvelope.SetMaster(item);
                    _result = dbco.CreateExpenseDetail(_obgEnvelope);
                }
            }
            // Only the last insert's count is returned: 0 when the list held no expense rows, and
            // 1, not 3, after three successful inserts. Each insert runs separately, so rows
            // written before a failing one stay in place.
            return _result;
        }


        /// <summary>
        /// Returns the expense rows of one request, joined with expense type, currency and shift; a
        /// row lacking any of those matches is left out.
        /// </summary>
        public IEnvelope GetExpenseDetailForTemplate(string _wfId, string _tmpId, int _seqNo)
        {
            IDBCreateTemplateRequest dbco = (IDBCreateTemplateRequest)WFDataFactory.GetCreateTemplateRequest();
            return dbco.SelectExpenseDetailForTemplate( _wfId,  _tmpId, _seqNo);
        }
        /// <summary>
        /// Sets FLD_REIM_AMOUNT to the whole-number _amount on the request row that matches the
        /// template, sequence number and workflow.
        /// </summary>
        public int UpdateClaimAmount(string _tableName, string _tmpId, int _SeqNo,string _WFId,int _amount)
        {
            IDBCreateTemplateRequest dbco = (IDBCreateTemplateRequest)WFDataFactory.GetCreateTemplateRequest();
            return dbco.UpdateClaimAmount(_tableName, _tmpId, _SeqNo,_WFId,_amount);
        }
        #endregion
    }

}
