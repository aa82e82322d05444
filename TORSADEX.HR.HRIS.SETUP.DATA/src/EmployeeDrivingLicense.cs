/*
 * Reads and writes employee driving-license rows in SETUP_EMP_DRIVINGLICENSE through the
 * Enterprise Library Database abstraction. Each method gets its own Database from DatabaseFactory
 * and runs a single command. For writes, callers pass an IEnvelope whose master is an
 * EmployeeDrivingLicenseSchema. SelectByID instead expects the employee ID in a StringBuilder, and
 * reads return a DataSet wrapped in a new Envelope. Rows are keyed by EMP_ID plus EDL_SEQUENCENO,
 * and SelectMaxSequenceNumber reports the highest sequence an employee already has.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Text;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;

namespace TORSADEX.HR.HRIS.SETUP.DATA
{
    /// <summary>
    /// Holds no fields, so calls share no state and can be made in any order; each works only
    /// against the database connection the factory provides.
    /// </summary>
    public class EmployeeDrivingLicense : IDBEmpDrivingLicense, ICRUDOperations
    {
        #region IDBEmpDrivingLicense Members

        /// <summary>
        /// Activation is not supported here: any call throws NotSupportedException without touching
        /// the database, and Deactivate behaves the same way.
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
        /// Inserts one row and returns the affected-row count from ExecuteNonQuery. The VALUES list
        /// has no column names, so the appended items must follow the table's column order: EMP_ID,
        /// EDL_SEQUENCENO, EDL_NUMBER, EDL_TYPE, issue date, expiry date, EDL_ISSUEPLACE, CON_ID.
        /// </summary>
        public int Create(IEnvelope _envelope)
        {
            Database objdatabase = DatabaseFactory.CreateDatabase();
            EmployeeDrivingLicenseSchema objEmployeeDrivingLicense = (EmployeeDrivingLicenseSchema)_envelope.GetMaster();
            StringBuilder strsql = new StringBuilder();
            DateTime dfDate = new DateTime();
            // This parses to midnight on 1 January of year 1, the value a DateTime holds when
            // never set. A date equal to it is treated as absent.
            dfDate = Convert.ToDateTime("1/1/0001 12:00:00 AM");
            strsql.Append("INSERT INTO SETUP_EMP_DRIVINGLICENSE VALUES (");
            strsql.Append(" " + objdatabase.BuildParameterName("EMP_ID") + ",");
            strsql.Append(objdatabase.BuildParameterName("EDL_SEQUENCENO") + ",");
            strsql.Append(" " + objdatabase.BuildParameterName("EDL_NUMBER") + ",");
            strsql.Append(" " + objdatabase.BuildParameterName("EDL_TYPE") + ",");
            // Dates are not bound as parameters. An absent date becomes the literal NULL, and any
            // other date is spliced in as the text GlobalVariableClass.SetDateFormat produces for
            // this database.
            if (objEmployeeDrivingLicense.IssueDate == dfDate)
            {
                strsql.Append("  NULL ,");
            }
            else
            {
                strsql.Append(GlobalVariableClass.SetDateFormat(objEmployeeDrivingLicense.IssueDate, objdatabase) + ",");
            }
            if (objEmployeeDrivingLicense.ExpiryDate == dfDate)
            {
                strsql.Append("  NULL ,");
            }
            else
            {
                strsql.Append(GlobalVariableClass.SetDateFormat(objEmployeeDrivingLicense.ExpiryDate, objdatabase) + ",");
            }
            strsql.Append(" " + objdatabase.BuildParameterName("EDL_ISSUEPLACE") + ",");
            strsql.Append(" " + objdatabase.BuildParameterName("CON_ID") + ")");

            // The parameter names added below must match those passed to BuildParameterName when
            // the SQL text was built; otherwise the placeholders stay unbound.
            DbCommand command = objdatabase.GetSqlStringCommand(strsql.ToString());
            objdatabase.AddInParameter(command, "EMP_ID", DbType.String, Convert.ToString(objEmployeeDrivingLicense.EmployeeID));
            objdatabase.AddInParameter(command, "EDL_SEQUENCENO", DbType.Int32, Convert.ToInt32(objEmployeeDrivingLicense.SequenceNumber));
            objdatabase.AddInParameter(command, "EDL_NUMBER", DbType.String, Convert.ToString(objEmployeeDrivingLicense.LicenseNumber));
            objdatabase.AddInParameter(command, "EDL_TYPE", DbType.String, Convert.ToString(objEmployeeDrivingLicense.LicenseType));
            objdatabase.AddInParameter(command, "EDL_ISSUEPLACE", DbType.String, Convert.ToString(objEmployeeDrivingLicense.IssuePlace));
            objdatabase.AddInParameter(command, "CON_ID", DbType.String, Convert.ToString(objEmployeeDrivingLicense.Country));

            return objdatabase.ExecuteNonQuery(command);
        }

        /// <summary>
        /// Overwrites every non-key column of the single row matching the employee and sequence
        /// number, and returns the affected-row count (0 when no such row exists). The key columns
        /// themselves are never changed.
        /// </summary>
        public int Update(IEnvelope _envelope)
        {
            Database objdatabase = DatabaseFactory.CreateDatabase();
            DateTime dfDate = new DateTime();
            dfDate = Convert.ToDateTime("1/1/0001 12:00:00 AM");
            EmployeeDrivingLicenseSchema objEmployeeDrivingLicense = (EmployeeDrivingLicenseSchema)_envelope.GetMaster();
            StringBuilder strsql = new StringBuilder();
            strsql.Append(" UPDATE SETUP_EMP_DRIVINGLICENSE SET ");
            strsql.Append(" EDL_NUMBER = " + objdatabase.BuildParameterName("EDL_NUMBER") + ",");
            strsql.Append(" EDL_TYPE = " + objdatabase.BuildParameterName("EDL_TYPE") + ",");
            // Uses the same absent-date rule as Create: an unset IssueDate or ExpiryDate stores
            // NULL rather than the year-1 value.
            if (objEmployeeDrivingLicense.IssueDate == dfDate)
            {
                strsql.Append(" EDL_ISSUEDATE = NULL ,");
            }
            else
            {
                strsql.Append(" EDL_ISSUEDATE = " + GlobalVariableClass.SetDateFormat(objEmployeeDrivingLicense.IssueDate, objdatabase) + ",");
            }
            if (objEmployeeDrivingLicense.ExpiryDate == dfDate)
            {
                strsql.Append("  EDL_EXPIRYDATE = NULL ,");
            }
            else
            {
                strsql.Append(" EDL_EXPIRYDATE = " + GlobalVariableClass.SetDateFormat(objEmployeeDrivingLicense.ExpiryDate, objdatabase) + ",");
            }
            strsql.Append(" EDL_ISSUEPLACE = " + objdatabase.BuildParameterName("EDL_ISSUEPLACE") + ",");
            strsql.Append(" CON_ID =" + objdatabase.BuildParameterName("CON_ID"));
            // Both key parts are matched, so another license of the same employee is never
            // touched.
            strsql.Append(" WHERE EMP_ID =" + objdatabase.BuildParameterName("EMP_ID") + " AND EDL_SEQUENCENO=" + objdatabase.BuildParameterName("EDL_SEQUENCENO"));

            DbCommand command = objdatabase.GetSqlStringCommand(strsql.ToString());
            objdatabase.AddInParameter(command, "EDL_NUMBER", DbType.String, Convert.ToString(objEmployeeDrivingLicense.LicenseNumber));
            objdatabase.AddInParameter(command, "EDL_TYPE", DbType.String, Convert.ToString(objEmployeeDrivingLicense.LicenseType));
            objdatabase.AddInParameter(command, "EDL_ISSUEPLACE", DbType.String, Convert.ToString(objEmployeeDrivingLicense.IssuePlace));
            objdatabase.AddInParameter(command, "CON_ID", DbType.String, Convert.ToString(objEmployeeDrivingLicense.Country));
            objdatabase.AddInParameter(command, "EMP_ID", DbType.String, Convert.ToString(objEmployeeDrivingLicense.EmployeeID));
            objdatabase.AddInParameter(command, "EDL_SEQUENCENO", DbType.Int32, Convert.ToInt32(objEmployeeDrivingLicense.SequenceNumber));

            return objdatabase.ExecuteNonQuery(command);
        }

        /// <summary>
        /// Removes every license row of the employee whatever its sequence number. For example, an
        /// employee with sequences 1, 2 and 3 loses all three, and 3 is returned.
        /// </summary>
        public int Delete(IEnvelope _envelope)
        {
            EmployeeDrivingLicenseSchema objEmployeeDrivingLicense = (EmployeeDrivingLicenseSchema)_envelope.GetMaster();
            Database objdatabase = DatabaseFactory.CreateDatabase();
            DbCommand command = objdatabase.GetSqlStringCommand("DELETE FROM SETUP_EMP_DRIVINGLICENSE WHERE EMP_ID = " + objdatabase.BuildParameterName("EMP_ID"));
            objdatabase.AddInParameter(command, "EMP_ID", DbType.String, Convert.ToString(objEmployeeDrivingLicense.EmployeeID));
            return objdatabase.ExecuteNonQuery(command);

        }
        /// <summary>
        /// Removes only the row matching both EMP_ID and EDL_SEQUENCENO. It returns 1 when found
        /// and 0 otherwise.
        /// </summary>
        public int DeleteDriving(IEnvelope _envelope)
        {
            EmployeeDrivingLicenseSchema objEmployeeDrivingLicense = (EmployeeDrivingLicenseSchema)_envelope.GetMaster();
            Database objDatabase = DatabaseFactory.CreateDatabase();
            DbCommand command = objDatabase.GetSqlStringCommand("DELETE FROM SETUP_EMP_DRIVINGLICENSE WHERE EMP_ID = " + objDatabase.BuildParameterName("EMP_ID") + " AND EDL_SEQUENCENO=" + objDatabase.BuildParameterName("EDL_SEQUENCENO"));
            objDatabase.AddInParameter(command, "EMP_ID", DbType.String, Convert.ToString(objEmployeeDrivingLicense.EmployeeID));
            objDatabase.AddInParameter(command, "EDL_SEQUENCENO", DbType.Int32, Convert.ToInt32(objEmployeeDrivingLicense.SequenceNumber));
            return objDatabase.ExecuteNonQuery(command);
        }
        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            // The master here must be a StringBuilder holding the employee ID. A schema object or
            // any other type makes this cast throw InvalidCastException.
            StringBuilder strEmpID = (StringBuilder)_envelope.GetMaster();
            Database objDatabase = DatabaseFactory.CreateDatabase();
            string strSQL = "SELECT * FROM SETUP_EMP_DRIVINGLICENSE where EMP_ID = " + objDatabase.BuildParameterName("EMP_ID");
            DbCommand command = objDatabase.GetSqlStringCommand(strSQL);
            objDatabase.AddInParameter(command, "EMP_ID", DbType.String, Convert.ToString(strEmpID));
            // The DataSet holds all of that employee's licenses, or an empty table when there are
            // none. It is returned inside a fresh Envelope rather than the one passed in.
            DataSet dstRecord = objDatabase.ExecuteDataSet(command);
            IEnvelope envResult = new Envelope();
            envResult.SetMaster(dstRecord);
            return envResult;

        }

        /// <summary>
        /// Returns every row of the table in a DataSet wrapped in a new Envelope. The query text is
        /// fixed, so _status does not narrow the result.
        /// </summary>
        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database objDatabase = DatabaseFactory.CreateDatabase();
            string strSQL = "SELECT * FROM SETUP_EMP_DRIVINGLICENSE ";

            DataSet dstRecord = objDatabase.ExecuteDataSet(CommandType.Text, strSQL);
            IEnvelope envResult = new Envelope();
            envResult.SetMaster(dstRecord);
            return envResult;

        }

        #endregion

        #region IDBEmpDrivingLicense Members


        /// <summary>
        /// Returns the largest EDL_SEQUENCENO stored for the employee, or 0 when the employee has
        /// no rows. For example, rows with sequences 1 and 4 give 4. employeeId must not be null,
        /// since ToString is called on it.
        /// </summary>
        public int SelectMaxSequenceNumber(string employeeId)
        {
            Database objDataBase = DatabaseFactory.CreateDatabase();
            DbCommand command = objDataBase.GetSqlStringCommand("SELECT MAX(EDL_SEQUENCENO) AS MAXSEQUENCE FROM SETUP_EMP_DRIVINGLICENSE WHERE EMP_ID=" + objDataBase.BuildParameterName("EMP_ID"));
            objDataBase.AddInParameter(command, "EMP_ID", DbType.String, employeeId.ToString());
            object intResult = objDataBase.ExecuteScalar(command);
            // MAX over no matching rows yields one row holding DBNull.Value, which is why the
            // result is compared with DBNull before the conversion.
            if (intResult != System.DBNull.Value)
            {
                return Convert.ToInt32(intResult);
            }
            return 0;
        }

        #endregion
    }
}
