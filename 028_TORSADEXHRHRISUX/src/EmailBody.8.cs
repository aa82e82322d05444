using System.Data;
using System.Net;

namespace TORSADEX.HR.HRIS.UX
{
    public static partial class EmailBody
    {
        /// <summary>
        /// The approval mail for a family-information request: the rejection mail's layout, with the
        /// approval sentence when the administrator gives no remark.
        /// </summary>
        private static string EmpFamilyInfoMailBodyApprove(string _empid, DataSet _dsNew, string _remarks)
        {
            return EmpFamilyInfoMailBodyReject(_empid, _dsNew, string.IsNullOrEmpty(_remarks) ? "Request is approved" : _remarks);
        }

        /// <summary>
        /// The approval mail for a secondary-contact request, laid out as its rejection mail.
        /// </summary>
        private static string EmpSecondaryInfoMailBodyApprove(string _empid, DataSet _dsNew, string _remarks)
        {
            return EmpSecondaryInfoMailBodyReject(_empid, _dsNew, string.IsNullOrEmpty(_remarks) ? "Request is approved" : _remarks);
        }

        /// <summary>
        /// The delete mail for a secondary contact: the add mail with its column titled Delete Record,
        /// as the family delete mail is.
        /// </summary>
        private static string EmpSecondaryInfoMailBodyDelete(string _empid, DataSet _dsNew)
        {
            return EmpSecondaryInfoMailBodyAdd(_empid, _dsNew).Replace("<B>Add New Record</B>", "<B>Delete Record</B>");
        }

        /// <summary>
        /// The change mail for a secondary contact: the add mail's header, then each field before and
        /// after the change, a changed value in blue bold, as the family edit mail shows them.
        /// </summary>
        private static string EmpSecondaryInfoMailBodyEdit(string _empid, DataSet _dsOld, DataSet _dsNew)
        {
            string addBody = EmpSecondaryInfoMailBodyAdd(_empid, _dsNew);
            string msgBody = addBody.Substring(0, addBody.IndexOf(" <table border=1"));
            msgBody += " <table border=1 style=width: 100%;font-size:10px;><tr> " +
                        " <td style='color: black;font: 10pt verdana;'><B>Description</B></td>" +
                        " <td style='color: black;font: 10pt verdana;'><B>Before Change Request</B></td> " +
                        " <td style='color: black;font: 10pt verdana;'><B>After Change Request</B></td></tr>";
            string[,] fields = { { "Contact Name", "CONTACT_PERSON_NAME" }, { "Address", "CONTACT_PERSON_ADDRESS" }, { "City", "CITY_TITLE" },
                { "Country", "COUNTRY_TITLE" }, { "Cell #", "CONTACT_PERSON_CELL_NO" }, { "Phone #", "CONTACT_PERSON_PHONE" },
                { "Fax #", "CONTACT_PERSON_FAXNO" }, { "Email", "CONTACT_PERSON_EMAIL" }, { "Remarks", "CONTACT_PERSON_REMARKS" } };
            for (int i = 0; i < fields.GetLength(0); i++)
            {
                string before = _dsOld.Tables[0].Rows[0][fields[i, 1]].ToString().Trim();
                string after = _dsNew.Tables[0].Rows[0][fields[i, 1]].ToString().Trim();
                msgBody += " <tr><td style='color: black;font: 10pt verdana;'>" + fields[i, 0] + "</td>";
                msgBody += " <td style='color: black;font: 10pt verdana;'>" + WebUtility.HtmlEncode(before) + "</td>";
                if (string.Equals(before, after))
                    msgBody += " <td style='color: black;font: 10pt verdana;'>" + WebUtility.HtmlEncode(after) + "</td></tr>";
                else
                    msgBody += " <td style='color: blue;font: 10pt verdana;'><B>" + WebUtility.HtmlEncode(after) + "</B></td></tr>";
            }
            msgBody += " </table><table><tr>" +
                       " <td style='color: black;font: 10pt verdana;'>" +
                       " <br>" +
                       " Please Note: " +
                       " <br> " +
                       " This is auto generated system email. Please dont reply to it. " +
                       " </td></tr></table></form></body></html>";
            return msgBody;
        }
    }
}
