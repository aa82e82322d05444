/*
 * Reads and writes rows of ATT_ATTENDANCE_SCHEDULE through the Enterprise Library data block, and
 * also runs read-only queries over employee attendance and leave types. Each method creates its
 * own Database from DatabaseFactory and builds plain SQL text by concatenating values. Single
 * quotes in string values are doubled, either inline or through EscapeQuotes. Writes take an
 * IEnvelope whose master is a schema object and return the ExecuteNonQuery row count. Reads wrap
 * the resulting DataSet as the master of a new Envelope. Where Oracle and SQL Server syntax
 * differ, the provider is chosen by matching the provider factory's type name.
 */
using System;
using System.Linq;
using System.Text;
using TORSADEX.HR.HRIS.ATTENDANCE.CORE;
using TORSADEX.HR.HRIS.CORE;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data;

namespace TORSADEX.HR.HRIS.ATTENDANCE.DATA
{
    /// <summary>
    /// Holds no fields, so each call is independent and gets a fresh Database instance from the
    /// factory configuration.
    /// </summary>
    internal class MyAttendance : IDBMyAttendance
    {
        public int Activate(IEnvelope _envelope)
        {
            throw new NotImplementedException();
        }

        public int Deactivate(IEnvelope _envelope)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Inserts one schedule row from an AttendanceScheduleSchema master; any other master type
        /// fails the cast with InvalidCastException. Each value is written as SQL NULL when it
        /// holds its "unset" marker (0, empty string, or DateTime.MinValue), so a real zero cannot
        /// be stored through this method except in ATD_STATUS.
        /// </summary>
        public int Create(IEnvelope _envelope)
        {
            Database database;
            AttendanceScheduleSchema schemaMaster = (AttendanceScheduleSchema)_envelope.GetMaster();

            // Columns and values are appended in the same order, so adding or removing a column
            // means editing the column list and the matching value line together.
            string strQuery = string.Empty;

            database = DatabaseFactory.CreateDatabase();

            strQuery = " INSERT INTO ATT_ATTENDANCE_SCHEDULE(ASS_ID,EMP_ID,CLP_ID,ATS_ID,ATD_REMARKS,ATD_SCHEDULE_DATE,";
            strQuery += " ATS_START_TIME,ATS_TIME_END,ATD_ACTUAL_ARRIVAL_TIME,ATD_ACTUAL_DEPARTURE_TIME,ATD_WORKED_HOURS,ATD_EARLY_IN,ATD_EARLY_OUT,";
            strQuery += " ATD_LATE_IN,ATD_LATE_OUT,ATD_IN_MISS,ATD_OUT_MISS,ATD_STATUS,LT_ID ) VALUES (";
            // ID is written quoted even though it is numeric, while PeriodID below is written
            // bare; both give NULL when zero.
            strQuery += schemaMaster.ID == 0 ? "NULL," : "'" + schemaMaster.ID + "',";
            strQuery += string.IsNullOrEmpty(schemaMaster.EmployeeID) ? "NULL," : "'" + schemaMaster.EmployeeID.Replace("'", "''") + "',";
            strQuery += schemaMaster.PeriodID == 0 ? "NULL," : schemaMaster.PeriodID + ",";
            strQuery += string.IsNullOrEmpty(schemaMaster.ShiftID) ? "NULL," : "'" + schemaMaster.ShiftID.Replace("'", "''") + "',";
            strQuery += string.IsNullOrEmpty(schemaMaster.Remarks) ? "NULL," : "'" + schemaMaster.Remarks.Replace("'","''") + "',";
            // A default DateTime prints as "01/01/0001", so this text comparison detects an unset
            // date and writes NULL instead of a formatted literal. The literal itself comes from
            // GlobalVariableClass.SetDateFormat, which receives the database so it can produce
            // provider-specific syntax.
            strQuery += schemaMaster.ScheduleDate.ToString("MM/dd/yyyy") == "01/01/0001" ? "NULL," : GlobalVariableClass.SetDateFormat(schemaMaster.ScheduleDate, database) + ",";
            strQuery += schemaMaster.ShiftArrivalTime.ToString("MM/dd/yyyy") == "01/01/0001" ? "NULL," : GlobalVariableClass.SetDateFormat(schemaMaster.ShiftArrivalTime, database) + ",";
            strQuery += schemaMaster.ShiftDepartureTime.ToString("MM/dd/yyyy") == "01/01/0001" ? "NULL," : GlobalVariableClass.SetDateFormat(schemaMaster.ShiftDepartureTime, database) + ",";
            strQuery += schemaMaster.ActualArrivalTime.ToString("MM/dd/yyyy") == "01/01/0001" ? "NULL," : GlobalVariableClass.SetDateFormat(schemaMaster.ActualArrivalTime, database) + ",";
            strQuery += schemaMaster.ActualDepartureTime.ToString("MM/dd/yyyy") == "01/01/0001" ? "NULL," : GlobalVariableClass.SetDateFormat(schemaMaster.ActualDepartureTime, database) + ",";
            // Worked hours and the six tag columns all treat 0 as "not set". For example,
            // EarlyInTag = 1 is written as "1," while EarlyInTag = 0 is written as "NULL,".
            strQuery += schemaMaster.WorkedHours == 0 ? "NULL," : schemaMaster.WorkedHours + ",";
            strQuery += schemaMaster.EarlyInTag == 0 ? "NULL," : schemaMaster.EarlyInTag + ",";
            strQuery += schemaMaster.EarlyOutTag == 0 ? "NULL," : schemaMaster.EarlyOutTag + ",";
            strQuery += schemaMaster.LateInTag == 0 ? "NULL," : schemaMaster.LateInTag + ",";
            strQuery += schemaMaster.LateOutTag == 0 ? "NULL," : schemaMaster.LateOutTag + ",";
            strQuery += schemaMaster.InMissTag == 0 ? "NULL," : schemaMaster.InMissTag + ",";
            strQuery += schemaMaster.OutMissTag == 0 ? "NULL," : schemaMaster.OutMissTag + ",";
            // Status uses -1 as its unset marker instead of 0, so a status of 0 is stored as 0.
            // DeleteByEmpIdAndDates depends on that value.
            strQuery += schemaMaster.Status == -1 ? "NULL," : schemaMaster.Status + ",";
            // The last value closes the VALUES list with ")" instead of a trailing comma.
            strQuery += string.IsNullOrEmpty(schemaMaster.LeaveTypeID) ? "NULL)" : "'" + schemaMaster.LeaveTypeID.Replace("'", "''") + "')";

            // Returns the provider's affected-row count, which is 1 for a successful single-row
            // insert.
            return database.ExecuteNonQuery(CommandType.Text, strQuery);

        }
        /// <summary>
        /// Update Employee Attendance for one employee at a time
        /// </summary>
        public int Update(IEnvelope _envelope)
        {
            // Unlike Create, this casts the master to MyAttendanceSchema. Every column is
            // overwritten unconditionally. A zero is written as 0, and a default date is passed to
            // SetDateFormat rather than turned into NULL.
            MyAttendanceSchema schemaMaster = (MyAttendanceSchema)_envelope.GetMaster();

            StringBuilder strUpdateMyAttendance = new StringBuilder();
            Database database = DatabaseFactory.CreateDatabase();

            strUpdateMyAttendance.Append("UPDATE ATT_ATTENDANCE_SCHEDULE SET ");
            // EmployeeID, ShiftID and Remarks are dereferenced directly, so a null in any of them
            // throws NullReferenceException before the statement runs.
            strUpdateMyAttendance.Append(" EMP_ID ='" + schemaMaster.EmployeeID.Replace("'", "''") + "',");
            strUpdateMyAttendance.Append(" ATS_ID ='" + schemaMaster.ShiftID.Replace("'", "''") + "',");
            strUpdateMyAttendance.Append(" ATD_REMARKS ='" + schemaMaster.Remarks.Replace("'", "''") + "',");
            strUpdateMyAttendance.Append(" ATD_SCHEDULE_DATE = " + GlobalVariableClass.SetDateFormat(schemaMaster.ScheduleDate, database) + ",");
            strUpdateMyAttendance.Append(" ATS_START_TIME = " + GlobalVariableClass.SetDateFormat(schemaMaster.ShiftArrivalTime, database) + ",");
            strUpdateMyAttendance.Append(" ATS_TIME_END = " + GlobalVariableClass.SetDateFormat(schemaMaster.ShiftDepartureTime, database) + ",");
            strUpdateMyAttendance.Append(" ATD_ACTUAL_ARRIVAL_TIME = " + GlobalVariableClass.SetDateFormat(schemaMaster.ActualArrivalTime, database) + ",");
            strUpdateMyAttendance.Append(" ATD_ACTUAL_DEPARTURE_TIME = " + GlobalVariableClass.SetDateFormat(schemaMaster.ActualDepartureTime, database) + ",");
            strUpdateMyAttendance.Append(" ATD_WORKED_HOURS = " + schemaMaster.WorkedHours + ",");
            strUpdateMyAttendance.Append(" ATD_EARLY_IN = " + schemaMaster.EarlyInTag + ",");
            strUpdateMyAttendance.Append(" ATD_EARLY_OUT = " + schemaMaster.EarlyOutTag + ",");
            strUpdateMyAttendance.Append(" ATD_LATE_IN = " + schemaMaster.LateInTag + ",");
            strUpdateMyAttendance.Append(" ATD_LATE_OUT = " + schemaMaster.LateOutTag + ",");
            strUpdateMyAttendance.Append(" ATD_IN_MISS = " + schemaMaster.InMissTag + ",");
            strUpdateMyAttendance.Append(" ATD_OUT_MISS = " + schemaMaster.OutMissTag + ",");
            strUpdateMyAttendance.Append(" ATD_STATUS = " + schemaMaster.Status + ",");
            // EscapeQuotes returns null for a null LeaveTypeID, and concatenating null yields
            // nothing, so a missing leave type is stored as an empty string '' rather than NULL.
            strUpdateMyAttendance.Append(" LT_ID = '" + EscapeQuotes(schemaMaster.LeaveTypeID) + "'");
            // The row is matched only by ASS_ID, so EMP_ID and ATD_SCHEDULE_DATE can be moved to
            // different values by this update.
            strUpdateMyAttendance.Append(" WHERE ASS_ID ='" + schemaMaster.ID + "'");


            return database.ExecuteNonQuery(CommandType.Text, strUpdateMyAttendance.ToString());
        }


        /// <summary>
        /// Deletes the schedule row whose ASS_ID matches the AttendanceScheduleSchema master's ID.
        /// It returns 0 when no row has that ID.
        /// </summary>
        public int Delete(IEnvelope _envelope)
        {
            AttendanceScheduleSchema schemaMaster = (AttendanceScheduleSchema)_envelope.GetMaster();
            Database database = DatabaseFactory.CreateDatabase();
            int result = database.ExecuteNonQuery(CommandType.Text, @"DELETE FROM ATT_ATTENDANCE_SCHEDULE
             WHERE ASS_ID = '" + schemaMaster.ID + "'");
            return result;
        }

        /// <summary>
        /// The master here must be the ASS_ID itself as a string, not a schema object. Quotes in it
        /// are doubled before it is placed in the literal.
        /// </summary>
        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            string _id = (string)_envelope.GetMaster();
            string strQuery = string.Empty;
            strQuery = @"SELECT *
                    FROM ATT_ATTENDANCE_SCHEDULE 
                    WHERE ASS_ID = '" + _id.ToString().Replace("'", "''") + @"'";

            Database database = DatabaseFactory.CreateDatabase();
            // The DataSet holds one table with every column of the matching row. The table is
            // empty when no row matches.
            DataSet dset = database.ExecuteDataSet(CommandType.Text, strQuery);
            IEnvelope envelope = new Envelope();
            envelope.SetMaster(dset);

            return envelope;
        }

        /// <summary>
        /// Returns the whole table in one DataSet. The query text does not change with _status.
        /// </summary>
        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database database = DatabaseFactory.CreateDatabase();

            string strQuery = "";
            strQuery = "SELECT * FROM ATT_ATTENDANCE_SCHEDULE";
            DataSet dset = database.ExecuteDataSet(CommandType.Text, strQuery);

            IEnvelope envelope = new Envelope();
            envelope.SetMaster(dset);

            return envelope;
        }

        /// <summary>
        /// Returns the highest ASS_ID, or 0 when the table is empty. In that case MAX yields NULL,
        /// which arrives as DBNull.Value. For example, IDs 3, 7 and 5 give 7.
        /// </summary>
        public int SelectMaxIdNumber()
        {
            Database database = DatabaseFactory.CreateDatabase();
            object obj = database.ExecuteScalar(CommandType.Text, @"SELECT MAX(ASS_ID) MAXID FROM ATT_ATTENDANCE_SCHEDULE");
            if (obj != DBNull.Value)
                return Convert.ToInt32(obj);
            else
                return 0;
        }

        /// <summary>
        /// Removes an employee's schedule rows for one calendar day, but only those with ATD_STATUS
        /// = 0. Rows in any other status survive. The result is the number of rows deleted.
        /// </summary>
        public int DeleteByEmpIdAndDates(string _emp, DateTime _schdate)
        {
            string strQuery = string.Empty;
            int _intUpdate = 0;
            Database database = DatabaseFactory.CreateDatabase();

            // Provider detection is by substring of the factory's type name. A provider matching
            // neither branch leaves strQuery empty.
            if (database.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                // An empty employee ID also leaves strQuery empty. This prevents a delete that
                // would otherwise match every status-0 row for that date.
                if (!string.IsNullOrEmpty(_emp))
                    strQuery = @"DELETE FROM ATT_ATTENDANCE_SCHEDULE 
                            WHERE ATD_STATUS = 0 AND EMP_ID ='" + _emp.Replace("'", "''") + @"' AND
                            TO_DATE(ATD_SCHEDULE_DATE, 'yyyy/mm/dd') = TO_DATE('" + _schdate + @"', 'yyyy/mm/dd')";
            }
            else if (database.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                // Both sides of the comparison are reduced to 10-character date text, so the
                // time-of-day part of ATD_SCHEDULE_DATE is ignored and every row on that day
                // matches.
                if (!string.IsNullOrEmpty(_emp))
                    strQuery = @"DELETE FROM ATT_ATTENDANCE_SCHEDULE 
                            WHERE ATD_STATUS = 0 AND EMP_ID ='" + _emp.Replace("'", "''") + @"' AND
                           CONVERT(VARCHAR(10), ATD_SCHEDULE_DATE, 101) = CONVERT(VARCHAR(10), '" + _schdate.ToString("MM/dd/yyyy") + @"', 101)";
            }

            // Skipping execution when no statement was built makes the method return 0 without
            // touching the database.
            if (!string.IsNullOrEmpty(strQuery))
                _intUpdate = database.ExecuteNonQuery(CommandType.Text, strQuery);

            return _intUpdate;
        }
        /// <summary>
        /// Select early in/out tags, worked hours and shift of an attendance schedule
        /// </summary>
        public IEnvelope ManualAttenSelectByID(IEnvelope _envelope)
        {
            string _id = (string)_envelope.GetMaster();
            string strQuery = string.Empty;
            // The LEFT OUTER JOIN keeps the schedule row even when its ATS_ID has no shift;
            // ATS_SHORT_DESC is then NULL.
            strQuery = @"select ATTSCH.EMP_ID,ATTSCH.ATD_EARLY_IN,ATTSCH.ATD_EARLY_OUT,ATTSCH.ATD_WORKED_HOURS,SHIFT.ATS_SHORT_DESC
                     from ATT_ATTENDANCE_SCHEDULE ATTSCH
                     LEFT OUTER JOIN ATT_SHIFT SHIFT ON ATTSCH.ATS_ID=SHIFT.ATS_ID 
                     WHERE ASS_ID = '" + _id.ToString().Replace("'", "''") + @"'";

            Database database = DatabaseFactory.CreateDatabase();
            DataSet dset = database.ExecuteDataSet(CommandType.Text, strQuery);
            IEnvelope envelope = new Envelope();
            envelope.SetMaster(dset);

            return envelope;
        }



        /// <summary>
        /// Returns one employee's schedule rows with all shift columns attached. Because of the
        /// INNER JOIN, rows whose ATS_ID matches no shift are left out.
        /// </summary>
        public IEnvelope SelectByEmpID(string _empID, string _cri)
        {
            Database dbSHRDatabase = DatabaseFactory.CreateDatabase();
            string strQuery = string.Empty;

            // _cri is appended verbatim after SCH.ATD_SCHEDULE_DATE, so it must carry both the
            // operator and its operands, such as a BETWEEN ... AND ... clause in the database's
            // date syntax. An empty _cri leaves the WHERE clause incomplete.
            strQuery = @"SELECT * FROM ATT_ATTENDANCE_SCHEDULE SCH
                     INNER JOIN ATT_SHIFT SHT ON SCH.ATS_ID=SHT.ATS_ID
                     WHERE SCH.EMP_ID='" + EscapeQuotes(_empID) + @"' AND SCH.ATD_SCHEDULE_DATE " + _cri;

            DataSet dset = dbSHRDatabase.ExecuteDataSet(CommandType.Text, strQuery);
            IEnvelope envelope = new Envelope();
            envelope.SetMaster(dset);

            return envelope;

        }
        /// <summary>
        /// Lists schedules for employees whose current placement has _empid in its JBT_ID_Func
        /// column. EMPFULLNAME is assembled by GlobalVariableClass.CancatenateString from the code,
        /// first-name and last-name columns.
        /// </summary>
        public IEnvelope SelectFuncTeamAttendanceByLoginUser(string _empid, string _dt)
        {
            Database dbSHRDatabase = DatabaseFactory.CreateDatabase();
            string strQuery = string.Empty;


            // The correlated subquery keeps only each employee's placement with the highest
            // PL_PERIOD. Without it, an employee with three placement periods would have every
            // schedule row returned three times.
            strQuery = @"SELECT  ATTEN.ASS_ID,ATTEN.CLP_ID,ATTEN.ATS_ID,ATTEN.EMP_ID, " +
                        GlobalVariableClass.CancatenateString("EMP.EMP_CODE", "EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME") +
                        @" AS EMPFULLNAME,
                        ATTEN.ATS_START_TIME,ATTEN.ATS_TIME_END,ATTEN.ATD_STATUS,ATTEN.ATD_WORKED_HOURS,
                        ATTEN.CLP_ID,ATTEN.ATD_SCHEDULE_DATE,ATTEN.ATD_REMARKS,ATTEN.LT_ID,LT.LT_DESCRIPTION,
                        LT.LVG_ID,SHT.ATS_SHORT_DESC,ATTEN.ATD_ACTUAL_ARRIVAL_TIME,ATTEN.ATD_ACTUAL_DEPARTURE_TIME
                        FROM  SETUP_EMPLOYEE EMP 
                        INNER JOIN SETUP_EMPLOYEEPLACEMENT  PLAC ON EMP.EMP_ID = PLAC.EMP_ID 
                        INNER JOIN ATT_ATTENDANCE_SCHEDULE ATTEN ON EMP.EMP_ID=ATTEN.EMP_ID
                        LEFT OUTER JOIN ATT_SHIFT SHT ON ATTEN.ATS_ID=SHT.ATS_ID
                        LEFT OUTER JOIN SETUP_LEAVETYPE LT ON ATTEN.LT_ID= LT.LT_ID
                        WHERE PLAC.JBT_ID_Func= '" + EscapeQuotes(_empid) +
                        @"'
                        AND  PLAC.PL_PERIOD = 
                        (SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC 
                        WHERE empPLAC.EMP_ID=PLAC.EMP_ID) AND ATD_SCHEDULE_DATE " + _dt;


            // _dt is appended after ATD_SCHEDULE_DATE with the same rule as _cri in SelectByEmpID:
            // it must supply the operator and the value.
            DataSet dset = dbSHRDatabase.ExecuteDataSet(CommandType.Text, strQuery);
            IEnvelope envelope = new Envelope();
            envelope.SetMaster(dset);

            return envelope;
        }
        /// <summary>
        /// Same query shape as SelectFuncTeamAttendanceByLoginUser, but it matches _empid against
        /// JBT_ID_ADMIN instead.
        /// </summary>
        public IEnvelope SelectAdminTeamAttendanceByLoginUser(string _empid, string _dt)
        {
            Database dbSHRDatabase = DatabaseFactory.CreateDatabase();
            string strQuery = string.Empty;


            strQuery = @"SELECT  ATTEN.ASS_ID,ATTEN.CLP_ID,ATTEN.ATS_ID,ATTEN.EMP_ID, " +
                        GlobalVariableClass.CancatenateString("EMP.EMP_CODE", "EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME") +
                        @" AS EMPFULLNAME,
                        ATTEN.ATS_START_TIME,ATTEN.ATS_TIME_END,ATTEN.ATD_STATUS,ATTEN.ATD_WORKED_HOURS,
                        ATTEN.CLP_ID,ATTEN.ATD_SCHEDULE_DATE,ATTEN.ATD_REMARKS,ATTEN.LT_ID,LT.LT_DESCRIPTION,
                        LT.LVG_ID,SHT.ATS_SHORT_DESC,ATTEN.ATD_ACTUAL_ARRIVAL_TIME,ATTEN.ATD_ACTUAL_DEPARTURE_TIME
                        FROM  SETUP_EMPLOYEE EMP 
                        INNER JOIN SETUP_EMPLOYEEPLACEMENT  PLAC ON EMP.EMP_ID = PLAC.EMP_ID 
                        INNER JOIN ATT_ATTENDANCE_SCHEDULE ATTEN ON EMP.EMP_ID=ATTEN.EMP_ID
                        LEFT OUTER JOIN ATT_SHIFT SHT ON ATTEN.ATS_ID=SHT.ATS_ID
                        LEFT OUTER JOIN SETUP_LEAVETYPE LT ON ATTEN.LT_ID= LT.LT_ID
                        WHERE PLAC.JBT_ID_ADMIN= '" + EscapeQuotes(_empid) +
                        @"'
                        AND  PLAC.PL_PERIOD = 
                        (SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC 
                        WHERE empPLAC.EMP_ID=PLAC.EMP_ID) AND ATD_SCHEDULE_DATE " + _dt;


            DataSet dset = dbSHRDatabase.ExecuteDataSet(CommandType.Text, strQuery);
            IEnvelope envelope = new Envelope();
            envelope.SetMaster(dset);

            return envelope;
        }

        /// <summary>
        /// Combines the two team queries above: an employee is included when _empid appears in
        /// either JBT_ID_FUNC or JBT_ID_ADMIN of the latest placement. Because the OR sits inside
        /// one row filter, an employee matching both columns is still listed once per schedule row.
        /// </summary>
        public IEnvelope SelectTeamAttendaceByDate(string _empid, string _dt)
        {
            Database dbSHRDatabase = DatabaseFactory.CreateDatabase();
            string strQuery = string.Empty;

            strQuery = @" SELECT  ATTEN.ASS_ID,ATTEN.CLP_ID,ATTEN.ATS_ID,ATTEN.EMP_ID, " +
                        GlobalVariableClass.CancatenateString("EMP.EMP_CODE", "EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME") +
                        @" AS EMPFULLNAME,
                        ATTEN.ATS_START_TIME,ATTEN.ATS_TIME_END,ATTEN.ATD_STATUS,ATTEN.ATD_WORKED_HOURS,
                        ATTEN.CLP_ID,ATTEN.ATD_SCHEDULE_DATE,ATTEN.ATD_REMARKS,ATTEN.LT_ID,LT.LT_DESCRIPTION,
                        LT.LVG_ID,SHT.ATS_SHORT_DESC,ATTEN.ATD_ACTUAL_ARRIVAL_TIME,ATTEN.ATD_ACTUAL_DEPARTURE_TIME
                        FROM  SETUP_EMPLOYEE EMP 
                        INNER JOIN SETUP_EMPLOYEEPLACEMENT  PLAC ON EMP.EMP_ID = PLAC.EMP_ID 
                        INNER JOIN ATT_ATTENDANCE_SCHEDULE ATTEN ON EMP.EMP_ID=ATTEN.EMP_ID
                        LEFT OUTER JOIN ATT_SHIFT SHT ON ATTEN.ATS_ID=SHT.ATS_ID
                        LEFT OUTER JOIN SETUP_LEAVETYPE LT ON ATTEN.LT_ID= LT.LT_ID
                        WHERE (PLAC.JBT_ID_FUNC= '" + EscapeQuotes(_empid) +
                        @"' OR
                        PLAC.JBT_ID_ADMIN= '" + EscapeQuotes(_empid) +
                        @"')
                        AND  PLAC.PL_PERIOD = 
                        (SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC 
                        WHERE empPLAC.EMP_ID=PLAC.EMP_ID) AND ATD_SCHEDULE_DATE " + _dt;


            DataSet dset = dbSHRDatabase.ExecuteDataSet(CommandType.Text, strQuery);
            IEnvelope envelope = new Envelope();
            envelope.SetMaster(dset);

            return envelope;
        }
        /// <summary>
        /// Lists team schedules filtered by a caller-built predicate. When _cri is null or empty,
        /// the only filter left is the latest-placement rule, which covers every employee that has
        /// a placement.
        /// </summary>
        public IEnvelope SelectTeamAttendaceByCri(string _cri)
        {
            Database dbSHRDatabase = DatabaseFactory.CreateDatabase();
            string strQuery = string.Empty;

            if (!string.IsNullOrEmpty(_cri))
            {
                // _cri follows "AND" directly, so it must be a complete boolean expression that
                // refers to the aliases EMP, PLAC, ATTEN, SHT or LT.
                strQuery = @"SELECT  ATTEN.ASS_ID,ATTEN.CLP_ID,ATTEN.ATS_ID,ATTEN.EMP_ID, " +
                        GlobalVariableClass.CancatenateString("EMP.EMP_CODE", "EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME") +
                        @" AS EMPFULLNAME,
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
                strQuery = @"SELECT  ATTEN.ASS_ID,ATTEN.CLP_ID,ATTEN.ATS_ID,ATTEN.EMP_ID, " +
                        GlobalVariableClass.CancatenateString("EMP.EMP_CODE", "EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME") +
                        @" AS EMPFULLNAME,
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
            DataSet dset = dbSHRDatabase.ExecuteDataSet(CommandType.Text, strQuery);
            IEnvelope envelope = new Envelope();
            envelope.SetMaster(dset);

            return envelope;
        }

        /// <summary>
        /// Reads recorded attendance from SETUP_EMPLOYEE_ATTENDENCE rather than the schedule table.
        /// There is no placement join, so each attendance row appears once. _cri is used as the
        /// whole WHERE expression, and it is omitted when empty.
        /// </summary>
        public IEnvelope SelectAttendanceReport(string _cri)
        {
            Database dbSHRDatabase = DatabaseFactory.CreateDatabase();
            string strQuery = string.Empty;

            if (!string.IsNullOrEmpty(_cri))
            {
                // TotalWorkingMinutes reads EA_WORK_HOURS as hours before the point and minutes
                // after it. For example, 7.30 gives floor 7 × 60 = 420 plus 0.30 × 100 = 30, so
                // 450. A NULL EA_WORK_HOURS yields 0 through isnull.
                strQuery = @"SELECT ATT.EMP_ID,EMP.EMP_CODE,EMP.EMP_FIRSTNAME,EMP.EMP_LASTNAME,
                        ATT.EA_DAY,ATT.EA_IN,ATT.EA_OUT,ATT.EA_DATE,ATT.EA_WORK_HOURS
                        ,isnull( (floor(ATT.EA_WORK_HOURS)*60) + ((ATT.EA_WORK_HOURS%1)*100) ,0) TotalWorkingMinutes 
                        ,ATT.EA_REMARKS
                        FROM SETUP_EMPLOYEE_ATTENDENCE ATT 
                        INNER JOIN SETUP_EMPLOYEE EMP ON ATT.EMP_ID=EMP.EMP_ID
                        WHERE " + _cri;
            }
            else
            {
                // This string duplicates the filtered query's select list, so column changes must
                // be made in both branches.
                strQuery = @"SELECT ATT.EMP_ID,EMP.EMP_CODE,EMP.EMP_FIRSTNAME,EMP.EMP_LASTNAME,
                        ATT.EA_DAY,ATT.EA_IN,ATT.EA_OUT,ATT.EA_DATE,ATT.EA_WORK_HOURS
                        ,isnull( (floor(ATT.EA_WORK_HOURS)*60) + ((ATT.EA_WORK_HOURS%1)*100) ,0) TotalWorkingMinutes 
                        ,ATT.EA_REMARKS
                        FROM SETUP_EMPLOYEE_ATTENDENCE ATT 
                        INNER JOIN SETUP_EMPLOYEE EMP ON ATT.EMP_ID=EMP.EMP_ID";
            }
            DataSet dset = dbSHRDatabase.ExecuteDataSet(CommandType.Text, strQuery);
            IEnvelope envelope = new Envelope();
            envelope.SetMaster(dset);

            return envelope;
        }
        /// <summary>
        /// Returns recorded attendance for all employees, restricted to each employee's latest
        /// placement period. _dt is appended after EA_DATE and must contain the operator and the
        /// value.
        /// </summary>
        public IEnvelope SelectAllEmployeesAttendance(string _dt)
        {
            Database dbSHRDatabase = DatabaseFactory.CreateDatabase();
            string strQuery = string.Empty;

            strQuery = @"SELECT  PLAC.PL_PERIOD, EMP.EMP_ID, " +
                        GlobalVariableClass.CancatenateString("EMP.EMP_CODE", "EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME") +
                        @" AS EMPFULLNAME,ATTEN.EA_DATE,
                        ATTEN.EA_IN,ATTEN.EA_OUT,ATTEN.EA_STATUS,ATTEN.EA_WORK_HOURS,ATTEN.CLP_ID,ATTEN.EA_DAY,ATTEN.EA_REMARKS
                        FROM  SETUP_EMPLOYEE EMP 
                        INNER JOIN SETUP_EMPLOYEEPLACEMENT  PLAC ON EMP.EMP_ID = PLAC.EMP_ID 
                        INNER JOIN SETUP_EMPLOYEE_ATTENDENCE ATTEN ON EMP.EMP_ID=ATTEN.EMP_ID
                        WHERE PLAC.PL_PERIOD = 
                        (SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC 
                        WHERE empPLAC.EMP_ID=PLAC.EMP_ID) AND EA_DATE " + _dt;

            DataSet dset = dbSHRDatabase.ExecuteDataSet(CommandType.Text, strQuery);
            IEnvelope envelope = new Envelope();
            envelope.SetMaster(dset);

            return envelope;
        }
        /// <summary>
        /// Updates the shift, times, tags, status and leave type of one schedule row. The row must
        /// match the ASS_ID, the employee and the calendar day together. EMP_ID and
        /// ATD_SCHEDULE_DATE are used only for matching and are never changed. The return value is
        /// the affected-row count, so 0 means no row met all three conditions.
        /// </summary>
        public int UpdateTeamManualAttendance(IEnvelope _envelope)
        {
            MyAttendanceSchema schemaMaster = (MyAttendanceSchema)_envelope.GetMaster();

            StringBuilder strUpdateMyAttendance = new StringBuilder();
            Database database = DatabaseFactory.CreateDatabase();


            // The two branches differ only in how the stored date is compared with ScheduleDate.
            // Any SET-clause change has to be made in both.
            if (database.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                strUpdateMyAttendance.Append("UPDATE ATT_ATTENDANCE_SCHEDULE SET ");
                // ShiftID and Remarks are dereferenced directly, so null values throw before the
                // query is built. LeaveTypeID goes through EscapeQuotes and becomes '' when null.
                strUpdateMyAttendance.Append(" ATS_ID ='" + schemaMaster.ShiftID.Replace("'", "''") + "',");
                strUpdateMyAttendance.Append(" ATD_REMARKS ='" + schemaMaster.Remarks.Replace("'", "''") + "',");
                strUpdateMyAttendance.Append(" ATS_START_TIME = " + GlobalVariableClass.SetDateFormat(schemaMaster.ShiftArrivalTime, database) + ",");
                strUpdateMyAttendance.Append(" ATS_TIME_END = " + GlobalVariableClass.SetDateFormat(schemaMaster.ShiftDepartureTime, database) + ",");
                strUpdateMyAttendance.Append(" ATD_ACTUAL_ARRIVAL_TIME = " + GlobalVariableClass.SetDateFormat(schemaMaster.ActualArrivalTime, database) + ",");
                strUpdateMyAttendance.Append(" ATD_ACTUAL_DEPARTURE_TIME = " + GlobalVariableClass.SetDateFormat(schemaMaster.ActualDepartureTime, database) + ",");
                strUpdateMyAttendance.Append(" ATD_WORKED_HOURS = " + schemaMaster.WorkedHours + ",");
                strUpdateMyAttendance.Append(" ATD_EARLY_IN = " + schemaMaster.EarlyInTag + ",");
                strUpdateMyAttendance.Append(" ATD_EARLY_OUT = " + schemaMaster.EarlyOutTag + ",");
                strUpdateMyAttendance.Append(" ATD_LATE_IN = " + schemaMaster.LateInTag + ",");
                strUpdateMyAttendance.Append(" ATD_LATE_OUT = " + schemaMaster.LateOutTag + ",");
                strUpdateMyAttendance.Append(" ATD_IN_MISS = " + schemaMaster.InMissTag + ",");
                strUpdateMyAttendance.Append(" ATD_OUT_MISS = " + schemaMaster.OutMissTag + ",");
                strUpdateMyAttendance.Append(" ATD_STATUS = " + schemaMaster.Status + ",");
                strUpdateMyAttendance.Append(" LT_ID = '" + EscapeQuotes(schemaMaster.LeaveTypeID) + "'");
                strUpdateMyAttendance.Append(" WHERE ASS_ID ='" + schemaMaster.ID + "' AND EMP_ID ='" + EscapeQuotes(schemaMaster.EmployeeID) + "'");
                // ScheduleDate is embedded using its default ToString text, and both sides go
                // through TO_DATE with the given mask.
                strUpdateMyAttendance.Append(" AND TO_DATE(ATD_SCHEDULE_DATE, 'yyyy/mm/dd') =TO_DATE('" + schemaMaster.ScheduleDate + "', 'yyyy/mm/dd')");
            }

            else if (database.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                strUpdateMyAttendance.Append("UPDATE ATT_ATTENDANCE_SCHEDULE SET ");
                strUpdateMyAttendance.Append(" ATS_ID ='" + schemaMaster.ShiftID.Replace("'", "''") + "',");
                strUpdateMyAttendance.Append(" ATD_REMARKS ='" + schemaMaster.Remarks.Replace("'", "''") + "',");
                strUpdateMyAttendance.Append(" ATS_START_TIME = " + GlobalVariableClass.SetDateFormat(schemaMaster.ShiftArrivalTime, database) + ",");
                strUpdateMyAttendance.Append(" ATS_TIME_END = " + GlobalVariableClass.SetDateFormat(schemaMaster.ShiftDepartureTime, database) + ",");
                strUpdateMyAttendance.Append(" ATD_ACTUAL_ARRIVAL_TIME = " + GlobalVariableClass.SetDateFormat(schemaMaster.ActualArrivalTime, database) + ",");
                strUpdateMyAttendance.Append(" ATD_ACTUAL_DEPARTURE_TIME = " + GlobalVariableClass.SetDateFormat(schemaMaster.ActualDepartureTime, database) + ",");
                strUpdateMyAttendance.Append(" ATD_WORKED_HOURS = " + schemaMaster.WorkedHours + ",");
                strUpdateMyAttendance.Append(" ATD_EARLY_IN = " + schemaMaster.EarlyInTag + ",");
                strUpdateMyAttendance.Append(" ATD_EARLY_OUT = " + schemaMaster.EarlyOutTag + ",");
                strUpdateMyAttendance.Append(" ATD_LATE_IN = " + schemaMaster.LateInTag + ",");
                strUpdateMyAttendance.Append(" ATD_LATE_OUT = " + schemaMaster.LateOutTag + ",");
                strUpdateMyAttendance.Append(" ATD_IN_MISS = " + schemaMaster.InMissTag + ",");
                strUpdateMyAttendance.Append(" ATD_OUT_MISS = " + schemaMaster.OutMissTag + ",");
                strUpdateMyAttendance.Append(" ATD_STATUS = " + schemaMaster.Status + ",");
                strUpdateMyAttendance.Append(" LT_ID = '" + EscapeQuotes(schemaMaster.LeaveTypeID) + "'");
                strUpdateMyAttendance.Append(" WHERE ASS_ID ='" + schemaMaster.ID + "' AND EMP_ID ='" + EscapeQuotes(schemaMaster.EmployeeID) + "'");
                // Both sides are cut to 10-character date text, so time-of-day differences in the
                // stored date do not prevent a match.
                strUpdateMyAttendance.Append(" AND  CONVERT(VARCHAR(10), ATD_SCHEDULE_DATE, 101) = CONVERT(VARCHAR(10), '" + schemaMaster.ScheduleDate.ToString("MM/dd/yyyy") + "', 101)");
            }

            // If the provider matched neither branch, the builder is still empty when its text is
            // passed here.
            return database.ExecuteNonQuery(CommandType.Text, strUpdateMyAttendance.ToString());
        }

        /// <summary>
        /// Returns the leave types in the employee's leave group (LVG_ID) that have
        /// LT_ATTENDANCE_LEAVE = 1. The result has one row per leave type, carrying the columns of
        /// both tables. An unknown employee ID returns an empty table.
        /// </summary>
        public IEnvelope SelectLeaveTypeByEmpId(string _emp)
        {
            Database dbSHRDatabase = DatabaseFactory.CreateDatabase();
            string strQuery = string.Empty;

            strQuery = @"select * from setup_leavetype, setup_Employee
                        where setup_leavetype.LVG_ID = setup_Employee.LVG_ID And
                        setup_leavetype.LT_ATTENDANCE_LEAVE = 1 And 
                        setup_Employee.emp_id = '" + EscapeQuotes(_emp) + @"' ";

            DataSet dset = dbSHRDatabase.ExecuteDataSet(CommandType.Text, strQuery);
            IEnvelope envelope = new Envelope();
            envelope.SetMaster(dset);

            return envelope;

        }

        /// <summary>
        /// Same column set and latest-placement rule as the team queries, but restricted to the
        /// single employee _empid. It gives one row per schedule row matching the _dt date
        /// condition.
        /// </summary>
        public IEnvelope SelectMyAttendanceByLoginUser(string _empid, string _dt)
        {
            Database dbSHRDatabase = DatabaseFactory.CreateDatabase();
            string strQuery = string.Empty;


            strQuery = @"SELECT  ATTEN.ASS_ID,ATTEN.CLP_ID,ATTEN.ATS_ID,ATTEN.EMP_ID, " +
                        GlobalVariableClass.CancatenateString("EMP.EMP_CODE", "EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME") +
                        @" AS EMPFULLNAME,
                        ATTEN.ATS_START_TIME,ATTEN.ATS_TIME_END,ATTEN.ATD_STATUS,ATTEN.ATD_WORKED_HOURS,
                        ATTEN.CLP_ID,ATTEN.ATD_SCHEDULE_DATE,ATTEN.ATD_REMARKS,ATTEN.LT_ID,LT.LT_DESCRIPTION,
                        LT.LVG_ID,SHT.ATS_SHORT_DESC,ATTEN.ATD_ACTUAL_ARRIVAL_TIME,ATTEN.ATD_ACTUAL_DEPARTURE_TIME
                        FROM  SETUP_EMPLOYEE EMP 
                        INNER JOIN SETUP_EMPLOYEEPLACEMENT  PLAC ON EMP.EMP_ID = PLAC.EMP_ID 
                        INNER JOIN ATT_ATTENDANCE_SCHEDULE ATTEN ON EMP.EMP_ID=ATTEN.EMP_ID
                        LEFT OUTER JOIN ATT_SHIFT SHT ON ATTEN.ATS_ID=SHT.ATS_ID
                        LEFT OUTER JOIN SETUP_LEAVETYPE LT ON ATTEN.LT_ID= LT.LT_ID
                        WHERE EMP.EMP_ID= '" + EscapeQuotes(_empid) +
                        @"'
                        AND  PLAC.PL_PERIOD = 
                        (SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC 
                        WHERE empPLAC.EMP_ID=PLAC.EMP_ID) AND ATD_SCHEDULE_DATE " + _dt;


            DataSet dset = dbSHRDatabase.ExecuteDataSet(CommandType.Text, strQuery);
            IEnvelope envelope = new Envelope();
            envelope.SetMaster(dset);

            return envelope;
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a SQL string literal; for example
        /// O'Neil becomes O''Neil. Null is returned unchanged. When that null is concatenated into
        /// a query, it contributes nothing, leaving an empty literal ''.
        /// </summary>
        private static string EscapeQuotes(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
