/*
 * Reads and writes shift definitions in the ATT_SHIFT table through Enterprise Library's default
 * Database, building each SQL statement as literal text. Create, Update and Delete take an
 * envelope whose master is an AttendanceShiftSchema and run one INSERT, UPDATE or DELETE,
 * returning the affected row count. The NonWorking flag picks the statement shape: when it is 0
 * the schema's values are written, otherwise the ID, the flag and the short description keep
 * values and most other columns are written as NULL. The Select methods wrap a DataSet as the
 * master of a new Envelope, while SelectNonWorkingShift returns one ID as a string. Each method
 * creates its own Database from the factory, so no state is shared between calls and no call order
 * is needed.
 */
using System;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.ATTENDANCE.CORE;
using System.Text;

namespace TORSADEX.HR.HRIS.ATTENDANCE.DATA
{
    /// <summary>
    /// Implements both the shift data interface and the generic CRUD interface. With no access
    /// modifier the class is internal, so other assemblies reach it only through those interfaces.
    /// </summary>
    class AttendanceShift : IDBAttendanceShift, ICRUDOperations
    {
        #region ICRUDOperations Members

        /// <summary>
        /// Shifts offer no activation, so any call throws NotSupportedException.
        /// </summary>
        public int Activate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Shifts offer no deactivation, so any call throws NotSupportedException.
        /// </summary>
        public int Deactivate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Builds one INSERT for ATT_SHIFT from the schema in the envelope's master and returns
        /// ExecuteNonQuery's row count. A master that is not an AttendanceShiftSchema fails the
        /// cast with InvalidCastException. The statement is kept in two strings: sStart holds the
        /// column list up to "VALUES (", and sSql holds the values and the closing parenthesis.
        /// Both branches list the same 61 columns, so each value's position must match its column.
        /// </summary>
        public int Create(IEnvelope _envelope)
        {
            // CreateDatabase with no name returns the default database named in Enterprise Library
            // configuration. The same object is passed to SetDateFormat, so date literals are
            // produced for that database.
            Database oDatabase = DatabaseFactory.CreateDatabase();

            //passing Envelope object get Master object (Schema)

            AttendanceShiftSchema oSchema = (AttendanceShiftSchema)_envelope.GetMaster();

            // Collects only the values part of the INSERT, each value followed by a comma; the
            // company ID closes it.
            string sSql = string.Empty;

            // Collects the INSERT head, which is joined in front of sSql just before execution.
            string sStart = string.Empty;
          

            // NonWorking 0 writes every column from the schema. Any other value writes only ID,
            // NonWorking, ShortDescription and the company ID, and sends NULL for the other 57
            // columns. Example: NonWorking 1 with ShortDescription "OFF" inserts the ID, 1, thirty
            // NULLs, 'OFF', twenty-seven NULLs, then the company ID.
            if (oSchema.NonWorking == 0)
            {
                #region without Shift time

                {

                    // The column order here is the order in which values are appended below: the
                    // ID, the flag, twelve time columns, then OT and leave codes, limits, flags,
                    // rotation, the late/early/half rules, graces, minimum OT minutes, the day
                    // count and seven off-day columns, with CPY_ID last.
                    sStart = sStart + " INSERT INTO ATT_SHIFT(ATS_ID,ATS_NONWORKING,ATS_START_TIME,ATS_TIME_EARLYIN,ATS_TIME_LATEIN,ATS_TIME_HALFDAYIN, ";
                    sStart = sStart + " ATS_TIME_END,ATS_TIME_EARLYOUT,ATS_TIME_LATEOUT,ATS_TIME_HALFDAYOUT,ATS_TIME_BREAK_START,  ";
                    sStart = sStart + " ATS_TIME_BREAK_END, ATS_OVERTIME_START,ATS_OVERTIME_END,ATS_GENERAL_OT_TYPE, ATS_LEAVE_TYPE,  ";
                    sStart = sStart + " ATS_CHANGE_DATE,ATS_DEFAULT_LEAVETYPE,ATS_MAX_BREAK_LIMIT,ATS_MIN_HALFDAY_LIMIT,ATS_MAX_HALFDAY_LIMIT,";
                    sStart = sStart + " ATS_BREAK_DEDUCT,ATS_WORKING_HOURS, ATS_OVERTIME,ATS_BREAK,ATS_HALFDAY, ATS_SHIFT_STATUS,";
                    sStart = sStart + " ATS_ROTATION, ATS_RORATION_SEQ, ATS_SHIFT_COLOR, ATS_GAZETTED_OT_TYPE, ATS_OFFDAYS_OT_TYPE, ";
                    sStart = sStart + " ATS_SHORT_DESC, ATS_LATELEAVE_TYPE,ATS_LATE_DEFAULT,ATS_EARLYLEAVE_TYPE, ATS_EARLY_DEFAULT,";
                    sStart = sStart + " ATS_HALFLEAVE_TYPE, ATS_HALF_DEFAULT, ATS_NO_OF_LATE, ATS_LATE_LEAVES,ATS_LATE_CONSEC_MONTLY,ATS_NO_OF_EARLY, ";
                    sStart = sStart + " ATS_EARLY_LEAVES, ATS_EARLY_CONSEC_MONTLY, ATS_NO_OF_HALF, ATS_HALF_LEAVES, ATS_HALF_CONSEC_MONTLY, ";
                    sStart = sStart + " ATS_LATE_GRACE, ATS_EARLY_GRACE, ATS_HALF_GRACE,ATS_MIN_OT_MINUTES,ATS_NO_OF_DAYS,ATS_OFFDAY_SAT,ATS_OFFDAY_SUN,ATS_OFFDAY_MON,ATS_OFFDAY_TUE,ATS_OFFDAY_WED,ATS_OFFDAY_THU,ATS_OFFDAY_FRI";
                    // Closes the column list and opens VALUES; sSql supplies the matching close.
                    sStart = sStart + ",CPY_ID) VALUES (";


                    //This just generates a dynamic insert statement

                    sSql = sSql + (string.IsNullOrEmpty(oSchema.ID) ? "NULL," : "'" + oSchema.ID.Replace("'", "''") + "',");
                    // The flag is written as a bare number. The start time, like the eleven time
                    // fields after it, becomes NULL when it formats as 01/01/0001, the form of an
                    // unset DateTime. Otherwise SetDateFormat's output goes into the SQL as it is,
                    // with no quotes added here.
                    sSql = sSql + (string.IsNullOrEmpty(oSchema.NonWorking.ToString()) ? "NULL," : oSchema.NonWorking + ","); sSql = sSql + (oSchema.TimeStart.ToString("MM/dd/yyyy") == "01/01/0001" ? "NULL," : GlobalVariableClass.SetDateFormat(oSchema.TimeStart, oDatabase) + ",");
                    sSql = sSql + (oSchema.TimeEarlyIn.ToString("MM/dd/yyyy") == "01/01/0001" ? "NULL," : GlobalVariableClass.SetDateFormat(oSchema.TimeEarlyIn, oDatabase) + ",");
                    sSql = sSql + (oSchema.TimeLateIn.ToString("MM/dd/yyyy") == "01/01/0001" ? "NULL," : GlobalVariableClass.SetDateFormat(oSchema.TimeLateIn, oDatabase) + ",");
                    sSql = sSql + (oSchema.TimeHalfDayIn.ToString("MM/dd/yyyy") == "01/01/0001" ? "NULL," : GlobalVariableClass.SetDateFormat(oSchema.TimeHalfDayIn, oDatabase) + ",");
                    sSql = sSql + (oSchema.TimeEnd.ToString("MM/dd/yyyy") == "01/01/0001" ? "NULL," : GlobalVariableClass.SetDateFormat(oSchema.TimeEnd, oDatabase) + ",");
                    sSql = sSql + (oSchema.TimeEarlyOut.ToString("MM/dd/yyyy") == "01/01/0001" ? "NULL," : GlobalVariableClass.SetDateFormat(oSchema.TimeEarlyOut, oDatabase) + ",");
                    sSql = sSql + (oSchema.TimeLateOut.ToString("MM/dd/yyyy") == "01/01/0001" ? "NULL," : GlobalVariableClass.SetDateFormat(oSchema.TimeLateOut, oDatabase) + ",");
                    sSql = sSql + (oSchema.TimeHalfDayOut.ToString("MM/dd/yyyy") == "01/01/0001" ? "NULL," : GlobalVariableClass.SetDateFormat(oSchema.TimeHalfDayOut, oDatabase) + ",");
                    sSql = sSql + (oSchema.TimeBreakStart.ToString("MM/dd/yyyy") == "01/01/0001" ? "NULL," : GlobalVariableClass.SetDateFormat(oSchema.TimeBreakStart, oDatabase) + ",");
                    sSql = sSql + (oSchema.TimeBreakEnd.ToString("MM/dd/yyyy") == "01/01/0001" ? "NULL," : GlobalVariableClass.SetDateFormat(oSchema.TimeBreakEnd, oDatabase) + ",");
                    sSql = sSql + (oSchema.StartOverTime.ToString("MM/dd/yyyy") == "01/01/0001" ? "NULL," : GlobalVariableClass.SetDateFormat(oSchema.StartOverTime, oDatabase) + ",");
                    sSql = sSql + (oSchema.EndOverTime.ToString("MM/dd/yyyy") == "01/01/0001" ? "NULL," : GlobalVariableClass.SetDateFormat(oSchema.EndOverTime, oDatabase) + ",");
                    // Text codes are wrapped in single quotes with each embedded quote doubled, so
                    // a code A'1 becomes 'A''1'. A null or empty code becomes NULL rather than ''.
                    sSql = sSql + (string.IsNullOrEmpty(oSchema.GeneralOTType) ? "NULL," : "'" + oSchema.GeneralOTType.Replace("'", "''") + "',");
                    sSql = sSql + (string.IsNullOrEmpty(oSchema.LeaveTypeID) ? "NULL," : "'" + oSchema.LeaveTypeID.Replace("'", "''") + "',");
                    // ChangeDate, like the numeric fields that follow, is written with its default
                    // ToString form and no quotes. The NULL branch is taken only if that string
                    // form is null or empty.
                    sSql = sSql + (string.IsNullOrEmpty(oSchema.ChangeDate.ToString()) ? "NULL," : oSchema.ChangeDate + ",");
                    sSql = sSql + (string.IsNullOrEmpty(oSchema.DefaultLeaveType) ? "NULL," : "'" + oSchema.DefaultLeaveType.Replace("'", "''") + "',");
                    sSql = sSql + (string.IsNullOrEmpty(oSchema.MaxBreakLimit.ToString()) ? "NULL," : oSchema.MaxBreakLimit + ",");
                    sSql = sSql + (string.IsNullOrEmpty(oSchema.MinHalfDayLimit.ToString()) ? "NULL," : oSchema.MinHalfDayLimit + ",");
                    sSql = sSql + (string.IsNullOrEmpty(oSchema.MaxHalfDayLimit.ToString()) ? "NULL," : oSchema.MaxHalfDayLimit + ",");
                    sSql = sSql + (string.IsNullOrEmpty(oSchema.BreakDeduct.ToString()) ? "NULL," : oSchema.BreakDeduct + ",");
                    // Values from here to ShiftColor fill columns 19 to 30, in the same order as
                    // the column list.
                    sSql = sSql + (string.IsNullOrEmpty(oSchema.WorkingHours.ToString()) ? "NULL," : oSchema.WorkingHours + ",");
                    sSql = sSql + (string.IsNullOrEmpty(oSchema.OverTime.ToString()) ? "NULL," : oSchema.OverTime + ",");
                    sSql = sSql + (string.IsNullOrEmpty(oSchema.Break.ToString()) ? "NULL," : oSchema.Break + ",");
                    sSql = sSql + (string.IsNullOrEmpty(oSchema.HalfDay.ToString()) ? "NULL," : oSchema.HalfDay + ",");
                    sSql = sSql + (string.IsNullOrEmpty(oSchema.ShiftStatus.ToString()) ? "NULL," : oSchema.ShiftStatus + ",");
                    sSql = sSql + (string.IsNullOrEmpty(oSchema.Rotation.ToString()) ? "NULL," : oSchema.Rotation + ",");
                    sSql = sSql + (string.IsNullOrEmpty(oSchema.RotationSequence.ToString()) ? "NULL," : oSchema.RotationSequence + ",");
                    // ShiftColor goes in unquoted, so its string form becomes SQL text directly.
                    sSql = sSql + (string.IsNullOrEmpty(oSchema.ShiftColor.ToString()) ? "NULL," : oSchema.ShiftColor + ",");
                    sSql = sSql + (string.IsNullOrEmpty(oSchema.GazettedOTType) ? "NULL," : "'" + oSchema.GazettedOTType.Replace("'", "''") + "',");
                    sSql = sSql + (string.IsNullOrEmpty(oSchema.OffDaysOTType) ? "NULL," : "'" + oSchema.OffDaysOTType.Replace("'", "''") + "',");

                    // Column 33 is the short description, the one descriptive value both branches
                    // keep.
                    sSql = sSql + (string.IsNullOrEmpty(oSchema.ShortDescription) ? "NULL," : "'" + oSchema.ShortDescription.Replace("'", "''") + "',");
                    // Columns 34 to 39 are the late, early and half-day leave codes with their
                    // defaults, quoted and escaped like the codes above.
                    sSql = sSql + (string.IsNullOrEmpty(oSchema.LateLeaveType) ? "NULL," : "'" + oSchema.LateLeaveType.Replace("'", "''") + "',");
                    sSql = sSql + (string.IsNullOrEmpty(oSchema.DefaultLate) ? "NULL," : "'" + oSchema.DefaultLate.Replace("'", "''") + "',");
                    sSql = sSql + (string.IsNullOrEmpty(oSchema.EarlyLeaveType) ? "NULL," : "'" + oSchema.EarlyLeaveType.Replace("'", "''") + "',");
                    sSql = sSql + (string.IsNullOrEmpty(oSchema.EarlyDefault) ? "NULL," : "'" + oSchema.EarlyDefault.Replace("'", "''") + "',");
                    sSql = sSql + (string.IsNullOrEmpty(oSchema.HalfLeaveType) ? "NULL," : "'" + oSchema.HalfLeaveType.Replace("'", "''") + "',");
                    sSql = sSql + (string.IsNullOrEmpty(oSchema.HalfDefault) ? "NULL," : "'" + oSchema.HalfDefault.Replace("'", "''") + "',");
                    // Counts, leave tallies and consecutive-monthly values for lates, then early
                    // and half-day, fill columns 40 to 48.
                    sSql = sSql + (string.IsNullOrEmpty(oSchema.NoOfLates.ToString()) ? "NULL," : oSchema.NoOfLates + ",");
                    sSql = sSql + (string.IsNullOrEmpty(oSchema.LateLeaves.ToString()) ? "NULL," : oSchema.LateLeaves + ",");
                    sSql = sSql + (string.IsNullOrEmpty(oSchema.ConsecutiveMonthlyLate.ToString()) ? "NULL," : oSchema.ConsecutiveMonthlyLate + ",");
                    sSql = sSql + (string.IsNullOrEmpty(oSchema.NoOfEarly.ToString()) ? "NULL," : oSchema.NoOfEarly + ",");
                    sSql = sSql + (string.IsNullOrEmpty(oSchema.EarlyLeaves.ToString()) ? "NULL," : oSchema.EarlyLeaves + ",");
                    sSql = sSql + (string.IsNullOrEmpty(oSchema.ConsecutiveMonthlyEarly.ToString()) ? "NULL," : oSchema.ConsecutiveMonthlyEarly + ",");
                    sSql = sSql + (string.IsNullOrEmpty(oSchema.NoOfHalf.ToString()) ? "NULL," : oSchema.NoOfHalf + ",");
                    sSql = sSql + (string.IsNullOrEmpty(oSchema.HalfLeaves.ToString()) ? "NULL," : oSchema.HalfLeaves + ",");
                    sSql = sSql + (string.IsNullOrEmpty(oSchema.ConsecutiveMonthlyHalf.ToString()) ? "NULL," : oSchema.ConsecutiveMonthlyHalf + ",");
                    // Grace values and minimum OT minutes fill columns 49 to 52.
                    sSql = sSql + (string.IsNullOrEmpty(oSchema.LateGrace.ToString()) ? "NULL," : oSchema.LateGrace + ",");
                    sSql = sSql + (string.IsNullOrEmpty(oSchema.EarlyGrace.ToString()) ? "NULL," : oSchema.EarlyGrace + ",");
                    sSql = sSql + (string.IsNullOrEmpty(oSchema.HalfGrace.ToString()) ? "NULL," : oSchema.HalfGrace + ",");
                    sSql = sSql + (string.IsNullOrEmpty(oSchema.MinimunOTMinutes.ToString()) ? "NULL," : oSchema.MinimunOTMinutes + ",");
                    // Unlike the numbers above, the day count and the seven off-day values are
                    // wrapped in quotes, so the database receives them as text literals.
                    sSql = sSql + (string.IsNullOrEmpty(oSchema.ATS_NO_OF_DAYS.ToString()) ? "NULL," : "'" + oSchema.ATS_NO_OF_DAYS + "',");
                    // Saturday through Friday follow in column-list order as columns 54 to 60.
                    sSql = sSql + (string.IsNullOrEmpty(oSchema.ATS_OFFDAY_SAT.ToString()) ? "NULL," : "'" + oSchema.ATS_OFFDAY_SAT + "',");
                    sSql = sSql + (string.IsNullOrEmpty(oSchema.ATS_OFFDAY_SUN.ToString()) ? "NULL," : "'" + oSchema.ATS_OFFDAY_SUN + "',");
                    sSql = sSql + (string.IsNullOrEmpty(oSchema.ATS_OFFDAY_MON.ToString()) ? "NULL," : "'" + oSchema.ATS_OFFDAY_MON + "',");
                    sSql = sSql + (string.IsNullOrEmpty(oSchema.ATS_OFFDAY_TUE.ToString()) ? "NULL," : "'" + oSchema.ATS_OFFDAY_TUE + "',");
                    sSql = sSql + (string.IsNullOrEmpty(oSchema.ATS_OFFDAY_WED.ToString()) ? "NULL," : "'" + oSchema.ATS_OFFDAY_WED + "',");
                    sSql = sSql + (string.IsNullOrEmpty(oSchema.ATS_OFFDAY_THU.ToString()) ? "NULL," : "'" + oSchema.ATS_OFFDAY_THU + "',");
                    sSql = sSql + (string.IsNullOrEmpty(oSchema.ATS_OFFDAY_FRI.ToString()) ? "NULL," : "'" + oSchema.ATS_OFFDAY_FRI + "',");

                    // The current company's ID from Utilities fills CPY_ID unquoted and closes
                    // VALUES. It is the only value not taken from the schema.
                    sSql = sSql + Utilities.GetCurrentCompanyID() + ")";
                }

                #endregion
            }
            else
            {
                #region with shift time

                {

                    // Same 61-column head as the other branch; only the spacing before CPY_ID
                    // differs.
                    sStart = sStart + " INSERT INTO ATT_SHIFT(ATS_ID,ATS_NONWORKING,ATS_START_TIME,ATS_TIME_EARLYIN,ATS_TIME_LATEIN,ATS_TIME_HALFDAYIN, ";
                    sStart = sStart + " ATS_TIME_END,ATS_TIME_EARLYOUT,ATS_TIME_LATEOUT,ATS_TIME_HALFDAYOUT,ATS_TIME_BREAK_START,  ";
                    sStart = sStart + " ATS_TIME_BREAK_END, ATS_OVERTIME_START,ATS_OVERTIME_END,ATS_GENERAL_OT_TYPE, ATS_LEAVE_TYPE,  ";
                    sStart = sStart + " ATS_CHANGE_DATE,ATS_DEFAULT_LEAVETYPE,ATS_MAX_BREAK_LIMIT,ATS_MIN_HALFDAY_LIMIT,ATS_MAX_HALFDAY_LIMIT,";
                    sStart = sStart + " ATS_BREAK_DEDUCT,ATS_WORKING_HOURS, ATS_OVERTIME,ATS_BREAK,ATS_HALFDAY, ATS_SHIFT_STATUS,";
                    sStart = sStart + " ATS_ROTATION, ATS_RORATION_SEQ, ATS_SHIFT_COLOR, ATS_GAZETTED_OT_TYPE, ATS_OFFDAYS_OT_TYPE, ";
                    sStart = sStart + " ATS_SHORT_DESC, ATS_LATELEAVE_TYPE,ATS_LATE_DEFAULT,ATS_EARLYLEAVE_TYPE, ATS_EARLY_DEFAULT,";
                    sStart = sStart + " ATS_HALFLEAVE_TYPE, ATS_HALF_DEFAULT, ATS_NO_OF_LATE, ATS_LATE_LEAVES,ATS_LATE_CONSEC_MONTLY,ATS_NO_OF_EARLY, ";
                    sStart = sStart + " ATS_EARLY_LEAVES, ATS_EARLY_CONSEC_MONTLY, ATS_NO_OF_HALF, ATS_HALF_LEAVES, ATS_HALF_CONSEC_MONTLY, ";
                    sStart = sStart + " ATS_LATE_GRACE, ATS_EARLY_GRACE, ATS_HALF_GRACE,ATS_MIN_OT_MINUTES,ATS_NO_OF_DAYS,ATS_OFFDAY_SAT,ATS_OFFDAY_SUN,ATS_OFFDAY_MON,ATS_OFFDAY_TUE,ATS_OFFDAY_WED,ATS_OFFDAY_THU,ATS_OFFDAY_FRI,CPY_ID ) VALUES (";


                    //This just generates a dynamic insert statement

                    sSql = sSql + (string.IsNullOrEmpty(oSchema.ID) ? "NULL," : "'" + oSchema.ID.Replace("'", "''") + "',");
                    // The ID and the non-zero flag are written the same way as in the other
                    // branch.
                    sSql = sSql + (string.IsNullOrEmpty(oSchema.NonWorking.ToString()) ? "NULL," : oSchema.NonWorking + ",");
                    // Thirty NULLs, from here through the next twenty-nine lines, stand for
                    // columns 3 to 32 (ATS_START_TIME through ATS_OFFDAYS_OT_TYPE). Adding or
                    // removing one shifts every later value onto the wrong column.
                    sSql = sSql + "NULL , ";
                    sSql = sSql + "NULL , ";
                    sSql = sSql + "NULL , ";
                    sSql = sSql + "NULL , ";
                    sSql = sSql + "NULL , ";
                    sSql = sSql + "NULL , ";
                    sSql = sSql + "NULL , ";
                    sSql = sSql + "NULL , ";
                    sSql = sSql + "NULL , ";
                    sSql = sSql + "NULL , ";
                    sSql = sSql + "NULL , ";
                    sSql = sSql + "NULL , ";
                    sSql = sSql + "NULL , ";
                    sSql = sSql + "NULL , ";
                    sSql = sSql + "NULL , ";
                    sSql = sSql + "NULL , ";
                    sSql = sSql + "NULL , ";
                    sSql = sSql + "NULL , ";
                    sSql = sSql + "NULL , ";
                    sSql = sSql + "NULL , ";
                    sSql = sSql + "NULL , ";
                    sSql = sSql + "NULL , ";
                    sSql = sSql + "NULL , ";
                    sSql = sSql + "NULL , ";
                    sSql = sSql + "NULL , ";
                    sSql = sSql + "NULL , ";
                    sSql = sSql + "NULL , ";
                    sSql = sSql + "NULL , ";
                    sSql = sSql + "NULL , ";
                    sSql = sSql + "NULL , ";
                    // ShortDescription lands on column 33 only because exactly thirty NULLs come
                    // before it.
                    sSql = sSql + (string.IsNullOrEmpty(oSchema.ShortDescription) ? "NULL," : "'" + oSchema.ShortDescription.Replace("'", "''") + "',");
                    // Twenty-seven NULLs fill columns 34 to 60, from ATS_LATELEAVE_TYPE through
                    // ATS_OFFDAY_FRI.
                    sSql = sSql + "NULL , ";
                    sSql = sSql + "NULL , ";
                    sSql = sSql + "NULL , ";
                    sSql = sSql + "NULL , ";
                    sSql = sSql + "NULL , ";
                    sSql = sSql + "NULL , ";
                    sSql = sSql + "NULL , ";
                    sSql = sSql + "NULL , ";
                    sSql = sSql + "NULL , ";
                    sSql = sSql + "NULL , ";
                    sSql = sSql + "NULL , ";
                    sSql = sSql + "NULL , ";
                    sSql = sSql + "NULL , ";
                    sSql = sSql + "NULL , ";
                    sSql = sSql + "NULL , ";
                    sSql = sSql + "NULL , ";
                    sSql = sSql + "NULL , ";
                    sSql = sSql + "NULL , ";
                    sSql = sSql + "NULL , ";
                    sSql = sSql + "NULL , ";
                    sSql = sSql + "NULL , ";
                    sSql = sSql + "NULL , ";
                    sSql = sSql + "NULL , ";
                    sSql = sSql + "NULL , ";
                    sSql = sSql + "NULL , ";
                    sSql = sSql + "NULL , ";
                    sSql = sSql + "NULL , ";

                    // The company ID again closes the list at column 61.
                    sSql = sSql + Utilities.GetCurrentCompanyID() + ")";
                }
                #endregion
            }

            // The head and values are joined and run as plain text. The result is the row count
            // from ExecuteNonQuery, 1 for a single inserted row. If the database rejects the row,
            // the provider's exception propagates, since nothing here catches it.
            return oDatabase.ExecuteNonQuery(System.Data.CommandType.Text, sStart + sSql);

        }//end of create

        /// <summary>
        /// Rewrites the ATT_SHIFT row whose ATS_ID equals the schema's ID and returns the row
        /// count, which is 0 when no row has that ID. Like Create, it splits on NonWorking. With 0
        /// it writes the schema's values; with any other value it clears most time and rule columns
        /// to NULL while keeping the flag and short description. ATS_ID itself is only used in
        /// WHERE and is never changed.
        /// </summary>
        public int Update(IEnvelope _envelope)
        {
            // A master that is not an AttendanceShiftSchema fails this cast.
            AttendanceShiftSchema oSchema = (AttendanceShiftSchema)_envelope.GetMaster();
            
            // Collects the SET list. Every assignment except the last ends in a comma, and the
            // last is followed directly by the WHERE clause.
            StringBuilder sSql = new StringBuilder();
            
            // The default configured database, also passed to SetDateFormat for the time literals.
            Database oDatabase = DatabaseFactory.CreateDatabase();
            // Holds the row count returned to the caller.
            int iRet;
            // A flag of 0 writes schema values; any other value takes the clearing branch below.
            if (oSchema.NonWorking == 0)
            {
                #region Without Time

                {
                    //This is a text version (not stored proc) of the update
                    sSql.Append("UPDATE ATT_SHIFT SET ");

                    // NULL is chosen only when the flag's string form is null or empty.
                    if (!string.IsNullOrEmpty(oSchema.NonWorking.ToString()))
                        sSql.Append(" ATS_NONWORKING = " + oSchema.NonWorking + ",");
                    else
                        sSql.Append(" ATS_NONWORKING = Null,");

                    // Each time column takes SetDateFormat's output for the schema value, placed
                    // unquoted in the SET list.
                    sSql.Append(" ATS_START_TIME = " + GlobalVariableClass.SetDateFormat(oSchema.TimeStart, oDatabase) + ",");
                    sSql.Append(" ATS_TIME_EARLYIN = " + GlobalVariableClass.SetDateFormat(oSchema.TimeEarlyIn, oDatabase) + ",");
                    sSql.Append(" ATS_TIME_LATEIN = " + GlobalVariableClass.SetDateFormat(oSchema.TimeLateIn, oDatabase) + ",");
                    sSql.Append(" ATS_TIME_HALFDAYIN = " + GlobalVariableClass.SetDateFormat(oSchema.TimeHalfDayIn, oDatabase) + ",");
                    sSql.Append(" ATS_TIME_END = " + GlobalVariableClass.SetDateFormat(oSchema.TimeEnd, oDatabase) + ",");
                    sSql.Append(" ATS_TIME_EARLYOUT = " + GlobalVariableClass.SetDateFormat(oSchema.TimeEarlyOut, oDatabase) + ",");
                    sSql.Append(" ATS_TIME_LATEOUT = " + GlobalVariableClass.SetDateFormat(oSchema.TimeLateOut, oDatabase) + ",");
                    sSql.Append(" ATS_TIME_HALFDAYOUT = " + GlobalVariableClass.SetDateFormat(oSchema.TimeHalfDayOut, oDatabase) + ",");
                    sSql.Append(" ATS_TIME_BREAK_START = " + GlobalVariableClass.SetDateFormat(oSchema.TimeBreakStart, oDatabase) + ",");
                    sSql.Append(" ATS_TIME_BREAK_END = " + GlobalVariableClass.SetDateFormat(oSchema.TimeBreakEnd, oDatabase) + ",");
                    sSql.Append(" ATS_OVERTIME_START = " + GlobalVariableClass.SetDateFormat(oSchema.StartOverTime, oDatabase) + ",");
                    sSql.Append(" ATS_OVERTIME_END = " + GlobalVariableClass.SetDateFormat(oSchema.EndOverTime, oDatabase) + ",");
                    // Text codes follow Create's rule: quoted with quotes doubled when present,
                    // NULL when null or empty.
                    if (!string.IsNullOrEmpty(oSchema.GeneralOTType))
                        sSql.Append(" ATS_GENERAL_OT_TYPE = '" + oSchema.GeneralOTType.Replace("'", "''") + "',");
                    else
                        sSql.Append(" ATS_GENERAL_OT_TYPE = Null,");

                    if (!string.IsNullOrEmpty(oSchema.LeaveTypeID))
                        sSql.Append(" ATS_LEAVE_TYPE = '" + oSchema.LeaveTypeID.Replace("'", "''") + "',");
                    else
                        sSql.Append(" ATS_LEAVE_TYPE = Null ,");
                    // ChangeDate and the numeric fields below are written unquoted from their
                    // string forms with no NULL option. Each therefore has to produce text the
                    // database accepts for its column.
                    sSql.Append(" ATS_CHANGE_DATE = " + oSchema.ChangeDate + ",");
                    if (!string.IsNullOrEmpty(oSchema.DefaultLeaveType))
                        sSql.Append(" ATS_DEFAULT_LEAVETYPE ='" + oSchema.DefaultLeaveType.Replace("'", "''") + "',");
                    else
                        sSql.Append(" ATS_DEFAULT_LEAVETYPE = Null,");
                    sSql.Append(" ATS_MAX_BREAK_LIMIT = " + oSchema.MaxBreakLimit + ",");
                    sSql.Append(" ATS_MIN_HALFDAY_LIMIT = " + oSchema.MinHalfDayLimit + ",");
                    sSql.Append(" ATS_MAX_HALFDAY_LIMIT = " + oSchema.MaxHalfDayLimit + ",");
                    sSql.Append(" ATS_BREAK_DEDUCT = " + oSchema.BreakDeduct + ",");
                    sSql.Append(" ATS_WORKING_HOURS = " + oSchema.WorkingHours + ",");
                    sSql.Append(" ATS_OVERTIME = " + oSchema.OverTime + ",");
                    sSql.Append(" ATS_BREAK = " + oSchema.Break + ",");
                    sSql.Append(" ATS_HALFDAY = " + oSchema.HalfDay + ",");
                    sSql.Append(" ATS_SHIFT_STATUS = " + oSchema.ShiftStatus + ",");
                    sSql.Append(" ATS_ROTATION = " + oSchema.Rotation + ",");
                    sSql.Append(" ATS_RORATION_SEQ = " + oSchema.RotationSequence + ",");
                    // ShiftColor is also written unquoted.
                    sSql.Append(" ATS_SHIFT_COLOR = " + oSchema.ShiftColor + ",");
                    if (!string.IsNullOrEmpty(oSchema.GazettedOTType))
                        sSql.Append(" ATS_GAZETTED_OT_TYPE = '" + oSchema.GazettedOTType.Replace("'", "''") + "',");
                    else
                        sSql.Append(" ATS_GAZETTED_OT_TYPE = Null ,");
                    if (!string.IsNullOrEmpty(oSchema.OffDaysOTType))
                        sSql.Append(" ATS_OFFDAYS_OT_TYPE = '" + oSchema.OffDaysOTType.Replace("'", "''") + "',");
                    else
                        sSql.Append(" ATS_OFFDAYS_OT_TYPE = Null ,");
                    // The short description is kept when present and set to NULL when null or
                    // empty.
                    if (!string.IsNullOrEmpty(oSchema.ShortDescription))
                        sSql.Append(" ATS_SHORT_DESC = '" + oSchema.ShortDescription.Replace("'", "''") + "',");
                    else
                        sSql.Append(" ATS_SHORT_DESC = Null ,");
                    if (!string.IsNullOrEmpty(oSchema.LateLeaveType))
                        sSql.Append(" ATS_LATELEAVE_TYPE = '" + oSchema.LateLeaveType.Replace("'", "''") + "',");
                    else
                        sSql.Append(" ATS_LATELEAVE_TYPE = Null,");
                    // From here the five leave codes are always quoted, so a null or empty code is
                    // stored as '' instead of NULL. Example: a null EarlyLeaveType gives
                    // ATS_EARLYLEAVE_TYPE = ''.
                    sSql.Append(" ATS_LATE_DEFAULT = '" + (oSchema.DefaultLate ?? string.Empty).Replace("'", "''") + "',");
                    sSql.Append(" ATS_EARLYLEAVE_TYPE = '" + (oSchema.EarlyLeaveType ?? string.Empty).Replace("'", "''") + "',");
                    sSql.Append(" ATS_EARLY_DEFAULT = '" + (oSchema.EarlyDefault ?? string.Empty).Replace("'", "''") + "',");
                    sSql.Append(" ATS_HALFLEAVE_TYPE = '" + (oSchema.HalfLeaveType ?? string.Empty).Replace("'", "''") + "',");
                    sSql.Append(" ATS_HALF_DEFAULT = '" + (oSchema.HalfDefault ?? string.Empty).Replace("'", "''") + "',");
                    // Counts, leave tallies and consecutive-monthly values for late, early and
                    // half-day.
                    sSql.Append(" ATS_NO_OF_LATE = " + oSchema.NoOfLates + ",");
                    sSql.Append(" ATS_LATE_LEAVES = " + oSchema.LateLeaves + ",");
                    sSql.Append(" ATS_LATE_CONSEC_MONTLY = " + oSchema.ConsecutiveMonthlyLate + ",");
                    sSql.Append(" ATS_NO_OF_EARLY = " + oSchema.NoOfEarly + ",");
                    sSql.Append(" ATS_EARLY_LEAVES = " + oSchema.EarlyLeaves + ",");
                    sSql.Append(" ATS_EARLY_CONSEC_MONTLY = " + oSchema.ConsecutiveMonthlyEarly + ",");
                    sSql.Append(" ATS_NO_OF_HALF = " + oSchema.NoOfHalf + ",");
                    sSql.Append(" ATS_HALF_LEAVES = " + oSchema.HalfLeaves + ",");
                    sSql.Append(" ATS_HALF_CONSEC_MONTLY = " + oSchema.ConsecutiveMonthlyHalf + ",");
                    // Grace values and minimum OT minutes, written unquoted.
                    sSql.Append(" ATS_LATE_GRACE = " + oSchema.LateGrace + ",");
                    sSql.Append(" ATS_EARLY_GRACE = " + oSchema.EarlyGrace + ",");
                    sSql.Append(" ATS_HALF_GRACE = " + oSchema.HalfGrace + ",");
                    sSql.Append(" ATS_MIN_OT_MINUTES = " + oSchema.MinimunOTMinutes + ",");

                    // The day count and off-day values are written unquoted here.
                    sSql.Append(" ATS_NO_OF_DAYS = " + oSchema.ATS_NO_OF_DAYS + ",");
                    sSql.Append(" ATS_OFFDAY_SAT = " + oSchema.ATS_OFFDAY_SAT + ",");
                    sSql.Append(" ATS_OFFDAY_SUN = " + oSchema.ATS_OFFDAY_SUN + ",");
                    sSql.Append(" ATS_OFFDAY_MON = " + oSchema.ATS_OFFDAY_MON + ",");
                    sSql.Append(" ATS_OFFDAY_TUE = " + oSchema.ATS_OFFDAY_TUE + ",");
                    sSql.Append(" ATS_OFFDAY_WED = " + oSchema.ATS_OFFDAY_WED + ",");
                    sSql.Append(" ATS_OFFDAY_THU = " + oSchema.ATS_OFFDAY_THU + ",");
                    // The last SET item has no trailing comma because WHERE follows immediately.
                    sSql.Append(" ATS_OFFDAY_FRI = " + oSchema.ATS_OFFDAY_FRI);


                    // A null ID becomes an empty string, so the statement targets rows whose
                    // ATS_ID is ''. Quotes in the ID are doubled.
                    sSql.Append(" WHERE ATS_ID = '" + (oSchema.ID ?? string.Empty).Replace("'", "''") + "'");

                    #endregion
                }
            }

            else
            {
                #region  With Time

                {
                    // This branch runs for any non-zero NonWorking value.
                    sSql.Append("UPDATE ATT_SHIFT SET ");

                    // The flag is still written, so calling Update with a different flag moves a
                    // row between the two shapes.
                    if (!string.IsNullOrEmpty(oSchema.NonWorking.ToString()))
                        sSql.Append(" ATS_NONWORKING = " + oSchema.NonWorking + ",");
                    else
                        sSql.Append(" ATS_NONWORKING = Null,");

                    // The time, OT, leave-code, limit and rotation columns are cleared to NULL
                    // from here on.
                    sSql.Append(" ATS_START_TIME = Null,");
                    sSql.Append(" ATS_TIME_EARLYIN = Null,");
                    sSql.Append(" ATS_TIME_LATEIN = Null,");
                    sSql.Append(" ATS_TIME_HALFDAYIN = Null,");
                    sSql.Append(" ATS_TIME_END = Null,");
                    sSql.Append(" ATS_TIME_EARLYOUT = Null,");
                    sSql.Append(" ATS_TIME_LATEOUT = Null,");
                    sSql.Append(" ATS_TIME_HALFDAYOUT = Null,");
                    sSql.Append(" ATS_TIME_BREAK_START = Null,");
                    sSql.Append(" ATS_TIME_BREAK_END = Null,");
                    sSql.Append(" ATS_OVERTIME_START = Null,");
                    sSql.Append(" ATS_OVERTIME_END = Null,");
                    sSql.Append(" ATS_GENERAL_OT_TYPE = Null,");
                    sSql.Append(" ATS_LEAVE_TYPE = Null,");
                    sSql.Append(" ATS_CHANGE_DATE = Null,");
                    sSql.Append(" ATS_DEFAULT_LEAVETYPE =Null,");
                    sSql.Append(" ATS_MAX_BREAK_LIMIT = Null,");
                    sSql.Append(" ATS_MIN_HALFDAY_LIMIT = Null,");
                    sSql.Append(" ATS_MAX_HALFDAY_LIMIT = Null,");
                    sSql.Append(" ATS_BREAK_DEDUCT = Null,");
                    sSql.Append(" ATS_WORKING_HOURS = Null,");
                    sSql.Append(" ATS_OVERTIME = Null,");
                    sSql.Append(" ATS_BREAK = Null,");
                    sSql.Append(" ATS_HALFDAY = Null,");
                    sSql.Append(" ATS_SHIFT_STATUS = Null,");
                    sSql.Append(" ATS_ROTATION = Null,");
                    sSql.Append(" ATS_RORATION_SEQ = Null,");
                    sSql.Append(" ATS_SHIFT_COLOR = Null,");
                    sSql.Append(" ATS_GAZETTED_OT_TYPE = Null,");
                    sSql.Append(" ATS_OFFDAYS_OT_TYPE = Null,");
                    // The short description follows the same rule: kept when present, NULL when
                    // null or empty.
                    if (!string.IsNullOrEmpty(oSchema.ShortDescription))
                        sSql.Append(" ATS_SHORT_DESC = '" + oSchema.ShortDescription.Replace("'", "''") + "',");
                    else
                        sSql.Append(" ATS_SHORT_DESC = Null,");
                    // The late, early and half-day rule columns, graces, day count and off-day
                    // columns listed below are cleared to NULL.
                    sSql.Append(" ATS_LATELEAVE_TYPE = Null,");
                    sSql.Append(" ATS_LATE_DEFAULT = Null,");
                    sSql.Append(" ATS_EARLYLEAVE_TYPE = Null,");
                    sSql.Append(" ATS_EARLY_DEFAULT = Null,");
                    sSql.Append(" ATS_HALFLEAVE_TYPE = Null,");
                    sSql.Append(" ATS_HALF_DEFAULT = Null,");
                    sSql.Append(" ATS_NO_OF_LATE = Null,");
                    sSql.Append(" ATS_LATE_LEAVES = Null,");
                    sSql.Append(" ATS_LATE_CONSEC_MONTLY = Null,");
                    sSql.Append(" ATS_NO_OF_EARLY = Null,");
                    sSql.Append(" ATS_EARLY_CONSEC_MONTLY = Null,");
                    sSql.Append(" ATS_NO_OF_HALF = Null,");
                    sSql.Append(" ATS_HALF_LEAVES = Null,");
                    sSql.Append(" ATS_HALF_CONSEC_MONTLY = Null,");
                    sSql.Append(" ATS_LATE_GRACE = Null,");
                    sSql.Append(" ATS_EARLY_GRACE = Null,");
                    sSql.Append(" ATS_HALF_GRACE = Null,");
                    sSql.Append(" ATS_MIN_OT_MINUTES = Null,");
                    sSql.Append(" ATS_NO_OF_DAYS = Null,");
                    sSql.Append(" ATS_OFFDAY_SAT = Null,");
                    sSql.Append(" ATS_OFFDAY_SUN = Null,");
                    sSql.Append(" ATS_OFFDAY_MON = Null,");
                    sSql.Append(" ATS_OFFDAY_TUE = Null,");
                    sSql.Append(" ATS_OFFDAY_WED = Null,");
                    sSql.Append(" ATS_OFFDAY_THU = Null,");
                    // The last assignment has no comma because the WHERE clause follows.
                    sSql.Append(" ATS_OFFDAY_FRI = Null");

                    // Same ID rule as the other branch: a null ID becomes '' and quotes are
                    // doubled.
                    sSql.Append(" WHERE ATS_ID = '" + (oSchema.ID ?? string.Empty).Replace("'", "''") + "'");



                    #endregion
                }
            }

            // Runs whichever statement the branch built and returns its affected row count.
            iRet = oDatabase.ExecuteNonQuery(System.Data.CommandType.Text, sSql.ToString());

            return iRet;


        } //end of update

        /// <summary>
        /// Removes every ATT_SHIFT row whose ATS_ID equals the schema's ID and returns the count
        /// removed, 0 if none matched. Only the ID is read from the schema.
        /// </summary>
        public int Delete(IEnvelope _envelope)
        {
            //passing Envelope object get Master object (Schema)
            AttendanceShiftSchema oSchema = (AttendanceShiftSchema)_envelope.GetMaster();
            // Default configured database.
            Database oDatabase = DatabaseFactory.CreateDatabase();
            // The CRLF and spaces in the literal are only whitespace to SQL. A null ID becomes ''
            // and quotes are doubled.
            int iRet = oDatabase.ExecuteNonQuery(System.Data.CommandType.Text,
                 "DELETE FROM ATT_SHIFT\r\n" +
                   "             WHERE ATS_ID = '" + (oSchema.ID ?? string.Empty).Replace("'", "''") + "'");

            return iRet;

        }//end of Delete

        /// <summary>
        /// Here the envelope's master is the shift ID as a string, not a schema. A non-string
        /// master fails the cast, and a null one fails at ToString. The query returns all columns
        /// of matching rows.
        /// </summary>
        public IEnvelope SelectByID(IEnvelope _envelope)
        {

            //get envelope -> getMaster (master is id )
            string _I = (string)_envelope.GetMaster();
            String sSql = string.Empty;
            // The ID has its quotes doubled before it is placed in the WHERE literal.
            sSql = "SELECT *\r\n" +
                    "FROM ATT_SHIFT \r\n" +
                    "WHERE ATS_ID = '" + _I.ToString().Replace("'", "''") + "'";



            //create database 
            Database oDatabase = DatabaseFactory.CreateDatabase();

            //execute dataset and pass the sql where condition
            DataSet oDataSet = oDatabase.ExecuteDataSet(System.Data.CommandType.Text, sSql);
            //set dataset enveloped result to the schema 
            IEnvelope _Envelope = new Envelope();
            // The DataSet holds one result table, empty when no row matches. It becomes the master
            // of a fresh Envelope, and callers read the row from there.
            _Envelope.SetMaster(oDataSet);
            return _Envelope;


        }//end of selectbyid

        /// <summary>
        /// Returns every ATT_SHIFT row with all columns, in whatever order the database yields,
        /// wrapped in a new Envelope.
        /// </summary>
        public IEnvelope SelectAll(RecordStatus _status)
        {


            Database oDatabase = DatabaseFactory.CreateDatabase();

            // No WHERE and no ORDER BY, so the whole table is loaded into memory.
            DataSet oDataSet = oDatabase.ExecuteDataSet(System.Data.CommandType.Text,
           "SELECT * FROM ATT_SHIFT");
            IEnvelope _Envelope = new Envelope();
            _Envelope.SetMaster(oDataSet);
            return _Envelope;

        }//end of select all

        /// <summary>
        /// Runs the same query as SelectAll and SelectAllShifts and gives the same result.
        /// </summary>
        public IEnvelope SelectAllShift()
        {
            Database oDatabase = DatabaseFactory.CreateDatabase();

            DataSet oDataSet = oDatabase.ExecuteDataSet(System.Data.CommandType.Text, "SELECT * FROM ATT_SHIFT");
            IEnvelope _Envelope = new Envelope();
            _Envelope.SetMaster(oDataSet);
            return _Envelope;
        }

        /// <summary>
        /// Reads every row of ot_type_setup, the table SelectBySearchCri joins on ots_scode.
        /// </summary>
        public IEnvelope SelectOTType()
        {
            string sSql = string.Empty;
            sSql = "SELECT *\r\n" +
                    "FROM ot_type_setup ";
            Database oDatabase = DatabaseFactory.CreateDatabase();

            // The full table comes back as a DataSet in the envelope's master.
            DataSet oDataSet = oDatabase.ExecuteDataSet(System.Data.CommandType.Text, sSql);

            IEnvelope _Envelope = new Envelope();
            _Envelope.SetMaster(oDataSet);
            return _Envelope;
        }

        /// <summary>
        /// Reads every row of setup_leaveType, the table SelectBySearchCri joins on LT_CODE.
        /// </summary>
        public IEnvelope SelectLeaveType()
        {
            string sSql = string.Empty;
            sSql = "SELECT *\r\n" +
                    "FROM setup_leaveType ";
            Database oDatabase = DatabaseFactory.CreateDatabase();

            DataSet oDataSet = oDatabase.ExecuteDataSet(System.Data.CommandType.Text, sSql);

            IEnvelope _Envelope = new Envelope();
            _Envelope.SetMaster(oDataSet);
            return _Envelope;
        }
        //search
        public IEnvelope SelectBySearchCri(IEnvelope _envelope)
        {
            // The master is a string of SQL condition text. When non-empty it is appended after
            // WHERE as it is, so it must be valid SQL and may use the SHT alias or any join alias.
            // Example: "SHT.ATS_NONWORKING = 1" yields "where  SHT.ATS_NONWORKING = 1". Null or
            // empty criteria drop the WHERE and return every shift.
            string _sCriteria = (string)_envelope.GetMaster();
            string sSql = string.Empty;
            if (!string.IsNullOrEmpty(_sCriteria))
            {
               // Only SHT columns are selected; the left joins to the OT type and leave type
               // tables add no output columns but let criteria refer to OTGazetted, LVLate and the
               // other aliases. With left outer joins every shift survives even without a match,
               // but a code matching several rows in a joined table repeats the shift row.
               sSql = "select SHT.ATS_ID,SHT.ATS_SHORT_DESC,SHT.ATS_NONWORKING,SHT.ATS_START_TIME,SHT.ATS_TIME_END\r\n"+
                    ",SHT.ATS_WORKING_HOURS,SHT.ATS_NO_OF_DAYS,SHT.ATS_OFFDAY_SAT,SHT.ATS_OFFDAY_SUN,SHT.ATS_OFFDAY_MON,\r\n"+
                    "SHT.ATS_OFFDAY_TUE,SHT.ATS_OFFDAY_WED,SHT.ATS_OFFDAY_THU,SHT.ATS_OFFDAY_FRI\r\n"+
                    "from ATT_SHIFT SHT\r\n"+
                    "LEFT OUTER JOIN ot_type_setup OTGazetted ON SHT.ATS_GAZETTED_OT_TYPE=OTGazetted.ots_scode\r\n"+
                    "LEFT OUTER JOIN ot_type_setup OTGeneral ON SHT.ATS_GENERAL_OT_TYPE=OTGeneral.ots_scode\r\n"+
                    "LEFT OUTER JOIN ot_type_setup OTOffdays ON SHT.ATS_OFFDAYS_OT_TYPE=OTOffdays.ots_scode\r\n"+
                    "LEFT OUTER JOIN SETUP_LEAVETYPE LVEarly ON SHT.ATS_EARLYLEAVE_TYPE=LVEarly.LT_CODE\r\n"+
                    "LEFT OUTER JOIN SETUP_LEAVETYPE LVEarlyDefault ON SHT.ATS_EARLY_DEFAULT=LVEarlyDefault.LT_CODE\r\n"+
                    "LEFT OUTER JOIN SETUP_LEAVETYPE LVHalf ON SHT.ATS_HALFLEAVE_TYPE=LVHalf.LT_CODE\r\n"+
                    "LEFT OUTER JOIN SETUP_LEAVETYPE LVHalfDefault ON SHT.ATS_HALF_DEFAULT=LVHalfDefault.LT_CODE\r\n"+
                    "LEFT OUTER JOIN SETUP_LEAVETYPE LVLate ON SHT.ATS_LATELEAVE_TYPE=LVLate.LT_CODE\r\n"+
                    "LEFT OUTER JOIN SETUP_LEAVETYPE LVLateDefault ON SHT.ATS_LATE_DEFAULT=LVLateDefault.LT_CODE\r\n"+
                    "where  " + _sCriteria;
            }
            else
            {
                // Same select list and joins as above, without a WHERE clause.
                sSql = "select SHT.ATS_ID,SHT.ATS_SHORT_DESC,SHT.ATS_NONWORKING,SHT.ATS_START_TIME,SHT.ATS_TIME_END\r\n" +
                    ",SHT.ATS_WORKING_HOURS,SHT.ATS_NO_OF_DAYS,SHT.ATS_OFFDAY_SAT,SHT.ATS_OFFDAY_SUN,SHT.ATS_OFFDAY_MON,\r\n" +
                    "SHT.ATS_OFFDAY_TUE,SHT.ATS_OFFDAY_WED,SHT.ATS_OFFDAY_THU,SHT.ATS_OFFDAY_FRI\r\n" +
                    "from ATT_SHIFT SHT\r\n" +
                    "LEFT OUTER JOIN ot_type_setup OTGazetted ON SHT.ATS_GAZETTED_OT_TYPE=OTGazetted.ots_scode\r\n" +
                    "LEFT OUTER JOIN ot_type_setup OTGeneral ON SHT.ATS_GENERAL_OT_TYPE=OTGeneral.ots_scode\r\n" +
                    "LEFT OUTER JOIN ot_type_setup OTOffdays ON SHT.ATS_OFFDAYS_OT_TYPE=OTOffdays.ots_scode\r\n" +
                    "LEFT OUTER JOIN SETUP_LEAVETYPE LVEarly ON SHT.ATS_EARLYLEAVE_TYPE=LVEarly.LT_CODE\r\n" +
                    "LEFT OUTER JOIN SETUP_LEAVETYPE LVEarlyDefault ON SHT.ATS_EARLY_DEFAULT=LVEarlyDefault.LT_CODE\r\n" +
                    "LEFT OUTER JOIN SETUP_LEAVETYPE LVHalf ON SHT.ATS_HALFLEAVE_TYPE=LVHalf.LT_CODE\r\n" +
                    "LEFT OUTER JOIN SETUP_LEAVETYPE LVHalfDefault ON SHT.ATS_HALF_DEFAULT=LVHalfDefault.LT_CODE\r\n" +
                    "LEFT OUTER JOIN SETUP_LEAVETYPE LVLate ON SHT.ATS_LATELEAVE_TYPE=LVLate.LT_CODE\r\n" +
                    "LEFT OUTER JOIN SETUP_LEAVETYPE LVLateDefault ON SHT.ATS_LATE_DEFAULT=LVLateDefault.LT_CODE";
            }
            Database oDatabase = DatabaseFactory.CreateDatabase();

            // Runs whichever of the two statements was built and wraps the result in a new
            // Envelope.
            DataSet oDataSet = oDatabase.ExecuteDataSet(System.Data.CommandType.Text, sSql);
            IEnvelope _Envelope = new Envelope();
            _Envelope.SetMaster(oDataSet);
            return _Envelope;
        }

        /// <summary>
        /// Returns every ATT_SHIFT row with all columns, like SelectAll and SelectAllShift.
        /// </summary>
        public IEnvelope SelectAllShifts()
        {
            string sSql = string.Empty;
            sSql = "SELECT *\r\n" +
                    "FROM ATT_SHIFT ";
            Database oDatabase = DatabaseFactory.CreateDatabase();

            DataSet oDataSet = oDatabase.ExecuteDataSet(System.Data.CommandType.Text, sSql);

            IEnvelope _Envelope = new Envelope();
            _Envelope.SetMaster(oDataSet);
            return _Envelope;
        }
        /// <summary>
        /// Returns, as text, the ATS_ID of a shift flagged ATS_NONWORKING = 1. ExecuteScalar takes
        /// the first column of the first row, so when several shifts carry the flag, the database's
        /// row order decides which ID is returned.
        /// </summary>
        public string SelectNonWorkingShift()
        {
            string sSql = string.Empty;
            // The column is aliased ID, but ExecuteScalar reads it by position, so the alias does
            // not affect the result.
            sSql = "SELECT ATS_ID ID FROM ATT_SHIFT WHERE ATS_NONWORKING=1";
            Database oDatabase = DatabaseFactory.CreateDatabase();

            object oDataSet = oDatabase.ExecuteScalar(System.Data.CommandType.Text, sSql);
            // Null means no row matched, and DBNull means the matching row's ATS_ID is NULL. Both
            // return an empty string, so callers cannot tell the two apart.
            if (oDataSet != null)
            {
                if (oDataSet != System.DBNull.Value)
                    return oDataSet.ToString();
                else
                    return string.Empty;
            }
            else
                return string.Empty;
        }

        #endregion

    }//end of class
}//end of namespace
