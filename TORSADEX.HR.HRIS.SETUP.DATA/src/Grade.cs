/*
 * Maps grades to SETUP_GRADE using SQL text commands built from envelope values. Create and Update
 * take a GradeSchema as master. SelectByID and Delete take the GRD_ID string as master, and reads
 * wrap a DataSet in a new envelope. Delete also clears a matching gn_code entry before removing
 * the grade.
 */
using System;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;

namespace TORSADEX.HR.HRIS.SETUP.DATA
{
    internal class Grade: IDBGrade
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
        /// Doubles single quotes for quoted literals. A null value becomes an empty string.
        /// </summary>
        private static string EscapeSql(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        #region ICRUDOperations Members

        public int Create(IEnvelope _envelope)
        {
            GradeSchema _gradeSchema = (GradeSchema)_envelope.GetMaster();

            // Without a column list, the values must match the table's column order: ID, code,
            // title, company ID.
            string _sqlCmd = "INSERT INTO SETUP_GRADE VALUES (";

            _sqlCmd += " '" + EscapeSql(_gradeSchema.GradeID) + "',";
            // A null code or title throws NullReferenceException here, unlike values passed
            // through EscapeSql.
            _sqlCmd += " '" + _gradeSchema.GradeCode.Replace("'", "''") + "',";
            _sqlCmd += " '" + _gradeSchema.GradeTitle.Replace("'", "''") + "',";
			// The company ID is appended unquoted as the last value.
			_sqlCmd += Utilities.GetCurrentCompanyID() + ")";

            Database _db = DatabaseFactory.CreateDatabase();

            return _db.ExecuteNonQuery(CommandType.Text, _sqlCmd);
        }

        public int Update(IEnvelope _envelope)
        {
            GradeSchema _gradeSchema = (GradeSchema)_envelope.GetMaster();

            string _sqlCmd = "UPDATE SETUP_GRADE SET ";

            _sqlCmd += " GRD_CODE = '" + _gradeSchema.GradeCode.Replace("'", "''") + "',";
            _sqlCmd += " GRD_TITLE = '" + _gradeSchema.GradeTitle.Replace("'", "''") + "' ";
            // The row is matched on GRD_ID alone, and the count is 0 when no grade has that ID.
            _sqlCmd += " WHERE GRD_ID = '" + EscapeSql(_gradeSchema.GradeID) + "'";

            Database _db = DatabaseFactory.CreateDatabase();

            return _db.ExecuteNonQuery(CommandType.Text, _sqlCmd);
        }

        public int Delete(IEnvelope _envelope)
        {
            string _pKeyValue = (string)_envelope.GetMaster();
            Database _db = DatabaseFactory.CreateDatabase();

            // Delete needs both parts of the envelope. The master is the grade ID, and the detail
            // is an HRMSSynlogSchema whose HSL_spkname1 selects the gn_code rows to remove.
            HRMSSynlogSchema _synlogSchema = (HRMSSynlogSchema)_envelope.GetDetail();
            // This statement's row count is discarded. It runs as its own command before the grade
            // delete.
            _db.ExecuteNonQuery(CommandType.Text, "DELETE FROM gn_code Where cd_scode ='"+EscapeSql(_synlogSchema.HSL_spkname1)+"'");

            // Only the SETUP_GRADE delete count is returned, so callers cannot tell from the
            // result whether any gn_code rows were removed.
            int _result = _db.ExecuteNonQuery(CommandType.Text,
                    "DELETE FROM SETUP_GRADE WHERE GRD_ID = '" + _pKeyValue.ToString().Replace("'", "''") + "'");
            return _result;
        }

        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            string _pKeyValue = (string)_envelope.GetMaster();
            Database _db = DatabaseFactory.CreateDatabase();

            DataSet _ds = _db.ExecuteDataSet(CommandType.Text,
                    "SELECT * FROM SETUP_GRADE WHERE GRD_ID = '" + _pKeyValue.ToString().Replace("'", "''") + "'");

            IEnvelope _envelope1 = new Envelope();
            _envelope1.SetMaster(_ds);
            return _envelope1;
        }

        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database _db = DatabaseFactory.CreateDatabase();
            // Returns every grade, sorted by title from A to Z.
            DataSet _ds = _db.ExecuteDataSet(CommandType.Text, "SELECT * FROM SETUP_GRADE ORDER BY GRD_TITLE ASC");

            IEnvelope _envelope = new Envelope();
            _envelope.SetMaster(_ds);
            return _envelope;
        }

        #endregion
    }
}
