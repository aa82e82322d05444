/*
 * Reads employee rows joined to their lookup titles and returns each result as a DataSet carried
 * as the master of a new Envelope. Every method builds a SELECT by string concatenation and may
 * splice in a caller-supplied WHERE condition taken from the incoming envelope. Each then appends
 * an access-group restriction from GlobalVariableClass.SessionAccesGroupsId when that shared value
 * is non-empty. Three queries inner-join SETUP_EMPLOYEEPLACEMENT and keep only each employee's
 * highest PL_PERIOD row, so they return current placement titles and omit employees without
 * placements; SelectAllByCriteria reads only the employee and lookup tables.
 */
using System.Data;
using System.Data.OleDb;
using System.Data.OracleClient;
using TORSADEX.HR.HRIS.CORE;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.SETUP.CORE;

namespace TORSADEX.HR.HRIS.SETUP.DATA
{
    public partial class Employee : IDBEmployee, ICRUDOperations
    {
        /// <summary>
        /// Returns every employee that has at least one placement row, with gender, marital status,
        /// city, country, leave group, access group and current placement titles. Outer joins mean
        /// a missing lookup only yields NULL titles, not a lost row. If two placement rows share an
        /// employee's highest PL_PERIOD, that employee appears once per such row.
        /// </summary>
        public IEnvelope SelectAllByTables()
        {
            Database db = DatabaseFactory.CreateDatabase();
            string query = @"SELECT Emp.EMP_ID, Emp.EMP_CODE,Emp.EMP_DOB,Emp.EMP_MAILINGADDRESS,Emp.EMP_PRTADDRESS,Emp.EMP_PEMADDRESS,Emp.EMP_NICEXPIRYDATE,Emp.EMP_FIRSTNAME, Emp.EMP_LASTNAME, Emp.GEN_ID, Emp.MAT_ID,
							Emp.REL_ID, Emp.CTY_ID, Emp.CON_ID,Emp.ACG_ID, Emp.LVG_ID, 
							Cty.CTY_ID, Cty.CTY_TITLE, Con.CON_ID, Con.CON_TITLE, Lvg.LVG_ID, Lvg.LVG_TITLE, 
							Acg.ACG_ID,Acg.ACG_TITLE,Gen.GEN_ID, Gen.GEN_TITLE, Mat.MAT_ID, Mat.MAT_TITLE,
							LOC.LOC_TITLE,DPT.DPT_TITLE,DSG.DSG_TITLE,SEC.SEC_TITLE,SHT.SHT_TITLE,EMPG.EMPG_TITLE,EMT.EMT_TITLE 
							FROM SETUP_EMPLOYEE Emp 
							LEFT OUTER JOIN SYS_SETUP_GENDER Gen ON Emp.GEN_ID = Gen.GEN_ID 
							LEFT OUTER JOIN SYS_SETUP_MARITALSTATUS Mat ON Emp.MAT_ID = Mat.MAT_ID 
							LEFT OUTER JOIN SETUP_CITY Cty ON Emp.CTY_ID = Cty.CTY_ID 
							LEFT OUTER JOIN SETUP_COUNTRY Con ON Emp.CON_ID = Con.CON_ID 
							LEFT OUTER JOIN SETUP_LEAVEGROUP Lvg ON Emp.LVG_ID = Lvg.LVG_ID 
							LEFT OUTER JOIN SETUP_ACCESSGROUP Acg ON Emp.ACG_ID = Acg.ACG_ID
							INNER JOIN SETUP_EMPLOYEEPLACEMENT PLAC ON EMP.EMP_ID=PLAC.EMP_ID
							LEFT OUTER JOIN SETUP_LOCATION LOC ON PLAC.PL_LOCATION = LOC.LOC_ID 
							LEFT OUTER JOIN SETUP_DEPARTMENT DPT ON PLAC.PL_DEPARTMENT = DPT.DPT_ID
							LEFT OUTER JOIN SETUP_DESIGNATION DSG ON PLAC.PL_DESIGNATION = DSG.DSG_ID
							LEFT OUTER JOIN SETUP_SECTION SEC ON PLAC.PL_DIVISION = SEC.SEC_ID
							LEFT OUTER JOIN SETUP_EMPLOYEEGRADE EMPG ON PLAC.PL_GRADE = EMPG.EMPG_ID
							LEFT OUTER JOIN SETUP_EMPLOYEETYPE EMT ON PLAC.PL_EMPLOYEE_TYPE = EMT.EMT_ID
							LEFT OUTER JOIN SETUP_SHIFT SHT ON PLAC.PL_SHIFT = SHT.SHT_ID
							WHERE PLAC.PL_PERIOD=(SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC WHERE empPLAC.EMP_ID=plac.EMP_ID)";

            // SessionAccesGroupsId is shared session state; null or empty means no restriction.
            // Its text is pasted verbatim inside IN(...), so it must already be a comma-separated
            // list of SQL literals, e.g. 1,4 gives AND Emp.ACG_ID IN(1,4).
            if (GlobalVariableClass.SessionAccesGroupsId != null && GlobalVariableClass.SessionAccesGroupsId != "")
            {
                query = query + " AND Emp.ACG_ID IN(" + GlobalVariableClass.SessionAccesGroupsId + ")";
                
            }
            // ExecuteDataSet runs the text and returns all rows in a DataSet, which the new
            // Envelope carries as its master for the caller to unwrap.
            DataSet data = db.ExecuteDataSet(CommandType.Text, query);
            IEnvelope envelope = new Envelope();
            envelope.SetMaster(data);
            return envelope;
        }

        /// <summary>
        /// Works like the method above, but filters by a caller-supplied condition and has no
        /// placement join, so employees without placements are included and no placement titles are
        /// returned. The envelope's master must be a non-null string holding a SQL condition over
        /// the aliases Emp, Gen, Mat, Cty, Con, Lvg or Acg. An empty string leaves a bare WHERE and
        /// the statement fails.
        /// </summary>
        public IEnvelope SelectAllByCriteria(IEnvelope _envelope)
        {
            Database db = DatabaseFactory.CreateDatabase();
            string criteriaString = (string)_envelope.GetMaster();
            string query = @"SELECT Emp.EMP_ID,Emp.EMP_CODE, EMP_MAILINGADDRESS,Emp.EMP_DOB,Emp.EMP_FIRSTNAME,Emp.EMP_NICEXPIRYDATE,Emp.EMP_LASTNAME, Emp.GEN_ID, Emp.MAT_ID,Emp.EMP_DATELEAVE,
					Emp.REL_ID, Emp.CTY_ID, Emp.CON_ID,Emp.ACG_ID,Emp.LVG_ID, Cty.CTY_ID, Cty.CTY_TITLE, 
					Con.CON_ID,Con.CON_TITLE, Lvg.LVG_ID,Lvg.LVG_TITLE,Acg.ACG_ID, Acg.ACG_TITLE, 
					Gen.GEN_ID,Gen.GEN_TITLE, Mat.MAT_ID,Mat.MAT_TITLE,Emp.EMP_PEMADDRESS,Emp.EMP_PRTADDRESS
					FROM SETUP_EMPLOYEE Emp 
					LEFT OUTER JOIN SYS_SETUP_GENDER Gen ON Emp.GEN_ID = Gen.GEN_ID 
					LEFT OUTER JOIN SYS_SETUP_MARITALSTATUS Mat ON Emp.MAT_ID = Mat.MAT_ID 
					LEFT OUTER JOIN SETUP_CITY Cty ON Emp.CTY_ID = Cty.CTY_ID 
					LEFT OUTER JOIN SETUP_COUNTRY Con ON Emp.CON_ID = Con.CON_ID 
					LEFT OUTER JOIN SETUP_LEAVEGROUP Lvg ON Emp.LVG_ID = Lvg.LVG_ID 
					LEFT OUTER JOIN SETUP_ACCESSGROUP Acg ON Emp.ACG_ID = Acg.ACG_ID 
					WHERE " + criteriaString.ToString();

            // The access filter is joined with AND after the caller's condition, and AND binds
            // tighter than OR. A condition such as A OR B is therefore restricted only on its B
            // side unless the caller wraps it in parentheses.
            if (GlobalVariableClass.SessionAccesGroupsId != null && GlobalVariableClass.SessionAccesGroupsId != "")
            {
                query = query + " AND Emp.ACG_ID IN(" + GlobalVariableClass.SessionAccesGroupsId + ")";
            }

            DataSet data = db.ExecuteDataSet(CommandType.Text, query);
            IEnvelope envelope = new Envelope();
            envelope.SetMaster(data);
            return envelope;
        }

        /// <summary>
        /// Returns current-placement employee rows matching the caller's condition, with a FullName
        /// column built by GlobalVariableClass.CancatenateString from code, first and last name. It
        /// also adds the names and current designation titles of the employees referenced by the
        /// placement's JBT_ID_ADMIN and JBT_ID_FUNC. The condition is appended after AND, so an
        /// empty string leaves a dangling AND and the statement fails.
        /// </summary>
        public IEnvelope SelectEmpFullNameByCriteria(IEnvelope _envelope)
        {

            Database db = DatabaseFactory.CreateDatabase();
            string criteriaString = (string)_envelope.GetMaster();
            
            // Each reporting-designation subquery finds the referenced employee's own latest
            // placement and its DSG_TITLE. As a scalar subquery it must return at most one row,
            // which holds only while that employee has a single placement at their highest
            // PL_PERIOD. A NULL JBT_ID_ADMIN or JBT_ID_FUNC matches nobody and yields NULL. The --
            // remarks inside this verbatim string are SQL line comments, so the line break after
            // each one must be kept, or the rest of that line is commented out.
            string query = @"SELECT " + GlobalVariableClass.CancatenateString("EMP.EMP_CODE", "EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME")+
                           @" FullName,  Emp.EMP_ID,Emp.EMP_DOB,Emp.EMP_NICEXPIRYDATE,EMP_MAILINGADDRESS,Emp.EMP_CODE,Emp.EMP_FIRSTNAME,Emp.EMP_LASTNAME,
					(SELECT " + GlobalVariableClass.EmployeeFullname("AdminReport.EMP_FIRSTNAME", "AdminReport.EMP_LASTNAME") + @" FROM SETUP_EMPLOYEE AdminReport WHERE AdminReport.EMP_ID=PLAC.JBT_ID_ADMIN )AS ADMINREPNAME,
					(SELECT " + GlobalVariableClass.EmployeeFullname("FUNCNAME.EMP_FIRSTNAME", "FUNCNAME.EMP_LASTNAME") + @" FROM SETUP_EMPLOYEE FUNCNAME WHERE FUNCNAME.EMP_ID=PLAC.JBT_ID_FUNC )AS FUNCREPNAME, 
					(
							  SELECT DSG_TITLE FROM SETUP_DESIGNATION DSG3, SETUP_EMPLOYEEPLACEMENT PLAC3, SETUP_EMPLOYEE EMP3
							  WHERE 
								   (
									  DSG3.DSG_ID = PLAC3.PL_DESIGNATION AND
									  EMP3.EMP_ID = PLAC3.EMP_ID AND
									  PLAC.JBT_ID_ADMIN = EMP3.EMP_ID AND
									  PLAC3.PL_PERIOD =
															 (
															   SELECT MAX(PL_PERIOD) 
															   FROM SETUP_EMPLOYEEPLACEMENT empPLAC3 
															   WHERE empPLAC3.EMP_ID=PLAC3.EMP_ID
															 )
						   )
	               )AdminRepDesig,  --Jordan 03.06.2015
	               (
							  SELECT DSG_TITLE FROM SETUP_DESIGNATION DSG3, SETUP_EMPLOYEEPLACEMENT PLAC3, SETUP_EMPLOYEE EMP3
							  WHERE 
								   (
									  DSG3.DSG_ID = PLAC3.PL_DESIGNATION AND
									  EMP3.EMP_ID = PLAC3.EMP_ID AND
									  PLAC.JBT_ID_FUNC = EMP3.EMP_ID AND
									  PLAC3.PL_PERIOD =
															 (
															   SELECT MAX(PL_PERIOD) 
															   FROM SETUP_EMPLOYEEPLACEMENT empPLAC3 
															   WHERE empPLAC3.EMP_ID=PLAC3.EMP_ID
															 )
						   )
	               )FuncRepDesig,  --Jordan 03.06.2015
					Emp.GEN_ID, Emp.MAT_ID,Emp.EMP_DATELEAVE, 
					Emp.REL_ID, Emp.CTY_ID, Emp.CON_ID,Emp.ACG_ID,Emp.LVG_ID, Cty.CTY_ID, Cty.CTY_TITLE, 
					Con.CON_ID,Con.CON_TITLE, Lvg.LVG_ID,Lvg.LVG_TITLE,Acg.ACG_ID, Acg.ACG_TITLE, 
					Gen.GEN_ID,Gen.GEN_TITLE, Mat.MAT_ID,Mat.MAT_TITLE,Emp.EMP_PEMADDRESS,Emp.EMP_PRTADDRESS,
					LOC.LOC_TITLE,DPT.DPT_TITLE,DSG.DSG_TITLE,SEC.SEC_TITLE,SHT.SHT_TITLE,EMPG.EMPG_TITLE,EMT.EMT_TITLE,Emp.EMP_NIC,Emp.EMP_JOINDATE,Emp.EMP_DATELEAVE,Emp.EMP_EMAIL,DSG.dSG_title 
					FROM SETUP_EMPLOYEE Emp 
					LEFT OUTER JOIN SYS_SETUP_GENDER Gen ON Emp.GEN_ID = Gen.GEN_ID 
					LEFT OUTER JOIN SYS_SETUP_MARITALSTATUS Mat ON Emp.MAT_ID = Mat.MAT_ID 
					LEFT OUTER JOIN SETUP_CITY Cty ON Emp.CTY_ID = Cty.CTY_ID 
					LEFT OUTER JOIN SETUP_COUNTRY Con ON Emp.CON_ID = Con.CON_ID 
					LEFT OUTER JOIN SETUP_LEAVEGROUP Lvg ON Emp.LVG_ID = Lvg.LVG_ID 
					LEFT OUTER JOIN SETUP_ACCESSGROUP Acg ON Emp.ACG_ID = Acg.ACG_ID 
					INNER JOIN SETUP_EMPLOYEEPLACEMENT PLAC ON EMP.EMP_ID=PLAC.EMP_ID
					LEFT OUTER JOIN SETUP_LOCATION LOC ON PLAC.PL_LOCATION = LOC.LOC_ID 
					LEFT OUTER JOIN SETUP_DEPARTMENT DPT ON PLAC.PL_DEPARTMENT = DPT.DPT_ID
					LEFT OUTER JOIN SETUP_DESIGNATION DSG ON PLAC.PL_DESIGNATION = DSG.DSG_ID
					LEFT OUTER JOIN SETUP_SECTION SEC ON PLAC.PL_DIVISION = SEC.SEC_ID
					LEFT OUTER JOIN SETUP_EMPLOYEEGRADE EMPG ON PLAC.PL_GRADE = EMPG.EMPG_ID
					LEFT OUTER JOIN SETUP_EMPLOYEETYPE EMT ON PLAC.PL_EMPLOYEE_TYPE = EMT.EMT_ID
					LEFT OUTER JOIN SETUP_SHIFT SHT ON PLAC.PL_SHIFT = SHT.SHT_ID
					WHERE PLAC.PL_PERIOD=(SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC WHERE empPLAC.EMP_ID=plac.EMP_ID) AND
							" + criteriaString.ToString();
            // The access filter again follows the caller's condition with AND, so top-level OR
            // conditions need their own parentheses to be fully restricted.
            if (GlobalVariableClass.SessionAccesGroupsId != null && GlobalVariableClass.SessionAccesGroupsId != "")
            {
                query = query + " AND Emp.ACG_ID IN(" + GlobalVariableClass.SessionAccesGroupsId + ")";
            }
            
            DataSet data = db.ExecuteDataSet(CommandType.Text, query);
            IEnvelope envelope = new Envelope();
            envelope.SetMaster(data);
            return envelope;
        }

        /// <summary>
        /// Has the same shape as SelectEmpFullNameByCriteria, but the EMP_FIRSTNAME column holds
        /// GlobalVariableClass.EmployeeFullname applied to EMP_PREFIX and EMP_FIRSTNAME rather than
        /// the bare first name. It also adds bank description, account number, resignation date,
        /// and assessment PLN_ID and ASM_YEAR. The left join to PRFM_ASMNT returns one row per
        /// assessment of an employee, e.g. three assessments give three rows, and NULLs when there
        /// are none.
        /// </summary>
        public IEnvelope SelectEmpByCriteria(IEnvelope _envelope)
        {

            Database db = DatabaseFactory.CreateDatabase();
            string criteriaString = (string)_envelope.GetMaster();

            string query = @"SELECT Emp.EMP_ID,Emp.EMP_DOB,Emp.EMP_NICEXPIRYDATE,EMP_MAILINGADDRESS,Emp.EMP_CODE,Emp.EMP_PERSONALEMAIL,
                    (" + GlobalVariableClass.EmployeeFullname("Emp.EMP_PREFIX", "Emp.EMP_FIRSTNAME") + @")As EMP_FIRSTNAME,Emp.EMP_LASTNAME,
					(SELECT " + GlobalVariableClass.EmployeeFullname("AdminReport.EMP_FIRSTNAME", "AdminReport.EMP_LASTNAME") + @" FROM SETUP_EMPLOYEE AdminReport WHERE AdminReport.EMP_ID=PLAC.JBT_ID_ADMIN )AS ADMINREPNAME,
					(SELECT " + GlobalVariableClass.EmployeeFullname("FUNCNAME.EMP_FIRSTNAME", "FUNCNAME.EMP_LASTNAME") + @" FROM SETUP_EMPLOYEE FUNCNAME WHERE FUNCNAME.EMP_ID=PLAC.JBT_ID_FUNC )AS FUNCREPNAME, 
					(
							  SELECT DSG_TITLE FROM SETUP_DESIGNATION DSG3, SETUP_EMPLOYEEPLACEMENT PLAC3, SETUP_EMPLOYEE EMP3
							  WHERE 
								   (
									  DSG3.DSG_ID = PLAC3.PL_DESIGNATION AND
									  EMP3.EMP_ID = PLAC3.EMP_ID AND
									  PLAC.JBT_ID_ADMIN = EMP3.EMP_ID AND
									  PLAC3.PL_PERIOD =
															 (
															   SELECT MAX(PL_PERIOD) 
															   FROM SETUP_EMPLOYEEPLACEMENT empPLAC3 
															   WHERE empPLAC3.EMP_ID=PLAC3.EMP_ID
															 )
						   )
	               )AdminRepDesig,  --Jordan 03.06.2015
	               (
							  SELECT DSG_TITLE FROM SETUP_DESIGNATION DSG3, SETUP_EMPLOYEEPLACEMENT PLAC3, SETUP_EMPLOYEE EMP3
							  WHERE 
								   (
									  DSG3.DSG_ID = PLAC3.PL_DESIGNATION AND
									  EMP3.EMP_ID = PLAC3.EMP_ID AND
									  PLAC.JBT_ID_FUNC = EMP3.EMP_ID AND
									  PLAC3.PL_PERIOD =
															 (
															   SELECT MAX(PL_PERIOD) 
															   FROM SETUP_EMPLOYEEPLACEMENT empPLAC3 
															   WHERE empPLAC3.EMP_ID=PLAC3.EMP_ID
															 )
						   )
	               )FuncRepDesig,  --Jordan 03.06.2015
					Emp.GEN_ID, Emp.MAT_ID,Emp.EMP_DATELEAVE, 
					Emp.REL_ID, Emp.CTY_ID, Emp.CON_ID,Emp.ACG_ID,Emp.LVG_ID, Cty.CTY_ID, Cty.CTY_TITLE, 
					Con.CON_ID,Con.CON_TITLE, Lvg.LVG_ID,Lvg.LVG_TITLE,Acg.ACG_ID, Acg.ACG_TITLE, 
					Gen.GEN_ID,Gen.GEN_TITLE, Mat.MAT_ID,Mat.MAT_TITLE,Emp.EMP_PEMADDRESS,Emp.EMP_PRTADDRESS,
					LOC.LOC_TITLE,DPT.DPT_TITLE,DSG.DSG_TITLE,SEC.SEC_TITLE,SHT.SHT_TITLE,EMPG.EMPG_TITLE,EMT.EMT_TITLE,Emp.EMP_NIC,Emp.EMP_JOINDATE,Emp.EMP_DATELEAVE,Emp.EMP_EMAIL,DSG.dSG_title,BNK.BNK_Description,emp.emp_bank_Account,Emp.EMP_DATERESIGN,Asm.PLN_ID,Asm.ASM_YEAR
					FROM SETUP_EMPLOYEE Emp
                    LEFT OUTER JOIN PRFM_ASMNT Asm ON Emp.EMP_ID = Asm.EMP_ID 
					LEFT OUTER JOIN SYS_SETUP_GENDER Gen ON Emp.GEN_ID = Gen.GEN_ID 
					LEFT OUTER JOIN SYS_SETUP_MARITALSTATUS Mat ON Emp.MAT_ID = Mat.MAT_ID 
					LEFT OUTER JOIN SETUP_CITY Cty ON Emp.CTY_ID = Cty.CTY_ID 
					LEFT OUTER JOIN SETUP_COUNTRY Con ON Emp.CON_ID = Con.CON_ID 
					LEFT OUTER JOIN SETUP_LEAVEGROUP Lvg ON Emp.LVG_ID = Lvg.LVG_ID 
					LEFT OUTER JOIN SETUP_ACCESSGROUP Acg ON Emp.ACG_ID = Acg.ACG_ID 
					INNER JOIN SETUP_EMPLOYEEPLACEMENT PLAC ON EMP.EMP_ID=PLAC.EMP_ID
					LEFT OUTER JOIN SETUP_LOCATION LOC ON PLAC.PL_LOCATION = LOC.LOC_ID 
					LEFT OUTER JOIN SETUP_DEPARTMENT DPT ON PLAC.PL_DEPARTMENT = DPT.DPT_ID
					LEFT OUTER JOIN SETUP_DESIGNATION DSG ON PLAC.PL_DESIGNATION = DSG.DSG_ID
					LEFT OUTER JOIN SETUP_SECTION SEC ON PLAC.PL_DIVISION = SEC.SEC_ID
					LEFT OUTER JOIN SETUP_EMPLOYEEGRADE EMPG ON PLAC.PL_GRADE = EMPG.EMPG_ID
					LEFT OUTER JOIN SETUP_EMPLOYEETYPE EMT ON PLAC.PL_EMPLOYEE_TYPE = EMT.EMT_ID
					LEFT OUTER JOIN SETUP_SHIFT SHT ON PLAC.PL_SHIFT = SHT.SHT_ID
					LEFT outer Join SETUP_BANK BNK ON emp.BNK_ID=BNK.BNK_ID
					WHERE PLAC.PL_PERIOD=(SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC WHERE empPLAC.EMP_ID=plac.EMP_ID) AND
							" + criteriaString.ToString();

            // The access-group restriction is applied last, after the caller's condition, with the
            // same rules for the session value and for OR conditions as in the other methods.
            if (GlobalVariableClass.SessionAccesGroupsId != null && GlobalVariableClass.SessionAccesGroupsId != "")
            {
                query = query + " AND Emp.ACG_ID IN(" + GlobalVariableClass.SessionAccesGroupsId + ")";
            }

            // The whole result, including employees repeated across several assessment rows, is
            // returned in a single DataSet inside a new Envelope.
            DataSet data = db.ExecuteDataSet(CommandType.Text, query);
            IEnvelope envelope = new Envelope();
            envelope.SetMaster(data);
            return envelope;
        }
        
    }
}
