/*
 * Lists the hiring requests that the signed-in user takes part in, filtered by department and
 * shown fifteen per page with a sliding five-link pager. GetAllRequestExceptClosed walks every
 * stage of each request's workflow. Where the user is an actor at a stage, or is the requester at
 * the final stage, it adds one row for that stage through BindRequestDataSet. It then collapses
 * duplicate rows so each request appears once. The result grid and all paging counters live in
 * ViewState, so GetAllOpenRequest must create the grid schema on the first request before the
 * search handler or any pager handler runs. BindData turns the stored table into the current page
 * and pager links.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using TORSADEX.HR.HRIS.CORE;
using System.Data;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using System.Collections;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class SeeAllReaquest : Page
    {
        /// <summary>
        /// Kept in ViewState under PostedJobs; the getter returns null until something is stored.
        /// </summary>
        public DataSet _dsPostedJobs
        {
            get
            {
                if (ViewState["PostedJobs"] == null)
                    return null;
                else
                    return (DataSet)ViewState["PostedJobs"];
            }
            set
            {
                ViewState["PostedJobs"] = value;
            }
        }
        /// <summary>
        /// One-based page shown by the data repeater; defaults to 1 when ViewState has no value.
        /// </summary>
        public int PageNumber
        {
            get
            {
                if (ViewState["PageNumber"] != null)
                    return Convert.ToInt32(ViewState["PageNumber"]);
                else
                    return 1;
            }
            set
            {
                ViewState["PageNumber"] = value;
            }
        }
        /// <summary>
        /// One-based page whose pager link is drawn disabled and enlarged; it moves with PageNumber
        /// but only up to EndingPageNumber.
        /// </summary>
        public int CurrentPageNo
        {
            get
            {
                if (ViewState["CurrentPageNo"] != null)
                    return Convert.ToInt32(ViewState["CurrentPageNo"]);
                else
                    return 1;
            }
            set
            {
                ViewState["CurrentPageNo"] = value;
            }
        }

        /// <summary>
        /// Total page count from the last BindData; defaults to 0 before the first bind.
        /// </summary>
        public int PageCount
        {
            get
            {
                if (ViewState["PageCount"] != null)
                    return Convert.ToInt32(ViewState["PageCount"]);
                else
                    return 0;
            }
            set
            {
                ViewState["PageCount"] = value;
            }
        }

        /// <summary>
        /// Zero-based index of the first page link in the five-link pager window; the Next and
        /// Previous handlers slide it by one.
        /// </summary>
        public int StartingPageNumber
        {
            get
            {
                if (ViewState["StartingPageNumber"] != null)
                    return Convert.ToInt32(ViewState["StartingPageNumber"]);
                else
                    return 0;
            }
            set
            {
                ViewState["StartingPageNumber"] = value;
            }
        }

        /// <summary>
        /// Set in BindData equal to PageCount; it caps CurrentPageNo and hides Next on the last
        /// page.
        /// </summary>
        public int EndingPageNumber
        {
            get
            {
                if (ViewState["EndingPageNumber"] != null)
                    return Convert.ToInt32(ViewState["EndingPageNumber"]);
                else
                    return 0;
            }
            set
            {
                ViewState["EndingPageNumber"] = value;
            }
        }

        /// <summary>
        /// Result table held in ViewState so it survives postbacks; pager clicks re-bind from it
        /// without querying again.
        /// </summary>
        public DataSet _dsRequestGrid
        {
            get
            {
                DataSet ds = (DataSet)ViewState["dsRequestGrid"];
                if (ds != null)
                    return ds;
                else
                    return null;
            }
            set
            {
                ViewState["dsRequestGrid"] = value;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Setup order matters: the department list must be bound before the request search
            // reads its selected value.
            if (!IsPostBack)
            {
                OnLoad();
                GetDepartments();
                
                GetAllOpenRequest();
            }

        }
        protected void GetJobs(object sender, EventArgs e)
        {
            // A new search restarts paging at page 1 with the pager window at its first link.
            PageNumber = 1;
            CurrentPageNo = 1;
            StartingPageNumber = 0;
            GetAllRequestExceptClosed();
        }
        private void OnLoad()
        {
            //Hides the menu
            HtmlGenericControl div = (HtmlGenericControl)Master.FindControl("toolspanal");
            div.Visible = false;

            //Page title
            HtmlGenericControl titleBar = (HtmlGenericControl)Master.FindControl("contenttitle");
            titleBar.InnerText = "All Open Hiring Request";

            //Sub menu
            HtmlGenericControl inner = (HtmlGenericControl)Master.FindControl("contentcolumn");

            inner.Visible = true;
            // M selects the menu group and S the selected entry; both must be numeric query values
            // or Int32.Parse throws.
            UXUtilities.ShowMenus(Master, Int32.Parse(Request.QueryString["M"].ToString()), Int32.Parse(Request.QueryString["S"].ToString()));
            UXUtilities.ShowGroups(Master, Int32.Parse(Request.QueryString["M"].ToString()));
        }


        private void GetAllOpenRequest()
        {
            _dsRequestGrid = new DataSet();
            // Clone copies only the columns of the schema, so the stored grid starts empty but has
            // every column BindRequestDataSet writes.
            _dsRequestGrid = CreateRequestDataSet().Clone();

            GetAllRequestExceptClosed();
        }

        private void GetDepartments()
        {
            IBLOperations bo = SetupBLFactory.GetDepartment();

            DataSet ds = bo.GetAll(RecordStatus.Active).GetMaster() as DataSet;

            // The extra row is added only when at least one department exists. It is inserted at
            // position 0, so it becomes the default selection below.
            if (ds.Tables[0].Rows.Count > 0)
            {
                DataRow dr = ds.Tables[0].NewRow();

                // Values are set by column position, so this relies on the column order of the
                // department table.
                dr[0] = "";
                dr[1] = "00";
                dr[2] = "All";
                dr[3] = 1;

                ds.Tables[0].Rows.InsertAt(dr, 0);
            }


            cmbSearchDepartment.DataSource = ds;
            cmbSearchDepartment.DataTextField = "DPT_TITLE";
            cmbSearchDepartment.DataValueField = "DPT_ID";
            cmbSearchDepartment.DataBind();

            if (cmbSearchDepartment.Items.Count > 0)
                cmbSearchDepartment.SelectedIndex = 0;
        }
        private void BindData()
        {
            // With no result rows the Previous and Next links are hidden up front, although the
            // pager logic below still runs.
            if (_dsRequestGrid == null || _dsRequestGrid.Tables[0].Rows.Count < 1)
            {
                LnkNext.Visible = false;
                LnkPrevious.Visible = false;
            }
            PagedDataSource pgitems = new PagedDataSource();
            // The view is sorted on the action marker so rows flagged "**" are grouped before
            // paging cuts the list.
            _dsRequestGrid.Tables[0].DefaultView.Sort = "ACTIONREQURIED desc";
            pgitems.DataSource = _dsRequestGrid.Tables[0].DefaultView;
            pgitems.AllowPaging = true;
            // Number of items to be displayed in the Repeater
            pgitems.PageSize = 15;

            // PagedDataSource counts pages from zero while PageNumber counts from one. A stored 0
            // is treated as the first page.
            if (PageNumber == 0)
                pgitems.CurrentPageIndex = 0;
            else
                pgitems.CurrentPageIndex = PageNumber - 1;


            //Paging Start
            ArrayList pages = new ArrayList();


            PageCount = pgitems.PageCount;
            EndingPageNumber = PageCount;
            int ending = PageCount;
            // With more than five pages only a window of five links is listed. Example: 100 rows
            // give 7 pages, and with StartingPageNumber 2 the links are 3 to 7.
            if (EndingPageNumber > 5)
                ending = StartingPageNumber + 5;

            // The pager is shown only when there is more than one page; 40 rows at 15 per page
            // give 3 pages with the links 1, 2 and 3.
            if (pgitems.PageCount > 1)
            {
                rptPages.Visible = true;

                for (int i = StartingPageNumber; i < ending; i++)
                    pages.Add((i + 1).ToString());


                rptPages.DataSource = pages;
                rptPages.DataBind();

                if (PageNumber <= 1)
                    LnkPrevious.Visible = false;
                else
                    LnkPrevious.Visible = true;

                // Next disappears once the shown page reaches the last page; Previous disappears
                // on page 1.
                if (PageNumber >= EndingPageNumber)
                    LnkNext.Visible = false;
                else
                    LnkNext.Visible = true;
            }
            else
            {
                rptPages.Visible = false;
                LnkPrevious.Visible = false;
                LnkNext.Visible = false;
            }


            //Paging End


            if (pgitems.Count > 0)
            {
                rptPostedJobs.DataSource = pgitems;
                rptPostedJobs.DataBind();
            }
            else
            {
                rptPostedJobs.DataSource = pgitems;
                rptPostedJobs.DataBind();
            }
        }
        protected void rptPages_ItemCommand(object source,
            RepeaterCommandEventArgs e)
        {
            // The command argument is the page number shown on the clicked link.
            // StartingPageNumber is left alone, so the link window does not move.
            PageNumber = Convert.ToInt32(e.CommandArgument);
            CurrentPageNo = Convert.ToInt32(e.CommandArgument);

            BindData();
        }
        protected void rptPages_ItemDataBound(
              object sender, RepeaterItemEventArgs e)
        {
            if ((e.Item.ItemType == ListItemType.Item) ||
              (e.Item.ItemType == ListItemType.AlternatingItem))
            {
                LinkButton lnkbtnPage =
                  (LinkButton)e.Item.FindControl("btnPage");
                // The link text is parsed as the page number, so the pager template must show only
                // the number in btnPage.
                if (Int32.Parse(lnkbtnPage.Text) == CurrentPageNo)
                {
                    lnkbtnPage.Enabled = false;
                    lnkbtnPage.Font.Bold = true;
                    lnkbtnPage.Font.Size = FontUnit.Large;
                }
            }
        }
        protected void LnkPrevious_Click(object sender, EventArgs e)
        {
            // PageNumber can step down to 0, which BindData treats as the first page, while
            // CurrentPageNo stops at 1.
            if (PageNumber > 0)
                PageNumber -= 1;

            if (CurrentPageNo > 1)
                CurrentPageNo -= 1;

            // Every Previous click slides the link window back by one until it starts at the first
            // page.
            if (StartingPageNumber > 0)
                StartingPageNumber -= 1;

            BindData();
        }
        protected void LnkNext_Click(object sender, EventArgs e)
        {
            if (PageNumber < PageCount)
                PageNumber += 1;

            if (CurrentPageNo < EndingPageNumber)
                CurrentPageNo += 1;

            // The window slides forward only while five links still fit. Example: with 7 pages,
            // starts of 0 and 1 advance, but at 2 (2 + 5 = 7) it stops, leaving links 3 to 7.
            if (PageCount > 5 && StartingPageNumber + 5 < PageCount)
                StartingPageNumber += 1;

            BindData();

        }

        private void GetAllRequestExceptClosed()
        {
            // Clears the rows of the stored grid in place, so _dsRequestGrid must already exist;
            // GetAllOpenRequest creates it on the first request.
            _dsRequestGrid.Clear();

            string empId = string.Empty;
            string deptCode = string.Empty;
           
            IBLRequest request = RecruitmentBLFactory.GetRequest();

            // Only an empty selected value leaves the filter clause empty; any other value,
            // including that of the inserted first department row, becomes a DPT_ID condition.
            // Single quotes are doubled inside the value.
            if (!string.IsNullOrEmpty(cmbSearchDepartment.SelectedValue))
                deptCode = "AND REQ1.DPT_ID='" + cmbSearchDepartment.SelectedValue.Replace("'", "''") + "'";

            DataSet dsRequests = (DataSet)request.SeeAllRequests(deptCode).GetMaster();

            foreach (DataRow dr in dsRequests.Tables[0].Rows)
            {
                // Loads the request's earliest record once per request; its REQ_ACTION_BY is the
                // fallback actor at the final stage.
                DataSet minReq = (DataSet)request.GetMinRequestRecord(Convert.ToInt32(dr["REQ_ID"])).GetMaster();

                // Stages are numbered from 1 to WF_NOOFSTAGES. Each stage where the user qualifies
                // adds its own row, so one request can produce several rows here.
                for (int i = 1; i <= Convert.ToInt32(dr["WF_NOOFSTAGES"]); i++)
                {
                    ///WORKFLOW STAGE CONDITION GOES HERE...............................
                    DataSet ds1 = CommonMethods.GetWorkFlowStagesByWFAndCurrentStage(dr["WF_ID"].ToString(), i);

                    if (ds1.Tables[0].Rows.Count > 0)
                    {
                        string wsgid = ds1.Tables[0].Rows[0]["WSG_ID"].ToString();

                        // WSG_ACTORS picks who acts at the stage: 0 is the immediate boss of the
                        // user who last acted on the request, 1 is the employee set for the stage,
                        // and 2 is the roles set for the stage on this hiring request. Other
                        // values add nothing.
                        switch (ds1.Tables[0].Rows[0]["WSG_ACTORS"].ToString())
                        {
                            case "0":
                                DataSet dsReportName = CommonMethods.GetImmediateBossByUserID(dr["REQ_ACTION_BY"].ToString());

                                DataRow rowReportName = null;

                                if (dsReportName.Tables[0].Rows.Count > 0)
                                {
                                    // Select matches USER_ID exactly. The equality check below
                                    // repeats the match ignoring case, so in practice only the
                                    // exact match from Select decides.
                                    if (dsReportName.Tables[0].Select("USER_ID = '" + CommonMethods.UserContext.UserID + "'").Length > 0)
                                        rowReportName = dsReportName.Tables[0].Select("USER_ID = '" + CommonMethods.UserContext.UserID + "'")[0];

                                    if (rowReportName != null)
                                    {
                                        if (CommonMethods.UserContext.UserID.ToLower() == rowReportName["USER_ID"].ToString().ToLower())
                                        {
                                            BindRequestDataSet(Convert.ToInt32(dr["REQ_ID"]), dr["WF_ID"].ToString(), dr["JD_ID"].ToString(), dr["JD_TITLE"].ToString(),
                                                Convert.ToInt32(dr["REQ_STATUS"]), dr["EMP_ID"].ToString(), dr["EMP_CODE"].ToString(),
                                                dr["EMP_FIRSTNAME"].ToString() + " " + dr["EMP_LASTNAME"].ToString(), dr["DPT_TITLE"].ToString(), Convert.ToInt32(dr["REQ_JOBS"]),
                                                Convert.ToDouble(dr["REQ_EXP_SALARY_FROM"]), Convert.ToDouble(dr["REQ_EXP_SALARY_TO"]), dr["REQ_CLOSURE"].ToString(),
                                               Convert.ToInt32(dr["REQ_CURRENTSTAGE"]), i);
                                        }
                                    }
                                    else if (minReq.Tables[0].Rows.Count > 0 && i == Convert.ToInt32(dr["WF_NOOFSTAGES"]))
                                    {
                                        string id = minReq.Tables[0].Rows[0]["REQ_ACTION_BY"].ToString();

                                        if (CommonMethods.UserContext.UserID.ToLower() == id.ToLower())
                                            BindRequestDataSet(Convert.ToInt32(dr["REQ_ID"]), dr["WF_ID"].ToString(), dr["JD_ID"].ToString(), dr["JD_TITLE"].ToString(),
                                                Convert.ToInt32(dr["REQ_STATUS"]), dr["EMP_ID"].ToString(), dr["EMP_CODE"].ToString(),
                                                dr["EMP_FIRSTNAME"].ToString() + " " + dr["EMP_LASTNAME"].ToString(), dr["DPT_TITLE"].ToString(), Convert.ToInt32(dr["REQ_JOBS"]),
                                                Convert.ToDouble(dr["REQ_EXP_SALARY_FROM"]), Convert.ToDouble(dr["REQ_EXP_SALARY_TO"]), dr["REQ_CLOSURE"].ToString(),
                                               Convert.ToInt32(dr["REQ_CURRENTSTAGE"]), i);

                                    }
                                }
                                break;
                            case "1":
                                DataSet dsEmp = CommonMethods.GetSpecificEmployee(wsgid);

                                DataRow rowEmp = null;
                                if (dsEmp.Tables[0].Rows.Count > 0)
                                {
                                    if (dsEmp.Tables[0].Select("USER_ID = '" + CommonMethods.UserContext.UserID + "'").Length > 0)
                                        rowEmp = dsEmp.Tables[0].Select("USER_ID = '" + CommonMethods.UserContext.UserID + "'")[0];
                                    if (rowEmp != null)
                                    {
                                        string empUserId = rowEmp["USER_ID"].ToString();
                                        if (CommonMethods.UserContext.UserID.ToLower() == empUserId.ToLower())
                                            BindRequestDataSet(Convert.ToInt32(dr["REQ_ID"]), dr["WF_ID"].ToString(), dr["JD_ID"].ToString(), dr["JD_TITLE"].ToString(),
                                                Convert.ToInt32(dr["REQ_STATUS"]), dr["EMP_ID"].ToString(), dr["EMP_CODE"].ToString(),
                                                dr["EMP_FIRSTNAME"].ToString() + " " + dr["EMP_LASTNAME"].ToString(), dr["DPT_TITLE"].ToString(), Convert.ToInt32(dr["REQ_JOBS"]),
                                                Convert.ToDouble(dr["REQ_EXP_SALARY_FROM"]), Convert.ToDouble(dr["REQ_EXP_SALARY_TO"]), dr["REQ_CLOSURE"].ToString(),
                                               Convert.ToInt32(dr["REQ_CURRENTSTAGE"]), i);
                                    }
                                    else if (minReq.Tables[0].Rows.Count > 0 && i == Convert.ToInt32(dr["WF_NOOFSTAGES"]))
                                    {
                                        string id = minReq.Tables[0].Rows[0]["REQ_ACTION_BY"].ToString();

                                        if (CommonMethods.UserContext.UserID.ToLower() == id.ToLower())
                                            BindRequestDataSet(Convert.ToInt32(dr["REQ_ID"]), dr["WF_ID"].ToString(), dr["JD_ID"].ToString(), dr["JD_TITLE"].ToString(),
                                                Convert.ToInt32(dr["REQ_STATUS"]), dr["EMP_ID"].ToString(), dr["EMP_CODE"].ToString(),
                                                dr["EMP_FIRSTNAME"].ToString() + " " + dr["EMP_LASTNAME"].ToString(), dr["DPT_TITLE"].ToString(), Convert.ToInt32(dr["REQ_JOBS"]),
                                                Convert.ToDouble(dr["REQ_EXP_SALARY_FROM"]), Convert.ToDouble(dr["REQ_EXP_SALARY_TO"]), dr["REQ_CLOSURE"].ToString(),
                                               Convert.ToInt32(dr["REQ_CURRENTSTAGE"]), i);

                                    }
                                }

                                break;
                            case "2":
                                DataSet dsRole = CommonMethods.GetSpecificRoles(wsgid, dr["REQ_ID"].ToString(), "HiringRequest");

                                DataRow rowRole = null;
                                if (dsRole.Tables[0].Rows.Count > 0)
                                {
                                    if (dsRole.Tables[0].Select("USER_ID = '" + CommonMethods.UserContext.UserID + "'").Length > 0)
                                        rowRole = dsRole.Tables[0].Select("USER_ID = '" + CommonMethods.UserContext.UserID + "'")[0];
                                    if (rowRole != null)
                                    {
                                        string roleUserId = rowRole["USER_ID"].ToString();
                                        if (CommonMethods.UserContext.UserID.ToLower() == roleUserId.ToLower())
                                            BindRequestDataSet(Convert.ToInt32(dr["REQ_ID"]), dr["WF_ID"].ToString(), dr["JD_ID"].ToString(), dr["JD_TITLE"].ToString(),
                                                Convert.ToInt32(dr["REQ_STATUS"]), dr["EMP_ID"].ToString(), dr["EMP_CODE"].ToString(),
                                                dr["EMP_FIRSTNAME"].ToString() + " " + dr["EMP_LASTNAME"].ToString(), dr["DPT_TITLE"].ToString(), Convert.ToInt32(dr["REQ_JOBS"]),
                                                Convert.ToDouble(dr["REQ_EXP_SALARY_FROM"]), Convert.ToDouble(dr["REQ_EXP_SALARY_TO"]), dr["REQ_CLOSURE"].ToString(),
                                               Convert.ToInt32(dr["REQ_CURRENTSTAGE"]), i);
                                    }
                                    else if (minReq.Tables[0].Rows.Count > 0 && i == Convert.ToInt32(dr["WF_NOOFSTAGES"]))
                                    {
                                        string id = minReq.Tables[0].Rows[0]["REQ_ACTION_BY"].ToString();

                                        if (CommonMethods.UserContext.UserID.ToLower() == id.ToLower())
                                            BindRequestDataSet(Convert.ToInt32(dr["REQ_ID"]), dr["WF_ID"].ToString(), dr["JD_ID"].ToString(), dr["JD_TITLE"].ToString(),
                                                Convert.ToInt32(dr["REQ_STATUS"]), dr["EMP_ID"].ToString(), dr["EMP_CODE"].ToString(),
                                                dr["EMP_FIRSTNAME"].ToString() + " " + dr["EMP_LASTNAME"].ToString(), dr["DPT_TITLE"].ToString(), Convert.ToInt32(dr["REQ_JOBS"]),
                                                Convert.ToDouble(dr["REQ_EXP_SALARY_FROM"]), Convert.ToDouble(dr["REQ_EXP_SALARY_TO"]), dr["REQ_CLOSURE"].ToString(),
                                               Convert.ToInt32(dr["REQ_CURRENTSTAGE"]), i);

                                    }
                                }
                                break;
                        }
                    }
                }

            }

            // Duplicates can only be neighbours, because all the rows of one request are added
            // together in the loop above.
            if (_dsRequestGrid.Tables[0].Rows.Count > 0)
            {
                ArrayList arr = new ArrayList();
                // Rows.Count is read again on each pass, so the bound shrinks as rows are removed.
                for (int i = 0; i < _dsRequestGrid.Tables[0].Rows.Count - 1; i++)
                {
                    DataRow row = _dsRequestGrid.Tables[0].Rows[i];
                    // For two neighbouring rows of one request, the one without the "**" marker is
                    // removed. Stepping i back compares the survivor with the next row too.
                    // Example: REQ 7 unmarked, REQ 7 "**", REQ 7 unmarked ends as a single "**"
                    // row.
                    if (row["REQ_ID"].ToString() == _dsRequestGrid.Tables[0].Rows[i + 1]["REQ_ID"].ToString())
                    {
                        arr.Add(i + 1);
                        if (row["ACTIONREQURIED"].ToString() != "**")
                            _dsRequestGrid.Tables[0].Rows.RemoveAt(i);
                        else
                            _dsRequestGrid.Tables[0].Rows.RemoveAt(i + 1);
                        i = i - 1;
                    }
                }
            }

            // The sort is set again after the removals so BindData pages over the final, ordered
            // view.
            _dsRequestGrid.Tables[0].DefaultView.Sort = "ACTIONREQURIED desc";

            BindData();

        }

        /// <summary>
        /// Builds an untyped schema whose column names must match those that BindRequestDataSet
        /// writes and the repeater reads. Every column holds strings, so numbers are stored as
        /// text.
        /// </summary>
        private DataSet CreateRequestDataSet()
        {
            DataSet ds = new DataSet();

            DataTable dt = new DataTable();
            DataColumn dc0 = new DataColumn("REQ_ID");
            DataColumn dc1 = new DataColumn("WF_ID");
            DataColumn dc2 = new DataColumn("JD_ID");
            DataColumn dc3 = new DataColumn("JD_TITLE");
            DataColumn dc4 = new DataColumn("REQ_STATUS");
            DataColumn dc5 = new DataColumn("EMP_ID");
            DataColumn dc6 = new DataColumn("EMP_CODE");
            DataColumn dc7 = new DataColumn("LASTACTIONBY");
            DataColumn dc8 = new DataColumn("DPT_TITLE");
            DataColumn dc9 = new DataColumn("REQ_JOBS");
            DataColumn dc10 = new DataColumn("REQ_EXP_SALARY_FROM");
            DataColumn dc11 = new DataColumn("REQ_EXP_SALARY_TO");
            DataColumn dc12 = new DataColumn("REQ_CLOSURE");
            DataColumn dc13 = new DataColumn("ACTIONREQURIED");


            dt.Columns.Add(dc0);
            dt.Columns.Add(dc1);
            dt.Columns.Add(dc2);
            dt.Columns.Add(dc3);
            dt.Columns.Add(dc4);
            dt.Columns.Add(dc5);
            dt.Columns.Add(dc6);
            dt.Columns.Add(dc7);
            dt.Columns.Add(dc8);
            dt.Columns.Add(dc9);
            dt.Columns.Add(dc10);
            dt.Columns.Add(dc11);
            dt.Columns.Add(dc12);
            dt.Columns.Add(dc13);

            ds.Tables.Add(dt);

            return ds;
        }
        private void BindRequestDataSet(int ReqNo, string _wfid, string _jdid, string _jdtitle,
            int _reqStatus, string _empid, string _empcode, string LastActionBy, string _dpttitle, int _noofjobs, double _salaryfrom,
            double _salaryto, string _closuredate, int _curStage, int _seqNo)
        {

            // Builds one grid row for one request and stage from values already read from the
            // request row. The caller passes the stage number as _seqNo.
            DataRow newRow = _dsRequestGrid.Tables[0].NewRow();

            newRow["REQ_ID"] = ReqNo;
            newRow["WF_ID"] = _wfid;
            newRow["JD_ID"] = _jdid;
            newRow["JD_TITLE"] = _jdtitle;
            // The status number becomes display text. A status with no case leaves REQ_STATUS
            // unset in the row.
            switch (_reqStatus)
            {
                case (int)RequestStatus.Drafted:
                    newRow["REQ_STATUS"] = "Drafted";
                    break;
                case (int)RequestStatus.Submitted:
                    newRow["REQ_STATUS"] = "Submited";
                    break;
                case (int)RequestStatus.Hold:
                    newRow["REQ_STATUS"] = "Hold";
                    break;
                case (int)RequestStatus.Approved:
                    newRow["REQ_STATUS"] = "Approved";
                    break;
                case (int)RequestStatus.Rejected:
                    newRow["REQ_STATUS"] = "Rejected";
                    break;
                case (int)RequestStatus.Return:
                    newRow["REQ_STATUS"] = "Return";
                    break;
                case (int)RequestStatus.Published:
                    newRow["REQ_STATUS"] = "Published";
                    break;
                case (int)RequestStatus.Closed:
                    newRow["REQ_STATUS"] = "Closed";
                    break;

            }

            newRow["EMP_ID"] = _empid;
            newRow["EMP_CODE"] = _empcode;
            newRow["LASTACTIONBY"] = LastActionBy;
            newRow["DPT_TITLE"] = _dpttitle;
            newRow["REQ_JOBS"] = _noofjobs;
            newRow["REQ_EXP_SALARY_FROM"] = _salaryfrom;
            newRow["REQ_EXP_SALARY_TO"] = _salaryto;
            newRow["REQ_CLOSURE"] = _closuredate;
            // The marker "**" is set only when the row's stage is the request's current stage and
            // the status is Drafted, Submitted, Approved or Return. Rows for other stages get the
            // spacer text. A current-stage row with any other status has no marker value.
            if (_curStage == _seqNo)
            {
                if (_reqStatus == (int)RequestStatus.Drafted)
                    newRow["ACTIONREQURIED"] = "**";
                else if (_reqStatus == (int)RequestStatus.Submitted)
                    newRow["ACTIONREQURIED"] = "**";
                else if (_reqStatus == (int)RequestStatus.Approved)
                    newRow["ACTIONREQURIED"] = "**";
                else if (_reqStatus == (int)RequestStatus.Return)
                    newRow["ACTIONREQURIED"] = "**";
            }
            else
                newRow["ACTIONREQURIED"] = "&nbsp;&nbsp;&nbsp;";
            // Appended to the same ViewState table that BindData later reads, so rows for one
            // request stay together in insertion order.
            _dsRequestGrid.Tables[0].Rows.Add(newRow);

        }
    }
}
