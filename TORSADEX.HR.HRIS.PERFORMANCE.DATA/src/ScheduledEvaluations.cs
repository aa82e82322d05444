/*
 * Reads assessment schedule rows from the default configured database and returns each result as a
 * DataSet set as the master of a new envelope. The select methods build SQL text piece by piece.
 * Every value from the caller goes through AddParameter or AddListParameters, which append a named
 * value to that call's list and return the placeholder to splice into the text.
 * ExecuteWithParameters then binds the list to the command and runs it. The provider is found from
 * the factory's type name, which picks the placeholder prefix and the SQL Server or Oracle form of
 * the name and year expressions. No state is kept between calls; each method makes its own
 * Database and parameter list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.CORE;

using TORSADEX.HR.HRIS.PERFORMANCE.CORE;

namespace TORSADEX.HR.HRIS.PERFORMANCE.DATA
{
    /// <summary>
    /// Declares no fields, so one instance can serve any number of calls; every query gets its own
    /// Database object and parameter list.
    /// </summary>
    public class ScheduledEvaluations : IDBScheduleEvaluation, ICRUDOperations
    {
        #region ICRUDOperations Members

        /// <summary>
        /// Activation and deactivation are not offered by this class; both always throw
        /// NotSupportedException.
        /// </summary>
        public int Activate(IEnvelope _envelope) { throw new NotSupportedException(); }

        public int Deactivate(IEnvelope _envelope) { throw new NotSupportedException(); }

        public int Create(IEnvelope _envelope)
        {
            return 0;
        }

        public int Update(IEnvelope _envelope)
        {
            return 0;
        }

        public int Delete(IEnvelope _envelope)
        {
            return 0;
        }

        /// <summary>
        /// Returns the scheduled stages of one candidate whose detail status is anything but
        /// 'Pending', each with its schedule id, plan title and stage title.
        /// </summary>
        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            // The master must be a string, or the cast throws InvalidCastException; the value is
            // compared with ASMSCH_CANDIDATEID, not with a plan id.
            string _PlanID = (String)_envelope.GetMaster();
            string sqlCommand;
            Database dbase = DatabaseFactory.CreateDatabase();
            List<KeyValuePair<string, object>> parameters = new List<KeyValuePair<string, object>>();
            // The plan stage is matched on both plan id and stage id, so a stage row belonging to
            // another plan cannot pair with this schedule.
            sqlCommand = "SELECT PRFM_ASMNTSCHEDULE.ASMSCH_ID, PRFM_ASMNTPLAN.PLN_TITLE, PRFM_ASMNTPLANSTAGE.PLNSTG_TITLE,   PRFM_ASMNTSCHDETAIL.AsmSchDt_Status  FROM PRFM_ASMNTSCHEDULE ,PRFM_ASMNTPLAN  ,PRFM_ASMNTSCHDETAIL  ,PRFM_ASMNTPLANSTAGE  WHERE PRFM_ASMNTSCHEDULE.ASMSCH_CANDIDATEID = " + AddParameter(dbase, parameters, _PlanID) + " AND  PRFM_ASMNTPLAN.PLN_ID = PRFM_ASMNTSCHEDULE.PLN_ID AND  PRFM_ASMNTSCHDETAIL.ASMSCH_ID = PRFM_ASMNTSCHEDULE.ASMSCH_ID AND  PRFM_ASMNTPLANSTAGE.PLN_ID = PRFM_ASMNTSCHEDULE.PLN_ID AND PRFM_ASMNTPLANSTAGE.PLNSTG_ID = PRFM_ASMNTSCHDETAIL.PLNSTG_ID AND  PRFM_ASMNTSCHDETAIL.ASMSCHDT_STATUS <> 'Pending'";

            DataSet ds = ExecuteWithParameters(dbase, sqlCommand, parameters);
            IEnvelope evlp = new Envelope();
            evlp.SetMaster(ds);

            return evlp;
        }

        /// <summary>
        /// The _status argument is not read; the result is every detail row still 'Pending' across
        /// all candidates, with plan, stage and the candidate's first name.
        /// </summary>
        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database dbase = DatabaseFactory.CreateDatabase();
            // The joins are written as WHERE conditions, so a schedule whose candidate has no
            // SETUP_EMPLOYEE row, or whose stage has no plan stage row, is left out.
            string sqlCommand = "  SELECT PRFM_ASMNTSCHEDULE.ASMSCH_ID,          AsmSch_CandidateId,           PRFM_ASMNTSCHEDULE.Module_Id,          AsmSchDt_DateScheduled,          EMP_FIRSTNAME,          AsmSchDt_Status,          PRFM_ASMNTPLAN.PLN_TITLE,          PRFM_ASMNTPLAN.PLN_ID					," +
            "         PRFM_ASMNTPLANSTAGE.PLNSTG_TITLE			," +
"	         PRFM_ASMNTPLANSTAGE.PLNSTG_ID	,			" +
"	         PRFM_ASMNTSCHDETAIL.ASMSCHDT_STATUS       FROM PRFM_ASMNTSCHEDULE,           PRFM_ASMNTSCHDETAIL,            SETUP_EMPLOYEE,           PRFM_ASMNTPLAN,           PRFM_ASMNTPLANSTAGE      WHERE PRFM_ASMNTSCHEDULE.ASMSCH_ID = PRFM_ASMNTSCHDETAIL.ASMSCH_ID AND            SETUP_EMPLOYEE.EMP_ID = PRFM_ASMNTSCHEDULE.ASMSCH_CANDIDATEID AND             PRFM_ASMNTPLAN.PLN_ID = PRFM_ASMNTSCHEDULE.PLN_ID AND          PRFM_ASMNTSCHDETAIL.ASMSCHDT_STATUS = 'Pending' And           PRFM_ASMNTPLANSTAGE.PLNSTG_ID = PRFM_ASMNTSCHDETAIL.PLNSTG_ID";

            // Nothing comes from the caller, so the text runs directly without a parameter list.
            DataSet dataset = dbase.ExecuteDataSet(CommandType.Text, sqlCommand);
            IEnvelope evlp = new Envelope();
            evlp.SetMaster(dataset);

            return evlp;
        }

        /// <summary>
        /// Lists the schedule stages where the current user is an assessor, with each candidate's
        /// latest placement (department, section, location, job description) and any recorded
        /// assessment stage status.
        /// </summary>
        public IEnvelope GetSechduleCustomely(IEnvelope _envelope)
        {
            Database dbase = DatabaseFactory.CreateDatabase();
            // The master must be an AssessmentPlanSchema; its PlanID, DepartmentCode, LocationCode
            // and SectionCode must not be null, since Trim is called on them below.
            AssessmentPlanSchema schedule = (AssessmentPlanSchema)_envelope.GetMaster();
            List<KeyValuePair<string, object>> parameters = new List<KeyValuePair<string, object>>();

            string sqlCommand = "";

            sqlCommand += "  SELECT PRFM_ASMNTSCHEDULE.ASMSCH_ID, ";
            sqlCommand += "         PRFM_ASMNTSCHEDULE.AsmSch_CandidateId, ";
            sqlCommand += "         PRFM_ASMNTSCHEDULE.ASMSCH_YEAR, ";
            sqlCommand += "         PRFM_ASMNTSCHEDULE.Module_Id, ";
            sqlCommand += "         PRFM_ASMNTSCHEDULE.PERIOD_ID, ";
            sqlCommand += "         PRFM_ASMNTSCHDETAIL.AsmSchDt_DateScheduled, ";
            sqlCommand += "         PRFM_ASMNTSCHDETAIL.ASMSCHDT_DATESCHEDULEDEND, ";
            sqlCommand += "         PRFM_ASMNTSCHDETAIL.AsmSchDt_Status, ";
            sqlCommand += "         SETUP_EMPLOYEE.EMP_ID, ";
            sqlCommand += "         SETUP_EMPLOYEE.EMP_CODE, ";
            // The full name is built as first name, a space, then last name, with a null part read
            // as empty; for a provider whose name holds neither OracleClient nor SqlClient, no
            // EMP_FIRSTNAME column is added.
            if (dbase.DbProviderFactory.ToString().Contains("OracleClient")) {
                sqlCommand += "     Nvl( SETUP_EMPLOYEE.EMP_FIRSTNAME, '' ) || ' ' || Nvl( SETUP_EMPLOYEE.EMP_LASTNAME, '' ) As EMP_FIRSTNAME, ";
            } else if (dbase.DbProviderFactory.ToString().Contains("SqlClient")) {
                sqlCommand += "     IsNULL( SETUP_EMPLOYEE.EMP_FIRSTNAME, '' ) + ' ' + IsNULL( SETUP_EMPLOYEE.EMP_LASTNAME, '' ) As EMP_FIRSTNAME, ";
            }   
            sqlCommand += "          PRFM_ASMNTPLAN.PLN_TITLE, ";
            sqlCommand += "          PRFM_ASMNTPLAN.PLN_ID, ";
            sqlCommand += "          PRFM_ASMNTPLANSTAGE.PLNSTG_ISINTERVIEW, ";
            sqlCommand += "          PRFM_ASMNTPLANSTAGE.PLNSTG_TITLE, ";
            sqlCommand += "          PRFM_ASMNTPLANSTAGE.PLNSTG_ID, ";
            sqlCommand += "          PRFM_ASMNTPLANSTAGE.PLNSTG_SORTORDER, ";
            sqlCommand += "          SETUP_DEPARTMENT.DPT_TITLE, ";
            sqlCommand += "          SETUP_SECTION.SEC_TITLE, ";
            sqlCommand += "          SETUP_LOCATION.LOC_TITLE, ";
            sqlCommand += "          JPFL_JD.JD_TITLE, ";
            // ASMSTG_STATUS is null when no assessment stage matches the candidate, plan, year and
            // stage, because the derived table is left-joined.
            sqlCommand += "          Assessment.ASMSTG_STATUS  ";
            sqlCommand += "     FROM PRFM_ASMNTSCHEDULE ";
            sqlCommand += "          LEFT OUTER JOIN PRFM_ASMNTSCHDETAIL ON ";
            sqlCommand += "               PRFM_ASMNTSCHEDULE.ASMSCH_ID = PRFM_ASMNTSCHDETAIL.ASMSCH_ID ";
            sqlCommand += "          LEFT OUTER JOIN PRFM_ASMNTPLAN ON ";
            sqlCommand += "               PRFM_ASMNTPLAN.PLN_ID = PRFM_ASMNTSCHEDULE.PLN_ID ";
            sqlCommand += "          LEFT OUTER JOIN PRFM_ASMNTPLANSTAGE ON ";
            sqlCommand += "               PRFM_ASMNTPLANSTAGE.PLNSTG_ID = PRFM_ASMNTSCHDETAIL.PLNSTG_ID ";
            // Grouping by all five selected columns leaves one row per distinct status for each
            // employee, plan, year and stage.
            sqlCommand += "          Left Outer Join ( SELECT PRFM_ASMNT.EMP_ID, ";
            sqlCommand += "                                   PRFM_ASMNT.PLN_ID, ";
            sqlCommand += "                                   PRFM_ASMNT.ASM_YEAR, ";
            sqlCommand += "                                   PRFM_ASMNTSTAGE.PLNSTG_ID, ";
            sqlCommand += "                                   PRFM_ASMNTSTAGE.ASMSTG_STATUS ";
            sqlCommand += "                              FROM PRFM_ASMNT, ";
            sqlCommand += "                                   PRFM_ASMNTSTAGE ";
            sqlCommand += "                             WHERE ( PRFM_ASMNTSTAGE.ASM_ID = PRFM_ASMNT.ASM_ID )  ";
            sqlCommand += "                          GROUP BY PRFM_ASMNT.EMP_ID, ";
            sqlCommand += "                                   PRFM_ASMNT.PLN_ID, ";
            sqlCommand += "                                   PRFM_ASMNT.ASM_YEAR, ";
            sqlCommand += "                                   PRFM_ASMNTSTAGE.PLNSTG_ID, ";
            sqlCommand += "                                   PRFM_ASMNTSTAGE.ASMSTG_STATUS ) Assessment ON ";
            sqlCommand += "               ( PRFM_ASMNTSCHEDULE.ASMSCH_CANDIDATEID = Assessment.EMP_ID ) and ";
            sqlCommand += "               ( PRFM_ASMNTSCHEDULE.PLN_ID = Assessment.PLN_ID ) and ";
            sqlCommand += "               ( PRFM_ASMNTSCHEDULE.ASMSCH_YEAR = Assessment.ASM_YEAR ) AND ";
            // The trailing comma starts a comma-separated table list; PRFM_ASMNTSCHASESOR and
            // SETUP_EMPLOYEE are joined to the schedule only through the WHERE conditions below.
            sqlCommand += "               ( PRFM_ASMNTSCHDETAIL.PLNSTG_ID = Assessment.PLNSTG_ID ), ";
            sqlCommand += "          PRFM_ASMNTSCHASESOR, ";
            sqlCommand += "          SETUP_EMPLOYEE Inner Join SETUP_EMPLOYEEPLACEMENT on";
            sqlCommand += "               SETUP_EMPLOYEEPLACEMENT.EMP_ID = SETUP_EMPLOYEE.EMP_ID AND ";
            // Only the placement with the highest period id among periods that end in or before
            // SchYear is kept, so each employee appears with one placement per schedule row.
            sqlCommand += "               SETUP_EMPLOYEEPLACEMENT.PL_PERIOD = ( Select Max( A.PL_PERIOD ) ";
            sqlCommand += "                                                       From SETUP_EMPLOYEEPLACEMENT A ";
            sqlCommand += "                                                      Where SETUP_EMPLOYEEPLACEMENT.EMP_ID = A.EMP_ID  AND ";
            // Placeholders are numbered in the order they are added. On SQL Server, with SchYear
            // "2020", PlanID "5" and the other filters "0", the text gets @p0 = "2020" here, @p1 =
            // CurrentUserId, @p2 = "5" and @p3 = "2020". On Oracle, two year placeholders are
            // added here, so the same call gives :p0, :p1, :p2, :p3 and :p4.
            if (dbase.DbProviderFactory.ToString().Contains("SqlClient")) {
                sqlCommand += " A.PL_PERIOD IN (Select CLP_ID FROM SETUP_CALENDER_PERIOD WHERE  YEAR(CLP_DATEEND)<= " + AddParameter(dbase, parameters, schedule.SchYear) + ") ) ";
            }
            else {
                sqlCommand += " A.PL_PERIOD IN (Select CLP_ID FROM SETUP_CALENDER_PERIOD WHERE EXTRACT(YEAR FROM CLP_DATESTART)<=" + AddParameter(dbase, parameters, schedule.SchYear) + " AND EXTRACT(YEAR FROM CLP_DATEEND)<= " + AddParameter(dbase, parameters, schedule.SchYear) + ") ) ";
            }
            sqlCommand += "        Left Outer Join SETUP_DEPARTMENT On ";
            sqlCommand += "             SETUP_EMPLOYEEPLACEMENT.PL_DEPARTMENT = SETUP_DEPARTMENT.DPT_ID ";
            sqlCommand += "        Left Outer Join SETUP_LOCATION On ";
            sqlCommand += "             SETUP_EMPLOYEEPLACEMENT.PL_LOCATION = SETUP_LOCATION.LOC_ID ";
            sqlCommand += "        Left Outer Join SETUP_SECTION On ";
            sqlCommand += "             SETUP_EMPLOYEEPLACEMENT.PL_DIVISION = SETUP_SECTION.SEC_ID ";
            sqlCommand += "        Left Outer Join JPFL_JD On ";
            sqlCommand += "             SETUP_EMPLOYEEPLACEMENT.JD_ID = JPFL_JD.JD_ID ";
            // This condition ties the comma-listed assessor table to the detail row, and the next
            // keeps only rows where the current user is the assessor.
            sqlCommand += "  WHERE PRFM_ASMNTSCHASESOR.ASMSCHDT_ID = PRFM_ASMNTSCHDETAIL.ASMSCHDT_ID And ";
            sqlCommand += "        PRFM_ASMNTSCHASESOR.SCHASR_ASSESSORID = " + AddParameter(dbase, parameters, schedule.CurrentUserId) + " And ";
            sqlCommand += "        SETUP_EMPLOYEE.EMP_ID = PRFM_ASMNTSCHEDULE.ASMSCH_CANDIDATEID ";
            // A filter whose value is "0" or blank is skipped, so that value means all plans,
            // departments, locations or sections.
            if (schedule.PlanID != "0" && schedule.PlanID.Trim() != "") {
                sqlCommand += " AND PRFM_ASMNTPLAN.PLN_ID = " + AddParameter(dbase, parameters, schedule.PlanID) + " ";
            }
            if (schedule.DepartmentCode != "0" && schedule.DepartmentCode.Trim() != "") {
                sqlCommand += " AND SETUP_EMPLOYEEPLACEMENT.PL_DEPARTMENT = " + AddParameter(dbase, parameters, schedule.DepartmentCode) + " ";
            }
            if (schedule.LocationCode != "0" && schedule.LocationCode.Trim() != "") {
                sqlCommand += " AND SETUP_EMPLOYEEPLACEMENT.PL_LOCATION = " + AddParameter(dbase, parameters, schedule.LocationCode) + " ";
            }
            if (schedule.SectionCode != "0" && schedule.SectionCode.Trim() != "") {
                sqlCommand += " AND SETUP_EMPLOYEEPLACEMENT.PL_DIVISION = " + AddParameter(dbase, parameters, schedule.SectionCode) + " ";
            }
            // The year filter is added only when SchYear is not empty, but SchYear is always bound
            // in the placement subquery above.
            if (schedule.SchYear != "") {
                sqlCommand += " AND PRFM_ASMNTSCHEDULE.ASMSCH_YEAR = " + AddParameter(dbase, parameters, schedule.SchYear) + " ";
            }
            // Rows are sorted by scheduled date, then stage order within the plan, then job
            // description title, then employee code.
            sqlCommand += " Order By AsmSchDt_DateScheduled, ";
            sqlCommand += "          PRFM_ASMNTPLANSTAGE.PLNSTG_SORTORDER, ";
            sqlCommand += "          JPFL_JD.JD_TITLE, ";
            sqlCommand += "          SETUP_EMPLOYEE.EMP_CODE ";

            DataSet ds = ExecuteWithParameters(dbase, sqlCommand, parameters);
            IEnvelope evlp = new Envelope();
            evlp.SetMaster(ds);

            return evlp;
        }

        /// <summary>
        /// Works like GetSechduleCustomely, but also returns the assessor's name, user id and
        /// assessor row id. It can select by an explicit list of candidates, or by whether the
        /// current user is or is not the assessor.
        /// </summary>
        public IEnvelope GetSechduleCustomelyConditionedByAssessor(IEnvelope _envelope, bool ByCurrentUser)
        {
            Database dbase = DatabaseFactory.CreateDatabase();
            AssessmentPlanSchema schedule = (AssessmentPlanSchema)_envelope.GetMaster();
            List<KeyValuePair<string, object>> parameters = new List<KeyValuePair<string, object>>();

            string sqlCommand = "";

            sqlCommand += "  SELECT PRFM_ASMNTSCHEDULE.ASMSCH_ID, ";
            // The expression returned by EmployeeFullname is spliced in as text and given the
            // alias Assessor_FullName; it comes from the aliased assessor employee join below.
            sqlCommand += HRIS.CORE.GlobalVariableClass.EmployeeFullname("assemp.EMP_FIRSTNAME", "assemp.EMP_LASTNAME") + " AS Assessor_FullName, assemp.user_id Assessor_UserId,";
            sqlCommand += "  PRFM_ASMNTSCHEDULE.AsmSch_CandidateId, ";
            sqlCommand += "  PRFM_ASMNTSCHEDULE.ASMSCH_YEAR, ";
            sqlCommand += "  PRFM_ASMNTSCHEDULE.Module_Id, ";
            sqlCommand += "  PRFM_ASMNTSCHEDULE.PERIOD_ID, ";
            sqlCommand += "  PRFM_ASMNTSCHDETAIL.AsmSchDt_DateScheduled, ";
            sqlCommand += "  PRFM_ASMNTSCHDETAIL.ASMSCHDT_DATESCHEDULEDEND, ";
            sqlCommand += "  PRFM_ASMNTSCHDETAIL.AsmSchDt_Status, ";
            sqlCommand += "  SETUP_EMPLOYEE.EMP_ID, ";
            sqlCommand += "  SETUP_EMPLOYEE.EMP_CODE, ";
            sqlCommand += HRIS.CORE.GlobalVariableClass.EmployeeFullname("SETUP_EMPLOYEE.EMP_FIRSTNAME", "SETUP_EMPLOYEE.EMP_LASTNAME") + " AS EMP_FIRSTNAME, ";
            sqlCommand += " PRFM_ASMNTPLAN.PLN_TITLE, ";
            sqlCommand += "PRFM_ASMNTPLAN.PLN_ISEFFCTVEFRMONTH,";
            sqlCommand += " PRFM_ASMNTPLAN.PLN_ID, ";
            sqlCommand += " PRFM_ASMNTPLAN.PLN_EFFCTVEMONTHFR, ";
            sqlCommand += " PRFM_ASMNTPLANSTAGE.PLNSTG_ISINTERVIEW, ";
            sqlCommand += " PRFM_ASMNTPLANSTAGE.PLNSTG_TITLE, ";
            sqlCommand += " PRFM_ASMNTPLANSTAGE.PLNSTG_ID, ";
            sqlCommand += " PRFM_ASMNTPLANSTAGE.PLNSTG_SORTORDER, ";
            sqlCommand += " SETUP_DEPARTMENT.DPT_TITLE, ";
            sqlCommand += " SETUP_SECTION.SEC_TITLE, ";
            sqlCommand += " SETUP_LOCATION.LOC_TITLE, ";
            sqlCommand += " JPFL_JD.JD_TITLE, ";
            sqlCommand += " Assessment.ASMSTG_STATUS,  ";
            // SCHASR_ID comes from the unaliased assessor table, the one that the assessor filter
            // restricts.
            sqlCommand += " PRFM_ASMNTSCHASESOR.SCHASR_ID  ";
            sqlCommand += " FROM PRFM_ASMNTSCHEDULE ";
            sqlCommand += " LEFT OUTER JOIN PRFM_ASMNTSCHDETAIL ON ";
            sqlCommand += " PRFM_ASMNTSCHEDULE.ASMSCH_ID = PRFM_ASMNTSCHDETAIL.ASMSCH_ID ";
            sqlCommand += " LEFT OUTER JOIN PRFM_ASMNTPLAN ON ";
            sqlCommand += " PRFM_ASMNTPLAN.PLN_ID = PRFM_ASMNTSCHEDULE.PLN_ID ";
            sqlCommand += " LEFT OUTER JOIN PRFM_ASMNTPLANSTAGE ON ";
            sqlCommand += " PRFM_ASMNTPLANSTAGE.PLNSTG_ID = PRFM_ASMNTSCHDETAIL.PLNSTG_ID ";
            // The aliased assessor and employee joins supply every assessor of the detail row for
            // the name columns; they are separate from the unaliased PRFM_ASMNTSCHASESOR used in
            // the WHERE clause.
            sqlCommand += " left outer join PRFM_ASMNTSCHASESOR assor on PRFM_ASMNTSCHDETAIL.asmschdt_id=assor.asmschdt_id ";
            sqlCommand += " left outer join setup_employee assemp on assemp.emp_id=assor.SCHASR_ASSESSORID ";

            sqlCommand += "          Left Outer Join ( SELECT PRFM_ASMNT.EMP_ID, ";
            sqlCommand += "                                   PRFM_ASMNT.PLN_ID, ";
            sqlCommand += "                                   PRFM_ASMNT.ASM_YEAR, ";
            sqlCommand += "                                   PRFM_ASMNTSTAGE.PLNSTG_ID, ";
            sqlCommand += "                                   PRFM_ASMNTSTAGE.ASMSTG_STATUS ";
            sqlCommand += "                              FROM PRFM_ASMNT, ";
            sqlCommand += "                                   PRFM_ASMNTSTAGE ";
            sqlCommand += "                             WHERE ( PRFM_ASMNTSTAGE.ASM_ID = PRFM_ASMNT.ASM_ID )  ";
            sqlCommand += "                          GROUP BY PRFM_ASMNT.EMP_ID, ";
            sqlCommand += "                                   PRFM_ASMNT.PLN_ID, ";
            sqlCommand += "                                   PRFM_ASMNT.ASM_YEAR, ";
            sqlCommand += "                                   PRFM_ASMNTSTAGE.PLNSTG_ID, ";
            sqlCommand += "                                   PRFM_ASMNTSTAGE.ASMSTG_STATUS ) Assessment ON ";
            sqlCommand += "               ( PRFM_ASMNTSCHEDULE.ASMSCH_CANDIDATEID = Assessment.EMP_ID ) and ";
            sqlCommand += "               ( PRFM_ASMNTSCHEDULE.PLN_ID = Assessment.PLN_ID ) and ";
            sqlCommand += "               ( PRFM_ASMNTSCHEDULE.ASMSCH_YEAR = Assessment.ASM_YEAR ) AND ";
            sqlCommand += "               ( PRFM_ASMNTSCHDETAIL.PLNSTG_ID = Assessment.PLNSTG_ID ), ";
            sqlCommand += "          PRFM_ASMNTSCHASESOR, ";
            sqlCommand += "          SETUP_EMPLOYEE Inner Join SETUP_EMPLOYEEPLACEMENT on";
            sqlCommand += "               SETUP_EMPLOYEEPLACEMENT.EMP_ID = SETUP_EMPLOYEE.EMP_ID AND ";
            sqlCommand += "               SETUP_EMPLOYEEPLACEMENT.PL_PERIOD = ( Select Max( A.PL_PERIOD ) ";
            sqlCommand += "                                                       From SETUP_EMPLOYEEPLACEMENT A ";
            sqlCommand += "                                                      Where SETUP_EMPLOYEEPLACEMENT.EMP_ID = A.EMP_ID  AND ";

            // The placement year subquery follows the same provider split as in
            // GetSechduleCustomely: one year parameter on SQL Server, two otherwise.
            if (dbase.DbProviderFactory.ToString().Contains("SqlClient")) {
                sqlCommand += " A.PL_PERIOD IN (Select CLP_ID FROM SETUP_CALENDER_PERIOD WHERE  YEAR(CLP_DATEEND)<= " + AddParameter(dbase, parameters, schedule.SchYear) + ") ) ";
            }
            else {
                sqlCommand += " A.PL_PERIOD IN (Select CLP_ID FROM SETUP_CALENDER_PERIOD WHERE EXTRACT(YEAR FROM CLP_DATESTART)<=" + AddParameter(dbase, parameters, schedule.SchYear) + " AND EXTRACT(YEAR FROM CLP_DATEEND)<= " + AddParameter(dbase, parameters, schedule.SchYear) + ") ) ";
            }
            sqlCommand += "        Left Outer Join SETUP_DEPARTMENT On ";
            sqlCommand += "             SETUP_EMPLOYEEPLACEMENT.PL_DEPARTMENT = SETUP_DEPARTMENT.DPT_ID ";
            sqlCommand += "        Left Outer Join SETUP_LOCATION On ";
            sqlCommand += "             SETUP_EMPLOYEEPLACEMENT.PL_LOCATION = SETUP_LOCATION.LOC_ID ";
            sqlCommand += "        Left Outer Join SETUP_SECTION On ";
            sqlCommand += "             SETUP_EMPLOYEEPLACEMENT.PL_DIVISION = SETUP_SECTION.SEC_ID ";
            sqlCommand += "        Left Outer Join JPFL_JD On ";
            sqlCommand += "             SETUP_EMPLOYEEPLACEMENT.JD_ID = JPFL_JD.JD_ID ";
            sqlCommand += "  WHERE PRFM_ASMNTSCHASESOR.ASMSCHDT_ID = PRFM_ASMNTSCHDETAIL.ASMSCHDT_ID And ";
            // When employeeidJD is "1", only candidates in SelectedEmployeesId are returned, and
            // ByCurrentUser, the assessor, plan, department, location, section and year filters
            // are all skipped.
            if (schedule.employeeidJD == "1") {
                // Each comma-separated id becomes its own placeholder, so "'7','9'" adds two
                // parameters and gives, for example, "@p1, @p2" inside the IN list.
                sqlCommand += "        PRFM_ASMNTSCHEDULE.ASMSCH_CANDIDATEID in (" + AddListParameters(dbase, parameters, schedule.SelectedEmployeesId) + ")  And ";
                sqlCommand += "        SETUP_EMPLOYEE.EMP_ID = PRFM_ASMNTSCHEDULE.ASMSCH_CANDIDATEID ";
            }
            else {
                // With ByCurrentUser true, rows the current user assesses are kept; with false,
                // rows where any other assessor is assigned are kept.
                if (ByCurrentUser) {
                    sqlCommand += "        PRFM_ASMNTSCHASESOR.SCHASR_ASSESSORID = " + AddParameter(dbase, parameters, schedule.CurrentUserId) + " And ";
                }
                else {
                    sqlCommand += "        PRFM_ASMNTSCHASESOR.SCHASR_ASSESSORID != " + AddParameter(dbase, parameters, schedule.CurrentUserId) + " And ";
                }
                sqlCommand += "        SETUP_EMPLOYEE.EMP_ID = PRFM_ASMNTSCHEDULE.ASMSCH_CANDIDATEID ";
                if (schedule.PlanID != "0" && schedule.PlanID.Trim() != "") {
                    sqlCommand += " AND PRFM_ASMNTPLAN.PLN_ID = " + AddParameter(dbase, parameters, schedule.PlanID) + " ";
                }
                if (schedule.DepartmentCode != "0" && schedule.DepartmentCode.Trim() != "") {
                    sqlCommand += " AND SETUP_EMPLOYEEPLACEMENT.PL_DEPARTMENT = " + AddParameter(dbase, parameters, schedule.DepartmentCode) + " ";
                }
                if (schedule.LocationCode != "0" && schedule.LocationCode.Trim() != "") {
                    sqlCommand += " AND SETUP_EMPLOYEEPLACEMENT.PL_LOCATION = " + AddParameter(dbase, parameters, schedule.LocationCode) + " ";
                }
                if (schedule.SectionCode != "0" && schedule.SectionCode.Trim() != "") {
                    sqlCommand += " AND SETUP_EMPLOYEEPLACEMENT.PL_DIVISION = " + AddParameter(dbase, parameters, schedule.SectionCode) + " ";
                }
                if (schedule.SchYear != "") {
                    // In this method, a non-empty SchYear also limits the result to employees with
                    // no leave date, either null or an empty value.
                    sqlCommand += " AND PRFM_ASMNTSCHEDULE.ASMSCH_YEAR = " + AddParameter(dbase, parameters, schedule.SchYear) + "  and (SETUP_EMPLOYEE.EMP_DATELEAVE IS NULL OR SETUP_EMPLOYEE.EMP_DATELEAVE='')";
                }
            }
            sqlCommand += " Order By AsmSchDt_DateScheduled, ";
            sqlCommand += "          PRFM_ASMNTPLANSTAGE.PLNSTG_SORTORDER, ";
            sqlCommand += "          JPFL_JD.JD_TITLE, ";
            sqlCommand += "          SETUP_EMPLOYEE.EMP_CODE ";

            DataSet ds = ExecuteWithParameters(dbase, sqlCommand, parameters);
            IEnvelope evlp = new Envelope();
            evlp.SetMaster(ds);

            return evlp;
        }

        /// <summary>
        /// Lists the stages scheduled for CurrentUserId as candidate in SchYear, sorted by stage
        /// order, each with the status of that stage's assessment if one exists.
        /// </summary>
        public IEnvelope GetPreviousStageStatus(IEnvelope _envelope)
        {
            Database dbase = DatabaseFactory.CreateDatabase();
            AssessmentPlanSchema schedule = (AssessmentPlanSchema)_envelope.GetMaster();
            List<KeyValuePair<string, object>> parameters = new List<KeyValuePair<string, object>>();

            string sqlCommand = "";

            sqlCommand += "  Select PRFM_ASMNTSCHEDULE.ASMSCH_CANDIDATEID, ";
            sqlCommand += "         PRFM_ASMNTPLANSTAGE.PLNSTG_SORTORDER, ";
            sqlCommand += "         PRFM_ASMNTPLANSTAGE.PLNSTG_ID, ";
            sqlCommand += "         PRFM_ASMNTPLANSTAGE.PLNSTG_TITLE as PrevStgTitle, ";
            // This correlated subquery looks up the assessment stage status for the row's stage;
            // PrevStgStatus is null when no assessment row exists for that candidate, stage and
            // year.
            sqlCommand += "         ( Select PRFM_ASMNTSTAGE.ASMSTG_STATUS ";
            sqlCommand += "             From PRFM_ASMNT, ";
            sqlCommand += "                  PRFM_ASMNTSTAGE ";
            sqlCommand += "            Where ( PRFM_ASMNTSTAGE.ASM_ID = PRFM_ASMNT.ASM_ID ) AND ";
            sqlCommand += "                  ( PRFM_ASMNTSCHEDULE.ASMSCH_CANDIDATEID = PRFM_ASMNT.EMP_ID ) AND ";
            sqlCommand += "                  ( PRFM_ASMNTSCHDETAIL.PLNSTG_ID = PRFM_ASMNTSTAGE.PLNSTG_ID ) AND ";
            // CurrentUserId and SchYear are each bound twice, once in the subquery and once in the
            // outer WHERE clause, so a call with no plan filter has four parameters.
            sqlCommand += "                  ( PRFM_ASMNT.EMP_ID = " + AddParameter(dbase, parameters, schedule.CurrentUserId) + " ) and ";
            sqlCommand += "                  ( PRFM_ASMNT.ASM_YEAR = " + AddParameter(dbase, parameters, schedule.SchYear) + " )";
            sqlCommand += "         ) as PrevStgStatus ";
            sqlCommand += "    From PRFM_ASMNTSCHEDULE, ";
            sqlCommand += "         PRFM_ASMNTPLANSTAGE, ";
            sqlCommand += "         PRFM_ASMNTSCHDETAIL ";
            sqlCommand += "   Where ( PRFM_ASMNTSCHEDULE.ASMSCH_ID = PRFM_ASMNTSCHDETAIL.ASMSCH_ID ) and ";
            sqlCommand += "         ( PRFM_ASMNTSCHDETAIL.PLNSTG_ID = PRFM_ASMNTPLANSTAGE.PLNSTG_ID ) and  ";
            sqlCommand += "         ( PRFM_ASMNTSCHEDULE.ASMSCH_CANDIDATEID = " + AddParameter(dbase, parameters, schedule.CurrentUserId) + " ) and ";
            sqlCommand += "         ( PRFM_ASMNTSCHEDULE.ASMSCH_YEAR = " + AddParameter(dbase, parameters, schedule.SchYear) + " ) ";
            // As in the other queries, a PlanID of "0" or blank means all plans for the candidate.
            if (schedule.PlanID != "0" && schedule.PlanID.Trim() != "") {
                sqlCommand += " AND PRFM_ASMNTSCHEDULE.PLN_ID = " + AddParameter(dbase, parameters, schedule.PlanID) + " ";
            }
            // Sorting by stage order lets a caller find the stage scheduled before a given one by
            // position in the result.
            sqlCommand += "Order By PRFM_ASMNTPLANSTAGE.PLNSTG_SORTORDER ";

            DataSet ds = ExecuteWithParameters(dbase, sqlCommand, parameters);
            IEnvelope evlp = new Envelope();
            evlp.SetMaster(ds);

            return evlp;
        }

        #endregion

        /// <summary>
        /// Records a value under the next free placeholder name and returns that name to splice
        /// into the SQL text. The list passed in must be the same one later given to
        /// ExecuteWithParameters, or the placeholders will have no values.
        /// </summary>
        private static string AddParameter(Database dbase, List<KeyValuePair<string, object>> parameters, object value)
        {
            // SQL Server uses @-prefixed parameter names; any other provider gets the colon form
            // used by Oracle.
            string prefix = dbase.DbProviderFactory.ToString().Contains("SqlClient") ? "@" : ":";
            // The name comes from the list's current count, so with three values already added the
            // next one is "@p3" or ":p3"; names stay unique within one list.
            string name = prefix + "p" + parameters.Count;
            // Every value is stored as its string form, and null becomes an empty string.
            parameters.Add(new KeyValuePair<string, object>(name, Convert.ToString(value) ?? string.Empty));
            return name;
        }

        /// <summary>
        /// Turns a comma-separated value into one placeholder per non-empty item and returns them
        /// joined by ", " for an IN list. With no usable items, it returns an empty string.
        /// </summary>
        private static string AddListParameters(Database dbase, List<KeyValuePair<string, object>> parameters, object values)
        {
            List<string> names = new List<string>();
            string text = Convert.ToString(values) ?? string.Empty;
            foreach (string item in text.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries)) {
                // Surrounding spaces and then single quotes are removed, so " '12'" and "12" both
                // bind as "12"; an item of only quotes or spaces is dropped.
                string value = item.Trim().Trim('\'');
                if (value.Length > 0) {
                    names.Add(AddParameter(dbase, parameters, value));
                }
            }
            return string.Join(", ", names.ToArray());
        }

        /// <summary>
        /// Builds a text command from the finished SQL, binds each recorded name and value as an
        /// input parameter, and returns the filled DataSet.
        /// </summary>
        private static DataSet ExecuteWithParameters(Database dbase, string sqlCommand, List<KeyValuePair<string, object>> parameters)
        {
            DbCommand command = dbase.GetSqlStringCommand(sqlCommand);
            foreach (KeyValuePair<string, object> parameter in parameters) {
                // Every parameter is typed as a string, so comparisons with numeric or date
                // columns depend on the database converting the value.
                dbase.AddInParameter(command, parameter.Key, DbType.String, parameter.Value);
            }
            return dbase.ExecuteDataSet(command);
        }
    }
}
