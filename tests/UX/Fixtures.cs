using System;
using Xunit;
using static TORSADEX.HR.HRIS.UX.Tests.Site;

namespace TORSADEX.HR.HRIS.UX.Tests
{
    /// <summary>The rows the tests of several screens stand on (employees, users of their own, job requests and set-ups), made and removed by them.</summary>
    internal static class Fixtures
    {
        /// <summary>A published job request (with its job, type, department, location and section) and two of its candidates, reviewed and rejected.</summary>
        internal static void JobRequestWithCandidates()
        {
            Site.Exec("INSERT IGNORE INTO JPFL_JD (JD_ID, JD_TITLE, JD_CODE) VALUES ('UX15JD', 'Data Analyst', 'UX15JD')");
            Site.Exec("INSERT IGNORE INTO SETUP_EMPLOYEETYPE (EMT_ID, EMT_TITLE, EMT_CODE, EMT_ALLOWPROBATION) VALUES ('UX15ET', 'Permanent', 'UX15ET', 0)");
            Site.Exec("INSERT IGNORE INTO SETUP_DEPARTMENT (DPT_ID, DPT_TITLE) VALUES ('UX15DP', 'Analytics')");
            Site.Exec("INSERT IGNORE INTO SETUP_LOCATION (LOC_ID, LOC_CODE) VALUES ('UX15LC', 'UX15LC')");
            Site.Exec("INSERT IGNORE INTO SETUP_SECTION (SEC_ID, SEC_TITLE, SEC_CODE) VALUES ('UX15SC', 'Reporting', 'UX15SC')");
            Site.Exec("DELETE FROM RECT_REQUEST1 WHERE REQ_ID = 91501");
            Site.Exec("INSERT INTO RECT_REQUEST1 (REQ_ID, JD_ID, DPT_ID, EMT_ID, LOC_ID, SEC_ID, REQ_STATUS, REQ_DATE, REQ_CLOSURE, REQ_HCM_REF_NO, CPY_ID) VALUES (91501, 'UX15JD', 'UX15DP', 'UX15ET', 'UX15LC', 'UX15SC', 7, CURDATE(), '2099-12-31', 'UX15REF', 1)");
            Site.Exec("DELETE FROM RECT_CANDIDATE WHERE CND_ID IN ('UX15C1', 'UX15C2')");
            Site.Exec("DELETE FROM RECT_CANDIDATESTATUSHISTORY WHERE CND_ID IN ('UX15C1', 'UX15C2')");
            Site.Exec("INSERT INTO RECT_CANDIDATE (CND_ID, CND_NAME, CND_LASTNAME, CND_APPLIEDON, CND_APPLICATIONSTATE, REQ_ID, CPY_ID) VALUES ('UX15C1', 'Hina', 'Raza', CURDATE(), 5, 91501, 1), ('UX15C2', 'Omar', 'Farooq', CURDATE(), 4, 91501, 1)");
        }

        internal static readonly string[] OwnLookups = { "SYS_SETUP_GENDER GEN", "SYS_SETUP_MARITALSTATUS MAT", "SETUP_RELIGION REL", "SETUP_CITY CTY", "SETUP_COUNTRY CON", "SETUP_LEAVEGROUP LVG",
            "SETUP_LOCATION LOC", "SETUP_SHIFT SHT", "SETUP_SECTION SEC", "SETUP_DEPARTMENT DPT" };

        /// <summary>An employee (of the test access group, signing in as user when given) and a gender, marital status... of his own, keyed id.</summary>
        internal static void ProfileEmployee(string id, string user)
        {
            Site.Exec("INSERT INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, ACG_ID, EMP_DOB, EMP_JOINDATE, USER_ID) VALUES ('" + id + "', '" + id + "', 'Old', 'Name', '1', '1980-01-01', '2010-01-01', " + (user == null ? "NULL" : "'" + user + "'") + ")");
            foreach (string[] t in Array.ConvertAll(OwnLookups, l => l.Split(' ')))
                Site.Exec("INSERT INTO " + t[0] + " (" + t[1] + "_ID, " + t[1] + "_CODE, " + t[1] + "_TITLE) VALUES ('" + id + "', '" + id + "', 'Single')");
        }

        internal static void RemoveEmployee(string id)
        {
            Site.Exec("DELETE FROM HRMS_SYNCLOG WHERE HSL_spkname1 = '" + id + "'");
            Site.Exec("DELETE FROM EMPBASIC_EMPLOYEE WHERE em_semployee = '" + id + "'");
            Site.Exec("DELETE FROM SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID = '" + id + "'");
            Site.Exec("DELETE FROM SETUP_EMPLOYEE WHERE EMP_ID = '" + id + "'");
            foreach (string[] t in Array.ConvertAll(OwnLookups, l => l.Split(' '))) Site.Exec("DELETE FROM " + t[0] + " WHERE " + t[1] + "_ID = '" + id + "'");
        }

        /// <summary>The profile's required fields as a user fills them (employee id's lookups chosen).</summary>
        internal static string[] Profile(string id, string fatherName, string dateOfBirth)
        {
            return new[] { P + "txtCode", id, P + "txtFirstName", "Nadia", P + "txtLastName", "Khan", P + "txtFatherName", fatherName,
                P + "rdp_Dob$dateInput", dateOfBirth, P + "rdp_Joindate$dateInput", "2020-01-01", P + "txtPerAddress", "Street 1",
                P + "txtCell", "0300", P + "txtEmail", "nadia@example.com", P + "EMP_NIC", "42101", P + "rcb_AccessGroup", "1",
                P + "rcb_Gender", id, P + "rcb_MaritalStatus", id, P + "rcb_Religion", id, P + "rcb_City", id, P + "rcb_Country", id, P + "rcb_LeaveGroup", id };
        }

        internal const string SavedProfile = "SELECT CONCAT_WS(' ', EMP_FIRSTNAME, EMP_LASTNAME, EMP_FATHERNAME, DATE(EMP_DOB), EMP_PEMADDRESS, EMP_EMAIL, GEN_ID, LVG_ID) FROM SETUP_EMPLOYEE WHERE EMP_ID = '";

        /// <summary>An employee of the test user's access group with a placement, as the employee searches join them.</summary>
        internal static string NewEmployee()
        {
            string id = NewKey();
            Site.Exec("INSERT INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, ACG_ID) VALUES ('" + id + "', '" + id + "', 'Track', 'Me', '1')");
            Site.Exec("INSERT INTO SETUP_EMPLOYEEPLACEMENT (EMP_ID, PL_PERIOD) VALUES ('" + id + "', 1)");
            return id;
        }

        // The lookups a new employee needs (gender, marital status, religion, city, country, leave group, contract
        // type, job position; its placement's location, department, shift, section, type, salary group), each with the key k.
        internal static readonly string[] Lookups = { "SYS_SETUP_GENDER:GEN", "SYS_SETUP_MARITALSTATUS:MAT", "SETUP_RELIGION:REL", "SETUP_CITY:CTY",
            "SETUP_COUNTRY:CON", "SETUP_LEAVEGROUP:LVG", "SETUP_CONTRACTTYPE:CNT_TYPE", "JPFL_JD:JD", "SETUP_LOCATION:LOC", "SETUP_DEPARTMENT:DPT",
            "SETUP_SHIFT:SHT", "SETUP_SECTION:SEC", "SETUP_EMPLOYEETYPE:EMT", "SETUP_SALARYGROUP:SLG" };

        /// <summary>The employee (an existing one) placed in the period 1 with the designation, department and location given, and his gross pay.</summary>
        internal static void Placed(string emp, string dsg, string designation, string dpt, string department, string loc, string location, int gross)
        {
            Site.Exec("INSERT IGNORE INTO SETUP_DESIGNATION (DSG_ID, DSG_CODE, DSG_TITLE, CPY_ID) VALUES ('" + dsg + "', '" + dsg + "', '" + designation + "', 1)");
            Site.Exec("INSERT IGNORE INTO SETUP_DEPARTMENT (DPT_ID, DPT_CODE, DPT_TITLE, CPY_ID) VALUES ('" + dpt + "', '" + dpt + "', '" + department + "', 1)");
            Site.Exec("INSERT IGNORE INTO SETUP_LOCATION (LOC_ID, LOC_CODE, LOC_TITLE, CPY_ID) VALUES ('" + loc + "', '" + loc + "', '" + location + "', 1)");
            Site.Exec("INSERT INTO SETUP_EMPLOYEEPLACEMENT (EMP_ID, PL_EMPLOYEE, PL_PERIOD) SELECT '" + emp + "', '" + emp + "', 1 FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID = '" + emp + "')");
            Site.Exec("UPDATE SETUP_EMPLOYEEPLACEMENT SET PL_DESIGNATION = '" + dsg + "', PL_DEPARTMENT = '" + dpt + "', PL_LOCATION = '" + loc + "' WHERE EMP_ID = '" + emp + "'");
            Site.Exec("INSERT INTO SAL_MASTER (sm_semployee, sm_iperiod, sm_decgross) SELECT '" + emp + "', 1, " + gross + " FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM SAL_MASTER WHERE sm_semployee = '" + emp + "')");
        }

        /// <summary>
        /// An employee of the test user's team (placed, reporting to the approver who holds the branch manager position, grade G5, as RPT_VU_EMPLOYEE reads them), and the grade,
        /// designation, department and location the request forms offer as new ones.
        /// </summary>
        internal static void Employee()
        {
            Site.Exec("INSERT IGNORE INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, ACG_ID) VALUES ('UXA23', 'UXA23', 'Approving', 'Manager', '1')");
            Site.Exec("INSERT IGNORE INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, ACG_ID) VALUES ('UXE23', 'UXE23', 'Promising', 'Person', '1')");
            Site.Exec("INSERT INTO SETUP_EMPLOYEEPLACEMENT (EMP_ID, PL_PERIOD, JBT_ID_FUNC, JD_ID) SELECT e.EMP_ID, 1, 'UXA23', IF(e.EMP_ID = 'UXA23', 'UXJM23', NULL) FROM SETUP_EMPLOYEE e WHERE e.EMP_ID IN ('UXE23', 'UXA23') AND NOT EXISTS (SELECT 1 FROM SETUP_EMPLOYEEPLACEMENT p WHERE p.EMP_ID = e.EMP_ID)");
            Site.Exec("UPDATE SETUP_EMPLOYEE SET EMP_JOINDATE = '2019-05-01', EMP_JOINDATENEW = '2019-05-01' WHERE EMP_ID = 'UXE23'");
            Placed("UXE23", "UXO23", "Officer", "UXS23", "Sales", "UXB23", "Branch", 90000);
            Site.Exec("INSERT IGNORE INTO SETUP_EMPLOYEETYPE (EMT_ID, EMT_CODE, EMT_TITLE, EMT_ALLOWPROBATION) VALUES ('UXT23', 'UXT23', 'Permanent', 0)");
            Site.Exec("INSERT IGNORE INTO SETUP_EMPLOYEEGRADE (EMPG_ID, EMPG_CODE, EMPG_TITLE, CPY_ID) VALUES ('UXG523', 'UXG523', 'G5', 1)");
            Site.Exec("UPDATE SETUP_EMPLOYEEPLACEMENT SET PL_EMPLOYEE_TYPE = 'UXT23', PL_GRADE = 'UXG523' WHERE EMP_ID = 'UXE23'");
            Site.Exec("INSERT IGNORE INTO SETUP_EMPLOYEEGRADE (EMPG_ID, EMPG_CODE, EMPG_TITLE, CPY_ID) VALUES ('UXG23', 'UXG23', 'Grade six', 1)");
            Site.Exec("INSERT IGNORE INTO SETUP_DESIGNATION (DSG_ID, DSG_CODE, DSG_TITLE, CPY_ID) VALUES ('UXD23', 'UXD23', 'Senior officer', 1)");
            Site.Exec("INSERT IGNORE INTO SETUP_DEPARTMENT (DPT_ID, DPT_CODE, DPT_TITLE, CPY_ID) VALUES ('UXP23', 'UXP23', 'Marketing', 1)");
            Site.Exec("INSERT IGNORE INTO SETUP_LOCATION (LOC_ID, LOC_CODE, LOC_TITLE, CPY_ID) VALUES ('UXL23', 'UXL23', 'North office', 1)");
        }

        /// <summary>The setup rows a job position needs (department, location, section, job title, grade, designation).</summary>
        internal static void JobSetups()
        {
            Site.Exec("INSERT IGNORE INTO SETUP_DEPARTMENT (DPT_ID, DPT_CODE, DPT_TITLE, CPY_ID) VALUES ('UX24D', 'UX24D', 'UX24 Department', 1)");
            Site.Exec("INSERT IGNORE INTO SETUP_LOCATION (LOC_ID, LOC_CODE, LOC_TITLE, CPY_ID) VALUES ('UX24L', 'UX24L', 'UX24 Location', 1)");
            Site.Exec("INSERT IGNORE INTO SETUP_SECTION (SEC_ID, DPT_ID, SEC_CODE, SEC_TITLE, CPY_ID) VALUES ('UX24S', 'UX24D', 'UX24S', 'UX24 Section', 1)");
            Site.Exec("INSERT IGNORE INTO SETUP_JOBTITLE (JBT_ID, JBT_CODE, JBT_TITLE) VALUES ('UX24T', 'UX24T', 'UX24 Job Title')");
            Site.Exec("INSERT IGNORE INTO SETUP_EMPLOYEEGRADE (EMPG_ID, EMPG_CODE, EMPG_TITLE, CPY_ID) VALUES ('UX24G', 'UX24G', 'UX24 Grade', 1)");
            Site.Exec("INSERT IGNORE INTO SETUP_DESIGNATION (DSG_ID, DSG_CODE, DSG_TITLE, CPY_ID) VALUES ('UX24N', 'UX24N', 'UX24 Designation', 1)");
        }

        /// <summary>A fixture user, with his employee of the same id, signed in.</summary>
        internal static Site UserSignedIn(string user, string password)
        {
            Site.Exec("DELETE FROM ADMIN_USERS WHERE USER_ID = '" + user + "'");
            Site.Exec("INSERT INTO ADMIN_USERS (USER_ID, USER_FIRST_NAME, USER_LAST_NAME, USER_EMAIL, USER_PASSWORD) VALUES ('" + user + "', 'Pass', 'Word', '" + user + "@example.com', '" + password + "')");
            Site.Exec("INSERT IGNORE INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, USER_ID, ACG_ID, EMP_EMAIL) VALUES ('" + user + "', '" + user + "', 'Pass', 'Word', '" + user + "', '1', '" + user + "@example.com')");
            Site site = Site.SignedIn(user, password);
            Assert.EndsWith("/Home/MainIndex.aspx", site.Url.AbsolutePath);
            return site;
        }
    }
}
