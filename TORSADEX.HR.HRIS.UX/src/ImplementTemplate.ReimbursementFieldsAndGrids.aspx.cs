/*
 * Builds the controls and grid data for a template-driven form: dropdowns filled from
 * reimbursement group and type lookups, time pickers, and read-only labels whose text comes from
 * employee fields fetched with a WHERE clause built from an employee id and the active period.
 * Each field builder adds its control to the given cell and then the cell to the given row. Most
 * builders then pass "index`value" to RaiseCallbackEvent, so position n carries the shown or
 * looked-up value. Builders that restore earlier input read Session["TextBoxCount"] and
 * Session["TextDataArray"], so both must be set before they run. The grid helpers assign data
 * sources, and checkLeaveBal checks a leave request against the remaining balance, throwing an
 * exception with a user-facing message when the request is rejected.
 */
using System;
using System.Data;
using System.Configuration;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using TORSADEX.HR.ADMIN.CORE;
using TORSADEX.HR.ADMIN.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.REIMBURSEMENT.CORE;
using TORSADEX.HR.HRIS.REIMBURSEMENT.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.CORESPONDENCE.CORE;
using TORSADEX.HR.HRIS.CORESPONDENCE.BUSINESSLOGIC;
using CommonMethods = TORSADEX.HR.HRIS.UX.CommonMethods;
using Telerik.Web.UI;
using System.Data.SqlClient;
using System.Data.OracleClient;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Microsoft.Practices.EnterpriseLibrary.Caching;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class ImplementTemplate : BaseClass, System.Web.UI.ICallbackEventHandler
    {
        #region "Workflow Generation"
        /// <summary>
        /// Doubles every single quote so the value can sit inside the single-quoted literals of the
        /// WHERE clauses below, e.g. a'b becomes a''b. Null returns null, which concatenates as
        /// nothing and leaves empty quotes.
        /// </summary>
        private static string EscapeSqlLiteral(object value)
        {
            return value == null ? null : value.ToString().Replace("'", "''");
        }
        /// <summary>
        /// Fills a dropdown from the reimbursement group list, using RGP_DESC as the text and
        /// RGP_ID as the value, and adds it to the cell and the row.
        /// </summary>
        private void CreateDropDownReimGroup(TableRow tr, TableCell tc, string _caption, int _requirefield, string _colname, string _colDataType, string _viewName, int n)
        {
            string str = string.Empty;
            #region "Reimbursement Group type"
            IBLOperations BLReimGroupType = REIMBURSEMENTBLFactory.GetGroupTypes();
            IEnvelope env = new Envelope();
            DataSet ds = (DataSet)BLReimGroupType.GetAll(RecordStatus.All).GetMaster();
            DropDownList ddl = new DropDownList();
            // The ID is "DDL" plus the caption upper-cased with spaces turned into underscores,
            // e.g. "Reim Group" gives DDLREIM_GROUP, so captions must differ across fields to keep
            // IDs unique.
            ddl.ID = "DDL" + _caption.Replace(" ", "_").ToUpper();
            if (ds.Tables[0].Rows.Count >= 0)
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    ListItem item = new ListItem();
                    item.Text = dr["RGP_DESC"].ToString();
                    item.Value = dr["RGP_ID"].ToString();
                    ddl.Items.Add(item);
                }
                // The placeholder is inserted at index 0 after the loop, so it stays first
                // whatever the row order; a form left unchosen posts the value 0.
                ddl.Items.Insert(0, new ListItem("Please Select", "0"));
                ddl.Attributes.Add("runat", "Server");
                // The client handler gets the rendered client id, built by adding the fixed prefix
                // ctl00_ContentPlaceHolder1_ to the ID, together with the field index n, so the
                // control must render inside that container for the id to match.
                ddl.Attributes.Add("onchange", "processText('ctl00_ContentPlaceHolder1_" + ddl.ID + "'," + n + "); return false;");
                ddl.Width = 200;
                ddl.CssClass = "ddl";
                tc.Controls.Add(ddl);
                tc.Style.Add("width", "35%");
                tr.Cells.Add(tc);
                // The required flag is passed as text, so 1 becomes "1".
                ValidateFields(n, _requirefield.ToString());
            }
            else
            {
                ddl.Items.Insert(0, new ListItem("Please Select", "0"));
                ddl.Attributes.Add("runat", "Server");
                ddl.Attributes.Add("onchange", "processText('ctl00_ContentPlaceHolder1_" + ddl.ID + "'," + n + "); return false;");
                ddl.Width = 200;
                ddl.CssClass = "ddl";
                tc.Controls.Add(ddl);
                tc.Style.Add("width", "35%");
                tr.Cells.Add(tc);
                ValidateFields(n, _requirefield.ToString());
            }
            #endregion
        }
        /// <summary>
        /// Same construction as the group dropdown, but filled from the reimbursement type setup,
        /// with RTYP_TITLE as the text and RTYP_ID as the value.
        /// </summary>
        private void CreateDropDownReimType(TableRow tr, TableCell tc, string _caption, int _requirefield, string _colname, string _colDataType, string _viewName, int n)
        {
            string str = string.Empty;
            #region "Reimbursement Types"
            IBLOperations BLReimTypesOfSetup = REIMBURSEMENTBLFactory.GetTypesOfSetup();
            IEnvelope env = new Envelope();
            DataSet ds = (DataSet)BLReimTypesOfSetup.GetAll(RecordStatus.All).GetMaster();
            DropDownList ddl = new DropDownList();
            ddl.ID = "DDL" + _caption.Replace(" ", "_").ToUpper();
            if (ds.Tables[0].Rows.Count >= 0)
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    ListItem item = new ListItem();
                    item.Text = dr["RTYP_TITLE"].ToString();
                    item.Value = dr["RTYP_ID"].ToString();
                    ddl.Items.Add(item);
                }
                ddl.Items.Insert(0, new ListItem("Please Select", "0"));
                ddl.Attributes.Add("runat", "Server");
                ddl.Attributes.Add("onchange", "processText('ctl00_ContentPlaceHolder1_" + ddl.ID + "'," + n + "); return false;");
                ddl.Width = 200;
                ddl.CssClass = "ddl";
                tc.Controls.Add(ddl);
                tc.Style.Add("width", "35%");
                tr.Cells.Add(tc);
                ValidateFields(n, _requirefield.ToString());
            }
            else
            {
                ddl.Items.Insert(0, new ListItem("Please Select", "0"));
                ddl.Attributes.Add("runat", "Server");
                ddl.Attributes.Add("onchange", "processText('ctl00_ContentPlaceHolder1_" + ddl.ID + "'," + n + "); return false;");
                ddl.Width = 200;
                ddl.CssClass = "ddl";
                tc.Controls.Add(ddl);
                tc.Style.Add("width", "35%");
                tr.Cells.Add(tc);
                ValidateFields(n, _requirefield.ToString());
            }
            #endregion
        }
        /// <summary>
        /// Adds a time picker whose client handler depends on the provider of the default
        /// Enterprise Library database: sqlProcessTime for SqlClient and oraProcessTime for
        /// OracleClient. A provider whose name contains neither adds no control and does not append
        /// the cell.
        /// </summary>
        private void CreateTime(TableRow tr, TableCell tc, string _caption, int n, int _requirefield)
        {
            // Session["TextBoxCount"] must hold an integer, or int.Parse throws. The empty array
            // of that size is what gets indexed when no saved values exist.
            int textboxArrayCount = int.Parse(Session["TextBoxCount"].ToString());
            string[] str = new string[textboxArrayCount];
            Database DB = DatabaseFactory.CreateDatabase();

            if (DB.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                #region SQLTIME
                RadTimePicker timePick = new RadTimePicker();
                timePick.ID = "MTB" + _caption.Replace(" ", "_").ToUpper();
                string t = DateTime.Now.ToString("HH24:MI:SS");
                timePick.Attributes.Add("runat", "Server");
                timePick.Attributes.Add("onchange", "sqlProcessTime('ctl00_ContentPlaceHolder1_" + timePick.ID + "'," + n + "); return false;");
                timePick.Width = 197;
                if (Session["TextDataArray"] != null)
                {
                    str = (string[])Session["TextDataArray"];
                    // Restores a value entered earlier at position n, parsed with the current
                    // culture. n must be below the saved array's length, or the index throws.
                    if (!string.IsNullOrEmpty(str[n]))
                        timePick.SelectedDate = Convert.ToDateTime(str[n]);
                }
                tc.Controls.Add(timePick);
                tc.Style.Add("width", "35%");
                tr.Cells.Add(tc);
                ValidateFields(n, _requirefield.ToString());
                #endregion
            }
            else if (DB.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                #region "ORACLETIME"
                RadTimePicker timePick = new RadTimePicker();
                timePick.ID = "MTB" + _caption.Replace(" ", "_").ToUpper();
                string t = DateTime.Now.ToString("HH24:SS:MI");
                timePick.Attributes.Add("runat", "Server");
                timePick.Attributes.Add("onchange", "oraProcessTime('ctl00_ContentPlaceHolder1_" + timePick.ID + "'," + n + "); return false;");
                timePick.Width = 197;
                if (Session["TextDataArray"] != null)
                {
                    // Same restore as the SqlClient branch; only the client handler differs.
                    str = (string[])Session["TextDataArray"];
                    if (!string.IsNullOrEmpty(str[n]))
                        timePick.SelectedDate = Convert.ToDateTime(str[n]);
                }
                tc.Controls.Add(timePick);
                tc.Style.Add("width", "35%");
                tr.Cells.Add(tc);
                ValidateFields(n, _requirefield.ToString());
                #endregion
            }
        }
        /// <summary>
        /// This overload shows the given _fieldValue as the label text and reports it unchanged,
        /// e.g. n = 3 and "Yes" give "3`Yes".
        /// </summary>
        private void CreateLabel(TableRow tr, TableCell tc, string _caption, string _fieldValue, int n)
        {
            Label lbl = new Label();
            lbl.Text = _caption;
            lbl.CssClass = "lbl";
            lbl.Text = _fieldValue;
            tc.Controls.Add(lbl);
            tc.Style.Add("width", "35%");
            tc.HorizontalAlign = HorizontalAlign.Left;
            RaiseCallbackEvent(n + "`" + _fieldValue);
            tr.Cells.Add(tc);
        }
        /// <summary>
        /// Shows one column of an employee view for either the temporary employee in session or the
        /// logged-in user. The column is formatted by data type and then by column-specific rules.
        /// </summary>
        private void CreateLabel(TableRow tr, TableCell tc, string _caption, string _colname, string _colDataType, string _viewName, int n)
        {
            // In RPT_VU_Employee the JD_TITLE field is read from the EMP_DESIGNATION column
            // instead.
            if (_viewName == "RPT_VU_Employee" && _colname == "JD_TITLE")
            {
                _colname = "EMP_DESIGNATION";
            }

            string str = string.Empty;
            IBLWFTemplate BLWFTemplate = WFBLFactory.GetWFTemplate();
            Label lbl = new Label();
            // A non-empty Session["tmp_emp_id"] takes priority over the logged-in employee id,
            // giving a clause such as WHERE EMP_ID='E1'.
            if (Session["tmp_emp_id"] == null || Session["tmp_emp_id"] == string.Empty)
                str = "WHERE EMP_ID='" + EscapeSqlLiteral(CommonMethods.UserContext.EmployeeID) + "'";
            else
                str = "WHERE EMP_ID='" + EscapeSqlLiteral(Session["tmp_emp_id"].ToString()) + "'";
            #region emp tbl
            // Returns the column's value as a string; an empty result leaves the label empty in
            // every branch below.
            string strlog = BLWFTemplate.GetSystemFieldsOfEmployee(_colname, _viewName, str);
            lbl.Text = _caption;
            lbl.CssClass = "lbl";
            // The data type is compared case-insensitively. Date values are shown day/month/year,
            // e.g. 2024-03-05 becomes 05/03/2024; non-empty Int values are right-aligned; any
            // other type shows the raw text.
            if (_colDataType.ToLower() == "String".ToLower())
                lbl.Text = strlog;
            else if (_colDataType.ToLower() == "Date".ToLower())
            {
                if (!string.IsNullOrEmpty(strlog))
                    lbl.Text = Convert.ToDateTime(strlog).ToString("dd/MM/yyy");
                else
                    lbl.Text = strlog;
            }
            else if (_colDataType.ToLower() == "Int".ToLower())
            {
                if (!string.IsNullOrEmpty(strlog))
                {
                    lbl.Text = strlog;
                    tc.Style.Add("text-align", "right");
                }
                else
                    lbl.Text = strlog;
            }
            else
                lbl.Text = strlog;

            if (_viewName == "RPT_VU_Employee" && _colname == "GROSS_SALARY")
            {
                if (!string.IsNullOrEmpty(strlog))
                    lbl.Text = string.Format("{0:n0}", Convert.ToDouble(strlog));
                else
                    lbl.Text = strlog;
            }
            if (_viewName == "RPT_VU_Employee" && _colname == "SIXTY_GROSS_SALARY")
            {
                if (!string.IsNullOrEmpty(strlog))
                    lbl.Text = string.Format("{0:n0}", Convert.ToDouble(strlog));
                else
                    lbl.Text = strlog;
            }
            // The join date gets the same day/month/year format whatever data type the template
            // declares.
            if (_viewName == "RPT_VU_Employee" && _colname == "EMP_JOINDATENEW")
            {
                if (!string.IsNullOrEmpty(strlog))
                    lbl.Text = Convert.ToDateTime(strlog).ToString("dd/MM/yyy");
                else
                    lbl.Text = strlog;
            }

            #endregion
            tc.Controls.Add(lbl);
            tc.Style.Add("width", "35%");
            tc.HorizontalAlign = HorizontalAlign.Left;
            // The callback receives the raw lookup text, not the formatted label, e.g. "125000.6"
            // rather than "125,001".
            RaiseCallbackEvent(n + "`" + strlog);
            tr.Cells.Add(tc);
        }
        /// <summary>
        /// Shows the value saved at position n, or "0" when there is no saved array or the slot is
        /// null. The callback is given "n`0" whatever is shown.
        /// </summary>
        private void CreateLabelDBR(TableRow tr, TableCell tc, string _caption, string _colname, string _colDataType, string _viewName, int n)
        {
            Label lbl = new Label();
            // Requires Session["TextBoxCount"]. Without a saved array, the fresh array holds only
            // nulls, so the label shows 0.
            int textboxArrayCount = int.Parse(Session["TextBoxCount"].ToString());
            string[] str = new string[textboxArrayCount];
            if (Session["TextDataArray"] != null)
                str = (string[])Session["TextDataArray"];
            if (str[n] != null)
            {
                lbl.Text = str[n].ToString();
            }
            else
            {
                lbl.Text = "0";
            }
            lbl.CssClass = "lbl";
            tc.Controls.Add(lbl);
            tc.Style.Add("width", "35%");
            tc.HorizontalAlign = HorizontalAlign.Left;
            RaiseCallbackEvent(n + "`0");
            tr.Cells.Add(tc);
        }
        private void CreateLabelLimitAmount(TableRow tr, TableCell tc, string _caption, string _colname, string _colDataType, string _viewName, int n)
        {
            Label lbl = new Label();
            int textboxArrayCount = int.Parse(Session["TextBoxCount"].ToString());
            string[] str = new string[textboxArrayCount];
            if (Session["TextDataArray"] != null)
                str = (string[])Session["TextDataArray"];
            if (str[n] != null)
            {
                lbl.Text = string.Format("{0:n0}", Convert.ToDouble(str[n].ToString()));
            }
            else
            {
                lbl.Text = "0";
            }
            lbl.CssClass = "lbl";
            tc.Controls.Add(lbl);
            tc.Style.Add("width", "35%");
            tc.HorizontalAlign = HorizontalAlign.Left;
            RaiseCallbackEvent(n + "`0");
            tr.Cells.Add(tc);
        }
        /// <summary>
        /// Looks up _colText for the logged-in employee, the active period and reimbursement type
        /// _colValueId, and shows the result. It also stores _colValueId in lblReimTypeID, where
        /// other code on the page can read it.
        /// </summary>
        private void CreateLabelForReimType(TableRow tr, TableCell tc, string _caption, string _colText, string _colValueId, string _viewName, int n)
        {
            string str = string.Empty;
            IBLWFTemplate BLWFTemplate = WFBLFactory.GetWFTemplate();
            Label lbl = new Label();
            // CLP_ID is written unquoted, so ActivePeriodID must be numeric text, while EMP_ID and
            // RTYP_ID are quoted, e.g. WHERE EMP_ID='E1' AND CLP_ID=12 AND RTYP_ID ='4'.
            str = "WHERE EMP_ID='" + EscapeSqlLiteral(CommonMethods.UserContext.EmployeeID) + "' AND CLP_ID=" + CommonMethods.UserContext.ActivePeriodID + " AND RTYP_ID ='" + EscapeSqlLiteral(_colValueId) + "'";

            #region emp tbl
            string strlog = BLWFTemplate.GetSystemFieldsOfEmployee(_colText, _viewName, str);
            lblReimTypeID.Text = _colValueId;
            lbl.Text = _caption;
            lbl.CssClass = "lbl";
            lbl.Text = strlog;
            #endregion
            tc.Controls.Add(lbl);
            tc.Style.Add("width", "35%");
            tc.HorizontalAlign = HorizontalAlign.Left;
            RaiseCallbackEvent(n + "`" + strlog);
            tr.Cells.Add(tc);
        }
        /// <summary>
        /// Uses the same lookup without a type filter and writes the result into lblReimTypeID. It
        /// adds no control and raises no callback.
        /// </summary>
        private void GetReimtypeIDByCri(string _colText, string _viewName)
        {
            string str = string.Empty;
            IBLWFTemplate BLWFTemplate = WFBLFactory.GetWFTemplate();
            str = "WHERE EMP_ID='" + EscapeSqlLiteral(CommonMethods.UserContext.EmployeeID) + "' AND CLP_ID=" + CommonMethods.UserContext.ActivePeriodID;

            #region emp tbl
            string strlog = BLWFTemplate.GetSystemFieldsOfEmployee(_colText, _viewName, str);
            lblReimTypeID.Text = strlog;
            #endregion
        }
        /// <summary>
        /// Reads full rows for the employee, period and type, and takes RGP_DESC and RGP_ID from
        /// the first row, so the view must expose both columns.
        /// </summary>
        private void CreateLabelForReimGroup(TableRow tr, TableCell tc, string _caption, string _colText, string _colValueId, string _viewName, int n)
        {
            string str = string.Empty;
            IBLWFTemplate BLWFTemplate = WFBLFactory.GetWFTemplate();
            Label lbl = new Label();
            str = "WHERE EMP_ID='" + EscapeSqlLiteral(CommonMethods.UserContext.EmployeeID) + "' AND CLP_ID=" + CommonMethods.UserContext.ActivePeriodID + " AND RTYP_ID ='" + EscapeSqlLiteral(_colValueId) + "'";
            #region emp tbl
            DataSet ds = (DataSet)BLWFTemplate.GetSystemFieldsData("", _viewName, str).GetMaster();
            // With no matching row, the label stays empty, lblReimGroupID keeps its earlier text,
            // and the callback reports an empty value.
            if (ds.Tables[0].Rows.Count > 0)
            {
                lbl.Text = ds.Tables[0].Rows[0]["RGP_DESC"].ToString();
                lblReimGroupID.Text = ds.Tables[0].Rows[0]["RGP_ID"].ToString();
            }
            lbl.CssClass = "lbl";
            #endregion
            tc.Controls.Add(lbl);
            tc.Style.Add("width", "35%");
            tc.HorizontalAlign = HorizontalAlign.Left;
            RaiseCallbackEvent(n + "`" + lbl.Text);
            tr.Cells.Add(tc);
        }
        /// <summary>
        /// Uses the same filter as the type label but shows only the looked-up text and stores no
        /// id.
        /// </summary>
        private void CreateLabelForReimPolicy(TableRow tr, TableCell tc, string _caption, string _colText, string _colValueId, string _viewName, int n)
        {
            string str = string.Empty;
            IBLWFTemplate BLWFTemplate = WFBLFactory.GetWFTemplate();
            Label lbl = new Label();
            str = "WHERE EMP_ID='" + EscapeSqlLiteral(CommonMethods.UserContext.EmployeeID) + "' AND CLP_ID=" + CommonMethods.UserContext.ActivePeriodID + " AND RTYP_ID ='" + EscapeSqlLiteral(_colValueId) + "'";

            #region emp tbl
            string strlog = BLWFTemplate.GetSystemFieldsOfEmployee(_colText, _viewName, str);
            lbl.Text = strlog;
            lbl.CssClass = "lbl";
            #endregion
            tc.Controls.Add(lbl);
            tc.Style.Add("width", "35%");
            tc.HorizontalAlign = HorizontalAlign.Left;
            RaiseCallbackEvent(n + "`" + lbl.Text);
            tr.Cells.Add(tc);
        }
        /// <summary>
        /// Loads loan information for the logged-in employee and active period into GridLoan's data
        /// source and reports "n`1".
        /// </summary>
        private void LoanGrid(int n)
        {
            #region "Loan"
            IBLEmployee BLEmployee = SetupBLFactory.GetEmployee();
            string str = string.Empty;
            DataSet ds1 = (DataSet)BLEmployee.GetReportLoanInformation(CommonMethods.UserContext.EmployeeID, CommonMethods.UserContext.ActivePeriodID, "").GetMaster();
            // Only the data source is set here; binding is left to the caller.
            GridLoan.DataSource = ds1.Tables[0];
            #endregion
            RaiseCallbackEvent(n + "`1");
        }

        /// <summary>
        /// Returns normally when the request fits the balance or when no leave rows come back. It
        /// throws on unparsable dates, a zero opening balance, a closing balance of zero or less,
        /// or more requested days than the balance.
        /// </summary>
        private void checkLeaveBal(string _EmpID, string _Period, string _Leavetype, string _FromDate, string _ToDate)
        {
            double _closingBalance = 0d ;

            if (ConfigurationManager.AppSettings["HCMDatabaseName"].ToString() == "ORACLE")
            {
                // On Oracle, dates can arrive as expressions; dropping 9 characters removes
                // "to_date('" and keeping the next 10 leaves the date, e.g.
                // to_date('2024-03-05','yyyy-mm-dd') becomes 2024-03-05.
                if (_FromDate.Contains("to_date"))
                {
                    _FromDate = _FromDate.Remove(0, 9);
                    _FromDate = _FromDate.Remove(10, (_FromDate.Length - 10));
                }
                if (_ToDate.Contains("to_date"))
                {
                    _ToDate = _ToDate.Remove(0, 9);
                    _ToDate = _ToDate.Remove(10, (_ToDate.Length - 10));
                }
            }
            DateTime _dt;
            // Both dates must parse before any days are counted; the parsed value in _dt is
            // discarded and both dates are converted again.
            if (DateTime.TryParse(_FromDate, out _dt) && DateTime.TryParse(_ToDate, out _dt))
            {
                DateTime fromDate = Convert.ToDateTime(_FromDate);
                DateTime toDate = Convert.ToDateTime(_ToDate);
               
            IBLLeaveFormDetail ibLeave = EssBLFactory.GetLeaveFormDetail();
            IEnvelope env = new Envelope();
            LeaveFormDetailSchema _leavesSchema = new LeaveFormDetailSchema();
            int _totalDays = 0;
            // When LeavesTotalDays is "1", the inclusive day count is reduced by what
            // CountWeekends returns; e.g. the 1st to the 7th is 7 days, less that count. Otherwise
            // all 7 days count.
            if (ConfigurationManager.AppSettings["LeavesTotalDays"].ToString() == "1")
            {
                int _daysleave = toDate.Subtract(fromDate).Days + 1;
                int _weekenddays = CountWeekends(fromDate, toDate);
                _totalDays = _daysleave - _weekenddays;
            }
            else
            {
                _totalDays = toDate.Subtract(fromDate).Days + 1;
            }
            IBLEmployee BLEmployee = SetupBLFactory.GetEmployee();
            // Uses the employee and period passed in, not the logged-in user's context.
            DataSet ds = (DataSet)BLEmployee.GetReportLeaveInfoCurrent(_EmpID, _Period).GetMaster();
            if (ds != null)
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                        DataTable dtx = null;

                        // The row is chosen by LT_ID. CopyToDataTable throws
                        // InvalidOperationException when no row matches, so an unknown leave type
                        // ends in an exception.
                        dtx = ds.Tables[0].Select("LT_ID = '" + EscapeSqlLiteral(_Leavetype) + "'").CopyToDataTable();

                        // Blank opening and utilized values are set to "0" on the copy, which
                        // leaves the source data unchanged.
                        if (string.IsNullOrWhiteSpace(dtx.Rows[0]["LI_OPENING"].ToString()))
                        {
                            dtx.Rows[0]["LI_OPENING"] = "0";
                        }
                        if (string.IsNullOrWhiteSpace(dtx.Rows[0]["UTILIZED"].ToString()))
                        {
                            dtx.Rows[0]["UTILIZED"] = "0";
                        }
                        // This check matches only the texts "0" and "0.0".
                        if (dtx.Rows[0]["LI_OPENING"].ToString() == "0" || dtx.Rows[0]["LI_OPENING"].ToString() == "0.0")
                        {
                            throw new Exception("Opening Balance Could Not be Zero, check Leaves data");
                        }
                        // The closing balance is opening minus utilized, e.g. 20 - 12 = 8.
                        _closingBalance = (Convert.ToDouble(dtx.Rows[0]["LI_OPENING"])) - Convert.ToDouble(dtx.Rows[0]["UTILIZED"]);

                        if (_closingBalance > 0)
                        {

                            // With a balance of 8, a request of 9 days throws, while 8 days
                            // passes.
                            if (_totalDays > _closingBalance)
                            {
                                throw new Exception("You do not have Leave Balance");
                            }
                        }
                        else
                        {
                            throw new Exception("Invalid closing Balance check Leaves Data");
                        }
                }
            }
            }
            else
            {
                throw new Exception("Please Select Dates Again then Proceed");
            }
        }

        /// <summary>
        /// Adds a CLOSING column to the current leave data for the logged-in employee and binds the
        /// data to GridLeave's data source, then reports "n`2".
        /// </summary>
        private void LeaveGrid(int n)
        {
            #region "Employee Leaves"
            IBLEmployee BLEmployee = SetupBLFactory.GetEmployee();
            DataSet ds1 = (DataSet)BLEmployee.GetReportLeaveInfoCurrent(CommonMethods.UserContext.EmployeeID, CommonMethods.UserContext.ActivePeriodID).GetMaster();
            // The added column has no type given, so it holds its values as strings.
            ds1.Tables[0].Columns.Add("CLOSING");
            if (ds1.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow item in ds1.Tables[0].Rows)
                {
                    // Subtracts whichever of ENCASHED and UTILIZED are present, e.g. 20, 2 and 5
                    // give 13, and 20, blank and 5 give 15. A blank opening copies the opening
                    // value as it is. DBNull renders as empty text, so null database values count
                    // as blank here.
                    if (!string.IsNullOrEmpty(item["LI_OPENING"].ToString()) && !string.IsNullOrEmpty(item["ENCASHED"].ToString()) && !string.IsNullOrEmpty(item["UTILIZED"].ToString()))
                        item["CLOSING"] = Convert.ToDouble(item["LI_OPENING"]) - Convert.ToDouble(item["ENCASHED"]) - Convert.ToDouble(item["UTILIZED"]);
                    else if (!string.IsNullOrEmpty(item["LI_OPENING"].ToString()) && !string.IsNullOrEmpty(item["ENCASHED"].ToString()))
                        item["CLOSING"] = Convert.ToDouble(item["LI_OPENING"]) - Convert.ToDouble(item["ENCASHED"]);
                    else if (!string.IsNullOrEmpty(item["LI_OPENING"].ToString()) && !string.IsNullOrEmpty(item["UTILIZED"].ToString()))
                        item["CLOSING"] = Convert.ToDouble(item["LI_OPENING"]) - Convert.ToDouble(item["UTILIZED"]);
                    else
                        item["CLOSING"] = item["LI_OPENING"];

                    // The blank ENCASHED becomes "0.00" only after CLOSING is computed, so the
                    // display changes but the balance does not.
                    if (string.IsNullOrEmpty(item["ENCASHED"].ToString()))
                    {
                        item["ENCASHED"] = "0.00";
                    }
                }
            }
            GridLeave.DataSource = ds1.Tables[0];
            #endregion
            RaiseCallbackEvent(n + "`2");
        }
        /// <summary>
        /// Rebuilds dtAttendence with one placeholder row per day in the range and sets it as
        /// GridAttendance's data source. When either date is blank, the existing rows are kept and
        /// set as the data source again.
        /// </summary>
        private void AttendanceGrid(int n, string _frmdate, string _todate)
        {
            #region "Employee Attendances"
            DateTime fromDate, toDate;
            int _totalDays = 0;
            DataTable dt = dtAttendence;
            if (!string.IsNullOrWhiteSpace(_frmdate) && !string.IsNullOrWhiteSpace(_todate))
            {
                // dt refers to the same table as dtAttendence, so clearing it drops the rows of
                // any earlier range before the rebuild.
                dt.Rows.Clear();
                if (ConfigurationManager.AppSettings["HCMDatabaseName"].ToString() == "ORACLE")
                {
                    if (_frmdate.Contains("to_date"))
                    {
                        _frmdate = _frmdate.Remove(0, 9);
                        _frmdate = _frmdate.Remove(10, (_frmdate.Length - 10));
                    }
                    if (_todate.Contains("to_date"))
                    {
                        _todate = _todate.Remove(0, 9);
                        _todate = _todate.Remove(10, (_todate.Length - 10));
                    }
                }

                #region PERIOD CHECK BY DATE
                // The period found for the start date must exist and equal the active period, and
                // both dates must share the same month number; otherwise a user-facing exception
                // is thrown.
                IBLCalenderPeriod BLCalenderPeriod = SetupBLFactory.GetCalenderPeriod();
                IEnvelope env = new Envelope();
                CalenderPeriodSchema _calPeriodSchema = new CalenderPeriodSchema();
                _calPeriodSchema.StartDate = Convert.ToDateTime(_frmdate);
                env.SetMaster(_calPeriodSchema);
                string _periodId = Convert.ToString(BLCalenderPeriod.GetPeriodByDate(env));
                // Both "0" and an empty result are treated as no period found.
                if (_periodId == "0" || string.IsNullOrEmpty(_periodId))
                {
                    throw new Exception("Invalid Period ID Check Calendar");
                }
                if (_periodId != CommonMethods.UserContext.ActivePeriodID)
                {
                    throw new Exception("Only Attendence is Generated on Current Active Month or Period");
                }
                fromDate = Convert.ToDateTime(_frmdate);
                toDate = Convert.ToDateTime(_todate);
                if (fromDate.Month != toDate.Month)
                {
                    throw new Exception("Only Attendence is Generated on Current Active Month or Period");
                }
                #endregion

                if (ConfigurationManager.AppSettings["LeavesTotalDays"].ToString() == "1")
                {
                    int _daysleave = toDate.Subtract(fromDate).Days + 1;
                    int _weekenddays = CountWeekends(fromDate, toDate);
                    _totalDays = _daysleave - _weekenddays;
                }
                else
                {
                    _totalDays = toDate.Subtract(fromDate).Days + 1;
                }
                // Each iteration adds one row and moves on one day, so _totalDays rows are written
                // starting from fromDate.
                DateTime _date = fromDate;
                int days = 1;
                for (int i = 0; i < _totalDays; i++)
                {
                    // When weekends are excluded, the date first skips any day that CountWeekends
                    // counts. This places each row on a counted working day, and a range ending on
                    // such days can run past toDate.
                    if (ConfigurationManager.AppSettings["LeavesTotalDays"].ToString() == "1")
                        while (CountWeekends(_date, _date) > 0)
                            _date = _date.AddDays(1);
                    DataRow dr;
                    dr = dt.NewRow();
                    // Each row is a placeholder with zero times and hours, an empty remark, the
                    // template id from lblTmpId, and the logged-in employee's id, code and
                    // "name----(code)" label.
                    dr["TMP_ID"] = lblTmpId.Text;
                    dr["TMP_ID"] = lblTmpId.Text;
                    dr["PERIOD"] = _periodId;
                    dr["PERIOD"] = _periodId;
                    dr["EMP_ID"] = CommonMethods.UserContext.EmployeeID;
                    dr["EMP_ID"] = CommonMethods.UserContext.EmployeeID;
                    dr["EMP_CODE"] = CommonMethods.UserContext.EmployeeCode;
                    dr["EMP_CODE"] = CommonMethods.UserContext.EmployeeCode;
                    dr["EMPFULLNAME"] = CommonMethods.UserContext.EmployeeName + "----(" + CommonMethods.UserContext.EmployeeCode + ")";
                    dr["EMPFULLNAME"] = CommonMethods.UserContext.EmployeeName + "----(" + CommonMethods.UserContext.EmployeeCode + ")";
                    dr["M_TIME_IN"] = "00:00:00";
                    dr["M_TIME_IN"] = "00:00:00";
                    dr["M_TIME_OUT"] = "00:00:00";
                    dr["M_TIME_OUT"] = "00:00:00";
                    dr["TIME_IN"] = "00:00:00";
                    dr["TIME_IN"] = "00:00:00";
                    dr["TIME_OUT"] = "00:00:00";
                    dr["TIME_OUT"] = "00:00:00";
                    dr["WORK_HOURS"] = "0";
                    dr["WORK_HOURS"] = "0";
                    // The date is stored as text, e.g. 05-Mar-2024 in an English culture, and DAY
                    // holds the DayOfWeek value.
                    dr["DATE"] = _date.ToString("dd-MMM-yyyy").ToString();
                    dr["DATE"] = _date.ToString("dd-MMM-yyyy").ToString();
                    dr["DAY"] = _date.DayOfWeek;
                    dr["DAY"] = _date.DayOfWeek;
                    dr["REMARKS"] = "";
                    dr["REMARKS"] = "";
                    dt.Rows.Add(dr);
                    days++;
                    _date = _date.AddDays(1);

                }
            }
            // Writing the table back keeps the rebuilt rows in dtAttendence. Unlike the other grid
            // helpers, this one raises no callback.
            dtAttendence = dt;
            GridAttendance.DataSource = dt;
            #endregion
        }
        #endregion
    }
}
