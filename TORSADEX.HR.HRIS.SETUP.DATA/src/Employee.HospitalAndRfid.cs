/*
 * Copies employee records from the main HR database into the EMPLOYEE_INFO table of the database
 * configured as HOSPDB, and answers the existence checks made around that copy. The insert and
 * update methods read the employee, and for inserts its placement, out of an IEnvelope. Each
 * foreign-key ID is turned into its display title with one HRMSSynclog.GetHRMSSingletonValue
 * query, and the title is written as text rather than the ID. EMPLOYEE_INFO rows are matched only
 * by employee code, so UpdateHospitalEmpPlacement must first resolve that code from
 * SETUP_EMPLOYEE. Every caller-supplied or looked-up string spliced into SQL text has its quotes
 * doubled first.
 */
using System;
using System.Data;
using TORSADEX.HR.HRIS.CORE;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.SqlClient;
using System.Data.OracleClient;
using TORSADEX.HR.HRIS.SETUP.CORE;
using System.Collections.Generic;

namespace TORSADEX.HR.HRIS.SETUP.DATA
{
    public partial class Employee : IDBEmployee, ICRUDOperations
    { 

        /// <summary>
        /// Doubles each single quote so a value can sit inside a '...' SQL literal; for example
        /// O'Neil becomes O''Neil. Null stays null, and C# concatenates null as nothing, so "'" +
        /// null + "'" produces the empty literal ''.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        public int CreateHospitalEmployee(IEnvelope _envelope)
        {
            Database _DB2;
            _DB2 = DatabaseFactory.CreateDatabase("HOSPDB");
            EmployeeSchema objMaster = (EmployeeSchema)_envelope.GetMaster();
            // GetDetail must return a List<Object>, or this cast throws InvalidCastException; if
            // it returns null, the foreach below throws NullReferenceException.
            List<Object> objDetails = (List<Object>)_envelope.GetDetail();
            // Starts as a blank placement, so if no detail is an EmployeePlacementSchema the
            // placement lookups below still run with its default IDs instead of dereferencing
            // null.
            EmployeePlacementSchema objPlacement = new EmployeePlacementSchema();
            foreach (Object _obj in objDetails)
            {
                if (_obj is EmployeePlacementSchema)
                {
                    objPlacement = ((EmployeePlacementSchema)_obj);
                    // Only the first placement in the detail list is used; any later ones are
                    // ignored.
                    break;
                }
            }
          
            // Each lookup converts an ID into its title in the HR database, and EMPLOYEE_INFO
            // stores that title. A null ID ends up as '' in the WHERE clause, because
            // Convert.ToString yields empty or null and SqlText keeps that.
            string bloodgrp = HRMSSynclog.GetHRMSSingletonValue("select BLG_TITLE from SETUP_EMP_BLOODGROUP where BLG_ID='" + SqlText(Convert.ToString(objMaster.BloodGroup)) + "'");

            string strdepartment = HRMSSynclog.GetHRMSSingletonValue("Select DPT_TITLE FROM SETUP_DEPARTMENT WHERE DPT_ID = '" + SqlText(Convert.ToString(objPlacement.Department)) + "'");

            string strDesignation = HRMSSynclog.GetHRMSSingletonValue("Select DSG_TITLE FROM SETUP_DESIGNATION WHERE DSG_ID = '" + SqlText(Convert.ToString(objPlacement.Designation)) + "'");

            string strDivision = HRMSSynclog.GetHRMSSingletonValue("Select SEC_TITLE FROM SETUP_SECTION WHERE SEC_ID = '" + SqlText(Convert.ToString(objPlacement.SectionDivision)) + "'");

            string strShift = HRMSSynclog.GetHRMSSingletonValue("Select SHT_TITLE FROM SETUP_SHIFT WHERE SHT_ID = '" + SqlText(Convert.ToString(objPlacement.Shift)) + "'");

            // The employee-type title fills the last column, EI_SEMP_STATUS, and not
            // EI_SEMP_EMP_STATUS, which the insert always sets to 'Active'.
            string employeetype = HRMSSynclog.GetHRMSSingletonValue("Select EMT_TITLE FROM SETUP_EMPLOYEETYPE WHERE EMT_ID = '" + SqlText(Convert.ToString(objPlacement.EmployeeType)) + "'");

            string gender = HRMSSynclog.GetHRMSSingletonValue("Select GEN_TITLE FROM SYS_SETUP_GENDER WHERE GEN_ID = '" + SqlText(Convert.ToString(objMaster.GenderId)) + "'");

            string Maritalstatus = HRMSSynclog.GetHRMSSingletonValue("select MAT_TITLE from SYS_SETUP_MARITALSTATUS where MAT_ID = '" + SqlText(Convert.ToString(objMaster.MaritalStatusId)) + "'");

            string Religion = HRMSSynclog.GetHRMSSingletonValue("select REL_TITLE from dbo.SETUP_RELIGION Where REL_ID = '" + SqlText(Convert.ToString(objMaster.ReligionId)) + "'");

            string Bank = HRMSSynclog.GetHRMSSingletonValue("Select BNK_DESCRIPTION FROM dbo.SETUP_BANK Where BNK_ID ='" + SqlText(Convert.ToString(objMaster.BankId)) + "'");

            string country = HRMSSynclog.GetHRMSSingletonValue("select CON_TITLE from SETUP_COUNTRY where CON_ID='" + SqlText(Convert.ToString(objMaster.CountryId)) + "'");

            #region Query

            // The column list and the VALUES list are positional: there are 38 names and 38
            // appended values, matched by order alone. Adding, removing or moving a column means
            // editing both lists at the same position, or the values shift into the wrong columns.
            string _strEmp = string.Empty;

            _strEmp = _strEmp + "INSERT INTO EMPLOYEE_INFO (";
            _strEmp += @"EI_SEMP_CODE
            ,EI_SEMP_FIRST_NAME
            ,EI_SEMP_LAST_NAME
            ,EI_SEMP_FATHER_NAME
            ,EI_DEMP_BIRTH_DATE
            ,EI_DEMP_JOINING_DATE
            ,EI_SEMP_GENDER
            ,EI_SEMP_MARITAL_STATUS
            ,EI_SEMP_RELIGION
            ,EI_SEMP_HOME_ADDRESS
            ,EI_SEMP_CELL_NO
            ,EI_SEMP_CNIC_NO
            ,EI_SEMP_EOBI_NO
            ,EI_SEMP_NTN_NO
            ,EI_SEMP_COUNTRY
            ,EI_SEMP_RESIDENT_PHONE           
            ,EI_SEMP_BANK_ACCOUNT
            ,EI_SEMP_BLOOD_GROUP               
            ,EI_SEMP_BANK
            ,EI_SEMP_SESI_NO
            ,EI_USER_RFID
            ,EI_SEMP_DEPARTMENT
            ,EI_SEMP_DESIGNATION
            ,EI_SEMP_DIVISION
            ,EI_SEMP_SHIFT 
            ,EI_SEMP_EMP_STATUS            
            ,EI_SEMP_DUTYH
            ,EI_SEMP_TRDATE
            ,EI_DEMP_CONFIRM_DATE
            ,EI_SEMP_OVERTIME
            ,EI_SEMP_ATTENDANCE
            ,EI_SEMP_PROVINCE
            ,EI_SEMP_MID_NAME
            ,EI_SEMP_GL
            ,EI_DEMP_CONTARACT_START_DATE
            ,EI_SEMP_NAME_TITLE
            ,EI_SEMP_PIC
            ,EI_SEMP_STATUS
          ) VALUES (";
          
            // A null or empty master string is written as NULL. Otherwise its quotes are doubled
            // inline, the same rule SqlText applies.
            _strEmp += String.IsNullOrEmpty(objMaster.Code) ? "NULL," : "'" + objMaster.Code.Replace("'", "''") + "',";
            _strEmp += String.IsNullOrEmpty(objMaster.FirstName) ? "NULL," : "'" + objMaster.FirstName.Replace("'", "''") + "',";
            _strEmp += String.IsNullOrEmpty(objMaster.LastName) ? "NULL," : "'" + objMaster.LastName.Replace("'", "''") + "',";
            _strEmp += String.IsNullOrEmpty(objMaster.FatherName) ? "NULL," : "'" + objMaster.FatherName.Replace("'", "''") + "',";
            // A DateTime left at its default value (DateTime.MinValue) is written as NULL. Any
            // other date is rendered as SQL text by GlobalVariableClass.SetDateFormat, which is
            // given the HOSPDB database.
            _strEmp += (objMaster.DateOfBirth.ToString("MM/dd/yyyy") == "01/01/0001" ? "NULL," : GlobalVariableClass.SetDateFormat(objMaster.DateOfBirth, _DB2) + ",");
            _strEmp += objMaster.JoiningDate.ToString("MM/dd/yyyy") == "01/01/0001" ? "NULL," : GlobalVariableClass.SetDateFormat(objMaster.JoiningDate, _DB2) + ",";
            // Looked-up titles follow the same empty-to-NULL rule, so an ID whose title comes back
            // empty is stored as NULL rather than ''.
            _strEmp += String.IsNullOrEmpty(gender) ? "NULL," : "'" + gender.Replace("'", "''") + "',";
            _strEmp += String.IsNullOrEmpty(Maritalstatus) ? "NULL," : "'" + Maritalstatus.Replace("'", "''") + "',";
            _strEmp += String.IsNullOrEmpty(Religion) ? "NULL," : "'" + Religion.Replace("'", "''") + "',";
            _strEmp += String.IsNullOrEmpty(objMaster.PermanentAddress) ? "NULL," : "'" + objMaster.PermanentAddress.Replace("'", "''") + "',";
            _strEmp += String.IsNullOrEmpty(objMaster.CellNumber) ? "NULL," : "'" + objMaster.CellNumber.Replace("'", "''") + "',";
            _strEmp += String.IsNullOrEmpty(objMaster.NIC) ? "NULL," : "'" + objMaster.NIC.Replace("'", "''") + "',";
            _strEmp += String.IsNullOrEmpty(objMaster.EOBINumber) ? "NULL," : "'" + objMaster.EOBINumber.Replace("'", "''") + "',";
            _strEmp += String.IsNullOrEmpty(objMaster.NTN) ? "NULL," : "'" + objMaster.NTN.Replace("'", "''") + "',";
            _strEmp += String.IsNullOrEmpty(country) ? "NULL," : "'" + country.Replace("'", "''") + "',";            
            _strEmp += String.IsNullOrEmpty(objMaster.PhoneNumber) ? "NULL," : "'" + objMaster.PhoneNumber.Replace("'", "''") + "',";
            _strEmp += String.IsNullOrEmpty(objMaster.BankAccountNo) ? "NULL," : "'" + objMaster.BankAccountNo.Replace("'", "''") + "',";
            _strEmp += String.IsNullOrEmpty(bloodgrp) ? "NULL," : "'" + bloodgrp.Replace("'", "''") + "',";
            _strEmp += String.IsNullOrEmpty(Bank) ? "NULL," : "'" + Bank.Replace("'", "''") + "',";
            _strEmp += String.IsNullOrEmpty(objMaster.SSN) ? "NULL," : "'" + objMaster.SSN.Replace("'", "''") + "',";
            _strEmp += String.IsNullOrEmpty(objMaster.RFID) ? "NULL," : "'" + objMaster.RFID.Replace("'", "''") + "',";
            _strEmp += String.IsNullOrEmpty(strdepartment) ? "NULL," : "'" + strdepartment.Replace("'", "''") + "',";
            _strEmp += String.IsNullOrEmpty(strDesignation) ? "NULL," : "'" + strDesignation.Replace("'", "''") + "',";
            _strEmp += String.IsNullOrEmpty(strDivision) ? "NULL," : "'" + strDivision.Replace("'", "''") + "',";
            _strEmp += String.IsNullOrEmpty(strShift) ? "NULL," : "'" + strShift.Replace("'", "''") + "',";
            // These are fixed values that do not come from the envelope. EI_SEMP_EMP_STATUS gets
            // 'Active' and EI_SEMP_DUTYH gets 0. The nine columns from EI_SEMP_TRDATE through
            // EI_SEMP_NAME_TITLE get '', and EI_SEMP_PIC gets NULL.
            _strEmp += "'Active',";
            _strEmp += "0,";
            _strEmp += "'',";
            _strEmp += "'',";
            _strEmp += "'',";
            _strEmp += "'',";
            _strEmp += "'',";
            _strEmp += "'',";
            _strEmp += "'',";
            _strEmp += "'',";
            _strEmp += "'',";
            _strEmp += "NULL,";
            // This value closes both the VALUES list and the statement, so it carries ')' instead
            // of ','. Any value appended after it must take over the parenthesis.
            _strEmp += String.IsNullOrEmpty(employeetype) ? "NULL)" : "'" + employeetype.Replace("'", "''") + "')";

            #endregion

            // Returns the row count reported by ExecuteNonQuery. Database errors surface as
            // exceptions instead of a count.
            return _DB2.ExecuteNonQuery(CommandType.Text, _strEmp);
        }

        /// <summary>
        /// Overwrites the personal fields of the EMPLOYEE_INFO row whose code equals the master's
        /// Code. The placement columns are left alone; UpdateHospitalEmpPlacement updates them
        /// separately.
        /// </summary>
        public int UpdateHospitalEmployee(IEnvelope _envelope)
        {
            Database _DB2;
            _DB2 = DatabaseFactory.CreateDatabase("HOSPDB");
            EmployeeSchema objMaster = (EmployeeSchema)_envelope.GetMaster();

            // The code is the only match key. If no hospital row has it, the UPDATE affects
            // nothing and the method returns 0.
            string Emp_Code = objMaster.Code;

            // These are the same ID-to-title lookups as the insert, and the variables hold the
            // returned titles.
            string Bloodgroup_PK = HRMSSynclog.GetHRMSSingletonValue("select BLG_TITLE from SETUP_EMP_BLOODGROUP where BLG_ID='" + SqlText(Convert.ToString(objMaster.BloodGroup)) + "'");

            string Gender_PK = HRMSSynclog.GetHRMSSingletonValue("Select GEN_TITLE FROM SYS_SETUP_GENDER WHERE GEN_ID = '" + SqlText(Convert.ToString(objMaster.GenderId)) + "'");

            string Marital_PK = HRMSSynclog.GetHRMSSingletonValue("select MAT_TITLE from SYS_SETUP_MARITALSTATUS where MAT_ID = '" + SqlText(Convert.ToString(objMaster.MaritalStatusId)) + "'");

            string Religion_PK = HRMSSynclog.GetHRMSSingletonValue("select REL_TITLE from dbo.SETUP_RELIGION Where REL_ID = '" + SqlText(Convert.ToString(objMaster.ReligionId)) + "'");

            string Bank_PK = HRMSSynclog.GetHRMSSingletonValue("Select BNK_DESCRIPTION FROM dbo.SETUP_BANK Where BNK_ID ='" + SqlText(Convert.ToString(objMaster.BankId)) + "'");
            string country_pk = HRMSSynclog.GetHRMSSingletonValue("select CON_TITLE from SETUP_COUNTRY where CON_ID='" + SqlText(Convert.ToString(objMaster.CountryId)) + "'");

            string Update = "";
            Update = "Update EMPLOYEE_INFO Set ";
            // Unlike the insert, which sets these columns only once, every update resets them:
            // duty hours to 0, the text columns to '' and the picture to NULL. Any value they held
            // in the hospital row is replaced.
            Update += " EI_SEMP_DUTYH = 0,";
            Update += " EI_SEMP_TRDATE = '',";
            Update += " EI_DEMP_CONFIRM_DATE = '',";
            Update += " EI_SEMP_OVERTIME = '',";
            Update += " EI_SEMP_ATTENDANCE = '',";
            Update += " EI_SEMP_PROVINCE = '',";
            Update += " EI_SEMP_MID_NAME = '',";
            Update += " EI_SEMP_GL = '',";
            Update += " EI_SEMP_NAME_TITLE = '',";
            Update += " EI_SEMP_PIC = NULL,";
            Update += " EI_DEMP_CONTARACT_START_DATE = '',";
            // Here a null or empty value becomes '' rather than NULL, because SqlText(null)
            // concatenates as nothing. The insert writes NULL for the same input.
            Update += " EI_SEMP_FIRST_NAME = '" + SqlText(objMaster.FirstName) + "',";
            Update += " EI_SEMP_LAST_NAME = '" + SqlText(objMaster.LastName) + "',";
            Update += " EI_SEMP_FATHER_NAME = '" + SqlText(objMaster.FatherName) + "',";
            // Dates are not tested for the default value here. An unset DateTime still goes
            // through SetDateFormat instead of becoming NULL as it does on insert.
            Update += " EI_DEMP_BIRTH_DATE  = " + GlobalVariableClass.SetDateFormat(objMaster.DateOfBirth, _DB2) + ",";
            Update += " EI_DEMP_JOINING_DATE = " + GlobalVariableClass.SetDateFormat(objMaster.JoiningDate, _DB2) + ",";
            Update += " EI_SEMP_GENDER = '" + SqlText(Gender_PK) + "',";
            Update += " EI_SEMP_MARITAL_STATUS = '" + SqlText(Marital_PK) + "',";
            Update += " EI_SEMP_RELIGION = '" + SqlText(Religion_PK) + "',";
            Update += " EI_SEMP_HOME_ADDRESS = '" + SqlText(objMaster.PermanentAddress) + "',";
            Update += " EI_SEMP_CELL_NO = '" + SqlText(objMaster.CellNumber) + "',";
            Update += " EI_SEMP_CNIC_NO = '" + SqlText(objMaster.NIC) + "',";
            Update += " EI_SEMP_EOBI_NO = '" + SqlText(objMaster.EOBINumber) + "',";
            Update += " EI_SEMP_NTN_NO = '" + SqlText(objMaster.NTN) + "',";
            Update += " EI_SEMP_COUNTRY = '" + SqlText(country_pk) + "',";
            Update += " EI_SEMP_RESIDENT_PHONE = '" + SqlText(objMaster.PhoneNumber) + "',";
            Update += "  EI_SEMP_BANK_ACCOUNT = '" + SqlText(objMaster.BankAccountNo) + "',";
            Update += " EI_SEMP_BLOOD_GROUP = '" + SqlText(Bloodgroup_PK) + "',";
            Update += " EI_SEMP_BANK = '" + SqlText(Bank_PK) + "',";
            Update += " EI_SEMP_SESI_NO = '" + SqlText(objMaster.SSN) + "',";
            // This is the last SET item, so it has no trailing comma. The WHERE text that follows
            // begins without a space, so only the closing quote of this literal separates the
            // value from the keyword.
            Update += " EI_USER_RFID =  '" + SqlText(objMaster.RFID) + "'";
            Update += "Where EI_SEMP_CODE= '" + SqlText(Emp_Code) + "' ";

            return _DB2.ExecuteNonQuery(CommandType.Text, Update.ToString());
        }

        /// <summary>
        /// Updates only the placement-derived columns of the hospital row. The envelope master here
        /// is an EmployeePlacementSchema, not an EmployeeSchema.
        /// </summary>
        public int UpdateHospitalEmpPlacement(IEnvelope _envelope)
        {
            Database _DB2;
            _DB2 = DatabaseFactory.CreateDatabase("HOSPDB");
            EmployeePlacementSchema objDetail = (EmployeePlacementSchema)_envelope.GetMaster();
            string emp_code;

            // The placement carries the employee's ID, but EMPLOYEE_INFO is keyed by code, so the
            // code must be fetched from SETUP_EMPLOYEE before the UPDATE can target a row.
            emp_code=HRMSSynclog.GetHRMSSingletonValue ("Select EMP_CODE FROM SETUP_EMPLOYEE WHERE EMP_ID = '" + SqlText(Convert.ToString(objDetail.ID)) + "'");

            string Update = "";

            Update = "Update EMPLOYEE_INFO Set ";
            string Department_PK = HRMSSynclog.GetHRMSSingletonValue("Select DPT_TITLE FROM SETUP_DEPARTMENT WHERE DPT_ID = '" + SqlText(Convert.ToString(objDetail.Department)) + "'");

            string Designation_PK = HRMSSynclog.GetHRMSSingletonValue("Select DSG_TITLE FROM SETUP_DESIGNATION WHERE DSG_ID = '" + SqlText(Convert.ToString(objDetail.Designation)) + "'");

            string Division_PK = HRMSSynclog.GetHRMSSingletonValue("Select SEC_TITLE FROM SETUP_SECTION WHERE SEC_ID = '" + SqlText(Convert.ToString(objDetail.Section)) + "'");

            string Shift_PK = HRMSSynclog.GetHRMSSingletonValue("Select SHT_TITLE FROM SETUP_SHIFT WHERE SHT_ID = '" + SqlText(Convert.ToString(objDetail.Shift)) + "'");

            string Employeetype_PK = HRMSSynclog.GetHRMSSingletonValue("Select EMT_TITLE FROM SETUP_EMPLOYEETYPE WHERE EMT_ID = '" + SqlText(Convert.ToString(objDetail.EmployeeType)) + "'");

            // These titles are escaped with Replace directly rather than SqlText. If any lookup
            // returns null, this throws NullReferenceException before any SQL runs.
            Update += " EI_SEMP_DEPARTMENT = '" + Department_PK.Replace("'", "''") + "',";
            Update += " EI_SEMP_DESIGNATION = '" + Designation_PK.Replace("'", "''") + "',";
            Update += " EI_SEMP_DIVISION = '" + Division_PK.Replace("'", "''") + "',";
            Update += " EI_SEMP_SHIFT  = '" + Shift_PK.Replace("'", "''") + "',";
            // The employee-type title goes to EI_SEMP_STATUS, the same column the insert fills
            // with it.
            Update += " EI_SEMP_STATUS = '" + Employeetype_PK.Replace("'", "''") + "'";
            Update += "Where EI_SEMP_CODE= '" + SqlText(emp_code) + "' ";

            return _DB2.ExecuteNonQuery(CommandType.Text, Update.ToString());
        }


        /// <summary>
        /// Returns true when an employee other than emp_code in SETUP_EMPLOYEE already has this
        /// RFID number. Because the emp_code != condition leaves out the employee's own row,
        /// re-saving an employee with its own RFID is not a clash. This check uses the default
        /// database, not HOSPDB.
        /// </summary>
        public bool IsRFIDExist(string emp_code, string emp_rfid)
        {
            string Query = @"
                            select Count(EMP_RFID_No) from Setup_employee where emp_code!='" + SqlText(emp_code) + "' and EMP_RFID_No='" + SqlText(emp_rfid) + "'";

            Database _db = DatabaseFactory.CreateDatabase();
            Object _cnt = _db.ExecuteScalar(CommandType.Text, Query);
            // COUNT always returns one row, so _cnt is a number. For example, two other employees
            // holding the same RFID give 2, and the method returns true.
            if (Convert.ToInt32(_cnt) > 0)
            {
                return true;
            }

            return false;
        }


        /// <summary>
        /// Returns true when EMPLOYEE_INFO in HOSPDB already holds a row with this code. That is
        /// the row UpdateHospitalEmployee matches on.
        /// </summary>
        public bool IsEmployeeExist(string emp_code)
        {
            string Query = "select Count(*) from Employee_Info where EI_SEMP_CODE='" + SqlText(emp_code) + "'";
            Database _db2 = DatabaseFactory.CreateDatabase("HOSPDB");
            Object _cnt = _db2.ExecuteScalar(CommandType.Text, Query);
            if (Convert.ToInt32(_cnt) > 0)
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// Applies the same count test to the hospital table, keyed by RFID. Unlike IsRFIDExist, no
        /// employee is excluded, so the employee's own row counts as a match.
        /// </summary>
        public bool IsEmployeeExistinHospRFID(string _rfid)
        {
            string Query = "select Count(*) from Employee_Info where EI_USER_RFID='" + SqlText(_rfid) + "'";
            Database _db2 = DatabaseFactory.CreateDatabase("HOSPDB");
            Object _cnt = _db2.ExecuteScalar(CommandType.Text, Query);
            if (Convert.ToInt32(_cnt) > 0)
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// Returns the raw DataSet of this employee's placement rows for the latest period. The
        /// subquery finds MAX(Pl_period) for this pl_employee, and the outer query keeps only rows
        /// with that period. Several rows come back if more than one shares it, and none if the
        /// employee has no placement.
        /// </summary>
        public IEnvelope GetPlacementForEmpInfo(string empCode)
        {
            string _strQuery = "select * from setup_employeeplacement where pl_employee ='" + SqlText(empCode) + @"' and Pl_period=(select Max(Pl_period) from 
                setup_employeeplacement where pl_employee = '" + SqlText(empCode) + "')";

            Database _db = DatabaseFactory.CreateDatabase();
            DataSet dsResult = _db.ExecuteDataSet(CommandType.Text, _strQuery);
            IEnvelope _enveloperesult = new Envelope();
            _enveloperesult.SetMaster(dsResult);

            return _enveloperesult;
        }
    }
}
