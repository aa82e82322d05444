/*
 * Writes one employee record from an envelope into either the pending table or the approved table
 * as a single INSERT statement built by string concatenation. Both methods unwrap the envelope's
 * master object as an EmployeeSchema and obtain the default Enterprise Library database. They then
 * append the column list and one rendered value per column in the same order, and run the text
 * with ExecuteNonQuery. Each value becomes NULL, a quoted literal with single quotes doubled, a
 * bare number, or a date string produced by GlobalVariableClass.SetDateFormat for that database.
 * The two methods differ only in the target table and the trailing remarks, screen-tag and status
 * columns.
 */
using System;
using System.Data;
using System.Globalization;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;

namespace TORSADEX.HR.HRIS.SETUP.DATA
{
    public partial class Employee : IDBEmployee, ICRUDOperations
    {
        #region IDBMaster Members

        /// <summary>
        /// Inserts one row into SETUP_EMPLOYEE_PENDING and returns the row count reported by
        /// ExecuteNonQuery. A database error surfaces as an exception rather than a zero return.
        /// Values are matched to columns purely by position, so the column list and the value lines
        /// must stay in the same order and count: 68 of each here, ending with PEN_REQUEST_STATUS.
        /// </summary>
        public int CreatePending(IEnvelope _envelope)
        {
            // DatabaseFactory.CreateDatabase() with no name returns the default database from
            // configuration; the same instance is passed to SetDateFormat so every date literal is
            // rendered for that database.
            Database _database = DatabaseFactory.CreateDatabase();

            // The envelope's master object must be an EmployeeSchema; any other type fails this
            // cast with InvalidCastException before any SQL is built, and nothing is written.
            EmployeeSchema _employeeSchema = (EmployeeSchema)_envelope.GetMaster();

            // The statement is grown piece by piece in this string and only sent once, at the end,
            // so a failure while rendering any value leaves the table untouched.
            string _query = string.Empty;

            #region Query
            // The 68 column names here are paired with the 68 value lines below purely by
            // position. Inserting, removing or reordering a column without the matching value line
            // shifts every later value into the wrong column or makes the counts differ, which the
            // database rejects.
            _query += " INSERT INTO SETUP_EMPLOYEE_PENDING(EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, EMP_FATHERNAME, EMP_DOB,EMP_JOINDATE,";
            _query += " EMP_APPOINTMENTDATE,EMP_JOINDATENEW,EMP_NICISSUEDATE, EMP_NICEXPIRYDATE,EMP_DATELEAVE,EMP_GRATUITYDATE,EMP_PF_JOINDATE,";
            _query += " EMP_PENSION_JOINDATE,EMP_MEDICALJOINDATE,EMP_EOBIJOINDATE,EMP_SESSI_JOINDATE,REQUEST_DATE,";
            _query += " EMP_NOTICEPERIOD,EMP_PROBATION_PERIOD,GEN_ID, MAT_ID, EMP_BIRTHPLACE, REL_ID, EMP_PEMADDRESS, EMP_PRTADDRESS, EMP_PHONE, EMP_CELL,";
            _query += " EMP_EMAIL, EMP_NIC,EMP_EOBI, EMP_NTN, EMP_SSN, EMP_MEDICALNUMBER, EMP_MAILINGADDRESS, CTY_ID,";
            _query += " CON_ID, LVG_ID, ACG_ID, USER_ID, CTY_ID_PRESENT, CON_ID_PRESENT,EMP_LEAVETYPE,EMP_LEAVEPERPAYMENT,EMP_PHONE2,EMP_EXT,";
            _query += " EMP_FAX,EMP_UNION,EMP_INSURANCE,EMP_LFA,EMP_GRATUITY,EMP_PF_INTEREST,EMP_BONUS,EMP_PETROL,EMP_ATTENDANCE,EMP_PF_MEMEBER,";
            _query += " EMP_PENSION_MEMBER,EMP_MEDICAL_MEMBER,EMP_EOBI_MEMBER,EMP_SESSI_MEMBER,EMP_SESSI_NO,BNK_ID,EMP_BANK_ACCOUNT,REF_NO,PEN_REMARKS,PEN_SCREEN_TAG,PEN_REQUEST_STATUS) VALUES (";

            // ID and Code are the only members guarded with ?? before Replace. An empty string
            // becomes NULL, but a null value skips that test and renders as an empty quoted
            // literal: ID null gives '', while ID "" gives NULL,.
            _query += (_employeeSchema.ID == string.Empty) ? "NULL," : "'" + (_employeeSchema.ID ?? string.Empty).Replace("'", "''") + "',";
            _query += (_employeeSchema.Code == string.Empty) ? "NULL," : "'" + (_employeeSchema.Code ?? string.Empty).Replace("'", "''") + "',";
            // FirstName, LastName and FatherName are compared with string.Empty and then used
            // directly, so each must be non-null: a null value reaches Replace and throws
            // NullReferenceException. Doubling single quotes keeps the text inside its literal,
            // e.g. a'b is written as 'a''b'.
            _query += (_employeeSchema.FirstName == string.Empty) ? "NULL," : "'" + _employeeSchema.FirstName.Replace("'", "''") + "',";
            _query += (_employeeSchema.LastName == string.Empty) ? "NULL," : "'" + _employeeSchema.LastName.Replace("'", "''") + "',";
            _query += (_employeeSchema.FatherName == string.Empty) ? "NULL," : "'" + _employeeSchema.FatherName.Replace("'", "''") + "',";
            // An unset date is detected by its invariant MM/dd/yyyy text: a default DateTime
            // prints as 01/01/0001 and is written as NULL. Any other date, e.g. 03/15/1990, goes
            // through SetDateFormat and is appended with its comma. Using the invariant culture
            // keeps the comparison stable whatever the thread culture's date pattern is.
            _query += (_employeeSchema.DateOfBirth.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) == "01/01/0001") ? "NULL," : GlobalVariableClass.SetDateFormat(_employeeSchema.DateOfBirth, _database) + ",";
            _query += (_employeeSchema.JoiningDate.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) == "01/01/0001") ? "NULL," : GlobalVariableClass.SetDateFormat(_employeeSchema.JoiningDate, _database) + ",";
            _query += (_employeeSchema.AppointmentDate.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) == "01/01/0001") ? "NULL," : GlobalVariableClass.SetDateFormat(_employeeSchema.AppointmentDate, _database) + ",";
            // ConfirmationDate is the ninth value and so lands in EMP_JOINDATENEW, the ninth
            // column.
            _query += (_employeeSchema.ConfirmationDate.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) == "01/01/0001") ? "NULL," : GlobalVariableClass.SetDateFormat(_employeeSchema.ConfirmationDate, _database) + ",";
            _query += (_employeeSchema.NICIssueDate.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) == "01/01/0001") ? "NULL," : GlobalVariableClass.SetDateFormat(_employeeSchema.NICIssueDate, _database) + ",";
            _query += (_employeeSchema.NICExpiryDate.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) == "01/01/0001") ? "NULL," : GlobalVariableClass.SetDateFormat(_employeeSchema.NICExpiryDate, _database) + ",";
            // DateLeaving fills EMP_DATELEAVE; a schema whose DateLeaving was never set keeps the
            // 01/01/0001 default and gets NULL there.
            _query += (_employeeSchema.DateLeaving.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) == "01/01/0001") ? "NULL," : GlobalVariableClass.SetDateFormat(_employeeSchema.DateLeaving, _database) + ",";
            _query += (_employeeSchema.GratuityDate.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) == "01/01/0001") ? "NULL," : GlobalVariableClass.SetDateFormat(_employeeSchema.GratuityDate, _database) + ",";
            _query += (_employeeSchema.PFJoinDate.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) == "01/01/0001") ? "NULL," : GlobalVariableClass.SetDateFormat(_employeeSchema.PFJoinDate, _database) + ",";
            _query += (_employeeSchema.PensionJoinDate.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) == "01/01/0001") ? "NULL," : GlobalVariableClass.SetDateFormat(_employeeSchema.PensionJoinDate, _database) + ",";
            _query += (_employeeSchema.MedicalJoinDate.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) == "01/01/0001") ? "NULL," : GlobalVariableClass.SetDateFormat(_employeeSchema.MedicalJoinDate, _database) + ",";
            _query += (_employeeSchema.EOBIJoinDate.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) == "01/01/0001") ? "NULL," : GlobalVariableClass.SetDateFormat(_employeeSchema.EOBIJoinDate, _database) + ",";
            _query += (_employeeSchema.SESSIJoinDate.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) == "01/01/0001") ? "NULL," : GlobalVariableClass.SetDateFormat(_employeeSchema.SESSIJoinDate, _database) + ",";
            // RequestDate closes the run of fourteen date values and goes to REQUEST_DATE; all
            // fourteen follow the same 01/01/0001-to-NULL rule.
            _query += (_employeeSchema.RequestDate.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) == "01/01/0001") ? "NULL," : GlobalVariableClass.SetDateFormat(_employeeSchema.RequestDate, _database) + ",";
            // NoticePeriod is appended unquoted, so its text must already be a valid SQL number,
            // e.g. 30 gives 30,. The NULL branch is taken only when the member's ToString() text
            // is empty; if the member is numeric its text is never empty, so 0 is written as 0
            // rather than NULL.
            _query += (_employeeSchema.NoticePeriod.ToString() == string.Empty) ? "NULL," : _employeeSchema.NoticePeriod + ",";
            // ProbationDays goes to EMP_PROBATION_PERIOD; the space before its comma is harmless
            // in the SQL text.
            _query += (_employeeSchema.ProbationDays.ToString() == string.Empty) ? "NULL," : _employeeSchema.ProbationDays + " ,";
            // GenderId and the other Id members are written as quoted string literals even when
            // they hold numbers, e.g. GenderId 2 becomes '2'.
            _query += (_employeeSchema.GenderId.ToString() == string.Empty) ? "NULL," : "'" + _employeeSchema.GenderId.ToString().Replace("'", "''") + "' ,";
            _query += (_employeeSchema.MaritalStatusId.ToString() == string.Empty) ? "NULL," : "'" + _employeeSchema.MaritalStatusId.ToString().Replace("'", "''") + "',";
            // BirthPlace, ReligionId and the two addresses call ToString() on the member itself
            // before comparing, so a null member throws NullReferenceException here rather than
            // becoming NULL.
            _query += (_employeeSchema.BirthPlace.ToString() == string.Empty) ? "NULL," : "'" + _employeeSchema.BirthPlace.Replace("'", "''") + "',";
            _query += (_employeeSchema.ReligionId.ToString() == string.Empty) ? "NULL," : "'" + _employeeSchema.ReligionId.Replace("'", "''") + "',";
            // PermanentAddress fills EMP_PEMADDRESS and PresentAddress, on the next line, fills
            // EMP_PRTADDRESS; swapping these two lines would swap the stored addresses without any
            // error.
            _query += (_employeeSchema.PermanentAddress.ToString() == string.Empty) ? "NULL," : "'" + _employeeSchema.PermanentAddress.Replace("'", "''") + "',";
            _query += (_employeeSchema.PresentAddress.ToString() == string.Empty) ? "NULL," : "'" + _employeeSchema.PresentAddress.Replace("'", "''") + "',";
            _query += (_employeeSchema.PhoneNumber.ToString() == string.Empty) ? "NULL," : "'" + _employeeSchema.PhoneNumber.ToString().Replace("'", "''") + "',";
            _query += (_employeeSchema.CellNumber.ToString() == string.Empty) ? "NULL," : "'" + _employeeSchema.CellNumber.ToString().Replace("'", "''") + "',";
            _query += (_employeeSchema.Email.ToString() == string.Empty) ? "NULL," : "'" + _employeeSchema.Email.ToString().Replace("'", "''") + "',";
            _query += (_employeeSchema.NIC.ToString() == string.Empty) ? "NULL," : "'" + _employeeSchema.NIC.ToString().Replace("'", "''") + "',";
            _query += (_employeeSchema.EOBINumber.ToString() == string.Empty) ? "NULL," : "'" + _employeeSchema.EOBINumber.ToString().Replace("'", "''") + "',";
            _query += (_employeeSchema.NTN.ToString() == string.Empty) ? "NULL," : "'" + _employeeSchema.NTN.ToString().Replace("'", "''") + "',";
            _query += (_employeeSchema.SSN.ToString() == string.Empty) ? "NULL," : "'" + _employeeSchema.SSN.ToString().Replace("'", "''") + "',";
            // HealthCardNumber is the value for EMP_MEDICALNUMBER.
            _query += (_employeeSchema.HealthCardNumber.ToString() == string.Empty) ? "NULL," : "'" + _employeeSchema.HealthCardNumber.ToString().Replace("'", "''") + "',";
            // IsPresentAddress is a bool rendered as a bare 1 or 0 and is the value for
            // EMP_MAILINGADDRESS; it has no NULL branch, so false is always stored as 0.
            _query += _employeeSchema.IsPresentAddress ? "1," : "0,";
            // CityId and CountryId fill CTY_ID and CON_ID; CityIdPresent and CountryIdPresent
            // further down fill CTY_ID_PRESENT and CON_ID_PRESENT.
            _query += (_employeeSchema.CityId.ToString() == string.Empty) ? "NULL," : "'" + _employeeSchema.CityId.ToString().Replace("'", "''") + "',";
            _query += (_employeeSchema.CountryId.ToString() == string.Empty) ? "NULL," : "'" + _employeeSchema.CountryId.ToString().Replace("'", "''") + "',";
            _query += (_employeeSchema.LeaveGroupId.ToString() == string.Empty) ? "NULL," : "'" + _employeeSchema.LeaveGroupId.ToString().Replace("'", "''") + "',";
            _query += (_employeeSchema.AccessGroupId.ToString() == string.Empty) ? "NULL," : "'" + _employeeSchema.AccessGroupId.ToString().Replace("'", "''") + "',";
            _query += (_employeeSchema.User_ID.ToString() == string.Empty) ? "NULL," : "'" + _employeeSchema.User_ID.ToString().Replace("'", "''") + "',";
            _query += (_employeeSchema.CityIdPresent.ToString() == string.Empty) ? "NULL," : "'" + _employeeSchema.CityIdPresent.ToString().Replace("'", "''") + "',";
            _query += (_employeeSchema.CountryIdPresent.ToString() == string.Empty) ? "NULL," : "'" + _employeeSchema.CountryIdPresent.ToString().Replace("'", "''") + "',";
            _query += (_employeeSchema.LeaveType.ToString() == string.Empty) ? "NULL," : "'" + _employeeSchema.LeaveType.ToString().Replace("'", "''") + "',";
            // LeavePerPayment is appended unquoted, unlike LeaveType above, so its text must be a
            // valid SQL number.
            _query += (_employeeSchema.LeavePerPayment.ToString() == string.Empty) ? "NULL," : _employeeSchema.LeavePerPayment + ",";
            _query += (_employeeSchema.PhoneNumber2.ToString() == string.Empty) ? "NULL," : "'" + _employeeSchema.PhoneNumber2.ToString().Replace("'", "''") + "',";
            _query += (_employeeSchema.ExtNumber.ToString() == string.Empty) ? "NULL," : "'" + _employeeSchema.ExtNumber.ToString().Replace("'", "''") + "',";
            _query += (_employeeSchema.FaxNumber.ToString() == string.Empty) ? "NULL," : "'" + _employeeSchema.FaxNumber.ToString().Replace("'", "''") + "',";
            // Union through SESSIMember are all appended unquoted into the EMP_UNION to
            // EMP_SESSI_MEMBER columns, so each member's ToString() text must be something the
            // database accepts as a bare value, e.g. 1 or 0.
            _query += (_employeeSchema.Union.ToString() == string.Empty) ? "NULL," : _employeeSchema.Union + ",";
            _query += (_employeeSchema.Insurance.ToString() == string.Empty) ? "NULL," : _employeeSchema.Insurance + ",";
            _query += (_employeeSchema.LFA.ToString() == string.Empty) ? "NULL," : _employeeSchema.LFA + ",";
            _query += (_employeeSchema.Gratuity.ToString() == string.Empty) ? "NULL," : _employeeSchema.Gratuity + ",";
            _query += (_employeeSchema.PFInterest.ToString() == string.Empty) ? "NULL," : _employeeSchema.PFInterest + ",";
            _query += (_employeeSchema.Bonus.ToString() == string.Empty) ? "NULL," : _employeeSchema.Bonus + ",";
            _query += (_employeeSchema.Petrol.ToString() == string.Empty) ? "NULL," : _employeeSchema.Petrol + ",";
            _query += (_employeeSchema.Attendance.ToString() == string.Empty) ? "NULL," : _employeeSchema.Attendance + ",";
            _query += (_employeeSchema.PFMember.ToString() == string.Empty) ? "NULL," : _employeeSchema.PFMember + ",";
            _query += (_employeeSchema.PensionMember.ToString() == string.Empty) ? "NULL," : _employeeSchema.PensionMember + ",";
            _query += (_employeeSchema.MedicalMember.ToString() == string.Empty) ? "NULL," : _employeeSchema.MedicalMember + ",";
            _query += (_employeeSchema.EOBIMember.ToString() == string.Empty) ? "NULL," : _employeeSchema.EOBIMember + ",";
            _query += (_employeeSchema.SESSIMember.ToString() == string.Empty) ? "NULL," : _employeeSchema.SESSIMember + ",";
            // SESSINumber, BankId, BankAccountNo and ReferenceNo return to quoted literals,
            // filling EMP_SESSI_NO, BNK_ID, EMP_BANK_ACCOUNT and REF_NO.
            _query += (_employeeSchema.SESSINumber.ToString() == string.Empty) ? "NULL," : "'" + _employeeSchema.SESSINumber.ToString().Replace("'", "''") + "',";
            _query += (_employeeSchema.BankId.ToString() == string.Empty) ? "NULL," : "'" + _employeeSchema.BankId.ToString().Replace("'", "''") + "',";
            _query += (_employeeSchema.BankAccountNo.ToString() == string.Empty) ? "NULL," : "'" + _employeeSchema.BankAccountNo.ToString().Replace("'", "''") + "',";
            _query += (_employeeSchema.ReferenceNo.ToString() == string.Empty) ? "NULL," : "'" + _employeeSchema.ReferenceNo.ToString().Replace("'", "''") + "',";

            // Remarks and ScreenTag fill PEN_REMARKS and PEN_SCREEN_TAG, columns that only the
            // pending insert writes.
            _query += (_employeeSchema.Remarks.ToString() == string.Empty) ? "NULL," : "'" + _employeeSchema.Remarks.ToString().Replace("'", "''") + "',";
            _query += (_employeeSchema.ScreenTag.ToString() == string.Empty) ? "NULL," : "'" + _employeeSchema.ScreenTag.ToString().Replace("'", "''") + "',";
            // RequestStatus is the last value, so both branches close the VALUES list with )
            // instead of a comma. Any value added after it must take over the closing parenthesis,
            // and this line must go back to ending with a comma.
            _query += (_employeeSchema.RequestStatus.ToString() == string.Empty) ? "NULL)" : "'" + _employeeSchema.RequestStatus.ToString().Replace("'", "''") + "')";

            #endregion

            // ExecuteNonQuery runs the finished text as a plain command and returns the
            // affected-row count, normally 1 for this single-row insert; a constraint or syntax
            // failure is raised as an exception, not returned as 0.
            return _database.ExecuteNonQuery(CommandType.Text, _query);
        }

        /// <summary>
        /// Inserts the same employee values into SETUP_EMPLOYEE_APPROVED and returns
        /// ExecuteNonQuery's row count. Every shared column is rendered exactly as CreatePending
        /// renders it, so changing a value line in only one method leaves the two tables written
        /// differently. It runs as its own statement: nothing here ties it to a pending insert, so
        /// callers that need both rows must order and handle the two calls themselves.
        /// </summary>
        public int CreateApproved(IEnvelope _envelope)
        {
            // Each call obtains the default configured database afresh; no connection or state is
            // shared with CreatePending.
            Database _database = DatabaseFactory.CreateDatabase();

            EmployeeSchema _employeeSchema = (EmployeeSchema)_envelope.GetMaster();

            string _query = string.Empty;

            #region Query
            // This column list has 67 names: it matches the pending list up to REF_NO, then ends
            // with APP_REMARKS and APP_SCREEN_TAG and has no request-status column.
            _query += " INSERT INTO SETUP_EMPLOYEE_APPROVED(EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, EMP_FATHERNAME, EMP_DOB,EMP_JOINDATE,";
            _query += " EMP_APPOINTMENTDATE,EMP_JOINDATENEW,EMP_NICISSUEDATE, EMP_NICEXPIRYDATE,EMP_DATELEAVE,EMP_GRATUITYDATE,EMP_PF_JOINDATE,";
            _query += " EMP_PENSION_JOINDATE,EMP_MEDICALJOINDATE,EMP_EOBIJOINDATE,EMP_SESSI_JOINDATE,REQUEST_DATE,";
            _query += " EMP_NOTICEPERIOD,EMP_PROBATION_PERIOD,GEN_ID, MAT_ID, EMP_BIRTHPLACE, REL_ID, EMP_PEMADDRESS, EMP_PRTADDRESS, EMP_PHONE, EMP_CELL,";
            _query += " EMP_EMAIL, EMP_NIC,EMP_EOBI, EMP_NTN, EMP_SSN, EMP_MEDICALNUMBER, EMP_MAILINGADDRESS, CTY_ID,";
            _query += " CON_ID, LVG_ID, ACG_ID, USER_ID, CTY_ID_PRESENT, CON_ID_PRESENT,EMP_LEAVETYPE,EMP_LEAVEPERPAYMENT,EMP_PHONE2,EMP_EXT,";
            _query += " EMP_FAX,EMP_UNION,EMP_INSURANCE,EMP_LFA,EMP_GRATUITY,EMP_PF_INTEREST,EMP_BONUS,EMP_PETROL,EMP_ATTENDANCE,EMP_PF_MEMEBER,";
            _query += " EMP_PENSION_MEMBER,EMP_MEDICAL_MEMBER,EMP_EOBI_MEMBER,EMP_SESSI_MEMBER,EMP_SESSI_NO,BNK_ID,EMP_BANK_ACCOUNT,REF_NO,APP_REMARKS,APP_SCREEN_TAG) VALUES (";

            // Value rendering from here to ReferenceNo mirrors CreatePending exactly. That
            // includes NULL for empty strings, '' for a null ID or Code, and NULL for 01/01/0001
            // dates.
            _query += (_employeeSchema.ID == string.Empty) ? "NULL," : "'" + (_employeeSchema.ID ?? string.Empty).Replace("'", "''") + "',";
            _query += (_employeeSchema.Code == string.Empty) ? "NULL," : "'" + (_employeeSchema.Code ?? string.Empty).Replace("'", "''") + "',";
            _query += (_employeeSchema.FirstName == string.Empty) ? "NULL," : "'" + _employeeSchema.FirstName.Replace("'", "''") + "',";
            _query += (_employeeSchema.LastName == string.Empty) ? "NULL," : "'" + _employeeSchema.LastName.Replace("'", "''") + "',";
            _query += (_employeeSchema.FatherName == string.Empty) ? "NULL," : "'" + _employeeSchema.FatherName.Replace("'", "''") + "',";
            _query += (_employeeSchema.DateOfBirth.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) == "01/01/0001") ? "NULL," : GlobalVariableClass.SetDateFormat(_employeeSchema.DateOfBirth, _database) + ",";
            _query += (_employeeSchema.JoiningDate.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) == "01/01/0001") ? "NULL," : GlobalVariableClass.SetDateFormat(_employeeSchema.JoiningDate, _database) + ",";
            _query += (_employeeSchema.AppointmentDate.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) == "01/01/0001") ? "NULL," : GlobalVariableClass.SetDateFormat(_employeeSchema.AppointmentDate, _database) + ",";
            _query += (_employeeSchema.ConfirmationDate.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) == "01/01/0001") ? "NULL," : GlobalVariableClass.SetDateFormat(_employeeSchema.ConfirmationDate, _database) + ",";
            _query += (_employeeSchema.NICIssueDate.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) == "01/01/0001") ? "NULL," : GlobalVariableClass.SetDateFormat(_employeeSchema.NICIssueDate, _database) + ",";
            _query += (_employeeSchema.NICExpiryDate.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) == "01/01/0001") ? "NULL," : GlobalVariableClass.SetDateFormat(_employeeSchema.NICExpiryDate, _database) + ",";
            _query += (_employeeSchema.DateLeaving.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) == "01/01/0001") ? "NULL," : GlobalVariableClass.SetDateFormat(_employeeSchema.DateLeaving, _database) + ",";
            _query += (_employeeSchema.GratuityDate.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) == "01/01/0001") ? "NULL," : GlobalVariableClass.SetDateFormat(_employeeSchema.GratuityDate, _database) + ",";
            _query += (_employeeSchema.PFJoinDate.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) == "01/01/0001") ? "NULL," : GlobalVariableClass.SetDateFormat(_employeeSchema.PFJoinDate, _database) + ",";
            _query += (_employeeSchema.PensionJoinDate.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) == "01/01/0001") ? "NULL," : GlobalVariableClass.SetDateFormat(_employeeSchema.PensionJoinDate, _database) + ",";
            _query += (_employeeSchema.MedicalJoinDate.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) == "01/01/0001") ? "NULL," : GlobalVariableClass.SetDateFormat(_employeeSchema.MedicalJoinDate, _database) + ",";
            _query += (_employeeSchema.EOBIJoinDate.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) == "01/01/0001") ? "NULL," : GlobalVariableClass.SetDateFormat(_employeeSchema.EOBIJoinDate, _database) + ",";
            _query += (_employeeSchema.SESSIJoinDate.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) == "01/01/0001") ? "NULL," : GlobalVariableClass.SetDateFormat(_employeeSchema.SESSIJoinDate, _database) + ",";
            // RequestDate is still written to REQUEST_DATE here, so an approved row keeps the
            // request date carried by the schema.
            _query += (_employeeSchema.RequestDate.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) == "01/01/0001") ? "NULL," : GlobalVariableClass.SetDateFormat(_employeeSchema.RequestDate, _database) + ",";
            _query += (_employeeSchema.NoticePeriod.ToString() == string.Empty) ? "NULL," : _employeeSchema.NoticePeriod + ",";
            _query += (_employeeSchema.ProbationDays.ToString() == string.Empty) ? "NULL," : _employeeSchema.ProbationDays + " ,";
            _query += (_employeeSchema.GenderId.ToString() == string.Empty) ? "NULL," : "'" + _employeeSchema.GenderId.ToString().Replace("'", "''") + "' ,";
            _query += (_employeeSchema.MaritalStatusId.ToString() == string.Empty) ? "NULL," : "'" + _employeeSchema.MaritalStatusId.ToString().Replace("'", "''") + "',";
            _query += (_employeeSchema.BirthPlace.ToString() == string.Empty) ? "NULL," : "'" + _employeeSchema.BirthPlace.Replace("'", "''") + "',";
            _query += (_employeeSchema.ReligionId.ToString() == string.Empty) ? "NULL," : "'" + _employeeSchema.ReligionId.Replace("'", "''") + "',";
            _query += (_employeeSchema.PermanentAddress.ToString() == string.Empty) ? "NULL," : "'" + _employeeSchema.PermanentAddress.Replace("'", "''") + "',";
            _query += (_employeeSchema.PresentAddress.ToString() == string.Empty) ? "NULL," : "'" + _employeeSchema.PresentAddress.Replace("'", "''") + "',";
            _query += (_employeeSchema.PhoneNumber.ToString() == string.Empty) ? "NULL," : "'" + _employeeSchema.PhoneNumber.ToString().Replace("'", "''") + "',";
            _query += (_employeeSchema.CellNumber.ToString() == string.Empty) ? "NULL," : "'" + _employeeSchema.CellNumber.ToString().Replace("'", "''") + "',";
            _query += (_employeeSchema.Email.ToString() == string.Empty) ? "NULL," : "'" + _employeeSchema.Email.ToString().Replace("'", "''") + "',";
            _query += (_employeeSchema.NIC.ToString() == string.Empty) ? "NULL," : "'" + _employeeSchema.NIC.ToString().Replace("'", "''") + "',";
            _query += (_employeeSchema.EOBINumber.ToString() == string.Empty) ? "NULL," : "'" + _employeeSchema.EOBINumber.ToString().Replace("'", "''") + "',";
            _query += (_employeeSchema.NTN.ToString() == string.Empty) ? "NULL," : "'" + _employeeSchema.NTN.ToString().Replace("'", "''") + "',";
            _query += (_employeeSchema.SSN.ToString() == string.Empty) ? "NULL," : "'" + _employeeSchema.SSN.ToString().Replace("'", "''") + "',";
            _query += (_employeeSchema.HealthCardNumber.ToString() == string.Empty) ? "NULL," : "'" + _employeeSchema.HealthCardNumber.ToString().Replace("'", "''") + "',";
            _query += _employeeSchema.IsPresentAddress ? "1," : "0,";
            _query += (_employeeSchema.CityId.ToString() == string.Empty) ? "NULL," : "'" + _employeeSchema.CityId.ToString().Replace("'", "''") + "',";
            _query += (_employeeSchema.CountryId.ToString() == string.Empty) ? "NULL," : "'" + _employeeSchema.CountryId.ToString().Replace("'", "''") + "',";
            _query += (_employeeSchema.LeaveGroupId.ToString() == string.Empty) ? "NULL," : "'" + _employeeSchema.LeaveGroupId.ToString().Replace("'", "''") + "',";
            _query += (_employeeSchema.AccessGroupId.ToString() == string.Empty) ? "NULL," : "'" + _employeeSchema.AccessGroupId.ToString().Replace("'", "''") + "',";
            _query += (_employeeSchema.User_ID.ToString() == string.Empty) ? "NULL," : "'" + _employeeSchema.User_ID.ToString().Replace("'", "''") + "',";
            _query += (_employeeSchema.CityIdPresent.ToString() == string.Empty) ? "NULL," : "'" + _employeeSchema.CityIdPresent.ToString().Replace("'", "''") + "',";
            _query += (_employeeSchema.CountryIdPresent.ToString() == string.Empty) ? "NULL," : "'" + _employeeSchema.CountryIdPresent.ToString().Replace("'", "''") + "',";
            _query += (_employeeSchema.LeaveType.ToString() == string.Empty) ? "NULL," : "'" + _employeeSchema.LeaveType.ToString().Replace("'", "''") + "',";
            _query += (_employeeSchema.LeavePerPayment.ToString() == string.Empty) ? "NULL," : _employeeSchema.LeavePerPayment + ",";
            _query += (_employeeSchema.PhoneNumber2.ToString() == string.Empty) ? "NULL," : "'" + _employeeSchema.PhoneNumber2.ToString().Replace("'", "''") + "',";
            _query += (_employeeSchema.ExtNumber.ToString() == string.Empty) ? "NULL," : "'" + _employeeSchema.ExtNumber.ToString().Replace("'", "''") + "',";
            _query += (_employeeSchema.FaxNumber.ToString() == string.Empty) ? "NULL," : "'" + _employeeSchema.FaxNumber.ToString().Replace("'", "''") + "',";
            // The unquoted flag values from Union to SESSIMember again need text that the database
            // accepts as a bare value.
            _query += (_employeeSchema.Union.ToString() == string.Empty) ? "NULL," : _employeeSchema.Union + ",";
            _query += (_employeeSchema.Insurance.ToString() == string.Empty) ? "NULL," : _employeeSchema.Insurance + ",";
            _query += (_employeeSchema.LFA.ToString() == string.Empty) ? "NULL," : _employeeSchema.LFA + ",";
            _query += (_employeeSchema.Gratuity.ToString() == string.Empty) ? "NULL," : _employeeSchema.Gratuity + ",";
            _query += (_employeeSchema.PFInterest.ToString() == string.Empty) ? "NULL," : _employeeSchema.PFInterest + ",";
            _query += (_employeeSchema.Bonus.ToString() == string.Empty) ? "NULL," : _employeeSchema.Bonus + ",";
            _query += (_employeeSchema.Petrol.ToString() == string.Empty) ? "NULL," : _employeeSchema.Petrol + ",";
            _query += (_employeeSchema.Attendance.ToString() == string.Empty) ? "NULL," : _employeeSchema.Attendance + ",";
            _query += (_employeeSchema.PFMember.ToString() == string.Empty) ? "NULL," : _employeeSchema.PFMember + ",";
            _query += (_employeeSchema.PensionMember.ToString() == string.Empty) ? "NULL," : _employeeSchema.PensionMember + ",";
            _query += (_employeeSchema.MedicalMember.ToString() == string.Empty) ? "NULL," : _employeeSchema.MedicalMember + ",";
            _query += (_employeeSchema.EOBIMember.ToString() == string.Empty) ? "NULL," : _employeeSchema.EOBIMember + ",";
            _query += (_employeeSchema.SESSIMember.ToString() == string.Empty) ? "NULL," : _employeeSchema.SESSIMember + ",";
            _query += (_employeeSchema.SESSINumber.ToString() == string.Empty) ? "NULL," : "'" + _employeeSchema.SESSINumber.ToString().Replace("'", "''") + "',";
            _query += (_employeeSchema.BankId.ToString() == string.Empty) ? "NULL," : "'" + _employeeSchema.BankId.ToString().Replace("'", "''") + "',";
            _query += (_employeeSchema.BankAccountNo.ToString() == string.Empty) ? "NULL," : "'" + _employeeSchema.BankAccountNo.ToString().Replace("'", "''") + "',";
            _query += (_employeeSchema.ReferenceNo.ToString() == string.Empty) ? "NULL," : "'" + _employeeSchema.ReferenceNo.ToString().Replace("'", "''") + "',";

            // Remarks fills APP_REMARKS; the schema's RequestStatus is never read in this method.
            _query += (_employeeSchema.Remarks.ToString() == string.Empty) ? "NULL," : "'" + _employeeSchema.Remarks.ToString().Replace("'", "''") + "',";
            // ScreenTag is the last value here, so it closes the VALUES list with ); adding a
            // column after APP_SCREEN_TAG means moving the parenthesis to the new last line.
            _query += (_employeeSchema.ScreenTag.ToString() == string.Empty) ? "NULL)" : "'" + _employeeSchema.ScreenTag.ToString().Replace("'", "''") + "')";

            #endregion

            // Returns the affected-row count from the single INSERT, normally 1; failures surface
            // as exceptions.
            return _database.ExecuteNonQuery(CommandType.Text, _query);
        }
        #endregion
    }
}
