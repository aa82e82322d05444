/*
 * Stores and reads an employee's family members in SETUP_EMP_FAMILYINFO through Enterprise
 * Library, creating the default database on each call and naming placeholders with
 * BuildParameterName. The static Columns array drives both the INSERT and the UPDATE text.
 * AddParameters binds one value per entry of that array, in the same order, from an
 * EmpFamilyInfoSchema, and the company ID is appended to the INSERT as a literal. Rows are keyed
 * by EMP_ID plus EFI_SEQUENCENO, which Delete and SelectByEmpIDAndSeqNo match on, and
 * SelectMaxSequenceNumber reports the highest number in use for an employee.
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
    /// Family members of an employee (SETUP_EMP_FAMILYINFO), keyed by employee ID and sequence
    /// number. SelectAll serves the family screen's relation list (SYS_SETUP_EMP_RELATION).
    /// </summary>
    internal class EmpFamilyInfo : IDBEmpFamilyInfo
    {
        /// <summary>
        /// Always throws NotSupportedException, as Deactivate does.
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
            // The column list names 14 columns: the 13 entries of Columns in the same order, then
            // CPY_ID, which takes the company ID appended after the loop.
            string _query = "INSERT INTO SETUP_EMP_FAMILYINFO(EMP_ID,EFI_SEQUENCENO,EFI_NAME,RLA_ID,EFI_NEXTOFKIN,EFI_ISemployee,EFI_SRELATIVE_EMP_ID,EFI_DOB,BLG_ID,EFI_ADDRESS,EFI_FAXNO,EFI_EMAIL,EFI_REMARKS,CPY_ID) VALUES (";
            foreach (string _column in Columns)
                _query += _database.BuildParameterName(_column) + ",";
            _query += Utilities.GetCurrentCompanyID() + ")";
            DbCommand _command = _database.GetSqlStringCommand(_query);
            AddParameters(_database, _command, (EmpFamilyInfoSchema)_envelope.GetMaster());
            return _database.ExecuteNonQuery(_command);
        }

        public int Update(IEnvelope _envelope)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            string _query = "UPDATE SETUP_EMP_FAMILYINFO SET ";
            // Starts at index 2 so that EMP_ID and EFI_SEQUENCENO, the key, are never set. The 11
            // columns from EFI_NAME to EFI_REMARKS are set, each followed by a comma except the
            // last, at index 12.
            for (int i = 2; i < Columns.Length; i++)
                _query += Columns[i] + " = " + _database.BuildParameterName(Columns[i]) + (i < Columns.Length - 1 ? ", " : "");
            _query += " WHERE EMP_ID = " + _database.BuildParameterName("EMP_ID") + " AND EFI_SEQUENCENO = " + _database.BuildParameterName("EFI_SEQUENCENO");
            DbCommand _command = _database.GetSqlStringCommand(_query);
            // AddParameters also binds the two key values, and the WHERE placeholders use them.
            AddParameters(_database, _command, (EmpFamilyInfoSchema)_envelope.GetMaster());
            return _database.ExecuteNonQuery(_command);
        }

        /// <summary>
        /// The master is the EmpFamilyInfoSchema of the row (employee ID and sequence number).
        /// </summary>
        public int Delete(IEnvelope _envelope)
        {
            EmpFamilyInfoSchema _schema = (EmpFamilyInfoSchema)_envelope.GetMaster();
            Database _database = DatabaseFactory.CreateDatabase();
            DbCommand _command = _database.GetSqlStringCommand("DELETE FROM SETUP_EMP_FAMILYINFO WHERE EMP_ID = " + _database.BuildParameterName("EMP_ID")
                + " AND EFI_SEQUENCENO = " + _database.BuildParameterName("EFI_SEQUENCENO"));
            _database.AddInParameter(_command, "EMP_ID", DbType.String, _schema.EmployeeID);
            // The sequence number is bound as Int32, the same type AddParameters gives it.
            _database.AddInParameter(_command, "EFI_SEQUENCENO", DbType.Int32, _schema.SequenceNumber);
            return _database.ExecuteNonQuery(_command);
        }

        /// <summary>
        /// The master is the employee ID: every family row of that employee, with its relation's and blood group's titles.
        /// </summary>
        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            // The LEFT OUTER JOINs keep family rows whose relation or blood group has no match;
            // those rows come back with null titles.
            DbCommand _command = _database.GetSqlStringCommand("SELECT FI.*, RLA.RLA_TITLE, BLG.BLG_TITLE FROM SETUP_EMP_FAMILYINFO FI LEFT OUTER JOIN SYS_SETUP_EMP_RELATION RLA ON FI.RLA_ID = RLA.RLA_ID"
                + " LEFT OUTER JOIN SETUP_EMP_BLOODGROUP BLG ON FI.BLG_ID = BLG.BLG_ID WHERE FI.EMP_ID = " + _database.BuildParameterName("EMP_ID") + " ORDER BY FI.EFI_SEQUENCENO");
            _database.AddInParameter(_command, "EMP_ID", DbType.String, (string)_envelope.GetMaster());
            return Wrap(_database.ExecuteDataSet(_command));
        }

        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            // _status is not used, so every relation row is returned, sorted by title.
            return Wrap(_database.ExecuteDataSet(CommandType.Text, "SELECT * FROM SYS_SETUP_EMP_RELATION ORDER BY RLA_TITLE"));
        }

        #endregion

        public IEnvelope SelectByEmpIDAndSeqNo(string empid, string seqno)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            DbCommand _command = _database.GetSqlStringCommand("SELECT * FROM SETUP_EMP_FAMILYINFO WHERE EMP_ID = " + _database.BuildParameterName("EMP_ID")
                + " AND EFI_SEQUENCENO = " + _database.BuildParameterName("EFI_SEQUENCENO"));
            _database.AddInParameter(_command, "EMP_ID", DbType.String, empid);
            // The sequence number is taken as text and bound as a String parameter.
            _database.AddInParameter(_command, "EFI_SEQUENCENO", DbType.String, seqno);
            return Wrap(_database.ExecuteDataSet(_command));
        }

        /// <summary>
        /// The highest sequence number of the employee's family rows, 0 when there is none.
        /// </summary>
        public int SelectMaxSequenceNumber(string employeeId)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            DbCommand _command = _database.GetSqlStringCommand("SELECT MAX(EFI_SEQUENCENO) FROM SETUP_EMP_FAMILYINFO WHERE EMP_ID = " + _database.BuildParameterName("EMP_ID"));
            _database.AddInParameter(_command, "EMP_ID", DbType.String, employeeId);
            object _result = _database.ExecuteScalar(_command);
            // MAX over no rows yields NULL, which is read back as DBNull, so an employee without
            // family rows gets 0. For example, rows numbered 1, 2 and 5 give 5.
            return _result != null && _result != DBNull.Value ? Convert.ToInt32(_result) : 0;
        }

        /// <summary>
        /// Employee codes for the relative-employee lists: EMP_ID, EMP_CODE and EMP_FIRSTNAME (the page builds its Desc from them).
        /// </summary>
        public IEnvelope EMPCODE(RecordStatus _status)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            // _status is not used, so every employee is listed, sorted by code.
            return Wrap(_database.ExecuteDataSet(CommandType.Text, "SELECT EMP_ID, EMP_CODE, EMP_FIRSTNAME FROM SETUP_EMPLOYEE ORDER BY EMP_CODE"));
        }

        /// <summary>
        /// The code of the employee whose ID is the master.
        /// </summary>
        public IEnvelope EMPCODEonly(IEnvelope _envelope)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            DbCommand _command = _database.GetSqlStringCommand("SELECT EMP_CODE FROM SETUP_EMPLOYEE WHERE EMP_ID = " + _database.BuildParameterName("EMP_ID"));
            _database.AddInParameter(_command, "EMP_ID", DbType.String, (string)_envelope.GetMaster());
            return Wrap(_database.ExecuteDataSet(_command));
        }

        /// <summary>
        /// The order of these entries matters. AddParameters pairs each entry with the value at the
        /// same index of its array and picks the DbType by index, and Update skips the first two
        /// entries. Reordering one of these requires reordering the others.
        /// </summary>
        private static readonly string[] Columns = { "EMP_ID", "EFI_SEQUENCENO", "EFI_NAME", "RLA_ID", "EFI_NEXTOFKIN", "EFI_ISemployee", "EFI_SRELATIVE_EMP_ID",
            "EFI_DOB", "BLG_ID", "EFI_ADDRESS", "EFI_FAXNO", "EFI_EMAIL", "EFI_REMARKS" };

        private static void AddParameters(Database _database, DbCommand _command, EmpFamilyInfoSchema _schema)
        {
            // The two booleans become 1 or 0. A birth date equal to DateTime.MinValue is passed as
            // null instead of as that minimum date.
            object[] _values = { _schema.EmployeeID, _schema.SequenceNumber, _schema.EFIName, _schema.Relation, _schema.NextofKin ? 1 : 0, _schema.ISEMPchk ? 1 : 0,
                _schema.EFIEMPcode, _schema.DateOfBirht == DateTime.MinValue ? (object)null : _schema.DateOfBirht, _schema.Blood, _schema.Address, _schema.Faxno,
                _schema.EMAIL, _schema.Remarks };
            for (int i = 0; i < Columns.Length; i++)
                _database.AddInParameter(_command, Columns[i], i == 7 ? DbType.DateTime : (i == 1 || i == 4 || i == 5 ? DbType.Int32 : DbType.String), _values[i]);
        }

        private static IEnvelope Wrap(DataSet _dataSet)
        {
            IEnvelope _response = new Envelope();
            _response.SetMaster(_dataSet);
            return _response;
        }
    }
}
