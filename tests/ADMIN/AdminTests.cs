/*
 * Exercises the admin business objects that AdminBLFactory hands out, against a live database:
 * user records, login access groups, the mail queue and the activity log. Each test builds its
 * rows from fresh random IDs so that runs sharing one database do not see each other's data. The
 * business call is driven through an IEnvelope whose master carries the schema object or the key.
 * The result is checked either in the DataSet the call returns or with direct SQL through the
 * Enterprise Library Database. The static GlobalVariableClass.SessionAccesGroupsId is shared state
 * that the login test clears before each call it checks.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.ADMIN.BUSINESSLOGIC;
using TORSADEX.HR.ADMIN.CORE;
using TORSADEX.HR.ADMIN.CORE.SchemaClasses;
using TORSADEX.HR.HRIS.CORE;
using Xunit;

namespace TORSADEX.HR.ADMIN.Tests
{
    // The business calls that the screens make through AdminBLFactory (Login, the mail senders of
    // SETUP/ESS/TND, the audit log of UXUtilities), against MariaDB.
    public class AdminTests
    {
        /// <summary>
        /// Each helper opens the database named by the default Enterprise Library configuration;
        /// Exec returns the affected-row count and Scalar the first column of the first row.
        /// </summary>
        static int Exec(string sql) { return DatabaseFactory.CreateDatabase().ExecuteNonQuery(CommandType.Text, sql); }
        static object Scalar(string sql) { return DatabaseFactory.CreateDatabase().ExecuteScalar(CommandType.Text, sql); }
        /// <summary>
        /// Every read call hands back its DataSet as the envelope master, so the first table holds
        /// the rows; a call that returned anything else would fail here with a cast error.
        /// </summary>
        static DataTable Table(IEnvelope env) { return ((DataSet)env.GetMaster()).Tables[0]; }
        /// <summary>
        /// Wraps a schema object or a bare key as the envelope master, the only envelope input
        /// these tests give to insert, edit, remove and get-by-ID.
        /// </summary>
        static IEnvelope Env(object master) { IEnvelope e = new Envelope(); e.SetMaster(master); return e; }
        /// <summary>
        /// Twelve hex characters of a new GUID, which keeps user IDs, emails and codes distinct
        /// from run to run.
        /// </summary>
        static string Id() { return Guid.NewGuid().ToString("N").Substring(0, 12); }

        static AdminUsersSchema NewUser()
        {
            string id = Id();
            // Every mandatory field is filled, and the email is derived from the user ID so that
            // the email lookups find exactly this user.
            return new AdminUsersSchema { UserID = id, FirstName = "Ali", LastName = "Khan", Email = id + "@x.org",
                Password = "pw1", SecretQuestion = "Pet", SecretAnswer = "Cat" };
        }

        [Fact]
        public void AdminUser_SavedFoundEditedRemoved()
        {
            // Walks one user through insert, the lookups the login screens use, edit, listing and
            // removal; each write call returns 1 for the one row it changed.
            IBLAdminUsers users = (IBLAdminUsers)AdminBLFactory.GetAdminUsers();
            AdminUsersSchema u = NewUser();
            Assert.Equal(1, users.Insert(Env(u)));
            Assert.Equal("Ali", Table(users.GetByID(Env(u.UserID))).Rows[0]["USER_FIRST_NAME"]);
            Assert.Single(Table(users.GetByUserIDAndPassword(u.UserID, "pw1")).Rows);
            // A wrong password yields an empty table rather than an exception.
            Assert.Empty(Table(users.GetByUserIDAndPassword(u.UserID, "wrong")).Rows);
            // The user ID given here matches nobody, yet one row comes back, so a matching email
            // alone is enough for this lookup.
            Assert.Single(Table(users.GetByEmailAndUserID(u.Email, "nobody")).Rows);
            // The secret question and answer are matched together with the email.
            Assert.Single(Table(users.GetBySecQuesAnsAndEmail("Pet", "Cat", u.Email)).Rows);

            u.Password = "pw2"; u.LastName = "Shah";
            // Edit writes the schema keyed by UserID, password included; the next line proves both
            // changes at once by logging in with the new password and reading the new last name.
            Assert.Equal(1, users.Edit(Env(u)));
            Assert.Equal("Shah", Table(users.GetByUserIDAndPassword(u.UserID, "pw2")).Rows[0]["USER_LAST_NAME"]);
            // GetAll returns every user, so this row is picked out by ID with a DataTable filter
            // rather than by position.
            Assert.Single(Table(users.GetAll(RecordStatus.All)).Select("USER_ID = '" + u.UserID + "'"));

            Assert.Equal(1, users.Remove(Env(u.UserID)));
            // After Remove, the ID lookup no longer returns the user.
            Assert.Empty(Table(users.GetByID(Env(u.UserID))).Rows);
        }

        [Theory]
        [InlineData("UserID", "User ID cannot be empty")]
        [InlineData("LastName", "Last Name cannot be empty")]
        [InlineData("Password", "Password cannot be empty")]
        [InlineData("SecretQuestion", "Please Select Secret Question")]
        public void AdminUser_MissingField_IsRefusedOnInsertAndEdit(string field, string message)
        {
            IBLAdminUsers users = (IBLAdminUsers)AdminBLFactory.GetAdminUsers();
            AdminUsersSchema u = NewUser();
            // The property name in the test data must match AdminUsersSchema exactly, otherwise
            // GetProperty returns null and SetValue throws. The same message is expected from
            // Insert and from Edit, so both paths refuse the blank field.
            typeof(AdminUsersSchema).GetProperty(field).SetValue(u, "");
            Assert.Equal(message, Assert.Throws<Exception>(() => users.Insert(Env(u))).Message);
            Assert.Equal(message, Assert.Throws<Exception>(() => users.Edit(Env(u))).Message);
        }

        [Fact]
        public void Login_AccessGroups_AreTheDataItemsOfTheUsersSecurityGroup_ElseAllGroups()
        {
            // The login is stored upper-cased below, while the call passes it in lower case, so
            // the lookup must find it regardless of case.
            string g1 = Id(), g2 = Id(), sec = Id(), login = Id() + "@x.org";
            Exec("INSERT INTO SETUP_ACCESSGROUP (ACG_ID, ACG_CODE, ACG_TITLE, CPY_ID) VALUES ('" + g1 + "', 'C" + g1 + "', 'One', 1), ('" + g2 + "', 'C" + g2 + "', 'Two', 1)");
            Exec("INSERT INTO Gn_User_Detail (ud_suser, ud_ssecurity_group) VALUES ('" + login.ToUpper() + "', '" + sec + "')");
            // The security group allows g1's code as a 'data' item and g2's code as a 'menu' item;
            // the assertions show that only the data item turns into an access group.
            Exec("INSERT INTO gn_access_allowed VALUES ('" + sec + "', 'data', 'C" + g1 + "'), ('" + sec + "', 'menu', 'C" + g2 + "')");
            IBLAdminUsers users = (IBLAdminUsers)AdminBLFactory.GetAdminUsers();

            // SessionAccesGroupsId is static and is written by the call, so it is cleared first so
            // that the assertion sees only this call's result.
            GlobalVariableClass.SessionAccesGroupsId = "";
            users.GetAccessGroupsForAdmin(login);
            // The result is the matching group's ID in single quotes, not its code, and the menu
            // item adds nothing.
            Assert.Equal("'" + g1 + "'", GlobalVariableClass.SessionAccesGroupsId);

            GlobalVariableClass.SessionAccesGroupsId = "";
            // A login with no security group gets every access group, as quoted IDs joined by
            // commas with no trailing comma, for example 'id1','id2'.
            users.GetAccessGroupsForAdmin("nobody-" + login);
            Assert.Contains("'" + g1 + "'", GlobalVariableClass.SessionAccesGroupsId);
            Assert.Contains("'" + g2 + "'", GlobalVariableClass.SessionAccesGroupsId);
            Assert.False(GlobalVariableClass.SessionAccesGroupsId.EndsWith(","));
        }

        static AdminMailQueueSchema NewMail(string subject)
        {
            // The body holds an apostrophe and HTML, so the round trip shows both are stored
            // verbatim.
            return new AdminMailQueueSchema { MailQueueStatus = "Pending", MailQueueRecipent = "a@x.org",
                MailQueueSubject = subject, MailQueueBody = "Dear O'Brien, <b>hello</b>", MailQueueEnteredBy = "u1", MailQueueFrom = "hr@x.org" };
        }

        [Fact]
        public void MailQueue_QueuedReadEditedRemoved()
        {
            IBLAdminMailQueue queue = (IBLAdminMailQueue)AdminBLFactory.GetAdminMailQueue();
            AdminMailQueueSchema m = NewMail("Request Status " + Id());
            // Insert assigns its own MQ_ID and writes it back into the schema, replacing this
            // value; the later lookups depend on that written-back ID.
            m.MailQueueID = "set by caller";
            Assert.Equal(1, queue.Insert(Env(m)));
            Assert.NotEqual("set by caller", m.MailQueueID);
            DataRow row = Table(queue.GetByID(Env(m.MailQueueID))).Rows[0];
            Assert.Equal("Dear O'Brien, <b>hello</b>", row["MQ_BODY"]);
            // Insert stamps the queued date with today's date.
            Assert.Equal(DateTime.Today, Convert.ToDateTime(row["MQ_QUEUEDDATE"]));

            // Edit, unlike Insert, stores MailQueueDate as the queued date, as the assertions
            // below show.
            m.MailQueueStatus = "Sent"; m.MailQueueDate = new DateTime(2026, 1, 5);
            Assert.Equal(1, queue.Edit(Env(m)));
            row = Table(queue.GetByID(Env(m.MailQueueID))).Rows[0];
            Assert.Equal("Sent", row["MQ_STATUS"]);
            Assert.Equal(new DateTime(2026, 1, 5), Convert.ToDateTime(row["MQ_QUEUEDDATE"]));
            Assert.Single(Table(queue.GetAll(RecordStatus.All)).Select("MQ_ID = '" + m.MailQueueID + "'"));

            Assert.Equal(1, queue.Remove(Env(m.MailQueueID)));
            Assert.Empty(Table(queue.GetByID(Env(m.MailQueueID))).Rows);
        }

        [Fact]
        public void MailQueue_InsertMail_QueuesEachMailOfTheDetailList()
        {
            IBLAdminMailQueue queue = (IBLAdminMailQueue)AdminBLFactory.GetAdminMailQueue();
            string subject = "Batch " + Id();
            IEnvelope env = new Envelope();
            // The detail list mixes in a plain string. InsertMail queues only the
            // AdminMailQueueSchema items, two here, and returns 1 for the whole batch rather than
            // a count.
            env.SetDetail(new List<object> { NewMail(subject), "not a mail", NewMail(subject) });
            Assert.Equal(1, queue.InsertMail(env));
            Assert.Equal(2L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM ADMIN_MAILQUEUE WHERE MQ_SUBJECT = '" + subject + "'")));
            // The batch's IDs are not handed back, so its rows are removed by their unique
            // subject.
            Exec("DELETE FROM ADMIN_MAILQUEUE WHERE MQ_SUBJECT = '" + subject + "'");
        }

        [Theory]
        [InlineData("MailQueueStatus", "Status cannot be empty")]
        [InlineData("MailQueueRecipent", "Recipient cannot be empty")]
        [InlineData("MailQueueBody", "Body cannot be empty")]
        public void MailQueue_MissingField_IsRefused(string field, string message)
        {
            IBLAdminMailQueue queue = (IBLAdminMailQueue)AdminBLFactory.GetAdminMailQueue();
            AdminMailQueueSchema m = NewMail("x");
            // Here the field is set to null rather than to empty text, and only Insert is checked.
            typeof(AdminMailQueueSchema).GetProperty(field).SetValue(m, null);
            Assert.Equal(message, Assert.Throws<Exception>(() => queue.Insert(Env(m))).Message);
        }

        static LogSchema NewLog(string action)
        {
            // The entry uses a fresh user ID, so the serials and rows read back belong to this
            // test alone.
            return new LogSchema { add_action = action, add_userid = Id(), add_name = "Ali Khan", add_module = "Setup",
                add_screen = "Employee", add_masterkey = "E-77", Emp_Code = "E-01", add_date = DateTime.Today,
                add_time = new TimeSpan(9, 30, 0), add_datetime = DateTime.Now, add_period = "12" };
        }

        [Fact]
        public void ActivityLog_Add_WritesOneRowNumberedPerUser()
        {
            IBLLog log = AdminBLFactory.GetActivityLog();
            LogSchema entry = NewLog("Add");
            // Logging the same entry twice writes two rows, and add_serial counts per user ID, so
            // they read 1 and 2 in order.
            Assert.Equal(1, log.ActivityLog(Env(entry)));
            Assert.Equal(1, log.ActivityLog(Env(entry)));
            DataTable rows = DatabaseFactory.CreateDatabase().ExecuteDataSet(CommandType.Text,
                "SELECT add_serial, add_empcode, add_masterkey, add_time FROM audit_HRMSlogdata WHERE add_userid = '" + entry.add_userid + "' ORDER BY add_serial").Tables[0];
            Assert.Equal(new[] { 1, 2 }, new[] { Convert.ToInt32(rows.Rows[0][0]), Convert.ToInt32(rows.Rows[1][0]) });
            // The edited record's key is what the audit report filters on as ADD_EMPCODE.
            Assert.Equal("E-77", rows.Rows[0]["add_empcode"]);
            // The time of day comes back as a TimeSpan, so the column keeps it as a time rather
            // than text.
            Assert.Equal(new TimeSpan(9, 30, 0), (TimeSpan)rows.Rows[0]["add_time"]);
        }

        [Theory]
        [InlineData("Edit", "old")]
        [InlineData("Edit Employee", "")]
        public void ActivityLog_Edit_WritesARowPerChangedField(string action, string prior)
        {
            IBLLog log = AdminBLFactory.GetActivityLog();
            LogSchema entry = NewLog(action);
            entry.priorTempValue = "";
            // The five lists are filled in step, with each index describing one changed field.
            entry.add_priorvalue.AddRange(new[] { "old", "old2" });
            entry.add_newvalue.AddRange(new[] { "new", "new2" });
            entry.add_keyfield.AddRange(new[] { "k1", "k2" });
            entry.add_keyvalue.AddRange(new[] { "v1", "v2" });
            entry.add_changedfield.AddRange(new[] { "First Name", "Last Name" });
            Assert.Equal(1, log.ActivityLog(Env(entry)));
            DataTable rows = DatabaseFactory.CreateDatabase().ExecuteDataSet(CommandType.Text,
                "SELECT add_changedfield, add_priorvalue, add_newvalue FROM audit_HRMSlogdata WHERE add_userid = '" + entry.add_userid + "' ORDER BY add_changedfield").Tables[0];
            // Ordering by field name puts First Name first, so row 0 holds index 0 of the lists.
            Assert.Equal(2, rows.Rows.Count);
            Assert.Equal(new object[] { "First Name", prior, "new" }, rows.Rows[0].ItemArray);
        }
    }
}
