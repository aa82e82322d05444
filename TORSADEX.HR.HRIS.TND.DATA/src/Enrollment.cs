/*
 * Reads and writes TND_ENROLLMENT, which links an employee to a course calendar entry (TCC_ID) and
 * holds the enrollment number, remarks, presence and feedback scores. It also runs queries and
 * reports that join enrollments to calendars, courses, institutes, employees and each employee's
 * latest placement. Writes build SQL text by concatenation and return the affected-row count;
 * reads wrap the DataSet as the master of a new Envelope. SelectEnrollmentByCalendarIdAndCri is
 * the one method that sends values as command parameters, and it also splices a caller's SQL
 * fragment into its query. No fields are kept, so each call stands alone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.TND.CORE;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace TORSADEX.HR.HRIS.TND.DATA
{
    /// <summary>
    /// Implements ICRUDOperations for the shared CRUD calls and IDBEnrollment for the calendar and
    /// report queries; Activate and Deactivate throw NotSupportedException on every call.
    /// </summary>
    class Enrollment : IDBEnrollment, ICRUDOperations
    {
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
            EnrollmentSchema enrolSchema = (EnrollmentSchema)_envelope.GetMaster();

            // The explicit column list fixes the mapping, so the values below must follow this
            // list's order rather than the table's.
            string strQuery = "INSERT INTO TND_ENROLLMENT(ENR_ID,EMP_ID,TCC_ID,RCOM_ID,RCOM_SEQ_NO,ENR_NO,ENR_REMARKS,ENR_ISPRESENT,ENR_ABSENT_REASON,ENR_MATERIAL_SCORE,ENR_PERSONALSKILLS_SCORE,CPY_ID) VALUES (";
            // ID strings are quoted but not escaped. The number, remarks and absent reason have
            // their quotes doubled, and all three must be non-null, or Replace throws
            // NullReferenceException.
            strQuery = strQuery + " '" + enrolSchema.EnrollmentID + "',";
            strQuery = strQuery + " '" + enrolSchema.EmployeeID + "',";
            strQuery = strQuery + " '" + enrolSchema.CalendarID + "',";
            // RecommendationID and its sequence number are written unquoted, so their text must
            // already be a valid SQL value.
            strQuery = strQuery + " " + enrolSchema.RecommendationID + ",";
            strQuery = strQuery + " " + enrolSchema.RecommendationSequenceNo + ",";
            strQuery = strQuery + " '" + enrolSchema.EnrollmentNo.Replace("'", "''") + "',";
            strQuery = strQuery + " '" + enrolSchema.Remarks.Replace("'", "''") + "',";
            // IsPresent and the two scores are appended as their ToString text without quotes.
            strQuery = strQuery + " " + enrolSchema.IsPresent + ",";
            strQuery = strQuery + " '" + enrolSchema.AbsentReason.Replace("'", "''") + "',";
            strQuery = strQuery + enrolSchema.CourseMaterialScore + ",";
            strQuery = strQuery + enrolSchema.PersonalSkillScore + ",";
            // CPY_ID is taken from Utilities at call time.
            strQuery = strQuery + Utilities.GetCurrentCompanyID() + ")";

            return db.ExecuteNonQuery(CommandType.Text, strQuery);
        }

        /// <summary>
        /// Rewrites employee, calendar, recommendation, number, remarks, absent reason and presence
        /// for one ENR_ID, and leaves RCOM_SEQ_NO, the scores and CPY_ID as stored. The number,
        /// remarks and absent reason must be non-null.
        /// </summary>
        public int Update(IEnvelope _envelope)
        {
            EnrollmentSchema enrolSchema = (EnrollmentSchema)_envelope.GetMaster();

            string strQuery = @"UPDATE TND_ENROLLMENT SET ";
            strQuery = strQuery + " EMP_ID = '" + enrolSchema.EmployeeID + "',";
            strQuery = strQuery + " TCC_ID = '" + enrolSchema.CalendarID + "',";
            strQuery = strQuery + " RCOM_ID = " + enrolSchema.RecommendationID + ",";
            strQuery = strQuery + " ENR_NO = '" + enrolSchema.EnrollmentNo.Replace("'", "''") + "',";
            strQuery = strQuery + " ENR_REMARKS = '" + enrolSchema.Remarks.Replace("'", "''") + "',";
            strQuery = strQuery + " ENR_ABSENT_REASON = '" + enrolSchema.AbsentReason.Replace("'", "''") + "',";
            strQuery = strQuery + " ENR_ISPRESENT = " + enrolSchema.IsPresent;
            strQuery = strQuery + " WHERE ENR_ID = '" + enrolSchema.EnrollmentID + "'";

            Database db = DatabaseFactory.CreateDatabase();
            return db.ExecuteNonQuery(CommandType.Text, strQuery);
        }

        /// <summary>
        /// Changes only the two score columns, so HR feedback can be saved without rewriting the
        /// rest of the enrollment.
        /// </summary>
        public int UpdateHrFeedBackScores(IEnvelope _envelope)
        {
            EnrollmentSchema enrolSchema = (EnrollmentSchema)_envelope.GetMaster();

            string strQuery = @"UPDATE TND_ENROLLMENT SET ";
            strQuery = strQuery + " ENR_MATERIAL_SCORE = " + enrolSchema.CourseMaterialScore + ",";
            strQuery = strQuery + " ENR_PERSONALSKILLS_SCORE = " + enrolSchema.PersonalSkillScore;
            strQuery = strQuery + " WHERE ENR_ID = '" + enrolSchema.EnrollmentID + "'";

            Database db = DatabaseFactory.CreateDatabase();
            return db.ExecuteNonQuery(CommandType.Text, strQuery);
        }

        /// <summary>
        /// Returns 0 when no row has that ENR_ID.
        /// </summary>
        public int Delete(IEnvelope _envelope)
        {
            EnrollmentSchema enrolSchema = (EnrollmentSchema)_envelope.GetMaster();
            Database db = DatabaseFactory.CreateDatabase();

            return db.ExecuteNonQuery(CommandType.Text, "DELETE FROM TND_ENROLLMENT WHERE ENR_ID = '" + enrolSchema.EnrollmentID + "'");
        }

        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            // The master is the ID string itself; a null master throws at ToString.
            string enrollID = (string)_envelope.GetMaster();
            Database db = DatabaseFactory.CreateDatabase();

            DataSet ds = db.ExecuteDataSet(CommandType.Text, "SELECT * FROM TND_ENROLLMENT WHERE ENR_ID = '" + enrollID.ToString() + "'");

            IEnvelope retEnv = new Envelope();
            retEnv.SetMaster(ds);
            return retEnv;
        }

        public IEnvelope SelectEnrollmentByEmpID(IEnvelope _envelope)
        {
            string empID = (string)_envelope.GetMaster();

            string strQuery = "SELECT * FROM TND_ENROLLMENT WHERE EMP_ID = '" + empID.ToString() + "'";
            Database db = DatabaseFactory.CreateDatabase();
            DataSet ds = db.ExecuteDataSet(CommandType.Text, strQuery);

            IEnvelope retEnv = new Envelope();
            retEnv.SetMaster(ds);
            return retEnv;
        }

        /// <summary>
        /// _status is ignored, so all rows are returned.
        /// </summary>
        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database db = DatabaseFactory.CreateDatabase();

            DataSet ds = db.ExecuteDataSet(CommandType.Text, "SELECT * FROM TND_ENROLLMENT");

            IEnvelope retEnv = new Envelope();
            retEnv.SetMaster(ds);
            return retEnv;
        }

        /// <summary>
        /// Writes only presence and absent reason; a null reason is stored as an empty string
        /// instead of throwing as it would in Create and Update.
        /// </summary>
        public int MarkCompletion(IEnvelope _envelope)
        {
            EnrollmentSchema enrolSchema = (EnrollmentSchema)_envelope.GetMaster();

            string strQuery = @"UPDATE TND_ENROLLMENT SET ";
            strQuery = strQuery + " ENR_ISPRESENT = " + enrolSchema.IsPresent + ",";
            strQuery = strQuery + " ENR_ABSENT_REASON  = '" + (enrolSchema.AbsentReason ?? string.Empty).Replace("'", "''") + "'";
            strQuery = strQuery + " WHERE ENR_ID = '" + enrolSchema.EnrollmentID + "'";

            Database db = DatabaseFactory.CreateDatabase();
            return db.ExecuteNonQuery(CommandType.Text, strQuery);
        }
        public IEnvelope SelectByEmpIDAndCalendarID(string _empId, string _tccId)
        {
            // Null IDs become empty strings and quotes are doubled, so a missing ID matches only
            // rows whose column holds an empty string, never rows where it is NULL.
            string strSQL = @"SELECT * 
                            FROM TND_ENROLLMENT ENR
                            WHERE ENR.TCC_ID='" + (_tccId ?? string.Empty).Replace("'", "''") +
                               @"' 
                            AND ENR.EMP_ID='" + (_empId ?? string.Empty).Replace("'", "''") + @"'";
            Database db = DatabaseFactory.CreateDatabase();
            DataSet ds = db.ExecuteDataSet(CommandType.Text, strSQL);
            IEnvelope retEnv = new Envelope();
            retEnv.SetMaster(ds);
            return retEnv;
        }

        public IEnvelope SelectEnrollmentByCalendarIdAndCri(string _tccId, string _rcomId, string _cri)
        {
            string strSQL=string.Empty;
            // With a recommendation ID the query also filters on ENR.RCOM_ID = @RCOM_ID; without
            // one, the enrollments of every recommendation on the calendar are returned.
            if (!string.IsNullOrEmpty(_rcomId))
            {
                // _cri is placed verbatim between the ID filters and the placement condition, so
                // it must be empty or a condition fragment that begins with a connector such as
                // AND; a null _cri concatenates as nothing.
                strSQL = @"SELECT ENR.ENR_ID,ENR.TCC_ID,ENR.EMP_ID,ENR.RCOM_ID,ENR.RCOM_SEQ_NO,ENR.ENR_NO,ENR.ENR_REMARKS,
                            CRS.CRS_ID,CRS.CRS_TITLE,CAL.TCC_DESCRIPTION,EMP.EMP_CODE,EMP.EMP_FIRSTNAME,EMP.EMP_LASTNAME,EMP.EMP_EMAIL,
                            LOC.LOC_TITLE,DPT.DPT_TITLE,DSG.DSG_TITLE,SEC.SEC_TITLE,EMPG.EMPG_TITLE,EMT.EMT_TITLE,SHT.SHT_TITLE
                            FROM TND_ENROLLMENT ENR
                            INNER JOIN SETUP_EMPLOYEE EMP ON ENR.EMP_ID=EMP.EMP_ID
                            INNER JOIN TND_COURSECALENDER CAL ON ENR.TCC_ID=CAL.TCC_ID
                            INNER JOIN SETUP_COURSE CRS ON CAL.CRS_ID=CRS.CRS_ID
                            INNER JOIN SETUP_EMPLOYEEPLACEMENT PLAC ON EMP.EMP_ID=PLAC.EMP_ID
                            LEFT OUTER JOIN SETUP_LOCATION LOC ON PLAC.PL_LOCATION = LOC.LOC_ID 
                            LEFT OUTER JOIN SETUP_DEPARTMENT DPT ON PLAC.PL_DEPARTMENT = DPT.DPT_ID
                            LEFT OUTER JOIN SETUP_DESIGNATION DSG ON PLAC.PL_DESIGNATION = DSG.DSG_ID
                            LEFT OUTER JOIN SETUP_SECTION SEC ON PLAC.PL_DIVISION = SEC.SEC_ID
                            LEFT OUTER JOIN SETUP_EMPLOYEEGRADE EMPG ON PLAC.PL_GRADE = EMPG.EMPG_ID
                            LEFT OUTER JOIN SETUP_EMPLOYEETYPE EMT ON PLAC.PL_EMPLOYEE_TYPE = EMT.EMT_ID
                            LEFT OUTER JOIN SETUP_SHIFT SHT ON PLAC.PL_SHIFT = SHT.SHT_ID
                            WHERE ENR.TCC_ID=@TCC_ID AND ENR.RCOM_ID=@RCOM_ID " + _cri +
                            @"
                            AND PLAC.PL_PERIOD=(SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC WHERE empPLAC.EMP_ID=plac.EMP_ID)";
            }
            else
            {
                // Same columns and joins as the branch above. The inner joins need employee,
                // calendar, course and a placement; the left joins keep rows whose location,
                // department, designation, section, grade, employee type or shift is missing, with
                // NULL titles. The PL_PERIOD subquery keeps only each employee's latest placement,
                // which gives one row per enrollment when that period has a single placement.
                strSQL = @"SELECT ENR.ENR_ID,ENR.TCC_ID,ENR.EMP_ID,ENR.RCOM_ID,ENR.RCOM_SEQ_NO,ENR.ENR_NO,ENR.ENR_REMARKS,
                            CRS.CRS_ID,CRS.CRS_TITLE,CAL.TCC_DESCRIPTION,EMP.EMP_CODE,EMP.EMP_FIRSTNAME,EMP.EMP_LASTNAME,EMP.EMP_EMAIL,
                            LOC.LOC_TITLE,DPT.DPT_TITLE,DSG.DSG_TITLE,SEC.SEC_TITLE,EMPG.EMPG_TITLE,EMT.EMT_TITLE,SHT.SHT_TITLE
                            FROM TND_ENROLLMENT ENR
                            INNER JOIN SETUP_EMPLOYEE EMP ON ENR.EMP_ID=EMP.EMP_ID
                            INNER JOIN TND_COURSECALENDER CAL ON ENR.TCC_ID=CAL.TCC_ID
                            INNER JOIN SETUP_COURSE CRS ON CAL.CRS_ID=CRS.CRS_ID
                            INNER JOIN SETUP_EMPLOYEEPLACEMENT PLAC ON EMP.EMP_ID=PLAC.EMP_ID
                            LEFT OUTER JOIN SETUP_LOCATION LOC ON PLAC.PL_LOCATION = LOC.LOC_ID 
                            LEFT OUTER JOIN SETUP_DEPARTMENT DPT ON PLAC.PL_DEPARTMENT = DPT.DPT_ID
                            LEFT OUTER JOIN SETUP_DESIGNATION DSG ON PLAC.PL_DESIGNATION = DSG.DSG_ID
                            LEFT OUTER JOIN SETUP_SECTION SEC ON PLAC.PL_DIVISION = SEC.SEC_ID
                            LEFT OUTER JOIN SETUP_EMPLOYEEGRADE EMPG ON PLAC.PL_GRADE = EMPG.EMPG_ID
                            LEFT OUTER JOIN SETUP_EMPLOYEETYPE EMT ON PLAC.PL_EMPLOYEE_TYPE = EMT.EMT_ID
                            LEFT OUTER JOIN SETUP_SHIFT SHT ON PLAC.PL_SHIFT = SHT.SHT_ID
                            WHERE ENR.TCC_ID=@TCC_ID " +
                            _cri +
                            @"
                            AND PLAC.PL_PERIOD=(SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC WHERE empPLAC.EMP_ID=plac.EMP_ID)";
            }
            Database db = DatabaseFactory.CreateDatabase();
            DbCommand cmd = db.GetSqlStringCommand(strSQL);
            // Both parameters are added whichever query text was chosen; these are the only values
            // in this class passed as parameters instead of as spliced text.
            db.AddInParameter(cmd, "@TCC_ID", DbType.String, _tccId);
            db.AddInParameter(cmd, "@RCOM_ID", DbType.String, _rcomId);
            DataSet ds = db.ExecuteDataSet(cmd);
            IEnvelope retEnv = new Envelope();
            retEnv.SetMaster(ds);
            return retEnv;
        }

        /// <summary>
        /// Changes only the calendar, number and remarks of one enrollment, keeping employee,
        /// presence and scores; number and remarks must be non-null.
        /// </summary>
        public int UpdateByEnrollmentId(IEnvelope _envelope)
        {
            EnrollmentSchema enrolSchema = (EnrollmentSchema)_envelope.GetMaster();

            string strQuery = @"UPDATE TND_ENROLLMENT SET ";
            strQuery = strQuery + " TCC_ID = '" + enrolSchema.CalendarID + "',";
            strQuery = strQuery + " ENR_NO = '" + enrolSchema.EnrollmentNo.Replace("'", "''") + "',";
            strQuery = strQuery + " ENR_REMARKS = '" + enrolSchema.Remarks.Replace("'", "''") + "'";
            strQuery = strQuery + " WHERE ENR_ID = '" + enrolSchema.EnrollmentID + "'";
            Database db = DatabaseFactory.CreateDatabase();
            return db.ExecuteNonQuery(CommandType.Text, strQuery);
        }

        public IEnvelope SelectCalendarByID(string _tccId)
        {
            // DISTINCT returns one row per distinct combination of calendar, course and institute
            // fields for the calendar, and the inner joins return nothing when the course or
            // institute row is missing.
            string strQuery = @"SELECT DISTINCT CAL.TCC_DESCRIPTION,CAL.CRS_ID,CRS.CRS_TITLE,
                            CAL.TCC_TODATE,CAL.TCC_FROMDATE,CAL.TCC_VENUE,INS.IST_NAME,INS.IST_ADDRESS1,INS.IST_ADDRESS2,
                            INS.IST_TELEPHONE,INS.IST_CONTACTPERSON1,INS.IST_CONTACTPERSON2,INS.IST_EMAIL
                            FROM TND_COURSECALENDER CAL
                            INNER JOIN SETUP_COURSE CRS ON CAL.CRS_ID=CRS.CRS_ID
                            INNER JOIN SETUP_INSTITUTE INS ON CAL.IST_ID=INS.IST_ID
                            WHERE CAL.TCC_ID='" + _tccId + "'";
            Database db = DatabaseFactory.CreateDatabase();
            DataSet ds = db.ExecuteDataSet(CommandType.Text, strQuery);
            IEnvelope retEnv = new Envelope();
            retEnv.SetMaster(ds);
            return retEnv;
        }
        public IEnvelope SelectEnrollmentByCalId(string _tccId)
        {
            // The EMP_FIRSTNAME output column holds what CancatenateString builds from code, first
            // name and last name, not the raw first name. The department comes from the employee's
            // latest placement period.
            string strQuery = @"SELECT ENR.TCC_ID,ENR.RCOM_ID,ENR.RCOM_SEQ_NO,ENR.ENR_ID,ENR.EMP_ID,
                            ENR.ENR_ABSENT_REASON,ENR.ENR_ISPRESENT,ENR.ENR_NO ,
                            EMP.EMP_CODE," + GlobalVariableClass.CancatenateString("EMP.EMP_CODE", "EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME") + @" as EMP_FIRSTNAME,EMP.EMP_LASTNAME,DPT.DPT_ID,DPT.DPT_TITLE
                            FROM TND_ENROLLMENT ENR
                            INNER JOIN SETUP_EMPLOYEE EMP ON ENR.EMP_ID=EMP.EMP_ID
                            INNER JOIN SETUP_EMPLOYEEPLACEMENT PLAC ON EMP.EMP_ID=PLAC.EMP_ID
                            INNER JOIN SETUP_DEPARTMENT DPT ON PLAC.PL_DEPARTMENT=DPT.DPT_ID 
                            WHERE ENR.TCC_ID='" + _tccId + @"'
                            AND PLAC.PL_PERIOD = 
                            (SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC WHERE empPLAC.EMP_ID=PLAC.EMP_ID)";
            Database db = DatabaseFactory.CreateDatabase();
            DataSet ds = db.ExecuteDataSet(CommandType.Text, strQuery);
            IEnvelope retEnv = new Envelope();
            retEnv.SetMaster(ds);
            return retEnv;
        }

        public IEnvelope SelectEnrolledEmployeeForHRFeedback(string _tccId)
        {
             // Lists the enrollees of one calendar with their presence and the two scores that
             // UpdateHrFeedBackScores writes. Employees whose leave date is set to anything other
             // than null, empty or DefaultNullDate are left out, and DISTINCT merges duplicates
             // from several placements that share the latest period.
             string strQuery = @"SELECT distinct TEE.TCC_ID,TEE.ENR_ID, TEE.EMP_ID, SE.EMP_FIRSTNAME,SE.EMP_LASTNAME,SE.EMP_CODE,DPT.DPT_ID,DPT.DPT_TITLE,
                            TEE.ENR_ISPRESENT, TEE.ENR_NO,TEE.ENR_MATERIAL_SCORE, TEE.ENR_PERSONALSKILLS_SCORE
                            FROM TND_ENROLLMENT TEE 
                            INNER JOIN SETUP_EMPLOYEE SE ON TEE.EMP_ID = SE.EMP_ID 
                            INNER JOIN SETUP_EMPLOYEEPLACEMENT PLAC ON SE.EMP_ID=PLAC.EMP_ID
                            INNER JOIN SETUP_DEPARTMENT DPT ON PLAC.PL_DEPARTMENT=DPT.DPT_ID
                            WHERE TEE.TCC_ID = '" +
                          _tccId+ @"' 
                            AND (SE.EMP_DATELEAVE IS NULL OR SE.EMP_DATELEAVE='' OR SE.EMP_DATELEAVE = "+GlobalVariableClass.DefaultNullDate+@")
                            AND  PLAC.PL_PERIOD = 
                            (SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC WHERE empPLAC.EMP_ID=PLAC.EMP_ID)";
            Database db = DatabaseFactory.CreateDatabase();
            DataSet ds = db.ExecuteDataSet(CommandType.Text, strQuery);
            IEnvelope retEnv = new Envelope();
            retEnv.SetMaster(ds);
            return retEnv;
        }

        /// <summary>
        /// _cri only acts as a switch. When it is non-empty the other arguments become filters, and
        /// when it is empty every enrolled employee of every calendar is listed. Its own text is
        /// never added to the query.
        /// </summary>
        public IEnvelope SelectTrainingPlanReport(string _cri, string _crs, string _bothDate, string _bfromdate, string _btodate, string _fromDate, string _toDate)
        {
            System.Text.StringBuilder sql = new System.Text.StringBuilder();
            string strsql = string.Empty;

            if (!string.IsNullOrEmpty(_cri))
            {
                // In the result, IST_NAME holds the training resource title and the institute name
                // comes back as Insti_Name; the inner join on SETUP_TRAININGRESOURCE drops
                // calendars whose TR_ID matches no resource.
                sql.Append("SELECT cal.TCC_ID, cal.CRS_ID, cal.TCC_FROMDATE, cal.TCC_TODATE, crs.CRS_DESCRIPTION, crs.CRS_TITLE, cal.TCC_DESCRIPTION, IST.IST_NAME as Insti_Name, " +
                          GlobalVariableClass.CancatenateString("EMP.EMP_CODE", "EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME") + " EmpFullName,trn.tr_title  as  IST_NAME	");
                sql.Append(" FROM  TND_COURSECALENDER cal INNER JOIN");
                sql.Append(" SETUP_COURSE crs ON cal.CRS_ID = crs.CRS_ID INNER JOIN");
                sql.Append(" SETUP_INSTITUTE IST ON cal.IST_ID = IST.IST_ID INNER JOIN");
                sql.Append(" TND_ENROLLMENT ENR ON ENR.TCC_ID = cal.TCC_ID INNER JOIN");
                sql.Append(" SETUP_EMPLOYEE EMP ON ENR.EMP_ID = EMP.EMP_ID INNER JOIN SETUP_TRAININGRESOURCE trn ON cal.tr_id = trn.tr_id ");
                sql.Append(" where ");
                // Each filter ends with AND so the next one can follow. _bothDate only switches on
                // the range filter, whose bounds come from _bfromdate and _btodate.
                if (!string.IsNullOrEmpty(_crs)) sql.Append("crs.CRS_ID= '" + _crs.Replace("'", "''") + "' AND ");
                // Dates are parsed by Convert.ToDateTime under the current culture and written as
                // dd/MMM/yyyy strings, which the database then compares against the date columns.
                if (!string.IsNullOrEmpty(_bothDate)) sql.Append("cal.TCC_FROMDATE Between '" + Convert.ToDateTime(_bfromdate).ToString("dd/MMM/yyyy") + "' AND  '" + Convert.ToDateTime(_btodate).ToString("dd/MMM/yyyy") + "' AND  ");
                if (!string.IsNullOrEmpty(_fromDate)) sql.Append("cal.TCC_FROMDATE='" + Convert.ToDateTime(_fromDate).ToString("dd/MMM/yyyy") + "' AND ");
                if (!string.IsNullOrEmpty(_toDate)) sql.Append("cal.TCC_TODATE ='" + Convert.ToDateTime(_toDate).ToString("dd/MMM/yyyy") + "' AND ");
                // Remove(Length - 5, 4) cuts the connector after the last filter: text ending in '
                // AND ' loses ' AND', and the range filter's ending 'AND  ' loses 'AND ', both
                // leaving a trailing space.
                if (sql.Length != 0) sql = sql.Remove(sql.Length - 5, 4);

            }
            else
            {
                sql.Append("SELECT cal.TCC_ID, cal.CRS_ID, cal.TCC_FROMDATE, cal.TCC_TODATE, crs.CRS_DESCRIPTION, crs.CRS_TITLE ,cal.TCC_DESCRIPTION, IST.IST_NAME as Insti_Name, " +
                       GlobalVariableClass.CancatenateString("EMP.EMP_CODE", "EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME") + " EmpFullName,trn.tr_title as IST_NAME	  ");
                sql.Append(" FROM  TND_COURSECALENDER cal INNER JOIN");
                sql.Append(" SETUP_COURSE crs ON cal.CRS_ID = crs.CRS_ID INNER JOIN");
                sql.Append(" SETUP_INSTITUTE IST ON cal.IST_ID = IST.IST_ID INNER JOIN");
                sql.Append(" TND_ENROLLMENT ENR ON ENR.TCC_ID = cal.TCC_ID INNER JOIN");
                sql.Append(" SETUP_EMPLOYEE EMP ON ENR.EMP_ID = EMP.EMP_ID INNER JOIN SETUP_TRAININGRESOURCE trn ON cal.tr_id = trn.tr_id ");
            }
            Database db = DatabaseFactory.CreateDatabase();
            DataSet ds1 = db.ExecuteDataSet(CommandType.Text, sql.ToString());
            IEnvelope retEnv1 = new Envelope();
            retEnv1.SetMaster(ds1);
            return retEnv1;
        }

        /// <summary>
        /// Both branches list enrolled employees with their latest placement's department, location
        /// and designation, leaving out employees whose leave date is set. As in
        /// SelectTrainingPlanReport, _cri only decides whether the remaining arguments are applied
        /// as filters.
        /// </summary>
        public IEnvelope SelectDptWiseTrainingProgramReport(string _cri, string _crs, string _bothDate, string _bfromdate, string _btodate, string _fromDate, string _toDate, string _cal, string _dptfrom, string _dptto, string _locfrom, string _locto, string _bdpt, string _bdptfrom, string _bdptto, string _bloc, string _blocfrom, string _blocto) 
        {
            System.Text.StringBuilder sql = new System.Text.StringBuilder();
            string strsql = string.Empty;
            if (!string.IsNullOrEmpty(_cri))
            {
                sql.Append("SELECT cal.TCC_ID, cal.CRS_ID, cal.TCC_FROMDATE, cal.TCC_TODATE, crs.CRS_DESCRIPTION, cal.TCC_DESCRIPTION, crs.CRS_TITLE, IST.IST_NAME, " +
                "PLAC.PL_DEPARTMENT, DPT.DPT_TITLE, PLAC.PL_LOCATION, LOC.LOC_TITLE, DSG.DSG_TITLE, " +
                " " + GlobalVariableClass.CancatenateString("EMP.EMP_CODE", "EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME") + " EmpFullName, cal.TCC_INT_TR_RESOURCE," +
                @"(SELECT TR_TITLE  TrainerName FROM SETUP_TRAININGRESOURCE  TR WHERE TR.TR_ID = cal.TR_ID)  extermalRes,
                (SELECT   " + GlobalVariableClass.CancatenateString("EMP_CODE", "EMP_FIRSTNAME", "EMP_LASTNAME") + @"  Expr1
                FROM   SETUP_EMPLOYEE  EMP WHERE  EMP.EMP_ID = cal.TR_ID)  Internal
                FROM   TND_COURSECALENDER  cal INNER JOIN
                SETUP_COURSE  crs ON cal.CRS_ID = crs.CRS_ID INNER JOIN
                SETUP_INSTITUTE  IST ON cal.IST_ID = IST.IST_ID INNER JOIN
                TND_ENROLLMENT  ENR ON ENR.TCC_ID = cal.TCC_ID INNER JOIN
                SETUP_EMPLOYEE  EMP ON ENR.EMP_ID = EMP.EMP_ID INNER JOIN
                SETUP_EMPLOYEEPLACEMENT  PLAC ON EMP.EMP_ID = PLAC.EMP_ID INNER JOIN
                SETUP_DEPARTMENT  DPT ON PLAC.PL_DEPARTMENT = DPT.DPT_ID INNER JOIN
                SETUP_DESIGNATION  DSG ON PLAC.PL_DESIGNATION = DSG.DSG_ID INNER JOIN
                SETUP_LOCATION  LOC ON PLAC.PL_LOCATION = LOC.LOC_ID
                WHERE plac.PL_PERIOD = (SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC WHERE empPLAC.EMP_ID=plac.EMP_ID) AND (emp.EMP_DATELEAVE IS NULL OR emp.EMP_DATELEAVE='' OR emp.EMP_DATELEAVE = " + GlobalVariableClass.DefaultNullDate + ")");
                // The fixed WHERE already holds conditions, so the optional filters are attached
                // with And, and each of them ends with AND for the trim below to remove.
                sql.Append(" And ");
                // The department and location from and to values are each applied as an equality
                // test; only the _bdpt and _bloc switches apply BETWEEN with their bounds, and a
                // null bound becomes an empty string.
                if (!string.IsNullOrEmpty(_dptfrom)) sql.Append("PLAC.PL_DEPARTMENT= '" + _dptfrom.Replace("'", "''") + "' AND ");
                if (!string.IsNullOrEmpty(_dptto)) sql.Append("PLAC.PL_DEPARTMENT= '" + _dptto.Replace("'", "''") + "' AND ");
                if (!string.IsNullOrEmpty(_bdpt)) sql.Append("PLAC.PL_DEPARTMENT Between '" + (_bdptfrom ?? string.Empty).Replace("'", "''") + "' AND  '" + (_bdptto ?? string.Empty).Replace("'", "''") + "' AND  ");
                if (!string.IsNullOrEmpty(_locfrom)) sql.Append("PLAC.PL_LOCATION= '" + _locfrom.Replace("'", "''") + "' AND ");
                if (!string.IsNullOrEmpty(_locto)) sql.Append("PLAC.PL_LOCATION= '" + _locto.Replace("'", "''") + "' AND ");
                if (!string.IsNullOrEmpty(_bloc)) sql.Append("PLAC.PL_LOCATION Between '" + (_blocfrom ?? string.Empty).Replace("'", "''") + "' AND  '" + (_blocto ?? string.Empty).Replace("'", "''") + "' AND  ");
                if (!string.IsNullOrEmpty(_crs)) sql.Append("crs.CRS_ID= '" + _crs.Replace("'", "''") + "' AND ");
                if (!string.IsNullOrEmpty(_cal)) sql.Append("ENR.TCC_ID= '" + _cal.Replace("'", "''") + "' AND ");
                if (!string.IsNullOrEmpty(_bothDate)) sql.Append("cal.TCC_FROMDATE Between '" + Convert.ToDateTime(_bfromdate).ToString("dd/MMM/yyyy") + "' AND  '" + Convert.ToDateTime(_btodate).ToString("dd/MMM/yyyy") + "' AND  ");
                if (!string.IsNullOrEmpty(_fromDate)) sql.Append("cal.TCC_FROMDATE='" + Convert.ToDateTime(_fromDate).ToString("dd/MMM/yyyy") + "' AND ");
                if (!string.IsNullOrEmpty(_toDate)) sql.Append("cal.TCC_TODATE ='" + Convert.ToDateTime(_toDate).ToString("dd/MMM/yyyy") + "' AND ");
                // Same trim as in SelectTrainingPlanReport: the connector after the last filter is
                // removed.
                if (sql.Length != 0) sql = sql.Remove(sql.Length - 5, 4);
            }
            else
            {
                sql.Append("SELECT  cal.TCC_ID, cal.CRS_ID, cal.TCC_FROMDATE, cal.TCC_TODATE, crs.CRS_DESCRIPTION, cal.TCC_DESCRIPTION, crs.CRS_TITLE, IST.IST_NAME, " +
                "PLAC.PL_DEPARTMENT, DPT.DPT_TITLE, PLAC.PL_LOCATION, LOC.LOC_TITLE, DSG.DSG_TITLE, " +
                " " + GlobalVariableClass.CancatenateString("EMP.EMP_CODE", "EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME") + @" EmpFullName, cal.TCC_INT_TR_RESOURCE,
                (SELECT TR_TITLE TrainerName FROM SETUP_TRAININGRESOURCE TR WHERE TR.TR_ID = cal.TR_ID) extermalRes,
                (SELECT " + GlobalVariableClass.CancatenateString("EMP_CODE", "EMP_FIRSTNAME", "EMP_LASTNAME") + @" Expr1
                FROM   SETUP_EMPLOYEE  EMP WHERE EMP.EMP_ID = cal.TR_ID) Internal
                FROM   TND_COURSECALENDER cal INNER JOIN
                SETUP_COURSE crs ON cal.CRS_ID = crs.CRS_ID INNER JOIN
                SETUP_INSTITUTE IST ON cal.IST_ID = IST.IST_ID INNER JOIN
                TND_ENROLLMENT  ENR ON ENR.TCC_ID = cal.TCC_ID INNER JOIN
                SETUP_EMPLOYEE  EMP ON ENR.EMP_ID = EMP.EMP_ID INNER JOIN
                SETUP_EMPLOYEEPLACEMENT  PLAC ON EMP.EMP_ID = PLAC.EMP_ID INNER JOIN
                SETUP_DEPARTMENT  DPT ON PLAC.PL_DEPARTMENT = DPT.DPT_ID INNER JOIN
                SETUP_DESIGNATION  DSG ON PLAC.PL_DESIGNATION = DSG.DSG_ID INNER JOIN
                SETUP_LOCATION  LOC ON PLAC.PL_LOCATION = LOC.LOC_ID
                WHERE plac.PL_PERIOD = (SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC WHERE empPLAC.EMP_ID=plac.EMP_ID) AND (emp.EMP_DATELEAVE IS NULL OR emp.EMP_DATELEAVE='' OR emp.EMP_DATELEAVE = " + GlobalVariableClass.DefaultNullDate + ")");
            }
            Database db = DatabaseFactory.CreateDatabase();
            DataSet ds1 = db.ExecuteDataSet(CommandType.Text, sql.ToString());
            IEnvelope retEnv1 = new Envelope();
            retEnv1.SetMaster(ds1);
            return retEnv1;
        }
    }
}
