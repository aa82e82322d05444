/*
 * Serves a job portal page that switches, by the "p" query value, between a paged list of jobs
 * with open requests, a single job preview, an application form and a registration panel. On the
 * first request Page_Load builds the menus, picks the visible panel through BindData and fills the
 * lookup lists. Later postbacks rely on ViewState for the page number, the edit flags and the two
 * in-memory tables of qualifications and experience. The applicant adds, edits and deletes rows in
 * those tables through the save buttons and grid commands, and btnApplying_Click turns the form,
 * both tables and the resume into one candidate envelope for insertion. Listing and preview links
 * carry JDID, REQID, M and S through redirects back to this same page.
 */
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Telerik.Web.UI;

namespace TORSADEX.HR.HRIS.UX.jp
{
    public partial class JobsListing : BaseClass
    {
        /// <summary>
        /// Application root as an absolute virtual path, resolved once per page instance from "~".
        /// </summary>
        readonly string root = VirtualPathUtility.ToAbsolute("~");

        /// <summary>
        /// One-based page of the job list, kept in ViewState across postbacks; 0 means no page has
        /// been picked yet and is shown as the first page.
        /// </summary>
        public int PageNumber
        {
            get
            {
                return (ViewState["PageNumber"] == null) ? 0 : (int)ViewState["PageNumber"];
            }
            set
            {
                ViewState["PageNumber"] = value;
            }
        }
        /// <summary>
        /// True while the qualification editor holds a row loaded by the EditQual grid command, so
        /// the next save updates that row instead of adding a new one.
        /// </summary>
        public bool QualEditMode
        {
            get
            {
                return (ViewState["_QualEditMode"] == null) ? false : (bool)ViewState["_QualEditMode"];
            }
            set
            {
                ViewState["_QualEditMode"] = value;
            }
        }
        /// <summary>
        /// Position in dtQualification of the row under edit; ClearQualificationFields sets it to
        /// -1, which the save handler treats as no row to update. Unset, it reads as 0.
        /// </summary>
        public int QualEditRow
        {
            get
            {
                return (ViewState["_QualEditRow"] == null) ? 0 : (int)ViewState["_QualEditRow"];
            }
            set
            {
                ViewState["_QualEditRow"] = value;
            }
        }
        /// <summary>
        /// True while the experience editor holds a row loaded by the EditExp grid command, so the
        /// next save overwrites that row.
        /// </summary>
        public bool ExpEditMode
        {
            get
            {
                return (ViewState["_ExpEditMode"] == null) ? false : (bool)ViewState["_ExpEditMode"];
            }
            set
            {
                ViewState["_ExpEditMode"] = value;
            }
        }
        /// <summary>
        /// Position in dtExperience of the row under edit, -1 after ClearExperienceFields, 0 when
        /// never set.
        /// </summary>
        public int ExpEditRow
        {
            get
            {
                return (ViewState["_ExpEditRow"] == null) ? 0 : (int)ViewState["_ExpEditRow"];
            }
            set
            {
                ViewState["_ExpEditRow"] = value;
            }
        }

        /// <summary>
        /// Qualification rows the applicant has entered so far, kept in ViewState so they survive
        /// each postback until btnApplying_Click reads them; null until Page_Load creates the empty
        /// table on the first request.
        /// </summary>
        public DataTable dtQualification
        {
            get
            {
                return (ViewState["_dtQualification"] == null) ? null : (DataTable)ViewState["_dtQualification"];
            }
            set
            {
                ViewState["_dtQualification"] = value;
            }
        }
        /// <summary>
        /// Experience rows entered so far, held in ViewState the same way as dtQualification and
        /// read by btnApplying_Click.
        /// </summary>
        public DataTable dtExperience
        {
            get
            {
                return (ViewState["_dtExperience"] == null) ? null : (DataTable)ViewState["_dtExperience"];
            }
            set
            {
                ViewState["_dtExperience"] = value;
            }
        }
        /// <summary>
        /// The page number comes from the clicked link's own text, so the repeater must render each
        /// number as the LinkButton's Text; the list is then reloaded to show that page.
        /// </summary>
        protected void rptPages_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
            LinkButton btnPage = (LinkButton)e.Item.FindControl("btnPage");
            PageNumber = int.Parse(btnPage.Text);
            LoadJobs();
        }

        /// <summary>
        /// Marks the link for the current page and disables it so it can't be clicked again; header
        /// and footer items are skipped because they hold no btnPage.
        /// </summary>
        protected void rptPages_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                LinkButton btnPage = (LinkButton)e.Item.FindControl("btnPage");
                if (int.Parse(btnPage.Text) == PageNumber)
                {
                    btnPage.CssClass = "pagination_link_selected";
                    btnPage.Enabled = false;
                }
                else
                    btnPage.CssClass = "pagination_link";
            }
        }

        /// <summary>
        /// Fetches every job that has requests, using an empty extra filter, and pages it. When
        /// nothing comes back no binding happens, so the list and page links keep what they showed
        /// before.
        /// </summary>
        private void LoadJobs()
        {
            IBLJobDescription obj = PROFILE.BUSINESSLOGIC.ProfileBLFactory.GetJobDescription();
            IEnvelope envelope = new Envelope();

            string filter = string.Empty;
            DataSet ds = (DataSet)obj.GetJobsWithRequests(filter).GetMaster();
            if (ds.Tables[0].Rows.Count > 0)
            {
                Process_Pagination(ds);
            }
        }
        /// <summary>
        /// Wraps the first table's default view in a PagedDataSource, shows the slice for
        /// PageNumber, toggles the previous and next links, and builds the numbered links only when
        /// there is more than one page.
        /// </summary>
        protected void Process_Pagination(DataSet ds)
        {
            PagedDataSource pds = new PagedDataSource();
            pds.DataSource = ds.Tables[0].DefaultView;
            pds.AllowPaging = true;

            // Each page shows one row, so PageCount equals the number of jobs returned.
            int pageSize = 1;
            pds.PageSize = pageSize;
            // PageNumber is one-based while CurrentPageIndex is zero-based: page 3 becomes index
            // 2, and the unset value 0 maps to index 0.
            if (PageNumber == 0)
                pds.CurrentPageIndex = 0;
            else
                pds.CurrentPageIndex = PageNumber - 1;
            if (!pds.IsFirstPage)
                lnk_Prev.Visible = true;
            else
                lnk_Prev.Visible = false;
            if (!pds.IsLastPage)
                lnk_Next.Visible = true;
            else
                lnk_Next.Visible = false;
            // With a window size of 2 the helper yields up to three links centred on the current
            // page; the arithmetic is traced in Return_Pagination_Link.
            ArrayList Pages = Return_Pagination_Link(pds.PageCount, 2, PageNumber);
            // A single page needs no numbered links, so the repeater is hidden instead of bound.
            if (pds.PageCount > 1)
            {
                rptPages.Visible = true;
                rptPages.DataSource = Pages;
                rptPages.DataBind();
            }
            else
                rptPages.Visible = false;

            // The list shows only the current page's slice of the rows.
            dlPostedJobs.DataSource = pds;
            dlPostedJobs.DataBind();
        }
        /// <summary>
        /// Returns the page numbers to show as links: every page when there are fewer than
        /// Total_Links, otherwise a window of Total_Links / 2 pages on each side of SelectedPage,
        /// shifted to stay inside 1..TotalPages.
        /// </summary>
        public ArrayList Return_Pagination_Link(int TotalPages, int Total_Links, int SelectedPage)
        {
            int i;
            ArrayList ar = new ArrayList();
            if (TotalPages < Total_Links)
            {
                for (i = 1; i <= TotalPages; i++)
                {
                    ar.Add(i);
                }
                return ar;
            }
            int cpage = SelectedPage;
            // Example with TotalPages 5 and Total_Links 2: selecting page 3 gives s 2 and e 4, so
            // the links are 2, 3 and 4.
            int s = cpage - Total_Links / 2;
            int e = cpage + Total_Links / 2;
            // Shift right when the window starts before page 1: with page 0 selected, s -1 and e 1
            // become s 1 and e 3.
            if (s < 1)
            {
                e = e + (1 - s);
                s = 1;
            }

            // Shift left when the window runs past the last page: page 5 gives s 4 and e 6, which
            // become s 3 and e 5.
            if (e > TotalPages)
            {
                s = s - (e - TotalPages);
                e = TotalPages;
            }
            for (i = s; i <= e; i++)
            {
                ar.Add(i);
            }

            return ar;
        }

        /// <summary>
        /// Setup runs only on the first request; on postbacks the panels, lists and tables come
        /// back from ViewState and the event handlers do the work.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (this.Page.IsPostBack) return;

            // OnLoad needs the S query value; BindData then picks the visible panel from p and
            // JDID.
            OnLoad();
            BindData();

            // Fresh empty tables start each visit's qualification and experience lists; being
            // stored in ViewState, they are the same tables later postbacks edit.
            dtQualification = CreateQualificationDataTable();
            dtExperience = CreateExperienceDataTable();
            gvQualification.DataSource = dtQualification;
            gvExperience.DataSource = dtExperience;

            // The three lookup lists feed the qualification and experience editors; their
            // placeholder item at index 0 is what the save handlers reject.
            GetQualification();
            GetInstitute();
            GetFunctionalArea();
        }

        /// <summary>
        /// Binds active qualifications as text QLF_Title and value QLF_ID, then puts a "Please
        /// Select" item with value 0 at the top when any exist.
        /// </summary>
        private void GetQualification()
        {
            IBLOperations pBLLevelDesc = SetupBLFactory.GetQualification();
            IEnvelope envelope = new Envelope();

            DataSet ds = (DataSet)pBLLevelDesc.GetAll(RecordStatus.Active).GetMaster();
            ddlQualification.DataSource = ds.Tables[0];
            ddlQualification.DataTextField = "QLF_Title";
            ddlQualification.DataValueField = "QLF_ID";
            ddlQualification.DataBind();

            // The placeholder goes in after DataBind because binding replaces the item list; with
            // no rows the list stays empty and gets no placeholder.
            if (ds.Tables[0].Rows.Count > 0)
            {
                ListItem li = new ListItem();
                li.Text = "Please Select";
                li.Value = "0";
                ddlQualification.Items.Insert(0, li);
            }
        }

        /// <summary>
        /// Same pattern as GetQualification for active institutes, using IST_NAME and IST_ID.
        /// </summary>
        private void GetInstitute()
        {
            IBLOperations pBLOperations = SetupBLFactory.GetInstitute();
            IEnvelope envelope = new Envelope();

            DataSet ds = (DataSet)pBLOperations.GetAll(RecordStatus.Active).GetMaster();
            ddlInstitute.DataSource = ds.Tables[0];
            ddlInstitute.DataTextField = "IST_NAME";
            ddlInstitute.DataValueField = "IST_ID";
            ddlInstitute.DataBind();

            if (ds.Tables[0].Rows.Count > 0)
            {
                ListItem li = new ListItem();
                li.Text = "Please Select";
                li.Value = "0";
                ddlInstitute.Items.Insert(0, li);
            }
        }

        /// <summary>
        /// Same pattern for active functional areas, using FNA_Title and FNA_ID; the experience
        /// editor reads this list.
        /// </summary>
        private void GetFunctionalArea()
        {
            IBLOperations pBLOperations = SetupBLFactory.GetFunctionalArea();
            IEnvelope envelope = new Envelope();

            DataSet ds = (DataSet)pBLOperations.GetAll(RecordStatus.Active).GetMaster();
            ddlFunctionalArea.DataSource = ds.Tables[0];
            ddlFunctionalArea.DataTextField = "FNA_Title";
            ddlFunctionalArea.DataValueField = "FNA_ID";
            ddlFunctionalArea.DataBind();

            if (ds.Tables[0].Rows.Count > 0)
            {
                ListItem li = new ListItem();
                li.Text = "Please Select";
                li.Value = "0";
                ddlFunctionalArea.Items.Insert(0, li);
            }
        }
        /// <summary>
        /// Shows the master page menus for the module given by the S query value and clears the
        /// message label. S must be present and an integer: a missing S makes ToString throw on
        /// null, and a non-number makes int.Parse throw.
        /// </summary>
        private void OnLoad()
        {
            UXUtilities.ShowMenus(this.Master, ApplicationPageType.Master, int.Parse(Request.QueryString["S"].ToString()));
            UXUtilities.ShowGroups(this.Master, ApplicationPageType.Master);
            Utilities.SetMessage(lblMessage, "", MessageType.Success);
        }

        #region  Job Description Section
        /// <summary>
        /// Looks up the section definition for a sort order and copies its title and two column
        /// titles from the first row into the given labels; with no row the labels keep their
        /// markup text.
        /// </summary>
        private void SetgvJDSectionHeader(int sortorder, Label label1, Label label2, Label label3, RadGrid gv)
        {
            IBLJDSection pBLOperations = ProfileBLFactory.GetJDSection();
            IEnvelope envelope = new Envelope();
            DataSet ds = (DataSet)pBLOperations.GetJDSectionIDBySorOrder(sortorder).GetMaster();
            if (ds.Tables[0].Rows.Count > 0)
            {
                label1.Text = ds.Tables[0].Rows[0]["JDSECTION_TITLE"].ToString();
                label2.Text = ds.Tables[0].Rows[0]["JDSECTION_COLUMN1TITLE"].ToString();
                label3.Text = ds.Tables[0].Rows[0]["JDSECTION_COLUMN2TITLE"].ToString();
            }
        }

        /// <summary>
        /// Loads the rows of one job description section, chosen by sort order, for the job JDID
        /// and sets them as the grid's source. An empty section hides its container div; otherwise
        /// the heading labels are filled.
        /// </summary>
        private void FillGrid(int sortOrder, RadGrid gv, string JDID, HtmlGenericControl divjdSection, Label lblTit, Label lblCol1Title, Label lblCol2Title)
        {
            IBLJDSection pBLOperations = ProfileBLFactory.GetJDSection();
            IEnvelope envelope = new Envelope();
            DataSet ds = (DataSet)pBLOperations.GetJDSectionBySorOrder(sortOrder, true, JDID).GetMaster();
            gv.DataSource = ds.Tables[0];
            if (ds.Tables[0].Rows.Count > 0)
                SetgvJDSectionHeader(sortOrder, lblTit, lblCol1Title, lblCol2Title, gvJDSection);
            else
                divjdSection.Visible = false;
        }

        /// <summary>
        /// Sets the job's skills as the key criteria grid source and hides the key criteria block
        /// when there are none.
        /// </summary>
        private void FillKeyCriteriaGrid(string JDID)
        {
            IBLJDSkills pBLOperations = ProfileBLFactory.GetJDSkills();
            IEnvelope envelope = new Envelope();
            DataSet ds = (DataSet)pBLOperations.GetALLJDSkills(JDID).GetMaster();
            gvKeyCriteria.DataSource = ds.Tables[0];
            if (ds.Tables[0].Rows.Count == 0) dvKeyCriteria.Visible = false;
        }

        /// <summary>
        /// Binds the whole DataSet of the job's required qualifications and hides its block when
        /// the first table is empty; FillExperienceGrid below does the same for experience.
        /// </summary>
        private void FillQualificationGrid(string JDID)
        {
            IBLJDQualification pBLOperations = ProfileBLFactory.GetJDQualification();
            IEnvelope envelope = new Envelope();
            DataSet ds = (DataSet)pBLOperations.GetALLJDQualification(JDID).GetMaster();
            gvQualifications.DataSource = ds;
            if (ds.Tables[0].Rows.Count == 0) dvQualification.Visible = false;
        }

        private void FillExperienceGrid(string JDID)
        {
            IBLJDExperience pBLOperations = ProfileBLFactory.GetJDExperience();
            IEnvelope envelope = new Envelope();
            DataSet ds = (DataSet)pBLOperations.GetALLJDExperience(JDID).GetMaster();
            gvExperiences.DataSource = ds;
            if (ds.Tables[0].Rows.Count == 0) dvExperience.Visible = false;
        }
        #endregion

        /// <summary>
        /// Chooses one of four panels from the p query value. dvJobPreview needs JDID and fills the
        /// preview list and all section grids; dvJobApply looks up the job only for its title;
        /// dvRegister shows the registration panel; any other p redirects; no p shows the paged
        /// list.
        /// </summary>
        private void BindData()
        {
            IBLJobDescription pBLOperations = ProfileBLFactory.GetJobDescription();
            IEnvelope envelope = new Envelope();

            string filter = string.Empty;
            if (Request.QueryString["p"] != null)
            {
                // A preview request without JDID does not match here and, since p is then neither
                // dvJobApply nor dvRegister, ends at the redirect below.
                if (Request.QueryString["p"].ToString() == "dvJobPreview" && Request.QueryString["JDID"] != null)
                {
                    // JDID is placed inside a quoted literal in the filter, with each single quote
                    // doubled so the value stays within the quotes; a missing JDID becomes an
                    // empty literal.
                    filter = " AND JD.JD_ID = '" + (Request.QueryString["JDID"] ?? string.Empty).Replace("'", "''") + "'";
                    DataSet ds = (DataSet)pBLOperations.GetJobsWithRequests(filter).GetMaster();
                    dlPreviewJobs.DataSource = ds;
                    dlPreviewJobs.DataBind();

                    dvPostedJobs.Visible = false;
                    dvJobPreview.Visible = true;
                    dvJobApply.Visible = false;
                    dvRegister.Visible = false;
                    // The heading reads the first row, so a JDID that matches no job throws here.
                    lblHeading.Text = "Job Preview : " + ds.Tables[0].Rows[0]["JD_TITLE"].ToString();

                    // Sort orders 1 to 5 each map to their own grid, container and label triple; a
                    // section with no rows hides its container.
                    FillGrid(1, gvJDSection, Request.QueryString["JDID"], divjdSection1, lblTitle, lblColumn1Title, lblColumn2Title);
                    FillGrid(2, gvJDSection2, Request.QueryString["JDID"], divjdSection2, lblTitle2, lblColumn1Title2, lblColumn2Title2);
                    FillGrid(3, gvJDSection3, Request.QueryString["JDID"], divjdSection3, lblTitle3, lblColumn1Title3, lblColumn2Title3);
                    FillGrid(4, gvJDSection4, Request.QueryString["JDID"], divjdSection4, lblTitle4, lblColumn1Title4, lblColumn2Title4);
                    FillGrid(5, gvJDSection5, Request.QueryString["JDID"], divjdSection5, lblTitle5, lblColumn1Title5, lblColumn2Title5);
                    FillKeyCriteriaGrid(Request.QueryString["JDID"]);
                    FillQualificationGrid(Request.QueryString["JDID"]);
                    FillExperienceGrid(Request.QueryString["JDID"]);
                }
                else if (Request.QueryString["p"].ToString() == "dvJobApply")
                {
                    filter = " AND JD.JD_ID = '" + (Request.QueryString["JDID"] ?? string.Empty).Replace("'", "''") + "'";
                    DataSet ds = (DataSet)pBLOperations.GetJobsWithRequests(filter).GetMaster();

                    dvPostedJobs.Visible = false;
                    dvJobPreview.Visible = false;
                    dvJobApply.Visible = true;
                    dvRegister.Visible = false;
                    // Same lookup as the preview, used only for the title; REQID for the later
                    // insert stays in the query string.
                    lblHeading.Text = "Apply For " + ds.Tables[0].Rows[0]["JD_TITLE"].ToString();
                }
                else if (Request.QueryString["p"].ToString() == "dvRegister")
                {
                    dvPostedJobs.Visible = false;
                    dvJobPreview.Visible = false;
                    dvJobApply.Visible = false;
                    dvRegister.Visible = true;
                    lblHeading.Text = "Please Register if not already";
                }
                else
                {
                    // Unknown p values land on the listing URL with no query values.
                    Response.Redirect("JobsListing.aspx");
                }
            }
            else
            {
                LoadJobs();

                dvPostedJobs.Visible = true;
                dvJobPreview.Visible = false;
                dvJobApply.Visible = false;
                dvRegister.Visible = false;
                lblHeading.Text = "Job Listing";
            }
        }
        /// <summary>
        /// CommandArgument holds the job and request IDs joined by a comma, e.g. "J1,7", which
        /// become JDID=J1 and REQID=7 in the apply URL; M and S are passed along so the menus still
        /// resolve after the redirect.
        /// </summary>
        protected void dlPostedJobs_ItemCommand(object source, DataListCommandEventArgs e)
        {
            string[] arg = e.CommandArgument.ToString().Split(',');
            Response.Redirect("~/jp/JobsListing.aspx?p=dvJobApply&JDID=" + arg[0] + "&REQID=" + arg[1] + "&M=" + Request.QueryString["M"] + "&S=" + Request.QueryString["S"]);
        }
        /// <summary>
        /// Same redirect as dlPostedJobs_ItemCommand, raised from the preview list.
        /// </summary>
        protected void dvJobPreview_ItemCommand(object source, DataListCommandEventArgs e)
        {
            string[] arg = e.CommandArgument.ToString().Split(',');
            Response.Redirect("~/jp/JobsListing.aspx?p=dvJobApply&JDID=" + arg[0] + "&REQID=" + arg[1] + "&M=" + Request.QueryString["M"] + "&S=" + Request.QueryString["S"]);
        }

        #region Qualification
        /// <summary>
        /// Builds the empty schema for the applicant's qualifications: IDs for the chosen
        /// qualification and institute sit beside their display texts so the grid can show names
        /// without another lookup. CND_QUAL_ID is an Int32 and doubles as the row's position in the
        /// table.
        /// </summary>
        private DataTable CreateQualificationDataTable()
        {
            DataTable dtBlank = new DataTable();
            DataColumn dc0 = new DataColumn("CND_ID");
            DataColumn dc1 = new DataColumn("CND_QUAL_ID");
            DataColumn dc2 = new DataColumn("QLF_ID");
            DataColumn dc3 = new DataColumn("QLF_Text");
            DataColumn dc4 = new DataColumn("IST_ID");
            DataColumn dc5 = new DataColumn("IST_Text");
            DataColumn dc6 = new DataColumn("CND_QUAL_MAJORDISC");
            DataColumn dc7 = new DataColumn("CND_QUAL_MINORDISC");
            DataColumn dc8 = new DataColumn("CND_QUAL_PASSOUTYEAR");
            DataColumn dc9 = new DataColumn("CND_QUAL_RESULT");
            dc0.DataType = System.Type.GetType("System.String");
            dc1.DataType = System.Type.GetType("System.Int32");
            dc2.DataType = System.Type.GetType("System.String");
            dc3.DataType = System.Type.GetType("System.String");
            dc4.DataType = System.Type.GetType("System.String");
            dc5.DataType = System.Type.GetType("System.String");
            dc6.DataType = System.Type.GetType("System.String");
            dc7.DataType = System.Type.GetType("System.String");
            dc8.DataType = System.Type.GetType("System.String");
            dc9.DataType = System.Type.GetType("System.String");
            dtBlank.Columns.Add(dc0);
            dtBlank.Columns.Add(dc1);
            dtBlank.Columns.Add(dc2);
            dtBlank.Columns.Add(dc3);
            dtBlank.Columns.Add(dc4);
            dtBlank.Columns.Add(dc5);
            dtBlank.Columns.Add(dc6);
            dtBlank.Columns.Add(dc7);
            dtBlank.Columns.Add(dc8);
            dtBlank.Columns.Add(dc9);
            return dtBlank;
        }
        /// <summary>
        /// Adds a new qualification row or, in edit mode, overwrites the row at QualEditRow. Fields
        /// are checked in order and the first missing one throws, so its message is shown and later
        /// fields are not read. Results appear as literal text added to the grid for this response
        /// only.
        /// </summary>
        protected void btnSaveQualification_Click(object sender, EventArgs e)
        {
            if (QualEditMode)
            {
                // After ClearQualificationFields QualEditRow is -1, and a save in that state
                // changes nothing.
                if (QualEditRow != -1)
                {
                    try
                    {
                        DataRow dr;
                        dr = dtQualification.Rows[QualEditRow];
                        // SelectedIndex 0 is the "Please Select" item, so only a real choice
                        // passes.
                        if (ddlQualification.SelectedIndex > 0)
                            dr["QLF_ID"] = ddlQualification.SelectedValue;
                        else
                            throw new Exception("Please Select Qualification");
                        dr["QLF_Text"] = ddlQualification.SelectedItem.Text;
                        if (ddlInstitute.SelectedIndex > 0)
                            dr["IST_ID"] = ddlInstitute.SelectedValue;
                        else
                            throw new Exception("Please Select Institute");
                        dr["IST_Text"] = ddlInstitute.SelectedItem.Text;
                        if (txtAppMajDisc.Text != "")
                            dr["CND_QUAL_MAJORDISC"] = txtAppMajDisc.Text;
                        else
                            throw new Exception("Please Enter Major Discipline");
                        if (txtAppMinDisc.Text != "")
                            dr["CND_QUAL_MINORDISC"] = txtAppMinDisc.Text;
                        else
                            throw new Exception("Please Enter Minor Discipline");
                        if (txtAppPassYear.Text != "")
                            dr["CND_QUAL_PASSOUTYEAR"] = txtAppPassYear.Text;
                        else
                            throw new Exception("Please Enter Passout Year");
                        if (txtAppResult.Text != "")
                            dr["CND_QUAL_RESULT"] = txtAppResult.Text;
                        else
                            throw new Exception("Please Enter Result");
                        // The grid is rebound from the ViewState table so the change shows;
                        // clearing then ends edit mode.
                        gvQualification.DataSource = dtQualification;
                        gvQualification.DataBind();
                        ClearQualificationFields();
                        gvQualification.Controls.Add(new LiteralControl("Record Updated Successfully"));
                    }
                    catch (Exception ex)
                    {
                        gvQualification.Controls.Add(new LiteralControl("Unable to Update Qualification. Reason: " + ex.Message));
                    }
                }
            }
            else
            {
                try
                {
                    // The new row's ID is the current row count, which is also the index it gets
                    // when appended: the first row gets 0, the third gets 2. Edit and delete use
                    // this ID as a row index.
                    int newqualid = 0;
                    if (dtQualification.Rows.Count > 0) newqualid = dtQualification.Rows.Count;
                    DataRow dr;
                    dr = dtQualification.NewRow();
                    dr["CND_ID"] = "1";
                    dr["CND_QUAL_ID"] = newqualid;
                    if (ddlQualification.SelectedIndex > 0)
                        dr["QLF_ID"] = ddlQualification.SelectedValue;
                    else
                        throw new Exception("Please Select Qualification");
                    dr["QLF_Text"] = ddlQualification.SelectedItem.Text;
                    if (ddlInstitute.SelectedIndex > 0)
                        dr["IST_ID"] = ddlInstitute.SelectedValue;
                    else
                        throw new Exception("Please Select Institute");
                    dr["IST_Text"] = ddlInstitute.SelectedItem.Text;
                    if (txtAppMajDisc.Text != "")
                        dr["CND_QUAL_MAJORDISC"] = txtAppMajDisc.Text;
                    else
                        throw new Exception("Please Enter Major Discipline");
                    if (txtAppMinDisc.Text != "")
                        dr["CND_QUAL_MINORDISC"] = txtAppMinDisc.Text;
                    else
                        throw new Exception("Please Enter Minor Discipline");
                    if (txtAppPassYear.Text != "")
                        dr["CND_QUAL_PASSOUTYEAR"] = txtAppPassYear.Text;
                    else
                        throw new Exception("Please Enter Passout Year");
                    if (txtAppResult.Text != "")
                        dr["CND_QUAL_RESULT"] = txtAppResult.Text;
                    else
                        throw new Exception("Please Enter Result");
                    // The row joins the table only after every check passes, so a failed add
                    // leaves dtQualification unchanged.
                    dtQualification.Rows.Add(dr);
                    gvQualification.DataSource = dtQualification;
                    gvQualification.DataBind();
                    ClearQualificationFields();
                    gvQualification.Controls.Add(new LiteralControl("Record Added Successfully"));
                }
                catch (Exception ex)
                {
                    gvQualification.Controls.Add(new LiteralControl("Unable to Add Qualification. Reason: " + ex.Message));
                }
            }
        }
        /// <summary>
        /// Resets the editor to its placeholder and blank fields and leaves edit mode with row -1.
        /// </summary>
        private void ClearQualificationFields()
        {
            ddlQualification.SelectedIndex = 0;
            ddlInstitute.SelectedIndex = 0;
            txtAppMajDisc.Text = "";
            txtAppMinDisc.Text = "";
            txtAppPassYear.Text = "";
            txtAppResult.Text = "";
            QualEditMode = false;
            QualEditRow = -1;
        }
        /// <summary>
        /// EditQual copies a grid row back into the editor and enters edit mode; Delete removes the
        /// row whose ID sits in the row's cells; any other command leaves edit mode. The cell
        /// indexes must follow the grid's column order, with Cells[5] holding the row ID.
        /// </summary>
        protected void gvQualification_ItemCommand(object source, GridCommandEventArgs e)
        {
            if (e.CommandName == "EditQual")
            {
                GridItem item = e.Item; // get the row being edited
                QualEditMode = true; // let us know what we're editting
                QualEditRow = Convert.ToInt32(item.Cells[5].Text);
                // Setting SelectedValue selects the list item whose value equals the ID in that
                // cell.
                ddlQualification.SelectedValue = item.Cells[6].Text;
                ddlInstitute.SelectedValue = item.Cells[8].Text;
                txtAppMajDisc.Text = item.Cells[10].Text;
                txtAppMinDisc.Text = item.Cells[11].Text;
                txtAppPassYear.Text = item.Cells[12].Text;
                txtAppResult.Text = item.Cells[13].Text;
            }
            else if (e.CommandName == "Delete")
            {
                try
                {
                    GridItem item = e.Item;
                    QualEditRow = Convert.ToInt32(item.Cells[5].Text);
                    // RemoveAt throws for an index outside the table; the catch reports it and
                    // cancels the grid's own delete handling.
                    dtQualification.Rows.RemoveAt(QualEditRow);
                    gvQualification.DataSource = dtQualification;
                    gvQualification.DataBind();
                    ClearQualificationFields();
                    gvQualification.Controls.Add(new LiteralControl("Record Deleted Successfully"));
                }
                catch (Exception ex)
                {
                    gvQualification.Controls.Add(new LiteralControl("Unable to Delete Qualification. Reason: " + ex.Message));
                    e.Canceled = true;
                }
            }
            else
            {
                QualEditMode = false;
                QualEditRow = -1;
            }
        }
        #endregion

        #region Experience
        /// <summary>
        /// Builds the empty schema for the applicant's work history; total experience is a Decimal
        /// and the start and end dates are DateTime columns, so values placed in a row must convert
        /// to those types.
        /// </summary>
        private DataTable CreateExperienceDataTable()
        {
            DataTable dtBlank = new DataTable();
            DataColumn dc0 = new DataColumn("CND_ID");
            DataColumn dc1 = new DataColumn("CND_EXP_ID");
            DataColumn dc2 = new DataColumn("CND_EXP_JOBTITLE");
            DataColumn dc3 = new DataColumn("CND_EXP_EMPLOYER");
            DataColumn dc4 = new DataColumn("CND_EXP_TOTEXP");
            DataColumn dc5 = new DataColumn("FNA_ID");
            DataColumn dc6 = new DataColumn("FNA_TITLE");
            DataColumn dc7 = new DataColumn("CND_EXP_STARTDATE");
            DataColumn dc8 = new DataColumn("CND_EXP_ENDDATE");
            dc0.DataType = System.Type.GetType("System.String");
            dc1.DataType = System.Type.GetType("System.Int32");
            dc2.DataType = System.Type.GetType("System.String");
            dc3.DataType = System.Type.GetType("System.String");
            dc4.DataType = System.Type.GetType("System.Decimal");
            dc5.DataType = System.Type.GetType("System.String");
            dc6.DataType = System.Type.GetType("System.String");
            dc7.DataType = System.Type.GetType("System.DateTime");
            dc8.DataType = System.Type.GetType("System.DateTime");
            dtBlank.Columns.Add(dc0);
            dtBlank.Columns.Add(dc1);
            dtBlank.Columns.Add(dc2);
            dtBlank.Columns.Add(dc3);
            dtBlank.Columns.Add(dc4);
            dtBlank.Columns.Add(dc5);
            dtBlank.Columns.Add(dc6);
            dtBlank.Columns.Add(dc7);
            dtBlank.Columns.Add(dc8);
            return dtBlank;
        }

        /// <summary>
        /// Adds or updates an experience row in the same way as btnSaveQualification_Click. The
        /// update branch writes the fields without checks; a total experience that is not a number
        /// makes Convert.ToDecimal throw FormatException, which is shown as the reason.
        /// </summary>
        protected void btnSaveExperience_Click(object sender, EventArgs e)
        {
            if (ExpEditMode)
            {
                if (ExpEditRow != -1)
                {
                    try
                    {
                        DataRow dr;
                        dr = dtExperience.Rows[ExpEditRow];
                        dr["CND_EXP_JOBTITLE"] = txtAppJT.Text;
                        dr["CND_EXP_EMPLOYER"] = txtAppEmp.Text;
                        dr["CND_EXP_TOTEXP"] = Convert.ToDecimal(txtAppQualTotExp.Text);
                        dr["FNA_ID"] = ddlFunctionalArea.SelectedValue;
                        dr["FNA_TITLE"] = ddlFunctionalArea.SelectedItem.Text;
                        dr["CND_EXP_STARTDATE"] = rdpAppDurFrom.SelectedDate;
                        dr["CND_EXP_ENDDATE"] = rdpAppDurTo.SelectedDate;
                        gvExperience.DataSource = dtExperience;
                        gvExperience.DataBind();
                        ClearExperienceFields();
                        gvExperience.Controls.Add(new LiteralControl("Record Updated Successfully"));
                    }
                    catch (Exception ex)
                    {
                        gvExperience.Controls.Add(new LiteralControl("Unable to Update Experience. Reason: " + ex.Message));
                    }
                }
            }
            else
            {
                try
                {
                    // As with qualifications, the new ID is the row count and serves as the row's
                    // index, e.g. 0 for the first entry.
                    int newexpid = 0;
                    if (dtExperience.Rows.Count > 0) newexpid = dtExperience.Rows.Count;
                    DataRow dr;
                    dr = dtExperience.NewRow();
                    dr["CND_ID"] = "1";
                    dr["CND_EXP_ID"] = newexpid;
                    if (txtAppJT.Text != "")
                        dr["CND_EXP_JOBTITLE"] = txtAppJT.Text;
                    else
                        throw new Exception("Please Enter Job Title");
                    if (txtAppJT.Text != "")
                        dr["CND_EXP_EMPLOYER"] = txtAppEmp.Text;
                    else
                        throw new Exception("Please Enter Employer");
                    if (txtAppJT.Text != "")
                        dr["CND_EXP_TOTEXP"] = Convert.ToDecimal(txtAppQualTotExp.Text);
                    else
                        throw new Exception("Please Enter Total Experience");
                    if (ddlFunctionalArea.SelectedIndex > 0)
                        dr["FNA_ID"] = ddlFunctionalArea.SelectedValue;
                    else
                        throw new Exception("Please Select Functional Area");
                    dr["FNA_TITLE"] = ddlFunctionalArea.SelectedItem.Text;
                    // A null SelectedDate prints as an empty string, so this test passes only when
                    // a date is picked.
                    if (rdpAppDurFrom.SelectedDate.ToString() != "" || rdpAppDurFrom.SelectedDate.HasValue)
                        dr["CND_EXP_STARTDATE"] = rdpAppDurFrom.SelectedDate;
                    else
                        throw new Exception("Please Select Start Date");
                    if (rdpAppDurTo.SelectedDate.ToString() != "" || rdpAppDurTo.SelectedDate.HasValue)
                        dr["CND_EXP_ENDDATE"] = rdpAppDurTo.SelectedDate;
                    else
                        throw new Exception("Please Select End Date");
                    // Only a row that passed every check is appended.
                    dtExperience.Rows.Add(dr);
                    gvExperience.DataSource = dtExperience;
                    gvExperience.DataBind();
                    ClearExperienceFields();
                    gvExperience.Controls.Add(new LiteralControl("Record Added Successfully"));
                }
                catch (Exception ex)
                {
                    gvExperience.Controls.Add(new LiteralControl("Unable to Add Experience. Reason: " + ex.Message));
                }
            }
        }
        /// <summary>
        /// Clears the text boxes and the functional area choice and leaves edit mode with row -1.
        /// </summary>
        private void ClearExperienceFields()
        {
            txtAppJT.Text = "";
            txtAppEmp.Text = "";
            txtAppQualTotExp.Text = "";
            ddlFunctionalArea.SelectedIndex = 0;
            ExpEditMode = false;
            ExpEditRow = -1;
        }
        /// <summary>
        /// Mirrors gvQualification_ItemCommand for experience rows; Cells[5] holds the row ID and
        /// the dates are read back from cell text.
        /// </summary>
        protected void gvExperience_ItemCommand(object source, GridCommandEventArgs e)
        {
            if (e.CommandName == "EditExp")
            {
                GridItem item = e.Item; // get the row being edited
                ExpEditMode = true; // let us know what we're editting
                ExpEditRow = Convert.ToInt32(item.Cells[5].Text);
                txtAppJT.Text = item.Cells[6].Text;
                txtAppEmp.Text = item.Cells[7].Text;
                txtAppQualTotExp.Text = item.Cells[8].Text;
                ddlFunctionalArea.SelectedValue = item.Cells[9].Text;
                // Convert.ToDateTime parses the cell text with the current culture, so the grid
                // must render dates in a form that culture reads back.
                rdpAppDurFrom.SelectedDate = Convert.ToDateTime(item.Cells[11].Text);
                rdpAppDurTo.SelectedDate = Convert.ToDateTime(item.Cells[12].Text);
            }
            else if (e.CommandName == "Delete")
            {
                try
                {
                    GridItem item = e.Item;
                    ExpEditRow = Convert.ToInt32(item.Cells[5].Text);
                    // An index outside the table throws; the catch shows the reason and cancels
                    // the delete.
                    dtExperience.Rows.RemoveAt(ExpEditRow);
                    gvExperience.DataSource = dtExperience;
                    gvExperience.DataBind();
                    ClearExperienceFields();
                    gvExperience.Controls.Add(new LiteralControl("Record Deleted Successfully"));
                }
                catch (Exception ex)
                {
                    gvExperience.Controls.Add(new LiteralControl("Unable to Delete Experience. Reason: " + ex.Message));
                    e.Canceled = true;
                }
            }
            else
            {
                ExpEditMode = false;
                ExpEditRow = -1;
            }
        }
        #endregion

        /// <summary>
        /// Gathers the application form into a CandidateSchema master and a detail list of
        /// qualification, experience and resume objects, all keyed by one new candidate ID, and
        /// inserts them through one envelope. An error before Insert means nothing is sent, and the
        /// exception message is shown in lblMessage.
        /// </summary>
        protected void btnApplying_Click(object sender, EventArgs e)
        {
            IBLCandidate pBLOperations = RecruitmentBLFactory.GetCandidate();
            CandidateSchema candidate = new CandidateSchema();
            IEnvelope envelope = new Envelope();
            int returnvalue = 0;

            try
            {
                // The candidate's key, the date applied (the candidate screens list by it) and the text the insert stores
                // beside the job (CND_REFERREDBY, none here) are set by no box of this form.
                candidate.CandidateID = Guid.NewGuid().ToString();
                candidate.CandidateAppliedOn = DateTime.Now;
                candidate.JobTitle = string.Empty;
                candidate.CandidateName = txtAppFName.Text;
                candidate.CandidateLastName = txtAppLName.Text;
                candidate.CandidateEmail = txtAppEmail.Text;
                // SelectedDate is a nullable DateTime; with no date picked, Convert.ToDateTime
                // receives null and returns DateTime.MinValue.
                candidate.CandidateDOB = Convert.ToDateTime(rdpDOB.SelectedDate);
                candidate.GenderID = ddlAppGender.SelectedValue;
                candidate.MaritalStatusID = ddlAppMarStat.SelectedValue;
                // An empty or non-numeric salary or experience box throws FormatException here,
                // which stops the application before any insert.
                candidate.CandidateExpectedSalary = Convert.ToDouble(txtAppExpSal.Text);
                candidate.CandidateCurrentSalary = Convert.ToDouble(txtAppCurSal.Text);
                candidate.CandidateTotalExperience = Convert.ToDouble(txtAppTotExp.Text);
                // Availability is stored as text: the number typed and the chosen unit's text
                // joined by a space.
                candidate.CandidateAvailability = txtAppNotPer.Text + " " + ddlAppNotPer.SelectedItem.Text;
                if (this.rbAppyes.Checked)
                    candidate.CandidateIsRelativeWorking = 1;
                else
                    candidate.CandidateIsRelativeWorking = 0;
                candidate.CandidateAddress = txtAppAddress.Text;
                candidate.CandidatePhoneNumber = txtAppPhone.Text;
                candidate.CandidateCellNumber = txtAppCell.Text;
                // REQID comes from the apply URL built by the listing; when it is absent,
                // Convert.ToInt32 on null gives 0.
                candidate.RequestID = Convert.ToInt32(Request.QueryString["REQID"]);
                candidate.CandidateIsShortListed = 0;

                var _detail = new List<object>();

                //Qualification
                int i = 0;
                // Each ViewState qualification row becomes a schema object carrying only the IDs
                // and texts the insert needs; the display columns QLF_Text and IST_Text are not
                // copied.
                foreach (DataRow dr in dtQualification.Rows)
                {
                    CandidateQualificationSchema qual = new CandidateQualificationSchema();
                    qual.CandidateID = candidate.CandidateID;
                    qual.CandidateQualificationID = i + 1;
                    qual.QualificationID = dr["QLF_ID"].ToString();
                    qual.InstituteID = dr["IST_ID"].ToString();
                    qual.MajorDiscipline = dr["CND_QUAL_MAJORDISC"].ToString();
                    qual.MinorDiscipline = dr["CND_QUAL_MINORDISC"].ToString();
                    qual.PassOutYear = dr["CND_QUAL_PASSOUTYEAR"].ToString();
                    qual.Result = dr["CND_QUAL_RESULT"].ToString();
                    _detail.Add(qual);
                }

                //Experience
                int j = 0;
                // Experience rows are converted the same way; the decimal and the dates go through
                // ToString and back, so they are parsed with the current culture.
                foreach (DataRow dr in dtExperience.Rows)
                {
                    CandidateExperienceSchema exp = new CandidateExperienceSchema();
                    exp.CandidateID = candidate.CandidateID;
                    exp.CandidateExperienceID = j + 1;
                    exp.JobTitleID = dr["CND_EXP_JOBTITLE"].ToString();
                    exp.Employer = dr["CND_EXP_EMPLOYER"].ToString();
                    exp.TotalExperience = Convert.ToDouble(dr["CND_EXP_TOTEXP"].ToString());
                    exp.FunctionalAreaID = dr["FNA_ID"].ToString();
                    exp.StartDate = Convert.ToDateTime(dr["CND_EXP_STARTDATE"].ToString());
                    exp.EndDate = Convert.ToDateTime(dr["CND_EXP_ENDDATE"].ToString());
                    _detail.Add(exp);
                }

                //Resume
                CandidateResumesSchema resume = new CandidateResumesSchema();
                resume.CandidateID = candidate.CandidateID;
                resume.ResumePlainText = txtAppResPText.Text;
                // The file is read only when the upload has a name; otherwise the resume carries
                // just the plain text, and it is added to the details either way.
                if (fpAppResFile.PostedFile.FileName != "")
                {
                    Stream fs = fpAppResFile.PostedFile.InputStream;
                    int length = fpAppResFile.PostedFile.ContentLength;
                    string type = fpAppResFile.PostedFile.ContentType;
                    string name = fpAppResFile.PostedFile.FileName;

                    // The buffer is sized from ContentLength and filled by a single Read call.
                    Byte[] b = new Byte[length];
                    int read = fs.Read(b, 0, length);
                    resume.ResumeFile = b;
                }
                _detail.Add(resume);

                // Master and details travel together in one envelope, so Insert receives the
                // candidate and all its rows in a single call.
                envelope.SetDetail(_detail);
                envelope.SetMaster(candidate);

                returnvalue = pBLOperations.Insert(envelope);
            }
            catch (Exception ex)
            {
                lblMessage.Text = ex.Message;
            }
        }

        /// <summary>
        /// Writes one flag to every input of the application form: ReadOnly on the text boxes and
        /// Enabled on the lists, date pickers, radio buttons, grids, file upload and buttons.
        /// </summary>
        private void EnableDisableFields(bool val)
        {
            txtAppFName.ReadOnly = val;
            txtAppLName.ReadOnly = val;
            txtAppEmail.ReadOnly = val;
            rdpDOB.Enabled = val;
            ddlAppGender.Enabled = val;
            ddlAppMarStat.Enabled = val;
            txtAppExpSal.ReadOnly = val;
            txtAppCurSal.ReadOnly = val;
            txtAppTotExp.ReadOnly = val;
            txtAppNotPer.ReadOnly = val;
            ddlAppNotPer.Enabled = val;
            rbAppyes.Enabled = val;
            rbAppNo.Enabled = val;
            txtAppAddress.ReadOnly = val;
            txtAppCity.ReadOnly = val;
            txtAppCountry.ReadOnly = val;
            txtAppPhone.ReadOnly = val;
            txtAppCell.ReadOnly = val;
            ddlQualification.Enabled = val;
            ddlInstitute.Enabled = val;
            txtAppMajDisc.ReadOnly = val;
            txtAppMinDisc.ReadOnly = val;
            txtAppPassYear.ReadOnly = val;
            txtAppResult.ReadOnly = val;
            gvQualification.Enabled = val;
            btnSaveQualification.Enabled = val;
            txtAppJT.ReadOnly = val;
            txtAppEmp.ReadOnly = val;
            txtAppQualTotExp.ReadOnly = val;
            ddlFunctionalArea.Enabled = val;
            rdpAppDurFrom.Enabled = val;
            rdpAppDurTo.Enabled = val;
            gvExperience.Enabled = val;
            btnSaveExperience.Enabled = val;
            fpAppResFile.Enabled = val;
            txtAppResPText.ReadOnly = val;
            btnApplying.Enabled = val;
            btnApplyingBack.Enabled = val;
        }
    }
}
