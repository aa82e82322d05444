/*
 * Records how much of a reimbursement has been utilised, one row per request, in
 * reim_opening_detail for the HR side and REIM_UTILIZED_DETAIL for payroll, and looks up an
 * employee's code by id. Every method takes an OpeningUtilizedDetailSchema from the envelope
 * master and creates its own default Database. Values are bound as named parameters, except the
 * request and approval dates, which are written into the SQL text through
 * GlobalVariableClass.SetDateFormat. After insert only the utilised amount can be changed, and
 * rows are always located by RUD_ID.
 */
using System;
using System.Data;
using System.Data.Common;

using Microsoft.Practices.EnterpriseLibrary.Data;

using TORSADEX.HR.HRIS.REIMBURSEMENT.CORE;
using TORSADEX.HR.HRIS.CORE;


namespace TORSADEX.HR.HRIS.REIMBURSEMENT.DATA
{
    class OpeningUtilizedDetail  : IDBOpeningUtilizedDetail , ICRUDOperations 
    {
        #region ICRUDOperations Members

        public int Create(IEnvelope _envelope)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            OpeningUtilizedDetailSchema _schema = (OpeningUtilizedDetailSchema)_envelope.GetMaster();
            // Twelve columns. The two date columns sit between the group id and the utilised
            // amount, and their values are appended without placeholders.
            string sql = "INSERT INTO reim_opening_detail " +
                 "(RUD_ID,CLP_ID,RUD_YEAR,EMP_ID,EMP_CODE,APPROVER_EMP_ID,APPROVER_EMP_CODE,RTYP_ID,RGP_ID,RUD_REQUEST_DATE,RUD_APPROVE_DATE,RUD_UTILIZED) VALUES (";
            sql = sql + " " + _database.BuildParameterName("p_detail_id") + ",";
            sql = sql + " " + _database.BuildParameterName("p_period_id") + ",";
            sql = sql + " " + _database.BuildParameterName("p_year") + ",";
            sql = sql + " " + _database.BuildParameterName("p_emp_id") + ",";
            sql = sql + " " + _database.BuildParameterName("p_emp_code") + ",";
            sql = sql + " " + _database.BuildParameterName("p_approver_id") + ","; 
            sql = sql + " " + _database.BuildParameterName("p_approver_code") + ",";
            sql = sql + " " + _database.BuildParameterName("p_type_id") + ",";
            sql = sql + " " + _database.BuildParameterName("p_group_id") + ",";
            // A DateTime left at its default value, DateTime.MinValue, is written as NULL, so an
            // unset request or approval date is stored empty. Otherwise SetDateFormat, given the
            // database, supplies the literal.
            sql += _schema.RequestDate.ToString ("MM/dd/yyyy") =="01/01/0001" ? "NULL," : GlobalVariableClass.SetDateFormat(_schema.RequestDate, _database) +",";
            sql += _schema.ApproveDate.ToString ("MM/dd/yyyy") =="01/01/0001" ?  "NULL," :GlobalVariableClass.SetDateFormat(_schema.ApproveDate, _database) + ",";

            sql = sql + " " + _database.BuildParameterName("p_utilized") + ")";
            DbCommand _command = _database.GetSqlStringCommand(sql);
            CommandParameters.AddText(_database, _command, "p_detail_id", _schema.DetailID);
            CommandParameters.AddText(_database, _command, "p_period_id", _schema.PeriodId);
            CommandParameters.AddText(_database, _command, "p_year", _schema.Year);
            CommandParameters.AddText(_database, _command, "p_emp_id", _schema.EmployeeId);
            CommandParameters.AddText(_database, _command, "p_emp_code", _schema.EmployeeCode);
            CommandParameters.AddText(_database, _command, "p_approver_id", _schema.ApproveEmployeeId);
            CommandParameters.AddText(_database, _command, "p_approver_code", _schema.ApproveEmployeeCode);
            CommandParameters.AddText(_database, _command, "p_type_id", _schema.ReimTypeId);
            CommandParameters.AddText(_database, _command, "p_group_id", _schema.ReimGroupId);
            CommandParameters.AddText(_database, _command, "p_utilized", _schema.Utilized);
            // Returns the number of rows inserted, normally 1.
            return _database.ExecuteNonQuery(_command);
             
             
        }

        public int Update(IEnvelope _envelope)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            OpeningUtilizedDetailSchema _schema = (OpeningUtilizedDetailSchema)_envelope.GetMaster();
            // Only RUD_UTILIZED changes; dates, approver and the other columns stay as inserted.
            // Returns 0 if no row has the DetailID.
            DbCommand _command = _database.GetSqlStringCommand("UPDATE reim_opening_detail SET RUD_UTILIZED = " + _database.BuildParameterName("p_utilized") + " WHERE RUD_ID = " + _database.BuildParameterName("p_detail_id"));
            CommandParameters.AddText(_database, _command, "p_utilized", _schema.Utilized);
            CommandParameters.AddText(_database, _command, "p_detail_id", _schema.DetailID);
            return _database.ExecuteNonQuery(_command);
        }

        public int Delete(IEnvelope _envelope)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            OpeningUtilizedDetailSchema _schema = (OpeningUtilizedDetailSchema)_envelope.GetMaster();
            // Deletes by RUD_ID alone, unlike the opening-balance deletes, which also match the
            // employee.
            DbCommand _command = _database.GetSqlStringCommand("DELETE FROM reim_opening_detail WHERE RUD_ID = " + _database.BuildParameterName("p_detail_id"));
            CommandParameters.AddText(_database, _command, "p_detail_id", _schema.DetailID);
            return _database.ExecuteNonQuery(_command);
        }

        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            OpeningUtilizedDetailSchema _schema = (OpeningUtilizedDetailSchema)_envelope.GetMaster();
            // Reads by RUD_ID. An unmatched id gives an empty table inside the envelope, not null.
            DbCommand _command = _database.GetSqlStringCommand("SELECT * FROM reim_opening_detail WHERE RUD_ID = " + _database.BuildParameterName("p_detail_id"));
            CommandParameters.AddText(_database, _command, "p_detail_id", _schema.DetailID);
            IEnvelope _env = new Envelope();
            _env.SetMaster(_database.ExecuteDataSet(_command));
            return _env;
        }

        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            IEnvelope _env = new Envelope();
            _env.SetMaster(_database.ExecuteDataSet(CommandType.Text, "SELECT * FROM reim_opening_detail"));
            return _env;
        }

        #endregion

        //Select Employee Code
        public String SelectEmpCodeByID(String _id)
        {
            String _code = string.Empty;
            Database _database = DatabaseFactory.CreateDatabase();
            // Selects every column, but only EMP_CODE is used.
            String sql = "SELECT * FROM SETUP_EMPLOYEE where emp_id=" + _database.BuildParameterName("p_emp_id");
            DbCommand _command = _database.GetSqlStringCommand(sql);
            CommandParameters.AddText(_database, _command, "p_emp_id", _id);
            DataSet ds = _database.ExecuteDataSet(_command);
            // When no employee has this id, the method returns string.Empty rather than null. With
            // several matches, only the first row's code is taken.
            if (ds.Tables[0].Rows.Count > 0)
                _code = ds.Tables[0].Rows[0]["EMP_CODE"].ToString();

            return _code;
        }

        public int InsertReimUtilDetailPayroll(IEnvelope _envelope)
        {

            Database _database = DatabaseFactory.CreateDatabase();
            OpeningUtilizedDetailSchema _schema = (OpeningUtilizedDetailSchema)_envelope.GetMaster();
            // Payroll copy in REIM_UTILIZED_DETAIL with fourteen columns. The employee code goes
            // in RUD_Semployee and the id in emp_id, and the value order below must stay aligned
            // with this list.
            string sql = "INSERT INTO REIM_UTILIZED_DETAIL " +
                 "(RUD_ID,RUD_Iperiod,RUD_IYear,RUD_Semployee,RUD_STYPE_ID,RUD_IRGP_ID,RUD_REQUEST_DATE,RUD_APPROVE_DATE,RUD_DECUTILIZED,RUD_DECUPTO_UTILIZED,rud_itag,emp_id,approver_emp_id,approver_emp_code) VALUES (";
            sql = sql + " " + _database.BuildParameterName("p_detail_id") + ",";
            sql = sql + " " + _database.BuildParameterName("p_period_id") + ",";
            sql = sql + " " + _database.BuildParameterName("p_year") + ",";
            sql = sql + " " + _database.BuildParameterName("p_emp_code") + ",";
            sql = sql + " " + _database.BuildParameterName("p_type_id") + ",";
            sql = sql + " " + _database.BuildParameterName("p_group_id") + ",";
            // Same default-date-to-NULL handling as Create.
            sql += _schema.RequestDate.ToString("MM/dd/yyyy") == "01/01/0001" ? "NULL," : GlobalVariableClass.SetDateFormat(_schema.RequestDate, _database) + ",";
            sql += _schema.ApproveDate.ToString("MM/dd/yyyy") == "01/01/0001" ? "NULL," : GlobalVariableClass.SetDateFormat(_schema.ApproveDate, _database) + ",";
                   
            sql =  sql +  " " +  _database.BuildParameterName("p_utilized")  + "," ;
            // RUD_DECUPTO_UTILIZED receives the same Utilized value as RUD_DECUTILIZED (see the
            // AddText calls for p_utilized and p_upto_utilized), so a new row starts with both
            // totals equal.
            sql =  sql + " " + _database.BuildParameterName("p_upto_utilized") + "," ;
            // rud_itag is fixed to the literal '1' for every row inserted here.
            sql = sql + " '1'," ; 
            sql = sql + " " + _database.BuildParameterName("p_emp_id") + ",";
            sql = sql + " " + _database.BuildParameterName("p_approver_id") + ",";
            sql = sql + " " + _database.BuildParameterName("p_approver_code") + ")";
            DbCommand _command = _database.GetSqlStringCommand(sql);
            CommandParameters.AddText(_database, _command, "p_detail_id", _schema.DetailID);
            CommandParameters.AddText(_database, _command, "p_period_id", _schema.PeriodId);
            CommandParameters.AddText(_database, _command, "p_year", _schema.Year);
            CommandParameters.AddText(_database, _command, "p_emp_code", _schema.EmployeeCode);
            CommandParameters.AddText(_database, _command, "p_type_id", _schema.ReimTypeId);
            CommandParameters.AddText(_database, _command, "p_group_id", _schema.ReimGroupId);
            CommandParameters.AddText(_database, _command, "p_utilized", _schema.Utilized);
            CommandParameters.AddText(_database, _command, "p_upto_utilized", _schema.Utilized);
            CommandParameters.AddText(_database, _command, "p_emp_id", _schema.EmployeeId);
            CommandParameters.AddText(_database, _command, "p_approver_id", _schema.ApproveEmployeeId);
            CommandParameters.AddText(_database, _command, "p_approver_code", _schema.ApproveEmployeeCode);
            return _database.ExecuteNonQuery(_command);
        }
    }
}
