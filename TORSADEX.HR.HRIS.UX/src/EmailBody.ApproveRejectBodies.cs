/*
 * Builds HTML email bodies that report the outcome of an employee's change request: two methods
 * render rejections of family and secondary-contact data, and two render approvals of personal and
 * primary-contact data. The reject methods fetch the employee header themselves through the setup
 * business layer by employee id, then list only the requested values. The approve methods take the
 * old and new records as datasets and show a before/after grid, with changed values in bold blue.
 * Coded columns are turned into display text through GetTitle, and each method returns one
 * complete HTML string without touching any shared state.
 */
using System;
using System.Web;
using System.Data;
using System.Data.SqlClient;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;

namespace TORSADEX.HR.HRIS.UX
{
    public static partial class EmailBody
        {
            /// <summary>
            /// Returns the rejection email for a family-information change request. The header
            /// block comes from a fresh employee lookup by _empid, while the request grid reads
            /// only the first row of the first table of _dsNew. That row must exist, or indexing
            /// Rows[0] throws before any text is returned. The administrator's remarks, or a
            /// default rejection line when none are given, close the body.
            /// </summary>
            private static string EmpFamilyInfoMailBodyReject(string _empid, DataSet _dsNew, string _remarks)
            {
                // Body is built up piece by piece in the same order the tags must close. Name
                // stays empty when the employee lookup finds no row.
                string Body = string.Empty;
                string Name = string.Empty;
                Body += "<html>";
                Body += "<head></head><form><body>";
                // Gets the employee business object from the factory and wraps the id in an
                // envelope via SetMaster, because GetByID takes an envelope rather than a raw id.
                // GetMaster on the result is cast to DataSet, so the call must hand back a DataSet
                // there.
                IBLEmployee empbl = SetupBLFactory.GetEmployee();
                IEnvelope Environment = new Envelope();
                Environment.SetMaster(_empid);
                DataSet ds = (DataSet)empbl.GetByID(Environment).GetMaster();
                // When the lookup returns no rows, the whole header table is skipped, but the
                // request grid and footer are still emitted, so the mail still goes out without
                // the employee details.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // The first and last names are joined with one space. A DBNull part turns into
                    // an empty string, so a missing last name leaves a trailing space rather than
                    // failing.
                    Name = ds.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString() + " " + ds.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                    Body += "<table><tr><td colspan=2 style='color: black;font: 10pt verdana;'> ";
                    Body += "Status Of Change Request ";
                    Body += " </td></tr><tr><td>----------------------------------</td></tr> ";
                    Body += " <tr><td style='color: black;font: 10pt verdana;'><b>Change Request On </b></td><td style='color: black;font: 9pt verdana;'>Employee Family Information</td></tr> ";
                    // Free-text database values are HTML-encoded before insertion, so a name such
                    // as "A&B" reaches the markup as "A&amp;B" and cannot open or close tags.
                    Body += " <tr><td style='color: black;font: 10pt verdana;'><b>Employee Name </b></td><td style='color: black;font: 9pt verdana;'>" + HttpUtility.HtmlEncode(Name) + "</td></tr> ";
                    Body += " <tr><td style='color: black;font: 10pt verdana;'><b>Emplopee Code </b></td><td style='color: black;font: 9pt verdana;'>" + HttpUtility.HtmlEncode(ds.Tables[0].Rows[0]["EMP_CODE"].ToString()) + "</td></tr> ";
                    Body += " <tr><td style='color: black;font: 10pt verdana;'><b>Emplopee User ID </b></td><td style='color: black;font: 9pt verdana;'>" + HttpUtility.HtmlEncode(ds.Tables[0].Rows[0]["USER_ID"].ToString()) + "</td></tr> ";
                    // The date shown is the moment this body is built, in server local time,
                    // formatted with the current culture's default DateTime text. It is not a date
                    // stored with the request.
                    Body += " <tr><td style='color: black;font: 10pt verdana;'><b>Change Request Date </b></td><td style='color: black;font: 9pt verdana;'>" + System.DateTime.Now + " </td></tr> ";
                    Body += " <tr><td><br></td></tr></table> ";
                }
                // The request grid has two columns: a fixed label and the requested value in bold
                // blue. There is no old value here, since a rejected request is only echoed back.
                Body += " <table border=1 style=width: 100%;font-size:10px;><tr> ";
                Body += " <td style='color: black;font: 10pt verdana;'><B>Description</B></td>";
                Body += " <td style='color: black;font: 10pt verdana;'><B>Request</B></td></tr>";
                Body += " <tr><td style='color: black;font: 10pt verdana;'>Name</td>";
                // Only the family member's name is trimmed; the other free-text fields below are
                // encoded as stored.
                Body += " <td style='color: blue;font: 10pt verdana;'><B>" + HttpUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["EFI_NAME"].ToString().Trim()) + "</B></td></tr>";
                Body += " <tr><td style='color: black;font: 10pt verdana;'>Relation</td>";
                // Coded columns are not shown as ids. The column name is passed as the key
                // together with the row's value, and whatever GetTitle returns is inserted as is.
                Body += " <td style='color: blue;font: 10pt verdana;'><B>" + GetTitle("RLA_ID", _dsNew.Tables[0].Rows[0]["RLA_ID"].ToString()) + "</B></td></tr>";
                Body += " <tr><td style='color: black;font: 10pt verdana;'>Sex</td>";
                Body += " <td style='color: blue;font: 10pt verdana;'><B>" + GetTitle("GEN_ID", _dsNew.Tables[0].Rows[0]["GEN_ID"].ToString()) + "</B></td></tr>";
                Body += " <tr><td style='color: black;font: 10pt verdana;'>Next Of Kin</td>";
                // Only the exact text "1" prints Yes. Any other value, including the empty string
                // a DBNull converts to, prints No.
                if (_dsNew.Tables[0].Rows[0]["EFI_NEXTOFKIN"].ToString() == "1")
                    Body += " <td style='color: blue;font: 10pt verdana;'><B>Yes</B></td></tr>";
                else
                    Body += " <td style='color: blue;font: 10pt verdana;'><B>No</B></td></tr>";

                Body += " <tr><td style='color: black;font: 10pt verdana;'>DOB</td>";
                // DBNull converts to an empty string, so a missing birth date renders a
                // non-breaking space instead of reaching Convert.ToDateTime. A present value must
                // be convertible to a date and is printed month first; for example, 7 March 2001
                // becomes "03/07/2001".
                if (!string.IsNullOrEmpty(_dsNew.Tables[0].Rows[0]["EFI_DOB"].ToString()))
                    Body += " <td style='color: blue;font: 10pt verdana;'><B>" + Convert.ToDateTime(_dsNew.Tables[0].Rows[0]["EFI_DOB"]).ToString("MM/dd/yyyy") + "</B></td></tr>";
                else
                    Body += " <td style='color: blue;font: 10pt verdana;'>&nbsp;</td></tr>";


                Body += " <tr><td style='color: black;font: 10pt verdana;'>Place Of Birth</td>";
                // The place of birth is stored as a city code, so it is resolved with the CTY_ID
                // key like the other coded fields.
                Body += " <td style='color: blue;font: 10pt verdana;'><B>" + GetTitle("CTY_ID", _dsNew.Tables[0].Rows[0]["CTY_ID"].ToString()) + "</B></td></tr>";
                Body += " <tr><td style='color: black;font: 10pt verdana;'>Address</td>";
                Body += " <td style='color: blue;font: 10pt verdana;'><B>" + HttpUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["EFI_ADDRESS"].ToString()) + "</B></td></tr>";
                Body += " <tr><td style='color: black;font: 10pt verdana;'>Blood Group</td>";
                Body += " <td style='color: blue;font: 10pt verdana;'><B>" + GetTitle("BLG_ID", _dsNew.Tables[0].Rows[0]["BLG_ID"].ToString()) + "</B></td></tr>";
                Body += " <tr><td style='color: black;font: 10pt verdana;'>Phone #</td>";
                Body += " <td style='color: blue;font: 10pt verdana;'><B>" + HttpUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["EFI_PHONE"].ToString()) + "</B></td></tr>";
                Body += " <tr><td style='color: black;font: 10pt verdana;'>Fax #</td>";
                Body += " <td style='color: blue;font: 10pt verdana;'><B>" + HttpUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["EFI_FAXNO"].ToString()) + "</B></td></tr>";
                Body += " <tr><td style='color: black;font: 10pt verdana;'>Email</td>";
                Body += " <td style='color: blue;font: 10pt verdana;'><B>" + HttpUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["EFI_EMAIL"].ToString()) + "</B></td></tr>";
                Body += " <tr><td style='color: black;font: 10pt verdana;'>Remarks</td>";
                Body += " <td style='color: blue;font: 10pt verdana;'><B>" + HttpUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["EFI_REMARKS"].ToString()) + "</B></td></tr></table>";
                // A separate borderless table holds the administrator section, so its single
                // column does not line up with the two-column grid above.
                Body += " <table  style=width: 100%;font-size:10px;>";
                Body += " <tr><td style='color: black;font: 10pt verdana;'><B>Request Remarks By Administrator:</B></td></tr>";
                // IsNullOrEmpty treats both a null and an empty remark as absent. Whitespace-only
                // remarks are not empty, so they are encoded and printed as a blank-looking cell
                // instead of the default line.
                if (!string.IsNullOrEmpty(_remarks))
                    Body += "<tr><td style='color: blue;font: 10pt verdana;'>" + HttpUtility.HtmlEncode(_remarks) + "</td></tr></table>";
                else
                    Body += "<tr><td style='color: blue;font: 10pt verdana;'>Request is rejected</td></tr></table>";
                
                // A fixed footer tells the recipient the mail is automatic. It is identical across
                // all four bodies in this file.
                Body += " <table style=width: 100%;font-size:10px;><tr>";
                Body += " <td style='color: black;font: 10pt verdana;'>";
                Body += " <br>";
                Body += " Please Note: ";
                Body += " <br> ";
                Body += " This is auto generated system email. Please dont reply to it. ";
                Body += " </td></tr></table> ";
                // Closes the wrapper elements opened at the start, in reverse order of how they
                // were appended there.
                Body += "</form></body></html>";
                return Body;
            }

            /// <summary>
            /// Returns the rejection email for a secondary-contact change request. It uses the same
            /// two-step flow as the family body: an employee lookup by _empid for the header, then
            /// a two-column grid read from the first row of _dsNew's first table, which must exist.
            /// Administrator remarks or a default rejection line follow.
            /// </summary>
            private static string EmpSecondaryInfoMailBodyReject(string _empid, DataSet _dsNew, string _remarks)
            {
                string Body = string.Empty;
                string Name = string.Empty;
                Body += "<html>";
                Body += "<head></head><form><body>";
                IBLEmployee empbl = SetupBLFactory.GetEmployee();
                IEnvelope Environment = new Envelope();
                Environment.SetMaster(_empid);
                // This is the same lookup as the family body; the header depends only on _empid,
                // not on anything in _dsNew.
                DataSet ds = (DataSet)empbl.GetByID(Environment).GetMaster();
                // With no employee row, the header table is left out and the grid still follows
                // directly after the opening tags.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    Name = ds.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString() + " " + ds.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                    Body += "<table><tr><td colspan=2 style='color: black;font: 10pt verdana;'> ";
                    Body += "Status Of Change Request ";
                    Body += " </td></tr><tr><td>----------------------------------</td></tr> ";
                    // This is the only header text that differs from the family body; it names the
                    // section the request targeted.
                    Body += " <tr><td style='color: black;font: 10pt verdana;'><b>Change Request On </b></td><td style='color: black;font: 9pt verdana;'>Employee Secondary Contacts Information</td></tr> ";
                    Body += " <tr><td style='color: black;font: 10pt verdana;'><b>Employee Name </b></td><td style='color: black;font: 9pt verdana;'>" + HttpUtility.HtmlEncode(Name) + "</td></tr> ";
                    Body += " <tr><td style='color: black;font: 10pt verdana;'><b>Emplopee Code </b></td><td style='color: black;font: 9pt verdana;'>" + HttpUtility.HtmlEncode(ds.Tables[0].Rows[0]["EMP_CODE"].ToString()) + "</td></tr> ";
                    Body += " <tr><td style='color: black;font: 10pt verdana;'><b>Emplopee User ID </b></td><td style='color: black;font: 9pt verdana;'>" + HttpUtility.HtmlEncode(ds.Tables[0].Rows[0]["USER_ID"].ToString()) + "</td></tr> ";
                    Body += " <tr><td style='color: black;font: 10pt verdana;'><b>Change Request Date </b></td><td style='color: black;font: 9pt verdana;'>" + System.DateTime.Now + " </td></tr> ";
                    Body += " <tr><td><br></td></tr></table> ";
                }
                Body += " <table border=1 style=width: 100%;font-size:10px;><tr> ";
                Body += " <td style='color: black;font: 10pt verdana;'><B>Description</B></td>";
                Body += " <td style='color: black;font: 10pt verdana;'><B>Request</B></td></tr>";
                Body += " <tr><td style='color: black;font: 10pt verdana;'>Contact Name</td>";
                // The contact name and address are trimmed before encoding, while the number and
                // email fields below keep any surrounding spaces.
                Body += " <td style='color: blue;font: 10pt verdana;'><B>" + HttpUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["ECP_NAME"].ToString().Trim()) + "</B></td></tr>";
                Body += " <tr><td style='color: black;font: 10pt verdana;'>Address</td>";
                Body += " <td style='color: blue;font: 10pt verdana;'><B>" + HttpUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["ECP_ADDRESS"].ToString().Trim()) + "</B></td></tr>";
                Body += " <tr><td style='color: black;font: 10pt verdana;'>City</td>";
                // City and country are stored as codes and shown through GetTitle with their own
                // column names as keys, so an unknown code shows whatever GetTitle returns for it.
                Body += " <td style='color: blue;font: 10pt verdana;'><B>" + GetTitle("CTY_ID", _dsNew.Tables[0].Rows[0]["CTY_ID"].ToString()) + "</B></td></tr>";
                Body += " <tr><td style='color: black;font: 10pt verdana;'>Country</td>";
                Body += " <td style='color: blue;font: 10pt verdana;'><B>" + GetTitle("CON_ID", _dsNew.Tables[0].Rows[0]["CON_ID"].ToString()) + "</B></td></tr>";
                Body += " <tr><td style='color: black;font: 10pt verdana;'>Cell #</td>";
                Body += " <td style='color: blue;font: 10pt verdana;'><B>" + HttpUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["ECP_CELLNO"].ToString()) + "</B></td></tr>";
                Body += " <tr><td style='color: black;font: 10pt verdana;'>Phone #</td>";
                Body += " <td style='color: blue;font: 10pt verdana;'><B>" + HttpUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["ECP_PHONE"].ToString()) + "</B></td></tr>";
                Body += " <tr><td style='color: black;font: 10pt verdana;'>Fax #</td>";
                Body += " <td style='color: blue;font: 10pt verdana;'><B>" + HttpUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["ECP_FAXNO"].ToString()) + "</B></td></tr>";
                Body += " <tr><td style='color: black;font: 10pt verdana;'>Email</td>";
                Body += " <td style='color: blue;font: 10pt verdana;'><B>" + HttpUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["ECP_EMAIL"].ToString()) + "</B></td></tr>";
                Body += " <tr><td style='color: black;font: 10pt verdana;'>Remarks</td>";
                // The contact remarks cell closes the grid table; any row added after it would
                // need to move this closing tag.
                Body += " <td style='color: blue;font: 10pt verdana;'><B>" + HttpUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["ECP_REMARKS"].ToString()) + "</B></td></tr></table>";
                Body += " <table  style=width: 100%;font-size:10px;>";
                Body += " <tr><td style='color: black;font: 10pt verdana;'><B>Request Remarks By Administrator:</B></td></tr>";
                // Same remark rule as the family body: a non-empty remark is encoded and shown,
                // otherwise the fixed rejection text is used.
                if (!string.IsNullOrEmpty(_remarks))
                    Body += " <tr><td style='color: blue;font: 10pt verdana;'>" + HttpUtility.HtmlEncode(_remarks) + "</td></tr></table>";
                else
                    Body += " <tr><td style='color: blue;font: 10pt verdana;'>Request is rejected</td></tr></table>";
                // Unlike the family body, the footer and the document close are combined into the
                // final append.
                Body += " <table  style=width: 100%;font-size:10px;><tr>";
                Body += " <td style='color: black;font: 10pt verdana;'>";
                Body += " <br>";
                Body += " Please Note: ";
                Body += " <br> ";
                Body += " This is auto generated system email. Please dont reply to it. ";
                Body += " </td></tr></table></form></body></html>";
                return Body;
            }

            /// <summary>
            /// Returns the approval email for a personal-information change. It needs no lookup
            /// because the first row of _dsOld already carries the header fields, and both _dsOld
            /// and _dsNew must have a first row in their first table. Each grid row shows the old
            /// value, then the new one. Fields compared between old and new turn bold blue when
            /// they differ; several rows print the old value in both columns and so never
            /// highlight.
            /// </summary>
            private static string EmpPersonalMailBodyApprove(DataSet _dsOld, DataSet _dsNew, string _remarks)
            {
                string Body = string.Empty;
                // The name comes from the old record only and feeds both the header and both
                // columns of the name row.
                string Name = _dsOld.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString() + " " + _dsOld.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                Body += "<html>";
                Body += "<head></head><form><body><table><tr><td colspan=2 style='color: black;font: 10pt verdana;'> ";
                Body += "Status Of Change Request ";
                Body += " </td></tr><tr><td>----------------------------------</td></tr> ";
                Body += " <tr><td style='color: black;font: 10pt verdana;'><b>Change Request On </b></td><td style='color: black;font: 9pt verdana;'>Employee Personal Information</td></tr> ";
                Body += " <tr><td style='color: black;font: 10pt verdana;'><b>Employee Name </b></td><td style='color: black;font: 9pt verdana;'>" + HttpUtility.HtmlEncode(Name) + "</td></tr> ";
                Body += " <tr><td style='color: black;font: 10pt verdana;'><b>Emplopee Code </b></td><td style='color: black;font: 9pt verdana;'>" + HttpUtility.HtmlEncode(_dsOld.Tables[0].Rows[0]["EMP_CODE"].ToString()) + "</td></tr> ";
                Body += " <tr><td style='color: black;font: 10pt verdana;'><b>Emplopee User ID </b></td><td style='color: black;font: 9pt verdana;'>" + HttpUtility.HtmlEncode(_dsOld.Tables[0].Rows[0]["USER_ID"].ToString()) + "</td></tr> ";
                Body += " <tr><td style='color: black;font: 10pt verdana;'><b>Change Request Date </b></td><td style='color: black;font: 9pt verdana;'>" + System.DateTime.Now + " </td></tr> ";
                Body += " <tr><td><br></td></tr></table> ";
                // This is a three-column grid: label, the value before the request, and the value
                // after it.
                Body += " <table border=1 style=width: 100%;font-size:10px;><tr> ";
                Body += " <td style='color: black;font: 10pt verdana;'><B>Description</B></td>";
                Body += " <td style='color: black;font: 10pt verdana;'><B>Before Change Request</B></td> ";
                Body += " <td style='color: black;font: 10pt verdana;'><B>After Change Request</B></td></tr>";
                // Both name cells print the same old-record name, so this row always looks
                // unchanged whatever _dsNew holds.
                Body += " <tr><td style='color: black;font: 10pt verdana;'>Employee Name</td> ";
                Body += " <td style='color: black;font: 10pt verdana;'>" + HttpUtility.HtmlEncode(Name) + "</td> ";
                Body += " <td style='color: black;font: 10pt verdana;'>" + HttpUtility.HtmlEncode(Name) + "</td></tr>";
                Body += " <tr><td style='color: black;font: 10pt verdana;'>Father Name</td>";
                Body += " <td style='color: black;font: 10pt verdana;'>" + HttpUtility.HtmlEncode(_dsOld.Tables[0].Rows[0]["EMP_FATHERNAME"].ToString()) + "</td>";
                // Father names are compared after trimming with string.Equals, which is ordinal
                // and case-sensitive. For example, "ABC " and "ABC" match and render black, while
                // "abc" against "ABC" renders the new value bold blue. The new value is displayed
                // trimmed.
                if (string.Equals(_dsOld.Tables[0].Rows[0]["EMP_FATHERNAME"].ToString().Trim(), _dsNew.Tables[0].Rows[0]["EMP_FATHERNAME"].ToString().Trim()))
                    Body += " <td style='color: black;font: 10pt verdana;'>" + HttpUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["EMP_FATHERNAME"].ToString().Trim()) + "</td></tr>";
                else
                    Body += " <td  style='color: blue;font: 10pt verdana;' ><B>" + HttpUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["EMP_FATHERNAME"].ToString().Trim()) + "</B></td></tr>";
                Body += " <tr><td style='color: black;font: 10pt verdana;'>Date Of Birth</td>";
                // The birth date is printed day first from the old record in both columns; for
                // example, 7 March 2001 becomes "07/03/2001". There is no empty check, so the
                // value must convert with Convert.ToDateTime.
                Body += " <td style='color: black;font: 10pt verdana;'>" + Convert.ToDateTime(_dsOld.Tables[0].Rows[0]["EMP_DOB"]).ToString("dd/MM/yyyy") + "</td>";
                Body += " <td style='color: black;font: 10pt verdana;'>" + Convert.ToDateTime(_dsOld.Tables[0].Rows[0]["EMP_DOB"]).ToString("dd/MM/yyyy") + "</td></tr>";
                Body += " <tr><td style='color: black;font: 10pt verdana;'>Nationality</td>";
                Body += " <td style='color: black;font: 10pt verdana;'>" + GetTitle("CON_ID", _dsOld.Tables[0].Rows[0]["CON_ID"].ToString()) + "</td>";
                // Nationality is compared on the trimmed raw CON_ID values, and only then are both
                // sides shown through GetTitle.
                if (string.Equals(_dsOld.Tables[0].Rows[0]["CON_ID"].ToString().Trim(), _dsNew.Tables[0].Rows[0]["CON_ID"].ToString().Trim()))
                    Body += " <td style='color: black;font: 10pt verdana;'>" + GetTitle("CON_ID", _dsNew.Tables[0].Rows[0]["CON_ID"].ToString()) + "</td></tr>";
                else
                    Body += " <td style='color: blue;font: 10pt verdana;'><B>" + GetTitle("CON_ID", _dsNew.Tables[0].Rows[0]["CON_ID"].ToString()) + "</B></td></tr>";
                // The CNIC, NTN, bank branch and account rows below all print the old value in
                // both columns, so they never highlight.
                Body += " <tr><td style='color: black;font: 10pt verdana;'>CNIC #</td>";
                Body += " <td style='color: black;font: 10pt verdana;'>" + HttpUtility.HtmlEncode(_dsOld.Tables[0].Rows[0]["EMP_NIC"].ToString()) + "</td>";
                Body += " <td style='color: black;font: 10pt verdana;'>" + HttpUtility.HtmlEncode(_dsOld.Tables[0].Rows[0]["EMP_NIC"].ToString()) + "</td></tr>";
                Body += " <tr><td style='color: black;font: 10pt verdana;'>Marital Status</td>";
                Body += " <td style='color: black;font: 10pt verdana;'>" + GetTitle("MAT_ID", _dsOld.Tables[0].Rows[0]["MAT_ID"].ToString()) + "</td>";
                // Marital status is compared on the GetTitle results rather than the raw ids. Two
                // different ids that resolve to the same text therefore count as unchanged and
                // render black.
                if (string.Equals(GetTitle("MAT_ID", _dsNew.Tables[0].Rows[0]["MAT_ID"].ToString()), GetTitle("MAT_ID", _dsOld.Tables[0].Rows[0]["MAT_ID"].ToString())))
                    Body += " <td style='color: black;font: 10pt verdana;'>" + GetTitle("MAT_ID", _dsNew.Tables[0].Rows[0]["MAT_ID"].ToString()) + "</td></tr>";
                else
                    Body += " <td style='color: blue;font: 10pt verdana;'><B>" + GetTitle("MAT_ID", _dsNew.Tables[0].Rows[0]["MAT_ID"].ToString()) + "</B></td></tr>";
                Body += " <tr><td style='color: black;font: 10pt verdana;'>Religion</td>";
                Body += " <td style='color: black;font: 10pt verdana;'>" + GetTitle("REL_ID", _dsOld.Tables[0].Rows[0]["REL_ID"].ToString()) + "</td>";
                // Religion uses the same title-based comparison as marital status, with the
                // arguments in the opposite order, which does not change the result of
                // string.Equals.
                if (string.Equals(GetTitle("REL_ID", _dsOld.Tables[0].Rows[0]["REL_ID"].ToString()), GetTitle("REL_ID", _dsNew.Tables[0].Rows[0]["REL_ID"].ToString())))
                    Body += " <td style='color: black;font: 10pt verdana;'>" + GetTitle("REL_ID", _dsNew.Tables[0].Rows[0]["REL_ID"].ToString()) + "</td></tr>";
                else
                    Body += " <td style='color: blue;font: 10pt verdana;'><B>" + GetTitle("REL_ID", _dsNew.Tables[0].Rows[0]["REL_ID"].ToString()) + "</B></td></tr>";
                Body += " <tr><td style='color: black;font: 10pt verdana;'>NTN</td>";
                Body += " <td style='color: black;font: 10pt verdana;'>" + HttpUtility.HtmlEncode(_dsOld.Tables[0].Rows[0]["EMP_NTN"].ToString()) + "</td>";
                Body += " <td style='color: black;font: 10pt verdana;'>" + HttpUtility.HtmlEncode(_dsOld.Tables[0].Rows[0]["EMP_NTN"].ToString()) + "</td></tr>";
                Body += " <tr><td style='color: black;font: 10pt verdana;'>Bank Branch Name</td>";
                // The bank branch is resolved through GetTitle with the BNK_ID key, taken from the
                // old record for both columns.
                Body += " <td style='color: black;font: 10pt verdana;'>" + GetTitle("BNK_ID", _dsOld.Tables[0].Rows[0]["BNK_ID"].ToString()) + "</td>";
                Body += " <td style='color: black;font: 10pt verdana;'>" + GetTitle("BNK_ID", _dsOld.Tables[0].Rows[0]["BNK_ID"].ToString()) + "</td></tr>";
                Body += " <tr><td style='color: black;font: 10pt verdana;'>Bank Account #</td>";
                Body += " <td style='color: black;font: 10pt verdana;'>" + HttpUtility.HtmlEncode(_dsOld.Tables[0].Rows[0]["EMP_BANK_ACCOUNT"].ToString()) + "</td>";
                // The bank account row closes the grid table; rows added later must come before
                // this closing tag.
                Body += " <td style='color: black;font: 10pt verdana;'>" + HttpUtility.HtmlEncode(_dsOld.Tables[0].Rows[0]["EMP_BANK_ACCOUNT"].ToString()) + "</td></tr></table>";
                Body += " <table>";
                // The label row also opens the next row's tr, which each branch below then closes
                // along with the table. Both branches must keep that closing markup.
                Body += " <tr><td style='color: black;font: 10pt verdana;'><B>Request Remarks By Adminstrator:</B></td></tr><tr>";
                // A non-empty remark is encoded and shown; otherwise the fixed approval sentence
                // is printed.
                if (!string.IsNullOrEmpty(_remarks))
                    Body += " <td style='color: blue;font: 10pt verdana;'>" + HttpUtility.HtmlEncode(_remarks) + "</td></tr></table>";
                else
                    Body += " <td style='color: blue;font: 10pt verdana;'>Request is approved.</td></tr></table>";
                // The footer matches the other bodies and ends the document in the same final
                // append.
                Body += " <table><tr>";
                Body += " <td style='color: black;font: 10pt verdana;'>";
                Body += " <br>";
                Body += " Please Note: ";
                Body += " <br> ";
                Body += " This is auto generated system email. Please dont reply to it. ";
                Body += " </td></tr></table></form></body></html>";
                return Body;
            }

            /// <summary>
            /// Returns the approval email for a primary-contact change. Like the personal body, it
            /// reads the header from the first row of _dsOld and compares it field by field with
            /// the first row of _dsNew, both of which must exist. Every contact row here is
            /// compared, so any changed field shows its new value bold blue.
            /// </summary>
            private static string EmpPrimaryContactMailBodyApprove(DataSet _dsOld, DataSet _dsNew, string _remarks)
            {
                string Body = string.Empty;
                // The name is taken from the old record and used only in the header; this grid has
                // no name row.
                string Name = _dsOld.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString() + " " + _dsOld.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                Body += "<html>";
                Body += "<head></head><form><body><table><tr><td colspan=2 style='color: black;font: 10pt verdana;'> ";
                Body += "Status Of Change Request ";
                Body += " </td></tr><tr><td>----------------------------------</td></tr> ";
                Body += " <tr><td style='color: black;font: 10pt verdana;'><b>Change Request On </b></td><td style='color: black;font: 9pt verdana;'>Employee Primary Contact Information</td></tr> ";
                Body += " <tr><td style='color: black;font: 10pt verdana;'><b>Employee Name </b></td><td style='color: black;font: 9pt verdana;'>" + HttpUtility.HtmlEncode(Name) + "</td></tr> ";
                Body += " <tr><td style='color: black;font: 10pt verdana;'><b>Emplopee Code </b></td><td style='color: black;font: 9pt verdana;'>" + HttpUtility.HtmlEncode(_dsOld.Tables[0].Rows[0]["EMP_CODE"].ToString()) + "</td></tr> ";
                Body += " <tr><td style='color: black;font: 10pt verdana;'><b>Emplopee User ID </b></td><td style='color: black;font: 9pt verdana;'>" + HttpUtility.HtmlEncode(_dsOld.Tables[0].Rows[0]["USER_ID"].ToString()) + "</td></tr> ";
                Body += " <tr><td style='color: black;font: 10pt verdana;'><b>Change Request Date </b></td><td style='color: black;font: 9pt verdana;'>" + System.DateTime.Now + " </td></tr> ";
                Body += " <tr><td><br></td></tr></table> ";
                // The three-column before/after grid has the same layout as the personal approval
                // body.
                Body += " <table border=1 style=width: 100%;font-size:10px;><tr> ";
                Body += " <td style='color: black;font: 10pt verdana;'><B>Description</B></td>";
                Body += " <td style='color: black;font: 10pt verdana;'><B>Before Change Request</B></td> ";
                Body += " <td style='color: black;font: 10pt verdana;'><B>After Change Request</B></td></tr>";
                Body += " <tr><td style='color: black;font: 10pt verdana;'>Address</td>";
                Body += " <td style='color: black;font: 10pt verdana;'>" + HttpUtility.HtmlEncode(_dsOld.Tables[0].Rows[0]["EMP_PRTADDRESS"].ToString()) + "</td>";
                // Addresses are compared after trimming, and the new value is also displayed
                // trimmed.
                if (string.Equals(_dsOld.Tables[0].Rows[0]["EMP_PRTADDRESS"].ToString().Trim(), _dsNew.Tables[0].Rows[0]["EMP_PRTADDRESS"].ToString().Trim()))
                    Body += " <td style='color: black;font: 10pt verdana;'>" + HttpUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["EMP_PRTADDRESS"].ToString().Trim()) + "</td></tr>";
                else
                    Body += " <td  style='color: blue;font: 10pt verdana;' ><B>" + HttpUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["EMP_PRTADDRESS"].ToString().Trim()) + "</B></td></tr>";
                Body += " <tr><td style='color: black;font: 10pt verdana;'>City</td>";
                Body += " <td style='color: black;font: 10pt verdana;'>" + GetTitle("CTY_ID", _dsOld.Tables[0].Rows[0]["CTY_ID"].ToString()) + "</td>";
                // City is compared on GetTitle results, so a changed code that resolves to the
                // same text renders black.
                if (string.Equals(GetTitle("CTY_ID", _dsOld.Tables[0].Rows[0]["CTY_ID"].ToString()), GetTitle("CTY_ID", _dsNew.Tables[0].Rows[0]["CTY_ID"].ToString())))
                    Body += " <td style='color: black;font: 10pt verdana;'>" + GetTitle("CTY_ID", _dsNew.Tables[0].Rows[0]["CTY_ID"].ToString()) + "</td></tr>";
                else
                    Body += " <td style='color: blue;font: 10pt verdana;'><B>" + GetTitle("CTY_ID", _dsNew.Tables[0].Rows[0]["CTY_ID"].ToString()) + "</B></td></tr>";
                Body += " <tr><td style='color: black;font: 10pt verdana;'>Country</td>";
                Body += " <td style='color: black;font: 10pt verdana;'>" + GetTitle("CON_ID", _dsOld.Tables[0].Rows[0]["CON_ID"].ToString()) + "</td>";
                // Country follows the same title-based comparison as city.
                if (string.Equals(GetTitle("CON_ID", _dsOld.Tables[0].Rows[0]["CON_ID"].ToString()), GetTitle("CON_ID", _dsNew.Tables[0].Rows[0]["CON_ID"].ToString())))
                    Body += " <td style='color: black;font: 10pt verdana;'>" + GetTitle("CON_ID", _dsNew.Tables[0].Rows[0]["CON_ID"].ToString()) + "</td></tr>";
                else
                    Body += " <td style='color: blue;font: 10pt verdana;'><B>" + GetTitle("CON_ID", _dsNew.Tables[0].Rows[0]["CON_ID"].ToString()) + "</B></td></tr>";
                Body += " <tr><td style='color: black;font: 10pt verdana;'>Primary Phone #</td>";
                Body += " <td style='color: black;font: 10pt verdana;'>" + HttpUtility.HtmlEncode(_dsOld.Tables[0].Rows[0]["EMP_PHONE"].ToString()) + "</td>";
                // The phone is compared trimmed but displayed untrimmed. For example, old "123"
                // and new "123 " count as equal, and "123 " is printed in black.
                if (string.Equals(_dsOld.Tables[0].Rows[0]["EMP_PHONE"].ToString().Trim(), _dsNew.Tables[0].Rows[0]["EMP_PHONE"].ToString().Trim()))
                    Body += " <td style='color: black;font: 10pt verdana;'>" + HttpUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["EMP_PHONE"].ToString()) + "</td></tr>";
                else
                    Body += " <td style='color: blue;font: 10pt verdana;'><B>" + HttpUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["EMP_PHONE"].ToString()) + "</B></td></tr>";
                Body += " <tr><td style='color: black;font: 10pt verdana;'>Secondary Phone #</td>";
                Body += " <td style='color: black;font: 10pt verdana;'>" + HttpUtility.HtmlEncode(_dsOld.Tables[0].Rows[0]["EMP_PHONE2"].ToString()) + "</td>";
                // The secondary phone uses the same trim-to-compare, untrimmed-display rule as the
                // primary phone.
                if (string.Equals(_dsOld.Tables[0].Rows[0]["EMP_PHONE2"].ToString().Trim(), _dsNew.Tables[0].Rows[0]["EMP_PHONE2"].ToString().Trim()))
                    Body += " <td style='color: black;font: 10pt verdana;'>" + HttpUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["EMP_PHONE2"].ToString()) + "</td></tr>";
                else
                    Body += " <td style='color: blue;font: 10pt verdana;'><B>" + HttpUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["EMP_PHONE2"].ToString()) + "</B></td></tr>";
                Body += " <tr><td style='color: black;font: 10pt verdana;'>Cell #</td>";
                Body += " <td style='color: black;font: 10pt verdana;'>" + HttpUtility.HtmlEncode(_dsOld.Tables[0].Rows[0]["EMP_CELL"].ToString()) + "</td>";
                // The cell number also compares trimmed values but shows the stored new text.
                if (string.Equals(_dsOld.Tables[0].Rows[0]["EMP_CELL"].ToString().Trim(), _dsNew.Tables[0].Rows[0]["EMP_CELL"].ToString().Trim()))
                    Body += " <td style='color: black;font: 10pt verdana;'>" + HttpUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["EMP_CELL"].ToString()) + "</td></tr>";
                else
                    Body += " <td style='color: blue;font: 10pt verdana;'><B>" + HttpUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["EMP_CELL"].ToString()) + "</B></td></tr>";
                Body += " <tr><td style='color: black;font: 10pt verdana;'>Email</td>";
                Body += " <td style='color: black;font: 10pt verdana;'>" + HttpUtility.HtmlEncode(_dsOld.Tables[0].Rows[0]["EMP_EMAIL"].ToString()) + "</td>";
                // The email comparison is ordinal and case-sensitive after trimming, so a
                // case-only change to an address is highlighted.
                if (string.Equals(_dsOld.Tables[0].Rows[0]["EMP_EMAIL"].ToString().Trim(), _dsNew.Tables[0].Rows[0]["EMP_EMAIL"].ToString().Trim()))
                    Body += " <td style='color: black;font: 10pt verdana;'>" + HttpUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["EMP_EMAIL"].ToString()) + "</td></tr>";
                else
                    Body += " <td style='color: blue;font: 10pt verdana;'><B>" + HttpUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["EMP_EMAIL"].ToString()) + "</B></td></tr>";
                Body += " <tr><td style='color: black;font: 10pt verdana;'>Fax #</td>";
                Body += " <td style='color: black;font: 10pt verdana;'>" + HttpUtility.HtmlEncode(_dsOld.Tables[0].Rows[0]["EMP_FAX"].ToString()) + "</td>";
                // Both fax branches also close the grid table, so a new row must be inserted
                // before this one or the closing tag moved.
                if (string.Equals(_dsOld.Tables[0].Rows[0]["EMP_FAX"].ToString().Trim(), _dsNew.Tables[0].Rows[0]["EMP_FAX"].ToString().Trim()))
                    Body += " <td style='color: black;font: 10pt verdana;'>" + HttpUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["EMP_FAX"].ToString()) + "</td></tr></table>";
                else
                    Body += " <td style='color: blue;font: 10pt verdana;'><B>" + HttpUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["EMP_FAX"].ToString()) + "</B></td></tr></table>";
                // The remarks table opens here, and the label line leaves a tr open for the branch
                // below to close.
                Body += " <table>";
                Body += " <tr><td style='color: black;font: 10pt verdana;'><B>Request Remarks By Adminstrator:</B></td></tr><tr>";
                // An empty or null remark falls back to the fixed approval sentence; otherwise the
                // encoded remark is shown.
                if (!string.IsNullOrEmpty(_remarks))
                    Body += " <td style='color: blue;font: 10pt verdana;'>" + HttpUtility.HtmlEncode(_remarks) + "</td></tr></table>";
                else
                    Body += " <td style='color: blue;font: 10pt verdana;'>Request is approved.</td></tr></table>";
                // The footer closes the remaining wrapper tags in the final append, matching the
                // personal approval body.
                Body += " <table><tr>";
                Body += " <td style='color: black;font: 10pt verdana;'>";
                Body += " <br>";
                Body += " Please Note: ";
                Body += " <br> ";
                Body += " This is auto generated system email. Please dont reply to it. ";
                Body += " </td></tr></table></form></body></html>";
                return Body;
            }
}
}
