using System;
using System.Data;
using System.Web.UI.WebControls;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace TORSADEX.HR.HRIS.UX
{
    public static partial class DBConfig
    {
        /// <summary>The number of the last upgrade script the database has run.</summary>
        static object m_lastquery;

        /// <summary>Shows the statement that failed; a page that runs scripts may put its own box here.</summary>
        public static TextBox oTextBox = new TextBox();

        /// <summary>When a page sets it, its text stands for the database's script number.</summary>
        public static Label olblLastScriptNo;

        static bool IsOracle { get { return DatabaseFactory.CreateDatabase().DbProviderFactory.ToString().Contains("OracleClient"); } }

        /// <summary>The integer column type of the backend.</summary>
        static string i_sdtINTEGER { get { return IsOracle ? "NUMBER" : "INT"; } }

        /// <summary>The clause that changes a column's type on the backend.</summary>
        static string i_sAlterClause { get { return IsOracle ? "MODIFY" : "ALTER COLUMN"; } }

        /// <summary>
        /// Runs upgrade script number _scriptNo when the database has not run it yet and records its
        /// number (Setup_ConfigParam, code 5); m_lastquery then holds the last number the database has run.
        /// </summary>
        public static void ExecuteCurrentScript(int _scriptNo, string _script)
        {
            Database db = DatabaseFactory.CreateDatabase();
            object last = db.ExecuteScalar(CommandType.Text, "SELECT ParamValue FROM Setup_ConfigParam WHERE ParamCode='5'");
            m_lastquery = last == null || last is DBNull ? 0 : Convert.ToInt32(last);
            if (_scriptNo > (int)m_lastquery)
            {
                db.ExecuteNonQuery(CommandType.Text, _script);
                UpdateLastScriptNo(_scriptNo.ToString());
                m_lastquery = _scriptNo;
            }
        }
    }
}
