/*
 * Exercises the self-service business objects built by EssBLFactory against a live database. Each
 * test seeds prerequisite rows with raw SQL, calls the objects through envelopes and reads the
 * first table of the returned data set. Keys are full GUID strings, while codes, sequence numbers
 * and periods are drawn from one shared Random. Several objects write the generated ID back into
 * the schema passed to Insert, and later calls read it from there. Validation faults arrive as a
 * plain Exception whose message the theories compare word for word.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.HRIS.ESS.CORE.Interfaces;
using TORSADEX.HR.HRIS.ESS.CORE.SchemaClasses;
using TORSADEX.HR.HRIS.SETUP.CORE.SchemaClasses;
using Xunit;

namespace TORSADEX.HR.HRIS.ESS.Tests
{
    // The business calls of the self-service screens (documents, phone directory, feedback, announcements,
    // attendance, leave forms, vehicle forms, advance loans) through EssBLFactory, against MariaDB.
    public class EssTests
    {
        /// <summary>
        /// One generator shared by every test, for codes, sequence numbers and periods.
        /// </summary>
        static readonly Random Rnd = new Random();

        static int Exec(string sql) { return DatabaseFactory.CreateDatabase().ExecuteNonQuery(CommandType.Text, sql); }
        static object Scalar(string sql) { return DatabaseFactory.CreateDatabase().ExecuteScalar(CommandType.Text, sql); }
        static DataTable Table(IEnvelope env) { return ((DataSet)env.GetMaster()).Tables[0]; }
        static IEnvelope Env(object master) { IEnvelope e = new Envelope(); e.SetMaster(master); return e; }
        /// <summary>
        /// A full 36-character GUID with hyphens, used for keys and for text that must not repeat
        /// between tests.
        /// </summary>
        static string Id() { return Guid.NewGuid().ToString(); }

        // An employee as the setup module keeps it, for the queries that join SETUP_EMPLOYEE.
        static string NewEmployee()
        {
            string id = Id();
            // The code is E plus a random number below 1000000, and the names are fixed. Tests
            // that need the code read it back by the returned ID.
            Exec("INSERT INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME) VALUES ('" + id + "', 'E" + Rnd.Next(1000000) + "', 'Sara', 'Khan')");
            return id;
        }

        [Fact]
        public void DocumentCategory_SavedListedEditedRemoved()
        {
            IBLOperations bl = EssBLFactory.GetDocumentCategory();
            var s = new DocumentCategorySchema { DocCategoryCode = "C" + Rnd.Next(100000), DocCategoryTitle = "Policies " + Id() };
            // Insert fills DocCategoryID on the schema, and the lookups below read it from there.
            Assert.Equal(1, bl.Insert(Env(s)));
            // RecordStatus.All lists the row whatever its status.
            Assert.Single(Table(bl.GetAll(RecordStatus.All)).Select("DCT_ID = '" + s.DocCategoryID + "'"));

            s.DocCategoryTitle = "Policy " + Id();
            Assert.Equal(1, bl.Edit(Env(s)));
            Assert.Equal(s.DocCategoryTitle, Table(bl.GetByID(Env(s.DocCategoryID))).Rows[0]["DCT_TITLE"]);
            // Remove deletes the row, so GetByID then returns zero rows.
            Assert.Equal(1, bl.Remove(Env(s.DocCategoryID)));
            Assert.Equal(0, Table(bl.GetByID(Env(s.DocCategoryID))).Rows.Count);
        }

        /// <summary>
        /// Each case must be refused on Insert with exactly the given message.
        /// </summary>
        [Theory]
        [InlineData(" ", "Title", "Code cannot be empty")]
        [InlineData("000", "Title", "Mnemonic cannot be zero")]
        [InlineData("C1", " ", "Title cannot be empty")]
        public void DocumentCategory_Rejected(string code, string title, string message)
        {
            var s = new DocumentCategorySchema { DocCategoryCode = code, DocCategoryTitle = title };
            Assert.Equal(message, Assert.Throws<Exception>(() => EssBLFactory.GetDocumentCategory().Insert(Env(s))).Message);
        }

        [Fact]
        public void DocumentUpload_SavedFoundEdited_AndSeenOnlyWithRights()
        {
            IBLOperations categories = EssBLFactory.GetDocumentCategory();
            // A category made here gives the document a parent, whose title the criteria query
            // joins in.
            var cat = new DocumentCategorySchema { DocCategoryCode = "D" + Rnd.Next(100000), DocCategoryTitle = "Forms" };
            categories.Insert(Env(cat));
            IBLDocumentUpload bl = (IBLDocumentUpload)EssBLFactory.GetDocumentUpload();
            string name = "Leave form " + Id();
            // The employee ID is a random GUID with no SETUP_EMPLOYEE row behind it, yet it is
            // stored and read back.
            var doc = new DocumentUploadSchema { DocUplaodID = Id(), DocUplaodName = name, DocCategoryID = cat.DocCategoryID, DocUplaodStatus = 1,
                DocUplaodDescription = "How to apply", DocFileName = "leave.pdf", DocFileExt = ".pdf", DocFileMimeType = "application/pdf", EmployeeID = Id() };
            Assert.Equal(1, bl.Insert(Env(doc)));

            // The criteria is raw SQL appended to the query, using its DOCS and CAT aliases. The
            // name is matched as a case-insensitive prefix, and the category filter keeps other
            // runs out.
            string criteria = " WHERE LOWER(DOCS.EDC_NAME) like LOWER('" + name + "%') AND CAT.DCT_ID='" + cat.DocCategoryID + "' ";
            DataTable found = Table(bl.GetDocumentsByCriteria(Env(criteria)));
            Assert.Equal("Forms", found.Rows[0]["DCT_TITLE"]);
            Assert.Equal(doc.EmployeeID, found.Rows[0]["EMP_ID"]);

            doc.DocUplaodStatus = 0; doc.DocUplaodDescription = "Old";
            Assert.Equal(1, bl.Edit(Env(doc)));
            // The status reads back as 0; ToString keeps the check independent of the column type.
            Assert.Equal("0", Table(bl.GetDocumentsByCriteria(Env(criteria))).Rows[0]["EDC_STATUS"].ToString());

            string reader = Id();
            IEnvelope rights = Env(doc.DocUplaodID);
            // Rights travel as the envelope's detail, a list of schema objects, with the document
            // ID as master.
            rights.SetDetail(new List<object> { new DocumentAssignRightsSchema { EmployeeID = reader, DocumentID = doc.DocUplaodID } });
            // One right in the list gives a count of 1.
            Assert.Equal(1, bl.InsertAssignRightsAfterDelete(rights));
            // The rights query exposes the assignment under the alias EDA. The assigned reader
            // finds the document, and a random other ID does not.
            Assert.Single(Table(bl.GetDocumentsByCriteriaRights(Env(criteria + " AND EDA.EMP_ID = '" + reader + "'"))).Rows);
            Assert.Empty(Table(bl.GetDocumentsByCriteriaRights(Env(criteria + " AND EDA.EMP_ID = '" + Id() + "'"))).Rows);
        }

        [Fact]
        public void PhoneDirectory_SavedFoundEditedRemoved()
        {
            IBLPhoneDirectory bl = EssBLFactory.GetPhoneDirectory();
            string user = Id();
            var s = new PhoneDirectorySchema { PhoneDirectoryContactName = "Ali", PhoneDirectoryCompanyName = "Acme", PhoneDirectoryPhone1 = "111",
                PhoneDirectoryPhone2 = "", PhoneDirectoryCellNo = "0300", PhoneDirectoryExt = "12", PhoneDirectoryContactType = 1, UserID = user };
            // Insert fills PhoneDirectoryID on the schema.
            Assert.Equal(1, bl.Insert(Env(s)));
            // This criteria call takes the raw WHERE text directly rather than in an envelope,
            // with alias PD.
            Assert.Single(Table(bl.GetPhoneDirectoryByCriteria(" WHERE PD.ETD_USERID = '" + user + "'")).Rows);
            // The user's full list holds the new entry.
            Assert.Single(Table(bl.GetAllPhoneDirectory(Env(user))).Select("ETD_ID = '" + s.PhoneDirectoryID + "'"));

            s.PhoneDirectoryPhone1 = "222";
            Assert.Equal(1, bl.Edit(Env(s)));
            // The edited Phone1 is stored in ETD_PHONE1.
            Assert.Equal("222", Table(bl.GetByID(Env(s.PhoneDirectoryID))).Rows[0]["ETD_PHONE1"]);
            Assert.Equal(1, bl.Remove(Env(s.PhoneDirectoryID)));
            Assert.Empty(Table(bl.GetByID(Env(s.PhoneDirectoryID))).Rows);
        }

        [Fact]
        public void Feedback_SentListedAndReplied()
        {
            IBLFeedback bl = EssBLFactory.GetFeedback();
            // Insert fills the feedback ID on the schema; the employee is seeded in
            // SETUP_EMPLOYEE.
            var s = new FeedbackSchema { EmployeeID = NewEmployee(), Title = "Canteen", Comments = "More tea", EmployeeEmail = "a@b.c" };
            Assert.Equal(1, bl.Insert(Env(s)));
            DataRow row = Table(bl.GetAllFeedBack()).Select("FED_ID = '" + s.ID + "'")[0];
            // New feedback starts with the reply flag at 0.
            Assert.Equal("0", row["FED_REPLY"].ToString());
            // The reply flag is set by feedback and employee IDs and then reads 1 directly from
            // the table.
            Assert.Equal(1, bl.UpdateRepalyTag(s.ID, s.EmployeeID));
            Assert.Equal("1", Scalar("SELECT FED_REPLY FROM SETUP_FEEDBACK WHERE FED_ID = '" + s.ID + "'").ToString());
            // A schema holding only the employee ID is refused because its title is missing.
            Assert.Equal("Title cannot be empty", Assert.Throws<Exception>(() => bl.Insert(Env(new FeedbackSchema { EmployeeID = s.EmployeeID }))).Message);
        }

        [Fact]
        public void Announcement_PostedReadOnceEditedRemoved()
        {
            IBLAnnouncement bl = EssBLFactory.GetAnnouncement();
            var s = new AnnoucementSchema { ID = Id(), EmployeeID = NewEmployee(), Subject = "Holiday", Message = "Office closed",
                Active = true, Date = DateTime.Today, ExpiryDate = DateTime.Today.AddDays(7) };
            Assert.Equal(1, bl.Insert(Env(s)));
            // Newly posted and not yet read, it appears among unread announcements.
            Assert.Single(Table(bl.GetAllUnRead()).Select("ANC_ID = '" + s.ID + "'"));

            IBLReadAnnouncement read = (IBLReadAnnouncement)EssBLFactory.GetReadAnnouncement();
            // The read record's ID comes from GetNextID, with Show 1 and Read 0.
            var r = new ReadAnnoucementSchema { ID = read.GetNextID(), EmployeeID = s.EmployeeID, AnnouncementID = s.ID, Show = 1, Read = 0 };
            Assert.Equal(1, read.Insert(Env(r)));
            // Inserting the same record again returns 0 instead of throwing.
            Assert.Equal(0, read.Insert(Env(r)));
            // For its employee, the top-five list holds this one announcement.
            Assert.Single(Table(bl.GetTopFiveAllUnRead(s.EmployeeID)).Rows);
            // Once a read record exists, the general unread list no longer contains it.
            Assert.Empty(Table(bl.GetAllUnRead()).Select("ANC_ID = '" + s.ID + "'"));

            s.Subject = "Holiday 2";
            Assert.Equal(1, bl.Edit(Env(s)));
            Assert.Equal("Holiday 2", Table(bl.GetByAncID(s.ID)).Rows[0]["ANC_SUBJECT"]);
            // Remove takes the whole schema, not just the ID.
            Assert.Equal(1, bl.Remove(Env(s)));
            Assert.Empty(Table(bl.GetByAncID(s.ID)).Rows);
            // Read records are deleted by announcement ID afterwards.
            Exec("DELETE FROM SETUP_READANNOUNCEMENT WHERE ANC_ID = '" + s.ID + "'");
        }

        [Fact]
        public void Announcement_WithoutExpiryDate_Rejected()
        {
            // Everything except the expiry date is filled in, so that is the rule that fails.
            var s = new AnnoucementSchema { ID = Id(), EmployeeID = Id(), Subject = "S", Message = "M", Date = DateTime.Today };
            Assert.Equal("Expiry Date cannot be empty", Assert.Throws<Exception>(() => EssBLFactory.GetAnnouncement().Insert(Env(s))).Message);
        }

        static EmployeeAttendanceSchema Attendance(string emp, DateTime day)
        {
            // Builds a nine-to-five day in period 7: arrival and departure fall on the same date,
            // with 8 work hours and empty remarks.
            return new EmployeeAttendanceSchema { EmployeeID = emp, PeriodNo = "7", Date = day, DepartureDate = day, Day = day.DayOfWeek.ToString(),
                TimeIn = day.AddHours(9), TimeOut = day.AddHours(17), WorkHours = 8, Remarks = "" };
        }

        [Fact]
        public void Attendance_EnteredReadEdited()
        {
            IBLEmployeeAttendance bl = EssBLFactory.GetEmployeeAttendance();
            string emp = Id();
            DateTime day = new DateTime(2026, 3, 2);
            // Inserts the day once. The Edit below uses a fresh schema for the same employee and
            // date, and that is enough for it to reach the stored row.
            Assert.Equal(1, bl.Insert(Env(Attendance(emp, day))));
            var s = Attendance(emp, day);
            s.TimeOut = day.AddHours(18); s.WorkHours = 9; s.Remarks = "late out";
            Assert.Equal(1, bl.Edit(Env(s)));

            // Reads with a range of one day on each side.
            DataRow row = Table(bl.GetByEmpID(emp, day.AddDays(-1), day.AddDays(1))).Rows[0];
            // Hours are compared as a decimal, whatever the column type.
            Assert.Equal(9m, Convert.ToDecimal(row["EA_WORK_HOURS"]));
            Assert.Equal("late out", row["EA_REMARKS"]);
            // This overload takes a raw SQL date condition instead of two dates.
            Assert.Single(Table(bl.GetByEmpID(emp, "BETWEEN '2026-03-01' AND '2026-03-03'")).Rows);
        }

        /// <summary>
        /// Period 0 fails on the calendar, and a departure a day earlier fails the time order. With
        /// hour 0, TimeIn is midnight of the day itself and counts as no time entered.
        /// </summary>
        [Theory]
        [InlineData("0", 0, 9, "Please generate new calendar")]
        [InlineData("7", -1, 9, "Time Out must be greater than Time In")]
        [InlineData("7", 0, 0, "Please Enter TimeIn")]
        public void Attendance_Rejected(string period, int departureDays, int inHour, string message)
        {
            DateTime day = new DateTime(2026, 3, 2);
            var s = Attendance(Id(), day);
            s.PeriodNo = period; s.DepartureDate = day.AddDays(departureDays); s.TimeIn = day.AddHours(inHour);
            Assert.Equal(message, Assert.Throws<Exception>(() => EssBLFactory.GetEmployeeAttendance().Insert(Env(s))).Message);
        }

        [Fact]
        public void ManualAttendanceRequest_SavedForTheActorAndEdited()
        {
            IBLEmployeeManualAttendance bl = EssBLFactory.GetEmployeeManualAttendance();
            string emp = NewEmployee(), boss = Id();
            // A placement in the same period as the request.
            Exec("INSERT INTO SETUP_EMPLOYEEPLACEMENT (EMP_ID, PL_PERIOD) VALUES ('" + emp + "', '7')");
            // GetMaxReqID gives the next free request ID: after the insert it answers one more.
            int req = bl.GetMaxReqID();
            Assert.Equal(1, bl.InsertMaster(Env(new ManualAttendanceMasterSchema { ReqID = req, SubmitBy = emp, SubmitTo = boss, PeriodNo = "7", Status = 1 })));
            DateTime day = new DateTime(2026, 3, 3);
            var d = new ManualAttendanceDetailSchema { ReqID = req, EmployeeID = emp, ACTEmployeeID = boss, PeriodNo = "7", Date = day, DepartureDate = day,
                Day = "Tuesday", TimeIn = day.AddHours(9), TimeOut = day.AddHours(17), WorkHours = 8, Status = 1, Remarks = "forgot card" };
            // The detail row carries the same request ID and names the actor.
            Assert.Equal(1, bl.Insert(Env(d)));
            Assert.Equal(req + 1, bl.GetMaxReqID());
            // The actor and the request ID find the detail row.
            Assert.Equal("forgot card", Table(bl.GetAttenReqDetailByEmpActID(boss, req)).Rows[0]["MT_REMARKS"]);

            d.Remarks = "approved"; d.TimeOut = day.AddHours(18);
            // An Edit on the same schema rewrites the remarks and the time out.
            Assert.Equal(1, bl.Edit(Env(d)));
            Assert.Equal("approved", Table(bl.GetAttenReqDetailByEmpActID(boss, req)).Rows[0]["MT_REMARKS"]);
        }

        [Fact]
        public void WorkflowAttendance_SavedAndReadForTheRequest()
        {
            IBLTempWFAttendence bl = EssBLFactory.GetTempWFAttendence();
            string emp = NewEmployee(), wf = Id();
            DateTime day = new DateTime(2026, 3, 4);
            // The serial number comes from GetMaxSNOTempWFAttendence. Workflow, template and
            // sequence number are what the read below selects by.
            var s = new TempWFSchema { S_NO = bl.GetMaxSNOTempWFAttendence(), WF_ID = wf, TMP_ID = "T1", FLD_SEQUENCENO = 5, EMP_ID = emp, TWF_DATE = day,
                PERIOD = "7", TWF_DAY = "Wednesday", TWF_TIME_IN = day.AddHours(9), TWF_TIME_OUT = day.AddHours(17), TWF_WORK_HOURS = 8, TWF_REMARKS = "site visit" };
            Assert.Equal(1, bl.Insert(Env(s)));
            // The sequence number is passed as text.
            DataRow row = Table(bl.GetTempWFAttbyCriteria(wf, "T1", "5")).Rows[0];
            Assert.Equal("site visit", row["TWF_REMARKS"]);
            // The date reads back equal to the stored DateTime, whose time part is zero.
            Assert.Equal(day, row["TWF_DATE"]);
        }

        [Fact]
        public void LeaveForm_SavedFoundAndDeletedForADay()
        {
            IBLLeaveFormDetail bl = EssBLFactory.GetLeaveFormDetail();
            // The employee code is random; leave forms need no SETUP_EMPLOYEE row.
            string emp = "E" + Rnd.Next(1000000);
            DateTime day = new DateTime(2026, 4, 6);
            var s = new LeaveFormDetailSchema { LFD_SEMPLOYEE = emp, LFD_SLEAVE_TYPE = "CL", LFD_DATEAPPLIED_FROM = day, LFD_DATEAPPLIED_TO = day,
                LFD_DATESANCTIONED_FROM = day, LFD_DATESANCTIONED_TO = day, LFD_DECLEAVEMULTIPLE = 1, LFD_SCOMMENTS = "fever" };
            Assert.Equal(1, bl.Insert(Env(s)));
            // A form is found only when all the dates match: moving the second date by a day finds
            // nothing.
            Assert.True(bl.check_leave_form_detail(emp, day, day, day, day));
            Assert.False(bl.check_leave_form_detail(emp, day, day.AddDays(1), day, day));

            // An Edit with the user-form flag set updates the comments.
            s.LFD_SUSER_FORM = "1"; s.LFD_SCOMMENTS = "flu";
            Assert.Equal(1, bl.Edit(Env(s)));
            Assert.Equal("flu", Scalar("SELECT LFD_SCOMMENTS FROM leave_form_detail WHERE LFD_SEMPLOYEE = '" + emp + "'"));
            // Deleting by employee and day removes the one form.
            Assert.Equal(1, bl.DeleteLeaveFormDetail(emp, day));
            Assert.False(bl.check_leave_form_detail(emp, day, day, day, day));
        }

        [Fact]
        public void LeaveDetail_CountsTheMonthsFormsAndIsRecalculated()
        {
            IBLLeaveFormDetail forms = EssBLFactory.GetLeaveFormDetail();
            string emp = "E" + Rnd.Next(1000000);
            // Two one-day AL forms in the same month.
            foreach (int day in new[] { 6, 7 })
            {
                DateTime d = new DateTime(2026, 5, day);
                forms.Insert(Env(new LeaveFormDetailSchema { LFD_SEMPLOYEE = emp, LFD_SLEAVE_TYPE = "AL", LFD_DATEAPPLIED_FROM = d, LFD_DATEAPPLIED_TO = d,
                    LFD_DATESANCTIONED_FROM = d, LFD_DATESANCTIONED_TO = d, LFD_SCOMMENTS = "" }));
            }
            IBLLeaveDetail bl = EssBLFactory.GetLeaveDetail();
            // Counts forms per leave type over the month, which gives AL with 2.
            DataRow count = Table(bl.check_leave_Form_detail(emp, new DateTime(2026, 5, 1), new DateTime(2026, 5, 31))).Rows[0];
            Assert.Equal("AL", count["lfd_sleave_type"]);
            // Compared as a long, the width an SQL COUNT comes back as.
            Assert.Equal(2L, Convert.ToInt64(count["NoOfLeaves"]));

            // Period and year are given as ints here and passed as strings to the reads below.
            var s = new LeaveDetailSchema { ld_semployee = emp, ld_iperiod = 5, ld_sleave_type = "AL", ld_ileave_year = 2026, ld_ileave = 2, ld_datepayment = new DateTime(2026, 5, 31) };
            Assert.Equal(1, bl.Insert(Env(s)));
            Assert.Single(Table(bl.check_leave_detail(emp, "5", "2026", "AL")).Rows);
            // Deletes by employee, period and year; the check then finds no row.
            Assert.Equal(1, bl.DeleteLeaveDetail(emp, "5", "2026"));
            Assert.Empty(Table(bl.check_leave_detail(emp, "5", "2026", "AL")).Rows);
        }

        [Fact]
        public void FamilyMember_RequestedIsListedAsPending()
        {
            IBLFamilyInfo bl = (IBLFamilyInfo)EssBLFactory.GetFamilyInfo();
            string emp = NewEmployee(), relation = Id();
            // Seeds a relation so the pending list can show its title.
            Exec("INSERT INTO SYS_SETUP_EMP_RELATION (RLA_ID, RLA_TITLE) VALUES ('" + relation + "', 'Son')");
            // The sequence number comes from GetNextEmpFamilyInfoSeqNo for this employee. The text
            // fields are set to empty strings rather than left null.
            var s = new FamilyInfoSchema { EmployeeID = emp, SequenceNo = bl.GetNextEmpFamilyInfoSeqNo(emp), Name = "Omar", RelationID = relation, GenderID = "M",
                RefrenceNo = Id(), ActionTag = "Submit", Relativeemployeecode = "0", Address = "", PhoneNo = "", FaxNo = "", Email = "", Remarks = "", PendingRemarks = "" };
            IEnvelope env = Env(s);
            // InsertPending is given an empty detail list.
            env.SetDetail(new List<object>());
            Assert.Equal(1, bl.InsertPending(env));
            // The union of saved and pending members marks this row Pending.
            DataRow row = Table(bl.GetActualfamilyUnionPendinByEmpID(Env(emp))).Rows[0];
            Assert.Equal("Pending", row["status_"]);
            Assert.Equal("Son", row["RLA_TITLE"]);
            // Without a GenderID the member is refused with the sex-missing message.
            Assert.Equal("Sex cannot be empty", Assert.Throws<Exception>(() => bl.InsertPending(Env(new FamilyInfoSchema { EmployeeID = emp, Name = "X", RelationID = relation }))).Message);
        }

        [Fact]
        public void EmployeePhoto_ReplacedAndRead()
        {
            string emp = NewEmployee();
            // Image rows are keyed by the employee code, read back here from the seeded row.
            string code = (string)Scalar("SELECT EMP_CODE FROM SETUP_EMPLOYEE WHERE EMP_ID = '" + emp + "'");
            // A starting image gives edit a row to replace.
            Exec("INSERT INTO EMPBASIC_IMAGES (EI_SEMPLOYEE, EI_BIMAGE) VALUES ('" + code + "', 0x0102)");
            Exec("INSERT INTO EMPLOYEE_INFO (EI_SEMP_CODE) VALUES ('" + code + "')");
            IBLSaveDB bl = EssBLFactory.GetsaveDb();
            var s = new BindImageDBSchema { ei_semployee = emp, ei_bimage = new byte[] { 3, 4, 5 } };
            // Given the employee ID, edit reaches the row stored under the code. It returns an
            // envelope whose master is the row count.
            Assert.Equal(1, (int)bl.edit(Env(s)).GetMaster());
            // The same picture is also written into EMPLOYEE_INFO.
            Assert.Equal(1, bl.editImgInEmpInfo(Env(s)));
            DataTable images = Table(bl.GetByID(Env(new BindImageDBSchema { ei_semployee = emp })));
            Assert.Single(images.Rows);
            // The stored bytes come back unchanged.
            Assert.Equal(new byte[] { 3, 4, 5 }, images.Rows[0]["ei_bimage"]);
            Assert.Equal(new byte[] { 3, 4, 5 }, Scalar("SELECT EI_SEMP_PIC FROM EMPLOYEE_INFO WHERE EI_SEMP_CODE = '" + code + "'"));
        }

        [Fact]
        public void VehicleForm_SubmittedWithRows_TotalledAndInHistory()
        {
            IBLVehicleForm bl = EssBLFactory.GetVehicleForm();
            int seq = Rnd.Next(1000000, 9000000);
            string emp = Id(), wf = Id();
            // A random sequence number ties the form, history and data rows together.
            var form = new VehicleFormSchema { WF_ID = wf, FLD_SEQUENCENO = seq, FLD_CURRENT_STAGE = 1, FLD_DATE_SUBMIT = DateTime.Now,
                FLD_EMP_ID = emp, FLD_EMP_CODE = "E1", FLD_MONTH = "March", FLD_VEHICLE_NO = "LEA-1" };
            Assert.Equal(1, bl.Insert_Vehicle(Env(form)));
            var action = new VehicleFormActionSchema { Submit = "Submitted", SeqNo = seq, Actor_ID = emp, ActorName = "Sara", ActionDate = DateTime.Now, WF_Stages = 2, CURR_STG = 1 };
            // The history table's name is passed as an argument.
            Assert.Equal(1, bl.Insert_Vehicle_History(Env(action), "VEHICLE_FORM_History"));
            // History for the submitter at stage 1 joins the form, giving both the action text and
            // the vehicle number.
            DataRow history = Table(bl.GetAllReqHistoryVehicle(emp, 1, 0)).Rows[0];
            Assert.Equal("Submitted", history["WAC_DESCRIPTION"]);
            Assert.Equal("LEA-1", history["FLD_VEHICLE_NO"]);
            // GetAll reads the table it is named.
            Assert.Single(Table(bl.GetAll("VEHICLE_FORM")).Select("FLD_SEQUENCENO = " + seq));

            foreach (int day in new[] { 1, 2 })
                Assert.Equal(1, bl.Insert_VehicleData(Env(new VehicleDataSchema { WF_ID = wf, FLD_SEQUENCENO = seq, EMP_ID = emp, VD_MONTH = "March",
                    FLD_VEHICLE_NO = "LEA-1", VD_DATE = new DateTime(2026, 3, day), TOTAL = (100 * day).ToString(), IsSubmitted = "0" })));
            // The sum of the unsubmitted rows is 100 + 200 = 300.
            Assert.Equal(300m, Convert.ToDecimal(Table(bl.GetVehicleDataTotalSumbyCriteria(wf, seq, emp, "March", "LEA-1", "0")).Rows[0]["VDTOTAL"]));
            // Marking the rows submitted changes both, and afterwards none are unsubmitted.
            Assert.Equal(2, bl.Update_VehicleDataSubmitted(Env(new VehicleDataSchema { WF_ID = wf, FLD_SEQUENCENO = seq, EMP_ID = emp, VD_MONTH = "March", FLD_VEHICLE_NO = "LEA-1", IsSubmitted = "1" })));
            Assert.Empty(Table(bl.GetVehicleDatabyCriteria(wf, seq, emp, "March", "LEA-1", "0")).Rows);

            action.Reject = "Rejected";
            // With Reject set, UpdateReject_Cancel takes the form out of the GetAll listing.
            Assert.Equal(1, bl.UpdateReject_Cancel(Env(action), "VEHICLE_FORM"));
            Assert.Empty(Table(bl.GetAll("VEHICLE_FORM")).Select("FLD_SEQUENCENO = " + seq));
        }

        [Fact]
        public void Loans_OfAnEmployeeInPlace()
        {
            string emp = NewEmployee(), loan = Id(), type = "L" + Rnd.Next(100000);
            // Loan tables are keyed by the employee code.
            string code = (string)Scalar("SELECT EMP_CODE FROM SETUP_EMPLOYEE WHERE EMP_ID = '" + emp + "'");
            // A random calendar period; the filter below uses the next number to find nothing.
            int period = Rnd.Next(100000, 900000);
            // Department and designation IDs are derived from the loan type, so they are unique to
            // this run.
            Exec("INSERT INTO SETUP_EMPLOYEEPLACEMENT (EMP_ID, PL_EMPLOYEE, PL_PERIOD, PL_DEPARTMENT, PL_DESIGNATION) VALUES ('" + emp + "', '" + code + "', '1', 'D-" + type + "', 'G-" + type + "')");
            Exec("INSERT INTO SETUP_DEPARTMENT (DPT_ID, DPT_TITLE) VALUES ('D-" + type + "', 'Finance')");
            Exec("INSERT INTO SETUP_DESIGNATION (DSG_ID, DSG_TITLE) VALUES ('G-" + type + "', 'Clerk')");
            Exec("INSERT INTO LOAN_TITLE_SETUP (LT_SLOAN_TYPE, LT_SLOAN_DESCRIPTION) VALUES ('" + type + "', 'House loan')");
            Exec("INSERT INTO LOAN_MASTER (LM_SLOAN_NUMBER, LM_SEMPLOYEE, LM_SLOAN_TYPE, LM_DECLOAN_AMOUNT) VALUES ('" + loan + "', '" + code + "', '" + type + "', 50000)");
            Exec("INSERT INTO GN_CALENDER_PERIOD (CL_IPERIOD, CL_SDESCRIPTION) VALUES (" + period + ", 'Jan')");
            // One schedule line with status 0 in that period.
            Exec("INSERT INTO LOAN_SCHEDULE_DETAIL (LSD_SLOAN_NUMBER, LSD_SEMPLOYEE, LSD_IPERIOD, LSD_ISTATUS) VALUES ('" + loan + "', '" + code + "', " + period + ", 0)");

            IBLLoanDetail bl = EssBLFactory.GetLoan();
            // With an empty filter every loan line comes back, each carrying the loan description
            // and the department title.
            DataRow row = Table(bl.GetLoans(code, "")).Rows[0];
            Assert.Equal("House loan", row["lt_sloan_description"]);
            Assert.Equal("Finance", row["Emp_Department"]);
            // The second argument is an SQL condition, and a period with no line returns nothing.
            Assert.Empty(Table(bl.GetLoans(code, "lsd_iperiod = " + (period + 1))).Rows);
        }

        [Fact]
        public void PFWithdrawal_RequestedAndInTheActorsHistory()
        {
            // Calls the data class directly instead of going through the factory.
            var data = new TORSADEX.HR.HRIS.ESS.DATA.TelleNexAdvanceLoan();
            int seq = Rnd.Next(1000000, 9000000);
            string emp = Id();
            var s = new AdvanceLoanSchema { WF_ID = Id(), FLD_SEQUENCENO = seq, FLD_CURRENT_STAGE = 1, FLD_EMP_ID = emp, FLD_EMP_NAME = "Sara",
                FLD_DATE_SUBMIT = DateTime.Now, FLD_PF_WD_AMOUNT = "20000", FLD_WD_NATURE = "1", FLD_WD_REASON = "Wedding" };
            Assert.Equal(1, data.Insert_PFWithdrawl(Env(s)));
            var action = new ActionSchema { Submit = "Submitted", SeqNo = seq, Actor_ID = emp, ActorName = "Sara", ActionDate = DateTime.Now };
            // The history table is named explicitly.
            Assert.Equal(1, data.Insert_History(Env(action), "PF_WITHDRAWL_History"));
            // Returns a DataSet rather than an envelope, with lower-case column names.
            DataRow row = data.GetAllReqHistoryPF(emp, 1, 0).Tables[0].Rows[0];
            Assert.Equal("Submitted", row["wac_description"]);
            Assert.Equal("Wedding", row["fld_wd_reason"]);
            // Lists forms by table name.
            Assert.Single(data.GetAll("PF_WITHDRAWL_FORM").Tables[0].Select("FLD_SEQUENCENO = " + seq));
        }

        [Fact]
        public void AdvanceLoan_RequestedAndListed()
        {
            // The advance-loan interface comes from the core namespace.
            TORSADEX.HR.HRIS.CORE.IBLAdvanceLoan bl = EssBLFactory.GetADLoan();
            int seq = Rnd.Next(1000000, 9000000);
            var s = new AdvanceLoanSchema { WF_ID = Id(), FLD_SEQUENCENO = seq, FLD_CURRENT_STAGE = 1, FLD_EMP_NAME = "Sara", FLD_LOAN_AMOUNT = 5000, FLD_DATE_SUBMIT = DateTime.Now };
            Assert.Equal(1, bl.Insert(Env(s)));
            // The amount reads back as the text 5000.
            Assert.Equal("5000", bl.GetAll().Tables[0].Select("FLD_SEQUENCENO = " + seq)[0]["FLD_LOAN_AMOUNT"]);
        }
    }
}
