/*
 * Declares the business-layer contract for workflow templates, extending IBLOperations. It covers
 * template metadata, fields and field values, and the template's backing and history tables. It
 * also covers request and history queries by table name and employee, and a set of leave and loan
 * lookups. Most reads return an IEnvelope. The writes and column deletions return an int.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.WORKFLOW.CORE
{
    public interface IBLWFTemplate : IBLOperations
    {
        IEnvelope GetAllTemplate();
        IEnvelope GetAllVersions();
        IEnvelope GetAllElement();
        IEnvelope GetAllFieldType();
        int RemoveTemplateAndAllDetail(IEnvelope _envelope);
        IEnvelope GetFieldsByTmpID(IEnvelope _envelope);
        IEnvelope GetFieldsDataByTmpID(IEnvelope _envelope);
        IEnvelope GetFieldValuesByTmpIDAndFldID(string _tmpid, string _fldID);
        IEnvelope GettTmpByID(string _tmpid);
        IEnvelope CheckTemplateTableExist(string _tmpTableName);
        int EditTemplateWithTableName(IEnvelope _envelope);
        IEnvelope PickAllTableCreatedTemplate();
        IEnvelope GetTableCreatedTemplateData(string _tableName);
        /// <summary>
        /// The template table and history table have parallel check and delete members, each taking
        /// a table name and a column name.
        /// </summary>
        IEnvelope CheckActorIDcolinTemplateTable(string _tableName, string _ColumnName);
        IEnvelope CheckActorIDcolinHistoryTable(string _tableName, string _ColumnName);

        int DeleteColumnfromTempTable(string _tableName, string _columnName);
        int DeleteColumnfromHistTable(string _tableName, string _columnName);

        IEnvelope GetReportFieldsByTmpID(IEnvelope _envelope);
        IEnvelope GetSubmitterEmployee(string _tableName);
        IEnvelope GetInquiryEmployee(string _tableName);
        IEnvelope GetHistoryByEmpId(string _tableName);
        /// <summary>
        /// This overload adds an employee id, an int month and an int report option to the table
        /// name.
        /// </summary>
        IEnvelope GetHistoryByEmpId(string _tableName, string emp_id, int p_month, int _rptOn);
        /// <summary>
        /// The same three arguments as GetSystemFieldsData, but this returns a single string
        /// instead of an IEnvelope.
        /// </summary>
        string GetSystemFieldsOfEmployee(string _colName, string _viewName, string _cri);
        IEnvelope GetSystemFieldsData(string _colName, string _viewName, string _cri);
        IEnvelope GetRequestInitiator(string _tmpId, int _seq, string _tableName);
        IEnvelope GetTemplateWithEligibility();
        /// <summary>
        /// These four take the same template id, sequence, table name and employee id.
        /// </summary>
        IEnvelope GetRequestInitiatorCheckBox(string _tmpId, int _seq, string _tableName, string empID);
        IEnvelope GetRequestLastActor(string _tmpId, int _seq, string _tableName, string empID);
        IEnvelope GetRequestLastActorForInquiry(string _tmpId, int _seq, string _tableName, string empID);
        IEnvelope GetRequestLastModifyActor(string _tmpId, int _seq, string _tableName, string empID);
        IEnvelope GetAllLeaveTemplates();
        IEnvelope GetTempRequestsbyTempTableName(string _tableName, string _seqNo);
        /// <summary>
        /// The date range is passed as strings.
        /// </summary>
        IEnvelope GetTempHistorybyTempTableName(string _tableName, string _fromdt, string _todt);
        IEnvelope GetTempHistorybyTempTableNameLeaveAppDetail(string _tableName, string _fromdt, string _todt , string emp_id);

        #region NEW
        /// <summary>
        /// This region groups leave, loan and template-group lookups.
        /// </summary>
        IEnvelope GetAllLeaveandLoanTemplates();
        IEnvelope GetTemplateGroupTypes();
        IEnvelope GetEmployeesbyTempGroupType();
        IEnvelope GetLeaveandLoanTemplatesByTmpID(string _tmpID);
        IEnvelope GetEmpGRPIDByTmpID(string _tmpID);
        IEnvelope GetEmpIDByEmpGRPID(string _empGrpID);
        IEnvelope GetEmpGrpByTempGrpDetail();
        IEnvelope GetTempGrpByEmpGrpID(IEnvelope _envelope);
        /// <summary>
        /// Every key here, including the sequence number, is a string, unlike
        /// DeleteTemplateReqBySerialNo, which takes an int.
        /// </summary>
        int DeleteTemplateReqByCriteria(string _tableName, string _wfID, string _tmpID, string _seqNO);
        #endregion

    }
}
