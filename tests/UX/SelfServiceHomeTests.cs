using System;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;
using static TORSADEX.HR.HRIS.UX.Tests.Site;

namespace TORSADEX.HR.HRIS.UX.Tests
{
    /// <summary>The self-service desk: the dashboard, the phone directory, the mail boxes and pending mails, the announcements.</summary>
    public class SelfServiceHomeTests
    {
        /// <summary>An announcement's image is stored under the announcement's id, where the site serves it, and the pop-up closes.</summary>
        [Fact]
        public void AnnouncementImageStoredAndServed()
        {
            string content = "image " + DateTime.Now.ToString("HHmmssff");
            string token;
            Site site = SignedIn(out token);
            Opened(site, "Ess/AnnouncementUploadImages.aspx?AncId=91501", token);
            site.PostFile("btnUpload", "fuDoc", "poster.png", content);
            Assert.Contains("Windowclose();", site.Html);
            Assert.Equal(content, site.Get("Docs/AnncImages/91501_1.png"));
        }

        // The ESS dashboard lists the employees whose birthday is today, not one born yesterday (leave date the null date).
        [Fact]
        public void EssDashBoard_ListsTodaysBirthdays()
        {
            string id = "UX" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Site.Exec("INSERT INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, ACG_ID, EMP_DOB, EMP_DATELEAVE) VALUES ('" + id + "', '" + id + "', 'Born', '" + id + "', '1', DATE_SUB(CURDATE(), INTERVAL 30 YEAR), NULL), " +
                "('" + id + "Y', '" + id + "Y', 'Born', '" + id + "Y', '1', DATE_SUB(CURDATE(), INTERVAL 1 DAY), '1900-01-01')");
            try
            {
                Site site = Open("Ess/EssDashBoard.aspx?M=7&S=0");
                Assert.Contains(">Born " + id + "</span>", site.Html);
                Assert.DoesNotContain(">Born " + id + "Y</span>", site.Html);
                Assert.Equal("", site.Text("ctl00_ContentPlaceHolder1_lblNoBirthDay"));
            }
            finally { Site.Exec("DELETE FROM SETUP_EMPLOYEE WHERE EMP_ID IN ('" + id + "', '" + id + "Y')"); }
        }

        // The dashboard's profile links (Experience Info, Skill Info, Health History, References) open for a hired employee
        // (placed on NewEmployee) with a driving licence and a passport, each listing both, his placement, the qualification he
        // adds on Skill Info and the reference he adds on References (their grids' columns had no DataField: empty cells); the
        // reference is stored with its designation and company in their own fields (the two add boxes carried each other's ids).
        [Fact]
        public void ProfileLinks_ListTheHiresLicencePassportPlacementQualificationAndReference()
        {
            string k = SelfServiceScreenTests.Key("U39L"), token;
            string emp = "(SELECT EMP_ID FROM SETUP_EMPLOYEE WHERE EMP_CODE = '" + k + "')";
            Site.Exec("INSERT INTO SETUP_QUALIFICATION (QLF_ID, QLF_CODE, QLF_TITLE) VALUES ('" + k + "', '" + k + "', 'Degree " + k + "')");
            Site.Exec("INSERT INTO SETUP_INSTITUTE (IST_ID, IST_CODE, IST_NAME, IST_STATUS) VALUES ('" + k + "', '" + k + "', 'Institute " + k + "', 1)");
            try
            {
                Site site = SelfServiceScreenTests.Hired(k);
                token = Token(site);
                Site.Exec("INSERT INTO SETUP_EMP_DRIVINGLICENSE (EMP_ID, EDL_SEQUENCENO, EDL_NUMBER, EDL_TYPE, EDL_ISSUEDATE, EDL_EXPIRYDATE, EDL_ISSUEPLACE, CON_ID) SELECT EMP_ID, 1, 'DL" + k + "', 'LTV', '2020-01-10', '2030-01-10', 'Town', '" + k + "' FROM SETUP_EMPLOYEE WHERE EMP_CODE = '" + k + "'");
                Site.Exec("INSERT INTO SETUP_EMP_PASSPORT (EMP_ID, EPT_SEQUENCENO, EPT_NUMBER, EPT_ISSUEDATE, EPT_EXPIRYDATE, CON_ID) SELECT EMP_ID, 1, 'PP" + k + "', '2020-01-10', '2030-01-10', '" + k + "' FROM SETUP_EMPLOYEE WHERE EMP_CODE = '" + k + "'");
                string dashboard = Opened(site, "Ess/EssDashBoard.aspx?M=7&S=0", token);
                Opened(site, "Ess/SkillInfo.aspx?M=7&S=0", token);
                string add = P + Regex.Match(site.Html, @"RadGridQaul\$ctl\d+\$(?=ddlAddQualification)").Value;
                site.PostBack(add + "lnkAddQual", add + "ddlAddQualification", k, add + "ddlAddInstitute", k, add + "txtAddQualificationMajor", "Math",
                    add + "txtAddQualificationPassOut", "2010", add + "txtAddQualificationResult", "First");
                Assert.Equal("Record Saved Successfully", Message(site));
                Opened(site, "Ess/References.aspx?M=7&S=0", token);
                // The add boxes as the user sees them: the footer's box under each header.
                string grid = Regex.Match(site.Html, "RadGridEmpRef\">.*?</table>", RegexOptions.Singleline).Value;
                var headers = Regex.Matches(grid, "<th>(.*?)</th>").Cast<Match>().Select(m => m.Groups[1].Value).ToList();
                string footer = Regex.Match(grid, "<tr>(?:(?!</tr>).)*lnkAddRef.*?</tr>", RegexOptions.Singleline).Value;
                var boxes = Regex.Matches(footer, "<td>(.*?)</td>").Cast<Match>().Select(m => Regex.Match(m.Groups[1].Value, "name=\"([^\"]+)\"").Groups[1].Value).ToList();
                Func<string, string> under = header => boxes[headers.IndexOf(header)];
                site.PostBack("", under("Action") + ".x", "1", under("Action") + ".y", "1", under("Name"), "Ref " + k, under("Designation"), "Manager",
                    under("Company"), "Firm " + k, under("CNIC"), "42101", under("Address"), "Street");
                Assert.Equal("Record Saved Successfully", Message(site));
                Assert.Equal("Manager|Firm " + k, Scalar("SELECT CONCAT(REF_DESIGNATION, '|', REF_COMAPNY) FROM SETUP_EMP_REFERENCES WHERE EMP_ID IN " + emp));
                foreach (string page in new[] { "ExperienceInfo1", "SkillInfo", "HealthHistory", "References" })
                {
                    Assert.Contains("href=\"/Ess/" + page + ".aspx?M=7&amp;S=0&amp;sys=" + token + "\"", dashboard);
                    string html = Opened(site, "Ess/" + page + ".aspx?M=7&S=0", token);
                    foreach (string shown in new[] { "DL" + k, "PP" + k, "T" + k, "Degree " + k, "Institute " + k, "Ref " + k, "Manager", "Firm " + k })
                        Assert.Contains(">" + shown + "<", html);
                }
            }
            finally
            {
                foreach (string t in new[] { "SETUP_EMP_DRIVINGLICENSE", "SETUP_EMP_PASSPORT", "SETUP_EMP_QUALIFICATION", "SETUP_EMP_REFERENCES" }) Site.Exec("DELETE FROM " + t + " WHERE EMP_ID IN " + emp);
                Site.Exec("DELETE FROM SETUP_QUALIFICATION WHERE QLF_ID = '" + k + "'");
                Site.Exec("DELETE FROM SETUP_INSTITUTE WHERE IST_ID = '" + k + "'");
                SelfServiceScreenTests.Remove(k);
            }
        }

        // The phone directory: a private contact with a short phone number is refused, with a full one saved for the
        // user; the directory listing finds it by the start of its name.
        [Fact]
        public void PhoneDirectory_AddsPrivateContact_BadPhoneRefused_ListingFindsIt()
        {
            string name = NewKey();
            try
            {
                Site site = Open("Ess/ExternalPhoneDirectory.aspx?M=7&S=1");
                site.ClickTab("Add New");
                string[] fields = { P + "ETD_CONTACTNAME", name, P + "ETD_COMPANYNAME", "Acme", P + "rdbPrivate", "rdbPrivate", P + "ETD_PHONE1", "123" };
                site.PostBack(P + "SaveChanges", fields);
                Assert.Equal("Please Enter Valid Phone Number", Message(site));
                fields[7] = "+923001234567";
                site.PostBack(P + "SaveChanges", fields);
                Assert.Contains("saved", Message(site));
                Assert.Equal("uxtester", Scalar("SELECT ETD_USERID FROM ESS_TD_CONTACTINFO WHERE ETD_CONTACTNAME = '" + name + "' AND ETD_CONTACTTYPE = 1 AND ETD_PHONE1 = '+923001234567'"));
                site = Open("Ess/ExternalPDListing.aspx?M=7&S=1");
                site.PostBack(P + "btnSearch", P + "txtContactName", name.Substring(0, 6).ToLower());
                Assert.Contains("<td>" + name + "</td><td>Acme</td><td>+923001234567</td>", site.Html);
            }
            finally { Site.Exec("DELETE FROM ESS_TD_CONTACTINFO WHERE ETD_CONTACTNAME = '" + name + "'"); }
        }

        [Fact]
        public void PhoneDirectoryFindsAnEmployeeByCode()
        {
            Site.Exec("INSERT IGNORE INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, ACG_ID, EMP_PHONE, EMP_EXT) VALUES ('UXPD18', 'UXPD18', 'Phone', 'Owner', '1', '555-0118', '118')");
            Site.Exec("INSERT INTO SETUP_EMPLOYEEPLACEMENT (EMP_ID, PL_PERIOD) SELECT 'UXPD18', 1 FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID = 'UXPD18')");
            string token;
            Site site = SignedIn(out token);
            Opened(site, "Ess/InternalPhoneDirectory.aspx?M=7&S=1", token);
            site.PostBack(P + "btnSearch", P + "txtEmpCode", "UXPD18");
            Assert.Contains("555-0118", site.Html);
        }

        /// <summary>Pending emails: searching by status lists the queued mails of that status only.</summary>
        [Fact]
        public void PendingEmailsSearchedByStatus()
        {
            string id = "UX23" + DateTime.Now.ToString("HHmmssff");
            Site.Exec("INSERT INTO ADMIN_MAILQUEUE (MQ_ID, MQ_STATUS, MQ_FROM, MQ_RECIPIENT, MQ_SUBJECT) VALUES ('" + id + "P', 'Pending', 'hr@example.com', 'a@example.com', 'Subject " + id + "P'), ('" + id + "S', 'Sent', 'hr@example.com', 'a@example.com', 'Subject " + id + "S')");
            Site site = Site.SignedIn();
            Opened(site, "Ess/Pending_Emails.aspx?M=7&S=0");
            string html = site.PostBack(P + "SearchEmail", P + "rcb_status", "1");
            Site.Exec("DELETE FROM ADMIN_MAILQUEUE WHERE MQ_ID LIKE '" + id + "%'");
            Assert.Contains("Subject " + id + "P", html);
            Assert.DoesNotContain("Subject " + id + "S", html);
        }

        /// <summary>Add email: each click on create adds one more address box, kept across post-backs.</summary>
        [Fact]
        public void EmailBoxesAdded()
        {
            Site site = Site.SignedIn();
            Opened(site, "Ess/AddEmail.aspx");
            site.PostBack("btnCreate");
            string html = site.PostBack("btnCreate", "txtData0", "a@example.com");
            Assert.Contains("name=\"txtData1\"", html);
            Assert.Contains("value=\"a@example.com\"", html);
        }
    }
}
