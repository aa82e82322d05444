/*
 * Reads and writes rows of the SETUP_Prefix table, each a prefix code and name tied to a company
 * id. Every method gets the default Enterprise Library database and runs one parameterised
 * command. Nothing is kept between calls. Create and Update read a string array from the
 * envelope's master: Update takes the id from index 0, and both take the code from index 1 and the
 * name from index 2. Delete instead reads the id as a single string. Reads return their DataSet as
 * the master of a new Envelope.
 */
using System;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
using System.Data;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.RECRUITMENT.DATA
{
    public class setup_Prefix : IDBPrefixSetup, ICRUDOperations
    {
        public int Create(IEnvelope env)
        {
            // The array needs at least three entries or indexing throws. Index 0 is read by Update
            // but not here.
            string[] array = (string[])env.GetMaster();
            Database db = DatabaseFactory.CreateDatabase();
            string strSql;
            strSql = "insert into SETUP_Prefix (pfx_id,pfx_code,pfx_name,cpy_id)";
            strSql = strSql + "values(" + db.BuildParameterName("pfx_id") + "," + db.BuildParameterName("pfx_code") + "," + db.BuildParameterName("pfx_name") + ",";
            strSql = strSql + db.BuildParameterName("cpy_id") + ")";
            DbCommand cmd = db.GetSqlStringCommand(strSql);
            // The id is always a new GUID, so any id the caller puts in the array has no effect on
            // the insert.
            db.AddInParameter(cmd, "pfx_id", DbType.String, System.Guid.NewGuid().ToString());
            db.AddInParameter(cmd, "pfx_code", DbType.String, array[1].ToString());
            db.AddInParameter(cmd, "pfx_name", DbType.String, array[2].ToString());
            // The row is stamped with whatever company Utilities.GetCurrentCompanyID reports when
            // the call runs.
            db.AddInParameter(cmd, "cpy_id", DbType.String, Convert.ToString(Utilities.GetCurrentCompanyID()));
            // The result is the count of affected rows, so a successful insert gives 1.
            return db.ExecuteNonQuery(cmd);
        }

        public int Delete(IEnvelope _envelope)
        {
            string array = (string)_envelope.GetMaster();
            Database db = DatabaseFactory.CreateDatabase();
            string strSql;
            strSql = "Delete from setup_prefix where pfx_id = " + db.BuildParameterName("pfx_id");
            DbCommand cmd = db.GetSqlStringCommand(strSql);
            // A null id is sent as an empty string rather than as a database null.
            db.AddInParameter(cmd, "pfx_id", DbType.String, array ?? string.Empty);
            return db.ExecuteNonQuery(cmd);
        }

        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database db = DatabaseFactory.CreateDatabase();
            // Returns the prefix rows of the current company.
            DbCommand cmd = db.GetSqlStringCommand("Select * from SETUP_Prefix where cpy_id = " + db.BuildParameterName("cpy_id"));
            db.AddInParameter(cmd, "cpy_id", DbType.String, Convert.ToString(Utilities.GetCurrentCompanyID()));
            DataSet ds = db.ExecuteDataSet(cmd);
            IEnvelope _env = new Envelope();
            _env.SetMaster(ds);
            return _env;
        }

        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            return _envelope;
        }

        public int Update(IEnvelope _envelope)
        {
            string[] array = (string[])_envelope.GetMaster();
            Database db = DatabaseFactory.CreateDatabase();
            string strSql;
            strSql = "Update SETUP_Prefix set pfx_code=" + db.BuildParameterName("pfx_code") + ",";
            strSql = strSql + "pfx_name=" + db.BuildParameterName("pfx_name");
            // This filter matches on pfx_id alone, while SelectAll also filters on company.
            strSql = strSql + " where pfx_id=" + db.BuildParameterName("pfx_id");
            DbCommand cmd = db.GetSqlStringCommand(strSql);
            db.AddInParameter(cmd, "pfx_code", DbType.String, array[1].ToString());
            db.AddInParameter(cmd, "pfx_name", DbType.String, array[2].ToString());
            db.AddInParameter(cmd, "pfx_id", DbType.String, array[0].ToString());
            return db.ExecuteNonQuery(cmd);
        }

        public IEnvelope getPFX()
        {
            Database db = DatabaseFactory.CreateDatabase();
            // No cpy_id filter applies, so the maximum spans every company's rows. Because Max
            // compares codes as text, "9" beats "10". On an empty table the single PFX_CODE cell
            // is a database null.
            DataSet ds = db.ExecuteDataSet(CommandType.Text, "Select Max(pfx_Code)as PFX_CODE from setup_prefix");
            IEnvelope _env = new Envelope();
            _env.SetMaster(ds);
            return _env;
        }
    }
}
