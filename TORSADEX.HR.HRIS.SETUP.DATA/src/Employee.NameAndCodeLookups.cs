/*
 * Runs read-only employee queries against the default database and returns each result DataSet as
 * the master of a new Envelope. Most queries append an ACG_ID IN(...) filter built from
 * GlobalVariableClass.SessionAccesGroupsId when that value is set, so results depend on what it
 * holds at call time. Single-employee lookups bind the ID as a named parameter. The list queries
 * drop employees with a leave date, treating NULL, '' and GlobalVariableClass.DefaultNullDate as
 * still employed. Where Oracle and SQL Server syntax differ, the code branches on the provider
 * factory's type name.
 */
using System;
using System.Linq;
using System.Text;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.CORE;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace TORSADEX.HR.HRIS.SETUP.DATA
{
    public partial class Employee : IDBEmployee, ICRUDOperations
    {
        /// <summary>
        /// Returns one employee by the EMP_ID in the envelope master, together with the joined
        /// gender, marital status, city, country, bank, access-group, leave-group and religion
        /// rows. The LEFT OUTER joins keep the employee even when a reference ID has no match. The
        /// result has no rows when the ID is unknown or falls outside the session's access groups.
        /// </summary>
        public IEnvelope SelectEmpAllInfoWithAliasByID(IEnvelope _envelope)
        {
            string where = (string)_envelope.GetMaster();
            Database database = DatabaseFactory.CreateDatabase();

            #region QUERY
            // The wildcards EMP.*, CON.*, GN.* and the others repeat key columns such as GEN_ID
            // and CON_ID, so the same field can appear several times in the result. The explicit
            // aliases give single names to the address, contact, father-name, marital-status and
            // religion fields.
            string QUERY = @"SELECT EMP.EMP_ID,EMP_PRTADDRESS As EMPLOYEE_PERMANENT_ADDRESS,CTY.CTY_TITLE As CITY_TITLE,CON.CON_TITLE As COUNTRY_TITLE
						,EMP.EMP_PHONE As EMPLOYEE_PRIMARY_PHONE,EMP.EMP_PHONE2 As EMPLOYEE_SECONDARY_PHONE,EMP.EMP_CELL As EMPLOYEE_CELL,EMP.EMP_FAX As EMPLOYEE_FAX
						,EMP.EMP_EMAIL As EMPLOYEE_EMAIL
						,EMP.EMP_CONTRACT_START_DATE, EMP.EMP_CONTRACT_END_DATE, EMP.EMP_CONTRACTUAL_TAG, EMP.EMP_PRTADDRESS
						,EMP.EMP_BIRTHPLACE,GEN_TITLE, EMP.EMP_HEALTHINSURANCE, EMP.EMP_LIFEINSURANCE, EMP.EMP_MAILINGADDRESS
						,EMP.EMP_NICISSUEDATE, EMP.EMP_NICEXPIRYDATE,EMP.EMP_MEDICALNUMBER, EMP.EMP_OUTSOURCE_TAG
						,EMP.EMP_FATHERNAME As EMPLOYEE_FATHER_NAME,MAT.MAT_TITLE As MARITAL_STATUS,REL.REL_TITLE As RELIGION                      
						,EMP.*,CTY.*,CON.*,GN.*,MAT.*,BNK.*,ACG.*,LVG.*,REL.* , EMP.emp_PRICON_Name, EMP.emp_PRICON_Relation FROM SETUP_EMPLOYEE EMP 
						LEFT OUTER JOIN SYS_SETUP_GENDER GN ON EMP.GEN_ID=GN.GEN_ID
						LEFT OUTER JOIN SYS_SETUP_MARITALSTATUS MAT ON EMP.MAT_ID=MAT.MAT_ID
						LEFT OUTER JOIN SETUP_CITY CTY ON EMP.CTY_ID_PRESENT=CTY.CTY_ID
						LEFT OUTER JOIN SETUP_COUNTRY CON ON EMP.CON_ID_PRESENT=CON.CON_ID
						LEFT OUTER JOIN SETUP_EMP_BLOODGROUP BLD ON EMP.BLG_ID=BLD.BLG_ID
						LEFT OUTER JOIN SETUP_BANK BNK ON EMP.BNK_ID=BNK.BNK_ID
						LEFT OUTER JOIN SETUP_ACCESSGROUP ACG ON EMP.ACG_ID=ACG.ACG_ID
						LEFT OUTER JOIN SETUP_LEAVEGROUP LVG ON EMP.LVG_ID=LVG.LVG_ID
						
						LEFT OUTER JOIN SETUP_RELIGION REL ON EMP.REL_ID=REL.REL_ID";
            #endregion
            // The ID is bound as a parameter. BuildParameterName adds the provider's prefix, for
            // example @EMP_ID on SQL Server or :EMP_ID on Oracle, and AddInParameter below must
            // use the same bare name.
            QUERY = QUERY + " WHERE EMP.EMP_ID  = " + database.BuildParameterName("EMP_ID");
            // The access-group text is inserted verbatim, so it must already be a comma-separated
            // ID list such as 3,7. When it is null or empty, the employee is returned whatever its
            // group.
            if (GlobalVariableClass.SessionAccesGroupsId != null && GlobalVariableClass.SessionAccesGroupsId != "")
            {
                QUERY = QUERY + " AND EMP.ACG_ID IN(" + GlobalVariableClass.SessionAccesGroupsId + ")";
            }

            DbCommand command = database.GetSqlStringCommand(QUERY);
            database.AddInParameter(command, "EMP_ID", DbType.String, where);
            DataSet dataSet = database.ExecuteDataSet(command);

            IEnvelope envelope = new Envelope();

            envelope.SetMaster(dataSet);

            return envelope;
        }
        /// <summary>
        /// Returns a DataSet with only the EMP_CODE column for the given EMP_ID. It has no row when
        /// the ID is unknown or not in the session's access groups.
        /// </summary>
        public IEnvelope SelectEmployeeCodeByID(string _empId)
        {
            Database database = DatabaseFactory.CreateDatabase();

            #region QUERY
            string QUERY = "SELECT EMP_CODE FROM SETUP_EMPLOYEE WHERE EMP_ID  = " + database.BuildParameterName("EMP_ID");
            #endregion
            
            if (GlobalVariableClass.SessionAccesGroupsId != null && GlobalVariableClass.SessionAccesGroupsId != "")
            {
                QUERY = QUERY + " AND ACG_ID IN(" + GlobalVariableClass.SessionAccesGroupsId + ")";
            }
            DbCommand command = database.GetSqlStringCommand(QUERY);
            database.AddInParameter(command, "EMP_ID", DbType.String, _empId);
            DataSet dataSet = database.ExecuteDataSet(command);

            IEnvelope envelope = new Envelope();

            envelope.SetMaster(dataSet);

            return envelope;
        }
        /// <summary>
        /// Selects every SETUP_EMPLOYEE column for the ID, under the same access-group rule.
        /// </summary>
        public IEnvelope SelectEmployeeEmailByID(string _empId)
        {
            Database database = DatabaseFactory.CreateDatabase();

            #region QUERY
            string QUERY = "SELECT * FROM SETUP_EMPLOYEE WHERE EMP_ID  = " + database.BuildParameterName("EMP_ID");
            #endregion
            if (GlobalVariableClass.SessionAccesGroupsId != null && GlobalVariableClass.SessionAccesGroupsId != "")
            {
                QUERY = QUERY + " AND ACG_ID IN(" + GlobalVariableClass.SessionAccesGroupsId + ")";
            }

            DbCommand command = database.GetSqlStringCommand(QUERY);
            database.AddInParameter(command, "EMP_ID", DbType.String, _empId);
            DataSet dataSet = database.ExecuteDataSet(command);

            IEnvelope envelope = new Envelope();

            envelope.SetMaster(dataSet);

            return envelope;
        }
        /// <summary>
        /// Lists current employees with ID, names, code and a combined EMPFULLNAME column, ordered
        /// by first name. EMPFULLNAME is built by GlobalVariableClass.CancatenateString from code,
        /// first name and last name.
        /// </summary>
        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database database = DatabaseFactory.CreateDatabase();

            #region QUERY
            // The leave-date test counts three values as still employed: NULL, an empty string and
            // GlobalVariableClass.DefaultNullDate. An employee with any other leave date is
            // excluded.
            string QUERY = @"SELECT EMP_ID,EMP_FIRSTNAME,EMP_CODE,EMP_LASTNAME,"
            + GlobalVariableClass.CancatenateString("EMP.EMP_CODE", "EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME")
            + @" AS EMPFULLNAME
			FROM SETUP_EMPLOYEE EMP where  (EMP.EMP_DATELEAVE IS NULL OR EMP.EMP_DATELEAVE='' OR EMP.EMP_DATELEAVE =  "
            + GlobalVariableClass.DefaultNullDate + ")";

            if (GlobalVariableClass.SessionAccesGroupsId != null && GlobalVariableClass.SessionAccesGroupsId != "")
            {
                QUERY = QUERY + " AND EMP.ACG_ID IN(" + GlobalVariableClass.SessionAccesGroupsId + ")";
            }
            // ORDER BY is appended last so that it follows the optional access-group condition.
            QUERY += " ORDER BY EMP_FIRSTNAME ASC";
            #endregion
            DataSet dataSet = database.ExecuteDataSet(CommandType.Text, QUERY);

            IEnvelope envelope = new Envelope();

            envelope.SetMaster(dataSet);

            return envelope;
        }
        /// <summary>
        /// Returns current employees with first and last name combined into a column that reuses
        /// the name EMP_FIRSTNAME, plus EMP_ID and EMP_CODE, sorted on that combined name.
        /// </summary>
        public IEnvelope SelectEmployeeFullName()
        {
            Database database = DatabaseFactory.CreateDatabase();

            #region QUERY
            string QUERY = @"SELECT "
                + GlobalVariableClass.CancatenateString("EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME")
                + @" EMP_FIRSTNAME,EMP_ID,EMP_CODE FROM SETUP_EMPLOYEE EMP where  (EMP.EMP_DATELEAVE IS NULL OR EMP.EMP_DATELEAVE='' OR EMP.EMP_DATELEAVE =  "
            + GlobalVariableClass.DefaultNullDate + ")";

            if (GlobalVariableClass.SessionAccesGroupsId != null && GlobalVariableClass.SessionAccesGroupsId != "")
            {
                QUERY = QUERY + " AND EMP.ACG_ID IN(" + GlobalVariableClass.SessionAccesGroupsId + ")";
            }
            // This is appended without a leading space. The text before it always ends in a
            // closing parenthesis, which is enough to separate the keyword.
            QUERY += "ORDER BY EMP_FIRSTNAME ASC";
            #endregion
            DataSet dataSet = database.ExecuteDataSet(CommandType.Text, QUERY);

            IEnvelope envelope = new Envelope();

            envelope.SetMaster(dataSet);

            return envelope;
        }

        /// <summary>
        /// Lists current employees with a display name from GlobalVariableClass.EmployeeFullnameDpt
        /// that includes the grade title from their latest placement. The joins and the leave-date
        /// literal are written separately for Oracle and SQL Server because each provider spells
        /// the literal differently.
        /// </summary>
        public IEnvelope SelectEmployeeFullNameForWorkFlow()
        {
            Database database = DatabaseFactory.CreateDatabase();

            #region QUERY
            string QUERY = @"SELECT " + GlobalVariableClass.EmployeeFullnameDpt("EMP.EMP_CODE", "EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME", "SETUP_EMPLOYEEGRADE.EMPG_TITLE") + @" EMP_FULLNAME,EMP.EMP_ID,EMP.EMP_CODE FROM SETUP_EMPLOYEE EMP ";

            // Only OracleClient and SqlClient are handled. The AND clauses appended below assume
            // that one of these two branches has already added the joins and the WHERE.
            if (database.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                QUERY += " LEFT JOIN SETUP_EMPLOYEEPLACEMENT ON (SETUP_EMPLOYEEPLACEMENT.EMP_ID = EMP.EMP_ID) ";
                QUERY += " LEFT JOIN SETUP_EMPLOYEEGRADE ON ( SETUP_EMPLOYEEPLACEMENT.PL_GRADE = SETUP_EMPLOYEEGRADE.EMPG_ID ) ";
                QUERY += "where (EMP.EMP_DATELEAVE IS NULL OR EMP.EMP_DATELEAVE='' OR Emp.EMP_DATELEAVE = '01/JAN/1900') ";
            }

            else if (database.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                QUERY += " LEFT JOIN SETUP_EMPLOYEEPLACEMENT ON (SETUP_EMPLOYEEPLACEMENT.EMP_ID = EMP.EMP_ID) ";
                QUERY += " LEFT JOIN SETUP_EMPLOYEEGRADE ON ( SETUP_EMPLOYEEPLACEMENT.PL_GRADE = SETUP_EMPLOYEEGRADE.EMPG_ID ) ";
                QUERY += "where (EMP.EMP_DATELEAVE IS NULL OR EMP.EMP_DATELEAVE='' OR Emp.EMP_DATELEAVE = '01/01/1900') ";
            }


            if (GlobalVariableClass.SessionAccesGroupsId != null && GlobalVariableClass.SessionAccesGroupsId != "")
            {
                QUERY = QUERY + " AND EMP.ACG_ID IN(" + GlobalVariableClass.SessionAccesGroupsId + ")";
            }

            // Keeps only the placement with the highest PL_PERIOD for each employee. Because this
            // test is in WHERE, an employee with no placement row gets NULL from the LEFT JOIN and
            // is excluded.
            QUERY += " AND ( SETUP_EMPLOYEEPLACEMENT.PL_PERIOD = (SELECT MAX( B.PL_PERIOD ) FROM SETUP_EMPLOYEEPLACEMENT B WHERE ( B.EMP_ID = SETUP_EMPLOYEEPLACEMENT.EMP_ID ) ) ) ";

            QUERY += " order BY EMP.EMP_FIRSTNAME";
            #endregion
            DataSet dataSet = database.ExecuteDataSet(CommandType.Text, QUERY);

            IEnvelope envelope = new Envelope();

            envelope.SetMaster(dataSet);

            return envelope;
        }

        /// <summary>
        /// Returns every employee, including those who have left, because no leave-date or
        /// placement filter is applied. WHERE is added only with the access-group condition, which
        /// is why that clause starts with "where" and not "AND".
        /// </summary>
        public IEnvelope SelectAllEmployeeFullNameForWorkFlow()
        {
            Database database = DatabaseFactory.CreateDatabase();

            #region QUERY
            string QUERY = @"SELECT " + GlobalVariableClass.EmployeeFullname("EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME", "EMP.EMP_CODE") + @" EMP_FULLNAME,EMP_ID FROM SETUP_EMPLOYEE EMP ";
            if (GlobalVariableClass.SessionAccesGroupsId != null && GlobalVariableClass.SessionAccesGroupsId != "")
            {
                QUERY = QUERY + " where EMP.ACG_ID IN(" + GlobalVariableClass.SessionAccesGroupsId + ")";
            }
            QUERY += " order BY EMP.EMP_FIRSTNAME";
            #endregion
            DataSet dataSet = database.ExecuteDataSet(CommandType.Text, QUERY);

            IEnvelope envelope = new Envelope();

            envelope.SetMaster(dataSet);

            return envelope;
        }

        /// <summary>
        /// Get employee by department
        /// </summary>
        public IEnvelope GetALLEmployeeByDeptID(IEnvelope _envelope)
        {


            // The envelope master is a raw SQL fragment appended straight after the latest-period
            // condition. It must begin with a connective such as AND, or be empty to keep only the
            // period and leave-date filters.
            string WHERE = (String)_envelope.GetMaster();

            #region QUERY
            // The correlated subquery finds each employee's highest PL_PERIOD, and the INNER JOIN
            // then keeps only placements from that period. Employees without any placement do not
            // appear.
            string QUERY = @"SELECT SETUP_EMPLOYEE.EMP_FIRSTNAME,SETUP_EMPLOYEEPLACEMENT.EMP_ID AS Expr1, SETUP_EMPLOYEEPLACEMENT.PL_DEPARTMENT, SETUP_EMPLOYEEPLACEMENT.PL_PERIOD,  SETUP_EMPLOYEE.EMP_ID  FROM SETUP_EMPLOYEE  INNER JOIN  SETUP_EMPLOYEEPLACEMENT ON SETUP_EMPLOYEE.EMP_ID = SETUP_EMPLOYEEPLACEMENT.EMP_ID  WHERE (SETUP_EMPLOYEEPLACEMENT.PL_PERIOD =   (SELECT MAX(MaxPEriod.PL_PERIOD) FROM          SETUP_EMPLOYEEPLACEMENT MaxPEriod  WHERE  (MaxPEriod.EMP_ID = SETUP_EMPLOYEEPLACEMENT.EMP_ID)  GROUP BY EMP_ID))  "
            + WHERE + @" AND (SETUP_EMPLOYEE.EMP_DATELEAVE IS NULL OR SETUP_EMPLOYEE.EMP_DATELEAVE='' OR SETUP_EMPLOYEE.EMP_DATELEAVE = "
            + GlobalVariableClass.DefaultNullDate + ")";
            #endregion

            if (GlobalVariableClass.SessionAccesGroupsId != null && GlobalVariableClass.SessionAccesGroupsId != "")
            {
                QUERY = QUERY + " AND SETUP_EMPLOYEE.ACG_ID IN(" + GlobalVariableClass.SessionAccesGroupsId + ")";
            }

            Database database = DatabaseFactory.CreateDatabase();

            DataSet dataSet = database.ExecuteDataSet(CommandType.Text, QUERY);

            IEnvelope _Envelope = new Envelope();

            _Envelope.SetMaster(dataSet);

            return _Envelope;
        }
        #region ICRUDOperations Members

        /// <summary>
        /// Get employee by ID
        /// </summary>
        public IEnvelope GetEmployeeByID(IEnvelope _envelope)
        {
            // The envelope master is the employee ID, which is bound below as a parameter.
            string WHERE = (String)_envelope.GetMaster();

            #region QUERY
            Database database = DatabaseFactory.CreateDatabase();
            string QUERY;

            // The two query texts differ only in the null-replacement function, nvl on Oracle and
            // isnull otherwise. They also differ in the padding for a missing first name: two
            // spaces on Oracle, one otherwise. The last-name padding is two spaces in both.
            if (database.DbProviderFactory.ToString().Contains("OracleClient"))
            {

                // Returns the employee with the department, designation and blood-group titles of
                // the latest-period placement. ImagePath comes from EMPBASIC_IMAGES, matched on
                // employee code; as a scalar subquery it raises an error if two image rows share
                // the code. The PL_PERIOD test in WHERE drops employees that have no placement.
                QUERY = @"SELECT nvl(SETUP_EMPLOYEE.EMP_FIRSTNAME,'  ') as EMP_FIRSTNAME,nvl(SETUP_EMPLOYEE.EMP_LASTNAME,'  ')as EMP_LASTNAME,SETUP_EMPLOYEEPLACEMENT.EMP_ID AS Expr1, SETUP_EMPLOYEEPLACEMENT.PL_DESIGNATION,SETUP_EMPLOYEEPLACEMENT.PL_DEPARTMENT , SETUP_EMPLOYEEPLACEMENT.PL_PERIOD,SETUP_DEPARTMENT.DPT_ID,SETUP_DEPARTMENT.DPT_TITLE,SETUP_DESIGNATION.DSG_ID,SETUP_DESIGNATION.DSG_TITLE,SETUP_EMPLOYEE.EMP_ID,SETUP_EMPLOYEE.EMP_PEMADDRESS,SETUP_EMPLOYEE.EMP_PRTADDRESS,SETUP_EMPLOYEE.EMP_NIC,SETUP_EMPLOYEE.BLG_ID,(SELECT EI_BIMAGE FROM EMPBASIC_IMAGES WHERE SETUP_EMPLOYEE.EMP_CODE = EMPBASIC_IMAGES.EI_SEMPLOYEE) ImagePath,SETUP_EMP_BLOODGROUP.BLG_TITLE,SETUP_EMPLOYEE.EMP_CODE FROM SETUP_EMPLOYEE LEFT OUTER JOIN  SETUP_EMPLOYEEPLACEMENT ON SETUP_EMPLOYEE.EMP_ID = SETUP_EMPLOYEEPLACEMENT.EMP_ID LEFT OUTER JOIN SETUP_DEPARTMENT on SETUP_EMPLOYEEPLACEMENT.PL_DEPARTMENT =SETUP_DEPARTMENT.DPT_ID LEFT OUTER JOIN SETUP_DESIGNATION ON SETUP_EMPLOYEEPLACEMENT.PL_DESIGNATION=SETUP_DESIGNATION.DSG_ID LEFT OUTER JOIN JPFL_JD on SETUP_EMPLOYEEPLACEMENT.JD_ID = JPFL_JD.JD_ID LEFT OUTER JOIN SETUP_EMP_BLOODGROUP on SETUP_EMPLOYEE.BLG_ID = SETUP_EMP_BLOODGROUP.BLG_ID WHERE (SETUP_EMPLOYEEPLACEMENT.PL_PERIOD =(SELECT  MAX(PL_PERIOD) AS Expr1  FROM SETUP_EMPLOYEEPLACEMENT MaxPEriod WHERE  (EMP_ID = SETUP_EMPLOYEEPLACEMENT.EMP_ID)  GROUP BY EMP_ID)) and SETUP_EMPLOYEE.EMP_ID=" + database.BuildParameterName("EMP_ID");
            }
            else
            {

                QUERY = @"SELECT isnull(SETUP_EMPLOYEE.EMP_FIRSTNAME,' ') as EMP_FIRSTNAME,isnull(SETUP_EMPLOYEE.EMP_LASTNAME,'  ') as EMP_LASTNAME,SETUP_EMPLOYEEPLACEMENT.EMP_ID AS Expr1, SETUP_EMPLOYEEPLACEMENT.PL_DESIGNATION,SETUP_EMPLOYEEPLACEMENT.PL_DEPARTMENT , SETUP_EMPLOYEEPLACEMENT.PL_PERIOD,SETUP_DEPARTMENT.DPT_ID,SETUP_DEPARTMENT.DPT_TITLE,SETUP_DESIGNATION.DSG_ID,SETUP_DESIGNATION.DSG_TITLE,SETUP_EMPLOYEE.EMP_ID,SETUP_EMPLOYEE.EMP_PEMADDRESS,SETUP_EMPLOYEE.EMP_PRTADDRESS,SETUP_EMPLOYEE.EMP_NIC,SETUP_EMPLOYEE.BLG_ID,(SELECT EI_BIMAGE FROM EMPBASIC_IMAGES WHERE SETUP_EMPLOYEE.EMP_CODE = EMPBASIC_IMAGES.EI_SEMPLOYEE) ImagePath,SETUP_EMP_BLOODGROUP.BLG_TITLE,SETUP_EMPLOYEE.EMP_CODE FROM SETUP_EMPLOYEE LEFT OUTER JOIN  SETUP_EMPLOYEEPLACEMENT ON SETUP_EMPLOYEE.EMP_ID = SETUP_EMPLOYEEPLACEMENT.EMP_ID LEFT OUTER JOIN SETUP_DEPARTMENT on SETUP_EMPLOYEEPLACEMENT.PL_DEPARTMENT =SETUP_DEPARTMENT.DPT_ID LEFT OUTER JOIN SETUP_DESIGNATION ON SETUP_EMPLOYEEPLACEMENT.PL_DESIGNATION=SETUP_DESIGNATION.DSG_ID LEFT OUTER JOIN JPFL_JD on SETUP_EMPLOYEEPLACEMENT.JD_ID = JPFL_JD.JD_ID LEFT OUTER JOIN SETUP_EMP_BLOODGROUP on SETUP_EMPLOYEE.BLG_ID = SETUP_EMP_BLOODGROUP.BLG_ID WHERE (SETUP_EMPLOYEEPLACEMENT.PL_PERIOD =(SELECT  MAX(PL_PERIOD) AS Expr1  FROM SETUP_EMPLOYEEPLACEMENT MaxPEriod WHERE  (EMP_ID = SETUP_EMPLOYEEPLACEMENT.EMP_ID)  GROUP BY EMP_ID)) and SETUP_EMPLOYEE.EMP_ID=" + database.BuildParameterName("EMP_ID");
            }

            if (GlobalVariableClass.SessionAccesGroupsId != null && GlobalVariableClass.SessionAccesGroupsId != "")
            {
                QUERY = QUERY + " AND SETUP_EMPLOYEE.ACG_ID IN(" + GlobalVariableClass.SessionAccesGroupsId + ")";
            }

            #endregion

            DbCommand command = database.GetSqlStringCommand(QUERY);
            database.AddInParameter(command, "EMP_ID", DbType.String, WHERE);
            DataSet dataSet = database.ExecuteDataSet(command);
            IEnvelope _Envelope = new Envelope();

            _Envelope.SetMaster(dataSet);

            return _Envelope;
        }
        /// <summary>
        /// Get employees enrolled in a course of an institute
        /// </summary>
        public IEnvelope SelectEmployeeByCourseID(string courseID, string instituteID)
        {
            // Finds employees enrolled in calendar entries of one course at one institute, joining
            // course, then course calendar, then enrollment, then employee. All joins are inner,
            // so an employee appears once per enrollment row and only when such a row exists.
            Database database = DatabaseFactory.CreateDatabase();
            StringBuilder builder = new StringBuilder();
            if (database.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                // Name concatenation differs by provider: || on Oracle and + on SQL Server. Only
                // these two providers get the leading SELECT and name column.
                builder.Append(" select TEE.EMP_ID,SE.EMP_FIRSTNAME ||' '|| SE.EMP_LASTNAME EMP_NAME , ");
            }
            else if (database.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                builder.Append(" select TEE.EMP_ID,SE.EMP_FIRSTNAME +' '+ SE.EMP_LASTNAME EMP_NAME , ");
            }
            builder.Append("  TCC.TR_ID,TEE.EMP_ID AS TR_EMPID,TCC.CRS_ID from SETUP_COURSE SC ");
            builder.Append(" INNER JOIN TND_COURSECALENDER TCC ON SC.CRS_ID = TCC.CRS_ID ");
            builder.Append(" INNER JOIN TND_ENROLLMENT TEE ON TCC.TCC_ID = TEE.TCC_ID ");
            builder.Append(" INNER JOIN SETUP_EMPLOYEE SE ON TEE.EMP_ID = SE.EMP_ID ");
            builder.Append(" WHERE TCC.CRS_ID=");
            builder.Append(database.BuildParameterName("CRS_ID"));
            builder.Append(" and IST_ID=");
            builder.Append(database.BuildParameterName("IST_ID"));
            // Here the access-group filter is added unconditionally. A null or empty
            // SessionAccesGroupsId leaves the text IN() in the query.
            builder.Append(" AND SE.ACG_ID IN(" + GlobalVariableClass.SessionAccesGroupsId + ")");

            DbCommand command = database.GetSqlStringCommand(builder.ToString());
            // A null course or institute ID is bound as DBNull. Since a comparison with NULL is
            // never true in SQL, the query then returns no rows.
            database.AddInParameter(command, "CRS_ID", DbType.String, (object)courseID ?? DBNull.Value);
            database.AddInParameter(command, "IST_ID", DbType.String, (object)instituteID ?? DBNull.Value);
            DataSet dataSet = database.ExecuteDataSet(command);
            IEnvelope _Envelope = new Envelope();
            _Envelope.SetMaster(dataSet);
            return _Envelope;
        }
        #endregion
    }

}
