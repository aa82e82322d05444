/*
 * Reads employee records, employee type, the current-employee list, performance assessments and
 * qualification lookups, returning each result as a DataSet. Each method opens the default
 * database from DatabaseFactory and builds its SQL. Most methods bind one string value through
 * ExecuteWithEmpId under the parameter name emp_id. GetEmployee binds no parameter and reads
 * static values from GlobalVariableClass instead. The assessment query changes its null-handling
 * functions depending on whether the provider is Oracle or SQL Server.
 */
#region Imports
using System;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.OracleClient;
using System.Data.SqlClient;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
#endregion
namespace TORSADEX.HR.HRIS.ESS.DATA
{
    public class Empstatusdata
    {


        /// <summary>
        /// Returns the argument unchanged.
        /// </summary>
        public string get(string str)
        { return str; }

        /// <summary>
        /// Binds the value as a string under the name emp_id, so the SQL must already contain the
        /// matching placeholder made by BuildParameterName("emp_id"). Otherwise the bound parameter
        /// has nothing to fill.
        /// </summary>
        private static DataSet ExecuteWithEmpId(Database db, string sql, string emp_id)
        {
            DbCommand cmd = db.GetSqlStringCommand(sql);
            db.AddInParameter(cmd, "emp_id", DbType.String, emp_id);
            return db.ExecuteDataSet(cmd);
        }

        public DataSet GetAll(string emp_id)
        {
            Database db = DatabaseFactory.CreateDatabase();
            // BuildParameterName adds the provider's own parameter marker, so the same text works
            // on different providers.
            string SQl = "SELECT * from vu_EmployeeDataCollection where emp_code=" + db.BuildParameterName("emp_id");
            return ExecuteWithEmpId(db, SQl, emp_id);
        }


        public DataSet gross(string emp_id)
        {
            Database db = DatabaseFactory.CreateDatabase();
            string SQl = "select * from RPT_VU_Employee where emp_id=" + db.BuildParameterName("emp_id");
            return ExecuteWithEmpId(db, SQl, emp_id);
        }
        public DataSet GetEmployeeType(string emp_id)
        {
            Database db = DatabaseFactory.CreateDatabase();
            // Only the placement with the largest pl_period for the employee counts, so the title
            // reflects the latest placement rather than one row per placement.
            string sql = @"SELECT et.emt_title
                            FROM SETUP_EMPLOYEETYPE et
                            INNER JOIN SETUP_EMPLOYEEPLACEMENT ep ON et.emt_id = ep.pl_employee_type
                            inner join setup_employee se on se.emp_id=ep.emp_id
                            WHERE se.emp_id = " + db.BuildParameterName("emp_id") + @" AND ep.pl_period = (SELECT max(pl_period) FROM SETUP_EMPLOYEEPLACEMENT WHERE emp_id = se.emp_id )";
            return ExecuteWithEmpId(db, sql, emp_id);
        }

       

        public DataSet GetEmployee() 
        {
            Database db = DatabaseFactory.CreateDatabase();
            // Keeps one row per employee, taken from the placement whose period is the employee's
            // maximum. Employees count as current when their leave date is null, empty or equal to
            // GlobalVariableClass.DefaultNullDate.
            string sql = "SELECT " + GlobalVariableClass.EmployeeFullname("SETUP_EMPLOYEE.EMP_FIRSTNAME","SETUP_EMPLOYEE.EMP_LastNAME") + " as FullName,SETUP_EMPLOYEEPLACEMENT.EMP_ID AS Expr1, SETUP_EMPLOYEEPLACEMENT.PL_DEPARTMENT, SETUP_EMPLOYEEPLACEMENT.PL_PERIOD, SETUP_EMPLOYEE.emp_code, SETUP_EMPLOYEE.EMP_ID " +
                         " FROM SETUP_EMPLOYEE " +
                         " INNER JOIN " +
                         " SETUP_EMPLOYEEPLACEMENT ON SETUP_EMPLOYEE.EMP_ID = SETUP_EMPLOYEEPLACEMENT.EMP_ID " +
                         " WHERE (SETUP_EMPLOYEEPLACEMENT.PL_PERIOD = " + 
                         " (SELECT MAX(MaxPEriod.PL_PERIOD) FROM " +
                         "         SETUP_EMPLOYEEPLACEMENT MaxPEriod" +
                         " WHERE " +
                         " (MaxPEriod.EMP_ID = SETUP_EMPLOYEEPLACEMENT.EMP_ID)" +
                         " GROUP BY EMP_ID)) " +
                         " AND (SETUP_EMPLOYEE.EMP_DATELEAVE IS NULL OR SETUP_EMPLOYEE.EMP_DATELEAVE='' OR SETUP_EMPLOYEE.EMP_DATELEAVE = " + GlobalVariableClass.DefaultNullDate + ")";
            // The access-group list is inserted into IN(...) as literal text, not as a parameter.
            // The filter is added only when the list is neither null nor empty, so a missing list
            // returns every current employee.
            if (GlobalVariableClass.SessionAccesGroupsId != null && GlobalVariableClass.SessionAccesGroupsId!="")
            {
                sql = sql + " AND SETUP_EMPLOYEE.ACG_ID IN(" + GlobalVariableClass.SessionAccesGroupsId + ")";
            }

        return db.ExecuteDataSet(CommandType.Text, sql);
        }



        public DataSet assesment(string emp_id)
        {
            Database db = DatabaseFactory.CreateDatabase();
            string sql = "";
            sql += " Select PRFM_ASMNT.EMP_ID, ";
            sql += "        PRFM_ASMNTPAPERPARAM.ASTPPRPARM_TITLE, ";
            sql += "        PRFM_ASMNTPARAM.ASMPRM_SCORE, ";
            sql += "        SYS_PRFM_ASMNTPAPERSCALE.ASTPPRSCL_TITLE, ";
            sql += "        PRFM_ASMNTPARAM.ASMPRM_REMARKS,  ";
            // OverAllRating averages only stage scores above zero, then rounds and looks up the
            // matching scale title. For example, stage scores 3, 0 and 5 average to 4 over the two
            // nonzero stages, giving the title whose scale is 4.
            sql += "        ( Select SYS_PRFM_ASMNTPAPERSCALE.ASTPPRSCL_TITLE ";
            sql += "            From SYS_PRFM_ASMNTPAPERSCALE ";
            // The provider factory's type name selects the dialect: NVL for OracleClient, IsNull
            // for SqlClient.
            if (db.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                sql += "           Where ( NVL( SYS_PRFM_ASMNTPAPERSCALE.ASTPPRSCL_SCALE, 0 ) = ";
                sql += "                   ( Select Round( nvl( Avg( NVL( PRFM_ASMNTSTAGE.ASMSTG_SCORE, 0 ) ), 0 ), 0 )  ";
                sql += "                       From PRFM_ASMNTSTAGE ";
                sql += "                      Where ( PRFM_ASMNTSTAGE.ASM_ID = PRFM_ASMNT.ASM_ID ) And ";
                sql += "                            ( NVL( PRFM_ASMNTSTAGE.ASMSTG_SCORE, 0 ) > 0 ) ) ) ";
            }
            else if(db.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                sql += "           Where ( IsNull( SYS_PRFM_ASMNTPAPERSCALE.ASTPPRSCL_SCALE, 0 ) = ";
                sql += "                   ( Select Round( IsNULL( Avg( IsNULL( PRFM_ASMNTSTAGE.ASMSTG_SCORE, 0 ) ), 0 ), 0 )  ";
                sql += "                       From PRFM_ASMNTSTAGE ";
                sql += "                      Where ( PRFM_ASMNTSTAGE.ASM_ID = PRFM_ASMNT.ASM_ID ) And ";
                sql += "                            ( IsNULL( PRFM_ASMNTSTAGE.ASMSTG_SCORE, 0 ) > 0 ) ) ) ";
            }
            sql += "        ) As OverAllRating ";
            sql += "   From PRFM_ASMNT, ";
            sql += "        PRFM_ASMNTSECTION, ";
            sql += "        PRFM_ASMNTSTAGE, ";
            sql += "        PRFM_ASMNTPARAM, ";
            sql += "        PRFM_ASMNTPAPERPARAM, ";
            sql += "        SYS_PRFM_ASMNTPAPERSCALE ";
            // Old-style comma joins. Each parameter score is paired with the scale row whose scale
            // value equals it, treating nulls as 0.
            sql += "  Where ( PRFM_ASMNTSTAGE.ASMSTG_ID = PRFM_ASMNTSECTION.ASMSTG_ID ) and ";
            sql += "        ( PRFM_ASMNTSTAGE.ASM_ID = PRFM_ASMNT.ASM_ID ) and ";
            sql += "        ( PRFM_ASMNTPARAM.ASMSCT_ID = PRFM_ASMNTSECTION.ASMSCT_ID ) and ";
            sql += "        ( PRFM_ASMNTPAPERPARAM.ASTPPRPARM_ID = PRFM_ASMNTPARAM.ASTPPRPARM_ID ) and ";
            if (db.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                sql += "    ( NVL( SYS_PRFM_ASMNTPAPERSCALE.ASTPPRSCL_SCALE, 0 ) = NVL( PRFM_ASMNTPARAM.ASMPRM_SCORE, 0 ) ) ";
            }
            else if (db.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                sql += "    ( IsNull( SYS_PRFM_ASMNTPAPERSCALE.ASTPPRSCL_SCALE, 0 ) = IsNULL( PRFM_ASMNTPARAM.ASMPRM_SCORE, 0 ) ) ";
            }
            // A null, blank or "0" emp_id means all employees. Both the placeholder and the
            // parameter depend on this same flag, so they are always added together.
            bool byEmployee = emp_id != null && emp_id.Trim() != "" && emp_id != "0";
            if (byEmployee)
            {
                sql = sql + "     AND ( PRFM_ASMNT.EMP_ID = " + db.BuildParameterName("emp_id") + " ) ";
            }  
            DbCommand cmd = db.GetSqlStringCommand(sql);
            if (byEmployee)
            {
                db.AddInParameter(cmd, "emp_id", DbType.String, emp_id);
            }
            return db.ExecuteDataSet(cmd);
        }

        public DataSet TrainerEducation(string emp_id)

        {
            Database db = DatabaseFactory.CreateDatabase();
            string sql = "select * from SETUP_EMP_QUALIFICATION where emp_id=" + db.BuildParameterName("emp_id");
            return ExecuteWithEmpId(db, sql, emp_id);
        }
        /// <summary>
        /// The value passed in is compared with qlf_id, although it is bound under the name emp_id.
        /// </summary>
        public DataSet TrainerDegree(string emp_id)

        {
            Database db = DatabaseFactory.CreateDatabase();
            string sql = "select QLF_TITLE from SETUP_QUALIFICATION where qlf_id=" + db.BuildParameterName("emp_id");
            return ExecuteWithEmpId(db, sql, emp_id);
        }
        /// <summary>
        /// As with TrainerDegree, the value bound as emp_id is compared with ist_id.
        /// </summary>
        public DataSet TrainerInstitute(string emp_id)

        {
            Database db = DatabaseFactory.CreateDatabase();
            string sql = "select ist_name from SETUP_INSTITUTE where ist_id=" + db.BuildParameterName("emp_id");
            return ExecuteWithEmpId(db, sql, emp_id);
        }
        


    }
}
