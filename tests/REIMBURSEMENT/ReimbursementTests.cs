/*
 * Exercises the reimbursement business objects from REIMBURSEMENTBLFactory against a live
 * database, checking both the HR tables and the payroll copies that each save writes. Each test
 * builds its own rows with GUID IDs and random codes. It saves through the HR call and then its
 * payroll twin, which is a separate call the caller must make. It then reads the rows back through
 * list calls or plain SQL. NewTypeAndGroup is the shared setup: it creates a type, its payroll
 * copy, a payment row and a group, and returns one schema object carrying all their IDs, which
 * later tests extend with employee fields.
 */
using System;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.REIMBURSEMENT.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.REIMBURSEMENT.CORE;
using Xunit;

namespace TORSADEX.HR.HRIS.REIMBURSEMENT.Tests
{
    // The business calls of the reimbursement screens (ReimType, Groups, ApplyReim, ReimOpeningBalance,
    // EmpBenefitInfo, ActionOnRequest) through REIMBURSEMENTBLFactory, against MariaDB.
    public class ReimbursementTests
    {
        /// <summary>
        /// One shared generator supplies the numeric code suffixes, so codes seldom repeat across
        /// tests and runs against the same database; GUIDs cover the IDs.
        /// </summary>
        static readonly Random Rnd = new Random();

        /// <summary>
        /// Each helper opens the configured default database through the Enterprise Library
        /// factory: Exec returns the affected-row count and Scalar the first column of the first
        /// row.
        /// </summary>
        static int Exec(string sql) { return DatabaseFactory.CreateDatabase().ExecuteNonQuery(CommandType.Text, sql); }
        static object Scalar(string sql) { return DatabaseFactory.CreateDatabase().ExecuteScalar(CommandType.Text, sql); }
        /// <summary>
        /// Business reads answer with an envelope whose master is a DataSet, and the tests only
        /// look at its first table.
        /// </summary>
        static DataTable Table(IEnvelope env) { return ((DataSet)env.GetMaster()).Tables[0]; }
        /// <summary>
        /// Wraps a schema object as the envelope master, which is the form every save call here
        /// takes.
        /// </summary>
        static IEnvelope Env(object master) { IEnvelope e = new Envelope(); e.SetMaster(master); return e; }
        static string Id() { return Guid.NewGuid().ToString(); }

        // A type (HR and payroll copy) and a group of it, as the ReimType and Groups screens save them.
        static ReimBursementTypeSchema NewTypeAndGroup(IBLGROUPTYPES groups)
        {
            IBLTypesofSetup types = (IBLTypesofSetup)REIMBURSEMENTBLFactory.GetTypesOfSetup();
            var s = new ReimBursementTypeSchema { ID = Id(), Code = "T" + Rnd.Next(100000), Title = "Medical" };
            // Every save is expected to touch exactly one row, and the HR insert and the payroll
            // insert must both be called to keep the two copies alike.
            Assert.Equal(1, types.Insert(Env(s)));
            Assert.Equal(1, types.InsertReimTypePayroll(Env(s)));
            // The group fields go onto the same schema object, so the group save carries the
            // type's ID as its parent.
            s.GroupId = Id(); s.GroupCode = "G" + Rnd.Next(100000); s.GroupDesc = "Officers"; s.Payment = Id();
            s.Evidence = 1; s.Entitlement = 1; s.BasicGrossFixed = 2; s.Balance = "1200"; s.Amount = "0";
            // The payment row is seeded by SQL so that the group list can join in a payment
            // description for this group.
            Exec("INSERT INTO SETUP_PAYMENT (PAY_ID, PAY_CODE, PAY_DESCRIPTION) VALUES ('" + s.Payment + "', 'P1', 'Cash')");
            Assert.Equal(1, groups.Insert(Env(s)));
            Assert.Equal(1, groups.InsertReimGroupPayroll(Env(s)));
            // The returned object holds the type ID, group ID and payment ID for the caller's
            // later lookups, edits and deletes.
            return s;
        }

        [Fact]
        public void ReimType_SavedEditedRemoved_WithPayrollCopy()
        {
            IBLTypesofSetup types = (IBLTypesofSetup)REIMBURSEMENTBLFactory.GetTypesOfSetup();
            var s = new ReimBursementTypeSchema { ID = Id(), Code = "E1", Title = "Fuel" };
            Assert.Equal(1, types.Insert(Env(s)));
            Assert.Equal(1, types.InsertReimTypePayroll(Env(s)));
            // The active list must show the new type exactly once, matched by its ID.
            Assert.Single(Table(types.GetAll(RecordStatus.Active)).Select("RTYP_ID = '" + s.ID + "'"));

            s.Title = "Fuel 2";
            Assert.Equal(1, types.Edit(Env(s)));
            // Edit changes only the HR row; the payroll title follows only after
            // UpdateReimTypePayroll, which is checked straight in REIM_SETUP_TYPE by type ID.
            Assert.Equal(1, types.UpdateReimTypePayroll(Env(s)));
            Assert.Equal("Fuel 2", Table(types.GetReimTypeTitleByID(s.ID)).Rows[0]["RTYP_TITLE"]);
            Assert.Equal("Fuel 2", Scalar("SELECT RST_STitle FROM REIM_SETUP_TYPE WHERE RST_STypeID = '" + s.ID + "'"));

            Assert.Equal(1, types.Remove(Env(s)));
            Assert.Equal(1, types.DeleteReimTypePayroll(Env(s)));
            // After removal, the title lookup returns an empty table rather than failing.
            Assert.Equal(0, Table(types.GetReimTypeTitleByID(s.ID)).Rows.Count);
        }

        [Fact]
        public void Group_SavedListedEditedRemoved_PayrollCopyKeepsTheSameTags()
        {
            IBLGROUPTYPES groups = (IBLGROUPTYPES)REIMBURSEMENTBLFactory.GetGroupTypes();
            ReimBursementTypeSchema s = NewTypeAndGroup(groups);

            // The group is listed with its type title and its payment description joined in.
            DataRow[] listed = Table(groups.GetAll(RecordStatus.All)).Select("RGP_ID = '" + s.GroupId + "'");
            Assert.Equal("Medical", listed[0]["RTYP_TITLE"]);
            Assert.Equal("Cash", listed[0]["PAY_DESCRIPTION"]);
            // GetGroupByTypeId finds groups by their parent type, and the fresh type has exactly
            // this one.
            Assert.Single(Table(groups.GetGroupByTypeId(s.ID)).Rows);
            Assert.Single(Table(groups.GetPayment(RecordStatus.All)).Select("PAY_ID = '" + s.Payment + "'"));
            // Entitlement on (1) and basis fixed amount (2) land in the same columns of both copies.
            Assert.Equal("1,2", Scalar("SELECT CONCAT(RGP_ENTITLE_ON_TAG, ',', RGP_ENTITLE_YEALY_MONTH_TAG) FROM REIM_SETUP_GROUP_HR WHERE RGP_ID = '" + s.GroupId + "'"));
            Assert.Equal("1,2", Scalar("SELECT CONCAT(RSG_IENTITLE_ON_TAG, ',', RSG_IENTITLE_YEALY_MON_TAG) FROM REIM_SETUP_GROUP WHERE RSG_GroupID = '" + s.GroupId + "'"));

            s.GroupDesc = "Managers";
            Assert.Equal(1, groups.Edit(Env(s)));
            Assert.Equal(1, groups.UpdateReimGroupPayroll(Env(s)));
            Assert.Equal("Managers", Table(groups.GetReimGroupTitleByID(s.GroupId)).Rows[0]["RGP_DESC"]);

            Assert.Equal(1, groups.Remove(Env(s)));
            Assert.Equal(1, groups.DeleteReimGroupPayroll(Env(s)));
            // Once both copies are deleted, the type has no groups left.
            Assert.Empty(Table(groups.GetGroupByTypeId(s.ID)).Rows);
        }

        [Fact]
        public void EmployeeReimbursement_AppliedEditedDeleted()
        {
            IBLTypesofSetup types = (IBLTypesofSetup)REIMBURSEMENTBLFactory.GetTypesOfSetup();
            ReimBursementTypeSchema s = NewTypeAndGroup((IBLGROUPTYPES)REIMBURSEMENTBLFactory.GetGroupTypes());
            // From here on, Code holds the employee code, which the applied-reimbursement calls
            // read in place of the type code, while ID still names the type.
            s.EmployeeId = Id(); s.Code = "EC" + Rnd.Next(100000);
            // The next sequence number is the maximum over the whole SETUP_EMP_REIMBURSEMENT table
            // plus one, not a per-employee count, as the next line checks; on an empty table it is
            // 1.
            s.SequenceNo = types.GetNextEmployeeQualificationId(Env(s));
            Assert.Equal(Convert.ToInt32(Scalar("SELECT IFNULL(MAX(ERE_SEQ_NO), 0) + 1 FROM SETUP_EMP_REIMBURSEMENT")), s.SequenceNo);
            s.StartDate = new DateTime(2026, 1, 1);                 // no end date: stored as NULL
            Assert.Equal(1, types.InsertReim(Env(s)));
            Assert.Equal(1, types.InsertEmpReimPayroll(Env(s)));
            DataTable applied = Table(types.GetByEmployeeId(s.EmployeeId));
            // The applied row is listed with its group's description joined in.
            Assert.Equal("Officers", applied.Rows[0]["RGP_DESC"]);
            Assert.Equal(DBNull.Value, applied.Rows[0]["ERE_ENDDATE"]);

            s.EndDate = new DateTime(2026, 12, 31);
            Assert.Equal(1, types.EditReim(Env(s)));
            Assert.Equal(1, types.UpdateEmpReimPayroll(Env(s)));
            // Once an end date is set and both copies are edited, it reads back as the same date.
            Assert.Equal(s.EndDate, Convert.ToDateTime(Table(types.GetByEmployeeId(s.EmployeeId)).Rows[0]["ERE_ENDDATE"]));

            Assert.Equal(1, types.DeleteFromApplyReim(Env(s)));
            Assert.Equal(1, types.DeleteEmpReimPayroll(Env(s)));
            Assert.Empty(Table(types.GetByEmployeeId(s.EmployeeId)).Rows);
        }

        // An applied reimbursement edited with its end date still unset keeps it unset (NULL) in both copies, as applying
        // stores it.
        [Fact]
        public void EmployeeReimbursement_EditedWithoutEndDate_KeepsItUnset()
        {
            IBLTypesofSetup types = (IBLTypesofSetup)REIMBURSEMENTBLFactory.GetTypesOfSetup();
            ReimBursementTypeSchema s = NewTypeAndGroup((IBLGROUPTYPES)REIMBURSEMENTBLFactory.GetGroupTypes());
            s.EmployeeId = Id(); s.Code = "EC" + Rnd.Next(100000);
            s.SequenceNo = types.GetNextEmployeeQualificationId(Env(s));
            s.StartDate = new DateTime(2026, 1, 1);
            Assert.Equal(1, types.InsertReim(Env(s)));
            Assert.Equal(1, types.InsertEmpReimPayroll(Env(s)));
            // The finally block removes the applied rows whether or not an assertion fails.
            try
            {
                s.StartDate = new DateTime(2026, 2, 1);
                Assert.Equal(1, types.EditReim(Env(s)));
                Assert.Equal(1, types.UpdateEmpReimPayroll(Env(s)));
                Assert.Equal(DBNull.Value, Table(types.GetByEmployeeId(s.EmployeeId)).Rows[0]["ERE_ENDDATE"]);
                // The payroll copy is keyed by employee code, so a count of zero rows with a set
                // end date shows that no default date was written there.
                Assert.Equal(0L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM EMPBASIC_REIMB_ELIGIBILITY WHERE ERE_sEmployee = '" + s.Code + "' AND ERE_ENDDATE IS NOT NULL")));
            }
            finally
            {
                types.DeleteFromApplyReim(Env(s));
                types.DeleteEmpReimPayroll(Env(s));
            }
        }

        [Fact]
        public void OpeningBalance_CreatedListedEditedDeleted()
        {
            IBLOpeningBalance bal = REIMBURSEMENTBLFactory.GetOpeningBalance();
            ReimBursementTypeSchema t = NewTypeAndGroup((IBLGROUPTYPES)REIMBURSEMENTBLFactory.GetGroupTypes());
            string emp = Id(), code = "EC" + Rnd.Next(100000);
            // Next(99999) gives 0 to 99998, so the period ID lies between 900000 and 999998.
            int period = 900000 + Rnd.Next(99999);
            Exec("INSERT INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME) VALUES ('" + emp + "', '" + code + "', 'Ali', 'Khan')");
            Exec("INSERT INTO SETUP_CALENDER_PERIOD (CLP_ID, CLP_DATESTART, CLP_DATEEND) VALUES (" + period + ", '2026-01-01', '2026-12-31')");
            // This is a positional insert of employee, sequence 1, type, group, start and end. The
            // listing below filters by type and group, so the employee must hold this
            // reimbursement to appear.
            Exec("INSERT INTO SETUP_EMP_REIMBURSEMENT VALUES ('" + emp + "', 1, '" + t.ID + "', '" + t.GroupId + "', '2026-02-01', '2026-11-30')");
            // The new ID comes from the maximum lookup on REIM_OPENING_HR.OP_ID and is reused as
            // the payroll copy's RO_ID.
            var o = new OpeningBalanceSchema { ID = bal.GetMaxIDByTablename("REIM_OPENING_HR", "OP_ID").ToString(), Period = period.ToString(), CLY_ID = "1", Year = "2026",
                EmpID = emp, EmpCode = code, YearlyOP = "1200", MonthlyOP = "100", ReimTypeId = t.ID, ReimGroupId = t.GroupId, OP_Upto_Utilized = "0", OP_CM_Utilized = "0" };
            Assert.Equal(1, bal.CreateOpeningBal(Env(o)));
            Assert.Equal(1, bal.CreateOpeningBalPayroll(Env(o)));

            // The first argument is a raw SQL condition appended to the query, and it uses the STE
            // alias for the employee table.
            DataTable listed = Table(bal.GetAttendancebyCri(" AND STE.EMP_ID In('" + emp + "') ", t.ID, t.GroupId));
            // The full name is first name, last name, then the code in spaced parentheses with a
            // trailing space, for example "First Last ( EC123 ) ".
            Assert.Equal("Ali Khan ( " + code + " ) ", listed.Rows[0]["EMPFULLNAME"]);
            // OP_BALANCE reads back the yearly figure of 1200.
            Assert.Equal(1200m, Convert.ToDecimal(Table(bal.GetEmpBenefitinfobyCri(emp, period.ToString())).Rows[0]["OP_BALANCE"]));

            o.YearlyOP = "2400"; o.MonthlyOP = "200";
            // Edit receives a fresh schema holding only the ID and the two limits, so those fields
            // are all it needs; the payroll update takes the full object because its row is found
            // by ID and employee code.
            Assert.Equal(1, bal.Edit(Env(new OpeningBalanceSchema { ID = o.ID, YearlyOP = "2400", MonthlyOP = "200" })));
            Assert.Equal(1, bal.UpdateOpeningBalPayroll(Env(o)));
            // The monthly limit of 200 is checked in the payroll table, found by ID and employee
            // code.
            Assert.Equal(200m, Convert.ToDecimal(Scalar("SELECT RO_decMONTHLY_LIMIT FROM REIM_OPENING WHERE RO_ID = " + o.ID + " AND RO_Semployee = '" + code + "'")));
            Assert.Equal(1, bal.DeleteOpeningBal(Env(o)));
            Assert.Equal(1, bal.DeleteOpeningBalPayroll(Env(o)));
            Assert.Empty(Table(bal.GetEmpBenefitinfobyCri(emp, period.ToString())).Rows);
        }

        [Fact]
        public void UtilizedAmount_PostedToBothCopies_UnderTheEmployeeCode()
        {
            IBLOpeningBalance bal = REIMBURSEMENTBLFactory.GetOpeningBalance();
            string emp = Id(), code = "EC" + Rnd.Next(100000);
            Exec("INSERT INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME) VALUES ('" + emp + "', '" + code + "', 'Sara', 'Ali')");
            // EmployeeCode comes from GetEmpCodeByID, which looks up the employee row inserted
            // just above.
            var u = new OpeningUtilizedDetailSchema { PeriodId = "1", Year = "2026", EmployeeId = emp, EmployeeCode = bal.GetEmpCodeByID(emp),
                ApproveEmployeeId = Id(), ApproveEmployeeCode = "A1", ReimTypeId = Id(), ReimGroupId = Id(), RequestDate = new DateTime(2026, 3, 1), ApproveDate = DateTime.Now, Utilized = 150m };
            Assert.Equal(code, u.EmployeeCode);
            Assert.Equal(1, bal.InsertDetail(Env(u)));
            Assert.Equal(1, bal.InsertReimUtilDetailPayroll(Env(u)));
            // The HR detail is keyed by employee ID and the payroll detail by employee code; the
            // 150 lands in RUD_UTILIZED in the first and in RUD_DECUPTO_UTILIZED in the second.
            Assert.Equal(150m, Convert.ToDecimal(Scalar("SELECT SUM(RUD_UTILIZED) FROM reim_opening_detail WHERE EMP_ID = '" + emp + "'")));
            Assert.Equal(150m, Convert.ToDecimal(Scalar("SELECT SUM(RUD_DECUPTO_UTILIZED) FROM REIM_UTILIZED_DETAIL WHERE RUD_Semployee = '" + code + "'")));
            // An unknown employee ID yields an empty string, not null.
            Assert.Equal(string.Empty, bal.GetEmpCodeByID(Id()));
        }
    }
}
