/*
 * Builds the recruitment dashboard. On first load it sets the side panel and menus from the M and
 * S query values, fills the department combo, lists the hiring requests the signed-in user acts
 * on, and binds interview schedules for the user's department. When the pendingCandidates setting
 * is "1" it also binds pending candidates. GetAllRequestExceptClosed walks each workflow stage of
 * each request and adds a grid row through BindRequestDataSet for each stage where the user
 * matches. It then merges rows sharing a request id, sorts by the action marker and binds at most
 * 15 rows. The request grid, posted jobs and candidates live in ViewState, so GetJobs can rebuild
 * the list on postback from the current combo selection.
 */
using Telerik.Web.UI;
using System;
using System.Collections;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Configuration;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.ADMIN.CORE;
using TORSADEX.HR.ADMIN.BUSINESSLOGIC;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class DashBoard : BaseClass
    {
        #region "Properties"

        /// <summary>
        /// Contains PostedJobs with ViewState persistence. Use it to retreive / set PostedJobs as Dataset.
        /// </summary>
        public DataSet _dsPostedJobs
        {
            get
            {
                // Returns null until a value has been stored; the stored DataSet is serialized
                // into ViewState and comes back on postback.
                if (ViewState["PostedJobs"] == null)
                    return null;
                else
                    return ((DataSet)ViewState["PostedJobs"]);
            }
            set
            { ViewState["PostedJobs"] = value; }
        }
        /// <summary>
        /// Contains DashBoard Applicants Data with ViewState persistence. Use it to retreive /set Applicants as Dataset.
        /// </summary>
        public DataSet _dsCan
        {

            // Uses the same ViewState pattern as _dsPostedJobs under its own key; FetchCandidates
            // fills it.
            get
            {
                if (ViewState["PendingCandidates"] == null)
                    return null;
                else
                    return ((DataSet)ViewState["PendingCandidates"]);
            }
            set
            { ViewState["PendingCandidates"] = value; }
        }
        /// <summary>
        /// Gets/Sets Page Number
        /// </summary>
        public int PageNumber
        {
            get
            {
                // Falls back to 1 when nothing has been stored; Convert.ToInt32 reads back the
                // boxed int that the setter stores.
                if (ViewState["PageNumber"] != null)
                {
                    return (Convert.ToInt32(ViewState["PageNumber"]));
                }
                else
                {
                    return (1);
                }
            }
            set { ViewState["PageNumber"] = value; }
        }
        /// <summary>
        /// Gets/Sets Page Current Page No
        /// </summary>
        public int CurrentPageNo
        {
            get
            {
                // Also defaults to 1 when unset.
                if (ViewState["CurrentPageNo"] != null)
                {
                    return (Convert.ToInt32(ViewState["CurrentPageNo"]));
                }
                else
                {
                    return (1);
                }
            }
            set { ViewState["CurrentPageNo"] = value; }
        }
        /// <summary>
        /// Gets/Sets Page Count ViewState
        /// </summary>
        public int PageCount
        {
            get
            {
                // Defaults to 0 when unset, as do StartingPageNumber and EndingPageNumber, while
                // PageNumber and CurrentPageNo default to 1.
                if (ViewState["PageCount"] != null)
                {
                    return (Convert.ToInt32(ViewState["PageCount"]));
                }
                else
                {
                    return (0);
                }
            }
            set { ViewState["PageCount"] = value; }
        }

        /// <summary>
        /// Gets/Sets Starting Page Number
        /// </summary>
        public int StartingPageNumber
        {
            get
            {
                if (ViewState["StartingPageNumber"] != null)
                {
                    return (Convert.ToInt32(ViewState["StartingPageNumber"]));
                }
                else
                {
                    return (0);
                }
            }
            set { ViewState["StartingPageNumber"] = value; }
        }

        /// <summary>
        /// Gets/Sets Ending Page Numer
        /// </summary>
        public int EndingPageNumber
        {
            get
            {
                if (ViewState["EndingPageNumber"] != null)
                {
                    return (Convert.ToInt32(ViewState["EndingPageNumber"]));
                }
                else
                {
                    return (0);
                }
            }
            set { ViewState["EndingPageNumber"] = value; }
        }
        /// <summary>
        /// Holds the working request grid between requests. GetAllRequestExceptClosed clears and
        /// refills its first table, so this must hold a DataSet with the CreateRequestDataSet
        /// columns before that method runs.
        /// </summary>
        public DataSet _dsRequestGrid
        {
            get
            {
                // The cast yields null when the key is absent, so the getter returns either the
                // stored DataSet or null.
                DataSet dsRequestGrid = (DataSet)ViewState["dsRequestGrid"];
                if (dsRequestGrid != null) return dsRequestGrid;
                else return null;
            }
            set { ViewState["dsRequestGrid"] = value; }
        }


        #endregion
        #region EventHandlers

        /// <summary>
        /// Runs the full load only on the first request; on postbacks the controls keep their data
        /// through ViewState, and handlers such as GetJobs rebuild the request list.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                if (IsPostBack == false)
                {
                    // Order matters: GetDepartments must bind cmbSearchDepartment before
                    // GetRequestByAllDepartment runs, because the request filter reads the combo's
                    // selected value.
                    OnLoad();
                    GetDepartments();
                    GetRequestByAllDepartment();       
                    GetScheduledInterviewsByLoginUserDptID();

                    // Pending candidates are fetched only when the pendingCandidates app setting
                    // is exactly "1"; any other value or a missing key leaves rpt_Candidates
                    // unbound.
                    if (ConfigurationManager.AppSettings["pendingCandidates"] == "1")
                    {
                        FetchCandidates();
                    }
                }
            }

            catch (Exception ex)
            {
                // An exception from any step above stops the steps after it. For example, a
                // missing M query value makes OnLoad throw, so departments, requests and schedules
                // are not loaded.
                string msg = TORSADEX.HR.HRIS.CORE.Utilities.GetExceptionMessage(ex.Message);
            }
        }




        /// <summary>
        /// Rebuilds the request list on postback from the combo's current selection, using the grid
        /// DataSet restored from ViewState.
        /// </summary>
        protected void GetJobs(object sender, EventArgs e)
        {
            GetAllRequestExceptClosed();
        }
        /// <summary>
        /// Evaluated when the page object is constructed; it holds the application's absolute
        /// virtual root path.
        /// </summary>
        string root = System.Web.VirtualPathUtility.ToAbsolute("~");

        #endregion

        #region Methods

        /// <summary>
        /// Performs page load initialisation
        /// </summary>
        private void OnLoad()
        {
            // The master page must contain a control with this id; its text becomes the section
            // title.
            HtmlGenericControl divsidepanelTitle = (HtmlGenericControl)(this.Master.FindControl("divsidepanelTitle"));
            divsidepanelTitle.InnerText = "Recruitment";


            HtmlGenericControl contentcolumn = (HtmlGenericControl)(this.Master.FindControl("contentcolumn"));
            // M and S must both be present in the query string and parse as integers. M is passed
            // to both ShowMenus and ShowGroups, S only to ShowMenus.
            UXUtilities.ShowMenus(this.Master, Int32.Parse(Request.QueryString["M"].ToString()), Int32.Parse(Request.QueryString["S"].ToString()));
            UXUtilities.ShowGroups(this.Master, Int32.Parse(Request.QueryString["M"].ToString()));

        }



        /// <summary>
        /// Selects deptId in the department combo, resets the grid to an empty copy of the request
        /// schema and rebuilds the list, which then filters by the combo's selected value.
        /// </summary>
        private void GetRequestByloginUserDepartment(String deptId)
        {


            RadComboBoxItem item = cmbSearchDepartment.FindItemByValue(deptId);
            cmbSearchDepartment.SelectedValue = deptId;

            _dsRequestGrid = new DataSet();
            // Clone copies only the columns from CreateRequestDataSet, so the grid starts with no
            // rows.
            _dsRequestGrid = CreateRequestDataSet().Clone();

            GetAllRequestExceptClosed();

        }


        /// <summary>
        /// Resets the grid schema and builds the request list; the department filter still comes
        /// from the value currently selected in the combo.
        /// </summary>
        private void GetRequestByAllDepartment()
        {

            _dsRequestGrid = new DataSet();
            _dsRequestGrid = CreateRequestDataSet().Clone();



            GetAllRequestExceptClosed();
        }

        /// <summary>
        /// Appends the count of new announcements, after a space, to the label's existing text, so
        /// each call adds another count.
        /// </summary>
        private void GetNewAnnouncementsCount()
        {
            Label lblLinkAnnouncement = (Label)this.Master.FindControl("LnkAnnouncement");
            IBLAnnouncement _essAnnouncement = EssBLFactory.GetAnnouncement();

            if (lblLinkAnnouncement != null)
            {
                lblLinkAnnouncement.Visible = true;
                lblLinkAnnouncement.Text = lblLinkAnnouncement.Text + " " + _essAnnouncement.GetCountOfNew().ToString(); ;

            }


        }
        /// <summary>
        /// Gets Top 5 posted jobs
        /// </summary>
        private void Fetch(string deptTitle)
        {
            // Binds rptPostedJobs to the master DataSet returned for deptTitle and keeps that
            // DataSet in ViewState through _dsPostedJobs.
            IBLRequest _iBLRequest = RecruitmentBLFactory.GetRequest();

            _dsPostedJobs = _iBLRequest.GetToFiveJobsByDepatment(deptTitle).GetMaster() as DataSet;

            rptPostedJobs.DataSource = _dsPostedJobs;
            rptPostedJobs.DataBind();
        }
        /// <summary>
        /// Gets Pending Candidates
        /// </summary>
        private void FetchCandidates()
        {
            IBLRequest _iBLRequest = RecruitmentBLFactory.GetRequest();


            // The candidate list is scoped to the signed-in user's employee code, stored in
            // ViewState and then bound to rpt_Candidates.
            _dsCan = _iBLRequest.GetPendingCandidates(CommonMethods.UserContext.EmployeeCode).GetMaster() as DataSet;


            rpt_Candidates.DataSource = _dsCan;
            rpt_Candidates.DataBind();
        }


        /// <summary>
        /// Gets Scheduling Data
        /// </summary>
        private void FetchScheduling()
        {


            // Clearing first leaves the repeater empty when there is no employee id or no DataSet
            // comes back.
            rptSchedule.DataSource = null;
            rptSchedule.DataBind();

            if (String.IsNullOrEmpty(CommonMethods.UserContext.EmployeeID)) return;

            IBLRequest _iBLRequest = RecruitmentBLFactory.GetRequest();
            // The as cast yields null when GetMaster returns something other than a DataSet, and
            // the next check skips binding in that case.
            DataSet ds = _iBLRequest.GetToFiveJobsByDepatment(CommonMethods.UserContext.EmployeeID).GetMaster() as DataSet;

            if (ds != null)
            {
                rptSchedule.DataSource = ds;
                rptSchedule.DataBind();
            }

        }

        /// <summary>
        /// Fetches department data in the drop down. The drop
        /// down supports two formats 1. sort by id, 
        /// 2. Sort by Name.
        /// </summary>
        private void GetDepartments()
        {

            IBLOperations _iBLDepartment = SetupBLFactory.GetDepartment();
            // Loads departments of every record status.
            DataSet ds = _iBLDepartment.GetAll(RecordStatus.All).GetMaster() as DataSet;


            // The placeholder row is added only when at least one department exists. Its values
            // are set by column position, so they follow the column order that GetAll returns.
            if (ds.Tables[0].Rows.Count > 0)
            {
                DataRow _dr = ds.Tables[0].NewRow();
                _dr[0] = "";
                _dr[1] = "00";
                _dr[2] = "1-All";
                _dr[3] = 1;


                // InsertAt puts the row first in the table, but the sorted DataView below orders
                // rows by DPT_CODE or DPT_TITLE, so the placeholder appears where its own values
                // sort.
                ds.Tables[0].Rows.InsertAt(_dr, 0);
            }
            // these are three sorting formats
            // 1. sort by id and format by 1-(id) + name
            // 2. sort by name and format by 1-(id) + name
            // 3. sort by name and format by name + '(id)'
            // 4. sort by id and format by name + '(id)'



            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                ds.Tables[0].Columns.Add("Desc", typeof(string), "'('+ DPT_CODE + ')'+ ' ' + DPT_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                ds.Tables[0].Columns.Add("Desc", typeof(string), "DPT_TITLE + ' ' + '('+ DPT_CODE +')'");


            // Desc is an expression column, so each row, the placeholder included, gets its text
            // computed from DPT_CODE and DPT_TITLE. For code 10 and title Sales, settings 1 and 2
            // give "(10) Sales" and settings 3 and 4 give "Sales (10)".
            DataView dv = new DataView();
            dv.Table = ds.Tables[0];


            // Settings 1 and 4 sort by code and settings 2 and 3 by title, so setting 1 shows
            // "(code) title" ordered by code and setting 3 shows "title (code)" ordered by title.
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                dv.Sort = "DPT_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                dv.Sort = "DPT_TITLE";


            cmbSearchDepartment.DataSource = dv;
            cmbSearchDepartment.DataTextField = "Desc";
            // The combo's values are department ids, and GetAllRequestExceptClosed puts them into
            // the DPT_ID filter.
            cmbSearchDepartment.DataValueField = "DPT_ID";

            cmbSearchDepartment.DataBind();


        }
        private void GetScheduledInterviewsByLoginUserDptID()
        {
            IBLEmployee _iBLEmployee = SetupBLFactory.GetEmployee();

            // Lists interviews scheduled for the signed-in user's department; the returned DataSet
            // must contain at least one table.
            DataSet ds = (DataSet)_iBLEmployee.GettInterViewScheduledByLoginUserDptID(CommonMethods.UserContext.EmployeeDeparmentID).GetMaster();

            // When rows exist the repeater is bound to the first table; otherwise it is not bound
            // and the label shows a message instead.
            if (ds.Tables[0].Rows.Count > 0)
            {
                foreach (System.Data.DataRow _drSch in ds.Tables[0].Rows)
                {
                    rptSchedule.DataSource = ds.Tables[0];
                    rptSchedule.DataBind();
                }
            }


            else lblNoSchInterview.Text = "There are no Interview Schedules.";
        }

        /// <summary>
        /// Builds the request list for the signed-in user. Each request from SeeAllRequests is
        /// checked stage by stage, and a row is added through BindRequestDataSet where the stage's
        /// actors include the user. A row is also added on the last stage when the user is the
        /// REQ_ACTION_BY of the request's first GetMinRequestRecord row. Rows for one request are
        /// then merged, and the list is sorted and bound.
        /// </summary>
        private void GetAllRequestExceptClosed()
        {
            // Clear removes rows but keeps the columns, so the first table must already exist when
            // this runs.
            _dsRequestGrid.Clear();

            String statusWhereClause = String.Empty;
            String sWhereClassDeptId = String.Empty;


            IBLRequest _iBLHiringRequest = RecruitmentBLFactory.GetRequest();


            String ddlDepCode = cmbSearchDepartment.SelectedValue;



            // The filter is added only for a non-empty value that matches a combo item, and single
            // quotes are doubled so the value stays inside the SQL literal. Value 12 gives AND
            // REQ1.DPT_ID='12'; an empty selection leaves the clause empty, so requests from every
            // department come back.
            if (!String.IsNullOrEmpty(ddlDepCode) && cmbSearchDepartment.FindItemByValue(ddlDepCode) != null)
                sWhereClassDeptId = "AND REQ1.DPT_ID='" + ddlDepCode.Replace("'", "''") + "'";


            DataSet ds = (DataSet)_iBLHiringRequest.SeeAllRequests(sWhereClassDeptId).GetMaster();

            foreach (DataRow drRequest in ds.Tables[0].Rows)
            {


                // Fetched once per request; it is used only in the last-stage fallback of each
                // actor case.
                DataSet dsReqMin = (DataSet)_iBLHiringRequest.GetMinRequestRecord(Convert.ToInt32(drRequest["REQ_ID"])).GetMaster();

                // Stages run from 1 to WF_NOOFSTAGES inclusive, so a count of 0 adds nothing for
                // that request, and a stage with no definition row is skipped.
                for (int i = 1; i <= (Convert.ToInt32(drRequest["WF_NOOFSTAGES"])); i++)
                {
                    DataSet _dsCurrentStageData = CommonMethods.GetWorkFlowStagesByWFAndCurrentStage((drRequest["WF_ID"].ToString()), i);

                    if (_dsCurrentStageData.Tables[0].Rows.Count > 0)
                    {
                        String _wfsgId = _dsCurrentStageData.Tables[0].Rows[0]["WSG_ID"].ToString();
                        // WSG_ACTORS selects how the stage's actors are found: 0 calls
                        // GetImmediateBossByUserID for the request's REQ_ACTION_BY, 1 calls
                        // GetSpecificEmployee for the stage, and 2 calls GetSpecificRoles for the
                        // stage and this request. Any other value adds nothing.
                        String _wfsActors = _dsCurrentStageData.Tables[0].Rows[0]["WSG_ACTORS"].ToString();

                        if (_wfsActors != null)
                        {

                            switch (_wfsActors)
                            {
                                case "0":
                                    DataSet dsLineAuthority = CommonMethods.GetImmediateBossByUserID(drRequest["REQ_ACTION_BY"].ToString());
                                    if (dsLineAuthority.Tables[0].Rows.Count > 0)
                                    {

                                        // Select finds rows whose USER_ID equals the user's id,
                                        // and the first match is taken; the lowercase comparison
                                        // below then requires the ids to agree ignoring case.
                                        DataRow drBosses = dsLineAuthority.Tables[0].Select("USER_ID = '" + CommonMethods.UserContext.UserID + "'").Length > 0 ? dsLineAuthority.Tables[0].Select("USER_ID = '" + CommonMethods.UserContext.UserID + "'")[0] : null;
                                        if (drBosses != null)
                                        {
                                            // The stage number i is passed as the sequence, so
                                            // BindRequestDataSet marks the row only when i equals
                                            // REQ_CURRENTSTAGE.
                                            if (CommonMethods.UserContext.UserID.ToLower() == drBosses["USER_ID"].ToString().ToLower())
                                                BindRequestDataSet(Convert.ToInt32(drRequest["REQ_ID"]), drRequest["WF_ID"].ToString(), drRequest["JD_ID"].ToString(), drRequest["JD_TITLE"].ToString(), Convert.ToInt32(drRequest["REQ_STATUS"]), drRequest["EMP_ID"].ToString(), drRequest["EMP_CODE"].ToString(), drRequest["EMP_FIRSTNAME"].ToString() + " " + drRequest["EMP_LASTNAME"].ToString(), drRequest["DPT_TITLE"].ToString(), Convert.ToInt32(drRequest["REQ_JOBS"]), Convert.ToDouble(drRequest["REQ_EXP_SALARY_FROM"]), Convert.ToDouble(drRequest["REQ_EXP_SALARY_TO"]), drRequest["REQ_CLOSURE"].ToString(), Convert.ToInt32(drRequest["REQ_CURRENTSTAGE"]), i);
                                        }
                                        else if (dsReqMin.Tables[0].Rows.Count > 0 && i == Convert.ToInt32(drRequest["WF_NOOFSTAGES"]))
                                        {
                                            // Fallback for a user who is not among the stage's
                                            // actors: on the final stage only, the request is
                                            // still listed if the user is REQ_ACTION_BY of the
                                            // first GetMinRequestRecord row.
                                            String _reqactby = dsReqMin.Tables[0].Rows[0]["REQ_ACTION_BY"].ToString();
                                            if (CommonMethods.UserContext.UserID.ToLower() == _reqactby.ToLower())
                                                BindRequestDataSet(Convert.ToInt32(drRequest["REQ_ID"]), drRequest["WF_ID"].ToString(), drRequest["JD_ID"].ToString(), drRequest["JD_TITLE"].ToString(), Convert.ToInt32(drRequest["REQ_STATUS"]), drRequest["EMP_ID"].ToString(), drRequest["EMP_CODE"].ToString(), drRequest["EMP_FIRSTNAME"].ToString() + " " + drRequest["EMP_LASTNAME"].ToString(), drRequest["DPT_TITLE"].ToString(), Convert.ToInt32(drRequest["REQ_JOBS"]), Convert.ToDouble(drRequest["REQ_EXP_SALARY_FROM"]), Convert.ToDouble(drRequest["REQ_EXP_SALARY_TO"]), drRequest["REQ_CLOSURE"].ToString(), Convert.ToInt32(drRequest["REQ_CURRENTSTAGE"]), i);

                                        }
                                    }

                                    break;
                                case "1":
                                    // Looks up the employees configured for stage WSG_ID, then
                                    // applies the same match and last-stage fallback as case 0.
                                    DataSet dsSpecEmps = CommonMethods.GetSpecificEmployee(_wfsgId);
                                    if (dsSpecEmps.Tables[0].Rows.Count > 0)
                                    {

                                        DataRow drToBind = dsSpecEmps.Tables[0].Select("USER_ID = '" + CommonMethods.UserContext.UserID + "'").Length > 0 ? dsSpecEmps.Tables[0].Select("USER_ID = '" + CommonMethods.UserContext.UserID + "'")[0] : null;
                                        if (drToBind != null)
                                        {
                                            String _userid = drToBind["USER_ID"].ToString();
                                            if (CommonMethods.UserContext.UserID.ToLower() == _userid.ToLower())
                                                BindRequestDataSet(Convert.ToInt32(drRequest["REQ_ID"]), drRequest["WF_ID"].ToString(), drRequest["JD_ID"].ToString(), drRequest["JD_TITLE"].ToString(), Convert.ToInt32(drRequest["REQ_STATUS"]), drRequest["EMP_ID"].ToString(), drRequest["EMP_CODE"].ToString(), drRequest["EMP_FIRSTNAME"].ToString() + " " + drRequest["EMP_LASTNAME"].ToString(), drRequest["DPT_TITLE"].ToString(), Convert.ToInt32(drRequest["REQ_JOBS"]), Convert.ToDouble(drRequest["REQ_EXP_SALARY_FROM"]), Convert.ToDouble(drRequest["REQ_EXP_SALARY_TO"]), drRequest["REQ_CLOSURE"].ToString(), Convert.ToInt32(drRequest["REQ_CURRENTSTAGE"]), i);
                                        }
                                        else if (dsReqMin.Tables[0].Rows.Count > 0 && i == Convert.ToInt32(drRequest["WF_NOOFSTAGES"]))
                                        {
                                            String _reqactby = dsReqMin.Tables[0].Rows[0]["REQ_ACTION_BY"].ToString();
                                            if (CommonMethods.UserContext.UserID.ToLower() == _reqactby.ToLower())
                                                BindRequestDataSet(Convert.ToInt32(drRequest["REQ_ID"]), drRequest["WF_ID"].ToString(), drRequest["JD_ID"].ToString(), drRequest["JD_TITLE"].ToString(), Convert.ToInt32(drRequest["REQ_STATUS"]), drRequest["EMP_ID"].ToString(), drRequest["EMP_CODE"].ToString(), drRequest["EMP_FIRSTNAME"].ToString() + " " + drRequest["EMP_LASTNAME"].ToString(), drRequest["DPT_TITLE"].ToString(), Convert.ToInt32(drRequest["REQ_JOBS"]), Convert.ToDouble(drRequest["REQ_EXP_SALARY_FROM"]), Convert.ToDouble(drRequest["REQ_EXP_SALARY_TO"]), drRequest["REQ_CLOSURE"].ToString(), Convert.ToInt32(drRequest["REQ_CURRENTSTAGE"]), i);

                                        }
                                    }

                                    break;
                                case "2":
                                    // Looks up the roles for the stage and this request under the
                                    // HiringRequest type, with matching and fallback the same as
                                    // in the other cases.
                                    DataSet dsSpecRoles = CommonMethods.GetSpecificRoles(_wfsgId, drRequest["REQ_ID"].ToString(), "HiringRequest");
                                    if (dsSpecRoles.Tables[0].Rows.Count > 0)
                                    {

                                        DataRow drRole = dsSpecRoles.Tables[0].Select("USER_ID = '" + CommonMethods.UserContext.UserID + "'").Length > 0 ? dsSpecRoles.Tables[0].Select("USER_ID = '" + CommonMethods.UserContext.UserID + "'")[0] : null;
                                        if (drRole != null)
                                        {
                                            String _userid = drRole["USER_ID"].ToString();
                                            if (CommonMethods.UserContext.UserID.ToLower() == _userid.ToLower())
                                                BindRequestDataSet(Convert.ToInt32(drRequest["REQ_ID"]), drRequest["WF_ID"].ToString(), drRequest["JD_ID"].ToString(), drRequest["JD_TITLE"].ToString(), Convert.ToInt32(drRequest["REQ_STATUS"]), drRequest["EMP_ID"].ToString(), drRequest["EMP_CODE"].ToString(), drRequest["EMP_FIRSTNAME"].ToString() + " " + drRequest["EMP_LASTNAME"].ToString(), drRequest["DPT_TITLE"].ToString(), Convert.ToInt32(drRequest["REQ_JOBS"]), Convert.ToDouble(drRequest["REQ_EXP_SALARY_FROM"]), Convert.ToDouble(drRequest["REQ_EXP_SALARY_TO"]), drRequest["REQ_CLOSURE"].ToString(), Convert.ToInt32(drRequest["REQ_CURRENTSTAGE"]), i);
                                        }
                                        else if (dsReqMin.Tables[0].Rows.Count > 0 && i == Convert.ToInt32(drRequest["WF_NOOFSTAGES"]))
                                        {
                                            String _reqactby = dsReqMin.Tables[0].Rows[0]["REQ_ACTION_BY"].ToString();
                                            if (CommonMethods.UserContext.UserID.ToLower() == _reqactby.ToLower())
                                                BindRequestDataSet(Convert.ToInt32(drRequest["REQ_ID"]), drRequest["WF_ID"].ToString(), drRequest["JD_ID"].ToString(), drRequest["JD_TITLE"].ToString(), Convert.ToInt32(drRequest["REQ_STATUS"]), drRequest["EMP_ID"].ToString(), drRequest["EMP_CODE"].ToString(), drRequest["EMP_FIRSTNAME"].ToString() + " " + drRequest["EMP_LASTNAME"].ToString(), drRequest["DPT_TITLE"].ToString(), Convert.ToInt32(drRequest["REQ_JOBS"]), Convert.ToDouble(drRequest["REQ_EXP_SALARY_FROM"]), Convert.ToDouble(drRequest["REQ_EXP_SALARY_TO"]), drRequest["REQ_CLOSURE"].ToString(), Convert.ToInt32(drRequest["REQ_CURRENTSTAGE"]), i);

                                        }


                                    }
                                    break;
                            }
                        }
                    }
                }
            }

            // Rows for one request are added one after another, once per matching stage, so
            // duplicates sit next to each other. This loop keeps one row per request and prefers a
            // row that carries an action marker.
            if (_dsRequestGrid.Tables[0].Rows.Count > 0)
            {
                ArrayList arrEdu = new ArrayList();
                // The bound is read again on each pass because rows are removed, and it stops one
                // short of the end so that Rows[i + 1] exists.
                for (int i = 0; i < (_dsRequestGrid.Tables[0].Rows.Count - 1); i++)
                {
                    DataRow myRow = _dsRequestGrid.Tables[0].Rows[i];
                    // compare the columns in both rows
                    if (myRow["REQ_ID"].ToString() == (_dsRequestGrid.Tables[0].Rows[i + 1]["REQ_ID"].ToString()))
                    {
                        arrEdu.Add(i + 1);
                        // Example: request 7 matches stages 1, 2 and 3 with current stage 2,
                        // giving markers null, "**", null. At i=0 the null row is removed and i
                        // drops to -1, then back to 0. Now "**" is followed by null, so the
                        // following row is removed, leaving the single "**" row.
                        if (myRow["ACTIONREQURIED"] == DBNull.Value)
                            _dsRequestGrid.Tables[0].Rows.RemoveAt(i);
                        else
                            _dsRequestGrid.Tables[0].Rows.RemoveAt(i + 1);
                        // we need to decrement the index to catch duplicate rows 
                        // that are more than two
                        i--;
                    }
                }
            }


            // This sorts by the action marker, descending. Rows marked "**" come before rows
            // marked with "&nbsp;", and rows with no marker (user's stage is not the current
            // stage) come last.
            _dsRequestGrid.Tables[0].DefaultView.Sort = "ACTIONREQURIED desc";
            if (_dsRequestGrid.Tables[0].DefaultView.Count > 0)
            {

                // With 15 or more rows, the first 15 in sorted order are copied into a clone and
                // the see-all link is shown; at exactly 15, all rows appear and the link is still
                // visible. With fewer rows, the sorted view is bound directly and the link is
                // hidden.
                if (_dsRequestGrid.Tables[0].DefaultView.Count >= 15)
                {
                    int counter = 0;
                    DataSet _dsRequestFive = new DataSet();
                    // Clone gives an empty table with the same columns, which BindFiveRequest
                    // fills one row at a time in the view's sorted order.
                    _dsRequestFive = _dsRequestGrid.Clone();
                    foreach (DataRowView drRequest in _dsRequestGrid.Tables[0].DefaultView)
                    {

                        _dsRequestFive = BindFiveRequest(_dsRequestFive, drRequest);
                        counter++;
                        if (counter == 15)
                        {
                            break;
                        }
                    }
                    rptPostedJobs.DataSource = _dsRequestFive.Tables[0];
                    rptPostedJobs.DataBind();

                    aRecritSeeAll.Visible = true;
                }
                else
                {

                    rptPostedJobs.DataSource = _dsRequestGrid.Tables[0].DefaultView;
                    rptPostedJobs.DataBind();
                    aRecritSeeAll.Visible = false;
                }
            }
            else
            {
                // With no rows, the empty table is still bound so that the repeater drops any
                // items it held before.
                rptPostedJobs.DataSource = _dsRequestGrid.Tables[0];
                rptPostedJobs.DataBind();
                aRecritSeeAll.Visible = false;
            }



        }
        /// <summary>
        /// Defines the request grid schema: one table of fourteen columns created without a type,
        /// so each column holds strings and numbers assigned to it are stored as text. Callers use
        /// Clone to get an empty copy.
        /// </summary>
        private DataSet CreateRequestDataSet()
        {
            DataSet ds = new DataSet();
            DataTable dtTable = new DataTable();


            DataColumn dcReqNo = new DataColumn("REQ_ID");
            DataColumn dcWFID = new DataColumn("WF_ID");
            DataColumn dcJD = new DataColumn("JD_ID");
            DataColumn dcTitle = new DataColumn("JD_TITLE");
            DataColumn dcStatus = new DataColumn("REQ_STATUS");
            DataColumn dcHRCoden = new DataColumn("EMP_ID");
            DataColumn dcHRCode = new DataColumn("EMP_CODE");
            // LASTACTIONBY receives the requester's first and last name joined by a space.
            DataColumn dcLAB = new DataColumn("LASTACTIONBY");
            DataColumn dcDepName = new DataColumn("DPT_TITLE");
            DataColumn dcRCN = new DataColumn("REQ_JOBS");
            DataColumn dcMinSal = new DataColumn("REQ_EXP_SALARY_FROM");
            DataColumn dcMaxSal = new DataColumn("REQ_EXP_SALARY_TO");
            DataColumn dccldate = new DataColumn("REQ_CLOSURE");
            // ACTIONREQURIED stays DBNull unless BindRequestDataSet marks the row; both the merge
            // loop and the sort read it.
            DataColumn dcarq = new DataColumn("ACTIONREQURIED");


            dtTable.Columns.Add(dcReqNo);
            dtTable.Columns.Add(dcWFID);
            dtTable.Columns.Add(dcJD);
            dtTable.Columns.Add(dcTitle);
            dtTable.Columns.Add(dcStatus);
            dtTable.Columns.Add(dcHRCoden);
            dtTable.Columns.Add(dcHRCode);
            dtTable.Columns.Add(dcLAB);
            dtTable.Columns.Add(dcDepName);
            dtTable.Columns.Add(dcRCN);
            dtTable.Columns.Add(dcMinSal);
            dtTable.Columns.Add(dcMaxSal);
            dtTable.Columns.Add(dccldate);
            dtTable.Columns.Add(dcarq);
            ds.Tables.Add(dtTable);

            return ds;
        }

        /// <summary>
        /// Adds one row to the grid's first table from a request's values, turning the REQ_STATUS
        /// code into text; a code with no case, such as 6, leaves REQ_STATUS DBNull.
        /// </summary>
        private void BindRequestDataSet
        (int ReqNo,
                String _wfid,
                String _jdid,
                String _jdtitle,
                int _reqStatus,
                string _empid,
                string _empcode,
                string LastActionBy,
                string _dpttitle,
                int _noofjobs,
                double _salaryfrom,
                double _salaryto,
                string _closuredate,
                int _curStage,
                int _seqNo
                )
        {
            // The caller must have set _dsRequestGrid to the request schema; the row is filled
            // here and added to the first table at the end.
            DataRow drow = _dsRequestGrid.Tables[0].NewRow();
            drow["REQ_ID"] = ReqNo;
            drow["WF_ID"] = _wfid;
            drow["JD_ID"] = _jdid;
            drow["JD_TITLE"] = _jdtitle;
            switch (_reqStatus)
            {
                case 0:
                    drow["REQ_STATUS"] = "Drafted";
                    break;
                case 1:
                    drow["REQ_STATUS"] = "Submited";
                    break;
                case 2:
                    drow["REQ_STATUS"] = "Hold";
                    break;
                case 3:
                    drow["REQ_STATUS"] = "Approved";
                    break;
                case 4:
                    drow["REQ_STATUS"] = "Rejected";
                    break;
                case 5:
                    drow["REQ_STATUS"] = "Return";
                    break;
                case 7:
                    drow["REQ_STATUS"] = "Published";
                    break;
                case 8:
                    drow["REQ_STATUS"] = "Closed";
                    break;

            }

            drow["EMP_ID"] = _empid;
            drow["EMP_CODE"] = _empcode;
            drow["LASTACTIONBY"] = LastActionBy;
            drow["DPT_TITLE"] = _dpttitle;
            drow["REQ_JOBS"] = _noofjobs;
            drow["REQ_EXP_SALARY_FROM"] = _salaryfrom;
            drow["REQ_EXP_SALARY_TO"] = _salaryto;
            drow["REQ_CLOSURE"] = _closuredate;

            // The marker is set only when the stage being bound is the request's current stage.
            // Example: current stage 2 with status 1 gives "**" on the stage-2 row, status 4 gives
            // three non-breaking spaces, and rows for other stages stay DBNull.
            if (_curStage == _seqNo)
                if (_reqStatus == 0)
                    drow["ACTIONREQURIED"] = "**";
                else if (_reqStatus == 1)
                    drow["ACTIONREQURIED"] = "**";
                else if (_reqStatus == 3)
                    drow["ACTIONREQURIED"] = "**";
                else if (_reqStatus == 5)
                    drow["ACTIONREQURIED"] = "**";
                else
                    drow["ACTIONREQURIED"] = "&nbsp;&nbsp;&nbsp;";

            _dsRequestGrid.Tables[0].Rows.Add(drow);

        }
        /// <summary>
        /// Copies one sorted-view row into the first table of _dsRequestFive by column name and
        /// returns the same DataSet, so the caller's reassignment keeps the same instance.
        /// </summary>
        private DataSet BindFiveRequest(DataSet _dsRequestFive, DataRowView drRequest)
        {

            // AddNew creates a pending row, and EndEdit commits it to the table; without that
            // commit, the next AddNew would discard it.
            DataRowView drow = _dsRequestFive.Tables[0].DefaultView.AddNew();

            drow["REQ_ID"] = drRequest["REQ_ID"];
            drow["WF_ID"] = drRequest["WF_ID"];
            drow["JD_ID"] = drRequest["JD_ID"];
            drow["JD_TITLE"] = drRequest["JD_TITLE"];
            drow["REQ_STATUS"] = drRequest["REQ_STATUS"];
            drow["EMP_ID"] = drRequest["EMP_ID"];
            drow["EMP_CODE"] = drRequest["EMP_CODE"];
            drow["LASTACTIONBY"] = drRequest["LASTACTIONBY"];
            drow["DPT_TITLE"] = drRequest["DPT_TITLE"];
            drow["REQ_JOBS"] = drRequest["REQ_JOBS"];
            drow["REQ_EXP_SALARY_FROM"] = drRequest["REQ_EXP_SALARY_FROM"];
            drow["REQ_EXP_SALARY_TO"] = drRequest["REQ_EXP_SALARY_TO"];
            drow["REQ_CLOSURE"] = drRequest["REQ_CLOSURE"];
            drow["ACTIONREQURIED"] = drRequest["ACTIONREQURIED"];
            drow.EndEdit();
            return _dsRequestFive;

        }

        /// <summary>
        /// Read from configuration when the page object is created, before Page_Load runs;
        /// GetDepartments uses values 1 to 4 to choose the text format and the sort.
        /// </summary>
        private String _ddlSortOrder = ConfigurationManager.AppSettings["DropDownSortingOrder"];

        #endregion
    }
}
