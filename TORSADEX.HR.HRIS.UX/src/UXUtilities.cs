/*
 * Page-level helpers for the web front end: authorization checks against a user web service,
 * sign-out, menu lookups and audit logging of data changes. CanView, IsAuthorizedAction,
 * IsAuthorizedForAction and LogOut share the session, whose "User" entry must hold a
 * Dictionary<string, string>. When the service returns a Token column, the authorization calls
 * overwrite that entry's "Token", and LogOut later sends that token to SignOut. MatchData fills a
 * LogSchema with the current user's context and the cell-level differences between two DataSets,
 * then hands it to ActivityLog.
 */
namespace TORSADEX.HR.HRIS.UX
{
    #region Using Directives

    using System;
    using System.Data;
    using System.Web;
    using System.Web.Security;
    using TORSADEX.HR.ADMIN.BUSINESSLOGIC;
    using TORSADEX.HR.ADMIN.CORE;
    using TORSADEX.HR.ADMIN.CORE.SchemaClasses;
    using TORSADEX.HR.HRIS.CORE;
    using CrystalDecisions.Shared;
    using System.Data.SqlClient;
    using System.Data.Common;
    using Microsoft.Practices.EnterpriseLibrary.Data;
    using System.Xml.XPath;
    using System.Web.UI.WebControls;
    using System.Collections.Generic;
    using System.Data.SqlTypes;
    using System.Data.OracleClient;
    #endregion

    public static partial class UXUtilities
    {
        public static void CanView(string token, string viewId, string querstring)
        {
            // Keeps the query string up to the first "&id", so the validation page gets the route
            // without the record id; for example "mod=HR&id=5" becomes "mod=HR".
            string rout = string.Empty;
            if (querstring.Contains("&id"))
                rout = querstring.Remove(querstring.IndexOf("&id"));

            else
                rout = querstring;
            // Response.Redirect with one argument ends the request, so none of the checks below
            // run once a redirect fires.
            if (string.IsNullOrEmpty(token) || HttpContext.Current.Session["User"] == null)
                HttpContext.Current.Response.Redirect("../login/login.aspx");

            if (string.IsNullOrEmpty(viewId))
                HttpContext.Current.Response.Redirect("../ValidationMessage.aspx?" + rout);
            // The service is asked whether this token may perform viewId; an invalid token goes
            // back to login, while a valid token without the action goes to the validation page.
            Dictionary<string, bool> authResult = UXUtilities.IsAuthorizedAction(token, viewId);
            if (!authResult["IsValidToken"])
            {
                HttpContext.Current.Response.Redirect("../login/login.aspx");

            }
            else
                if (!authResult["HasAction"])
                    HttpContext.Current.Response.Redirect("../ValidationMessage.aspx?" + rout);
        }

        /// <summary>
        /// Wraps the envelope's payload in the admin activity-log business object and returns
        /// whatever count or id it reports.
        /// </summary>
        public static int ActivityLog(IEnvelope _env)
        {

            IBLLog _auditlog = AdminBLFactory.GetActivityLog();

            return _auditlog.ActivityLog(_env);
        }

        /// <summary>
        /// Precondition: _dsNew's first table must have at least as many rows and columns as
        /// _dsOld's, since cells are read by the same row and column positions in both.
        /// </summary>
        public static int MatchData(DataSet _dsOld, DataSet _dsNew, LogSchema log)
        {
            IEnvelope _env = new Envelope();
            int action = 0;
            // The current employee's access group is looked up so the log records which group made
            // the change; the title comes from the first row only, and an empty string is used
            // when there is none.
            TORSADEX.HR.HRIS.SETUP.CORE.IBLEmployee _bl = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetEmployee();
            log.add_empID = CommonMethods.UserContext.EmployeeID;
            _env.SetMaster(log.add_empID);
            DataSet ds = (DataSet)_bl.SelectEmpAccessGroupByEmpId(_env).GetMaster();
            if (ds != null && ds.Tables[0].Rows.Count > 0 && ds.Tables[0].Rows[0]["ACG_TITLE"] != DBNull.Value)
                log.add_access_group = ds.Tables[0].Rows[0]["ACG_TITLE"].ToString();
            else
                log.add_access_group = "";
            log.add_name = CommonMethods.UserContext.EmployeeName;
            log.add_datetime = System.DateTime.Now;
            log.add_date = DateTime.Now.Date;
            log.add_time = DateTime.Now.TimeOfDay;
            log.add_userid = CommonMethods.UserContext.UserID;
            log.add_period = CommonMethods.UserContext.ActivePeriodID;
            log.Emp_Code = CommonMethods.UserContext.EmployeeCode;
            IEnvelope _env1 = new Envelope();
            bool changed = false;
            int index = 0;
            for (; index < _dsOld.Tables[0].Rows.Count; index++)
            {
                for (int _index = 0; _index < _dsOld.Tables[0].Columns.Count; _index++)
                {
                    // Cells are compared as strings, so DBNull and an empty string count as equal,
                    // and type differences that format the same are ignored.
                    if (_dsOld.Tables[0].Rows[index][_index].ToString().Equals(_dsNew.Tables[0].Rows[index][_index].ToString()))
                    {
                        continue;
                    }
                    else
                    {
                        // Each difference appends to five parallel lists at the same position; for
                        // example, old NAME "Ali" and new NAME "Aly" add "Ali", "Aly", "<module>
                        // <screen> NAME", "NAME" and "Aly".
                        log.add_priorvalue.Add(_dsOld.Tables[0].Rows[index][_index].ToString());
                        log.add_newvalue.Add(_dsNew.Tables[0].Rows[index][_index].ToString());
                        log.add_changedfield.Add(log.add_module + " " + log.add_screen + " " + _dsOld.Tables[0].Columns[_index].ColumnName);
                        log.add_keyfield.Add(_dsOld.Tables[0].Columns[_index].ColumnName);
                        log.add_keyvalue.Add(_dsNew.Tables[0].Rows[index][_index].ToString());
                        changed = true;

                    }
                }

            }
            // The log object is sent once, carrying every change found; the result stays 0 when
            // nothing differed or _dsOld has no rows.
            if (changed)
            {
                _env1.SetMaster(log);
                action = ActivityLog(_env1);
            }
            return action;
        }

        /// <summary>
        /// Is Authorized Action.
        /// </summary>
        public static Dictionary<string, bool> IsAuthorizedAction(string token, string dlgActionId)
        {
            // Both flags start false, so any missing table, column or row leaves them denied.
            Dictionary<string, bool> _result = new Dictionary<string, bool>();
            _result.Add("HasAction", false);
            _result.Add("IsValidToken", false);
            // An empty token returns null rather than the dictionary, so callers must check for
            // null before indexing it.
            if (string.IsNullOrEmpty(token))
                return null;
            // The fixed arguments are passed as they stand; only token and dlgActionId vary per
            // call.
            TORSADEX.HR.HRIS.UX.UserService.UserService _user = new TORSADEX.HR.HRIS.UX.UserService.UserService();
            DataSet _resultSet = _user.IsAuthorizedAction("12345", token, dlgActionId, "127.0.0.1", string.Empty, 0);
            if (_resultSet != null)
                if (_resultSet.Tables.Count > 0)
                {
                    if (_resultSet.Tables.Contains("Authorize"))
                    {
                        DataTable _table = _resultSet.Tables["Authorize"];
                        if (_table.Columns.Contains("IsValidToken") && _table.Rows.Count > 0)
                        {
                            // Rows[0] is read only when the Authorize table has a row.
                            _result["IsValidToken"] = (bool)_table.Rows[0]["IsValidToken"];
                        }
                        // Keeps the session's token in step with the one the service returns,
                        // which LogOut later reads. This line requires Session["User"] to be a
                        // Dictionary<string, string>.
                        if (_table.Columns.Contains("Token") && _table.Rows.Count > 0)
                            ((Dictionary<string, string>)HttpContext.Current.Session["User"])["Token"] = _table.Rows[0]["Token"].ToString();
                        if (_table.Rows.Count > 0)
                        {
                            // Only the first row decides the action; HasAction is cast to bool
                            // directly.
                            if ((bool)_table.Rows[0]["HasAction"])
                                _result["HasAction"] = true;
                        }
                    }
                }
            return _result;
        }

        public static void LogOut()
        {
            // With no session user there is no token to sign out, so nothing is sent to the
            // service.
            if (HttpContext.Current.Session["User"] == null)
                return;
            string Token = ((Dictionary<string, string>)HttpContext.Current.Session["User"])["Token"];
            TORSADEX.HR.HRIS.UX.UserService.UserService _user = new TORSADEX.HR.HRIS.UX.UserService.UserService();
            // The session user is cleared only when the service confirms the sign-out; a false
            // result leaves the session as it was.
            if (_user.SignOut(Token, "127.0.0.1", string.Empty, string.Empty))
            {
                HttpContext.Current.Session["User"] = null;
                string strHostName = System.Environment.MachineName;
            }
        }
        /// <summary>
        /// Is Authorized Action.
        /// </summary>
        public static bool IsAuthorizedForAction(string token, string dlgActionId)
        {
            // Makes the same service call as IsAuthorizedAction, but returns only the HasAction
            // result. An empty token or a missing Authorize table or row gives false.
            Dictionary<string, bool> _result = new Dictionary<string, bool>();
            _result.Add("HasAction", false);
            _result.Add("IsValidToken", false);
            bool result = false;
            if (string.IsNullOrEmpty(token))
                return result;
            TORSADEX.HR.HRIS.UX.UserService.UserService _user = new TORSADEX.HR.HRIS.UX.UserService.UserService();
            DataSet _resultSet = _user.IsAuthorizedAction("12345", token, dlgActionId, "127.0.0.1", string.Empty, 0);
            if (_resultSet != null)
                if (_resultSet.Tables.Count > 0)
                {
                    if (_resultSet.Tables.Contains("Authorize"))
                    {
                        DataTable _table = _resultSet.Tables["Authorize"];
                        if (_table.Columns.Contains("IsValidToken") && _table.Rows.Count > 0)
                        {
                            _result["IsValidToken"] = (bool)_table.Rows[0]["IsValidToken"];
                        }
                        // As in IsAuthorizedAction, a returned Token replaces the one stored in
                        // the session user dictionary.
                        if (_table.Columns.Contains("Token") && _table.Rows.Count > 0)
                            ((Dictionary<string, string>)HttpContext.Current.Session["User"])["Token"] = _table.Rows[0]["Token"].ToString();
                        if (_table.Rows.Count > 0)
                        {
                            if ((bool)_table.Rows[0]["HasAction"])
                                result = true;
                        }
                    }
                }
            return result;
        }



        /// <summary>
        /// Returns true when the Menu table cached in Session["AuthorizedItems"] has a row whose
        /// MNU_PHYSICALNAME exactly equals subMenuName. The match is case-sensitive. It returns
        /// false when the session entry, the table or its rows are absent.
        /// </summary>
        private static bool IsAuthorizeMenu(string subMenuName)
        {
            bool result = false;
            if (HttpContext.Current.Session["AuthorizedItems"] != null)
            {
                if (((DataSet)HttpContext.Current.Session["AuthorizedItems"]).Tables.Contains("Menu"))
                {
                    DataTable _table = ((DataSet)HttpContext.Current.Session["AuthorizedItems"]).Tables["Menu"];
                    if (_table != null)
                        if (_table.Rows.Count > 0)
                        {
                            // The scan stops at the first match, so duplicate menu rows don't
                            // change the result.
                            foreach (DataRow row in _table.Rows)
                            {
                                if (row["MNU_PHYSICALNAME"] != null)
                                {

                                    if (row["MNU_PHYSICALNAME"].ToString().Equals(subMenuName))
                                    {
                                        result = true;
                                        break;
                                    }
                                }
                            }
                        }
                }

            }
            return result;
        }

        /// <summary>The screens pass their buttons one by one (SaveChanges, Delete): same as the array forms.</summary>
        public static void Refresh(params IButtonControl[] buttons)
        {
            // Buttons are split by concrete type into two typed lists; a control that is neither
            // Button nor LinkButton is not forwarded.
            List<Button> btns = new List<Button>();
            List<LinkButton> lnks = new List<LinkButton>();
            foreach (IButtonControl b in buttons)
                if (b is Button) btns.Add((Button)b);
                else if (b is LinkButton) lnks.Add((LinkButton)b);
            // Hands both arrays to the Refresh overload that takes a Button array and a LinkButton
            // array; either array may be empty.
            Refresh(btns.ToArray(), lnks.ToArray());
        }



    }
}
