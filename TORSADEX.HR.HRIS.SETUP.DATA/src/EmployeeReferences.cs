/*
 * Reads and writes an employee's reference rows in SETUP_EMP_REFERENCES, each identified by
 * employee ID plus REF_SEQ_NO, and reads one mail body template from SETUP_EMAIL_BODY. The static
 * Columns array drives the writes: Create lists every column, Update sets all but the two key
 * columns, and AddParameters binds the schema's values at the same positions. Where supplies the
 * shared two-column key condition for updates, deletes and single-row reads. Wrap puts a DataSet
 * into a new envelope as its master, and every call opens the default configured database.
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
    /// An employee's references (SETUP_EMP_REFERENCES), keyed by employee ID and REF_SEQ_NO, and
    /// the mail body templates (SETUP_EMAIL_BODY) the profile screens send on a change.
    /// </summary>
    internal class EmployeeReferences : IDBEmpReferences
    {
        /// <summary>
        /// Status changes are not supported: both this method and Deactivate always throw
        /// NotSupportedException.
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

        public int Create(IEnvelope _envelope)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            // The column names and the placeholders both come from Columns, so the insert lists
            // all twelve columns in the same order.
            string _query = "INSERT INTO SETUP_EMP_REFERENCES(" + string.Join(",", Columns) + ") VALUES (";
            _query += string.Join(",", Array.ConvertAll(Columns, _database.BuildParameterName)) + ")";
            DbCommand _command = _database.GetSqlStringCommand(_query);
            AddParameters(_database, _command, (EmployeeReferencesSchema)_envelope.GetMaster());
            return _database.ExecuteNonQuery(_command);
        }

        public int Update(IEnvelope _envelope)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            string _query = "UPDATE SETUP_EMP_REFERENCES SET ";
            // Starts at index 2 to skip EMP_ID and REF_SEQ_NO, which only identify the row. The
            // last column gets no trailing comma, so the text runs straight into the WHERE clause,
            // as in "REF_CNIC = <param> WHERE EMP_ID = ...".
            for (int i = 2; i < Columns.Length; i++)
                _query += Columns[i] + " = " + _database.BuildParameterName(Columns[i]) + (i < Columns.Length - 1 ? ", " : "");
            DbCommand _command = _database.GetSqlStringCommand(_query + Where(_database));
            // Binds all twelve values, including the two key values the WHERE clause uses.
            AddParameters(_database, _command, (EmployeeReferencesSchema)_envelope.GetMaster());
            return _database.ExecuteNonQuery(_command);
        }

        public int Delete(IEnvelope _envelope)
        {
            // Goes through DeleteReference, so the master must be an EmployeeReferencesSchema here
            // as well.
            return DeleteReference(_envelope);
        }

        /// <summary>
        /// The master is the employee ID: every reference of that employee.
        /// </summary>
        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            // Ordered by REF_SEQ_NO so the references come back in sequence order.
            DbCommand _command = _database.GetSqlStringCommand("SELECT * FROM SETUP_EMP_REFERENCES WHERE EMP_ID = " + _database.BuildParameterName("EMP_ID") + " ORDER BY REF_SEQ_NO");
            _database.AddInParameter(_command, "EMP_ID", DbType.String, (string)_envelope.GetMaster());
            return Wrap(_database.ExecuteDataSet(_command));
        }

        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            return Wrap(_database.ExecuteDataSet(CommandType.Text, "SELECT * FROM SETUP_EMP_REFERENCES"));
        }

        #endregion

        /// <summary>
        /// The highest reference number of the employee, 0 when there is none.
        /// </summary>
        public int SelectMaxSequenceNumber(string employeeId)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            DbCommand _command = _database.GetSqlStringCommand("SELECT MAX(REF_SEQ_NO) FROM SETUP_EMP_REFERENCES WHERE EMP_ID = " + _database.BuildParameterName("EMP_ID"));
            _database.AddInParameter(_command, "EMP_ID", DbType.String, employeeId);
            // MAX over no rows gives a single NULL, which arrives as DBNull and maps to 0. With
            // sequence numbers 1, 2 and 5 the result is 5. Convert.ToInt32 accepts whatever
            // numeric type the provider returns.
            object _result = _database.ExecuteScalar(_command);
            return _result != null && _result != DBNull.Value ? Convert.ToInt32(_result) : 0;
        }

        public IEnvelope SelectByEmpIDAndSeqNo(string empid, int seqno)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            // Returns the rows that have both the employee ID and the sequence number, or an empty
            // table.
            DbCommand _command = _database.GetSqlStringCommand("SELECT * FROM SETUP_EMP_REFERENCES" + Where(_database));
            _database.AddInParameter(_command, "EMP_ID", DbType.String, empid);
            _database.AddInParameter(_command, "REF_SEQ_NO", DbType.Int32, seqno);
            return Wrap(_database.ExecuteDataSet(_command));
        }

        /// <summary>
        /// The master is the EmployeeReferencesSchema of the row (employee ID and sequence number).
        /// </summary>
        public int DeleteReference(IEnvelope _envelope)
        {
            EmployeeReferencesSchema _schema = (EmployeeReferencesSchema)_envelope.GetMaster();
            Database _database = DatabaseFactory.CreateDatabase();
            DbCommand _command = _database.GetSqlStringCommand("DELETE FROM SETUP_EMP_REFERENCES" + Where(_database));
            _database.AddInParameter(_command, "EMP_ID", DbType.String, _schema.EmployeeID);
            _database.AddInParameter(_command, "REF_SEQ_NO", DbType.Int32, _schema.SequenceNumber);
            return _database.ExecuteNonQuery(_command);
        }

        public int UpdateEvidenceTag(IEnvelope _envelope)
        {
            EmployeeReferencesSchema _schema = (EmployeeReferencesSchema)_envelope.GetMaster();
            Database _database = DatabaseFactory.CreateDatabase();
            // Changes only REF_EVIDENCE_TAG of the one reference; every other column keeps its
            // value.
            DbCommand _command = _database.GetSqlStringCommand("UPDATE SETUP_EMP_REFERENCES SET REF_EVIDENCE_TAG = " + _database.BuildParameterName("REF_EVIDENCE_TAG") + Where(_database));
            _database.AddInParameter(_command, "REF_EVIDENCE_TAG", DbType.Int32, _schema.EvidenceTag);
            _database.AddInParameter(_command, "EMP_ID", DbType.String, _schema.EmployeeID);
            _database.AddInParameter(_command, "REF_SEQ_NO", DbType.Int32, _schema.SequenceNumber);
            return _database.ExecuteNonQuery(_command);
        }

        /// <summary>
        /// The mail body (EB_BODY) kept for a key, module, screen and table.
        /// </summary>
        public IEnvelope SelectEmailBodyFOrmatByID(int Id, string Module, string Screenname, string Tablename)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            // All four values must match, so the same EB_ID under another module, screen or table
            // is not returned.
            DbCommand _command = _database.GetSqlStringCommand("SELECT * FROM SETUP_EMAIL_BODY WHERE EB_ID = " + _database.BuildParameterName("EB_ID")
                + " AND EB_MODULE = " + _database.BuildParameterName("EB_MODULE") + " AND EB_SCREEN = " + _database.BuildParameterName("EB_SCREEN")
                + " AND EB_TABLE = " + _database.BuildParameterName("EB_TABLE"));
            _database.AddInParameter(_command, "EB_ID", DbType.Int32, Id);
            _database.AddInParameter(_command, "EB_MODULE", DbType.String, Module);
            _database.AddInParameter(_command, "EB_SCREEN", DbType.String, Screenname);
            _database.AddInParameter(_command, "EB_TABLE", DbType.String, Tablename);
            return Wrap(_database.ExecuteDataSet(_command));
        }

        /// <summary>
        /// The order here matters. AddParameters pairs each name with the value at the same index,
        /// Update skips the first two entries as the key, and Create uses this order for both of
        /// its lists. A new column needs an entry here and one in _values at the same position.
        /// </summary>
        private static readonly string[] Columns = { "EMP_ID", "REF_SEQ_NO", "REF_NAME", "REF_DESIGNATION", "REF_COMAPNY", "REF_ADDRESS", "REF_PHONENO",
            "REF_CELL_NO", "REF_EMAIL", "REF_EVIDENCE_TAG", "REF_INTERNAL_TAG", "REF_CNIC" };

        private static string Where(Database _database)
        {
            return " WHERE EMP_ID = " + _database.BuildParameterName("EMP_ID") + " AND REF_SEQ_NO = " + _database.BuildParameterName("REF_SEQ_NO");
        }

        private static void AddParameters(Database _database, DbCommand _command, EmployeeReferencesSchema _schema)
        {
            object[] _values = { _schema.EmployeeID, _schema.SequenceNumber, _schema.RefrenceName, _schema.Designation, _schema.Company, _schema.Address,
                _schema.PhoneNo, _schema.CellNo, _schema.Email, _schema.EvidenceTag, _schema.InternalReferenceTag, _schema.CNIC };
            // The parameter type follows each value's runtime type: an int binds as Int32, and
            // anything else, null included, binds as String.
            for (int i = 0; i < Columns.Length; i++)
                _database.AddInParameter(_command, Columns[i], _values[i] is int ? DbType.Int32 : DbType.String, _values[i]);
        }

        private static IEnvelope Wrap(DataSet _dataSet)
        {
            IEnvelope _response = new Envelope();
            _response.SetMaster(_dataSet);
            return _response;
        }
    }
}
