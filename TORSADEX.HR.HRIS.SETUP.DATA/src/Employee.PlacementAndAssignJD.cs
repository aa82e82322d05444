/*
 * Reads employee lists, placement history, qualifications and clearance data, and updates the
 * latest placement's job description and reporting IDs as well as rows of setup_emp_jd_detail.
 * Every method creates its own Database, takes a string or schema object from the incoming
 * envelope's master, and returns either the affected row count or a new Envelope whose master is
 * the result DataSet. Placeholders in the SQL text come from Database.BuildParameterName, while
 * AddInParameter receives the bare name. The employee and qualification reads append the
 * GlobalVariableClass.SessionAccesGroupsId filter when it is set; the clearance read does not.
 */
using System;
using TORSADEX.HR.HRIS.SETUP.CORE;
using System.Data;
using System.Data.Common;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.DATA
{
    public partial class Employee : IDBEmployee, ICRUDOperations
    {
        /// <summary>
        /// The envelope's master is a string of extra conditions appended after AND, so it must be
        /// a non-empty predicate; an empty string would leave the statement ending in AND. Each
        /// employee appears once per latest placement period, because PL_PERIOD is compared with
        /// that employee's MAX(PL_PERIOD). The placement join is INNER, so employees with no
        /// placement rows never appear.
        /// </summary>
        public IEnvelope SelectEmpByCriterias(IEnvelope _envelope)
        {
            Database _database;
            _database = DatabaseFactory.CreateDatabase();
            string _whereClause = (string)_envelope.GetMaster();

            string _selectClause;
            DataSet _DSEmp;
            IEnvelope _EnvelopType;

            // The name expressions are SQL text returned by GlobalVariableClass.EmployeeFullname
            // from the column names it is given. ADMINREPNAME and FUNCREPNAME look up the
            // employees named in the placement's JBT_ID_ADMIN and JBT_ID_FUNC. The two designation
            // subqueries take each reporting employee's title from that person's own latest
            // placement.
            _selectClause = @"SELECT Emp.EMP_ID,Emp.EMP_DOB,Emp.EMP_NICEXPIRYDATE,EMP_MAILINGADDRESS,Emp.EMP_CODE,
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
					LOC.LOC_TITLE,DPT.DPT_TITLE,DSG.DSG_TITLE,SEC.SEC_TITLE,SHT.SHT_TITLE,EMPG.EMPG_TITLE,EMT.EMT_TITLE,Emp.EMP_NIC,Emp.EMP_JOINDATE,Emp.EMP_DATELEAVE,Emp.EMP_EMAIL,DSG.dSG_title,BNK.BNK_Description,emp.emp_bank_Account,Emp.EMP_DATERESIGN--,Asm.PLN_ID,Asm.ASM_YEAR
					FROM SETUP_EMPLOYEE Emp
                    --LEFT OUTER JOIN PRFM_ASMNT Asm ON Emp.EMP_ID = Asm.EMP_ID 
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
								" + _whereClause + "";

            // The access-group list is joined with AND after the caller's conditions and inserted
            // verbatim inside IN(...).
            if (GlobalVariableClass.SessionAccesGroupsId != null && GlobalVariableClass.SessionAccesGroupsId != "")
            {
                _selectClause = _selectClause + " AND Emp.ACG_ID IN(" + GlobalVariableClass.SessionAccesGroupsId + ")";
            }

            _DSEmp = _database.ExecuteDataSet(CommandType.Text, _selectClause);
            _EnvelopType = new Envelope();
            _EnvelopType.SetMaster(_DSEmp);

            return _EnvelopType;
        }

        /// <summary>
        /// Lists all employees with city, country, leave group and access group titles. Every join
        /// here is INNER, so an employee with no matching gender, marital status, city, country,
        /// leave group or access group row is left out.
        /// </summary>
        public IEnvelope SelectAllEmployee()

         {
             Database _database; string _selectClause;

             _database = DatabaseFactory.CreateDatabase(); 

             _selectClause = "SELECT SETUP_EMPLOYEE.EMP_ID,SETUP_EMPLOYEE.EMP_CODE,SETUP_EMPLOYEE.EMP_FIRSTNAME,SETUP_EMPLOYEE.EMP_LASTNAME, SETUP_EMPLOYEE.EMP_FATHERNAME, SETUP_EMPLOYEE.EMP_DOB, SETUP_EMPLOYEE.EMP_JOINDATE, SETUP_EMPLOYEE.EMP_BIRTHPLACE, SETUP_EMPLOYEE.EMP_PEMADDRESS, SETUP_EMPLOYEE.EMP_PRTADDRESS, SETUP_EMPLOYEE.EMP_PHONE, SETUP_EMPLOYEE.EMP_CELL, SETUP_EMPLOYEE.EMP_EMAIL, SETUP_EMPLOYEE.EMP_NICISSUEDATE, SETUP_EMPLOYEE.EMP_NICEXPIRYDATE, SETUP_EMPLOYEE.EMP_SSN, SETUP_EMPLOYEE.EMP_MEDICALNUMBER, SETUP_EMPLOYEE.EMP_MAILINGADDRESS, SETUP_EMPLOYEE.GEN_ID,SETUP_EMPLOYEE.GEN_TITLE, SETUP_EMPLOYEE.MAT_ID,SETUP_EMPLOYEE.MAT_TITLE, SETUP_EMPLOYEE.REL_ID,SETUP_EMPLOYEE.REL_TITLE, SETUP_EMPLOYEE.EMP_NIC,SETUP_EMPLOYEE.EMP_EOBI,SETUP_EMPLOYEE.EMP_NTN,SETUP_EMPLOYEE.CTY_ID, SETUP_EMPLOYEE.CON_ID,SETUP_EMPLOYEE.ACG_ID,SETUP_EMPLOYEE.LVG_ID, SETUP_CITY.CTY_ID,SETUP_CITY.CTY_TITLE,SETUP_COUNTRY.CON_ID,SETUP_COUNTRY.CON_TITLE,SETUP_LEAVEGROUP.LVG_ID,SETUP_LEAVEGROUP.LVG_TITLE,SETUP_ACCESSGROUP.ACG_ID,SETUP_ACCESSGROUP.ACG_TITLE FROM SETUP_EMPLOYEE JOIN SYS_SETUP_GENDER ON SETUP_EMPLOYEE.GEN_ID = SYS_SETUP_GENDER.GEN_ID  JOIN SYS_SETUP_MARITALSTATUS ON SETUP_EMPLOYEE.MAT_ID = SYS_SETUP_MARITALSTATUS.MAT_ID  JOIN SETUP_CITY ON SETUP_EMPLOYEE.CTY_ID = SETUP_CITY.CTY_ID  JOIN SETUP_COUNTRY ON SETUP_EMPLOYEE.CON_ID = SETUP_COUNTRY.CON_ID JOIN SETUP_LEAVEGROUP ON SETUP_EMPLOYEE.LVG_ID = SETUP_LEAVEGROUP.LVG_ID JOIN SETUP_ACCESSGROUP ON SETUP_EMPLOYEE.ACG_ID = SETUP_ACCESSGROUP.ACG_ID"; 
 
             if (GlobalVariableClass.SessionAccesGroupsId != null && GlobalVariableClass.SessionAccesGroupsId != "")
                 {  
                     // Starts with WHERE because the base query has no WHERE clause of its own.
                     _selectClause = _selectClause + " WHERE SETUP_EMPLOYEE.ACG_ID IN(" + GlobalVariableClass.SessionAccesGroupsId + ")";  
                 } 
             DataSet _DSEmp = _database.ExecuteDataSet(CommandType.Text, _selectClause);
             
             IEnvelope _IEnvEmp = new Envelope(); 
             _IEnvEmp.SetMaster(_DSEmp); 
 
             return _IEnvEmp; 
         }


        /// <summary>
        /// Returns every placement row of one employee, newest period first, with lookup titles and
        /// the first names of the functional and administrative reporting employees (FUNT,
        /// ADMINSTO). The master must be a non-null string; ToString on a null master throws
        /// NullReferenceException. Inner joins to calendar period, location, shift, department,
        /// company and section drop any placement that lacks one of them.
        /// </summary>
        public IEnvelope SelectEmployeePlacement(IEnvelope _envelope)
        {
            Database _database; string _selectClause;
            _database = DatabaseFactory.CreateDatabase();
            string _employee_ID = (string)_envelope.GetMaster();
            _selectClause = "SELECT EmpPlace.EMP_ID,EmpPlace.JD_ID, EmpPlace.PL_PERIOD, EmpPlace.PL_LOCATION, EmpPlace.PL_DEPARTMENT, EmpPlace.PL_SHIFT,  EmpPlace.PL_DESIGNATION, EmpPlace.PL_GRADE, EmpPlace.PL_EMPLOYEE_TYPE, EmpPlace.PL_COMPANY, EmpPlace.PL_PAYGROUP,Sec.SEC_ID,SEC.SEC_TITLE,  Clp.CLP_ID, Clp.CLP_DESCRIPTION, Loc.LOC_ID, Loc.LOC_TITLE, Dpt.DPT_ID, Dpt.DPT_TITLE, Sht.SHT_ID,  Sht.SHT_TITLE, Sd.DSG_ID, Sd.DSG_TITLE, Empg.EMPG_ID, Empg.EMPG_TITLE, Et.EMT_ID, Et.EMT_TITLE,  Cc.CPY_ID,Cc.CPY_NAME,Slg.SLG_ID,Slg.SLG_TITLE, Emp.EMP_ID,  EmpFunc.EMP_FIRSTNAME FUNT,EmpAdmin.EMP_FIRSTNAME  ADMINSTO, EmpFunc.EMP_Domicile  FROM SETUP_EMPLOYEEPLACEMENT EmpPlace  INNER JOIN SETUP_EMPLOYEE Emp ON EmpPlace.EMP_ID = Emp.EMP_ID  LEFT OUTER JOIN SETUP_EMPLOYEE EmpFunc ON EmpFunc.EMP_ID = EmpPlace.JBT_ID_FUNC  LEFT OUTER JOIN SETUP_EMPLOYEE EmpAdmin ON EmpAdmin.EMP_ID = EmpPlace.JBT_ID_ADMIN INNER JOIN SETUP_CALENDER_PERIOD Clp ON EmpPlace.PL_PERIOD = Clp.CLP_ID  INNER JOIN SETUP_LOCATION Loc ON EmpPlace.PL_LOCATION = Loc.LOC_ID  INNER JOIN SETUP_SHIFT Sht ON EmpPlace.PL_SHIFT = Sht.SHT_ID  LEFT OUTER JOIN SETUP_EMPLOYEEGRADE Empg ON EmpPlace.PL_GRADE = Empg.EMPG_ID  INNER JOIN SETUP_DEPARTMENT Dpt ON EmpPlace.PL_DEPARTMENT=Dpt.DPT_ID  LEFT OUTER JOIN SETUP_SALARYGROUP Slg ON EmpPlace.PL_PAYGROUP=Slg.SLG_ID  LEFT OUTER JOIN SETUP_DESIGNATION Sd ON EmpPlace.PL_DESIGNATION=Sd.DSG_ID  LEFT OUTER JOIN SETUP_EMPLOYEETYPE Et ON EmpPlace.PL_EMPLOYEE_TYPE=Et.EMT_ID  INNER JOIN SYS_CONFIG_COMPANY Cc ON EmpPlace.PL_COMPANY=Cc.CPY_ID  INNER JOIN SETUP_SECTION SEC ON EmpPlace.PL_DIVISION=SEC.SEC_ID  WHERE EmpPlace.EMP_ID = " + _database.BuildParameterName("EMP_ID");
            if (GlobalVariableClass.SessionAccesGroupsId != null && GlobalVariableClass.SessionAccesGroupsId != "")
            {
                _selectClause = _selectClause + " AND Emp.ACG_ID IN(" + GlobalVariableClass.SessionAccesGroupsId + ")";
            }
            // ORDER BY is appended after the optional access-group condition so that it stays the
            // last clause.
            _selectClause += " ORDER BY PL_PERIOD DESC";
            DbCommand _command = _database.GetSqlStringCommand(_selectClause);
            _database.AddInParameter(_command, "EMP_ID", DbType.String, _employee_ID.ToString());
            DataSet _DSEmpPlc = _database.ExecuteDataSet(_command);
            
            IEnvelope _IEnvEmpPlc = new Envelope();
            _IEnvEmpPlc.SetMaster(_DSEmpPlc);
            return _IEnvEmpPlc;
        }

        /// <summary>
        /// Sets JD_ID and both reporting IDs on the employee's latest-period placement only, chosen
        /// by the correlated MAX(PL_PERIOD); earlier periods keep their values. Null schema values
        /// are sent as empty strings, so a cleared field is stored as '' rather than NULL. Returns
        /// the affected row count, which is 0 when the employee has no placement.
        /// </summary>
        public int UpdateEmployeePlacement(IEnvelope _envelope)
        {
            EmployeePlacementSchema _employeePlacement = (EmployeePlacementSchema)_envelope.GetMaster();

            Database _database = DatabaseFactory.CreateDatabase();

            string _sqlClause = @" UPDATE SETUP_EMPLOYEEPLACEMENT  SET 
											JD_ID=" + _database.BuildParameterName("JD_ID") + @",
											JBT_ID_ADMIN=" + _database.BuildParameterName("JBT_ID_ADMIN") + @",
											JBT_ID_FUNC=" + _database.BuildParameterName("JBT_ID_FUNC") +
                                      @" WHERE EMP_ID =" + _database.BuildParameterName("EMP_ID") + @" AND 
											SETUP_EMPLOYEEPLACEMENT.PL_PERIOD=(SELECT MAX(PL_PERIOD)
									        FROM SETUP_EMPLOYEEPLACEMENT plac WHERE plac.EMP_ID = SETUP_EMPLOYEEPLACEMENT.EMP_ID)";

            DbCommand _command = _database.GetSqlStringCommand(_sqlClause.ToString());
            _database.AddInParameter(_command, "JD_ID", DbType.String, _employeePlacement.JobDescrptionID ?? string.Empty);
            _database.AddInParameter(_command, "JBT_ID_ADMIN", DbType.String, _employeePlacement.JobDescrptionAdministrative ?? string.Empty);
            _database.AddInParameter(_command, "JBT_ID_FUNC", DbType.String, _employeePlacement.JobDescrptionFunctional ?? string.Empty);
            _database.AddInParameter(_command, "EMP_ID", DbType.String, _employeePlacement.ID ?? string.Empty);

            return _database.ExecuteNonQuery(_command);
        }

        /// <summary>
        /// Changes the administrative and functional reporting IDs of the setup_emp_jd_detail row
        /// that matches both the employee and the reporting type. A result of 0 means no such row
        /// exists; InsertAssignJD is the method that creates one.
        /// </summary>
        public int UpdateAssignJD(IEnvelope _envelope)
        {
            AssignJdSchema _employeePlacement = (AssignJdSchema)_envelope.GetMaster();
            Database _database = DatabaseFactory.CreateDatabase();

            string _sqlClause = @" UPDATE setup_emp_jd_detail  SET 						
                            emp_adminID=" + _database.BuildParameterName("EMP_ADMINID") + @" ,
                            emp_funcID=" + _database.BuildParameterName("EMP_FUNCID") + @" 
											WHERE EMP_ID =" + _database.BuildParameterName("EMP_ID") + @" and RT_ID=" + _database.BuildParameterName("RT_ID");

            DbCommand _command = _database.GetSqlStringCommand(_sqlClause.ToString());
            _database.AddInParameter(_command, "EMP_ADMINID", DbType.String, _employeePlacement.AdministrativeReporting ?? string.Empty);
            _database.AddInParameter(_command, "EMP_FUNCID", DbType.String, _employeePlacement.FunctionalReporting ?? string.Empty);
            _database.AddInParameter(_command, "EMP_ID", DbType.String, _employeePlacement.EmployeeId ?? string.Empty);
            _database.AddInParameter(_command, "RT_ID", DbType.String, _employeePlacement.ReportingTypeId ?? string.Empty);

            return _database.ExecuteNonQuery(_command);
        }

        /// <summary>
        /// No existence check is made before inserting. The statement has no column list, so the
        /// five values must follow the table's column order: reporting type, employee,
        /// administrative ID, functional ID, tag.
        /// </summary>
        public int InsertAssignJD(IEnvelope _envelope)
        {
            AssignJdSchema _employeePlacement = (AssignJdSchema)_envelope.GetMaster();

            Database _database = DatabaseFactory.CreateDatabase();

            string _sqlClause = @" insert into setup_emp_jd_detail values( 
											" + _database.BuildParameterName("RT_ID") + @", 
                            " + _database.BuildParameterName("EMP_ID") + @", 
                            " + _database.BuildParameterName("EMP_ADMINID") + @",
                            " + _database.BuildParameterName("EMP_FUNCID") + @", 
                            " + _database.BuildParameterName("RT_TAG") + @")";

            DbCommand _command = _database.GetSqlStringCommand(_sqlClause.ToString());
            _database.AddInParameter(_command, "RT_ID", DbType.String, _employeePlacement.ReportingTypeId ?? string.Empty);
            _database.AddInParameter(_command, "EMP_ID", DbType.String, _employeePlacement.EmployeeId ?? string.Empty);
            _database.AddInParameter(_command, "EMP_ADMINID", DbType.String, _employeePlacement.AdministrativeReporting ?? string.Empty);
            _database.AddInParameter(_command, "EMP_FUNCID", DbType.String, _employeePlacement.FunctionalReporting ?? string.Empty);
            // ReportingTypeTag is boxed and passed through Convert.ToString, so whatever its type,
            // it is stored as text.
            _database.AddInParameter(_command, "RT_TAG", DbType.String, Convert.ToString((object)_employeePlacement.ReportingTypeTag));

            return _database.ExecuteNonQuery(_command);
        }

        /// <summary>
        /// Returns all qualification rows of one employee, with qualification title, institute name
        /// and employee name columns. EQL_SEQUENCENO identifies each row for
        /// UpdateEmpQualificationInfo. Inner joins mean a row whose qualification, institute or
        /// employee lookup is missing is not returned.
        /// </summary>
        public IEnvelope SelectEmployeeQualification(IEnvelope _envelope)
        {
            Database _database; string _selectClause;
            _database = DatabaseFactory.CreateDatabase();
            string _employee_ID = (string)_envelope.GetMaster();
            _selectClause = @"SELECT  EmpQual.EMP_ID,EmpQual.QLF_ID,Ins.IST_ID,EmpQual.EQL_SEQUENCENO, 
							EmpQual.EQL_MAJOR, EmpQual.EQL_MINOR, EmpQual.EQL_PASSOUT, EmpQual.EQL_RESULT,EmpQual.EQL_REMARKS, Qual.QLF_TITLE, 
							INS.IST_NAME, Emp.EMP_FIRSTNAME, Emp.EMP_CODE, Emp.EMP_FATHERNAME, Emp.EMP_LASTNAME
							FROM  SETUP_EMP_QUALIFICATION  EmpQual 
							INNER JOIN SETUP_QUALIFICATION  Qual ON EmpQual.QLF_ID = Qual.QLF_ID 
							INNER JOIN SETUP_INSTITUTE  Ins ON EmpQual.IST_ID = Ins.IST_ID 
							INNER JOIN SETUP_EMPLOYEE  Emp ON EmpQual.EMP_ID = Emp.EMP_ID
							where EmpQual.EMP_ID = " + _database.BuildParameterName("EMP_ID");
            if (GlobalVariableClass.SessionAccesGroupsId != null && GlobalVariableClass.SessionAccesGroupsId != "")
            {
                _selectClause = _selectClause + " AND Emp.ACG_ID IN(" + GlobalVariableClass.SessionAccesGroupsId + ")";
            }
            DbCommand _command = _database.GetSqlStringCommand(_selectClause);
            _database.AddInParameter(_command, "EMP_ID", DbType.String, _employee_ID.ToString());
            DataSet _DSEmpQual = _database.ExecuteDataSet(_command);
           
            IEnvelope _IEnvEmpQual = new Envelope();
            _IEnvEmpQual.SetMaster(_DSEmpQual);

            return _IEnvEmpQual;
        }

        /// <summary>
        /// Uses the same columns and joins as SelectEmployeeQualification, but the master string is
        /// the entire WHERE condition, so results can span many employees.
        /// </summary>
        public IEnvelope SelectEmployeeQualificationReport(IEnvelope _envelope)
        {
            Database _database; string _selectClause;
            _database = DatabaseFactory.CreateDatabase();
            string _whereClause = (string)_envelope.GetMaster();
            _selectClause = @"SELECT  EmpQual.EMP_ID,EmpQual.QLF_ID,Ins.IST_ID,EmpQual.EQL_SEQUENCENO, 
							EmpQual.EQL_MAJOR, EmpQual.EQL_MINOR, EmpQual.EQL_PASSOUT, EmpQual.EQL_RESULT,EmpQual.EQL_REMARKS, Qual.QLF_TITLE, 
							INS.IST_NAME, Emp.EMP_FIRSTNAME, Emp.EMP_CODE, Emp.EMP_FATHERNAME, Emp.EMP_LASTNAME
							FROM  SETUP_EMP_QUALIFICATION  EmpQual 
							INNER JOIN SETUP_QUALIFICATION  Qual ON EmpQual.QLF_ID = Qual.QLF_ID 
							INNER JOIN SETUP_INSTITUTE  Ins ON EmpQual.IST_ID = Ins.IST_ID 
							INNER JOIN SETUP_EMPLOYEE  Emp ON EmpQual.EMP_ID = Emp.EMP_ID
							where " + _whereClause.ToString();
            if (GlobalVariableClass.SessionAccesGroupsId != null && GlobalVariableClass.SessionAccesGroupsId != "")
            {
                _selectClause = _selectClause + " AND Emp.ACG_ID IN(" + GlobalVariableClass.SessionAccesGroupsId + ")";
            }
            DataSet _DSEmpQual = _database.ExecuteDataSet(CommandType.Text, _selectClause);
            IEnvelope _IEnvEmpQual = new Envelope();
            _IEnvEmpQual.SetMaster(_DSEmpQual);

            return _IEnvEmpQual;
        }
        /// <summary>
        /// Returns all RPT_VU_CLEARANCE rows for one employee code, matched on emp_code rather than
        /// EMP_ID. The master must be a non-null string, and no access-group filter is applied
        /// here.
        /// </summary>
        public IEnvelope SelectEmployeeClearanceReport(IEnvelope _envelope)
        {
            Database _database; string _selectClause;
            _database = DatabaseFactory.CreateDatabase();
            string _employee_code = (string)_envelope.GetMaster();
            _selectClause = @"SELECT  * from RPT_VU_CLEARANCE
            where emp_code = " + _database.BuildParameterName("EMP_CODE");
            DbCommand _command = _database.GetSqlStringCommand(_selectClause);
            _database.AddInParameter(_command, "EMP_CODE", DbType.String, _employee_code.ToString());
            DataSet _DSEmpQual = _database.ExecuteDataSet(_command);

            IEnvelope _IEnvEmpQual = new Envelope();
            _IEnvEmpQual.SetMaster(_DSEmpQual);

            return _IEnvEmpQual;
        }
    }

}
