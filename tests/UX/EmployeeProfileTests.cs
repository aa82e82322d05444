using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;
using static TORSADEX.HR.HRIS.UX.Tests.Site;
using static TORSADEX.HR.HRIS.UX.Tests.Fixtures;

namespace TORSADEX.HR.HRIS.UX.Tests
{
    /// <summary>The self-service profile screens: the employee signed in sees his own record and adds to it, as a change pending approval where the screen asks for one.</summary>
    public class EmployeeProfileTests
    {
        /// <summary>A session signed in as the employee's own user (ux16self), through the test sign-in as Site.SignedIn.</summary>
        static Site SignedInAsSelf()
        {
            Site.Exec("INSERT IGNORE INTO ADMIN_USERS (USER_ID, USER_FIRST_NAME, USER_LAST_NAME, USER_EMAIL, USER_PASSWORD) VALUES ('ux16self', 'Own', 'Profile', 'ux16self@example.com', 'secret')");
            return Site.SignedIn("ux16self");
        }

        /// <summary>The post-back name of the grid's control whose id ends so (in its first row that has one: a row, or the add row).</summary>
        static string Footer(Site site, string grid, string id)
        {
            return Regex.Match(site.Html, "(ctl00\\$ContentPlaceHolder1\\$" + grid + "\\$ctl\\d+\\$" + id + ")[\"&]").Groups[1].Value;
        }

        /// <summary>
        /// In the grid's add row the fields given (id, value pairs) are filled and Add clicked: the row lists the text shown.
        /// Its Edit clicked, the edit boxes (id, value pairs) set and Update clicked: the record opened again lists the first
        /// value. Its Delete clicked (where asked): the value is no longer listed. The page's messages after the steps.
        /// </summary>
        static string Walk(Site site, string grid, string sfx, string shown, string[] edit, bool delete, params string[] fields)
        {
            List<string> said = new List<string>();
            site.PostBack(Footer(site, grid, "lnkAdd" + sfx), Named(site, grid, fields));
            said.Add(Message(site));
            Assert.True(site.Html.Contains(">" + shown + "</span>"), Message(site));
            Click(site, Footer(site, grid, "lnkEdit" + sfx));
            Click(site, Footer(site, grid, sfx == "EFI" ? "lnkUpdateFEI" : "lnkUpdate" + sfx), Named(site, grid, edit));
            said.Add(Message(site));
            site.Get(site.Url.PathAndQuery);
            Assert.True(site.Html.Contains(">" + edit[1] + "</span>"), string.Join("|", said));
            if (!delete) return string.Join("|", said);
            Click(site, Footer(site, grid, "lnkDelete" + sfx));
            said.Add(Message(site));
            Assert.True(!site.Html.Contains(">" + edit[1] + "</span>"), string.Join("|", said));
            return string.Join("|", said);
        }

        /// <summary>The (id, value) pairs with each id replaced by the post-back name of the grid's control so named.</summary>
        static string[] Named(Site site, string grid, string[] fields)
        {
            string[] named = (string[])fields.Clone();
            for (int i = 0; i < named.Length; i += 2) named[i] = Footer(site, grid, named[i]);
            return named;
        }

        /// <summary>Clicks the image button of that post-back name as a browser does (the point clicked is posted).</summary>
        static void Click(Site site, string name, params string[] fields)
        {
            site.PostBack("", fields.Concat(new[] { name + ".x", "1", name + ".y", "1" }).ToArray());
        }

        // HR fills a hired employee's record on Pers/Employee (its grids had no columns, add row or commands): a
        // qualification, an experience, a family member (of a blood group db/ gives: none was listed, "Blood cannot be empty") and a
        // passport are added in their sections' add rows and listed, edited in their rows and deleted.
        [Fact]
        public void Employee_SectionsAddedListedEditedDeleted()
        {
            string k = SelfServiceScreenTests.Key("U39P");
            Site.Exec("INSERT INTO SETUP_QUALIFICATION (QLF_ID, QLF_CODE, QLF_TITLE, CPY_ID) VALUES ('" + k + "', '" + k + "', 'BSc " + k + "', 1)");
            Site.Exec("INSERT INTO SETUP_INSTITUTE (IST_ID, IST_CODE, IST_NAME, IST_STATUS) VALUES ('" + k + "', '" + k + "', 'College " + k + "', 1)");
            Site.Exec("INSERT INTO SYS_SETUP_EMP_RELATION (RLA_ID, RLA_CODE, RLA_TITLE) VALUES ('" + k + "', '" + k + "', 'Son " + k + "')");
            string emp = "(SELECT EMP_ID FROM SETUP_EMPLOYEE WHERE EMP_CODE = '" + k + "')";
            try
            {
                SelfServiceScreenTests.Hired(k);
                Site site = Open("Pers/Employee.aspx?id=" + Scalar("SELECT EMP_ID FROM SETUP_EMPLOYEE WHERE EMP_CODE = '" + k + "'") + "&M=5&S=1");
                Assert.Equal("Record Saved Successfully|Record Updated Successfully|Record Deleted Successfully", Walk(site, "RadGridQaul", "Qual", "BSc " + k,
                    new[] { "txtEditQualificationMajor", "Chemistry" }, true, "ddlAddQualification", k, "ddlAddInstitute", k, "txtAddQualificationMajor", "Physics",
                    "txtAddQualificationPassOut", "2010", "txtAddQualificationResult", "First"));
                Assert.Equal("Record Saved Successfully|Record Updated Successfully|Record Deleted Successfully", Walk(site, "RadGridExp", "Exp", "Acme " + k,
                    new[] { "txtEditExpEmployer", "Beta " + k }, true, "txtAddExpEmployer", "Acme " + k, "txtAddJobTitle", "Clerk",
                    "txtFromDateAdd\\$dateInput", "2015-01-01", "txtToDateAdd\\$dateInput", "2019-12-31"));
                Assert.Equal("Record Saved Successfully|Record Updated Successfully|Record Deleted Successfully", Walk(site, "GridFamily", "EFI", "Son " + k,
                    new[] { "txtEditEFIName", "Child " + k }, true, "txtAddEFIName", "Kid " + k, "ddlAddEFIRla", k, "txtAddEFIEmail", "kid@example.com", "txtAddEFIFaxno", "555", "ddlAddBloodGroup", Regex.Match(site.Html, "<option value=\"([^\"]+)\">[^<]*O Positive").Groups[1].Value, "txtExpiryDateAdd\\$dateInput", "2012-05-06"));
                Assert.Equal("Record Saved Successfully|Record Updated Successfully|Record Deleted Successfully", Walk(site, "RadGridPass", "Pass", "P" + k,
                    new[] { "txtEditPassNumber", "Q" + k }, true, "txtAddPassNumber", "P" + k, "txtPassIssueDateAdd\\$dateInput", "2020-01-01",
                    "txtPassExpiryDateAdd\\$dateInput", "2030-01-01", "ddlAddPassCountry", k, "ddlAddPassIssuePlace", k));
            }
            finally
            {
                foreach (string t in new[] { "SETUP_EMP_QUALIFICATION", "SETUP_EMP_EXPERIENCE", "SETUP_EMP_FAMILYINFO", "SETUP_EMP_PASSPORT" })
                    Site.Exec("DELETE FROM " + t + " WHERE EMP_ID IN " + emp);
                SelfServiceScreenTests.Remove(k);
                foreach (string t in new[] { "SETUP_QUALIFICATION:QLF", "SETUP_INSTITUTE:IST", "SYS_SETUP_EMP_RELATION:RLA" })
                    Site.Exec("DELETE FROM " + t.Split(':')[0] + " WHERE " + t.Split(':')[1] + "_ID = '" + k + "'");
            }
        }

        // Assign JD gives the hired employee a job position and his superior; his record then opens (it answered 500,
        // KeyNotFoundException 'RT_TITLE') and its Assign JD section lists the reporting row, which is deleted there; HR adds
        // it again in the section's add row: the type and the job chosen, the superior lists offer the job's superior (the
        // type's RT_JDTAG was missing: "Column 'RT_JDTAG' does not belong to table"), who is chosen and stored.
        [Fact]
        public void Employee_OpensAfterAssignJd_ListsAndDeletesTheReporting()
        {
            string k = SelfServiceScreenTests.Key("U39J");
            try
            {
                SelfServiceScreenTests.Hired(k);
                Employee();
                Site.Exec("INSERT IGNORE INTO JPFL_JD (JD_ID, JD_CODE, JD_TITLE, DPT_ID, JD_STATUS, JBT_ID_FUNC, JBT_ID_ADMIN, CPY_ID) VALUES ('UXJM23', 'UXJM23', 'Branch manager', 'UXP23', 1, NULL, NULL, 1), ('UXJD23', 'UXJD23', 'Cashier', 'UXP23', 1, 'UXJM23', 'UXJM23', 1)");
                Site site = Site.SignedIn();
                Opened(site, "Pers/AssignJD.aspx?M=5&S=1");
                string check = Regex.Match(site.PostBack(P + "btnSearch", P + "Employe_Code", k), "name=\"([^\"]*chkStatus)\"").Groups[1].Value;
                site.PostBack(P + "ddll_Jobpostion", P + "ddll_Jobpostion", "UXJD23", P + "Employe_Code", k);
                site.PostBack(P + "Btn_ApplyJD", check, "on", P + "ddlreportingtype", "0", P + "ddl_ReportTo", "UXA23", P + "Employe_Code", k);
                Assert.Equal("Record Saved Successfully.", Message(site));
                string record = "Pers/Employee.aspx?id=" + Scalar("SELECT EMP_ID FROM SETUP_EMPLOYEE WHERE EMP_CODE = '" + k + "'") + "&M=5&S=1";
                Opened(site, record);
                Assert.Matches(">Immediate Supervisor</span>.*>Cashier</span>.*>Approving Manager \\( UXA23 \\) </span>", site.Html);
                Click(site, Footer(site, "RadGridAssignJd", "lnkDeleteAssignId"));
                Assert.Equal("Record Deleted Successfully", Message(site));
                Assert.Equal(0L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM SETUP_EMP_JD_DETAIL WHERE EMP_ID IN (SELECT EMP_ID FROM SETUP_EMPLOYEE WHERE EMP_CODE = '" + k + "')")));
                site.PostBack(Footer(site, "RadGridAssignJd", "ddlAddReportingType"), Footer(site, "RadGridAssignJd", "ddlAddReportingType"), "0");
                site.PostBack(Footer(site, "RadGridAssignJd", "ddlAddJD"), Footer(site, "RadGridAssignJd", "ddlAddJD"), "UXJD23");
                Assert.Matches("ddlAddAdminReporting\"[^>]*>[^/]*/option><option value=\"UXA23\">", site.Html);
                site.PostBack(Footer(site, "RadGridAssignJd", "lnkAddAssignId"), Named(site, "RadGridAssignJd", new[] { "ddlAddAdminReporting", "UXA23", "ddlAddFuncReporting", "UXA23", "ddlAddLevel", "0" }));
                Assert.Equal("Record Saved Successfully", Message(site));
                Assert.Matches(">Immediate Supervisor</span>.*>Cashier</span>.*>Approving Manager \\( UXA23 \\) </span>", site.Html);
                Assert.Equal("UXA23", Scalar("SELECT EMP_ADMINID FROM SETUP_EMP_JD_DETAIL WHERE RT_ID = 0 AND EMP_ID IN (SELECT EMP_ID FROM SETUP_EMPLOYEE WHERE EMP_CODE = '" + k + "')"));
            }
            finally
            {
                Site.Exec("DELETE FROM SETUP_EMP_JD_DETAIL WHERE EMP_ID IN (SELECT EMP_ID FROM SETUP_EMPLOYEE WHERE EMP_CODE = '" + k + "')");
                SelfServiceScreenTests.Remove(k);
            }
        }

        // The HR record's reporting row opened with Edit and another type chosen (titled other than "Immediate") lists the type's
        // functional superiors in its functional list, as the add row does (it listed the type's administrative superiors).
        [Fact]
        public void Employee_ReportingRowEdited_TypeChosen_FunctionalSuperiorsListed()
        {
            string k = SelfServiceScreenTests.Key("U74F");
            try
            {
                SelfServiceScreenTests.Hired(k);
                Employee();
                Site.Exec("UPDATE JPFL_JD SET DPT_ID = 'UXP23' WHERE JD_ID = '" + k + "'");
                Site.Exec("INSERT IGNORE INTO SYS_SETUP_REPORTING_TYPE (RT_ID, RT_TITLE, RT_JDTAG) VALUES (7405, 'Dotted line', 0)");
                Site.Exec("INSERT INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, ACG_ID) VALUES ('" + k + "F', '" + k + "F', 'Fay', 'Func', '1')");
                Site.Exec("INSERT INTO SETUP_EMP_JD_DETAIL (RT_ID, EMP_ID, EMP_ADMINID, EMP_FUNCID, RT_TYPETAG) SELECT 7405, EMP_ID, 'UXA23', 'UXA23', '1' FROM SETUP_EMPLOYEE WHERE EMP_CODE = '" + k + "'");
                Site.Exec("INSERT INTO SETUP_EMP_JD_DETAIL (RT_ID, EMP_ID, EMP_ADMINID, EMP_FUNCID, RT_TYPETAG) VALUES (0, '" + k + "F', 'UXA23', '" + k + "F', '1')");
                Site site = Site.SignedIn();
                Opened(site, "Pers/Employee.aspx?id=" + Scalar("SELECT EMP_ID FROM SETUP_EMPLOYEE WHERE EMP_CODE = '" + k + "'") + "&M=5&S=1");
                Click(site, Footer(site, "RadGridAssignJd", "lnkEditAssignId"));
                string type = Footer(site, "RadGridAssignJd", "ddlEditReportingType");
                site.PostBack(type, type, "0");
                Assert.Matches("(?s)<select name=\"[^\"]*\\$ddlEditFuncReporting\"[^>]*>(?:(?!</select>).)*<option value=\"" + k + "F\"", site.Html);
            }
            finally
            {
                Site.Exec("DELETE FROM SETUP_EMP_JD_DETAIL WHERE EMP_ID = '" + k + "F' OR EMP_ID IN (SELECT EMP_ID FROM SETUP_EMPLOYEE WHERE EMP_CODE = '" + k + "')");
                Site.Exec("DELETE FROM SETUP_EMPLOYEE WHERE EMP_ID = '" + k + "F'");
                Site.Exec("DELETE FROM SYS_SETUP_REPORTING_TYPE WHERE RT_ID = 7405");
                SelfServiceScreenTests.Remove(k);
            }
        }

        // The record's other sections (their grids declared no columns either): a skill, a health entry, a driving licence,
        // a card, a contact person, an insurance plan and a training are added, listed, edited and deleted; a reference is
        // added and edited (the code deletes a reference only with its evidence).
        [Fact]
        public void Employee_OtherSectionsAddedEditedDeleted()
        {
            string k = SelfServiceScreenTests.Key("U39O");
            Site.Exec("INSERT INTO SETUP_SKILLS (SKL_ID, SKL_CODE, SKL_TITLE, CPY_ID) VALUES ('" + k + "', '" + k + "', 'Typing " + k + "', 1)");
            Site.Exec("INSERT INTO SETUP_CUSTOM_CARDTYPE (CRDT_ID, CRDT_CODE, CRDT_TITLE) VALUES ('" + k + "', '" + k + "', 'Club " + k + "')");
            Site.Exec("INSERT INTO SETUP_INSURANCE_PLAN (PLAN_ID, PLAN_CODE, IP_PANELORGANIZATION) VALUES ('" + k + "', '" + k + "', 'Panel " + k + "')");
            string done = "Record Saved Successfully|Record Updated Successfully|Record Deleted Successfully";
            try
            {
                SelfServiceScreenTests.Hired(k);
                Site site = Open("Pers/Employee.aspx?id=" + Scalar("SELECT EMP_ID FROM SETUP_EMPLOYEE WHERE EMP_CODE = '" + k + "'") + "&M=5&S=1");
                Assert.Equal(done, Walk(site, "RadGridSkills", "Skill", "Typing " + k, new[] { "txtEditSkillLevel", "Expert" }, true, "ddlAddSkill", k, "txtAddSkillLevel", "Good"));
                Assert.Equal(done, Walk(site, "RadGridHealth", "Health", "Asthma " + k, new[] { "txtEditHealthDesc", "Flu " + k }, true, "txtAddHealthDesc", "Asthma " + k));
                Assert.Equal(done, Walk(site, "RadGridDriv", "Driv", "D" + k, new[] { "txtEditDLNumber", "E" + k, "ddlEditDLType", "LTV" }, true, "txtAddDLNumber", "D" + k,
                    "ddlAddDLType", "HTV", "ddlAddCountry", k, "txtIssueDateAdd\\$dateInput", "2020-01-01", "txtExpiryDateAdd\\$dateInput", "2030-01-01", "txtAddIssuePlace", "Town"));
                Assert.Equal(done, Walk(site, "RadGridCardInfo", "Card", "C" + k, new[] { "txtEditCardNumber", "F" + k }, true, "txtAddCardNumber", "C" + k, "ddlAddCardType", k,
                    "ddlAddCountry", k, "ddlAddCity", k, "txtIssueDateAdd\\$dateInput", "2020-01-01", "txtExpiryDateAdd\\$dateInput", "2030-01-01"));
                Assert.Equal(done, Walk(site, "RadGridCont", "Cont", "Aunt " + k, new[] { "txtEditContName", "Uncle " + k }, true, "txtAddContName", "Aunt " + k,
                    "txtAddRelation", "Aunt", "txtAddContAdd", "Street", "txtAddContCell", "555", "txtAddSecondryNo", "556"));
                Assert.Equal("Record Saved Successfully|Record Updated Successfully", Walk(site, "RadGridEmpRef", "Ref", "Ref " + k, new[] { "txtEditRefName", "Reff " + k }, false,
                    "txtAddRefName", "Ref " + k, "txtAddRefComp", "Acme", "txtAddRefDesig", "Boss", "txtAddRefAddr", "St", "txtAddRefCell", "5", "txtAddRefCnic", "35202-1234567-1"));
                Assert.Equal(done, Walk(site, "RadGridINSPLANE", "EFI", "Plan " + k, new[] { "txtEditEIPPLAN", "Cover " + k }, true, "txtAddEIPPLAN", "Plan " + k,
                    "ddlAddEIPPanelORG", k, "txtExpiryDateAdd1\\$dateInput", "2030-01-01"));
                Assert.Equal("Record Saved SuccessFull ... |Record Updated Successfully|Record Deleted Successfully", Walk(site, "raddgvTraining", "Trn", "Fully Trained",
                    new[] { "ddl_EditTrnStatus", "Un-trained" }, true, "radDTPICKER\\$dateInput", "2020-01-01", "ddlAddYear", "2020", "ddlAddTransType", "Induction Training ",
                    "ddlAddTransStatus", "Fully Trained"));
            }
            finally
            {
                foreach (string t in new[] { "SETUP_EMP_SKILLS", "SETUP_EMP_HEALTHHISTORY", "SETUP_EMP_DRIVINGLICENSE", "SETUP_EMP_OTHERCARDS", "SETUP_EMP_REFERENCES", "SETUP_EMPLOYEE_INS_PLAN", "SETUP_EMP_TRAINING" })
                    Site.Exec("DELETE FROM " + t + " WHERE EMP_ID IN (SELECT EMP_ID FROM SETUP_EMPLOYEE WHERE EMP_CODE = '" + k + "')");
                SelfServiceScreenTests.Remove(k);
                foreach (string t in new[] { "SETUP_SKILLS:SKL", "SETUP_CUSTOM_CARDTYPE:CRDT", "SETUP_INSURANCE_PLAN:PLAN" })
                    Site.Exec("DELETE FROM " + t.Split(':')[0] + " WHERE " + t.Split(':')[1] + "_ID = '" + k + "'");
            }
        }

        // Two cards of one type added on the record get their own numbers (the next number was read from the driving licences,
        // so both were 1) and editing the first leaves the second as it was (the update keyed on employee, number and type
        // rewrote both).
        [Fact]
        public void Employee_TwoCardsOfOneType_KeptApart()
        {
            string k = SelfServiceScreenTests.Key("U46C");
            Site.Exec("INSERT INTO SETUP_CUSTOM_CARDTYPE (CRDT_ID, CRDT_CODE, CRDT_TITLE) VALUES ('" + k + "', '" + k + "', 'Club " + k + "')");
            try
            {
                SelfServiceScreenTests.Hired(k);
                Site site = Open("Pers/Employee.aspx?id=" + Scalar("SELECT EMP_ID FROM SETUP_EMPLOYEE WHERE EMP_CODE = '" + k + "'") + "&M=5&S=1");
                foreach (string card in new[] { "C" + k, "D" + k })
                {
                    site.PostBack(Footer(site, "RadGridCardInfo", "lnkAddCard"), Named(site, "RadGridCardInfo", new[] { "txtAddCardNumber", card, "ddlAddCardType", k,
                        "ddlAddCountry", k, "ddlAddCity", k, "txtIssueDateAdd\\$dateInput", "2020-01-01", "txtExpiryDateAdd\\$dateInput", "2030-01-01" }));
                    Assert.Equal("Record Saved Successfully", Message(site));
                }
                Click(site, Footer(site, "RadGridCardInfo", "lnkEditCard"));
                Click(site, Footer(site, "RadGridCardInfo", "lnkUpdateCard"), Named(site, "RadGridCardInfo", new[] { "txtEditCardNumber", "E" + k }));
                Assert.Equal("Record Updated Successfully", Message(site));
                site.Get(site.Url.PathAndQuery);
                Assert.Matches(new Regex(">1</span>.*>E" + k + "</span>.*>2</span>.*>D" + k + "</span>", RegexOptions.Singleline), site.Html);
            }
            finally
            {
                Site.Exec("DELETE FROM SETUP_EMP_OTHERCARDS WHERE EMP_ID IN (SELECT EMP_ID FROM SETUP_EMPLOYEE WHERE EMP_CODE = '" + k + "')");
                SelfServiceScreenTests.Remove(k);
                Site.Exec("DELETE FROM SETUP_CUSTOM_CARDTYPE WHERE CRDT_ID = '" + k + "'");
            }
        }

        // A reference with its evidence (no script set HEvi, so the evidence window never opened, and the delete, which
        // removes the evidence first, removed no reference): Add runs AttachEvidence, which sets HEvi to 1 when the user
        // answers its confirm with OK; the saved reference opens the evidence page, where a file is attached and opens
        // again; the reference is then deleted with its evidence and the evidence's stored file (looked up after its record
        // was removed, the file was not found and stayed).
        [Fact]
        public void Employee_ReferenceAddedWithEvidence_ThenDeleted()
        {
            string k = SelfServiceScreenTests.Key("U45R");
            string emp = "(SELECT EMP_ID FROM SETUP_EMPLOYEE WHERE EMP_CODE = '" + k + "')";
            try
            {
                SelfServiceScreenTests.Hired(k);
                Site site = Open("Pers/Employee.aspx?id=" + Scalar("SELECT EMP_ID FROM SETUP_EMPLOYEE WHERE EMP_CODE = '" + k + "'") + "&M=5&S=1");
                string add = Footer(site, "RadGridEmpRef", "lnkAddRef");
                Assert.Contains("<a id=\"" + add.Replace('$', '_') + "\" onclick=\"AttachEvidence();\"", site.Html);
                Assert.Contains("function AttachEvidence() { document.getElementById('ctl00_ContentPlaceHolder1_HEvi').value = confirm(", site.Html);
                Assert.Contains("id=\"ctl00_ContentPlaceHolder1_HEvi\"", site.Html);
                site.PostBack(add, Named(site, "RadGridEmpRef", new[] { "txtAddRefName", "Ref " + k, "txtAddRefComp", "Acme", "txtAddRefDesig", "Boss", "txtAddRefAddr", "St",
                    "txtAddRefCell", "5", "txtAddRefCnic", "35202-1234567-1" }).Concat(new[] { P + "HEvi", "1" }).ToArray());
                Assert.Equal("Record Saved Successfully", Message(site));
                string record = site.Url.PathAndQuery;
                site.Get("Pers/" + PopUp(site, "EmpAttachReferenceEvidence.aspx"));
                site.PostFile("btnUpload", "fuDoc", "letter.pdf", "%PDF letter " + k, "txtDescription", "Letter");
                Assert.Equal("Evidence Attached Successfully", site.Text("lblMessage"));
                Assert.StartsWith("%PDF letter " + k, site.PostBack(Regex.Match(site.Html, "__doPostBack\\(&#39;([^&]*lnkOpen)&#39;").Groups[1].Value));
                string file = "Docs/EmpRefEvidences/" + Scalar("SELECT CONCAT(EVD_GUID, EVD_EXT) FROM SETUP_EMP_REFERENCE_DOCS WHERE EMP_ID IN " + emp);
                site.Get(record);
                Assert.True(site.Html.Contains("$lnkViewRef\""), "the saved evidence marks the reference");
                Click(site, Footer(site, "RadGridEmpRef", "lnkDeleteRef"));
                Assert.Equal("Record Deleted Successfully", Message(site));
                Assert.Equal(0L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM SETUP_EMP_REFERENCES WHERE EMP_ID IN " + emp)));
                Assert.Equal(0L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM SETUP_EMP_REFERENCE_DOCS WHERE EMP_ID IN " + emp)));
                Assert.DoesNotContain("%PDF letter " + k, site.Get(file));
            }
            finally
            {
                Site.Exec("DELETE FROM SETUP_EMP_REFERENCE_DOCS WHERE EMP_ID IN " + emp);
                Site.Exec("DELETE FROM SETUP_EMP_REFERENCES WHERE EMP_ID IN " + emp);
                SelfServiceScreenTests.Remove(k);
            }
        }

        // The HR profile's references: each row shows the evidence button by its own reference's evidence tag (the first
        // has evidence, the second none).
        [Fact]
        public void Employee_ReferenceEvidenceButton_ByOwnTag()
        {
            string id = "UX" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Site.Exec("INSERT INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, ACG_ID) VALUES ('" + id + "', '" + id + "', 'Ref', '1')");
            Site.Exec("INSERT INTO SETUP_EMP_REFERENCES (EMP_ID, REF_SEQ_NO, REF_NAME, REF_EVIDENCE_TAG) VALUES ('" + id + "', 1, 'With', 1), ('" + id + "', 2, 'Without', 0)");
            try
            {
                Site site = Open("Pers/Employee.aspx?id=" + id + "&M=5&S=1");
                Assert.Equal(1, Regex.Matches(site.Html, "\\$lnkViewRef\"").Count);
            }
            finally { Site.Exec("DELETE FROM SETUP_EMP_REFERENCES WHERE EMP_ID = '" + id + "'"); RemoveEmployee(id); }
        }

        // The employee's benefits: the general benefits he has (union, bonus) in pairs, provident fund membership; not a
        // pension member (flag 0).
        [Fact]
        public void EmpBenefitInfo_ShowsOwnBenefits()
        {
            string id = "UX" + Guid.NewGuid().ToString("N").Substring(0, 8);
            ProfileEmployee(id, "ux16self");
            Site.Exec("UPDATE SETUP_EMPLOYEE SET EMP_UNION = 1, EMP_BONUS = 1, EMP_PF_MEMEBER = 1, EMP_PENSION_MEMBER = 0 WHERE EMP_ID = '" + id + "'");
            Site.Exec("INSERT INTO SETUP_EMPLOYEEPLACEMENT (EMP_ID, PL_PERIOD) VALUES ('" + id + "', 1)");
            try
            {
                Site site = Open("Ess/EmpBenefitInfo.aspx?M=7&S=0", SignedInAsSelf());
                Assert.Equal("Union Yes Bonus Yes", string.Join(" ", new[] { "Label1", "Label2", "Label3", "Label4" }.Select(l => site.Text("ctl00_ContentPlaceHolder1_" + l))));
                Assert.Equal("Yes", site.Text("ctl00_ContentPlaceHolder1_lblPFMember"));
                Assert.Equal("", site.Text("ctl00_ContentPlaceHolder1_lblPenMember"));
            }
            finally { RemoveEmployee(id); }
        }

        // The employee's driving licences: a licence added in the grid's footer is stored and listed; it needs its country.
        [Fact]
        public void DrivingLicenseInfo_AddsLicence_NeedsCountry()
        {
            string id = "UX" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Site.Exec("INSERT INTO SETUP_COUNTRY (CON_ID, CON_CODE, CON_TITLE, CPY_ID) VALUES ('" + id + "', '" + id + "', 'Land " + id + "', 1)");
            try
            {
                Site site = Open("Ess/DrivingLicenseInfo.aspx?M=7&S=0");
                string f = Regex.Match(site.Html, "name=\"([^\"]+\\$)lnkAddDriv\"").Groups[1].Value;
                string[] licence = { f + "lnkAddDriv.x", "1", f + "lnkAddDriv.y", "1", f + "txtAddDLNumber", id, f + "ddlAddDLType", "HTV",
                    f + "txtIssueDateAdd$dateInput", "2020-01-10", f + "txtExpiryDateAdd$dateInput", "2030-01-10", f + "txtAddIssuePlace", "Town" };
                site.PostBack("", licence);
                Assert.Contains("Please Select Driving Licence Country", site.Html);
                site.PostBack("", licence.Concat(new[] { f + "ddlAddCountry", id }).ToArray());
                Assert.Equal(id, Scalar("SELECT CON_ID FROM SETUP_EMP_DRIVINGLICENSE WHERE EDL_NUMBER = '" + id + "'"));
                Assert.Contains(">" + id + "</span>", site.Html);
            }
            finally
            {
                Site.Exec("DELETE FROM SETUP_EMP_DRIVINGLICENSE WHERE EDL_NUMBER = '" + id + "'");
                Site.Exec("DELETE FROM SETUP_COUNTRY WHERE CON_ID = '" + id + "'");
            }
        }

        // The ESS profile: an employee signed in saves his own record; refused without the date of birth the rules require.
        [Fact]
        public void EmergencyContact_SavesOwnProfile_RefusesEmptyDateOfBirth()
        {
            string id = "UX" + Guid.NewGuid().ToString("N").Substring(0, 8);
            ProfileEmployee(id, "ux16self");
            try
            {
                Site site = Open("Ess/EmergencyContact.aspx?M=7&S=0", SignedInAsSelf());
                Assert.Contains("value=\"Old\" name=\"ctl00$ContentPlaceHolder1$txtFirstName\"", site.Html);
                site.PostBack(P + "Save", Profile(id, "Imran", ""));
                Assert.Equal("Please Enter Date Of Birth", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                site.PostBack(P + "Save", Profile(id, "Imran", "1990-02-03"));
                Assert.Equal("Record Updated Successfully", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                Assert.Equal("Nadia Khan Imran 1990-02-03 Street 1 nadia@example.com " + id + " " + id, Scalar(SavedProfile + id + "'"));
                Assert.Equal("Imran", Scalar("SELECT em_sfather FROM EMPBASIC_EMPLOYEE WHERE em_semployee = '" + id + "'"));
            }
            finally { RemoveEmployee(id); }
        }

        // Family information (self-service): a member needs a name; added, it waits as a pending request and is listed
        // among the user's family with its pending status.
        [Fact]
        public void FamilyInfo_AddsPendingMember_NameRequired()
        {
            string code = NewKey();
            Site.Exec("INSERT INTO SYS_SETUP_GENDER (GEN_ID, GEN_CODE, GEN_TITLE) VALUES ('" + code + "', '" + code + "', 'Female " + code + "')");
            try
            {
                Site site = Open("Ess/FamilyInfo.aspx?M=7&S=0");
                site.ClickTab("Add New");
                site.PostBack(P + "SaveChanges", P + "EFI_NAME", "", P + "RLA_ID", "5", P + "GEN_ID", code);
                Assert.Equal("Name cannot be empty", Message(site));
                site.PostBack(P + "SaveChanges", P + "EFI_NAME", "Kid " + code, P + "RLA_ID", "5", P + "GEN_ID", code);
                Assert.Equal("Add request is pending.", Message(site));
                Assert.Equal("Submit", Scalar("SELECT ACTION_TAG FROM SETUP_EMP_FAMILYINFO_PENDING WHERE EMP_ID = 'UXT1' AND EFI_NAME = 'Kid " + code + "' AND GEN_ID = '" + code + "'"));
                Assert.Matches("<td>Kid " + code + "</td><td>[^<]+</td><td>Female " + code + "</td>.*?<td>Pending</td>", site.Html);
            }
            finally
            {
                Site.Exec("DELETE FROM SETUP_EMP_FAMILYINFO_PENDING WHERE GEN_ID = '" + code + "'");
                Site.Exec("DELETE FROM SYS_SETUP_GENDER WHERE GEN_ID = '" + code + "'");
            }
        }

        // Family information (self-service): a member saved without a date of birth is shown again when the page opens
        // (the grid's empty-cell placeholder was read as his date and the page failed).
        [Fact]
        public void FamilyInfo_MemberWithoutBirthDateOpensAgain()
        {
            string code = NewKey();
            Site.Exec("INSERT INTO SYS_SETUP_GENDER (GEN_ID, GEN_CODE, GEN_TITLE) VALUES ('" + code + "', '" + code + "', 'Female " + code + "')");
            try
            {
                Site site = Open("Ess/FamilyInfo.aspx?M=7&S=0");
                site.ClickTab("Add New");
                site.PostBack(P + "SaveChanges", P + "EFI_NAME", "Kid " + code, P + "RLA_ID", "5", P + "GEN_ID", code);
                Assert.Equal("Add request is pending.", Message(site));
                Opened(site, "Ess/FamilyInfo.aspx?M=7&S=0");
                Assert.Contains("value=\"Kid " + code + "\"", site.Html);
            }
            finally
            {
                Site.Exec("DELETE FROM SETUP_EMP_FAMILYINFO_PENDING WHERE GEN_ID = '" + code + "'");
                Site.Exec("DELETE FROM SYS_SETUP_GENDER WHERE GEN_ID = '" + code + "'");
            }
        }

        // Self-service views of the user's own record: employment dates (with no appointment date the join date stands
        // for it) and the placement of the current period.
        [Fact]
        public void EmploymentAndPlacementInfo_ShowOwnRecord()
        {
            string code = NewKey();
            Site.Exec("UPDATE SETUP_EMPLOYEE SET EMP_JOINDATE = '2020-01-15', EMP_APPOINTMENTDATE = NULL WHERE EMP_ID = 'UXT1'");
            Site.Exec("INSERT INTO SETUP_DEPARTMENT (DPT_ID, DPT_CODE, DPT_TITLE) VALUES ('" + code + "', '" + code + "', 'Dept " + code + "')");
            Site.Exec("INSERT INTO SETUP_EMPLOYEEPLACEMENT (EMP_ID, PL_PERIOD, PL_DEPARTMENT) VALUES ('UXT1', 12, '" + code + "')");
            try
            {
                Site site = Open("Ess/EmploymentInfo.aspx?M=7&S=0");
                Assert.Equal("15-Jan-2020", site.Text("ctl00_ContentPlaceHolder1_lblJoinDate"));
                Assert.Equal("15-Jan-2020", site.Text("ctl00_ContentPlaceHolder1_lblAppDate"));
                site = Open("Ess/EmpPlacementInfo.aspx?M=7&S=0");
                Assert.Contains("value=\"Dept " + code + "\" name=\"ctl00$ContentPlaceHolder1$lblDepartment\"", site.Html);
            }
            finally
            {
                Site.Exec("DELETE FROM SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID = 'UXT1' AND PL_DEPARTMENT = '" + code + "'");
                Site.Exec("DELETE FROM SETUP_DEPARTMENT WHERE DPT_ID = '" + code + "'");
                Site.Exec("UPDATE SETUP_EMPLOYEE SET EMP_JOINDATE = NULL WHERE EMP_ID = 'UXT1'");
            }
        }

        // Health history (self-service profile): the add row refuses an empty description; an entry with a disability is
        // saved for the user and listed.
        [Fact]
        public void HealthHistory_AddsEntry_DescriptionRequired()
        {
            string name = "Asthma " + NewKey();
            try
            {
                Site site = Open("Ess/HealthHistory.aspx?M=7&S=0");
                site.PostBack(Footer(site, "RadGridHealth", "lnkAddHealth"), Footer(site, "RadGridHealth", "txtAddHealthDesc"), "");
                Assert.Equal("Health Description cannot be empty", Message(site));
                site.PostBack(Footer(site, "RadGridHealth", "lnkAddHealth"), Footer(site, "RadGridHealth", "txtAddHealthDesc"), name, Footer(site, "RadGridHealth", "chkAddHealthDisability"), "on");
                Assert.Equal("Record Saved Successfully", Message(site));
                Assert.Equal(1L, Convert.ToInt64(Scalar("SELECT EHH_HASDISABILITY FROM SETUP_EMP_HEALTHHISTORY WHERE EMP_ID = 'UXT1' AND EHH_DESCRIPTION = '" + name + "'")));
                Assert.Matches(name + "</span></td><td><span [^>]*>Yes</span>", site.Html);
            }
            finally { Site.Exec("DELETE FROM SETUP_EMP_HEALTHHISTORY WHERE EHH_DESCRIPTION = '" + name + "'"); }
        }

        // Health history (self-service profile): the hired employee's placement, whose job reports functionally to the
        // manager's job and which names the manager placed there as its functional supervisor, opened with Edit lists the
        // manager in its functional reporting list and has him chosen (the list was looked up by the employee's id, not his
        // job, and stayed empty).
        [Fact]
        public void HealthHistory_PlacementEdited_StoredSupervisorListedAndChosen()
        {
            string k = SelfServiceScreenTests.Key("U70S");
            try
            {
                Site site = SelfServiceScreenTests.Hired(k);
                Site.Exec("INSERT INTO JPFL_JD (JD_ID, JD_CODE, JD_TITLE, JD_STATUS, CPY_ID) VALUES ('" + k + "M', '" + k + "M', 'Manager " + k + "', 1, 1)");
                Site.Exec("UPDATE JPFL_JD SET JBT_ID_FUNC = '" + k + "M' WHERE JD_ID = '" + k + "'");
                Site.Exec("INSERT INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, ACG_ID) VALUES ('" + k + "M', '" + k + "M', 'Mona', 'Lead', '1')");
                Site.Exec("INSERT INTO SETUP_EMPLOYEEPLACEMENT (EMP_ID, PL_EMPLOYEE, PL_PERIOD, JD_ID) VALUES ('" + k + "M', '" + k + "M', 12, '" + k + "M')");
                Site.Exec("UPDATE SETUP_EMPLOYEEPLACEMENT SET JD_ID = '" + k + "', JBT_ID_FUNC = '" + k + "M' WHERE EMP_ID IN (SELECT EMP_ID FROM SETUP_EMPLOYEE WHERE EMP_CODE = '" + k + "')");
                site.Get("Ess/HealthHistory.aspx?M=7&S=0", Token(site));
                Click(site, Footer(site, "Place", "lnkEditPlace"));
                Assert.Matches("(?s)<select name=\"[^\"]*\\$ddlEditFuncToEmployee\"[^>]*>(?:(?!</select>).)*<option value=\"" + k + "M\" selected=\"selected\">[^<]*Mona", site.Html);
            }
            finally
            {
                Site.Exec("DELETE FROM SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID = '" + k + "M'");
                Site.Exec("DELETE FROM SETUP_EMPLOYEE WHERE EMP_ID = '" + k + "M'");
                Site.Exec("DELETE FROM JPFL_JD WHERE JD_ID = '" + k + "M'");
                SelfServiceScreenTests.Remove(k);
            }
        }

        // A self-service profile screen: the hired employee's placement, whose job reports functionally and administratively
        // to the manager's job, opened with Edit, the manager chosen as its functional and its administrative supervisor and
        // Update clicked: both are stored on the placement (neither was passed on nor written; the section was set twice).
        [Theory]
        [InlineData("Ess/HealthHistory.aspx?M=7&S=0")]
        [InlineData("Ess/SkillInfo.aspx?M=7&S=0")]
        [InlineData("Ess/References.aspx?M=7&S=0")]
        [InlineData("Ess/EmergencyContact.aspx?M=7&S=0")]
        [InlineData("Ess/ExperienceInfo1.aspx?M=7&S=0")]
        public void Placement_SupervisorsChosenOnEdit_Stored(string path)
        {
            string k = SelfServiceScreenTests.Key("U72S");
            string emp = "(SELECT EMP_ID FROM SETUP_EMPLOYEE WHERE EMP_CODE = '" + k + "')";
            try
            {
                Site site = SelfServiceScreenTests.Hired(k);
                Site.Exec("INSERT INTO JPFL_JD (JD_ID, JD_CODE, JD_TITLE, JD_STATUS, CPY_ID) VALUES ('" + k + "M', '" + k + "M', 'Manager " + k + "', 1, 1)");
                Site.Exec("UPDATE JPFL_JD SET JBT_ID_FUNC = '" + k + "M', JBT_ID_ADMIN = '" + k + "M' WHERE JD_ID = '" + k + "'");
                Site.Exec("INSERT INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, ACG_ID) VALUES ('" + k + "M', '" + k + "M', 'Mona', 'Lead', '1')");
                Site.Exec("INSERT INTO SETUP_EMPLOYEEPLACEMENT (EMP_ID, PL_EMPLOYEE, PL_PERIOD, JD_ID) VALUES ('" + k + "M', '" + k + "M', 12, '" + k + "M')");
                Site.Exec("UPDATE SETUP_EMPLOYEEPLACEMENT SET JD_ID = '" + k + "' WHERE EMP_ID IN " + emp);
                site.Get(path, Token(site));
                Click(site, Footer(site, "Place", "lnkEditPlace"));
                Click(site, Footer(site, "Place", "lnkUpdatePlace"), Footer(site, "Place", "ddlEditFuncToEmployee"), k + "M", Footer(site, "Place", "ddlEditAdminToEmployee"), k + "M");
                Assert.Equal(k + "M " + k + "M " + k, Scalar("SELECT CONCAT_WS(' ', JBT_ID_FUNC, JBT_ID_ADMIN, PL_LOCATION) FROM SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID IN " + emp));
            }
            finally
            {
                Site.Exec("DELETE FROM SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID = '" + k + "M'");
                Site.Exec("DELETE FROM SETUP_EMPLOYEE WHERE EMP_ID = '" + k + "M'");
                Site.Exec("DELETE FROM JPFL_JD WHERE JD_ID = '" + k + "M'");
                SelfServiceScreenTests.Remove(k);
            }
        }

        // The self-service profile's qualifications: the employee's only qualification deleted is reported deleted and
        // taken off the employee's qualification summary (with no row left the summary was kept and no message shown).
        [Fact]
        public void HealthHistory_OnlyQualificationDeleted_SummaryCleared()
        {
            string k = "U60Q" + DateTime.Now.Ticks % 100000000;
            string token;
            Site.Exec("INSERT INTO SETUP_QUALIFICATION (QLF_ID, QLF_CODE, QLF_TITLE, CPY_ID) VALUES ('" + k + "', '" + k + "', 'BSc " + k + "', 1)");
            Site.Exec("INSERT INTO SETUP_INSTITUTE (IST_ID, IST_CODE, IST_NAME, IST_STATUS) VALUES ('" + k + "', '" + k + "', 'College " + k + "', 1)");
            try
            {
                Site site = SignedIn(out token, k);
                Site.Exec("INSERT INTO SETUP_EMP_QUALIFICATION (QLF_ID, EMP_ID, EQL_SEQUENCENO, EQL_PASSOUT, IST_ID) VALUES ('" + k + "', '" + k + "', 1, '2010', '" + k + "')");
                Site.Exec("UPDATE SETUP_EMPLOYEE SET EMP_QUALIFICATION = 'BSc " + k + "(2010)' WHERE EMP_ID = '" + k + "'");
                site.Get("Ess/HealthHistory.aspx?M=7&S=0", token);
                Assert.Contains(">BSc " + k + "</span>", site.Html);
                Click(site, Footer(site, "RadGridQaul", "lnkDeleteQual"));
                Assert.Equal("Record Deleted Successfully", Message(site));
                Assert.Equal("", Scalar("SELECT EMP_QUALIFICATION FROM SETUP_EMPLOYEE WHERE EMP_ID = '" + k + "'"));
            }
            finally
            {
                foreach (string t in new[] { "SETUP_EMP_QUALIFICATION", "SETUP_EMPLOYEE" }) Site.Exec("DELETE FROM " + t + " WHERE EMP_ID = '" + k + "'");
                Site.Exec("DELETE FROM ADMIN_USERS WHERE USER_ID = '" + k + "'");
                Site.Exec("DELETE FROM SETUP_QUALIFICATION WHERE QLF_ID = '" + k + "'");
                Site.Exec("DELETE FROM SETUP_INSTITUTE WHERE IST_ID = '" + k + "'");
            }
        }

        // The self-service profile's references: a reference deleted with its evidences takes their stored files with it (the
        // files were looked up after their records were removed, and were deleted only when exactly one record went).
        [Fact]
        public void HealthHistory_ReferenceDeleted_EvidenceFileRemoved()
        {
            string k = "U70E" + DateTime.Now.Ticks % 100000000;
            string token;
            try
            {
                Site site = SignedIn(out token, k);
                site.Get("Ess/HealthHistory.aspx?M=7&S=0", token);
                site.PostBack(Footer(site, "RadGridEmpRef", "lnkAddRef"), Named(site, "RadGridEmpRef", new[] { "txtAddRefName", "Ref " + k, "txtAddRefComp", "Acme",
                    "txtAddRefDesig", "Boss", "txtAddRefAddr", "St", "txtAddRefCell", "5", "txtAddRefCnic", "35202-1234567-1" }).Concat(new[] { P + "HEvi", "1" }).ToArray());
                Assert.Equal("Record Saved Successfully", Message(site));
                string record = site.Url.PathAndQuery;
                site.Get(PopUp(site, "EmpAttachReferenceEvidence.aspx"));
                site.PostFile("btnUpload", "fuDoc", "letter.pdf", "%PDF letter " + k, "txtDescription", "Letter");
                Assert.Equal("Evidence Attached Successfully", site.Text("lblMessage"));
                site.PostFile("btnUpload", "fuDoc", "note.txt", "note " + k, "txtDescription", "Note");
                Assert.Equal("Evidence Attached Successfully", site.Text("lblMessage"));
                string file = "Docs/EmpRefEvidences/" + Scalar("SELECT CONCAT(EVD_GUID, EVD_EXT) FROM SETUP_EMP_REFERENCE_DOCS WHERE EMP_ID = '" + k + "' AND EVD_EXT = '.pdf'");
                string note = "Docs/EmpRefEvidences/" + Scalar("SELECT CONCAT(EVD_GUID, EVD_EXT) FROM SETUP_EMP_REFERENCE_DOCS WHERE EMP_ID = '" + k + "' AND EVD_EXT = '.txt'");
                Assert.StartsWith("%PDF letter " + k, site.Get(file));
                Assert.StartsWith("note " + k, site.Get(note));
                site.Get(record);
                Click(site, Footer(site, "RadGridEmpRef", "lnkDeleteRef"));
                Assert.Equal("Record Deleted Successfully", Message(site));
                Assert.DoesNotContain("%PDF letter " + k, site.Get(file));
                Assert.DoesNotContain("note " + k, site.Get(note));
            }
            finally
            {
                foreach (string t in new[] { "SETUP_EMP_REFERENCE_DOCS", "SETUP_EMP_REFERENCES", "SETUP_EMPLOYEE" }) Site.Exec("DELETE FROM " + t + " WHERE EMP_ID = '" + k + "'");
                Site.Exec("DELETE FROM ADMIN_USERS WHERE USER_ID = '" + k + "'");
            }
        }

        // Passport information (self-service): the add row refuses a passport without its number; with number, dates,
        // issue place and country the passport is saved for the user and listed.
        [Fact]
        public void PassportInfo_AddsPassport_NumberRequired()
        {
            string code = NewKey();
            Site.Exec("INSERT INTO SETUP_COUNTRY (CON_ID, CON_CODE, CON_TITLE) VALUES ('" + code + "', '" + code + "', 'Country " + code + "')");
            Site.Exec("INSERT INTO SETUP_CITY (CTY_ID, CTY_CODE, CTY_TITLE) VALUES ('" + code + "', '" + code + "', 'City " + code + "')");
            try
            {
                Site site = Open("ExperienceInfo.aspx?M=7&S=0");
                site.PostBack(Footer(site, "RadGridPass", "lnkAddPass"), Footer(site, "RadGridPass", "txtAddPassNumber"), "");
                Assert.Contains(">Please Enter Passport No<", site.Html);
                site.PostBack(Footer(site, "RadGridPass", "lnkAddPass"), Footer(site, "RadGridPass", "txtAddPassNumber"), code,
                    Footer(site, "RadGridPass", "txtPassIssueDateAdd\\$dateInput"), "2020-01-01", Footer(site, "RadGridPass", "txtPassExpiryDateAdd\\$dateInput"), "2030-01-01",
                    Footer(site, "RadGridPass", "ddlAddPassCountry"), code, Footer(site, "RadGridPass", "ddlAddPassIssuePlace"), code);
                Assert.Contains(">Record Saved Successfully<", site.Html);
                Assert.Equal(code, Scalar("SELECT CON_ID FROM SETUP_EMP_PASSPORT WHERE EMP_ID = 'UXT1' AND EPT_NUMBER = '" + code + "' AND EPT_ISSUEPLACE = '" + code + "'"));
                Assert.Matches(code + "</span></td><td><span [^>]*>01/01/2020 00:00:00</span></td><td><span [^>]*>01/01/2030 00:00:00</span></td><td><span [^>]*>City " + code + "</span>", site.Html);
            }
            finally
            {
                Site.Exec("DELETE FROM SETUP_EMP_PASSPORT WHERE EPT_NUMBER = '" + code + "'");
                Site.Exec("DELETE FROM SETUP_CITY WHERE CTY_ID = '" + code + "'");
                Site.Exec("DELETE FROM SETUP_COUNTRY WHERE CON_ID = '" + code + "'");
            }
        }

        // Experience information (self-service profile): the user's past employments are listed.
        [Fact]
        public void ExperienceInfo_ListsOwnExperience()
        {
            string code = NewKey();
            Site.Exec("INSERT INTO SETUP_EMP_EXPERIENCE (EMP_ID, EEX_SEQUENCENO, EEX_EMPLOYER, EEX_FROMDATE, EEX_TODATE, EEX_JOB_SUMMARY) VALUES ('UXT1', 917, 'Acme " + code + "', '2015-01-01', '2019-12-31', 'Clerk')");
            try
            {
                Site site = Open("Ess/ExperienceInfo1.aspx?M=7&S=0");
                Assert.Contains("<td>Acme " + code + "</td><td>01/01/2015 00:00:00</td><td>12/31/2019 00:00:00</td><td>Clerk</td>", site.Html);
            }
            finally { Site.Exec("DELETE FROM SETUP_EMP_EXPERIENCE WHERE EEX_EMPLOYER = 'Acme " + code + "'"); }
        }

        // The profile screens show the signed-in employee (from the user context, not the query).
        [Theory]
        [InlineData("Ess/References.aspx?M=7&S=0", "lblEmp_Id")]
        [InlineData("Ess/PassportInfo.aspx?M=7&S=0", "lblEmp_Id")]
        [InlineData("Ess/QualificationInfo.aspx?M=7&S=0", "lblEmp_Id")]
        [InlineData("Ess/PrimaryContacts.aspx?M=7&S=0", "lblEmpCode")]
        public void ProfileScreen_ShowsTheSignedInEmployee(string path, string label)
        {
            string token;
            Site site = SignedIn(out token);
            site.Get(path + "&id=SOMEONE", token);
            Assert.Equal("UXT1", site.Text("ctl00_ContentPlaceHolder1_" + label));
        }

        // The ESS profile screens show the employee signed in and store a change as a request pending approval (tagged
        // by screen); the primary contact needs an address. lists: "list:table:prefix" the change chooses (key k).
        [Theory]
        [InlineData("Ess/PersonalInfo.aspx?M=7&S=0", "P", "txtFatherName", "EMP_FATHERNAME", null, "ddlMaritalSt1:SYS_SETUP_MARITALSTATUS:MAT,ddlReligion1:SETUP_RELIGION:REL,ddlNationality1:SETUP_COUNTRY:CON")]
        [InlineData("Ess/PrimaryContacts.aspx?M=7&S=0", "C", "txtAress", "EMP_PRTADDRESS", "Please enter the address", "ddlCity1:SETUP_CITY:CTY,ddlCountry1:SETUP_COUNTRY:CON")]
        public void EssProfile_ShowsTheEmployee_AndAChangeIsRequested(string path, string tag, string field, string column, string refused, string lists)
        {
            string k = "U19P" + DateTime.Now.Ticks % 100000000;
            string token;
            List<string> form = new List<string>();
            try
            {
                foreach (string l in lists.Split(','))
                {
                    string[] t = l.Split(':');
                    Site.Exec("INSERT INTO " + t[1] + " (" + t[2] + "_ID, " + t[2] + "_CODE, " + t[2] + "_TITLE) VALUES ('" + k + "', '" + k + "', 'T" + k + "')");
                    form.AddRange(new[] { P + t[0], k });
                }
                Site site = SignedIn(out token, k);
                site.Get(path, token);
                Assert.Contains(">" + k + "<", site.Html);
                if (refused != null)
                {
                    site.PostBack(P + "btnSave", form.ToArray());
                    Assert.Equal(refused, site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                }
                form.AddRange(new[] { P + field, "New " + k });
                site.PostBack(P + "btnSave", form.ToArray());
                Assert.Equal("Change request is pending.", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                Assert.Equal(1, Site.Exec("UPDATE SETUP_EMPLOYEE_PENDING SET PEN_REQUEST_STATUS = 'Submit' WHERE EMP_ID = '" + k + "' AND PEN_SCREEN_TAG = '" + tag + "' AND " + column + " = 'New " + k + "'"));
            }
            finally
            {
                foreach (string t in new[] { "SETUP_EMPLOYEE_PENDING", "HRMS_SYNCING", "HRMS_SYNCLOG", "SETUP_EMPLOYEE" }) Site.Exec("DELETE FROM " + t + " WHERE EMP_ID = '" + k + "'");
                Site.Exec("DELETE FROM ADMIN_MAILQUEUE WHERE MQ_FROM = '" + k + "@example.com'");
                Site.Exec("DELETE FROM ADMIN_USERS WHERE USER_ID = '" + k + "'");
                foreach (string l in lists.Split(',')) Site.Exec("DELETE FROM " + l.Split(':')[1] + " WHERE " + l.Split(':')[2] + "_ID = '" + k + "'");
            }
        }

        // The ESS passports: one added in the grid's footer is stored and listed; it needs its country.
        [Fact]
        public void PassportInfo_AddsPassport_NeedsCountry()
        {
            string k = "U19S" + DateTime.Now.Ticks % 100000000;
            string token;
            Site.Exec("INSERT INTO SETUP_CITY (CTY_ID, CTY_CODE, CTY_TITLE) VALUES ('" + k + "', '" + k + "', 'City " + k + "')");
            Site.Exec("INSERT INTO SETUP_COUNTRY (CON_ID, CON_CODE, CON_TITLE) VALUES ('" + k + "', '" + k + "', 'Land " + k + "')");
            try
            {
                Site site = SignedIn(out token, k);
                site.Get("Ess/PassportInfo.aspx?M=7&S=0", token);
                string f = Regex.Match(site.Html, "name=\"([^\"]+\\$)lnkAddPass\"").Groups[1].Value;
                string[] passport = { f + "lnkAddPass.x", "1", f + "lnkAddPass.y", "1", f + "txtAddPassNumber", k, f + "txtPassIssueDateAdd$dateInput", "2020-01-10",
                    f + "txtPassExpiryDateAdd$dateInput", "2030-01-10", f + "ddlAddPassIssuePlace", k };
                site.PostBack("", passport);
                Assert.Contains("Please Select Passport of Country", site.Html);
                site.PostBack("", passport[0], "1", passport[2], "1", f + "txtAddPassNumber", k, passport[6], passport[7], passport[8], passport[9], passport[10], k, f + "ddlAddPassCountry", k);
                Assert.Equal(1, Site.Exec("UPDATE SETUP_EMP_PASSPORT SET CON_ID = '" + k + "' WHERE EMP_ID = '" + k + "' AND EPT_NUMBER = '" + k + "' AND EPT_ISSUEPLACE = '" + k + "'"));
                Assert.Contains(">Land " + k + "</span>", site.Html);
            }
            finally
            {
                foreach (string t in new[] { "SETUP_EMP_PASSPORT", "SETUP_EMPLOYEE" }) Site.Exec("DELETE FROM " + t + " WHERE EMP_ID = '" + k + "'");
                Site.Exec("DELETE FROM ADMIN_USERS WHERE USER_ID = '" + k + "'");
                Site.Exec("DELETE FROM SETUP_CITY WHERE CTY_ID = '" + k + "'");
                Site.Exec("DELETE FROM SETUP_COUNTRY WHERE CON_ID = '" + k + "'");
            }
        }

        // The ESS qualifications: one added (add tab) is stored as a request pending approval and listed; it needs its result.
        [Fact]
        public void QualificationInfo_AddIsRequested_NeedsResult()
        {
            string k = "U19Q" + DateTime.Now.Ticks % 100000000;
            string token;
            Site.Exec("INSERT INTO SETUP_QUALIFICATION (QLF_ID, QLF_CODE, QLF_TITLE) VALUES ('" + k + "', '" + k + "', 'Degree " + k + "')");
            Site.Exec("INSERT INTO SETUP_INSTITUTE (IST_ID, IST_CODE, IST_NAME, IST_STATUS) VALUES ('" + k + "', '" + k + "', 'Institute " + k + "', 1)");
            try
            {
                Site site = SignedIn(out token, k);
                site.Get("Ess/QualificationInfo.aspx?M=7&S=0", token);
                site.ClickTab("Add New");
                string[] form = { P + "ddlEditQualification", k, P + "ddlEditInstitute", k, P + "EQL_MAJOR", "Math", P + "txtAddQualificationPassOut", "2010", P + "txtAddQualificationResult", "" };
                site.PostBack(P + "SaveChanges", form);
                Assert.Contains("Please Enter Result", site.Html);
                form[9] = "A";
                site.PostBack(P + "SaveChanges", form);
                Assert.Equal(1, Site.Exec("UPDATE SETUP_EMP_QUAL_PENDING SET ACTION_TAG = 'Submit' WHERE EMP_ID = '" + k + "' AND QLF_ID = '" + k + "' AND IST_ID = '" + k + "' AND EQL_RESULT = 'A' AND ACTION_TAG = 'Submit'"));
                Assert.Contains(">Degree " + k + "</span>", site.Html);
            }
            finally
            {
                foreach (string t in new[] { "SETUP_EMP_QUAL_PENDING", "HRMS_SYNCLOG", "SETUP_EMPLOYEE" }) Site.Exec("DELETE FROM " + t + " WHERE EMP_ID = '" + k + "'");
                Site.Exec("DELETE FROM ADMIN_MAILQUEUE WHERE MQ_FROM = '" + k + "@example.com'");
                Site.Exec("DELETE FROM ADMIN_USERS WHERE USER_ID = '" + k + "'");
                Site.Exec("DELETE FROM SETUP_QUALIFICATION WHERE QLF_ID = '" + k + "'");
                Site.Exec("DELETE FROM SETUP_INSTITUTE WHERE IST_ID = '" + k + "'");
            }
        }

        // The ESS secondary contacts: a contact person added is stored as a request pending approval, tagged Submit.
        [Fact]
        public void SecondaryContacts_AddIsRequested()
        {
            string k = "U19C" + DateTime.Now.Ticks % 100000000;
            string token;
            try
            {
                Site site = SignedIn(out token, k);
                site.Get("Ess/SecondaryContacts.aspx?M=7&S=0", token);
                site.ClickTab("Add New");
                site.PostBack(P + "SaveChanges", P + "ECP_NAME", "Contact " + k, P + "ECP_ADDRESS", "Street 2", P + "ECP_PHONE", "0300123456789");
                Assert.Equal(1, Site.Exec("UPDATE SETUP_EMP_CONTPERSON_PENDING SET ACTION_TAG = 'Submit' WHERE EMP_ID = '" + k + "' AND ECP_NAME = 'Contact " + k + "' AND ECP_PHONE = '0300123456789' AND ACTION_TAG = 'Submit'"));
                Assert.Contains("Contact " + k, site.Html);
            }
            finally
            {
                foreach (string t in new[] { "SETUP_EMP_CONTPERSON_PENDING", "HRMS_SYNCING", "HRMS_SYNCLOG", "SETUP_EMPLOYEE" }) Site.Exec("DELETE FROM " + t + " WHERE EMP_ID = '" + k + "'");
                Site.Exec("DELETE FROM ADMIN_MAILQUEUE WHERE MQ_FROM = '" + k + "@example.com'");
                Site.Exec("DELETE FROM ADMIN_USERS WHERE USER_ID = '" + k + "'");
            }
        }

        // The ESS references: a reference added in the grid's footer is stored and listed; it needs its address.
        [Fact]
        public void References_AddsReference_NeedsAddress()
        {
            string k = "U19E" + DateTime.Now.Ticks % 100000000;
            string token;
            try
            {
                Site site = SignedIn(out token, k);
                site.Get("Ess/References.aspx?M=7&S=0", token);
                string f = Regex.Match(site.Html, "name=\"([^\"]+\\$)lnkAddRef\"").Groups[1].Value;
                List<string> reference = new List<string> { f + "lnkAddRef.x", "1", f + "lnkAddRef.y", "1", f + "txtAddRefName", "Ref " + k, f + "txtAddRefCnic", "42101" };
                site.PostBack("", reference.ToArray());
                Assert.Equal("Please Enter Reference Address", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                reference.AddRange(new[] { f + "txtAddRefAddr", "Street 1" });
                site.PostBack("", reference.ToArray());
                Assert.Equal(1, Site.Exec("UPDATE SETUP_EMP_REFERENCES SET REF_CNIC = '42101' WHERE EMP_ID = '" + k + "' AND REF_NAME = 'Ref " + k + "' AND REF_ADDRESS = 'Street 1'"));
                Assert.Contains(">Ref " + k + "</span>", site.Html);
            }
            finally
            {
                foreach (string t in new[] { "SETUP_EMP_REFERENCES", "SETUP_EMPLOYEE" }) Site.Exec("DELETE FROM " + t + " WHERE EMP_ID = '" + k + "'");
                Site.Exec("DELETE FROM ADMIN_USERS WHERE USER_ID = '" + k + "'");
            }
        }

        // The ESS references page: the employee's only qualification, added in the qualification grid's footer, is deleted;
        // the deletion is reported and the employee's qualification summary no longer lists it (with no row left the
        // summary was neither cleared nor reported).
        [Fact]
        public void References_OnlyQualificationDeleted_SummaryCleared()
        {
            string k = "U19Q" + DateTime.Now.Ticks % 100000000;
            string token;
            Site.Exec("INSERT INTO SETUP_QUALIFICATION (QLF_ID, QLF_CODE, QLF_TITLE, CPY_ID) VALUES ('" + k + "', '" + k + "', 'BSc " + k + "', 1)");
            Site.Exec("INSERT INTO SETUP_INSTITUTE (IST_ID, IST_CODE, IST_NAME, IST_STATUS) VALUES ('" + k + "', '" + k + "', 'College " + k + "', 1)");
            try
            {
                Site site = SignedIn(out token, k);
                site.Get("Ess/References.aspx?M=7&S=0", token);
                site.PostBack(Footer(site, "RadGridQaul", "lnkAddQual"), Named(site, "RadGridQaul", new[] { "ddlAddQualification", k, "ddlAddInstitute", k,
                    "txtAddQualificationMajor", "Physics", "txtAddQualificationPassOut", "2010", "txtAddQualificationResult", "First" }));
                Assert.Equal("Record Saved Successfully", Message(site));
                Assert.Contains("BSc " + k, Scalar("SELECT EMP_QUALIFICATION FROM SETUP_EMPLOYEE WHERE EMP_ID = '" + k + "'") as string);
                Click(site, Footer(site, "RadGridQaul", "lnkDeleteQual"));
                Assert.Equal("Record Deleted Successfully", Message(site));
                Assert.Equal("", Scalar("SELECT COALESCE(EMP_QUALIFICATION, '') FROM SETUP_EMPLOYEE WHERE EMP_ID = '" + k + "'"));
            }
            finally
            {
                foreach (string t in new[] { "SETUP_EMP_QUALIFICATION", "SETUP_EMPLOYEE" }) Site.Exec("DELETE FROM " + t + " WHERE EMP_ID = '" + k + "'");
                Site.Exec("DELETE FROM ADMIN_USERS WHERE USER_ID = '" + k + "'");
                foreach (string t in new[] { "SETUP_QUALIFICATION:QLF", "SETUP_INSTITUTE:IST" })
                    Site.Exec("DELETE FROM " + t.Split(':')[0] + " WHERE " + t.Split(':')[1] + "_ID = '" + k + "'");
            }
        }

        // The employee's secondary contacts: an add without address refused; with name, address and phone it is a pending request.
        // The phone may be left empty (the empty phone fell through to the length check: "Please Enter Secondary Contact Person Cell Number").
        [Theory]
        [InlineData("0300-12345678")]
        [InlineData("")]
        public void SecondaryContacts_AddIsPending_AddressRequired(string phone)
        {
            string name = "Ux Contact " + Guid.NewGuid().ToString("N").Substring(0, 6);
            try
            {
                Site site = Open("Ess/SecondaryContacts.aspx?M=7&S=0");
                site.ClickTab("Add New");
                site.PostBack(P + "SaveChanges", P + "ECP_NAME", name, P + "ECP_ADDRESS", "", P + "ECP_PHONE", phone);
                Assert.Equal("Please Enter Contact Person Address", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                site.PostBack(P + "SaveChanges", P + "ECP_NAME", name, P + "ECP_ADDRESS", "12 Mall Road", P + "ECP_PHONE", phone);
                Assert.Equal("Add request is pending.", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                Assert.Equal("12 Mall Road", Scalar("SELECT ECP_ADDRESS FROM SETUP_EMP_CONTPERSON_PENDING WHERE EMP_ID = 'UXT1' AND ECP_NAME = '" + name + "'"));
            }
            finally { Site.Exec("DELETE FROM SETUP_EMP_CONTPERSON_PENDING WHERE ECP_NAME = '" + name + "'"); }
        }

        // The employee's picture, from the record's Upload picture: a file of another kind refused; an image stored under the employee's code (the window then closes).
        [Fact]
        public void UploadPicture_StoresImage_OtherFilesRefused()
        {
            Site.Exec("INSERT IGNORE INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, ACG_ID) VALUES ('UXPIC21', 'UXPIC21C', 'Pic', '1')");
            try
            {
                Site site = Open("Pers/Employee.aspx?id=UXPIC21&M=5&S=1");
                site.Get(PopUp(site, "UploadPicture.aspx") + Box(site, "EmpId"));
                site.PostFile("btnUpload", "fuDoc", "cv.txt", "TEXT");
                Assert.Equal("This Extension file is not allowed", site.Text("lblMessage"));
                site.PostFile("btnUpload", "fuDoc", "me.png", "PNG21");
                Assert.Contains("Windowclose();", site.Html);
                Assert.Equal("PNG21", System.Text.Encoding.ASCII.GetString((byte[])Scalar("SELECT EI_BIMAGE FROM EMPBASIC_IMAGES WHERE EI_SEMPLOYEE = 'UXPIC21C'")));
            }
            finally
            {
                Site.Exec("DELETE FROM EMPBASIC_IMAGES WHERE EI_SEMPLOYEE = 'UXPIC21C'");
                Site.Exec("DELETE FROM SETUP_EMPLOYEE WHERE EMP_ID = 'UXPIC21'");
            }
        }

        // A picture uploaded for the signed-in employee (UploadPicture with his id) shows on each profile page, and its Remove deletes it:
        // the upload saved "UXT1.png" where the pages look for "UXT1.PNG", and Remove had no handler on three pages.
        [Theory]
        [InlineData("Ess/EmergencyContact.aspx?M=7&S=0")]
        [InlineData("Ess/References.aspx?M=7&S=0")]
        [InlineData("Ess/HealthHistory.aspx?M=7&S=0")]
        [InlineData("Ess/SkillInfo.aspx?M=7&S=0")]
        [InlineData("Ess/ExperienceInfo1.aspx?M=7&S=0")]
        public void ProfilePicture_UploadedShownThenRemoved(string path)
        {
            try
            {
                Site site = Open("UploadPicture.aspx?ScreenName=Employee&EmpId=UXT1");
                site.PostFile("btnUpload", "fuDoc", "me.png", "PNG UXT1");
                string token = Token(site), image = Root + "Ess/EmpImages/UXT1.PNG";
                site.Get(path, token);
                Assert.Equal(image, new Uri(site.Url, Regex.Match(site.Html, "id=\"ctl00_ContentPlaceHolder1_Empimg\" src=\"([^\"]*)\"").Groups[1].Value).AbsoluteUri);
                Assert.Equal("PNG UXT1", new Site().Get(image));
                site.PostBack(P + "lnkRemove");
                site.Get(path, token);
                Assert.DoesNotContain("EmpImages/UXT1", site.Html);
            }
            finally { Site.Exec("DELETE FROM EMPBASIC_IMAGES WHERE EI_SEMPLOYEE = 'UXT1'"); }
        }

        // The employee's own profile (skill information): a reference added from the references grid's footer is refused
        // without its CNIC; with it, stored for the signed-in employee with company, designation and internal mark, and listed.
        [Fact]
        public void SkillInfo_ReferenceAdded_CnicRequired()
        {
            string name = "Ref " + Guid.NewGuid().ToString("N").Substring(0, 8);
            try
            {
                Site site = Open("Ess/SkillInfo.aspx?M=7&S=0");
                string F = Regex.Match(site.Html, "name=\"([^\"]*RadGridEmpRef\\$ctl\\d+\\$)txtAddRefName\"").Groups[1].Value;
                string[] reference = { F + "txtAddRefName", name, F + "txtAddRefComp", "Acme", F + "txtAddRefDesig", "Manager", F + "txtAddRefAddr", "1 Mall Road",
                    F + "txtAddRefCell", "0300-2", F + "chkAddEmpRefInternal", "on", F + "txtAddRefCnic", "" };
                site.PostBack(F + "lnkAddRef", reference);
                Assert.Equal("Please CNIC Number", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                reference[reference.Length - 1] = "35202-1234567-1";
                site.PostBack(F + "lnkAddRef", reference);
                Assert.Equal("Record Saved Successfully", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                Assert.Equal("Acme:Manager:1 Mall Road:1:35202-1234567-1", Scalar("SELECT CONCAT(REF_COMAPNY, ':', REF_DESIGNATION, ':', REF_ADDRESS, ':', REF_INTERNAL_TAG, ':', REF_CNIC) FROM SETUP_EMP_REFERENCES WHERE EMP_ID = 'UXT1' AND REF_NAME = '" + name + "'"));
                Assert.Contains(">" + name + "</span>", site.Html);
            }
            finally { Site.Exec("DELETE FROM SETUP_EMP_REFERENCES WHERE EMP_ID = 'UXT1' AND REF_NAME = '" + name + "'"); }
        }

        // HR adds this period's placement on the record of an employee placed last month: the placement grid's add row (it had
        // none) offers the active period and the masters; the period, a new department and the other places chosen and Add
        // clicked: the placement is stored for the period and listed.
        [Fact]
        public void Employee_PlacementAddedForThePeriod()
        {
            string k = SelfServiceScreenTests.Key("U50P");
            string emp = "(SELECT EMP_ID FROM SETUP_EMPLOYEE WHERE EMP_CODE = '" + k + "')";
            Site.Exec("INSERT INTO SETUP_DEPARTMENT (DPT_ID, DPT_CODE, DPT_TITLE, CPY_ID) VALUES ('" + k + "N', '" + k + "N', 'Moved " + k + "', 1)");
            Site.Exec("INSERT INTO SETUP_DESIGNATION (DSG_ID, DSG_CODE, DSG_TITLE, CPY_ID) VALUES ('" + k + "', '" + k + "', 'Officer " + k + "', 1)");
            Site.Exec("INSERT INTO SETUP_EMPLOYEEGRADE (EMPG_ID, EMPG_CODE, EMPG_TITLE, CPY_ID) VALUES ('" + k + "', '" + k + "', 'G" + k + "', 1)");
            try
            {
                SelfServiceScreenTests.Hired(k);
                Site.Exec("UPDATE SETUP_EMPLOYEEPLACEMENT SET PL_PERIOD = 11 WHERE EMP_ID IN " + emp);
                Site site = Open("Pers/Employee.aspx?id=" + Scalar("SELECT EMP_ID FROM SETUP_EMPLOYEE WHERE EMP_CODE = '" + k + "'") + "&M=5&S=1");
                site.PostBack(Footer(site, "Place", "lnkAddPlace"), Named(site, "Place", new[] { "ddlAddPeriod", "12", "ddlAddLocation", k, "ddlAddDepartment", k + "N",
                    "ddlAddSection", k, "ddlAddShift", k, "ddlAddDesignation", k, "ddlAddEmpGrade", k, "ddlAddEmpType", k, "ddlAddSalaryGroup", k }));
                Assert.Equal("Record Saved Successfully", Message(site));
                Assert.Equal(k + "N " + k, Scalar("SELECT CONCAT_WS(' ', PL_DEPARTMENT, PL_DESIGNATION) FROM SETUP_EMPLOYEEPLACEMENT WHERE PL_PERIOD = 12 AND EMP_ID IN " + emp));
                Assert.Contains(">Moved " + k + "</span>", site.Html);
            }
            finally
            {
                SelfServiceScreenTests.Remove(k);
                Site.Exec("DELETE FROM SETUP_DEPARTMENT WHERE DPT_ID = '" + k + "N'");
                Site.Exec("DELETE FROM SETUP_DESIGNATION WHERE DSG_ID = '" + k + "'");
                Site.Exec("DELETE FROM SETUP_EMPLOYEEGRADE WHERE EMPG_ID = '" + k + "'");
            }
        }

        // HR uploads a required document on the hired employee's record: the Document checklist lists the documents
        // (its grid had no columns, Submitted box, file box or Upload button); the document's row ticked Submitted, a file
        // chosen in it and Upload clicked: the file is stored for the employee against that checklist document, and the
        // checklist shows it submitted and opens it (it went to the table awaiting approval, which nothing approves it from).
        [Fact]
        public void Employee_RequiredDocumentUploaded()
        {
            string k = SelfServiceScreenTests.Key("U50D");
            Site.Exec("INSERT INTO SETUP_DOCUMENTS (DOCUMENT_ID, DOCUMENT_CODE, DOCUMENT_TITLE, CPY_ID) VALUES ('" + k + "', '" + k + "', 'Degree " + k + "', 1)");
            try
            {
                SelfServiceScreenTests.Hired(k);
                Site site = Open("Pers/Employee.aspx?id=" + Scalar("SELECT EMP_ID FROM SETUP_EMPLOYEE WHERE EMP_CODE = '" + k + "'") + "&M=5&S=1");
                site.PostBack(P + "rbDocgridB", P + "Docgrid", "rbDocgridB");
                string row = Regex.Match(site.Html, "<tr>(?:(?!</tr>).)*>Degree " + k + "<.*?</tr>", RegexOptions.Singleline).Value;
                string[] names = new[] { "document_checkbox", "FileUpload4", "btnUploadDoc" }.Select(id => Regex.Match(row, "name=\"([^\"]*\\$" + id + ")\"").Groups[1].Value).ToArray();
                site.PostFile("", names[1], "degree.pdf", "%PDF degree " + k, names[0], "on", names[2], "Upload");
                Assert.Equal("Document Attached Successfully", Message(site));
                Assert.Equal("degree.pdf Degree " + k + " Submitted 1", Scalar("SELECT CONCAT_WS(' ', DOC_FILENAME, DOC_DESC, DOC_SUBMITTED, DOC_GRID_CATEGORY) FROM SETUP_EMPLOYEE_DOCS WHERE DOC_UDOC_ID = '" + k + "' AND EMP_ID IN (SELECT EMP_ID FROM SETUP_EMPLOYEE WHERE EMP_CODE = '" + k + "')"));
                row = Regex.Match(site.Html, "<tr>(?:(?!</tr>).)*>Degree " + k + "<.*?</tr>", RegexOptions.Singleline).Value;
                Assert.Matches("name=\"[^\"]*\\$document_checkbox\"[^>]*checked", row);
                Assert.StartsWith("%PDF degree " + k, site.PostBack("", Regex.Match(row, "name=\"([^\"]*\\$btnOpenDoc)\"").Groups[1].Value, "Open"));
            }
            finally
            {
                Site.Exec("DELETE FROM SETUP_EMPLOYEE_DOCS WHERE DOC_UDOC_ID = '" + k + "'");
                Site.Exec("DELETE FROM SETUP_DOCUMENTS WHERE DOCUMENT_ID = '" + k + "'");
                SelfServiceScreenTests.Remove(k);
            }
        }

        /// <summary>The ESS profile screens attach a document to the signed-in employee (Personnel category).</summary>
        [Theory]
        [InlineData("Ess/SkillInfo.aspx?M=7&S=0")]
        [InlineData("Ess/HealthHistory.aspx?M=7&S=0")]
        [InlineData("Ess/ExperienceInfo1.aspx?M=7&S=0")]
        [InlineData("Ess/References.aspx?M=7&S=0")]
        public void ProfileScreen_AttachesADocument(string path)
        {
            string description = "UXDOC" + Guid.NewGuid().ToString("N").Substring(0, 8);
            try
            {
                Site site = Open(path);
                site.PostFile(P + "btnUpload", P + "fuDoc", "note.txt", "a note", P + "txtDescription", description, P + "rbEmployee", "rbEmployee");
                Assert.Equal("Document Attached Successfully", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                Assert.Equal(1L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM DOCUMENT_TEMP WHERE EMP_ID = 'UXT1' AND DOC_DESC = '" + description + "' AND DOC_CATERGORY = 'Personnel' AND DOC_GRID_CATEGORY = '0'")));
            }
            finally { Site.Exec("DELETE FROM DOCUMENT_TEMP WHERE DOC_DESC = '" + description + "'"); }
        }

        // The self-service profile's document whose file name holds a comma and whose extension is in upper case: it is
        // attached (".PDF" was refused); once approved into the employee's documents it opens (the comma shifted the type
        // and extension: "This file is not exist.") and is detached.
        [Fact]
        public void HealthHistory_DocumentWithCommaAndUpperCaseExtension_AttachedOpenedDetached()
        {
            string description = "UXDOC" + Guid.NewGuid().ToString("N").Substring(0, 8);
            try
            {
                Site site = Open("Ess/HealthHistory.aspx?M=7&S=0");
                site.PostFile(P + "btnUpload", P + "fuDoc", "Visit, May.PDF", "%PDF visit " + description, P + "txtDescription", description, P + "rbEmployee", "rbEmployee");
                Assert.Equal("Document Attached Successfully", Message(site));
                Site.Exec("INSERT INTO SETUP_EMPLOYEE_DOCS (DOC_GUID, EMP_ID, DOC_FILENAME, DOC_TYPE, DOC_EXT, DOC_DESC, DOC_VIEW_RIGHTS, DOC_GRID_CATEGORY, DOC_UDOC_ID, DOC_SUBMITTED, DOC_CATERGORY) " +
                    "SELECT DOC_GUID, EMP_ID, DOC_FILENAME, DOC_TYPE, DOC_EXT, DOC_DESC, DOC_VIEW_RIGHTS, DOC_GRID_CATEGORY, DOC_UDOC_ID, DOC_SUBMITTED, DOC_CATERGORY FROM DOCUMENT_TEMP WHERE DOC_DESC = '" + description + "'");
                site.Get(site.Url.PathAndQuery);
                Assert.StartsWith("%PDF visit " + description, site.PostBack(Regex.Match(site.Html, "__doPostBack\\(&#39;([^&]*rptDocument[^&]*lnkOpen)&#39;").Groups[1].Value));
                site.Get(site.Url.PathAndQuery);
                site.PostBack(Regex.Match(site.Html, "__doPostBack\\(&#39;([^&]*rptDocument[^&]*lnkRemove)&#39;").Groups[1].Value);
                Assert.Equal("Document Detached Successfully", Message(site));
                Assert.Equal(0L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM SETUP_EMPLOYEE_DOCS WHERE DOC_DESC = '" + description + "'")));
            }
            finally
            {
                Site.Exec("DELETE FROM SETUP_EMPLOYEE_DOCS WHERE DOC_DESC = '" + description + "'");
                Site.Exec("DELETE FROM DOCUMENT_TEMP WHERE DOC_DESC = '" + description + "'");
            }
        }

        // The HR profile's documents: a document whose file name holds a comma and whose extension is in upper case is
        // attached to the employee (".PDF" was refused) and opens (the comma shifted the type and extension).
        [Fact]
        public void Employee_DocumentWithCommaAndUpperCaseExtension_AttachedAndOpened()
        {
            string description = "UXDOC" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Site.Exec("INSERT IGNORE INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, ACG_ID) VALUES ('UXDOC60', 'UXDOC60', 'Doc', '1')");
            try
            {
                Site site = Open("Pers/Employee.aspx?id=UXDOC60&M=5&S=1");
                site.PostFile(P + "btnUpload", P + "fuDoc", "Visit, May.PDF", "%PDF visit " + description, P + "txtDescription", description);
                Assert.Equal("Document Attached Successfully", Message(site));
                Assert.StartsWith("%PDF visit " + description, site.PostBack(Regex.Match(site.Html, "__doPostBack\\(&#39;([^&]*rptDocument[^&]*lnkOpen)&#39;").Groups[1].Value));
            }
            finally
            {
                Site.Exec("DELETE FROM SETUP_EMPLOYEE_DOCS WHERE DOC_DESC = '" + description + "'");
                Site.Exec("DELETE FROM SETUP_EMPLOYEE WHERE EMP_ID = 'UXDOC60'");
            }
        }
    }
}
