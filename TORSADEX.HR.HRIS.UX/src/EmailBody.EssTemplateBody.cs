/*
 * Builds the HTML body of a self-service request notification email, and provides lookup helpers
 * for it. MailBody passes the template and history DataSets to EssTemplateBody. That method writes
 * a greeting, a numbered list of request fields from the template's first table, a bordered
 * history table from the history's first table, and a fixed sign-off, all by string concatenation.
 * PopulateSetups loads eight setup lists into shared static DataSets. GetTitle turns a stored ID
 * into its display text by scanning those caches, so its lookups depend on PopulateSetups having
 * run first. GetCompanyName reads one company's name through the setup layer.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Configuration;
using TORSADEX.HR.HRIS.CORE;

using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC;

namespace TORSADEX.HR.HRIS.UX
{
    public static partial class EmailBody
    {
        /// <summary>
        /// Fills the static lookup caches that GetTitle scans, one DataSet per list, each taken
        /// from the master part of a business-layer result. Calling it again replaces every cache
        /// with a fresh load.
        /// </summary>
        private static void PopulateSetups()
        {
            IBLOperations bl_city = SetupBLFactory.GetCity();
            _dsCity = new DataSet();
            // RecordStatus.Inactive is the status passed for every setup list, so the cache holds
            // whatever that call returns.
            _dsCity = (DataSet)bl_city.GetAll(RecordStatus.Inactive).GetMaster();

            IBLOperations bl_country = SetupBLFactory.GetCountry();
            _dsCountry = new DataSet();
            _dsCountry = (DataSet)bl_country.GetAll(RecordStatus.Inactive).GetMaster();

            IBLOperations bl_religion = SetupBLFactory.GetReligion();
            _dsReligion = new DataSet();
            _dsReligion = (DataSet)bl_religion.GetAll(RecordStatus.Inactive).GetMaster();

            IBLOperations bl_gender = SetupBLFactory.GetGender();
            _dsGender = new DataSet();
            _dsGender = (DataSet)bl_gender.GetAll(RecordStatus.Inactive).GetMaster();

            IBLOperations bl_mStatus = SetupBLFactory.GetMaritalStatus();
            _dsMaritalStatus = new DataSet();
            _dsMaritalStatus = (DataSet)bl_mStatus.GetAll(RecordStatus.Inactive).GetMaster();

            // Blood groups and relations both come from the family-info business object, through
            // separate factory calls, rather than from the setup factory.
            IBLFamilyInfo blfamily = (IBLFamilyInfo)EssBLFactory.GetFamilyInfo();
            _dsBloodGroup = new DataSet();
            _dsBloodGroup = (DataSet)blfamily.GetAllBloodGroup().GetMaster();

            IBLFamilyInfo blRelation = (IBLFamilyInfo)EssBLFactory.GetFamilyInfo();
            _dsRelation = new DataSet();
            _dsRelation = (DataSet)blRelation.GetAllRelations().GetMaster();

            // The bank list is read through the employee business object, and its display column
            // is BNK_DESCRIPTION, not a _TITLE column.
            IBLEmployee blBank = SetupBLFactory.GetEmployee();
            _dsBank = new DataSet();
            _dsBank = (DataSet)blBank.GetAllBank().GetMaster();

        }




        /// <summary>
        /// Maps a field name and a stored ID to the text a reader should see. The field name is
        /// matched case-insensitively through ToUpper, and the ID is compared as a string against
        /// each cache row's ID column. Example: GetTitle("con_id", "5") scans the country cache and
        /// returns CON_TITLE of the row whose CON_ID prints as "5". If no row matches, or the field
        /// name is not one of the known keys, the ID itself is returned unchanged.
        /// </summary>
        private static string GetTitle(string _fieldName, string _id)
        {

            string data = string.Empty;
            if (_fieldName.ToUpper() == "CON_ID")
            {
                // "Please Select" is the unselected dropdown text; it yields an empty string
                // instead of falling through to return the placeholder itself.
                if (_id == "Please Select")
                    return string.Empty;
                // The first matching row wins, so duplicate IDs in a cache resolve to whichever
                // comes first in table order.
                foreach (DataRow dr in _dsCountry.Tables[0].Rows)
                {
                    if (dr["CON_ID"].ToString() == _id)
                    {
                        data = dr["CON_TITLE"].ToString();
                        return data;
                    }
                }
            }
            else if (_fieldName.ToUpper() == "CTY_ID")
            {
                if (_id == "Please Select")
                    return string.Empty;
                foreach (DataRow dr in _dsCity.Tables[0].Rows)
                {
                    if (dr["CTY_ID"].ToString() == _id)
                    {
                        data = dr["CTY_TITLE"].ToString();
                        return data;
                    }
                }
            }
            else if (_fieldName.ToUpper() == "REL_ID")
            {
                if (_id == "Please Select")
                    return string.Empty;
                foreach (DataRow dr in _dsReligion.Tables[0].Rows)
                {
                    if (dr["REL_ID"].ToString() == _id)
                    {
                        data = dr["REL_TITLE"].ToString();
                        return data;
                    }
                }
            }
            else if (_fieldName.ToUpper() == "MAT_ID")
            {
                if (_id == "Please Select")
                    return string.Empty;
                foreach (DataRow dr in _dsMaritalStatus.Tables[0].Rows)
                {
                    if (dr["MAT_ID"].ToString() == _id)
                    {
                        data = dr["MAT_TITLE"].ToString();
                        return data;
                    }
                }
            }
            else if (_fieldName.ToUpper() == "GEN_ID")
            {
                if (_id == "Please Select")
                    return string.Empty;
                foreach (DataRow dr in _dsGender.Tables[0].Rows)
                {
                    if (dr["GEN_ID"].ToString() == _id)
                    {
                        data = dr["GEN_TITLE"].ToString();
                        return data;
                    }
                }
            }
            else if (_fieldName.ToUpper() == "BLG_ID")
            {
                if (_id == "Please Select")
                    return string.Empty;
                foreach (DataRow dr in _dsBloodGroup.Tables[0].Rows)
                {
                    if (dr["BLG_ID"].ToString() == _id)
                    {
                        data = dr["BLG_TITLE"].ToString();
                        return data;
                    }
                }
            }
            else if (_fieldName.ToUpper() == "RLA_ID")
            {
                if (_id == "Please Select")
                    return string.Empty;
                foreach (DataRow dr in _dsRelation.Tables[0].Rows)
                {
                    if (dr["RLA_ID"].ToString() == _id)
                    {
                        data = dr["RLA_TITLE"].ToString();
                        return data;
                    }
                }
            }
            else if (_fieldName.ToUpper() == "BNK_ID")
            {
                if (_id == "Please Select")
                    return string.Empty;
                foreach (DataRow dr in _dsBank.Tables[0].Rows)
                {
                    if (dr["BNK_ID"].ToString() == _id)
                    {
                        data = dr["BNK_DESCRIPTION"].ToString();
                        return data;
                    }
                }
            }
            else if (_fieldName.ToUpper() == "EFI_NEXTOFKIN")
            {
                // Next-of-kin is a flag, not a lookup: exactly "1" gives "Yes", and any other
                // value, including empty, gives "No".
                if (_id == "1")
                    return "Yes";
                else
                    return "No";
            }
            // Reached for unknown field names and for IDs with no matching row, so callers get the
            // raw value back rather than an empty string.
            return _id;
        }

        /// <summary>
        /// Returns CPY_NAME from the first row only. If the company ID finds no rows, indexing
        /// Rows[0] throws instead of returning an empty name.
        /// </summary>
        private static string GetCompanyName(int _cpyId)
        {
            IBLCompany Cpy = SetupBLFactory.GetCompany();
            DataSet ds = (DataSet)Cpy.GetCompanyNamebyCompanyId(_cpyId).GetMaster();
            return ds.Tables[0].Rows[0]["CPY_NAME"].ToString();
        }

        /// <summary>
        /// Public entry point for building the request email. _to is the greeting name and
        /// _tempName the template name shown in both section headings; the two DataSets are read,
        /// and the template rows may be modified (see the employee-view branch below).
        /// </summary>
        public static string MailBody(DataSet _dsTemplete, DataSet _dsHistory, string _to, string _tempName)
        {
            string returnVal = string.Empty;
            returnVal = EssTemplateBody(_dsTemplete, _dsHistory, _to, _tempName);
            return returnVal;
        }

        /// <summary>
        /// Each row of the template's first table describes one field: its caption, control type,
        /// attribute and entity view. The same row also carries the request's value in a column
        /// whose name is derived from the caption or the attribute. i numbers the printed request
        /// fields; j numbers the history rows. Both start at 1.
        /// </summary>
        private static string EssTemplateBody(DataSet _dsTemplete, DataSet _dsHistory, string _to, string _tempName)
        {
            int i = 1;
            int j = 1;
            string msgBuilder = string.Empty;
            string fieldName = string.Empty;
            msgBuilder += "<html>";
            msgBuilder += "<head></head><form><body>";
            msgBuilder += " <table style=width: 100%>";
            msgBuilder += " <tr><td ><br></td></tr>";
            msgBuilder += " <tr><td ><br></td></tr>";
            // The recipient name is HTML-encoded before it goes into the markup.
            msgBuilder += " <tr><td style='color: black;font: 10.5pt Calibri;'>Dear " + HttpUtility.HtmlEncode(_to) + ",</td></tr>";
            msgBuilder += " <tr><td ><br></td></tr>";
            msgBuilder += " <tr><td style='color: black;font: 10.5pt Calibri;'><b>Request Information ( " + HttpUtility.HtmlEncode(_tempName) + " )</b></td></tr>";
            msgBuilder += " <tr><td style='color: black;font: 10.5pt Calibri;'><br></td></tr>";
            msgBuilder += " </table>";
            msgBuilder += " <table style='width: 100%;'>";
            foreach (DataRow _dr in _dsTemplete.Tables[0].Rows)
            {
                // FELMNT_ID "7" selects attribute-driven fields handled in the else branch; every
                // other element type reads its value from a column named after the caption.
                if (_dr["FELMNT_ID"].ToString() != "7")
                {
                    // Rows with an empty FLD_GRID, or FLD_GRID 1, 2 or 3, print nothing here. i
                    // still advances for them below, so printed numbers can skip, for example 1,
                    // 2, 4.
                    if (!string.IsNullOrEmpty(_dr["FLD_GRID"].ToString()))
                    {
                        if (_dr["FLD_GRID"].ToString() != "1" && _dr["FLD_GRID"].ToString() != "2" && _dr["FLD_GRID"].ToString() != "3")
                        {
                            fieldName = CommonMethods.RemoveSpecialCharacters(_dr["FLD_CAPTION"].ToString());
                            // The column name is "FLD_" plus the cleaned caption with spaces
                            // turned into underscores. For example, if cleaning leaves "Leave
                            // Type", the value is read from FLD_Leave_Type, and that column must
                            // exist on the row or the indexer throws.
                            fieldName = "FLD_" + fieldName.Replace(" ", "_");
                            msgBuilder += " <tr><td style='color: black;font: 10.5pt Calibri;'>&nbsp;&nbsp;&nbsp;&nbsp;" + i + "&nbsp;&nbsp;<b>" + _dr["FLD_CAPTION"].ToString() + "</b> ------- " + HttpUtility.HtmlEncode(_dr[fieldName].ToString()) + "</td></tr>";
                        }
                    }
                    i++;
                }
                else if (_dr["FELMNT_ID"].ToString() == "7")
                {
                    string attributeValue = string.Empty;
                    if (_dr["FLD_FIELD_CONTROL"] != null)
                    {
                        if (!string.IsNullOrEmpty(_dr["FLD_FIELD_CONTROL"].ToString()))
                        {
                            // Non-empty control types other than Date, DateTime and Time go
                            // through GetAttributeValue, with the row's current value for the
                            // FLD_ATTRIBUTE column as the last argument.
                            if (_dr["FLD_FIELD_CONTROL"].ToString() != "Date" && _dr["FLD_FIELD_CONTROL"].ToString() != "DateTime" && _dr["FLD_FIELD_CONTROL"].ToString() != "Time")
                            {
                                // The history table name swaps the first two characters of
                                // TMP_TABLENAME for "H_". For example, "T_LEAVE" becomes
                                // "H_LEAVE"; a name shorter than two characters makes Substring
                                // throw.
                                string tablename = "H_" + _dr["TMP_TABLENAME"].ToString().Substring(2);
                                attributeValue = GetAttributeValue(_dr["TMP_ID"].ToString(), tablename, _dr["FLD_ATTRIBUTE"].ToString(), _dr["ENTITY_DTABLE"].ToString(), _dr[_dr["FLD_ATTRIBUTE"].ToString()].ToString());
                                fieldName = _dr["FLD_ATTRIBUTE"].ToString().Replace(" ", "_").ToUpper();
                                msgBuilder += " <tr><td style='color: black;font: 10.5pt Calibri;'>&nbsp;&nbsp;&nbsp;&nbsp;" + i + "&nbsp;&nbsp;<b>" + _dr["FLD_CAPTION"].ToString() + "</b> ------- " + HttpUtility.HtmlEncode(attributeValue) + "</td></tr>";
                                i++;
                            }
                            else if (_dr["FLD_FIELD_CONTROL"].ToString() == "Date")
                            {
                                fieldName = _dr["FLD_ATTRIBUTE"].ToString();
                                // Convert.ToDateTime throws on DBNull or unparsable text, so a
                                // Date field needs a stored value. The output format is
                                // day-abbreviated month-year, for example 05-Mar-2024.
                                msgBuilder += " <tr><td style='color: black;font: 10.5pt Calibri;'>&nbsp;&nbsp;&nbsp;&nbsp;" + i + "&nbsp;&nbsp;<b>" + _dr["FLD_CAPTION"].ToString() + "</b> ------- " + Convert.ToDateTime(_dr[fieldName]).ToString("dd-MMM-yyyy") + "</td></tr>";
                                i++;
                            }
                            else if (_dr["FLD_FIELD_CONTROL"].ToString() == "DateTime")
                            {
                                fieldName = _dr["FLD_ATTRIBUTE"].ToString();
                                // DateTime fields use the same date-only format, so the time of
                                // day is not shown.
                                msgBuilder += " <tr><td style='color: black;font: 10.5pt Calibri;'>&nbsp;&nbsp;&nbsp;&nbsp;" + i + "&nbsp;&nbsp;<b>" + _dr["FLD_CAPTION"].ToString() + "</b> ------- " + Convert.ToDateTime(_dr[fieldName]).ToString("dd-MMM-yyyy") + "</td></tr>";
                                i++;
                            }
                            else if (_dr["FLD_FIELD_CONTROL"].ToString() == "Time")
                            {
                                fieldName = _dr["FLD_ATTRIBUTE"].ToString();
                                // Time values are printed as stored, only HTML-encoded, with no
                                // reformatting.
                                msgBuilder += " <tr><td style='color: black;font: 10.5pt Calibri;'>&nbsp;&nbsp;&nbsp;&nbsp;" + i + "&nbsp;&nbsp;<b>" + _dr["FLD_CAPTION"].ToString() + "</b> ------- " + HttpUtility.HtmlEncode(_dr[fieldName].ToString()) + "</td></tr>";
                                i++;
                            }
                        }
                        else
                        {
                            // With no control type, only rows whose entity view is rpt_vu_employee
                            // (compared in lower case) produce output; other entities print
                            // nothing in this branch.
                            if (_dr["ENTITY_DTABLE"].ToString().ToLower() == "rpt_vu_employee")
                            {
                                fieldName = "FLD_" + _dr["FLD_CAPTION"].ToString().Replace(" ", "_").ToUpper();
                                // Lookup order: first a column named "FLD_" plus the upper-cased
                                // caption with underscores, then the raw FLD_ATTRIBUTE column. If
                                // neither exists, the row prints nothing and i does not advance.
                                if (_dsTemplete.Tables[0].Columns.Contains(fieldName))
                                {
                                    msgBuilder += " <tr><td style='color: black;font: 10.5pt Calibri;'>&nbsp;&nbsp;&nbsp;&nbsp;" + i + "&nbsp;&nbsp;<b>" + _dr["FLD_CAPTION"].ToString() + "</b> ------- " + HttpUtility.HtmlEncode(_dr[fieldName].ToString()) + "</td></tr>";
                                    i++;
                                }
                                else if (_dsTemplete.Tables[0].Columns.Contains(_dr["FLD_ATTRIBUTE"].ToString()))
                                {
                                    if (_dr["FLD_ATT_DATATYPE"].ToString() == "Date")
                                    {
                                        fieldName = _dr["FLD_ATTRIBUTE"].ToString();
                                        msgBuilder += " <tr><td style='color: black;font: 10.5pt Calibri;'>&nbsp;&nbsp;&nbsp;&nbsp;" + i + "&nbsp;&nbsp;<b>" + _dr["FLD_CAPTION"].ToString() + "</b> ------- " + Convert.ToDateTime(_dr[fieldName]).ToString("dd-MMM-yyyy") + "</td></tr>";
                                        i++;
                                    }
                                    else
                                    {
                                        fieldName = _dr["FLD_ATTRIBUTE"].ToString();
                                        DateTime dtTemp = DateTime.Now;
                                        // Any value that parses as a date is written back into the
                                        // row as dd-MMM-yyyy text. This changes the caller's
                                        // template DataSet in place, so later reads of that cell
                                        // see the formatted string.
                                        if (DateTime.TryParse(_dr[fieldName].ToString(), out dtTemp))
                                        {
                                            _dr[fieldName] = Convert.ToDateTime(_dr[fieldName]).ToString("dd-MMM-yyyy");
                                        }

                                        if (_dr["FLD_ATTRIBUTE"].ToString() == "SIXTY_GROSS_SALARY")
                                        {
                                            _dr[fieldName] = string.Format("{0:n0}", Convert.ToDouble(_dr[fieldName]));
                                        }

                                        msgBuilder += " <tr><td style='color: black;font: 10.5pt Calibri;'>&nbsp;&nbsp;&nbsp;&nbsp;" + i + "&nbsp;&nbsp;<b>" + _dr["FLD_CAPTION"].ToString() + "</b> ------- " + HttpUtility.HtmlEncode(_dr[fieldName].ToString()) + "</td></tr>";
                                        i++;
                                    }
                                }
                            }
                        }
                    }
                    // This check runs after the control-type branches for every FELMNT_ID 7 row
                    // and prints its own numbered line. The total-days row's displayed value is
                    // computed from the date-range rows rather than read from its own cell.
                    if (_dr["FLD_ATTRIBUTE"].ToString() == "Total_Days" && _dr["FLD_ATT_DATATYPE"].ToString() == "String" && _dr["ENTITY_DTABLE"].ToString().ToLower() == "rpt_vu_leavetype")
                    {
                        string tablename = "H_" + _dr["TMP_TABLENAME"].ToString().Substring(2);
                        string dfrom = "0";
                        string fromDate = string.Empty, toDate = string.Empty;
                        // The from and to dates come from the template rows whose FLD_ATTRIBUTE is
                        // FLD_FORM_DATE and FLD_TO_DATE, taking the first match of each. Select
                        // filters on the FLD_ATTRIBUTE column's value.
                        DataRow _drForFDate = _dsTemplete.Tables[0].Select("FLD_ATTRIBUTE = 'FLD_FORM_DATE'").FirstOrDefault();
                        DataRow _drForTDate = _dsTemplete.Tables[0].Select("FLD_ATTRIBUTE = 'FLD_TO_DATE'").FirstOrDefault();
                        // If either date row is missing, attributeValue keeps what it already
                        // holds for this row: empty unless GetAttributeValue set it above.
                        if (_drForFDate != null && _drForTDate != null)
                        {
                            // Rows[IndexOf(row)] is the same row, so this reads the from-date
                            // row's cell in the column named by its own FLD_ATTRIBUTE, that is,
                            // its FLD_FORM_DATE column.
                            fromDate = _dsTemplete.Tables[0].Rows[_dsTemplete.Tables[0].Rows.IndexOf(_drForFDate)][_dsTemplete.Tables[0].Rows[_dsTemplete.Tables[0].Rows.IndexOf(_drForFDate)]["FLD_ATTRIBUTE"].ToString()].ToString();
                            toDate = _dsTemplete.Tables[0].Rows[_dsTemplete.Tables[0].Rows.IndexOf(_drForTDate)][_dsTemplete.Tables[0].Rows[_dsTemplete.Tables[0].Rows.IndexOf(_drForTDate)]["FLD_ATTRIBUTE"].ToString()].ToString();

                            if (!string.IsNullOrWhiteSpace(fromDate) && !string.IsNullOrWhiteSpace(toDate))
                            {
                                DateTime fromDateTemp = Convert.ToDateTime(fromDate);
                                DateTime toDateTemp = Convert.ToDateTime(toDate);
                                // The count includes both ends. For example, from the 1st to the
                                // 3rd is 2 days of difference plus 1, giving 3. Only whole days
                                // count, and a to-date before the from-date gives zero or a
                                // negative number.
                                int difference = toDateTemp.Subtract(fromDateTemp).Days + 1;

                                // A HALF_LEAVE row is optional. When it is absent, dfrom stays "0"
                                // and the full day count is used.
                                DataRow _drHalfLeave = _dsTemplete.Tables[0].Select("FLD_ATTRIBUTE = 'HALF_LEAVE'").FirstOrDefault();
                                if (_drHalfLeave != null)
                                {
                                    dfrom = _dsTemplete.Tables[0].Rows[_dsTemplete.Tables[0].Rows.IndexOf(_drHalfLeave)][_dsTemplete.Tables[0].Rows[_dsTemplete.Tables[0].Rows.IndexOf(_drHalfLeave)]["FLD_ATTRIBUTE"].ToString()].ToString();
                                }

                                if (dfrom == "1")
                                {
                                    // A half-leave value of exactly "1" takes half a day off the
                                    // total. For example, 3 days becomes "2.5", formatted with the
                                    // current culture.
                                    attributeValue = Convert.ToString(Convert.ToDouble(difference) - 0.5);
                                }
                                else
                                {
                                    attributeValue = Convert.ToString(difference);
                                }
                            }
                            else
                            {
                                // A blank from-date or to-date shows the total as "0" rather than
                                // failing on date conversion.
                                attributeValue = "0";
                            }
                        }

                        fieldName = _dr["FLD_ATTRIBUTE"].ToString().Replace(" ", "_").ToUpper();
                        msgBuilder += " <tr><td style='color: black;font: 10.5pt Calibri;'>&nbsp;&nbsp;&nbsp;&nbsp;" + i + "&nbsp;&nbsp;<b>" + _dr["FLD_CAPTION"].ToString() + "</b> ------- " + HttpUtility.HtmlEncode(attributeValue) + "</td></tr>";
                        i++;

                    }
                }
            }
            // Closes the request list, then builds the history section heading, which also shows
            // the HTML-encoded template name.
            msgBuilder += " <tr><td ><br></td></tr></table>";
            msgBuilder += " <table style='width: 100%;'>";
            msgBuilder += " <tr><td style='color: black;font: 10.5pt Calibri;'><b>History ( " + HttpUtility.HtmlEncode(_tempName) + " )</b></td></tr>";
            msgBuilder += " <tr><td style='color: black;font: 10.5pt Calibri;'><br></td></tr></table>";
            msgBuilder += " <table style='width: 100%;'>";
            // Header cells for the history grid. The widths sum to 87%, and each data row below
            // fills the same five columns in the same order.
            msgBuilder += " <tr><td style='color: black;font: 10.5pt Calibri;width: 7%; border: 1px solid black;'><b>Serial #</b></td>";
            msgBuilder += " <td style='color: black;font: 10.5pt Calibri;width: 20%; border: 1px solid black;'><b>Action By</b></td>";
            msgBuilder += " <td style='color: black;font: 10.5pt Calibri;width: 40%; border: 1px solid black;'><b>Comments</b></td>";
            msgBuilder += " <td style='color: black;font: 10.5pt Calibri;width: 10%; border: 1px solid black;'><b>Status Action</b></td>";
            msgBuilder += " <td style='color: black;font: 10.5pt Calibri;width: 10%; border: 1px solid black;'><b>Submitted Date</b></td>";
            // One row per history entry, in the order the history table holds them. Every value is
            // HTML-encoded, and j gives a serial number starting at 1. An empty history table
            // leaves only the header row.
            foreach (DataRow _dr in _dsHistory.Tables[0].Rows)
            {
                // HIS_SUBMIT_DATE is printed with its default string form, not the dd-MMM-yyyy
                // format used for request fields.
                msgBuilder += " <tr><td style='color: black;font: 10.5pt Calibri; border: 1px solid black;'>&nbsp;" + j + "&nbsp;</td><td style='color: black;font: 10.5pt Calibri; border: 1px solid black;'>" + HttpUtility.HtmlEncode(_dr["ACTIONBY"].ToString()) + "</td><td style='color: black;font: 10.5pt Calibri; border: 1px solid black;'>" + HttpUtility.HtmlEncode(_dr["COMMENT"].ToString()) + " &nbsp;</td><td style='color: black;font: 10.5pt Calibri; border: 1px solid black;'>" + HttpUtility.HtmlEncode(_dr["HIS_STATUS"].ToString()) + "</td><td style='color: black;font: 10.5pt Calibri; border: 1px solid black;'>" + HttpUtility.HtmlEncode(_dr["HIS_SUBMIT_DATE"].ToString()) + "</td></tr>";
                j++;
            }
            // Fixed sign-off and no-reply notice. Nothing here depends on the input DataSets.
            msgBuilder += " <tr><td ><br></td></tr></table>";
            msgBuilder += " <table><tr><td ><br></td></tr>";
            msgBuilder += " <tr><td style='color: black;font: 10.5pt Calibri;'>Best Regards,</td></tr>";
            msgBuilder += " <tr><td style='color: black;font: 10.5pt Calibri;'>HRMS Supports</td></tr>";
            msgBuilder += " <tr><td ><br></td></tr>";
            msgBuilder += " </table><table><tr>";
            msgBuilder += " <td style='color: black;font: 9.5pt Calibri;'>";
            msgBuilder += " <br>";
            msgBuilder += " <br> ";
            msgBuilder += " *****This is a computer generated email message kindly do not reply to the sender*****  ";
            msgBuilder += " </td></tr></table></form></body></html>";
            // Returns the whole document as one string; nothing is sent from here.
            return msgBuilder;
        }
    }
}
