/*
 * Reads and updates an employee's personal, driving licence, passport and qualification details,
 * reads loan and personal-info report data, and counts letter documents and due appraisals. Every
 * method creates its own Enterprise Library Database object and builds its SQL text. Values are
 * bound as string parameters wherever the text names a placeholder. Each statement runs once, and
 * the method returns either the affected row count or a new Envelope holding the DataSet as master
 * (SelectEmpPersonalInfo also sets a detail DataSet). Differences between Oracle and SQL Server
 * are settled by checking the provider factory's type name: GetParameterToken picks the
 * placeholder prefix, and several methods also switch date literals and null functions. The only
 * shared state is GlobalVariableClass.SessionAccesGroupsId, which, when set, narrows the employee
 * reads to the listed access groups.
 */
using System;
using System.Text;
using System.Linq;
using System.Transactions;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.CORE;
using System.Data.OracleClient;
using System.Data.SqlClient;

namespace TORSADEX.HR.HRIS.SETUP.DATA
{
    public partial class Employee : IDBEmployee, ICRUDOperations
    {
        private static string GetParameterToken(Database database)
        {
            return database.DbProviderFactory.ToString().Contains("OracleClient") ? ":" : "@";
        }

        /// <summary>
        /// Every value is bound as DbType.String after Convert.ToString, so numeric IDs and
        /// sequence numbers reach the database as text and depend on its implicit conversion. A
        /// null value becomes an empty string, not a database NULL.
        /// </summary>
        private static void AddTextParameter(Database database, DbCommand command, string name, object value)
        {
            database.AddInParameter(command, name, DbType.String, Convert.ToString(value));
        }

        /// <summary>
        /// Returns the loan rows from RPT_vu_LoanInformation for one employee in one calendar
        /// period. _clpId is matched against LSD_IPERIOD. Columns are renamed to the LI_ and LT_
        /// aliases that the result consumer reads.
        /// </summary>
        public IEnvelope SelectReportLoanInformation(string _empId, string _clpId, string year)
        {
            Database database = DatabaseFactory.CreateDatabase();
            string token = GetParameterToken(database);
            string query = "SELECT LOANINFO.EMP_ID,LOANINFO.LSD_SEMPLOYEE AS EMP_CODE,LOANINFO.EMP_FIRSTNAME,\r\n" +
                            "LOANINFO.EMP_LASTNAME,LOANINFO.LSD_SLOAN_NUMBER AS LI_CODE, LOANINFO.LT_SLOAN_TYPE AS LOAN_TYPE_ID,\r\n" +
                            "LOANINFO.LT_SLOAN_DESCRIPTION AS LT_LOAN_DESCRIPTION,LOANINFO.LSD_DECOPENING AS LI_LOANAMOUNT,\r\n" +
                            "LOANINFO.LSD_DECINTPERCENT AS LI_INTERESTPERCENTAGE,LOANINFO.LM_ITOTINSTALL AS LI_TOTALINSTALLMENT,\r\n" +
                            "LOANINFO.LSD_DECPRINCIPAL AS LI_CURRENTPAIDAMOUNT,LOANINFO.LSD_DECMARKUP AS LI_INTERESTPAIDAMOUNT,\r\n" +
                            "LOANINFO.LSD_IINSTALL AS LI_INSTALLMENTNO,LOANINFO.LSD_DECLUMPSUM AS LI_LUMPSUM,\r\n" +
                            "LOANINFO.LSD_DECADDITION AS LI_ADDITION,LOANINFO.LSD_DECWRITEOFF AS LI_WRITEOFF,\r\n" +
                            "LOANINFO.lsd_decprn_outstand AS LI_OS_AMOUNT,LOANINFO.LSD_ISTATUS AS LI_OSINSTALLMENT\r\n" +
                            "FROM RPT_vu_LoanInformation LOANINFO \r\n" +
                            "WHERE LOANINFO.LSD_IPERIOD =" + token + "clpId" +
                            "\r\nAND LOANINFO.EMP_ID=" + token + "empId";

            DbCommand command = database.GetSqlStringCommand(query);
            AddTextParameter(database, command, token + "clpId", _clpId);
            AddTextParameter(database, command, token + "empId", _empId);
            DataSet ds = database.ExecuteDataSet(command);

            // Only the master is set; the envelope carries no detail for this read.
            IEnvelope envelope = new Envelope();
            envelope.SetMaster(ds);
            return envelope;
        }

        //UPDATE PERSONAL INFO TO EMPLOYEE TABLE
        public int UpdateEmpPersonalInfo(IEnvelope _envelope)
        {
            // The envelope's master must be an EmployeeSchema; any other type throws
            // InvalidCastException here, before any database work.
            EmployeeSchema objEmpSchema = (EmployeeSchema)_envelope.GetMaster();
            StringBuilder strQry = new StringBuilder();
            Database database = DatabaseFactory.CreateDatabase();
            string token = GetParameterToken(database);
           
            // Overwrites father name, marital status, religion, country and bank account in one
            // statement for the row with the given EMP_ID. All other employee columns keep their
            // values.
            strQry.Append("UPDATE SETUP_EMPLOYEE SET ");
            strQry.Append(" EMP_FATHERNAME = " + token + "fatherName,");
            strQry.Append(" MAT_ID = " + token + "maritalStatusId,");
            strQry.Append(" REL_ID = " + token + "religionId,");
            strQry.Append(" CON_ID = " + token + "countryId,");
            strQry.Append(" EMP_BANK_ACCOUNT = " + token + "bankAccountNo");
            strQry.Append(" WHERE EMP_ID =" + token + "empId");

            DbCommand command = database.GetSqlStringCommand(strQry.ToString());
            AddTextParameter(database, command, token + "fatherName", objEmpSchema.FatherName);
            AddTextParameter(database, command, token + "maritalStatusId", objEmpSchema.MaritalStatusId);
            AddTextParameter(database, command, token + "religionId", objEmpSchema.ReligionId);
            AddTextParameter(database, command, token + "countryId", objEmpSchema.CountryId);
            AddTextParameter(database, command, token + "bankAccountNo", objEmpSchema.BankAccountNo);
            AddTextParameter(database, command, token + "empId", objEmpSchema.ID);
            // ExecuteNonQuery returns the affected row count, so 0 means no employee had that ID.
            return database.ExecuteNonQuery(command);
        }

        //UPDATE EMP DRIVING LICENSE INFO 
        public int UpdateEmpDrivLicenseInfo(IEnvelope _envelope)
        {
            Database database = DatabaseFactory.CreateDatabase();
            string token = GetParameterToken(database);
            // The master must be an EmployeeDrivingLicenseSchema. The update is keyed by both
            // EMP_ID and EDL_SEQUENCENO, so only one of an employee's licences changes, and only
            // its number column is written.
            EmployeeDrivingLicenseSchema objEmpDriveLicSchema = (EmployeeDrivingLicenseSchema)_envelope.GetMaster();

            StringBuilder strQry = new StringBuilder();
            strQry.Append(" UPDATE SETUP_EMP_DRIVINGLICENSE SET ");
            strQry.Append(" EDL_NUMBER = " + token + "licenseNumber");

            strQry.Append(" WHERE EMP_ID =" + token + "empId AND EDL_SEQUENCENO=" + token + "sequenceNumber");
            DbCommand command = database.GetSqlStringCommand(strQry.ToString());
            AddTextParameter(database, command, token + "licenseNumber", objEmpDriveLicSchema.LicenseNumber);
            AddTextParameter(database, command, token + "empId", objEmpDriveLicSchema.EmployeeID);
            AddTextParameter(database, command, token + "sequenceNumber", objEmpDriveLicSchema.SequenceNumber);
            return database.ExecuteNonQuery(command);
        }

        //UPDATE EMP PASSPORT INFO 
        public int UpdateEmpPassportInfo(IEnvelope _envelope)
        {
            Database database = DatabaseFactory.CreateDatabase();
            string token = GetParameterToken(database);
            // issueDate is the unset-date marker. It parses to the same value as a default
            // DateTime, and any schema date equal to it is written as SQL NULL instead of a
            // literal. Both the issue and expiry checks compare against this one marker.
            DateTime issueDate;
            issueDate = new DateTime();
            issueDate = Convert.ToDateTime("1/1/0001 12:00:00 AM");

            EmployeePassportSchema objEmpPassportSchema = (EmployeePassportSchema)_envelope.GetMaster();

            StringBuilder strQry = new StringBuilder();
            strQry.Append(" UPDATE SETUP_EMP_PASSPORT SET ");
            strQry.Append(" EPT_NUMBER = " + token + "passportNumber,");
          
            // Dates are spliced into the SQL as literals rather than bound, in a provider-specific
            // form. The issue-date fragment ends in a comma because an expiry fragment follows it.
            if (objEmpPassportSchema.IssueDate == issueDate)
            {
                strQry.Append("  EPT_ISSUEDATE = NULL ,");
            }
            else if (database.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                // Oracle form: the date is formatted year/month/day with zero padding (month 3,
                // day 5 gives .../03/05) and read back with the matching to_date mask. The time of
                // day is dropped.
                strQry.Append(" EPT_ISSUEDATE = to_date('" + objEmpPassportSchema.IssueDate.ToString("yyyy/MM/dd") + "', 'yyyy/mm/dd'),");
            }
            else if (database.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                // SQL Server form: the date is written as month/day/year text (month 3, day 5
                // gives 03/05/...) and passed through convert with style 101, which is the
                // mm/dd/yyyy style.
                strQry.Append(" EPT_ISSUEDATE = convert(varchar(10),'" + Convert.ToDateTime(objEmpPassportSchema.IssueDate).ToString("MM/dd/yyyy") + "',101),");
            }
            if (objEmpPassportSchema.ExpiryDate == issueDate)
            {
                // No trailing comma here, because this is the last SET item before WHERE.
                strQry.Append("  EPT_EXPIRYDATE = NULL ");
            }
            else if (database.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                strQry.Append(" EPT_EXPIRYDATE = to_date('" + objEmpPassportSchema.ExpiryDate.ToString("yyyy/MM/dd") + "', 'yyyy/mm/dd')");
            }
            else if (database.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                strQry.Append(" EPT_EXPIRYDATE = convert(varchar(10),'" + Convert.ToDateTime(objEmpPassportSchema.ExpiryDate).ToString("MM/dd/yyyy") + "',101)");
            }

            // Like the licence update, the row is chosen by employee and sequence number; only the
            // passport number is bound as a parameter.
            strQry.Append(" WHERE EMP_ID =" + token + "empId AND EPT_SEQUENCENO=" + token + "sequenceNumber");
            DbCommand command = database.GetSqlStringCommand(strQry.ToString());
            AddTextParameter(database, command, token + "passportNumber", objEmpPassportSchema.PassportNumber);
            AddTextParameter(database, command, token + "empId", objEmpPassportSchema.EmployeeID);
            AddTextParameter(database, command, token + "sequenceNumber", objEmpPassportSchema.SequenceNumber);
            return database.ExecuteNonQuery(command);
        }

        //UPDATE EMP QUALIFICATION 
        public int UpdateEmpQualificationInfo(IEnvelope _envelope)
        {
            EmployeeQualificationSchema objEmpQualificationSchema = (EmployeeQualificationSchema)_envelope.GetMaster();
            StringBuilder strQry = new StringBuilder();
            Database database = DatabaseFactory.CreateDatabase();
            string token = GetParameterToken(database);

            // Only QLF_ID changes. The row is chosen by employee and EQL_SEQUENCENO, the per-row
            // number that SelectEmployeeQualification returns.
            strQry.Append("UPDATE SETUP_EMP_QUALIFICATION SET ");
            strQry.Append(" QLF_ID = " + token + "qualificationId");
       
            strQry.Append(" WHERE EMP_ID =" + token + "empId AND EQL_SEQUENCENO=" + token + "sequenceNumber");
            DbCommand command = database.GetSqlStringCommand(strQry.ToString());
            AddTextParameter(database, command, token + "qualificationId", objEmpQualificationSchema.QualificationId);
            AddTextParameter(database, command, token + "empId", objEmpQualificationSchema.EmployeeID);
            AddTextParameter(database, command, token + "sequenceNumber", objEmpQualificationSchema.SequenceNumber);
            return database.ExecuteNonQuery(command);
        }

        /// <summary>
        /// Returns two DataSets for one employee. The master holds the employee row joined to bank,
        /// gender, religion, marital status, country and VU_EmpReporting. The detail holds every
        /// column of RPT_VU_Employee for the same ID. All master joins are LEFT OUTER, so a missing
        /// lookup gives NULL titles rather than dropping the employee.
        /// </summary>
        public IEnvelope SelectEmpPersonalInfo(string _empid)
        {
            Database database = DatabaseFactory.CreateDatabase();
            string token = GetParameterToken(database);

            string query = "SELECT EMP.EMP_ID,EMP.EMP_CODE,EMP.EMP_FIRSTNAME,EMP.EMP_LASTNAME,RP.ADMINREPNAME,RP.FUNCREPNAME,RP.AdminRepDesig,RP.FuncRepDesig,\r\n" +
                            "EMP_CONTRACT_START_DATE,EMP_CONTRACT_END_DATE,EMP_CONTRACTUAL_TAG, EMP_BIRTHPLACE,GEN_TITLE,\r\n" +
                            "EMP_NICISSUEDATE, EMP_NICEXPIRYDATE,EMP_MEDICALNUMBER,EMP_PRTADDRESS,EMP.EMP_PEMADDRESS,EMP_MAILINGADDRESS,\r\n" +
                            "EMP.EMP_FATHERNAME,EMP_DOB,EMP.REL_ID,REL.REL_TITLE,EMP.CON_ID,CON.CON_TITLE,\r\n" +
                            "EMP.EMP_NIC,EMP.MAT_ID,MAT_TITLE,EMP.BNK_ID,BNK.BNK_DESCRIPTION,EMP.EMP_HEALTHINSURANCE,EMP.EMP_LIFEINSURANCE,\r\n" +
                            "EMP.EMP_BANK_ACCOUNT,EMP_NTN, EMP.EMP_NATIONALITY, EMP.EMP_OUTSOURCE_TAG\r\n" +
                            "FROM  SETUP_EMPLOYEE EMP\r\n" +
                            "LEFT OUTER JOIN SETUP_BANK BNK ON EMP.BNK_ID=BNK.BNK_ID\r\n" +
                            "LEFT OUTER JOIN SYS_SETUP_GENDER GEN ON EMP.GEN_ID=GEN.GEN_ID\r\n" +
                            "LEFT OUTER JOIN SETUP_RELIGION REL ON EMP.REL_ID=REL.REL_ID\r\n" +
                            "LEFT OUTER JOIN SYS_SETUP_MARITALSTATUS MAT ON EMP.MAT_ID=MAT.MAT_ID\r\n" +
                            "LEFT OUTER JOIN SETUP_COUNTRY CON ON EMP.CON_ID=CON.CON_ID\r\n" +
                            "LEFT OUTER JOIN VU_EmpReporting RP ON EMP.EMP_ID=RP.Emp_ID\r\n" +
                            "WHERE EMP.EMP_ID=" + token + "empId";

            // When the session lists access groups, employees outside them are excluded, so the
            // master set is empty for an employee the user may not see. The value is inserted
            // verbatim inside IN(...), so it has to already be a comma-separated list in SQL
            // syntax.
            if (GlobalVariableClass.SessionAccesGroupsId != null && GlobalVariableClass.SessionAccesGroupsId != "")
            {
                query = query + " AND EMP.ACG_ID IN(" + GlobalVariableClass.SessionAccesGroupsId + ")";
            }

            DbCommand command = database.GetSqlStringCommand(query);
            AddTextParameter(database, command, token + "empId", _empid);
            DataSet ds = database.ExecuteDataSet(command);
           
            // The detail query reuses the same placeholder name and binds the same ID on a
            // separate command.
            string query1 = "select * from RPT_VU_Employee where emp_id=" + token + "empId";
             Database database1= DatabaseFactory.CreateDatabase();
            DbCommand command1 = database.GetSqlStringCommand(query1);
            AddTextParameter(database, command1, token + "empId", _empid);
            DataSet ds1 = database.ExecuteDataSet(command1);

            // The joined employee row goes in as master and the report-view row as detail.
            IEnvelope envelope = new Envelope();
            envelope.SetMaster(ds);
            envelope.SetDetail(ds1);
            return envelope;
        }

        /// <summary>
        /// Uses the same columns as SelectEmpPersonalInfo's master query, minus the reporting
        /// columns. Here _empid is used as the whole WHERE condition, so the caller passes a full
        /// predicate, not a bare ID, and the result may cover many employees.
        /// </summary>
        public IEnvelope SelectEmpPersonalInfoReport(string _empid)
        {

                
                string query = "SELECT EMP.EMP_ID,EMP.EMP_CODE,EMP_FIRSTNAME,EMP.EMP_LASTNAME,\r\n" +
                            "EMP_CONTRACT_START_DATE,EMP_CONTRACT_END_DATE,EMP_CONTRACTUAL_TAG, EMP_BIRTHPLACE,GEN_TITLE,\r\n" +
                            "EMP_NICISSUEDATE, EMP_NICEXPIRYDATE,EMP_MEDICALNUMBER,EMP_PRTADDRESS,EMP.EMP_PEMADDRESS,EMP_MAILINGADDRESS,\r\n" +
                            "EMP.EMP_FATHERNAME,EMP_DOB,EMP.REL_ID,REL.REL_TITLE,EMP.CON_ID,CON.CON_TITLE,\r\n" +
                            "EMP.EMP_NIC,EMP.MAT_ID,MAT_TITLE,EMP.BNK_ID,BNK.BNK_DESCRIPTION,EMP.EMP_HEALTHINSURANCE,EMP.EMP_LIFEINSURANCE,\r\n" +
                            "EMP.EMP_BANK_ACCOUNT,EMP_NTN, EMP.EMP_NATIONALITY, EMP.EMP_OUTSOURCE_TAG\r\n" +
                            "FROM  SETUP_EMPLOYEE EMP\r\n" +
                            "LEFT OUTER JOIN SETUP_BANK BNK ON EMP.BNK_ID=BNK.BNK_ID\r\n" +
                            "LEFT OUTER JOIN SYS_SETUP_GENDER GEN ON EMP.GEN_ID=GEN.GEN_ID\r\n" +
                            "LEFT OUTER JOIN SETUP_RELIGION REL ON EMP.REL_ID=REL.REL_ID\r\n" +
                            "LEFT OUTER JOIN SYS_SETUP_MARITALSTATUS MAT ON EMP.MAT_ID=MAT.MAT_ID\r\n" +
                            "LEFT OUTER JOIN SETUP_COUNTRY CON ON EMP.CON_ID=CON.CON_ID\r\n" +
                            "WHERE " + _empid + "";

            // The access-group condition is joined with AND directly after the caller's condition.
            if (GlobalVariableClass.SessionAccesGroupsId != null && GlobalVariableClass.SessionAccesGroupsId != "")
            {
                query = query + " AND EMP.ACG_ID IN(" + GlobalVariableClass.SessionAccesGroupsId + ")";
            }


                // Runs as plain text with no parameters; the single DataSet becomes the master.
                Database database1 = DatabaseFactory.CreateDatabase();
                DataSet ds1 = database1.ExecuteDataSet(CommandType.Text, query);

                IEnvelope envelope = new Envelope();
                envelope.SetMaster(ds1);
                
            

            return envelope;
        }

        /// <summary>
        /// Counts documents in RPT_DOCUMENT whose template has Tmplt_AppriciationLetter equal to 1,
        /// across all employees, and returns one row with column LetterCount. A NULL flag counts as
        /// 0, so those templates are excluded. IsNULL is a SQL Server function and is used here on
        /// every provider, unlike the ByEmpId variant, which switches to nvl on Oracle.
        /// </summary>
        public IEnvelope SelectAllAppreciationLetter()
        {
            string query = "SELECT IsNULL( Count( * ), 0 ) As LetterCount\r\n" +
                           "FROM RPT_TEMPLATE,   \r\n" +
                           "RPT_DOCUMENT  \r\n" +
                           "WHERE ( RPT_TEMPLATE.Tmplt_Id = RPT_DOCUMENT.TMPLT_ID ) and  \r\n" +
                           "( IsNULL( RPT_TEMPLATE.Tmplt_AppriciationLetter, 0 ) = 1 ) ";
            Database database = DatabaseFactory.CreateDatabase();
            DataSet ds = database.ExecuteDataSet(CommandType.Text, query);

            IEnvelope envelope = new Envelope();
            envelope.SetMaster(ds);

            return envelope;
        }

        /// <summary>
        /// Same count as SelectAllAppreciationLetter, but keyed on Tmplt_ExplanationLetter.
        /// </summary>
        public IEnvelope SelectAllExplanationLetter()
        {
            string query = "  SELECT IsNULL( Count( * ), 0 ) As LetterCount\r\n" +
                           "FROM RPT_TEMPLATE,   \r\n" +
                           "RPT_DOCUMENT  \r\n" +
                           "WHERE ( RPT_TEMPLATE.Tmplt_Id = RPT_DOCUMENT.TMPLT_ID ) and  \r\n" +
                           "( IsNULL( RPT_TEMPLATE.Tmplt_ExplanationLetter, 0 ) = 1 ) ";
            Database database = DatabaseFactory.CreateDatabase();
            DataSet ds = database.ExecuteDataSet(CommandType.Text, query);

            IEnvelope envelope = new Envelope();
            envelope.SetMaster(ds);

            return envelope;
        }

        /// <summary>
        /// Same count as SelectAllAppreciationLetter, but keyed on Tmplt_WarningLetter.
        /// </summary>
        public IEnvelope SelectAllWarningLetter()
        {
            string query = "SELECT IsNULL( Count( * ), 0 ) As LetterCount\r\n" +
                            "FROM RPT_TEMPLATE,   \r\n" +
                            " RPT_DOCUMENT  \r\n" +
                           "WHERE ( RPT_TEMPLATE.Tmplt_Id = RPT_DOCUMENT.TMPLT_ID ) and  \r\n" +
                           " ( IsNULL( RPT_TEMPLATE.Tmplt_WarningLetter, 0 ) = 1 )";
            Database database = DatabaseFactory.CreateDatabase();
            DataSet ds = database.ExecuteDataSet(CommandType.Text, query);

            IEnvelope envelope = new Envelope();
            envelope.SetMaster(ds);

            return envelope;
        }

        /// <summary>
        /// Same count as SelectAllAppreciationLetter, but keyed on Tmplt_GeneralCorrespondence.
        /// </summary>
        public IEnvelope SelectAllGenCorrespondenceLetter()
        {
            string query = "  SELECT IsNULL( Count( * ), 0 ) As LetterCount\r\n" +
                            "FROM RPT_TEMPLATE,   \r\n" +
                            " RPT_DOCUMENT  \r\n" +
                           "WHERE ( RPT_TEMPLATE.Tmplt_Id = RPT_DOCUMENT.TMPLT_ID ) and\r\n" +
                           " ( IsNULL( RPT_TEMPLATE.Tmplt_GeneralCorrespondence, 0 ) = 1 )";
            Database database = DatabaseFactory.CreateDatabase();
            DataSet ds = database.ExecuteDataSet(CommandType.Text, query);

            IEnvelope envelope = new Envelope();
            envelope.SetMaster(ds);

            return envelope;
        }

        /// <summary>
        /// Counts appreciation-letter documents whose DOC_KeyValues equals empId, so a document
        /// counts only when its key value holds exactly that employee ID text. The two branches
        /// differ only in the null function: nvl on Oracle, IsNULL on other providers.
        /// </summary>
        public IEnvelope SelectAllAppreciationLetterByEmpId(string empId)
        {
            Database database = DatabaseFactory.CreateDatabase();
            string token = GetParameterToken(database);
            string query = "";
            if (database.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                query = "SELECT nvl( Count( * ), 0 ) As LetterCount\r\n" +
                           "FROM RPT_TEMPLATE,   \r\n" +
                           "RPT_DOCUMENT  \r\n" +
                           "WHERE ( RPT_TEMPLATE.Tmplt_Id = RPT_DOCUMENT.TMPLT_ID ) and  \r\n" +
                           "( nvl( RPT_TEMPLATE.Tmplt_AppriciationLetter, 0 ) = 1 ) \r\n" +
                            "and RPT_DOCUMENT.DOC_KeyValues = " + token + "empId";
            }
            else
            {
                query = "SELECT IsNULL( Count( * ), 0 ) As LetterCount\r\n" +
                          "FROM RPT_TEMPLATE,   \r\n" +
                          "RPT_DOCUMENT  \r\n" +
                          "WHERE ( RPT_TEMPLATE.Tmplt_Id = RPT_DOCUMENT.TMPLT_ID ) and  \r\n" +
                          "( IsNULL( RPT_TEMPLATE.Tmplt_AppriciationLetter, 0 ) = 1 ) \r\n" +
                        "and RPT_DOCUMENT.DOC_KeyValues = " + token + "empId";
            }
            DbCommand command = database.GetSqlStringCommand(query);
            AddTextParameter(database, command, token + "empId", empId);
            DataSet ds = database.ExecuteDataSet(command);

            IEnvelope envelope = new Envelope();
            envelope.SetMaster(ds);

            return envelope;
        }

        /// <summary>
        /// Per-employee count like SelectAllAppreciationLetterByEmpId, keyed on
        /// Tmplt_ExplanationLetter.
        /// </summary>
        public IEnvelope SelectAllExplanationLetterByEmpId(string empId)
        {
            Database database = DatabaseFactory.CreateDatabase();
            string token = GetParameterToken(database);
            string query = "";
            if (database.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                query = "  SELECT nvl( Count( * ), 0 ) As LetterCount\r\n" +
                           "FROM RPT_TEMPLATE,   \r\n" +
                           "RPT_DOCUMENT  \r\n" +
                           "WHERE ( RPT_TEMPLATE.Tmplt_Id = RPT_DOCUMENT.TMPLT_ID ) and  \r\n" +
                           "( nvl( RPT_TEMPLATE.Tmplt_ExplanationLetter, 0 ) = 1 )\r\n" +
                    "and RPT_DOCUMENT.DOC_KeyValues = " + token + "empId";
            }
            else
            {
                query = "  SELECT IsNULL( Count( * ), 0 ) As LetterCount\r\n" +
                            "FROM RPT_TEMPLATE,   \r\n" +
                            "RPT_DOCUMENT  \r\n" +
                            "WHERE ( RPT_TEMPLATE.Tmplt_Id = RPT_DOCUMENT.TMPLT_ID ) and  \r\n" +
                            "( IsNULL( RPT_TEMPLATE.Tmplt_ExplanationLetter, 0 ) = 1 )\r\n" +
                     "and RPT_DOCUMENT.DOC_KeyValues = " + token + "empId";
            }
            DbCommand command = database.GetSqlStringCommand(query);
            AddTextParameter(database, command, token + "empId", empId);
            DataSet ds = database.ExecuteDataSet(command);

            IEnvelope envelope = new Envelope();
            envelope.SetMaster(ds);

            return envelope;
        }

        /// <summary>
        /// Per-employee count like SelectAllAppreciationLetterByEmpId, keyed on
        /// Tmplt_WarningLetter.
        /// </summary>
        public IEnvelope SelectAllWarningLetterByEmpId(string empId)
        {
            Database database = DatabaseFactory.CreateDatabase();
            string token = GetParameterToken(database);
            string query = "";
            if (database.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                query = "SELECT nvl( Count( * ), 0 ) As LetterCount\r\n" +
                            "FROM RPT_TEMPLATE,   \r\n" +
                            " RPT_DOCUMENT  \r\n" +
                           "WHERE ( RPT_TEMPLATE.Tmplt_Id = RPT_DOCUMENT.TMPLT_ID ) and  \r\n" +
                           " ( nvl( RPT_TEMPLATE.Tmplt_WarningLetter, 0 ) = 1 ) \r\n" +
                            "and RPT_DOCUMENT.DOC_KeyValues = " + token + "empId";
            }
            else
            {
                query = "SELECT IsNULL( Count( * ), 0 ) As LetterCount\r\n" +
                            "FROM RPT_TEMPLATE,   \r\n" +
                            " RPT_DOCUMENT  \r\n" +
                           "WHERE ( RPT_TEMPLATE.Tmplt_Id = RPT_DOCUMENT.TMPLT_ID ) and  \r\n" +
                           " ( IsNULL( RPT_TEMPLATE.Tmplt_WarningLetter, 0 ) = 1 ) \r\n" +
                            "and RPT_DOCUMENT.DOC_KeyValues = " + token + "empId";
            }
            DbCommand command = database.GetSqlStringCommand(query);
            AddTextParameter(database, command, token + "empId", empId);
            DataSet ds = database.ExecuteDataSet(command);
            IEnvelope envelope = new Envelope();
            envelope.SetMaster(ds);

            return envelope;
        }

        /// <summary>
        /// Per-employee count like SelectAllAppreciationLetterByEmpId, keyed on
        /// Tmplt_GeneralCorrespondence.
        /// </summary>
        public IEnvelope SelectAllGenCorrespondenceLetterByEmpId(string empId)
        {
            Database database = DatabaseFactory.CreateDatabase();
            string token = GetParameterToken(database);
            string query = "";
            if (database.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                query = "  SELECT nvl( Count( * ), 0 ) As LetterCount\r\n" +
                            "FROM RPT_TEMPLATE,   \r\n" +
                            " RPT_DOCUMENT  \r\n" +
                           "WHERE ( RPT_TEMPLATE.Tmplt_Id = RPT_DOCUMENT.TMPLT_ID ) and\r\n" +
                           " ( nvl( RPT_TEMPLATE.Tmplt_GeneralCorrespondence, 0 ) = 1 )\r\n" +
                                "and RPT_DOCUMENT.DOC_KeyValues = " + token + "empId";
            }
            else
            {
                query = "  SELECT IsNULL( Count( * ), 0 ) As LetterCount\r\n" +
                            "FROM RPT_TEMPLATE,   \r\n" +
                            " RPT_DOCUMENT  \r\n" +
                           "WHERE ( RPT_TEMPLATE.Tmplt_Id = RPT_DOCUMENT.TMPLT_ID ) and\r\n" +
                           " ( IsNULL( RPT_TEMPLATE.Tmplt_GeneralCorrespondence, 0 ) = 1 )\r\n" +
                                "and RPT_DOCUMENT.DOC_KeyValues = " + token + "empId";
            }
            DbCommand command = database.GetSqlStringCommand(query);
            AddTextParameter(database, command, token + "empId", empId);
            DataSet ds = database.ExecuteDataSet(command);

            IEnvelope envelope = new Envelope();
            envelope.SetMaster(ds);

            return envelope;
        }


        /// <summary>
        /// Counts assessment-schedule entries due today that have _empId as an assessor and whose
        /// assessment has not reached a Final stage. The schedule is left-joined to the assessment
        /// by plan, year and candidate, then to its stages. A candidate with no assessment or stage
        /// yet therefore has a NULL status, which the null substitution turns into a blank and so
        /// counts as not final. Schedule detail and assessor rows are inner-joined through the
        /// WHERE conditions.
        /// </summary>
        public IEnvelope SelectAllAppraisalFromDueDate(string _empId)
        {
            Database database = DatabaseFactory.CreateDatabase();
            string token = GetParameterToken(database);
            string query = "  SELECT Count( PRFM_ASMNTSCHEDULE.ASMSCH_CANDIDATEID ) As EmpCount   \r\n" +
                            "FROM PRFM_ASMNTSCHEDULE LEFT OUTER JOIN PRFM_ASMNT ON\r\n" +
                            "  ( PRFM_ASMNTSCHEDULE.PLN_ID = PRFM_ASMNT.PLN_ID ) and  \r\n" +
                            "  ( PRFM_ASMNTSCHEDULE.ASMSCH_YEAR = PRFM_ASMNT.ASM_YEAR ) and  \r\n" +
                            "  ( PRFM_ASMNTSCHEDULE.ASMSCH_CANDIDATEID = PRFM_ASMNT.EMP_ID )\r\n" +
                            " LEFT OUTER JOIN PRFM_ASMNTSTAGE ON\r\n" +
                            "  ( PRFM_ASMNT.ASM_ID = PRFM_ASMNTSTAGE.ASM_ID ),\r\n" +
                            " PRFM_ASMNTSCHDETAIL,\r\n" +
                            " PRFM_ASMNTSCHASESOR \r\n" +
                            " WHERE ( PRFM_ASMNTSCHEDULE.ASMSCH_ID = PRFM_ASMNTSCHDETAIL.ASMSCH_ID ) and  \r\n" +
                            " ( PRFM_ASMNTSCHDETAIL.ASMSCHDT_ID = PRFM_ASMNTSCHASESOR.ASMSCHDT_ID ) and  \r\n";
            // Today's date comes from the application server's clock and is spliced in as a
            // literal, and only the date part is compared. On Oracle the scheduled datetime is
            // truncated and compared with to_date of the formatted day.
            if (database.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                query += " ( Lower( nvl( PRFM_ASMNTSTAGE.ASMSTG_STATUS, ' ' ) ) <> Lower( 'Final' ) ) and\r\n" +
                            " ( trunc( PRFM_ASMNTSCHDETAIL.ASMSCHDT_DATESCHEDULED ) = \r\n" +
                            "   to_date('" + System.DateTime.Now.ToString("yyyy/MM/dd") + "', 'yyyy/mm/dd') ) AND  \r\n";
            }
            else
            {
                // On SQL Server the time is stripped by converting the scheduled value to char
                // with style 103 (dd/mm/yyyy) and back. Today's dd/MM/yyyy text goes through the
                // same conversion, so a slot at 14:30 matches today's midnight value.
                query += " ( Lower( IsNULL( PRFM_ASMNTSTAGE.ASMSTG_STATUS, '' ) ) <> Lower( 'Final' ) ) and\r\n" +
                            " ( Convert( DateTime, Convert( Char, PRFM_ASMNTSCHDETAIL.ASMSCHDT_DATESCHEDULED, 103), 103 ) = \r\n" +
                            "   Convert( DateTime, Convert( Char, '" + System.DateTime.Now.ToString("dd/MM/yyyy") + "', 103), 103 ) ) AND  \r\n";
            }
            // The assessor parameter is bound from _empId. The status test lowercases both sides,
            // so "FINAL" or "final" also counts as final.
            query += " ( PRFM_ASMNTSCHASESOR.SCHASR_ASSESSORID = " + token + "assessorId )";
            DbCommand command = database.GetSqlStringCommand(query);
            AddTextParameter(database, command, token + "assessorId", _empId);
            DataSet ds = database.ExecuteDataSet(command);

            IEnvelope envelope = new Envelope();
            envelope.SetMaster(ds);

            return envelope;
        }
    }

}
