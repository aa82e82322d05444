/*
 * Reads and writes reimbursement setup rows through the Enterprise Library Database class. Each
 * method gets its own database from DatabaseFactory, builds a SQL string, binds named parameters
 * and executes it, so no state is shared between calls. Reimbursement types live in
 * REIM_SETUP_TYPE_HR on the HR side and REIM_SETUP_TYPE on the payroll side. Per-employee
 * assignments live in SETUP_EMP_REIMBURSEMENT (HR) and EMPBASIC_REIMB_ELIGIBILITY (payroll).
 * Writers read a ReimBursementTypeSchema from the envelope's master and return the affected-row
 * count; readers return a new Envelope whose master is the DataSet. SelecttMaxSequenceNumber
 * reports the highest HR sequence number, and the insert methods take the sequence number already
 * set on the schema rather than computing one.
 */
#region NAMESPACES

using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.REIMBURSEMENT.CORE;
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;

#endregion

namespace TORSADEX.HR.HRIS.REIMBURSEMENT.DATA
{
    /// <summary>
    /// Activate, Deactivate, SelectByID and GetAll throw NotSupportedException, so callers of the
    /// ICRUDOperations contract must not rely on them here.
    /// </summary>
    internal class TypesOfSetup : IDBTypesofSetup, ICRUDOperations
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
        /// Inserts with positional VALUES and no column list, so ID, Code, Title must match the
        /// column order of REIM_SETUP_TYPE_HR; adding or reordering columns in that table makes
        /// this statement fail or misplace values.
        /// </summary>
        public int Create(IEnvelope _envelope)
        {
            #region  DBSTATEMENT

            // The cast throws InvalidCastException when the master is another type; a null master
            // passes the cast and fails later at _schema.ID.
            ReimBursementTypeSchema _schema = (ReimBursementTypeSchema)_envelope.GetMaster();
            // The parameterless overload opens the default database named in the application's
            // configuration.
            Database _HRISDatabase = DatabaseFactory.CreateDatabase();

            // BuildParameterName adds the provider's parameter prefix, such as "@ID" on SQL
            // Server, so the placeholders match the parameters added below.
            string statement = "INSERT INTO REIM_SETUP_TYPE_HR VALUES (";
            statement += " " + _HRISDatabase.BuildParameterName("ID") + ",";
            statement += " " + _HRISDatabase.BuildParameterName("Code") + ",";
            statement += " " + _HRISDatabase.BuildParameterName("Title") + ")";
            DbCommand command = _HRISDatabase.GetSqlStringCommand(statement);
            // AddInParameter takes the bare name and prefixes it itself, so "ID" here binds to the
            // placeholder built from "ID" above.
            _HRISDatabase.AddInParameter(command, "ID", DbType.String, _schema.ID);
            _HRISDatabase.AddInParameter(command, "Code", DbType.String, _schema.Code);
            _HRISDatabase.AddInParameter(command, "Title", DbType.String, _schema.Title);
            #endregion

            return _HRISDatabase.ExecuteNonQuery(command);
        }

        /// <summary>
        /// Rows are matched on RTYP_ID, so this method can change only the code and title, never
        /// the ID; it returns 0 when no row has that ID.
        /// </summary>
        public int Update(IEnvelope _envelope)
        {
            #region DBSTATEMENT
            ReimBursementTypeSchema _schema = (ReimBursementTypeSchema)_envelope.GetMaster();
            Database _HRISDatabase = DatabaseFactory.CreateDatabase();
            StringBuilder sb = new StringBuilder();
            sb.Append("UPDATE REIM_SETUP_TYPE_HR SET ");
            sb.Append(" RTYP_CODE = " + _HRISDatabase.BuildParameterName("Code") + ",");
            sb.Append(" RTYP_TITLE     =" + _HRISDatabase.BuildParameterName("Title"));
            sb.Append(" WHERE RTYP_ID =" + _HRISDatabase.BuildParameterName("ID"));
            DbCommand command = _HRISDatabase.GetSqlStringCommand(sb.ToString());
            // Parameters are added in the order their placeholders appear (Code, Title, ID), which
            // keeps binding correct for providers that bind by position rather than by name.
            _HRISDatabase.AddInParameter(command, "Code", DbType.String, _schema.Code);
            _HRISDatabase.AddInParameter(command, "Title", DbType.String, _schema.Title);
            _HRISDatabase.AddInParameter(command, "ID", DbType.String, _schema.ID);
            #endregion

            return _HRISDatabase.ExecuteNonQuery(command);
        }

        /// <summary>
        /// Removes the type whose RTYP_ID equals the schema ID; the result is 0 when nothing
        /// matches and 1 for a single match.
        /// </summary>
        public int Delete(IEnvelope _envelope)
        {
            #region DBSTATEMENT
            ReimBursementTypeSchema _schema = (ReimBursementTypeSchema)_envelope.GetMaster();
            Database _HRISDatabase = DatabaseFactory.CreateDatabase();
            string statement = @"DELETE FROM REIM_SETUP_TYPE_HR
             WHERE RTYP_ID = " + _HRISDatabase.BuildParameterName("ID");
            DbCommand command = _HRISDatabase.GetSqlStringCommand(statement);
            _HRISDatabase.AddInParameter(command, "ID", DbType.String, _schema.ID);
            #endregion

            return _HRISDatabase.ExecuteNonQuery(command);
        }

        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Returns the whole table in the DataSet's first table; because of SELECT *, its columns
        /// follow the table's current definition.
        /// </summary>
        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database _Database = DatabaseFactory.CreateDatabase();
            DataSet _Data = _Database.ExecuteDataSet(CommandType.Text, @"SELECT * FROM REIM_SETUP_TYPE_HR 
                                                 ");
            IEnvelope _envelope = new Envelope();
            _envelope.SetMaster(_Data);

            return _envelope;
        }

        public IEnvelope GetAll(RecordStatus _status)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// MAX runs over every row of SETUP_EMP_REIMBURSEMENT, not one employee's rows, so stored
        /// sequence numbers 1, 2 and 5 give 5 whoever they belong to.
        /// </summary>
        public int SelecttMaxSequenceNumber(IEnvelope _envelope)
        {
            Database _Database = DatabaseFactory.CreateDatabase();
            object returnValue = "";
            returnValue = _Database.ExecuteScalar(CommandType.Text, "select max(ere_seq_no) from SETUP_EMP_REIMBURSEMENT");
            // MAX over an empty table yields DBNull, which maps to 0 here instead of failing in
            // Convert.ToInt32.
            if (returnValue != DBNull.Value)
                return Convert.ToInt32(returnValue);
            else
                return 0;
        }

        /// <summary>
        /// Column order is employee ID, sequence number, type ID, group ID, start date, end date;
        /// the sequence number and both dates are written into the SQL text itself, while the three
        /// IDs are bound as parameters.
        /// </summary>
        public int InsertReim(IEnvelope _envelope)
        {
            #region DBSTATEMENT

            Database _HRISDatabase = DatabaseFactory.CreateDatabase();
            string statement = "";
            ReimBursementTypeSchema _schema = (ReimBursementTypeSchema)_envelope.GetMaster();
            statement += "INSERT INTO SETUP_EMP_REIMBURSEMENT VALUES (";
            statement += " " + _HRISDatabase.BuildParameterName("EmployeeId") + ",";
            statement += " " + _schema.SequenceNo + ",";
            statement += " " + _HRISDatabase.BuildParameterName("ID") + ",";
            statement += " " + _HRISDatabase.BuildParameterName("GroupId") + ",";
            // An unset DateTime prints as 01/01/0001 and is stored as NULL. The invariant culture
            // keeps "/" as the separator, so the comparison does not depend on the thread's
            // culture.
            statement += (_schema.StartDate.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) == "01/01/0001") ? ("NULL,") : (GlobalVariableClass.SetDateFormat(_schema.StartDate, _HRISDatabase) + ",");
            // The end date closes the VALUES list, so its unset case emits "NULL)" instead of
            // "NULL,".
            if (_schema.EndDate.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) == "01/01/0001")
            {
                statement += ("NULL)");
            }
            else
            {
                // A set end date is formatted by SetDateFormat and followed by the closing
                // parenthesis.
                statement += (_schema.EndDate.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) == "01/01/0001") ? ("NULL,") : (GlobalVariableClass.SetDateFormat(_schema.EndDate, _HRISDatabase) + ")");
            }
            DbCommand command = _HRISDatabase.GetSqlStringCommand(statement);
            _HRISDatabase.AddInParameter(command, "EmployeeId", DbType.String, _schema.EmployeeId);
            _HRISDatabase.AddInParameter(command, "ID", DbType.String, _schema.ID);
            _HRISDatabase.AddInParameter(command, "GroupId", DbType.String, _schema.GroupId);
            // ExecuteNonQuery gives the number of inserted rows, 1 on success; database errors
            // such as a duplicate key surface as exceptions.
            int _result = _HRISDatabase.ExecuteNonQuery(command);
            #endregion
            return _result;
        }

        /// <summary>
        /// Returns one employee's assignments with the type title and group description. The inner
        /// joins drop any assignment whose type or group row is missing, so the row count can be
        /// lower than in SETUP_EMP_REIMBURSEMENT.
        /// </summary>
        public IEnvelope SelectEmployeeId(string EmpId)
        {
            Database _Database = DatabaseFactory.CreateDatabase();
            string stmt = @"select SER.EMP_ID,SER.ERE_SEQ_NO,SER.RTYP_ID,SER.RGP_ID,
                                SER.ERE_STARTDATE,
                                SER.ERE_ENDDATE,RT.RTYP_TITLE,RG.RGP_DESC
                                from SETUP_EMP_REIMBURSEMENT SER
                                INNER JOIN REIM_SETUP_TYPE_HR RT on SER.RTYP_ID=RT.RTYP_ID
                                INNER JOIN REIM_SETUP_GROUP_HR RG on SER.RGP_ID=RG.RGP_ID
                            where SER.EMP_ID = " + _Database.BuildParameterName("EmpId") + @"
                           ";
            DbCommand command = _Database.GetSqlStringCommand(stmt);
            _Database.AddInParameter(command, "EmpId", DbType.String, EmpId);
            DataSet _Data = _Database.ExecuteDataSet(command);

            IEnvelope _envelope = new Envelope();
            _envelope.SetMaster(_Data);

            return _envelope;
        }

        /// <summary>
        /// Rewrites the type, group and dates of one existing assignment; the employee ID and
        /// sequence number select the row and are not changed.
        /// </summary>
        public int UpdateReim(IEnvelope _envelope)
        {
            Database _HRISDatabase = DatabaseFactory.CreateDatabase();
            ReimBursementTypeSchema _schema = (ReimBursementTypeSchema)_envelope.GetMaster();
            StringBuilder sb = new StringBuilder();
            sb.Append("UPDATE SETUP_EMP_REIMBURSEMENT SET ");
            sb.Append(" RTYP_ID = " + _HRISDatabase.BuildParameterName("ID") + ",");
            sb.Append(" RGP_ID = " + _HRISDatabase.BuildParameterName("GroupId") + ",");
            // The start date is always written through SetDateFormat; an end date on
            // DateTime.MinValue's day is written as NULL, as in InsertReim.
            sb.Append(" ERE_STARTDATE = "+ GlobalVariableClass.SetDateFormat(_schema.StartDate,_HRISDatabase) +"," );
            sb.Append(" ERE_ENDDATE = " + ((_schema.EndDate.Date == DateTime.MinValue) ? "NULL" : GlobalVariableClass.SetDateFormat(_schema.EndDate, _HRISDatabase)));
            // The row key is EMP_ID plus ERE_SEQ_NO, with the sequence number spliced in as an
            // integer literal; no match gives a result of 0.
            sb.Append(" WHERE EMP_ID =" + _HRISDatabase.BuildParameterName("EmployeeId") + " AND ERE_SEQ_NO=" + _schema.SequenceNo);
            DbCommand command = _HRISDatabase.GetSqlStringCommand(sb.ToString());
            _HRISDatabase.AddInParameter(command, "ID", DbType.String, _schema.ID);
            _HRISDatabase.AddInParameter(command, "GroupId", DbType.String, _schema.GroupId);
            _HRISDatabase.AddInParameter(command, "EmployeeId", DbType.String, _schema.EmployeeId);
            return _HRISDatabase.ExecuteNonQuery(command);
        }

        /// <summary>
        /// Deletes one HR assignment chosen by employee and sequence number. Unlike UpdateReim, the
        /// sequence number is written inside quotes, so it is compared as a quoted literal.
        /// </summary>
        public int DeleteFromApplyReim(IEnvelope _envelope)
        {
            #region DBSTATEMENT
            ReimBursementTypeSchema _schema = (ReimBursementTypeSchema)_envelope.GetMaster();
            Database _HRISDatabase = DatabaseFactory.CreateDatabase();
            string _statement = @"DELETE FROM SETUP_EMP_REIMBURSEMENT
             WHERE EMP_ID = " + _HRISDatabase.BuildParameterName("EmployeeId") + " AND ERE_SEQ_NO='" + _schema.SequenceNo + "' "; ;
            DbCommand command = _HRISDatabase.GetSqlStringCommand(_statement);
            _HRISDatabase.AddInParameter(command, "EmployeeId", DbType.String, _schema.EmployeeId);
            #endregion

            return _HRISDatabase.ExecuteNonQuery(command);
        }

        /// <summary>
        /// The DataSet holds only RTYP_TITLE; an unknown ID gives a table with no rows rather than
        /// an exception.
        /// </summary>
        public IEnvelope GetReimTypeTitleByID(string _ID)
        {
            Database _Database = DatabaseFactory.CreateDatabase();
            string _statment = @"select RTYP_TITLE from REIM_SETUP_TYPE_HR
                            where RTYP_ID = " + _Database.BuildParameterName("ID");
            DbCommand command = _Database.GetSqlStringCommand(_statment);
            _Database.AddInParameter(command, "ID", DbType.String, _ID);
            DataSet _Data = _Database.ExecuteDataSet(command);
            IEnvelope _envelope = new Envelope();
            _envelope.SetMaster(_Data);
            return _envelope;
        }

        /// <summary>
        /// Mirrors Create against the payroll table REIM_SETUP_TYPE; its positional ID, Code, Title
        /// order must match that table's columns.
        /// </summary>
        public int InsertReimTypePayroll(IEnvelope _envelope)
        {
            #region  DBSTATEMENT

            ReimBursementTypeSchema _schema = (ReimBursementTypeSchema)_envelope.GetMaster();
            Database _HRISDatabase = DatabaseFactory.CreateDatabase();

            string statement = "INSERT INTO REIM_SETUP_TYPE VALUES (";
            statement += " " + _HRISDatabase.BuildParameterName("ID") + ",";
            statement += " " + _HRISDatabase.BuildParameterName("Code") + ",";
            statement += " " + _HRISDatabase.BuildParameterName("Title") + ")";
            DbCommand command = _HRISDatabase.GetSqlStringCommand(statement);
            _HRISDatabase.AddInParameter(command, "ID", DbType.String, _schema.ID);
            _HRISDatabase.AddInParameter(command, "Code", DbType.String, _schema.Code);
            _HRISDatabase.AddInParameter(command, "Title", DbType.String, _schema.Title);
            #endregion

            return _HRISDatabase.ExecuteNonQuery(command);
        }

        /// <summary>
        /// Matches the payroll type on RST_STypeID and rewrites RST_SCode and RST_STitle, leaving
        /// the ID unchanged.
        /// </summary>
        public int UpdateReimTypePayroll(IEnvelope _envelope)
        {
            #region DBSTATEMENT
            ReimBursementTypeSchema _schema = (ReimBursementTypeSchema)_envelope.GetMaster();
            Database _HRISDatabase = DatabaseFactory.CreateDatabase();
            StringBuilder sb = new StringBuilder();
            sb.Append("UPDATE REIM_SETUP_TYPE SET ");
            sb.Append(" RST_SCode = " + _HRISDatabase.BuildParameterName("Code") + ",");
            sb.Append(" RST_STitle     =" + _HRISDatabase.BuildParameterName("Title"));

            sb.Append(" WHERE RST_STypeID =" + _HRISDatabase.BuildParameterName("ID"));
            DbCommand command = _HRISDatabase.GetSqlStringCommand(sb.ToString());
            _HRISDatabase.AddInParameter(command, "Code", DbType.String, _schema.Code);
            _HRISDatabase.AddInParameter(command, "Title", DbType.String, _schema.Title);
            _HRISDatabase.AddInParameter(command, "ID", DbType.String, _schema.ID);
            #endregion

            return _HRISDatabase.ExecuteNonQuery(command);
        }

        /// <summary>
        /// Deletes the payroll type whose RST_STypeID equals the schema ID, returning 0 when none
        /// matches.
        /// </summary>
        public int DeleteReimTypePayroll(IEnvelope _envelope)
        {
            #region DBSTATEMENT
            ReimBursementTypeSchema _schema = (ReimBursementTypeSchema)_envelope.GetMaster();
            Database _HRISDatabase = DatabaseFactory.CreateDatabase();
            string statement = @"DELETE FROM REIM_SETUP_TYPE
             WHERE RST_STypeID = " + _HRISDatabase.BuildParameterName("ID");
            DbCommand command = _HRISDatabase.GetSqlStringCommand(statement);
            _HRISDatabase.AddInParameter(command, "ID", DbType.String, _schema.ID);
            #endregion

            return _HRISDatabase.ExecuteNonQuery(command);
        }

        /// <summary>
        /// Same shape and date handling as InsertReim, but the first column is filled from
        /// schema.Code rather than EmployeeId; Update and Delete below also match ERE_sEmployee
        /// against Code, so the payroll side keys employees by Code.
        /// </summary>
        public int InsertEmpReimPayroll(IEnvelope _envelope)
        {
            #region  DBSTATEMENT
            Database _HRISDatabase = DatabaseFactory.CreateDatabase();
            string _statement = "";
            ReimBursementTypeSchema _schema = (ReimBursementTypeSchema)_envelope.GetMaster();

            _statement += "INSERT INTO EMPBASIC_REIMB_ELIGIBILITY VALUES (";
            _statement += " " + _HRISDatabase.BuildParameterName("Code") + ",";
            _statement += " " + _schema.SequenceNo + ",";
            _statement += " " + _HRISDatabase.BuildParameterName("ID") + ",";
            _statement += " " + _HRISDatabase.BuildParameterName("GroupId") + ",";
            // Same rule as InsertReim: a start date whose invariant form is 01/01/0001 goes in as
            // NULL, otherwise as SetDateFormat's text.
            _statement += (_schema.StartDate.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) == "01/01/0001") ? ("NULL,") : (GlobalVariableClass.SetDateFormat(_schema.StartDate, _HRISDatabase) + ",");
            // As in InsertReim, the end date closes the VALUES list, so the unset case writes
            // "NULL)".
            if (_schema.EndDate.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) == "01/01/0001")
            {
                _statement += ("NULL)");
            }
            else
            {
                _statement += (_schema.EndDate.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) == "01/01/0001") ? ("NULL,") : (GlobalVariableClass.SetDateFormat(_schema.EndDate, _HRISDatabase) + ")");
            }
            DbCommand command = _HRISDatabase.GetSqlStringCommand(_statement);
            _HRISDatabase.AddInParameter(command, "Code", DbType.String, _schema.Code);
            _HRISDatabase.AddInParameter(command, "ID", DbType.String, _schema.ID);
            _HRISDatabase.AddInParameter(command, "GroupId", DbType.String, _schema.GroupId);
            int _result = _HRISDatabase.ExecuteNonQuery(command);
            #endregion
            return _result;
        }

        /// <summary>
        /// Payroll counterpart of UpdateReim, matching ERE_sEmployee to Code and ERE_SEQ_NO to the
        /// sequence number and rewriting type, group and both dates.
        /// </summary>
        public int UpdateEmpReimPayroll(IEnvelope _envelope)
        {
            Database _HRISDatabase = DatabaseFactory.CreateDatabase();
            ReimBursementTypeSchema _schema = (ReimBursementTypeSchema)_envelope.GetMaster();
            StringBuilder _statement = new StringBuilder();
            _statement.Append("UPDATE EMPBASIC_REIMB_ELIGIBILITY SET ");
            _statement.Append(" ERE_sType_ID = " + _HRISDatabase.BuildParameterName("ID") + ",");
            _statement.Append(" ERE_SGRP_ID = " + _HRISDatabase.BuildParameterName("GroupId") + ",");
            _statement.Append(" ERE_STARTDATE = " + GlobalVariableClass.SetDateFormat(_schema.StartDate, _HRISDatabase) + ",");
            // A set end date goes through SetDateFormat; any time on DateTime.MinValue's day
            // becomes NULL, because only the Date part is compared.
            _statement.Append(" ERE_ENDDATE = " + ((_schema.EndDate.Date == DateTime.MinValue) ? "NULL" : GlobalVariableClass.SetDateFormat(_schema.EndDate, _HRISDatabase)));
            _statement.Append(" WHERE ERE_sEmployee =" + _HRISDatabase.BuildParameterName("Code") + " AND ERE_SEQ_NO=" + _schema.SequenceNo);
            DbCommand command = _HRISDatabase.GetSqlStringCommand(_statement.ToString());
            _HRISDatabase.AddInParameter(command, "ID", DbType.String, _schema.ID);
            _HRISDatabase.AddInParameter(command, "GroupId", DbType.String, _schema.GroupId);
            _HRISDatabase.AddInParameter(command, "Code", DbType.String, _schema.Code);
            return _HRISDatabase.ExecuteNonQuery(command);
        }

        /// <summary>
        /// Deletes one payroll eligibility row by Code and quoted sequence number, the same pattern
        /// as DeleteFromApplyReim.
        /// </summary>
        public int DeleteEmpReimPayroll(IEnvelope _envelope)
        {
            #region DBSTATEMENT
            ReimBursementTypeSchema _schema = (ReimBursementTypeSchema)_envelope.GetMaster();
            Database _HRISDatabase = DatabaseFactory.CreateDatabase();
            string _statement = @"DELETE FROM EMPBASIC_REIMB_ELIGIBILITY
             WHERE ERE_sEmployee = " + _HRISDatabase.BuildParameterName("Code") + " AND ERE_SEQ_NO='" + _schema.SequenceNo + "' "; ;
            DbCommand command = _HRISDatabase.GetSqlStringCommand(_statement);
            _HRISDatabase.AddInParameter(command, "Code", DbType.String, _schema.Code);
            #endregion

            return _HRISDatabase.ExecuteNonQuery(command);
        }
    }
}
