/*
 * Drives a Web Forms page that lists training recommendations and lets the current user filter
 * them and open them for editing or action. The criteria controls are turned into an SQL WHERE
 * fragment that goes to the recommendation business layer. Each returned row is then checked
 * against the stages of its workflow, and only rows where the current user is a stage actor (or
 * the last-stage actor) are copied into the view-state dataset the grid shows. Rows that still
 * await this user's action are marked "**" and sorted first. The filters and the result are
 * written to an Enterprise Library cache manager and read back when the page is opened with
 * ClickTag=1.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Configuration;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.TND.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.TND.CORE;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using Telerik.Web.UI;
using Microsoft.Practices.EnterpriseLibrary.Caching;

namespace TORSADEX.HR.HRIS.UX
{
    /// <summary>
    /// Page code-behind; it inherits from BaseClass and its event handlers share the view-state
    /// dataset and the cached filter entries.
    /// </summary>
    public class RecommendationTracking : BaseClass
    {
        private string root = VirtualPathUtility.ToAbsolute("~");
        /// <summary>
        /// Read once per page instance; "1" to "4" pick both the employee label layout and the sort
        /// column in the two employee combos.
        /// </summary>
        private string _ddlSortOrder = ConfigurationManager.AppSettings["DropDownSortingOrder"];
        #region Variables
        /// <summary>
        /// Holds the filtered grid rows in ViewState so postbacks can reach them; it reads null
        /// until SearchCriteria first assigns it.
        /// </summary>
        public DataSet _dsSearch
        {
            get
            {
                DataSet dsResult = (DataSet)ViewState["dsSearch"];
                if (dsResult != null)
                    return dsResult;
                else
                    return null;
            }
            set
            {
                ViewState["dsSearch"] = value;
            }
        }
        /// <summary>
        /// Server controls from the markup. Hhide carries "1" or "0" for whether the criteria table
        /// is shown, and HScreenName supplies the key under which the grid page size is saved.
        /// </summary>
        protected System.Web.UI.WebControls.Image imgerror;
        protected System.Web.UI.WebControls.Image imgsuccess;
        protected System.Web.UI.WebControls.Label lblMessage;
        protected System.Web.UI.HtmlControls.HtmlInputHidden HBrowserTag;
        protected System.Web.UI.HtmlControls.HtmlInputHidden Hhide;
        protected System.Web.UI.HtmlControls.HtmlInputHidden HMyActionCriteriaHide;
        protected System.Web.UI.HtmlControls.HtmlInputHidden HScreenName;
        protected System.Web.UI.HtmlControls.HtmlImage imgsearch;
        protected System.Web.UI.WebControls.LinkButton btnSearch;
        protected System.Web.UI.HtmlControls.HtmlImage img3;
        protected System.Web.UI.WebControls.LinkButton btnNew;
        protected System.Web.UI.HtmlControls.HtmlTable tbCri;
        protected Telerik.Web.UI.RadComboBox ddlRcomID;
        protected Telerik.Web.UI.RadComboBox ddlCourseCalender;
        protected Telerik.Web.UI.RadComboBox ddlRcomEmp;
        protected Telerik.Web.UI.RadComboBox ddlInitiatorEmp;
        protected System.Web.UI.WebControls.Label lbl_RcomStatus;
        protected Telerik.Web.UI.RadComboBox ddlRcomStatus;
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.CheckBox chkMyActions;
        protected System.Web.UI.HtmlControls.HtmlTableRow trMyActions;
        protected System.Web.UI.WebControls.Label Label3;
        protected System.Web.UI.WebControls.RadioButton rdbMyCurrent;
        protected System.Web.UI.WebControls.RadioButton rdbMyHistory;
        protected System.Web.UI.WebControls.Label Label4;
        protected Telerik.Web.UI.RadDatePicker rdpActionDateForm;
        protected Telerik.Web.UI.RadDatePicker rdpActionDateTo;
        protected System.Web.UI.HtmlControls.HtmlAnchor hide;
        protected System.Web.UI.HtmlControls.HtmlImage Img1;
        protected System.Web.UI.HtmlControls.HtmlAnchor show;
        protected System.Web.UI.HtmlControls.HtmlImage Img2;
        protected Telerik.Web.UI.RadGrid RadGrid1;

        #endregion

        #region Events

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // All setup runs only on the first GET; postbacks rely on view state and on the event
            // handlers below.
            if (Page.IsPostBack)
                return;
            else
            {
                try
                {
                    // OnLoad sets the master page title and menus; PopulateForm fills the combos
                    // and must run before the restore below, because SelectedValue only takes
                    // effect once the matching item exists.
                    OnLoad();
                    PopulateForm();

                    //clear cachemanager data
                    ICacheManager cm = CacheFactory.GetCacheManager();
                    ICacheManager cm1 = CacheFactory.GetCacheManager();
                    ICacheManager cm2 = CacheFactory.GetCacheManager();
                    ICacheManager cm3 = CacheFactory.GetCacheManager();
                    ICacheManager cm4 = CacheFactory.GetCacheManager();
                    ICacheManager cm5 = CacheFactory.GetCacheManager();
                    ICacheManager cm6 = CacheFactory.GetCacheManager();
                    ICacheManager cm7 = CacheFactory.GetCacheManager();
                    ICacheManager cm8 = CacheFactory.GetCacheManager();
                    ICacheManager cm9 = CacheFactory.GetCacheManager();
                    ICacheManager cm10 = CacheFactory.GetCacheManager();

                    // With ClickTag=1 the cached filters are pushed back into the controls and the
                    // search is rerun; each value is applied only if its key is present. Without
                    // ClickTag, the cached entries listed in the else branch are removed instead.
                    if (!string.IsNullOrEmpty(Request.QueryString["ClickTag"]))
                    {
                        if (Request.QueryString["ClickTag"].ToString() == "1")
                        {
                            //Retrieve cachemanager data

                            if (cm1.Contains(CommonMethods.CacheKey("RcomID")))
                            {
                                // Pull the data from cache manager
                                string first = (string)cm1.GetData(CommonMethods.CacheKey("RcomID"));
                                ddlRcomID.SelectedValue = first;
                            }
                            if (cm2.Contains(CommonMethods.CacheKey("CrsCalender")))
                            {
                                // Pull the data from cache manager
                                string first = (string)cm2.GetData(CommonMethods.CacheKey("CrsCalender"));
                                ddlCourseCalender.SelectedValue = first;
                            }
                            if (cm5.Contains(CommonMethods.CacheKey("Status")))
                            {
                                // Pull the data from cache manager
                                string first = (string)cm5.GetData(CommonMethods.CacheKey("Status"));
                                ddlRcomStatus.SelectedValue = first;
                            }
                            if (cm3.Contains(CommonMethods.CacheKey("RcomEmp")))
                            {
                                // Pull the data from cache manager
                                string first = (string)cm3.GetData(CommonMethods.CacheKey("RcomEmp"));
                                ddlRcomEmp.SelectedValue = first;
                            }
                            if (cm4.Contains(CommonMethods.CacheKey("IniEmp")))
                            {
                                // Pull the data from cache manager
                                string first = (string)cm4.GetData(CommonMethods.CacheKey("IniEmp"));
                                ddlInitiatorEmp.SelectedValue = first;
                            }
                            if (cm6.Contains(CommonMethods.CacheKey("Actionchk")))
                            {
                                // Pull the data from cache manager
                                bool first = (bool)cm6.GetData(CommonMethods.CacheKey("Actionchk"));
                                chkMyActions.Checked = first;
                            }

                            if (cm7.Contains(CommonMethods.CacheKey("MyCurrent")))
                            {
                                // Pull the data from cache manager
                                bool first = (bool)cm7.GetData(CommonMethods.CacheKey("MyCurrent"));
                                rdbMyCurrent.Checked = first;
                            }
                            if (cm8.Contains(CommonMethods.CacheKey("MyHistory")))
                            {
                                // Pull the data from cache manager
                                bool first = (bool)cm8.GetData(CommonMethods.CacheKey("MyHistory"));
                                rdbMyHistory.Checked = first;
                            }

                            if (cm9.Contains(CommonMethods.CacheKey("DateFrom")))
                            {
                                // Pull the data from cache manager
                                DateTime first = (DateTime)cm9.GetData(CommonMethods.CacheKey("DateFrom"));
                                // The cache holds the picker's DateTime? value, which is unboxed
                                // here as DateTime; SearchCriteria stores this key only when a
                                // date was chosen.
                                rdpActionDateForm.SelectedDate = first;
                            }
                            if (cm10.Contains(CommonMethods.CacheKey("DateTo")))
                            {
                                // Pull the data from cache manager
                                DateTime first = (DateTime)cm10.GetData(CommonMethods.CacheKey("DateTo"));
                                rdpActionDateTo.SelectedDate = first;
                            }

                            // Runs the search with the restored controls and sets the grid's data
                            // source and the cache again.
                            SearchCriteria();
                        }
                    }
                    else
                    {
                        // Remove the item if the cache key already exists
                        if (cm.Contains(CommonMethods.CacheKey("DS"))) cm.Remove(CommonMethods.CacheKey("DS"));
                        if (cm2.Contains(CommonMethods.CacheKey("CrsCalender"))) cm2.Remove(CommonMethods.CacheKey("CrsCalender"));
                        if (cm5.Contains(CommonMethods.CacheKey("Status"))) cm5.Remove(CommonMethods.CacheKey("Status"));
                        if (cm3.Contains(CommonMethods.CacheKey("RcomEmp"))) cm3.Remove(CommonMethods.CacheKey("RcomEmp"));
                        if (cm4.Contains(CommonMethods.CacheKey("IniEmp"))) cm4.Remove(CommonMethods.CacheKey("IniEmp"));


                        if (cm6.Contains(CommonMethods.CacheKey("Actionchk"))) cm6.Remove(CommonMethods.CacheKey("Actionchk"));
                        if (cm7.Contains(CommonMethods.CacheKey("MyCurrent"))) cm7.Remove(CommonMethods.CacheKey("MyCurrent"));
                        if (cm8.Contains(CommonMethods.CacheKey("MyHistory"))) cm8.Remove(CommonMethods.CacheKey("MyHistory"));
                        if (cm9.Contains(CommonMethods.CacheKey("DateFrom"))) cm9.Remove(CommonMethods.CacheKey("DateFrom"));
                        if (cm10.Contains(CommonMethods.CacheKey("DateTo"))) cm10.Remove(CommonMethods.CacheKey("DateTo"));
                    }
                    // Restores the user's saved grid page size for this screen before the grid
                    // renders.
                    SetScreenSettings(HScreenName.Value, CommonMethods.UserContext.UserID);
                    RefreshUrl();
                }
                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, ex.Message, MessageType.Information);
                    RefreshUrl();
                }
            }
        }
        protected void RadGrid1_NeedDataSource(object source, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
        {
            try
            {
                // Skipped on the initial load, when Page_Load has already set the data source (or
                // left the grid empty). Later rebinds rerun the search so the grid gets fresh
                // rows, re-apply the criteria panel visibility and store the current page size.
                if (e.RebindReason != GridRebindReason.InitialLoad)
                {
                    SearchCriteria();
                    ControlFieldListingGrid();
                    UXUtilities.InsertScreenSettings(CommonMethods.UserContext.UserID, HScreenName.Value, RadGrid1.PageSize);
                }
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, ex.Message, MessageType.Information);
                RefreshUrl();
            }

        }
        protected void btnNew_Click(object sender, EventArgs e)
        {
            try
            {
                // S is parsed as an int, so a missing or non-numeric S throws and the catch shows
                // the message. id=0 opens the recommendation page for a new record.
                Response.Redirect("Recommendation.aspx?id=0&M=" + Request.QueryString["M"] + "&S=" + int.Parse(Request.QueryString["S"].ToString()) + "&sys=" + (Session["User"] as Dictionary<string, string>)["Token"]);
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, ex.Message, MessageType.Information);
                RefreshUrl();
            }
        }
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            try
            {

                // Clears any earlier message before searching, so only a fresh failure is shown.
                imgsuccess.Visible = false;
                imgerror.Visible = false;
                TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, "", MessageType.Error);
                SearchCriteria();
                // "0" collapses the criteria table once results are shown; ControlFieldListingGrid
                // reads this value.
                Hhide.Value = "0";
                trMyActions.Style["display"] = "";
                ControlFieldListingGrid();
                RadGrid1.DataBind();

                RefreshUrl();
                // The GriFilter setting "0" keeps the grid filter row collapsed; any other value,
                // including a missing setting, shows the filter menu instead.
                string _gridFilter = System.Configuration.ConfigurationManager.AppSettings["GriFilter"];
                if (_gridFilter == "0")
                {
                    RadGrid1.MasterTableView.IsFilterItemExpanded = false;
                }
                else
                {
                    RadGrid1.FilterMenu.Visible = true;
                }
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, ex.Message, MessageType.Information);
            }
        }

        protected void ddlCourseCalender_ItemDataBound(object sender, RadComboBoxItemEventArgs e)
        {
            try
            {
                // Gives each course-calendar item the CRS_TITLE text and the TCC_ID value;
                // GetCalenderCourses names no DataTextField, only the value field.
                e.Item.Text = (e.Item.DataItem as DataRowView)["CRS_TITLE"].ToString();
                e.Item.Value = (e.Item.DataItem as DataRowView)["TCC_ID"].ToString();
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, ex.Message, MessageType.Information);
                RefreshUrl();
            }
        }

        protected void RadGrid1_ItemCommand(object source, GridCommandEventArgs e)
        {
            try
            {
                // Only the EditRcom command is handled. The nested unbraced ifs parse so that each
                // inner else belongs to the creator check and the outer else chain belongs to the
                // RCOM_ACTION check.
                if (e.CommandName.Equals("EditRcom"))
                {
                    GridDataItem item = (GridDataItem)e.Item;
                    ImageButton lnkEditRcom = (ImageButton)item["Action"].FindControl("lnkEditRcom");

                    // Rows in the Edit or Draft state reopen the edit page, but only for the
                    // creator. The user ids are compared after lower-casing, so "ABC" and "abc"
                    // match.
                    if (item["RCOM_ACTION"].Text == "Edit")

                        if (item["CREATOR_USERID"].Text.ToLower() == CommonMethods.UserContext.UserID.ToLower())
                        {
                            Response.Redirect(@"Recommendation.aspx?id=" + item["RCOM_ID"].Text + "&M=" + Request.QueryString["M"] + "&S=" + int.Parse(Request.QueryString["S"].ToString()) + "&sys=" + (Session["User"] as Dictionary<string, string>)["Token"]);
                        }
                        else
                        {
                            imgsuccess.Visible = false;
                            imgerror.Visible = false;
                            TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(this.lblMessage, "&nbsp;&nbsp;Only creator can edit recommendation.", MessageType.Information);
                        }

                    else if (item["RCOM_ACTION"].Text == "Draft")

                        if (item["CREATOR_USERID"].Text.ToLower() == CommonMethods.UserContext.UserID.ToLower())
                        {
                            Response.Redirect(@"Recommendation.aspx?id=" + item["RCOM_ID"].Text + "&M=" + Request.QueryString["M"] + "&S=" + int.Parse(Request.QueryString["S"].ToString()) + "&sys=" + (Session["User"] as Dictionary<string, string>)["Token"]);
                        }
                        else
                        {
                            imgsuccess.Visible = false;
                            imgerror.Visible = false;
                            TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(this.lblMessage, "&nbsp;&nbsp;Only creator can edit recommendation.", MessageType.Information);

                        }
                    else
                    {
                        // For any other action, a client script opens ActionOnRecommendation.aspx
                        // in a new window and passes the row's workflow id, current stage, cancel
                        // flag, action and actor in the query string.
                        ClientScriptManager csMng = this.Page.ClientScript;
                        csMng.RegisterClientScriptBlock(
                         this.GetType(), "OpenWindow", "window.open('ActionOnRecommendation.aspx?M=1&S=1&RcomId=" + item["RCOM_ID"].Text + "&WFId=" + item["WF_ID"].Text + "&CruStage=" + item["RCOM_CURRENT_STAGE"].Text + "&Canceltag=" + item["RCOM_CANCEL"].Text + "&Action=" + item["RCOM_ACTION"].Text + "&ActionBy=" + item["RCOM_ACTION_BY"].Text + "','ActionRcommendation','width=1024, height=700, top=0, left=160');", true);
                    }
                }
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, ex.Message, MessageType.Information);
                RefreshUrl();
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Sets up the master page for this screen: the title text, the visible content column, and
        /// the menus and groups for module 3.
        /// </summary>
        private void OnLoad()
        {
            HtmlGenericControl title = (HtmlGenericControl)Master.FindControl("contenttitle");
            title.InnerText = "Recommendation Tracking";

            HtmlGenericControl visibility = (HtmlGenericControl)Master.FindControl("contentcolumn");
            visibility.Visible = true;

            UXUtilities.ShowMenus(Master, 3, int.Parse(Request.QueryString["S"].ToString()), 1);
            UXUtilities.ShowGroups(Master, 3);
            TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, "", MessageType.Error);
            // new int() is 0, so the first grid row is added to the selected indexes.
            RadGrid1.SelectedIndexes.Add(new int());

        }
        /// <summary>
        /// Doubles each single quote, so a'b becomes a''b inside the quoted literals of the WHERE
        /// text; null stays null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        /// <summary>
        /// Builds the WHERE fragment from the criteria, runs the query, filters the rows through
        /// CheckWorkFlow into _dsSearch, binds the grid to a sorted view of them and then refreshes
        /// the cache entries. Index 0 of every combo is the "Please Select" item, so SelectedIndex
        /// &gt; 0 means a filter was chosen. Every clause ends in " AND " so that the trailing one
        /// can be trimmed off in a single step after the loop.
        /// </summary>
        private void SearchCriteria()
        {
            StringBuilder _where = new System.Text.StringBuilder();
            // The recommendation id is converted to an int and written without quotes.
            if (ddlRcomID.SelectedIndex > 0)
                _where.Append(" RCOM.RCOM_ID=" + Convert.ToInt32(ddlRcomID.SelectedValue) + " AND ");
            if (ddlCourseCalender.SelectedIndex > 0)
                _where.Append(" RD.TCC_ID='" + EscapeSql(ddlCourseCalender.SelectedValue) + "'" + " AND ");

            if (ddlRcomEmp.SelectedIndex > 0)
                _where.Append(" RD.EMP_ID='" + EscapeSql(ddlRcomEmp.SelectedValue) + "'" + " AND ");
            // Initiator values are USER_IDs; SEQ_NO = 1 limits the match to the first history
            // entry.
            if (ddlInitiatorEmp.SelectedIndex > 0)
                _where.Append(" RH.RCOM_ACTION_BY='" + EscapeSql(ddlInitiatorEmp.SelectedValue) + "'" + " AND RH.SEQ_NO = 1 AND ");

            // Status is matched on the item text (the action title), not on its value, which is a
            // WAC_ID.
            if (ddlRcomStatus.SelectedIndex > 0)
                _where.Append(" RCOM.RCOM_LAST_ACTION='" + EscapeSql(ddlRcomStatus.SelectedItem.Text) + "'" + " AND ");


            // The "my actions" clauses apply only when a status is also chosen. With "current"
            // checked they match the recommendation's last action; otherwise they match any
            // history action. In both cases the history row's actor must be the current user.
            if (chkMyActions.Checked == true)
            {
                if (ddlRcomStatus.SelectedIndex > 0)
                {
                    if (rdbMyCurrent.Checked == true)
                    {
                        _where.Append(@" RCOM.RCOM_LAST_ACTION ='" + EscapeSql(ddlRcomStatus.SelectedItem.Text) + "'" + " AND RH.RCOM_ACTION_BY='" + EscapeSql(TORSADEX.HR.HRIS.CORE.Utilities.CurrentUserID) + "' AND ");
                    }
                    else
                    {
                        _where.Append(@" RH.RCOM_ACTION ='" + EscapeSql(ddlRcomStatus.SelectedItem.Text) + "'" + " AND RH.RCOM_ACTION_BY='" + EscapeSql(TORSADEX.HR.HRIS.CORE.Utilities.CurrentUserID) + "' AND ");
                    }

                    DateTime dtpFrom = new DateTime();
                    DateTime dtpTo = new DateTime();
                    // An unset picker gives null, which Convert.ToDateTime turns into
                    // DateTime.MinValue; the comparisons with "01-01-0001" detect that case.
                    dtpFrom = Convert.ToDateTime(rdpActionDateForm.SelectedDate);
                    dtpTo = Convert.ToDateTime(rdpActionDateTo.SelectedDate);

                    // With both dates, an inclusive BETWEEN is used. With only one date, the
                    // clause takes the whole of that day.
                    if (dtpFrom != Convert.ToDateTime("01-01-0001") && dtpTo != Convert.ToDateTime("01-01-0001"))
                    {
                        // Dates are written in dd/MMM/yyyy text with the current culture's
                        // abbreviated month names.
                        _where.Append(" RH.RCOM_ACTION_DATE Between '" + Convert.ToDateTime(rdpActionDateForm.SelectedDate).ToString("dd/MMM/yyyy") + "' AND  '" + Convert.ToDateTime(rdpActionDateTo.SelectedDate).ToString("dd/MMM/yyyy") + "' AND  ");
                    }
                    else
                    {
                        if (dtpFrom != Convert.ToDateTime("01-01-0001"))
                        {
                            _where.Append("  RH.RCOM_ACTION_DATE >= '" + Convert.ToDateTime(rdpActionDateForm.SelectedDate).ToString("dd/MMM/yyyy") + "' AND RH.RCOM_ACTION_DATE < '" + Convert.ToDateTime(rdpActionDateForm.SelectedDate).AddDays(1).ToString("dd/MMM/yyyy") + "' AND ");
                        }
                        if (dtpTo != Convert.ToDateTime("01-01-0001"))
                        {
                            _where.Append("  RH.RCOM_ACTION_DATE >= '" + Convert.ToDateTime(rdpActionDateTo.SelectedDate).ToString("dd/MMM/yyyy") + "' AND RH.RCOM_ACTION_DATE < '" + Convert.ToDateTime(rdpActionDateTo.SelectedDate).AddDays(1).ToString("dd/MMM/yyyy") + "' AND ");
                        }
                    }
                }
            }

            IBLRecommendation _bLRcom = TndBLFactory.GetRecommendation();
            DataSet ds = new DataSet();

            // Any clause is longer than 5 characters, so this branch runs only when at least one
            // filter was added. Remove(Length - 5, 4) drops "AND" and one space from the final "
            // AND ", leaving only spaces at the end. With no filter, an empty string is passed.
            if (_where.Length > 5)
            {
                _where = _where.Remove(_where.Length - 5, 4);
                ds = (DataSet)_bLRcom.GetRecommendationByCriteria(_where.ToString()).GetMaster();
            }
            else
                ds = (DataSet)_bLRcom.GetRecommendationByCriteria(_where.ToString()).GetMaster();

            // Clone copies only the schema, so the grid starts empty and receives only the rows
            // that CheckWorkFlow passes to BindSearchGrid.
            _dsSearch = ds.Clone();
            _dsSearch.Tables[0].Columns.Add("ACTIONREQURIED");

            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                CheckWorkFlow(dr["RCOM_ID"].ToString(), dr["WF_ID"].ToString(), dr["RCOM_CURRENT_STAGE"].ToString(), dr["RCOM_ACTION_BY"].ToString(), dr);
            }
            // Descending order puts the "**" rows, which need this user's action, ahead of the
            // rest.
            _dsSearch.Tables[0].DefaultView.Sort = "ACTIONREQURIED desc";
            RadGrid1.DataSource = _dsSearch.Tables[0].DefaultView;

            // Get the instance of the CacheManager from the Cache Factory
            ICacheManager cm = CacheFactory.GetCacheManager();
            // Every cached entry is removed first and then written back only for the controls that
            // are set now, so a filter cleared since the last search leaves no stale entry behind.
            // The checkbox and radio states are always stored, as true or false.
            ICacheManager cm1 = CacheFactory.GetCacheManager();
            ICacheManager cm2 = CacheFactory.GetCacheManager();
            ICacheManager cm3 = CacheFactory.GetCacheManager();
            ICacheManager cm4 = CacheFactory.GetCacheManager();
            ICacheManager cm5 = CacheFactory.GetCacheManager();
            ICacheManager cm6 = CacheFactory.GetCacheManager();
            ICacheManager cm7 = CacheFactory.GetCacheManager();
            ICacheManager cm8 = CacheFactory.GetCacheManager();
            ICacheManager cm9 = CacheFactory.GetCacheManager();
            ICacheManager cm10 = CacheFactory.GetCacheManager();

            // Remove the item if the cache key already exists
            if (cm.Contains(CommonMethods.CacheKey("DS"))) cm.Remove(CommonMethods.CacheKey("DS"));
            if (cm1.Contains(CommonMethods.CacheKey("RcomID"))) cm1.Remove(CommonMethods.CacheKey("RcomID"));
            if (cm2.Contains(CommonMethods.CacheKey("CrsCalender"))) cm2.Remove(CommonMethods.CacheKey("CrsCalender"));
            if (cm5.Contains(CommonMethods.CacheKey("Status"))) cm5.Remove(CommonMethods.CacheKey("Status"));
            if (cm3.Contains(CommonMethods.CacheKey("RcomEmp"))) cm3.Remove(CommonMethods.CacheKey("RcomEmp"));
            if (cm4.Contains(CommonMethods.CacheKey("IniEmp"))) cm4.Remove(CommonMethods.CacheKey("IniEmp"));

            if (cm6.Contains(CommonMethods.CacheKey("Actionchk"))) cm6.Remove(CommonMethods.CacheKey("Actionchk"));
            if (cm7.Contains(CommonMethods.CacheKey("MyCurrent"))) cm7.Remove(CommonMethods.CacheKey("MyCurrent"));
            if (cm8.Contains(CommonMethods.CacheKey("MyHistory"))) cm8.Remove(CommonMethods.CacheKey("MyHistory"));
            if (cm9.Contains(CommonMethods.CacheKey("DateFrom"))) cm9.Remove(CommonMethods.CacheKey("DateFrom"));
            if (cm10.Contains(CommonMethods.CacheKey("DateTo"))) cm10.Remove(CommonMethods.CacheKey("DateTo"));
            cm.Add(CommonMethods.CacheKey("DS"), _dsSearch);
            if (ddlRcomID.SelectedIndex > 0)
                cm1.Add(CommonMethods.CacheKey("RcomID"), ddlRcomID.SelectedValue);
            if (ddlCourseCalender.SelectedIndex > 0)
                cm2.Add(CommonMethods.CacheKey("CrsCalender"), ddlCourseCalender.SelectedValue);
            if (ddlRcomStatus.SelectedIndex > 0)
                cm5.Add(CommonMethods.CacheKey("Status"), ddlRcomStatus.SelectedValue);

            if (ddlRcomEmp.SelectedIndex > 0)
                cm3.Add(CommonMethods.CacheKey("RcomEmp"), ddlRcomEmp.SelectedValue);
            if (ddlInitiatorEmp.SelectedIndex > 0)
                cm4.Add(CommonMethods.CacheKey("IniEmp"), ddlInitiatorEmp.SelectedValue);


            if (chkMyActions.Checked == true)
                cm6.Add(CommonMethods.CacheKey("Actionchk"), true); else cm6.Add(CommonMethods.CacheKey("Actionchk"), false);
            if (rdbMyCurrent.Checked == true)
                cm7.Add(CommonMethods.CacheKey("MyCurrent"), true); else cm7.Add(CommonMethods.CacheKey("MyCurrent"), false);
            if (rdbMyHistory.Checked == true)
                cm8.Add(CommonMethods.CacheKey("MyHistory"), true); else cm8.Add(CommonMethods.CacheKey("MyHistory"), false);



            // A null DateTime? gives an empty string from ToString, so a date is cached only when
            // one was picked.
            if (!string.IsNullOrEmpty(rdpActionDateForm.SelectedDate.ToString()))
                cm9.Add(CommonMethods.CacheKey("DateFrom"), rdpActionDateForm.SelectedDate);
            if (!string.IsNullOrEmpty(rdpActionDateTo.SelectedDate.ToString()))
                cm10.Add(CommonMethods.CacheKey("DateTo"), rdpActionDateTo.SelectedDate);



        }

        /// <summary>
        /// Fills the five criteria combos; each one gets a "Please Select" item with value "0" at
        /// index 0.
        /// </summary>
        private void PopulateForm()
        {
            GetRecommendedEmployee();
            GetInitiatorEmployee();
            BindAllActions();
            GetAllRecommendation();
            GetCalenderCourses();
        }
        /// <summary>
        /// Loads the recommended employees into ddlRcomEmp with EMP_ID as the value, which
        /// SearchCriteria matches against RD.EMP_ID. Setting "1" or "2" builds labels like "(E01)
        /// Sam", "3" or "4" builds "Sam (E01)". "1" and "4" sort by EMP_CODE, while "2" and "3"
        /// sort by first name. For any other value, no Desc column is added and no sort is set.
        /// </summary>
        private void GetRecommendedEmployee()
        {
            IBLRecommendation _bLRcom = TndBLFactory.GetRecommendation();
            IEnvelope _envelope = new Envelope();
            DataSet _empList = (DataSet)_bLRcom.GetAllRecommendEmployee().GetMaster();
            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                _empList.Tables[0].Columns.Add("Desc", typeof(string), "'('+EMP_CODE+')' + ' ' + EMP_FIRSTNAME");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                _empList.Tables[0].Columns.Add("Desc", typeof(string), "EMP_FIRSTNAME + ' ' + '('+EMP_CODE+')'");

            DataView _dv = new DataView();
            _dv.Table = _empList.Tables[0];
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                _dv.Sort = "EMP_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                _dv.Sort = "EMP_FIRSTNAME";

            ListItem job = new ListItem();
            job.Value = "0";
            job.Text = "Please Select";

            ddlRcomEmp.DataSource = _dv;
            ddlRcomEmp.DataTextField = "Desc";
            ddlRcomEmp.DataValueField = "EMP_ID";
            ddlRcomEmp.DataBind();
            ddlRcomEmp.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }
        /// <summary>
        /// Same label and sort rules as GetRecommendedEmployee, but the value is USER_ID, because
        /// the initiator filter compares with RH.RCOM_ACTION_BY.
        /// </summary>
        private void GetInitiatorEmployee()
        {
            IBLRecommendation _bLRcom = TndBLFactory.GetRecommendation();
            IEnvelope _envelope = new Envelope();
            DataSet _empList = (DataSet)_bLRcom.GetAllInitiatorEmployee().GetMaster();
            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                _empList.Tables[0].Columns.Add("Desc", typeof(string), "'('+EMP_CODE+')' + ' ' + EMP_FIRSTNAME");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                _empList.Tables[0].Columns.Add("Desc", typeof(string), "EMP_FIRSTNAME + ' ' + '('+EMP_CODE+')'");

            DataView _dv = new DataView();
            _dv.Table = _empList.Tables[0];
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                _dv.Sort = "EMP_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                _dv.Sort = "EMP_FIRSTNAME";
            ddlInitiatorEmp.DataSource = _dv;
            ddlInitiatorEmp.DataTextField = "Desc";
            ddlInitiatorEmp.DataValueField = "USER_ID";
            ddlInitiatorEmp.DataBind();
            ddlInitiatorEmp.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));

        }

        /// <summary>
        /// Status choices are the workflow actions for recommendations; SearchCriteria filters on
        /// their titles.
        /// </summary>
        private void BindAllActions()
        {
            IBLWFActions _bLWFActions = (IBLWFActions)WFBLFactory.GetWFActions();
            DataSet _dsActions = (DataSet)_bLWFActions.GetActionsForRecommendation().GetMaster();
            ddlRcomStatus.DataSource = _dsActions.Tables[0];
            ddlRcomStatus.DataTextField = "WAC_TITLE";
            ddlRcomStatus.DataValueField = "WAC_ID";
            ddlRcomStatus.DataBind();
            ddlRcomStatus.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }

        /// <summary>
        /// Lists every recommendation id, whatever its record status, as both text and value;
        /// SearchCriteria converts the value to an int.
        /// </summary>
        private void GetAllRecommendation()
        {
            IBLRecommendation _bLRcom = TndBLFactory.GetRecommendation();
            IEnvelope _envelope = new Envelope();
            DataSet _rcomList = (DataSet)_bLRcom.GetAll(RecordStatus.All).GetMaster();
            ddlRcomID.DataSource = _rcomList.Tables[0];
            ddlRcomID.DataTextField = "RCOM_ID";
            ddlRcomID.DataValueField = "RCOM_ID";
            ddlRcomID.DataBind();
            ddlRcomID.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }

        private void GetCalenderCourses()
        {
            IBLRecommendation _bLRcom = TndBLFactory.GetRecommendation();
            IEnvelope _envelope = new Envelope();
            DataSet ds = (DataSet)_bLRcom.GetAllCoursesHaveCalender().GetMaster();
            ddlCourseCalender.DataSource = ds.Tables[0];
            ddlCourseCalender.DataValueField = "TCC_ID";
            ddlCourseCalender.DataBind();
            ddlCourseCalender.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }

        /// <summary>
        /// Re-applies the refresh on btnSearch and the menus and groups for the M and S query
        /// values; a missing or non-numeric M or S throws from int.Parse.
        /// </summary>
        private void RefreshUrl()
        {
            UXUtilities.Refresh(btnSearch);
            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"]));
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));
        }
        /// <summary>
        /// Toggles the criteria table and the hide and show links from the Hhide hidden value, so
        /// the panel state survives postbacks.
        /// </summary>
        private void ControlFieldListingGrid()
        {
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
        private void SetScreenSettings(string _screenName, string _userId)
        {
            // A stored size of 0 means no saved setting, and the grid keeps its current page size.
            int _pageSize = UXUtilities.SelectScreenSettings(_screenName, _userId);
            if (_pageSize != 0)
                RadGrid1.PageSize = _pageSize;
        }

        /// <summary>
        /// Decides which copies of one result row go into _dsSearch. It walks the workflow stages 1
        /// to WF_NOOFSTAGES and resolves each stage's actors from WSG_ACTORS. When the current user
        /// is an actor of a stage, BindSearchGrid adds a copy tagged with that stage number. On the
        /// last stage, a copy is also added when the user is the actor on the recommendation's
        /// minimum record. One recommendation can therefore gain several copies, and the pass at
        /// the end reduces them to one.
        /// </summary>
        private void CheckWorkFlow(string _rcomId, string _wfId, string _currstage, string _userId, DataRow dr)
        {
            IBLRecommendation _bLRcom = TndBLFactory.GetRecommendation();
            DataSet dsMinSubStage = (DataSet)_bLRcom.GetMinRecommendationRecord(_rcomId).GetMaster();

            DataSet _ds = CommonMethods.GetWorkFlowByID(_wfId);

            // A workflow id with no workflow row adds nothing, so that recommendation never
            // reaches the grid.
            if (_ds.Tables[0].Rows.Count > 0)
            {
                for (int i = 1; i <= Convert.ToInt32(_ds.Tables[0].Rows[0]["WF_NOOFSTAGES"]); i++)
                {
                    DataSet wfStages = CommonMethods.GetWorkFlowStagesByWFAndCurrentStage(_wfId, i);

                    if (wfStages.Tables[0].Rows.Count > 0)
                    {
                        String _WSGId = wfStages.Tables[0].Rows[0]["WSG_ID"].ToString();
                        // WSG_ACTORS "0" takes the immediate bosses of the row's RCOM_ACTION_BY
                        // user, "1" the specific employees set on the stage, and "2" the
                        // organization roles for this recommendation. Any other code adds nothing
                        // in the switch.
                        switch (wfStages.Tables[0].Rows[0]["WSG_ACTORS"].ToString())
                        {
                            case "0": // Immediate Boss
                                DataSet dsBoss = CommonMethods.GetImmediateBossByUserID(_userId);
                                if (dsBoss.Tables[0].Rows.Count > 0)
                                {
                                    DataRow _dr = null;
                                    // The DataTable Select picks the current user's row if
                                    // present; the ToLower comparison after it repeats the check.
                                    if (dsBoss.Tables[0].Select("USER_ID = '" + CommonMethods.UserContext.UserID + "'").Length > 0) _dr = dsBoss.Tables[0].Select("USER_ID = '" + CommonMethods.UserContext.UserID + "'")[0];
                                    if (_dr != null)
                                    {
                                        String _user = _dr["USER_ID"].ToString();
                                        if (CommonMethods.UserContext.UserID.ToLower() == _user.ToLower())
                                        {
                                            BindSearchGrid(dr, Convert.ToInt32(_currstage), i);
                                        }
                                    }
                                    else
                                    {
                                        // When the user is not among the actors, a copy is still
                                        // added on the final stage if the user is the actor on the
                                        // minimum recommendation record.
                                        if (dsMinSubStage.Tables[0].Rows.Count > 0)
                                        {
                                            if (i == Convert.ToInt32(_ds.Tables[0].Rows[0]["WF_NOOFSTAGES"]))
                                            {
                                                String _user = dsMinSubStage.Tables[0].Rows[0]["RCOM_ACTION_BY"].ToString();
                                                if (CommonMethods.UserContext.UserID.ToLower() == _user.ToLower())
                                                {
                                                    BindSearchGrid(dr, Convert.ToInt32(_currstage), i);
                                                }
                                            }
                                        }
                                    }
                                }
                                break;
                            case "1":
                                DataSet dsSpecific = CommonMethods.GetSpecificEmployee(_WSGId);
                                if (dsSpecific.Tables[0].Rows.Count > 0)
                                {
                                    DataRow _dr = null;
                                    if (dsSpecific.Tables[0].Select("USER_ID = '" + CommonMethods.UserContext.UserID + "'").Length > 0) _dr = dsSpecific.Tables[0].Select("USER_ID = '" + CommonMethods.UserContext.UserID + "'")[0];
                                    if (_dr != null)
                                    {
                                        String _user = _dr["USER_ID"].ToString();
                                        if (CommonMethods.UserContext.UserID.ToLower() == _user.ToLower())
                                        {
                                            BindSearchGrid(dr, Convert.ToInt32(_currstage), i);
                                        }
                                    }
                                    else
                                    {
                                        if (dsMinSubStage.Tables[0].Rows.Count > 0)
                                        {
                                            if (i == Convert.ToInt32(_ds.Tables[0].Rows[0]["WF_NOOFSTAGES"]))
                                            {
                                                String _user = dsMinSubStage.Tables[0].Rows[0]["RCOM_ACTION_BY"].ToString();
                                                if (CommonMethods.UserContext.UserID.ToLower() == _user.ToLower())
                                                {
                                                    BindSearchGrid(dr, Convert.ToInt32(_currstage), i);
                                                }
                                            }
                                        }
                                    }

                                }
                                break;
                            case "2": // Organization Roles
                                DataSet dsOrgRole = CommonMethods.GetSpecificRoles(_WSGId, _rcomId, "Recommendation");
                                if (dsOrgRole.Tables[0].Rows.Count > 0)
                                {
                                    DataRow _dr = null;
                                    if (dsOrgRole.Tables[0].Select("USER_ID = '" + CommonMethods.UserContext.UserID + "'").Length > 0) _dr = dsOrgRole.Tables[0].Select("USER_ID = '" + CommonMethods.UserContext.UserID + "'")[0];
                                    if (_dr != null)
                                    {
                                        String _user = _dr["USER_ID"].ToString();
                                        if (CommonMethods.UserContext.UserID.ToLower() == _user.ToLower())
                                        {
                                            BindSearchGrid(dr, Convert.ToInt32(_currstage), i);
                                        }
                                    }
                                    else
                                    {
                                        if (dsMinSubStage.Tables[0].Rows.Count > 0)
                                        {
                                            if (i == Convert.ToInt32(_ds.Tables[0].Rows[0]["WF_NOOFSTAGES"]))
                                            {
                                                String _user = dsMinSubStage.Tables[0].Rows[0]["RCOM_ACTION_BY"].ToString();
                                                if (CommonMethods.UserContext.UserID.ToLower() == _user.ToLower())
                                                {
                                                    BindSearchGrid(dr, Convert.ToInt32(_currstage), i);
                                                }
                                            }
                                        }
                                    }
                                }
                                break;
                            default:
                                break;
                        }
                        // This final-stage check runs after every actor type, including unmatched
                        // codes, so it can add a second copy that the pass below then removes.
                        if (dsMinSubStage.Tables[0].Rows.Count > 0)
                        {
                            if (i == Convert.ToInt32(_ds.Tables[0].Rows[0]["WF_NOOFSTAGES"]))
                            {
                                String _user = dsMinSubStage.Tables[0].Rows[0]["RCOM_ACTION_BY"].ToString();
                                if (CommonMethods.UserContext.UserID.ToLower() == _user.ToLower())
                                {
                                    BindSearchGrid(dr, Convert.ToInt32(_currstage), i);
                                }
                            }
                        }
                    }
                }
            }

            // Rows for one recommendation are appended one after another, so duplicates are
            // adjacent. Of two copies with the same RCOM_ID the one marked "**" is kept (else the
            // later one) and i-- re-checks the same position. For ids 5,5,5,8 this leaves 5,8.
            // The bound Count - 1 stops before the last row because each step compares row i with
            // row i+1.
            if (_dsSearch.Tables[0].Rows.Count > 0)
            {
                ArrayList alst = new ArrayList();
                // Each duplicate found is dropped and the index stepped back, so the same position
                // is compared again with its new neighbour.
                for (int i = 0; i < _dsSearch.Tables[0].Rows.Count - 1; i++)
                {
                    DataRow dx = _dsSearch.Tables[0].Rows[i];
                    if (dx["RCOM_ID"].ToString() == _dsSearch.Tables[0].Rows[i + 1]["RCOM_ID"].ToString())
                    {
                        alst.Add(i + 1);
                        if (dx["ACTIONREQURIED"].ToString() != "**")
                            _dsSearch.Tables[0].Rows.RemoveAt(i);
                        else
                            _dsSearch.Tables[0].Rows.RemoveAt(i + 1);
                        i--;
                    }
                }
            }
        }

        /// <summary>
        /// Appends one grid row copied from the query row, recording whether it needs the current
        /// user's action. A copy is marked "**" only when the stage the user qualifies for (_seqNo)
        /// equals the recommendation's current stage and the last action is Submit, Accept,
        /// Approve, Inquiry or Response. For example, current stage 2, sequence 2 and "Approve"
        /// gives "**", while sequence 1 gives "".
        /// </summary>
        private void BindSearchGrid(DataRow dr, int _curStage, int _seqNo)
        {
            DataRow dr1 = _dsSearch.Tables[0].NewRow();
            dr1["RCOM_ID"] = dr["RCOM_ID"].ToString();
            dr1["RCOM_DESCRIPTION"] = dr["RCOM_DESCRIPTION"].ToString();
            dr1["RCOM_ACTION"] = dr["RCOM_ACTION"].ToString();
            // Going through ToString and back to DateTime requires RCOM_ACTION_DATE to hold a
            // parseable date; an empty value throws.
            dr1["RCOM_ACTION_DATE"] = Convert.ToDateTime(dr["RCOM_ACTION_DATE"].ToString());
            dr1["ACTION_BY_NAME"] = dr["ACTION_BY_NAME"].ToString();
            dr1["CREATOR"] = dr["CREATOR"].ToString();
            dr1["RCOM_PRIORITY"] = dr["RCOM_PRIORITY"].ToString();
            dr1["RCOM_CURRENT_STAGE"] = dr["RCOM_CURRENT_STAGE"].ToString();
            dr1["WF_ID"] = dr["WF_ID"].ToString();
            dr1["RCOM_ACTION_BY"] = dr["RCOM_ACTION_BY"].ToString();
            dr1["RCOM_CANCEL"] = dr["RCOM_CANCEL"].ToString();
            dr1["CREATOR_USERID"] = dr["CREATOR_USERID"].ToString();

            // On the matching stage with any other action, ACTIONREQURIED stays null instead of
            // "".
            if (_curStage == _seqNo)
            {
                if (dr["RCOM_ACTION"].ToString() == "Submit")
                    dr1["ACTIONREQURIED"] = "**";
                else if (dr["RCOM_ACTION"].ToString() == "Accept")
                    dr1["ACTIONREQURIED"] = "**";
                else if (dr["RCOM_ACTION"].ToString() == "Approve")
                    dr1["ACTIONREQURIED"] = "**";
                else if (dr["RCOM_ACTION"].ToString() == "Inquiry")
                    dr1["ACTIONREQURIED"] = "**";
                else if (dr["RCOM_ACTION"].ToString() == "Response")
                    dr1["ACTIONREQURIED"] = "**";
            }
            else
                dr1["ACTIONREQURIED"] = "";
            // The row goes to the end of the table, so all copies of one recommendation sit next
            // to each other for the duplicate pass in CheckWorkFlow.
            _dsSearch.Tables[0].Rows.Add(dr1);
        }
        #endregion


    }
}
