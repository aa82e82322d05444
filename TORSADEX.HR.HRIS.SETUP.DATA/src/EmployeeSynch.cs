/*
 * Reads and deletes rows of SETUP_CITY, and builds a side-by-side comparison of each active
 * employee's HCM and HRMS records. The EmployeeSynch class keeps no state: every method opens the
 * default configured database through DatabaseFactory and runs inline SQL text. Request values
 * arrive in an IEnvelope, with the master holding the key and, for Delete, the detail holding an
 * HRMSSynlogSchema. Query results go back to the caller as a DataSet set as the master of a new
 * Envelope.
 */
using System;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data;
namespace TORSADEX.HR.HRIS.SETUP.DATA
{
    /// <summary>
    /// Because each call creates its own Database, calls need no set order and share no connection
    /// or transaction.
    /// </summary>
    internal class EmployeeSynch : IDBEmployeeSynch, ICRUDOperations
    {
        /// <summary>
        /// Activation is not offered for this entity, so the call always throws
        /// NotSupportedException instead of returning a count.
        /// </summary>
        public int Activate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Always throws NotSupportedException, like Activate.
        /// </summary>
        public int Deactivate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }


        /// <summary>
        /// Doubles each single quote so a value can sit inside a single-quoted SQL literal, e.g.
        /// O'Brien becomes O''Brien; null is returned as null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        #region ICRUDOperations Members

        public int Create(IEnvelope _envelope)
        {
            CitySchema oCityInfoSchema = (CitySchema)_envelope.GetMaster();

            string strQry = "";

            Database db = DatabaseFactory.CreateDatabase();
            return db.ExecuteNonQuery(CommandType.Text, strQry);
        }

        public int Update(IEnvelope _envelope)
        {
            CitySchema oCityInfoSchema = (CitySchema)_envelope.GetMaster();

            string strQry = "";
            Database db = DatabaseFactory.CreateDatabase();
            return db.ExecuteNonQuery(CommandType.Text, strQry);
        }

        /// <summary>
        /// The envelope master must be the CTY_ID string and the detail an HRMSSynlogSchema, or the
        /// casts throw InvalidCastException.
        /// </summary>
        public int Delete(IEnvelope _envelope)
        {

            String _slogs = (String)_envelope.GetMaster();
            Database db = DatabaseFactory.CreateDatabase();
            HRMSSynlogSchema oHRMSSynlogSchema = (HRMSSynlogSchema)_envelope.GetDetail();
            // Runs before the delete, and its affected-row count is discarded.
            db.ExecuteNonQuery(CommandType.Text, oHRMSSynlogSchema.HSL_spkname1 + "'");
            // The returned value is only the number of SETUP_CITY rows removed, so 0 means no city
            // had that id.
            return db.ExecuteNonQuery(CommandType.Text, "DELETE FROM SETUP_CITY WHERE CTY_ID = '" + EscapeSql(_slogs) + "'");
        }

        /// <summary>
        /// The master must be the CTY_ID string; if no row matches, the result is a DataSet whose
        /// table is empty rather than null.
        /// </summary>
        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            String _slogs = (String)_envelope.GetMaster();
            Database db = DatabaseFactory.CreateDatabase();
            // The id is escaped before it is placed between the quotes, so an id containing a
            // quote still forms one literal.
            DataSet oDataSet = db.ExecuteDataSet(CommandType.Text, "SELECT * FROM SETUP_CITY WHERE CTY_ID = '" + EscapeSql(_slogs) + "'");
            IEnvelope oCIEnvelope = new Envelope();
            oCIEnvelope.SetMaster(oDataSet);
            return oCIEnvelope;
        }
        /// <summary>
        /// Returns every SETUP_CITY row sorted by CTY_TITLE, wrapped the same way as SelectByID so
        /// callers read the master DataSet in both cases.
        /// </summary>
        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database db = DatabaseFactory.CreateDatabase();
            DataSet oDataSet = db.ExecuteDataSet(CommandType.Text, "SELECT * FROM SETUP_CITY ORDER BY CTY_TITLE ASC");
            IEnvelope oCIEnvelope = new Envelope();
            oCIEnvelope.SetMaster(oDataSet);
            return oCIEnvelope;
        }

        /// <summary>
        /// Each result row pairs one employee's HCM values with their HRMS values column by column,
        /// so a caller can compare the two systems. Only employees with a null EMP_DATELEAVE are
        /// included, and for each one only the highest PL_PERIOD and PL_iPERIOD rows. The inner
        /// joins drop any employee missing from either side's tables.
        /// </summary>
        public IEnvelope SelectSynchEmp(IEnvelope _env)
        {

            Database db = DatabaseFactory.CreateDatabase();

            string strQry = "";
            // The provider factory's type name chooses the SQL dialect: a name containing
            // OracleClient picks the Oracle text, and any other provider gets the SQL Server text.
            if (db.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                // Oracle form: NVL and || build the names, and rownum=1 limits the active-period
                // lookup to one row. Any column change here must be made in the other branch as
                // well, so that callers reading by alias work with both providers.
                strQry = @"SELECT NVL(EMP.EMP_LASTNAME, '') || ' ( ' || NVL(EMP.EMP_FIRSTNAME, '') || ' ) ' AS EmpFullName,(select  cd_sdesc from gn_code where cd_scode=empS.em_imarital_status) as HCM_MARITAL_ID,(select MAT_TITLE from SYS_SETUP_MARITALSTATUS where mat_id=emp.mat_id) as HRMS_MARITAL_ID,(select GI_SDESCRIPTION  from hr_generalinfo where GI_SCODE=empS.em_sempcity) as HCM_CITY_ID,(select cty_title from SETUP_CITY where cty_id=emp.cty_id) as HRMS_CITY_ID,empS.em_semail as HCM_EMAIL,emp.emp_email as HRMS_EMAIL,(select  cd_sdesc from gn_code where cd_scode=empS.em_ssex) as HCM_GENDER_ID,(select gen_title from SYS_SETUP_GENDER where gen_id=emp.gen_id) as HRMS_GENDER_ID,(select grs_sdesc from gn_religion_setup where grs_scode=empS.em_sreligion) as HCM_RELIGION_ID,(select REL_TITLE from SETUP_RELIGION where REL_ID=emp.rel_id) as HRMS_RELIGION_ID     ,(SELECT dsg_title FROM setup_designation      WHERE dsg_id =(SELECT PL_DESIGNATION FROM setup_employeeplacement WHERE pl_period =(SELECT MAX(PL_PERIOD)           FROM Setup_employeeplacement WHERE pl_employee = emp.EMP_code                )              AND pl_employee = emp.EMP_CODE)) AS HRMS_Emp_Designation,(select cd_sdesc from gn_code where cd_scode=empb.pl_sdesignation) as HCM_EMP_Designation,   (select jd_title from jpfl_jd where jd_id=plac.jd_id)        AS HRMS_JOBDESCRIPTION , (select (emp_firstname ||' '|| emp_lastname) as Fullname  from setup_employee where emp_id=plac.jbt_id_admin) AS HRMS_ADMIN_REPORTING , (select (emp_firstname ||' '|| emp_lastname) as Fullname  from setup_employee where emp_id=plac.jbt_id_func)  AS HRMS_Functional_REPORTING        ,empS.em_semployee as HCM_Emp_Code          ,emp.EMP_CODE as HRMS_Emp_code         ,emp.EMP_ID as HRMS_Emp_ID         ,empb.pl_iperiod AS HCM_Emp_Last_Synched_Period       ,plac.pl_period AS HRMS_Emp_Last_Synched_Period       ,(                        SELECT CLP_ID                        FROM Setup_calender_period                        WHERE CLP_ACTIVEPERIOD = 1 and rownum=1                          ) AS HRMS_App_Active_Period                         ,(                       select cd_sdesc from gn_code where cd_scode ='SYD00002'                       ) AS HCM_App_Active_Period  FROM Setup_employeeplacement plac INNER JOIN Setup_employee emp ON emp.EMP_ID = plac.EMP_ID  INNER JOIN empbasic_employee empS on empS.em_semployee=plac.pl_employee  INNER JOIN empbasic_placement empb ON empb.pl_semployee = plac.pl_employee  WHERE plac.PL_PERIOD = (                           SELECT MAX(PL_PERIOD)                            FROM Setup_employeeplacement empPLAC                            WHERE empPLAC.EMP_ID = plac.EMP_ID                           )                           and                           empb.PL_iPERIOD = (                          SELECT MAX(PL_iPERIOD)                           FROM empbasic_placement empbasic                           WHERE empbasic.pl_semployee = plac.pl_employee                          )     AND emp.EMP_DATELEAVE is null ";

            }
            else
            {
                // SQL Server form of the same query: ISNULL, + and TOP 1 replace NVL, || and
                // rownum. It keeps the same column aliases and filters.
                strQry = @"SELECT ISNULL(EMP.EMP_LASTNAME, '') + ' ( ' + ISNULL(EMP.EMP_FIRSTNAME, '') + ' ) ' AS EmpFullName,(select  cd_sdesc from gn_code where cd_scode=empS.em_imarital_status) as HCM_MARITAL_ID,(select MAT_TITLE from SYS_SETUP_MARITALSTATUS where mat_id=emp.mat_id) as HRMS_MARITAL_ID,(select GI_SDESCRIPTION  from hr_generalinfo where GI_SCODE=empS.em_sempcity) as HCM_CITY_ID,(select cty_title from SETUP_CITY where cty_id=emp.cty_id) as HRMS_CITY_ID,empS.em_semail as HCM_EMAIL,emp.emp_email as HRMS_EMAIL,(select  cd_sdesc from gn_code where cd_scode=empS.em_ssex) as HCM_GENDER_ID,(select gen_title from SYS_SETUP_GENDER where gen_id=emp.gen_id) as HRMS_GENDER_ID,(select grs_sdesc from gn_religion_setup where grs_scode=empS.em_sreligion) as HCM_RELIGION_ID,(select REL_TITLE from SETUP_RELIGION where REL_ID=emp.rel_id) as HRMS_RELIGION_ID     ,(SELECT dsg_title FROM setup_designation      WHERE dsg_id =(SELECT PL_DESIGNATION FROM setup_employeeplacement WHERE pl_period =(SELECT MAX(PL_PERIOD)           FROM Setup_employeeplacement WHERE pl_employee = emp.EMP_code                )              AND pl_employee = emp.EMP_CODE)) AS HRMS_Emp_Designation,(select cd_sdesc from gn_code where cd_scode=empb.pl_sdesignation) as HCM_EMP_Designation ,(select jd_title from jpfl_jd where jd_id=plac.jd_id)        AS HRMS_JOBDESCRIPTION , (select (emp_firstname +' '+ emp_lastname) as Fullname  from setup_employee where emp_id=plac.jbt_id_admin) AS HRMS_ADMIN_REPORTING , (select (emp_firstname +' '+ emp_lastname) as Fullname  from setup_employee where emp_id=plac.jbt_id_func)  AS HRMS_Functional_REPORTING        ,empS.em_semployee as HCM_Emp_Code          ,emp.EMP_CODE as HRMS_Emp_code         ,emp.EMP_ID as HRMS_Emp_ID         ,empb.pl_iperiod AS HCM_Emp_Last_Synched_Period       ,plac.pl_period AS HRMS_Emp_Last_Synched_Period       ,(                        SELECT TOP 1(CLP_ID)                        FROM Setup_calender_period                        WHERE CLP_ACTIVEPERIOD = 1                          ) AS HRMS_App_Active_Period                         ,(                       select cd_sdesc from gn_code where cd_scode ='SYD00002'                       ) AS HCM_App_Active_Period  FROM Setup_employeeplacement plac INNER JOIN Setup_employee emp ON emp.EMP_ID = plac.EMP_ID  INNER JOIN empbasic_employee empS on empS.em_semployee=plac.pl_employee  INNER JOIN empbasic_placement empb ON empb.pl_semployee = plac.pl_employee  WHERE plac.PL_PERIOD = (                           SELECT MAX(PL_PERIOD)                            FROM Setup_employeeplacement empPLAC                            WHERE empPLAC.EMP_ID = plac.EMP_ID                           )                           and                           empb.PL_iPERIOD = (                          SELECT MAX(PL_iPERIOD)                           FROM empbasic_placement empbasic                           WHERE empbasic.pl_semployee = plac.pl_employee                          )     AND emp.EMP_DATELEAVE is null ";
            }
            // The DataSet is returned as-is, so callers read HCM_ and HRMS_ columns by alias from
            // its first table.
            DataSet oDataSet = db.ExecuteDataSet(CommandType.Text, strQry);
            IEnvelope oCIEnvelope = new Envelope();
            oCIEnvelope.SetMaster(oDataSet);
            return oCIEnvelope;
        }
        #endregion
    }
}
