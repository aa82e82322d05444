/*
 * Reads and writes employee and document-request rows for a data layer in which every method
 * builds its own SQL text and runs it on the default database from DatabaseFactory.CreateDatabase.
 * Queries return a scalar, a row count from ExecuteNonQuery, or a DataSet wrapped as the master of
 * a new Envelope. Document requests use a header table, DOCS_REQUEST1, and a detail table,
 * DOCS_REQUEST2, joined on doc_request_id and ordered by Req_Seq. SelectMaxDocReqId supplies the
 * next header id, and each detail insert numbers itself from SelecttMaxSequenceNumber, so sequence
 * 1 marks the initiator and the highest sequence marks the latest action. Employee methods take an
 * EmployeeSchema from the envelope's master, put single-quoted string values through EscapeSql or
 * Replace, and keep no state between calls.
 */
using System;
using System.Linq;
using System.Text;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE.SchemaClasses;
using TORSADEX.HR.HRIS.CORE;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
using System.Data;
namespace TORSADEX.HR.HRIS.SETUP.DATA
{
    public partial class Employee : IDBEmployee, ICRUDOperations
    {
        #region IDBEmployee Members
        /// <summary>
        /// Returns MAX(doc_request_id) + 1, so a highest id of 41 gives 42. On an empty table MAX
        /// yields NULL, which ExecuteScalar returns as DBNull, so the result is 0, not 1.
        /// </summary>
        public int SelectMaxDocReqId()
        {
            Database dbb = DatabaseFactory.CreateDatabase();
            string query = string.Empty;
            query = "select max(doc_request_id) as req_id from DOCS_REQUEST1";
            object val = dbb.ExecuteScalar(CommandType.Text, query);
            if (val != DBNull.Value)
            {
                return Convert.ToInt32(val) + 1;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// The INSERT has no column list, so values must follow the physical column order of
        /// DOCS_REQUEST1: id, date, remarks, status, active, post, company, current stage, guid,
        /// workflow id and employee id. Numeric fields go in unquoted, and the company id is read
        /// from Utilities.GetCurrentCompanyID when the row is written, not from the schema.
        /// </summary>
        public int InsertDocumentRequest(IEnvelope _ev)
        {
            Database dbb = DatabaseFactory.CreateDatabase();
            DocRequestSchema doc_shema = (DocRequestSchema)_ev.GetMaster();
            StringBuilder sql=new StringBuilder();
            sql.Append("INSERT INTO DOCS_REQUEST1 VALUES (");
            sql.Append(doc_shema.Request_id + ",");
            // The date literal comes from GlobalVariableClass.SetDateFormat, which is given this
            // Database, and it is appended without quotes of its own.
            sql.Append(" " + GlobalVariableClass.SetDateFormat(doc_shema.Request_date, dbb) + ",");
            sql.Append(" '" + EscapeSql(doc_shema.Request_Remarks) + "',");
            sql.Append(doc_shema.Request_Status_id + ",");
            sql.Append(doc_shema.Request_Active + ",");
            sql.Append(doc_shema.Request_Post + ",");
            sql.Append(TORSADEX.HR.HRIS.CORE.Utilities.GetCurrentCompanyID() + ",");
            sql.Append(doc_shema.Request_CurrentStage + ",");
            // A null guid, workflow id or employee id becomes the empty literal '', because
            // concatenating a null string adds nothing.
            sql.Append(" '" + EscapeSql(Convert.ToString(doc_shema.doc_guid)) + "',");
            sql.Append(" '" + EscapeSql(Convert.ToString(doc_shema.Wf_id)) + "',");
            sql.Append(" '" + EscapeSql(Convert.ToString(doc_shema.emp_id)) + "')");
            return dbb.ExecuteNonQuery(CommandType.Text, sql.ToString());
        }

        /// <summary>
        /// Writes one detail row from the envelope's detail schema, again by column position.
        /// Req_Seq is the request's current maximum plus one, so the first detail row of a request
        /// gets 1 and a request that already has rows 1 and 2 gets 3.
        /// </summary>
        public int InsertDocumentRequestDetail(IEnvelope _ev)
        {
            Database dbb = DatabaseFactory.CreateDatabase();
            DocRequestDetailSchema doc_detail = (DocRequestDetailSchema)_ev.GetDetail();
       
            StringBuilder sql = new StringBuilder();
            sql.Append("INSERT INTO DOCS_REQUEST2 VALUES (");
            sql.Append(doc_detail.RequestID + ",");
            sql.Append(SelecttMaxSequenceNumber(doc_detail.RequestID) + 1 + ",");
            // Replace is called directly on RequestActionBy, RequestComments and RequestSubmitTo.
            // Each must be non-null, or a NullReferenceException is thrown before any SQL runs.
            sql.Append(" '" + doc_detail.RequestActionBy.Replace("'", "''") + "',");
            sql.Append(" " + GlobalVariableClass.SetDateFormat(doc_detail.RequestActionDateTime, dbb) + ",");
            sql.Append(" '" + doc_detail.RequestComments.Replace("'", "''") + "',");
            sql.Append(" '" + doc_detail.RequestSubmitTo.Replace("'", "''") + "',");
            sql.Append(doc_detail.RequestAction + ",");
            sql.Append(TORSADEX.HR.HRIS.CORE.Utilities.GetCurrentCompanyID() + ",");
            sql.Append(doc_detail.Detail_currentstage + ")");
            return dbb.ExecuteNonQuery(CommandType.Text, sql.ToString());
        }
        /// <summary>
        /// Returns the raw maximum Req_Seq for the request, or 0 when it has no detail rows. The
        /// caller adds the 1.
        /// </summary>
        private int SelecttMaxSequenceNumber(int Req_id)
        {
            Database dbb = DatabaseFactory.CreateDatabase();
            object val = dbb.ExecuteScalar(CommandType.Text, "SELECT MAX(Req_Seq) AS MAXSEQUENCE FROM DOCS_REQUEST2 WHERE DOCS_REQUEST2.DOC_REQUEST_ID =" + Req_id);
            if (val != DBNull.Value)
            {
                return Convert.ToInt32(val);
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// A matching employee whose USER_ID is NULL yields null. When no employee matches,
        /// ExecuteScalar returns a plain null rather than DBNull, and Convert.ToString turns that
        /// into an empty string.
        /// </summary>
        public string GetUserIdOfEmployee(string id)
        {
            Database dbb = DatabaseFactory.CreateDatabase();
            object val = dbb.ExecuteScalar(CommandType.Text, "SELECT USER_ID FROM SETUP_EMPLOYEE WHERE EMP_ID ='" + EscapeSql(id) + "'");
            if (val != DBNull.Value)
            {
                return Convert.ToString(val);
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Returns one row per request: all header columns plus the detail row whose Req_Seq equals
        /// that request's maximum, found by the correlated subquery. The inner join leaves out
        /// requests that have no detail rows.
        /// </summary>
        public IEnvelope GetAllRequestDocument()
        {
            Database dbb = DatabaseFactory.CreateDatabase();
            IEnvelope objenvelope = new Envelope();
            string query = string.Empty;
            query = @"SELECT DOCS_REQUEST1.*,DOCS_REQUEST2.Req_Seq,DOCS_REQUEST2.Req_Actionby,DOCS_REQUEST2.Req_Action_Datetime
	                ,DOCS_REQUEST2.Req_Comments,DOCS_REQUEST2.Req_Action FROM DOCS_REQUEST1
                    INNER JOIN DOCS_REQUEST2 ON DOCS_REQUEST1.DOC_REQUEST_ID = DOCS_REQUEST2.DOC_REQUEST_ID
                    WHERE DOCS_REQUEST2.Req_Seq = (SELECT MAX(Req_Seq) FROM DOCS_REQUEST2 docs WHERE DOCS_REQUEST1.DOC_REQUEST_ID = docs.DOC_REQUEST_ID)";

            DataSet ds = dbb.ExecuteDataSet(CommandType.Text, query);
            objenvelope.SetMaster(ds);
            return objenvelope;
        }
        /// <summary>
        /// Looks up the full name of the employee recorded as req_actionby on sequence 1 of the
        /// request. That is the row the first InsertDocumentRequestDetail call writes. The result
        /// is a master DataSet with the single column Intiator_Name.
        /// </summary>
        public IEnvelope GetMinRequestDocument(int reqid)
        {
            Database dbb = DatabaseFactory.CreateDatabase();
            IEnvelope objenvelope = new Envelope();
            string query = string.Empty;
            DataSet ds;
			// The provider is detected from the provider factory's ToString text. Oracle
			// concatenates strings with ||, and every other provider takes the branch below, which
			// uses +.
			if(dbb.DbProviderFactory.ToString().Contains("OracleClient"))
			{
				query =@"SELECT emp.emp_firstname || ' ' || emp.emp_lastname as Intiator_Name FROM setup_employee emp
                WHERE emp.emp_id = (SELECT req_actionby FROM docs_request2 WHERE req_seq      = 1 AND doc_request_id = "+ reqid + " )";
				
                ds = dbb.ExecuteDataSet(CommandType.Text, query);
             objenvelope.SetMaster(ds);
                return objenvelope;
			}
            // This query matches the Oracle one except for the concatenation operator. A change to
            // one should be made in both.
            query =@"SELECT emp.emp_firstname + ' ' + emp.emp_lastname as Intiator_Name FROM setup_employee emp
                WHERE emp.emp_id = (SELECT req_actionby FROM docs_request2 WHERE req_seq      = 1 AND doc_request_id = "+ reqid + " )";
            ds = dbb.ExecuteDataSet(CommandType.Text, query);
             objenvelope.SetMaster(ds);
             return objenvelope;

          
        }
        /// <summary>
        /// Returns the doc_guid of the request header as a string. It returns null when the column
        /// is NULL, and an empty string when no header row has that id, because ExecuteScalar then
        /// returns null instead of DBNull.
        /// </summary>
        public string SelectSpecificDocIdbyReqNo(int reqid)
        {
            Database dbb = DatabaseFactory.CreateDatabase();
            string query = string.Empty;
            query = " select doc_guid as doc_id from docs_request1 where doc_request_id = " + reqid;

            object val = dbb.ExecuteScalar(CommandType.Text, query);
            if (val != DBNull.Value)
            {
                return Convert.ToString(val);
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Returns every document_temp row that matches both the guid and the employee id, as the
        /// envelope's master DataSet.
        /// </summary>
        public IEnvelope SelectDocumentByEmpIdAndDocId(string empid, string doc_id)
        {
            Database dbb = DatabaseFactory.CreateDatabase();
            IEnvelope objenvelope = new Envelope();
            string query = string.Empty;
            DataSet ds;
            query = "select * from document_temp where DOC_GUID = '" + EscapeSql(doc_id) + "' and EMP_ID = '" + EscapeSql(empid) + "'";

            ds = dbb.ExecuteDataSet(CommandType.Text, query);
            objenvelope.SetMaster(ds);
            return objenvelope;
        }
        /// <summary>
        /// Builds an INSERT with an explicit column list and then appends the values one by one in
        /// the same order. A column added to the list needs its value at the same position, or
        /// every later value shifts by one. A null or empty string becomes NULL instead of ''.
        /// </summary>
        public int Create(IEnvelope _envelope)
        {
            Database db = DatabaseFactory.CreateDatabase();
            EmployeeSchema schema = (EmployeeSchema)_envelope.GetMaster();
            string query = string.Empty;
            // query is still empty here, so += query + ... leaves just the literal text.
            query += query + " INSERT INTO SETUP_EMPLOYEE(EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, EMP_FATHERNAME, ";
            query += " EMP_PROBATION_PERIOD,GEN_ID, MAT_ID,EMP_BIRTHPLACE, REL_ID, EMP_PEMADDRESS,EMP_PRTADDRESS,  ";
            query += " EMP_PHONE, EMP_CELL, EMP_EMAIL, EMP_NIC,EMP_EOBI, EMP_NTN, EMP_SSN, EMP_MEDICALNUMBER, ";
            query += " EMP_MAILINGADDRESS,CTY_ID, CON_ID, BLG_ID, LVG_ID, ACG_ID, USER_ID, CTY_ID_PRESENT, CON_ID_PRESENT,";
            query += " EMP_WWID,EMP_CONTRACTUAL_TAG,EMP_OUTSOURCE_TAG,";
            query += " EMP_DOB,EMP_JOINDATE,EMP_APPOINTMENTDATE,EMP_JOINDATENEW,EMP_NICISSUEDATE,EMP_NICEXPIRYDATE,";
            query += " EMP_CONTRACT_START_DATE,EMP_CONTRACT_END_DATE,EMP_SESSI_JOINDATE,EMP_EOBIJOINDATE,";
            query += " EMP_EOBI_MEMBER,EMP_SESSI_MEMBER,EMP_SESSI_NO,EMP_MULTI_BANK,BNK_ID,EMP_BANK_ACCOUNT,";
            query += " EMP_QUALIFICATION,EMP_PASSPORT_NO,EMP_SPOUSENAME,ETHNICITY_CODE,FIRST_LANGUAGE,SECOND_LANGUAGE,THIRD_LANGUAGE,EMP_EMERGENCY_ADDRESS,EMP_DRIV_LICENSE,EMP_DOMICILE,EMP_RFID_NO,EMP_PREFIX) VALUES (";
            query += string.IsNullOrEmpty(schema.ID) ? "NULL," : "'" + EscapeSql(schema.ID) + "',";
            query += string.IsNullOrEmpty(schema.Code) ? "NULL," : "'" + schema.Code.Replace("'", "''") + "',";
            query += string.IsNullOrEmpty(schema.FirstName) ? "NULL," : "'" + schema.FirstName.Replace("'", "''") + "',";
            query += string.IsNullOrEmpty(schema.LastName) ? "NULL," : "'" + schema.LastName.Replace("'", "''") + "',";
            query += string.IsNullOrEmpty(schema.FatherName) ? "NULL," : "'" + schema.FatherName.Replace("'", "''") + "',";
            // For non-string fields the emptiness test runs on ToString(). The value is then
            // written as a quoted literal, so a ProbationDays of 90 becomes '90'.
            query += string.IsNullOrEmpty(schema.ProbationDays.ToString()) ? "NULL," : "'" + schema.ProbationDays + "',";
            query += string.IsNullOrEmpty(schema.GenderId) ? "NULL," : "'" + EscapeSql(schema.GenderId) + "',";
            query += string.IsNullOrEmpty(schema.MaritalStatusId) ? "NULL," : "'" + EscapeSql(schema.MaritalStatusId) + "',";
            query += string.IsNullOrEmpty(schema.BirthPlace) ? "NULL," : "'" + schema.BirthPlace.Replace("'", "''") + "',";
            query += string.IsNullOrEmpty(schema.ReligionId) ? "NULL," : "'" + EscapeSql(schema.ReligionId) + "',";
            query += string.IsNullOrEmpty(schema.PermanentAddress) ? "NULL," : "'" + schema.PermanentAddress.Replace("'", "''") + "',";
            query += string.IsNullOrEmpty(schema.PresentAddress) ? "NULL," : "'" + schema.PresentAddress.Replace("'", "''") + "',";
            query += string.IsNullOrEmpty(schema.PhoneNumber) ? "NULL," : "'" + schema.PhoneNumber.Replace("'", "''") + "',";
            query += string.IsNullOrEmpty(schema.CellNumber) ? "NULL," : "'" + schema.CellNumber.Replace("'", "''") + "',";
            query += string.IsNullOrEmpty(schema.Email) ? "NULL," : "'" + schema.Email.Replace("'", "''") + "',";
            query += string.IsNullOrEmpty(schema.NIC) ? "NULL," : "'" + schema.NIC.Replace("'", "''") + "',";
            query += string.IsNullOrEmpty(schema.EOBINumber) ? "NULL," : "'" + schema.EOBINumber.Replace("'", "''") + "',";
            query += string.IsNullOrEmpty(schema.NTN) ? "NULL," : "'" + schema.NTN.Replace("'", "''") + "',";
            query += string.IsNullOrEmpty(schema.SSN) ? "NULL," : "'" + schema.SSN.Replace("'", "''") + "',";
            query += string.IsNullOrEmpty(schema.HealthCardNumber) ? "NULL," : "'" + schema.HealthCardNumber.Replace("'", "''") + "',";
            // EMP_MAILINGADDRESS is stored as 1 when IsPresentAddress is set, and as 0 otherwise.
            if (schema.IsPresentAddress)
            {
                query += "1,";
            }
            else
            {
                query += "0,";
            }
            query += string.IsNullOrEmpty(schema.CityId) ? "NULL," : "'" + EscapeSql(schema.CityId) + "',";
            query += string.IsNullOrEmpty(schema.CountryId) ? "NULL," : "'" + EscapeSql(schema.CountryId) + "',";
            query += string.IsNullOrEmpty(schema.BloodGroup) ? "NULL," : "'" + EscapeSql(schema.BloodGroup) + "',";
            query += string.IsNullOrEmpty(schema.LeaveGroupId) ? "NULL," : "'" + EscapeSql(schema.LeaveGroupId) + "',";
            query += string.IsNullOrEmpty(schema.AccessGroupId) ? "NULL," : "'" + EscapeSql(schema.AccessGroupId) + "',";
            // USER_ID is always inserted as NULL. Only UpdateEmployeeUserID or Update sets it
            // afterwards.
            query += " NULL,";
            query += string.IsNullOrEmpty(schema.CityIdPresent) ? "NULL," : "'" + EscapeSql(schema.CityIdPresent) + "',";
            query += string.IsNullOrEmpty(schema.CountryIdPresent) ? "NULL," : "'" + EscapeSql(schema.CountryIdPresent) + "',";
            query += string.IsNullOrEmpty(schema.WWID) ? "NULL," : "'" + schema.WWID.Replace("'", "''") + "',";
            query += string.IsNullOrEmpty(schema.ContractualTag.ToString()) ? "NULL," : "'" + schema.ContractualTag + "',";
            query += string.IsNullOrEmpty(schema.OutSourceTag.ToString()) ? "NULL," : "'" + schema.OutSourceTag + "',";
            // A DateTime left at its default, 01/01/0001, counts as not entered and is stored as
            // NULL. Any other date goes through SetDateFormat.
            query += schema.DateOfBirth.ToString("MM/dd/yyyy") == "01/01/0001" ? "NULL," : GlobalVariableClass.SetDateFormat(schema.DateOfBirth, db) + ",";
            query += schema.JoiningDate.ToString("MM/dd/yyyy") == "01/01/0001" ? "NULL," : GlobalVariableClass.SetDateFormat(schema.JoiningDate, db) + ",";
            query += schema.AppointmentDate.ToString("MM/dd/yyyy") == "01/01/0001" ? "NULL," : GlobalVariableClass.SetDateFormat(schema.AppointmentDate, db) + ",";
            // Position decides the column: ConfirmationDate lands in EMP_JOINDATENEW, which is the
            // fourth date column in the list.
            query += schema.ConfirmationDate.ToString("MM/dd/yyyy") == "01/01/0001" ? "NULL," : GlobalVariableClass.SetDateFormat(schema.ConfirmationDate, db) + ",";
            query += schema.NICIssueDate.ToString("MM/dd/yyyy") == "01/01/0001" ? "NULL," : GlobalVariableClass.SetDateFormat(schema.NICIssueDate, db) + ",";
            query += schema.NICExpiryDate.ToString("MM/dd/yyyy") == "01/01/0001" ? "NULL," : GlobalVariableClass.SetDateFormat(schema.NICExpiryDate, db) + ",";
            query += schema.ContractualStartDate.ToString("MM/dd/yyyy") == "01/01/0001" ? "NULL," : GlobalVariableClass.SetDateFormat(schema.ContractualStartDate, db) + ",";
            query += schema.ContractualEndDate.ToString("MM/dd/yyyy") == "01/01/0001" ? "NULL," : GlobalVariableClass.SetDateFormat(schema.ContractualEndDate, db) + ",";
            query += schema.SESSIJoinDate.ToString("MM/dd/yyyy") == "01/01/0001" ? "NULL," : GlobalVariableClass.SetDateFormat(schema.SESSIJoinDate, db) + ",";
            query += schema.EOBIJoinDate.ToString("MM/dd/yyyy") == "01/01/0001" ? "NULL," : GlobalVariableClass.SetDateFormat(schema.EOBIJoinDate, db) + ",";
            query += string.IsNullOrEmpty(schema.EOBIMember.ToString()) ? "NULL," : "'" + schema.EOBIMember + "',";
            query += string.IsNullOrEmpty(schema.SESSIMember.ToString()) ? "NULL," : "'" + schema.SESSIMember + "',";
            query += string.IsNullOrEmpty(schema.SESSINumber) ? "NULL," : "'" + schema.SESSINumber.Replace("'", "''") + "',";
            query += string.IsNullOrEmpty(schema.MultiBankTag.ToString()) ? "NULL," : "'" + schema.MultiBankTag + "',";
            query += string.IsNullOrEmpty(schema.BankId) ? "NULL," : "'" + EscapeSql(schema.BankId) + "',";
            query += string.IsNullOrEmpty(schema.BankAccountNo) ? "NULL," : "'" + schema.BankAccountNo.Replace("'", "''") + "',";
            query += string.IsNullOrEmpty(schema.Qualification) ? "NULL," : "'" + schema.Qualification.Replace("'", "''") + "',";
            query += string.IsNullOrEmpty(schema.PassportNo) ? "NULL," : "'" + schema.PassportNo.Replace("'", "''") + "',";
            query += string.IsNullOrEmpty(schema.EmpSpouse) ? "NULL," : "'" + schema.EmpSpouse.Replace("'", "''") + "',";
            query += string.IsNullOrEmpty(schema.ETHNICITY_CODE) ? "NULL," : "'" + schema.ETHNICITY_CODE.Replace("'", "''") + "',";
            query += string.IsNullOrEmpty(schema.First_Language) ? "NULL," : "'" + schema.First_Language.Replace("'", "''") + "',";
            query += string.IsNullOrEmpty(schema.Second_Language) ? "NULL," : "'" + schema.Second_Language.Replace("'", "''") + "',";
            query += string.IsNullOrEmpty(schema.Third_Language) ? "NULL," : "'" + schema.Third_Language.Replace("'", "''") + "',";
            query += string.IsNullOrEmpty(schema.emer_address) ? "NULL," : "'" + schema.emer_address.Replace("'", "''") + "',";
            query += string.IsNullOrEmpty(schema.DrivingLicenseNo) ? "NULL," : "'" + schema.DrivingLicenseNo.Replace("'", "''") + "',";
            query += string.IsNullOrEmpty(schema.Domicile) ? "NULL," : "'" + schema.Domicile.Replace("'", "''") + "',";
            query += string.IsNullOrEmpty(schema.RFID) ? "NULL," : "'" + schema.RFID.Replace("'", "''") + "',";
            // The last value closes the VALUES list, so it ends with ) instead of a comma.
            query += string.IsNullOrEmpty(schema.EMP_PFXNAME) ? "NULL)" : "'" + schema.EMP_PFXNAME.Replace("'", "''") + "')";
            return db.ExecuteNonQuery(CommandType.Text, query);
        }

        /// <summary>
        /// Marks every pending_candidates row with this EMP_CODE as Accepted. The returned row
        /// count is 0 when no candidate matches.
        /// </summary>
        public int UpdatePendingEmployeeStatus(string _code)
        {
            string sql = "UPDATE pending_candidates SET STATUS='Accepted' WHERE EMP_CODE='" + EscapeSql(_code) + "'";
            Database Db = DatabaseFactory.CreateDatabase();
            return Db.ExecuteNonQuery(CommandType.Text, sql);
        }

        /// <summary>
        /// Stores the given code as PDV_VALUE on the PR_DEFAULT_VALUES row whose PDV_DESC is
        /// NEWEMPLOYEE. This overwrites the previous value.
        /// </summary>
        public int UpdateEmployeeCode(string _code)
        {
            string sql = "UPDATE PR_DEFAULT_VALUES SET PDV_VALUE = '" + EscapeSql(_code) + "' WHERE PDV_DESC = 'NEWEMPLOYEE'";
            Database Db = DatabaseFactory.CreateDatabase();
            return Db.ExecuteNonQuery(CommandType.Text, sql);
        }
        /// <summary>
        /// Mirrors UpdatePendingEmployeeStatus but sets STATUS to Rejected.
        /// </summary>
        public int RejectPendingEmployees(string _code)
        {
            string sql = "UPDATE pending_candidates SET STATUS='Rejected' WHERE EMP_CODE='" + EscapeSql(_code) + "'";
            Database Db = DatabaseFactory.CreateDatabase();
            return Db.ExecuteNonQuery(CommandType.Text, sql);
        }

        /// <summary>
        /// Changes only USER_ID for the employee with schema.ID. User_ID is dereferenced through
        /// Replace, so it must be non-null here. To clear it, Update writes NULL when User_ID is
        /// empty.
        /// </summary>
        public int UpdateEmployeeUserID(IEnvelope _envelope)
        {
            EmployeeSchema schema = (EmployeeSchema)_envelope.GetMaster();
            string query = @"UPDATE SETUP_EMPLOYEE SET
							USER_ID='" + schema.User_ID.Replace("'", "''") + @"'
							WHERE EMP_ID ='" + EscapeSql(schema.ID) + "'";
            Database Db = DatabaseFactory.CreateDatabase();
            return Db.ExecuteNonQuery(CommandType.Text, query.ToString());
        }
        /// <summary>
        /// Returns all SETUP_EMPLOYEE rows whose USER_ID equals the schema's User_ID. An empty
        /// master table means no employee holds that user id.
        /// </summary>
        public IEnvelope Is_UserID_Exist(IEnvelope _envelope)
        {
            EmployeeSchema schema = (EmployeeSchema)_envelope.GetMaster();
            Database db = DatabaseFactory.CreateDatabase();
            string query = "SELECT * FROM SETUP_EMPLOYEE WHERE USER_ID  = '" + EscapeSql(schema.User_ID) + "'";
            DataSet ds = db.ExecuteDataSet(CommandType.Text, query);
            IEnvelope objenvelope = new Envelope();
            objenvelope.SetMaster(ds);
            return objenvelope;
        }
        /// <summary>
        /// Overwrites the listed columns of the employee whose EMP_ID is schema.ID and returns the
        /// affected row count, which is 0 if the id is unknown. Unlike Create, it writes empty
        /// strings as '' instead of NULL. Fields passed to Replace must be non-null, while fields
        /// passed to EscapeSql turn null into ''. Columns such as EMP_WWID, the contract and
        /// social-security dates, and the bank fields are not in this statement and keep their
        /// stored values.
        /// </summary>
        public int Update(IEnvelope _envelope)
        {
            EmployeeSchema schema = (EmployeeSchema)_envelope.GetMaster();
            StringBuilder query = new StringBuilder();
            Database db = DatabaseFactory.CreateDatabase();
            query.Append("UPDATE SETUP_EMPLOYEE SET ");
            query.Append(" EMP_FIRSTNAME = '" + schema.FirstName.Replace("'", "''") + "',");
            query.Append(" EMP_LASTNAME = '" + schema.LastName.Replace("'", "''") + "',");
            // EMP_PROBATION_PERIOD goes in unquoted here, whereas Create quotes it.
            query.Append(" EMP_PROBATION_PERIOD = " + schema.ProbationDays + ",");
            query.Append(" EMP_FATHERNAME = '" + schema.FatherName.Replace("'", "''") + "',");
            query.Append(" GEN_ID ='" + EscapeSql(schema.GenderId) + "',");
            query.Append(" MAT_ID = '" + EscapeSql(schema.MaritalStatusId) + "',");
            query.Append(" EMP_SPOUSENAME = '" + EscapeSql(schema.EmpSpouse) + "',");
            query.Append(" ETHNICITY_CODE = '" + EscapeSql(schema.ETHNICITY_CODE) + "',");
            query.Append(" First_Language = '" + EscapeSql(schema.First_Language) + "',");
            query.Append(" Second_Language = '" + EscapeSql(schema.Second_Language) + "',");
            query.Append(" Third_Language = '" + EscapeSql(schema.Third_Language) + "',");
            query.Append(" EMP_BIRTHPLACE = '" + schema.BirthPlace.Replace("'", "''") + "',");
            query.Append(" REL_ID = '" + EscapeSql(schema.ReligionId) + "',");
            query.Append(" EMP_PEMADDRESS = '" + schema.PermanentAddress.Replace("'", "''") + "',");
            query.Append(" EMP_PRTADDRESS = '" + schema.PresentAddress.Replace("'", "''") + "',");
            query.Append(" EMP_PHONE = '" + schema.PhoneNumber.Replace("'", "''") + "',");
            query.Append(" EMP_CELL = '" + schema.CellNumber.Replace("'", "''") + "',");
            query.Append(" EMP_EMAIL = '" + schema.Email.Replace("'", "''") + "',");
            query.Append(" EMP_NIC = '" + schema.NIC.Replace("'", "''") + "',");
            // As in Create, a default DateTime is taken as "not entered" and stored as NULL.
            query.Append(" EMP_DOB = " + (schema.DateOfBirth.ToString("MM/dd/yyyy") == "01/01/0001" ? "NULL" : GlobalVariableClass.SetDateFormat(schema.DateOfBirth, db)) + ",");
            query.Append(" EMP_APPOINTMENTDATE = " + (schema.AppointmentDate.ToString("MM/dd/yyyy") == "01/01/0001" ? "NULL" : GlobalVariableClass.SetDateFormat(schema.AppointmentDate, db)) + ",");
            query.Append(" EMP_JOINDATENEW = " + (schema.ConfirmationDate.ToString("MM/dd/yyyy") == "01/01/0001" ? "NULL" : GlobalVariableClass.SetDateFormat(schema.ConfirmationDate, db)) + ",");
            query.Append(" EMP_NICISSUEDATE = " + (schema.NICIssueDate.ToString("MM/dd/yyyy") == "01/01/0001" ? "NULL" : GlobalVariableClass.SetDateFormat(schema.NICIssueDate, db)) + ",");
            query.Append(" EMP_NICEXPIRYDATE = " + (schema.NICExpiryDate.ToString("MM/dd/yyyy") == "01/01/0001" ? "NULL" : GlobalVariableClass.SetDateFormat(schema.NICExpiryDate, db)) + ",");
            query.Append(" EMP_JOINDATE = " + (schema.JoiningDate.ToString("MM/dd/yyyy") == "01/01/0001" ? "NULL" : GlobalVariableClass.SetDateFormat(schema.JoiningDate, db)) + ",");
            query.Append(" EMP_EOBI = '" + schema.EOBINumber.Replace("'", "''") + "',");
            query.Append(" EMP_NTN = '" + schema.NTN.Replace("'", "''") + "',");
            query.Append(" EMP_SSN = '" + schema.SSN.Replace("'", "''") + "',");
            query.Append(" EMP_MEDICALNUMBER = '" + schema.HealthCardNumber.Replace("'", "''") + "',");
            if (schema.IsPresentAddress)
            {
                query.Append(" EMP_MAILINGADDRESS = 1 ,");
            }
            else
            {
                query.Append(" EMP_MAILINGADDRESS = 0 ,");
            }
            query.Append(" CTY_ID = '" + EscapeSql(schema.CityId) + "',");
            query.Append(" BLG_ID = '" + EscapeSql(schema.BloodGroup) + "',");
            query.Append(" CON_ID = '" + EscapeSql(schema.CountryId) + "',");
            query.Append(" EMP_CODE = '" + schema.Code.Replace("'", "''") + "',");
            query.Append(" ACG_ID = '" + EscapeSql(schema.AccessGroupId) + "',");
            query.Append(" LVG_ID = '" + EscapeSql(schema.LeaveGroupId) + "',");
            // An empty or null User_ID clears the link by writing NULL. Any other value is stored
            // with its single quotes doubled.
            if (!string.IsNullOrEmpty(schema.User_ID))
            {
                query.Append(" USER_ID = '" + schema.User_ID.Replace("'", "''") + "',");
            }
            else
            {
                query.Append("USER_ID =Null,");
            }
            query.Append(" CTY_ID_PRESENT = '" + EscapeSql(schema.CityIdPresent) + "',");
            // This is the last assignment, so it has no trailing comma before the WHERE clause.
            query.Append(" CON_ID_PRESENT = '" + EscapeSql(schema.CountryIdPresent) + "'");
            query.Append(" WHERE EMP_ID ='" + EscapeSql(schema.ID) + "'");
            return db.ExecuteNonQuery(CommandType.Text, query.ToString());
        }
        #endregion

        /// <summary>
        /// Doubles every single quote so the value can sit inside a '...' literal: O'Neil becomes
        /// O''Neil. A null passes through as null, and string concatenation then renders it as
        /// nothing, so callers end up writing ''.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
