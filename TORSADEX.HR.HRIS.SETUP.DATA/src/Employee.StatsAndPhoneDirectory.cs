/*
 * Runs the read and write queries behind the employee dashboard, the phone directory and the
 * current user's own records, and wraps each result as the master of a new Envelope. Each method
 * builds SQL text and picks the Oracle or SQL Server wording by looking for a substring in the
 * provider factory's type name. It then adds the global SessionAccesGroupsId list as an ACG_ID
 * filter when one is set, and runs the text through an Enterprise Library Database. The only
 * shared inputs are GlobalVariableClass values (access groups, DefaultNullDate, name builders), so
 * calls need no set order.
 */
using System;
using System.Linq;
using System.Text;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
using System.Data;
using System.Data.SqlClient;


namespace TORSADEX.HR.HRIS.SETUP.DATA
{
    public partial class Employee : IDBEmployee, ICRUDOperations
    {

        #region IDBEmployee Members
        public IEnvelope SelectImmediateByCurrentEmpID(string _empID)
        {
            string strQuery = string.Empty;
            // Each single quote is doubled so a quote in the ID stays inside the SQL literal, and
            // a null ID becomes an empty string before it is inserted.
            string safeEmpID = (_empID ?? string.Empty).Replace("'", "''");
            Database db = DatabaseFactory.CreateDatabase();
            // The provider is detected by a substring of the factory's type name. In this method
            // anything that is not OracleClient gets the second text, which differs only in using
            // ISNULL and + where Oracle uses NVL and ||.
            if (db.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                // Finds the JBT_ID_FUNC of the employee's latest placement (highest PL_PERIOD) and
                // returns that referenced employee if they have not left. EMPFULLNAME reads "FIRST
                // LAST----(CODE - TITLE)", with missing parts as empty text. The inner subquery is
                // compared with =, so it must give at most one row.
                strQuery = @"SELECT DISTINCT emp.EMP_ID,emp.USER_ID,
						 NVL(EMP.EMP_FIRSTNAME, '') || '  ' || NVL(EMP.EMP_LASTNAME, '') || '----' || '(' || NVL(EMP.EMP_CODE, '') || ' - ' || NVL(DESG.DSG_TITLE,'') || ')' AS EMPFULLNAME    
						 FROM  SETUP_EMPLOYEE emp 
                            LEFT OUTER JOIN SETUP_EMPLOYEEPLACEMENT  plac ON EMP.EMP_ID = PLAC.EMP_ID 
                            LEFT OUTER JOIN SETUP_DESIGNATION  DESG ON PLAC.PL_DESIGNATION = DESG.DSG_ID Where 
						 emp.EMP_ID = (
						 (Select plac.JBT_ID_FUNC
						 FROM SETUP_EMPLOYEE emp INNER JOIN SETUP_EMPLOYEEPLACEMENT plac 
						 ON emp.EMP_ID = plac.EMP_ID
						 WHERE emp.EMP_ID = '" + safeEmpID + @"' AND  plac.PL_PERIOD = ( 
						 SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC WHERE empPLAC.EMP_ID=plac.EMP_ID))) AND " +
            "(emp.EMP_DATELEAVE IS NULL OR emp.EMP_DATELEAVE='' OR emp.EMP_DATELEAVE =  " + GlobalVariableClass.DefaultNullDate + ")";
            }
            else
            {
                strQuery = @"SELECT DISTINCT emp.EMP_ID,emp.USER_ID,
						 ISNULL(EMP.EMP_FIRSTNAME, '')+'  '+ ISNULL(EMP.EMP_LASTNAME, '')+ '----' + '(' + ISNULL(EMP.EMP_CODE, '') + ' - ' + ISNULL(DESG.DSG_TITLE,'') + ')' AS EMPFULLNAME
						 FROM  SETUP_EMPLOYEE emp 
                            LEFT OUTER JOIN SETUP_EMPLOYEEPLACEMENT  plac ON EMP.EMP_ID = PLAC.EMP_ID 
                            LEFT OUTER JOIN SETUP_DESIGNATION  DESG ON PLAC.PL_DESIGNATION = DESG.DSG_ID Where 
						 emp.EMP_ID = (
						 (Select plac.JBT_ID_FUNC
						 FROM SETUP_EMPLOYEE emp INNER JOIN SETUP_EMPLOYEEPLACEMENT plac 
						 ON emp.EMP_ID = plac.EMP_ID
						 WHERE emp.EMP_ID = '" + safeEmpID + @"' AND  plac.PL_PERIOD = ( 
						 SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC WHERE empPLAC.EMP_ID=plac.EMP_ID))) AND " +
           "(emp.EMP_DATELEAVE IS NULL OR emp.EMP_DATELEAVE='' OR emp.EMP_DATELEAVE =  " + GlobalVariableClass.DefaultNullDate + ")";
            }
            // The access-group list goes inside IN(...) exactly as stored, so it must already be a
            // comma-separated list the database accepts. A null or empty value skips the filter.
            if (GlobalVariableClass.SessionAccesGroupsId != null && GlobalVariableClass.SessionAccesGroupsId != "")
            {
                strQuery = strQuery + " AND emp.ACG_ID IN(" + GlobalVariableClass.SessionAccesGroupsId + ")";
            }
            // This is appended after the access-group clause and ties the outer left-joined
            // placement to its latest period. Without it, DISTINCT would still return one row per
            // past designation of the referenced employee.
            strQuery +=" AND plac.PL_PERIOD = ( SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC WHERE empPLAC.EMP_ID = plac.EMP_ID	)";
            DataSet data = db.ExecuteDataSet(CommandType.Text, strQuery);
            IEnvelope _envelope = new Envelope();
            // Callers read the DataSet back through GetMaster on the returned envelope.
            _envelope.SetMaster(data);

            return _envelope;
        }

        //Total Employees For ESS Dashboard
        public IEnvelope SelectTotalNoOfEmployeeByCurrentDate(DateTime _currentyear)
        {
            Database db = DatabaseFactory.CreateDatabase();
            string strQuery = string.Empty;
            // The date is formatted per dialect and quoted as text. Oracle gets
            // day/abbreviated-month/year, with the month name taken from the current culture, and
            // SQL Server gets month/day/year.
            if (db.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                // Returns one row of four counts. TotalEmployees counts those with no leave date.
                // TotalEmployeesLastYear counts those who joined before the date and either left
                // before it or never left. TurnOverCurrent counts those who left on or after the
                // date, and TurnOverLastYear those who left before it. FROM DUAL is there because
                // Oracle needs a FROM.
                strQuery = @"SELECT (Select COUNT(*)
							From SETUP_EMPLOYEE emp
							WHERE (EMP.EMP_DATELEAVE IS NULL OR EMP.EMP_DATELEAVE='' OR EMP.EMP_DATELEAVE =  " + GlobalVariableClass.DefaultNullDate + @")) TotalEmployees, (Select COUNT(*)
							From SETUP_EMPLOYEE emp
							WHERE emp.EMP_JOINDATE < '" + _currentyear.ToString("dd/MMM/yyyy") + @"'
							and (emp.EMP_DATELEAVE < '" + _currentyear.ToString("dd/MMM/yyyy") + @"' OR EMP.EMP_DATELEAVE IS NULL OR EMP.EMP_DATELEAVE='' OR EMP.EMP_DATELEAVE =  " + GlobalVariableClass.DefaultNullDate + @")) TotalEmployeesLastYear,
							 (Select COUNT(*)
								From SETUP_EMPLOYEE emp
								WHERE emp.EMP_DATELEAVE >= '" + _currentyear.ToString("dd/MMM/yyyy") + @"') TurnOverCurrent, (Select COUNT(*)
								From SETUP_EMPLOYEE emp
								WHERE emp.EMP_DATELEAVE < '" + _currentyear.ToString("dd/MMM/yyyy") + @"') TurnOverLastYear 
							FROM DUAL";
            }

            else if (db.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                // SQL Server accepts a SELECT of subqueries with no FROM. Any other provider
                // leaves strQuery empty.
                strQuery = @"SELECT (Select COUNT(*)
							From SETUP_EMPLOYEE emp
							WHERE (EMP.EMP_DATELEAVE IS NULL OR EMP.EMP_DATELEAVE='' OR EMP.EMP_DATELEAVE =  " + GlobalVariableClass.DefaultNullDate + @")) TotalEmployees, (Select COUNT(*)
							From SETUP_EMPLOYEE emp
							WHERE emp.EMP_JOINDATE < '" + _currentyear.ToString("MM/dd/yyyy") + @"'
							and (emp.EMP_DATELEAVE < '" + _currentyear.ToString("MM/dd/yyyy") + @"' OR EMP.EMP_DATELEAVE IS NULL OR EMP.EMP_DATELEAVE='' OR EMP.EMP_DATELEAVE =  " + GlobalVariableClass.DefaultNullDate + @")) TotalEmployeesLastYear,
							(Select COUNT(*)
							From SETUP_EMPLOYEE emp
							WHERE emp.EMP_DATELEAVE >= '" + _currentyear.ToString("MM/dd/yyyy") + @"') TurnOverCurrent, (Select COUNT(*)
							From SETUP_EMPLOYEE emp
							WHERE emp.EMP_DATELEAVE < '" + _currentyear.ToString("MM/dd/yyyy") + @"') TurnOverLastYear";
            }
            if (GlobalVariableClass.SessionAccesGroupsId != null && GlobalVariableClass.SessionAccesGroupsId != "")
            {
                // Replace changes every case-sensitive "WHERE ", so each of the four count
                // subqueries gets the filter at the front of its condition. For example "WHERE
                // emp.EMP_JOINDATE" becomes "WHERE emp.ACG_ID IN(...) AND emp.EMP_JOINDATE".
                strQuery = strQuery.Replace("WHERE ", "WHERE emp.ACG_ID IN(" + GlobalVariableClass.SessionAccesGroupsId + ") AND ");
            }
            DataSet data = db.ExecuteDataSet(CommandType.Text, strQuery);
            IEnvelope _envelope = new Envelope();
            _envelope.SetMaster(data);

            return _envelope;

        }

        public IEnvelope SelectTargetAchievment()
        {
            Database db = DatabaseFactory.CreateDatabase();
            string strQuery = string.Empty;
            if (db.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                // Averages stage scores, with null counting as 0, for assessments in the year of
                // the active calendar period. The two HAVING bounds together keep only scale rows
                // whose value equals the rounded average. pscale has no join condition, so every
                // scale row is tested against the same groups. For example, an average of 3.4
                // rounds to 3 and matches only the scale valued 3.
                strQuery = @"SELECT pscale.ASTPPRSCL_DESCRIPTION
							FROM SETUP_EMPLOYEE emp, PRFM_ASMNT asmnt, PRFM_ASMNTSTAGE stage, SYS_PRFM_ASMNTPAPERSCALE pscale
						   WHERE (emp.EMP_ID = asmnt.EMP_ID ) AND
								 (stage.ASM_ID = asmnt.ASM_ID ) AND
								 ( asmnt.ASM_YEAR = ( SELECT TO_CHAR(CLP_DATESTART, 'YYYY')
															 FROM SETUP_CALENDER_PERIOD
															Where CLP_ACTIVEPERIOD = 1 ) )
							Group By pscale.ASTPPRSCL_DESCRIPTION,
									pscale.ASTPPRSCL_SCALE
							having   ( Round( Avg( NVL( stage.ASMSTG_SCORE, 0 ) ), 0 ) >= pscale.ASTPPRSCL_SCALE ) And
								 ( Round( Avg( NVL( stage.ASMSTG_SCORE, 0 ) ), 0 ) <= pscale.ASTPPRSCL_SCALE )";
            }
            else if (db.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                // Same logic as the Oracle text, with YEAR() in place of TO_CHAR 'YYYY' and IsNull
                // in place of NVL.
                strQuery = @"SELECT pscale.ASTPPRSCL_DESCRIPTION
							FROM SETUP_EMPLOYEE emp, PRFM_ASMNT asmnt, PRFM_ASMNTSTAGE stage, SYS_PRFM_ASMNTPAPERSCALE pscale
							WHERE (emp.EMP_ID = asmnt.EMP_ID ) AND
								  (stage.ASM_ID = asmnt.ASM_ID ) AND
								  (asmnt.ASM_YEAR = (SELECT YEAR( CLP_DATESTART )
																 FROM SETUP_CALENDER_PERIOD
																Where CLP_ACTIVEPERIOD = 1 ) )
							GROUP BY pscale.ASTPPRSCL_DESCRIPTION,
									 pscale.ASTPPRSCL_SCALE
							HAVING   ( Round( Avg( IsNull( stage.ASMSTG_SCORE, 0 ) ), 0 ) >= pscale.ASTPPRSCL_SCALE ) AND
									 ( Round( Avg( IsNull( stage.ASMSTG_SCORE, 0 ) ), 0 ) <= pscale.ASTPPRSCL_SCALE )";
            }

            if (GlobalVariableClass.SessionAccesGroupsId != null && GlobalVariableClass.SessionAccesGroupsId != "")
            {
                // Only the outer clause here is spelled "WHERE ". The year subquery uses "Where",
                // which the case-sensitive Replace does not match, so only the outer condition
                // gets the filter.
                strQuery = strQuery.Replace("WHERE ", "WHERE emp.ACG_ID IN(" + GlobalVariableClass.SessionAccesGroupsId + ") AND ");
            }
            DataSet data = db.ExecuteDataSet(CommandType.Text, strQuery);
            IEnvelope _envelope = new Envelope();
            _envelope.SetMaster(data);

            return _envelope;

        }
        public IEnvelope SelectTopPerformers()
        {
            Database db = DatabaseFactory.CreateDatabase();
            string strQuery = string.Empty;
            if (db.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                // Averages stage scores per department title, for employees whose placement is in
                // the active period and whose assessment year matches it, highest rating first.
                // Both calendar subqueries use =, so they need at most one row with
                // CLP_ACTIVEPERIOD = 1.
                strQuery = @"SELECT dept.DPT_TITLE, Round( Avg( NVL( stage.ASMSTG_SCORE, 0)), 0) Rating
							FROM SETUP_DEPARTMENT dept, SETUP_EMPLOYEE emp, SETUP_EMPLOYEEPLACEMENT emplac, 
							PRFM_ASMNT asmnt, PRFM_ASMNTSTAGE stage
							WHERE (emplac.EMP_ID = emp.EMP_ID ) AND 
								  (emplac.PL_PERIOD = (SELECT CLP_ID
												   FROM SETUP_CALENDER_PERIOD
												  WHERE CLP_ACTIVEPERIOD = 1 ) ) AND  
								  (emplac.PL_DEPARTMENT = dept.DPT_ID ) AND  
								  (emp.EMP_ID = asmnt.EMP_ID ) AND  
								  (stage.ASM_ID = asmnt.ASM_ID ) AND  
								  (asmnt.ASM_YEAR = ( SELECT TO_CHAR( CLP_DATESTART, 'YYYY' )
									 FROM SETUP_CALENDER_PERIOD 
									WHERE CLP_ACTIVEPERIOD = 1 ) )
							GROUP BY dept.DPT_TITLE
							ORDER BY Rating Desc";
            }
            else if (db.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                strQuery = @"SELECT dept.DPT_TITLE, Round( Avg( IsNull( stage.ASMSTG_SCORE, 0)), 0) Rating 
							FROM SETUP_DEPARTMENT dept, SETUP_EMPLOYEE emp, SETUP_EMPLOYEEPLACEMENT emplac, 
							PRFM_ASMNT asmnt, PRFM_ASMNTSTAGE stage
							WHERE (emplac.EMP_ID = emp.EMP_ID ) AND 
								  (emplac.PL_PERIOD = (SELECT CLP_ID
														FROM SETUP_CALENDER_PERIOD
														WHERE CLP_ACTIVEPERIOD = 1 ) ) AND  
								  (emplac.PL_DEPARTMENT = dept.DPT_ID) AND
								  (emp.EMP_ID = asmnt.EMP_ID) AND
								  (stage.ASM_ID = asmnt.ASM_ID) AND
								  (asmnt.ASM_YEAR = (SELECT YEAR(CLP_DATESTART)
														FROM SETUP_CALENDER_PERIOD 
														Where CLP_ACTIVEPERIOD = 1 ) )
							GROUP BY dept.DPT_TITLE
							ORDER BY Rating DESC";
            }

            if (GlobalVariableClass.SessionAccesGroupsId != null && GlobalVariableClass.SessionAccesGroupsId != "")
            {
                // In the Oracle text all three "WHERE " occurrences get the filter, including both
                // calendar subqueries, where emp refers to the outer employee. In the SQL Server
                // text the year subquery is spelled "Where" and is left unchanged.
                strQuery = strQuery.Replace("WHERE ", "WHERE emp.ACG_ID IN(" + GlobalVariableClass.SessionAccesGroupsId + ") AND ");
            }
            DataSet data = db.ExecuteDataSet(CommandType.Text, strQuery);
            IEnvelope _envelope = new Envelope();
            _envelope.SetMaster(data);

            return _envelope;

        }
        public IEnvelope SelectTurnOverByDepartments()
        {
            Database db = DatabaseFactory.CreateDatabase();
            string strQuery = string.Empty;
            if (db.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                strQuery = @"Select TOP 10 COUNT(*) TotalEmployee, DPT_TITLE
							From SETUP_EMPLOYEE emp
							INNER JOIN SETUP_EMPLOYEEPLACEMENT plac
							ON emp.EMP_ID = plac.EMP_ID
							INNER JOIN SETUP_DEPARTMENT dept
							ON plac.PL_Department = dept.DPT_ID 		
							WHERE     (plac.PL_PERIOD =
					(SELECT     MAX(MaxPEriod.PL_PERIOD) FROM          SETUP_EMPLOYEEPLACEMENT MaxPEriod
					WHERE  (MaxPEriod.EMP_ID = plac.EMP_ID)  GROUP BY EMP_ID)) 
							AND emp.EMP_DATELEAVE IS NULL
					GROUP BY DPT_TITLE
					ORDER BY TotalEmployee desc";
            }
            else if (db.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                // Counts employees with no leave date by the department of their latest placement
                // and returns the ten largest departments, biggest first.
                strQuery = @"Select TOP 10 COUNT(*) TotalEmployee, DPT_TITLE
								From SETUP_EMPLOYEE emp
								INNER JOIN SETUP_EMPLOYEEPLACEMENT plac
								ON emp.EMP_ID = plac.EMP_ID
								INNER JOIN SETUP_DEPARTMENT dept
								ON plac.PL_Department = dept.DPT_ID 		
								WHERE     (plac.PL_PERIOD =
						(SELECT     MAX(MaxPEriod.PL_PERIOD) FROM          SETUP_EMPLOYEEPLACEMENT MaxPEriod
						WHERE  (MaxPEriod.EMP_ID = plac.EMP_ID)  GROUP BY EMP_ID)) 
								AND emp.EMP_DATELEAVE IS NULL
						GROUP BY DPT_TITLE
						ORDER BY TotalEmployee desc";

            }

            if (GlobalVariableClass.SessionAccesGroupsId != null && GlobalVariableClass.SessionAccesGroupsId != "")
            {
                // Replace reaches both the outer WHERE and the WHERE inside the MAX subquery.
                strQuery = strQuery.Replace("WHERE ", "WHERE emp.ACG_ID IN(" + GlobalVariableClass.SessionAccesGroupsId + ") AND ");
            }
            DataSet data = db.ExecuteDataSet(CommandType.Text, strQuery);
            IEnvelope _envelope = new Envelope();
            _envelope.SetMaster(data);

            return _envelope;

        }

        /// <summary>
        /// This function is used to fetch Internal Employee Phone Directory
        /// </summary>
        /// <param name="_envelope">_envelope</param>
        /// <returns>IEnvelope</returns>
        public IEnvelope SelectInternalEmployeePhoneDirectory(IEnvelope _envelope)
        {
            // The master must be a string; any other type throws InvalidCastException.
            string _searchKey = (string)_envelope.GetMaster(); //To get Master Parameter of IEnvelope, Cast into string as needed
            // _searchKey sits between "WHERE " and the period condition, so it must be empty or a
            // complete condition ending in AND, for example "EMP.EMP_CODE LIKE 'A%' AND ". The
            // EmployeeFullname expression is aliased EMP_FIRSTNAME, so that column holds the built
            // name while EMP_LASTNAME stays separate.
            string strQuery = "SELECT EMP.EMP_ID,EMP.EMP_CODE," + GlobalVariableClass.EmployeeFullname("EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME") + @" as EMP_FIRSTNAME,EMP.EMP_LASTNAME,
									EMP.EMP_PHONE,EMP.EMP_CELL,EMP.EMP_PHONE2,EMP.EMP_EXT,
									DPT.DPT_ID,DPT.DPT_TITLE,LOC.LOC_ID,LOC.LOC_TITLE,EMPG.EMPG_ID,EMPG.EMPG_TITLE,
									DSG.DSG_ID,DSG.DSG_TITLE
									FROM SETUP_EMPLOYEE EMP
									INNER JOIN SETUP_EMPLOYEEPLACEMENT EMPLACE ON EMP.EMP_ID=EMPLACE.EMP_ID
									LEFT OUTER JOIN SETUP_DEPARTMENT DPT ON EMPLACE.PL_DEPARTMENT=DPT.DPT_ID
									LEFT OUTER JOIN SETUP_DESIGNATION DSG ON EMPLACE.PL_DESIGNATION=DSG.DSG_ID
									LEFT OUTER JOIN SETUP_EMPLOYEEGRADE EMPG ON EMPLACE.PL_GRADE=EMPG.EMPG_ID
									LEFT OUTER JOIN SETUP_LOCATION LOC ON EMPLACE.PL_LOCATION=LOC.LOC_ID WHERE "
                    + _searchKey + @"
									EMPLACE.PL_PERIOD = ( 
									SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC WHERE empPLAC.EMP_ID=EMPLACE.EMP_ID)
									AND  (EMP.EMP_DATELEAVE IS NULL OR EMP.EMP_DATELEAVE='' OR EMP.EMP_DATELEAVE =  " + GlobalVariableClass.DefaultNullDate + ")";
            // This is appended after the leave-date clause, so it joins the whole condition with
            // AND.
            if (GlobalVariableClass.SessionAccesGroupsId != null && GlobalVariableClass.SessionAccesGroupsId != "")
            {
                strQuery = strQuery + " AND EMP.ACG_ID IN(" + GlobalVariableClass.SessionAccesGroupsId + ")";
            }
            Database _db = DatabaseFactory.CreateDatabase();
            DataSet _dataSet = _db.ExecuteDataSet(CommandType.Text, strQuery);

            IEnvelope _rEnvelope = new Envelope();
            _rEnvelope.SetMaster(_dataSet);
            return _rEnvelope;
        }

        /// <summary>
        /// This function is used to update employee phone directory information only
        /// </summary>
        /// <param name="_envelope">_envelope</param>
        /// <returns>integer</returns>
        public int UpdateEmployeePhoneDirectory(IEnvelope _envelope)
        {
            // PhoneNumber, PhoneNumber2, CellNumber and ExtNumber must all be non-null, because
            // Replace is called on each. A null throws NullReferenceException before any SQL runs.
            EmployeeSchema _employeeSchema = (EmployeeSchema)_envelope.GetMaster(); //To get Master Parameter of IEnvelope, Cast into EmployeeSchema as needed
            StringBuilder SQLStr = new StringBuilder();
            Database db = DatabaseFactory.CreateDatabase();
            SQLStr.Append("UPDATE SETUP_EMPLOYEE SET ");
            SQLStr.Append(" EMP_PHONE = '" + _employeeSchema.PhoneNumber.Replace("'", "''") + "',");
            SQLStr.Append(" EMP_PHONE2 = '" + _employeeSchema.PhoneNumber2.Replace("'", "''") + "',");
            SQLStr.Append(" EMP_CELL = '" + _employeeSchema.CellNumber.Replace("'", "''") + "',");
            SQLStr.Append(" EMP_EXT ='" + _employeeSchema.ExtNumber.Replace("'", "''") + "'");
            // Concatenating with "" turns a null ID into empty text before the quotes are doubled.
            SQLStr.Append(" WHERE EMP_ID ='" + ("" + _employeeSchema.ID).Replace("'", "''") + "'");
            // Returns the number of rows updated, which is 0 when no employee has that ID.
            return db.ExecuteNonQuery(CommandType.Text, SQLStr.ToString());
        }
        /// <summary>
        /// This function is used to fetch the primary information of current user
        /// </summary>
        /// <param name="_userID">_userID</param>
        /// <returns>IEnvelope</returns>
        public IEnvelope SelectPrimaryInfoByCurrentUser(string _userID)
        {
            // Returns every column of employees whose USER_ID matches. This method applies no
            // access-group or leave-date filter.
            string strQuery = "SELECT * FROM SETUP_EMPLOYEE WHERE USER_ID='" + (_userID ?? string.Empty).Replace("'", "''") + "'";
            Database db = DatabaseFactory.CreateDatabase();
            DataSet data = db.ExecuteDataSet(CommandType.Text, strQuery);
            IEnvelope _envelope = new Envelope();
            _envelope.SetMaster(data);

            return _envelope;
        }

        /// <summary>
        /// This function is used to print the primary info of the employee it's not using any paramenter to 
        /// set the datatable
        /// </summary>
        /// <param name="_empID"></param>
        /// <returns></returns>
        public IEnvelope SelectPrimaryInfoByCurrentUserForReport(string _empID)
        {
            // _empID is inserted after WHERE unchanged, so the caller supplies a whole condition
            // such as "EMP.EMP_ID='...'" rather than a bare ID.
            string strQuery = @"SELECT * FROM SETUP_EMPLOYEE EMP
							LEFT OUTER JOIN SETUP_COUNTRY CON ON EMP.CON_ID_PRESENT=CON.CON_ID
							LEFT OUTER JOIN SETUP_CITY CTY ON EMP.CTY_ID_PRESENT=CTY.CTY_ID
							WHERE " + _empID;
            Database db = DatabaseFactory.CreateDatabase();
            DataSet data = db.ExecuteDataSet(CommandType.Text, strQuery);
            IEnvelope _envelope = new Envelope();
            _envelope.SetMaster(data);

            return _envelope;
        }
        /// <summary>
        /// This function is used to fetch the Employment info of currentemployee
        /// </summary>
        /// <param name="_envelope">_empID</param>
        /// <returns>IEnvelope</returns>
        public IEnvelope SelectEmploymentInfoOfCurrentUser(IEnvelope _envelope)
        {
            // The master must be a string. A null becomes an empty string and its quotes are
            // doubled, as in the other lookups.
            string _empID = (string)_envelope.GetMaster();//To get Master Parameter of IEnvelope, Cast into string as needed
            string strQuery = @"SELECT EMP.EMP_APPOINTMENTDATE,EMP.EMP_JOINDATENEW,EMP.EMP_PROBATION_PERIOD,
							EMP.EMP_JOINDATE,EMP.EMP_CONTRACT_START_DATE, EMP.EMP_CONTRACT_END_DATE, EMP.EMP_CONTRACTUAL_TAG, EMP.EMP_OUTSOURCE_TAG
							FROM SETUP_EMPLOYEE EMP
							WHERE EMP.EMP_ID='" + (_empID ?? string.Empty).Replace("'", "''") + "'";
            if (GlobalVariableClass.SessionAccesGroupsId != null && GlobalVariableClass.SessionAccesGroupsId != "")
            {
                // This filter can turn a matching ID into an empty result when the employee is
                // outside the session's access groups.
                strQuery = strQuery + " AND EMP.ACG_ID IN(" + GlobalVariableClass.SessionAccesGroupsId + ")";
            }
            Database db = DatabaseFactory.CreateDatabase();
            DataSet data = db.ExecuteDataSet(CommandType.Text, strQuery);
            IEnvelope _renvelope = new Envelope();
            _renvelope.SetMaster(data);

            return _renvelope;
        }
        #endregion



    }
}
