/*
 * Reads and writes employee reporting assignments in SETUP_EMP_JD_DETAIL, where each row ties an
 * employee (EMP_ID) and a reporting type (RT_ID) to an administrative reporter (EMP_ADMINID), a
 * functional reporter (EMP_FUNCID) and a type tag. Write methods take an AssignJdSchema from the
 * envelope's master, build SQL text with each value passed through SqlText, and run it on a new
 * default Database from DatabaseFactory. Read methods return the query's DataSet as the master of
 * a new Envelope. No state is kept between calls, so the methods can be called in any order.
 * Deleting an assignment also clears the job description and reporter columns on the employee's
 * latest placement rows in two placement tables.
 */
using System;
using System.Linq;
using System.Text;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data;
using System.Data.OracleClient;
using System.Data.Common;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.DATA
{
    class EmployeeAssignJd : IDBEmployeeAssignJd
    {
        #region ICRUDOperations Members

        public int Activate(IEnvelope _envelope)
        {
            throw new NotImplementedException();
        }

        public int Create(IEnvelope _envelope)
        {
            throw new NotImplementedException();
        }

        public int Update(IEnvelope _envelope)
        {
            throw new NotImplementedException();
        }

        public int Delete(IEnvelope _envelope)
        {
            throw new NotImplementedException();
        }

        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            throw new NotImplementedException();
        }

        public IEnvelope SelectAll(RecordStatus _status)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Prepares a value to sit inside a single-quoted SQL literal: null becomes the empty
        /// string, and each single quote is doubled, so O'Neil becomes O''Neil. Callers still add
        /// the surrounding quotes themselves.
        /// </summary>
        private static string SqlText(object value)
        {
            return value == null ? string.Empty : value.ToString().Replace("'", "''");
        }

        public int CreateAssignJdU(IEnvelope _envelope)
        {
            AssignJdSchema objAssignJD = (AssignJdSchema)_envelope.GetMaster();
            // Columns and values must stay in the same order: RT_ID, EMP_ID, EMP_ADMINID,
            // EMP_FUNCID, RT_TYPETAG. With ReportingType 2 and EmployeeId E1, the text begins
            // Values( '2', 'E1', ...
            string strAssignJD = "INSERT INTO SETUP_EMP_JD_DETAIL (RT_ID,EMP_ID,EMP_ADMINID,EMP_FUNCID,RT_TYPETAG)Values(";
                      strAssignJD =strAssignJD +" '" + SqlText(objAssignJD.ReportingType) + "',";
                      strAssignJD =strAssignJD +" '" + SqlText(objAssignJD.EmployeeId) + "',";
                      strAssignJD =strAssignJD +" '" + SqlText(objAssignJD.AdministrativeReporting) + "',";
                      strAssignJD =strAssignJD +"'" + SqlText(objAssignJD.FunctionalReporting) + "',";
                      strAssignJD =strAssignJD +"'" + SqlText(objAssignJD.ReportingTypeTag) + "')";

            Database PKPMDatabase = DatabaseFactory.CreateDatabase();

            // Returns the row count from ExecuteNonQuery, which is 1 for this single-row insert. A
            // database error, such as a duplicate key, comes back as an exception instead of a
            // count.
            return PKPMDatabase.ExecuteNonQuery(CommandType.Text, strAssignJD.ToString());
        }

        public IEnvelope SelectReportingType(IEnvelope _envelope)
        {
            Database PKMPDatabase = DatabaseFactory.CreateDatabase();

            // Returns every reporting type with no filter, so callers get the full lookup list.
            string strReportingType = "SELECT * FROM SYS_SETUP_REPORTING_TYPE";

            DataSet dataSet = PKMPDatabase.ExecuteDataSet(CommandType.Text, strReportingType);

            IEnvelope _envelopeReportingType = new Envelope();

            _envelopeReportingType.SetMaster(dataSet);

            return _envelopeReportingType;
        }
        public IEnvelope SelectReportingTypeU(IEnvelope _envelope)
        {
            Database PKMPDatabase = DatabaseFactory.CreateDatabase();
            // The envelope master must be a string employee id; a value of another type makes the
            // cast throw, and null makes _val.ToString() below throw.
            string _val = (string)_envelope.GetMaster();
            // Returns one row per assignment of the employee, with the administrative and
            // functional reporters' ids and display names looked up through scalar subqueries.
            // Only the placement with the highest PL_PERIOD is joined, and only employees whose
            // leave date is null, empty or equal to DefaultNullDate are kept. Because the joins to
            // reporting type, employee and placement are inner joins, an assignment with no
            // placement row returns nothing; the left join leaves jd_title null when the placement
            // has no matching job description.
            string strReportingType = @"SELECT 
                            (SELECT " + GlobalVariableClass.CancatenateString("SE.EMP_CODE", "SE.EMP_FIRSTNAME", "SE.EMP_LASTNAME")
            + @" AS EmpFullName from SETUP_EMPLOYEE SE where SE.EMP_ID=SEJD.EMP_ADMINID ) ADMINEmpFullName,
                            (SELECT SE.EMP_ID FROM SETUP_EMPLOYEE SE where SE.EMP_ID=SEJD.EMP_ADMINID)as ADMINEMPID,
                            (SELECT " + GlobalVariableClass.CancatenateString("SE.EMP_CODE", "SE.EMP_FIRSTNAME", "SE.EMP_LASTNAME")
            + @" AS EmpFullName from SETUP_EMPLOYEE SE where SE.EMP_ID=SEJD.EMP_FUNCID ) FUNCEmpFullName,
                            (SELECT SE.EMP_ID FROM SETUP_EMPLOYEE SE where SE.EMP_ID=SEJD.EMP_FUNCID)as FUNCEMPID,
                            SEJD.RT_ID,SEJD.EMP_ID,SEJD.EMP_ADMINID,SEJD.EMP_FUNCID,SEJD.RT_TYPETAG,
                            SRT.RT_TITLE,jd.jd_title,sp.jd_id
                            FROM SETUP_EMP_JD_DETAIL SEJD
                            INNER JOIN SYS_SETUP_REPORTING_TYPE SRT ON SEJD.RT_ID=SRT.RT_ID
                            INNER JOIN SETUP_EMPLOYEE SE ON SEJD.EMP_ID=SE.EMP_ID
                            inner join setup_employeeplacement sp on se.emp_id=sp.emp_id
                            left outer join jpfl_jd jd on sp.jd_id=jd.jd_id
                            where SEJD.EMP_ID = '" + SqlText(_val.ToString()) + @"' and
                            sp.PL_PERIOD =	(  SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC 
                            WHERE	empPLAC.EMP_ID=sp.EMP_ID) AND 
                            (SE.EMP_DATELEAVE IS NULL OR SE.EMP_DATELEAVE='' OR SE.EMP_DATELEAVE = " + GlobalVariableClass.DefaultNullDate + ")";

            DataSet dataSet = PKMPDatabase.ExecuteDataSet(CommandType.Text, strReportingType);

            IEnvelope _envelopeReportingTypeU = new Envelope();

            _envelopeReportingTypeU.SetMaster(dataSet);

            return _envelopeReportingTypeU;
        }

        public int UpdateAssignJdU(IEnvelope _envelope)
        {
            AssignJdSchema objAssignJD = (AssignJdSchema)_envelope.GetMaster();

            StringBuilder strUpdateAssignJD = new StringBuilder();
            strUpdateAssignJD.Append("UPDATE SETUP_EMP_JD_DETAIL SET ");
            // SET writes the new ReportingType, while the WHERE clause below matches on
            // ReportingTypeId, the existing key. This lets an update move a row to a different
            // reporting type; both fields must be filled for the update to find its row.
            strUpdateAssignJD.Append(" RT_ID = '" + SqlText(objAssignJD.ReportingType) + "',");
            strUpdateAssignJD.Append(" EMP_ADMINID = '" + SqlText(objAssignJD.AdministrativeReporting) + "',");
            strUpdateAssignJD.Append(" EMP_FUNCID = '" + SqlText(objAssignJD.FunctionalReporting) + "',");
            strUpdateAssignJD.Append(" RT_TYPETAG     ='" + SqlText(objAssignJD.ReportingTypeTag) + "'");
            strUpdateAssignJD.Append(" WHERE RT_ID ='" + SqlText(objAssignJD.ReportingTypeId) + "'");
            // EMP_ID and RT_ID together pick the row. If no row matches, ExecuteNonQuery returns 0
            // and no exception is raised.
            strUpdateAssignJD.Append(" AND EMP_ID ='" + SqlText(objAssignJD.EmployeeId) + "'");

            Database PKPMdatabase = DatabaseFactory.CreateDatabase();
            return PKPMdatabase.ExecuteNonQuery(CommandType.Text, strUpdateAssignJD.ToString());
        }

        public int DeleteEmployeeAssignJd(IEnvelope _envelope)
        {
            AssignJdSchema objAssignJD = (AssignJdSchema)_envelope.GetMaster();
            Database PKMPDatabase = DatabaseFactory.CreateDatabase();

            // Removes only the single assignment for this employee and reporting type; other
            // reporting types of the same employee stay.
            string strDeleteAssignJD = "DELETE FROM SETUP_EMP_JD_DETAIL WHERE EMP_ID='" + SqlText(objAssignJD.EmployeeId) + "' AND RT_ID='" + SqlText(objAssignJD.ReportingTypeId) + "'";

            // This count is what the method returns. The counts from the placement updates below
            // are not returned.
            int intResult = PKMPDatabase.ExecuteNonQuery(CommandType.Text, strDeleteAssignJD);
            Database db = DatabaseFactory.CreateDatabase();
            // The placement tables are keyed by employee code, not by EMP_ID, so the code is
            // looked up first. If the employee row no longer exists, the placement cleanup is
            // skipped and the delete count is still returned.
            DataSet ds = db.ExecuteDataSet(CommandType.Text, "select emp_code from setup_employee where emp_id = '" + SqlText(objAssignJD.EmployeeId) + "'");
            if (ds.Tables[0].Rows.Count > 0)
            {

                db = DatabaseFactory.CreateDatabase();
                // Clears the job description and both reporter columns only on the placement with
                // the highest pl_period for this code, so earlier placement periods keep their
                // values.
                db.ExecuteNonQuery(CommandType.Text, "Update setup_employeeplacement set JD_ID = null , jbt_id_func = null , jbt_id_admin = null  WHERE pl_employee ='" + SqlText(ds.Tables[0].Rows[0]["emp_code"].ToString().Trim()) + "' AND pl_period = (select max(pl_period) from setup_employeeplacement where pl_employee = '" + SqlText(ds.Tables[0].Rows[0]["emp_code"].ToString().Trim()) + "')");
                db = DatabaseFactory.CreateDatabase();
                // Repeats the same cleanup on empbasic_placement, again only on the row with the
                // highest pl_iperiod. The three statements run on separate connections, so a
                // failure here leaves the earlier delete and update already applied.
                db.ExecuteNonQuery(CommandType.Text, "Update empbasic_placement set PL_SJOBDESC_CODE = null , PL_SREPORT_FUNCT = null , PL_SREPORT_ADMIN = null  WHERE pl_semployee ='" + SqlText(ds.Tables[0].Rows[0]["emp_code"].ToString().Trim()) + "' AND pl_iperiod = (select max(pl_iperiod) from empbasic_placement where pl_semployee = '" + SqlText(ds.Tables[0].Rows[0]["emp_code"].ToString().Trim()) + "')");
            }
            return intResult;
        }

        public IEnvelope SelectReportingTypebyId(IEnvelope _envelope)
        {
            string _val = (string)_envelope.GetMaster();
            Database PKMPDatabase = DatabaseFactory.CreateDatabase();

            // Returns the reporting type row whose RT_ID matches the string in the envelope
            // master, or an empty table when none matches.
            string strReportingTypebyId = "SELECT * FROM SYS_SETUP_REPORTING_TYPE WHERE RT_ID='" + SqlText(_val.ToString()) + "'";

            DataSet dataSet = PKMPDatabase.ExecuteDataSet(CommandType.Text, strReportingTypebyId);

            IEnvelope _envelopeReportingTypebyId = new Envelope();

            _envelopeReportingTypebyId.SetMaster(dataSet);

            return _envelopeReportingTypebyId;
        }

        public IEnvelope SelectAdminReportingbyId(IEnvelope _envelope)
        {
            string _val = (string)_envelope.GetMaster();
            Database PKMPDatabase = DatabaseFactory.CreateDatabase();

            // Returns the id and the display name built by CancatenateString for one employee,
            // taken from the envelope master, or no rows when the id is unknown.
            string strReportingAdmin = @"SELECT " + GlobalVariableClass.CancatenateString("SE.EMP_CODE", "SE.EMP_FIRSTNAME", "SE.EMP_LASTNAME")
            + @" AS EmpFullName,EMP_ID
                            FROM SETUP_EMPLOYEE SE
                            WHERE EMP_ID='" + SqlText(_val.ToString()) + "'";

            DataSet dataSet = PKMPDatabase.ExecuteDataSet(CommandType.Text, strReportingAdmin);

            IEnvelope _envelopeAdminReportingbyId = new Envelope();

            _envelopeAdminReportingbyId.SetMaster(dataSet);

            return _envelopeAdminReportingbyId;
        }

        public IEnvelope SelectEmployeeByReportingType(string _rtId, string _empId)
        {
            Database PKPMDatabase = DatabaseFactory.CreateDatabase();

            // Lists everyone who is an administrative reporter under this reporting type, plus the
            // employee _empId itself. UNION drops duplicate rows, so when _empId is also an
            // administrative reporter it appears only once.
            string strAdministrativeReporting = @"SELECT EMP.EMP_ID,
                            " + GlobalVariableClass.CancatenateString("EMP.EMP_CODE", "EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME")
                           + @" AS EmpFullName
                            FROM SETUP_EMP_JD_DETAIL EMPJD
                            INNER JOIN SETUP_EMPLOYEE EMP ON EMPJD.EMP_ADMINID=EMP.EMP_ID
                            WHERE EMPJD.RT_ID='" + SqlText(_rtId) + @"'
                            UNION
                            Select EMP.EMP_ID,
                            " + GlobalVariableClass.CancatenateString("EMP.EMP_CODE", "EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME")
                            + @" AS EmpFullName
                            FROM SETUP_EMPLOYEE EMP WHERE EMP.EMP_ID='" + SqlText(_empId) + "' ";

            DataSet dataSetEmpMaster = PKPMDatabase.ExecuteDataSet(CommandType.Text, strAdministrativeReporting);

            IEnvelope _envelopeEmpMaster = new Envelope();

            _envelopeEmpMaster.SetMaster(dataSetEmpMaster);

            return _envelopeEmpMaster;

        }

        public IEnvelope SelectFuncEmployeeByReportingType(string _rtId, string _empId)
        {
            Database PKPMDatabase = DatabaseFactory.CreateDatabase();

            // Same as the administrative list but joins on EMP_FUNCID, so it returns the
            // functional reporters for the reporting type together with _empId.
            string strFunctionalReporting = @"SELECT EMP.EMP_ID,
                            " + GlobalVariableClass.CancatenateString("EMP.EMP_CODE", "EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME")
                            + @" AS EmpFullName
                            FROM SETUP_EMP_JD_DETAIL EMPJD
                            INNER JOIN SETUP_EMPLOYEE EMP ON EMPJD.EMP_FUNCID=EMP.EMP_ID
                            WHERE EMPJD.RT_ID='" + SqlText(_rtId) + @"'
                            UNION
                            Select EMP.EMP_ID,
                            " + GlobalVariableClass.CancatenateString("EMP.EMP_CODE", "EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME")
                            + @" AS EmpFullName
                            FROM SETUP_EMPLOYEE EMP WHERE EMP.EMP_ID='" + SqlText(_empId) + "'";

            DataSet dataSetEmpMaster = PKPMDatabase.ExecuteDataSet(CommandType.Text, strFunctionalReporting);

            IEnvelope _envelopeEmpMaster = new Envelope();

            _envelopeEmpMaster.SetMaster(dataSetEmpMaster);

            return _envelopeEmpMaster;

        }

        public string SelectEmployeeReportingByEmpId(string _empId, int _rtId)
        {
            string _SelectEmployeeReportingByEmpId = string.Empty;
            Database PKPMDatabase = DatabaseFactory.CreateDatabase();

            // _rtId is an int, so it goes into the literal without SqlText. When more than one row
            // matches, ExecuteScalar takes the first column of the first row.
            string strAdministrativeReporting = "select emp_funcid from SETUP_EMP_JD_DETAIL where emp_id='" + SqlText(_empId) + "' and rt_id='" + _rtId + "'";

            object _objDescription = PKPMDatabase.ExecuteScalar(CommandType.Text, strAdministrativeReporting);

            // ExecuteScalar gives DBNull when the row exists but emp_funcid is null, and in that
            // case the empty string is returned. When no row matches, it gives null, which passes
            // this test, and the cast then returns null.
            if (_objDescription != DBNull.Value)
            {
                _SelectEmployeeReportingByEmpId = (string)_objDescription;
            }
            return _SelectEmployeeReportingByEmpId;
        }
        public IEnvelope SelectEmployeeByRTID(int _rtId)
        {
            Database PKPMDatabase = DatabaseFactory.CreateDatabase();

            // DISTINCT keeps one row per employee even if that employee has several detail rows
            // under the same reporting type.
            string strAdministrativeReporting = @"SELECT DISTINCT EMP.EMP_ID,
                            " + GlobalVariableClass.CancatenateString("EMP.EMP_CODE", "EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME")
                           + @" AS EMPFULLNAME,RT.RT_TITLE
                            FROM SETUP_EMP_JD_DETAIL EMPJD
                            INNER JOIN SETUP_EMPLOYEE EMP ON EMPJD.EMP_ID=EMP.EMP_ID
                            INNER JOIN  SYS_SETUP_REPORTING_TYPE RT ON EMPJD.RT_ID=RT.rt_id
                            WHERE EMPJD.RT_ID='" + _rtId + @"'";

            DataSet dataSetEmpMaster = PKPMDatabase.ExecuteDataSet(CommandType.Text, strAdministrativeReporting);

            IEnvelope _envelopeEmpMaster = new Envelope();

            _envelopeEmpMaster.SetMaster(dataSetEmpMaster);

            return _envelopeEmpMaster;
        }
        public IEnvelope SelectEmpWhoHasNotImmediate(string _empId)
        {
            Database PKPMDatabase = DatabaseFactory.CreateDatabase();

            // Returns the employee's latest placement only if it has a JD_ID, both jbt_id_admin
            // and jbt_id_func are null, the employee has a detail row with RT_ID 0, and the
            // employee has not left. The WHERE test on JDDT.RT_ID drops placements with no
            // matching detail row, despite the outer join. SELECT * returns the columns of all
            // three tables.
            string strAdministrativeReporting = @"SELECT * 
                            FROM setup_employeeplacement PLAC
                            inner join setup_employee emp on plac.emp_id=emp.emp_id 
                            LEFT OUTER JOIN SETUP_EMP_JD_DETAIL JDDT ON PLAC.emp_id=JDDT.EMP_ID 
                            WHERE PLAC.EMP_ID='" + SqlText(_empId) + @"' AND (NOT(PLAC.JD_ID IS NULL)) AND JDDT.RT_ID=0 and 
                            jbt_id_admin is null and jbt_id_func is null
                            AND  PLAC.PL_PERIOD = 
                            (SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC WHERE empPLAC.EMP_ID=PLAC.EMP_ID)
                            AND (emp.EMP_DATELEAVE IS NULL OR emp.EMP_DATELEAVE='' OR emp.EMP_DATELEAVE = "+GlobalVariableClass.DefaultNullDate+")";

            DataSet dataSetEmpMaster = PKPMDatabase.ExecuteDataSet(CommandType.Text, strAdministrativeReporting);

            IEnvelope _envelopeEmpMaster = new Envelope();

            _envelopeEmpMaster.SetMaster(dataSetEmpMaster);

            return _envelopeEmpMaster;
        }
        public IEnvelope selectEmpAssignJdByEmployeeId(string employeeId)
        {
            Database PKPMDatabase = DatabaseFactory.CreateDatabase();
            // Unlike the other lookups, reporter names here are built with concat of first and
            // last name, without the employee code, and jd_id is read from the detail row instead
            // of the placement. The left join keeps assignments that have no job description and
            // returns a null jd_title for them.
            string strAssignjd = @"  Select SETUP_EMP_JD_DETAIL.EMP_ID SID,SETUP_EMP_JD_DETAIL.RT_ID,SETUP_EMP_JD_DETAIL.EMP_ADMINID EMP_ADMINID,SETUP_EMP_JD_DETAIL.EMP_FUNCID EMP_FUNCID,SETUP_EMP_JD_DETAIL.RT_TYPETAG RT_TYPETAG,
                              jd.jd_title,SETUP_EMP_JD_DETAIL.jd_id,SRT.RT_TITLE,(select concat(EMP_FIRSTNAME,' ',EMP_LASTNAME) from SETUP_EMPLOYEE SE where SE.EMP_ID=SETUP_EMP_JD_DETAIL.EMP_ADMINID)  as ADMINEmpFullName,(select concat(EMP_FIRSTNAME,' ',EMP_LASTNAME) from SETUP_EMPLOYEE SE where SE.EMP_ID=SETUP_EMP_JD_DETAIL.EMP_FUNCID)  as FUNCEmpFullName
                              FROM SETUP_EMP_JD_DETAIL 
                              INNER JOIN SETUP_EMPLOYEE SE ON SETUP_EMP_JD_DETAIL.EMP_ID=SE.EMP_ID
                              INNER JOIN SYS_SETUP_REPORTING_TYPE SRT ON SETUP_EMP_JD_DETAIL .RT_ID=SRT.RT_ID
                              left outer join jpfl_jd jd on  SETUP_EMP_JD_DETAIL.jd_id=jd.jd_id
                              WHERE SETUP_EMP_JD_DETAIL.EMP_ID='" + SqlText(employeeId.ToString()) + "'";

            DataSet dataSetMACFG = PKPMDatabase.ExecuteDataSet(CommandType.Text, strAssignjd);

            IEnvelope _envelopeJAD = new Envelope();

            _envelopeJAD.SetMaster(dataSetMACFG);

            return _envelopeJAD;
        }

        #endregion
    }


}
