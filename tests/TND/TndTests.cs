/*
 * Integration tests for the training and development business layer, run through TndBLFactory
 * against the configured database. Each test builds schema objects, wraps them in an envelope (a
 * master plus an optional detail) and calls Insert, Edit, Remove or a query. It then checks the
 * returned count and the rows read back. Query results come back as a DataSet in the envelope's
 * master and are read through Table, while Scalar and Db run raw SQL for checks and cleanup. Keys
 * carry a random suffix so reruns don't collide. Tests that write rows remove them in finally
 * blocks, so a failed assertion still leaves the tables as it found them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.TND.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.TND.CORE;
using Xunit;

// One DbProviderFactories load at a time (Mono's is not thread-safe), one test on the database at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class TndTests
{
    /// <summary>
    /// Built once, when the class is first used, from the default database named in the
    /// application's configuration; every raw SQL check and cleanup in this class goes through it.
    /// </summary>
    static readonly Database Db = DatabaseFactory.CreateDatabase();

    /// <summary>
    /// Every business-layer call here takes an envelope. Detail stays null for single-record
    /// operations, and the enrollment call passes a null master with everything in the detail list.
    /// </summary>
    static IEnvelope Env(object master, object detail = null)
    {
        IEnvelope e = new Envelope();
        e.SetMaster(master);
        e.SetDetail(detail);
        return e;
    }

    /// <summary>
    /// Business-layer queries return a DataSet as the envelope's master, and only its first table
    /// is read; the cast throws if the master holds anything else.
    /// </summary>
    static DataTable Table(IEnvelope e) { return ((DataSet)e.GetMaster()).Tables[0]; }

    /// <summary>
    /// Returns the first column of the first row, so a COUNT, SUM or single field can be compared
    /// directly with what the business layer should have written.
    /// </summary>
    static object Scalar(string sql) { return Db.ExecuteScalar(CommandType.Text, sql); }

    /// <summary>
    /// Twelve upper-case hex characters from a fresh GUID, appended to ids so each run writes keys
    /// that no earlier run left behind.
    /// </summary>
    static string Unique() { return Guid.NewGuid().ToString("N").Substring(0, 12).ToUpper(); }

    /// <summary>
    /// A calendar that passes validation: description, venue, language and a non-zero minimum seat
    /// count are all set, and CourseCalendarValidationRejects blanks them one at a time.
    /// </summary>
    static CourseCalendarSchema NewCalendar(string course)
    {
        return new CourseCalendarSchema { CourseID = course, CourseCalendarSeqNo = 1, Description = "Basics", InstitutionID = "I1", CourseCalendarInstructor = "Ann",
            TrainingResourceID = "R1", CourseCalendarVenue = "Hall", FrequencyID = "F1", CourseCalendarFormDate = new DateTime(2026, 1, 5), CourseCalendarToDate = new DateTime(2026, 1, 9),
            CoursecalendarLastDate = new DateTime(2026, 1, 1), CourseCalendarCourseFee = 100.5m, CourseCalendarMaxSeats = 20, CourseCalendarMinSeats = 5, LanguageID = "L1",
            AssessmentFormIdForEmp = "A1", AssessmentFormIdForHR = "A2" };
    }

    /// <summary>
    /// A recommendation with priority, workflow and description filled, the three fields that
    /// RecommendationValidationRejectsAndWritesNothing empties one by one.
    /// </summary>
    static RecommendationSchema NewRecommendation()
    {
        return new RecommendationSchema { Description = "Excel", WorkFlowID = "WF1", Priority = "High", RequestDate = new DateTime(2026, 2, 1), CurrentStage = 1, RecommendationLastAction = "Submit" };
    }

    [Fact]
    public void CourseCalendarInsertEditRemove()
    {
        // Full round trip on one calendar: Insert fills CalenderID on the schema, and GetByID,
        // Edit and Remove then all work from that id.
        IBLCourseCalendar bl = TndBLFactory.GetCourseCalendar();
        string course = "C" + Unique();
        CourseCalendarSchema cal = NewCalendar(course);
        Assert.Equal(1, bl.Insert(Env(cal)));
        // GetMaxCalenderSeqNo returns the next free sequence number for the course, so after
        // storing sequence 1 it must read 2.
        Assert.Equal(2, Convert.ToInt32(Table(bl.GetMaxCalenderSeqNo(course)).Rows[0]["TCC_SEQ_NO"]));
        cal.CourseCalendarVenue = "Room 2";
        Assert.Equal(1, bl.Edit(Env(cal)));
        DataRow row = Table(bl.GetByID(Env(cal.CalenderID))).Rows[0];
        Assert.Equal("Room 2", row["TCC_VENUE"]);
        // The from-date read back must equal the one NewCalendar set, which shows the date
        // survives the save and reload unchanged.
        Assert.Equal(new DateTime(2026, 1, 5), Convert.ToDateTime(row["TCC_FROMDATE"]));
        Assert.Equal(1, bl.Remove(Env(cal)));
        // After Remove, the same id gives an empty table rather than an error.
        Assert.Equal(0, Table(bl.GetByID(Env(cal.CalenderID))).Rows.Count);
    }

    [Theory]
    [InlineData("", "Hall", "L1", 5, "Please Enter Description")]
    [InlineData("d", "", "L1", 5, "Please Enter Venue.")]
    [InlineData("d", "Hall", "", 5, "Please Select Language.")]
    [InlineData("d", "Hall", "L1", 0, "Please Enter Min Steats.")]
    public void CourseCalendarValidationRejects(string description, string venue, string language, int minSeats, string message)
    {
        // Each InlineData row blanks or zeroes exactly one of the four checked fields, so the
        // message tells which check fired.
        CourseCalendarSchema cal = NewCalendar("C");
        cal.Description = description; cal.CourseCalendarVenue = venue; cal.LanguageID = language; cal.CourseCalendarMinSeats = minSeats;
        // Assert.Throws<Exception> accepts only the exact Exception type, not a subclass, and the
        // message must match word for word.
        Assert.Equal(message, Assert.Throws<Exception>(() => TndBLFactory.GetCourseCalendar().Insert(Env(cal))).Message);
    }

    [Fact]
    public void RecommendationWithDetailAndHistoryIsSubmittedAndEnrolled()
    {
        // Carries one recommendation through its life: insert with a detail row and a first
        // history entry, submit to a later stage with a second entry, then enroll the employee.
        IBLRecommendation bl = TndBLFactory.GetRecommendation();
        RecommendationSchema rec = NewRecommendation();
        string emp = "E" + Unique(), tcc = "T" + Unique();
        // The detail list mixes a detail row and a history row; the one Insert stores both, as the
        // history count of 2 after submission confirms.
        var detail = new List<object> { new RecommendationDetailSchema { EmployeeID = emp, CalendarID = tcc },
                                        new RecommendationHistorySchema { ActionBy = "U1", ActionDate = DateTime.Today, Comments = "please", Action = "Submit" } };
        Assert.Equal(1, bl.Insert(Env(rec, detail)));
        // Insert fills RecommendationID, and its string form keys the raw SQL checks and every
        // cleanup statement below.
        string id = rec.RecommendationID.ToString();
        try
        {
            // GetMaxRecommendationID returns the next id, one above the row just inserted; test
            // parallelization is off, so no other test inserts in between.
            Assert.Equal(rec.RecommendationID + 1, bl.GetMaxRecommendationID());
            Assert.Equal("Excel", Table(bl.GetByID(Env(id))).Rows[0]["RCOM_DESCRIPTION"]);

            rec.CurrentStage = 2; rec.RecommendationLastAction = "Recommend";
            var history = new List<object> { new RecommendationHistorySchema { ActionBy = "U2", ActionDate = DateTime.Today, Comments = "ok", Action = "Recommend" } };
            Assert.Equal(1, bl.SubmitRecommendation(Env(rec, history)));
            // One history row from Insert plus one from SubmitRecommendation gives 2.
            Assert.Equal(2, Convert.ToInt32(Scalar("SELECT COUNT(*) FROM TND_RECOMMENDATION_HISTORY WHERE RCOM_ID = " + id)));
            Assert.Equal("Recommend", Table(bl.GetByID(Env(id))).Rows[0]["RCOM_LAST_ACTION"]);

            // The enrollment detail carries three kinds of rows: the enrollment itself, the
            // recommendation detail to flag through MarkAsEnrolled, and a mail queue entry whose
            // subject joins id and calendar so it can be found and deleted.
            var enroll = new List<object> {
                new EnrollmentSchema { EmployeeID = emp, CalendarID = tcc, RecommendationID = id, RecommendationSequenceNo = 1, EnrollmentNo = "N1", Remarks = "", AbsentReason = "" },
                new RecommendationDetailSchema { RecommendationID = rec.RecommendationID, SeqNO = 1, MarkAsEnrolled = 1 },
                new TORSADEX.HR.ADMIN.CORE.AdminMailQueueSchema { MailQueueStatus = "Pending", MailQueueRecipent = "e@x.y", MailQueueSubject = "Enrollment " + id + tcc,
                    MailQueueBody = "b", MailQueueFrom = "h@x.y", MailQueueEnteredBy = "U1", MailQueueDate = DateTime.Today, MailQueueExpiry = DateTime.Today.AddDays(7) } };
            // The master is null here; the business call works entirely from the detail list.
            Assert.Equal(1, TndBLFactory.GetEnrollment().InsertEnrollmentAndUpdateRecommendation(Env(null, enroll)));
            Assert.Equal(1, Table(TndBLFactory.GetEnrollment().GetByEmpIDAndCalendarID(emp, tcc)).Rows.Count);
            // RCOM_ENROLL set to 1 shows that the enrollment call also updated the recommendation
            // detail it was given.
            Assert.Equal(1, Convert.ToInt32(Scalar("SELECT RCOM_ENROLL FROM TND_RECOMMENDATION_DETAIL WHERE RCOM_ID = " + id + " AND SEQ_NO = 1")));
            Assert.Equal(1, Convert.ToInt32(Scalar("SELECT COUNT(*) FROM ADMIN_MAILQUEUE WHERE MQ_SUBJECT = 'Enrollment " + id + tcc + "'")));
        }
        finally
        {
            // Removes rows by RCOM_ID from all four tables whether or not an assertion failed; the
            // mail row is removed by its unique subject instead.
            foreach (string t in new[] { "TND_RECOMMENDATION", "TND_RECOMMENDATION_DETAIL", "TND_RECOMMENDATION_HISTORY", "TND_ENROLLMENT" })
                Db.ExecuteNonQuery(CommandType.Text, "DELETE FROM " + t + " WHERE RCOM_ID = " + id);
            Db.ExecuteNonQuery(CommandType.Text, "DELETE FROM ADMIN_MAILQUEUE WHERE MQ_SUBJECT = 'Enrollment " + id + tcc + "'");
        }
    }

    [Theory]
    [InlineData("0", "WF1", "d", "Please Select Priority")]
    [InlineData("High", "0", "d", "Please Select WorkFlow")]
    [InlineData("High", "WF1", "", "Please Enter Description")]
    public void RecommendationValidationRejectsAndWritesNothing(string priority, string workflow, string description, string message)
    {
        IBLRecommendation bl = TndBLFactory.GetRecommendation();
        // The next id is read before and after the refused insert. Equal values show that
        // validation stopped the insert before any id was used.
        int next = bl.GetMaxRecommendationID();
        RecommendationSchema rec = NewRecommendation();
        rec.Priority = priority; rec.WorkFlowID = workflow; rec.Description = description;
        // A priority or workflow of "0" stands for nothing selected, as the messages show; an
        // empty detail list is enough because the master is refused.
        Assert.Equal(message, Assert.Throws<Exception>(() => bl.Insert(Env(rec, new List<object>()))).Message);
        Assert.Equal(next, bl.GetMaxRecommendationID());
    }

    [Fact]
    public void EmployeeRecommendationGetsTheNextCode()
    {
        IBLTRecommendation bl = TndBLFactory.GetTRecommendation();
        // TrCode is picked by the test in 900000 to 999998, not assigned by the business layer.
        var tr = new TRecommendationSchema { TrCode = 900000 + new Random().Next(99999), EmpID = "E1", FNAID = "F1", CRSID = "C1", ModuleName = "m", priority = "High",
            ExpectedDate = DateTime.Today.AddDays(30), RequestDate = DateTime.Today };
        Assert.Equal(1, bl.Insert(Env(tr)));
        try
        {
            // The next code must be above the one just stored, whatever else the table holds.
            Assert.True(Convert.ToInt32(Table(bl.GetMaxRecommendationCode()).Rows[0]["TR_CODE"]) > tr.TrCode);
            // A schema with only EmpID set is refused on the functional area, and the expected
            // message keeps its trailing space.
            Assert.Equal("Please select Functional Area ", Assert.Throws<Exception>(() => bl.Insert(Env(new TRecommendationSchema { EmpID = "E1" }))).Message);
        }
        finally { Assert.Equal(1, bl.Remove(Env(tr))); }
    }

    [Fact]
    public void TrainingCostIsAddedThenUpdatedAndSummed()
    {
        // The factory result is cast to IBLTrainingCost so that ManipulateCost, which both adds
        // and updates, can be called.
        IBLTrainingCost bl = (IBLTrainingCost)TndBLFactory.GetTrainingCost();
        string enr = "EN" + Unique();
        // Builds cost rows that share the enrollment, calendar, employee and period and differ
        // only in cost head and amount.
        Func<string, double, TrainingCostSchema> cost = (head, amount) => new TrainingCostSchema { EnrollmentID = enr, CalendarID = "T1", EmployeeID = "E1", TrainingCostHeadID = head, TrainingCost = amount, PeriodID = "3" };
        var fee = cost("H1", 100);
        var travel = cost("H2", 40);
        // Both rows are new, so both are added and numbered 1 and 2 in list order; the enrollment
        // id is fresh, so numbering starts at 1.
        bl.ManipulateCost(Env(new List<object> { fee, travel }));
        Assert.Equal(new[] { 1, 2 }, new[] { fee.TrainingCostID, travel.TrainingCostID });
        fee.TrainingCost = 150;
        // fee already holds its id, so this call changes the existing row: the total is 150 + 40 =
        // 190, whereas adding a third row would give 290.
        bl.ManipulateCost(Env(new List<object> { fee }));
        try { Assert.Equal(190m, Convert.ToDecimal(Table(bl.GetTotalCostOfEmployee("E1", enr)).Rows[0]["COST"])); }
        finally { Db.ExecuteNonQuery(CommandType.Text, "DELETE FROM TND_TRAINING_COST WHERE ENR_ID = '" + enr + "'"); }
    }

    [Fact]
    public void BudgetIsSetAndEditedAsTheBudgetScreenDoes()
    {
        IBLTrainingBudget bl = TndBLFactory.GetTrainingBudget();
        string emp = "E" + Unique();
        // Insert fills TrainingBudgetId, which the edit below copies into a fresh schema, the way
        // the budget screen builds one.
        var budget = new TrainingBudgetSchema { EmployeeID = emp, PreiodId = "3", clyid = "1", Budget = 500 };
        Assert.Equal(1, bl.Insert(Env(budget)));
        try
        {
            // The budget rises from 500 to 600 with 100 utilized, which is within the budget, so
            // the edit passes validation.
            var edit = new TrainingBudgetSchema { EmployeeID = emp, PreiodId = "3", clyid = "1", Budget = 600, Utilized = 100, TrainingBudgetId = budget.TrainingBudgetId };
            Assert.Equal(1, bl.Edit(Env(edit)));
            Assert.Equal(600m, Convert.ToDecimal(Scalar("SELECT TEB_BUDGET FROM TND_EMPLOYEE_BUDGET WHERE EMP_ID = '" + emp + "'")));
        }
        finally { Db.ExecuteNonQuery(CommandType.Text, "DELETE FROM TND_EMPLOYEE_BUDGET WHERE EMP_ID = '" + emp + "'"); }
    }

    [Theory]
    [InlineData(0, 0, "Budget cannot be empty")]
    [InlineData(-5, 0, "Budget cannot be less than zero")]
    [InlineData(100, 150, "Utilized cannot be greater than allocated budget")]
    public void BudgetValidationRejects(int budget, int utilized, string message)
    {
        // Only Budget and Utilized drive these messages: 0 counts as empty, -5 as below zero, and
        // 150 utilized against a budget of 100 is refused.
        var schema = new TrainingBudgetSchema { EmployeeID = "E1", PreiodId = "3", Budget = budget, Utilized = utilized };
        Assert.Equal(message, Assert.Throws<Exception>(() => TndBLFactory.GetTrainingBudget().Insert(Env(schema))).Message);
    }

    [Fact]
    public void FeedbackWithRatingsIsSaved()
    {
        IBLTrainingFeedBack bl = TndBLFactory.GetTrainingFeedBack();
        // CalendarID carries the unique suffix; Insert fills TrainingFeedBackID, which keys the
        // checks and cleanup.
        var fb = new TrainingFeedBackSchema { CourseID = "C1", CalendarID = "T" + Unique(), InstituteID = "I1", EmployeeID = "E1", FunctionalAreaID = "F1", AssessmentFormID = "A1", TrainingComment = "good" };
        var ratings = new[] { new TrainingFeedBackDetailSchema { CalendarID = fb.CalendarID, AssessmentFormSequenceNo = 1, TrainingFeedBackRating = 4 },
                              new TrainingFeedBackDetailSchema { CalendarID = fb.CalendarID, AssessmentFormSequenceNo = 2, TrainingFeedBackRating = 5 } };
        // The ratings go in as an array rather than a list and are stored as detail rows under the
        // feedback.
        Assert.Equal(1, bl.Insert(Env(fb, ratings)));
        try
        {
            Assert.Equal("good", Table(bl.GetByID(Env(fb.TrainingFeedBackID))).Rows[0]["TFB_COMMENT"]);
            // Ratings 4 and 5 sum to 9, which shows both detail rows were stored under this
            // feedback.
            Assert.Equal(9, Convert.ToInt32(Scalar("SELECT SUM(TFB_RATING) FROM TND_TRAINING_FEEDBACK_DETAIL WHERE TFB_ID = '" + fb.TrainingFeedBackID + "'")));
        }
        finally
        {
            // Detail rows are deleted before their feedback header row.
            Db.ExecuteNonQuery(CommandType.Text, "DELETE FROM TND_TRAINING_FEEDBACK_DETAIL WHERE TFB_ID = '" + fb.TrainingFeedBackID + "'");
            Db.ExecuteNonQuery(CommandType.Text, "DELETE FROM TND_TRAINING_FEEDBACK WHERE TFB_ID = '" + fb.TrainingFeedBackID + "'");
        }
    }

    [Fact]
    public void EmployeeEnrollmentInsertEditRemove()
    {
        IBLEmployeeEnrollment bl = TndBLFactory.GetEmployeeEnrollment();
        // Employee id and enrollment number both carry a unique suffix; Insert fills
        // EmployeeEnrollmentID.
        var e = new EmployeeEnrollmentSchema { CourseID = "C1", SequenceNo = 1, EmployeeID = "E" + Unique(), DepartmentID = "D1", EmployeeEnrollmentNo = "N" + Unique(), TrainingRecommendationID = "TR1" };
        Assert.Equal(1, bl.Insert(Env(e)));
        try
        {
            e.IsPresent = true;
            Assert.Equal(1, bl.Edit(Env(e)));
            // IsPresent set to true is stored as 1 in EENR_ISPRESENT.
            Assert.Equal(1, Convert.ToInt32(Table(bl.GetByID(Env(e.EmployeeEnrollmentID))).Rows[0]["EENR_ISPRESENT"]));
            // CheckEnrollNOExistence finds exactly one row for the number just stored under course
            // C1 and sequence 1.
            Assert.Equal(1, Table(bl.CheckEnrollNOExistence(e.EmployeeEnrollmentNo, "C1", 1)).Rows.Count);
        }
        finally { Assert.Equal(1, bl.Remove(Env(e))); }
    }
}
