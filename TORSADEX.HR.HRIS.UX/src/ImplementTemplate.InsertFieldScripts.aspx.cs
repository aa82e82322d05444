/*
 * Builds the SQL text that stores a new workflow template request and its first history row, and
 * checks the request before it is saved. MakeInsertFieldScript reads the target table's columns
 * through GetTableColumn into the shared _noOfField and _columnName fields. It then turns the form
 * values held in Session (TextBoxCount, TextDataArray, TextReqArray) into a VALUES list in the
 * sGetData field, writing dates for Oracle or SQL Server as the HCMDatabaseName setting says, and
 * may check leave dates against posted leave. It leaves the new sequence number in lblSeqNo.Text,
 * which AddActor_TemplateTable and MakeInsertHistoryFieldScript read, so it must run before them.
 * CheckSubmitLeaves and CheckAnnualLeaves stop a request by throwing once an employee's count of
 * submitted leave rows reaches the limit.
 */
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using System;
using System.Configuration;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class ImplementTemplate : BaseClass, System.Web.UI.ICallbackEventHandler
    {
        /// <summary>
        /// Returns one INSERT statement for table _tmpaName and fills lblSeqNo.Text along the way.
        /// Every failed check throws an Exception whose message is meant for the user, so no script
        /// is returned in that case.
        /// </summary>
        private string MakeInsertFieldScript(string _tmpId, string _tmpaName, IBLCreateTemplateRequest _bl)
        {
            string _fields = string.Empty;
            // Fills _noOfField and _columnName. The values built below follow this column order:
            // six fixed workflow values, one per form text box, then the employee ID, so the
            // table's column count must equal TextBoxCount plus seven.
            GetTableColumn(_tmpaName);
            _fields = " (";
            for (int i = 0; i < _noOfField; i++)
            {
                _fields = _fields + _columnName[i] + ",";
            }
            _fields += ")";
            // The loop leaves a comma after the last column, so columns A, B and C give "
            // (A,B,C,)", which becomes " (A,B,C)". With no columns the text stays " ()".
            if (_fields.EndsWith(",)"))
                _fields = _fields.Replace(",)", ")");
            // The sequence number is also written to lblSeqNo.Text, because the actor and history
            // steps read it from there later.
            int _nextSeqId = _bl.GetNextMaxFieldSeqId(_tmpId, _tmpaName);
            lblSeqNo.Text = _nextSeqId.ToString();
            // The fixed leading values are the workflow ID, the template ID, the sequence number,
            // 0, the current stage and 0. The list is left open with a trailing comma so the form
            // values can follow.
            string _script = "INSERT INTO " + _tmpaName + _fields + " VALUES('" + lblWFId.Text + "','" + _tmpId + "'," + _nextSeqId + ",0," + _currentsatge + ",0,";
            // TextBoxCount must be in Session and must parse as an integer. Any stored arrays must
            // hold at least that many entries.
            int _textBoxCount = int.Parse(Session["TextBoxCount"].ToString());
            string[] _textData = new string[_textBoxCount];
            string[] _textReq = new string[_textBoxCount];
            // If a Session array is missing, the new array stays all null, so every field counts
            // as unfilled and has no required flag.
            if (Session["TextDataArray"] != null)
                _textData = (string[])Session["TextDataArray"];
            if (Session["TextReqArray"] != null)
                _textReq = (string[])Session["TextReqArray"];
            DateTime _oracleDate, _sqlDate;
            for (int i = 0; i < int.Parse(Session["TextBoxCount"].ToString()); i++)
            {
                // Once sGetData holds text, each value is appended after a comma. While it is
                // empty, the first value replaces it, so the list gets no leading comma. For
                // example, 'a' and then 'b' give 'a','b'.
                if (sGetData != "")
                {
                    // For Oracle, the literal mask 'Dd-MMM-YYYY' already in the list is swapped
                    // for 'yyyy/mm/dd' before more values are added.
                    if (ConfigurationManager.AppSettings["HCMDatabaseName"].ToString() == "ORACLE")
                    {
                        if (sGetData.Contains("'Dd-MMM-YYYY'"))
                            sGetData = sGetData.Replace("'Dd-MMM-YYYY'", "'yyyy/mm/dd'");
                    }
                    if (_textData[i] != null)
                    {
                        if (ConfigurationManager.AppSettings["HCMDatabaseName"].ToString() == "ORACLE")
                        {
                            // A value carrying a midnight time is taken as a date. Unless it is
                            // DateTime.MinValue, it becomes a TO_CHAR(TO_DATE(...)) expression
                            // whose day/month-name/year text comes from the current culture.
                            if (_textData[i].Contains(" 00:00:00"))
                            {
                                _oracleDate = Convert.ToDateTime(_textData[i]);
                                if (_oracleDate.ToString("MM/dd/yyyy") != "01/01/0001")
                                    _textData[i] = "TO_CHAR(TO_DATE('" + string.Format("{0:dd/MMMM/yyyy}", _oracleDate) + "','DD-Month-YY'),'DD-MON-YY')";
                            }
                        }
                        if (ConfigurationManager.AppSettings["HCMDatabaseName"].ToString() == "SQLSERVER")
                        {
                            // Values containing a dot are left alone, such as ones already ending
                            // in .000 or decimal numbers. Any other value that parses as a date is
                            // rewritten as MM/dd/yyyy plus a zero time, so its own time of day is
                            // lost.
                            if (!_textData[i].Contains(".") && DateTime.TryParse(_textData[i], out _sqlDate))
                            {
                                _sqlDate = Convert.ToDateTime(_textData[i]);
                                _textData[i] = _sqlDate.ToString("MM/dd/yyyy") + " 00:00:00.000";
                            }
                        }
                        // Date expressions built above go in unquoted so the database evaluates
                        // them. Any other value is quoted with single quotes doubled, so O'Brien
                        // becomes 'O''Brien'.
                        if (IsDateExpression(_textData[i]))
                            sGetData = sGetData + "," + _textData[i];
                        else
                            sGetData = sGetData + ",'" + _textData[i].Replace("'", "''") + "'";
                    }
                    else
                    {
                        // A missing value with no required marker becomes Null. A marker of "1"
                        // aborts the whole submission, and any other marker also gives Null.
                        if (_textReq[i] == null)
                        {
                            sGetData += ",Null";
                        }
                        else
                        {
                            if (_textReq[i] == "1")
                                throw new Exception("All required fields are not filled");
                            if (!string.IsNullOrEmpty(Convert.ToString(_textData[i])))
                                sGetData = sGetData + "," + _textData[i];
                            else
                                sGetData += ",Null";
                        }
                    }
                }
                else
                {
                    if (_textData[i] != null)
                    {
                        if (ConfigurationManager.AppSettings["HCMDatabaseName"].ToString() == "ORACLE")
                        {
                            if (_textData[i].Contains(" 00:00:00"))
                            {
                                _oracleDate = Convert.ToDateTime(_textData[i]);
                                if (_oracleDate.ToString("MM/dd/yyyy") != "01/01/0001")
                                    _textData[i] = "TO_CHAR(TO_DATE('" + string.Format("{0:dd/MMMM/yyyy}", _oracleDate) + "','DD-Month-YY'),'DD-MON-YY')";
                            }
                        }
                        if (ConfigurationManager.AppSettings["HCMDatabaseName"].ToString() == "SQLSERVER")
                        {
                            if (!_textData[i].Contains(".") && DateTime.TryParse(_textData[i], out _sqlDate))
                            {
                                _sqlDate = Convert.ToDateTime(_textData[i]);
                                _textData[i] = _sqlDate.ToString("MM/dd/yyyy") + " 00:00:00.000";
                            }
                        }
                        // Same quoting rule as the appending path, but here the value starts the
                        // list instead of being added to it.
                        if (IsDateExpression(_textData[i]))
                            sGetData = _textData[i];
                        else
                            sGetData = "'" + _textData[i].Replace("'", "''") + "'";
                        // The Oracle mask swap runs after the value is set, so a mask inside this
                        // first value is replaced too.
                        if (ConfigurationManager.AppSettings["HCMDatabaseName"].ToString() == "ORACLE")
                        {
                            if (sGetData.Contains("'Dd-MMM-YYYY'"))
                                sGetData = sGetData.Replace("'Dd-MMM-YYYY'", "'yyyy/mm/dd'");
                        }
                    }
                    else
                    {
                        // When the first value is missing, a null or "1" required marker aborts
                        // the submission. Otherwise the list starts with Null, and later fields
                        // use the appending path.
                        if (_textReq[i] == null || _textReq[i] == "1")
                            throw new Exception("All required fields are not filled");
                        sGetData = "Null";
                    }
                }
            }

            // Session attenGrid must be present; the leave-date checks below are skipped when it
            // holds "1".
            if (Session["attenGrid"].ToString() != "1")
            {
                string _fromDate = string.Empty;
                string _toDate = string.Empty;
                string _fromCaption = string.Empty;
                string _toCaption = string.Empty;
                string _postedDates = string.Empty;
                string _fromIndex = string.Empty;
                string _toIndex = string.Empty;
                bool _hasFromDate = false;
                bool _hasToDate = false;
                string _leaveType = string.Empty;
                string _leaveCaption = string.Empty;
                string _leaveIndex = string.Empty;
                bool _hasLeaveType = false;
                IBLLeaveFormDetail _leaveBL = EssBLFactory.GetLeaveFormDetail();
                IEnvelope _leaveEnv = new Envelope();
                LeaveFormDetailSchema _leaveSchema = new LeaveFormDetailSchema();
                TORSADEX.HR.HRIS.WORKFLOW.CORE.IBLWFTemplate _wfTemplate = WFBLFactory.GetWFTemplate();
                IEnvelope _tmpEnv = new Envelope();
                _tmpEnv.SetMaster(_tmpId);
                // Field rows of the template, in the same order as the form text boxes. A field's
                // row index is used as its index into _textData.
                DataSet _dsFields = (DataSet)_wfTemplate.GetFieldsDataByTmpID(_tmpEnv).GetMaster();
                if (_dsFields.Tables[0].Rows.Count > 0)
                {
                    TORSADEX.HR.HRIS.WORKFLOW.CORE.IBLWF _wfBL = WFBLFactory.GetWF();
                    TORSADEX.HR.HRIS.WORKFLOW.CORE.WFSchema _wfSchema = new TORSADEX.HR.HRIS.WORKFLOW.CORE.WFSchema();
                    IEnvelope _wfEnv = new Envelope();
                    _wfSchema.WorkFlowID = lblWFId.Text;
                    _wfEnv.SetMaster(_wfSchema);
                    DataSet _dsWF = (DataSet)_wfBL.GetByID(_wfEnv).GetMaster();
                    if (_dsWF.Tables[0].Rows.Count > 0)
                    {
                        // The leave-date checks apply only when the workflow's WFE_ID is "5".
                        if (_dsWF.Tables[0].Rows[0]["WFE_ID"].ToString() == "5")
                        {
                            // Select with a filter that names a missing column would throw, so the
                            // filters run only when FLD_ATTRIBUTE exists.
                            if (_dsFields.Tables[0].Columns.Contains("FLD_ATTRIBUTE") && _dsFields.Tables[0].Columns.Contains("FLD_ATTRIBUTE"))
                            {
                                DataRow _fromRow = _dsFields.Tables[0].Select("FLD_ATTRIBUTE = 'FLD_FORM_DATE'").FirstOrDefault();
                                DataRow _toRow = _dsFields.Tables[0].Select("FLD_ATTRIBUTE = 'FLD_TO_DATE'").FirstOrDefault();
                                if (_fromRow != null && _toRow != null)
                                {
                                    _hasFromDate = true;
                                    // The row index is kept as a string and turned back into an
                                    // int at each use to read the matching entry of _textData.
                                    _fromIndex = Convert.ToString(_dsFields.Tables[0].Rows.IndexOf(_fromRow));
                                    _fromCaption = _fromRow["FLD_CAPTION"].ToString();
                                    _hasToDate = true;
                                    _toIndex = Convert.ToString(_dsFields.Tables[0].Rows.IndexOf(_toRow));
                                    _toCaption = _toRow["FLD_CAPTION"].ToString();
                                    // The message for both dates missing is checked before the
                                    // one-date messages, so the user sees one combined message in
                                    // that case.
                                    if (_textData[Convert.ToInt32(_fromIndex)] == null && _textData[Convert.ToInt32(_toIndex)] == null)
                                        throw new Exception(" Both " + _fromCaption + " And " + _toCaption + " Dates Must Be Selected ");
                                    if (_textData[Convert.ToInt32(_fromIndex)] == null)
                                        throw new Exception(_fromCaption + " Must Be Selected ");
                                    if (_textData[Convert.ToInt32(_toIndex)] == null)
                                        throw new Exception(_toCaption + " Must Be Selected ");
                                }
                                if (_fromRow != null && _toRow == null)
                                {
                                    _hasFromDate = true;
                                    _fromIndex = Convert.ToString(_dsFields.Tables[0].Rows.IndexOf(_fromRow));
                                    _fromCaption = _fromRow["FLD_CAPTION"].ToString();
                                    if (_textData[Convert.ToInt32(_fromIndex)] == null)
                                        throw new Exception(_fromCaption + " Must Be Selected ");
                                }
                                if (_fromRow == null && _toRow != null)
                                {
                                    _hasToDate = true;
                                    _toIndex = Convert.ToString(_dsFields.Tables[0].Rows.IndexOf(_toRow));
                                    _toCaption = _toRow["FLD_CAPTION"].ToString();
                                    if (_textData[Convert.ToInt32(_toIndex)] == null)
                                        throw new Exception(_toCaption + " Must Be Selected ");
                                }
                                // When the template has a leave-type field, that field must have a
                                // value. Its value is used later by the leave-balance check.
                                DataRow _leaveRow = _dsFields.Tables[0].Select("FLD_ATTRIBUTE = 'LT_ID'").FirstOrDefault();
                                if (_leaveRow != null)
                                {
                                    _hasLeaveType = true;
                                    _leaveIndex = Convert.ToString(_dsFields.Tables[0].Rows.IndexOf(_leaveRow));
                                    _leaveCaption = _leaveRow["FLD_CAPTION"].ToString();
                                    if (_textData[Convert.ToInt32(_leaveIndex)] == null)
                                        throw new Exception(_leaveCaption + " Must Be Selected ");
                                }
                            }

                            string _dateFormat;
                            Microsoft.Practices.EnterpriseLibrary.Data.Database _db;
                            DateTime _fromValue, _toValue, _leaveDate;
                            // Exactly one of the three branches runs, depending on which of the
                            // from-date and to-date fields the template has.
                            if (_hasFromDate && _hasToDate)
                            {
                                _fromDate = _textData[Convert.ToInt32(_fromIndex)];
                                _toDate = _textData[Convert.ToInt32(_toIndex)];
                                if (ConfigurationManager.AppSettings["HCMDatabaseName"].ToString() == "ORACLE")
                                {
                                    // StripDateExpression turns the TO_DATE forms built above back
                                    // into yyyy-MM-dd, the Oracle parse format chosen below.
                                    _fromDate = StripDateExpression(_fromDate);
                                    _toDate = StripDateExpression(_toDate);
                                    // "to_date('" is nine characters, so the first Remove drops
                                    // that prefix and the second keeps the next ten characters,
                                    // the date itself. The match is case-sensitive.
                                    if (_fromDate.Contains("to_date"))
                                    {
                                        _fromDate = _fromDate.Remove(0, 9);
                                        _fromDate = _fromDate.Remove(10, _fromDate.Length - 10);
                                    }
                                    if (_toDate.Contains("to_date"))
                                    {
                                        _toDate = _toDate.Remove(0, 9);
                                        _toDate = _toDate.Remove(10, _toDate.Length - 10);
                                    }
                                }
                                // Trims SQL Server values back to the bare date. A 23-character
                                // "MM/dd/yyyy 00:00:00.000" loses 4 characters to become
                                // "MM/dd/yyyy 00:00:00", then 8 more plus Trim leaves the
                                // 10-character date.
                                if (_fromDate.Contains(".000"))
                                    _fromDate = _fromDate.Remove(_fromDate.Length - 4).Trim();
                                if (_toDate.Contains(".000"))
                                    _toDate = _toDate.Remove(_toDate.Length - 4).Trim();
                                if (_fromDate.Contains("00:00:00"))
                                    _fromDate = _fromDate.Remove(_fromDate.Length - 8).Trim();
                                if (_toDate.Contains("00:00:00"))
                                    _toDate = _toDate.Remove(_toDate.Length - 8).Trim();
                                _dateFormat = string.Empty;
                                // The parse format follows the provider type name: MM/dd/yyyy for
                                // SqlClient values and yyyy-MM-dd for OracleClient values,
                                // matching how each dialect's dates were written above.
                                _db = Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase();
                                if (_db.DbProviderFactory.ToString().Contains("SqlClient"))
                                    _dateFormat = "MM/dd/yyyy";
                                else if (_db.DbProviderFactory.ToString().Contains("OracleClient"))
                                    _dateFormat = "yyyy-MM-dd";
                                // Both dates must parse exactly in that format; if either fails,
                                // the user is asked to pick the dates again.
                                if (DateTime.TryParseExact(_fromDate, _dateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out _fromValue)
                                    && DateTime.TryParseExact(_toDate, _dateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out _toValue))
                                {
                                    // Only the date parts are compared, so a from-date equal to
                                    // the to-date is allowed.
                                    if (_fromValue.Date > _toValue.Date)
                                        throw new Exception(_fromCaption + " Cannot be Greater Than " + _toCaption);
                                    // If LeaveBalCheck is set at all, checkdates gets the leave
                                    // type, which stays empty unless the setting is "1". When it
                                    // is "1", a leave-type field is required and the balance is
                                    // checked before any overlap check.
                                    if (ConfigurationManager.AppSettings["LeaveBalCheck"] != null)
                                    {
                                        if (ConfigurationManager.AppSettings["LeaveBalCheck"].ToString() == "1")
                                        {
                                            if (_hasLeaveType)
                                            {
                                                _leaveType = _textData[Convert.ToInt32(_leaveIndex)];
                                                checkLeaveBal(CommonMethods.UserContext.EmployeeID, CommonMethods.UserContext.ActivePeriodID, _leaveType, _fromDate, _toDate);
                                            }
                                            else
                                            {
                                                throw new Exception("Leave Type Not Found.");
                                            }
                                        }
                                        // checkdates is given the empty _postedDates and returns
                                        // the already-posted dates that fall in the range. The
                                        // dates are passed in the current culture's short date
                                        // form.
                                        _postedDates = checkdates(_postedDates, CommonMethods.UserContext.EmployeeCode, _fromValue.ToShortDateString(), _toValue.ToShortDateString(), _leaveType);
                                    }
                                    else
                                    {
                                        _postedDates = checkdates(_postedDates, CommonMethods.UserContext.EmployeeCode, _fromValue.ToShortDateString(), _toValue.ToShortDateString());
                                    }
                                    // A non-blank result means overlap with posted leave. A comma
                                    // in it picks the plural message.
                                    if (!string.IsNullOrWhiteSpace(_postedDates))
                                    {
                                        if (_postedDates.Contains(","))
                                            throw new Exception(_postedDates + " These Leaves Are Already Posted Please Select Another");
                                        throw new Exception(_postedDates + " This Leave is Already Posted Please Select Another");
                                    }
                                }
                                else
                                {
                                    throw new Exception("Please Select Dates Again then Proceed");
                                }
                            }
                            else if (_hasFromDate && !_hasToDate)
                            {
                                // The single-date branch skips StripDateExpression. It only strips
                                // a lowercase to_date prefix and the .000 and midnight suffixes
                                // before parsing.
                                _fromDate = _textData[Convert.ToInt32(_fromIndex)];
                                if (ConfigurationManager.AppSettings["HCMDatabaseName"].ToString() == "ORACLE")
                                {
                                    if (_fromDate.Contains("to_date"))
                                    {
                                        _fromDate = _fromDate.Remove(0, 9);
                                        _fromDate = _fromDate.Remove(10, _fromDate.Length - 10);
                                    }
                                }
                                if (_fromDate.Contains(".000"))
                                    _fromDate = _fromDate.Remove(_fromDate.Length - 4).Trim();
                                if (_fromDate.Contains("00:00:00"))
                                    _fromDate = _fromDate.Remove(_fromDate.Length - 8).Trim();
                                _dateFormat = string.Empty;
                                _db = Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase();
                                if (_db.DbProviderFactory.ToString().Contains("SqlClient"))
                                    _dateFormat = "MM/dd/yyyy";
                                else if (_db.DbProviderFactory.ToString().Contains("OracleClient"))
                                    _dateFormat = "yyyy-MM-dd";
                                if (DateTime.TryParseExact(_fromDate, _dateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out _fromValue))
                                {
                                    // The one date fills the applied and sanctioned from and to
                                    // fields alike, so the lookup checks that single day. A true
                                    // result puts the date, in dd-MMM-yyyy form, into the error
                                    // message.
                                    _leaveDate = _fromValue.Date;
                                    _leaveSchema.LFD_SEMPLOYEE = CommonMethods.UserContext.EmployeeCode;
                                    _leaveSchema.LFD_SUSER_FORM = "0";
                                    _leaveSchema.LFD_DATEAPPLIED_FROM = _leaveDate;
                                    _leaveSchema.LFD_DATEAPPLIED_TO = _leaveDate;
                                    _leaveSchema.LFD_DATESANCTIONED_FROM = _leaveDate;
                                    _leaveSchema.LFD_DATESANCTIONED_TO = _leaveDate;
                                    _leaveSchema.LFD_DECLEAVEMULTIPLE = 1;
                                    _leaveSchema.LFD_ReqApp = 1;
                                    _leaveEnv.SetMaster(_leaveSchema);
                                    if (_leaveBL.check_leave_form_detail(_leaveSchema.LFD_SEMPLOYEE, _leaveSchema.LFD_DATEAPPLIED_FROM, _leaveSchema.LFD_DATEAPPLIED_TO, _leaveSchema.LFD_DATESANCTIONED_FROM, _leaveSchema.LFD_DATESANCTIONED_TO))
                                        _postedDates += _leaveDate.ToString("dd-MMM-yyyy");
                                    if (!string.IsNullOrWhiteSpace(_postedDates))
                                        throw new Exception(_postedDates + " This Leave is Already Posted Please Select Another");
                                }
                                else
                                {
                                    throw new Exception("Please Select Date Again then Proceed");
                                }
                            }
                            else if (!_hasFromDate && _hasToDate)
                            {
                                // Same steps as the from-date-only branch, applied to the to-date
                                // field.
                                _toDate = _textData[Convert.ToInt32(_toIndex)];
                                if (ConfigurationManager.AppSettings["HCMDatabaseName"].ToString() == "ORACLE")
                                {
                                    if (_toDate.Contains("to_date"))
                                    {
                                        _toDate = _toDate.Remove(0, 9);
                                        _toDate = _toDate.Remove(10, _toDate.Length - 10);
                                    }
                                }
                                if (_toDate.Contains(".000"))
                                    _toDate = _toDate.Remove(_toDate.Length - 4).Trim();
                                if (_toDate.Contains("00:00:00"))
                                    _toDate = _toDate.Remove(_toDate.Length - 8).Trim();
                                _dateFormat = string.Empty;
                                _db = Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase();
                                if (_db.DbProviderFactory.ToString().Contains("SqlClient"))
                                    _dateFormat = "MM/dd/yyyy";
                                else if (_db.DbProviderFactory.ToString().Contains("OracleClient"))
                                    _dateFormat = "yyyy-MM-dd";
                                if (DateTime.TryParseExact(_toDate, _dateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out _toValue))
                                {
                                    _leaveDate = _toValue.Date;
                                    _leaveSchema.LFD_SEMPLOYEE = CommonMethods.UserContext.EmployeeCode;
                                    _leaveSchema.LFD_SUSER_FORM = "0";
                                    _leaveSchema.LFD_DATEAPPLIED_FROM = _leaveDate;
                                    _leaveSchema.LFD_DATEAPPLIED_TO = _leaveDate;
                                    _leaveSchema.LFD_DATESANCTIONED_FROM = _leaveDate;
                                    _leaveSchema.LFD_DATESANCTIONED_TO = _leaveDate;
                                    _leaveSchema.LFD_DECLEAVEMULTIPLE = 1;
                                    _leaveSchema.LFD_ReqApp = 1;
                                    _leaveEnv.SetMaster(_leaveSchema);
                                    if (_leaveBL.check_leave_form_detail(_leaveSchema.LFD_SEMPLOYEE, _leaveSchema.LFD_DATEAPPLIED_FROM, _leaveSchema.LFD_DATEAPPLIED_TO, _leaveSchema.LFD_DATESANCTIONED_FROM, _leaveSchema.LFD_DATESANCTIONED_TO))
                                        _postedDates += _leaveDate.ToString("dd-MMM-yyyy");
                                    if (!string.IsNullOrWhiteSpace(_postedDates))
                                        throw new Exception(_postedDates + " This Leave is Already Posted Please Select Another");
                                }
                                else
                                {
                                    throw new Exception("Please Select Date Again then Proceed");
                                }
                            }
                        }
                    }
                }
            }
            // Closes the list with the logged-in employee's ID. For example, sequence 7 with
            // values 'a' and Null gives VALUES('wf','tmp',7,0,stage,0,'a',Null,'emp').
            _script = _script + sGetData + ",'" + CommonMethods.UserContext.EmployeeID + "')";
            return _script;
        }

        /// <summary>
        /// True only when the whole value, ignoring case and surrounding spaces, is
        /// TO_DATE('x','y') or TO_CHAR of such a TO_DATE with a quoted mask. Such values are
        /// inserted without quotes.
        /// </summary>
        private static bool IsDateExpression(string value)
        {
            const string toDate = @"TO_DATE\(\s*'[^']*'\s*,\s*'[^']*'\s*\)";
            return Regex.IsMatch(value, @"^\s*(" + toDate + @"|TO_CHAR\(\s*" + toDate + @"\s*,\s*'[^']*'\s*\))\s*$", RegexOptions.IgnoreCase);
        }

        private static string StripDateExpression(string value)
        {
            // Captures the first quoted argument of a TO_DATE call. It is read back with the same
            // dd/MMMM/yyyy pattern and current culture used to build it in MakeInsertFieldScript.
            Match m = Regex.Match(value, @"TO_DATE\(\s*'([^']*)'", RegexOptions.IgnoreCase);
            DateTime parsed;
            if (m.Success && DateTime.TryParseExact(m.Groups[1].Value, "dd/MMMM/yyyy", CultureInfo.CurrentCulture, DateTimeStyles.None, out parsed))
                return parsed.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
            // Values without a TO_DATE call, or whose text does not parse, come back unchanged.
            return value;
        }

        /// <summary>
        /// Records the first actor of the current stage against the request's sequence number,
        /// taken from lblSeqNo.Text. The stage lookup must return at least one row.
        /// </summary>
        private void AddActor_TemplateTable(int current_stage, int seq_no, string wf_id, string tmp_table, IBLCreateTemplateRequest _bl)
        {
            string _actorId = "";
            DataSet _dsStages = CommonMethods.GetWorkFlowStagesByWFAndCurrentStage(wf_id, current_stage);
            string _actors = _dsStages.Tables[0].Rows[0]["WSG_ACTORS"].ToString();
            if (_actors != null)
            {
                // WSG_ACTORS picks how the actor is found. For "0", "1" and "2" the first EMP_ID
                // found is used; if none is found, an empty actor ID is still inserted. Any other
                // value inserts nothing.
                switch (_actors)
                {
                    case "0":
                        DataSet _dsBoss = new DataSet();
                        // For a request made on another employee's behalf (Session tmp_emp_id
                        // set), that employee's immediate boss is used instead of the logged-in
                        // user's boss.
                        if (Session["tmp_emp_id"] == null)
                        {
                            _dsBoss = CommonMethods.GetImmediateBossByEmpID(CommonMethods.UserContext.EmployeeID);
                            if (_dsBoss.Tables[0].Rows.Count > 0)
                                _actorId = Convert.ToString(_dsBoss.Tables[0].Rows[0]["EMP_ID"]);
                        }
                        else
                        {
                            _dsBoss = CommonMethods.GetImmediateBossByEmpID(Session["tmp_emp_id"].ToString());
                            if (_dsBoss.Tables[0].Rows.Count > 0)
                                _actorId = Convert.ToString(_dsBoss.Tables[0].Rows[0]["EMP_ID"]);
                        }
                        CommonMethods.InsertActorInTemplateTable(Convert.ToInt32(lblSeqNo.Text), _actorId, tmp_table, _bl);
                        break;
                    case "1":
                        // Looks up the employee configured for this stage by its WSG_ID.
                        DataSet _dsEmployee = CommonMethods.GetSpecificEmployee(_dsStages.Tables[0].Rows[0]["WSG_ID"].ToString());
                        if (_dsEmployee.Tables[0].Rows.Count > 0)
                            _actorId = Convert.ToString(_dsEmployee.Tables[0].Rows[0]["EMP_ID"]);
                        CommonMethods.InsertActorInTemplateTable(Convert.ToInt32(lblSeqNo.Text), _actorId, tmp_table, _bl);
                        break;
                    case "2":
                        // Looks up role holders for this stage and template under the "ESS" scope.
                        DataSet _dsRoles = CommonMethods.GetSpecificRoles(_dsStages.Tables[0].Rows[0]["WSG_ID"].ToString(), lblTmpId.Text, "", "ESS");
                        if (_dsRoles.Tables[0].Rows.Count > 0)
                            _actorId = Convert.ToString(_dsRoles.Tables[0].Rows[0]["EMP_ID"]);
                        CommonMethods.InsertActorInTemplateTable(Convert.ToInt32(lblSeqNo.Text), _actorId, tmp_table, _bl);
                        break;
                    default:
                        return;
                }
            }
        }

        /// <summary>
        /// Builds the first history row of the request, with status 'Submitted' and value 1, in the
        /// dialect of the configured provider. Any provider other than Oracle or SQL Server gives
        /// an empty string.
        /// </summary>
        private string MakeInsertHistoryFieldScript(string _tmpId, string _tmpaName, IBLCreateTemplateRequest _bl)
        {
            Microsoft.Practices.EnterpriseLibrary.Data.Database _db = Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase();
            string _script = string.Empty;
            string _hisTable = string.Empty;
            // The history table name is "H_" followed by the template table name without its first
            // two characters, so "T_FORM" gives "H_FORM". The name must be at least two characters
            // long.
            _hisTable = "H_" + _tmpaName.Substring(2);
            lblHisTableName.Text = _hisTable;
            int _seqNo = Convert.ToInt32(lblSeqNo.Text);
            // The serial number is the next one for this history table, template and sequence, so
            // lblSeqNo.Text must already be set by MakeInsertFieldScript.
            int _serialNo = _bl.GetNexMaxSerialNumber(_hisTable, _tmpId, _seqNo);
            // A null name becomes empty, and single quotes are doubled because the name is placed
            // inside a quoted literal.
            string _employeeName = (CommonMethods.UserContext.EmployeeName ?? "").Replace("'", "''");
            if (_db.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                // The fourth value is the requesting employee, and the last value is always the
                // logged-in user. lblEvidenceRequrieTag.Text must parse as an integer.
                if (Session["tmp_emp_id"] == null)
                {
                    _script = "INSERT INTO " + _hisTable + " VALUES(" + _serialNo + ",'" + _tmpId + "'," + _seqNo + ",'"
                        + CommonMethods.UserContext.EmployeeID + "','" + CommonMethods.UserContext.ActivePeriodID
                        + "', 'Request is initiated by " + _employeeName + " (" + CommonMethods.UserContext.EmployeeCode
                        + ")',1,'Submitted',to_date('" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','YYYY-MM-DD HH24:MI:SS'),"
                        + Convert.ToInt32(lblEvidenceRequrieTag.Text) + ",'" + CommonMethods.UserContext.EmployeeID + "')";
                }
                else
                {
                    // In an on-behalf request, tmp_emp_id is stored as the employee and
                    // tmp_emp_name, with its quotes doubled, is added to the message.
                    _script = "INSERT INTO " + _hisTable + " VALUES(" + _serialNo + ",'" + _tmpId + "'," + _seqNo + ",'"
                        + Session["tmp_emp_id"].ToString() + "','" + CommonMethods.UserContext.ActivePeriodID
                        + "', 'Request is initiated by " + _employeeName + " (" + CommonMethods.UserContext.EmployeeCode
                        + ") on the behalf of" + Session["tmp_emp_name"].ToString().Replace("'", "''")
                        + "',1,'Submitted',to_date('" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','YYYY-MM-DD HH24:MI:SS'),"
                        + Convert.ToInt32(lblEvidenceRequrieTag.Text) + ",'" + CommonMethods.UserContext.EmployeeID + "')";
                }
            }
            else if (_db.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                // For SQL Server the timestamp is a quoted dd/MMM/yyyy text with a 12-hour clock
                // and AM/PM marker, not a to_date call as for Oracle.
                if (Session["tmp_emp_id"] == null)
                {
                    _script = "INSERT INTO " + _hisTable + " VALUES(" + _serialNo + ",'" + _tmpId + "'," + _seqNo + ",'"
                        + CommonMethods.UserContext.EmployeeID + "','" + CommonMethods.UserContext.ActivePeriodID
                        + "', 'Request is initiated by " + _employeeName + " (" + CommonMethods.UserContext.EmployeeCode
                        + ")',1,'Submitted','" + DateTime.Now.ToString("dd/MMM/yyyy hh:mm:ss tt") + "',"
                        + Convert.ToInt32(lblEvidenceRequrieTag.Text) + ",'" + CommonMethods.UserContext.EmployeeID + "')";
                }
                else
                {
                    _script = "INSERT INTO " + _hisTable + " VALUES(" + _serialNo + ",'" + _tmpId + "'," + _seqNo + ",'"
                        + Session["tmp_emp_id"].ToString() + "','" + CommonMethods.UserContext.ActivePeriodID
                        + "', 'Request is initiated by " + _employeeName + " (" + CommonMethods.UserContext.EmployeeCode
                        + ") on the behalf of" + Session["tmp_emp_name"].ToString().Replace("'", "''")
                        + "',1,'Submitted','" + DateTime.Now.ToString("dd/MMM/yyyy hh:mm:ss tt") + "',"
                        + Convert.ToInt32(lblEvidenceRequrieTag.Text) + ",'" + CommonMethods.UserContext.EmployeeID + "')";
                }
            }
            return _script;
        }

        /// <summary>
        /// Sets the shared _noOfField and _columnName fields from the table's column list, keeping
        /// the row order returned. MakeInsertFieldScript relies on that order.
        /// </summary>
        private void GetTableColumn(string _tableName)
        {
            IBLCreateTemplateRequest _bl = WFBLFactory.GetCreateTemplateRequest();
            DataSet _dsColumns = (DataSet)_bl.GetTableColumns(_tableName).GetMaster();
            _noOfField = _dsColumns.Tables[0].Rows.Count;
            _columnName = new string[_noOfField];
            int i = 0;
            foreach (DataRow row in _dsColumns.Tables[0].Rows)
            {
                _columnName[i] = row["column_name"].ToString();
                i++;
            }
        }

        /// <summary>
        /// Drops the table named by TMP_NAME in the first row, keeping the name in lblTmpName.Text.
        /// When DropTable returns -1, the same data is passed to CreateTemplateTable. An empty data
        /// set does nothing.
        /// </summary>
        private void DropTemplateTable(DataSet _ds, IBLCreateTemplateRequest _bl)
        {
            if (_ds.Tables[0].Rows.Count > 0)
            {
                lblTmpName.Text = _ds.Tables[0].Rows[0]["TMP_NAME"].ToString();
                int _result = _bl.DropTable(lblTmpName.Text);
                if (_result == -1)
                {
                    CreateTemplateTable(_ds, _bl);
                }
            }
        }

        /// <summary>
        /// Counts the employee's rows whose HIS_STATUS is exactly "Submitted". When the count
        /// equals three, both submit buttons are disabled and the request is stopped with an
        /// exception.
        /// </summary>
        private void CheckSubmitLeaves(string emp_id)
        {
            IBLCreateTemplateRequest _bl = WFBLFactory.GetCreateTemplateRequest();
            DataSet _dsLeaves = (DataSet)_bl.CheckSubmitLeaves(emp_id).GetMaster();
            int _submitted = 0;
            foreach (DataRow row in _dsLeaves.Tables[0].Rows)
            {
                if (row["HIS_STATUS"].ToString() == "Submitted")
                    _submitted++;
            }
            if (_submitted == 3)
            {
                SaveChanges.Enabled = false;
                btnSubmitActor.Enabled = false;
                throw new Exception("Multiple leaves request aren’t allowed..");
            }
        }

        /// <summary>
        /// Same counting and blocking as CheckSubmitLeaves, but over the rows returned by
        /// CheckAnnualLeaves.
        /// </summary>
        private void CheckAnnualLeaves(string emp_id)
        {
            IBLCreateTemplateRequest _bl = WFBLFactory.GetCreateTemplateRequest();
            DataSet _dsLeaves = (DataSet)_bl.CheckAnnualLeaves(emp_id).GetMaster();
            int _submitted = 0;
            foreach (DataRow row in _dsLeaves.Tables[0].Rows)
            {
                if (row["HIS_STATUS"].ToString() == "Submitted")
                    _submitted++;
            }
            if (_submitted == 3)
            {
                SaveChanges.Enabled = false;
                btnSubmitActor.Enabled = false;
                throw new Exception("Multiple leaves request aren’t allowed..");
            }
        }
    }
}
