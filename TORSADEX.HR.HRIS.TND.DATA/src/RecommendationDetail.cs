/*
 * Reads and writes rows of TND_RECOMMENDATION_DETAIL, each keyed by a recommendation ID and a
 * sequence number and holding an employee value, a calendar value and the current company ID. Each
 * method opens the default Enterprise Library database, builds a text SQL statement, and returns
 * either the affected row count or a DataSet wrapped as the master of a new Envelope. The write
 * methods expect the envelope master to be a RecommendationDetailSchema, while SelectByID expects
 * a boxed int. SelectMaxSeqNo reports the highest sequence number stored for a recommendation.
 */
using System;
using TORSADEX.HR.HRIS.TND.CORE;
using TORSADEX.HR.HRIS.CORE;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace TORSADEX.HR.HRIS.TND.DATA
{
    class RecommendationDetail : IDBRecommendationDetail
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
            // CreateDatabase with no name returns the default database configured in the
            // application's Enterprise Library settings.
            Database _database = DatabaseFactory.CreateDatabase();
            RecommendationDetailSchema objRecmdetDetail = (RecommendationDetailSchema)_envelope.GetMaster();

            // The two IDs go straight into the SQL text, while employee and calendar become
            // placeholders whose provider prefix BuildParameterName supplies; the five values must
            // follow the five column names in order.
            string strSQLInsert = "INSERT INTO TND_RECOMMENDATION_DETAIL(RCOM_ID, SEQ_NO,EMP_ID,TCC_ID,CPY_ID)VALUES(";
            strSQLInsert += " " + objRecmdetDetail.RecommendationID + ", ";
            strSQLInsert += " " + objRecmdetDetail.SeqNO + ", ";
            strSQLInsert += " " + _database.BuildParameterName("EmployeeID") + ", ";
            strSQLInsert += " " + _database.BuildParameterName("CalendarID") + ", ";
            strSQLInsert += Utilities.GetCurrentCompanyID() + ")";

            DbCommand command = _database.GetSqlStringCommand(strSQLInsert);
            // These bare names must match the names given to BuildParameterName above, or the
            // command fails for a missing parameter.
            _database.AddInParameter(command, "EmployeeID", DbType.String, objRecmdetDetail.EmployeeID);
            _database.AddInParameter(command, "CalendarID", DbType.String, objRecmdetDetail.CalendarID);

            return _database.ExecuteNonQuery(command);
                       
        }
         

        /// <summary>
        /// Finds one row by the RecommendationID and SeqNO pair and rewrites only its calendar and
        /// employee; it returns 0 if no row matches.
        /// </summary>
        public int Update(IEnvelope _envelope)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            RecommendationDetailSchema objRecmDetail = (RecommendationDetailSchema)_envelope.GetMaster();

            string strSQLUPDATE = "UPDATE TND_RECOMMENDATION_DETAIL SET ";
            strSQLUPDATE += " TCC_ID = " + _database.BuildParameterName("CalendarID") + ",";
            strSQLUPDATE += " EMP_ID = " + _database.BuildParameterName("EmployeeID");
            strSQLUPDATE += " WHERE RCOM_ID = '" + objRecmDetail.RecommendationID + "' AND SEQ_NO=" + objRecmDetail.SeqNO;

            DbCommand command = _database.GetSqlStringCommand(strSQLUPDATE);
            _database.AddInParameter(command, "CalendarID", DbType.String, objRecmDetail.CalendarID);
            _database.AddInParameter(command, "EmployeeID", DbType.String, objRecmDetail.EmployeeID);

            return _database.ExecuteNonQuery(command);
        }

        /// <summary>
        /// Only RecommendationID is read, so every detail row of that recommendation is removed,
        /// whatever its sequence number.
        /// </summary>
        public int Delete(IEnvelope _envelope)
        {
            RecommendationDetailSchema objSchema = (RecommendationDetailSchema)_envelope.GetMaster();
            Database db = DatabaseFactory.CreateDatabase();

            return db.ExecuteNonQuery(CommandType.Text, "DELETE FROM TND_RECOMMENDATION_DETAIL WHERE RCOM_ID = '" + objSchema.RecommendationID+ "'");
        }

        /// <summary>
        /// The master here is a boxed int recommendation ID, so any other type makes the cast throw
        /// InvalidCastException.
        /// </summary>
        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            int id = (int)_envelope.GetMaster();
            Database _database = DatabaseFactory.CreateDatabase();
            DataSet _set = _database.ExecuteDataSet(CommandType.Text, "SELECT * FROM TND_RECOMMENDATION_DETAIL WHERE RCOM_ID = " + id.ToString());
            IEnvelope _result = new Envelope();
            _result.SetMaster(_set);
            return _result;
        }

        /// <summary>
        /// The status argument is not used, and every row is returned regardless of CPY_ID.
        /// </summary>
        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database _database = DatabaseFactory.CreateDatabase();

            DataSet _set = _database.ExecuteDataSet(CommandType.Text, "SELECT * FROM TND_RECOMMENDATION_DETAIL");
            IEnvelope _result = new Envelope();
            _result.SetMaster(_set);
            return _result;
        }

        /// <summary>
        /// MAX over no rows yields NULL, which comes back as DBNull and maps to 0; rows with SEQ_NO
        /// 1, 2 and 5 give 5.
        /// </summary>
        public int SelectMaxSeqNo(int _recomId)
        {
            Database _database = DatabaseFactory.CreateDatabase();

            string strQuerySelct = "SELECT MAX(SEQ_NO)  SEQ_NO FROM TND_RECOMMENDATION_DETAIL WHERE RCOM_ID=" + _recomId;
            object _result = _database.ExecuteScalar(CommandType.Text, strQuerySelct);

            if (_result != DBNull.Value) { return Convert.ToInt32(_result); }
            else
                return 0;
        }

        /// <summary>
        /// Deletes rows that match the recommendation, employee and calendar together; if the same
        /// pair was stored twice, all copies go and the count reflects that.
        /// </summary>
        public int DeleteNewAddedRecommendation(int _rcomId, string _tccId, string _empId)
        {
            Database _database = DatabaseFactory.CreateDatabase();

            // The verbatim string keeps a line break and indentation inside the SQL, which the
            // database reads as plain whitespace.
            string strQueryDelete = @"DELETE FROM TND_RECOMMENDATION_DETAIL WHERE RCOM_ID =" + _rcomId + @"
            AND EMP_ID=" + _database.BuildParameterName("EmpId") + " AND TCC_ID=" + _database.BuildParameterName("TccId");

            DbCommand command = _database.GetSqlStringCommand(strQueryDelete);
            _database.AddInParameter(command, "EmpId", DbType.String, _empId);
            _database.AddInParameter(command, "TccId", DbType.String, _tccId);
            return _database.ExecuteNonQuery(command);
        }
    }
}
