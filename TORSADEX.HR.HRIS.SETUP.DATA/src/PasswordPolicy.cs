/*
 * Writes and reads the Password_Policy table through parameterised commands. Create and Update
 * both build their column lists from the shared Columns array and fill values through
 * AddParameters, which pairs each column with the schema property at the same index, so the two
 * lists must stay in step. Placeholders come from the database's BuildParameterName, while
 * AddInParameter receives the bare name. Delete and SelectByID throw NotSupportedException.
 */
using System;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;

namespace TORSADEX.HR.HRIS.SETUP.DATA
{
    /// <summary>
    /// Data access for Password_Policy, which holds the one password policy in force: Update
    /// rewrites that row whatever Pwd_ID the caller sends.
    /// </summary>
    internal class PasswordPolicy : ICRUDOperations
    {
        #region ICRUDOperations Members

        /// <summary>
        /// The VALUES list follows the INSERT column list exactly: Pwd_ID, the twelve Columns
        /// placeholders from Values, then PwdCreatedwhen, and the parameters are added in that same
        /// order.
        /// </summary>
        public int Create(IEnvelope _envelope)
        {
            PasswordPolicySchema _schema = (PasswordPolicySchema)_envelope.GetMaster();
            Database _database = DatabaseFactory.CreateDatabase();
            string _query = "INSERT INTO Password_Policy (Pwd_ID, Pwd_Management, Pwd_Alphanumeric, Pwd_Userid, Pwd_First_Login, Pwd_History, Pwd_Exp_In, Pwd_Exp_Warning, Pwd_History_limit, Pwd_Lenght_Min, Pwd_Lenght_Max, Grace_Login, Grace_Login_Lock, PwdCreatedwhen) VALUES (";
            _query += _database.BuildParameterName("Pwd_ID") + ", " + Values(_database) + ", " + _database.BuildParameterName("PwdCreatedwhen") + ")";
            DbCommand _command = _database.GetSqlStringCommand(_query);
            _database.AddInParameter(_command, "Pwd_ID", DbType.String, _schema.Pwd_ID);
            AddParameters(_database, _command, _schema);
            _database.AddInParameter(_command, "PwdCreatedwhen", DbType.DateTime, _schema.PwdCreatedwhen);
            return _database.ExecuteNonQuery(_command);
        }

        public int Update(IEnvelope _envelope)
        {
            PasswordPolicySchema _schema = (PasswordPolicySchema)_envelope.GetMaster();
            Database _database = DatabaseFactory.CreateDatabase();
            string _query = "UPDATE Password_Policy SET ";
            foreach (string _column in Columns)
                _query += _column + " = " + _database.BuildParameterName(_column) + ", ";
            _query += "PwdModifiedwhen = " + _database.BuildParameterName("PwdModifiedwhen");
            DbCommand _command = _database.GetSqlStringCommand(_query);
            AddParameters(_database, _command, _schema);
            _database.AddInParameter(_command, "PwdModifiedwhen", DbType.DateTime, _schema.PwdModifiedwhen);
            return _database.ExecuteNonQuery(_command);
        }

        public int Delete(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// _status is not used: the policy row(s) come back as stored.
        /// </summary>
        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            IEnvelope _response = new Envelope();
            _response.SetMaster(_database.ExecuteDataSet(CommandType.Text, "SELECT * FROM Password_Policy"));
            return _response;
        }

        #endregion

        /// <summary>
        /// Each name serves as both the SQL column and the parameter name, in the order
        /// AddParameters reads the schema values.
        /// </summary>
        private static readonly string[] Columns = { "Pwd_Management", "Pwd_Alphanumeric", "Pwd_Userid", "Pwd_First_Login", "Pwd_History", "Pwd_Exp_In",
            "Pwd_Exp_Warning", "Pwd_History_limit", "Pwd_Lenght_Min", "Pwd_Lenght_Max", "Grace_Login", "Grace_Login_Lock" };

        private static string Values(Database _database)
        {
            return string.Join(", ", Array.ConvertAll(Columns, _database.BuildParameterName));
        }

        /// <summary>
        /// All twelve values are bound as DbType.String because the schema holds them as strings.
        /// </summary>
        private static void AddParameters(Database _database, DbCommand _command, PasswordPolicySchema _schema)
        {
            string[] _values = { _schema.Pwd_Management, _schema.Pwd_Alphanumeric, _schema.Pwd_Userid, _schema.Pwd_First_Login, _schema.Pwd_History, _schema.Pwd_Exp_In,
                _schema.Pwd_Exp_Warning, _schema.Pwd_History_limit, _schema.Pwd_Lenght_Min, _schema.Pwd_Lenght_Max, _schema.Grace_Login, _schema.Grace_Login_Lock };
            // Columns and _values are read with the same index, so a new column needs its value at
            // the same position in both arrays.
            for (int i = 0; i < Columns.Length; i++)
                _database.AddInParameter(_command, Columns[i], DbType.String, _values[i]);
        }
    }
}
