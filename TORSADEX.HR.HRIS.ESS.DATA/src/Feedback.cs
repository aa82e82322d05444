/*
 * Stores and reads rows of the SETUP_FEEDBACK table through the Enterprise Library Database
 * returned by DatabaseFactory.CreateDatabase. Each method opens its own database, and no state is
 * kept between calls. Write methods take a FeedbackSchema from the envelope's master, build SQL
 * text with named placeholders whose prefix comes from ParameterName, bind the values, and return
 * the affected-row count. Read methods wrap the resulting DataSet as the master of a new Envelope.
 * The feedback date is taken from the server clock on insert and update, not from the schema.
 */
using System;

using System.Data;
using System.Data.Common;

using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.ESS.CORE;
using Microsoft.Practices.EnterpriseLibrary.Data;


namespace TORSADEX.HR.HRIS.ESS.DATA
{
    class Feedback : IDBFeedback,ICRUDOperations
    {

        #region ICRUDOperations Members

        /// <summary>
        /// Activate and Deactivate are not supported for feedback, so any caller reaching them
        /// through ICRUDOperations gets NotSupportedException.
        /// </summary>
        public int Activate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        public int Deactivate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        private static string ParameterName(Database _database, string _name)
        {
            if (_database.DbProviderFactory.ToString().Contains("OracleClient") == true)
            {
                return ":" + _name;
            }

            return "@" + _name;
        }

        public int Create(IEnvelope _envelope)
        {
            Database _database = DatabaseFactory.CreateDatabase();

            FeedbackSchema _feedback = (FeedbackSchema)_envelope.GetMaster();

            string _sql = "INSERT INTO SETUP_FEEDBACK(FED_ID,EMP_ID,EMP_EMAIL,FED_TITLE,FED_DESC,FED_REPLY,FED_DATE) VALUES (";

            // A new GUID string becomes the key and is written back into the schema, so the caller
            // can read the new ID from the object it passed in.
            _feedback.ID = Guid.NewGuid().ToString();  
            _sql += " " + ParameterName(_database, "FED_ID") + ",";
            _sql += " " + ParameterName(_database, "EMP_ID") + ",";
            _sql += " " + ParameterName(_database, "EMP_EMAIL") + ",";
            _sql += " " + ParameterName(_database, "FED_TITLE") + ",";
            _sql += " " + ParameterName(_database, "FED_DESC") + ",";
            // FED_REPLY always starts at 0; UpdateReplayTag later sets it to 1.
            _sql += " 0,";      

            // The last value is the server's current time, written with Oracle's SYSDATE or SQL
            // Server's GetDate(). The choice uses the same factory-name test as ParameterName.
            if (_database.DbProviderFactory.ToString().Contains("OracleClient") == true)
            {

                _sql += "SYSDATE)";

            }

            else if (_database.DbProviderFactory.ToString().Contains("SqlClient") == true)
            {
                _sql += "GetDate())";

            }

            DbCommand _command = _database.GetSqlStringCommand(_sql);
            // The values are bound under the same prefixed names used in the SQL text above.
            _database.AddInParameter(_command, ParameterName(_database, "FED_ID"), DbType.String, _feedback.ID);
            _database.AddInParameter(_command, ParameterName(_database, "EMP_ID"), DbType.String, _feedback.EmployeeID);
            _database.AddInParameter(_command, ParameterName(_database, "EMP_EMAIL"), DbType.String, _feedback.EmployeeEmail);
            _database.AddInParameter(_command, ParameterName(_database, "FED_TITLE"), DbType.String, _feedback.Title);
            _database.AddInParameter(_command, ParameterName(_database, "FED_DESC"), DbType.String, _feedback.Comments);

            return _database.ExecuteNonQuery(_command);
        }

        public int Update(IEnvelope _envelope)
        {
            // _dateto ends up holding DateTime.MinValue, parsed from its text form. A schema Date
            // equal to it means "no date" and clears FED_DATE.
            DateTime _dateto;
            _dateto = new DateTime();
            _dateto = Convert.ToDateTime("1/1/0001 12:00:00 AM");

            Database _database = DatabaseFactory.CreateDatabase();

            FeedbackSchema _Feedback = (FeedbackSchema)_envelope.GetMaster();

            string _sql = "UPDATE SETUP_FEEDBACK SET ";

            _sql += " FED_TITLE	 = " + ParameterName(_database, "FED_TITLE") + ",";
            _sql += " FED_DESC	 = " + ParameterName(_database, "FED_DESC") + ",";
            _sql += " EMP_ID	 = " + ParameterName(_database, "EMP_ID") + ",";
            _sql += " EMP_EMAIL	 = " + ParameterName(_database, "EMP_EMAIL") + ",";
            // Any other Date value is not written as given; the column is set to the server's
            // current time instead.
            if (_Feedback.Date == _dateto)
            {
                _sql += " FED_DATE	 = NULL ,";
            }
            else if (_database.DbProviderFactory.ToString().Contains("OracleClient") == true)
            {
                _sql += " FED_DATE	 = SYSdate,";
            }
            else if (_database.DbProviderFactory.ToString().Contains("SqlClient") == true)
            {
                _sql += " FED_DATE	 = GetDate(),";
            }

            // Removes the comma left by the last SET item so that the WHERE clause follows
            // directly. For example, "FED_DATE = GetDate()," becomes "FED_DATE = GetDate()".
            _sql = _sql.TrimEnd(',');
            // The row is matched by FED_ID alone, so EMP_ID and EMP_EMAIL are overwritten rather
            // than used as a filter.
            _sql += " Where FED_ID = " + ParameterName(_database, "FED_ID");

            DbCommand _command = _database.GetSqlStringCommand(_sql);
            _database.AddInParameter(_command, ParameterName(_database, "FED_TITLE"), DbType.String, _Feedback.Title);
            _database.AddInParameter(_command, ParameterName(_database, "FED_DESC"), DbType.String, _Feedback.Comments);
            _database.AddInParameter(_command, ParameterName(_database, "EMP_ID"), DbType.String, _Feedback.EmployeeID);
            _database.AddInParameter(_command, ParameterName(_database, "EMP_EMAIL"), DbType.String, _Feedback.EmployeeEmail);
            _database.AddInParameter(_command, ParameterName(_database, "FED_ID"), DbType.String, _Feedback.ID);

            return _database.ExecuteNonQuery(_command);
        }

        /// <summary>
        /// UpdateReplayTag
        /// </summary>
        /// <param name="_fedid"></param>
        /// <param name="_empid"></param>
        /// <returns>number of rows affected</returns>
        public int UpdateReplayTag(string _fedid, string _empid)
        {
            Database _database = DatabaseFactory.CreateDatabase();

            // Both the feedback ID and the employee ID must match. A mismatched pair updates
            // nothing, and the method returns 0.
            string _sql = @"UPDATE SETUP_FEEDBACK SET 
                            FED_REPLY =1 WHERE FED_ID=" + ParameterName(_database, "FED_ID") + " AND EMP_ID=" + ParameterName(_database, "EMP_ID") + " ";

            DbCommand _command = _database.GetSqlStringCommand(_sql);
            _database.AddInParameter(_command, ParameterName(_database, "FED_ID"), DbType.String, _fedid);
            _database.AddInParameter(_command, ParameterName(_database, "EMP_ID"), DbType.String, _empid);

            return _database.ExecuteNonQuery(_command);


        }

        public int Delete(IEnvelope _envelope)
        {
            FeedbackSchema _feedback = (FeedbackSchema)_envelope.GetMaster();
            Microsoft.Practices.EnterpriseLibrary.Data.Database _database = DatabaseFactory.CreateDatabase();

            // Removes the row only when both EMP_ID and FED_ID match the schema. Otherwise nothing
            // is deleted and the method returns 0.
            DbCommand _command = _database.GetSqlStringCommand(@"DELETE FROM SETUP_FEEDBACK
             WHERE EMP_ID = " + ParameterName(_database, "EMP_ID") + " AND FED_ID	=" + ParameterName(_database, "FED_ID"));
            _database.AddInParameter(_command, ParameterName(_database, "EMP_ID"), DbType.String, _feedback.EmployeeID);
            _database.AddInParameter(_command, ParameterName(_database, "FED_ID"), DbType.String, _feedback.ID);

            return _database.ExecuteNonQuery(_command);
        }

        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            string _id;

            // The master here must be a plain string holding an employee ID. The query returns all
            // of that employee's feedback rows, which may be none or many.
            _id = (string)_envelope.GetMaster();

            Microsoft.Practices.EnterpriseLibrary.Data.Database _database = DatabaseFactory.CreateDatabase();

            DbCommand _command = _database.GetSqlStringCommand(@"SELECT * FROM SETUP_FEEDBACK
             WHERE EMP_ID = " + ParameterName(_database, "EMP_ID"));
            _database.AddInParameter(_command, ParameterName(_database, "EMP_ID"), DbType.String, _id.ToString());

            DataSet _dt = _database.ExecuteDataSet(_command);

            IEnvelope _ret;

            _ret = new Envelope();

            _ret.SetMaster(_dt);

            return _ret;
        }

        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database _database = DatabaseFactory.CreateDatabase();


            // Returns every row, sorted by FED_TITLE in ascending order.
            DataSet _dt = _database.ExecuteDataSet(System.Data.CommandType.Text, @"SELECT * FROM SETUP_FEEDBACK
            ORDER BY FED_TITLE	 ASC");

            IEnvelope _ret;

            _ret = new Envelope();

            _ret.SetMaster(_dt);

            return _ret;
        }
        /// <summary>
        /// SelectAllFeedBack
        /// </summary>
        public IEnvelope SelectAllFeedBack()
        {
            // Joins each feedback row to its employee, and the inner join leaves out feedback
            // whose EMP_ID has no SETUP_EMPLOYEE row. The expression that
            // GlobalVariableClass.CancatenateString builds over code, first name and last name is
            // aliased EMP_FIRSTNAME, so that column carries the combined text. Newest feedback
            // comes first.
            string _strSql = @"SELECT FED.FED_REPLY,FED.FED_DATE,FED.FED_TITLE,FED.FED_DESC,FED.EMP_EMAIL,FED.FED_ID,FED.EMP_ID, " + GlobalVariableClass.CancatenateString("EMP.EMP_CODE", "EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME") + @" AS EMP_FIRSTNAME,EMP.EMP_LASTNAME FROM SETUP_FEEDBACK FED
                            INNER JOIN SETUP_EMPLOYEE EMP ON FED.EMP_ID=EMP.EMP_ID
                            ORDER BY FED_DATE desc";


            Database _database = DatabaseFactory.CreateDatabase();


            DataSet _dt = _database.ExecuteDataSet(System.Data.CommandType.Text, _strSql);

            IEnvelope _ret;
            _ret = new Envelope();

            _ret.SetMaster(_dt);

            return _ret;


        }

        /// <summary>
        /// SelectFeedBackByCriteria
        /// </summary>
        /// <param name="_envelope"></param>
        public IEnvelope SelectFeedBackByCriteria(IEnvelope _envelope)
        {

            // The master is a SQL fragment placed as is between the join condition and ORDER BY.
            // It must be empty or fit after the ON clause, such as a WHERE filter written for the
            // current provider.
            string _sql1 = (string)_envelope.GetMaster();

            string _strSql = @"SELECT FED.FED_REPLY,FED.FED_DATE,FED.FED_TITLE,FED.FED_DESC,FED.EMP_EMAIL,FED.FED_ID,FED.EMP_ID, " + GlobalVariableClass.CancatenateString("EMP.EMP_CODE", "EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME") + @" AS EMP_FIRSTNAME,EMP.EMP_LASTNAME FROM SETUP_FEEDBACK FED
                            INNER JOIN SETUP_EMPLOYEE EMP ON FED.EMP_ID=EMP.EMP_ID  " + _sql1 + @"
                            ORDER BY FED_DATE desc";


            Database _database = DatabaseFactory.CreateDatabase();


            DataSet _dt = _database.ExecuteDataSet(System.Data.CommandType.Text, _strSql);

            IEnvelope _ret;
            _ret = new Envelope();

            _ret.SetMaster(_dt);

            return _ret;

        }

        #endregion





    }
}
