/*
 * Reads and writes employee enrollment rows in TND_EMPLOYEE_ENROLLMENT, and runs lookups over
 * courses, course calendars, cost of training and pending recommendations. Each method opens a
 * Database from DatabaseFactory, builds SQL text by concatenation and runs it. Writes return the
 * affected-row count; reads wrap the resulting DataSet as the master of a new Envelope. Text
 * values go through Escape, while numbers and flags are written unquoted. No state is kept between
 * calls, so the methods can be called in any order.
 */
using System;
using System.Linq;
using System.Text;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data;
using TORSADEX.HR.HRIS.TND.CORE;
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.TND.DATA
{
    /// <summary>
    /// Implements both the generic ICRUDOperations contract and IDBEmployeeEnrollment, so a caller
    /// holding it as ICRUDOperations has to cast it to reach the paging, cost and
    /// pending-recommendation queries.
    /// </summary>
    internal class EmployeeEnrollment : IDBEmployeeEnrollment, ICRUDOperations
    {
        /// <summary>
        /// Enrollments have no activation state here: Activate and Deactivate throw
        /// NotSupportedException on every call.
        /// </summary>
        public int Activate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }
        public int Deactivate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        public int Create(IEnvelope _envelope)
        {
            Database db = DatabaseFactory.CreateDatabase();

            // Incoming Objects
            EmployeeEnrollmentSchema data = (EmployeeEnrollmentSchema)_envelope.GetMaster();
            // The VALUES list is positional with no column list, so its order must match the
            // table's column order; the two NULL literals fill columns this insert does not take
            // from the schema.
            string queryString = "INSERT INTO TND_EMPLOYEE_ENROLLMENT VALUES (";
            queryString += " '" + Escape(data.EmployeeEnrollmentID) + "',";
            queryString += " '" + Escape(data.CourseID) + "',";
            queryString += " " + data.SequenceNo + ",";
            queryString += " '" + Escape(data.EmployeeID) + "',";
            queryString += " '" + Escape(data.DepartmentID) + "',";
            // EmployeeEnrollmentNo is quoted with its own Replace rather than Escape, so a null
            // number throws NullReferenceException, where Escape would have written an empty
            // string.
            queryString += " '" + data.EmployeeEnrollmentNo.Replace("'", "''") + "',";
            queryString += " NULL,";
            // The flag becomes 1 or 0, and the two scores are appended as their ToString text
            // without quotes.
            queryString += data.IsPresent ? "1," : "0,";
            queryString += data.CourseMaterialScore + ",";
            queryString += data.PersonalSkillScore + ",";
            // The company ID is taken from Utilities at call time, not from the schema.
            queryString += Utilities.GetCurrentCompanyID() + ",";
            queryString += "NULL,";
            queryString += "'" + Escape(data.TrainingRecommendationID) + "')";
            return db.ExecuteNonQuery(CommandType.Text, queryString);
        }

        /// <summary>
        /// Overwrites employee, department, number and presence, and clears EENR_EXPDATE; course,
        /// sequence and scores keep their stored values. The result is 0 when no row has the given
        /// EENR_ID.
        /// </summary>
        public int Update(IEnvelope _envelope)
        {
            EmployeeEnrollmentSchema data = (EmployeeEnrollmentSchema)_envelope.GetMaster();
            string queryString = "UPDATE TND_EMPLOYEE_ENROLLMENT SET ";
            queryString += " EMP_ID = '" + Escape(data.EmployeeID) + "',";
            queryString += " DPT_ID = '" + Escape(data.DepartmentID) + "',";
            queryString += " EENR_NO = '" + data.EmployeeEnrollmentNo.Replace("'", "''") + "',";
            queryString += " EENR_EXPDATE = NULL,";
            if (data.IsPresent) queryString += " EENR_ISPRESENT = 1";
            else queryString += " EENR_ISPRESENT = 0";
            queryString += " WHERE EENR_ID = '" + Escape(data.EmployeeEnrollmentID) + "'";
            Database db = DatabaseFactory.CreateDatabase();
            return db.ExecuteNonQuery(CommandType.Text, queryString);

        }

        /// <summary>
        /// Changes only the two score columns of one enrollment and leaves presence and identity
        /// fields untouched.
        /// </summary>
        public int UpdateHrFeedBackScores(IEnvelope _envelope)
        {
            EmployeeEnrollmentSchema data = (EmployeeEnrollmentSchema)_envelope.GetMaster();
            string queryString = "UPDATE TND_EMPLOYEE_ENROLLMENT SET ";
            queryString += " EENR_COURSEMATERIALSCORE = " + data.CourseMaterialScore + ",";
            queryString += " EENR_PERSONALSKILLSSCORE = " + data.PersonalSkillScore;
            queryString += " WHERE EENR_ID = '" + Escape(data.EmployeeEnrollmentID) + "'";
            Database db = DatabaseFactory.CreateDatabase();
            return db.ExecuteNonQuery(CommandType.Text, queryString);

        }

        public int Delete(IEnvelope _envelope)
        {
            EmployeeEnrollmentSchema data = (EmployeeEnrollmentSchema)_envelope.GetMaster();
            Database db = DatabaseFactory.CreateDatabase();
            return db.ExecuteNonQuery(CommandType.Text, "DELETE FROM TND_EMPLOYEE_ENROLLMENT WHERE EENR_ID = '" + Escape(data.EmployeeEnrollmentID) + "'");
        }

        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            // The envelope master must be the ID string itself, not a schema; a null master throws
            // at Id.ToString().
            string Id = (string)_envelope.GetMaster();
            Database db = DatabaseFactory.CreateDatabase();
            DataSet recordSet = db.ExecuteDataSet(CommandType.Text, "SELECT * FROM TND_EMPLOYEE_ENROLLMENT WHERE EENR_ID = '" + Escape(Id.ToString()) + "'");
            IEnvelope _envelop = new Envelope();
            _envelop.SetMaster(recordSet);
            return _envelop;
        }


        public IEnvelope SelectEnrollmentByEmpID(IEnvelope _envelope)
        {
            string Id = (string)_envelope.GetMaster();
            string queryString = "SELECT * FROM TND_EMPLOYEE_ENROLLMENT WHERE EMP_ID = '" + Escape(Id.ToString()) + "'";
            Database db = DatabaseFactory.CreateDatabase();
            DataSet recordSet = db.ExecuteDataSet(CommandType.Text, queryString);
            IEnvelope _envelop = new Envelope();
            _envelop.SetMaster(recordSet);

            return _envelop;
        }

        /// <summary>
        /// _status is not used, so every row is returned.
        /// </summary>
        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database db = DatabaseFactory.CreateDatabase();
            DataSet recordSet = db.ExecuteDataSet(CommandType.Text, "SELECT * FROM TND_EMPLOYEE_ENROLLMENT");
            IEnvelope _envelop = new Envelope();
            _envelop.SetMaster(recordSet);
            return _envelop;
        }

        public IEnvelope GetEmployeeEnrollmentInfoByID(IEnvelope _envelope)
        {
            // The master must be a boxed int, or the cast throws InvalidCastException; it is
            // matched against TCC_SEQ_NO, so every enrollment in that calendar sequence is
            // returned, not a single enrollment.
            int ID = (int)_envelope.GetMaster();


            Database db = DatabaseFactory.CreateDatabase();

            // Inner joins drop any enrollment whose course, calendar, employee or department row
            // is missing.
            string queryString = "SELECT  TEE.EENR_ID,TEE.EENR_ABSENTREASON,TEE.EMP_ID, SE.EMP_FIRSTNAME, TEE.DPT_ID, SD.DPT_TITLE, TEE.EENR_EXPDATE, TEE.EENR_ISPRESENT, TEE.EENR_NO, TEE.CRS_ID, SC.CRS_TITLE, TEE.TCC_SEQ_NO, TCC.TCC_COURSEFEE, TCC.TCC_OTHERCOST " +
                                "FROM SETUP_COURSE SC JOIN TND_EMPLOYEE_ENROLLMENT TEE " +
                                                            "ON SC.CRS_ID = TEE.CRS_ID" +
                                                            " JOIN TND_COURSECALENDER TCC ON TEE.TCC_SEQ_NO = TCC.TCC_SEQ_NO " +
                                                            "JOIN SETUP_EMPLOYEE SE ON TEE.EMP_ID = SE.EMP_ID " +
                                                            "JOIN SETUP_DEPARTMENT SD ON TEE.DPT_ID = SD.DPT_ID " +
                                "WHERE TEE.TCC_SEQ_NO = " + ID;


            DataSet recordSet = db.ExecuteDataSet(CommandType.Text, queryString);
            IEnvelope _envelop = new Envelope();
            _envelop.SetMaster(recordSet);

            return _envelop;





        }

        public IEnvelope GetEmpEnrollInfoByIDWithPaging(IEnvelope _envelope, int PageaNo)
        {
            int ID = (int)_envelope.GetMaster();
            Database db = DatabaseFactory.CreateDatabase();
            int FirstPage = 0;
            int LastPage = 0;
            // Pages are zero-based and hold six rows: FirstPage = PageaNo * 6 + 1 and LastPage =
            // FirstPage + 5, so page 0 gives rows 1 to 6 and page 2 gives rows 13 to 18. The
            // PageaNo == 0 branch gives the same 1 as the formula.
            if (PageaNo == 0)
            {
                FirstPage = 1;
            }
            else
            {
                FirstPage = (PageaNo * 6) + 1;
            }

            LastPage = FirstPage + 5;


            // ROW_NUMBER over EENR_ID descending numbers the filtered rows, and the outer query
            // keeps r from FirstPage to LastPage inclusive, so the result also carries the extra r
            // column.
            string queryString = "SELECT * FROM (SELECT  TEE.EENR_ID,TEE.EENR_ABSENTREASON,TEE.EMP_ID, SE.EMP_FIRSTNAME, TEE.DPT_ID, SD.DPT_TITLE, TEE.EENR_EXPDATE, TEE.EENR_ISPRESENT, TEE.EENR_NO, TEE.CRS_ID, SC.CRS_TITLE, TEE.TCC_SEQ_NO, TCC.TCC_COURSEFEE, TCC.TCC_OTHERCOST ,ROW_NUMBER() OVER (ORDER BY EENR_ID DESC)  r " +
                                  "FROM SETUP_COURSE SC JOIN TND_EMPLOYEE_ENROLLMENT TEE " +
                                                                              "ON SC.CRS_ID = TEE.CRS_ID" +
                                                                              " JOIN TND_COURSECALENDER TCC ON TEE.TCC_SEQ_NO = TCC.TCC_SEQ_NO " +
                                                                              "JOIN SETUP_EMPLOYEE SE ON TEE.EMP_ID = SE.EMP_ID " +
                                "JOIN SETUP_DEPARTMENT SD ON TEE.DPT_ID = SD.DPT_ID " +
                                "WHERE TEE.TCC_SEQ_NO = " + ID + ")LogWithRowNumbers WHERE  r >= " + FirstPage + " AND r <= " + LastPage + " ";

            DataSet recordSet = db.ExecuteDataSet(CommandType.Text, queryString);
            // Copy detaches the page from recordSet; a DataTable that already belongs to one
            // DataSet cannot be added to another, so adding the original table would throw.
            DataTable DataSetEmployeeEnrollment = recordSet.Tables[0].Copy();


            // The count uses the same joins and filter as the page query, so it gives the total
            // across all pages, not the size of this page.
            string queryCount = "select count(*) FROM  SETUP_COURSE SC JOIN TND_EMPLOYEE_ENROLLMENT TEE " +
                                                          "ON SC.CRS_ID = TEE.CRS_ID" +
                                                          " JOIN TND_COURSECALENDER TCC ON TEE.TCC_SEQ_NO = TCC.TCC_SEQ_NO " +
                                                          "JOIN SETUP_EMPLOYEE SE ON TEE.EMP_ID = SE.EMP_ID " +
                                "JOIN SETUP_DEPARTMENT SD ON TEE.DPT_ID = SD.DPT_ID " +
                                "WHERE TEE.TCC_SEQ_NO = " + ID + "";


            DataSet recordSetCount = db.ExecuteDataSet(CommandType.Text, queryCount);
            DataTable Count = recordSetCount.Tables[0].Copy();
            Count.TableName = "Count";


            // The returned DataSet holds the page as its first table and the single-value total in
            // a second table named Count.
            DataSet returnedRecordSet = new DataSet();
            returnedRecordSet.Tables.Add(DataSetEmployeeEnrollment);
            returnedRecordSet.Tables.Add(Count);

            IEnvelope _envelop = new Envelope();
            _envelop.SetMaster(returnedRecordSet);

            return _envelop;





        }


        public int UpdatePresentStatus(IEnvelope _envelope)
        {
            EmployeeEnrollmentSchema data = (EmployeeEnrollmentSchema)_envelope.GetMaster();
            string queryString = "UPDATE TND_EMPLOYEE_ENROLLMENT SET ";
            if (!data.IsPresent) queryString += " EENR_ISPRESENT = 1,";
            else queryString += " EENR_ISPRESENT = 0,";
            // The absent reason is written on every call, as an empty string when AbsentReason is
            // null, because Escape turns null into an empty string.
            queryString += " EENR_ABSENTREASON  = '" + Escape(data.AbsentReason) + "'";
            queryString += " WHERE EENR_ID = '" + Escape(data.EmployeeEnrollmentID) + "'";
            Database db = DatabaseFactory.CreateDatabase();
            return db.ExecuteNonQuery(CommandType.Text, queryString);

        }

        public IEnvelope GetEnrolledCourses()
        {
            Database db = DatabaseFactory.CreateDatabase();
            // GROUP BY collapses many enrollments into one row per enrolled course.
            string query = "SELECT Course.CRS_ID, Course.CRS_TITLE FROM TND_EMPLOYEE_ENROLLMENT EmpEnroll INNER JOIN SETUP_COURSE Course ON EmpEnroll.CRS_ID = Course.CRS_ID GROUP BY Course.CRS_ID, Course.CRS_TITLE";
            DataSet recordSet = db.ExecuteDataSet(CommandType.Text, query);
            IEnvelope _envelop = new Envelope();
            _envelop.SetMaster(recordSet);
            return _envelop;
        }

        public IEnvelope GetAllCostOfTrainingCourses()
        {
            Database db = DatabaseFactory.CreateDatabase();
            string query = "SELECT DISTINCT COFT.CRS_ID, SC.CRS_TITLE FROM SETUP_COURSE  SC INNER JOIN TND_COSTOFTRAINING  COFT ON SC.CRS_ID = COFT.CRS_ID";
            DataSet recordSet = db.ExecuteDataSet(CommandType.Text, query);
            IEnvelope _envelop = new Envelope();
            _envelop.SetMaster(recordSet);

            return _envelop;
        }


        public IEnvelope GetAllCostOfTrainingInstitute(IEnvelope _envelope)
        {
            string Id = (string)_envelope.GetMaster();
            Database db = DatabaseFactory.CreateDatabase();
            string strQueryForOracle = "SELECT distinct SI.IST_NAME, CONCAT(SI.IST_NAME, CONCAT(CONCAT(' (', TCC.TCC_SEQ_NO), ')')) AS INSTITUTE, TCC.IST_ID, SI.IST_NAME, TCC.TCC_SEQ_NO, TCC.CRS_ID FROM TND_COURSECALENDER TCC INNER JOIN TND_COSTOFTRAINING COFT ON TCC.TCC_SEQ_NO = COFT.TCC_SEQ_NO INNER JOIN SETUP_INSTITUTE SI ON TCC.IST_ID = SI.IST_ID WHERE TCC.CRS_ID = '" + Escape(Id) + "'";

            string strQueryForSql = "SELECT distinct SI.IST_NAME + ' (' + CAST(TCC.TCC_SEQ_NO AS VARCHAR(10)) + ')' AS INSTITUTE, TCC.IST_ID, SI.IST_NAME, TCC.TCC_SEQ_NO, TCC.CRS_ID FROM TND_COURSECALENDER AS TCC INNER JOIN TND_COSTOFTRAINING COFT ON TCC.TCC_SEQ_NO = COFT.TCC_SEQ_NO INNER JOIN SETUP_INSTITUTE SI ON TCC.IST_ID = SI.IST_ID WHERE TCC.CRS_ID = '" + Escape(Id) + "'";
            DataSet recordSet = new DataSet();
            // The provider's type name picks the SQL dialect: Oracle needs nested CONCAT, SQL
            // Server uses + with a CAST. Either way INSTITUTE is the institute name followed by
            // the sequence number in brackets, so name ABC with sequence 3 gives ABC (3). A
            // provider matching neither leaves recordSet as an empty DataSet with no tables.
            if (db.DbProviderFactory.ToString().Contains("OracleClient") == true)
            {
                recordSet = db.ExecuteDataSet(CommandType.Text, strQueryForOracle);
            }
            else if (db.DbProviderFactory.ToString().Contains("SqlClient") == true)
            {
                recordSet = db.ExecuteDataSet(CommandType.Text, strQueryForSql);
            }
            IEnvelope _envelop = new Envelope();
            _envelop.SetMaster(recordSet);

            return _envelop;
        }

        public IEnvelope SelectPendingEnrollment(IEnvelope _envelope)
        {
            StringBuilder AdditonalParameters = (StringBuilder)_envelope.GetMaster();
            string query;
            Database db = DatabaseFactory.CreateDatabase();
            // The master must be a StringBuilder of SQL conditions; a non-empty one is inserted
            // verbatim after WHERE and joined to the fixed filters with AND, while an empty one
            // leaves only the fixed filters.
            if (AdditonalParameters.Length != 0)
            {
                // The fixed filters keep recommendations that have no enrollment yet, take each
                // employee's department from the latest placement period, and keep employees whose
                // leave date is null, empty or DefaultNullDate.
                query = "SELECT RECOM.TR_ID,RECOM.TR_CODE,RECOM.EMP_ID, EMP.EMP_FIRSTNAME,RECOM.CRS_ID,CRS.CRS_TITLE,FUNC.FNA_ID,FUNC.FNA_TITLE,DPT.DPT_ID,DPT.DPT_TITLE FROM TND_EMP_RECOMMENDATION RECOM INNER JOIN SETUP_EMPLOYEE  EMP ON RECOM.EMP_ID=EMP.EMP_ID INNER JOIN SETUP_COURSE CRS ON RECOM.CRS_ID=CRS.CRS_ID INNER JOIN SETUP_FUNCTIONALAREA FUNC ON RECOM.FNA_ID=FUNC.FNA_ID INNER JOIN SETUP_EMPLOYEEPLACEMENT EMPPLACE ON EMP.EMP_ID=EMPPLACE.EMP_ID INNER JOIN SETUP_DEPARTMENT DPT ON EMPPLACE.PL_DEPARTMENT=DPT.DPT_ID  WHERE " + AdditonalParameters
                               + " AND RECOM.TR_ID  NOT IN ( SELECT ENROLL.TR_ID FROM TND_EMPLOYEE_ENROLLMENT  ENROLL Where	ENROLL.TR_ID=RECOM.TR_ID) AND  EMPPLACE.PL_PERIOD =  (SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC WHERE empPLAC.EMP_ID=EMPPLACE.EMP_ID)  AND (Emp.EMP_DATELEAVE IS NULL OR Emp.EMP_DATELEAVE='' OR Emp.EMP_DATELEAVE = "
                               + GlobalVariableClass.DefaultNullDate + ")";
            }
            else
            {
                query = "SELECT RECOM.TR_ID,RECOM.TR_CODE,RECOM.EMP_ID, EMP.EMP_FIRSTNAME,RECOM.CRS_ID,CRS.CRS_TITLE,FUNC.FNA_ID,FUNC.FNA_TITLE,DPT.DPT_ID,DPT.DPT_TITLE FROM TND_EMP_RECOMMENDATION RECOM INNER JOIN SETUP_EMPLOYEE  EMP ON RECOM.EMP_ID=EMP.EMP_ID INNER JOIN SETUP_COURSE CRS ON RECOM.CRS_ID=CRS.CRS_ID INNER JOIN SETUP_FUNCTIONALAREA FUNC ON RECOM.FNA_ID=FUNC.FNA_ID INNER JOIN SETUP_EMPLOYEEPLACEMENT EMPPLACE ON EMP.EMP_ID=EMPPLACE.EMP_ID INNER JOIN SETUP_DEPARTMENT DPT ON EMPPLACE.PL_DEPARTMENT=DPT.DPT_ID  WHERE "
                       + " RECOM.TR_ID  NOT IN ( SELECT ENROLL.TR_ID FROM TND_EMPLOYEE_ENROLLMENT  ENROLL Where	ENROLL.TR_ID=RECOM.TR_ID) AND  EMPPLACE.PL_PERIOD =  (SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC WHERE empPLAC.EMP_ID=EMPPLACE.EMP_ID)  AND (Emp.EMP_DATELEAVE IS NULL OR Emp.EMP_DATELEAVE='' OR Emp.EMP_DATELEAVE = " + GlobalVariableClass.DefaultNullDate + ")";

            }
            DataSet recordSet = new DataSet();
            recordSet = db.ExecuteDataSet(CommandType.Text, query);
            IEnvelope _envelop = new Envelope();
            _envelop.SetMaster(recordSet);
            return _envelop;
        }

        public IEnvelope CheckEnrollNOExistence(string EnrollNo, string CRSID, int SeqNo)
        {
            Database db = DatabaseFactory.CreateDatabase();
            // Returns the matching numbers rather than a flag; an empty table means no enrollment
            // of that course and calendar sequence uses EnrollNo.
            string query = "SELECT ENROLL.EENR_NO FROM TND_EMPLOYEE_ENROLLMENT ENROLL WHERE  ENROLL.EENR_NO='" + Escape(EnrollNo) + "'AND ENROLL.CRS_ID='" + Escape(CRSID) + "' AND ENROLL.TCC_SEQ_NO=" + SeqNo + " ";
            DataSet recordSet = db.ExecuteDataSet(CommandType.Text, query);
            IEnvelope _envelop = new Envelope();
            _envelop.SetMaster(recordSet);
            return _envelop;
        }

        public IEnvelope SelectAllRecommendatedCourse()
        {
            Database db = DatabaseFactory.CreateDatabase();
            string query = "SELECT DISTINCT RECOM.CRS_ID,CRS.CRS_TITLE FROM TND_EMP_RECOMMENDATION RECOM INNER JOIN SETUP_COURSE CRS ON RECOM.CRS_ID=CRS.CRS_ID";
            DataSet recordSet = db.ExecuteDataSet(CommandType.Text, query);
            IEnvelope _envelop = new Envelope();
            _envelop.SetMaster(recordSet);
            return _envelop;
        }

        /// <summary>
        /// Convert.ToString turns null into an empty string, and every single quote is doubled so
        /// it stays inside the SQL literal, so it's becomes it''s.
        /// </summary>
        private static string Escape(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }
    }
}
