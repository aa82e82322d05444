/*
 * Builds the HTML bodies of several notification emails as strings, as private static methods of
 * the partial EmailBody class. Two methods render a rejected change request as a Before/After
 * table from two DataSets; both read only row 0 of table 0 and show changed fields in blue bold.
 * The others build a candidate invitation with an apply link, a training recommendation summary, a
 * course enrollment confirmation, and a list of employees enrolled for training. The
 * recommendation and enrollment bodies first load their data through TndBLFactory business
 * objects. Every method starts from an empty string and appends fragments in sequence, so the
 * order of the statements is the layout of the email, and no state is kept between calls.
 */
using System;
using System.Linq;
using System.Data;
using System.Net;
namespace TORSADEX.HR.HRIS.UX
{
    public static partial class EmailBody
    {


        /// <summary>
        /// Builds the rejection notice for a personal-information change request. _dsOld holds the
        /// stored record and _dsNew the requested one. Both must have at least one row in table 0,
        /// because every field is read from Rows[0] and an empty row collection throws
        /// IndexOutOfRangeException. The result has a header block, a three-column
        /// Description/Before/After table, the administrator remarks and a fixed footer.
        /// </summary>
        private static string EmpPersonalMailBodyReject(DataSet _dsOld, DataSet _dsNew, string _remarks)
        {
            // The body grows by repeated concatenation, and each statement below adds the next
            // piece of markup, so moving a statement moves that piece within the email.
            string _retString = string.Empty;

            // The display name is the first and last name joined by one space, taken from the old
            // record only. It fills the header and both columns of the Employee Name row, so this
            // table never shows a difference in the name.
            string _name = _dsOld.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString() + " " + _dsOld.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();

            _retString = _retString + "<html>";
            _retString = _retString + "<head></head><form><body><table><tr><td colspan=2 style='color: black;font: 10pt verdana;'> ";
            _retString = _retString + "Status Of Change Request ";
            _retString = _retString + " </td></tr><tr><td>----------------------------------</td></tr> ";
            _retString = _retString + " <tr><td style='color: black;font: 10pt verdana;'><b>Change Request On </b></td><td style='color: black;font: 9pt verdana;'>Employee Personal Information</td></tr> ";
            // Database text passes through WebUtility.HtmlEncode, so characters such as < and &
            // appear as text rather than markup; for example "A&B" is written as "A&amp;B".
            _retString = _retString + " <tr><td style='color: black;font: 10pt verdana;'><b>Employee Name </b></td><td style='color: black;font: 9pt verdana;'>" + WebUtility.HtmlEncode(_name) + "</td></tr> ";
            _retString = _retString + " <tr><td style='color: black;font: 10pt verdana;'><b>Emplopee Code </b></td><td style='color: black;font: 9pt verdana;'>" + WebUtility.HtmlEncode(_dsOld.Tables[0].Rows[0]["EMP_CODE"].ToString()) + "</td></tr> ";
            _retString = _retString + " <tr><td style='color: black;font: 10pt verdana;'><b>Emplopee User ID </b></td><td style='color: black;font: 9pt verdana;'>" + WebUtility.HtmlEncode(_dsOld.Tables[0].Rows[0]["USER_ID"].ToString()) + "</td></tr> ";
            // DateTime.Now is formatted with the current culture's default date-and-time pattern.
            // It records when the body is built, not a date read from either dataset.
            _retString = _retString + " <tr><td style='color: black;font: 10pt verdana;'><b>Change Request Date </b></td><td style='color: black;font: 9pt verdana;'>" + System.DateTime.Now + " </td></tr> ";
            _retString = _retString + " <tr><td><br></td></tr></table> ";
            _retString = _retString + " <table border=1 style=width: 100%;font-size:10px;><tr> ";
            _retString = _retString + " <td style='color: black;font: 10pt verdana;'><B>Description</B></td>";
            _retString = _retString + " <td style='color: black;font: 10pt verdana;'><B>Before Change Request</B></td> ";
            _retString = _retString + " <td style='color: black;font: 10pt verdana;'><B>After Change Request</B></td></tr>";
            _retString = _retString + " <tr><td style='color: black;font: 10pt verdana;'>Employee Name</td> ";
            _retString = _retString + " <td style='color: black;font: 10pt verdana;'>" + WebUtility.HtmlEncode(_name) + "</td> ";
            _retString = _retString + " <td style='color: black;font: 10pt verdana;'>" + WebUtility.HtmlEncode(_name) + "</td></tr>";
            _retString = _retString + " <tr><td style='color: black;font: 10pt verdana;'>Father Name</td>";
            // The Before cell is written here from the old record. The branch below writes the
            // After cell and also closes the row, so both branches must end with </td></tr>.
            _retString = _retString + " <td style='color: black;font: 10pt verdana;'>" + WebUtility.HtmlEncode(_dsOld.Tables[0].Rows[0]["EMP_FATHERNAME"].ToString()) + "</td>";

            // The father name is compared after Trim on both sides, so values that differ only in
            // leading or trailing spaces count as unchanged and render black. For example "ABC "
            // and "ABC" match, while "ABC" and "ABD" render the requested value in blue bold.
            if (_dsOld.Tables[0].Rows[0]["EMP_FATHERNAME"].ToString().Trim() == _dsNew.Tables[0].Rows[0]["EMP_FATHERNAME"].ToString().Trim())
                _retString = _retString + " <td style='color: black;font: 10pt verdana;'>" + WebUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["EMP_FATHERNAME"].ToString().Trim()) + "</td></tr>";
            else
                _retString = _retString + " <td  style='color: blue;font: 10pt verdana;' ><B>" + WebUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["EMP_FATHERNAME"].ToString().Trim()) + "</B></td></tr>";

            _retString = _retString + " <tr><td style='color: black;font: 10pt verdana;'>Date Of Birth</td>";
            // The date of birth is read from the old record for both columns, so this row never
            // shows a difference. Convert.ToDateTime throws if EMP_DOB holds DBNull or a value it
            // cannot convert. In the "dd/MM/yyyy" pattern, "/" is replaced by the culture's date
            // separator, so 5 March 1990 becomes 05/03/1990 under a culture that uses a slash.
            _retString = _retString + " <td style='color: black;font: 10pt verdana;'>" + Convert.ToDateTime(_dsOld.Tables[0].Rows[0]["EMP_DOB"]).ToString("dd/MM/yyyy") + "</td>";
            _retString = _retString + " <td style='color: black;font: 10pt verdana;'>" + Convert.ToDateTime(_dsOld.Tables[0].Rows[0]["EMP_DOB"]).ToString("dd/MM/yyyy") + "</td></tr>";

            _retString = _retString + " <tr><td style='color: black;font: 10pt verdana;'>Nationality</td>";
            // Nationality, marital status and religion are compared by the titles GetTitle returns
            // for the old and new ids, not by the raw ids. Two ids that return the same title
            // therefore render black. GetTitle is called three times per row here: once for the
            // Before cell and twice for the comparison, plus once more for the After cell.
            _retString = _retString + " <td style='color: black;font: 10pt verdana;'>" + GetTitle("CON_ID", _dsOld.Tables[0].Rows[0]["CON_ID"].ToString()) + "</td>";
            if (GetTitle("CON_ID", _dsOld.Tables[0].Rows[0]["CON_ID"].ToString()) == GetTitle("CON_ID", _dsNew.Tables[0].Rows[0]["CON_ID"].ToString()))
                _retString = _retString + " <td style='color: black;font: 10pt verdana;'>" + GetTitle("CON_ID", _dsNew.Tables[0].Rows[0]["CON_ID"].ToString()) + "</td></tr>";
            else
                _retString = _retString + " <td style='color: blue;font: 10pt verdana;'><B>" + GetTitle("CON_ID", _dsNew.Tables[0].Rows[0]["CON_ID"].ToString()) + "</B></td></tr>";

            _retString = _retString + " <tr><td style='color: black;font: 10pt verdana;'>CNIC #</td>";
            // CNIC, NTN, bank branch and bank account use the old record in both columns. _dsNew
            // is not read for them, so these rows cannot be highlighted.
            _retString = _retString + " <td style='color: black;font: 10pt verdana;'>" + WebUtility.HtmlEncode(_dsOld.Tables[0].Rows[0]["EMP_NIC"].ToString()) + "</td>";
            _retString = _retString + " <td style='color: black;font: 10pt verdana;'>" + WebUtility.HtmlEncode(_dsOld.Tables[0].Rows[0]["EMP_NIC"].ToString()) + "</td></tr>";

            _retString = _retString + " <tr><td style='color: black;font: 10pt verdana;'>Marital Status</td>";
            _retString = _retString + " <td style='color: black;font: 10pt verdana;'>" + GetTitle("MAT_ID", _dsOld.Tables[0].Rows[0]["MAT_ID"].ToString()) + "</td>";
            if (GetTitle("MAT_ID", _dsOld.Tables[0].Rows[0]["MAT_ID"].ToString()) == GetTitle("MAT_ID", _dsNew.Tables[0].Rows[0]["MAT_ID"].ToString()))
                _retString = _retString + " <td style='color: black;font: 10pt verdana;'>" + GetTitle("MAT_ID", _dsNew.Tables[0].Rows[0]["MAT_ID"].ToString()) + "</td></tr>";
            else
                _retString = _retString + " <td style='color: blue;font: 10pt verdana;'><B>" + GetTitle("MAT_ID", _dsNew.Tables[0].Rows[0]["MAT_ID"].ToString()) + "</B></td></tr>";

            _retString = _retString + " <tr><td style='color: black;font: 10pt verdana;'>Religion</td>";
            _retString = _retString + " <td style='color: black;font: 10pt verdana;'>" + GetTitle("REL_ID", _dsOld.Tables[0].Rows[0]["REL_ID"].ToString()) + "</td>";
            if (GetTitle("REL_ID", _dsOld.Tables[0].Rows[0]["REL_ID"].ToString()) == GetTitle("REL_ID", _dsNew.Tables[0].Rows[0]["REL_ID"].ToString()))
                _retString = _retString + " <td style='color: black;font: 10pt verdana;'>" + GetTitle("REL_ID", _dsNew.Tables[0].Rows[0]["REL_ID"].ToString()) + "</td></tr>";
            else
                _retString = _retString + " <td style='color: blue;font: 10pt verdana;'><B>" + GetTitle("REL_ID", _dsNew.Tables[0].Rows[0]["REL_ID"].ToString()) + "</B></td></tr>";

            _retString = _retString + " <tr><td style='color: black;font: 10pt verdana;'>NTN</td>";
            _retString = _retString + " <td style='color: black;font: 10pt verdana;'>" + WebUtility.HtmlEncode(_dsOld.Tables[0].Rows[0]["EMP_NTN"].ToString()) + "</td>";
            _retString = _retString + " <td style='color: black;font: 10pt verdana;'>" + WebUtility.HtmlEncode(_dsOld.Tables[0].Rows[0]["EMP_NTN"].ToString()) + "</td></tr>";

            _retString = _retString + " <tr><td style='color: black;font: 10pt verdana;'>Bank Branch Name</td>";
            // The bank branch cell shows the GetTitle result for the stored BNK_ID in both
            // columns, and the bank account row below closes the comparison table.
            _retString = _retString + " <td style='color: black;font: 10pt verdana;'>" + GetTitle("BNK_ID", _dsOld.Tables[0].Rows[0]["BNK_ID"].ToString()) + "</td>";
            _retString = _retString + " <td style='color: black;font: 10pt verdana;'>" + GetTitle("BNK_ID", _dsOld.Tables[0].Rows[0]["BNK_ID"].ToString()) + "</td></tr>";

            _retString = _retString + " <tr><td style='color: black;font: 10pt verdana;'>Bank Account #</td>";
            _retString = _retString + " <td style='color: black;font: 10pt verdana;'>" + WebUtility.HtmlEncode(_dsOld.Tables[0].Rows[0]["EMP_BANK_ACCOUNT"].ToString()) + "</td>";
            _retString = _retString + " <td style='color: black;font: 10pt verdana;'>" + WebUtility.HtmlEncode(_dsOld.Tables[0].Rows[0]["EMP_BANK_ACCOUNT"].ToString()) + "</td></tr></table>";
            _retString = _retString + " <table>";
            // The row opened at the end of this fragment is closed by whichever branch runs next,
            // so both branches end with </td></tr></table>.
            _retString = _retString + " <tr><td style='color: black;font: 10pt verdana;'><B>Request Remarks By Adminstrator:</B></td></tr><tr>";
            // A null or empty _remarks falls back to the fixed text "Request is rejected.". A
            // remark made only of spaces is not empty, so it is encoded and shown as it is.
            if (!string.IsNullOrEmpty(_remarks))
                _retString = _retString + " <td style='color: blue;font: 10pt verdana;'>" + WebUtility.HtmlEncode(_remarks) + "</td></tr></table>";
            else
                _retString = _retString + " <td style='color: blue;font: 10pt verdana;'>Request is rejected.</td></tr></table>";

            // The closing block is the same fixed note for every rejection, and its last fragment
            // closes the form, body and html elements opened at the start.
            _retString = _retString + " <table><tr>";
            _retString = _retString + " <td style='color: black;font: 10pt verdana;'>";
            _retString = _retString + " <br>";
            _retString = _retString + " Please Note: ";
            _retString = _retString + " <br> ";
            _retString = _retString + " This is auto generated system email. Please dont reply to it. ";
            _retString = _retString + " </td></tr></table></form></body></html>";

            return _retString;
        }

        /// <summary>
        /// Builds the rejection notice for a primary-contact change request. It uses the same
        /// header, remarks and footer as the personal-information notice, but its table lists
        /// address, city, country, two phone numbers, cell, email and fax. Row 0 of table 0 must
        /// exist in both _dsOld and _dsNew.
        /// </summary>
        private static string EmpPrimaryContactMailBodyReject(DataSet _dsOld, DataSet _dsNew, string _remarks)
        {
            string _retString = string.Empty;

            // The name comes from the old record and appears only in the header, because this
            // table has no name row.
            string _name = _dsOld.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString() + " " + _dsOld.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();

            _retString = _retString + "<html>";
            _retString = _retString + "<head></head><form><body><table><tr><td colspan=2 style='color: black;font: 10pt verdana;'> ";
            _retString = _retString + "Status Of Change Request ";
            _retString = _retString + " </td></tr><tr><td>----------------------------------</td></tr> ";
            // Only the subject text in this header row differs from the personal-information
            // notice.
            _retString = _retString + " <tr><td style='color: black;font: 10pt verdana;'><b>Change Request On </b></td><td style='color: black;font: 9pt verdana;'>Employee Primary Contact Information</td></tr> ";
            _retString = _retString + " <tr><td style='color: black;font: 10pt verdana;'><b>Employee Name </b></td><td style='color: black;font: 9pt verdana;'>" + WebUtility.HtmlEncode(_name) + "</td></tr> ";
            _retString = _retString + " <tr><td style='color: black;font: 10pt verdana;'><b>Emplopee Code </b></td><td style='color: black;font: 9pt verdana;'>" + WebUtility.HtmlEncode(_dsOld.Tables[0].Rows[0]["EMP_CODE"].ToString()) + "</td></tr> ";
            _retString = _retString + " <tr><td style='color: black;font: 10pt verdana;'><b>Emplopee User ID </b></td><td style='color: black;font: 9pt verdana;'>" + WebUtility.HtmlEncode(_dsOld.Tables[0].Rows[0]["USER_ID"].ToString()) + "</td></tr> ";
            _retString = _retString + " <tr><td style='color: black;font: 10pt verdana;'><b>Change Request Date </b></td><td style='color: black;font: 9pt verdana;'>" + System.DateTime.Now + " </td></tr> ";
            _retString = _retString + " <tr><td><br></td></tr></table> ";
            _retString = _retString + " <table border=1 style=width: 100%;font-size:10px;><tr> ";
            _retString = _retString + " <td style='color: black;font: 10pt verdana;'><B>Description</B></td>";
            _retString = _retString + " <td style='color: black;font: 10pt verdana;'><B>Before Change Request</B></td> ";
            _retString = _retString + " <td style='color: black;font: 10pt verdana;'><B>After Change Request</B></td></tr>";
            _retString = _retString + " <tr><td style='color: black;font: 10pt verdana;'>Address</td>";
            _retString = _retString + " <td style='color: black;font: 10pt verdana;'>" + WebUtility.HtmlEncode(_dsOld.Tables[0].Rows[0]["EMP_PRTADDRESS"].ToString()) + "</td>";
            // The address is trimmed both for the comparison and when the new value is displayed,
            // while the old value in the Before cell is shown untrimmed.
            if (_dsOld.Tables[0].Rows[0]["EMP_PRTADDRESS"].ToString().Trim() == _dsNew.Tables[0].Rows[0]["EMP_PRTADDRESS"].ToString().Trim())
                _retString = _retString + " <td style='color: black;font: 10pt verdana;'>" + WebUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["EMP_PRTADDRESS"].ToString().Trim()) + "</td></tr>";
            else
                _retString = _retString + " <td  style='color: blue;font: 10pt verdana;' ><B>" + WebUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["EMP_PRTADDRESS"].ToString().Trim()) + "</B></td></tr>";
            _retString = _retString + " <tr><td style='color: black;font: 10pt verdana;'>City</td>";
            // City and country compare the titles looked up through GetTitle, so the highlight
            // follows the displayed names rather than the ids.
            _retString = _retString + " <td style='color: black;font: 10pt verdana;'>" + GetTitle("CTY_ID", _dsOld.Tables[0].Rows[0]["CTY_ID"].ToString()) + "</td>";
            if (GetTitle("CTY_ID", _dsOld.Tables[0].Rows[0]["CTY_ID"].ToString()) == GetTitle("CTY_ID", _dsNew.Tables[0].Rows[0]["CTY_ID"].ToString()))
                _retString = _retString + " <td style='color: black;font: 10pt verdana;'>" + GetTitle("CTY_ID", _dsNew.Tables[0].Rows[0]["CTY_ID"].ToString()) + "</td></tr>";
            else
                _retString = _retString + " <td style='color: blue;font: 10pt verdana;'><B>" + GetTitle("CTY_ID", _dsNew.Tables[0].Rows[0]["CTY_ID"].ToString()) + "</B></td></tr>";

            _retString = _retString + " <tr><td style='color: black;font: 10pt verdana;'>Country</td>";
            _retString = _retString + " <td style='color: black;font: 10pt verdana;'>" + GetTitle("CON_ID", _dsOld.Tables[0].Rows[0]["CON_ID"].ToString()) + "</td>";
            if (GetTitle("CON_ID", _dsOld.Tables[0].Rows[0]["CON_ID"].ToString()) == GetTitle("CON_ID", _dsNew.Tables[0].Rows[0]["CON_ID"].ToString()))
                _retString = _retString + " <td style='color: black;font: 10pt verdana;'>" + GetTitle("CON_ID", _dsNew.Tables[0].Rows[0]["CON_ID"].ToString()) + "</td></tr>";
            else
                _retString = _retString + " <td style='color: blue;font: 10pt verdana;'><B>" + GetTitle("CON_ID", _dsNew.Tables[0].Rows[0]["CON_ID"].ToString()) + "</B></td></tr>";

            _retString = _retString + " <tr><td style='color: black;font: 10pt verdana;'>Primary Phone #</td>";
            _retString = _retString + " <td style='color: black;font: 10pt verdana;'>" + WebUtility.HtmlEncode(_dsOld.Tables[0].Rows[0]["EMP_PHONE"].ToString()) + "</td>";
            // The phone, secondary phone, cell, email and fax rows compare trimmed values but
            // print the new value untrimmed. For example, old "123" and new " 123" compare equal
            // and print " 123" in black.
            if (_dsOld.Tables[0].Rows[0]["EMP_PHONE"].ToString().Trim() == _dsNew.Tables[0].Rows[0]["EMP_PHONE"].ToString().Trim())
                _retString = _retString + " <td style='color: black;font: 10pt verdana;'>" + WebUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["EMP_PHONE"].ToString()) + "</td></tr>";
            else
                _retString = _retString + " <td style='color: blue;font: 10pt verdana;'><B>" + WebUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["EMP_PHONE"].ToString()) + "</B></td></tr>";

            _retString = _retString + " <tr><td style='color: black;font: 10pt verdana;'>Secondary Phone #</td>";
            _retString = _retString + " <td style='color: black;font: 10pt verdana;'>" + WebUtility.HtmlEncode(_dsOld.Tables[0].Rows[0]["EMP_PHONE2"].ToString()) + "</td>";
            if (_dsOld.Tables[0].Rows[0]["EMP_PHONE2"].ToString().Trim() == _dsNew.Tables[0].Rows[0]["EMP_PHONE2"].ToString().Trim())
                _retString = _retString + " <td style='color: black;font: 10pt verdana;'>" + WebUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["EMP_PHONE2"].ToString()) + "</td></tr>";
            else
                _retString = _retString + " <td style='color: blue;font: 10pt verdana;'><B>" + WebUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["EMP_PHONE2"].ToString()) + "</B></td></tr>";

            _retString = _retString + " <tr><td style='color: black;font: 10pt verdana;'>Cell #</td>";
            _retString = _retString + " <td style='color: black;font: 10pt verdana;'>" + WebUtility.HtmlEncode(_dsOld.Tables[0].Rows[0]["EMP_CELL"].ToString()) + "</td>";
            if (_dsOld.Tables[0].Rows[0]["EMP_CELL"].ToString().Trim() == _dsNew.Tables[0].Rows[0]["EMP_CELL"].ToString().Trim())
                _retString = _retString + " <td style='color: black;font: 10pt verdana;'>" + WebUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["EMP_CELL"].ToString()) + "</td></tr>";
            else
                _retString = _retString + " <td style='color: blue;font: 10pt verdana;'><B>" + WebUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["EMP_CELL"].ToString()) + "</B></td></tr>";

            _retString = _retString + " <tr><td style='color: black;font: 10pt verdana;'>Email</td>";
            _retString = _retString + " <td style='color: black;font: 10pt verdana;'>" + WebUtility.HtmlEncode(_dsOld.Tables[0].Rows[0]["EMP_EMAIL"].ToString()) + "</td>";
            if (_dsOld.Tables[0].Rows[0]["EMP_EMAIL"].ToString().Trim() == _dsNew.Tables[0].Rows[0]["EMP_EMAIL"].ToString().Trim())
                _retString = _retString + " <td style='color: black;font: 10pt verdana;'>" + WebUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["EMP_EMAIL"].ToString()) + "</td></tr>";
            else
                _retString = _retString + " <td style='color: blue;font: 10pt verdana;'><B>" + WebUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["EMP_EMAIL"].ToString()) + "</B></td></tr>";

            _retString = _retString + " <tr><td style='color: black;font: 10pt verdana;'>Fax #</td>";
            _retString = _retString + " <td style='color: black;font: 10pt verdana;'>" + WebUtility.HtmlEncode(_dsOld.Tables[0].Rows[0]["EMP_FAX"].ToString()) + "</td>";
            // Both fax branches close the comparison table, so the remarks that follow always
            // start in a new table.
            if (_dsOld.Tables[0].Rows[0]["EMP_FAX"].ToString().Trim() == _dsNew.Tables[0].Rows[0]["EMP_FAX"].ToString().Trim())
                _retString = _retString + " <td style='color: black;font: 10pt verdana;'>" + WebUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["EMP_FAX"].ToString()) + "</td></tr></tr></table>";
            else
                _retString = _retString + " <td style='color: blue;font: 10pt verdana;'><B>" + WebUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["EMP_FAX"].ToString()) + "</B></td></tr></table>";

            _retString = _retString + " <table>";
            _retString = _retString + " <tr><td style='color: black;font: 10pt verdana;'><B>Request Remarks By Adminstrator:</B></td></tr><tr>";
            // Remarks follow the same null-or-empty fallback as the personal-information notice.
            if (!string.IsNullOrEmpty(_remarks))
                _retString = _retString + " <td style='color: blue;font: 10pt verdana;'>" + WebUtility.HtmlEncode(_remarks) + "</td></tr></table>";
            else
                _retString = _retString + " <td style='color: blue;font: 10pt verdana;'>Request is rejected.</td></tr></table>";

            _retString = _retString + " <table><tr>";
            _retString = _retString + " <td style='color: black;font: 10pt verdana;'>";
            _retString = _retString + " <br>";
            _retString = _retString + " Please Note: ";
            _retString = _retString + " <br> ";
            _retString = _retString + " This is auto generated system email. Please dont reply to it. ";
            _retString = _retString + " </td></tr></table></form></body></html>";

            return _retString;
        }



        /// <summary>
        /// Builds an invitation for a third-party candidate: a greeting with the encoded name, an
        /// apply link to _reqUrl and a fixed sign-off. GetCompanyName(1) is called twice, for the
        /// body and for the signature, so its result appears in both places.
        /// </summary>
        private static string ThirpartyCandidateMailBody(string _candidateName, string _reqUrl)
        {

            string _retString = string.Empty;

            _retString = _retString + "<html>";
            _retString = _retString + "<head></head><form><body>";
            _retString = _retString + " <table style=width: 100%>";
            _retString = _retString + " <tr><td ><br></td></tr>";
            // The candidate name is encoded before insertion. An empty name still produces the
            // greeting "Dear ,".
            _retString = _retString + " <tr><td style='color: black;font: 10.5pt Calibri;'>Dear " + WebUtility.HtmlEncode(_candidateName) + ",</td></tr>";
            _retString = _retString + " <tr><td ><br></td></tr>";
            // The company name from GetCompanyName(1) is inserted in bold as returned, without
            // passing through WebUtility.HtmlEncode here.
            _retString = _retString + " <tr><td style='color: black;font: 10.5pt Calibri;'>Thank you for showing your interest in <b>" + GetCompanyName(1) + "</b>. You may be one of our desire candidate.</td></tr>";
            _retString = _retString + " <tr><td style='color: black;font: 10.5pt Calibri;'>To make sure that your CV becomes a part of our CV-bank, kindly submit your particulars and CV at the link below:</td></tr>";
            // The URL is HTML-encoded because it sits inside a quoted href attribute. For example,
            // an & in the query string becomes &amp;, which mail clients decode back before
            // following the link.
            _retString = _retString + " <tr><td style='color: black;font: 10.5pt Calibri;'><a href='" + WebUtility.HtmlEncode(_reqUrl) + "'>Click Here to Apply Now<a/></td></tr>";
            _retString = _retString + " <tr><td ><br></td></tr>";
            _retString = _retString + " <tr><td style='color: black;font: 10.5pt Calibri;'>Best of luck for your future.</td></tr>";
            _retString = _retString + " <tr><td ><br></td></tr>";
            _retString = _retString + " <tr><td ><br></td></tr>";
            _retString = _retString + " <tr><td style='color: black;font: 10.5pt Calibri;'>Best Regards,</td></tr>";
            // The signature repeats the GetCompanyName(1) call rather than reusing the earlier
            // result.
            _retString = _retString + " <tr><td style='color: black;font: 10.5pt Calibri;'>Team HR (<b>" + GetCompanyName(1) + "</b>)</td></tr>";
            _retString = _retString + " <tr><td ><br></td></tr>";
            _retString = _retString + " <tr><td style='color: black;font: 10.5pt Calibri;'>Powered By: www.careers-portal.example</td></tr>";
            _retString = _retString + " <tr><td ><br></td></tr>";
            _retString = _retString + " </table><table><tr>";
            _retString = _retString + " <td style='color: black;font: 9.5pt Calibri;'>";
            _retString = _retString + " <br>";
            _retString = _retString + " <br> ";
            // The closing notice is fixed text in a separate table with a smaller font.
            _retString = _retString + " *****This is a computer generated email message kindly do not reply to the sender*****  ";
            _retString = _retString + " </td></tr></table></form></body></html>";


            return _retString;

        }

        /// <summary>
        /// Builds the recommendation notice addressed to _to. It loads two DataSets for _rcomId
        /// through the recommendation business object: course calendar rows and employee rows. The
        /// description, priority, date, current action, acting user's name and remarks fill a
        /// one-row master table, and then every course is listed with the employees under it. Each
        /// value is inserted as the caller formatted it.
        /// </summary>
        private static string RecommendationBody(string _rcomId, string _curAction, string _to, string _actionBy, string _actionbyname, string _dsc, string _priority, string _date, string _remarks)
        {

            // _count numbers the employees under one course, and it is reset to 1 for each course
            // row.
            int _count = 1;
            // TndBLFactory supplies the IBLRecommendation implementation. Each GetMaster result is
            // cast to DataSet, so any other return type throws InvalidCastException before any
            // markup is built.
            TORSADEX.HR.HRIS.TND.CORE.IBLRecommendation _blRec = TORSADEX.HR.HRIS.TND.BUSINESSLOGIC.TndBLFactory.GetRecommendation();
            DataSet _dsTCCs = (DataSet)_blRec.GetCalenderDetailByRcomId(_rcomId).GetMaster();
            DataSet _dsEmp = (DataSet)_blRec.GetEmployeeDetailByRcomId(_rcomId).GetMaster();

            string _retString = string.Empty;

            _retString = _retString + "<html>";
            _retString = _retString + "<head></head><form><body>";
            _retString = _retString + " <table style=width: 100%>";
            _retString = _retString + " <tr><td ><br></td></tr>";
            _retString = _retString + " <tr><td ><br></td></tr>";
            _retString = _retString + " <tr><td style='color: black;font: 10.5pt Calibri;'>Dear " + WebUtility.HtmlEncode(_to) + ",</td></tr>";
            _retString = _retString + " <tr><td ><br></td></tr>";
            _retString = _retString + " <tr><td style='color: black;font: 10.5pt Calibri;'>Recommendation Master Information</td></tr>";
            _retString = _retString + " <tr><td style='color: black;font: 10.5pt Calibri;'><br></td></tr>";
            _retString = _retString + " <tr><td style='color: black;font: 10.5pt Calibri;'><br></td></tr>";
            _retString = _retString + " </table>";
            // The bordered master table has six columns whose widths add up to 100 percent: 30,
            // 10, 10, 10, 10 and 30.
            _retString = _retString + " <table style='width: 100%; border: 1px solid black;'>";
            _retString = _retString + " <tr><td style='color: black;font: 10.5pt Calibri;width: 30%; border: 1px solid black;'><b>Description</b></td>";
            _retString = _retString + " <td style='color: black;font: 10.5pt Calibri;width: 10%; border: 1px solid black;'><b>Priority</b></td>";
            _retString = _retString + " <td style='color: black;font: 10.5pt Calibri;width: 10%; border: 1px solid black;'><b>Date</b></td>";
            _retString = _retString + " <td style='color: black;font: 10.5pt Calibri;width: 10%; border: 1px solid black;'><b>Current Action</b></td>";
            _retString = _retString + " <td style='color: black;font: 10.5pt Calibri;width: 10%; border: 1px solid black;'><b>Action By</b></td>";
            _retString = _retString + " <td style='color: black;font: 10.5pt Calibri;width: 30%; border: 1px solid black;'><b>Comments</b></td></tr>";
            // Every master value is encoded. A null argument passes through HtmlEncode as null,
            // and concatenation then leaves an empty cell.
            _retString = _retString + " <tr><td style='color: black;font: 10.5pt Calibri; border: 1px solid black;'>" + WebUtility.HtmlEncode(_dsc) + "</td>";
            _retString = _retString + " <td style='color: black;font: 10.5pt Calibri; border: 1px solid black;'>" + WebUtility.HtmlEncode(_priority) + "</td>";
            _retString = _retString + " <td style='color: black;font: 10.5pt Calibri; border: 1px solid black;'>" + WebUtility.HtmlEncode(_date) + "</td>";
            _retString = _retString + " <td style='color: black;font: 10.5pt Calibri; border: 1px solid black;'> " + WebUtility.HtmlEncode(_curAction) + "</td>";
            _retString = _retString + " <td style='color: black;font: 10.5pt Calibri; border: 1px solid black;'> " + WebUtility.HtmlEncode(_actionbyname) + "</td>";
            _retString = _retString + " <td style='color: black;font: 10.5pt Calibri; border: 1px solid black;'>" + WebUtility.HtmlEncode(_remarks) + "</td></tr>";
            _retString = _retString + " </table>";
            _retString = _retString + " <table style=width: 100%>";
            _retString = _retString + " <tr><td ><br></td></tr>";
            _retString = _retString + " <tr><td ><br></td></tr>";
            _retString = _retString + " <tr><td style='color: black;font: 10.5pt Calibri;'>Recommendation Employees and Courses Information</td></tr>";
            _retString = _retString + " <tr><td ><br></td></tr>";
            _retString = _retString + " <tr><td ><br></td></tr>";
            // The employee list is not filtered by course: each course row prints every employee
            // row. With 2 courses and 3 employees the body lists 6 lines, numbered 1 to 3 under
            // each course title. If there are no course rows nothing is printed here, and if there
            // are no employee rows only the course titles appear.
            foreach (DataRow _dr1 in _dsTCCs.Tables[0].Rows)
            {
                _retString = _retString + " <tr><td style='color: black;font: 10.5pt Calibri;'><b>" + WebUtility.HtmlEncode(_dr1["CRS_TITLE"].ToString()) + ":</b></td></tr>";
                _count = 1;
                foreach (DataRow _dr2 in _dsEmp.Tables[0].Rows)
                {

                    // Each line joins the code, "--", and then the first and last names with no
                    // space between the names, and the whole string is encoded once. For example,
                    // code 7 with first name "Sam" and last name "Lee" gives "7--SamLee", preceded
                    // by four non-breaking spaces, the counter and two more.
                    _retString = _retString + " <tr><td style='color: black;font: 10.5pt Calibri;'>&nbsp;&nbsp;&nbsp;&nbsp;" + _count + "&nbsp;&nbsp;" + WebUtility.HtmlEncode(_dr2["EMP_CODE"].ToString() + "--" + _dr2["EMP_FIRSTNAME"].ToString() + _dr2["EMP_LASTNAME"].ToString()) + "</td></tr>";
                    _count++;
                }
            }
            _retString = _retString + " <tr><td ><br></td></tr>";
            _retString = _retString + " <tr><td ><br></td></tr>";
            _retString = _retString + " <tr><td style='color: black;font: 10.5pt Calibri;'>Best Regards,</td></tr>";
            // The sign-off uses _actionbyname, the same value shown in the Action By column.
            _retString = _retString + " <tr><td style='color: black;font: 10.5pt Calibri;'>" + WebUtility.HtmlEncode(_actionbyname) + "</td></tr>";
            _retString = _retString + " <tr><td ><br></td></tr>";
            _retString = _retString + " </table><table><tr>";
            _retString = _retString + " <td style='color: black;font: 9.5pt Calibri;'>";
            _retString = _retString + " <br>";
            _retString = _retString + " <br> ";
            _retString = _retString + " *****This is a computer generated email message kindly do not reply to the sender*****  ";
            _retString = _retString + " </td></tr></table></form></body></html>";

            return _retString;

        }

        /// <summary>
        /// Builds the enrollment confirmation for one employee. It loads the calendar entry for
        /// _tccId through the enrollment business object and renders only its first row. When table
        /// 0 has no rows, the course table contains just its header row.
        /// </summary>
        private static string ToEmpEnrollmentMailBody(string _tccId, string _empName)
        {
            string _retString = string.Empty;
            DataSet _ds = new DataSet();
            TORSADEX.HR.HRIS.TND.CORE.IBLEnrollment _blTCCEnrollment = TORSADEX.HR.HRIS.TND.BUSINESSLOGIC.TndBLFactory.GetEnrollment();
            // The GetMaster result is cast to DataSet, so any other return type throws
            // InvalidCastException here.
            _ds = (DataSet)_blTCCEnrollment.GetCalendarByID(_tccId).GetMaster();

            _retString = _retString + "<html>";
            _retString = _retString + "<head></head><form><body><table> ";
            _retString = _retString + "<tr><td style='color: black;font: 10.5pt Calibri;'>Dear " + WebUtility.HtmlEncode(_empName) + ",</td></tr> ";
            _retString = _retString + " <tr><td></br></td></tr> ";
            _retString = _retString + " <tr><td></br></td></tr> ";
            _retString = _retString + " <tr><td style='color: black;font: 10.5pt Calibri;'>You are enrolled for following Course.</td></tr>";
            _retString = _retString + " <tr><td></br></td></tr></table> ";
            // The seven column headers below set widths that add up to 100 percent.
            _retString = _retString + " <table border=1 style='width: 100%;font-size:10.5ptpx;'><tr> ";
            _retString = _retString + " <td style='color: black;font: 10.5pt Calibri;width: 20%'><B>Course</B></td>";
            _retString = _retString + " <td style='color: black;font: 10.5pt Calibri;width: 15%'><B>Dates</B></td> ";
            _retString = _retString + " <td style='color: black;font: 10.5pt Calibri;width: 10%'><B>Venue</B></td> ";
            _retString = _retString + " <td style='color: black;font: 10.5pt Calibri;width: 10%'><B>Institute</B></td> ";
            _retString = _retString + " <td style='color: black;font: 10.5pt Calibri;width: 15%'><B>Address</B></td> ";
            _retString = _retString + " <td style='color: black;font: 10.5pt Calibri;width: 10%'><B>Contact #</B></td> ";
            _retString = _retString + " <td style='color: black;font: 10.5pt Calibri;width: 20%'><B>Email</B></td></tr> ";
            // Only Rows[0] is rendered, even when the query returns several rows for the calendar
            // id.
            if (_ds.Tables[0].Rows.Count > 0)
            {
                _retString = _retString + " <tr><td style='color: black;font: 10.5pt Calibri;width: 20%'>" + WebUtility.HtmlEncode(_ds.Tables[0].Rows[0]["CRS_TITLE"].ToString()) + "</td> ";
                // The Dates cell prints TCC_TODATE first, then "---", then TCC_FROMDATE, each
                // through the value's default ToString. If these columns hold DateTime values,
                // they appear in the current culture's default format, including the time.
                _retString = _retString + " <td style='color: black;font: 10.5pt Calibri;width: 10%'>" + WebUtility.HtmlEncode(_ds.Tables[0].Rows[0]["TCC_TODATE"].ToString() + "---" + _ds.Tables[0].Rows[0]["TCC_FROMDATE"].ToString()) + "</td> ";
                _retString = _retString + " <td style='color: black;font: 10.5pt Calibri;width: 15%'>" + WebUtility.HtmlEncode(_ds.Tables[0].Rows[0]["TCC_VENUE"].ToString()) + "</td>";
                _retString = _retString + " <td style='color: black;font: 10.5pt Calibri;width: 10%'>" + WebUtility.HtmlEncode(_ds.Tables[0].Rows[0]["IST_NAME"].ToString()) + "</td>";
                _retString = _retString + " <td style='color: black;font: 10.5pt Calibri;width: 15%'>" + WebUtility.HtmlEncode(_ds.Tables[0].Rows[0]["IST_ADDRESS1"].ToString()) + "</td>";
                _retString = _retString + " <td style='color: black;font: 10.5pt Calibri;width: 10%'>" + WebUtility.HtmlEncode(_ds.Tables[0].Rows[0]["IST_TELEPHONE"].ToString()) + "</td>";
                _retString = _retString + " <td style='color: black;font: 10.5pt Calibri;width: 20%'>" + WebUtility.HtmlEncode(_ds.Tables[0].Rows[0]["IST_EMAIL"].ToString()) + "</td></tr>";
            }
            // The sign-off is fixed as "Team HR", unlike the recommendation notice, which signs
            // with the acting user's name.
            _retString = _retString + " </table><table style='width: 100%;font-size:10.5ptpx;'>";
            _retString = _retString + " <br>";
            _retString = _retString + " <tr><td style='color: black;font: 10.5pt Calibri;'>Best Regards,</td></tr>";
            _retString = _retString + " <tr><td style='color: black;font: 10.5pt Calibri;'>Team HR</td></tr>";
            _retString = _retString + " <br> ";
            _retString = _retString + " <tr><td style='color: black;font: 10.5pt Calibri;'>*****This is a computer generated email message kindly do not reply to the sender*****</td></tr>";
            _retString = _retString + " </table></form></body></html>";

            return _retString;
        }

        /// <summary>
        /// Builds the training-enrollment notice for workflow recommenders from a table of
        /// candidate rows. Rows flagged both as a duplicate and as pending are dropped. The first
        /// remaining row supplies the course heading, and the remaining employees are numbered from
        /// 1. An empty table, or one where every row is dropped, yields only the greeting and
        /// sign-off, with no course section.
        /// </summary>
        private static string ToWorkFlowEmpRecommendatorBody(DataTable _dt, string _to)
        {
            int _count = 1;
            string _retString = string.Empty;

            _retString = _retString + "<html>";
            _retString = _retString + "<head></head><form><body>";
            _retString = _retString + " <table style=width: 100%>";
            _retString = _retString + " <tr><td ><br></td></tr>";
            _retString = _retString + " <tr><td ><br></td></tr>";
            // The recipient name is encoded into the greeting, so an empty _to gives "Dear ,".
            _retString = _retString + " <tr><td style='color: black;font: 10.5pt Calibri;'>Dear " + WebUtility.HtmlEncode(_to) + ",</td></tr>";
            _retString = _retString + " <tr><td ><br></td></tr>";
            _retString = _retString + " <tr><td style='color: black;font: 10.5pt Calibri;'>Employee Enrollment for Training.</td></tr>";
            _retString = _retString + " <tr><td style='color: black;font: 10.5pt Calibri;'><br></td></tr>";
            _retString = _retString + " <tr><td style='color: black;font: 10.5pt Calibri;'><br></td></tr>";
            _retString = _retString + " </table>";

            if (_dt.Rows.Count > 0)
            {
                // The Select filter keeps a row unless DuplicateRecord = 1 and RCOM_PENDING = 1
                // both hold, so a row with only one flag set is kept. The filter is evaluated
                // twice: once to test for a match and once to take the rows. _dr is null, not an
                // empty array, when nothing matches, and the next check relies on that. Both
                // columns must exist in _dt, or Select throws EvaluateException.
                DataRow[] _dr = _dt.Select("NOT(DuplicateRecord = 1  AND RCOM_PENDING = 1)").Length > 0 ? _dt.Select("NOT(DuplicateRecord = 1  AND RCOM_PENDING = 1)") : null;
                _retString = _retString + " <table style=width: 100%>";
                if (_dr != null)
                {
                    // The heading uses CRS_TITLE from the first kept row only, so kept rows
                    // belonging to other courses are listed under that one title.
                    _retString = _retString + " <tr><td style='color: black;font: 10.5pt Calibri;'><b>" + WebUtility.HtmlEncode(_dr[0]["CRS_TITLE"].ToString()) + ":</b></td></tr>";
                    foreach (DataRow _r in _dr)
                    {
                        // Lines use the same format as the recommendation list, for example "1",
                        // then two non-breaking spaces, then "7--SamLee". _count is not reset,
                        // because there is only one heading.
                        _retString = _retString + " <tr><td style='color: black;font: 10.5pt Calibri;'>&nbsp;&nbsp;&nbsp;&nbsp;" + _count + "&nbsp;&nbsp;" + WebUtility.HtmlEncode(_r["EMP_CODE"].ToString() + "--" + _r["EMP_FIRSTNAME"].ToString() + _r["EMP_LASTNAME"].ToString()) + "</td></tr>";
                        _count++;
                    }
                }

            }


            // This fragment closes the table opened for the course section and starts the sign-off
            // table.
            _retString = _retString + " </table><table>";
            _retString = _retString + " <tr><td ><br></td></tr>";
            _retString = _retString + " <tr><td ><br></td></tr>";
            _retString = _retString + " <tr><td style='color: black;font: 10.5pt Calibri;'>Best Regards,</td></tr>";
            // The signature is fixed text rather than the name of a sender.
            _retString = _retString + " <tr><td style='color: black;font: 10.5pt Calibri;'>Team HR</td></tr>";
            _retString = _retString + " <tr><td ><br></td></tr>";
            _retString = _retString + " </table><table><tr>";
            _retString = _retString + " <td style='color: black;font: 9.5pt Calibri;'>";
            _retString = _retString + " <br>";
            _retString = _retString + " <br> ";
            _retString = _retString + " *****This is a computer generated email message kindly do not reply to the sender*****  ";
            _retString = _retString + " </td></tr></table></form></body></html>";


            return _retString;
        }

    }
}
