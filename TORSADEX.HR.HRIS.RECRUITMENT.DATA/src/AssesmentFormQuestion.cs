/*
 * Stores and reads assessment-form questions in the RECT_ASF_QUESTIONS table through Enterprise
 * Library's Database, building each SQL statement as text. Writes take an
 * AssesmentFormQuestionSchema from the envelope's master, and each call gets its own Database from
 * DatabaseFactory.CreateDatabase(). Reads look at the provider factory's type name to pick SQL
 * Server or Oracle syntax, and they return a DataSet wrapped as the master of a new Envelope. A
 * question is keyed by the pair ASF_ID and ASF_SEQ_NO, and reads join these into one CKEY column.
 */
using System;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;
using System.Collections.Generic;

namespace TORSADEX.HR.HRIS.RECRUITMENT.DATA
{
    class AssesmentFormQuestion: IDBAssesmentFormQuestion
    {
        # region ICRUDOperations

        /// <summary>
        /// Question records carry no active flag here, so any call to this method throws
        /// NotSupportedException.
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
        /// Doubles each single quote so the value stays inside its quoted SQL literal, so O'Neil
        /// becomes O''Neil, and a null input returns null.
        /// </summary>
        private static String EscapeSql(String value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        public int Create(IEnvelope _envelope)
        {
            // Casting the master throws InvalidCastException unless the envelope holds an
            // AssesmentFormQuestionSchema.
            AssesmentFormQuestionSchema question = (AssesmentFormQuestionSchema)_envelope.GetMaster();

            // With no column list, the values must follow the table's column order: form ID,
            // sequence number, section, text, rating limit, required rating, company ID.
            String _sqlString = "INSERT INTO RECT_ASF_QUESTIONS VALUES (";

            _sqlString = _sqlString + " '" + EscapeSql(question.AssesmentFormID) + "',";
            _sqlString = _sqlString + " " + question.QuestionSequenceNo + ",";
            // QuestionSection and QuestionText must not be null, because Replace is called on them
            // directly and would throw NullReferenceException.
            _sqlString = _sqlString + " '" + question.QuestionSection.Replace("'", "''") + "',";
            _sqlString = _sqlString + " '" + question.QuestionText.Replace("'", "''") + "',";
            _sqlString = _sqlString + " " + question.QuestionRatingUpto + ",";
            _sqlString = _sqlString + " " + question.QuestionRequiredRating + ",";
            // The company ID is added to the statement without quotes, so it goes in as a numeric
            // or bare value.
            _sqlString = _sqlString + Utilities.GetCurrentCompanyID() + ")";


            Database _oramDB = DatabaseFactory.CreateDatabase();

            return _oramDB.ExecuteNonQuery(System.Data.CommandType.Text, _sqlString);
        }

        /// <summary>
        /// Rewrites the section, text and both ratings of one question, found by its form ID and
        /// sequence number, and returns the number of rows affected.
        /// </summary>
        public int Update(IEnvelope _envelope)
        {
            AssesmentFormQuestionSchema question = (AssesmentFormQuestionSchema)_envelope.GetMaster();

            String _sqlString = "UPDATE RECT_ASF_QUESTIONS SET ";

            _sqlString = _sqlString + " ASF_SECTION     ='" + question.QuestionSection.Replace("'", "''") + "',";
            _sqlString = _sqlString + " ASF_QUESTION    ='" + question.QuestionText.Replace("'", "''") + "',";
            _sqlString = _sqlString + " ASF_RATINGUPTO  = " + question.QuestionRatingUpto + ",";
            _sqlString = _sqlString + " ASF_REQRATING   = " + question.QuestionRequiredRating;
            _sqlString = _sqlString + " WHERE ASF_ID = '" + EscapeSql(question.AssesmentFormID.ToString()) + "' AND ASF_SEQ_NO = '" + question.QuestionSequenceNo.ToString() + "'";


            Database _oramDB = DatabaseFactory.CreateDatabase();

            return _oramDB.ExecuteNonQuery(System.Data.CommandType.Text, _sqlString);
        }

        public int Delete(IEnvelope _envelope)
        {
            // Stays 0 when the detail list is empty or when its first item is not a question
            // schema.
            int _returnValue = 0;
            List<Object> itemList = (List<Object>)_envelope.GetDetail();

            Database _oramDB = DatabaseFactory.CreateDatabase();
            // With no detail list, only the master question is deleted; otherwise every question
            // in the list is deleted one at a time.
            if (itemList == null)
            {
                AssesmentFormQuestionSchema _question = (AssesmentFormQuestionSchema)_envelope.GetMaster();
                Database _database = DatabaseFactory.CreateDatabase();
                _returnValue = _oramDB.ExecuteNonQuery(CommandType.Text, "DELETE FROM RECT_ASF_QUESTIONS WHERE ASF_ID = '" + EscapeSql(_question.AssesmentFormID) + "' AND ASF_SEQ_NO=" + _question.QuestionSequenceNo + "");
            }
            else
            {
                foreach (Object item in itemList)
                {
                    // The loop stops at the first item that is not a question schema, so the items
                    // after it are never deleted.
                    if (item is AssesmentFormQuestionSchema)
                    {
                        AssesmentFormQuestionSchema _question = (AssesmentFormQuestionSchema)item;
                        String _sqlString = "DELETE FROM RECT_ASF_QUESTIONS";

                        _sqlString = _sqlString + " WHERE ASF_ID='" + EscapeSql(_question.AssesmentFormID) + "' AND  ASF_SEQ_NO =" + _question.QuestionSequenceNo;

                        // Each pass overwrites _returnValue, so the method returns only the last
                        // statement's count: three questions of one row each give 1, not 3.
                        _returnValue = _oramDB.ExecuteNonQuery(System.Data.CommandType.Text, _sqlString);
                    }
                    else
                    {
                        break;
                    }
                }
            }
            return _returnValue;
        }


        /// <summary>
        /// Deletes every question of the master's form, whatever its sequence number.
        /// </summary>
        public int DeleteByID(IEnvelope _envelope)
        {
            AssesmentFormQuestionSchema question = (AssesmentFormQuestionSchema)_envelope.GetMaster();

            Database _oramDB = DatabaseFactory.CreateDatabase();

            return _oramDB.ExecuteNonQuery(System.Data.CommandType.Text, "DELETE FROM RECT_ASF_QUESTIONS WHERE ASF_ID = '" + EscapeSql(question.AssesmentFormID) + "'");
        }

        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            // Unlike the other lookups, this one expects the envelope's master to be the form ID
            // string itself, not a schema.
            String _assesmentFormID = (String)_envelope.GetMaster();

            Database _database = DatabaseFactory.CreateDatabase();

            DataSet _ds;
            // The provider is chosen by matching text in the factory's type name, and a provider
            // that matches neither branch gets an empty DataSet with no tables.
            if (_database.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                // CKEY joins the form ID and sequence number, so form AF01 with sequence 3 gives
                // AF013. Because of this, different pairs can produce the same key, such as AF0
                // with 13.
                _ds = _database.ExecuteDataSet(System.Data.CommandType.Text,
                    "SELECT ASF_ID + CAST(ASF_SEQ_NO as VARCHAR(10)) AS CKEY, ASF_ID, ASF_SEQ_NO, ASF_SECTION, ASF_QUESTION, ASF_RATINGUPTO, ASF_REQRATING "
                    + "FROM RECT_ASF_QUESTIONS "
                    + "WHERE ASF_ID = '" + EscapeSql(_assesmentFormID) + "'");

            }
            else if (_database.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                _ds = _database.ExecuteDataSet(System.Data.CommandType.Text,
                    "SELECT CONCAT(ASF_ID, ASF_SEQ_NO) CKEY, ASF_ID, ASF_SEQ_NO, ASF_SECTION, ASF_QUESTION, ASF_RATINGUPTO, ASF_REQRATING "
                    + "FROM RECT_ASF_QUESTIONS "
                    + "WHERE ASF_ID = '" + EscapeSql(_assesmentFormID) + "'");
            }
            else
            {
                _ds = new DataSet();
            }

            IEnvelope _result = new Envelope();
            _result.SetMaster(_ds);
            return _result;
        }

        /// <summary>
        /// Returns the questions of all forms, sorted by question text, and the status argument
        /// does not filter the query.
        /// </summary>
        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database _database = DatabaseFactory.CreateDatabase();

            DataSet _ds;
            if (_database.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                _ds = _database.ExecuteDataSet(System.Data.CommandType.Text,
                  "SELECT ASF_ID + CAST(ASF_SEQ_NO as VARCHAR(10)) AS CKEY, ASF_ID, ASF_SEQ_NO, ASF_SECTION, ASF_QUESTION, ASF_RATINGUPTO, ASF_REQRATING "
                  + "FROM RECT_ASF_QUESTIONS "
                  + "ORDER BY ASF_QUESTION ASC");

            }
            else if (_database.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                _ds = _database.ExecuteDataSet(System.Data.CommandType.Text,
                 "SELECT CONCAT(ASF_ID, ASF_SEQ_NO) CKEY, ASF_ID, ASF_SEQ_NO, ASF_SECTION, ASF_QUESTION, ASF_RATINGUPTO, ASF_REQRATING "
                 + "FROM RECT_ASF_QUESTIONS "
                 + "ORDER BY ASF_QUESTION ASC");
            }
            else
            {
                _ds = new DataSet();
            }



            IEnvelope _result = new Envelope();
            _result.SetMaster(_ds);
            return _result;
        }

        public IEnvelope GetMaxSeqId()
        {
            Database _database = DatabaseFactory.CreateDatabase();

            // MAX runs over the whole table and not over one form, so a highest sequence of 7
            // returns 8, and an empty table returns NULL because MAX of no rows is NULL.
            DataSet _ds = _database.ExecuteDataSet(System.Data.CommandType.Text,
              "SELECT MAX(ASF_SEQ_NO) + 1 AS ASF_SEQ_NO FROM RECT_ASF_QUESTIONS");

            IEnvelope _result = new Envelope();
            _result.SetMaster(_ds);
            return _result;
        }

        #endregion

        #region IAssesmentFormQuestion Members

        /// <summary>
        /// Returns the same columns as SelectByID, but here the form ID comes from a schema in the
        /// master, and Oracle is checked before SQL Server.
        /// </summary>
        public IEnvelope SelectByAssessmentFormID(IEnvelope _envelope)
        {
            AssesmentFormQuestionSchema question = (AssesmentFormQuestionSchema)_envelope.GetMaster();

            Database _database = DatabaseFactory.CreateDatabase();
            DataSet _ds;
            if (_database.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                _ds = _database.ExecuteDataSet(System.Data.CommandType.Text,
                    "SELECT CONCAT(ASF_ID, ASF_SEQ_NO) CKEY, ASF_ID, ASF_SEQ_NO, ASF_SECTION, ASF_QUESTION, ASF_RATINGUPTO, ASF_REQRATING "
                    + "FROM RECT_ASF_QUESTIONS "
                    + "WHERE ASF_ID = '" + EscapeSql(question.AssesmentFormID) + "'");
            }
            else if (_database.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                _ds = _database.ExecuteDataSet(System.Data.CommandType.Text,
                    "SELECT ASF_ID + CAST(ASF_SEQ_NO as VARCHAR(10)) AS CKEY, ASF_ID, ASF_SEQ_NO, ASF_SECTION, ASF_QUESTION, ASF_RATINGUPTO, ASF_REQRATING "
                    + "FROM RECT_ASF_QUESTIONS "
                    + "WHERE ASF_ID = '" + EscapeSql(question.AssesmentFormID) + "'");
            }
            else
            {
                _ds = new DataSet();
            }

            IEnvelope _result = new Envelope();
            _result.SetMaster(_ds);
            return _result;
        }

        /// <summary>
        /// Adds each question's section title from SETUP_EVALUATIONSECTION, matching ASF_SECTION to
        /// SEV_ID. Because this is an inner join, questions whose section has no match are left
        /// out.
        /// </summary>
        public IEnvelope SelectQuestionWithSectionByAssessmentFormID(IEnvelope _envelope)
        {
            AssesmentFormQuestionSchema question = (AssesmentFormQuestionSchema)_envelope.GetMaster();

            Database _database = DatabaseFactory.CreateDatabase();
            DataSet _ds;
            if (_database.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                // On Oracle the sequence number is cast to VARCHAR2 before CONCAT, so the key has
                // the same form as in the SQL Server branch.
                _ds = _database.ExecuteDataSet(System.Data.CommandType.Text,
                    "SELECT CONCAT(ASF_ID ,CAST(ASF_SEQ_NO as VARCHAR2(10))) AS CKEY, ASF_ID, ASF_SEQ_NO, ASF_SECTION, ASF_QUESTION, ASF_RATINGUPTO, ASF_REQRATING, ES.SEV_TITLE "
                    + "FROM RECT_ASF_QUESTIONS AFQ INNER JOIN SETUP_EVALUATIONSECTION ES ON AFQ.ASF_SECTION = ES.SEV_ID "
                    + "WHERE ASF_ID = '" + EscapeSql(question.AssesmentFormID) + "'");
            }
            else if (_database.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                _ds = _database.ExecuteDataSet(System.Data.CommandType.Text,
                    "SELECT ASF_ID + CAST(ASF_SEQ_NO as VARCHAR(10)) AS CKEY, ASF_ID, ASF_SEQ_NO, ASF_SECTION, ASF_QUESTION, ASF_RATINGUPTO, ASF_REQRATING, ES.SEV_TITLE "
                    + "FROM RECT_ASF_QUESTIONS AFQ INNER JOIN SETUP_EVALUATIONSECTION ES ON AFQ.ASF_SECTION = ES.SEV_ID "
                    + "WHERE ASF_ID = '" + EscapeSql(question.AssesmentFormID) + "'");
            }
            else
            {
                _ds = new DataSet();
            }

            IEnvelope _result = new Envelope();
            _result.SetMaster(_ds);
            return _result;
        }

        #endregion
    }
}
