/*
 * Builds HTML e-mail bodies that report an employee's change request on secondary contact or
 * family records, each returned as one string assembled by repeated concatenation. Every builder
 * follows the same path: it looks up the employee by id through the setup business layer, writes a
 * header table with name, code, user id and the current time when that lookup returns a row, then
 * writes a detail table from the first row of the supplied data set(s), and ends with a fixed
 * no-reply note. The delete and approve builders show only the requested values, while the edit
 * builder puts old and new values side by side and highlights the fields that differ. Data values
 * pass through HttpUtility.HtmlEncode before insertion, so characters such as < or & in stored
 * data appear as text in the mail instead of being read as markup. The methods share no state;
 * each call builds and returns its own string.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.OracleClient;
using System.Data;
using Telerik.Web.UI;
using System.Web.UI.HtmlControls;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC;

namespace TORSADEX.HR.HRIS.UX
{
    public static partial class EmailBody
    {
        /// <summary>
        /// Returns the body for a request that deletes a secondary contact record, with a
        /// two-column table of labels and the record's values, each value in bold blue. The header
        /// comes from a lookup by _empid. The detail rows read Tables[0].Rows[0] of _dsNew by its
        /// CONTACT_PERSON_* columns and by CITY_TITLE and COUNTRY_TITLE, which already hold display
        /// text, so no id lookup is made. _dsNew must hold at least one row with all of these
        /// columns, or the row and column indexers throw.
        /// </summary>
        private static string EmpSecondaryInfoMailBodyDelete(string _empid, DataSet _dsNew)
        {
            // The body grows by plain string concatenation, and each append makes a new string;
            // _empName stays empty unless the employee lookup finds a row.
            string _mailbody = string.Empty;
            string _empName = string.Empty;
            _mailbody = _mailbody + "<html>";
            _mailbody = _mailbody + "<head></head><form><body>";

            // The employee's name, code and user id are fetched from the business layer, not
            // passed in, so the header shows the stored employee record as it is when the mail is
            // built.
            IBLEmployee bllEmployee = SetupBLFactory.GetEmployee();

            // The request envelope carries only the employee id as its master value, which GetByID
            // reads back from there.
            IEnvelope req = new Envelope();
            req.SetMaster(_empid);

            // The master part of the response is cast to DataSet. The cast throws if another type
            // comes back, and Tables[0] must exist for the row check below to work.
            DataSet _dsEmp = (DataSet)bllEmployee.GetByID(req).GetMaster();

            // When no employee row is found, the whole header table is skipped but the detail
            // table is still written, so the mail goes out with no name, code or user id.
            if (_dsEmp.Tables[0].Rows.Count > 0)
            {
                // The display name joins first and last name with one space. A DBNull part becomes
                // an empty string through ToString, so a first name "A" with a null last name
                // gives "A " with a trailing space.
                _empName = _dsEmp.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString() + " " + _dsEmp.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();

                _mailbody = _mailbody + "<table><tr><td colspan=2 style='color: black;font: 10pt verdana;'> ";
                _mailbody = _mailbody + "Status Of Change Request ";
                _mailbody = _mailbody + " </td></tr><tr><td>----------------------------------</td></tr> ";
                _mailbody = _mailbody + " <tr><td style='color: black;font: 10pt verdana;'><b>Change Request On </b></td><td style='color: black;font: 9pt verdana;'>Employee Secondary Contacts Information</td></tr> ";
                _mailbody = _mailbody + " <tr><td style='color: black;font: 10pt verdana;'><b>Employee Name </b></td><td style='color: black;font: 9pt verdana;'>" + HttpUtility.HtmlEncode(_empName) + "</td></tr> ";
                _mailbody = _mailbody + " <tr><td style='color: black;font: 10pt verdana;'><b>Emplopee Code </b></td><td style='color: black;font: 9pt verdana;'>" + HttpUtility.HtmlEncode(_dsEmp.Tables[0].Rows[0]["EMP_CODE"].ToString()) + "</td></tr> ";
                _mailbody = _mailbody + " <tr><td style='color: black;font: 10pt verdana;'><b>Emplopee User ID </b></td><td style='color: black;font: 9pt verdana;'>" + HttpUtility.HtmlEncode(_dsEmp.Tables[0].Rows[0]["USER_ID"].ToString()) + "</td></tr> ";
                // DateTime.Now is the moment this body is built on the server, formatted by the
                // current culture's default pattern. It is not a date read from the request data.
                _mailbody = _mailbody + " <tr><td style='color: black;font: 10pt verdana;'><b>Change Request Date </b></td><td style='color: black;font: 9pt verdana;'>" + DateTime.Now + " </td></tr> ";
                _mailbody = _mailbody + " <tr><td><br></td></tr></table> ";
            }



            // Detail table: a header row, then one row per field with the label in black and the
            // value to be deleted in bold blue.
            _mailbody = _mailbody + " <table border=1 style=width: 100%;font-size:10px;><tr> ";
            _mailbody = _mailbody + " <td style='color: black;font: 10pt verdana;'><B>Description</B></td>";
            _mailbody = _mailbody + " <td style='color: black;font: 10pt verdana;'><B>Delete Record</B></td></tr>";
            _mailbody = _mailbody + " <tr><td style='color: black;font: 10pt verdana;'>Contact Name</td>";
            // Contact name and address are trimmed before encoding. The fields after them are
            // encoded exactly as stored.
            _mailbody = _mailbody + " <td style='color: blue;font: 10pt verdana;'><B>" + HttpUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["CONTACT_PERSON_NAME"].ToString().Trim()) + "</B></td></tr>";
            _mailbody = _mailbody + " <tr><td style='color: black;font: 10pt verdana;'>Address</td>";
            _mailbody = _mailbody + " <td style='color: blue;font: 10pt verdana;'><B>" + HttpUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["CONTACT_PERSON_ADDRESS"].ToString().Trim()) + "</B></td></tr>";
            _mailbody = _mailbody + " <tr><td style='color: black;font: 10pt verdana;'>City</td>";
            // City and country come from title columns of _dsNew, so no lookup is needed here.
            _mailbody = _mailbody + " <td style='color: blue;font: 10pt verdana;'><B>" + HttpUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["CITY_TITLE"].ToString()) + "</B></td></tr>";
            _mailbody = _mailbody + " <tr><td style='color: black;font: 10pt verdana;'>Country</td>";
            _mailbody = _mailbody + " <td style='color: blue;font: 10pt verdana;'><B>" + HttpUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["COUNTRY_TITLE"].ToString()) + "</B></td></tr>";
            _mailbody = _mailbody + " <tr><td style='color: black;font: 10pt verdana;'>Cell #</td>";
            _mailbody = _mailbody + " <td style='color: blue;font: 10pt verdana;'><B>" + HttpUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["CONTACT_PERSON_CELL_NO"].ToString()) + "</B></td></tr>";
            _mailbody = _mailbody + " <tr><td style='color: black;font: 10pt verdana;'>Phone #</td>";
            _mailbody = _mailbody + " <td style='color: blue;font: 10pt verdana;'><B>" + HttpUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["CONTACT_PERSON_PHONE"].ToString()) + "</B></td></tr>";
            _mailbody = _mailbody + " <tr><td style='color: black;font: 10pt verdana;'>Fax #</td>";
            _mailbody = _mailbody + " <td style='color: blue;font: 10pt verdana;'><B>" + HttpUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["CONTACT_PERSON_FAXNO"].ToString()) + "</B></td></tr>";
            _mailbody = _mailbody + " <tr><td style='color: black;font: 10pt verdana;'>Email</td>";
            _mailbody = _mailbody + " <td style='color: blue;font: 10pt verdana;'><B>" + HttpUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["CONTACT_PERSON_EMAIL"].ToString()) + "</B></td></tr>";
            _mailbody = _mailbody + " <tr><td style='color: black;font: 10pt verdana;'>Remarks</td>";
            _mailbody = _mailbody + " <td style='color: blue;font: 10pt verdana;'><B>" + HttpUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["CONTACT_PERSON_REMARKS"].ToString()) + "</B></td></tr>";
            // The closing note sits in its own table after the detail table. The string then
            // closes form, body and html in that order.
            _mailbody = _mailbody + " </table><table><tr>";
            _mailbody = _mailbody + " <td style='color: black;font: 10pt verdana;'>";
            _mailbody = _mailbody + " <br>";
            _mailbody = _mailbody + " Please Note: ";
            _mailbody = _mailbody + " <br> ";
            _mailbody = _mailbody + " This is auto generated system email. Please dont reply to it. ";
            _mailbody = _mailbody + " </td></tr></table></form></body></html>";
            return _mailbody;
        }

        /// <summary>
        /// Returns the body for an edit to a secondary contact, listing each field in three
        /// columns: label, value before and value after. _dsOld and _dsNew must each hold at least
        /// one row in Tables[0] with the same CONTACT_PERSON_*, CITY_TITLE and COUNTRY_TITLE
        /// columns. Only the two first rows are read and compared, field by field, in a fixed order
        /// from name to remarks.
        /// </summary>
        private static string EmpSecondaryInfoMailBodyEdit(string _empid, DataSet _dsOld, DataSet _dsNew)
        {
            string _mailbody = string.Empty;
            string _empName = string.Empty;
            _mailbody = _mailbody + "<html>";
            _mailbody = _mailbody + "<head></head><form><body>";

            IBLEmployee bllEmployee = SetupBLFactory.GetEmployee();

            IEnvelope req = new Envelope();
            req.SetMaster(_empid);

            // This is the same lookup as in the delete builder, and the header is again written
            // only when a row comes back.
            DataSet _dsEmp = (DataSet)bllEmployee.GetByID(req).GetMaster();

            if (_dsEmp.Tables[0].Rows.Count > 0)
            {
                _empName = _dsEmp.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString() + " " + _dsEmp.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();

                _mailbody = _mailbody + "<table><tr><td colspan=2 style='color: black;font: 10pt verdana;'> ";
                _mailbody = _mailbody + "Status Of Change Request ";
                _mailbody = _mailbody + " </td></tr><tr><td>----------------------------------</td></tr> ";
                _mailbody = _mailbody + " <tr><td style='color: black;font: 10pt verdana;'><b>Change Request On </b></td><td style='color: black;font: 9pt verdana;'>Employee Secondary Contacts Information</td></tr> ";
                _mailbody = _mailbody + " <tr><td style='color: black;font: 10pt verdana;'><b>Employee Name </b></td><td style='color: black;font: 9pt verdana;'>" + HttpUtility.HtmlEncode(_empName) + "</td></tr> ";
                _mailbody = _mailbody + " <tr><td style='color: black;font: 10pt verdana;'><b>Emplopee Code </b></td><td style='color: black;font: 9pt verdana;'>" + HttpUtility.HtmlEncode(_dsEmp.Tables[0].Rows[0]["EMP_CODE"].ToString()) + "</td></tr> ";
                _mailbody = _mailbody + " <tr><td style='color: black;font: 10pt verdana;'><b>Emplopee User ID </b></td><td style='color: black;font: 9pt verdana;'>" + HttpUtility.HtmlEncode(_dsEmp.Tables[0].Rows[0]["USER_ID"].ToString()) + "</td></tr> ";
                _mailbody = _mailbody + " <tr><td style='color: black;font: 10pt verdana;'><b>Change Request Date </b></td><td style='color: black;font: 9pt verdana;'>" + DateTime.Now + " </td></tr> ";
                _mailbody = _mailbody + " <tr><td><br></td></tr></table> ";
            }


            // The before column is always plain black. The after column is plain black when the
            // field is unchanged and bold blue when it differs, so a reader can spot what the
            // request alters.
            _mailbody = _mailbody + " <table border=1 style=width: 100%;font-size:10px;><tr> ";
            _mailbody = _mailbody + " <td style='color: black;font: 10pt verdana;'><B>Description</B></td>";
            _mailbody = _mailbody + " <td style='color: black;font: 10pt verdana;'><B>Before Change Request</B></td> ";
            _mailbody = _mailbody + " <td style='color: black;font: 10pt verdana;'><B>After Change Request</B></td></tr>";
            _mailbody = _mailbody + " <tr><td style='color: black;font: 10pt verdana;'>Contact Name</td>";
            // The old value is shown as stored and untrimmed, while the comparison below trims
            // both sides.
            _mailbody = _mailbody + " <td style='color: black;font: 10pt verdana;'>" + HttpUtility.HtmlEncode(_dsOld.Tables[0].Rows[0]["CONTACT_PERSON_NAME"].ToString()) + "</td>";
            // string.Equals compares the trimmed values ordinally and case-sensitively. For
            // example, "12 Park Rd " against "12 Park Rd" matches after trimming and stays black,
            // while "12 park rd" against "12 Park Rd" differs only in case and still turns blue. A
            // DBNull on either side becomes an empty string, so null against empty counts as
            // unchanged.
            if (string.Equals(_dsOld.Tables[0].Rows[0]["CONTACT_PERSON_NAME"].ToString().Trim(), _dsNew.Tables[0].Rows[0]["CONTACT_PERSON_NAME"].ToString().Trim()))
                _mailbody = _mailbody + " <td style='color: black;font: 10pt verdana;'>" + HttpUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["CONTACT_PERSON_NAME"].ToString().Trim()) + "</td></tr>";
            else
                _mailbody = _mailbody + " <td  style='color: blue;font: 10pt verdana;' ><B>" + HttpUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["CONTACT_PERSON_NAME"].ToString().Trim()) + "</B></td></tr>";
            _mailbody = _mailbody + " <tr><td style='color: black;font: 10pt verdana;'>Address</td>";
            _mailbody = _mailbody + " <td style='color: black;font: 10pt verdana;'>" + HttpUtility.HtmlEncode(_dsOld.Tables[0].Rows[0]["CONTACT_PERSON_ADDRESS"].ToString()) + "</td>";
            if (string.Equals(_dsOld.Tables[0].Rows[0]["CONTACT_PERSON_ADDRESS"].ToString().Trim(), _dsNew.Tables[0].Rows[0]["CONTACT_PERSON_ADDRESS"].ToString().Trim()))
                _mailbody = _mailbody + " <td style='color: black;font: 10pt verdana;'>" + HttpUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["CONTACT_PERSON_ADDRESS"].ToString().Trim()) + "</td></tr>";
            else
                _mailbody = _mailbody + " <td style='color: blue;font: 10pt verdana;'><B>" + HttpUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["CONTACT_PERSON_ADDRESS"].ToString().Trim()) + "</B></td></tr>";
            _mailbody = _mailbody + " <tr><td style='color: black;font: 10pt verdana;'>City</td>";
            _mailbody = _mailbody + " <td style='color: black;font: 10pt verdana;'>" + HttpUtility.HtmlEncode(_dsOld.Tables[0].Rows[0]["CITY_TITLE"].ToString()) + "</td>";
            // City is compared by its display title from the title column, with the same
            // trim-then-ordinal rule as the other fields.
            if (string.Equals(_dsOld.Tables[0].Rows[0]["CITY_TITLE"].ToString().Trim(), _dsNew.Tables[0].Rows[0]["CITY_TITLE"].ToString().Trim()))
                _mailbody = _mailbody + " <td style='color: black;font: 10pt verdana;'>" + HttpUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["CITY_TITLE"].ToString().Trim()) + "</td></tr>";
            else
                _mailbody = _mailbody + " <td style='color: blue;font: 10pt verdana;'><B>" + HttpUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["CITY_TITLE"].ToString().Trim()) + "</B></td></tr>";
            _mailbody = _mailbody + " <tr><td style='color: black;font: 10pt verdana;'>Country</td>";
            _mailbody = _mailbody + " <td style='color: black;font: 10pt verdana;'>" + HttpUtility.HtmlEncode(_dsOld.Tables[0].Rows[0]["COUNTRY_TITLE"].ToString()) + "</td>";
            // From country onward, the after value is written untrimmed even though equality is
            // judged on trimmed text. An unchanged field can therefore still print with its
            // surrounding spaces.
            if (string.Equals(_dsOld.Tables[0].Rows[0]["COUNTRY_TITLE"].ToString().Trim(), _dsNew.Tables[0].Rows[0]["COUNTRY_TITLE"].ToString().Trim()))
                _mailbody = _mailbody + " <td style='color: black;font: 10pt verdana;'>" + HttpUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["COUNTRY_TITLE"].ToString()) + "</td></tr>";
            else
                _mailbody = _mailbody + " <td style='color: blue;font: 10pt verdana;'><B>" + HttpUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["COUNTRY_TITLE"].ToString()) + "</B></td></tr>";
            _mailbody = _mailbody + " <tr><td style='color: black;font: 10pt verdana;'>Cell #</td>";
            _mailbody = _mailbody + " <td style='color: black;font: 10pt verdana;'>" + HttpUtility.HtmlEncode(_dsOld.Tables[0].Rows[0]["CONTACT_PERSON_CELL_NO"].ToString()) + "</td>";
            if (string.Equals(_dsOld.Tables[0].Rows[0]["CONTACT_PERSON_CELL_NO"].ToString().Trim(), _dsNew.Tables[0].Rows[0]["CONTACT_PERSON_CELL_NO"].ToString().Trim()))
                _mailbody = _mailbody + " <td style='color: black;font: 10pt verdana;'>" + HttpUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["CONTACT_PERSON_CELL_NO"].ToString()) + "</td></tr>";
            else
                _mailbody = _mailbody + " <td style='color: blue;font: 10pt verdana;'><B>" + HttpUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["CONTACT_PERSON_CELL_NO"].ToString()) + "</B></td></tr>";
            _mailbody = _mailbody + " <tr><td style='color: black;font: 10pt verdana;'>Phone #</td>";
            _mailbody = _mailbody + " <td style='color: black;font: 10pt verdana;'>" + HttpUtility.HtmlEncode(_dsOld.Tables[0].Rows[0]["CONTACT_PERSON_PHONE"].ToString()) + "</td>";
            if (string.Equals(_dsOld.Tables[0].Rows[0]["CONTACT_PERSON_PHONE"].ToString().Trim(), _dsNew.Tables[0].Rows[0]["CONTACT_PERSON_PHONE"].ToString().Trim()))
                _mailbody = _mailbody + " <td style='color: black;font: 10pt verdana;'>" + HttpUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["CONTACT_PERSON_PHONE"].ToString()) + "</td></tr>";
            else
                _mailbody = _mailbody + " <td style='color: blue;font: 10pt verdana;'><B>" + HttpUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["CONTACT_PERSON_PHONE"].ToString()) + "</B></td></tr>";
            _mailbody = _mailbody + " <tr><td style='color: black;font: 10pt verdana;'>Fax #</td>";
            _mailbody = _mailbody + " <td style='color: black;font: 10pt verdana;'>" + HttpUtility.HtmlEncode(_dsOld.Tables[0].Rows[0]["CONTACT_PERSON_FAXNO"].ToString()) + "</td>";
            if (string.Equals(_dsOld.Tables[0].Rows[0]["CONTACT_PERSON_FAXNO"].ToString().Trim(), _dsNew.Tables[0].Rows[0]["CONTACT_PERSON_FAXNO"].ToString().Trim()))
                _mailbody = _mailbody + " <td style='color: black;font: 10pt verdana;'>" + HttpUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["CONTACT_PERSON_FAXNO"].ToString()) + "</td></tr>";
            else
                _mailbody = _mailbody + " <td style='color: blue;font: 10pt verdana;'><B>" + HttpUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["CONTACT_PERSON_FAXNO"].ToString()) + "</B></td></tr>";
            _mailbody = _mailbody + " <tr><td style='color: black;font: 10pt verdana;'>Email</td>";
            _mailbody = _mailbody + " <td style='color: black;font: 10pt verdana;'>" + HttpUtility.HtmlEncode(_dsOld.Tables[0].Rows[0]["CONTACT_PERSON_EMAIL"].ToString()) + "</td>";
            if (string.Equals(_dsOld.Tables[0].Rows[0]["CONTACT_PERSON_EMAIL"].ToString().Trim(), _dsNew.Tables[0].Rows[0]["CONTACT_PERSON_EMAIL"].ToString().Trim()))
                _mailbody = _mailbody + " <td style='color: black;font: 10pt verdana;'>" + HttpUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["CONTACT_PERSON_EMAIL"].ToString()) + "</td></tr>";
            else
                _mailbody = _mailbody + " <td style='color: blue;font: 10pt verdana;'><B>" + HttpUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["CONTACT_PERSON_EMAIL"].ToString()) + "</B></td></tr>";
            _mailbody = _mailbody + " <tr><td style='color: black;font: 10pt verdana;'>Remarks</td>";
            _mailbody = _mailbody + " <td style='color: black;font: 10pt verdana;'>" + HttpUtility.HtmlEncode(_dsOld.Tables[0].Rows[0]["CONTACT_PERSON_REMARKS"].ToString()) + "</td>";
            if (string.Equals(_dsOld.Tables[0].Rows[0]["CONTACT_PERSON_REMARKS"].ToString().Trim(), _dsNew.Tables[0].Rows[0]["CONTACT_PERSON_REMARKS"].ToString().Trim()))
                _mailbody = _mailbody + " <td style='color: black;font: 10pt verdana;'>" + HttpUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["CONTACT_PERSON_REMARKS"].ToString()) + "</td></tr>";
            else
                _mailbody = _mailbody + " <td style='color: blue;font: 10pt verdana;'><B>" + HttpUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["CONTACT_PERSON_REMARKS"].ToString()) + "</B></td></tr>";
            // The closing note and tags are the same as in the delete builder.
            _mailbody = _mailbody + " </table><table><tr>";
            _mailbody = _mailbody + " <td style='color: black;font: 10pt verdana;'>";
            _mailbody = _mailbody + " <br>";
            _mailbody = _mailbody + " Please Note: ";
            _mailbody = _mailbody + " <br> ";
            _mailbody = _mailbody + " This is auto generated system email. Please dont reply to it. ";
            _mailbody = _mailbody + " </td></tr></table></form></body></html>";
            return _mailbody;
        }

        /// <summary>
        /// Returns the body sent when a family information request is approved. It lists the
        /// requested values in bold blue under a single Request column, then the administrator's
        /// remarks. It reads the first row of _dsNew by EFI_* columns. Relation, sex, place of
        /// birth and blood group are stored as ids, so each id is passed with its key name to
        /// GetTitle and the returned text is encoded. The header labels the change as family
        /// information rather than secondary contacts.
        /// </summary>
        private static string EmpFamilyInfoMailBodyApprove(string _empid, DataSet _dsNew, string _remarks)
        {
            string _mailbody = string.Empty;
            string _empName = string.Empty;
            _mailbody = _mailbody + "<html>";
            _mailbody = _mailbody + "<head></head><form><body>";

            IBLEmployee bllEmployee = SetupBLFactory.GetEmployee();

            IEnvelope req = new Envelope();
            req.SetMaster(_empid);

            // The employee lookup and the header condition match the other builders.
            DataSet _dsEmp = (DataSet)bllEmployee.GetByID(req).GetMaster();

            if (_dsEmp.Tables[0].Rows.Count > 0)
            {
                _empName = _dsEmp.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString() + " " + _dsEmp.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();

                _mailbody = _mailbody + "<table><tr><td colspan=2 style='color: black;font: 10pt verdana;'> ";
                _mailbody = _mailbody + "Status Of Change Request ";
                _mailbody = _mailbody + " </td></tr><tr><td>----------------------------------</td></tr> ";
                _mailbody = _mailbody + " <tr><td style='color: black;font: 10pt verdana;'><b>Change Request On </b></td><td style='color: black;font: 9pt verdana;'>Employee Family Information</td></tr> ";
                _mailbody = _mailbody + " <tr><td style='color: black;font: 10pt verdana;'><b>Employee Name </b></td><td style='color: black;font: 9pt verdana;'>" + HttpUtility.HtmlEncode(_empName) + "</td></tr> ";
                _mailbody = _mailbody + " <tr><td style='color: black;font: 10pt verdana;'><b>Emplopee Code </b></td><td style='color: black;font: 9pt verdana;'>" + HttpUtility.HtmlEncode(_dsEmp.Tables[0].Rows[0]["EMP_CODE"].ToString()) + "</td></tr> ";
                _mailbody = _mailbody + " <tr><td style='color: black;font: 10pt verdana;'><b>Emplopee User ID </b></td><td style='color: black;font: 9pt verdana;'>" + HttpUtility.HtmlEncode(_dsEmp.Tables[0].Rows[0]["USER_ID"].ToString()) + "</td></tr> ";
                _mailbody = _mailbody + " <tr><td style='color: black;font: 10pt verdana;'><b>Change Request Date </b></td><td style='color: black;font: 9pt verdana;'>" + DateTime.Now + " </td></tr> ";
                _mailbody = _mailbody + " <tr><td><br></td></tr></table> ";
            }

            // This table has a single value column labelled Request instead of before/after
            // columns.
            _mailbody = _mailbody + " <table border=1 style=width: 100%;font-size:10px;><tr> ";
            _mailbody = _mailbody + " <td style='color: black;font: 10pt verdana;'><B>Description</B></td>";
            _mailbody = _mailbody + " <td style='color: black;font: 10pt verdana;'><B>Request</B></td></tr>";
            _mailbody = _mailbody + " <tr><td style='color: black;font: 10pt verdana;'>Name</td>";
            _mailbody = _mailbody + " <td style='color: blue;font: 10pt verdana;'><B>" + HttpUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["EFI_NAME"].ToString().Trim()) + "</B></td></tr>";
            _mailbody = _mailbody + " <tr><td style='color: black;font: 10pt verdana;'>Relation</td>";
            // GetTitle receives the key name and the id as a string. A DBNull id reaches it as an
            // empty string.
            _mailbody = _mailbody + " <td style='color: blue;font: 10pt verdana;'><B>" + HttpUtility.HtmlEncode(GetTitle("RLA_ID", _dsNew.Tables[0].Rows[0]["RLA_ID"].ToString())) + "</B></td></tr>";
            _mailbody = _mailbody + " <tr><td style='color: black;font: 10pt verdana;'>Sex</td>";
            _mailbody = _mailbody + " <td style='color: blue;font: 10pt verdana;'><B>" + HttpUtility.HtmlEncode(GetTitle("GEN_ID", _dsNew.Tables[0].Rows[0]["GEN_ID"].ToString())) + "</B></td></tr>";
            _mailbody = _mailbody + " <tr><td style='color: black;font: 10pt verdana;'>Next Of Kin</td>";
            // Only the exact string "1" reads as Yes. A value of "0", an empty value from DBNull,
            // or any other text reads as No.
            if (_dsNew.Tables[0].Rows[0]["EFI_NEXTOFKIN"].ToString() == "1")
                _mailbody = _mailbody + " <td style='color: blue;font: 10pt verdana;'><B>Yes</B></td></tr>";
            else
                _mailbody = _mailbody + " <td style='color: blue;font: 10pt verdana;'><B>No</B></td></tr>";
            _mailbody = _mailbody + " <tr><td style='color: black;font: 10pt verdana;'>DOB</td>";
            // DBNull and an empty value both give an empty string here, which leaves a cell
            // holding only &nbsp; so the bordered cell keeps its shape. Otherwise
            // Convert.ToDateTime converts the value and the pattern prints the month first with a
            // four-digit year: 7 March 1990 becomes 03/07/1990, and the slash is replaced by the
            // current culture's date separator. A string that does not parse as a date throws
            // FormatException.
            if (!String.IsNullOrEmpty(_dsNew.Tables[0].Rows[0]["EFI_DOB"].ToString()))
                _mailbody = _mailbody + " <td style='color: blue;font: 10pt verdana;'><B>" + Convert.ToDateTime(_dsNew.Tables[0].Rows[0]["EFI_DOB"]).ToString("MM/dd/yyyy") + "</B></td></tr>";
            else
                _mailbody = _mailbody + " <td style='color: blue;font: 10pt verdana;'>&nbsp;</td></tr>";
            _mailbody = _mailbody + " <tr><td style='color: black;font: 10pt verdana;'>Place Of Birth</td>";
            // Place of birth is resolved from the CTY_ID id through the same GetTitle path as
            // relation and sex.
            _mailbody = _mailbody + " <td style='color: blue;font: 10pt verdana;'><B>" + HttpUtility.HtmlEncode(GetTitle("CTY_ID", _dsNew.Tables[0].Rows[0]["CTY_ID"].ToString())) + "</B></td></tr>";
            _mailbody = _mailbody + " <tr><td style='color: black;font: 10pt verdana;'>Address</td>";
            _mailbody = _mailbody + " <td style='color: blue;font: 10pt verdana;'><B>" + HttpUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["EFI_ADDRESS"].ToString()) + "</B></td></tr>";
            _mailbody = _mailbody + " <tr><td style='color: black;font: 10pt verdana;'>Blood Group</td>";
            _mailbody = _mailbody + " <td style='color: blue;font: 10pt verdana;'><B>" + HttpUtility.HtmlEncode(GetTitle("BLG_ID", _dsNew.Tables[0].Rows[0]["BLG_ID"].ToString())) + "</B></td></tr>";
            _mailbody = _mailbody + " <tr><td style='color: black;font: 10pt verdana;'>Phone #</td>";
            _mailbody = _mailbody + " <td style='color: blue;font: 10pt verdana;'><B>" + HttpUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["EFI_PHONE"].ToString()) + "</B></td></tr>";
            _mailbody = _mailbody + " <tr><td style='color: black;font: 10pt verdana;'>Fax #</td>";
            _mailbody = _mailbody + " <td style='color: blue;font: 10pt verdana;'><B>" + HttpUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["EFI_FAXNO"].ToString()) + "</B></td></tr>";
            _mailbody = _mailbody + " <tr><td style='color: black;font: 10pt verdana;'>Email</td>";
            _mailbody = _mailbody + " <td style='color: blue;font: 10pt verdana;'><B>" + HttpUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["EFI_EMAIL"].ToString()) + "</B></td></tr>";
            _mailbody = _mailbody + " <tr><td style='color: black;font: 10pt verdana;'>Remarks</td>";
            // This line closes the detail table, and a separate table for the remarks follows.
            _mailbody = _mailbody + " <td style='color: blue;font: 10pt verdana;'><B>" + HttpUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["EFI_REMARKS"].ToString()) + "</B></td></tr></table>";
            _mailbody = _mailbody + " <table  style=width: 100%;font-size:10px;>";
            _mailbody = _mailbody + " <tr><td style='color: black;font: 10pt verdana;'><B>Request Remarks By Administrator:</B></td></tr>";
            // Non-empty remarks are encoded and shown. Null or empty remarks are replaced by a
            // fixed approval sentence, so this section is never blank.
            if (!String.IsNullOrEmpty(_remarks))
                _mailbody = _mailbody + " <tr><td style='color: blue;font: 10pt verdana;'>" + HttpUtility.HtmlEncode(_remarks) + "</td></tr></table>";
            else
                _mailbody = _mailbody + "<tr><td style='color: blue;font: 10pt verdana;'>Request is approved.</td></tr></table>";

            // The note table here carries its own style attribute, and the closing form, body and
            // html tags are appended in a separate step.
            _mailbody = _mailbody + " <table style=width: 100%;font-size:10px;><tr>";
            _mailbody = _mailbody + " <td style='color: black;font: 10pt verdana;'>";
            _mailbody = _mailbody + " <br>";
            _mailbody = _mailbody + " Please Note: ";
            _mailbody = _mailbody + " <br> ";
            _mailbody = _mailbody + " This is auto generated system email. Please dont reply to it. ";
            _mailbody = _mailbody + " </td></tr></table> ";
            _mailbody = _mailbody + "</form></body></html>";
            return _mailbody;
        }

        /// <summary>
        /// Returns the body sent when a secondary contact request is approved, with the same
        /// header, single Request column and remarks section as the family approval builder. Unlike
        /// the delete and edit builders, it reads ECP_* columns, and it resolves city and country
        /// from CTY_ID and CON_ID through GetTitle instead of reading title columns. _dsNew must
        /// hold at least one row with these columns.
        /// </summary>
        private static string EmpSecondaryInfoMailBodyApprove(string _empid, DataSet _dsNew, string _remarks)
        {
            string _mailbody = string.Empty;
            string _empName = string.Empty;
            _mailbody = _mailbody + "<html>";
            _mailbody = _mailbody + "<head></head><form><body>";

            IBLEmployee bllEmployee = SetupBLFactory.GetEmployee();

            IEnvelope req = new Envelope();
            req.SetMaster(_empid);

            // The employee lookup and the header condition match the other builders.
            DataSet _dsEmp = (DataSet)bllEmployee.GetByID(req).GetMaster();

            if (_dsEmp.Tables[0].Rows.Count > 0)
            {
                _empName = _dsEmp.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString() + " " + _dsEmp.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();

                _mailbody = _mailbody + "<table><tr><td colspan=2 style='color: black;font: 10pt verdana;'> ";
                _mailbody = _mailbody + "Status Of Change Request ";
                _mailbody = _mailbody + " </td></tr><tr><td>----------------------------------</td></tr> ";
                _mailbody = _mailbody + " <tr><td style='color: black;font: 10pt verdana;'><b>Change Request On </b></td><td style='color: black;font: 9pt verdana;'>Employee Secondary Contacts Information</td></tr> ";
                _mailbody = _mailbody + " <tr><td style='color: black;font: 10pt verdana;'><b>Employee Name </b></td><td style='color: black;font: 9pt verdana;'>" + HttpUtility.HtmlEncode(_empName) + "</td></tr> ";
                _mailbody = _mailbody + " <tr><td style='color: black;font: 10pt verdana;'><b>Emplopee Code </b></td><td style='color: black;font: 9pt verdana;'>" + HttpUtility.HtmlEncode(_dsEmp.Tables[0].Rows[0]["EMP_CODE"].ToString()) + "</td></tr> ";
                _mailbody = _mailbody + " <tr><td style='color: black;font: 10pt verdana;'><b>Emplopee User ID </b></td><td style='color: black;font: 9pt verdana;'>" + HttpUtility.HtmlEncode(_dsEmp.Tables[0].Rows[0]["USER_ID"].ToString()) + "</td></tr> ";
                _mailbody = _mailbody + " <tr><td style='color: black;font: 10pt verdana;'><b>Change Request Date </b></td><td style='color: black;font: 9pt verdana;'>" + DateTime.Now + " </td></tr> ";
                _mailbody = _mailbody + " <tr><td><br></td></tr></table> ";
            }


            _mailbody = _mailbody + " <table border=1 style=width: 100%;font-size:10px;><tr> ";
            _mailbody = _mailbody + " <td style='color: black;font: 10pt verdana;'><B>Description</B></td>";
            _mailbody = _mailbody + " <td style='color: black;font: 10pt verdana;'><B>Request</B></td></tr>";
            _mailbody = _mailbody + " <tr><td style='color: black;font: 10pt verdana;'>Contact Name</td>";
            // Contact name and address are trimmed before encoding. Cell, phone, fax, email and
            // remarks are encoded as stored.
            _mailbody = _mailbody + " <td style='color: blue;font: 10pt verdana;'><B>" + HttpUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["ECP_NAME"].ToString().Trim()) + "</B></td></tr>";
            _mailbody = _mailbody + " <tr><td style='color: black;font: 10pt verdana;'>Address</td>";
            _mailbody = _mailbody + " <td style='color: blue;font: 10pt verdana;'><B>" + HttpUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["ECP_ADDRESS"].ToString().Trim()) + "</B></td></tr>";
            _mailbody = _mailbody + " <tr><td style='color: black;font: 10pt verdana;'>City</td>";
            // City and country are ids in this data set, so their display text comes from GetTitle
            // with the matching key name.
            _mailbody = _mailbody + " <td style='color: blue;font: 10pt verdana;'><B>" + HttpUtility.HtmlEncode(GetTitle("CTY_ID", _dsNew.Tables[0].Rows[0]["CTY_ID"].ToString())) + "</B></td></tr>";
            _mailbody = _mailbody + " <tr><td style='color: black;font: 10pt verdana;'>Country</td>";
            _mailbody = _mailbody + " <td style='color: blue;font: 10pt verdana;'><B>" + HttpUtility.HtmlEncode(GetTitle("CON_ID", _dsNew.Tables[0].Rows[0]["CON_ID"].ToString())) + "</B></td></tr>";
            _mailbody = _mailbody + " <tr><td style='color: black;font: 10pt verdana;'>Cell #</td>";
            _mailbody = _mailbody + " <td style='color: blue;font: 10pt verdana;'><B>" + HttpUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["ECP_CELLNO"].ToString()) + "</B></td></tr>";
            _mailbody = _mailbody + " <tr><td style='color: black;font: 10pt verdana;'>Phone #</td>";
            _mailbody = _mailbody + " <td style='color: blue;font: 10pt verdana;'><B>" + HttpUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["ECP_PHONE"].ToString()) + "</B></td></tr>";
            _mailbody = _mailbody + " <tr><td style='color: black;font: 10pt verdana;'>Fax #</td>";
            _mailbody = _mailbody + " <td style='color: blue;font: 10pt verdana;'><B>" + HttpUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["ECP_FAXNO"].ToString()) + "</B></td></tr>";
            _mailbody = _mailbody + " <tr><td style='color: black;font: 10pt verdana;'>Email</td>";
            _mailbody = _mailbody + " <td style='color: blue;font: 10pt verdana;'><B>" + HttpUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["ECP_EMAIL"].ToString()) + "</B></td></tr>";
            _mailbody = _mailbody + " <tr><td style='color: black;font: 10pt verdana;'>Remarks</td>";
            _mailbody = _mailbody + " <td style='color: blue;font: 10pt verdana;'><B>" + HttpUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["ECP_REMARKS"].ToString()) + "</B></td></tr></table>";



            _mailbody = _mailbody + " <table  style=width: 100%;font-size:10px;>";
            _mailbody = _mailbody + " <tr><td style='color: black;font: 10pt verdana;'><B>Request Remarks By Administrator:</B></td></tr>";
            // Empty or null remarks fall back to a fixed sentence, which here has no trailing
            // period, unlike the family approval text.
            if (!String.IsNullOrEmpty(_remarks))
                _mailbody = _mailbody + "<tr><td style='color: blue;font: 10pt verdana;'>" + HttpUtility.HtmlEncode(_remarks) + "</td></tr></table>";
            else
                _mailbody = _mailbody + "<tr><td style='color: blue;font: 10pt verdana;'>Request is approved</td></tr></table>";

            // This is the same closing note as the other builders, ending with the form, body and
            // html tags.
            _mailbody = _mailbody + " <table  style=width: 100%;font-size:10px;><tr>";
            _mailbody = _mailbody + " <td style='color: black;font: 10pt verdana;'>";
            _mailbody = _mailbody + " <br>";
            _mailbody = _mailbody + " Please Note: ";
            _mailbody = _mailbody + " <br> ";
            _mailbody = _mailbody + " This is auto generated system email. Please dont reply to it. ";
            _mailbody = _mailbody + " </td></tr></table></form></body></html>";
            return _mailbody;
        }
    }
}
