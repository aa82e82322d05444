/*
 * Stores the action history lines of a recruitment request in RECT_REQUEST2, where a row is
 * identified by REQ_ID together with REQ_SEQUENCE. Create, Update and Delete take a
 * RequestDetailSchema from the envelope's detail slot, while SelectByID takes a string key from
 * the master slot. Each call creates a Database from the default configuration and runs inline
 * SQL. Create asks SelecttMaxSequenceNumber for the next sequence of the parent request before
 * inserting, so the lookup and the insert run as two separate statements.
 */
using System;
using System.Linq;
using System.Text;
using TORSADEX.HR.HRIS.CORE;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;


namespace TORSADEX.HR.HRIS.RECRUITMENT.DATA
{
    partial class RequestDetail:IDBRequestDetail
    {
        /// <summary>
        /// Always throws NotSupportedException.
        /// </summary>
        public int Activate(IEnvelope _envelope)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Always throws NotSupportedException, just like Activate.
        /// </summary>
        public int Deactivate(IEnvelope _envelope)
        {
            throw new System.NotSupportedException();
        }

        #region DBRequestDetail Interface Implementation
        public int Create(IEnvelope _envelope)
        {
            // The schema is read with GetDetail, not GetMaster, so the caller must place it in the
            // envelope's detail slot.
            RequestDetailSchema detail = (RequestDetailSchema)_envelope.GetDetail();
            Database db = DatabaseFactory.CreateDatabase();
            StringBuilder detailQuery = new StringBuilder();

            // With no column list, values follow the table's column order: request ID, then
            // sequence, and the current company ID last.
            detailQuery.Append("INSERT INTO RECT_REQUEST2 VALUES (");
            detailQuery.Append(detail.RequestID + ",");
            // For a request with no lines yet the helper returns 0, so the first line gets
            // sequence 1.
            detailQuery.Append((SelecttMaxSequenceNumber(detail.RequestID) + 1) + ",");
            // RequestActionBy, RequestComments and RequestSubmitTo must not be null, because
            // Replace is called on each of them to double single quotes.
            detailQuery.Append(" '" + detail.RequestActionBy.Replace("'", "''") + "',");
            // The date text comes from GlobalVariableClass.SetDateFormat with this db and is
            // appended without surrounding quotes.
            detailQuery.Append(" " + GlobalVariableClass.SetDateFormat(detail.RequestActionDateTime, db) + ",");
            detailQuery.Append(" '" + detail.RequestComments.Replace("'", "''") + "',");
            detailQuery.Append(" '" + detail.RequestSubmitTo .Replace("'", "''")+ "',");
            detailQuery.Append(detail.RequestAction + ",");
            detailQuery.Append(Utilities.GetCurrentCompanyID() + ")");


            return db.ExecuteNonQuery(CommandType.Text, detailQuery.ToString());
        }

        public int Update(IEnvelope _envelope)
        {
            Database db = DatabaseFactory.CreateDatabase();

            RequestDetailSchema detail = (RequestDetailSchema)_envelope.GetDetail();
            StringBuilder detailQuery = new StringBuilder();

            detailQuery.Append("UPDATE RECT_REQUEST2 SET ");
            // REQ_SEQUENCE is set to the same value the WHERE clause matches, so a line's sequence
            // never changes. Only the row with this REQ_ID and sequence is updated.
            detailQuery.Append(" REQ_SEQUENCE = " + detail.RequestSequence + ",");
            detailQuery.Append(" REQ_ACTION_BY = '" + detail.RequestActionBy.Replace("'", "''") + "', ");
            detailQuery.Append(" REQ_ACTION_DATETIME =  " + GlobalVariableClass.SetDateFormat(detail.RequestActionDateTime, db) + ",");
            detailQuery.Append(" REQ_COMMENTS = '" + detail.RequestComments.Replace("'", "''") + "',");
            detailQuery.Append(" REQ_SUBMIT_TO = '" + detail.RequestSubmitTo .Replace("'", "''")+ "',");
            detailQuery.Append(" REQ_ACTION = " + detail.RequestAction);
            detailQuery.Append (" WHERE REQ_ID = " + detail.RequestID + " AND REQ_SEQUENCE = " + detail.RequestSequence);

            return db.ExecuteNonQuery(CommandType.Text, detailQuery.ToString());
        }


        public int Delete(IEnvelope _envelope)
        {
            RequestDetailSchema detail = (RequestDetailSchema)_envelope.GetDetail();
            Database db = DatabaseFactory.CreateDatabase();

            // Removes every line of the request, not just one sequence, so RequestSequence in the
            // schema plays no part here.
            return db.ExecuteNonQuery(CommandType.Text, "DELETE FROM RECT_REQUEST2 WHERE REQ_ID = " + detail.RequestID.ToString());
        }

        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            string key = (string)_envelope.GetMaster();
            Database db = DatabaseFactory.CreateDatabase();

            // The key is compared as a quoted string literal with its quotes doubled, unlike the
            // unquoted numeric REQ_ID used by the write methods. The master must hold a string, or
            // the cast above throws.
            DataSet ds = db.ExecuteDataSet(CommandType.Text, "SELECT * FROM RECT_REQUEST2 WHERE REQ_ID = '" + key.ToString().Replace("'", "''") + "'");

            IEnvelope execEnv = new Envelope();
            execEnv.SetMaster(ds);
            return execEnv;
        }

        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database db = DatabaseFactory.CreateDatabase();

            DataSet ds = db.ExecuteDataSet(CommandType.Text, "SELECT * FROM RECT_REQUEST2");

            IEnvelope execEnv = new Envelope();
            execEnv.SetMaster(ds);
            return execEnv;
        }

        #endregion

        #region Private Methods

        private int SelecttMaxSequenceNumber(int parentId)
        {
            Database db = DatabaseFactory.CreateDatabase();

            object maxSequence = db.ExecuteScalar(CommandType.Text, "SELECT MAX(REQ_SEQUENCE)+1 AS MAXSEQUENCE FROM RECT_REQUEST2 WHERE RECT_REQUEST2.REQ_ID =" + parentId.ToString());

            // MAX over no rows gives NULL, which arrives as DBNull.Value and maps to 0. Otherwise
            // the query's value is converted to int.
            if (maxSequence != System.DBNull.Value)
                return Convert.ToInt32(maxSequence);
            else
                return 0;
        }

        #endregion
     
    }
}
