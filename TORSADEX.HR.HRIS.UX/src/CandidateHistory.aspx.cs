/*
 * Filters candidate history by an apply-date window, job requests and job positions, shows the
 * matches in a Telerik grid, and opens single or bulk candidate action windows. Every search path
 * runs through SearchLocal, which builds a filter string from the listboxes and
 * CalculateApplyDate, queries the recruitment business layer, drops adjacent duplicate candidates
 * and sets the grid's data source. btnSearch caches the result and the chosen criteria, and a
 * first load with refresh=1 reads them back to restore the selections and rerun the search. The
 * hidden field Hhide decides, through ControlFieldListingGrid, whether the criteria panel is
 * expanded.
 */
#region Using Directives
using System;
using System.Data;
using System.Text;
using System.Configuration;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Microsoft.Practices.EnterpriseLibrary.Caching;
using TORSADEX.HR.HRIS.CORE;
using RecruitmentCore = TORSADEX.HR.HRIS.RECRUITMENT.CORE;
using RecruitmentBL = TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC;
using ProfileCore = TORSADEX.HR.HRIS.PROFILE.CORE;
using ProfileBL = TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
using WorkflowCore = TORSADEX.HR.HRIS.WORKFLOW.CORE;
using Telerik.Web.UI;
using System.Drawing;
#endregion

namespace TORSADEX.HR.HRIS.UX
{
    /// <summary>
    /// Provides possibility to search candidate against criterias
    /// </summary>
    public partial class CandidateHistory : BaseClass
    {
        #region Declarations

        /// <summary>
        /// Gets the relative path to root folder of the application
        /// </summary>
        string root = System.Web.VirtualPathUtility.ToAbsolute("~");

        /// <summary>
        /// Cache manager for Data Set
        /// </summary>
        ICacheManager _objDs = CacheFactory.GetCacheManager();

        /// <summary>
        /// Cache manager for Request list
        /// </summary>
        ICacheManager _objRequest = CacheFactory.GetCacheManager();

        /// <summary>
        /// Cache manager for Apply Date
        /// </summary>
        ICacheManager _objApplyDate = CacheFactory.GetCacheManager();

        /// <summary>
        /// Cache manager for Date From
        /// </summary>
        ICacheManager _objDateFrom = CacheFactory.GetCacheManager();

        /// <summary>
        /// Cache manager for Date To
        /// </summary>
        ICacheManager _objDateTo = CacheFactory.GetCacheManager();

        /// <summary>
        /// Cache manager for Institute
        /// </summary>
        ICacheManager _objInstitute = CacheFactory.GetCacheManager();

        /// <summary>
        /// Cache manager for CPGA
        /// </summary>
        ICacheManager _objCPGA = CacheFactory.GetCacheManager();

        /// <summary>
        /// Cache manager for Qualification
        /// </summary>
        ICacheManager _objQual = CacheFactory.GetCacheManager();

        /// <summary>
        /// Cache manager for Year of Experience
        /// </summary>
        ICacheManager _objExp = CacheFactory.GetCacheManager();

        /// <summary>
        /// Cache manager for Number of Year of Experience
        /// </summary>
        ICacheManager _objExpValue = CacheFactory.GetCacheManager();

        /// <summary>
        /// Cache manager for Industry specialization
        /// </summary>
        ICacheManager _objChkIndustry = CacheFactory.GetCacheManager();

        /// <summary>
        /// Cache manager for Job Title
        /// </summary>
        ICacheManager _objJobTitle = CacheFactory.GetCacheManager();

        /// <summary>
        /// Cache manager for Industry
        /// </summary>
        ICacheManager _objIndustry = CacheFactory.GetCacheManager();
        
        /// <summary>
        /// Cache manager for Salary From
        /// </summary>
        ICacheManager _objSalaryFrom = CacheFactory.GetCacheManager();
        
        /// <summary>
        /// Cache manager for Salary To
        /// </summary>
        ICacheManager _objSalaryTo = CacheFactory.GetCacheManager();

        /// <summary>
        /// Cache manager for Candidate Name
        /// </summary>
        ICacheManager _objName = CacheFactory.GetCacheManager();

        /// <summary>
        /// Cache manager for Candidate Email
        /// </summary>
        ICacheManager _objEmail = CacheFactory.GetCacheManager();
        
        /// <summary>
        /// Cache manager for Candidate Gender
        /// </summary>
        ICacheManager _objGender = CacheFactory.GetCacheManager();
        
        /// <summary>
        /// Cache manager for Candidate Age
        /// </summary>
        ICacheManager _objAge = CacheFactory.GetCacheManager();

        /// <summary>
        /// Cache manager for Candidate Status
        /// </summary>
        ICacheManager _objStatus = CacheFactory.GetCacheManager();

        /// <summary>
        /// Cache manager for Candidate Rating
        /// </summary>
        ICacheManager _objRating = CacheFactory.GetCacheManager();

        #endregion

        #region Events

        /// <summary>
        /// Occurs when the page loads
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">Event that triggers the method</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // The return leaves the whole method, so the screen-settings and refresh calls at the
            // bottom run only on the first load; postback handlers do their own refreshing through
            // RefreshUrl.
            if (Page.IsPostBack)
                return;
            else 
            {
                // Requires Session["User"] to hold a string dictionary with a "Token" entry; the
                // token, a fixed identifier and the raw query string are handed to CanView before
                // anything is rendered.
                UXUtilities.CanView(Convert.ToString(((System.Collections.Generic.Dictionary<string, string>)Session["User"])["Token"]), "31D53CDD-5876-4473-B29C-E1E87891D3A2", Request.QueryString.ToString());
                // OnLoad parses query-string "S" with int.Parse, so the first load needs that
                // parameter as an integer or it throws.
                OnLoad();

                //....... Populate Drop Downs
                PopulateForm();
                //....... Check Request String
                if (Request.QueryString["refresh"] != null && !string.IsNullOrEmpty(Request.QueryString["refresh"].ToString()))
                {
                    // Only the exact value "1" restores the cached search; any other non-empty
                    // value leaves the freshly populated, unselected form.
                    if (Request.QueryString["refresh"].ToString() == "1")
                    {
                        //....... Bind Selected Items
                        if (_objRequest.Contains(CommonMethods.CacheKey("Request")))
                        {
                            // Must come after PopulateForm, because it selects entries by matching
                            // cached values against items that are already in the request listbox.
                            BindSelectedRequestItems();
                        }
                        //....... Bind JobPosition
                        if (_objQual.Contains(CommonMethods.CacheKey("JobPosition")))
                        {
                            // Restores the job-position selections that CacheDSAndCri stored under
                            // the "JobPosition" key, again matching against the items PopulateForm
                            // just loaded.
                            BindSelectedJobPositionsItems();
                        }
                        // The apply-date choice is restored before SearchLocal runs, because
                        // CalculateApplyDate reads ddlApplyDate.SelectedValue to build the date
                        // condition.
                        if (_objApplyDate.Contains(CommonMethods.CacheKey("ApplyDate")))
                        {
                            // The cached value is the dropdown's SelectedValue string, stored
                            // unconditionally by CacheDSAndCri on every search.
                            string _value = (String)_objApplyDate.GetData(CommonMethods.CacheKey("ApplyDate"));
                            ddlApplyDate.SelectedValue = _value;
                        }
                        if (_objDateFrom.Contains(CommonMethods.CacheKey("DateFrom")))
                        {
                            // The cached text comes from RadDatePicker.SelectedDate.ToString(), so
                            // it is parsed back with Convert.ToDateTime under the current culture.
                            string _value = (String)_objDateFrom.GetData(CommonMethods.CacheKey("DateFrom"));
                            rdp_FromDate.SelectedDate = Convert.ToDateTime(_value);
                        }
                        if (_objDateTo.Contains(CommonMethods.CacheKey("DateTo")))
                        {
                            string _value = (String)_objDateTo.GetData(CommonMethods.CacheKey("DateTo"));
                            rdp_ToDate.SelectedDate = Convert.ToDateTime(_value);
                        }
                        // Reruns the search with the restored criteria; SearchLocal merges results
                        // into this empty DataSet and assigns it as the grid's data source.
                        DataSet _ds = new DataSet();
                        SearchLocal(_ds);
                        // SearchLocal only sets DataSource, so this explicit DataBind is what
                        // actually fills the grid on a first load.
                        this.gvCandidateLocal.DataBind();
                        // Clearing the display style shows the grid table, and Hhide "0" makes
                        // ControlFieldListingGrid collapse the criteria panel.
                        this.tbGrid.Style["display"] = "";
                        Hhide.Value = "0";
                        ControlFieldListingGrid();
                        // Shows the bulk-action list item, which only makes sense once there are
                        // results to pick from.
                        liBulk.Style["display"] = "";
                        // Applies the user's saved page size before the grid renders the restored
                        // results.
                        SetScreenSettings(HScreenName.Value, CommonMethods.UserContext.UserID);
                    }
                }                
            }
            // Reached only on the first load, since postbacks return early; a saved page size of 0
            // leaves the markup default untouched.
            SetScreenSettings(HScreenName.Value, CommonMethods.UserContext.UserID);
            // The same refresh call RefreshUrl makes, applied to the three action link buttons.
            UXUtilities.Refresh(new LinkButton[] { btnSearch, btnBulk, btnSearchRelevence });
        }

        /// <summary>
        /// Occurs when the search button is clicked
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">Event that triggers the method</param>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // Any exception, including the one raised for a failed authorization, lands in the
            // catch below and is shown in lblMessage.
            try
            {
                //....... Clear Message
                imgerror.Visible = false;
                // Both icons are hidden and the label cleared first, so a message from an earlier
                // postback does not linger beside new results.
                imgsuccess.Visible = false;
                Utilities.SetMessage(lblMessage, string.Empty, MessageType.Information);

                // Authorization Check
                if (UXUtilities.IsAuthorizedForAction((Convert.ToString(((System.Collections.Generic.Dictionary<string, string>)Session["User"])["Token"])), "D3058A0D-DC9F-4D67-A44C-A2CB4F7A8417"))
                {
                    // A new DataSet is created per search; CacheDSAndCri later caches this same
                    // instance, the one the grid was bound to.
                    DataSet _ds = new DataSet();
                    SearchLocal(_ds);
                    // Binding comes before caching, so a failure while caching still leaves the
                    // grid showing the current results.
                    this.gvCandidateLocal.DataBind();
                    //....... Create Session for Ds and request
                    CacheDSAndCri(_ds);


                    // Shows the grid and collapses the criteria panel (Hhide "0") so the results
                    // take the screen after a search.
                    this.gvCandidateLocal.Visible = true;
                    this.tbGrid.Style["display"] = "";
                    Hhide.Value = "0";
                    ControlFieldListingGrid();
                    liBulk.Style["display"] = "";
                    // RefreshUrl parses query-string "M" and "S" with int.Parse, so both must be
                    // present as integers on this page's URL.
                    RefreshUrl();
                }
                else
                    throw new Exception("Your are not authorize to search Candidate");
            }
            catch (Exception ex)
            {
                // The grid is not rebound here; the error message and error icon replace any
                // success state, and the criteria panel is collapsed.
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Hhide.Value = "0";
                ControlFieldListingGrid();
                // The catch repeats the same URL refresh as the success path, so menus stay
                // consistent after an error.
                RefreshUrl();
            }
        }

        /// <summary>
        /// Occurs when the search relevance button is clicked
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">Event that triggers the method</param>
        protected void btnSearchRelevence_Click(object sender, EventArgs e)
        {
            // Runs the same SearchLocal query as btnSearch but neither caches the criteria nor
            // changes the panel or table visibility.
            try
            {
                //....... Clear Message
                imgerror.Visible = false;
                // Resets messages and icons before the authorization check so only this click's
                // outcome is displayed.
                imgsuccess.Visible = false;
                Utilities.SetMessage(lblMessage, string.Empty, MessageType.Information);

                // Authorization Check
                if (UXUtilities.IsAuthorizedForAction((Convert.ToString(((System.Collections.Generic.Dictionary<string, string>)Session["User"])["Token"])), "9348a423-5543-4d29-9483-24bfb2e835b8"))
                {
                    // When the authorization check fails there is no else branch, so the handler
                    // only closes the progress indicator and shows nothing.
                    DataSet _ds = new DataSet();
                    SearchLocal(_ds);
                    // Rebinds explicitly because SearchLocal sets only the DataSource.
                    this.gvCandidateLocal.DataBind();
                    this.gvCandidateLocal.Visible = true;
                    RefreshUrl();
                }
            }
            catch (Exception ex)
            {
                // Errors from the search are displayed with the error icon, and the URL refresh
                // still runs.
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                RefreshUrl();
            }
            // Registered after the try/catch so the client-side progress indicator is closed
            // whether the search succeeded, failed or was not authorized.
            ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
        }

        /// <summary>
        /// Occurs when the Bulk button is clicked
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">Event that triggers the method</param>
        protected void btnBulk_Click(object sender, EventArgs e)
        {
            // BulkOperation throws "Please select candidate." when no row is checked; that
            // message, like a failed authorization, is shown by the catch.
            try
            {
                //....... Clear Message
                imgerror.Visible = false;
                // Clears previous messages so the bulk outcome is the only one displayed.
                imgsuccess.Visible = false;
                Utilities.SetMessage(lblMessage, string.Empty, MessageType.Information);
                // Authorization Check
                if (UXUtilities.IsAuthorizedForAction((Convert.ToString(((System.Collections.Generic.Dictionary<string, string>)Session["User"])["Token"])), "A7774349-E562-41D9-8982-59D2D86916D7"))
                {
                    //...... Bulk Operation
                   BulkOperation();
                    // After the bulk window is opened the criteria panel is collapsed and menus
                    // refreshed, matching the search handlers.
                    Hhide.Value = "0";
                    ControlFieldListingGrid();
                   RefreshUrl();
                }
                else
                    throw new Exception("Your are not authorize to do bulk operation");
            }
            catch (Exception ex)
            {
                // BulkOperation may throw before it rebinds, and grid data is not kept across the
                // postback, so the catch reruns the search to keep rows on screen.
                DataSet _ds = new DataSet();
                SearchLocal(_ds);
                this.gvCandidateLocal.DataBind();
                // Shows the exception text, such as the no-selection message, with the error icon.
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Hhide.Value = "0";
                ControlFieldListingGrid();
                RefreshUrl();
            }
        }

        /// <summary>
        /// Occurs when Apply Date dropdown SelectedIndexChanged 
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">Event that triggers the method</param>
        protected void ddlApplyDate_SelectedIndexChanged(object sender, EventArgs e)
        {
            // "Date Range" only enables the pickers; the dates typed there are read later by
            // CalculateApplyDate at search time.
            if (ddlApplyDate.SelectedValue == "Date Range")
            {
                // Both pickers are enabled together so either or both bounds can be entered.
                rdp_FromDate.Enabled = true;
                rdp_ToDate.Enabled = true;
            }
            else
            {
                // Called for its side effect of writing the computed window into both pickers; the
                // returned filter text is discarded here.
                CalculateApplyDate();
                // Preset windows lock the pickers so the displayed dates always match the chosen
                // preset.
                rdp_FromDate.Enabled = false;
                rdp_ToDate.Enabled = false;
            }
        }

        /// <summary>
        /// Occurs when the gvCandidate button(Edit) is clicked
        /// </summary>
        /// <param name="source">Source of the event</param>
        /// <param name="e">Event that triggers the method</param>
        protected void gvCandidateLocal_ItemCommand(object source, GridCommandEventArgs e)
        {
            // The client-script manager is taken up front; it is used only for the edit command.
            ClientScriptManager cs = Page.ClientScript;
            // Only the "EditCND" command opens a window; every other command just falls through to
            // the rebind below.
            if (e.CommandName.ToString() == "EditCND")
            {
                GridDataItem item = (GridDataItem)e.Item;
                // Requires CND_ID, CND_APPLICATIONSTATE, REQ_ID, CND_RATING, JD_ID and CND_NAME
                // among the grid's data keys; each is read by the clicked row's index.
                string _id = item.OwnerTableView.DataKeyValues[item.ItemIndex]["CND_ID"].ToString();
                string _status = item.OwnerTableView.DataKeyValues[item.ItemIndex]["CND_APPLICATIONSTATE"].ToString();
                string _req = item.OwnerTableView.DataKeyValues[item.ItemIndex]["REQ_ID"].ToString();
                string _rating = item.OwnerTableView.DataKeyValues[item.ItemIndex]["CND_RATING"].ToString();
                string _jd = item.OwnerTableView.DataKeyValues[item.ItemIndex]["JD_ID"].ToString();
                string _Name = item.OwnerTableView.DataKeyValues[item.ItemIndex]["CND_NAME"].ToString();
                // Each value is URL-encoded so a name with spaces, ampersands or quotes survives
                // as one query parameter on the action page.
                string _url = "HistoryCandidateActions.aspx?Action=SingleOperation&CndId=" + HttpUtility.UrlEncode(_id) + "&AppStatus=" + HttpUtility.UrlEncode(_status) + "&ReqId=" + HttpUtility.UrlEncode(_req) + "&Rating=" + HttpUtility.UrlEncode(_rating) + "&Jd=" + HttpUtility.UrlEncode(_jd) + "&Name=" + HttpUtility.UrlEncode(_Name);
                // The whole URL is JavaScript-string-encoded because it is placed inside single
                // quotes in the generated OpenSingleChangeWindow call.
                cs.RegisterClientScriptBlock(this.GetType(), "OpenWindow", "OpenSingleChangeWindow('" + HttpUtility.JavaScriptStringEncode(_url) + "');", true);
            }
            // Grid data is not persisted between postbacks, so the grid is refilled from a fresh
            // search after any command.
            DataSet _ds = new DataSet();
            SearchLocal(_ds);
            this.gvCandidateLocal.DataBind();
        }

        /// <summary>
        /// Occurs when the gvCandidate need to get data source
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">Event that triggers the method</param>
        protected void gvCandidateLocal_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            // Skipping the initial load keeps the grid empty until the user runs a search.
            if (e.RebindReason == GridRebindReason.InitialLoad)
            {
                // Returning without a DataSource leaves the grid with no rows on first render.
                return;
            }
            // For paging, sorting and other rebinds the search reruns; Telerik binds the
            // DataSource that SearchLocal assigns, so no DataBind is called here.
            DataSet _ds = new DataSet();
            SearchLocal(_ds);
            // Reapplies the panel state from Hhide, since a grid rebind is itself a postback.
            ControlFieldListingGrid();
            // Persists the current page size so SetScreenSettings can restore it on the user's
            // next visit.
            UXUtilities.InsertScreenSettings(CommonMethods.UserContext.UserID, HScreenName.Value, this.gvCandidateLocal.PageSize);
        }


        /// <summary>
        /// Colors each data row by the candidate's application state; header, footer and pager
        /// items are skipped by the type check.
        /// </summary>
        protected void gvCandidateLocal_ItemDataBound(object sender, Telerik.Web.UI.GridItemEventArgs e)
        {
            try
            {
                if (e.Item is GridDataItem)
                {
                    GridDataItem _dataItem = (GridDataItem)e.Item;
                    // A row with an application state takes its color name from the CNDST_COLOUR
                    // cell, so that column must be present in the grid; rows without a state are
                    // black.
                    if (!string.IsNullOrEmpty(_dataItem["CND_APPLICATIONSTATE"].Text))
                                            e.Item.ForeColor = Color.FromName(_dataItem["CNDST_COLOUR"].Text);
                                        else
                                            e.Item.ForeColor = Color.FromName("Black");
                }
            }
            catch (Exception ex)
            {
                // Errors while coloring are shown in the message label instead of breaking the
                // bind.
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        /// <summary>
        /// Checking "closed" enables the three scope radios; the list itself changes only when one
        /// of them is chosen.
        /// </summary>
        protected void chkClosedJob_CheckedChanged(object sender, EventArgs e)
        {
            if (chkClosed.Checked)
            {
                // Enabling alone loads nothing; rdbAll_CheckedChanged or the range dropdown
                // reloads the request list.
                rdbAll.Enabled = true;
                rdbRecent.Enabled = true;
                rdbInitial.Enabled = true;
            }
            else
            {
                // Unchecking disables and clears all three radios so no stale scope stays
                // selected.
                rdbAll.Enabled = false;
                rdbRecent.Enabled = false;
                rdbInitial.Enabled = false;
                rdbAll.Checked = false;
                rdbRecent.Checked = false;
                rdbInitial.Checked = false;
                // Falls back to the current published requests, which also discards any request
                // selections.
                GetPublishedJobRequestList();
            }
            // Hhide "1" keeps the criteria panel expanded, because this postback comes from inside
            // it.
            Hhide.Value = "1";
            ControlFieldListingGrid();
        }

        /// <summary>
        /// Only the checked state reloads; the event raised when rdbAll is cleared does nothing.
        /// </summary>
        protected void rdbAll_CheckedChanged(object sender, EventArgs e)
        {
            if (rdbAll.Checked)
                GetPublishedandClosedJobRequestList();
        }

        /// <summary>
        /// The range value is applied to whichever of Initial or Recent is checked; with neither
        /// checked the list is left unchanged.
        /// </summary>
        protected void ddlRequestRange_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (rdbInitial.Checked)
                GetInitialPublishedandClosedJobRequestList(ddl_RequestRange.SelectedValue);
            else if (rdbRecent.Checked)
                GetRecentPublishedandClosedJobRequestList(ddl_RequestRange.SelectedValue);
            // Re-enabled after every change so the range can be adjusted again.
            ddl_RequestRange.Enabled = true;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Conrols the menu.
        /// </summary>
        private void OnLoad()
        {
            //***** Display Folder Name inside Title Control   

            HtmlGenericControl div = (HtmlGenericControl)Master.FindControl("contenttitle");
            // Requires the master page to contain a "contenttitle" control; FindControl returning
            // null would make this assignment throw.
            div.InnerText = "Candidate History";
            //***** Make Left Contorl visible or invisible
            HtmlGenericControl divContent = (HtmlGenericControl)Master.FindControl("contentcolumn");
            // Same requirement for "contentcolumn", which is made visible.
            divContent.Visible = true;
            // Query-string "S" is parsed with int.Parse, so a missing or non-numeric value throws
            // during the first load.
            UXUtilities.ShowMenus(Master, 1, int.Parse(Request.QueryString["S"].ToString()), 3);
            UXUtilities.ShowGroups(Master, 1);
        }

        /// <summary>
        /// Gets all the candidates
        /// </summary>
        private void BindData()
        {
            // Get data from candidate table
            IBLOperations objBLJD = RecruitmentBL.RecruitmentBLFactory.GetCandidate();
            // Fetches every candidate regardless of record status through the candidate business
            // object into a local DataSet.
            IEnvelope Envelope = new Envelope();
            DataSet _dsJD = (DataSet)objBLJD.GetAll(RecordStatus.All).GetMaster();
        }

        /// <summary>
        /// Calculates the age based on birth date.
        /// </summary>
        /// <param name="birthdate ">Birth Date of the candidate</param>
        /// <returns>integer age of the candidate</returns>
        private int CalculateAge(DateTime birthdate)
        {
            // Counts calendar years, then subtracts one if this year's birthday has not arrived
            // yet.
            int age = DateTime.Now.Year - birthdate.Year;

            // Example: birth month 6 day 15, today month 3 day 10, 24 years apart; 3 < 6 so age is
            // 24 - 1 = 23; on month 6 day 15 it stays 24.
            if (DateTime.Now.Month < birthdate.Month ||
                (DateTime.Now.Month == birthdate.Month && DateTime.Now.Day < birthdate.Day))
                age--;
            return age;
        }

        /// <summary>
        /// Gets the maximum candidate sequence No.
        /// </summary>
        /// <param name="CND_ID">Candidate ID</param>
        /// <returns>Max Candidate Sequence No</returns>
        private int getMaxCandidateSequenceNo(string CND_ID)
        {
            // Returns whatever the business layer reports as the highest status-history ID for the
            // given candidate.
            RecruitmentCore.IBLCandidate objBLJD = RecruitmentBL.RecruitmentBLFactory.GetCandidate();
            return objBLJD.GetMaxCandidateStatusHistoryID(CND_ID);
        }

        /// <summary>
        /// Refresh the url.
        /// </summary>
        private void RefreshUrl()
        {
            // Everytime refresh  Url
            UXUtilities.Refresh(new LinkButton[] { btnSearch, btnBulk, btnSearchRelevence });
            // Menus and groups are reshown from query-string "M" and "S"; int.Parse throws if
            // either is missing or non-numeric.
            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"]));
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));
        }

        /// <summary>
        /// Searches Local based on the criteria
        /// </summary>
        /// <param name="_ds">Dataset object|</param>
        private void SearchLocal(DataSet _ds)
        {
            // Builds one filter string from three parts: apply date, selected requests and
            // selected job positions, each ending in a five-character separator.
            StringBuilder sbRequest = new StringBuilder();
            StringBuilder sbJobPosition = new StringBuilder();
            RecruitmentCore.IBLCandidate cnd = RecruitmentBL.RecruitmentBLFactory.GetCandidate();
            IEnvelope objEnvelope = new Envelope();
            StringBuilder sbFilter = new StringBuilder();
            // Also writes the computed window into the date pickers; returns an empty string when
            // the dropdown value matches none of its options.
            string _Applydate = CalculateApplyDate();
            if (!String.IsNullOrEmpty(_Applydate))
                sbFilter.Append("CAN.CND_APPLIEDON " + _Applydate + " AND ");
            ListItemCollection _reqCollection = lsbRequest.Items;
            foreach (ListItem li in _reqCollection)
            {
                if (li.Selected)
                {
                    // Each request value is "REQ_ID,ref"; only the part before the comma is kept
                    // as an integer, so "Without Job" contributes 0 and a non-numeric ID throws.
                    sbRequest.Append(Convert.ToInt32(li.Value.Split(',')[0]) + ",");
                }
            }
            // A trailing comma means at least one request was selected; it is stripped before
            // building the IN list.
            if (sbRequest.ToString().EndsWith(","))                
            {
                sbRequest = sbRequest.Remove(sbRequest.Length - 1, 1);
                // Joined with OR so a candidate matches either a selected request or a selected
                // job position; the double space pads the separator to five characters.
                sbFilter.Append("(CAN.REQ_ID In(" + sbRequest.ToString() + ")) OR  ");
            }
            ListItemCollection _jpCollection = lsbJobPosition.Items;
            foreach (ListItem li in _jpCollection)
            {
                if (li.Selected)
                {
                    // Job position IDs are quoted as text, with any embedded quote doubled so the
                    // value stays inside its literal.
                    sbJobPosition.Append("'" + li.Value.Replace("'", "''") + "',");
                }
            }
            if (sbJobPosition.ToString().EndsWith(","))
            {
                sbJobPosition = sbJobPosition.Remove(sbJobPosition.Length - 1, 1);
                // With both lists selected, an opening parenthesis is inserted before the request
                // clause and closed after the JD clause, e.g. "((CAN.REQ_ID In(3,7)) OR  CAN.JD_ID
                // In('12')) AND ", so the OR binds before the date AND.
                if (sbRequest.Length > 0)
                {
                    sbFilter.Insert(sbFilter.ToString().LastIndexOf("(CAN.REQ_ID In("), "(");
                    sbFilter.Append("CAN.JD_ID In(" + sbJobPosition.ToString() + ")) AND ");
                }
                else
                    sbFilter.Append("CAN.JD_ID In(" + sbJobPosition.ToString() + ") AND ");
            }
            // With no criteria at all, nothing is queried and the DataSet stays empty, so the grid
            // shows no rows.
            if (sbFilter.Length > 0)
            {
                // Removes four of the last five characters, turning a trailing " AND " or " OR  "
                // into a single space; e.g. "X AND " becomes "X ".
                sbFilter = sbFilter.Remove(sbFilter.Length - 5, 4);
                objEnvelope.SetMaster(sbFilter);
                // Merges into the caller's DataSet so callers keep the same reference, which
                // btnSearch later caches.
                _ds.Merge((DataSet)cnd.GetHistoryCandidateByCriteria(objEnvelope).GetMaster());
            }
            //Here we will filter duplicate records based on cand_id
            if (_ds != null)
                if (_ds.Tables.Count > 0)
                    if (_ds.Tables[0].Rows.Count > 0)
                    {
                        // Removes adjacent rows with the same CND_ID, so it relies on the query
                        // returning a candidate's rows next to each other.
                        ArrayList _removeRow = new ArrayList();
                        for (int intLoop = 0; intLoop < _ds.Tables[0].Rows.Count-1; intLoop++)
                        {
                            DataRow dr = _ds.Tables[0].Rows[intLoop];
                            if (dr["CND_ID"].ToString() == _ds.Tables[0].Rows[intLoop + 1]["CND_ID"].ToString())
                            {
                                _removeRow.Add(intLoop);
                                // After removing row i the index steps back, so the new row i is
                                // compared again; for IDs 5, 5, 7 the first 5 is dropped, leaving
                                // 5, 7, and the last row of each run survives.
                                _ds.Tables[0].Rows.RemoveAt(intLoop);
                                intLoop--;
                            }
                        }
                    }
            // Set even when the DataSet is empty; callers decide whether to call DataBind or let
            // the grid bind it.
            gvCandidateLocal.DataSource = _ds;
        }

        /// <summary>
        /// Populates the form with combo bound data.
        /// </summary>
        private void PopulateForm()
        {
            // Pickers are set to today first, then both listboxes are loaded from the business
            // layer.
            BindTodaysDate();
            GetPublishedJobRequestList();
            GetActiveJobPositions();
        }

        /// <summary>
        /// Gets the published job request list.
        /// </summary>
        private void GetPublishedJobRequestList()
        {
            // Clearing first drops every current selection, so callers restoring a cached search
            // must reselect afterwards.
            lsbRequest.Items.Clear();
            // The "Without Job" entry is always first and its value begins with 0, which
            // SearchLocal turns into REQ_ID 0.
            lsbRequest.Items.Insert(0, new ListItem("Without Job", "0,HRMS2WJ_NOJOB"));
            RecruitmentCore.IBLRequest ReqOperation = RecruitmentBL.RecruitmentBLFactory.GetRequest();
            // Only currently published requests; each row needs JD_TITLE, REQ_ID and
            // REQ_HCM_REF_NO.
            DataSet _ds = (DataSet)ReqOperation.GetCurrentPublished().GetMaster();
            if (_ds != null)
                if (_ds.Tables.Count > 0)
                {
                    if (_ds.Tables[0].Rows.Count > 0)
                    {
                        // Text shows "title ( id )"; the value "id,ref" is what SearchLocal splits
                        // and BindSelectedRequestItems compares in full.
                        foreach (DataRow row in _ds.Tables[0].Rows)
                            lsbRequest.Items.Add(new ListItem(row["JD_TITLE"].ToString() + " ( " + row["REQ_ID"].ToString() + " )", row["REQ_ID"].ToString() + "," + row["REQ_HCM_REF_NO"].ToString()));
                    }
                }
        }

        /// <summary>
        /// Gets the published and closed job request list.
        /// </summary>
        private void GetPublishedandClosedJobRequestList()
        {
            // Same list shape as the published list, sourced from published and closed requests,
            // so cached values stay comparable.
            lsbRequest.Items.Clear();
            lsbRequest.Items.Insert(0, new ListItem("Without Job", "0,HRMS2WJ_NOJOB"));
            RecruitmentCore.IBLRequest ReqOperation = RecruitmentBL.RecruitmentBLFactory.GetRequest();
            // An empty or missing result leaves only the "Without Job" entry.
            DataSet _ds = (DataSet)ReqOperation.GetCurrentPublishedandClosed().GetMaster();
            if (_ds != null)
                if (_ds.Tables.Count > 0)
                {
                    if (_ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow row in _ds.Tables[0].Rows)
                            lsbRequest.Items.Add(new ListItem(row["JD_TITLE"].ToString() + " ( " + row["REQ_ID"].ToString() + " )", row["REQ_ID"].ToString() + "," + row["REQ_HCM_REF_NO"].ToString()));
                    }
                }
        }

        /// <summary>
        /// Gets the Initial published and closed job request list.
        /// </summary>
        /// <param name="_no">Range of number</param>
        private void GetInitialPublishedandClosedJobRequestList(string _no)
        {
            // Same list shape, filled from the "initial" published-and-closed query for the chosen
            // range.
            lsbRequest.Items.Clear();
            lsbRequest.Items.Insert(0, new ListItem("Without Job", "0,HRMS2WJ_NOJOB"));
            RecruitmentCore.IBLRequest ReqOperation = RecruitmentBL.RecruitmentBLFactory.GetRequest();
            // The range value from ddl_RequestRange is passed to the business layer as text.
            DataSet _ds = (DataSet)ReqOperation.GetInitailPublishedandClosed(_no).GetMaster();
            if (_ds != null)
                if (_ds.Tables.Count > 0)
                {
                    if (_ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow row in _ds.Tables[0].Rows)
                            lsbRequest.Items.Add(new ListItem(row["JD_TITLE"].ToString() + " ( " + row["REQ_ID"].ToString() + " )", row["REQ_ID"].ToString() + "," + row["REQ_HCM_REF_NO"].ToString()));
                    }
                }
        }

        /// <summary>
        /// Gets the Recent published and closed job request list.
        /// </summary>
        /// <param name="_no">Range of number</param>
        private void GetRecentPublishedandClosedJobRequestList(string _no)
        {
            // Same list shape, filled from the "recent" published-and-closed query for the chosen
            // range.
            lsbRequest.Items.Clear();
            lsbRequest.Items.Insert(0, new ListItem("Without Job", "0,HRMS2WJ_NOJOB"));
            RecruitmentCore.IBLRequest ReqOperation = RecruitmentBL.RecruitmentBLFactory.GetRequest();
            // The range value is passed through as text, as for the initial list.
            DataSet _ds = (DataSet)ReqOperation.GetRecentPublishedandClosed(_no).GetMaster();
            if (_ds != null)
                if (_ds.Tables.Count > 0)
                {
                    if (_ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow row in _ds.Tables[0].Rows)
                            lsbRequest.Items.Add(new ListItem(row["JD_TITLE"].ToString() + " ( " + row["REQ_ID"].ToString() + " )", row["REQ_ID"].ToString() + "," + row["REQ_HCM_REF_NO"].ToString()));
                    }
                }
        }

        /// <summary>
        /// Gets the Request ID.
        /// </summary>
        /// <param name="HcmRefNo">HcmRefNo of the Request</param>
        /// <returns>Dataset of RequestID</returns>
        private DataSet GetRequestID(string HcmRefNo)
        {
            // Looks up request IDs by HCM reference number through an envelope carrying the number
            // as its master value.
            RecruitmentCore.IBLRequest _bal = RecruitmentBL.RecruitmentBLFactory.GetRequest();
            IEnvelope _env = new Envelope();
            DataSet _ds = new DataSet();
            _env.SetMaster(HcmRefNo);
            // The DataSet created above is replaced by the business layer's result, which is
            // returned as is.
            _ds = (DataSet)_bal.GetRequestIDByReFNO(_env).GetMaster();
            return _ds;
        }

        /// <summary>
        /// Gets the active job positions.
        /// </summary>
        private void GetActiveJobPositions()
        {
            // Job positions use JD_ID as value, which SearchLocal quotes into the JD_ID IN list.
            lsbJobPosition.Items.Clear();
            ProfileCore.IBLJobDescription _operation = ProfileBL.ProfileBLFactory.GetJobDescription();
            // Only active job descriptions are listed; each row needs JD_TITLE and JD_ID.
            DataSet _ds = (DataSet)_operation.GetAllActiveJD().GetMaster();
            if (_ds != null)
                if (_ds.Tables.Count > 0)
                {
                    if (_ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow row in _ds.Tables[0].Rows)
                            lsbJobPosition.Items.Add(new ListItem(row["JD_TITLE"].ToString(), row["JD_ID"].ToString()));
                    }
                }
        }

        /// <summary>
        /// Calculate the Apply date for candidate.
        /// </summary>
        /// <returns>string date</returns>
        private string CalculateApplyDate()
        {
            // Stays empty when no option matches, which tells SearchLocal to add no date
            // condition.
            String _date = string.Empty;
            if (ddlApplyDate.SelectedValue == "Today")
            {
                // Formatting to dd/MMM/yyyy and parsing back drops the time of day, so the pickers
                // hold midnight.
                _date = DateTime.Now.ToString("dd/MMM/yyyy");
                rdp_FromDate.SelectedDate = Convert.ToDateTime(_date);
                rdp_ToDate.SelectedDate = Convert.ToDateTime(_date);
                // Same day on both ends, e.g. "Between 'd' AND 'd'".
                _date = "Between '" + _date.ToString() + "' AND '" + _date.ToString() + "'";
            }
            else if (ddlApplyDate.SelectedValue == "Yesterday")
            {
                DateTime _yesterday = DateTime.Now;
                _date = _yesterday.AddDays(-1).ToString("dd/MMM/yyyy");
                rdp_FromDate.SelectedDate = Convert.ToDateTime(_date);
                rdp_ToDate.SelectedDate = Convert.ToDateTime(_date);
                _date = "Between '" + _date.ToString() + "' AND '" + _date.ToString() + "'";
            }
            else if (ddlApplyDate.SelectedValue == "Last Week")
            {
                // Weeks run Monday to Sunday; each branch steps back to the most recent Sunday
                // before today, then six more days to that week's Monday.
                DayOfWeek _day = DateTime.Now.DayOfWeek;
                if (_day.ToString().ToLower() == DayOfWeek.Monday.ToString().ToLower())
                {
                    // Here _sdate is the later (Sunday) bound and _edate the earlier (Monday)
                    // bound, so the string puts _edate first.
                    DateTime _sdate = DateTime.Now.AddDays(-1);
                    DateTime _edate = _sdate.AddDays(-6);
                    _date = "Between '" + _edate.ToString("dd/MMM/yyyy") + "' AND '" + _sdate.ToString("dd/MMM/yyyy") + "'";
                    rdp_FromDate.SelectedDate = Convert.ToDateTime(_edate);
                    rdp_ToDate.SelectedDate = Convert.ToDateTime(_sdate);
                }
                else if (_day.ToString().ToLower() == DayOfWeek.Tuesday.ToString().ToLower())
                {
                    DateTime _sdate = DateTime.Now.AddDays(-2);
                    DateTime _edate = _sdate.AddDays(-6);
                    _date = "Between '" + _edate.ToString("dd/MMM/yyyy") + "' AND '" + _sdate.ToString("dd/MMM/yyyy") + "'";
                    rdp_FromDate.SelectedDate = Convert.ToDateTime(_edate);
                    rdp_ToDate.SelectedDate = Convert.ToDateTime(_sdate);
                }
                else if (_day.ToString().ToLower() == DayOfWeek.Wednesday.ToString().ToLower())
                {
                    // Example for Wednesday: Sunday is 3 days back, Monday is 6 days before that,
                    // giving a nine-to-three-days-ago window.
                    DateTime _sdate = DateTime.Now.AddDays(-3);
                    DateTime _edate = _sdate.AddDays(-6);
                    _date = "Between '" + _edate.ToString("dd/MMM/yyyy") + "' AND '" + _sdate.ToString("dd/MMM/yyyy") + "'";
                    rdp_FromDate.SelectedDate = Convert.ToDateTime(_edate);
                    rdp_ToDate.SelectedDate = Convert.ToDateTime(_sdate);
                }
                else if (_day.ToString().ToLower() == DayOfWeek.Thursday.ToString().ToLower())
                {
                    DateTime _sdate = DateTime.Now.AddDays(-4);
                    DateTime _edate = _sdate.AddDays(-6);
                    _date = "Between '" + _edate.ToString("dd/MMM/yyyy") + "' AND '" + _sdate.ToString("dd/MMM/yyyy") + "'";
                    rdp_FromDate.SelectedDate = Convert.ToDateTime(_edate);
                    rdp_ToDate.SelectedDate = Convert.ToDateTime(_sdate);
                }
                else if (_day.ToString().ToLower() == DayOfWeek.Friday.ToString().ToLower())
                {
                    DateTime _sdate = DateTime.Now.AddDays(-5);
                    DateTime _edate = _sdate.AddDays(-6);
                    _date = "Between '" + _edate.ToString("dd/MMM/yyyy") + "' AND '" + _sdate.ToString("dd/MMM/yyyy") + "'";
                    rdp_FromDate.SelectedDate = Convert.ToDateTime(_edate);
                    rdp_ToDate.SelectedDate = Convert.ToDateTime(_sdate);
                }
                else if (_day.ToString().ToLower() == DayOfWeek.Saturday.ToString().ToLower())
                {
                    DateTime _sdate = DateTime.Now.AddDays(-6);
                    DateTime _edate = _sdate.AddDays(-6);
                    _date = "Between '" + _edate.ToString("dd/MMM/yyyy") + "' AND '" + _sdate.ToString("dd/MMM/yyyy") + "'";
                    rdp_FromDate.SelectedDate = Convert.ToDateTime(_edate);
                    rdp_ToDate.SelectedDate = Convert.ToDateTime(_sdate);
                }
                else if (_day.ToString().ToLower() == DayOfWeek.Sunday.ToString().ToLower())
                {
                    // On Sunday the previous Sunday is 7 days back, so today's Sunday counts as
                    // the end of the current week, not the last one.
                    DateTime _sdate = DateTime.Now.AddDays(-7);
                    DateTime _edate = _sdate.AddDays(-6);
                    _date = "Between '" + _edate.ToString("dd/MMM/yyyy") + "' AND '" + _sdate.ToString("dd/MMM/yyyy") + "'";
                    rdp_FromDate.SelectedDate = Convert.ToDateTime(_edate);
                    rdp_ToDate.SelectedDate = Convert.ToDateTime(_sdate);
                }
            }
            else if (ddlApplyDate.SelectedValue == "This Week")
            {
                // Steps back to this week's Monday (0 days on Monday, 6 on Sunday) and ends six
                // days later on Sunday.
                DayOfWeek _day = DateTime.Now.DayOfWeek;
                if (_day.ToString().ToLower() == DayOfWeek.Monday.ToString().ToLower())
                {
                    // Here _sdate is the start and _edate the end, the opposite naming of the Last
                    // Week branches.
                    DateTime _sdate = DateTime.Now;
                    DateTime _edate = _sdate.AddDays(6);
                    _date = "Between '" + _sdate.ToString("dd/MMM/yyyy") + "' AND '" + _edate.ToString("dd/MMM/yyyy") + "'";
                    rdp_FromDate.SelectedDate = Convert.ToDateTime(_sdate);
                    rdp_ToDate.SelectedDate = Convert.ToDateTime(_edate);
                }
                else if (_day.ToString().ToLower() == DayOfWeek.Tuesday.ToString().ToLower())
                {
                    DateTime _sdate = DateTime.Now.AddDays(-1);
                    DateTime _edate = _sdate.AddDays(6);
                    _date = "Between '" + _sdate.ToString("dd/MMM/yyyy") + "' AND '" + _edate.ToString("dd/MMM/yyyy") + "'";
                    rdp_FromDate.SelectedDate = Convert.ToDateTime(_sdate);
                    rdp_ToDate.SelectedDate = Convert.ToDateTime(_edate);
                }
                else if (_day.ToString().ToLower() == DayOfWeek.Wednesday.ToString().ToLower())
                {
                    DateTime _sdate = DateTime.Now.AddDays(-2);
                    DateTime _edate = _sdate.AddDays(6);
                    _date = "Between '" + _sdate.ToString("dd/MMM/yyyy") + "' AND '" + _edate.ToString("dd/MMM/yyyy") + "'";
                    rdp_FromDate.SelectedDate = Convert.ToDateTime(_sdate);
                    rdp_ToDate.SelectedDate = Convert.ToDateTime(_edate);
                }
                else if (_day.ToString().ToLower() == DayOfWeek.Thursday.ToString().ToLower())
                {
                    DateTime _sdate = DateTime.Now.AddDays(-3);
                    DateTime _edate = _sdate.AddDays(6);
                    _date = "Between '" + _sdate.ToString("dd/MMM/yyyy") + "' AND '" + _edate.ToString("dd/MMM/yyyy") + "'";
                    rdp_FromDate.SelectedDate = Convert.ToDateTime(_sdate);
                    rdp_ToDate.SelectedDate = Convert.ToDateTime(_edate);
                }
                else if (_day.ToString().ToLower() == DayOfWeek.Friday.ToString().ToLower())
                {
                    DateTime _sdate = DateTime.Now.AddDays(-4);
                    DateTime _edate = _sdate.AddDays(6);
                    _date = "Between '" + _sdate.ToString("dd/MMM/yyyy") + "' AND '" + _edate.ToString("dd/MMM/yyyy") + "'";
                    rdp_FromDate.SelectedDate = Convert.ToDateTime(_sdate);
                    rdp_ToDate.SelectedDate = Convert.ToDateTime(_edate);
                }
                else if (_day.ToString().ToLower() == DayOfWeek.Saturday.ToString().ToLower())
                {
                    DateTime _sdate = DateTime.Now.AddDays(-5);
                    DateTime _edate = _sdate.AddDays(6);
                    _date = "Between '" + _sdate.ToString("dd/MMM/yyyy") + "' AND '" + _edate.ToString("dd/MMM/yyyy") + "'";
                    rdp_FromDate.SelectedDate = Convert.ToDateTime(_sdate);
                    rdp_ToDate.SelectedDate = Convert.ToDateTime(_edate);
                }
                else if (_day.ToString().ToLower() == DayOfWeek.Sunday.ToString().ToLower())
                {
                    // On Sunday the window is the six days before it plus today.
                    DateTime _sdate = DateTime.Now.AddDays(-6);
                    DateTime _edate = _sdate.AddDays(6);
                    _date = "Between '" + _sdate.ToString("dd/MMM/yyyy") + "' AND '" + _edate.ToString("dd/MMM/yyyy") + "'";
                    rdp_FromDate.SelectedDate = Convert.ToDateTime(_sdate);
                    rdp_ToDate.SelectedDate = Convert.ToDateTime(_edate);
                }
            }
            else if (ddlApplyDate.SelectedValue == "This Month")
            {
                DateTime _today = DateTime.Now;
                // Subtracting day-1 lands on the 1st, e.g. the 17th minus 16 days.
                DateTime first = _today.AddDays(-(_today.Day - 1));
                _today = _today.AddMonths(1);
                // One month ahead minus that date's day lands on this month's last day; on the
                // 31st, AddMonths clamps to a shorter month's end (say the 30th), and minus 30
                // still returns the 31st of this month.
                DateTime last = _today.AddDays(-_today.Day);
                _date = "Between '" + first.ToString("dd/MMM/yyyy") + "' AND '" + last.ToString("dd/MMM/yyyy") + "'";
                rdp_FromDate.SelectedDate = Convert.ToDateTime(first);
                rdp_ToDate.SelectedDate = Convert.ToDateTime(last);
            }
            else if (ddlApplyDate.SelectedValue == "Last Month")
            {
                DateTime _today = DateTime.Now;
                // Steps back one month first, so the same first-of-month arithmetic gives last
                // month's 1st.
                _today = _today.AddMonths(-1);
                DateTime first = _today.AddDays(-(_today.Day - 1));
                _today = _today.AddMonths(1);
                // Moving forward again and subtracting the day gives last month's final day, e.g.
                // from the 31st: back to the 28th, forward to the 28th, minus 28 days.
                DateTime last = _today.AddDays(-_today.Day);
                _date = "Between '" + first.ToString("dd/MMM/yyyy") + "' AND '" + last.ToString("dd/MMM/yyyy") + "'";
                rdp_FromDate.SelectedDate = Convert.ToDateTime(first);
                rdp_ToDate.SelectedDate = Convert.ToDateTime(last);
            }
            else if (ddlApplyDate.SelectedValue == "Date Range")
            {
                DateTime _sdate = new DateTime();
                DateTime _edate = new DateTime();
                // An empty picker converts to DateTime.MinValue, which is what the comparisons
                // against "01-01-0001" detect.
                _sdate = Convert.ToDateTime(rdp_FromDate.SelectedDate);
                _edate = Convert.ToDateTime(rdp_ToDate.SelectedDate);
                // Both bounds set gives an inclusive range from the From date to the To date.
                if (_sdate != Convert.ToDateTime("01-01-0001") && _edate != Convert.ToDateTime("01-01-0001"))
                {
                    _date = "Between '" + Convert.ToDateTime(rdp_FromDate.SelectedDate).ToString("dd/MMM/yyyy") + "' AND '" + Convert.ToDateTime(rdp_ToDate.SelectedDate).ToString("dd/MMM/yyyy") + "'";
                }
                else
                {
                    // With only one bound set, that single day is used for both ends; with neither
                    // set the result stays empty.
                    if (_sdate != Convert.ToDateTime("01-01-0001"))
                        _date = "Between '" + Convert.ToDateTime(rdp_FromDate.SelectedDate).ToString("dd/MMM/yyyy") + "' AND '" + Convert.ToDateTime(rdp_FromDate.SelectedDate).ToString("dd/MMM/yyyy") + "'";
                    if (_edate != Convert.ToDateTime("01-01-0001"))
                        _date = "Between '" + Convert.ToDateTime(rdp_ToDate.SelectedDate).ToString("dd/MMM/yyyy") + "' AND '" + Convert.ToDateTime(rdp_ToDate.SelectedDate).ToString("dd/MMM/yyyy") + "'";
                }
            }
            // Returns only the Between clause; SearchLocal prefixes the column name and the AND
            // separator.
            return _date;
        }

        /// <summary>
        /// Binds Todays Date.
        /// </summary>
        private void BindTodaysDate()
        {
        // Both pickers start at the current date and time on first load.
        rdp_FromDate.SelectedDate = DateTime.Now;
        rdp_ToDate.SelectedDate = DateTime.Now;
        }

        /// <summary>
        /// Does Bulk Operation(Update) on System
        /// </summary>
        private void BulkOperation()
        {
            // The selected rows are handed over through this cache manager under the "DT" key.
            ICacheManager _objDTS = CacheFactory.GetCacheManager();
            DataTable _dt = CreateCandidateDataTable();
            int _number = 0;
            // Checked rows are counted first so nothing is cached or opened when none is selected.
            foreach (GridDataItem _dataItem in gvCandidateLocal.Items)
            {
                CheckBox _chkCandidate = _dataItem.FindControl("chkCandidate") as CheckBox;
                if (_chkCandidate.Checked)
                    _number++;
            }
            // The thrown message reaches the user through btnBulk_Click's catch.
            if (_number == 0)
                throw new Exception("Please select candidate.");
            foreach (GridDataItem _dataItem in gvCandidateLocal.Items)
            {
                // Requires every grid row to contain a "chkCandidate" checkbox.
                CheckBox _chkCandidate = _dataItem.FindControl("chkCandidate") as CheckBox;
                if (_chkCandidate.Checked)
                {
                    // Copies the displayed cell text of each checked row into the string-typed
                    // table, one column per grid column with the same unique name.
                    DataRow _dr = _dt.NewRow();
                    _dr["CND_ID"] = _dataItem["CND_ID"].Text;
                    _dr["CND_APPLICATIONSTATE"] = _dataItem["CND_APPLICATIONSTATE"].Text;
                    _dr["REQ_ID"] = _dataItem["REQ_ID"].Text;
                    _dr["CND_RATING"] = _dataItem["CND_RATING"].Text;
                    _dr["JD_ID"] = _dataItem["JD_ID"].Text;
                    _dr["CND_NAME"] = _dataItem["CND_NAME"].Text;
                    _dr["CND_REFERREDBY"] = _dataItem["CND_REFERREDBY"].Text;
                    _dr["CND_SCORE"] = _dataItem["CND_SCORE"].Text;
                    _dr["CND_TEST_DATE"] = _dataItem["CND_TEST_DATE"].Text;
                    _dr["CND_SUMMARY"] = _dataItem["CND_SUMMARY"].Text;
                    _dr["CND_TECHAREA_EXP"] =_dataItem["CND_TECHAREA_EXP"].Text;
                    _dr["CND_INTERVIEW"] = _dataItem["CND_INTERVIEW"].Text;
                   
                    _dt.Rows.Add(_dr);
                }
            }
            // Any earlier "DT" entry is removed first, so only this selection is handed over.
            if (_objDTS.Contains(CommonMethods.CacheKey("DT")))
                _objDTS.Remove(CommonMethods.CacheKey("DT"));
            _objDTS.Add(CommonMethods.CacheKey("DT"), _dt);
            DataSet _dsInitial = new DataSet();
            // Grid data is not kept across the postback, so the search is rerun to keep rows
            // visible behind the bulk window.
            SearchLocal(_dsInitial);
            gvCandidateLocal.DataBind();
            ClientScriptManager cs = Page.ClientScript;
            // Opens the actions page in Bulk mode with zeroed single-candidate parameters.
            cs.RegisterClientScriptBlock(this.GetType(), "OpenWindow", "OpenBulkWindow('HistoryCandidateActions.aspx?Action=Bulk&CndId=0&AppStatus=0&ReqId=0&Rating=0Jd=0&Name=0');", true);
        }

        /// <summary>
        /// Create the data table for candidate
        /// </summary>
        /// <returns>returns the data table</returns>
        private DataTable CreateCandidateDataTable()
        {
            // Columns take the default string type; their names must match the ones BulkOperation
            // writes.
            DataTable _dt = new DataTable();
            //....... Add Columns
            DataColumn _column = new DataColumn("CND_ID");
            DataColumn _Applicationstate = new DataColumn("CND_APPLICATIONSTATE");
            DataColumn _req = new DataColumn("REQ_ID");
            DataColumn _rating = new DataColumn("CND_RATING");
            DataColumn _jd = new DataColumn("JD_ID");
            DataColumn _Name = new DataColumn("CND_NAME");
            DataColumn _int = new DataColumn("CND_INTERVIEW");
            DataColumn _tech = new DataColumn("CND_TECHAREA_EXP");
            DataColumn _referredBy = new DataColumn("CND_REFERREDBY");
            DataColumn _testdate = new DataColumn("CND_TEST_DATE");
            DataColumn _score = new DataColumn("CND_SCORE");
            DataColumn _summary = new DataColumn("CND_SUMMARY");
            //....... add column to datatable
            _dt.Columns.Add(_column);
            _dt.Columns.Add(_Applicationstate);
            _dt.Columns.Add(_req);
            _dt.Columns.Add(_rating);
            _dt.Columns.Add(_jd);
            _dt.Columns.Add(_Name);
            _dt.Columns.Add(_int);
            _dt.Columns.Add(_tech);
            _dt.Columns.Add(_referredBy);
            _dt.Columns.Add(_testdate);
            _dt.Columns.Add(_score);
            _dt.Columns.Add(_summary);
            return _dt;

        }

        /// <summary>
        /// Creates the cached data set and criteria
        /// </summary>
        /// <param name="_ds">Data Set object</param>
        private void CacheDSAndCri(DataSet _ds)
        {
            // The counters serve as array indexes while copying listbox items in order.
            Int32 _request = 0, _jobposition = 0, _qual = 0, _exp = 0;
            // Earlier entries are removed before each Add so the cache reflects only this search.
            if (_objDs.Contains(CommonMethods.CacheKey("DS")))
                _objDs.Remove(CommonMethods.CacheKey("DS"));
            if (_objRequest.Contains(CommonMethods.CacheKey("Request")))
                _objRequest.Remove(CommonMethods.CacheKey("Request"));
            if (_objApplyDate.Contains(CommonMethods.CacheKey("ApplyDate")))
                _objApplyDate.Remove(CommonMethods.CacheKey("ApplyDate"));
            if (_objDateFrom.Contains(CommonMethods.CacheKey("DateFrom")))
                _objDateFrom.Remove(CommonMethods.CacheKey("DateFrom"));
            if (_objDateTo.Contains(CommonMethods.CacheKey("DateTo")))
                _objDateTo.Remove(CommonMethods.CacheKey("DateTo"));
            if (_objRating.Contains(CommonMethods.CacheKey("JobPosition")))
                _objRating.Remove(CommonMethods.CacheKey("JobPosition"));
            //..... Set Data Set
            _objDs.Add(CommonMethods.CacheKey("DS"), _ds);
            //....... Set Request
            ListItem Li = new ListItem();
            // Placeholder stored for every unselected item; its value "0" never equals a request
            // value, which always contains a comma.
            Li.Text = "0";
            Li.Value = "0";
            ListItemCollection Request = lsbRequest.Items;
            // The array keeps one slot per listbox item in listbox order, whether selected or not.
            ListItem[] arrRequest = new ListItem[Request.Count];
            foreach (ListItem item in Request)
            {
                if (item.Selected)
                    arrRequest[_request] = item;
                else
                    arrRequest[_request] = Li;
                _request++;
            }
            // Cached only when the listbox has items; with "Without Job" always present this
            // normally holds.
            if (arrRequest.Length > 0)
                _objRequest.Add(CommonMethods.CacheKey("Request"), arrRequest);
            // The apply-date choice is cached unconditionally, even when no search criteria were
            // set.
            _objApplyDate.Add(CommonMethods.CacheKey("ApplyDate"), ddlApplyDate.SelectedValue);
            // A picker with no date gives an empty string from SelectedDate.ToString(), so no
            // bound is cached for it.
            if (!string.IsNullOrEmpty(rdp_FromDate.SelectedDate.ToString()))
                _objDateFrom.Add(CommonMethods.CacheKey("DateFrom"), rdp_FromDate.SelectedDate.ToString());
            if (!string.IsNullOrEmpty(rdp_ToDate.SelectedDate.ToString()))
                _objDateTo.Add(CommonMethods.CacheKey("DateTo"), rdp_ToDate.SelectedDate.ToString());
            //....... Set JobPosition
            ListItemCollection JobPosition = lsbJobPosition.Items;
            // Same one-slot-per-item copy for job positions, with the same "0" placeholder for
            // unselected entries.
            ListItem[] arrJobPosition = new ListItem[JobPosition.Count];
            foreach (ListItem item in JobPosition)
            {
                if (item.Selected)
                    arrJobPosition[_jobposition] = item;
                else
                    arrJobPosition[_jobposition] = Li;
                _jobposition++;
            }
            // Stored through the _objQual cache manager under "JobPosition", the key Page_Load
            // checks for before restoring.
            if (arrJobPosition.Length > 0)
                _objQual.Add(CommonMethods.CacheKey("JobPosition"), arrJobPosition);
        }

        /// <summary>
        /// Binds the selected request items.
        /// </summary>
        private void BindSelectedRequestItems()
        {
            //....... Get the Setting from cache            
            ListItem[] Request = (ListItem[])_objRequest.GetData(CommonMethods.CacheKey("Request"));
            // Multiple selection mode lets every matching item be selected at once.
            lsbRequest.SelectionMode = ListSelectionMode.Multiple;
            foreach (ListItem item in lsbRequest.Items)
            {
                // Compares each listbox item with every cached entry, so selection is by full
                // value ("id,ref"), not by position.
                foreach (ListItem li in Request)
                {
                    // Entries with an empty value are skipped and never select anything.
                    if (!string.IsNullOrEmpty(li.Value))
                    {
                        if (item.Value == li.Value)
                        {
                            item.Selected = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Binds the selected job positions items.
        /// </summary>
        private void BindSelectedJobPositionsItems()
        {
            //....... Get the Setting from cache            
            ListItem[] Request = (ListItem[])_objRequest.GetData(CommonMethods.CacheKey("JobPosition"));
            // Same matching for job positions by JD_ID value, reading the "JobPosition" key.
            lsbJobPosition.SelectionMode = ListSelectionMode.Multiple;
            foreach (ListItem item in lsbJobPosition.Items)
            {
                foreach (ListItem li in Request)
                {
                    // Entries with an empty value are skipped, as in the request restore.
                    if (!string.IsNullOrEmpty(li.Value))
                    {
                        if (item.Value == li.Value)
                        {
                            item.Selected = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets the screen settings.
        /// </summary>
        /// <param name="_screenName">Current Screen Name</param>
        /// <param name="_userId">UseerId of Login User</param>
        private void SetScreenSettings(string _screenName, string _userId)
        {
            // A returned 0 means no saved size, so the grid keeps its markup page size.
            int _pageSize = UXUtilities.SelectScreenSettings(_screenName, _userId);
            if (_pageSize != 0)
                this.gvCandidateLocal.PageSize = _pageSize;
        }

        
        /// <summary>
        /// Shows or hides the criteria panel from Hhide; call it after every change to Hhide, since
        /// that value alone does not update the page.
        /// </summary>
        private void ControlFieldListingGrid()
        {
            // "1" expands the panel and shows the hide link; any other value collapses it and
            // shows the show link.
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

    }
}
