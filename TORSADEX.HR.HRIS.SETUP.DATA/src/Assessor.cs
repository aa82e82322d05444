/*
 * Reads and writes rows of SETUP_ASSESSOR through the Enterprise Library data block, building each
 * SQL statement as text from the envelope's master object. Create and Update take an
 * AssessorSchema from the envelope. Delete and SelectByID take the ID string, and both select
 * methods return a DataSet as the master of a new Envelope. Each method opens its own default
 * Database, so the class keeps no state between calls; Activate and Deactivate throw
 * NotSupportedException.
 */
namespace TORSADEX.HR.HRIS.SETUP.DATA
{
    using System;
    using System.Data;
    using TORSADEX.HR.HRIS.CORE;
    using TORSADEX.HR.HRIS.SETUP.CORE;
    using Microsoft.Practices.EnterpriseLibrary.Data;

    internal class Assessor : IDBAssessor
    {
        #region ICRUDOperations Members

        public int Activate(IEnvelope _envelope)
        {
            throw new System.NotSupportedException();
        }

        public int Deactivate(IEnvelope _envelope)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// The INSERT has no column list, so the values must match the table's column order: ID,
        /// code, title, then the current company ID, which is appended without quotes. Code and
        /// title have each single quote doubled, so a title like O'Neil is stored as written. A
        /// null code or title throws NullReferenceException before any database call.
        /// </summary>
        public int Create(IEnvelope _envelope)
        {
            AssessorSchema mObject = (AssessorSchema) _envelope.GetMaster();
            string strQuery = "INSERT INTO SETUP_ASSESSOR VALUES (";
            strQuery = strQuery + " '" + Quote(mObject.AssessorID) + "',";
            strQuery = strQuery + " '" + mObject.AssessorCode.Replace("'", "''") + "',";
            strQuery = strQuery + " '" + mObject.AssessorTitle.Replace("'", "''") + "'," + Utilities.GetCurrentCompanyID() + ")";

            Database db = DatabaseFactory.CreateDatabase();
            return db.ExecuteNonQuery(CommandType.Text, strQuery);
        }

        /// <summary>
        /// Only code and title change: the ID selects the row and the company column keeps its
        /// value. The result is the affected row count, which is 0 when no row has that ID.
        /// </summary>
        public int Update(IEnvelope _envelope)
        {
            AssessorSchema _schema = (AssessorSchema) _envelope.GetMaster();
            string strQuery = "UPDATE SETUP_ASSESSOR SET ";
            strQuery = strQuery + " ASR_CODE = '" + _schema.AssessorCode.Replace("'", "''") + "',";
            strQuery = strQuery + " ASR_TITLE = '" + _schema.AssessorTitle.Replace("'", "''") + "'";
            strQuery = strQuery + " WHERE ASR_ID = '" + Quote(_schema.AssessorID) + "'";

            Database db = DatabaseFactory.CreateDatabase();
            return db.ExecuteNonQuery(CommandType.Text, strQuery);
        }

        public int Delete(IEnvelope _envelope)
        {
            // The envelope's master must be the ID string here, not an AssessorSchema; any other
            // type fails this cast.
            string _objectid = (string) _envelope.GetMaster();
            Database db = DatabaseFactory.CreateDatabase();
            return db.ExecuteNonQuery(CommandType.Text, "DELETE FROM SETUP_ASSESSOR WHERE ASR_ID = '" + _objectid.ToString().Replace("'", "''") + "'");
        }

        /// <summary>
        /// Returns the rows matching the ID, none if it is absent, inside a DataSet set as the new
        /// envelope's master.
        /// </summary>
        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            string _objectid = (string) _envelope.GetMaster();
            Database db = DatabaseFactory.CreateDatabase();
            DataSet dsReader = db.ExecuteDataSet(CommandType.Text, "SELECT * FROM SETUP_ASSESSOR WHERE ASR_ID = '" + _objectid.ToString().Replace("'", "''") + "'");
            IEnvelope _retValues = new Envelope();
            _retValues.SetMaster(dsReader);
            return _retValues;
        }

        /// <summary>
        /// Every row of SETUP_ASSESSOR is returned, in no guaranteed order because the query has no
        /// ORDER BY.
        /// </summary>
        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database db = DatabaseFactory.CreateDatabase();
            DataSet dsReader = db.ExecuteDataSet(CommandType.Text, "SELECT * FROM SETUP_ASSESSOR");
            IEnvelope _retValues = new Envelope();
            _retValues.SetMaster(dsReader);
            return _retValues;
        }

        #endregion

        /// <summary>
        /// Turns any value into text and doubles each single quote so it stays inside a SQL string
        /// literal; for example, AB'1 becomes AB''1.
        /// </summary>
        private static string Quote(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }
    }
}
