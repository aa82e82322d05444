/*
 * Runs the recruitment business objects from RecruitmentBLFactory against a live database: hiring
 * requests with history, published requests by department, candidates with their grids, status
 * history and resumes, contracts, pending candidates, assessment forms, interview schedules, job
 * offers and third-party candidates. Each test builds a schema, wraps it with Env as master and,
 * where needed, detail, calls the business object, and reads the result back through its query
 * calls or through raw SQL with Scalar. Ids that the business objects assign are read from the
 * schema passed in. Tests clean up with the matching Remove, and with raw DELETE for rows seeded
 * through Exec.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE.SchemaClasses;
using Xunit;

namespace TORSADEX.HR.HRIS.RECRUITMENT.Tests
{
    // The business calls of the recruitment screens (HiringRequest, NewCandidate, Contract, NewEmployee,
    // ListPendingCandidates) through RecruitmentBLFactory, against MariaDB.
    public class RecruitmentTests
    {
        /// <summary>
        /// One generator shared by the tests for random employee codes, pending codes and request
        /// ids.
        /// </summary>
        static readonly Random Rnd = new Random();

        /// <summary>
        /// Opens the default configured database and returns the first column of the first row, so
        /// checks read stored values directly.
        /// </summary>
        static object Scalar(string sql) { return DatabaseFactory.CreateDatabase().ExecuteScalar(CommandType.Text, sql); }
        static void Exec(string sql) { DatabaseFactory.CreateDatabase().ExecuteNonQuery(CommandType.Text, sql); }
        static DataTable Table(IEnvelope env) { return ((DataSet)env.GetMaster()).Tables[0]; }
        /// <summary>
        /// The detail is set only when one is given, so calls that read only the master get an
        /// envelope without it.
        /// </summary>
        static IEnvelope Env(object master, object detail = null) { IEnvelope e = new Envelope(); e.SetMaster(master); if (detail != null) e.SetDetail(detail); return e; }
        /// <summary>
        /// A full GUID string as a unique id; some tests take its first 8 characters as a shorter
        /// key.
        /// </summary>
        static string Id() { return Guid.NewGuid().ToString(); }

        // A hiring request as the HiringRequest screen fills it, with its first history row.
        static IEnvelope NewRequest(IBLRequest bl, double salaryFrom = 100, int jobs = 2)
        {
            // GetNextRequestNumber supplies the id, so the request must be inserted before
            // anything else asks for a number; salary from and jobs are the values the
            // invalid-request theory varies, while salary to stays 200.
            var r = new RequestSchema { RequestID = bl.GetNextRequestNumber(), RequestActive = 1, RequestDate = DateTime.Today, DepartmentID = "D1",
                SectionID = "S1", JobID = "J1", LocationID = "L1", EmployeeID = "E1", RequestJobs = jobs, RequestExpectedSalaryFrom = salaryFrom,
                RequestExpectedSalaryTO = 200, RequestExpectedJoining = DateTime.Today.AddDays(30), RequestClosure = DateTime.Today.AddDays(10),
                RequestRemarks = "Two drivers", PreRequestComments = "", RequestCurrentStage = 1, WorkFlowID = "WF1", CityID = "C1", CountryID = "PK" };
            // The first history row, keyed by the same request id and sent as the envelope detail.
            var d = new RequestDetailSchema { RequestID = r.RequestID, RequestSubmitTo = "RH", RequestComments = "new", RequestActionBy = "U1",
                RequestActionDateTime = DateTime.Now, RequestAction = 1 };
            return Env(r, d);
        }

        [Fact]
        public void HiringRequest_NumberedSavedEditedRemoved_WithHistory()
        {
            IBLRequest bl = RecruitmentBLFactory.GetRequest();
            IEnvelope env = NewRequest(bl);
            var r = (RequestSchema)env.GetMaster();
            // The next number is the stored maximum plus one, or 1 on an empty table through
            // IFNULL.
            Assert.Equal(Convert.ToInt32(Scalar("SELECT IFNULL(MAX(REQ_ID), 0) + 1 FROM RECT_REQUEST1")), r.RequestID);
            Assert.Equal(1, bl.Insert(env));
            // GetByID takes the request id as a string master.
            Assert.Equal("Two drivers", Table(bl.GetByID(Env(r.RequestID.ToString()))).Rows[0]["REQ_REMARKS"]);

            r.RequestRemarks = "Three drivers"; r.RequestJobs = 3;
            Assert.Equal(1, bl.Edit(env));
            DataTable history = Table(bl.GetByID(Env(r.RequestID.ToString())));
            Assert.Equal(2, history.Rows.Count);                          // one history row per save
            Assert.Equal("Three drivers", history.Rows[0]["REQ_REMARKS"]);
            var d = (RequestDetailSchema)env.GetDetail();                 // the last history row edited, the first kept
            // MAX(REQ_SEQUENCE) finds the history row Edit added, so EditDetail targets it by
            // request id and sequence.
            d.RequestSequence = Convert.ToInt32(Scalar("SELECT MAX(REQ_SEQUENCE) FROM RECT_REQUEST2 WHERE REQ_ID = " + r.RequestID)); d.RequestComments = "approved";
            Assert.Equal(1, bl.EditDetail(env));
            Assert.Equal(1L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM RECT_REQUEST2 WHERE REQ_COMMENTS = 'new' AND REQ_ID = " + r.RequestID)));

            // Remove takes the whole envelope; afterwards GetByID returns no rows for the request.
            Assert.Equal(1, bl.Remove(env));
            Assert.Empty(Table(bl.GetByID(Env(r.RequestID.ToString()))).Rows);
        }

        [Theory]
        [InlineData(300, 2, "Expected Salary Range must be valid")]
        [InlineData(100, 0, "Requested Job must be greater than zero")]
        public void HiringRequest_Insert_RefusesInvalidRequest(double salaryFrom, int jobs, string message)
        {
            IBLRequest bl = RecruitmentBLFactory.GetRequest();
            IEnvelope env = NewRequest(bl, salaryFrom, jobs);
            Assert.Equal(message, Assert.Throws<Exception>(() => bl.Insert(env)).Message);
            // A number was taken but nothing written: salary from 300 over salary to 200, or 0
            // jobs, is refused before the insert, so no RECT_REQUEST1 row has that id.
            Assert.Equal(0, Convert.ToInt32(Scalar("SELECT COUNT(*) FROM RECT_REQUEST1 WHERE REQ_ID = " + ((RequestSchema)env.GetMaster()).RequestID)));
        }

        [Fact]
        public void PublishedRequest_ListedUnderItsDepartment_WithItsPositions()
        {
            IBLRequest bl = RecruitmentBLFactory.GetRequest();
            string k = Id().Substring(0, 8);
            // A department and an active job description share one short key, so only this run's
            // request matches the department title.
            Exec("INSERT INTO SETUP_DEPARTMENT (DPT_ID, DPT_CODE, DPT_TITLE) VALUES ('" + k + "', '" + k + "', 'Dept " + k + "')");
            Exec("INSERT INTO JPFL_JD (JD_ID, JD_CODE, JD_TITLE, DPT_ID, JD_STATUS) VALUES ('" + k + "', '" + k + "', 'Driver', '" + k + "', 1)");
            IEnvelope env = NewRequest(bl, jobs: 3);
            var r = (RequestSchema)env.GetMaster();
            // The request is tied to the seeded job and department and given status 7, which these
            // listings show.
            r.JobID = k; r.DepartmentID = k; r.RequestStatusID = 7;
            Assert.Equal(1, bl.Insert(env));
            try
            {
                Assert.Equal(3, Convert.ToInt32(Table(bl.GetToFiveJobsByDepatment("Dept " + k)).Rows[0]["REQ_JOBS"]));
                // The paged read with arguments 0 and 1 returns the single request with its three
                // positions.
                Assert.Equal(3, Convert.ToInt32(Table(bl.GetJobsByDepatmentWithPaging("Dept " + k, 0, 1)).Rows[0]["REQ_JOBS"]));
                Assert.Empty(Table(bl.GetJobsByDepatmentWithPaging("Dept " + k, 1, 1)).Rows);   // the second page of one request
            }
            finally
            {
                // Runs even when an assert fails: the request first, then the job description and
                // department seeded for it.
                bl.Remove(env);
                Exec("DELETE FROM JPFL_JD WHERE JD_ID = '" + k + "'");
                Exec("DELETE FROM SETUP_DEPARTMENT WHERE DPT_ID = '" + k + "'");
            }
        }

        [Fact]
        public void Candidate_SavedWithQualificationAndExperience_ExperienceEditedRemoved()
        {
            IBLCandidate bl = RecruitmentBLFactory.GetCandidate();
            // InsertNewCandidate fills CandidateID in this schema, and every later call uses it.
            var c = new CandidateSchema { CandidateName = "Ali", CandidateLastName = "Khan", CandidateEmail = "ali@x.pk", CandidatePhoneNumber = "1", CandidateCellNumber = "2" };
            var details = new List<object> {
                new CandidateQualificationSchema { QualificationID = "Q1", InstituteID = "I1", PassOutYear = "2010", Result = "A" },
                new CandidateExperienceSchema { JobTitleID = "J1", Employer = "Acme", FunctionalAreaID = "F1", StartDate = new DateTime(2015, 1, 1), EndDate = new DateTime(2019, 1, 1) },
                new CandidateExperienceSchema { JobTitleID = "J2", Employer = "Beta", FunctionalAreaID = "F1", StartDate = new DateTime(2019, 2, 1), EndDate = new DateTime(2020, 1, 1) } };
            Assert.Equal(1, bl.InsertNewCandidate(Env(c, details)));     // the candidate with the rows of its grids

            // Experience rows are numbered per candidate in the order given, so the two entries
            // become EID 1 and EID 2.
            DataTable exp = Table(bl.GetExperienceByCandidateID(c.CandidateID));
            Assert.Equal(new[] { "Acme", "Beta" }, new[] { exp.Select("EID = 1")[0]["EMPLOYER"], exp.Select("EID = 2")[0]["EMPLOYER"] });
            // After two experience rows the max call reports 3, the next id; after one
            // qualification the next qualification id is 2.
            Assert.Equal(3, Convert.ToInt32(Table(bl.GetMaxCandidateExperienceID(c.CandidateID)).Rows[0]["CND_EXP_ID"]));
            Assert.Equal(2, bl.GetNextQualificationSeqId(c.CandidateID));

            // No EndDate is set; the edit rewrites experience row 2 of the candidate and stores
            // the end date as null.
            var e = new CandidateExperienceSchema { CandidateID = c.CandidateID, CandidateExperienceID = 2, JobTitleID = "J2", Employer = "Gamma", FunctionalAreaID = "F1",
                LastEmployerName = "Beta", LastJobTitle = "Clerk", StartDate = new DateTime(2019, 2, 1) };
            Assert.Equal(1, bl.EditExperience(Env(e)));
            DataRow edited = Table(bl.GetExperienceByCandidateID(c.CandidateID)).Select("EID = 2")[0];
            Assert.Equal("Gamma", edited["EMPLOYER"]);
            Assert.Equal(DBNull.Value, edited["ENDATE"]);               // no end date is stored as NULL
            // Removing row 2 leaves only row 1.
            Assert.Equal(1, bl.RemoveCandidateExperience(Env(e)));
            Assert.Single(Table(bl.GetExperienceByCandidateID(c.CandidateID)).Rows);

            // Only the file is set; ResumePlainText stays null.
            var cv = new CandidateResumesSchema { CandidateID = c.CandidateID, ResumeFile = new byte[] { 1, 2 } };
            Assert.Equal(1, bl.InsertResumes(Env(cv)));                  // a file without plain text: the text is NULL
            Assert.Equal(DBNull.Value, Table(bl.GetCandidateResumesByID(Env(c.CandidateID))).Rows[0]["CND_RESUMETEXT"]);
            cv.ResumePlainText = ""; cv.ResumeFile = new byte[] { 3 };
            Assert.Equal(1, bl.EditCandidateResumes(Env(cv)));           // the new file is stored
            Assert.Equal(new byte[] { 3 }, Table(bl.GetCandidateResumesByID(Env(c.CandidateID))).Rows[0]["CND_RESUMEFILE"]);
            Assert.Equal(1, bl.RemoveCandidateResumes(Env(cv)));
            // The candidate is removed after its resume row.
            Assert.Equal(1, bl.Remove(Env(c)));
        }

        [Fact]
        public void Candidate_StatusChanged_WithHistoryRow()
        {
            IBLCandidate bl = RecruitmentBLFactory.GetCandidate();
            // The state starts at 1, and the empty detail list adds no grid rows.
            var c = new CandidateSchema { CandidateName = "Hina", CandidateLastName = "Raza", CandidateApplicationState = 1 };
            Assert.Equal(1, bl.InsertNewCandidate(Env(c, new List<object>())));
            c.CandidateApplicationState = 3;
            // The sequence for the new history row comes from GetMaxCandidateStatusHistoryID
            // before the change is saved.
            var h = new CandidateStatusHistorySchema { CandidateID = c.CandidateID, SequenceNo = bl.GetMaxCandidateStatusHistoryID(c.CandidateID), ChangedBy = "U1",
                ChangedDate = DateTime.Today, CandidateHistoryPrevoius = "1", CandidateHistoryCurrent = "3", ActionType = "Change Status" };
            // The new state goes as master and the history row as detail, so one call both updates
            // the state and writes history.
            Assert.Equal(1, bl.UpdateApplicationState(Env(c, h)));
            // GetCandidateByID takes a raw condition on RECT_CANDIDATE.CND_ID.
            Assert.Equal(3, Convert.ToInt32(Table(bl.GetCandidateByID(" RECT_CANDIDATE.CND_ID='" + c.CandidateID + "'")).Rows[0]["CND_APPLICATIONSTATE"]));
            DataRow history = Table(bl.GetCandidateStatusHistoryByCandidateID(c.CandidateID)).Rows[0];
            Assert.Equal(new object[] { "Change Status", "3" }, new[] { history["CND_ACTION_TYPE"], history["CND_HISCURRENT"] });
            Assert.Equal(1, bl.Remove(Env(c)));
        }

        // CandidateSearch's bulk status change: when one chosen candidate is no longer stored, no state
        // changes and no history is kept.
        [Fact]
        public void Candidate_BulkStatusChange_SavesNothingWhenACandidateIsGone()
        {
            IBLCandidate bl = RecruitmentBLFactory.GetCandidate();
            var c = new CandidateSchema { CandidateName = "Hina", CandidateLastName = "Raza", CandidateApplicationState = 1 };
            Assert.Equal(1, bl.InsertNewCandidate(Env(c, new List<object>())));
            // The state as stored is read before the attempt, to compare with afterwards.
            object stored = Table(bl.GetCandidateByID(" RECT_CANDIDATE.CND_ID='" + c.CandidateID + "'")).Rows[0]["CND_APPLICATIONSTATE"];
            // A fresh GUID matches no stored candidate.
            var gone = new CandidateSchema { CandidateID = Id(), CandidateApplicationState = 3 };
            c.CandidateApplicationState = 3;
            var history = new List<CandidateStatusHistorySchema>();
            foreach (CandidateSchema x in new[] { c, gone })
                history.Add(new CandidateStatusHistorySchema { CandidateID = x.CandidateID, SequenceNo = bl.GetMaxCandidateStatusHistoryID(x.CandidateID), ChangedBy = "U1",
                    ChangedDate = DateTime.Today, CandidateHistoryPrevoius = "1", CandidateHistoryCurrent = "3" });
            // Candidates and their history rows travel as parallel arrays; the result 0, with the
            // first candidate's state and history unchanged, shows the call saves all or nothing.
            Assert.Equal(0, bl.EditApplicationState(Env(new[] { c, gone }, history.ToArray())));
            Assert.Equal(stored, Table(bl.GetCandidateByID(" RECT_CANDIDATE.CND_ID='" + c.CandidateID + "'")).Rows[0]["CND_APPLICATIONSTATE"]);
            Assert.Empty(Table(bl.GetCandidateStatusHistoryByCandidateID(c.CandidateID)).Rows);
            Assert.Equal(1, bl.Remove(Env(c)));
        }

        [Fact]
        public void Contract_NumberedSavedReadWithEmployeeEditedRemoved()
        {
            IBLContract bl = RecruitmentBLFactory.GetContract();
            string emp = Id();
            // E plus a random number makes the seeded employee's code unlikely to clash with
            // stored codes.
            Exec("INSERT INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME) VALUES ('" + emp + "', 'E" + Rnd.Next(100000) + "', 'Sara')");
            var k = new ContractSchema { EmployeeID = emp, JobOfferID = 7, JobDescriptionId = "JD1", ContractTypeID = "CT1", ProbationDays = 90,
                AppointmentDate = DateTime.Today, ConfirmationDate = DateTime.Today.AddDays(90) };
            // The number read here is the one Insert writes back into ContractID, so no other
            // contract may be saved between these two calls.
            int next = bl.GetNextContractNumber();
            Assert.Equal(1, bl.Insert(Env(k)));
            Assert.Equal(next, k.ContractID);
            // Reading by employee joins the employee's first name to the contract.
            DataTable details = Table(bl.GetAllDetails(Env(new ContractSchema { EmployeeID = emp })));
            Assert.Equal("Sara", details.Rows[0]["EMP_FIRSTNAME"]);
            Assert.Equal(next, Convert.ToInt32(details.Rows[0]["CNT_ID"]));

            k.ProbationDays = 30;
            Assert.Equal(1, bl.Edit(Env(k)));
            Assert.Equal(30, Convert.ToInt32(Table(bl.GetByID(Env(k))).Rows[0]["CNT_PROBATIONDAYS"]));
            Assert.Equal(1, bl.Remove(Env(k)));
            Assert.Empty(Table(bl.GetByID(Env(k))).Rows);
            // With no job offer id set, the insert is refused before any write.
            Assert.Equal("Job Offer ID cannot be empty", Assert.Throws<Exception>(() => bl.Insert(Env(new ContractSchema { EmployeeID = emp, JobDescriptionId = "JD1" }))).Message);
        }

        [Fact]
        public void PendingCandidate_SavedListedAndRejected()
        {
            IBLContract bl = RecruitmentBLFactory.GetContract();
            string dept = Id(), code = "P" + Rnd.Next(1000000);
            Exec("INSERT INTO SETUP_DEPARTMENT (DPT_ID, DPT_TITLE) VALUES ('" + dept + "', 'Fleet')");
            // GetMaxEMPReqNOParking gives the next request number, the stored MAX(EMP_REQNO) plus
            // one as the assert checks.
            var p = new PendingCandidateSchema { ID = Id(), RequestNo = bl.GetMaxEMPReqNOParking(), Code = code, FirstName = "Omar", LastName = "Ali",
                Department = dept, DateOfBirth = new DateTime(1990, 5, 1), GrossSal = 50000m, Approver = "A1", Last_Action = "HR" };
            Assert.Equal(Convert.ToInt32(Scalar("SELECT IFNULL(MAX(EMP_REQNO), 0) + 1 FROM pending_candidates")), p.RequestNo);
            Assert.Equal(1, bl.InsertPendingCandidates(Env(p)));

            // GetPendingCandidates returns the record for the code as the detail DataSet and the
            // pending list as the master.
            IEnvelope listed = bl.GetPendingCandidates(code);
            DataRow record = ((DataSet)listed.GetDetail()).Tables[0].Rows[0];
            Assert.Equal(new object[] { "Omar", new DateTime(1990, 5, 1), 50000m }, new[] { record["EMP_FIRSTNAME"], record["EMP_DOB"], record["GrossSal"] });
            Assert.Single(Table(listed).Select("EMP_CODE = '" + code + "'"));

            // The rejection finds the row by request number and records the new approver and last
            // action.
            Assert.Equal(1, bl.UpdateEmpPendingCandidates(Env(new PendingCandidateSchema { RequestNo = p.RequestNo, Req_Status = "Rejected", Approver = "A2", Last_Action = "Boss" })));
            // A rejected candidate no longer appears in the pending list.
            Assert.Empty(Table(bl.GetPendingCandidates(code)).Select("EMP_CODE = '" + code + "'"));
        }
            [Fact]
        public void AssessmentForm_SavedWithQuestionsUnderTheirSections_Removed()
        {
            IBLAssesmentForm bl = RecruitmentBLFactory.GetAssesmentForm();
            string section = Id();
            Exec("INSERT INTO SETUP_EVALUATIONSECTION (SEV_ID, SEV_TITLE) VALUES ('" + section + "', 'Skills')");
            // Insert fills AssesmentFormID in f, which the question and cleanup use.
            var f = new AssesmentFormSchema { AssesmentFormTitle = "Driver test", AssesmentTypeID = "T1", AssesmentFormThresholdPoint = 5, AssesmentFormStatus = 1, AssesmentFormRemarks = "" };
            Assert.Equal(1, bl.Insert(Env(f)));
            object max = Table(bl.GetMaxSeqId()).Rows[0]["ASF_SEQ_NO"];
            // A null maximum means no question is stored yet, so the question takes sequence 1;
            // otherwise the returned value is used as it is.
            var q = new AssesmentFormQuestionSchema { AssesmentFormID = f.AssesmentFormID, QuestionSequenceNo = max == DBNull.Value ? 1 : Convert.ToInt32(max),
                QuestionSection = section, QuestionText = "Reverse parking", QuestionRatingUpto = 5, QuestionRequiredRating = 3 };
            Assert.Equal(1, bl.InsertQuestion(Env(q)));

            DataRow listed = Table(bl.GetAssessmentFormWithSection(Env(new AssesmentFormQuestionSchema { AssesmentFormID = f.AssesmentFormID }))).Rows[0];
            // The expected CKEY appends the question sequence to the form id, and SEV_TITLE comes
            // from the seeded section.
            Assert.Equal(new object[] { f.AssesmentFormID + q.QuestionSequenceNo, "Skills" }, new[] { listed["CKEY"], listed["SEV_TITLE"] });
            // A question with text but no section is refused.
            Assert.Equal("Section cannot be empty", Assert.Throws<Exception>(() => bl.InsertQuestion(Env(new AssesmentFormQuestionSchema { QuestionText = "x" }))).Message);

            Assert.Equal(1, bl.RemoveQuestion(Env(q)));
            Assert.Equal(1, bl.Remove(Env(f)));
            Assert.Equal(0, Convert.ToInt32(Scalar("SELECT COUNT(*) FROM RECT_ASSESMENTFORM WHERE ASF_ID = '" + f.AssesmentFormID + "'")));
        }

        [Fact]
        public void Schedule_WithAssessmentStatus_EditedAndRemoved()
        {
            IBLScheduling bl = RecruitmentBLFactory.GetScheduling();
            string assessor = Id(), cnd = Id();
            Exec("INSERT INTO SETUP_EMPLOYEE (EMP_ID, EMP_FIRSTNAME) VALUES ('" + assessor + "', 'Nadia')");
            // The maximum is read per candidate; for this new candidate it is null, so the
            // schedule takes id 1.
            object next = Table(bl.GettMaxScheduleID(cnd)).Rows[0]["SCH_ID"];
            var sch = new SchedulingSchema { SchedulingID = next == DBNull.Value ? 1 : Convert.ToInt32(next), SchedulingCandidateID = cnd, SchedulingOn = DateTime.Today.AddHours(10),
                AssessorID = assessor, AssesmentFormID = "F1", SchedulingCreatedBy = "U1", SchedulingSubmitedTo = "U2", SchedulingTitle = "Interview" };
            Assert.Equal(1, bl.Insert(Env(sch)));
            var st = new AssessmentStatusSchema { SchedulingID = sch.SchedulingID, AssessmentStatus = 1, AssessmentRecommendation = 1, AssessmentOtherComments = "" };
            // A status with no recommendation set is refused before the valid status is inserted.
            Assert.Equal("Please Select Recommendation", Assert.Throws<Exception>(() => bl.InsertStatus(Env(new AssessmentStatusSchema { SchedulingID = sch.SchedulingID }))).Message);
            Assert.Equal(1, bl.InsertStatus(Env(st)));
            // The edit adds offer state 2 and joining state 1, read back as ASM_OFFERSTATE and
            // ASM_JOININGSTATE.
            st.AssessmentOfferState = 2; st.AssessmentJoiningState = 1;
            Assert.Equal(1, bl.EditStatus(Env(st)));
            DataRow status = Table(bl.GetStatusByID(Env(sch.SchedulingID))).Rows[0];
            Assert.Equal(new[] { 2, 1 }, new[] { Convert.ToInt32(status["ASM_OFFERSTATE"]), Convert.ToInt32(status["ASM_JOININGSTATE"]) });

            // Removing the schedule by id leaves no status row for it.
            Assert.Equal(1, bl.Remove(Env(sch.SchedulingID)));
            Assert.Empty(Table(bl.GetStatusByID(Env(sch.SchedulingID))).Rows);
        }

        [Fact]
        public void JobOffer_NumberedSavedApprovedRemoved()
        {
            IBLJobOffer bl = RecruitmentBLFactory.GetJobOffer();
            // A random request id from 900000 up keeps the read by request, GetByID, to this run's
            // offer.
            int req = 900000 + Rnd.Next(99999);
            var o = new JobOfferSchema { JobOfferID = bl.GetNextJobOfferNumber(), RequestID = req, ApplicantID = Id(), JobOfferDate = DateTime.Today, LocationID = "L1",
                JobOfferGrossSalary = 5000, SectionID = "S1", SalaryGroupID = "G1", JobOfferVacations = 20, JobOfferJoiningDate = DateTime.Today.AddDays(7),
                LeaveGroupID = "LG", AccessGroupID = "AG", ShiftID = "SH", DepartmentID = "D1", JobOfferCompensationDetail = "" };
            Assert.Equal(Convert.ToInt32(Scalar("SELECT IFNULL(MAX(JFR_ID), 0) + 1 FROM RECT_JOBOFFER")), o.JobOfferID);
            Assert.Equal(1, bl.Insert(Env(o)));
            o.JobOfferApproverAction = "Approved"; o.JobOfferApproverActionBy = "U1"; o.JobOfferApproverActionDate = DateTime.Today;
            // The approver action is saved by its own call and read back through the request id.
            Assert.Equal(1, bl.UpdateApproverAction(Env(o)));
            Assert.Equal("Approved", Table(bl.GetByID(Env(req.ToString()))).Rows[0]["JFR_APPR_ACTION"]);
            o.JobOfferGrossSalary = 0;
            // A gross salary of 0 makes Edit throw with this message.
            Assert.Equal("Gross Salary cannot be less than and equal to zero", Assert.Throws<Exception>(() => bl.Edit(Env(o))).Message);
            Assert.Equal(1, bl.Remove(Env(o)));
            Assert.Empty(Table(bl.GetByID(Env(req.ToString()))).Rows);
        }

        [Fact]
        public void ThirdPartyCandidate_SavedEditedRemoved()
        {
            IBLThirdPartyCandidate bl = RecruitmentBLFactory.GetThirdPartyCandidate();
            // Insert fills ID, which GetByID and Remove then use.
            var t = new ThirdPartyCandidateSchema { RequestID = 5, CandidateName = "Zara", CandidateEmail = "z@x.pk", CandidateCellNumber = "3", PortalName = "Jobs", RequestPostedURL = "u" };
            Assert.Equal(1, bl.Insert(Env(t)));
            t.CandidateName = "Zara B"; t.MailShootTag = 1;
            Assert.Equal(1, bl.Edit(Env(t)));
            // The date of birth was never set and reads back as null.
            DataRow row = Table(bl.GetByID(Env(t.ID))).Rows[0];
            Assert.Equal(new object[] { "Zara B", DBNull.Value }, new[] { row["CTP_CAN_NAME"], row["CTP_DOB"] });
            // A candidate without an email address is refused.
            Assert.Equal("Please Enter Email Address.", Assert.Throws<Exception>(() => bl.Insert(Env(new ThirdPartyCandidateSchema { RequestID = 5, CandidateName = "A" }))).Message);
            Assert.Equal(1, bl.Remove(Env(t)));
            Assert.Empty(Table(bl.GetByID(Env(t.ID))).Rows);
        }
    }
}
