/*
 * Shows announcements five to a page in a repeater, with a strip of at most five numbered page
 * links plus Previous and Next links. The announcement DataSet and every paging counter live in
 * ViewState, so only the first load queries the business layer. Later postbacks page through the
 * stored rows, and the unread and read links replace the stored set. BindData is the one place
 * that turns the counters into the visible page, the link window and link visibility, so each
 * handler updates the counters and then calls it.
 */
#region References

using System;
using System.Collections;
using System.Data;
using System.Linq;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.ESS.CORE;
using Telerik.Web.UI;
using System.Web.UI;
using System.Web.UI.WebControls;

#endregion

namespace TORSADEX.HR.HRIS.UX.Ess
{
    public partial class AnnoucementPosting : System.Web.UI.UserControl
    {
        #region Property

        public DataSet _dsAnnouncements
        {
            get
            {
                // The DataSet is kept in ViewState under the key JobSeekerTags. Null means nothing
                // has been fetched yet.
                if (ViewState["JobSeekerTags"] == null) return null;
                return (DataSet)ViewState["JobSeekerTags"];
            }
            set
            {
                ViewState["JobSeekerTags"] = value;
            }
        }

        /// <summary>
        /// The one-based page being shown, defaulting to 1. CurrentPageNo mirrors it and decides
        /// which page link is highlighted.
        /// </summary>
        public int PageNumber
        {
            get
            {
                if (ViewState["PageNumber"] != null)
                    return Convert.ToInt32(ViewState["PageNumber"]);
                return 1;
            }
            set { ViewState["PageNumber"] = value; }
        }

        public int CurrentPageNo
        {
            get
            {
                if (ViewState["CurrentPageNo"] != null)
                    return Convert.ToInt32(ViewState["CurrentPageNo"]);
                return 1;
            }
            set { ViewState["CurrentPageNo"] = value; }
        }

        public int PageCount
        {
            get
            {
                if (ViewState["PageCount"] != null)
                    return Convert.ToInt32(ViewState["PageCount"]);
                return 0;
            }
            set { ViewState["PageCount"] = value; }
        }

        /// <summary>
        /// Zero-based index of the first link in the five-link window. EndingPageNumber always
        /// equals PageCount after BindData runs.
        /// </summary>
        public int StartingPageNumber
        {
            get
            {
                if (ViewState["StartingPageNumber"] != null)
                    return Convert.ToInt32(ViewState["StartingPageNumber"]);
                return 0;
            }
            set { ViewState["StartingPageNumber"] = value; }
        }

        public int EndingPageNumber
        {
            get
            {
                if (ViewState["EndingPageNumber"] != null)
                    return Convert.ToInt32(ViewState["EndingPageNumber"]);
                return 0;
            }
            set { ViewState["EndingPageNumber"] = value; }
        }

        #endregion Property

        #region Events

        protected void Page_Load(object sender, EventArgs e)
        {
            // Only the first request fetches data. Postbacks reuse the ViewState copy, so paging
            // does not call the business layer again.
            if (!IsPostBack)
            {
                FetchAnnouncements();
                BindData();
            }
        }

        private void FetchAnnouncements()
        {
            IBLAnnouncement _iBLAnnouncement =EssBLFactory.GetAnnouncement();
            _dsAnnouncements =(DataSet) _iBLAnnouncement.GetAllUnRead().GetMaster();
        }

        protected void rptAnnoucement_OnItemCommand(object sender, RepeaterCommandEventArgs e)
        {
            // A non-empty command argument is taken as an announcement ID and recorded as read for
            // the logged-in employee.
            if (!String.IsNullOrEmpty(e.CommandArgument.ToString()))
            {
                SaveRecord(e.CommandArgument.ToString());
            }
        }

        private void SaveRecord(string announcementId)
        {
            IBLReadAnnouncement _iBLReadAnnounement = (IBLReadAnnouncement)EssBLFactory.GetReadAnnouncement();
            ReadAnnoucementSchema _objSchema = new ReadAnnoucementSchema();

            IEnvelope _objEnvelope = new Envelope();

            int _result = 0;
            _objSchema.EmployeeID = CommonMethods.UserContext.EmployeeID;
            _objSchema.AnnouncementID = announcementId;
            // The new row's ID comes from GetNextID, and the schema is passed to Insert wrapped in
            // an envelope as its master record.
            _objSchema.ID = _iBLReadAnnounement.GetNextID();
            _objEnvelope.SetMaster(_objSchema);

            _result = _iBLReadAnnounement.Insert(_objEnvelope);
            ViewState["CurrentStatus"] =TORSADEX.HR.HRIS.CORE.CurrentStatus.Insert.ToString();
        }

        private void BindData()
        {
            // With no rows, the navigation links are hidden. A null set stops here, but an empty
            // one continues so the repeater is rebound empty.
            if (_dsAnnouncements == null || _dsAnnouncements.Tables[0].Rows.Count < 1)
            {
                LnkNext.Visible = false;
                LnkPrevious.Visible = false;
                if (_dsAnnouncements == null)
                    return;
            }

            PagedDataSource _PageableDataSource = new PagedDataSource();
            _PageableDataSource.DataSource = _dsAnnouncements.Tables[0].DefaultView;
            _PageableDataSource.AllowPaging = true;
            _PageableDataSource.PageSize = 5;

            // PageNumber is one-based while CurrentPageIndex is zero-based, and 0 is treated as
            // the first page.
            if (PageNumber == 0)
                _PageableDataSource.CurrentPageIndex = 0;
            else
                _PageableDataSource.CurrentPageIndex = PageNumber - 1;

            ArrayList PageNumbers = new ArrayList();

            // PageCount rounds up at five rows per page, so 12 rows give 3 pages.
            PageCount = _PageableDataSource.PageCount;
            EndingPageNumber = PageCount;

            int TotalPages = PageCount;

            // Beyond five pages, only five links are built, numbered StartingPageNumber+1 to
            // StartingPageNumber+5. With 8 pages and StartingPageNumber 2, the links read 3 to 7.
            if (EndingPageNumber > 5)
                TotalPages = StartingPageNumber + 5;

            if (_PageableDataSource.PageCount > 1)
            {
                rptPages.Visible = true;

                for (int Counter = StartingPageNumber; Counter < TotalPages; Counter++)
                    PageNumbers.Add((Counter + 1).ToString());
                rptPages.DataSource = PageNumbers;
                rptPages.DataBind();

                // Previous shows from page 2 onward, and Next shows until the last page. With 3
                // pages and PageNumber 3, Next is hidden.
                if (!(PageNumber > 1))
                    LnkPrevious.Visible = false;
                else
                    LnkPrevious.Visible = true;
                if (!(PageNumber < EndingPageNumber))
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
            if (_PageableDataSource.Count > 0)
            {
                rptEmployee.DataSource = _PageableDataSource;
                rptEmployee.DataBind();
            }
            else
            {
                rptEmployee.DataSource = null;
                rptEmployee.DataBind();              
            }
        }

        protected void rptPages_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
            // The argument is the clicked link's one-based page number. The window start is left
            // unchanged.
            PageNumber = Convert.ToInt32(e.CommandArgument);
            CurrentPageNo = Convert.ToInt32(e.CommandArgument);
            BindData();
        }

        protected void rptPages_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                LinkButton lnkbtnPage = (LinkButton)e.Item.FindControl("btnPage");

                // Link text is the page number, so the link matching CurrentPageNo is disabled and
                // enlarged to mark the page being shown.
                if (int.Parse(lnkbtnPage.Text) == CurrentPageNo)
                {
                    lnkbtnPage.Enabled = false;
                    lnkbtnPage.Font.Bold = true;
                    lnkbtnPage.Font.Size = FontUnit.Large;
                }
            }
        }

        protected void LnkPrevious_Click(object sender, EventArgs e)
        {
            // Each counter moves back by one only when it is above its own floor, and the link
            // window slides left along with it.
            if (PageNumber > 0)
                PageNumber -= 1;
            if (CurrentPageNo > 1)
                CurrentPageNo -= 1;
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
            // The window slides right only while its fifth link falls short of the last page. With
            // 8 pages, a start of 2 becomes 3 (links 4 to 8). It then stops, because 3+5 is not
            // below 8.
            if (PageCount > 5 && StartingPageNumber + 5 < PageCount)
                StartingPageNumber += 1;
            BindData();
        }

        protected void lnkUnRead_Click(object sender, EventArgs e)
        {
          
            var linkButton = sender as LinkButton;
            if (linkButton != null)
            {
                var id = linkButton.ID;
                // The unread and read links share this handler and are told apart by control ID.
                // Any other ID does nothing.
                switch (id)
                {
                    case "lnkUnRead":
                        GetAnnouncements(false);
                        BindData();
                        break;
                    case "lnkRead":
                        GetAnnouncements(true);
                        BindData();
                        break;
                }
            }
        }


        private void GetAnnouncements(bool isRead)
        {
            IBLAnnouncement _iBLAnnouncement =EssBLFactory.GetAnnouncement();
            // Replaces the ViewState copy with either the unread or the read set, which BindData
            // then pages through.
            if(!isRead)
            _dsAnnouncements =(DataSet) _iBLAnnouncement.GetAllUnRead().GetMaster();
            else
                _dsAnnouncements = (DataSet)_iBLAnnouncement.GetAllRead().GetMaster();

        }
    }
        
        #endregion Events
}
