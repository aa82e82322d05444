/*
 * Lists the interviews scheduled for the signed-in user's department ten rows at a time, with
 * numbered page links and Previous/Next buttons. The data is fetched once on the first load and
 * kept in ViewState together with the paging counters. Every postback therefore pages through that
 * stored copy instead of querying again. Each paging handler adjusts PageNumber, CurrentPageNo and
 * StartingPageNumber and then calls BindData, which rebuilds the page links and the visible rows
 * from those values. rptPages_ItemDataBound then marks the link for CurrentPageNo. When there is
 * no user context, the page only reloads the parent window.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.UX;

using TORSADEX.HR.ADMIN.CORE;

namespace TORSADEX.HR.HRIS.UX.rec
{
    public partial class ScheduledInterviews : System.Web.UI.Page
    {
        /// <summary>
        /// Keeps the fetched interview data under the ViewState key PostedJobs, so it survives
        /// postbacks; the whole DataSet travels with the page on every round trip.
        /// </summary>
        public DataSet _dsSchInterview {
            set
            {
                ViewState["PostedJobs"] = value;
            }
            get
            {
                if (ViewState["PostedJobs"] == null)
                    return null;
                return (DataSet)ViewState["PostedJobs"];
            }
        }

        /// <summary>
        /// One-based page to show; it defaults to 1 until a handler sets it.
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
        /// Page whose link is drawn as current; it is tracked apart from PageNumber and also
        /// defaults to 1.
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

        /// <summary>
        /// Zero-based index of the first numbered link in the five-link window; it defaults to 0.
        /// </summary>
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

        /// <summary>
        /// Set to PageCount on each bind; it reads 0 before the first one.
        /// </summary>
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

        protected void Page_Load(object sender, EventArgs e)
        {
            if (CommonMethods.UserContext == null)
            {
                // Without a user context nothing is bound; the script forces the parent window to
                // reload.
                ScriptManager.RegisterStartupScript(this, this.GetType(), "Close", "parent.location.reload(true);", true);
            }
            else
            {
                // Data is fetched only on the first request; postbacks reuse the ViewState copy.
                if (!IsPostBack)
                {
                    Formload();
                }
            }
        }

        private void Formload()
        {
            GetScheduledInterviews();
        }

        private void GetScheduledInterviews()
        {
            IBLEmployee oIBLEmployee = SetupBLFactory.GetEmployee();
            // The fetch is filtered by the logged-in employee's department ID, and GetMaster's
            // result is cast to DataSet and stored in ViewState.
            _dsSchInterview = (DataSet)oIBLEmployee.GetAllInterViewScheduledByLoginUserDptID(CommonMethods.UserContext.EmployeeDeparmentID).GetMaster();
            BindData();
        }

        private void BindData()
        {
            // With no rows, Previous and Next are hidden; the binding below still runs and ends
            // with an empty repeater.
            if (_dsSchInterview == null || _dsSchInterview.Tables[0].Rows.Count < 1)
            {
                LnkNext.Visible = false;
                LnkPrevious.Visible = false;
            }


            PagedDataSource objPDS = new PagedDataSource();
            objPDS.DataSource = _dsSchInterview.Tables[0].DefaultView;
            objPDS.AllowPaging = true;
            objPDS.PageSize = 10;

            // PagedDataSource uses zero-based indexes, so PageNumber 3 becomes index 2; a
            // PageNumber of 0, reachable through Previous, is treated as the first page.
            if (PageNumber == 0)
                objPDS.CurrentPageIndex = 0;
            else
                objPDS.CurrentPageIndex = PageNumber - 1;

            ArrayList objAL = new ArrayList();
            // PageCount comes from the row count and the page size of 10, so 23 rows give 3 pages.
            PageCount = objPDS.PageCount;
            EndingPageNumber = PageCount;

            // With at most five pages every page gets a link; with more, only five links starting
            // at StartingPageNumber are built, so 12 pages and StartingPageNumber 2 give links 3
            // to 7.
            int count = PageCount;
            if (EndingPageNumber > 5)
                count = StartingPageNumber + 5;

            if (objPDS.PageCount > 1)
            {
                rptPages.Visible = true;

                for (int i = StartingPageNumber; i < count; i++)
                {
                    // Link texts are one-based strings, which rptPages_ItemCommand reads back as
                    // the page number.
                    objAL.Add((i + 1).ToString());
                }

                rptPages.DataSource = objAL;
                rptPages.DataBind();

                // Previous shows from page 2 on and Next until the last page, so page 3 of 3 shows
                // Previous only.
                if (!(PageNumber > 1))
                {
                    LnkPrevious.Visible = false;
                }
                else
                {
                    LnkPrevious.Visible = true;
                }

                if (!(PageNumber < EndingPageNumber))
                {
                    LnkNext.Visible = false;
                }
                else
                {
                    LnkNext.Visible = true;
                }
            }
            else
            {
                rptPages.Visible = false;
                LnkPrevious.Visible = false;
                LnkNext.Visible = false;
            }

            // Count is the number of rows on the current page; with none, the repeater is bound to
            // null and renders no rows.
            if (objPDS.Count > 0)
            {
                rptPostedJobs.DataSource = objPDS;
                rptPostedJobs.DataBind();
            }
            else
            {
                rptPostedJobs.DataSource = null;
                rptPostedJobs.DataBind();
            }
        }

        protected void rptPages_ItemCommand(object source, System.Web.UI.WebControls.RepeaterCommandEventArgs e)
        {
            // Both counters are set before binding because rptPages_ItemDataBound reads
            // CurrentPageNo while BindData rebuilds the links; StartingPageNumber is left
            // unchanged, so the link window does not move.
            PageNumber = Convert.ToInt32(e.CommandArgument);
            CurrentPageNo = Convert.ToInt32(e.CommandArgument);
            BindData();
        }

        protected void rptPages_ItemDataBound(object sender, System.Web.UI.WebControls.RepeaterItemEventArgs e)
        {
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                LinkButton lnkbutton = (LinkButton)e.Item.FindControl("btnPage");
                // The link whose text equals CurrentPageNo is disabled and drawn bold and large to
                // mark the current page.
                if (int.Parse(lnkbutton.Text) == CurrentPageNo)
                {
                    lnkbutton.Enabled = false;
                    lnkbutton.Font.Bold = true;
                    lnkbutton.Font.Size = FontUnit.Large;
                }
            }
        }

        protected void LnkPrevious_Click(object sender, EventArgs e)
        {
            // PageNumber can fall to 0 here, which BindData treats as the first page, while
            // CurrentPageNo stops at 1.
            if (PageNumber > 0)
                PageNumber -= 1;
            if (CurrentPageNo > 1)
                CurrentPageNo -= 1;

            // The link window moves back by one whenever it is not already at the first page.
            if (StartingPageNumber > 0)
                StartingPageNumber -= 1;

            BindData();
        }

        protected void LnkNext_Click(object sender, EventArgs e)
        {
            // The page never goes past PageCount. When there are more than five pages, each Next
            // click also moves the link window forward by one, until it reaches the last page.
            if (PageNumber < PageCount)
                PageNumber += 1;
            // CurrentPageNo is capped by EndingPageNumber, which the last bind set to PageCount.
            if (CurrentPageNo < EndingPageNumber)
                CurrentPageNo += 1;

            if (PageCount > 5 && StartingPageNumber + 5 < PageCount)
                StartingPageNumber += 1;

            BindData();
        }
    }
}
