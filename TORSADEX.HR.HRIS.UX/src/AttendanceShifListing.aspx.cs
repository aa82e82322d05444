/*
 * Lists attendance shifts in a Telerik grid, filtered by description, start and end time, working
 * hours and working-day type. A search turns the filled-in fields into a SQL condition string,
 * fetches the rows through the attendance shift business object and binds them to the grid. It
 * also stores the result set and each entered criterion in the Enterprise Library cache under keys
 * prefixed with the session ID. A later first load with ClickTag=1 in the query string puts the
 * criteria and grid back from that cache; a first load without it clears those entries. Grid rows
 * link to AttendanceShift.aspx for editing and can be deleted in place, each action gated by a
 * per-action authorization check against the session user's token.
 */
using System;
using System.Linq;
using System.Xml.Linq;

using System.Data;
using System.Text;
using System.Globalization;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Telerik.Web.UI;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.ATTENDANCE.CORE;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.ATTENDANCE.BUSINESSLOGIC;

using Microsoft.Practices.EnterpriseLibrary.Caching;

namespace TORSADEX.HR.HRIS.UX
{
    /// <summary>
    /// Code-behind page whose handlers all read Session["User"] as a string dictionary holding a
    /// "Token" entry, and whose menu refreshes parse the M and S query-string values as integers.
    /// </summary>
    public class AttendanceShifListing : BaseClass
    {
        #region "Controls"

        protected System.Web.UI.WebControls.Image imgerror;
        protected System.Web.UI.WebControls.Image imgsuccess;
        protected System.Web.UI.WebControls.Label lblMessage;
        protected System.Web.UI.HtmlControls.HtmlInputHidden HBrowserTag;
        /// <summary>
        /// Holds "1" when the criteria table should be visible and anything else when it should be
        /// hidden; ControlFieldListingGrid reads it.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden Hhide;
        /// <summary>
        /// Its value is the screen key under which the user's grid page size is saved and looked
        /// up.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden HScreenName;
        protected System.Web.UI.HtmlControls.HtmlImage imgsearch;
        protected System.Web.UI.WebControls.LinkButton btnSearch;
        protected System.Web.UI.HtmlControls.HtmlImage img3;
        protected System.Web.UI.WebControls.LinkButton btnNew;
        protected System.Web.UI.HtmlControls.HtmlTable tbCri;
        protected System.Web.UI.WebControls.TextBox txt_Description;
        protected System.Web.UI.WebControls.RadioButton rdb_Both;
        protected System.Web.UI.WebControls.RadioButton rdb_Working;
        protected System.Web.UI.WebControls.RadioButton rdb_Nonworking;
        protected Telerik.Web.UI.RadTimePicker rtp_TimeStart;
        protected Telerik.Web.UI.RadTimePicker rtp_TimeEnd;
        protected System.Web.UI.WebControls.TextBox txt_WorkingHours;
        protected System.Web.UI.HtmlControls.HtmlAnchor hide;
        protected System.Web.UI.HtmlControls.HtmlImage Img1;
        protected System.Web.UI.HtmlControls.HtmlAnchor show;
        protected System.Web.UI.HtmlControls.HtmlImage Img2;
        protected Telerik.Web.UI.RadAjaxLoadingPanel RadAjaxLoadingPanel5;
        protected Telerik.Web.UI.RadAjaxPanel RadAjaxPanel5;
        protected Telerik.Web.UI.RadGrid RadGrid1;

        #endregion

        #region "Variables"


        string root = System.Web.VirtualPathUtility.ToAbsolute("~");
        /// <summary>
        /// Each of these cache managers holds one piece of the last search (result set,
        /// description, working-day choice, start time, end time, working hours), always keyed
        /// through CacheKey so entries stay per session.
        /// </summary>
        ICacheManager _objDataset = CacheFactory.GetCacheManager();
        ICacheManager _objdesc = CacheFactory.GetCacheManager();
        ICacheManager _objworkingday = CacheFactory.GetCacheManager();
        ICacheManager _objstarttime = CacheFactory.GetCacheManager();
        ICacheManager _objendtime = CacheFactory.GetCacheManager();
        ICacheManager _objworkinghours = CacheFactory.GetCacheManager();
        #endregion

        #region "Events"

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // Everything below runs only on the first request; postbacks leave restoring and
                // clearing the state to the event handlers.
                if (!this.Page.IsPostBack)
                {
                    //Checking for Access Rights================

                    UXUtilities.CanView(((System.Collections.Generic.Dictionary<string, string>)Session["User"])["Token"], "20D5D703-4990-44C8-8C3F-114829EA8634", Request.QueryString.ToString());
                    //End of Checking for Access Rights====================

                    OnLoad();
                    // ClickTag=1 asks for the previous search to be restored; any other non-empty
                    // value neither restores nor clears the cache.
                    if (!string.IsNullOrEmpty(Request.QueryString["ClickTag"]))
                    {
                        if (Request.QueryString["ClickTag"] == "1")
                        {
                            if (_objdesc.Contains(CacheKey("desc")))
                            {
                                string desc_ = (string)_objdesc.GetData(CacheKey("desc"));
                                txt_Description.Text = desc_;
                            }
                            if (_objworkingday.Contains(CacheKey("workingday")))
                            {
                                string workingday = (string)_objworkingday.GetData(CacheKey("workingday"));
                                // The stored codes mirror SearchCriteria: "0" working day, "1"
                                // non-working day, "2" both.
                                if (workingday == "0")
                                    rdb_Working.Checked = true;
                                else if (workingday == "1")
                                    rdb_Nonworking.Checked = true;
                                else if (workingday == "2")
                                    rdb_Both.Checked = true;
                            }
                            if (_objstarttime.Contains(CacheKey("starttime")))
                            {
                                DateTime starttime = (DateTime)_objstarttime.GetData(CacheKey("starttime"));
                                rtp_TimeStart.SelectedDate = starttime;
                            }
                            if (_objendtime.Contains(CacheKey("endtime")))
                            {
                                DateTime endtime = (DateTime)_objendtime.GetData(CacheKey("endtime"));
                                rtp_TimeEnd.SelectedDate = endtime;
                            }
                            if (_objworkinghours.Contains(CacheKey("workinghours")))
                            {
                                string workinghours = (string)_objworkinghours.GetData(CacheKey("workinghours"));
                                txt_WorkingHours.Text = workinghours;
                            }
                            //Dataset
                            if (_objDataset.Contains(CacheKey("DS")))
                            {
                                // The cached DataSet is bound directly without querying again; the
                                // page size is applied before DataBind so the first page has the
                                // saved size.
                                DataSet _ds = (DataSet)_objDataset.GetData(CacheKey("DS"));
                                RadGrid1.DataSource = _ds;
                                SetScreenSettings(HScreenName.Value, CommonMethods.UserContext.UserID);
                                RadGrid1.DataBind();
                            }

                        }
                    }
                    else
                    {
                        // A first load with no ClickTag starts a fresh search, so every cached
                        // criterion and the cached result set are dropped.
                        if (_objDataset.Contains(CacheKey("DS")))
                            _objDataset.Remove(CacheKey("DS"));
                        if (_objdesc.Contains(CacheKey("desc")))
                            _objdesc.Remove(CacheKey("desc"));
                        if (_objworkingday.Contains(CacheKey("workingday")))
                            _objworkingday.Remove(CacheKey("workingday"));
                        if (_objstarttime.Contains(CacheKey("starttime")))
                            _objstarttime.Remove(CacheKey("starttime"));
                        if (_objendtime.Contains(CacheKey("endtime")))
                            _objendtime.Remove(CacheKey("endtime"));
                        if (_objworkinghours.Contains(CacheKey("workinghours")))
                            _objworkinghours.Remove(CacheKey("workinghours"));

                    }

                    // Applied again on both paths because the page size otherwise stays at the
                    // grid's default.
                    SetScreenSettings(HScreenName.Value, CommonMethods.UserContext.UserID);
                    UXUtilities.Refresh(btnSearch, btnNew);
                    RefreshUrl();
                }

            }
            catch (Exception ex)
            {
                // Any failure, including a denied view right or a missing query-string value, is
                // shown in the message label instead of reaching the user as an error page.
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(this.lblMessage, ex.Message, MessageType.Error);
                RefreshUrl();
            }
        }
        protected void RadGrid1_ItemCommand(object source, GridCommandEventArgs e)
        {
            try
            {
                // Only the DeleteShift command is handled; the shift ID comes from the row's
                // ATS_ID data key, not from visible cell text.
                if (e.CommandName.Equals("DeleteShift"))
                {
                    if (UXUtilities.IsAuthorizedForAction(((System.Collections.Generic.Dictionary<string, string>)Session["User"])["Token"], "46D95030-F368-42CA-BC9C-DBA876BCAD3F"))
                    {
                        GridDataItem gdi = (GridDataItem)e.Item;
                        string ID = gdi.OwnerTableView.DataKeyValues[gdi.ItemIndex]["ATS_ID"].ToString();
                        IBLAttendanceShift _attend = AttendanceBLFactory.GetAttendanceShift();
                        IEnvelope Deleterecord = new Envelope();
                        AttendanceShiftSchema schema = new AttendanceShiftSchema();
                        schema.ID = ID;
                        Deleterecord.SetMaster(schema);
                        // Remove returns a count; only exactly 1 is treated as success, and any
                        // other value leaves the grid and message unchanged.
                        int i = _attend.Remove(Deleterecord);

                        if (i == 1)
                        {
                            imgsuccess.Visible = true;
                            imgerror.Visible = false;
                            // Runs the search again with the current criteria, which sets the
                            // grid's data source and replaces the cached result set before
                            // DataBind.
                            SearchCriteria();

                            RadGrid1.DataBind();
                            Utilities.SetMessage(this.lblMessage, "Record Deleted Successfully", MessageType.Success);
                            // Hides the client-side progress indicator started when the delete was
                            // requested.
                            ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                        }
                        RefreshUrl();
                    }
                }
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                // A translated message from GetExceptionMessage is preferred; the raw exception
                // text is shown only when that returns null.
                string exceptionMessage = Utilities.GetExceptionMessage(ex.Message);
                if (exceptionMessage != null)
                {
                    Utilities.SetMessage(this.lblMessage, exceptionMessage, MessageType.Error);
                }
                else
                {
                    Utilities.SetMessage(this.lblMessage, ex.Message, MessageType.Error);
                }
                RefreshUrl();
            }
        }
        protected void RadGrid1_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            try
            {
                // On the initial load the grid is bound explicitly in Page_Load or by search, so
                // only later rebinds such as paging, sorting or filtering query again.
                if (e.RebindReason != GridRebindReason.InitialLoad)//Not first time
                {

                    SearchCriteria();
                    ControlFieldListingGrid();

                    // Saves the current page size so SetScreenSettings restores it on the user's
                    // next visit.
                    UXUtilities.InsertScreenSettings(CommonMethods.UserContext.UserID, HScreenName.Value, RadGrid1.PageSize);

                }
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(this.lblMessage, ex.Message, MessageType.Error);
            }
        }
        protected void RadGrid1_ItemDataBound(object source, GridItemEventArgs e)
        {
            try
            {
                if (e.Item is GridDataItem)
                {
                    GridDataItem dataItem = (GridDataItem)e.Item;

                    // The edit link is a postback URL carrying the shift ID, the M and S menu
                    // values and the user token; int.Parse on S throws if S is absent, which the
                    // catch shows as an error message.
                    ImageButton btnget = (ImageButton)e.Item.FindControl("lnkEdit");

                    if (btnget != null)
                        btnget.PostBackUrl = "AttendanceShift.aspx?id=" + ((GridEditableItem)dataItem)["ATS_ID"].Text + "&M=" + Request.QueryString["M"] + "&S=" + int.Parse(Request.QueryString["S"].ToString()) + "&sys=" + ((System.Collections.Generic.Dictionary<string, string>)Session["User"])["Token"] + "";

                }
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }
        protected void btnNew_Click(object sender, EventArgs e)
        {
            try
            {
                if (UXUtilities.IsAuthorizedForAction(((System.Collections.Generic.Dictionary<string, string>)Session["User"])["Token"], "583D7C98-B986-40E0-B1AE-518608725E84"))
                {
                    // The new-shift page gets the same M, S and token parameters as the edit link,
                    // but no id.
                    Response.Redirect("AttendanceShift.aspx?M=" + Request.QueryString["M"] + "&S=" + Request.QueryString["S"] + "&sys=" + ((System.Collections.Generic.Dictionary<string, string>)Session["User"])["Token"] + "");
                    RefreshUrl();
                }
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(this.lblMessage, ex.Message, MessageType.Error);
                RefreshUrl();
            }

        }
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            try
            {
                // An unauthorized search throws on purpose so the catch block shows the reason in
                // the message label.
                if (UXUtilities.IsAuthorizedForAction(((System.Collections.Generic.Dictionary<string, string>)Session["User"])["Token"], "813BCE97-76A9-4FA5-8B75-17EFA043FC62"))
                {
                    lblMessage.Text = "";
                    imgsuccess.Visible = false;
                    imgerror.Visible = false;
                    SearchCriteria();
                    // Setting "0" before ControlFieldListingGrid collapses the criteria table
                    // after each search, leaving the show link visible.
                    Hhide.Value = "0";
                    ControlFieldListingGrid();
                    RadGrid1.DataBind();
                    RefreshUrl();

                    // The GriFilter app setting decides whether the filter row is collapsed ("0")
                    // or the filter menu is shown (any other value, including missing).
                    if (System.Configuration.ConfigurationManager.AppSettings["GriFilter"] == "0")
                    {
                        this.RadGrid1.MasterTableView.IsFilterItemExpanded = false;
                    }
                    else
                    {
                        this.RadGrid1.FilterMenu.Visible = true;
                    }
                }
                else
                {
                    throw new Exception("You are not authorize to search records");
                }
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(this.lblMessage, ex.Message, MessageType.Error);
                RefreshUrl();
            }
        }

        #endregion
        #region "Methods"

        private void OnLoad()
        {
            //Setting the Title=========================================
            HtmlGenericControl _htmlcontenttitle = (HtmlGenericControl)Master.FindControl("contenttitle");
            // Sets the page title in the master page's contenttitle element; a master without that
            // element makes the cast result null and the next line throws.
            _htmlcontenttitle.InnerText = "Shift Listing";
            //Setting the visibility for the control================

            HtmlGenericControl _htmlcontentcolumnvisibility = (HtmlGenericControl)Master.FindControl("contentcolumn");
            _htmlcontentcolumnvisibility.Visible = true;

            //showing the menus and other buttons================
            UXUtilities.ShowMenus(Master, 8, int.Parse(Request.QueryString["S"].ToString()), 1);
            UXUtilities.ShowGroups(Master, 8);

            Utilities.SetMessage(lblMessage, "", MessageType.Success);

            // Preselects the first grid row.
            GridIndexCollection indexes = RadGrid1.SelectedIndexes; indexes.Add(0);
        }
        /// <summary>
        /// To set the search criteria.
        /// </summary>
        private void SearchCriteria()
        {
            // Each filled field adds a condition ending in " AND "; the trailing connector is
            // trimmed before the string is sent.
            StringBuilder criteria = new StringBuilder();

            if (!string.IsNullOrEmpty(txt_Description.Text))
                criteria.Append(" LOWER(SHT.ATS_SHORT_DESC) like LOWER('" + txt_Description.Text.Replace("'", "''") + "%') AND ");

            if (rtp_TimeStart.SelectedDate.HasValue)
                criteria.Append(" convert(VARCHAR(8), SHT.ATS_START_TIME, 108) ='" + Convert.ToDateTime(rtp_TimeStart.SelectedDate).ToString("HH:mm:ss") + "' AND ");

            if (rtp_TimeEnd.SelectedDate.HasValue)
                criteria.Append(" convert(VARCHAR(8), SHT.ATS_TIME_END, 108) ='" + Convert.ToDateTime(rtp_TimeEnd.SelectedDate).ToString("HH:mm:ss") + "' AND ");

            decimal workingHours;
            // Parsed in the current culture but written in invariant form, so "7,5" under a
            // comma-decimal culture becomes 7.5; text that does not parse adds no condition.
            if (!string.IsNullOrEmpty(txt_WorkingHours.Text) && decimal.TryParse(txt_WorkingHours.Text, NumberStyles.Number, CultureInfo.CurrentCulture, out workingHours))
                criteria.Append(" SHT.ATS_WORKING_HOURS =" + workingHours.ToString(CultureInfo.InvariantCulture) + " AND ");

            // Choosing Both adds no working-day condition, so both kinds are returned.
            if (rdb_Working.Checked)
                criteria.Append(" SHT.ATS_NONWORKING=0 AND ");
            else if (rdb_Nonworking.Checked)
                criteria.Append(" SHT.ATS_NONWORKING=1 AND ");

            IBLAttendanceShift _attendance = AttendanceBLFactory.GetAttendanceShift();

            IEnvelope _envelope = new Envelope();
            DataSet _dataSet = new System.Data.DataSet();
            // With no criteria the empty builder content is passed as it is.
            if (criteria.Length <= 0)
            {
                _envelope.SetMaster(criteria.ToString());
                _dataSet = (DataSet)_attendance.GetBySearchCri(_envelope).GetMaster();

            }

            else if (criteria.Length > 5)
            {
                // Removes four characters starting five from the end; for "X AND " this drops "
                // AND" and leaves "X ". Since every condition is longer than five characters,
                // lengths 1 to 5 never occur.
                criteria = criteria.Remove(criteria.Length - 5, 4);
                _envelope.SetMaster(criteria.ToString());
                _dataSet = (DataSet)_attendance.GetBySearchCri(_envelope).GetMaster();
            }

            if (_dataSet != null)
                if (_dataSet.Tables.Count > 0)
                    if (_dataSet.Tables[0].Rows.Count > 0)
                    {
                        // Adds a display column filled from ATS_NONWORKING; values other than 0 or
                        // 1 leave it empty.
                        _dataSet.Tables[0].Columns.Add("_WorkingDay");

                        foreach (DataRow dr in _dataSet.Tables[0].Rows)
                        {
                            switch (Convert.ToInt16(dr["ATS_NONWORKING"]))
                            {
                                case 1:
                                    dr["_WorkingDay"] = "Non Working Day";
                                    break;

                                case 0:
                                    dr["_WorkingDay"] = "Working Day";
                                    break;

                                default:
                                    break;
                            }
                        }


                    }
            // Only sets the data source; callers decide when to call DataBind.
            RadGrid1.DataSource = _dataSet;
            //Remove From Cache Manager
            if (_objDataset.Contains(CacheKey("DS")))
                _objDataset.Remove(CacheKey("DS"));
            if (_objdesc.Contains(CacheKey("desc")))
                _objdesc.Remove(CacheKey("desc"));
            if (_objworkingday.Contains(CacheKey("workingday")))
                _objworkingday.Remove(CacheKey("workingday"));
            if (_objstarttime.Contains(CacheKey("starttime")))
                _objstarttime.Remove(CacheKey("starttime"));
            if (_objendtime.Contains(CacheKey("endtime")))
                _objendtime.Remove(CacheKey("endtime"));
            if (_objworkinghours.Contains(CacheKey("workinghours")))
                _objworkinghours.Remove(CacheKey("workinghours"));

            // The result set is cached even when empty so restoring with ClickTag=1 shows the same
            // outcome.
            _objDataset.Add(CacheKey("DS"), _dataSet);
            //******Cache for Search Criteria************
            if (!string.IsNullOrEmpty(txt_Description.Text))
                _objdesc.Add(CacheKey("desc"), txt_Description.Text);

            if (rdb_Working.Checked)
                _objworkingday.Add(CacheKey("workingday"), "0");
            else if (rdb_Nonworking.Checked)
                _objworkingday.Add(CacheKey("workingday"), "1");
            else if (rdb_Both.Checked)
                _objworkingday.Add(CacheKey("workingday"), "2");


            if (rtp_TimeStart.SelectedDate.HasValue)
                _objstarttime.Add(CacheKey("starttime"), rtp_TimeStart.SelectedDate);



            if (rtp_TimeEnd.SelectedDate.HasValue)
                _objendtime.Add(CacheKey("endtime"), rtp_TimeEnd.SelectedDate);


            if (!string.IsNullOrEmpty(txt_WorkingHours.Text))
                _objworkinghours.Add(CacheKey("workinghours"), txt_WorkingHours.Text);
        }
        /// <summary>
        /// To show the menus and change the urls according to the user context details.
        /// </summary>
        private void RefreshUrl()
        {
            // Unlike OnLoad, menus here use the M query-string value as well as S; a missing or
            // non-numeric value makes int.Parse throw.
            UXUtilities.Refresh(btnSearch, btnNew);
            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"]));
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));
        }
        private void ControlFieldListingGrid()
        {
            // Hidden value "1" shows the criteria table and hide link; any other value hides them
            // and shows the show link.
            if (Hhide.Value == "1")
            {
                tbCri.Style["display"] = "";
                hide.Style["display"] = "";
                show.Style["display"] = "none";
            }
            else
            {
                tbCri.Style["display"] = "none";
                hide.Style["display"] = "none";
                show.Style["display"] = "";
            }
        }

        private string CacheKey(string name)
        {
            // Prefixing with the session ID keeps each session's search state apart, since the
            // cache managers are not tied to a session.
            return Session.SessionID + "_" + name;
        }

        private void SetScreenSettings(string _screenName, string _userId)
        {
            int pageItems = UXUtilities.SelectScreenSettings(_screenName, _userId);
            // A result of 0 means no saved setting, so the grid keeps its current page size.
            if (pageItems != 0)
                RadGrid1.PageSize = pageItems;

        }
        #endregion
    }
}
