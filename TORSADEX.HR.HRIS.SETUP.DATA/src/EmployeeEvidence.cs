/*
 * Stores and reads evidence file records in SETUP_EMP_EVIDENCE through the Enterprise Library data
 * block, opening the default configured database on every call. Writes take an
 * EmployeeEvidenceSchema from the envelope's master. AddKey binds the employee ID, reference
 * number and evidence GUID, and AddFile binds the file name, type, extension and description.
 * Where builds the three-column key condition that Update and Delete share, so a row is touched
 * only when all three values match. Reads return the raw DataSet as the master of a new envelope.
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
    /// Files attached as evidence to an employee's pending change (SETUP_EMP_EVIDENCE), keyed by
    /// evidence GUID and grouped by the request's reference number.
    /// </summary>
    internal class EmployeeEvidence : IDBEmployeeEvidence
    {
        /// <summary>
        /// Status changes are not supported for evidence rows: both this method and Deactivate
        /// always throw NotSupportedException.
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
            // The master must be an EmployeeEvidenceSchema; any other type throws
            // InvalidCastException before any database work starts.
            EmployeeEvidenceSchema _schema = (EmployeeEvidenceSchema)_envelope.GetMaster();
            Database _database = DatabaseFactory.CreateDatabase();
            // The column list and the placeholders are written in the same order, and AddKey then
            // AddFile add the parameters in that same order. BuildParameterName adds the
            // provider's prefix to each name.
            string _query = "INSERT INTO SETUP_EMP_EVIDENCE(EMP_ID,REF_NO,EVD_GUID,EVD_FILENAME,EVD_TYPE,EVD_EXT,EVD_DESC) VALUES (";
            _query += _database.BuildParameterName("EMP_ID") + "," + _database.BuildParameterName("REF_NO") + "," + _database.BuildParameterName("EVD_GUID") + ",";
            _query += _database.BuildParameterName("EVD_FILENAME") + "," + _database.BuildParameterName("EVD_TYPE") + ",";
            _query += _database.BuildParameterName("EVD_EXT") + "," + _database.BuildParameterName("EVD_DESC") + ")";
            DbCommand _command = _database.GetSqlStringCommand(_query);
            AddKey(_database, _command, _schema);
            AddFile(_database, _command, _schema);
            // Returns the number of rows inserted, as reported by the provider.
            return _database.ExecuteNonQuery(_command);
        }

        public int Update(IEnvelope _envelope)
        {
            // Only the four file columns are changed; the key values come from the schema and are
            // used only to find the row through Where.
            EmployeeEvidenceSchema _schema = (EmployeeEvidenceSchema)_envelope.GetMaster();
            Database _database = DatabaseFactory.CreateDatabase();
            string _query = "UPDATE SETUP_EMP_EVIDENCE SET EVD_FILENAME = " + _database.BuildParameterName("EVD_FILENAME") + ", EVD_TYPE = " + _database.BuildParameterName("EVD_TYPE");
            _query += ", EVD_EXT = " + _database.BuildParameterName("EVD_EXT") + ", EVD_DESC = " + _database.BuildParameterName("EVD_DESC") + Where(_database);
            DbCommand _command = _database.GetSqlStringCommand(_query);
            // AddKey supplies the EVD_GUID, REF_NO and EMP_ID values the WHERE clause needs, and
            // AddFile supplies the new SET values.
            AddKey(_database, _command, _schema);
            AddFile(_database, _command, _schema);
            // Returns the affected row count, which is 0 when no row has all three key values.
            return _database.ExecuteNonQuery(_command);
        }

        /// <summary>
        /// The master is the EmployeeEvidenceSchema holding the GUID, reference number and employee.
        /// </summary>
        public int Delete(IEnvelope _envelope)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            // A delete needs only the key parameters, so AddFile is not called here.
            DbCommand _command = _database.GetSqlStringCommand("DELETE FROM SETUP_EMP_EVIDENCE" + Where(_database));
            AddKey(_database, _command, (EmployeeEvidenceSchema)_envelope.GetMaster());
            return _database.ExecuteNonQuery(_command);
        }

        /// <summary>
        /// The master is the evidence GUID.
        /// </summary>
        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            // Unlike Update and Delete, this matches on the GUID alone, so every row with that
            // GUID is returned whatever its employee or reference.
            DbCommand _command = _database.GetSqlStringCommand("SELECT * FROM SETUP_EMP_EVIDENCE WHERE EVD_GUID = " + _database.BuildParameterName("EVD_GUID"));
            // The master must be the GUID string itself; a master of any other type throws
            // InvalidCastException.
            _database.AddInParameter(_command, "EVD_GUID", DbType.String, (string)_envelope.GetMaster());
            IEnvelope _response = new Envelope();
            _response.SetMaster(_database.ExecuteDataSet(_command));
            return _response;
        }

        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            IEnvelope _response = new Envelope();
            // Returns every evidence row in the table, with no filter and no ordering.
            _response.SetMaster(_database.ExecuteDataSet(CommandType.Text, "SELECT * FROM SETUP_EMP_EVIDENCE"));
            return _response;
        }

        #endregion

        /// <summary>
        /// The evidence files of one request (reference number) of one employee.
        /// </summary>
        public IEnvelope SelectEvidenceById(string refno, string _empid)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            // Both the request reference and the employee must match, so the same reference number
            // under another employee returns nothing here.
            DbCommand _command = _database.GetSqlStringCommand("SELECT * FROM SETUP_EMP_EVIDENCE WHERE REF_NO = " + _database.BuildParameterName("REF_NO")
                + " AND EMP_ID = " + _database.BuildParameterName("EMP_ID"));
            _database.AddInParameter(_command, "REF_NO", DbType.String, refno);
            _database.AddInParameter(_command, "EMP_ID", DbType.String, _empid);
            IEnvelope _response = new Envelope();
            _response.SetMaster(_database.ExecuteDataSet(_command));
            return _response;
        }

        /// <summary>
        /// Shared by Update and Delete; the parameter names used here must match the ones AddKey
        /// adds.
        /// </summary>
        private static string Where(Database _database)
        {
            return " WHERE EVD_GUID = " + _database.BuildParameterName("EVD_GUID") + " AND REF_NO = " + _database.BuildParameterName("REF_NO")
                + " AND EMP_ID = " + _database.BuildParameterName("EMP_ID");
        }

        /// <summary>
        /// Binds all three key columns as strings. Create uses them as insert values, and Update
        /// and Delete use them for the WHERE clause.
        /// </summary>
        private static void AddKey(Database _database, DbCommand _command, EmployeeEvidenceSchema _schema)
        {
            _database.AddInParameter(_command, "EMP_ID", DbType.String, _schema.EmployeeID);
            _database.AddInParameter(_command, "REF_NO", DbType.String, _schema.RefrenceNo);
            _database.AddInParameter(_command, "EVD_GUID", DbType.String, _schema.EvidenceID);
        }

        private static void AddFile(Database _database, DbCommand _command, EmployeeEvidenceSchema _schema)
        {
            _database.AddInParameter(_command, "EVD_FILENAME", DbType.String, _schema.EvidenceName);
            _database.AddInParameter(_command, "EVD_TYPE", DbType.String, _schema.EvidenceType);
            _database.AddInParameter(_command, "EVD_EXT", DbType.String, _schema.EvidenceExt);
            _database.AddInParameter(_command, "EVD_DESC", DbType.String, _schema.EvidenceDescription);
        }
    }
}
