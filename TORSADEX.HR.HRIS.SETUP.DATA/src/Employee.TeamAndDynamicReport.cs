/*
 * Supplies more lookups and updates for the same partial Employee class: team head, approval
 * authorities, latest placement, employee codes, saved dynamic-report columns, qualification
 * updates, the active calendar period, net salary and a hospital-integration flag. Most methods
 * build SQL text, add the SessionAccesGroupsId filter where shown, run it through an Enterprise
 * Library Database and return the DataSet as an Envelope master. EscapeSqlLiteral is the shared
 * helper that doubles quotes in values placed inside literals. SelectGetnSetCurrentPeriod1 is the
 * one method that changes which calendar period the other period-based queries see.
 */
#region "Using Directives"
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
#endregion

namespace TORSADEX.HR.HRIS.SETUP.DATA
{
    /// <summary> 
    /// This class contain logic SQL server 
    /// object for the (Employee) business object.  
    /// </summary> 
    public partial class Employee : IDBEmployee, ICRUDOperations
    {
        #region "Select"

        public IEnvelope SelectTeamBoss(string _empID)
        {
            // Returns the given employee's own row with the latest placement period and a
            // FullName-built EMP_FULLNAME, only if they have not left.
            string query = @" SELECT  PLAC.PL_PERIOD, EMP.EMP_ID, EMP.EMP_CODE, 
							EMP.EMP_FIRSTNAME, EMP.EMP_LASTNAME, " + GlobalVariableClass.FullName("EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME", "EMP.EMP_CODE") + @" AS EMP_FULLNAME
							FROM  SETUP_EMPLOYEE EMP 
							INNER JOIN SETUP_EMPLOYEEPLACEMENT  PLAC ON EMP.EMP_ID = PLAC.EMP_ID 
							WHERE EMP.EMP_ID= '" + EscapeSqlLiteral(_empID) + @"'
							AND  PLAC.PL_PERIOD = 
							(SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC WHERE empPLAC.EMP_ID=PLAC.EMP_ID)
							AND (emp.EMP_DATELEAVE IS NULL OR emp.EMP_DATELEAVE='' OR emp.EMP_DATELEAVE = " + GlobalVariableClass.DefaultNullDate + ") ";

            if (GlobalVariableClass.SessionAccesGroupsId != null && GlobalVariableClass.SessionAccesGroupsId != "")
            {
                // ORDER BY is added only in this branch, so without an access-group list the row
                // order is left to the database. Any clause added later would have to come before
                // it.
                query += " AND EMP.ACG_ID IN(" + GlobalVariableClass.SessionAccesGroupsId + ") ORDER BY  EMP.EMP_FIRSTNAME";
            }

            Database db = DatabaseFactory.CreateDatabase();
            DataSet ds = db.ExecuteDataSet(CommandType.Text, query);

            IEnvelope result = new Envelope();
            result.SetMaster(ds);
            return result;
        }

        public IEnvelope GetApprovalAuthority()
        {
            // Written only in SQL Server form (ISNULL, +), with no provider check and no
            // access-group filter. It lists everyone in Setup_Approval_Authority, named "FIRST
            // LAST----(CODE)".
            string query = @"SELECT     SA.EMP_ID, SA.EMP_CODE,  ISNULL(EMP.EMP_FIRSTNAME, '') + '  ' + ISNULL(EMP.EMP_LASTNAME, '') 
                      + '----' + '(' + ISNULL(EMP.EMP_CODE, '') + ')' AS EMP_FULLNAME FROM Setup_Approval_Authority SA INNER JOIN
                      SETUP_EMPLOYEE EMP ON EMP.EMP_ID = SA.EMP_ID";

            Database db = DatabaseFactory.CreateDatabase();
            DataSet ds = db.ExecuteDataSet(CommandType.Text, query);

            IEnvelope result = new Envelope();
            result.SetMaster(ds);
            return result;
        }

        public IEnvelope SelectDptAndDsgByLoginId(string _empID)
        {

            // Returns all columns of the employee and their latest placement row, only while they
            // have not left.
            string query = @"select * from SETUP_EMPLOYEE EMP
							INNER JOIN SETUP_EMPLOYEEPLACEMENT PLAC ON EMP.EMP_ID=PLAC.EMP_ID
							WHERE EMP.EMP_ID='" + EscapeSqlLiteral(_empID) + @"'
							AND  PLAC.PL_PERIOD = 
							(SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC WHERE empPLAC.EMP_ID=PLAC.EMP_ID)
							AND (emp.EMP_DATELEAVE IS NULL OR emp.EMP_DATELEAVE='' OR emp.EMP_DATELEAVE = " + GlobalVariableClass.DefaultNullDate + ")";

            if (GlobalVariableClass.SessionAccesGroupsId != null && GlobalVariableClass.SessionAccesGroupsId != "")
            {
                query += " AND EMP.ACG_ID IN(" + GlobalVariableClass.SessionAccesGroupsId + ")";
            }

            Database db = DatabaseFactory.CreateDatabase();
            DataSet ds = db.ExecuteDataSet(CommandType.Text, query);

            IEnvelope result = new Envelope();
            result.SetMaster(ds);
            return result;

        }

        public IEnvelope SelectCodesOfAllEmp()
        {
            // Returns EMP_ID and EMP_CODE for every employee with no leave date.
            string query = @"SELECT  EMP_ID,EMP_CODE FROM SETUP_EMPLOYEE emp
							where (emp.EMP_DATELEAVE IS NULL OR emp.EMP_DATELEAVE='' OR emp.EMP_DATELEAVE = " + GlobalVariableClass.DefaultNullDate + ")";
            if (GlobalVariableClass.SessionAccesGroupsId != null && GlobalVariableClass.SessionAccesGroupsId != "")
            {
                query += " AND emp.ACG_ID IN(" + GlobalVariableClass.SessionAccesGroupsId + ")";
            }

            Database db = DatabaseFactory.CreateDatabase();
            DataSet ds = db.ExecuteDataSet(CommandType.Text, query);

            IEnvelope result = new Envelope();
            result.SetMaster(ds);
            return result;

        }

        public IEnvelope SelectEmployeeByCriForRecommendation(string _cri)
        {

            // _cri is appended right after the join. When the access-group branch adds " AND ...",
            // _cri must already hold a WHERE condition for the text to stay valid.
            string query = @"select * from SETUP_EMPLOYEE EMP
							INNER JOIN SETUP_EMPLOYEEPLACEMENT PLAC ON EMP.EMP_ID=PLAC.EMP_ID
							" + _cri;

            if (GlobalVariableClass.SessionAccesGroupsId != null && GlobalVariableClass.SessionAccesGroupsId != "")
            {
                query += " AND EMP.ACG_ID IN(" + GlobalVariableClass.SessionAccesGroupsId + ")";
            }

            Database db = DatabaseFactory.CreateDatabase();
            DataSet ds = db.ExecuteDataSet(CommandType.Text, query);

            IEnvelope result = new Envelope();
            result.SetMaster(ds);
            return result;
        }

        /// <summary>
        /// Runs the caller's text exactly as given, with no access-group filter.
        /// </summary>
        public IEnvelope SelectEmpDynamicReport(string _query)
        {
            Database db = DatabaseFactory.CreateDatabase();
            DataSet ds = db.ExecuteDataSet(CommandType.Text, _query);

            IEnvelope result = new Envelope();
            result.SetMaster(ds);
            return result;
        }

        public IEnvelope SelectEmpCodeMin()
        {
            Database db = DatabaseFactory.CreateDatabase();
            // Sorted by code descending, so the first row holds the highest code among employees
            // who have not left.
            string query = "SELECT EMP.EMP_CODE,EMP.EMP_ID,EMP.EMP_FIRSTNAME,EMP.EMP_LASTNAME FROM SETUP_EMPLOYEE EMP where  (EMP.EMP_DATELEAVE IS NULL OR EMP.EMP_DATELEAVE='' OR EMP.EMP_DATELEAVE =  " + GlobalVariableClass.DefaultNullDate + ") ";
            query += " ORDER BY EMP.EMP_CODE DESC";
            DataSet ds = db.ExecuteDataSet(CommandType.Text, query);

            IEnvelope result = new Envelope();
            result.SetMaster(ds);
            return result;
        }

        public IEnvelope SelectEmpCodeMax()
        {
            Database db = DatabaseFactory.CreateDatabase();
            // Sorted by code ascending, so the first row holds the lowest code.
            string query = "SELECT EMP.EMP_CODE,EMP.EMP_ID,EMP.EMP_FIRSTNAME,EMP.EMP_LASTNAME FROM SETUP_EMPLOYEE EMP where  (EMP.EMP_DATELEAVE IS NULL OR EMP.EMP_DATELEAVE='' OR EMP.EMP_DATELEAVE =  " + GlobalVariableClass.DefaultNullDate + ")  ";
            query += " ORDER BY EMP.EMP_CODE ASC";
            DataSet ds = db.ExecuteDataSet(CommandType.Text, query);

            IEnvelope result = new Envelope();
            result.SetMaster(ds);
            return result;
        }



        public IEnvelope SelectEmpDynamicReportColumns(string _userid, string _reportName)
        {
            Database db = DatabaseFactory.CreateDatabase();
            // Reads the saved column settings for one user and one report name.
            string query = @"select * from SYS_SETUP_RPT_DETAIL RPT
						WHERE RPT.RPTD_USER='" + EscapeSqlLiteral(_userid) + @"' AND RPT.RPTD_REPORTNAME='" + EscapeSqlLiteral(_reportName) + @"'";

            DataSet ds = db.ExecuteDataSet(CommandType.Text, query);

            IEnvelope result = new Envelope();
            result.SetMaster(ds);
            return result;
        }

        #endregion

        #region "Update"
        public int UpdateEmployeeQualification(IEnvelope _envelope)
        {
            // Qualification must be non-null, since Replace is called on it. The result is the
            // number of rows updated.
            EmployeeSchema _obj = (EmployeeSchema)_envelope.GetMaster();
            StringBuilder query = new StringBuilder();
            Database db = DatabaseFactory.CreateDatabase();
            query.Append("UPDATE SETUP_EMPLOYEE SET ");
            query.Append(" EMP_QUALIFICATION = '" + _obj.Qualification.Replace("'", "''") + "'");
            query.Append(" WHERE EMP_ID ='" + _obj.ID + "'");

            return db.ExecuteNonQuery(CommandType.Text, query.ToString());
        }

        public IEnvelope SelectEmployeeFullNameWithUserId()
        {
            Database db = DatabaseFactory.CreateDatabase();
            // The CancatenateString expression is returned as FullName, and the list is ordered by
            // first name.
            string query = "SELECT " + GlobalVariableClass.CancatenateString("EMP.EMP_CODE", "EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME") + " FullName ,USER_ID,emp.emp_code FROM SETUP_EMPLOYEE EMP where  (EMP.EMP_DATELEAVE IS NULL OR EMP.EMP_DATELEAVE='' OR EMP.EMP_DATELEAVE =  " + GlobalVariableClass.DefaultNullDate + ") ";
            if (GlobalVariableClass.SessionAccesGroupsId != null && GlobalVariableClass.SessionAccesGroupsId != "")
            {
                query += " AND EMP.ACG_ID IN(" + GlobalVariableClass.SessionAccesGroupsId + ") ";
            }
            query += " ORDER BY EMP_FIRSTNAME ASC";
            DataSet ds = db.ExecuteDataSet(CommandType.Text, query);

            IEnvelope result = new Envelope();
            result.SetMaster(ds);
            return result;
        }

        public IEnvelope GetAllExperienceFunctionalArea()
        {
            // Delegates to the experience data object from SetupDataFactory. The cast throws
            // InvalidCastException if the factory returns another type.
            IDBEmpExperience iDBEmpExperience = (IDBEmpExperience)SetupDataFactory.GetEmployeeExperience();
            return iDBEmpExperience.SelectAllExperienceFunctionalArea();
        }

        #endregion

        public int SelectGetnSetCurrentPeriod1()
        {
            string query = "";
            Database db = DatabaseFactory.CreateDatabase();
            // Clears the active flag on every period first, so after the next update only rows
            // with the chosen CLP_ID are active.
            query = "UPDATE SETUP_CALENDER_PERIOD SET CLP_ACTIVEPERIOD  = 0";
            int intResult = db.ExecuteNonQuery(CommandType.Text, query);

            if (db.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                // Finds the gn_code row with code LIKE 'SYC%' and description 'Latest Period', and
                // takes up to 10 characters from position 4. It prefixes those with 'SYD' and uses
                // that row's cd_sdesc as the period ID; for example, a code 'SYC07' leads to
                // 'SYD07'.
                query = @"UPDATE SETUP_CALENDER_PERIOD  
							SET CLP_ACTIVEPERIOD  = 1 
							WHERE CLP_ID = (SELECT gn_code.cd_sdesc
											FROM gn_code
											WHERE gn_code.cd_scode = 'SYD' || (
																				SELECT SUBSTR(gn.cd_scode,4,10)
																				FROM gn_code gn 
																				WHERE gn.cd_scode like 'SYC%' AND
																				gn.cd_sdesc = 'Latest Period'
																			  ))";
            }
            else if (db.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                query = @"UPDATE SETUP_CALENDER_PERIOD  
							SET CLP_ACTIVEPERIOD  = 1 
							WHERE CLP_ID = (SELECT gn_code.cd_sdesc
											FROM gn_code
											WHERE gn_code.cd_scode = 'SYD' + (
																				SELECT SUBSTRING(gn.cd_scode,4,10)
																				FROM gn_code gn 
																				WHERE gn.cd_scode like 'SYC%' AND
																				gn.cd_sdesc = 'Latest Period'
																			  ))";
            }
            // The two updates run as separate commands. If this one matches no row, every period
            // stays at 0, and the CLP_ACTIVEPERIOD = 1 lookups in this class find nothing. Only
            // this second count is returned.
            intResult = db.ExecuteNonQuery(CommandType.Text, query);
            return intResult;
        }

        public IEnvelope GetAllClearanceEmployee()
        {
            // Lists employees who appear in Emp_Clearance, joined on code. DISTINCT folds
            // employees with several clearance rows into one.
            string query = "SELECT distinct EMP.EMP_CODE, " +
                         GlobalVariableClass.FullName("EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME", "EMP.EMP_CODE") + @" AS EMP_FULLNAME
							FROM  SETUP_EMPLOYEE EMP 
						   INNER JOIN
							Emp_Clearance ON EMP.EMP_CODE = Emp_Clearance.Emp_Code";

            Database db = DatabaseFactory.CreateDatabase();
            DataSet ds = db.ExecuteDataSet(CommandType.Text, query);

            IEnvelope result = new Envelope();
            result.SetMaster(ds);
            return result;
        }

        public IEnvelope SelectRptVuEmployee(string _empid)
        {

            // The argument is compared with EMP_CODE in VU_ADVANCELOAN.
            string query = @"select * from VU_ADVANCELOAN WHERE EMP_CODE='" + EscapeSqlLiteral(_empid) + "'";
            Database db = DatabaseFactory.CreateDatabase();
            DataSet ds = db.ExecuteDataSet(CommandType.Text, query);

            IEnvelope result = new Envelope();
            result.SetMaster(ds);
            return result;
        }

        public IEnvelope GetAllEmpDataByCode(string Emp_code)
        {
            string query = @"SELECT * FROM  RPT_VU_Employee WHERE EMP_CODE='" + EscapeSqlLiteral(Emp_code) + "'";

            Database db = DatabaseFactory.CreateDatabase();
            DataSet ds = db.ExecuteDataSet(CommandType.Text, query);

            IEnvelope result = new Envelope();
            result.SetMaster(ds);
            return result;

        }

        public double SelectNetSalaryofEmployee(string Emp_code)
        {

            double Allowances = 0;
            double Deductions = 0;
            double Net_Salary = 0;
            string safeEmpCode = EscapeSqlLiteral(Emp_code);

            // Uses the period one below the employee's highest dt_iperiod; for example, a highest
            // period of 12 gives 11. It sums the three amount columns for payment codes starting
            // with A.
            string query = @" SELECT SUM(Sal_detail.dt_decfixed + sal_detail.dt_decadjustment + sal_detail.dt_decadjsystem ) as Allowances FROM sal_detail WHERE sal_detail.dt_semployee = '" + safeEmpCode + "' " +
            "AND sal_detail.dt_spayment LIKE 'A%' AND sal_detail.dt_iperiod = (select  max(dt_iperiod) - 1 from sal_detail where dt_semployee = '" + safeEmpCode + "') ";

            // Same period and sum as above, for payment codes starting with D.
            string query2 = @" SELECT SUM(Sal_detail.dt_decfixed + sal_detail.dt_decadjustment + sal_detail.dt_decadjsystem ) as Deductions FROM sal_detail WHERE sal_detail.dt_semployee = '" + safeEmpCode + "' " +
            "AND sal_detail.dt_spayment LIKE 'D%' AND sal_detail.dt_iperiod = (select  max(dt_iperiod) - 1 from sal_detail where dt_semployee = '" + safeEmpCode + "') ";

            Database db = DatabaseFactory.CreateDatabase();
            DataSet ds = db.ExecuteDataSet(CommandType.Text, query);
            DataSet ds2 = db.ExecuteDataSet(CommandType.Text, query2);

            // SUM over no rows gives one NULL row, so the DBNull check makes a missing total count
            // as 0.
            if (ds.Tables[0].Rows.Count > 0 && ds.Tables[0].Rows[0]["Allowances"] != DBNull.Value)
            {
                Allowances = Convert.ToDouble(ds.Tables[0].Rows[0]["Allowances"].ToString());
            }
            if (ds2.Tables[0].Rows.Count > 0 && ds2.Tables[0].Rows[0]["Deductions"] != DBNull.Value)
            {
                Deductions = Convert.ToDouble(ds2.Tables[0].Rows[0]["Deductions"].ToString());
            }

            // For example, allowances of 50000 and deductions of 8000 give 42000.
            Net_Salary = Allowances - Deductions;

            return Net_Salary;

        }


        public bool CheckIfHospitalIntregrate()
        {
            string Query="select pdv_value from pr_default_values where pdv_desc = 'UO_PR_EMPBASIC.I_IHOSPITAL_INTEGRATION'";
            Database db = DatabaseFactory.CreateDatabase();
            object obj= db.ExecuteScalar(CommandType.Text, Query);
            // A NULL pdv_value arrives as DBNull, whose text is empty, so it yields false, as do
            // no row and "0". Any other value, such as "1", yields true.
            if(obj!=null && obj.ToString()!=string.Empty && obj.ToString()!="0")
              return true;
            return false;
        }

        /// <summary>
        /// Doubles single quotes and passes null through. When null is concatenated into the query
        /// text, it adds nothing.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

    }
}
