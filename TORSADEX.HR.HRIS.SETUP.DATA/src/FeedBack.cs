/*
 * Stores and reads feedback messages between employees in RANDOM_FEEDBACK, and reads the lookup
 * lists for feedback types, moods and genders, plus a target employee's manager email. Write and
 * single-row methods take the envelope master as either a FeedBackSchema or a bare string id. List
 * methods return a DataSet as the master of a new Envelope. Every method creates its own Database
 * from the default configuration and keeps no state between calls. Most values are bound as
 * parameters, but the feedback date is inserted as SQL text and SelectAllFeedBack can take a
 * caller-built WHERE clause.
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
    /// Activate and Deactivate throw NotSupportedException, so the only way shown here to change
    /// RFB_STATUS is Update.
    /// </summary>
    class FeedBack : IDBFeedBack, ICRUDOperations
    {


        #region IDBFeedBack Members

        public int Activate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        public int Deactivate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The master must be a FeedBackSchema. Each field is converted with Convert.ToString and
        /// bound as a string, whatever its type on the schema.
        /// </summary>
        public int Create(IEnvelope _envelope)
        {
            FeedBackSchema objFB = (FeedBackSchema)_envelope.GetMaster();
            Database objDataBase = DatabaseFactory.CreateDatabase();

            string strSQl = "INSERT INTO RANDOM_FEEDBACK(RFB_ID,EMP_ID,RFB_DATE,TARGET_EMP_ID,RFB_SUBJECT,RFB_MESSAGE,RFB_MOOD,RFB_STATUS,RFB_TYPE) VALUES (";
            strSQl = strSQl + " " + objDataBase.BuildParameterName("RFB_ID") + ",";
            strSQl = strSQl + " " + objDataBase.BuildParameterName("EMP_ID") + ",";
            // The date is not a parameter. The text returned by SetDateFormat for this database
            // goes straight into the statement, so it must already be a complete SQL expression.
            strSQl = strSQl + GlobalVariableClass.SetDateFormat(objFB.FB_Date, objDataBase) + ",";
            strSQl = strSQl + " " + objDataBase.BuildParameterName("TARGET_EMP_ID") + ",";
            strSQl = strSQl + " " + objDataBase.BuildParameterName("RFB_SUBJECT") + ",";
            strSQl = strSQl + " " + objDataBase.BuildParameterName("RFB_MESSAGE") + ",";
            strSQl = strSQl + " " + objDataBase.BuildParameterName("RFB_MOOD") + ",";
            strSQl = strSQl + " " + objDataBase.BuildParameterName("RFB_STATUS") + ",";
            strSQl = strSQl + " " + objDataBase.BuildParameterName("RFB_TYPE") + ")";

            // Parameters are added in the same order as their placeholders in the INSERT, with the
            // date skipped.
            DbCommand command = objDataBase.GetSqlStringCommand(strSQl);
            objDataBase.AddInParameter(command, "RFB_ID", DbType.String, Convert.ToString(objFB.FB_ID));
            objDataBase.AddInParameter(command, "EMP_ID", DbType.String, Convert.ToString(objFB.Emp_ID));
            objDataBase.AddInParameter(command, "TARGET_EMP_ID", DbType.String, Convert.ToString(objFB.Target_Emp_ID));
            objDataBase.AddInParameter(command, "RFB_SUBJECT", DbType.String, Convert.ToString(objFB.FB_Subject));
            objDataBase.AddInParameter(command, "RFB_MESSAGE", DbType.String, Convert.ToString(objFB.FB_Msg));
            objDataBase.AddInParameter(command, "RFB_MOOD", DbType.String, Convert.ToString(objFB.FB_Mood));
            objDataBase.AddInParameter(command, "RFB_STATUS", DbType.String, Convert.ToString(objFB.FB_Status));
            objDataBase.AddInParameter(command, "RFB_TYPE", DbType.String, Convert.ToString(objFB.FB_Type));

            return objDataBase.ExecuteNonQuery(command);

        }

        /// <summary>
        /// Writes only date, target, subject, message, mood and status, so EMP_ID and RFB_TYPE keep
        /// their stored values. The row is found by RFB_ID, so an unknown id updates nothing and
        /// returns 0.
        /// </summary>
        public int Update(IEnvelope _envelope)
        {
            FeedBackSchema objFB = (FeedBackSchema)_envelope.GetMaster();
            Database objDataBase = DatabaseFactory.CreateDatabase();

            string strSQL = "UPDATE RANDOM_FEEDBACK SET ";
            strSQL = strSQL + " RFB_DATE = " + GlobalVariableClass.SetDateFormat(objFB.FB_Date, objDataBase) + ",";
            strSQL = strSQL + " TARGET_EMP_ID = " + objDataBase.BuildParameterName("TARGET_EMP_ID") + ",";
            strSQL = strSQL + " RFB_SUBJECT = " + objDataBase.BuildParameterName("RFB_SUBJECT") + ",";
            strSQL = strSQL + " RFB_MESSAGE = " + objDataBase.BuildParameterName("RFB_MESSAGE") + ",";
            strSQL = strSQL + " RFB_MOOD = " + objDataBase.BuildParameterName("RFB_MOOD") + ",";
            strSQL = strSQL + " RFB_STATUS = " + objDataBase.BuildParameterName("RFB_STATUS");

            strSQL = strSQL + " WHERE RFB_ID = " + objDataBase.BuildParameterName("RFB_ID");

            DbCommand command = objDataBase.GetSqlStringCommand(strSQL);
            objDataBase.AddInParameter(command, "TARGET_EMP_ID", DbType.String, Convert.ToString(objFB.Target_Emp_ID));
            objDataBase.AddInParameter(command, "RFB_SUBJECT", DbType.String, Convert.ToString(objFB.FB_Subject));
            objDataBase.AddInParameter(command, "RFB_MESSAGE", DbType.String, Convert.ToString(objFB.FB_Msg));
            objDataBase.AddInParameter(command, "RFB_MOOD", DbType.String, Convert.ToString(objFB.FB_Mood));
            objDataBase.AddInParameter(command, "RFB_STATUS", DbType.String, Convert.ToString(objFB.FB_Status));
            objDataBase.AddInParameter(command, "RFB_ID", DbType.String, Convert.ToString(objFB.FB_ID));

            return objDataBase.ExecuteNonQuery(command);
        }

        public int Delete(IEnvelope _envelope)
        {
            // The master must be the string id; a null id throws at the ToString call below before
            // any SQL runs.
            string strFBID = (string)_envelope.GetMaster();
            Database objDataBase = DatabaseFactory.CreateDatabase();

            DbCommand command = objDataBase.GetSqlStringCommand("DELETE FROM RANDOM_FEEDBACK WHERE RFB_ID = " + objDataBase.BuildParameterName("RFB_ID"));
            objDataBase.AddInParameter(command, "RFB_ID", DbType.String, strFBID.ToString());
            return objDataBase.ExecuteNonQuery(command);

        }

        /// <summary>
        /// Uses the same id contract as Delete. Returns the matching row, or an empty table when no
        /// row has that id.
        /// </summary>
        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            string strGID = (string)_envelope.GetMaster();

            Database objDataBase = DatabaseFactory.CreateDatabase();
            DbCommand command = objDataBase.GetSqlStringCommand("SELECT * FROM RANDOM_FEEDBACK WHERE RFB_ID = " + objDataBase.BuildParameterName("RFB_ID"));
            objDataBase.AddInParameter(command, "RFB_ID", DbType.String, strGID.ToString());
            DataSet dstRecord = objDataBase.ExecuteDataSet(command);

            IEnvelope envCurrency = new Envelope();
            envCurrency.SetMaster(dstRecord);

            return envCurrency;
        }

        /// <summary>
        /// Returns the feedback type list from SYS_SETUP_FB_TYPE ordered by FB_TYPE_ID, not
        /// feedback rows; _status is ignored.
        /// </summary>
        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database objDataBase = DatabaseFactory.CreateDatabase();
            DataSet dstRecord = objDataBase.ExecuteDataSet(CommandType.Text, "SELECT * FROM SYS_SETUP_FB_TYPE ORDER BY FB_TYPE_ID ASC");

            IEnvelope envCountry = new Envelope();
            envCountry.SetMaster(dstRecord);

            return envCountry;
        }
        /// <summary>
        /// Returns the mood lookup list from SYS_SETUP_FB_MOOD, ordered by FB_MOOD_ID.
        /// </summary>
        public IEnvelope SelectAllMoods()
        {
            Database objDataBase = DatabaseFactory.CreateDatabase();
            DataSet dstRecord = objDataBase.ExecuteDataSet(CommandType.Text, "SELECT * FROM SYS_SETUP_FB_MOOD ORDER BY FB_MOOD_ID ASC");

            IEnvelope envCountry = new Envelope();
            envCountry.SetMaster(dstRecord);

            return envCountry;
        }

        /// <summary>
        /// Joins each feedback row to its target employee and returns that employee's names as
        /// TargetName. The master supplies the login user, and the detail must be a string. An
        /// empty string filters by sender; any other text is used as the WHERE clause.
        /// </summary>
        public IEnvelope SelectAllFeedBack(IEnvelope _envelope)
        {
            FeedBackSchema objFBSchema = (FeedBackSchema)_envelope.GetMaster();
            Database objDataBase = DatabaseFactory.CreateDatabase();

            string strSQL = string.Empty;
            string strWhere = (string)_envelope.GetDetail();
            string strLoginId = objFBSchema.LoginUser;
            string strLowerUserId = strLoginId.ToLower();
            string userAccount = strLowerUserId;
            // The login is lowercased and cut at the first space. For example, 'John Smith'
            // becomes 'john' and is later bound as '%john%', so RFB.emp_id only needs to contain
            // it.
            string[] spLogin = userAccount.Split(' ');
            if (strWhere != string.Empty)
            {

                // The caller's text follows WHERE unchanged, so it must be valid SQL using the RFB
                // and EMP aliases.
                strSQL = "SELECT RFB.RFB_ID,EMP.EMP_ID AS E_ID,RFB.emp_id,RFB.rfb_date,RFB.rfb_message,RFB.rfb_mood,RFB.rfb_status,RFB.rfb_subject,";
                // TargetName is built with the || string operator and starts with a space, for
                // example ' Jane Doe'.
                strSQL = strSQL + "' '  || EMP.EMP_FIRSTNAME || ' ' ||EMP.EMP_LASTNAME TargetName ";
                strSQL = strSQL + " FROM RANDOM_FEEDBACK RFB INNER JOIN SETUP_EMPLOYEE EMP ON emp.emp_id = rfb.target_emp_id WHERE " + strWhere;
            }
            else
            {
                strSQL = "SELECT RFB.RFB_ID,EMP.EMP_ID AS E_ID,RFB.emp_id,RFB.rfb_date,RFB.rfb_message,RFB.rfb_mood,RFB.rfb_status,RFB.rfb_subject,";
                strSQL = strSQL + "' '  || EMP.EMP_FIRSTNAME || ' ' ||EMP.EMP_LASTNAME TargetName ";
                strSQL = strSQL + " FROM RANDOM_FEEDBACK RFB INNER JOIN SETUP_EMPLOYEE EMP ON emp.emp_id = rfb.target_emp_id where RFB.emp_id like " + objDataBase.BuildParameterName("EMP_ID") + " ";
            }

            DbCommand command = objDataBase.GetSqlStringCommand(strSQL);
            // The parameter is added only for the branch whose SQL holds the EMP_ID placeholder;
            // the custom WHERE branch runs with no parameters.
            if (strWhere == string.Empty)
            {
                objDataBase.AddInParameter(command, "EMP_ID", DbType.String, "%" + spLogin[0] + "%");
            }

            DataSet dstRecord = objDataBase.ExecuteDataSet(command);
            IEnvelope envCountry = new Envelope();
            envCountry.SetMaster(dstRecord);

            return envCountry;
        }


        /// <summary>
        /// Finds the manager's email in two queries: the placement row gives JBT_ID_ADMIN, which is
        /// then looked up as an EMP_ID in SETUP_EMPLOYEE. The master's TargetEmp_BossEmail holds
        /// the target employee's id.
        /// </summary>
        public IEnvelope SelectBossEmail(IEnvelope _envelopefb)
        {
            Database objDataBase = DatabaseFactory.CreateDatabase();
            string sqlQuery = string.Empty;
            string strSQL = string.Empty;
            FeedBackSchema objFBSchema = (FeedBackSchema)_envelopefb.GetMaster();
            string strTargetEmpId = objFBSchema.TargetEmp_BossEmail;
            IEnvelope envCountry = new Envelope();
            // Oracle applies ROWNUM before ORDER BY, so up to three placement rows are taken first
            // and then sorted.
            sqlQuery = " SELECT JBT_ID_ADMIN FROM SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID =" + objDataBase.BuildParameterName("EMP_ID") + " AND ROWNUM <= 3 ORDER BY JBT_ID_ADMIN";
            DbCommand bossCommand = objDataBase.GetSqlStringCommand(sqlQuery);
            objDataBase.AddInParameter(bossCommand, "EMP_ID", DbType.String, strTargetEmpId);
            DataSet dsSelBossId = objDataBase.ExecuteDataSet(bossCommand);
            // Only the first row is used, and the target must have at least one placement row,
            // since Rows[0] on an empty table throws.
            string JbtIdAdmin = dsSelBossId.Tables[0].Rows[0]["JBT_ID_ADMIN"].ToString();
            strSQL = " SELECT EMP_EMAIL FROM SETUP_EMPLOYEE WHERE EMP_ID=" + objDataBase.BuildParameterName("EMP_ID");
            DbCommand emailCommand = objDataBase.GetSqlStringCommand(strSQL);
            objDataBase.AddInParameter(emailCommand, "EMP_ID", DbType.String, JbtIdAdmin);
            // The returned set is empty if no employee has the JBT_ID_ADMIN value as EMP_ID.
            DataSet dstRecord = objDataBase.ExecuteDataSet(emailCommand);

            envCountry.SetMaster(dstRecord);

            return envCountry;
        }





        #endregion



        #region IDBFeedBack Members
        /// <summary>
        /// Returns every feedback row, sorted by RFB_STATUS.
        /// </summary>
        public IEnvelope SelectAllFeedBackStatus()
        {
            Database objDataBase = DatabaseFactory.CreateDatabase();
            DataSet dstRecord = objDataBase.ExecuteDataSet(CommandType.Text, "SELECT * FROM RANDOM_FEEDBACK ORDER BY RFB_STATUS ASC");

            IEnvelope envCountry = new Envelope();
            envCountry.SetMaster(dstRecord);

            return envCountry;
        }
        #endregion

        #region IDBFeedBack Members
        /// <summary>
        /// Returns every feedback row with no ORDER BY, so the order is whatever the database
        /// returns.
        /// </summary>
        public IEnvelope SelectAllFeedBackStatusChecking()
        {
            Database objDataBase = DatabaseFactory.CreateDatabase();
            DataSet dstRecord = objDataBase.ExecuteDataSet(CommandType.Text, "SELECT * FROM RANDOM_FEEDBACK");

            IEnvelope envCountry = new Envelope();
            envCountry.SetMaster(dstRecord);

            return envCountry;
        }
        #endregion

        #region IDBFeedBack Members


        /// <summary>
        /// Returns the GEN_ID of the first SYS_SETUP_GENDER row whose GEN_TITLE equals Name, or
        /// null when none match.
        /// </summary>
        public string SelectGenderIDbyName(string Name)
        {
            Database objDataBase = DatabaseFactory.CreateDatabase();
            DbCommand command = objDataBase.GetSqlStringCommand("SELECT * FROM SYS_SETUP_GENDER WHERE GEN_TITLE = " + objDataBase.BuildParameterName("GEN_TITLE"));
            objDataBase.AddInParameter(command, "GEN_TITLE", DbType.String, Name);
            DataSet dstRecord = objDataBase.ExecuteDataSet(command);
            if (dstRecord.Tables[0].Rows.Count > 0)
            {
                return dstRecord.Tables[0].Rows[0]["GEN_ID"].ToString();
            }
            return null;
        }

        #endregion
    }
}
