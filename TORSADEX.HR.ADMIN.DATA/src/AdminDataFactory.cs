/*
 * Writes audit entries and reads and writes the admin user and mail queue tables through
 * Enterprise Library's default configured database, creating a new Database and command on each
 * call, so no connection or transaction is shared between calls. Values are passed in an IEnvelope
 * master and bound as string parameters through QueryParameters, which returns the placeholder
 * text spliced into the SQL. Log and AdminMailQueue each pick Oracle or non-Oracle SQL, but by
 * different tests. Reads return the raw DataSet as the master of a new Envelope.
 * GetAccessGroupForAdmin writes its result into shared static state on GlobalVariableClass.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.ADMIN.CORE;
using TORSADEX.HR.ADMIN.CORE.SchemaClasses;

namespace TORSADEX.HR.ADMIN.DATA
{
    /// <summary>
    /// Each call returns a new instance behind its interface, so callers never share an instance.
    /// </summary>
    public static class AdminDataFactory
    {
        public static ICRUDOperations GetAdminUsers()
        {
            return new AdminUsers();
        }
        public static ICRUDOperations GetAdminMailQueue()
        {
            return new AdminMailQueue();
        }
        public static IDBLog GetActivityLog()
        {
            return new Log();
        }
    }

    static class QueryParameters
    {
        /// <summary>
        /// Binds every value as DbType.String whatever its runtime type, and returns the
        /// provider-built parameter name so the caller can place it in the SQL text where that
        /// value belongs.
        /// </summary>
        public static string Add(Database db, DbCommand cmd, string name, object value)
        {
            // A null value becomes an empty string rather than a database null, so an empty string
            // is stored for missing fields.
            db.AddInParameter(cmd, name, DbType.String, value == null ? string.Empty : value.ToString());
            return db.BuildParameterName(name);
        }
    }

    class Log : IDBLog
    {
        #region IDBLog Members

        /// <summary>
        /// Inserts one audit row built from the LogSchema master and returns ExecuteNonQuery's
        /// affected-row count, which is 1 when the row is inserted.
        /// </summary>
        public int ActivityLog(IEnvelope _env)
        {

            LogSchema Logs = (LogSchema)_env.GetMaster();
            Database db = DatabaseFactory.CreateDatabase();
            DbCommand cmd = db.DbProviderFactory.CreateCommand();
            string SqlCmd = string.Empty;
            int result;
            // Chooses the SQL dialect from the provider factory's type name, so any provider whose
            // type name lacks "OracleClient" gets the bracketed non-Oracle statement.
            if (db.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                // The values that follow are positional and must stay in this column order; the
                // non-Oracle branch lists its columns in a different order, so a column change has
                // to be matched separately in both lists and both value sequences.
                SqlCmd = "INSERT INTO audit_HRMSlogdata (ADD_SERIAL,ADD_USERID,ADD_PERIOD,ADD_EMPCODE,ADD_NAME,ADD_DATETIME,ADD_ACTION,ADD_MODULE,ADD_SCREEN,ADD_KEYFIELD,ADD_KEYVALUE,";
                SqlCmd += "ADD_CHANGEDFIELD,ADD_PRIORVALUE,ADD_NEWVALUE,ADD_MASTERKEY,ADD_ACCESS_GROUP,ADD_BANKACCCODE,ADD_DATE,ADD_TIME)";
                // The serial is the count of this user's existing audit rows plus one, so a user's
                // first entry gets 1 and their tenth gets 10. The user id is bound here and again
                // under p_userid, one binding per use.
                SqlCmd += " VALUES( ( select count(add_serial)+" + 1 + " from audit_HRMSlogdata where add_userid = " + QueryParameters.Add(db, cmd, "p_serial_userid", Logs.add_userid) + "),";
                // Convert.ToDateTime(...).Date drops the time part before SetDateFormat formats
                // the value, so this column receives midnight of the logged day.
                SqlCmd += QueryParameters.Add(db, cmd, "p_userid", Logs.add_userid) + "," + QueryParameters.Add(db, cmd, "p_period", Logs.add_period) + "," + QueryParameters.Add(db, cmd, "p_masterkey", Logs.add_masterkey) + "," + QueryParameters.Add(db, cmd, "p_name", Logs.add_name) + "," + GlobalVariableClass.SetDateFormat(Convert.ToDateTime(Logs.add_date).Date) + ",";
                SqlCmd += QueryParameters.Add(db, cmd, "p_action", Logs.add_action) + "," + QueryParameters.Add(db, cmd, "p_module", Logs.add_module) + "," + QueryParameters.Add(db, cmd, "p_screen", Logs.add_screen) + "," + QueryParameters.Add(db, cmd, "p_keyfield", Logs.add_tempkeyfield) + "," + QueryParameters.Add(db, cmd, "p_keyvalue", Logs.add_tempkeyvalue) + "," + QueryParameters.Add(db, cmd, "p_changedfield", Logs.add_tempchangedfield) + ",";
                SqlCmd += QueryParameters.Add(db, cmd, "p_priorvalue", Logs.priorTempValue) + "," + QueryParameters.Add(db, cmd, "p_newvalue", Logs.newTempValue) + "," + QueryParameters.Add(db, cmd, "p_empcode", Logs.Emp_Code) + "," + QueryParameters.Add(db, cmd, "p_access_group", Logs.add_access_group) + "," + QueryParameters.Add(db, cmd, "p_bankacccode", Logs.BankAccountNo) + ",";
                // TO_TIMESTAMP parses the time text with the HH24:MI:SS.FF mask, so add_time must
                // look like "14:05:09.123". Other text makes the insert fail in the database.
                SqlCmd += GlobalVariableClass.SetDateFormat(Logs.add_date) + ", TO_TIMESTAMP(" + QueryParameters.Add(db, cmd, "p_time", Logs.add_time) + ", 'HH24:MI:SS.FF'))";

            }
            else
            {
                SqlCmd = "INSERT INTO audit_HRMSlogdata (add_serial,add_empcode,add_userid,add_Name,add_date,add_time,add_action,add_module,add_screen,add_keyfield,";
                SqlCmd += "add_keyvalue,add_changedfield,add_period,add_priorvalue,add_newvalue,add_masterkey,add_access_group,add_bankaccCode,add_datetime)";
                SqlCmd += " VALUES( ( select count(add_serial)+" + 1 + " from [audit_HRMSlogdata] where add_userid = " + QueryParameters.Add(db, cmd, "p_serial_userid", Logs.add_userid) + ")";
                SqlCmd += "," + QueryParameters.Add(db, cmd, "p_masterkey", Logs.add_masterkey) + "," + QueryParameters.Add(db, cmd, "p_userid", Logs.add_userid) + "," + QueryParameters.Add(db, cmd, "p_name", Logs.add_name) + "," + GlobalVariableClass.SetDateFormat(Convert.ToDateTime(Logs.add_date).Date) + "," + QueryParameters.Add(db, cmd, "p_time", Logs.add_time) + ",";
                SqlCmd += QueryParameters.Add(db, cmd, "p_action", Logs.add_action) + "," + QueryParameters.Add(db, cmd, "p_module", Logs.add_module) + "," + QueryParameters.Add(db, cmd, "p_screen", Logs.add_screen);
                SqlCmd += "," + QueryParameters.Add(db, cmd, "p_keyfield", Logs.add_tempkeyfield) + "," + QueryParameters.Add(db, cmd, "p_keyvalue", Logs.add_tempkeyvalue) + "," + QueryParameters.Add(db, cmd, "p_changedfield", Logs.add_tempchangedfield) + "," + QueryParameters.Add(db, cmd, "p_period", Logs.add_period) + "," + QueryParameters.Add(db, cmd, "p_priorvalue", Logs.priorTempValue);
                SqlCmd += "," + QueryParameters.Add(db, cmd, "p_newvalue", Logs.newTempValue) + "," + QueryParameters.Add(db, cmd, "p_empcode", Logs.Emp_Code);
                // Here the last column gets the formatted add_datetime value, not the date-only
                // value used in the Oracle branch.
                SqlCmd += "," + QueryParameters.Add(db, cmd, "p_access_group", Logs.add_access_group) + "," + QueryParameters.Add(db, cmd, "p_bankacccode", Logs.BankAccountNo) + "," + GlobalVariableClass.SetDateFormat(Logs.add_datetime) + ")";
            }

            cmd.CommandText = SqlCmd;
            result = db.ExecuteNonQuery(cmd);
            return result;
        }

        #endregion
    }

    class AdminMailQueue : IDBAdminMailQueue, ICRUDOperations
    {
        #region ICRUDOperations Members

        /// <summary>
        /// Mail queue rows have no activation state in this class, so Activate and Deactivate
        /// always throw NotSupportedException.
        /// </summary>
        public int Activate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        public int Deactivate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Builds an INSERT whose 17 values line up with the column list by position. Several
        /// columns are filled here, not from the schema: the current date, the literal '1', and the
        /// current company id.
        /// </summary>
        public int Create(IEnvelope _envelope)
        {
            AdminMailQueueSchema Mails = (AdminMailQueueSchema)_envelope.GetMaster();
            Database db = DatabaseFactory.CreateDatabase();
            DbCommand cmd = db.DbProviderFactory.CreateCommand();
            string Query = "INSERT INTO ADMIN_MAILQUEUE(MQ_ID,MQ_QUEUEDDATE,MQ_STATUS,MQ_FROM,MQ_RECIPIENT,MQ_SUBJECT,MQ_TYPE,ENTEREDBY,ENTEREDON,MODIFIEDBY,MODIFIEDDATE,MQ_EXPIRY,NL_ID,NL_JOBEMP,RESUME_ID,CPY_ID,MQ_BODY) VALUES (";
            Query = Query + " " + QueryParameters.Add(db, cmd, "p_id", Mails.MailQueueID) + ",";
            // The date is sent as a quoted text literal in dd/MMM/yyyy form, a two-digit day, an
            // abbreviated month name and a four-digit year, so the database must accept that text
            // for these columns. The month name follows the current culture.
            Query = Query + " '" + DateTime.Now.ToString("dd/MMM/yyyy") + "',";
            Query = Query + " " + QueryParameters.Add(db, cmd, "p_status", Mails.MailQueueStatus) + ",";
            Query = Query + " " + QueryParameters.Add(db, cmd, "p_from", Mails.MailQueueFrom) + ",";
            Query = Query + " " + QueryParameters.Add(db, cmd, "p_recipient", Mails.MailQueueRecipent) + ",";
            Query = Query + " " + QueryParameters.Add(db, cmd, "p_subject", Mails.MailQueueSubject) + ",";
            Query = Query + " " + QueryParameters.Add(db, cmd, "p_type", Mails.MailQueueType) + ",";
            Query = Query + " " + QueryParameters.Add(db, cmd, "p_enteredby", Mails.MailQueueEnteredBy) + ",";
            Query = Query + " '" + DateTime.Now.ToString("dd/MMM/yyyy") + "',";
            Query = Query + " '1',";
            Query = Query + " '" + DateTime.Now.ToString("dd/MMM/yyyy") + "',";
            Query = Query + " '" + DateTime.Now.ToString("dd/MMM/yyyy") + "',";
            Query = Query + " " + QueryParameters.Add(db, cmd, "p_nl_id", Mails.NewsLetterID) + ",";
            Query = Query + " " + QueryParameters.Add(db, cmd, "p_nl_jobemp", Mails.NewsLetterJobEmp) + ",";
            Query = Query + " " + QueryParameters.Add(db, cmd, "p_resume_id", Mails.ResumeID) + ",";
            // The company id is concatenated without quotes or a parameter.
            Query = Query + Utilities.GetCurrentCompanyID() + ",";
            // This dialect test reads an app setting, unlike Log's provider test. If
            // DatabaseNameHRMS is missing, the indexer returns null and ToString throws
            // NullReferenceException.
            if (ConfigurationManager.AppSettings["DatabaseNameHRMS"].ToString() == "ORACLE")
            {
                // Doubled quotes are removed first and then single quotes, so the stored Oracle
                // body never contains an apostrophe. With no quotes left, no piece can end its
                // literal early.
                Mails.MailQueueBody = Mails.MailQueueBody.Replace("''", "");
                Mails.MailQueueBody = Mails.MailQueueBody.Replace("'", "");
                // Aims for about 22 pieces. A 1000-character body gives 1000/22 = 45.45, which
                // rounds to 45. Math.Round on a decimal rounds ties to even.
                decimal count_Para = decimal.Round(Math.Round(Convert.ToDecimal(Mails.MailQueueBody.Count()) / Convert.ToDecimal("22")));

                string[] valueArray = new string[50];
                int[] CountArray = new int[50];
                int Arrayindex = 0;

                // Adds 5% by integer division: 45 + 45/20 = 45 + 2 = 47. Bodies short enough to
                // round to 0 fall back to one-character pieces.
                int Current_count = Convert.ToInt32(count_Para) + (Convert.ToInt32(count_Para) / 20);
                if (Current_count < 1)
                { Current_count = 1; }
                int startpos = 0;

                // Cuts the body into consecutive pieces of Current_count characters, shrinking the
                // last piece to whatever remains. For 1000 characters at 47 this gives 21 pieces
                // of 47 and one of 13, 22 pieces in all. An empty body gives one empty piece.
                while (startpos <= Mails.MailQueueBody.Count())
                {
                    if ((Mails.MailQueueBody.Length - startpos) < Current_count)
                    { Current_count = Mails.MailQueueBody.Length - startpos; }

                    valueArray[Arrayindex] = Mails.MailQueueBody.Substring(startpos, Current_count);
                    CountArray[Arrayindex] = Current_count;
                    Arrayindex++;

                    startpos = startpos + Current_count;
                    if (startpos == Mails.MailQueueBody.Count())
                    { break; }

                    // Whenever startpos is positive, the decrement is undone by the increment
                    // below, so the next piece starts exactly where the last one ended.
                    if (startpos > 0)
                    { startpos--; } else { }

                    startpos++;
                }
                // Joins the pieces with || under TO_CLOB. Unfilled array slots are null, and C#
                // concatenates null as empty text, so they become '' literals. Only the first 30
                // slots appear in the SQL.
                Query = Query + " TO_CLOB('" + valueArray[0] + "') || ('" + valueArray[1] + "') || ('" + valueArray[2] + "') || ('" + valueArray[3] + "') ||";
                Query = Query + " ('" + valueArray[4] + "') || ('" + valueArray[5] + "') || ('" + valueArray[6] + "') || ('" + valueArray[7] + "') || ('" + valueArray[8] + "') || ";
                Query = Query + " ('" + valueArray[9] + "') || ('" + valueArray[10] + "') || ('" + valueArray[11] + "') || ('" + valueArray[12] + "') || ('" + valueArray[13] + "') ||";
                Query = Query + " ('" + valueArray[14] + "') || ('" + valueArray[15] + "') || ('" + valueArray[16] + "') || ('" + valueArray[17] + "') || ('" + valueArray[18] + "') || ";
                Query = Query + " ('" + valueArray[19] + "') || ('" + valueArray[20] + "') || ('" + valueArray[21] + "') || ('" + valueArray[22] + "') || ('" + valueArray[23] + "') ||";
                Query = Query + " ('" + valueArray[24] + "') || ('" + valueArray[25] + "') || ('" + valueArray[26] + "') || ('" + valueArray[27] + "') || ('" + valueArray[28] + "') ||";
                Query = Query + " ('" + valueArray[29] + "') )";
            }
            else
            {
                // On non-Oracle databases the whole body goes in as a single literal, with each
                // quote doubled so that apostrophes are kept.
                Query = Query + " '" + Mails.MailQueueBody.Replace("'", "''") + "')";
            }

            cmd.CommandText = Query;
            return db.ExecuteNonQuery(cmd);
        }

        /// <summary>
        /// Rewrites the queued date, status, recipient, subject, body and type of the row with the
        /// given MQ_ID. It returns the affected-row count, which is 0 when no row has that id. The
        /// sender, the entry fields and the company id are left unchanged.
        /// </summary>
        public int Update(IEnvelope _envelope)
        {
            AdminMailQueueSchema Mails = (AdminMailQueueSchema)_envelope.GetMaster();
            Database db = DatabaseFactory.CreateDatabase();
            DbCommand cmd = db.DbProviderFactory.CreateCommand();
            string Query = "UPDATE ADMIN_MAILQUEUE SET ";
            Query = Query + " MQ_QUEUEDDATE = '" + Mails.MailQueueDate.ToString("dd/MMM/yyyy") + "',";
            Query = Query + " MQ_STATUS = " + QueryParameters.Add(db, cmd, "p_status", Mails.MailQueueStatus) + ",";
            Query = Query + " MQ_RECIPIENT = " + QueryParameters.Add(db, cmd, "p_recipient", Mails.MailQueueRecipent) + ",";
            Query = Query + " MQ_SUBJECT = " + QueryParameters.Add(db, cmd, "p_subject", Mails.MailQueueSubject) + ",";
            // Unlike Create, the body is bound as a string parameter here, so its quotes are kept
            // on every database.
            Query = Query + " MQ_BODY = " + QueryParameters.Add(db, cmd, "p_body", Mails.MailQueueBody) + ",";
            Query = Query + " MQ_TYPE = " + QueryParameters.Add(db, cmd, "p_type", Mails.MailQueueType);
            Query = Query + " WHERE MQ_ID = " + QueryParameters.Add(db, cmd, "p_id", Mails.MailQueueID);
            cmd.CommandText = Query;
            return db.ExecuteNonQuery(cmd);
        }

        /// <summary>
        /// The master must be the id string. A null master throws NullReferenceException on
        /// ToString before any SQL runs.
        /// </summary>
        public int Delete(IEnvelope _envelope)
        {
            string Str = (string)_envelope.GetMaster();
            Database db = DatabaseFactory.CreateDatabase();
            DbCommand cmd = db.DbProviderFactory.CreateCommand();
            cmd.CommandText = "DELETE FROM ADMIN_MAILQUEUE WHERE MQ_ID = " + QueryParameters.Add(db, cmd, "p_id", Str.ToString());
            return db.ExecuteNonQuery(cmd);
        }

        /// <summary>
        /// Returns every column of the matching row as a DataSet. When no row matches, the DataSet
        /// holds an empty table, not null.
        /// </summary>
        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            string ID = (string)_envelope.GetMaster();
            Database db = DatabaseFactory.CreateDatabase();
            DbCommand cmd = db.DbProviderFactory.CreateCommand();
            cmd.CommandText = "SELECT * FROM ADMIN_MAILQUEUE WHERE MQ_ID = " + QueryParameters.Add(db, cmd, "p_id", ID.ToString());
            DataSet dset = db.ExecuteDataSet(cmd);
            IEnvelope retVal = new Envelope();
            retVal.SetMaster(dset);
            return retVal;
        }

        /// <summary>
        /// The status argument is ignored; all rows are returned whatever their state.
        /// </summary>
        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database db = DatabaseFactory.CreateDatabase();
            DataSet dset = db.ExecuteDataSet(CommandType.Text, "SELECT * FROM ADMIN_MAILQUEUE");
            IEnvelope retVal = new Envelope();
            retVal.SetMaster(dset);
            return retVal;
        }

        #endregion



    }

    class AdminUsers : IDBAdminUsers, ICRUDOperations
    {
        #region ICRUDOperations Members

        public int Activate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        public int Deactivate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The INSERT has no column list, so these eight values must follow the table's own column
        /// order: id, first name, last name, email, password, question, answer and company id.
        /// </summary>
        public int Create(IEnvelope _envelope)
        {
            AdminUsersSchema AdminUsers = (AdminUsersSchema)_envelope.GetMaster();
            Database db = DatabaseFactory.CreateDatabase();
            DbCommand cmd = db.DbProviderFactory.CreateCommand();
            string Query = "INSERT INTO ADMIN_USERS VALUES (";
            Query = Query + " " + QueryParameters.Add(db, cmd, "p_user_id", AdminUsers.UserID) + ",";
            Query = Query + " " + QueryParameters.Add(db, cmd, "p_first_name", AdminUsers.FirstName) + ",";
            Query = Query + " " + QueryParameters.Add(db, cmd, "p_last_name", AdminUsers.LastName) + ",";
            Query = Query + " " + QueryParameters.Add(db, cmd, "p_email", AdminUsers.Email) + ",";
            Query = Query + " " + QueryParameters.Add(db, cmd, "p_password", AdminUsers.Password) + ",";
            Query = Query + " " + QueryParameters.Add(db, cmd, "p_question", AdminUsers.SecretQuestion) + ",";
            Query = Query + " " + QueryParameters.Add(db, cmd, "p_answer", AdminUsers.SecretAnswer);
            Query = Query + "," + Utilities.GetCurrentCompanyID() + ")";

            cmd.CommandText = Query;
            return db.ExecuteNonQuery(cmd);
        }

        /// <summary>
        /// Appends the ids of the access groups that grant the user's security group "data" access
        /// to the shared SessionAccesGroupsId, each id quoted and separated by commas.
        /// </summary>
        public void GetAccessGroupForAdmin(string Email) {
            Database db = DatabaseFactory.CreateDatabase();
            DbCommand cmd = db.DbProviderFactory.CreateCommand();
            // The inner select is compared with =, so the database raises an error if more than
            // one Gn_User_Detail row matches the upper-cased email.
            string Query = "SELECT acg_id FROM gn_access_allowed , setup_accessgroup WHERE ac_saccess_type='data' AND  acg_code = ac_saccess_item and  ac_ssecurity=(SELECT ud_ssecurity_group FROM Gn_User_Detail WHERE ud_suser= UPPER(" + QueryParameters.Add(db, cmd, "p_email", Email) + "))";
            cmd.CommandText = Query;
            DataSet dset = db.ExecuteDataSet(cmd);
            bool flagAccFound = false;
            // If the user has no matching groups, every access group is used instead, ordered by
            // acg_code.
            if (dset.Tables[0].Rows.Count == 0)
            {
                Query = "SELECT acg_id FROM setup_accessgroup order by acg_code ";
                dset = db.ExecuteDataSet(CommandType.Text, Query);
            }
            foreach (DataRow dr in dset.Tables[0].Rows)
            {
                flagAccFound = true;
                // Appends to whatever value the static field already holds; the field is never
                // cleared here, so repeated calls keep lengthening it. Ids 3 and 7 give
                // "'3','7',".
                GlobalVariableClass.SessionAccesGroupsId = GlobalVariableClass.SessionAccesGroupsId + "'" + dr["acg_id"].ToString() + "',";
            }
            if (flagAccFound)
            {
                // Removes the trailing comma only when at least one row was read, so "'3','7',"
                // becomes "'3','7'". With no rows at all the field is left unchanged.
                GlobalVariableClass.SessionAccesGroupsId = GlobalVariableClass.SessionAccesGroupsId.Remove(GlobalVariableClass.SessionAccesGroupsId.Length - 1);
            }
        }

        /// <summary>
        /// Updates every field except USER_ID, which is only the key. The id can't be changed this
        /// way, and 0 is returned when no row has it.
        /// </summary>
        public int Update(IEnvelope _envelope)
        {
            AdminUsersSchema AdminUsers = (AdminUsersSchema)_envelope.GetMaster();
            Database db = DatabaseFactory.CreateDatabase();
            DbCommand cmd = db.DbProviderFactory.CreateCommand();
            string Query = "UPDATE ADMIN_USERS SET ";
            Query = Query + " USER_FIRST_NAME = " + QueryParameters.Add(db, cmd, "p_first_name", AdminUsers.FirstName) + ",";
            Query = Query + " USER_LAST_NAME = " + QueryParameters.Add(db, cmd, "p_last_name", AdminUsers.LastName) + ",";
            Query = Query + " USER_EMAIL = " + QueryParameters.Add(db, cmd, "p_email", AdminUsers.Email) + ",";
            Query = Query + " USER_PASSWORD = " + QueryParameters.Add(db, cmd, "p_password", AdminUsers.Password) + ",";
            Query = Query + " USER_SEQQUESTION = " + QueryParameters.Add(db, cmd, "p_question", AdminUsers.SecretQuestion) + ",";
            Query = Query + " USER_SEQANSWER = " + QueryParameters.Add(db, cmd, "p_answer", AdminUsers.SecretAnswer);
            Query = Query + " WHERE USER_ID = " + QueryParameters.Add(db, cmd, "p_user_id", AdminUsers.UserID);
            cmd.CommandText = Query;
            return db.ExecuteNonQuery(cmd);
        }

        /// <summary>
        /// The master must be the user id string. A null master throws NullReferenceException
        /// before the delete runs.
        /// </summary>
        public int Delete(IEnvelope _envelope)
        {
            string Str = (string)_envelope.GetMaster();
            Database db = DatabaseFactory.CreateDatabase();
            DbCommand cmd = db.DbProviderFactory.CreateCommand();
            cmd.CommandText = "DELETE FROM ADMIN_USERS WHERE USER_ID = " + QueryParameters.Add(db, cmd, "p_user_id", Str.ToString());
            return db.ExecuteNonQuery(cmd);
        }

        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            string ID = (string)_envelope.GetMaster();
            Database db = DatabaseFactory.CreateDatabase();
            DbCommand cmd = db.DbProviderFactory.CreateCommand();
            cmd.CommandText = "SELECT * FROM ADMIN_USERS WHERE USER_ID = " + QueryParameters.Add(db, cmd, "p_user_id", ID.ToString());
            DataSet dset = db.ExecuteDataSet(cmd);
            IEnvelope retVal = new Envelope();
            retVal.SetMaster(dset);
            return retVal;
        }

        /// <summary>
        /// Ignores the status argument and returns every admin user row.
        /// </summary>
        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database db = DatabaseFactory.CreateDatabase();
            DataSet dset = db.ExecuteDataSet(CommandType.Text, "SELECT * FROM ADMIN_USERS");
            IEnvelope retVal = new Envelope();
            retVal.SetMaster(dset);
            return retVal;
        }

        #endregion

        #region IDBAdminUsers Members

        /// <summary>
        /// Rows match on email OR user id, so the result can hold two different users: one with
        /// this email and another with this id.
        /// </summary>
        public IEnvelope GetByEmailAndUserID(string Email, string UserID)
        {
            Database db = DatabaseFactory.CreateDatabase();
            DbCommand cmd = db.DbProviderFactory.CreateCommand();
            cmd.CommandText = "SELECT * FROM ADMIN_USERS WHERE USER_EMAIL = " + QueryParameters.Add(db, cmd, "p_email", Email) + " OR USER_ID =" + QueryParameters.Add(db, cmd, "p_user_id", UserID);
            DataSet dset = db.ExecuteDataSet(cmd);
            IEnvelope retVal = new Envelope();
            retVal.SetMaster(dset);
            return retVal;
        }
        /// <summary>
        /// Matches only when both the id and the stored password text are exactly equal. An empty
        /// table means no match.
        /// </summary>
        public IEnvelope GetByUserIDAndPassword(string UserID, string Password)
        {
            Database db = DatabaseFactory.CreateDatabase();
            DbCommand cmd = db.DbProviderFactory.CreateCommand();
            cmd.CommandText = "SELECT * FROM ADMIN_USERS WHERE USER_ID = " + QueryParameters.Add(db, cmd, "p_user_id", UserID) + " AND USER_PASSWORD =" + QueryParameters.Add(db, cmd, "p_password", Password);
            DataSet dset = db.ExecuteDataSet(cmd);
            IEnvelope retVal = new Envelope();
            retVal.SetMaster(dset);
            return retVal;
        }
        /// <summary>
        /// All three of question, answer and email must be equal to the stored values for a row to
        /// be returned.
        /// </summary>
        public IEnvelope GetBySecQuesAnsAndEmail(string SecQues, string SecAns, string Email)
        {
            Database db = DatabaseFactory.CreateDatabase();
            DbCommand cmd = db.DbProviderFactory.CreateCommand();
            cmd.CommandText = "SELECT * FROM ADMIN_USERS WHERE USER_SEQQUESTION = " + QueryParameters.Add(db, cmd, "p_question", SecQues) + " AND USER_SEQANSWER = " + QueryParameters.Add(db, cmd, "p_answer", SecAns) + " AND USER_EMAIL =" + QueryParameters.Add(db, cmd, "p_email", Email);
            DataSet dset = db.ExecuteDataSet(cmd);
            IEnvelope retVal = new Envelope();
            retVal.SetMaster(dset);
            return retVal;
        }
        #endregion

    }
}
