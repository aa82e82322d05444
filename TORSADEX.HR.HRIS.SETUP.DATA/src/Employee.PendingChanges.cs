/*
 * Moves employee records between a pending table, the live SETUP_EMPLOYEE table and a rejected
 * table. Each method builds SQL text from an EmployeeSchema carried in an IEnvelope and runs it
 * through an Enterprise Library Database created for that call. Write methods return the row count
 * from ExecuteNonQuery, and read methods wrap the resulting DataSet in a new Envelope as its
 * master. Values placed inside quoted literals go through EscapeSqlLiteral or inline quote
 * doubling, and the one caller-supplied table name goes through CheckTableName. Pending rows are
 * told apart by EMP_ID, PEN_SCREEN_TAG, REF_NO and PEN_REQUEST_STATUS, and most reads are narrowed
 * by the session access-group list held in GlobalVariableClass.
 */
using System;
using System.Data;
using System.Globalization;
using System.Data.OracleClient;
using System.Text.RegularExpressions;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;

namespace TORSADEX.HR.HRIS.SETUP.DATA
{
	public partial class Employee:IDBEmployee, ICRUDOperations
	{
		/// <summary>
		/// Doubles each single quote in the value's ToString so it can sit between the quotes of a
		/// SQL string literal, for example O'Brien becomes O''Brien. It adds no surrounding quotes
		/// itself, so every caller wraps the result in '...'.
		/// </summary>
		private static string EscapeSqlLiteral(object value)
		{
			// A null input returns null, and concatenating null in C# adds nothing, so a null
			// field ends up as an empty literal '' in the statement.
			if(value == null)
			{
				return null;
			}
			return value.ToString().Replace("'","''");
		}

		/// <summary>
		/// Accepts one identifier, optionally schema-qualified by a single dot, with each part
		/// starting with a letter and followed by letters, digits, _, $ or #. For example
		/// HR.SETUP_EMP_FAMILYINFO_PENDING passes, while a name containing a space, a quote or a
		/// second dot does not.
		/// </summary>
		private static string CheckTableName(string tableName)
		{
			// \z anchors at the very end, so unlike $ it also rejects a trailing newline. A null
			// name fails before the regex runs.
			if(tableName == null || !Regex.IsMatch(tableName, @"^[A-Za-z][A-Za-z0-9_$#]*(\.[A-Za-z][A-Za-z0-9_$#]*)?\z"))
			{
				// The exception reports "_tableName", the parameter of
				// SelectPendingDataByTableName, because that method is the only caller here.
				throw new ArgumentException("Invalid table name.", "_tableName");
			}
			return tableName;
		}

		/// <summary>
		/// Copies one employee snapshot into SETUP_EMPLOYEE_REJECTED together with REF_NO,
		/// REJ_REMARKS and REJ_SCREEN_TAG, and returns the inserted row count. Values match the
		/// column list purely by position, so adding, removing or reordering a column means editing
		/// the list and the value lines in the same order.
		/// </summary>
		public int CreateRejected(IEnvelope _envelope)
		{
			// CreateDatabase with no name uses the configured default database; nothing is shared
			// between methods.
			Database db = DatabaseFactory.CreateDatabase();
			EmployeeSchema masterSchema = (EmployeeSchema)_envelope.GetMaster();
			// Each value line below appends its literal plus a trailing comma; only the last line
			// closes with ")".
			String query=string.Empty;
			query+=" INSERT INTO SETUP_EMPLOYEE_REJECTED(EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, EMP_FATHERNAME, EMP_DOB,EMP_JOINDATE,";
			query+=" EMP_APPOINTMENTDATE,EMP_JOINDATENEW,EMP_NICISSUEDATE, EMP_NICEXPIRYDATE,EMP_DATELEAVE,EMP_GRATUITYDATE,EMP_PF_JOINDATE,";
			query+=" EMP_PENSION_JOINDATE,EMP_MEDICALJOINDATE,EMP_EOBIJOINDATE,EMP_SESSI_JOINDATE,REQUEST_DATE,";
			query+=" EMP_NOTICEPERIOD,EMP_PROBATION_PERIOD,GEN_ID, MAT_ID, EMP_BIRTHPLACE, REL_ID, EMP_PEMADDRESS, EMP_PRTADDRESS, EMP_PHONE, EMP_CELL,";
			query+=" EMP_EMAIL, EMP_NIC,EMP_EOBI, EMP_NTN, EMP_SSN, EMP_MEDICALNUMBER, EMP_MAILINGADDRESS, CTY_ID,";
			query+=" CON_ID, LVG_ID, ACG_ID, USER_ID, CTY_ID_PRESENT, CON_ID_PRESENT,EMP_LEAVETYPE,EMP_LEAVEPERPAYMENT,EMP_PHONE2,EMP_EXT,";
			query+=" EMP_FAX,EMP_UNION,EMP_INSURANCE,EMP_LFA,EMP_GRATUITY,EMP_PF_INTEREST,EMP_BONUS,EMP_PETROL,EMP_ATTENDANCE,EMP_PF_MEMEBER,";
			query+=" EMP_PENSION_MEMBER,EMP_MEDICAL_MEMBER,EMP_EOBI_MEMBER,EMP_SESSI_MEMBER,EMP_SESSI_NO,BNK_ID,EMP_BANK_ACCOUNT,REF_NO,REJ_REMARKS,REJ_SCREEN_TAG) VALUES (";
			// An empty string becomes SQL NULL; any other value is escaped and quoted. A null ID
			// is not equal to string.Empty, so it goes through EscapeSqlLiteral and becomes ''.
			query+=((masterSchema.ID == string.Empty)? "NULL," : "'" + EscapeSqlLiteral(masterSchema.ID) + "'," );
			query+=((masterSchema.Code == string.Empty)? "NULL," : "'" + EscapeSqlLiteral(masterSchema.Code) + "',");
			// The name fields are escaped inline with Replace, which throws NullReferenceException
			// on a null property, so these fields must be at least empty strings.
			query+=((masterSchema.FirstName == string.Empty)? "NULL," : "'" + (masterSchema.FirstName).Replace("'","''") + "'," );
			query+=((masterSchema.LastName == string.Empty)? "NULL," : "'" + (masterSchema.LastName).Replace("'","''") + "'," );
			query+=((masterSchema.FatherName == string.Empty)? "NULL," : "'" + (masterSchema.FatherName).Replace("'","''") + "'," );
			// An unset DateTime is DateTime.MinValue, which formats as 01/01/0001 under the
			// invariant culture, so that date is written as NULL. InvariantCulture keeps the
			// comparison working whatever the thread culture is. Other dates are turned into SQL
			// text by GlobalVariableClass.SetDateFormat for this db and spliced in without quotes.
			query+=((masterSchema.DateOfBirth.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) == "01/01/0001")? "NULL," : GlobalVariableClass.SetDateFormat(masterSchema.DateOfBirth, db) + "," );
			query+=((masterSchema.JoiningDate.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) == "01/01/0001")? "NULL," : GlobalVariableClass.SetDateFormat(masterSchema.JoiningDate, db) + "," );
			query+=((masterSchema.AppointmentDate.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) == "01/01/0001")? "NULL," : GlobalVariableClass.SetDateFormat(masterSchema.AppointmentDate, db) + "," );
			// ConfirmationDate fills the EMP_JOINDATENEW position of the column list.
			query+=((masterSchema.ConfirmationDate.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) == "01/01/0001")? "NULL," : GlobalVariableClass.SetDateFormat(masterSchema.ConfirmationDate, db) + "," );
			query+=((masterSchema.NICIssueDate.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) == "01/01/0001")? "NULL," : GlobalVariableClass.SetDateFormat(masterSchema.NICIssueDate, db) + "," );
			query+=((masterSchema.NICExpiryDate.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) == "01/01/0001")? "NULL," : GlobalVariableClass.SetDateFormat(masterSchema.NICExpiryDate, db) + "," );
			query+=((masterSchema.DateLeaving.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) == "01/01/0001")? "NULL," : GlobalVariableClass.SetDateFormat(masterSchema.DateLeaving, db) + "," );
			query+=((masterSchema.GratuityDate.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) == "01/01/0001")? "NULL," : GlobalVariableClass.SetDateFormat(masterSchema.GratuityDate, db) + "," );
			query+=((masterSchema.PFJoinDate.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) == "01/01/0001")? "NULL," : GlobalVariableClass.SetDateFormat(masterSchema.PFJoinDate, db) + "," );
			query+=((masterSchema.PensionJoinDate.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) == "01/01/0001")? "NULL," : GlobalVariableClass.SetDateFormat(masterSchema.PensionJoinDate, db) + "," );
			query+=((masterSchema.MedicalJoinDate.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) == "01/01/0001")? "NULL," : GlobalVariableClass.SetDateFormat(masterSchema.MedicalJoinDate, db) + "," );
			query+=((masterSchema.EOBIJoinDate.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) == "01/01/0001")? "NULL," : GlobalVariableClass.SetDateFormat(masterSchema.EOBIJoinDate, db) + "," );
			query+=((masterSchema.SESSIJoinDate.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) == "01/01/0001")? "NULL," : GlobalVariableClass.SetDateFormat(masterSchema.SESSIJoinDate, db) + "," );
			query+=((masterSchema.RequestDate.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) == "01/01/0001")? "NULL," : GlobalVariableClass.SetDateFormat(masterSchema.RequestDate, db) + "," );
			// Numeric values are appended unquoted as their ToString renders them; the NULL branch
			// is taken only when ToString returns an empty string.
			query+=((masterSchema.NoticePeriod.ToString() == string.Empty)? "NULL,": masterSchema.NoticePeriod + ",");
			query+=((masterSchema.ProbationDays.ToString() == string.Empty)? "NULL,":masterSchema.ProbationDays + " ,");
			// Id fields are emitted as quoted text literals, even when they hold digits.
			query+=((masterSchema.GenderId.ToString() == string.Empty)? "NULL,":"'"+ EscapeSqlLiteral(masterSchema.GenderId) +"' ,");
			query+=((masterSchema.MaritalStatusId.ToString() == string.Empty)? "NULL,":"'"+ EscapeSqlLiteral(masterSchema.MaritalStatusId) +"',");
			query+=((masterSchema.BirthPlace.ToString() == string.Empty)? "NULL," : "'" + (masterSchema.BirthPlace).Replace("'","''") + "'," );
			query+=((masterSchema.ReligionId.ToString() == string.Empty)? "NULL," : "'" + (masterSchema.ReligionId).Replace("'","''") + "'," );
			query+=((masterSchema.PermanentAddress.ToString() == string.Empty)? "NULL," : "'" + (masterSchema.PermanentAddress).Replace("'","''") + "'," );
			query+=((masterSchema.PresentAddress.ToString() == string.Empty)? "NULL," : "'" + (masterSchema.PresentAddress).Replace("'","''") + "'," );
			query+=((masterSchema.PhoneNumber.ToString() == string.Empty)? "NULL," : "'" + EscapeSqlLiteral(masterSchema.PhoneNumber) + "'," );
			query+=((masterSchema.CellNumber.ToString() == string.Empty)? "NULL," : "'" + EscapeSqlLiteral(masterSchema.CellNumber) + "'," );
			query+=((masterSchema.Email.ToString() == string.Empty)? "NULL," : "'" + EscapeSqlLiteral(masterSchema.Email) + "'," );
			query+=((masterSchema.NIC.ToString() == string.Empty)? "NULL," : "'" + EscapeSqlLiteral(masterSchema.NIC) + "'," );
			query+=((masterSchema.EOBINumber.ToString() == string.Empty)? "NULL," : "'" + EscapeSqlLiteral(masterSchema.EOBINumber) + "'," );
			query+=((masterSchema.NTN.ToString() == string.Empty)? "NULL," : "'" + EscapeSqlLiteral(masterSchema.NTN) + "'," );
			query+=((masterSchema.SSN.ToString() == string.Empty)? "NULL," : "'" + EscapeSqlLiteral(masterSchema.SSN) + "'," );
			query+=((masterSchema.HealthCardNumber.ToString() == string.Empty)? "NULL," : "'" + EscapeSqlLiteral(masterSchema.HealthCardNumber) + "'," );
			// This flag is written as 1 or 0 into the EMP_MAILINGADDRESS position and is never
			// NULL.
			query+=((masterSchema.IsPresentAddress==true)? "1,":"0,");
			query+=((masterSchema.CityId.ToString() == string.Empty)? "NULL," : "'" + EscapeSqlLiteral(masterSchema.CityId) + "'," );
			query+=((masterSchema.CountryId.ToString() == string.Empty)? "NULL," : "'" + EscapeSqlLiteral(masterSchema.CountryId) + "'," );
			query+=((masterSchema.LeaveGroupId.ToString() == string.Empty)? "NULL," : "'" + EscapeSqlLiteral(masterSchema.LeaveGroupId) + "'," );
			query+=((masterSchema.AccessGroupId.ToString() == string.Empty)? "NULL," : "'" + EscapeSqlLiteral(masterSchema.AccessGroupId) + "'," );
			query+=((masterSchema.User_ID.ToString() == string.Empty)? "NULL," : "'" + EscapeSqlLiteral(masterSchema.User_ID) + "'," );
			query+=((masterSchema.CityIdPresent.ToString() == string.Empty)? "NULL," : "'" + EscapeSqlLiteral(masterSchema.CityIdPresent) + "'," );
			query+=((masterSchema.CountryIdPresent.ToString() == string.Empty)? "NULL," : "'" + EscapeSqlLiteral(masterSchema.CountryIdPresent) + "'," );
			query+=((masterSchema.LeaveType.ToString() == string.Empty)? "NULL," : "'" + EscapeSqlLiteral(masterSchema.LeaveType) + "'," );
			query+=((masterSchema.LeavePerPayment.ToString() == string.Empty)? "NULL," : masterSchema.LeavePerPayment+ "," );
			query+=((masterSchema.PhoneNumber2.ToString() == string.Empty)? "NULL," : "'" + EscapeSqlLiteral(masterSchema.PhoneNumber2) + "'," );
			query+=((masterSchema.ExtNumber.ToString() == string.Empty)? "NULL," : "'" + EscapeSqlLiteral(masterSchema.ExtNumber) + "'," );
			query+=((masterSchema.FaxNumber.ToString() == string.Empty)? "NULL," : "'" + EscapeSqlLiteral(masterSchema.FaxNumber) + "'," );
			// Flag and membership values go in unquoted, exactly as their ToString renders them.
			query+=((masterSchema.Union.ToString() == string.Empty)? "NULL," : masterSchema.Union + "," );
			query+=((masterSchema.Insurance.ToString() == string.Empty)? "NULL," : masterSchema.Insurance + "," );
			query+=((masterSchema.LFA.ToString() == string.Empty)? "NULL," : masterSchema.LFA + "," );
			query+=((masterSchema.Gratuity.ToString() == string.Empty)? "NULL," : masterSchema.Gratuity + "," );
			query+=((masterSchema.PFInterest.ToString() == string.Empty)? "NULL," : masterSchema.PFInterest + "," );
			query+=((masterSchema.Bonus.ToString() == string.Empty)? "NULL," : masterSchema.Bonus + "," );
			query+=((masterSchema.Petrol.ToString() == string.Empty)? "NULL," : masterSchema.Petrol + "," );
			query+=((masterSchema.Attendance.ToString() == string.Empty)? "NULL," : masterSchema.Attendance + "," );
			query+=((masterSchema.PFMember.ToString() == string.Empty)? "NULL," : masterSchema.PFMember + "," );
			query+=((masterSchema.PensionMember.ToString() == string.Empty)? "NULL," : masterSchema.PensionMember + "," );
			query+=((masterSchema.MedicalMember.ToString() == string.Empty)? "NULL," : masterSchema.MedicalMember + "," );
			query+=((masterSchema.EOBIMember.ToString() == string.Empty)? "NULL," : masterSchema.EOBIMember + "," );
			query+=((masterSchema.SESSIMember.ToString() == string.Empty)? "NULL," : masterSchema.SESSIMember + "," );
			query+=((masterSchema.SESSINumber.ToString() == string.Empty)? "NULL," : "'" + EscapeSqlLiteral(masterSchema.SESSINumber) + "'," );
			query+=((masterSchema.BankId.ToString() == string.Empty)? "NULL," : "'" + EscapeSqlLiteral(masterSchema.BankId) + "'," );
			query+=((masterSchema.BankAccountNo.ToString() == string.Empty)? "NULL," : "'" + EscapeSqlLiteral(masterSchema.BankAccountNo) + "'," );
			query+=((masterSchema.ReferenceNo.ToString() == string.Empty)? "NULL," : "'" + EscapeSqlLiteral(masterSchema.ReferenceNo) + "'," );
			query+=((masterSchema.Remarks.ToString() == string.Empty)? "NULL," : "'" + EscapeSqlLiteral(masterSchema.Remarks) + "'," );
			// The last value closes the VALUES list with ")" instead of a comma.
			query+=((masterSchema.ScreenTag.ToString() == string.Empty)? "NULL)" : "'" + EscapeSqlLiteral(masterSchema.ScreenTag) + "')" );
			// Returns the affected row count, 1 for a successful single-row insert; a database
			// error surfaces as an exception from ExecuteNonQuery.
			return db.ExecuteNonQuery(CommandType.Text,query);
		}

		/// <summary>
		/// Overwrites father name, marital status, religion, country and bank account on every
		/// SETUP_EMPLOYEE_PENDING row whose EMP_ID matches, whatever its screen tag or REF_NO.
		/// Unlike CreateRejected, empty fields are written as '' rather than NULL here.
		/// </summary>
		public int UpdateEmpPersonalInfoInPendingTable(IEnvelope _envelope)
		{
			EmployeeSchema masterschema = (EmployeeSchema)_envelope.GetMaster();
			System.Text.StringBuilder sqlQuery=new System.Text.StringBuilder();
			Database db=DatabaseFactory.CreateDatabase();
			
			sqlQuery.Append("UPDATE SETUP_EMPLOYEE_PENDING SET ");
			// FatherName is escaped inline and must not be null, otherwise Replace throws before
			// any SQL runs.
			sqlQuery.Append(" EMP_FATHERNAME = '" + masterschema.FatherName.Replace("'", "''") + "',");
			sqlQuery.Append(" MAT_ID = '" + EscapeSqlLiteral(masterschema.MaritalStatusId) + "',");
			sqlQuery.Append(" REL_ID = '" + EscapeSqlLiteral(masterschema.ReligionId) + "',");
			sqlQuery.Append(" CON_ID = '" + EscapeSqlLiteral(masterschema.CountryId) + "',");
			sqlQuery.Append(" EMP_BANK_ACCOUNT = '" + EscapeSqlLiteral(masterschema.BankAccountNo) + "'");
			// The last SET item has no trailing comma, so a new column must go above it with its
			// own comma.
			sqlQuery.Append(" WHERE EMP_ID ='" + EscapeSqlLiteral(masterschema.ID) + "'");
			
			// Returns how many rows matched EMP_ID; zero means no row had that ID and nothing
			// changed.
			return db.ExecuteNonQuery(CommandType.Text, sqlQuery.ToString());
		}

		/// <summary>
		/// Uses the same SET list and WHERE clause as UpdateEmpPersonalInfoInPendingTable but
		/// targets the live SETUP_EMPLOYEE table. Keep the two lists identical so the same fields
		/// move from pending to live.
		/// </summary>
		public int UpdateEmpPersonalInfoInActualTable(IEnvelope _envelope)
		{
			EmployeeSchema masterschema = (EmployeeSchema)_envelope.GetMaster();
			System.Text.StringBuilder sqlQuery=new System.Text.StringBuilder();
			Database db=DatabaseFactory.CreateDatabase();
			
			sqlQuery.Append("UPDATE SETUP_EMPLOYEE SET ");
			sqlQuery.Append(" EMP_FATHERNAME = '" + masterschema.FatherName.Replace("'", "''") + "',");
			sqlQuery.Append(" MAT_ID = '" + EscapeSqlLiteral(masterschema.MaritalStatusId) + "',");
			sqlQuery.Append(" REL_ID = '" + EscapeSqlLiteral(masterschema.ReligionId) + "',");
			sqlQuery.Append(" CON_ID = '" + EscapeSqlLiteral(masterschema.CountryId) + "',");
			sqlQuery.Append(" EMP_BANK_ACCOUNT = '" + EscapeSqlLiteral(masterschema.BankAccountNo) + "'");
			sqlQuery.Append(" WHERE EMP_ID ='" + EscapeSqlLiteral(masterschema.ID) + "'");
			
			return db.ExecuteNonQuery(CommandType.Text, sqlQuery.ToString());
		}

		/// <summary>
		/// Removes only the pending row that matches all three of EMP_ID, PEN_SCREEN_TAG and
		/// REF_NO, so other requests for the same employee stay. Returns the number of rows
		/// deleted, which is zero when nothing matches.
		/// </summary>
		public int DeleteFromPendingByID(IEnvelope _envelope)
		{
			EmployeeSchema masterschema = (EmployeeSchema)_envelope.GetMaster();

			Database db = DatabaseFactory.CreateDatabase();

			return db.ExecuteNonQuery(CommandType.Text, "DELETE FROM SETUP_EMPLOYEE_PENDING WHERE EMP_ID = '"+EscapeSqlLiteral(masterschema.ID)+"' AND PEN_SCREEN_TAG='"+EscapeSqlLiteral(masterschema.ScreenTag)+"' AND REF_NO='"+EscapeSqlLiteral(masterschema.ReferenceNo)+"' ");
		}

		/// <summary>
		/// Reads the personal-info request (tag 'P') for one employee whatever its status. It joins
		/// the live SETUP_EMPLOYEE row as EMP2 for fields the pending row does not carry, and joins
		/// lookup tables for titles. The left joins keep the pending row even when a lookup or the
		/// live row is missing, and those columns then come back null.
		/// </summary>
		public IEnvelope SelectEmpPersonalInfoFromPending(string _empid)
		{
			string query="SELECT EMP.EMP_ID,EMP.EMP_CODE,EMP.EMP_FIRSTNAME,EMP.EMP_LASTNAME,EMP.REF_NO,EMP.PEN_SCREEN_TAG,\r\n" +
				"\t\t\t\t\t\t\tEMP.PEN_REQUEST_STATUS,EMP.EMP_FATHERNAME,EMP.EMP_DOB,EMP.REL_ID,REL.REL_TITLE,EMP.CON_ID,CON.CON_TITLE,\r\n"+
				"\t\t\t\t\t\t\tEMP2.EMP_CONTRACT_START_DATE,EMP2.EMP_CONTRACT_END_DATE,EMP2.EMP_CONTRACTUAL_TAG, EMP2.EMP_BIRTHPLACE,GEN_TITLE,\r\n"+
				"\t\t\t\t\t\t\tEMP2.EMP_PRTADDRESS,EMP2.EMP_MAILINGADDRESS,EMP2.EMP_NATIONALITY,EMP2.EMP_PEMADDRESS,\r\n"+
				"\t\t\t\t\t\t\tEMP2.EMP_NICISSUEDATE, EMP2.EMP_NICEXPIRYDATE,EMP2.EMP_MEDICALNUMBER,\r\n" +
				"\t\t\t\t\t\t\tEMP.EMP_NIC,EMP.MAT_ID,MAT.MAT_TITLE,EMP.BNK_ID,BNK.BNK_DESCRIPTION,EMP2.EMP_OUTSOURCE_TAG,\r\n"+
				"\t\t\t\t\t\t\tEMP.EMP_BANK_ACCOUNT,EMP.EMP_NTN\r\n" +
				"\t\t\t\t\t\t\tFROM  SETUP_EMPLOYEE_PENDING EMP\r\n"+
				"\t\t\t\t\t\t\tLEFT OUTER JOIN SETUP_BANK BNK ON EMP.BNK_ID=BNK.BNK_ID\r\n"+
				"\t\t\t\t\t\t\tLEFT OUTER JOIN SYS_SETUP_GENDER GEN ON EMP.GEN_ID=GEN.GEN_ID\r\n"+
				"\t\t\t\t\t\t\tLEFT OUTER JOIN SETUP_EMPLOYEE EMP2 ON EMP2.EMP_ID=EMP.EMP_ID\r\n"+
				"\t\t\t\t\t\t\tLEFT OUTER JOIN SETUP_RELIGION REL ON EMP.REL_ID=REL.REL_ID\r\n"+
				"\t\t\t\t\t\t\tLEFT OUTER JOIN SYS_SETUP_MARITALSTATUS MAT ON EMP.MAT_ID=MAT.MAT_ID\r\n"+
				"\t\t\t\t\t\t\tLEFT OUTER JOIN SETUP_COUNTRY CON ON EMP.CON_ID=CON.CON_ID\r\n"+
				"\t\t\t\t\t\t\tWHERE EMP.EMP_ID='"+EscapeSqlLiteral(_empid)+"' AND EMP.PEN_SCREEN_TAG='P'" ;

			// SessionAccesGroupsId is inserted verbatim inside IN(...), so it must already be a
			// comma-separated list in SQL form. Null or empty means no restriction.
			if(GlobalVariableClass.SessionAccesGroupsId!=null && GlobalVariableClass.SessionAccesGroupsId!="")
			{
				// This filter tests the live row's ACG_ID, so while it is active, a pending row
				// with no live row (EMP2 all null) is dropped.
				query += " AND EMP2.ACG_ID IN("+GlobalVariableClass.SessionAccesGroupsId+")";
			}

			Database db=DatabaseFactory.CreateDatabase();
			DataSet ds=db.ExecuteDataSet(CommandType.Text, query);
			IEnvelope envelpe= new Envelope();
			// The whole DataSet becomes the envelope's master, with the query's rows in its single
			// table.
			envelpe.SetMaster(ds);
			return envelpe;
		}

        /// <summary>
        /// Returns every pending column for tag 'P', but only for requests still in 'Submit'
        /// status, and filters on the pending row's own ACG_ID.
        /// </summary>
        public IEnvelope SelectPersonalPendingData(string _empid)
        {
            string query = "SELECT *\r\n" +
                "\t\t\t\t\t\t\tFROM  SETUP_EMPLOYEE_PENDING EMP\r\n" +
                "\t\t\t\t\t\t\tWHERE EMP.EMP_ID='" + EscapeSqlLiteral(_empid) + "' AND EMP.PEN_SCREEN_TAG='P' AND EMP.PEN_REQUEST_STATUS='Submit'";

            if (GlobalVariableClass.SessionAccesGroupsId != null && GlobalVariableClass.SessionAccesGroupsId != "")
            {
                query += " AND EMP.ACG_ID IN(" + GlobalVariableClass.SessionAccesGroupsId + ")";
            }

            Database db = DatabaseFactory.CreateDatabase();
            DataSet ds = db.ExecuteDataSet(CommandType.Text, query);
            IEnvelope envelpe = new Envelope();
            envelpe.SetMaster(ds);
            return envelpe;
        }

		/// <summary>
		/// Writes present address, city and country, phones, email, fax, and primary contact name
		/// and relation onto every pending row for EMP_ID.
		/// </summary>
		public int UpdateEmpPrimaryContactInPending(IEnvelope _envelope)
		{			
			EmployeeSchema masterschema = (EmployeeSchema)_envelope.GetMaster();
			System.Text.StringBuilder sqlQuery=new System.Text.StringBuilder();
			Database db=DatabaseFactory.CreateDatabase();
			
			sqlQuery.Append("UPDATE SETUP_EMPLOYEE_PENDING SET ");
			// PresentAddress is escaped inline and must not be null.
			sqlQuery.Append(" EMP_PRTADDRESS = '" + masterschema.PresentAddress.Replace("'", "''") + "',");
			sqlQuery.Append(" CTY_ID_PRESENT = '" + EscapeSqlLiteral(masterschema.CityIdPresent) + "',");
			sqlQuery.Append(" CON_ID_PRESENT = '" + EscapeSqlLiteral(masterschema.CountryIdPresent) + "',");
			sqlQuery.Append(" EMP_PHONE = '" + EscapeSqlLiteral(masterschema.PhoneNumber) + "',");
			sqlQuery.Append(" EMP_PHONE2 = '" + EscapeSqlLiteral(masterschema.PhoneNumber2) + "',");
			sqlQuery.Append(" EMP_CELL = '" + EscapeSqlLiteral(masterschema.CellNumber) + "',");
			sqlQuery.Append(" EMP_EMAIL = '" + EscapeSqlLiteral(masterschema.Email) + "',");
			sqlQuery.Append(" EMP_FAX = '" + EscapeSqlLiteral(masterschema.FaxNumber) + "',");
			sqlQuery.Append(" emp_pricon_name = '" + EscapeSqlLiteral(masterschema.emp_PRICON_Name) + "',");
			sqlQuery.Append(" emp_pricon_relation = '" + EscapeSqlLiteral(masterschema.emp_PRICON_Relation) + "'");
			// The WHERE clause has no screen tag, so rows tagged 'P' for the same employee are
			// updated too.
			sqlQuery.Append(" WHERE EMP_ID ='" + EscapeSqlLiteral(masterschema.ID) + "'");
			
			return db.ExecuteNonQuery(CommandType.Text, sqlQuery.ToString());
		}

		/// <summary>
		/// Mirrors UpdateEmpPrimaryContactInPending against SETUP_EMPLOYEE; keep the two SET lists
		/// identical.
		/// </summary>
		public int UpdateEmpPrimaryContactInActualTable(IEnvelope _envelope)
		{
			EmployeeSchema masterschema = (EmployeeSchema)_envelope.GetMaster();
			
			System.Text.StringBuilder sqlQuery=new System.Text.StringBuilder();
			Database db=DatabaseFactory.CreateDatabase();
			
			sqlQuery.Append("UPDATE SETUP_EMPLOYEE SET ");
			sqlQuery.Append(" EMP_PRTADDRESS = '" + masterschema.PresentAddress.Replace("'", "''") + "',");
			sqlQuery.Append(" CTY_ID_PRESENT = '" + EscapeSqlLiteral(masterschema.CityIdPresent) + "',");
			sqlQuery.Append(" CON_ID_PRESENT = '" + EscapeSqlLiteral(masterschema.CountryIdPresent) + "',");
			sqlQuery.Append(" EMP_PHONE = '" + EscapeSqlLiteral(masterschema.PhoneNumber) + "',");
			sqlQuery.Append(" EMP_PHONE2 = '" + EscapeSqlLiteral(masterschema.PhoneNumber2) + "',");
			sqlQuery.Append(" EMP_CELL = '" + EscapeSqlLiteral(masterschema.CellNumber) + "',");
			sqlQuery.Append(" EMP_EMAIL = '" + EscapeSqlLiteral(masterschema.Email) + "',");
			sqlQuery.Append(" EMP_FAX = '" + EscapeSqlLiteral(masterschema.FaxNumber) + "',");
            sqlQuery.Append(" emp_pricon_name = '" + EscapeSqlLiteral(masterschema.emp_PRICON_Name) + "',");
            sqlQuery.Append(" emp_pricon_relation = '" + EscapeSqlLiteral(masterschema.emp_PRICON_Relation) + "'");
			sqlQuery.Append(" WHERE EMP_ID ='" + EscapeSqlLiteral(masterschema.ID) + "'");
			
			return db.ExecuteNonQuery(CommandType.Text, sqlQuery.ToString());
		}

		/// <summary>
		/// Returns the contact-change request (tag 'C') with any status, joined to its country and
		/// city rows. SELECT * over the joins returns the CON and CTY columns next to the pending
		/// ones.
		/// </summary>
		public IEnvelope SelectEmpPrimaryContactFromPending(string _empid)
		{
			string query="SELECT *\r\n" +
				"\t\t\t\t\t\t\tFROM  SETUP_EMPLOYEE_PENDING EMP\r\n"+
				"\t\t\t\t\t\t\tLEFT OUTER JOIN SETUP_COUNTRY CON ON EMP.CON_ID=CON.CON_ID\r\n"+
				"\t\t\t\t\t\t\tLEFT OUTER JOIN SETUP_CITY CTY ON EMP.CTY_ID=CTY.CTY_ID\r\n"+
				"\t\t\t\t\t\t\tWHERE EMP.EMP_ID='"+EscapeSqlLiteral(_empid)+"' AND EMP.PEN_SCREEN_TAG='C'" ;
			
			if(GlobalVariableClass.SessionAccesGroupsId!=null && GlobalVariableClass.SessionAccesGroupsId!="")
			{
				query += " AND EMP.ACG_ID IN("+GlobalVariableClass.SessionAccesGroupsId+")";
			}
			
			Database db=DatabaseFactory.CreateDatabase();
			DataSet ds=db.ExecuteDataSet(CommandType.Text, query);
			IEnvelope envelpe= new Envelope();
			envelpe.SetMaster(ds);
			return envelpe;
		}

		/// <summary>
		/// The same tag 'C' read, limited to 'Submit' status and without the lookup joins.
		/// </summary>
		public IEnvelope SelectEmpPrimaryPendingData(string _empid)
		{
			string query="SELECT *\r\n" +
				"\t\t\t\t\t\t\tFROM  SETUP_EMPLOYEE_PENDING EMP\r\n"+
				"\t\t\t\t\t\t\tWHERE EMP.EMP_ID='"+EscapeSqlLiteral(_empid)+"' AND EMP.PEN_SCREEN_TAG='C' AND EMP.PEN_REQUEST_STATUS='Submit'" ;

			if(GlobalVariableClass.SessionAccesGroupsId!=null && GlobalVariableClass.SessionAccesGroupsId!="")
			{
				query += " AND EMP.ACG_ID IN("+GlobalVariableClass.SessionAccesGroupsId+")";
			}
			
			Database db=DatabaseFactory.CreateDatabase();
			DataSet ds=db.ExecuteDataSet(CommandType.Text, query);
			IEnvelope envelpe= new Envelope();
			envelpe.SetMaster(ds);
			return envelpe;
		}

		/// <summary>
		/// Maps a screen code to a pending source. PER reads tag 'P' and PRI reads tag 'C' from
		/// SETUP_EMPLOYEE_PENDING, both with status 'Submit'. FAM and SEC read every row for the
		/// employee from the family and contact-person pending tables.
		/// </summary>
		public IEnvelope SelectEmpRefNoFromPending(string _empid, string _screentag)
		{
			string query=string.Empty;

			// Comparisons are exact and case-sensitive, so "per" matches no branch.
			if(_screentag=="PER")
			{
				query="SELECT *\r\n" +
					"\t\t\t\t\t\t\tFROM  SETUP_EMPLOYEE_PENDING EMP\r\n"+
					"\t\t\t\t\t\t\tWHERE EMP.EMP_ID='"+EscapeSqlLiteral(_empid)+"' AND EMP.PEN_SCREEN_TAG='P' AND EMP.PEN_REQUEST_STATUS='Submit'" ;
			}
			else if(_screentag=="PRI")
			{
				query="SELECT *\r\n" +
					"\t\t\t\t\t\t\tFROM  SETUP_EMPLOYEE_PENDING EMP\r\n"+
					"\t\t\t\t\t\t\tWHERE EMP.EMP_ID='"+EscapeSqlLiteral(_empid)+"' AND EMP.PEN_SCREEN_TAG='C' AND EMP.PEN_REQUEST_STATUS='Submit'" ;
			}
			else if(_screentag=="FAM")
			{
				// FAM applies no status or tag filter. The access-group clause below refers to
				// EMP.ACG_ID on this table too.
				query="SELECT *\r\n" +
					"\t\t\t\t\t\t\tFROM  SETUP_EMP_FAMILYINFO_PENDING EMP\r\n"+
					"\t\t\t\t\t\t\tWHERE EMP.EMP_ID='"+EscapeSqlLiteral(_empid)+"'" ;
			}
			else if(_screentag=="SEC")
			{
				query="SELECT *\r\n" +
					"\t\t\t\t\t\t\tFROM  SETUP_EMP_CONTPERSON_PENDING EMP\r\n"+
					"\t\t\t\t\t\t\tWHERE EMP.EMP_ID='"+EscapeSqlLiteral(_empid)+"'" ;
			}

			// Any unmatched screen code leaves query empty, so the command text is either empty or
			// only this AND clause.
			if(GlobalVariableClass.SessionAccesGroupsId!=null && GlobalVariableClass.SessionAccesGroupsId!="")
			{
				query += " AND EMP.ACG_ID IN("+GlobalVariableClass.SessionAccesGroupsId+")";
			}
			
			Database db=DatabaseFactory.CreateDatabase();
			DataSet ds=db.ExecuteDataSet(CommandType.Text, query);
			IEnvelope envelpe= new Envelope();
			envelpe.SetMaster(ds);
			return envelpe;
		}

		/// <summary>
		/// Reads all rows for one employee and reference number from the named table. The name
		/// cannot be quoted like a value, so CheckTableName validates it, and a bad name throws
		/// ArgumentException before any database is created. No access-group filter applies here.
		/// </summary>
		public IEnvelope SelectPendingDataByTableName(string _tableName, string _empid,  string _refno)
		{
			string query="SELECT *\r\n" +
				"\t\t\t\t\t\t\t\t\t\tFROM  "+CheckTableName(_tableName)+" \r\n"+
				"\t\t\t\t\t\t\t\t\t\tWHERE EMP_ID='"+EscapeSqlLiteral(_empid)+"' AND REF_NO='"+EscapeSqlLiteral(_refno)+"'";
			
			Database db=DatabaseFactory.CreateDatabase();
			DataSet ds=db.ExecuteDataSet(CommandType.Text, query);
			IEnvelope envelpe= new Envelope();
			envelpe.SetMaster(ds);
			return envelpe;
		}
	/// <summary>
	/// Returns every bank row ordered by description, wrapped in an envelope like the other reads.
	/// </summary>
	public IEnvelope SelectAllBank() 
		{
			Database db=DatabaseFactory.CreateDatabase();
			string sql = "SELECT * FROM SETUP_BANK ORDER BY BNK_DESCRIPTION ASC";
			DataSet ds=db.ExecuteDataSet(CommandType.Text, sql);
			IEnvelope envolope = new Envelope();
			envolope.SetMaster(ds);
			return envolope;
		}
	}
}
