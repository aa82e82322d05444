/*
 * Keeps the action trail of a recommendation in TND_RECOMMENDATION_HISTORY, one row per step
 * recording who acted, when, with what comment and which action, keyed by recommendation ID and
 * sequence number and tagged with the current company ID. Each method opens the default Enterprise
 * Library database, builds a text SQL statement, and returns a row count, a number, or a DataSet
 * set as the master of a new Envelope. Writes take a RecommendationHistorySchema as master,
 * SelectByID a boxed int. SelectMaxRecommendationHistoryID gives the highest sequence number
 * stored for a recommendation, or 0 when none exists.
 */
using System;
using System.Linq;
using System.Text;
using TORSADEX.HR.HRIS.TND.CORE;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.TND.DATA
{
    class RecommendationHistory : IDBRecommendationHistory
    {

        /// <summary>
        /// Activate and Deactivate both throw NotSupportedException.
        /// </summary>
        public int Activate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        public int Deactivate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        public int Create(IEnvelope _envelope)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            // A master of any other type makes this cast throw InvalidCastException before the
            // database is touched.
            RecommendationHistorySchema objRecommendationHistory = (RecommendationHistorySchema)_envelope.GetMaster();
            StringBuilder sbSQLInsert = new StringBuilder();
            
            sbSQLInsert.Append("INSERT INTO TND_RECOMMENDATION_HISTORY(RCOM_ID,SEQ_NO,RCOM_ACTION_BY,RCOM_ACTION_DATE,RCOM_COMMENTS,RCOM_ACTION,CPY_ID) VALUES (");
            sbSQLInsert.Append(" " + objRecommendationHistory.RecommendationID + ",");
            sbSQLInsert.Append(" " + objRecommendationHistory.SeqNO + ",");
            sbSQLInsert.Append(" " + _database.BuildParameterName("ActionBy") + ",");
            // The action date is not a command parameter; it goes into the SQL as the text
            // GlobalVariableClass.SetDateFormat returns, and that method is also handed the
            // database object.
            sbSQLInsert.Append(" " + GlobalVariableClass.SetDateFormat(objRecommendationHistory.ActionDate, _database) + ",");
            sbSQLInsert.Append(" " + _database.BuildParameterName("Comments") + ",");
            sbSQLInsert.Append(" " + _database.BuildParameterName("Action") + ",");
            // The company ID closes the VALUES list, so the seven values line up with the seven
            // columns named above.
            sbSQLInsert.Append(Utilities.GetCurrentCompanyID() + ")");

            DbCommand command = _database.GetSqlStringCommand(sbSQLInsert.ToString());
            // Each name here must match its BuildParameterName call exactly, or execution fails
            // for a missing parameter.
            _database.AddInParameter(command, "ActionBy", DbType.String, objRecommendationHistory.ActionBy);
            _database.AddInParameter(command, "Comments", DbType.String, objRecommendationHistory.Comments);
            _database.AddInParameter(command, "Action", DbType.String, objRecommendationHistory.Action);

            return _database.ExecuteNonQuery(command);
        }

        /// <summary>
        /// Rewrites actor, date, comments and action of the single row found by RecommendationID
        /// and SeqNO; the key and CPY_ID stay unchanged, and 0 comes back when nothing matches.
        /// </summary>
        public int Update(IEnvelope _envelope)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            RecommendationHistorySchema objRecommendationHistory = (RecommendationHistorySchema)_envelope.GetMaster();

            StringBuilder sbSQLUPDATE = new StringBuilder();
            sbSQLUPDATE.Append("UPDATE TND_RECOMMENDATION_HISTORY SET ");
            sbSQLUPDATE.Append(" RCOM_ACTION_BY = " + _database.BuildParameterName("ActionBy") + ",");
            // The date is formatted into the text the same way as in Create, so both methods store
            // it in one format.
            sbSQLUPDATE.Append(" RCOM_ACTION_DATE = " + GlobalVariableClass.SetDateFormat(objRecommendationHistory.ActionDate, _database) + ", ");
            sbSQLUPDATE.Append(" RCOM_COMMENTS = " + _database.BuildParameterName("Comments") + ",");
            sbSQLUPDATE.Append(" RCOM_ACTION = " + _database.BuildParameterName("Action"));
            sbSQLUPDATE.Append(" WHERE RCOM_ID =" + objRecommendationHistory.RecommendationID + " AND SEQ_NO=" + objRecommendationHistory.SeqNO);

            DbCommand command = _database.GetSqlStringCommand(sbSQLUPDATE.ToString());
            _database.AddInParameter(command, "ActionBy", DbType.String, objRecommendationHistory.ActionBy);
            _database.AddInParameter(command, "Comments", DbType.String, objRecommendationHistory.Comments);
            _database.AddInParameter(command, "Action", DbType.String, objRecommendationHistory.Action);

            return _database.ExecuteNonQuery(command);
        }

        /// <summary>
        /// Removes the whole history of the recommendation, every sequence number at once.
        /// </summary>
        public int Delete(IEnvelope _envelope)
        {
            RecommendationHistorySchema objSchema = (RecommendationHistorySchema)_envelope.GetMaster();
            Database db = DatabaseFactory.CreateDatabase();

            return db.ExecuteNonQuery(CommandType.Text, "DELETE FROM TND_RECOMMENDATION_HISTORY WHERE RCOM_ID = " + objSchema.RecommendationID);
        }

        /// <summary>
        /// The master must be a boxed int, and all history rows of that recommendation come back in
        /// one DataSet.
        /// </summary>
        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            int intRecomID = (int)_envelope.GetMaster();

            string strQuerySelect = "SELECT * FROM TND_RECOMMENDATION_HISTORY WHERE RCOM_ID =" + intRecomID;

            Database _database = DatabaseFactory.CreateDatabase();
            DataSet _set = _database.ExecuteDataSet(CommandType.Text, strQuerySelect);
            IEnvelope _result = new Envelope();
            _result.SetMaster(_set);
            return _result;
        }

        /// <summary>
        /// The status argument is not used; the query returns every row regardless of CPY_ID.
        /// </summary>
        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database _database = DatabaseFactory.CreateDatabase();

            string strQuerySelect = "SELECT * FROM TND_RECOMMENDATION_HISTORY";

            DataSet _set = _database.ExecuteDataSet(CommandType.Text, strQuerySelect);
            IEnvelope _result = new Envelope();
            _result.SetMaster(_set);
            return _result;
        }

        /// <summary>
        /// Returns the highest SEQ_NO among the history rows of the recommendation; for sequence
        /// numbers 1, 2 and 3 it returns 3.
        /// </summary>
        public int SelectMaxRecommendationHistoryID(int _recomID)
        {
            Database _database = DatabaseFactory.CreateDatabase();

            string strQuerySelct = "SELECT MAX(SEQ_NO) SEQ_NO FROM TND_RECOMMENDATION_HISTORY WHERE RCOM_ID=" + _recomID;
            object _result = _database.ExecuteScalar(CommandType.Text, strQuerySelct);

            // With no rows MAX yields NULL, seen here as DBNull, so the method returns 0;
            // Convert.ToInt32 accepts whichever numeric type the provider reports for MAX.
            if (_result != DBNull.Value) { return Convert.ToInt32(_result); }
            else
                return 0;
        }
    }
}
