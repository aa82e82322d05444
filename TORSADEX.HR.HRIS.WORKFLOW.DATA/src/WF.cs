/*
 * Reads and writes workflow definition rows in SETUP_WF and related stage tables by building SQL
 * text and running it through an Enterprise Library Database from
 * DatabaseFactory.CreateDatabase(), which is fetched again on every call. Data goes in and out
 * wrapped in IEnvelope. Writes read a WFSchema from the envelope master, and every query returns
 * its DataSet as the master of a new Envelope. String values are embedded as quoted literals with
 * single quotes doubled, while numeric values are concatenated unquoted. No connection or field
 * state is kept between calls, so the methods can be called in any order.
 */
using System;
using TORSADEX.HR.HRIS.CORE;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Text;
using System.Globalization;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;

namespace TORSADEX.HR.HRIS.WORKFLOW.DATA
{
    class WF:IDBWF
    {
        /// <summary>
        /// Activate and Deactivate always throw NotSupportedException; the only way this class
        /// changes WF_STATUS is through Update.
        /// </summary>
        public int Activate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        public int Deactivate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        #region ICRUDOperations Members

        /// <summary>
        /// Inserts one SETUP_WF row built from the WFSchema master and returns the row count
        /// reported by ExecuteNonQuery.
        /// </summary>
        public int Create(IEnvelope _envelope) {

            WFSchema _schema = (WFSchema)_envelope.GetMaster();
            StringBuilder query = new StringBuilder();

            // The nine columns listed here must stay in the same order as the nine values appended
            // below.
            query.Append("INSERT INTO SETUP_WF (WF_ID, WF_TITLE, WF_DESCRIPTION, WF_NOOFSTAGES, WF_STATUS, \r\n                            " +
                            "WF_EMAILINTIMATION, WF_ADMINEMAILADDRESS, CPY_ID,WFE_ID) VALUES (");
            // EscapeQuotes turns a null into an empty string, but Title, Description and
            // AdminEmail call Replace directly, so a null in any of those throws
            // NullReferenceException before the query runs.
            query.Append(" '" + EscapeQuotes(_schema.WorkFlowID) + "',");
            query.Append(" '" + _schema.Title.Replace("'", "''") + "',");
            query.Append(" '" + _schema.Description.Replace("'", "''") + "',");
            // NoOfStages and EmailIntimation are appended unquoted, so their ToString text becomes
            // the SQL literal as it stands.
            query.Append("" + _schema.NoOfStages + ",");
            query.Append(" '" + EscapeQuotes(_schema.Status) + "',");
            query.Append("" + _schema.EmailIntimation + ",");
            query.Append(" '" + _schema.AdminEmail.Replace("'", "''") + "',");
            // CPY_ID does not come from the schema; it is taken from the current company when the
            // call runs.
            query.Append("" + Utilities.GetCurrentCompanyID() + ",");
            query.Append("" + _schema.WorkFLowEntityID + ")");
            Database _database = DatabaseFactory.CreateDatabase();
            return _database.ExecuteNonQuery(CommandType.Text, query.ToString());

        }

        /// <summary>
        /// Rewrites every column except WF_ID and CPY_ID for the row matching WFSchema.WorkFlowID;
        /// the result is 0 when no row has that ID. Here Status uses Replace rather than
        /// EscapeQuotes, so a null Status throws.
        /// </summary>
        public int Update(IEnvelope _envelope) {

            WFSchema _schema = (WFSchema)_envelope.GetMaster();
            StringBuilder query = new StringBuilder();
            query.Append("UPDATE SETUP_WF SET ");
            query.Append(" WF_TITLE = '" + _schema.Title.Replace("'", "''") + "',");
            query.Append(" WF_DESCRIPTION = '" + _schema.Description.Replace("'", "''") + "',");
            query.Append(" WF_NOOFSTAGES = " + _schema.NoOfStages + ", ");
            query.Append(" WF_STATUS = '" + _schema.Status.Replace("'", "''") + "',");
            query.Append(" WF_EMAILINTIMATION = " + _schema.EmailIntimation + ",");
            query.Append(" WF_ADMINEMAILADDRESS = '" + _schema.AdminEmail.Replace("'", "''") + "', ");
            // This is the only SET item without a trailing comma, because the WHERE clause follows
            // it.
            query.Append(" WFE_ID = " + _schema.WorkFLowEntityID);
            query.Append(" WHERE WF_ID = '" + EscapeQuotes(_schema.WorkFlowID) + "'");

            Database _database = DatabaseFactory.CreateDatabase();
            return _database.ExecuteNonQuery(CommandType.Text, query.ToString());

        }

        /// <summary>
        /// Removes SETUP_WF rows by WF_ID only; this method sends no statement to SETUP_WF_STAGES.
        /// </summary>
        public int Delete(IEnvelope _envelope) {

            WFSchema _shcema = (WFSchema)_envelope.GetMaster();
            Database _database = DatabaseFactory.CreateDatabase();
            return _database.ExecuteNonQuery(CommandType.Text, "DELETE FROM SETUP_WF WHERE WF_ID = '" + EscapeQuotes(_shcema.WorkFlowID) + "'");
        }

        /// <summary>
        /// Only WorkFlowID is read from the schema; when nothing matches, the returned DataSet
        /// holds an empty table.
        /// </summary>
        public IEnvelope SelectByID(IEnvelope _envelope) {

            WFSchema _shcema = (WFSchema)_envelope.GetMaster();
            Database _dataBase = DatabaseFactory.CreateDatabase();
            DataSet _dataSet = _dataBase.ExecuteDataSet(CommandType.Text, "SELECT * FROM SETUP_WF WHERE WF_ID = '" + EscapeQuotes(_shcema.WorkFlowID) + "' ");
            IEnvelope _mEnvelope = new Envelope();
            _mEnvelope.SetMaster(_dataSet);
            return _mEnvelope;
        }

        /// <summary>
        /// The _status argument is not used; every SETUP_WF row is returned.
        /// </summary>
        public IEnvelope SelectAll(RecordStatus _status) {

            Database _dataBase = DatabaseFactory.CreateDatabase();
            DataSet _dataSet = _dataBase.ExecuteDataSet(CommandType.Text, "SELECT * FROM SETUP_WF");
            IEnvelope _mEnvelope = new Envelope();
            _mEnvelope.SetMaster(_dataSet);
            return _mEnvelope;
        }

        /// <summary>
        /// Returns the next numeric code as a string: the column maximum plus one, or "1" when the
        /// table is empty. For example, a maximum of 41 yields "42".
        /// </summary>
        public string GetMaxCode(string tableName, string column)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            string q = "";

         
                // The provider is told apart by the text of the DbProviderFactory's type name:
                // Oracle uses nvl and SQL Server uses IsNull to map a NULL maximum to 0.
                if (_database.DbProviderFactory.ToString().Contains(@"OracleClient"))
                {
                    q = "select nvl(max(" + column + "),0)+1 as MaxCode  from " + tableName + "";
                }
                else if (_database.DbProviderFactory.ToString().Contains(@"SqlClient"))
                {
                  q = "select IsNull(max(" + column + "),0)+1 as MaxCode  from " + tableName + "";   
                }


            DataSet _dataSet = _database.ExecuteDataSet(CommandType.Text, q);

            // An ungrouped aggregate always yields exactly one row, so row 0 of table 0 exists.
            return _dataSet.Tables[0].Rows[0]["MaxCode"].ToString();

        }



        #endregion
        
        #region IDBWF Members

        #region IDBWF Members

        /// <summary>
        /// Case-insensitive substring match: both sides are lowered and the term is wrapped in %,
        /// so "loan" matches "Advance Loan". Only quotes are escaped, so % or _ in the term still
        /// act as wildcards.
        /// </summary>
        public IEnvelope SelectByTitle(string WFTitle)
        {
            Database _dataBase = DatabaseFactory.CreateDatabase();
            DataSet _dataSet = _dataBase.ExecuteDataSet(CommandType.Text, "SELECT * FROM SETUP_WF WHERE lower(WF_TITLE) LIKE lower('%" + EscapeQuotes(WFTitle) + "%') ");
            IEnvelope _mEnvelope = new Envelope();
            _mEnvelope.SetMaster(_dataSet);
            return _mEnvelope;
        }
        /// <summary>
        /// The parameterless overload searches for the fixed phrase; the phrase is already
        /// lowercase, so it compares correctly against the lowered title.
        /// </summary>
        public IEnvelope SelectByTitle()
        {
            Database _dataBase = DatabaseFactory.CreateDatabase();
            DataSet _dataSet = _dataBase.ExecuteDataSet(CommandType.Text, "SELECT * FROM SETUP_WF WHERE lower(WF_TITLE) LIKE '%advance loan%' ");
            IEnvelope _mEnvelope = new Envelope();
            _mEnvelope.SetMaster(_dataSet);
            return _mEnvelope;
        }

        /// <summary>
        /// The envelope master must be a string, or the cast throws InvalidCastException. The
        /// string is appended verbatim after "Select * From SETUP_WF ", so it should hold the
        /// remainder of the statement, such as a WHERE clause.
        /// </summary>
        public IEnvelope SelectWFBySearch(IEnvelope _envelope)
        {
            string query = (string)_envelope.GetMaster();
            Database _dataBase = DatabaseFactory.CreateDatabase();
            string q = "Select * From SETUP_WF " + query.ToString();
            DataSet _dataSet = _dataBase.ExecuteDataSet(CommandType.Text, q);
            IEnvelope _mEnvelope = new Envelope();
            _mEnvelope.SetMaster(_dataSet);
            return _mEnvelope;
        }

        #endregion


        /// <summary>
        /// Gets a new WF from the factory and delegates to it, so the result matches calling
        /// SelectByTitle on this instance.
        /// </summary>
        public IEnvelope GetByTitle()
        {
            IDBWF _iDBWF = (IDBWF)WFDataFactory.GetWF();

            return _iDBWF.SelectByTitle();

        }

        public IEnvelope GetByTitle(string WFTitle)
        {
            IDBWF _iDBWF = (IDBWF)WFDataFactory.GetWF();

            return _iDBWF.SelectByTitle(WFTitle );

        }




        /// <summary>
        /// "Fully defined" means WF_NOOFSTAGES equals the number of SETUP_WF_STAGES rows for that
        /// workflow. For example, a workflow declaring 3 stages but with only 2 stage rows is left
        /// out. It must also have status 'A' and the given entity ID.
        /// </summary>
        public IEnvelope SelectWFByEntityID(int _entityID)
        {
            string q = "SELECT * FROM  SETUP_WF \r\n                            " +
                            "where WF_NOOFSTAGES = \r\n                            " +
                            "(select COUNT (SETUP_WF_STAGES.WSG_SEQUENCENO) From SETUP_WF_STAGES  \r\n                            " +
                            "where SETUP_WF_STAGES.WF_ID = SETUP_WF.WF_ID) and WF_STATUS='A' AND WFE_ID =" + _entityID +"";

            Database _dataBase = DatabaseFactory.CreateDatabase();
            DataSet _dataSet = _dataBase.ExecuteDataSet(CommandType.Text, q);
            IEnvelope _mEnvelope = new Envelope();
            _mEnvelope.SetMaster(_dataSet);
            return _mEnvelope;
        }
        /// <summary>
        /// Takes a comma-separated list such as "3, 07", which ToIdList turns into "3,7" for the IN
        /// clause. Any part that is not an integer throws before a query is sent.
        /// </summary>
        public IEnvelope SelectWFByEntityID(string _entityID)
        {
            string q = "SELECT * FROM  SETUP_WF \r\n                            " +
                            "where WF_NOOFSTAGES = \r\n                            " +
                            "(select COUNT (SETUP_WF_STAGES.WSG_SEQUENCENO) From SETUP_WF_STAGES  \r\n                            " +
                            "where SETUP_WF_STAGES.WF_ID = SETUP_WF.WF_ID) and WF_STATUS='A' AND WFE_ID in (" + ToIdList(_entityID) + ")";

            Database _dataBase = DatabaseFactory.CreateDatabase();
            DataSet _dataSet = _dataBase.ExecuteDataSet(CommandType.Text, q);
            IEnvelope _mEnvelope = new Envelope();
            _mEnvelope.SetMaster(_dataSet);
            return _mEnvelope;
        }

        /// <summary>
        /// MIN over stage sequence numbers always returns one row; if the workflow has no stages,
        /// WSG_SEQUENCENO in that row is DBNull.
        /// </summary>
        public IEnvelope SelectMinStageOfWFlowByWFId(string _wfId)
        {
            string q = "SELECT MIN(WFSTAGE.WSG_SEQUENCENO) WSG_SEQUENCENO FROM SETUP_WF_STAGES  WFSTAGE\r\n                            " +
                            "WHERE WFSTAGE.WF_ID='" + EscapeQuotes(_wfId) + "'";

            Database _dataBase = DatabaseFactory.CreateDatabase();
            DataSet _dataSet = _dataBase.ExecuteDataSet(CommandType.Text, q);
            IEnvelope _mEnvelope = new Envelope();
            _mEnvelope.SetMaster(_dataSet);
            return _mEnvelope;
        }


        #endregion

        #region IDBWF Members


        /// <summary>
        /// Same completeness and active-status filter as SelectWFByEntityID, but across all
        /// entities.
        /// </summary>
        public IEnvelope SelectFullyDefinedWorkFlows()
        {
            string q = "SELECT * FROM  SETUP_WF where " +
                         "WF_NOOFSTAGES = (select COUNT (SETUP_WF_STAGES.WSG_SEQUENCENO) From SETUP_WF_STAGES  " +
                         "where SETUP_WF_STAGES.WF_ID = SETUP_WF.WF_ID)" +
                         " AND WF_STATUS='A'";

            Database _dataBase = DatabaseFactory.CreateDatabase();
            DataSet _dataSet = _dataBase.ExecuteDataSet(CommandType.Text, q);
            IEnvelope _mEnvelope = new Envelope();
            _mEnvelope.SetMaster(_dataSet);
            return _mEnvelope;
        }

        /// <summary>
        /// Reads gn_calender_year rather than workflow tables, newest cy_syear first.
        /// </summary>
        public IEnvelope SelectYearsForTax(string type)
        {
            string q = "SELECT * FROM gn_calender_year where cy_syear_type= '" + EscapeQuotes(type) + "'  order by (cy_syear) desc";

            Database _dataBase = DatabaseFactory.CreateDatabase();
            DataSet _dataSet = _dataBase.ExecuteDataSet(CommandType.Text, q);
            IEnvelope _mEnvelope = new Envelope();
            _mEnvelope.SetMaster(_dataSet);
            return _mEnvelope;
        }

        /// <summary>
        /// Returns one row per stage of a complete, active workflow, joined to its reporting type
        /// and ordered by sequence number. Because of the inner join, a stage whose WSG_ACTORS has
        /// no matching rt_id drops out, even though the count subquery still counts it.
        /// </summary>
        public IEnvelope SelectFullyDefinedWorkFlowsByWFID(string _WFId)
        {
            string q = "SELECT * FROM  SETUP_WF \r\n                            " +
                            "inner join SETUP_WF_STAGES on SETUP_WF.wf_id=SETUP_WF_STAGES.wf_id\r\n                            " +
                            "inner join SYS_SETUP_REPORTING_TYPE on SETUP_WF_STAGES.WSG_ACTORS=SYS_SETUP_REPORTING_TYPE.rt_id\r\n                            " +
                            "where WF_NOOFSTAGES = \r\n                            " +
                            "(select COUNT (SETUP_WF_STAGES.WSG_SEQUENCENO) From SETUP_WF_STAGES  \r\n                            " +
                            "where SETUP_WF_STAGES.WF_ID = SETUP_WF.WF_ID) and WF_STATUS='A' and SETUP_WF.wf_id='" + EscapeQuotes(_WFId) + "' order by SETUP_WF_STAGES.WSG_SEQUENCENO";

            Database _dataBase = DatabaseFactory.CreateDatabase();
            DataSet _dataSet = _dataBase.ExecuteDataSet(CommandType.Text, q);
            IEnvelope _mEnvelope = new Envelope();
            _mEnvelope.SetMaster(_dataSet);
            return _mEnvelope;
        }

        /// <summary>
        /// Same as SelectFullyDefinedWorkFlowsByWFID but narrowed to one stage; _stageId is
        /// compared with WSG_SEQUENCENO.
        /// </summary>
        public IEnvelope SelectFullyDefinedWorkFlowsByWFIDStageId(string _WFId, int _stageId)
        {
            string q = "SELECT * FROM  SETUP_WF \r\n                            " +
                            "inner join SETUP_WF_STAGES on SETUP_WF.wf_id=SETUP_WF_STAGES.wf_id\r\n                            " +
                            "inner join SYS_SETUP_REPORTING_TYPE on SETUP_WF_STAGES.WSG_ACTORS=SYS_SETUP_REPORTING_TYPE.rt_id\r\n                            " +
                            "where WF_NOOFSTAGES = \r\n                            " +
                            "(select COUNT (SETUP_WF_STAGES.WSG_SEQUENCENO) From SETUP_WF_STAGES  \r\n                            " +
                            "where SETUP_WF_STAGES.WF_ID = SETUP_WF.WF_ID) and WF_STATUS='A' and SETUP_WF.wf_id='" + EscapeQuotes(_WFId) + "'\r\n                            " +
                            "and SETUP_WF_STAGES.WSG_SEQUENCENO=" + _stageId + "";

            Database _dataBase = DatabaseFactory.CreateDatabase();
            DataSet _dataSet = _dataBase.ExecuteDataSet(CommandType.Text, q);
            IEnvelope _mEnvelope = new Envelope();
            _mEnvelope.SetMaster(_dataSet);
            return _mEnvelope;
        }

        /// <summary>
        /// Uses &gt;= and omits the reporting-type join, so stage 2 of a 4-stage workflow returns
        /// stages 2, 3 and 4. There is no ORDER BY, so row order is not fixed.
        /// </summary>
        public IEnvelope SelectFullyDefinedWorkFlowsByWFIDStageIdGreater(string _WFId, int _stageId)
        {
            string q = "SELECT * FROM  SETUP_WF \r\n                            " +
                         "inner join SETUP_WF_STAGES on SETUP_WF.wf_id=SETUP_WF_STAGES.wf_id                            \r\n                            " +
                         "where WF_NOOFSTAGES = \r\n                            " +
                         "(select COUNT (SETUP_WF_STAGES.WSG_SEQUENCENO) From SETUP_WF_STAGES  \r\n                            " +
                         "where SETUP_WF_STAGES.WF_ID = SETUP_WF.WF_ID) and WF_STATUS='A' and SETUP_WF.wf_id='" + EscapeQuotes(_WFId) + "'\r\n                            " +
                         "and SETUP_WF_STAGES.WSG_SEQUENCENO >= " + _stageId + "";

            Database _dataBase = DatabaseFactory.CreateDatabase();
            DataSet _dataSet = _dataBase.ExecuteDataSet(CommandType.Text, q);
            IEnvelope _mEnvelope = new Envelope();
            _mEnvelope.SetMaster(_dataSet);
            return _mEnvelope;
        }



        #endregion

        /// <summary>
        /// Doubles single quotes so the value stays inside its SQL literal; "O'Neil" becomes
        /// "O''Neil" and null becomes an empty string.
        /// </summary>
        private static string EscapeQuotes(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// Normalizes each comma-separated part through int.Parse with the invariant culture. An
        /// empty part throws FormatException and a value outside int range throws
        /// OverflowException.
        /// </summary>
        private static string ToIdList(string ids)
        {
            string[] parts = ids.Split(',');
            for (int i = 0; i < parts.Length; i++)
                parts[i] = int.Parse(parts[i].Trim(), CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
            return string.Join(",", parts);
        }
    }
}
