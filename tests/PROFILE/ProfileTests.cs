/*
 * Runs the job description business objects from ProfileBLFactory against the default configured
 * database. A static constructor makes sure one row keyed K exists in each lookup table. NewJD
 * points every lookup of a job description at K, so the titles joined into the reads are known
 * values. Most tests save a fresh job description through SavedJD and then work on its skills,
 * qualifications, experience, languages, section details or positions. They call Drop in a finally
 * block, so the rows of that job description are deleted even when an assert fails. Insert writes
 * the new job description ID back into the schema object, and every later call relies on that ID.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using Xunit;

namespace TORSADEX.HR.HRIS.PROFILE.Tests
{
    /// <summary>
    /// The job description screens (jp/) through ProfileBLFactory, against MariaDB. Each test
    /// works on its own job description with a fresh id and removes what it wrote.
    /// </summary>
    public class ProfileTests
    {
        /// <summary>
        /// One key shared by every seeded lookup row and used as the department, location and other
        /// lookups of each test job description.
        /// </summary>
        const string K = "T-PRF";

        /// <summary>
        /// Runs once before the class is first used; INSERT IGNORE leaves an existing row with the
        /// same key in place, so running the tests again does not fail on these keys.
        /// </summary>
        static ProfileTests()
        {
            // Setup rows that the job description joins read (the SETUP screens enter them).
            Sql("INSERT IGNORE INTO SETUP_DEPARTMENT (DPT_ID, DPT_TITLE) VALUES ('" + K + "', 'Profile Dept')");
            Sql("INSERT IGNORE INTO SETUP_LOCATION (LOC_ID, LOC_CODE, LOC_TITLE) VALUES ('" + K + "', '" + K + "', 'Profile Loc')");
            Sql("INSERT IGNORE INTO SETUP_SECTION (SEC_ID, SEC_TITLE) VALUES ('" + K + "', 'Profile Sec')");
            Sql("INSERT IGNORE INTO SETUP_FUNCTIONALAREA (FNA_ID, FNA_TITLE) VALUES ('" + K + "', 'Profile Area')");
            Sql("INSERT IGNORE INTO SETUP_JOBTITLE (JBT_ID, JBT_TITLE) VALUES ('" + K + "', 'Profile Title')");
            Sql("INSERT IGNORE INTO SETUP_EMPLOYEEGRADE (EMPG_ID, EMPG_TITLE) VALUES ('" + K + "', 'Profile Grade')");
            Sql("INSERT IGNORE INTO SETUP_SKILLS (SKL_ID, SKL_TITLE) VALUES ('" + K + "', 'Profile Skill')");
            Sql("INSERT IGNORE INTO SETUP_QUALIFICATION (QLF_ID, QLF_TITLE) VALUES ('" + K + "', 'Profile Qualification')");
            Sql("INSERT IGNORE INTO SYS_SETUP_LANGUAGE (LAN_ID, LAN_TITLE) VALUES ('" + K + "', 'Profile Language')");
        }

        /// <summary>
        /// Runs a statement on the default database and returns the affected row count.
        /// </summary>
        static int Sql(string sql) { return DatabaseFactory.CreateDatabase().ExecuteNonQuery(CommandType.Text, sql); }

        /// <summary>
        /// Takes the first table of the DataSet that a read puts in the envelope master.
        /// </summary>
        static DataTable Table(IEnvelope env) { return ((DataSet)env.GetMaster()).Tables[0]; }

        /// <summary>
        /// Every lookup ID is K, a true status makes the job active, ages 20 to 40 pass the age
        /// rule, and Hierarchy "1" is the level the org chart test looks for.
        /// </summary>
        static JobDescriptionSchema NewJD(string code)
        {
            return new JobDescriptionSchema
            {
                JobDescriptionCode = code, JobDescriptionTitle = "Profile JD " + code, DepartmentID = K, LocationID = K,
                SectionID = K, FunctionalAreaID = K, JobTitleID = K, QualificationGradeID = K, DesignationID = K,
                JobDescriptionRemarks = "remarks", JobDescriptionStatus = true, JobDescriptionMinAge = 20,
                JobDescriptionMaxAge = 40, Hierarchy = "1"
            };
        }

        /// <summary>
        /// A sync log entry carrying the job code and an action letter; the tests pass "A" with an
        /// insert, "E" with an edit and "D" with a remove.
        /// </summary>
        static HRMSSynlogSchema SyncLog(string code, string action)
        {
            return new HRMSSynlogSchema { HSL_Itable_id = 0, HSL_sEmployee = "test", HSL_spkname1 = code, HSL_spkname2 = "", HSL_spkname3 = "", HSL_spkname4 = "", HSL_spkname5 = "", HSL_spkname6 = "", HSL_saction = action, HSL_HRMSsyncMessage = "", HSL_Verify = "Y", HSL_Approve = 1 };
        }

        /// <summary>A job description saved as the New JD screen saves it, without sync log.</summary>
        static string SavedJD()
        {
            var env = new Envelope();
            // The first 12 hex characters of a new GUID serve as the job code.
            var jd = NewJD(Guid.NewGuid().ToString("N").Substring(0, 12));
            env.SetMaster(jd);
            Assert.Equal(1, ProfileBLFactory.GetJobDescription().Insert(env));
            // Insert has written the new job description ID into jd; that ID keys every later call
            // and the final Drop.
            return jd.JobDescriptionID;
        }

        /// <summary>
        /// Child tables come first and JPFL_JD last; a table with no row for the ID simply deletes
        /// nothing.
        /// </summary>
        static void Drop(string jdid)
        {
            foreach (var t in new[] { "JPFL_JDSECTIONDETAIL", "JPFL_JDSKILLS", "JPFL_JDQUALIFICATION", "JPFL_JDEXPERIENCE", "JPFL_JDLANGUAGE", "SETUP_BudgetedPositions", "JPFL_JD" })
                Sql("DELETE FROM " + t + " WHERE JD_ID = '" + jdid + "'");
        }

        [Fact]
        public void JobDescription_SavedEditedSearchedAndRemovedWithSyncLog()
        {
            IBLJobDescription bl = ProfileBLFactory.GetJobDescription();
            string code = Guid.NewGuid().ToString("N").Substring(0, 12);
            var jd = NewJD(code);
            var env = new Envelope();
            env.SetMaster(jd);
            // The sync log travels as the envelope detail, and the job description is the master.
            env.SetDetail(SyncLog(code, "A"));
            Assert.Equal(1, bl.InsertWithSyncLog(env));

            var byCode = new Envelope();
            byCode.SetMaster(code);
            // Looking up by code must return the ID that InsertWithSyncLog wrote into jd.
            Assert.Equal(jd.JobDescriptionID, Table(bl.GetJDByCode(byCode)).Rows[0]["JD_ID"]);

            jd.JobDescriptionTitle = "Edited " + code;
            // The same envelope is reused: jd inside it already has the new title, and only the
            // sync log is replaced.
            env.SetDetail(SyncLog(code, "E"));
            Assert.Equal(1, bl.EditWithSyncLog(env));
            var search = new Envelope();
            // The search master is a raw WHERE clause on the alias JD.
            search.SetMaster(" WHERE JD.JD_ID = '" + jd.JobDescriptionID + "'");
            DataRow row = Table(bl.GetJDBySearch(search)).Rows[0];
            Assert.Equal("Edited " + code, row["JD_TITLE"]);
            // The department title comes from the K row seeded by the static constructor.
            Assert.Equal("Profile Dept", row["DPT_TITLE"]);
            Assert.Contains(Table(bl.GetAllActiveJD()).Select(), r => (string)r["JD_ID"] == jd.JobDescriptionID);

            var remove = new Envelope();
            remove.SetMaster(new JobDescriptionSchema { JobDescriptionID = jd.JobDescriptionID });
            // The detail of Remove is a list holding the skills schema and the sync log entry for
            // the delete.
            remove.SetDetail(new List<object> { new JDSkillsSchema { JobDescriptionID = jd.JobDescriptionID }, SyncLog(code, "D") });
            Assert.Equal(1, bl.Remove(remove));
            var byId = new Envelope();
            byId.SetMaster(jd.JobDescriptionID);
            // After Remove reports one row, the job description no longer reads back.
            Assert.Equal(0, Table(bl.GetByID(byId)).Rows.Count);
        }

        [Fact]
        public void JobDescription_CopiedWithItsRowsUnderANewId()
        {
            string code = Guid.NewGuid().ToString("N").Substring(0, 12);
            var jd = NewJD(code);
            // The preset ID must be replaced by the copy, and the skill row given under "original"
            // must end up under the new ID.
            jd.JobDescriptionID = "original";
            var env = new Envelope();
            env.SetMaster(jd);
            env.SetDetail(new List<object> { new JDSkillsSchema { JobDescriptionID = "original", JDSkillsID = 1, SkillsID = K, JDSkillsLevel = "Basic" }, SyncLog(code, "A") });
            Assert.Equal(1, ProfileBLFactory.GetJobDescription().InsertCopySyncLog(env));
            try
            {
                Assert.NotEqual("original", jd.JobDescriptionID);
                // One skill row under the new ID shows the copy carried the detail rows with it.
                Assert.Equal(1, Table(ProfileBLFactory.GetJDSkills().GetALLJDSkills(jd.JobDescriptionID)).Rows.Count);
            }
            finally { Drop(jd.JobDescriptionID); }
        }

        [Theory]
        [InlineData("", 20, 40, "Job Code cannot be empty")]
        [InlineData("X1", 41, 40, "Maximum Age must be greater than Minimum Age")]
        public void JobDescription_RulesRefuseBeforeWriting(string code, int min, int max, string message)
        {
            // The ages are set after NewJD so each case breaks one rule: an empty code, or a
            // minimum of 41 above a maximum of 40.
            var jd = NewJD(code);
            jd.JobDescriptionMinAge = min;
            jd.JobDescriptionMaxAge = max;
            var env = new Envelope();
            env.SetMaster(jd);
            Assert.Equal(message, Assert.Throws<Exception>(() => ProfileBLFactory.GetJobDescription().Insert(env)).Message);
        }

        [Fact]
        public void JobDescription_RemoveRollsBackWithoutSyncLog()
        {
            string jdid = SavedJD();
            try
            {
                var remove = new Envelope();
                remove.SetMaster(new JobDescriptionSchema { JobDescriptionID = jdid });
                // An empty detail list carries no sync log entry; Remove must then return 0 and
                // leave the row in place.
                remove.SetDetail(new List<object>());
                Assert.Equal(0, ProfileBLFactory.GetJobDescription().Remove(remove));
                var byId = new Envelope();
                byId.SetMaster(jdid);
                // The job description still reads back, so the delete did not hold.
                Assert.Equal(1, Table(ProfileBLFactory.GetJobDescription().GetByID(byId)).Rows.Count);
            }
            finally { Drop(jdid); }
        }

        [Fact]
        public void JobDescription_ReportsOfAJobWithoutEmployees()
        {
            string jdid = SavedJD();
            try
            {
                IBLJobDescription bl = ProfileBLFactory.GetJobDescription();
                var env = new Envelope();
                env.SetMaster(jdid);
                // The position report shows the job title taken from the K lookup.
                Assert.Equal("Profile Title", Table(bl.GetJobPositionReport(env)).Rows[0]["JBT_TITLE"]);
                DataRow row = Table(bl.GetJdHierarchy(env)).Rows[0];
                Assert.Equal(jdid, row["jd_id"]);
                // With no employee in the job, the hierarchy still lists it, with a null employee
                // code.
                Assert.Equal(DBNull.Value, row["Employee_Code"]);
            }
            finally { Drop(jdid); }
        }

        [Fact]
        public void JDSection_DetailAddedUnderSectionEditedAndRemoved()
        {
            string jdid = SavedJD();
            try
            {
                IBLJDSection bl = ProfileBLFactory.GetJDSection();
                // A section with sort order 1 must already exist in the database; its ID and title
                // anchor the detail below.
                DataRow section = Table(bl.GetJDSectionIDBySorOrder(1)).Rows[0];
                var detail = new JDSectionDetailSchema { JobDescriptionID = jdid, JDSectionDetailID = 1, JDSectionDetailDescription1 = "d1", JDSectionDetailDescription2 = "d2", JDSectionID = Convert.ToInt32(section["JDSECTION_ID"]) };
                var env = new Envelope();
                env.SetMaster(detail);
                Assert.Equal(1, bl.InsertJDSectionDetail(env));

                var max = new Envelope();
                max.SetMaster(new JDSectionDetailSchema { JobDescriptionID = jdid });
                // With detail 1 saved, the maximum query returns 2, the next detail ID for this
                // job.
                Assert.Equal(2, Convert.ToInt32(Table(bl.GetMaxSectionDetailID(max)).Rows[0]["JDSECTIONDETAIL_ID"]));

                detail.JDSectionDetailDescription1 = "edited";
                Assert.Equal(1, bl.EditJDSectionDetail(env));
                // Read by sort order 1 for this job, the row carries the edited text and the title
                // of its section.
                DataRow row = Table(bl.GetJDSectionBySorOrder(1, true, jdid)).Rows[0];
                Assert.Equal("edited", row["JDSECTIONDETAIL_DESCRIPTION1"]);
                Assert.Equal(section["JDSECTION_TITLE"], row["JDSECTION_TITLE"]);

                Assert.Equal(1, bl.RemoveJDSectionDetail(env));
                // Removing the only detail leaves the job with none.
                Assert.Equal(0, Table(bl.GetAllJDSectionDetail(jdid)).Rows.Count);
            }
            finally { Drop(jdid); }
        }

        [Fact]
        public void JDSkills_AddedListedEditedRemoved()
        {
            string jdid = SavedJD();
            try
            {
                IBLJDSkills bl = ProfileBLFactory.GetJDSkills();
                var skill = new JDSkillsSchema { JobDescriptionID = jdid, JDSkillsID = 1, SkillsID = K, JDSkillsLevel = "Basic" };
                var env = new Envelope();
                env.SetMaster(skill);
                Assert.Equal(1, bl.Insert(env));
                skill.JDSkillsLevel = "Expert";
                Assert.Equal(1, bl.Edit(env));
                DataRow row = Table(bl.GetALLJDSkills(jdid)).Rows[0];
                Assert.Equal("Expert", row["JDSKILLS_LEVEL"]);
                Assert.Equal("Profile Skill", row["SKL_TITLE"]);
                // The first column of GetMaxJDSkillID is the next skill number, 2 after skill 1.
                Assert.Equal(2, Convert.ToInt32(Table(bl.GetMaxJDSkillID(jdid)).Rows[0][0]));
                Assert.Equal(1, bl.Remove(env));
            }
            finally { Drop(jdid); }
        }

        [Fact]
        public void JDQualification_AddedListedEditedRemoved()
        {
            string jdid = SavedJD();
            try
            {
                IBLJDQualification bl = ProfileBLFactory.GetJDQualification();
                // The result is a float field; the major is the value edited below.
                var q = new JDQualificationSchema { JobDescriptionID = jdid, JDQualificationID = 1, QualificationID = K, JDQualificationMajor = "Math", JDQualificationMinor = "", JDQualificationRemarks = "", JDQualificationPassOutYear = 2000, JDQualificationResult = 3.5f };
                var env = new Envelope();
                env.SetMaster(q);
                Assert.Equal(1, bl.Insert(env));
                q.JDQualificationMajor = "Physics";
                Assert.Equal(1, bl.Edit(env));
                DataRow row = Table(bl.GetALLJDQualification(jdid)).Rows[0];
                Assert.Equal("Physics", row["JDQUALIFICTAION_MAJOR"]);
                Assert.Equal("Profile Qualification", row["QLF_TITLE"]);
                Assert.Equal(1, bl.Remove(env));
                Assert.Equal(0, Table(bl.GetALLJDQualification(jdid)).Rows.Count);
            }
            finally { Drop(jdid); }
        }

        [Fact]
        public void JDExperience_AddedListedEditedRemoved()
        {
            string jdid = SavedJD();
            try
            {
                IBLJDExperience bl = ProfileBLFactory.GetJDExperience();
                // The minimum of 1.5 has a fraction, so the read below shows the column keeps it.
                var x = new JDExperienceSchema { JobDescriptionID = jdid, JDExperienceID = 1, FunctionalAreaID = K, JobTitleID = K, JDExperienceMinExp = 1.5m, JDExperienceMaxExp = 3, JDExperienceType = "Total", JDExperienceRemarks = "" };
                var env = new Envelope();
                env.SetMaster(x);
                Assert.Equal(1, bl.Insert(env));
                x.JDExperienceMaxExp = 5;
                Assert.Equal(1, bl.Edit(env));
                DataRow row = Table(bl.GetALLJDExperience(jdid)).Rows[0];
                Assert.Equal(1.5m, Convert.ToDecimal(row["JDEXPERIENCE_MINEXP"]));
                Assert.Equal(5m, Convert.ToDecimal(row["JDEXPERIENCE_MAXEXP"]));
                Assert.Equal(1, bl.Remove(env));
            }
            finally { Drop(jdid); }
        }

        [Theory]
        [InlineData(0, 3, "Minimum Experience cannot be empty")]
        [InlineData(4, 3, "Min Exp should be less than or equal to Max.Exp")]
        public void JDExperience_RulesRefuse(int min, int max, string message)
        {
            var env = new Envelope();
            // A minimum of 0 counts as empty, and a minimum of 4 above a maximum of 3 is refused.
            env.SetMaster(new JDExperienceSchema { JobDescriptionID = "x", FunctionalAreaID = K, JobTitleID = K, JDExperienceMinExp = min, JDExperienceMaxExp = max, JDExperienceType = "Total" });
            Assert.Equal(message, Assert.Throws<Exception>(() => ProfileBLFactory.GetJDExperience().Insert(env)).Message);
        }

        [Fact]
        public void JDLanguage_AddedListedEditedRemoved()
        {
            string jdid = SavedJD();
            try
            {
                var bl = (IBLJDLanguage)ProfileBLFactory.GetJDLanguage();
                var lang = new JDLanguageSchema { JobDescriptionID = jdid, JDLanguageID = 1, LanguageID = K, JDComprehensionLevel = "Good", JDWrittenLevel = "Good", JDSpokenLevel = "Fair" };
                var env = new Envelope();
                env.SetMaster(lang);
                Assert.Equal(1, bl.Insert(env));
                lang.JDSpokenLevel = "Good";
                Assert.Equal(1, bl.Edit(env));
                DataRow row = Table(bl.GetALLJDLanguage(jdid)).Rows[0];
                Assert.Equal("Good", row["JDLANG_SPOKLEVEL"]);
                Assert.Equal("Profile Language", row["LAN_TITLE"]);
                // As with skills, the maximum query returns the next language number, 2 after
                // language 1.
                Assert.Equal(2, Convert.ToInt32(Table(bl.GetMaxJDLanguageID(jdid)).Rows[0][0]));
                Assert.Equal(1, bl.Remove(env));
            }
            finally { Drop(jdid); }
        }

        [Fact]
        public void BudgetedPositions_SavedAndReadBackForTheJob()
        {
            string jdid = SavedJD();
            try
            {
                var bl = (IBLBudgetedPositions)ProfileBLFactory.GetBudgetedPositions();
                var env = new Envelope();
                env.SetMaster(new BudgetedPositionsSchema { JD_ID = jdid, DPT_ID = K, LOC_ID = K, JD_POSITIONS = 7, PERIOD = "2026", CREATED_BY = "test", CREATED_WHEN = DateTime.Now, MODIFIED_BY = "test", MODIFIED_WHEN = DateTime.Now });
                Assert.Equal(1, bl.Insert(env));
                // Positions are read back by job, department and location; the job is this one,
                // and department and location are both K.
                Assert.Equal(7, Convert.ToInt32(Table(bl.GetJDPositionsByCriteria(jdid, K, K)).Rows[0]["JD_POSITIONS"]));
                var search = new Envelope();
                search.SetMaster(" WHERE JD.JD_ID = '" + jdid + "'");
                // The search master is a raw WHERE clause on the alias JD, and the positions come
                // back with the job.
                Assert.Equal(7, Convert.ToInt32(Table(bl.GetJDBySearch(search)).Rows[0]["JD_POSITIONS"]));
                // No employee holds this job, so its list of active employees is empty.
                Assert.Equal(0, Table(bl.GetAllActiveEmployeesByJDID(jdid, K, K)).Rows.Count);
            }
            finally { Drop(jdid); }
        }

        [Fact]
        public void BudgetedPositionsDesignation_PositionsSavedAndListed()
        {
            // The key is K, a dash and 8 hex characters, so the finally block deletes only the
            // rows of this designation.
            string id = K + "-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // The designation is seeded with 0 positions, and Insert is then given 4.
            Sql("INSERT INTO Setup_BudgetedPositionsDesignation (S_NO, BPD_ID, BPD_TITLE, BPD_STATUS, BPD_POSITIONS) VALUES (1, '" + id + "', 'Designation', 1, 0)");
            try
            {
                var bl = (IBLBudgetedPositionsDesignation)ProfileBLFactory.GetBudgetedPositionsDesignation();
                var env = new Envelope();
                env.SetMaster(new BudgetedPositionsDesignationSchema { BPD_ID = id, BPD_POSITIONS = 4 });
                Assert.Equal(1, bl.Insert(env));
                var search = new Envelope();
                // An empty search string asks for the whole listing, in which this designation
                // must show 4 positions.
                search.SetMaster("");
                Assert.Contains(Table(bl.GetJDBySearch(search)).Select(), r => (string)r["BPD_ID"] == id && Convert.ToInt32(r["BPD_POSITIONS"]) == 4);
            }
            finally { Sql("DELETE FROM Setup_BudgetedPositionsDesignation WHERE BPD_ID = '" + id + "'"); }
        }

        [Fact]
        public void OrgChart_HierarchyLevelsOfTheJobs()
        {
            string jdid = SavedJD();
            try
            {
                var bl = (IBLOrgChart)ProfileBLFactory.GetOrgChart();
                // The job saved by SavedJD has Hierarchy "1", so level "1" must be among the
                // levels listed.
                Assert.Contains(Table(bl.GetHierachyLevelRecords(new Envelope())).Select(), r => (string)r["JD_HIER_LEVEL"] == "1");
            }
            finally { Drop(jdid); }
        }
    }
}
