using System;
using System.Data;
using System.Text;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.CORE;
namespace TORSADEX.HR.HRIS.SETUP.DATA
{
    /// <summary>
    /// Holds no fields, so every method works only from its arguments and the default database
    /// configuration, and calls on one instance can be made in any order.
    /// </summary>
    internal class EmployeePlacement:IDBEmployeePlacement, ICRUDOperations
    {
        /// <summary>
        /// Placements have no active flag handled here: calling this always throws
        /// NotSupportedException.
        /// </summary>
        public int Activate(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
          throw new NotSupportedException();
        }

        /// <summary>
        /// Like Activate, always throws NotSupportedException; placement rows are only inserted,
        /// updated or deleted by this class.
        /// </summary>
        public int Deactivate(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
          throw new NotSupportedException();  
        }

        /// <summary>
        /// Inserts one full placement row of 28 columns from the EmployeePlacementSchema held as
        /// the envelope's master and returns the affected-row count from ExecuteNonQuery. Values
        /// are appended positionally, so the k-th value must line up with the k-th column name in
        /// the INSERT list; adding or moving a column means editing both lists at the same place.
        /// </summary>
        public int Create(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            // Each call asks DatabaseFactory for the default database configured for the
            // application.
            Database dbHRIS = DatabaseFactory.CreateDatabase();
            
            // A master of any other type throws InvalidCastException here; a null master casts to
            // null and then fails with NullReferenceException on the first property read below.
            EmployeePlacementSchema oEmployeePlacement = (EmployeePlacementSchema)_envelope.GetMaster();

            System.Text.StringBuilder sbInsertInto = new System.Text.StringBuilder();
            
            // Column list of 28 names, matched in order by the 28 values appended below; the last
            // fragment ends with the opening parenthesis of VALUES.
            sbInsertInto.Append("INSERT INTO SETUP_EMPLOYEEPLACEMENT(EMP_ID, PL_EMPLOYEE, PL_PERIOD, PL_LOCATION, PL_DEPARTMENT, PL_SHIFT,");
            sbInsertInto.Append("PL_DESIGNATION, PL_GRADE, PL_EMPLOYEE_TYPE, PL_PFFUND, PL_CURRENCY, PL_DESIGNATION_OLD, PL_PENSION,");
            sbInsertInto.Append("PL_DIVISION, PL_COMPANY, PL_PAYGROUP, PL_MEDFUND, PL_STEP, PL_DATEDESIGNATION, PL_SBFFUND,");
            sbInsertInto.Append("PL_SPFPROFIT, PL_GRATUITY_GROUP, JD_ID, JBT_ID_FUNC, PL_ROSTER_GROUP, PL_EMPLOYEE_CATEGORY, PL_BUS_ROUTE, JBT_ID_ADMIN ) VALUES (");
            // EMP_ID and PL_EMPLOYEE are always quoted; a null ID or Code is written as '' because
            // SqlEscape returns null and string concatenation treats null as empty.
            sbInsertInto.Append(" '" + SqlEscape(oEmployeePlacement.ID) + "',");
            sbInsertInto.Append(" '" + SqlEscape(oEmployeePlacement.Code) + "',");
            // Period goes in unquoted, as a numeric literal: Period 12 yields the fragment 12, in
            // the statement.
            sbInsertInto.Append(oEmployeePlacement.Period + ",");
            // From here through GratuityGroup an empty string is written as SQL NULL and any other
            // value as a quoted literal with quotes doubled; for example Location "" gives NULL
            // and Location "A'B" gives 'A''B'.
            sbInsertInto.Append(oEmployeePlacement.Location == string.Empty ? "NULL," : "'" + oEmployeePlacement.Location.Replace("'", "''") + "',");
            sbInsertInto.Append(oEmployeePlacement.Department == string.Empty ? "NULL," : "'" + oEmployeePlacement.Department.Replace("'", "''") + "',");
            sbInsertInto.Append(oEmployeePlacement.Shift == string.Empty ? "NULL," : "'" + oEmployeePlacement.Shift.Replace("'", "''") + "',");
            // Designation never becomes NULL: an empty or null value is written as ''.
            sbInsertInto.Append(" '" + SqlEscape(oEmployeePlacement.Designation) + "',");
            // Grade is the one field in this first group tested against null rather than empty:
            // null writes Null, while an empty string writes ''.
            if(oEmployeePlacement.Grade!=null)
            sbInsertInto.Append(" '" + SqlEscape(oEmployeePlacement.Grade) + "',");
            else
              sbInsertInto.Append(" Null ,");

            sbInsertInto.Append(oEmployeePlacement.EmployeeType == string.Empty ? "NULL," : "'" + oEmployeePlacement.EmployeeType.Replace("'", "''") + "',");
            sbInsertInto.Append(oEmployeePlacement.Fund == string.Empty ? "NULL," : "'" + oEmployeePlacement.Fund.Replace("'", "''") + "',");
            sbInsertInto.Append(oEmployeePlacement.Currency == string.Empty ? "NULL," : "'" + oEmployeePlacement.Currency.Replace("'", "''") + "',");
            sbInsertInto.Append(oEmployeePlacement.DesignationOld == string.Empty ? "NULL," : "'" + oEmployeePlacement.DesignationOld.Replace("'", "''") + "',");
            sbInsertInto.Append(oEmployeePlacement.Pension == string.Empty ? "NULL," : "'" + oEmployeePlacement.Pension.Replace("'", "''") + "',");
            sbInsertInto.Append(oEmployeePlacement.SectionDivision == string.Empty ? "NULL," : "'" + oEmployeePlacement.SectionDivision.Replace("'", "''") + "',");
            sbInsertInto.Append(oEmployeePlacement.Company == string.Empty ? "NULL," : "'" + oEmployeePlacement.Company.Replace("'", "''") + "',");
            sbInsertInto.Append(oEmployeePlacement.SalaryGroup == string.Empty ? "NULL," : "'" + oEmployeePlacement.SalaryGroup.Replace("'", "''") + "',");
            sbInsertInto.Append(oEmployeePlacement.MedFund == string.Empty ? "NULL," : "'" + oEmployeePlacement.MedFund.Replace("'", "''") + "',");
            // Step is turned into text first and then written as a quoted literal, so Step 3 gives
            // the fragment '3',.
            sbInsertInto.Append(oEmployeePlacement.Step.ToString() == string.Empty ? "NULL," : "'" + oEmployeePlacement.Step.ToString().Replace("'", "''") + "',");
            // The date text returned by GlobalVariableClass.SetDateFormat for this database is
            // spliced in as it comes, without the quotes the text fields get.
            sbInsertInto.Append(oEmployeePlacement.DesignationDate.ToString("MM/dd/yyyy") == string.Empty ? "NULL," : GlobalVariableClass.SetDateFormat(oEmployeePlacement.DesignationDate, dbHRIS) + ",");
            sbInsertInto.Append(oEmployeePlacement.SbfFund == string.Empty ? "NULL," : "'" + oEmployeePlacement.SbfFund.Replace("'", "''") + "',");
            sbInsertInto.Append(oEmployeePlacement.SpfProfit == string.Empty ? "NULL," : "'" + oEmployeePlacement.SpfProfit.Replace("'", "''") + "',");
            sbInsertInto.Append(oEmployeePlacement.GratuityGroup == string.Empty ? "NULL," : "'" + oEmployeePlacement.GratuityGroup.Replace("'", "''") + "',");
            // From JD_ID to the end the test is against null instead: a null value writes NULL
            // while an empty string writes '', so JobDescrptionID "" gives '' here whereas
            // Location "" gave NULL above.
            sbInsertInto.Append(oEmployeePlacement.JobDescrptionID == null ? "NULL," : "'" + oEmployeePlacement.JobDescrptionID.Replace("'", "''") + "',");
            sbInsertInto.Append(oEmployeePlacement.JobDescrptionFunctional == null ? "NULL," : "'" + oEmployeePlacement.JobDescrptionFunctional.Replace("'", "''") + "',");
            sbInsertInto.Append(oEmployeePlacement.RosterGroup == null ? "NULL," : "'" + oEmployeePlacement.RosterGroup.Replace("'", "''") + "',");
            sbInsertInto.Append(oEmployeePlacement.EmployeeCategory == null ? "NULL," : "'" + oEmployeePlacement.EmployeeCategory.Replace("'", "''") + "',");
            sbInsertInto.Append(oEmployeePlacement.BusRoute == null ? "NULL," : "'" + oEmployeePlacement.BusRoute.Replace("'", "''") + "',");
            // Both branches of the last value also close the VALUES parenthesis, so a column added
            // after JBT_ID_ADMIN must take over this closing parenthesis.
            sbInsertInto.Append(oEmployeePlacement.JobDescrptionAdministrative == null ? "NULL)" : "'" + oEmployeePlacement.JobDescrptionAdministrative.Replace("'", "''") + "')");

            // Runs as plain command text and returns the affected-row count reported by the
            // provider.
            return dbHRIS.ExecuteNonQuery(CommandType.Text,sbInsertInto.ToString());
        }

        /// <summary>
        /// Inserts a shorter placement row of 15 columns, so every column left out takes the
        /// table's default or NULL. Unlike Create, PL_DIVISION takes the schema's Section rather
        /// than SectionDivision, and PL_COMPANY takes Utilities.GetCurrentCompanyID() rather than
        /// the schema's Company.
        /// </summary>
        public int CreatePlacement(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            Database dbHRIS = DatabaseFactory.CreateDatabase();

            EmployeePlacementSchema oEmployeePlacement = (EmployeePlacementSchema)_envelope.GetMaster();

            System.Text.StringBuilder sbInsertInto = new System.Text.StringBuilder();

            sbInsertInto.Append("INSERT INTO SETUP_EMPLOYEEPLACEMENT(EMP_ID, PL_EMPLOYEE, PL_PERIOD, PL_LOCATION, PL_DEPARTMENT, PL_SHIFT,");
            // These 15 column names are matched, in order, by the 15 values appended below.
            sbInsertInto.Append("PL_DESIGNATION, PL_GRADE, PL_EMPLOYEE_TYPE, PL_PAYGROUP,JD_ID, PL_DIVISION ,PL_COMPANY, JBT_ID_FUNC,JBT_ID_ADMIN) VALUES (");
            sbInsertInto.Append(" '" + SqlEscape(oEmployeePlacement.ID) + "',");
            sbInsertInto.Append(" '" + SqlEscape(oEmployeePlacement.Code) + "',");
            sbInsertInto.Append(oEmployeePlacement.Period + ",");
            // Location, Department and Shift: empty becomes NULL, anything else is quoted with
            // quotes doubled, as in Create.
            sbInsertInto.Append(oEmployeePlacement.Location == string.Empty ? "NULL," : "'" + oEmployeePlacement.Location.Replace("'", "''") + "',");
            sbInsertInto.Append(oEmployeePlacement.Department == string.Empty ? "NULL," : "'" + oEmployeePlacement.Department.Replace("'", "''") + "',");
            sbInsertInto.Append(oEmployeePlacement.Shift == string.Empty ? "NULL," : "'" + oEmployeePlacement.Shift.Replace("'", "''") + "',");
            // Designation is always quoted, and Grade writes Null only when it is null, the same
            // rules Create uses.
            sbInsertInto.Append(" '" + SqlEscape(oEmployeePlacement.Designation) + "',");
            if (oEmployeePlacement.Grade != null)
                sbInsertInto.Append(" '" + SqlEscape(oEmployeePlacement.Grade) + "',");
            else
                sbInsertInto.Append(" Null ,");
            // EmployeeType, SalaryGroup and JobDescrptionID map an empty string to NULL;
            // JobDescrptionID is compared with string.Empty here, whereas Create compares it with
            // null.
            sbInsertInto.Append(oEmployeePlacement.EmployeeType == string.Empty ? "NULL," : "'" + oEmployeePlacement.EmployeeType.Replace("'", "''") + "',");
            sbInsertInto.Append(oEmployeePlacement.SalaryGroup == string.Empty ? "NULL," : "'" + oEmployeePlacement.SalaryGroup.Replace("'", "''") + "',");
            sbInsertInto.Append(oEmployeePlacement.JobDescrptionID == string.Empty ? "NULL," : "'" + oEmployeePlacement.JobDescrptionID.Replace("'", "''") + "',");
            // Section fills PL_DIVISION, with an empty value mapped to NULL.
            sbInsertInto.Append(oEmployeePlacement.Section == string.Empty ? "NULL," : "'" + SqlEscape(oEmployeePlacement.Section) + "',");
            // The company ID is appended unquoted, exactly in its string form, between
            // PL_DIVISION's value and the reporting IDs.
            sbInsertInto.Append(Utilities.GetCurrentCompanyID() + ",");
            // Both reporting IDs map an empty string to NULL; the administrative one, being last,
            // also closes the VALUES list.
            sbInsertInto.Append(oEmployeePlacement.JobDescrptionFunctional == string.Empty ? "NULL," : "'" + SqlEscape(oEmployeePlacement.JobDescrptionFunctional) + "',");
            sbInsertInto.Append(oEmployeePlacement.JobDescrptionAdministrative == string.Empty ? "NULL)" : "'" + SqlEscape(oEmployeePlacement.JobDescrptionAdministrative) + "')");
            return dbHRIS.ExecuteNonQuery(CommandType.Text, sbInsertInto.ToString());
        }

        /// <summary>
        /// Rewrites the non-key columns of one placement row, chosen by EMP_ID and PL_PERIOD, and
        /// returns the affected-row count, 0 when no row has that employee and period. Every text
        /// column is written as a quoted literal, so null and empty values both store '' rather
        /// than NULL. Designation, grade, the reporting IDs, roster group, category and bus route
        /// are not set by this statement.
        /// </summary>
        public int Update(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            Database dbHRIS = DatabaseFactory.CreateDatabase();

            EmployeePlacementSchema oEmployeePlacement = (EmployeePlacementSchema)_envelope.GetMaster();
            System.Text.StringBuilder sbInsertInto = new System.Text.StringBuilder();

            sbInsertInto.Append("UPDATE SETUP_EMPLOYEEPLACEMENT SET ");
            sbInsertInto.Append(" PL_LOCATION = '" + SqlEscape(oEmployeePlacement.Location) + "',");
            sbInsertInto.Append(" PL_DEPARTMENT = '" + SqlEscape(oEmployeePlacement.Department) + "',");
            sbInsertInto.Append(" PL_SHIFT = '" + SqlEscape(oEmployeePlacement.Shift) + "',");
            sbInsertInto.Append(" PL_EMPLOYEE_TYPE = '" + SqlEscape(oEmployeePlacement.EmployeeType) + "',");
            sbInsertInto.Append(" PL_PFFUND = '" + SqlEscape(oEmployeePlacement.Fund) + "',");
            sbInsertInto.Append(" PL_CURRENCY = '" + SqlEscape(oEmployeePlacement.Currency) + "',");
            sbInsertInto.Append(" PL_DESIGNATION_OLD = '" + SqlEscape(oEmployeePlacement.DesignationOld) + "',");
            sbInsertInto.Append(" PL_PENSION = '" + SqlEscape(oEmployeePlacement.Pension) + "',");
            sbInsertInto.Append(" PL_DIVISION = '" + SqlEscape(oEmployeePlacement.SectionDivision) + "',");
            sbInsertInto.Append(" PL_COMPANY = '" + SqlEscape(oEmployeePlacement.Company) + "',");
            sbInsertInto.Append(" PL_PAYGROUP = '" + SqlEscape(oEmployeePlacement.SalaryGroup) + "',");
            sbInsertInto.Append(" PL_MEDFUND = '" + SqlEscape(oEmployeePlacement.MedFund) + "',");
            // Step is appended unquoted, so its value is taken as a number.
            sbInsertInto.Append(" PL_STEP = " + oEmployeePlacement.Step + ",");
            // The date text from SetDateFormat is spliced in unquoted, the same way Create writes
            // this column.
            sbInsertInto.Append(" PL_DATEDESIGNATION = " + GlobalVariableClass.SetDateFormat(oEmployeePlacement.DesignationDate, dbHRIS) + ",");
            sbInsertInto.Append(" PL_SBFFUND = '" + SqlEscape(oEmployeePlacement.SbfFund) + "',");
            sbInsertInto.Append(" PL_SPFPROFIT = '" + SqlEscape(oEmployeePlacement.SpfProfit) + "',");
            sbInsertInto.Append(" PL_GRATUITY_GROUP = '" + SqlEscape(oEmployeePlacement.GratuityGroup) + "',");
            sbInsertInto.Append(" JD_ID = '" + SqlEscape(oEmployeePlacement.JobDescrptionID) + "'");
            // EMP_ID together with PL_PERIOD picks the row; the employee's rows for other periods
            // stay as they are.
            sbInsertInto.Append(" WHERE EMP_ID ='" + SqlEscape(oEmployeePlacement.ID) + "' AND PL_PERIOD = " + oEmployeePlacement.Period);

            return dbHRIS.ExecuteNonQuery(CommandType.Text,sbInsertInto.ToString());
        }

        /// <summary>
        /// Updates the organisational columns and both reporting IDs of one placement row, keyed by
        /// EMP_ID and PL_PERIOD, and returns the affected-row count. Unlike Update it writes
        /// PL_DESIGNATION and PL_GRADE, takes PL_DIVISION from Section, and leaves the fund,
        /// currency, pension, step and date columns alone.
        /// </summary>
        public int UpdateEmpPlacement(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            Database dbHRIS = DatabaseFactory.CreateDatabase();

            EmployeePlacementSchema oEmployeePlacement = (EmployeePlacementSchema)_envelope.GetMaster();
            System.Text.StringBuilder sbInsertInto = new System.Text.StringBuilder();

            string sql = "select pl_pffund ,pl_currency,pl_designation_old ,pl_pension ,pl_division,pl_company ,pl_paygroup ,";
                     sql += "pl_medfund ,pl_step ,pl_datedesignation ,pl_sbffund ,pl_spfprofit ,pl_gratuity_group ,pl_section ,pl_roster_group ,pl_bus_route ,pl_employee_category";
                     sql += " from  setup_employeeplacement where emp_id ='" + SqlEscape(oEmployeePlacement.ID) + "'"
                          +"\r\n                         and   PL_PERIOD <='" + oEmployeePlacement.Period + "'";

            dbHRIS.ExecuteDataSet(CommandType.Text, sql.ToString());

            // The text columns are quoted literals, so a null Grade or Section is stored as '' by
            // this statement.
            sbInsertInto.Append("UPDATE SETUP_EMPLOYEEPLACEMENT SET ");
            sbInsertInto.Append(" PL_LOCATION = '" + SqlEscape(oEmployeePlacement.Location) + "',");
            sbInsertInto.Append(" PL_DEPARTMENT = '" + SqlEscape(oEmployeePlacement.Department) + "',");
            sbInsertInto.Append(" PL_DIVISION = '" + SqlEscape(oEmployeePlacement.Section) + "',");
            sbInsertInto.Append(" PL_SHIFT = '" + SqlEscape(oEmployeePlacement.Shift) + "',");
            sbInsertInto.Append(" PL_DESIGNATION = '" + SqlEscape(oEmployeePlacement.Designation) + "',");
            sbInsertInto.Append(" PL_GRADE ='"+ SqlEscape(oEmployeePlacement.Grade) + "',");
            sbInsertInto.Append(" PL_EMPLOYEE_TYPE = '" + SqlEscape(oEmployeePlacement.EmployeeType) + "',");
            sbInsertInto.Append(" PL_PAYGROUP = '" + SqlEscape(oEmployeePlacement.SalaryGroup) + "',");
            // A supervisor left unchosen (null) keeps the stored one.
            sbInsertInto.Append(" JBT_ID_FUNC = COALESCE(" + dbHRIS.BuildParameterName("JBT_ID_FUNC") + ", JBT_ID_FUNC),");
            sbInsertInto.Append(" JBT_ID_ADMIN = COALESCE(" + dbHRIS.BuildParameterName("JBT_ID_ADMIN") + ", JBT_ID_ADMIN)");
            sbInsertInto.Append(" WHERE EMP_ID ='" + SqlEscape(oEmployeePlacement.ID) + "' AND PL_PERIOD = " + oEmployeePlacement.Period);

            // The statement mixes spliced literals with two named parameters; BuildParameterName
            // gives each name the current provider's prefix, so the same text runs on SQL Server
            // and Oracle. The names passed to AddInParameter below must match those given to
            // BuildParameterName.
            DbCommand command = dbHRIS.GetSqlStringCommand(sbInsertInto.ToString());
            // Only a null value makes COALESCE keep the stored reporter; on SQL Server an empty
            // string is not NULL, so "" overwrites the column with ''.
            dbHRIS.AddInParameter(command, "JBT_ID_FUNC", DbType.String, oEmployeePlacement.JobDescrptionFunctional);
            dbHRIS.AddInParameter(command, "JBT_ID_ADMIN", DbType.String, oEmployeePlacement.JobDescrptionAdministrative);
            return dbHRIS.ExecuteNonQuery(command);
        }

        /// <summary>
        /// Deletes the placement row for one employee and period and returns the number of rows
        /// removed; the employee's other periods remain.
        /// </summary>
        public int Delete(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            EmployeePlacementSchema oEmployeePlacement = (EmployeePlacementSchema)_envelope.GetMaster();
            Database dbHRIS = DatabaseFactory.CreateDatabase();
            return dbHRIS.ExecuteNonQuery(CommandType.Text, "DELETE FROM SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID ='" + SqlEscape(oEmployeePlacement.ID) + "' AND PL_PERIOD = " + oEmployeePlacement.Period);
        }

        /// <summary>
        /// Returns every placement row, across all periods, for the employee ID passed as the
        /// envelope's master string.
        /// </summary>
        public TORSADEX.HR.HRIS.CORE.IEnvelope SelectByID(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            // A non-string master throws InvalidCastException here; a null one reaches
            // code.ToString() below and throws NullReferenceException.
            string code = (string)_envelope.GetMaster();
            Database dbHRIS = DatabaseFactory.CreateDatabase();
           DataSet dsResult = dbHRIS.ExecuteDataSet(CommandType.Text, "SELECT * FROM SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID = '" + SqlEscape(code.ToString()) + "'");

            // A new Envelope carries the DataSet back as its master and the incoming envelope is
            // not changed; the other Select methods end with the same wrap-and-return steps.
            TORSADEX.HR.HRIS.CORE.IEnvelope envelope = new Envelope();
            envelope.SetMaster(dsResult);
            return envelope;
        }

        /// <summary>
        /// Reads the two reporting columns stored on the JPFL_JD row whose JD_ID is the master
        /// string; no matching row gives an empty table.
        /// </summary>
        public TORSADEX.HR.HRIS.CORE.IEnvelope SelectFunctionalToAndAdministrativeToByJDID(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            string jdID = (string)_envelope.GetMaster();
            Database dbHRIS = DatabaseFactory.CreateDatabase();
            DataSet dsResult = dbHRIS.ExecuteDataSet(CommandType.Text, "SELECT JBT_ID_ADMIN,JBT_ID_FUNC FROM JPFL_JD WHERE JD_ID='" + SqlEscape(jdID.ToString()) + "'");

            TORSADEX.HR.HRIS.CORE.IEnvelope envelope = new Envelope();
            envelope.SetMaster(dsResult);
            return envelope;
        }


        /// <summary>
        /// Finds current employees placed on the job description that the given JD names as its
        /// functional target: the JPFL_JD row for the given JD_ID supplies JBT_ID_FUNC, placements
        /// whose JD_ID equals it in their latest period are kept, and their employees are returned
        /// ordered by code.
        /// </summary>
        public TORSADEX.HR.HRIS.CORE.IEnvelope SelectFunctionalToEmployee(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            string jdCode = (string)_envelope.GetMaster();

            Database dbHRIS = DatabaseFactory.CreateDatabase();
            // The subquery after plac.JD_ID = must yield at most one row, so the given JD_ID is
            // expected to identify a single JPFL_JD row, and a null JBT_ID_FUNC matches nothing.
            // An employee counts as current when EMP_DATELEAVE is null, empty, or equal to
            // GlobalVariableClass.DefaultNullDate.
            string sql = " SELECT " +
                  GlobalVariableClass.CancatenateString("EMP.EMP_CODE", "EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME") +
                  " AS EmpFullName,EMP.EMP_CODE,EMP.EMP_FIRSTNAME,EMP.EMP_LASTNAME,emp.emp_id " +
                  " FROM SETUP_EMPLOYEEPLACEMENT plac " +
                  " INNER JOIN SETUP_EMPLOYEE emp " +
                  " ON emp.EMP_ID = plac.EMP_ID " +
                  " INNER JOIN JPFL_JD JD " +
                  " ON plac.JD_ID = JD.JD_ID " +
                  " WHERE plac.JD_ID =(" +
                  "select j.JBT_ID_FUNC from JPFL_JD j " +
                  " where j.JD_ID = '" + SqlEscape(jdCode.ToString()) + "' )" +
                  " AND " +
                  " plac.PL_PERIOD = (" +
                  " SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC WHERE empPLAC.EMP_ID=plac.EMP_ID) AND (emp.EMP_DATELEAVE IS NULL OR emp.EMP_DATELEAVE='' OR emp.EMP_DATELEAVE = " + GlobalVariableClass.DefaultNullDate + ")" +
                          " ORDER BY EMP.EMP_CODE";

            DataSet dsResult = dbHRIS.ExecuteDataSet(CommandType.Text, sql);

            TORSADEX.HR.HRIS.CORE.IEnvelope envelope = new Envelope();
            envelope.SetMaster(dsResult);
            return envelope;


        }

        /// <summary>
        /// Lists current employees whose latest placement is on any job description with a
        /// hierarchy level from 1 up to the level of the given JD. For example, if the given JD has
        /// JD_HIER_LEVEL 3, placements on JDs at levels 1, 2 and 3 qualify, while level 0 never
        /// does because of the &gt; 0 test.
        /// </summary>
        public TORSADEX.HR.HRIS.CORE.IEnvelope SelectFunctionalToEmp(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {

            string jdID = (string)_envelope.GetMaster();
            string sql = string.Empty;
            Database dbHRIS = DatabaseFactory.CreateDatabase();

            // The syntax is chosen by the provider factory's type name: CONVERT(INT, …) for
            // SqlClient and to_number for OracleClient; any other provider leaves sql empty.
            if (dbHRIS.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                // JD_HIER_LEVEL is converted to a number on both sides of the comparison so levels
                // compare numerically, and MAX reduces the given JD's rows to one value. The full
                // name here joins only first and last name.
                sql = "SELECT " +
                        GlobalVariableClass.CancatenateString("EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME") +
                  " AS EmpFullName,EMP.EMP_FIRSTNAME,EMP.EMP_LASTNAME,EMP.EMP_CODE,emp.emp_id,JD.jd_title\r\n" +
                  "                                        FROM SETUP_EMPLOYEEPLACEMENT plac  \r\n" +
                  "                                        INNER JOIN SETUP_EMPLOYEE emp  ON emp.EMP_ID = plac.EMP_ID  INNER JOIN JPFL_JD JD  ON plac.JD_ID = JD.JD_ID  \r\n" +
                  "                                        WHERE plac.JD_ID in(\tSELECT JD_ID FROM JPFL_JD \r\n" +
                  "                                        WHERE   CONVERT( INT,  JD_HIER_LEVEL ) > 0 AND  \r\n" +
                  "                                        CONVERT( INT,  JD_HIER_LEVEL ) <= CONVERT(INT, ( SELECT max(JD_HIER_LEVEL) FROM JPFL_JD \r\n" +
                  "                                        WHERE JD_ID = '" + SqlEscape(jdID) + "' )) )  AND  \r\n" +
                  "                                        plac.PL_PERIOD =\t(  SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC \r\n" +
                  "                                        WHERE\tempPLAC.EMP_ID=plac.EMP_ID) AND \r\n" +
                  "                                        (emp.EMP_DATELEAVE IS NULL OR emp.EMP_DATELEAVE='' OR emp.EMP_DATELEAVE = " + GlobalVariableClass.DefaultNullDate + ")" +
                  " ORDER BY EMP.EMP_CODE";
            }
            else if (dbHRIS.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                // Same filter as the SqlClient text written with to_number; only the conversion
                // function and the column order differ.
                sql = "SELECT " +
                    GlobalVariableClass.CancatenateString("EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME") +
                  " AS EmpFullName,EMP.EMP_CODE,EMP.EMP_FIRSTNAME,EMP.EMP_LASTNAME,emp.emp_id,JD.jd_title\r\n" +
                  "                                        FROM SETUP_EMPLOYEEPLACEMENT plac  \r\n" +
                  "                                        INNER JOIN SETUP_EMPLOYEE emp  ON emp.EMP_ID = plac.EMP_ID  INNER JOIN JPFL_JD JD  ON plac.JD_ID = JD.JD_ID  \r\n" +
                  "                                        WHERE plac.JD_ID in(\tSELECT JD_ID FROM JPFL_JD \r\n" +
                  "                                        WHERE   to_number(JD_HIER_LEVEL ) > 0 AND  \r\n" +
                  "                                        to_number(JD_HIER_LEVEL ) <= to_number(( SELECT max(JD_HIER_LEVEL) FROM JPFL_JD \r\n" +
                  "                                        WHERE JD_ID = '" + SqlEscape(jdID) + "' )) )  AND  \r\n" +
                  "                                        plac.PL_PERIOD =\t(  SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC \r\n" +
                  "                                        WHERE\tempPLAC.EMP_ID=plac.EMP_ID) AND \r\n" +
                  "                                        (emp.EMP_DATELEAVE IS NULL OR emp.EMP_DATELEAVE='' OR emp.EMP_DATELEAVE = " + GlobalVariableClass.DefaultNullDate + ")" +
                  " ORDER BY EMP.EMP_CODE ";
            }
            DataSet dsResult = dbHRIS.ExecuteDataSet(CommandType.Text, sql);
            TORSADEX.HR.HRIS.CORE.IEnvelope envelope = new Envelope();
            envelope.SetMaster(dsResult);
            return envelope;
        }


        /// <summary>
        /// Applies the same hierarchy-level test and provider switch as SelectFunctionalToEmp; the
        /// result differs only in column order and in the full name, which here is built from code,
        /// first name and last name.
        /// </summary>
        public TORSADEX.HR.HRIS.CORE.IEnvelope SelectAdministrativeToEmp(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            string jdID = (string)_envelope.GetMaster();
            string sql = string.Empty;
            Database dbHRIS = DatabaseFactory.CreateDatabase();

            if (dbHRIS.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                sql = "SELECT " +
                GlobalVariableClass.CancatenateString("EMP.EMP_CODE", "EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME") +
                " AS EmpFullName,emp.emp_id,EMP.EMP_FIRSTNAME,EMP.EMP_LASTNAME,EMP.EMP_CODE,JD.jd_title\r\n" +
                "                                        FROM SETUP_EMPLOYEEPLACEMENT plac  \r\n" +
                "                                        INNER JOIN SETUP_EMPLOYEE emp  ON emp.EMP_ID = plac.EMP_ID  INNER JOIN JPFL_JD JD  ON plac.JD_ID = JD.JD_ID  \r\n" +
                "                                        WHERE plac.JD_ID in(\tSELECT JD_ID FROM JPFL_JD \r\n" +
                "                                        WHERE   CONVERT( INT,  JD_HIER_LEVEL ) > 0 AND  \r\n" +
                "                                        CONVERT( INT,  JD_HIER_LEVEL ) <= CONVERT(INT,( SELECT max(JD_HIER_LEVEL) FROM JPFL_JD \r\n" +
                "                                        WHERE JD_ID = '" + SqlEscape(jdID) + "' )) )  AND  \r\n" +
                "                                        plac.PL_PERIOD =\t(  SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC \r\n" +
                "                                        WHERE\tempPLAC.EMP_ID=plac.EMP_ID) AND \r\n" +
                "                                        (emp.EMP_DATELEAVE IS NULL OR emp.EMP_DATELEAVE='' OR emp.EMP_DATELEAVE = " + GlobalVariableClass.DefaultNullDate + ")" +
                " ORDER BY EMP.EMP_CODE";
            }
            else if (dbHRIS.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                sql = "SELECT " +
                   GlobalVariableClass.CancatenateString("EMP.EMP_CODE", "EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME") +
                  " AS EmpFullName,emp.emp_id,EMP.EMP_FIRSTNAME,EMP.EMP_LASTNAME,EMP.EMP_CODE,JD.jd_title\r\n" +
                  "                                        FROM SETUP_EMPLOYEEPLACEMENT plac  \r\n" +
                  "                                        INNER JOIN SETUP_EMPLOYEE emp  ON emp.EMP_ID = plac.EMP_ID  INNER JOIN JPFL_JD JD  ON plac.JD_ID = JD.JD_ID  \r\n" +
                  "                                        WHERE plac.JD_ID in(\tSELECT JD_ID FROM JPFL_JD \r\n" +
                  "                                        WHERE   to_number(JD_HIER_LEVEL ) > 0 AND  \r\n" +
                  "                                        to_number(JD_HIER_LEVEL ) <= to_number(( SELECT max( JD_HIER_LEVEL) FROM JPFL_JD \r\n" +
                  "                                        WHERE JD_ID = '" + SqlEscape(jdID) + "' )) )  AND  \r\n" +
                  "                                        plac.PL_PERIOD =\t(  SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC \r\n" +
                  "                                        WHERE\tempPLAC.EMP_ID=plac.EMP_ID) AND \r\n" +
                  "                                        (emp.EMP_DATELEAVE IS NULL OR emp.EMP_DATELEAVE='' OR emp.EMP_DATELEAVE = " + GlobalVariableClass.DefaultNullDate + ")" +
                  " ORDER BY EMP.EMP_CODE";
            }
            DataSet dsResult = dbHRIS.ExecuteDataSet(CommandType.Text, sql);
            TORSADEX.HR.HRIS.CORE.IEnvelope envelope = new Envelope();
            envelope.SetMaster(dsResult);
            return envelope;
        }


        /// <summary>
        /// Mirror of SelectFunctionalToEmployee through the JD's JBT_ID_ADMIN: returns current
        /// employees whose latest placement is on the job description named as the given JD's
        /// administrative target, ordered by employee code. The subquery must return at most one
        /// row, and a null JBT_ID_ADMIN gives an empty result.
        /// </summary>
        public TORSADEX.HR.HRIS.CORE.IEnvelope SelectAdministrativeToEmployee(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {

            string jdCode = (string)_envelope.GetMaster();
            Database dbHRIS = DatabaseFactory.CreateDatabase();
            string sql = " SELECT " +
                  GlobalVariableClass.CancatenateString("EMP.EMP_CODE", "EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME") +
                  " AS EmpFullName,EMP.EMP_FIRSTNAME,EMP.EMP_LASTNAME,EMP.EMP_CODE,emp.emp_id " +
                  " FROM SETUP_EMPLOYEEPLACEMENT plac " +
                  " INNER JOIN SETUP_EMPLOYEE emp " +
                  " ON emp.EMP_ID = plac.EMP_ID " +
                  " INNER JOIN JPFL_JD JD " +
                  " ON plac.JD_ID = JD.JD_ID " +
                  " WHERE plac.JD_ID =(" +
                  "select j.JBT_ID_ADMIN from JPFL_JD j " +
                  " where j.JD_ID = '" + SqlEscape(jdCode.ToString()) + "' )" +
                  " AND " +
                  " plac.PL_PERIOD = (" +
                  " SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC WHERE empPLAC.EMP_ID=plac.EMP_ID)" +
                  " AND (emp.EMP_DATELEAVE IS NULL OR emp.EMP_DATELEAVE='' OR emp.EMP_DATELEAVE = " + GlobalVariableClass.DefaultNullDate + ")" +
                          " ORDER BY EMP.EMP_CODE";

            
            DataSet dsResult = dbHRIS.ExecuteDataSet(CommandType.Text, sql);

            TORSADEX.HR.HRIS.CORE.IEnvelope envelope = new Envelope();
            envelope.SetMaster(dsResult);
            return envelope;
        }

        //SelectAdministiveEmpSelection
        public TORSADEX.HR.HRIS.CORE.IEnvelope SelectAdministiveEmpSelection(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {

            // Returns the latest placement rows, all columns plus a full name, of employees whose
            // JBT_ID_FUNC equals the given employee ID, leaving out that employee's own row. The
            // latest period is found per PL_EMPLOYEE rather than per EMP_ID, and no leave-date
            // test is applied, so employees who have left are included.
            string sql = string.Empty;
            string empID = (string)_envelope.GetMaster();
            Database dbHRIS = DatabaseFactory.CreateDatabase();
            sql = "select " +
                GlobalVariableClass.EmployeeFullname("EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME") +
                " AS EmpFullName,s.* from setup_employeeplacement s inner join " +
                "setup_employee emp on s.emp_id=emp.emp_id where jbt_id_func ='" + SqlEscape(empID.ToString()) +
                "' and pl_period =(SELECT MAX(se.PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT se where se.pl_employee=s.pl_employee) and emp.emp_id !='" +
                SqlEscape(empID.ToString()) + "'";

            DataSet dsResult = dbHRIS.ExecuteDataSet(CommandType.Text, sql);
            TORSADEX.HR.HRIS.CORE.IEnvelope envelope = new Envelope();
            envelope.SetMaster(dsResult);
            return envelope;
        }

        /// <summary>
        /// Reads JD_ID and both reporting IDs from the placement in the highest period of the
        /// employee whose EMP_ID is the master string; an employee with no placements gives an
        /// empty table.
        /// </summary>
        public TORSADEX.HR.HRIS.CORE.IEnvelope SelectJDbyEmployee(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            string empCode = (string)_envelope.GetMaster();
            Database dbHRIS = DatabaseFactory.CreateDatabase();
            string sql = "Select plac.JD_ID,plac.JBT_ID_FUNC,plac.JBT_ID_ADMIN FROM SETUP_EMPLOYEEPLACEMENT plac WHERE plac.EMP_ID='" + SqlEscape(empCode) + "' AND " +
                  " plac.PL_PERIOD = (" +
                  " SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC WHERE empPLAC.EMP_ID=plac.EMP_ID)";
            DataSet dsResult = dbHRIS.ExecuteDataSet(CommandType.Text, sql);
            TORSADEX.HR.HRIS.CORE.IEnvelope envelope = new Envelope();
            envelope.SetMaster(dsResult);
            return envelope;
        }


        /// <summary>
        /// Returns the full name of the employee whose EMP_ID equals the given ID once for every
        /// placement row, in any period, that names that employee in JBT_ID_FUNC. If three such
        /// rows exist, three identical rows come back; if none do, or the employee has left, the
        /// table is empty.
        /// </summary>
        public TORSADEX.HR.HRIS.CORE.IEnvelope SelectFunctionalToEmployeeName(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {

            string jobID = (string)_envelope.GetMaster();
            Database dbHRIS = DatabaseFactory.CreateDatabase();
            string sql = " SELECT " +
            GlobalVariableClass.CancatenateString("EMP.EMP_CODE", "EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME") +
            " AS EmpFullName, EMPPLACE.JBT_ID_FUNC FROM SETUP_EMPLOYEE " +
            " EMP " +
            " INNER JOIN SETUP_EMPLOYEEPLACEMENT EMPPLACE ON EMP.EMP_ID=EMPPLACE.JBT_ID_FUNC " +
            " where EMPPLACE.JBT_ID_FUNC='" + SqlEscape(jobID.ToString()) + "' AND (emp.EMP_DATELEAVE IS NULL OR emp.EMP_DATELEAVE='' OR emp.EMP_DATELEAVE = " + GlobalVariableClass.DefaultNullDate + ")";


            DataSet dsResult = dbHRIS.ExecuteDataSet(CommandType.Text, sql);

            TORSADEX.HR.HRIS.CORE.IEnvelope envelope = new Envelope();
            envelope.SetMaster(dsResult);
            return envelope;

        }

        /// <summary>
        /// Same as SelectFunctionalToEmployeeName but through JBT_ID_ADMIN: one row per placement
        /// row, in any period, naming the given current employee as administrative reporter.
        /// </summary>
        public TORSADEX.HR.HRIS.CORE.IEnvelope SelectAdministrativeToEmployeeName(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {

            string jobID = (string)_envelope.GetMaster();
            Database dbHRIS = DatabaseFactory.CreateDatabase();

            string sql = " SELECT " +
            GlobalVariableClass.CancatenateString("EMP.EMP_CODE", "EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME") +
           " AS EmpFullName, EMPPLACE.JBT_ID_ADMIN FROM SETUP_EMPLOYEE " +
           " EMP " +
           " INNER JOIN SETUP_EMPLOYEEPLACEMENT EMPPLACE ON EMP.EMP_ID=EMPPLACE.JBT_ID_ADMIN " +
           " where EMPPLACE.JBT_ID_ADMIN='" + SqlEscape(jobID.ToString()) + "' AND (emp.EMP_DATELEAVE IS NULL OR emp.EMP_DATELEAVE='' OR emp.EMP_DATELEAVE = " + GlobalVariableClass.DefaultNullDate + ")";


            DataSet dsResult = dbHRIS.ExecuteDataSet(CommandType.Text, sql);

            TORSADEX.HR.HRIS.CORE.IEnvelope envelope = new Envelope();
            envelope.SetMaster(dsResult);
            return envelope;
        }

        /// <summary>
        /// Returns the whole SETUP_EMPLOYEEPLACEMENT table, every employee and every period, with
        /// no filter.
        /// </summary>
        public TORSADEX.HR.HRIS.CORE.IEnvelope SelectAll(TORSADEX.HR.HRIS.CORE.RecordStatus _status)
        {
            Database dbHRIS = DatabaseFactory.CreateDatabase();
           DataSet dsResult = dbHRIS.ExecuteDataSet(CommandType.Text, "SELECT * FROM SETUP_EMPLOYEEPLACEMENT");

            TORSADEX.HR.HRIS.CORE.IEnvelope envelope = new Envelope();
            envelope.SetMaster(dsResult);
            return envelope;
        }

        /// <summary>
        /// Returns one employee's placement history with lookup titles, newest PL_PERIOD first; the
        /// filter is on EMP_ID only, so every period comes back. FUNT and ADMINSTO are the first
        /// names of the employees whose EMP_ID is stored in JBT_ID_FUNC and JBT_ID_ADMIN.
        /// </summary>
        public TORSADEX.HR.HRIS.CORE.IEnvelope SelectAllByPeriodAndID(TORSADEX.HR.HRIS.CORE.IEnvelope _env)
        {
            Database dbHRIS = DatabaseFactory.CreateDatabase();
            EmployeePlacementSchema oEmployeePlacement = (EmployeePlacementSchema)_env.GetMaster();

            // Inner joins drop any placement row whose period, location, shift, department, salary
            // group, company or section has no matching lookup row; grade, designation, employee
            // type and the two reporting employees use outer joins, so a missing one only leaves
            // its column null.
            string sqlSubCommand = "SELECT CLP_DESCRIPTION, EmpPlace.PL_COMPANY, SEC.SEC_TITLE,Slg.SLG_TITLE , Loc.LOC_TITLE,  Dpt.DPT_TITLE," +
                " Sht.SHT_TITLE,Sd.DSG_TITLE,Empg.EMPG_TITLE,Et.EMT_TITLE, Cc.CPY_NAME,Slg.SLG_TITLE, EmpFunc.EMP_FIRSTNAME FUNT," +
                "EmpAdmin.EMP_FIRSTNAME  ADMINSTO "+
                " FROM SETUP_EMPLOYEEPLACEMENT EmpPlace "+
" INNER JOIN SETUP_EMPLOYEE Emp ON EmpPlace.EMP_ID = Emp.EMP_ID "+
" LEFT OUTER JOIN SETUP_EMPLOYEE EmpFunc ON EmpFunc.EMP_ID = EmpPlace.JBT_ID_FUNC "+
" LEFT OUTER JOIN SETUP_EMPLOYEE EmpAdmin ON EmpAdmin.EMP_ID = EmpPlace.JBT_ID_ADMIN "+
" INNER JOIN SETUP_CALENDER_PERIOD Clp ON EmpPlace.PL_PERIOD = Clp.CLP_ID "+
" INNER JOIN SETUP_LOCATION Loc ON EmpPlace.PL_LOCATION = Loc.LOC_ID "+
" INNER JOIN SETUP_SHIFT Sht ON EmpPlace.PL_SHIFT = Sht.SHT_ID "+
" LEFT OUTER JOIN SETUP_EMPLOYEEGRADE Empg ON EmpPlace.PL_GRADE = Empg.EMPG_ID "+
" INNER JOIN SETUP_DEPARTMENT Dpt ON EmpPlace.PL_DEPARTMENT=Dpt.DPT_ID "+
" INNER JOIN SETUP_SALARYGROUP Slg ON EmpPlace.PL_PAYGROUP=Slg.SLG_ID "+
" LEFT OUTER JOIN SETUP_DESIGNATION Sd ON EmpPlace.PL_DESIGNATION=Sd.DSG_ID "+
" LEFT OUTER JOIN SETUP_EMPLOYEETYPE Et ON EmpPlace.PL_EMPLOYEE_TYPE=Et.EMT_ID "+
" INNER JOIN SYS_CONFIG_COMPANY Cc ON EmpPlace.PL_COMPANY=Cc.CPY_ID "+
" INNER JOIN SETUP_SECTION SEC ON EmpPlace.PL_DIVISION=SEC.SEC_ID "+
" WHERE EmpPlace.EMP_ID = '" + SqlEscape(oEmployeePlacement.ID) + "'";

          
            // When the session holds access group IDs, that text is placed unchanged inside IN(…),
            // keeping only employees in those groups; null or empty adds no restriction.
            if (GlobalVariableClass.SessionAccesGroupsId != null && GlobalVariableClass.SessionAccesGroupsId != "")
            {
                sqlSubCommand = sqlSubCommand + " AND Emp.ACG_ID IN(" + GlobalVariableClass.SessionAccesGroupsId + ")";
            }
            // ORDER BY is appended last so that it follows the optional access-group condition.
            sqlSubCommand = sqlSubCommand + " ORDER BY PL_PERIOD DESC"; ;

            DataSet dsResult = dbHRIS.ExecuteDataSet(CommandType.Text, sqlSubCommand);

            TORSADEX.HR.HRIS.CORE.IEnvelope envelope = new Envelope();
            envelope.SetMaster(dsResult);
            return envelope;
        }

        /// <summary>
        /// Returns the highest PL_PERIOD stored for the employee, or 0 when there is none. MAX over
        /// zero rows still yields one row holding NULL, which arrives as DBNull; so periods 4 and 7
        /// give 7, and no rows give 0.
        /// </summary>
        public int SelectMaxPeriod(string employeeId)
        {
            Database dbHRIS = DatabaseFactory.CreateDatabase();
            object result = dbHRIS.ExecuteScalar(CommandType.Text, "SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID='" + SqlEscape(employeeId.ToString()) + "'");
            if (result != System.DBNull.Value)
            {
                return Convert.ToInt32(result);
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Changes only JD_ID on the placement row for the given EMP_ID and PL_PERIOD and returns
        /// the affected-row count; a null JobDescrptionID is stored as ''.
        /// </summary>
        public int UpdateJD(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {

            

            EmployeePlacementSchema oEmployeePlacement = (EmployeePlacementSchema)_envelope.GetMaster();
            System.Text.StringBuilder sbInsertInto = new System.Text.StringBuilder();

            sbInsertInto.Append("UPDATE SETUP_EMPLOYEEPLACEMENT SET ");
            sbInsertInto.Append(" JD_ID = '" + SqlEscape(oEmployeePlacement.JobDescrptionID) + "'");
            sbInsertInto.Append(" WHERE EMP_ID ='" + SqlEscape(oEmployeePlacement.ID) + "' AND PL_PERIOD = " + oEmployeePlacement.Period);

            Database dbHRIS = DatabaseFactory.CreateDatabase();

            return dbHRIS.ExecuteNonQuery(CommandType.Text, sbInsertInto.ToString());
        }


        /// <summary>
        /// Builds two result sets for one reporting line. The master lists current employees whose
        /// latest placement names the given ID in JBT_ID_FUNC; the detail holds the latest
        /// placement, with its own reporting IDs, of the employee whose EMP_ID is that same ID.
        /// </summary>
        public TORSADEX.HR.HRIS.CORE.IEnvelope SelectFunctionalToTeam(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            string JbID = (string)_envelope.GetMaster();
            // The envelope's detail is optional predicate text; when present it is prefixed with
            // AND and appended unchanged after the leave-date test of both queries, so it must be
            // a complete condition over the EMP and PLAC aliases.
            string strfilter = (string)_envelope.GetDetail();
            if(string.IsNullOrEmpty(strfilter))
            {
                strfilter = "";
            }
            else
            {
                strfilter = " AND " + strfilter;
            }

            Database dbHRIS = DatabaseFactory.CreateDatabase();

            // Master query: each employee is checked only at their MAX(PL_PERIOD), so someone who
            // reported to JbID earlier but has a later placement with another reporter drops out.
            string sql1 = "SELECT  PLAC.PL_PERIOD, EMP.EMP_ID, EMP.EMP_CODE, \r\n" +
                            "                            EMP.EMP_FIRSTNAME, EMP.EMP_LASTNAME,"+
                            GlobalVariableClass.FullName("EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME", "EMP.EMP_CODE") +
                            " AS EMPFULLNAME\r\n" +
                            "                            FROM  SETUP_EMPLOYEE EMP \r\n" +
                            "                            INNER JOIN SETUP_EMPLOYEEPLACEMENT  PLAC ON EMP.EMP_ID = PLAC.EMP_ID \r\n" +
                            "                            WHERE PLAC.JBT_ID_FUNC= '" + SqlEscape(JbID.ToString()) + "'\r\n" +
                            "                            AND  PLAC.PL_PERIOD = \r\n" +
                            "                            (SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC WHERE empPLAC.EMP_ID=PLAC.EMP_ID)\r\n" +
                            "                            AND (emp.EMP_DATELEAVE IS NULL OR emp.EMP_DATELEAVE='' OR emp.EMP_DATELEAVE = " + GlobalVariableClass.DefaultNullDate+") " + strfilter +
                            "                            \r\n" +
                            "                            ORDER BY EMP.EMP_FIRSTNAME ";

            // Detail query: the same row shape plus jbt_id_func and jbt_id_admin, filtered on
            // PLAC.emp_id = JbID; the extra predicate is appended here too, so a filter that
            // excludes that employee empties the detail set.
            string sql2 = "SELECT  PLAC.PL_PERIOD, EMP.EMP_ID, EMP.EMP_CODE, PLAC.jbt_id_func,PLAC.jbt_id_admin,\r\n" +
                            "                            EMP.EMP_FIRSTNAME, EMP.EMP_LASTNAME," +
                            GlobalVariableClass.FullName("EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME", "EMP.EMP_CODE") +
                            " AS EMPFULLNAME\r\n" +
                            "                            FROM   SETUP_EMPLOYEEPLACEMENT PLAC\r\n" +
                            "                            INNER JOIN SETUP_EMPLOYEE EMP ON PLAC.EMP_ID= EMP.EMP_ID\r\n" +
                            "                            WHERE PLAC.emp_id = '" + SqlEscape(JbID.ToString()) + "'\r\n" +
                            "                            AND  PLAC.PL_PERIOD = \r\n" +
                            "                            (SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC WHERE empPLAC.EMP_ID=PLAC.EMP_ID)\r\n" +
                            "                            AND (emp.EMP_DATELEAVE IS NULL OR emp.EMP_DATELEAVE='' OR emp.EMP_DATELEAVE = " + GlobalVariableClass.DefaultNullDate+") " + strfilter +
                            "                            \r\n" +
                            "                            ORDER BY EMP.EMP_FIRSTNAME";


            // The two queries run as separate commands; nothing in code links rows of the master
            // set to the detail set.
            DataSet dsEmployeesAll = dbHRIS.ExecuteDataSet(CommandType.Text, sql1);
            DataSet dsEmpPlacement = dbHRIS.ExecuteDataSet(CommandType.Text, sql2);


            TORSADEX.HR.HRIS.CORE.IEnvelope envelope = new Envelope();
            envelope.SetMaster(dsEmployeesAll);
            envelope.SetDetail(dsEmpPlacement);
            return envelope;


        }


        /// <summary>
        /// Lists current employees whose latest placement names the given ID in JBT_ID_ADMIN,
        /// ordered by first name; unlike SelectFunctionalToTeam it returns no detail set. The
        /// envelope's detail is the same optional AND predicate.
        /// </summary>
        public TORSADEX.HR.HRIS.CORE.IEnvelope SelectAdminstrativeToTeam(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            string JbID = (string)_envelope.GetMaster();
            string strfilter = (string)_envelope.GetDetail();
            if(string.IsNullOrEmpty(strfilter))
            {
                strfilter = "";
            }
            else
            {
                strfilter = " AND " + strfilter;
            }

            Database dbHRIS = DatabaseFactory.CreateDatabase();

            string sql1 = "SELECT  PLAC.PL_PERIOD, EMP.EMP_ID, EMP.EMP_CODE, \r\n" +
                            "                            EMP.EMP_FIRSTNAME, EMP.EMP_LASTNAME,"+
                              GlobalVariableClass.FullName("EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME", "EMP.EMP_CODE") +
                            " AS EMPFULLNAME\r\n" +
                            "                            FROM  SETUP_EMPLOYEE EMP \r\n" +
                            "                            INNER JOIN SETUP_EMPLOYEEPLACEMENT  PLAC ON EMP.EMP_ID = PLAC.EMP_ID \r\n" +
                            "                            WHERE PLAC.JBT_ID_ADMIN= '" + SqlEscape(JbID.ToString()) + "'\r\n" +
                            "                            AND  PLAC.PL_PERIOD = \r\n" +
                            "                            (SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC WHERE empPLAC.EMP_ID=PLAC.EMP_ID)\r\n" +
                            "                            AND (emp.EMP_DATELEAVE IS NULL OR emp.EMP_DATELEAVE='' OR emp.EMP_DATELEAVE = " + GlobalVariableClass.DefaultNullDate+") " + strfilter +
                            "                            \r\n" +
                            "                            ORDER BY EMP.EMP_FIRSTNAME";

          

            DataSet dsEmployeesAll = dbHRIS.ExecuteDataSet(CommandType.Text, sql1);
            
            TORSADEX.HR.HRIS.CORE.IEnvelope envelope = new Envelope();
            envelope.SetMaster(dsEmployeesAll);

            return envelope;


        }


        /// <summary>
        /// Lists every current employee once, at their latest placement period, ordered by first
        /// name; only the envelope's detail is read, and it may add an AND predicate as in the team
        /// queries.
        /// </summary>
        public TORSADEX.HR.HRIS.CORE.IEnvelope SelectAllAdminEmployees(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            string strfilter = (string)_envelope.GetDetail();
            if(string.IsNullOrEmpty(strfilter))
            {
                strfilter = "";
            }
            else
            {
                strfilter = " AND " + strfilter;
            }

            Database dbHRIS = DatabaseFactory.CreateDatabase();

            // With no reporting filter, each employee appears once unless the extra predicate
            // narrows the set; the full name is built with CancatenateString from code, first name
            // and last name.
            string sql1 = "SELECT  PLAC.PL_PERIOD, EMP.EMP_ID, EMP.EMP_CODE, \r\n" +
                            "                            EMP.EMP_FIRSTNAME, EMP.EMP_LASTNAME," +
                            GlobalVariableClass.CancatenateString("EMP.EMP_CODE", "EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME")+
                            " AS EMPFULLNAME\r\n" +
                            "                            FROM  SETUP_EMPLOYEE EMP \r\n" +
                            "                            INNER JOIN SETUP_EMPLOYEEPLACEMENT  PLAC ON EMP.EMP_ID = PLAC.EMP_ID \r\n" +
                            "                            WHERE PLAC.PL_PERIOD = \r\n" +
                            "                            (SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC WHERE empPLAC.EMP_ID=PLAC.EMP_ID)\r\n" +
                            "                            AND (emp.EMP_DATELEAVE IS NULL OR emp.EMP_DATELEAVE='' OR emp.EMP_DATELEAVE = " + GlobalVariableClass.DefaultNullDate+") " + strfilter +
                            "                            \r\n" +
                            "                            ORDER BY EMP.EMP_FIRSTNAME ";

           

            DataSet dsEmployeesAll = dbHRIS.ExecuteDataSet(CommandType.Text, sql1);

            TORSADEX.HR.HRIS.CORE.IEnvelope envelope = new Envelope();
            envelope.SetMaster(dsEmployeesAll);
            return envelope;


        }


        /// <summary>
        /// Returns one row per employee matching the caller's predicate, taken from that employee's
        /// latest placement, with titles for company, location, department, section, designation,
        /// grade, type, shift and leave group. The master string becomes the whole WHERE condition
        /// before AND, so it must be a non-empty predicate; an empty one leaves WHERE AND and the
        /// statement fails.
        /// </summary>
        public TORSADEX.HR.HRIS.CORE.IEnvelope SelectEmployeePlacementInformationOfCurrentUserReport(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            string strFilter = (string)(_envelope.GetMaster());
            Database dbHRIS = DatabaseFactory.CreateDatabase();
            // Every lookup is an outer join, so a code with no lookup row gives a null title
            // rather than dropping the employee.
            string sql = "SELECT PLAC.EMP_ID,PLAC.PL_COMPANY,COMP.CPY_NAME,PLAC.PL_DEPARTMENT,DPT.DPT_TITLE,\r\n" +
                            "                            PLAC.PL_LOCATION,LOC.LOC_TITLE,PLAC.PL_DESIGNATION,DEGS.DSG_TITLE,PLAC.PL_DIVISION,SEC.SEC_TITLE,\r\n" +
                            "                            PLAC.PL_GRADE,GRD.EMPG_TITLE,PLAC.PL_EMPLOYEE_TYPE,EMPT.EMT_TITLE ,PLAC.PL_SHIFT,SHT.SHT_TITLE,\r\n" +
                            "                            EMP.LVG_ID,LVG.LVG_TITLE\r\n" +
                            "                            FROM SETUP_EMPLOYEEPLACEMENT PLAC\r\n" +
                            "                            INNER JOIN SETUP_EMPLOYEE EMP ON PLAC.EMP_ID=EMP.EMP_ID\r\n" +
                            "                            LEFT OUTER JOIN SYS_CONFIG_COMPANY COMP ON PLAC.PL_COMPANY=COMP.CPY_ID\r\n" +
                            "                            LEFT OUTER JOIN SETUP_LOCATION LOC ON PLAC.PL_LOCATION=LOC.LOC_ID\r\n" +
                            "                            LEFT OUTER JOIN SETUP_DEPARTMENT DPT ON PLAC.PL_DEPARTMENT=DPT.DPT_ID\r\n" +
                            "                            LEFT OUTER JOIN SETUP_SECTION SEC ON PLAC.PL_DIVISION=SEC.SEC_ID\r\n" +
                            "                            LEFT OUTER JOIN SETUP_DESIGNATION DEGS ON PLAC.PL_DESIGNATION=DEGS.DSG_ID\r\n" +
                            "                            LEFT OUTER JOIN SETUP_EMPLOYEEGRADE GRD ON PLAC.PL_GRADE=GRD.EMPG_ID\r\n" +
                            "                            LEFT OUTER JOIN SETUP_EMPLOYEETYPE EMPT ON PLAC.PL_EMPLOYEE_TYPE=EMPT.EMT_ID\r\n" +
                            "                            LEFT OUTER JOIN SETUP_SHIFT SHT ON PLAC.PL_SHIFT=SHT.SHT_ID\r\n" +
                            "                            LEFT OUTER JOIN SETUP_LEAVEGROUP LVG ON EMP.LVG_ID=LVG.LVG_ID\r\n" +
                            "                            WHERE " + strFilter + "\r\n" +
                            "                            AND  PLAC.PL_PERIOD = \r\n" +
                            "                            (SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC WHERE empPLAC.EMP_ID=PLAC.EMP_ID)";



            DataSet dsEmployee = dbHRIS.ExecuteDataSet(CommandType.Text, sql);

            TORSADEX.HR.HRIS.CORE.IEnvelope envelope = new Envelope();
            envelope.SetMaster(dsEmployee);
            return envelope;
        }

        /// <summary>
        /// Same columns as the report query, but for one EMP_ID in one given period rather than the
        /// latest. _iperiod is parsed with Convert.ToInt32: "12" becomes 12, null becomes 0, and
        /// non-numeric text throws FormatException before any query runs.
        /// </summary>
        public TORSADEX.HR.HRIS.CORE.IEnvelope SelectEmployeePlacementInformationOfCurrentUser(string _empid,string _iperiod)
        {
            int iperiod = Convert.ToInt32(_iperiod);
            Database dbHRIS = DatabaseFactory.CreateDatabase();
            // LVG_ID and its title come from the employee row, not the placement, so they are the
            // same whichever period is asked for.
            string sql = "SELECT PLAC.EMP_ID,PLAC.PL_COMPANY,COMP.CPY_NAME,PLAC.PL_DEPARTMENT,DPT.DPT_TITLE,\r\n" +
                            "                            PLAC.PL_LOCATION,LOC.LOC_TITLE,PLAC.PL_DESIGNATION,DEGS.DSG_TITLE,PLAC.PL_DIVISION,SEC.SEC_TITLE,\r\n" +
                            "                            PLAC.PL_GRADE,GRD.EMPG_TITLE,PLAC.PL_EMPLOYEE_TYPE,EMPT.EMT_TITLE ,PLAC.PL_SHIFT,SHT.SHT_TITLE,\r\n" +
                            "                            EMP.LVG_ID,LVG.LVG_TITLE\r\n" +
                            "                            FROM SETUP_EMPLOYEEPLACEMENT PLAC\r\n" +
                            "                            INNER JOIN SETUP_EMPLOYEE EMP ON PLAC.EMP_ID=EMP.EMP_ID\r\n" +
                            "                            LEFT OUTER JOIN SYS_CONFIG_COMPANY COMP ON PLAC.PL_COMPANY=COMP.CPY_ID\r\n" +
                            "                            LEFT OUTER JOIN SETUP_LOCATION LOC ON PLAC.PL_LOCATION=LOC.LOC_ID\r\n" +
                            "                            LEFT OUTER JOIN SETUP_DEPARTMENT DPT ON PLAC.PL_DEPARTMENT=DPT.DPT_ID\r\n" +
                            "                            LEFT OUTER JOIN SETUP_SECTION SEC ON PLAC.PL_DIVISION=SEC.SEC_ID\r\n" +
                            "                            LEFT OUTER JOIN SETUP_DESIGNATION DEGS ON PLAC.PL_DESIGNATION=DEGS.DSG_ID\r\n" +
                            "                            LEFT OUTER JOIN SETUP_EMPLOYEEGRADE GRD ON PLAC.PL_GRADE=GRD.EMPG_ID\r\n" +
                            "                            LEFT OUTER JOIN SETUP_EMPLOYEETYPE EMPT ON PLAC.PL_EMPLOYEE_TYPE=EMPT.EMT_ID\r\n" +
                            "                            LEFT OUTER JOIN SETUP_SHIFT SHT ON PLAC.PL_SHIFT=SHT.SHT_ID\r\n" +
                            "                            LEFT OUTER JOIN SETUP_LEAVEGROUP LVG ON EMP.LVG_ID=LVG.LVG_ID\r\n" +
                            "                            WHERE PLAC.EMP_ID= '"+SqlEscape(_empid)+"'\r\n" +
                            "                            AND  PLAC.PL_PERIOD = "+iperiod;

            System.Data.DataSet dsEmployee = dbHRIS.ExecuteDataSet(CommandType.Text, sql);

            TORSADEX.HR.HRIS.CORE.IEnvelope envelope = new Envelope();
            envelope.SetMaster(dsEmployee);
            return envelope;
        }

        /// <summary>
        /// Returns the SETUP_CALENDER_PERIOD rows for every period in which the EMP_ID given as
        /// master string has a placement, highest CLP_ID first; an employee with no placements
        /// gives an empty table.
        /// </summary>
        public TORSADEX.HR.HRIS.CORE.IEnvelope SelectEmployeePlacementInformationOfCurrentUserPeriod(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            string strEmpCode = (string)(_envelope.GetMaster());
            Database dbHRIS = DatabaseFactory.CreateDatabase();
            string sql = " SELECT * FROM SETUP_CALENDER_PERIOD \r\n" +
                    "                    WHERE CLP_ID in (\tSELECT PL_PERIOD \r\n" +
                    "\t\t\t\t\t                    FROM SETUP_EMPLOYEEPLACEMENT \r\n" +
                    "\t\t\t\t\t                    WHERE EMP_ID = '"+SqlEscape(strEmpCode)+"'\r\n" +
                    "\t\t\t\t                    ) ORDER BY CLP_ID DESC";

            DataSet dsEmployee = dbHRIS.ExecuteDataSet(CommandType.Text, sql);

            TORSADEX.HR.HRIS.CORE.IEnvelope envelope = new Envelope();
            envelope.SetMaster(dsEmployee);
            return envelope;
        }

        /// <summary>
        /// Updates JD_ID and both reporting IDs on one placement row, then copies the change into
        /// EMPBASIC_PLACEMENT, which is keyed by employee code and period and stores codes instead
        /// of IDs: JD_CODE for the job description and EMP_CODE for both reporters.
        /// </summary>
        public int UpdateRePortingAndJD(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {



            EmployeePlacementSchema oEmployeePlacement = (EmployeePlacementSchema)_envelope.GetMaster();
            System.Text.StringBuilder sbInsertInto = new System.Text.StringBuilder();
            System.Text.StringBuilder sbBasicDetail = new System.Text.StringBuilder();

            string strEmpCode = string.Empty;
            string strJdId = string.Empty;
            string strFunctionalId = string.Empty;
            string strAdminsEmpCode = string.Empty;
            string strRosterGroup = string.Empty;
            string strEmployeeCategory = string.Empty;


            // The three IDs are quoted, so a null one is written as ''.
            sbInsertInto.Append("UPDATE SETUP_EMPLOYEEPLACEMENT SET ");
            sbInsertInto.Append(" JD_ID = '" + SqlEscape(oEmployeePlacement.JobDescrptionID) + "',");
            sbInsertInto.Append(" JBT_ID_FUNC = '" + SqlEscape(oEmployeePlacement.JobDescrptionFunctional) + "',");
            sbInsertInto.Append(" JBT_ID_ADMIN = '" + SqlEscape(oEmployeePlacement.JobDescrptionAdministrative) + "'");
            sbInsertInto.Append(" WHERE EMP_ID ='" + SqlEscape(oEmployeePlacement.ID) + "' AND PL_PERIOD = " + oEmployeePlacement.Period);

            Database dbHRIS = DatabaseFactory.CreateDatabase();

            // The placement update runs first, and its row count is what the method returns.
            int iResult = dbHRIS.ExecuteNonQuery(CommandType.Text, sbInsertInto.ToString());


            // Each ID is turned into its code by a separate scalar query; a missing row or NULL
            // value comes back from GetHRMSSingletonValue as '', and that empty code is then
            // written into EMPBASIC_PLACEMENT.
            strEmpCode = GetHRMSSingletonValue("Select EMP_CODE FROM SETUP_EMPLOYEE WHERE EMP_ID = '" + SqlEscape(oEmployeePlacement.ID) + "'");
            strJdId = GetHRMSSingletonValue("Select JD_CODE FROM JPFL_JD WHERE JD_ID = '" + SqlEscape(oEmployeePlacement.JobDescrptionID) + "'");
            strAdminsEmpCode = GetHRMSSingletonValue("Select EMP_CODE FROM SETUP_EMPLOYEE WHERE EMP_ID = '" + SqlEscape(oEmployeePlacement.JobDescrptionAdministrative) + "'");
            strFunctionalId = GetHRMSSingletonValue("Select EMP_CODE FROM SETUP_EMPLOYEE WHERE EMP_ID = '" + SqlEscape(oEmployeePlacement.JobDescrptionFunctional) + "'");
            // Roster group and employee category are copied from the schema as they are, with no
            // lookup.
            strRosterGroup = oEmployeePlacement.RosterGroup;
            strEmployeeCategory = oEmployeePlacement.EmployeeCategory;


            sbBasicDetail.Append("UPDATE EMPBASIC_PLACEMENT SET ");
            sbBasicDetail.Append(" pl_sJobDesc_Code = '" + SqlEscape(strJdId) + "',");
            sbBasicDetail.Append(" pl_sreport_funct = '" + SqlEscape(strFunctionalId) + "',");
            sbBasicDetail.Append(" pl_sreport_admin = '" + SqlEscape(strAdminsEmpCode) + "',");
            sbBasicDetail.Append(" Pl_sRoster_Group = '" + SqlEscape(strRosterGroup) + "',");
            sbBasicDetail.Append(" pl_sEmployee_Category = '" + SqlEscape(strEmployeeCategory) + "'");
            // The EMPBASIC_PLACEMENT row is picked by employee code and PL_IPERIOD, using the same
            // period as the placement update.
            sbBasicDetail.Append(" WHERE PL_SEMPLOYEE ='" + SqlEscape(strEmpCode) + "' AND PL_IPERIOD = " + oEmployeePlacement.Period);



            // Runs only once the first update has returned; its row count is discarded, so a
            // missing EMPBASIC_PLACEMENT row does not change the returned value.
            dbHRIS.ExecuteNonQuery(CommandType.Text, sbBasicDetail.ToString());



            return iResult;
        }
        /// <summary>
        /// Runs a scalar query and returns the first column of the first row as text;
        /// Convert.ToString turns both a null result and DBNull into an empty string, so callers
        /// see "" for no row and for a NULL value alike.
        /// </summary>
        public string GetHRMSSingletonValue(string sql)
        {

            Database dbHRIS = DatabaseFactory.CreateDatabase();
            return Convert.ToString(dbHRIS.ExecuteScalar(CommandType.Text, sql));


        }

        /// <summary>
        /// Returns the placement row for one EMP_ID and period; the period string is parsed with
        /// Convert.ToInt32 and spliced as a number, so null becomes 0 and non-numeric text throws
        /// FormatException.
        /// </summary>
        public TORSADEX.HR.HRIS.CORE.IEnvelope SelectByEmpPLacementByIdAndPeriod(string _empId, string _periodId)
        {
            string sql = "SELECT * FROM SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID = '" + SqlEscape(_empId) + "'" + "  and pl_period=" + Convert.ToInt32(_periodId);
            Database dbHRIS = DatabaseFactory.CreateDatabase();
            DataSet dsResult = dbHRIS.ExecuteDataSet(CommandType.Text, sql);

            TORSADEX.HR.HRIS.CORE.IEnvelope envelope = new Envelope();
            envelope.SetMaster(dsResult);
            return envelope;
        }

        /// <summary>
        /// Reads the JD_ID column of rect_request1 for the given REQ_ID; no match gives an empty
        /// table.
        /// </summary>
        public IEnvelope GetJdIdByReqID(string reqID)
        {
            Database dbHRIS = DatabaseFactory.CreateDatabase();
            string sql = "Select JD_ID from rect_request1 where REQ_ID='" + SqlEscape(reqID) + "'";

            DataSet dsResult = dbHRIS.ExecuteDataSet(CommandType.Text, sql);

            TORSADEX.HR.HRIS.CORE.IEnvelope envelope = new Envelope();
            envelope.SetMaster(dsResult);
            return envelope;
        }

        /// <summary>
        /// Returns the latest-period placements of employees whose grade's EMPG_CODE equals the
        /// master string, with grade title, grade code and full name. The grade join is inner, so
        /// employees with no grade on their latest placement are left out, and no leave-date test
        /// is applied.
        /// </summary>
        public IEnvelope SelectAllEmployee(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            string strCondition = string.Empty;
            string strGradeId = (string)(_envelope.GetMaster());
            Database dbHRIS = DatabaseFactory.CreateDatabase();

            // Both provider branches build the same text; a provider matching neither leaves
            // strCondition empty.
            if (dbHRIS.DbProviderFactory.ToString().Contains("SqlClient"))
            {

                strCondition = "SELECT se.emp_id,emp_plac.emp_id,emp_plac.pl_department,emp_plac.pl_designation,emp_plac.pl_employee_type,gr.empg_title,gr.empg_code, " +
                    GlobalVariableClass.CancatenateString("se.EMP_CODE", "se.EMP_FIRSTNAME", "se.EMP_LASTNAME") + " AS EmpFullName " +
                         " from setup_employeeplacement emp_plac inner join\r\n" +
                         " setup_employeegrade gr \r\n" +
                         " on gr.empg_id=emp_plac.pl_grade \r\n" +
                         " inner join setup_employee se  on se.emp_id=emp_plac.emp_id\r\n" +
                         " and emp_plac.pl_period=(select max(pl_period) from setup_employeeplacement where emp_id=se.emp_id) and gr.empg_code='"+ SqlEscape(strGradeId) +"'";
            }

            else if (dbHRIS.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                strCondition = "SELECT se.emp_id,emp_plac.emp_id,emp_plac.pl_department,emp_plac.pl_designation,emp_plac.pl_employee_type,gr.empg_title,gr.empg_code, " +
                           GlobalVariableClass.CancatenateString("se.EMP_CODE", "se.EMP_FIRSTNAME", "se.EMP_LASTNAME") + " AS EmpFullName " +
                         " from setup_employeeplacement emp_plac inner join\r\n" +
                         " setup_employeegrade gr \r\n" +
                         " on gr.empg_id=emp_plac.pl_grade \r\n" +
                         " inner join setup_employee se  on se.emp_id=emp_plac.emp_id\r\n" +
                         " and emp_plac.pl_period=(select max(pl_period) from setup_employeeplacement where emp_id=se.emp_id) and gr.empg_code='" + SqlEscape(strGradeId) + "'";
            }

            DataSet dsSetupMembership = dbHRIS.ExecuteDataSet(CommandType.Text, strCondition);
            IEnvelope envelope = new Envelope();
            envelope.SetMaster(dsSetupMembership);
            return envelope;
        }

        /// <summary>
        /// Returns id, code and title of every row in SETUP_EMPLOYEEGRADE; both provider branches
        /// issue the same query, and a provider matching neither leaves the text empty.
        /// </summary>
        public IEnvelope SelectAllGrade()
        {

            string strCondition = string.Empty;
            

            Database dbHRIS = DatabaseFactory.CreateDatabase();

            if (dbHRIS.DbProviderFactory.ToString().Contains("SqlClient"))
            {

                strCondition = "select empg_id,empg_code,empg_title from SETUP_EMPLOYEEGRADE ";
                     
            }

            else if (dbHRIS.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                strCondition = "select empg_id,empg_code,empg_title from SETUP_EMPLOYEEGRADE";
            }

            DataSet dsSetupMembership = dbHRIS.ExecuteDataSet(CommandType.Text, strCondition);
            IEnvelope envelope = new Envelope();
            envelope.SetMaster(dsSetupMembership);
            return envelope;

        }

        /// <summary>
        /// Returns the same full grade list as SelectAllGrade; the master is cast to string, so a
        /// non-string master throws InvalidCastException.
        /// </summary>
        public IEnvelope SelectiveGrade(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {

            string strCondition = string.Empty;
            string gradeTitle = (string)(_envelope.GetMaster());

            Database dbHRIS = DatabaseFactory.CreateDatabase();

            if (dbHRIS.DbProviderFactory.ToString().Contains("SqlClient"))
            {

                strCondition = "select empg_id,empg_code,empg_title from SETUP_EMPLOYEEGRADE ";

            }

            else if (dbHRIS.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                strCondition = "select empg_id,empg_code,empg_title from SETUP_EMPLOYEEGRADE  ";
            }

            DataSet dsSetupMembership = dbHRIS.ExecuteDataSet(CommandType.Text, strCondition);
            IEnvelope envelope = new Envelope();
            envelope.SetMaster(dsSetupMembership);
            return envelope;

        }

        /// <summary>
        /// Builds one employee's profile: personal fields, gender and marital titles, the latest
        /// placement's department, location, JD, grade, type and section, and values read by
        /// correlated subqueries from the designation, salary and PF_HISTORY_BALANCE tables. Gender
        /// and marital status are joined in the WHERE clause, so an employee lacking either match
        /// returns no row, while the placement lookups are outer joins.
        /// </summary>
        public IEnvelope EmployeeInfoView(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            string strCondition = string.Empty;
            string empCode = (string)(_envelope.GetMaster());

            Database dbHRIS = DatabaseFactory.CreateDatabase();

            if (dbHRIS.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                // TOP 1 keeps each scalar subquery to one row. EMP_DESIGNATION comes from the
                // latest placement by PL_EMPLOYEE; GROSS_SALARY reads sm_decgross at the latest
                // SAL_MASTER period; PF_Closing_Balance adds the two closing balances at the
                // latest PF period; Deductions sums fixed, adjustment and system amounts of
                // payment codes starting with D at the latest sal_detail period; Basic_Salary
                // reads the fixed amount of the payment code held in pr_default_values, whose
                // subquery must return one row.
                strCondition = @"SELECT SETUP_EMPLOYEE.EMP_ID
	,SETUP_EMPLOYEE.EMP_CODE
	,SETUP_EMPLOYEE.EMP_FIRSTNAME
	,SETUP_EMPLOYEE.EMP_LASTNAME
	,SETUP_EMPLOYEE.EMP_FATHERNAME
	,SETUP_EMPLOYEE.EMP_DOB
	,SETUP_EMPLOYEE.EMP_JOINDATE
	,SETUP_EMPLOYEE.EMP_JOINDATENEW
	,SETUP_EMPLOYEE.EMP_PEMADDRESS
	,SETUP_EMPLOYEE.EMP_PRTADDRESS
	,SETUP_EMPLOYEE.EMP_PHONE
	,SETUP_EMPLOYEE.EMP_CELL
	,SETUP_EMPLOYEE.EMP_EMAIL
	,SYS_SETUP_GENDER.GEN_TITLE
	,SYS_SETUP_MARITALSTATUS.MAT_TITLE
	,SETUP_DEPARTMENT.DPT_ID
	,SETUP_DEPARTMENT.DPT_TITLE
	,SETUP_LOCATION.LOC_TITLE
	,JPFL_JD.JD_TITLE
	,SETUP_GRADE.GRD_TITLE
	,SETUP_EMPLOYEETYPE.EMT_TITLE
	,SETUP_SECTION.SEC_TITLE
	,SETUP_SECTION.SEC_ID
	,(
		SELECT TOP 1 SETUP_DESIGNATION.DSG_TITLE
		FROM SETUP_DESIGNATION
			,SETUP_EMPLOYEEPLACEMENT
		WHERE SETUP_EMPLOYEEPLACEMENT.pl_employee = Setup_employee.Emp_Code
			AND SETUP_EMPLOYEEPLACEMENT.PL_DESIGNATION = SETUP_DESIGNATION.DSG_ID
			AND SETUP_EMPLOYEEPLACEMENT.pl_period = (
				SELECT max(pl_period)
				FROM SETUP_EMPLOYEEPLACEMENT
				WHERE pl_employee = Setup_employee.Emp_Code
				)
		) AS EMP_DESIGNATION
	,(
		SELECT TOP 1 SM.sm_decgross
		FROM SAL_MASTER SM
			,SETUP_EMPLOYEEPLACEMENT se
		WHERE SM.sm_semployee = SETUP_EMPLOYEE.EMP_CODE
			AND SM.sm_iperiod = (
				SELECT MAX(s.sm_iperiod)
				FROM SAL_MASTER s
				WHERE s.sm_semployee = SM.sm_semployee
				)
		) AS GROSS_SALARY
	,(
		SELECT TOP 1 SUM(PF.PFH_DECEMP_CLOS_BALANCE + PF.PFH_DECEMPR_CLOS_BALANCE)
		FROM PF_HISTORY_BALANCE PF
		WHERE PF.PFH_SEMPLOYEE = SETUP_EMPLOYEE.EMP_CODE
			AND PF.PFH_IPERIOD = (
				SELECT MAX(PFH_IPERIOD)
				FROM PF_HISTORY_BALANCE
				WHERE PF_HISTORY_BALANCE.PFH_SEMPLOYEE = Setup_employee.Emp_Code
				)
		) AS PF_Closing_Balance
	,(
		SELECT TOP 1 sum(sd2.dt_decfixed + sd2.dt_decadjustment + sd2.dt_decadjsystem)
		FROM sal_detail sd2
		WHERE sd2.dt_semployee = setup_employee.emp_code
			AND sd2.dt_spayment LIKE 'D%'
			AND sd2.dt_iperiod = (
				SELECT MAX(dt_iperiod)
				FROM sal_detail
				WHERE sal_detail.dt_semployee = Setup_employee.Emp_Code
				)
		) AS Deductions
	,(
		SELECT TOP 1 sd3.dt_decfixed
		FROM sal_detail sd3
		WHERE sd3.dt_spayment = (
				SELECT pdv_value
				FROM pr_default_values
				WHERE pdv_desc LIKE '%UO_PR_SALARY.SBASIC%'
				)
			AND sd3.dt_semployee = setup_employee.emp_code
			AND sd3.dt_iperiod = (
				SELECT MAX(dt_iperiod)
				FROM sal_detail
				WHERE sal_detail.dt_semployee = Setup_employee.Emp_Code
				)
		) AS Basic_Salary
FROM SETUP_EMPLOYEE
	,SYS_SETUP_GENDER
	,SYS_SETUP_MARITALSTATUS
	,SETUP_EMPLOYEEPLACEMENT
LEFT OUTER JOIN JPFL_JD ON (SETUP_EMPLOYEEPLACEMENT.JD_ID = JPFL_JD.JD_ID)
LEFT OUTER JOIN SETUP_DEPARTMENT ON (SETUP_EMPLOYEEPLACEMENT.PL_DEPARTMENT = SETUP_DEPARTMENT.DPT_ID)
LEFT OUTER JOIN SETUP_LOCATION ON (SETUP_EMPLOYEEPLACEMENT.PL_LOCATION = SETUP_LOCATION.LOC_ID)
LEFT OUTER JOIN SETUP_GRADE ON (SETUP_EMPLOYEEPLACEMENT.PL_GRADE = SETUP_GRADE.GRD_ID)
LEFT OUTER JOIN SETUP_EMPLOYEETYPE ON (SETUP_EMPLOYEEPLACEMENT.PL_EMPLOYEE_TYPE = SETUP_EMPLOYEETYPE.EMT_ID)
LEFT OUTER JOIN SETUP_SECTION ON (SETUP_EMPLOYEEPLACEMENT.PL_DIVISION = SETUP_SECTION.SEC_ID)
WHERE (SETUP_EMPLOYEEPLACEMENT.PL_EMPLOYEE = SETUP_EMPLOYEE.EMP_CODE)
	AND (SETUP_EMPLOYEE.GEN_ID = SYS_SETUP_GENDER.GEN_ID)
	AND (SETUP_EMPLOYEE.MAT_ID = SYS_SETUP_MARITALSTATUS.MAT_ID)
	AND (
		SETUP_EMPLOYEEPLACEMENT.PL_PERIOD = (
			SELECT MAX(A.PL_PERIOD)
			FROM SETUP_EMPLOYEEPLACEMENT A
			WHERE (A.EMP_ID = SETUP_EMPLOYEEPLACEMENT.EMP_ID)
			)
		) AND SETUP_EMPLOYEE.EMP_CODE = " + dbHRIS.BuildParameterName("EMP_CODE") + " ";
            }

            else if (dbHRIS.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                // The same query for Oracle, with rownum <= 1 in place of TOP 1 and with
                // EMP_dateleave and EMP_dateresign added, so those two columns exist in the result
                // only on this provider.
                strCondition = @"SELECT SETUP_EMPLOYEE.EMP_ID,
  SETUP_EMPLOYEE.EMP_CODE,
  SETUP_EMPLOYEE.EMP_FIRSTNAME,
  SETUP_EMPLOYEE.EMP_LASTNAME,
  SETUP_EMPLOYEE.EMP_FATHERNAME,
  SETUP_EMPLOYEE.EMP_DOB,
  SETUP_EMPLOYEE.EMP_JOINDATE,
  SETUP_EMPLOYEE.EMP_JOINDATENEW,
  SETUP_EMPLOYEE.EMP_PEMADDRESS,
  SETUP_EMPLOYEE.EMP_PRTADDRESS,
  SETUP_EMPLOYEE.EMP_PHONE,
  SETUP_EMPLOYEE.EMP_CELL,
  SETUP_EMPLOYEE.EMP_EMAIL,
  SYS_SETUP_GENDER.GEN_TITLE,
  SYS_SETUP_MARITALSTATUS.MAT_TITLE,
  SETUP_DEPARTMENT.DPT_ID,
  SETUP_DEPARTMENT.DPT_TITLE,
  SETUP_LOCATION.LOC_TITLE,
  JPFL_JD.JD_TITLE,
  SETUP_GRADE.GRD_TITLE,
  SETUP_EMPLOYEETYPE.EMT_TITLE,
  SETUP_SECTION.SEC_TITLE,
  SETUP_SECTION.SEC_ID,
  SETUP_EMPLOYEE.EMP_dateleave,
  SETUP_EMPLOYEE.EMP_dateresign,
  (SELECT SETUP_DESIGNATION.DSG_TITLE
  FROM SETUP_DESIGNATION ,
    SETUP_EMPLOYEEPLACEMENT
  WHERE SETUP_EMPLOYEEPLACEMENT.pl_employee  = Setup_employee.Emp_Code
  AND SETUP_EMPLOYEEPLACEMENT.PL_DESIGNATION = SETUP_DESIGNATION.DSG_ID
  AND SETUP_EMPLOYEEPLACEMENT.pl_period      =
    (SELECT MAX(pl_period)
    FROM SETUP_EMPLOYEEPLACEMENT
    WHERE pl_employee = Setup_employee.Emp_Code
    )
  AND rownum <= 1
  ) AS EMP_DESIGNATION,
  (SELECT SM.sm_decgross
  FROM SAL_MASTER SM,
    SETUP_EMPLOYEEPLACEMENT se
  WHERE SM.sm_semployee=SETUP_EMPLOYEE.EMP_CODE
  AND SM.sm_iperiod    =
    (SELECT MAX(s.sm_iperiod)
    FROM SAL_MASTER s
    WHERE s.sm_semployee=SM.sm_semployee
    )
  AND rownum <= 1
  ) AS GROSS_SALARY,
  (SELECT SUM(PF.PFH_DECEMP_CLOS_BALANCE+PF.PFH_DECEMPR_CLOS_BALANCE )
  FROM PF_HISTORY_BALANCE PF
  WHERE PF.PFH_SEMPLOYEE = SETUP_EMPLOYEE.EMP_CODE
  AND PF.PFH_IPERIOD     =
    (SELECT MAX(PFH_IPERIOD)
    FROM PF_HISTORY_BALANCE
    WHERE PF_HISTORY_BALANCE.PFH_SEMPLOYEE =Setup_employee.Emp_Code
    )
  AND rownum <= 1
  ) AS PF_Closing_Balance ,
  (SELECT SUM(sd2.dt_decfixed+sd2.dt_decadjustment+sd2.dt_decadjsystem )
  FROM sal_detail sd2
  WHERE sd2.dt_semployee=setup_employee.emp_code
  AND sd2.dt_spayment LIKE 'D%'
  AND sd2.dt_iperiod=
    (SELECT MAX(dt_iperiod)
    FROM sal_detail
    WHERE sal_detail.dt_semployee =Setup_employee.Emp_Code
    )
  AND rownum <= 1
  ) AS Deductions,
  (SELECT sd3.dt_decfixed
  FROM sal_detail sd3
  WHERE sd3.dt_spayment=
    (SELECT pdv_value
    FROM pr_default_values
    WHERE pdv_desc LIKE '%UO_PR_SALARY.SBASIC%'
    )
  AND sd3.dt_semployee =setup_employee.emp_code
  AND sd3.dt_iperiod   =
    (SELECT MAX(dt_iperiod)
    FROM sal_detail
    WHERE sal_detail.dt_semployee =Setup_employee.Emp_Code
    )
  AND rownum <= 1
  ) AS Basic_Salary
FROM SETUP_EMPLOYEE,
  SYS_SETUP_GENDER,
  SYS_SETUP_MARITALSTATUS,
  SETUP_EMPLOYEEPLACEMENT
LEFT OUTER JOIN JPFL_JD
ON ( SETUP_EMPLOYEEPLACEMENT.JD_ID = JPFL_JD.JD_ID )
LEFT OUTER JOIN SETUP_DEPARTMENT
ON ( SETUP_EMPLOYEEPLACEMENT.PL_DEPARTMENT = SETUP_DEPARTMENT.DPT_ID )
LEFT OUTER JOIN SETUP_LOCATION
ON ( SETUP_EMPLOYEEPLACEMENT.PL_LOCATION = SETUP_LOCATION.LOC_ID )
LEFT OUTER JOIN SETUP_GRADE
ON ( SETUP_EMPLOYEEPLACEMENT.PL_GRADE = SETUP_GRADE.GRD_ID )
LEFT OUTER JOIN SETUP_EMPLOYEETYPE
ON ( SETUP_EMPLOYEEPLACEMENT.PL_EMPLOYEE_TYPE = SETUP_EMPLOYEETYPE.EMT_ID )
LEFT OUTER JOIN SETUP_SECTION
ON ( SETUP_EMPLOYEEPLACEMENT.PL_DIVISION    = SETUP_SECTION.SEC_ID )
WHERE ( SETUP_EMPLOYEEPLACEMENT.PL_EMPLOYEE = SETUP_EMPLOYEE.EMP_CODE )
AND ( SETUP_EMPLOYEE.GEN_ID                 = SYS_SETUP_GENDER.GEN_ID )
AND ( SETUP_EMPLOYEE.MAT_ID                 = SYS_SETUP_MARITALSTATUS.MAT_ID )
AND ( SETUP_EMPLOYEEPLACEMENT.PL_PERIOD     =
  (SELECT MAX( A.PL_PERIOD )
  FROM SETUP_EMPLOYEEPLACEMENT A
  WHERE ( A.EMP_ID = SETUP_EMPLOYEEPLACEMENT.EMP_ID)
  )) AND SETUP_EMPLOYEE.EMP_CODE = " + dbHRIS.BuildParameterName("EMP_CODE") + " ";
            }

            // The name given to BuildParameterName in both texts and to AddInParameter here is the
            // same, so the provider prefix lines up; empCode is bound as a string parameter rather
            // than spliced, so its quotes need no doubling.
            DbCommand command = dbHRIS.GetSqlStringCommand(strCondition);
            dbHRIS.AddInParameter(command, "EMP_CODE", DbType.String, empCode);
            // No employee with that code, or no gender or marital match, gives an empty table.
            DataSet dsSetupMembership = dbHRIS.ExecuteDataSet(command);
            IEnvelope envelope = new Envelope();
            envelope.SetMaster(dsSetupMembership);
            return envelope;

        }

        /// <summary>
        /// Doubles every single quote so the value stays one literal once the caller wraps it in
        /// quotes: A'B becomes A''B. Null is returned as null, which string concatenation writes as
        /// nothing, so a quoted null becomes ''. Values spliced without quotes, such as Period, the
        /// company ID or the access-group list, do not pass through here.
        /// </summary>
        private static string SqlEscape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
