/*
 * Reads and writes contract rows in RECT_CONTRACT and candidate records awaiting approval in
 * pending_candidates. Writes go through Write, which turns a flat array of alternating column
 * names and values into a parameterised INSERT or, when a key column is given, an UPDATE. Columns
 * and PendingColumns build those arrays, and Value maps null and DateTime.MinValue to DBNull
 * before binding. Reads go through Select, which binds one value onto a SQL prefix, and Max, which
 * reads one aggregate. Every call creates its own Database object from the default configuration,
 * so calls share no transaction.
 */
using System;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE.SchemaClasses;

namespace TORSADEX.HR.HRIS.RECRUITMENT.DATA
{
    /// <summary>
    /// Contracts of hired employees (RECT_CONTRACT, keyed by CNT_ID) and the candidates whose hiring
    /// awaits approval (pending_candidates, one row per request number EMP_REQNO).
    /// </summary>
    internal class Contract : IDBContract
    {
        // DateTime.MinValue (01/01/0001) stands for "no date" and is stored as NULL.
        private static object Value(object value)
        {
            return value == null || (value is DateTime && (DateTime)value == DateTime.MinValue) ? DBNull.Value : value;
        }

        // Runs an INSERT of the given column/value pairs, or an UPDATE of them where keyColumn = keyValue.
        private static int Write(string table, object[] pairs, string keyColumn, object keyValue)
        {
            Database database = DatabaseFactory.CreateDatabase();
            string columns = "", values = "", sets = "";
            // Pairs are read two at a time, with the column name at the even index and its value
            // at the odd one. Parameter names use the even index, so three pairs give p0, p2 and
            // p4. The columns and values lists stay in the same order for the INSERT, and sets
            // holds the same pairs as column = parameter for the UPDATE.
            for (int i = 0; i < pairs.Length; i += 2)
            {
                string p = database.BuildParameterName("p" + i);
                columns += (i > 0 ? "," : "") + pairs[i];
                values += (i > 0 ? "," : "") + p;
                sets += (i > 0 ? "," : "") + pairs[i] + " = " + p;
            }
            // A null keyColumn selects INSERT, and keyValue is then ignored. Otherwise every
            // listed column is set on the rows whose key column equals the bound key.
            string sql = keyColumn == null ? "INSERT INTO " + table + " (" + columns + ") VALUES (" + values + ")"
                                           : "UPDATE " + table + " SET " + sets + " WHERE " + keyColumn + " = " + database.BuildParameterName("key");
            DbCommand command = database.GetSqlStringCommand(sql);
            for (int i = 0; i < pairs.Length; i += 2)
                database.AddInParameter(command, "p" + i, pairs[i + 1] is DateTime ? DbType.DateTime : DbType.String, Value(pairs[i + 1]));
            if (keyColumn != null)
                database.AddInParameter(command, "key", DbType.String, Convert.ToString(keyValue));
            // Returns the affected row count: 1 for an insert, and for an update the number of
            // rows matching the key, which is 0 when none match.
            return database.ExecuteNonQuery(command);
        }

        private static IEnvelope Select(string sql, object value)
        {
            Database database = DatabaseFactory.CreateDatabase();
            // The caller's SQL must end exactly where the value belongs, normally right after "=
            // ", because the parameter placeholder is appended directly to it.
            DbCommand command = database.GetSqlStringCommand(sql + database.BuildParameterName("p"));
            // The value is bound as a string, and Convert.ToString turns null into an empty
            // string.
            database.AddInParameter(command, "p", DbType.String, Convert.ToString(value));
            IEnvelope envelope = new Envelope();
            envelope.SetMaster(database.ExecuteDataSet(command));
            return envelope;
        }

        private static int Max(string sql)
        {
            object max = DatabaseFactory.CreateDatabase().ExecuteScalar(CommandType.Text, sql);
            // MAX over an empty table yields NULL, which is read as DBNull, so the method returns
            // 0. A null result also gives 0.
            return max != null && max != DBNull.Value ? Convert.ToInt32(max) : 0;
        }

        public int Activate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        public int Deactivate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        #region ICRUDOperations Members

        /// <summary>
        /// Lists every contract column except CNT_ID, so Create can prepend the key and Update can
        /// use it in the WHERE clause. The senior-management flag is stored as 1 or 0.
        /// </summary>
        private static object[] Columns(ContractSchema s)
        {
            return new object[] { "CNT_APPROVER", s.Approver, "CNT_DATE", s.ContractDate, "EMP_ID", s.EmployeeID, "CPY_ID", s.CompanyID,
                "EMT_ID", s.EmployeTypeID, "CNT_TYPE_ID", s.ContractTypeID, "JFR_ID", s.JobOfferID, "CNT_PROBATIONDAYS", s.ProbationDays,
                "CNT_APPOINTMENTDATE", s.AppointmentDate, "CNT_SERVICEDATE", s.ServiceDate, "CNT_CONFIRMATIONDATE", s.ConfirmationDate,
                "JD_ID", s.JobDescriptionId, "CNT_APPROVEDBYSM", s.ApprovedBySeniorManagement ? 1 : 0, "REQ_ID", s.ReqID };
        }

        public int Create(IEnvelope _envelope)
        {
            ContractSchema schema = (ContractSchema)_envelope.GetMaster();
            object[] columns = Columns(schema);
            // The new array is two entries longer so that CNT_ID and its value come first. With
            // the 14 pairs from Columns this gives 30 entries and parameters p0 to p28.
            object[] pairs = new object[columns.Length + 2];
            pairs[0] = "CNT_ID"; pairs[1] = schema.ContractID;
            columns.CopyTo(pairs, 2);
            return Write("RECT_CONTRACT", pairs, null, null);
        }

        public int Update(IEnvelope _envelope)
        {
            ContractSchema schema = (ContractSchema)_envelope.GetMaster();
            // Every column from Columns is overwritten, so a date left at DateTime.MinValue clears
            // the stored date to NULL.
            return Write("RECT_CONTRACT", Columns(schema), "CNT_ID", schema.ContractID);
        }

        public int Delete(IEnvelope _envelope)
        {
            ContractSchema schema = (ContractSchema)_envelope.GetMaster();
            Database database = DatabaseFactory.CreateDatabase();
            DbCommand command = database.GetSqlStringCommand("DELETE FROM RECT_CONTRACT WHERE CNT_ID = " + database.BuildParameterName("CNT_ID"));
            database.AddInParameter(command, "CNT_ID", DbType.Int32, schema.ContractID);
            return database.ExecuteNonQuery(command);
        }

        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            return Select("SELECT * FROM RECT_CONTRACT WHERE CNT_ID = ", ((ContractSchema)_envelope.GetMaster()).ContractID);
        }

        public IEnvelope SelectAll(RecordStatus _status)
        {
            IEnvelope envelope = new Envelope();
            // The status argument is not used, so every contract row is returned.
            envelope.SetMaster(DatabaseFactory.CreateDatabase().ExecuteDataSet(CommandType.Text, "SELECT * FROM RECT_CONTRACT"));
            return envelope;
        }
        #endregion

        #region IDBContract Members

        public int SelectMaxContractNumber()
        {
            return Max("SELECT MAX(CNT_ID) FROM RECT_CONTRACT");
        }

        // The employee's contract with the employee and job offer rows it was made from.
        public IEnvelope SelectAllDetails(IEnvelope _envelope)
        {
            // The inner join drops contracts whose EMP_ID has no SETUP_EMPLOYEE row. The left join
            // keeps contracts that have no matching job offer, and their offer columns come back
            // as DBNull. An employee with several contracts gets several rows.
            return Select("SELECT * FROM RECT_CONTRACT CO INNER JOIN SETUP_EMPLOYEE EMP ON CO.EMP_ID = EMP.EMP_ID "
                + "LEFT OUTER JOIN RECT_JOBOFFER JO ON CO.JFR_ID = JO.JFR_ID WHERE CO.EMP_ID = ", ((ContractSchema)_envelope.GetMaster()).EmployeeID);
        }

        // The pending record under the column names the approval screens read back.
        private static object[] PendingColumns(PendingCandidateSchema s)
        {
            // status is always written as the literal "pending", so every inserted record starts
            // out pending. ID and EMP_REQNO are taken from the schema, not generated by the
            // database.
            return new object[] { "ID", s.ID, "CND_ID", s.CND_ID, "JobOfferID", s.JobOfferID, "JobPosition", s.JobPosition, "ContractNO", s.ContractNO,
                "EMP_REQNO", s.RequestNo, "emp_code", s.Code, "EMP_WWID", s.WWID, "EMP_FIRSTNAME", s.FirstName, "EMP_LASTNAME", s.LastName,
                "EMP_FATHERNAME", s.FatherName, "EMP_DOB", s.DateOfBirth, "EMP_BIRTHPLACE", s.BirthPlace, "GEN_ID", s.GenderId,
                "MAT_ID", s.MaritalStatusId, "REL_ID", s.ReligionId, "EMP_PEMADDRESS", s.PermanentAddress, "CTY_ID", s.CityIdPerm,
                "CON_ID", s.CountryId, "EMP_PRTADDRESS", s.PresentAddress, "CTY_ID_PRESENT", s.CityIdPresent, "CON_ID_PRESENT", s.CountryIdPresent,
                "EMP_JOINDATENEW", s.JoiningDate, "EMP_PHONE", s.PhoneNumber, "EMP_PHONE2", s.SecandaryNumber, "EMP_CELL", s.CellNumber,
                "EMP_EMAIL", s.Email, "EMP_nic", s.NIC, "EMP_NICISSUEDATE", s.NICIssueDate, "EMP_NICEXPIRYDATE", s.NICExpiryDate,
                "EMP_EOBI", s.EOBINumber, "EMP_EOBIJOINDATE", s.EOBIJoinDate, "chk_EOBI", s.chk_EOBI, "EMP_SSN", s.SSN, "SSN_DATE", s.SESSIJoinDate,
                "chk_SSN", s.chk_SSN, "EMP_NTN", s.NTN, "EMP_MEDICALNUMBER", s.HealthCardNumber, "chk_insurance", s.Insurance,
                "EMP_APPOINTMENTDATE", s.AppointmentDate, "ConfirmDate", s.ConfirmationDate, "EMP_PROBATION_PERIOD", s.ProbationDays,
                "EMP_CONTRACTTYPE", s.ContractType, "EmployeeType", s.EmployeeType, "EMP_location", s.Location, "department", s.Department,
                "shift", s.Shift, "grade", s.Grade, "period", s.Period, "section", s.Section, "SalGroup", s.SalaryGroup, "GrossSal", s.GrossSal,
                "passport", s.PassportNo, "PIssuancePlace", s.PlaceOfIssuance, "PExpiryDate", s.PExpiryDate, "PIssueDate", s.PIssueDate,
                "PCountry", s.PCountry, "LicenseNumber", s.LicenseNumber, "LicenseIssuePlace", s.LicenseIssuePlace,
                "LicenseExpiryDate", s.LicenseExpiryDate, "LicenseIssueDate", s.LicenseIssueDate, "LicenseCountry", s.LicenseCountry,
                "LicenseType", s.LicenseType, "chk_HealthDetails", s.chk_HealthDetails, "HealthDetails", s.HealthDetails, "CPName", s.CPName,
                "CPPhone", s.CPPhone, "CPAddress", s.CPAddress, "contactRelationShip", s.contactRelationShip, "AccessGroup", s.AccessGroupId,
                "LeaveGroup", s.LeaveGroupId, "AppSrMg", s.AppSrMg, "Approver", s.Approver, "last_action", s.Last_Action,
                "approved", s.Approved, "EMP_Pending_status", s.EMP_Pending_status, "status", "pending" };
        }

        public int InsertPendingCandidates(IEnvelope _env)
        {
            return Write("pending_candidates", PendingColumns((PendingCandidateSchema)_env.GetMaster()), null, null);
        }

        /// <summary>
        /// Writes exactly the same columns to the same table as InsertPendingCandidates.
        /// </summary>
        public int InsertParkingCandidates(IEnvelope _env)
        {
            return Write("pending_candidates", PendingColumns((PendingCandidateSchema)_env.GetMaster()), null, null);
        }

        // The next free request number of the pending (parked) records.
        public int GetMaxEMPReqNOParking()
        {
            // Max gives 0 on an empty table, so the first request number is 1. When 5 is the
            // highest stored number, this returns 6.
            return Max("SELECT MAX(EMP_REQNO) FROM pending_candidates") + 1;
        }

        // The same lists as the request's pending candidates: the pending ones, and the record of one code.
        public IEnvelope GetPendingCandidates(string emp_id)
        {
            // Hands the call to a new Request instance and returns its envelope unchanged.
            return new Request().GetPendingCandidates(emp_id);
        }

        // Sets the outcome (Req_Status) of the record with the request number; approver and last action when given.
        public int UpdateEmpPendingCandidates(IEnvelope envelope)
        {
            PendingCandidateSchema s = (PendingCandidateSchema)envelope.GetMaster();
            // Without an approver, only status, approved and EMP_Pending_status change. With one,
            // Approver and last_action are written as well. The status column takes Req_Status,
            // which replaces the "pending" value set at insert.
            object[] pairs = s.Approver == null ? new object[] { "status", s.Req_Status, "approved", s.Approved, "EMP_Pending_status", s.EMP_Pending_status }
                : new object[] { "status", s.Req_Status, "approved", s.Approved, "EMP_Pending_status", s.EMP_Pending_status, "Approver", s.Approver, "last_action", s.Last_Action };
            // Every row that shares the request number is updated, and 0 is returned when no row
            // has it.
            return Write("pending_candidates", pairs, "EMP_REQNO", s.RequestNo);
        }
        #endregion
    }
}
