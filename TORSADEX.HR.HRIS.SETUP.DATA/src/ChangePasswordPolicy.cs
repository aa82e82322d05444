/*
 * Keeps per-user password history in User_Password_History and reads the Password_Policy table, by
 * building SQL text and running it on the Enterprise Library default database. Create inserts a
 * user's row with password slot 1 filled. Update and UpdateUph3 to UpdateUph6 each write the
 * incoming password into slot N and set the active flag of slot N-1 to 0, so walking a user
 * through the six slots means calling Create, then Update, then UpdateUph3 up to UpdateUph6 in
 * that order. The read methods wrap a DataSet in a new Envelope, and all dates pass through
 * GlobalVariableClass.SetDateFormat with the same database object.
 */
using System;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using System.Text;

namespace TORSADEX.HR.HRIS.SETUP.DATA
{
    public class ChangePasswordPolicy : IDBChangePasswordPolicy
    {
        /// <summary>
        /// Removing history or policy rows has no path here; any call throws NotSupportedException.
        /// </summary>
        public int Delete(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Lookups by ID are likewise not available and always throw NotSupportedException.
        /// </summary>
        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside one quoted SQL literal, for example
        /// O'Brien becomes O''Brien; null becomes an empty string, so a null user id compares
        /// against '' rather than NULL.
        /// </summary>
        private static string EscapeSql(object value)
        {
            return value == null ? "" : value.ToString().Replace("'", "''");
        }

        #region ICRUDOperations Members



        /// <summary>
        /// Builds one INSERT for the user taken from the envelope's master schema; only slot 1 and
        /// its flag are named, so slots 2 to 6 get whatever the table supplies for unnamed columns.
        /// Returns the affected row count from ExecuteNonQuery.
        /// </summary>
        public int Create(IEnvelope _envelope)
        {
            try
            {
                StringBuilder _querySB = new StringBuilder();
                Database _db = DatabaseFactory.CreateDatabase();
                ChangePasswordPolicySchema _aSchema = (ChangePasswordPolicySchema)_envelope.GetMaster();

                _querySB.Append("INSERT INTO User_Password_History (Uph_suserid, Uph_spassword1, Uph_iactive1, Uph_Lstdatecreation, Uph_Lstdateexpire, Uph_PasswordHistoryCount, Uph_firstLogin_Para, Uph_historycreation_date) ");
                _querySB.Append("VALUES ( ");

                // The VALUES entries must stay in the same order as the column list above, since
                // they are matched by position only.
                _querySB.Append("'" + EscapeSql(_aSchema.Uph_suserid) + "', ");
                _querySB.Append("'" + EscapeSql(_aSchema.Uph_spassword) + "', ");
                // The active flag is always sent as a quoted literal, whatever its type in the
                // schema.
                _querySB.Append("'" + EscapeSql(_aSchema.Uph_iactive) + "', ");

                // SetDateFormat output is appended unquoted, so it has to yield a complete date
                // literal or expression for this database.
                _querySB.Append(GlobalVariableClass.SetDateFormat(_aSchema.Uph_datecreation, _db) + ", ");
                _querySB.Append(GlobalVariableClass.SetDateFormat(_aSchema.Uph_dateexpire, _db) + ", ");
                // The history count goes in through ToString without EscapeSql, wrapped in quotes
                // like the other values.
                _querySB.Append("'" + _aSchema.Uph_PasswordHistoryCount + "', ");
                _querySB.Append("'" + EscapeSql(_aSchema.Uph_firstLogin_Para) + "', ");
                // If SetDateFormat returns null for the history date, nothing is appended before
                // the closing parenthesis.
                _querySB.Append(GlobalVariableClass.SetDateFormat(_aSchema.Uph_historycreation_date, _db) ?? "");

                _querySB.Append(" ) ");

                return _db.ExecuteNonQuery(CommandType.Text, _querySB.ToString());
            }
            catch (Exception ex)
            {
                // Only the message is carried over; the original exception type, inner exception
                // and stack trace are not kept.
                throw new Exception(ex.Message);
            }
        }



        /// <summary>
        /// Moves the user's history to slot 2: stores the new password and flag there and clears
        /// Uph_iactive1. Every row with the matching user id is changed, and 0 comes back when the
        /// user has no row yet. Uph_firstLogin_Para is set only by Create and never changed here.
        /// </summary>
        public int Update(IEnvelope _envelope)
        {
            try
            {
                Database _db = DatabaseFactory.CreateDatabase();
                ChangePasswordPolicySchema _aSchema = (ChangePasswordPolicySchema)_envelope.GetMaster();

                string _query = "";

                _query = _query + " Update User_Password_History set Uph_spassword2 = '" + EscapeSql(_aSchema.Uph_spassword) + "',";
                _query = _query + " Uph_iactive2 = '" + EscapeSql(_aSchema.Uph_iactive) + "',";
                // Concatenating the integer 0 produces the literal '0'.
                _query = _query + " Uph_iactive1 = '" + 0 + "',";

                // The last-change and expiry dates are overwritten on each slot move, so they
                // always describe the newest password.
                _query = _query + " Uph_Lstdatecreation = " + GlobalVariableClass.SetDateFormat(_aSchema.Uph_datecreation, _db) + ",";
                _query = _query + " Uph_Lstdateexpire = " + GlobalVariableClass.SetDateFormat(_aSchema.Uph_dateexpire, _db) + ",";
                _query = _query + " Uph_PasswordHistoryCount = '" + _aSchema.Uph_PasswordHistoryCount + "',";
                _query = _query + " Uph_historycreation_date = " + GlobalVariableClass.SetDateFormat(_aSchema.Uph_historycreation_date, _db);

                // The user id filter is the only condition; without it every user's history would
                // be rewritten.
                _query = _query + " where Uph_suserid = '" + EscapeSql(_aSchema.Uph_suserid) + "'";

                return _db.ExecuteNonQuery(CommandType.Text, _query);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }


        /// <summary>
        /// Same shape as Update, one slot further. Example: after Update filled slot 2, this stores
        /// the password in Uph_spassword3, copies the schema flag to Uph_iactive3 and sets
        /// Uph_iactive2 to '0'.
        /// </summary>
        public int UpdateUph3(IEnvelope _envelope)
        {
            try
            {
                Database _db = DatabaseFactory.CreateDatabase();
                ChangePasswordPolicySchema _aSchema = (ChangePasswordPolicySchema)_envelope.GetMaster();

                string _query = "";

                _query = _query + " Update User_Password_History set Uph_spassword3 = '" + EscapeSql(_aSchema.Uph_spassword) + "',";
                _query = _query + " Uph_iactive3 = '" + EscapeSql(_aSchema.Uph_iactive) + "',";
                _query = _query + " Uph_iactive2 = '" + 0 + "',";

                _query = _query + " Uph_Lstdatecreation = " + GlobalVariableClass.SetDateFormat(_aSchema.Uph_datecreation, _db) + ",";
                _query = _query + " Uph_Lstdateexpire = " + GlobalVariableClass.SetDateFormat(_aSchema.Uph_dateexpire, _db) + ",";
                _query = _query + " Uph_PasswordHistoryCount = '" + _aSchema.Uph_PasswordHistoryCount + "',";
                _query = _query + " Uph_historycreation_date = " + GlobalVariableClass.SetDateFormat(_aSchema.Uph_historycreation_date, _db);

                _query = _query + " where Uph_suserid = '" + EscapeSql(_aSchema.Uph_suserid) + "'";

                return _db.ExecuteNonQuery(CommandType.Text, _query);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Fills slot 4 and clears the active flag of slot 3, with the same date and count columns
        /// as the other slot methods.
        /// </summary>
        public int UpdateUph4(IEnvelope _envelope)
        {
            try
            {
                Database _db = DatabaseFactory.CreateDatabase();
                ChangePasswordPolicySchema _aSchema = (ChangePasswordPolicySchema)_envelope.GetMaster();

                string _query = "";

                _query = _query + " Update User_Password_History set Uph_spassword4 = '" + EscapeSql(_aSchema.Uph_spassword) + "',";
                _query = _query + " Uph_iactive4 = '" + EscapeSql(_aSchema.Uph_iactive) + "',";
                _query = _query + " Uph_iactive3 = '" + 0 + "',";

                _query = _query + " Uph_Lstdatecreation = " + GlobalVariableClass.SetDateFormat(_aSchema.Uph_datecreation, _db) + ",";
                _query = _query + " Uph_Lstdateexpire = " + GlobalVariableClass.SetDateFormat(_aSchema.Uph_dateexpire, _db) + ",";
                _query = _query + " Uph_PasswordHistoryCount = '" + _aSchema.Uph_PasswordHistoryCount + "',";
                _query = _query + " Uph_historycreation_date = " + GlobalVariableClass.SetDateFormat(_aSchema.Uph_historycreation_date, _db);

                _query = _query + " where Uph_suserid = '" + EscapeSql(_aSchema.Uph_suserid) + "'";

                return _db.ExecuteNonQuery(CommandType.Text, _query);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Fills slot 5 and clears the active flag of slot 4.
        /// </summary>
        public int UpdateUph5(IEnvelope _envelope)
        {
            try
            {
                Database _db = DatabaseFactory.CreateDatabase();
                ChangePasswordPolicySchema _aSchema = (ChangePasswordPolicySchema)_envelope.GetMaster();

                string _query = "";

                _query = _query + " Update User_Password_History set Uph_spassword5 = '" + EscapeSql(_aSchema.Uph_spassword) + "',";
                _query = _query + " Uph_iactive5 = '" + EscapeSql(_aSchema.Uph_iactive) + "',";
                _query = _query + " Uph_iactive4 = '" + 0 + "',";

                _query = _query + " Uph_Lstdatecreation = " + GlobalVariableClass.SetDateFormat(_aSchema.Uph_datecreation, _db) + ",";
                _query = _query + " Uph_Lstdateexpire = " + GlobalVariableClass.SetDateFormat(_aSchema.Uph_dateexpire, _db) + ",";
                _query = _query + " Uph_PasswordHistoryCount = '" + _aSchema.Uph_PasswordHistoryCount + "',";
                _query = _query + " Uph_historycreation_date = " + GlobalVariableClass.SetDateFormat(_aSchema.Uph_historycreation_date, _db);

                _query = _query + " where Uph_suserid = '" + EscapeSql(_aSchema.Uph_suserid) + "'";

                return _db.ExecuteNonQuery(CommandType.Text, _query);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Fills slot 6, the last slot the table offers, and clears the active flag of slot 5.
        /// </summary>
        public int UpdateUph6(IEnvelope _envelope)
        {
            try
            {
                Database _db = DatabaseFactory.CreateDatabase();
                ChangePasswordPolicySchema _aSchema = (ChangePasswordPolicySchema)_envelope.GetMaster();

                string _query = "";

                _query = _query + " Update User_Password_History set Uph_spassword6 = '" + EscapeSql(_aSchema.Uph_spassword) + "',";
                _query = _query + " Uph_iactive6 = '" + EscapeSql(_aSchema.Uph_iactive) + "',";
                _query = _query + " Uph_iactive5 = '" + 0 + "',";

                _query = _query + " Uph_Lstdatecreation = " + GlobalVariableClass.SetDateFormat(_aSchema.Uph_datecreation, _db) + ",";
                _query = _query + " Uph_Lstdateexpire = " + GlobalVariableClass.SetDateFormat(_aSchema.Uph_dateexpire, _db) + ",";
                _query = _query + " Uph_PasswordHistoryCount = '" + _aSchema.Uph_PasswordHistoryCount + "',";
                _query = _query + " Uph_historycreation_date = " + GlobalVariableClass.SetDateFormat(_aSchema.Uph_historycreation_date, _db);

                _query = _query + " where Uph_suserid = '" + EscapeSql(_aSchema.Uph_suserid) + "'";

                return _db.ExecuteNonQuery(CommandType.Text, _query);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Reads every row of Password_Policy with no filter; the Envelope master is the DataSet,
        /// whose first table holds the policy columns in the order listed.
        /// </summary>
        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database _db = DatabaseFactory.CreateDatabase();

            string _query = " SELECT Pwd_ID, Pwd_Management, Pwd_Alphanumeric, Pwd_Userid, Pwd_First_Login, Pwd_History, Pwd_Exp_In, Pwd_Exp_Warning, Pwd_History_limit, Pwd_Lenght_Min, Pwd_Lenght_Max, Grace_Login, Grace_Login_Lock, PwdCreatedwhen, PwdModifiedwhen FROM Password_Policy ";
            DataSet _dataset = _db.ExecuteDataSet(CommandType.Text, _query);
            IEnvelope _env = new Envelope();
            _env.SetMaster(_dataset);
            return _env;
        }

        /// <summary>
        /// Returns the user's matching history rows themselves in a DataSet rather than a number;
        /// the row count of its first table tells whether a history row exists.
        /// </summary>
        public IEnvelope GetCount(IEnvelope _envelope)
        {

            Database _db = DatabaseFactory.CreateDatabase();
            ChangePasswordPolicySchema _aSchema = (ChangePasswordPolicySchema)_envelope.GetMaster();
            string _query = "SELECT * FROM User_Password_History WHERE Uph_suserid = '" + EscapeSql(_aSchema.Uph_suserid) + "'";

            DataSet _dataset = _db.ExecuteDataSet(CommandType.Text, _query);
            IEnvelope _env = new Envelope();
            _env.SetMaster(_dataset);
            return _env;
        }

        public IEnvelope GetAllHis(IEnvelope _envelope)
        {
            // The master is expected to be the user id string; with any other type the as cast
            // yields null, EscapeSql turns that into '', and the query looks for an empty user id.
            string _usid = _envelope.GetMaster() as string;
            Database _db = DatabaseFactory.CreateDatabase();

            // Pairs of password and active columns for all six slots are returned, so the slot
            // whose flag was not cleared by the methods above can be found from this one row.
            string _query = " SELECT Uph_suserid, Uph_iactive1, Uph_spassword1, Uph_spassword2, Uph_iactive2, Uph_spassword3, Uph_iactive3, Uph_spassword4, Uph_iactive4, Uph_spassword5, Uph_iactive5, Uph_spassword6, Uph_iactive6, Uph_Lstdatecreation, Uph_Lstdateexpire, Uph_PasswordHistoryCount, Uph_firstLogin_Para, Uph_historycreation_date FROM User_Password_History WHERE Uph_suserid = '" + EscapeSql(_usid) + "'";
            DataSet _dataset = _db.ExecuteDataSet(CommandType.Text, _query);
            IEnvelope _env = new Envelope();
            _env.SetMaster(_dataset);
            return _env;
        }



        #endregion
    }
}
