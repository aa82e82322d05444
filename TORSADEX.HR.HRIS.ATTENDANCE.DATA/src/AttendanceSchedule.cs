/*
 * Data access for attendance schedules and for the leave and roster records that posting touches.
 * Most methods build their SQL as text, run it on the default database from DatabaseFactory, and
 * return either the affected row count or a DataSet set as the master of a new Envelope. Where
 * Oracle and SQL Server need different date syntax, the provider is chosen by looking for
 * OracleClient or SqlClient in the type name of db.DbProviderFactory. Several update methods first
 * read the stored row and copy its values onto the schema object they were given, so callers see
 * those changes after the call. Most text values pass through EscapeSql before being quoted, while
 * criteria strings are appended as given.
 */
using System;
using System.Data;
using System.Text;
using Microsoft.Practices.EnterpriseLibrary.Data; 

using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.ATTENDANCE.CORE;

namespace TORSADEX.HR.HRIS.ATTENDANCE.DATA
{
    /// <summary>
    /// Implements IDBAttendanceSchedule. The business layer reaches it through
    /// AttendanceDataFactory.GetAttendanceSchedule and casts it to ICRUDOperations or
    /// IDBAttendanceSchedule. The class has no fields, so each call creates its own Database object
    /// and nothing carries over between calls.
    /// </summary>
    class AttendanceSchedule : IDBAttendanceSchedule
    {
        #region ICRUDOperation Members

        /// <summary>
        /// Activation is not one of this table's operations; every call throws
        /// NotSupportedException without touching the database.
        /// </summary>
        public int Activate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// As with Activate, every call throws NotSupportedException.
        /// </summary>
        public int Deactivate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Inserts one schedule row, writing NULL wherever the schema holds the sentinel for "not
        /// set". Returns the number of rows affected.
        /// </summary>
        public int Create(IEnvelope _envelope)
        {
            // With no name argument, Enterprise Library returns the application's configured
            // default database. The same db is passed to SetDateFormat, so date literals suit that
            // provider.
            Database db = DatabaseFactory.CreateDatabase();

            // The master must be an AttendanceScheduleSchema; any other type throws
            // InvalidCastException before any SQL is built.
            AttendanceScheduleSchema entity = (AttendanceScheduleSchema)_envelope.GetMaster();
            string sqlCom = string.Empty;
            // The 23 columns listed here are filled, in the same order, by the 23 appends that
            // follow. Adding a column means adding its value at the same position.
            sqlCom = sqlCom + " INSERT INTO ATT_ATTENDANCE_SCHEDULE(ASS_ID,EMP_ID,CLP_ID,ATS_ID,ATD_REMARKS,ATD_SCHEDULE_DATE,";
            sqlCom += " ATS_START_TIME,ATS_TIME_END,ATD_ACTUAL_ARRIVAL_TIME,ATD_ACTUAL_DEPARTURE_TIME,ATD_WORKED_HOURS,ATD_EARLY_IN,ATD_EARLY_OUT,";
            sqlCom += " ATD_LATE_IN,ATD_LATE_OUT,ATD_IN_MISS,ATD_OUT_MISS,ATD_STATUS,ATD_NONWORKING_SHIFT,ATD_DISASTER_TAG,ATD_LATEIN_ALLOWED,ATD_EARLYOUT_ALLOWED,LT_ID ) VALUES (";
         
            // An ID of 0 is written as NULL and any other ID is quoted as text, while PeriodID two
            // lines down goes in unquoted as a number. The business layer's InsertAttenSchedule
            // sets ID to SelectMaxIdNumber() + 1 before calling.
            sqlCom+= entity.ID==0?"NULL,":"'"+entity.ID+"',";
            sqlCom += string.IsNullOrEmpty(entity.EmployeeID)?"NULL,":"'"+EscapeSql(entity.EmployeeID)+"',"; 
            sqlCom+= entity.PeriodID==0?"NULL,":""+entity.PeriodID+",";
            sqlCom+= string.IsNullOrEmpty(entity.ShiftID)?"NULL,":"'"+EscapeSql(entity.ShiftID)+"',";
            sqlCom+= string.IsNullOrEmpty(entity.Remarks)?"NULL,":"'"+EscapeSql(entity.Remarks)+"',";         
            // A date that prints as 01/01/0001 is DateTime's default value, meaning the caller
            // left it unset, and is written as NULL. Any other date is turned into a literal by
            // GlobalVariableClass.SetDateFormat.
            sqlCom+= entity.ScheduleDate.ToString("MM/dd/yyyy")=="01/01/0001"?"NULL,":GlobalVariableClass.SetDateFormat (entity.ScheduleDate,db)+",";
            sqlCom+= entity.ShiftArrivalTime.ToString("MM/dd/yyyy")=="01/01/0001"?"NULL,":GlobalVariableClass.SetDateFormat (entity.ShiftArrivalTime,db)+",";
            sqlCom+= entity.ShiftDepartureTime.ToString("MM/dd/yyyy")=="01/01/0001"?"NULL,":GlobalVariableClass.SetDateFormat (entity.ShiftDepartureTime,db)+",";
            sqlCom+= entity.ActualArrivalTime.ToString("MM/dd/yyyy")=="01/01/0001"?"NULL,":GlobalVariableClass.SetDateFormat (entity.ActualArrivalTime,db)+",";            
            sqlCom+= entity.ActualDepartureTime.ToString("MM/dd/yyyy")=="01/01/0001"?"NULL,":GlobalVariableClass.SetDateFormat (entity.ActualDepartureTime,db)+",";            
            // From here on, -1 marks a missing numeric value and becomes NULL, while 0 is a real
            // value and is written as 0. For example, WorkedHours -1 gives NULL and WorkedHours 8
            // gives 8.
            sqlCom+= entity.WorkedHours ==-1?"NULL,":""+entity.WorkedHours+",";
            sqlCom += entity.EarlyInTag == -1 ? "NULL," : "" + entity.EarlyInTag + ",";
            sqlCom += entity.EarlyOutTag == -1 ? "NULL," : "" + entity.EarlyOutTag + ",";
            sqlCom += entity.LateInTag == -1 ? "NULL," : "" + entity.LateInTag + ",";
            sqlCom += entity.LateOutTag == -1 ? "NULL," : "" + entity.LateOutTag + ",";            
            sqlCom+= entity.InMissTag == -1?"NULL,":""+entity.InMissTag+",";
            sqlCom+= entity.OutMissTag == -1?"NULL,":""+entity.OutMissTag+",";  
            sqlCom += entity.Status == -1 ? "NULL," : "" + entity.Status + ",";
            sqlCom += entity.NonWorkingShift == -1 ? "NULL," : "" + entity.NonWorkingShift + ",";
            sqlCom+= entity.DisasterValue == -1?"NULL,":""+entity.DisasterValue+",";            
            sqlCom += entity.LateInAllowed == -1 ? "NULL," : "" + entity.LateInAllowed + ",";
            sqlCom += entity.EarlOutAllowed == -1 ? "NULL," : "" + entity.EarlOutAllowed + ",";
            // The last value closes the VALUES list with ')' instead of a comma, so this line must
            // stay last.
            sqlCom += string.IsNullOrEmpty(entity.LeaveTypeID) ? "NULL)" : "'" + EscapeSql(entity.LeaveTypeID) + "')";
            // Returns the rows affected, normally 1. InsertAttenSchedule in the business layer
            // ignores this count.
            return db.ExecuteNonQuery(System.Data.CommandType.Text, sqlCom);
        }
        
        /// <summary>
        /// Despite the method's name, the row is found by ASS_ID alone, not by employee and date.
        /// Each optional SET clause ends with a comma, and ATD_REMARKS is always appended last
        /// without one, so the list is valid whichever options are on. ShiftID and Remarks must be
        /// non-null where they are used, because Replace is called on them directly.
        /// </summary>
        public int UpdateScheduleByDateAndEmpId(IEnvelope _envelope)
        {
            AttendanceScheduleSchema entity = (AttendanceScheduleSchema)_envelope.GetMaster();
            StringBuilder SQLcom = new StringBuilder();
            Database db = DatabaseFactory.CreateDatabase();
            SQLcom.Append("UPDATE ATT_ATTENDANCE_SCHEDULE SET ");
            // When oldShift prints as 0, the shift is rewritten, along with its start and end
            // times when they are set. Any other value leaves those three columns as stored.
            if (entity.oldShift.ToString() == "0")
            {
                SQLcom.Append(" ATS_ID ='" + entity.ShiftID.Replace("'", "''") + "',");
                if (entity.ShiftArrivalTime.ToString("MM/dd/yyyy") != "01/01/0001")
                    SQLcom.Append(" ATS_START_TIME = " + GlobalVariableClass.SetDateFormat(entity.ShiftArrivalTime, db) + ",");
                if (entity.ShiftDepartureTime.ToString("MM/dd/yyyy") != "01/01/0001")
                    SQLcom.Append(" ATS_TIME_END = " + GlobalVariableClass.SetDateFormat(entity.ShiftDepartureTime, db) + ",");
            }
            // Each allowance flag is compared to 1 through ToString(). Only on a match is the
            // column set to 1 and, when the grace time is not the default date, the grace time
            // written. A flag of 0 does not clear a stored flag or grace time.
            if (entity.LateInAllowed.ToString()=="1")
            {
                SQLcom.Append(" ATD_LATEIN_ALLOWED = 1 ,"); 
                if (entity.GraceTimeLateIn.ToString("MM/dd/yyyy") != "01/01/0001")
                    SQLcom.Append(" ATD_GRACE_TIMEIN = " + GlobalVariableClass.SetDateFormat(entity.GraceTimeLateIn, db) + ",");
            }
            if (entity.EarlOutAllowed.ToString() == "1")
            {
                SQLcom.Append(" ATD_EARLYOUT_ALLOWED = 1 ,");
                if (entity.GraceTimeEarlyOut.ToString("MM/dd/yyyy") != "01/01/0001")
                    SQLcom.Append(" ATD_GRACE_TIMEOUT = " + GlobalVariableClass.SetDateFormat(entity.GraceTimeEarlyOut,db) + ",");
            }

            // DisasterTag decides whether the column is written, but the value written is
            // DisasterValue.
            if (entity.DisasterTag.ToString() == "1")
            {
                SQLcom.Append(" ATD_DISASTER_TAG =" + entity.DisasterValue + ",");

            }
           
            // Remarks is written on every call, so an empty Remarks clears the stored remarks.
            SQLcom.Append(" ATD_REMARKS ='" + entity.Remarks.Replace("'", "''") + "'");
            SQLcom.Append(" WHERE ASS_ID ='" + entity.ID + "'");

            // Returns the rows affected. UpdateBulkSchedule sums these counts and commits only
            // when the total is above 0, so an unmatched ASS_ID counts as nothing updated.
            return db.ExecuteNonQuery(CommandType.Text, SQLcom.ToString());
        }

        /// <summary>
        /// Overwrites the row found by ASS_ID with every listed column from the schema. Unlike
        /// Create, no sentinel becomes NULL here: a -1 tag is stored as -1, and unset dates go
        /// through SetDateFormat like real ones. EmployeeID, ShiftID and Remarks must be non-null.
        /// CLP_ID, ATD_NONWORKING_SHIFT and the disaster and allowance columns are left untouched.
        /// </summary>
        public int Update(IEnvelope _envelope)
        {
            AttendanceScheduleSchema entity = (AttendanceScheduleSchema)_envelope.GetMaster();
            StringBuilder SQLcom = new StringBuilder();
            Database db = DatabaseFactory.CreateDatabase();
            SQLcom.Append("UPDATE ATT_ATTENDANCE_SCHEDULE SET ");
            SQLcom.Append(" EMP_ID ='" + entity.EmployeeID.Replace("'", "''") + "',");
            SQLcom.Append(" ATS_ID ='" + entity.ShiftID.Replace("'", "''") + "',");
            SQLcom.Append(" ATD_REMARKS ='" + entity.Remarks.Replace("'", "''") + "',");
            SQLcom.Append(" ATD_SCHEDULE_DATE = " + GlobalVariableClass.SetDateFormat(entity.ScheduleDate,db) + ",");
            SQLcom.Append(" ATS_START_TIME = " + GlobalVariableClass.SetDateFormat(entity.ShiftArrivalTime,db) + ",");
            SQLcom.Append(" ATS_TIME_END = " + GlobalVariableClass.SetDateFormat(entity.ShiftDepartureTime,db) + ",");
            SQLcom.Append(" ATD_ACTUAL_ARRIVAL_TIME = " + GlobalVariableClass.SetDateFormat(entity.ActualArrivalTime,db) + ",");
            SQLcom.Append(" ATD_ACTUAL_DEPARTURE_TIME = " + GlobalVariableClass.SetDateFormat(entity.ActualDepartureTime,db) + ",");            
            SQLcom.Append(" ATD_WORKED_HOURS = " + entity.WorkedHours+",");
            SQLcom.Append(" ATD_EARLY_IN = "+entity.EarlyInTag+",");
            SQLcom.Append(" ATD_EARLY_OUT = "+entity.EarlyOutTag+",");
            SQLcom.Append(" ATD_LATE_IN = "+entity.LateInTag+",");
            SQLcom.Append(" ATD_LATE_OUT = "+entity.LateOutTag+",");
            SQLcom.Append(" ATD_IN_MISS = "+entity.InMissTag+",");
            SQLcom.Append(" ATD_OUT_MISS = "+entity.OutMissTag+",");
            SQLcom.Append(" ATD_STATUS = "+entity.Status+",");
            SQLcom.Append(" LT_ID = '" + EscapeSql(entity.LeaveTypeID)+"'");
            SQLcom.Append(" WHERE ASS_ID ='" + entity.ID + "'");

            return db.ExecuteNonQuery(CommandType.Text, SQLcom.ToString());
        }

        /// <summary>
        /// Writes remarks, status, login user and leave type to one employee's schedule rows for
        /// one day, skipping rows marked as a non-working shift. EditLeavesOnPosting in the
        /// business layer calls it for each posted schedule, but only when the AttendanceModule
        /// setting is 1. The two branches set the same four columns and differ only in how the date
        /// is compared.
        /// </summary>
        public int UpdateLeaveTypeOnPosting(IEnvelope _envelope)
        {
            AttendanceScheduleSchema entity = (AttendanceScheduleSchema)_envelope.GetMaster();
            StringBuilder SQLcom = new StringBuilder();
            Database db = DatabaseFactory.CreateDatabase();

            // The provider is identified from the type name of its factory: OracleClient gets
            // TO_DATE syntax and SqlClient gets CONVERT.
            if (db.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                SQLcom.Append("UPDATE ATT_ATTENDANCE_SCHEDULE SET ");
                SQLcom.Append(" ATD_REMARKS ='" + entity.Remarks.Replace("'", "''") + "',");
                SQLcom.Append(" ATD_STATUS = " + entity.Status + ",");                
                SQLcom.Append(" login_user_id = '" + EscapeSql(entity.LoginUserId) + "',");
                SQLcom.Append(" LT_ID = '" + EscapeSql(entity.LeaveTypeID) + "'");
                // TO_DATE with YYYY-MM-DD yields midnight of that day, so on Oracle only rows
                // whose stored schedule date has no time part match.
                SQLcom.Append(" WHERE ATD_SCHEDULE_DATE = TO_DATE('" + entity.ScheduleDate.ToString("yyyy-MM-dd") + "', 'YYYY-MM-DD') AND EMP_ID='" + entity.EmployeeID.Replace("'", "''") + "'" + " AND  ATD_NONWORKING_SHIFT=0");
            }
            else if (db.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                SQLcom.Append("UPDATE ATT_ATTENDANCE_SCHEDULE SET ");
                SQLcom.Append(" ATD_REMARKS ='" + entity.Remarks.Replace("'", "''") + "',");
                SQLcom.Append(" ATD_STATUS = " + entity.Status + ",");                
                SQLcom.Append(" login_user_id = '" + EscapeSql(entity.LoginUserId) + "',");
                SQLcom.Append(" LT_ID = '" + EscapeSql(entity.LeaveTypeID) + "'");
                // On SQL Server the date is passed as MM/dd/yyyy text. CONVERT style 101 is the
                // mm/dd/yyyy style, and the result is compared with ATD_SCHEDULE_DATE.
                SQLcom.Append(" WHERE ATD_SCHEDULE_DATE = CONVERT(VARCHAR(10), '" + entity.ScheduleDate.ToString("MM/dd/yyyy") + "', 101) AND EMP_ID='" + entity.EmployeeID.Replace("'", "''") + "'" + " AND ATD_NONWORKING_SHIFT=0");
            }

            return db.ExecuteNonQuery(CommandType.Text, SQLcom.ToString());
             
        }

        /// <summary>
        /// Uses the same row selection and the same first three columns as
        /// UpdateLeaveTypeOnPosting, and the Oracle branch is identical to it. On SQL Server,
        /// however, the leave type written depends on whether both actual times are present.
        /// </summary>
        public int UpdateLeaveTypeInLeaveDetailOnPosting(IEnvelope _envelope)
        {           
            AttendanceScheduleSchema entity = (AttendanceScheduleSchema)_envelope.GetMaster();
            StringBuilder SQLcom = new StringBuilder();
            Database db = DatabaseFactory.CreateDatabase();

            if (db.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                SQLcom.Append("UPDATE ATT_ATTENDANCE_SCHEDULE SET ");
                SQLcom.Append(" ATD_REMARKS ='" + entity.Remarks.Replace("'", "''") + "',");
                SQLcom.Append(" ATD_STATUS = " + entity.Status + ",");                
                SQLcom.Append(" login_user_id = '" + EscapeSql(entity.LoginUserId) + "',");
                SQLcom.Append(" LT_ID = '" + EscapeSql(entity.LeaveTypeID) + "'");
                SQLcom.Append(" WHERE ATD_SCHEDULE_DATE = TO_DATE('" + entity.ScheduleDate.ToString("yyyy-MM-dd") + "', 'YYYY-MM-DD') AND EMP_ID='" + entity.EmployeeID.Replace("'", "''") + "'" + " AND  ATD_NONWORKING_SHIFT=0");
            }
            else if (db.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                SQLcom.Append("UPDATE ATT_ATTENDANCE_SCHEDULE SET ");
                SQLcom.Append(" ATD_REMARKS ='" + entity.Remarks.Replace("'", "''") + "',");
                SQLcom.Append(" ATD_STATUS = " + entity.Status + ",");
                SQLcom.Append(" login_user_id = '" + EscapeSql(entity.LoginUserId) + "',");  
                // When both actual arrival and departure are set, the employee is taken to have
                // attended, and LT_ID is written as empty text.
                if (entity.ActualArrivalTime.ToString("MM/dd/yyyy") != "01/01/0001" && entity.ActualDepartureTime.ToString("MM/dd/yyyy") !="01/01/0001")
                    {
                        if( ! string.IsNullOrEmpty(entity.ActualArrivalTime.ToString()) &&  ! string.IsNullOrEmpty(entity.ActualDepartureTime.ToString()))
                            {
                                SQLcom.Append(" LT_ID = '' ");
                            }
                    }
                else
                {
                    // Otherwise the stored row for that employee and date is read first. Its times
                    // and leave type are copied onto the schema object, and the stored leave type
                    // is written back, so LT_ID keeps its current value. The copied times remain
                    // on the caller's object after the call. If no row is found, the schema's own
                    // LeaveTypeID is written.
                    string SQLSelect = "select * from ATT_ATTENDANCE_SCHEDULE WHERE ATD_SCHEDULE_DATE = CONVERT(VARCHAR(10), '" + entity.ScheduleDate.ToString("MM/dd/yyyy") + "', 101) AND EMP_ID='" + entity.EmployeeID.Replace("'", "''") + "' ";
                    DataSet AttendanceSchedule = db.ExecuteDataSet(CommandType.Text, SQLSelect.ToString());
                    if (AttendanceSchedule.Tables[0].Rows.Count > 0)
                    {
                        // ToDateTimeOrDefault keeps the schema's own value when the stored column
                        // is NULL, so a NULL stored time never replaces a time the caller
                        // supplied.
                        entity.ActualArrivalTime = ToDateTimeOrDefault(AttendanceSchedule.Tables[0].Rows[0]["ATD_ACTUAL_ARRIVAL_TIME"], entity.ActualArrivalTime);
                        entity.ActualDepartureTime = ToDateTimeOrDefault(AttendanceSchedule.Tables[0].Rows[0]["ATD_ACTUAL_DEPARTURE_TIME"], entity.ActualDepartureTime);
                        entity.LeaveTypeID = AttendanceSchedule.Tables[0].Rows[0]["LT_ID"].ToString();
                    }
                    SQLcom.Append(" LT_ID = '" + EscapeSql(entity.LeaveTypeID) + "'");
                }
                
                SQLcom.Append(" WHERE ATD_SCHEDULE_DATE = CONVERT(VARCHAR(10), '" + entity.ScheduleDate.ToString("MM/dd/yyyy") + "', 101) AND EMP_ID='" + entity.EmployeeID.Replace("'", "''") + "'" + " AND ATD_NONWORKING_SHIFT=0");                
            }

            return db.ExecuteNonQuery(CommandType.Text, SQLcom.ToString());
        }
        
        /// <summary>
        /// Helper for the Oracle branch of UpdateScheduleTimeInOutOnPosting. It reads the stored
        /// row for the schema's employee and date, fills in on the schema object whichever actual
        /// times the caller left unset or at midnight, and then replaces LeaveTypeID with the
        /// stored one. It writes nothing to the database and returns nothing; the caller sees the
        /// result through the shared object.
        /// </summary>
        private void GetData(IEnvelope _envelope) {

            AttendanceScheduleSchema entity = (AttendanceScheduleSchema)_envelope.GetMaster();
            Database db = DatabaseFactory.CreateDatabase();

            // The query uses TO_DATE, which is Oracle syntax, and GetData is only called from the
            // OracleClient branch.
            String SQLSelect = "select * from ATT_ATTENDANCE_SCHEDULE WHERE ATD_SCHEDULE_DATE = TO_DATE('" + entity.ScheduleDate.ToString("yyyy-MM-dd") + "', 'YYYY-MM-DD') AND EMP_ID='" + entity.EmployeeID.Replace("'", "''") + "' ";
            DataSet AttendanceSchedule = db.ExecuteDataSet(CommandType.Text, SQLSelect.ToString());

            // Only the first matching row is used. With no match, the schema is left unchanged.
            if (AttendanceSchedule.Tables[0].Rows.Count > 0)
            {

                // An unset arrival time takes the stored one, or stays unset if the stored column
                // is NULL.
                if (entity.ActualArrivalTime.ToString("MM/dd/yyyy") == "01/01/0001")
                {
                    entity.ActualArrivalTime = ToDateTimeOrDefault(AttendanceSchedule.Tables[0].Rows[0]["ATD_ACTUAL_ARRIVAL_TIME"], entity.ActualArrivalTime);
                }
                else if (entity.ActualArrivalTime.ToString("hh/mm/ss") == "00:00:00")
                {
                    entity.ActualArrivalTime = Convert.ToDateTime(AttendanceSchedule.Tables[0].Rows[0]["ATD_ACTUAL_ARRIVAL_TIME"]);
                }
                else if (entity.ActualArrivalTime.ToString("hh:mm:ss tt") == "12:00:00 AM")
                {
                    // Reached when the time prints as 12:00:00 AM, i.e. exactly midnight. Midnight
                    // is treated as missing and replaced by the stored value. Here the stored
                    // value is converted directly, so the stored column must not be NULL when this
                    // branch runs.
                    entity.ActualArrivalTime = Convert.ToDateTime(AttendanceSchedule.Tables[0].Rows[0]["ATD_ACTUAL_ARRIVAL_TIME"]);
                }

                // Departure follows the same cases as arrival, but every case converts the stored
                // value directly, so the stored departure column must not be NULL when a
                // replacement is needed.
                if (entity.ActualDepartureTime.ToString("MM/dd/yyyy") == "01/01/0001")
                {
                    entity.ActualDepartureTime = Convert.ToDateTime(AttendanceSchedule.Tables[0].Rows[0]["ATD_ACTUAL_DEPARTURE_TIME"]);
                }
                else if (entity.ActualDepartureTime.ToString("hh/mm/ss") == "00:00:00")
                {
                    entity.ActualDepartureTime = Convert.ToDateTime(AttendanceSchedule.Tables[0].Rows[0]["ATD_ACTUAL_DEPARTURE_TIME"]);
                }
                else if (entity.ActualDepartureTime.ToString("hh:mm:ss tt") == "12:00:00 AM")
                {
                    entity.ActualDepartureTime = Convert.ToDateTime(AttendanceSchedule.Tables[0].Rows[0]["ATD_ACTUAL_DEPARTURE_TIME"]);
                }

                // When a row exists, the stored leave type replaces the schema's own value.
                entity.LeaveTypeID = AttendanceSchedule.Tables[0].Rows[0]["LT_ID"].ToString();
             }
        }

        /// <summary>
        /// Posts actual arrival and departure times to one employee's schedule rows for one day.
        /// Both branches first decide whether to clear LT_ID, then fill missing times from the
        /// stored row, and only then append the time columns. Because of that order, a time the
        /// caller left out is written back with its stored value instead of being skipped.
        /// </summary>
        public int UpdateScheduleTimeInOutOnPosting(IEnvelope _envelope)
        {
            AttendanceScheduleSchema entity = (AttendanceScheduleSchema)_envelope.GetMaster();
            StringBuilder SQLcom = new StringBuilder();
            Database db = DatabaseFactory.CreateDatabase();
            if (db.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                SQLcom.Append("UPDATE ATT_ATTENDANCE_SCHEDULE SET ");               

                // On Oracle, the leave type is cleared only when both times are set and neither is
                // exactly midnight. In every other case GetData refreshes the schema from the
                // stored row, and LT_ID is left out of the statement, so the column keeps its
                // stored value.
                if ((entity.ActualArrivalTime.ToString("MM/dd/yyyy") != "01/01/0001") && (entity.ActualDepartureTime.ToString("MM/dd/yyyy") != "01/01/0001"))
                {
                    if ((entity.ActualArrivalTime.ToString("hh/mm/ss") != "00:00:00") && (entity.ActualDepartureTime.ToString("hh/mm/ss") != "00:00:00"))
                    {
                        if (!(string.IsNullOrEmpty(entity.ActualArrivalTime.ToString())) && !(string.IsNullOrEmpty(entity.ActualDepartureTime.ToString())))
                        {
                            if ((entity.ActualArrivalTime.ToString("hh:mm:ss tt") != "12:00:00 AM") && (entity.ActualDepartureTime.ToString("hh:mm:ss tt") != "12:00:00 AM"))
                            {
                                // The trailing comma is needed because the remarks and login user
                                // clauses always follow.
                                SQLcom.Append(" LT_ID = '' , ");
                            }
                            else
                                GetData(_envelope);
                        }
                        else
                            GetData(_envelope);
                    }
                    else
                        GetData(_envelope);
                }
                else
                {
                    GetData(_envelope);
                }
               
                // After the refresh, a time that still prints as 01/01/0001 means neither the
                // caller nor the stored row had one, so its column is left out of the SET list.
                if (entity.ActualArrivalTime.ToString("MM/dd/yyyy") != "01/01/0001")
                    SQLcom.Append(" ATD_ACTUAL_ARRIVAL_TIME = " + GlobalVariableClass.SetDateFormat(entity.ActualArrivalTime, db) + ",");
                if (entity.ActualDepartureTime.ToString("MM/dd/yyyy") != "01/01/0001")
                    SQLcom.Append(" ATD_ACTUAL_DEPARTURE_TIME = " + GlobalVariableClass.SetDateFormat(entity.ActualDepartureTime, db) + ",");
                // Remarks must be non-null because Replace is called on it. An empty value clears
                // the stored remarks.
                SQLcom.Append(" ATD_REMARKS ='" + entity.Remarks.Replace("'", "''") + "',");                
                SQLcom.Append(" login_user_id ='" + EscapeSql(entity.LoginUserId) + "'");
                // Unlike UpdateLeaveTypeOnPosting, this WHERE clause has no ATD_NONWORKING_SHIFT
                // filter, so rows for that day marked as a non-working shift also receive the
                // times.
                SQLcom.Append(" WHERE ATD_SCHEDULE_DATE = TO_DATE('" + entity.ScheduleDate.ToString("yyyy-MM-dd") + "', 'YYYY-MM-DD') AND EMP_ID='" + entity.EmployeeID.Replace("'", "''") + "'");

            }
            else if (db.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                SQLcom.Append("UPDATE ATT_ATTENDANCE_SCHEDULE SET ");
                // The SQL Server branch clears LT_ID when both times are set, without the midnight
                // check made in the Oracle branch.
                if ((entity.ActualArrivalTime.ToString("MM/dd/yyyy") != "01/01/0001") && (entity.ActualDepartureTime.ToString("MM/dd/yyyy") != "01/01/0001"))
                {
                    if (!(string.IsNullOrEmpty(entity.ActualArrivalTime.ToString())) && !(string.IsNullOrEmpty(entity.ActualDepartureTime.ToString())))
                    {
                        SQLcom.Append(" LT_ID = '' , ");
                    }
                }
                else
                {
                    // This is GetData inline with SQL Server date syntax. Both stored times
                    // replace the caller's values whenever the stored columns are not NULL,
                    // including a time the caller did set. The stored leave type is copied too,
                    // and LT_ID is again left out of the statement.
                    String SQLSelect = "select * from ATT_ATTENDANCE_SCHEDULE WHERE ATD_SCHEDULE_DATE = CONVERT(VARCHAR(10), '" + entity.ScheduleDate.ToString("MM/dd/yyyy") + "', 101) AND EMP_ID='" + entity.EmployeeID.Replace("'", "''") + "' ";
                    DataSet AttendanceSchedule = db.ExecuteDataSet(CommandType.Text, SQLSelect.ToString());

                    if (AttendanceSchedule.Tables[0].Rows.Count>0)
                    {
                        entity.ActualArrivalTime = ToDateTimeOrDefault(AttendanceSchedule.Tables[0].Rows[0]["ATD_ACTUAL_ARRIVAL_TIME"], entity.ActualArrivalTime);
                        entity.ActualDepartureTime = ToDateTimeOrDefault(AttendanceSchedule.Tables[0].Rows[0]["ATD_ACTUAL_DEPARTURE_TIME"], entity.ActualDepartureTime);
                        entity.LeaveTypeID = AttendanceSchedule.Tables[0].Rows[0]["LT_ID"].ToString();
                    }
                }

                if (entity.ActualArrivalTime.ToString("MM/dd/yyyy") != "01/01/0001")
                    SQLcom.Append(" ATD_ACTUAL_ARRIVAL_TIME = " + GlobalVariableClass.SetDateFormat(entity.ActualArrivalTime, db) + ",");
                if (entity.ActualDepartureTime.ToString("MM/dd/yyyy") != "01/01/0001")
                    SQLcom.Append(" ATD_ACTUAL_DEPARTURE_TIME = " + GlobalVariableClass.SetDateFormat(entity.ActualDepartureTime, db) + ",");
                SQLcom.Append(" ATD_REMARKS ='" + entity.Remarks.Replace("'", "''") + "',");                
                SQLcom.Append(" login_user_id ='" + EscapeSql(entity.LoginUserId) + "'");
                SQLcom.Append(" WHERE ATD_SCHEDULE_DATE = CONVERT(VARCHAR(10), '" + entity.ScheduleDate.ToString("MM/dd/yyyy") + "', 101) AND EMP_ID='" + entity.EmployeeID.Replace("'", "''") + "'");
            }

            return db.ExecuteNonQuery(CommandType.Text, SQLcom.ToString());
        }

        /// <summary>
        /// Deletes by ASS_ID, writing the ID unquoted. Returns the rows affected, which is 0 when
        /// nothing matched. DeleteBulkSchedule sums these counts to decide whether to commit.
        /// </summary>
        public int Delete(IEnvelope _envelope)
        {
            AttendanceScheduleSchema entity = (AttendanceScheduleSchema)_envelope.GetMaster();
            Database db = DatabaseFactory.CreateDatabase();
            int result = db.ExecuteNonQuery(CommandType.Text,
                @"DELETE FROM ATT_ATTENDANCE_SCHEDULE
             WHERE ASS_ID = " + entity.ID
                );
            return result;
        }

        /// <summary>
        /// The envelope's master must be a string holding the ID. Any other type makes the cast
        /// throw, and a null master throws at ToString. The resulting DataSet is returned as the
        /// master of a new envelope.
        /// </summary>
        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            string ID = (string)_envelope.GetMaster();
            string sqlCom = string.Empty;
            sqlCom = @"SELECT *
                    FROM ATT_ATTENDANCE_SCHEDULE 
                    WHERE ASS_ID = '" + EscapeSql(ID.ToString()) + @"'";
            Database db = DatabaseFactory.CreateDatabase();
            DataSet entitiesDS = db.ExecuteDataSet(CommandType.Text, sqlCom);
            IEnvelope env = new Envelope();
            env.SetMaster(entitiesDS);
            return env;
        }

        /// <summary>
        /// Selects by employee and date, whereas SelectByID selects by ID. Any provider other than
        /// SqlClient gets the Oracle TO_DATE form here.
        /// </summary>
        public IEnvelope SelectByIdAndDate(IEnvelope _envelope)
        {
            AttendanceScheduleSchema entity = (AttendanceScheduleSchema)_envelope.GetMaster();
            Database db = DatabaseFactory.CreateDatabase();
            string sqlCom = string.Empty;            
            if (db.DbProviderFactory.ToString().Contains("SqlClient"))
                sqlCom = "select * from ATT_ATTENDANCE_SCHEDULE WHERE ATD_SCHEDULE_DATE = CONVERT(VARCHAR(10), '" + entity.ScheduleDate.ToString("MM/dd/yyyy") + "', 101) AND EMP_ID='" + EscapeSql(entity.EmployeeID) + "' ";
            else
                sqlCom = "select * from ATT_ATTENDANCE_SCHEDULE WHERE ATD_SCHEDULE_DATE = TO_DATE('" + entity.ScheduleDate.ToString("yyyy-MM-dd") + "', 'YYYY-MM-DD') AND EMP_ID='" + EscapeSql(entity.EmployeeID) + "' ";
            
            DataSet entitiesDS = db.ExecuteDataSet(CommandType.Text, sqlCom);
            IEnvelope env = new Envelope();
            env.SetMaster(entitiesDS);
            return env;
        }

        /// <summary>
        /// _status is not used, so every row of the table is returned whatever the caller asks for.
        /// </summary>
        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database db = DatabaseFactory.CreateDatabase();
            string SQLSelect = "";
            SQLSelect = "SELECT * FROM ATT_ATTENDANCE_SCHEDULE";
            DataSet entitiesDS = db.ExecuteDataSet(System.Data.CommandType.Text, SQLSelect);
            IEnvelope env = new Envelope();
            env.SetMaster(entitiesDS);
            return env;
        }

        /// <summary>
        /// Casting ASS_ID to int requires every stored ID to be numeric text for the query to
        /// succeed. An empty table gives DBNull, which maps to 0, so the business layer's first ID
        /// is 1. With a maximum of 41, the next ID is 42.
        /// </summary>
        public int SelectMaxIdNumber()
        {
            Database dataBase = DatabaseFactory.CreateDatabase();
            // Each call runs a fresh MAX query. When InsertAttenSchedule works through a list,
            // each inserted row raises the maximum, so consecutive items get consecutive IDs.
            object result = dataBase.ExecuteScalar(System.Data.CommandType.Text, "SELECT  Max(Cast(ASS_ID as int)) MAXID FROM ATT_ATTENDANCE_SCHEDULE");
            if (result != System.DBNull.Value) return Convert.ToInt32(result);
            else return 0;
        }
       
        #endregion


        /// <summary>
        /// Removes only rows with ATD_STATUS 0, so rows with any other status are kept even when
        /// InsertAttenSchedule then inserts a new row for the same day. A null or empty employee
        /// ID, or a provider that is neither OracleClient nor SqlClient, leaves sqlCom empty;
        /// nothing is run and 0 is returned.
        /// </summary>
        public int DeleteByEmpIdAndDates(string _emp, DateTime _schdate)
        {
            string sqlCom = string.Empty;
            int result = 0;
            Database db = DatabaseFactory.CreateDatabase();
            if (db.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                if (!string.IsNullOrEmpty(_emp))
                {
                    // On Oracle the stored date is compared with midnight of the given day, so
                    // only a row whose date has no time part matches.
                    sqlCom = @"DELETE FROM ATT_ATTENDANCE_SCHEDULE 
                            WHERE ATD_STATUS = 0 AND EMP_ID ='" + EscapeSql(_emp) + @"' AND
                            ATD_SCHEDULE_DATE = TO_DATE('" + _schdate.ToString("yyyy-MM-dd") + @"', 'YYYY-MM-DD')";
                }
            }
            else if (db.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                if (!string.IsNullOrEmpty(_emp))
                {
                    // On SQL Server both sides are converted to mm/dd/yyyy text with style 101, so
                    // the time of day on the stored date is ignored. For example, a row at 2:30 PM
                    // on that day still matches.
                    sqlCom = @"DELETE FROM ATT_ATTENDANCE_SCHEDULE 
                            WHERE ATD_STATUS = 0 AND EMP_ID ='" + EscapeSql(_emp) + @"' AND
                           CONVERT(VARCHAR(10), ATD_SCHEDULE_DATE, 101) = CONVERT(VARCHAR(10), '" + _schdate.ToString("MM/dd/yyyy") + @"', 101)";
                }
            }
            if (!string.IsNullOrEmpty(sqlCom))
                result = db.ExecuteNonQuery(CommandType.Text, sqlCom);
            return result;
        }

        /// <summary>
        /// _emp is placed inside IN(...) as given, so it must already be a comma-separated list of
        /// quoted IDs, such as 'E1','E2'. Only rows with ATD_STATUS 0 are returned, and the inner
        /// joins drop schedules whose employee or shift has no matching row.
        /// </summary>
        public IEnvelope SelectSchedulesbyDateAndEmp(string _emp,DateTime _startdate,DateTime _enddate)
        {
            Database db = DatabaseFactory.CreateDatabase();
            string sqlCom = string.Empty;
            if (db.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                // On Oracle, BETWEEN compares date values and its upper bound is midnight of the
                // end day, so a row later on that day falls outside the range.
                sqlCom = @"SELECT " + GlobalVariableClass.CancatenateString("EMP.EMP_CODE", "EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME") + @" EMPFULLNAME,
                    SCH.ASS_ID,SCH.EMP_ID,SCH.ATD_REMARKS,SCH.ATD_SCHEDULE_DATE,SCH.CLP_ID,SCH.ATS_ID,SCH.ATD_STATUS,
                    SCH.ATS_START_TIME,SCH.ATS_TIME_END,SCH.ATD_LATEIN_ALLOWED,
                    SCH.ATD_EARLYOUT_ALLOWED,SCH.ATD_GRACE_TIMEIN,SCH.ATD_GRACE_TIMEOUT,SHT.ATS_SHORT_DESC
                    FROM ATT_ATTENDANCE_SCHEDULE SCH
                    INNER JOIN SETUP_EMPLOYEE EMP ON SCH.EMP_ID=EMP.EMP_ID
                    INNER JOIN ATT_SHIFT SHT ON SCH.ATS_ID=SHT.ATS_ID
                    WHERE SCH.ATD_STATUS=0 AND 
                    SCH.ATD_SCHEDULE_DATE between TO_DATE('" + _startdate.ToString("yyyy-MM-dd") + @"', 'YYYY-MM-DD') and TO_DATE('" + _enddate.ToString("yyyy-MM-dd") + @"', 'YYYY-MM-DD')
                    and EMP.EMP_ID IN(" + _emp + ")";
            }
            else if (db.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                // Style 112 renders the date as yyyymmdd text, so a text BETWEEN keeps date order
                // and includes both end days. Any time on the last day still matches, because its
                // text equals the upper bound.
                sqlCom = @"SELECT " + GlobalVariableClass.CancatenateString("EMP.EMP_CODE", "EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME") + @" EMPFULLNAME,
                    SCH.ASS_ID,SCH.EMP_ID,SCH.ATD_REMARKS,SCH.ATD_SCHEDULE_DATE,SCH.CLP_ID,SCH.ATS_ID,SCH.ATD_STATUS,
                    SCH.ATS_START_TIME,SCH.ATS_TIME_END,SCH.ATD_LATEIN_ALLOWED,
                    SCH.ATD_EARLYOUT_ALLOWED,SCH.ATD_GRACE_TIMEIN,SCH.ATD_GRACE_TIMEOUT,SHT.ATS_SHORT_DESC
                    FROM ATT_ATTENDANCE_SCHEDULE SCH
                    INNER JOIN SETUP_EMPLOYEE EMP ON SCH.EMP_ID=EMP.EMP_ID
                    INNER JOIN ATT_SHIFT SHT ON SCH.ATS_ID=SHT.ATS_ID
                    WHERE SCH.ATD_STATUS=0 AND 
                    CONVERT(VARCHAR(8), SCH.ATD_SCHEDULE_DATE, 112)  between '" + _startdate.ToString("yyyyMMdd") + @"' and '" + _enddate.ToString("yyyyMMdd") + @"'
                    and EMP.EMP_ID IN(" + _emp + ")";                
            }
            DataSet entitiesDS = db.ExecuteDataSet(CommandType.Text, sqlCom);
            IEnvelope env = new Envelope();
            env.SetMaster(entitiesDS);
            return env;
        }

        /// <summary>
        /// A _status of 1 drops the status filter and returns schedules of every status; any other
        /// value keeps only ATD_STATUS 0. The optional filter carries its own trailing AND, so it
        /// can sit directly before the date condition.
        /// </summary>
        public IEnvelope SelectSchedulesbyCri(string _cri,DateTime _startdate,DateTime _enddate,int _status)
        {
            Database db = DatabaseFactory.CreateDatabase();
            string sqlCom = string.Empty;
            StringBuilder SQLadd = new StringBuilder();
            if (_status == 1)
                SQLadd.Append("");
            else
                SQLadd.Append(" SCH.ATD_STATUS=0 AND");                
            // A non-empty _cri is appended after AND as a raw condition. An empty one leaves only
            // the status and date filters.
            if (!string.IsNullOrEmpty(_cri))
            {
                if (db.DbProviderFactory.ToString().Contains("OracleClient"))
                {
                    sqlCom = @"SELECT " + GlobalVariableClass.CancatenateString("EMP.EMP_CODE", "EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME") + @" EMPFULLNAME,
                    SCH.ASS_ID,SCH.EMP_ID,SCH.ATD_REMARKS,SCH.ATD_SCHEDULE_DATE,SCH.CLP_ID,SCH.ATS_ID,SCH.ATD_STATUS,
                    SCH.ATS_START_TIME,SCH.ATS_TIME_END,SCH.ATD_LATEIN_ALLOWED,
                    SCH.ATD_EARLYOUT_ALLOWED,SCH.ATD_GRACE_TIMEIN,SCH.ATD_GRACE_TIMEOUT,SHT.ATS_SHORT_DESC
                    FROM ATT_ATTENDANCE_SCHEDULE SCH
                    INNER JOIN SETUP_EMPLOYEE EMP ON SCH.EMP_ID=EMP.EMP_ID
                    INNER JOIN ATT_SHIFT SHT ON SCH.ATS_ID=SHT.ATS_ID
                    WHERE " + SQLadd + @"
                    SCH.ATD_SCHEDULE_DATE between TO_DATE('" + _startdate.ToString("yyyy-MM-dd") + @"', 'YYYY-MM-DD') and TO_DATE('" + _enddate.ToString("yyyy-MM-dd") + @"', 'YYYY-MM-DD')
                    AND " + _cri;
                }
                else if (db.DbProviderFactory.ToString().Contains("SqlClient"))
                {
                    sqlCom = @"SELECT " + GlobalVariableClass.CancatenateString("EMP.EMP_CODE", "EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME") + @" EMPFULLNAME,
                    SCH.ASS_ID,SCH.EMP_ID,SCH.ATD_REMARKS,SCH.ATD_SCHEDULE_DATE,SCH.CLP_ID,SCH.ATS_ID,SCH.ATD_STATUS,
                    SCH.ATS_START_TIME,SCH.ATS_TIME_END,SCH.ATD_LATEIN_ALLOWED,
                    SCH.ATD_EARLYOUT_ALLOWED,SCH.ATD_GRACE_TIMEIN,SCH.ATD_GRACE_TIMEOUT,SHT.ATS_SHORT_DESC
                    FROM ATT_ATTENDANCE_SCHEDULE SCH
                    INNER JOIN SETUP_EMPLOYEE EMP ON SCH.EMP_ID=EMP.EMP_ID
                    INNER JOIN ATT_SHIFT SHT ON SCH.ATS_ID=SHT.ATS_ID
                    WHERE " + SQLadd + @"
                    CONVERT(VARCHAR(8), SCH.ATD_SCHEDULE_DATE, 112)  between '" + _startdate.ToString("yyyyMMdd") + @"' and '" + _enddate.ToString("yyyyMMdd") + @"'
                    AND " + _cri;                
                }
            }
            else
            {
                if (db.DbProviderFactory.ToString().Contains("OracleClient"))
                {
                    sqlCom = @"SELECT " + GlobalVariableClass.CancatenateString("EMP.EMP_CODE", "EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME") + @" EMPFULLNAME,
                    SCH.ASS_ID,SCH.EMP_ID,SCH.ATD_REMARKS,SCH.ATD_SCHEDULE_DATE,SCH.CLP_ID,SCH.ATS_ID,SCH.ATD_STATUS,
                    SCH.ATS_START_TIME,SCH.ATS_TIME_END,SCH.ATD_LATEIN_ALLOWED,
                    SCH.ATD_EARLYOUT_ALLOWED,SCH.ATD_GRACE_TIMEIN,SCH.ATD_GRACE_TIMEOUT,SHT.ATS_SHORT_DESC
                    FROM ATT_ATTENDANCE_SCHEDULE SCH
                    INNER JOIN SETUP_EMPLOYEE EMP ON SCH.EMP_ID=EMP.EMP_ID
                    INNER JOIN ATT_SHIFT SHT ON SCH.ATS_ID=SHT.ATS_ID
                    WHERE " + SQLadd + @"
                    SCH.ATD_SCHEDULE_DATE between TO_DATE('" + _startdate.ToString("yyyy-MM-dd") + @"', 'YYYY-MM-DD') and TO_DATE('" + _enddate.ToString("yyyy-MM-dd") + @"', 'YYYY-MM-DD')";                                        
                }
                else if (db.DbProviderFactory.ToString().Contains("SqlClient"))
                {
                    sqlCom = @"SELECT " + GlobalVariableClass.CancatenateString("EMP.EMP_CODE", "EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME") + @" EMPFULLNAME,
                    SCH.ASS_ID,SCH.EMP_ID,SCH.ATD_REMARKS,SCH.ATD_SCHEDULE_DATE,SCH.CLP_ID,SCH.ATS_ID,SCH.ATD_STATUS,
                    SCH.ATS_START_TIME,SCH.ATS_TIME_END,SCH.ATD_LATEIN_ALLOWED,
                    SCH.ATD_EARLYOUT_ALLOWED,SCH.ATD_GRACE_TIMEIN,SCH.ATD_GRACE_TIMEOUT,SHT.ATS_SHORT_DESC
                    FROM ATT_ATTENDANCE_SCHEDULE SCH
                    INNER JOIN SETUP_EMPLOYEE EMP ON SCH.EMP_ID=EMP.EMP_ID
                    INNER JOIN ATT_SHIFT SHT ON SCH.ATS_ID=SHT.ATS_ID
                    WHERE " + SQLadd + @"
                    CONVERT(VARCHAR(8), SCH.ATD_SCHEDULE_DATE, 112)  between '" + _startdate.ToString("yyyyMMdd") + @"' and '" + _enddate.ToString("yyyyMMdd") + @"'";                                        
                }
            }

            DataSet entitiesDS = db.ExecuteDataSet(CommandType.Text, sqlCom);
            IEnvelope env = new Envelope();
            env.SetMaster(entitiesDS);
            return env;
        }

        /// <summary>
        /// The left join keeps a schedule whose shift ID has no ATT_SHIFT row; ATS_SHORT_DESC is
        /// then NULL.
        /// </summary>
        public IEnvelope ManualAttenSelectByID(IEnvelope _envelope)
        {
            string ID = (string)_envelope.GetMaster();
            string sqlCom = string.Empty;
            sqlCom = @"select ATTSCH.EMP_ID,ATTSCH.ATD_EARLY_IN,ATTSCH.ATD_EARLY_OUT,ATTSCH.ATD_WORKED_HOURS,SHIFT.ATS_SHORT_DESC
                     from ATT_ATTENDANCE_SCHEDULE ATTSCH
                     LEFT OUTER JOIN ATT_SHIFT SHIFT ON ATTSCH.ATS_ID=SHIFT.ATS_ID 
                     WHERE ASS_ID = '" + EscapeSql(ID.ToString()) + @"'";
            Database db = DatabaseFactory.CreateDatabase();
            DataSet entitiesDS = db.ExecuteDataSet(CommandType.Text, sqlCom);
            IEnvelope env = new Envelope();
            env.SetMaster(entitiesDS);
            return env;
        }

        /// <summary>
        /// _cri is appended directly after SCH.ATD_SCHEDULE_DATE, so it must begin with the
        /// comparison itself, such as an operator and a date literal or a BETWEEN clause. The inner
        /// join drops schedules with no matching shift.
        /// </summary>
        public IEnvelope SelectByEmpID(string _empID,string _cri)
        {
            Database db = DatabaseFactory.CreateDatabase();
            string sqlCom = string.Empty;
            sqlCom = @"SELECT * FROM ATT_ATTENDANCE_SCHEDULE SCH
                     INNER JOIN ATT_SHIFT SHT ON SCH.ATS_ID=SHT.ATS_ID
                     WHERE SCH.EMP_ID='" + EscapeSql(_empID) + "' AND SCH.ATD_SCHEDULE_DATE " + _cri;
            DataSet entitiesDS = db.ExecuteDataSet(CommandType.Text, sqlCom);
            IEnvelope env = new Envelope();
            env.SetMaster(entitiesDS);
            return env;
        }

        /// <summary>
        /// Returns schedules of employees whose latest placement names _empid in JBT_ID_Func. The
        /// correlated subquery keeps only each employee's placement with the highest PL_PERIOD, so
        /// older placements add no duplicate rows. _dt must begin with the comparison applied to
        /// ATD_SCHEDULE_DATE.
        /// </summary>
        public IEnvelope SelectFuncTeamAttendanceByLoginUser(string _empid,string _dt)
        {
            Database db = DatabaseFactory.CreateDatabase();
            string sqlCom = string.Empty;
            sqlCom = @"SELECT  ATTEN.ASS_ID,ATTEN.CLP_ID,ATTEN.ATS_ID,ATTEN.EMP_ID, " + GlobalVariableClass.CancatenateString("EMP.EMP_CODE", "EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME") + @" AS EMPFULLNAME,
                        ATTEN.ATS_START_TIME,ATTEN.ATS_TIME_END,ATTEN.ATD_STATUS,ATTEN.ATD_WORKED_HOURS,
                        ATTEN.CLP_ID,ATTEN.ATD_SCHEDULE_DATE,ATTEN.ATD_REMARKS,ATTEN.LT_ID,LT.LT_DESCRIPTION,
                        LT.LVG_ID,SHT.ATS_SHORT_DESC,ATTEN.ATD_ACTUAL_ARRIVAL_TIME,ATTEN.ATD_ACTUAL_DEPARTURE_TIME
                        FROM  SETUP_EMPLOYEE EMP 
                        INNER JOIN SETUP_EMPLOYEEPLACEMENT  PLAC ON EMP.EMP_ID = PLAC.EMP_ID 
                        INNER JOIN ATT_ATTENDANCE_SCHEDULE ATTEN ON EMP.EMP_ID=ATTEN.EMP_ID
                        LEFT OUTER JOIN ATT_SHIFT SHT ON ATTEN.ATS_ID=SHT.ATS_ID
                        LEFT OUTER JOIN SETUP_LEAVETYPE LT ON ATTEN.LT_ID= LT.LT_ID
                        WHERE PLAC.JBT_ID_Func= '" + EscapeSql(_empid) + @"'
                        AND  PLAC.PL_PERIOD = 
                        (SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC 
                        WHERE empPLAC.EMP_ID=PLAC.EMP_ID) AND ATD_SCHEDULE_DATE " + _dt;
            DataSet entitiesDS = db.ExecuteDataSet(CommandType.Text, sqlCom);
            IEnvelope env = new Envelope();
            env.SetMaster(entitiesDS);
            return env;
        }

        /// <summary>
        /// The same query as SelectFuncTeamAttendanceByLoginUser, but matched on JBT_ID_ADMIN.
        /// </summary>
        public IEnvelope SelectAdminTeamAttendanceByLoginUser(string _empid, string _dt)
        {
            Database db = DatabaseFactory.CreateDatabase();
            string sqlCom = string.Empty;
            sqlCom = @"SELECT  ATTEN.ASS_ID,ATTEN.CLP_ID,ATTEN.ATS_ID,ATTEN.EMP_ID, " + GlobalVariableClass.CancatenateString("EMP.EMP_CODE", "EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME") + @" AS EMPFULLNAME,
                        ATTEN.ATS_START_TIME,ATTEN.ATS_TIME_END,ATTEN.ATD_STATUS,ATTEN.ATD_WORKED_HOURS,
                        ATTEN.CLP_ID,ATTEN.ATD_SCHEDULE_DATE,ATTEN.ATD_REMARKS,ATTEN.LT_ID,LT.LT_DESCRIPTION,
                        LT.LVG_ID,SHT.ATS_SHORT_DESC,ATTEN.ATD_ACTUAL_ARRIVAL_TIME,ATTEN.ATD_ACTUAL_DEPARTURE_TIME
                        FROM  SETUP_EMPLOYEE EMP 
                        INNER JOIN SETUP_EMPLOYEEPLACEMENT  PLAC ON EMP.EMP_ID = PLAC.EMP_ID 
                        INNER JOIN ATT_ATTENDANCE_SCHEDULE ATTEN ON EMP.EMP_ID=ATTEN.EMP_ID
                        LEFT OUTER JOIN ATT_SHIFT SHT ON ATTEN.ATS_ID=SHT.ATS_ID
                        LEFT OUTER JOIN SETUP_LEAVETYPE LT ON ATTEN.LT_ID= LT.LT_ID
                        WHERE PLAC.JBT_ID_ADMIN= '" + EscapeSql(_empid) + @"'
                        AND  PLAC.PL_PERIOD = 
                        (SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC 
                        WHERE empPLAC.EMP_ID=PLAC.EMP_ID) AND ATD_SCHEDULE_DATE " + _dt;
            DataSet entitiesDS = db.ExecuteDataSet(CommandType.Text, sqlCom);
            IEnvelope env = new Envelope();
            env.SetMaster(entitiesDS);
            return env;
        }

        /// <summary>
        /// Extends the team query with the tag and late-minute columns. It keeps only employees
        /// with no leave date, meaning NULL, empty or GlobalVariableClass.DefaultNullDate, and
        /// sorts by full name, then date.
        /// </summary>
        public IEnvelope SelectAttendancebyCri(string _cri,DateTime _startdate,DateTime _enddate)
        {
            Database db = DatabaseFactory.CreateDatabase();
            string sqlCom = string.Empty;
            // A non-empty _cri is appended after AND. With an empty one, the condition
            // EMP.EMP_ID='' is used instead, which matches only an employee whose ID is empty
            // text.
            if (!string.IsNullOrEmpty(_cri))
            {
                if (db.DbProviderFactory.ToString().Contains("OracleClient"))
                {
                    sqlCom = @"SELECT  ATTEN.ASS_ID,ATTEN.CLP_ID,ATTEN.ATS_ID,ATTEN.EMP_ID, " + GlobalVariableClass.CancatenateString("EMP.EMP_CODE", "EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME") + @" AS EMPFULLNAME,
                        ATTEN.ATS_START_TIME,ATTEN.ATS_TIME_END,ATTEN.ATD_STATUS,ATTEN.ATD_WORKED_HOURS,
                        ATTEN.CLP_ID,ATTEN.ATD_SCHEDULE_DATE,ATTEN.ATD_REMARKS,ATTEN.LT_ID,LT.LT_DESCRIPTION,
                        LT.LVG_ID,SHT.ATS_SHORT_DESC,ATTEN.ATD_ACTUAL_ARRIVAL_TIME,ATTEN.ATD_ACTUAL_DEPARTURE_TIME,
                        ATTEN.ATD_DISASTER_TAG,ATTEN.ATD_EARLY_IN,ATTEN.ATD_LATE_OUT,ATTEN.ATD_LATE_IN,ATTEN.ATD_EARLY_OUT,
                        ATTEN.ATD_IN_MISS,ATTEN.ATD_OUT_MISS,ATTEN.ATD_LATE_MINUTES,ATTEN.ATD_LATEIN_ALLOWED,ATTEN.ATD_EARLYOUT_ALLOWED
                        FROM  SETUP_EMPLOYEE EMP 
                        INNER JOIN SETUP_EMPLOYEEPLACEMENT  PLAC ON EMP.EMP_ID = PLAC.EMP_ID 
                        INNER JOIN ATT_ATTENDANCE_SCHEDULE ATTEN ON EMP.EMP_ID=ATTEN.EMP_ID
                        LEFT OUTER JOIN ATT_SHIFT SHT ON ATTEN.ATS_ID=SHT.ATS_ID
                        LEFT OUTER JOIN SETUP_LEAVETYPE LT ON ATTEN.LT_ID= LT.LT_ID
                        WHERE PLAC.PL_PERIOD =  (  SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC 
                          WHERE   empPLAC.EMP_ID=PLAC.EMP_ID) AND 
                        (EMP.EMP_DATELEAVE IS NULL OR EMP.EMP_DATELEAVE='' OR EMP.EMP_DATELEAVE = " + GlobalVariableClass.DefaultNullDate + @") 
                        AND ATD_SCHEDULE_DATE between TO_DATE('" + _startdate.ToString("yyyy-MM-dd") + @"', 'YYYY-MM-DD') and TO_DATE('" + _enddate.ToString("yyyy-MM-dd") + @"', 'YYYY-MM-DD')
                        AND " + _cri+" order by EMPFULLNAME,ATD_SCHEDULE_DATE";
                }
                else if (db.DbProviderFactory.ToString().Contains("SqlClient"))
                {
                    // On SQL Server the bounds are passed as MM/dd/yyyy text, and the column is
                    // compared with them directly rather than converted to text as in
                    // SelectSchedulesbyCri.
                    sqlCom = @"SELECT  ATTEN.ASS_ID,ATTEN.CLP_ID,ATTEN.ATS_ID,ATTEN.EMP_ID, " + GlobalVariableClass.CancatenateString("EMP.EMP_CODE", "EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME") + @" AS EMPFULLNAME,
                        ATTEN.ATS_START_TIME,ATTEN.ATS_TIME_END,ATTEN.ATD_STATUS,ATTEN.ATD_WORKED_HOURS,
                        ATTEN.CLP_ID,ATTEN.ATD_SCHEDULE_DATE,ATTEN.ATD_REMARKS,ATTEN.LT_ID,LT.LT_DESCRIPTION,
                        LT.LVG_ID,SHT.ATS_SHORT_DESC,ATTEN.ATD_ACTUAL_ARRIVAL_TIME,ATTEN.ATD_ACTUAL_DEPARTURE_TIME,
                        ATTEN.ATD_DISASTER_TAG,ATTEN.ATD_EARLY_IN,ATTEN.ATD_LATE_OUT,ATTEN.ATD_LATE_IN,ATTEN.ATD_EARLY_OUT,
                        ATTEN.ATD_IN_MISS,ATTEN.ATD_OUT_MISS,ATTEN.ATD_LATE_MINUTES,ATTEN.ATD_LATEIN_ALLOWED,ATTEN.ATD_EARLYOUT_ALLOWED
                        FROM  SETUP_EMPLOYEE EMP 
                        INNER JOIN SETUP_EMPLOYEEPLACEMENT  PLAC ON EMP.EMP_ID = PLAC.EMP_ID 
                        INNER JOIN ATT_ATTENDANCE_SCHEDULE ATTEN ON EMP.EMP_ID=ATTEN.EMP_ID
                        LEFT OUTER JOIN ATT_SHIFT SHT ON ATTEN.ATS_ID=SHT.ATS_ID
                        LEFT OUTER JOIN SETUP_LEAVETYPE LT ON ATTEN.LT_ID= LT.LT_ID
                        WHERE PLAC.PL_PERIOD =  (  SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC 
                          WHERE   empPLAC.EMP_ID=PLAC.EMP_ID) AND 
                        (EMP.EMP_DATELEAVE IS NULL OR EMP.EMP_DATELEAVE='' OR EMP.EMP_DATELEAVE = " + GlobalVariableClass.DefaultNullDate + @") 
                        AND ATD_SCHEDULE_DATE  between CONVERT(VARCHAR(10), '" + _startdate.ToString("MM/dd/yyyy") + @"', 101) and CONVERT(VARCHAR(10), '" + _enddate.ToString("MM/dd/yyyy") + @"', 101)    
                        AND " + _cri + " order by EMPFULLNAME,ATD_SCHEDULE_DATE";
                }
            }
            else
            {
                if (db.DbProviderFactory.ToString().Contains("OracleClient"))
                {
                    sqlCom = @"SELECT  ATTEN.ASS_ID,ATTEN.CLP_ID,ATTEN.ATS_ID,ATTEN.EMP_ID, " + GlobalVariableClass.CancatenateString("EMP.EMP_CODE", "EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME") + @" AS EMPFULLNAME,
                        ATTEN.ATS_START_TIME,ATTEN.ATS_TIME_END,ATTEN.ATD_STATUS,ATTEN.ATD_WORKED_HOURS,
                        ATTEN.CLP_ID,ATTEN.ATD_SCHEDULE_DATE,ATTEN.ATD_REMARKS,ATTEN.LT_ID,LT.LT_DESCRIPTION,
                        LT.LVG_ID,SHT.ATS_SHORT_DESC,ATTEN.ATD_ACTUAL_ARRIVAL_TIME,ATTEN.ATD_ACTUAL_DEPARTURE_TIME,
                        ATTEN.ATD_DISASTER_TAG,ATTEN.ATD_EARLY_IN,ATTEN.ATD_LATE_OUT,ATTEN.ATD_LATE_IN,ATTEN.ATD_EARLY_OUT,
                        ATTEN.ATD_IN_MISS,ATTEN.ATD_OUT_MISS,ATTEN.ATD_LATE_MINUTES,ATTEN.ATD_LATEIN_ALLOWED,ATTEN.ATD_EARLYOUT_ALLOWED
                        FROM  SETUP_EMPLOYEE EMP 
                        INNER JOIN SETUP_EMPLOYEEPLACEMENT  PLAC ON EMP.EMP_ID = PLAC.EMP_ID 
                        INNER JOIN ATT_ATTENDANCE_SCHEDULE ATTEN ON EMP.EMP_ID=ATTEN.EMP_ID
                        LEFT OUTER JOIN ATT_SHIFT SHT ON ATTEN.ATS_ID=SHT.ATS_ID
                        LEFT OUTER JOIN SETUP_LEAVETYPE LT ON ATTEN.LT_ID= LT.LT_ID
                        WHERE PLAC.PL_PERIOD =  (  SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC 
                          WHERE   empPLAC.EMP_ID=PLAC.EMP_ID) AND 
                        (EMP.EMP_DATELEAVE IS NULL OR EMP.EMP_DATELEAVE='' OR EMP.EMP_DATELEAVE = " + GlobalVariableClass.DefaultNullDate + @")
                        AND EMP.EMP_ID='' AND
                        ATD_SCHEDULE_DATE between TO_DATE('" + _startdate.ToString("yyyy-MM-dd") + @"', 'YYYY-MM-DD') and TO_DATE('" + _enddate.ToString("yyyy-MM-dd") + @"', 'YYYY-MM-DD') 
                        order by EMPFULLNAME,ATD_SCHEDULE_DATE";
                }
                else if (db.DbProviderFactory.ToString().Contains("SqlClient"))
                {
                    sqlCom = @"SELECT  ATTEN.ASS_ID,ATTEN.CLP_ID,ATTEN.ATS_ID,ATTEN.EMP_ID, " + GlobalVariableClass.CancatenateString("EMP.EMP_CODE", "EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME") + @" AS EMPFULLNAME,
                        ATTEN.ATS_START_TIME,ATTEN.ATS_TIME_END,ATTEN.ATD_STATUS,ATTEN.ATD_WORKED_HOURS,
                        ATTEN.CLP_ID,ATTEN.ATD_SCHEDULE_DATE,ATTEN.ATD_REMARKS,ATTEN.LT_ID,LT.LT_DESCRIPTION,
                        LT.LVG_ID,SHT.ATS_SHORT_DESC,ATTEN.ATD_ACTUAL_ARRIVAL_TIME,ATTEN.ATD_ACTUAL_DEPARTURE_TIME,
                        ATTEN.ATD_DISASTER_TAG,ATTEN.ATD_EARLY_IN,ATTEN.ATD_LATE_OUT,ATTEN.ATD_LATE_IN,ATTEN.ATD_EARLY_OUT,ATTEN.ATD_IN_MISS,
                        ATTEN.ATD_OUT_MISS,ATTEN.ATD_LATE_MINUTES,ATTEN.ATD_LATEIN_ALLOWED,ATTEN.ATD_EARLYOUT_ALLOWED
                        FROM  SETUP_EMPLOYEE EMP 
                        INNER JOIN SETUP_EMPLOYEEPLACEMENT  PLAC ON EMP.EMP_ID = PLAC.EMP_ID 
                        INNER JOIN ATT_ATTENDANCE_SCHEDULE ATTEN ON EMP.EMP_ID=ATTEN.EMP_ID
                        LEFT OUTER JOIN ATT_SHIFT SHT ON ATTEN.ATS_ID=SHT.ATS_ID
                        LEFT OUTER JOIN SETUP_LEAVETYPE LT ON ATTEN.LT_ID= LT.LT_ID
                        WHERE PLAC.PL_PERIOD =  (  SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC 
                            WHERE empPLAC.EMP_ID=PLAC.EMP_ID) AND 
                        (EMP.EMP_DATELEAVE IS NULL OR EMP.EMP_DATELEAVE='' OR EMP.EMP_DATELEAVE = " + GlobalVariableClass.DefaultNullDate + @")
                        AND EMP.EMP_ID='' AND
                        ATD_SCHEDULE_DATE  between CONVERT(VARCHAR(10), '" + _startdate.ToString("MM/dd/yyyy") + @"', 101) and CONVERT(VARCHAR(10), '" + _enddate.ToString("MM/dd/yyyy") + @"', 101) 
                        order by EMPFULLNAME,ATD_SCHEDULE_DATE";
                }
            }
            DataSet entitiesDS = db.ExecuteDataSet(CommandType.Text, sqlCom);
            IEnvelope env = new Envelope();
            env.SetMaster(entitiesDS);
            return env;
        }

        /// <summary>
        /// Combines the functional and administrative team queries: an employee is included when
        /// _empid appears in either field of their latest placement.
        /// </summary>
        public IEnvelope SelectTeamAttendaceByDate(string _empid, string _dt)
        {
            Database db = DatabaseFactory.CreateDatabase();
            string sqlCom = string.Empty;
            sqlCom = @" SELECT  ATTEN.ASS_ID,ATTEN.CLP_ID,ATTEN.ATS_ID,ATTEN.EMP_ID, " + GlobalVariableClass.CancatenateString("EMP.EMP_CODE", "EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME") + @" AS EMPFULLNAME,
                        ATTEN.ATS_START_TIME,ATTEN.ATS_TIME_END,ATTEN.ATD_STATUS,ATTEN.ATD_WORKED_HOURS,
                        ATTEN.CLP_ID,ATTEN.ATD_SCHEDULE_DATE,ATTEN.ATD_REMARKS,ATTEN.LT_ID,LT.LT_DESCRIPTION,
                        LT.LVG_ID,SHT.ATS_SHORT_DESC,ATTEN.ATD_ACTUAL_ARRIVAL_TIME,ATTEN.ATD_ACTUAL_DEPARTURE_TIME
                        FROM  SETUP_EMPLOYEE EMP 
                        INNER JOIN SETUP_EMPLOYEEPLACEMENT  PLAC ON EMP.EMP_ID = PLAC.EMP_ID 
                        INNER JOIN ATT_ATTENDANCE_SCHEDULE ATTEN ON EMP.EMP_ID=ATTEN.EMP_ID
                        LEFT OUTER JOIN ATT_SHIFT SHT ON ATTEN.ATS_ID=SHT.ATS_ID
                        LEFT OUTER JOIN SETUP_LEAVETYPE LT ON ATTEN.LT_ID= LT.LT_ID
                        WHERE (PLAC.JBT_ID_FUNC= '" + EscapeSql(_empid) + @"' OR
                        PLAC.JBT_ID_ADMIN= '" + EscapeSql(_empid) + @"')
                        AND  PLAC.PL_PERIOD = 
                        (SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC 
                        WHERE empPLAC.EMP_ID=PLAC.EMP_ID) AND ATD_SCHEDULE_DATE " + _dt;
            DataSet entitiesDS = db.ExecuteDataSet(CommandType.Text, sqlCom);
            IEnvelope env = new Envelope();
            env.SetMaster(entitiesDS);
            return env;
        }

        /// <summary>
        /// An empty _cri returns the schedules of all employees, limited to each employee's latest
        /// placement, with no further filter.
        /// </summary>
        public IEnvelope SelectTeamAttendaceByCri(string _cri)
        {
            Database db = DatabaseFactory.CreateDatabase();
            string sqlCom = string.Empty;
            if (!string.IsNullOrEmpty(_cri))
            {
                sqlCom = @"SELECT  ATTEN.ASS_ID,ATTEN.CLP_ID,ATTEN.ATS_ID,ATTEN.EMP_ID, " + GlobalVariableClass.CancatenateString("EMP.EMP_CODE", "EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME") + @" AS EMPFULLNAME,
                        ATTEN.ATS_START_TIME,ATTEN.ATS_TIME_END,ATTEN.ATD_STATUS,ATTEN.ATD_WORKED_HOURS,
                        ATTEN.CLP_ID,ATTEN.ATD_SCHEDULE_DATE,ATTEN.ATD_REMARKS,ATTEN.LT_ID,LT.LT_DESCRIPTION,
                        LT.LVG_ID,SHT.ATS_SHORT_DESC,ATTEN.ATD_ACTUAL_ARRIVAL_TIME,ATTEN.ATD_ACTUAL_DEPARTURE_TIME
                        FROM  SETUP_EMPLOYEE EMP 
                        INNER JOIN SETUP_EMPLOYEEPLACEMENT  PLAC ON EMP.EMP_ID = PLAC.EMP_ID 
                        INNER JOIN ATT_ATTENDANCE_SCHEDULE ATTEN ON EMP.EMP_ID=ATTEN.EMP_ID
                        LEFT OUTER JOIN ATT_SHIFT SHT ON ATTEN.ATS_ID=SHT.ATS_ID
                        LEFT OUTER JOIN SETUP_LEAVETYPE LT ON ATTEN.LT_ID= LT.LT_ID
                        WHERE PLAC.PL_PERIOD = 
                        (SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC 
                        WHERE empPLAC.EMP_ID=PLAC.EMP_ID) AND " + _cri;
            }
            else
            {
                sqlCom = @"SELECT  ATTEN.ASS_ID,ATTEN.CLP_ID,ATTEN.ATS_ID,ATTEN.EMP_ID, " + GlobalVariableClass.CancatenateString("EMP.EMP_CODE", "EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME", "EMP.EMP_CODE") + @" AS EMPFULLNAME,
                        ATTEN.ATS_START_TIME,ATTEN.ATS_TIME_END,ATTEN.ATD_STATUS,ATTEN.ATD_WORKED_HOURS,
                        ATTEN.CLP_ID,ATTEN.ATD_SCHEDULE_DATE,ATTEN.ATD_REMARKS,ATTEN.LT_ID,LT.LT_DESCRIPTION,
                        LT.LVG_ID,SHT.ATS_SHORT_DESC,ATTEN.ATD_ACTUAL_ARRIVAL_TIME,ATTEN.ATD_ACTUAL_DEPARTURE_TIME
                        FROM  SETUP_EMPLOYEE EMP 
                        INNER JOIN SETUP_EMPLOYEEPLACEMENT  PLAC ON EMP.EMP_ID = PLAC.EMP_ID 
                        INNER JOIN ATT_ATTENDANCE_SCHEDULE ATTEN ON EMP.EMP_ID=ATTEN.EMP_ID
                        LEFT OUTER JOIN ATT_SHIFT SHT ON ATTEN.ATS_ID=SHT.ATS_ID
                        LEFT OUTER JOIN SETUP_LEAVETYPE LT ON ATTEN.LT_ID= LT.LT_ID
                        WHERE PLAC.PL_PERIOD = 
                        (SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC 
                        WHERE empPLAC.EMP_ID=PLAC.EMP_ID)";
            }
            DataSet entitiesDS = db.ExecuteDataSet(CommandType.Text, sqlCom);
            IEnvelope env = new Envelope();
            env.SetMaster(entitiesDS);
            return env;
        }

        /// <summary>
        /// Reads the separate SETUP_EMPLOYEE_ATTENDENCE table, not the schedule.
        /// TotalWorkingMinutes reads EA_WORK_HOURS as hours before the point and minutes after it,
        /// so 7.30 gives 7*60 + 0.30*100 = 450. A NULL value gives 0. ISNULL and % are SQL Server
        /// syntax, and this method has no provider branch.
        /// </summary>
        public IEnvelope SelectAttendanceReport(string _cri)
        {
            Database db = DatabaseFactory.CreateDatabase();
            string sqlCom = string.Empty;
            if (!string.IsNullOrEmpty(_cri))
            {
                sqlCom = @"SELECT ATT.EMP_ID,EMP.EMP_CODE,EMP.EMP_FIRSTNAME,EMP.EMP_LASTNAME,
                        ATT.EA_DAY,ATT.EA_IN,ATT.EA_OUT,ATT.EA_DATE,ATT.EA_WORK_HOURS
                        ,isnull( (floor(ATT.EA_WORK_HOURS)*60) + ((ATT.EA_WORK_HOURS%1)*100) ,0) TotalWorkingMinutes 
                        ,ATT.EA_REMARKS
                        FROM SETUP_EMPLOYEE_ATTENDENCE ATT 
                        INNER JOIN SETUP_EMPLOYEE EMP ON ATT.EMP_ID=EMP.EMP_ID
                        WHERE " + _cri;
            }
            else
            {
                sqlCom = @"SELECT ATT.EMP_ID,EMP.EMP_CODE,EMP.EMP_FIRSTNAME,EMP.EMP_LASTNAME,
                        ATT.EA_DAY,ATT.EA_IN,ATT.EA_OUT,ATT.EA_DATE,ATT.EA_WORK_HOURS
                        ,isnull( (floor(ATT.EA_WORK_HOURS)*60) + ((ATT.EA_WORK_HOURS%1)*100) ,0) TotalWorkingMinutes 
                        ,ATT.EA_REMARKS
                        FROM SETUP_EMPLOYEE_ATTENDENCE ATT 
                        INNER JOIN SETUP_EMPLOYEE EMP ON ATT.EMP_ID=EMP.EMP_ID";
            }
            DataSet entitiesDS = db.ExecuteDataSet(CommandType.Text, sqlCom);
            IEnvelope env = new Envelope();
            env.SetMaster(entitiesDS);
            return env;
        }

        /// <summary>
        /// Reads attendance from SETUP_EMPLOYEE_ATTENDENCE for each employee's latest placement.
        /// _dt must begin with the comparison applied to EA_DATE.
        /// </summary>
        public IEnvelope SelectAllEmployeesAttendance(string _dt)
        {
            Database db = DatabaseFactory.CreateDatabase();
            string sqlCom = string.Empty;
            sqlCom = @"SELECT  PLAC.PL_PERIOD, EMP.EMP_ID, " + GlobalVariableClass.CancatenateString("EMP.EMP_CODE", "EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME") + @" AS EMPFULLNAME,ATTEN.EA_DATE,
                        ATTEN.EA_IN,ATTEN.EA_OUT,ATTEN.EA_STATUS,ATTEN.EA_WORK_HOURS,ATTEN.CLP_ID,ATTEN.EA_DAY,ATTEN.EA_REMARKS
                        FROM  SETUP_EMPLOYEE EMP 
                        INNER JOIN SETUP_EMPLOYEEPLACEMENT  PLAC ON EMP.EMP_ID = PLAC.EMP_ID 
                        INNER JOIN SETUP_EMPLOYEE_ATTENDENCE ATTEN ON EMP.EMP_ID=ATTEN.EMP_ID
                        WHERE PLAC.PL_PERIOD = 
                        (SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC 
                        WHERE empPLAC.EMP_ID=PLAC.EMP_ID) AND EA_DATE " + _dt;
            DataSet entitiesDS = db.ExecuteDataSet(CommandType.Text, sqlCom);
            IEnvelope env = new Envelope();
            env.SetMaster(entitiesDS);
            return env;
        }

        /// <summary>
        /// The master must be the employee ID string. EMPFULLNAME is built by
        /// GlobalVariableClass.FullName, not by the CancatenateString call used in the other
        /// queries.
        /// </summary>
        public IEnvelope SelectEmployee(IEnvelope _envelope)
        {
            string EmpId = (string)_envelope.GetMaster();
            Database db = DatabaseFactory.CreateDatabase();
            string sqlCom = string.Empty;
            sqlCom = @"SELECT EMP.EMP_ID, EMP.EMP_CODE, 
                            EMP.EMP_FIRSTNAME, EMP.EMP_LASTNAME," + GlobalVariableClass.FullName("EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME", "EMP.EMP_CODE") + @" AS EMPFULLNAME
                            FROM  SETUP_EMPLOYEE EMP 
                            WHERE EMP.EMP_ID= '" + EscapeSql(EmpId.ToString()) + @"'";
            DataSet entitiesDS = db.ExecuteDataSet(CommandType.Text, sqlCom);
            IEnvelope env = new Envelope();
            env.SetMaster(entitiesDS);
            return env;
        }

        /// <summary>
        /// Overwrites the recorded times, hours, tags, status, leave type and login user of one
        /// schedule. The row is matched on both ASS_ID and EMP_ID, so an ID that belongs to a
        /// different employee updates nothing. The Oracle branch also writes ATD_LATE_MINUTES and
        /// the SQL Server branch does not. As in Update, -1 values are stored as given.
        /// </summary>
        public int UpdateTeamManualAttendance(IEnvelope _envelope)
        {
            AttendanceScheduleSchema entity = (AttendanceScheduleSchema)_envelope.GetMaster();
            StringBuilder SQLcom = new StringBuilder();
            Database db = DatabaseFactory.CreateDatabase();

            if (db.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                SQLcom.Append("UPDATE ATT_ATTENDANCE_SCHEDULE SET ");
                SQLcom.Append(" ATD_REMARKS ='" + entity.Remarks.Replace("'", "''") + "',");
                SQLcom.Append(" ATD_ACTUAL_ARRIVAL_TIME = " + GlobalVariableClass.SetDateFormat(entity.ActualArrivalTime,db) + ",");
                SQLcom.Append(" ATD_ACTUAL_DEPARTURE_TIME = " + GlobalVariableClass.SetDateFormat(entity.ActualDepartureTime,db) + ",");
                SQLcom.Append(" ATD_WORKED_HOURS = " + entity.WorkedHours + ",");
                SQLcom.Append(" ATD_LATE_MINUTES = " + entity.LateMinutes + ",");
                SQLcom.Append(" ATD_EARLY_IN = " + entity.EarlyInTag + ",");
                SQLcom.Append(" ATD_EARLY_OUT = " + entity.EarlyOutTag + ",");
                SQLcom.Append(" ATD_LATE_IN = " + entity.LateInTag + ",");
                SQLcom.Append(" ATD_LATE_OUT = " + entity.LateOutTag + ",");
                SQLcom.Append(" ATD_IN_MISS = " + entity.InMissTag + ",");
                SQLcom.Append(" ATD_OUT_MISS = " + entity.OutMissTag + ",");
                SQLcom.Append(" ATD_STATUS = " + entity.Status + ",");
                SQLcom.Append(" LT_ID = '" + EscapeSql(entity.LeaveTypeID) + "',");
                SQLcom.Append(" LOGIN_USER_ID = '" + EscapeSql(entity.LoginUserId) + "'");
                SQLcom.Append(" WHERE ASS_ID ='" + entity.ID + "' AND EMP_ID ='" + EscapeSql(entity.EmployeeID) + "'");
            }
            else if (db.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                SQLcom.Append("UPDATE ATT_ATTENDANCE_SCHEDULE SET ");
                SQLcom.Append(" ATD_REMARKS ='" + entity.Remarks.Replace("'", "''") + "',");
                SQLcom.Append(" ATD_ACTUAL_ARRIVAL_TIME = " + GlobalVariableClass.SetDateFormat(entity.ActualArrivalTime,db) + ",");
                SQLcom.Append(" ATD_ACTUAL_DEPARTURE_TIME = " + GlobalVariableClass.SetDateFormat(entity.ActualDepartureTime,db) + ",");
                SQLcom.Append(" ATD_WORKED_HOURS = " + entity.WorkedHours + ",");
                SQLcom.Append(" ATD_EARLY_IN = " + entity.EarlyInTag + ",");
                SQLcom.Append(" ATD_EARLY_OUT = " + entity.EarlyOutTag + ",");
                SQLcom.Append(" ATD_LATE_IN = " + entity.LateInTag + ",");
                SQLcom.Append(" ATD_LATE_OUT = " + entity.LateOutTag + ",");
                SQLcom.Append(" ATD_IN_MISS = " + entity.InMissTag + ",");
                SQLcom.Append(" ATD_OUT_MISS = " + entity.OutMissTag + ",");
                SQLcom.Append(" ATD_STATUS = " + entity.Status + ",");
                SQLcom.Append(" LT_ID = '" + EscapeSql(entity.LeaveTypeID) + "',");
                SQLcom.Append(" LOGIN_USER_ID = '" + EscapeSql(entity.LoginUserId) + "'");
                SQLcom.Append(" WHERE ASS_ID ='" + entity.ID + "' AND EMP_ID ='" + EscapeSql(entity.EmployeeID) + "'");
            }

            return db.ExecuteNonQuery(CommandType.Text, SQLcom.ToString());
        }

        /// <summary>
        /// Joins through LVG_ID, so it returns the leave types of the employee's leave group, with
        /// the employee columns repeated on every row.
        /// </summary>
        public IEnvelope SelectLeaveTypeByEmpId(string _emp)
        {
            Database db = DatabaseFactory.CreateDatabase();
            string sqlCom = string.Empty;
            sqlCom = @"select * from setup_leavetype, setup_Employee
                        where setup_leavetype.LVG_ID = setup_Employee.LVG_ID And
                        setup_Employee.emp_id = '" + EscapeSql(_emp) + "' ";

            DataSet entitiesDS = db.ExecuteDataSet(CommandType.Text, sqlCom);
            IEnvelope env = new Envelope();
            env.SetMaster(entitiesDS);
            return env;
        }

        /// <summary>
        /// The master must be the leave type ID string.
        /// </summary>
        public  IEnvelope SelectLeaveCodeByID(IEnvelope _envelope)
        {
                string ID = (string)_envelope.GetMaster();
                string sqlCom = string.Empty;
                sqlCom = @"SELECT *
                        FROM SETUP_LEAVETYPE 
                        WHERE LT_ID = '" + EscapeSql(ID.ToString()) + @"'";
                Database db = DatabaseFactory.CreateDatabase();
                DataSet entitiesDS = db.ExecuteDataSet(CommandType.Text, sqlCom);
                IEnvelope env = new Envelope();
                env.SetMaster(entitiesDS);
                return env;
        }

    /// <summary>
    /// Recomputes the leave count before updating. The single value from
    /// Select_From_LeaveDetail_Count is stored on the schema as NoOfLeaves, replacing the caller's
    /// value, and then written to ld_ileave of the uncashed leave_detail row for that employee,
    /// period, leave year and leave type. InsertLeavesInLeaveDetailOnPosting calls this when
    /// SelectFromLeaveDetail finds that row.
    /// </summary>
    public int UpdateLeavesInLeaveDetailOnPosting(IEnvelope _envelope)
    {   
            AttendanceScheduleSchema entity = (AttendanceScheduleSchema)_envelope.GetMaster();
            StringBuilder SQLcom = new StringBuilder();
             
            Database db = DatabaseFactory.CreateDatabase();

            // updating leave_detail
             DataSet ds= Select_From_LeaveDetail(_envelope);
             DataSet dsCount = Select_From_LeaveDetail_Count(_envelope);
             if (dsCount.Tables[0].Rows.Count > 0)
             {
                 entity.NoOfLeaves = Convert.ToDouble(dsCount.Tables[0].Rows[0][0]);
             }
             else
             {
                 entity.NoOfLeaves = 0;
             }
             SQLcom.Append("UPDATE leave_detail SET ");
             SQLcom.Append(" ld_ileave =" + entity.NoOfLeaves );
             // These filters are the same ones SelectFromLeaveDetail uses, so the row it found is
             // the row updated. LeaveYear is quoted as text and PeriodID is written as a number.
             SQLcom.Append(" where ld_semployee='" + EscapeSql(entity.EmployeeCode) + "' and ld_iperiod= " + entity.PeriodID + " and ld_ileave_year='" + entity.LeaveYear + "' and ld_sleave_type='" + EscapeSql(entity.LeaveTypeCode) + "' and ld_icashed_leaves=0");
             return db.ExecuteNonQuery(CommandType.Text, SQLcom.ToString());

    }
   
    /// <summary>
    /// Returns 1 when an uncashed leave_detail row exists for the employee code, period, leave year
    /// and leave type, and 0 otherwise. The business layer uses this to choose between update and
    /// insert.
    /// </summary>
    public int SelectFromLeaveDetail(IEnvelope _envelope)
        {
            int result = 0;
            AttendanceScheduleSchema entity = (AttendanceScheduleSchema)_envelope.GetMaster();
            Database db = DatabaseFactory.CreateDatabase();
            string sqlCom = string.Empty;
            sqlCom = "select * from leave_detail where ld_semployee='" + EscapeSql(entity.EmployeeCode) + @"' 
                     and ld_iperiod= " + entity.PeriodID + " and ld_ileave_year='" + entity.LeaveYear + "' and ld_sleave_type='" + EscapeSql(entity.LeaveTypeCode) + "' and ld_icashed_leaves=0";
            DataSet entitiesDS = db.ExecuteDataSet(CommandType.Text, sqlCom);
            if (entitiesDS.Tables[0].Rows.Count > 0)
                result = 1;
            else
                result = 0;
            return result;
        }
        /// <summary>
        /// Counts the distinct leave forms for the employee and leave type. The join to
        /// leave_detail on employee code alone repeats each form once for every leave_detail row of
        /// that employee, and DISTINCT removes those repeats. The leave year condition restricts
        /// which leave_detail rows take part; the period is not filtered.
        /// </summary>
        public DataSet Select_From_LeaveDetail_Count(IEnvelope _envelope)
        {
            AttendanceScheduleSchema entity = (AttendanceScheduleSchema)_envelope.GetMaster();
            Database db = DatabaseFactory.CreateDatabase();
            string sqlCom = string.Empty;
            if (db.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                sqlCom = @"select Count(*) from (SELECT   DISTINCT  LEAVE_FORM_DETAIL.LFD_SLEAVE_FORM, LEAVE_FORM_DETAIL.LFD_SEMPLOYEE, LEAVE_FORM_DETAIL.LFD_SLEAVE_TYPE, 
                      LEAVE_FORM_DETAIL.LFD_SUSER_FORM, LEAVE_FORM_DETAIL.LFD_DATEAPPLIED_FROM, LEAVE_FORM_DETAIL.LFD_DATEAPPLIED_TO, 
                      LEAVE_FORM_DETAIL.LFD_DATESANCTIONED_FROM, LEAVE_FORM_DETAIL.LFD_DATESANCTIONED_TO, LEAVE_FORM_DETAIL.LFD_SCOMMENTS, 
                      LEAVE_FORM_DETAIL.LFD_DECLEAVEMULTIPLE, LEAVE_FORM_DETAIL.LFD_IFUTURE, LEAVE_FORM_DETAIL.LFD_ReqApp
                        FROM         LEAVE_FORM_DETAIL INNER JOIN
                      leave_detail ON LEAVE_FORM_DETAIL.LFD_SEMPLOYEE = leave_detail.ld_semployee WHERE     (LEAVE_FORM_DETAIL.LFD_SEMPLOYEE = '" + EscapeSql(entity.EmployeeCode) + @"' 
                     ) and leave_detail.ld_ileave_year='" + entity.LeaveYear + "' and LEAVE_FORM_DETAIL.lfd_sleave_type='" + EscapeSql(entity.LeaveTypeCode) + "')";
            }
            else
            {
                // SQL Server requires an alias on a derived table, hence the trailing "as Count";
                // the Oracle form has none.
                sqlCom = @"select Count(*) from (SELECT   DISTINCT  LEAVE_FORM_DETAIL.LFD_SLEAVE_FORM, LEAVE_FORM_DETAIL.LFD_SEMPLOYEE, LEAVE_FORM_DETAIL.LFD_SLEAVE_TYPE, 
                      LEAVE_FORM_DETAIL.LFD_SUSER_FORM, LEAVE_FORM_DETAIL.LFD_DATEAPPLIED_FROM, LEAVE_FORM_DETAIL.LFD_DATEAPPLIED_TO, 
                      LEAVE_FORM_DETAIL.LFD_DATESANCTIONED_FROM, LEAVE_FORM_DETAIL.LFD_DATESANCTIONED_TO, LEAVE_FORM_DETAIL.LFD_SCOMMENTS, 
                      LEAVE_FORM_DETAIL.LFD_DECLEAVEMULTIPLE, LEAVE_FORM_DETAIL.LFD_IFUTURE, LEAVE_FORM_DETAIL.LFD_ReqApp
                        FROM         LEAVE_FORM_DETAIL INNER JOIN
                      leave_detail ON LEAVE_FORM_DETAIL.LFD_SEMPLOYEE = leave_detail.ld_semployee WHERE     (LEAVE_FORM_DETAIL.LFD_SEMPLOYEE = '" + EscapeSql(entity.EmployeeCode) + @"' 
                    ) and leave_detail.ld_ileave_year='" + entity.LeaveYear + "' and LEAVE_FORM_DETAIL.lfd_sleave_type='" + EscapeSql(entity.LeaveTypeCode) + "') as Count";
            }
            return db.ExecuteDataSet(CommandType.Text, sqlCom);
        }
        /// <summary>
        /// Uses the same filter as SelectFromLeaveDetail but returns the rows instead of a flag.
        /// </summary>
        public DataSet Select_From_LeaveDetail(IEnvelope _envelope) {
            AttendanceScheduleSchema entity = (AttendanceScheduleSchema)_envelope.GetMaster();
            Database db = DatabaseFactory.CreateDatabase();
            string sqlCom = string.Empty;
            sqlCom = @"select * from leave_detail where ld_semployee='" + EscapeSql(entity.EmployeeCode) + @"' 
                     and ld_iperiod= " + entity.PeriodID + " and ld_ileave_year='" + entity.LeaveYear + "' and ld_sleave_type='" + EscapeSql(entity.LeaveTypeCode) + "' and ld_icashed_leaves=0";
            return db.ExecuteDataSet(CommandType.Text, sqlCom);
        }
     
         /// <summary>
         /// Inserts a leave_detail row with ld_icashed_leaves 0, the value SelectFromLeaveDetail
         /// looks for, so a later posting with the same key updates this row. NoOfLeaves is taken
         /// from the schema as given, not recounted as on the update path.
         /// </summary>
         public int CreateLeavesInLeaveDetailOnPosting(IEnvelope _envelope)
        { 
                AttendanceScheduleSchema entity = (AttendanceScheduleSchema)_envelope.GetMaster();
                StringBuilder SQLcom = new StringBuilder();
                
                Database db = DatabaseFactory.CreateDatabase();

                // inserting into leave_detail
                  SQLcom.Append("insert into leave_detail(ld_ileave, ld_semployee,ld_iperiod,ld_ileave_year,ld_sleave_type,ld_icashed_leaves) values(");
                  SQLcom.Append(" "+entity.NoOfLeaves+",");
                  SQLcom.Append(" '" + EscapeSql(entity.EmployeeCode) + "',");
                  SQLcom.Append(" " + entity.PeriodID + ",");
                  SQLcom.Append(" '" + entity.LeaveYear + "' ,");
                  SQLcom.Append(" '" + EscapeSql(entity.LeaveTypeCode) + "',");
                  SQLcom.Append(" 0)");
               
                return db.ExecuteNonQuery(CommandType.Text, SQLcom.ToString());
        }

         /// <summary>
         /// Inserts a roster row for the schedule day with serial 1, using the schedule date as
         /// both entry and leave time. SelectFromHRRosterDetail also matches on serial 1, so a
         /// later posting for the same employee, day and period finds this row. HalfLeave is
         /// appended as a raw value and closes the list.
         /// </summary>
         public int CreateLeavesInRosterOnPosting(IEnvelope _envelope)
         {
             AttendanceScheduleSchema entity = (AttendanceScheduleSchema)_envelope.GetMaster();
             StringBuilder SQLcom = new StringBuilder();

             Database db = DatabaseFactory.CreateDatabase();

             SQLcom.Append("insert into HR_ROSTER_DETAIL(rsd_semployee, rsd_iday,rsd_iperiod,rsd_iserial ,rsd_dateentrytime ,rsd_dateleavetime,rsd_sleavetype,rsd_ihalf_day) values(");
             SQLcom.Append(" '" + EscapeSql(entity.EmployeeCode) + "',");
             SQLcom.Append(" " + entity.RosterIday + ",");
             SQLcom.Append(" " + entity.PeriodID + ",");
             SQLcom.Append(" " + 1 + " ,");
             SQLcom.Append(" " + GlobalVariableClass.SetDateFormat(entity.ScheduleDate,db) + ",");
             SQLcom.Append(" " + GlobalVariableClass.SetDateFormat(entity.ScheduleDate,db) + ",");
             SQLcom.Append(" '" + EscapeSql(entity.LeaveTypeCode) + "' ,");
             SQLcom.Append(entity.HalfLeave + ")");

             return db.ExecuteNonQuery(CommandType.Text, SQLcom.ToString());
         }

         /// <summary>
         /// Returns 1 when a serial 1 roster row exists for the employee code, RosterIday and
         /// period, and 0 otherwise. EditLeavesOnPosting updates or inserts based on this result.
         /// </summary>
         public int SelectFromHRRosterDetail(IEnvelope _envelope)
         {
             int result = 0;
             AttendanceScheduleSchema entity = (AttendanceScheduleSchema)_envelope.GetMaster();
             Database db = DatabaseFactory.CreateDatabase();
             string sqlCom = string.Empty;
            
             sqlCom = "select * from hr_roster_detail where rsd_semployee='" + EscapeSql(entity.EmployeeCode) + "' and rsd_iday="+entity.RosterIday+@" 
                       and rsd_iperiod="+entity.PeriodID+" and rsd_iserial=1 ";
             DataSet entitiesDS = db.ExecuteDataSet(CommandType.Text, sqlCom);
             if (entitiesDS.Tables[0].Rows.Count > 0)
                 result = 1;
             else
                 result = 0;
             return result;
         }

         /// <summary>
         /// Sets the leave type and half-day flag on the serial 1 row, and also requires that row's
         /// entry date to equal the schedule date. A row that SelectFromHRRosterDetail found but
         /// that has a different entry date is therefore not updated, and 0 is returned.
         /// SetDateFormat is called here without the db argument the other methods pass.
         /// </summary>
         public int UpdateLeavesInHrRosterDetailOnPosting(IEnvelope _envelope)
         {
             AttendanceScheduleSchema entity = (AttendanceScheduleSchema)_envelope.GetMaster();

             Database db = DatabaseFactory.CreateDatabase();
             string sqlCom;

             sqlCom = "UPDATE hr_roster_detail SET ";
             sqlCom += " rsd_sleavetype ='" + EscapeSql(entity.LeaveTypeCode) + "' ,  rsd_ihalf_day = " + entity.HalfLeave;
             sqlCom += " where rsd_semployee='" + EscapeSql(entity.EmployeeCode) + "' and rsd_iday=" + entity.RosterIday + " and rsd_iperiod=" + entity.PeriodID + "  and rsd_iserial=1 and   cast(rsd_dateentrytime as Date) =   cast(" + GlobalVariableClass.SetDateFormat(entity.ScheduleDate) + " as Date)";
             return db.ExecuteNonQuery(CommandType.Text, sqlCom.ToString());

         }

         /// <summary>
         /// Returns true when pr_default_values holds a row with that description and a value of
         /// '1'. A missing row, or any other value, gives false.
         /// </summary>
         public bool CheckRosterEnabledonPayroll()
         {
             bool result = false;
             string SQLSelect;
             Database db = DatabaseFactory.CreateDatabase();
             SQLSelect = " select * from pr_default_values where pdv_desc = 'UO_PR_SYSTEM.I_IROSTER' and pdv_value = '1' ";
             DataSet entitiesDS = db.ExecuteDataSet(System.Data.CommandType.Text, SQLSelect);
             if (entitiesDS.Tables[0].Rows.Count > 0)
                 result = true;
             else
                 result = false;
             return result;
         }

         /// <summary>
         /// Doubles each single quote so the value can sit inside a quoted SQL literal; for
         /// example, a'b becomes a''b. A null stays null and concatenates as empty text, producing
         /// ''.
         /// </summary>
         private static string EscapeSql(string value)
         {
             return value == null ? null : value.Replace("'", "''");
         }

         /// <summary>
         /// Returns current when the column value is null or DBNull, and the converted value
         /// otherwise, so a NULL stored time leaves the schema's time unchanged.
         /// </summary>
         private static DateTime ToDateTimeOrDefault(object value, DateTime current)
         {
             return (value == null || value == DBNull.Value) ? current : Convert.ToDateTime(value);
         }
    }    
}
