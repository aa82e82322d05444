/*
 * Checks HR actions and proposed compensation against a live database through the performance
 * business-logic factory. Each test wraps a schema object in an envelope, calls the business
 * object, then reads the stored row back with raw SQL. Each test deletes the rows it added by ID.
 * The helpers here build envelopes, unpack the first result table and run ad hoc SQL on the
 * default configured database.
 */
using System;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using Xunit;

namespace TORSADEX.HR.HRIS.PERFORMANCE.Tests
{
    // HR actions and proposed compensation (PRFM_ACTION) with their approval history.
    public class CompensationTests
    {
        /// <summary>
        /// Scalar and Exec open the default database from configuration on each call, so every
        /// assertion reads committed state rather than anything the business object cached.
        /// </summary>
        static object Scalar(string sql) { return DatabaseFactory.CreateDatabase().ExecuteScalar(CommandType.Text, sql); }
        static int Exec(string sql) { return DatabaseFactory.CreateDatabase().ExecuteNonQuery(CommandType.Text, sql); }
        /// <summary>
        /// A read call returns its rows as a DataSet placed in the envelope's master slot; only the
        /// first table is used.
        /// </summary>
        static DataTable Table(IEnvelope env) { return ((DataSet)env.GetMaster()).Tables[0]; }
        static IEnvelope Env(object master) { IEnvelope e = new Envelope(); e.SetMaster(master); return e; }

        [Fact]
        public void HRAction_SavedWithNextCodeAndRead()
        {
            IBLHRAction bl = PerformanceBLFactory.GetHRAction();
            var a = new HRActionSchema { DATE = DateTime.Today, Year = "2026", STATUS = "Pending", MODULEID = 3, EMPID = "E1", JDID = "JD1", CMPID = "1", DEPTID = "D1",
                ASMID = "1", ACTTYPID = 1, INCRRATE = 10, CURRGROSSSAL = 1000, FINALGROSSSAL = 1100, PreparedBy = "HR", PreparedWhen = DateTime.Today, PeriodId = "1" };
            // The test takes Utilities.ActionId, read right after Insert, as the ID of the row
            // just written.
            Assert.Equal(1, bl.Insert(Env(a)));
            string id = Utilities.ActionId;
            string code = (string)Table(bl.GetByID(Env(id))).Rows[0]["ACT_CODE"];
            // The action code is a six-digit, zero-padded string.
            Assert.Equal(6, code.Length);
            // The same schema is inserted a second time to show that each insert draws the next
            // code.
            Assert.Equal(1, bl.Insert(Env(a)));
            // The code of the second row is the first code plus one, padded back to six digits, so
            // "000041" is followed by "000042".
            Assert.Equal((int.Parse(code) + 1).ToString("000000"), Table(bl.GetByID(Env(Utilities.ActionId))).Rows[0]["ACT_CODE"]);
            // Here id still holds the first row's ID, and Utilities.ActionId has moved on to the
            // second, so both rows are removed.
            Exec("DELETE FROM PRFM_ACTION WHERE ACT_ID IN (" + id + ", " + Utilities.ActionId + ")");
        }

        // An action's amounts and rating with fractions are written as numbers, on insert and on update, where the culture's
        // decimal separator is a comma.
        [Fact]
        public void HRAction_FractionsSavedUnderACommaCulture()
        {
            // The thread culture is saved so that the finally block can put it back, leaving later
            // tests on this thread unaffected.
            System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // Under de-DE, 10.5 formats as "10,5", so any amount turned into SQL text through the
            // current culture would not be stored as ten and a half.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            string id = null;
            try
            {
                IBLHRAction bl = PerformanceBLFactory.GetHRAction();
                var a = new HRActionSchema { DATE = DateTime.Today, Year = "2026", STATUS = "Pending", MODULEID = 3, EMPID = "E1", JDID = "JD1", CMPID = "1", DEPTID = "D1",
                    ASMID = "1", ACTTYPID = 1, INCRRATE = 10.5, CURRGROSSSAL = 1000.5, FINALGROSSSAL = 1105.55, Rating = 3.5, PreparedBy = "HR", PreparedWhen = DateTime.Today, PeriodId = "1" };
                Assert.Equal(1, bl.Insert(Env(a)));
                id = Utilities.ActionId;
                // The expected text uses a dot and four decimals, which is how CONCAT prints the
                // stored numbers. A value such as 10.5000 means the fraction survived the insert
                // intact.
                Assert.Equal("10.5000|1105.5500|3.5000", Scalar("SELECT CONCAT(ACT_INCRRATE, '|', ACT_FINALGROSSSAL, '|', ACT_RATING) FROM PRFM_ACTION WHERE ACT_ID = " + id));
                // Setting ID points Edit at the row just inserted; only the increment rate
                // changes.
                a.ID = id; a.INCRRATE = 12.25; a.ApprovedWhen = DateTime.Today;
                Assert.Equal(1, bl.Edit(Env(a)));
                // The rating is read back as well, to show that the update rewrote it as 3.5
                // without distortion.
                Assert.Equal("12.2500|3.5000", Scalar("SELECT CONCAT(ACT_INCRRATE, '|', ACT_RATING) FROM PRFM_ACTION WHERE ACT_ID = " + id));
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
                // The id stays null if the insert failed before it was captured, and then there is
                // nothing to delete.
                if (id != null) Exec("DELETE FROM PRFM_ACTION WHERE ACT_ID = " + id);
            }
        }

        // ProposeCompensation: proposed, submitted for approval with a history entry, approved.
        [Fact]
        public void Compensation_ProposedApprovedWithHistory()
        {
            IBLProposeCompensation bl = PerformanceBLFactory.GetProposeCompensation();
            var p = new ProposeCompensationSchema { ActDate = DateTime.Today, ActStatus = "Draft", EmpId = "E1", ExistJDId = "JD1", ExistDptId = "D1", ExistLocId = "L1", ExistSecId = "S1",
                IncrPercent = "10", CurrentSal = "1000", FinalGrossSal = "1100", PreparedBy = "HR", PreparedWhen = DateTime.Today, EffFrom = DateTime.Today, ActYear = "2026", PeriodId = "1" };
            // After Insert, p.ActId holds the new row's ID, and the rest of the test relies on it.
            Assert.Equal(1, bl.Insert(Env(p)));
            // The final salary is passed as the string "1100" and stored as the number 1100.0000.
            Assert.Equal("1100.0000", Scalar("SELECT ACT_FINALGROSSSAL FROM PRFM_ACTION WHERE ACT_ID = " + p.ActId).ToString());

            IEnvelope history = new Envelope();
            // A history entry travels as the envelope's detail, not its master, and ActionID is
            // the parsed action ID.
            history.SetDetail(new HRActionHistorySchema { ActionID = int.Parse(p.ActId), ActionBy = "HR", ActionDateTime = DateTime.Today, ActionComments = "for approval", ActionSubmitTo = "M1", Action = 1 });
            Assert.Equal(1, bl.CreateHistory(history));
            Assert.Equal("M1", Scalar("SELECT ATHS_SUBMIT_TO FROM PRFM_ACTION_HIST WHERE ACT_ID = " + p.ActId));

            p.ActStatus = "Approved"; p.ApprovedBy = "M1"; p.ApprovedWhen = DateTime.Today; p.req_submit = "1";
            // UpdateStatus writes the status and approver taken from the same schema object.
            Assert.Equal(1, bl.UpdateStatus(Env(p)));
            Assert.Equal("Approved,M1", Scalar("SELECT CONCAT(ACT_STATUS, ',', ACT_APPROVEDBY) FROM PRFM_ACTION WHERE ACT_ID = " + p.ActId));
            // History rows share the action's ACT_ID and are deleted before the action row.
            Exec("DELETE FROM PRFM_ACTION_HIST WHERE ACT_ID = " + p.ActId);
            Exec("DELETE FROM PRFM_ACTION WHERE ACT_ID = " + p.ActId);
        }
    }
}
