using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using Xunit;

namespace TORSADEX.HR.HRIS.SETUP.Tests
{
    // The code/title lists the setup screens keep, each through the business object SetupBLFactory hands
    // out: saved, listed, edited and removed, against MariaDB.
    public class SetupListTests
    {
        /// <summary>
        /// One Random serves every case, so the random values in a run come from one sequence and
        /// differ from row to row.
        /// </summary>
        static readonly Random Rnd = new Random();
        /// <summary>
        /// Reads a result envelope whose master is a DataSet and returns its first table; a master
        /// of any other type makes the cast throw.
        /// </summary>
        static DataTable Table(IEnvelope env) { return ((DataSet)env.GetMaster()).Tables[0]; }
        static IEnvelope Env(object master) { IEnvelope e = new Envelope(); e.SetMaster(master); return e; }

        /// <summary>
        /// Each string names the factory method and the schema type, and " Id" is appended before
        /// splitting, so "GetCity CitySchema" becomes GetCity, CitySchema, Id; "GetCourse
        /// CourseSchema Schema" gets four words, and Take(3) keeps Schema as its removal mode.
        /// </summary>
        public static IEnumerable<object[]> Lists()
        {
            foreach (string s in new[] {
                "GetFunctionalArea FunctionalAreaSchema", "GetJobTitle JobTitleSchema", "GetSkillType SkillTypeSchema",
                "GetQualificationGrade QualificationGradeSchema", "GetQualificationLevel QualificationLevelSchema",
                "GetAssesmentFormType AssesmentFormTypeSchema", "GetContractType ContractTypeSchema", "GetBusinessNature BusinessNatureSchema",
                "GetEmployeeType EmployeeTypeSchema", "GetRejectionReason RejectionReasonSchema", "GetCourseType CourseTypeSchema",
                "GetCompetency CompetencySchema", "GetDepartment DepartmentSchema", "GetSection SectionSchema", "GetLocation LocationSchema",
                "GetProject ProjectSchema", "GetCourseLevel CourseLevelSchema", "GetCourseCategory CourseCategorySchema", "GetCity CitySchema",
                "GetSkills SkillsSchema", "GetSalaryGroup SalaryGroupSchema", "GetLeaveGroup LeaveGroupSchema", "GetShift ShiftSchema",
                "GetDesignation DesignationSchema", "GetAccessGroup AccessGroupSchema", "GetGrade GradeSchema", "GetAssessor AssessorSchema",
                "GetCompany CompanySchema", "GetCountry CountrySchema", "GetEmployeeGrade EmployeeGradeSchema",
                "GetTrainingCostHead TrainingCostHeadSchema", "GetEvaluationSection EvaluationSectionSchema", "GetLanguage LanguageSchema",
                "GetFrequency FrequencySchema", "GetReligion ReligionSchema", "GetMaritalStatus MaritalStatusSchema", "GetGender GenderrSchema",
                "GetTeam TeamSchema", "GetCustomCardType CustomCardTypeSchema", "GetEthnicity EthnicitySchema", "GetSLanguage SLanguageSchema",
                "GetDocuments DocumentSchema", "GetTrainingResource TrainingResourceSchema",  "GetInstitute InstituteSchema", "GetQualification QualificationSchema",
                "GetBloodGroup BloodGroupSchema", "GetWorkingFrom WorkingFromSchema", "GetCourse CourseSchema Schema" })
                yield return (s + " Id").Split(' ').Take(3).ToArray();
        }

        static bool Listed(IBLOperations bl, object title)
        {
            // Every row, whatever its status, is searched for a cell equal to the title; Contains
            // compares the string by value, and the Guid in the title keeps the match to this
            // run's record.
            return Table(bl.GetAll(RecordStatus.All)).Rows.Cast<DataRow>().Any(r => r.ItemArray.Contains(title));
        }

        static PropertyInfo Prop(Type t, params string[] endings)
        {
            // Returns the first string property, in GetProperties order, whose name ends with any
            // ending ignoring case, or null when none does.
            return t.GetProperties().FirstOrDefault(p => p.PropertyType == typeof(string) && endings.Any(e => p.Name.EndsWith(e, StringComparison.OrdinalIgnoreCase)));
        }

        [Theory]
        [MemberData(nameof(Lists))]
        public void List_SavedListedEditedRemoved(string factoryMethod, string schemaName, string removedBy)
        {
            // The factory methods are static and take no arguments; the name must match one
            // exactly or GetMethod returns null.
            IBLOperations bl = (IBLOperations)typeof(SetupBLFactory).GetMethod(factoryMethod).Invoke(null, null);
            // Only assemblies referenced by the factory's own assembly are searched, and First
            // throws when no type has the schema name.
            Type type = typeof(SetupBLFactory).Assembly.GetReferencedAssemblies().Select(Assembly.Load)
                .Select(a => a.GetTypes().FirstOrDefault(t => t.Name == schemaName)).First(t => t != null);
            object schema = Activator.CreateInstance(type);
            // Every writable string gets a filler value, so no text column is left null; id, code
            // and title are overwritten just below.
            foreach (PropertyInfo p in type.GetProperties().Where(p => p.PropertyType == typeof(string) && p.CanWrite))
                p.SetValue(schema, "X" + Rnd.Next(100000));
            // Integer properties ending in Status are set to 1 so the record is saved as an active
            // one.
            foreach (PropertyInfo p in type.GetProperties().Where(p => p.PropertyType == typeof(int) && p.Name.EndsWith("Status")))
                p.SetValue(schema, 1);
            // Title falls back to a property ending in Name; if no property fits, the SetValue
            // below throws and the case fails.
            PropertyInfo id = Prop(type, "ID", "_ID"), code = Prop(type, "Code", "_CODE"), title = Prop(type, "Title", "_TITLE", "Name");
            // A fresh Guid key ties insert, edit and remove to this record alone.
            id.SetValue(schema, Guid.NewGuid().ToString());
            code.SetValue(schema, "C" + Rnd.Next(1000000));
            title.SetValue(schema, "Title " + Guid.NewGuid());

            Assert.Equal(1, bl.Insert(Env(schema)));
            // The key is kept before the title changes, since the Id removal sends only this key.
            string key = (string)id.GetValue(schema);
            Assert.True(Listed(bl, title.GetValue(schema)));

            // The same object with the same key is sent, so Edit must change the stored row rather
            // than add one.
            title.SetValue(schema, "Edited " + Guid.NewGuid());
            Assert.Equal(1, bl.Edit(Env(schema)));
            Assert.True(Listed(bl, title.GetValue(schema)));

            // The synced lists take the sync log row of the removal as the envelope's detail, as their screens send it;
            // a course goes by its schema, which also names its details.
            IEnvelope remove = Env(removedBy == "Schema" ? schema : key);
            // The sync row carries the record's code in HSL_spkname1.
            if (removedBy == "Id") remove.SetDetail(new HRMSSynlogSchema { HSL_spkname1 = (string)code.GetValue(schema) });
            Assert.Equal(1, bl.Remove(remove));
            // After the removal even the RecordStatus.All listing must no longer show the edited
            // title.
            Assert.False(Listed(bl, title.GetValue(schema)));
        }

        // The masters that check their code refuse a blank one as empty before anything is stored.
        [Theory]
        [InlineData("GetCity"), InlineData("GetDepartment"), InlineData("GetLocation"), InlineData("GetReligion"), InlineData("GetShift")]
        [InlineData("GetWorkingFrom"), InlineData("GetDesignation"), InlineData("GetEmployeeGrade"), InlineData("GetEmployeeType")]
        [InlineData("GetEthnicity"), InlineData("GetDocuments"), InlineData("GetProject"), InlineData("GetSalaryGroup"), InlineData("GetSLanguage")]
        public void List_BlankCodeRefused(string factoryMethod)
        {
            IBLOperations bl = (IBLOperations)typeof(SetupBLFactory).GetMethod(factoryMethod).Invoke(null, null);
            // The schema type is taken from the same table as the round-trip test, so both tests
            // name the same types; a factory method missing there makes First throw.
            string schemaName = (string)Lists().First(l => (string)l[0] == factoryMethod)[1];
            Type type = typeof(SetupBLFactory).Assembly.GetReferencedAssemblies().Select(Assembly.Load)
                .Select(a => a.GetTypes().FirstOrDefault(t => t.Name == schemaName)).First(t => t != null);
            object schema = Activator.CreateInstance(type);
            // Every other string is filled, so only the code can cause the refusal.
            foreach (PropertyInfo p in type.GetProperties().Where(p => p.PropertyType == typeof(string) && p.CanWrite))
                p.SetValue(schema, "X" + Rnd.Next(100000));
            // The code is a single space, so whitespace must count as empty, not only a
            // zero-length string.
            Prop(type, "Code", "_CODE").SetValue(schema, " ");
            // Assert.Throws<Exception> passes only when the thrown type is exactly Exception, not
            // a subclass, and its message must match word for word.
            Assert.Equal("Code cannot be empty", Assert.Throws<Exception>(() => bl.Insert(Env(schema))).Message);
        }
    }
}
