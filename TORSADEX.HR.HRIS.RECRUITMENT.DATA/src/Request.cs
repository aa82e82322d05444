/*
 * Reads and writes recruitment request rows in RECT_REQUEST1 and queries related tables through
 * the Enterprise Library data block, exchanging data with callers through HRIS envelope objects.
 * Write methods take a RequestSchema from the envelope's master, build a SQL text statement by
 * string concatenation, and return the affected-row count from ExecuteNonQuery. Read methods build
 * a SELECT, run ExecuteDataSet, and wrap the resulting DataSet as the master of a new Envelope. No
 * state is shared between calls: each method opens its own Database from DatabaseFactory, so calls
 * can be made in any order. Several queries branch on the provider name to emit Oracle or SQL
 * Server syntax.
 */
using System;
using System.Data;
using System.Text;

using Microsoft.Practices.EnterpriseLibrary.Data;

// namespace declaration section  
namespace TORSADEX.HR.HRIS.RECRUITMENT.DATA
{
    /// <summary>
    /// Stateless data-access class that implements both the recruitment request interface and the
    /// generic CRUD interface; every public method creates its own Database and statement, so an
    /// instance can be reused or shared without setup.
    /// </summary>
    internal class Request : TORSADEX.HR.HRIS.RECRUITMENT.CORE.IDBRequest, HRIS.CORE.ICRUDOperations
    {
        /// <summary>
        /// Activation is not supported for requests; the call always throws NotSupportedException,
        /// so callers that go through the generic CRUD interface must not rely on it.
        /// </summary>
        public int Activate(HRIS.CORE.IEnvelope _envelope)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Same as Activate: always throws NotSupportedException, and no row is changed.
        /// </summary>
        public int Deactivate(HRIS.CORE.IEnvelope _envelope)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a SQL string literal, e.g. O'Neil
        /// becomes O''Neil. A null input returns null, and C# string concatenation turns null into
        /// an empty string, so a null id ends up in the SQL as ''.
        /// </summary>
        private static string EscapeQuotes(string _value)
        {
            if (_value == null)
                return null;
            return _value.Replace("'", "''");
        }

        public int Create(HRIS.CORE.IEnvelope _envelope)
        {
            // DatabaseFactory.CreateDatabase() with no argument uses the default database
            // configured for the application, so all statements here go to the same configured
            // connection.
            Database objDB = DatabaseFactory.CreateDatabase();

            // The envelope's master must be a RequestSchema; any other type makes this cast throw
            // InvalidCastException before any SQL is built.
            RECRUITMENT.CORE.RequestSchema iRequest = (RECRUITMENT.CORE.RequestSchema)_envelope.GetMaster();

            StringBuilder strSQL = new StringBuilder();

            // The 25 columns listed here and the 25 values appended below must stay in the same
            // order, since the INSERT matches them by position; adding a column means adding its
            // value at the same position.
            strSQL.Append("INSERT INTO RECT_REQUEST1(REQ_ID,JD_ID,DPT_ID,LOC_ID,SEC_ID,PRJ_ID,EMT_ID," +
                            "REQ_JOBS,REQ_DATE,REQ_EXP_JOINING,REQ_CLOSURE,REQ_EXP_SALARY_FROM,REQ_EXP_SALARY_TO,REQ_REMARKS," +
                            "REQ_STATUS,REQ_ACTIVE,REQ_POSTTOWJ,CPY_ID,REQ_HCM_REF_NO,REQ_CURRENTSTAGE,WF_ID,REQ_PRECOMMENTS,CTY_ID,CON_ID,REQ_HIREDEMP) " +
                            "VALUES (");

            // RequestID is written as a bare number, so the key is supplied by the caller rather
            // than generated here; a duplicate id fails at the database and surfaces as an
            // exception from ExecuteNonQuery.
            strSQL.Append(iRequest.RequestID + ",");
            strSQL.Append(" '" + EscapeQuotes(iRequest.JobID) + "',");
            strSQL.Append(" '" + EscapeQuotes(iRequest.DepartmentID) + "',");
            strSQL.Append(" '" + EscapeQuotes(iRequest.LocationID) + "',");
            strSQL.Append(" '" + EscapeQuotes(iRequest.SectionID) + "',");
            strSQL.Append(" '" + EscapeQuotes(iRequest.ProjectID) + "',");
            strSQL.Append(" '" + EscapeQuotes(iRequest.EmployeeID) + "',");
            strSQL.Append(iRequest.RequestJobs + ",");
            // The three date columns are turned into SQL text by the shared
            // GlobalVariableClass.SetDateFormat helper, which is given the Database so it can see
            // which provider is in use; the values are appended without extra quotes, so the
            // helper's output must be a complete SQL expression.
            strSQL.Append(" " + HRIS.CORE.GlobalVariableClass.SetDateFormat(iRequest.RequestDate, objDB) + ",");
            strSQL.Append(" " + HRIS.CORE.GlobalVariableClass.SetDateFormat(iRequest.RequestExpectedJoining, objDB) + ",");
            strSQL.Append(" " + HRIS.CORE.GlobalVariableClass.SetDateFormat(iRequest.RequestClosure, objDB) + ",");
            strSQL.Append(iRequest.RequestExpectedSalaryFrom + ",");
            strSQL.Append(iRequest.RequestExpectedSalaryTO + ",");
            // Unlike the id fields, the remarks are escaped with Replace called directly on the
            // value, so RequestRemarks must not be null or this line throws
            // NullReferenceException.
            strSQL.Append(" '" + iRequest.RequestRemarks.Replace("'", "''") + "',");
            strSQL.Append(iRequest.RequestStatusID + ",");
            strSQL.Append(iRequest.RequestActive + ",");

            // The boolean PostToWJ flag is stored as the number 1 or 0.
            if (iRequest.PostToWJ)
                strSQL.Append("1,");
            else
                strSQL.Append("0,");

            // CPY_ID is not taken from the schema; it comes from the company currently set in
            // HRIS.CORE.Utilities, so the same request saved under a different current company
            // gets a different CPY_ID.
            strSQL.Append(HRIS.CORE.Utilities.GetCurrentCompanyID() + ",");
            strSQL.Append("'" + EscapeQuotes(iRequest.ReqHcmRefNo) + "',");
            strSQL.Append(iRequest.RequestCurrentStage + ",");
            strSQL.Append("'" + EscapeQuotes(iRequest.WorkFlowID) + "',");
            // PreRequestComments also uses Replace directly and must not be null.
            strSQL.Append("'" + iRequest.PreRequestComments.Replace("'", "''") + "',");
            strSQL.Append("'" + EscapeQuotes(iRequest.CityID) + "',");
            strSQL.Append("'" + EscapeQuotes(iRequest.CountryID) + "',");
            // HiredEmpTag is the last value and closes the VALUES list with the parenthesis;
            // anything appended after it would fall outside the statement.
            strSQL.Append(iRequest.HiredEmpTag + ")");

            // Returns the number of rows the INSERT affected, normally 1; a failed insert raises
            // an exception instead of returning 0.
            return objDB.ExecuteNonQuery(CommandType.Text, strSQL.ToString());
        }

        /// <summary>
        /// Rewrites the editable fields of one request found by REQ_ID. REQ_POSTTOWJ, CPY_ID,
        /// REQ_HCM_REF_NO, REQ_CURRENTSTAGE and REQ_HIREDEMP are not touched here; they are changed
        /// only through Create, UpdateStatus, UpdatePostToWJStatus and MarkHiredByReqId.
        /// </summary>
        public int Update(HRIS.CORE.IEnvelope _envelope)
        {
            Database objDB = DatabaseFactory.CreateDatabase();

            RECRUITMENT.CORE.RequestSchema iRequest = (RECRUITMENT.CORE.RequestSchema)_envelope.GetMaster();

            StringBuilder strSQL = new StringBuilder();

            strSQL.Append("UPDATE RECT_REQUEST1 SET ");

            strSQL.Append(" JD_ID = '" + EscapeQuotes(iRequest.JobID) + "', ");
            strSQL.Append(" DPT_ID = '" + EscapeQuotes(iRequest.DepartmentID) + "',");
            strSQL.Append(" LOC_ID = '" + EscapeQuotes(iRequest.LocationID) + "',");
            strSQL.Append(" SEC_ID = '" + EscapeQuotes(iRequest.SectionID) + "', ");
            strSQL.Append(" PRJ_ID = '" + EscapeQuotes(iRequest.ProjectID) + "',");
            strSQL.Append(" EMT_ID = '" + EscapeQuotes(iRequest.EmployeeID) + "',");
            strSQL.Append(" REQ_JOBS = " + iRequest.RequestJobs + ", ");
            strSQL.Append(" REQ_DATE =  " + HRIS.CORE.GlobalVariableClass.SetDateFormat(iRequest.RequestDate, objDB) + ",");
            strSQL.Append(" REQ_EXP_JOINING = " + HRIS.CORE.GlobalVariableClass.SetDateFormat(iRequest.RequestExpectedJoining, objDB) + ",");
            strSQL.Append(" REQ_CLOSURE = " + HRIS.CORE.GlobalVariableClass.SetDateFormat(iRequest.RequestClosure, objDB) + ",");
            strSQL.Append(" REQ_EXP_SALARY_FROM = " + iRequest.RequestExpectedSalaryFrom + ",");
            strSQL.Append(" REQ_EXP_SALARY_TO = " + iRequest.RequestExpectedSalaryTO + ",");
            // RequestRemarks and, further down, PreRequestComments must be non-null because
            // Replace is called on them directly.
            strSQL.Append(" REQ_REMARKS = '" + iRequest.RequestRemarks.Replace("'", "''") + "', ");
            strSQL.Append(" REQ_STATUS = " + iRequest.RequestStatusID + ", ");
            strSQL.Append(" REQ_ACTIVE =" + iRequest.RequestActive + ", ");
            strSQL.Append(" WF_ID ='" + EscapeQuotes(iRequest.WorkFlowID) + "',");
            strSQL.Append(" REQ_PRECOMMENTS ='" + iRequest.PreRequestComments.Replace("'", "''") + "',");
            strSQL.Append(" CTY_ID ='" + EscapeQuotes(iRequest.CityID) + "',");
            strSQL.Append(" CON_ID ='" + EscapeQuotes(iRequest.CountryID) + "'");

            // The key is matched as a number; if no row has this REQ_ID the statement succeeds and
            // the method returns 0.
            strSQL.Append(" WHERE REQ_ID =" + iRequest.RequestID);

            return objDB.ExecuteNonQuery(CommandType.Text, strSQL.ToString());
        }

        /// <summary>
        /// Deletes only the RECT_REQUEST1 row for the request id and returns the affected count, 0
        /// when the id does not exist; rows in other tables that refer to the request are not
        /// touched here.
        /// </summary>
        public int Delete(HRIS.CORE.IEnvelope _envelope)
        {
            RECRUITMENT.CORE.RequestSchema iRequest = (RECRUITMENT.CORE.RequestSchema)_envelope.GetMaster();

            Database objDB = DatabaseFactory.CreateDatabase();
            int iResult = objDB.ExecuteNonQuery(CommandType.Text,
                                                            "DELETE FROM RECT_REQUEST1 WHERE REQ_ID = " + iRequest.RequestID.ToString());

            return iResult;

        }
        /// <summary>
        /// Updates the same fields as Update except WF_ID, CTY_ID and CON_ID, and also sets
        /// REQ_CURRENTSTAGE, so it is the method that moves a request to another workflow stage.
        /// The same non-null rule holds for the remarks and pre-comments.
        /// </summary>
        public int UpdateStatus(HRIS.CORE.IEnvelope _envelope)
        {
            Database objDB = DatabaseFactory.CreateDatabase();

            RECRUITMENT.CORE.RequestSchema iRequest = (RECRUITMENT.CORE.RequestSchema)_envelope.GetMaster();

            StringBuilder strSQL = new StringBuilder();

            strSQL.Append("UPDATE RECT_REQUEST1 SET ");

            strSQL.Append(" JD_ID = '" + EscapeQuotes(iRequest.JobID) + "', ");
            strSQL.Append(" DPT_ID = '" + EscapeQuotes(iRequest.DepartmentID) + "',");
            strSQL.Append(" LOC_ID = '" + EscapeQuotes(iRequest.LocationID) + "',");
            strSQL.Append(" SEC_ID = '" + EscapeQuotes(iRequest.SectionID) + "', ");
            strSQL.Append(" PRJ_ID = '" + EscapeQuotes(iRequest.ProjectID) + "',");
            strSQL.Append(" EMT_ID = '" + EscapeQuotes(iRequest.EmployeeID) + "',");
            strSQL.Append(" REQ_JOBS = " + iRequest.RequestJobs + ", ");
            strSQL.Append(" REQ_DATE =  " + HRIS.CORE.GlobalVariableClass.SetDateFormat(iRequest.RequestDate, objDB) + ",");
            strSQL.Append(" REQ_EXP_JOINING = " + HRIS.CORE.GlobalVariableClass.SetDateFormat(iRequest.RequestExpectedJoining, objDB) + ",");
            strSQL.Append(" REQ_CLOSURE = " + HRIS.CORE.GlobalVariableClass.SetDateFormat(iRequest.RequestClosure, objDB) + ",");
            strSQL.Append(" REQ_EXP_SALARY_FROM = " + iRequest.RequestExpectedSalaryFrom + ",");
            strSQL.Append(" REQ_EXP_SALARY_TO = " + iRequest.RequestExpectedSalaryTO + ",");
            strSQL.Append(" REQ_REMARKS = '" + iRequest.RequestRemarks.Replace("'", "''") + "', ");
            strSQL.Append(" REQ_PRECOMMENTS = '" + iRequest.PreRequestComments.Replace("'", "''") + "', ");
            strSQL.Append(" REQ_STATUS = " + iRequest.RequestStatusID + ", ");
            strSQL.Append(" REQ_ACTIVE = " + iRequest.RequestActive + ", ");
            strSQL.Append(" REQ_CURRENTSTAGE = " + iRequest.RequestCurrentStage);

            strSQL.Append(" WHERE REQ_ID ='" + iRequest.RequestID + "'");

            return objDB.ExecuteNonQuery(CommandType.Text, strSQL.ToString());
        }
        /// <summary>
        /// Loads one request's own columns by id, with no history join; the id arrives as a string
        /// and is escaped and quoted. The DataSet's first table is empty when no request matches.
        /// </summary>
        public HRIS.CORE.IEnvelope SelectRequestByID(String _reqId)
        {
            string strSQL = @"SELECT REQ1.REQ_ID,REQ1.WF_ID, REQ1.REQ_DATE, REQ1.JD_ID,
                REQ1.DPT_ID, REQ1.LOC_ID, REQ1.SEC_ID, REQ1.PRJ_ID, REQ1.EMT_ID, REQ1.REQ_JOBS, REQ1.REQ_EXP_JOINING, 
                REQ1.REQ_EXP_SALARY_FROM, REQ1.REQ_EXP_SALARY_TO, REQ1.REQ_CLOSURE, REQ1.REQ_REMARKS, REQ1.REQ_STATUS, 
                REQ1.REQ_ACTIVE, REQ1.CPY_ID, REQ1.REQ_CURRENTSTAGE
                FROM RECT_REQUEST1 REQ1 WHERE REQ1.REQ_ID = '" + EscapeQuotes(_reqId) + "'";

            Database objDB = null;
            objDB = DatabaseFactory.CreateDatabase();
            DataSet dsResult = null;

            dsResult = objDB.ExecuteDataSet(CommandType.Text, strSQL);
            HRIS.CORE.IEnvelope objEnvelope = new HRIS.CORE.Envelope();

            objEnvelope.SetMaster(dsResult);

            return objEnvelope;
        }

        /// <summary>
        /// Unlike SelectRequestByID, this joins the request's RECT_REQUEST2 history and also
        /// returns pre-comments, city and country. Because of the LEFT OUTER JOIN there is one row
        /// per history entry, newest REQ_ACTION_DATETIME first, and a request with no history still
        /// returns one row whose REQ2 columns are null.
        /// </summary>
        public HRIS.CORE.IEnvelope SelectByID(HRIS.CORE.IEnvelope _envelope)
        {
            // The envelope's master must be the request id as a string; an int master makes this
            // cast throw.
            string _reqId = (string)_envelope.GetMaster();
            string strSQL = @"SELECT REQ1.REQ_ID,REQ1.WF_ID, REQ1.REQ_DATE, REQ1.JD_ID,REQ_PRECOMMENTS,
                REQ1.DPT_ID, REQ1.LOC_ID, REQ1.SEC_ID, REQ1.PRJ_ID, REQ1.EMT_ID, REQ1.REQ_JOBS, REQ1.REQ_EXP_JOINING, 
                REQ1.REQ_EXP_SALARY_FROM, REQ1.REQ_EXP_SALARY_TO, REQ1.REQ_CLOSURE, REQ1.REQ_REMARKS, REQ1.REQ_STATUS, 
                REQ1.REQ_ACTIVE, REQ1.CPY_ID, REQ1.REQ_CURRENTSTAGE, REQ2.REQ_COMMENTS, REQ2.REQ_SUBMIT_TO, REQ2.REQ_ACTION_BY,REQ1.CTY_ID,REQ1.CON_ID
                FROM RECT_REQUEST1 REQ1
                LEFT OUTER JOIN RECT_REQUEST2 REQ2 ON REQ1.REQ_ID = REQ2.REQ_ID 
                WHERE REQ1.REQ_ID = '" + EscapeQuotes(_reqId) + "' ORDER BY REQ2.REQ_ACTION_DATETIME DESC";

            Database objDB = null;
            objDB = DatabaseFactory.CreateDatabase();
            DataSet dsResult = null;

            dsResult = objDB.ExecuteDataSet(CommandType.Text, strSQL);
            HRIS.CORE.IEnvelope objEnvelope = new HRIS.CORE.Envelope();

            objEnvelope.SetMaster(dsResult);

            return objEnvelope;
        }

        /// <summary>
        /// Returns two DataSets in one envelope: the master holds every pending, unapproved
        /// candidate with a department title, and the detail holds all columns for the single
        /// candidate whose emp_code is given.
        /// </summary>
        public HRIS.CORE.IEnvelope GetPendingCandidates(string emp_code)
        {
            Database objDB = null;
            objDB = DatabaseFactory.CreateDatabase();
            DataSet dsResult = null;
            DataSet dsResult1 = null;

            // This first query does not depend on emp_code. The inner join to setup_department
            // leaves out pending candidates whose department id has no match, and the name column
            // is built with + between first and last name.
            string strSQL = @"select emp_firstname+' '+Emp_Lastname CND_NAME,EMP_CODE,d.dpt_title Department,last_action from pending_candidates inner join setup_department d
                            on pending_candidates.department = d.dpt_id where approved = 0 and status = 'pending'";

            dsResult = objDB.ExecuteDataSet(CommandType.Text, strSQL);

            // The second query reuses the same Database object; it selects by emp_code and may
            // return zero or several rows.
            strSQL = @"select * from pending_candidates where emp_code = '" + EscapeQuotes(emp_code) + "'";

                dsResult1 = objDB.ExecuteDataSet(CommandType.Text, strSQL);

            HRIS.CORE.IEnvelope objEnvelope = new HRIS.CORE.Envelope();

            // Callers read the list from GetMaster and the single candidate from GetDetail.
            objEnvelope.SetMaster(dsResult);
            objEnvelope.SetDetail(dsResult1);
            

            return objEnvelope;
        }

        /// <summary>
        /// The master is taken as a plain object and converted with ToString, so both an int and a
        /// string id work; a null master throws NullReferenceException on that call. All columns of
        /// the matching RECT_REQUEST1 row are returned.
        /// </summary>
        public HRIS.CORE.IEnvelope SelectByReqID(HRIS.CORE.IEnvelope _envelope)
        {
            object _reqID = _envelope.GetMaster();
            Database objDB = null;
            objDB = DatabaseFactory.CreateDatabase();

            DataSet dsResult = null;

            dsResult = objDB.ExecuteDataSet(CommandType.Text, "SELECT * FROM RECT_REQUEST1 WHERE REQ_ID = '" + EscapeQuotes(_reqID.ToString()) + "' ");


            HRIS.CORE.IEnvelope objEnvelope = new HRIS.CORE.Envelope();
            objEnvelope.SetMaster(dsResult);

            return objEnvelope;
        }

        /// <summary>
        /// Returns every request for the given job description id whose REQ_STATUS is 7. The master
        /// must be a string, and the ToString call after the cast returns the same value.
        /// </summary>
        public HRIS.CORE.IEnvelope SelectByJobID(HRIS.CORE.IEnvelope _envelope)
        {
            string _jobID = (string)_envelope.GetMaster();
            Database objDB = null;
            objDB = DatabaseFactory.CreateDatabase();

            DataSet dsResult = null;

            dsResult = objDB.ExecuteDataSet(CommandType.Text, "SELECT * FROM RECT_REQUEST1 WHERE JD_ID ='" + EscapeQuotes(_jobID.ToString()) + "' AND REQ_STATUS=7 ");


            HRIS.CORE.IEnvelope objEnvelope = new HRIS.CORE.Envelope();
            objEnvelope.SetMaster(dsResult);

            return objEnvelope;
        }

        /// <summary>
        /// Builds a display record for one request with lookup titles instead of ids. The master
        /// must be a boxed int, since it is cast with (int) and written into the SQL unquoted.
        /// </summary>
        public HRIS.CORE.IEnvelope selectRequestByID(HRIS.CORE.IEnvelope _envelope)
        {
            int _reqId = (int)_envelope.GetMaster();
            Database objDB = null;
            objDB = DatabaseFactory.CreateDatabase();

            // Because of the inner joins, a request whose location, section, employee type, job
            // description, department, job title or grade lookup is missing returns no row at all;
            // only the report-to job uses a left join and can be null. STR_STATUS is an
            // empty-string placeholder column, and JOB_CREATED_BY and APPROVED_BY each take the
            // MAX of REQ_ACTION_BY over history rows with action 9 and 3 respectively.
            string sqlCommand = @"  SELECT JD.JD_TITLE,LOC.LOC_TITLE,
                                SEC.SEC_TITLE,EMT.EMT_TITLE,REQ1.REQ_EXP_JOINING,REQ1.REQ_CLOSURE,  " +
                                @"REQ1.REQ_EXP_SALARY_FROM,REQ1.REQ_EXP_SALARY_TO,REQ1.REQ_REMARKS,
                                REQ1.REQ_STATUS,'' STR_STATUS, 
                                JOBTITLE.JBT_ID, JD.JD_TITLE AS JOB_TITLE, GRADE.EMPG_TITLE AS GRADE_TITLE,  REQ1.DPT_ID, 
                                dept.DPT_TITLE AS DEPARTMENT, REPORT_TO_JD.JD_TITLE AS REPORT_TO_JOB_TITLE,
                                REQ1.JD_ID,  REQ1.REQ_JOBS AS NO_OF_JOBS, REQ1.REQ_ID, REQ1.REQ_DATE,
                                (SELECT MAX(R2.REQ_ACTION_BY) FROM RECT_REQUEST2 R2 WHERE R2.REQ_ID = REQ1.REQ_ID AND R2.REQ_ACTION = 9) AS JOB_CREATED_BY,
                                (SELECT MAX(R2.REQ_ACTION_BY) FROM RECT_REQUEST2 R2 WHERE R2.REQ_ID = REQ1.REQ_ID AND R2.REQ_ACTION = 3) AS APPROVED_BY" +
                                 @" FROM  RECT_REQUEST1 REQ1 INNER JOIN  SETUP_LOCATION LOC ON REQ1.LOC_ID =LOC.LOC_ID 
                                INNER JOIN  SETUP_SECTION SEC ON REQ1.SEC_ID =SEC.SEC_ID 
                                INNER JOIN  SETUP_EMPLOYEETYPE EMT ON REQ1.EMT_ID = EMT.EMT_ID 
                                INNER JOIN  JPFL_JD JD ON JD.JD_ID = REQ1.JD_ID 
                                INNER JOIN  SETUP_DEPARTMENT dept ON dept.DPT_ID = REQ1.DPT_ID 
                                INNER JOIN  SETUP_JOBTITLE JOBTITLE ON JOBTITLE.JBT_ID = JD.JBT_ID 
                                INNER JOIN  SETUP_EMPLOYEEGRADE GRADE ON GRADE.EMPG_ID = JD.EMPG_ID 
                                LEFT OUTER JOIN  JPFL_JD REPORT_TO_JD ON JD.JBT_ID_FUNC= REPORT_TO_JD.JD_ID   
                                where  REQ1.REQ_ID =" + _reqId;

            DataSet dsResult = null;
            dsResult = objDB.ExecuteDataSet(CommandType.Text, sqlCommand);

            HRIS.CORE.IEnvelope objEnvelope = new HRIS.CORE.Envelope();
            objEnvelope.SetMaster(dsResult);

            return objEnvelope;

        }

        /// <summary>
        /// Returns all requests with department, employee-type, section and job description titles,
        /// newest REQ_DATE first. The inner joins, including SETUP_LOCATION, leave out requests
        /// whose lookups are missing.
        /// </summary>
        public HRIS.CORE.IEnvelope SelectAll(HRIS.CORE.RecordStatus _status)
        {
            Database objDB = null;
            objDB = DatabaseFactory.CreateDatabase();

            DataSet dsResult = null;

            dsResult = objDB.ExecuteDataSet(CommandType.Text, @"SELECT RECT_REQUEST1.REQ_ID, RECT_REQUEST1.REQ_DATE, RECT_REQUEST1.JD_ID, RECT_REQUEST1.DPT_ID, RECT_REQUEST1.LOC_ID, RECT_REQUEST1.SEC_ID,RECT_REQUEST1.PRJ_ID, RECT_REQUEST1.EMT_ID,RECT_REQUEST1.REQ_JOBS, RECT_REQUEST1.REQ_EXP_JOINING, RECT_REQUEST1.REQ_EXP_SALARY_FROM, RECT_REQUEST1.REQ_EXP_SALARY_TO, RECT_REQUEST1.REQ_CLOSURE, RECT_REQUEST1.REQ_REMARKS,RECT_REQUEST1.REQ_STATUS, RECT_REQUEST1.REQ_ACTIVE,  SETUP_DEPARTMENT.DPT_TITLE, SETUP_EMPLOYEETYPE.EMT_TITLE,SETUP_EMPLOYEETYPE.EMT_CODE, SETUP_SECTION.SEC_TITLE, SETUP_SECTION.SEC_CODE,JPFL_JD.JD_CODE,JPFL_JD.JD_TITLE  FROM RECT_REQUEST1 INNER JOIN JPFL_JD ON RECT_REQUEST1.JD_ID = JPFL_JD.JD_ID INNER JOIN  SETUP_EMPLOYEETYPE ON RECT_REQUEST1.EMT_ID = SETUP_EMPLOYEETYPE.EMT_ID INNER JOIN SETUP_DEPARTMENT ON RECT_REQUEST1.DPT_ID =SETUP_DEPARTMENT.DPT_ID INNER JOIN SETUP_LOCATION ON RECT_REQUEST1.LOC_ID = SETUP_LOCATION.LOC_ID INNER JOIN SETUP_SECTION ON RECT_REQUEST1.SEC_ID = SETUP_SECTION.SEC_ID  ORDER BY RECT_REQUEST1.REQ_DATE DESC");


            HRIS.CORE.IEnvelope objEnvelope = new HRIS.CORE.Envelope();
            objEnvelope.SetMaster(dsResult);

            return objEnvelope;

        }

        /// <summary>
        /// Builds a status report for requests, filtered by department, location and job
        /// description when those strings are non-empty, and by one date column chosen by
        /// dateCheckedOn. Each row carries pipeline counts drawn from candidate, assessment and
        /// job-offer tables.
        /// </summary>
        public HRIS.CORE.IEnvelope SelectJobRequestStatus(string deptID, string LocID, string jdID, string frmDate, string toDate, string dateCheckedOn)
        {

            // The WHERE clause is built as text; every filter appends a condition followed by and,
            // and the trailing and is cut off further down.
            string sqlWhere = "where ";

            Database objDB = null;
            objDB = DatabaseFactory.CreateDatabase();

            // A filter is skipped only when its string equals "", so callers must pass an empty
            // string to skip one; a null is not equal to "" and adds a clause comparing the column
            // with ''.
            if (deptID != "")
                sqlWhere = sqlWhere + " DEPT.DPT_ID='" + EscapeQuotes(deptID) + "' and";
            if (LocID != "")
                sqlWhere = sqlWhere + " REQUEST.LOC_ID='" + EscapeQuotes(LocID) + "' and";
            if (jdID != "")
                sqlWhere = sqlWhere + " JP.JD_ID='" + EscapeQuotes(jdID) + "' and";

            // The provider is detected by looking for OracleClient or SqlClient in the provider
            // factory's ToString text; with any other provider no date filter is added and the
            // provider-specific SELECT parts below are left out.
            if (objDB.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                // dateCheckedOn must match one of the three literal labels exactly, including case
                // and spacing. Any other value adds no date filter, and frmDate and toDate are
                // then never parsed; when a label does match, both must be parseable by
                // Convert.ToDateTime or a FormatException is thrown.
                if (dateCheckedOn == "Require by date")
                {
                    sqlWhere = sqlWhere + " REQUEST.REQ_EXP_JOINING between '" +
                                            Convert.ToDateTime(frmDate).ToString("dd/MMM/yyyy") + "' and '" +
                                            Convert.ToDateTime(toDate).ToString("dd/MMM/yyyy") + "' and";
                }
                else if (dateCheckedOn == "Initiation Date")
                {
                    sqlWhere = sqlWhere + " REQUEST.REQ_DATE between  '" +
                                            Convert.ToDateTime(frmDate).ToString("dd/MMM/yyyy") + "' and '" +
                                            Convert.ToDateTime(toDate).ToString("dd/MMM/yyyy") + "' and";
                }
                else if (dateCheckedOn == "Closure Date")
                {
                    sqlWhere = sqlWhere + " REQUEST.REQ_CLOSURE between  '" +
                                            Convert.ToDateTime(frmDate).ToString("dd/MMM/yyyy") + "' and '" +
                                            Convert.ToDateTime(toDate).ToString("dd/MMM/yyyy") + "' and";
                }

            }
            else if (objDB.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                // SQL Server gets the same three cases with MM/dd/yyyy literals, while Oracle
                // above uses dd/MMM/yyyy.
                if (dateCheckedOn == "Require by date")
                {
                    sqlWhere = sqlWhere + " REQUEST.REQ_EXP_JOINING between '" +
                                            Convert.ToDateTime(frmDate).ToString("MM/dd/yyyy") + "' and '" +
                                            Convert.ToDateTime(toDate).ToString("MM/dd/yyyy") + "' and";
                }
                else if (dateCheckedOn == "Initiation Date")
                {
                    sqlWhere = sqlWhere + " REQUEST.REQ_DATE between '" +
                                            Convert.ToDateTime(frmDate).ToString("MM/dd/yyyy") + "' and '" +
                                            Convert.ToDateTime(toDate).ToString("MM/dd/yyyy") + "' and";
                }
                else if (dateCheckedOn == "Closure Date")
                {
                    sqlWhere = sqlWhere + " REQUEST.REQ_CLOSURE between  '" +
                                            Convert.ToDateTime(frmDate).ToString("MM/dd/yyyy") + "' and '" +
                                            Convert.ToDateTime(toDate).ToString("MM/dd/yyyy") + "' and";
                }
            }


            // With no filters the clause is still "where " with length 6; removing the first 5
            // characters leaves a single space, so no WHERE is emitted. Otherwise the trailing and
            // is cut, e.g. "where  DEPT.DPT_ID='D1' and" becomes "where  DEPT.DPT_ID='D1' ".
            if (sqlWhere.Length == 6)
                sqlWhere = sqlWhere.Remove(0, sqlWhere.Length - 1);
            else if (sqlWhere.Substring(sqlWhere.Length - 3) == "and")
                sqlWhere = sqlWhere.Remove(sqlWhere.Length - 3);

            // The ORDER BY is appended after the WHERE text, so the clause is complete before the
            // SELECT is assembled around it.
            sqlWhere += " order by REQUEST.REQ_ID ";

            StringBuilder sbSQL = new StringBuilder();

            sbSQL.Append(" SELECT  REQUEST.REQ_HCM_REF_NO,REQUEST.REQ_ID,REQUEST.LOC_ID,LOC.LOC_TITLE, JP.JD_ID, JP.JD_TITLE, DEPT.DPT_TITLE, REQUEST.REQ_EXP_JOINING, REQUEST.REQ_DATE, REQUEST.REQ_CLOSURE, ");
            sbSQL.Append(" REQUEST.REQ_STATUS, ");

            // DELAY_IN_DAYS is worked out in provider syntax: on Oracle as the truncated
            // expected-joining date minus today, and on SQL Server as DATEDIFF in days from
            // REQ_EXP_JOINING to GETDATE().
            if (objDB.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                sbSQL.Append(" TO_DATE(CAST(REQUEST.REQ_EXP_JOINING AS DATE),'DD-MM-RRRR')-TO_DATE(sysdate,'DD-MM-RRRR') AS DELAY_IN_DAYS, REQUEST.REQ_JOBS AS Total_Positions, ");
            }
            else if (objDB.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                sbSQL.Append("  DATEDIFF(d, REQUEST.REQ_EXP_JOINING, GETDATE()) AS DELAY_IN_DAYS, REQUEST.REQ_JOBS AS Total_Positions, ");
            }

            // CV_RECEIVED is returned as a constant empty string, so the column exists in the
            // result but holds no count.
            sbSQL.Append(" '' AS CV_RECEIVED, ");
            // SHORT_LISTED counts the request's candidates whose CND_APPLICATIONSTATE is 2 or 3.
            sbSQL.Append(" (SELECT     COUNT(CND_APPLICATIONSTATE) AS Expr1 FROM RECT_CANDIDATE CAND ");
            sbSQL.Append(" WHERE      (REQ_ID = REQUEST.REQ_ID) AND (CND_APPLICATIONSTATE = 3 or CND_APPLICATIONSTATE = 2)) AS SHORT_LISTED, ");
            // EVALUATED counts RECT_ASMNT_STATUS rows whose schedule belongs to any candidate of
            // this request, so a candidate assessed twice counts twice.
            sbSQL.Append(" (SELECT     COUNT(*) AS Expr1 FROM RECT_ASMNT_STATUS RAS WHERE (SCH_ID IN (SELECT SCH_ID FROM RECT_SCHEDULING SCH ");
            sbSQL.Append(" WHERE      (CND_ID IN (SELECT     CND_ID FROM RECT_CANDIDATE RECT_CANDIDATE_2 ");
            // CAND_SELECTED counts every job offer linked to this request, whatever its approval
            // or candidate action.
            sbSQL.Append(" WHERE      (REQ_ID = REQUEST.REQ_ID)))))) AS EVALUATED, (select COUNT(*) from RECT_JOBOFFER Inner Join RECT_REQUEST1 ");
            sbSQL.Append(" on RECT_JOBOFFER.REQ_ID=RECT_REQUEST1.REQ_ID and RECT_REQUEST1.REQ_ID=REQUEST.REQ_ID) AS CAND_SELECTED, ");

            // OFFER_PLACED counts offers with approval action Y and OFFER_ACCEPTED counts offers
            // with candidate action A, using NVL on Oracle and ISNULL on SQL Server.
            if (objDB.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                sbSQL.Append(" (SELECT     NVL(COUNT(REQ_ID), 0) AS Expr1 FROM RECT_JOBOFFER JOFFR ");
                sbSQL.Append(" WHERE (REQ_ID = REQUEST.REQ_ID) AND (JFR_APPR_ACTION = 'Y') GROUP BY REQ_ID) AS OFFER_PLACED, ");
                sbSQL.Append(" (SELECT     NVL(COUNT(REQ_ID), 0) AS Expr1 FROM RECT_JOBOFFER JOFFR ");
                sbSQL.Append(" WHERE      (REQ_ID = REQUEST.REQ_ID) AND (JFR_CAND_ACTION = 'A') GROUP BY REQ_ID) AS OFFER_ACCEPTED ");
            }
            else if (objDB.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                sbSQL.Append(" (SELECT     ISNULL(COUNT(REQ_ID), 0) AS Expr1 FROM RECT_JOBOFFER JOFFR ");
                sbSQL.Append(" WHERE (REQ_ID = REQUEST.REQ_ID) AND (JFR_APPR_ACTION = 'Y') GROUP BY REQ_ID) AS OFFER_PLACED, ");
                sbSQL.Append(" (SELECT     ISNULL(COUNT(REQ_ID), 0) AS Expr1 FROM RECT_JOBOFFER JOFFR ");
                sbSQL.Append(" WHERE      (REQ_ID = REQUEST.REQ_ID) AND (JFR_CAND_ACTION = 'A') GROUP BY REQ_ID) AS OFFER_ACCEPTED ");
            }

            // Left joins keep requests whose job description, department or location is missing;
            // the titles for those rows come back null.
            sbSQL.Append(" FROM RECT_REQUEST1 REQUEST LEFT OUTER JOIN ");
            sbSQL.Append(" JPFL_JD JP ON JP.JD_ID = REQUEST.JD_ID LEFT OUTER JOIN ");
            sbSQL.Append(" SETUP_DEPARTMENT DEPT ON DEPT.DPT_ID = REQUEST.DPT_ID LEFT OUTER JOIN ");
            sbSQL.Append(" SETUP_LOCATION LOC on LOC.LOC_ID=REQUEST.LOC_ID ");
            sbSQL.Append(sqlWhere);

            DataSet dsResult = null;

            dsResult = objDB.ExecuteDataSet(CommandType.Text, sbSQL.ToString());


            HRIS.CORE.IEnvelope objEnvelope = new HRIS.CORE.Envelope();
            objEnvelope.SetMaster(dsResult);

            return objEnvelope;

        }

        /// <summary>
        /// Builds a search on RECT_REQUEST1 from the filled-in fields of a RequestSchema: RequestID
        /// above 0, non-empty id strings, and RequestStatusID above -1 each add one equality
        /// condition joined with AND.
        /// </summary>
        public HRIS.CORE.IEnvelope SelectByCriteria(HRIS.CORE.IEnvelope _envelope)
        {
            RECRUITMENT.CORE.RequestSchema objRequest = (RECRUITMENT.CORE.RequestSchema)_envelope.GetMaster();

            StringBuilder objSearch = new StringBuilder();

            objSearch.Append("WHERE ");
            // A RequestID of 0 or below means no id filter.
            if (objRequest.RequestID > 0)
                objSearch.Append("RECT_REQUEST1.REQ_ID=" + objRequest.RequestID + " AND ");

            if (!string.IsNullOrEmpty(objRequest.EmployeeID))
                objSearch.Append("RECT_REQUEST1.EMT_ID='" + EscapeQuotes(objRequest.EmployeeID) + "' AND ");

            if (!string.IsNullOrEmpty(objRequest.LocationID))
                objSearch.Append("RECT_REQUEST1.LOC_ID='" + EscapeQuotes(objRequest.LocationID) + "' AND ");

            if (!string.IsNullOrEmpty(objRequest.DepartmentID))
                objSearch.Append("RECT_REQUEST1.DPT_ID='" + EscapeQuotes(objRequest.DepartmentID) + "' AND ");

            if (!string.IsNullOrEmpty(objRequest.SectionID))
                objSearch.Append("RECT_REQUEST1.SEC_ID='" + EscapeQuotes(objRequest.SectionID) + "' AND ");

            if (!string.IsNullOrEmpty(objRequest.JobID))
                objSearch.Append("RECT_REQUEST1.JD_ID='" + EscapeQuotes(objRequest.JobID) + "' AND ");

            // The test is > -1, so a status of 0 is treated as a real filter; callers pass -1 or
            // lower to leave status out.
            if (objRequest.RequestStatusID > (-1))
                objSearch.Append("RECT_REQUEST1.REQ_STATUS =" + objRequest.RequestStatusID + " AND ");

            // Each condition ends with " AND " (five characters); removing four characters
            // starting five from the end drops " AND" and keeps a trailing space, e.g. "WHERE
            // REQ_ID=5 AND " becomes "WHERE REQ_ID=5 ". With no conditions the builder holds just
            // "WHERE " and is emptied, so the query runs unfiltered.
            if (objSearch.Length > 6)
                objSearch = objSearch.Remove(objSearch.Length - 5, 4);
            else
                objSearch = objSearch.Remove(0, objSearch.Length);

            Database objDB = DatabaseFactory.CreateDatabase();

            // Inner joins to department, employee type, section and job description mean matching
            // requests whose lookups are missing are left out; results are newest REQ_DATE first.
            string strSQL = @"SELECT  RECT_REQUEST1.REQ_ID, RECT_REQUEST1.REQ_DATE, RECT_REQUEST1.JD_ID, RECT_REQUEST1.DPT_ID, RECT_REQUEST1.LOC_ID, RECT_REQUEST1.SEC_ID,RECT_REQUEST1.PRJ_ID, RECT_REQUEST1.EMT_ID,RECT_REQUEST1.REQ_JOBS, RECT_REQUEST1.REQ_EXP_JOINING, RECT_REQUEST1.REQ_EXP_SALARY_FROM, RECT_REQUEST1.REQ_EXP_SALARY_TO, RECT_REQUEST1.REQ_CLOSURE, RECT_REQUEST1.REQ_REMARKS,RECT_REQUEST1.REQ_STATUS, RECT_REQUEST1.REQ_ACTIVE,  SETUP_DEPARTMENT.DPT_TITLE, SETUP_EMPLOYEETYPE.EMT_TITLE,SETUP_EMPLOYEETYPE.EMT_CODE, SETUP_SECTION.SEC_TITLE, SETUP_SECTION.SEC_CODE,JPFL_JD.JD_CODE,JPFL_JD.JD_TITLE
                        FROM  RECT_REQUEST1 
                        INNER JOIN SETUP_DEPARTMENT ON  RECT_REQUEST1.DPT_ID = SETUP_DEPARTMENT.DPT_ID 
                        INNER JOIN SETUP_EMPLOYEETYPE ON  RECT_REQUEST1.EMT_ID = SETUP_EMPLOYEETYPE.EMT_ID 
                        INNER JOIN SETUP_SECTION ON RECT_REQUEST1.SEC_ID = SETUP_SECTION.SEC_ID  
                        INNER JOIN JPFL_JD ON RECT_REQUEST1.JD_ID = JPFL_JD.JD_ID " + objSearch.ToString() + " ORDER BY RECT_REQUEST1.REQ_DATE DESC";

            DataSet dsResult = objDB.ExecuteDataSet(CommandType.Text, strSQL);

            HRIS.CORE.IEnvelope objEnvelope = new HRIS.CORE.Envelope();
            objEnvelope.SetMaster(dsResult);

            return objEnvelope;

        }

        /// <summary>
        /// The envelope's master must be a StringBuilder holding a complete SQL condition. It is
        /// placed right after where and followed by AND, so it cannot be empty.
        /// </summary>
        public HRIS.CORE.IEnvelope SelectRequestByCriteria(HRIS.CORE.IEnvelope _envelope)
        {
            StringBuilder strCriteria = new StringBuilder();
            strCriteria = (StringBuilder)_envelope.GetMaster();

            Database objDB = DatabaseFactory.CreateDatabase();

            // Joining RECT_REQUEST2 and keeping only the row whose REQ_SEQUENCE equals the
            // request's maximum gives one row per request, carrying the latest action-by and
            // submit-to values; requests with no history row are left out.
            string strSQL = @"SELECT  RECT_REQUEST1.REQ_ID, RECT_REQUEST1.REQ_DATE, RECT_REQUEST1.JD_ID, RECT_REQUEST1.DPT_ID, RECT_REQUEST1.LOC_ID, RECT_REQUEST1.SEC_ID,RECT_REQUEST1.PRJ_ID, RECT_REQUEST1.EMT_ID,RECT_REQUEST1.REQ_JOBS, RECT_REQUEST1.REQ_EXP_JOINING, RECT_REQUEST1.REQ_EXP_SALARY_FROM, RECT_REQUEST1.REQ_EXP_SALARY_TO, RECT_REQUEST1.REQ_CLOSURE, RECT_REQUEST1.REQ_REMARKS,RECT_REQUEST1.REQ_STATUS, RECT_REQUEST1.REQ_ACTIVE,  SETUP_DEPARTMENT.DPT_TITLE, SETUP_EMPLOYEETYPE.EMT_TITLE,SETUP_EMPLOYEETYPE.EMT_CODE, SETUP_SECTION.SEC_TITLE, SETUP_SECTION.SEC_CODE,JPFL_JD.JD_CODE,JPFL_JD.JD_TITLE,RECT_REQUEST2.REQ_ACTION_BY,RECT_REQUEST2.REQ_SUBMIT_TO
                        FROM  RECT_REQUEST1 
                        INNER JOIN SETUP_DEPARTMENT ON  RECT_REQUEST1.DPT_ID = SETUP_DEPARTMENT.DPT_ID 
                        INNER JOIN SETUP_EMPLOYEETYPE ON  RECT_REQUEST1.EMT_ID = SETUP_EMPLOYEETYPE.EMT_ID 
                        INNER JOIN SETUP_SECTION ON RECT_REQUEST1.SEC_ID = SETUP_SECTION.SEC_ID 
                        INNER JOIN RECT_REQUEST2 ON RECT_REQUEST1.REQ_ID=RECT_REQUEST2.REQ_ID 
                        INNER JOIN JPFL_JD ON RECT_REQUEST1.JD_ID = JPFL_JD.JD_ID where " + strCriteria +
                        @" AND 
                        RECT_REQUEST2.REQ_SEQUENCE=(select MAX(max_seq.REQ_SEQUENCE) from RECT_REQUEST2 max_seq where max_seq.REQ_ID=RECT_REQUEST2.REQ_ID) ORDER BY RECT_REQUEST1.REQ_DATE DESC";

            DataSet dsResult = objDB.ExecuteDataSet(CommandType.Text, strSQL);
            HRIS.CORE.IEnvelope objEnvelope = new HRIS.CORE.Envelope();
            objEnvelope.SetMaster(dsResult);

            return objEnvelope;



        }
        /// <summary>
        /// Returns per-request dashboard rows with counts of applicants, scheduled interviews,
        /// assessments, shortlisted (state 3), rejected (state 4), job offers and hires, where a
        /// hire is a job offer that has a contract.
        /// </summary>
        public HRIS.CORE.IEnvelope SelectAnalyticalRequestPanelByCriteria(HRIS.CORE.IEnvelope _envelope)
        {
            StringBuilder strCriteria = new StringBuilder();
            strCriteria = (StringBuilder)_envelope.GetMaster();

            Database objDB = DatabaseFactory.CreateDatabase();

            // The caller's criteria is inserted after where and is followed directly by " from
            // RECT_REQUEST2 max_seq where max_seq.REQ_ID= req2.REQ_ID)", so it must end with the
            // opening of a comparison subquery, such as a condition on req2.REQ_SEQUENCE followed
            // by = (select MAX(max_seq.REQ_SEQUENCE), for the statement to parse.
            string strSQL = @"SELECT req1.REQ_HIREDEMP,req1.REQ_ID,req1.REQ_CURRENTSTAGE,req1.WF_ID,req2.REQ_ACTION_BY, req1.REQ_DATE, req1.JD_ID, req1.DPT_ID, req1.LOC_ID, req1.SEC_ID, req1.PRJ_ID, req1.EMT_ID, req1.REQ_JOBS, req1.REQ_EXP_JOINING, req1.REQ_EXP_SALARY_FROM, req1.REQ_EXP_SALARY_TO, req1.REQ_CLOSURE, req1.REQ_REMARKS, req1.REQ_STATUS, req1.REQ_ACTIVE, dept.DPT_TITLE, empt.EMT_TITLE, empt.EMT_CODE, sec.SEC_TITLE, sec.SEC_CODE, jd.JD_CODE, jd.JD_TITLE, req2.REQ_ACTION_BY, req2.REQ_SUBMIT_TO, (Select COUNT(*) FROM RECT_CANDIDATE RC WHERE RC.REQ_ID = req1.REQ_ID) TotalApp , (Select COUNT(*) FROM RECT_CANDIDATE RC INNER JOIN RECT_SCHEDULING RS ON RC.CND_ID = RS.CND_ID WHERE RC.REQ_ID = req1.REQ_ID) TotalScheduling  , (Select COUNT(*) FROM RECT_CANDIDATE RC INNER JOIN RECT_SCHEDULING RS ON RC.CND_ID = RS.CND_ID INNER JOIN RECT_ASMNT_STATUS AC ON RS.SCH_ID = AC.SCH_ID WHERE RC.REQ_ID = req1.REQ_ID) TotalAssessment , (Select COUNT(*) FROM RECT_CANDIDATE RC WHERE RC.REQ_ID = req1.REQ_ID AND RC.CND_APPLICATIONSTATE = 3) TotalShortList , (Select COUNT(*) FROM RECT_CANDIDATE RC WHERE RC.REQ_ID = req1.REQ_ID AND RC.CND_APPLICATIONSTATE = 4) TotalRejected , (Select COUNT(*) FROM RECT_JOBOFFER JO WHERE JO.REQ_ID = req1.REQ_ID) TotalJobOffer , (Select COUNT(*) FROM RECT_JOBOFFER JO INNER JOIN RECT_CONTRACT CO ON JO.JFR_ID = CO.JFR_ID WHERE JO.REQ_ID = req1.REQ_ID) TotalHired FROM  RECT_REQUEST1 req1 INNER JOIN SETUP_DEPARTMENT dept ON req1.DPT_ID = dept.DPT_ID INNER JOIN SETUP_EMPLOYEETYPE empt ON  req1.EMT_ID = empt.EMT_ID INNER JOIN SETUP_SECTION sec ON req1.SEC_ID = sec.SEC_ID INNER JOIN RECT_REQUEST2 req2 ON req1.REQ_ID = req2.REQ_ID INNER JOIN JPFL_JD jd ON req1.JD_ID = jd.JD_ID where " + strCriteria +
                        @" from RECT_REQUEST2 max_seq where max_seq.REQ_ID= req2.REQ_ID) ORDER BY req1.REQ_DATE DESC ";

            DataSet dsResult = objDB.ExecuteDataSet(CommandType.Text, strSQL);
            HRIS.CORE.IEnvelope objEnvelope = new HRIS.CORE.Envelope();
            objEnvelope.SetMaster(dsResult);

            return objEnvelope;



        }
        /// <summary>
        /// A paged form of the dashboard query above, taking the criteria as a string with the same
        /// requirement that it ends with an open subquery; each page holds two requests.
        /// </summary>
        public HRIS.CORE.IEnvelope SelectAnalyticalRequestPanelByCri(string _Cri, int PageaNo)
        {
            int noOfRocords = 0;
            int pageCalc = 0;
            // pageCalc is the number of requests to skip and noOfRocords is how many to take
            // before skipping, with a fixed page size of 2. Page 0 gives TOP 2 not in TOP 0; page
            // 3 gives pageCalc 6 and noOfRocords 8, so the requests ranked 7 and 8 by REQ_ID are
            // returned.
            if (PageaNo == 0)
                pageCalc = 0;
            else
                pageCalc = (PageaNo * 2);

            noOfRocords = pageCalc + 2;

            Database objDB = DatabaseFactory.CreateDatabase();

            // The criteria text is repeated three times: for the displayed rows, for the TOP
            // noOfRocords id list and for the TOP pageCalc id list to exclude. Paging uses
            // ascending REQ_ID, while the page's rows are then shown by REQ_DATE descending. TOP
            // is SQL Server syntax, and there is no Oracle branch here.
            string strSQL = @"select  req1.REQ_ID,req1.WF_ID, req1.REQ_DATE, req1.JD_ID, req1.DPT_ID, req1.LOC_ID, 
                            req1.SEC_ID, req1.PRJ_ID, req1.EMT_ID, req1.REQ_JOBS, req1.REQ_EXP_JOINING, 
                            req1.REQ_EXP_SALARY_FROM, req1.REQ_EXP_SALARY_TO, req1.REQ_CLOSURE, 
                            req1.REQ_REMARKS, req1.REQ_STATUS, req1.REQ_ACTIVE, dept.DPT_TITLE, 
                            empt.EMT_TITLE, empt.EMT_CODE, sec.SEC_TITLE, sec.SEC_CODE, jd.JD_CODE, 
                            jd.JD_TITLE, req2.REQ_ACTION_BY, req2.REQ_SUBMIT_TO, 
                            (Select COUNT(*) FROM RECT_CANDIDATE RC WHERE RC.REQ_ID = req1.REQ_ID) TotalApp , 
                            (Select COUNT(*) FROM RECT_CANDIDATE RC INNER JOIN RECT_SCHEDULING RS ON RC.CND_ID = RS.CND_ID WHERE RC.REQ_ID = req1.REQ_ID) TotalScheduling  , 
                            (Select COUNT(*) FROM RECT_CANDIDATE RC INNER JOIN RECT_SCHEDULING RS ON RC.CND_ID = RS.CND_ID INNER JOIN RECT_ASMNT_STATUS AC ON RS.SCH_ID = AC.SCH_ID 
                            WHERE RC.REQ_ID = req1.REQ_ID) TotalAssessment , 
                            (Select COUNT(*) FROM RECT_CANDIDATE RC WHERE RC.REQ_ID = req1.REQ_ID AND RC.CND_APPLICATIONSTATE = 3) TotalShortList , 
                            (Select COUNT(*) FROM RECT_CANDIDATE RC WHERE RC.REQ_ID = req1.REQ_ID AND RC.CND_APPLICATIONSTATE = 4) TotalRejected , 
                            (Select COUNT(*) FROM RECT_JOBOFFER JO WHERE JO.REQ_ID = req1.REQ_ID) TotalJobOffer , 
                            (Select COUNT(*) FROM RECT_JOBOFFER JO INNER JOIN RECT_CONTRACT CO ON JO.JFR_ID = CO.JFR_ID 
                            WHERE JO.REQ_ID = req1.REQ_ID) TotalHired 
                            FROM  RECT_REQUEST1 req1 
                            INNER JOIN SETUP_DEPARTMENT dept ON req1.DPT_ID = dept.DPT_ID 
                            INNER JOIN SETUP_EMPLOYEETYPE empt ON  req1.EMT_ID = empt.EMT_ID 
                            INNER JOIN SETUP_SECTION sec ON req1.SEC_ID = sec.SEC_ID 
                            INNER JOIN RECT_REQUEST2 req2 ON req1.REQ_ID = req2.REQ_ID 
                            INNER JOIN JPFL_JD jd ON req1.JD_ID = jd.JD_ID 
                            where " + _Cri +
                        @" from RECT_REQUEST2 max_seq 
                            where max_seq.REQ_ID= req2.REQ_ID)  
                             and req1.REQ_ID in (select TOP " + noOfRocords + @" req1.REQ_ID FROM  RECT_REQUEST1 req1 
                            INNER JOIN SETUP_DEPARTMENT dept ON req1.DPT_ID = dept.DPT_ID 
                            INNER JOIN SETUP_EMPLOYEETYPE empt ON  req1.EMT_ID = empt.EMT_ID 
                            INNER JOIN SETUP_SECTION sec ON req1.SEC_ID = sec.SEC_ID 
                            INNER JOIN RECT_REQUEST2 req2 ON req1.REQ_ID = req2.REQ_ID 
                            INNER JOIN JPFL_JD jd ON req1.JD_ID = jd.JD_ID 
                            where " + _Cri + @"  from RECT_REQUEST2 max_seq 
                            where max_seq.REQ_ID= req2.REQ_ID) order by REQ_ID) 
					                              and req1.REQ_ID not in (select TOP " + pageCalc + @" req1.REQ_ID FROM  RECT_REQUEST1 req1 
                            INNER JOIN SETUP_DEPARTMENT dept ON req1.DPT_ID = dept.DPT_ID 
                            INNER JOIN SETUP_EMPLOYEETYPE empt ON  req1.EMT_ID = empt.EMT_ID 
                            INNER JOIN SETUP_SECTION sec ON req1.SEC_ID = sec.SEC_ID 
                            INNER JOIN RECT_REQUEST2 req2 ON req1.REQ_ID = req2.REQ_ID 
                            INNER JOIN JPFL_JD jd ON req1.JD_ID = jd.JD_ID 
                            where " + _Cri + @"  from RECT_REQUEST2 max_seq 
                            where max_seq.REQ_ID= req2.REQ_ID) order by REQ_ID)
					                              ORDER BY req1.REQ_DATE DESC";
            DataSet dsResult = objDB.ExecuteDataSet(CommandType.Text, strSQL);
            HRIS.CORE.IEnvelope objEnvelope = new HRIS.CORE.Envelope();
            objEnvelope.SetMaster(dsResult);

            return objEnvelope;



        }
        /// <summary>
        /// Returns the highest REQ_ID in RECT_REQUEST1, or 0 when the table is empty.
        /// </summary>
        public int SelectMaxRequestNumber()
        {
            Database objDB = null;

            objDB = DatabaseFactory.CreateDatabase();
            string str = "SELECT MAX(REQ_ID) AS MAXREQUESTNUMBER FROM RECT_REQUEST1";

            object result = objDB.ExecuteScalar(CommandType.Text, str);

            // MAX over an empty table yields a single NULL, which ExecuteScalar returns as
            // DBNull.Value, so this check turns an empty table into 0.
            if (result != System.DBNull.Value)
                return Convert.ToInt32(result);
            else
                return 0;

        }
        /// <summary>
        /// Returns status-7 requests whose closure date is still ahead, with lookup titles, oldest
        /// REQ_DATE first and then by REQ_ID.
        /// </summary>
        public HRIS.CORE.IEnvelope SelectCurrentPublished()
        {
            string strSQL = string.Empty;

            Database objDB = null;

            objDB = DatabaseFactory.CreateDatabase();

            // On Oracle the closure date and today are both formatted as yyyy/MM/dd text and
            // compared as strings; this ordering works because the year comes first and every part
            // has a fixed width. The strict > leaves out requests that close today.
            if (objDB.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                strSQL = @"SELECT RECT_REQUEST1.REQ_ID, RECT_REQUEST1.REQ_HCM_REF_NO, RECT_REQUEST1.REQ_DATE, RECT_REQUEST1.JD_ID, RECT_REQUEST1.DPT_ID, RECT_REQUEST1.LOC_ID, RECT_REQUEST1.SEC_ID,RECT_REQUEST1.PRJ_ID, RECT_REQUEST1.EMT_ID,RECT_REQUEST1.REQ_JOBS, RECT_REQUEST1.REQ_EXP_JOINING, RECT_REQUEST1.REQ_EXP_SALARY_FROM, RECT_REQUEST1.REQ_EXP_SALARY_TO, RECT_REQUEST1.REQ_CLOSURE, RECT_REQUEST1.REQ_REMARKS,RECT_REQUEST1.REQ_STATUS, RECT_REQUEST1.REQ_ACTIVE,
                            SETUP_DEPARTMENT.DPT_TITLE, SETUP_EMPLOYEETYPE.EMT_TITLE,SETUP_EMPLOYEETYPE.EMT_CODE, SETUP_SECTION.SEC_TITLE, SETUP_SECTION.SEC_CODE,JPFL_JD.JD_CODE,JPFL_JD.JD_TITLE
                            FROM RECT_REQUEST1 INNER JOIN JPFL_JD ON RECT_REQUEST1.JD_ID = JPFL_JD.JD_ID INNER JOIN  SETUP_EMPLOYEETYPE ON RECT_REQUEST1.EMT_ID = SETUP_EMPLOYEETYPE.EMT_ID INNER JOIN SETUP_DEPARTMENT ON RECT_REQUEST1.DPT_ID =SETUP_DEPARTMENT.DPT_ID INNER JOIN SETUP_LOCATION ON RECT_REQUEST1.LOC_ID = SETUP_LOCATION.LOC_ID INNER JOIN SETUP_SECTION ON RECT_REQUEST1.SEC_ID = SETUP_SECTION.SEC_ID
                            WHERE RECT_REQUEST1.REQ_STATUS = 7 AND RECT_REQUEST1.REQ_STATUS <> 8 AND   to_char(RECT_REQUEST1.REQ_CLOSURE, 'yyyy/MM/dd') > '" + DateTime.Now.ToString("yyyy/MM/dd") + "' ORDER BY RECT_REQUEST1.REQ_DATE,RECT_REQUEST1.REQ_ID ASC ";
            }
            else if (objDB.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                // On SQL Server the closure date is compared with today's date passed as an
                // MM/dd/yyyy string using >=, so requests closing today are included in this
                // branch.
                strSQL = @"SELECT RECT_REQUEST1.REQ_ID, RECT_REQUEST1.REQ_HCM_REF_NO, RECT_REQUEST1.REQ_DATE, RECT_REQUEST1.JD_ID, RECT_REQUEST1.DPT_ID, RECT_REQUEST1.LOC_ID, RECT_REQUEST1.SEC_ID,RECT_REQUEST1.PRJ_ID, RECT_REQUEST1.EMT_ID,RECT_REQUEST1.REQ_JOBS, RECT_REQUEST1.REQ_EXP_JOINING, RECT_REQUEST1.REQ_EXP_SALARY_FROM, RECT_REQUEST1.REQ_EXP_SALARY_TO, RECT_REQUEST1.REQ_CLOSURE, RECT_REQUEST1.REQ_REMARKS,RECT_REQUEST1.REQ_STATUS, RECT_REQUEST1.REQ_ACTIVE,
                            SETUP_DEPARTMENT.DPT_TITLE, SETUP_EMPLOYEETYPE.EMT_TITLE,SETUP_EMPLOYEETYPE.EMT_CODE, SETUP_SECTION.SEC_TITLE, SETUP_SECTION.SEC_CODE,JPFL_JD.JD_CODE,JPFL_JD.JD_TITLE
                            FROM RECT_REQUEST1 INNER JOIN JPFL_JD ON RECT_REQUEST1.JD_ID = JPFL_JD.JD_ID INNER JOIN  SETUP_EMPLOYEETYPE ON RECT_REQUEST1.EMT_ID = SETUP_EMPLOYEETYPE.EMT_ID INNER JOIN SETUP_DEPARTMENT ON RECT_REQUEST1.DPT_ID =SETUP_DEPARTMENT.DPT_ID INNER JOIN SETUP_LOCATION ON RECT_REQUEST1.LOC_ID = SETUP_LOCATION.LOC_ID INNER JOIN SETUP_SECTION ON RECT_REQUEST1.SEC_ID = SETUP_SECTION.SEC_ID
                            WHERE RECT_REQUEST1.REQ_STATUS = 7 AND RECT_REQUEST1.REQ_STATUS <> 8 AND    RECT_REQUEST1.REQ_CLOSURE >= convert(varchar(10), '" + Convert.ToDateTime(DateTime.Now).ToString("MM/dd/yyyy") + "' ,101) ORDER BY RECT_REQUEST1.REQ_DATE,RECT_REQUEST1.REQ_ID ASC ";
            }

            DataSet dsResult = null;

            dsResult = objDB.ExecuteDataSet(CommandType.Text, strSQL);

            HRIS.CORE.IEnvelope objEnvelope = new HRIS.CORE.Envelope();

            objEnvelope.SetMaster(dsResult);

            return objEnvelope;
        }
        /// <summary>
        /// Returns all status-7 requests with lookup titles, newest first, without the closure-date
        /// filter used by SelectCurrentPublished.
        /// </summary>
        public HRIS.CORE.IEnvelope SelectCurrentPublishedAndHasCandidate()
        {

            Database objDB = null;

            objDB = DatabaseFactory.CreateDatabase();

            string strSQL = @"SELECT RECT_REQUEST1.REQ_ID, RECT_REQUEST1.REQ_HCM_REF_NO, RECT_REQUEST1.REQ_DATE, RECT_REQUEST1.JD_ID, RECT_REQUEST1.DPT_ID, RECT_REQUEST1.LOC_ID, RECT_REQUEST1.SEC_ID,RECT_REQUEST1.PRJ_ID, RECT_REQUEST1.EMT_ID,RECT_REQUEST1.REQ_JOBS, RECT_REQUEST1.REQ_EXP_JOINING, RECT_REQUEST1.REQ_EXP_SALARY_FROM, RECT_REQUEST1.REQ_EXP_SALARY_TO, RECT_REQUEST1.REQ_CLOSURE, RECT_REQUEST1.REQ_REMARKS,RECT_REQUEST1.REQ_STATUS, RECT_REQUEST1.REQ_ACTIVE,
                            SETUP_DEPARTMENT.DPT_TITLE, SETUP_EMPLOYEETYPE.EMT_TITLE,SETUP_EMPLOYEETYPE.EMT_CODE, SETUP_SECTION.SEC_TITLE, SETUP_SECTION.SEC_CODE,JPFL_JD.JD_CODE,JPFL_JD.JD_TITLE
                            FROM RECT_REQUEST1 INNER JOIN JPFL_JD ON RECT_REQUEST1.JD_ID = JPFL_JD.JD_ID INNER JOIN  SETUP_EMPLOYEETYPE ON RECT_REQUEST1.EMT_ID = SETUP_EMPLOYEETYPE.EMT_ID INNER JOIN SETUP_DEPARTMENT ON RECT_REQUEST1.DPT_ID =SETUP_DEPARTMENT.DPT_ID INNER JOIN SETUP_LOCATION ON RECT_REQUEST1.LOC_ID = SETUP_LOCATION.LOC_ID INNER JOIN SETUP_SECTION ON RECT_REQUEST1.SEC_ID = SETUP_SECTION.SEC_ID
                            WHERE RECT_REQUEST1.REQ_STATUS = 7 AND RECT_REQUEST1.REQ_STATUS <> 8 ORDER BY RECT_REQUEST1.REQ_DATE DESC";
            DataSet dsResult = objDB.ExecuteDataSet(CommandType.Text, strSQL);

            HRIS.CORE.IEnvelope objEnvelope = new HRIS.CORE.Envelope();
            objEnvelope.SetMaster(dsResult);

            return objEnvelope;

        }
        /// <summary>
        /// Returns requests whose status is 7 or 8, with lookup titles, newest first; there is no
        /// date condition, and the inner joins leave out requests with missing lookups.
        /// </summary>
        public HRIS.CORE.IEnvelope SelectCurrentPublishedandClosed()
        {

            Database objDB = null;

            objDB = DatabaseFactory.CreateDatabase();

            string strSQL = @" SELECT RECT_REQUEST1.REQ_ID, RECT_REQUEST1.REQ_HCM_REF_NO, RECT_REQUEST1.REQ_DATE, RECT_REQUEST1.JD_ID, RECT_REQUEST1.DPT_ID, RECT_REQUEST1.LOC_ID, RECT_REQUEST1.SEC_ID,RECT_REQUEST1.PRJ_ID, RECT_REQUEST1.EMT_ID,RECT_REQUEST1.REQ_JOBS, RECT_REQUEST1.REQ_EXP_JOINING, RECT_REQUEST1.REQ_EXP_SALARY_FROM, RECT_REQUEST1.REQ_EXP_SALARY_TO, RECT_REQUEST1.REQ_CLOSURE, RECT_REQUEST1.REQ_REMARKS,RECT_REQUEST1.REQ_STATUS, RECT_REQUEST1.REQ_ACTIVE,  SETUP_DEPARTMENT.DPT_TITLE, SETUP_EMPLOYEETYPE.EMT_TITLE,SETUP_EMPLOYEETYPE.EMT_CODE, SETUP_SECTION.SEC_TITLE, SETUP_SECTION.SEC_CODE,JPFL_JD.JD_CODE,JPFL_JD.JD_TITLE  FROM RECT_REQUEST1 INNER JOIN JPFL_JD ON RECT_REQUEST1.JD_ID = JPFL_JD.JD_ID INNER JOIN  SETUP_EMPLOYEETYPE ON RECT_REQUEST1.EMT_ID = SETUP_EMPLOYEETYPE.EMT_ID INNER JOIN SETUP_DEPARTMENT ON RECT_REQUEST1.DPT_ID =SETUP_DEPARTMENT.DPT_ID INNER JOIN SETUP_LOCATION ON RECT_REQUEST1.LOC_ID = SETUP_LOCATION.LOC_ID INNER JOIN SETUP_SECTION ON RECT_REQUEST1.SEC_ID = SETUP_SECTION.SEC_ID  WHERE RECT_REQUEST1.REQ_STATUS = 7 OR RECT_REQUEST1.REQ_STATUS = 8 ORDER BY RECT_REQUEST1.REQ_DATE DESC";
            DataSet dsResult = objDB.ExecuteDataSet(CommandType.Text, strSQL);

            HRIS.CORE.IEnvelope objEnvelope = new HRIS.CORE.Envelope();
            objEnvelope.SetMaster(dsResult);

            return objEnvelope;

        }
        /// <summary>
        /// Gathers the job description and request fields for one request, with gender, location,
        /// employee type, city and country titles. The master must be a string id, and the left
        /// joins let rows with missing lookups come back with null titles.
        /// </summary>
        public HRIS.CORE.IEnvelope GetRequestForWJ(HRIS.CORE.IEnvelope _envelope)
        {
            string _reqId = (string)_envelope.GetMaster();
            Database objDB = null;

            objDB = DatabaseFactory.CreateDatabase();

            string str = @" SELECT JD.JD_ID,JD.JD_REMARKS,JD.JD_TITLE, REQ1.REQ_DATE, REQ1.REQ_CLOSURE, JD.JD_EFFECTIVEDATE, JD.JD_STATUS, GEN.GEN_TITLE JD_GENDER,
                            REQ1.REQ_ID, REQ1.REQ_JOBS, REQ1.REQ_REMARKS, JD.JD_MINAGE, JD.JD_MAXAGE,
                            REQ1.REQ_EXP_SALARY_FROM, REQ1.REQ_EXP_SALARY_TO, REQ1.REQ_POSTTOWJ,REQ1.REQ_HCM_REF_NO,emt.EMT_TITLE,loc.LOC_TITLE,CTY.CTY_TITLE,CON.CON_TITLE
                            FROM JPFL_JD JD JOIN RECT_REQUEST1 REQ1
                            ON JD.JD_ID = REQ1.JD_ID
                            LEFT OUTER JOIN SYS_SETUP_GENDER GEN
                            ON JD.JD_GENDER = GEN.GEN_ID LEFT OUTER JOIN SYS_SETUP_MARITALSTATUS MAR
                            ON JD.JD_MARITALSTATUS= MAR.MAT_ID
                            LEFT OUTER JOIN SETUP_LOCATION loc ON REQ1.LOC_ID = loc.LOC_ID 
                            LEFT OUTER JOIN SETUP_EMPLOYEETYPE emt ON REQ1.EMT_ID= emt.EMT_ID
                            LEFT OUTER JOIN SETUP_CITY CTY ON REQ1.CTY_ID = CTY.CTY_ID 
                            LEFT OUTER JOIN SETUP_COUNTRY  CON ON REQ1.CON_ID= CON.CON_ID
                            WHERE REQ1.REQ_ID = '" + EscapeQuotes(_reqId) + "'";

            DataSet dsResult = objDB.ExecuteDataSet(CommandType.Text, str);

            HRIS.CORE.IEnvelope objEnvelope = new HRIS.CORE.Envelope();
            objEnvelope.SetMaster(dsResult);

            return objEnvelope;

        }
        /// <summary>
        /// Changes only the post flag and REQ_POSTED_URL of one request and returns the affected
        /// count. A null PostedURL is written as an empty string because EscapeQuotes returns null
        /// and concatenation turns it into nothing.
        /// </summary>
        public int UpdatePostToWJStatus(HRIS.CORE.IEnvelope _envelope)
        {
            RECRUITMENT.CORE.RequestSchema iRequest = (RECRUITMENT.CORE.RequestSchema)_envelope.GetMaster();

            string strSQL = "UPDATE RECT_REQUEST1 SET ";

            if (iRequest.PostToWJ)
                strSQL += " REQ_POSTTOWJ = 1,";
            else
                strSQL += " REQ_POSTTOWJ = 0,";



            strSQL += " REQ_POSTED_URL = '" + EscapeQuotes(iRequest.PostedURL) + "'";

            strSQL += " WHERE REQ_ID = '" + iRequest.RequestID + "'";

            Database objDB = null;

            objDB = DatabaseFactory.CreateDatabase();

            return objDB.ExecuteNonQuery(CommandType.Text, strSQL);
        }






        /// <summary>
        /// Looks up request ids by external reference number; nothing here enforces uniqueness, so
        /// the table may hold several ids or none.
        /// </summary>
        public HRIS.CORE.IEnvelope SelectRequestIDByRefNo(HRIS.CORE.IEnvelope _envelope)
        {
            string _reqRefNo = (string)_envelope.GetMaster();
            string strSql = "Select REQ_ID from RECT_REQUEST1 where REQ_HCM_REF_NO = '" + EscapeQuotes(_reqRefNo) + "'";

            Database objDb = DatabaseFactory.CreateDatabase();

            DataSet dsResult = objDb.ExecuteDataSet(CommandType.Text, strSql);

            HRIS.CORE.IEnvelope objEnv = new HRIS.CORE.Envelope();

            objEnv.SetMaster(dsResult);

            return objEnv;



        }
        /// <summary>
        /// Returns REQ_SUBMIT_TO values from every history row of the request whose REQ_ACTION is
        /// '1'; the master must be a boxed int.
        /// </summary>
        public HRIS.CORE.IEnvelope SelectSubmitToByReqID(HRIS.CORE.IEnvelope _envelope)
        {
            int _reqID = (int)_envelope.GetMaster();
            Database objDB = null;
            objDB = DatabaseFactory.CreateDatabase();

            DataSet dsResult = null;

            dsResult = objDB.ExecuteDataSet(CommandType.Text, "SELECT REQ_SUBMIT_TO FROM RECT_REQUEST2 WHERE REQ_ACTION='1' AND REQ_ID = " + _reqID.ToString());


            HRIS.CORE.IEnvelope objEnvelope = new HRIS.CORE.Envelope();
            objEnvelope.SetMaster(dsResult);

            return objEnvelope;
        }

        /// <summary>
        /// Returns the workflow id of a request as a string, or null when no request has that id.
        /// </summary>
        public string SelectWFByRequestID(int _requestID)
        {
            Database objDB = DatabaseFactory.CreateDatabase();

            object result = objDB.ExecuteScalar(CommandType.Text, "SELECT WF_ID FROM RECT_REQUEST1" +
                                                                                " WHERE REQ_ID = " + "'" + _requestID + "'" + " ");

            // ExecuteScalar returns null when no row matches; if the row exists but WF_ID is NULL
            // it returns DBNull, whose ToString is an empty string, so callers see "" rather than
            // null.
            if (result != null)
                return result.ToString();
            else
                return null;
        }

        /// <summary>
        /// Returns at most five status-7 requests with their job description and department,
        /// optionally limited to departments whose title contains the given text.
        /// </summary>
        public HRIS.CORE.IEnvelope SelectTopFiveByDepatment(string _deptTitle) 
        {
            Database objDb = DatabaseFactory.CreateDatabase();

            

            string strSql = string.Empty;

            // A non-empty title is matched with LIKE '%text%', so "Fin" matches any department
            // title containing Fin; null or empty skips the filter and orders by REQ_DATE and then
            // by number of jobs.
            if (!string.IsNullOrEmpty(_deptTitle))
            {
            strSql =    @"select top 5 j.JD_ID,JD_CODE,JD_TITLE,dept.DPT_ID,DPT_CODE,DPT_TITLE,JD_STATUS,
            req_jobs, REQ_STATUS,REQ_ACTIVE,REQ_DATE,REQ_CLOSURE FROM jpfl_JD j inner join SETUP_DEPARTMENT dept on j.DPT_ID = dept.DPT_ID 
            inner join RECT_REQUEST1 Req1 ON  j.JD_ID = Req1.JD_ID WHERE dept.DPT_TITLE like  '%" + EscapeQuotes(_deptTitle) + "%' and REQ_STATUS = 7 ORDER BY REQ_DATE DESC" ;
            }
            else
            {
            strSql = @"select top 5 j.JD_ID,JD_CODE,JD_TITLE,dept.DPT_ID,DPT_CODE,DPT_TITLE,JD_STATUS,
            req_jobs, REQ_STATUS,REQ_ACTIVE,REQ_DATE,REQ_CLOSURE FROM jpfl_JD j inner join SETUP_DEPARTMENT dept on j.DPT_ID = dept.DPT_ID 
            inner join RECT_REQUEST1 Req1 ON  j.JD_ID = Req1.JD_ID WHERE REQ_STATUS = 7 ORDER BY REQ_DATE desc, req_jobs DESC";
            }
            
             DataSet dsResult =objDb.ExecuteDataSet(CommandType.Text, strSql);
             // A null DataSet is passed through as a null envelope, so callers need to handle null
             // as well as an empty table.
             if (dsResult != null)
             {
                 HRIS.CORE.IEnvelope objEnv = new HRIS.CORE.Envelope();

                 objEnv.SetMaster(dsResult);

                 return objEnv;
             }
             else
                 return null;
        }

        /// <summary>
        /// Like SelectTopFiveByDepatment but without a row limit. A null or empty title returns
        /// null without querying, and the exact text All after trimming returns every status-7
        /// request.
        /// </summary>
        public HRIS.CORE.IEnvelope SelectByDepatment(string _deptTitle)
        {
            Database objDb = DatabaseFactory.CreateDatabase();



            string strSql = string.Empty;

            if (!string.IsNullOrEmpty(_deptTitle))
            {
                // Equals is case-sensitive, so "all" or "ALL" is not treated as the keyword and is
                // matched with LIKE instead.
                if (_deptTitle.Trim().Equals("All"))
                {
                    strSql = @"select j.JD_ID,JD_CODE,JD_TITLE,dept.DPT_ID,DPT_CODE,DPT_TITLE,JD_STATUS,
            req_jobs, REQ_STATUS,REQ_ACTIVE,REQ_DATE,REQ_CLOSURE FROM jpfl_JD j inner join SETUP_DEPARTMENT dept on j.DPT_ID = dept.DPT_ID 
            inner join RECT_REQUEST1 Req1 ON  j.JD_ID = Req1.JD_ID WHERE REQ_STATUS = 7 ORDER BY REQ_DATE DESC";
               }
                else
                {
                    strSql = @"select j.JD_ID,JD_CODE,JD_TITLE,dept.DPT_ID,DPT_CODE,DPT_TITLE,JD_STATUS,
            req_jobs, REQ_STATUS,REQ_ACTIVE,REQ_DATE,REQ_CLOSURE FROM jpfl_JD j inner join SETUP_DEPARTMENT dept on j.DPT_ID = dept.DPT_ID 
            inner join RECT_REQUEST1 Req1 ON  j.JD_ID = Req1.JD_ID WHERE dept.DPT_TITLE like  '%" + EscapeQuotes(_deptTitle) + "%' and REQ_STATUS = 7 ORDER BY REQ_DATE DESC";
                }
                DataSet dsResult = objDb.ExecuteDataSet(CommandType.Text, strSql);
                if (dsResult != null)
                {
                    HRIS.CORE.IEnvelope objEnv = new HRIS.CORE.Envelope();

                    objEnv.SetMaster(dsResult);

                    return objEnv;
                }
                else
                    return null;

            }
            else
                return null;
        }

        /// <summary>
        /// Pages status-7 requests for departments whose title contains the text, _recordsToFetch
        /// rows per page starting from page 0; a null or empty title returns null without querying.
        /// </summary>
        public HRIS.CORE.IEnvelope SelectByDepatmentWithPaging(string _deptTitle,int _pageNo,int _recordsToFetch) 
        {

            Database objDb = DatabaseFactory.CreateDatabase();



            string strSql = string.Empty;

            if (!string.IsNullOrEmpty(_deptTitle))
            {
                // Page 0 needs nothing skipped, so it is a plain TOP query ordered by REQ_DATE
                // only.
                if (_pageNo == 0)
                {
                    strSql = "select top " + _recordsToFetch + @" j.JD_ID,JD_CODE,JD_TITLE,dept.DPT_ID,DPT_CODE,DPT_TITLE,JD_STATUS,
            req_jobs, REQ_STATUS,REQ_ACTIVE,REQ_DATE,REQ_CLOSURE FROM jpfl_JD j inner join SETUP_DEPARTMENT dept on j.DPT_ID = dept.DPT_ID 
            inner join RECT_REQUEST1 Req1 ON  j.JD_ID = Req1.JD_ID WHERE dept.DPT_TITLE like  '%" + EscapeQuotes(_deptTitle) + "%' and REQ_STATUS = 7 ORDER BY REQ_DATE DESC";
                }
               else
                {
                    // _pageNo is reused to hold the number of rows to skip: page 2 with 10 rows
                    // per page skips 20 and returns the next 10. Rows are skipped by JD_ID, so a
                    // job description with several requests is left out of later pages once any of
                    // its requests appeared in the skipped set.
                    _pageNo = _recordsToFetch * _pageNo;

                    strSql = @"select top " + _recordsToFetch +@" j.JD_ID,JD_CODE,JD_TITLE,dept.DPT_ID,DPT_CODE,DPT_TITLE,JD_STATUS,
            req_jobs, REQ_STATUS,REQ_ACTIVE,REQ_DATE,REQ_CLOSURE FROM jpfl_JD j inner join SETUP_DEPARTMENT dept on j.DPT_ID = dept.DPT_ID 
            inner join RECT_REQUEST1 Req1 ON  j.JD_ID = Req1.JD_ID WHERE dept.DPT_TITLE like  '%" + EscapeQuotes(_deptTitle) + @"%' and REQ_STATUS = 7 and j.JD_ID NOT IN (
            SELECT TOP " +_pageNo+ @" J.JD_ID FROM jpfl_JD j inner join SETUP_DEPARTMENT dept on j.DPT_ID = dept.DPT_ID inner join RECT_REQUEST1 Req1 ON  
            j.JD_ID = Req1.JD_ID WHERE dept.DPT_TITLE like  '%" + EscapeQuotes(_deptTitle) + @"%' and REQ_STATUS = 7 ORDER BY REQ_DATE desc, req_jobs DESC) ORDER BY REQ_DATE desc, req_jobs DESC ";
                }
                
                DataSet dsResult = objDb.ExecuteDataSet(CommandType.Text, strSql);
                if (dsResult != null)
                {
                    HRIS.CORE.IEnvelope objEnv = new HRIS.CORE.Envelope();

                    objEnv.SetMaster(dsResult);

                    return objEnv;
                }
                else
                    return null;

            }
            else
                return null;
        }


        /// <summary>
        /// Sums REQ_JOBS over status-7 requests per department and returns the three departments
        /// with the largest totals; ties at the boundary are resolved by the database.
        /// </summary>
        public HRIS.CORE.IEnvelope SelectTopThreeDepatment()
        {
           
            Database objDb = DatabaseFactory.CreateDatabase();

            string strSql = @"SELECT TOP 3 R.DPT_ID,D.DPT_TITLE,SUM(REQ_JOBS) AS Req_jobs FROM RECT_REQUEST1 R INNER JOIN 
            SETUP_DEPARTMENT D ON R.DPT_ID = D.DPT_ID WHERE REQ_STATUS =7 GROUP BY DPT_TITLE,r.DPT_ID  ORDER BY  Req_jobs desc";

            DataSet res = objDb.ExecuteDataSet(CommandType.Text, strSql);

            if (res != null)
            {
                HRIS.CORE.IEnvelope objEnv = new HRIS.CORE.Envelope();

                objEnv.SetMaster(res);

                return objEnv;
            }
            else
                return null;

        }

        /// <summary>
        /// Returns the RECT_REQUEST2 row with REQ_SEQUENCE 1 for the request, which is the first
        /// entry of its history; the table is empty if no such row exists.
        /// </summary>
        public HRIS.CORE.IEnvelope SelectMinRequestRecord(int _reqId)
        {
            Database objDb = DatabaseFactory.CreateDatabase();

            DataSet dsResult = objDb.ExecuteDataSet(CommandType.Text, "SELECT * FROM RECT_REQUEST2 WHERE REQ_ID=" + _reqId +
                " AND " + "REQ_SEQUENCE=1");

            HRIS.CORE.IEnvelope objEnvelope = new HRIS.CORE.Envelope();
            objEnvelope.SetMaster(dsResult);

            return objEnvelope;
        }

        /// <summary>
        /// Lists each distinct user who acted on the request with that user's email. The user ids
        /// are compared in lower case, so differences in case between the two tables still match,
        /// and actors with no employee row are left out.
        /// </summary>
        public HRIS.CORE.IEnvelope SelectRequestHistoryById(int _reqId)
        {
            string strSQL = @"SELECT distinct REQ2.REQ_ACTION_BY,EMP.EMP_EMAIL FROM RECT_REQUEST2 REQ2
                            INNER JOIN SETUP_EMPLOYEE EMP ON LOWER(REQ2.REQ_ACTION_BY)=LOWER(EMP.USER_ID)
                            WHERE REQ_ID=" + _reqId;

            Database objDB = DatabaseFactory.CreateDatabase();

            DataSet dsResult = objDB.ExecuteDataSet(CommandType.Text, strSQL);
            HRIS.CORE.IEnvelope objEnvelope = new HRIS.CORE.Envelope();

            objEnvelope.SetMaster(dsResult);

            return objEnvelope;
        }

        /// <summary>
        /// This function retruns all open requests
        /// </summary>
        /// <returns></returns>
        public HRIS.CORE.IEnvelope SelectAllRequests() 
        {
            // Keeps only requests whose status is not 8 and that are active, joined with their
            // latest history row. The inner joins to SETUP_WF, JPFL_JD and SETUP_EMPLOYEE on the
            // latest actor's user id leave out requests whose workflow, job description or latest
            // actor has no matching row.
            string strSQL = @"SELECT REQ1.REQ_ID,REQ1.REQ_ACTIVE,REQ1.REQ_CLOSURE,REQ1.REQ_CURRENTSTAGE,REQ1.REQ_DATE,
                            REQ1.REQ_EXP_SALARY_FROM,REQ1.REQ_EXP_SALARY_TO,REQ1.REQ_STATUS,REQ1.WF_ID,
                            REQ2.REQ_ACTION,REQ2.REQ_ACTION_BY,EMP.EMP_CODE,EMP.EMP_ID,EMP.EMP_FIRSTNAME,EMP_LASTNAME,EMP.USER_ID,
                            JD.JD_ID,JD.JD_TITLE,JD.JD_CODE,WF.WF_TITLE,WF.WF_NOOFSTAGES
                            FROM RECT_REQUEST1 REQ1
                            INNER JOIN RECT_REQUEST2 REQ2 ON REQ1.REQ_ID=REQ2.REQ_ID
                            INNER JOIN SETUP_WF WF ON  REQ1.WF_ID=WF.WF_ID
                            INNER JOIN JPFL_JD JD ON REQ1.JD_ID=JD.JD_ID
                            INNER JOIN SETUP_EMPLOYEE EMP ON REQ2.REQ_ACTION_BY=EMP.USER_ID
                            WHERE NOT(REQ1.REQ_STATUS=8) AND REQ1.REQ_ACTIVE=1 AND 
                            REQ2.REQ_SEQUENCE=(select MAX(max_seq.REQ_SEQUENCE) 
                            from RECT_REQUEST2 max_seq where max_seq.REQ_ID=REQ2.REQ_ID)
                            ORDER BY REQ1.REQ_DATE DESC";

            Database objDB = DatabaseFactory.CreateDatabase();

            DataSet dsResult = objDB.ExecuteDataSet(CommandType.Text, strSQL);
            HRIS.CORE.IEnvelope objEnvelope = new HRIS.CORE.Envelope();

            objEnvelope.SetMaster(dsResult);

            return objEnvelope;

        }

        /// <summary>
        /// Same as SelectAllRequests with department columns and job count added, plus extra
        /// conditions from the caller.
        /// </summary>
        public HRIS.CORE.IEnvelope SeeAllRequests(string _cri)
        {
            // _cri is inserted right after REQ_ACTIVE=1 and before another AND, so it must be
            // empty or start with AND, e.g. " AND REQ1.DPT_ID='D1'".
            string strSQL = @"SELECT REQ1.REQ_ID,REQ1.REQ_ACTIVE,REQ1.REQ_CLOSURE,REQ1.REQ_CURRENTSTAGE,REQ1.REQ_DATE,
                            REQ1.REQ_EXP_SALARY_FROM,REQ1.REQ_EXP_SALARY_TO,REQ1.REQ_STATUS,REQ1.WF_ID,
                            REQ2.REQ_ACTION,REQ2.REQ_ACTION_BY,EMP.EMP_CODE,EMP.EMP_ID,EMP.EMP_FIRSTNAME,EMP_LASTNAME,EMP.USER_ID,
                            JD.JD_ID,JD.JD_TITLE,JD.JD_CODE,WF.WF_TITLE,WF.WF_NOOFSTAGES,dept.DPT_ID,DPT_CODE,DPT_TITLE,REQ1.REQ_JOBS
                            FROM RECT_REQUEST1 REQ1
                            INNER JOIN RECT_REQUEST2 REQ2 ON REQ1.REQ_ID=REQ2.REQ_ID
                            INNER JOIN SETUP_WF WF ON  REQ1.WF_ID=WF.WF_ID
                            INNER JOIN JPFL_JD JD ON REQ1.JD_ID=JD.JD_ID
                            INNER JOIN SETUP_EMPLOYEE EMP ON REQ2.REQ_ACTION_BY=EMP.USER_ID
                            INNER JOIN SETUP_DEPARTMENT dept on REQ1.DPT_ID = dept.DPT_ID 
                            WHERE NOT(REQ1.REQ_STATUS=8) AND REQ1.REQ_ACTIVE=1 " + _cri+ @"
                            AND REQ2.REQ_SEQUENCE=(select MAX(max_seq.REQ_SEQUENCE) 
                            from RECT_REQUEST2 max_seq where max_seq.REQ_ID=REQ2.REQ_ID)
                            ORDER BY REQ1.REQ_DATE DESC";

            Database objDB = DatabaseFactory.CreateDatabase();

            DataSet dsResult = objDB.ExecuteDataSet(CommandType.Text, strSQL);
            HRIS.CORE.IEnvelope objEnvelope = new HRIS.CORE.Envelope();

            objEnvelope.SetMaster(dsResult);

            return objEnvelope;

        }

        /// <summary>
        /// Returns every contract row recorded for the request, which is the set of hires for it.
        /// </summary>
        public HRIS.CORE.IEnvelope SelectHiredEmpByReqID(int _reqid)
        {
            string strSQL = @"SELECT * FROM RECT_CONTRACT WHERE REQ_ID=" + _reqid;

            Database objDB = DatabaseFactory.CreateDatabase();

            DataSet dsResult = objDB.ExecuteDataSet(CommandType.Text, strSQL);
            HRIS.CORE.IEnvelope objEnvelope = new HRIS.CORE.Envelope();

            objEnvelope.SetMaster(dsResult);

            return objEnvelope;
        }
        /// <summary>
        /// Sets only REQ_HIREDEMP for one request from HiredEmpTag, matching the numeric id, and
        /// returns the affected count.
        /// </summary>
        public int MarkHiredByReqId(HRIS.CORE.IEnvelope _envelope)
        {
            RECRUITMENT.CORE.RequestSchema iRequest = (RECRUITMENT.CORE.RequestSchema)_envelope.GetMaster();

            string strSQL = @"UPDATE RECT_REQUEST1 SET ";

           
                strSQL +=" REQ_HIREDEMP = " + iRequest.HiredEmpTag ;
            

            strSQL += " WHERE REQ_ID = " + iRequest.RequestID;

            Database objDB = null;

            objDB = DatabaseFactory.CreateDatabase();

            return objDB.ExecuteNonQuery(CommandType.Text, strSQL);
        }

        /// <summary>
        /// This function is used to get the data for requests published.
        /// </summary>
        /// <returns></returns>
        public HRIS.CORE.IEnvelope SelectPublishedRequest()
        {
            string strSQL = string.Empty;

            Database objDB = null;

            objDB = DatabaseFactory.CreateDatabase();

            // Both branches return status-7 requests, with posted URL and job description, whose
            // closure date is strictly after today, newest first; Oracle compares the date as
            // yyyy/MM/dd text and SQL Server as a date parsed from MM/dd/yyyy.
            if (objDB.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                strSQL = @"SELECT RECT_REQUEST1.REQ_POSTED_URL,RECT_REQUEST1.REQ_ID, RECT_REQUEST1.REQ_HCM_REF_NO, RECT_REQUEST1.REQ_DATE, 
                            RECT_REQUEST1.JD_ID, RECT_REQUEST1.DPT_ID, RECT_REQUEST1.LOC_ID, RECT_REQUEST1.SEC_ID,RECT_REQUEST1.PRJ_ID, 
                            RECT_REQUEST1.EMT_ID,RECT_REQUEST1.REQ_JOBS, RECT_REQUEST1.REQ_EXP_JOINING, RECT_REQUEST1.REQ_EXP_SALARY_FROM, 
                            RECT_REQUEST1.REQ_EXP_SALARY_TO, RECT_REQUEST1.REQ_CLOSURE, RECT_REQUEST1.REQ_REMARKS,RECT_REQUEST1.REQ_STATUS, 
                            RECT_REQUEST1.REQ_ACTIVE,JPFL_JD.JD_CODE,JPFL_JD.JD_TITLE FROM RECT_REQUEST1 
                            INNER JOIN JPFL_JD ON RECT_REQUEST1.JD_ID = JPFL_JD.JD_ID 
                            WHERE RECT_REQUEST1.REQ_STATUS = 7 AND   to_char(RECT_REQUEST1.REQ_CLOSURE, 'yyyy/MM/dd') > '" + DateTime.Now.ToString("yyyy/MM/dd") + "' ORDER BY RECT_REQUEST1.REQ_DATE DESC";
            }
            else if (objDB.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                strSQL = @"SELECT RECT_REQUEST1.REQ_POSTED_URL,RECT_REQUEST1.REQ_ID, RECT_REQUEST1.REQ_HCM_REF_NO, RECT_REQUEST1.REQ_DATE, 
                            RECT_REQUEST1.JD_ID, RECT_REQUEST1.DPT_ID, RECT_REQUEST1.LOC_ID, RECT_REQUEST1.SEC_ID,RECT_REQUEST1.PRJ_ID, 
                            RECT_REQUEST1.EMT_ID,RECT_REQUEST1.REQ_JOBS, RECT_REQUEST1.REQ_EXP_JOINING, RECT_REQUEST1.REQ_EXP_SALARY_FROM, 
                            RECT_REQUEST1.REQ_EXP_SALARY_TO, RECT_REQUEST1.REQ_CLOSURE, RECT_REQUEST1.REQ_REMARKS,RECT_REQUEST1.REQ_STATUS, 
                            RECT_REQUEST1.REQ_ACTIVE,JPFL_JD.JD_CODE,JPFL_JD.JD_TITLE FROM RECT_REQUEST1 
                            INNER JOIN JPFL_JD ON RECT_REQUEST1.JD_ID = JPFL_JD.JD_ID 
                            WHERE RECT_REQUEST1.REQ_STATUS = 7 AND RECT_REQUEST1.REQ_CLOSURE > convert(varchar(10), '" + Convert.ToDateTime(DateTime.Now).ToString("MM/dd/yyyy") + "' ,101) ORDER BY RECT_REQUEST1.REQ_DATE DESC";
            }

            DataSet dsResult = null;

            dsResult = objDB.ExecuteDataSet(CommandType.Text, strSQL);

            HRIS.CORE.IEnvelope objEnvelope = new HRIS.CORE.Envelope();

            objEnvelope.SetMaster(dsResult);

            return objEnvelope;
        }



        

        /// <summary>
        /// This function get the request with published and closed status.
        /// </summary>
        /// <param name="_no">how many records to fetch.</param>
        /// <returns></returns>
        public HRIS.CORE.IEnvelope SelectInitailPublishedandClosed(string _no)
        {
            Database objDB = null;

            objDB = DatabaseFactory.CreateDatabase();
            string strSQL = string.Empty;

            // _no is converted with Convert.ToInt32, so non-numeric text throws FormatException
            // and null becomes 0, giving no rows.
            if (objDB.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                // ROWNUM is applied outside the ordered subquery so that the limit takes the first
                // N by ascending REQ_ID; putting ROWNUM inside the same query as the ORDER BY
                // would cut rows before sorting.
                strSQL = @"SELECT * FROM (SELECT REQ.REQ_ID,req.REQ_HCM_REF_NO,JD.JD_TITLE
                            FROM RECT_REQUEST1 REQ
                            INNER JOIN JPFL_JD JD ON REQ.JD_ID = JD.JD_ID 
                            WHERE (REQ.REQ_STATUS = 7 OR REQ.REQ_STATUS = 8)
                            ORDER BY REQ.REQ_ID ASC) WHERE ROWNUM <=" + Convert.ToInt32(_no);
            }
            else if (objDB.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                // On SQL Server TOP and ORDER BY sit in the same query, since TOP is applied after
                // ordering; with only the status test in the WHERE, the missing parentheses around
                // the OR change nothing.
                strSQL = @"SELECT TOP " + Convert.ToInt32(_no) + @" REQ.REQ_ID,req.REQ_HCM_REF_NO,JD.JD_TITLE
                            FROM RECT_REQUEST1 REQ
                            INNER JOIN JPFL_JD JD ON REQ.JD_ID = JD.JD_ID 
                            WHERE REQ.REQ_STATUS = 7 OR REQ.REQ_STATUS = 8 
                            ORDER BY REQ.REQ_ID ASC";
            }

            DataSet dsResult = null;

            dsResult = objDB.ExecuteDataSet(CommandType.Text, strSQL);

            HRIS.CORE.IEnvelope objEnvelope = new HRIS.CORE.Envelope();

            objEnvelope.SetMaster(dsResult);

            return objEnvelope;
        }



        /// <summary>
        /// Mirror of SelectInitailPublishedandClosed with descending REQ_ID, so it returns the N
        /// highest-numbered requests with status 7 or 8; _no follows the same Convert.ToInt32
        /// rules.
        /// </summary>
        public HRIS.CORE.IEnvelope SelectRecentPublishedandClosed(string _no)
        {
            Database objDB = null;

            objDB = DatabaseFactory.CreateDatabase();
            string strSQL = string.Empty;

            if (objDB.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                // The outer ROWNUM filter again runs after the inner ORDER BY, here descending, so
                // the newest ids are the ones kept.
                strSQL = @"SELECT * FROM (SELECT REQ.REQ_ID,req.REQ_HCM_REF_NO,JD.JD_TITLE
                            FROM RECT_REQUEST1 REQ
                            INNER JOIN JPFL_JD JD ON REQ.JD_ID = JD.JD_ID 
                            WHERE (REQ.REQ_STATUS = 7 OR REQ.REQ_STATUS = 8)
                            ORDER BY REQ.REQ_ID DESC) WHERE ROWNUM <=" + Convert.ToInt32(_no);
               
            }
            else if (objDB.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                strSQL = @"SELECT TOP " + Convert.ToInt32(_no) + @" REQ.REQ_ID,req.REQ_HCM_REF_NO,JD.JD_TITLE
                            FROM RECT_REQUEST1 REQ
                            INNER JOIN JPFL_JD JD ON REQ.JD_ID = JD.JD_ID 
                            WHERE REQ.REQ_STATUS = 7 OR REQ.REQ_STATUS = 8 
                            ORDER BY REQ.REQ_ID DESC";
            }

            DataSet dsResult = null;

            dsResult = objDB.ExecuteDataSet(CommandType.Text, strSQL);

            HRIS.CORE.IEnvelope objEnvelope = new HRIS.CORE.Envelope();

            objEnvelope.SetMaster(dsResult);

            return objEnvelope;
        }
    }
}
