/*
 * Reads and writes insurance plan rows in SETUP_INSURANCE_PLAN through the Enterprise Library
 * Database class. Each method creates the default database from configuration, builds one command
 * and runs it, so calls share no state and need no order. Create and Update expect a
 * PlanSetupSchema as the envelope master, while Delete and SelectByID expect the plan ID string.
 * Every query wraps its DataSet as the master of a new Envelope. SelectAll and both
 * SelectAllPlanSetup overloads run the same ordered query, and activation is not supported.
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
    /// Data access for insurance plans in SETUP_INSURANCE_PLAN, keyed by PLAN_ID.
    /// </summary>
    class PlanSetup : IDBPlanSetup
    {
        #region ICRUDOperations Members

        /// <summary>
        /// Activate and Deactivate throw NotSupportedException on every call, so plan status cannot
        /// be changed through this class.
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
        /// The envelope master must be a PlanSetupSchema, or the cast throws InvalidCastException
        /// before any database work is done. The result is the affected-row count from
        /// ExecuteNonQuery.
        /// </summary>
        public int Create(IEnvelope _envelope)
        {

            PlanSetupSchema _plansetupschema = (PlanSetupSchema)_envelope.GetMaster();

            Database _db = DatabaseFactory.CreateDatabase();

            // The INSERT names no columns, so the eight values must match the table's column order
            // exactly. Adding a column to the table breaks this statement.
            string strInsert = "INSERT INTO SETUP_INSURANCE_PLAN VALUES (";
            // BuildParameterName adds the configured provider's parameter prefix, for example
            // "@PLAN_ID" on SQL Server. This lets the same text run on whichever database the
            // configuration selects.
            strInsert += " " + _db.BuildParameterName("PLAN_ID") + ",";
            strInsert += " " + _db.BuildParameterName("PLAN_CODE") + ",";
            strInsert += " " + _db.BuildParameterName("IP_PANELORGANIZATION") + ",";
            strInsert += " " + _db.BuildParameterName("IP_ROOM_LIMIT") + ",";
            strInsert += " " + _db.BuildParameterName("IP_COVERAGEDETAIL") + ",";
            strInsert += " " + _db.BuildParameterName("IP_COVERAGETYPE") + ",";
            strInsert += " " + _db.BuildParameterName("IP_COVERAGELIMIT") + ",";
            strInsert += " " + _db.BuildParameterName("IP_PAYORGANIZATION") + ")";

            DbCommand cmd = _db.GetSqlStringCommand(strInsert);
            _db.AddInParameter(cmd, "PLAN_ID", DbType.String, _plansetupschema.PLAN_ID);
            _db.AddInParameter(cmd, "PLAN_CODE", DbType.String, _plansetupschema.PLAN_CODE);
            _db.AddInParameter(cmd, "IP_PANELORGANIZATION", DbType.String, _plansetupschema.IP_PANELORGANIZATION);
            // Room limit, coverage detail and coverage limit are optional and stored as NULL when
            // empty. The other fields are passed as given.
            _db.AddInParameter(cmd, "IP_ROOM_LIMIT", DbType.String, string.IsNullOrEmpty(_plansetupschema.IP_ROOM_LIMIT) ? (object)DBNull.Value : _plansetupschema.IP_ROOM_LIMIT);
            _db.AddInParameter(cmd, "IP_COVERAGEDETAIL", DbType.String, string.IsNullOrEmpty(_plansetupschema.IP_COVERAGEDETAIL) ? (object)DBNull.Value : _plansetupschema.IP_COVERAGEDETAIL);
            _db.AddInParameter(cmd, "IP_COVERAGETYPE", DbType.String, _plansetupschema.IP_COVERAGETYPE);
            _db.AddInParameter(cmd, "IP_COVERAGELIMIT", DbType.String, string.IsNullOrEmpty(_plansetupschema.IP_COVERAGELIMIT) ? (object)DBNull.Value : _plansetupschema.IP_COVERAGELIMIT);
            _db.AddInParameter(cmd, "IP_PAYORGANIZATION", DbType.String, _plansetupschema.IP_PAYORGANIZATION);

            return _db.ExecuteNonQuery(cmd);
        }

        /// <summary>
        /// Every column except PLAN_ID is overwritten from the schema, so fields left unset on the
        /// schema overwrite the stored values too. If no row has this PLAN_ID, nothing changes and
        /// the method returns 0 instead of throwing. Callers must check the count if they need to
        /// know the plan existed.
        /// </summary>
        public int Update(IEnvelope _envelope)
        {
            PlanSetupSchema _plansetupschema = (PlanSetupSchema)_envelope.GetMaster();

            Database _db = DatabaseFactory.CreateDatabase();

            string strUpdate = "UPDATE SETUP_INSURANCE_PLAN SET ";
            strUpdate += " PLAN_CODE = " + _db.BuildParameterName("PLAN_CODE") + ",";
            strUpdate += " IP_PANELORGANIZATION = " + _db.BuildParameterName("IP_PANELORGANIZATION") + ",";
            strUpdate += "IP_ROOM_LIMIT= " + _db.BuildParameterName("IP_ROOM_LIMIT") + ",";
            strUpdate += "IP_COVERAGEDETAIL= " + _db.BuildParameterName("IP_COVERAGEDETAIL") + ",";
            strUpdate += " IP_COVERAGETYPE = " + _db.BuildParameterName("IP_COVERAGETYPE") + ",";
            strUpdate += "IP_COVERAGELIMIT= " + _db.BuildParameterName("IP_COVERAGELIMIT") + ",";
            strUpdate += " IP_PAYORGANIZATION = " + _db.BuildParameterName("IP_PAYORGANIZATION");
            strUpdate += " WHERE PLAN_ID = " + _db.BuildParameterName("PLAN_ID");

            DbCommand cmd = _db.GetSqlStringCommand(strUpdate);
            _db.AddInParameter(cmd, "PLAN_CODE", DbType.String, _plansetupschema.PLAN_CODE);
            _db.AddInParameter(cmd, "IP_PANELORGANIZATION", DbType.String, _plansetupschema.IP_PANELORGANIZATION);
            // The same empty-to-NULL rule as in Create is applied to these three optional fields.
            // An edited plan and a newly inserted one therefore store an empty optional field the
            // same way.
            _db.AddInParameter(cmd, "IP_ROOM_LIMIT", DbType.String, string.IsNullOrEmpty(_plansetupschema.IP_ROOM_LIMIT) ? (object)DBNull.Value : _plansetupschema.IP_ROOM_LIMIT);
            _db.AddInParameter(cmd, "IP_COVERAGEDETAIL", DbType.String, string.IsNullOrEmpty(_plansetupschema.IP_COVERAGEDETAIL) ? (object)DBNull.Value : _plansetupschema.IP_COVERAGEDETAIL);
            _db.AddInParameter(cmd, "IP_COVERAGETYPE", DbType.String, _plansetupschema.IP_COVERAGETYPE);
            _db.AddInParameter(cmd, "IP_COVERAGELIMIT", DbType.String, string.IsNullOrEmpty(_plansetupschema.IP_COVERAGELIMIT) ? (object)DBNull.Value : _plansetupschema.IP_COVERAGELIMIT);
            _db.AddInParameter(cmd, "IP_PAYORGANIZATION", DbType.String, _plansetupschema.IP_PAYORGANIZATION);
            // PLAN_ID is added last to match its place in the WHERE clause.
            _db.AddInParameter(cmd, "PLAN_ID", DbType.String, _plansetupschema.PLAN_ID);

            return _db.ExecuteNonQuery(cmd);
        }

        /// <summary>
        /// Unlike Create and Update, the envelope master here is the plan ID string, not a schema.
        /// </summary>
        public int Delete(IEnvelope _envelope)
        {
            // Passing the same schema envelope that Create and Update take makes this cast throw,
            // because a PlanSetupSchema is not a string.
            string _planId = (string)_envelope.GetMaster();

            Database _db = DatabaseFactory.CreateDatabase();

            DbCommand cmd = _db.GetSqlStringCommand("DELETE FROM SETUP_INSURANCE_PLAN WHERE PLAN_ID = " + _db.BuildParameterName("PLAN_ID"));
            // The return value is the number of rows removed, which is 0 when no plan has this ID.
            _db.AddInParameter(cmd, "PLAN_ID", DbType.String, _planId);
            return _db.ExecuteNonQuery(cmd);
        }

        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            // As in Delete, the master must be the plan ID string. The returned DataSet holds one
            // table with every column, and that table is empty when the ID is unknown.
            string _planId = (string)_envelope.GetMaster();

            Database _db = DatabaseFactory.CreateDatabase();
            DbCommand cmd = _db.GetSqlStringCommand("SELECT * FROM SETUP_INSURANCE_PLAN WHERE PLAN_ID = " + _db.BuildParameterName("PLAN_ID"));
            _db.AddInParameter(cmd, "PLAN_ID", DbType.String, _planId);
            DataSet _ds = _db.ExecuteDataSet(cmd);
            IEnvelope returnEnvelope = new Envelope();
            returnEnvelope.SetMaster(_ds);
            return returnEnvelope;
        }


        /// <summary>
        /// Returns the same result as SelectAll and the parameterless overload. The status argument
        /// is ignored.
        /// </summary>
        public IEnvelope SelectAllPlanSetup(RecordStatus _status)
        {
            Database _db = DatabaseFactory.CreateDatabase();

            // Rows come back sorted by panel organization name. Rows with equal names come back in
            // whatever order the database chooses.
            DataSet _ds = _db.ExecuteDataSet(CommandType.Text, "SELECT * FROM SETUP_INSURANCE_PLAN ORDER BY IP_PANELORGANIZATION ASC");

            IEnvelope returnEnvelope = new Envelope();
            returnEnvelope.SetMaster(_ds);
            return returnEnvelope;
        }

        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database _db = DatabaseFactory.CreateDatabase();
             // The status argument is ignored here as well, so active and inactive filtering is
             // not applied. This gives exactly the same rows as both SelectAllPlanSetup overloads.
             DataSet _ds = _db.ExecuteDataSet(CommandType.Text, "SELECT * FROM SETUP_INSURANCE_PLAN  ORDER BY IP_PANELORGANIZATION ASC");
            IEnvelope returnEnvelope = new Envelope();
            returnEnvelope.SetMaster(_ds);
            return returnEnvelope;
        }
        
        #endregion

        #region IDBPlanSetup Members

        /// <summary>
        /// This parameterless form serves the IDBPlanSetup interface and runs the same sorted query
        /// as the overload that takes a status.
        /// </summary>
        public IEnvelope SelectAllPlanSetup()
        {
            Database _db = DatabaseFactory.CreateDatabase();
            DataSet _ds = _db.ExecuteDataSet(CommandType.Text, "SELECT * FROM SETUP_INSURANCE_PLAN ORDER BY IP_PANELORGANIZATION ASC");
            IEnvelope returnEnvelope = new Envelope();
            returnEnvelope.SetMaster(_ds);
            return returnEnvelope;
        }

        #endregion

        /// <summary>
        /// Looks a plan up by its panel organization name. It returns the first matching PLAN_ID,
        /// or null when none match. When names are duplicated, the row chosen depends on the
        /// database's order.
        /// </summary>
        public string SelectPlanSetupIDbyName(string Name)
        {
            Database _db = DatabaseFactory.CreateDatabase();

            // Every column is fetched although only PLAN_ID is read from the first row.
            DbCommand cmd = _db.GetSqlStringCommand("SELECT * FROM SETUP_INSURANCE_PLAN WHERE IP_PANELORGANIZATION = " + _db.BuildParameterName("IP_PANELORGANIZATION"));
            _db.AddInParameter(cmd, "IP_PANELORGANIZATION", DbType.String, Name);
            DataSet _ds = _db.ExecuteDataSet(cmd);
            // ExecuteDataSet returns one table for this single SELECT, so Tables[0] exists even
            // when no row matches. If the first matching row has a NULL PLAN_ID, DBNull.ToString
            // gives an empty string. The caller then gets "" rather than null.
            if (_ds.Tables[0].Rows.Count > 0)
            {
                return _ds.Tables[0].Rows[0]["PLAN_ID"].ToString();
            }

            return null;


        }
    }
}
