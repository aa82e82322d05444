/*
 * Builds a recruitment page for the signed-in user: on first load it sets up the master page menus
 * from the M and S query values and binds the user's pending candidates to one repeater. Hiring
 * requests are gathered separately by GetAllRequestExceptClosed, which is reached through the
 * GetJobs handler or the two department methods. That method walks each request's workflow stages,
 * keeps the stages where the current user is an actor, and builds rows in an in-memory table. The
 * table, the candidate list and the paging counters live in ViewState, so they survive postbacks.
 * The request rows are merged per request, sorted with action-needed rows first and bound to
 * rptPostedJobs, capped at 15 with a see-all link.
 */
using System;
using System.Configuration;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections;
using System.Data;
using System.Web.UI.HtmlControls;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;


namespace TORSADEX.HR.HRIS.UX
{
public partial class ListPendingCandidates : BaseClass
{
    /// <summary>
    /// Absolute virtual path of the application root, resolved when the page object is created.
    /// </summary>
    string root = System.Web.VirtualPathUtility.ToAbsolute("~");
    /// <summary>
    /// Reads the DropDownSortingOrder setting; GetDepartments only reacts to "1" through "4", and a
    /// missing key gives null, which matches none of them.
    /// </summary>
    string _ddlSortOrder = ConfigurationManager.AppSettings["DropDownSortingOrder"];
    /// <summary>
    /// Department job data from Fetch, kept in ViewState under "PostedJobs" so it is serialized
    /// into the page and returns on postback; null until Fetch has run.
    /// </summary>
    public DataSet _dsPostedJobs
    {
        set
        {
            ViewState["PostedJobs"] = value;
        }
        get
        {
            if (ViewState["PostedJobs"] == null)
                return null;
            else
                return (DataSet)ViewState["PostedJobs"];
        }
    }
    /// <summary>
    /// Pending candidates from FetchCandidates, kept in ViewState under "PendingCandidates"; null
    /// until the first load has fetched them.
    /// </summary>
    public DataSet _dsCan
    {
        set
        {
            ViewState["PendingCandidates"] = value;
        }
        get
        {
            if (ViewState["PendingCandidates"] == null)
                return null;
            else
                return (DataSet)ViewState["PendingCandidates"];
        }
    }
    /// <summary>
    /// Paging counter kept in ViewState; falls back to 1 when nothing is stored.
    /// </summary>
    public int PageNumber
    {
        set
        {
            ViewState["PageNumber"] = value;
        }
        get
        {
            if (ViewState["PageNumber"] != null)
                return Convert.ToInt32(ViewState["PageNumber"]);
            else
                return 1;
        }
    }
    /// <summary>
    /// Also defaults to 1 when unset.
    /// </summary>
    public int CurrentPageNo
    {
        set
        {
            ViewState["CurrentPageNo"] = value;
        }
        get
        {
            if (ViewState["CurrentPageNo"] != null)
                return Convert.ToInt32(ViewState["CurrentPageNo"]);
            else
                return 1;
        }
    }
    /// <summary>
    /// PageCount, StartingPageNumber and EndingPageNumber fall back to 0 when unset, unlike the two
    /// page-number properties above.
    /// </summary>
    public int PageCount
    {
        set
        {
            ViewState["PageCount"] = value;
        }
        get
        {
            if (ViewState["PageCount"] != null)
                return Convert.ToInt32(ViewState["PageCount"]);
            else
                return 0;
        }
    }
    public int StartingPageNumber
    {
        set
        {
            ViewState["StartingPageNumber"] = value;
        }
        get
        {
            if (ViewState["StartingPageNumber"] != null)
                return Convert.ToInt32(ViewState["StartingPageNumber"]);
            else
                return 0;
        }
    }
    public int EndingPageNumber
    {
        set
        {
            ViewState["EndingPageNumber"] = value;
        }
        get
        {
            if (ViewState["EndingPageNumber"] != null)
                return Convert.ToInt32(ViewState["EndingPageNumber"]);
            else
                return 0;
        }
    }
    /// <summary>
    /// Working table of hiring requests for the current user, stored in ViewState under
    /// "dsRequestGrid"; the getter yields null until a DataSet has been assigned, which
    /// GetAllRequestExceptClosed checks for.
    /// </summary>
    public DataSet _dsRequestGrid
    {
        set
        {
            ViewState["dsRequestGrid"] = value;
        }
        get
        {
            DataSet ds = (DataSet)ViewState["dsRequestGrid"];

            if (ds != null)
                return ds; 

            return null;
        }
    } 
    
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            // Menu setup and the candidate fetch run only on the first request; postbacks skip
            // both.
            if (!IsPostBack)
            {
                OnLoad();                
                FetchCandidates();
            }
        }
        catch (Exception exp)
        {
            // Any exception from menu setup or the candidate fetch is caught here, so the page
            // still renders; the message is passed through Utilities.GetExceptionMessage into a
            // local.
            string exceptionMessage = Utilities.GetExceptionMessage(exp.Message);
        }
    }

    /// <summary>
    /// Has an event-handler signature, so a control event can rebuild the request list through
    /// GetAllRequestExceptClosed.
    /// </summary>
    protected void GetJobs(object sender, EventArgs e)
    {
        GetAllRequestExceptClosed();      
    }
    private void OnLoad()
    {
        // Found by ID on the master page; a master without that control gives null and the next
        // line throws, which Page_Load's catch absorbs.
        HtmlGenericControl divSidePanelTitle = (HtmlGenericControl)Master.FindControl("divsidepanelTitle");
        divSidePanelTitle.InnerText = "Recruitment";

        HtmlGenericControl divConentColumn = (HtmlGenericControl)Master.FindControl("contentcolumn");

        // The M and S query values must be present and numeric: a missing key makes ToString throw
        // and a non-number makes int.Parse throw. M is passed to both calls, S only to ShowMenus.
        UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"].ToString()), int.Parse(Request.QueryString["S"].ToString()));
        UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"].ToString()));
    }

   
    private void GetRequestByloginUserDepartment(string deptId)
    {
        
        // Replaces any stored rows with an empty copy of the request schema, then rebuilds the
        // list for the current user.
        _dsRequestGrid = new DataSet();
        _dsRequestGrid = CreateRequestDataSet().Clone();        
        GetAllRequestExceptClosed();        
    }

    private void GetRequestByAllDepartment()
    {
        
        // Same reset and rebuild as GetRequestByloginUserDepartment.
        _dsRequestGrid = new DataSet();
        _dsRequestGrid = CreateRequestDataSet().Clone();        
        GetAllRequestExceptClosed();
       
    }

    private void GetNewAnnouncementsCount()
    {
        Label lbl = (Label)Master.FindControl("LnkAnnouncement");

        IBLAnnouncement _blAnn = EssBLFactory.GetAnnouncement();

        // The label is optional on the master; when found, the new-announcement count is appended
        // to its current text, so each call adds another number.
        if (lbl != null)
        {
            lbl.Visible = true;
            lbl.Text = lbl.Text + " " + _blAnn.GetCountOfNew().ToString();
        }
    }

    private void Fetch(string deptTitle)
    {
        IBLRequest _blRequest = RecruitmentBLFactory.GetRequest();
        // Top jobs for the given department title are stored in ViewState before binding, so they
        // are kept across postbacks without another query.
        _dsPostedJobs = _blRequest.GetToFiveJobsByDepatment(deptTitle).GetMaster() as DataSet;
        rptPostedJobs.DataSource = _dsPostedJobs;
        rptPostedJobs.DataBind();
    }
    private void FetchCandidates()
    {
        IBLContract _blContract = RecruitmentBLFactory.GetContract();
        // Pending candidates are looked up by the signed-in employee's ID, kept in _dsCan and
        // bound to rpt_Candidates.
        _dsCan = _blContract.GetPendingCandidates(CommonMethods.UserContext.EmployeeID).GetMaster() as DataSet;
        rpt_Candidates.DataSource = _dsCan;
        rpt_Candidates.DataBind();

    }
    private void FetchScheduling()
    {
    }

    private void GetDepartments()
    {
        IBLOperations IBLOpeartionDP = SetupBLFactory.GetDepartment();
        // Loads departments, passing the default RecordStatus value as the status argument.
        DataSet _ds = IBLOpeartionDP.GetAll(default(RecordStatus)).GetMaster() as DataSet;

        // An "All" entry with code "00" is put at the top, but only when at least one department
        // exists; its values are set by column position, so they depend on the column order the
        // business layer returns.
        if (_ds.Tables[0].Rows.Count > 0)
        {
            DataRow dr = _ds.Tables[0].NewRow();
            dr[0] = "";
            dr[1] = "00";
            dr[2] = "All";
            dr[3] = 1; // pass record satus of 1 for allowing 
            _ds.Tables[0].Rows.InsertAt(dr, 0);
        }
        // Desc is an expression column computed from code and title: for sort order "1" or "2" a
        // department with code HR and title Sales reads "(HR) Sales", for "3" or "4" it reads
        // "Sales (HR)". Any other setting adds no Desc column.
        if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
            _ds.Tables[0].Columns.Add("Desc", typeof(string), "'('+ DPT_CODE + ')'+ ' ' + DPT_TITLE");
        else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
            _ds.Tables[0].Columns.Add("Desc", typeof(string), "DPT_TITLE + ' ' + '('+ DPT_CODE +')'");
        // Settings "1" and "4" sort the view by code, "2" and "3" by title; the view wraps the
        // same table, including the inserted "All" row.
        DataView dv = new DataView();
        dv.Table = _ds.Tables[0];
        if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
            dv.Sort = "DPT_CODE";
        else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
            dv.Sort = "DPT_TITLE";
    }

    private void GetScheduledInterviewsByLoginUserDptID()
    {
        
    }

    private string CurrentUserFilter()
    {
        // A null user ID becomes an empty string so the filter is always a complete expression.
        string userId = CommonMethods.UserContext.UserID ?? string.Empty;
        // Single quotes are doubled because the value sits inside a quoted literal of a
        // DataTable.Select expression; ID ab'c yields USER_ID = 'ab''c'.
        return "USER_ID = '" + userId.Replace("'", "''") + "'";
    }

    /// <summary>
    /// This method builds the request schema into _dsRequestGrid when none is stored, because Clear
    /// and Tables[0] below use it. The get accessor returns null when nothing has been stored.
    /// </summary>
    private void GetAllRequestExceptClosed()
    {
        if (_dsRequestGrid == null)
            _dsRequestGrid = CreateRequestDataSet().Clone();
        // Clear removes earlier rows but keeps the columns, so each rebuild starts empty.
        _dsRequestGrid.Clear();
        string filter = string.Empty;
        string searchText = string.Empty;
        IBLRequest _blRequest = RecruitmentBLFactory.GetRequest();
        // An empty search text is passed, so every request SeeAllRequests returns is scanned.
        DataSet _dsAllRequest = (DataSet)_blRequest.SeeAllRequests(searchText).GetMaster();
        foreach (DataRow dr in _dsAllRequest.Tables[0].Rows)
        {
            // Fetched once per request and used only at the final stage, when the user is not
            // among that stage's actors.
            DataSet _dsMinGridValues = (DataSet)_blRequest.GetMinRequestRecord(Convert.ToInt32(dr["REQ_ID"])).GetMaster();
            //Checking down the road after Action is taken
            for (int sq = 1; sq <= Convert.ToInt32(dr["WF_NOOFSTAGES"]); sq++)
            {
                // Each stage from 1 to WF_NOOFSTAGES is checked in turn, so one request can add a
                // row for every stage where the user is an actor; the merge after the loop reduces
                // these to one. A stage with no definition row is skipped.
                DataSet _dsWFStage = CommonMethods.GetWorkFlowStagesByWFAndCurrentStage(dr["WF_ID"].ToString(), sq);
                if (_dsWFStage.Tables[0].Rows.Count > 0)
                {
                    string wsGrpId = _dsWFStage.Tables[0].Rows[0]["WSG_ID"].ToString();
                    // WSG_ACTORS picks how the actor list is found: "0" the immediate bosses of
                    // whoever last acted on the request, "1" the employees of the stage group, "2"
                    // the role holders for that group and this hiring request. Any other value
                    // adds nothing.
                    switch (_dsWFStage.Tables[0].Rows[0]["WSG_ACTORS"].ToString())
                    {
                        case "0": // if actors are next manager 0
                            //Check to see if the last action is performed by main boss or incharge boss
                            DataSet _dsBossList = CommonMethods.GetImmediateBossByUserID(dr["REQ_ACTION_BY"].ToString());
                            // An empty boss list adds nothing for this stage, not even the
                            // last-stage fallback below.
                            if (_dsBossList.Tables[0].Rows.Count > 0)
                            {
                                DataRow drBoss;
                                // The escaped user filter is run; the first match is used, and the
                                // case-insensitive ID comparison below must also hold before a row
                                // is added.
                                if (_dsBossList.Tables[0].Select(CurrentUserFilter()).Length > 0)
                                    drBoss = _dsBossList.Tables[0].Select(CurrentUserFilter())[0];
                                else
                                    drBoss = null;
                                if (drBoss != null)
                                {
                                    if (CommonMethods.UserContext.UserID.ToLower() == drBoss["USER_ID"].ToString().ToLower())
                                        BindRequestDataSet(Convert.ToInt32(dr["REQ_ID"]), dr["WF_ID"].ToString(), dr["JD_ID"].ToString(), dr["JD_TITLE"].ToString(), Convert.ToInt32(dr["REQ_STATUS"]),
                                                            dr["EMP_ID"].ToString(), dr["EMP_CODE"].ToString(), dr["EMP_FIRSTNAME"].ToString() + " " + dr["EMP_LASTNAME"].ToString(),
                                                            dr["DPT_TITLE"].ToString(), Convert.ToInt32(dr["REQ_JOBS"]), Convert.ToDouble(dr["REQ_EXP_SALARY_FROM"]), Convert.ToDouble(dr["REQ_EXP_SALARY_TO"]),
                                                             dr["REQ_CLOSURE"].ToString(), Convert.ToInt32(dr["REQ_CURRENTSTAGE"]), sq);
                                }
                                else if (_dsMinGridValues.Tables[0].Rows.Count > 0 && sq == Convert.ToInt32(dr["WF_NOOFSTAGES"]))  //IF ALL STAGES HAVE GONE, ONLY ROLES DEFINED IS TO BE MANAGED
                                {
                                    // Fallback only at the last stage: a user who is not an actor
                                    // still sees the request if they are the REQ_ACTION_BY of the
                                    // GetMinRequestRecord row.
                                    string _reqActBy = _dsMinGridValues.Tables[0].Rows[0]["REQ_ACTION_BY"].ToString();
                                    if (CommonMethods.UserContext.UserID.ToLower() == _reqActBy.ToLower())
                                        BindRequestDataSet(Convert.ToInt32(dr["REQ_ID"]), dr["WF_ID"].ToString(), dr["JD_ID"].ToString(), dr["JD_TITLE"].ToString(), Convert.ToInt32(dr["REQ_STATUS"]),
                                                           dr["EMP_ID"].ToString(), dr["EMP_CODE"].ToString(), dr["EMP_FIRSTNAME"].ToString() + " " + dr["EMP_LASTNAME"].ToString(),
                                                           dr["DPT_TITLE"].ToString(), Convert.ToInt32(dr["REQ_JOBS"]), Convert.ToDouble(dr["REQ_EXP_SALARY_FROM"]), Convert.ToDouble(dr["REQ_EXP_SALARY_TO"]),
                                                            dr["REQ_CLOSURE"].ToString(), Convert.ToInt32(dr["REQ_CURRENTSTAGE"]), sq);
                                }
                            }
                            break;
                        case "1": //if actors are short listed users
                            // Case "1" builds the actor list from the employees linked to the
                            // stage's WSG_ID.
                            DataSet _dsSpecificEmp = CommonMethods.GetSpecificEmployee(wsGrpId);
                            if (_dsSpecificEmp.Tables[0].Rows.Count > 0)
                            {
                                DataRow drSE;
                                if (_dsSpecificEmp.Tables[0].Select(CurrentUserFilter()).Length > 0)
                                    drSE = _dsSpecificEmp.Tables[0].Select(CurrentUserFilter())[0];
                                else
                                    drSE = null;
                                if (drSE != null)
                                {
                                    // The matched USER_ID is compared to the signed-in user
                                    // ignoring case before the row is added.
                                    string _reqUserId = drSE["USER_ID"].ToString();
                                    if (CommonMethods.UserContext.UserID.ToLower() == _reqUserId.ToLower())
                                        BindRequestDataSet(Convert.ToInt32(dr["REQ_ID"]), dr["WF_ID"].ToString(), dr["JD_ID"].ToString(), dr["JD_TITLE"].ToString(), Convert.ToInt32(dr["REQ_STATUS"]),
                                                            dr["EMP_ID"].ToString(), dr["EMP_CODE"].ToString(), dr["EMP_FIRSTNAME"].ToString() + " " + dr["EMP_LASTNAME"].ToString(),
                                                            dr["DPT_TITLE"].ToString(), Convert.ToInt32(dr["REQ_JOBS"]), Convert.ToDouble(dr["REQ_EXP_SALARY_FROM"]), Convert.ToDouble(dr["REQ_EXP_SALARY_TO"]),
                                                             dr["REQ_CLOSURE"].ToString(), Convert.ToInt32(dr["REQ_CURRENTSTAGE"]), sq);
                                }
                                else if (_dsMinGridValues.Tables[0].Rows.Count > 0 && sq == Convert.ToInt32(dr["WF_NOOFSTAGES"]))  //IF ALL STAGES HAVE GONE, ONLY ROLES DEFINED IS TO BE MANAGED
                                {
                                    string _reqActBy = _dsMinGridValues.Tables[0].Rows[0]["REQ_ACTION_BY"].ToString();
                                    if (CommonMethods.UserContext.UserID.ToLower() == _reqActBy.ToLower())
                                        BindRequestDataSet(Convert.ToInt32(dr["REQ_ID"]), dr["WF_ID"].ToString(), dr["JD_ID"].ToString(), dr["JD_TITLE"].ToString(), Convert.ToInt32(dr["REQ_STATUS"]),
                                                           dr["EMP_ID"].ToString(), dr["EMP_CODE"].ToString(), dr["EMP_FIRSTNAME"].ToString() + " " + dr["EMP_LASTNAME"].ToString(),
                                                           dr["DPT_TITLE"].ToString(), Convert.ToInt32(dr["REQ_JOBS"]), Convert.ToDouble(dr["REQ_EXP_SALARY_FROM"]), Convert.ToDouble(dr["REQ_EXP_SALARY_TO"]),
                                                            dr["REQ_CLOSURE"].ToString(), Convert.ToInt32(dr["REQ_CURRENTSTAGE"]), sq);
                                }
                            }
                            break;
                        case "2": //If actors are specific roles
                            // Case "2" passes the request ID and the "HiringRequest" type as well
                            // as the group ID to the role lookup.
                            DataSet _dsRoles = CommonMethods.GetSpecificRoles(wsGrpId, dr["REQ_ID"].ToString(), "HiringRequest");
                            if (_dsRoles.Tables[0].Rows.Count > 0)
                            {

                                DataRow drR;
                                if (_dsRoles.Tables[0].Select(CurrentUserFilter()).Length > 0)
                                    drR = _dsRoles.Tables[0].Select(CurrentUserFilter())[0];
                                else
                                    drR = null;
                                if (drR != null)
                                {
                                    string _reqUserId = drR["USER_ID"].ToString();
                                    if (CommonMethods.UserContext.UserID.ToLower() == _reqUserId.ToLower())
                                        BindRequestDataSet(Convert.ToInt32(dr["REQ_ID"]), dr["WF_ID"].ToString(), dr["JD_ID"].ToString(), dr["JD_TITLE"].ToString(), Convert.ToInt32(dr["REQ_STATUS"]),
                                                           dr["EMP_ID"].ToString(), dr["EMP_CODE"].ToString(), dr["EMP_FIRSTNAME"].ToString() + " " + dr["EMP_LASTNAME"].ToString(),
                                                           dr["DPT_TITLE"].ToString(), Convert.ToInt32(dr["REQ_JOBS"]), Convert.ToDouble(dr["REQ_EXP_SALARY_FROM"]), Convert.ToDouble(dr["REQ_EXP_SALARY_TO"]),
                                                            dr["REQ_CLOSURE"].ToString(), Convert.ToInt32(dr["REQ_CURRENTSTAGE"]), sq);
                                }
                                else if (_dsMinGridValues.Tables[0].Rows.Count > 0 && sq == Convert.ToInt32(dr["WF_NOOFSTAGES"]))  //IF ALL STAGES HAVE GONE, ONLY ROLES DEFINED IS TO BE MANAGED
                                {
                                    string _reqActBy = _dsMinGridValues.Tables[0].Rows[0]["REQ_ACTION_BY"].ToString();
                                    if (CommonMethods.UserContext.UserID.ToLower() == _reqActBy.ToLower())
                                        BindRequestDataSet(Convert.ToInt32(dr["REQ_ID"]), dr["WF_ID"].ToString(), dr["JD_ID"].ToString(), dr["JD_TITLE"].ToString(), Convert.ToInt32(dr["REQ_STATUS"]),
                                                           dr["EMP_ID"].ToString(), dr["EMP_CODE"].ToString(), dr["EMP_FIRSTNAME"].ToString() + " " + dr["EMP_LASTNAME"].ToString(),
                                                           dr["DPT_TITLE"].ToString(), Convert.ToInt32(dr["REQ_JOBS"]), Convert.ToDouble(dr["REQ_EXP_SALARY_FROM"]), Convert.ToDouble(dr["REQ_EXP_SALARY_TO"]),
                                                            dr["REQ_CLOSURE"].ToString(), Convert.ToInt32(dr["REQ_CURRENTSTAGE"]), sq);
                                }
                            }
                            break;
                    }
                }
            }
        }
        // Rows for one request are merged below; an empty table skips this and goes straight to
        // sort and bind.
        if (_dsRequestGrid.Tables[0].Rows.Count > 0)
        {
            ArrayList myarraylist = new ArrayList();
            // Only neighbouring rows with the same REQ_ID are merged. This is enough because every
            // row for one request is added during that request's pass of the outer loop, so its
            // rows always sit together. For example, REQ_IDs 5, 5, 5, 7 become 5, 7, and a row
            // with the action marker is kept over an unmarked one.
            for (int ii = 0; ii < (_dsRequestGrid.Tables[0].Rows.Count - 1); ii++)
            {
                DataRow drr = _dsRequestGrid.Tables[0].Rows[ii];
                if (drr["REQ_ID"].ToString() == _dsRequestGrid.Tables[0].Rows[ii + 1]["REQ_ID"].ToString())
                {
                    myarraylist.Add(ii + 1);
                    // The unmarked row of the pair is dropped: if the first has no ACTIONREQURIED
                    // value it goes, otherwise the second goes, even when the second is marked
                    // too.
                    if (drr["ACTIONREQURIED"] == DBNull.Value)
                        _dsRequestGrid.Tables[0].Rows.RemoveAt(ii);
                    else
                        _dsRequestGrid.Tables[0].Rows.RemoveAt(ii + 1);
                    // Stepping ii back rechecks the same position after a removal, and the loop
                    // bound is re-read each pass because Rows.Count shrinks; REQ_IDs 5, 5, 5 need
                    // two removals, both at index 0.
                    ii = ii - 1;
                }
            }
        }
        // "**" sorts after the run of "&nbsp;" text because '*' comes after '&'. Rows whose stage
        // did not match have no value in this column, and DataView sorts such rows below any
        // value. A descending sort therefore puts rows needing action first and unmarked rows
        // last.
        _dsRequestGrid.Tables[0].DefaultView.Sort = "ACTIONREQURIED desc";
        // The sorted DefaultView decides both the display order and which rows make the first 15.
        if (_dsRequestGrid.Tables[0].DefaultView.Count > 0)
        {
            // From 15 rows up only the first 15 are bound and the see-all link is shown; with
            // exactly 15 rows the link shows though no row is left out.
            if (_dsRequestGrid.Tables[0].DefaultView.Count >= 15)
            {
                int cnt = 0;
                DataSet dsFive = new DataSet();
                // Clone copies the schema without rows, giving an empty table with the same 14
                // columns.
                dsFive = _dsRequestGrid.Clone();
                foreach (DataRowView requestRow in _dsRequestGrid.Tables[0].DefaultView)
                {
                    // BindFiveRequest adds to and returns the same DataSet, so the reassignment
                    // keeps the same object.
                    dsFive = BindFiveRequest(dsFive, requestRow);
                    cnt = cnt + 1;
                    if (cnt == 15)
                    {
                        break;
                    }
                }
                rptPostedJobs.DataSource = dsFive.Tables[0];
                rptPostedJobs.DataBind();
                aRecritSeeAll.Visible = true;
            }
            else
            {
                // Under 15 rows the sorted view is bound directly, so the repeater gets the
                // action-first order.
                rptPostedJobs.DataSource = _dsRequestGrid.Tables[0].DefaultView;
                rptPostedJobs.DataBind();
                aRecritSeeAll.Visible = false;
            }
        }
        else
        {
            // With no rows the empty table is bound so the repeater shows no items, and the link
            // is hidden.
            rptPostedJobs.DataSource = _dsRequestGrid.Tables[0];
            rptPostedJobs.DataBind();
            aRecritSeeAll.Visible = false;
        }
    }
    /// <summary>
    /// Builds the 14-column schema for the request grid; columns are created with only a name, so
    /// every value is stored as a string. Callers use Clone, keeping only this schema, and the
    /// column names must match those written in BindRequestDataSet and BindFiveRequest.
    /// </summary>
    private DataSet CreateRequestDataSet()
    {
        DataSet _dsRequest = new DataSet();
        DataTable _dtRequest = new DataTable();
        DataColumn _REQ_ID = new DataColumn("REQ_ID");
        DataColumn _WF_ID = new DataColumn("WF_ID");
        DataColumn _JD_ID = new DataColumn("JD_ID");
        DataColumn _JD_TITLE = new DataColumn("JD_TITLE");
        DataColumn _REQ_STATUS = new DataColumn("REQ_STATUS");
        DataColumn _EMP_ID = new DataColumn("EMP_ID");
        DataColumn _EMP_CODE = new DataColumn("EMP_CODE");
        DataColumn _LastActionBy = new DataColumn("LASTACTIONBY");
        DataColumn _DPT_TITLE = new DataColumn("DPT_TITLE");
        DataColumn _REQ_JOBS = new DataColumn("REQ_JOBS");
        DataColumn _REQ_EXP_SALARY_FROM = new DataColumn("REQ_EXP_SALARY_FROM");
        DataColumn _REQ_EXP_SALARY_TO = new DataColumn("REQ_EXP_SALARY_TO");
        DataColumn _REQ_CLOSURE = new DataColumn("REQ_CLOSURE");
        // ACTIONREQURIED holds "**", a run of "&nbsp;" or no value; the merge and the descending
        // sort rely on these three states.
        DataColumn _REQ_ACTREQ = new DataColumn("ACTIONREQURIED");

        _dtRequest.Columns.Add(_REQ_ID);
        _dtRequest.Columns.Add(_WF_ID);
        _dtRequest.Columns.Add(_JD_ID);
        _dtRequest.Columns.Add(_JD_TITLE);
        _dtRequest.Columns.Add(_REQ_STATUS);
        _dtRequest.Columns.Add(_EMP_ID);
        _dtRequest.Columns.Add(_EMP_CODE);
        _dtRequest.Columns.Add(_LastActionBy);
        _dtRequest.Columns.Add(_DPT_TITLE);
        _dtRequest.Columns.Add(_REQ_JOBS);
        _dtRequest.Columns.Add(_REQ_EXP_SALARY_FROM);
        _dtRequest.Columns.Add(_REQ_EXP_SALARY_TO);
        _dtRequest.Columns.Add(_REQ_CLOSURE);
        _dtRequest.Columns.Add(_REQ_ACTREQ);
        _dsRequest.Tables.Add(_dtRequest);
        return _dsRequest;

    }

    /// <summary>
    /// Adds one row to _dsRequestGrid, which must already hold the schema; _seqNo is the workflow
    /// stage that matched, and LastActionBy receives the requester's full name built by the caller.
    /// </summary>
    private void BindRequestDataSet(int ReqNo, string _wfid, string _jdid, string _jdtitle, int _reqStatus, string _empid, string _empcode, string LastActionBy,
                                    string _dpttitle, int _noofjobs, double _salaryfrom, double _salaryto, string _closuredate, int _curStage, int _seqNo)
    {
        DataRow drRequest = _dsRequestGrid.Tables[0].NewRow();

        drRequest["REQ_ID"] = ReqNo;
        drRequest["WF_ID"] = _wfid;
        drRequest["JD_ID"] = _jdid;
        drRequest["JD_TITLE"] = _jdtitle;
        // Status codes become labels; a code with no case, such as 6, leaves REQ_STATUS empty.
        switch (_reqStatus)
        {
            case 0:
                drRequest["REQ_STATUS"] = "Drafted";
                break;
            case 1:
                drRequest["REQ_STATUS"] = "Submited";
                break;
            case 2:
                drRequest["REQ_STATUS"] = "Hold";
                break;
            case 3:
                drRequest["REQ_STATUS"] = "Approved";
                break;
            case 4:
                drRequest["REQ_STATUS"] = "Rejected";
                break;
            case 5:
                drRequest["REQ_STATUS"] = "Return";
                break;
            case 7:
                drRequest["REQ_STATUS"] = "Published";
                break;
            case 8:
                drRequest["REQ_STATUS"] = "Closed";
                break;

        }
        drRequest["EMP_ID"] = _empid;
        drRequest["EMP_CODE"] = _empcode;
        drRequest["LASTACTIONBY"] = LastActionBy;
        drRequest["DPT_TITLE"] = _dpttitle;
        drRequest["REQ_JOBS"] = _noofjobs;
        drRequest["REQ_EXP_SALARY_FROM"] = _salaryfrom;
        drRequest["REQ_EXP_SALARY_TO"] = _salaryto;
        drRequest["REQ_CLOSURE"] = _closuredate;
        // The marker is set only when the row's stage is the request's current stage. With
        // REQ_CURRENTSTAGE 2 and status Submitted, the stage 2 row gets "**" and a stage 1 row for
        // the same request stays empty; a matched stage whose status is none of the four listed
        // gets "&nbsp;&nbsp;&nbsp;".
        if (_curStage == _seqNo)
            if (_reqStatus == (int)RequestStatus.Drafted)
                drRequest["ACTIONREQURIED"] = "**";
            else if (_reqStatus == (int)RequestStatus.Submitted)
                drRequest["ACTIONREQURIED"] = "**";
            else if (_reqStatus == (int)RequestStatus.Approved)
                drRequest["ACTIONREQURIED"] = "**";
            else if (_reqStatus == (int)RequestStatus.Return)
                drRequest["ACTIONREQURIED"] = "**";
            else
                drRequest["ACTIONREQURIED"] = "&nbsp;&nbsp;&nbsp;";
        // Rows.Add appends, so rows of one request stay together in the order their stages were
        // checked, which the merge depends on.
        _dsRequestGrid.Tables[0].Rows.Add(drRequest);

    }

    /// <summary>
    /// Copies one view row into the given DataSet's first table; AddNew opens a pending row and
    /// EndEdit commits it to the table. The same DataSet is returned.
    /// </summary>
    private DataSet BindFiveRequest(DataSet _dsRequestFive, DataRowView drRequest)
    {
        DataRowView iNewRow = _dsRequestFive.Tables[0].DefaultView.AddNew();
        iNewRow["REQ_ID"] = drRequest["REQ_ID"];
        iNewRow["WF_ID"] = drRequest["WF_ID"];
        iNewRow["JD_ID"] = drRequest["JD_ID"];
        iNewRow["JD_TITLE"] = drRequest["JD_TITLE"];
        iNewRow["REQ_STATUS"] = drRequest["REQ_STATUS"];
        iNewRow["EMP_ID"] = drRequest["EMP_ID"];
        iNewRow["EMP_CODE"] = drRequest["EMP_CODE"];
        iNewRow["LASTACTIONBY"] = drRequest["LASTACTIONBY"];
        iNewRow["DPT_TITLE"] = drRequest["DPT_TITLE"];
        iNewRow["REQ_JOBS"] = drRequest["REQ_JOBS"];
        iNewRow["REQ_EXP_SALARY_FROM"] = drRequest["REQ_EXP_SALARY_FROM"];
        iNewRow["REQ_EXP_SALARY_TO"] = drRequest["REQ_EXP_SALARY_TO"];
        iNewRow["REQ_CLOSURE"] = drRequest["REQ_CLOSURE"];
        iNewRow["ACTIONREQURIED"] = drRequest["ACTIONREQURIED"];
        iNewRow.EndEdit();
        return _dsRequestFive;
    }    
}
}
