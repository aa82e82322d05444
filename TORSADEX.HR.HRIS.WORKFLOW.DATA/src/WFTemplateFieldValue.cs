/*
 * Stores the selectable values of workflow template fields in WF_FIELD_VALUES, where one row is
 * identified by template ID, field ID and value ID together. Create, Update, Delete and DeleteAll
 * take a WFTemplateFieldValueSchema from the envelope master, while DeleteFieldValuesByTemplateID
 * and SelectByID take a plain ID string. Each call opens its own database and binds its text
 * parameters through AddText, so no state is kept between calls. SelectMaxFieldValueID returns the
 * current highest value ID for a field, not the next free one. Reads return DataSets wrapped in
 * new Envelopes.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace TORSADEX.HR.HRIS.WORKFLOW.DATA
{
    class WFTemplateFieldValue : IDBWFTemplateFieldValue
    {
        #region ICRUD Members

        /// <summary>
        /// Always throws NotSupportedException, as does Deactivate below.
        /// </summary>
        public int Activate(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        public int Deactivate(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        public int Create(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            // The envelope master must be a WFTemplateFieldValueSchema, or the cast throws before
            // any SQL runs.
            WFTemplateFieldValueSchema _iSchema = (WFTemplateFieldValueSchema)_envelope.GetMaster();

            string _query;
            _query = "INSERT INTO WF_FIELD_VALUES(TMP_ID,FLDVAL_ID,FLD_ID,FLDVAL_VALUE,FLDVAL_CAPTION,FLDVAL_DEFAULT,CPY_ID) VALUES (";
            _query = _query + " @TMP_ID,";
            // FieldValueID and FieldValueDefault go into the SQL text as their string form, while
            // template, field, value and caption are bound as string parameters.
            _query = _query + " " + _iSchema.FieldValueID + ",";
            _query = _query + " @FLD_ID,";
            _query = _query + " @FLDVAL_VALUE,";
            _query = _query + " @FLDVAL_CAPTION,";
            _query = _query + " " + _iSchema.FieldValueDefault + ",";
            // The company ID comes from the current context and closes the VALUES list.
            _query = _query + TORSADEX.HR.HRIS.CORE.Utilities.GetCurrentCompanyID() + ")";

            Database _database = DatabaseFactory.CreateDatabase();
            DbCommand _command = _database.GetSqlStringCommand(_query);
            AddText(_database, _command, "@TMP_ID", _iSchema.TemplateID);
            AddText(_database, _command, "@FLD_ID", _iSchema.FieldID);
            AddText(_database, _command, "@FLDVAL_VALUE", _iSchema.FieldValue);
            AddText(_database, _command, "@FLDVAL_CAPTION", _iSchema.FieldValueCaption);
            return _database.ExecuteNonQuery(_command);
        }

        /// <summary>
        /// Changes the value text, caption and default of the one row matched on template, field
        /// and value ID; those keys and the company ID are not changed.
        /// </summary>
        public int Update(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            WFTemplateFieldValueSchema _iSchema = (WFTemplateFieldValueSchema)_envelope.GetMaster();

            string _query;
            _query = "UPDATE WF_FIELD_VALUES SET ";
            _query = _query + " FLDVAL_VALUE = @FLDVAL_VALUE,";
            _query = _query + " FLDVAL_CAPTION = @FLDVAL_CAPTION,";
            _query = _query + " FLDVAL_DEFAULT = " + _iSchema.FieldValueDefault;
            _query = _query + " WHERE TMP_ID = @TMP_ID AND FLD_ID = @FLD_ID AND FLDVAL_ID = " + _iSchema.FieldValueID;

            Database _database = DatabaseFactory.CreateDatabase();
            DbCommand _command = _database.GetSqlStringCommand(_query);
            AddText(_database, _command, "@FLDVAL_VALUE", _iSchema.FieldValue);
            AddText(_database, _command, "@FLDVAL_CAPTION", _iSchema.FieldValueCaption);
            AddText(_database, _command, "@TMP_ID", _iSchema.TemplateID);
            AddText(_database, _command, "@FLD_ID", _iSchema.FieldID);
            // Returns 0 when no row matches all three keys.
            return _database.ExecuteNonQuery(_command);
        }

        /// <summary>
        /// The match is on template, field and value ID together, so other templates holding the
        /// same field ID and value ID keep their rows.
        /// </summary>
        public int Delete(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            WFTemplateFieldValueSchema _iSchema = (WFTemplateFieldValueSchema)_envelope.GetMaster();
            
            Database _database = DatabaseFactory.CreateDatabase();
            DbCommand _command = _database.GetSqlStringCommand("DELETE FROM WF_FIELD_VALUES WHERE TMP_ID = @TMP_ID AND FLD_ID = @FLD_ID AND FLDVAL_ID=" + _iSchema.FieldValueID);
            AddText(_database, _command, "@TMP_ID", _iSchema.TemplateID);
            AddText(_database, _command, "@FLD_ID", _iSchema.FieldID);
            return _database.ExecuteNonQuery(_command);
        }

        /// <summary>
        /// Removes every value of one template, for all of its fields; here the envelope master
        /// must be the template ID string, not a schema.
        /// </summary>
        public int DeleteFieldValuesByTemplateID(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            string _iSchema = (string)_envelope.GetMaster();

            Database _database = DatabaseFactory.CreateDatabase();
            DbCommand _command = _database.GetSqlStringCommand("DELETE FROM WF_FIELD_VALUES WHERE TMP_ID = @TMP_ID");
            AddText(_database, _command, "@TMP_ID", _iSchema);
            return _database.ExecuteNonQuery(_command);
        }

        /// <summary>
        /// Removes the values of this field from every template, because only FLD_ID is matched;
        /// the schema's TemplateID and FieldValueID are not used.
        /// </summary>
        public int DeleteAll(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            WFTemplateFieldValueSchema _iSchema = (WFTemplateFieldValueSchema)_envelope.GetMaster();

            Database _database = DatabaseFactory.CreateDatabase();
            DbCommand _command = _database.GetSqlStringCommand("DELETE FROM WF_FIELD_VALUES WHERE FLD_ID = @FLD_ID");
            AddText(_database, _command, "@FLD_ID", _iSchema.FieldID);
            return _database.ExecuteNonQuery(_command);
        }

        /// <summary>
        /// Selects by field ID, so the rows returned can belong to any template that uses the
        /// field.
        /// </summary>
        public TORSADEX.HR.HRIS.CORE.IEnvelope SelectByID(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            string _id = (string)_envelope.GetMaster();

            Database _database = DatabaseFactory.CreateDatabase();
            DbCommand _command = _database.GetSqlStringCommand("SELECT * FROM WF_FIELD_VALUES WHERE FLD_ID = @FLD_ID");
            AddText(_database, _command, "@FLD_ID", _id);
            DataSet _result = _database.ExecuteDataSet(_command);
            IEnvelope _resultEnvelope = new Envelope();
            _resultEnvelope.SetMaster(_result);
            return _resultEnvelope;
        }

        /// <summary>
        /// The status argument is not used; all rows are returned, sorted by caption.
        /// </summary>
        public TORSADEX.HR.HRIS.CORE.IEnvelope SelectAll(RecordStatus _status)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            DataSet _result = _database.ExecuteDataSet(CommandType.Text, "SELECT * FROM WF_FIELD_VALUES ORDER BY FLDVAL_CAPTION ASC");
            IEnvelope _resultEnvelope = new Envelope();
            _resultEnvelope.SetMaster(_result);
            return _resultEnvelope;
        }

        /// <summary>
        /// Returns the highest FLDVAL_ID of the field across all templates; for IDs 1, 2 and 4 it
        /// returns 4, and a field with no values gives 0 because MAX over no rows is NULL and
        /// arrives as DBNull.
        /// </summary>
        public int SelectMaxFieldValueID(string fieldId)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            DbCommand _command = _database.GetSqlStringCommand("SELECT MAX(FLDVAL_ID) AS FLDVALID FROM WF_FIELD_VALUES WHERE FLD_ID=@FLD_ID");
            AddText(_database, _command, "@FLD_ID", fieldId);
            object _result = _database.ExecuteScalar(_command);
            if (_result != DBNull.Value)
                return Convert.ToInt32(_result);
            else
                return 0;

        }
        #endregion

        /// <summary>
        /// Binds each value as a string parameter, with null sent as an empty string and any other
        /// value as its ToString text.
        /// </summary>
        private static void AddText(Database _database, DbCommand _command, string _name, object _value)
        {
            _database.AddInParameter(_command, _name, DbType.String, _value == null ? string.Empty : _value.ToString());
        }
    }
}
