/*
 * Static helpers for the web pages. They cover session-backed culture and signed-in user
 * accessors, Crystal Reports log-on setup, queued HTML notification emails, filling of ASP.NET and
 * Telerik controls, and lookups passed to business-logic factories. Many data methods put a schema
 * object or key into an Envelope with SetMaster, hand it to a factory-made interface, and read a
 * DataSet back through GetMaster. The class keeps no per-user state itself; culture and user
 * context live in the ASP.NET session. Plan stages are added by gvStageInsertCommand, which
 * validates the grid's insert row and then calls SaveStages to write it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.Mail;
using System.Transactions;
using System.Web.Security;
using System.Configuration;
using System.Timers;
using System.Net.Mime;
using System.Net.Mail;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.ADMIN.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE.Interfaces;
using TORSADEX.HR.HRIS.SETUP.CORE.SchemaClasses;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.ADMIN.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.REIMBURSEMENT.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.TND.BUSINESSLOGIC;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class CommonMethods
    {
        static Database crDatabase;
        static Tables crTables;
        static CrystalDecisions.CrystalReports.Engine.Table crTable;
        static TableLogOnInfo crLogOnInfo;
        static DataSet _ConfigParams;

        /// <summary>
        /// Stored in the session under "CurrentCulture", and reads return "en-US" while that key is
        /// unset. Setting null therefore reads back as "en-US". Both accessors need a live request
        /// with session state, since HttpContext.Current is null outside a request.
        /// </summary>
        public static string CurrentCulture
        {
            get { return HttpContext.Current.Session["CurrentCulture"] == null ? "en-US" : (string)HttpContext.Current.Session["CurrentCulture"]; }
            set { HttpContext.Current.Session["CurrentCulture"] = value; }
        }
        /// <summary>
        /// Returns null until something stores a context in the session. CacheKey and both email
        /// methods dereference it without a check, so calling them before sign-in throws a
        /// NullReferenceException.
        /// </summary>
        public static CurrentUserContext UserContext
        {
            get { return HttpContext.Current.Session["UserContext"] == null ? null : (CurrentUserContext)HttpContext.Current.Session["UserContext"]; }
            set { HttpContext.Current.Session["UserContext"] = value; }
        }
        // A search screen's values in the application-wide default cache, under a key of the signed-in user's own.
        public static string CacheKey(string name)
        {
            // Example: name "EmpSearch" for a user whose UserID is 42 gives "EmpSearch_42". Two
            // users on the same screen therefore keep separate cache entries.
            return name + "_" + UserContext.UserID;
        }
        /// <summary>
        /// Applies one set of database credentials to every table of the report, then to the tables
        /// of each subreport placed in the main report's sections. It returns the same
        /// ReportDocument instance it was given, changed in place, so it must run before the report
        /// is viewed or exported for the tables to log on with these values.
        /// </summary>
        public static ReportDocument AuthenticateReport(string _dbName, string _serverName, string _userID, string _password, ReportDocument objRpt)
        {
            Database crDatabase = objRpt.Database;
            Tables crTables = crDatabase.Tables;
            CrystalDecisions.Shared.ConnectionInfo crConnInfo = new CrystalDecisions.Shared.ConnectionInfo();
            TableLogOnInfo crLogOnInfo;

            foreach (CrystalDecisions.CrystalReports.Engine.Table crTable in crTables)
            {
                // crConnInfo is shared across every table and subreport and is overwritten on each
                // pass; it is local to this call, so separate requests do not share it.
                crConnInfo.ServerName = _serverName;
                crConnInfo.DatabaseName = _dbName;
                crConnInfo.UserID = _userID;
                crConnInfo.Password = _password;
                // The table's current LogOnInfo is read, given the new connection and passed back
                // through ApplyLogOnInfo, which is the call that sets it on the table.
                crLogOnInfo = crTable.LogOnInfo;
                crLogOnInfo.ConnectionInfo = crConnInfo;
                crTable.ApplyLogOnInfo(crLogOnInfo);
            }

            // Subreports are found by walking every report object in every section of the main
            // report and opening only those of kind SubreportObject. Only this level is scanned,
            // so a subreport's own sections are not searched for further subreports.
            Sections crSections = objRpt.ReportDefinition.Sections;

            foreach (CrystalDecisions.CrystalReports.Engine.Section crSection in crSections)
            {
                ReportObjects crReportObjects = crSection.ReportObjects;
                foreach (CrystalDecisions.CrystalReports.Engine.ReportObject crReportObject in crReportObjects)
                {
                    if (crReportObject.Kind == ReportObjectKind.SubreportObject)
                    {
                        SubreportObject crSubReportObject = (SubreportObject)crReportObject;
                        // OpenSubreport gives the subreport as its own ReportDocument, whose
                        // tables take credentials separately from the main report's tables.
                        ReportDocument subRepDoc = crSubReportObject.OpenSubreport(crSubReportObject.SubreportName);
                        // Reusing these locals is harmless here because the main-report table loop
                        // above has already finished.
                        crDatabase = subRepDoc.Database;
                        crTables = crDatabase.Tables;
                        foreach (CrystalDecisions.CrystalReports.Engine.Table crTable in crTables)
                        {
                            crConnInfo.ServerName = _serverName;
                            crConnInfo.UserID = _userID;
                            crConnInfo.Password = _password;
                            crLogOnInfo = crTable.LogOnInfo;
                            crLogOnInfo.ConnectionInfo = crConnInfo;
                            crTable.ApplyLogOnInfo(crLogOnInfo);
                        }
                    }
                }
            }
            return objRpt;
        }
        /// <summary>
        /// Queues, rather than sends, an HTML notice about an employee clearance. Action 0 builds
        /// the "request generated" message and action 1 the "process completed" one. Any other
        /// action leaves subject and body empty but still inserts the queue row. Returns whatever
        /// the mail-queue Insert returns.
        /// </summary>
        public static int EmailSendForClearance(int _Action, string _Empid, string _recipentEmail)
        {
            int retVal = 0;
            string _subj = string.Empty;
            string _body = string.Empty;
            List<object> _lstParams = new List<object>();
            IBLOperations _ibl = AdminBLFactory.GetAdminMailQueue();
            AdminMailQueueSchema _domain = new AdminMailQueueSchema();
            IEnvelope _env = new Envelope();

            if (_Action == 0)
            {
                _subj = "Employee Clearance Email";
                // The signed-in user's name appears twice, as the generator and in the signature,
                // while the employee code is shown as the request code.
                _body = @"<html>
                      <head></head><form><body><table><tr><td>
                        Clearance Employee Request Generated
                      </td></tr><tr><td>-----------------------------</td></tr><tr><td>
                      <B>Request</B>--Code(" + _Empid + @")
                      </td></tr>
                      <tr><td>
                      </td></tr>
                      <tr></tr><tr><td>
                      <B>Generated By</B>--" + UserContext.EmployeeName + @"
                       </td></tr><tr><td>
                      <B>Comments</B>--
                      </td></tr><tr><td>
                      Best Regards,
                      </td></tr><tr><td>
                      " + UserContext.EmployeeName + @"
                       </td></tr><tr><td>
                      <br>
                      Please Note: 
                      <br>
                      This is auto generated system email. Please dont reply to it.
                      </td></tr></table></form></body></html>";
            }
            else if (_Action == 1)
            {
                _subj = "Employee Clearance Process Completed";
                _body = @"<html>
                      <head></head><form><body><table><tr><td>
                        Clearance Employee Request Completed
                      </td></tr><tr><td>-----------------------------</td></tr><tr><td>
                      <B>Request</B>--Code(" + _Empid + @")
                      </td></tr>
                      <tr><td>
                      </td></tr>
                      <tr></tr><tr><td>
                      <B>Generated By</B>--" + UserContext.EmployeeName + @"
                       </td></tr><tr><td>
                      <B>Comments</B>--
                      </td></tr><tr><td>
                      Best Regards,
                      </td></tr><tr><td>
                      " + UserContext.EmployeeName + @"
                       </td></tr><tr><td>
                      <br>
                      Please Note: 
                      <br>
                      This is auto generated system email. Please dont reply to it.
                      </td></tr></table></form></body></html>";
            }
            else
            {
            }
            // The row is stored as "Pending", with the signed-in user's ID as enterer and their
            // email as sender. This method only inserts the row; nothing here delivers it.
            _domain.MailQueueStatus = "Pending";
            _domain.MailQueueRecipent = _recipentEmail;
            _domain.MailQueueSubject = _subj;
            _domain.MailQueueBody = _body;
            _domain.MailQueueEnteredBy = UserContext.UserID;
            _domain.MailQueueFrom = UserContext.EmployeeEmail;
            _env.SetMaster(_domain);
            retVal = _ibl.Insert(_env);
            return retVal;
        }
        /// <summary>
        /// Reads CPY_NAME from the first row of the first table returned for the company ID. An
        /// empty result throws at Rows[0] because there is no row to read.
        /// </summary>
        private static string GetCompanyName(int _cpyId)
        {
            IBLCompany _ibl = SetupBLFactory.GetCompany();
            DataSet _ds = (DataSet)_ibl.GetCompanyNamebyCompanyId(_cpyId).GetMaster();
            return _ds.Tables[0].Rows[0]["CPY_NAME"].ToString();
        }
        /// <summary>
        /// Builds a fixed job-offer HTML message that greets the candidate by name, then queues it
        /// for the recipient the same way EmailSendForClearance does: status "Pending", with sender
        /// and enterer taken from the signed-in user. Returns the mail-queue Insert result.
        /// </summary>
        public static int CandidateApprovedEmail(string _candidateName, string _recipient)
        {
            int retVal = 0;
            string _subj = string.Empty;
            string _body = string.Empty;
            List<object> _lstParams = new List<object>();
            IBLOperations _ibl = AdminBLFactory.GetAdminMailQueue();
            AdminMailQueueSchema _domain = new AdminMailQueueSchema();
            IEnvelope _env = new Envelope();

            _subj = "Job Offer";

            _body += @"<html>";
            _body += @"<head></head><form><body>";
            _body += " <table style=width: 100%>";
            _body += " <tr><td ><br></td></tr>";
            _body += " <tr><td style='color: black;font: 10.5pt Calibri;'>" + "Dear" + " " + _candidateName + "" + "," + "</td></tr>";
            _body += " <tr><td ><br></td></tr>";
            _body += " <tr><td style='color: black;font: 10.5pt Calibri;'>" + "Thank you for showing your interest in" + " " + "<b>" + " Current Opening" + "</b>" + "." + "</td></tr>";
            _body += " <tr><td style='color: black;font: 10.5pt Calibri;'>" + "You have been Successfully Selected to Join Our Team " + "</b>" + "." + "</td></tr>";
            _body += " <tr><td ><br></td></tr>";
            _body += " <tr><td style='color: black;font: 10.5pt Calibri;'>" + "Best of luck for your future." + "</td></tr>";
            _body += " <tr><td ><br></td></tr>";
            _body += " <tr><td ><br></td></tr>";
            _body += " <tr><td style='color: black;font: 10.5pt Calibri;'>" + "Best Regards," + "</td></tr>";
            // The signature always uses company ID 1, so this lookup runs for every message built
            // here.
            _body += " <tr><td style='color: black;font: 10.5pt Calibri;'>" + "Team HR" + " " + "(" + "<b>" + GetCompanyName(1) + "</b>" + ")" + "</td></tr>";
            _body += " <tr><td ><br></td></tr>";
            _body += " <tr><td ><br></td></tr>";
            _body += " </table>";
            _body += @"<table><tr>";
            _body += " <td style='color: black;font: 9.5pt Calibri;'>";
            _body += " <br>";
            _body += " <br> ";
            _body += " " + "*****This is a computer generated email message kindly do not reply to the sender*****" + "  ";
            _body += " </td></tr></table></form></body></html>";

            _domain.MailQueueStatus = "Pending";
            _domain.MailQueueRecipent = _recipient;
            _domain.MailQueueSubject = _subj;
            _domain.MailQueueBody = _body;
            _domain.MailQueueEnteredBy = UserContext.UserID;
            _domain.MailQueueFrom = UserContext.EmployeeEmail;
            _env.SetMaster(_domain);
            retVal = _ibl.Insert(_env);
            return retVal;
        }
        /// <summary>
        /// An empty string leaves the control's selection as it is. The parameter is object so
        /// either control type can be passed, and a control that is neither DropDownList nor
        /// RadComboBox is ignored without error.
        /// </summary>
        public static void FillDropDown(object ddl, string value)
        {
            if (value != string.Empty)
            {
                if (ddl is DropDownList)
                    ((DropDownList)(ddl)).SelectedValue = value;
                else if (ddl is RadComboBox)
                    ((RadComboBox)(ddl)).SelectedValue = value;
            }
        }
        /// <summary>
        /// Passes the column name and ID straight to the ethnicity business object's GetRecords and
        /// returns its integer result unchanged.
        /// </summary>
        public static int RecordDoesExist(string ColumnName, string getId)
        {
            IBLEthnicity _ibl = (IBLEthnicity)SetupBLFactory.GetEthnicity();
            return _ibl.GetRecords(ColumnName, getId);
        }
        /// <summary>
        /// Reads all configured hierarchy label rows and picks out the label for each of eight
        /// known option descriptions. It returns them as a LabelSchema inside a new Envelope. The
        /// table and row guards below keep an empty result from throwing.
        /// </summary>
        public static IEnvelope GetLabelHierarchy()
        {
            IBLLabelNames _ibl = SetupBLFactory.GetLabel();
            DataSet _dsHieLabel = (DataSet)(_ibl.GetAllLabelNames().GetMaster());
            string _Company = string.Empty;
            string _Location = string.Empty;
            string _Department = string.Empty;
            string _Section = string.Empty;
            string _Designation = string.Empty;
            string _Grade = string.Empty;
            string _EmployeeType = string.Empty;
            string _Shift = string.Empty;
            IEnvelope _env = new Envelope();
            LabelSchema _domain = new LabelSchema();

            if (_dsHieLabel.Tables.Count > 0)
            {
                if (_dsHieLabel.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow _dr in _dsHieLabel.Tables[0].Rows)
                    {
                        // Descriptions are trimmed and then matched case-sensitively, and unknown
                        // ones are skipped. A blank label never overwrites one already found, and
                        // if two rows share a description the later non-blank label wins.
                        switch (_dr["HCH_OPTION_DESCRIPTION"].ToString().Trim())
                        {
                            case "Company":
                                if (!string.IsNullOrEmpty(_dr["HCH_LABEL_NAME"].ToString().Trim())) _Company = _dr["HCH_LABEL_NAME"].ToString().Trim();
                                break;
                            case "Location":
                                if (!string.IsNullOrEmpty(_dr["HCH_LABEL_NAME"].ToString().Trim())) _Location = _dr["HCH_LABEL_NAME"].ToString().Trim();
                                break;
                            case "Department":
                                if (!string.IsNullOrEmpty(_dr["HCH_LABEL_NAME"].ToString().Trim())) _Department = _dr["HCH_LABEL_NAME"].ToString().Trim();
                                break;
                            case "Section":
                                if (!string.IsNullOrEmpty(_dr["HCH_LABEL_NAME"].ToString().Trim())) _Section = _dr["HCH_LABEL_NAME"].ToString().Trim();
                                break;
                            case "Designation":
                                if (!string.IsNullOrEmpty(_dr["HCH_LABEL_NAME"].ToString().Trim())) _Designation = _dr["HCH_LABEL_NAME"].ToString().Trim();
                                break;
                            case "Grade":
                                if (!string.IsNullOrEmpty(_dr["HCH_LABEL_NAME"].ToString().Trim())) _Grade = _dr["HCH_LABEL_NAME"].ToString().Trim();
                                break;
                            case "Employee Type":
                                if (!string.IsNullOrEmpty(_dr["HCH_LABEL_NAME"].ToString().Trim())) _EmployeeType = _dr["HCH_LABEL_NAME"].ToString().Trim();
                                break;
                            case "Shift":
                                if (!string.IsNullOrEmpty(_dr["HCH_LABEL_NAME"].ToString().Trim())) _Shift = _dr["HCH_LABEL_NAME"].ToString().Trim();
                                break;

                        }
                    }
                }
            }
            // All eight fields are assigned even when no row matched, so a missing option arrives
            // as an empty string rather than the schema's own default.
            _domain.Company = _Company;
            _domain.Location = _Location;
            _domain.Department = _Department;
            _domain.Section = _Section;
            _domain.Designation = _Designation;
            _domain.Grade = _Grade;
            _domain.EmployeeType = _EmployeeType;
            _domain.Shift = _Shift;
            _env.SetMaster(_domain);
            return _env;
        }
        public static string GetEmpUserIdByEmpID(string _emp_ID)
        {
            IBLEmployee _ibl = SetupBLFactory.GetEmployee();
            return _ibl.GetUserIdByEmpId(_emp_ID);
        }
        /// <summary>
        /// Same rule as FillDropDown: an empty string leaves the box unchanged, and only TextBox
        /// and RadTextBox are written.
        /// </summary>
        public static void FillTextBox(object txt, string value)
        {
            if (value != string.Empty)
            {
                if (txt is TextBox)
                    ((TextBox)(txt)).Text = value;
                else if (txt is RadTextBox)
                    ((RadTextBox)(txt)).Text = value;
            }
        }
        /// <summary>
        /// A default DateTime (1 January 0001) is taken as "no date" and leaves the picker
        /// unchanged, whatever its time of day. Only RadDateTimePicker controls are filled.
        /// </summary>
        public static void FillDateTimePicker(object dateTime, DateTime value)
        {
            if (value.ToString("MM/dd/yyyy") != "01/01/0001")
            {
                if (dateTime is RadDateTimePicker)
                    ((RadDateTimePicker)(dateTime)).SelectedDate = value;
            }
        }

        /// <summary>
        /// returns the calendar period id for the current date
        /// </summary>
        /// <returns></returns>
        public static int Get_PeriodId()
        {
            IBLCalenderPeriod _ibl_calendar = SetupBLFactory.GetCalenderPeriod();
            IEnvelope _env = new Envelope();
            CalenderPeriodSchema _domain = new CalenderPeriodSchema();
            // The lookup date is the server's local clock, passed in StartDate, and the period
            // returned is whichever one GetPeriodByDate matches to it.
            _domain.StartDate = System.DateTime.Now;
            _env.SetMaster(_domain);
            return _ibl_calendar.GetPeriodByDate(_env);
        }

        /// <summary>
        /// returns max sync id
        /// </summary>
        /// <returns></returns>
        public static int getMaxSyncID()
        {
            IBLHRMSSynlog _iblog = SetupBLFactory.GetHRMSSynclog();
            return _iblog.GetMaxSyncID();
        }

        /// <summary>
        /// returns table id by tabel name
        /// </summary>
        /// <param name="TableName"></param>
        /// <returns></returns>
        public static int getHRMSTableIDByTableName(string TableName)
        {
            IBLHRMSTable _ibl = (IBLHRMSTable)SetupBLFactory.GetHRMSTable();
            return _ibl.GetHRMSTableIDbyName(TableName);
        }

        /// <summary>
        /// sets the label text, delete visibility and edit image of add new buttons
        /// </summary>
        /// <param name="SaveChanges"></param>
        /// <param name="imgdelete1"></param>
        /// <param name="imgedit"></param>
        public static void SetAddNewButtons(LinkButton SaveChanges, HtmlGenericControl imgdelete1, HtmlImage imgedit)
        {
            // This method and SetDetailButtons put the same three controls into opposite states,
            // so a screen switches mode by calling one or the other. The image paths are relative
            // to the page's own folder.
            SaveChanges.Text = "Add";
            imgdelete1.Style["display"] = "none";
            imgedit.Src = "../images/tools-icon-1.png";
        }

        /// <summary>
        /// sets the label text, delete visibility and edit image of details button
        /// </summary>
        /// <param name="SaveChanges"></param>
        /// <param name="imgdelete1"></param>
        /// <param name="imgedit"></param>
        public static void SetDetailButtons(LinkButton SaveChanges, HtmlGenericControl imgdelete1, HtmlImage imgedit)
        {
            SaveChanges.Text = "Save";
            // "block" shows the delete control again after SetAddNewButtons hid it with "none".
            imgdelete1.Style["display"] = "block";
            imgedit.Src = "../images/tools-icon-3.png";
        }

        /// <summary>
        /// fills gender dropdown list
        /// </summary>
        /// <param name="ddlGender"></param>
        public static void GetGender(DropDownList ddlGender)
        {
            IBLOperations _ibl = SetupBLFactory.GetGender();
            IEnvelope _env = new Envelope();
            DataSet _ds = (DataSet)(_ibl.GetAll(RecordStatus.Active).GetMaster());

            // Tables[0] is read before any row check, so the result must contain at least one
            // table; only active records are listed.
            ddlGender.DataSource = _ds.Tables[0];
            ddlGender.DataTextField = "GEN_TITLE";
            ddlGender.DataValueField = "GEN_ID";
            ddlGender.DataBind();

            // The "Please Select" entry, with value "0", is added only when at least one gender
            // came back, so an empty list stays empty. A selected value of "0" means no choice was
            // made.
            if (_ds.Tables[0].Rows.Count > 0)
            {
                ListItem il = new ListItem();
                il.Text = "Please Select";
                il.Value = "0";

                ddlGender.Items.Insert(0, il);
            }
        }

        /// <summary>
        /// fills marital status dropdown list
        /// </summary>
        /// <param name="ddlMaritalStatus"></param>
        public static void GetMaritalStatus(DropDownList ddlMaritalStatus)
        {
            IBLOperations _ibl = SetupBLFactory.GetMaritalStatus();
            IEnvelope _env = new Envelope();
            // Same pattern as GetGender: active records only, then a "Please Select"/"0" entry at
            // the top if any rows exist.
            DataSet _ds = (DataSet)(_ibl.GetAll(RecordStatus.Active).GetMaster());

            ddlMaritalStatus.DataSource = _ds.Tables[0];
            ddlMaritalStatus.DataTextField = "MAT_TITLE";
            ddlMaritalStatus.DataValueField = "MAT_ID";
            ddlMaritalStatus.DataBind();

            if (_ds.Tables[0].Rows.Count > 0)
            {
                ListItem il = new ListItem();
                il.Text = "Please Select";
                il.Value = "0";

                ddlMaritalStatus.Items.Insert(0, il);
            }
        }

        /// <summary>
        /// Validates the grid's insert row for a new assessment plan stage, then saves it. It
        /// checks the reviewer limit, rejects a sort order already shown in the grid, defaults
        /// blank numbers to "0", and saves through SaveStages only once the plan itself has been
        /// saved. Returns SaveStages' result.
        /// </summary>
        public static int gvStageInsertCommand(Object source, GridCommandEventArgs e, string txt_PlanId, string ddl_Plan)
        {

            GridDataInsertItem itm = (GridDataInsertItem)e.Item;

            // Bound columns hold their editor as the cell's first control, while template columns
            // are searched by control ID. An as cast gives null when the control has another type,
            // and the later .Checked or .Text access then throws.
            CheckBox cb = itm["PlanStageRedo"].Controls[0] as CheckBox;
            CheckBox cr = itm["PLNSTG_ISREVIEWER1"].Controls[0] as CheckBox;
            CheckBox cs = itm["PlanStageAvg"].Controls[0] as CheckBox;
            TextBox txtTitle = itm["PLNSTG_TITLE"].Controls[0] as TextBox;
            RadNumericTextBox txtDuedays = itm["PLNSTG_DUEAFTER"].Controls[0] as RadNumericTextBox;
            RadNumericTextBox txtsequence = itm["PLNSTG_SORTORDER"].Controls[0] as RadNumericTextBox;
            TextBox txtScore = itm["PLNSTG_MINSCORE"].Controls[0] as TextBox;
            DropDownList ddlJob = itm["JBT_TITLE"].FindControl("ddl_JobTitle") as DropDownList;
            RadComboBox ddlSupervisor = itm["SUPLVL_ID"].FindControl("ddl_Supervisor") as RadComboBox;
            RadComboBox ddlSpecificEmp = itm["EMP_ID"].FindControl("ddl_SpecificEmp") as RadComboBox;
            string _pdateAfter;
            string _pSupervisorId = "";
            string _pSpecificEmpId = "";
            int _planRedo = 0;
            int _planStageReviewer = 0;
            int _planStageAvg = 0;
            int Value = 0;
            int _MaxReviewer = 0;
            // The reviewer limit applies only when this stage is marked as reviewer and the
            // RevAppraiserWeightage setting is not "1". That setting must be present, since
            // ToString is called on it directly.
            if (cr.Checked == true)
            {
                if (System.Configuration.ConfigurationManager.AppSettings["RevAppraiserWeightage"].ToString() != "1")
                {
                    if (System.Configuration.ConfigurationManager.AppSettings["AsmntMaxReviewer"] != null)
                    {
                        // A missing or zero AsmntMaxReviewer means a limit of 1, and a non-numeric
                        // value makes Convert.ToInt16 throw. Example: with "2" configured, a
                        // result of 3 from CheckValidateStageForReviewerAdd throws, while 2
                        // passes.
                        _MaxReviewer = System.Convert.ToInt16(System.Configuration.ConfigurationManager.AppSettings["AsmntMaxReviewer"]);
                        if (_MaxReviewer == 0) _MaxReviewer = 1;
                    }
                    else
                        _MaxReviewer = 1;
                    if (CheckValidateStageForReviewerAdd(System.Convert.ToInt32(txt_PlanId)) > _MaxReviewer)
                    {
                        throw new Exception("Reviewer Cannot be Defined More than " + _MaxReviewer.ToString());
                    }
                }
            }

            _pdateAfter = null;
                try
                {
                    // A blank due-days value is written back into the control as "0", so
                    // SaveStages always receives a number string.
                    if (txtDuedays.Text == "" || txtDuedays.Text == null)
                    {
                        txtDuedays.Text = "0";
                    }
                    // A supervisor or specific employee of "" or "0" counts as not chosen and
                    // stays an empty string; SaveStages later turns an empty supervisor into "0".
                    if (ddlSupervisor.SelectedValue != null)
                    {
                        if ((ddlSupervisor.SelectedValue.ToString() != "") && (ddlSupervisor.SelectedValue.ToString() != "0"))
                        {
                            _pSupervisorId = ddlSupervisor.SelectedValue.ToString();
                        }
                    }
                    if (ddlSpecificEmp.SelectedValue != null)
                    {
                        if ((ddlSpecificEmp.SelectedValue.ToString() != "") && (ddlSpecificEmp.SelectedValue.ToString() != "0"))
                        {
                            _pSpecificEmpId = ddlSpecificEmp.SelectedValue.ToString();
                        }
                    }
                    // A new sort order must not match any row already in the grid; cells showing
                    // "&nbsp;" or empty are skipped, and the comparison is on raw text, so "2" and
                    // "02" count as different.
                    for (int iRow = 0; iRow < e.Item.OwnerTableView.Items.Count; iRow++)
                    {
                        if (e.Item.OwnerTableView.Items[iRow]["PLNSTG_SORTORDER"].Text != "&nbsp;" && e.Item.OwnerTableView.Items[iRow]["PLNSTG_SORTORDER"].Text != "" && e.Item.OwnerTableView.Items[iRow]["PLNSTG_SORTORDER"].Text != null)
                        {
                            if (txtsequence.Text == e.Item.OwnerTableView.Items[iRow]["PLNSTG_SORTORDER"].Text)
                            {
                                // GridMessageFlag is a shared static on Utilities. It is read
                                // below, after the other fields are prepared, to raise the
                                // duplicate-sequence error.
                                TORSADEX.HR.HRIS.CORE.Utilities.GridMessageFlag = 1;
                                break;
                            }
                        }
                    }
                    if (txtScore.Text == "" || txtScore.Text == null)
                    {
                        txtScore.Text = "0";
                    }
                    // The three checkboxes become 0/1 integers because SaveStages takes integers
                    // for these flags.
                    if (cb.Checked == true)
                    {
                        _planRedo = 1;
                    }
                    else
                        _planRedo = 0;

                    if (cr.Checked == true)
                    {
                        _planStageReviewer = 1;
                    }
                    else
                        _planStageReviewer = 0;

                    if (cs.Checked == true)
                    {
                        _planStageAvg = 1;
                    }
                    else
                        _planStageAvg = 0;

                    // This check comes after the "0" defaults have already been written into the
                    // due-days and score controls, so a rejected row keeps those values.
                    if (Utilities.GridMessageFlag == 1)
                    {
                        throw new Exception("Record not saved, please enter a different sequence number");
                    }

                    Utilities.GridActionMessage = "";
                    // The stage is written only when CheckSavedPlan returns a positive value for
                    // the plan ID; otherwise the user is asked to save the form first.
                    if (CheckSavedPlan(txt_PlanId) > 0)
                    {
                        Value = SaveStages(txtTitle.Text, txtDuedays.Text, txtsequence.Text, txtScore.Text, _pdateAfter, ddl_Plan, _pSupervisorId, _pSpecificEmpId, _planRedo, _planStageReviewer, _planStageAvg);
                    }
                    else
                    {
                        throw new Exception("Please save assessment form before continuing further");
                    }
                    return Value;
                }

                catch (Exception ex)
                {
                    // Every failure, including the validation messages thrown above, is rewrapped
                    // as a plain Exception holding the trimmed message. Callers see the text but
                    // not the original exception type or stack.
                    throw new Exception(ex.Message.ToString().Trim());
                } 
        }

        /// <summary>
        /// Save Plan stage
        /// </summary>
        /// <param name="_stagetitle"></param>
        /// <param name="_days"></param>
        /// <param name="_sequence"></param>
        /// <param name="_score"></param>
        /// <param name="JobId"></param>
        /// <param name="ddl_Plan"></param>
        /// <param name="_pSupervisorId"></param>
        /// <param name="_pSpecificEmp"></param>
        /// <param name="PlanStageRedo"></param>
        /// <param name="_planStageReviewer"></param>
        /// <param name="PlanStageAvg"></param>
        /// <returns></returns>
        public static int SaveStages(string _stagetitle, string _days, string _sequence, string _score, string JobId, string ddl_Plan, string _pSupervisorId, string _pSpecificEmp, int PlanStageRedo, int _planStageReviewer, int PlanStageAvg)
        {
            // Looks up the chosen supervisor level first, because it sets the interview and
            // comment flags. It then inserts one stage row and returns the Insert result.
            IBLAssessmentPlanStage _ibl = PerformanceBLFactory.GetAssessmentPlaneStage();

            AssessmentPlanStageSchema _domain = new AssessmentPlanStageSchema();
            IEnvelope _env = new Envelope();
            IEnvelope _env1 = new Envelope();
            DataSet _ds = new DataSet(); 
            int Value = 0;

            // A null or blank supervisor becomes "0", so both the level lookup and SupervisorId
            // always receive a value.
            if ((_pSupervisorId == null) || (_pSupervisorId.Trim() == ""))
            {
                _pSupervisorId = "0";
            }
            _env1.SetMaster(_pSupervisorId.ToString());
            _ds = _ibl.GetSupervisorLevelById(_env1).GetMaster() as DataSet;

            _domain.ID = getmaxidplanstage();
            _domain.AssessmentPlaneID = ddl_Plan;
            _domain.Title = _stagetitle;
            _domain.DueAfter = _days;
            _domain.SortOrder = _sequence;
            _domain.MinScore = _score;
            // JobId is stored as the assessor job title; gvStageInsertCommand passes null here.
            _domain.AssessorJobTitle = JobId;
            _domain.SpecificEmpId = _pSpecificEmp;
            _domain.planStageRedo = PlanStageRedo;
            _domain.planStageReviewer = _planStageReviewer;
            _domain.PlanStageAvg = PlanStageAvg;
            if (_ds != null)
            {
                if ((_ds.Tables.Count > 0) && (_ds.Tables[0].Rows.Count > 0))
                {
                    // A database NULL reads as "" through ToString, so only a non-empty value sets
                    // a flag. Self-assessment sets IsInterView alone, while comments set both
                    // IsInterView and IsComments. Without a level row, both stay at the schema's
                    // defaults.
                    if ((_ds.Tables[0].Rows[0]["SUPLVL_SELFASSESSMENT"] != null) && (_ds.Tables[0].Rows[0]["SUPLVL_SELFASSESSMENT"].ToString() != ""))
                    {
                        _domain.IsInterView = "1";
                    }
                    if ((_ds.Tables[0].Rows[0]["SUPLVL_COMMENTS"] != null) && (_ds.Tables[0].Rows[0]["SUPLVL_COMMENTS"].ToString() != ""))
                    {
                        _domain.IsInterView = "1";
                        _domain.IsComments = "1";
                    }
                }
            }
            _domain.SupervisorId = _pSupervisorId;
            // CompanyID is fixed at "1" for every stage saved here.
            _domain.CompanyID = "1";
          
            _env.SetMaster(_domain);
            Value = _ibl.Insert(_env);
            return Value;
        }

        /// <summary>Module of the left menu a set-up screen shows (rec/RejectionReason.aspx?M=1&amp;S=0).</summary>
        public enum SubSystems
        {
            /// <summary>
            /// Value 1 matches the M=1 in the address above.
            /// </summary>
            SETUP = 1
        }

        /// <summary>Active link of that menu: Rejection Reason.</summary>
        public enum SubSystemGroups
        {
            SETUP_TRANSACTION = 2
        }
    }
}
