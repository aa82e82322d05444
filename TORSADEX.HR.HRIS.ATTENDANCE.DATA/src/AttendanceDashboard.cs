/*
 * Reads attendance figures for a dashboard: team or department statistics per employee, per-period
 * summaries and daily rows for one employee, and lists of departments, periods, employees and
 * leave types. Where the SQL differs by database, a method tests the provider factory's name to
 * choose SQL Server or Oracle text. It takes the placeholder sign from ParameterPrefix and passes
 * its values to ExecuteQuery, which binds them in order as p0, p1 and so on. The team and
 * department methods first look up whom the login user heads, and the department method also
 * checks group-admin membership, before choosing a query. The class has no fields, so calls share
 * no state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TORSADEX.HR.HRIS.ATTENDANCE.CORE;
using TORSADEX.HR.HRIS.CORE;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

namespace TORSADEX.HR.HRIS.ATTENDANCE.DATA
{
    /// <summary>
    /// Reads attendance statistics for the dashboard from SQL Server or Oracle. Every public method
    /// opens its own Database from the default configuration, builds a dialect-specific query
    /// string, and returns the result as the master DataSet of a new Envelope.
    /// </summary>
    internal class AttendanceDashboard : IDBAttendanceDashboard
    {
        private static string ParameterPrefix(Database oDB)
        {
            // string.Contains is an ordinal, case-sensitive substring test. A factory whose type
            // name spells the word in another case falls through to the at sign.
            return oDB.DbProviderFactory.ToString().Contains("OracleClient") ? ":" : "@";
        }

        /// <summary>
        /// Binds each value, in order, as a string parameter named p0, p1, p2 and so on, so the
        /// query text must use those same names in that order. A null value is sent as DBNull. When
        /// values is empty, no parameters are added.
        /// </summary>
        private static DataSet ExecuteQuery(Database oDB, string sql, params string[] values)
        {
            // values is a params array. ExecuteQuery(oDB, sql, a, b) builds a two-item array, and
            // a call with no values passes an empty one. A call that hands over an existing
            // string[], as the department and employee lookups do with their parameters variable,
            // passes that array itself. GetSqlStringCommand makes a text command, so the SQL runs
            // exactly as it was concatenated, and every p-name it contains must be among those
            // bound below.
            DbCommand command = oDB.GetSqlStringCommand(sql);
            // The loop index supplies both the name and the position, so values[0] becomes p0 and
            // values[1] becomes p1. Reordering the arguments of a call swaps what the query
            // compares against without any error. The (object) cast lets ?? pair a string with
            // DBNull.Value, because the operator needs both sides to share a type. Every value is
            // typed DbType.String, so even a period id travels as text.
            for (int i = 0; i < values.Length; i++)
            {
                // The name is given without a prefix. The Enterprise Library Database adds the
                // provider's own prefix when it builds the parameter.
                oDB.AddInParameter(command, "p" + i, DbType.String, (object)values[i] ?? DBNull.Value);
            }
            // ExecuteDataSet runs the command and returns a new DataSet with one table per result
            // set. Each statement this class passes in is a single SELECT, so the DataSet holds
            // one table. No exception is caught here, so a database or syntax error reaches the
            // caller of the public method unchanged.
            return oDB.ExecuteDataSet(command);
        }

        # region fetching team attendance of login user

        /// <summary>
        /// Returns per-employee counts and averages for period _clpId, covering _empId and every
        /// current employee whose latest placement names _empId as administrative or functional
        /// head. If neither the SqlClient nor the OracleClient provider is configured, SQLString
        /// stays empty and that empty text is executed.
        /// </summary>
        public IEnvelope SelectTeamAttendanceOfLoginUser(string _empId, string _clpId)
        {
            // SQLString ends up as one of four statements, two per dialect. The choice depends on
            // the provider and on whether the team lookup found anyone. Whichever statement is
            // chosen may use only p0 and p1, because the single call at the end binds exactly two
            // values.
            string SQLString = string.Empty;
            // SQLString2 holds the team lookup. It runs before any dialect is chosen, so both
            // providers share its text and only the placeholder sign changes.
            string SQLString2 = string.Empty;
            // st gathers the team ids as quoted, comma-separated literals. Its text is spliced
            // into the IN clause, and whether it is empty decides between the team statement and
            // the single-employee statement.
            System.Text.StringBuilder st = new System.Text.StringBuilder();
            // The same oDB runs the team lookup and the statistics query. Its factory decides both
            // the placeholder sign and the dialect.
            Database oDB = DatabaseFactory.CreateDatabase();
            // prm is computed once and pasted into both SQLString2 and the statistics text, so
            // every placeholder in them reads p0 or p1 with the provider's sign in front.
            string prm = ParameterPrefix(oDB);
            SQLString = "";

            // Finds the team. For each employee, only the placement with the highest PL_PERIOD
            // counts, and employees with a leave date are skipped unless that date is null, empty
            // or the default null date.
            SQLString2 = @"SELECT distinct EMP.EMP_ID
                            FROM  SETUP_EMPLOYEE EMP 
                            INNER JOIN SETUP_EMPLOYEEPLACEMENT  PLAC ON EMP.EMP_ID = PLAC.EMP_ID 
                            WHERE (PLAC.JBT_ID_ADMIN= " + prm + "p0 or PLAC.JBT_ID_FUNC= " + prm + @"p1)
                            AND  PLAC.PL_PERIOD = 
                            (SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC WHERE empPLAC.EMP_ID=PLAC.EMP_ID)
                            AND (EMP.EMP_DATELEAVE IS NULL OR EMP.EMP_DATELEAVE='' OR EMP.EMP_DATELEAVE =  " + GlobalVariableClass.DefaultNullDate + ")";

            // The same id is bound twice, to p0 and p1, so it is matched against both the
            // administrative and the functional head column.
            DataSet dtsEmpIds = ExecuteQuery(oDB, SQLString2, _empId, _empId);

            // Each row of the lookup's first table adds one id. Convert.ToString turns a DBNull
            // EMP_ID into an empty string, which adds an empty literal ''. Rows 101 and 102 build
            // '101','102', with a trailing comma still to be removed. The lookup selects DISTINCT
            // EMP_ID, so an employee whose latest placement names the login user as both
            // administrative and functional head is still listed only once.
            foreach (System.Data.DataRow t in dtsEmpIds.Tables[0].Rows)
            {

                // The ids are written straight into the IN list as quoted literals. Doubling any
                // single quote stops an id from ending the literal early. For example, O'B becomes
                // 'O''B'.
                st.Append("'" + Convert.ToString(t["EMP_ID"]).Replace("'", "''") + "',");
                
            }

            // This drops the comma left after the last id. When the team query returns no rows, st
            // stays empty and the single-employee branch is used below.
            if (st.ToString().EndsWith(","))
            {
                // For the rows above, '101','102', becomes '101','102'. Remove edits the builder
                // in place and returns the same instance, so the reassignment keeps the same
                // object.
                st = st.Remove(st.Length - 1, 1);
            }

            // Within one period the SQL Server team branch filters on atd_status = 0, while the
            // other three branches filter on atd_status = 1. Every subquery copies the outer
            // atd_status, so the two settings count different rows.
            if (oDB.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                // The outer query reads every schedule row of the chosen employees in the period.
                // An employee with 22 rows therefore yields 22 rows whose columns, all tied to
                // that employee, are identical, and DISTINCT folds them into one. Filled in, the
                // IN clause reads (@p1, '101','102'): one bound value followed by the literal ids.
                // If the login employee is also in the team list, IN still matches each row only
                // once.
                if (!string.IsNullOrEmpty(st.ToString()))
                {

                    // p1 is the login employee and is listed ahead of the team ids, so that
                    // employee appears alongside their team. Each subquery is tied to the outer
                    // row through emp_id, clp_id and atd_status, so every employee row carries
                    // that employee's own totals. Avg_in and Avg_out average the times as float
                    // day fractions and cast the result back to a time.
                    SQLString = "" + "\tselect      distinct emp.emp_id," + GlobalVariableClass.CancatenateString("EMP.EMP_CODE", "EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME") + @" FullEmpName,
                         (att_attendance_schedule.emp_id),
                        (     Select            count(ch1.ass_id) 
                              From        att_attendance_schedule ch1
                              Where       ch1.emp_id = att_attendance_schedule.emp_id and 
                                                ch1.clp_id = att_attendance_schedule.clp_id and
                                                ch1.atd_status = att_attendance_schedule.atd_status and 
                                                (ch1.lt_id is null) ) days_worked,
                        (     Select            count(ch2.ass_id) 
                              From        att_attendance_schedule ch2
                              Where       ch2.emp_id = att_attendance_schedule.emp_id and 
                                                ch2.clp_id = att_attendance_schedule.clp_id and
                                                ch2.atd_status = att_attendance_schedule.atd_status and 
                                                not (ch2.lt_id is null) ) total_absents,
                        (     Select            count(ch3.ass_id) 
                              From        att_attendance_schedule ch3
                              Where       ch3.emp_id = att_attendance_schedule.emp_id and 
                                                ch3.clp_id = att_attendance_schedule.clp_id and
                                                ch3.atd_status = att_attendance_schedule.atd_status   ) days_marked,
                        (     Select            count(ch4.ass_id) 
                              From        att_attendance_schedule ch4
                              Where       ch4.emp_id = att_attendance_schedule.emp_id and 
                                                ch4.clp_id = att_attendance_schedule.clp_id and
                                                ch4.atd_status = att_attendance_schedule.atd_status   and
                                                ch4.atd_late_in = 1 ) late,
                                    
                        (     Select            cast(cast(avg(cast(CAST(ch5.atd_actual_arrival_time as datetime) as float)) as datetime) as time)
                              From        att_attendance_schedule ch5
                              Where       ch5.emp_id = att_attendance_schedule.emp_id and 
                                                ch5.clp_id = att_attendance_schedule.clp_id and
                                                ch5.atd_status = att_attendance_schedule.atd_status   ) Avg_in,
                                    
                        (     Select            cast(cast(avg(cast(CAST(ch6.atd_actual_departure_time as datetime) as float)) as datetime) as time)
                              From        att_attendance_schedule ch6
                              Where       ch6.emp_id = att_attendance_schedule.emp_id and 
                                                ch6.clp_id = att_attendance_schedule.clp_id and
                                                ch6.atd_status = att_attendance_schedule.atd_status   ) Avg_out,
                                    
                        (     Select            Round(avg(ch7.atd_worked_hours ),2)
                              From        att_attendance_schedule ch7
                              Where       ch7.emp_id = att_attendance_schedule.emp_id and 
                                                ch7.clp_id = att_attendance_schedule.clp_id and
                                                ch7.atd_status = att_attendance_schedule.atd_status   ) Avg_worked,
            
                        (     Select            Count(ch8.ass_id)
                              From        att_attendance_schedule ch8
                              Where       ch8.emp_id = att_attendance_schedule.emp_id and 
                                                ch8.clp_id = att_attendance_schedule.clp_id and
                                                ch8.atd_status = att_attendance_schedule.atd_status   and
                                                ch8.atd_worked_hours < 9.0 ) less_than_9,
            
                        (     Select            Count(ch9.ass_id)
                              From        att_attendance_schedule ch9
                              Where       ch9.emp_id = att_attendance_schedule.emp_id and 
                                                ch9.clp_id = att_attendance_schedule.clp_id and
                                                ch9.atd_status = att_attendance_schedule.atd_status   and
                                                ch9.atd_worked_hours between 9.0 and 10.30 ) between_9and1030,
                                    
                        (     Select            Count(ch10.ass_id)
                              From        att_attendance_schedule ch10
                              Where       ch10.emp_id = att_attendance_schedule.emp_id and 
                                                ch10.clp_id = att_attendance_schedule.clp_id and
                                                ch10.atd_status = att_attendance_schedule.atd_status  and
                                                ch10.atd_worked_hours > 10.30 ) More_Than1030
                                    
                            From  att_attendance_schedule 
                            inner join setup_employee emp on att_attendance_schedule.emp_id=emp.emp_id
                            Where att_attendance_schedule.clp_id = " + prm + @"p0 and 
                            att_attendance_schedule.atd_status = 0 and  
                            att_attendance_schedule.emp_id in (" + prm + "p1, " + st.ToString() + ")";
                }
                else
                {
                    // Used when the login employee heads nobody. It returns that employee's own
                    // statistics only.
                    SQLString = "" + "\tselect      distinct emp.emp_id," + GlobalVariableClass.CancatenateString("EMP.EMP_CODE","EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME") + @" FullEmpName,
                             (att_attendance_schedule.emp_id),
                        (     Select            count(ch1.ass_id) 
                              From        att_attendance_schedule ch1
                              Where       ch1.emp_id = att_attendance_schedule.emp_id and 
                                                ch1.clp_id = att_attendance_schedule.clp_id and
                                                ch1.atd_status = att_attendance_schedule.atd_status and 
                                                (ch1.lt_id is null) ) days_worked,
                        (     Select            count(ch2.ass_id) 
                              From        att_attendance_schedule ch2
                              Where       ch2.emp_id = att_attendance_schedule.emp_id and 
                                                ch2.clp_id = att_attendance_schedule.clp_id and
                                                ch2.atd_status = att_attendance_schedule.atd_status and 
                                                not (ch2.lt_id is null) ) total_absents,
                        (     Select            count(ch3.ass_id) 
                              From        att_attendance_schedule ch3
                              Where       ch3.emp_id = att_attendance_schedule.emp_id and 
                                                ch3.clp_id = att_attendance_schedule.clp_id and
                                                ch3.atd_status = att_attendance_schedule.atd_status   ) days_marked,
                        (     Select            count(ch4.ass_id) 
                              From        att_attendance_schedule ch4
                              Where       ch4.emp_id = att_attendance_schedule.emp_id and 
                                                ch4.clp_id = att_attendance_schedule.clp_id and
                                                ch4.atd_status = att_attendance_schedule.atd_status   and
                                                ch4.atd_late_in = 1 ) late,
                                    
                        (     Select            cast(cast(avg(cast(CAST(ch5.atd_actual_arrival_time as datetime) as float)) as datetime) as time)
                              From        att_attendance_schedule ch5
                              Where       ch5.emp_id = att_attendance_schedule.emp_id and 
                                                ch5.clp_id = att_attendance_schedule.clp_id and
                                                ch5.atd_status = att_attendance_schedule.atd_status   ) Avg_in,
                                    
                        (     Select            cast(cast(avg(cast(CAST(ch6.atd_actual_departure_time as datetime) as float)) as datetime) as time)
                              From        att_attendance_schedule ch6
                              Where       ch6.emp_id = att_attendance_schedule.emp_id and 
                                                ch6.clp_id = att_attendance_schedule.clp_id and
                                                ch6.atd_status = att_attendance_schedule.atd_status   ) Avg_out,
                                    
                        (     Select            Round(avg(ch7.atd_worked_hours ),2)
                              From        att_attendance_schedule ch7
                              Where       ch7.emp_id = att_attendance_schedule.emp_id and 
                                                ch7.clp_id = att_attendance_schedule.clp_id and
                                                ch7.atd_status = att_attendance_schedule.atd_status   ) Avg_worked,
            
                        (     Select            Count(ch8.ass_id)
                              From        att_attendance_schedule ch8
                              Where       ch8.emp_id = att_attendance_schedule.emp_id and 
                                                ch8.clp_id = att_attendance_schedule.clp_id and
                                                ch8.atd_status = att_attendance_schedule.atd_status   and
                                                ch8.atd_worked_hours < 9.0 ) less_than_9,
            
                        (     Select            Count(ch9.ass_id)
                              From        att_attendance_schedule ch9
                              Where       ch9.emp_id = att_attendance_schedule.emp_id and 
                                                ch9.clp_id = att_attendance_schedule.clp_id and
                                                ch9.atd_status = att_attendance_schedule.atd_status   and
                                                ch9.atd_worked_hours between 9.0 and 10.30 ) between_9and1030,
                                    
                        (     Select            Count(ch10.ass_id)
                              From        att_attendance_schedule ch10
                              Where       ch10.emp_id = att_attendance_schedule.emp_id and 
                                                ch10.clp_id = att_attendance_schedule.clp_id and
                                                ch10.atd_status = att_attendance_schedule.atd_status  and
                                                ch10.atd_worked_hours > 10.30 ) More_Than1030
                                    
                            From  att_attendance_schedule 
                            inner join setup_employee emp on att_attendance_schedule.emp_id=emp.emp_id
                            Where att_attendance_schedule.clp_id = " + prm + @"p0 and 
                            att_attendance_schedule.atd_status = 1 and 
                                        att_attendance_schedule.emp_id =" + prm + "p1";
                }

            }
            else if (oDB.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                // Oracle averages the Julian day number ('J') of each time and turns it back into
                // a date. Any time of day is lost, so Avg_in and Avg_out here hold dates and not
                // clock times.
                if (!string.IsNullOrEmpty(st.ToString()))
                {

                    // to_char(...,'J') turns each value into its Julian day number, a whole count
                    // of days. Values on consecutive days, say day numbers 2450000 and 2450001,
                    // average to 2450000.5, round up to 2450001 and come back as that day at
                    // midnight. Filled in, this IN clause reads (:p1, '101','102'). The rows are
                    // sorted by emp.emp_id, whereas the SQL Server team text has no ORDER BY.
                    SQLString = "" + "select      distinct emp.emp_id," + GlobalVariableClass.CancatenateString("EMP.EMP_CODE", "EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME") + @" FullEmpName,
                                          (att_attendance_schedule.emp_id),
                        (     Select            count(ch1.ass_id) 
                              From        att_attendance_schedule ch1
                              Where       ch1.emp_id = att_attendance_schedule.emp_id and 
                                                ch1.clp_id = att_attendance_schedule.clp_id and
                                                ch1.atd_status = att_attendance_schedule.atd_status and 
                                                (ch1.lt_id is null) ) days_worked,
                        (     Select            count(ch2.ass_id) 
                              From        att_attendance_schedule ch2
                              Where       ch2.emp_id = att_attendance_schedule.emp_id and 
                                                ch2.clp_id = att_attendance_schedule.clp_id and
                                                ch2.atd_status = att_attendance_schedule.atd_status and 
                                                not (ch2.lt_id is null) ) total_absents,
                        (     Select            count(ch3.ass_id) 
                              From        att_attendance_schedule ch3
                              Where       ch3.emp_id = att_attendance_schedule.emp_id and 
                                                ch3.clp_id = att_attendance_schedule.clp_id and
                                                ch3.atd_status = att_attendance_schedule.atd_status   ) days_marked,
                        (     Select            count(ch4.ass_id) 
                              From        att_attendance_schedule ch4
                              Where       ch4.emp_id = att_attendance_schedule.emp_id and 
                                                ch4.clp_id = att_attendance_schedule.clp_id and
                                                ch4.atd_status = att_attendance_schedule.atd_status   and
                                                ch4.atd_late_in = 1 ) late,                                    
                                    
                        (     Select            to_date(round(avg(to_number(to_char(ch5.atd_actual_arrival_time, 'J')))),'J')
                              From        att_attendance_schedule ch5
                              Where       ch5.emp_id = att_attendance_schedule.emp_id and 
                                                ch5.clp_id = att_attendance_schedule.clp_id and
                                                ch5.atd_status = att_attendance_schedule.atd_status   ) Avg_in,
                                    
                        (     Select            to_date(round(avg(to_number(to_char(ch6.atd_actual_departure_time, 'J')))),'J')
                              From        att_attendance_schedule ch6
                              Where       ch6.emp_id = att_attendance_schedule.emp_id and 
                                    ch6.clp_id = att_attendance_schedule.clp_id and
                                    ch6.atd_status = att_attendance_schedule.atd_status   ) Avg_out,
                                    
                        (     Select            Round(avg(ch7.atd_worked_hours ),2)
                              From        att_attendance_schedule ch7
                              Where       ch7.emp_id = att_attendance_schedule.emp_id and 
                                                ch7.clp_id = att_attendance_schedule.clp_id and
                                                ch7.atd_status = att_attendance_schedule.atd_status   ) Avg_worked,
            
                        (     Select            Count(ch8.ass_id)
                              From        att_attendance_schedule ch8
                              Where       ch8.emp_id = att_attendance_schedule.emp_id and 
                                                ch8.clp_id = att_attendance_schedule.clp_id and
                                                ch8.atd_status = att_attendance_schedule.atd_status   and
                                                ch8.atd_worked_hours < 9.0 ) less_than_9,
            
                        (     Select            Count(ch9.ass_id)
                              From        att_attendance_schedule ch9
                              Where       ch9.emp_id = att_attendance_schedule.emp_id and 
                                                ch9.clp_id = att_attendance_schedule.clp_id and
                                                ch9.atd_status = att_attendance_schedule.atd_status   and
                                                ch9.atd_worked_hours between 9.0 and 10.30 ) between_9and1030,
                                    
                        (     Select            Count(ch10.ass_id)
                              From        att_attendance_schedule ch10
                              Where       ch10.emp_id = att_attendance_schedule.emp_id and 
                                                ch10.clp_id = att_attendance_schedule.clp_id and
                                                ch10.atd_status = att_attendance_schedule.atd_status  and
                                                ch10.atd_worked_hours > 10.30 ) More_Than1030
                                    
                            From  att_attendance_schedule 
                            inner join setup_employee emp on att_attendance_schedule.emp_id=emp.emp_id
                            Where att_attendance_schedule.clp_id = " + prm + @"p0 and 
                            att_attendance_schedule.atd_status = 1 and 
                                        att_attendance_schedule.emp_id in (" + prm + "p1, " + st.ToString() + ") order by emp.emp_id ";
                }
                else
                {
                    // In every statement of this method, days_worked counts rows with no leave
                    // type, total_absents counts rows with one, and days_marked counts all rows.
                    // So days_worked plus total_absents equals days_marked: 20 and 2 give 22. late
                    // counts rows with atd_late_in = 1 whether or not a leave type is set. The
                    // buckets take values below 9.0, from 9.0 to 10.30 inclusive, and above 10.30,
                    // so 8.59, 10.30 and 10.31 fall into the first, second and third. A null
                    // atd_worked_hours falls into none.
                    SQLString = "" + "select      distinct emp.emp_id," + GlobalVariableClass.CancatenateString("EMP.EMP_CODE", "EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME") + @" FullEmpName,
                                (att_attendance_schedule.emp_id),
                        (     Select            count(ch1.ass_id) 
                              From        att_attendance_schedule ch1
                              Where       ch1.emp_id = att_attendance_schedule.emp_id and 
                                                ch1.clp_id = att_attendance_schedule.clp_id and
                                                ch1.atd_status = att_attendance_schedule.atd_status and 
                                                (ch1.lt_id is null) ) days_worked,
                        (     Select            count(ch2.ass_id) 
                              From        att_attendance_schedule ch2
                              Where       ch2.emp_id = att_attendance_schedule.emp_id and 
                                                ch2.clp_id = att_attendance_schedule.clp_id and
                                                ch2.atd_status = att_attendance_schedule.atd_status and 
                                                not (ch2.lt_id is null) ) total_absents,
                        (     Select            count(ch3.ass_id) 
                              From        att_attendance_schedule ch3
                              Where       ch3.emp_id = att_attendance_schedule.emp_id and 
                                                ch3.clp_id = att_attendance_schedule.clp_id and
                                                ch3.atd_status = att_attendance_schedule.atd_status   ) days_marked,
                        (     Select            count(ch4.ass_id) 
                              From        att_attendance_schedule ch4
                              Where       ch4.emp_id = att_attendance_schedule.emp_id and 
                                                ch4.clp_id = att_attendance_schedule.clp_id and
                                                ch4.atd_status = att_attendance_schedule.atd_status   and
                                                ch4.atd_late_in = 1 ) late,                                    
                                    
                        (     Select            to_date(round(avg(to_number(to_char(ch5.atd_actual_arrival_time, 'J')))),'J')
                              From        att_attendance_schedule ch5
                              Where       ch5.emp_id = att_attendance_schedule.emp_id and 
                                                ch5.clp_id = att_attendance_schedule.clp_id and
                                                ch5.atd_status = att_attendance_schedule.atd_status   ) Avg_in,
                                    
                        (     Select            to_date(round(avg(to_number(to_char(ch6.atd_actual_departure_time, 'J')))),'J')
                              From        att_attendance_schedule ch6
                              Where       ch6.emp_id = att_attendance_schedule.emp_id and 
                                    ch6.clp_id = att_attendance_schedule.clp_id and
                                    ch6.atd_status = att_attendance_schedule.atd_status   ) Avg_out,
                                    
                        (     Select            Round(avg(ch7.atd_worked_hours ),2)
                              From        att_attendance_schedule ch7
                              Where       ch7.emp_id = att_attendance_schedule.emp_id and 
                                                ch7.clp_id = att_attendance_schedule.clp_id and
                                                ch7.atd_status = att_attendance_schedule.atd_status   ) Avg_worked,
            
                        (     Select            Count(ch8.ass_id)
                              From        att_attendance_schedule ch8
                              Where       ch8.emp_id = att_attendance_schedule.emp_id and 
                                                ch8.clp_id = att_attendance_schedule.clp_id and
                                                ch8.atd_status = att_attendance_schedule.atd_status   and
                                                ch8.atd_worked_hours < 9.0 ) less_than_9,
            
                        (     Select            Count(ch9.ass_id)
                              From        att_attendance_schedule ch9
                              Where       ch9.emp_id = att_attendance_schedule.emp_id and 
                                                ch9.clp_id = att_attendance_schedule.clp_id and
                                                ch9.atd_status = att_attendance_schedule.atd_status   and
                                                ch9.atd_worked_hours between 9.0 and 10.30 ) between_9and1030,
                                    
                        (     Select            Count(ch10.ass_id)
                              From        att_attendance_schedule ch10
                              Where       ch10.emp_id = att_attendance_schedule.emp_id and 
                                                ch10.clp_id = att_attendance_schedule.clp_id and
                                                ch10.atd_status = att_attendance_schedule.atd_status  and
                                                ch10.atd_worked_hours > 10.30 ) More_Than1030
                                    
                            From  att_attendance_schedule 
                            inner join setup_employee emp on att_attendance_schedule.emp_id=emp.emp_id
                            Where att_attendance_schedule.clp_id = " + prm + @"p0 and 
                            att_attendance_schedule.atd_status = 1 and 
                                        att_attendance_schedule.emp_id = " + prm + "p1 order by emp.emp_id ";
                }

            }
            // Every branch binds p0 to the period and p1 to the employee, in the same order.
            DataSet dts = ExecuteQuery(oDB, SQLString, _clpId, _empId);
            // Avg_in and Avg_out come back as SQL Server time values but as Oracle dates, so the
            // type of those DataSet columns depends on the provider. Their names come from the SQL
            // aliases.
            Envelope envelope = new Envelope();
            envelope.SetMaster(dts);
            // Nothing is kept between calls: each call opens its own Database and returns a new
            // envelope.
            return envelope;
        }

        #endregion

        #region fetching average attendance of DepartMent

        /// <summary>
        /// Returns per-employee statistics for department _dptId and section _secId in period
        /// _clpId. Group admins see every current employee there. Heads see themselves and their
        /// reports in that section. Anyone else sees only themselves. _empId is not used in this
        /// method.
        /// </summary>
        public IEnvelope SelectDptAverageAttendance(string _empId, string _clpId, string loginEmployee, string _dptId, string _secId)
        {
            // SQLString receives one of six statements, three per dialect, and parameters receives
            // the values that go with it. The two must change together, because ExecuteQuery binds
            // the array by position as p0, p1 and so on.
            string SQLString = string.Empty;
            // Holds the same team lookup as SelectTeamAttendanceOfLoginUser, run here for
            // loginEmployee.
            string SQLString2 = string.Empty;
            // sql holds the group-admin check. It runs after the team lookup and before the
            // statistics query.
            string sql = string.Empty;
            System.Text.StringBuilder st = new System.Text.StringBuilder();
            // Stays false unless the admin check returns at least one row. Nothing else in the
            // method sets it.
            bool isloginEmployeeIsGroupAdmin = false;
            // One Database serves all three queries of the call: the team lookup, the admin check
            // and the statistics query.
            Database oDB = DatabaseFactory.CreateDatabase();
            string prm = ParameterPrefix(oDB);
            // Starts as an empty array so that an unconfigured provider still has a valid argument
            // list.
            string[] parameters = new string[0];
            SQLString = "";

            // The text matches the team method's lookup word for word. A change to how a team is
            // found has to go into both places for the two dashboards to agree.
            SQLString2 = @"SELECT distinct EMP.EMP_ID
                            FROM  SETUP_EMPLOYEE EMP 
                            INNER JOIN SETUP_EMPLOYEEPLACEMENT  PLAC ON EMP.EMP_ID = PLAC.EMP_ID 
                            WHERE (PLAC.JBT_ID_ADMIN= " + prm + "p0 or PLAC.JBT_ID_FUNC= " + prm + @"p1)
                            AND  PLAC.PL_PERIOD = 
                            (SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC WHERE empPLAC.EMP_ID=PLAC.EMP_ID)
                            AND (EMP.EMP_DATELEAVE IS NULL OR EMP.EMP_DATELEAVE='' OR EMP.EMP_DATELEAVE =  " + GlobalVariableClass.DefaultNullDate + ")";

            // Team membership is worked out for loginEmployee, not for _empId.
            DataSet dtsEmpIds = ExecuteQuery(oDB, SQLString2, loginEmployee, loginEmployee);

            // Ids are read as in the team method, and a DBNull id becomes an empty literal. A
            // single row is enough to make st non-empty, so an employee who heads even one current
            // employee moves from the self-only statement to the head statement.
            foreach (System.Data.DataRow t in dtsEmpIds.Tables[0].Rows)
            {

                // Quote doubling keeps each id within its literal, exactly as in the team method,
                // although no statement in this method splices st into its text.
                st.Append("'" + Convert.ToString(t["EMP_ID"]).Replace("'", "''") + "',");

            }

            if (st.ToString().EndsWith(","))
            {
                // Dropping the comma cannot change which branch runs, since later code only tests
                // whether st is empty.
                st = st.Remove(st.Length - 1, 1);
            }


            // Any membership in a group whose EMPGRP_ADMIN_TAG is 1 makes the login employee a
            // group admin. Group-admin status is checked before the team list and overrides it.
            sql = "SELECT EG.EMPGRP_ID,EG.EMPGRP_ADMIN_TAG FROM SETUP_EMP_GROUP_DETAIL EGD" +
                              " INNER JOIN SETUP_EMP_GROUP EG ON EG.EMPGRP_ID=EGD.EMPGRP_ID" +
                              " WHERE EG.EMPGRP_ADMIN_TAG=1 AND EGD.EMP_ID=" + prm + "p0";

            // The query returns one row for each admin-tagged group the employee belongs to. The
            // group id and tag columns come back, but only the row count is read. If loginEmployee
            // is null, the ToString call throws a NullReferenceException, after the team lookup
            // has already run with DBNull in p0 and p1.
            DataSet dtsgrpEmployeee = ExecuteQuery(oDB, sql, loginEmployee.ToString());
            
            // Any count above zero sets the flag, so one admin group or several give the same
            // result. An employee in no admin group gets an empty first table, and the flag stays
            // false. The admin branch is tested first in both dialects. An employee who is both an
            // admin and a head therefore gets the admin statement, which lists every current
            // employee of the department and section, including their own row if they are placed
            // there.
            if (dtsgrpEmployeee.Tables[0].Rows.Count > 0)
            {
                isloginEmployeeIsGroupAdmin = true;
            }

            // Only shifts with ATS_NONWORKING = 0 are counted. A row counts as an absence when
            // lt_id is filled. Total_Leaves counts only leave types whose LT_ATTENDANCE_LEAVE is
            // not 1. days_marked and the hour buckets count only rows with no leave type.
            if (oDB.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                // On SQL Server, an lt_id holding an empty string is not null. In the three SQL
                // Server statements such a row passes the first test of total_absents and counts
                // as absent, while days_marked, late, Avg_worked and the buckets treat '' as no
                // leave and count the row as well. FullEmpName is built inline with +, and under
                // SQL Server's default null handling a null part, such as a missing last name,
                // makes the whole name null. For code C1, first name F and last name L it reads "(
                // C1 )  F L".
                if (isloginEmployeeIsGroupAdmin)
                {

                    // The SQL Server Avg_in and Avg_out subqueries group by the time itself, so
                    // each subquery can return one row per distinct time. Avg_worked reads
                    // ATD_WORKED_HOURS as hours.minutes and moves every 60 minutes into an hour.
                    // For example, 8.50 and 8.20 give 16 hours and 70 minutes, which becomes 17
                    // hours and 10 minutes.
                    SQLString = "" + "select      Distinct Setup_employee.emp_id , setup_employee.emp_code,'( ' + setup_employee.EMP_CODE + ' ) '+ ' '  + setup_employee.EMP_FIRSTNAME + ' ' +setup_employee.EMP_LASTNAME FullEmpName ,				" +
                                        @"	(att_attendance_schedule.emp_id),				" +
                                @"	(     Select            count(ch1.ass_id)				" +
                                @"	From        att_attendance_schedule ch1,ATT_SHIFT shft1				" +
                                @"	Where       ch1.emp_id = att_attendance_schedule.emp_id and				" +
                                @"	            ch1.clp_id = att_attendance_schedule.clp_id and				" +
                                @"	            ch1.atd_status = att_attendance_schedule.atd_status and                                                 				" +
                                @"                  ch1.ats_id = shft1.ats_id and				" +
                                @"	            (shft1.ATS_NONWORKING = 0)    ) days_worked,				" +
                        @"					" +
                                @"	(     Select            count(ch2.ass_id)				" +
                                @"	From        att_attendance_schedule ch2,ATT_SHIFT shft2				" +
                                @"	Where       ( ch2.emp_id = att_attendance_schedule.emp_id         )   and				" +
                                @"	            ( ch2.clp_id = att_attendance_schedule.clp_id         )   and				" +
                                @"	            ( ch2.atd_status = att_attendance_schedule.atd_status )   and				" +
                                @"	            ((not ( ch2.lt_id is null))  or ch2.lt_id <> '')          And				" +
                                @"	            ( ch2.ats_id = shft2.ats_id                           )   and				" +
                                @"	            ( shft2.ATS_NONWORKING=0                              )   ) total_absents,				" +
			
                                @"	(   SELECT COUNT ( * ) FROM ATT_ATTENDANCE_SCHEDULE TLeaves, SETUP_LEAVETYPE,SETUP_EMPLOYEE				" +
                                @"  WHERE 	(   SETUP_EMPLOYEE.EMP_ID	=	TLeaves.EMP_ID	        )   And"+
                                @"  (   TLeaves.EMP_ID = att_attendance_schedule.emp_id     )   AND				" +
                                @"  (   SETUP_EMPLOYEE.LVG_ID =SETUP_LEAVETYPE.LVG_ID       )   AND				" +
                                @"  (   TLeaves.lt_id	=	SETUP_LEAVETYPE.LT_ID	        )   AND	" +
                                @"  (   TLeaves.CLP_ID	=	att_attendance_schedule.CLP_ID	)   And	" +
                                @"  (   (SETUP_LEAVETYPE.LT_ATTENDANCE_LEAVE	<> 1 OR 			" +
		                                "    SETUP_LEAVETYPE.LT_ATTENDANCE_LEAVE IS null )       )   ) Total_Leaves ,			" +
              			
                                @"	(     Select            count(ch3.ass_id)				" +
                                @"	From        att_attendance_schedule ch3,ATT_SHIFT shft3				" +
                                @"	Where       ( ch3.emp_id = att_attendance_schedule.emp_id             )   and				" +
                                @"	            ( ch3.clp_id = att_attendance_schedule.clp_id             )   and				" +
                                @"	            ( ch3.atd_status = att_attendance_schedule.atd_status     )   and				" +
                                @"	            ( ch3.ats_id = shft3.ats_id                               )   and				" +
                                @"	            ( (shft3.ATS_NONWORKING=0)                                )   And 				" +
                                @"	            ( (ch3.lt_id = '' or ch3.lt_id  is null)                  )   ) days_marked,				" +
                                @"	(     Select            count(ch4.ass_id)				" +
                                @"	From        att_attendance_schedule ch4,ATT_SHIFT shft4				" +
                                @"	Where       ( ch4.emp_id = att_attendance_schedule.emp_id             )   and				" +
                                @"	            ( ch4.clp_id = att_attendance_schedule.clp_id             )   and				" +
                                @"	            ( ch4.atd_status = att_attendance_schedule.atd_status     )   and				" +
                                @"  ( ch4.atd_late_in = 1                                     )   and				" +
                                @"	            ( ch4.ats_id = shft4.ats_id                               )   and				" +
                                @"	            ( (shft4.ATS_NONWORKING=0) and (ch4.lt_id = '' or ch4.lt_id  is null)                               )   )   late,				" +
					
                                @"	(     Select      CONVERT(Datetime, '2012-01-01')+ CAST( AVG(CAST(ch5.atd_actual_arrival_time AS INT)) AS DATETIME) -  CONVERT(Datetime, ch5.atd_actual_arrival_time)			" +
                                @"	From        att_attendance_schedule ch5, ATT_SHIFT shft5 			" +
                                @"	Where       ( ch5.emp_id = att_attendance_schedule.emp_id             )   and				" +
                                @"	            ( ch5.clp_id = att_attendance_schedule.clp_id             )   and				" +
                                @"	            ( ch5.atd_status = att_attendance_schedule.atd_status     )   and				" +
                                @"	            ( ch5.ats_id = shft5.ats_id                               )   and				" +
                                @"	            ( shft5.ATS_NONWORKING=0                                  )   and				" +
                                @"	            ( ch5.lt_id = '' or ch5.lt_id  IS NULL )  group by ch5.atd_actual_arrival_time ) Avg_in,				" +
                                @"	(    Select      CONVERT(DATETIME, '2012-01-01')+	CAST(AVG(CAST(ch6.atd_actual_departure_time AS INT)) AS DATETIME) -  CONVERT(Datetime, ch6.atd_actual_departure_time )                                   									" +
                                @"	From        att_attendance_schedule ch6,ATT_SHIFT shft6				" +
                                @"	Where       ( ch6.emp_id = att_attendance_schedule.emp_id             )   and				" +
                                @"	            ( ch6.clp_id = att_attendance_schedule.clp_id             )   and				" +
                                @"	            ( ch6.atd_status = att_attendance_schedule.atd_status     )   and				" +
                                @"	            ( ch6.ats_id = shft6.ats_id                               )   and				" +
                                @"	            ( shft6.ATS_NONWORKING=0                                  )   and				" +
                                @"	            ( ch6.lt_id = '' or ch6.lt_id  is null   )  Group by ch6.atd_actual_departure_time            )    Avg_out,				" +
			
                                @"	( select    round(( (Sum(floor(ch7.ATD_WORKED_HOURS)) +  				" +
                                @"	          floor((Sum((100*(ch7.ATD_WORKED_HOURS - floor(ch7.ATD_WORKED_HOURS) )) )/60))  + 				" +
                                @"	          ((( (Sum((100*(ch7.ATD_WORKED_HOURS - floor(ch7.ATD_WORKED_HOURS) )) )) / 60) * 60) / 100)   ) )/ count(*),2) averagecalc				" +
                                @"	From        att_attendance_schedule ch7,ATT_SHIFT shft7				" +
                                @"	Where       ( ch7.emp_id = att_attendance_schedule.emp_id         )   and				" +
                                @"	            ( ch7.clp_id = att_attendance_schedule.clp_id         )   and				" +
                                @"	            ( ch7.atd_status = att_attendance_schedule.atd_status )   and				" +
                                @"	            ( ch7.ats_id = shft7.ats_id                           )   and				" +
                                @"	            ( shft7.ATS_NONWORKING=0                              )   and				" +
                                @"	            ( (ch7.lt_id = '' or ch7.lt_id  is null   )           )   ) Avg_worked,				" +
			
                                @"	(     Select            Count(ch8.ass_id)				" +
                                @"	From        att_attendance_schedule ch8,ATT_SHIFT shft8				" +
                                @"	Where       ch8.emp_id = att_attendance_schedule.emp_id and				" +
                                @"	            ch8.clp_id = att_attendance_schedule.clp_id and				" +
                                @"	            ch8.atd_status = att_attendance_schedule.atd_status   and				" +
                                @"	            ch8.atd_worked_hours < 9.0 and				" +
                                @"                  ch8.ats_id = shft8.ats_id and				" +
                                @"	            (shft8.ATS_NONWORKING=0)				" +
                                @"	            and (ch8.lt_id = '' or ch8.lt_id  is null)) less_than_9,				" +
			
                                @"	(     Select            Count(ch9.ass_id)				" +
                                @"	From        att_attendance_schedule ch9,ATT_SHIFT shft9				" +
                                @"	Where       ch9.emp_id = att_attendance_schedule.emp_id and				" +
                                @"	            ch9.clp_id = att_attendance_schedule.clp_id and				" +
                                @"	            ch9.atd_status = att_attendance_schedule.atd_status   and				" +
                                @"	            ch9.atd_worked_hours between 9.0 and 10.30  and				" +
                                @"                  ch9.ats_id = shft9.ats_id and				" +
                                @"	            (shft9.ATS_NONWORKING=0) and (ch9.lt_id = '' or ch9.lt_id  is null)   ) between_9and1030,				" +
			
                                @"	(     Select            Count(ch10.ass_id)				" +
                                @"	From        att_attendance_schedule ch10,ATT_SHIFT shft10				" +
                                @"	Where       ch10.emp_id = att_attendance_schedule.emp_id and				" +
                                @"	            ch10.clp_id = att_attendance_schedule.clp_id and				" +
                                @"	            ch10.atd_status = att_attendance_schedule.atd_status  and				" +
                                @"	            ch10.atd_worked_hours > 10.30  and				" +
                                @"                  ch10.ats_id = shft10.ats_id and				" +
                                @"	            (shft10.ATS_NONWORKING=0) and (ch10.lt_id = '' or ch10.lt_id  is null)   ) More_Than1030				" +
			
                                @"	From                att_attendance_schedule, 				" +
                                @"                      att_shift,	setup_employee,setup_employeeplacement,setup_department,setup_section                     
                                                   Where               att_attendance_schedule.emp_id = setup_employee.emp_id             and
                                                                      att_attendance_schedule.emp_id = setup_employeeplacement.emp_id    and  
                                                                      setup_employeeplacement.pl_department=setup_department.dpt_id      and 
                                                                      setup_employeeplacement.pl_division=setup_section.sec_id           and 
                                                                      att_attendance_schedule.ats_id = att_shift.ats_id                  and
                                                                      att_attendance_schedule.clp_id = " + prm + @"p0                   and
                                                                      att_attendance_schedule.atd_status = 1                             and                                                   
                                                                      att_shift.ATS_NONWORKING   =         0                             and
                                                                      setup_department.dpt_id=" + prm + @"p1                              and 
                                                                      setup_section.sec_id=" + prm + @"p2                                 and
                                                                      setup_employeeplacement.PL_PERIOD = 
                                                                      (SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC WHERE empPLAC.EMP_ID=setup_employeeplacement.EMP_ID)
                                                                      AND (setup_employee.EMP_DATELEAVE IS NULL OR setup_employee.EMP_DATELEAVE='' OR setup_employee.EMP_DATELEAVE = " + GlobalVariableClass.DefaultNullDate + @")
                                    order by    setup_employee.emp_code ";
                    // Parameter order: p0 is the period, p1 the department and p2 the section.
                    parameters = new string[] { _clpId, _dptId, _secId };
                }
                else if (!string.IsNullOrEmpty(st.ToString()))
                {
                        // The head's reports are matched by administrative head, by functional
                        // head, or by being the login employee, all within the given department
                        // and section. The st list itself is not used in this query; it only
                        // selects this branch.
                        SQLString = "" + "select      Distinct Setup_employee.emp_id , setup_employee.emp_code,'( ' + setup_employee.EMP_CODE + ' ) '+ ' '  + setup_employee.EMP_FIRSTNAME + ' ' +setup_employee.EMP_LASTNAME FullEmpName ,				" +
                                       @"	(att_attendance_schedule.emp_id),				" +
                                @"	(     Select            count(ch1.ass_id)				" +
                                @"	From        att_attendance_schedule ch1,ATT_SHIFT shft1				" +
                                @"	Where       ch1.emp_id = att_attendance_schedule.emp_id and				" +
                                @"	            ch1.clp_id = att_attendance_schedule.clp_id and				" +
                                @"	            ch1.atd_status = att_attendance_schedule.atd_status and                                                 				" +
                                @"                  ch1.ats_id = shft1.ats_id and				" +
                                @"	            (shft1.ATS_NONWORKING = 0)    ) days_worked,				" +
                        @"					" +
                                @"	(     Select            count(ch2.ass_id)				" +
                                @"	From        att_attendance_schedule ch2,ATT_SHIFT shft2				" +
                                @"	Where       ( ch2.emp_id = att_attendance_schedule.emp_id         )   and				" +
                                @"	            ( ch2.clp_id = att_attendance_schedule.clp_id         )   and				" +
                                @"	            ( ch2.atd_status = att_attendance_schedule.atd_status )   and				" +
                                @"	            ((not ( ch2.lt_id is null))  or ch2.lt_id <> '')          And				" +
                                @"	            ( ch2.ats_id = shft2.ats_id                           )   and				" +
                                @"	            ( shft2.ATS_NONWORKING=0                              )   ) total_absents,				" +
			
                                @"	(   SELECT COUNT ( * ) FROM ATT_ATTENDANCE_SCHEDULE TLeaves, SETUP_LEAVETYPE,SETUP_EMPLOYEE				" +
                                @"  WHERE 	(   SETUP_EMPLOYEE.EMP_ID	=	TLeaves.EMP_ID	        )   And"+
                                @"  (   TLeaves.EMP_ID = att_attendance_schedule.emp_id     )   AND				" +
                                @"  (   SETUP_EMPLOYEE.LVG_ID =SETUP_LEAVETYPE.LVG_ID       )   AND				" +
                                @"  (   TLeaves.lt_id	=	SETUP_LEAVETYPE.LT_ID	        )   AND	" +
                                @"  (   TLeaves.CLP_ID	=	att_attendance_schedule.CLP_ID	)   And	" +
                                @"  (   (SETUP_LEAVETYPE.LT_ATTENDANCE_LEAVE	<> 1 OR 			" +
		                                "    SETUP_LEAVETYPE.LT_ATTENDANCE_LEAVE IS null )       )   ) Total_Leaves ,			" +
              			
                                @"	(     Select            count(ch3.ass_id)				" +
                                @"	From        att_attendance_schedule ch3,ATT_SHIFT shft3				" +
                                @"	Where       ( ch3.emp_id = att_attendance_schedule.emp_id             )   and				" +
                                @"	            ( ch3.clp_id = att_attendance_schedule.clp_id             )   and				" +
                                @"	            ( ch3.atd_status = att_attendance_schedule.atd_status     )   and				" +
                                @"	            ( ch3.ats_id = shft3.ats_id                               )   and				" +
                                @"	            ( (shft3.ATS_NONWORKING=0)                                )   And 				" +
                                @"	            ( (ch3.lt_id = '' or ch3.lt_id  is null)                  )   ) days_marked,				" +
                                @"	(     Select            count(ch4.ass_id)				" +
                                @"	From        att_attendance_schedule ch4,ATT_SHIFT shft4				" +
                                @"	Where       ( ch4.emp_id = att_attendance_schedule.emp_id             )   and				" +
                                @"	            ( ch4.clp_id = att_attendance_schedule.clp_id             )   and				" +
                                @"	            ( ch4.atd_status = att_attendance_schedule.atd_status     )   and				" +
                                @"  ( ch4.atd_late_in = 1                                     )   and				" +
                                @"	            ( ch4.ats_id = shft4.ats_id                               )   and				" +
                                @"	            ( (shft4.ATS_NONWORKING=0) and (ch4.lt_id = '' or ch4.lt_id  is null)                               )   )   late,				" +
					
                                @"	(     Select      CONVERT(Datetime, '2012-01-01')+ CAST( AVG(CAST(ch5.atd_actual_arrival_time AS INT)) AS DATETIME) -  CONVERT(Datetime, ch5.atd_actual_arrival_time)			" +
                                @"	From        att_attendance_schedule ch5, ATT_SHIFT shft5 			" +
                                @"	Where       ( ch5.emp_id = att_attendance_schedule.emp_id             )   and				" +
                                @"	            ( ch5.clp_id = att_attendance_schedule.clp_id             )   and				" +
                                @"	            ( ch5.atd_status = att_attendance_schedule.atd_status     )   and				" +
                                @"	            ( ch5.ats_id = shft5.ats_id                               )   and				" +
                                @"	            ( shft5.ATS_NONWORKING=0                                  )   and				" +
                                @"	            ( ch5.lt_id = '' or ch5.lt_id  IS NULL )  group by ch5.atd_actual_arrival_time ) Avg_in,				" +
                                @"	(    Select      CONVERT(DATETIME, '2012-01-01')+	CAST(AVG(CAST(ch6.atd_actual_departure_time AS INT)) AS DATETIME) -  CONVERT(Datetime, ch6.atd_actual_departure_time )                                   									" +
                                @"	From        att_attendance_schedule ch6,ATT_SHIFT shft6				" +
                                @"	Where       ( ch6.emp_id = att_attendance_schedule.emp_id             )   and				" +
                                @"	            ( ch6.clp_id = att_attendance_schedule.clp_id             )   and				" +
                                @"	            ( ch6.atd_status = att_attendance_schedule.atd_status     )   and				" +
                                @"	            ( ch6.ats_id = shft6.ats_id                               )   and				" +
                                @"	            ( shft6.ATS_NONWORKING=0                                  )   and				" +
                                @"	            ( ch6.lt_id = '' or ch6.lt_id  is null   )  Group by ch6.atd_actual_departure_time            )    Avg_out,				" +
			
                                @"	( select    round(( (Sum(floor(ch7.ATD_WORKED_HOURS)) +  				" +
                                @"	          floor((Sum((100*(ch7.ATD_WORKED_HOURS - floor(ch7.ATD_WORKED_HOURS) )) )/60))  + 				" +
                                @"	          ((( (Sum((100*(ch7.ATD_WORKED_HOURS - floor(ch7.ATD_WORKED_HOURS) )) )) / 60) * 60) / 100)   ) )/ count(*),2) averagecalc				" +
                                @"	From        att_attendance_schedule ch7,ATT_SHIFT shft7				" +
                                @"	Where       ( ch7.emp_id = att_attendance_schedule.emp_id         )   and				" +
                                @"	            ( ch7.clp_id = att_attendance_schedule.clp_id         )   and				" +
                                @"	            ( ch7.atd_status = att_attendance_schedule.atd_status )   and				" +
                                @"	            ( ch7.ats_id = shft7.ats_id                           )   and				" +
                                @"	            ( shft7.ATS_NONWORKING=0                              )   and				" +
                                @"	            ( (ch7.lt_id = '' or ch7.lt_id  is null   )           )   ) Avg_worked,				" +
			
                                @"	(     Select            Count(ch8.ass_id)				" +
                                @"	From        att_attendance_schedule ch8,ATT_SHIFT shft8				" +
                                @"	Where       ch8.emp_id = att_attendance_schedule.emp_id and				" +
                                @"	            ch8.clp_id = att_attendance_schedule.clp_id and				" +
                                @"	            ch8.atd_status = att_attendance_schedule.atd_status   and				" +
                                @"	            ch8.atd_worked_hours < 9.0 and				" +
                                @"                  ch8.ats_id = shft8.ats_id and				" +
                                @"	            (shft8.ATS_NONWORKING=0)				" +
                                @"	            and (ch8.lt_id = '' or ch8.lt_id  is null)) less_than_9,				" +
			
                                @"	(     Select            Count(ch9.ass_id)				" +
                                @"	From        att_attendance_schedule ch9,ATT_SHIFT shft9				" +
                                @"	Where       ch9.emp_id = att_attendance_schedule.emp_id and				" +
                                @"	            ch9.clp_id = att_attendance_schedule.clp_id and				" +
                                @"	            ch9.atd_status = att_attendance_schedule.atd_status   and				" +
                                @"	            ch9.atd_worked_hours between 9.0 and 10.30  and				" +
                                @"                  ch9.ats_id = shft9.ats_id and				" +
                                @"	            (shft9.ATS_NONWORKING=0) and (ch9.lt_id = '' or ch9.lt_id  is null)   ) between_9and1030,				" +
			
                                @"	(     Select            Count(ch10.ass_id)				" +
                                @"	From        att_attendance_schedule ch10,ATT_SHIFT shft10				" +
                                @"	Where       ch10.emp_id = att_attendance_schedule.emp_id and				" +
                                @"	            ch10.clp_id = att_attendance_schedule.clp_id and				" +
                                @"	            ch10.atd_status = att_attendance_schedule.atd_status  and				" +
                                @"	            ch10.atd_worked_hours > 10.30  and				" +
                                @"                  ch10.ats_id = shft10.ats_id and				" +
                                @"	            (shft10.ATS_NONWORKING=0) and (ch10.lt_id = '' or ch10.lt_id  is null)   ) More_Than1030				" +
			
                                @"	From                att_attendance_schedule, 				" +
                                @"                      att_shift,	
                                                    setup_employee,setup_employeeplacement,setup_department,setup_section 
                            Where   att_attendance_schedule.emp_id = setup_employee.emp_id     and 
                            att_attendance_schedule.emp_id = setup_employeeplacement.emp_id    and 
                            att_attendance_schedule.ats_id = att_shift.ats_id                  and
                            setup_employeeplacement.pl_department=setup_department.dpt_id      and 
                            setup_employeeplacement.pl_division=setup_section.sec_id           and
                            att_attendance_schedule.clp_id          =" + prm + @"p0         and
                            att_attendance_schedule.atd_status      = 1                        and                                                   
                            att_shift.ATS_NONWORKING                = 0                        and
                            setup_employeeplacement.pl_department=" + prm + @"p1  and 
                            setup_employeeplacement.pl_division=" + prm + @"p2    and
                            (setup_employeeplacement.JBT_ID_ADMIN= " + prm + "p3 or setup_employeeplacement.JBT_ID_FUNC= " + prm + "p4 or att_attendance_schedule.emp_id=" + prm + @"p5) AND
                            setup_employeeplacement.PL_PERIOD = 
                            (SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC WHERE empPLAC.EMP_ID=setup_employeeplacement.EMP_ID)
                            AND (setup_employee.EMP_DATELEAVE IS NULL OR setup_employee.EMP_DATELEAVE='' OR setup_employee.EMP_DATELEAVE = " + GlobalVariableClass.DefaultNullDate + @")
                            order by setup_employee.emp_code ";
                        // The login employee is bound three times, to p3, p4 and p5, one for each
                        // alternative in the OR.
                        parameters = new string[] { _clpId, _dptId, _secId, loginEmployee, loginEmployee, loginEmployee };
                }
                else
                {
                        // Here the query is restricted to the login employee alone.
                        // setup_employeeplacement, setup_department and setup_section appear in
                        // the FROM list without any join condition.
                        SQLString = "" + "select      Distinct Setup_employee.emp_id , setup_employee.emp_code,'( ' + setup_employee.EMP_CODE + ' ) '+ ' '  + setup_employee.EMP_FIRSTNAME + ' ' +setup_employee.EMP_LASTNAME FullEmpName ,				" +
                                        @"	(att_attendance_schedule.emp_id),				" +
                                @"	(     Select            count(ch1.ass_id)				" +
                                @"	From        att_attendance_schedule ch1,ATT_SHIFT shft1				" +
                                @"	Where       ch1.emp_id = att_attendance_schedule.emp_id and				" +
                                @"	            ch1.clp_id = att_attendance_schedule.clp_id and				" +
                                @"	            ch1.atd_status = att_attendance_schedule.atd_status and                                                 				" +
                                @"                  ch1.ats_id = shft1.ats_id and				" +
                                @"	            (shft1.ATS_NONWORKING = 0)    ) days_worked,				" +
                        @"					" +
                                @"	(     Select            count(ch2.ass_id)				" +
                                @"	From        att_attendance_schedule ch2,ATT_SHIFT shft2				" +
                                @"	Where       ( ch2.emp_id = att_attendance_schedule.emp_id         )   and				" +
                                @"	            ( ch2.clp_id = att_attendance_schedule.clp_id         )   and				" +
                                @"	            ( ch2.atd_status = att_attendance_schedule.atd_status )   and				" +
                                @"	            ((not ( ch2.lt_id is null))  or ch2.lt_id <> '')          And				" +
                                @"	            ( ch2.ats_id = shft2.ats_id                           )   and				" +
                                @"	            ( shft2.ATS_NONWORKING=0                              )   ) total_absents,				" +
			
                                @"	(   SELECT COUNT ( * ) FROM ATT_ATTENDANCE_SCHEDULE TLeaves, SETUP_LEAVETYPE,SETUP_EMPLOYEE				" +
                                @"  WHERE 	(   SETUP_EMPLOYEE.EMP_ID	=	TLeaves.EMP_ID	        )   And"+
                                @"  (   TLeaves.EMP_ID = att_attendance_schedule.emp_id     )   AND				" +
                                @"  (   SETUP_EMPLOYEE.LVG_ID =SETUP_LEAVETYPE.LVG_ID       )   AND				" +
                                @"  (   TLeaves.lt_id	=	SETUP_LEAVETYPE.LT_ID	        )   AND	" +
                                @"  (   TLeaves.CLP_ID	=	att_attendance_schedule.CLP_ID	)   And	" +
                                @"  (   (SETUP_LEAVETYPE.LT_ATTENDANCE_LEAVE	<> 1 OR 			" +
		                                "    SETUP_LEAVETYPE.LT_ATTENDANCE_LEAVE IS null )       )   ) Total_Leaves ,			" +
              			
                                @"	(     Select            count(ch3.ass_id)				" +
                                @"	From        att_attendance_schedule ch3,ATT_SHIFT shft3				" +
                                @"	Where       ( ch3.emp_id = att_attendance_schedule.emp_id             )   and				" +
                                @"	            ( ch3.clp_id = att_attendance_schedule.clp_id             )   and				" +
                                @"	            ( ch3.atd_status = att_attendance_schedule.atd_status     )   and				" +
                                @"	            ( ch3.ats_id = shft3.ats_id                               )   and				" +
                                @"	            ( (shft3.ATS_NONWORKING=0)                                )   And 				" +
                                @"	            ( (ch3.lt_id = '' or ch3.lt_id  is null)                  )   ) days_marked,				" +
                                @"	(     Select            count(ch4.ass_id)				" +
                                @"	From        att_attendance_schedule ch4,ATT_SHIFT shft4				" +
                                @"	Where       ( ch4.emp_id = att_attendance_schedule.emp_id             )   and				" +
                                @"	            ( ch4.clp_id = att_attendance_schedule.clp_id             )   and				" +
                                @"	            ( ch4.atd_status = att_attendance_schedule.atd_status     )   and				" +
                                @"  ( ch4.atd_late_in = 1                                     )   and				" +
                                @"	            ( ch4.ats_id = shft4.ats_id                               )   and				" +
                                @"	            ( (shft4.ATS_NONWORKING=0) and (ch4.lt_id = '' or ch4.lt_id  is null)                               )   )   late,				" +
					
                                @"	(     Select      CONVERT(Datetime, '2012-01-01')+ CAST( AVG(CAST(ch5.atd_actual_arrival_time AS INT)) AS DATETIME) -  CONVERT(Datetime, ch5.atd_actual_arrival_time)			" +
                                @"	From        att_attendance_schedule ch5, ATT_SHIFT shft5 			" +
                                @"	Where       ( ch5.emp_id = att_attendance_schedule.emp_id             )   and				" +
                                @"	            ( ch5.clp_id = att_attendance_schedule.clp_id             )   and				" +
                                @"	            ( ch5.atd_status = att_attendance_schedule.atd_status     )   and				" +
                                @"	            ( ch5.ats_id = shft5.ats_id                               )   and				" +
                                @"	            ( shft5.ATS_NONWORKING=0                                  )   and				" +
                                @"	            ( ch5.lt_id = '' or ch5.lt_id  IS NULL )  group by ch5.atd_actual_arrival_time ) Avg_in,				" +
                                @"	(    Select      CONVERT(DATETIME, '2012-01-01')+	CAST(AVG(CAST(ch6.atd_actual_departure_time AS INT)) AS DATETIME) -  CONVERT(Datetime, ch6.atd_actual_departure_time )                                   									" +
                                @"	From        att_attendance_schedule ch6,ATT_SHIFT shft6				" +
                                @"	Where       ( ch6.emp_id = att_attendance_schedule.emp_id             )   and				" +
                                @"	            ( ch6.clp_id = att_attendance_schedule.clp_id             )   and				" +
                                @"	            ( ch6.atd_status = att_attendance_schedule.atd_status     )   and				" +
                                @"	            ( ch6.ats_id = shft6.ats_id                               )   and				" +
                                @"	            ( shft6.ATS_NONWORKING=0                                  )   and				" +
                                @"	            ( ch6.lt_id = '' or ch6.lt_id  is null   )  Group by ch6.atd_actual_departure_time            )    Avg_out,				" +
			
                                @"	( select    round(( (Sum(floor(ch7.ATD_WORKED_HOURS)) +  				" +
                                @"	          floor((Sum((100*(ch7.ATD_WORKED_HOURS - floor(ch7.ATD_WORKED_HOURS) )) )/60))  + 				" +
                                @"	          ((( (Sum((100*(ch7.ATD_WORKED_HOURS - floor(ch7.ATD_WORKED_HOURS) )) )) / 60) * 60) / 100)   ) )/ count(*),2) averagecalc				" +
                                @"	From        att_attendance_schedule ch7,ATT_SHIFT shft7				" +
                                @"	Where       ( ch7.emp_id = att_attendance_schedule.emp_id         )   and				" +
                                @"	            ( ch7.clp_id = att_attendance_schedule.clp_id         )   and				" +
                                @"	            ( ch7.atd_status = att_attendance_schedule.atd_status )   and				" +
                                @"	            ( ch7.ats_id = shft7.ats_id                           )   and				" +
                                @"	            ( shft7.ATS_NONWORKING=0                              )   and				" +
                                @"	            ( (ch7.lt_id = '' or ch7.lt_id  is null   )           )   ) Avg_worked,				" +
			
                                @"	(     Select            Count(ch8.ass_id)				" +
                                @"	From        att_attendance_schedule ch8,ATT_SHIFT shft8				" +
                                @"	Where       ch8.emp_id = att_attendance_schedule.emp_id and				" +
                                @"	            ch8.clp_id = att_attendance_schedule.clp_id and				" +
                                @"	            ch8.atd_status = att_attendance_schedule.atd_status   and				" +
                                @"	            ch8.atd_worked_hours < 9.0 and				" +
                                @"                  ch8.ats_id = shft8.ats_id and				" +
                                @"	            (shft8.ATS_NONWORKING=0)				" +
                                @"	            and (ch8.lt_id = '' or ch8.lt_id  is null)) less_than_9,				" +
			
                                @"	(     Select            Count(ch9.ass_id)				" +
                                @"	From        att_attendance_schedule ch9,ATT_SHIFT shft9				" +
                                @"	Where       ch9.emp_id = att_attendance_schedule.emp_id and				" +
                                @"	            ch9.clp_id = att_attendance_schedule.clp_id and				" +
                                @"	            ch9.atd_status = att_attendance_schedule.atd_status   and				" +
                                @"	            ch9.atd_worked_hours between 9.0 and 10.30  and				" +
                                @"                  ch9.ats_id = shft9.ats_id and				" +
                                @"	            (shft9.ATS_NONWORKING=0) and (ch9.lt_id = '' or ch9.lt_id  is null)   ) between_9and1030,				" +
			
                                @"	(     Select            Count(ch10.ass_id)				" +
                                @"	From        att_attendance_schedule ch10,ATT_SHIFT shft10				" +
                                @"	Where       ch10.emp_id = att_attendance_schedule.emp_id and				" +
                                @"	            ch10.clp_id = att_attendance_schedule.clp_id and				" +
                                @"	            ch10.atd_status = att_attendance_schedule.atd_status  and				" +
                                @"	            ch10.atd_worked_hours > 10.30  and				" +
                                @"                  ch10.ats_id = shft10.ats_id and				" +
                                @"	            (shft10.ATS_NONWORKING=0) and (ch10.lt_id = '' or ch10.lt_id  is null)   ) More_Than1030				" +
			
                                @"	From                att_attendance_schedule, 				" +
                                @"                      att_shift,				" +
                                @"                      setup_employee,setup_employeeplacement,setup_department,setup_section      
                            Where   att_attendance_schedule.emp_id = setup_employee.emp_id            and 
                                                      att_attendance_schedule.ats_id = att_shift.ats_id              and
                                                      att_attendance_schedule.clp_id = " + prm + @"p0             and
                                                      att_attendance_schedule.atd_status = 1                                    and                                                   
                                                      att_shift.ATS_NONWORKING            =            0                             and
                                    att_attendance_schedule.emp_id =" + prm + @"p1
                            order by    setup_employee.emp_code ";
                        // Parameter order: p0 is the period and p1 the login employee.
                        parameters = new string[] { _clpId, loginEmployee };
                }

            }
            else if (oDB.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                // In all six statements of this method, days_worked counts every row on a working
                // shift, leave or not, while days_marked counts only rows without a leave type.
                // Twenty-two working-shift rows with 2 on leave give days_worked 22, total_absents
                // 2 and days_marked 20. late and the three buckets also skip rows with a leave
                // type. Total_Leaves ignores atd_status and the shift, and it counts only leave
                // types of the employee's own leave group, matched through LVG_ID. Three rows of
                // such a type plus 2 rows of a type flagged 1 give 3.
                if (isloginEmployeeIsGroupAdmin)
                {
                    // Oracle works out the average time of day by averaging the fraction after
                    // TRUNC and adding it to a fixed date. It returns the result as HH24:MI:SS
                    // text. Mod(...,1) keeps only the part that carries over into minutes.
                    SQLString = "" + @"select      distinct setup_employee.emp_id,setup_employee.emp_code,setup_employee.EMP_FIRSTNAME,'( ' || setup_employee.EMP_CODE || ' ) '|| ' '  || setup_employee.EMP_FIRSTNAME || ' ' ||setup_employee.EMP_LASTNAME FullEmpName,
                                        (att_attendance_schedule.emp_id),
                                (     Select            count(ch1.ass_id)
                                From        att_attendance_schedule ch1,ATT_SHIFT shft1
                                Where       ch1.emp_id = att_attendance_schedule.emp_id and
                                            ch1.clp_id = att_attendance_schedule.clp_id and
                                            ch1.atd_status = att_attendance_schedule.atd_status and                                                 
                                                ch1.ats_id = shft1.ats_id and
                                            (shft1.ATS_NONWORKING = 0)    ) days_worked,
                        
                                (     Select            count(ch2.ass_id)
                                From        att_attendance_schedule ch2,ATT_SHIFT shft2
                                Where       ( ch2.emp_id = att_attendance_schedule.emp_id         )   and
                                        ( ch2.clp_id = att_attendance_schedule.clp_id         )   and
                                        ( ch2.atd_status = att_attendance_schedule.atd_status )   and
                                        ((not ( ch2.lt_id is null))  or ch2.lt_id <> '')          And
                                        ( ch2.ats_id = shft2.ats_id                           )   and
                                        ( shft2.ATS_NONWORKING=0                              )   ) total_absents,

                                (   SELECT COUNT ( * ) FROM ATT_ATTENDANCE_SCHEDULE TLeaves, SETUP_LEAVETYPE,SETUP_EMPLOYEE
                                WHERE 	(   SETUP_EMPLOYEE.EMP_ID	=	TLeaves.EMP_ID	        )   And	
                                (   TLeaves.EMP_ID = att_attendance_schedule.emp_id     )   AND
                                (   SETUP_EMPLOYEE.LVG_ID =SETUP_LEAVETYPE.LVG_ID       )   AND	
                                (   TLeaves.lt_id	=	SETUP_LEAVETYPE.LT_ID	        )   AND
                                (   TLeaves.CLP_ID	=	att_attendance_schedule.CLP_ID	)   And
                                (   (SETUP_LEAVETYPE.LT_ATTENDANCE_LEAVE	<> 1 OR 
                                    SETUP_LEAVETYPE.LT_ATTENDANCE_LEAVE IS null )       )   ) Total_Leaves ,
                      
                                (     Select            count(ch3.ass_id)
                                From        att_attendance_schedule ch3,ATT_SHIFT shft3
                                Where       ( ch3.emp_id = att_attendance_schedule.emp_id             )   and
                                        ( ch3.clp_id = att_attendance_schedule.clp_id             )   and
                                        ( ch3.atd_status = att_attendance_schedule.atd_status     )   and
                                        ( ch3.ats_id = shft3.ats_id                               )   and
                                        ( (shft3.ATS_NONWORKING=0)                                )   And 
                                        ( (ch3.lt_id = '' or ch3.lt_id  is null)                  )   ) days_marked,
                                (     Select            count(ch4.ass_id)
                                From        att_attendance_schedule ch4,ATT_SHIFT shft4
                                Where       ( ch4.emp_id = att_attendance_schedule.emp_id             )   and
                                        ( ch4.clp_id = att_attendance_schedule.clp_id             )   and
                                        ( ch4.atd_status = att_attendance_schedule.atd_status     )   and
                                        ( ch4.atd_late_in = 1                                     )   and
                                        ( ch4.ats_id = shft4.ats_id                               )   and
                                        ( (shft4.ATS_NONWORKING=0) and (ch4.lt_id = '' or ch4.lt_id  is null)                               )   )   late,

                                (     Select      TO_CHAR(TO_DATE('2012-01-01','YYYY-MM-DD')+AVG(ch5.atd_actual_arrival_time - TRUNC(ch5.atd_actual_arrival_time)),'HH24:MI:SS')
                                From        att_attendance_schedule ch5,ATT_SHIFT shft5
                                Where       ( ch5.emp_id = att_attendance_schedule.emp_id             )   and
                                        ( ch5.clp_id = att_attendance_schedule.clp_id             )   and
                                        ( ch5.atd_status = att_attendance_schedule.atd_status     )   and
                                        ( ch5.ats_id = shft5.ats_id                               )   and
                                        ( shft5.ATS_NONWORKING=0                                  )   and
                                        ( (ch5.lt_id = '' or ch5.lt_id  is null   )               )   ) Avg_in,
                                (     Select      TO_CHAR(TO_DATE('2012-01-01','YYYY-MM-DD')+AVG(ch6.atd_actual_departure_time - TRUNC(ch6.atd_actual_departure_time)),'HH24:MI:SS')                                         
                                From        att_attendance_schedule ch6,ATT_SHIFT shft6
                                Where       ( ch6.emp_id = att_attendance_schedule.emp_id             )   and
                                        ( ch6.clp_id = att_attendance_schedule.clp_id             )   and
                                        ( ch6.atd_status = att_attendance_schedule.atd_status     )   and
                                        ( ch6.ats_id = shft6.ats_id                               )   and
                                        ( shft6.ATS_NONWORKING=0                                  )   and
                                        ( (ch6.lt_id = '' or ch6.lt_id  is null   )               )   ) Avg_out,

                                ( select    round(( (Sum(floor(ch7.ATD_WORKED_HOURS)) +  
                                          floor((Sum((100*(ch7.ATD_WORKED_HOURS - floor(ch7.ATD_WORKED_HOURS) )) )/60))  + 
                                          ((Mod(( (Sum((100*(ch7.ATD_WORKED_HOURS - floor(ch7.ATD_WORKED_HOURS) )) )) / 60),1) * 60) / 100)   ) )/ count(*),2) averagecalc
                                From        att_attendance_schedule ch7,ATT_SHIFT shft7
                                Where       ( ch7.emp_id = att_attendance_schedule.emp_id         )   and
                                        ( ch7.clp_id = att_attendance_schedule.clp_id         )   and
                                        ( ch7.atd_status = att_attendance_schedule.atd_status )   and
                                        ( ch7.ats_id = shft7.ats_id                           )   and
                                        ( shft7.ATS_NONWORKING=0                              )   and
                                        ( (ch7.lt_id = '' or ch7.lt_id  is null   )           )   ) Avg_worked,
            
                                (     Select            Count(ch8.ass_id)
                                From        att_attendance_schedule ch8,ATT_SHIFT shft8
                                Where       ch8.emp_id = att_attendance_schedule.emp_id and
                                            ch8.clp_id = att_attendance_schedule.clp_id and
                                            ch8.atd_status = att_attendance_schedule.atd_status   and
                                            ch8.atd_worked_hours < 9.0 and
                                                ch8.ats_id = shft8.ats_id and
                                            (shft8.ATS_NONWORKING=0)
                                            and (ch8.lt_id = '' or ch8.lt_id  is null)) less_than_9,
            
                                (     Select            Count(ch9.ass_id)
                                From        att_attendance_schedule ch9,ATT_SHIFT shft9
                                Where       ch9.emp_id = att_attendance_schedule.emp_id and
                                            ch9.clp_id = att_attendance_schedule.clp_id and
                                            ch9.atd_status = att_attendance_schedule.atd_status   and
                                            ch9.atd_worked_hours between 9.0 and 10.30  and
                                                ch9.ats_id = shft9.ats_id and
                                            (shft9.ATS_NONWORKING=0) and (ch9.lt_id = '' or ch9.lt_id  is null)   ) between_9and1030,
                                    
                                (     Select            Count(ch10.ass_id)
                                From        att_attendance_schedule ch10,ATT_SHIFT shft10
                                Where       ch10.emp_id = att_attendance_schedule.emp_id and
                                            ch10.clp_id = att_attendance_schedule.clp_id and
                                            ch10.atd_status = att_attendance_schedule.atd_status  and
                                            ch10.atd_worked_hours > 10.30  and
                                                ch10.ats_id = shft10.ats_id and
                                            (shft10.ATS_NONWORKING=0) and (ch10.lt_id = '' or ch10.lt_id  is null)   ) More_Than1030
                                    
                                From                att_attendance_schedule, 
                                                    att_shift,
                                                    setup_employee,setup_employeeplacement,setup_department,setup_section                       
                                Where               att_attendance_schedule.emp_id = setup_employee.emp_id             and
                                                    att_attendance_schedule.emp_id = setup_employeeplacement.emp_id    and  
                                                    setup_employeeplacement.pl_department=setup_department.dpt_id      and 
                                                    setup_employeeplacement.pl_division=setup_section.sec_id           and 
                                                    att_attendance_schedule.ats_id = att_shift.ats_id                  and
                                                    att_attendance_schedule.clp_id = " + prm + @"p0                   and
                                                    att_attendance_schedule.atd_status = 1                             and                                                   
                                                    att_shift.ATS_NONWORKING   =         0                             and
                                                    setup_department.dpt_id=" + prm + @"p1                              and 
                                                    setup_section.sec_id=" + prm + @"p2                                 and
                                                    setup_employeeplacement.PL_PERIOD = 
                                                    (SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC WHERE empPLAC.EMP_ID=setup_employeeplacement.EMP_ID)
                                                    AND (setup_employee.EMP_DATELEAVE IS NULL OR setup_employee.EMP_DATELEAVE='' OR setup_employee.EMP_DATELEAVE = " + GlobalVariableClass.DefaultNullDate + @")
                                  order by    setup_employee.emp_code ";
                    // Parameter order: p0 is the period, p1 the department and p2 the section.
                    parameters = new string[] { _clpId, _dptId, _secId };
                }
                else if (!string.IsNullOrEmpty(st.ToString()))
                {
                        // Take a head H whose reports A, through JBT_ID_ADMIN, and B, through
                        // JBT_ID_FUNC, have their latest placement in department D and section S.
                        // Then p3 and p4 match A and B, and p5 matches H's own rows if H is placed
                        // there too. A report placed in another section is left out even though
                        // the team lookup found them. The name here comes from CancatenateString,
                        // whereas the admin statement above joins the parts with ||, which in
                        // Oracle treats a null part as empty.
                        SQLString = "" + @"select      distinct setup_employee.emp_id,setup_employee.emp_code,setup_employee.EMP_FIRSTNAME," + GlobalVariableClass.CancatenateString("setup_employee.EMP_CODE", "setup_employee.EMP_FIRSTNAME", "setup_employee.EMP_LASTNAME") + @" FullEmpName,
                                          (att_attendance_schedule.emp_id),
                        (     Select            count(ch1.ass_id) 
                              From        att_attendance_schedule ch1,ATT_SHIFT shft1
                              Where       ch1.emp_id = att_attendance_schedule.emp_id and
                                                ch1.clp_id = att_attendance_schedule.clp_id and
                                                ch1.atd_status = att_attendance_schedule.atd_status and                                                 
                                                 ch1.ats_id = shft1.ats_id and
                                                (shft1.ATS_NONWORKING = 0)    ) days_worked,
                                                
                        (     Select            count(ch2.ass_id) 
                              From        att_attendance_schedule ch2,ATT_SHIFT shft2
                              Where       ( ch2.emp_id = att_attendance_schedule.emp_id         )   and
                                          ( ch2.clp_id = att_attendance_schedule.clp_id         )   and
                                          ( ch2.atd_status = att_attendance_schedule.atd_status )   and
                                          ((not ( ch2.lt_id is null))  or ch2.lt_id <> '')          And
                                          ( ch2.ats_id = shft2.ats_id                           )   and
                                          ( shft2.ATS_NONWORKING=0                              )   ) total_absents,

                         (   SELECT COUNT ( * ) FROM ATT_ATTENDANCE_SCHEDULE TLeaves, SETUP_LEAVETYPE,SETUP_EMPLOYEE
                            WHERE 	(   SETUP_EMPLOYEE.EMP_ID	=	TLeaves.EMP_ID	        )   And	
		                            (   TLeaves.EMP_ID = att_attendance_schedule.emp_id     )   AND
		                            (   SETUP_EMPLOYEE.LVG_ID =SETUP_LEAVETYPE.LVG_ID       )   AND	
		                            (   TLeaves.lt_id	=	SETUP_LEAVETYPE.LT_ID	        )   AND
                                    (   TLeaves.CLP_ID	=	att_attendance_schedule.CLP_ID	)   And
                                    (   (SETUP_LEAVETYPE.LT_ATTENDANCE_LEAVE	<> 1 OR 
                                        SETUP_LEAVETYPE.LT_ATTENDANCE_LEAVE IS null )       )   ) Total_Leaves ,
                                              
                        (     Select            count(ch3.ass_id) 
                              From        att_attendance_schedule ch3,ATT_SHIFT shft3
                              Where       ( ch3.emp_id = att_attendance_schedule.emp_id             )   and
                                          ( ch3.clp_id = att_attendance_schedule.clp_id             )   and
                                          ( ch3.atd_status = att_attendance_schedule.atd_status     )   and
                                          ( ch3.ats_id = shft3.ats_id                               )   and
                                          ( (shft3.ATS_NONWORKING=0 )                                )   And 
                                          ( (ch3.lt_id = '' or ch3.lt_id  is null)                  )   ) days_marked,
                        (     Select            count(ch4.ass_id) 
                              From        att_attendance_schedule ch4,ATT_SHIFT shft4
                              Where       ( ch4.emp_id = att_attendance_schedule.emp_id             )   and
                                          ( ch4.clp_id = att_attendance_schedule.clp_id             )   and
                                          ( ch4.atd_status = att_attendance_schedule.atd_status     )   and
                                          ( ch4.atd_late_in = 1                                     )   and
                                          ( ch4.ats_id = shft4.ats_id                               )   and
                                          ( (shft4.ATS_NONWORKING=0) and (ch4.lt_id = '' or ch4.lt_id  is null)                               )   )   late,

                        (     Select      TO_CHAR(TO_DATE('2012-01-01','YYYY-MM-DD')+AVG(ch5.atd_actual_arrival_time - TRUNC(ch5.atd_actual_arrival_time)),'HH24:MI:SS')
                              From        att_attendance_schedule ch5,ATT_SHIFT shft5
                              Where       ( ch5.emp_id = att_attendance_schedule.emp_id             )   and
                                          ( ch5.clp_id = att_attendance_schedule.clp_id             )   and
                                          ( ch5.atd_status = att_attendance_schedule.atd_status     )   and
                                          ( ch5.ats_id = shft5.ats_id                               )   and
                                          ( shft5.ATS_NONWORKING=0                                  )   and
                                          ( (ch5.lt_id = '' or ch5.lt_id  is null   )               )   ) Avg_in,
                        (     Select      TO_CHAR(TO_DATE('2012-01-01','YYYY-MM-DD')+AVG(ch6.atd_actual_departure_time - TRUNC(ch6.atd_actual_departure_time)),'HH24:MI:SS')                                         
                              From        att_attendance_schedule ch6,ATT_SHIFT shft6
                              Where       ( ch6.emp_id = att_attendance_schedule.emp_id             )   and
                                          ( ch6.clp_id = att_attendance_schedule.clp_id             )   and
                                          ( ch6.atd_status = att_attendance_schedule.atd_status     )   and
                                          ( ch6.ats_id = shft6.ats_id                               )   and
                                          ( shft6.ATS_NONWORKING=0                                  )   and
                                          ( (ch6.lt_id = '' or ch6.lt_id  is null   )               )   ) Avg_out,

                        (     Select      round(( (Sum(floor(ch7.ATD_WORKED_HOURS)) +  
                                          floor((Sum((100*(ch7.ATD_WORKED_HOURS - floor(ch7.ATD_WORKED_HOURS) )) )/60))  + 
                                          ((Mod(( (Sum((100*(ch7.ATD_WORKED_HOURS - floor(ch7.ATD_WORKED_HOURS) )) )) / 60),1) * 60) / 100)   ) )/ count(*),2) averagecalc
                              From        att_attendance_schedule ch7,ATT_SHIFT shft7
                              Where       ( ch7.emp_id = att_attendance_schedule.emp_id         )   and
                                          ( ch7.clp_id = att_attendance_schedule.clp_id         )   and
                                          ( ch7.atd_status = att_attendance_schedule.atd_status )   and
                                          ( ch7.ats_id = shft7.ats_id                           )   and
                                          ( shft7.ATS_NONWORKING=0                              )   and
                                          ( (ch7.lt_id = '' or ch7.lt_id  is null   )           )   ) Avg_worked,

                        (     Select            Count(ch8.ass_id)
                              From        att_attendance_schedule ch8,ATT_SHIFT shft8
                              Where       ch8.emp_id = att_attendance_schedule.emp_id and
                                                ch8.clp_id = att_attendance_schedule.clp_id and
                                                ch8.atd_status = att_attendance_schedule.atd_status   and
                                                ch8.atd_worked_hours < 9.0 and
                                                   ch8.ats_id = shft8.ats_id and
                                                (shft8.ATS_NONWORKING=0)   and (ch8.lt_id = '' or ch8.lt_id  is null) ) less_than_9,

                        (     Select            Count(ch9.ass_id)
                              From        att_attendance_schedule ch9,ATT_SHIFT shft9
                              Where       ch9.emp_id = att_attendance_schedule.emp_id and
                                                ch9.clp_id = att_attendance_schedule.clp_id and
                                                ch9.atd_status = att_attendance_schedule.atd_status   and
                                                ch9.atd_worked_hours between 9.0 and 10.30  and
                                                   ch9.ats_id = shft9.ats_id and
                                                (shft9.ATS_NONWORKING=0)  and (ch9.lt_id = '' or ch9.lt_id  is null)  ) between_9and1030,

                        (     Select Count(ch10.ass_id)
                              From   att_attendance_schedule ch10,ATT_SHIFT shft10
                              Where  ch10.emp_id = att_attendance_schedule.emp_id and
                                    ch10.clp_id = att_attendance_schedule.clp_id and
                                    ch10.atd_status = att_attendance_schedule.atd_status  and
                                    ch10.atd_worked_hours > 10.30  and
                                        ch10.ats_id = shft10.ats_id and
                                    (shft10.ATS_NONWORKING=0)  and (ch10.lt_id = '' or ch10.lt_id  is null)  ) More_Than1030
                            From    att_attendance_schedule,att_shift,setup_employee,setup_employeeplacement,setup_department,setup_section  
                            Where   att_attendance_schedule.emp_id = setup_employee.emp_id     and 
                            att_attendance_schedule.emp_id = setup_employeeplacement.emp_id    and 
                            att_attendance_schedule.ats_id = att_shift.ats_id                  and
                            setup_employeeplacement.pl_department=setup_department.dpt_id      and 
                            setup_employeeplacement.pl_division=setup_section.sec_id           and
                            att_attendance_schedule.clp_id          =" + prm + @"p0         and
                            att_attendance_schedule.atd_status      = 1                        and                                                   
                            att_shift.ATS_NONWORKING                = 0                        and
                            setup_employeeplacement.pl_department=" + prm + @"p1  and 
                            setup_employeeplacement.pl_division=" + prm + @"p2    and
                            (setup_employeeplacement.JBT_ID_ADMIN= " + prm + "p3 or setup_employeeplacement.JBT_ID_FUNC= " + prm + "p4 or att_attendance_schedule.emp_id=" + prm + @"p5) AND
                            setup_employeeplacement.PL_PERIOD = 
                            (SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC WHERE empPLAC.EMP_ID=setup_employeeplacement.EMP_ID)
                            AND (setup_employee.EMP_DATELEAVE IS NULL OR setup_employee.EMP_DATELEAVE='' OR setup_employee.EMP_DATELEAVE = " + GlobalVariableClass.DefaultNullDate + @")
                            order by setup_employee.emp_code ";
                        // The login employee is bound to p3, p4 and p5.
                        parameters = new string[] { _clpId, _dptId, _secId, loginEmployee, loginEmployee, loginEmployee };
                }
                else
                {
                    // Oracle stores an empty string as NULL. In every Oracle statement here, a
                    // test such as lt_id = '' is therefore never true, and the is null test does
                    // the work. lt_id <> '' is never true either, which leaves total_absents to
                    // NOT (lt_id IS NULL), and EMP_DATELEAVE='' never matches. Unlike the SQL
                    // Server self-only statement, this FROM list names only the schedule, shift
                    // and employee tables, and each of them is joined.
                    SQLString = "" + @"select      distinct setup_employee.emp_id,setup_employee.emp_code,setup_employee.EMP_FIRSTNAME," + GlobalVariableClass.CancatenateString("setup_employee.EMP_CODE", "setup_employee.EMP_FIRSTNAME", "setup_employee.EMP_LASTNAME") + @" FullEmpName,
                                          (att_attendance_schedule.emp_id),
                        (     Select            count(ch1.ass_id) 
                              From        att_attendance_schedule ch1,ATT_SHIFT shft1
                              Where       ch1.emp_id = att_attendance_schedule.emp_id and
                                                ch1.clp_id = att_attendance_schedule.clp_id and
                                                ch1.atd_status = att_attendance_schedule.atd_status and                                                 
                                                 ch1.ats_id = shft1.ats_id and
                                                (shft1.ATS_NONWORKING = 0)    ) days_worked,
                                                
                        (     Select            count(ch2.ass_id) 
                              From        att_attendance_schedule ch2,ATT_SHIFT shft2
                              Where       ( ch2.emp_id = att_attendance_schedule.emp_id         )   and
                                          ( ch2.clp_id = att_attendance_schedule.clp_id         )   and
                                          ( ch2.atd_status = att_attendance_schedule.atd_status )   and
                                          ((not ( ch2.lt_id is null))  or ch2.lt_id <> '')          And
                                          ( ch2.ats_id = shft2.ats_id                           )   and
                                          ( shft2.ATS_NONWORKING=0                              )   ) total_absents,

                         (   SELECT COUNT ( * ) FROM ATT_ATTENDANCE_SCHEDULE TLeaves, SETUP_LEAVETYPE,SETUP_EMPLOYEE
                            WHERE 	(   SETUP_EMPLOYEE.EMP_ID	=	TLeaves.EMP_ID	        )   And	
		                            (   TLeaves.EMP_ID = att_attendance_schedule.emp_id     )   AND
		                            (   SETUP_EMPLOYEE.LVG_ID =SETUP_LEAVETYPE.LVG_ID       )   AND	
		                            (   TLeaves.lt_id	=	SETUP_LEAVETYPE.LT_ID	        )   AND
                                    (   TLeaves.CLP_ID	=	att_attendance_schedule.CLP_ID	)   And
                                    (   (SETUP_LEAVETYPE.LT_ATTENDANCE_LEAVE	<> 1 OR 
                                        SETUP_LEAVETYPE.LT_ATTENDANCE_LEAVE IS null )       )   ) Total_Leaves ,
                                              
                        (     Select            count(ch3.ass_id) 
                              From        att_attendance_schedule ch3,ATT_SHIFT shft3
                              Where       ( ch3.emp_id = att_attendance_schedule.emp_id             )   and
                                          ( ch3.clp_id = att_attendance_schedule.clp_id             )   and
                                          ( ch3.atd_status = att_attendance_schedule.atd_status     )   and
                                          ( ch3.ats_id = shft3.ats_id                               )   and
                                          ( (shft3.ATS_NONWORKING=0)                                )   And 
                                          ( (ch3.lt_id = '' or ch3.lt_id  is null)                  )   ) days_marked,
                        (     Select            count(ch4.ass_id) 
                              From        att_attendance_schedule ch4,ATT_SHIFT shft4
                              Where       ( ch4.emp_id = att_attendance_schedule.emp_id             )   and
                                          ( ch4.clp_id = att_attendance_schedule.clp_id             )   and
                                          ( ch4.atd_status = att_attendance_schedule.atd_status     )   and
                                          ( ch4.atd_late_in = 1                                     )   and
                                          ( ch4.ats_id = shft4.ats_id                               )   and
                                          ( (shft4.ATS_NONWORKING=0) and (ch4.lt_id = '' or ch4.lt_id  is null)                               )   )   late,

                        (     Select      TO_CHAR(TO_DATE('2012-01-01','YYYY-MM-DD')+AVG(ch5.atd_actual_arrival_time - TRUNC(ch5.atd_actual_arrival_time)),'HH24:MI:SS')
                              From        att_attendance_schedule ch5,ATT_SHIFT shft5
                              Where       ( ch5.emp_id = att_attendance_schedule.emp_id             )   and
                                          ( ch5.clp_id = att_attendance_schedule.clp_id             )   and
                                          ( ch5.atd_status = att_attendance_schedule.atd_status     )   and
                                          ( ch5.ats_id = shft5.ats_id                               )   and
                                          ( shft5.ATS_NONWORKING=0                                  )   and
                                          ( (ch5.lt_id = '' or ch5.lt_id  is null   )               )   ) Avg_in,
                        (     Select      TO_CHAR(TO_DATE('2012-01-01','YYYY-MM-DD')+AVG(ch6.atd_actual_departure_time - TRUNC(ch6.atd_actual_departure_time)),'HH24:MI:SS')                                         
                              From        att_attendance_schedule ch6,ATT_SHIFT shft6
                              Where       ( ch6.emp_id = att_attendance_schedule.emp_id             )   and
                                          ( ch6.clp_id = att_attendance_schedule.clp_id             )   and
                                          ( ch6.atd_status = att_attendance_schedule.atd_status     )   and
                                          ( ch6.ats_id = shft6.ats_id                               )   and
                                          ( shft6.ATS_NONWORKING=0                                  )   and
                                          ( (ch6.lt_id = '' or ch6.lt_id  is null   )               )   ) Avg_out,

                        (     Select       round(( (Sum(floor(ch7.ATD_WORKED_HOURS)) +  
                                          floor((Sum((100*(ch7.ATD_WORKED_HOURS - floor(ch7.ATD_WORKED_HOURS) )) )/60))  + 
                                          ((Mod(( (Sum((100*(ch7.ATD_WORKED_HOURS - floor(ch7.ATD_WORKED_HOURS) )) )) / 60),1) * 60) / 100)   ) )/ count(*),2) averagecalc
                              From        att_attendance_schedule ch7,ATT_SHIFT shft7
                              Where       ( ch7.emp_id = att_attendance_schedule.emp_id         )   and
                                          ( ch7.clp_id = att_attendance_schedule.clp_id         )   and
                                          ( ch7.atd_status = att_attendance_schedule.atd_status )   and
                                          ( ch7.ats_id = shft7.ats_id                           )   and
                                          ( shft7.ATS_NONWORKING=0                              )   and
                                          ( (ch7.lt_id = '' or ch7.lt_id  is null   )           )   ) Avg_worked,

                        (     Select            Count(ch8.ass_id)
                              From        att_attendance_schedule ch8,ATT_SHIFT shft8
                              Where       ch8.emp_id = att_attendance_schedule.emp_id and
                                                ch8.clp_id = att_attendance_schedule.clp_id and
                                                ch8.atd_status = att_attendance_schedule.atd_status   and
                                                ch8.atd_worked_hours < 9.0 and
                                                   ch8.ats_id = shft8.ats_id and
                                                (shft8.ATS_NONWORKING=0) and (ch8.lt_id = '' or ch8.lt_id  is null)   ) less_than_9,

                        (     Select            Count(ch9.ass_id)
                              From        att_attendance_schedule ch9,ATT_SHIFT shft9
                              Where       ch9.emp_id = att_attendance_schedule.emp_id and
                                                ch9.clp_id = att_attendance_schedule.clp_id and
                                                ch9.atd_status = att_attendance_schedule.atd_status   and
                                                ch9.atd_worked_hours between 9.0 and 10.30  and
                                                   ch9.ats_id = shft9.ats_id and
                                                (shft9.ATS_NONWORKING=0) and (ch9.lt_id = '' or ch9.lt_id  is null)   ) between_9and1030,

                        (     Select            Count(ch10.ass_id)
                              From        att_attendance_schedule ch10,ATT_SHIFT shft10
                              Where       ch10.emp_id = att_attendance_schedule.emp_id and
                                                ch10.clp_id = att_attendance_schedule.clp_id and
                                                ch10.atd_status = att_attendance_schedule.atd_status  and
                                                ch10.atd_worked_hours > 10.30  and
                                                  ch10.ats_id = shft10.ats_id and
                                                (shft10.ATS_NONWORKING=0)  and (ch10.lt_id = '' or ch10.lt_id  is null)  ) More_Than1030

                            From    att_attendance_schedule, 
                                                      att_shift,
                                                      setup_employee                        
                            Where   att_attendance_schedule.emp_id = setup_employee.emp_id            and 
                                                      att_attendance_schedule.ats_id = att_shift.ats_id              and
                                                      att_attendance_schedule.clp_id = " + prm + @"p0             and
                                                      att_attendance_schedule.atd_status = 1                                    and                                                   
                                                      att_shift.ATS_NONWORKING            =            0                             and
                                    att_attendance_schedule.emp_id =" + prm + @"p1
                            order by    setup_employee.emp_code ";
                    // p0 is the period and p1 the login employee, the same pair the SQL Server
                    // self-only statement binds. That statement's three unjoined tables repeat
                    // each schedule row once per combination of their rows. DISTINCT folds the
                    // copies, but if any of the three tables is empty, the product is empty and no
                    // row comes back.
                    parameters = new string[] { _clpId, loginEmployee };
                }

            }
            // parameters must match the p-numbers used in whichever query was chosen.
            DataSet dts = ExecuteQuery(oDB, SQLString, parameters);
            // parameters now holds three, six or two values. It holds none when neither provider
            // matched, and in that case SQLString is also still empty.
            Envelope envelope = new Envelope();
            envelope.SetMaster(dts);
            return envelope;
        }

        #endregion

        #region fetching attendance summary LoginUser

        /// <summary>
        /// Returns the per-period summary for _empId. The period id is an int and is written into
        /// the query as a literal.
        /// </summary>
        public IEnvelope SelectAttendanceSummary(string _empId, int _clpid)
        {
            // Each of the four statements writes its period numbers into the text as integer
            // literals and binds only the employee.
            string SQLString = string.Empty;
            // prevclp and selCLPID stay 0 unless _clpid is above 6. The statements for 6 and below
            // never read them.
            int prevclp = 0;
            int selCLPID = 0;

            // Its factory picks both the dialect and the placeholder sign.
            Database oDB = DatabaseFactory.CreateDatabase();
            string prm = ParameterPrefix(oDB);

            // The two dialects differ only in how Avg_worked carries minutes into hours. The
            // period range, grouping, filters and ordering are written the same way in both.
            if (oDB.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                // For period ids up to 6, every period up to and including _clpid is returned. For
                // example, 4 gives periods 1 to 4.
                if (_clpid <= 6)
                {
                    // Filled in with 4, the range test reads clp_id <= 4. A zero or negative
                    // _clpid also lands here, giving a bound below every positive period id.
                    // Grouping by ass_id makes each schedule row its own group. Every selected
                    // value depends only on employee, period and status, so DISTINCT folds the
                    // rows of one period into one. A period with no SETUP_CALENDER_PERIOD row
                    // drops out through the join, and the rows come back in clp_id order.
                    SQLString = @"
select      distinct (att_attendance_schedule.emp_id),					
                        att_attendance_schedule.clp_id,     					
                                                 					
            (     Select      count(ch4.ass_id) 					
                  From        att_attendance_schedule ch4,ATT_SHIFT shft4					
                  Where       ch4.emp_id = att_attendance_schedule.emp_id                          and 					
                              ch4.clp_id = att_attendance_schedule.clp_id                          and					
                              ch4.atd_status = att_attendance_schedule.atd_status                  and					
                              ch4.atd_late_in = 1                                                  and					
                              ch4.ats_id = shft4.ats_id                                            and					
                              shft4.ATS_NONWORKING = 0                                             and 					
                              (ch4.lt_id = '' or ch4.lt_id  is null)                                ) late,					
                                    					
            					
            (     Select      round(( (Sum(floor(ch7.ATD_WORKED_HOURS)) +  					
                              floor((Sum((100*(ch7.ATD_WORKED_HOURS - floor(ch7.ATD_WORKED_HOURS) )) )/60))  + 					
                              ((( (Sum((100*(ch7.ATD_WORKED_HOURS - floor(ch7.ATD_WORKED_HOURS) )) )) / 60) * 60) / 100)   ) )/ count(*),2) averagecalc					
                  From        att_attendance_schedule ch7,ATT_SHIFT shft7					
                  Where       ch7.emp_id = att_attendance_schedule.emp_id                           and 					
                              ch7.clp_id = att_attendance_schedule.clp_id                           and					
                              ch7.atd_status = att_attendance_schedule.atd_status                   and					
                              ch7.ats_id = shft7.ats_id                                             and					
                              shft7.ATS_NONWORKING  =  0                                            and					
                              (ch7.lt_id = '' or ch7.lt_id  is null   )                              ) Avg_worked,					
            					
            					
            (     Select            Count(ch8.ass_id)					
                  From        att_attendance_schedule ch8,ATT_SHIFT shft8					
                  Where       ch8.emp_id = att_attendance_schedule.emp_id                           and 					
                              ch8.clp_id = att_attendance_schedule.clp_id                           and					
                              ch8.atd_status = att_attendance_schedule.atd_status                   and					
                              ch8.atd_worked_hours < 9.0                                            and					
                              ch8.ats_id = shft8.ats_id                                             and					
                              shft8.ATS_NONWORKING = 0                                              and 					
                              (ch8.lt_id = '' or ch8.lt_id  is null)                                  ) less_than_9,					
            					
            (     Select            Count(ch9.ass_id)					
                  From        att_attendance_schedule ch9,ATT_SHIFT shft9					
                  Where       ch9.emp_id = att_attendance_schedule.emp_id                           and 					
                                    ch9.clp_id = att_attendance_schedule.clp_id                     and					
                                    ch9.atd_status = att_attendance_schedule.atd_status             and					
                                    ch9.atd_worked_hours between 9.0 and 10.30                      and 					
                                    ch9.ats_id = shft9.ats_id                                       and					
                                    shft9.ATS_NONWORKING=0                                          and 					
                                    (ch9.lt_id = '' or ch9.lt_id  is null)                           ) between_9and1030,					
                                    					
                                    					
            (     Select            Count(ch10.ass_id)					
                  From              att_attendance_schedule ch10,ATT_SHIFT shft10					
                  Where             ch10.emp_id = att_attendance_schedule.emp_id                    and 					
                                    ch10.clp_id = att_attendance_schedule.clp_id                    and					
                                    ch10.atd_status = att_attendance_schedule.atd_status            and					
                                    ch10.atd_worked_hours > 10.30                                   and					
                                    ch10.ats_id = shft10.ats_id                                     and					
                                    shft10.ATS_NONWORKING=0                                         and 					
                                    (ch10.lt_id = '' or ch10.lt_id  is null)                         ) more_than1030,					
                                    					
            SETUP_CALENDER_PERIOD.clp_description                  					
                                    					
            From  att_attendance_schedule,setup_calender_period,att_shift
            Where                   SETUP_CALENDER_PERIOD.CLP_ID= att_attendance_schedule.clp_id    and
                                    att_attendance_schedule.ats_id = att_shift.ats_id               and
                                    att_attendance_schedule.atd_status           = 1                and                                                   
                                    att_shift.ATS_NONWORKING                     = 0                and          
                                    att_attendance_schedule.clp_id              <= " + _clpid + @"  and                       
                                    att_attendance_schedule.emp_id               = " + prm + @"p0                                  
            Group by ass_id, emp_id, att_attendance_schedule.clp_id, atd_status,SETUP_CALENDER_PERIOD.clp_description order by att_attendance_schedule.clp_id ";
                }
                else
                {
                    // selCLPID copies _clpid, so the BETWEEN reads the lower bound and then the
                    // upper bound.
                    selCLPID = _clpid;
                    // Above 6, the range is the selected period and the five before it, inclusive.
                    // For example, 10 gives periods 5 to 10.
                    prevclp = _clpid - 5;
                    // Apart from the range test, this text matches the branch above word for word.
                    // The two Oracle statements repeat it with the Mod form, so a change to any
                    // metric has to be made in all four.
                    SQLString = @"
               select      distinct (att_attendance_schedule.emp_id),					
                        att_attendance_schedule.clp_id,     					
                                                 					
            (     Select      count(ch4.ass_id) 					
                  From        att_attendance_schedule ch4,ATT_SHIFT shft4					
                  Where       ch4.emp_id = att_attendance_schedule.emp_id                          and 					
                              ch4.clp_id = att_attendance_schedule.clp_id                          and					
                              ch4.atd_status = att_attendance_schedule.atd_status                  and					
                              ch4.atd_late_in = 1                                                  and					
                              ch4.ats_id = shft4.ats_id                                            and					
                              shft4.ATS_NONWORKING = 0                                             and 					
                              (ch4.lt_id = '' or ch4.lt_id  is null)                                ) late,					
                                    					
            					
            (     Select      round(( (Sum(floor(ch7.ATD_WORKED_HOURS)) +  					
                              floor((Sum((100*(ch7.ATD_WORKED_HOURS - floor(ch7.ATD_WORKED_HOURS) )) )/60))  + 					
                              ((( (Sum((100*(ch7.ATD_WORKED_HOURS - floor(ch7.ATD_WORKED_HOURS) )) )) / 60) * 60) / 100)   ) )/ count(*),2) averagecalc					
                  From        att_attendance_schedule ch7,ATT_SHIFT shft7					
                  Where       ch7.emp_id = att_attendance_schedule.emp_id                           and 					
                              ch7.clp_id = att_attendance_schedule.clp_id                           and					
                              ch7.atd_status = att_attendance_schedule.atd_status                   and					
                              ch7.ats_id = shft7.ats_id                                             and					
                              shft7.ATS_NONWORKING  =  0                                            and					
                              (ch7.lt_id = '' or ch7.lt_id  is null   )                              ) Avg_worked,					
            					
            					
            (     Select            Count(ch8.ass_id)					
                  From        att_attendance_schedule ch8,ATT_SHIFT shft8					
                  Where       ch8.emp_id = att_attendance_schedule.emp_id                           and 					
                              ch8.clp_id = att_attendance_schedule.clp_id                           and					
                              ch8.atd_status = att_attendance_schedule.atd_status                   and					
                              ch8.atd_worked_hours < 9.0                                            and					
                              ch8.ats_id = shft8.ats_id                                             and					
                              shft8.ATS_NONWORKING = 0                                              and 					
                              (ch8.lt_id = '' or ch8.lt_id  is null)                                  ) less_than_9,					
            					
            (     Select            Count(ch9.ass_id)					
                  From        att_attendance_schedule ch9,ATT_SHIFT shft9					
                  Where       ch9.emp_id = att_attendance_schedule.emp_id                           and 					
                                    ch9.clp_id = att_attendance_schedule.clp_id                     and					
                                    ch9.atd_status = att_attendance_schedule.atd_status             and					
                                    ch9.atd_worked_hours between 9.0 and 10.30                      and 					
                                    ch9.ats_id = shft9.ats_id                                       and					
                                    shft9.ATS_NONWORKING=0                                          and 					
                                    (ch9.lt_id = '' or ch9.lt_id  is null)                           ) between_9and1030,					
                                    					
                                    					
            (     Select            Count(ch10.ass_id)					
                  From              att_attendance_schedule ch10,ATT_SHIFT shft10					
                  Where             ch10.emp_id = att_attendance_schedule.emp_id                    and 					
                                    ch10.clp_id = att_attendance_schedule.clp_id                    and					
                                    ch10.atd_status = att_attendance_schedule.atd_status            and					
                                    ch10.atd_worked_hours > 10.30                                   and					
                                    ch10.ats_id = shft10.ats_id                                     and					
                                    shft10.ATS_NONWORKING=0                                         and 					
                                    (ch10.lt_id = '' or ch10.lt_id  is null)                         ) more_than1030,					
                                    					
            SETUP_CALENDER_PERIOD.clp_description                  					
                                    					
            From  att_attendance_schedule,setup_calender_period,att_shift                
            Where                   SETUP_CALENDER_PERIOD.CLP_ID= att_attendance_schedule.clp_id    and
                                    att_attendance_schedule.ats_id = att_shift.ats_id               and
                                    att_attendance_schedule.atd_status           = 1                and                                                   
                                    att_shift.ATS_NONWORKING                     = 0                and          
                                    att_attendance_schedule.clp_id   between " + prevclp + @"  and    " + selCLPID + @"  and                       
                                    att_attendance_schedule.emp_id               = " + prm + @"p0                                  
            Group by ass_id, emp_id, att_attendance_schedule.clp_id, atd_status,SETUP_CALENDER_PERIOD.clp_description order by att_attendance_schedule.clp_id";
                }

            }
            else if (oDB.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                // Oracle splits at 6 in the same way, so the same _clpid selects the same set of
                // periods on both providers.
                if (_clpid <= 6)
                {
                    // Avg_worked reads ATD_WORKED_HOURS as hours.minutes. For 8.50 and 8.20, whole
                    // hours sum to 16 and minute parts to 50 + 20 = 70. floor(70/60) adds 1 hour,
                    // and Mod(70/60,1)*60/100 turns the 10 left-over minutes into 0.10, giving
                    // 17.10. That total is divided by count(*) as a plain number, 17.10 / 2 =
                    // 8.55, and rounded to two places. count(*) counts every matching row,
                    // including one with null hours, while the sums skip nulls.
                    SQLString = @"select      distinct (att_attendance_schedule.emp_id),
                        att_attendance_schedule.clp_id,     
                                                 
            (     Select      count(ch4.ass_id) 
                  From        att_attendance_schedule ch4,ATT_SHIFT shft4
                  Where       ch4.emp_id = att_attendance_schedule.emp_id                          and 
                              ch4.clp_id = att_attendance_schedule.clp_id                          and
                              ch4.atd_status = att_attendance_schedule.atd_status                  and
                              ch4.atd_late_in = 1                                                  and
                              ch4.ats_id = shft4.ats_id                                            and
                              shft4.ATS_NONWORKING = 0                                             and 
                              (ch4.lt_id = '' or ch4.lt_id  is null)                                ) late,
                                    
            
            (     Select      round(( (Sum(floor(ch7.ATD_WORKED_HOURS)) +  
                              floor((Sum((100*(ch7.ATD_WORKED_HOURS - floor(ch7.ATD_WORKED_HOURS) )) )/60))  + 
                              ((Mod(( (Sum((100*(ch7.ATD_WORKED_HOURS - floor(ch7.ATD_WORKED_HOURS) )) )) / 60),1) * 60) / 100)   ) )/ count(*),2) averagecalc
                  From        att_attendance_schedule ch7,ATT_SHIFT shft7
                  Where       ch7.emp_id = att_attendance_schedule.emp_id                           and 
                              ch7.clp_id = att_attendance_schedule.clp_id                           and
                              ch7.atd_status = att_attendance_schedule.atd_status                   and
                              ch7.ats_id = shft7.ats_id                                             and
                              shft7.ATS_NONWORKING  =  0                                            and
                              (ch7.lt_id = '' or ch7.lt_id  is null   )                              ) Avg_worked,
            
            
            (     Select            Count(ch8.ass_id)
                  From        att_attendance_schedule ch8,ATT_SHIFT shft8
                  Where       ch8.emp_id = att_attendance_schedule.emp_id                           and 
                              ch8.clp_id = att_attendance_schedule.clp_id                           and
                              ch8.atd_status = att_attendance_schedule.atd_status                   and
                              ch8.atd_worked_hours < 9.0                                            and
                              ch8.ats_id = shft8.ats_id                                             and
                              shft8.ATS_NONWORKING = 0                                              and 
                              (ch8.lt_id = '' or ch8.lt_id  is null)                                  ) less_than_9,
            
            (     Select            Count(ch9.ass_id)
                  From        att_attendance_schedule ch9,ATT_SHIFT shft9
                  Where       ch9.emp_id = att_attendance_schedule.emp_id                           and 
                                    ch9.clp_id = att_attendance_schedule.clp_id                     and
                                    ch9.atd_status = att_attendance_schedule.atd_status             and
                                    ch9.atd_worked_hours between 9.0 and 10.30                      and 
                                    ch9.ats_id = shft9.ats_id                                       and
                                    shft9.ATS_NONWORKING=0                                          and 
                                    (ch9.lt_id = '' or ch9.lt_id  is null)                           ) between_9and1030,
                                    
                                    
            (     Select            Count(ch10.ass_id)
                  From              att_attendance_schedule ch10,ATT_SHIFT shft10
                  Where             ch10.emp_id = att_attendance_schedule.emp_id                    and 
                                    ch10.clp_id = att_attendance_schedule.clp_id                    and
                                    ch10.atd_status = att_attendance_schedule.atd_status            and
                                    ch10.atd_worked_hours > 10.30                                   and
                                    ch10.ats_id = shft10.ats_id                                     and
                                    shft10.ATS_NONWORKING=0                                         and 
                                    (ch10.lt_id = '' or ch10.lt_id  is null)                         ) more_than1030,
                                    
            SETUP_CALENDER_PERIOD.clp_description                  
                                    
            From  att_attendance_schedule,setup_calender_period,att_shift
            Where                   SETUP_CALENDER_PERIOD.CLP_ID= att_attendance_schedule.clp_id    and
                                    att_attendance_schedule.ats_id = att_shift.ats_id               and
                                    att_attendance_schedule.atd_status           = 1                and                                                   
                                    att_shift.ATS_NONWORKING                     = 0                and          
                                    att_attendance_schedule.clp_id              <= " + _clpid + @"  and                       
                                    att_attendance_schedule.emp_id               = " + prm + @"p0                                  
            Group by ass_id, emp_id, att_attendance_schedule.clp_id, atd_status,SETUP_CALENDER_PERIOD.clp_description order by att_attendance_schedule.clp_id ";
                }
                else
                {
                    // selCLPID copies _clpid, as in the SQL Server branch.
                    selCLPID = _clpid;
                    // With _clpid 7, prevclp is 2, and the statement reads periods 2 to 7.
                    prevclp = _clpid - 5;
                    // This is the same text as the Oracle branch above except for the range.
                    // Oracle's BETWEEN also includes both ends.
                    SQLString = @"select      distinct (att_attendance_schedule.emp_id),
                        att_attendance_schedule.clp_id,     
                                                 
            (     Select      count(ch4.ass_id) 
                  From        att_attendance_schedule ch4,ATT_SHIFT shft4
                  Where       ch4.emp_id = att_attendance_schedule.emp_id                          and 
                              ch4.clp_id = att_attendance_schedule.clp_id                          and
                              ch4.atd_status = att_attendance_schedule.atd_status                  and
                              ch4.atd_late_in = 1                                                  and
                              ch4.ats_id = shft4.ats_id                                            and
                              shft4.ATS_NONWORKING = 0                                             and 
                              (ch4.lt_id = '' or ch4.lt_id  is null)                                ) late,
                                    
            
            (     Select      round(( (Sum(floor(ch7.ATD_WORKED_HOURS)) +  
                              floor((Sum((100*(ch7.ATD_WORKED_HOURS - floor(ch7.ATD_WORKED_HOURS) )) )/60))  + 
                              ((Mod(( (Sum((100*(ch7.ATD_WORKED_HOURS - floor(ch7.ATD_WORKED_HOURS) )) )) / 60),1) * 60) / 100)   ) )/ count(*),2) averagecalc
                  From        att_attendance_schedule ch7,ATT_SHIFT shft7
                  Where       ch7.emp_id = att_attendance_schedule.emp_id                           and 
                              ch7.clp_id = att_attendance_schedule.clp_id                           and
                              ch7.atd_status = att_attendance_schedule.atd_status                   and
                              ch7.ats_id = shft7.ats_id                                             and
                              shft7.ATS_NONWORKING  =  0                                            and
                              (ch7.lt_id = '' or ch7.lt_id  is null   )                              ) Avg_worked,
            
            
            (     Select            Count(ch8.ass_id)
                  From        att_attendance_schedule ch8,ATT_SHIFT shft8
                  Where       ch8.emp_id = att_attendance_schedule.emp_id                           and 
                              ch8.clp_id = att_attendance_schedule.clp_id                           and
                              ch8.atd_status = att_attendance_schedule.atd_status                   and
                              ch8.atd_worked_hours < 9.0                                            and
                              ch8.ats_id = shft8.ats_id                                             and
                              shft8.ATS_NONWORKING = 0                                              and 
                              (ch8.lt_id = '' or ch8.lt_id  is null)                                  ) less_than_9,
            
            (     Select            Count(ch9.ass_id)
                  From        att_attendance_schedule ch9,ATT_SHIFT shft9
                  Where       ch9.emp_id = att_attendance_schedule.emp_id                           and 
                                    ch9.clp_id = att_attendance_schedule.clp_id                     and
                                    ch9.atd_status = att_attendance_schedule.atd_status             and
                                    ch9.atd_worked_hours between 9.0 and 10.30                      and 
                                    ch9.ats_id = shft9.ats_id                                       and
                                    shft9.ATS_NONWORKING=0                                          and 
                                    (ch9.lt_id = '' or ch9.lt_id  is null)                           ) between_9and1030,
                                    
                                    
            (     Select            Count(ch10.ass_id)
                  From              att_attendance_schedule ch10,ATT_SHIFT shft10
                  Where             ch10.emp_id = att_attendance_schedule.emp_id                    and 
                                    ch10.clp_id = att_attendance_schedule.clp_id                    and
                                    ch10.atd_status = att_attendance_schedule.atd_status            and
                                    ch10.atd_worked_hours > 10.30                                   and
                                    ch10.ats_id = shft10.ats_id                                     and
                                    shft10.ATS_NONWORKING=0                                         and 
                                    (ch10.lt_id = '' or ch10.lt_id  is null)                         ) more_than1030,
                                    
            SETUP_CALENDER_PERIOD.clp_description                  
                                    
            From  att_attendance_schedule,setup_calender_period,att_shift
            Where                   SETUP_CALENDER_PERIOD.CLP_ID= att_attendance_schedule.clp_id    and
                                    att_attendance_schedule.ats_id = att_shift.ats_id               and
                                    att_attendance_schedule.atd_status           = 1                and                                                   
                                    att_shift.ATS_NONWORKING                     = 0                and          
                                    att_attendance_schedule.clp_id   between " + prevclp + @"  and    " + selCLPID + @"  and                       
                                    att_attendance_schedule.emp_id               = " + prm + @"p0                                  
            Group by ass_id, emp_id, att_attendance_schedule.clp_id, atd_status,SETUP_CALENDER_PERIOD.clp_description order by att_attendance_schedule.clp_id";
                }

            }
            // Only the employee is bound, as p0.
            DataSet dts = ExecuteQuery(oDB, SQLString, _empId);
            // The DataSet has one row per period in range that holds status-1, working-shift rows
            // for the employee. A period without any such row is missing rather than shown with
            // zeros.
            Envelope envelope = new Envelope();
            envelope.SetMaster(dts);
            return envelope;
        }

        #endregion

        #region fetching departments

        /// <summary>
        /// Returns every department, sorted by title.
        /// </summary>
        public IEnvelope SelectDepartment()
        {
            // No value is bound, so the text goes straight to ExecuteDataSet(CommandType.Text,
            // ...) instead of through ExecuteQuery. The text is valid on both providers, so no
            // dialect test is made.
            Database oDB = DatabaseFactory.CreateDatabase();
            // SELECT * returns whatever columns SETUP_DEPARTMENT has, so a column added to the
            // table appears in the result too.
            DataSet dts = oDB.ExecuteDataSet(CommandType.Text, "SELECT * FROM SETUP_DEPARTMENT  ORDER BY DPT_TITLE ASC");

            Envelope envelope = new Envelope();
            envelope.SetMaster(dts);
            return envelope;
        }

        #endregion

        #region fetching periods according to the current year

        /// <summary>
        /// Returns the periods in the year of the active period, up to and including the active
        /// one. CLP_ID is compared as an integer, so "10" sorts after "9". If there is no active
        /// period, the subqueries return null and no rows come back.
        /// </summary>
        public IEnvelope SelectPeriodsByCurrentYear()
        {
            string strQuery = string.Empty;
            string strSql = string.Empty;
            System.Text.StringBuilder st = new StringBuilder();

            // Only the factory test is needed here. The text has no placeholders, so no prefix is
            // computed.
            Database oDB = DatabaseFactory.CreateDatabase();

            StringBuilder sbWhere = new StringBuilder();
            if (oDB.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                // Both subqueries read the row flagged clp_activeperiod = 1. With two such rows
                // they return two values, and SQL Server raises an error for the comparison. If
                // the active period has CLP_ID 5, the periods of its start year with ids 1 to 5
                // come back, sorted as integers. CAST(CLP_ID AS INT) raises a conversion error if
                // a CLP_ID it reads is not a whole number.
                strQuery = @"Select	CLP_ID, CLP_DESCRIPTION,clp_activeperiod
                        From	SETUP_CALENDER_PERIOD 
                        Where	Year(CLP_DATESTART)		= (	Select	Year(cpp.CLP_DATESTART) 
									From	setup_calender_period cpp 
									Where	cpp.clp_activeperiod	=	1	) AND
									
		                CAST(CLP_ID	AS INT)	<= (	Select	CAST(cpp1.CLP_ID AS INT)
									From	setup_calender_period cpp1 
									Where	cpp1.clp_activeperiod	=	1	)
                                    Order By Cast(CLP_ID as INT)";


            }
            else if (oDB.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                // EXTRACT(YEAR FROM ...) does the work of Year(...), and the integer casts compare
                // ids the same way. Oracle also raises an error when a subquery used in a
                // comparison returns more than one row, so here too at most one active period is
                // expected.
                strQuery = @"Select	CLP_ID, CLP_DESCRIPTION,clp_activeperiod
                 From	SETUP_CALENDER_PERIOD 
                    Where	EXTRACT(YEAR FROM CLP_DATESTART)= (	Select	EXTRACT(YEAR FROM CPP.CLP_DATESTART)
									From	setup_calender_period cpp 
									Where	cpp.clp_activeperiod	=	1	) AND
									
		                    CAST(CLP_ID	AS INT) <= (	Select	CAST(cpp1.CLP_ID AS INT)
									From	setup_calender_period cpp1 
									Where	cpp1.clp_activeperiod	=	1	)
                Order By Cast(CLP_ID as INT)";

            }
            // There are no values to bind, so the text runs directly. If neither provider matched,
            // strQuery is empty and that empty text is sent.
            DataSet dts = oDB.ExecuteDataSet(CommandType.Text, strQuery);
            Envelope envelope = new Envelope();
            envelope.SetMaster(dts);
            return envelope;

        }

        #endregion

        #region Fetching attendance detail of an employee for a period

        /// <summary>
        /// Returns one row per scheduled day for the employee and period, together with the
        /// non-working flag and the leave description. LeaveType is not used.
        /// </summary>
        public IEnvelope SelectAttendanceDetailByClpIdAndEmpId(string _clpid, string _empid,string LeaveType)
        {
            string strQuery = string.Empty;
            string strSql = string.Empty;
            System.Text.StringBuilder st = new StringBuilder();
            Database oDB = DatabaseFactory.CreateDatabase();
            StringBuilder sbWhere = new StringBuilder();
            // Only the outer WHERE uses placeholders. The subqueries are tied to the outer row
            // through its columns.
            string prm = ParameterPrefix(oDB);

            if (oDB.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                // Both inner joins drop schedule rows whose ATS_ID has no shift or whose EMP_ID
                // has no employee record. EmpFullName is looked up from LOGIN_USER_ID, not from
                // EMP_ID, so it names whoever is stored in that column and is null when the column
                // is null or unmatched. status is the leave type's description, and it is null for
                // a row without a leave type. ATS_NONWORKING comes back because non-working days
                // are not filtered out here.
                strQuery = @"SELECT ATT.ATD_SCHEDULE_DATE schdate,ATT.EMP_ID,ATT.LOGIN_USER_ID, 			
                        ATT.ATD_ACTUAL_ARRIVAL_TIME clockIn, 				
                        ATT.ATD_ACTUAL_DEPARTURE_TIME clockOut, 				
                        ATT.ATD_WORKED_HOURS workhour, 				
                        ATT.ATD_LATE_IN late,
                        ATT.ATD_LATE_MINUTES lateTime, 				
                        ATT.ATD_REMARKS comments,SHT.ATS_NONWORKING,				
                        (SELECT '( ' + SE.EMP_CODE + ' ) '+ ' '  + SE.EMP_FIRSTNAME + ' ' +SE.EMP_LASTNAME AS EmpFullName from SETUP_EMPLOYEE SE where SE.EMP_ID=ATT.LOGIN_USER_ID ) EmpFullName,				
                        (   select lt_description  from setup_leavetype 				
                            Where setup_leavetype.lt_id = ATT.lt_id ) status				
                        FROM  ATT_ATTENDANCE_SCHEDULE ATT				
                        INNER JOIN ATT_SHIFT SHT on ATT.ATS_ID=SHT.ATS_ID				
                        INNER JOIN SETUP_EMPLOYEE SP ON ATT.EMP_ID=SP.EMP_ID
                        WHERE ATT.CLP_ID = " + prm + @"p0 AND
                        ATT.EMP_ID = " + prm + @"p1
                        ORDER BY schdate";
            }
            else if (oDB.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                // This has the same columns, joins and order as the SQL Server text. Only
                // EmpFullName differs: it is built by CancatenateString instead of inline +.
                strQuery = @"	SELECT ATT.ATD_SCHEDULE_DATE schdate,ATT.EMP_ID,ATT.LOGIN_USER_ID, 
                        ATT.ATD_ACTUAL_ARRIVAL_TIME clockIn, 
                        ATT.ATD_ACTUAL_DEPARTURE_TIME clockOut, 
                        ATT.ATD_WORKED_HOURS workhour, 
                        ATT.ATD_LATE_IN late,
                        ATT.ATD_LATE_MINUTES lateTime, 
                        ATT.ATD_REMARKS comments,SHT.ATS_NONWORKING,
                        (SELECT " + GlobalVariableClass.CancatenateString("SE.EMP_CODE", "SE.EMP_FIRSTNAME", "SE.EMP_LASTNAME") + @" AS EmpFullName from SETUP_EMPLOYEE SE where SE.EMP_ID=ATT.LOGIN_USER_ID ) EmpFullName,
                        (   select lt_description  from setup_leavetype 
                            Where setup_leavetype.lt_id = ATT.lt_id ) status
                        FROM  ATT_ATTENDANCE_SCHEDULE ATT
                        INNER JOIN ATT_SHIFT SHT on ATT.ATS_ID=SHT.ATS_ID
                        INNER JOIN SETUP_EMPLOYEE SP ON ATT.EMP_ID=SP.EMP_ID
                        WHERE ATT.CLP_ID = " + prm + @"p0 AND
                        ATT.EMP_ID = " + prm + @"p1
                        ORDER BY schdate";
            }
            // Binds p0 to the period and p1 to the employee.
            DataSet dts = ExecuteQuery(oDB, strQuery.ToString(), _clpid, _empid);
            // Rows come in schdate order, one per schedule row that survives the two joins.
            Envelope envelope = new Envelope();
            envelope.SetMaster(dts);
            return envelope;

        }
        #endregion

        #region  Get employees by select department

        /// <summary>
        /// Returns the employees whose latest placement is in the given department.
        /// </summary>
        public IEnvelope SelectEmpByDptId(string _dpt)
        {
            // The only filter value is the department id, bound as p0.
            Database oDB = DatabaseFactory.CreateDatabase();
            string strSql = string.Empty;
            string prm = ParameterPrefix(oDB);

            // Only each employee's latest placement counts, through the MAX(PL_PERIOD) subquery,
            // so an employee whose latest placement is in another department drops out. Unlike the
            // statistics queries, there is no EMP_DATELEAVE test, so employees with a leave date
            // are still listed. There is no DISTINCT, so two placement rows that share the highest
            // period and the same department list an employee twice.
            strSql = @"SELECT EMP.EMP_ID ,EMP.EMP_CODE,EMP.EMP_FIRSTNAME, "+ GlobalVariableClass.CancatenateString("EMP.EMP_CODE", "EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME") + @" AS EMPFULLNAME
                    FROM SETUP_EMPLOYEE EMP
                    INNER JOIN SETUP_EMPLOYEEPLACEMENT PLAC ON EMP.EMP_ID=PLAC.EMP_ID
                    WHERE PLAC.PL_DEPARTMENT=" + prm + @"p0 AND
                    PLAC.PL_PERIOD = (SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC 
                                            WHERE empPLAC.EMP_ID=PLAC.EMP_ID)";
            // A null _dpt goes in as DBNull. PL_DEPARTMENT = NULL matches no row, so the result
            // table is empty.
            DataSet dtsPayActEmps = ExecuteQuery(oDB, strSql, _dpt);

            Envelope env = new Envelope();
            env.SetMaster(dtsPayActEmps);
            return env;
        }

        #endregion

        #region  Get employees by selected department and section

        /// <summary>
        /// Filters by department and section when both are given, by section alone, or by
        /// department alone. If both are empty, strSql stays empty and that empty text is executed.
        /// </summary>
        public IEnvelope SelectEmpBySecIdandDptId(string _dptId,string _secId)
        {
            Database oDB = DatabaseFactory.CreateDatabase();
            string strSql = string.Empty;
            string prm = ParameterPrefix(oDB);
            // Stays empty until a branch fills it. When both ids are null or empty it stays empty,
            // and ExecuteQuery adds no parameters.
            string[] parameters = new string[0];
            // With both ids present, the latest placement must match both the department and the
            // section. ('D1','S1') binds p0 = 'D1' and p1 = 'S1'.
            if(!string.IsNullOrEmpty(_dptId)&&!string.IsNullOrEmpty(_secId))
            {
            strSql = @"SELECT EMP.EMP_ID ,EMP.EMP_CODE,EMP.EMP_FIRSTNAME, "+ GlobalVariableClass.CancatenateString("EMP.EMP_CODE", "EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME") + @" AS EMPFULLNAME
                    FROM SETUP_EMPLOYEE EMP
                    INNER JOIN SETUP_EMPLOYEEPLACEMENT PLAC ON EMP.EMP_ID=PLAC.EMP_ID
                    WHERE PLAC.PL_DEPARTMENT=" + prm + @"p0 AND PLAC.pl_division=" + prm + @"p1 AND
                    PLAC.PL_PERIOD = (SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC 
                                            WHERE empPLAC.EMP_ID=PLAC.EMP_ID)";
            // The array order follows the text: department first, section second.
            parameters = new string[] { _dptId, _secId };
            }
            else if (!string.IsNullOrEmpty(_secId))
            {
                // This branch handles the section alone and is reached when _dptId is null or
                // empty. Numbering restarts at p0 because each branch builds its own array. ('',
                // 'S1') lands here with p0 = 'S1', and with no department test, every latest
                // placement with that pl_division matches.
                strSql = @"SELECT EMP.EMP_ID ,EMP.EMP_CODE,EMP.EMP_FIRSTNAME, "+ GlobalVariableClass.CancatenateString("EMP.EMP_CODE", "EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME") + @" AS EMPFULLNAME
                    FROM SETUP_EMPLOYEE EMP
                    INNER JOIN SETUP_EMPLOYEEPLACEMENT PLAC ON EMP.EMP_ID=PLAC.EMP_ID
                    WHERE  PLAC.pl_division=" + prm + @"p0 AND
                    PLAC.PL_PERIOD = (SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC 
                                            WHERE empPLAC.EMP_ID=PLAC.EMP_ID)";
                parameters = new string[] { _secId };
            }
            else if (!string.IsNullOrEmpty(_dptId))
            {
           // This branch handles the department alone and is reached when _secId is null or empty:
           // ('D1', null) binds p0 = 'D1'.
           strSql = @"SELECT EMP.EMP_ID ,EMP.EMP_CODE,EMP.EMP_FIRSTNAME, "+ GlobalVariableClass.CancatenateString("EMP.EMP_CODE", "EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME") + @" AS EMPFULLNAME
                    FROM SETUP_EMPLOYEE EMP
                    INNER JOIN SETUP_EMPLOYEEPLACEMENT PLAC ON EMP.EMP_ID=PLAC.EMP_ID
                    WHERE  PLAC.PL_DEPARTMENT=" + prm + @"p0 AND
                    PLAC.PL_PERIOD = (SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC 
                                            WHERE empPLAC.EMP_ID=PLAC.EMP_ID)";
           parameters = new string[] { _dptId };
            }
            // parameters holds two values, one or none, always matching the p-names in strSql. As
            // in SelectEmpByDptId, only latest placements count, and employees with a leave date
            // are not filtered out.
            DataSet dtsPayActEmps = ExecuteQuery(oDB, strSql, parameters);

            Envelope env = new Envelope();
            env.SetMaster(dtsPayActEmps);
            return env;
        }

        #endregion

        /// <summary>
        /// Returns every leave type. _envelope is not used.
        /// </summary>
        public IEnvelope SelectAllLeaveType(IEnvelope _envelope)
        {
            Database oDB = DatabaseFactory.CreateDatabase();
            string strSql = string.Empty;
            // Nothing in the text is dialect-specific, so it runs unchanged on either provider and
            // returns every column of SETUP_LEAVETYPE.
            strSql = "SELECT * FROM SETUP_LEAVETYPE";
            
            // The text runs directly, since there is nothing to bind.
            DataSet dtsPLAnualLeave = oDB.ExecuteDataSet(CommandType.Text, strSql );
            Envelope env = new Envelope();
            env.SetMaster(dtsPLAnualLeave);
            return env;
        }

        #region fetch team summary by loogin user with empid

        /// <summary>
        /// Returns the login employee's own statistics for one period. On SQL Server this uses
        /// atd_status = 0. On Oracle it uses atd_status = 1.
        /// </summary>
        public IEnvelope SelectByLoginUser(string _empId, string _clpId)
        {
            // SQLString gets one of two statements, one per dialect, or stays empty when neither
            // provider matches.
            string SQLString = string.Empty;
            string SQLString2 = string.Empty;
            System.Text.StringBuilder st = new System.Text.StringBuilder();
            Database oDB = DatabaseFactory.CreateDatabase();
            string prm = ParameterPrefix(oDB);
            if (oDB.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                // The SQL Server statement uses the department-style metrics, with days_worked
                // over all working-shift rows and days_marked over rows without leave. Its outer
                // WHERE has no shift test, so each subquery applies ATS_NONWORKING itself. The
                // outer status is 0, so every subquery counts status-0 rows, and an employee with
                // no status-0 row in the period gets no row. Avg_in and Avg_out group by the time,
                // as in the department statements, and an empty-string lt_id counts as absent here
                // too.
                SQLString = "" + "	select      Distinct Setup_employee.emp_id ," + GlobalVariableClass.CancatenateString("setup_employee.EMP_CODE", "setup_employee.EMP_FIRSTNAME", "setup_employee.EMP_LASTNAME") + @" FullEmpName,					
                                        (att_attendance_schedule.emp_id),					
                                (     Select            count(ch1.ass_id)					
                                From        att_attendance_schedule ch1,ATT_SHIFT shft1					
                                Where       ch1.emp_id = att_attendance_schedule.emp_id and					
                                            ch1.clp_id = att_attendance_schedule.clp_id and					
                                            ch1.atd_status = att_attendance_schedule.atd_status and                                                 					
                                                ch1.ats_id = shft1.ats_id and					
                                            (shft1.ATS_NONWORKING = 0)    ) days_worked,					
                        					
                                (     Select            count(ch2.ass_id)					
                                From        att_attendance_schedule ch2,ATT_SHIFT shft2					
                                Where       ( ch2.emp_id = att_attendance_schedule.emp_id         )   and					
                                        ( ch2.clp_id = att_attendance_schedule.clp_id         )   and					
                                        ( ch2.atd_status = att_attendance_schedule.atd_status )   and					
                                        ((not ( ch2.lt_id is null))  or ch2.lt_id <> '')          And					
                                        ( ch2.ats_id = shft2.ats_id                           )   and					
                                        ( shft2.ATS_NONWORKING=0                              )   ) total_absents,					
			
                                (   SELECT COUNT ( * ) FROM ATT_ATTENDANCE_SCHEDULE TLeaves, SETUP_LEAVETYPE,SETUP_EMPLOYEE					
                                WHERE 	(   SETUP_EMPLOYEE.EMP_ID	=	TLeaves.EMP_ID	        )   AND				
                                (   TLeaves.EMP_ID = att_attendance_schedule.emp_id     )   AND					
                                (   SETUP_EMPLOYEE.LVG_ID =SETUP_LEAVETYPE.LVG_ID       )   AND					
                                (   TLeaves.lt_id	=	SETUP_LEAVETYPE.LT_ID	        )   AND	
                                (   TLeaves.CLP_ID	=	att_attendance_schedule.CLP_ID	)   And	
                                (   (SETUP_LEAVETYPE.LT_ATTENDANCE_LEAVE	<> 1 OR 			
                                    SETUP_LEAVETYPE.LT_ATTENDANCE_LEAVE IS null )       )   ) Total_Leaves ,					
                      					
                                (     Select            count(ch3.ass_id)					
                                From        att_attendance_schedule ch3,ATT_SHIFT shft3					
                                Where       ( ch3.emp_id = att_attendance_schedule.emp_id             )   and					
                                        ( ch3.clp_id = att_attendance_schedule.clp_id             )   and					
                                        ( ch3.atd_status = att_attendance_schedule.atd_status     )   and					
                                        ( ch3.ats_id = shft3.ats_id                               )   and					
                                        ( (shft3.ATS_NONWORKING=0)                                )   And 					
                                        ( (ch3.lt_id = '' or ch3.lt_id  is null)                  )   ) days_marked,					
                                (     Select            count(ch4.ass_id)					
                                From        att_attendance_schedule ch4,ATT_SHIFT shft4					
                                Where       ( ch4.emp_id = att_attendance_schedule.emp_id             )   and					
                                        ( ch4.clp_id = att_attendance_schedule.clp_id             )   and					
                                        ( ch4.atd_status = att_attendance_schedule.atd_status     )   and					
                                        ( ch4.atd_late_in = 1                                     )   and					
                                        ( ch4.ats_id = shft4.ats_id                               )   and					
                                        ( (shft4.ATS_NONWORKING=0) and (ch4.lt_id = '' or ch4.lt_id  is null)                               )   )   late,					
					
                                (     Select      CONVERT(Datetime, '2012-01-01')+ CAST( AVG(CAST(ch5.atd_actual_arrival_time AS INT)) AS DATETIME) -  CONVERT(Datetime, ch5.atd_actual_arrival_time)			
                                From        att_attendance_schedule ch5, ATT_SHIFT shft5 			
                                Where       ( ch5.emp_id = att_attendance_schedule.emp_id             )   and					
                                        ( ch5.clp_id = att_attendance_schedule.clp_id             )   and					
                                        ( ch5.atd_status = att_attendance_schedule.atd_status     )   and					
                                        ( ch5.ats_id = shft5.ats_id                               )   and					
                                        ( shft5.ATS_NONWORKING=0                                  )   and					
                                        ( ch5.lt_id = '' or ch5.lt_id  IS NULL )  group by ch5.atd_actual_arrival_time ) Avg_in,					
                                (    Select      CONVERT(DATETIME, '2012-01-01')+	CAST(AVG(CAST(ch6.atd_actual_departure_time AS INT)) AS DATETIME) -  CONVERT(Datetime, ch6.atd_actual_departure_time )                                   									
                                From        att_attendance_schedule ch6,ATT_SHIFT shft6					
                                Where       ( ch6.emp_id = att_attendance_schedule.emp_id             )   and					
                                        ( ch6.clp_id = att_attendance_schedule.clp_id             )   and					
                                        ( ch6.atd_status = att_attendance_schedule.atd_status     )   and					
                                        ( ch6.ats_id = shft6.ats_id                               )   and					
                                        ( shft6.ATS_NONWORKING=0                                  )   and					
                                        ( ch6.lt_id = '' or ch6.lt_id  is null   )  Group by ch6.atd_actual_departure_time            )    Avg_out,					
			
                                ( select    round(( (Sum(floor(ch7.ATD_WORKED_HOURS)) +  					
                                          floor((Sum((100*(ch7.ATD_WORKED_HOURS - floor(ch7.ATD_WORKED_HOURS) )) )/60))  + 					
                                          ((( (Sum((100*(ch7.ATD_WORKED_HOURS - floor(ch7.ATD_WORKED_HOURS) )) )) / 60) * 60) / 100)   ) )/ count(*),2) averagecalc					
                                From        att_attendance_schedule ch7,ATT_SHIFT shft7					
                                Where       ( ch7.emp_id = att_attendance_schedule.emp_id         )   and					
                                        ( ch7.clp_id = att_attendance_schedule.clp_id         )   and					
                                        ( ch7.atd_status = att_attendance_schedule.atd_status )   and					
                                        ( ch7.ats_id = shft7.ats_id                           )   and					
                                        ( shft7.ATS_NONWORKING=0                              )   and					
                                        ( (ch7.lt_id = '' or ch7.lt_id  is null   )           )   ) Avg_worked,					
			
                                (     Select            Count(ch8.ass_id)					
                                From        att_attendance_schedule ch8,ATT_SHIFT shft8					
                                Where       ch8.emp_id = att_attendance_schedule.emp_id and					
                                            ch8.clp_id = att_attendance_schedule.clp_id and					
                                            ch8.atd_status = att_attendance_schedule.atd_status   and					
                                            ch8.atd_worked_hours < 9.0 and					
                                                ch8.ats_id = shft8.ats_id and					
                                            (shft8.ATS_NONWORKING=0)					
                                            and (ch8.lt_id = '' or ch8.lt_id  is null)) less_than_9,					
			
                                (     Select            Count(ch9.ass_id)					
                                From        att_attendance_schedule ch9,ATT_SHIFT shft9					
                                Where       ch9.emp_id = att_attendance_schedule.emp_id and					
                                            ch9.clp_id = att_attendance_schedule.clp_id and					
                                            ch9.atd_status = att_attendance_schedule.atd_status   and					
                                            ch9.atd_worked_hours between 9.0 and 10.30  and					
                                                ch9.ats_id = shft9.ats_id and					
                                            (shft9.ATS_NONWORKING=0) and (ch9.lt_id = '' or ch9.lt_id  is null)   ) between_9and1030,					
			
                                (     Select            Count(ch10.ass_id)					
                                From        att_attendance_schedule ch10,ATT_SHIFT shft10					
                                Where       ch10.emp_id = att_attendance_schedule.emp_id and					
                                            ch10.clp_id = att_attendance_schedule.clp_id and					
                                            ch10.atd_status = att_attendance_schedule.atd_status  and					
                                            ch10.atd_worked_hours > 10.30  and					
                                                ch10.ats_id = shft10.ats_id and					
                                            (shft10.ATS_NONWORKING=0) and (ch10.lt_id = '' or ch10.lt_id  is null)   ) More_Than1030
                                    
                            From  att_attendance_schedule 
                            inner join setup_employee on att_attendance_schedule.emp_id=setup_employee.emp_id
                            Where att_attendance_schedule.clp_id = " + prm + @"p0 and 
                            att_attendance_schedule.atd_status = 0 and  
                            att_attendance_schedule.emp_id=" + prm + "p1";

            }
            else if (oDB.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                // Unlike the SQL Server statement, late and the three hour buckets here have no
                // lt_id test, so rows with a leave type count in them too. The outer WHERE keeps
                // only working-shift rows. The lt_id = '' tests never match in Oracle, which
                // stores an empty string as NULL. Rows are ordered by employee id.
                SQLString = "" + "select      distinct setup_employee.emp_id," + GlobalVariableClass.CancatenateString("setup_employee.EMP_CODE", "setup_employee.EMP_FIRSTNAME", "setup_employee.EMP_LASTNAME") + @" FullEmpName,
                                          (att_attendance_schedule.emp_id),
                        (     Select            count(ch1.ass_id) 
                              From        att_attendance_schedule ch1,ATT_SHIFT shft1
                              Where       ch1.emp_id = att_attendance_schedule.emp_id and
                                                ch1.clp_id = att_attendance_schedule.clp_id and
                                                ch1.atd_status = att_attendance_schedule.atd_status and                                                 
                                                 ch1.ats_id = shft1.ats_id and
                                                (shft1.ATS_NONWORKING = 0)    ) days_worked,
                                                
                        (     Select            count(ch2.ass_id) 
                              From        att_attendance_schedule ch2,ATT_SHIFT shft2
                              Where       ( ch2.emp_id = att_attendance_schedule.emp_id         )   and
                                          ( ch2.clp_id = att_attendance_schedule.clp_id         )   and
                                          ( ch2.atd_status = att_attendance_schedule.atd_status )   and
                                          ((not ( ch2.lt_id is null))  or ch2.lt_id <> '')          And
                                          ( ch2.ats_id = shft2.ats_id                           )   and
                                          ( shft2.ATS_NONWORKING=0                              )   ) total_absents,

                         (   SELECT COUNT ( * ) FROM ATT_ATTENDANCE_SCHEDULE TLeaves, SETUP_LEAVETYPE,SETUP_EMPLOYEE
                            WHERE 	(   SETUP_EMPLOYEE.EMP_ID	=	TLeaves.EMP_ID	        )   And	
		                            (   TLeaves.EMP_ID = att_attendance_schedule.emp_id     )   AND
		                            (   SETUP_EMPLOYEE.LVG_ID =SETUP_LEAVETYPE.LVG_ID       )   AND	
		                            (   TLeaves.lt_id	=	SETUP_LEAVETYPE.LT_ID	        )   AND
                                    (   TLeaves.CLP_ID	=	att_attendance_schedule.CLP_ID	)   And
                                    (   (SETUP_LEAVETYPE.LT_ATTENDANCE_LEAVE	<> 1 OR 
                                        SETUP_LEAVETYPE.LT_ATTENDANCE_LEAVE IS null )       )   ) Total_Leaves ,
                                              
                        (     Select            count(ch3.ass_id) 
                              From        att_attendance_schedule ch3,ATT_SHIFT shft3
                              Where       ( ch3.emp_id = att_attendance_schedule.emp_id             )   and
                                          ( ch3.clp_id = att_attendance_schedule.clp_id             )   and
                                          ( ch3.atd_status = att_attendance_schedule.atd_status     )   and
                                          ( ch3.ats_id = shft3.ats_id                               )   and
                                          ( (shft3.ATS_NONWORKING=0)                                )   And 
                                          ( (ch3.lt_id = '' or ch3.lt_id  is null)                  )   ) days_marked,
                        (     Select            count(ch4.ass_id) 
                              From        att_attendance_schedule ch4,ATT_SHIFT shft4
                              Where       ( ch4.emp_id = att_attendance_schedule.emp_id             )   and
                                          ( ch4.clp_id = att_attendance_schedule.clp_id             )   and
                                          ( ch4.atd_status = att_attendance_schedule.atd_status     )   and
                                          ( ch4.atd_late_in = 1                                     )   and
                                          ( ch4.ats_id = shft4.ats_id                               )   and
                                          ( (shft4.ATS_NONWORKING=0)                                )   )   late,

                        (     Select      TO_CHAR(TO_DATE('2012-01-01','YYYY-MM-DD')+AVG(ch5.atd_actual_arrival_time - TRUNC(ch5.atd_actual_arrival_time)),'HH24:MI:SS')
                              From        att_attendance_schedule ch5,ATT_SHIFT shft5
                              Where       ( ch5.emp_id = att_attendance_schedule.emp_id             )   and
                                          ( ch5.clp_id = att_attendance_schedule.clp_id             )   and
                                          ( ch5.atd_status = att_attendance_schedule.atd_status     )   and
                                          ( ch5.ats_id = shft5.ats_id                               )   and
                                          ( shft5.ATS_NONWORKING=0                                  )   and
                                          ( (ch5.lt_id = '' or ch5.lt_id  is null   )               )   ) Avg_in,
                        (     Select      TO_CHAR(TO_DATE('2012-01-01','YYYY-MM-DD')+AVG(ch6.atd_actual_departure_time - TRUNC(ch6.atd_actual_departure_time)),'HH24:MI:SS')                                         
                              From        att_attendance_schedule ch6,ATT_SHIFT shft6
                              Where       ( ch6.emp_id = att_attendance_schedule.emp_id             )   and
                                          ( ch6.clp_id = att_attendance_schedule.clp_id             )   and
                                          ( ch6.atd_status = att_attendance_schedule.atd_status     )   and
                                          ( ch6.ats_id = shft6.ats_id                               )   and
                                          ( shft6.ATS_NONWORKING=0                                  )   and
                                          ( (ch6.lt_id = '' or ch6.lt_id  is null   )               )   ) Avg_out,

                        (     Select       round(( (Sum(floor(ch7.ATD_WORKED_HOURS)) +  
                                          floor((Sum((100*(ch7.ATD_WORKED_HOURS - floor(ch7.ATD_WORKED_HOURS) )) )/60))  + 
                                          ((Mod(( (Sum((100*(ch7.ATD_WORKED_HOURS - floor(ch7.ATD_WORKED_HOURS) )) )) / 60),1) * 60) / 100)   ) )/ count(*),2) averagecalc
                              From        att_attendance_schedule ch7,ATT_SHIFT shft7
                              Where       ( ch7.emp_id = att_attendance_schedule.emp_id         )   and
                                          ( ch7.clp_id = att_attendance_schedule.clp_id         )   and
                                          ( ch7.atd_status = att_attendance_schedule.atd_status )   and
                                          ( ch7.ats_id = shft7.ats_id                           )   and
                                          ( shft7.ATS_NONWORKING=0                              )   and
                                          ( (ch7.lt_id = '' or ch7.lt_id  is null   )           )   ) Avg_worked,

                        (     Select            Count(ch8.ass_id)
                              From        att_attendance_schedule ch8,ATT_SHIFT shft8
                              Where       ch8.emp_id = att_attendance_schedule.emp_id and
                                                ch8.clp_id = att_attendance_schedule.clp_id and
                                                ch8.atd_status = att_attendance_schedule.atd_status   and
                                                ch8.atd_worked_hours < 9.0 and
                                                   ch8.ats_id = shft8.ats_id and
                                                (shft8.ATS_NONWORKING=0)    ) less_than_9,

                        (     Select            Count(ch9.ass_id)
                              From        att_attendance_schedule ch9,ATT_SHIFT shft9
                              Where       ch9.emp_id = att_attendance_schedule.emp_id and
                                                ch9.clp_id = att_attendance_schedule.clp_id and
                                                ch9.atd_status = att_attendance_schedule.atd_status   and
                                                ch9.atd_worked_hours between 9.0 and 10.30  and
                                                   ch9.ats_id = shft9.ats_id and
                                                (shft9.ATS_NONWORKING=0)    ) between_9and1030,

                        (     Select            Count(ch10.ass_id)
                              From        att_attendance_schedule ch10,ATT_SHIFT shft10
                              Where       ch10.emp_id = att_attendance_schedule.emp_id and
                                                ch10.clp_id = att_attendance_schedule.clp_id and
                                                ch10.atd_status = att_attendance_schedule.atd_status      and
                                                ch10.atd_worked_hours > 10.30  and
                                                  ch10.ats_id = shft10.ats_id and
                                                (shft10.ATS_NONWORKING=0)    ) More_Than1030

                            From    att_attendance_schedule, 
                                                      att_shift,
                                                      setup_employee                        
                            Where   att_attendance_schedule.emp_id = setup_employee.emp_id                and 
                                                      att_attendance_schedule.ats_id = att_shift.ats_id   and
                                                      att_attendance_schedule.clp_id = " + prm + @"p0  and
                                                      att_attendance_schedule.atd_status =  1             and                                                   
                                                      att_shift.ATS_NONWORKING           =  0             and
                                    att_attendance_schedule.emp_id =" + prm + @"p1 
                            order by    att_attendance_schedule.emp_id ";
            }
            // Binds p0 to the period and p1 to the employee.
            DataSet dts = ExecuteQuery(oDB, SQLString, _clpId, _empId);
            Envelope envelope = new Envelope();
            envelope.SetMaster(dts);
            return envelope;
        }
        #endregion

        #region fectching attendance summary by login user with empid

        /// <summary>
        /// Works like SelectAttendanceSummary: periods up to 6 return everything up to _clpId, and
        /// higher ones return the last six periods. The rows are sorted by clp_description text
        /// rather than by id.
        /// </summary>
        public IEnvelope SelectSummaryByLoginUser(string _empId, int _clpId)
        {
            // prevclp and selCLPID stay 0 when _clpId is 6 or less.
            int prevclp = 0;
            int selCLPID = 0;
            string SQLString = string.Empty;

            Database oDB = DatabaseFactory.CreateDatabase();
            string prm = ParameterPrefix(oDB);
            // The four statements match those of SelectAttendanceSummary apart from the final
            // ORDER BY. A metric changed there has to change here as well.
            if (oDB.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                if (_clpId <= 6)
                {
                    // The ORDER BY sorts clp_description as text, so periods come back
                    // alphabetically by description rather than by id. This piece is a regular
                    // string, not a verbatim one, so the line break before the employee test is
                    // spelled out as \r\n. SQL treats it as whitespace either way.
                    SQLString = @"select      distinct (att_attendance_schedule.emp_id),					
                        att_attendance_schedule.clp_id,     					
                                                 					
            (     Select      count(ch4.ass_id) 					
                  From        att_attendance_schedule ch4,ATT_SHIFT shft4					
                  Where       ch4.emp_id = att_attendance_schedule.emp_id                          and 					
                              ch4.clp_id = att_attendance_schedule.clp_id                          and					
                              ch4.atd_status = att_attendance_schedule.atd_status                  and					
                              ch4.atd_late_in = 1                                                  and					
                              ch4.ats_id = shft4.ats_id                                            and					
                              shft4.ATS_NONWORKING = 0                                             and 					
                              (ch4.lt_id = '' or ch4.lt_id  is null)                                ) late,					
                                    					
            					
            (     Select      round(( (Sum(floor(ch7.ATD_WORKED_HOURS)) +  					
                              floor((Sum((100*(ch7.ATD_WORKED_HOURS - floor(ch7.ATD_WORKED_HOURS) )) )/60))  + 					
                              ((( (Sum((100*(ch7.ATD_WORKED_HOURS - floor(ch7.ATD_WORKED_HOURS) )) )) / 60) * 60) / 100)   ) )/ count(*),2) averagecalc					
                  From        att_attendance_schedule ch7,ATT_SHIFT shft7					
                  Where       ch7.emp_id = att_attendance_schedule.emp_id                           and 					
                              ch7.clp_id = att_attendance_schedule.clp_id                           and					
                              ch7.atd_status = att_attendance_schedule.atd_status                   and					
                              ch7.ats_id = shft7.ats_id                                             and					
                              shft7.ATS_NONWORKING  =  0                                            and					
                              (ch7.lt_id = '' or ch7.lt_id  is null   )                              ) Avg_worked,					
            					
            					
            (     Select            Count(ch8.ass_id)					
                  From        att_attendance_schedule ch8,ATT_SHIFT shft8					
                  Where       ch8.emp_id = att_attendance_schedule.emp_id                           and 					
                              ch8.clp_id = att_attendance_schedule.clp_id                           and					
                              ch8.atd_status = att_attendance_schedule.atd_status                   and					
                              ch8.atd_worked_hours < 9.0                                            and					
                              ch8.ats_id = shft8.ats_id                                             and					
                              shft8.ATS_NONWORKING = 0                                              and 					
                              (ch8.lt_id = '' or ch8.lt_id  is null)                                  ) less_than_9,					
            					
            (     Select            Count(ch9.ass_id)					
                  From        att_attendance_schedule ch9,ATT_SHIFT shft9					
                  Where       ch9.emp_id = att_attendance_schedule.emp_id                           and 					
                                    ch9.clp_id = att_attendance_schedule.clp_id                     and					
                                    ch9.atd_status = att_attendance_schedule.atd_status             and					
                                    ch9.atd_worked_hours between 9.0 and 10.30                      and 					
                                    ch9.ats_id = shft9.ats_id                                       and					
                                    shft9.ATS_NONWORKING=0                                          and 					
                                    (ch9.lt_id = '' or ch9.lt_id  is null)                           ) between_9and1030,					
                                    					
                                    					
            (     Select            Count(ch10.ass_id)					
                  From              att_attendance_schedule ch10,ATT_SHIFT shft10					
                  Where             ch10.emp_id = att_attendance_schedule.emp_id                    and 					
                                    ch10.clp_id = att_attendance_schedule.clp_id                    and					
                                    ch10.atd_status = att_attendance_schedule.atd_status            and					
                                    ch10.atd_worked_hours > 10.30                                   and					
                                    ch10.ats_id = shft10.ats_id                                     and					
                                    shft10.ATS_NONWORKING=0                                         and 					
                                    (ch10.lt_id = '' or ch10.lt_id  is null)                         ) more_than1030,					
                                    					
            SETUP_CALENDER_PERIOD.clp_description                  
                                    
            From  att_attendance_schedule,setup_calender_period,att_shift
            Where                   SETUP_CALENDER_PERIOD.CLP_ID= att_attendance_schedule.clp_id    and
                                    att_attendance_schedule.ats_id = att_shift.ats_id               and
                                    att_attendance_schedule.atd_status           = 1                and                                                   
                                    att_shift.ATS_NONWORKING                     = 0                and          
                                    att_attendance_schedule.clp_id              <= " + _clpId + "  and                       \r\n                                    att_attendance_schedule.emp_id               = " + prm + @"p0                                  
            Group by ass_id, emp_id, att_attendance_schedule.clp_id, atd_status,SETUP_CALENDER_PERIOD.clp_description order by SETUP_CALENDER_PERIOD.clp_description ";

                }
                else
                {
                    // selCLPID is the upper end of the BETWEEN and prevclp the lower end.
                    selCLPID = _clpId;
                    // For example, _clpId 8 gives periods 3 to 8.
                    prevclp = _clpId - 5;
                    // Apart from the range, this is the same text as the branch above. The GROUP
                    // BY on ass_id together with DISTINCT again gives one row per period.
                    SQLString = @"select      distinct (att_attendance_schedule.emp_id),					
                        att_attendance_schedule.clp_id,     					
                                                 					
            (     Select      count(ch4.ass_id) 					
                  From        att_attendance_schedule ch4,ATT_SHIFT shft4					
                  Where       ch4.emp_id = att_attendance_schedule.emp_id                          and 					
                              ch4.clp_id = att_attendance_schedule.clp_id                          and					
                              ch4.atd_status = att_attendance_schedule.atd_status                  and					
                              ch4.atd_late_in = 1                                                  and					
                              ch4.ats_id = shft4.ats_id                                            and					
                              shft4.ATS_NONWORKING = 0                                             and 					
                              (ch4.lt_id = '' or ch4.lt_id  is null)                                ) late,					
                                    					
            					
            (     Select      round(( (Sum(floor(ch7.ATD_WORKED_HOURS)) +  					
                              floor((Sum((100*(ch7.ATD_WORKED_HOURS - floor(ch7.ATD_WORKED_HOURS) )) )/60))  + 					
                              ((( (Sum((100*(ch7.ATD_WORKED_HOURS - floor(ch7.ATD_WORKED_HOURS) )) )) / 60) * 60) / 100)   ) )/ count(*),2) averagecalc					
                  From        att_attendance_schedule ch7,ATT_SHIFT shft7					
                  Where       ch7.emp_id = att_attendance_schedule.emp_id                           and 					
                              ch7.clp_id = att_attendance_schedule.clp_id                           and					
                              ch7.atd_status = att_attendance_schedule.atd_status                   and					
                              ch7.ats_id = shft7.ats_id                                             and					
                              shft7.ATS_NONWORKING  =  0                                            and					
                              (ch7.lt_id = '' or ch7.lt_id  is null   )                              ) Avg_worked,					
            					
            					
            (     Select            Count(ch8.ass_id)					
                  From        att_attendance_schedule ch8,ATT_SHIFT shft8					
                  Where       ch8.emp_id = att_attendance_schedule.emp_id                           and 					
                              ch8.clp_id = att_attendance_schedule.clp_id                           and					
                              ch8.atd_status = att_attendance_schedule.atd_status                   and					
                              ch8.atd_worked_hours < 9.0                                            and					
                              ch8.ats_id = shft8.ats_id                                             and					
                              shft8.ATS_NONWORKING = 0                                              and 					
                              (ch8.lt_id = '' or ch8.lt_id  is null)                                  ) less_than_9,					
            					
            (     Select            Count(ch9.ass_id)					
                  From        att_attendance_schedule ch9,ATT_SHIFT shft9					
                  Where       ch9.emp_id = att_attendance_schedule.emp_id                           and 					
                                    ch9.clp_id = att_attendance_schedule.clp_id                     and					
                                    ch9.atd_status = att_attendance_schedule.atd_status             and					
                                    ch9.atd_worked_hours between 9.0 and 10.30                      and 					
                                    ch9.ats_id = shft9.ats_id                                       and					
                                    shft9.ATS_NONWORKING=0                                          and 					
                                    (ch9.lt_id = '' or ch9.lt_id  is null)                           ) between_9and1030,					
                                    					
                                    					
            (     Select            Count(ch10.ass_id)					
                  From              att_attendance_schedule ch10,ATT_SHIFT shft10					
                  Where             ch10.emp_id = att_attendance_schedule.emp_id                    and 					
                                    ch10.clp_id = att_attendance_schedule.clp_id                    and					
                                    ch10.atd_status = att_attendance_schedule.atd_status            and					
                                    ch10.atd_worked_hours > 10.30                                   and					
                                    ch10.ats_id = shft10.ats_id                                     and					
                                    shft10.ATS_NONWORKING=0                                         and 					
                                    (ch10.lt_id = '' or ch10.lt_id  is null)                         ) more_than1030,					
                                    					
            SETUP_CALENDER_PERIOD.clp_description                  
                                    
            From  att_attendance_schedule,setup_calender_period,att_shift
            Where                   SETUP_CALENDER_PERIOD.CLP_ID= att_attendance_schedule.clp_id    and
                                    att_attendance_schedule.ats_id = att_shift.ats_id               and
                                    att_attendance_schedule.atd_status           = 1                and                                                   
                                    att_shift.ATS_NONWORKING                     = 0                and          
                                    att_attendance_schedule.clp_id   between " + prevclp + @"  and    " + selCLPID + @"  and                       
                                    att_attendance_schedule.emp_id               = " + prm + @"p0                                  
            Group by ass_id, emp_id, att_attendance_schedule.clp_id, atd_status,SETUP_CALENDER_PERIOD.clp_description order by SETUP_CALENDER_PERIOD.clp_description ";


                }

            }
            else if (oDB.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                // Oracle splits at 6 in the same way. These two texts differ from the SQL Server
                // ones only in the Mod form of Avg_worked.
                if (_clpId <= 6)
                {
                    // As in the SQL Server branch, the range test sits in a regular string with an
                    // explicit \r\n, and the rows are sorted by description text.
                    SQLString = @"select      distinct (att_attendance_schedule.emp_id),
                        att_attendance_schedule.clp_id,     
                                                 
            (     Select      count(ch4.ass_id) 
                  From        att_attendance_schedule ch4,ATT_SHIFT shft4
                  Where       ch4.emp_id = att_attendance_schedule.emp_id                          and 
                              ch4.clp_id = att_attendance_schedule.clp_id                          and
                              ch4.atd_status = att_attendance_schedule.atd_status                  and
                              ch4.atd_late_in = 1                                                  and
                              ch4.ats_id = shft4.ats_id                                            and
                              shft4.ATS_NONWORKING = 0                                             and 
                              (ch4.lt_id = '' or ch4.lt_id  is null)                                ) late,
                                    
            
            (     Select      round(( (Sum(floor(ch7.ATD_WORKED_HOURS)) +  
                              floor((Sum((100*(ch7.ATD_WORKED_HOURS - floor(ch7.ATD_WORKED_HOURS) )) )/60))  + 
                              ((Mod(( (Sum((100*(ch7.ATD_WORKED_HOURS - floor(ch7.ATD_WORKED_HOURS) )) )) / 60),1) * 60) / 100)   ) )/ count(*),2) averagecalc
                  From        att_attendance_schedule ch7,ATT_SHIFT shft7
                  Where       ch7.emp_id = att_attendance_schedule.emp_id                           and 
                              ch7.clp_id = att_attendance_schedule.clp_id                           and
                              ch7.atd_status = att_attendance_schedule.atd_status                   and
                              ch7.ats_id = shft7.ats_id                                             and
                              shft7.ATS_NONWORKING  =  0                                            and
                              (ch7.lt_id = '' or ch7.lt_id  is null   )                              ) Avg_worked,
            
            
            (     Select            Count(ch8.ass_id)
                  From        att_attendance_schedule ch8,ATT_SHIFT shft8
                  Where       ch8.emp_id = att_attendance_schedule.emp_id                           and 
                              ch8.clp_id = att_attendance_schedule.clp_id                           and
                              ch8.atd_status = att_attendance_schedule.atd_status                   and
                              ch8.atd_worked_hours < 9.0                                            and
                              ch8.ats_id = shft8.ats_id                                             and
                              shft8.ATS_NONWORKING = 0                                              and 
                              (ch8.lt_id = '' or ch8.lt_id  is null)                                  ) less_than_9,
            
            (     Select            Count(ch9.ass_id)
                  From        att_attendance_schedule ch9,ATT_SHIFT shft9
                  Where       ch9.emp_id = att_attendance_schedule.emp_id                           and 
                                    ch9.clp_id = att_attendance_schedule.clp_id                     and
                                    ch9.atd_status = att_attendance_schedule.atd_status             and
                                    ch9.atd_worked_hours between 9.0 and 10.30                      and 
                                    ch9.ats_id = shft9.ats_id                                       and
                                    shft9.ATS_NONWORKING=0                                          and 
                                    (ch9.lt_id = '' or ch9.lt_id  is null)                           ) between_9and1030,
                                    
                                    
            (     Select            Count(ch10.ass_id)
                  From              att_attendance_schedule ch10,ATT_SHIFT shft10
                  Where             ch10.emp_id = att_attendance_schedule.emp_id                    and 
                                    ch10.clp_id = att_attendance_schedule.clp_id                    and
                                    ch10.atd_status = att_attendance_schedule.atd_status            and
                                    ch10.atd_worked_hours > 10.30                                   and
                                    ch10.ats_id = shft10.ats_id                                     and
                                    shft10.ATS_NONWORKING=0                                         and 
                                    (ch10.lt_id = '' or ch10.lt_id  is null)                         ) more_than1030,
                                    
            SETUP_CALENDER_PERIOD.clp_description                  
                                    
            From  att_attendance_schedule,setup_calender_period,att_shift
            Where                   SETUP_CALENDER_PERIOD.CLP_ID= att_attendance_schedule.clp_id    and
                                    att_attendance_schedule.ats_id = att_shift.ats_id               and
                                    att_attendance_schedule.atd_status           = 1                and                                                   
                                    att_shift.ATS_NONWORKING                     = 0                and          
                                    att_attendance_schedule.clp_id              <= " + _clpId + "  and                       \r\n                                    att_attendance_schedule.emp_id               = " + prm + @"p0                                  
            Group by ass_id, emp_id, att_attendance_schedule.clp_id, atd_status,SETUP_CALENDER_PERIOD.clp_description order by SETUP_CALENDER_PERIOD.clp_description ";

                }
                else
                {
                    selCLPID = _clpId;
                    // _clpId 12 gives prevclp 7, so periods 7 to 12 are read.
                    prevclp = _clpId - 5;
                    // This is the same text as the Oracle branch above except for the range, and
                    // it is still ordered by description text.
                    SQLString = @"select      distinct (att_attendance_schedule.emp_id),
                        att_attendance_schedule.clp_id,     
                                                 
            (     Select      count(ch4.ass_id) 
                  From        att_attendance_schedule ch4,ATT_SHIFT shft4
                  Where       ch4.emp_id = att_attendance_schedule.emp_id                          and 
                              ch4.clp_id = att_attendance_schedule.clp_id                          and
                              ch4.atd_status = att_attendance_schedule.atd_status                  and
                              ch4.atd_late_in = 1                                                  and
                              ch4.ats_id = shft4.ats_id                                            and
                              shft4.ATS_NONWORKING = 0                                             and 
                              (ch4.lt_id = '' or ch4.lt_id  is null)                                ) late,
                                    
            
            (     Select      round(( (Sum(floor(ch7.ATD_WORKED_HOURS)) +  
                              floor((Sum((100*(ch7.ATD_WORKED_HOURS - floor(ch7.ATD_WORKED_HOURS) )) )/60))  + 
                              ((Mod(( (Sum((100*(ch7.ATD_WORKED_HOURS - floor(ch7.ATD_WORKED_HOURS) )) )) / 60),1) * 60) / 100)   ) )/ count(*),2) averagecalc
                  From        att_attendance_schedule ch7,ATT_SHIFT shft7
                  Where       ch7.emp_id = att_attendance_schedule.emp_id                           and 
                              ch7.clp_id = att_attendance_schedule.clp_id                           and
                              ch7.atd_status = att_attendance_schedule.atd_status                   and
                              ch7.ats_id = shft7.ats_id                                             and
                              shft7.ATS_NONWORKING  =  0                                            and
                              (ch7.lt_id = '' or ch7.lt_id  is null   )                              ) Avg_worked,
            
            
            (     Select            Count(ch8.ass_id)
                  From        att_attendance_schedule ch8,ATT_SHIFT shft8
                  Where       ch8.emp_id = att_attendance_schedule.emp_id                           and 
                              ch8.clp_id = att_attendance_schedule.clp_id                           and
                              ch8.atd_status = att_attendance_schedule.atd_status                   and
                              ch8.atd_worked_hours < 9.0                                            and
                              ch8.ats_id = shft8.ats_id                                             and
                              shft8.ATS_NONWORKING = 0                                              and 
                              (ch8.lt_id = '' or ch8.lt_id  is null)                                  ) less_than_9,
            
            (     Select            Count(ch9.ass_id)
                  From        att_attendance_schedule ch9,ATT_SHIFT shft9
                  Where       ch9.emp_id = att_attendance_schedule.emp_id                           and 
                                    ch9.clp_id = att_attendance_schedule.clp_id                     and
                                    ch9.atd_status = att_attendance_schedule.atd_status             and
                                    ch9.atd_worked_hours between 9.0 and 10.30                      and 
                                    ch9.ats_id = shft9.ats_id                                       and
                                    shft9.ATS_NONWORKING=0                                          and 
                                    (ch9.lt_id = '' or ch9.lt_id  is null)                           ) between_9and1030,
                                    
                                    
            (     Select            Count(ch10.ass_id)
                  From              att_attendance_schedule ch10,ATT_SHIFT shft10
                  Where             ch10.emp_id = att_attendance_schedule.emp_id                    and 
                                    ch10.clp_id = att_attendance_schedule.clp_id                    and
                                    ch10.atd_status = att_attendance_schedule.atd_status            and
                                    ch10.atd_worked_hours > 10.30                                   and
                                    ch10.ats_id = shft10.ats_id                                     and
                                    shft10.ATS_NONWORKING=0                                         and 
                                    (ch10.lt_id = '' or ch10.lt_id  is null)                         ) more_than1030,
                                    
            SETUP_CALENDER_PERIOD.clp_description                  
                                    
            From  att_attendance_schedule,setup_calender_period,att_shift
            Where                   SETUP_CALENDER_PERIOD.CLP_ID= att_attendance_schedule.clp_id    and
                                    att_attendance_schedule.ats_id = att_shift.ats_id               and
                                    att_attendance_schedule.atd_status           = 1                and                                                   
                                    att_shift.ATS_NONWORKING                     = 0                and          
                                    att_attendance_schedule.clp_id   between " + prevclp + @"  and    " + selCLPID + @"  and                       
                                    att_attendance_schedule.emp_id               = " + prm + @"p0                                  
            Group by ass_id, emp_id, att_attendance_schedule.clp_id, atd_status,SETUP_CALENDER_PERIOD.clp_description order by SETUP_CALENDER_PERIOD.clp_description ";
                }

            }
            // Only the employee is bound, as p0.
            DataSet dts = ExecuteQuery(oDB, SQLString, _empId);
            Envelope envelope = new Envelope();
            envelope.SetMaster(dts);
            return envelope;
        }

        #endregion

        #region fetching recordset of login employee by loginemp

        /// <summary>
        /// Returns the login employee's daily rows for the period, with the leave description.
        /// There is no shift join, so non-working days are included.
        /// </summary>
        public IEnvelope SelectAttendanceDetailByLoginUserAndClpId(string _clpid, string _empId)
        {
            string strQuery = string.Empty;
            string strSql = string.Empty;
            System.Text.StringBuilder st = new StringBuilder();
            Database oDB = DatabaseFactory.CreateDatabase();
            StringBuilder sbWhere = new StringBuilder();
            string prm = ParameterPrefix(oDB);

            if (oDB.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                // With no joins, every schedule row of the employee in the period comes back,
                // leave days included, in schdate order. status is null for a row whose lt_id is
                // null or matches no leave type. There is no name column and no ATS_NONWORKING
                // column, unlike SelectAttendanceDetailByClpIdAndEmpId.
                strQuery = @"	SELECT ATD_SCHEDULE_DATE schdate, 			
                        ATD_ACTUAL_ARRIVAL_TIME clockIn, 			
                        ATD_ACTUAL_DEPARTURE_TIME clockOut, 			
                        ATD_WORKED_HOURS workhour, 			
                        ATD_LATE_IN late,
                        ATD_LATE_MINUTES lateTime,
                        ATD_REMARKS comments, 			
                       (   select lt_description  from setup_leavetype 				
                            Where setup_leavetype.lt_id = ATT_ATTENDANCE_SCHEDULE.lt_id ) status				
                        FROM  ATT_ATTENDANCE_SCHEDULE
                        WHERE ATT_ATTENDANCE_SCHEDULE.CLP_ID = " + prm + @"p0 AND
                        ATT_ATTENDANCE_SCHEDULE.EMP_ID = " + prm + @"p1
                        ORDER BY schdate"; ;
            }
            else if (oDB.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                // This matches the SQL Server text apart from layout. Only the placeholder sign
                // differs when it runs.
                strQuery = @"	SELECT ATD_SCHEDULE_DATE schdate, 
                        ATD_ACTUAL_ARRIVAL_TIME clockIn, 
                        ATD_ACTUAL_DEPARTURE_TIME clockOut, 
                        ATD_WORKED_HOURS workhour, 
                        ATD_LATE_IN late,
                        ATD_LATE_MINUTES lateTime,
                        ATD_REMARKS comments, 
                        (   select lt_description  from setup_leavetype 
                            Where setup_leavetype.lt_id = ATT_ATTENDANCE_SCHEDULE.lt_id ) status
                        FROM  ATT_ATTENDANCE_SCHEDULE
                        WHERE ATT_ATTENDANCE_SCHEDULE.CLP_ID = " + prm + @"p0 AND
                        ATT_ATTENDANCE_SCHEDULE.EMP_ID = " + prm + @"p1
                        ORDER BY schdate"; ;
            }
            // p0 is the period and p1 the employee, in the order the text expects.
            DataSet dts = ExecuteQuery(oDB, strQuery, _clpid, _empId);
            Envelope envelope = new Envelope();
            envelope.SetMaster(dts);
            return envelope;
        }
        #endregion

        #region ICRUDOperations Members

        /// <summary>
        /// Every ICRUDOperations member here throws NotSupportedException before touching its
        /// argument or the database, so the class only reads. Any write routed to it fails at once.
        /// </summary>
        public int Activate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Deactivate fails the same way, whatever _envelope holds.
        /// </summary>
        public int Deactivate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Create is not offered: this class writes no attendance rows.
        /// </summary>
        public int Create(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Update throws in the same way.
        /// </summary>
        public int Update(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Delete throws in the same way.
        /// </summary>
        public int Delete(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// SelectByID throws, so the named Select methods above are the only reads.
        /// </summary>
        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// SelectAll throws whatever RecordStatus is passed.
        /// </summary>
        public IEnvelope SelectAll(RecordStatus _status)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
