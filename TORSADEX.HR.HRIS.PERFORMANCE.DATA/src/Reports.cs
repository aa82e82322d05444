/*
 * Builds read-only report datasets for the performance and HR modules by assembling SQL text at
 * run time and returning the result as the master object of a new Envelope. Report methods read
 * their filters from a CriteriaSchema or LeavesSchema taken from the incoming envelope, from plain
 * string arguments, or from static Utilities values, depending on the method. Dialect-specific
 * fragments are chosen by testing whether the provider factory's type name contains OracleClient
 * or SqlClient. Filter values are registered through AddParameter, which returns a placeholder
 * name, and the shared ExecuteDataSet attaches those values to the command in the same order
 * before running it. The CRUD and lookup members required by the interfaces never touch the
 * database.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;

namespace TORSADEX.HR.HRIS.PERFORMANCE.DATA
{
    /// <summary>
    /// Holds no instance fields. Every method creates its own Database through
    /// DatabaseFactory.CreateDatabase() and its own parameter list, so the only state that carries
    /// over between calls is the static Utilities values that some report methods read.
    /// </summary>
    internal class Reports : IDBReports, ICRUDOperations
    {
        /// <summary>
        /// Activation is not supported for reports and always throws.
        /// </summary>
        public int Activate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }
        /// <summary>
        /// Deactivation is refused the same way as activation, with NotSupportedException, so a
        /// caller driving reports through ICRUDOperations must call neither of them.
        /// </summary>
        public int Deactivate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }
        /// <summary>
        /// Report data is read-only. The write operations do nothing and return 0.
        /// </summary>
        public int Create(IEnvelope _envelope)
        {
            return 0;
        }
        /// <summary>
        /// Update and Delete behave like Create: they ignore the envelope, touch no database and
        /// report 0.
        /// </summary>
        public int Update(IEnvelope _envelope)
        {
            return 0;
        }
        public int Delete(IEnvelope _envelope)
        {
            return 0;
        }
        /// <summary>
        /// The lookups return null, since reports are fetched through the specific Get methods.
        /// </summary>
        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            return null;
        }
        /// <summary>
        /// The status argument is ignored. The method returns null for any status, so callers must
        /// check the result before using it.
        /// </summary>
        public IEnvelope SelectAll(RecordStatus _status)
        {
            return null;
        }

        // For 'Assessment Gantt Chart' and 'Tree View' Upper Level Reports
        public IEnvelope GetAssessmentGanttChartReportData(IEnvelope _envelope)
        {
            // The cast, the database creation and the query all sit inside this try, so any
            // failure among them reaches the caller as the plain Exception built in the catch
            // below.
            try
            {

                // The envelope's master must be a CriteriaSchema. Any other object makes this cast
                // throw, and a null envelope throws before the cast is reached.
                CriteriaSchema _criteria = ( CriteriaSchema ) _envelope.GetMaster();
                // CreateDatabase with no name gives the default database configured for Enterprise
                // Library. Its provider factory is what every OracleClient and SqlClient test
                // below inspects to choose SQL syntax.
                Database _database = DatabaseFactory.CreateDatabase();
                // Each AddParameter call appends one value here and names it from the current
                // count. The list therefore belongs to this one command and is handed to
                // ExecuteDataSet together with the finished SQL.
                List<KeyValuePair<string, object>> _parameters = new List<KeyValuePair<string, object>>();

                string _sqlCommand = "";
                // Distinct removes rows that are identical in every selected column. Rows that
                // differ only in Accessor stay apart, so a slot with two assessors gives two rows.
                _sqlCommand += "    Select Distinct SYS_CONFIG_COMPANY.CPY_NAME as Company, ";
                _sqlCommand += "           SETUP_DEPARTMENT.DPT_TITLE as Department, ";
                // Only the Oracle and SQL Server client providers get a name column. Any other
                // provider leaves this select list without it.
                if (_database.DbProviderFactory.ToString().Contains("OracleClient"))
                {
                    // Oracle's || operator joins first and last name with a single space between
                    // them. The result is aliased Applicant so the ORDER BY at the end can sort on
                    // it.
                    _sqlCommand += "     Nvl( SETUP_EMPLOYEE.EMP_FIRSTNAME, '' ) || ' ' || Nvl( SETUP_EMPLOYEE.EMP_LASTNAME, '' ) As Applicant, ";
                }
                else if (_database.DbProviderFactory.ToString().Contains("SqlClient"))
                {
                    // SQL Server builds the same Applicant text with '+'. IsNULL turns a missing
                    // first or last name into '', because under the default settings a '+' with a
                    // NULL operand makes the whole name NULL.
                    _sqlCommand += "     IsNULL( SETUP_EMPLOYEE.EMP_FIRSTNAME, '' ) + ' ' + IsNULL( SETUP_EMPLOYEE.EMP_LASTNAME, '' ) As Applicant, ";
                }
                // Position comes from the outer-joined JPFL_JD, so an employee whose latest
                // placement has no position still appears, with a null Position_Applied, unless
                // the position filter below is set.
                _sqlCommand += "           JPFL_JD.JD_TITLE as Position_Applied, ";
                _sqlCommand += "           PRFM_ASMNTPLANSTAGE.PLNSTG_ID as StageId, ";
                _sqlCommand += "           PRFM_ASMNTPLANSTAGE.PLNSTG_TITLE as Event, ";
                // DateUserSch is the slot date that the provider-specific date filter below tests
                // against the criteria range.
                _sqlCommand += "           PRFM_ASMNTSCHDETAIL.ASMSCHDT_DATEUSERSCH as DateUserSch, ";
                _sqlCommand += "           Assessor.EMP_FIRSTNAME as Accessor, ";
                // The sort order column is selected because, with Select Distinct, the ORDER BY at
                // the end may only use columns that appear in the select list.
                _sqlCommand += "           PRFM_ASMNTPLANSTAGE.PLNSTG_SORTORDER ";
                // The FROM list mixes comma-separated tables with explicit joins. The comma tables
                // are tied together by the equality tests in the WHERE clause, which act as inner
                // joins.
                _sqlCommand += "      From SETUP_EMPLOYEE, ";
                // This outer join keeps placements whose JD_ID is null or has no matching position
                // row.
                _sqlCommand += "           SETUP_EMPLOYEEPLACEMENT LEFT OUTER JOIN JPFL_JD On ";
                _sqlCommand += "                ( SETUP_EMPLOYEEPLACEMENT.JD_ID = JPFL_JD.JD_ID ), ";
                _sqlCommand += "           SYS_CONFIG_COMPANY, ";
                _sqlCommand += "           SETUP_DEPARTMENT, ";
                _sqlCommand += "           PRFM_ASMNTSCHEDULE, ";
                // The assessor joins are outer joins, so a schedule slot with no assessor still
                // appears, with a null Accessor.
                _sqlCommand += "           PRFM_ASMNTSCHDETAIL Left Join PRFM_ASMNTSCHASESOR On ";
                _sqlCommand += "           PRFM_ASMNTSCHASESOR.ASMSCHDT_ID = PRFM_ASMNTSCHDETAIL.ASMSCHDT_ID ";
                // SETUP_EMPLOYEE appears a second time under the alias Assessor, so the
                // applicant's name and the assessor's first name come from different rows of the
                // same table.
                _sqlCommand += "           Left join SETUP_EMPLOYEE Assessor On ";
                _sqlCommand += "                Assessor.Emp_Id = PRFM_ASMNTSCHASESOR.SCHASR_ASSESSORID, ";
                _sqlCommand += "           PRFM_ASMNTPLANSTAGE ";
                // Every condition in this chain ends with 'and', so the provider-specific date
                // test appended next is what closes the chain.
                _sqlCommand += "     Where SETUP_EMPLOYEEPLACEMENT.EMP_ID = SETUP_EMPLOYEE.EMP_ID and ";
                // Only each employee's latest placement (highest PL_PERIOD) is used, so a person
                // appears under their current company, department and position.
                _sqlCommand += "           SETUP_EMPLOYEEPLACEMENT.PL_PERIOD = ( Select Max(P.PL_PERIOD)  ";
                _sqlCommand += "                                                   From SETUP_EMPLOYEEPLACEMENT P ";
                _sqlCommand += "                                                  Where P.EMP_ID = SETUP_EMPLOYEEPLACEMENT.EMP_ID ) and ";
                _sqlCommand += "           SETUP_EMPLOYEEPLACEMENT.PL_COMPANY = SYS_CONFIG_COMPANY.CPY_ID and ";
                _sqlCommand += "           SETUP_EMPLOYEEPLACEMENT.PL_DEPARTMENT = SETUP_DEPARTMENT.DPT_ID and ";
                // The schedule is tied to the employee as its candidate, so only people who have
                // an assessment schedule appear in the chart.
                _sqlCommand += "           PRFM_ASMNTSCHEDULE.ASMSCH_CANDIDATEID = SETUP_EMPLOYEE.EMP_ID and ";
                // Each schedule detail row is one stage slot of that schedule, and the next test
                // pulls that stage's title and sort order.
                _sqlCommand += "           PRFM_ASMNTSCHDETAIL.ASMSCH_ID = PRFM_ASMNTSCHEDULE.ASMSCH_ID and ";
                _sqlCommand += "           PRFM_ASMNTPLANSTAGE.PLNSTG_ID = PRFM_ASMNTSCHDETAIL.PLNSTG_ID and ";
                // The two providers filter differently. Oracle requires the user date to be on or
                // after the start date and the scheduled end to be on or before the end date,
                // while SQL Server tests only the user date against both bounds.
                if (_database.DbProviderFactory.ToString().Contains("OracleClient"))
                {
                    // The month abbreviation comes from the current culture, and To_Date is given
                    // no format mask, so the session's date settings must read it.
                    _sqlCommand += " PRFM_ASMNTSCHDETAIL.ASMSCHDT_DATEUSERSCH >= To_Date( '" + _criteria.DateStart.ToString("dd/MMM/yyyy") + "' ) and ";
                    // On Oracle a slot qualifies only if its scheduled end falls on or before the
                    // end date, so a slot whose user date lies in range but whose end runs past
                    // the range is left out.
                    _sqlCommand += " PRFM_ASMNTSCHDETAIL.ASMSCHDT_DATESCHEDULEDEND <= To_Date( '" + _criteria.DateEnd.ToString("dd/MMM/yyyy") + "' ) ";
                }
                else if (_database.DbProviderFactory.ToString().Contains("SqlClient"))
                {
                    // Style 103 is dd/mm/yyyy. Converting the column to text and back drops its
                    // time part, so BETWEEN compares whole days: a slot at 14:00 on the end day
                    // still falls inside the range.
                    _sqlCommand += " Convert( DateTime, Convert( Char, PRFM_ASMNTSCHDETAIL.ASMSCHDT_DATEUSERSCH, 103 ), 103 ) Between ";
                    // The criteria dates are formatted as dd/MM/yyyy to match style 103. A
                    // different format string would swap day and month or fail to convert.
                    _sqlCommand += " Convert( DateTime, Convert( Char,'" + _criteria.DateStart.ToString( "dd/MM/yyyy" ) + "', 103 ), 103 ) and ";
                    // BETWEEN includes both ends, so slots on the start day and on the end day
                    // both qualify.
                    _sqlCommand += " Convert( DateTime, Convert( Char,'" + _criteria.DateEnd.ToString( "dd/MM/yyyy" ) + "', 103 ), 103 ) ";
                }

                // "0" means no company filter. The id is converted to an int before it is
                // concatenated, so non-numeric text throws FormatException, and a null string
                // becomes 0.
                if (_criteria.CompanyId != "0")
                {
                    // The company id is embedded as a converted int, while the ids below go
                    // through AddParameter. Each filter begins with ' and' because the date test
                    // has already closed the chain.
                    _sqlCommand += " and SYS_CONFIG_COMPANY.CPY_ID = " + Convert.ToInt32(_criteria.CompanyId) + "";
                }
                if (_criteria.DepartmentId != "0")
                {
                    // AddParameter records the department id and returns its placeholder, ':pN' on
                    // Oracle or '@pN' elsewhere. ExecuteDataSet later binds the value as text
                    // under that name.
                    _sqlCommand += " and SETUP_DEPARTMENT.DPT_ID = " + AddParameter(_database, _parameters, _criteria.DepartmentId) + " ";
                }
                if (_criteria.CandidateId != "0")
                {
                    // The candidate filter restricts the chart to one applicant's schedule slots.
                    _sqlCommand += " and SETUP_EMPLOYEE.EMP_ID = " + AddParameter(_database, _parameters, _criteria.CandidateId) + " ";
                }
                if (_criteria.JobProfileId != "0")
                {
                    // Filtering on JPFL_JD.JD_ID removes the rows where the outer join found no
                    // position, because a null id never equals the bound value.
                    _sqlCommand += " and JPFL_JD.JD_ID = " + AddParameter(_database, _parameters, _criteria.JobProfileId) + " ";
                }

                // This ordering groups rows by department, position and person, then by stage
                // order and scheduled date, which is the order the chart reads them in.
                _sqlCommand += "Order By SETUP_DEPARTMENT.DPT_TITLE, ";
                _sqlCommand += "         JPFL_JD.JD_TITLE, ";
                // Applicant is the alias from the select list, so this sorts on the concatenated
                // name text, not on a column of SETUP_EMPLOYEE.
                _sqlCommand += "         Applicant,";
                _sqlCommand += "         PRFM_ASMNTPLANSTAGE.PLNSTG_SORTORDER, ";
                _sqlCommand += "         PRFM_ASMNTSCHDETAIL.ASMSCHDT_DATEUSERSCH";

                // Runs the finished text with the parameters collected above, in the order
                // AddParameter handed out their names.
                DataSet _dataSet = ExecuteDataSet(_database, _sqlCommand, _parameters);
                Envelope _env = new Envelope();
                // A new Envelope carries the DataSet as its master object, and the caller reads
                // the report rows from it.
                _env.SetMaster(_dataSet);

                return _env;
            }
            catch (Exception _exception)
            {
                // Only the message is rethrown. The original exception type, stack trace and inner
                // exception are not carried on.
                throw new Exception(_exception.Message);
            }
        }

        // For 'HR Actions' and 'Tree View' Upper Level Reports
        public IEnvelope GetHrActionReportData(IEnvelope _envelope)
        {
            // This method has no try/catch, so a failed cast or a database error reaches the
            // caller with its own exception type and stack trace.
            CriteriaSchema _criteria = (CriteriaSchema)_envelope.GetMaster();
            Database _database = DatabaseFactory.CreateDatabase();
            List<KeyValuePair<string, object>> _parameters = new List<KeyValuePair<string, object>>();
            // The text starts with ' Select ', and the provider branch supplies the first column,
            // the employee's full name aliased Employee.
            string _sqlCommand = " Select ";
            if (_database.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                _sqlCommand += "     Nvl( SETUP_EMPLOYEE.EMP_FIRSTNAME, '' ) || ' ' || Nvl( SETUP_EMPLOYEE.EMP_LASTNAME, '' ) As Employee, ";
            }
            else if (_database.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                _sqlCommand += "     IsNULL( SETUP_EMPLOYEE.EMP_FIRSTNAME, '' ) + ' ' + IsNULL( SETUP_EMPLOYEE.EMP_LASTNAME, '' ) As Employee, ";
            }
            // Effective_Date, the gross salary before and after, and the increase rate come
            // straight from the action row.
            _sqlCommand += " PRFM_ACTION.ACT_DATE as Effective_Date, ";
            _sqlCommand += " PRFM_ACTION.ACT_CURRGROSSSAL as Current_Gross, ";
            _sqlCommand += " PRFM_ACTION.ACT_INCRRATE as Increase, ";
            _sqlCommand += " PRFM_ACTION.ACT_FINALGROSSSAL as Revised_Gross, ";
            // The Existing_ and Current_ columns use the company, department and position stored
            // on the action. The MovedTo_ and PromotedTo_ columns use the same tables joined again
            // under the aliases COMPANY, DEPARTMENT and JOBPROFILE on the revised ids.
            _sqlCommand += " SYS_CONFIG_COMPANY.CPY_NAME as Existing_COMPANY, ";
            _sqlCommand += " SETUP_DEPARTMENT.DPT_TITLE Existing_DEPARTMENT, ";
            _sqlCommand += " JPFL_JD.JD_TITLE as Current_Job_Position, ";
            _sqlCommand += " COMPANY.CPY_NAME as MovedTo_COMPANY, ";
            _sqlCommand += " DEPARTMENT.DPT_TITLE MovedTo_DEPARTMENT, ";
            _sqlCommand += " JOBPROFILE.JD_TITLE as PromotedTo_Job_Position, ";
            // This subquery matches ACT.ACT_ID to the outer row's own ACT_ID. It therefore gives
            // this action's date when its type nature is 'Increment' and NULL otherwise, not the
            // latest increment of the employee.
            _sqlCommand += " (Select ";
            _sqlCommand += " Max(ACT.ACT_DATE)          ";
            _sqlCommand += " From          ";
            _sqlCommand += " PRFM_ACTION ACT,      ";
            _sqlCommand += " SYS_PRFM_ACTIONTYPE     ";
            _sqlCommand += " where          ";
            _sqlCommand += " ACT.ACT_ID=PRFM_ACTION.ACT_ID and                             ";
            _sqlCommand += " PRFM_ACTION.ACTTYP_ID=SYS_PRFM_ACTIONTYPE.ACTTYP_ID and      ";
            _sqlCommand += " SYS_PRFM_ACTIONTYPE.ACTTYP_NATURE='Increment'      ";
            _sqlCommand += " ) as Date_Of_Last_Increment,         ";
            // Same pattern as above for 'Promotion': this row's date, or NULL.
            _sqlCommand += " (          ";
            _sqlCommand += " Select          ";
            _sqlCommand += " Max(ACT.ACT_DATE)          ";
            _sqlCommand += " From          ";
            _sqlCommand += " PRFM_ACTION ACT,      ";
            _sqlCommand += " SYS_PRFM_ACTIONTYPE     ";
            _sqlCommand += " where          ";
            _sqlCommand += " ACT.ACT_ID=PRFM_ACTION.ACT_ID and                             ";
            _sqlCommand += " PRFM_ACTION.ACTTYP_ID=SYS_PRFM_ACTIONTYPE.ACTTYP_ID and      ";
            _sqlCommand += " SYS_PRFM_ACTIONTYPE.ACTTYP_NATURE='Promotion'      ";
            _sqlCommand += " ) as Date_Of_Last_Promotion    ";
            // All eight tables are inner-joined through WHERE, so an action is left out if it
            // lacks any of its current or revised company, department or position ids, or if one
            // of those ids has no row.
            _sqlCommand += " From     ";
            _sqlCommand += " SETUP_EMPLOYEE,    ";
            _sqlCommand += " SYS_CONFIG_COMPANY,    ";
            _sqlCommand += " SETUP_DEPARTMENT,    ";
            _sqlCommand += " JPFL_JD,    ";
            _sqlCommand += " SYS_CONFIG_COMPANY COMPANY,    ";
            _sqlCommand += " SETUP_DEPARTMENT DEPARTMENT,    ";
            _sqlCommand += " JPFL_JD JOBPROFILE,     ";
            _sqlCommand += " PRFM_ACTION    ";
            _sqlCommand += " Where     ";
            // Only actions with status 'Approved' are listed, and every other status is excluded.
            _sqlCommand += " PRFM_ACTION.ACT_STATUS='Approved' and    ";
            // The employee and the three current-side lookups use the ids recorded on the action,
            // not the employee's placement.
            _sqlCommand += " SETUP_EMPLOYEE.EMP_ID=PRFM_ACTION.EMP_ID and    ";
            _sqlCommand += " SYS_CONFIG_COMPANY.CPY_ID=PRFM_ACTION.CPY_ID and    ";
            _sqlCommand += " SETUP_DEPARTMENT.DPT_ID=PRFM_ACTION.DPT_ID and    ";
            _sqlCommand += " JPFL_JD.JD_ID=PRFM_ACTION.JD_ID and    ";
            // The revised-side lookups use the ACT_REV* ids through the second copies of the
            // company, department and position tables.
            _sqlCommand += " COMPANY.CPY_ID=PRFM_ACTION.ACT_REVCPY_ID and    ";
            _sqlCommand += " DEPARTMENT.DPT_ID=PRFM_ACTION.ACT_REVDPT_ID and    ";
            _sqlCommand += " JOBPROFILE.JD_ID=PRFM_ACTION.ACT_REVJD_ID and    ";
            // Only rows dated on the employee's latest action date are kept. Two actions on that
            // same date both appear.
            _sqlCommand += " PRFM_ACTION.ACT_DATE=     ";
            _sqlCommand += " (Select Max(ACT.ACT_DATE)     ";
            _sqlCommand += " From PRFM_ACTION ACT      ";
            _sqlCommand += " Where    ";
            _sqlCommand += " ACT.EMP_ID=PRFM_ACTION.EMP_ID) and  ";
            
            // Every optional filter ends with "and", and the closing "1 = 1" completes the chain,
            // whether or not any filter was added.
            if (_criteria.CompanyId != "0")
            {
                // The company id is converted to int and embedded, while the other filters use
                // AddParameter placeholders. Each filter ends with 'and' so that the closing '1 =
                // 1' below completes the chain.
                _sqlCommand += " SYS_CONFIG_COMPANY.CPY_ID = " + Convert.ToInt32(_criteria.CompanyId) + " and     ";
            }
            if (_criteria.DepartmentId != "0")
            {
                _sqlCommand += " SETUP_DEPARTMENT.DPT_ID = " + AddParameter(_database, _parameters, _criteria.DepartmentId) + " and     ";
            }
            if (_criteria.JobProfileId != "0")
            {
                // This filters on the current position recorded on the action (JPFL_JD), not on
                // the position the employee was promoted to.
                _sqlCommand += " JPFL_JD.JD_ID = " + AddParameter(_database, _parameters, _criteria.JobProfileId) + " and     ";
            }
            if (_criteria.CandidateId != "0")
            {
                // With a candidate set, the report shows only that employee's action rows on their
                // latest action date.
                _sqlCommand += " SETUP_EMPLOYEE.EMP_ID = " + AddParameter(_database, _parameters, _criteria.CandidateId) + " and     ";
            }
            _sqlCommand += "1 = 1";
            // Sorting by ACT_ID lists rows in action id order, not grouped by employee or by date.
            _sqlCommand += " Order By  PRFM_ACTION.ACT_ID ";

            // Parameters are numbered in the order the filters were appended. With department and
            // candidate set and no position filter, they are p0 and p1.
            DataSet _dataSet = ExecuteDataSet(_database, _sqlCommand, _parameters);
            Envelope _env = new Envelope();
            _env.SetMaster(_dataSet);
            return _env;
        }

        // For 'Capability Review' Upper Level Reports
        public IEnvelope GetCapabilityReviewReportData(IEnvelope _envelope)
        {
            // The criteria come from the envelope's master and must be a CriteriaSchema. This cast
            // sits outside the try, so a wrong type throws its own exception.
            CriteriaSchema _criteria = ( CriteriaSchema ) _envelope.GetMaster();
            Database _database = DatabaseFactory.CreateDatabase();
            IEnvelope _env = new Envelope();
            List<KeyValuePair<string, object>> _parameters = new List<KeyValuePair<string, object>>();

            string _sqlCommand = "";

            // From here on, every failure is rethrown as a plain Exception that carries only the
            // message.
            try
            {
                // Emp_Id is returned as its own column next to the display name Assesse, so each
                // row can be linked back to the employee.
                _sqlCommand += "     Select SETUP_EMPLOYEE.EMP_ID as Emp_Id, ";
                if (_database.DbProviderFactory.ToString().Contains("OracleClient"))
                {
                    _sqlCommand += "        Nvl( SETUP_EMPLOYEE.EMP_FIRSTNAME, '' ) || ' ' || Nvl( SETUP_EMPLOYEE.EMP_LASTNAME, '' ) As Assesse, ";
                }
                else if (_database.DbProviderFactory.ToString().Contains("SqlClient"))
                {
                    _sqlCommand += "        IsNULL( SETUP_EMPLOYEE.EMP_FIRSTNAME, '' ) + ' ' + IsNULL( SETUP_EMPLOYEE.EMP_LASTNAME, '' ) As Assesse, ";
                }
                // Department id and title both come from the department of the employee's latest
                // placement.
                _sqlCommand += "            SETUP_DEPARTMENT.DPT_ID as DPT_ID, ";
                _sqlCommand += "            SETUP_DEPARTMENT.DPT_TITLE as Department, ";
                // Gross_Salary is the gross from the salary period chosen further down: the latest
                // one with a non-zero gross.
                _sqlCommand += "            PAYROLL_SALMASTER.SM_DECGROSS as Gross_Salary, ";
                // Job_Position comes from the outer-joined JPFL_JD and is null when the placement
                // has no position.
                _sqlCommand += "            JPFL_JD.JD_TITLE as Job_Position, ";
                if (_database.DbProviderFactory.ToString().Contains("OracleClient"))
                {
                    // Oracle counts completed years: 23 months between the dates gives
                    // Floor(23/12) = 1.
                    _sqlCommand += "        Floor( months_between( CURRENT_DATE, SETUP_EMPLOYEE.EMP_JOINDATE ) / 12 ) As Company_Years, ";
                    // CurrentPos_Years counts from the start date of the calendar period of the
                    // latest placement, which is joined further down.
                    _sqlCommand += "        Floor( months_between( CURRENT_DATE, SETUP_CALENDER_PERIOD.CLP_DATESTART ) / 12 )  as CurrentPos_Years, ";
                }
                else if (_database.DbProviderFactory.ToString().Contains("SqlClient"))
                {
                    // DATEDIFF(YEAR) counts calendar-year boundaries, so joining in December and
                    // running the report in January gives 1 on SQL Server, where the Oracle branch
                    // gives 0.
                    _sqlCommand += "            DATEDIFF( YEAR, SETUP_EMPLOYEE.EMP_JOINDATE, GETDATE() ) As Company_Years, ";
                    _sqlCommand += "            DATEDIFF( YEAR, SETUP_CALENDER_PERIOD.CLP_DATESTART, GETDATE() ) As CurrentPos_Years,   ";
                }
                // ASTPPRSCL_DESCRIPTION is a scalar subquery. It reads a final score through the
                // derived table FinalRating and returns the Evaluation scale description whose
                // rounded-up scale equals the rounded-up score.
                _sqlCommand += "            ( SELECT ASTPPRSCL_DESCRIPTION ";
                _sqlCommand += "                FROM SYS_PRFM_ASMNTPAPERSCALE, ";
                if (_database.DbProviderFactory.ToString().Contains("OracleClient"))
                {
                    // The final rating comes from a 'Final' stage at the highest sort order of its
                    // plan. Oracle's rownum = 1 and SQL Server's top 1 each keep one arbitrary row
                    // when there are several.
                    _sqlCommand += "                     ( SELECT PRFM_ASMNTSTAGE.ASMSTG_SCORE ";
                }
                else if (_database.DbProviderFactory.ToString().Contains("SqlClient"))
                {
                    _sqlCommand += "                     ( SELECT top 1 PRFM_ASMNTSTAGE.ASMSTG_SCORE ";
                }
                // The derived table links assessment, assessment stage and plan stage, and it
                // keeps only stages whose status reads 'Final' in any letter case.
                _sqlCommand += "                              FROM PRFM_ASMNT, ";
                _sqlCommand += "                              PRFM_ASMNTSTAGE, ";
                _sqlCommand += "                              PRFM_ASMNTPLANSTAGE, SETUP_EMPLOYEE ";
                _sqlCommand += "                        WHERE ( PRFM_ASMNTSTAGE.ASM_ID = PRFM_ASMNT.ASM_ID ) And ";
                _sqlCommand += "                              ( PRFM_ASMNTSTAGE.PLNSTG_ID = PRFM_ASMNTPLANSTAGE.PLNSTG_ID ) And ";
                _sqlCommand += "                              ( Lower( PRFM_ASMNTSTAGE.ASMSTG_STATUS ) = Lower( 'Final' ) ) And ";
                // Matching the stage's sort order to the highest sort order of its own plan keeps
                // only the last stage of each plan.
                _sqlCommand += "                              ( PRFM_ASMNTPLANSTAGE.PLNSTG_SORTORDER = ( SELECT MAX( a.PLNSTG_SORTORDER) ";
                _sqlCommand += "                                                                           FROM PRFM_ASMNTPLANSTAGE a ";
                _sqlCommand += "                                                                          WHERE ( A.PLN_ID = PRFM_ASMNTPLANSTAGE.PLN_ID ) ) )  And ";
                _sqlCommand += "                              ( PRFM_ASMNT.EMP_ID = SETUP_EMPLOYEE.EMP_ID ) ";
                if (_database.DbProviderFactory.ToString().Contains("OracleClient"))
                {
                    _sqlCommand += " and rownum = 1  ) FinalRating ";
                }
                else if (_database.DbProviderFactory.ToString().Contains("SqlClient"))
                {
                    _sqlCommand += "                     ) FinalRating ";
                }
                // Only 'Evaluation' scale rows are considered, and the text match ignores case.
                _sqlCommand += "               WHERE ( Lower( SYS_PRFM_ASMNTPAPERSCALE.ASTPPRSCL_NATURE ) = Lower( 'Evaluation' ) ) And ";
                if (_database.DbProviderFactory.ToString().Contains("OracleClient"))
                {
                    // Both sides are rounded up before comparing, so a score of 3.2 matches scale
                    // 4, and a score of exactly 4 also matches scale 4.
                    _sqlCommand += "                 ( Ceil( SYS_PRFM_ASMNTPAPERSCALE.ASTPPRSCL_SCALE ) = Ceil( FinalRating.ASMSTG_SCORE ) ) ";
                }
                else if (_database.DbProviderFactory.ToString().Contains("SqlClient"))
                {
                    _sqlCommand += "                 ( CEILING( SYS_PRFM_ASMNTPAPERSCALE.ASTPPRSCL_SCALE ) = CEILING( FinalRating.ASMSTG_SCORE ) ) ";
                }
                // If no scale row matches or no final score exists, the subquery returns no row
                // and the description column is null for that employee.
                _sqlCommand += "            ) As ASTPPRSCL_DESCRIPTION ";
                // The outer FROM joins the latest placement, its department, its salary row and
                // its calendar period. These are inner joins through WHERE, so an employee missing
                // any of them is not listed.
                _sqlCommand += "       From SETUP_EMPLOYEE, ";
                _sqlCommand += "            SETUP_EMPLOYEEPLACEMENT LEFT OUTER JOIN JPFL_JD ON ";
                _sqlCommand += "                 ( JPFL_JD.JD_ID = SETUP_EMPLOYEEPLACEMENT.JD_ID ), ";
                _sqlCommand += "            SETUP_DEPARTMENT, ";
                // The salary period must equal the latest period with a non-zero gross. An
                // employee with no such period gets a null maximum, matches no salary row and
                // drops out of the report.
                _sqlCommand += "            PAYROLL_SALMASTER, ";
                _sqlCommand += "            SETUP_CALENDER_PERIOD ";
                _sqlCommand += "      Where ( SETUP_EMPLOYEE.EMP_ID = SETUP_EMPLOYEEPLACEMENT.EMP_ID ) And ";
                _sqlCommand += "            ( SETUP_EMPLOYEEPLACEMENT.PL_PERIOD = ( Select Max(E.PL_PERIOD) ";
                _sqlCommand += "                                                      From SETUP_EMPLOYEEPLACEMENT E ";
                _sqlCommand += "                                                     Where E.EMP_ID = SETUP_EMPLOYEEPLACEMENT.EMP_ID ) ) And ";
                _sqlCommand += "            ( SETUP_DEPARTMENT.DPT_ID = SETUP_EMPLOYEEPLACEMENT.PL_DEPARTMENT ) And ";
                _sqlCommand += "            ( PAYROLL_SALMASTER.EMP_ID = SETUP_EMPLOYEE.EMP_ID ) And ";
                // The latest salary period with a non-zero gross is used, so a trailing period
                // with a zero or null gross does not blank the salary column.
                _sqlCommand += "            ( PAYROLL_SALMASTER.SM_PERIOD = ( Select Max( S.SM_PERIOD ) ";
                _sqlCommand += "                                                From PAYROLL_SALMASTER S ";
                _sqlCommand += "                                               Where S.EMP_ID = PAYROLL_SALMASTER.EMP_ID And ";
                if (_database.DbProviderFactory.ToString().Contains("OracleClient"))
                {
                    _sqlCommand += "                                                     NVL( S.SM_DECGROSS, 0 ) <> 0  ) ) And ";
                }
                else if (_database.DbProviderFactory.ToString().Contains("SqlClient"))
                {
                    _sqlCommand += "                                                     IsNull( S.SM_DECGROSS, 0 ) <> 0  ) ) And ";
                }
                // The calendar period of the latest placement gives the position start date used
                // for CurrentPos_Years.
                _sqlCommand += "            ( SETUP_CALENDER_PERIOD.CLP_ID = SETUP_EMPLOYEEPLACEMENT.PL_PERIOD ) ";
                // This report has department, position and candidate filters only, and CompanyId
                // is not read here.
                if (_criteria.DepartmentId != "0")
                {
                    _sqlCommand += "        And ( SETUP_DEPARTMENT.DPT_ID = " + AddParameter(_database, _parameters, _criteria.DepartmentId) + " ) ";
                }
                if (_criteria.JobProfileId != "0")
                {
                    // Filtering on JPFL_JD.JD_ID also drops employees whose placement has no
                    // position, because the outer join leaves their JD_ID null.
                    _sqlCommand += "        And ( JPFL_JD.JD_ID = " + AddParameter(_database, _parameters, _criteria.JobProfileId) + " ) ";
                }
                if (_criteria.CandidateId != "0")
                {
                    _sqlCommand += "        And ( SETUP_EMPLOYEE.EMP_ID = " + AddParameter(_database, _parameters, _criteria.CandidateId) + " )";
                }
                // Ordering by the alias Assesse sorts employees by display name within each
                // department and position.
                _sqlCommand += "   Order By SETUP_DEPARTMENT.DPT_TITLE, ";
                _sqlCommand += "            JPFL_JD.JD_TITLE, ";
                _sqlCommand += "            Assesse ";

                // The collected parameters are bound in the order the filters were added. For
                // example, department is p0 and candidate is p1 when the position filter is off.
                DataSet _dataSet = ExecuteDataSet( _database, _sqlCommand, _parameters );
                _env.SetMaster( _dataSet );
                return _env;
            }
            catch (Exception _exception)
            {
                // Only the message is kept when this is rethrown.
                throw new Exception(_exception.Message.ToString());
            }
        }

        // For 'Department Comparison' Upper Level Reports
        public IEnvelope GetDepartmentComparisonReportData(IEnvelope _envelope)
        {
            // PeriodId drives every figure column in this report. Department and company are the
            // only other filters.
            CriteriaSchema _criteria = (CriteriaSchema)_envelope.GetMaster();
            Database _database = DatabaseFactory.CreateDatabase();
            List<KeyValuePair<string, object>> _parameters = new List<KeyValuePair<string, object>>();
            // One row is produced per department of each company. Every figure column is a
            // correlated subquery keyed on that row's company and department.
            string _sqlCommand = " Select ";
            _sqlCommand += " CPY_NAME as Company, ";
            _sqlCommand += " DPT_TITLE as Department, ";
            _sqlCommand += " (   ";
            // Count of EMP_ID counts action rows, so an employee with two increments in the period
            // adds 2, not 1.
            _sqlCommand += " Select Count(Incr.EMP_ID) ";
            _sqlCommand += " From ";
            _sqlCommand += " PRFM_ACTION Incr ";
            _sqlCommand += " Where ";
            // These counts pick actions by fixed type id, 1 here and 2 in the next column, and
            // take every status. The finalised counts and sums below take approved actions only.
            _sqlCommand += " Incr.ACTTYP_ID=1 and ";
            _sqlCommand += " Incr.ACT_DATE Between ";
            // Each period bound is its own parameter, because AddParameter gives a fresh name on
            // every call. PeriodId is therefore bound nine times in this query, as p0 to p8, and
            // DepartmentId, if set, becomes p9.
            _sqlCommand += " (Select CLP_DATESTART From SETUP_CALENDER_PERIOD Where CLP_ID=" + AddParameter(_database, _parameters, _criteria.PeriodId) + ") and ";
            _sqlCommand += " (Select CLP_DATEEND From SETUP_CALENDER_PERIOD Where CLP_ID=" + AddParameter(_database, _parameters, _criteria.PeriodId) + ") and ";
            _sqlCommand += " Incr.CPY_ID=SYS_CONFIG_COMPANY.CPY_ID and ";
            _sqlCommand += " Incr.DPT_ID=SETUP_DEPARTMENT.DPT_ID ";
            _sqlCommand += " )as Increments, ";
            _sqlCommand += " ( ";
            _sqlCommand += " Select Count(Promo.EMP_ID) ";
            _sqlCommand += " From ";
            _sqlCommand += " PRFM_ACTION Promo ";
            _sqlCommand += " Where ";
            // This subquery binds its own two period parameters, so the Promotions bounds are p2
            // and p3.
            _sqlCommand += " Promo.ACTTYP_ID=2 and ";
            _sqlCommand += " Promo.ACT_DATE Between ";
            _sqlCommand += " (Select CLP_DATESTART From SETUP_CALENDER_PERIOD Where CLP_ID=" + AddParameter(_database, _parameters, _criteria.PeriodId) + ") and ";
            _sqlCommand += " (Select CLP_DATEEND From SETUP_CALENDER_PERIOD Where CLP_ID=" + AddParameter(_database, _parameters, _criteria.PeriodId) + ") and ";
            _sqlCommand += " Promo.CPY_ID=SYS_CONFIG_COMPANY.CPY_ID and ";
            _sqlCommand += " Promo.DPT_ID=SETUP_DEPARTMENT.DPT_ID ";
            _sqlCommand += " ) as Promotions, ";
            _sqlCommand += " ( ";
            // Finalized_Transactions counts approved actions of every type, so an approved
            // increment is counted both here and under Increments.
            _sqlCommand += " Select Count(FinalTrans.EMP_ID) ";
            _sqlCommand += " From ";
            _sqlCommand += " PRFM_ACTION FinalTrans ";
            _sqlCommand += " Where ";
            // The period bounds come from SETUP_CALENDER_PERIOD. If the id has no row, both bounds
            // are NULL and the count is 0.
            _sqlCommand += " FinalTrans.ACT_DATE Between ";
            _sqlCommand += " (Select CLP_DATESTART From SETUP_CALENDER_PERIOD Where CLP_ID=" + AddParameter(_database, _parameters, _criteria.PeriodId) + ") and ";
            _sqlCommand += " (Select CLP_DATEEND From SETUP_CALENDER_PERIOD Where CLP_ID=" + AddParameter(_database, _parameters, _criteria.PeriodId) + ") and ";
            _sqlCommand += " FinalTrans.ACT_STATUS = 'Approved' and ";
            _sqlCommand += " FinalTrans.CPY_ID=SYS_CONFIG_COMPANY.CPY_ID and ";
            _sqlCommand += " FinalTrans.DPT_ID=SETUP_DEPARTMENT.DPT_ID ";
            _sqlCommand += " ) as Finalized_Transactions, ";
            _sqlCommand += " ( ";
            // This sums the current (pre-action) gross of approved actions. With no matching
            // actions it yields NULL, not 0.
            _sqlCommand += " Select Sum(FinalImplcs.ACT_CURRGROSSSAL) ";
            _sqlCommand += " From ";
            _sqlCommand += " PRFM_ACTION FinalImplcs ";
            _sqlCommand += " Where ";
            _sqlCommand += " FinalImplcs.ACT_DATE Between ";
            _sqlCommand += " (Select CLP_DATESTART From SETUP_CALENDER_PERIOD Where CLP_ID=" + AddParameter(_database, _parameters, _criteria.PeriodId) + ") and ";
            _sqlCommand += " (Select CLP_DATEEND From SETUP_CALENDER_PERIOD Where CLP_ID=" + AddParameter(_database, _parameters, _criteria.PeriodId) + ") and ";
            _sqlCommand += " FinalImplcs.ACT_STATUS='Approved' and ";
            _sqlCommand += " FinalImplcs.CPY_ID=SYS_CONFIG_COMPANY.CPY_ID and ";
            _sqlCommand += " FinalImplcs.DPT_ID=SETUP_DEPARTMENT.DPT_ID ";
            _sqlCommand += " ) as Final_Implications, ";
            // Headcount and payroll use each employee's latest placement, whatever the period,
            // while payroll rows are matched on SM_PERIOD equal to the chosen period id.
            _sqlCommand += " (Select Count(SETUP_EMPLOYEE.EMP_ID) ";
            _sqlCommand += " From ";
            _sqlCommand += " SETUP_EMPLOYEE, ";
            _sqlCommand += " SETUP_EMPLOYEEPLACEMENT ";
            _sqlCommand += " Where ";
            _sqlCommand += " SETUP_EMPLOYEEPLACEMENT.EMP_ID=SETUP_EMPLOYEE.EMP_ID and  ";
            _sqlCommand += " SETUP_EMPLOYEEPLACEMENT.PL_PERIOD=(Select Max(P.PL_PERIOD) ";
            _sqlCommand += " From SETUP_EMPLOYEEPLACEMENT P Where P.EMP_ID=SETUP_EMPLOYEEPLACEMENT.EMP_ID)and ";
            // Headcount matches the placement's company and department to the outer row, so each
            // employee counts only under the department of their latest placement.
            _sqlCommand += " SETUP_EMPLOYEEPLACEMENT.PL_COMPANY = SYS_CONFIG_COMPANY.CPY_ID and ";
            _sqlCommand += " SETUP_EMPLOYEEPLACEMENT.PL_DEPARTMENT=SETUP_DEPARTMENT.DPT_ID ";
            _sqlCommand += " ) as Total_Employees,    ";
            // Total_Payroll sums SM_DECGROSS for this department's employees whose salary row has
            // SM_PERIOD equal to the chosen period id. With no such rows the sum is NULL.
            _sqlCommand += " (Select Sum(PAYROLL_SALMASTER.SM_DECGROSS) ";
            _sqlCommand += " From ";
            _sqlCommand += " SETUP_EMPLOYEE, ";
            _sqlCommand += " SETUP_EMPLOYEEPLACEMENT, ";
            _sqlCommand += " PAYROLL_SALMASTER ";
            _sqlCommand += " Where ";
            _sqlCommand += " SETUP_EMPLOYEEPLACEMENT.EMP_ID=SETUP_EMPLOYEE.EMP_ID and ";
            _sqlCommand += " SETUP_EMPLOYEEPLACEMENT.PL_PERIOD=(Select Max(P.PL_PERIOD) ";
            _sqlCommand += " From SETUP_EMPLOYEEPLACEMENT P Where P.EMP_ID=SETUP_EMPLOYEEPLACEMENT.EMP_ID)and                    ";
            _sqlCommand += " PAYROLL_SALMASTER.EMP_ID = SETUP_EMPLOYEEPLACEMENT.EMP_ID And ";
            // This is the ninth PeriodId binding, p8.
            _sqlCommand += " PAYROLL_SALMASTER.SM_PERIOD = " + AddParameter(_database, _parameters, _criteria.PeriodId) + " and ";
            _sqlCommand += " SETUP_EMPLOYEEPLACEMENT.PL_COMPANY = SYS_CONFIG_COMPANY.CPY_ID and ";
            _sqlCommand += " SETUP_EMPLOYEEPLACEMENT.PL_DEPARTMENT=SETUP_DEPARTMENT.DPT_ID ";
            _sqlCommand += " ) as Total_Payroll ";
            // The outer rows are every department joined to its own company.
            _sqlCommand += " From ";
            _sqlCommand += " SYS_CONFIG_COMPANY, ";
            _sqlCommand += " SETUP_DEPARTMENT ";
            _sqlCommand += " Where ";
            // Departments are linked to companies through their CPY_ID, so a department without a
            // matching company is not listed.
            _sqlCommand += " SETUP_DEPARTMENT.CPY_ID=SYS_CONFIG_COMPANY.CPY_ID and ";
            // Filters end with "And", and the trailing "1 = 1" closes the chain.
            if (_criteria.CompanyId != "0")
            {
                // Company is converted to int and embedded. Department goes through AddParameter
                // and takes the next free name after the nine period parameters.
                _sqlCommand += " SYS_CONFIG_COMPANY.CPY_ID = " + Convert.ToInt32(_criteria.CompanyId) + " And     ";
            }
            if (_criteria.DepartmentId != "0")
            {
                _sqlCommand += " SETUP_DEPARTMENT.DPT_ID = " + AddParameter(_database, _parameters, _criteria.DepartmentId) + " And     ";
            }
            _sqlCommand += "1 = 1";
            // Rows come out ordered by company id and then department id.
            _sqlCommand += " Order By SYS_CONFIG_COMPANY.CPY_ID,SETUP_DEPARTMENT.DPT_ID    ";
            DataSet _dataSet = ExecuteDataSet(_database, _sqlCommand, _parameters);
            Envelope _env = new Envelope();
            _env.SetMaster(_dataSet);
            return _env;
        }

        // For 'Transaction Status' Upper Level Reports
        public IEnvelope GetTransactionStatusReportData(IEnvelope _envelope)
        {
            CriteriaSchema _criteria = (CriteriaSchema)_envelope.GetMaster();
            Database _database = DatabaseFactory.CreateDatabase();
            List<KeyValuePair<string, object>> _parameters = new List<KeyValuePair<string, object>>();

            string _sqlCommand = "";

            // Each outer row is a department and position group of employees on their latest
            // placement. The four subqueries add review, impact, spend and merit figures for that
            // position.
            _sqlCommand += "   Select Distinct SETUP_DEPARTMENT.DPT_TITLE as Department,  ";
            _sqlCommand += "          JPFL_JD.JD_ID as JobPfl_Id,  ";
            _sqlCommand += "          JPFL_JD.JD_TITLE JobPosition,  ";
            // Total_HeadCount counts the employees in the group, one per latest placement row.
            _sqlCommand += "          Count( SETUP_EMPLOYEE.EMP_ID ) as Total_HeadCount,  ";
            // Total_EmployeesForReview counts the distinct candidates scheduled for assessment on
            // this position in the chosen period.
            _sqlCommand += "          ( Select Count(Distinct PRFM_ASMNTSCHEDULE.ASMSCH_CANDIDATEID) ";
            _sqlCommand += "              From PRFM_ASMNTSCHEDULE ";
            // These subqueries are keyed on the position only, not the department. A position used
            // in two departments shows the same review, impact, spend and merit figures on both
            // rows.
            _sqlCommand += "             Where PRFM_ASMNTSCHEDULE.JD_ID=SETUP_EMPLOYEEPLACEMENT.JD_ID and    ";
            // Only candidates that exist as employees are counted, each once, for schedules in the
            // chosen period.
            _sqlCommand += "                   PRFM_ASMNTSCHEDULE.ASMSCH_CANDIDATEID In (Select EMP_ID From SETUP_EMPLOYEE) and   ";
            // Here PeriodId is compared directly with the schedule's PERIOD_ID rather than turned
            // into a date range. As the first AddParameter call, it becomes p0.
            _sqlCommand += "                   PRFM_ASMNTSCHEDULE.PERIOD_ID=" + AddParameter(_database, _parameters, _criteria.PeriodId) + " ";
            _sqlCommand += "          ) as Total_EmployeesForReview, ";
            // Total_EmployeesImpacted counts distinct employees with approved actions on this
            // position dated within the period. Its bounds are p1 and p2.
            _sqlCommand += "          ( Select Count(Distinct PRFM_ACTION.EMP_ID)";
            _sqlCommand += "              From PRFM_ACTION ";
            _sqlCommand += "             Where PRFM_ACTION.JD_ID=SETUP_EMPLOYEEPLACEMENT.JD_ID and    ";
            _sqlCommand += "                   PRFM_ACTION.ACT_DATE Between";
            _sqlCommand += "                    ( Select CLP_DATESTART From SETUP_CALENDER_PERIOD Where CLP_ID=" + AddParameter(_database, _parameters, _criteria.PeriodId) + ") and ";
            _sqlCommand += "                    ( Select CLP_DATEEND From SETUP_CALENDER_PERIOD Where CLP_ID=" + AddParameter(_database, _parameters, _criteria.PeriodId) + ") and";
            _sqlCommand += "                   PRFM_ACTION.ACT_STATUS = 'Approved' ";
            _sqlCommand += "          ) As Total_EmployeesImpacted,    ";
            // The spend is the sum of final minus current gross over all approved actions for the
            // position, with no period limit. For example, raises from 1000 to 1100 and from 2000
            // to 2150 give 250.
            _sqlCommand += "          ( Select Sum( (PRFM_ACTION.ACT_FINALGROSSSAL) - (PRFM_ACTION.ACT_CURRGROSSSAL) ) ";
            _sqlCommand += "              From PRFM_ACTION  ";
            _sqlCommand += "             Where PRFM_ACTION.JD_ID=SETUP_EMPLOYEEPLACEMENT.JD_ID and  ";
            _sqlCommand += "                   PRFM_ACTION.ACT_STATUS='Approved'  ";
            _sqlCommand += "          ) as Total_EmployeesBudget,";
            // The merit budget is summed over every budget row for the position, with no period
            // limit.
            _sqlCommand += "          ( Select Sum(SETUP_BUDGETDETAIL.BGTDT_MERITINCREASE)  ";
            _sqlCommand += "              From SETUP_BUDGETDETAIL  ";
            _sqlCommand += "             Where SETUP_BUDGETDETAIL.JD_ID = SETUP_EMPLOYEEPLACEMENT.JD_ID  ";
            _sqlCommand += "          ) as Merit  ";
            // The outer FROM links employees to their latest placement, department and position
            // through WHERE, so employees whose placement lacks a department or position are not
            // counted.
            _sqlCommand += "     From SETUP_DEPARTMENT,  ";
            _sqlCommand += "          JPFL_JD,  ";
            _sqlCommand += "          SETUP_EMPLOYEE,";
            _sqlCommand += "          SETUP_EMPLOYEEPLACEMENT  ";
            _sqlCommand += "    Where SETUP_EMPLOYEEPLACEMENT.EMP_ID = SETUP_EMPLOYEE.EMP_ID and";
            _sqlCommand += "          SETUP_EMPLOYEEPLACEMENT.PL_PERIOD = ( Select Max(P.PL_PERIOD)";
            _sqlCommand += "                                                  From SETUP_EMPLOYEEPLACEMENT P ";
            _sqlCommand += "                                                 Where P.EMP_ID=SETUP_EMPLOYEEPLACEMENT.EMP_ID ) and";
            _sqlCommand += "          SETUP_DEPARTMENT.DPT_ID=SETUP_EMPLOYEEPLACEMENT.PL_DEPARTMENT and  ";
            _sqlCommand += "          JPFL_JD.JD_ID=SETUP_EMPLOYEEPLACEMENT.JD_ID  ";

            // Only department and position narrow the groups here. No company or candidate filter
            // exists.
            if (_criteria.DepartmentId != "0")
            {
                _sqlCommand += "      And SETUP_DEPARTMENT.DPT_ID = " + AddParameter(_database, _parameters, _criteria.DepartmentId) + " ";
            }
            if (_criteria.JobProfileId != "0")
            {
                _sqlCommand += "      And JPFL_JD.JD_ID = " + AddParameter(_database, _parameters, _criteria.JobProfileId) + " ";
            }
            // Grouping by both JD id columns and the title gives one row per department and
            // position, and the Distinct has no further effect.
            _sqlCommand += " Group By SETUP_DEPARTMENT.DPT_TITLE,    ";
            _sqlCommand += "          SETUP_EMPLOYEEPLACEMENT.JD_ID,";
            _sqlCommand += "          JPFL_JD.JD_ID, ";
            _sqlCommand += "          JPFL_JD.JD_TITLE";

            DataSet _dataSet = ExecuteDataSet( _database, _sqlCommand, _parameters );
            Envelope _env = new Envelope();
            _env.SetMaster( _dataSet );

            return _env;
        }

        // For 'Transactions within Budget',BudgetActual', 'More Budget' Upper Level Reports
        public IEnvelope GetTransactionWithinBudget(IEnvelope _envelope)
        {
            CriteriaSchema _criteria = (CriteriaSchema)_envelope.GetMaster();
            Database _database = DatabaseFactory.CreateDatabase();
            List<KeyValuePair<string, object>> _parameters = new List<KeyValuePair<string, object>>();
            // The result has one row per position, holding the number of employees whose summed
            // salary change in the period is at most their summed merit budget for that position.
            string _sqlCommand = " Select ";
            _sqlCommand += " Tbl_Action.JD_ID as JobPfl_Id, ";
            _sqlCommand += " Count(Tbl_Action.EMP_ID) as Trans_WithinBudget ";
            _sqlCommand += " From  ";
            // Tbl_Action totals final minus current gross per position and employee, over every
            // action dated in the period, of any status. For example, two actions raising pay by
            // 100 and 50 give 150.
            _sqlCommand += " (Select ";
            _sqlCommand += " PRFM_ACTION.JD_ID,  ";
            _sqlCommand += " PRFM_ACTION.EMP_ID,   ";
            // If every salary on an employee's actions is null, the Sum is null, the budget
            // comparison is unknown, and the employee is counted in neither this report nor the
            // out-of-budget one.
            _sqlCommand += " Sum(PRFM_ACTION.ACT_FINALGROSSSAL-PRFM_ACTION.ACT_CURRGROSSSAL) as Sal_difference  ";
            _sqlCommand += " From   ";
            _sqlCommand += " PRFM_ACTION  ";
            _sqlCommand += " Where   ";
            _sqlCommand += " PRFM_ACTION.ACT_DATE Between";
            // The period bounds are the first two parameters, p0 and p1.
            _sqlCommand += " (Select CLP_DATESTART From SETUP_CALENDER_PERIOD Where CLP_ID=" + AddParameter(_database, _parameters, _criteria.PeriodId) + ") and ";
            _sqlCommand += " (Select CLP_DATEEND From SETUP_CALENDER_PERIOD Where CLP_ID=" + AddParameter(_database, _parameters, _criteria.PeriodId) + ") ";
            _sqlCommand += " Group By  ";
            _sqlCommand += " PRFM_ACTION.JD_ID,  ";
            _sqlCommand += " PRFM_ACTION.EMP_ID  ";
            _sqlCommand += " )  Tbl_Action,  ";
            // Tbl_Budget totals merit increases per position and employee over all budget rows,
            // with no period limit.
            _sqlCommand += " (Select  ";
            _sqlCommand += " SETUP_BUDGETDETAIL.JD_ID,  ";
            _sqlCommand += " SETUP_BUDGETDETAIL.EMP_ID,  ";
            _sqlCommand += " Sum(SETUP_BUDGETDETAIL.BGTDT_MERITINCREASE) as Actual_Budget  ";
            _sqlCommand += " From   ";
            _sqlCommand += " SETUP_BUDGETDETAIL  ";
            _sqlCommand += " Where   ";
            // Budget rows without an employee or position, or with zero merit, are excluded.
            // Employees without such a row appear in neither this report nor the out-of-budget
            // one.
            _sqlCommand += " SETUP_BUDGETDETAIL.EMP_ID Is Not Null and  ";
            _sqlCommand += " SETUP_BUDGETDETAIL.JD_ID Is Not Null and  ";
            _sqlCommand += " SETUP_BUDGETDETAIL.BGTDT_MERITINCREASE<>0 ";
            _sqlCommand += " Group By  ";
            _sqlCommand += " SETUP_BUDGETDETAIL.JD_ID,  ";
            _sqlCommand += " SETUP_BUDGETDETAIL.EMP_ID) Tbl_Budget  ";
            _sqlCommand += " Where  ";
            // Pairing on both ids means an action total is compared only with the budget for the
            // same employee and position.
            _sqlCommand += " Tbl_Action.JD_ID = Tbl_Budget.JD_ID and  ";
            _sqlCommand += " Tbl_Action.EMP_ID = Tbl_Budget.EMP_ID and  ";
            // Uses <=, the exact complement of the > in GetTransactionOutOfBudget, so each matched
            // employee lands in exactly one of the two.
            _sqlCommand += " Tbl_Action.Sal_difference <= Tbl_Budget.Actual_Budget and  ";
            // The position id is bound twice, once for each derived table.
            if (_criteria.JobProfileId != "0")
            {
                // With a position chosen, the two bindings are p2 and p3, after the two period
                // parameters.
                _sqlCommand += " Tbl_Action.JD_ID = " + AddParameter(_database, _parameters, _criteria.JobProfileId) + " And     ";
                _sqlCommand += " Tbl_Budget.JD_ID = " + AddParameter(_database, _parameters, _criteria.JobProfileId) + " And     ";
            }
            _sqlCommand += "1 = 1";
            // Grouping by position after the join means a position with no qualifying employee
            // produces no row rather than a count of 0.
            _sqlCommand += " Group By   ";
            _sqlCommand += " Tbl_Action.JD_ID";

            DataSet _dataSet = ExecuteDataSet(_database, _sqlCommand, _parameters);
            Envelope _env = new Envelope();
            _env.SetMaster(_dataSet);
            return _env;

        }
        /// <summary>
        /// Counterpart of GetTransactionWithinBudget: counts employees whose summed salary change
        /// exceeds their summed merit budget in the period. The derived tables and rules are
        /// otherwise identical.
        /// </summary>
        public IEnvelope GetTransactionOutOfBudget(IEnvelope _envelope)
        {
            CriteriaSchema _criteria = (CriteriaSchema)_envelope.GetMaster();
            Database _database = DatabaseFactory.CreateDatabase();
            List<KeyValuePair<string, object>> _parameters = new List<KeyValuePair<string, object>>();
            string _sqlCommand = "";
            // The empty initial value is overwritten here. The query text matches
            // GetTransactionWithinBudget except for the count alias and the comparison.
            _sqlCommand = " Select ";
            _sqlCommand += " Tbl_Action.JD_ID as JobPfl_Id, ";
            _sqlCommand += " Count(Tbl_Action.EMP_ID) as Trans_OutOfBudget ";
            _sqlCommand += " From  ";
            _sqlCommand += " (Select ";
            _sqlCommand += " PRFM_ACTION.JD_ID,  ";
            _sqlCommand += " PRFM_ACTION.EMP_ID,   ";
            _sqlCommand += " Sum(PRFM_ACTION.ACT_FINALGROSSSAL-PRFM_ACTION.ACT_CURRGROSSSAL) as Sal_difference  ";
            _sqlCommand += " From   ";
            _sqlCommand += " PRFM_ACTION  ";
            _sqlCommand += " Where   ";
            _sqlCommand += " PRFM_ACTION.ACT_DATE Between";
            // As in the within-budget query, the period bounds are p0 and p1.
            _sqlCommand += " (Select CLP_DATESTART From SETUP_CALENDER_PERIOD Where CLP_ID=" + AddParameter(_database, _parameters, _criteria.PeriodId) + ") and ";
            _sqlCommand += " (Select CLP_DATEEND From SETUP_CALENDER_PERIOD Where CLP_ID=" + AddParameter(_database, _parameters, _criteria.PeriodId) + ") ";
            _sqlCommand += " Group By  ";
            _sqlCommand += " PRFM_ACTION.JD_ID,  ";
            _sqlCommand += " PRFM_ACTION.EMP_ID  ";
            _sqlCommand += " )  Tbl_Action,  ";
            _sqlCommand += " (Select  ";
            _sqlCommand += " SETUP_BUDGETDETAIL.JD_ID,  ";
            _sqlCommand += " SETUP_BUDGETDETAIL.EMP_ID,  ";
            _sqlCommand += " Sum(SETUP_BUDGETDETAIL.BGTDT_MERITINCREASE) as Actual_Budget  ";
            _sqlCommand += " From   ";
            _sqlCommand += " SETUP_BUDGETDETAIL  ";
            _sqlCommand += " Where   ";
            _sqlCommand += " SETUP_BUDGETDETAIL.EMP_ID Is Not Null and  ";
            _sqlCommand += " SETUP_BUDGETDETAIL.JD_ID Is Not Null and  ";
            _sqlCommand += " SETUP_BUDGETDETAIL.BGTDT_MERITINCREASE<>0 ";
            _sqlCommand += " Group By  ";
            _sqlCommand += " SETUP_BUDGETDETAIL.JD_ID,  ";
            _sqlCommand += " SETUP_BUDGETDETAIL.EMP_ID) Tbl_Budget  ";
            _sqlCommand += " Where  ";
            _sqlCommand += " Tbl_Action.JD_ID = Tbl_Budget.JD_ID and  ";
            _sqlCommand += " Tbl_Action.EMP_ID = Tbl_Budget.EMP_ID and  ";
            // Strictly greater: a change equal to the budget counts as within budget.
            _sqlCommand += " Tbl_Action.Sal_difference > Tbl_Budget.Actual_Budget and  ";
            // The position filter again binds twice, as p2 and p3.
            if (_criteria.JobProfileId != "0")
            {
                _sqlCommand += " Tbl_Action.JD_ID = " + AddParameter(_database, _parameters, _criteria.JobProfileId) + " And     ";
                _sqlCommand += " Tbl_Budget.JD_ID = " + AddParameter(_database, _parameters, _criteria.JobProfileId) + " And     ";
            }
            _sqlCommand += "1 = 1";
            _sqlCommand += " Group By   ";
            // A position where no employee exceeds budget produces no row rather than a count of
            // 0.
            _sqlCommand += " Tbl_Action.JD_ID";

            DataSet _dataSet = ExecuteDataSet(_database, _sqlCommand, _parameters);
            Envelope _env = new Envelope();
            _env.SetMaster(_dataSet);
            return _env;
        }

        // For 'Appraisal Plan' Report - GetAll()
        public IEnvelope GetAll_RptAsmntPlan(IEnvelope _envelope)
        {
            // The master object is expected to be a value whose text is an integer, and anything
            // else throws here.
            int _planId = Convert.ToInt32(_envelope.GetMaster().ToString());
            // This method binds no parameters and only needs the default database.
            Database _database = DatabaseFactory.CreateDatabase();
            IEnvelope _env = new Envelope();

            string _sqlCommand = "";

            // The id conversion above sits outside this try, so a master whose text is not an
            // integer throws FormatException directly. Later failures come back as a plain
            // Exception with only the message.
            try
            {
                // One row is returned per combination of plan, stage, section and parameter, and
                // the plan and stage columns repeat across the section and parameter rows beneath
                // them.
                _sqlCommand += " SELECT PRFM_ASMNTPLAN.PLN_ID, ";
                _sqlCommand += "        PRFM_ASMNTPLAN.PLN_CODE, ";
                _sqlCommand += "        PRFM_ASMNTPLAN.PLN_TITLE, ";
                _sqlCommand += "        PRFM_ASMNTPLANSTAGE.PLNSTG_ID, ";
                _sqlCommand += "        PRFM_ASMNTPLANSTAGE.PLNSTG_TITLE, ";
                _sqlCommand += "        PRFM_ASMNTPLANSTAGE.PLNSTG_DUEAFTER, ";
                _sqlCommand += "        PRFM_ASMNTPLANSTAGE.PLNSTG_SORTORDER, ";
                _sqlCommand += "        PRFM_ASMNTPLANSTAGE.PLNSTG_ISINTERVIEW, ";
                _sqlCommand += "        PRFM_ASMNTPLANSTAGE.PLNSTG_ISCOMMENTS, ";
                _sqlCommand += "        PRFM_ASMNTPLNSECTION.PLNSCT_ID, ";
                _sqlCommand += "        PRFM_ASMNTPLNSECTION.PLNSCT_TITLE, ";
                _sqlCommand += "        PRFM_ASMNTPLNSECTION.PLNSCT_WEIGHTAGE, ";
                // The entity reference title and description come from the section's ENTREF_ID and
                // are null when the section has none.
                _sqlCommand += "        SYS_ENTITYREFRENCES.ENTREF_TITLE, ";
                _sqlCommand += "        SYS_ENTITYREFRENCES.ENTREF_DESCRIPTION, ";
                _sqlCommand += "        PRFM_ASMNTPLNSECTION.PLNSCT_PRCNTRATING, ";
                _sqlCommand += "        PRFM_ASMNTPLNSECTION.PLNSCT_ALLOWRATINGINDEC, ";
                _sqlCommand += "        PRFM_ASMNTPAPERPARAM.ASTPPRPARM_TITLE ";
                // Outer joins keep a plan that has no stages, sections or parameters, with nulls
                // in those columns.
                _sqlCommand += "   FROM PRFM_ASMNTPLAN LEFT OUTER JOIN PRFM_ASMNTPLANSTAGE ON ";
                _sqlCommand += "             ( PRFM_ASMNTPLANSTAGE.PLN_ID = PRFM_ASMNTPLAN.PLN_ID ) ";
                _sqlCommand += "        LEFT OUTER JOIN PRFM_ASMNTPLNSECTION ON ";
                _sqlCommand += "             ( PRFM_ASMNTPLNSECTION.PLNSTG_ID = PRFM_ASMNTPLANSTAGE.PLNSTG_ID ) ";
                _sqlCommand += "        LEFT OUTER JOIN SYS_ENTITYREFRENCES ON ";
                _sqlCommand += "             ( SYS_ENTITYREFRENCES.ENTREF_ID = PRFM_ASMNTPLNSECTION.ENTREF_ID ) ";
                _sqlCommand += "        LEFT OUTER JOIN PRFM_ASMNTPAPERPARAM ON ";
                _sqlCommand += "             ( PRFM_ASMNTPLNSECTION.PLNSCT_ID = PRFM_ASMNTPAPERPARAM.PLNSCT_ID )  ";
                // "0 = id Or PLN_ID = id" lets one statement serve both cases: with 0 the first
                // test is true for every row, otherwise only the chosen plan matches. The value is
                // an int, so concatenating it cannot alter the SQL.
                _sqlCommand = _sqlCommand
                                + "  Where ( 0 = "
                                + _planId.ToString()
                                + " Or PRFM_ASMNTPLAN.PLN_ID = "
                                + _planId.ToString()
                                + " ) ";
                // The ordering lists each plan's stages by sort order, then sections by id and
                // parameters by title, so the rows read as a nested outline.
                _sqlCommand += "Order By PRFM_ASMNTPLAN.PLN_ID,";
                _sqlCommand += "         PRFM_ASMNTPLANSTAGE.PLNSTG_SORTORDER, ";
                _sqlCommand += "         PRFM_ASMNTPLNSECTION.PLNSCT_ID, ";
                _sqlCommand += "         PRFM_ASMNTPAPERPARAM.ASTPPRPARM_TITLE ";

                // The command runs directly as text with no parameter list, because its only
                // variable part is the integer plan id already in the SQL.
                DataSet _dataSet = _database.ExecuteDataSet( CommandType.Text, _sqlCommand );

                _env.SetMaster( _dataSet );

                return _env;
            }
            catch (Exception _exception)
            {
                throw new Exception(_exception.Message.ToString());
            }
        }

        /// <summary>
        /// Training-needs style listing of assessment summaries per employee, on latest placements,
        /// ordered by department, employee code and stage order.
        /// </summary>
        public IEnvelope GetAll_RptAsmntTraining(IEnvelope _envelope)
        {
            // The try also wraps the cast, so a wrong master type is reported as a plain Exception
            // with only the message.
            try
            {
                CriteriaSchema _criteria = (CriteriaSchema)_envelope.GetMaster();
                Database _database = DatabaseFactory.CreateDatabase();
                List<KeyValuePair<string, object>> _parameters = new List<KeyValuePair<string, object>>();

                string _sqlCommand = "";

                // Department, employee code and full name lead each row. The remaining columns
                // describe the plan and the summary entry for the scheduled stage.
                _sqlCommand += " SELECT SETUP_DEPARTMENT.DPT_ID, ";
                _sqlCommand += " SETUP_DEPARTMENT.DPT_TITLE, ";
                _sqlCommand += " SETUP_EMPLOYEE.Emp_Code, ";
                // Only Oracle concatenation syntax is provided, with no SQL Server branch.
                _sqlCommand += "  NVL( SETUP_EMPLOYEE.EMP_FIRSTNAME, '' ) || ' ' || NVL(SETUP_EMPLOYEE.EMP_LASTNAME, '' ) AS Emp_Name, ";
                _sqlCommand += " PRFM_ASMNTPLAN.PLN_TITLE, ";
                _sqlCommand += " PRFM_ASMNTSUMMARY.ASM_ID, ";
                _sqlCommand += " PRFM_ASMNTSUMMARY.ASMSUM_REMARKS, ";
                _sqlCommand += " PRFM_ASMNTSUMMARY.ASMSUM_ASSESSORID, ";
                _sqlCommand += " PRFM_ASMNTSUMMARY.PLNSTG_ID, ";
                _sqlCommand += " PRFM_ASMNTSUMMARY.ASMSUM_ENTRYTIME ";
                // The comma-separated tables are inner-joined through the WHERE clause. An
                // employee therefore appears only with a schedule, a schedule detail, a plan stage
                // and a summary for that stage.
                _sqlCommand += " FROM SETUP_EMPLOYEE, ";
                _sqlCommand += " SETUP_EMPLOYEEPLACEMENT ";
                _sqlCommand += " LEFT OUTER JOIN JPFL_JD ON  ";
                _sqlCommand += "    JPFL_JD.JD_ID = SETUP_EMPLOYEEPLACEMENT.JD_ID, ";
                _sqlCommand += " PRFM_ASMNTPLAN, ";
                _sqlCommand += " SETUP_DEPARTMENT, ";
                _sqlCommand += " PRFM_ASMNTSCHEDULE, ";
                _sqlCommand += " PRFM_ASMNTSCHDETAIL, ";
                _sqlCommand += " PRFM_ASMNTPLANSTAGE, ";
                _sqlCommand += " PRFM_ASMNTSUMMARY ";
                // Each employee is taken on the latest placement only, which supplies the
                // department used for ordering and filtering.
                _sqlCommand += " WHERE ( SETUP_EMPLOYEEPLACEMENT.EMP_ID  = SETUP_EMPLOYEE.EMP_ID ) AND";
                _sqlCommand += " ( SETUP_EMPLOYEEPLACEMENT.PL_PERIOD = (SELECT MAX(P.PL_PERIOD)";
                _sqlCommand += " FROM SETUP_EMPLOYEEPLACEMENT P";
                _sqlCommand += " WHERE ( P.EMP_ID=SETUP_EMPLOYEEPLACEMENT.EMP_ID ) ) ) AND";
                _sqlCommand += " ( PRFM_ASMNTPLANSTAGE.PLN_ID    = PRFM_ASMNTPLAN.PLN_ID) AND";
                _sqlCommand += " ( SETUP_DEPARTMENT.DPT_ID       = SETUP_EMPLOYEEPLACEMENT.PL_DEPARTMENT ) AND";
                _sqlCommand += " ( PRFM_ASMNTSCHDETAIL.ASMSCH_ID = PRFM_ASMNTSCHEDULE.ASMSCH_ID ) AND";
                _sqlCommand += " ( PRFM_ASMNTPLANSTAGE.PLNSTG_ID = PRFM_ASMNTSCHDETAIL.PLNSTG_ID ) AND";
                _sqlCommand += " ( SETUP_EMPLOYEE.EMP_ID         = PRFM_ASMNTSCHEDULE.ASMSCH_CANDIDATEID ) AND ";
                _sqlCommand += " ( PRFM_ASMNTSUMMARY.PLNSTG_ID = PRFM_ASMNTPLANSTAGE.PLNSTG_ID ) ";
                if (_criteria.CompanyId != "0")
                {
                    // The company filter uses the department's company, because this query has no
                    // SYS_CONFIG_COMPANY table.
                    _sqlCommand += " AND SETUP_DEPARTMENT.CPY_ID = " + Convert.ToInt32(_criteria.CompanyId) + " ";
                }
                if (_criteria.DepartmentId != "0")
                {
                    // Department and candidate values are bound through AddParameter and numbered
                    // from p0 in the order they are added.
                    _sqlCommand += " AND SETUP_DEPARTMENT.DPT_ID = " + AddParameter(_database, _parameters, _criteria.DepartmentId);
                }
                if (_criteria.CandidateId != "0")
                {
                    _sqlCommand += " AND SETUP_EMPLOYEE.EMP_ID = " + AddParameter(_database, _parameters, _criteria.CandidateId);
                }
                if (_criteria.PlanStageId != 0)
                {
                    // The stage id is embedded as quoted text, and the database converts it when
                    // comparing with PLNSTG_ID. PlanStageId is a number, so only digits reach the
                    // SQL.
                    _sqlCommand += " AND PRFM_ASMNTPLANSTAGE.PLNSTG_ID = '" + _criteria.PlanStageId + "'";
                }
                // Rows are grouped by department title, then employee code, then stage sort order,
                // so each employee's stages appear in plan order.
                _sqlCommand += " ORDER BY SETUP_DEPARTMENT.DPT_TITLE,";
                _sqlCommand += "SETUP_EMPLOYEE.Emp_Code,";
                _sqlCommand += "PLNSTG_SORTORDER";
                DataSet _dataSet = ExecuteDataSet(_database, _sqlCommand, _parameters);
                Envelope _env = new Envelope();
                _env.SetMaster(_dataSet);
                return _env;
            }
            catch (Exception _exception)
            {
                throw new Exception(_exception.Message);
            }
        }
        /// <summary>
        /// Lists objectives with their status code translated to text and, for statuses 1 and 3,
        /// the name of the person who entered them.
        /// </summary>
        public IEnvelope GetAll_RptTargetStatus(IEnvelope _envelope)
        {
            try
            {
                // The criteria must be a CriteriaSchema, and only YearId and CompanyId are read.
                CriteriaSchema _criteria = (CriteriaSchema)_envelope.GetMaster();
                Database _database = DatabaseFactory.CreateDatabase();
                List<KeyValuePair<string, object>> _parameters = new List<KeyValuePair<string, object>>();

                string _sqlCommand = "";

                // Distinct collapses objectives that produce identical output rows, such as two
                // objectives of one employee with the same status and the same approver.
                _sqlCommand += " SELECT DISTINCT ( ";
                // Employee code and name come from scalar subqueries on the objective's EMP_ID,
                // and they are null if the employee row is missing.
                _sqlCommand += " SELECT emp.emp_code FROM setup_employee emp ";
                _sqlCommand += " WHERE emp.emp_id = prfm_objectives.emp_id ) AS EMP_CODE, ";
                // This name uses Oracle's || operator, and the method has no SQL Server branch.
                _sqlCommand += " (SELECT emp.emp_firstname ||' '|| emp.emp_lastname FROM setup_employee emp ";
                _sqlCommand += " WHERE emp.emp_id = prfm_objectives.emp_id ) AS EMP_NAME, ";
                // Codes outside '0' to '3' produce NULL in both CASE columns.
                _sqlCommand += " CASE prfm_objectives.objt_status ";
                _sqlCommand += " WHEN '0'   THEN 'Submitted' ";
                _sqlCommand += " WHEN '1'   THEN 'Approved' ";
                _sqlCommand += " WHEN '2'   THEN 'Rejected' ";
                _sqlCommand += " WHEN '3'   THEN 'UnApproved' ";
                _sqlCommand += " END AS objt_status, ";
                // For statuses '0' and '2', Approved_BY holds '-' instead of a name.
                _sqlCommand += " CASE prfm_objectives.objt_status ";
                _sqlCommand += " WHEN '0'   THEN '-' ";
                _sqlCommand += " WHEN '1'   THEN  (SELECT emp.emp_firstname ||' '|| emp.emp_lastname FROM setup_employee emp ";
                _sqlCommand += " WHERE emp.emp_id = prfm_objectives.objt_enteredby  ) ";
                _sqlCommand += " WHEN '2'   THEN '-' ";
                _sqlCommand += " WHEN '3'   THEN  (SELECT emp.emp_firstname  ||' '|| emp.emp_lastname ";
                _sqlCommand += " FROM setup_employee emp WHERE emp.emp_id = prfm_objectives.objt_enteredby  ) ";
                _sqlCommand += " END ";
                _sqlCommand += " AS Approved_BY ";
                // The query reads PRFM_Objectives alone, and every other value comes from the
                // scalar subqueries.
                _sqlCommand += " FROM PRFM_Objectives ";
                _sqlCommand += " WHERE CPY_ID  = '1' ";
                // A YearId of null, empty or "000" means all years.
                if (_criteria.YearId != null && _criteria.YearId != "" && _criteria.YearId != "000")
                {
                    // The year is bound as text through AddParameter and, as the first possible
                    // binding, becomes p0.
                    _sqlCommand += "  AND OBJT_YEAR = " + AddParameter(_database, _parameters, _criteria.YearId) + " ";
                }
                if (_criteria.CompanyId != "0")
                {
                    _sqlCommand += " AND PRFM_Objectives.CPY_ID = " + Convert.ToInt32(_criteria.CompanyId) + " ";
                }
                // No ORDER BY is added, so the row order is whatever the database returns.
                DataSet _dataSet = ExecuteDataSet(_database, _sqlCommand, _parameters);
                Envelope _env = new Envelope();
                _env.SetMaster(_dataSet);
                return _env;
            }
            catch (Exception _ex)
            {
                throw new Exception(_ex.Message);
            }
        }
        // For 'Assessment Comments' Report - GetAll()
        public IEnvelope GetAll_RptComment(IEnvelope _envelope)
        {
            try
            {
                CriteriaSchema _criteria = (CriteriaSchema)_envelope.GetMaster();
                Database _database = DatabaseFactory.CreateDatabase();
                List<KeyValuePair<string, object>> _parameters = new List<KeyValuePair<string, object>>();

                string _sqlCommand = "";

                // Distinct removes rows that the joins duplicate, such as a comment matched to
                // several assessment stages that share its plan stage id, since no
                // assessment-stage column is selected.
                _sqlCommand += " SELECT DISTINCT PRFM_ASMNTCOMMENTS.ASMCMT_ID AS ASMCMT_ID, ";
                _sqlCommand += " PRFM_ASMNTCOMMENTS.ASM_ID                  AS ASM_ID, ";
                _sqlCommand += " (SELECT EMP.EMP_FIRSTNAME ||' '|| EMP.EMP_LASTNAME ";
                _sqlCommand += " FROM SETUP_EMPLOYEE EMP ";
                // EMP_NAME and EMP_CODE belong to the assessed employee and are looked up through
                // the assessment's EMP_ID.
                _sqlCommand += " WHERE EMP.EMP_ID = PRFM_ASMNT.EMP_ID) as EMP_NAME, ";
                _sqlCommand += " (SELECT EMP.EMP_CODE ";
                _sqlCommand += " FROM SETUP_EMPLOYEE EMP ";
                _sqlCommand += " WHERE EMP.EMP_ID = PRFM_ASMNT.EMP_ID) as EMP_CODE, ";
                _sqlCommand += " PRFM_ASMNTCOMMENTS.ASMCMT_TITLE, PRFM_ASMNT.ASM_YEAR, PRFM_ASMNTCOMMENTS.ASMCMT_DESCRIPTION,PRFM_ASMNTCOMMENTS.ASMCMT_ENTRYTIME, ";
                _sqlCommand += " PRFM_ASMNTCOMMENTS.ASMCMT_ASSESSORID,PRFM_ASMNTCOMMENTS.PLNSTG_ID,PRFM_ASMNTPLANSTAGE.PLNSTG_TITLE, ";
                _sqlCommand += " PRFM_ASMNTPLANSTAGE.PLNSTG_SORTORDER, ";
                // ASSESSOR_FIRSTNAME holds the full assessor name: SETUP_EMPLOYEE is joined on the
                // comment's assessor id.
                _sqlCommand += " NVL( SETUP_EMPLOYEE.EMP_FIRSTNAME, '' ) ";
                _sqlCommand += " || ' ' ";
                _sqlCommand += " || NVL( SETUP_EMPLOYEE.EMP_LASTNAME, '' ) AS ASSESSOR_FIRSTNAME ";
                // All five tables are inner-joined through WHERE, so a comment without a matching
                // assessor, stage or assessment is left out.
                _sqlCommand += " FROM PRFM_ASMNTCOMMENTS, SETUP_EMPLOYEE, ";
                _sqlCommand += " PRFM_ASMNTSTAGE,PRFM_ASMNTPLANSTAGE,PRFM_ASMNT ";
                _sqlCommand += " WHERE ( SETUP_EMPLOYEE.EMP_ID      = PRFM_ASMNTCOMMENTS.ASMCMT_ASSESSORID ) ";
                _sqlCommand += " AND ( PRFM_ASMNTCOMMENTS.PLNSTG_ID = PRFM_ASMNTSTAGE.PLNSTG_ID ) ";
                _sqlCommand += " AND ( PRFM_ASMNTCOMMENTS.ASM_ID = PRFM_ASMNT.ASM_ID ) ";
                _sqlCommand += " AND ( PRFM_ASMNTSTAGE.PLNSTG_ID    = PRFM_ASMNTPLANSTAGE.PLNSTG_ID ) ";
                if (_criteria.CandidateId != "0")
                {
                    // The candidate filter compares with the assessed employee on the assessment,
                    // not with the assessor.
                    _sqlCommand += " AND ( PRFM_ASMNT.EMP_ID = " + AddParameter(_database, _parameters, _criteria.CandidateId) + " ) ";
                }
                if (_criteria.PlanStageId != 0)
                {
                    // The stage id is a number placed in quotes as text, so only digits can reach
                    // the SQL.
                    _sqlCommand += " AND ( PRFM_ASMNTCOMMENTS.PLNSTG_ID = '" + _criteria.PlanStageId + "' ) ";
                }
                // "000" is the all-years value, as in the other year filters.
                if (_criteria.YearId != null && _criteria.YearId != "" && _criteria.YearId != "000")
                {
                    _sqlCommand += " AND ( PRFM_ASMNT.ASM_YEAR = " + AddParameter(_database, _parameters, _criteria.YearId) + " ) ";
                }
                if (_criteria.CompanyId != "0")
                {
                    // The company filter is on the assessment's CPY_ID and is embedded after int
                    // conversion.
                    _sqlCommand += " AND PRFM_ASMNT.CPY_ID = " + Convert.ToInt32(_criteria.CompanyId) + " ";
                }
                // Newest comments come first. The stage sort order only decides between comments
                // with the same entry time.
                _sqlCommand += " ORDER BY PRFM_ASMNTCOMMENTS.ASMCMT_ENTRYTIME DESC, ";
                _sqlCommand += " PRFM_ASMNTPLANSTAGE.PLNSTG_SORTORDER ASC ";
                DataSet _dataSet = ExecuteDataSet(_database, _sqlCommand, _parameters);
                Envelope _env = new Envelope();
                _env.SetMaster(_dataSet);
                return _env;
            }
            catch (Exception _exception)
            {
                throw new Exception(_exception.Message);
            }
        }

        // For 'Employee Training' Report - GetAll()
        public IEnvelope GetAll_EmpTraining(IEnvelope _envelope)
        {
            try
            {
                CriteriaSchema _criteria = (CriteriaSchema)_envelope.GetMaster();
                Database _database = DatabaseFactory.CreateDatabase();
                List<KeyValuePair<string, object>> _parameters = new List<KeyValuePair<string, object>>();
                string _sqlCommand = "";

                // Staff_Name is built with '+' concatenation only, the SQL Server form, and this
                // method has no Oracle branch.
                _sqlCommand += " SELECT PL_EMPLOYEE, (SELECT EMP.EMP_FIRSTNAME + ' ' + EMP.EMP_LASTNAME FROM SETUP_EMPLOYEE EMP WHERE EMP.EMP_ID = EMPPL.EMP_ID ) AS Staff_Name, ";
                // The shift title is returned as Town and the grade title as UC, and these are the
                // column names the result exposes.
                _sqlCommand += " EMPA.EMP_JOINDATE, EMPA.EMP_NIC, DES.DSG_TITLE AS DESIGNATION, SHF.SHT_TITLE  AS Town, EMGR.EMPG_TITLE  AS UC, EMPTR.TRN_TYPE, EMPTR.TRN_DATE, EMPTR.TRN_STATUS, LOC.LOC_TITLE, SEC.SEC_TITLE, EMPTR.TRN_YEAR ";
                // The placement table drives the query and every other table is left-joined, so a
                // placement row survives even when its lookups are missing.
                _sqlCommand += " FROM SETUP_EMPLOYEEPLACEMENT EMPPL ";
                _sqlCommand += " LEFT JOIN SETUP_EMPLOYEE EMPA ON EMPA.EMP_ID = EMPPL.EMP_ID ";
                // Training is left-joined per employee. Each training record gives its own row,
                // and an employee without training gives one row with null training columns.
                _sqlCommand += " LEFT JOIN SETUP_EMP_TRAINING EMPTR ON EMPTR.EMP_ID = EMPPL.EMP_ID ";
                _sqlCommand += " LEFT JOIN SETUP_LOCATION LOC ON LOC.LOC_ID = EMPPL.PL_LOCATION ";
                _sqlCommand += " LEFT JOIN SETUP_DESIGNATION DES ON DES.DSG_ID = EMPPL.PL_DESIGNATION ";
                _sqlCommand += " LEFT JOIN SETUP_EMPLOYEEGRADE EMGR ON EMGR.EMPG_ID = EMPPL.PL_GRADE ";
                _sqlCommand += " LEFT JOIN SETUP_SHIFT SHF ON SHF.SHT_ID = EMPPL.PL_SHIFT ";
                _sqlCommand += " LEFT JOIN SETUP_SECTION SEC ON SEC.SEC_ID = EMPPL.PL_DIVISION ";
                // Keeps only the latest placement period of the employee in this row.
                _sqlCommand += " WHERE pl_period = (SELECT MAX(pl_period) FROM setup_employeeplacement GROUP BY emp_id HAVING setup_employeeplacement.emp_id = EMPA.emp_id ) ";
                // Any value other than null, blank or "0" restricts the list to employees without
                // a leaving date.
                if (_criteria.ActiveCheck != null && _criteria.ActiveCheck.Trim() != "" && _criteria.ActiveCheck != "0")
                {
                    // The placement's pl_employee is compared with employee codes, so this test
                    // matches on code, not on EMP_ID.
                    _sqlCommand += "  AND EMPPL.pl_employee IN (SELECT EMP_CODE FROM SETUP_EMPLOYEE WHERE EMP_DATELEAVE IS NULL) ";
                }
                // Each filter here skips null values, values that are blank after Trim, and "0".
                // Any other value is bound as text through AddParameter.
                if (_criteria.CandidateId != null && _criteria.CandidateId.Trim() != "" && _criteria.CandidateId != "0")
                {
                    _sqlCommand += " AND ( EMPPL.EMP_ID = " + AddParameter(_database, _parameters, _criteria.CandidateId) + " ) ";
                }
                if (_criteria.LocationId != null && _criteria.LocationId.Trim() != "" && _criteria.LocationId != "0")
                {
                    _sqlCommand += " AND ( LOC.LOC_ID = " + AddParameter(_database, _parameters, _criteria.LocationId) + " ) ";
                }
                if (_criteria.DesignationId != null && _criteria.DesignationId.Trim() != "" && _criteria.DesignationId != "0")
                {
                    _sqlCommand += " AND ( DES.DSG_ID = " + AddParameter(_database, _parameters, _criteria.DesignationId) + " ) ";
                }
                if (_criteria.GradeID != null && _criteria.GradeID.Trim() != "" && _criteria.GradeID != "0")
                {
                    _sqlCommand += " AND ( EMGR.EMPG_ID = " + AddParameter(_database, _parameters, _criteria.GradeID) + " ) ";
                }
                if (_criteria.ShiftId != null && _criteria.ShiftId.Trim() != "" && _criteria.ShiftId != "0")
                {
                    _sqlCommand += " AND ( SHF.SHT_ID = " + AddParameter(_database, _parameters, _criteria.ShiftId) + " ) ";
                }
                if (_criteria.DivisionId != null && _criteria.DivisionId.Trim() != "" && _criteria.DivisionId != "0")
                {
                    _sqlCommand += " AND ( SEC.SEC_ID = " + AddParameter(_database, _parameters, _criteria.DivisionId) + " ) ";
                }

                // Filtering on a training column drops employees that have no training rows at
                // all, even though the training table is left-joined.
                if (_criteria.YearId != null && _criteria.YearId.Trim() != "" && _criteria.YearId != "0")
                {
                    // Here a YearId of "0" means all years, whereas the other year filters in this
                    // class treat "000" as all.
                    _sqlCommand += " AND ( EMPTR.TRN_YEAR = " + AddParameter(_database, _parameters, _criteria.YearId) + " ) ";
                }
                if (_criteria.TrainingStatus != null && _criteria.TrainingStatus.Trim() != "" && _criteria.TrainingStatus != "0")
                {
                    _sqlCommand += " AND ( EMPTR.TRN_STATUS = " + AddParameter(_database, _parameters, _criteria.TrainingStatus) + " ) ";
                }
                if (_criteria.TrainingType != null && _criteria.TrainingType.Trim() != "" && _criteria.TrainingType != "0")
                {
                    _sqlCommand += " AND ( EMPTR.TRN_TYPE = " + AddParameter(_database, _parameters, _criteria.TrainingType) + " ) ";
                }

                // Parameters are numbered in the order the filters above were added, starting at
                // p0.
                DataSet _dataSet = ExecuteDataSet(_database, _sqlCommand, _parameters);
                Envelope _env = new Envelope();
                _env.SetMaster(_dataSet);
                return _env;
            }
            catch (Exception _exception)
            {
                throw new Exception(_exception.Message);
            }
        }

        #region Data Analysis

        /// <summary>
        /// The filters here come from the static Utilities values, not from the envelope, so
        /// callers must set those before calling.
        /// </summary>
        public IEnvelope Appraisal_EmpInfo(IEnvelope _envelope)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            IEnvelope _env = new Envelope();
            List<KeyValuePair<string, object>> _parameters = new List<KeyValuePair<string, object>>();

            string _sqlCommand = "";

            try
            {
                // Each row is one schedule detail of a candidate, widened by its plan sections,
                // its assessment section scores and its assessors.
                _sqlCommand += " SELECT SCH.ASMSCH_ID,SCH.ASMSCH_CANDIDATEID,EMP.EMP_CODE, ";
                _sqlCommand += " (SELECT emp.emp_firstname || ' ' || emp.emp_lastname FROM setup_employee emp WHERE emp.emp_id = PLC.EMP_ID ) AS EMP_NAME, ";
                // Age is the day difference divided by 365.25 and then truncated. For example,
                // 10000 days gives 27.38, shown as 27.
                _sqlCommand += " (SELECT TRUNC((SYSDATE - emp_dob)/ 365.25) FROM setup_employee emp WHERE emp.emp_id = PLC.EMP_ID ) AS Staff_Age, ";
                // Length of service is worked out the same way from the join date.
                _sqlCommand += " (SELECT TRUNC((SYSDATE - emp_joindate)/ 365.25) FROM setup_employee emp WHERE emp.emp_id = PLC.EMP_ID ) AS Lenght_Of_Service, ";
                _sqlCommand += " (SELECT emp.emp_qualification FROM setup_employee emp WHERE emp.emp_id = PLC.EMP_ID ) AS Qualification, ";
                // Designation, department, grade and location titles are looked up from the latest
                // placement through scalar subqueries, and they are null when no title matches.
                _sqlCommand += " (SELECT setup_designation.DSG_TITLE FROM setup_designation WHERE PLC.pl_designation = setup_designation.DSG_ID ) AS Designation, ";
                _sqlCommand += " (SELECT setup_department.DPT_TITLE FROM setup_department WHERE PLC.pl_department = setup_department.DPT_ID ) AS Department, ";
                _sqlCommand += " (SELECT setup_employeegrade.EMPG_TITLE FROM setup_employeegrade WHERE PLC.pl_grade = setup_employeegrade.EMPG_ID ) AS Grade, ";
                _sqlCommand += " (SELECT setup_location.LOC_TITLE FROM setup_location WHERE PLC.pl_location = setup_location.LOC_ID ) AS Location, ";
                _sqlCommand += " PLNSTG.PLNSTG_TITLE,SCH.ASMSCH_YEAR,PLNSCT.plnsct_title,ASMSEC.ASMSCT_SCORE,STG.ASMSTG_STATUS ";
                _sqlCommand += " FROM PRFM_ASMNTSCHEDULE SCH ";
                // The inner joins require a schedule detail, an employee, a placement, a
                // department and a position, so a candidate missing any of these is not listed.
                _sqlCommand += " INNER JOIN PRFM_ASMNTSCHDETAIL SCHDT ON SCH.ASMSCH_ID = SCHDT.ASMSCH_ID ";
                _sqlCommand += " INNER JOIN SETUP_EMPLOYEE EMP ON SCH.ASMSCH_CANDIDATEID = EMP.EMP_ID ";
                _sqlCommand += " INNER JOIN SETUP_EMPLOYEEPLACEMENT PLC ON EMP.EMP_ID = PLC.EMP_ID ";
                _sqlCommand += " INNER JOIN SETUP_DEPARTMENT DPT ON PLC.PL_DEPARTMENT = DPT.DPT_ID ";
                _sqlCommand += " INNER JOIN JPFL_JD JD ON PLC.JD_ID = JD.JD_ID ";
                // The assessment is matched on plan, candidate and year, and it stays null for
                // scheduled stages that have not been assessed.
                _sqlCommand += " LEFT OUTER JOIN PRFM_ASMNT ASM ON SCH.PLN_ID = ASM.PLN_ID ";
                _sqlCommand += " AND SCH.ASMSCH_CANDIDATEID = ASM.EMP_ID ";
                _sqlCommand += " AND SCH.ASMSCH_YEAR = ASM.ASM_YEAR ";
                _sqlCommand += " LEFT OUTER JOIN PRFM_ASMNTPLNSECTION PLNSCT ON SCHDT.PLNSTG_ID=PLNSCT.PLNSTG_ID ";
                _sqlCommand += " LEFT OUTER JOIN PRFM_ASMNTSTAGE STG ON STG.ASM_ID    =ASM.ASM_ID ";
                _sqlCommand += " AND STG.PLNSTG_ID=SCHDT.PLNSTG_ID ";
                // Section scores are matched on both the assessment stage and the plan section, so
                // each score lands on its own section row.
                _sqlCommand += " LEFT OUTER JOIN PRFM_ASMNTSECTION ASMSEC ON STG.ASMSTG_ID    =ASMSEC.ASMSTG_ID ";
                _sqlCommand += " AND PLNSCT.PLNSCT_ID=ASMSEC.PLNSCT_ID ";
                // Each assessor of a detail adds a row, so a stage with two assessors repeats its
                // section rows twice.
                _sqlCommand += " LEFT OUTER JOIN PRFM_ASMNTSCHASESOR ASSOR ON SCHDT.ASMSCHDT_ID=ASSOR.ASMSCHDT_ID ";
                _sqlCommand += " LEFT OUTER JOIN SETUP_EMPLOYEE EMPASSOR ON EMPASSOR.EMP_ID=ASSOR.SCHASR_ASSESSORID ";
                _sqlCommand += " LEFT OUTER JOIN PRFM_ASMNTPLANSTAGE PLNSTG ON SCHDT.PLNSTG_ID=PLNSTG.PLNSTG_ID ";
                _sqlCommand += " AND SCH.PLN_ID    =PLNSTG.PLN_ID ";
                _sqlCommand += " LEFT OUTER JOIN PRFM_ASMNTCOMMENTS COMNT ON ASM.ASM_ID      =COMNT.ASM_ID ";
                _sqlCommand += " AND STG.ASMSTG_ID  =COMNT.PLNSTG_ID ";
                // Only the employee's latest placement is used, so each schedule row is repeated
                // once per section and assessor, not once per placement.
                _sqlCommand += " WHERE PLC.PL_PERIOD= (SELECT MAX(PL_PERIOD )FROM SETUP_EMPLOYEEPLACEMENT EMPPLC WHERE PLC.EMP_ID=EMPPLC.EMP_ID) ";

                // PlanId is bound through AddParameter. With Year and CandidateId also set, the
                // names run p0, p1 and p2 in that order, and the stage id is embedded rather than
                // bound.
                if (Utilities.PlanId != null && Utilities.PlanId != "" && Utilities.PlanId != "0")
                {
                    _sqlCommand += " AND SCH.PLN_ID = " + AddParameter(_database, _parameters, Utilities.PlanId);
                }
                // The stage id is embedded as quoted numeric text. Only digits can reach the SQL.
                if (Utilities.PlanStageId != 0)
                {
                    _sqlCommand += " AND SCHDT.PLNSTG_ID = '" + Utilities.PlanStageId + "' ";
                }
                // A Utilities.Year of "000" means all years.
                if (Utilities.Year != null && Utilities.Year != "" && Utilities.Year != "000")
                {
                    _sqlCommand += " AND SCH.ASMSCH_YEAR = " + AddParameter(_database, _parameters, Utilities.Year) + " ";
                }
                if (Utilities.CandidateId != null && Utilities.CandidateId != "" && Utilities.CandidateId != "0")
                {
                    _sqlCommand += " AND SCH.ASMSCH_CANDIDATEID = " + AddParameter(_database, _parameters, Utilities.CandidateId);
                }
                // The ordering keeps each schedule's details and stages together, in the same
                // order as the rows were scheduled.
                _sqlCommand += " ORDER BY SCH.PLN_ID,SCH.PERIOD_ID,SCH.ASMSCH_YEAR,SCHDT.ASMSCHDT_ID,SCHDT.PLNSTG_ID,STG.ASMSTG_ID ";
                DataSet _dataSet = ExecuteDataSet(_database, _sqlCommand, _parameters);
                _env.SetMaster(_dataSet);

            }
            catch (Exception _exception)
            {
                throw new Exception(_exception.Message.ToString());
            }

            return _env;
        }

        /// <summary>
        /// Latest action (highest ACT_ID) per employee with increment percent, amount and
        /// adjustment. The candidate filter comes from Utilities.
        /// </summary>
        public IEnvelope Appraisal_Increment(IEnvelope _envelope)
        {

            Database _database = DatabaseFactory.CreateDatabase();
            IEnvelope _env = new Envelope();
            List<KeyValuePair<string, object>> _parameters = new List<KeyValuePair<string, object>>();

            string _sqlCommand = "";

            try
            {
                // Distinct removes the duplicates caused by joining one action to every placement
                // row of the employee.
                _sqlCommand += " SELECT DISTINCT prfm_action.ACT_ID, setup_employeeplacement.pl_employee, prfm_action.ACT_INCRRATE AS Increment_Percent, prfm_action.ACT_INCRABSL AS Increment_Amount, prfm_action.ACT_MARKETADJUSTMENT AS Adjustment ";
                // prfm_action drives the query. The placement left join supplies pl_employee, the
                // employee code shown on the row.
                _sqlCommand += " FROM prfm_action ";
                _sqlCommand += " LEFT JOIN setup_employeeplacement ON setup_employeeplacement.emp_id = prfm_action.emp_id ";
                // The subquery groups all actions by employee and keeps the group whose emp_id
                // equals this row's placement employee, so it yields that employee's highest
                // ACT_ID. Older actions fail the test.
                _sqlCommand += " WHERE ACT_ID = (SELECT MAX(ACT_ID) FROM prfm_action GROUP BY emp_id HAVING setup_employeeplacement.emp_id = prfm_action.emp_id ) ";

                // The candidate filter is the only filter. Without it, every employee's latest
                // action is returned.
                if (Utilities.CandidateId != null && Utilities.CandidateId != "" && Utilities.CandidateId != "0")
                {
                    _sqlCommand += " AND setup_employeeplacement.emp_id = " + AddParameter(_database, _parameters, Utilities.CandidateId);
                }

                DataSet _dataSet = ExecuteDataSet(_database, _sqlCommand, _parameters);
                _env.SetMaster(_dataSet);

            }
            catch (Exception _exception)
            {
                throw new Exception(_exception.Message.ToString());
            }

            return _env;
        }

        /// <summary>
        /// Returns each employee's score in the section whose title is exactly 'For Promotion (1 =
        /// Yes, 0 = No)'. Any change to that title in the plan setup stops rows from matching.
        /// </summary>
        public IEnvelope Appraisal_Recommendation(IEnvelope _envelope)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            IEnvelope _env = new Envelope();
            List<KeyValuePair<string, object>> _parameters = new List<KeyValuePair<string, object>>();

            string _sqlCommand = "";
            try
            {
                // Distinct collapses the duplicates the left joins produce, because several
                // actions or assessments of one employee repeat the same name, code and score.
                _sqlCommand += " SELECT DISTINCT ";
                _sqlCommand += " (SELECT emp.emp_firstname || ' ' || emp.emp_lastname FROM setup_employee emp ";
                _sqlCommand += " WHERE emp.emp_id = setup_employeeplacement.emp_id ) AS EMP_NAME, ";
                _sqlCommand += " setup_employeeplacement.pl_employee, prfm_asmntsection.ASMSCT_SCORE as Recommendation FROM setup_employeeplacement ";
                // The action join is used only by the period subquery below.
                _sqlCommand += " LEFT JOIN prfm_action ON prfm_action.emp_id = setup_employeeplacement.emp_id ";
                _sqlCommand += " LEFT JOIN prfm_asmnt ON prfm_asmnt.emp_id = setup_employeeplacement.emp_id ";
                _sqlCommand += " LEFT JOIN prfm_asmntstage ON prfm_asmnt.asm_id = prfm_asmntstage.ASM_ID ";
                _sqlCommand += " LEFT JOIN prfm_asmntsection ON prfm_asmntstage.ASMSTG_ID = prfm_asmntsection.ASMSTG_ID ";
                _sqlCommand += " LEFT JOIN prfm_asmntplnsection ON prfm_asmntsection.PLNSCT_ID       = prfm_asmntplnsection.PLNSCT_ID ";
                _sqlCommand += " WHERE pl_period  =  ";
                _sqlCommand += " (SELECT MAX(pl_period) FROM setup_employeeplacement ";
                _sqlCommand += " GROUP BY emp_id ";
                // The HAVING refers to the outer prfm_action row. An employee without any action
                // has a null emp_id there, so no group matches and the employee drops out.
                _sqlCommand += " HAVING setup_employeeplacement.emp_id = prfm_action.emp_id) ";
                if (Utilities.CandidateId != null && Utilities.CandidateId != "" && Utilities.CandidateId != "0")
                {
                    _sqlCommand += " AND setup_employeeplacement.emp_id = " + AddParameter(_database, _parameters, Utilities.CandidateId);
                }
                // These WHERE tests on prfm_asmntplnsection reject the null rows the left joins
                // would add, so only employees with a scored section in a matching stage appear.
                _sqlCommand += " AND prfm_asmntplnsection.plnstg_id   = prfm_asmntstage.plnstg_id ";
                if (Utilities.PlanId != null && Utilities.PlanId.ToString() != "" && Utilities.PlanId != "0")
                {
                    // The plan filter checks the assessment's plan id.
                    _sqlCommand += " AND prfm_asmnt.PLN_ID = " + AddParameter(_database, _parameters, Utilities.PlanId);
                }
                // The title comparison is exact, including spacing and case.
                _sqlCommand += " AND prfm_asmntplnsection.PLNSCT_TITLE = 'For Promotion (1 = Yes, 0 = No)' ";

                DataSet _dataSet = ExecuteDataSet(_database, _sqlCommand, _parameters);
                _env.SetMaster(_dataSet);

            }
            catch (Exception _exception)
            {
                throw new Exception(_exception.Message.ToString());
            }

            return _env;
        }

        /// <summary>
        /// Head count per designation and shift for active employees, with gender split, trained
        /// counts and budgeted positions. It takes no criteria and binds no parameters.
        /// </summary>
        public IEnvelope EmployeeStrenght_EmployeeCount(IEnvelope _envelope)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            IEnvelope _env = new Envelope();

            string _sqlCommand = "";

            try
            {
                // MAX over the 0/1 flags gives at most one per employee per status, so the sums
                // below count employees, not training rows.
                _sqlCommand += " WITH TrainingData AS (SELECT EMP_ID, MAX(CASE WHEN TRN_STATUS = 'Fully Trained' THEN 1 ELSE 0 END) AS Fully_Trained, ";
                _sqlCommand += " MAX(CASE WHEN TRN_STATUS = 'Partial Trained' THEN 1 ELSE 0 END) AS Partial_Trained FROM SETUP_EMP_TRAINING GROUP BY EMP_ID) ";
                // EMPLOYEECOUNT counts the distinct employee codes in each designation and shift
                // group.
                _sqlCommand += " SELECT DESG.DSG_ID, DESG.DSG_TITLE, POS.BPD_POSITIONS, COUNT(DISTINCT PLAC.PL_EMPLOYEE) AS EMPLOYEECOUNT, ";
                // The gender sums add one per joined row whose gender title is 'Male' or 'Female',
                // and other titles count toward neither.
                _sqlCommand += " SUM(CASE WHEN GEN.GEN_TITLE = 'Male' THEN 1 ELSE 0 END) AS Male_Count, SUM(CASE WHEN GEN.GEN_TITLE = 'Female' THEN 1 ELSE 0 END) AS Female_Count, ";
                // COALESCE turns the null sum of a group with no training rows into 0.
                _sqlCommand += " COALESCE(SUM(TrainingData.Fully_Trained), 0) AS Fully_Trained, COALESCE(SUM(TrainingData.Partial_Trained), 0) AS Partial_Trained,SHT.SHT_TITLE Shift ";
                _sqlCommand += " FROM SETUP_EMPLOYEEPLACEMENT AS PLAC ";
                _sqlCommand += " INNER JOIN SETUP_DESIGNATION DESG ON DESG.DSG_ID = PLAC.PL_DESIGNATION ";
                // Budgeted positions are joined on BPD_ID equal to the designation id, so a
                // designation without a budget row is left out.
                _sqlCommand += " INNER JOIN Setup_BudgetedPositionsDesignation POS ON POS.BPD_ID = DESG.DSG_ID ";
                // Employees are matched by code, and the gender join is inner, so an employee with
                // no gender row is not counted.
                _sqlCommand += " INNER JOIN SETUP_EMPLOYEE EMP ON EMP.EMP_CODE = PLAC.PL_EMPLOYEE ";
                _sqlCommand += " INNER JOIN SYS_SETUP_GENDER GEN ON GEN.GEN_ID = EMP.GEN_ID ";
                // Training is left-joined, so employees without training still count in
                // EMPLOYEECOUNT and add nothing to the trained sums.
                _sqlCommand += " LEFT JOIN TrainingData ON TrainingData.EMP_ID = PLAC.EMP_ID ";
                // Shift is left-joined, so placements without a shift form a group with a null
                // Shift value.
                _sqlCommand += " LEFT JOIN SETUP_SHIFT SHT ON SHT.SHT_ID = PLAC.PL_SHIFT  ";
                // The latest placement is found by employee code here, not by employee id.
                _sqlCommand += " WHERE PLAC.PL_PERIOD = (SELECT MAX(PL_PERIOD) FROM setup_employeeplacement AS stp_emp_in WHERE stp_emp_in.PL_EMPLOYEE = PLAC.PL_EMPLOYEE) ";
                // Only employees without a leaving date are counted.
                _sqlCommand += " AND PLAC.pl_employee IN (SELECT EMP_CODE FROM SETUP_EMPLOYEE WHERE EMP_DATELEAVE IS NULL) ";
                // Restricts the count to placements whose employee type equals this fixed value.
                _sqlCommand += " AND PLAC.PL_EMPLOYEE_TYPE = '-8F4-A798E8B1B8E' ";
                // The grouping includes the shift, so a designation spread over two shifts gives
                // two rows.
                _sqlCommand += " GROUP BY DESG.DSG_ID, DESG.DSG_TITLE, POS.BPD_POSITIONS, SHT.SHT_TITLE ";
                _sqlCommand += " ORDER BY DESG.DSG_TITLE ASC; ";

                // No parameters are bound, so the text runs directly on the database.
                DataSet _dataSet = _database.ExecuteDataSet(CommandType.Text, _sqlCommand);
                _env.SetMaster(_dataSet);

            }
            catch (Exception _exception)
            {
                throw new Exception(_exception.Message.ToString());
            }

            return _env;
        }

        /// <summary>
        /// Builds the leave application report over a pair of workflow tables whose names come from
        /// the criteria. Conditions are built up as a chain ending in "AND", and that trailing AND
        /// is removed before execution.
        /// </summary>
        public IEnvelope Employee_Leaves(IEnvelope _envelope)
        {

            // The master must be a LeavesSchema here, not a CriteriaSchema.
            LeavesSchema _criteriaSchema = (LeavesSchema)_envelope.GetMaster();
            // A null LeaveTemplates throws NullReferenceException at this ToString, before the
            // name check runs.
            string _leaveTemplateHistory = _criteriaSchema.LeaveTemplates.ToString();
            // The template name comes from the caller and is spliced into the SQL text as a table
            // name, so it is checked before any SQL is built.
            if (!IsTableName(_leaveTemplateHistory))
            {
                throw new ArgumentException("Invalid leave template table name.");
            }
            // The second table name is built from the validated one by replacing its first
            // character with 'H'. A name such as "X_LEAVE" gives "H_LEAVE". IsTableName has
            // already made sure the name is not empty, so Substring(1) cannot fail; a
            // one-character name gives just "H".
            string _leaveTemplate = "H" + _leaveTemplateHistory.Substring(1);
            Database _database = DatabaseFactory.CreateDatabase();
            IEnvelope _env = new Envelope();
            List<KeyValuePair<string, object>> _parameters = new List<KeyValuePair<string, object>>();
            string _sqlCommand = string.Empty;

            try
            {

                // Columns from _leaveTemplate, the 'H' table, come first: serial number, template
                // id, the template's name and table fields, and the employee id.
                _sqlCommand += " SELECT "
                                + _leaveTemplate
                                + ".SERIAL_NO, "
                                + _leaveTemplate
                                + ".TMP_ID, WF_TEMPLATE.TMP_NAME, WF_TEMPLATE.TMP_TABLENAME, WF_TEMPLATE.TMP_TABLECREATED, "
                                + _leaveTemplate
                                + ".EMP_ID, ";

                // SQL Server builds EMP_NAME as the first name, a space, the last name and the
                // employee code in parentheses.
                if (_database.DbProviderFactory.ToString().Contains("SqlClient"))
                {
                    _sqlCommand += " (SELECT EMP_FIRSTNAME +' '+ EMP_LASTNAME + ' (' + EMP_CODE + ')' FROM SETUP_EMPLOYEE WHERE EMP_ID = "
                                + _leaveTemplate
                                + ".EMP_ID ) AS EMP_NAME, ";
                }
                else
                {
                    // Oracle builds the same text with ||.
                    _sqlCommand += " (SELECT EMP_FIRSTNAME || ' ' || EMP_LASTNAME || ' (' || EMP_CODE || ')' FROM SETUP_EMPLOYEE WHERE EMP_ID = "
                                + _leaveTemplate
                                + ".EMP_ID ) AS EMP_NAME, ";
                }

                // The history comment is returned only for rejected entries. All other statuses
                // get NULL in HIS_COMMENTS.
                _sqlCommand += " "
                                + _leaveTemplate
                                + ".CLP_ID, CASE WHEN "
                                + _leaveTemplate
                                + ".HIS_STATUS = 'Rejected' THEN "
                                + _leaveTemplate
                                + ".HIS_COMMENTS ELSE NULL END AS HIS_COMMENTS, ";

                // Status, submit date, evidence tag and the show-comment flag come from the 'H'
                // table, and HIS_STATUS is returned unchanged.
                _sqlCommand += " "
                                + _leaveTemplate
                                + ".HIS_SHOW_COMMENT, "
                                + _leaveTemplate
                                + ".HIS_STATUS, "
                                + _leaveTemplate
                                + ".HIS_SUBMIT_DATE, "
                                + _leaveTemplate
                                + ".HIS_EVIDENCE_TAG,  ";


                // Creator id, code and join date come from the caller-named table and are renamed
                // with a CREATOR_ prefix.
                _sqlCommand += " "
                                + _leaveTemplateHistory
                                + ".CREATOR_EMP_ID, "
                                + _leaveTemplateHistory
                                + ".EMP_CODE AS CREATOR_EMP_CODE, "
                                + _leaveTemplateHistory
                                + ".EMP_JOINDATE AS CREATOR_EMP_DOJ, ";

                if (_database.DbProviderFactory.ToString().Contains("SqlClient"))
                {
                    _sqlCommand += " "
                                   + _leaveTemplateHistory
                                   + ".FLD_LEAVE_REASON, "
                                   + _leaveTemplateHistory
                                   + ".FLD_LEAVE_APPLICATION_DATE, "
                                   + _leaveTemplateHistory
                                   + ".FLD_REMARKS, ";
                }
                else
                {
                    // Oracle takes the reason from FLD_REASON and returns NULL placeholders, so
                    // both providers return the same column names and later binding code sees one
                    // shape.
                    _sqlCommand += " " + _leaveTemplateHistory + ".FLD_REASON   AS FLD_LEAVE_REASON, NULL AS FLD_LEAVE_APPLICATION_DATE, NULL AS FLD_REMARKS, ";
                }

                // Each creator attribute below is read from the creator's latest placement, that
                // is, the row with the highest PL_PERIOD. If that period has more than one
                // placement row, the inner select returns several rows and the query fails.
                _sqlCommand += " (SELECT DSG_ID FROM SETUP_DESIGNATION WHERE DSG_ID = (SELECT PL_DESIGNATION FROM SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID  = "
                                + _leaveTemplateHistory
                                + ".CREATOR_EMP_ID ";
                _sqlCommand += " AND PL_PERIOD = (SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID = "
                                + _leaveTemplateHistory
                                + ".CREATOR_EMP_ID ))) AS CREATOR_EMP_DESIGNATION_ID, ";

                // Each id and title pair repeats the same latest-placement lookup, once for each
                // column.
                _sqlCommand += " (SELECT DSG_TITLE FROM SETUP_DESIGNATION WHERE DSG_ID = (SELECT PL_DESIGNATION FROM SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID = "
                                + _leaveTemplateHistory
                                + ".CREATOR_EMP_ID ";
                _sqlCommand += " AND PL_PERIOD = (SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID = "
                                + _leaveTemplateHistory
                                + ".CREATOR_EMP_ID ))) AS CREATOR_EMP_DESIGNATION, ";

                _sqlCommand += " (SELECT EMPG_ID FROM SETUP_EMPLOYEEGRADE WHERE EMPG_ID = (SELECT PL_GRADE FROM SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID  = "
                                + _leaveTemplateHistory
                                + ".CREATOR_EMP_ID ";
                _sqlCommand += " AND PL_PERIOD = (SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID = "
                                + _leaveTemplateHistory
                                + ".CREATOR_EMP_ID ))) AS CREATOR_EMP_GRADE_ID, ";

                _sqlCommand += " (SELECT EMPG_TITLE FROM SETUP_EMPLOYEEGRADE WHERE EMPG_ID = (SELECT PL_GRADE FROM SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID  = "
                                + _leaveTemplateHistory
                                + ".CREATOR_EMP_ID ";
                _sqlCommand += " AND PL_PERIOD = (SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID = "
                                + _leaveTemplateHistory
                                + ".CREATOR_EMP_ID ))) AS CREATOR_EMP_GRADE, ";

                // CREATOR_EMP_NAME has no code suffix, unlike EMP_NAME above.
                if (_database.DbProviderFactory.ToString().Contains("SqlClient"))
                {
                    _sqlCommand += " (SELECT EMP_FIRSTNAME +' '+ EMP_LASTNAME FROM SETUP_EMPLOYEE WHERE EMP_ID = "
                                    + _leaveTemplateHistory
                                    + ".CREATOR_EMP_ID ) AS CREATOR_EMP_NAME, ";
                }
                else
                {
                    _sqlCommand += " (SELECT EMP_FIRSTNAME || ' ' || EMP_LASTNAME FROM SETUP_EMPLOYEE WHERE EMP_ID = "
                                    + _leaveTemplateHistory
                                    + ".CREATOR_EMP_ID ) AS CREATOR_EMP_NAME, ";
                }

                _sqlCommand += " (SELECT DPT_ID FROM SETUP_DEPARTMENT WHERE DPT_ID = (SELECT PL_DEPARTMENT FROM SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID  = "
                                + _leaveTemplateHistory
                                + ".CREATOR_EMP_ID ";
                _sqlCommand += " AND PL_PERIOD = (SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID = "
                                + _leaveTemplateHistory
                                + ".CREATOR_EMP_ID ))) AS CREATOR_DEPARTMENT_ID, ";

                _sqlCommand += " (SELECT DPT_TITLE FROM SETUP_DEPARTMENT WHERE DPT_ID = (SELECT PL_DEPARTMENT FROM SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID  = "
                                + _leaveTemplateHistory
                                + ".CREATOR_EMP_ID ";
                _sqlCommand += " AND PL_PERIOD = (SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID = "
                                + _leaveTemplateHistory
                                + ".CREATOR_EMP_ID ))) AS CREATOR_DEPARTMENT, ";

                _sqlCommand += " (SELECT LOC_ID FROM SETUP_LOCATION WHERE LOC_ID = (SELECT PL_LOCATION FROM SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID  = "
                                + _leaveTemplateHistory
                                + ".CREATOR_EMP_ID ";
                _sqlCommand += " AND PL_PERIOD = (SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID = "
                                + _leaveTemplateHistory
                                + ".CREATOR_EMP_ID))) AS CREATOR_LOCATION_ID, ";

                _sqlCommand += " (SELECT LOC_TITLE FROM SETUP_LOCATION WHERE LOC_ID = (SELECT PL_LOCATION FROM SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID  = "
                                + _leaveTemplateHistory
                                + ".CREATOR_EMP_ID ";
                _sqlCommand += " AND PL_PERIOD = (SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID = "
                                + _leaveTemplateHistory
                                + ".CREATOR_EMP_ID ))) AS CREATOR_LOCATION, ";

                // The sequence number comes from the 'H' table. Completion, leave dates, leave
                // type and current stage come from the caller-named table.
                _sqlCommand += " "
                                + _leaveTemplate
                                + ".FLD_SEQUENCENO, "
                                + _leaveTemplateHistory
                                + ".FLD_COMPLETED, "
                                + _leaveTemplateHistory
                                + ".FLD_FORM_DATE, "
                                + _leaveTemplateHistory
                                + ".FLD_TO_DATE, "
                                + _leaveTemplateHistory
                                + ".LT_ID, ";

                // LEAVETYPE is the description for the leave type id, and it is null if the id has
                // no row.
                _sqlCommand += " (SELECT LT_DESCRIPTION FROM SETUP_LEAVETYPE WHERE LT_ID = "
                                + _leaveTemplateHistory
                                + ".LT_ID ) AS LEAVETYPE, SETUP_WF.WF_TITLE, SETUP_WF.WFE_ID, SETUP_WF.WF_NOOFSTAGES, ";

                // The 'H' table is the FROM table, and the caller-named table is joined to it
                // next.
                _sqlCommand += " SYS_SETUP_WF_ENTITES.WFE_TITLE, "
                                + _leaveTemplateHistory
                                + ".FLD_CURRENT_STAGE FROM "
                                + _leaveTemplate
                                + " ";

                // Rows from the two tables are paired on both template id and sequence number. A
                // row with no partner in either table is dropped.
                _sqlCommand += " INNER JOIN "
                                + _leaveTemplateHistory
                                + " ON "
                                + _leaveTemplate
                                + ".TMP_ID = "
                                + _leaveTemplateHistory
                                + ".TMP_ID AND "
                                + _leaveTemplate
                                + ".FLD_SEQUENCENO = "
                                + _leaveTemplateHistory
                                + ".FLD_SEQUENCENO ";

                // Template and workflow are inner joins, so a leave without a template row or a
                // workflow row is not listed.
                _sqlCommand += " INNER JOIN WF_TEMPLATE ON "
                                + _leaveTemplate
                                + ".TMP_ID = WF_TEMPLATE.TMP_ID INNER JOIN SETUP_WF ON "
                                + _leaveTemplateHistory
                                + ".WF_ID = SETUP_WF.WF_ID ";
                
                // The workflow entity title is reached through SETUP_WF's WFE_ID.
                _sqlCommand += " INNER JOIN SYS_SETUP_WF_ENTITES ON SETUP_WF.WFE_ID = SYS_SETUP_WF_ENTITES.WFE_ID ";

                // Every condition appended below ends with "  AND " (six characters), and the
                // Remove just before execution cuts five characters starting six from the end to
                // drop that trailing AND. If no condition is added, the command ends in " WHERE ",
                // and the same cut removes the word WHERE itself, so the query runs unfiltered.
                _sqlCommand += " WHERE ";
                // The submit-date range is applied only when all four dates are set. SQL Server
                // binds the plain From/to values as DateTime parameters, while Oracle embeds the
                // *Orcl values as dd/MMM/yyyy text in the command. The two pairs are separate
                // properties and can differ.
                if (_criteriaSchema.LeaveApplicateDateFrom != DateTime.MinValue && _criteriaSchema.LeaveApplicateDateto != DateTime.MinValue && _criteriaSchema.LeaveApplicateDateFromOrcl != DateTime.MinValue && _criteriaSchema.LeaveApplicateDatetoOrcl != DateTime.MinValue)
                {
                    // SQL Server receives the dates as DateTime values, which ExecuteDataSet binds
                    // with DbType.DateTime, and BETWEEN includes both ends.
                    if (_database.DbProviderFactory.ToString().Contains("SqlClient"))
                    {
                        _sqlCommand += " " + _leaveTemplate + ".HIS_SUBMIT_DATE BETWEEN " + AddParameter(_database, _parameters, _criteriaSchema.LeaveApplicateDateFrom) + " AND " + AddParameter(_database, _parameters, _criteriaSchema.LeaveApplicateDateto) + "  AND ";
                    }
                    else
                    {
                        // The month abbreviation in this literal comes from the current thread
                        // culture, and To_Date is given no format mask, so the session's date
                        // settings must accept that text.
                        _sqlCommand += " "
                                + _leaveTemplate
                                + ".HIS_SUBMIT_DATE BETWEEN To_Date( '" + _criteriaSchema.LeaveApplicateDateFromOrcl.ToString("dd/MMM/yyyy") + "' ) AND "
                                + " To_Date( '" + _criteriaSchema.LeaveApplicateDatetoOrcl.ToString("dd/MMM/yyyy") + "' )  AND ";
                    }
                }

                // The start-date filter needs both the plain and the Oracle value set, even though
                // each provider reads only one of them.
                if (_criteriaSchema.LeaveDateFrom != DateTime.MinValue && _criteriaSchema.LeaveDateFromOrcl != DateTime.MinValue)
                {
                    if (_database.DbProviderFactory.ToString().Contains("SqlClient"))
                    {
                        // FLD_FORM_DATE must be on or after the date, which is bound as a typed
                        // DateTime.
                        _sqlCommand += " " + _leaveTemplateHistory + ".FLD_FORM_DATE   >= " + AddParameter(_database, _parameters, _criteriaSchema.LeaveDateFrom) + "  AND ";
                    }
                    else
                    {
                        _sqlCommand += " "
                                    + _leaveTemplateHistory
                                    + ".FLD_FORM_DATE >= To_Date( '" + _criteriaSchema.LeaveDateFromOrcl.ToString("dd/MMM/yyyy") + "' )  AND ";
                    }
                }

                // Like the start filter, the end-date filter needs both values set. It compares
                // FLD_TO_DATE, so only leaves ending on or before the date match.
                if (_criteriaSchema.LeaveDateto != DateTime.MinValue && _criteriaSchema.LeaveDatetoOrcl != DateTime.MinValue)
                {
                    if (_database.DbProviderFactory.ToString().Contains("SqlClient"))
                    {
                        _sqlCommand += " " + _leaveTemplateHistory + ".FLD_TO_DATE   <= " + AddParameter(_database, _parameters, _criteriaSchema.LeaveDateto) + "  AND ";
                    }
                    else
                    {
                        _sqlCommand += " "
                                    + _leaveTemplateHistory
                                    + ".FLD_TO_DATE   <= To_Date( '"
                                    + _criteriaSchema.LeaveDatetoOrcl.ToString("dd/MMM/yyyy")
                                    + "' )  AND ";
                    }
                }

                // The code range is applied only when both ends are given. BETWEEN on EMP_CODE
                // compares text, so the order is by characters rather than by number.
                if (_criteriaSchema.EmployeeFrom != null && _criteriaSchema.EmployeeFrom.Trim() != "" && _criteriaSchema.EmployeeFrom != "0" && _criteriaSchema.EmployeeTo != null && _criteriaSchema.EmployeeTo.Trim() != "" && _criteriaSchema.EmployeeTo != "0")
                {
                    // Both codes are bound as text. For example, 'E010' to 'E020' also includes
                    // 'E0105'.
                    _sqlCommand += " " + _leaveTemplateHistory + ".EMP_CODE BETWEEN " + AddParameter(_database, _parameters, _criteriaSchema.EmployeeFrom) + " AND " + AddParameter(_database, _parameters, _criteriaSchema.EmployeeTo) + "  AND ";
                }

                // The UC filter is added only on SQL Server, so Oracle ignores it. "ALL" and "0"
                // both mean no filter.
                if (_criteriaSchema.UC != null && _criteriaSchema.UC.Trim() != "" && _criteriaSchema.UC != "0" && _criteriaSchema.UC != "ALL" && _database.DbProviderFactory.ToString().Contains("SqlClient"))
                {
                    // GRD_TITLE on the caller-named table is compared with the UC text, bound as a
                    // parameter.
                    _sqlCommand += " " + _leaveTemplateHistory + ".GRD_TITLE = " + AddParameter(_database, _parameters, _criteriaSchema.UC) + "  AND ";
                }


                // On SQL Server the department title is compared directly with the Town text.
                // Other providers look the title up by the Department id. Each provider reads a
                // different criterion property for the same column.
                if (_database.DbProviderFactory.ToString().Contains("SqlClient"))
                {
                    if (_criteriaSchema.Town != null && _criteriaSchema.Town.Trim() != "" && _criteriaSchema.Town != "0" && _criteriaSchema.Town != "ALL")
                    {
                        // Town is bound as text and compared with the department title as stored.
                        _sqlCommand += " " + _leaveTemplateHistory + ".DPT_TITLE = " + AddParameter(_database, _parameters, _criteriaSchema.Town) + "  AND ";
                    }
                }
                else
                {
                    if (_criteriaSchema.Department != null && _criteriaSchema.Department.Trim() != "" && _criteriaSchema.Department != "0")
                    {
                        // The Department id is bound and used to fetch the title. An id with no
                        // row yields a null title, and no rows pass.
                        _sqlCommand += " " + _leaveTemplateHistory + ".DPT_TITLE = (SELECT DPT_TITLE FROM SETUP_DEPARTMENT WHERE dpt_id = " + AddParameter(_database, _parameters, _criteriaSchema.Department) + ")  AND ";
                    }
                }

                if (_criteriaSchema.Approver != null && _criteriaSchema.Approver.Trim() != "" && _criteriaSchema.Approver != "0")
                {
                    // Approver is compared with EMP_ID of the 'H' table and is bound as text.
                    _sqlCommand += "  " + _leaveTemplate + ".EMP_ID = " + AddParameter(_database, _parameters, _criteriaSchema.Approver) + "  AND ";
                }

                // The leave-reason filter exists only on SQL Server, where FLD_LEAVE_REASON is a
                // real column. "Please Select" is treated the same as no selection.
                if (_criteriaSchema.LeaveReason != null && _criteriaSchema.LeaveReason.Trim() != "" && _criteriaSchema.LeaveReason != "0" && _criteriaSchema.LeaveReason != "Please Select" && _database.DbProviderFactory.ToString().Contains("SqlClient"))
                {
                    // The reason text is bound and must equal the stored reason exactly.
                    _sqlCommand += " " + _leaveTemplateHistory + ".FLD_LEAVE_REASON = " + AddParameter(_database, _parameters, _criteriaSchema.LeaveReason) + "  AND ";
                }

                // Any value other than null, blank or "0" turns this on. It keeps only creators
                // with no leaving date.
                if (_criteriaSchema.ActiveEmployee != null && _criteriaSchema.ActiveEmployee.Trim() != "" && _criteriaSchema.ActiveEmployee != "0")
                {
                    _sqlCommand += " " + _leaveTemplateHistory + ".CREATOR_EMP_ID  IN (SELECT EMP_ID FROM SETUP_EMPLOYEE WHERE EMP_DATELEAVE IS NULL)  AND ";
                }

                // This matches creators that have any placement of the given employee type, not
                // only their latest placement.
                if (_criteriaSchema.ContractType != null && _criteriaSchema.ContractType.Trim() != "" && _criteriaSchema.ContractType != "0")
                {
                    _sqlCommand += " " + _leaveTemplateHistory + ".CREATOR_EMP_ID in (select EMP_ID from SETUP_EMPLOYEEPLACEMENT WHERE PL_EMPLOYEE_TYPE = " + AddParameter(_database, _parameters, _criteriaSchema.ContractType) + " )  AND ";
                }

                // Any value other than null, blank or "0" keeps, for each creator, only the rows
                // carrying that creator's latest submit date. Two rows with the same latest date
                // are both kept.
                if (_criteriaSchema.LastStage != null && _criteriaSchema.LastStage.Trim() != "" && _criteriaSchema.LastStage != "0")
                {
                    _sqlCommand += " " + _leaveTemplate + ".HIS_SUBMIT_DATE IN ( SELECT MAX("
                                    + _leaveTemplate
                                    + ".HIS_SUBMIT_DATE) FROM "
                                    + _leaveTemplate + "  Where "
                                    + _leaveTemplateHistory
                                    + ".CREATOR_EMP_ID = "
                                    + _leaveTemplate
                                    + ".CREATOR_EMP_ID )  AND ";
                }

                //To Remove the unwanted " AND " operator at the end of where condition
                _sqlCommand = _sqlCommand.Remove(_sqlCommand.Length - 6, 5);

                // Parameter names follow the order in which the filters were appended, starting at
                // p0.
                DataSet _dataSet = ExecuteDataSet(_database, _sqlCommand, _parameters);
                _env.SetMaster(_dataSet);

            }
            catch (Exception _exception)
            {
                throw new Exception(_exception.Message.ToString());
            }

            return _env;
        }

        /// <summary>
        /// Leave balance report from vu_leaveInfo. The only optional filter is an employee-code
        /// range, which is applied only when both ends are given.
        /// </summary>
        public IEnvelope Employee_Utilized(IEnvelope _envelope)
        {

            // The master must be a LeavesSchema, and only the employee-code range is read from it.
            LeavesSchema _criteriaSchema = (LeavesSchema)_envelope.GetMaster();
            Database _database = DatabaseFactory.CreateDatabase();
            IEnvelope _env = new Envelope();
            List<KeyValuePair<string, object>> _parameters = new List<KeyValuePair<string, object>>();
            string _sqlCommand = string.Empty;

            try
            {

                // Closing is the opening balance minus the current utilisation, for example 20 - 5
                // = 15. Encashed days are not subtracted here, and PrevMonLwp is always 0.
                _sqlCommand += " SELECT LeaveDescription AS LT_DESCRIPTION, EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, SETUP_LEAVETYPE.lt_id AS LT_ID, ";
                // View columns are renamed to the report's column names, and PrevMonLwp is a
                // constant 0.
                _sqlCommand += " Openingbal AS LI_OPENING, CurrEncahsed AS ENCASHED, CurrUtilized AS UTILIZED, IsLWP AS LWP, UptoEncahsed AS PrevMonEncashed, ";
                _sqlCommand += " UptoUtilized AS PrevMonUtilized, 0 PrevMonLwp, (Openingbal - CurrUtilized) as Closing FROM vu_leaveInfo, SETUP_EMPLOYEE, SETUP_LEAVETYPE ";
                // Employees are linked to the view by code, and leave types are linked through the
                // employee's leave group and the type code.
                _sqlCommand += " WHERE vu_leaveInfo.lm_semployee = SETUP_EMPLOYEE.EMP_CODE AND SETUP_LEAVETYPE.LVG_ID = SETUP_EMPLOYEE.LVG_ID ";
                _sqlCommand += " AND vu_leaveInfo.LeaveType = SETUP_LEAVETYPE.LT_CODE ";
                // Only the latest period in the view is used for each employee, matched by
                // employee code.
                _sqlCommand += " AND vu_leaveInfo.Period = (SELECT MAX(vu_leaveInfo.Period ) FROM vu_leaveInfo WHERE SETUP_EMPLOYEE.EMP_CODE = vu_leaveInfo.lm_semployee) ";


                if (_criteriaSchema.EmployeeFrom != null && _criteriaSchema.EmployeeFrom.Trim() != "" && _criteriaSchema.EmployeeFrom != "0" && _criteriaSchema.EmployeeTo != null && _criteriaSchema.EmployeeTo.Trim() != "" && _criteriaSchema.EmployeeTo != "0")
                {
                    // The two codes become p0 and p1 and are compared as text.
                    _sqlCommand += " AND SETUP_EMPLOYEE.EMP_CODE BETWEEN " + AddParameter(_database, _parameters, _criteriaSchema.EmployeeFrom) + " AND " + AddParameter(_database, _parameters, _criteriaSchema.EmployeeTo) + " ";
                }

                // Grouping by every selected column collapses exact duplicate rows from the view
                // without summing anything.
                _sqlCommand += " GROUP BY Period, LeaveDescription, EMP_ID, EMP_CODE, Openingbal, UptoEncahsed, EMP_FIRSTNAME, EMP_LASTNAME, UptoUtilized, CurrUtilized, ";
                // Rows are ordered by leave description, so all employees' rows for one leave type
                // sit together.
                _sqlCommand += " IsLWP, LT_ID, UptoEncahsed, CurrEncahsed, LeaveType ORDER BY LeaveDescription ASC ";
                DataSet _dataSet = ExecuteDataSet(_database, _sqlCommand, _parameters);
                _env.SetMaster(_dataSet);

            }
            catch (Exception _exception)
            {
                throw new Exception(_exception.Message.ToString());
            }

            return _env;
        }

        // For: EmpAppraisalTarget Data
        public IEnvelope GetEmployeeData(IEnvelope _envelope)
        {
            CriteriaSchema _criteria = (CriteriaSchema)_envelope.GetMaster();
            Database _database = DatabaseFactory.CreateDatabase();
            IEnvelope _env = new Envelope();
            List<KeyValuePair<string, object>> _parameters = new List<KeyValuePair<string, object>>();

            string _sqlCommand = "";

            try
            {
                // Returns one row per employee and assessment on the latest placement, with
                // company, department, grade, location and position lookups.
                _sqlCommand += "   Select SETUP_EMPLOYEE.Emp_Id, ";
                _sqlCommand += "          SETUP_EMPLOYEE.Emp_Code, ";
                if (_database.DbProviderFactory.ToString().Contains("OracleClient"))
                {
                    _sqlCommand += "      Nvl( SETUP_EMPLOYEE.EMP_FIRSTNAME, '' ) || ' ' || Nvl( SETUP_EMPLOYEE.EMP_LASTNAME, '' ) As Emp_Name, ";
                }
                else if (_database.DbProviderFactory.ToString().Contains("SqlClient"))
                {
                    _sqlCommand += "      IsNULL( SETUP_EMPLOYEE.EMP_FIRSTNAME, '' ) + ' ' + IsNULL( SETUP_EMPLOYEE.EMP_LASTNAME, '' ) As Emp_Name, ";
                }
                // An empty constant column keeps the expected shape.
                _sqlCommand += "          '' as Emp_StatusEfctvDt, ";
                _sqlCommand += "          SETUP_EMPLOYEE.EMP_JOINDATE as Emp_CompanyJoining, ";
                _sqlCommand += "          JPFL_JD.JD_ID as JobPfl_Id, ";
                _sqlCommand += "          JPFL_JD.JD_TITLE as JobPfl_Desc, ";
                _sqlCommand += "          SETUP_EMPLOYEEGRADE.EMPG_ID as Grade_ID, ";
                _sqlCommand += "          SETUP_EMPLOYEEGRADE.EMPG_CODE as Grade_Code, ";
                _sqlCommand += "          SETUP_EMPLOYEEGRADE.EMPG_TITLE as Grade_Desc, ";
                _sqlCommand += "          SYS_CONFIG_COMPANY.CPY_ID as Cmp_ID, ";
                _sqlCommand += "          SYS_CONFIG_COMPANY.CPY_NAME as Cmp_Description, ";
                _sqlCommand += "          SETUP_DEPARTMENT.DPT_ID  as Dept_Id, ";
                _sqlCommand += "          SETUP_DEPARTMENT.DPT_TITLE as Dept_Description, ";
                _sqlCommand += "          SETUP_LOCATION.LOC_ID, ";
                _sqlCommand += "          SETUP_LOCATION.LOC_TITLE as Loc_Description, ";
                _sqlCommand += "          PRFM_ASMNT.ASM_ID, ";
                _sqlCommand += "          PRFM_ASMNT.ASM_DATE ";
                _sqlCommand += "     FROM SETUP_EMPLOYEE, ";
                _sqlCommand += "          SETUP_EMPLOYEEPLACEMENT LEFT OUTER JOIN JPFL_JD ON ";
                _sqlCommand += "               JPFL_JD.JD_ID = SETUP_EMPLOYEEPLACEMENT.JD_ID  ";
                _sqlCommand += "          LEFT OUTER JOIN SETUP_EMPLOYEEGRADE ON  ";
                // The grade comes from the position (JPFL_JD.EMPG_ID), not from the placement, so
                // it is null when the placement has no position.
                _sqlCommand += "               SETUP_EMPLOYEEGRADE.EMPG_ID = JPFL_JD.EMPG_ID  ";
                _sqlCommand += "          LEFT OUTER JOIN SETUP_DEPARTMENT ON  ";
                _sqlCommand += "               SETUP_DEPARTMENT.DPT_ID = SETUP_EMPLOYEEPLACEMENT.PL_DEPARTMENT  ";
                _sqlCommand += "          LEFT OUTER JOIN SYS_CONFIG_COMPANY ON  ";
                // The company is reached through the department's CPY_ID, so it is null when the
                // department is missing.
                _sqlCommand += "               SYS_CONFIG_COMPANY.CPY_ID = SETUP_DEPARTMENT.CPY_ID  ";
                _sqlCommand += "          LEFT OUTER JOIN SETUP_LOCATION ON  ";
                _sqlCommand += "               SETUP_LOCATION.LOC_ID = SETUP_EMPLOYEEPLACEMENT.PL_LOCATION  ";
                // The assessment join gives one row per assessment, and employees with none appear
                // once with null ASM columns, unless a year filter is set, which drops them.
                _sqlCommand += "          LEFT OUTER JOIN PRFM_ASMNT ON  ";
                _sqlCommand += "               PRFM_ASMNT.EMP_ID = SETUP_EMPLOYEEPLACEMENT.EMP_ID  ";
                // The latest placement is the one with the highest PL_PERIOD.
                _sqlCommand += "    Where SETUP_EMPLOYEEPLACEMENT.EMP_ID = SETUP_EMPLOYEE.EMP_ID and  ";
                _sqlCommand += "          SETUP_EMPLOYEEPLACEMENT.PL_PERIOD = ( Select Max(P.PL_PERIOD) ";
                _sqlCommand += "                                                  From SETUP_EMPLOYEEPLACEMENT P ";
                _sqlCommand += "                                                 Where P.EMP_ID=SETUP_EMPLOYEEPLACEMENT.EMP_ID ) ";

                if (_criteria.CompanyId != "0")
                {
                    // The company filter is embedded as an int, and it rejects rows whose company
                    // lookup came back null.
                    _sqlCommand += " AND SYS_CONFIG_COMPANY.CPY_ID = " + Convert.ToInt32( _criteria.CompanyId ) + " ";
                }
                if (_criteria.DepartmentId != "0")
                {
                    _sqlCommand += " AND SETUP_DEPARTMENT.DPT_ID = " + AddParameter(_database, _parameters, _criteria.DepartmentId);
                }
                if (_criteria.CandidateId != "0")
                {
                    _sqlCommand += " AND SETUP_EMPLOYEE.EMP_ID = " + AddParameter(_database, _parameters, _criteria.CandidateId);
                }
                if (_criteria.YearId != null && _criteria.YearId != "" && _criteria.YearId != "000")
                {
                    // The year is bound as text and compared with the assessment year.
                    _sqlCommand += " AND PRFM_ASMNT.ASM_YEAR = " + AddParameter(_database, _parameters, _criteria.YearId);
                }

                DataSet _dataSet = ExecuteDataSet( _database, _sqlCommand, _parameters );
                _env.SetMaster( _dataSet );
            }
            catch (Exception _exception)
            {
                throw new Exception(_exception.Message.ToString());
            }

            return _env;
        }

        // For: EmpAppraisalTarget Data
        public IEnvelope GetPRFMOBJData(IEnvelope _envelope)
        {
            CriteriaSchema _criteria = (CriteriaSchema)_envelope.GetMaster();
            IEnvelope _env = new Envelope();
            Database _database = DatabaseFactory.CreateDatabase();
            List<KeyValuePair<string, object>> _parameters = new List<KeyValuePair<string, object>>();

            string _sqlCommand = "";

            try
            {
                // Returns objectives with their detail and section rows for employees on their
                // latest placement.
                _sqlCommand += "     SELECT PRFM_OBJECTIVES.Objt_Id, ";
                _sqlCommand += "      PRFM_OBJECTIVES.EMP_ID, ";
                _sqlCommand += "      PRFM_OBJTDETAIL.ObjtDt_Id,  ";
                _sqlCommand += "      PRFM_OBJTDETAIL.ObjtDt_Milestone, ";
                _sqlCommand += "      PRFM_OBJTDETAIL.ObjtDt_AssesseRemarks, ";
                _sqlCommand += "      PRFM_OBJTDETAIL.ObjtDt_HODRemarks, ";
                _sqlCommand += "      PRFM_OBJTDETAIL.ObjtDt_AddTask, ";
                _sqlCommand += "      PRFM_OBJTDTSECTION.ObjtDtSec_Id, ";
                _sqlCommand += "      PRFM_OBJTDTSECTION.ObjtDt_Objective, ";
                _sqlCommand += "      PRFM_OBJTDTSECTION.ObjtDtSec_Remarks, ";
                _sqlCommand += "      PRFM_OBJTDTSECTION.ObjtDtSec_HODRemarks, ";
                _sqlCommand += "      PRFM_OBJTDTSECTION.OBJTDT_STARTDATE, ";
                _sqlCommand += "      PRFM_OBJTDTSECTION.ObjtDt_TargetDate, ";
                _sqlCommand += "      PRFM_OBJTDTSECTION.OBJTDT_ACTUALDATE  ";
                // The left joins keep objectives without details and details without sections,
                // with nulls in the missing columns.
                _sqlCommand += " FROM PRFM_OBJECTIVES LEFT OUTER JOIN PRFM_OBJTDETAIL ON";
                _sqlCommand += "           ( PRFM_OBJTDETAIL.Objt_Id = PRFM_OBJECTIVES.Objt_Id ) ";
                _sqlCommand += "      LEFT OUTER JOIN PRFM_OBJTDTSECTION ON ";
                _sqlCommand += "           ( PRFM_OBJTDTSECTION.ObjtDt_Id = PRFM_OBJTDETAIL.ObjtDt_Id ), ";
                // The comma tables link the objective's employee to the latest placement and its
                // department through WHERE.
                _sqlCommand += "      SETUP_EMPLOYEE, ";
                _sqlCommand += "      SETUP_EMPLOYEEPLACEMENT, ";
                _sqlCommand += "      SETUP_DEPARTMENT   ";
                _sqlCommand += "WHERE ( PRFM_OBJECTIVES.EMP_ID = SETUP_EMPLOYEE.EMP_ID ) And ";
                _sqlCommand += "      ( SETUP_EMPLOYEEPLACEMENT.EMP_ID = SETUP_EMPLOYEE.EMP_ID ) And ";
                _sqlCommand += "      ( SETUP_EMPLOYEEPLACEMENT.PL_PERIOD = ( Select Max(P.PL_PERIOD) ";
                _sqlCommand += "                                                From SETUP_EMPLOYEEPLACEMENT P ";
                _sqlCommand += "                                               Where P.EMP_ID=SETUP_EMPLOYEEPLACEMENT.EMP_ID ) ) And ";
                _sqlCommand += "      ( SETUP_DEPARTMENT.DPT_ID = SETUP_EMPLOYEEPLACEMENT.PL_DEPARTMENT ) ";
                if (_criteria.CandidateId != null && _criteria.CandidateId.Trim() != "" && _criteria.CandidateId != "0")
                {
                    // The candidate filter compares with the objective's EMP_ID, bound as text.
                    _sqlCommand += "  AND ( PRFM_OBJECTIVES.EMP_ID = " + AddParameter(_database, _parameters, _criteria.CandidateId) + " ) ";
                }
                if (_criteria.DepartmentId != "0")
                {
                    _sqlCommand += " AND SETUP_DEPARTMENT.DPT_ID = " + AddParameter(_database, _parameters, _criteria.DepartmentId);
                }
                if (_criteria.YearId != null && _criteria.YearId != "" && _criteria.YearId != "000")
                {
                    // The year is bound as text against Objt_Year.
                    _sqlCommand += "  AND ( PRFM_OBJECTIVES.Objt_Year = " + AddParameter(_database, _parameters, _criteria.YearId) + " ) ";
                }
                DataSet _dataSet = ExecuteDataSet(_database, _sqlCommand, _parameters);
                _env.SetMaster(_dataSet);
            }
            catch (Exception _exception)
            {

                throw new Exception(_exception.Message.ToString());
            }


            return _env;
        }

        /// <summary>
        /// Parameter scores with their scale title and an overall rating title per assessment.
        /// </summary>
        public IEnvelope GetAsmntPaperScore( IEnvelope _envelope )
        {
            CriteriaSchema _criteria = (CriteriaSchema)_envelope.GetMaster();
            IEnvelope _env = new Envelope();
            DataSet _dataSet = new DataSet();
            string _sqlCommand = "";
            try
            {
                // The database is created inside the try here, so a configuration failure is also
                // wrapped into a plain Exception.
                Database _database = DatabaseFactory.CreateDatabase();
                List<KeyValuePair<string, object>> _parameters = new List<KeyValuePair<string, object>>();

                // Each row is one scored parameter of an assessment: employee, parameter title,
                // score, the score's scale title, and remarks.
                _sqlCommand += " Select PRFM_ASMNT.EMP_ID, ";
                _sqlCommand += "        PRFM_ASMNTPAPERPARAM.ASTPPRPARM_TITLE, ";
                _sqlCommand += "        PRFM_ASMNTPARAM.ASMPRM_SCORE, ";
                _sqlCommand += "        SYS_PRFM_ASMNTPAPERSCALE.ASTPPRSCL_TITLE, ";
                _sqlCommand += "        PRFM_ASMNTPARAM.ASMPRM_REMARKS,  ";
                // OverAllRating is the title of the scale row whose value equals the rounded
                // average stage score of the same assessment.
                _sqlCommand += "        ( Select SYS_PRFM_ASMNTPAPERSCALE.ASTPPRSCL_TITLE ";
                _sqlCommand += "            From SYS_PRFM_ASMNTPAPERSCALE ";
                if (_database.DbProviderFactory.ToString().Contains("OracleClient"))
                {
                    _sqlCommand += "           Where ( NVL( SYS_PRFM_ASMNTPAPERSCALE.ASTPPRSCL_SCALE, 0 ) = ";
                }
                else if (_database.DbProviderFactory.ToString().Contains("SqlClient"))
                {
                    _sqlCommand += "           Where ( IsNull( SYS_PRFM_ASMNTPAPERSCALE.ASTPPRSCL_SCALE, 0 ) = ";
                }
                if (_database.DbProviderFactory.ToString().Contains("OracleClient"))
                {
                    // The overall rating averages only positive stage scores and rounds to a whole
                    // number: 3, 4 and 4 average to 3.67, which becomes 4 and is matched to scale
                    // 4. With no positive scores, the average becomes 0.
                    _sqlCommand += "                   ( Select Round( NVL( Avg( NVL( PRFM_ASMNTSTAGE.ASMSTG_SCORE, 0 ) ), 0 ), 0 )  ";
                }
                else if (_database.DbProviderFactory.ToString().Contains("SqlClient"))
                {
                    _sqlCommand += "                   ( Select Round( IsNULL( Avg( IsNULL( PRFM_ASMNTSTAGE.ASMSTG_SCORE, 0 ) ), 0 ), 0 )  ";
                }
                _sqlCommand += "                       From PRFM_ASMNTSTAGE ";
                _sqlCommand += "                      Where ( PRFM_ASMNTSTAGE.ASM_ID = PRFM_ASMNT.ASM_ID ) And ";
                if (_database.DbProviderFactory.ToString().Contains("OracleClient"))
                {
                    _sqlCommand += "                            ( NVL( PRFM_ASMNTSTAGE.ASMSTG_SCORE, 0 ) > 0 ) ) ) ";
                }
                else if (_database.DbProviderFactory.ToString().Contains("SqlClient"))
                {
                    _sqlCommand += "                            ( IsNULL( PRFM_ASMNTSTAGE.ASMSTG_SCORE, 0 ) > 0 ) ) ) ";
                }
                _sqlCommand += "        ) As OverAllRating ";
                // All six tables are inner-joined through WHERE, so a parameter whose score
                // matches no scale row is left out.
                _sqlCommand += "   From PRFM_ASMNT, ";
                _sqlCommand += "        PRFM_ASMNTSECTION, ";
                _sqlCommand += "        PRFM_ASMNTSTAGE, ";
                _sqlCommand += "        PRFM_ASMNTPARAM, ";
                _sqlCommand += "        PRFM_ASMNTPAPERPARAM, ";
                _sqlCommand += "        SYS_PRFM_ASMNTPAPERSCALE ";
                _sqlCommand += "  Where ( PRFM_ASMNTSTAGE.ASMSTG_ID = PRFM_ASMNTSECTION.ASMSTG_ID ) and ";
                _sqlCommand += "        ( PRFM_ASMNTSTAGE.ASM_ID = PRFM_ASMNT.ASM_ID ) and ";
                _sqlCommand += "        ( PRFM_ASMNTPARAM.ASMSCT_ID = PRFM_ASMNTSECTION.ASMSCT_ID ) and ";
                _sqlCommand += "        ( PRFM_ASMNTPAPERPARAM.ASTPPRPARM_ID = PRFM_ASMNTPARAM.ASTPPRPARM_ID ) and ";
                if (_database.DbProviderFactory.ToString().Contains("OracleClient"))
                {
                    // Nulls on both sides become 0, so an unscored parameter matches a scale row
                    // whose value is 0 or null.
                    _sqlCommand += "    ( NVL( SYS_PRFM_ASMNTPAPERSCALE.ASTPPRSCL_SCALE, 0 ) = NVL( PRFM_ASMNTPARAM.ASMPRM_SCORE, 0 ) ) ";
                }
                else if (_database.DbProviderFactory.ToString().Contains("SqlClient"))
                {
                    _sqlCommand += "    ( IsNull( SYS_PRFM_ASMNTPAPERSCALE.ASTPPRSCL_SCALE, 0 ) = IsNULL( PRFM_ASMNTPARAM.ASMPRM_SCORE, 0 ) ) ";
                }
                // The candidate filter is the only filter, and it is bound as text as p0.
                if (_criteria.CandidateId != null && _criteria.CandidateId.Trim() != "" && _criteria.CandidateId != "0")
                {
                    _sqlCommand += "     AND ( PRFM_ASMNT.EMP_ID = " + AddParameter(_database, _parameters, _criteria.CandidateId) + " ) ";
                }

                _dataSet = ExecuteDataSet(_database, _sqlCommand, _parameters);
                _env.SetMaster(_dataSet);
            }
            catch (Exception _exception)
            {
                throw new Exception(_exception.Message.ToString());
            }

            return _env;
        }

        /// <summary>
        /// Assessment summaries flagged with ASMSUM_STRENGTH = 1, with assessor names. A null flag
        /// counts as 0 and is excluded.
        /// </summary>
        public IEnvelope GetAsmntSummaryData(IEnvelope _envelope)
        {
            CriteriaSchema _criteria = (CriteriaSchema)_envelope.GetMaster();
            IEnvelope _env = new Envelope();
            Database _database = DatabaseFactory.CreateDatabase();
            List<KeyValuePair<string, object>> _parameters = new List<KeyValuePair<string, object>>();
            string _sqlCommand = "";

            try
            {
                // Each row is a summary entry of an assessment, with its plan stage title, remarks
                // and assessor name.
                _sqlCommand += "  Select PRFM_ASMNT.EMP_ID, ";
                _sqlCommand += "         PRFM_ASMNTPLANSTAGE.PLNSTG_TITLE, ";
                _sqlCommand += "         PRFM_ASMNTSUMMARY.AsmSum_Remarks As TrainingNeeds, ";
                _sqlCommand += "         ( Select PrevYearAsmnt.AsmSum_Remarks ";
                _sqlCommand += "             From PRFM_ASMNTSUMMARY PrevYearAsmnt ";
                _sqlCommand += "            Where ( PrevYearAsmnt.ASMSUM_ID = PRFM_ASMNTSUMMARY.ASMSUM_ID ) ";
                _sqlCommand += "         ) As PreviousYearTrainings, ";
                if (_database.DbProviderFactory.ToString().Contains("OracleClient"))
                {
                    _sqlCommand += "      Nvl( SETUP_EMPLOYEE.EMP_FIRSTNAME, '' ) || ' ' || Nvl( SETUP_EMPLOYEE.EMP_LASTNAME, '' ) As Assessor_Name  ";
                }
                else if (_database.DbProviderFactory.ToString().Contains("SqlClient"))
                {
                    _sqlCommand += "      IsNULL( SETUP_EMPLOYEE.EMP_FIRSTNAME, '' ) + ' ' + IsNULL( SETUP_EMPLOYEE.EMP_LASTNAME, '' ) As Assessor_Name  ";
                }
                _sqlCommand += "    FROM PRFM_ASMNTSUMMARY, ";
                _sqlCommand += "         PRFM_ASMNT, ";
                _sqlCommand += "         PRFM_ASMNTSTAGE,  ";
                _sqlCommand += "         PRFM_ASMNTPLANSTAGE,  ";
                _sqlCommand += "         SETUP_EMPLOYEE ";
                _sqlCommand += "   Where ( PRFM_ASMNTSUMMARY.ASM_ID = PRFM_ASMNT.ASM_ID ) And ";
                // The assessor's name comes from SETUP_EMPLOYEE joined on the summary's assessor
                // id.
                _sqlCommand += "         ( SETUP_EMPLOYEE.EMP_ID = PRFM_ASMNTSUMMARY.ASMSUM_ASSESSORID ) And ";
                _sqlCommand += "         ( PRFM_ASMNTSTAGE.ASM_ID = PRFM_ASMNT.ASM_ID ) And  ";
                _sqlCommand += "         ( PRFM_ASMNTSTAGE.PLNSTG_ID = PRFM_ASMNTPLANSTAGE.PLNSTG_ID ) and   ";
                // The summary's PLNSTG_ID is compared with the assessment stage id (ASMSTG_ID),
                // not with the plan stage id.
                _sqlCommand += "         ( PRFM_ASMNTSUMMARY.PLNSTG_ID = PRFM_ASMNTSTAGE.ASMSTG_ID ) AND ";
                if (_database.DbProviderFactory.ToString().Contains("OracleClient"))
                {
                    _sqlCommand += "         ( NVL( PRFM_ASMNTSUMMARY.ASMSUM_STRENGTH, 0 ) = 1 ) ";
                }
                else if (_database.DbProviderFactory.ToString().Contains("SqlClient"))
                {
                    _sqlCommand += "         ( IsNULL( PRFM_ASMNTSUMMARY.ASMSUM_STRENGTH, 0 ) = 1 ) ";
                }
                if (_criteria.CandidateId != null && _criteria.CandidateId.Trim() != "" && _criteria.CandidateId != "0")
                {
                    _sqlCommand += "     AND ( PRFM_ASMNT.EMP_ID = " + AddParameter(_database, _parameters, _criteria.CandidateId) + " ) ";
                }
                if (_criteria.DepartmentId != "0")
                {
                    // The department filter uses the DPT_ID stored on the assessment.
                    _sqlCommand += "     AND ( PRFM_ASMNT.DPT_ID = " + AddParameter(_database, _parameters, _criteria.DepartmentId) + " ) ";
                }
                if (_criteria.YearId != null && _criteria.YearId != "" && _criteria.YearId != "000")
                {
                    _sqlCommand += "     AND ( PRFM_ASMNT.ASM_YEAR = " + AddParameter(_database, _parameters, _criteria.YearId) + " ) ";
                }

                DataSet _dataSet = ExecuteDataSet(_database, _sqlCommand, _parameters);
                _env.SetMaster(_dataSet);
            }
            catch (Exception _exception)
            {
                throw new Exception(_exception.Message.ToString());
            }

            return _env;
        }

        /// <summary>
        /// Lists course needs by competency. The employee, request and link columns are constants,
        /// so the result has the shape the caller expects.
        /// </summary>
        public IEnvelope GetTrngReqData(IEnvelope _envelope)
        {
            CriteriaSchema _criteria = (CriteriaSchema)_envelope.GetMaster();
            Database _database = DatabaseFactory.CreateDatabase();

            string _sqlCommand = "";

            // Emp_ID and Req_ID are blank text, and ReqDt_LinkToObjective is the text '0', on
            // every row.
            _sqlCommand = "      Select ' ' As Emp_ID, ";
            _sqlCommand += "       ' ' As Req_ID, ";
            _sqlCommand += "       SETUP_COMPETENCY.CPT_TITLE as ReqDt_Need, ";
            _sqlCommand += "       '0' as ReqDt_LinkToObjective, ";
            _sqlCommand += "       SETUP_FUNCTIONALAREA.FNA_TITLE as FnArea_Description, ";
            _sqlCommand += "       SETUP_COURSE.CRS_TITLE as Cs_Title ";
            _sqlCommand += "  FROM SETUP_FUNCTIONALAREA, ";
            _sqlCommand += "       SETUP_COURSE, ";
            _sqlCommand += "       SETUP_COURSE_DETAIL, ";
            _sqlCommand += "       SETUP_COMPETENCY ";
            // Each course detail ties a course to a competency, so one row appears per course and
            // competency pair.
            _sqlCommand += " WHERE SETUP_COURSE_DETAIL.CRS_ID = SETUP_COURSE.CRS_ID AND ";
            _sqlCommand += "       SETUP_COMPETENCY.CPT_ID =  SETUP_COURSE_DETAIL.CPT_ID ";

            // No parameters are bound, so the text runs directly.
            DataSet _dataSet = _database.ExecuteDataSet(CommandType.Text, _sqlCommand);
            IEnvelope _env = new Envelope();
            _env.SetMaster(_dataSet);

            return _env;
        }
        public IEnvelope GetAsmntCommentsData(IEnvelope _envelope)
        {
            CriteriaSchema _criteria = (CriteriaSchema)_envelope.GetMaster();
            IEnvelope _env = new Envelope();
            Database _database = DatabaseFactory.CreateDatabase();
            List<KeyValuePair<string, object>> _parameters = new List<KeyValuePair<string, object>>();
            string _sqlCommand = "";

            try
            {
                // Each row is a comment on an assessment stage, with the stage title and the
                // commenting assessor's id and name.
                _sqlCommand += "   SELECT PRFM_ASMNTPLANSTAGE.PLNSTG_TITLE, ";
                _sqlCommand += "          PRFM_ASMNTCOMMENTS.ASMCMT_TITLE, ";
                _sqlCommand += "          PRFM_ASMNTCOMMENTS.AsmCmt_Description, ";
                _sqlCommand += "          SETUP_EMPLOYEE.EMP_ID, ";
                if (_database.DbProviderFactory.ToString().Contains("OracleClient"))
                {
                    _sqlCommand += "      Nvl( SETUP_EMPLOYEE.EMP_FIRSTNAME, '' ) || ' ' || Nvl( SETUP_EMPLOYEE.EMP_LASTNAME, '' ) As Emp_Name ";
                }
                else if (_database.DbProviderFactory.ToString().Contains("SqlClient"))
                {
                    _sqlCommand += "      IsNULL( SETUP_EMPLOYEE.EMP_FIRSTNAME, '' ) + ' ' + IsNULL( SETUP_EMPLOYEE.EMP_LASTNAME, '' ) As Emp_Name ";
                }
                _sqlCommand += "     FROM PRFM_ASMNT, ";
                _sqlCommand += "          SETUP_EMPLOYEE, ";
                _sqlCommand += "          PRFM_ASMNTSTAGE,  ";
                _sqlCommand += "          PRFM_ASMNTPLANSTAGE,  ";
                _sqlCommand += "          PRFM_ASMNTCOMMENTS ";
                // SETUP_EMPLOYEE is joined on the comment's assessor id, so EMP_ID and Emp_Name
                // describe the assessor.
                _sqlCommand += "    Where ( SETUP_EMPLOYEE.EMP_ID = PRFM_ASMNTCOMMENTS.ASMCMT_ASSESSORID ) And ";
                _sqlCommand += "          ( PRFM_ASMNTSTAGE.ASM_ID = PRFM_ASMNT.ASM_ID ) And  ";
                _sqlCommand += "          ( PRFM_ASMNTSTAGE.PLNSTG_ID = PRFM_ASMNTPLANSTAGE.PLNSTG_ID ) and   ";
                _sqlCommand += "          ( PRFM_ASMNTCOMMENTS.ASM_ID = PRFM_ASMNT.ASM_ID ) and ";
                // As in GetAsmntSummaryData, the comment's PLNSTG_ID is matched to the assessment
                // stage id, ASMSTG_ID.
                _sqlCommand += "          ( PRFM_ASMNTCOMMENTS.PLNSTG_ID = PRFM_ASMNTSTAGE.ASMSTG_ID ) ";
                if (_criteria.CandidateId != null && _criteria.CandidateId.Trim() != "" && _criteria.CandidateId != "0")
                {
                    _sqlCommand += "   AND ( PRFM_ASMNT.EMP_ID = " + AddParameter(_database, _parameters, _criteria.CandidateId) + " ) ";
                }
                if (_criteria.DepartmentId != "0")
                {
                    // The department filter uses the DPT_ID stored on the assessment.
                    _sqlCommand += "     AND ( PRFM_ASMNT.DPT_ID = " + AddParameter(_database, _parameters, _criteria.DepartmentId) + " ) ";
                }
                if (_criteria.YearId != null && _criteria.YearId != "" && _criteria.YearId != "000")
                {
                    _sqlCommand += "     AND ( PRFM_ASMNT.ASM_YEAR = " + AddParameter(_database, _parameters, _criteria.YearId) + " ) ";
                }

                DataSet _dataSet = ExecuteDataSet(_database, _sqlCommand, _parameters);
                _env.SetMaster(_dataSet);
            }
            catch (Exception _exception)
            {

                throw new Exception(_exception.Message.ToString());
            }

            return _env;
        }

        /// <summary>
        /// Evaluation scale levels in ascending scale order, with blank placeholder columns.
        /// </summary>
        public IEnvelope GetAsmntScalelevels(IEnvelope _envelope)
        {
            CriteriaSchema _criteria = (CriteriaSchema)_envelope.GetMaster();
            IEnvelope _env = new Envelope();
            Database _database = DatabaseFactory.CreateDatabase();
            string _sqlCommand = "";
            try
            {
                _sqlCommand += "  Select AstPprScl_Id, ";
                // AstPprTyp_Id and AstPprScl_DescriptionOther are empty text on every row.
                _sqlCommand += "         '' as AstPprTyp_Id, ";
                _sqlCommand += "         AstPprScl_Code, ";
                _sqlCommand += "         AstPprScl_Description, ";
                _sqlCommand += "         '' as AstPprScl_DescriptionOther, ";
                _sqlCommand += "         AstPprScl_Scale ";
                _sqlCommand += "    From SYS_PRFM_ASMNTPAPERSCALE ";
                _sqlCommand += "   Where ( Lower( AstPprScl_Nature ) = Lower( 'Evaluation' ) ) ";
                _sqlCommand += "Order By SYS_PRFM_ASMNTPAPERSCALE.AstPprScl_Scale ";

                // No parameters are bound, so the text runs directly.
                DataSet _dataSet = _database.ExecuteDataSet(CommandType.Text, _sqlCommand);
                _env.SetMaster(_dataSet);
            }
            catch (Exception _exception)
            {

                throw new Exception(_exception.Message.ToString());
            }
            return _env;
        }

        /// <summary>
        /// Section scores per assessment stage with two derived values. For weight 20, score 4 and
        /// a maximum evaluation scale of 5: Award = 20*4/100 = 0.8 and Obtained = 4*20/5 = 16.
        /// </summary>
        public IEnvelope GetAsmntSectionsData(IEnvelope _envelope)
        {
            // This method has no try/catch, so database errors reach the caller with their own
            // type.
            CriteriaSchema _criteria = (CriteriaSchema)_envelope.GetMaster();
            Database _database = DatabaseFactory.CreateDatabase();
            string _sqlCommand = "";

            // Each row is one scored section of an assessment stage, joined to the plan, plan
            // stage and plan section it belongs to.
            _sqlCommand = "      SELECT Asmnt.Asm_ID, ";
            _sqlCommand += "       Asmnt.Emp_ID, ";
            _sqlCommand += "       PlnStg.PLN_ID, ";
            _sqlCommand += "       PlnStg.PLNSTG_ID, ";
            _sqlCommand += "       PlnStg.PLNSTG_Description, ";
            _sqlCommand += "       PlnStg.PLNSTG_MinScore, ";
            _sqlCommand += "       '' as PLNSTG_DescriptionOther, ";
            _sqlCommand += "       AsmntStg.ASMSTG_Id, ";
            _sqlCommand += "       AsmntStg.ASMSTG_Weightage, ";
            _sqlCommand += "       AsmntStg.ASMSTG_Score, ";
            _sqlCommand += "       PlnSec.PLNSCT_Description, ";
            _sqlCommand += "       '' as PLNSCT_DescriptionOther, ";
            _sqlCommand += "       PlnSec.PLNSCT_Weightage, ";
            _sqlCommand += "       ASMNTSec.ASMSCT_Score, ";
            _sqlCommand += "       ( ( PlnSec.PLNSCT_Weightage * ASMNTSec.ASMSCT_Score ) /(100) ";
            _sqlCommand += "       ) AS Award, ";
            // Obtained divides by the largest Evaluation scale. If no Evaluation row exists, that
            // maximum is null and so is Obtained.
            _sqlCommand += "       ( ( AsmntSec.ASMSCT_Score * PlnSec.PLNSCT_Weightage  ) / ( Select Max(AstPprScl_Scale) from SYS_PRFM_ASMNTPAPERSCALE Where AstPprScl_Nature = 'Evaluation' ) ";
            _sqlCommand += "       ) AS Obtained, ";
            _sqlCommand += "       ASMNTSec.ASMSCT_Quantity ";
            // All joins are inner joins through WHERE, so a section without a matching plan
            // section or stage is left out.
            _sqlCommand += "  FROM PRFM_ASMNT Asmnt, ";
            _sqlCommand += "       PRFM_ASMNTSTAGE AsmntStg, ";
            _sqlCommand += "       PRFM_ASMNTSECTION AsmntSec, ";
            _sqlCommand += "       PRFM_ASMNTPLAN Pln, ";
            _sqlCommand += "       PRFM_ASMNTPLANSTAGE PlnStg, ";
            _sqlCommand += "       PRFM_ASMNTPLNSECTION PlnSec ";
            _sqlCommand += " WHERE\tASMNT.Pln_ID = Pln.Pln_ID AND ";
            _sqlCommand += "       ASMNTSTG.ASM_ID = ASMNT.ASM_ID AND ";
            _sqlCommand += "       ASMNTSEC.ASMSTG_ID = ASMNTSTG.ASMSTG_ID AND ";
            _sqlCommand += "       PlnStg.Pln_Id = Pln.Pln_Id AND ";
            _sqlCommand += "       PlnSec.PlnStg_Id = PlnStg.PlnStg_Id AND ";
            _sqlCommand += "       ASMNTSTG.PlnStg_ID = PlnStg.PlnStg_Id AND ";
            _sqlCommand += "       ASMNTSEC.PlnSct_ID = PlnSec.PlnSct_Id ";
            // PlanStageId is an integer, so it is concatenated directly. 0 means all stages.
            if (_criteria.PlanStageId != 0)
            {
                _sqlCommand += " AND PlnStg.PLNSTG_ID = " + _criteria.PlanStageId + "";
            }

            // The command runs as plain text with no parameters.
            DataSet _dataSet = _database.ExecuteDataSet(CommandType.Text, _sqlCommand);
            IEnvelope _env = new Envelope();
            _env.SetMaster(_dataSet);
            return _env;
        }

        /// <summary>
        /// Performance summary per scheduled stage: schedule dates, latest assessment date, stage
        /// status, score and scale description.
        /// </summary>
        public IEnvelope GetPrfmSmryData(IEnvelope _envelope)
        {
            CriteriaSchema _criteria = (CriteriaSchema)_envelope.GetMaster();
            IEnvelope _env = new Envelope();
            Database _database = DatabaseFactory.CreateDatabase();
            List<KeyValuePair<string, object>> _parameters = new List<KeyValuePair<string, object>>();
            string _sqlCommand = "";

            try
            {
                // Each row is one scheduled stage of an employee on the latest placement.
                _sqlCommand += "   Select SETUP_DEPARTMENT.DPT_ID, ";
                _sqlCommand += "          SETUP_DEPARTMENT.DPT_TITLE, ";
                _sqlCommand += "          SETUP_EMPLOYEE.Emp_Code, ";
                if (_database.DbProviderFactory.ToString().Contains("OracleClient"))
                {
                    _sqlCommand += "      Nvl( SETUP_EMPLOYEE.EMP_FIRSTNAME, '' ) || ' ' || Nvl( SETUP_EMPLOYEE.EMP_LASTNAME, '' ) As Emp_Name, ";
                }
                else if (_database.DbProviderFactory.ToString().Contains("SqlClient"))
                {
                    _sqlCommand += "      IsNULL( SETUP_EMPLOYEE.EMP_FIRSTNAME, '' ) + ' ' + IsNULL( SETUP_EMPLOYEE.EMP_LASTNAME, '' ) As Emp_Name, ";
                }
                _sqlCommand += "          JPFL_JD.JD_TITLE, ";
                _sqlCommand += "          PRFM_ASMNTPLANSTAGE.PLNSTG_TITLE, ";
                _sqlCommand += "          PRFM_ASMNTSCHDETAIL.ASMSCHDT_DATESCHEDULED, ";
                _sqlCommand += "          PRFM_ASMNTSCHDETAIL.ASMSCHDT_DATESCHEDULEDEND, ";
                // ASM_DATE is the employee's latest assessment date across all assessments, not
                // only this stage's plan.
                _sqlCommand += "          ( Select MAX(PRFM_ASMNT.ASM_DATE) ";
                _sqlCommand += "              From PRFM_ASMNT ";
                _sqlCommand += "             Where ( PRFM_ASMNT.EMP_ID = SETUP_EMPLOYEE.EMP_ID ) ) As ASM_DATE, ";

                if (_database.DbProviderFactory.ToString().Contains("OracleClient"))
                {
                    // A status of 'Final' gives 'Final', and any other value gives 'Drafted'.
                    _sqlCommand += @"( select 
                                 CASE (
                                 SELECT PRFM_ASMNTSTAGE.ASMSTG_STATUS
                                  FROM
                                     PRFM_ASMNT,
                                    PRFM_ASMNTSTAGE
                                  WHERE ( PRFM_ASMNT.EMP_ID       = SETUP_EMPLOYEE.EMP_ID )
                                  AND ( PRFM_ASMNTSTAGE.ASM_ID    = PRFM_ASMNT.ASM_ID )
                                  AND ( PRFM_ASMNTSTAGE.PLNSTG_ID = PRFM_ASMNTPLANSTAGE.PLNSTG_ID )
                                  and rownum = 1
                                 )
                                  WHEN NVL('Final','') THEN 'Final'
                                  WHEN NULL THEN 'Pending'
                                  ELSE 'Drafted'
                                END
                                from dual

                              ) AS ASMSTG_STATUS,";
                }
                else if (_database.DbProviderFactory.ToString().Contains("SqlClient"))
                {
                    // SQL Server takes one stage status with top 1 and maps it through the same
                    // CASE.
                    _sqlCommand += @"( select 
                                 CASE (
                                 SELECT top 1 PRFM_ASMNTSTAGE.ASMSTG_STATUS
                                  FROM
                                     PRFM_ASMNT,
                                    PRFM_ASMNTSTAGE
                                  WHERE ( PRFM_ASMNT.EMP_ID       = SETUP_EMPLOYEE.EMP_ID )
                                  AND ( PRFM_ASMNTSTAGE.ASM_ID    = PRFM_ASMNT.ASM_ID )
                                  AND ( PRFM_ASMNTSTAGE.PLNSTG_ID = PRFM_ASMNTPLANSTAGE.PLNSTG_ID )
  
                                 )
                                 WHEN isnull('Final','') THEN 'Final'
                                  WHEN NULL THEN 'Pending'
                                  ELSE 'Drafted'
                                END
 
                              ) AS ASMSTG_STATUS,";
                }
                // ASMSTG_SCORE is a scalar subquery for this row's plan stage.
                _sqlCommand += "          ( Select PRFM_ASMNTSTAGE.ASMSTG_SCORE ";
                // The score is taken from each employee's highest ASM_ID, that is, their latest
                // assessment.
                _sqlCommand += "              From (SELECT MAX(PRFM_ASMNT.ASM_ID) ASM_ID, PRFM_ASMNT.EMP_ID FROM PRFM_ASMNT GROUP BY PRFM_ASMNT.EMP_ID) PRFM_ASMNT, ";
                _sqlCommand += "                   PRFM_ASMNTSTAGE ";
                _sqlCommand += "             Where ( PRFM_ASMNT.EMP_ID = SETUP_EMPLOYEE.EMP_ID ) and  ";
                _sqlCommand += "                   ( PRFM_ASMNTSTAGE.ASM_ID = PRFM_ASMNT.ASM_ID ) And ";
                _sqlCommand += "                   ( PRFM_ASMNTSTAGE.PLNSTG_ID = PRFM_ASMNTPLANSTAGE.PLNSTG_ID ) ";
                _sqlCommand += "          ) As ASMSTG_SCORE, ";
                if (_database.DbProviderFactory.ToString().Contains("OracleClient"))
                {
                    // The scale description uses the same rounded-up match as in
                    // GetCapabilityReviewReportData.
                    _sqlCommand += "            ( SELECT ASTPPRSCL_DESCRIPTION ";
                }
                else if (_database.DbProviderFactory.ToString().Contains("SqlClient"))
                {
                    _sqlCommand += "            ( SELECT top 1 ASTPPRSCL_DESCRIPTION ";
                }
                _sqlCommand += "                FROM SYS_PRFM_ASMNTPAPERSCALE, ";
                _sqlCommand += "                     ( SELECT PRFM_ASMNTSTAGE.ASMSTG_SCORE ";
                if (_database.DbProviderFactory.ToString().Contains("OracleClient"))
                {
                    _sqlCommand += "                              FROM PRFM_ASMNT, ";
                    _sqlCommand += "                              PRFM_ASMNTSTAGE, SETUP_EMPLOYEE,PRFM_ASMNTPLANSTAGE ";
                }
                else if (_database.DbProviderFactory.ToString().Contains("SqlClient"))
                {
                    _sqlCommand += "                              FROM PRFM_ASMNT, ";
                    _sqlCommand += "                              PRFM_ASMNTSTAGE ";
                }
                _sqlCommand += "                        WHERE ( PRFM_ASMNTSTAGE.ASM_ID = PRFM_ASMNT.ASM_ID ) And ";
                _sqlCommand += "                              ( PRFM_ASMNTSTAGE.PLNSTG_ID = PRFM_ASMNTPLANSTAGE.PLNSTG_ID ) And ";
                _sqlCommand += "                              ( Lower( PRFM_ASMNTSTAGE.ASMSTG_STATUS ) = Lower( 'Final' ) ) And ";
                _sqlCommand += "                              ( PRFM_ASMNT.EMP_ID = SETUP_EMPLOYEE.EMP_ID ) ";
                _sqlCommand += "                     ) FinalRating ";
                _sqlCommand += "               WHERE ( Lower( SYS_PRFM_ASMNTPAPERSCALE.ASTPPRSCL_NATURE ) = Lower( 'Evaluation' ) ) And ";
                if (_database.DbProviderFactory.ToString().Contains("OracleClient"))
                {
                    // Oracle keeps the first match with rownum, and SQL Server uses top 1, so
                    // exactly one description is returned when several scale rows share a ceiling.
                    _sqlCommand += "                 ( Ceil( SYS_PRFM_ASMNTPAPERSCALE.ASTPPRSCL_SCALE ) = Ceil( FinalRating.ASMSTG_SCORE ) and rownum = 1 ) ";
                }
                else if (_database.DbProviderFactory.ToString().Contains("SqlClient"))
                {
                    _sqlCommand += "                 ( CEILING( SYS_PRFM_ASMNTPAPERSCALE.ASTPPRSCL_SCALE ) = CEILING( FinalRating.ASMSTG_SCORE ) ) ";
                }
                _sqlCommand += "            ) As ASTPPRSCL_DESCRIPTION ";
                // An employee needs a schedule with a detail whose plan stage exists. The position
                // is outer-joined and may be null.
                _sqlCommand += "     FROM SETUP_EMPLOYEE, ";
                _sqlCommand += "          SETUP_EMPLOYEEPLACEMENT LEFT OUTER JOIN JPFL_JD ON ";
                _sqlCommand += "               ( JPFL_JD.JD_ID = SETUP_EMPLOYEEPLACEMENT.JD_ID ), ";
                _sqlCommand += "          SETUP_DEPARTMENT, ";
                _sqlCommand += "          PRFM_ASMNTSCHEDULE, ";
                _sqlCommand += "          PRFM_ASMNTSCHDETAIL, ";
                _sqlCommand += "          PRFM_ASMNTPLANSTAGE ";
                _sqlCommand += "    WHERE ( SETUP_EMPLOYEEPLACEMENT.EMP_ID = SETUP_EMPLOYEE.EMP_ID ) And ";
                _sqlCommand += "          ( SETUP_EMPLOYEEPLACEMENT.PL_PERIOD = ( Select Max(P.PL_PERIOD) ";
                _sqlCommand += "                                                    From SETUP_EMPLOYEEPLACEMENT P ";
                _sqlCommand += "                                                   Where ( P.EMP_ID=SETUP_EMPLOYEEPLACEMENT.EMP_ID ) ) ) And ";
                _sqlCommand += "          ( SETUP_DEPARTMENT.DPT_ID = SETUP_EMPLOYEEPLACEMENT.PL_DEPARTMENT ) And ";
                _sqlCommand += "          ( PRFM_ASMNTSCHDETAIL.ASMSCH_ID = PRFM_ASMNTSCHEDULE.ASMSCH_ID ) And ";
                _sqlCommand += "          ( PRFM_ASMNTPLANSTAGE.PLNSTG_ID = PRFM_ASMNTSCHDETAIL.PLNSTG_ID ) And ";
                _sqlCommand += "          ( SETUP_EMPLOYEE.EMP_ID = PRFM_ASMNTSCHEDULE.ASMSCH_CANDIDATEID ) ";
                // Every filter here checks for null and empty before comparing with "0", or with
                // "000" for the year.
                if (_criteria.DepartmentId != null && _criteria.DepartmentId != "" && _criteria.DepartmentId != "0")
                {
                    _sqlCommand += "      AND SETUP_DEPARTMENT.DPT_ID = " + AddParameter(_database, _parameters, _criteria.DepartmentId);
                }
                if (_criteria.JobProfileId != null && _criteria.JobProfileId != "" && _criteria.JobProfileId != "0")
                {
                    _sqlCommand += "      AND JPFL_JD.JD_ID = " + AddParameter(_database, _parameters, _criteria.JobProfileId) + " ";
                }
                if (_criteria.CandidateId != null && _criteria.CandidateId != "" && _criteria.CandidateId != "0")
                {
                    _sqlCommand += "      AND SETUP_EMPLOYEE.EMP_ID = " + AddParameter(_database, _parameters, _criteria.CandidateId) + " ";
                }
                if (_criteria.YearId != null && _criteria.YearId != "" && _criteria.YearId != "000")
                {
                    _sqlCommand += "      AND PRFM_ASMNTSCHEDULE.ASMSCH_YEAR = " + AddParameter(_database, _parameters, _criteria.YearId) + " ";
                }
                if (_criteria.PlanId != null && _criteria.PlanId != "" && _criteria.PlanId != "0")
                {
                    // PlanId filters on the schedule's plan and is bound as text.
                    _sqlCommand += "      AND PRFM_ASMNTSCHEDULE.PLN_ID = " + AddParameter(_database, _parameters, _criteria.PlanId) + " ";
                }
                // Rows are ordered by department title, then employee code, then stage sort order.
                _sqlCommand += " ORDER BY SETUP_DEPARTMENT.DPT_TITLE,  ";
                _sqlCommand += "          SETUP_EMPLOYEE.Emp_Code, ";
                _sqlCommand += "          PLNSTG_SORTORDER ";

                DataSet _dataSet = ExecuteDataSet(_database, _sqlCommand, _parameters);
                _env.SetMaster(_dataSet);
            }
            catch (Exception _exception)
            {
                throw new Exception(_exception.Message.ToString());
            }

            return _env;
        }

        #endregion

        /// <summary>
        /// Employee profile header on the latest placement, with dates returned as dd/Mon/yyyy text
        /// on Oracle and dd/mm/yyyy (style 103) on SQL Server. Filters come from Utilities.
        /// </summary>
        public IEnvelope EmpProfile_EmpData(IEnvelope _envelope)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            IEnvelope _env = new Envelope();
            List<KeyValuePair<string, object>> _parameters = new List<KeyValuePair<string, object>>();
            string _sqlCommand = "";

            try
            {
                _sqlCommand += "   Select SETUP_EMPLOYEE.Emp_Id, ";
                _sqlCommand += "          SETUP_EMPLOYEE.Emp_Code, ";
                if (_database.DbProviderFactory.ToString().Contains("OracleClient"))
                {
                    // The full name is returned under the alias EMP_FIRSTNAME, so that column
                    // holds first and last name together.
                    _sqlCommand += "      Nvl( SETUP_EMPLOYEE.EMP_FIRSTNAME, '' ) || ' ' || Nvl( SETUP_EMPLOYEE.EMP_LASTNAME, '' ) As EMP_FIRSTNAME, ";
                }
                else if (_database.DbProviderFactory.ToString().Contains("SqlClient"))
                {
                    _sqlCommand += "      IsNULL( SETUP_EMPLOYEE.EMP_FIRSTNAME, '' ) + ' ' + IsNULL( SETUP_EMPLOYEE.EMP_LASTNAME, '' ) As EMP_FIRSTNAME, ";
                }
                _sqlCommand += "          SETUP_EMPLOYEE.EMP_FATHERNAME, ";
                if (_database.DbProviderFactory.ToString().Contains("OracleClient"))
                {
                    // Oracle returns the date as day, month abbreviation and year text, and the
                    // abbreviation follows the session's date language.
                    _sqlCommand += "      To_Char( SETUP_EMPLOYEE.EMP_DOB, 'dd/Mon/yyyy' ) As EMP_DOB, ";
                }
                else if (_database.DbProviderFactory.ToString().Contains("SqlClient"))
                {
                    // Convert to Char with no length gives 30 characters, so the dd/mm/yyyy text
                    // is padded with trailing spaces.
                    _sqlCommand += "      Convert( Char, SETUP_EMPLOYEE.EMP_DOB, 103 ) As EMP_DOB, ";
                }
                if (_database.DbProviderFactory.ToString().Contains("OracleClient"))
                {
                    _sqlCommand += "      To_Char( SETUP_EMPLOYEE.EMP_JOINDATE, 'dd/Mon/yyyy' ) As EMP_JOINDATE, ";
                }
                else if (_database.DbProviderFactory.ToString().Contains("SqlClient"))
                {
                    _sqlCommand += "      Convert( Char, SETUP_EMPLOYEE.EMP_JOINDATE, 103 ) As EMP_JOINDATE, ";
                }
                _sqlCommand += "          SETUP_EMPLOYEE.EMP_NIC, ";
                _sqlCommand += "          SETUP_EMPLOYEE.EMP_PRTADDRESS,";
                _sqlCommand += "          SETUP_EMPLOYEE.EMP_MAILINGADDRESS, ";
                _sqlCommand += "          SETUP_EMPLOYEE.EMP_PHONE, ";
                _sqlCommand += "          SETUP_EMPLOYEE.EMP_CELL, ";
                _sqlCommand += "          SETUP_EMPLOYEE.EMP_EMAIL, ";
                _sqlCommand += "          SETUP_EMPLOYEE.EMP_NTN, ";
                _sqlCommand += "          SYS_SETUP_GENDER.GEN_TITLE, ";
                _sqlCommand += "          SETUP_RELIGION.REL_TITLE, ";
                _sqlCommand += "          SYS_SETUP_MARITALSTATUS.MAT_TITLE, ";
                _sqlCommand += "          SETUP_DEPARTMENT.DPT_TITLE As DPT_TITLE, ";
                _sqlCommand += "          SETUP_LOCATION.LOC_TITLE As LOC_TITLE, ";
                _sqlCommand += "          SETUP_SECTION.SEC_TITLE As SEC_TITLE, ";
                _sqlCommand += "          SETUP_EMPLOYEEGRADE.EMPG_TITLE, ";
                _sqlCommand += "          JPFL_JD.JD_TITLE ";
                // Gender, marital status and religion are left-joined, so missing lookups give
                // null titles.
                _sqlCommand += "     FROM SETUP_EMPLOYEE LEFT OUTER JOIN SYS_SETUP_GENDER ON ";
                _sqlCommand += "               ( SETUP_EMPLOYEE.GEN_ID = SYS_SETUP_GENDER.GEN_ID ) ";
                _sqlCommand += "          LEFT OUTER JOIN SYS_SETUP_MARITALSTATUS ON ";
                _sqlCommand += "               ( SETUP_EMPLOYEE.MAT_ID = SYS_SETUP_MARITALSTATUS.MAT_ID ) ";
                _sqlCommand += "          LEFT OUTER JOIN SETUP_RELIGION ON ";
                _sqlCommand += "               ( SETUP_EMPLOYEE.REL_ID = SETUP_RELIGION.REL_ID ), ";
                // Placement lookups are left-joined too. Only the employee-placement link in WHERE
                // is required.
                _sqlCommand += "          SETUP_EMPLOYEEPLACEMENT LEFT OUTER JOIN SETUP_DEPARTMENT ON  ";
                _sqlCommand += "               ( SETUP_DEPARTMENT.DPT_ID = SETUP_EMPLOYEEPLACEMENT.PL_DEPARTMENT ) ";
                _sqlCommand += "          LEFT OUTER JOIN SETUP_LOCATION ON  ";
                _sqlCommand += "               ( SETUP_LOCATION.LOC_ID = SETUP_EMPLOYEEPLACEMENT.PL_LOCATION ) ";
                _sqlCommand += "          LEFT OUTER JOIN SETUP_SECTION ON ";
                _sqlCommand += "               ( SETUP_SECTION.SEC_ID = SETUP_EMPLOYEEPLACEMENT.PL_DIVISION ) ";
                _sqlCommand += "          LEFT OUTER JOIN SETUP_EMPLOYEEGRADE ON  ";
                _sqlCommand += "               ( SETUP_EMPLOYEEGRADE.EMPG_ID = SETUP_EMPLOYEEPLACEMENT.PL_GRADE ) ";
                _sqlCommand += "          LEFT OUTER JOIN JPFL_JD ON ";
                _sqlCommand += "               ( JPFL_JD.JD_ID = SETUP_EMPLOYEEPLACEMENT.JD_ID ) ";
                _sqlCommand += "    Where ( SETUP_EMPLOYEEPLACEMENT.EMP_ID = SETUP_EMPLOYEE.EMP_ID ) and  ";
                _sqlCommand += "          ( SETUP_EMPLOYEEPLACEMENT.PL_PERIOD = ( Select Max(P.PL_PERIOD) ";
                _sqlCommand += "                                                    From SETUP_EMPLOYEEPLACEMENT P ";
                _sqlCommand += "                                                   Where P.EMP_ID = SETUP_EMPLOYEEPLACEMENT.EMP_ID ) ) ";

                // These filters come from Utilities. DepartmentId and JobProfileId are compared
                // with left-joined lookup ids, so they drop employees whose lookup is missing.
                if (Utilities.DepartmentId != null && Utilities.DepartmentId != "" && Utilities.DepartmentId != "0")
                {
                    _sqlCommand += " AND SETUP_DEPARTMENT.DPT_ID = " + AddParameter(_database, _parameters, Utilities.DepartmentId);
                }
                if (Utilities.JobProfileId != null && Utilities.JobProfileId != "" && Utilities.JobProfileId != "0")
                {
                    _sqlCommand += " AND JPFL_JD.JD_ID = " + AddParameter(_database, _parameters, Utilities.JobProfileId);
                }
                if (Utilities.CandidateId != null && Utilities.CandidateId != "" && Utilities.CandidateId != "0")
                {
                    _sqlCommand += " AND SETUP_EMPLOYEE.EMP_ID = " + AddParameter(_database, _parameters, Utilities.CandidateId);
                }
                DataSet _dataSet = ExecuteDataSet(_database, _sqlCommand, _parameters);
                _env.SetMaster(_dataSet);
            }
            catch (Exception _exception)
            {

                throw new Exception(_exception.Message.ToString());
            }

            return _env;
        }

        /// <summary>
        /// Qualifications of employees on their latest placement, in entry sequence.
        /// </summary>
        public IEnvelope EmpProfile_Qualification(IEnvelope _envelope)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            IEnvelope _env = new Envelope();
            List<KeyValuePair<string, object>> _parameters = new List<KeyValuePair<string, object>>();
            string _sqlCommand = "";

            try
            {
                _sqlCommand += "   Select SETUP_EMPLOYEE.Emp_Id, ";
                _sqlCommand += "          SETUP_QUALIFICATION.QLF_TITLE, ";
                _sqlCommand += "          SETUP_EMP_QUALIFICATION.EQL_PASSOUT, ";
                _sqlCommand += "          SETUP_EMP_QUALIFICATION.EQL_RESULT ";
                _sqlCommand += "     From SETUP_EMPLOYEE, ";
                _sqlCommand += "          SETUP_EMPLOYEEPLACEMENT, ";
                _sqlCommand += "          SETUP_EMP_QUALIFICATION, ";
                _sqlCommand += "          SETUP_QUALIFICATION ";
                _sqlCommand += "    Where ( SETUP_EMPLOYEEPLACEMENT.EMP_ID = SETUP_EMPLOYEE.EMP_ID ) and  ";
                _sqlCommand += "          ( SETUP_EMPLOYEEPLACEMENT.PL_PERIOD = ( Select Max(P.PL_PERIOD) ";
                _sqlCommand += "                                                    From SETUP_EMPLOYEEPLACEMENT P ";
                _sqlCommand += "                                                   Where P.EMP_ID = SETUP_EMPLOYEEPLACEMENT.EMP_ID ) ) and ";
                // Qualifications are inner-joined, so employees without one produce no rows.
                _sqlCommand += "          ( SETUP_EMP_QUALIFICATION.EMP_ID = SETUP_EMPLOYEE.EMP_ID ) and ";
                _sqlCommand += "          ( SETUP_EMP_QUALIFICATION.QLF_ID = SETUP_QUALIFICATION.QLF_ID ) ";
                if (Utilities.DepartmentId != null && Utilities.DepartmentId != "" && Utilities.DepartmentId != "0")
                {
                    // The department and position filters test the placement columns directly
                    // rather than a lookup table.
                    _sqlCommand += " AND SETUP_EMPLOYEEPLACEMENT.PL_DEPARTMENT = " + AddParameter(_database, _parameters, Utilities.DepartmentId);
                }
                if (Utilities.JobProfileId != null && Utilities.JobProfileId != "" && Utilities.JobProfileId != "0")
                {
                    _sqlCommand += " AND SETUP_EMPLOYEEPLACEMENT.JD_ID = " + AddParameter(_database, _parameters, Utilities.JobProfileId);
                }
                if (Utilities.CandidateId != null && Utilities.CandidateId != "" && Utilities.CandidateId != "0")
                {
                    _sqlCommand += " AND SETUP_EMPLOYEE.EMP_ID = " + AddParameter(_database, _parameters, Utilities.CandidateId);
                }
                // Only the sequence number is sorted on, so rows of different employees interleave
                // when several employees are returned.
                _sqlCommand += " ORDER BY SETUP_EMP_QUALIFICATION.EQL_SEQUENCENO ";

                DataSet _dataSet = ExecuteDataSet(_database, _sqlCommand, _parameters);
                _env.SetMaster(_dataSet);
            }
            catch (Exception _exception)
            {

                throw new Exception(_exception.Message.ToString());
            }

            return _env;
        }

        /// <summary>
        /// Prior-employer history per employee, ordered by start date. The dates are returned as
        /// text, while the ordering uses the underlying date column.
        /// </summary>
        public IEnvelope EmpProfile_EmploymentHistory(IEnvelope _envelope)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            IEnvelope _env = new Envelope();
            List<KeyValuePair<string, object>> _parameters = new List<KeyValuePair<string, object>>();
            string _sqlCommand = "";

            try
            {
                _sqlCommand += "   Select SETUP_EMPLOYEE.Emp_Id, SETUP_EMPLOYEE.Emp_Id, ";
                // Each row is one prior-employment record. Job title and functional area are
                // left-joined and may be null.
                _sqlCommand += "          SETUP_EMP_EXPERIENCE.EEX_EMPLOYER, ";
                _sqlCommand += "          SETUP_JOBTITLE.JBT_TITLE, ";
                _sqlCommand += "          SETUP_FUNCTIONALAREA.FNA_TITLE, ";
                if (_database.DbProviderFactory.ToString().Contains("OracleClient"))
                {
                    _sqlCommand += "      To_Char( SETUP_EMP_EXPERIENCE.EEX_FROMDATE, 'dd/Mon/yyyy' ) As EEX_FROMDATE, ";
                }
                else if (_database.DbProviderFactory.ToString().Contains("SqlClient"))
                {
                    // SQL Server returns the date as dd/mm/yyyy text padded to 30 characters.
                    _sqlCommand += "      Convert( Char, SETUP_EMP_EXPERIENCE.EEX_FROMDATE, 103 ) As EEX_FROMDATE, ";
                }
                if (_database.DbProviderFactory.ToString().Contains("OracleClient"))
                {
                    _sqlCommand += "      To_Char( SETUP_EMP_EXPERIENCE.EEX_TODATE, 'dd/Mon/yyyy' ) As EEX_TODATE ";
                }
                else if (_database.DbProviderFactory.ToString().Contains("SqlClient"))
                {
                    _sqlCommand += "      Convert( Char, SETUP_EMP_EXPERIENCE.EEX_TODATE, 103 ) As EEX_TODATE ";
                }
                _sqlCommand += "     FROM SETUP_EMPLOYEE, ";
                _sqlCommand += "          SETUP_EMPLOYEEPLACEMENT, ";
                _sqlCommand += "          SETUP_EMP_EXPERIENCE LEFT OUTER JOIN SETUP_JOBTITLE ON ";
                _sqlCommand += "               ( SETUP_EMP_EXPERIENCE.JBT_ID = SETUP_JOBTITLE.JBT_ID ) ";
                _sqlCommand += "          LEFT OUTER JOIN SETUP_FUNCTIONALAREA ON";
                _sqlCommand += "               ( SETUP_EMP_EXPERIENCE.FNA_ID = SETUP_FUNCTIONALAREA.FNA_ID ) ";
                _sqlCommand += "    Where ( SETUP_EMPLOYEEPLACEMENT.EMP_ID = SETUP_EMPLOYEE.EMP_ID ) and  ";
                _sqlCommand += "          ( SETUP_EMPLOYEEPLACEMENT.PL_PERIOD = ( Select Max(P.PL_PERIOD) ";
                _sqlCommand += "                                                    From SETUP_EMPLOYEEPLACEMENT P ";
                _sqlCommand += "                                                   Where P.EMP_ID = SETUP_EMPLOYEEPLACEMENT.EMP_ID ) ) and ";
                _sqlCommand += "          ( SETUP_EMP_EXPERIENCE.EMP_ID = SETUP_EMPLOYEE.EMP_ID ) ";
                if (Utilities.DepartmentId != null && Utilities.DepartmentId != "" && Utilities.DepartmentId != "0")
                {
                    _sqlCommand += " AND SETUP_EMPLOYEEPLACEMENT.PL_DEPARTMENT = " + AddParameter(_database, _parameters, Utilities.DepartmentId);
                }
                if (Utilities.JobProfileId != null && Utilities.JobProfileId != "" && Utilities.JobProfileId != "0")
                {
                    _sqlCommand += " AND SETUP_EMPLOYEEPLACEMENT.JD_ID = " + AddParameter(_database, _parameters, Utilities.JobProfileId);
                }
                if (Utilities.CandidateId != null && Utilities.CandidateId != "" && Utilities.CandidateId != "0")
                {
                    _sqlCommand += " AND SETUP_EMPLOYEE.EMP_ID = " + AddParameter(_database, _parameters, Utilities.CandidateId);
                }
                // Sorting uses the date column itself, so the order is chronological across all
                // returned employees.
                _sqlCommand += " ORDER BY SETUP_EMP_EXPERIENCE.EEX_FROMDATE ";

                DataSet _dataSet = ExecuteDataSet(_database, _sqlCommand, _parameters);
                _env.SetMaster(_dataSet);
            }
            catch (Exception _exception)
            {

                throw new Exception(_exception.Message.ToString());
            }

            return _env;
        }
        /// <summary>
        /// Promotion history: every action's "from" and "to" position, ordered by effective date.
        /// Actions without both position ids are dropped by the inner joins.
        /// </summary>
        public IEnvelope EmpProfile_PromotionHistory(IEnvelope _envelope)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            IEnvelope _env = new Envelope();
            List<KeyValuePair<string, object>> _parameters = new List<KeyValuePair<string, object>>();
            string _sqlCommand = "";

            try
            {
                // Current_Position and New_Position are two copies of JPFL_JD, joined on the
                // action's JD_ID and ACT_REVJD_ID.
                _sqlCommand += "   SELECT SETUP_EMPLOYEE.Emp_Id, Current_Position.JD_TITLE As Current_Position_Title, ";
                _sqlCommand += "          New_Position.JD_TITLE As New_Position_Title, ";
                if (_database.DbProviderFactory.ToString().Contains("OracleClient"))
                {
                    _sqlCommand += "      To_Char( PRFM_ACTION.ACT_EFFECTIVEFROM, 'dd/Mon/yyyy' ) As ACT_EFFECTIVEFROM ";
                }
                else if (_database.DbProviderFactory.ToString().Contains("SqlClient"))
                {
                    _sqlCommand += "      Convert( Char, PRFM_ACTION.ACT_EFFECTIVEFROM, 103 ) As ACT_EFFECTIVEFROM ";
                }
                _sqlCommand += "     FROM SETUP_EMPLOYEE, ";
                _sqlCommand += "          SETUP_EMPLOYEEPLACEMENT,  ";
                _sqlCommand += "          PRFM_ACTION, ";
                _sqlCommand += "          JPFL_JD Current_Position, ";
                _sqlCommand += "          JPFL_JD New_Position ";
                _sqlCommand += "    Where ( SETUP_EMPLOYEEPLACEMENT.EMP_ID = SETUP_EMPLOYEE.EMP_ID ) and  ";
                _sqlCommand += "          ( SETUP_EMPLOYEEPLACEMENT.PL_PERIOD = ( Select Max(P.PL_PERIOD) ";
                _sqlCommand += "                                                    From SETUP_EMPLOYEEPLACEMENT P ";
                _sqlCommand += "                                                   Where P.EMP_ID = SETUP_EMPLOYEEPLACEMENT.EMP_ID ) ) And ";
                _sqlCommand += "          ( PRFM_ACTION.EMP_ID = SETUP_EMPLOYEE.EMP_ID ) and ";
                _sqlCommand += "          ( PRFM_ACTION.JD_ID = Current_Position.JD_ID ) and ";
                _sqlCommand += "          ( PRFM_ACTION.ACT_REVJD_ID = New_Position.JD_ID ) ";
                // The filters test the latest placement, not the positions recorded on the
                // actions.
                if (Utilities.DepartmentId != null && Utilities.DepartmentId != "" && Utilities.DepartmentId != "0")
                {
                    _sqlCommand += " AND SETUP_EMPLOYEEPLACEMENT.PL_DEPARTMENT = " + AddParameter(_database, _parameters, Utilities.DepartmentId);
                }
                if (Utilities.JobProfileId != null && Utilities.JobProfileId != "" && Utilities.JobProfileId != "0")
                {
                    _sqlCommand += " AND SETUP_EMPLOYEEPLACEMENT.JD_ID = " + AddParameter(_database, _parameters, Utilities.JobProfileId);
                }
                if (Utilities.CandidateId != null && Utilities.CandidateId != "" && Utilities.CandidateId != "0")
                {
                    _sqlCommand += " AND SETUP_EMPLOYEE.EMP_ID = " + AddParameter(_database, _parameters, Utilities.CandidateId);
                }
                _sqlCommand += " Order By PRFM_ACTION.ACT_EFFECTIVEFROM ";

                DataSet _dataSet = ExecuteDataSet( _database, _sqlCommand, _parameters );
                _env.SetMaster( _dataSet );
            }
            catch (Exception _exception)
            {

                throw new Exception(_exception.Message.ToString());
            }

            return _env;
        }
        /// <summary>
        /// Salary revision history per action, with the location, department and position recorded
        /// on the action itself rather than the current placement.
        /// </summary>
        public IEnvelope EmpProfile_SalaryRevisionHistory(IEnvelope _envelope)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            IEnvelope _env = new Envelope();
            List<KeyValuePair<string, object>> _parameters = new List<KeyValuePair<string, object>>();
            string _sqlCommand = "";

            try
            {
                // Each row is one action of an employee, with its effective date, gross before,
                // increase rate and gross after.
                _sqlCommand += "   SELECT SETUP_EMPLOYEE.Emp_Id, SETUP_DEPARTMENT.DPT_TITLE, ";
                _sqlCommand += "          SETUP_LOCATION.LOC_TITLE, ";
                _sqlCommand += "          JPFL_JD.JD_TITLE, ";
                if (_database.DbProviderFactory.ToString().Contains("OracleClient"))
                {
                    _sqlCommand += "      To_Char( PRFM_ACTION.ACT_EFFECTIVEFROM, 'dd/Mon/yyyy' ) As ACT_EFFECTIVEFROM, ";
                }
                else if (_database.DbProviderFactory.ToString().Contains("SqlClient"))
                {
                    _sqlCommand += "      Convert( Char, PRFM_ACTION.ACT_EFFECTIVEFROM, 103 ) As ACT_EFFECTIVEFROM, ";
                }
                _sqlCommand += "          PRFM_ACTION.ACT_CURRGROSSSAL, ";
                _sqlCommand += "          PRFM_ACTION.ACT_INCRRATE, ";
                _sqlCommand += "          PRFM_ACTION.ACT_FINALGROSSSAL ";
                _sqlCommand += "     FROM PRFM_ACTION, ";
                _sqlCommand += "          SETUP_LOCATION, ";
                _sqlCommand += "          SETUP_DEPARTMENT, ";
                _sqlCommand += "          JPFL_JD, ";
                _sqlCommand += "          SETUP_EMPLOYEE, ";
                _sqlCommand += "          SETUP_EMPLOYEEPLACEMENT ";
                // Location, department and position come from the action as inner joins, so an
                // action missing any of them is left out.
                _sqlCommand += "    WHERE ( SETUP_LOCATION.LOC_ID = PRFM_ACTION.LOC_ID ) and ";
                _sqlCommand += "          ( PRFM_ACTION.DPT_ID = SETUP_DEPARTMENT.DPT_ID ) and ";
                _sqlCommand += "          ( PRFM_ACTION.JD_ID = JPFL_JD.JD_ID ) and ";
                _sqlCommand += "          ( PRFM_ACTION.EMP_ID = SETUP_EMPLOYEE.EMP_ID ) and ";
                _sqlCommand += "          ( SETUP_EMPLOYEEPLACEMENT.EMP_ID = SETUP_EMPLOYEE.EMP_ID ) and  ";
                _sqlCommand += "          ( SETUP_EMPLOYEEPLACEMENT.PL_PERIOD = ( Select Max(P.PL_PERIOD) ";
                _sqlCommand += "                                                    From SETUP_EMPLOYEEPLACEMENT P ";
                _sqlCommand += "                                                   Where P.EMP_ID = SETUP_EMPLOYEEPLACEMENT.EMP_ID ) ) ";
                // The department and position filters test the latest placement, so an action
                // recorded in another department still appears for a selected employee.
                if (Utilities.DepartmentId != null && Utilities.DepartmentId != "" && Utilities.DepartmentId != "0")
                {
                    _sqlCommand += " AND SETUP_EMPLOYEEPLACEMENT.PL_DEPARTMENT = " + AddParameter(_database, _parameters, Utilities.DepartmentId);
                }
                if (Utilities.JobProfileId != null && Utilities.JobProfileId != "" && Utilities.JobProfileId != "0")
                {
                    _sqlCommand += " AND SETUP_EMPLOYEEPLACEMENT.JD_ID = " + AddParameter(_database, _parameters, Utilities.JobProfileId);
                }
                if (Utilities.CandidateId != null && Utilities.CandidateId != "" && Utilities.CandidateId != "0")
                {
                    _sqlCommand += " AND SETUP_EMPLOYEE.EMP_ID = " + AddParameter(_database, _parameters, Utilities.CandidateId);
                }
                _sqlCommand += " ORDER BY PRFM_ACTION.ACT_EFFECTIVEFROM ";

                DataSet _dataSet = ExecuteDataSet(_database, _sqlCommand, _parameters);
                _env.SetMaster(_dataSet);
            }
            catch ( Exception _exception )
            {

                throw new Exception( _exception.Message.ToString() );
            }

            return _env;
        }

        /// <summary>
        /// Always returns null, and callers must handle a null envelope.
        /// </summary>
        public IEnvelope EmpProfile_PostingHistory(IEnvelope _envelope)
        {
            return null;
        }

        /// <summary>
        /// Performance history also returns null.
        /// </summary>
        public IEnvelope EmpProfile_PerformanceHistory(IEnvelope _envelope)
        {
            return null;
        }
        /// <summary>
        /// Training history also returns null.
        /// </summary>
        public IEnvelope EmpProfile_TrainingHistory(IEnvelope _envelope)
        {
            return null;
        }

        /// <summary>
        /// Objectives with details and sections for a year. EmpIDs "0" means all employees,
        /// otherwise a comma-separated id list, and a Status of "-1" means all statuses.
        /// </summary>
        public IEnvelope GetPerformanceTargets(string EmpIDs, string Year, string Status)
        {
            // Takes plain strings instead of an envelope. A null Year throws at Trim, inside the
            // try, and is rethrown as a plain Exception.
            Database database = DatabaseFactory.CreateDatabase();
            IEnvelope env = new Envelope();
            List<KeyValuePair<string, object>> parameters = new List<KeyValuePair<string, object>>();
            string sqlCommand = string.Empty;
            try
            {
                // The Oracle and SQL Server texts differ only in the concatenation operator used
                // for the two name columns.
                if (database.DbProviderFactory.ToString().Contains("OracleClient"))
                {
                    // Objectives are inner-joined to details, sections and both employee rows, so
                    // an objective missing any of them is not listed.
                    sqlCommand = @" SELECT PRFM_OBJECTIVES.EMP_ID AS EMP_ID, SETUP_EMPLOYEE.EMP_FULLNAME || ' ( ' || SETUP_EMPLOYEE.EMP_CODE || ' )' as EMPLOYEE
	                            ,PRFM_OBJECTIVES.Objt_Id,PRFM_OBJECTIVES.Objt_Status,PRFM_OBJECTIVES.Objt_Year,PRFM_OBJECTIVES.Objt_Date,PRFM_OBJECTIVES.Objt_EnteredWhen
	                            ,PRFM_OBJECTIVES.Objt_VerifiedBy,PRFM_OBJECTIVES.Objt_VerifiedWhen,PRFM_OBJECTIVES.Objt_Remarks,PRFM_OBJECTIVES.Objt_TotalAward
	                            ,PRFM_OBJECTIVES.Objt_SalaryBefore,PRFM_OBJECTIVES.Objt_EnteredBy,SETUP_EMPLOYEE_1.EMP_FULLNAME || ' ( ' || SETUP_EMPLOYEE_1.EMP_CODE || ' )' as ENTERED_BY
	                            ,PRFM_OBJTDETAIL.ObjtDt_Milestone,PRFM_OBJTDETAIL.ObjtDt_Rating,PRFM_OBJTDETAIL.ObjtDt_Weight,PRFM_OBJTDETAIL.ObjtDt_Award,PRFM_OBJTDETAIL.ObjtDt_HODRating
	                            ,PRFM_OBJTDETAIL.ObjtDt_AssesseRemarks,PRFM_OBJTDETAIL.ObjtDt_HODRemarks,PRFM_OBJTDETAIL.ObjtDt_Prcnt
	                            ,PRFM_OBJTDETAIL.ObjtDt_SortOrder,PRFM_OBJTDTSECTION.ObjtDt_Objective,PRFM_OBJTDTSECTION.ObjtDt_TargetDate
	                            ,PRFM_OBJTDTSECTION.ObjtDtSec_MinTarget,PRFM_OBJTDTSECTION.ObjtDtSec_MaxTarget,PRFM_OBJTDTSECTION.ObjtDtSec_Result
	                            ,PRFM_OBJTDTSECTION.ObjtDtSec_Remarks,PRFM_OBJTDTSECTION.ObjtDtSec_Rating,PRFM_OBJTDTSECTION.ObjtDtSec_Weight
	                            ,PRFM_OBJTDTSECTION.ObjtDtSec_Award,PRFM_OBJTDTSECTION.ObjtDtSec_PrcntCompltd,PRFM_OBJTDTSECTION.ObjtDt_StartDate
	                            ,PRFM_OBJTDTSECTION.ObjtDtSec_LinkedWith,PRFM_OBJTDTSECTION.ObjtDt_ActualDate,PRFM_OBJTDTSECTION.ObjtDtSec_HODRating
	                            ,PRFM_OBJTDTSECTION.ObjtDtSec_HODRemarks
                            FROM PRFM_OBJECTIVES
                            INNER JOIN PRFM_OBJTDETAIL ON PRFM_OBJECTIVES.Objt_Id = PRFM_OBJTDETAIL.Objt_Id
                            INNER JOIN PRFM_OBJTDTSECTION ON PRFM_OBJTDETAIL.ObjtDt_Id = PRFM_OBJTDTSECTION.ObjtDt_Id
                            INNER JOIN SETUP_EMPLOYEE ON PRFM_OBJECTIVES.EMP_ID = SETUP_EMPLOYEE.EMP_ID
                            INNER JOIN SETUP_EMPLOYEE SETUP_EMPLOYEE_1 ON PRFM_OBJECTIVES.Objt_EnteredBy = SETUP_EMPLOYEE_1.EMP_ID 

                            WHERE PRFM_OBJECTIVES.Objt_Year = " + AddParameter(database, parameters, Year.Trim());

                    // Each id in the list is bound as its own parameter. With Year as p0, "12,15"
                    // becomes IN (:p1,:p2).
                    if (EmpIDs != "0")
                    {
                        List<string> empIdParameters = new List<string>();
                        // Split does not trim, so "12, 15" binds "12" and " 15", the second with a
                        // leading space.
                        foreach (string empId in EmpIDs.Split(','))
                        {
                            empIdParameters.Add(AddParameter(database, parameters, empId));
                        }
                        sqlCommand = sqlCommand + " AND PRFM_OBJECTIVES.EMP_ID IN (" + string.Join(",", empIdParameters) + ")";
                    }

                    // Status is bound as text after the employee ids.
                    if (Status != "-1")
                    {
                        sqlCommand = sqlCommand + " AND PRFM_OBJECTIVES.Objt_Status = " + AddParameter(database, parameters, Status);
                    }
                }
                else
                {
                    // Same query with SQL Server '+' concatenation. The filters must stay
                    // identical to the Oracle branch.
                    sqlCommand = @" SELECT PRFM_OBJECTIVES.EMP_ID AS EMP_ID, SETUP_EMPLOYEE.EMP_FULLNAME + ' ( ' + SETUP_EMPLOYEE.EMP_CODE + ' )' as EMPLOYEE
	                            ,PRFM_OBJECTIVES.Objt_Id,PRFM_OBJECTIVES.Objt_Status,PRFM_OBJECTIVES.Objt_Year,PRFM_OBJECTIVES.Objt_Date,PRFM_OBJECTIVES.Objt_EnteredWhen
	                            ,PRFM_OBJECTIVES.Objt_VerifiedBy,PRFM_OBJECTIVES.Objt_VerifiedWhen,PRFM_OBJECTIVES.Objt_Remarks,PRFM_OBJECTIVES.Objt_TotalAward
	                            ,PRFM_OBJECTIVES.Objt_SalaryBefore,PRFM_OBJECTIVES.Objt_EnteredBy,SETUP_EMPLOYEE_1.EMP_FULLNAME + ' ( ' + SETUP_EMPLOYEE_1.EMP_CODE + ' )' as ENTERED_BY
	                            ,PRFM_OBJTDETAIL.ObjtDt_Milestone,PRFM_OBJTDETAIL.ObjtDt_Rating,PRFM_OBJTDETAIL.ObjtDt_Weight,PRFM_OBJTDETAIL.ObjtDt_Award,PRFM_OBJTDETAIL.ObjtDt_HODRating
	                            ,PRFM_OBJTDETAIL.ObjtDt_AssesseRemarks,PRFM_OBJTDETAIL.ObjtDt_HODRemarks,PRFM_OBJTDETAIL.ObjtDt_Prcnt
	                            ,PRFM_OBJTDETAIL.ObjtDt_SortOrder,PRFM_OBJTDTSECTION.ObjtDt_Objective,PRFM_OBJTDTSECTION.ObjtDt_TargetDate
	                            ,PRFM_OBJTDTSECTION.ObjtDtSec_MinTarget,PRFM_OBJTDTSECTION.ObjtDtSec_MaxTarget,PRFM_OBJTDTSECTION.ObjtDtSec_Result
	                            ,PRFM_OBJTDTSECTION.ObjtDtSec_Remarks,PRFM_OBJTDTSECTION.ObjtDtSec_Rating,PRFM_OBJTDTSECTION.ObjtDtSec_Weight
	                            ,PRFM_OBJTDTSECTION.ObjtDtSec_Award,PRFM_OBJTDTSECTION.ObjtDtSec_PrcntCompltd,PRFM_OBJTDTSECTION.ObjtDt_StartDate
	                            ,PRFM_OBJTDTSECTION.ObjtDtSec_LinkedWith,PRFM_OBJTDTSECTION.ObjtDt_ActualDate,PRFM_OBJTDTSECTION.ObjtDtSec_HODRating
	                            ,PRFM_OBJTDTSECTION.ObjtDtSec_HODRemarks
                            FROM PRFM_OBJECTIVES
                            INNER JOIN PRFM_OBJTDETAIL ON PRFM_OBJECTIVES.Objt_Id = PRFM_OBJTDETAIL.Objt_Id
                            INNER JOIN PRFM_OBJTDTSECTION ON PRFM_OBJTDETAIL.ObjtDt_Id = PRFM_OBJTDTSECTION.ObjtDt_Id
                            INNER JOIN SETUP_EMPLOYEE ON PRFM_OBJECTIVES.EMP_ID = SETUP_EMPLOYEE.EMP_ID
                            INNER JOIN SETUP_EMPLOYEE SETUP_EMPLOYEE_1 ON PRFM_OBJECTIVES.Objt_EnteredBy = SETUP_EMPLOYEE_1.EMP_ID 

                            WHERE PRFM_OBJECTIVES.Objt_Year = " + AddParameter(database, parameters, Year.Trim());

                    if (EmpIDs != "0")
                    {
                        List<string> empIdParameters = new List<string>();
                        foreach (string empId in EmpIDs.Split(','))
                        {
                            empIdParameters.Add(AddParameter(database, parameters, empId));
                        }
                        sqlCommand = sqlCommand + " AND PRFM_OBJECTIVES.EMP_ID IN (" + string.Join(",", empIdParameters) + ")";
                    }

                    if (Status != "-1")
                    {
                        sqlCommand = sqlCommand + " AND PRFM_OBJECTIVES.Objt_Status = " + AddParameter(database, parameters, Status);
                    }
                }
                // Rows come out in objective date order.
                sqlCommand += " order by PRFM_OBJECTIVES.Objt_Date ";
                DataSet dataSet = ExecuteDataSet(database, sqlCommand, parameters);
                env.SetMaster(dataSet);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message.ToString());
            }
            return env;
        }

        /// <summary>
        /// Accepts only a non-empty name made of letters, digits and underscores, because the leave
        /// report splices this name into the SQL text, where it cannot be passed as a parameter.
        /// char.IsLetterOrDigit also accepts non-ASCII letters. Any space, dot, quote or bracket
        /// makes this return false.
        /// </summary>
        private static bool IsTableName(string _name)
        {
            if (string.IsNullOrEmpty(_name))
            {
                return false;
            }
            // The scan stops at the first character that is not a letter, a digit or an
            // underscore.
            foreach (char _c in _name)
            {
                if (!char.IsLetterOrDigit(_c) && _c != '_')
                {
                    return false;
                }
            }
            // Reached only when every character passed: "X_LEAVE" returns true and "X LEAVE"
            // returns false.
            return true;
        }

        /// <summary>
        /// Gives each bound value its own sequential name (p0, p1, p2 …) taken from the list's
        /// current count. Calling it twice with the same value gives two separate parameters, not
        /// one shared one. The list must be used for one command only, or the names would clash.
        /// Oracle placeholders get a ':' prefix and every other provider gets '@'.
        /// </summary>
        private static string AddParameter(Database _database, List<KeyValuePair<string, object>> _parameters, object _value)
        {
            // The name is taken from the count before the Add, so the first call returns p0. In
            // GetPerformanceTargets, for example, Year becomes p0 and the employee ids follow as
            // p1, p2 and so on.
            string _name = "p" + _parameters.Count.ToString();
            // The stored key is the bare name (p0, p1 and so on) without the ':' or '@' prefix.
            _parameters.Add(new KeyValuePair<string, object>(_name, _value));
            // The provider test looks at the provider factory's type name, as the report methods
            // do.
            if (_database.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                return ":" + _name;
            }
            // SQL Server, and any provider that is not Oracle, gets '@'.
            return "@" + _name;
        }

        /// <summary>
        /// Shared executor for every query that binds values through AddParameter. Parameters are
        /// attached in list order, under the names AddParameter handed out.
        /// </summary>
        private static DataSet ExecuteDataSet(Database _database, string _sqlCommand, List<KeyValuePair<string, object>> _parameters)
        {
            // GetSqlStringCommand wraps the finished text in a text command for the configured
            // provider.
            DbCommand _command = _database.GetSqlStringCommand(_sqlCommand);
            // Every entry is added as an input parameter under its stored key.
            foreach (KeyValuePair<string, object> _parameter in _parameters)
            {
                // Only DateTime values keep a typed binding. Everything else is bound as text, so
                // numeric ids arrive as strings and the database converts them where they are
                // compared with numeric columns.
                if (_parameter.Value is DateTime)
                {
                    _database.AddInParameter(_command, _parameter.Key, DbType.DateTime, _parameter.Value);
                }
                else
                {
                    // Convert.ToString turns a null value into an empty string, so a null
                    // criterion is bound as "" rather than as a database NULL.
                    _database.AddInParameter(_command, _parameter.Key, DbType.String, Convert.ToString(_parameter.Value));
                }
            }
            // The database fills and returns a DataSet. For the single SELECT each caller builds,
            // it holds one result table.
            return _database.ExecuteDataSet(_command);
        }
    }
}
