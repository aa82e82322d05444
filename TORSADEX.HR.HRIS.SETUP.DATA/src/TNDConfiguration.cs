/*
 * Maintains training-needs configuration records in SYS_SETUP_TND_CONFIGRATION, each linking a
 * title to an assessment form by ASF_ID and stamped with a company ID and a last-update date.
 * Every method opens the default database from DatabaseFactory, builds a SQL string with
 * provider-specific parameter names, binds the string fields and runs it, so calls share no state.
 * Writes and SelectByID take an envelope whose master is a TNDConfigurationSchema. Reads return a
 * DataSet as the master of a new Envelope, except the title lookup, which returns a single ID
 * string.
 */
using System;
using System.Linq;
using System.Text;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using System.Data;
using System.Data.Common;

namespace TORSADEX.HR.HRIS.SETUP.DATA
{
    /// <summary>
    /// Declared without an access modifier, so it is internal to this assembly and used through
    /// IDBTNDconfiguration.
    /// </summary>
    class TNDConfiguration : IDBTNDconfiguration
    {
        #region ICRUDOperations Members

        /// <summary>
        /// Activate and Deactivate always throw NotSupportedException.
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
        /// Inserts one configuration; the caller supplies TND_CONFIG_ID in the schema, since
        /// nothing here generates it.
        /// </summary>
        public int Create(IEnvelope _envelope)
        {
            TNDConfigurationSchema objschema = (TNDConfigurationSchema)_envelope.GetMaster();
            StringBuilder strInsert = new StringBuilder();
            Database _db = DatabaseFactory.CreateDatabase();
            strInsert.Append("INSERT INTO SYS_SETUP_TND_CONFIGRATION (TND_CONFIG_ID, TND_CONFIG_TITLE, ASF_ID, TND_LAST_UPDATE, CPY_ID) VALUES (");
            strInsert.Append(" " + _db.BuildParameterName("TND_CONFIG_ID") + ",");
            strInsert.Append(" " + _db.BuildParameterName("TND_CONFIG_TITLE") + ",");
            strInsert.Append(" " + _db.BuildParameterName("ASF_ID") + ",");
            // The date text returned by SetDateFormat is placed directly in the statement rather
            // than bound as a parameter.
            strInsert.Append(" " + GlobalVariableClass.SetDateFormat(objschema.LastUpdate, _db) + ",");
            // The current company ID is written into the text, and this is the only place CPY_ID
            // is set. Update leaves it unchanged, so a configuration stays with the company that
            // created it.
            strInsert.Append(Utilities.GetCurrentCompanyID() + ")");

            DbCommand cmd = _db.GetSqlStringCommand(strInsert.ToString());
            _db.AddInParameter(cmd, "TND_CONFIG_ID", DbType.String, objschema.TNDConfigurationID);
            _db.AddInParameter(cmd, "TND_CONFIG_TITLE", DbType.String, objschema.Title);
            _db.AddInParameter(cmd, "ASF_ID", DbType.String, objschema.AssessmentFormID);

            return _db.ExecuteNonQuery(cmd);
        }

        /// <summary>
        /// Rewrites the title, assessment form and last-update date of the configuration with the
        /// given ID, and returns 0 if no row has that ID.
        /// </summary>
        public int Update(IEnvelope _envelope)
        {
            TNDConfigurationSchema objschema = (TNDConfigurationSchema)_envelope.GetMaster();
            StringBuilder strUpdate = new StringBuilder();
            Database _db = DatabaseFactory.CreateDatabase();

            strUpdate.Append("UPDATE SYS_SETUP_TND_CONFIGRATION SET ");
            strUpdate.Append(" TND_CONFIG_TITLE = " + _db.BuildParameterName("TND_CONFIG_TITLE") + ",");
            strUpdate.Append(" ASF_ID = " + _db.BuildParameterName("ASF_ID") + ",");
            strUpdate.Append(" TND_LAST_UPDATE = " + GlobalVariableClass.SetDateFormat(objschema.LastUpdate, _db));
            strUpdate.Append(" WHERE TND_CONFIG_ID = " + _db.BuildParameterName("TND_CONFIG_ID"));

            DbCommand cmd = _db.GetSqlStringCommand(strUpdate.ToString());
            _db.AddInParameter(cmd, "TND_CONFIG_TITLE", DbType.String, objschema.Title);
            _db.AddInParameter(cmd, "ASF_ID", DbType.String, objschema.AssessmentFormID);
            // TND_CONFIG_ID is bound last, matching its placeholder's position in the WHERE
            // clause, which matters for providers that bind by position.
            _db.AddInParameter(cmd, "TND_CONFIG_ID", DbType.String, objschema.TNDConfigurationID);
            return _db.ExecuteNonQuery(cmd);
        }

        /// <summary>
        /// Deletes by configuration ID only; the schema's other fields are ignored.
        /// </summary>
        public int Delete(IEnvelope _envelope)
        {
            TNDConfigurationSchema objschema = (TNDConfigurationSchema)_envelope.GetMaster();
            Database _db = DatabaseFactory.CreateDatabase();

            DbCommand cmd = _db.GetSqlStringCommand("DELETE FROM SYS_SETUP_TND_CONFIGRATION WHERE TND_CONFIG_ID = " + _db.BuildParameterName("TND_CONFIG_ID"));
            _db.AddInParameter(cmd, "TND_CONFIG_ID", DbType.String, objschema.TNDConfigurationID);
            return _db.ExecuteNonQuery(cmd);
        }

        /// <summary>
        /// Unlike SelectByID in the experience and salary classes, which take an ID string, this
        /// one expects the full schema in the envelope and uses only its TNDConfigurationID.
        /// </summary>
        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            TNDConfigurationSchema objschema = (TNDConfigurationSchema)_envelope.GetMaster();
            Database _db = DatabaseFactory.CreateDatabase();
            string strSelect = ("SELECT * FROM SYS_SETUP_TND_CONFIGRATION WHERE TND_CONFIG_ID = " + _db.BuildParameterName("TND_CONFIG_ID") + " ");
            DbCommand cmd = _db.GetSqlStringCommand(strSelect);
            _db.AddInParameter(cmd, "TND_CONFIG_ID", DbType.String, objschema.TNDConfigurationID);
            DataSet _ds = _db.ExecuteDataSet(cmd);

            IEnvelope returnEnvelope = new Envelope();
            returnEnvelope.SetMaster(_ds);
            return returnEnvelope;
        }

        /// <summary>
        /// Returns every configuration row, for all companies, without joins.
        /// </summary>
        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database _db = DatabaseFactory.CreateDatabase();
            string strSelect = ("SELECT * FROM SYS_SETUP_TND_CONFIGRATION");
            DataSet _ds = _db.ExecuteDataSet(CommandType.Text, strSelect);

            IEnvelope returnEnvelope = new Envelope();
            returnEnvelope.SetMaster(_ds);
            return returnEnvelope;
        }

        #endregion

        #region IDBTNDconfiguration Members

        /// <summary>
        /// The left outer join keeps configurations whose ASF_ID is null or has no matching
        /// RECT_ASSESMENTFORM row, with ASF_TITLE null for them.
        /// </summary>
        public IEnvelope SelectALLTNDConfiguration()
        {
            Database _db = DatabaseFactory.CreateDatabase();
            string strSelect = (@"Select TNDConfig.TND_CONFIG_ID, TNDConfig.TND_CONFIG_TITLE, TNDConfig.TND_LAST_UPDATE, TNDConfig.ASF_ID, ASF.ASF_TITLE
                                                                    FROM SYS_SETUP_TND_CONFIGRATION TNDConfig
                                                                    LEFT OUTER JOIN RECT_ASSESMENTFORM ASF 
                                                                    ON TNDConfig.ASF_ID = ASF.ASF_ID");
            DataSet _ds = _db.ExecuteDataSet(CommandType.Text, strSelect);

            IEnvelope returnEnvelope = new Envelope();
            returnEnvelope.SetMaster(_ds);
            return returnEnvelope;
        }

        /// <summary>
        /// Looks up the assessment form ID by configuration title. ExecuteScalar takes the first
        /// column of the first row returned, so if several configurations share a title, which one
        /// is used depends on the database's row order.
        /// </summary>
        public string SelectByConfigurationTitle(string _entityName)
        {
            Database _db = DatabaseFactory.CreateDatabase();
            string strSelect = ("SELECT ASF_ID FROM SYS_SETUP_TND_CONFIGRATION TNDConfig WHERE TNDConfig.TND_CONFIG_TITLE = " + _db.BuildParameterName("TND_CONFIG_TITLE") + " ");
            DbCommand cmd = _db.GetSqlStringCommand(strSelect);
            _db.AddInParameter(cmd, "TND_CONFIG_TITLE", DbType.String, _entityName);
            object _obj = _db.ExecuteScalar(cmd);

            // With no matching row, ExecuteScalar gives null and the method returns null. A
            // matching row whose ASF_ID is NULL gives DBNull instead, which passes this check and
            // becomes an empty string.
            if (_obj != null)
            {
                return _obj.ToString();
            }

            return null;
        }

        #endregion
    }
}
