/*
 * Reads and writes department rows in SETUP_DEPARTMENT, and a few related joins, through
 * Enterprise Library's default Database. Create, Update, Delete and the lookups take their input
 * from the envelope (master, detail or ID) or from plain string arguments. They build SQL text
 * whose placeholders come from ParameterName, bind the values as parameters and run the command.
 * Writes return the affected-row count, while every query wraps its DataSet as the master of a new
 * Envelope. The class has no fields, and each call makes its own Database through DatabaseFactory,
 * so calls share no state and need no order.
 */
namespace TORSADEX.HR.HRIS.SETUP.DATA
{
    using System;
    using System.Linq;

    using TORSADEX.HR.HRIS.CORE;
    using TORSADEX.HR.HRIS.SETUP.CORE;
    using Microsoft.Practices.EnterpriseLibrary.Data;
    using System.Data;
    using System.Data.Common;

    /// <summary>
    /// Has no fields, so one instance can serve any number of callers without carrying data from
    /// one call to the next.
    /// </summary>
    internal class Department : IDBDepartment, ICRUDOperations
    {
        #region ICRUDOptions Members

        public int Activate(IEnvelope _envelope)
        {
            throw new NotImplementedException();
        }

        public int Deactivate(IEnvelope _envelope)
        {
            throw new NotImplementedException();
        }

        public int Create(IEnvelope _envelope)
        {
            // The envelope master must be a DepartmentSchema; any other object makes this cast
            // throw InvalidCastException before the database is touched.
            DepartmentSchema department = (DepartmentSchema)_envelope.GetMaster();
            Database database = DatabaseFactory.CreateDatabase();

            // The INSERT has no column list, so the values must follow the table's column order:
            // ID, code, title, then company ID. On Oracle with company 5 the text becomes "INSERT
            // INTO SETUP_DEPARTMENT VALUES ( :DPT_ID, :DPT_CODE, :DPT_TITLE,5)". The company ID is
            // written into the text, while the other three are bound below.
            String query = "INSERT INTO SETUP_DEPARTMENT VALUES (";
            query += " " + ParameterName(database, "DPT_ID") + ",";
            query += " " + ParameterName(database, "DPT_CODE") + ",";
            query += " " + ParameterName(database, "DPT_TITLE") + ",";
            query += Utilities.GetCurrentCompanyID() + ")";

            DbCommand command = database.GetSqlStringCommand(query);
            // The names given to AddInParameter must match the names passed to ParameterName in
            // the query text, or the placeholders stay unbound.
            database.AddInParameter(command, "DPT_ID", DbType.String, Convert.ToString(department.DepartmentID) ?? String.Empty);
            database.AddInParameter(command, "DPT_CODE", DbType.String, department.DepartmentCode);
            database.AddInParameter(command, "DPT_TITLE", DbType.String, department.DepartmentTitle);
            // Returns the number of rows inserted, which is 1 for this single-row INSERT.
            return database.ExecuteNonQuery(command);
        }

        public int Update(IEnvelope _envelope)
        {
            DepartmentSchema department = (DepartmentSchema)_envelope.GetMaster();
            Database database = DatabaseFactory.CreateDatabase();

            // Changes only code and title, so the ID and the company column keep their stored
            // values. If no row has the given DPT_ID, nothing changes and the method returns 0.
            String query = "UPDATE SETUP_DEPARTMENT SET ";
            query += " DPT_CODE = " + ParameterName(database, "DPT_CODE") + ",";
            query += " DPT_TITLE = " + ParameterName(database, "DPT_TITLE") + " ";
            query += " WHERE DPT_ID = " + ParameterName(database, "DPT_ID");

            DbCommand command = database.GetSqlStringCommand(query);
            database.AddInParameter(command, "DPT_CODE", DbType.String, department.DepartmentCode);
            database.AddInParameter(command, "DPT_TITLE", DbType.String, department.DepartmentTitle);
            database.AddInParameter(command, "DPT_ID", DbType.String, Convert.ToString(department.DepartmentID) ?? String.Empty);
            return database.ExecuteNonQuery(command);
        }

        public int Delete(IEnvelope _envelope)
        {
            // For a delete the master is the department ID as a string, not a DepartmentSchema,
            // and the detail must be an HRMSSynlogSchema.
            string departmentID = (string)_envelope.GetMaster();

            Database database = DatabaseFactory.CreateDatabase();

            HRMSSynlogSchema hrmsSynlog = (HRMSSynlogSchema)_envelope.GetDetail();
            // First removes gn_code rows whose cd_scode equals the detail's HSL_spkname1, then
            // removes the department in a second command. The two run one after the other as
            // separate executions, and only the department delete's row count is returned.
            DbCommand codeCommand = database.GetSqlStringCommand("DELETE FROM gn_code Where cd_scode =" + ParameterName(database, "CD_SCODE"));
            database.AddInParameter(codeCommand, "CD_SCODE", DbType.String, Convert.ToString(hrmsSynlog.HSL_spkname1) ?? String.Empty);
            database.ExecuteNonQuery(codeCommand);

            DbCommand command = database.GetSqlStringCommand("DELETE FROM SETUP_DEPARTMENT " +
                                                         "WHERE DPT_ID = " + ParameterName(database, "DPT_ID"));
            // A null master makes ToString throw NullReferenceException here, after the gn_code
            // delete has already run.
            database.AddInParameter(command, "DPT_ID", DbType.String, departmentID.ToString());
            return database.ExecuteNonQuery(command);
        }

        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            // A missing ID gives back an envelope whose DataSet has an empty table, not a null
            // master.
            string departmentID = (string)_envelope.GetMaster();

            Database database = DatabaseFactory.CreateDatabase();
            DbCommand command = database.GetSqlStringCommand("SELECT * FROM SETUP_DEPARTMENT " +
                                                         "WHERE DPT_ID = " + ParameterName(database, "DPT_ID"));
            database.AddInParameter(command, "DPT_ID", DbType.String, departmentID.ToString());
            DataSet dsDepartment = database.ExecuteDataSet(command);
            IEnvelope envelope = new Envelope();
            envelope.SetMaster(dsDepartment);

            return envelope;
        }

        public IEnvelope SelectDepartmentByCourseID(string courseID, String instituteID)
        {
            Database database = DatabaseFactory.CreateDatabase();
            // Returns one row per enrollment in any calendar entry of the course whose IST_ID
            // matches. Each row gives the employee's first name and the ID and title of the
            // department from that employee's placement with the highest pl_period. For example,
            // placements in department A at period 1 and B at period 2 yield B.
            string qry = " SELECT TCC.CRS_ID,SE.EMP_FIRSTNAME,(select DPT_ID from setup_department  where dpt_id = (select pl_department from setup_employeeplacement  where emp_id = TEE.emp_id and pl_period = (select max(pl_period) from setup_employeeplacement where emp_id = TEE.emp_id)) ) as DPT_ID \t,(select dpt_title from setup_department where dpt_id = (select pl_department from setup_employeeplacement  where emp_id = TEE.emp_id and pl_period = (select max(pl_period) from setup_employeeplacement where emp_id = TEE.emp_id))) as DPT_TITLE  FROM SETUP_COURSE SC  INNER JOIN TND_COURSECALENDER TCC ON SC.CRS_ID = TCC.CRS_ID  INNER JOIN TND_ENROLLMENT TEE ON TCC.TCC_ID = TEE.TCC_ID  INNER JOIN SETUP_EMPLOYEE SE ON TEE.EMP_ID = SE.EMP_ID  where TCC.CRS_ID=" + ParameterName(database, "CRS_ID") + " and IST_ID=" + ParameterName(database, "IST_ID");
            DbCommand command = database.GetSqlStringCommand(qry);
            database.AddInParameter(command, "CRS_ID", DbType.String, courseID);
            database.AddInParameter(command, "IST_ID", DbType.String, instituteID);
            DataSet dsDepartment = database.ExecuteDataSet(command);
            IEnvelope envelope = new Envelope();
            envelope.SetMaster(dsDepartment);
            return envelope;
        }

        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database database = DatabaseFactory.CreateDatabase();
            DataSet dsDepartment = database.ExecuteDataSet(CommandType.Text, "SELECT * FROM SETUP_DEPARTMENT " + 
                                                                              " ORDER BY DPT_TITLE ASC");
            IEnvelope envelope = new Envelope();
            envelope.SetMaster(dsDepartment);

            return envelope;
        }

        public IEnvelope SelectAllUc()
        {
            Database database = DatabaseFactory.CreateDatabase();
            DataSet dsSectionUnitCombined;
            // The RIGHT JOIN keeps departments that have no section; for those, the sec_ columns
            // come back null. Rows are sorted by the section's dpt_id.
            if (database.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                dsSectionUnitCombined = database.ExecuteDataSet(CommandType.Text, "SELECT setup_section.sec_id,\r\n            setup_section.sec_code,setup_section.sec_title,setup_department.dpt_id,setup_department.dpt_code,\r\n            setup_department.dpt_title FROM setup_section RIGHT JOIN setup_department \r\n            ON setup_section.dpt_id = setup_department.dpt_id ORDER BY setup_section.dpt_id asc");
            }
            else
            {
                dsSectionUnitCombined = database.ExecuteDataSet(CommandType.Text, "SELECT setup_section.sec_id,\r\n            setup_section.sec_code,setup_section.sec_title,setup_department.dpt_id,setup_department.dpt_code,\r\n            setup_department.dpt_title FROM setup_section RIGHT JOIN setup_department \r\n            ON setup_section.dpt_id = setup_department.dpt_id ORDER BY setup_section.dpt_id asc");                
            }
            IEnvelope envelope = new Envelope();
            envelope.SetMaster(dsSectionUnitCombined);

            return envelope;
        }

        public IEnvelope SelectUcByDptID(IEnvelope _envelope)
        {
            string deptid = (string)_envelope.GetMaster();
            Database database = DatabaseFactory.CreateDatabase();
            DataSet dsUnitSectionCombined;

            // A null or empty ID lists all departments, each with its sections (RIGHT JOIN). A
            // given ID uses an INNER JOIN instead, so a department with no sections returns no
            // rows at all. In the unfiltered case, Oracle sorts by department code, while other
            // providers sort by the section's dpt_id.
            if (String.IsNullOrEmpty(deptid))
            {   
                if (database.DbProviderFactory.ToString().Contains("OracleClient"))
                {
                    dsUnitSectionCombined = database.ExecuteDataSet(CommandType.Text, "SELECT setup_section.sec_id,\r\n            setup_section.sec_code,setup_section.sec_title,setup_department.dpt_id,setup_department.dpt_code,\r\n            setup_department.dpt_title FROM setup_section RIGHT JOIN setup_department \r\n            ON setup_section.dpt_id = setup_department.dpt_id ORDER BY setup_department.dpt_code asc");
                }
                else
                {
                    dsUnitSectionCombined = database.ExecuteDataSet(CommandType.Text, "SELECT setup_section.sec_id,\r\n            setup_section.sec_code,setup_section.sec_title,setup_department.dpt_id,setup_department.dpt_code,\r\n            setup_department.dpt_title FROM setup_section RIGHT JOIN setup_department \r\n            ON setup_section.dpt_id = setup_department.dpt_id ORDER BY setup_section.dpt_id asc");                
                }
            }
            else
            {
                DbCommand command;
                if (database.DbProviderFactory.ToString().Contains("OracleClient"))
                {
                    command = database.GetSqlStringCommand("SELECT setup_section.sec_id,\r\n            setup_section.sec_code,setup_section.sec_title,setup_department.dpt_id,setup_department.dpt_code,\r\n            setup_department.dpt_title FROM setup_section INNER JOIN setup_department \r\n            ON setup_section.dpt_id = setup_department.dpt_id where setup_department.dpt_id = " + ParameterName(database, "DPT_ID"));
                }
                else
                {
                    command = database.GetSqlStringCommand("SELECT setup_section.sec_id,\r\n            setup_section.sec_code,setup_section.sec_title,setup_department.dpt_id,setup_department.dpt_code,\r\n            setup_department.dpt_title FROM setup_section INNER JOIN setup_department \r\n            ON setup_section.dpt_id = setup_department.dpt_id where setup_department.dpt_id = " + ParameterName(database, "DPT_ID"));                
                }
                database.AddInParameter(command, "DPT_ID", DbType.String, deptid);
                dsUnitSectionCombined = database.ExecuteDataSet(command);
            }

            IEnvelope envelope = new Envelope();
            envelope.SetMaster(dsUnitSectionCombined);

            return envelope;
        }
       
        public IEnvelope SelectDeptByCpyId(IEnvelope _envelope)
        { 
            // The company is read from the envelope's ID property, not from its master.
            string cpyID =_envelope.ID;
            Database database = DatabaseFactory.CreateDatabase();
            DbCommand command = database.GetSqlStringCommand("SELECT * FROM SETUP_DEPARTMENT WHERE CPY_ID = " + ParameterName(database, "CPY_ID"));
            database.AddInParameter(command, "CPY_ID", DbType.String, cpyID);
            DataSet dsDepartment = database.ExecuteDataSet(command);
            IEnvelope envelope = new Envelope();
            envelope.SetMaster(dsDepartment);

            return envelope;
        }

        public IEnvelope SelectEmpByDptId(string _dpt)
        {
            Database database = DatabaseFactory.CreateDatabase();

            string query = string.Empty;
            // Selects employees who have any placement in the department and who have not left.
            // Not having left means the leave date is null, empty or equal to
            // GlobalVariableClass.DefaultNullDate. DISTINCT keeps an employee with several
            // placement rows in the same department to a single row. The display name joins code,
            // first name and last name through CancatenateString, and rows are sorted by that
            // name.
            query = "SELECT DISTINCT(EMP.EMP_ID), "
                        + GlobalVariableClass.CancatenateString("EMP.EMP_CODE", "EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME")
                        + " AS EMPFULLNAME\r\n                    FROM SETUP_EMPLOYEE EMP\r\n                    INNER JOIN SETUP_EMPLOYEEPLACEMENT PLAC ON EMP.EMP_ID=PLAC.EMP_ID\r\n                    WHERE PLAC.PL_DEPARTMENT="
                    + ParameterName(database, "PL_DEPARTMENT")
                    + " And (EMP.EMP_DATELEAVE IS NULL OR EMP.EMP_DATELEAVE='' OR EMP.EMP_DATELEAVE =  " + GlobalVariableClass.DefaultNullDate + ") ORDER BY EMPFULLNAME ASC";

            DbCommand command = database.GetSqlStringCommand(query);
            // A null department is bound as an empty string rather than as a database null.
            database.AddInParameter(command, "PL_DEPARTMENT", DbType.String, _dpt ?? String.Empty);
            DataSet dsEmployeeByDepartment = database.ExecuteDataSet(command);
            IEnvelope envelope = new Envelope();
            envelope.SetMaster(dsEmployeeByDepartment);

            return envelope;
        }

        #endregion

        private static String ParameterName(Database database, String name)
        {
            return (database.DbProviderFactory.ToString().Contains("OracleClient") ? ":" : "@") + name;
        }
    }
}
