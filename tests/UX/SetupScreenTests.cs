/*
 * Tests the set-up screens end to end by driving pages through a Site session and checking what
 * lands in the database. Each test follows the same path: it seeds the rows it needs with
 * Site.Exec, opens a page, and posts form fields to it with PostBack. It then asserts on the
 * message label or the HTML and reads stored rows back with Scalar. Most tests delete what they
 * wrote, usually in a finally block, so the shared database is left as it was found. SignedInAs is
 * the one shared helper: it changes the password policy for the length of a sign-in and a caller's
 * action, and puts the old values back afterwards.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;
using static TORSADEX.HR.HRIS.UX.Tests.Site;
using static TORSADEX.HR.HRIS.UX.Tests.Fixtures;

namespace TORSADEX.HR.HRIS.UX.Tests
{
    /// <summary>The set-up screens beside the code/title lists (installation parameters, teams, holidays and off days, password policy, loan products) and the user's own password.</summary>
    public class SetupScreenTests
    {
        /// <summary>A session signed in as the given fixture user, with the password policy turned on (Pwd_Management) while run.</summary>
        static Site SignedInAs(string user, string password, string expires, Action<Site> run)
        {
            // Clearing the user's history first means each run starts clean; when expires is null
            // no history row is seeded, so any row found later was written by the page itself.
            Site.Exec("DELETE FROM User_Password_History WHERE Uph_suserid = '" + user + "'");
            // expires is spliced in unquoted as SQL, so an expression such as DATE_ADD(NOW(),
            // INTERVAL 3 DAY) is evaluated by the database at insert time.
            if (expires != null)
                Site.Exec("INSERT INTO User_Password_History (Uph_suserid, Uph_spassword1, Uph_iactive1, Uph_Lstdatecreation, Uph_Lstdateexpire, Uph_PasswordHistoryCount, Uph_firstLogin_Para, Uph_historycreation_date) VALUES ('" + user + "', '" + password + "', 1, NOW(), " + expires + ", '3', '1', NOW())");
            // The UX24P row is added only when the table is empty, so an existing policy is left
            // untouched; the finally block deletes UX24P again.
            Site.Exec("INSERT INTO Password_Policy (Pwd_ID, Pwd_Management, Pwd_Alphanumeric, Pwd_Userid, Pwd_First_Login, Pwd_History, Pwd_Exp_In, Pwd_Exp_Warning, Pwd_History_limit, Pwd_Lenght_Min, Pwd_Lenght_Max, Grace_Login, Grace_Login_Lock) SELECT 'UX24P', '0', '0', '0', '0', '30', '90', '5', 3, '7', '20', '2', '0' FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM Password_Policy)");
            // Whichever row LIMIT 1 returns is the one both the update and the restore target, so
            // the two always act on the same policy.
            string policy = Convert.ToString(Scalar("SELECT Pwd_ID FROM Password_Policy LIMIT 1"));
            // Builds the SET clause text from the current values before they are changed; with the
            // seeded row it reads Pwd_Management = '0', Pwd_First_Login = '0', Pwd_Exp_Warning =
            // '5'. The doubled quotes inside the SQL literal produce single quotes in the result.
            string restore = Convert.ToString(Scalar("SELECT CONCAT('Pwd_Management = ''', Pwd_Management, ''', Pwd_First_Login = ''', Pwd_First_Login, ''', Pwd_Exp_Warning = ''', Pwd_Exp_Warning, '''') FROM Password_Policy WHERE Pwd_ID = '" + policy + "'"));
            // A warning of 5 days puts a password expiring in 3 days inside the warning window and
            // one expiring in 60 days outside it.
            Site.Exec("UPDATE Password_Policy SET Pwd_Management = '1', Pwd_First_Login = '0', Pwd_Exp_Warning = '5' WHERE Pwd_ID = '" + policy + "'");
            // The finally restores the captured values and drops the seeded row even when the
            // sign-in or the action throws.
            try
            {
                // The sign-in happens after the update, so the page that signs the user in sees
                // the changed policy.
                Site site = UserSignedIn(user, password);
                run(site);
                // The session is returned after the policy is restored, so callers asserting on
                // site.Html read the page as it was captured during the sign-in.
                return site;
            }
            finally { Site.Exec("UPDATE Password_Policy SET " + restore + " WHERE Pwd_ID = '" + policy + "'"); Site.Exec("DELETE FROM Password_Policy WHERE Pwd_ID = 'UX24P'"); }
        }

        [Fact]
        public void ChangePasswordRefusesAWrongCurrentPassword()
        {
            string token;
            // SignedIn hands back a token as well as the session, and Opened passes it along with
            // the page path.
            Site site = SignedIn(out token);
            Opened(site, "login/ChangePassword.aspx", token);
            // The first argument names the control that raises the postback and the rest are field
            // name/value pairs; the new and retyped passwords match, so only the current-password
            // check can fail.
            site.PostBack("btnSubmit", "txtCrurrentPsw", "wrong", "txtNewPsw", "other1", "txtRetypePsw", "other1", "btnSubmit", "Submit");
            Assert.Equal("Please enter correct current password", site.Text("lblMessage"));
        }

        // Gazetted holidays: the days of the chosen period are listed; a day checked with its name is saved as a holiday
        // and shows checked when the period is chosen again.
        [Fact]
        public void GazettedHolidays_SavesCheckedDay()
        {
            // A fresh key makes the holiday name unique, so the saved row can be found and then
            // deleted by name.
            string name = "Holiday " + NewKey();
            try
            {
                Site site = Open("Pers/GazettedHolidays.aspx?M=5&S=0");
                // Takes the first period option whose value begins with a dd/dd/dddd date and
                // parses it with the invariant culture to get the first day the grid should list.
                string period = Regex.Match(site.Html, "<option value=\"(\\d\\d/\\d\\d/\\d{4}[^\"]*)\"").Groups[1].Value;
                DateTime start = DateTime.Parse(period, System.Globalization.CultureInfo.InvariantCulture);
                site.PostBack(P + "rdc_Calender_Period", P + "rdc_Calender_Period", period);
                // The first grid row is numbered 0 and shows the weekday name and the date in
                // dd/MMM/yyyy form, for example 01/Dec/2026.
                Assert.Contains("<td>0</td><td>" + start.DayOfWeek + "</td><td>" + start.ToString("dd/MMM/yyyy", System.Globalization.CultureInfo.InvariantCulture) + "</td>", site.Html);
                // The date check below shows that CheckBox11 and TextBox1 belong to the row of the
                // period's first day.
                site.PostBack(P + "btnSave", P + "CheckBox11", "on", P + "TextBox1", name);
                Assert.Equal("Record Saved Successfully", Message(site));
                Assert.Equal(start, Convert.ToDateTime(Scalar("SELECT RHS_DATEHOLIDAY FROM HR_ROSTER_HOLIDAYSETUP WHERE RHS_SDESC = '" + name + "'")));
                // A new session holds no earlier page state, so the checked box and the name can
                // only come from the saved row.
                site = Open("Pers/GazettedHolidays.aspx?M=5&S=0");
                site.PostBack(P + "rdc_Calender_Period", P + "rdc_Calender_Period", period);
                Assert.Matches("name=\"ctl00\\$ContentPlaceHolder1\\$CheckBox11\"[^>]*checked", site.Html);
                Assert.Contains("value=\"" + name + "\"", site.Html);
            }
            finally { Site.Exec("DELETE FROM HR_ROSTER_HOLIDAYSETUP WHERE RHS_SDESC = '" + name + "'"); }
        }

        // Two users on the gazetted holidays at once, each with another period: a day checked by the first is saved with
        // the date of his own period, not of the period the other chose after him (the days' dates were kept for the whole
        // site); then choosing "Please Select" again shows the page without an error.
        [Fact]
        public void GazettedHolidays_EachUserSavesADayOfHisOwnPeriod()
        {
            string name = "Holiday " + NewKey();
            // A second period is added so the list offers at least two options; INSERT IGNORE
            // leaves an existing row 913 as it is.
            Site.Exec("INSERT IGNORE INTO SETUP_CALENDER_PERIOD (CLP_ID, CLP_DESCRIPTION, CLP_DATESTART, CLP_DATEEND, CLP_ACTIVEPERIOD) VALUES (913, 'Jan 2027', '2027-01-01', '2027-01-31', '0')");
            try
            {
                Site first = Open("Pers/GazettedHolidays.aspx?M=5&S=0");
                MatchCollection periods = Regex.Matches(first.Html, "<option value=\"(\\d\\d/\\d\\d/\\d{4}[^\"]*)\"");
                // The first and last options are chosen so that the two sessions work on different
                // periods.
                string mine = periods[0].Groups[1].Value, other = periods[periods.Count - 1].Groups[1].Value;
                Assert.NotEqual(mine, other);
                first.PostBack(P + "rdc_Calender_Period", P + "rdc_Calender_Period", mine);
                // The second session chooses its period after the first session and before the
                // first one saves, which is the order the save must withstand.
                Site second = Open("Pers/GazettedHolidays.aspx?M=5&S=0");
                second.PostBack(P + "rdc_Calender_Period", P + "rdc_Calender_Period", other);
                first.PostBack(P + "btnSave", P + "CheckBox11", "on", P + "TextBox1", name);
                Assert.Equal("Record Saved Successfully", Message(first));
                // The stored date has to be the first day of the first session's own period, not
                // of the period the second session chose.
                Assert.Equal(DateTime.Parse(mine, System.Globalization.CultureInfo.InvariantCulture), Convert.ToDateTime(Scalar("SELECT RHS_DATEHOLIDAY FROM HR_ROSTER_HOLIDAYSETUP WHERE RHS_SDESC = '" + name + "'")));
                // Posting 0 selects Please Select again, which must render the page rather than an
                // error.
                second.PostBack(P + "rdc_Calender_Period", P + "rdc_Calender_Period", "0");
                Assert.Contains("Please Select", second.Html);
            }
            finally
            {
                Site.Exec("DELETE FROM HR_ROSTER_HOLIDAYSETUP WHERE RHS_SDESC = '" + name + "'");
                Site.Exec("DELETE FROM SETUP_CALENDER_PERIOD WHERE CLP_ID = 913");
            }
        }

        [Fact]
        public void MemberAddedToAnEmptyTeam()
        {
            // The team is created if it is missing and then emptied of members, so the save adds
            // the team's first member.
            Site.Exec("INSERT IGNORE INTO SETUP_TEAMS (TEAM_ID, TEAM_CODE, TEAM_NAME, CPY_ID) VALUES ('UXTEAM18', 'UXTEAM18', 'UX team', 1)");
            Site.Exec("DELETE FROM SETUP_MEMBERS WHERE TEAM_ID = 'UXTEAM18'");
            string token;
            Site site = SignedIn(out token);
            Opened(site, "Member.aspx?ID=UXTEAM18&M=5&S=0", token);
            // The employee value is posted exactly as the list offers it, and the stored EMP_ID is
            // expected to be UXT1.
            site.PostBack("SaveChanges", "ddlEmployee", "UXT1,UXT1");
            Assert.Equal("Record saved succussfully.", site.Text("lblMessage"));
            Assert.Equal("UXT1", Scalar("SELECT EMP_ID FROM SETUP_MEMBERS WHERE TEAM_ID = 'UXTEAM18'"));
        }

        [Theory]
        [InlineData("6", "Record Saved Successfully.", 1L)]
        [InlineData("0", "Please select Length", 0L)]
        public void InstallationParameterSavedForATableWithItsLength(string length, string message, long rows)
        {
            // The prefix takes its time stamp down to tenths of a second, for example P1430527 at
            // 14:30:52.7, so the count below matches only this run's row.
            string prefix = "P" + DateTime.Now.ToString("HHmmssf");
            // The test table is registered and its parameters cleared, so the row count starts at
            // zero.
            Site.Exec("INSERT IGNORE INTO SYS_SETUP_TABLES (TABLENAME, TABLEDESCRIPTION) VALUES ('UX18_TABLE', 'UX test table')");
            Site.Exec("DELETE FROM SETUP_INSTALLATIONPARAMETER WHERE TABLENAME = 'UX18_TABLE'");
            string token;
            Site site = SignedIn(out token);
            Opened(site, "InstallationParameter.aspx", token);
            // The table is chosen in its own postback first so the page loads that table's state
            // before the save is posted.
            site.PostBack("ddlTableName", "ddlTableName", "UX18_TABLE");
            site.PostBack("btnSaveParameter", "ddlTableName", "UX18_TABLE", "ddlCodeLength", length, "txtPrefix", prefix, "chkAutoCode", "on");
            Assert.Equal(message, site.Text("lblMessage"));
            // A length of 6 stores one row; a length of 0 is refused with the message and stores
            // none.
            Assert.Equal(rows, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM SETUP_INSTALLATIONPARAMETER WHERE TABLENAME = 'UX18_TABLE' AND PREFIX = '" + prefix + "'")));
            Site.Exec("DELETE FROM SETUP_INSTALLATIONPARAMETER WHERE TABLENAME = 'UX18_TABLE'");
            Site.Exec("DELETE FROM SYS_SETUP_TABLES WHERE TABLENAME = 'UX18_TABLE'");
        }

        // A saved parameter chosen again and saved with its own prefix and another length is updated (the prefix check met
        // the record's own row and refused it as a duplicate).
        [Fact]
        public void InstallationParameterEditedWithItsOwnPrefix()
        {
            // The E prefix with a time stamp keeps this row apart from those written by the theory
            // above.
            string prefix = "E" + DateTime.Now.ToString("HHmmssf");
            Site.Exec("INSERT IGNORE INTO SYS_SETUP_TABLES (TABLENAME, TABLEDESCRIPTION) VALUES ('UX18_TABLE', 'UX test table')");
            Site.Exec("DELETE FROM SETUP_INSTALLATIONPARAMETER WHERE TABLENAME = 'UX18_TABLE'");
            try
            {
                string token;
                Site site = SignedIn(out token);
                Opened(site, "InstallationParameter.aspx", token);
                site.PostBack("ddlTableName", "ddlTableName", "UX18_TABLE");
                site.PostBack("btnSaveParameter", "ddlTableName", "UX18_TABLE", "ddlCodeLength", "6", "txtPrefix", prefix, "chkAutoCode", "on");
                Assert.Equal("Record Saved Successfully.", site.Text("lblMessage"));
                // Choosing Please Select and then the table again makes the page reload the saved
                // parameter, whose prefix must now appear in the form.
                site.PostBack("ddlTableName", "ddlTableName", "Please Select");
                site.PostBack("ddlTableName", "ddlTableName", "UX18_TABLE");
                Assert.Contains("value=\"" + prefix + "\"", site.Html);
                // Posting the same prefix with length 8 must update the row instead of being
                // refused as a duplicate of itself.
                site.PostBack("btnSaveParameter", "ddlTableName", "UX18_TABLE", "ddlCodeLength", "8", "txtPrefix", prefix, "chkAutoCode", "on");
                Assert.Equal("Record Saved Successfully.", site.Text("lblMessage"));
                // LENGTH is compared as text, so the assertion holds for both a numeric and a
                // string column.
                Assert.Equal("8", Scalar("SELECT LENGTH FROM SETUP_INSTALLATIONPARAMETER WHERE TABLENAME = 'UX18_TABLE' AND PREFIX = '" + prefix + "'").ToString());
            }
            finally
            {
                Site.Exec("DELETE FROM SETUP_INSTALLATIONPARAMETER WHERE TABLENAME = 'UX18_TABLE'");
                Site.Exec("DELETE FROM SYS_SETUP_TABLES WHERE TABLENAME = 'UX18_TABLE'");
            }
        }

        // The code/title lists: the Add New tab, an empty title refused, then code and title (and what else the
        // screen asks) saved as a row of the table and listed.
        [Theory]
        [InlineData("Pers/Religion.aspx?M=5&S=0", "REL", "SETUP_RELIGION")]
        [InlineData("Pers/Shift.aspx?M=5&S=0", "SHT", "SETUP_SHIFT")]
        [InlineData("SalaryGroup.aspx?M=5&S=0", "SLG", "SETUP_SALARYGROUP")]
        [InlineData("Pers/WorkingFrom.aspx?M=5&S=0", "MTWF", "SETUP_MT_WORKFROM")]
        [InlineData("tnd/TrainingCostHead.aspx?M=3&S=0", "TCH", "SETUP_TRAININGCOSTHEAD")]
        [InlineData("rec/RejectionReason.aspx?M=1&S=0", "RJR", "SETUP_REJECTIONREASON")]
        [InlineData("tnd/TrainingResource.aspx?M=3&S=0", "TR", "SETUP_TRAININGRESOURCE")]
        [InlineData("jp/Skills.aspx?M=0&S=0", "SKL", "SETUP_SKILLS", "SKL_DESCRIPTION", "Welding")]
        public void CodeTitleScreen_AddsRecord_EmptyTitleRefused(string path, string prefix, string table, params string[] more)
        {
            // The refused attempt posts code + "E" and the successful one posts the bare code, so
            // the LIKE in the cleanup removes both.
            string code = NewKey();
            try
            {
                Site site = Open(path);
                site.ClickTab("Add New");
                // Screens with an extra field get its name and value; for the others a field named
                // unused is posted with an empty value.
                string extra = more.Length > 0 ? P + more[0] : "unused", extraValue = more.Length > 0 ? more[1] : "";
                // A title of a single space must be refused as empty, so the screen trims the
                // title before checking it.
                site.PostBack(P + "SaveChanges", P + prefix + "_CODE", code + "E", P + prefix + "_TITLE", " ", extra, extraValue);
                Assert.Contains("cannot be empty", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                site.PostBack(P + "SaveChanges", P + prefix + "_CODE", code, P + prefix + "_TITLE", "Title " + code, extra, extraValue);
                Assert.Contains("saved", site.Text("ctl00_ContentPlaceHolder1_lblMessage"), StringComparison.OrdinalIgnoreCase);
                Assert.Equal("Title " + code, Scalar("SELECT " + prefix + "_TITLE FROM " + table + " WHERE " + prefix + "_CODE = '" + code + "'"));
                // The refused attempt must have left no row behind.
                Assert.Equal(0L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM " + table + " WHERE " + prefix + "_CODE = '" + code + "E'")));
                // The saved title must also appear in the list shown after the save.
                Assert.Contains("Title " + code, site.Html);
            }
            finally { Site.Exec("DELETE FROM " + table + " WHERE " + prefix + "_CODE LIKE '" + code + "%'"); }
        }

        // The qualification level list (system levels) is assigned to no view: its view check names none, so every user
        // is sent to the validation message.
        [Fact]
        public void QualificationLevel_AssignedNoView_SendsToValidationMessage()
        {
            Site site = Open("Setup/QualificationLevel.aspx?M=5&S=0");
            // Only the end of the path is compared, so neither the host nor a query string affects
            // the result.
            Assert.EndsWith("/ValidationMessage.aspx", site.Url.AbsolutePath);
        }

        /// <summary>The password policy is saved (or updated) with valid values; a minimum length under 4 is refused and not stored.</summary>
        [Theory]
        [InlineData("7", "Password Policy")]
        [InlineData("2", "(Password Minimum Lenght) Value must be Greater Than 4")]
        public void PasswordPolicySaved(string minLength, string message)
        {
            Site site = Site.SignedIn();
            Opened(site, "Pers/PasswordManagement.aspx?M=5&S=0");
            // Every field except the minimum length stays fixed, so the minimum length alone
            // decides whether the save is accepted.
            site.PostBack(P + "SaveChanges", P + "Pswd_History", "30", P + "Pswd_Exp_Days", "90", P + "Pswd_Exp_War", "5",
                P + "Pswd_History_lmt", "3", P + "Pswd_Lenght_Min", minLength, P + "Pswd_Lenght_Max", "20", P + "Grace_Login", "2");
            // StartsWith is used because the label may carry further text after the expected
            // message.
            Assert.StartsWith(message, site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
            // With 7 a policy row holding minimum length 7 must exist; with 2 no row may hold 2.
            Assert.Equal(minLength == "7", Convert.ToInt64(Scalar("SELECT COUNT(*) FROM PASSWORD_POLICY WHERE Pwd_Lenght_Min = '" + minLength + "'")) > 0);
        }

        /// <summary>Off days: Sunday chosen as the off day of a leave group in December 2026 sets its four Sundays off.</summary>
        [Fact]
        public void OffDaysSaved()
        {
            // The group id carries the time down to hundredths of a second, for example
            // UXLG14305271, so each run creates a new group.
            string group = "UXLG" + DateTime.Now.ToString("HHmmssff");
            Site.Exec("INSERT INTO SETUP_LEAVEGROUP (LVG_ID, LVG_CODE, LVG_TITLE, CPY_ID) VALUES ('" + group + "', '" + group + "', 'Off day group', 1)");
            Site site = Site.SignedIn();
            Opened(site, "Pers/OffDays.aspx?M=5&S=0");
            site.PostBack(P + "SaveChanges", P + "rdc_Calender_Period", "12", P + "ddlLeaveGroup", group, P + "lsbOffdays", "Sunday");
            // The message and the count are read before the cleanup so that the deletes run even
            // if an assertion later fails.
            string message = site.Text("ctl00_ContentPlaceHolder1_lblMessage");
            object days = Scalar("SELECT COUNT(*) FROM hr_leave_offday_setup WHERE lod_lg_code = '" + group + "' AND lod_period = '12' AND lod_offdayDesc = 'Sunday'");
            Site.Exec("DELETE FROM hr_leave_offday_setup WHERE lod_lg_code = '" + group + "'");
            Site.Exec("DELETE FROM setup_hr_offdays WHERE od_lg_code = '" + group + "'");
            Site.Exec("DELETE FROM SETUP_LEAVEGROUP WHERE LVG_ID = '" + group + "'");
            Assert.Equal("Record saved succussfully.", message);
            // One off-day row is expected for each of the four Sundays.
            Assert.Equal(4L, Convert.ToInt64(days));
        }

        /// <summary>
        /// Staff loan product: a loan type offers its products; with product and grade it is saved with the limit added in the grid's
        /// footer (grade, comparison, amount); when that add lacks its amount the save is refused without a limit and nothing is stored.
        /// </summary>
        [Theory]
        [InlineData("250000", "Record Saved Successfully", "1 UXG23 4 250000.00")]
        [InlineData("", "Please Enter Atleast One Limit Grade Amount", null)]
        public void StaffLoanProductSavedWithItsLimit(string amount, string message, string stored)
        {
            Employee();
            Site site = Site.SignedIn();
            Opened(site, "Pers/StaffLoanSetup.aspx?M=5&S=0");
            // PostBack returns the page HTML, and the products offered for the loan type are read
            // from it.
            string html = site.PostBack(P + "ddlLoanType", P + "ddlLoanType", "SLHB");
            // The first option with a value from 1 to 6 whose text names one of these four
            // products is used as the product.
            string product = System.Text.RegularExpressions.Regex.Match(html, "<option value=\"([1-6])\">\\s*(Purchase|Advance Salary|Vehicles|Advance House Rent)").Groups[1].Value;
            // The footer row's controls sit under the GridLimit$ctl02$ name prefix.
            string footer = P + "GridLimit$ctl02$";
            // The empty event target and the .x/.y coordinates post the limit's image button as
            // clicked, so the footer line is added to the grid.
            site.PostBack("", P + "ddl_Product", product, P + "lsbApplicable", "UXG23", footer + "ddlGrade", "UXG23", footer + "ddlEquals", "4",
                footer + "txtAddLoanLimitAmt", amount, footer + "lnkAddLimit.x", "1", footer + "lnkAddLimit.y", "1");
            // The save posts the product and grade again, because the add postback is a separate
            // request.
            site.PostBack(P + "SaveChanges", P + "ddl_Product", product, P + "lsbApplicable", "UXG23");
            // CONCAT_WS joins product, grade, comparison and amount, for example "1 UXG23 4
            // 250000.00"; when no loan row was saved the query returns no row and row is null.
            object row = Scalar("SELECT CONCAT_WS(' ', s.SL_PRODUCT, a.GradeID, l.LGW_Equals, l.LGW_Amount) FROM SETUP_STAFFLOAN s LEFT JOIN SETUP_LOAN_APPLICANT a ON a.SL_LOANTYPEID = s.SL_LOANTYPEID "
                + "LEFT JOIN SETUP_LOAN_LIMIT l ON l.SL_LOANTYPEID = s.SL_LOANTYPEID AND l.GradeID = a.GradeID WHERE s.SL_LOANTYPEID = 'SLHB'");
            // The cleanup runs before the assertions, so a failed assertion still leaves no SLHB
            // rows behind.
            foreach (string table in new[] { "SETUP_STAFFLOAN", "SETUP_LOAN_APPLICANT", "SETUP_LOAN_LIMIT" }) Site.Exec("DELETE FROM " + table + " WHERE SL_LOANTYPEID = 'SLHB'");
            Site.Exec("DELETE FROM SETUP_STAFFLOAN_HISTORY WHERE SLH_LOANTYPEID = 'SLHB'");
            Assert.Equal(message, site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
            // The null case of the theory matches the save being refused with nothing stored.
            Assert.Equal(stored, row as string);
        }

        /// <summary>
        /// Staff loan product: a loan type saved with its limit, opened again and saved without touching the limit grid,
        /// keeps its limit (the limits were deleted before the grid was read back from the database, so none were written).
        /// </summary>
        [Fact]
        public void StaffLoanProductSavedAgain_KeepsItsLimit()
        {
            Employee();
            try
            {
                Site site = Site.SignedIn();
                Opened(site, "Pers/StaffLoanSetup.aspx?M=5&S=0");
                string html = site.PostBack(P + "ddlLoanType", P + "ddlLoanType", "SLHB");
                string product = System.Text.RegularExpressions.Regex.Match(html, "<option value=\"([1-6])\">\\s*(Purchase|Advance Salary|Vehicles|Advance House Rent)").Groups[1].Value;
                string footer = P + "GridLimit$ctl02$";
                // The limit is added through the footer exactly as in the theory above, so this
                // test starts from the same saved state.
                site.PostBack("", P + "ddl_Product", product, P + "lsbApplicable", "UXG23", footer + "ddlGrade", "UXG23", footer + "ddlEquals", "4",
                    footer + "txtAddLoanLimitAmt", "250000", footer + "lnkAddLimit.x", "1", footer + "lnkAddLimit.y", "1");
                site.PostBack(P + "SaveChanges", P + "ddl_Product", product, P + "lsbApplicable", "UXG23");
                Assert.Equal("Record Saved Successfully", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                // A new session opens the loan type with no earlier page state, so the limit grid
                // is filled from the database.
                site = Site.SignedIn();
                Opened(site, "Pers/StaffLoanSetup.aspx?M=5&S=0");
                site.PostBack(P + "ddlLoanType", P + "ddlLoanType", "SLHB");
                // Only the save button is posted, so the limit grid goes back exactly as it was
                // loaded.
                site.PostBack(P + "SaveChanges");
                Assert.Equal("Record Saved Successfully", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                // The limit row must still hold its grade, comparison and amount after the second
                // save.
                Assert.Equal("UXG23 4 250000.00", Scalar("SELECT CONCAT_WS(' ', GradeID, LGW_Equals, LGW_Amount) FROM SETUP_LOAN_LIMIT WHERE SL_LOANTYPEID = 'SLHB'"));
            }
            finally
            {
                foreach (string table in new[] { "SETUP_STAFFLOAN", "SETUP_LOAN_APPLICANT", "SETUP_LOAN_LIMIT" }) Site.Exec("DELETE FROM " + table + " WHERE SL_LOANTYPEID = 'SLHB'");
                Site.Exec("DELETE FROM SETUP_STAFFLOAN_HISTORY WHERE SLH_LOANTYPEID = 'SLHB'");
            }
        }

        /// <summary>Signed in with a password that expires within the policy's warning days, the main index warns; with one far off, not.</summary>
        [Theory]
        [InlineData("DATE_ADD(NOW(), INTERVAL 3 DAY)", true)]
        [InlineData("DATE_ADD(NOW(), INTERVAL 60 DAY)", false)]
        public void MainIndexWarnsOfPasswordExpiry(string expires, bool warned)
        {
            // The action does nothing, so the assertion reads the page HTML returned by the
            // sign-in itself.
            Site site = SignedInAs("ux24exp", "expire24", expires, s => { });
            Assert.Equal(warned, site.Html.Contains("Your password will expire soon. You have 2 days left to update it."));
        }

        /// <summary>The signed-in user's password is changed: the stored user and the password history hold the new one.</summary>
        [Fact]
        public void PasswordChanged()
        {
            // The page assertions run inside the action while the policy is changed; the database
            // checks run after it has been restored.
            SignedInAs("ux24pwd", "before24", null, site =>
            {
                site.Get("login/ChangePassword.aspx");
                site.PostBack("btnSubmit", "txtCrurrentPsw", "before24", "txtNewPsw", "after24x", "txtRetypePsw", "after24x", "btnSubmit", "Submit");
                Assert.Equal("Password is changed successfully", site.Text("lblMessage"));
            });
            Assert.Equal("after24x", Scalar("SELECT USER_PASSWORD FROM ADMIN_USERS WHERE USER_ID = 'ux24pwd'"));
            // History was cleared and not seeded for this user, so the row read here was written
            // by the password change.
            Assert.Equal("after24x", Scalar("SELECT Uph_spassword1 FROM User_Password_History WHERE Uph_suserid = 'ux24pwd'"));
        }

        /// <summary>With the policy's password management turned off, the password is changed all the same (nothing was saved or shown).</summary>
        [Fact]
        public void PasswordChanged_PolicyManagementOff()
        {
            SignedInAs("ux24pmo", "before24", null, site =>
            {
                // Management is turned off after the sign-in, so only the change request sees it
                // off; the helper's finally puts the captured value back.
                Site.Exec("UPDATE Password_Policy SET Pwd_Management = '0' WHERE Pwd_ID = '" + Scalar("SELECT Pwd_ID FROM Password_Policy LIMIT 1") + "'");
                site.Get("login/ChangePassword.aspx");
                site.PostBack("btnSubmit", "txtCrurrentPsw", "before24", "txtNewPsw", "after24y", "txtRetypePsw", "after24y", "btnSubmit", "Submit");
                Assert.Equal("Password is changed successfully", site.Text("lblMessage"));
            });
            // The stored password must be the new one even with password management off.
            Assert.Equal("after24y", Scalar("SELECT USER_PASSWORD FROM ADMIN_USERS WHERE USER_ID = 'ux24pmo'"));
        }
    }
}
