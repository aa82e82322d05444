/*
 * Integration tests that drive the correspondence business layer against a live database: report
 * groups, letter templates and their bookmarks, entity lookups, selection criteria, generated
 * letters, clearance forms, target achievement and exit interviews. Small helpers write fixture
 * rows with raw SQL, wrap schema objects or ids in envelopes, and read the first table of each
 * returned DataSet. Each test creates its own rows with random keys, runs them through insert,
 * query, edit and remove, and then deletes what it made. Groups must exist before templates, and
 * templates before criteria or documents, so cleanup runs in reverse. Letter generation needs
 * SignIn first, which installs a request with a session and a current user, and the tests set
 * HttpContext.Current back to null afterwards.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Configuration;
using System.Web.Configuration;
using System.Web;
using System.Web.SessionState;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.CORESPONDENCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.CORESPONDENCE.CORE;
using Xunit;

namespace TORSADEX.HR.HRIS.CORESPONDENCE.Tests
{
    // The business calls the correspondence screens make through CorespondenceBLFactory (categories,
    // templates, bookmarks, selection criteria, letter generation, mail box, clearance, exit
    // interviews), against MariaDB. The entity catalogue (Employee, Employee Placement, Reference #)
    // comes from db/20_corespondence.sql.
    public class CorespondenceTests
    {
        /// <summary>
        /// Runs raw SQL on the default configured database and returns the affected row count; used
        /// for fixture rows and cleanup that the business layer has no call for.
        /// </summary>
        static int Exec(string sql) { return DatabaseFactory.CreateDatabase().ExecuteNonQuery(CommandType.Text, sql); }
        /// <summary>
        /// Assumes the master is a DataSet and takes its first table; calls whose master is a
        /// DataTable are cast directly instead, as at 295 and 303.
        /// </summary>
        static DataTable Table(IEnvelope env) { return ((DataSet)env.GetMaster()).Tables[0]; }
        /// <summary>
        /// Puts a schema object or a plain id into the envelope's master; EnvId below sets the ID
        /// property instead, and each business call reads one or the other as the tests show.
        /// </summary>
        static IEnvelope Env(object master) { IEnvelope e = new Envelope(); e.SetMaster(master); return e; }
        static IEnvelope EnvId(string id) { IEnvelope e = new Envelope(); e.ID = id; return e; }
        /// <summary>
        /// Compares the whole EMP_FULLNAME text exactly, so expected strings must match the
        /// separators and spaces character for character.
        /// </summary>
        static bool Lists(IEnvelope env, string fullName) { return Table(env).Select().Any(r => r["EMP_FULLNAME"].ToString() == fullName); }
        /// <summary>
        /// Ten hex characters of a new GUID, used for keys and code suffixes so repeated runs don't
        /// clash with leftover rows.
        /// </summary>
        static string Id() { return Guid.NewGuid().ToString("N").Substring(0, 10); }

        static string NewEmployee(string first)
        {
            string id = Id();
            // Derived values the tests rely on: for id "ab12" the code is "Cab12", the full name
            // is "<first> Khan" and the user id is "uab12".
            Exec("INSERT INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, EMP_EMAIL, USER_ID) VALUES ('" + id + "', 'C" + id + "', '" + first + "', 'Khan', '" + id + "@x.org', 'u" + id + "')");
            // The placement row, in period 202612, is what the "Employee Placement" bookmarks and
            // criteria join to; that period comes back in later asserts.
            Exec("INSERT INTO SETUP_EMPLOYEEPLACEMENT (EMP_ID, PL_EMPLOYEE, PL_PERIOD) VALUES ('" + id + "', 'C" + id + "', '202612')");
            return id;
        }

        // The web host gives the pages a request with a session (Utilities.CurrentUserID) and the
        // access groups set at login; here one stands in. The configuration stays on the test's own
        // file, where System.Web would look for the site's web.config once a request is current.
        static void SignIn(string empId)
        {
            // A request for the local root with no file or query, enough for HttpContext to be
            // built outside a web host.
            var context = new HttpContext(new HttpRequest("", "http://localhost/", ""), new HttpResponse(new StringWriter()));
            // Adds an in-process session with a 20-minute timeout so the current user id has a
            // session to live in.
            SessionStateUtility.AddHttpSessionStateToContext(context, new HttpSessionStateContainer("s", new SessionStateItemCollection(),
                new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
            // The value is discarded; the read only happens for its side effect, and it must come
            // before the configuration swap below.
            var unused = WebConfigurationManager.AppSettings;
            // Calls the non-public static ChangeConfigurationSystem with a
            // ClientConfigurationSystem built through its non-public constructor, so settings keep
            // coming from the test's own config file; both internal members must exist or this
            // call fails.
            typeof(ConfigurationManager).GetMethod("ChangeConfigurationSystem", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new[] {
                Activator.CreateInstance(typeof(ConfigurationManager).Assembly.GetType("System.Configuration.ClientConfigurationSystem"), true) });
            // Made current only after the swap, so no configuration read sees the request before
            // the configuration system is replaced.
            HttpContext.Current = context;
            // The employee row and the session global must name the same access group; the global
            // carries its own quotes, unlike the number on the row.
            Exec("UPDATE SETUP_EMPLOYEE SET ACG_ID = 7 WHERE EMP_ID = '" + empId + "'");
            GlobalVariableClass.SessionAccesGroupsId = "'7'";
            // "u" plus the id is the USER_ID that NewEmployee wrote, so generated letters record
            // this employee as sender (asserted at 290).
            Utilities.CurrentUserID = "u" + empId;
        }

        static ReportGroupSchema NewGroup(IBLReportGroup groups)
        {
            string id = Id();
            // The id is GetMaxID() + 1 as a string, so the next number after the highest stored;
            // code and title get random suffixes because duplicates are refused (see the theory
            // below).
            var g = new ReportGroupSchema { ReportGroupID = (groups.GetMaxID() + 1).ToString(), ReportGroupCode = "G" + id, ReportGroupTitle = "Group " + id };
            Assert.Equal(1, groups.Insert(Env(g)));
            return g;
        }

        static ReportTemplateSchema NewTemplate(IBLReportTemplate templates, string groupId, string document)
        {
            // A prefix of "OF<random>-" with a length of 4 and padding on gives numbers such as
            // "OF…-0001" (asserted at 284); module 1 reads back as nature "HR" and entity 1 is
            // Employee.
            var t = new ReportTemplateSchema { ID = templates.GetMaxID() + 1, Code = "T" + Id(), Title = "Offer", ReportGroupID = int.Parse(groupId),
                EntityID = 1, Active = 1, ModuleID = 1, Document = document, DocumentGeneration = "Individual", DocPrefix = "OF" + Id() + "-",
                DocumentNumberLength = 4, AllowPadding = 1, EnteredWhen = DateTime.Now, EnteredBy = "admin" };
            Assert.Equal(1, templates.Insert(Env(t)));
            return t;
        }

        [Fact]
        public void ReportGroup_SavedEditedListedRemoved()
        {
            IBLReportGroup groups = (IBLReportGroup)CorespondenceBLFactory.GetReportGroup();
            ReportGroupSchema g = NewGroup(groups);
            g.ReportGroupTitle = g.ReportGroupTitle + " B"; g.ReportGroupDescription = "Letters";
            Assert.Equal(1, groups.Edit(Env(g)));
            // GetByID takes the group id itself as the envelope master and returns the stored
            // description column.
            Assert.Equal("Letters", Table(groups.GetByID(Env(g.ReportGroupID))).Rows[0]["RptGrp_Description"]);
            Assert.Single(Table(groups.GetAll(RecordStatus.Active)).Select("RptGrp_Id = " + g.ReportGroupID));
            Assert.Equal(1, groups.Remove(Env(g.ReportGroupID)));
            // After removal, GetByID returns an empty table rather than throwing.
            Assert.Empty(Table(groups.GetByID(Env(g.ReportGroupID))).Rows);
        }

        /// <summary>
        /// The "dupcode" and "duptitle" markers borrow the other group's values, and "C" and "T"
        /// become unique random values; in the third row insert reports the blank code first while
        /// edit reports the null title first.
        /// </summary>
        [Theory]
        [InlineData("", "T", "Code cannot be empty", "Code cannot be empty")]
        [InlineData("C", " ", "Title cannot be empty", "Title cannot be empty")]
        [InlineData(" ", null, "Code cannot be empty", "Title cannot be empty")]
        [InlineData("dupcode", "T", "Code cannot be duplicated", "Code cannot be duplicated")]
        [InlineData("C", "duptitle", "Title cannot be duplicated", "Title cannot be duplicated")]
        public void ReportGroup_BlankOrDuplicateCodeAndTitle_AreRefused(string code, string title, string onInsert, string onEdit)
        {
            IBLReportGroup groups = (IBLReportGroup)CorespondenceBLFactory.GetReportGroup();
            ReportGroupSchema other = NewGroup(groups), mine = NewGroup(groups);
            // A fresh id for the insert attempt, so only the code and title checks can refuse it.
            var g = new ReportGroupSchema { ReportGroupID = (groups.GetMaxID() + 1).ToString(),
                ReportGroupCode = code == "dupcode" ? other.ReportGroupCode : code == "C" ? "C" + Id() : code,
                ReportGroupTitle = title == "duptitle" ? other.ReportGroupTitle : title == "T" ? "T" + Id() : title };
            Assert.Equal(onInsert, Assert.Throws<Exception>(() => groups.Insert(Env(g))).Message);
            // For the edit, the id of a second existing group is used, so the duplicate check
            // compares against "other" and not against the row itself.
            g.ReportGroupID = mine.ReportGroupID;
            Assert.Equal(onEdit, Assert.Throws<Exception>(() => groups.Edit(Env(g))).Message);
            // Cleanup is not in a finally block, so a failed assert leaves both groups behind.
            groups.Remove(Env(other.ReportGroupID)); groups.Remove(Env(mine.ReportGroupID));
        }

        [Fact]
        public void ReportTemplate_SavedFoundByGroupAndModuleEditedRemoved()
        {
            IBLReportGroup groups = (IBLReportGroup)CorespondenceBLFactory.GetReportGroup();
            // Unlike the group factory, this one already returns the interface, so no cast is
            // needed.
            IBLReportTemplate templates = CorespondenceBLFactory.GetReportTemplate();
            ReportGroupSchema g = NewGroup(groups);
            ReportTemplateSchema t = NewTemplate(templates, g.ReportGroupID, "<p>Dear «Employee.First Name»</p>");
            string id = t.ID.ToString();

            // GetCompleteInfoByID joins the module, and ModuleID 1 reads back as nature "HR".
            Assert.Equal("HR", Table(templates.GetCompleteInfoByID(Env(id))).Rows[0]["MODULE_NATURE"]);
            Assert.Single(Table(templates.GetTemplateByGroupID(int.Parse(g.ReportGroupID))).Rows);
            // GetCustomDetails filters by the group id carried in the schema; the other fields are
            // left at their defaults.
            Assert.Single(Table(templates.GetCustomDetails(Env(new ReportTemplateSchema { ReportGroupID = int.Parse(g.ReportGroupID) }))).Rows);
            // Passing "hr" in lower case still finds the template of the "HR" module.
            Assert.Single(Table(templates.GetTempByModule(Env("hr"))).Select("Tmplt_Id = " + id));
            Assert.Single(Table(templates.GetModule()).Select("MODULE_ID = 1"));
            string com = "Com" + Id();
            // Each insert computes its id as MAX + 1 inside the same statement; the shared random
            // title lets the assert tell the two module rows apart.
            foreach (int module in new[] { 1, 2 })
                Exec("INSERT INTO SYS_SETUP_MODULECOM SELECT COALESCE(MAX(MODCOM_ID), 0) + 1, " + module + ", '" + com + "' FROM SYS_SETUP_MODULECOM");
            // Only the module 1 row may come back, so the joined MODULE_ID list is just "1".
            Assert.Equal("1", string.Join(",", Table(templates.GetModuleComponentByModuleID(Env("1"))).Select("MODCOM_TITLE = '" + com + "'").Select(r => r["MODULE_ID"])));
            Exec("DELETE FROM SYS_SETUP_MODULECOM WHERE MODCOM_TITLE = '" + com + "'");
            Assert.Equal(1, templates.GetEntityId(1, t.ID));
            // A template id that doesn't exist gives -1 rather than an exception.
            Assert.Equal(-1, templates.GetEntityId(1, t.ID + 1000));

            t.Title = "Offer letter";
            Assert.Equal(1, templates.Edit(Env(t)));
            t.Document = "<p>Changed</p>";
            // The document body is saved through EditDocument as a separate call after Edit.
            Assert.Equal(1, templates.EditDocument(Env(t)));
            DataRow row = Table(templates.GetByID(Env(id))).Rows[0];
            Assert.Equal("Offer letter", row["Tmplt_Title"]);
            Assert.Equal("<p>Changed</p>", row["Tmplt_Document"]);

            Assert.Equal(1, templates.Remove(Env(id)));
            Assert.Empty(Table(templates.GetByID(Env(id))).Rows);
            groups.Remove(Env(g.ReportGroupID));
        }

        // Apostrophes in a template's document, title and remarks are stored as typed on save, edit and document edit.
        [Fact]
        public void ReportTemplate_Apostrophes_StoredAsTyped()
        {
            IBLReportGroup groups = (IBLReportGroup)CorespondenceBLFactory.GetReportGroup();
            IBLReportTemplate templates = CorespondenceBLFactory.GetReportTemplate();
            ReportGroupSchema g = NewGroup(groups);
            ReportTemplateSchema t = NewTemplate(templates, g.ReportGroupID, "<p>Don't</p>");
            // The apostrophe survives the insert path as well as the two edit paths below.
            Assert.Equal("<p>Don't</p>", Table(templates.GetByID(Env(t.ID.ToString()))).Rows[0]["Tmplt_Document"]);
            t.Title = "Director's letter"; t.Remarks = "Candidate's copy";
            Assert.Equal(1, templates.Edit(Env(t)));
            t.Document = "<p>It's</p>";
            Assert.Equal(1, templates.EditDocument(Env(t)));
            DataRow row = Table(templates.GetCompleteInfoByID(Env(t.ID.ToString()))).Rows[0];
            // The three columns are joined with "|" so a single assert covers title, remarks and
            // document.
            Assert.Equal("Director's letter|Candidate's copy|<p>It's</p>", row["Tmplt_Title"] + "|" + row["Tmplt_Remarks"] + "|" + row["Tmplt_Document"]);
            templates.Remove(Env(t.ID.ToString())); groups.Remove(Env(g.ReportGroupID));
        }

        [Fact]
        public void ReportTemplate_ZeroId_IsRefused()
        {
            IBLReportTemplate templates = CorespondenceBLFactory.GetReportTemplate();
            var t = new ReportTemplateSchema { ID = 0, Code = "X", Title = "X" };
            // An ID of 0 is refused by both Insert and Edit even though code and title are filled.
            Assert.Throws<Exception>(() => templates.Insert(Env(t)));
            Assert.Throws<Exception>(() => templates.Edit(Env(t)));
        }

        [Fact]
        public void BookMarks_FoundInTemplateTextAndReplaced()
        {
            IBLReportTemplate templates = CorespondenceBLFactory.GetReportTemplate();
            // Only two marks are collected: "«.x»" has an empty entity and "«open" is never
            // closed, so neither counts.
            var marks = (IBLBookMarkCollection)templates.FindAllBookMarks("<b>«Employee.First Name»</b>, ref «Reference #» «.x» «open").GetMaster();
            Assert.Equal(2, marks.Items.Count);
            var first = (IBLBookMark)marks.Items[0]; var second = (IBLBookMark)marks.Items[1];
            // "«Entity.Attribute»" splits at the dot; "«Reference #»" has no dot, so it is
            // external and the whole name becomes its entity.
            Assert.Equal(new[] { "Employee", "First Name" }, new[] { first.Entity, first.Attribute });
            Assert.True(second.IsExternal);
            Assert.Equal("Reference #", second.Entity);
            // Entities are listed single-quoted and comma-separated, in the order they were found.
            Assert.Equal("'Employee','Reference #'", marks.GetEntityList());

            // A value holding its own bookmark is put in once.
            first.Value = "«Employee.First Name» Ali"; second.Value = "R-1";
            // Both occurrences are replaced, and the bookmark text inside Ali's value is left as
            // written rather than replaced again.
            Assert.Equal("Dear «Employee.First Name» Ali (R-1) «Employee.First Name» Ali",
                templates.ReplaceAllBookMarks("Dear «Employee.First Name» («Reference #») «Employee.First Name»", marks));
        }

        [Fact]
        public void BookMarkLists_KeepANameThatIsPartOfAnEarlierOne()
        {
            IBLBookMarkCollection marks = CorespondenceBLFactory.GetBookMarkCollection();
            // "Employee" is part of the earlier "Employee Placement", "Name" is part of "First
            // Name", and the third mark duplicates the second.
            foreach (string[] e in new[] { new[] { "Employee Placement", "SETUP_EMPLOYEEPLACEMENT", "First Name" }, new[] { "Employee", "SETUP_EMPLOYEE", "Name" }, new[] { "Employee", "SETUP_EMPLOYEE", "Name" } })
            {
                IBLBookMark m = CorespondenceBLFactory.GetBookMark();
                m.Entity = e[0]; m.Table = e[1]; m.Attribute = e[2];
                marks.Add(m);
            }
            // The shorter names contained in earlier ones are kept while the exact duplicate is
            // dropped; the table list is comma-separated without quotes.
            Assert.Equal("'Employee Placement','Employee'", marks.GetEntityList());
            Assert.Equal("'First Name','Name'", marks.GetAttribList());
            Assert.Equal("SETUP_EMPLOYEEPLACEMENT,SETUP_EMPLOYEE", marks.GetTableList());
        }

        [Fact]
        public void Entities_CatalogueLookups()
        {
            IBLEntities entities = (IBLEntities)CorespondenceBLFactory.GetEntities();
            // The DataSet for entities 3, 1 and 2 is loaded once and passed into each lookup
            // below.
            DataSet ds = (DataSet)entities.GetByIDList("3,1,2").GetMaster();
            // Entity 1 maps to table SETUP_EMPLOYEE, and its attribute 2 maps to column
            // EMP_FIRSTNAME and title "Employee.First Name".
            Assert.Equal("SETUP_EMPLOYEE", entities.GetTable(1, 0, "Code", "", ds));
            Assert.Equal("EMP_FIRSTNAME", entities.GetColumn(1, 2, "", ds, 1));
            Assert.Equal("Employee.First Name", entities.GetTitle(1, "2", ds));
            Assert.True(entities.IsExternal("2", ds));
            Assert.False(entities.IsExternal("1", ds));
            Assert.Equal(new[] { "EMP_ID" }, entities.GetPK(1, 1, 0).ToArray());
            // The title is trimmed and matched without regard to case, and the catalogue's stored
            // name "Refence #" is returned.
            Assert.Equal("Refence #", entities.GetNameByTitle(" reference # "));
            // The description is passed already single-quoted and in lower case.
            Assert.Equal(1, entities.GetIdByDesc("'employee'"));
            Assert.Single(Table(entities.GetAllPrimaryEntities()).Select("ENTITY_ID = 1"));
            // Reference # (entity 2) is listed among the external references.
            Assert.Single(Table(CorespondenceBLFactory.GetReportTemplate().GetExternalRefrences()).Select("ENTITY_ID = 2"));
        }

        [Fact]
        public void Entities_DataSpecificAndSearchKey_ReadTheRowOfTheTitle()
        {
            // Rows in another order than their titles: the lookups must read the row of the title asked for.
            IBLEntities entities = (IBLEntities)CorespondenceBLFactory.GetEntities();
            var dt = new DataTable();
            foreach (string c in new[] { "Entity_Id", "Entity_Title", "Entity_Type", "Entity_ExternalAAT", "Entity_AATTitle", "Entity_DataSpecific" }) dt.Columns.Add(c);
            dt.Rows.Add("1", "Zeta", "External", "", "", "0");
            dt.Rows.Add("2", "Alpha", "Primary", "LANG", "LNG_TITLE", "1");
            var ds = new DataSet(); ds.Tables.Add(dt);
            Assert.True(entities.IsDataSpecific("Alpha", ds));
            Assert.False(entities.IsDataSpecific("Zeta", ds));
            // The lookup uses the row's Entity_AATTitle column and doubles the apostrophe: O'Neil
            // becomes 'O''Neil'.
            Assert.Equal("LNG_TITLE = 'O''Neil'", entities.GetSearchKey("Alpha", "O'Neil", ds));
            // Zeta has no AAT title, so the search key is an empty string.
            Assert.Equal("", entities.GetSearchKey("Zeta", "x", ds));
        }

        [Fact]
        public void SelectionCriteria_SavedOnceListedAndBuildTheQuery()
        {
            IBLReportGroup groups = (IBLReportGroup)CorespondenceBLFactory.GetReportGroup();
            IBLReportTemplate templates = CorespondenceBLFactory.GetReportTemplate();
            var criteria = (IBLRptTemplateSelectionCriteria)CorespondenceBLFactory.GetRptTemplateSelectionCriteria();
            ReportGroupSchema g = NewGroup(groups);
            ReportTemplateSchema t = NewTemplate(templates, g.ReportGroupID, "x");
            string emp = NewEmployee("Sara");
            foreach (int aat in new[] { 1, 2, 5 })
            {
                // Attributes 1 and 2 belong to entity 1; attribute 5 belongs to entity 4, which
                // comes back below titled "Employee Placement.Period".
                var c = new RptTemplateSelectionCriteriaSchema { ID = criteria.GetMaxID() + 1, TemplateID = t.ID, EntityID = aat == 5 ? 4 : 1, AttributeID = aat, Active = 1 };
                Assert.Equal(1, criteria.Insert(Env(c)));
                c.ID = c.ID + 100;
                // The same template, entity and attribute under another id is refused by returning
                // 0 rather than by throwing.
                Assert.Equal(0, criteria.Insert(Env(c)));
            }
            Assert.Equal(3, Table(criteria.GetByTemplateID(Env(t.ID.ToString()))).Rows.Count);
            DataTable detail = Table(criteria.GetDetailByTemplateID(Env(t.ID.ToString())));
            // The detail rows come back with Code (attribute 1) before First Name (attribute 2).
            Assert.Equal(new[] { "Code", "First Name" }, new[] { detail.Rows[0]["AAT_NAME"], detail.Rows[1]["AAT_NAME"] });

            Assert.Single(Table(criteria.GetDetailByTemplateIDAndEntityId(Env(new RptTemplateSelectionCriteriaSchema { TemplateID = t.ID, EntityID = 1, AttributeID = 2 }))).Rows);
            // CreateCriteria fills HidePkList, alTitleList and oDataTable on the criteria object
            // itself, so those are read afterwards from the same instance.
            Assert.True(criteria.CreateCriteria(1, t.ID, 1));
            Assert.Equal("EMP_ID", criteria.HidePkList);
            Assert.Equal(new[] { "Employee.Code", "Employee.First Name", "Employee Placement.Period" }, criteria.alTitleList.ToArray());
            DataRow sara = criteria.oDataTable.Select("EMP_ID = '" + emp + "'").Single();
            // Data columns are named by attribute ("First Name", "Period"), with EMP_ID kept as
            // the hidden key used to find her row.
            Assert.Equal(new object[] { "Sara", "202612" }, new[] { sara["First Name"], sara["Period"] });

            DataRow first = detail.Rows[0];
            // Deactivating needs only the id and Active = 0; the read-back confirms TPTSNCR_ACTIVE
            // is 0.
            var off = new RptTemplateSelectionCriteriaSchema { ID = Convert.ToInt32(first["TPTSNCR_ID"]), Active = 0 };
            Assert.Equal(1, criteria.Edit(Env(off)));
            Assert.Equal(0, Convert.ToInt32(Table(criteria.GetByID(Env(off.ID.ToString()))).Rows[0]["TPTSNCR_ACTIVE"]));
            foreach (DataRow r in detail.Rows) Assert.Equal(1, criteria.Remove(Env(r["TPTSNCR_ID"].ToString())));
            templates.Remove(Env(t.ID.ToString())); groups.Remove(Env(g.ReportGroupID));
        }

        [Fact]
        public void Document_GeneratedForEmployees_NumberedSavedPrintedAndInMailBox()
        {
            IBLReportGroup groups = (IBLReportGroup)CorespondenceBLFactory.GetReportGroup();
            IBLReportTemplate templates = CorespondenceBLFactory.GetReportTemplate();
            IBLDocument documents = (IBLDocument)CorespondenceBLFactory.GetDocument();
            ReportGroupSchema g = NewGroup(groups);
            ReportTemplateSchema t = NewTemplate(templates, g.ReportGroupID, "<p>Dear «Employee.First Name» («Employee.Code»), ref «Reference #»</p>");
            string sender = NewEmployee("Boss"), a = NewEmployee("Ali"), b = NewEmployee("Sara");
            SignIn(sender);

            // The key column is the Employee primary key (EMP_ID, per GetPK), with one row per
            // recipient.
            var keys = new DataTable(); keys.Columns.Add("EMP_ID"); keys.Rows.Add(a); keys.Rows.Add(b);
            var external = new DataTable(); external.Columns.Add("Entity"); external.Columns.Add("EntityData");
            // An empty EntityData for "Reference #" leads the letter to carry its own document
            // number there (asserted at 289).
            external.Rows.Add("Reference #", "");
            string numbers = documents.GenerateDocs(1, t.ID, keys, 1, external);
            // Numbers are quoted and joined with ", "; counters 1 and 2 are padded to four digits.
            Assert.Equal("'" + t.DocPrefix + "0001', '" + t.DocPrefix + "0002'", numbers);

            // Turns the quoted number list into the id list that GetAllDocuments takes.
            string ids = documents.GetDocIdsByDocCodes(numbers);
            DataTable docs = Table(documents.GetAllDocuments(Env(ids)));
            DataRow forAli = docs.Select("DOC_RECIPIENTID = '" + a + "'")[0];
            Assert.Equal("<p>Dear Ali (C" + a + "), ref " + t.DocPrefix + "0001</p>", forAli["DOC_LETTER"]);
            Assert.Equal(sender, forAli["DOC_SENDERID"]);
            // Only the id and the new letter are set; the apostrophe is kept as typed.
            Assert.Equal(1, documents.Edit(Env(new DocumentSchema { ID = Convert.ToInt32(forAli["DOC_ID"]), Letter = "<p>Dear Ali, it's edited</p>" })));
            Assert.Equal("<p>Dear Ali, it's edited</p>", Table(documents.GetAllDocuments(Env(forAli["DOC_ID"].ToString()))).Rows[0]["DOC_LETTER"]);
            // Both documents are counted, and each print count goes from 0 to 1.
            Assert.Equal(2, documents.UpdatePrintCounter(ids));
            Assert.Equal(1, Convert.ToInt32(Table(documents.GetAllDocuments(Env(ids))).Rows[0]["DOC_PRINTCOUNT"]));
            // GetData's master is a DataTable, not a DataSet, so Table() can't be used here.
            Assert.Equal(2, ((DataTable)documents.GetData(1, -1, t.ID).GetMaster()).Rows.Count);
            Assert.Equal("'" + t.DocPrefix + "0002'", documents.GetDocumentList(t.ID, b));

            string place = Id();
            Exec("INSERT INTO SETUP_DEPARTMENT (DPT_ID, DPT_TITLE) VALUES ('" + place + "', 'Sales')");
            Exec("INSERT INTO SETUP_LOCATION (LOC_ID, LOC_CODE, LOC_TITLE) VALUES ('" + place + "', '" + place + "', 'Lahore')");
            Exec("INSERT INTO SETUP_SECTION (SEC_ID, SEC_TITLE) VALUES ('" + place + "', 'North')");
            // One random key serves as department, location and the division column, so all three
            // filters point at rows made by this test.
            Exec("UPDATE SETUP_EMPLOYEEPLACEMENT SET PL_DEPARTMENT = '" + place + "', PL_LOCATION = '" + place + "', PL_DIVISION = '" + place + "' WHERE EMP_ID IN ('" + a + "', '" + b + "')");
            var print = (DataTable)documents.GetData_PrintDocument(Env(new DocumentSchema { TemplateID = t.ID, DeptId = place, LocId = place })).GetMaster();
            // The column named EMP_FIRSTNAME carries the full name, and the rows come back Ali
            // then Sara.
            Assert.Equal(new[] { "Ali Khan", "Sara Khan" }, new[] { print.Rows[0]["EMP_FIRSTNAME"], print.Rows[1]["EMP_FIRSTNAME"] });
            Assert.Single(((DataTable)documents.GetData_PrintDocument(Env(new DocumentSchema { TemplateID = t.ID, EmpId = b })).GetMaster()).Rows);

            Assert.Single(Table(documents.GetInbox_ByEmpId(Env(new DocumentSchema { LetterRecipientId = a }))).Rows);
            // Filtering by sender and template finds both letters; adding recipient b and a window
            // from yesterday to tomorrow finds only Sara's.
            Assert.Equal(2, Table(documents.GetSentItems_ByEmpId(Env(new DocumentSchema { LetterSenderId = sender, TemplateID = t.ID }))).Rows.Count);
            Assert.Single(Table(documents.GetSentItems_ByEmpId(Env(new DocumentSchema { LetterSenderId = sender, EmpId = b,
                DateFrom = DateTime.Today.AddDays(-1), DateTo = DateTime.Today.AddDays(1) }))).Rows);

            // A second run carries on from the highest number stored for the prefix.
            keys.Rows.RemoveAt(1);
            // A new document object is used, so the next number, 0003, comes from the stored
            // documents rather than from state in the first instance.
            Assert.Equal("'" + t.DocPrefix + "0003'", ((IBLDocument)CorespondenceBLFactory.GetDocument()).GenerateDocs(1, t.ID, keys, 1, external));
            // Clears the request so later tests don't run with this session.
            HttpContext.Current = null;
            // Generated documents are deleted with raw SQL, as no remove call is used for them.
            Exec("DELETE FROM RPT_DOCUMENT WHERE TMPLT_ID = " + t.ID);
            templates.Remove(Env(t.ID.ToString())); groups.Remove(Env(g.ReportGroupID));
        }

        [Fact]
        public void Document_OnlyOfAJoinedEntity_TakesTheKeyEntityIn()
        {
            IBLReportGroup groups = (IBLReportGroup)CorespondenceBLFactory.GetReportGroup();
            IBLReportTemplate templates = CorespondenceBLFactory.GetReportTemplate();
            ReportGroupSchema g = NewGroup(groups);
            // The template uses only an Employee Placement bookmark while the keys are EMP_ID of
            // Employee, so the employee entity still has to be joined in to resolve the period.
            ReportTemplateSchema t = NewTemplate(templates, g.ReportGroupID, "Period «Employee Placement.Period»");
            string emp = NewEmployee("Ali");
            SignIn(emp);
            var keys = new DataTable(); keys.Columns.Add("EMP_ID"); keys.Rows.Add(emp);
            var external = new DataTable(); external.Columns.Add("Entity"); external.Columns.Add("EntityData");
            IBLDocument documents = (IBLDocument)CorespondenceBLFactory.GetDocument();
            string ids = documents.GetDocIdsByDocCodes(documents.GenerateDocs(1, t.ID, keys, 1, external));
            // Cleared before the asserts, so a failing assert can't leave the request in place.
            HttpContext.Current = null;
            Assert.Equal("Period 202612", Table(documents.GetAllDocuments(Env(ids))).Rows[0]["DOC_LETTER"]);
            Exec("DELETE FROM RPT_DOCUMENT WHERE TMPLT_ID = " + t.ID);
            templates.Remove(Env(t.ID.ToString())); groups.Remove(Env(g.ReportGroupID));
        }

        [Fact]
        public void Clearance_SavedCheckedListedForTheActorAndClosed()
        {
            IBLEmployeeClearance clearance = CorespondenceBLFactory.getClearanceForm();
            string leaver = NewEmployee("Omar"), manager = NewEmployee("Huma");
            var c = new EmployeeClearanceSchema { Clr_ID = Guid.NewGuid().ToString(), Emp_Code = "C" + leaver, EmpAct_Code = "C" + manager,
                ClrCreatedBy = "admin", ClrCreatedwhen = DateTime.Now, ClrDate = DateTime.Today, ClrLstDay = DateTime.Today.AddDays(30),
                ClrResignationDate = DateTime.Today, ClrReason = "LT01", ClrNtcPperiod = 1 };
            Assert.Equal(1, clearance.Insert(Env(c)));
            Assert.True(clearance.CheckEmpClearanceByEmpCodeandEmpActCode("C" + leaver, "C" + manager));
            // The check depends on direction, so swapping the two codes finds nothing.
            Assert.False(clearance.CheckEmpClearanceByEmpCodeandEmpActCode("C" + manager, "C" + leaver));
            Assert.True(clearance.GetEmpClearanceByEmpActCode(EnvId("C" + manager)).IsSuccessful);
            Assert.Single(Table(clearance.GetEmpClearance(EnvId("C" + leaver))).Rows);
            // Three reason codes start with "LT".
            Assert.Equal(3, Table(clearance.GetReasonForLeavingBySearch(new Envelope())).Select("cd_scode LIKE 'LT%'").Length);

            DataTable open = Table(clearance.GetClearanceBy_CurrentloginUserEmpID(EnvId("C" + manager)));
            Assert.Equal("Omar Khan", open.Rows[0]["EMPFULLNAME"]);
            Assert.Equal("Resignation", open.Rows[0]["cd_sdesc"]);
            // GetStatusCount counts open clearances: 1 now, and 0 once status 1 is saved below.
            Assert.Equal(1, Convert.ToInt32(Table(clearance.GetStatusCount(EnvId("C" + leaver))).Rows[0][0]));

            c.ClrRemarks = "Cleared"; c.ClrStatus = 1; c.ClrModifiedby = "C" + manager; c.ClrModifiedwhen = DateTime.Now;
            Assert.Equal(1, clearance.Update_EmpClearance(Env(c), "C" + leaver, "C" + manager));
            // After closing, the manager's open list no longer shows the clearance.
            Assert.Empty(Table(clearance.GetClearanceBy_CurrentloginUserEmpID(EnvId("C" + manager))).Rows);
            Assert.Equal(0, Convert.ToInt32(Table(clearance.GetStatusCount(EnvId("C" + leaver))).Rows[0][0]));
            // The search text is the full name, "---- [" and the code, then "] " with a trailing
            // space.
            Assert.True(Lists(clearance.GetAllEmployeesBySearch(new Envelope()), "Omar Khan---- [C" + leaver + "] "));
            Exec("INSERT INTO SETUP_DESIGNATION (DSG_ID, DSG_TITLE) VALUES ('" + leaver + "', 'Clerk')");
            Exec("UPDATE SETUP_EMPLOYEEPLACEMENT SET PL_DESIGNATION = '" + leaver + "' WHERE EMP_ID = '" + leaver + "'");
            // With a designation set, the text becomes the name, " ---- [" and the code, then "]
            // " with two spaces and the title "Clerk".
            Assert.True(Lists(clearance.GetAllEmpWithDept(new Envelope()), "Omar Khan ---- [C" + leaver + "]  Clerk"));
            // A second placement in the latest period still lists him with his title.
            Exec("INSERT INTO SETUP_EMPLOYEEPLACEMENT (EMP_ID, PL_EMPLOYEE, PL_PERIOD, PL_DESIGNATION, PL_DEPARTMENT) VALUES ('" + leaver + "', 'C" + leaver + "', '202612', '" + leaver + "', 'second')");
            // The finally block removes the second placement even when the assert fails, so it
            // can't skew the other tests.
            try { Assert.True(Lists(clearance.GetAllEmpWithDept(new Envelope()), "Omar Khan ---- [C" + leaver + "]  Clerk")); }
            finally { Exec("DELETE FROM SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID = '" + leaver + "' AND PL_DEPARTMENT = 'second'"); }
            // The clearance row is deleted with raw SQL, as no remove call is used for it.
            Exec("DELETE FROM EMP_CLEARANCE WHERE Clr_ID = '" + c.Clr_ID + "'");
        }

        [Fact]
        public void TargetAchievement_CountsOpenObjectivesOfTheLatestYearPerReportee()
        {
            // The factory's result is cast to the clearance interface, which carries
            // getTargetAchievement.
            IBLEmployeeClearance clearance = (IBLEmployeeClearance)CorespondenceBLFactory.getTargetAchievement();
            string manager = NewEmployee("Huma"), reportee = NewEmployee("Omar");
            // JBT_ID_FUNC on the reportee's placement holds the manager's id, and the lookup below
            // is made by that manager id.
            Exec("UPDATE SETUP_EMPLOYEEPLACEMENT SET JBT_ID_FUNC = '" + manager + "' WHERE EMP_ID = '" + reportee + "'");
            int id = Convert.ToInt32(DatabaseFactory.CreateDatabase().ExecuteScalar(CommandType.Text, "SELECT COALESCE(MAX(OBJT_ID), 0) FROM PRFM_OBJECTIVES"));
            // Two open objectives (status '0') in 2025 and 2026; only the latest year counts, so
            // column 3 reads 1.
            Exec("INSERT INTO PRFM_OBJECTIVES (OBJT_ID, CPY_ID, EMP_ID, OBJT_STATUS, OBJT_YEAR) VALUES (" + (id + 1) + ", 1, '" + reportee + "', '0', 2025), (" + (id + 2) + ", 1, '" + reportee + "', '0', 2026)");
            DataTable rows = Table(clearance.getTargetAchievement(EnvId(manager)));
            Assert.Equal("Omar Khan", rows.Rows[0]["Emp_FirstName"]);
            Assert.Equal(1, Convert.ToInt32(rows.Rows[0][3]));
            Exec("DELETE FROM PRFM_OBJECTIVES WHERE EMP_ID = '" + reportee + "'");
        }

        [Fact]
        public void ExitInterview_SavedCheckedMailedListedRemoved()
        {
            IBLExitInterview interviews = (IBLExitInterview)CorespondenceBLFactory.getExitInterview();
            string emp = NewEmployee("Zain");
            // Re-runs the search on each call, so it shows whether the employee is offered for an
            // interview at that moment.
            Func<bool> listed = () => Lists(interviews.GetAllEmployeeBySearch(new Envelope()), "Zain Khan---- [C" + emp + "] ");
            Assert.True(listed());
            var x = new ExitInterviewSchema { Ext_ID = Guid.NewGuid().ToString(), Emp_Id = emp, Emp_Code = "C" + emp, Emp_Name = "Zain Khan",
                Emp_PersonalEmail = "zain@home.org", ExtCreatedwhen = DateTime.Now, ExtJoinDate = new DateTime(2020, 1, 2),
                ExtResignationDate = DateTime.Today, ExtLstDay = DateTime.Today.AddDays(30) };
            Assert.Equal(1, interviews.Insert(Env(x)));
            // Once an interview exists, the employee drops out of the search; after Remove, he
            // appears again.
            Assert.False(listed());
            Assert.Single(Table(interviews.ChkEmpExt(EnvId(emp))).Rows);
            // Looked up by employee code, the personal email comes back in the envelope's Message.
            Assert.Equal("zain@home.org", interviews.GetByID(EnvId("C" + emp)).Message);
            // The join date is returned as dd-MM-yyyy text: 2 January 2020 becomes "02-01-2020".
            Assert.Equal("02-01-2020", Table(interviews.GetExitInterviewForm(new Envelope())).Select("Emp_ID = '" + emp + "'")[0]["Emp_JoinDate"]);

            x.Ext_Email_Status = 1; x.ExtModifiedwhen = DateTime.Now;
            Assert.Equal(1, interviews.Edit(Env(x)));
            Assert.Equal(1, Convert.ToInt32(Table(interviews.ChkEmpExt(EnvId(emp))).Rows[0]["Ext_Email_Status"]));
            // Remove takes the whole schema object rather than an id.
            Assert.Equal(1, interviews.Remove(Env(x)));
            Assert.True(listed());
        }
    }
}
