/*
 * Exercises the setup business layer end to end against a live database. Most tests build schema
 * objects, wrap them in an envelope, call a save, edit, remove or read through SetupBLFactory, and
 * check either the returned count or the rows of the first table handed back. The static helpers
 * below seed and clear rows with raw SQL, unwrap result data sets and build envelopes. GUID ids
 * and codes with random digits keep one run's rows apart from another's. Some tests set the static
 * session access-group field before filtered reads, so every test in the same process shares its
 * value.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using Xunit;

namespace TORSADEX.HR.HRIS.SETUP.Tests
{
    // The setup business calls the screens make beyond plain lists, through SetupBLFactory, against MariaDB.
    public class SetupJobTests
    {
        /// <summary>
        /// One generator serves every test. Next(10000000) yields 0 to 9,999,999, so a code such as
        /// "E" plus those digits is at most eight characters and is unlikely to clash with rows
        /// left by earlier runs.
        /// </summary>
        static readonly Random Rnd = new Random();
        /// <summary>
        /// Opens the configured default database on each call and returns the affected-row count,
        /// which the seeding and cleanup calls ignore.
        /// </summary>
        static int Exec(string sql) { return DatabaseFactory.CreateDatabase().ExecuteNonQuery(CommandType.Text, sql); }
        /// <summary>
        /// Every read in this class returns its rows this way. The envelope's master must hold a
        /// DataSet or the cast throws, and only the first table is examined.
        /// </summary>
        static DataTable Table(IEnvelope env) { return ((DataSet)env.GetMaster()).Tables[0]; }
        /// <summary>
        /// Master carries the main object, a list, an id or a criteria string. Detail carries child
        /// rows and stays null unless given, which is how single-object saves are passed.
        /// </summary>
        static IEnvelope Env(object master, object detail = null) { IEnvelope e = new Envelope(); e.SetMaster(master); e.SetDetail(detail); return e; }
        /// <summary>
        /// Fresh GUID text, used both as primary keys and inside titles so a test can find its own
        /// row among others.
        /// </summary>
        static string Id() { return Guid.NewGuid().ToString(); }

        /// <summary>
        /// Inserts a bare employee row with only id, code and names. It returns the id, and through
        /// the out parameter the random code that reports and pending rows are keyed by.
        /// </summary>
        static string NewEmployee(out string code)
        {
            string id = Id();
            code = "E" + Rnd.Next(10000000);
            Exec("INSERT INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME) VALUES ('" + id + "', '" + code + "', 'Sara', 'Khan')");
            return id;
        }

        /// <summary>A document request (the employee screen's attach with its workflow) is stored with its first action, under the next request number.</summary>
        [Fact]
        public void DocumentRequest_StoredWithItsFirstAction()
        {
            IBLEmployee bl = SetupBLFactory.GetEmployee();
            // The value read here becomes the new request's number, and after the insert the same
            // call must return one more. For a read of 41 the request is stored as 41 and the next
            // read gives 42.
            int id = bl.GetMaxRequestId();
            string guid = Id();
            var request = new CORE.SchemaClasses.DocRequestSchema { Request_id = id, Request_date = DateTime.Now, Request_Remarks = "", Request_Active = 1, Request_CurrentStage = 1, doc_guid = guid, Wf_id = "ESSDR", emp_id = "E1" };
            // The first action carries the same request number as the header, and the two go in
            // one call with the header as master and the action as detail.
            var action = new CORE.SchemaClasses.DocRequestDetailSchema { RequestID = id, RequestActionBy = "E1", RequestComments = "initiated", RequestAction = 9, RequestActionDateTime = DateTime.Now, RequestSubmitTo = "DR", Detail_currentstage = 1 };
            try
            {
                Assert.Equal(1, bl.InsertDocumentRequest(Env(request, action)));
                Assert.Equal(id + 1, bl.GetMaxRequestId());
                // Joins header to actions on the request number, filtered by this run's guid, and
                // folds employee, workflow and action count into one string. "E1 ESSDR 1"
                // therefore proves the header exists with exactly one action.
                Assert.Equal("E1 ESSDR 1", Convert.ToString(DatabaseFactory.CreateDatabase().ExecuteScalar(CommandType.Text, "SELECT CONCAT(r.EMP_ID, ' ', r.WF_ID, ' ', COUNT(a.DOC_REQUEST_ID)) FROM DOCS_REQUEST1 r JOIN DOCS_REQUEST2 a ON a.DOC_REQUEST_ID = r.DOC_REQUEST_ID WHERE r.DOC_GUID = '" + guid + "' GROUP BY r.EMP_ID, r.WF_ID")));
            }
            finally
            {
                // Action rows are removed by request number and the header by guid, the two keys
                // the test holds.
                Exec("DELETE FROM DOCS_REQUEST2 WHERE DOC_REQUEST_ID = '" + id + "'");
                Exec("DELETE FROM DOCS_REQUEST1 WHERE DOC_GUID = '" + guid + "'");
            }
        }

        /// <summary>Data verification: two pending requests of an employee approved together with their mail queue the mail once; approved again, with nothing pending, they are refused.</summary>
        [Fact]
        public void RequestsApprovedTogether_TheirMailQueuedOnce()
        {
            // The mail subject embeds the random code, so the final count and the cleanup only
            // touch this run's mail.
            string code, id = NewEmployee(out code), subject = "Status of change request " + code;
            // Builds request n with sequence n and evidence reference code plus n, matching the
            // pending row seeded with the same sequence and REF_NO below.
            Func<int, EmployeeQualificationSchema> request = n => new EmployeeQualificationSchema { EmployeeID = id, SequenceNumber = n, QualificationId = "Q" + n,
                MajorDiscipline = "Math", MinorDiscipline = "", PassoutYear = 2012, Result = "A", InstituteID = "I1", EvidenceRefNO = code + n, RequestDate = DateTime.Today,
                ActionTag = "Approve", UpdateTag = "Delete" };
            // The mail entry rides in the same list as the two requests, so one master object
            // carries both what to approve and what to send.
            var mail = new ADMIN.CORE.AdminMailQueueSchema { MailQueueStatus = "Pending", MailQueueRecipent = "e@x.org", MailQueueSubject = subject, MailQueueBody = "Approved",
                MailQueueEnteredBy = "u1", MailQueueFrom = "hr@x.org" };
            Exec("INSERT INTO SETUP_EMP_QUALIFICATION (EMP_ID, EQL_SEQUENCENO) VALUES ('" + id + "', 1), ('" + id + "', 2)");
            // Two pending rows, sequences 1 and 2 with references code1 and code2, give both
            // requests something to approve on the first call.
            Exec("INSERT INTO SETUP_EMP_QUAL_PENDING (EMP_ID, EQL_SEQUENCENO, REF_NO) VALUES ('" + id + "', 1, '" + code + "1'), ('" + id + "', 2, '" + code + "2')");
            try
            {
                Assert.Equal(1, SetupBLFactory.GetHRMSSynclog().VerifyRequestApproved(Env(new List<object> { request(1), request(2), mail })));
                // Same list again, and the zero return is the refusal the summary describes.
                Assert.Equal(0, SetupBLFactory.GetHRMSSynclog().VerifyRequestApproved(Env(new List<object> { request(1), request(2), mail })));
                // A count of one shows the refused second call added no mail.
                Assert.Equal(1L, Convert.ToInt64(DatabaseFactory.CreateDatabase().ExecuteScalar(CommandType.Text, "SELECT COUNT(*) FROM ADMIN_MAILQUEUE WHERE MQ_SUBJECT = '" + subject + "'")));
            }
            finally
            {
                Exec("DELETE FROM SETUP_EMP_QUALIFICATION WHERE EMP_ID = '" + id + "'");
                Exec("DELETE FROM SETUP_EMP_QUAL_PENDING WHERE EMP_ID = '" + id + "'");
                Exec("DELETE FROM ADMIN_MAILQUEUE WHERE MQ_SUBJECT = '" + subject + "'");
                Exec("DELETE FROM SETUP_EMP_QUAL_APPROVED WHERE EMP_ID = '" + id + "'");
                Exec("DELETE FROM SETUP_EMPLOYEE WHERE EMP_ID = '" + id + "'");
            }
        }

        /// <summary>The personnel dashboard's figures, filtered by the user's access groups: the turnover lists the department of a placed employee of the group.</summary>
        [Fact]
        public void PersonnelDashboard_FiguresOfTheUsersAccessGroups()
        {
            // The department GUID is reused below as the qualification and institute id. The group
            // name is built from the random code, so only this employee belongs to it.
            string code, id = NewEmployee(out code), dept = Id(), group = "G" + code;
            Exec("UPDATE SETUP_EMPLOYEE SET ACG_ID = '" + group + "' WHERE EMP_ID = '" + id + "'");
            Exec("INSERT INTO SETUP_DEPARTMENT (DPT_ID, DPT_CODE, DPT_TITLE) VALUES ('" + dept + "', '" + code + "', 'Dept " + code + "')");
            // The placement in the new department is what puts it into the turnover read.
            Exec("INSERT INTO SETUP_EMPLOYEEPLACEMENT (EMP_ID, PL_PERIOD, PL_DEPARTMENT) VALUES ('" + id + "', '12', '" + dept + "')");
            // The session value is stored with its single quotes, for example 'GE4821937', the
            // form the filtered reads are given.
            GlobalVariableClass.SessionAccesGroupsId = "'" + group + "'";
            try
            {
                IBLEmployee bl = SetupBLFactory.GetEmployee();
                // Exactly one title is expected, so departments of employees outside the session's
                // group must not appear.
                Assert.Equal(new[] { "Dept " + code }, Table(bl.GetTurnOverByDepartments()).Rows.Cast<DataRow>().Select(r => r["DPT_TITLE"].ToString()));
                // Nothing is seeded for performers or targets, so with this group both reads stay
                // empty.
                Assert.Empty(Table(bl.GetTopPerformers()).Rows);
                Assert.Empty(Table(bl.GetTargetAchievment()).Rows);
                // His approved qualification is listed to his group's users only.
                Exec("INSERT INTO SETUP_QUALIFICATION (QLF_ID) VALUES ('" + dept + "')");
                // One id for qualification, institute and department lets the finally block remove
                // all three with the same value.
                Exec("INSERT INTO SETUP_INSTITUTE (IST_ID) VALUES ('" + dept + "')");
                Exec("INSERT INTO SETUP_EMP_QUALIFICATION (QLF_ID, EMP_ID, IST_ID, ACTION_TAG) VALUES ('" + dept + "', '" + id + "', '" + dept + "', 'Approve')");
                // The master carries just the employee id, and the row found is the Approve-tagged
                // qualification inserted above.
                Assert.Single(Table(bl.GetQualification(Env(id))).Rows);
                // Prefixing X gives a group the employee is not in, so the same read must now
                // return nothing.
                GlobalVariableClass.SessionAccesGroupsId = "'X" + group + "'";
                Assert.Empty(Table(bl.GetQualification(Env(id))).Rows);
            }
            finally
            {
                // The field is static, so it is emptied to keep this group from filtering later
                // tests.
                GlobalVariableClass.SessionAccesGroupsId = "";
                Exec("DELETE FROM SETUP_EMP_QUALIFICATION WHERE EMP_ID = '" + id + "'");
                Exec("DELETE FROM SETUP_QUALIFICATION WHERE QLF_ID = '" + dept + "'");
                Exec("DELETE FROM SETUP_INSTITUTE WHERE IST_ID = '" + dept + "'");
                Exec("DELETE FROM SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID = '" + id + "'");
                Exec("DELETE FROM SETUP_DEPARTMENT WHERE DPT_ID = '" + dept + "'");
                Exec("DELETE FROM SETUP_EMPLOYEE WHERE EMP_ID = '" + id + "'");
            }
        }

        [Fact]
        public void PasswordPolicy_SavedReadAndEdited()
        {
            // The factory's result is cast to the interface whose members are used here.
            IBLPasswordPolicy bl = (IBLPasswordPolicy)SetupBLFactory.GetPasswordPolicy();
            // Every policy setting, the numeric ones included, is held as a string, and the id is
            // supplied by the caller.
            var policy = new PasswordPolicySchema { Pwd_ID = Id(), Pwd_Management = "1", Pwd_Alphanumeric = "1", Pwd_Userid = "0", Pwd_First_Login = "1",
                Pwd_History = "3", Pwd_Exp_In = "90", Pwd_Exp_Warning = "7", Pwd_History_limit = "5", Pwd_Lenght_Min = "8", Pwd_Lenght_Max = "16",
                Grace_Login = "2", Grace_Login_Lock = "1", PwdCreatedwhen = DateTime.Now };
            try
            {
                Assert.Equal(1, bl.Insert(Env(policy)));
                policy.Pwd_Lenght_Min = "10"; policy.PwdModifiedwhen = DateTime.Now;
                // The edit is only required to touch at least one row, not exactly one.
                Assert.True(bl.Edit(Env(policy)) >= 1);
                // GetAll returns every active policy. DataTable.Select picks this run's row by id,
                // and indexing [0] throws if no row matches.
                DataRow row = Table(bl.GetAll(RecordStatus.Active)).Select("Pwd_ID = '" + policy.Pwd_ID + "'")[0];
                Assert.Equal("10", row["Pwd_Lenght_Min"]);
                // A field the edit left alone must still read its saved value.
                Assert.Equal("90", row["Pwd_Exp_In"]);
            }
            finally { Exec("DELETE FROM Password_Policy WHERE Pwd_ID = '" + policy.Pwd_ID + "'"); }
        }

        [Fact]
        public void StaffLoan_SetupWithGradesAndLimits()
        {
            IBLStaffLoan bl = (IBLStaffLoan)SetupBLFactory.GetStaffLoan();
            string type = "L" + Rnd.Next(10000000);
            // The loan type is seeded straight into the payroll title table. The next two reads
            // list it under the ID column and return its description.
            Exec("INSERT INTO loan_title_setup (lt_sloan_type, lt_sloan_description) VALUES ('" + type + "', 'House Loan " + type + "')");
            Assert.Contains(Table(bl.GetLoanTypeFromPayrollSetup()).Rows.Cast<DataRow>(), r => type.Equals(r["ID"]));
            Assert.Equal("House Loan " + type, Table(bl.GetLoanTitleByLoanTypeIDPayroll(type)).Rows[0]["lt_sloan_description"]);

            // S_NO and SL_ID are read before the insert and used as the new loan's numbers. The
            // check after the insert expects GetMaxID to move on by one, for example 17 then 18.
            var loan = new StaffLoanSchema { S_NO = bl.GetMaxSNO(), SL_ID = bl.GetMaxID(), SL_LOANTYPEID = type, SL_DATE = DateTime.Today, SL_PRODUCT = "Conventional",
                SL_MARKUP = "5", SL_DBR = "40", PERIOD = "1", CREATED_BY = "E1", CREATED_WHEN = DateTime.Today };
            Assert.Equal(1, bl.Insert(Env(loan)));
            Assert.Equal(loan.SL_ID + 1, bl.GetMaxID());
            // The history row reuses the loan's SL_ID and draws its own serial from
            // GetMaxSNOHistory.
            Assert.Equal(1, bl.InsertHistory(Env(new StaffLoanHistorySchema { S_NO = bl.GetMaxSNOHistory(), SLH_ID = loan.SL_ID, SLH_LOANTYPEID = type,
                SLH_DATE = DateTime.Today, SLH_ACTION = "Insert", CREATED_WHEN = DateTime.Today })));
            // Applicant and limit each draw serial and id from their own getters, and are tied to
            // the loan only through the loan type and grade G1.
            Assert.Equal(1, bl.InsertApplicant(Env(new LoanApplicantSchema { S_NO = bl.GetMaxSNOApplicable(), LA_ID = bl.GetMaxIDApplicable(), SL_LOANTYPEID = type, GradeID = "G1" })));
            Assert.Equal(1, bl.InsertLoanLimit(Env(new LoanLimitSchema { S_NO = bl.GetMaxSNOLoanLimit(), LGW_ID = bl.GetMaxIDLoanLimit(), SL_LOANTYPEID = type, GradeID = "G1",
                LGW_Equals = "Gross", LGW_Amount = 250000m })));

            loan.SL_MARKUP = "7";
            Assert.Equal(1, bl.Edit(Env(loan)));
            Assert.Equal("7", Table(bl.GetLoanbyLoanTypeID(type)).Rows[0]["SL_MARKUP"]);
            Assert.Equal("G1", Table(bl.GetLoanApplicantbyLoantypeID(type)).Rows[0]["GradeID"]);
            // The limit amount reads back as a decimal, so it compares equal to 250000m.
            Assert.Equal(250000m, Table(bl.GetLimitbyLoanTypeIDandGradeID(type, "G1")).Rows[0]["LGW_Amount"]);

            // Limits and applicants are removed by loan type before the loan itself, and each
            // delete is expected to report one row.
            Assert.Equal(1, bl.DeleteLoanLimitByLoanTypeID(Env(new LoanLimitSchema { SL_LOANTYPEID = type })));
            Assert.Equal(1, bl.DeleteApplicantByLoanTypeID(Env(new LoanApplicantSchema { SL_LOANTYPEID = type })));
            Assert.Equal(0, Table(bl.GetLimitByLoanTypeID(type)).Rows.Count);
            // Remove takes the loan id as a string in the master, not the schema.
            Assert.Equal(1, bl.Remove(Env(loan.SL_ID.ToString())));
            Assert.Equal(0, Table(bl.GetLoanbyLoanTypeID(type)).Rows.Count);
        }

        [Fact]
        public void FamilyMember_SavedListedEditedRemoved()
        {
            string code;
            string emp = NewEmployee(out code);
            IBLEmpFamilyInfo bl = SetupBLFactory.GetEmpFamInfo();
            // For an employee with no members the next sequence number is 1, as the call after the
            // insert returning 2 confirms.
            var member = new EmpFamilyInfoSchema { EmployeeID = emp, SequenceNumber = bl.GetNextEmployeeCustomOtherCardInfoBySeqNo(emp), EFIName = "Ali Khan", Relation = "4",
                NextofKin = true, Address = "Street 1", DateOfBirht = new DateTime(2010, 5, 1), Remarks = "", Faxno = "-", Blood = "1", EMAIL = "ali@example.org", EFIEMPcode = "-" };
            Assert.Equal(1, bl.Insert(Env(member)));
            Assert.Equal(2, bl.GetNextEmployeeCustomOtherCardInfoBySeqNo(emp));
            // The full list carries a relation title, and the check only needs some row titled
            // Son.
            Assert.Contains(Table(bl.GetAll(RecordStatus.All)).Rows.Cast<DataRow>(), r => "Son".Equals(r["RLA_TITLE"]));
            // The code list must include the employee seeded at the top of this test.
            Assert.Contains(Table(bl.GetEmpCODe(RecordStatus.All)).Rows.Cast<DataRow>(), r => code.Equals(r["EMP_CODE"]));

            member.EFIName = "Ali R. Khan";
            Assert.Equal(1, bl.Edit(Env(member)));
            // GetByID takes the employee id, not the member's, and returns that employee's member
            // rows.
            DataRow row = Table(bl.GetByID(Env(emp))).Rows[0];
            Assert.Equal("Ali R. Khan", row["EFI_NAME"]);
            // The date of birth comes back as a DateTime equal to the one saved.
            Assert.Equal(new DateTime(2010, 5, 1), row["EFI_DOB"]);
            // Remove takes the whole member schema rather than an id.
            Assert.Equal(1, bl.Remove(Env(member)));
            Assert.Equal(0, Table(bl.GetByID(Env(emp))).Rows.Count);
        }

        [Fact]
        public void FamilyMember_WithoutEmailRejected()
        {
            // A single space must count as an empty email, and the throw comes with no employee id
            // set at all.
            var member = new EmpFamilyInfoSchema { EFIName = "Ali", EMAIL = " ", Blood = "1", EFIEMPcode = "-", Faxno = "-", Relation = "4" };
            // Assert.Throws matches the exact type, so the insert must throw System.Exception
            // itself, not a subclass, with this exact message.
            Assert.Equal("EMAIL cannot be empty", Assert.Throws<Exception>(() => SetupBLFactory.GetEmpFamInfo().Insert(Env(member))).Message);
        }

        [Fact]
        public void Evidence_AttachedFoundRemoved()
        {
            // The employee id is a fresh GUID with no employee row behind it, and evidence is
            // keyed by reference number and employee id.
            IBLEmployeeEvidence bl = (IBLEmployeeEvidence)SetupBLFactory.GetEmployeeEvidence();
            string emp = Id(), refNo = "R" + Rnd.Next(10000000);
            var evidence = new EmployeeEvidenceSchema { EmployeeID = emp, RefrenceNo = refNo, EvidenceID = Id(), EvidenceName = "cnic.pdf", EvidenceType = "application/pdf",
                EvidenceExt = ".pdf", EvidenceDescription = "CNIC copy" };
            Assert.Equal(1, bl.Insert(Env(evidence)));
            // The reference number is passed first and the employee id second.
            Assert.Equal("cnic.pdf", Table(bl.GetEvidenceById(refNo, emp)).Rows[0]["EVD_FILENAME"]);
            Assert.Equal(1, bl.Remove(Env(evidence)));
            Assert.Equal(0, Table(bl.GetEvidenceById(refNo, emp)).Rows.Count);
        }

        [Fact]
        public void Reference_SavedTaggedRemoved()
        {
            IBLEmployee bl = SetupBLFactory.GetEmployee();
            string emp = Id();
            // A new employee's first reference gets sequence 1, and the call after the insert must
            // give 2.
            var reference = new EmployeeReferencesSchema { EmployeeID = emp, SequenceNumber = bl.GetNextEmployeeReferenceId(emp), RefrenceName = "Omar", Designation = "Manager",
                Company = "Acme", Address = "Street 2", PhoneNo = "1", CellNo = "2", Email = "omar@example.org", CNIC = "12345-1234567-1" };
            Assert.Equal(1, bl.InsertEmpReferences(Env(reference)));
            Assert.Equal(2, bl.GetNextEmployeeReferenceId(emp));
            // The evidence tag is set through its own edit call after the insert.
            reference.EvidenceTag = 1;
            Assert.Equal(1, bl.EditEmpReferencesEvidenceTag(Env(reference)));
            DataRow row = Table(bl.GetEmployeeReferenceByEmpID(Env(emp))).Rows[0];
            Assert.Equal("Acme", row["REF_COMAPNY"]);
            // Converted so the check holds whatever integer type the column returns.
            Assert.Equal(1, Convert.ToInt32(row["REF_EVIDENCE_TAG"]));
            Assert.Equal(1, bl.RemoveEmpReferencesBySeqNO(Env(reference)));
            // Looks up sequence 1, the number the insert used, so the empty result shows that
            // exact row is gone.
            Assert.Equal(0, Table(bl.GetEmpReferenceByEmpIDAndSeqNo(emp, 1)).Rows.Count);
        }

        [Fact]
        public void Reference_WithoutCnicRejected()
        {
            // Name and address are set but CNIC is not, which is what the message below refers to.
            var reference = new EmployeeReferencesSchema { RefrenceName = "Omar", Address = "Street 2" };
            Assert.Equal("Please CNIC Number", Assert.Throws<Exception>(() => SetupBLFactory.GetEmployee().InsertEmpReferences(Env(reference))).Message);
        }

        [Fact]
        public void EmployeeGroup_SavedWithMembersEditedRemoved()
        {
            IBLEmployeeGroup bl = SetupBLFactory.GetEmployeeGroup();
            string a = Id(), b = Id();
            // No group id is set here. The insert writes it back onto this object, since the reads
            // below use group.EmpGroupID.
            var group = new EmployeeGroupSchema { EmpGroupCode = "G" + Rnd.Next(1000000), EmpGroupTitle = "Panel " + Id(), GroupType = "Templates" };
            // The two members travel as the detail list.
            var members = new List<object> { new EmployeeGroupDetailSchema { EmployeeID = a }, new EmployeeGroupDetailSchema { EmployeeID = b } };
            Assert.Equal(1, bl.Insert(Env(group, members)));
            Assert.Equal(2, Table(bl.GetEmpByIDDetail(group.EmpGroupID)).Rows.Count);

            // Editing with only b leaves b as the sole member, so an edit replaces the member rows
            // rather than adding to them.
            Assert.Equal(1, bl.Edit(Env(group, new List<object> { new EmployeeGroupDetailSchema { EmployeeID = b } })));
            Assert.Equal(b, Table(bl.GetEmpByIDDetail(group.EmpGroupID)).Rows.Cast<DataRow>().Single()["EMP_ID"]);
            // The group goes as master and one detail schema holding the group id goes as detail,
            // and a single call removes header and members.
            Assert.Equal(1, bl.RemoveEmpGroupAndDetail(Env(group, new EmployeeGroupDetailSchema { EmpGroupID = group.EmpGroupID })));
            Assert.Equal(0, Table(bl.GetEmpByIDDetail(group.EmpGroupID)).Rows.Count);
        }

        /// <summary>
        /// Each case pairs a table name with the sync id the database's table list holds for it.
        /// The numbers are data in that list, not computed here.
        /// </summary>
        [Theory]
        [InlineData("SETUP_LOCATION", 1)]
        [InlineData("SYS_SETUP_GENDER", 24)]
        [InlineData("SETUP_SALARYGROUP", 1445)]
        public void SyncTableIds_AsTheSyncLogReadsThem(string table, int id)
        {
            // The factory's result is cast to IBLHRMSTable to reach the lookup by name.
            Assert.Equal(id, ((IBLHRMSTable)SetupBLFactory.GetHRMSTable()).GetHRMSTableIDbyName(table));
        }

        [Fact]
        public void LeaveReports_PeriodRangeInformationDetailAndPending()
        {
            IBLEmployee bl = SetupBLFactory.GetEmployee();
            string code;
            string emp = NewEmployee(out code);
            // The leave type's GUID, its code and the employee's leave group tie the info rows,
            // the pending form and the report lookups together.
            string group = Id(), type = Id(), typeCode = "LT" + Rnd.Next(100000);
            Exec("UPDATE SETUP_EMPLOYEE SET LVG_ID = '" + group + "' WHERE EMP_ID = '" + emp + "'");
            Exec("INSERT INTO SETUP_LEAVETYPE (LT_ID, LT_CODE, LT_DESCRIPTION, LVG_ID) VALUES ('" + type + "', '" + typeCode + "', 'Annual', '" + group + "')");
            // Two leave-year rows start at periods 90001 and 90013, and period 90003 falls between
            // them.
            Exec("INSERT INTO gn_calender_year (cy_iperiod, cy_syear, cy_syear_type) VALUES (90001, '2090', 'LEAVES'), (90013, '2091', 'LEAVES')");
            // Three periods of leave info are seeded. Openings are 20, 18 and 14, encashed is 0, 1
            // and 0, utilized is 2, 3 and 4, and leave without pay is 0, 0 and 1.
            Exec("INSERT INTO PAYROLL_LEAVEINFO (EMP_ID, LT_ID, CLP_ID, LI_OPENING, LI_ENCASHED, LI_UTILIZED, ELI_LWP) VALUES ('" + emp + "', '" + type + "', 90001, 20, 0, 2, 0), ('"
                + emp + "', '" + type + "', 90002, 18, 1, 3, 0), ('" + emp + "', '" + type + "', 90003, 14, 0, 4, 1)");
            // A pending form covering three days, keyed by employee code and leave-type code
            // rather than by ids.
            Exec("INSERT INTO LEAVE_FORM_DETAIL (LFD_SEMPLOYEE, LFD_SLEAVE_TYPE, LFD_DATEAPPLIED_FROM, LFD_DATEAPPLIED_TO, LFD_DECLEAVEMULTIPLE) VALUES ('"
                + code + "', '" + typeCode + "', '2090-03-10', '2090-03-12', 1)");

            // For period 90003 the range is expected to begin at 90001, the leave-year row below
            // it.
            Assert.Equal(90001, Convert.ToInt32(Table(bl.GetCalenderPeriodRange("LEAVES", "90003")).Rows[0]["CLP_ID"]));
            DataRow info = Table(bl.GetReportLeaveInfo(emp, "90001", "90002", "90003")).Rows[0];
            // The periods are passed as first, previous and current. Current figures come from
            // 90003: opening 14, utilized 4 and without pay 1. Previous encashed is 90002's 1, and
            // previous utilized adds the earlier periods, 2 + 3 = 5.
            Assert.Equal(new object[] { 14m, 4m, 1m, 1m, 5m }, new[] { info["LI_OPENING"], info["UTILIZED"], info["LWP"], info["PrevMonEncashed"], info["PrevMonUtilized"] });
            DataRow detail = Table(bl.GetReportLeaveDetail(emp, "90001", "90002", "90003")).Rows[0];
            // The detail takes the first period's opening, 20, and sums utilized over all three
            // periods, 2 + 3 + 4 = 9.
            Assert.Equal(new object[] { code, 20m, 9m }, new[] { detail["EMP_CODE"], detail["LI_OPENING"], detail["UTILIZED"] });
            // The pending report spans all employees, so this run's row is picked out by code.
            DataRow pending = Table(bl.GetReportPendilLeaveDetai()).Select("emp_code = '" + code + "'")[0];
            // The column named lt_description is expected to hold the leave type's id, not its
            // Annual text.
            Assert.Equal(type, pending["lt_description"]);
            // Three pending days match the form's span counted inclusively at both ends, with a
            // multiple of 1.
            Assert.Equal(3m, Convert.ToDecimal(pending["Pending"]));
        }

        [Fact]
        public void Employee_SavedAndReadBack()
        {
            IBLEmployee bl = SetupBLFactory.GetEmployee();
            // No ID is set here. The insert writes it back, since the reads below use employee.ID.
            var employee = new EmployeeSchema { Code = "E" + Rnd.Next(10000000), FirstName = "Hina", LastName = "Raza", FatherName = "Raza", DateOfBirth = new DateTime(1990, 1, 2),
                JoiningDate = new DateTime(2020, 3, 1), BirthPlace = "Lahore", GenderId = "F", MaritalStatusId = "S", ReligionId = "R", PermanentAddress = "Street 3",
                CityIdPresent = "C", CountryIdPresent = "P", Email = "hina@example.org", CellNumber = "0300", NIC = "35202-1234567-8", NICExpiryDate = new DateTime(2030, 1, 1),
                LeaveGroupId = "LG", AccessGroupId = "AG" };
            // A plain insert with no detail is expected to report 3 affected rows.
            Assert.Equal(3, bl.Insert(Env(employee)));
            Assert.Equal(1, bl.addAgainContractEmp(Env(employee)));  // no details to add
            DataRow row = Table(bl.GetByID(Env(employee.ID))).Rows[0];
            Assert.Equal(new object[] { employee.Code, "Hina", new DateTime(2020, 3, 1) }, new[] { row["EMP_CODE"], row["EMP_FIRSTNAME"], row["EMP_JOINDATE"] });

            employee.FirstName = "Hira";
            // Chained assignment empties six optional fields in one statement before the edit.
            employee.PresentAddress = employee.PhoneNumber = employee.EOBINumber = employee.NTN = employee.SSN = employee.HealthCardNumber = "";
            // The edit carries one experience row as detail, which the experience list later
            // returns.
            Assert.Equal(1, bl.Edit(Env(employee, new List<object> { new EmployeeExperienceSchema { Employer = "Acme", FromDate = new DateTime(2015, 1, 1), ToDate = new DateTime(2019, 12, 31) } })));
            row = Table(bl.GetByID(Env(employee.ID))).Rows[0];
            // The appointment date was never set and reads back as DBNull, while the NIC expiry
            // from the insert survives the edit.
            Assert.Equal(new object[] { "Hira", DBNull.Value, new DateTime(2030, 1, 1) }, new[] { row["EMP_FIRSTNAME"], row["EMP_APPOINTMENTDATE"], row["EMP_NICEXPIRYDATE"] });
            GlobalVariableClass.SessionAccesGroupsId = "";  // no access groups set up yet
            // This read takes the id through the envelope's ID property rather than its master.
            Assert.Equal(employee.ID, Table(bl.GetEmployeeProbationInfo(new Envelope { ID = employee.ID })).Rows[0]["EMP_ID"]);
            // With no access group in the session his lists still load, the experience added by the edit among them.
            Assert.Equal("Acme", Table(bl.GetEmployeeExperience(Env(employee.ID))).Rows.Cast<DataRow>().Single()["EEX_EMPLOYER"]);
            // The criteria is a SQL condition on the Emp alias, passed as the master.
            Assert.Equal(employee.ID, Table(bl.GetAllDataByCriteria(Env("Emp.EMP_ID = '" + employee.ID + "'"))).Rows[0]["EMP_ID"]);
        }

        /// <summary>The provident fund report gives the employee's and the employer's own contribution, profit and permanent withdrawal.</summary>
        [Fact]
        public void ProvidentFundReport_EmployeeAndEmployerFigures()
        {
            string code;
            // Only the code is kept, because the fund history is keyed by employee code, not id.
            NewEmployee(out code);
            // Each column gets a distinct value from 1 to 6, so any mix-up between employee and
            // employer figures shows in the comparison.
            Exec("INSERT INTO PF_HISTORY_BALANCE (pfh_semployee, pfh_iyear, pfh_iperiod, pfh_decemp_contribution, pfh_decempr_contribution, pfh_decemp_profit, pfh_decempr_profit, "
                + "pfh_decemp_perm_with, pfh_decempr_perm_with) VALUES ('" + code + "', 2090, 90001, 1, 2, 3, 4, 5, 6)");
            // The arguments are employee code, period and year, matching the seeded row.
            DataRow row = Table(SetupBLFactory.GetEmployee().GetReportProvidentFund(code, "90001", "2090")).Rows[0];
            Assert.Equal(new object[] { 1m, 2m, 3m, 4m, 5m, 6m }, new[] { row["EMP_CONTRIBUTION"], row["EMPL_CONTRIBUTION"], row["EMP_PROFITEARNED"], row["EMPL_PROFITEARNED"],
                row["EMP_PERWITHDRAW"], row["EMPL_PERWITHDRAW"] });
        }

        /// <summary>An employee's department is that of his latest placement; with no access groups every employee is listed.</summary>
        [Fact]
        public void Employee_DepartmentOfTheLatestPlacement_ListedWithoutAccessGroups()
        {
            IBLEmployee bl = SetupBLFactory.GetEmployee();
            string code, id = NewEmployee(out code);
            // Two placements in periods 1 and 2 store plain text as the department, and the later
            // period's value is expected.
            Exec("INSERT INTO SETUP_EMPLOYEEPLACEMENT (EMP_ID, PL_PERIOD, PL_DEPARTMENT) VALUES ('" + id + "', 1, 'Old'), ('" + id + "', 2, 'New')");
            Assert.Equal("New", bl.GetEmployeeDeparmentByEmpId(id));
            // Exactly one match shows that two placements do not list the employee twice.
            Assert.Single(Table(bl.GetAllEmployees(RecordStatus.All)).Select("EMP_ID = '" + id + "'"));
        }

        [Theory]
        [InlineData("", "Please Enter Email")]
        [InlineData("hina.example.org", "Please Enter Valid Email")]
        public void Employee_WithoutValidEmailRejected(string email, string message)
        {
            // Every required field but email is filled, so only the email decides which message
            // comes back.
            var employee = new EmployeeSchema { FirstName = "Hina", LastName = "Raza", FatherName = "Raza", DateOfBirth = new DateTime(1990, 1, 2), JoiningDate = new DateTime(2020, 3, 1),
                BirthPlace = "Lahore", GenderId = "F", MaritalStatusId = "S", ReligionId = "R", PermanentAddress = "Street 3", CityIdPresent = "C", CountryIdPresent = "P", Email = email };
            // An empty string goes as detail. The two cases give an empty email and one without an
            // at sign.
            Assert.Equal(message, Assert.Throws<Exception>(() => SetupBLFactory.GetEmployee().Insert(Env(employee, ""))).Message);
        }

        [Fact]
        public void CalendarPeriod_ActiveAndByDate()
        {
            IBLCalenderPeriod bl = SetupBLFactory.GetCalenderPeriod();
            // Needs an active period in the database, and its id must be positive.
            int active = bl.GetActivePeriodID();
            Assert.True(active > 0);
            Assert.Equal(active, Convert.ToInt32(Table(bl.GetActivePeriod()).Rows[0]["CLP_ID"]));
            DataRow period = Table(bl.GetAll(RecordStatus.All)).Select("CLP_ID = " + active)[0];
            // A date one day after the active period's start must map back to that period, which
            // assumes the period spans more than one day.
            Assert.Equal(active, bl.GetPeriodByDate(((DateTime)period["CLP_DATESTART"]).AddDays(1)));
        }

        [Fact]
        public void InstallationParameter_SavedReadEdited()
        {
            IBLInstallationParameter bl = (IBLInstallationParameter)SetupBLFactory.GetInstallationParameter();
            // A random table name keeps this run's parameter row apart from others.
            string table = "SETUP_T" + Rnd.Next(10000000);
            var parameter = new InstallationParameterSchema { InstallationParameterTableName = table, InstallationParameterPrefix = "GR", InstallationParameterLength = 5,
                InstallationParameterAutoTag = 1 };
            Assert.Equal(1, bl.Insert(Env(parameter)));
            DataRow row = Table(bl.GetTableInformation(table)).Rows[0];
            // The read returns prefix, length and auto tag as saved, with length and tag as
            // integers.
            Assert.Equal(new object[] { "GR", 5, 1 }, new[] { row["PREFIX"], row["LENGTH"], row["AUTOTAG"] });
            // An empty prefix is stored as null, which the next read returns as DBNull.
            parameter.InstallationParameterPrefix = ""; parameter.InstallationParameterLength = 6;
            Assert.Equal(1, bl.Edit(Env(parameter)));
            // GetByID takes the table name as the key.
            row = Table(bl.GetByID(Env(table))).Rows[0];
            Assert.Equal(new object[] { DBNull.Value, 6 }, new[] { row["PREFIX"], row["LENGTH"] });
        }

        [Fact]
        public void PasswordHistory_KeptPerUser()
        {
            IBLChangePasswordPolicy bl = SetupBLFactory.GetChangePasswordPolicy();
            // History rows are keyed by a random user id. The insert fills password slot 1 with
            // "first".
            var history = new ChangePasswordPolicySchema { Uph_suserid = "u" + Rnd.Next(10000000), Uph_spassword = "first", Uph_iactive = "1", Uph_datecreation = DateTime.Today,
                Uph_dateexpire = DateTime.Today.AddDays(90), Uph_PasswordHistoryCount = 1, Uph_firstLogin_Para = "1", Uph_historycreation_date = DateTime.Today };
            Assert.Equal(1, bl.Insert(Env(history)));
            history.Uph_spassword = "third"; history.Uph_PasswordHistoryCount = 3;
            // UpdateUph3 writes the current password into slot 3 of the same user's row.
            Assert.Equal(1, bl.UpdateUph3(Env(history)));
            // GetCount must return a single row for this user.
            Assert.Single(Table(bl.GetCount(Env(history))).Rows);
            DataRow row = Table(bl.GetAllHis(Env(history.Uph_suserid))).Rows[0];
            // Slot 2 was never written, and its active flag reads "0".
            Assert.Equal(new object[] { "first", "third", "0" }, new[] { row["Uph_spassword1"], row["Uph_spassword3"], row["Uph_iactive2"].ToString() });
        }

        [Fact]
        public void Gender_SavedWithSyncLog_MirroredIntoTheCodes()
        {
            IBLGender bl = SetupBLFactory.GetGender();
            var gender = new GenderrSchema { GenderCode = "G" + Rnd.Next(10000000), GenderTitle = "Other " + Id() };
            // The sync id comes from GetMaxSyncID and the table id from the name lookup, so the
            // log row points at the gender table and the new code.
            var log = new HRMSSynlogSchema { HSL_Isyncid = SetupBLFactory.GetHRMSSynclog().GetMaxSyncID(), HSL_sEmployee = "admin",
                HSL_Itable_id = ((IBLHRMSTable)SetupBLFactory.GetHRMSTable()).GetHRMSTableIDbyName("SYS_SETUP_GENDER"), HSL_spkname1 = gender.GenderCode,
                HSL_spkname2 = "", HSL_spkname3 = "", HSL_spkname4 = "", HSL_spkname5 = "", HSL_spkname6 = "", HSL_saction = SyncAction.A.ToString(),
                HSL_HRMSsyncMessage = "", HSL_Verify = "Y", HSL_Approve = 1 };
            // One call stores the gender as master and its sync log as detail.
            Assert.Equal(1, bl.InsertWithSyncLog(Env(gender, log)));
            Assert.Equal("A", DatabaseFactory.CreateDatabase().ExecuteScalar(CommandType.Text, "SELECT HSL_saction FROM HRMS_SYNCLOG WHERE HSL_Isyncid = " + log.HSL_Isyncid));
            // The gender is also written into gn_code, with its title as cd_sdesc under the same
            // code.
            Assert.Equal(gender.GenderTitle, DatabaseFactory.CreateDatabase().ExecuteScalar(CommandType.Text, "SELECT cd_sdesc FROM gn_code WHERE cd_scode = '" + gender.GenderCode + "'"));
        }

        [Fact]
        public void JobDescription_SyncLogAdd_WrittenWithItsLocationCode()
        {
            string code = "J" + Rnd.Next(10000000), location = Id(), jd = Id();
            // The location's code is "L" plus the job code, so the mirrored row can be checked
            // against it.
            Exec("INSERT INTO SETUP_LOCATION (LOC_ID, LOC_CODE, LOC_TITLE) VALUES ('" + location + "', 'L" + code + "', 'Head Office')");
            Exec("INSERT INTO JPFL_JD (JD_ID, JD_CODE, JD_TITLE, LOC_ID, JD_STATUS) VALUES ('" + jd + "', '" + code + "', 'Clerk', '" + location + "', 1)");
            var log = new HRMSSynlogSchema { HSL_Isyncid = SetupBLFactory.GetHRMSSynclog().GetMaxSyncID(), HSL_sEmployee = "admin",
                HSL_Itable_id = ((IBLHRMSTable)SetupBLFactory.GetHRMSTable()).GetHRMSTableIDbyName("JPFL_JD"), HSL_spkname1 = code,
                HSL_spkname2 = "", HSL_spkname3 = "", HSL_spkname4 = "", HSL_spkname5 = "", HSL_spkname6 = "", HSL_saction = SyncAction.A.ToString(),
                HSL_HRMSsyncMessage = "", HSL_Verify = "Y", HSL_Approve = 1 };
            try
            {
                // A plain sync-log insert for the job table with action A must write the mirror
                // row.
                Assert.Equal(1, SetupBLFactory.GetHRMSSynclog().Insert(Env(log)));
                // The mirror row holds the location's code, not the LOC_ID the job row stores, so
                // the insert resolves the code through the location.
                Assert.Equal("L" + code, DatabaseFactory.CreateDatabase().ExecuteScalar(CommandType.Text, "SELECT HJD_LOC_Code FROM HRMS_JPFL_JD WHERE HJD_JD_CODE = '" + code + "'"));
            }
            finally { Exec("DELETE FROM JPFL_JD WHERE JD_ID = '" + jd + "'"); }
        }

        [Fact]
        public void ScreenSettings_SavedFoundByScreenEdited()
        {
            IBLScreenSettings bl = (IBLScreenSettings)SetupBLFactory.GetScreenSettings();
            // No screen id is set here. The insert writes it back, since Remove below uses
            // settings.ScreenID.
            var settings = new ScreenSettingsSchema { UserId = "u" + Rnd.Next(10000000), ScreenName = "Employees", GridPageSize = 20 };
            Assert.Equal(1, bl.Insert(Env(settings)));
            settings.GridPageSize = 50;
            Assert.Equal(1, bl.Edit(Env(settings)));
            // The lookup uses screen name and user id together.
            Assert.Equal(50, Convert.ToInt32(Table(bl.GetByScreenName("Employees", settings.UserId)).Rows[0]["GRID_PAGESIZE"]));
            Assert.Equal(1, bl.Remove(Env(settings.ScreenID)));
            Assert.Equal(0, Table(bl.GetByScreenName("Employees", settings.UserId)).Rows.Count);
        }

        [Fact]
        public void TrainingConfiguration_SavedListedRemoved()
        {
            IBLTNDconfiguration bl = (IBLTNDconfiguration)SetupBLFactory.GetTNDConfiguration();
            // A GUID in the title lets the list be filtered to this row alone.
            var config = new TNDConfigurationSchema { Title = "Feedback form " + Id(), AssessmentFormID = Id(), LastUpdate = DateTime.Today };
            Assert.Equal(1, bl.Insert(Env(config)));
            Assert.Single(Table(bl.GetAll(RecordStatus.All)).Select("TND_CONFIG_TITLE = '" + config.Title + "'"));
            // Remove takes the whole schema.
            Assert.Equal(1, bl.Remove(Env(config)));
            Assert.Empty(Table(bl.GetAll(RecordStatus.All)).Select("TND_CONFIG_TITLE = '" + config.Title + "'"));
        }

        [Fact]
        public void Alert_SavedWithGroupAndEmployee_Removed()
        {
            IBLAlertConfig bl = SetupBLFactory.GetAlertConfig();
            var alert = new AlertConfigSchema { Title = "Passport expiry", Message = "Renew it", StartDate = DateTime.Today, ExpiryDate = DateTime.Today.AddYears(1),
                PriorBefore = "D", PriorBeforeNo = 30, DeliveryType = "Email", AlertOnEntity = "E", AlertOnField = "F", AdminMail = "hr@example.org", Active = 1,
                RecipientTag = "R", ImplementTag = "I" };
            // The group detail's SequenceNO is left unset, and the insert numbers it starting at
            // 1.
            var group = new AlertConfigGroupDetailSchema { EmpGroupID = Id(), GroupFor = "R" };
            // Group and employee details travel in one list of mixed types.
            var details = new List<object> { group, new AlertConfigEmployeeDetailSchema { EmployeeID = Id(), EmpLoyeeFor = "R" } };
            // The insert also assigns AlertID back onto the alert, which the reads below use.
            Assert.Equal(1, bl.Insert(Env(alert, details)));
            Assert.Equal("Passport expiry", Table(bl.GetAlertByID(Env(alert.AlertID))).Rows[0]["ALC_TITLE"]);
            Assert.Equal(1, group.SequenceNO);
            Assert.Equal(group.EmpGroupID, Table(bl.GetGroupDetailByID(Env(group))).Rows[0]["EMPGRM_ID"]);
            // details[1] is the employee detail, looked up by its own schema.
            Assert.Equal(1, Table(bl.GetIndividualEmpDetailByID(Env(details[1]))).Rows.Count);

            // One call removes the alert and every detail passed with it.
            Assert.Equal(1, bl.RemoveAlertConfigAndDetail(Env(alert, details)));
            Assert.Equal(0, Table(bl.GetGroupDetailByID(Env(group))).Rows.Count);
            Assert.Equal(0, Table(bl.GetAlertByID(Env(alert.AlertID))).Rows.Count);
        }

        [Fact]
        public void OffDays_OfALeaveGroupReplacedAndListed()
        {
            IBLOffDays bl = SetupBLFactory.GetOffDaysSetup();
            string group = "LG" + Rnd.Next(10000000);
            // Builds one off-day row for the group and period 12, with the weekday name as its
            // description.
            Func<DateTime, OffDaysSchema> day = d => new OffDaysSchema { od_lg_code = group, od_period = "12", od_days = d, od_day_desc = d.DayOfWeek.ToString() };
            // The selected-days list is the detail for both saves and carries only the description
            // Sunday.
            var selected = new List<OffDaysSchema> { new OffDaysSchema { od_lg_code = group, od_period = "12", od_day_desc = "Sunday" } };
            IEnvelope save = Env(new List<OffDaysSchema> { day(new DateTime(2026, 12, 6)), day(new DateTime(2026, 12, 13)) }, selected);
            Assert.Equal(1, bl.Insert(save));
            // A second save for the same group and period, with a single date.
            Assert.Equal(1, bl.Insert(Env(new List<OffDaysSchema> { day(new DateTime(2026, 12, 20)) }, selected)));
            // The read's criteria is passed as detail, with the master null.
            DataTable days = Table(bl.GetDataOffDays(Env(null, new OffDaysSchema { od_lg_code = group, od_period = "12" })));
            // A single row after two saves shows that the second save replaced the first one's
            // rows. Its description comes from the selected day.
            Assert.Equal("Sunday", days.Rows.Cast<DataRow>().Single()["lod_offdayDesc"]);
        }

        [Fact]
        public void ReferenceEvidence_AttachedFoundRemoved()
        {
            IBLEmpReferenceEvidence bl = SetupBLFactory.GetEmpReferenceEvidence();
            string emp = Id();
            var evidence = new EmpReferenceEvidenceSchema { EmployeeID = emp, SequenceNo = 1, EvidenceID = Id(), EvidenceName = "letter.pdf", EvidenceType = "application/pdf",
                EvidenceExt = ".pdf", EvidenceDescription = "Reference letter" };
            Assert.Equal(1, bl.Insert(Env(evidence)));
            // The sequence number is passed as the string "1", the value the evidence was saved
            // with.
            Assert.Equal("letter.pdf", Table(bl.GetEvidenceById("1", emp)).Rows[0]["EVD_FILENAME"]);
            // Removal keys on employee id and sequence.
            Assert.Equal(1, bl.RemoveByEmpIdAndRefId(Env(evidence)));
            Assert.Equal(0, Table(bl.GetEvidenceById("1", emp)).Rows.Count);
        }

        [Fact]
        public void TeamMember_AddedFoundRemoved()
        {
            IBLMembers bl = SetupBLFactory.GetMember();
            var member = new MemberSchema { EmployeeId = Id(), TeamID = Id() };
            Assert.Equal(1, bl.Insert(Env(member)));
            // The lookup is by employee id, passed as master.
            Assert.Equal(member.TeamID, Table(bl.GetByEmpID(Env(member.EmployeeId))).Rows[0]["TEAM_ID"]);
            Assert.Equal(1, bl.Remove(Env(member)));
            Assert.Equal(0, Table(bl.GetByEmpID(Env(member.EmployeeId))).Rows.Count);
        }

        [Fact]
        public void Team_FoundByCriteria()
        {
            string team = Id();
            Exec("INSERT INTO SETUP_TEAMS (TEAM_ID, TEAM_NAME) VALUES ('" + team + "', 'Blue')");
            // Goes below the business layer to the data factory. The criteria is a SQL condition
            // on the table-qualified team id.
            try { Assert.Equal("Blue", Table(((IDBTeam)SETUP.DATA.SetupDataFactory.GetTeam()).SelectAllByCriteria(Env("SETUP_TEAMS.TEAM_ID = '" + team + "'"))).Rows.Cast<DataRow>().Single()["TEAM_NAME"]); }
            finally { Exec("DELETE FROM SETUP_TEAMS WHERE TEAM_ID = '" + team + "'"); }
        }
    }
}
