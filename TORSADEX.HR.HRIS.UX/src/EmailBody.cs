/*
 * Builds HTML mail bodies for employee change requests. Several MailBody overloads trim a screen
 * tag, compare it with fixed strings and pass the datasets to one matching builder. When no tag
 * matches, they return an empty string. The overloads are told apart by argument count and order:
 * old and new datasets, or new dataset plus employee id, each with an optional remarks argument,
 * plus one overload that takes the employee id before both datasets. Only the remarks overloads
 * call PopulateSetups before dispatching. The remaining public methods forward their arguments to
 * other builders and return the result unchanged.
 */
using System;
using System.Data;
using System.Web;

using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;

namespace TORSADEX.HR.HRIS.UX
{
   public static partial class EmailBody
    {
        #region --Old Body with Table(OLD ,New)

        /// <summary>
        /// These setup datasets are static, so one copy is shared by every request and thread in
        /// the application domain.
        /// </summary>
        static DataSet _dsCity;
        static DataSet _dsCountry;
        static DataSet _dsGender;
        static DataSet _dsMaritalStatus;
        static DataSet _dsReligion;
        static DataSet _dsBloodGroup;
        static DataSet _dsRelation;
        static DataSet _dsBank;

        /// <summary>
        /// Email Body Old and New
        /// </summary>
        public static string MailBody( string _screenTag , DataSet _dsOld , DataSet _dsNew)
        {
            // Starts empty, so a tag that matches none of the three branches returns an empty body
            // rather than null.
            String result = String.Empty;

            // _screenTag must not be null, because Trim is called on it before any comparison. The
            // tag is trimmed again in each branch, and the first match wins.
            if (_screenTag.Trim() == "EmpPersonal")
                result = EmpPersonalMailBodyEdit(_dsOld, _dsNew);
            else if (_screenTag.Trim() == "EmpPrimaryContact")
                result = EmpPrimaryContactMailBodyEdit(_dsOld, _dsNew);
            else if (_screenTag.Trim() == "EmpQualInfo")
                result = EmpQualificationMailBodyEdit(_dsOld, _dsNew);

            // The builder's string is returned as is; nothing is wrapped or encoded at this level.
            return result;
        }

        /// <summary>
        /// Unlike the overloads without remarks, this one calls PopulateSetups before dispatching.
        /// Only the approve and reject tags are matched here; any other tag returns an empty
        /// string.
        /// </summary>
        public static string MailBody(string _screenTag, DataSet _dsOld, DataSet _dsNew, string _remarks)
        {
            String result = String.Empty;
            // PopulateSetups runs on every call of this overload, even when the tag then matches
            // no branch, because it comes before the tag checks.
            PopulateSetups();
            // Tags are compared after Trim with ordinal, case-sensitive equality, so
            // "EmpPersonalApprove " matches but "empPersonalApprove" does not.
            if (_screenTag.Trim() == "EmpPersonalApprove")
                result = EmpPersonalMailBodyApprove(_dsOld, _dsNew,_remarks);
            else if (_screenTag.Trim() == "EmpPrimaryContactApprove")
                result = EmpPrimaryContactMailBodyApprove(_dsOld, _dsNew,_remarks);
            else if (_screenTag.Trim() == "EmpPersonalReject")
                result = EmpPersonalMailBodyReject(_dsOld, _dsNew, _remarks);
            else if (_screenTag.Trim() == "EmpPrimaryContactReject")
                result = EmpPrimaryContactMailBodyReject(_dsOld, _dsNew, _remarks);

            return result;
        }

        #endregion Old Body with Table(OLD ,New)

        #region --Body Without Table New--
        /// <summary>
        /// Email Body Only New
        /// </summary>
        public static string MailBody(string _screenTag, DataSet _dsNew, string _empid)
        {
            // Any tag not listed below, including every approve and reject tag, leaves this empty.
            String result = String.Empty;

            // The builders take the employee id first and the new dataset second, the reverse of
            // this overload's parameter order. "EmpQualInfo" is also matched by the old/new
            // overload, which sends it to EmpQualificationMailBodyEdit. The overload the caller
            // picks therefore decides which body that tag produces.
            if (_screenTag.Trim() == "EmpFamilyAdd")
                result = EmpFamilyInfoMailBodyAdd(_empid, _dsNew);
            else if (_screenTag.Trim() == "EmpFamilyDelete")
                result = EmpFamilyInfoMailBodyDelete(_empid, _dsNew);

            else if (_screenTag.Trim() == "EmpSecContAdd")
                result = EmpSecondaryInfoMailBodyAdd(_empid, _dsNew);
            else if (_screenTag.Trim() == "EmpSecContDelete")
                result = EmpSecondaryInfoMailBodyDelete(_empid, _dsNew);

            else if (_screenTag.Trim() == "EmpQualInfo")
                result = EmpQualInfoMailBodyAdd(_empid, _dsNew);
            else if (_screenTag.Trim() == "EmpQualInfoDelete")
                result = EmpQualInfoMailBodyDelete(_empid, _dsNew);

            return result;
        }

        /// <summary>
        /// This is the remarks variant of the new-only overload. It also calls PopulateSetups
        /// first. Qualification approval is matched by "EmpQualApprove", not "EmpQualInfoApprove".
        /// </summary>
        public static string MailBody(string _screenTag, DataSet _dsNew, string _empid, string _remarks)
        {
            // A tag such as "EmpQualInfoApprove", or any add, delete or edit tag, matches no
            // branch and returns this empty value.
            String result = String.Empty;
            // As in the old/new remarks overload, this runs before the tag is examined, so it also
            // runs for tags that match nothing.
            PopulateSetups();
            // Each approve or reject builder gets the remarks as its third argument. Every tag
            // string is distinct, so the order of the branches does not change which builder runs.
            if (_screenTag.Trim() == "EmpFamilyApprove")
                result = EmpFamilyInfoMailBodyApprove(_empid, _dsNew,_remarks);
            else if (_screenTag.Trim() == "EmpSecContApprove")
                result = EmpSecondaryInfoMailBodyApprove(_empid, _dsNew,_remarks);
            else if (_screenTag.Trim() == "EmpFamilyReject")
                result = EmpFamilyInfoMailBodyReject(_empid, _dsNew, _remarks);
            else if (_screenTag.Trim() == "EmpQualInfoReject")
                result = EmpQualInfoReject(_empid, _dsNew, _remarks);
            else if (_screenTag.Trim() == "EmpSecContReject")
                result = EmpSecondaryInfoMailBodyReject(_empid, _dsNew, _remarks);
            else if (_screenTag.Trim() == "EmpQualApprove")
                result = EmpQualInfoMailBodyApprove(_empid, _dsNew, _remarks);



            return result;
        }

        #endregion

        #region --Body with Table for relational Reperned changes--
        /// <summary>
        /// Two plain ifs are used rather than else-if, but the tags differ, so at most one builder
        /// runs. An unknown tag returns an empty string.
        /// </summary>
        public static string MailBody(string _screenTag, String _empid, DataSet _dsOld, DataSet _dsNew)
        {
            // Stays empty for any tag other than the two edit tags checked below.
            String result = String.Empty;

            // Family and secondary-contact edits take the employee id and both datasets. Because
            // the employee id comes before the datasets, this overload is told apart from the
            // three-argument old/new overload.
            if (_screenTag.Trim() == "EmpFamilyEdit")
                result = EmpFamilyInfoMailBodyEdit(_empid , _dsOld, _dsNew);
            // If the first branch ran, this comparison still runs but cannot match, so the family
            // body is not overwritten.
            if (_screenTag.Trim() == "EmpSecContEdit")
                result = EmpSecondaryInfoMailBodyEdit(_empid , _dsOld, _dsNew);
            // Only the two edit tags produce a body here. "EmpQualInfo" passed to this overload
            // returns an empty string, even though other overloads accept it.
            return result;
        }
        #endregion

        #region SendToThirdPartyint
        /// <summary>
        /// This is a thin wrapper, and the body comes entirely from ThirpartyCandidateMailBody.
        /// </summary>
        public static string ThirdPartyCandidateMailBody(String _candidateName, string _reqUrl)
        {
            string result = string.Empty;

            // Name and URL go through unchanged, so any encoding of them is left to
            // ThirpartyCandidateMailBody.
            result = ThirpartyCandidateMailBody(_candidateName,_reqUrl);
            return result;
        }


        /// <summary>
        /// Feedback reuses the third-party candidate builder, and the message is passed in the slot
        /// that otherwise holds the candidate name.
        /// </summary>
        public static string FeedBackMailBody(string _Message, string _reqUrl)
        {
            string result = string.Empty;

            // Because the same builder is used, the feedback mail carries whatever wording that
            // builder places around its first argument.
            result = ThirpartyCandidateMailBody(_Message, _reqUrl);
            return result;
        }

       

        #endregion

        #region --LetterGenerationRecommendation--
        /// <summary>
        /// Letter generational  body for Recommendation 
        /// </summary>
        public static string RecommendationeMailBody(string _rcomId,string _curAction,string _to,string _actionBy,string _actionbyname,string _dsc,string _priority,string _date,string _remarks)
        {
            string result = string.Empty;

            // All nine arguments are passed through in the same order. Nothing is checked or
            // encoded here, so callers must supply them in the order RecommendationBody expects.
            result = RecommendationBody(_rcomId,_curAction,_to,_actionBy, _actionbyname, _dsc, _priority, _date, _remarks);
            return result;
        }
        #endregion

        #region employee enrollment
        /// <summary>
        /// The enrollment body is built by ToEmpEnrollmentMailBody from the course id and the
        /// employee name.
        /// </summary>
        public static string ToEmployeeEnrollmentMailBody(string _tccId, string _empName)
        {
            string result = string.Empty;

            // The course id and the name are forwarded unchanged.
            result = ToEmpEnrollmentMailBody(_tccId, _empName);
            return result;

        }
        #endregion

        #region Workflow Employee Recommendator
        /// <summary>
        /// The DataTable is handed on as is, and its expected columns are defined by
        /// ToWorkFlowEmpRecommendatorBody.
        /// </summary>
        public static string ToWorkFlowEmployeeRecommendatorBody(DataTable _dt, string _to)
        {
            string result = string.Empty;

            // The table and the recipient are forwarded unchanged, so an empty or null table
            // reaches the builder as is.
            result = ToWorkFlowEmpRecommendatorBody(_dt, _to);
            return result;

        }
        #endregion

        #region --Employee Personal Information--
        /// <summary>
        /// With Changes
        /// </summary>
        private static string EmpPersonalMailBodyEdit(DataSet _dsOld, DataSet _dsNew)
        {
            string result = String.Empty;

            // The name is taken from the old record only. The Employee Name row below therefore
            // shows the same value in both columns.
            string fullname = _dsOld.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString() + " " + _dsOld.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();

            result += "<html>";
            // The header table uses two-column rows: a bold label cell and a value cell in a
            // slightly smaller 9pt font.
            result += "<head></head><form><body><table><tr><td colspan=2 style='color: black;font: 10pt verdana;'> ";
            result += "Status Of Change Request ";
            result += " </td></tr><tr><td>----------------------------------</td></tr> ";
            // This fixed label names the screen the request concerns. It is the only header text
            // that differs between the builders in this file.
            result += " <tr><td style='color: black;font: 10pt verdana;'><b>Change Request On </b></td><td style='color: black;font: 9pt verdana;'>Employee Personal Information</td></tr> ";
            // Every data value is passed through HtmlEncode before it is placed in the markup.
            // Fixed labels are not encoded.
            result += " <tr><td style='color: black;font: 10pt verdana;'><b>Employee Name </b></td><td style='color: black;font: 9pt verdana;'>" + HttpUtility.HtmlEncode(fullname) + "</td></tr> ";
            result += " <tr><td style='color: black;font: 10pt verdana;'><b>Emplopee Code </b></td><td style='color: black;font: 9pt verdana;'>" + HttpUtility.HtmlEncode(_dsOld.Tables[0].Rows[0]["EMP_CODE"].ToString()) + "</td></tr> ";
            // The user id row reads USER_ID, so the old dataset must carry that column beside the
            // employee name and code.
            result += " <tr><td style='color: black;font: 10pt verdana;'><b>Emplopee User ID </b></td><td style='color: black;font: 9pt verdana;'>" + HttpUtility.HtmlEncode(_dsOld.Tables[0].Rows[0]["USER_ID"].ToString()) + "</td></tr> ";
            // DateTime.Now is the server's local time, formatted with the thread's current
            // culture.
            result += " <tr><td style='color: black;font: 10pt verdana;'><b>Change Request Date </b></td><td style='color: black;font: 9pt verdana;'>" + DateTime.Now + " </td></tr> ";
            // The blank row and closing tag end the header table before the comparison table
            // opens.
            result += " <tr><td><br></td></tr></table> ";
            // The comparison table has three columns: the field label, the old value and the new
            // value. Each following row is meant to add a label cell plus an old and a new cell.
            result += " <table border=1 style=width: 100%;font-size:10px;><tr> ";
            result += " <td style='color: black;font: 10pt verdana;'><B>Description</B></td>";
            result += " <td style='color: black;font: 10pt verdana;'><B>Before Change Request</B></td> ";
            result += " <td style='color: black;font: 10pt verdana;'><B>After Change Request</B></td></tr>";
            result += " <tr><td style='color: black;font: 10pt verdana;'>Employee Name</td> ";
            result += " <td style='color: black;font: 10pt verdana;'>" + HttpUtility.HtmlEncode(fullname) + "</td> ";
            result += " <td style='color: black;font: 10pt verdana;'>" + HttpUtility.HtmlEncode(fullname) + "</td></tr>";
            result += " <tr><td style='color: black;font: 10pt verdana;'>Father Name</td>";
            // The old father name is printed untrimmed, while the new side is trimmed before it is
            // shown.
            result += " <td style='color: black;font: 10pt verdana;'>" + HttpUtility.HtmlEncode(_dsOld.Tables[0].Rows[0]["EMP_FATHERNAME"].ToString()) + "</td>";

            // Values are compared after Trim with ordinal, case-sensitive Equals. "Ali " and "Ali"
            // count as unchanged, while "ali" and "Ali" count as changed. DBNull.ToString() gives
            // "", so a null value and an empty value also count as unchanged.
            if (_dsOld.Tables[0].Rows[0]["EMP_FATHERNAME"].ToString().Trim().Equals(_dsNew.Tables[0].Rows[0]["EMP_FATHERNAME"].ToString().Trim())) 
            {
                // Unchanged case: the new value is printed trimmed in the normal black style.
                result += " <td style='color: black;font: 10pt verdana;'>" + HttpUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["EMP_FATHERNAME"].ToString().Trim()) + "</td></tr>";
            }
            else
            {
                // A changed value is shown in blue bold. Unchanged values stay black.
                result += " <td  style='color: blue;font: 10pt verdana;' ><B>" + HttpUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["EMP_FATHERNAME"].ToString().Trim()) + "</B></td></tr>";
            }
            result += " <tr><td style='color: black;font: 10pt verdana;'>Date Of Birth</td>";
            // DBNull is excluded by this check. Convert.ToDateTime still throws on a stored value
            // it cannot convert to a date.
            if (!_dsOld.Tables[0].Rows[0]["EMP_DOB"].Equals(DBNull.Value))
            {
                // Dates are written as dd/MM/yyyy regardless of culture, so 5 March 1990 appears
                // as 05/03/1990.
                result += " <td style='color: black;font: 10pt verdana;'>" + Convert.ToDateTime(_dsOld.Tables[0].Rows[0]["EMP_DOB"]).ToString("dd/MM/yyyy") + "</td>";
            }

            if (!_dsOld.Tables[0].Rows[0]["EMP_DOB"].Equals(DBNull.Value))
            {
                result += " <td style='color: black;font: 10pt verdana;'>" + Convert.ToDateTime(_dsOld.Tables[0].Rows[0]["EMP_DOB"]).ToString("dd/MM/yyyy") + "</td></tr>";
            }
            
            result += " <tr><td style='color: black;font: 10pt verdana;'>Nationality</td>";
            // Nationality, marital status and religion follow the same pattern. The old cell is
            // written only when the old value is not DBNull, and the new cell's style comes from
            // the trimmed comparison.
            if (!_dsOld.Tables[0].Rows[0]["CON_TITLE"].Equals(DBNull.Value))
            {
                result += " <td style='color: black;font: 10pt verdana;'>" + HttpUtility.HtmlEncode(_dsOld.Tables[0].Rows[0]["CON_TITLE"].ToString()) + "</td>";
            }
            // If a nationality is cleared in the new record, the values differ, and the new cell
            // is written as an empty blue bold cell.
            if (_dsOld.Tables[0].Rows[0]["CON_TITLE"].ToString().Trim().Equals(_dsNew.Tables[0].Rows[0]["CON_TITLE"].ToString().Trim()))
            {
                result += " <td style='color: black;font: 10pt verdana;'>" + HttpUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["CON_TITLE"].ToString().Trim()) + "</td></tr>";
            }
            else
            {
                result += " <td style='color: blue;font: 10pt verdana;'><B>" + HttpUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["CON_TITLE"].ToString().Trim()) + "</B></td></tr>";
            }
            result += " <tr><td style='color: black;font: 10pt verdana;'>CNIC #</td>";
            if (!_dsOld.Tables[0].Rows[0]["EMP_NIC"].Equals(DBNull.Value))
            {
                result += " <td style='color: black;font: 10pt verdana;'>" + HttpUtility.HtmlEncode(_dsOld.Tables[0].Rows[0]["EMP_NIC"].ToString()) + "</td>";
            }
            if (!_dsOld.Tables[0].Rows[0]["EMP_NIC"].Equals(DBNull.Value))
            {
                result += " <td style='color: black;font: 10pt verdana;'>" + HttpUtility.HtmlEncode(_dsOld.Tables[0].Rows[0]["EMP_NIC"].ToString()) + "</td></tr>";
            }
            result += " <tr><td style='color: black;font: 10pt verdana;'>Marital Status</td>";
            if (!_dsOld.Tables[0].Rows[0]["MAT_TITLE"].Equals(DBNull.Value))
            {
                result += " <td style='color: black;font: 10pt verdana;'>" + HttpUtility.HtmlEncode(_dsOld.Tables[0].Rows[0]["MAT_TITLE"].ToString()) + "</td>";
            }
            // Marital status is compared trimmed, but both new-side branches print the untrimmed
            // value.
            if (_dsOld.Tables[0].Rows[0]["MAT_TITLE"].ToString().Trim().Equals(_dsNew.Tables[0].Rows[0]["MAT_TITLE"].ToString().Trim()))
            {
                result += " <td style='color: black;font: 10pt verdana;'>" + HttpUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["MAT_TITLE"].ToString()) + "</td></tr>";
            }
            else
            {
                result += " <td style='color: blue;font: 10pt verdana;'><B>" + HttpUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["MAT_TITLE"].ToString()) + "</B></td></tr>";
            }
            result += " <tr><td style='color: black;font: 10pt verdana;'>Religion</td>";
            if (!_dsOld.Tables[0].Rows[0]["REL_TITLE"].Equals(DBNull.Value))
            {
                result += " <td style='color: black;font: 10pt verdana;'>" + HttpUtility.HtmlEncode(_dsOld.Tables[0].Rows[0]["REL_TITLE"].ToString()) + "</td>";
            }
            // Religion uses the same rule as marital status: trimmed comparison, untrimmed
            // display.
            if (_dsOld.Tables[0].Rows[0]["REL_TITLE"].ToString().Trim().Equals(_dsNew.Tables[0].Rows[0]["REL_TITLE"].ToString().Trim()))
            {
                result += " <td style='color: black;font: 10pt verdana;'>" + HttpUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["REL_TITLE"].ToString()) + "</td></tr>";
            }
            else
            {
                result += " <td style='color: blue;font: 10pt verdana;'><B>" + HttpUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["REL_TITLE"].ToString()) + "</B></td></tr>";
            }
            result += " <tr><td style='color: black;font: 10pt verdana;'>NTN</td>";
            if (!_dsOld.Tables[0].Rows[0]["EMP_NTN"].Equals(DBNull.Value))
            {
                result += " <td style='color: black;font: 10pt verdana;'>" + HttpUtility.HtmlEncode(_dsOld.Tables[0].Rows[0]["EMP_NTN"].ToString()) + "</td>";
            }

            if (!_dsOld.Tables[0].Rows[0]["EMP_NTN"].Equals(DBNull.Value))
            {
                result += " <td style='color: black;font: 10pt verdana;'>" + HttpUtility.HtmlEncode(_dsOld.Tables[0].Rows[0]["EMP_NTN"].ToString()) + "</td></tr>";
            }
            
            result += " <tr><td style='color: black;font: 10pt verdana;'>Bank Branch Name</td>";
            if (!_dsOld.Tables[0].Rows[0]["BNK_DESCRIPTION"].Equals(DBNull.Value))
            {
                result += " <td style='color: black;font: 10pt verdana;'>" + HttpUtility.HtmlEncode(_dsOld.Tables[0].Rows[0]["BNK_DESCRIPTION"].ToString()) + "</td>";
            }

            if (!_dsOld.Tables[0].Rows[0]["BNK_DESCRIPTION"].Equals(DBNull.Value))
            {
                result += " <td style='color: black;font: 10pt verdana;'>" + HttpUtility.HtmlEncode(_dsOld.Tables[0].Rows[0]["BNK_DESCRIPTION"].ToString()) + "</td></tr>";
            }
            
            result += " <tr><td style='color: black;font: 10pt verdana;'>Bank Account #</td>";
            // Both cells are written even when no account is stored, so the row and the table close.
            result += " <td style='color: black;font: 10pt verdana;'>" + HttpUtility.HtmlEncode(_dsOld.Tables[0].Rows[0]["EMP_BANK_ACCOUNT"].ToString()) + "</td>";
            result += " <td style='color: black;font: 10pt verdana;'>" + HttpUtility.HtmlEncode(_dsOld.Tables[0].Rows[0]["EMP_BANK_ACCOUNT"].ToString()) + "</td></tr></table>";
            
            // The footer note is appended after the comparison table, and it closes the form, body
            // and html tags opened at the start.
            result += " <table><tr>";
            // The footer uses the same 10pt verdana style as the labels, with line breaks around
            // the note heading.
            result += " <td style='color: black;font: 10pt verdana;'>";
            result += " <br>";
            result += " Please Note: ";
            result += " <br> ";
            result += " This is auto generated system email. Please dont reply to it. ";
            result += " </td></tr></table></form></body></html>";

            return result;

        }
        #endregion

        #region --Employee Primary Contact Information Edit--
        /// <summary>
        /// With Changes
        /// </summary>
        private static string EmpPrimaryContactMailBodyEdit(DataSet _dsOld, DataSet _dsNew)
        {
            string result = String.Empty;

            // As in the personal body, name, code and user id come only from _dsOld. _dsNew is
            // read only for the compared contact fields, so both datasets need a row 0 with these
            // columns.
            string fullname = _dsOld.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString() + " " + _dsOld.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();

            result += "<html>";
            // The header block is built the same way in each body, so changes to the layout need
            // repeating in every builder.
            result += "<head></head><form><body><table><tr><td colspan=2 style='color: black;font: 10pt verdana;'> ";
            result += "Status Of Change Request ";
            result += " </td></tr><tr><td>----------------------------------</td></tr> ";
            result += " <tr><td style='color: black;font: 10pt verdana;'><b>Change Request On </b></td><td style='color: black;font: 9pt verdana;'>Employee Primary Contact Information</td></tr> ";
            result += " <tr><td style='color: black;font: 10pt verdana;'><b>Employee Name </b></td><td style='color: black;font: 9pt verdana;'>" + HttpUtility.HtmlEncode(fullname) + "</td></tr> ";
            result += " <tr><td style='color: black;font: 10pt verdana;'><b>Emplopee Code </b></td><td style='color: black;font: 9pt verdana;'>" + HttpUtility.HtmlEncode(_dsOld.Tables[0].Rows[0]["EMP_CODE"].ToString()) + "</td></tr> ";
            result += " <tr><td style='color: black;font: 10pt verdana;'><b>Emplopee User ID </b></td><td style='color: black;font: 9pt verdana;'>" + HttpUtility.HtmlEncode(_dsOld.Tables[0].Rows[0]["USER_ID"].ToString()) + "</td></tr> ";
            result += " <tr><td style='color: black;font: 10pt verdana;'><b>Change Request Date </b></td><td style='color: black;font: 9pt verdana;'>" + DateTime.Now + " </td></tr> ";
            result += " <tr><td><br></td></tr></table> ";
            // Same three-column layout as the personal body. Every contact row below writes the
            // label, the old cell and the new cell without a DBNull guard, so each row always has
            // all three cells.
            result += " <table border=1 style=width: 100%;font-size:10px;><tr> ";
            result += " <td style='color: black;font: 10pt verdana;'><B>Description</B></td>";
            result += " <td style='color: black;font: 10pt verdana;'><B>Before Change Request</B></td> ";
            result += " <td style='color: black;font: 10pt verdana;'><B>After Change Request</B></td></tr>";
            result += " <tr><td style='color: black;font: 10pt verdana;'>Address</td>";
            // The old address is shown untrimmed while the new one is trimmed, so surrounding
            // whitespace can differ between the two cells even when no highlight is applied.
            result += " <td style='color: black;font: 10pt verdana;'>" + HttpUtility.HtmlEncode(_dsOld.Tables[0].Rows[0]["EMP_PRTADDRESS"].ToString()) + "</td>";

            // For the address, trailing spaces or line breaks alone do not mark the field as
            // changed, because both sides are trimmed.
            if (_dsOld.Tables[0].Rows[0]["EMP_PRTADDRESS"].ToString().Trim().Equals(_dsNew.Tables[0].Rows[0]["EMP_PRTADDRESS"].ToString().Trim()))
            {
                result += " <td style='color: black;font: 10pt verdana;'>" + HttpUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["EMP_PRTADDRESS"].ToString().Trim()) + "</td></tr>";
            }
            else
            {
                result += " <td  style='color: blue;font: 10pt verdana;' ><B>" + HttpUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["EMP_PRTADDRESS"].ToString().Trim()) + "</B></td></tr>";
            }
            result += " <tr><td style='color: black;font: 10pt verdana;'>City</td>";
            result += " <td style='color: black;font: 10pt verdana;'>" + HttpUtility.HtmlEncode(_dsOld.Tables[0].Rows[0]["CTY_TITLE"].ToString()) + "</td>";
            // City is compared and displayed trimmed, so " North" against "North" is shown black
            // as unchanged.
            if (_dsOld.Tables[0].Rows[0]["CTY_TITLE"].ToString().Trim().Equals(_dsNew.Tables[0].Rows[0]["CTY_TITLE"].ToString().Trim()))
            {
                result += " <td style='color: black;font: 10pt verdana;'>" + HttpUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["CTY_TITLE"].ToString().Trim()) + "</td></tr>";
            }
            else
            {
                result += " <td style='color: blue;font: 10pt verdana;'><B>" + HttpUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["CTY_TITLE"].ToString().Trim()) + "</B></td></tr>";
            }
            result += " <tr><td style='color: black;font: 10pt verdana;'>Country</td>";
            result += " <td style='color: black;font: 10pt verdana;'>" + HttpUtility.HtmlEncode(_dsOld.Tables[0].Rows[0]["CON_TITLE"].ToString()) + "</td>";

            // Country uses the same trimmed comparison and trimmed display as city.
            if (_dsOld.Tables[0].Rows[0]["CON_TITLE"].ToString().Trim().Equals(_dsNew.Tables[0].Rows[0]["CON_TITLE"].ToString().Trim()))
            {
                result += " <td style='color: black;font: 10pt verdana;'>" + HttpUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["CON_TITLE"].ToString().Trim()) + "</td></tr>";
            }
            else
            {
                result += " <td style='color: blue;font: 10pt verdana;'><B>" + HttpUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["CON_TITLE"].ToString().Trim()) + "</B></td></tr>";
            }
            result += " <tr><td style='color: black;font: 10pt verdana;'>Primary Phone #</td>";
            result += " <td style='color: black;font: 10pt verdana;'>" + HttpUtility.HtmlEncode(_dsOld.Tables[0].Rows[0]["EMP_PHONE"].ToString()) + "</td>";

            if (_dsOld.Tables[0].Rows[0]["EMP_PHONE"].ToString().Trim().Equals(_dsNew.Tables[0].Rows[0]["EMP_PHONE"].ToString().Trim()))
            {
                // The phone, cell, email and fax cells are compared trimmed but displayed
                // untrimmed, unlike the address, city and country cells.
                result += " <td style='color: black;font: 10pt verdana;'>" + HttpUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["EMP_PHONE"].ToString()) + "</td></tr>";
            }
            else
            {
                result += " <td style='color: blue;font: 10pt verdana;'><B>" + HttpUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["EMP_PHONE"].ToString()) + "</B></td></tr>";
            }
            result += " <tr><td style='color: black;font: 10pt verdana;'>Secondary Phone #</td>";
            // Secondary phone follows the primary phone pattern: the old cell is untrimmed, and
            // the comparison is trimmed.
            result += " <td style='color: black;font: 10pt verdana;'>" + HttpUtility.HtmlEncode(_dsOld.Tables[0].Rows[0]["EMP_PHONE2"].ToString()) + "</td>";

            if (_dsOld.Tables[0].Rows[0]["EMP_PHONE2"].ToString().Trim().Equals(_dsNew.Tables[0].Rows[0]["EMP_PHONE2"].ToString().Trim()))
            {
                result += " <td style='color: black;font: 10pt verdana;'>" + HttpUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["EMP_PHONE2"].ToString()) + "</td></tr>";
            }
            else
            {
                result += " <td style='color: blue;font: 10pt verdana;'><B>" + HttpUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["EMP_PHONE2"].ToString()) + "</B></td></tr>";
            }
            result += " <tr><td style='color: black;font: 10pt verdana;'>Cell #</td>";
            result += " <td style='color: black;font: 10pt verdana;'>" + HttpUtility.HtmlEncode(_dsOld.Tables[0].Rows[0]["EMP_CELL"].ToString()) + "</td>";

            if (_dsOld.Tables[0].Rows[0]["EMP_CELL"].ToString().Trim().Equals(_dsNew.Tables[0].Rows[0]["EMP_CELL"].ToString().Trim()))
            {
                result += " <td style='color: black;font: 10pt verdana;'>" + HttpUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["EMP_CELL"].ToString()) + "</td></tr>";
            }
            else
            {
                result += " <td style='color: blue;font: 10pt verdana;'><B>" + HttpUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["EMP_CELL"].ToString()) + "</B></td></tr>";
            }
            result += " <tr><td style='color: black;font: 10pt verdana;'>Email</td>";
            result += " <td style='color: black;font: 10pt verdana;'>" + HttpUtility.HtmlEncode(_dsOld.Tables[0].Rows[0]["EMP_EMAIL"].ToString()) + "</td>";

            // The comparison is case-sensitive, so changing only the letter case of an address
            // marks the email cell blue.
            if (_dsOld.Tables[0].Rows[0]["EMP_EMAIL"].ToString().Trim().Equals(_dsNew.Tables[0].Rows[0]["EMP_EMAIL"].ToString().Trim()))
            {
                result += " <td style='color: black;font: 10pt verdana;'>" + HttpUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["EMP_EMAIL"].ToString()) + "</td></tr>";
            }
            else
            {
                result += " <td style='color: blue;font: 10pt verdana;'><B>" + HttpUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["EMP_EMAIL"].ToString()) + "</B></td></tr>";
            }
            result += " <tr><td style='color: black;font: 10pt verdana;'>Fax #</td>";
            result += " <td style='color: black;font: 10pt verdana;'>" + HttpUtility.HtmlEncode(_dsOld.Tables[0].Rows[0]["EMP_FAX"].ToString()) + "</td>";

            if (_dsOld.Tables[0].Rows[0]["EMP_FAX"].ToString().Trim().Equals(_dsNew.Tables[0].Rows[0]["EMP_FAX"].ToString().Trim()))
            {
                result += " <td style='color: black;font: 10pt verdana;'>" + HttpUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["EMP_FAX"].ToString()) + "</td></tr>";
            }
            else
            {
                result += " <td style='color: blue;font: 10pt verdana;'><B>" + HttpUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["EMP_FAX"].ToString()) + "</B></td></tr>";
            }
            // Closes the comparison table, then opens the footer table that also closes the form,
            // body and html tags.
            result += " </table><table><tr>";
            result += " <td style='color: black;font: 10pt verdana;'>";
            result += " <br>";
            result += " Please Note: ";
            result += " <br> ";
            result += " This is auto generated system email. Please dont reply to it. ";
            result += " </td></tr></table></form></body></html>";

            return result;
        }
        #endregion

        #region --Employee Qualification Add--
        /// <summary>
        /// Builds an add-qualification body. The employee header comes from a lookup by _empid, and
        /// the record values come from row 0 of _dsNew.
        /// </summary>
        private static string EmpQualInfoMailBodyAdd(string _empid, DataSet _dsNew)
        {
            string result = string.Empty;
            // fullname stays empty when the employee lookup returns no row, but it is used only
            // inside that branch.
            string fullname = string.Empty;

            // The html, form and body tags are written before the employee lookup, so they open
            // even when the header is later skipped.
            result += "<html>";
            result += "<head></head><form><body>";

            // The employee business object is obtained from the setup factory, and the id is
            // wrapped in an Envelope as the master key for GetByID.
            IBLEmployee _iBLEmployee = SetupBLFactory.GetEmployee();

            Envelope _envelope = new Envelope();
            _envelope.SetMaster(_empid);

            // GetMaster's result is cast directly to DataSet, which throws InvalidCastException
            // for another type. Tables[0] must exist for the row-count check below.
            DataSet dsEmp = (DataSet)_iBLEmployee.GetByID(_envelope).GetMaster();

            // If no employee row is found, the header table is left out, but the qualification
            // table is still built from _dsNew.
            if (dsEmp.Tables[0].Rows.Count > 0)
            {
                // The name is first and last name joined by one space, so a blank last name leaves
                // a trailing space.
                fullname = dsEmp.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString() + " " + dsEmp.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();

                result += "<table><tr><td colspan=2 style='color: black;font: 10pt verdana;'> ";
                result += "Status Of Change Request ";
                result += " </td></tr><tr><td>----------------------------------</td></tr> ";
                result += " <tr><td style='color: black;font: 10pt verdana;'><b>Change Request On </b></td><td style='color: black;font: 9pt verdana;'>Employee Qualification Information</td></tr> ";
                result += " <tr><td style='color: black;font: 10pt verdana;'><b>Employee Name </b></td><td style='color: black;font: 9pt verdana;'>" + HttpUtility.HtmlEncode(fullname) + "</td></tr> ";
                result += " <tr><td style='color: black;font: 10pt verdana;'><b>Emplopee Code </b></td><td style='color: black;font: 9pt verdana;'>" + HttpUtility.HtmlEncode(dsEmp.Tables[0].Rows[0]["EMP_CODE"].ToString()) + "</td></tr> ";
                result += " <tr><td style='color: black;font: 10pt verdana;'><b>Emplopee User ID </b></td><td style='color: black;font: 9pt verdana;'>" + HttpUtility.HtmlEncode(dsEmp.Tables[0].Rows[0]["USER_ID"].ToString()) + "</td></tr> ";
                // The request date is the server's current time when the body is built, not a time
                // stored with the request.
                result += " <tr><td style='color: black;font: 10pt verdana;'><b>Change Request Date </b></td><td style='color: black;font: 9pt verdana;'>" + DateTime.Now + " </td></tr> ";
                result += " <tr><td><br></td></tr></table> ";
            }

            // There is no before-column here, since an added record has no old value. Every value
            // is shown in blue bold as new.
            result += " <table border=1 style=width: 100%;font-size:10px;><tr> ";
            result += " <td style='color: black;font: 10pt verdana;'><B>Description</B></td>";
            // Two columns here: the field label and the added value.
            result += " <td style='color: black;font: 10pt verdana;'><B>Add New Record</B></td></tr>";
            // _dsNew must hold at least one row, or the indexer throws IndexOutOfRangeException
            // even when the header was skipped.
            result += " <tr><td style='color: black;font: 10pt verdana;'>Qualification</td>";
            // QLF_TITLE and IST_NAME are printed exactly as stored, so _dsNew must already hold
            // these display columns.
            result += " <td style='color: blue;font: 10pt verdana;'><B>" + HttpUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["QLF_TITLE"].ToString()) + "</B></td></tr>";
            result += " <tr><td style='color: black;font: 10pt verdana;'>Major Discipline</td>";
            result += " <td style='color: blue;font: 10pt verdana;'><B>" + HttpUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["EQL_MAJOR"].ToString()) + "</B></td></tr>";
            result += " <tr><td style='color: black;font: 10pt verdana;'>Minor Discipline</td>";
            result += " <td style='color: blue;font: 10pt verdana;'><B>" + HttpUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["EQL_MINOR"].ToString()) + "</B></td></tr>";
            result += " <tr><td style='color: black;font: 10pt verdana;'>Institute</td>";
            result += " <td style='color: blue;font: 10pt verdana;'><B>" + HttpUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["IST_NAME"].ToString()) + "</B></td></tr>";
            result += " <tr><td style='color: black;font: 10pt verdana;'>Passout</td>";
            // Passout and result are printed as stored text, without date or number formatting.
            result += " <td style='color: blue;font: 10pt verdana;'><B>" + HttpUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["EQL_PASSOUT"].ToString()) + "</B></td></tr>";
            result += " <tr><td style='color: black;font: 10pt verdana;'>Result</td>";
            result += " <td style='color: blue;font: 10pt verdana;'><B>" + HttpUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["EQL_RESULT"].ToString()) + "</B></td></tr>";
            result += " <tr><td style='color: black;font: 10pt verdana;'>Remarks</td>";
            // Remarks are written only when PEN_REMARKS holds a non-null value.
            if (!_dsNew.Tables[0].Rows[0]["PEN_REMARKS"].Equals(DBNull.Value))
            {
                result += " <td style='color: blue;font: 10pt verdana;'><B>" + HttpUtility.HtmlEncode(_dsNew.Tables[0].Rows[0]["PEN_REMARKS"].ToString()) + "</B></td></tr>";
            }
            
            // Closes the qualification table and opens the footer table, which ends with the
            // closing form, body and html tags.
            result += " </table><table><tr>";
            result += " <td style='color: black;font: 10pt verdana;'>";
            result += " <br>";
            result += " Please Note: ";
            result += " <br> ";
            result += " This is auto generated system email. Please dont reply to it. ";
            result += " </td></tr></table></form></body></html>";

            return result;
        }

        #endregion
    }
}
