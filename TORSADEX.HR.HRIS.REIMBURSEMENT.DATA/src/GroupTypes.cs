/*
 * Writes and reads reimbursement group rows in REIM_SETUP_GROUP through Enterprise Library
 * Database commands. Create, Update, Delete and SelectByID take a GroupTypesSchema from the
 * envelope master and bind its fields as named parameters. They build each placeholder with
 * BuildParameterName, so the name used in the SQL and the name given to CommandParameters.AddText
 * must match. The write methods return the ExecuteNonQuery row count, and the reads return a new
 * Envelope whose master is a DataSet. SelectAll is the one method that writes its filter value
 * straight into the SQL text.
 */
using System;

using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.REIMBURSEMENT.CORE;

using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.OleDb;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace TORSADEX.HR.HRIS.REIMBURSEMENT.DATA
{
    /// <summary>
    /// Each method creates its own Database with DatabaseFactory.CreateDatabase, so no connection
    /// or command state is kept between calls.
    /// </summary>
    class GroupTypes : IDBGroupTypes
    {
        #region ICRUDOperations Members

        public int Create(IEnvelope _envelope)
        {
            GroupTypesSchema _schema = (GroupTypesSchema)_envelope.GetMaster();

            #region Events
            Database _database = DatabaseFactory.CreateDatabase();
            // Nine columns and nine placeholders appear in the same order. BuildParameterName adds
            // the configured provider's parameter prefix to each name.
            string sSQL = "INSERT INTO REIM_SETUP_GROUP (RG_ID,ST_ID,RG_ACTIVE,RG_DESC,RG_MONEY,RG_YEAR_LIMIT,RG_MONTH_LIMIT,RG_MAX_AMT,RG_MONEY_EQUIV) VALUES (";
            sSQL = sSQL + " " + _database.BuildParameterName("p_group_id") + ",";
            sSQL = sSQL + " " + _database.BuildParameterName("p_type_id") + ",";
            sSQL = sSQL + " " + _database.BuildParameterName("p_active") + ",";
            sSQL = sSQL + " " + _database.BuildParameterName("p_desc") + ",";
            sSQL = sSQL + " " + _database.BuildParameterName("p_money") + ",";
            sSQL = sSQL + " " + _database.BuildParameterName("p_year_limit") + ",";
            sSQL = sSQL + " " + _database.BuildParameterName("p_month_limit") + ",";
            sSQL = sSQL + " " + _database.BuildParameterName("p_max_amt") + ",";
            sSQL = sSQL + " " + _database.BuildParameterName("p_money_equiv") + ") ";

            DbCommand _command = _database.GetSqlStringCommand(sSQL);
            // Each AddText name must match a placeholder built above. The parameters are added in
            // placeholder order, which matters for providers that bind by position.
            CommandParameters.AddText(_database, _command, "p_group_id", _schema.GroupId);
            CommandParameters.AddText(_database, _command, "p_type_id", _schema.ReimType);
            CommandParameters.AddText(_database, _command, "p_active", _schema.Active);
            CommandParameters.AddText(_database, _command, "p_desc", _schema.GroupDescription);
            CommandParameters.AddText(_database, _command, "p_money", _schema.IsMoney);
            CommandParameters.AddText(_database, _command, "p_year_limit", _schema.YearlyLimit);
            CommandParameters.AddText(_database, _command, "p_month_limit", _schema.MonthlyLimit);
            CommandParameters.AddText(_database, _command, "p_max_amt", _schema.MaxAmount);
            CommandParameters.AddText(_database, _command, "p_money_equiv", _schema.MonetoryEquivalent);
            return _database.ExecuteNonQuery(_command);
            #endregion
        }

        public int Update(IEnvelope _envelope)
        {


            GroupTypesSchema _schema = (GroupTypesSchema)_envelope.GetMaster();
            #region Events
            Database _database = DatabaseFactory.CreateDatabase();
            // Every column except RG_ID is overwritten from the schema, so a caller must fill all
            // fields and not only the changed ones. RG_ID serves only as the key in WHERE.
            String _sb = "UPDATE REIM_SETUP_GROUP SET ST_ID = " + _database.BuildParameterName("p_type_id") + ",";
            _sb += "RG_ACTIVE =" + _database.BuildParameterName("p_active") + ",";
            _sb += "RG_DESC     =" + _database.BuildParameterName("p_desc") + ", ";
            _sb += "RG_MONEY    =" + _database.BuildParameterName("p_money") + ", ";
            _sb += "RG_YEAR_LIMIT     =" + _database.BuildParameterName("p_year_limit") + ", ";
            _sb += "RG_MONTH_LIMIT     =" + _database.BuildParameterName("p_month_limit") + ", ";
            _sb += "RG_MAX_AMT     =" + _database.BuildParameterName("p_max_amt") + ", ";
            _sb += "RG_MONEY_EQUIV     =" + _database.BuildParameterName("p_money_equiv") + " ";
            _sb += "WHERE RG_ID =" + _database.BuildParameterName("p_group_id");

            DbCommand _command = _database.GetSqlStringCommand(_sb.ToString());
            // p_group_id is added last because its placeholder comes last, in the WHERE clause,
            // which keeps the order right for position-bound providers.
            CommandParameters.AddText(_database, _command, "p_type_id", _schema.ReimType);
            CommandParameters.AddText(_database, _command, "p_active", _schema.Active);
            CommandParameters.AddText(_database, _command, "p_desc", _schema.GroupDescription);
            CommandParameters.AddText(_database, _command, "p_money", _schema.IsMoney);
            CommandParameters.AddText(_database, _command, "p_year_limit", _schema.YearlyLimit);
            CommandParameters.AddText(_database, _command, "p_month_limit", _schema.MonthlyLimit);
            CommandParameters.AddText(_database, _command, "p_max_amt", _schema.MaxAmount);
            CommandParameters.AddText(_database, _command, "p_money_equiv", _schema.MonetoryEquivalent);
            CommandParameters.AddText(_database, _command, "p_group_id", _schema.GroupId);
            return _database.ExecuteNonQuery(_command);
            #endregion
        }

        public int Delete(IEnvelope _envelope)
        {
            GroupTypesSchema _schema = (GroupTypesSchema)_envelope.GetMaster();
            #region Events
            Database _database = DatabaseFactory.CreateDatabase();
            // Removes the row whose RG_ID equals the schema's GroupId and returns 0 when no row
            // matches.
            DbCommand _command = _database.GetSqlStringCommand(@"DELETE FROM REIM_SETUP_GROUP
             WHERE RG_ID =" + _database.BuildParameterName("p_group_id"));
            CommandParameters.AddText(_database, _command, "p_group_id", _schema.GroupId);
            return _database.ExecuteNonQuery(_command);
            #endregion
        }

        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            #region Events
            // The master must be a GroupTypesSchema. Only its GroupId is read.
            GroupTypesSchema _schema = (GroupTypesSchema)_envelope.GetMaster();
            Database _database = DatabaseFactory.CreateDatabase();
            string _sql = @"SELECT * FROM REIM_SETUP_GROUP
                    WHERE RG_ID =" + _database.BuildParameterName("p_group_id");

            DbCommand _command = _database.GetSqlStringCommand(_sql);
            CommandParameters.AddText(_database, _command, "p_group_id", _schema.GroupId);
            // The DataSet holds the matching row, or no rows when the id is not found.
            DataSet _ds = (DataSet)_database.ExecuteDataSet(_command);
            IEnvelope _env = new Envelope();
            _env.SetMaster((object)_ds);
            return _env;
            #endregion
        }

        public IEnvelope SelectAll(RecordStatus _status)
        {
            #region Events
            Database _database = DatabaseFactory.CreateDatabase();
            string strsql = "SELECT * FROM REIM_SETUP_GROUP";
            // RecordStatus.ALL leaves the query unfiltered. Any other status is cast to its int
            // value and compared with RG_ACTIVE: for example, a status with value 1 gives "SELECT
            // * FROM REIM_SETUP_GROUP WHERE  RG_ACTIVE = 1".
            if (_status != RecordStatus.ALL)
                strsql += " WHERE  RG_ACTIVE = " + (int)_status;

            DataSet _ds = (DataSet)_database.ExecuteDataSet(CommandType.Text, strsql);

            IEnvelope _env = new Envelope();
            _env.SetMaster((object)_ds);
            return _env;
            #endregion
        }

        #endregion
    }
}
