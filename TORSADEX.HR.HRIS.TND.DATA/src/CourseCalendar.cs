/*
 * Stores and queries course calendar entries in TND_COURSECALENDER, each identified by a calendar
 * ID, a course ID and a per-course sequence number. Every statement is built as literal SQL text.
 * String values are wrapped in quotes after their embedded quotes are doubled, while numbers and
 * the output of GlobalVariableClass.SetDateFormat are spliced in unquoted. Each call creates its
 * own default Database and returns either a row count or a DataSet wrapped as an envelope master.
 * Queries that concatenate strings keep separate Oracle and SQL Server texts and choose between
 * them by the provider factory's type name.
 */
using System;
using System.Linq;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.SqlClient;
using System.Data.Common;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.TND.CORE;


namespace TORSADEX.HR.HRIS.TND.DATA
{
    class CourseCalendar : IDBCourseCalendar
    {
        #region The methods that handle the CRUD operations

        //Activate
        public int Activate(IEnvelope _envelope)
        {
            // Status changes are not supported for calendars: this method and Deactivate always
            // throw NotSupportedException.
            throw new NotSupportedException();
        }

        //Deactivate
        public int Deactivate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        //Create
        public int Create(IEnvelope _envelope)
        {
            #region Implementation body here

            // The master must be a CourseCalendarSchema; Update and Delete repeat the same cast.
            Database dbSHRMS = DatabaseFactory.CreateDatabase();

            //Declare local variables
            int intResult;
            string strSql;

            //Populate a temp region with the Course Calendar data
            CourseCalendarSchema oCourseCalendarSchema = (CourseCalendarSchema)_envelope.GetMaster();

            #region Constructing the SQL statement to perform the create

            
           // The column list and the values appended below are matched by position, 21 of each, so
           // a column added or moved here must be mirrored at the same place among the values.
           strSql="INSERT INTO TND_COURSECALENDER (TCC_ID,CRS_ID,TCC_SEQ_NO,TCC_DESCRIPTION,IST_ID," +
                    " TCC_INSTRUCTOR, TR_ID, TCC_VENUE, FRE_ID, TCC_FROMDATE, TCC_TODATE, TCC_ACTIVE_BEFORE_DATE, TCC_COURSEFEE, TCC_MAX_SEATS," +
                    "TCC_MIN_SEATS, LAN_ID, CPY_ID, TCC_OTHERCOST,ASF_ID_EMP,ASF_ID_HR,TCC_INT_TR_RESOURCE) VALUES (";
            // EscapeSqlValue turns a null into an empty literal '' and doubles quotes, so a value
            // of it's is sent as 'it''s'.
            strSql = strSql + " '" + EscapeSqlValue(oCourseCalendarSchema.CalenderID) + "',";
            strSql = strSql + " '" + EscapeSqlValue(oCourseCalendarSchema.CourseID) + "',";
            // Numeric fields are appended in their default string form without quotes, and the
            // database reads them as numbers.
            strSql = strSql + "  " + oCourseCalendarSchema.CourseCalendarSeqNo + ",";
            // Description and venue are escaped inline with Replace rather than through
            // EscapeSqlValue, so unlike the other text fields they must not be null.
            strSql = strSql + " '" + oCourseCalendarSchema.Description.Replace("'", "''") + "',";
            strSql = strSql + " '" + EscapeSqlValue(oCourseCalendarSchema.InstitutionID) + "',";
            strSql = strSql + " '" + EscapeSqlValue(oCourseCalendarSchema.CourseCalendarInstructor) + "',";            
            strSql = strSql + " '" + EscapeSqlValue(oCourseCalendarSchema.TrainingResourceID) + "',";
            strSql = strSql + " '" + oCourseCalendarSchema.CourseCalendarVenue.Replace("'","''") + "',";
            strSql = strSql + " '" + EscapeSqlValue(oCourseCalendarSchema.FrequencyID) + "',";
            // SetDateFormat receives the target database, and its result is inserted without
            // surrounding quotes, so it must return a complete date expression for that provider.
            strSql = strSql + " " + GlobalVariableClass.SetDateFormat(oCourseCalendarSchema.CourseCalendarFormDate,dbSHRMS) + ",";
            strSql = strSql + " " + GlobalVariableClass.SetDateFormat(oCourseCalendarSchema.CourseCalendarToDate, dbSHRMS) + ",";
            strSql = strSql + " " + GlobalVariableClass.SetDateFormat(oCourseCalendarSchema.CoursecalendarLastDate, dbSHRMS) + ",";
            strSql = strSql + "  " + oCourseCalendarSchema.CourseCalendarCourseFee + ",";
            strSql = strSql + "  " + oCourseCalendarSchema.CourseCalendarMaxSeats + ",";
            strSql = strSql + "  " + oCourseCalendarSchema.CourseCalendarMinSeats + ",";
            strSql = strSql + " '" + EscapeSqlValue(oCourseCalendarSchema.LanguageID) + "',";
            // The company column does not come from the schema; it always holds the current
            // company ID, written unquoted.
            strSql = strSql + Utilities.GetCurrentCompanyID() + ",";
            strSql = strSql + oCourseCalendarSchema.CourseCalendarOtherCost + ",";
            strSql = strSql + "'" + EscapeSqlValue(oCourseCalendarSchema.AssessmentFormIdForEmp) +"',";
            strSql = strSql + "'" + EscapeSqlValue(oCourseCalendarSchema.AssessmentFormIdForHR) + "',";
            strSql = strSql + oCourseCalendarSchema.TrainingResourceInternalTag + ")";
            #endregion

            //Execute the insert SQL
            intResult = dbSHRMS.ExecuteNonQuery(CommandType.Text, strSql);

            #endregion
            return intResult;


        }

        //Update
        public int Update(IEnvelope _envelope)
        {
            #region Implementation body here

            Database dbSHRMS = DatabaseFactory.CreateDatabase();

            //Declare local variables
            int intResult;
            string strSql;


            //Populate a temp region with the Course Calendar data
            CourseCalendarSchema oCourseCalendarSchema = (CourseCalendarSchema)_envelope.GetMaster();

            #region Constructing the SQL statement to perform the update

            

            // Only descriptive and scheduling columns are set here. TCC_ID, CRS_ID, TCC_SEQ_NO and
            // CPY_ID keep their values, and the first three form the row key below.
            strSql = "UPDATE TND_COURSECALENDER SET ";
            strSql = strSql + " IST_ID = '" + EscapeSqlValue(oCourseCalendarSchema.InstitutionID) + "',";
            strSql = strSql + " TCC_INSTRUCTOR = '" + EscapeSqlValue(oCourseCalendarSchema.CourseCalendarInstructor) + "',";
            strSql = strSql + " TR_ID = '" + EscapeSqlValue(oCourseCalendarSchema.TrainingResourceID) + "',";
            strSql = strSql + " TCC_VENUE = '" + oCourseCalendarSchema.CourseCalendarVenue.Replace("'","''") + "',";
            strSql = strSql + " TCC_DESCRIPTION = '" + oCourseCalendarSchema.Description.Replace("'", "''") + "',";
            strSql = strSql + " FRE_ID = '" + EscapeSqlValue(oCourseCalendarSchema.FrequencyID) + "',";
            strSql = strSql + " TCC_FROMDATE = " + GlobalVariableClass.SetDateFormat(oCourseCalendarSchema.CourseCalendarFormDate, dbSHRMS) + ",";
            strSql = strSql + " TCC_TODATE = " + GlobalVariableClass.SetDateFormat(oCourseCalendarSchema.CourseCalendarToDate, dbSHRMS) + ",";
            strSql = strSql + " TCC_ACTIVE_BEFORE_DATE = " + GlobalVariableClass.SetDateFormat(oCourseCalendarSchema.CoursecalendarLastDate, dbSHRMS) + ",";
            strSql = strSql + " TCC_COURSEFEE = " + oCourseCalendarSchema.CourseCalendarCourseFee + ",";
            strSql = strSql + " TCC_MAX_SEATS = " + oCourseCalendarSchema.CourseCalendarMaxSeats + ",";
            strSql = strSql + " TCC_MIN_SEATS = " + oCourseCalendarSchema.CourseCalendarMinSeats + ",";
            strSql = strSql + " LAN_ID = '" + EscapeSqlValue(oCourseCalendarSchema.LanguageID) + "', ";
            strSql = strSql + " TCC_OTHERCOST =" + oCourseCalendarSchema.CourseCalendarOtherCost + ",";
            strSql = strSql + " TCC_INT_TR_RESOURCE =" + oCourseCalendarSchema.TrainingResourceInternalTag + ",";
            strSql = strSql + " ASF_ID_EMP = '" + EscapeSqlValue(oCourseCalendarSchema.AssessmentFormIdForEmp) + "',";
            // This last assignment has no trailing comma because the WHERE clause follows
            // directly.
            strSql = strSql + " ASF_ID_HR = '" + EscapeSqlValue(oCourseCalendarSchema.AssessmentFormIdForHR) + "'";

            // All three key parts must match, and the sequence number is compared as a quoted
            // literal; if the schema's key names no row, nothing is updated and 0 is returned.
            strSql = strSql + " WHERE TCC_ID = '" + EscapeSqlValue(oCourseCalendarSchema.CalenderID.ToString()) + "'" +
                              " AND CRS_ID = '" + EscapeSqlValue(oCourseCalendarSchema.CourseID.ToString()) + "'" +
                              " AND TCC_SEQ_NO = '" + oCourseCalendarSchema.CourseCalendarSeqNo.ToString() + "'";

            #endregion

            //Execute the update SQL
            intResult = dbSHRMS.ExecuteNonQuery(CommandType.Text, strSql);

            #endregion
            return intResult;
        }

        //Delete
        public int Delete(IEnvelope _envelope)
        {
            //Declare local variables
            string _strSql;
            Database oDatabase;
            int intResult;

            //Retrieve the values from the schema
            CourseCalendarSchema oCourseCalendarSchema = (CourseCalendarSchema)_envelope.GetMaster();

            //Setup the database connection
            oDatabase = DatabaseFactory.CreateDatabase();

            //Constructing the query string
            _strSql = "DELETE FROM TND_COURSECALENDER WHERE TCC_ID= '" + EscapeSqlValue(oCourseCalendarSchema.CalenderID.ToString()) + "'" +
                       " AND CRS_ID = '" + EscapeSqlValue(oCourseCalendarSchema.CourseID.ToString()) + "'" +
                       " AND TCC_SEQ_NO = '" + oCourseCalendarSchema.CourseCalendarSeqNo.ToString() + "'";

            //Executing the delete operation
            intResult = oDatabase.ExecuteNonQuery(CommandType.Text, _strSql);

            // The rows are removed by the same three-part key as in Update, so a row goes only
            // when calendar ID, course ID and sequence number all match; otherwise the count
            // returned is 0.
            return intResult;
        }

        //SelectByID
        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            #region Implementation body here

            Database db = DatabaseFactory.CreateDatabase();

            // The master must be the calendar ID as a string. Only TCC_ID is matched, so every row
            // carrying that ID is returned, whatever its course.
            string _id = (string)_envelope.GetMaster();
            DataSet dstCourseCalendar = db.ExecuteDataSet(CommandType.Text,
                "SELECT * FROM TND_COURSECALENDER WHERE TCC_ID = '" + EscapeSqlValue(_id.ToString()) + "'");
            IEnvelope e = new Envelope();
            e.SetMaster(dstCourseCalendar);
            return e;

            #endregion
        }

        //SelectAll
        public IEnvelope SelectAll(RecordStatus _status)
        {
            #region Implementation body here

            Database db = DatabaseFactory.CreateDatabase();

            // _status is ignored and there is no ORDER BY, so all calendars come back unfiltered
            // in the database's order.
            DataSet dstCourseCalendar = db.ExecuteDataSet(CommandType.Text,
                "SELECT * FROM TND_COURSECALENDER");
            IEnvelope e = new Envelope();
            e.SetMaster(dstCourseCalendar);
            return e;

            #endregion
        }

        #endregion

        #region User defined methods

        public IEnvelope SelectCourseNominationByCourseID(IEnvelope _envelope)
        {
            #region implementation body here
            CourseCalendarSchema schema = (CourseCalendarSchema)_envelope.GetMaster();

            // Only the course and institution are read from the schema as filters; its other
            // fields are ignored.
            string strCRSID = schema.CourseID;
            string strInstituteID = schema.InstitutionID;

            Database db = DatabaseFactory.CreateDatabase();

            // The columns selected as '' only give every row those columns with empty values,
            // since no employee or department table is joined. The inner join drops calendars
            // whose course has no row in SETUP_COURSE.
            string sqlCommand =
            " Select CCAL.IST_ID,SC.CRS_TITLE,SC.CRS_ID,CCAL.CRS_ID AS CourseID,CCAL.TCC_VENUE,"+
            " CCAL.TCC_INSTRUCTOR, CCAL.TR_ID, CCAL.TCC_COURSEFEE,"+
            " CCAL.TCC_FROMDATE,CCAL.TCC_TODATE,"+
            " '' AS EMP_ID, '' AS EMP_NAME, '' AS TR_ID, '' AS TR_EMPID, "+
            " '' AS Expr1, '' AS EMP_FIRSTNAME, '' AS PL_DEPARTMENT, '' AS DPT_TITLE "+
            " from TND_COURSECALENDER CCAL " +
            " inner join SETUP_COURSE SC on SC.CRS_ID=CCAL.CRS_ID " + 
            " where CCAL.CRS_ID='" + EscapeSqlValue(strCRSID) + "' and CCAL.IST_ID='" + EscapeSqlValue(strInstituteID) + "'";
            DataSet dstcourse = db.ExecuteDataSet(CommandType.Text, sqlCommand);
            // Renaming the first table lets callers find it as vu_Nomination_Course instead of
            // under the default name the fill assigns.
            dstcourse.Tables[0].TableName = "vu_Nomination_Course";

            IEnvelope e = new Envelope();
            e.SetMaster(dstcourse);
            return e;
            #endregion
        }

        public IEnvelope SelectCourseCalendarByID(IEnvelope _envelope)
        {
            #region Implementation body here

            Database db = DatabaseFactory.CreateDatabase();

            // The master is compared with CRS_ID, so the result holds every calendar of that
            // course, not a single calendar.
            string _id = (string)_envelope.GetMaster();

            //Selecting information from the database
            string strOracle = "SELECT CONCAT(CRS_ID, TCC_SEQ_NO) CKEY, CRS_ID, TCC_SEQ_NO, TND_COURSECALENDER.IST_ID,"+
                    "SYS_SETUP_FREQUENCY.FRE_TITLE, SETUP_INSTITUTE.IST_NAME, SYS_SETUP_LANGUAGE.LAN_TITLE, "+
                    "TCC_INSTRUCTOR, TND_COURSECALENDER.TR_ID, SETUP_TRAININGRESOURCE.TR_TITLE, TCC_VENUE, "+
                    "TND_COURSECALENDER.FRE_ID, "+
                    "TCC_FROMDATE, TCC_TODATE, " +
                    " TCC_ACTIVE_BEFORE_DATE, TCC_COURSEFEE, TCC_OTHERCOST, TCC_MAX_SEATS, TND_COURSECALENDER.LAN_ID, "+
                    "TND_COURSECALENDER.CPY_ID,TND_COURSECALENDER.TCC_INT_TR_RESOURCE,TND_COURSECALENDER.TCC_DESCRIPTION," +
                    "TND_COURSECALENDER.ASF_ID_EMP,TND_COURSECALENDER.ASF_ID_HR,TND_COURSECALENDER.TCC_MIN_SEATS,TND_COURSECALENDER.TCC_ID " + 
                    " FROM TND_COURSECALENDER " +
                    " JOIN SYS_SETUP_FREQUENCY ON TND_COURSECALENDER.FRE_ID = SYS_SETUP_FREQUENCY.FRE_ID " +
                    "JOIN SETUP_INSTITUTE ON TND_COURSECALENDER.IST_ID = SETUP_INSTITUTE.IST_ID JOIN SYS_SETUP_LANGUAGE " +
                    " ON TND_COURSECALENDER.LAN_ID = SYS_SETUP_LANGUAGE.LAN_ID LEFT OUTER JOIN SETUP_TRAININGRESOURCE " +
                    " ON SETUP_TRAININGRESOURCE.TR_ID = TND_COURSECALENDER.TR_ID " +
                    " LEFT OUTER JOIN SETUP_EMPLOYEE " +
                    " ON SETUP_TRAININGRESOURCE.TR_ID = SETUP_EMPLOYEE.EMP_ID " +
                    " Where TND_COURSECALENDER.CRS_ID ='" + EscapeSqlValue(_id.ToString())+"'";

            // CKEY joins course ID and sequence number into one text key: course C01 with sequence
            // 3 gives C013. The SQL Server text casts the number so that + concatenates rather
            // than adds, and the Oracle text uses CONCAT. Frequency, institute and language are
            // inner joins, so a calendar lacking any of them is left out. The training resource
            // join is outer and keeps such rows with a null TR_TITLE.
            string strSQL = "SELECT CRS_ID + CAST(TCC_SEQ_NO as VARCHAR(10)) AS CKEY, " + 
                    " CRS_ID, TCC_SEQ_NO, TND_COURSECALENDER.IST_ID," +
                    "SYS_SETUP_FREQUENCY.FRE_TITLE, SETUP_INSTITUTE.IST_NAME, SYS_SETUP_LANGUAGE.LAN_TITLE, "+
                    "TCC_INSTRUCTOR, "+
                    " TND_COURSECALENDER.TR_ID, SETUP_TRAININGRESOURCE.TR_TITLE, TCC_VENUE, TND_COURSECALENDER.FRE_ID, " +
                    " TCC_FROMDATE, TCC_TODATE, " +
                    " TCC_ACTIVE_BEFORE_DATE, TCC_COURSEFEE,TCC_OTHERCOST, TCC_MAX_SEATS, TND_COURSECALENDER.LAN_ID, " +
                    "TND_COURSECALENDER.CPY_ID,TND_COURSECALENDER.TCC_INT_TR_RESOURCE,TND_COURSECALENDER.TCC_DESCRIPTION," +
                    "TND_COURSECALENDER.ASF_ID_EMP,TND_COURSECALENDER.ASF_ID_HR,TND_COURSECALENDER.TCC_MIN_SEATS,TND_COURSECALENDER.TCC_ID " + 
                    "  FROM TND_COURSECALENDER " +
                    " JOIN SYS_SETUP_FREQUENCY ON TND_COURSECALENDER.FRE_ID = SYS_SETUP_FREQUENCY.FRE_ID "+
                    "JOIN SETUP_INSTITUTE ON TND_COURSECALENDER.IST_ID = SETUP_INSTITUTE.IST_ID JOIN SYS_SETUP_LANGUAGE "+
                    " ON TND_COURSECALENDER.LAN_ID = SYS_SETUP_LANGUAGE.LAN_ID LEFT OUTER JOIN SETUP_TRAININGRESOURCE " +
                    " ON SETUP_TRAININGRESOURCE.TR_ID = TND_COURSECALENDER.TR_ID " +
                    " LEFT OUTER JOIN SETUP_EMPLOYEE " +
                    " ON SETUP_TRAININGRESOURCE.TR_ID = SETUP_EMPLOYEE.EMP_ID " +
                    " Where TND_COURSECALENDER.CRS_ID\t='" + EscapeSqlValue(_id.ToString())+"'";

            DataSet DSTrainingQuestCalendar;

            // A provider that is neither OracleClient nor SqlClient gets an empty DataSet with no
            // tables, so there is no Tables[0] to read.
            if (db.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                DSTrainingQuestCalendar = db.ExecuteDataSet(CommandType.Text, strOracle);
            }
            else if (db.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                DSTrainingQuestCalendar = db.ExecuteDataSet(CommandType.Text, strSQL);
            }
            else
            {
                DSTrainingQuestCalendar = new DataSet();
            }

            IEnvelope e = new Envelope();
            e.SetMaster(DSTrainingQuestCalendar);
            return e;

            #endregion

        }

        public IEnvelope GetAllCalendarCourses()
        {
            #region Implement body here
            Database db = DatabaseFactory.CreateDatabase();

            // DISTINCT collapses the many calendars of one course into a single row of course ID
            // and title. The inner join limits the list to courses that have at least one
            // calendar.
            string strSql = "SELECT DISTINCT TCC.CRS_ID, SC.CRS_TITLE FROM " +
                            "SETUP_COURSE  SC INNER JOIN " +
                            " TND_COURSECALENDER TCC ON SC.CRS_ID = TCC.CRS_ID ";
                 
            DataSet DSTrainingQuestCalendar = db.ExecuteDataSet(CommandType.Text, strSql);
            IEnvelope e = new Envelope();
            e.SetMaster(DSTrainingQuestCalendar);
            return e;
            #endregion
        }

        public IEnvelope GetAllCourseCalendarInstitute(IEnvelope _envelope)
        {
            #region Implement body here

            // The master is the course ID as a string.
            string _id = (string)_envelope.GetMaster();
            // The INSTITUTE label adds the sequence in parentheses, so institute Central with
            // sequence 2 reads Central (2). Oracle's CONCAT takes only two arguments, so its text
            // nests the calls to build the same label.
            Database db = DatabaseFactory.CreateDatabase();

            /*Oracle*/
            string strOrac = "SELECT  SI.IST_NAME, CONCAT(SI.IST_NAME, " +
                                "CONCAT(CONCAT(' (', TCC.TCC_SEQ_NO), ')')) AS INSTITUTE, TCC.IST_ID, SI.IST_NAME, " +
                                "TCC.TCC_SEQ_NO, TCC.CRS_ID " +
                               "FROM TND_COURSECALENDER TCC INNER JOIN " +
                                "SETUP_INSTITUTE SI ON TCC.IST_ID = SI.IST_ID "  + 
                                "WHERE TCC.CRS_ID = '" + EscapeSqlValue(_id) + "'";

            /*SQL*/
            string strSql = "SELECT  SI.IST_NAME + ' (' + CAST(TCC.TCC_SEQ_NO AS VARCHAR(10)) + ')' AS INSTITUTE, TCC.IST_ID, SI.IST_NAME, " +
                                "TCC.TCC_SEQ_NO, TCC.CRS_ID " +
                               "FROM TND_COURSECALENDER AS TCC INNER JOIN " +
                                "SETUP_INSTITUTE SI ON TCC.IST_ID = SI.IST_ID " +
                                "WHERE TCC.CRS_ID = '" + EscapeSqlValue(_id) + "'";

            // Starting from an empty DataSet means other providers get a set with no tables rather
            // than null.
            DataSet DSCalendarInst = new DataSet();
            if (db.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                DSCalendarInst = db.ExecuteDataSet(CommandType.Text, strOrac);
            }
            else if (db.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                DSCalendarInst = db.ExecuteDataSet(CommandType.Text, strSql);
            }
            
            IEnvelope e = new Envelope();
            e.SetMaster(DSCalendarInst);
            return e;
            #endregion
        }

        public IEnvelope SelectAllCalendarInstitute()
        {
            #region Implement body here
            // Builds the same institute labels as GetAllCourseCalendarInstitute, but across every
            // course with no filter; other providers again get an empty DataSet.
            Database db = DatabaseFactory.CreateDatabase();

            /*Oracle*/
            string strOrac = "SELECT  SI.IST_NAME, CONCAT(SI.IST_NAME, " +
                                "CONCAT(CONCAT(' (', TCC.TCC_SEQ_NO), ')')) AS INSTITUTE, TCC.IST_ID, SI.IST_NAME, " +
                                "TCC.TCC_SEQ_NO, TCC.CRS_ID " +
                               "FROM TND_COURSECALENDER TCC INNER JOIN " +
                                "SETUP_INSTITUTE SI ON TCC.IST_ID = SI.IST_ID ";
            /*SQL*/
            string strSql = "SELECT  SI.IST_NAME + ' (' + CAST(TCC.TCC_SEQ_NO AS VARCHAR(10)) + ')' AS INSTITUTE, TCC.IST_ID, SI.IST_NAME, " +
                                "TCC.TCC_SEQ_NO, TCC.CRS_ID " +
                               "FROM TND_COURSECALENDER AS TCC INNER JOIN " +
                                "SETUP_INSTITUTE SI ON TCC.IST_ID = SI.IST_ID ";

            DataSet DSCalendarInst = new DataSet();
            if (db.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                DSCalendarInst = db.ExecuteDataSet(CommandType.Text, strOrac);
            }
            else if (db.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                DSCalendarInst = db.ExecuteDataSet(CommandType.Text, strSql);
            }

          
            IEnvelope e = new Envelope();
            e.SetMaster(DSCalendarInst);
            return e;
            #endregion
        }

        public IEnvelope GetCourseCalendarBySequence(IEnvelope _envelope)
        {
            #region Implement body here
            // The master is the sequence number as a string. CRS_ID is not filtered, so rows with
            // that sequence number come back from every course.
            string _seqNo = (string)_envelope.GetMaster();
            Database db = DatabaseFactory.CreateDatabase();

            string strSql = "SELECT * FROM TND_COURSECALENDER WHERE TCC_SEQ_NO = '" + EscapeSqlValue(_seqNo) + "'";

            DataSet DSCalendar = db.ExecuteDataSet(CommandType.Text, strSql);

            IEnvelope e = new Envelope();
            e.SetMaster(DSCalendar);
            return e;
            #endregion
        }

        public IEnvelope SelectMaxCalenderSeqNo(string CRSID)
        {
            #region implementation body
            Database db = DatabaseFactory.CreateDatabase();

            IEnvelope _env= new Envelope();
            // MAX + 1 proposes the next sequence within one course, so existing numbers 1, 2 and 5
            // give 6. A course with no calendars makes MAX NULL, so the single TCC_SEQ_NO value is
            // DBNull and the caller must choose the first number itself.
            DataSet DS = db.ExecuteDataSet(CommandType.Text, "SELECT MAX(TCC_SEQ_NO) + 1  TCC_SEQ_NO FROM TND_COURSECALENDER WHERE CRS_ID = '" + EscapeSqlValue(CRSID) + "'");
            _env.SetMaster(DS);
            return _env;
            
            #endregion
        }

        //Doubles single quotes so a value can be placed inside a quoted SQL literal
        private static string EscapeSqlValue(string _value)
        {
            // A null input returns null, which adds nothing when concatenated, so the caller's
            // quotes become an empty literal.
            return _value == null ? null : _value.Replace("'", "''");
        }
        #endregion
    }
}
