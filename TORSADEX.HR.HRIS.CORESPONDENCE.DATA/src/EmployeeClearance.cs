/*
 * Reads and writes employee clearance rows in EMP_CLEARANCE and runs related lookups over the
 * employee, placement, designation, code and objectives tables through the Enterprise Library data
 * access block. Most methods open the configured default database, build SQL text, bind key values
 * as provider-named input parameters, and return an affected-row count, a bool, or an envelope
 * whose master holds the resulting DataSet. Queries whose syntax differs between Oracle and SQL
 * Server pick a dialect by checking the provider factory's type name for "OracleClient". Writes
 * take column values from the EmployeeClearanceSchema carried as the envelope master, while
 * lookups take their key from the envelope ID. The class keeps no state between calls, so its
 * methods can be called in any order.
 */
using System;
using System.Linq;
using System.Text;
using TORSADEX.HR.HRIS.CORE;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data;
using TORSADEX.HR.HRIS.CORESPONDENCE.CORE;
using System.Data.Common;

namespace TORSADEX.HR.HRIS.CORESPONDENCE.DATA
{
    /// <summary>
    /// Implements both the clearance-specific interface and the generic CRUD contract. It has no
    /// access modifier, so it is internal to this assembly, and it holds no fields, so one instance
    /// can serve any number of calls.
    /// </summary>
    class EmployeeClearance : IDBEmployeeClearance, ICRUDOperations
    {
        #region ICRUDOperations Members

        /// <summary>
        /// Inserts one clearance row built from the EmployeeClearanceSchema held as the envelope
        /// master and returns the affected-row count from ExecuteNonQuery. If the master is another
        /// type, the cast throws InvalidCastException, which the catch turns into a plain
        /// Exception.
        /// </summary>
        public int Create(IEnvelope _envelope)
        {
            try
            {
                StringBuilder loSqlQuery = new StringBuilder();
                // CreateDatabase with no name resolves the default database from the application's
                // data configuration, so every method here targets whichever connection that
                // configuration names.
                Database loDB = DatabaseFactory.CreateDatabase();
                EmployeeClearanceSchema loClearanceSchema = (EmployeeClearanceSchema)_envelope.GetMaster();

                // The column list and the VALUES list must stay in the same order: ten columns,
                // filled by six bound parameters with four date literals in positions five to
                // eight.
                loSqlQuery.Append("INSERT INTO EMP_CLEARANCE (Clr_ID, Emp_Code, EmpAct_Code, ClrCreatedBy, ClrCreatedwhen, ClrDate, ClrLstDay, ClrResignationDate, ClrNtcPperiod, ClrReason) ");
                loSqlQuery.Append("VALUES ( ");
                // BuildParameterName adds the provider's parameter prefix, so one statement text
                // works on either provider. The bare names must match the names passed to
                // AddInParameter below.
                loSqlQuery.Append(loDB.BuildParameterName("Clr_ID") + ", ");
                loSqlQuery.Append(loDB.BuildParameterName("Emp_Code") + ", ");
                loSqlQuery.Append(loDB.BuildParameterName("EmpAct_Code") + ", ");
                loSqlQuery.Append(loDB.BuildParameterName("ClrCreatedBy") + ", ");
                // The four dates are not bound: SetDateFormat returns text that is spliced
                // straight into the statement for the current provider, so these dates have no
                // AddInParameter call.
                loSqlQuery.Append(GlobalVariableClass.SetDateFormat(loClearanceSchema.ClrCreatedwhen,loDB) + ", ");
                loSqlQuery.Append(GlobalVariableClass.SetDateFormat(loClearanceSchema.ClrDate,loDB) + ", ");
                loSqlQuery.Append(GlobalVariableClass.SetDateFormat(loClearanceSchema.ClrLstDay, loDB) + ", ");
                loSqlQuery.Append(GlobalVariableClass.SetDateFormat(loClearanceSchema.ClrResignationDate,loDB) + ", ");
                loSqlQuery.Append(loDB.BuildParameterName("ClrNtcPperiod") + ", ");                
                loSqlQuery.Append(loDB.BuildParameterName("ClrReason"));
                loSqlQuery.Append(" ) ");

                DbCommand loCommand = loDB.GetSqlStringCommand(loSqlQuery.ToString());
                // All six parameters are typed DbType.String, including ClrNtcPperiod, so any
                // conversion to the column types happens in the database.
                loDB.AddInParameter(loCommand, "Clr_ID", DbType.String, loClearanceSchema.Clr_ID);
                loDB.AddInParameter(loCommand, "Emp_Code", DbType.String, loClearanceSchema.Emp_Code);
                loDB.AddInParameter(loCommand, "EmpAct_Code", DbType.String, loClearanceSchema.EmpAct_Code);
                loDB.AddInParameter(loCommand, "ClrCreatedBy", DbType.String, loClearanceSchema.ClrCreatedBy);
                loDB.AddInParameter(loCommand, "ClrNtcPperiod", DbType.String, loClearanceSchema.ClrNtcPperiod);
                loDB.AddInParameter(loCommand, "ClrReason", DbType.String, loClearanceSchema.ClrReason);

                // A successful insert reports 1. A duplicate key or a conversion error surfaces as
                // an exception instead of a count.
                return loDB.ExecuteNonQuery(loCommand);
            }
            catch (Exception ex)
            {
                // Rethrows as a base Exception that carries only the message, so callers see
                // neither the provider-specific exception type nor the original exception object.
                throw new Exception(ex.Message);
           }
        }

        /// <summary>
        /// Sets remarks, status, modifier and modified time on every clearance row whose
        /// EmpAct_Code equals the envelope ID. There is no employee filter, so all employees under
        /// that action code get the same values. Returns the number of rows changed, which is 0
        /// when none match.
        /// </summary>
        public int Update(IEnvelope _envelope)
        {
            try
            {
                Database loDB = DatabaseFactory.CreateDatabase();
                EmployeeClearanceSchema loSchema = (EmployeeClearanceSchema)_envelope.GetMaster();
                string lsSQLQuery = "";
                lsSQLQuery += " Update Emp_Clearance set ClrRemarks = " + loDB.BuildParameterName("ClrRemarks") + ",";
                lsSQLQuery += " ClrStatus = " + loDB.BuildParameterName("ClrStatus") + ",";
                lsSQLQuery += " ClrModifiedby = " + loDB.BuildParameterName("ClrModifiedby") + ",";
                // As in Create, the modified timestamp is spliced into the text by SetDateFormat
                // rather than bound, while the other three values are parameters.
                lsSQLQuery += " ClrModifiedwhen = " + GlobalVariableClass.SetDateFormat(loSchema.ClrModifiedwhen, loDB);
                lsSQLQuery += " where EmpAct_Code = " + loDB.BuildParameterName("EmpAct_Code");

                DbCommand loCommand = loDB.GetSqlStringCommand(lsSQLQuery);
                loDB.AddInParameter(loCommand, "ClrRemarks", DbType.String, loSchema.ClrRemarks);
                loDB.AddInParameter(loCommand, "ClrStatus", DbType.String, loSchema.ClrStatus);
                loDB.AddInParameter(loCommand, "ClrModifiedby", DbType.String, loSchema.ClrModifiedby);
                // The key comes from the envelope ID rather than from the schema, so the schema's
                // own EmpAct_Code is not read here.
                loDB.AddInParameter(loCommand, "EmpAct_Code", DbType.String, _envelope.ID);

                return loDB.ExecuteNonQuery(loCommand);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        /// <summary>
        /// Makes the same column changes as Update, but the WHERE clause matches both Emp_Code and
        /// EmpAct_Code taken from the arguments, so only that employee's clearance for that action
        /// is touched. The envelope supplies only the new values.
        /// </summary>
        public int Update_EmpClearance(IEnvelope _envelope, string EmpCode, string EmpAct_Code)
        {
            try
            {
                Database loDB = DatabaseFactory.CreateDatabase();
                EmployeeClearanceSchema loSchema = (EmployeeClearanceSchema)_envelope.GetMaster();
                string lsSQLQuery = "";
                lsSQLQuery += " Update Emp_Clearance set ClrRemarks = " + loDB.BuildParameterName("ClrRemarks") + ",";
                lsSQLQuery += " ClrStatus = " + loDB.BuildParameterName("ClrStatus") + ",";
                lsSQLQuery += " ClrModifiedby = " + loDB.BuildParameterName("ClrModifiedby") + ",";
                lsSQLQuery += " ClrModifiedwhen = " + GlobalVariableClass.SetDateFormat(loSchema.ClrModifiedwhen, loDB);
                lsSQLQuery += " where Emp_Code = " + loDB.BuildParameterName("Emp_Code") + " AND EmpAct_Code = " + loDB.BuildParameterName("EmpAct_Code");

                DbCommand loCommand = loDB.GetSqlStringCommand(lsSQLQuery);
                loDB.AddInParameter(loCommand, "ClrRemarks", DbType.String, loSchema.ClrRemarks);
                loDB.AddInParameter(loCommand, "ClrStatus", DbType.String, loSchema.ClrStatus);
                loDB.AddInParameter(loCommand, "ClrModifiedby", DbType.String, loSchema.ClrModifiedby);
                loDB.AddInParameter(loCommand, "Emp_Code", DbType.String, EmpCode);
                loDB.AddInParameter(loCommand, "EmpAct_Code", DbType.String, EmpAct_Code);

                return loDB.ExecuteNonQuery(loCommand);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        /// <summary>
        /// Returns 0 without running any command, so callers always see zero rows affected.
        /// </summary>
        public int Delete(IEnvelope _envelope)
        {
            return 0;
        }

        /// <summary>
        /// Returns a one-column DataSet, EMP_FULLNAME, with a label for each employee who has no
        /// leaving date, sorted by that label. There is no try block, so database errors reach the
        /// caller with their original type.
        /// </summary>
        public IEnvelope SelectAllEmployeesWithDepartment(IEnvelope _envelope)
        {
            Database loDB = DatabaseFactory.CreateDatabase();

            string lsSQLQuery = string.Empty;
            // If the factory's type name contains "OracleClient", Oracle syntax is used (NVL, ||
            // concatenation, rownum). Any other provider gets SQL Server syntax (ISNULL, +, TOP).
            if (loDB.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                // Worked label: first name Ann, last name Lee, code E01 and current title Clerk
                // concatenate to "Ann Lee ---- [E01]  Clerk". The two spaces before the title come
                // from the '] ' and ' ' pieces.
                lsSQLQuery += " SELECT NVL(SETUP_EMPLOYEE.EMP_FIRSTNAME,'') || ' ' || NVL(SETUP_EMPLOYEE.EMP_LASTNAME,'') || ' ----' || ' [' ";
                lsSQLQuery += " || NVL(SETUP_EMPLOYEE.EMP_CODE,' ') || '] ' || ' ' || NVL( (SELECT  SETUP_DESIGNATION.DSG_TITLE ";
                lsSQLQuery += "  FROM SETUP_DESIGNATION";
                lsSQLQuery += "   INNER JOIN SETUP_EMPLOYEEPLACEMENT";
                lsSQLQuery += "   ON SETUP_DESIGNATION.DSG_ID = SETUP_EMPLOYEEPLACEMENT.PL_DESIGNATION";
                // The subquery takes the designation IDs on the employee's placement rows at their
                // latest PL_PERIOD and joins them to SETUP_DESIGNATION. The rownum = 1 filter
                // keeps a single title, so the scalar subquery never yields more than one row.
                lsSQLQuery += "   WHERE (SETUP_EMPLOYEEPLACEMENT.PL_DESIGNATION IN";
                lsSQLQuery += "   (SELECT PL_DESIGNATION";
                lsSQLQuery += "      FROM SETUP_EMPLOYEEPLACEMENT";
                lsSQLQuery += "    WHERE (PL_EMPLOYEE = SETUP_EMPLOYEE.EMP_CODE)";
                lsSQLQuery += "   AND (PL_PERIOD     =";
                lsSQLQuery += "    (SELECT MAX(PL_PERIOD)      ";
                lsSQLQuery += "FROM SETUP_EMPLOYEEPLACEMENT ";
                lsSQLQuery += "   WHERE (PL_EMPLOYEE = SETUP_EMPLOYEE.EMP_CODE)";
                lsSQLQuery += "   ))";
                lsSQLQuery += "))";
                lsSQLQuery += " and rownum = 1  ),'')  EMP_FULLNAME";
                lsSQLQuery += " FROM SETUP_EMPLOYEE";
                // Employees with a non-null EMP_DATELEAVE are left out of the list.
                lsSQLQuery += " WHERE (SETUP_EMPLOYEE.EMP_DATELEAVE IS NULL )";
                lsSQLQuery += " ORDER BY EMP_FULLNAME";
            }
            else
            {
                lsSQLQuery += " SELECT ISNULL(SETUP_EMPLOYEE.EMP_FIRSTNAME,'') + ' ' +";
                lsSQLQuery += " ISNULL(SETUP_EMPLOYEE.EMP_LASTNAME,'') + ' ----' + ' [' +";
                lsSQLQuery += " ISNULL(SETUP_EMPLOYEE.EMP_CODE,' ') + '] ' + ' ' +";
                // TOP (1) does the job of Oracle's rownum = 1, limiting the correlated subquery to
                // one title. An employee with no placement rows gets the ISNULL fallback in place
                // of a title.
                lsSQLQuery += " ISNULL((SELECT TOP (1) ISNULL(SETUP_DESIGNATION.DSG_TITLE,'') FROM SETUP_DESIGNATION";
                lsSQLQuery += " INNER JOIN SETUP_EMPLOYEEPLACEMENT ON SETUP_DESIGNATION.DSG_ID = SETUP_EMPLOYEEPLACEMENT.PL_DESIGNATION";
                lsSQLQuery += " WHERE (SETUP_EMPLOYEEPLACEMENT.PL_DESIGNATION IN (SELECT  PL_DESIGNATION";
                lsSQLQuery += " FROM  SETUP_EMPLOYEEPLACEMENT AS SETUP_EMPLOYEEPLACEMENT_3";
                lsSQLQuery += " WHERE (PL_EMPLOYEE = SETUP_EMPLOYEE.EMP_CODE) AND (PL_PERIOD = (SELECT MAX(PL_PERIOD) AS Expr1";
                lsSQLQuery += " FROM SETUP_EMPLOYEEPLACEMENT AS SETUP_EMPLOYEEPLACEMENT_2";
                lsSQLQuery += " WHERE (PL_EMPLOYEE = SETUP_EMPLOYEE.EMP_CODE)))))),'') AS EMP_FULLNAME FROM SETUP_EMPLOYEE";
                lsSQLQuery += " WHERE (SETUP_EMPLOYEE.EMP_DATELEAVE IS NULL)";
                lsSQLQuery += " order by EMP_FULLNAME";

            }

            // ExecuteDataSet with CommandType.Text runs the string as is. No parameters are needed
            // because this query has no input.
            DataSet loDS = loDB.ExecuteDataSet(CommandType.Text, lsSQLQuery);

            IEnvelope loEnv = new Envelope();
            loEnv.SetMaster(loDS);
            return loEnv;
        }

        /// <summary>
        /// Looks up EMP_EMAIL for the employee whose EMP_CODE equals the envelope ID, stores it in
        /// the input envelope's Message, and returns that same input envelope.
        /// </summary>
        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            Database loDB = DatabaseFactory.CreateDatabase();

            string lsSQLQuery = "select EMP_EMAIL from setup_employee where EMP_CODE = " + loDB.BuildParameterName("EmpCode");

            DbCommand loCommand = loDB.GetSqlStringCommand(lsSQLQuery);
            loDB.AddInParameter(loCommand, "EmpCode", DbType.String, _envelope.ID);

            DataSet loDS = loDB.ExecuteDataSet(loCommand);

            IEnvelope loEnv = new Envelope();

            // Only the first row is read. If no employee matches, Rows[0] throws
            // IndexOutOfRangeException, and with no try block that exception reaches the caller
            // unchanged.
            string lsEmailID = loDS.Tables[0].Rows[0]["EMP_EMAIL"].ToString();

            _envelope.Message = lsEmailID;

            loEnv.SetMaster(_envelope);
            return _envelope;
        }

        /// <summary>
        /// Returns every row of SYS_RPT_ENTITY as a DataSet set as the master of a new envelope.
        /// </summary>
        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database loDB = DatabaseFactory.CreateDatabase();
            string lsSQLQuery = "SELECT * From SYS_RPT_ENTITY";

            DataSet loDS = loDB.ExecuteDataSet(CommandType.Text, lsSQLQuery);

            IEnvelope loEnv = new Envelope();
            loEnv.SetMaster(loDS);
            return loEnv;
        }
        #endregion

        /// <summary>
        /// Counts the employee's open clearances, meaning rows for the Emp_Code in the envelope ID
        /// whose ClrStatus is null or 0. The result is a one-row, one-column DataSet with the
        /// column aliased Emp_Clearance, so the count sits at Tables[0].Rows[0][0]; for example,
        /// two open rows give 2.
        /// </summary>
        public IEnvelope GetAllDocuments(IEnvelope _envelope)
        {
            IEnvelope loEnv = new Envelope();
            Database loDB = DatabaseFactory.CreateDatabase();

            string lsSQLQuery = string.Empty;

            try
            {
                if (loDB.DbProviderFactory.ToString().Contains("OracleClient"))
                {
                    lsSQLQuery += " SELECT count(*) Emp_Clearance";
                    // NVL on Oracle and ISNULL on SQL Server both map a null status to 0, so a
                    // null status counts as open. Any other status value leaves the row out of the
                    // count.
                    lsSQLQuery += " FROM Emp_Clearance  where NVL(Emp_Clearance.ClrStatus ,0) = 0 ";
                    lsSQLQuery += " AND emp_code = " + loDB.BuildParameterName("EmpCode");
                }
                else
                {
                    lsSQLQuery += " SELECT count(*) Emp_Clearance";
                    lsSQLQuery += " FROM Emp_Clearance  where iSNull(Emp_Clearance.ClrStatus ,0) = 0 ";
                    lsSQLQuery += " AND emp_code = " + loDB.BuildParameterName("EmpCode");
                }

                DbCommand loCommand = loDB.GetSqlStringCommand(lsSQLQuery);
                loDB.AddInParameter(loCommand, "EmpCode", DbType.String, _envelope.ID);

                DataSet loDS = loDB.ExecuteDataSet(loCommand);

                loEnv.SetMaster(loDS); 
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message.ToString());
            }

            return loEnv;
        }

        /// <summary>
        /// Runs the same open-clearance count as GetAllDocuments for the employee code in the
        /// envelope ID, and returns the same single-cell DataSet shape.
        /// </summary>
        public IEnvelope CountClrStatus(IEnvelope _envelope)
        {
            IEnvelope loEnv = new Envelope();
            Database loDB = DatabaseFactory.CreateDatabase();

            string lsSQLQuery = "";
            
            try
            {
                if (loDB.DbProviderFactory.ToString().Contains("OracleClient"))
                {
                    lsSQLQuery += " SELECT count(*) Emp_Clearance";
                    lsSQLQuery += " FROM Emp_Clearance  where NVL(Emp_Clearance.ClrStatus ,0) = 0 ";
                    lsSQLQuery += " AND emp_code = " + loDB.BuildParameterName("EmpCode");
                }
                else
                {
                    lsSQLQuery += " SELECT count(*) Emp_Clearance";
                    lsSQLQuery += " FROM Emp_Clearance  where iSNull(Emp_Clearance.ClrStatus ,0) = 0 ";
                    lsSQLQuery += " AND emp_code = " + loDB.BuildParameterName("EmpCode");
                }

                DbCommand loCommand = loDB.GetSqlStringCommand(lsSQLQuery);
                loDB.AddInParameter(loCommand, "EmpCode", DbType.String, _envelope.ID);

                DataSet loDS = loDB.ExecuteDataSet(loCommand);

                loEnv.SetMaster(loDS);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message.ToString());
            }

            return loEnv;
        }

        /// <summary>
        /// Returns all clearance rows for the Emp_Code in the envelope ID, in whatever order the
        /// database yields them. An unknown code gives an empty table rather than an error.
        /// </summary>
        public IEnvelope GetEmpClearance(IEnvelope _envelope)
        {
            IEnvelope loEnv = new Envelope();
            Database loDB = DatabaseFactory.CreateDatabase();

            string lsSQLQuery = "";

            try
            {
                lsSQLQuery += " Select * from emp_clearance where Emp_Code = " + loDB.BuildParameterName("EmpCode");

                DbCommand loCommand = loDB.GetSqlStringCommand(lsSQLQuery);
                loDB.AddInParameter(loCommand, "EmpCode", DbType.String, _envelope.ID);

                DataSet loDS = loDB.ExecuteDataSet(loCommand);

                loEnv.SetMaster(loDS);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message.ToString());
            }

            return loEnv;
        }

        /// <summary>
        /// Runs the same query as GetEmpClearance, and also sets IsSuccessful on the returned
        /// envelope when at least one row exists. With no rows, the flag keeps whatever value the
        /// new Envelope starts with, and the empty table is still attached.
        /// </summary>
        public IEnvelope CheckEmpClearanceByEmpCode(IEnvelope _envelope)
        {
            IEnvelope loEnv = new Envelope();
            Database loDB = DatabaseFactory.CreateDatabase();

            string lsSQLQuery = "";

            try
            {
                lsSQLQuery += " Select * from emp_clearance where Emp_Code = " + loDB.BuildParameterName("EmpCode");

                DbCommand loCommand = loDB.GetSqlStringCommand(lsSQLQuery);
                loDB.AddInParameter(loCommand, "EmpCode", DbType.String, _envelope.ID);

                DataSet loDS = loDB.ExecuteDataSet(loCommand);

                // Tables[0] is always present after ExecuteDataSet of a SELECT, so only the row
                // count decides the flag.
                if (loDS.Tables[0].Rows.Count > 0)
                {
                    loEnv.IsSuccessful = true;
                }

                loEnv.SetMaster(loDS);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message.ToString());
            }

            return loEnv;
        }
        
        
        /// <summary>
        /// Runs the same existence check, keyed by action code instead: it matches EmpAct_Code to
        /// the envelope ID, sets IsSuccessful when any row exists, and attaches the rows.
        /// </summary>
        public IEnvelope CheckEmpClearanceByEmpActCode(IEnvelope _envelope)
        {
            IEnvelope loEnv = new Envelope();
            Database loDB = DatabaseFactory.CreateDatabase();

            string lsSQLQuery = "";

            try
            {
                lsSQLQuery += " Select * from emp_clearance where EmpAct_Code = " + loDB.BuildParameterName("EmpActCode");

                DbCommand loCommand = loDB.GetSqlStringCommand(lsSQLQuery);
                loDB.AddInParameter(loCommand, "EmpActCode", DbType.String, _envelope.ID);

                DataSet loDS = loDB.ExecuteDataSet(loCommand);

                if (loDS.Tables[0].Rows.Count > 0)
                {
                    loEnv.IsSuccessful = true;
                }

                loEnv.SetMaster(loDS);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message.ToString());
            }

            return loEnv;
        }

        /// <summary>
        /// Checks for a clearance row with both the given employee code and the given action code.
        /// Returns true when at least one such row exists and false otherwise. Unlike the
        /// envelope-based checks, it returns no rows to the caller.
        /// </summary>
        public bool CheckEmpClearanceByEmpCodeandEmpActCode(string Emp_code,string EmpAct_code)
        {
           
            Database loDB = DatabaseFactory.CreateDatabase();

            string lsSQLQuery = "";
            bool Status = false;

            try
            {
                lsSQLQuery += " Select * from emp_clearance where EmpAct_Code = " + loDB.BuildParameterName("EmpActCode") + " AND Emp_Code = " + loDB.BuildParameterName("EmpCode");

                DbCommand loCommand = loDB.GetSqlStringCommand(lsSQLQuery);
                loDB.AddInParameter(loCommand, "EmpActCode", DbType.String, EmpAct_code);
                loDB.AddInParameter(loCommand, "EmpCode", DbType.String, Emp_code);

                DataSet loDS = loDB.ExecuteDataSet(loCommand);

                if (loDS.Tables[0].Rows.Count > 0)
                {
                    Status = true; 
                }

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message.ToString());
            }

            return Status;
        }
        /// <summary>
        /// Lists open clearances, meaning status 0 or null, for the action code in the envelope ID.
        /// Each row carries the employee's full name, the reason description from gn_code and the
        /// current designation, and DISTINCT collapses rows that repeat exactly.
        /// </summary>
        public IEnvelope SelectClearanceBySearch(IEnvelope _envelope)
        {
            IEnvelope loEnv = new Envelope();
            Database loDB = DatabaseFactory.CreateDatabase();

            string lsSQLQuery = "";

            try
            {
                if (loDB.DbProviderFactory.ToString().Contains("OracleClient"))
                {
                    // On Oracle, TO_CHAR is used with no format mask, so the date text follows the
                    // session's date format setting.
                    lsSQLQuery += " SELECT DISTINCT Emp_Clearance.Emp_Code, TO_CHAR (Emp_Clearance.ClrLstDay) ClrLstDay,";
                    lsSQLQuery += " Emp_Clearance.ClrNtcPperiod, TO_CHAR (Emp_Clearance.ClrDate) ClrDate, TO_CHAR (Emp_Clearance.ClrMsgDate) ClrMsgDate,";
                    lsSQLQuery += " Emp_Clearance.ClrCreatedBy, TO_CHAR (Emp_Clearance.ClrCreatedwhen) ClrCreatedwhen, SETUP_EMPLOYEE.EMP_FIRSTNAME";
                    lsSQLQuery += " || ' ' || SETUP_EMPLOYEE.EMP_LASTNAME  EMPFULLNAME, gn_code.cd_sdesc ,";
                    lsSQLQuery += " (SELECT SETUP_DESIGNATION.DSG_TITLE FROM SETUP_DESIGNATION, SETUP_EMPLOYEEPLACEMENT";
                    lsSQLQuery += " WHERE SETUP_EMPLOYEEPLACEMENT.PL_DESIGNATION = SETUP_DESIGNATION.DSG_ID";
                    lsSQLQuery += " AND SETUP_EMPLOYEEPLACEMENT.PL_DESIGNATION   IN (SELECT pl_designation FROM SETUP_EMPLOYEEPLACEMENT";
                    lsSQLQuery += " WHERE pl_employee = Emp_Clearance.emp_code AND pl_period = (SELECT MAX(pl_period) FROM SETUP_EMPLOYEEPLACEMENT";
                    // On Oracle, rownum <= 1 caps the designation subquery at one title, matching
                    // TOP 1 in the SQL Server branch.
                    lsSQLQuery += "   WHERE pl_employee = Emp_Clearance.emp_code )) AND rownum <= 1 ) Designation";
                    lsSQLQuery += " FROM gn_code";
                    // Because these are inner joins, a clearance whose ClrReason has no matching
                    // gn_code.cd_scode is left out of the results, as is one whose Emp_Code has no
                    // SETUP_EMPLOYEE row.
                    lsSQLQuery += " INNER JOIN Emp_Clearance ON gn_code.cd_scode = Emp_Clearance.ClrReason";
                    lsSQLQuery += " INNER JOIN SETUP_EMPLOYEE ON Emp_Clearance.EMP_Code = SETUP_EMPLOYEE.EMP_Code";
                    lsSQLQuery += " where  Emp_Clearance.EmpAct_Code = " + loDB.BuildParameterName("EmpActCode");
                    // The open test is written as "= 0 OR is null", which selects the same rows as
                    // the NVL(ClrStatus,0) = 0 form used in the count queries.
                    lsSQLQuery += " AND  (Emp_Clearance.ClrStatus = 0 OR Emp_Clearance.ClrStatus is null)";
                   
                }
                else
                {
                    // On SQL Server, each date is cast to date, which drops the time, and CONVERT
                    // style 103 renders it as ten characters in dd/mm/yyyy order.
                    lsSQLQuery += " SELECT DISTINCT Emp_Clearance.Emp_Code, CONVERT(VARCHAR(10), cast(Emp_Clearance.ClrLstDay as date), 103) as ClrLstDay,";
                    lsSQLQuery += " Emp_Clearance.ClrNtcPperiod, CONVERT(VARCHAR(10),";
                    lsSQLQuery += " cast(Emp_Clearance.ClrDate as date), 103) as ClrDate, ";
                    lsSQLQuery += " CONVERT(VARCHAR(10), cast(Emp_Clearance.ClrMsgDate as date), 103) as ClrMsgDate,";
                    lsSQLQuery += " Emp_Clearance.ClrCreatedBy, CONVERT(VARCHAR(10),";
                    lsSQLQuery += " cast(Emp_Clearance.ClrCreatedwhen as date), 103) as ClrCreatedwhen,";
                    lsSQLQuery += " SETUP_EMPLOYEE.EMP_FIRSTNAME + ' ' + SETUP_EMPLOYEE.EMP_LASTNAME as EMPFULLNAME,";
                    lsSQLQuery += " gn_code.cd_sdesc ,( Select top 1 SETUP_DESIGNATION.DSG_TITLE";
                    lsSQLQuery += " from SETUP_DESIGNATION,SETUP_EMPLOYEEPLACEMENT";
                    lsSQLQuery += " Where SETUP_EMPLOYEEPLACEMENT.PL_DESIGNATION = SETUP_DESIGNATION.DSG_ID ";
                    lsSQLQuery += " and SETUP_EMPLOYEEPLACEMENT.PL_DESIGNATION IN (select pl_designation";
                    lsSQLQuery += " from  SETUP_EMPLOYEEPLACEMENT";
                    lsSQLQuery += " where pl_employee = Emp_Clearance.emp_code";
                    lsSQLQuery += " and pl_period = (select max(pl_period)";
                    lsSQLQuery += " from SETUP_EMPLOYEEPLACEMENT";
                    lsSQLQuery += " where pl_employee = Emp_Clearance.emp_code)) ) Designation FROM gn_code";
                    lsSQLQuery += " INNER JOIN Emp_Clearance ON gn_code.cd_scode = Emp_Clearance.ClrReason";
                    lsSQLQuery += " inner join SETUP_EMPLOYEE on Emp_Clearance.EMP_Code = SETUP_EMPLOYEE.EMP_Code";
                    lsSQLQuery += " where  Emp_Clearance.EmpAct_Code = " + loDB.BuildParameterName("EmpActCode");
                    lsSQLQuery += " AND  (Emp_Clearance.ClrStatus = 0 OR Emp_Clearance.ClrStatus is null)";
                }

                DbCommand loCommand = loDB.GetSqlStringCommand(lsSQLQuery);
                loDB.AddInParameter(loCommand, "EmpActCode", DbType.String, _envelope.ID.ToString());

                DataSet loDS = loDB.ExecuteDataSet(loCommand);

                loEnv.SetMaster(loDS);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message.ToString());
            }

            return loEnv;
        }

        /// <summary>
        /// Returns code and description pairs from gn_code whose cd_scode starts with LT.
        /// SelectClearanceBySearch joins ClrReason against this same cd_scode column.
        /// </summary>
        public IEnvelope GetReasonForLeaving(IEnvelope _envelope)
        {
            IEnvelope loEnv = new Envelope();
            Database loDB = DatabaseFactory.CreateDatabase();

            string lsSQLQuery = "";

            try
            {
                lsSQLQuery += "select cd_scode, cd_sdesc from gn_code where cd_scode like 'LT%'";

                DataSet loDS = loDB.ExecuteDataSet(CommandType.Text, lsSQLQuery);

                loEnv.SetMaster(loDS);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message.ToString());
            }

            return loEnv;
        }

        /// <summary>
        /// Builds the same kind of label as SelectAllEmployeesWithDepartment, but without the
        /// designation. For Ann Lee with code E01 it gives "Ann Lee---- [E01] ", with no space
        /// before the dashes and a trailing space after the bracket. Only employees with no leaving
        /// date are listed, sorted by label.
        /// </summary>
        public IEnvelope GetAllEmployees(IEnvelope _envelope)
        {
            IEnvelope loEnv = new Envelope();
            Database loDB = DatabaseFactory.CreateDatabase();

            string lsSQLQuery = "";

            try
            {
                if (loDB.DbProviderFactory.ToString().Contains("OracleClient"))
                {
                    lsSQLQuery += " SELECT NVL(SETUP_EMPLOYEE.EMP_FIRSTNAME,'') || ' ' || NVL(SETUP_EMPLOYEE.EMP_LASTNAME,'') || '----' || ' [' || NVL(SETUP_EMPLOYEE.EMP_CODE,' ') || '] ' || '' AS EMP_FULLNAME";
                    lsSQLQuery += " FROM SETUP_EMPLOYEE";
                    lsSQLQuery += " WHERE (SETUP_EMPLOYEE.EMP_DATELEAVE IS NULL)";
                    lsSQLQuery += " ORDER BY EMP_FULLNAME";
                }
                else
                {
                    lsSQLQuery += " SELECT ISNULL(SETUP_EMPLOYEE.EMP_FIRSTNAME,'') + ' ' +";
                    lsSQLQuery += " ISNULL(SETUP_EMPLOYEE.EMP_LASTNAME,'') + '----' + ' [' +";
                    lsSQLQuery += " ISNULL(SETUP_EMPLOYEE.EMP_CODE,' ') + '] ' + ''";
                    lsSQLQuery += " AS EMP_FULLNAME FROM SETUP_EMPLOYEE";
                    lsSQLQuery += " WHERE (SETUP_EMPLOYEE.EMP_DATELEAVE IS NULL)";
                    lsSQLQuery += " order by EMP_FULLNAME";
                }

                DataSet loDS = loDB.ExecuteDataSet(CommandType.Text, lsSQLQuery);

                loEnv.SetMaster(loDS);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message.ToString());
            }

            return loEnv;
        }
        


        /// <summary>
        /// For the functional job ID in the envelope ID, lists each employee whose latest placement
        /// has that JBT_ID_FUNC. Each row carries a combined name column and a count of that
        /// employee's pending objectives.
        /// </summary>
        public IEnvelope getTargetAchievement(IEnvelope _envelope)
        {
            IEnvelope loEnv = new Envelope();
            Database loDB = DatabaseFactory.CreateDatabase();

            string lsSQLQuery = "";

            try
            {
                lsSQLQuery = " SELECT SETUP_EMPLOYEE.EMP_ID, ";
                // The name column is added only when the provider name contains OracleClient or
                // SqlClient. For a provider matching neither, the SELECT goes straight from EMP_ID
                // to JBT_ID_FUNC.
                if (loDB.DbProviderFactory.ToString().Contains("OracleClient"))//Oracle DB
                    lsSQLQuery += "    Nvl( SETUP_EMPLOYEE.EMP_FIRSTNAME, '' ) || ' ' || Nvl( SETUP_EMPLOYEE.EMP_LASTNAME, '' ) As Emp_FirstName, ";
                else
                    if (loDB.DbProviderFactory.ToString().Contains("SqlClient"))//MSSQL DB
                        lsSQLQuery += "    IsNULL( SETUP_EMPLOYEE.EMP_FIRSTNAME, '' ) + ' ' + IsNULL( SETUP_EMPLOYEE.EMP_LASTNAME, '' ) As Emp_FirstName, ";
                
                lsSQLQuery += "       SETUP_EMPLOYEEPLACEMENT.JBT_ID_FUNC  As JBT_ID_FUNC ,";
                // TargetRequests counts the employee's PRFM_Objectives rows with CPY_ID '1' and
                // objt_status 0 whose objt_year equals their highest year and whose objt_ID equals
                // their highest objective ID. For example, with objectives 7 and 9 both open in
                // the top year, only ID 9 matches, giving 1.
                lsSQLQuery += "     (  Select Count(*) from PRFM_Objectives   where CPY_ID = '1'  AND PRFM_Objectives.EMP_ID =  SETUP_EMPLOYEE.EMP_ID  AND objt_status = 0   ";
                lsSQLQuery += "      And objt_year = (Select Max (objt_year) from PRFM_Objectives where  EMP_ID =  SETUP_EMPLOYEE.EMP_ID)  And objt_ID = (Select Max (objt_ID) from PRFM_Objectives where  EMP_ID =  SETUP_EMPLOYEE.EMP_ID) ";
                lsSQLQuery += "      ) as  TargetRequests     ";
                lsSQLQuery += "  FROM SETUP_EMPLOYEE, ";
                lsSQLQuery += "       SETUP_EMPLOYEEPLACEMENT ";
                lsSQLQuery += " WHERE ( SETUP_EMPLOYEEPLACEMENT.EMP_ID = SETUP_EMPLOYEE.EMP_ID ) And ";
                // A correlated subquery on alias A limits the placement join to each employee's
                // highest PL_PERIOD, so older placements cannot match the job-function filter.
                lsSQLQuery += "       ( SETUP_EMPLOYEEPLACEMENT.PL_PERIOD = ( Select Max( A.PL_PERIOD) ";
                lsSQLQuery += "                                       From SETUP_EMPLOYEEPLACEMENT A ";
                lsSQLQuery += "                                      Where ( SETUP_EMPLOYEEPLACEMENT.EMP_ID = A.EMP_ID ) ) ) ";
                // The job-function key is bound as a string parameter taken from the envelope ID's
                // ToString value.
                lsSQLQuery += "    AND SETUP_EMPLOYEEPLACEMENT.JBT_ID_FUNC = " + loDB.BuildParameterName("JbtIdFunc") + " ";
                lsSQLQuery += "Order By Emp_FirstName ";

                DbCommand loCommand = loDB.GetSqlStringCommand(lsSQLQuery);
                loDB.AddInParameter(loCommand, "JbtIdFunc", DbType.String, _envelope.ID.ToString());

                DataSet loDS = loDB.ExecuteDataSet(loCommand);

                loEnv.SetMaster(loDS);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message.ToString());
            }

            return loEnv;
        }

    }
}
