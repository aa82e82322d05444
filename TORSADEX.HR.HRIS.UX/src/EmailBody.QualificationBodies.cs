/*
 * Builds the HTML bodies of notification emails for changes to an employee's qualification record:
 * an edit that sets old values beside new ones, an approval, a rejection and a deletion. Each
 * builder reads only the first row of the first table of each DataSet it uses and appends fixed
 * markup to one string, HTML-encoding every data value before inserting it. The approve, reject
 * and delete builders first fetch the employee's own record through the setup business-logic
 * factory, and they write the heading block only when that lookup returns a row. Approve and
 * reject then use the EMP_ID, EQL_SEQUENCENO and REF_NO of the passed row to fetch the pending
 * qualification they display. Every body ends with the same no-reply note and is returned as a
 * string; nothing is sent here.
 */
using System;
using System.Data;
using System.Net;
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.UX
{
    public static partial class EmailBody
    {
        /// <summary>
        /// To prepare mail body for employee qualification change request
        /// </summary>
        /// <param name="_dsOld"></param>
        /// <param name="_dsNew"></param>
        /// <returns></returns>
        private static string EmpQualificationMailBodyEdit(DataSet _dsOld, DataSet _dsNew)
        {
            // Edit body. Both _dsOld and _dsNew must hold at least one row in their first table,
            // because row 0 is indexed with no count check and an empty set throws. The old set
            // supplies the heading values, and each detail row shows the old value, then the new
            // one, styled by whether the two match.
            string strbody = string.Empty;
            // The parts are joined with a single space, so first name X and last name Y give "X
            // Y". A DBNull part becomes an empty string through ToString, which leaves a stray
            // leading or trailing space.
            string strEmpName = _dsOld.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString() + " " + _dsOld.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
            strbody += "<html>";
            strbody += "<head></head><form><body><table><tr><td colspan=2 style='color: black;font: 10pt verdana;'> ";
            strbody += "Status Of Change Request ";
            strbody += " </td></tr><tr><td>----------------------------------</td></tr> ";
            strbody += " <tr><td style='color: black;font: 10pt verdana;'><b>Change Request On </b></td><td style='color: black;font: 9pt verdana;'>Employee Qualification Information</td></tr> ";
            // The name is HTML-encoded after joining, so a value such as R&D is written as R&amp;D
            // and adds no markup to the mail.
            strbody += " <tr><td style='color: black;font: 10pt verdana;'><b>Employee Name </b></td><td style='color: black;font: 9pt verdana;'>" + WebUtility.HtmlEncode(strEmpName) + "</td></tr> ";
            strbody += " <tr><td style='color: black;font: 10pt verdana;'><b>Emplopee Code </b></td><td style='color: black;font: 9pt verdana;'>" + WebUtility.HtmlEncode(_dsOld.Tables[0].Rows[0]["EMP_CODE"].ToString()) + "</td></tr> ";
            // DateTime.Now is the server's local time at the moment the body is built, not a
            // stored request time. Its text follows the current culture, because it is
            // concatenated without a format.
            strbody += " <tr><td style='color: black;font: 10pt verdana;'><b>Change Request Date </b></td><td style='color: black;font: 9pt verdana;'>" + System.DateTime.Now + " </td></tr> ";
            strbody += " <tr><td><br></td></tr></table> ";
            // Detail table with three columns: the field label, the value before the request and
            // the value after it.
            strbody += " <table border=1 style=width: 100%;font-size:10px;><tr> ";
            strbody += " <td style='color: black;font: 10pt verdana;'><B>Description</B></td>";
            strbody += " <td style='color: black;font: 10pt verdana;'><B>Before Change Request</B></td> ";
            strbody += " <td style='color: black;font: 10pt verdana;'><B>After Change Request</B></td></tr>";

            strbody += " <tr><td style='color: black;font: 10pt verdana;'>Qualification</td>";
            // The before cell shows the old value untrimmed, while the comparison below and the
            // after cell use trimmed text.
            strbody += " <td style='color: black;font: 10pt verdana;'>" + WebUtility.HtmlEncode(_dsOld.Tables[0].Rows[0]["QLF_TITLE"].ToString()) + "</td>";
            // String.Equals on two strings is ordinal and case-sensitive. After trimming, 'BSc '
            // and 'BSc' count as unchanged and render in black. 'bsc' against 'BSc' counts as a
            // change and renders in blue and bold. DBNull on both sides becomes two empty strings,
            // which also count as unchanged.
            if (String.Equals(_dsOld.Tables[0].Rows[0]["QLF_TITLE"].ToString().Trim(), _dsNew.Tables[0].Rows[0]["QLF_TITLE"].ToString().Trim()))
                strbody += " <td style='color: black;font: 10pt verdana;'>" + WebUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["QLF_TITLE"].ToString().Trim()) + "</td></tr>";
            else
                strbody += " <td  style='color: blue;font: 10pt verdana;' ><B>" + WebUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["QLF_TITLE"].ToString().Trim()) + "</B></td></tr>";

            // The major discipline uses the same compare-and-highlight pattern as the
            // qualification row, with the after value trimmed before encoding.
            strbody += " <tr><td style='color: black;font: 10pt verdana;'>Major Discipline</td>";
            strbody += " <td style='color: black;font: 10pt verdana;'>" + WebUtility.HtmlEncode(_dsOld.Tables[0].Rows[0]["EQL_MAJOR"].ToString()) + "</td>";
            if (String.Equals(_dsOld.Tables[0].Rows[0]["EQL_MAJOR"].ToString().Trim(), _dsNew.Tables[0].Rows[0]["EQL_MAJOR"].ToString().Trim()))
                strbody += " <td style='color: black;font: 10pt verdana;'>" + WebUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["EQL_MAJOR"].ToString().Trim()) + "</td></tr>";
            else
                strbody += " <td style='color: blue;font: 10pt verdana;'><B>" + WebUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["EQL_MAJOR"].ToString().Trim()) + "</B></td></tr>";

            // The minor discipline uses the same pattern, and its after value is also trimmed
            // before encoding.
            strbody += " <tr><td style='color: black;font: 10pt verdana;'>Minor Discipline</td>";
            strbody += " <td style='color: black;font: 10pt verdana;'>" + WebUtility.HtmlEncode(_dsOld.Tables[0].Rows[0]["EQL_MINOR"].ToString()) + "</td>";
            if (String.Equals(_dsOld.Tables[0].Rows[0]["EQL_MINOR"].ToString().Trim(), _dsNew.Tables[0].Rows[0]["EQL_MINOR"].ToString().Trim()))
                strbody += " <td style='color: black;font: 10pt verdana;'>" + WebUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["EQL_MINOR"].ToString().Trim()) + "</td></tr>";
            else
                strbody += " <td style='color: blue;font: 10pt verdana;'><B>" + WebUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["EQL_MINOR"].ToString().Trim()) + "</B></td></tr>";

            // From the institute row onward, the after cell encodes the new value untrimmed even
            // though the comparison trims it. Surrounding spaces can therefore appear in the mail
            // while the row still counts as unchanged and stays black.
            strbody += " <tr><td style='color: black;font: 10pt verdana;'>Institute</td>";
            strbody += " <td style='color: black;font: 10pt verdana;'>" + WebUtility.HtmlEncode(_dsOld.Tables[0].Rows[0]["IST_NAME"].ToString()) + "</td>";
            if (String.Equals(_dsOld.Tables[0].Rows[0]["IST_NAME"].ToString().Trim(), _dsNew.Tables[0].Rows[0]["IST_NAME"].ToString().Trim()))
                strbody += " <td style='color: black;font: 10pt verdana;'>" + WebUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["IST_NAME"].ToString()) + "</td></tr>";
            else
                strbody += " <td style='color: blue;font: 10pt verdana;'><B>" + WebUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["IST_NAME"].ToString()) + "</B></td></tr>";

            // The passout year is compared as the text that ToString produces. A trailing space
            // alone does not mark it as changed, but any other textual difference does.
            strbody += " <tr><td style='color: black;font: 10pt verdana;'>Passout Year</td>";
            strbody += " <td style='color: black;font: 10pt verdana;'>" + WebUtility.HtmlEncode(_dsOld.Tables[0].Rows[0]["EQL_PASSOUT"].ToString()) + "</td>";
            if (String.Equals(_dsOld.Tables[0].Rows[0]["EQL_PASSOUT"].ToString().Trim(), _dsNew.Tables[0].Rows[0]["EQL_PASSOUT"].ToString().Trim()))
                strbody += " <td style='color: black;font: 10pt verdana;'>" + WebUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["EQL_PASSOUT"].ToString()) + "</td></tr>";
            else
                strbody += " <td style='color: blue;font: 10pt verdana;'><B>" + WebUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["EQL_PASSOUT"].ToString()) + "</B></td></tr>";

            // The result row is the last of the six compared fields. To add a field, repeat this
            // block of label, before cell and conditional after cell.
            strbody += " <tr><td style='color: black;font: 10pt verdana;'>Result</td>";
            strbody += " <td style='color: black;font: 10pt verdana;'>" + WebUtility.HtmlEncode(_dsOld.Tables[0].Rows[0]["EQL_RESULT"].ToString()) + "</td>";
            if (String.Equals(_dsOld.Tables[0].Rows[0]["EQL_RESULT"].ToString().Trim(), _dsNew.Tables[0].Rows[0]["EQL_RESULT"].ToString().Trim()))
                strbody += " <td style='color: black;font: 10pt verdana;'>" + WebUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["EQL_RESULT"].ToString()) + "</td></tr>";
            else
                strbody += " <td style='color: blue;font: 10pt verdana;'><B>" + WebUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["EQL_RESULT"].ToString()) + "</B></td></tr>";

           
            // This closes the detail table and opens the footer table that holds the no-reply
            // note. The final append closes the form, body and html tags opened at the top.
            strbody += " </table><table><tr>";
            strbody += " <td style='color: black;font: 10pt verdana;'>";
            strbody += " <br>";
            strbody += " Please Note: ";
            strbody += " <br> ";
            strbody += " This is auto generated system email. Please dont reply to it. ";
            strbody += " </td></tr></table></form></body></html>";
            return strbody;
        }


        /// <summary>
        /// To submit Employee Qualification Info Approve Mail Body 
        /// </summary>
        /// <param name="_empid"></param>
        /// <param name="_dsNew"></param>
        /// <param name="_remarks"></param>
        /// <returns></returns>
        private static string EmpQualInfoMailBodyApprove(string _empid, DataSet _dsNew, string _remarks)
        {
            // Approve body. Unlike the edit body it receives only the employee id and the new
            // data, and it takes the values it displays from stored records that it looks up
            // itself.
            string strbody = string.Empty;
            string strEmpName = string.Empty;
            strbody += "<html>";
            strbody += "<head></head><form><body>";

            // Looks up the employee record. The id is wrapped in an Envelope as its master value
            // and passed to GetByID, and the master of the returned envelope is cast to a DataSet.
            // The cast throws if that master is not a DataSet.
            TORSADEX.HR.HRIS.SETUP.CORE.IBLEmployee employee = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetEmployee();
            IEnvelope _setObjectEmp = new Envelope();
            _setObjectEmp.SetMaster(_empid);
            DataSet ds = ((DataSet)employee.GetByID(_setObjectEmp).GetMaster());
            // These three values from row 0 of _dsNew form the key of the pending qualification
            // request. _dsNew must therefore have at least one row and these three columns.
            string strEmpId = _dsNew.Tables[0].Rows[0]["EMP_ID"].ToString();
            string strEql_SeqNo = _dsNew.Tables[0].Rows[0]["EQL_SEQUENCENO"].ToString();
            string strRef_No = _dsNew.Tables[0].Rows[0]["REF_NO"].ToString();

            TORSADEX.HR.HRIS.SETUP.CORE.IBLEmployee qulification = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetEmployee();
            // Fetches the pending qualification through the employee object obtained above. Every
            // value in the detail table comes from the first row of this result, which is read
            // without a row count check, so a missing pending record throws.
            DataSet emp_Qul_New_Dataset = ((DataSet)employee.SelectEmployeePendingQualiById(strEmpId, strEql_SeqNo, strRef_No).GetMaster());

            // The heading block with name, code, user id and date is written only when the
            // employee lookup found a row. Otherwise the mail starts directly with the detail
            // table. A result with no tables at all still throws here.
            if (ds.Tables[0].Rows.Count > 0)
            {
                // The name is built the same way as in the edit body, but from the looked-up
                // employee row instead of a passed DataSet.
                strEmpName = ds.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString() + " " + ds.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();

                strbody += "<table><tr><td colspan=2 style='color: black;font: 10pt verdana;'> ";
                strbody += "Status Of Change Request ";
                strbody += " </td></tr><tr><td>----------------------------------</td></tr> ";
                strbody += " <tr><td style='color: black;font: 10pt verdana;'><b>Change Request On </b></td><td style='color: black;font: 9pt verdana;'>Employee Qualification Information</td></tr> ";
                strbody += " <tr><td style='color: black;font: 10pt verdana;'><b>Employee Name </b></td><td style='color: black;font: 9pt verdana;'>" + WebUtility.HtmlEncode(strEmpName) + "</td></tr> ";
                strbody += " <tr><td style='color: black;font: 10pt verdana;'><b>Emplopee Code </b></td><td style='color: black;font: 9pt verdana;'>" + WebUtility.HtmlEncode(ds.Tables[0].Rows[0]["EMP_CODE"].ToString()) + "</td></tr> ";
                // The approve, reject and delete headings also show the employee's USER_ID, which
                // the edit heading does not.
                strbody += " <tr><td style='color: black;font: 10pt verdana;'><b>Emplopee User ID </b></td><td style='color: black;font: 9pt verdana;'>" + WebUtility.HtmlEncode(ds.Tables[0].Rows[0]["USER_ID"].ToString()) + "</td></tr> ";
                // As in the edit body, this is the local server time at the moment of building,
                // formatted by the current culture.
                strbody += " <tr><td style='color: black;font: 10pt verdana;'><b>Change Request Date </b></td><td style='color: black;font: 9pt verdana;'>" + System.DateTime.Now + " </td></tr> ";
                strbody += " <tr><td><br></td></tr></table> ";
            }
            strbody += " <table border=1 style=width: 100%;font-size:10px;><tr> ";
            strbody += " <td style='color: black;font: 10pt verdana;'><B>Description</B></td>";
            // Here the middle column is headed Request rather than Before Change Request.
            strbody += " <td style='color: black;font: 10pt verdana;'><B>Request</B></td>";
            strbody += " <td style='color: black;font: 10pt verdana;'><B>After Change Request</B></td></tr>";

            strbody += " <tr><td style='color: black;font: 10pt verdana;'>Qualification</td>";
            // In the rows below, the Request and After Change Request cells both read the first
            // row of the pending result.
            strbody += " <td style='color: black;font: 10pt verdana;'>" + WebUtility.HtmlEncode(emp_Qul_New_Dataset.Tables[0].Rows[0]["QLF_TITLE"].ToString())+ "</td>";
            if (String.Equals(emp_Qul_New_Dataset.Tables[0].Rows[0]["QLF_TITLE"].ToString().Trim(), emp_Qul_New_Dataset.Tables[0].Rows[0]["QLF_TITLE"].ToString().Trim()))
                strbody += " <td style='color: black;font: 10pt verdana;'>" + WebUtility.HtmlEncode(emp_Qul_New_Dataset.Tables[0].Rows[0]["QLF_TITLE"].ToString().Trim()) + "</td></tr>";
            else
                strbody += " <td  style='color: blue;font: 10pt verdana;' ><B>" + WebUtility.HtmlEncode(emp_Qul_New_Dataset.Tables[0].Rows[0]["QLF_TITLE"].ToString().Trim()) + "</B></td></tr>";

            strbody += " <tr><td style='color: black;font: 10pt verdana;'>Major Discipline</td>";
            strbody += " <td style='color: black;font: 10pt verdana;'>" + WebUtility.HtmlEncode(emp_Qul_New_Dataset.Tables[0].Rows[0]["EQL_MAJOR"].ToString())+"</td>";
            if (String.Equals(emp_Qul_New_Dataset.Tables[0].Rows[0]["EQL_MAJOR"].ToString().Trim(), emp_Qul_New_Dataset.Tables[0].Rows[0]["EQL_MAJOR"].ToString().Trim()))
                strbody += " <td style='color: black;font: 10pt verdana;'>" + WebUtility.HtmlEncode(emp_Qul_New_Dataset.Tables[0].Rows[0]["EQL_MAJOR"].ToString().Trim()) + "</td></tr>";
            else
                strbody += " <td style='color: blue;font: 10pt verdana;'><B>" + WebUtility.HtmlEncode(emp_Qul_New_Dataset.Tables[0].Rows[0]["EQL_MAJOR"].ToString().Trim()) + "</B></td></tr>";

            strbody += " <tr><td style='color: black;font: 10pt verdana;'>Minor Discipline</td>";
            strbody += " <td style='color: black;font: 10pt verdana;'>" + WebUtility.HtmlEncode(emp_Qul_New_Dataset.Tables[0].Rows[0]["EQL_MINOR"].ToString())+"</td>";
            if (String.Equals(emp_Qul_New_Dataset.Tables[0].Rows[0]["EQL_MINOR"].ToString().Trim(), emp_Qul_New_Dataset.Tables[0].Rows[0]["EQL_MINOR"].ToString().Trim()))
                strbody += " <td style='color: black;font: 10pt verdana;'>" + WebUtility.HtmlEncode(emp_Qul_New_Dataset.Tables[0].Rows[0]["EQL_MINOR"].ToString().Trim()) + "</td></tr>";
            else
                strbody += " <td style='color: blue;font: 10pt verdana;'><B>" + WebUtility.HtmlEncode(emp_Qul_New_Dataset.Tables[0].Rows[0]["EQL_MINOR"].ToString().Trim()) + "</B></td></tr>";

            strbody += " <tr><td style='color: black;font: 10pt verdana;'>Institute</td>";
            strbody += " <td style='color: black;font: 10pt verdana;'>" + WebUtility.HtmlEncode(emp_Qul_New_Dataset.Tables[0].Rows[0]["IST_NAME"].ToString())+"</td>";
            if (String.Equals(emp_Qul_New_Dataset.Tables[0].Rows[0]["IST_NAME"].ToString().Trim(), emp_Qul_New_Dataset.Tables[0].Rows[0]["IST_NAME"].ToString().Trim()))
                strbody += " <td style='color: black;font: 10pt verdana;'>" + WebUtility.HtmlEncode(emp_Qul_New_Dataset.Tables[0].Rows[0]["IST_NAME"].ToString())+"</td></tr>";
            else
                strbody += " <td style='color: blue;font: 10pt verdana;'><B>" + WebUtility.HtmlEncode(emp_Qul_New_Dataset.Tables[0].Rows[0]["IST_NAME"].ToString())+ "</B></td></tr>";

            strbody += " <tr><td style='color: black;font: 10pt verdana;'>Passout Year</td>";
            strbody += " <td style='color: black;font: 10pt verdana;'>" + WebUtility.HtmlEncode(emp_Qul_New_Dataset.Tables[0].Rows[0]["EQL_PASSOUT"].ToString()) + "</td>";
            if (String.Equals(emp_Qul_New_Dataset.Tables[0].Rows[0]["EQL_PASSOUT"].ToString().Trim(), emp_Qul_New_Dataset.Tables[0].Rows[0]["EQL_PASSOUT"].ToString().Trim()))
                strbody += " <td style='color: black;font: 10pt verdana;'>" + WebUtility.HtmlEncode(emp_Qul_New_Dataset.Tables[0].Rows[0]["EQL_PASSOUT"].ToString()) + "</td></tr>";
            else
                strbody += " <td style='color: blue;font: 10pt verdana;'><B>" + WebUtility.HtmlEncode(emp_Qul_New_Dataset.Tables[0].Rows[0]["EQL_PASSOUT"].ToString()) + "</B></td></tr>";

            strbody += " <tr><td style='color: black;font: 10pt verdana;'>Result</td>";
            strbody += " <td style='color: black;font: 10pt verdana;'>" + WebUtility.HtmlEncode(emp_Qul_New_Dataset.Tables[0].Rows[0]["EQL_RESULT"].ToString())+"</td>";
            if (String.Equals(emp_Qul_New_Dataset.Tables[0].Rows[0]["EQL_RESULT"].ToString().Trim(), emp_Qul_New_Dataset.Tables[0].Rows[0]["EQL_RESULT"].ToString().Trim()))
                strbody += " <td style='color: black;font: 10pt verdana;'>" + WebUtility.HtmlEncode(emp_Qul_New_Dataset.Tables[0].Rows[0]["EQL_RESULT"].ToString())+ "</td></tr>";
            else
                strbody += " <td style='color: blue;font: 10pt verdana;'><B>" + WebUtility.HtmlEncode(emp_Qul_New_Dataset.Tables[0].Rows[0]["EQL_RESULT"].ToString())+ "</B></td></tr>";

            // The remarks table is appended directly after the last detail row. Its heading is
            // always written, whether or not remarks were given.
            strbody += " <table  style=width: 100%;font-size:10px;>";
            strbody += " <tr><td style='color: black;font: 10pt verdana;'><B>Request Remarks By Administrator:</B></td></tr>";
            // IsNullOrEmpty treats null and an empty string as no remark, and the fixed approval
            // sentence is used instead. A remark made only of spaces counts as present and is
            // encoded as given.
            if (!String.IsNullOrEmpty(_remarks))
                strbody += " <tr><td style='color: blue;font: 10pt verdana;'>" + WebUtility.HtmlEncode(_remarks) + "</td></tr></table>";
            else
                strbody += "<tr><td style='color: blue;font: 10pt verdana;'>Request is approved.</td></tr></table>";
            // Footer with the same no-reply note that the other bodies use.
            strbody += " <table style=width: 100%;font-size:10px;><tr>";
            strbody += " <td style='color: black;font: 10pt verdana;'>";
            strbody += " <br>";
            strbody += " Please Note: ";
            strbody += " <br> ";
            strbody += " This is auto generated system email. Please dont reply to it. ";
            strbody += " </td></tr></table> ";
            strbody += "</form></body></html>";
          
            return strbody;
        }

        /// <summary>
        /// To submit Employee Qualification Info Reject Mail Body
        /// </summary>
        /// <param name="_empid"></param>
        /// <param name="_dsNew"></param>
        /// <param name="_remarks"></param>
        /// <returns></returns>
        private static string EmpQualInfoReject(string _empid, DataSet _dsNew, string _remarks)
        {
            
            // Reject body. It uses the same employee lookup, pending-request lookup and
            // conditional heading as the approve body. Its detail table has only a label column
            // and a requested-value column, and each value is shown in blue and bold.
            string strbody = string.Empty;
            string strEmpName = string.Empty;
            strbody += "<html>";
            strbody += "<head></head><form><body>";

            TORSADEX.HR.HRIS.SETUP.CORE.IBLEmployee employee = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetEmployee();
            IEnvelope _setObjectEmp = new Envelope();
            _setObjectEmp.SetMaster(_empid);
            DataSet ds = ((DataSet)employee.GetByID(_setObjectEmp).GetMaster());
            // The key of the pending request, read from row 0 of _dsNew. It must be present for
            // the lookup below to run.
            string strEmpId = _dsNew.Tables[0].Rows[0]["EMP_ID"].ToString();
            string strEql_SeqNo = _dsNew.Tables[0].Rows[0]["EQL_SEQUENCENO"].ToString();
            string strRef_No = _dsNew.Tables[0].Rows[0]["REF_NO"].ToString();

            TORSADEX.HR.HRIS.SETUP.CORE.IBLEmployee qulification = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetEmployee();
            // The pending record found here supplies every value in the table below, and its first
            // row is indexed without a count check.
            DataSet emp_Qul_New_Dataset = ((DataSet)employee.SelectEmployeePendingQualiById(strEmpId, strEql_SeqNo, strRef_No).GetMaster());

            // Without an employee row the heading is skipped and the mail opens with the detail
            // table.
            if (ds.Tables[0].Rows.Count > 0)
            {
                strEmpName = ds.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString() + " " + ds.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();

                strbody += "<table><tr><td colspan=2 style='color: black;font: 10pt verdana;'> ";
                strbody += "Status Of Change Request ";
                strbody += " </td></tr><tr><td>----------------------------------</td></tr> ";
                strbody += " <tr><td style='color: black;font: 10pt verdana;'><b>Change Request On </b></td><td style='color: black;font: 9pt verdana;'>Employee Qualification Information</td></tr> ";
                strbody += " <tr><td style='color: black;font: 10pt verdana;'><b>Employee Name </b></td><td style='color: black;font: 9pt verdana;'>" + WebUtility.HtmlEncode(strEmpName) + "</td></tr> ";
                strbody += " <tr><td style='color: black;font: 10pt verdana;'><b>Emplopee Code </b></td><td style='color: black;font: 9pt verdana;'>" + WebUtility.HtmlEncode(ds.Tables[0].Rows[0]["EMP_CODE"].ToString()) + "</td></tr> ";
                strbody += " <tr><td style='color: black;font: 10pt verdana;'><b>Emplopee User ID </b></td><td style='color: black;font: 9pt verdana;'>" + WebUtility.HtmlEncode(ds.Tables[0].Rows[0]["USER_ID"].ToString()) + "</td></tr> ";
                // This is local server time at build time, not the time the request was made or
                // rejected.
                strbody += " <tr><td style='color: black;font: 10pt verdana;'><b>Change Request Date </b></td><td style='color: black;font: 9pt verdana;'>" + System.DateTime.Now + " </td></tr> ";
                strbody += " <tr><td><br></td></tr></table> ";
            }
            strbody += " <table border=1 style=width: 100%;font-size:10px;><tr> ";
            strbody += " <td style='color: black;font: 10pt verdana;'><B>Description</B></td>";
            // Only two columns, because a rejection body sets no before value against an after
            // value.
            strbody += " <td style='color: black;font: 10pt verdana;'><B>Request</B></td></tr>";

            strbody += " <tr><td style='color: black;font: 10pt verdana;'>Qualification</td>";
            // The qualification title is trimmed and encoded directly, without going through
            // GetTitle.
            strbody += " <td style='color: blue;font: 10pt verdana;'><B>" + WebUtility.HtmlEncode(emp_Qul_New_Dataset.Tables[0].Rows[0]["QLF_TITLE"].ToString().Trim()) + "</B></td></tr>";

            strbody += " <tr><td style='color: black;font: 10pt verdana;'>Major Discipline</td>";
            // The major discipline, minor discipline, institute and result values are each passed
            // to GetTitle together with a key string, and the value it returns is HTML-encoded.
            // The qualification title and passout year skip this step.
            strbody += " <td style='color: blue;font: 10pt verdana;'><B>" + WebUtility.HtmlEncode(GetTitle("EQL_MAJOR", emp_Qul_New_Dataset.Tables[0].Rows[0]["EQL_MAJOR"].ToString())) + "</B></td></tr>";

            strbody += " <tr><td style='color: black;font: 10pt verdana;'>Minor Discipline</td>";
            strbody += " <td style='color: blue;font: 10pt verdana;'><B>" + WebUtility.HtmlEncode(GetTitle("EQL_MINOR", emp_Qul_New_Dataset.Tables[0].Rows[0]["EQL_MINOR"].ToString())) + "</B></td></tr>";

            strbody += " <tr><td style='color: black;font: 10pt verdana;'>Institute</td>";
            // For the institute, the key passed is "IST_ID", while the value comes from the
            // IST_NAME column.
            strbody += " <td style='color: blue;font: 10pt verdana;'><B>" + WebUtility.HtmlEncode(GetTitle("IST_ID", emp_Qul_New_Dataset.Tables[0].Rows[0]["IST_NAME"].ToString())) + "</B></td></tr>";

            strbody += " <tr><td style='color: black;font: 10pt verdana;'>Passout</td>";
            // The passout value is written as stored, untrimmed and without GetTitle.
            strbody += " <td style='color: blue;font: 10pt verdana;'><B>" + WebUtility.HtmlEncode(emp_Qul_New_Dataset.Tables[0].Rows[0]["EQL_PASSOUT"].ToString()) + "</B></td></tr>";

            strbody += " <tr><td style='color: black;font: 10pt verdana;'>Result</td>";
            strbody += " <td style='color: blue;font: 10pt verdana;'><B>" + WebUtility.HtmlEncode(GetTitle("EQL_RESULT", emp_Qul_New_Dataset.Tables[0].Rows[0]["EQL_RESULT"].ToString())) + "</B></td></tr>";


            // Remarks table. A null or empty remark is replaced with a fixed rejection sentence,
            // so the Administrator heading is never followed by a blank row.
            strbody += " <table  style=width: 100%;font-size:10px;>";
            strbody += " <tr><td style='color: black;font: 10pt verdana;'><B>Request Remarks By Administrator:</B></td></tr>";
            if (!String.IsNullOrEmpty(_remarks))
                strbody += "<tr><td style='color: blue;font: 10pt verdana;'>" + WebUtility.HtmlEncode(_remarks) + "</td></tr></table>";
            else
                strbody += "<tr><td style='color: blue;font: 10pt verdana;'>Request is rejected</td></tr></table>";
            // Footer with the same no-reply note that the other bodies use.
            strbody += " <table style=width: 100%;font-size:10px;><tr>";
            strbody += " <td style='color: black;font: 10pt verdana;'>";
            strbody += " <br>";
            strbody += " Please Note: ";
            strbody += " <br> ";
            strbody += " This is auto generated system email. Please dont reply to it. ";
            strbody += " </td></tr></table> ";
            strbody += "</form></body></html>";
              
            return strbody;
        }

        /// <summary>
        /// To submit Employee Qualification Info Delete Mail Body 
        /// </summary>
        /// <param name="_empid"></param>
        /// <param name="_dsNew"></param>
        /// <returns></returns>
        private static string EmpQualInfoMailBodyDelete(string _empid, DataSet _dsNew)
        {
           
            // Delete body. It takes the employee id and the deleted qualification row, and shows
            // that row's values straight from _dsNew. There is no pending-request lookup, no
            // comparison and no remarks section.
            string strbody = string.Empty;
            string strEmpName = string.Empty;
            strbody += "<html>";
            strbody += "<head></head><form><body>";

            TORSADEX.HR.HRIS.SETUP.CORE.IBLEmployee employee = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetEmployee();
            IEnvelope _setObjectEmp = new Envelope();
            _setObjectEmp.SetMaster(_empid);
            // Same employee lookup as in the approve and reject bodies. The heading below is
            // written only when this lookup returns a row.
            DataSet ds = ((DataSet)employee.GetByID(_setObjectEmp).GetMaster());

            if (ds.Tables[0].Rows.Count > 0)
            {
                // The name is joined from the looked-up employee row with one space, as in the
                // other bodies.
                strEmpName = ds.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString() + " " + ds.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();

                strbody += "<table><tr><td colspan=2 style='color: black;font: 10pt verdana;'> ";
                strbody += "Status Of Change Request ";
                strbody += " </td></tr><tr><td>----------------------------------</td></tr> ";
                strbody += " <tr><td style='color: black;font: 10pt verdana;'><b>Change Request On </b></td><td style='color: black;font: 9pt verdana;'>Employee Qualification Information</td></tr> ";
                strbody += " <tr><td style='color: black;font: 10pt verdana;'><b>Employee Name </b></td><td style='color: black;font: 9pt verdana;'>" + WebUtility.HtmlEncode(strEmpName) + "</td></tr> ";
                strbody += " <tr><td style='color: black;font: 10pt verdana;'><b>Emplopee Code </b></td><td style='color: black;font: 9pt verdana;'>" + WebUtility.HtmlEncode(ds.Tables[0].Rows[0]["EMP_CODE"].ToString()) + "</td></tr> ";
                strbody += " <tr><td style='color: black;font: 10pt verdana;'><b>Emplopee User ID </b></td><td style='color: black;font: 9pt verdana;'>" + WebUtility.HtmlEncode(ds.Tables[0].Rows[0]["USER_ID"].ToString()) + "</td></tr> ";
                // This is local server time at build time, formatted by the current culture.
                strbody += " <tr><td style='color: black;font: 10pt verdana;'><b>Change Request Date </b></td><td style='color: black;font: 9pt verdana;'>" + System.DateTime.Now + " </td></tr> ";
                strbody += " <tr><td><br></td></tr></table> ";
            }
            // Two-column table: the field label and the value of the record being deleted.
            strbody += " <table border=1 style=width: 100%;font-size:10px;><tr> ";
            strbody += " <td style='color: black;font: 10pt verdana;'><B>Description</B></td>";
            strbody += " <td style='color: black;font: 10pt verdana;'><B>Delete Record</B></td></tr>";

            strbody += " <tr><td style='color: black;font: 10pt verdana;'>Qualification</td>";
            // Values are encoded as stored, with no trimming and no GetTitle step. Row 0 of _dsNew
            // must exist, or this line throws.
            strbody += " <td style='color: blue;font: 10pt verdana;'><B>" + WebUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["QLF_TITLE"].ToString()) + "</B></td></tr>";

            strbody += " <tr><td style='color: black;font: 10pt verdana;'>Major Discipline</td>";
            strbody += " <td style='color: blue;font: 10pt verdana;'><B>" + WebUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["EQL_MAJOR"].ToString()) + "</B></td></tr>";

            strbody += " <tr><td style='color: black;font: 10pt verdana;'>Minor Discipline</td>";
            strbody += " <td style='color: blue;font: 10pt verdana;'><B>" + WebUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["EQL_MINOR"].ToString()) + "</B></td></tr>";

            strbody += " <tr><td style='color: black;font: 10pt verdana;'>Institute</td>";
            strbody += " <td style='color: blue;font: 10pt verdana;'><B>" + WebUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["IST_NAME"].ToString()) + "</B></td></tr>";

            strbody += " <tr><td style='color: black;font: 10pt verdana;'>Passout</td>";
            strbody += " <td style='color: blue;font: 10pt verdana;'><B>" + WebUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["EQL_PASSOUT"].ToString()) + "</B></td></tr>";

            strbody += " <tr><td style='color: black;font: 10pt verdana;'>Result</td>";
            strbody += " <td style='color: blue;font: 10pt verdana;'><B>" + WebUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["EQL_RESULT"].ToString()) + "</B></td></tr>";

            // The detail table is closed before the footer, as in the edit body, and the last
            // append ends the form, body and html tags.
            strbody += " </table><table><tr>";
            strbody += " <td style='color: black;font: 10pt verdana;'>";
            strbody += " <br>";
            strbody += " Please Note: ";
            strbody += " <br> ";
            strbody += " This is auto generated system email. Please dont reply to it. ";
            strbody += " </td></tr></table></form></body></html>";
            
            return strbody;
        }
    }
}
