/*
 * Maps evaluation sections to the SETUP_EVALUATIONSECTION table using plain SQL text commands,
 * with a fresh default-database handle on each call. Create and Update read an
 * EvaluationSectionSchema from the envelope's master. Delete and SelectByID expect the master to
 * be the SEV_ID string. Reads wrap the resulting DataSet in a new envelope. Activate and
 * Deactivate always throw NotSupportedException.
 */
using System;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;

namespace TORSADEX.HR.HRIS.SETUP.DATA
{
    internal class EvaluationSection : IDBEvaluationSection
    {
        public int Activate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        public int Deactivate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Doubles single quotes so the value stays inside a quoted literal. A null value becomes
        /// an empty string instead of throwing.
        /// </summary>
        private static string EscapeSql(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        #region ICRUDOperations Members

        public int Create(IEnvelope _envelope)
        {
            EvaluationSectionSchema _evaluationSectionSchema = (EvaluationSectionSchema)_envelope.GetMaster();

            // No column list is given, so the values must follow the table's column order: ID,
            // code, title, then company ID.
            string _sqlCmd = "INSERT INTO SETUP_EVALUATIONSECTION VALUES (";

            _sqlCmd += " '" + EscapeSql(_evaluationSectionSchema.EvaluationSectionID) + "',";
            // Code and title are escaped inline rather than through EscapeSql, so a null code or
            // title throws NullReferenceException.
            _sqlCmd += " '" + _evaluationSectionSchema.EvaluationSectionCode.Replace("'", "''") + "',";
            _sqlCmd += " '" + _evaluationSectionSchema.EvaluationSectionTitle.Replace("'", "''") + "',";
			// The company ID is appended without quotes and closes the value list.
			_sqlCmd += Utilities.GetCurrentCompanyID() + ")";

            Database _db = DatabaseFactory.CreateDatabase();

            return _db.ExecuteNonQuery(CommandType.Text, _sqlCmd);
        }

        public int Update(IEnvelope _envelope)
        {
            EvaluationSectionSchema _evaluationSectionSchema = (EvaluationSectionSchema)_envelope.GetMaster();

            string _sqlCmd = "UPDATE SETUP_EVALUATIONSECTION SET ";

            _sqlCmd += " SEV_CODE = '" + _evaluationSectionSchema.EvaluationSectionCode.Replace("'", "''") + "',";
            _sqlCmd += " SEV_TITLE = '" + _evaluationSectionSchema.EvaluationSectionTitle.Replace("'", "''") + "'";
            // Only code and title are set. The ID and company columns keep their stored values.
            _sqlCmd += " WHERE SEV_ID = '" + EscapeSql(_evaluationSectionSchema.EvaluationSectionID) + "'";

            Database _db = DatabaseFactory.CreateDatabase();

            return _db.ExecuteNonQuery(CommandType.Text, _sqlCmd);
        }

        public int Delete(IEnvelope _envelope)
        {
            string _pKeyValue = (string)_envelope.GetMaster();
            Database _db = DatabaseFactory.CreateDatabase();
            // Returns 0 when no section has that ID.
            int _result = _db.ExecuteNonQuery(CommandType.Text,
                    "DELETE FROM SETUP_EVALUATIONSECTION WHERE SEV_ID = '" + _pKeyValue.ToString().Replace("'", "''") + "'");
            return _result;
        }

        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            string _pKeyValue = (string)_envelope.GetMaster();
            Database _db = DatabaseFactory.CreateDatabase();

            // A missing ID yields a DataSet whose table is empty.
            DataSet _ds = _db.ExecuteDataSet(CommandType.Text,
                    "SELECT * FROM SETUP_EVALUATIONSECTION WHERE SEV_ID = '" + _pKeyValue.ToString().Replace("'", "''") + "'");

            IEnvelope _envelope1 = new Envelope();
            _envelope1.SetMaster(_ds);
            return _envelope1;
        }

        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database _db = DatabaseFactory.CreateDatabase();
            // Returns every section, sorted by title from A to Z.
            DataSet _ds = _db.ExecuteDataSet(CommandType.Text, "SELECT * FROM SETUP_EVALUATIONSECTION ORDER BY SEV_TITLE ASC");

            IEnvelope _envelope = new Envelope();
            _envelope.SetMaster(_ds);
            return _envelope;
        }

        #endregion
    }
}
