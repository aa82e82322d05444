/*
 * Builds the HTML bodies of notification emails for employee change requests: adding, editing or
 * deleting a family member record, and adding a secondary contact. Each method opens an HTML shell
 * and looks up the employee by the given ID through the setup business layer. Only when that
 * lookup returns a row does it add a header table with name, code, user ID and the current time.
 * It then renders one table row per field from the first row of the first table of the supplied
 * DataSet or DataSets, closes with a do-not-reply notice and returns the markup as a string. The
 * methods share no state, so they can be called in any order.
 */
using System;
using System.Data;
using System.Net;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;

namespace TORSADEX.HR.HRIS.UX
{
    #region CommonConfig
    public static partial class EmailBody
    {
        #region Email Body ESS Setup
        
        #region Employee Family Info
        /// <summary>
        /// Renders the add-record email for a family member. Every field of
        /// _dsNew.Tables[0].Rows[0] is shown in blue bold under an Add New Record column, since
        /// there is no earlier value to compare against. The first table of _dsNew must hold at
        /// least one row, or the first field lookup throws; any extra rows are ignored. If the
        /// employee lookup finds nothing, only the header table is left out and the rest of the
        /// body is still built.
        /// </summary>
        private static string EmpFamilyInfoMailBodyAdd(string _empid, DataSet _dsNew)
        {
            // The whole body is built up here by repeated concatenation; EmpName is only filled
            // when the employee lookup returns a row.
            string msgBody = string.Empty;
            string EmpName = string.Empty;

            //------Message Body--------------//
            msgBody += "<html>";
            // The shell opened here is closed only by the footer appended just before the return,
            // so any new section has to go between these two points.
            msgBody += "<head></head><form><body>";

            //-----Employee Details---------
            IBLEmployee _IBLEmployee = SetupBLFactory.GetEmployee();
            // The employee ID is placed in this envelope with SetMaster, and the envelope is then
            // handed to GetByID, so SetMaster has to run first.
            IEnvelope _ienvelope = new Envelope();

            _ienvelope.SetMaster(_empid);

            // The master part of the returned envelope is cast to a DataSet, and Tables[0] is read
            // on the next line without a check, so at least one table is expected.
            DataSet _dsEmp = (DataSet)_IBLEmployee.GetByID(_ienvelope).GetMaster();

            // A missing employee does not stop the email: with zero rows the header table is
            // skipped and the body starts straight at the field table.
            if (_dsEmp.Tables[0].Rows.Count > 0)
            {
                // Joins first and last name with one space. A DBNull part turns into an empty
                // string, so a missing last name leaves a trailing space rather than throwing.
                EmpName = _dsEmp.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString() + " " + _dsEmp.Tables[0].Rows[0]["EMP_LASTNAME"];

                // Employee values are HTML-encoded, so characters such as < or & in a name appear
                // as text. DateTime.Now uses the default ToString of the current culture and gives
                // the date and time at which this body is built.
                msgBody += "<table><tr><td colspan=2 style='color: black;font: 10pt verdana;'> " +
                            "Status Of Change Request " +
                            " </td></tr><tr><td>----------------------------------</td></tr> " +
                            " <tr><td style='color: black;font: 10pt verdana;'><b>Change Request On </b></td><td style='color: black;font: 9pt verdana;'>Employee Family Information</td></tr> " +
                            " <tr><td style='color: black;font: 10pt verdana;'><b>Employee Name </b></td><td style='color: black;font: 9pt verdana;'>" + WebUtility.HtmlEncode(EmpName) + "</td></tr> " +
                            " <tr><td style='color: black;font: 10pt verdana;'><b>Emplopee Code </b></td><td style='color: black;font: 9pt verdana;'>" + WebUtility.HtmlEncode(_dsEmp.Tables[0].Rows[0]["EMP_CODE"].ToString()) + "</td></tr> " +
                            " <tr><td style='color: black;font: 10pt verdana;'><b>Emplopee User ID </b></td><td style='color: black;font: 9pt verdana;'>" + WebUtility.HtmlEncode(_dsEmp.Tables[0].Rows[0]["USER_ID"].ToString()) + "</td></tr> " +
                            " <tr><td style='color: black;font: 10pt verdana;'><b>Change Request Date </b></td><td style='color: black;font: 9pt verdana;'>" + DateTime.Now + " </td></tr> " +
                            " <tr><td><br></td></tr></table> ";
            }

            // Two-column field table: labels on the left, the new record's values in blue bold on
            // the right.
            msgBody += " <table border=1 style=width: 100%;font-size:10px;><tr> " +
                        " <td style='color: black;font: 10pt verdana;'><B>Description</B></td>" +
                        " <td style='color: black;font: 10pt verdana;'><B>Add New Record</B></td></tr>";

            //---------Name---------
            msgBody += " <tr><td style='color: black;font: 10pt verdana;'>Name</td>";

            // The name is trimmed before encoding, so spaces stored around it do not reach the
            // email; gender and the later fields are encoded without trimming.
            msgBody += " <td style='color: blue;font: 10pt verdana;'><B>" + WebUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["FMILY_MEMBER_NAME"].ToString().Trim()) + "</B></td></tr>";

            //---------Relation ---------
            msgBody += " <tr><td style='color: black;font: 10pt verdana;'>Relation</td>";

            msgBody += " <td style='color: blue;font: 10pt verdana;'><B>" + WebUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["RELATION"].ToString().Trim()) + "</B></td></tr>";

            //---------Sex---------
            msgBody += " <tr><td style='color: black;font: 10pt verdana;'>Sex</td>";

            msgBody += " <td style='color: blue;font: 10pt verdana;'><B>" + WebUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["GENDER"].ToString()) + "</B></td></tr>";

            //---------Next Of Kin---------
            msgBody += " <tr><td style='color: black;font: 10pt verdana;'>Next Of Kin</td>";

            // Next Of Kin counts as set only when its text is exactly "1". Any other text,
            // including "0" or the empty text of a DBNull value, prints No.
            if (_dsNew.Tables[0].Rows[0]["NEXT_OF_KIN"].ToString() == "1")
                msgBody += " <td style='color: blue;font: 10pt verdana;'><B>Yes</B></td></tr>";
            else
                msgBody += " <td style='color: blue;font: 10pt verdana;'><B>No</B></td></tr>";

            //---------Date Of Birth---------
            msgBody += " <tr><td style='color: black;font: 10pt verdana;'>DOB</td>";

            // DBNull and empty text both give an empty string and produce a blank cell, so
            // Convert.ToDateTime only sees actual values. The custom format puts the month first:
            // 5 March 1990 prints as 03/05/1990, with the slash replaced by the current culture's
            // date separator.
            if (!string.IsNullOrEmpty(_dsNew.Tables[0].Rows[0]["DATE_OF_BIRTH"].ToString()))
                msgBody += " <td style='color: blue;font: 10pt verdana;'><B>" + Convert.ToDateTime(_dsNew.Tables[0].Rows[0]["DATE_OF_BIRTH"]).ToString("MM/dd/yyyy") + "</B></td></tr>";
            else
                msgBody += " <td style='color: blue;font: 10pt verdana;'>&nbsp;</td></tr>";

            //---------Place Of Birth---------
            msgBody += " <tr><td style='color: black;font: 10pt verdana;'>Place Of Birth</td>";

            // The readable CITY_TITLE column is what appears under the Place Of Birth label.
            msgBody += " <td style='color: blue;font: 10pt verdana;'><B>" + WebUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["CITY_TITLE"].ToString()) + "</B></td></tr>";

            //---------Address---------
            msgBody += " <tr><td style='color: black;font: 10pt verdana;'>Address</td>";

            msgBody += " <td style='color: blue;font: 10pt verdana;'><B>" + WebUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["ADDRESS"].ToString()) + "</B></td></tr>";

            //---------Blood Group---------
            msgBody += " <tr><td style='color: black;font: 10pt verdana;'>Blood Group</td>";

            msgBody += " <td style='color: blue;font: 10pt verdana;'><B>" + WebUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["BLOOD_GROUP"].ToString()) + "</B></td></tr>";
            //---------Phone #---------
            msgBody += " <tr><td style='color: black;font: 10pt verdana;'>Phone #</td>";

            msgBody += " <td style='color: blue;font: 10pt verdana;'><B>" + WebUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["PHONE_NO"].ToString()) + "</B></td></tr>";
            //--------Fax # ---------
            msgBody += " <tr><td style='color: black;font: 10pt verdana;'>Fax #</td>";

            msgBody += " <td style='color: blue;font: 10pt verdana;'><B>" + WebUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["FAX_NO"].ToString()) + "</B></td></tr>";

            //---------Email ---------
            msgBody += " <tr><td style='color: black;font: 10pt verdana;'>Email</td>";

            msgBody += " <td style='color: blue;font: 10pt verdana;'><B>" + WebUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["EMAIL"].ToString()) + "</B></td></tr>";

            //---------Remarks---------
            msgBody += " <tr><td style='color: black;font: 10pt verdana;'>Remarks</td>";

            // Remarks is the last field row; a new field has to go above the footer that follows
            // so that it stays inside the bordered table.
            msgBody += " <td style='color: blue;font: 10pt verdana;'><B>" + WebUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["REMARKS"].ToString()) + "</B></td></tr>";

            // The footer closes the field table, adds the do-not-reply notice and closes the form,
            // body and html tags opened at the start.
            msgBody += " </table><table><tr>" +
                       " <td style='color: black;font: 10pt verdana;'>" +
                       " <br>" +
                       " Please Note: " +
                       " <br> " +
                       " This is auto generated system email. Please dont reply to it. " +
                       " </td></tr></table></form></body></html>";

            // The result is only the HTML text; this method sends nothing itself.
            return msgBody;
        }

        /// <summary>
        /// Renders the edit email as a three-column table of label, value before and value after.
        /// Each old value is printed as stored, and the new value is compared with it after both
        /// are trimmed. Equal texts print the new value in plain black; differing texts print it in
        /// blue bold, so the reader sees what changed. Both _dsOld and _dsNew need a row in their
        /// first tables, or the first access throws.
        /// </summary>
        private static string EmpFamilyInfoMailBodyEdit(string _empid, DataSet _dsOld, DataSet _dsNew)
        {
            string msgBody = string.Empty;
            string EmpName = string.Empty;

            //------Message Body--------------//
            msgBody += "<html>";
            msgBody += "<head></head><form><body>";

            // This is the same employee lookup as in the add body, and its result feeds only the
            // header table.
            IBLEmployee _IBLEmployee = SetupBLFactory.GetEmployee();
            IEnvelope _ienvelope = new Envelope();

            _ienvelope.SetMaster(_empid);

            //-----Employee Details---------
            DataSet _dsEmp = (DataSet)_IBLEmployee.GetByID(_ienvelope).GetMaster();

            // The header is skipped when the employee ID matches no row, but the before and after
            // table is still rendered.
            if (_dsEmp.Tables[0].Rows.Count > 0)
            {
                EmpName = _dsEmp.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString() + " " + _dsEmp.Tables[0].Rows[0]["EMP_LASTNAME"];

                // The header matches the other bodies word for word, so a wording change here has
                // to be repeated in each method to keep the emails alike.
                msgBody += "<table><tr><td colspan=2 style='color: black;font: 10pt verdana;'> " +
                            "Status Of Change Request " +
                            " </td></tr><tr><td>----------------------------------</td></tr> " +
                            " <tr><td style='color: black;font: 10pt verdana;'><b>Change Request On </b></td><td style='color: black;font: 9pt verdana;'>Employee Family Information</td></tr> " +
                            " <tr><td style='color: black;font: 10pt verdana;'><b>Employee Name </b></td><td style='color: black;font: 9pt verdana;'>" + WebUtility.HtmlEncode(EmpName) + "</td></tr> " +
                            " <tr><td style='color: black;font: 10pt verdana;'><b>Emplopee Code </b></td><td style='color: black;font: 9pt verdana;'>" + WebUtility.HtmlEncode(_dsEmp.Tables[0].Rows[0]["EMP_CODE"].ToString()) + "</td></tr> " +
                            " <tr><td style='color: black;font: 10pt verdana;'><b>Emplopee User ID </b></td><td style='color: black;font: 9pt verdana;'>" + WebUtility.HtmlEncode(_dsEmp.Tables[0].Rows[0]["USER_ID"].ToString()) + "</td></tr> " +
                            " <tr><td style='color: black;font: 10pt verdana;'><b>Change Request Date </b></td><td style='color: black;font: 9pt verdana;'>" + DateTime.Now + " </td></tr> " +
                            " <tr><td><br></td></tr></table> ";
            }

            // The comparison table has three columns, so every row below appends exactly three
            // cells: the label, the old value, and the new value, whose cell closes the row.
            msgBody += " <table border=1 style=width: 100%;font-size:10px;><tr> " +
                        " <td style='color: black;font: 10pt verdana;'><B>Description</B></td>" +
                        " <td style='color: black;font: 10pt verdana;'><B>Before Change Request</B></td> " +
                        " <td style='color: black;font: 10pt verdana;'><B>After Change Request</B></td></tr>";

            //---------Name---------
            msgBody += " <tr><td style='color: black;font: 10pt verdana;'>Name</td>";

            // The old name is encoded without trimming, while the comparison and the new cell use
            // the trimmed text.
            msgBody += " <td style='color: black;font: 10pt verdana;'>" + WebUtility.HtmlEncode(_dsOld.Tables[0].Rows[0]["FMILY_MEMBER_NAME"].ToString()) + "</td>";

            // string.Equals on two strings is an ordinal, case-sensitive comparison. So "abc "
            // against "abc" counts as unchanged after trimming, while "abc" against "ABC" is
            // marked as changed.
            if (string.Equals(_dsOld.Tables[0].Rows[0]["FMILY_MEMBER_NAME"].ToString().Trim(), _dsNew.Tables[0].Rows[0]["FMILY_MEMBER_NAME"].ToString().Trim()))
                msgBody += " <td style='color: black;font: 10pt verdana;'>" + WebUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["FMILY_MEMBER_NAME"].ToString().Trim()) + "</td></tr>";
            else
                msgBody += " <td  style='color: blue;font: 10pt verdana;' ><B>" + WebUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["FMILY_MEMBER_NAME"].ToString().Trim()) + "</B></td></tr>";

            //---------Relation ---------
            msgBody += " <tr><td style='color: black;font: 10pt verdana;'>Relation</td>";

            msgBody += " <td style='color: black;font: 10pt verdana;'>" + WebUtility.HtmlEncode(_dsOld.Tables[0].Rows[0]["RELATION"].ToString()) + "</td>";

            // Relation is compared and printed trimmed in the new column, just as the name row is.
            if (string.Equals(_dsOld.Tables[0].Rows[0]["RELATION"].ToString().Trim(), _dsNew.Tables[0].Rows[0]["RELATION"].ToString().Trim()))
                msgBody += " <td style='color: black;font: 10pt verdana;'>" + WebUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["RELATION"].ToString().Trim()) + "</td></tr>";
            else
                msgBody += " <td style='color: blue;font: 10pt verdana;'><B>" + WebUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["RELATION"].ToString().Trim()) + "</B></td></tr>";

            //---------Sex---------
            msgBody += " <tr><td style='color: black;font: 10pt verdana;'>Sex</td>";

            msgBody += " <td style='color: black;font: 10pt verdana;'>" + WebUtility.HtmlEncode(_dsOld.Tables[0].Rows[0]["GENDER"].ToString()) + "</td>";

            // Gender is compared trimmed; an old DBNull and a new empty string both become empty
            // text and so count as unchanged.
            if (string.Equals(_dsOld.Tables[0].Rows[0]["GENDER"].ToString().Trim(), _dsNew.Tables[0].Rows[0]["GENDER"].ToString().Trim()))
                msgBody += " <td style='color: black;font: 10pt verdana;'>" + WebUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["GENDER"].ToString().Trim()) + "</td></tr>";
            else
                msgBody += " <td style='color: blue;font: 10pt verdana;'><B>" + WebUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["GENDER"].ToString().Trim()) + "</B></td></tr>";

            //---------Next Of Kin---------
            msgBody += " <tr><td style='color: black;font: 10pt verdana;'>Next Of Kin</td>";

            // The old Next Of Kin cell uses the same exact "1" test as the add body and is printed
            // in black, since it is the before value.
            if (_dsOld.Tables[0].Rows[0]["NEXT_OF_KIN"].ToString() == "1")
                msgBody += " <td style='color: black;font: 10pt verdana;'>Yes</td>";
            else
                msgBody += " <td style='color: black;font: 10pt verdana;'>No</td>";


            // The change test compares the trimmed stored texts rather than the displayed Yes or
            // No. Any difference in the stored value, such as "1" against "0", switches the cell
            // to blue bold.
            if (string.Equals(_dsOld.Tables[0].Rows[0]["NEXT_OF_KIN"].ToString().Trim(), _dsNew.Tables[0].Rows[0]["NEXT_OF_KIN"].ToString().Trim()))
            {
                // When the value is unchanged, the old value decides the text, which is printed in
                // black.
                if (_dsOld.Tables[0].Rows[0]["NEXT_OF_KIN"].ToString() == "1")
                    msgBody += " <td style='color: black;font: 10pt verdana;'>Yes</td></tr>";
                else
                    msgBody += " <td style='color: black;font: 10pt verdana;'>No</td></tr>";
            }
            else
            {
                // When the value has changed, the new value decides between Yes and No, and the
                // cell is emphasised in blue bold.
                if (_dsNew.Tables[0].Rows[0]["NEXT_OF_KIN"].ToString() == "1")
                    msgBody += " <td style='color: blue;font: 10pt verdana;'><B>Yes</B></td></tr>";
                else
                    msgBody += " <td style='color: blue;font: 10pt verdana;'><B>No</B></td></tr>";
            }

            //---------Date Of Birth---------
            msgBody += " <tr><td style='color: black;font: 10pt verdana;'>Date Of Birth</td>";

            // In the before cell, empty text, which DBNull also gives, prints a non-breaking space
            // so the cell keeps its border; otherwise the stored value is converted to a date.
            if (!string.IsNullOrEmpty(_dsOld.Tables[0].Rows[0]["DATE_OF_BIRTH"].ToString()))
                msgBody += " <td style='color: black;font: 10pt verdana;'>" + Convert.ToDateTime(_dsOld.Tables[0].Rows[0]["DATE_OF_BIRTH"]).ToString("dd/MM/yyy") + "</td>";
            else
                msgBody += " <td style='color: black;font: 10pt verdana;'>&nbsp;</td>";

            // The stored values are compared as text. For DateTime values that text includes the
            // time of day, so two values on the same day with different times count as changed.
            if (string.Equals(_dsOld.Tables[0].Rows[0]["DATE_OF_BIRTH"].ToString().Trim(), _dsNew.Tables[0].Rows[0]["DATE_OF_BIRTH"].ToString().Trim()))
            {
                // In the unchanged branch, whether the old value is empty decides between a blank
                // cell and the new date. The date is printed day first, so 5 March 1990 becomes
                // 05/03/1990 where the culture separator is a slash.
                if (!string.IsNullOrEmpty(_dsOld.Tables[0].Rows[0]["DATE_OF_BIRTH"].ToString()))
                    msgBody += " <td style='color: black;font: 10pt verdana;'>" + Convert.ToDateTime(_dsNew.Tables[0].Rows[0]["DATE_OF_BIRTH"]).ToString("dd/MM/yyyy") + "</td></tr>";
                else
                    msgBody += " <td style='color: black;font: 10pt verdana;'>&nbsp;</td></tr>";
            }
            else
            {
                // A changed date is emphasised in blue bold; if the new record has no date, the
                // result is a blue blank cell that holds only a non-breaking space.
                if (!string.IsNullOrEmpty(_dsNew.Tables[0].Rows[0]["DATE_OF_BIRTH"].ToString()))
                    msgBody += " <td style='color: blue;font: 10pt verdana;'><B>" + Convert.ToDateTime(_dsNew.Tables[0].Rows[0]["DATE_OF_BIRTH"]).ToString("dd/MM/yyyy") + "</B></td></tr>";
                else
                    msgBody += " <td style='color: blue;font: 10pt verdana;'>&nbsp;</td></tr>";
            }

            //---------Place Of Birth---------
            msgBody += " <tr><td style='color: black;font: 10pt verdana;'>Place Of Birth</td>";

            // From this row on, the new cell prints the stored text untrimmed; trimming is used
            // only for the comparison, so a value that differs only by surrounding spaces prints
            // in black.
            msgBody += " <td style='color: black;font: 10pt verdana;'>" + WebUtility.HtmlEncode(_dsOld.Tables[0].Rows[0]["CITY_TITLE"].ToString()) + "</td>";

            if (string.Equals(_dsOld.Tables[0].Rows[0]["CITY_TITLE"].ToString().Trim(), _dsNew.Tables[0].Rows[0]["CITY_TITLE"].ToString().Trim()))
                msgBody += " <td style='color: black;font: 10pt verdana;'>" + WebUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["CITY_TITLE"].ToString()) + "</td></tr>";
            else
                msgBody += " <td style='color: blue;font: 10pt verdana;'><B>" + WebUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["CITY_TITLE"].ToString()) + "</B></td></tr>";

            //---------Address---------
            msgBody += " <tr><td style='color: black;font: 10pt verdana;'>Address</td>";

            // Addresses are compared as whole strings, so a change in any part, including letter
            // case, marks the new cell blue.
            msgBody += " <td style='color: black;font: 10pt verdana;'>" + WebUtility.HtmlEncode(_dsOld.Tables[0].Rows[0]["ADDRESS"].ToString()) + "</td>";

            if (string.Equals(_dsOld.Tables[0].Rows[0]["ADDRESS"].ToString().Trim(), _dsNew.Tables[0].Rows[0]["ADDRESS"].ToString().Trim()))
                msgBody += " <td style='color: black;font: 10pt verdana;'>" + WebUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["ADDRESS"].ToString()) + "</td></tr>";
            else
                msgBody += " <td style='color: blue;font: 10pt verdana;'><B>" + WebUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["ADDRESS"].ToString()) + "</B></td></tr>";

            //---------Blood Group---------
            msgBody += " <tr><td style='color: black;font: 10pt verdana;'>Blood Group</td>";

            msgBody += " <td style='color: black;font: 10pt verdana;'>" + WebUtility.HtmlEncode(_dsOld.Tables[0].Rows[0]["BLOOD_GROUP"].ToString()) + "</td>";

            if (string.Equals(_dsOld.Tables[0].Rows[0]["BLOOD_GROUP"].ToString().Trim(), _dsNew.Tables[0].Rows[0]["BLOOD_GROUP"].ToString().Trim()))
                msgBody += " <td style='color: black;font: 10pt verdana;'>" + WebUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["BLOOD_GROUP"].ToString()) + "</td></tr>";
            else
                msgBody += " <td style='color: blue;font: 10pt verdana;'><B>" + WebUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["BLOOD_GROUP"].ToString()) + "</B></td></tr>";

            //---------Phone #---------
            msgBody += " <tr><td style='color: black;font: 10pt verdana;'>Phone #</td>";

            // Phone numbers are compared as text, and inner spaces are not trimmed, so writing the
            // same number with different spacing counts as a change.
            msgBody += " <td style='color: black;font: 10pt verdana;'>" + WebUtility.HtmlEncode(_dsOld.Tables[0].Rows[0]["PHONE_NO"].ToString()) + "</td>";

            if (string.Equals(_dsOld.Tables[0].Rows[0]["PHONE_NO"].ToString().Trim(), _dsNew.Tables[0].Rows[0]["PHONE_NO"].ToString().Trim()))
                msgBody += " <td style='color: black;font: 10pt verdana;'>" + WebUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["PHONE_NO"].ToString()) + "</td></tr>";
            else
                msgBody += " <td style='color: blue;font: 10pt verdana;'><B>" + WebUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["PHONE_NO"].ToString()) + "</B></td></tr>";

            //--------Fax # ---------
            msgBody += " <tr><td style='color: black;font: 10pt verdana;'>Fax #</td>";

            msgBody += " <td style='color: black;font: 10pt verdana;'>" + WebUtility.HtmlEncode(_dsOld.Tables[0].Rows[0]["FAX_NO"].ToString()) + "</td>";

            if (string.Equals(_dsOld.Tables[0].Rows[0]["FAX_NO"].ToString().Trim(), _dsNew.Tables[0].Rows[0]["FAX_NO"].ToString().Trim()))
                msgBody += " <td style='color: black;font: 10pt verdana;'>" + WebUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["FAX_NO"].ToString()) + "</td></tr>";
            else
                msgBody += " <td style='color: blue;font: 10pt verdana;'><B>" + WebUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["FAX_NO"].ToString()) + "</B></td></tr>";

            //---------Email ---------
            msgBody += " <tr><td style='color: black;font: 10pt verdana;'>Email</td>";

            msgBody += " <td style='color: black;font: 10pt verdana;'>" + WebUtility.HtmlEncode(_dsOld.Tables[0].Rows[0]["EMAIL"].ToString()) + "</td>";

            // Letter case matters in this comparison, so an email that changes only in case is
            // shown as changed.
            if (string.Equals(_dsOld.Tables[0].Rows[0]["EMAIL"].ToString().Trim(), _dsNew.Tables[0].Rows[0]["EMAIL"].ToString().Trim()))
                msgBody += " <td style='color: black;font: 10pt verdana;'>" + WebUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["EMAIL"].ToString()) + "</td></tr>";
            else
                msgBody += " <td style='color: blue;font: 10pt verdana;'><B>" + WebUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["EMAIL"].ToString()) + "</B></td></tr>";
            //---------Remarks---------
            msgBody += " <tr><td style='color: black;font: 10pt verdana;'>Remarks</td>";

            // Remarks is the last comparison row; the table itself is closed by the footer below.
            msgBody += " <td style='color: black;font: 10pt verdana;'>" + WebUtility.HtmlEncode(_dsOld.Tables[0].Rows[0]["REMARKS"].ToString()) + "</td>";

            if (string.Equals(_dsOld.Tables[0].Rows[0]["REMARKS"].ToString().Trim(), _dsNew.Tables[0].Rows[0]["REMARKS"].ToString().Trim()))
                msgBody += " <td style='color: black;font: 10pt verdana;'>" + WebUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["REMARKS"].ToString()) + "</td></tr>";
            else
                msgBody += " <td style='color: blue;font: 10pt verdana;'><B>" + WebUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["REMARKS"].ToString()) + "</B></td></tr>";

            // This footer is the same as in the add body: it closes the comparison table and the
            // page shell.
            msgBody += " </table><table><tr>" +
                       " <td style='color: black;font: 10pt verdana;'>" +
                       " <br>" +
                       " Please Note: " +
                       " <br> " +
                       " This is auto generated system email. Please dont reply to it. " +
                       " </td></tr></table></form></body></html>";

            // Returns the finished before and after markup; the datasets passed in are only read.
            return msgBody;
        }

        /// <summary>
        /// Renders the delete email in the same two-column layout as the add body, headed Delete
        /// Record. The record's values come from _dsNew, the only dataset passed in, and are all
        /// shown in blue bold with no comparison. As in the other bodies, _dsNew needs a row in its
        /// first table.
        /// </summary>
        private static string EmpFamilyInfoMailBodyDelete(string _empid, DataSet _dsNew)
        {
            string msgBody = string.Empty;
            string EmpName = string.Empty;

            //------Message Body--------------//
            msgBody += "<html>";
            msgBody += "<head></head><form><body>";

            //-----Employee Details---------
            IBLEmployee _IBLEmployee = SetupBLFactory.GetEmployee();
            IEnvelope _ienvelope = new Envelope();

            _ienvelope.SetMaster(_empid);

            // The employee lookup result drives only the header; the record values come from
            // _dsNew.
            DataSet _dsEmp = (DataSet)_IBLEmployee.GetByID(_ienvelope).GetMaster();

            if (_dsEmp.Tables[0].Rows.Count > 0)
            {
                EmpName = _dsEmp.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString() + " " + _dsEmp.Tables[0].Rows[0]["EMP_LASTNAME"];

                msgBody += "<table><tr><td colspan=2 style='color: black;font: 10pt verdana;'> " +
                            "Status Of Change Request " +
                            " </td></tr><tr><td>----------------------------------</td></tr> " +
                            " <tr><td style='color: black;font: 10pt verdana;'><b>Change Request On </b></td><td style='color: black;font: 9pt verdana;'>Employee Family Information</td></tr> " +
                            " <tr><td style='color: black;font: 10pt verdana;'><b>Employee Name </b></td><td style='color: black;font: 9pt verdana;'>" + WebUtility.HtmlEncode(EmpName) + "</td></tr> " +
                            " <tr><td style='color: black;font: 10pt verdana;'><b>Emplopee Code </b></td><td style='color: black;font: 9pt verdana;'>" + WebUtility.HtmlEncode(_dsEmp.Tables[0].Rows[0]["EMP_CODE"].ToString()) + "</td></tr> " +
                            " <tr><td style='color: black;font: 10pt verdana;'><b>Emplopee User ID </b></td><td style='color: black;font: 9pt verdana;'>" + WebUtility.HtmlEncode(_dsEmp.Tables[0].Rows[0]["USER_ID"].ToString()) + "</td></tr> " +
                            " <tr><td style='color: black;font: 10pt verdana;'><b>Change Request Date </b></td><td style='color: black;font: 9pt verdana;'>" + DateTime.Now + " </td></tr> " +
                            " <tr><td><br></td></tr></table> ";
            }

            // The table header is split over two statements, which together give the Description
            // column and a Delete Record column.
            msgBody += " <table border=1 style=width: 100%;font-size:10px;><tr> " +
                        " <td style='color: black;font: 10pt verdana;'><B>Description</B></td>";

            msgBody += " <td style='color: black;font: 10pt verdana;'><B>Delete Record</B></td></tr>";

            //---------Name---------
            msgBody += " <tr><td style='color: black;font: 10pt verdana;'>Name</td>";

            // Name and relation are trimmed; the other fields are encoded as stored.
            msgBody += " <td style='color: blue;font: 10pt verdana;'><B>" + WebUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["FMILY_MEMBER_NAME"].ToString().Trim()) + "</B></td></tr>";

            //---------Relation ---------
            msgBody += " <tr><td style='color: black;font: 10pt verdana;'>Relation</td>";

            msgBody += " <td style='color: blue;font: 10pt verdana;'><B>" + WebUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["RELATION"].ToString().Trim()) + "</B></td></tr>";

            //---------Sex---------
            msgBody += " <tr><td style='color: black;font: 10pt verdana;'>Sex</td>";

            msgBody += " <td style='color: blue;font: 10pt verdana;'><B>" + WebUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["GENDER"].ToString()) + "</B></td></tr>";

            //---------Next Of Kin---------
            msgBody += " <tr><td style='color: black;font: 10pt verdana;'>Next Of Kin</td>";

            // This uses the same exact "1" test as the other bodies; anything else, including an
            // empty value, prints No.
            if (_dsNew.Tables[0].Rows[0]["NEXT_OF_KIN"].ToString() == "1")
                msgBody += " <td style='color: blue;font: 10pt verdana;'><B>Yes</B></td></tr>";
            else
                msgBody += " <td style='color: blue;font: 10pt verdana;'><B>No</B></td></tr>";

            //---------Date Of Birth---------
            msgBody += " <tr><td style='color: black;font: 10pt verdana;'>DOB</td>";

            // An empty or DBNull date gives a blank cell; otherwise the date is printed month
            // first with MM/dd/yyyy, as in the add body.
            if (!string.IsNullOrEmpty(_dsNew.Tables[0].Rows[0]["DATE_OF_BIRTH"].ToString()))
                msgBody += " <td style='color: blue;font: 10pt verdana;'><B>" + Convert.ToDateTime(_dsNew.Tables[0].Rows[0]["DATE_OF_BIRTH"]).ToString("MM/dd/yyyy") + "</B></td></tr>";
            else
                msgBody += " <td style='color: blue;font: 10pt verdana;'>&nbsp;</td></tr>";

            //---------Place Of Birth---------
            msgBody += " <tr><td style='color: black;font: 10pt verdana;'>Place Of Birth</td>";

            // The city title is shown under the Place Of Birth label, as in the other family
            // bodies.
            msgBody += " <td style='color: blue;font: 10pt verdana;'><B>" + WebUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["CITY_TITLE"].ToString()) + "</B></td></tr>";
            
            //---------Address---------
            msgBody += " <tr><td style='color: black;font: 10pt verdana;'>Address</td>";

            msgBody += " <td style='color: blue;font: 10pt verdana;'><B>" + WebUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["ADDRESS"].ToString()) + "</B></td></tr>";

            //---------Blood Group---------
            msgBody += " <tr><td style='color: black;font: 10pt verdana;'>Blood Group</td>";

            msgBody += " <td style='color: blue;font: 10pt verdana;'><B>" + WebUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["BLOOD_GROUP"].ToString()) + "</B></td></tr>";

            //---------Phone #---------
            msgBody += " <tr><td style='color: black;font: 10pt verdana;'>Phone #</td>";

            msgBody += " <td style='color: blue;font: 10pt verdana;'><B>" + WebUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["PHONE_NO"].ToString()) + "</B></td></tr>";
            //--------Fax # ---------
            msgBody += " <tr><td style='color: black;font: 10pt verdana;'>Fax #</td>";

            msgBody += " <td style='color: blue;font: 10pt verdana;'><B>" + WebUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["FAX_NO"].ToString()) + "</B></td></tr>";

            //---------Email ---------
            msgBody += " <tr><td style='color: black;font: 10pt verdana;'>Email</td>";

            msgBody += " <td style='color: blue;font: 10pt verdana;'><B>" + WebUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["EMAIL"].ToString()) + "</B></td></tr>";

            //---------Remarks---------
            msgBody += " <tr><td style='color: black;font: 10pt verdana;'>Remarks</td>";

            // This is the last field row before the footer closes the table.
            msgBody += " <td style='color: blue;font: 10pt verdana;'><B>" + WebUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["REMARKS"].ToString()) + "</B></td></tr>";

            // The footer closes the field table and the page shell opened at the start.
            msgBody += " </table><table><tr>" +
                       " <td style='color: black;font: 10pt verdana;'>" +
                       " <br>" +
                       " Please Note: " +
                       " <br> " +
                       " This is auto generated system email. Please dont reply to it. " +
                       " </td></tr></table></form></body></html>";

            // Returns the finished delete markup.
            return msgBody;
        }
        #endregion
        #region Employee Secondary Contact Information

        /// <summary>
        /// Renders the add email for a secondary contact, with the same header lookup and
        /// two-column layout as the family add body. It uses the contact columns of
        /// _dsNew.Tables[0].Rows[0] instead, and the header label names secondary contacts. Every
        /// value prints in blue bold; name and address are trimmed, and the other fields are
        /// encoded as stored. An empty first table in _dsNew throws at the first field.
        /// </summary>
        private static string EmpSecondaryInfoMailBodyAdd(string _empid, DataSet _dsNew)
        {
            string msgBody = string.Empty;
            string EmpName = string.Empty;

            //------Message Body--------------//
            msgBody += "<html>";
            msgBody += "<head></head><form><body>";

            //-----Employee Details---------
            IBLEmployee _IBLEmployee = SetupBLFactory.GetEmployee();
            IEnvelope _ienvelope = new Envelope();

            _ienvelope.SetMaster(_empid);

            // The employee is looked up by _empid; the contact's own details come only from
            // _dsNew.
            DataSet _dsEmp = (DataSet)_IBLEmployee.GetByID(_ienvelope).GetMaster();

            // With no employee row, the email still lists the contact fields, just without the
            // header.
            if (_dsEmp.Tables[0].Rows.Count > 0)
            {
                EmpName = _dsEmp.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString() + " " + _dsEmp.Tables[0].Rows[0]["EMP_LASTNAME"];

                // Only the Change Request On label differs from the family header; it tells the
                // reader which section the request touched.
                msgBody += "<table><tr><td colspan=2 style='color: black;font: 10pt verdana;'> " +
                            "Status Of Change Request " +
                            " </td></tr><tr><td>----------------------------------</td></tr> " +
                            " <tr><td style='color: black;font: 10pt verdana;'><b>Change Request On </b></td><td style='color: black;font: 9pt verdana;'>Employee Secondary Contacts Information</td></tr> " +
                            " <tr><td style='color: black;font: 10pt verdana;'><b>Employee Name </b></td><td style='color: black;font: 9pt verdana;'>" + WebUtility.HtmlEncode(EmpName) + "</td></tr> " +
                            " <tr><td style='color: black;font: 10pt verdana;'><b>Emplopee Code </b></td><td style='color: black;font: 9pt verdana;'>" + WebUtility.HtmlEncode(_dsEmp.Tables[0].Rows[0]["EMP_CODE"].ToString()) + "</td></tr> " +
                            " <tr><td style='color: black;font: 10pt verdana;'><b>Emplopee User ID </b></td><td style='color: black;font: 9pt verdana;'>" + WebUtility.HtmlEncode(_dsEmp.Tables[0].Rows[0]["USER_ID"].ToString()) + "</td></tr> " +
                            " <tr><td style='color: black;font: 10pt verdana;'><b>Change Request Date </b></td><td style='color: black;font: 9pt verdana;'>" + DateTime.Now + " </td></tr> " +
                            " <tr><td><br></td></tr></table> ";
            }

            msgBody += " <table border=1 style=width: 100%;font-size:10px;><tr> " +
                        " <td style='color: black;font: 10pt verdana;'><B>Description</B></td>" +
                        " <td style='color: black;font: 10pt verdana;'><B>Add New Record</B></td></tr>";

            //---------Name---------
            msgBody += " <tr><td style='color: black;font: 10pt verdana;'>Contact Name</td>";

            // The contact name is trimmed before encoding, so surrounding spaces are dropped.
            msgBody += " <td style='color: blue;font: 10pt verdana;'><B>" + WebUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["CONTACT_PERSON_NAME"].ToString().Trim()) + "</B></td></tr>";

            //---------Address ---------
            msgBody += " <tr><td style='color: black;font: 10pt verdana;'>Address</td>";

            msgBody += " <td style='color: blue;font: 10pt verdana;'><B>" + WebUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["CONTACT_PERSON_ADDRESS"].ToString().Trim()) + "</B></td></tr>";

            //---------City---------
            msgBody += " <tr><td style='color: black;font: 10pt verdana;'>City</td>";

            // City and country come from title columns; a DBNull in either prints an empty blue
            // bold cell, because encoding empty text gives empty text.
            msgBody += " <td style='color: blue;font: 10pt verdana;'><B>" + WebUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["CITY_TITLE"].ToString()) + "</B></td></tr>";

            //---------Country---------
            msgBody += " <tr><td style='color: black;font: 10pt verdana;'>Country</td>";

            msgBody += " <td style='color: blue;font: 10pt verdana;'><B>" + WebUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["COUNTRY_TITLE"].ToString()) + "</B></td></tr>";

            //---------Cell #---------
            msgBody += " <tr><td style='color: black;font: 10pt verdana;'>Cell #</td>";

            // Cell, phone and fax numbers are printed exactly as stored, only HTML-encoded.
            msgBody += " <td style='color: blue;font: 10pt verdana;'><B>" + WebUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["CONTACT_PERSON_CELL_NO"].ToString()) + "</B></td></tr>";

            //--------Phone # ---------
            msgBody += " <tr><td style='color: black;font: 10pt verdana;'>Phone #</td>";

            msgBody += " <td style='color: blue;font: 10pt verdana;'><B>" + WebUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["CONTACT_PERSON_PHONE"].ToString()) + "</B></td></tr>";

            //---------Fax #---------
            msgBody += " <tr><td style='color: black;font: 10pt verdana;'>Fax #</td>";

            msgBody += " <td style='color: blue;font: 10pt verdana;'><B>" + WebUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["CONTACT_PERSON_FAXNO"].ToString()) + "</B></td></tr>";

            //---------Email ---------
            msgBody += " <tr><td style='color: black;font: 10pt verdana;'>Email</td>";

            msgBody += " <td style='color: blue;font: 10pt verdana;'><B>" + WebUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["CONTACT_PERSON_EMAIL"].ToString()) + "</B></td></tr>";

            //---------Remarks---------
            msgBody += " <tr><td style='color: black;font: 10pt verdana;'>Remarks</td>";

            // Remarks closes the field list; any new contact field goes above the footer.
            msgBody += " <td style='color: blue;font: 10pt verdana;'><B>" + WebUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["CONTACT_PERSON_REMARKS"].ToString()) + "</B></td></tr>";

            // The footer closes the contact table, adds the do-not-reply notice and ends the page
            // shell.
            msgBody += " </table><table><tr>" +
                       " <td style='color: black;font: 10pt verdana;'>" +
                       " <br>" +
                       " Please Note: " +
                       " <br> " +
                       " This is auto generated system email. Please dont reply to it. " +
                       " </td></tr></table></form></body></html>";

            // Returns the finished contact markup to the caller.
            return msgBody;
        }

        #endregion

        #endregion
    }
    #endregion
}
