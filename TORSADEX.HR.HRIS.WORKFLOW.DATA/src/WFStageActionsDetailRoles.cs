/*
 * Stores and reads the role detail rows of workflow stage actions in
 * SETUP_WF_STAGEACTIONROLEDETAIL, and looks up the titles of the setup records those rows point
 * at. Each method opens its own database through DatabaseFactory.CreateDatabase, builds a SQL text
 * command, binds its string parameters through AddText and runs it, so no state is shared between
 * calls. Writes take a WFStageActionRolesDetailSchema from the envelope master, while SelectByID
 * and the other lookups take a plain ID string. A row is keyed by stage ID plus sequence number,
 * and SelectMaxSequenceNumber returns the next sequence number for a stage. Reads return either a
 * DataSet wrapped in a new Envelope or a single title string.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace TORSADEX.HR.HRIS.WORKFLOW.DATA
{
    /// <summary>
    /// Implements IDBWFStageActionsDetailRoles with plain SQL text commands against the default
    /// database.
    /// </summary>
    class WFStageActionsDetailRoles : IDBWFStageActionsDetailRoles
    {
        #region ICRUD Members

        /// <summary>
        /// Always throws NotSupportedException, so callers of the shared CRUD interface cannot
        /// activate rows of this table.
        /// </summary>
        public int Activate(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Always throws NotSupportedException, in the same way as Activate.
        /// </summary>
        public int Deactivate(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        public int Create(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            // The envelope master must be a WFStageActionRolesDetailSchema; any other type makes
            // this cast throw InvalidCastException before any SQL runs.
            WFStageActionRolesDetailSchema _iSchema = (WFStageActionRolesDetailSchema)_envelope.GetMaster();

            StringBuilder _query = new StringBuilder();
            _query.Append("INSERT INTO SETUP_WF_STAGEACTIONROLEDETAIL(WSG_ID,SEQ_NO,DEP_FIELD,DEP_FIELD_VALUE,SAME_AS_INITIATOR,CPY_ID) VALUES (");
            _query.Append(" @WSG_ID,");
            // SeqNo and SameAsInitiator are written into the SQL text as their string form rather
            // than bound as parameters, so each must render as a literal the column accepts; for
            // example, SeqNo 3 appends " 3,".
            _query.Append(" " + _iSchema.SeqNo + ",");
            _query.Append(" @DEP_FIELD,");
            _query.Append(" @DEP_FIELD_VALUE,");
            _query.Append(" " + _iSchema.SameAsInitiator + ",");
            // The company ID comes from the current context, not from the schema, and it closes
            // the VALUES list; no comma is needed before it because the previous append already
            // ends with one.
            _query.Append(TORSADEX.HR.HRIS.CORE.Utilities.GetCurrentCompanyID() + ")");

            Database _database = DatabaseFactory.CreateDatabase();
            DbCommand _command = _database.GetSqlStringCommand(_query.ToString());
            // Parameters are bound only after the text is complete; all three are sent as strings,
            // and a null property becomes an empty string through AddText.
            AddText(_database, _command, "@WSG_ID", _iSchema.WFStageID);
            AddText(_database, _command, "@DEP_FIELD", _iSchema.DependentField);
            AddText(_database, _command, "@DEP_FIELD_VALUE", _iSchema.DependentFieldValue);
            // Returns the affected row count, which is 1 when the insert succeeds.
            return _database.ExecuteNonQuery(_command);
        }

        /// <summary>
        /// Changes the dependent field, its value and the initiator flag of the one row matched by
        /// stage ID and sequence number; those two keys and the company ID are not changed.
        /// </summary>
        public int Update(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            WFStageActionRolesDetailSchema _iSchema = (WFStageActionRolesDetailSchema)_envelope.GetMaster();

            StringBuilder _query = new StringBuilder();
            _query.Append("UPDATE SETUP_WF_STAGEACTIONROLEDETAIL SET ");
            _query.Append(" DEP_FIELD = @DEP_FIELD,");
            _query.Append(" DEP_FIELD_VALUE = @DEP_FIELD_VALUE,");
            // This SET item has no trailing comma because the WHERE clause comes straight after
            // it.
            _query.Append(" SAME_AS_INITIATOR = " + _iSchema.SameAsInitiator);

            
            //Where Conditions
            _query.Append(" WHERE WSG_ID = @WSG_ID AND SEQ_NO = " + _iSchema.SeqNo);

            Database _database = DatabaseFactory.CreateDatabase();
            DbCommand _command = _database.GetSqlStringCommand(_query.ToString());
            AddText(_database, _command, "@DEP_FIELD", _iSchema.DependentField);
            AddText(_database, _command, "@DEP_FIELD_VALUE", _iSchema.DependentFieldValue);
            AddText(_database, _command, "@WSG_ID", _iSchema.WFStageID);
            // Returns 0 when no row has this stage ID and sequence number.
            return _database.ExecuteNonQuery(_command);
        }

        /// <summary>
        /// Removes every detail row of the stage, whatever its sequence number, because only WSG_ID
        /// is matched; the schema's SeqNo is not used.
        /// </summary>
        public int Delete(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            WFStageActionRolesDetailSchema _iSchema = (WFStageActionRolesDetailSchema)_envelope.GetMaster();

            Database _database = DatabaseFactory.CreateDatabase();
            DbCommand _command = _database.GetSqlStringCommand("DELETE FROM SETUP_WF_STAGEACTIONROLEDETAIL WHERE WSG_ID = @WSG_ID");
            AddText(_database, _command, "@WSG_ID", _iSchema.WFStageID);
            return _database.ExecuteNonQuery(_command);
        }

        public TORSADEX.HR.HRIS.CORE.IEnvelope SelectByID(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            // Unlike the write methods, this method needs the envelope master to be the stage ID
            // string itself.
            string _id = (string)_envelope.GetMaster();
            // Every joined table is matched on DEP_FIELD_VALUE, but none of its columns is
            // selected; DEP_FIELD_VALUE_TEXT comes back as an empty string, and the Select...ByID
            // methods below return titles for such IDs.
            string _query = @"SELECT RDT.WSG_ID,RDT.SEQ_NO,RDT.SAME_AS_INITIATOR,RDT.DEP_FIELD_VALUE,
                            RDT.DEP_FIELD,'' DEP_FIELD_VALUE_TEXT
                            FROM SETUP_WF_STAGEACTIONROLEDETAIL RDT
                            LEFT OUTER JOIN SETUP_LOCATION LOC ON LOC.LOC_ID=RDT.DEP_FIELD_VALUE
                            LEFT OUTER JOIN SETUP_DEPARTMENT DPT ON DPT.DPT_ID=RDT.DEP_FIELD_VALUE
                            LEFT OUTER JOIN SETUP_EMPLOYEEGRADE EMPG ON EMPG.EMPG_ID=RDT.DEP_FIELD_VALUE
                            LEFT OUTER JOIN SETUP_DESIGNATION DSG ON DSG.DSG_ID=RDT.DEP_FIELD_VALUE
                            LEFT OUTER JOIN SETUP_SECTION SEC ON SEC.SEC_ID=RDT.DEP_FIELD_VALUE
                            LEFT OUTER JOIN SETUP_EMPLOYEETYPE EMPT ON EMPT.EMT_ID=RDT.DEP_FIELD_VALUE
                            LEFT OUTER JOIN SETUP_SHIFT SHT ON SHT.SHT_ID=RDT.DEP_FIELD_VALUE
                            WHERE WSG_ID = @WSG_ID";

            Database _database = DatabaseFactory.CreateDatabase();
            DbCommand _command = _database.GetSqlStringCommand(_query);
            AddText(_database, _command, "@WSG_ID", _id);
            // An unknown stage gives a DataSet whose table has no rows, not a null result.
            DataSet _result = _database.ExecuteDataSet(_command);
            IEnvelope _resultEnvelope = new Envelope();
            _resultEnvelope.SetMaster(_result);
            return _resultEnvelope;
        }

        /// <summary>
        /// The status argument is not used, and every row is returned without a filter on stage or
        /// company.
        /// </summary>
        public TORSADEX.HR.HRIS.CORE.IEnvelope SelectAll(RecordStatus _status)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            DataSet _result = _database.ExecuteDataSet(CommandType.Text, "SELECT * FROM SETUP_WF_STAGEACTIONROLEDETAIL");
            IEnvelope _resultEnvelope = new Envelope();
            _resultEnvelope.SetMaster(_result);
            return _resultEnvelope;
        }

        /// <summary>
        /// Computes the next sequence number for a stage as MAX(SEQ_NO)+1 in SQL; with existing
        /// numbers 1, 2 and 5 it returns 6.
        /// </summary>
        public int SelectMaxSequenceNumber(string _wsgId)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            DbCommand _command = _database.GetSqlStringCommand("SELECT MAX(SEQ_NO) + 1 AS MAXSEQUENCE FROM SETUP_WF_STAGEACTIONROLEDETAIL WHERE WSG_ID=@WSG_ID");
            AddText(_database, _command, "@WSG_ID", _wsgId);
            object _result = _database.ExecuteScalar(_command);
            // For a stage with no rows, MAX gives NULL and NULL+1 is still NULL, so ExecuteScalar
            // returns DBNull and the first row gets sequence 1.
            if (_result != DBNull.Value)
                return Convert.ToInt32(_result);
            else
                return 1;
        }

        /// <summary>
        /// Returns the title of the location with this ID, or an empty string when none matches; if
        /// several rows match, the first one returned is used.
        /// </summary>
        public string SelectLocationByID(string _id)
        {
            string _query = "SELECT LOC.LOC_TITLE " +
                            "FROM SETUP_LOCATION LOC " +
                            "WHERE LOC.LOC_ID = @ID";

            Database _database = DatabaseFactory.CreateDatabase();
            DbCommand _command = _database.GetSqlStringCommand(_query);
            AddText(_database, _command, "@ID", _id);
            DataSet _result = _database.ExecuteDataSet(_command);
            // The single SELECT fills Tables[0], so only its row count has to be checked.
            if (_result.Tables[0].Rows.Count > 0)
                return _result.Tables[0].Rows[0]["LOC_TITLE"].ToString();
            else
                return string.Empty;
        }

        /// <summary>
        /// Works like SelectLocationByID but reads DPT_TITLE from SETUP_DEPARTMENT, with an empty
        /// string when there is no match.
        /// </summary>
        public string SelectDepartmentByID(string _id)
        {
            string _query = "SELECT DPT.DPT_TITLE " +
                            "FROM SETUP_DEPARTMENT DPT " +
                            "WHERE DPT.DPT_ID = @ID";

            Database _database = DatabaseFactory.CreateDatabase();
            DbCommand _command = _database.GetSqlStringCommand(_query);
            AddText(_database, _command, "@ID", _id);
            DataSet _result = _database.ExecuteDataSet(_command);
            if (_result.Tables[0].Rows.Count > 0)
                return _result.Tables[0].Rows[0]["DPT_TITLE"].ToString();
            else
                return string.Empty;
        }

        /// <summary>
        /// Works like SelectLocationByID but reads DSG_TITLE from SETUP_DESIGNATION.
        /// </summary>
        public string SelectDesignationByID(string _id)
        {
            string _query = "SELECT DSG.DSG_TITLE " +
                            "FROM SETUP_DESIGNATION DSG " +
                            "WHERE DSG.DSG_ID = @ID";

            Database _database = DatabaseFactory.CreateDatabase();
            DbCommand _command = _database.GetSqlStringCommand(_query);
            AddText(_database, _command, "@ID", _id);
            DataSet _result = _database.ExecuteDataSet(_command);
            if (_result.Tables[0].Rows.Count > 0)
                return _result.Tables[0].Rows[0]["DSG_TITLE"].ToString();
            else
                return string.Empty;
        }

        /// <summary>
        /// Works like SelectLocationByID but reads EMPG_TITLE from SETUP_EMPLOYEEGRADE.
        /// </summary>
        public string SelectEmpGradeByID(string _id)
        {
            string _query = @"SELECT EMPG.EMPG_TITLE
                            FROM SETUP_EMPLOYEEGRADE EMPG
                            WHERE EMPG.EMPG_ID = @ID";

            Database _database = DatabaseFactory.CreateDatabase();
            DbCommand _command = _database.GetSqlStringCommand(_query);
            AddText(_database, _command, "@ID", _id);
            DataSet _result = _database.ExecuteDataSet(_command);
            if (_result.Tables[0].Rows.Count > 0)
                return _result.Tables[0].Rows[0]["EMPG_TITLE"].ToString();
            else
                return string.Empty;
        }

        /// <summary>
        /// Works like SelectLocationByID but reads SEC_TITLE from SETUP_SECTION.
        /// </summary>
        public string SelectSectionByID(string _id)
        {
            string _query = @"SELECT SEC.SEC_TITLE
                            FROM SETUP_SECTION SEC
                            WHERE SEC.SEC_ID = @ID";

            Database _database = DatabaseFactory.CreateDatabase();
            DbCommand _command = _database.GetSqlStringCommand(_query);
            AddText(_database, _command, "@ID", _id);
            DataSet _result = _database.ExecuteDataSet(_command);
            if (_result.Tables[0].Rows.Count > 0)
                return _result.Tables[0].Rows[0]["SEC_TITLE"].ToString();
            else
                return string.Empty;
        }

        /// <summary>
        /// Works like SelectLocationByID but reads EMT_TITLE from SETUP_EMPLOYEETYPE.
        /// </summary>
        public string SelectEmpTypeByID(string _id)
        {
            string _query = @"SELECT EMT.EMT_TITLE
                            FROM SETUP_EMPLOYEETYPE EMT
                            WHERE EMT.EMT_ID = @ID";

            Database _database = DatabaseFactory.CreateDatabase();
            DbCommand _command = _database.GetSqlStringCommand(_query);
            AddText(_database, _command, "@ID", _id);
            DataSet _result = _database.ExecuteDataSet(_command);
            if (_result.Tables[0].Rows.Count > 0)
                return _result.Tables[0].Rows[0]["EMT_TITLE"].ToString();
            else
                return string.Empty;
        }

        /// <summary>
        /// Works like SelectLocationByID but reads SHT_TITLE from SETUP_SHIFT.
        /// </summary>
        public string SelectShiftByID(string _id)
        {
            string _query = @"SELECT SHT.SHT_TITLE
                            FROM SETUP_SHIFT SHT
                            WHERE SHT.SHT_ID = @ID";

            Database _database = DatabaseFactory.CreateDatabase();
            DbCommand _command = _database.GetSqlStringCommand(_query);
            AddText(_database, _command, "@ID", _id);
            DataSet _result = _database.ExecuteDataSet(_command);
            if (_result.Tables[0].Rows.Count > 0)
                return _result.Tables[0].Rows[0]["SHT_TITLE"].ToString();
            else
                return string.Empty;
        }

        /// <summary>
        /// Returns the same stage rows as SelectByID but takes the stage ID directly and returns
        /// only the table's own columns, without the joins and without DEP_FIELD_VALUE_TEXT.
        /// </summary>
        public TORSADEX.HR.HRIS.CORE.IEnvelope SelectDetailByID(string _wsgId)
        {
            string _query = @"SELECT *
                            FROM SETUP_WF_STAGEACTIONROLEDETAIL RDT
                            WHERE RDT.WSG_ID = @WSG_ID";

            Database _database = DatabaseFactory.CreateDatabase();
            DbCommand _command = _database.GetSqlStringCommand(_query);
            AddText(_database, _command, "@WSG_ID", _wsgId);
            DataSet _result = _database.ExecuteDataSet(_command);
            IEnvelope _resultEnvelope = new Envelope();
            _resultEnvelope.SetMaster(_result);
            return _resultEnvelope;
        }

        #endregion

        /// <summary>
        /// Binds every value as a DbType.String input parameter, turning null into an empty string
        /// and any other value into its ToString text; a null stage ID therefore matches rows whose
        /// ID is empty, not rows whose ID is NULL.
        /// </summary>
        private static void AddText(Database _database, DbCommand _command, string _name, object _value)
        {
            _database.AddInParameter(_command, _name, DbType.String, _value == null ? string.Empty : _value.ToString());
        }
    }
}
