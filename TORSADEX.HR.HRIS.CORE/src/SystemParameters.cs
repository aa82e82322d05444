/*
 * Looks up one system parameter's reference text by its code. It runs a parameterized query
 * against SYS_SYSTEMPARMS on the Enterprise Library default database and reads SysPrm_RefData from
 * the first returned row, trimmed. An empty string comes back when no row matches, when the value
 * is blank or DBNull, or when any exception occurs. Callers therefore cannot tell a missing
 * parameter from a failed query.
 */
using System;
using System.Web;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
using System.Data.SqlClient;

namespace TORSADEX.HR.HRIS.CORE
{
    public class SystemParameters
    {
        public string GetSysParms(string _Code)
        {
            Database db = DatabaseFactory.CreateDatabase();
            IEnvelope bpm = new Envelope();
            string LocalSQLCmd1 = "";

            string sSysPrm = "";

            try
            {
                LocalSQLCmd1 = LocalSQLCmd1 + " Select * ";
                LocalSQLCmd1 = LocalSQLCmd1 + "   From SYS_SYSTEMPARMS ";
                LocalSQLCmd1 = LocalSQLCmd1 + @"  Where ( SYS_SYSTEMPARMS.SysPrm_Code = @SysPrm_Code )";

                DbCommand cmd = db.GetSqlStringCommand(LocalSQLCmd1);
                // The code is bound as a parameter rather than concatenated into the SQL text.
                db.AddInParameter(cmd, "@SysPrm_Code", System.Data.DbType.String, _Code);

                System.Data.DataSet ds = new System.Data.DataSet();

                ds = db.ExecuteDataSet(cmd);

                // Only the first row is read, so if several rows share a code, the one the
                // database returns first wins.
                if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    // DBNull.Value.ToString() gives "", so a NULL column fails the second test and
                    // takes the else branch.
                    if (ds.Tables[0].Rows[0]["SysPrm_RefData"] != null && ds.Tables[0].Rows[0]["SysPrm_RefData"].ToString().Trim() != "")
                    {
                        // For example, "  ABC " becomes "ABC".
                        sSysPrm = ds.Tables[0].Rows[0]["SysPrm_RefData"].ToString().Trim();
                    }
                    else
                    {
                        sSysPrm = "";
                    }
                }

                return sSysPrm;
            }
            catch (Exception)
            {
                return "";
            }
        }
    }
}
