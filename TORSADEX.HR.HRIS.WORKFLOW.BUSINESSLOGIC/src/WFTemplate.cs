/*
 * Workflow-template business logic: each method gets its data-access object from WFDataFactory and
 * forwards the envelope or arguments to it, and most return that object's result unchanged. Insert
 * and the two edit paths cast the envelope's master record to WFTemplateSchema and run validate
 * before writing; Insert sets a fresh GUID first. RemoveTemplateAndAllDetail runs the field-value,
 * field and template deletes inside one TransactionScope so they commit or roll back together.
 * Most other methods cast the factory object to IDBWFTemplate to reach queries and table
 * operations that ICRUDOperations lacks. The class has no fields, so calls carry nothing over from
 * one another.
 */
using System;

using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.DATA;
using System.Transactions;

namespace TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC
{
    /// <summary>
    /// Has no fields; every method fetches its data object from WFDataFactory at call time, so
    /// callers need no setup or call order. Methods that cast to IDBWFTemplate, IDBWFTemplateField
    /// or IDBWFTemplateFieldValue throw InvalidCastException if the factory returns an object not
    /// implementing that interface.
    /// </summary>
    internal class WFTemplate : IBLWFTemplate
    {
        /// <summary>
        /// Creates a template and returns whatever Create returns. Any WFTemplateID already on the
        /// master schema is replaced, so callers cannot choose the key.
        /// </summary>
        public int Insert(IEnvelope _envelope)
        {
            ICRUDOperations _wftemplate = WFDataFactory.GetWFTemplate();
            WFTemplateSchema _schema = (WFTemplateSchema)_envelope.GetMaster();
            // Guid.ToString() with no format gives the 36-character hyphenated form, for example 8
            // hex digits, a hyphen, then 4, 4, 4 and 12.
            _schema.WFTemplateID = System.Guid.NewGuid().ToString();   // new GUID generation

            // The ID is assigned before this check, so only a blank WFID or template name can make
            // Insert throw; on a throw Create is never reached.
            validate(_schema);

            return _wftemplate.Create(_envelope);
        }

        /// <summary>
        /// Unlike Insert, the caller's WFTemplateID is kept, so here the empty-ID check in validate
        /// can fail and stop the Update.
        /// </summary>
        public int Edit(IEnvelope _envelope)
        {
            ICRUDOperations _wftemplate = WFDataFactory.GetWFTemplate();
            WFTemplateSchema _schema = (WFTemplateSchema)_envelope.GetMaster();

            validate(_schema);

            return _wftemplate.Update(_envelope);
        }

        /// <summary>
        /// Same validation as Edit, but writes through UpdateTemplateWithTableName on IDBWFTemplate
        /// instead of the generic Update.
        /// </summary>
        public int EditTemplateWithTableName(IEnvelope _envelope)
        {

            IDBWFTemplate _wftemplate = (IDBWFTemplate)WFDataFactory.GetWFTemplate();
            WFTemplateSchema _schema = (WFTemplateSchema)_envelope.GetMaster();

            validate(_schema);

            return _wftemplate.UpdateTemplateWithTableName(_envelope);
        }

        /// <summary>
        /// Calls only the template Delete, with no validation and no transaction;
        /// RemoveTemplateAndAllDetail is the path that also removes the template's fields and field
        /// values.
        /// </summary>
        public int Remove(IEnvelope _envelope)
        {
            ICRUDOperations _wftemplate = WFDataFactory.GetWFTemplate();
            return _wftemplate.Delete(_envelope);
        }

        /// <summary>
        /// Returns 1 only when the template Delete reports more than zero rows; otherwise 0 and
        /// nothing is committed. Example: values delete 5 rows, fields delete 2, template deletes
        /// 1, so the scope completes and 1 is returned; if the template delete returns 0, the
        /// earlier deletes roll back as well.
        /// </summary>
        public int RemoveTemplateAndAllDetail(IEnvelope _envelope)
        {
            // A default TransactionScope (Required, Serializable isolation) becomes the ambient
            // transaction, so deletes whose connections enlist in it succeed or fail as one unit.
            using (TransactionScope _scope = new TransactionScope())
            {
                ICRUDOperations _wftemplate = WFDataFactory.GetWFTemplate();
                // Child data goes first: field values, then fields, then the template itself.
                // Their counts are ignored, so a template with no fields or values can still be
                // removed.
                RemoveFieldsValues(_envelope);
                RemoveFields(_envelope);
                // An exception from any of the three deletes leaves the scope uncompleted, so
                // leaving the using block rolls everything back and the exception reaches the
                // caller.
                if (_wftemplate.Delete(_envelope) > 0)
                {
                    // Complete only marks the work to commit; the commit itself happens when the
                    // scope is disposed.
                    _scope.Complete();
                    _scope.Dispose();
                    return 1;
                }
                else
                {
                    // Disposing without Complete rolls back the field-value and field deletes
                    // already made.
                    _scope.Dispose();
                    return 0;
                }
            }
        }

        /// <summary>
        /// Deletes every field of the template identified by the envelope. Called by itself it runs
        /// outside any transaction the caller has not opened.
        /// </summary>
        public int RemoveFields(IEnvelope _envelope)
        {
            IDBWFTemplateField _wftemplate = (IDBWFTemplateField)WFDataFactory.GetWFTemplateField();
            return _wftemplate.DeleteFieldsByTemplateID(_envelope);
        }

        /// <summary>
        /// Deletes field values by template ID; inside RemoveTemplateAndAllDetail it runs before
        /// RemoveFields.
        /// </summary>
        public int RemoveFieldsValues(IEnvelope _envelope)
        {
            IDBWFTemplateFieldValue _wftemplate = (IDBWFTemplateFieldValue)WFDataFactory.GetWFTemplateFieldValue();
            return _wftemplate.DeleteFieldValuesByTemplateID(_envelope);
        }

        /// <summary>
        /// Generic read through ICRUDOperations: the envelope carries the key and the result comes
        /// back as a new envelope.
        /// </summary>
        public IEnvelope GetByID(IEnvelope _envelope)
        {
            ICRUDOperations _wftemplate = WFDataFactory.GetWFTemplate();
            return _wftemplate.SelectByID(_envelope);
        }

        /// <summary>
        /// Looks up a template by a raw ID string instead of an envelope.
        /// </summary>
        public IEnvelope GettTmpByID(string _tmpid)
        {
            IDBWFTemplate _wftemplate = (IDBWFTemplate)WFDataFactory.GetWFTemplate();
            return _wftemplate.SelectTmpByID(_tmpid);
        }

        public IEnvelope GetFieldsByTmpID(IEnvelope _envelope)
        {
            IDBWFTemplate _wftemplate = (IDBWFTemplate)WFDataFactory.GetWFTemplate();
            return _wftemplate.SelectFieldsByTmpID(_envelope);

        }

        public IEnvelope GetReportFieldsByTmpID(IEnvelope _envelope)
        {
            IDBWFTemplate _wftemplate = (IDBWFTemplate)WFDataFactory.GetWFTemplate();
            return _wftemplate.SelectReportFieldsByTmpID(_envelope);
        }

        /// <summary>
        /// Passes the RecordStatus filter straight to SelectAll.
        /// </summary>
        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations _wftemplate = WFDataFactory.GetWFTemplate();
            return _wftemplate.SelectAll(_status);
        }

        public IEnvelope GetAllTemplate()
        {
            IDBWFTemplate _wftemplate = (IDBWFTemplate)WFDataFactory.GetWFTemplate();
            return _wftemplate.SelectAllTemplate();
        }

        public IEnvelope GetTemplateWithEligibility()
        {
            IDBWFTemplate _wftemplate = (IDBWFTemplate)WFDataFactory.GetWFTemplate();
            return _wftemplate.SelectTemplateWithEligibility();
        }

        public IEnvelope GetAllElement()
        {
            IDBWFTemplate _wftemplate = (IDBWFTemplate)WFDataFactory.GetWFTemplate();
            return _wftemplate.SelectAllElement();
        }

        public IEnvelope GetAllVersions()
        {
            IDBWFTemplate _wftemplate = (IDBWFTemplate)WFDataFactory.GetWFTemplate();
            return _wftemplate.SelectAllVersions();
        }

        public IEnvelope GetAllFieldType()
        {
            IDBWFTemplate _wftemplate = (IDBWFTemplate)WFDataFactory.GetWFTemplate();
            return _wftemplate.SelectAllFieldType();
        }


        /// <summary>
        /// Checks run in order and the first failure throws a plain Exception with a user-facing
        /// message. The two IDs are compared to "" exactly, so " " passes, while the name is
        /// trimmed first, so a name of "   " fails as empty.
        /// </summary>
        private void validate(WFTemplateSchema _schema)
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
        /// Forwards to SelectFieldsDataByTmpID; the envelope is expected to identify the template.
        /// </summary>
        public IEnvelope GetFieldsDataByTmpID(IEnvelope _envelope)
        {
            IDBWFTemplate _wftemplate = (IDBWFTemplate)WFDataFactory.GetWFTemplate();
            return _wftemplate.SelectFieldsDataByTmpID(_envelope);

        }

        /// <summary>
        /// Selects the values of one field of one template, identified by the template ID and field
        /// ID strings.
        /// </summary>
        public IEnvelope GetFieldValuesByTmpIDAndFldID(string _tmpid, string _fldID)
        {
            IDBWFTemplate _wftemplate = (IDBWFTemplate)WFDataFactory.GetWFTemplate();
            return _wftemplate.SelectFieldValuesByTmpIDAndFldID(_tmpid, _fldID);
        }

        /// <summary>
        /// The table name goes through as given; the answer is returned as an envelope, not a bool.
        /// </summary>
        public IEnvelope CheckTemplateTableExist(string _tmpTableName)
        {
            IDBWFTemplate _wftemplate = (IDBWFTemplate)WFDataFactory.GetWFTemplate();
            return _wftemplate.CheckTemplateTableExist(_tmpTableName);
        }

        /// <summary>
        /// Returns a single string from the data layer built from a column name, view name and
        /// criteria string; GetSystemFieldsData below takes the same three arguments but returns an
        /// envelope.
        /// </summary>
        public string GetSystemFieldsOfEmployee(string _colName, string _viewName, string _cri)
        {
            IDBWFTemplate _wftemplate = (IDBWFTemplate)WFDataFactory.GetWFTemplate();
            return _wftemplate.SelectSystemFieldsOfEmployee(_colName, _viewName, _cri);
        }

        public IEnvelope GetSystemFieldsData(string _colName, string _viewName, string _cri)
        {
            IDBWFTemplate _wftemplate = (IDBWFTemplate)WFDataFactory.GetWFTemplate();
            return _wftemplate.SelectSystemFieldsData(_colName, _viewName, _cri);
        }

        public IEnvelope PickAllTableCreatedTemplate()
        {
            IDBWFTemplate _wftemplate = (IDBWFTemplate)WFDataFactory.GetWFTemplate();
            return _wftemplate.PickAllTableCreatedTemplate();
        }

        /// <summary>
        /// Checks a column in a template table; the history-table variant below takes the same
        /// arguments.
        /// </summary>
        public IEnvelope CheckActorIDcolinTemplateTable(string _tableName, string _ColumnName)
        {
            IDBWFTemplate _wftemplate = (IDBWFTemplate)WFDataFactory.GetWFTemplate();
            return _wftemplate.CheckActorIDcolinTemplateTable(_tableName, _ColumnName);
        }

        public IEnvelope CheckActorIDcolinHistoryTable(string _tableName, string _ColumnName)
        {
            IDBWFTemplate _wftemplate = (IDBWFTemplate)WFDataFactory.GetWFTemplate();
            return _wftemplate.CheckActorIDcolinHistoryTable(_tableName, _ColumnName);
        }

        /// <summary>
        /// Drops a column from a template table, returning the data layer's int result;
        /// DeleteColumnfromHistTable does the same for the history table.
        /// </summary>
        public int DeleteColumnfromTempTable(string _tableName, string _columnName)
        {
            IDBWFTemplate _wftemplate = (IDBWFTemplate)WFDataFactory.GetWFTemplate();
            return _wftemplate.DeleteColumnfromTempTable(_tableName, _columnName);
        }


        public int DeleteColumnfromHistTable(string _tableName, string _columnName)
        {
            IDBWFTemplate _wftemplate = (IDBWFTemplate)WFDataFactory.GetWFTemplate();
            return _wftemplate.DeleteColumnfromHistTable(_tableName, _columnName);
        }

        /// <summary>
        /// Reads the rows of a table that was created for a template, selected by table name.
        /// </summary>
        public IEnvelope GetTableCreatedTemplateData(string _tableName)
        {
            IDBWFTemplate _wftemplate = (IDBWFTemplate)WFDataFactory.GetWFTemplate();
            return _wftemplate.SelectTableCreatedTemplateData(_tableName);
        }


        public IEnvelope GetSubmitterEmployee(string _tableName)
        {
            IDBWFTemplate _wftemplate = (IDBWFTemplate)WFDataFactory.GetWFTemplate();
            return _wftemplate.SelectSubmitterEmployee(_tableName);
        }

        public IEnvelope GetInquiryEmployee(string _tableName)
        {
            IDBWFTemplate _wftemplate = (IDBWFTemplate)WFDataFactory.GetWFTemplate();
            return _wftemplate.SelectInquiryEmployee(_tableName);
        }

        /// <summary>
        /// Two overloads: this one filters by table name only; the next also takes an employee ID,
        /// a month number and a reporting switch, all passed through unchanged.
        /// </summary>
        public IEnvelope GetHistoryByEmpId(string _tableName)
        {
            IDBWFTemplate _wftemplate = (IDBWFTemplate)WFDataFactory.GetWFTemplate();
            return _wftemplate.SelectHistoryByEmpId(_tableName);
        }
        public IEnvelope GetHistoryByEmpId(string _tableName, string emp_id, int p_month, int _rptOn)
        {
            IDBWFTemplate _wftemplate = (IDBWFTemplate)WFDataFactory.GetWFTemplate();
            return _wftemplate.SelectHistoryByEmpId(_tableName, emp_id, p_month,_rptOn);
        }
        /// <summary>
        /// Selects the request initiator for a template, sequence number and table; the following
        /// methods add an employee ID and differ only in the data-layer query they call.
        /// </summary>
        public IEnvelope GetRequestInitiator(string _tmpId, int _seq, string _tableName)
        {
            IDBWFTemplate _wftemplate = (IDBWFTemplate)WFDataFactory.GetWFTemplate();
            return _wftemplate.SelectRequestInitiator(_tmpId, _seq, _tableName);
        }

        public IEnvelope GetRequestInitiatorCheckBox(string _tmpId, int _seq, string _tableName,string empID)
        {
            IDBWFTemplate _wftemplate = (IDBWFTemplate)WFDataFactory.GetWFTemplate();
            return _wftemplate.SelectRequestInitiatorCheckBox(_tmpId, _seq, _tableName, empID);
        }

        
        public IEnvelope GetRequestLastActor(string _tmpId, int _seq, string _tableName,string empID)
        {
            IDBWFTemplate _wftemplate = (IDBWFTemplate)WFDataFactory.GetWFTemplate();
            return _wftemplate.SelectLastActor(_tmpId, _seq, _tableName,empID);
        }

        public IEnvelope GetRequestLastModifyActor(string _tmpId, int _seq, string _tableName, string empID)
        {
            IDBWFTemplate _wftemplate = (IDBWFTemplate)WFDataFactory.GetWFTemplate();
            return _wftemplate.SelectLastModifyActor(_tmpId, _seq, _tableName, empID);
        }

        public IEnvelope GetRequestLastActorForInquiry(string _tmpId, int _seq, string _tableName,string empID)
        {
            IDBWFTemplate _wftemplate = (IDBWFTemplate)WFDataFactory.GetWFTemplate();
            return _wftemplate.SelectLastActorForInquiry(_tmpId, _seq, _tableName, empID);
        }

        public IEnvelope GetAllLeaveTemplates()
        {
            IDBWFTemplate _wftemplate = (IDBWFTemplate)WFDataFactory.GetWFTemplate();
            return _wftemplate.GetAllLeaveTemplates();
        }
        /// <summary>
        /// The sequence number arrives as a string here, while the initiator and actor lookups take
        /// it as an int.
        /// </summary>
        public IEnvelope GetTempRequestsbyTempTableName(string _tableName,string _seqNo)
        {
            IDBWFTemplate _wftemplate = (IDBWFTemplate)WFDataFactory.GetWFTemplate();
            return _wftemplate.GetTempRequestsbyTempTableName(_tableName,_seqNo);
        }
        /// <summary>
        /// The from and to dates are passed as strings with no parsing or range check in this
        /// layer.
        /// </summary>
        public IEnvelope GetTempHistorybyTempTableName(string _tableName, string _fromdt, string _todt)
        {
            IDBWFTemplate _wftemplate = (IDBWFTemplate)WFDataFactory.GetWFTemplate();
            return _wftemplate.GetTempHistorybyTempTableName(_tableName,_fromdt,_todt);
        }
        public IEnvelope GetAllLeaveandLoanTemplates()
        {
            IDBWFTemplate _wftemplate = (IDBWFTemplate)WFDataFactory.GetWFTemplate();
            return _wftemplate.GetAllLeaveandLoanTemplates();
        }
        public IEnvelope GetTemplateGroupTypes()
        {
            IDBWFTemplate _wftemplate = (IDBWFTemplate)WFDataFactory.GetWFTemplate();
            return _wftemplate.GetTemplateGroupTypes();
        }
        public IEnvelope GetEmployeesbyTempGroupType()
        {
            IDBWFTemplate _wftemplate = (IDBWFTemplate)WFDataFactory.GetWFTemplate();
            return _wftemplate.GetEmployeesbyTempGroupType();
        }
        public IEnvelope GetLeaveandLoanTemplatesByTmpID(string _tmpID)
        {
            IDBWFTemplate _wftemplate = (IDBWFTemplate)WFDataFactory.GetWFTemplate();
            return _wftemplate.GetLeaveandLoanTemplatesByTmpID(_tmpID);
        }
        public IEnvelope GetEmpGRPIDByTmpID(string _tmpID)
        {
            IDBWFTemplate _wftemplate = (IDBWFTemplate)WFDataFactory.GetWFTemplate();
            return _wftemplate.GetEmpGRPIDByTmpID(_tmpID);
        }
        public IEnvelope GetEmpIDByEmpGRPID(string _empGrpID)
        {
            IDBWFTemplate _wftemplate = (IDBWFTemplate)WFDataFactory.GetWFTemplate();
            return _wftemplate.GetEmpIDByEmpGRPID(_empGrpID);
        }
        public IEnvelope GetEmpGrpByTempGrpDetail()
        {
            IDBWFTemplate _wftemplate = (IDBWFTemplate)WFDataFactory.GetWFTemplate();
            return _wftemplate.GetEmpGrpByTempGrpDetail();
        }
        public IEnvelope GetTempGrpByEmpGrpID(IEnvelope _envelope)
        {
            IDBWFTemplate _wftemplate = (IDBWFTemplate)WFDataFactory.GetWFTemplate();
            return _wftemplate.GetTempGrpByEmpGrpID(_envelope);
        }
        /// <summary>
        /// Deletes template requests matching table, workflow ID, template ID and sequence number,
        /// with no transaction of its own.
        /// </summary>
        public int DeleteTemplateReqByCriteria(string _tableName, string _wfID, string _tmpID, string _seqNO)
        {
            IDBWFTemplate _wftemplate = (IDBWFTemplate)WFDataFactory.GetWFTemplate();
            return _wftemplate.DeleteTemplateReqByCriteria(_tableName, _wfID,_tmpID,_seqNO);
        }

        /// <summary>
        /// Same as GetTempHistorybyTempTableName but also narrows by employee ID.
        /// </summary>
        public IEnvelope GetTempHistorybyTempTableNameLeaveAppDetail(string _tableName, string _fromdt, string _todt,string emp_id)
        {
            IDBWFTemplate _wftemplate = (IDBWFTemplate)WFDataFactory.GetWFTemplate();
            return _wftemplate.GetTempHistorybyTempTableNameLeaveAppDetail(_tableName, _fromdt, _todt,emp_id);
        }
    }
}
