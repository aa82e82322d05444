/*
 * End-to-end test of the disciplinary screens through a signed-in `Site` session. It seeds an
 * accused employee and a complainant placed in a new section, then adds a case, searches for it,
 * edits it to closed and views a report. Each postback acts on the page the previous step left, so
 * the steps must run in this order. `Scalar` queries check the rows the screens wrote, and the
 * finally block removes every seeded and created row, matched by the key.
 */
using System;
using System.Text.RegularExpressions;
using Xunit;
using static TORSADEX.HR.HRIS.UX.Tests.Site;

namespace TORSADEX.HR.HRIS.UX.Tests
{
    // The disciplinary screens (Disciplinary/) walked as a user, from the menu's URL.
    public class DisciplinaryScreenTests
    {
        // A case added from the tracking's Add New (the case form), found by its type and status, closed on its form
        // (the closed date set from the status), then found among the closed cases and shown by the disciplinary report.
        [Fact]
        public void DisciplinaryCase_Added_Searched_Closed()
        {
            // The key tags every seeded row and the complaint text, so lookups and cleanup touch
            // only this run's rows.
            string key = NewKey();
            // Two employees: the accused with id `key` and the complainant with id `key + "C"`,
            // both with `ACG_ID` 1.
            Site.Exec("INSERT INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, ACG_ID) VALUES ('" + key + "', '" + key + "', 'Accused', '" + key + "', '1'), ('" + key + "C', '" + key + "C', 'Complainant', '" + key + "', '1')");
            Site.Exec("INSERT INTO SETUP_SECTION (SEC_ID, SEC_TITLE) VALUES ('" + key + "', 'Section " + key + "')");
            // This placement puts the complainant in the new section, which the edit later stores
            // with the case as `DSC_UC`.
            Site.Exec("INSERT INTO SETUP_EMPLOYEEPLACEMENT (EMP_ID, pl_employee, PL_PERIOD, PL_SECTION) VALUES ('" + key + "C', '" + key + "C', '1', '" + key + "')");
            try
            {
                Site site = Site.SignedIn();
                site.Get("Pers/DashBoardPersonal.aspx?M=5&S=0");
                // The tracking URL needs the 32-hex `sys` value found in the dashboard HTML.
                site.Get("Disciplinary/DisciplinaryTracking.aspx?M=10&S=0&sys=" + Regex.Match(site.Html, "sys=([0-9a-f]{32})").Groups[1].Value);
                site.PostBack(P + "AddDisciplinary");
                Assert.EndsWith("/Disciplinary/Index.aspx", site.Url.AbsolutePath);
                Assert.Contains("_mode=Add", site.Url.Query);
                // The accused dropdown shows the seeded employee as first name, last name, `----`,
                // then the code in brackets.
                Assert.Contains("value=\"" + key + "\">Accused " + key + " ---- [" + key + "]", site.Html);
                // The first save names `UXT1` as complainant, so the edit below can switch to the
                // seeded complainant and change the stored section.
                site.PostBack("", P + "Save", "Save", P + "DisciplinaryType", "rbHarrassment", P + "ddl_Severity", "3", P + "ddl_Source", "2", P + "ddl_Status", "1",
                    P + "chk_CompEmpByDatabase", "on", P + "rc_CompEmployees", "UXT1", P + "chk_AccEmpByDatabase", "on", P + "rc_AccEmployees", key,
                    P + "txt_Complain", "Complaint " + key, P + "txt_CompInvBy", "HR", P + "ddl_ActionStep", "2", P + "ddl_Conclusion", "1");
                Assert.Equal("Record Saved Successfully", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                Assert.Contains("_mode=Edit", site.Url.Query);
                // The complaint text carries the key, so it identifies this run's case.
                string id = Convert.ToString(Scalar("SELECT DSC_ID FROM EMP_DISCIPLINARY WHERE DSC_COMPLAIN = 'Complaint " + key + "'"));
                // A saved case reads, for example, `"<key> 1 3"`: accused code, status 1, severity
                // 3.
                Assert.Equal(key + " 1 3", Scalar("SELECT CONCAT(DSC_ACCUSED_EMPCODE, ' ', DSC_STATUS, ' ', DSC_SEVERITY) FROM EMP_DISCIPLINARY WHERE DSC_ID = '" + id + "'"));

                site.PostBack("", P + "btnBack", "Back");
                // The search by type 1 and status 1 should list the case with severity 3 shown as
                // `Severe` and status 1 as `Ongoing`.
                site.PostBack(P + "SearchDisciplinary", P + "rb_DisciplinaryType", "1", P + "rc_Status", "1");
                Assert.Contains("<td>" + key + "</td><td></td><td>Telecom</td><td>Severe</td><td>Ongoing</td>", site.Html);
                // The edit link sits HTML-encoded between `&quot;` marks, with this case's id and
                // any further parameters; the next line decodes the `&amp;` separators.
                string edit = Regex.Match(site.Html, "&quot;(Index\\.aspx\\?_mode=Edit&amp;_id=" + id + "&amp;[^&]*(&amp;[^&]*)*)&quot;").Groups[1].Value;
                site.Get("Disciplinary/" + System.Net.WebUtility.HtmlDecode(edit));
                Assert.Contains("Complaint " + key, site.Html);

                // Changing the status to 2 posts back from `ddl_Status` and re-sends the other
                // fields, so the form keeps them while it sets the closed date.
                site.PostBack(P + "ddl_Status", P + "ddl_Status", "2", P + "DisciplinaryType", "rbHarrassment", P + "ddl_Severity", "3", P + "ddl_Source", "2",
                    P + "chk_CompEmpByDatabase", "on", P + "rc_CompEmployees", key + "C", P + "chk_AccEmpByDatabase", "on", P + "rc_AccEmployees", key,
                    P + "txt_Complain", "Complaint " + key, P + "txt_CompInvBy", "HR", P + "ddl_ActionStep", "2", P + "ddl_Conclusion", "1");
                // For example, today plus 10 days, formatted `yyyy-MM-dd`, must appear as a field
                // value.
                Assert.Contains("value=\"" + DateTime.Today.AddDays(10).ToString("yyyy-MM-dd") + "\"", site.Html);
                site.PostBack("", P + "Save", "Save", P + "DisciplinaryType", "rbHarrassment", P + "ddl_Severity", "3", P + "ddl_Source", "2", P + "ddl_Status", "2",
                    P + "chk_CompEmpByDatabase", "on", P + "rc_CompEmployees", key + "C", P + "chk_AccEmpByDatabase", "on", P + "rc_AccEmployees", key,
                    P + "txt_Complain", "Complaint " + key, P + "txt_CompInvBy", "HR", P + "ddl_ActionStep", "2", P + "ddl_Conclusion", "1");
                Assert.Equal("Record Updated Successfully", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                // The filter on `DSC_STATUS` 2 returns no row unless the case is closed, and the
                // date comparison then fails.
                Assert.Equal(DateTime.Today.AddDays(10), Convert.ToDateTime(Scalar("SELECT DSC_CLOSED_MONTH FROM EMP_DISCIPLINARY WHERE DSC_ID = '" + id + "' AND DSC_STATUS = '2'")));
                // The complainant changed on the edit: his section is stored with the case.
                Assert.Equal(key, Scalar("SELECT DSC_UC FROM EMP_DISCIPLINARY WHERE DSC_ID = '" + id + "'"));

                site.PostBack("", P + "btnBack", "Back");
                // Status 2 now lists the same case as `Closed`.
                site.PostBack(P + "SearchDisciplinary", P + "rb_DisciplinaryType", "1", P + "rc_Status", "2");
                Assert.Contains("<td>" + key + "</td><td></td><td>Telecom</td><td>Severe</td><td>Closed</td>", site.Html);

                // The disciplinary report of harassment cases opens the viewer, which shows the case.
                site.Get("Disciplinary/ParameterForm_Disciplinary.aspx?M=10&S=0" + site.Url.Query.Substring(site.Url.Query.IndexOf("&sys=")));
                // The view postback only writes the viewer URL into the page, so the test opens it
                // directly next.
                site.PostBack(P + "ViewDisciplinary", P + "rc_DisciplinaryType", "1");
                Assert.Contains("../Home/ViewReport.aspx?ReportName=HarrassmentReport&DisciplinaryType=1", site.Html);
                site.Get("Home/ViewReport.aspx?ReportName=HarrassmentReport&DisciplinaryType=1");
                Assert.Contains("<td>Complaint " + key + "</td>", site.Html);
            }
            finally
            {
                // History rows go first, because their subquery finds cases through rows the next
                // line deletes.
                Site.Exec("DELETE FROM EMP_DISCIPLINARY_HISTORY WHERE DSC_ID IN (SELECT DSC_ID FROM EMP_DISCIPLINARY WHERE DSC_COMPLAIN = 'Complaint " + key + "')");
                Site.Exec("DELETE FROM EMP_DISCIPLINARY WHERE DSC_COMPLAIN = 'Complaint " + key + "'");
                Site.Exec("DELETE FROM SETUP_EMPLOYEE WHERE EMP_ID IN ('" + key + "', '" + key + "C')");
                // The placement and section are removed last, after the employees and the cases
                // that stored the section.
                Site.Exec("DELETE FROM SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID = '" + key + "C'");
                Site.Exec("DELETE FROM SETUP_SECTION WHERE SEC_ID = '" + key + "'");
            }
        }
    }
}
