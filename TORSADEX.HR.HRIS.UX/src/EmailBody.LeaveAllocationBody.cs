/*
 * Builds the HTML body of the email asking an admin to run leave allocation in payroll after a
 * back-dated leave is posted, and looks up display values for some fields.
 * LeaveAllocationEmailBody walks the field rows of the first table in the given DataSet and writes
 * one numbered line per shown field. For lookup fields it calls GetAttributeValue, which in turn
 * uses EscapeSqlLiteral to build WHERE clauses for the workflow and setup business layers.
 * LoanGrid and LeaveGrid load report DataSets from the employee business layer and keep them in
 * locals.
 */
using System;
using System.Web.UI;
using System.Data;
using System.Linq;
using System.Web;
using EL = Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.ADMIN.CORE;
using TORSADEX.HR.ADMIN.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;


namespace TORSADEX.HR.HRIS.UX
{
    public static partial class EmailBody
    {
        /// <summary>
        /// Expects _dsTemplete.Tables[0] to hold one row per template field, with columns such as
        /// FELMNT_ID, FLD_GRID, FLD_CAPTION, FLD_FIELD_CONTROL, FLD_ATTRIBUTE and ENTITY_DTABLE.
        /// The same row also carries the field values, in columns whose names come from
        /// FLD_ATTRIBUTE or from the caption. Returns the full HTML document as one string;
        /// _tempName only appears in the "Request Information" heading.
        /// </summary>
        public static string LeaveAllocationEmailBody(DataSet _dsTemplete, string _tempName)
        {

            // Running line number shown before each field. Starts at 1 and is raised per branch
            // below, so the printed numbers can skip where a row is counted but not written.
            int sr = 1;

            string template = string.Empty;
            string controlValue = string.Empty;

            

             template += "<html>";
            template += "<head></head><form><body>";
            template += " <table style=width: 100%>";
            template += " <tr><td ><br></td></tr>";
            template += " <tr><td ><br></td></tr>";
            template += " <tr><td style='color: black;font: 10.5pt Calibri;'>Dear Admin,</td></tr>";
            // The sender name and code come from CommonMethods.UserContext. Every dynamic value
            // put into the body, here and below, goes through HttpUtility.HtmlEncode.
            template += "<tr><td style='color: black;font: 10.5pt Calibri;'>" + "&nbsp; &nbsp; &nbsp; &nbsp; &nbsp; &nbsp; &nbsp; &nbsp; &nbsp; &nbsp;" + 
            "Back Date/Period Leave Posted from HRMS to Payroll By <strong>" + HttpUtility.HtmlEncode(CommonMethods.UserContext.EmployeeName) + " (" + HttpUtility.HtmlEncode(CommonMethods.UserContext.EmployeeCode) + ")</strong>, " +
            "Kindly Run Leave Allocation Process on following Employee From Payroll." + "<br><br><br></td></tr>";

            template += " <tr><td ><br></td></tr>";
            template += " <tr><td style='color: black;font: 10.5pt Calibri;'><b>Request Information ( " + HttpUtility.HtmlEncode(_tempName) + " )</b></td></tr>";
            template += " <tr><td style='color: black;font: 10.5pt Calibri;'><br></td></tr>";
            template += " </table>";
            template += " <table style='width: 100%;'>";
            
            // Rows are handled in table order, so the printed order and numbering follow the order
            // of the DataSet.
            foreach (DataRow dr in _dsTemplete.Tables[0].Rows)
            {
                if (dr["FELMNT_ID"].ToString() != "7")
                {
                    if (!string.IsNullOrEmpty(dr["FLD_GRID"].ToString()))
                    {
                        // FLD_GRID values 1, 2 and 3 are not written, and neither are rows with an
                        // empty FLD_GRID. The counter below still advances for them.
                        if (dr["FLD_GRID"].ToString() != "1" && dr["FLD_GRID"].ToString() != "2" && dr["FLD_GRID"].ToString() != "3")
                        {
                            // The value column name is built from the caption: special characters
                            // are removed, spaces become underscores and "FLD_" is put in front.
                            // For example, a caption "Leave Type" gives "FLD_Leave_Type". The
                            // indexer throws if the row has no such column.
                            controlValue = CommonMethods.RemoveSpecialCharacters(dr["FLD_CAPTION"].ToString());
                            controlValue = "FLD_" + controlValue.Replace(" ", "_");
                             template = template + " <tr><td style='color: black;font: 10.5pt Calibri;'>&nbsp;&nbsp;&nbsp;&nbsp;" + sr + "&nbsp;&nbsp;<b>" + HttpUtility.HtmlEncode(dr["FLD_CAPTION"].ToString()) + "</b> ------- " + HttpUtility.HtmlEncode(dr[controlValue].ToString()) + "</td></tr>";
                        }
                    }
                    // Runs for every row whose FELMNT_ID is not "7", whether or not a line was
                    // written.
                    sr++;
                }
                else if (dr["FELMNT_ID"].ToString() == "7")
                {
                    string attributeValue = string.Empty;
                    if (dr["FLD_FIELD_CONTROL"] != null)
                    {
                        if (!string.IsNullOrEmpty(dr["FLD_FIELD_CONTROL"].ToString()))
                        {
                            // Any control type other than Date, DateTime or Time is treated as a
                            // lookup. The display text comes from GetAttributeValue and not from
                            // the raw column value.
                            if (dr["FLD_FIELD_CONTROL"].ToString() != "Date" && dr["FLD_FIELD_CONTROL"].ToString() != "DateTime" && dr["FLD_FIELD_CONTROL"].ToString() != "Time")
                            {
                                // Replaces the first two characters of TMP_TABLENAME with "H_" to
                                // get the table name passed to the lookup. Substring(2) throws if
                                // the name is shorter than two characters.
                                string tableName = "H_" + dr["TMP_TABLENAME"].ToString().Substring(2);
                                // The last argument reads the raw value from the column named by
                                // this row's FLD_ATTRIBUTE, for example an LT_ID used to look up
                                // the leave type description.
                                attributeValue = GetAttributeValue(dr["TMP_ID"].ToString(), tableName, dr["FLD_ATTRIBUTE"].ToString(), dr["ENTITY_DTABLE"].ToString(), dr[dr["FLD_ATTRIBUTE"].ToString()].ToString());
                                controlValue = dr["FLD_ATTRIBUTE"].ToString().Replace(" ", "_").ToUpper();
                                template = template + " <tr><td style='color: black;font: 10.5pt Calibri;'>&nbsp;&nbsp;&nbsp;&nbsp;" + sr + "&nbsp;&nbsp;<b>" + HttpUtility.HtmlEncode(dr["FLD_CAPTION"].ToString()) + "</b> ------- " + HttpUtility.HtmlEncode(attributeValue) + "</td></tr>";
                                sr++;
                            }
                            else if (dr["FLD_FIELD_CONTROL"].ToString() == "Date")
                            {
                                controlValue = dr["FLD_ATTRIBUTE"].ToString();
                                // A blank date column is shown as empty; Convert.ToDateTime still
                                // throws on text it cannot parse.
                                template = template + " <tr><td style='color: black;font: 10.5pt Calibri;'>&nbsp;&nbsp;&nbsp;&nbsp;" + sr + "&nbsp;&nbsp;<b>" + HttpUtility.HtmlEncode(dr["FLD_CAPTION"].ToString()) + "</b> ------- " + HttpUtility.HtmlEncode(string.IsNullOrWhiteSpace(dr[controlValue].ToString()) ? string.Empty : Convert.ToDateTime(dr[controlValue]).ToShortDateString()) + "</td></tr>";
                                sr++;
                            }
                            else if (dr["FLD_FIELD_CONTROL"].ToString() == "DateTime")
                            {
                                // DateTime fields are shown the same way as Date fields: only the
                                // short date is printed and the time part is dropped.
                                controlValue = dr["FLD_ATTRIBUTE"].ToString();
                                template = template + " <tr><td style='color: black;font: 10.5pt Calibri;'>&nbsp;&nbsp;&nbsp;&nbsp;" + sr + "&nbsp;&nbsp;<b>" + HttpUtility.HtmlEncode(dr["FLD_CAPTION"].ToString()) + "</b> ------- " + HttpUtility.HtmlEncode(string.IsNullOrWhiteSpace(dr[controlValue].ToString()) ? string.Empty : Convert.ToDateTime(dr[controlValue]).ToShortDateString()) + "</td></tr>";
                                sr++;
                            }
                            else if (dr["FLD_FIELD_CONTROL"].ToString() == "Time")
                            {
                                controlValue = dr["FLD_ATTRIBUTE"].ToString();
                                template = template + " <tr><td style='color: black;font: 10.5pt Calibri;'>&nbsp;&nbsp;&nbsp;&nbsp;" + sr + "&nbsp;&nbsp;<b>" + HttpUtility.HtmlEncode(dr["FLD_CAPTION"].ToString()) + "</b> ------- " + HttpUtility.HtmlEncode(dr[controlValue].ToString()) + "</td></tr>";
                                sr++;
                            }
                        }
                        else
                        {
                            // An empty control type is only handled for employee view fields; for
                            // other views nothing is written here and the counter does not move.
                            if (dr["ENTITY_DTABLE"].ToString().ToLower() == "RPT_VU_Employee".ToLower())
                            {
                                // Tries an upper-cased "FLD_"+caption column first. If that column
                                // is missing, it falls back to the column named by FLD_ATTRIBUTE,
                                // and if neither exists the field is skipped.
                                controlValue = "FLD_" + dr["FLD_CAPTION"].ToString().Replace(" ", "_").ToUpper();
                                if (_dsTemplete.Tables[0].Columns.Contains(controlValue))
                                {
                                    template = template + " <tr><td style='color: black;font: 10.5pt Calibri;'>&nbsp;&nbsp;&nbsp;&nbsp;" + sr + "&nbsp;&nbsp;<b>" + HttpUtility.HtmlEncode(dr["FLD_CAPTION"].ToString()) + "</b> ------- " + HttpUtility.HtmlEncode(dr[controlValue].ToString()) + "</td></tr>";
                                    sr++;
                                }
                                else 
                                 if (_dsTemplete.Tables[0].Columns.Contains(dr["FLD_ATTRIBUTE"].ToString()))
                                {
                                    // FLD_ATT_DATATYPE decides the format here, since
                                    // FLD_FIELD_CONTROL is empty; "Date" gets the same blank-safe
                                    // short date format as above.
                                    if (dr["FLD_ATT_DATATYPE"].ToString()=="Date")
                                    {
                                        controlValue = dr["FLD_ATTRIBUTE"].ToString();
                                        template = template + " <tr><td style='color: black;font: 10.5pt Calibri;'>&nbsp;&nbsp;&nbsp;&nbsp;" + sr + "&nbsp;&nbsp;<b>" + HttpUtility.HtmlEncode(dr["FLD_CAPTION"].ToString()) + "</b> ------- " + HttpUtility.HtmlEncode(string.IsNullOrWhiteSpace(dr[controlValue].ToString()) ? string.Empty : Convert.ToDateTime(dr[controlValue]).ToShortDateString()) + "</td></tr>";
                                        sr++;
                                    }
                                    else
                                    {
                                        controlValue = dr["FLD_ATTRIBUTE"].ToString();
                                        template = template + " <tr><td style='color: black;font: 10.5pt Calibri;'>&nbsp;&nbsp;&nbsp;&nbsp;" + sr + "&nbsp;&nbsp;<b>" + HttpUtility.HtmlEncode(dr["FLD_CAPTION"].ToString()) + "</b> ------- " + HttpUtility.HtmlEncode(dr[controlValue].ToString()) + "</td></tr>";
                                        sr++;
                                    }
                                }
                            }
                        }
                    }

                    // This check runs separately from the control-type branch above. A Total_Days
                    // row from the leave type view therefore gets this computed line in addition
                    // to any line the branch already wrote for it, and both share the
                    // attributeValue variable.
                    if (dr["FLD_ATTRIBUTE"].ToString() == "Total_Days" && dr["FLD_ATT_DATATYPE"].ToString() == "String" && dr["ENTITY_DTABLE"].ToString().ToLower() == "RPT_VU_LEAVETYPE".ToLower())
                    {
                        string tableName = "H_" + dr["TMP_TABLENAME"].ToString().Substring(2);
                        string halfLeaveValue = "0";
                        string leaveFormDate = string.Empty;
                        string leaveToDate = string.Empty;

                        // Finds the from-date and to-date rows by their FLD_ATTRIBUTE in the same
                        // table. FirstOrDefault gives null when no such row exists; in that case
                        // attributeValue keeps whatever this row set earlier, which may be empty.
                        DataRow drow = _dsTemplete.Tables[0].Select("FLD_ATTRIBUTE = 'FLD_FORM_DATE'").FirstOrDefault();
                        DataRow drowT = _dsTemplete.Tables[0].Select("FLD_ATTRIBUTE = 'FLD_TO_DATE'").FirstOrDefault();
                        if (drow != null && drowT != null)
                        {
                            // IndexOf followed by Rows[...] resolves back to drow itself. The date
                            // is read from the column named by that row's own FLD_ATTRIBUTE, that
                            // is FLD_FORM_DATE.
                            leaveFormDate = _dsTemplete.Tables[0].Rows[_dsTemplete.Tables[0].Rows.IndexOf(drow)][_dsTemplete.Tables[0].Rows[_dsTemplete.Tables[0].Rows.IndexOf(drow)]["FLD_ATTRIBUTE"].ToString()].ToString();
                            leaveToDate = _dsTemplete.Tables[0].Rows[_dsTemplete.Tables[0].Rows.IndexOf(drowT)][_dsTemplete.Tables[0].Rows[_dsTemplete.Tables[0].Rows.IndexOf(drowT)]["FLD_ATTRIBUTE"].ToString()].ToString();

                            if (!string.IsNullOrWhiteSpace(leaveFormDate) && !string.IsNullOrWhiteSpace(leaveToDate))
                            {
                                DateTime fromDate = Convert.ToDateTime(leaveFormDate);
                                DateTime endDate = Convert.ToDateTime(leaveToDate);

                                // The day count includes both ends: a leave starting and ending on
                                // the same day gives 0 + 1 = 1, and a from date two days before
                                // the to date gives 3. A to date earlier than the from date gives
                                // zero or a negative count.
                                int days = endDate.Subtract(fromDate).Days + 1;

                                DataRow drHL = _dsTemplete.Tables[0].Select("FLD_ATTRIBUTE = 'HALF_LEAVE'").FirstOrDefault();
                                if (drHL != null)
                                {
                                    halfLeaveValue = _dsTemplete.Tables[0].Rows[_dsTemplete.Tables[0].Rows.IndexOf(drHL)][_dsTemplete.Tables[0].Rows[_dsTemplete.Tables[0].Rows.IndexOf(drHL)]["FLD_ATTRIBUTE"].ToString()].ToString();
                                }

                                // A HALF_LEAVE value of exactly "1" takes half a day off, so 3
                                // days are shown as "2.5". Any other value, or a missing
                                // HALF_LEAVE row, keeps the whole-day count.
                                if (halfLeaveValue == "1")
                                {
                                    attributeValue = Convert.ToString(Convert.ToDouble(days) - 0.5);
                                }
                                else
                                {
                                    attributeValue = Convert.ToString(days);
                                }
                            }
                            else
                            {
                                // A blank from date or to date shows the total as "0" instead of
                                // throwing in Convert.ToDateTime.
                                attributeValue = "0";
                            }
                        }
                       
                        controlValue = dr["FLD_ATTRIBUTE"].ToString().Replace(" ", "_").ToUpper();
                        template = template + " <tr><td style='color: black;font: 10.5pt Calibri;'>&nbsp;&nbsp;&nbsp;&nbsp;" + sr + "&nbsp;&nbsp;<b>" + HttpUtility.HtmlEncode(dr["FLD_CAPTION"].ToString()) + "</b> ------- " + HttpUtility.HtmlEncode(attributeValue) + "</td></tr>";
                        sr++;
                    }
                }
            }
            // Closes the field table and adds the sign-off and footer tables. The form and body
            // tags are closed in this order because they were opened that way in the header.
            template += " <tr><td ><br></td></tr></table>";
            template += " <table><tr><td ><br></td></tr>";

            template += " <tr><td style='color: black;font: 10.5pt Calibri;'>Best Regards,</td></tr>";
            template += " <tr><td style='color: black;font: 10.5pt Calibri;'>HRMS Support</td></tr>";
            template += " <tr><td ><br></td></tr>";
            template += " </table><table><tr>";
            template += " <td style='color: black;font: 9.5pt Calibri;'>";
            template += " <br>";
            template += " <br> ";
            template += " *****This is a computer generated email message kindly do not reply to the sender*****  ";
            template += " </td></tr></table></form></body></html>";

            return template;
        }

        /// <summary>
        /// Turns a stored field value into display text, based on the source view. Views are
        /// matched case-insensitively, but the column names in _selectcol are matched exactly.
        /// Returns an empty string when no case matches or a lookup finds no rows.
        /// </summary>
        private static string GetAttributeValue(string _tmpid, string _htableName, string _selectcol, string _viewName, string _valueCol)
        {
            string _where = string.Empty;
            string empID = string.Empty;
            string _rtvalue = string.Empty;
            IBLWFTemplate _blTemplate = WFBLFactory.GetWFTemplate();
            if (_viewName.ToLower() == "RPT_VU_Employee".ToLower())
            {
                IBLCreateTemplateRequest _request = WFBLFactory.GetCreateTemplateRequest();
                // Gets the employee who submitted the request from the H_ table and template id,
                // and takes EMP_ID from the first row. With no rows, empID stays empty and the
                // query below filters on an empty id.
                DataSet _dtForId = (DataSet)_request.CheckLoginEmployeeSubmitStatus(_htableName, _tmpid, 1).GetMaster();
                if (_dtForId.Tables[0].Rows.Count > 0)
                {
                    empID = _dtForId.Tables[0].Rows[0]["EMP_ID"].ToString();
                }
                // EscapeSqlLiteral doubles any single quotes so the id stays inside the quoted
                // literal of this WHERE text.
                _where = "WHERE EMP_ID='" + EscapeSqlLiteral(empID) + "'";

                _rtvalue = _blTemplate.GetSystemFieldsOfEmployee(_selectcol, _viewName, _where);
            }
            else if (_viewName.ToLower() == "RPT_VU_LeaveType".ToLower())
            {
                // Only LT_ID is translated: the leave type id in _valueCol is swapped for its
                // LT_DESCRIPTION. Other leave type columns return empty.
                if (_selectcol.ToString() == "LT_ID")
                {
                    _where = "WHERE LT_ID='" + EscapeSqlLiteral(_valueCol) + "'";
                    _rtvalue = _blTemplate.GetSystemFieldsOfEmployee("LT_DESCRIPTION", _viewName, _where);
                }

            }
            // The loan checks below are separate ifs, not else-ifs. At most one of them matches,
            // because each needs a different _selectcol.
            if (_viewName.ToLower() == "RPT_vu_LoanInformation".ToLower() && _selectcol == "FLD_LOAN_TYPE")
            {
                IBLStaffLoan _blStaffLoan = (IBLStaffLoan)SetupBLFactory.GetStaffLoan();
                IEnvelope _envStaffLoan = new Envelope();
                DataSet dsLoan = (DataSet)_blStaffLoan.GetLoanTitleByLoanTypeIDPayroll(_valueCol).GetMaster();
                if (dsLoan.Tables[0].Rows.Count > 0)
                {
                    _rtvalue = dsLoan.Tables[0].Rows[0]["lt_sloan_description"].ToString();
                }
            }
            if (_viewName.ToLower() == "RPT_vu_LoanInformation".ToLower() && _selectcol == "Loan_Amount")
            {
                _rtvalue = String.Format("{0:n0}", Convert.ToDouble(_valueCol));
            }
            if (_viewName.ToLower() == "RPT_vu_LoanInformation".ToLower() && _selectcol == "Loan_Installment")
            {
                _rtvalue = _valueCol;
            }
            if (_viewName.ToLower() == "RPT_vu_LoanInformation".ToLower() && _selectcol == "Sys_Date")
            {
                DateTime d1 = DateTime.Now;
                // TryParse guards the conversion, so text that is not a date leaves the result
                // empty instead of throwing. A valid value is shown as day, short month name and
                // four-digit year.
                if (DateTime.TryParse(_valueCol.ToString(), out d1))
                {
                    _rtvalue = Convert.ToDateTime(_valueCol).ToString("dd-MMM-yyyy");
                }
            }
            return _rtvalue;
        }

        private static string EscapeSqlLiteral(string value)
        {
            // Doubles each single quote, so a'b becomes a''b. A null input is returned as null,
            // not as an empty string.
            return value == null ? null : value.Replace("'", "''");
        }

        private static void LoanGrid(string _userId, string _clpId)
        {
            IBLEmployee _blEmployee = SetupBLFactory.GetEmployee();
            string rpt_type = string.Empty;
            // Loads the loan information report for the user and the id, passing an empty third
            // argument. The DataSet stays local and the method returns nothing.
            DataSet ds = (DataSet)_blEmployee.GetReportLoanInformation(_userId, _clpId, "").GetMaster();
        }

        private static void LeaveGrid(string _userId, string _clpId)
        {
            IBLEmployee _blEmployee = SetupBLFactory.GetEmployee();
            DataSet ds = (DataSet)_blEmployee.GetReportLeaveInfoCurrent(_userId, _clpId).GetMaster();
            // Columns.Add with only a name creates a string column. It throws if the table already
            // has a CLOSING column, and the column is added even when there are no rows.
            ds.Tables[0].Columns.Add("CLOSING");
            if (ds.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    // Closing balance is opening minus whichever of encashed and utilized are
                    // present. For example, 20, 2 and 5 give 13, and 20 with a blank utilized
                    // gives 18. If LI_OPENING is blank, the value is copied as is. Convert.ToInt32
                    // throws on text that is not a whole number, such as "2.5".
                    if (!string.IsNullOrEmpty(dr["LI_OPENING"].ToString()) && !string.IsNullOrEmpty(dr["ENCASHED"].ToString()) && !string.IsNullOrEmpty(dr["UTILIZED"].ToString()))
                        dr["CLOSING"] = Convert.ToInt32(dr["LI_OPENING"]) - Convert.ToInt32(dr["ENCASHED"]) - Convert.ToInt32(dr["UTILIZED"]);
                    else if (!string.IsNullOrEmpty(dr["LI_OPENING"].ToString()) && !string.IsNullOrEmpty(dr["ENCASHED"].ToString()))
                        dr["CLOSING"] = Convert.ToInt32(dr["LI_OPENING"]) - Convert.ToInt32(dr["ENCASHED"]);
                    else if (!string.IsNullOrEmpty(dr["LI_OPENING"].ToString()) && !string.IsNullOrEmpty(dr["UTILIZED"].ToString()))
                        dr["CLOSING"] = Convert.ToInt32(dr["LI_OPENING"]) - Convert.ToInt32(dr["UTILIZED"]);
                    else 
                        dr["CLOSING"] = dr["LI_OPENING"];

                }
            }
        }
    }
}
