/*
 * Builds raw SQL text for SETUP_EMPLOYEE and its lookup tables and runs it through an Enterprise
 * Library Database that each method gets fresh from DatabaseFactory.CreateDatabase(). Input comes
 * inside an IEnvelope. Write methods cast the master to EmployeeSchema, and lookups cast it to a
 * string id. Query results go back as a DataSet in the master of a new Envelope. Values are
 * embedded as quoted literals: string fields pass through EscapeSqlLiteral or have their single
 * quotes doubled. Most reads add an ACG_ID filter when GlobalVariableClass.SessionAccesGroupsId is
 * non-empty, and some switch SQL dialect when the provider factory name contains "OracleClient".
 */
#region Using

using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.CORE;
using System.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Data;

#endregion

namespace TORSADEX.HR.HRIS.SETUP.DATA
{
    /// <summary>  
    /// Represents SetupEmployee Data
    /// </summary>  
    public partial class Employee : IDBEmployee, ICRUDOperations
    {
        #region ICRUDOperations Member

        /// <summary>
        /// Builds one UPDATE that sets almost every employee column from the envelope's
        /// EmployeeSchema, keyed on EMP_ID, and returns the affected row count from
        /// ExecuteNonQuery. Every SET fragment ends in a comma, and the end of the method deals
        /// with the last one.
        /// </summary>
        public int UpdateEmployee(IEnvelope _envelope)
        {
            EmployeeSchema _data = (EmployeeSchema)_envelope.GetMaster();
            StringBuilder _sb = new StringBuilder();
            // The Database is created before the SQL is built because
            // GlobalVariableClass.SetDateFormat takes it to render each date literal for the
            // active provider.
            Database _sqlCommd = DatabaseFactory.CreateDatabase();
            _sb.Append("UPDATE SETUP_EMPLOYEE SET ");
            // ID, NIC, NTN, SSN, Code and BankAccountNo are escaped by calling Replace on the
            // value itself, so a null in any of them throws NullReferenceException before anything
            // runs.
            _sb.Append(" EMP_ID = '" + _data.ID.Replace("'", "''") + "',");
            _sb.Append(" EMP_FIRSTNAME = '" + EscapeSqlLiteral(_data.FirstName) + "',");
            _sb.Append(" EMP_LASTNAME = '" + EscapeSqlLiteral(_data.LastName) + "',");
            _sb.Append(" EMP_FATHERNAME = '" + EscapeSqlLiteral(_data.FatherName) + "',");
            _sb.Append(" GEN_ID ='" + EscapeSqlLiteral(_data.GenderId) + "',");
            _sb.Append(" MAT_ID = '" + EscapeSqlLiteral(_data.MaritalStatusId) + "',");
            _sb.Append(" EMP_SPOUSENAME = '" + EscapeSqlLiteral(_data.EmpSpouse) + "',");
            _sb.Append(" ETHNICITY_CODE = '" + EscapeSqlLiteral(_data.ETHNICITY_CODE) + "',");
            _sb.Append(" First_Language = '" + EscapeSqlLiteral(_data.First_Language) + "',");
            _sb.Append(" Second_Language = '" + EscapeSqlLiteral(_data.Second_Language) + "',");
            _sb.Append(" Third_Language = '" + EscapeSqlLiteral(_data.Third_Language) + "',");
            _sb.Append(" EMP_BIRTHPLACE = '" + EscapeSqlLiteral(_data.BirthPlace) + "',");
            _sb.Append(" REL_ID = '" + EscapeSqlLiteral(_data.ReligionId) + "',");
            _sb.Append(" EMP_PEMADDRESS = '" + EscapeSqlLiteral(_data.PermanentAddress) + "',");
            if (_data.PresentAddress != null || _data.PresentAddress != "")
            {
                _sb.Append(" EMP_PRTADDRESS = '" + EscapeSqlLiteral(_data.PresentAddress) + "',");
            }
            else
            {
                _sb.Append(" EMP_PRTADDRESS = '" + EscapeSqlLiteral(_data.PresentAddress) + "',");
            }
            _sb.Append(" EMP_PHONE = '" + EscapeSqlLiteral(_data.PhoneNumber) + "',");
            _sb.Append(" EMP_CELL = '" + EscapeSqlLiteral(_data.CellNumber) + "',");
            _sb.Append(" EMP_EMAIL = '" + EscapeSqlLiteral(_data.Email) + "',");
            _sb.Append(" EMP_NIC = '" + _data.NIC.Replace("'", "''") + "',");
            // default(DateTime) formats as "01/01/0001", so an unset date leaves its column out of
            // the SET list and the stored value stays as it was. The same test guards each
            // optional date below.
            if (_data.DateOfBirth.ToString("MM/dd/yyyy") != "01/01/0001")
            {
                _sb.Append(" EMP_DOB = " + GlobalVariableClass.SetDateFormat(_data.DateOfBirth, _sqlCommd) + ",");
            }
            if (_data.NICIssueDate.ToString("MM/dd/yyyy") != "01/01/0001")
            {
                _sb.Append(" EMP_NICISSUEDATE = " + GlobalVariableClass.SetDateFormat(_data.NICIssueDate, _sqlCommd) + ",");
            }
            if (_data.NICExpiryDate.ToString("MM/dd/yyyy") != "01/01/0001")
            {
                _sb.Append(" EMP_NICEXPIRYDATE = " + GlobalVariableClass.SetDateFormat(_data.NICExpiryDate, _sqlCommd) + ",");
            }
            if (_data.JoiningDate.ToString("MM/dd/yyyy") != "01/01/0001")
            {
                _sb.Append(" EMP_JOINDATE = " + GlobalVariableClass.SetDateFormat(_data.JoiningDate, _sqlCommd) + ",");
            }
            if (_data.EOBIJoinDate.ToString("MM/dd/yyyy") != "01/01/0001")
            {
                _sb.Append(" EMP_EOBIJOINDATE = " + GlobalVariableClass.SetDateFormat(_data.EOBIJoinDate, _sqlCommd) + ",");
            }
            if (_data.SESSIJoinDate.ToString("MM/dd/yyyy") != "01/01/0001")
            {
                _sb.Append(" EMP_SESSI_JOINDATE = " + GlobalVariableClass.SetDateFormat(_data.SESSIJoinDate, _sqlCommd) + ",");
            }
            _sb.Append(" EMP_EOBI = '" + EscapeSqlLiteral(_data.EOBINumber) + "',");
            _sb.Append(" EMP_NTN = '" + _data.NTN.Replace("'", "''") + "',");
            _sb.Append(" EMP_SSN = '" + _data.SSN.Replace("'", "''") + "',");
            _sb.Append(" EMP_MEDICALNUMBER = '" + EscapeSqlLiteral(_data.HealthCardNumber) + "',");
            // The boolean IsPresentAddress is stored as the number 1 or 0.
            if (_data.IsPresentAddress == true)
                _sb.Append(" EMP_MAILINGADDRESS = 1 ,");
            else _sb.Append(" EMP_MAILINGADDRESS = 0 ,");
            // A null or empty User_ID is written as SQL NULL, not as an empty string.
            if (!string.IsNullOrEmpty(_data.User_ID))
                _sb.Append(" USER_ID = '" + EscapeSqlLiteral(_data.User_ID) + "',");
            else _sb.Append("USER_ID =Null,");
            _sb.Append(" CTY_ID = '" + EscapeSqlLiteral(_data.CityId) + "',");
            _sb.Append(" CON_ID = '" + EscapeSqlLiteral(_data.CountryId) + "',");
            _sb.Append(" BLG_ID = '" + EscapeSqlLiteral(_data.BloodGroup) + "',");
            _sb.Append(" EMP_CODE = '" + _data.Code.Replace("'", "''") + "',");
            _sb.Append(" ACG_ID = '" + EscapeSqlLiteral(_data.AccessGroupId) + "',");
            _sb.Append(" LVG_ID = '" + EscapeSqlLiteral(_data.LeaveGroupId) + "',");
            // Numeric and tag values are appended unquoted, using their default string form.
            _sb.Append(" EMP_INSURANCE = " + _data.Insurance + ",");
            _sb.Append(" EMP_EOBI_MEMBER = " + _data.EOBIMember + ",");
            _sb.Append(" EMP_SESSI_MEMBER = " + _data.SESSIMember + ",");
            _sb.Append(" EMP_SESSI_NO = '" + EscapeSqlLiteral(_data.SESSINumber) + "',");
            _sb.Append(" EMP_WWID = '" + EscapeSqlLiteral(_data.WWID) + "',");
            _sb.Append(" EMP_PHONE2 = '" + EscapeSqlLiteral(_data.PhoneNumber2) + "',");
            _sb.Append(" EMP_NATIONALITY = '" + EscapeSqlLiteral(_data.Nationality) + "',");
            _sb.Append(" EMP_HEALTHINSURANCE = '" + _data.HealthInsurance + "',");
            _sb.Append(" EMP_LIFEINSURANCE = '" + _data.LifeInsurance + "',");
            _sb.Append(" EMP_PF_PROFIT = '" + _data.PfProfit + "',");
            _sb.Append(" EMP_PERSONALEMAIL = '" + EscapeSqlLiteral(_data.PersonalEmail) + "',");
            _sb.Append(" EMP_GRATUITY = '" + _data.Gratuity + "',");
            _sb.Append(" EMP_GRANT_GRATUITY = '" + _data.Gratuity + "',");
            // Unlike most dates here, an unset GratuityDate clears the column to NULL instead of
            // leaving it unchanged.
            if (_data.GratuityDate.ToString("MM/dd/yyyy") != "01/01/0001")
            {
                _sb.Append(" EMP_GRATUITYDATE = " + GlobalVariableClass.SetDateFormat(_data.GratuityDate, _sqlCommd) + ",");
            }
            else
            {
                _sb.Append(" EMP_GRATUITYDATE = NULL ,");
            }
            if (_data.PFMember == 1)
            {
                _sb.Append(" EMP_PF_MEMEBER = '" + _data.PFMember + "',");
            }
            else
            {
                _sb.Append(" EMP_PF_MEMEBER = '" + _data.PFMember + "',");
            }
            if (_data.PFJoinDate.ToString("MM/dd/yyyy") != "01/01/0001")
            {
                _sb.Append(" EMP_PF_JOINDATE = " + GlobalVariableClass.SetDateFormat(_data.PFJoinDate, _sqlCommd) + ",");
            }
            _sb.Append(" EMP_OUTSOURCE_TAG = " + _data.OutSourceTag + ",");
            _sb.Append(" EMP_CONTRACTUAL_TAG = " + _data.ContractualTag + ",");
            _sb.Append(" EMP_PROBATION_PERIOD = " + _data.ProbationDays + ",");
            if (_data.ConfirmationDate.ToString("MM/dd/yyyy") != "01/01/0001")
            {
                _sb.Append(" EMP_JOINDATENEW = " + GlobalVariableClass.SetDateFormat(_data.ConfirmationDate, _sqlCommd) + ",");
            }
            // Contract start and end dates are also cleared to NULL when unset.
            if (_data.ContractualStartDate.ToString("MM/dd/yyyy") != "01/01/0001")
            {
                _sb.Append(" EMP_CONTRACT_START_DATE = " + GlobalVariableClass.SetDateFormat(_data.ContractualStartDate, _sqlCommd) + ",");
            }
            else
            {
                _sb.Append("EMP_CONTRACT_START_DATE=Null,");
            }
            if (_data.ContractualEndDate.ToString("MM/dd/yyyy") != "01/01/0001")
            {
                _sb.Append(" EMP_CONTRACT_END_DATE = " + GlobalVariableClass.SetDateFormat(_data.ContractualEndDate, _sqlCommd) + ",");
            }
            else
            {
                _sb.Append("EMP_CONTRACT_END_DATE=Null,");
            }
            _sb.Append(" EMP_MULTI_BANK = " + _data.MultiBankTag + ",");
            _sb.Append(" BNK_ID = '" + EscapeSqlLiteral(_data.BankId) + "',");
            if (_data.AppointmentDate.ToString("MM/dd/yyyy") != "01/01/0001")
            {
                _sb.Append(" EMP_APPOINTMENTDATE = " + GlobalVariableClass.SetDateFormat(_data.AppointmentDate, _sqlCommd) + ",");
            }
            _sb.Append(" EMP_DOMICILE = '" + EscapeSqlLiteral(_data.Domicile) + "',");
            _sb.Append(" EMP_RFID_NO = '" + EscapeSqlLiteral(_data.RFID) + "',");
            _sb.Append(" EMP_BANK_ACCOUNT = '" + _data.BankAccountNo.Replace("'", "''") + "',");
            // Reads the ShowPrefixSetup app setting. ConfigurationManager returns null for a
            // missing key, so calling ToString on it throws. When the value is "1", EMP_PREFIX
            // ends the SET list and has no trailing comma.
            if (ConfigurationManager.AppSettings["ShowPrefixSetup"].ToString() == "1")
            {
                _sb.Append(" EMP_PREFIX = '" + _data.EMP_PFXNAME.Replace("'", "''") + "'");
            }
            else
            {
                // Without the prefix, the comma after the bank-account clause is removed so the
                // list ends cleanly. For example, " EMP_BANK_ACCOUNT = '12'," becomes "
                // EMP_BANK_ACCOUNT = '12'" before the WHERE is added.
                _sb = _sb.Remove(_sb.Length - 1, 1);
            }
            _sb.Append(" WHERE EMP_ID ='" + EscapeSqlLiteral(_data.ID) + "'");
            return _sqlCommd.ExecuteNonQuery(CommandType.Text, _sb.ToString());
        }
        /// <summary>
        /// Updates only the present-address and contact columns for one EMP_ID. The last SET
        /// fragment has no comma, so no trimming is needed. Returns the affected row count.
        /// </summary>
        public int UpdateEmployeePrimaryContact(IEnvelope _envelope)
        {
            EmployeeSchema _data = (EmployeeSchema)_envelope.GetMaster();
            StringBuilder _sb = new StringBuilder();
            Database _sqlCommd = DatabaseFactory.CreateDatabase();
            _sb.Append("UPDATE SETUP_EMPLOYEE SET ");
            _sb.Append(" EMP_PRTADDRESS = '" + EscapeSqlLiteral(_data.PresentAddress) + "',");
            _sb.Append(" CTY_ID_PRESENT = '" + EscapeSqlLiteral(_data.CityIdPresent) + "',");
            _sb.Append(" CON_ID_PRESENT = '" + EscapeSqlLiteral(_data.CountryIdPresent) + "',");
            _sb.Append(" EMP_PHONE = '" + EscapeSqlLiteral(_data.PhoneNumber) + "',");
            _sb.Append(" EMP_PHONE2 = '" + EscapeSqlLiteral(_data.PhoneNumber2) + "',");
            _sb.Append(" EMP_CELL = '" + EscapeSqlLiteral(_data.CellNumber) + "',");
            _sb.Append(" EMP_EMAIL = '" + EscapeSqlLiteral(_data.Email) + "',");
            _sb.Append(" EMP_FAX = '" + EscapeSqlLiteral(_data.FaxNumber) + "'");
            _sb.Append(" WHERE EMP_ID ='" + EscapeSqlLiteral(_data.ID) + "'");
            return _sqlCommd.ExecuteNonQuery(CommandType.Text, _sb.ToString());
        }
        /// <summary>
        /// Deletes the row whose EMP_ID equals the schema's ID and returns the affected count,
        /// which is 0 when nothing matches.
        /// </summary>
        public int Delete(IEnvelope _envelope)
        {

            EmployeeSchema _data = (EmployeeSchema)_envelope.GetMaster();
            Database _sqlCommd = DatabaseFactory.CreateDatabase();
            int result = _sqlCommd.ExecuteNonQuery(CommandType.Text,
                    "DELETE FROM SETUP_EMPLOYEE WHERE EMP_ID = '" + EscapeSqlLiteral(_data.ID) + "'");
            return result;
        }

        /// <summary>
        /// Takes the employee id string from the master. Returns the employee row plus a display
        /// title for each lookup id, fetched by correlated scalar subqueries. The '-' default only
        /// replaces a null title in an existing lookup row; if no lookup row exists, the subquery
        /// itself yields NULL.
        /// </summary>
        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            string _data = (string)_envelope.GetMaster();
            Database _sqlCommd = DatabaseFactory.CreateDatabase();
            string _selectCommand = "";

            // DbProviderFactory.ToString() gives the factory's type name, so this checks for the
            // Oracle client to pick NVL over ISNULL.
            if (_sqlCommd.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                _selectCommand = "SELECT EMP.* , ";
                _selectCommand += "(Select NVL(ethnicity_TITLE,'-') from SETUP_ethnicity where SETUP_ethnicity.ethnicity_code = EMP.ethnicity_code) as Ethnicity_TITLE ,";
                _selectCommand += "(Select NVL(GEN_TITLE,'-') from SYS_SETUP_GENDER where SYS_SETUP_GENDER.GEN_ID = EMP.GEN_ID) as GEN_TITLE ,";
                _selectCommand += "(Select NVL(MAT_TITLE,'-') from SYS_SETUP_MARITALSTATUS where SYS_SETUP_MARITALSTATUS.MAT_ID = EMP.MAT_ID) as MAT_TITLE,";
                _selectCommand += "(Select NVL(REL_TITLE,'-') from SETUP_RELIGION where SETUP_RELIGION.REL_ID = EMP.REL_ID) as REL_TITLE,";
                _selectCommand += "(Select NVL(CTY_TITLE,'-') from SETUP_CITY where SETUP_CITY.CTY_ID = EMP.CTY_ID) as CTY_TITLE,";
                _selectCommand += "(Select NVL(CON_TITLE,'-') from SETUP_COUNTRY where SETUP_COUNTRY.CON_ID = EMP.CON_ID) as CON_TITLE,";
                _selectCommand += "(Select NVL(LVG_TITLE,'-') from SETUP_LEAVEGROUP where SETUP_LEAVEGROUP.LVG_ID = EMP.LVG_ID) as LVG_TITLE,";
                _selectCommand += "(Select NVL(ACG_TITLE,'-') from SETUP_ACCESSGROUP where SETUP_ACCESSGROUP.ACG_ID = EMP.ACG_ID) as ACG_TITLE,";
                _selectCommand += "(Select NVL(BNK_DESCRIPTION,'-') from SETUP_BANK where SETUP_BANK.BNK_ID = EMP.BNK_ID) as BNK_DESCRIPTION";
                _selectCommand += " FROM  SETUP_EMPLOYEE  EMP WHERE EMP_ID  = '" + EscapeSqlLiteral(_data) + "'";
                // The session access-group value is inserted as-is inside IN(...), so it has to be
                // a ready SQL value list.
                if (GlobalVariableClass.SessionAccesGroupsId != null && GlobalVariableClass.SessionAccesGroupsId != "")
                {
                    _selectCommand = _selectCommand + " AND EMP.ACG_ID IN(" + GlobalVariableClass.SessionAccesGroupsId + ")";
                }
            }
            else
            {

                _selectCommand = "SELECT EMP.* , ";
                _selectCommand += "(Select ISNULL(ethnicity_TITLE,'-') from SETUP_ethnicity where SETUP_ethnicity.ethnicity_code = EMP.ethnicity_code) as Ethnicity_TITLE ,";
                _selectCommand += "(Select ISNULL(GEN_TITLE,'-') from SYS_SETUP_GENDER where SYS_SETUP_GENDER.GEN_ID = EMP.GEN_ID) as GEN_TITLE ,";
                _selectCommand += "(Select isnull(MAT_TITLE,'-') from SYS_SETUP_MARITALSTATUS where SYS_SETUP_MARITALSTATUS.MAT_ID = EMP.MAT_ID) as MAT_TITLE,";
                _selectCommand += "(Select isnull(REL_TITLE,'-') from SETUP_RELIGION where SETUP_RELIGION.REL_ID = EMP.REL_ID) as REL_TITLE,";
                _selectCommand += "(Select isnull(CTY_TITLE,'-') from SETUP_CITY where SETUP_CITY.CTY_ID = EMP.CTY_ID) as CTY_TITLE,";
                _selectCommand += "(Select isnull(CON_TITLE,'-') from SETUP_COUNTRY where SETUP_COUNTRY.CON_ID = EMP.CON_ID) as CON_TITLE,";
                _selectCommand += "(Select isnull(LVG_TITLE,'-') from SETUP_LEAVEGROUP where SETUP_LEAVEGROUP.LVG_ID = EMP.LVG_ID) as LVG_TITLE,";
                _selectCommand += "(Select isnull(ACG_TITLE,'-') from SETUP_ACCESSGROUP where SETUP_ACCESSGROUP.ACG_ID = EMP.ACG_ID) as ACG_TITLE,";
                _selectCommand += "(Select isnull(BNK_DESCRIPTION,'-') from SETUP_BANK where SETUP_BANK.BNK_ID = EMP.BNK_ID) as BNK_DESCRIPTION";
                _selectCommand += " FROM  SETUP_EMPLOYEE  EMP WHERE EMP_ID  = '" + EscapeSqlLiteral(_data) + "'";
                if (GlobalVariableClass.SessionAccesGroupsId != null && GlobalVariableClass.SessionAccesGroupsId != "")
                {
                    _selectCommand = _selectCommand + " AND EMP.ACG_ID IN(" + GlobalVariableClass.SessionAccesGroupsId + ")";
                }
            }
            // An id that is not found, or is outside the session's access groups, gives an empty
            // table, not null.
            DataSet ds = _sqlCommd.ExecuteDataSet(CommandType.Text, _selectCommand);
            IEnvelope _envelope1 = new Envelope();
            _envelope1.SetMaster(ds);
            return _envelope1;

        }
        /// <summary>
        /// The inner join with RECT_JOBOFFER means a candidate with no job offer returns no rows,
        /// and a candidate with several offers returns one repeated row per offer.
        /// </summary>
        public IEnvelope GetByCandidateID(IEnvelope _envelope)
        {
            string _id = (string)_envelope.GetMaster();
            Database _sqlCommd = DatabaseFactory.CreateDatabase();
            string _selectCommand;
            _selectCommand = "select RECT_CANDIDATE.cnd_id,RECT_CANDIDATE.cnd_name,RECT_CANDIDATE.cnd_email,RECT_CANDIDATE.cnd_phone from RECT_CANDIDATE inner join RECT_JOBOFFER on RECT_CANDIDATE.cnd_id=RECT_JOBOFFER.cnd_id where RECT_CANDIDATE.cnd_id= '" + EscapeSqlLiteral(_id) + "'";


            DataSet ds = _sqlCommd.ExecuteDataSet(CommandType.Text, _selectCommand);
            IEnvelope _envelope1 = new Envelope();
            _envelope1.SetMaster(ds);
            return _envelope1;
        }
        /// <summary>
        /// Returns a single display column, built by CancatenateString from code, first name and
        /// last name, under the alias EMP_FIRSTNAME. It returns only employees whose EMP_DATELEAVE
        /// is null, empty or equal to GlobalVariableClass.DefaultNullDate.
        /// </summary>
        public IEnvelope SelectFullNameByID(IEnvelope _envelope)
        {
            string _data = (string)_envelope.GetMaster();
            Database _sqlCommd = DatabaseFactory.CreateDatabase();
            string _selectCommand;
            _selectCommand = "SELECT " + GlobalVariableClass.CancatenateString("EMP.EMP_CODE", "EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME") + " EMP_FIRSTNAME,EMP.EMP_ID FROM  SETUP_EMPLOYEE  EMP WHERE EMP_ID  = '" + EscapeSqlLiteral(_data) + "' AND (EMP.EMP_DATELEAVE IS NULL OR EMP.EMP_DATELEAVE='' OR EMP.EMP_DATELEAVE =  " + GlobalVariableClass.DefaultNullDate + ")";

            if (GlobalVariableClass.SessionAccesGroupsId != null && GlobalVariableClass.SessionAccesGroupsId != "")
            {
                _selectCommand = _selectCommand + " AND EMP.ACG_ID IN(" + GlobalVariableClass.SessionAccesGroupsId + ")";
            }

            DataSet ds = _sqlCommd.ExecuteDataSet(CommandType.Text, _selectCommand);
            IEnvelope _envelope1 = new Envelope();
            _envelope1.SetMaster(ds);
            return _envelope1;
        }
        /// <summary>
        /// SELECT * across left joins keeps the employee even when a lookup is missing. City and
        /// country are joined on the present-address ids CTY_ID_PRESENT and CON_ID_PRESENT. Join
        /// columns such as GEN_ID appear more than once, and ADO.NET gives the repeats a numeric
        /// suffix in the DataSet.
        /// </summary>
        public IEnvelope SelectEmpAllInfoByID(IEnvelope _envelope)
        {
            string _exp = (string)_envelope.GetMaster();
            Database _sqlCommd = DatabaseFactory.CreateDatabase();
            string _selectCommand;
          
            _selectCommand = @"SELECT * FROM SETUP_EMPLOYEE EMP
						LEFT OUTER JOIN SYS_SETUP_GENDER GN ON EMP.GEN_ID=GN.GEN_ID
						LEFT OUTER JOIN SYS_SETUP_MARITALSTATUS MAT ON EMP.MAT_ID=MAT.MAT_ID
						LEFT OUTER JOIN SETUP_CITY CTY ON EMP.CTY_ID_PRESENT=CTY.CTY_ID
						LEFT OUTER JOIN SETUP_COUNTRY CON ON EMP.CON_ID_PRESENT=CON.CON_ID
						LEFT OUTER JOIN SETUP_EMP_BLOODGROUP BLD ON EMP.BLG_ID=BLD.BLG_ID
						LEFT OUTER JOIN SETUP_BANK BNK ON EMP.BNK_ID=BNK.BNK_ID
						LEFT OUTER JOIN SETUP_ACCESSGROUP ACG ON EMP.ACG_ID=ACG.ACG_ID
						LEFT OUTER JOIN SETUP_LEAVEGROUP LVG ON EMP.LVG_ID=LVG.LVG_ID
						LEFT OUTER JOIN SETUP_RELIGION REL ON EMP.REL_ID=REL.REL_ID";
            // Both branches match on EMP_ID, and only the second adds the access-group
            // restriction.
            if (GlobalVariableClass.SessionAccesGroupsId == null || GlobalVariableClass.SessionAccesGroupsId == "")
            {
                _selectCommand = _selectCommand + " WHERE EMP_ID  = '" + EscapeSqlLiteral(_exp) + "'";
            }
            else
            {
                _selectCommand = _selectCommand + " WHERE EMP_ID  = '" + EscapeSqlLiteral(_exp) + "'";

                _selectCommand = _selectCommand + " AND EMP.ACG_ID IN(" + GlobalVariableClass.SessionAccesGroupsId + ")";
            }
            DataSet ds = _sqlCommd.ExecuteDataSet(CommandType.Text, _selectCommand);
            IEnvelope _envelope1 = new Envelope();
            _envelope1.SetMaster(ds);
            return _envelope1;
        }

        /// <summary>
        /// Resolves the employee's ACG_ID through a subquery and returns only ACG_TITLE. The table
        /// is empty when the employee or the group does not exist.
        /// </summary>
        public IEnvelope SelectEmpAccessGroupByEmpId(IEnvelope _id)
        {
            string _exp = (string)_id.GetMaster();
            string _selectCommand = "SELECT ACG_TITLE FROM SETUP_ACCESSGROUP WHERE ACG_ID =(SELECT ACG_ID FROM  SETUP_EMPLOYEE WHERE EMP_ID='" + EscapeSqlLiteral(_exp) + "')";
            Database _sqlCommd = DatabaseFactory.CreateDatabase();

            DataSet ds = _sqlCommd.ExecuteDataSet(CommandType.Text, _selectCommand);
            IEnvelope _envelope1 = new Envelope();
            _envelope1.SetMaster(ds);
            return _envelope1;

        }

        #endregion

        #region CustomMethods
        /// <summary>
        /// Returns audit rows with add_date and add_time merged into one add_datetime string, in
        /// day-month-year plus 12-hour time on both providers. _cri is appended straight after the
        /// table name, so the caller supplies the whole WHERE or ORDER BY text with its keywords.
        /// </summary>
        public IEnvelope HrmsAuditLog_Report(string usrID, string _cri)
        {
            Database _sqlCommd = DatabaseFactory.CreateDatabase();

            string _selectCommand = string.Empty;
            if (_sqlCommd.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                _selectCommand = "Select add_serial,add_userid,add_Name,add_action,add_empcode,add_changedfield,add_priorvalue,add_newvalue,to_char(ADD_DATE,'dd-Mon-yyyy') || ' ' || TO_CHAR(add_time,'hh:mi PM')  as add_datetime,add_period from audit_HRMSLogdata " + _cri;
            }
            else
            {
                // On SQL Server, style 113 cut to char(11) keeps "dd mon yyyy", the spaces become
                // '-', and style 100 on the TIME value gives the hour, minutes and AM/PM.
                _selectCommand = "Select add_serial,add_userid,add_Name,add_action,add_empcode,add_changedfield,add_priorvalue,add_newvalue,replace(convert(char(11),add_date,113),' ','-') + ' ' + CONVERT(varchar(15),CAST(add_time AS TIME),100)  as add_datetime,add_period from audit_HRMSLogdata " + _cri;
            }
            DataSet _dataSet = _sqlCommd.ExecuteDataSet(CommandType.Text, _selectCommand);
            // The first table is renamed HRMS_AUDIT, so consumers find it by that name and not by
            // the default "Table".
            _dataSet.Tables[0].TableName = "HRMS_AUDIT";
            IEnvelope _envelope1 = new Envelope();
            _envelope1.SetMaster(_dataSet);

            return _envelope1;
        }

        /// <summary>
        /// Duplicate check. Returns 1 when any employee with a different EMP_CODE already holds
        /// this NIC, otherwise 0. The employee's own record is excluded, so re-saving it does not
        /// count as a clash.
        /// </summary>
        public int SelectNICByEmpCode(string nic, string emp_code)
        {
            int x = 0;
            Database _sqlCommd = DatabaseFactory.CreateDatabase();
            string _selectCommand = "SELECT EMP_NIC FROM SETUP_EMPLOYEE WHERE EMP_NIC = '" + EscapeSqlLiteral(nic) + "' AND EMP_CODE != '" + EscapeSqlLiteral(emp_code) + "'";

            DataSet ds = _sqlCommd.ExecuteDataSet(CommandType.Text, _selectCommand);
            IEnvelope _envelope1 = new Envelope();
            _envelope1.SetMaster(ds);
            if (ds.Tables[0].Rows.Count > 0)
            {
                x = 1;
            }
            else
                x = 0;

            return x;

        }
        /// <summary>
        /// Same rule as the NIC check, applied to EMP_BANK_ACCOUNT: 1 means another employee code
        /// already uses the account number.
        /// </summary>
        public int CheckMultipleBankAccountNo(string accNo, string emp_code)
        {
            int x = 0;
            Database _sqlCommd = DatabaseFactory.CreateDatabase();
            string _selectCommand = "SELECT EMP_BANK_ACCOUNT FROM SETUP_EMPLOYEE WHERE EMP_BANK_ACCOUNT = '" + EscapeSqlLiteral(accNo) + "' AND EMP_CODE != '" + EscapeSqlLiteral(emp_code) + "'";

            DataSet ds = _sqlCommd.ExecuteDataSet(CommandType.Text, _selectCommand);
            IEnvelope _envelope1 = new Envelope();
            _envelope1.SetMaster(ds);
            if (ds.Tables[0].Rows.Count > 0)
            {
                x = 1;
            }
            else
                x = 0;

            return x;

        }

        /// <summary>
        /// The master string is appended after ADMIN_MAILQUEUE as the caller's own filter clause.
        /// An empty string returns every queued mail with its recipient, status, subject and
        /// sender.
        /// </summary>
        public IEnvelope GetEmails(IEnvelope _env)
        {
            string _query = (string)_env.GetMaster();
            string _selectCommand = "select MQ_Recipient, mq_status,mq_subject,mq_from from ADMIN_MAILQUEUE " + _query;
            Database _sqlCommd = DatabaseFactory.CreateDatabase();

            DataSet ds = _sqlCommd.ExecuteDataSet(CommandType.Text, _selectCommand);
            IEnvelope _envelope1 = new Envelope();
            _envelope1.SetMaster(ds);
            return _envelope1;
        }


        #endregion
    }

}
