/*
 * Reimbursement types are stored in and read from reim_setup_type through the default configured
 * database. Each write method takes a TypesOfSetupSchema as the envelope master, builds SQL with
 * provider-specific parameter names from BuildParameterName, binds the schema values through
 * CommandParameters.AddText, and returns the affected-row count. The two readers wrap a DataSet as
 * the master of a new Envelope instead of returning schema objects. The methods share no state and
 * each creates its own Database instance, so no call order is required and no transaction is
 * opened here.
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
   internal class TypesOfSetup :IDBTypesOfSetup
    {
        #region ICRUDOperations Members

       public int Create(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
       {
           TypesOfSetupSchema _schema = (TypesOfSetupSchema)_envelope.GetMaster();

           #region Events
           Database _database = DatabaseFactory.CreateDatabase();
           // The columns are named, so the table's own column order does not matter. The
           // parameters below are added in the same order as their placeholders appear.
           string sSQL = "INSERT INTO reim_setup_type (RT_ID,RT_ACTIVE,RT_DESC,RT_LINKED) VALUES (";
           sSQL = sSQL + " " + _database.BuildParameterName("p_type_id") + ",";
           sSQL = sSQL + " " + _database.BuildParameterName("p_active") + ",";
           sSQL = sSQL + " " + _database.BuildParameterName("p_desc") + ",";
           sSQL = sSQL + " " + _database.BuildParameterName("p_linked") + ") ";


           DbCommand _command = _database.GetSqlStringCommand(sSQL);
           CommandParameters.AddText(_database, _command, "p_type_id", _schema.ReimType);
           CommandParameters.AddText(_database, _command, "p_active", _schema.Active);
           CommandParameters.AddText(_database, _command, "p_desc", _schema.TypeDescription);
           CommandParameters.AddText(_database, _command, "p_linked", _schema.LinkToOpening);
           return _database.ExecuteNonQuery(_command);
           #endregion 
       }

       public int Update(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
       {
           TypesOfSetupSchema _schema = (TypesOfSetupSchema)_envelope.GetMaster();
           #region Events
           Database _database = DatabaseFactory.CreateDatabase();
           String _sb = "UPDATE reim_setup_type SET RT_ACTIVE =" + _database.BuildParameterName("p_active") + ",";
           _sb += "RT_DESC     =" + _database.BuildParameterName("p_desc") + ", ";
           _sb += "RT_LINKED     =" + _database.BuildParameterName("p_linked") + " ";
           _sb += "WHERE RT_ID =" + _database.BuildParameterName("p_type_id");

           DbCommand _command = _database.GetSqlStringCommand(_sb.ToString());
           // Parameters are bound in placeholder order: active, description, linked, then type id.
           // This matters for providers that bind by position. An unmatched type id updates 0 rows
           // without throwing.
           CommandParameters.AddText(_database, _command, "p_active", _schema.Active);
           CommandParameters.AddText(_database, _command, "p_desc", _schema.TypeDescription);
           CommandParameters.AddText(_database, _command, "p_linked", _schema.LinkToOpening);
           CommandParameters.AddText(_database, _command, "p_type_id", _schema.ReimType);
           return _database.ExecuteNonQuery(_command);
           #endregion
       }

       public int Delete(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
       {
           int result;
           TypesOfSetupSchema _schema = (TypesOfSetupSchema)_envelope.GetMaster();
           #region Events

           // The type's rows are deleted from REIM_SETUP_GROUP, then from REIM_SETUP_OPERATORS,
           // then from REIM_SETUP_TYPE. Each delete runs as its own command, so if a later delete
           // throws, this method does not undo the earlier ones.
           Database _database = DatabaseFactory.CreateDatabase();
           DbCommand _command = _database.GetSqlStringCommand(@"DELETE FROM REIM_SETUP_GROUP
             WHERE RT_ID =" + _database.BuildParameterName("p_type_id"));
           CommandParameters.AddText(_database, _command, "p_type_id", _schema.ReimType);
           result = _database.ExecuteNonQuery(_command);

           _command = _database.GetSqlStringCommand(@"DELETE FROM REIM_SETUP_OPERATORS
             WHERE RT_ID =" + _database.BuildParameterName("p_type_id"));
           CommandParameters.AddText(_database, _command, "p_type_id", _schema.ReimType);
           result = _database.ExecuteNonQuery(_command);
           _command = _database.GetSqlStringCommand(@"DELETE FROM REIM_SETUP_TYPE
             WHERE RT_ID =" + _database.BuildParameterName("p_type_id"));
           CommandParameters.AddText(_database, _command, "p_type_id", _schema.ReimType);
           result = _database.ExecuteNonQuery(_command);
           // The result is overwritten after each command, so only the REIM_SETUP_TYPE count is
           // returned. A 0 means no type row matched, even if group or operator rows were removed.
           return result;
           #endregion


       }

       public IEnvelope SelectByID(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
       {
           #region Events
           TypesOfSetupSchema _schema = (TypesOfSetupSchema)_envelope.GetMaster();
           Database _database = DatabaseFactory.CreateDatabase();
           string _sql = @"SELECT * FROM reim_setup_type
				WHERE RT_ID =" + _database.BuildParameterName("p_type_id");

           DbCommand _command = _database.GetSqlStringCommand(_sql);
           CommandParameters.AddText(_database, _command, "p_type_id", _schema.ReimType);
           // An unknown type id gives a DataSet with one empty table, not an exception.
           DataSet _ds = (DataSet)_database.ExecuteDataSet(_command);
           IEnvelope _env = new Envelope();
           _env.SetMaster((object)_ds);
           return _env;
           #endregion

       }

       public IEnvelope SelectAll(TORSADEX.HR.HRIS.CORE.RecordStatus _status)
       {
           #region Events
           Database _database = DatabaseFactory.CreateDatabase();
           string strsql = "SELECT * FROM REIM_SETUP_TYPE";
           // RecordStatus.ALL skips the filter. Any other status is cast to its integer value and
           // written into the SQL as a literal, so a status whose value is n yields "WHERE
           // RT_ACTIVE = n".
           if (_status != RecordStatus.ALL)
               strsql += " WHERE  RT_ACTIVE = " + (int)_status;

           DataSet _ds = (DataSet)_database.ExecuteDataSet(CommandType.Text, strsql);

           IEnvelope _env = new Envelope();
           _env.SetMaster((object)_ds);
           return _env;
           #endregion
       }

        #endregion
    }
}
