/*
 * Runs read-only dashboard queries against the default Enterprise Library database and returns
 * each result as the master DataSet of a new Envelope. Every method creates its Database through
 * DatabaseFactory, builds SQL text, binds any caller values as string parameters, executes it into
 * a DataSet and wraps it, so no state is shared between calls and they can run in any order.
 * Several methods read the provider factory's type name to choose between Oracle and SQL Server
 * query text, which differ mainly in row limiting (ROWNUM versus TOP) and date handling. A null
 * argument is bound as an empty string.
 */
using System;
using System.Data;
using System.Data.Common;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace TORSADEX.HR.HRIS.SETUP.DATA
{
    public partial class Employee : IDBEmployee, ICRUDOperations
    {
        #region IDBEmployee Members

        /// <summary>
        /// Returns one row whose EmpCount column counts schedule candidate rows where the given
        /// employee is listed as assessor. The left outer joins keep schedule rows that have no
        /// assessment yet, but a matched assessment with several stage rows adds one row per stage,
        /// and COUNT counts each of them.
        /// </summary>
        public IEnvelope SelectAllAppraisalFromSchedule(string _empId)
        {
            #region Default
            string _query = @"SELECT Count( PRFM_ASMNTSCHEDULE.ASMSCH_CANDIDATEID ) As EmpCount   
								FROM PRFM_ASMNTSCHEDULE LEFT OUTER JOIN PRFM_ASMNT ON
								( PRFM_ASMNTSCHEDULE.PLN_ID = PRFM_ASMNT.PLN_ID ) and  
								( PRFM_ASMNTSCHEDULE.ASMSCH_YEAR = PRFM_ASMNT.ASM_YEAR ) and  
								( PRFM_ASMNTSCHEDULE.ASMSCH_CANDIDATEID = PRFM_ASMNT.EMP_ID )
								LEFT OUTER JOIN PRFM_ASMNTSTAGE ON
							   ( PRFM_ASMNT.ASM_ID = PRFM_ASMNTSTAGE.ASM_ID ),
							   PRFM_ASMNTSCHDETAIL,
							   PRFM_ASMNTSCHASESOR 
							   WHERE ( PRFM_ASMNTSCHEDULE.ASMSCH_ID = PRFM_ASMNTSCHDETAIL.ASMSCH_ID ) and  
							   ( PRFM_ASMNTSCHDETAIL.ASMSCHDT_ID = PRFM_ASMNTSCHASESOR.ASMSCHDT_ID ) and  
							   ( PRFM_ASMNTSCHASESOR.SCHASR_ASSESSORID = @empId )";

            Database _database = DatabaseFactory.CreateDatabase();

            DbCommand _command = _database.GetSqlStringCommand(_query);
            // The name keeps the @ prefix written into the query text; the methods that also build
            // Oracle text use BuildParameterName instead.
            _database.AddInParameter(_command, "@empId", DbType.String, _empId ?? string.Empty);
            DataSet _dataSet = _database.ExecuteDataSet(_command);

            IEnvelope _envelope = new Envelope();
            _envelope.SetMaster(_dataSet);
            return _envelope;
            #endregion
        }

        /// <summary>
        /// Counts the same joined rows as SelectAllAppraisalFromSchedule, but only those whose
        /// stage status is not 'Final' and whose scheduled date is before today.
        /// </summary>
        public IEnvelope SelectAllAppraisalFromOverDue(string _empId)
        {
            #region Default
            // A missing stage gives a NULL status, which IsNULL turns into '' so the row still
            // passes the not-'Final' test; the Lower calls make 'FINAL' or 'final' match too. Both
            // dates go through style 103 (dd/mm/yyyy) text and back to DateTime, which drops the
            // time, and today comes from the application clock as a literal; so a detail scheduled
            // yesterday counts while one scheduled earlier today does not.
            string _query = @"SELECT Count( PRFM_ASMNTSCHEDULE.ASMSCH_CANDIDATEID ) As EmpCount   
						   FROM PRFM_ASMNTSCHEDULE LEFT OUTER JOIN PRFM_ASMNT ON
						   ( PRFM_ASMNTSCHEDULE.PLN_ID = PRFM_ASMNT.PLN_ID ) and  
						   ( PRFM_ASMNTSCHEDULE.ASMSCH_YEAR = PRFM_ASMNT.ASM_YEAR ) and  
						   ( PRFM_ASMNTSCHEDULE.ASMSCH_CANDIDATEID = PRFM_ASMNT.EMP_ID )
						   LEFT OUTER JOIN PRFM_ASMNTSTAGE ON
							( PRFM_ASMNT.ASM_ID = PRFM_ASMNTSTAGE.ASM_ID ),
							 PRFM_ASMNTSCHDETAIL,
							 PRFM_ASMNTSCHASESOR 
							WHERE ( PRFM_ASMNTSCHEDULE.ASMSCH_ID = PRFM_ASMNTSCHDETAIL.ASMSCH_ID ) and  
							( PRFM_ASMNTSCHDETAIL.ASMSCHDT_ID = PRFM_ASMNTSCHASESOR.ASMSCHDT_ID ) and  
							( Lower( IsNULL( PRFM_ASMNTSTAGE.ASMSTG_STATUS, '' ) ) <> Lower( 'Final' ) ) and
							( Convert( DateTime, Convert( Char, PRFM_ASMNTSCHDETAIL.ASMSCHDT_DATESCHEDULED, 103), 103 ) < 
							Convert( DateTime, Convert( Char, '" + DateTime.Now.ToString("dd/MM/yyyy") + @"', 103), 103 ) ) AND  
							( PRFM_ASMNTSCHASESOR.SCHASR_ASSESSORID = @empId)";

            Database _database = DatabaseFactory.CreateDatabase();

            DbCommand _command = _database.GetSqlStringCommand(_query);
            _database.AddInParameter(_command, "@empId", DbType.String, _empId ?? string.Empty);
            DataSet _dataSet = _database.ExecuteDataSet(_command);

            IEnvelope _envelope = new Envelope();
            _envelope.SetMaster(_dataSet);
            return _envelope;
            #endregion
        }

        /// <summary>
        /// To select the employees who have a birthday today
        /// </summary>
        /// <returns></returns>
        public IEnvelope SelectAllEmpHasBirthDay()
        {
            // The query stays empty when the provider name contains neither OracleClient nor
            // SqlClient; only these two providers get query text.
            string _query = string.Empty;
            Database _database = DatabaseFactory.CreateDatabase();
            // The test is a substring match on the factory's type name, so any factory whose type
            // name contains OracleClient takes this branch.
            if (_database.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                // Each of the three correlated subqueries takes the employee's placement row with
                // the highest PL_PERIOD and returns its designation, department or location title.
                // The birthday test compares month abbreviation plus day of month, ignoring the
                // year. Employees are included only when the leave date is null, empty or equal to
                // DefaultNullDate, whose value is inserted directly into the SQL text.
                _query = @"select EMP_CODE,EMP_FIRSTNAME,EMP_LASTNAME, 
                        (select setup_Designation.dsg_title 
                        from setup_employeeplacement 
                        INNER JOIN setup_Designation ON setup_employeeplacement.pl_designation = setup_Designation.dsg_id
                        where setup_employeeplacement.emp_id = SETUP_EMPLOYEE.emp_id and 
                              setup_employeeplacement.PL_Period =   (select max(pl_period) 
                                                                    from setup_employeeplacement Curr_Degn
                                                                    Where Curr_Degn.emp_id = setup_employee.emp_id 
                                                                    )
                        ) Designation , 
                        (select setup_department.dpt_title 
                        from setup_employeeplacement 
                        INNER JOIN setup_department ON setup_employeeplacement.pl_department = setup_department.dpt_id
                        where setup_employeeplacement.emp_id = SETUP_EMPLOYEE.emp_id and 
                                setup_employeeplacement.PL_Period =   (select max(pl_period) 
                                                                    from setup_employeeplacement Curr_Dept
                                                                    Where Curr_Dept.emp_id = setup_employee.emp_id 
                                                                    )
                        ) Department,
                        (select setup_location.loc_title 
                        from setup_employeeplacement 
                        INNER JOIN setup_location ON setup_employeeplacement.pl_location = setup_location.loc_id
                        where setup_employeeplacement.emp_id = SETUP_EMPLOYEE.emp_id and 
                                setup_employeeplacement.PL_Period =   (select max(pl_period) 
                                                                    from setup_employeeplacement Curr_Dept
                                                                    Where Curr_Dept.emp_id = setup_employee.emp_id 
                                                                    )
                        ) Location 
                        from SETUP_EMPLOYEE 
						 where  to_char(emp_dob, 'MON') || to_char(emp_dob, 'dd') = (to_char(sysdate, 'MON') || to_char(sysdate, 'dd'))
						and (SETUP_EMPLOYEE.EMP_DATELEAVE IS NULL OR SETUP_EMPLOYEE.EMP_DATELEAVE='' OR 
						SETUP_EMPLOYEE.EMP_DATELEAVE =   "+GlobalVariableClass.DefaultNullDate+")";
            }
            else if (_database.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                // CONVERT style 100 cut to 4 characters gives the month abbreviation and a space,
                // and style 103 cut to 3 characters gives the day and a slash, so a date of 15
                // March yields 'Mar 15/' on both sides and the year plays no part.
                _query = @"select EMP_CODE,EMP_FIRSTNAME,EMP_LASTNAME, 
                        (select setup_Designation.dsg_title 
                        from setup_employeeplacement 
                        INNER JOIN setup_Designation ON setup_employeeplacement.pl_designation = setup_Designation.dsg_id
                        where setup_employeeplacement.emp_id = SETUP_EMPLOYEE.emp_id and 
                              setup_employeeplacement.PL_Period =   (select max(pl_period) 
                                                                    from setup_employeeplacement Curr_Degn
                                                                    Where Curr_Degn.emp_id = setup_employee.emp_id 
                                                                    )
                        ) Designation , 
                        (select setup_department.dpt_title 
                        from setup_employeeplacement 
                        INNER JOIN setup_department ON setup_employeeplacement.pl_department = setup_department.dpt_id
                        where setup_employeeplacement.emp_id = SETUP_EMPLOYEE.emp_id and 
                                setup_employeeplacement.PL_Period =   (select max(pl_period) 
                                                                    from setup_employeeplacement Curr_Dept
                                                                    Where Curr_Dept.emp_id = setup_employee.emp_id 
                                                                    )
                        ) Department,
						(select setup_location.loc_title 
                        from setup_employeeplacement 
                        INNER JOIN setup_location ON setup_employeeplacement.pl_location = setup_location.loc_id
                        where setup_employeeplacement.emp_id = SETUP_EMPLOYEE.emp_id and 
                                setup_employeeplacement.PL_Period =   (select max(pl_period) 
                                                                    from setup_employeeplacement Curr_Dept
                                                                    Where Curr_Dept.emp_id = setup_employee.emp_id 
                                                                    )
                        ) Location   
                         from SETUP_EMPLOYEE 
							where  CONVERT(CHAR(4), EMP_DOB, 100) + CONVERT(CHAR(3), EMP_DOB, 103) = ( Select CONVERT(CHAR(4), getdate(), 100) + CONVERT(CHAR(3), getdate(), 103) )
							and (SETUP_EMPLOYEE.EMP_DATELEAVE IS NULL AND SETUP_EMPLOYEE.EMP_DATELEAVE IS NULL OR SETUP_EMPLOYEE.EMP_DATELEAVE='' OR SETUP_EMPLOYEE.EMP_DATELEAVE =  " + GlobalVariableClass.DefaultNullDate + ")";
            }

            // When access groups are set for the session, only employees in those groups are
            // returned. The value goes inside IN(...) unchanged, so it must already be a
            // comma-separated list written in SQL form, such as 1,4,7.
            if (!string.IsNullOrEmpty(GlobalVariableClass.SessionAccesGroupsId))
            {
                _query += @" AND SETUP_EMPLOYEE.ACG_ID IN("+GlobalVariableClass.SessionAccesGroupsId+@")";
            }

            // This query has no parameters, so it runs straight from the text without building a
            // DbCommand.
            DataSet _dataSet = _database.ExecuteDataSet(CommandType.Text, _query);

            IEnvelope _envelope = new Envelope();
            _envelope.SetMaster(_dataSet);
            return _envelope;
        }

        /// <summary>
        /// To get Employee Enrollments
        /// </summary>
        /// <param name="_empId">System Login User Id</param>
        /// <returns></returns>
        public IEnvelope SelectAllEmpEnrollments(string _empId)
        {
            // Returns up to three distinct pairs of course title and calendar start date for
            // active courses the given employee is enrolled in. The calendar table is joined on
            // course only, so each calendar entry of an enrolled course yields its own row.
            string _query = string.Empty;
            Database _database = DatabaseFactory.CreateDatabase();
            if (_database.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                // ROWNUM is tested in the WHERE clause before DISTINCT is applied, so duplicate
                // rows among the first three can leave fewer than three rows. The SQL Server TOP 3
                // in the next branch applies after DISTINCT.
                _query = @"select distinct SETUP_COURSE.CRS_TITLE,  TND_COURSECALENDER.TCC_FROMDATE
			from TND_EMPLOYEE_ENROLLMENT, SETUP_COURSE ,TND_COURSECALENDER
			where TND_COURSECALENDER.CRS_ID=SETUP_COURSE.CRS_ID and TND_EMPLOYEE_ENROLLMENT.CRS_ID = SETUP_COURSE.CRS_ID and 
			SETUP_COURSE.CRS_ACTIVE=1 and
			TND_EMPLOYEE_ENROLLMENT.EMP_ID = " + _database.BuildParameterName("empId") + " AND ROWNUM <=3";
            }
            else if (_database.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                _query = @"select distinct top 3 SETUP_COURSE.CRS_TITLE,  TND_COURSECALENDER.TCC_FROMDATE
			from TND_EMPLOYEE_ENROLLMENT, SETUP_COURSE ,TND_COURSECALENDER
			where TND_COURSECALENDER.CRS_ID=SETUP_COURSE.CRS_ID and TND_EMPLOYEE_ENROLLMENT.CRS_ID = SETUP_COURSE.CRS_ID and 
			SETUP_COURSE.CRS_ACTIVE=1 and
			TND_EMPLOYEE_ENROLLMENT.EMP_ID = " + _database.BuildParameterName("empId");

            }

            DbCommand _command = _database.GetSqlStringCommand(_query);
            // The name is passed without a prefix, matching the placeholder that
            // BuildParameterName put into either query text.
            _database.AddInParameter(_command, "empId", DbType.String, _empId ?? string.Empty);
            DataSet _dataSet = _database.ExecuteDataSet(_command);

            IEnvelope _envelope = new Envelope();
            _envelope.SetMaster(_dataSet);
            return _envelope;
        }

        /// <summary>
        /// To get All job Request By Login User Dept Id
        /// </summary>
        /// <param name="_empDptId">System Login User Dept Id</param>
        /// <returns></returns>
        public IEnvelope SelectAllJobRequestByLoginUserDptId(string _empDptId)
        {
            // Returns up to three job requests with their job description and department for the
            // given department id. TOP is SQL Server syntax and there is no ORDER BY, so the three
            // rows are whichever the server returns first.
            string _query = @"select top 3 j.JD_ID,JD_CODE,JD_TITLE,dept.DPT_ID,DPT_CODE,DPT_TITLE,JD_STATUS,
			req_jobs, REQ_STATUS,REQ_ACTIVE,REQ_DATE,REQ_CLOSURE 
			FROM jpfl_JD j 
			inner join RECT_REQUEST1 Req1 ON  j.JD_ID = Req1.JD_ID 
			inner join SETUP_DEPARTMENT dept on dept.DPT_ID = req1.DPT_ID
			Where dept.DPT_ID = @dptId";

            Database _database = DatabaseFactory.CreateDatabase();

            DbCommand _command = _database.GetSqlStringCommand(_query);
            _database.AddInParameter(_command, "@dptId", DbType.String, _empDptId ?? string.Empty);
            DataSet _dataSet = _database.ExecuteDataSet(_command);

            IEnvelope _envelope = new Envelope();
            _envelope.SetMaster(_dataSet);
            return _envelope;
        }

        /// <summary>
        /// Returns up to three scheduling entries on the given day for the given assessor id.
        /// </summary>
        public IEnvelope SelectAllScheduledOfLoginUser(string _empId, string _todaydate)
        {
            string _query = string.Empty;
            Database _database = DatabaseFactory.CreateDatabase();
            if (_database.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                // On Oracle SCH_ON is formatted as yyyy/MM/dd before comparison, so _todaydate
                // must be passed in that exact form to match.
                _query = @"select SCH_TITLE,SCH_ON from RECT_SCHEDULING where TO_CHAR(RECT_SCHEDULING.SCH_ON,'yyyy/MM/dd') =  " + _database.BuildParameterName("todaydate") + " and RECT_SCHEDULING.ASR_ID = " + _database.BuildParameterName("empId") + " AND ROWNUM <=3";
            }
            else if (_database.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                // On SQL Server SCH_ON is compared directly with the string, which the server
                // converts to SCH_ON's type; a row matches only when the two values are exactly
                // equal.
                _query = @"select top 3 SCH_TITLE,SCH_ON from RECT_SCHEDULING where RECT_SCHEDULING.SCH_ON =  " + _database.BuildParameterName("todaydate") + " and RECT_SCHEDULING.ASR_ID = " + _database.BuildParameterName("empId");

            }
            DbCommand _command = _database.GetSqlStringCommand(_query);
            // The two parameters carry the same unprefixed names that BuildParameterName placed in
            // the text.
            _database.AddInParameter(_command, "todaydate", DbType.String, _todaydate ?? string.Empty);
            _database.AddInParameter(_command, "empId", DbType.String, _empId ?? string.Empty);
            DataSet _dataSet = _database.ExecuteDataSet(_command);

            IEnvelope _envelope = new Envelope();
            _envelope.SetMaster(_dataSet);

            return _envelope;
        }

        /// <summary>
        /// To get upcoming courses
        /// </summary>
        /// <returns></returns>
        public IEnvelope SelectAllUpComingCourses()
        {
            // Returns up to three course calendar entries whose active-before date has not passed,
            // giving the course title and that date as dd-mm-yyyy text under the alias
            // TCC_FROMDATE.
            string _query = string.Empty;
            Database _database = DatabaseFactory.CreateDatabase();
            if (_database.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                // TRUNC(SYSDATE) is midnight today, so entries dated today are included. ROWNUM is
                // applied without ordering, so the rows returned are not necessarily the nearest
                // dates.
                _query = @" SELECT  CRS.CRS_TITLE, to_char(CLEN.TCC_ACTIVE_BEFORE_DATE,'DD-MM-YYYY')  TCC_FROMDATE
                                FROM TND_COURSECALENDER CLEN, SETUP_COURSE CRS 
                                WHERE CRS.CRS_ID=CLEN.CRS_ID
                                AND CLEN.TCC_ACTIVE_BEFORE_DATE >= TRUNC(SYSDATE )
                                AND ROWNUM <= 3 ";
            }
            else if (_database.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                // Style 105 gives dd-mm-yyyy to match the Oracle format. Here the comparison is
                // against getdate(), which includes the current time, so an entry stored as
                // midnight today is left out.
                _query = @" SELECT top 3  CRS.CRS_TITLE, CONVERT(varchar,CLEN.TCC_ACTIVE_BEFORE_DATE,105) as TCC_FROMDATE 
                                FROM TND_COURSECALENDER CLEN
                                INNER JOIN SETUP_COURSE CRS ON CRS.CRS_ID=CLEN.CRS_ID
                                Where  CLEN.TCC_ACTIVE_BEFORE_DATE >= getdate() ";
            }
            DataSet _dataSet = _database.ExecuteDataSet(CommandType.Text, _query);

            IEnvelope _envelope = new Envelope();
            _envelope.SetMaster(_dataSet);

            return _envelope;
        }

        /// <summary>
        /// Returns up to ten interview schedules whose assessor's current placement, meaning the
        /// one with the highest PL_PERIOD, is in the given department. A schedule is listed only if
        /// it has no row in RECT_ASSESSMENTCANDIDATE and its candidate has no linked employee id.
        /// </summary>
        public IEnvelope SelectInterViewScheduledByLoginUserDptID(string _dptId)
        {

            string _query = @"SELECT top 10 SCH.SCH_TITLE,SCH.SCH_ON,CAN.CND_NAME FROM RECT_SCHEDULING SCH
							INNER JOIN RECT_CANDIDATE CAN ON CAN.CND_ID=SCH.CND_ID
							INNER JOIN SETUP_EMPLOYEE EMP ON SCH.ASR_ID=EMP.EMP_ID
							INNER JOIN SETUP_EMPLOYEEPLACEMENT PLAC ON EMP.EMP_ID=PLAC.EMP_ID
							WHERE SCH.SCH_ID NOT IN(SELECT SCH_ID FROM RECT_ASSESSMENTCANDIDATE) and PLAC.PL_DEPARTMENT=@dptId
							and (CAN.EMP_ID is null OR CAN.EMP_ID='') 
							AND  PLAC.PL_PERIOD = (SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC WHERE empPLAC.EMP_ID=PLAC.EMP_ID)";

            Database _database = DatabaseFactory.CreateDatabase();

            DbCommand _command = _database.GetSqlStringCommand(_query);
            _database.AddInParameter(_command, "@dptId", DbType.String, _dptId ?? string.Empty);
            DataSet _dataSet = _database.ExecuteDataSet(_command);

            IEnvelope _envelope = new Envelope();
            _envelope.SetMaster(_dataSet);
            return _envelope;
        }

        /// <summary>
        /// Applies the same filters as SelectInterViewScheduledByLoginUserDptID, with no row limit
        /// and with the assessor's first name added. DISTINCT folds the duplicate rows produced
        /// when an assessor has several placement rows sharing the highest period.
        /// </summary>
        public IEnvelope SelectAllInterViewScheduledByLoginUserDptID(string _dptId)
        {
            string _query = @"SELECT DISTINCT SCH.SCH_TITLE,SCH.SCH_ON,CAN.CND_NAME,EMP.EMP_FIRSTNAME FROM RECT_SCHEDULING SCH
							INNER JOIN RECT_CANDIDATE CAN ON CAN.CND_ID=SCH.CND_ID
							INNER JOIN SETUP_EMPLOYEE EMP ON SCH.ASR_ID=EMP.EMP_ID
							INNER JOIN SETUP_EMPLOYEEPLACEMENT PLAC ON EMP.EMP_ID=PLAC.EMP_ID
							WHERE SCH.SCH_ID NOT IN(SELECT SCH_ID FROM RECT_ASSESSMENTCANDIDATE) and PLAC.PL_DEPARTMENT=@dptId
							and (CAN.EMP_ID is null OR CAN.EMP_ID='') 
							AND  PLAC.PL_PERIOD = (SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC WHERE empPLAC.EMP_ID=PLAC.EMP_ID)";

            Database _database = DatabaseFactory.CreateDatabase();

            DbCommand _command = _database.GetSqlStringCommand(_query);
            _database.AddInParameter(_command, "@dptId", DbType.String, _dptId ?? string.Empty);
            DataSet _dataSet = _database.ExecuteDataSet(_command);

            IEnvelope _envelope = new Envelope();
            _envelope.SetMaster(_dataSet);
            return _envelope;
        }


        #endregion
    }
}
