/*
 * Declares five data-access contracts for workflow stage roles, stages, templates, template fields
 * and field values. Each one extends ICRUDOperations and adds Activate and Deactivate members that
 * take an IEnvelope and return an int, then its own query and delete members. Most inputs and
 * results travel as IEnvelope objects, while ids, table names and column names are passed as plain
 * strings. The interfaces hold no state, so connections, shared data and any required call order
 * belong to the implementing classes.
 */
namespace TORSADEX.HR.HRIS.WORKFLOW.CORE
{
    /// <summary>
    /// Contract for stage role lookups that mixes envelope-driven queries with ones keyed by raw
    /// string ids.
    /// </summary>
    public interface IDBWFStageActionsRoles 
        : TORSADEX.HR.HRIS.CORE.ICRUDOperations
    {
        int Activate(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope);
        int Deactivate(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope);
        TORSADEX.HR.HRIS.CORE.IEnvelope SelectWFSpecificRoles(string _wsg_ID);
        TORSADEX.HR.HRIS.CORE.IEnvelope SelectStageRoleByID(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope);
        TORSADEX.HR.HRIS.CORE.IEnvelope SelectHiringRequestById(string _reqId);
        TORSADEX.HR.HRIS.CORE.IEnvelope SelectRecommendationById(string _recomId);
        /// <summary>
        /// Unlike its siblings, this member takes a table name string beside the id, so the caller
        /// decides which table is meant.
        /// </summary>
        TORSADEX.HR.HRIS.CORE.IEnvelope SelectEssById(string _tempId, string _tbName);
        /// <summary>
        /// Takes the same string id as SelectWFSpecificRoles plus an employee id. It has a
        /// different name rather than being an overload, so callers pick it explicitly.
        /// </summary>
        TORSADEX.HR.HRIS.CORE.IEnvelope SelectWFSpecificRolesByEmpId(string _wsg_ID,string empId);
    }

    public interface IDBWFStages
        : TORSADEX.HR.HRIS.CORE.ICRUDOperations
    {
        int Activate(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope);
        int Deactivate(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope);
        TORSADEX.HR.HRIS.CORE.IEnvelope SelectByWFID(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope);
        /// <summary>
        /// The sequence number is an int here, whereas SelectActorModifiableStage and
        /// SelectModifiableActors take their stage and sequence values as strings.
        /// </summary>
        TORSADEX.HR.HRIS.CORE.IEnvelope SelectByWFAndSeqNo(string _wf_ID, int _seqNo);
        TORSADEX.HR.HRIS.CORE.IEnvelope SelectActorModifiableStage(string _wfId, string _stageNo);
        TORSADEX.HR.HRIS.CORE.IEnvelope SelectModifiableActors(string _wsgId, string _tmpId, string _tmpSeqNo);
        /// <summary>
        /// Takes no arguments, so callers cannot narrow the result through this member.
        /// </summary>
        TORSADEX.HR.HRIS.CORE.IEnvelope SelectAllImmediateActor();
    }

    public interface IDBWFTemplate
        : TORSADEX.HR.HRIS.CORE.ICRUDOperations
    {
        int Activate(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope);
        int Deactivate(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope);
        TORSADEX.HR.HRIS.CORE.IEnvelope SelectAllTemplate();
        TORSADEX.HR.HRIS.CORE.IEnvelope SelectAllVersions();
        TORSADEX.HR.HRIS.CORE.IEnvelope SelectAllElement();
        TORSADEX.HR.HRIS.CORE.IEnvelope SelectAllFieldType();
        TORSADEX.HR.HRIS.CORE.IEnvelope SelectFieldsByTmpID(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope);
        TORSADEX.HR.HRIS.CORE.IEnvelope SelectFieldsDataByTmpID(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope);
        TORSADEX.HR.HRIS.CORE.IEnvelope SelectFieldValuesByTmpIDAndFldID(string _tmpid, string _fldID);
        TORSADEX.HR.HRIS.CORE.IEnvelope SelectTmpByID(string _Tmpid);
        TORSADEX.HR.HRIS.CORE.IEnvelope CheckTemplateTableExist(string _tmpTableName);
        /// <summary>
        /// One of several members that return an int instead of an IEnvelope.
        /// </summary>
        int UpdateTemplateWithTableName(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope);
        TORSADEX.HR.HRIS.CORE.IEnvelope PickAllTableCreatedTemplate();
        TORSADEX.HR.HRIS.CORE.IEnvelope SelectTableCreatedTemplateData(string _tableName);
        TORSADEX.HR.HRIS.CORE.IEnvelope CheckActorIDcolinTemplateTable(string _tableName, string _ColumnName);
        TORSADEX.HR.HRIS.CORE.IEnvelope CheckActorIDcolinHistoryTable(string _tableName, string _ColumnName);
        /// <summary>
        /// Table and column names arrive as strings. There is one delete for template tables and
        /// one for history tables, matching the two CheckActorIDcol members that take the same pair
        /// of arguments.
        /// </summary>
        int DeleteColumnfromTempTable(string _tableName, string _columnName);
        int DeleteColumnfromHistTable(string _tableName, string _columnName);
        TORSADEX.HR.HRIS.CORE.IEnvelope SelectSubmitterEmployee(string _tableName);
        TORSADEX.HR.HRIS.CORE.IEnvelope SelectInquiryEmployee(string _tableName);
        TORSADEX.HR.HRIS.CORE.IEnvelope SelectHistoryByEmpId(string _tableName);
        /// <summary>
        /// Overloads the previous member, which takes only the table name; this form adds an
        /// employee id string and two ints. C# picks between them by argument count and types.
        /// </summary>
        TORSADEX.HR.HRIS.CORE.IEnvelope SelectHistoryByEmpId(string _tableName, string emp_id,int p_month,int _rptOn);
        /// <summary>
        /// The only member of this interface that returns a string. SelectSystemFieldsData takes
        /// the same three strings but returns an IEnvelope.
        /// </summary>
        string SelectSystemFieldsOfEmployee(string _colName, string _viewName, string _cri);
        TORSADEX.HR.HRIS.CORE.IEnvelope SelectSystemFieldsData(string _colName,string _viewName, string _cri);
        /// <summary>
        /// This member and the four that follow all take a template id string, an int sequence and
        /// a table name. All of them except this first one also take an employee id.
        /// </summary>
        TORSADEX.HR.HRIS.CORE.IEnvelope SelectRequestInitiator(string _tmpId, int _seq, string _tableName);
        TORSADEX.HR.HRIS.CORE.IEnvelope SelectTemplateWithEligibility();
        TORSADEX.HR.HRIS.CORE.IEnvelope SelectRequestInitiatorCheckBox(string _tmpId, int _seq, string _tableName, string emp_id);
        TORSADEX.HR.HRIS.CORE.IEnvelope SelectLastActor(string _tmpId, int _seq, string _tableName, string emp_id);
        TORSADEX.HR.HRIS.CORE.IEnvelope SelectLastActorForInquiry(string _tmpId, int _seq, string _tableName, string emp_id);
        TORSADEX.HR.HRIS.CORE.IEnvelope SelectLastModifyActor(string _tmpId, int _seq, string _tableName, string emp_id);
        TORSADEX.HR.HRIS.CORE.IEnvelope SelectReportFieldsByTmpID(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope);
        TORSADEX.HR.HRIS.CORE.IEnvelope GetAllLeaveTemplates();
        /// <summary>
        /// The sequence number is a string here, unlike the int sequence used by the initiator and
        /// last-actor lookups.
        /// </summary>
        TORSADEX.HR.HRIS.CORE.IEnvelope GetTempRequestsbyTempTableName(string _tableName, string _seqNo);
        /// <summary>
        /// The date bounds are passed as strings rather than date types.
        /// </summary>
        TORSADEX.HR.HRIS.CORE.IEnvelope GetTempHistorybyTempTableName(string _tableName, string _fromdt,string _todt);
        TORSADEX.HR.HRIS.CORE.IEnvelope GetAllLeaveandLoanTemplates();
        TORSADEX.HR.HRIS.CORE.IEnvelope GetTemplateGroupTypes();
        TORSADEX.HR.HRIS.CORE.IEnvelope GetEmployeesbyTempGroupType();
        TORSADEX.HR.HRIS.CORE.IEnvelope GetLeaveandLoanTemplatesByTmpID(string _tmpID);
        TORSADEX.HR.HRIS.CORE.IEnvelope GetEmpGRPIDByTmpID(string _tmpID);
        TORSADEX.HR.HRIS.CORE.IEnvelope GetEmpIDByEmpGRPID(string _empGrpID);
        TORSADEX.HR.HRIS.CORE.IEnvelope GetEmpGrpByTempGrpDetail();
        TORSADEX.HR.HRIS.CORE.IEnvelope GetTempGrpByEmpGrpID(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope);
        /// <summary>
        /// Deletes using four string criteria and returns an int, like the column deletes.
        /// </summary>
        int DeleteTemplateReqByCriteria(string _tableName, string _wfID, string _tmpID, string _seqNO);

        /// <summary>
        /// Takes the same table name and string date bounds as GetTempHistorybyTempTableName, with
        /// an employee id added.
        /// </summary>
        TORSADEX.HR.HRIS.CORE.IEnvelope GetTempHistorybyTempTableNameLeaveAppDetail(string _tableName, string _fromdt, string _todt, string emp_id);
    }

    public interface IDBWFTemplateField
        : TORSADEX.HR.HRIS.CORE.ICRUDOperations
    {
        int Activate(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope);
        int Deactivate(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope);
        TORSADEX.HR.HRIS.CORE.IEnvelope SelectTempalteFieldByTemID(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope);
        int DeleteFieldsByTemplateID(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope);
        TORSADEX.HR.HRIS.CORE.IEnvelope SelectSystemEntityForTemplateField();
        TORSADEX.HR.HRIS.CORE.IEnvelope SelectAttributeForTemplateField(string _entityId);
        /// <summary>
        /// This existence check returns an IEnvelope rather than a bool, so callers read the answer
        /// from its contents.
        /// </summary>
        TORSADEX.HR.HRIS.CORE.IEnvelope SelectFieldNameExist(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope);
        TORSADEX.HR.HRIS.CORE.IEnvelope SelectExpenseType();
        TORSADEX.HR.HRIS.CORE.IEnvelope SelectCurrency();
    }

    public interface IDBWFTemplateFieldValue
        : TORSADEX.HR.HRIS.CORE.ICRUDOperations
    {
        int Activate(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope);
        int Deactivate(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope);
        int DeleteAll(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope);
        /// <summary>
        /// Takes the field id as a string and returns an int directly rather than an envelope.
        /// </summary>
        int SelectMaxFieldValueID(string fieldId);
        /// <summary>
        /// Deletes by envelope, as DeleteAll does, but under a separate member.
        /// </summary>
        int DeleteFieldValuesByTemplateID(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope);
    }
}
