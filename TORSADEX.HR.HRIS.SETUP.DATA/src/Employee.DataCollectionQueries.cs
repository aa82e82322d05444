/*
 * Runs read-only queries for employee profiles, placements and lookups. Each method builds SQL
 * text, executes it on a new Database and returns the result in an Envelope master. Most of them
 * choose the employee's current placement through a correlated MAX(PL_PERIOD) subquery. The two
 * data-collection queries then post-process their DataSet: they drop adjacent rows with the same
 * EMP_ID and copy in the passport number from a second query. The ACG_ID filter is appended
 * whenever the session access-group list is non-empty.
 */
using System;
using TORSADEX.HR.HRIS.CORE;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.SETUP.CORE;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Data.OracleClient;

namespace TORSADEX.HR.HRIS.SETUP.DATA
{
	public partial class Employee : IDBEmployee, ICRUDOperations
	{
		/// <summary>
		/// A null id becomes an empty string and its single quotes are doubled. The lookups are
		/// left joins, but the WHERE compares PL_PERIOD with the latest period, so an employee with
		/// no placement row returns nothing.
		/// </summary>
		public IEnvelope SelectEmployeeDataCollectionByEmpID(IEnvelope _envelope)
		{
			string _empId = ((string)_envelope.GetMaster() ?? "").Replace("'", "''");

			Database objSql = DatabaseFactory.CreateDatabase();
			// EPT_NUMBER is selected as an empty placeholder column so the passport number can be
			// written into it after the query. The image comes from EMPBASIC_IMAGES, matched on
			// employee code.
			string sSQL = " Select SETUP_EMP_HEALTHHISTORY.EHH_DESCRIPTION, '' as EPT_NUMBER "
				+ " ,SETUP_COUNTRY.CON_TITLE,SETUP_CITY.CTY_TITLE,SYS_SETUP_MARITALSTATUS.MAT_TITLE,"
				+ "	SYS_SETUP_GENDER.GEN_TITLE,SETUP_EMPLOYEEGRADE.EMPG_TITLE GRD_TITLE,SETUP_DEPARTMENT.DPT_TITLE,SETUP_EMPLOYEEPLACEMENT.PL_DEPARTMENT,SETUP_EMPLOYEE.EMP_ID,SETUP_EMPLOYEE.EMP_CODE,SETUP_EMPLOYEE.EMP_FIRSTNAME ,SETUP_EMPLOYEE.EMP_LASTNAME, "
				+ " SETUP_EMPLOYEE.EMP_FATHERNAME,SETUP_EMPLOYEE.EMP_NIC,SETUP_EMPLOYEE.EMP_DOB, "
				+ "  ( SELECT EI_BIMAGE from EMPBASIC_IMAGES where SETUP_EMPLOYEE.EMP_CODE = EMPBASIC_IMAGES.EI_SEMPLOYEE  ) ImagePath, "
				+ " SETUP_EMPLOYEE.EMP_BIRTHPLACE,SETUP_EMPLOYEE.EMP_NTN,SETUP_EMPLOYEE.EMP_PEMADDRESS, "
				+ " SETUP_EMPLOYEE.EMP_PRTADDRESS,SETUP_EMPLOYEE.EMP_PHONE,SETUP_EMPLOYEE.EMP_CELL, "
				+ " SETUP_EMPLOYEE.EMP_EMAIL, SETUP_RELIGION.REL_TITLE,SETUP_DESIGNATION.DSG_TITLE, SETUP_EMPLOYEEPLACEMENT.PL_PERIOD, SETUP_EMPLOYEEPLACEMENT.PL_DESIGNATION"
				+ " from SETUP_EMPLOYEE LEFT OUTER JOIN SYS_SETUP_GENDER on SYS_SETUP_GENDER.GEN_ID = SETUP_EMPLOYEE.GEN_ID"
				+ " LEFT OUTER JOIN SYS_SETUP_MARITALSTATUS on SYS_SETUP_MARITALSTATUS.MAT_ID=SETUP_EMPLOYEE.MAT_ID"
				+ " LEFT OUTER JOIN SETUP_EMPLOYEEPLACEMENT ON SETUP_EMPLOYEE.EMP_ID = SETUP_EMPLOYEEPLACEMENT.EMP_ID"
				+ " LEFT OUTER JOIN SETUP_DEPARTMENT on SETUP_DEPARTMENT.DPT_ID = SETUP_EMPLOYEEPLACEMENT.PL_DEPARTMENT"
				+ " LEFT OUTER JOIN SETUP_EMPLOYEEGRADE on SETUP_EMPLOYEEGRADE.EMPG_ID=SETUP_EMPLOYEEPLACEMENT.PL_GRADE"
				+ " LEFT OUTER JOIN SETUP_CITY on SETUP_CITY.CTY_ID=SETUP_EMPLOYEE.CTY_ID"
				+ " LEFT OUTER JOIN SETUP_COUNTRY on SETUP_COUNTRY.CON_ID=SETUP_EMPLOYEE.CON_ID"
				+ " LEFT OUTER JOIN SETUP_EMP_BLOODGROUP on SETUP_EMP_BLOODGROUP.BLG_ID=SETUP_EMPLOYEE.BLG_ID"
				+ " LEFT OUTER join SETUP_EMP_HEALTHHISTORY on SETUP_EMP_HEALTHHISTORY.EMP_ID =SETUP_EMPLOYEE.EMP_ID"
				+ " LEFT OUTER JOIN SETUP_RELIGION ON SETUP_RELIGION.REL_ID = SETUP_EMPLOYEE.REL_ID"
				+ " LEFT OUTER JOIN SETUP_DESIGNATION ON SETUP_DESIGNATION.DSG_ID = SETUP_EMPLOYEEPLACEMENT.PL_DESIGNATION"
				+ " WHERE (SETUP_EMPLOYEEPLACEMENT.PL_PERIOD = "
				+ "  (SELECT  MAX(PL_PERIOD) Expr1"
				+ "  FROM SETUP_EMPLOYEEPLACEMENT MaxPEriod "
				+ "  WHERE "
				+ "  (EMP_ID = SETUP_EMPLOYEEPLACEMENT.EMP_ID)"
				+ "  GROUP BY EMP_ID))  "
				+ "  and SETUP_EMPLOYEE.EMP_ID ='" + _empId + "'";

			if (GlobalVariableClass.SessionAccesGroupsId != null && GlobalVariableClass.SessionAccesGroupsId != "")
			{
				sSQL += " AND SETUP_EMPLOYEE.ACG_ID IN(" + GlobalVariableClass.SessionAccesGroupsId + ")";
			}

			DataSet dsEmp = objSql.ExecuteDataSet(CommandType.Text, sSQL);
			int i;
			// Removes row i when row i+1 has the same EMP_ID, so only the last row of each
			// adjacent run stays. The i-- rechecks the same index after the shift. For rows A,A,B,
			// the first A is removed, the check returns to index 0 and compares A with B, leaving
			// A,B. Only adjacent duplicates are merged, such as those from several health-history
			// rows.
			for (i = 0; i < dsEmp.Tables[0].Rows.Count - 1; i++)
			{
				DataRow dr = dsEmp.Tables[0].Rows[i];
				if (dr["EMP_ID"].ToString() == dsEmp.Tables[0].Rows[i + 1]["EMP_ID"].ToString())
				{
					dsEmp.Tables[0].Rows.RemoveAt(i);
					i--;
				}
			}
			// Takes the number from the passport with the latest issue date. If several passports
			// share that date, the first returned row is used.
			Database objSql1 = DatabaseFactory.CreateDatabase();
			string sql = " select EPT_NUMBER from SETUP_EMP_PASSPORT " +
			" where EMP_ID='" + _empId + "' and EPT_ISSUEDATE=(select MAX(EPT_ISSUEDATE) from SETUP_EMP_PASSPORT "
			+ "where EMP_ID='" + _empId + "')" ;
			DataSet dspass = objSql1.ExecuteDataSet(CommandType.Text, sql);
			// The number is written only into the first remaining employee row, and only when both
			// result sets have rows.
			if (dspass.Tables.Count != 0)
			{
				if (dspass.Tables[0].Rows.Count != 0 && dsEmp.Tables[0].Rows.Count != 0)
				{
					dsEmp.Tables[0].Rows[0]["EPT_NUMBER"] = dspass.Tables[0].Rows[0]["EPT_NUMBER"];
				}
			}
			IEnvelope _retEnv = new Envelope();
			_retEnv.SetMaster(dsEmp);
			return _retEnv;
		}

		/// <summary>
		/// The master is criteria text appended after the closing parenthesis of the WHERE, so it
		/// has to start with AND or OR. The detail holds the employee id used for the passport
		/// lookup. Gender, marital status, placement, department and religion are inner joins here,
		/// so an employee missing any of them is left out. ImagePath comes from the SETUP_EMPLOYEE
		/// column.
		/// </summary>
		public IEnvelope SelectEmployeeDataCollectionByCri(IEnvelope _envelope)
		{

			string _criteria = (string)_envelope.GetMaster();
			string _empId = ((string)_envelope.GetDetail() ?? "").Replace("'", "''");

			Database objSql = DatabaseFactory.CreateDatabase();
			string sSQL = " Select SETUP_EMP_HEALTHHISTORY.EHH_DESCRIPTION, '' as EPT_NUMBER "
				+ " ,SETUP_COUNTRY.CON_TITLE,SETUP_CITY.CTY_TITLE,SYS_SETUP_MARITALSTATUS.MAT_TITLE,"
				+ "	SYS_SETUP_GENDER.GEN_TITLE,SETUP_EMPLOYEEGRADE.EMPG_TITLE GRD_TITLE,SETUP_DEPARTMENT.DPT_TITLE,SETUP_EMPLOYEEPLACEMENT.PL_DEPARTMENT,SETUP_EMPLOYEE.EMP_ID,SETUP_EMPLOYEE.EMP_CODE,SETUP_EMPLOYEE.EMP_FIRSTNAME ,SETUP_EMPLOYEE.EMP_LASTNAME, "
				+ " SETUP_EMPLOYEE.EMP_FATHERNAME,SETUP_EMPLOYEE.EMP_NIC,SETUP_EMPLOYEE.EMP_DOB,SETUP_EMPLOYEE.ImagePath, "
				+ " SETUP_EMPLOYEE.EMP_BIRTHPLACE,SETUP_EMPLOYEE.EMP_NTN,SETUP_EMPLOYEE.EMP_PEMADDRESS, "
				+ " SETUP_EMPLOYEE.EMP_PRTADDRESS,SETUP_EMPLOYEE.EMP_PHONE,SETUP_EMPLOYEE.EMP_CELL, "
				+ " SETUP_EMPLOYEE.EMP_EMAIL, SETUP_RELIGION.REL_TITLE,SETUP_DESIGNATION.DSG_TITLE, SETUP_EMPLOYEEPLACEMENT.PL_PERIOD, SETUP_EMPLOYEEPLACEMENT.PL_DESIGNATION"
				+ " from SETUP_EMPLOYEE INNER JOIN SYS_SETUP_GENDER on SYS_SETUP_GENDER.GEN_ID = SETUP_EMPLOYEE.GEN_ID"
				+ " INNER JOIN SYS_SETUP_MARITALSTATUS on SYS_SETUP_MARITALSTATUS.MAT_ID=SETUP_EMPLOYEE.MAT_ID"
				+ " INNER JOIN SETUP_EMPLOYEEPLACEMENT ON SETUP_EMPLOYEE.EMP_ID = SETUP_EMPLOYEEPLACEMENT.EMP_ID"
				+ " INNER JOIN SETUP_DEPARTMENT on SETUP_DEPARTMENT.DPT_ID = SETUP_EMPLOYEEPLACEMENT.PL_DEPARTMENT"
				+ " LEFT OUTER JOIN SETUP_EMPLOYEEGRADE on SETUP_EMPLOYEEGRADE.EMPG_ID=SETUP_EMPLOYEEPLACEMENT.PL_GRADE"
				+ " LEFT OUTER JOIN SETUP_CITY on SETUP_CITY.CTY_ID=SETUP_EMPLOYEE.CTY_ID"
				+ " LEFT OUTER JOIN SETUP_COUNTRY on SETUP_COUNTRY.CON_ID=SETUP_EMPLOYEE.CON_ID"
				+ " LEFT OUTER JOIN SETUP_EMP_BLOODGROUP on SETUP_EMP_BLOODGROUP.BLG_ID=SETUP_EMPLOYEE.BLG_ID"
				+ " LEFT OUTER join SETUP_EMP_HEALTHHISTORY on SETUP_EMP_HEALTHHISTORY.EMP_ID =SETUP_EMPLOYEE.EMP_ID"
				+ " INNER JOIN SETUP_RELIGION ON SETUP_RELIGION.REL_ID = SETUP_EMPLOYEE.REL_ID"
				+ " LEFT OUTER JOIN SETUP_DESIGNATION ON SETUP_DESIGNATION.DSG_ID = SETUP_EMPLOYEEPLACEMENT.PL_DESIGNATION"
				+ " WHERE (SETUP_EMPLOYEEPLACEMENT.PL_PERIOD = "
				+ "  (SELECT  MAX(PL_PERIOD) Expr1"
				+ "  FROM SETUP_EMPLOYEEPLACEMENT MaxPEriod "
				+ "  WHERE "
				+ "  (EMP_ID = SETUP_EMPLOYEEPLACEMENT.EMP_ID)"
				+ "  GROUP BY EMP_ID))  "
				+ " " + _criteria;

			if (GlobalVariableClass.SessionAccesGroupsId != null && GlobalVariableClass.SessionAccesGroupsId != "")
			{
				sSQL += " AND SETUP_EMPLOYEE.ACG_ID IN(" + GlobalVariableClass.SessionAccesGroupsId + ")";
			}

			DataSet dsCat = objSql.ExecuteDataSet(CommandType.Text, sSQL);
			int i;
			// Same adjacent-duplicate removal as the single-employee query: the last row of each
			// run of equal EMP_ID values is kept.
			for (i = 0; i < dsCat.Tables[0].Rows.Count - 1; i++)
			{
				DataRow dr = dsCat.Tables[0].Rows[i];
				if (dr["EMP_ID"].ToString() == dsCat.Tables[0].Rows[i + 1]["EMP_ID"].ToString())
				{
					dsCat.Tables[0].Rows.RemoveAt(i);
					i--;
				}
			}
			Database objSql1 = DatabaseFactory.CreateDatabase();
			string sql = " select EPT_NUMBER from SETUP_EMP_PASSPORT " +
			" where EMP_ID='" + _empId + "' and EPT_ISSUEDATE=(select MAX(EPT_ISSUEDATE) from SETUP_EMP_PASSPORT "
			+ "where EMP_ID='" + _empId + "')";
			DataSet dspass = objSql1.ExecuteDataSet(CommandType.Text, sql);
			if (dspass.Tables.Count != 0)
			{
				if (dspass.Tables[0].Rows.Count != 0)
				{
					// The passport number goes into every row whose EMP_ID equals the detail
					// string as passed in, before quote doubling. A null detail matches no row.
					foreach (DataRow row in dsCat.Tables[0].Rows)
					{
						if (row["EMP_ID"].ToString() == (string)_envelope.GetDetail())
						{
							row["EPT_NUMBER"] = dspass.Tables[0].Rows[0]["EPT_NUMBER"];
						}
					}
				}
			}
			IEnvelope _retEnv = new Envelope();
			_retEnv.SetMaster(dsCat);

			return _retEnv;

		}

		/// <summary>
		/// Returns every employee's columns together with all columns of that employee's latest
		/// placement, using an old-style comma join. Employees with no placement drop out, and
		/// EMP_ID appears twice, with ADO.NET suffixing the repeat.
		/// </summary>
		public IEnvelope GetDataWithDetails(IEnvelope _envelope)
		{
			Database objSql = DatabaseFactory.CreateDatabase();
			SetupCriteriaSchema objschema = (SetupCriteriaSchema)_envelope.GetMaster();
			string sSQL = "";
			sSQL = "   Select SETUP_EMPLOYEE.*,";
			sSQL += "         SETUP_EMPLOYEEPLACEMENT.* ";
			sSQL += "    From SETUP_EMPLOYEE,";
			sSQL += "         SETUP_EMPLOYEEPLACEMENT";
			sSQL += "   Where ( SETUP_EMPLOYEE.EMP_ID = SETUP_EMPLOYEEPLACEMENT.EMP_ID ) and    ";
			sSQL += "         SETUP_EMPLOYEEPLACEMENT.PL_PERIOD = ( Select Max(P.PL_PERIOD) ";
			sSQL += "                                                 From SETUP_EMPLOYEEPLACEMENT P ";
			sSQL += "                                                Where P.EMP_ID=SETUP_EMPLOYEEPLACEMENT.EMP_ID)";

			if (GlobalVariableClass.SessionAccesGroupsId != null && GlobalVariableClass.SessionAccesGroupsId != "")
			{
				sSQL += " AND SETUP_EMPLOYEE.ACG_ID IN(" + GlobalVariableClass.SessionAccesGroupsId + ")";
			}

			DataSet dsCat = objSql.ExecuteDataSet(CommandType.Text, sSQL);

			IEnvelope _retEnv = new Envelope();
			_retEnv.SetMaster(dsCat);
			return _retEnv;

		}

		/// <summary>
		/// Returns placement details for job-description use, with names from the joined lookups.
		/// The criteria text follows the last join, so it should begin with WHERE, and the
		/// access-group clause that follows is joined with AND. Department, shift, location and
		/// calendar period are inner joins, so placements missing any of them are excluded.
		/// </summary>
		public IEnvelope SelectEmployeeForJD(IEnvelope _envelope)
		{

			string _criteria = (string)_envelope.GetMaster();

			Database objSql = DatabaseFactory.CreateDatabase();

			string sSQL = " SELECT JD.JD_TITLE, Emp.EMP_ID," + GlobalVariableClass.CancatenateString("EMP.EMP_CODE", "EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME") + " emp_firstname, ";
			sSQL += " EmpPlace.JD_ID,";
			sSQL += " EmpPlace.PL_LOCATION, EmpPlace.PL_DEPARTMENT,EmpPlace.JBT_ID_ADMIN,EmpPlace.JBT_ID_FUNC,";
			sSQL += " EmpPlace.PL_SHIFT, EmpPlace.PL_GRADE, Dept.DPT_TITLE,";
			sSQL += " Shift.SHT_TITLE, Loc.LOC_TITLE, EmpPlace.PL_DESIGNATION,";
			sSQL += " Desig.DSG_TITLE, Grade.EMPG_TITLE,slGrp.SLG_TITLE,Sec.SEC_TITLE,Sec.SEC_ID ";
			sSQL += " FROM SETUP_EMPLOYEE Emp ";
			sSQL += " INNER JOIN SETUP_EMPLOYEEPLACEMENT EmpPlace ON Emp.EMP_ID = EmpPlace.EMP_ID  ";
			sSQL += " INNER JOIN SETUP_DEPARTMENT Dept ON EmpPlace.PL_DEPARTMENT = Dept.DPT_ID  ";
			sSQL += " INNER JOIN SETUP_SHIFT Shift ON EmpPlace.PL_SHIFT = Shift.SHT_ID  ";
			sSQL += " INNER JOIN SETUP_LOCATION Loc ON EmpPlace.PL_LOCATION = Loc.LOC_ID  ";
			sSQL += " LEFT OUTER JOIN SETUP_DESIGNATION Desig ON EmpPlace.PL_DESIGNATION = Desig.DSG_ID  ";
			sSQL += " LEFT OUTER JOIN SETUP_EMPLOYEEGRADE Grade ON EmpPlace.PL_GRADE = Grade.EMPG_ID  ";
			sSQL += " LEFT OUTER JOIN SETUP_SALARYGROUP slGrp ON EmpPlace.PL_PAYGROUP = slGrp.SLG_ID  ";
			sSQL += " LEFT OUTER JOIN SETUP_SECTION Sec ON EmpPlace.PL_DIVISION = Sec.SEC_ID ";
			sSQL += " INNER JOIN Setup_calender_period Period ON EmpPlace.PL_PERIOD = Period.CLP_ID ";
			sSQL += " LEFT OUTER JOIN  JPFL_JD JD ON  EmpPlace.JD_ID = JD.JD_ID ";
			sSQL += _criteria.ToString(); ;

			if (GlobalVariableClass.SessionAccesGroupsId != null && GlobalVariableClass.SessionAccesGroupsId != "")
			{
				sSQL += " AND Emp.ACG_ID IN(" + GlobalVariableClass.SessionAccesGroupsId + ")";
			}

			DataSet dsCat = objSql.ExecuteDataSet(CommandType.Text, sSQL);

			IEnvelope _retEnv = new Envelope();
			_retEnv.SetMaster(dsCat);
			return _retEnv;
		}

		/// <summary>
		/// Matches USER_ID without regard to case: the column is lowered in SQL, and the input is
		/// lowered, trimmed and quote-doubled. The master is read with "as", so a non-string or
		/// null master throws at ToLower.
		/// </summary>
		public IEnvelope GetEmployeeByUserId(IEnvelope _envelope)
		{

			string _criteria = _envelope.GetMaster() as string;
			Database objSql = DatabaseFactory.CreateDatabase();

			string sSQL = "SELECT * FROM SETUP_EMPLOYEE WHERE Lower( USER_ID ) = '" + _criteria.ToLower().Trim().Replace("'", "''") + "'";


			if (GlobalVariableClass.SessionAccesGroupsId != null && GlobalVariableClass.SessionAccesGroupsId != "")
			{
				sSQL += " AND ACG_ID IN(" + GlobalVariableClass.SessionAccesGroupsId + ")";
			}

			DataSet dsCat = objSql.ExecuteDataSet(CommandType.Text, sSQL);

			IEnvelope _retEnv = new Envelope();
			_retEnv.SetMaster(dsCat);
			return _retEnv;
		}
		/// <summary>
		/// Returns PL_DEPARTMENT from the employee's latest placement period. A null id is treated
		/// as an empty string.
		/// </summary>
		public IEnvelope GetEmployeeDeparmentByEmpId(string _empId)
		{

			Database objSql = DatabaseFactory.CreateDatabase();

			string sSQL = @"SELECT PLAC.PL_DEPARTMENT 
						FROM SETUP_EMPLOYEEPLACEMENT PLAC 
						WHERE PLAC.EMP_ID ='" + (_empId ?? "").Replace("'", "''") + @"' 
						AND PLAC.PL_PERIOD=
						(SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT EMPPLAC WHERE EMPPLAC.EMP_ID=PLAC.EMP_ID)";

			DataSet dsCat = objSql.ExecuteDataSet(CommandType.Text, sSQL);

			IEnvelope _retEnv = new Envelope();
			_retEnv.SetMaster(dsCat);
			return _retEnv;
		}

		/// <summary>
		/// Same lookup as the department query, but returns PL_DIVISION.
		/// </summary>
		public IEnvelope GetEmployeeSectionByEmpId(string _empId)
		{

			Database objSql = DatabaseFactory.CreateDatabase();

			string sSQL = @"SELECT PLAC.PL_DIVISION 
						FROM SETUP_EMPLOYEEPLACEMENT PLAC 
						WHERE PLAC.EMP_ID ='" + (_empId ?? "").Replace("'", "''") + @"' 
						AND PLAC.PL_PERIOD=
						(SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT EMPPLAC WHERE EMPPLAC.EMP_ID=PLAC.EMP_ID)";

			DataSet dsCat = objSql.ExecuteDataSet(CommandType.Text, sSQL);

			IEnvelope _retEnv = new Envelope();
			_retEnv.SetMaster(dsCat);
			return _retEnv;
		}

		/// <summary>
		/// Lists employees that have a gn_user_detail row with the same employee code, using a
		/// provider-built full name and EMP_ID and EMP_CODE, ordered by first name. The leave-date
		/// test accepts null, empty or the provider's default date literal.
		/// </summary>
		public IEnvelope ActiveEmployeeLogined()
		{

			Database objSql = DatabaseFactory.CreateDatabase();

            string sSQL = "SELECT " +
                        GlobalVariableClass.EmployeeFullname("EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME", "EMP.EMP_CODE")
                    + @" EMP_FULLNAME,EMP_ID,EMP_CODE FROM SETUP_EMPLOYEE EMP inner join gn_user_detail gn
on emp.emp_code = gn.ud_semployee ";
            if (objSql.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                    sSQL+= @"where (EMP.EMP_DATELEAVE IS NULL OR EMP.EMP_DATELEAVE='' OR Emp.EMP_DATELEAVE = '01/JAN/1900') ";
            }
            else if (objSql.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                   sSQL+= @"where (EMP.EMP_DATELEAVE IS NULL OR EMP.EMP_DATELEAVE='' OR Emp.EMP_DATELEAVE = '01/01/1900') ";
            }

			if (GlobalVariableClass.SessionAccesGroupsId != null && GlobalVariableClass.SessionAccesGroupsId != "")
			{
				sSQL += " AND EMP.ACG_ID IN(" + GlobalVariableClass.SessionAccesGroupsId + ")";
			}
			
			sSQL += " order BY EMP.EMP_FIRSTNAME";


			DataSet dsCat = objSql.ExecuteDataSet(CommandType.Text, sSQL);

			IEnvelope _retEnv = new Envelope();
			_retEnv.SetMaster(dsCat);
			return _retEnv;
		}

		/// <summary>
		/// Returns an open IDataReader, not a DataSet, so the caller has to read and dispose it.
		/// The connection stays in use until then.
		/// </summary>
		public IEnvelope SelectAllEmpForJsonData(string _code)
		{
			Database objSql = DatabaseFactory.CreateDatabase();

			string sSQL = "select * from SETUP_EMPLOYEE where Emp_Code='" + (_code ?? "").Replace("'", "''") + @"' ";
			
			if (GlobalVariableClass.SessionAccesGroupsId != null && GlobalVariableClass.SessionAccesGroupsId != "")
			{
				sSQL += " AND ACG_ID IN(" + GlobalVariableClass.SessionAccesGroupsId + ")";
			}

			IDataReader dr = objSql.ExecuteReader(CommandType.Text, sSQL);
			IEnvelope _retEnv = new Envelope();
			_retEnv.SetMaster(dr);
			return _retEnv;
		}

		/// <summary>
		/// Returns EMP_ID, EMP_CODE and a display name "first last [code]" aliased as
		/// EMP_FIRSTNAME. Null names become empty, so first "A", no last name and code "E1" give "A
		/// [E1]". On SQL Server, a null EMP_CODE makes the whole expression NULL.
		/// </summary>
		public IEnvelope GetAllEmployees(RecordStatus _status)
		{
			Database objSql = DatabaseFactory.CreateDatabase();

			string sSQL = " SELECT SETUP_EMPLOYEE.EMP_ID, " +
						  "       SETUP_EMPLOYEE.EMP_CODE, ";

			if (objSql.DbProviderFactory.ToString().Contains("OracleClient"))
			{
				sSQL += @"       ( Nvl( SETUP_EMPLOYEE.EMP_FIRSTNAME, '' ) || ' ' || Nvl( SETUP_EMPLOYEE.EMP_LASTNAME, '' ) || ' [' || SETUP_EMPLOYEE.EMP_CODE || ']'  ) as EMP_FIRSTNAME";

			}
			else if (objSql.DbProviderFactory.ToString().Contains("SqlClient"))
			{
				sSQL += @"       ( IsNULL( SETUP_EMPLOYEE.EMP_FIRSTNAME, '' )  + ' ' + IsNULL( SETUP_EMPLOYEE.EMP_LASTNAME, '' ) + ' [' + SETUP_EMPLOYEE.EMP_CODE + ']'  ) As EMP_FIRSTNAME ";
			}

			// Without an access-group list, there is no WHERE and every employee is returned.
			sSQL += "  FROM SETUP_EMPLOYEE ";
			

			// Acces group ids itrate kr ky is emp ko show kro.
			if (GlobalVariableClass.SessionAccesGroupsId != null && GlobalVariableClass.SessionAccesGroupsId != "")
			{
				sSQL += " where SETUP_EMPLOYEE.ACG_ID IN(" + GlobalVariableClass.SessionAccesGroupsId + ")";
			}

			sSQL += "Order By  EMP_FIRSTNAME ";

			DataSet dsCat = objSql.ExecuteDataSet(CommandType.Text, sSQL);
			IEnvelope _retEnv = new Envelope();
			_retEnv.SetMaster(dsCat);
			return _retEnv;
		}
	}
}
