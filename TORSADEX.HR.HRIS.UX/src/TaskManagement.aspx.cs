/*
 * Code-behind for a task search page: the user picks employees or job requests in one list box,
 * and the page searches their tasks into a Telerik grid. On the first request it sets up the
 * master page and menus from the S query-string value, fills the list and date pickers, and shows
 * the all-employee option to admin users. The search button checks the user's token against a
 * fixed action id. It then runs SearchLocal, which turns the selected list values into a quoted id
 * list and merges the task rows into a DataSet for the grid, and caches the result and the
 * criteria. Grid row commands either stream a stored resume or open a candidate-action window with
 * the row's data keys in a query string. Bulk copies the checked rows into a cached table and
 * opens a bulk window. The hidden field Hhide is shared state that decides whether the criteria
 * panel is open, and RefreshUrl needs integer M and S query-string values.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.ESS.DATA;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.TND.CORE;
using TORSADEX.HR.HRIS.TND.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC;
using System.Transactions;
using System.Text;
using Microsoft.Practices.EnterpriseLibrary.Caching;
using Telerik.Web.UI;


namespace TORSADEX.HR.HRIS.UX
{
    /// <summary>
    /// Provides code behind for the task management form.
    /// </summary>
    public partial class TaskManagement : BaseClass
    {

        #region sessions

        /// <summary>
        /// Each of these cache managers comes from CacheFactory's default configuration.
        /// CacheDSAndCri uses most of them, each under its own key built by CommonMethods.CacheKey,
        /// to store the last search result and its criteria.
        /// </summary>
        ICacheManager _objDs = CacheFactory.GetCacheManager();
        ICacheManager _objRequest = CacheFactory.GetCacheManager();
        ICacheManager _objApplyDate = CacheFactory.GetCacheManager();
        ICacheManager _objDateFrom = CacheFactory.GetCacheManager();
        ICacheManager _objDateTo = CacheFactory.GetCacheManager();
        ICacheManager _objInstitute = CacheFactory.GetCacheManager();
        ICacheManager _objCPGA = CacheFactory.GetCacheManager();
        ICacheManager _objQual = CacheFactory.GetCacheManager();
        ICacheManager _objExp = CacheFactory.GetCacheManager();
        ICacheManager _objExpValue = CacheFactory.GetCacheManager();
        ICacheManager _objChkIndustry = CacheFactory.GetCacheManager();
        ICacheManager _objJobTitle = CacheFactory.GetCacheManager();
        ICacheManager _objIndustry = CacheFactory.GetCacheManager();
        ICacheManager _objSalaryFrom = CacheFactory.GetCacheManager();
        ICacheManager _objSalaryTo = CacheFactory.GetCacheManager();
        ICacheManager _objName = CacheFactory.GetCacheManager();
        ICacheManager _objEmail = CacheFactory.GetCacheManager();
        ICacheManager _objGender = CacheFactory.GetCacheManager();
        ICacheManager _objAge = CacheFactory.GetCacheManager();
        ICacheManager _objStatus = CacheFactory.GetCacheManager();
        ICacheManager _objRating = CacheFactory.GetCacheManager();
        #endregion

        /// <summary>
        /// Application root resolved to an absolute virtual path, for example "/" at the site root
        /// or "/app" under a virtual directory.
        /// </summary>
        string root = VirtualPathUtility.ToAbsolute("~");

        #region=====Page Load=====
        /// <summary>
        /// First-request setup only; postbacks are handled by the event handlers below.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (this.Page.IsPostBack) return;

            if (!IsPostBack)
            {
                // The order matters because PopulateForm and GetFunctionalEmp both load
                // lsbRequest, and the admin check can run only after the controls exist. OnLoad
                // also parses the S query-string value, so a request without it fails here.
                OnLoad();
                PopulateForm();
                GetFunctionalEmp();
                CheckLoginUserHasTeamToShowAttendance();
            }
        }
        #endregion

        #region=====Button Event=====
        /// <summary>
        /// Full search: checks authorization, binds the grid, caches the result and criteria,
        /// reveals the grid and bulk link, and collapses the criteria panel.
        /// </summary>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            try
            {
                imgerror.Visible = false;
                imgsuccess.Visible = false;
                Utilities.SetMessage(this.lblMessage, string.Empty, MessageType.Information);
                // Session["User"] is expected to be a string dictionary holding a Token. If the
                // session has no user, the cast-and-index throws and the catch shows the message.
                // When the check returns false, nothing more happens and the message stays
                // cleared.
                if(UXUtilities.IsAuthorizedForAction(((Dictionary<string,string>)(Session["User"]))["Token"],"9348a423-5543-4d29-9483-24bfb2e835b8"))
                {
                // SearchLocal fills this empty DataSet and assigns it as the grid's DataSource.
                // The DataBind that follows renders it, and the same instance is then cached.
                DataSet _ds = new DataSet();
                SearchLocal(_ds);
                this.gvCandidateLocal.DataBind();
                CacheDSAndCri(_ds);
                this.gvCandidateLocal.Visible = true;
                // An empty display value drops any inline hiding, so the grid table becomes
                // visible.
                this.tbGrid.Style["display"] = "";
                // "0" tells ControlFieldListingGrid to collapse the criteria panel and show the
                // expand link.
                Hhide.Value = "0";
                ControlFieldListingGrid();
                // The bulk action link is shown only once a search has produced a grid to pick
                // candidates from.
                this.liBulk.Style["display"] = "";
                RefreshUrl();
                }
            }
            catch (Exception ex)
            {
                // Any failure, including an authorization lookup error, is shown as the error
                // message with the error icon. The panel state and menus are still restored.
                Utilities.SetMessage(this.lblMessage, ex.Message, MessageType.Error);
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Hhide.Value = "0";
                ControlFieldListingGrid();                
                RefreshUrl();
            }
        }

        /// <summary>
        /// Re-runs the same search and rebinds the grid. Unlike btnSearch_Click, it does not cache
        /// the result or change the panel and bulk link.
        /// </summary>
        protected void btnSearchRelevence_Click(object sender, EventArgs e)
        {
            try
            {
                imgerror.Visible = false;
                imgsuccess.Visible = false;
                Utilities.SetMessage(this.lblMessage, string.Empty, MessageType.Information);
                if(UXUtilities.IsAuthorizedForAction(((Dictionary<string,string>)(Session["User"]))["Token"],"9348a423-5543-4d29-9483-24bfb2e835b8"))
                { 
                    DataSet _ds = new DataSet();
                    SearchLocal(_ds);
                    this.gvCandidateLocal.DataBind();
                    this.gvCandidateLocal.Visible = true;
                    RefreshUrl();
                }
            }
            catch (Exception ex)
            {
                Utilities.SetMessage(this.lblMessage, ex.Message, MessageType.Error);
                imgsuccess.Visible = false;
                imgerror.Visible = true;

                RefreshUrl();
            }
            // Registered outside the try/catch, so the client-side progress indicator is closed
            // whether or not the search succeeded.
            ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
        }

        /// <summary>
        /// Starts a bulk action on the checked grid rows. BulkOperation throws "Please select
        /// candidate." when none are checked, and the catch shows that message.
        /// </summary>
        protected void btnBulk_Click(object sender, EventArgs e)
        {
            try
            {
                imgerror.Visible = false;
                imgsuccess.Visible = false;
                Utilities.SetMessage(this.lblMessage, string.Empty, MessageType.Information);
                if(UXUtilities.IsAuthorizedForAction(((Dictionary<string,string>)(Session["User"]))["Token"],"9348a423-5543-4d29-9483-24bfb2e835b8"))
                { 
                    BulkOperation();
                    Hhide.Value = "0";
                    ControlFieldListingGrid();
                    RefreshUrl();
                }
            }
            catch (Exception ex)
            {
                // The grid is searched and rebound again on failure so the current results stay
                // visible beside the error message.
                DataSet _ds = new DataSet();
                SearchLocal(_ds);
                this.gvCandidateLocal.DataBind();
                Utilities.SetMessage(this.lblMessage, ex.Message, MessageType.Error);
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Hhide.Value = "0";
                ControlFieldListingGrid();                
                RefreshUrl();
            }
        }
        #endregion

        #region Events

        /// <summary>
        /// "Date Range" unlocks the pickers for manual entry. Every other choice has
        /// CalculateApplyDate fill both pickers and lock them.
        /// </summary>
        protected void ddlApplyDate_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ddlApplyDate.SelectedValue == "Date Range")
            {
                rdp_FromDate.Enabled = true;
                rdp_ToDate.Enabled = true;
            }
            else
            {
                CalculateApplyDate();
                rdp_FromDate.Enabled = false;
                rdp_ToDate.Enabled = false;
            }
        }

        #endregion

        #region GridEvents

        /// <summary>
        /// Handles the per-row commands Download, ChangeJob, Status and Rating, then re-searches so
        /// the grid still shows rows after the postback.
        /// </summary>
        protected void gvCandidateLocal_ItemCommand(object source, GridCommandEventArgs e)
        {
            try
            {
                ClientScriptManager cs = Page.ClientScript;
                if (e.CommandName.ToString() == "Download")
                {
                    GridDataItem item = (GridDataItem)e.Item;
                    // Reads the row's key from the grid's DataKeyValues. CND_ID must be one of the
                    // grid's data key names, or ToString on the missing value throws into the
                    // catch.
                    string uniqueID = ((Hashtable)item.OwnerTableView.DataKeyValues[item.ItemIndex])["CND_ID"].ToString();
                    IBLTaskManagement _objRecruitmentBLTask = (IBLTaskManagement)RecruitmentBLFactory.GetCandidate();
                    DataSet outputds = new DataSet();
                    // EscapeSql doubles any single quote, so the id stays inside the quoted SQL
                    // literal.
                    string _strCriteria = " RECT_CANDIDATE.CND_ID='" + EscapeSql(uniqueID) + "'";
                    outputds = (DataSet)_objRecruitmentBLTask.GetTaskbyCriteria(_strCriteria).GetMaster();
                    // A DBNull resume column converts to an empty string, so rows without a file
                    // fall to the "No CV available" branch.
                    if (!string.IsNullOrEmpty(outputds.Tables[0].Rows[0]["CND_RESUMEFILE"].ToString()))
                    {
                        byte[] Content = ((byte[])(outputds.Tables[0].Rows[0]["CND_RESUMEFILE"])); // Get the file
                        // The response is buffered and marked not cacheable, then the raw bytes
                        // are written as an attachment named Resume_<first>_<last>.doc.
                        // Response.End stops the rest of the page from rendering into the file.
                        Response.Buffer = true;
                        Response.Charset = "";
                        Response.Cache.SetCacheability(HttpCacheability.NoCache);
                        Response.ContentType = "text/xml"; // Set it
                        Response.AddHeader("content-disposition", "attachment;filename=" + "Resume_" + outputds.Tables[0].Rows[0]["CND_NAME"].ToString() + "_" + outputds.Tables[0].Rows[0]["CND_LASTNAME"].ToString() + ".doc"); // Add a header
                        Response.BinaryWrite(Content); // Write it.
                        Response.Flush();
                        Response.End();
                    }
                    else
                    {
                        Utilities.SetMessage(this.lblMessage, "No CV available", MessageType.Error);
                        imgsuccess.Visible = false;
                        imgerror.Visible = true;
                    }
                }
                else if (e.CommandName.ToString() == "ChangeJob")
                {
                    // ChangeJob, Status and Rating build the same query string from six data keys
                    // and differ only in the Action value. Each key must exist in DataKeyNames.
                    GridDataItem item = (GridDataItem)e.Item;
                    string uniqueID = ((Hashtable)item.OwnerTableView.DataKeyValues[item.ItemIndex])["CND_ID"].ToString();
                    string uniqueID2 = ((Hashtable)item.OwnerTableView.DataKeyValues[item.ItemIndex])["CND_APPLICATIONSTATE"].ToString();
                    string uniqueID3 = ((Hashtable)item.OwnerTableView.DataKeyValues[item.ItemIndex])["REQ_ID"].ToString();
                    string uniqueID4 = ((Hashtable)item.OwnerTableView.DataKeyValues[item.ItemIndex])["CND_RATING"].ToString();

                    string jd = ((Hashtable)item.OwnerTableView.DataKeyValues[item.ItemIndex])["JD_ID"].ToString();
                    string name = ((Hashtable)item.OwnerTableView.DataKeyValues[item.ItemIndex])["CND_NAME"].ToString();
                    // ScriptUrlValue URL-encodes each value and then escapes it for a JavaScript
                    // string, so a quote or ampersand in, say, a name stays inside the
                    // single-quoted argument and its own query parameter.
                    cs.RegisterClientScriptBlock(this.GetType(), "OpenWindow",
            "OpenSingleChangeWindow('CandidateActions.aspx?Action=ChangeJob&CndId=" + ScriptUrlValue(uniqueID) + "&AppStatus=" + ScriptUrlValue(uniqueID2) + "&ReqId=" + ScriptUrlValue(uniqueID3) + "&Rating=" + ScriptUrlValue(uniqueID4) + "&Jd=" + ScriptUrlValue(jd) + "&Name=" + ScriptUrlValue(name) + "');", true);

                }
                else if (e.CommandName.ToString() == "Status")
                {
                    GridDataItem item = (GridDataItem)e.Item;
                    string uniqueID = ((Hashtable)item.OwnerTableView.DataKeyValues[item.ItemIndex])["CND_ID"].ToString();
                    string uniqueID2 = ((Hashtable)item.OwnerTableView.DataKeyValues[item.ItemIndex])["CND_APPLICATIONSTATE"].ToString();
                    string uniqueID3 = ((Hashtable)item.OwnerTableView.DataKeyValues[item.ItemIndex])["REQ_ID"].ToString();
                    string uniqueID4 = ((Hashtable)item.OwnerTableView.DataKeyValues[item.ItemIndex])["CND_RATING"].ToString();

                    string jd = ((Hashtable)item.OwnerTableView.DataKeyValues[item.ItemIndex])["JD_ID"].ToString();
                    string name = ((Hashtable)item.OwnerTableView.DataKeyValues[item.ItemIndex])["CND_NAME"].ToString();
                    cs.RegisterClientScriptBlock(this.GetType(), "OpenWindow",
            "OpenSingleChangeWindow('CandidateActions.aspx?Action=Status&CndId=" + ScriptUrlValue(uniqueID) + "&AppStatus=" + ScriptUrlValue(uniqueID2) + "&ReqId=" + ScriptUrlValue(uniqueID3) + "&Rating=" + ScriptUrlValue(uniqueID4) + "&Jd=" + ScriptUrlValue(jd) + "&Name=" + ScriptUrlValue(name) + "');", true);
                }
                else if (e.CommandName.ToString() == "Rating")
                {
                    GridDataItem item = (GridDataItem)e.Item;
                    string uniqueID = ((Hashtable)item.OwnerTableView.DataKeyValues[item.ItemIndex])["CND_ID"].ToString();
                    string uniqueID2 = ((Hashtable)item.OwnerTableView.DataKeyValues[item.ItemIndex])["CND_APPLICATIONSTATE"].ToString();
                    string uniqueID3 = ((Hashtable)item.OwnerTableView.DataKeyValues[item.ItemIndex])["REQ_ID"].ToString();
                    string uniqueID4 = ((Hashtable)item.OwnerTableView.DataKeyValues[item.ItemIndex])["CND_RATING"].ToString();

                    string jd = ((Hashtable)item.OwnerTableView.DataKeyValues[item.ItemIndex])["JD_ID"].ToString();
                    string name = ((Hashtable)item.OwnerTableView.DataKeyValues[item.ItemIndex])["CND_NAME"].ToString();
                    cs.RegisterClientScriptBlock(this.GetType(), "OpenWindow",
            "OpenSingleChangeWindow('CandidateActions.aspx?Action=Rating&CndId=" + ScriptUrlValue(uniqueID) + "&AppStatus=" + ScriptUrlValue(uniqueID2) + "&ReqId=" + ScriptUrlValue(uniqueID3) + "&Rating=" + ScriptUrlValue(uniqueID4) + "&Jd=" + ScriptUrlValue(jd) + "&Name=" + ScriptUrlValue(name) + "');", true);
                }
                // Rebinding after every command keeps the grid populated, because the registered
                // script opens a window without navigating away.
                DataSet _ds = new DataSet();
                SearchLocal(_ds);
                this.gvCandidateLocal.DataBind();
            }
            catch (Exception ex)
            {
                DataSet _ds = new DataSet();
                SearchLocal(_ds);
                this.gvCandidateLocal.DataBind();
                Utilities.SetMessage(this.lblMessage, ex.Message, MessageType.Error);
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                RefreshUrl();
            }
        }

        /// <summary>
        /// Telerik calls this when the grid needs data for paging, sorting or page-size changes.
        /// </summary>
        protected void gvCandidateLocal_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            // On the initial load the grid stays empty until a search is run.
            if (e.RebindReason == GridRebindReason.InitialLoad) return;
            DataSet _ds = new DataSet();
            SearchLocal(_ds);
            this.ControlFieldListingGrid();
            // Saves the grid's current page size for this user and the screen name held in
            // HScreenName, so a page-size change persists.
            UXUtilities.InsertScreenSettings(CommonMethods.UserContext.UserID, this.HScreenName.Value, this.gvCandidateLocal.PageSize);
        }

        protected void gvCandidateLocal_ItemDataBound(object sender, GridItemEventArgs e)
        {

        }
        #endregion

        #region=====Local Methods=====
      


        /// <summary>
        /// Closed-job radio buttons are usable only while the closed checkbox is ticked. Unticking
        /// clears them and reloads only currently published requests.
        /// </summary>
        protected void chkClosedJob_CheckedChanged(object sender, EventArgs e)
        {
            if(this.chkClosed.Checked)
            {
                this.rdbAll.Enabled = true;
                this.rdbRecent.Enabled = true;
                this.rdbInitial.Enabled = true;
            }
            else
            {
                this.rdbAll.Enabled = false;
                this.rdbRecent.Enabled = false;
                this.rdbInitial.Enabled = false;
                
                this.rdbAll.Checked=false;
                this.rdbRecent.Checked = false;
                this.rdbInitial.Checked = false;

                this.GetPublishedJobRequestList();

            }

            // "1" keeps the criteria panel open after this postback, since the user is still
            // editing criteria.
            Hhide.Value = "1";
            
            ControlFieldListingGrid();
        }
        /// <summary>
        /// Branches on rdbAll and then rbFuncTeam; every path other than the functional-team one
        /// loads all employees. ClearForm then drops any earlier message.
        /// </summary>
        protected void rbAllEmployee_CheckedChanged(object sender, EventArgs e)
        {
            if(this.rdbAll.Checked==true)
            {
                this.GetAllEmp();
            }
            else if (this.rbFuncTeam.Checked == true)
            {
                this.GetFunctionalEmp();
            }
            else
            {
                this.GetAllEmp();
            }
            this.ClearForm();
        }

        /// <summary>
        /// Loads the administrative team when its radio is checked. Otherwise it falls back to the
        /// functional team or all employees, then clears the message.
        /// </summary>
        protected void rbAdminTeam_CheckedChanged(object sender, EventArgs e)
        {
            if(this.rbAdminTeam.Checked==true)
            {
                this.GetAdminEmp();
            }
            else if (this.rbFuncTeam.Checked == true)
            {
                this.GetFunctionalEmp();
            }
            else
            {
                this.GetAllEmp();
            }

           this.ClearForm();
        }

        /// <summary>
        /// Same fallback chain as the admin handler, with the functional team checked first.
        /// </summary>
        protected void rbFuncTeam_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rbFuncTeam.Checked == true)
            {
                this.GetFunctionalEmp();
            }
            else if (this.rbAdminTeam.Checked == true)
            {
                this.GetAdminEmp();
            }
            else
            {
                this.GetAllEmp();
            }

            this.ClearForm();
        }



        /// <summary>
        /// Reloads the job list limited by the selected range, using the initial or recent variant
        /// according to the checked radio. With neither checked, the list is left as it is.
        /// </summary>
        protected void ddlRequestRange_SelectedIndexChanged(object sender, EventArgs e)
        {
            if(this.rdbInitial.Checked==true)
                this.GetInitialPublishedandClosedJobRequestList(this.ddlRequestRange.SelectedValue);
            else if(this.rdbRecent.Checked==true)
                this.GetRecentPublishedandClosedJobRequestList(this.ddlRequestRange.SelectedValue);
            
            // The dropdown is re-enabled after each change so it stays usable for further ranges.
            this.ddlRequestRange.Enabled = true;
        }

        
        #endregion

        
        #region--Menu--

        /// <summary>
        /// Loads the functional team's attendance for the current week into lsbRequest. The empty
        /// table is still bound so the list clears, and a plain-text message is shown.
        /// </summary>
        private void BindFunctionalTeamToGrid(string _empId)
        {
            IBLEmployeeAttendance objEmpAtt = EssBLFactory.GetEmployeeAttendance();
            string Cri = CurrentWeekAttendanceCriteria();
            // The criteria is a BETWEEN fragment from the start of the week to today, built by
            // CurrentWeekAttendanceCriteria.
            DataSet _ds = (DataSet)objEmpAtt.GetFuncTeamAttendanceByLoginUser(_empId, Cri).GetMaster();
            if(_ds.Tables[0].Rows.Count>0)
            {
                this.lsbRequest.DataSource = _ds.Tables[0];
                this.lsbRequest.DataBind();
            }
            else
            {
                this.lsbRequest.DataSource = _ds.Tables[0];
                this.lsbRequest.DataBind();
                this.lblMessage.Text = "There is no team.";
            }



        }

        /// <summary>
        /// Like the functional-team binder, but sets text and value fields. When there are no rows
        /// it binds null, which clears the list, and shows a message.
        /// </summary>
        private void BindAdminstrativeTeamToGrid(string _empId)
        {
            IBLEmployeeAttendance objEmpAtt = EssBLFactory.GetEmployeeAttendance();
            string Cri = CurrentWeekAttendanceCriteria();
            DataSet _ds = (DataSet)objEmpAtt.GetAdminTeamAttendanceByLoginUser(_empId, Cri).GetMaster();
            if (_ds.Tables[0].Rows.Count > 0)
            {
                this.lsbRequest.DataSource = _ds.Tables[0];
                this.lsbRequest.DataTextField = "EMP_FULLNAME";
                this.lsbRequest.DataValueField = "EMP_ID";
                this.lsbRequest.DataBind();
            }
            else
            {
                this.lsbRequest.DataSource = null;
                this.lsbRequest.DataBind();
                this.lblMessage.Text = "There is no team.";
            }

        }

        /// <summary>
        /// Loads the team list for the signed-in user's employee id from the user context and binds
        /// it only when the DataSet holds a table.
        /// </summary>
        private void BindAllEmployeesToGrid(string _empId)
        {
            IBLEmployee objEmp = SetupBLFactory.GetEmployee();
            IEnvelope objEnv = new Envelope();
            objEnv.SetMaster(CommonMethods.UserContext.EmployeeID);                
            DataSet _ds = (DataSet)objEmp.GetSelectFunctionalToTeam(objEnv).GetMaster();
            if (_ds.Tables.Count > 0)
            {
                this.lsbRequest.DataSource = _ds.Tables[0];
                this.lsbRequest.DataTextField = "EMP_FULLNAME";
                this.lsbRequest.DataValueField = "EMP_ID";
                this.lsbRequest.DataBind();
            }
            
        }
        /// <summary>
        /// Builds " BETWEEN 'start' AND 'today'" in MM/dd/yyyy form. DayOfWeek counts Sunday as 0
        /// and Saturday as 6. The loop steps back dayOfWeek-1 days, so on a Wednesday (3) it steps
        /// back 2 days to Monday. On Monday or Sunday it does not step, and the range is today
        /// alone.
        /// </summary>
        private string CurrentWeekAttendanceCriteria()
        {
            string Criteria = string.Empty;
            DateTime now = DateTime.Now.Date;
            DateTime now2 = DateTime.Now.Date;
            int dayOfWeek = Convert.ToInt32(DateTime.Now.DayOfWeek);
            for (int i = 1; i < dayOfWeek; i++)
            {
                now = now.AddDays(-1);
            }
            Criteria = " BETWEEN '" + now.ToString("MM/dd/yyyy") + "' AND '" + now2.ToString("MM/dd/yyyy") + "'";
            return Criteria;
        }

        /// <summary>
        /// Hides both status icons and blanks the message, used after a team-selection change.
        /// </summary>
        private void ClearForm()
        {
            this.imgsuccess.Visible = false;
            this.imgerror.Visible = false;
            Utilities.SetMessage(this.lblMessage, "", MessageType.Information);
        }

        /// <summary>
        /// Builds a team filter on the functional or administrative job field for the signed-in
        /// employee and binds the attendance rows to lsbRequest.
        /// </summary>
        private void TeamSearch()
        {
            StringBuilder Criteria = new StringBuilder();
            if (rbFuncTeam.Checked)
                Criteria.Append(" PLAC.JBT_ID_FUNC='" + EscapeSql(CommonMethods.UserContext.EmployeeID) + "' AND ");
            else if (rbAdminTeam.Checked)
                Criteria.Append(" PLAC.JBT_ID_ADMIN='" + EscapeSql(CommonMethods.UserContext.EmployeeID) + "' AND ");

            IBLEmployeeAttendance objEmpAtt = EssBLFactory.GetEmployeeAttendance();
            DataSet _ds = new DataSet();
            // A length over 5 means one radio added its clause. Remove(Length-5, 4) deletes "
            // AND", leaving the clause followed by a single space.
            if (Criteria.Length > 5)
            {
                Criteria = Criteria.Remove(Criteria.Length - 5, 4);
                _ds = (DataSet)objEmpAtt.GetTeamAttendaceByCri(Criteria.ToString()).GetMaster();
            }

            this.lsbRequest.DataSource = _ds.Tables[0];
            this.lsbRequest.DataBind();
        }

        /// <summary>
        /// Doubles single quotes for embedding in a quoted SQL literal, for example O'Neil becomes
        /// O''Neil. A null input stays null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Null becomes empty first. UrlEncode then makes the value fit one query parameter, and
        /// JavaScriptStringEncode makes it fit a JavaScript string literal.
        /// </summary>
        private static string ScriptUrlValue(string value)
        {
            return HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(value ?? string.Empty));
        }
        #endregion

        #region Task Manageemet Reated

        private void OnLoad()
        {
            // The master page must contain elements with ids contenttitle and contentcolumn, or
            // the casts return null and the next line throws.
            HtmlGenericControl _lbl = (HtmlGenericControl)Master.FindControl("contenttitle");
            _lbl.InnerText = "Task Management";
            HtmlGenericControl _col = (HtmlGenericControl)Master.FindControl("contentcolumn");
            _col.Visible = true;
            // S must be an integer in the query string; a missing or non-numeric value throws
            // here.
            UXUtilities.ShowMenus(Master, 2, int.Parse(Request.QueryString["S"].ToString()), 3);
            UXUtilities.ShowGroups(Master, 1); 
        }
        #region Write Class
        private void BindData()
        {
            IBLOperations _objRecruitmentBL = RecruitmentBLFactory.GetCandidate();
            IEnvelope _objEnv = new Envelope();
            DataSet _ds = (DataSet)_objRecruitmentBL.GetAll(RecordStatus.All).GetMaster();
        }

        #region CalcuateAge
        /// <summary>
        /// Subtracts one from the year difference when this year's birthday hasn't come yet. For
        /// someone born in August, on a day in March the year difference is reduced by one.
        /// </summary>
        private int CalculateAge(DateTime birthdate)
        {
            int age = DateTime.Now.Year - birthdate.Year;
            if (DateTime.Now.Month < birthdate.Month ||
            (DateTime.Now.Month == birthdate.Month && DateTime.Now.Day < birthdate.Day)) age--;
            return age;
        }
        #endregion



        #region GetMaxCandidateSequenceNo
        /// <summary>
        /// Returns the candidate's highest status-history sequence number as reported by the
        /// candidate business layer.
        /// </summary>
        private int getMaxCandidateSequenceNo(string CND_ID)
        {
            IBLCandidate _objcandidate = RecruitmentBLFactory.GetCandidate();
            return _objcandidate.GetMaxCandidateStatusHistoryID(CND_ID);
        }
        #endregion

        #endregion

        #region--Refresh--

        /// <summary>
        /// Re-applies UXUtilities.Refresh to the three action buttons and redraws the menus and
        /// groups. Both M and S must be integers in the query string, or int.Parse throws.
        /// </summary>
        private void RefreshUrl()
        {
            UXUtilities.Refresh(new LinkButton[] { btnSearch, btnBulk, btnSearchRelevence });
            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"]));
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));
        }
        #endregion

        #region=====Search Methods=====
        /// <summary>
        /// Builds the task search from the selected list items only and merges the result into the
        /// caller's DataSet, which becomes the grid's DataSource. The caller binds it.
        /// </summary>
        private void SearchLocal(DataSet _ds)
        {
            StringBuilder _sbRequest = new StringBuilder();
            IBLTaskManagement _objTaskBL = (IBLTaskManagement)PerformanceBLFactory.GetTaskManagement();
            StringBuilder Criteria = new StringBuilder();
            ListItemCollection _collection = this.lsbRequest.Items;
            foreach (ListItem li in _collection)
            {
                if (li.Selected)
                    _sbRequest.Append("'" + EscapeSql(li.Value.Split(',')[0]) + "',");
            }
            // With E1 and E2 selected, the builder holds "'E1','E2'," and the trailing comma is
            // dropped. After " AND " is added and then trimmed at 577, "'E1','E2' " goes to
            // SelectTaskbyCriteria.
            if (_sbRequest.ToString().EndsWith(","))
            {
                _sbRequest = _sbRequest.Remove(_sbRequest.Length - 1, 1);
                Criteria.Append(_sbRequest.ToString() + " AND ");
            }
            // With nothing selected there is no query, and the grid receives the caller's empty
            // DataSet.
            if (Criteria.Length > 0)
            {
                Criteria = Criteria.Remove(Criteria.Length - 5, 4);
                _ds.Merge((DataSet)_objTaskBL.SelectTaskbyCriteria(Criteria.ToString()).GetMaster());
            }

            if (_ds != null) if (_ds.Tables.Count > 0) if (_ds.Tables[0].Rows.Count > 0)
            {
                // Compares each row with the next by EMP_ID and removes the earlier one on a
                // match, stepping j back to recheck. Rows E1,E1,E2 become E1,E2. Only neighbouring
                // duplicates are collapsed, so the order returned by the business layer decides
                // what merges.
                for (int j = 0; j < _ds.Tables[0].Rows.Count - 1; j++)
                {
                    DataRow _r = _ds.Tables[0].Rows[j];
                    if ((_r["EMP_ID"]).ToString() == _ds.Tables[0].Rows[j + 1]["EMP_ID"].ToString())
                    {
                        _ds.Tables[0].Rows.RemoveAt(j);
                        j--;
                    }
                }
            }
            this.gvCandidateLocal.DataSource = _ds;
        }
        #endregion
        #region=====Populate Methods=====
        /// <summary>
        /// Each call reloads lsbRequest. GetPublishedJobRequestList runs last and clears the items
        /// itself, so after this method the list holds the published job requests.
        /// </summary>
        private void PopulateForm()
        {
            BindTodaysDate();
            this.GetAllEmp();
            this.GetFunctionalEmp();
            this.GetAdminEmp();
            this.GetPublishedJobRequestList();
        }
        #endregion
        #region=====Bind Methods =====

        private void BindStatus()
        {
        }

        /// <summary>
        /// Clears and binds every employee for workflow use, with EMP_FULLNAME as text and EMP_ID
        /// as value.
        /// </summary>
        private void GetAllEmployees()
        {
            this.lsbRequest.Items.Clear();
            IBLEmployee _bllEmployee = SetupBLFactory.GetEmployee();
            DataSet _ds = (DataSet)_bllEmployee.GetEmployeeFullNameForWorkFlow().GetMaster();
            this.lsbRequest.DataSource = _ds.Tables[0];
            this.lsbRequest.DataTextField = "EMP_FULLNAME";
            this.lsbRequest.DataValueField = "EMP_ID";
            this.lsbRequest.DataBind();
        }

        /// <summary>
        /// Binds the signed-in employee's functional team, with EMPFULLNAME as text and EMP_ID as
        /// value. That EMP_ID is what SearchLocal sends as the id.
        /// </summary>
        private void GetFunctionalEmp()
        {
            IBLEmployee _bllEmployee = SetupBLFactory.GetEmployee();
            IEnvelope _objEnv = new Envelope();
            _objEnv.SetMaster(CommonMethods.UserContext.EmployeeID);
            DataSet _ds = (DataSet)_bllEmployee.GetSelectFunctionalToTeam(_objEnv).GetMaster();
            this.lsbRequest.DataSource = _ds.Tables[0];
            this.lsbRequest.DataTextField = "EMPFULLNAME";
            this.lsbRequest.DataValueField = "EMP_ID";
            this.lsbRequest.DataBind();
        }
        /// <summary>
        /// Same binding as GetFunctionalEmp, using the administrative-team query.
        /// </summary>
        private void GetAdminEmp()
        {
            IBLEmployee _bllEmployee = SetupBLFactory.GetEmployee();
             IEnvelope _objEnv = new Envelope();
            _objEnv.SetMaster(CommonMethods.UserContext.EmployeeID);
            DataSet _ds = (DataSet)_bllEmployee.GetSelectAdminstrativeToTeam(_objEnv).GetMaster();
            this.lsbRequest.DataSource = _ds.Tables[0];
            this.lsbRequest.DataTextField = "EMPFULLNAME";
            this.lsbRequest.DataValueField = "EMP_ID";
            this.lsbRequest.DataBind();
        }
        /// <summary>
        /// Same binding, using the query for all admin employees visible to the signed-in user.
        /// </summary>
        private void GetAllEmp()
        {
            IBLEmployee _bllEmployee = SetupBLFactory.GetEmployee();
            IEnvelope _objEnv = new Envelope();
            _objEnv.SetMaster(CommonMethods.UserContext.EmployeeID);
            DataSet _ds = (DataSet)_bllEmployee.GetSelectAllAdminEmployees(_objEnv).GetMaster();
            this.lsbRequest.DataSource = _ds.Tables[0];
            this.lsbRequest.DataTextField = "EMPFULLNAME";
            this.lsbRequest.DataValueField = "EMP_ID";
            this.lsbRequest.DataBind();
        }
        private void BindApplicationStatus()
        {
            IBLCandidate _objReqBL = RecruitmentBLFactory.GetCandidate();
            IEnvelope _objEnv = new Envelope();
            DataSet _ds = (DataSet)_objReqBL.GetCandidateAppStatus("CM").GetMaster();
        }
      /// <summary>
      /// Rebuilds the list with "Without Job" first and then each currently published request. Each
      /// item's text is "Title ( REQ_ID )" and its value is "REQ_ID,REQ_HCM_REF_NO".
      /// </summary>
      private void GetPublishedJobRequestList()
        {
            this.lsbRequest.Items.Clear();
                // "Without Job" sits at index 0 so it stays first. Its value's first part, "0", is
                // the id SearchLocal sends for it.
                this.lsbRequest.Items.Insert(0,new ListItem("Without Job", "0,HRMS2WJ_NOJOB"));
                IBLRequest _objReqBL = RecruitmentBLFactory.GetRequest();
                DataSet _ds = (DataSet)_objReqBL.GetCurrentPublished().GetMaster();
                if (_ds!=null)
                    if (_ds.Tables.Count > 0)
                    {
                        if (_ds.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow dr in _ds.Tables[0].Rows)
                              this.lsbRequest.Items.Add(new ListItem((dr["JD_TITLE"]).ToString() + " ( " + ((dr["REQ_ID"]).ToString()) + " )", (dr["REQ_ID"]).ToString() + "," + (dr["REQ_HCM_REF_NO"]).ToString()));
                        }
                    }
        }
        /// <summary>
        /// Same list layout as GetPublishedJobRequestList, filled from published and closed
        /// requests.
        /// </summary>
        private void GetPublishedandClosedJobRequestList()
        {
            this.lsbRequest.Items.Clear();
            this.lsbRequest.Items.Insert(0, new ListItem("Without Job", "0,HRMS2WJ_NOJOB"));
            
            IBLRequest _objReqBL = RecruitmentBLFactory.GetRequest();
            DataSet _ds = (DataSet)_objReqBL.GetCurrentPublishedandClosed().GetMaster();
            if (_ds != null)
                if (_ds.Tables.Count > 0)
                {
                    if (_ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in _ds.Tables[0].Rows)
                            this.lsbRequest.Items.Add(new ListItem((dr["JD_TITLE"]).ToString() + " ( " + ((dr["REQ_ID"]).ToString()) + " )", (dr["REQ_ID"]).ToString() + "," + (dr["REQ_HCM_REF_NO"]).ToString()));
                    }
                }
        }

        /// <summary>
        /// Same list layout, filled from published and closed requests limited by _no as passed
        /// from ddlRequestRange's value.
        /// </summary>
        private void GetInitialPublishedandClosedJobRequestList(string _no)
        {
            this.lsbRequest.Items.Clear();
            this.lsbRequest.Items.Insert(0, new ListItem("Without Job", "0,HRMS2WJ_NOJOB"));
            IBLRequest _objReqBL = RecruitmentBLFactory.GetRequest();
            DataSet _ds = (DataSet)_objReqBL.GetInitailPublishedandClosed(_no).GetMaster();
            if (_ds != null)
                if (_ds.Tables.Count > 0)
                {
                    if (_ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in _ds.Tables[0].Rows)
                            this.lsbRequest.Items.Add(new ListItem((dr["JD_TITLE"]).ToString() + " ( " + ((dr["REQ_ID"]).ToString()) + " )", (dr["REQ_ID"]).ToString() + "," + (dr["REQ_HCM_REF_NO"]).ToString()));
                    }
                }
        }
        /// <summary>
        /// Same list layout, using the recent variant with the same _no limit.
        /// </summary>
        private void GetRecentPublishedandClosedJobRequestList(string _no)
        {
            this.lsbRequest.Items.Clear();
            this.lsbRequest.Items.Insert(0, new ListItem("Without Job", "0,HRMS2WJ_NOJOB"));
            IBLRequest _objReqBL = RecruitmentBLFactory.GetRequest();
            DataSet _ds = (DataSet)_objReqBL.GetRecentPublishedandClosed(_no).GetMaster();
            if (_ds != null)
                if (_ds.Tables.Count > 0)
                {
                    if (_ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in _ds.Tables[0].Rows)
                            this.lsbRequest.Items.Add(new ListItem((dr["JD_TITLE"]).ToString() + " ( " + ((dr["REQ_ID"]).ToString()) + " )", (dr["REQ_ID"]).ToString() + "," + (dr["REQ_HCM_REF_NO"]).ToString()));
                    }
                }
        }
        /// <summary>
        /// Wraps the reference number in an envelope and returns the business layer's DataSet for
        /// it.
        /// </summary>
        private DataSet GetRequestID(string HcmRefNo)
        {
            IBLRequest _objReqBL = RecruitmentBLFactory.GetRequest();
            IEnvelope _objEnv = new Envelope();
            DataSet _ds = new DataSet();
            _objEnv.SetMaster(HcmRefNo);
            return _ds = (DataSet)(_objReqBL.GetRequestIDByReFNO(_objEnv).GetMaster());
          
        }
        #endregion
        #region Class Methods
        /// <summary>
        /// Turns ddlApplyDate's choice into a "Between 'from' AND 'to'" string in MM/dd/yyyy form
        /// and sets both pickers to the same range. It returns an empty string for an unknown
        /// choice or a Date Range with both pickers empty.
        /// </summary>
        private string CalculateApplyDate()
        {
            string _Criteria = string.Empty;
            if (ddlApplyDate.SelectedValue == "Today")
            {
                // Formatting and parsing back keeps the date only, so the pickers get midnight of
                // today.
                _Criteria = DateTime.Now.ToString("MM/dd/yyyy");
                this.rdp_FromDate.SelectedDate = Convert.ToDateTime(_Criteria);
                this.rdp_ToDate.SelectedDate = Convert.ToDateTime(_Criteria);
                _Criteria = "Between '" + (_Criteria).ToString() + "' AND '" + (_Criteria).ToString() + "'";
            }

            else if (ddlApplyDate.SelectedValue == "Yesterday")
            {
                DateTime _current = DateTime.Now;
                _current = _current.AddDays(-1);
                _Criteria = _current.ToString("MM/dd/yyyy");
                this.rdp_FromDate.SelectedDate = Convert.ToDateTime(_Criteria);
                this.rdp_ToDate.SelectedDate = Convert.ToDateTime(_Criteria);

                _Criteria = "Between '" + (_Criteria).ToString() + "' AND '" + (_Criteria).ToString() + "'";
            }

            else if (ddlApplyDate.SelectedValue == "Last Week")
            {
                // Last Week always ends on the Sunday before the current week. Monday steps back 1
                // day, Tuesday 2, and so on to Sunday 7, and the start is 6 days before that end.
                // On a Thursday, 4 days back gives Sunday and 6 more give the Monday before it.
                DayOfWeek _dayofWeek = DateTime.Now.DayOfWeek;
                if ((_dayofWeek).ToString().ToLower() == "Monday".ToLower())
                {
                    DateTime _todate = DateTime.Now;
                    _todate = _todate.AddDays(-1);

                    DateTime _fromdate = (_todate).AddDays(-6);

                    _Criteria = "Between '" + (_fromdate.ToString("MM/dd/yyyy")).ToString() + "' AND '" + (_todate.ToString("MM/dd/yyyy")).ToString() + "'";
                    this.rdp_FromDate.SelectedDate = Convert.ToDateTime(_fromdate);
                    this.rdp_ToDate.SelectedDate = Convert.ToDateTime(_todate);
                }
                else if ((_dayofWeek).ToString().ToLower() == "Tuesday".ToLower())
                {
                    DateTime _todate = DateTime.Now;
                    _todate = _todate.AddDays(-2);

                    DateTime _fromdate = (_todate).AddDays(-6);

                    _Criteria = "Between '" + (_fromdate.ToString("MM/dd/yyyy")).ToString() + "' AND '" + (_todate.ToString("MM/dd/yyyy")).ToString() + "'";
                    this.rdp_FromDate.SelectedDate = Convert.ToDateTime(_fromdate);
                    this.rdp_ToDate.SelectedDate = Convert.ToDateTime(_todate);
                }
                else if ((_dayofWeek).ToString().ToLower() == "Wednesday".ToLower())
                {
                    DateTime _todate = DateTime.Now;
                    _todate = _todate.AddDays(-3);

                    DateTime _fromdate = (_todate).AddDays(-6);

                    _Criteria = "Between '" + (_fromdate.ToString("MM/dd/yyyy")).ToString() + "' AND '" + (_todate.ToString("MM/dd/yyyy")).ToString() + "'";
                    this.rdp_FromDate.SelectedDate = Convert.ToDateTime(_fromdate);
                    this.rdp_ToDate.SelectedDate = Convert.ToDateTime(_todate);
                }
                else if ((_dayofWeek).ToString().ToLower() == "Thursday".ToLower())
                {
                    DateTime _todate = DateTime.Now;
                    _todate = _todate.AddDays(-4);

                    DateTime _fromdate = (_todate).AddDays(-6);

                    _Criteria = "Between '" + (_fromdate.ToString("MM/dd/yyyy")).ToString() + "' AND '" + (_todate.ToString("MM/dd/yyyy")).ToString() + "'";
                    this.rdp_FromDate.SelectedDate = Convert.ToDateTime(_fromdate);
                    this.rdp_ToDate.SelectedDate = Convert.ToDateTime(_todate);
                }
                else if ((_dayofWeek).ToString().ToLower() == "Friday".ToLower())
                {
                    DateTime _todate = DateTime.Now;
                    _todate = _todate.AddDays(-5);

                    DateTime _fromdate = (_todate).AddDays(-6);

                    _Criteria = "Between '" + (_fromdate.ToString("MM/dd/yyyy")).ToString() + "' AND '" + (_todate.ToString("MM/dd/yyyy")).ToString() + "'";
                    this.rdp_FromDate.SelectedDate = Convert.ToDateTime(_fromdate);
                    this.rdp_ToDate.SelectedDate = Convert.ToDateTime(_todate);
                }
                else if ((_dayofWeek).ToString().ToLower() == "Saturday".ToLower())
                {
                    DateTime _todate = DateTime.Now;
                    _todate = _todate.AddDays(-6);

                    DateTime _fromdate = (_todate).AddDays(-6);

                    _Criteria = "Between '" + (_fromdate.ToString("MM/dd/yyyy")).ToString() + "' AND '" + (_todate.ToString("MM/dd/yyyy")).ToString() + "'";
                    this.rdp_FromDate.SelectedDate = Convert.ToDateTime(_fromdate);
                    this.rdp_ToDate.SelectedDate = Convert.ToDateTime(_todate);
                }
                else if ((_dayofWeek).ToString().ToLower() == "Sunday".ToLower())
                {
                    DateTime _todate = DateTime.Now;
                    _todate = _todate.AddDays(-7);

                    DateTime _fromdate = (_todate).AddDays(-6);

                    _Criteria = "Between '" + (_fromdate.ToString("MM/dd/yyyy")).ToString() + "' AND '" + (_todate.ToString("MM/dd/yyyy")).ToString() + "'";
                    this.rdp_FromDate.SelectedDate = Convert.ToDateTime(_fromdate);
                    this.rdp_ToDate.SelectedDate = Convert.ToDateTime(_todate);
                }
             }

            else if (ddlApplyDate.SelectedValue == "This Week")
            {
                DayOfWeek _dayofWeek = DateTime.Now.DayOfWeek;
                if ((_dayofWeek).ToString().ToLower() == "Monday".ToLower())
                {
                    // This Week runs Monday to Sunday around today. Monday starts today, Tuesday
                    // steps back 1, up to Sunday stepping back 6, and the end is 6 days after the
                    // start. The pickers keep the current time of day.
                    DateTime _fromdate = DateTime.Now;

                    DateTime _todate = (_fromdate).AddDays(6);
                    _Criteria = "Between '" + (_fromdate.ToString("MM/dd/yyyy")).ToString() + "' AND '" + (_todate.ToString("MM/dd/yyyy")).ToString() + "'";
                    this.rdp_FromDate.SelectedDate = Convert.ToDateTime(_fromdate);
                    this.rdp_ToDate.SelectedDate = Convert.ToDateTime(_todate);
                }
                else if ((_dayofWeek).ToString().ToLower() == "Tuesday".ToLower())
                {
                    DateTime _current = DateTime.Now;
                    DateTime _fromdate = _current.AddDays(-1);
                    DateTime _todate = (_fromdate).AddDays(6);
                    _Criteria = "Between '" + (_fromdate.ToString("MM/dd/yyyy")).ToString() + "' AND '" + (_todate.ToString("MM/dd/yyyy")).ToString() + "'";
                    this.rdp_FromDate.SelectedDate = Convert.ToDateTime(_fromdate);
                    this.rdp_ToDate.SelectedDate = Convert.ToDateTime(_todate);

                }
                else if ((_dayofWeek).ToString().ToLower() == "Wednesday".ToLower())
                {
                    DateTime _current = DateTime.Now;
                    DateTime _fromdate = _current.AddDays(-2);
                    DateTime _todate = (_fromdate).AddDays(6);
                    _Criteria = "Between '" + (_fromdate.ToString("MM/dd/yyyy")).ToString() + "' AND '" + (_todate.ToString("MM/dd/yyyy")).ToString() + "'";
                    this.rdp_FromDate.SelectedDate = Convert.ToDateTime(_fromdate);
                    this.rdp_ToDate.SelectedDate = Convert.ToDateTime(_todate);
                }
                else if ((_dayofWeek).ToString().ToLower() == "Thursday".ToLower())
                {
                    DateTime _current = DateTime.Now;
                    DateTime _fromdate = _current.AddDays(-3);
                    DateTime _todate = (_fromdate).AddDays(6);
                    _Criteria = "Between '" + (_fromdate.ToString("MM/dd/yyyy")).ToString() + "' AND '" + (_todate.ToString("MM/dd/yyyy")).ToString() + "'";
                    this.rdp_FromDate.SelectedDate = Convert.ToDateTime(_fromdate);
                    this.rdp_ToDate.SelectedDate = Convert.ToDateTime(_todate);
                }
                else if ((_dayofWeek).ToString().ToLower() == "Friday".ToLower())
                {
                    DateTime _current = DateTime.Now;
                    DateTime _fromdate = _current.AddDays(-4);
                    DateTime _todate = (_fromdate).AddDays(6);
                    _Criteria = "Between '" + (_fromdate.ToString("MM/dd/yyyy")).ToString() + "' AND '" + (_todate.ToString("MM/dd/yyyy")).ToString() + "'";
                    this.rdp_FromDate.SelectedDate = Convert.ToDateTime(_fromdate);
                    this.rdp_ToDate.SelectedDate = Convert.ToDateTime(_todate);
                }
                else if ((_dayofWeek).ToString().ToLower() == "Saturday".ToLower())
                {
                    DateTime _current = DateTime.Now;
                    DateTime _fromdate = _current.AddDays(-5);
                    DateTime _todate = (_fromdate).AddDays(6);
                    _Criteria = "Between '" + (_fromdate.ToString("MM/dd/yyyy")).ToString() + "' AND '" + (_todate.ToString("MM/dd/yyyy")).ToString() + "'";
                    this.rdp_FromDate.SelectedDate = Convert.ToDateTime(_fromdate);
                    this.rdp_ToDate.SelectedDate = Convert.ToDateTime(_todate);
                }
                else if ((_dayofWeek).ToString().ToLower() == "Sunday".ToLower())
                {
                    DateTime _current = DateTime.Now;
                    DateTime _fromdate = _current.AddDays(-6);
                    DateTime _todate = (_fromdate).AddDays(6);
                    _Criteria = "Between '" + (_fromdate.ToString("MM/dd/yyyy")).ToString() + "' AND '" + (_todate.ToString("MM/dd/yyyy")).ToString() + "'";
                    this.rdp_FromDate.SelectedDate = Convert.ToDateTime(_fromdate);
                    this.rdp_ToDate.SelectedDate = Convert.ToDateTime(_todate);
                }
            }

            else if (ddlApplyDate.SelectedValue == "This Month")
            {
                DateTime now = DateTime.Now;
                // On the 17th, subtracting 16 days gives the 1st. Adding a month keeps the day
                // number where it exists, and subtracting that many days lands on the last day of
                // the current month.
                var startOfMonth = now.AddDays(-(now.Day - 1));
                now = now.AddMonths(1);
                var lastDayOfMonth = now.AddDays(-(now.Day));

                _Criteria = "Between '" + (startOfMonth.ToString("MM/dd/yyyy")).ToString() + "' AND '" + (lastDayOfMonth.ToString("MM/dd/yyyy")).ToString() + "'";
                this.rdp_FromDate.SelectedDate = Convert.ToDateTime(startOfMonth);
                this.rdp_ToDate.SelectedDate = Convert.ToDateTime(lastDayOfMonth);
            }

            else if (ddlApplyDate.SelectedValue == "Last Month")
            {
                DateTime now = DateTime.Now;

                // When a 31st follows a 28-day month, AddMonths(-1) clamps to the 28th and the
                // start becomes the 1st. Adding a month gives the 28th again, and subtracting 28
                // days gives the 28th of the previous month, its last day.
                now = now.AddMonths(-1);
                var startOfMonth = now.AddDays(-(now.Day - 1));
                now = now.AddMonths(1);
                var lastDayOfMonth = now.AddDays(-(now.Day));

                _Criteria = "Between '" + (startOfMonth.ToString("MM/dd/yyyy")).ToString() + "' AND '" + (lastDayOfMonth.ToString("MM/dd/yyyy")).ToString() + "'";
                this.rdp_FromDate.SelectedDate = Convert.ToDateTime(startOfMonth);
                this.rdp_ToDate.SelectedDate = Convert.ToDateTime(lastDayOfMonth);
            }

            else if (ddlApplyDate.SelectedValue == "Date Range")
            {
                DateTime _from = new DateTime();
                DateTime _to = new DateTime();
                // An unset picker's SelectedDate is null, and Convert.ToDateTime of null returns
                // DateTime.MinValue, which the 01-01-0001 comparison catches.
                _from = Convert.ToDateTime(rdp_FromDate.SelectedDate);
                _to = Convert.ToDateTime(rdp_ToDate.SelectedDate);
                if (_from != Convert.ToDateTime("01-01-0001") && _to != Convert.ToDateTime("01-01-0001"))
                {
                    _Criteria = "Between '" + Convert.ToDateTime(rdp_FromDate.SelectedDate).ToString("MM/dd/yyyy") + "' AND '" + Convert.ToDateTime(rdp_ToDate.SelectedDate).ToString("MM/dd/yyyy") + "'";
                }

                else
                {
                    // With only one end set, the range is that single day. If only To is set, that
                    // branch runs last and wins.
                    if (_from != Convert.ToDateTime("01-01-0001"))
                        _Criteria = "Between '" + Convert.ToDateTime(rdp_FromDate.SelectedDate).ToString("MM/dd/yyyy") + "' AND '" + Convert.ToDateTime(rdp_FromDate.SelectedDate).ToString("MM/dd/yyyy") + "'";
                    if (_to != Convert.ToDateTime("01-01-0001"))
                        _Criteria = "Between '" + Convert.ToDateTime(rdp_ToDate.SelectedDate).ToString("MM/dd/yyyy") + "' AND '" + Convert.ToDateTime(rdp_ToDate.SelectedDate).ToString("MM/dd/yyyy") + "'";
                }
            }
            return _Criteria;
        }
        #endregion

        /// <summary>
        /// Starts both pickers at the current moment so the date fields are never blank on first
        /// load.
        /// </summary>
        private void BindTodaysDate()
        {
            this.rdp_FromDate.SelectedDate = DateTime.Now;
            this.rdp_ToDate.SelectedDate = DateTime.Now;
        }

        #region BulkOperation

        /// <summary>
        /// Validates that at least one row is checked, copies the checked rows into a fresh table
        /// cached under "DT", rebinds the grid and opens the bulk window.
        /// </summary>
        private void BulkOperation()
        {
            ICacheManager _SessionCache = CacheFactory.GetCacheManager();

            DataTable dtCandidateCache = CreateCandidateDataTable();
            int _count = 0;

            foreach (GridDataItem item in gvCandidateLocal.Items)
            {
                CheckBox chk = item.FindControl("chkCandidate") as CheckBox;
                if (chk.Checked)
                    _count = _count + 1;
            }

            // The first pass only counts checked rows so the validation error is raised before
            // anything is cached. A row without a chkCandidate checkbox makes chk null and throws.
            if (_count == 0) throw new Exception("Please select candidate.");

            foreach (GridDataItem item in gvCandidateLocal.Items)
            {
                CheckBox chk = item.FindControl("chkCandidate") as CheckBox;
                if (chk.Checked)
                {
                    DataRow dr = dtCandidateCache.NewRow();
                    // Reads rendered cell text by column unique name, so each of these six columns
                    // must exist in the grid.
                    dr["CND_ID"] = item["CND_ID"].Text;
                    dr["CND_APPLICATIONSTATE"] = item["CND_APPLICATIONSTATE"].Text;
                    dr["REQ_ID"] = item["REQ_ID"].Text;
                    dr["CND_RATING"] = item["CND_RATING"].Text;
                    dr["JD_ID"] = item["JD_ID"].Text;
                    dr["CND_NAME"] = item["CND_NAME"].Text;
                    dtCandidateCache.Rows.Add(dr);
                }

            }
            // Any previous bulk selection is removed first so the cache holds only this selection.
            if (_SessionCache.Contains(CommonMethods.CacheKey("DT"))) _SessionCache.Remove(CommonMethods.CacheKey("DT"));
            _SessionCache.Add(CommonMethods.CacheKey("DT"), dtCandidateCache);
            DataSet _ds = new DataSet();
            SearchLocal(_ds);
            this.gvCandidateLocal.DataBind();
            ClientScriptManager cs = Page.ClientScript;
            // The bulk window gets fixed placeholder query values, since the selected rows are in
            // the cached table.
            cs.RegisterClientScriptBlock(this.GetType(), "OpenWindow",
            "OpenBulkWindow('CandidateActions.aspx?Action=Bulk&CndId=0&AppStatus=0&ReqId=0&Rating=0Jd=0&Name=0');", true);
        }

        /// <summary>
        /// Builds a table with six untyped columns, which default to string and match the cell
        /// texts BulkOperation copies.
        /// </summary>
        private DataTable CreateCandidateDataTable()
        {
            DataTable dt = new DataTable();
            DataColumn CND_ID = new DataColumn("CND_ID");
            DataColumn CND_APPLICATIONSTATE = new DataColumn("CND_APPLICATIONSTATE");
            DataColumn REQ_ID = new DataColumn("REQ_ID");
            DataColumn CND_RATING = new DataColumn("CND_RATING");
            DataColumn JD_ID = new DataColumn("JD_ID");
            DataColumn CND_NAME = new DataColumn("CND_NAME");



            dt.Columns.Add(CND_ID);
            dt.Columns.Add(CND_APPLICATIONSTATE);
            dt.Columns.Add(REQ_ID);
            dt.Columns.Add(CND_RATING);
            dt.Columns.Add(JD_ID);
            dt.Columns.Add(CND_NAME);


            return dt;
        }

        #endregion

        #region SessionCaching

        /// <summary>
        /// Replaces the cached search state. It removes the entries the managers hold under their
        /// keys, then stores the DataSet, the list selection, the apply-date choice and the from
        /// date.
        /// </summary>
        private void CacheDSAndCri(DataSet _ds)
        {
            int _countForRequest = 0;
            if (_objDs.Contains(CommonMethods.CacheKey("DS"))) _objDs.Remove(CommonMethods.CacheKey("DS"));
            if (_objRequest.Contains(CommonMethods.CacheKey("Request"))) _objRequest.Remove(CommonMethods.CacheKey("Request"));
            if (_objApplyDate.Contains(CommonMethods.CacheKey("ApplyDate"))) _objApplyDate.Remove(CommonMethods.CacheKey("ApplyDate"));
            if (_objDateFrom.Contains(CommonMethods.CacheKey("DateFrom"))) _objDateFrom.Remove(CommonMethods.CacheKey("DateFrom"));
            if (_objDateTo.Contains(CommonMethods.CacheKey("DateTo"))) _objDateTo.Remove(CommonMethods.CacheKey("DateTo"));
            if (_objInstitute.Contains(CommonMethods.CacheKey("Institute"))) _objInstitute.Remove(CommonMethods.CacheKey("Institute"));
            if (_objCPGA.Contains(CommonMethods.CacheKey("CGPA"))) _objCPGA.Remove(CommonMethods.CacheKey("CGPA"));
            if (_objQual.Contains(CommonMethods.CacheKey("Qual"))) _objQual.Remove(CommonMethods.CacheKey("Qual"));
            if (_objExp.Contains(CommonMethods.CacheKey("Exp"))) _objExp.Remove(CommonMethods.CacheKey("Exp"));
            if (_objExpValue.Contains(CommonMethods.CacheKey("ExpValue"))) _objExpValue.Remove(CommonMethods.CacheKey("ExpValue"));
            if (_objIndustry.Contains(CommonMethods.CacheKey("Industry"))) _objIndustry.Remove(CommonMethods.CacheKey("Industry"));
            if (_objSalaryFrom.Contains(CommonMethods.CacheKey("SalaryFrom"))) _objSalaryFrom.Remove(CommonMethods.CacheKey("SalaryFrom"));
            if (_objSalaryTo.Contains(CommonMethods.CacheKey("SalaryTo"))) _objSalaryTo.Remove(CommonMethods.CacheKey("SalaryTo"));
            if (_objName.Contains(CommonMethods.CacheKey("Name"))) _objName.Remove(CommonMethods.CacheKey("Name"));
            if (_objEmail.Contains(CommonMethods.CacheKey("Email"))) _objEmail.Remove(CommonMethods.CacheKey("Email"));
            if (_objGender.Contains(CommonMethods.CacheKey("Gender"))) _objGender.Remove(CommonMethods.CacheKey("Gender"));
            if (_objAge.Contains(CommonMethods.CacheKey("Age"))) _objAge.Remove(CommonMethods.CacheKey("Age"));
            if (_objStatus.Contains(CommonMethods.CacheKey("Status"))) _objStatus.Remove(CommonMethods.CacheKey("Status"));
            if (_objRating.Contains(CommonMethods.CacheKey("Rating"))) _objRating.Remove(CommonMethods.CacheKey("Rating"));

            _objDs.Add(CommonMethods.CacheKey("DS"), _ds);

            // Placeholder for unselected items. Its value "0" matches neither an employee id nor
            // the "0,HRMS2WJ_NOJOB" job value, so it never reselects anything.
            ListItem _li = new ListItem();
            _li.Text = "0";
            _li.Value = "0";
            ListItemCollection _collection = this.lsbRequest.Items;
            // The array keeps one slot per list item, with selected items in their own positions
            // and the placeholder everywhere else. Three items with only the middle one selected
            // store placeholder, item, placeholder.
            ListItem[] _ColToArray = new ListItem[_collection.Count];
            foreach (ListItem li in _collection)
            {
                if (li.Selected)
                    _ColToArray[_countForRequest] = li;
                else
                    _ColToArray[_countForRequest] = _li;
                _countForRequest = _countForRequest + 1;
            }
            if(_ColToArray.Length>0)
            _objRequest.Add(CommonMethods.CacheKey("Request"), _ColToArray);

            _objApplyDate.Add(CommonMethods.CacheKey("ApplyDate"), this.ddlApplyDate.SelectedValue);

            // A null SelectedDate gives an empty string from ToString, so an unset picker stores
            // no from date.
            if (!string.IsNullOrEmpty(this.rdp_FromDate.SelectedDate.ToString()))
                _objDateFrom.Add(CommonMethods.CacheKey("DateFrom"), this.rdp_FromDate.SelectedDate.ToString());
        }

        /// <summary>
        /// Restores the cached selection by matching list values. An item is selected when any
        /// cached entry has the same non-empty value.
        /// </summary>
        private void BindSelectedRequestItems()
        {
            ListItem[] _lsbRs = (ListItem[])_objRequest.GetData(CommonMethods.CacheKey("Request"));
            // Multiple mode is set first because several items may be marked selected.
            lsbRequest.SelectionMode = ListSelectionMode.Multiple; ;
            foreach (ListItem li in lsbRequest.Items)
            {
                foreach (ListItem li2 in _lsbRs)
                {
                    if (!string.IsNullOrEmpty(li2.Value))
                    {
                        if (li.Value == li2.Value)
                        {
                            li.Selected = true;                            
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Applies the saved page size for this screen and user. A returned 0 means none is saved,
        /// and the grid keeps its own size.
        /// </summary>
        private void SetScreenSettings(string _screenName, string _userId)
        {
            int _index = UXUtilities.SelectScreenSettings(_screenName, _userId);
            if (_index != 0)
                this.gvCandidateLocal.PageSize = _index;
        }
        #endregion

        #region PageIndex

        /// <summary>
        /// Hhide "1" shows the criteria panel and the collapse link. Any other value hides the
        /// panel and shows the expand link.
        /// </summary>
        private void ControlFieldListingGrid()
        {
            if (Hhide.Value == "1")
            {
                divAllCri.Style["display"] = "";
                hide.Style["display"] = "";
                show.Style["display"] = "none";
                    
            }
            else
            {
                divAllCri.Style["display"] = "none";
                hide.Style["display"] = "none";
                show.Style["display"] = "";
            }
        }

        #endregion

        #region--For Authorize--

        /// <summary>
        /// True when the admin-group query returns at least one row for the employee. The DataSet
        /// must contain a table.
        /// </summary>
        private bool CheckAdminGroup(string EMP_ID)
        {
            IBLEmployeeGroup _objEmpGroup = SetupBLFactory.GetEmployeeGroup();
            IEnvelope _objEnv = new Envelope();
            _objEnv.SetMaster(EMP_ID);
            DataSet _ds = (DataSet)_objEmpGroup.GetAdminGroupEmployeeByID(_objEnv).GetMaster();

            if (_ds.Tables[0].Rows.Count > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// True when the employee has at least one administrative-team member.
        /// </summary>
        private bool CheckAdmintratorTeam(string EMP_ID)
        {
            IBLEmployee _objEmpGroup = SetupBLFactory.GetEmployee();
            IEnvelope _objEnv = new Envelope();
            _objEnv.SetMaster(EMP_ID);
            DataSet _ds = (DataSet)_objEmpGroup.GetSelectAdminstrativeToTeam(_objEnv).GetMaster();

            if (_ds.Tables[0].Rows.Count > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Shows the all-employee option to admin-group members or to anyone with an administrative
        /// team. Otherwise its visibility stays as the markup sets it.
        /// </summary>
        private void CheckLoginUserHasTeamToShowAttendance()
        {
            if (CheckAdminGroup(CommonMethods.UserContext.EmployeeID))
            {
                this.rbAllEmployee.Visible = true;
            }
            else
                if (CheckAdmintratorTeam(CommonMethods.UserContext.EmployeeID))
                {
                    this.rbAllEmployee.Visible = true;
                }
        }

        #endregion

     
        #endregion

    }
}
