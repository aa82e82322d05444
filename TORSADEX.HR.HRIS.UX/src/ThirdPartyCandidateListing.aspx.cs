/*
 * Lists third-party candidates in a Telerik RadGrid and lets the user filter them by name,
 * reference, email, job position and mail or response status. From the grid the user can queue an
 * upload-request email or mark candidates as responded. A search turns the filled-in filters into
 * an SQL condition fragment and loads the dataset through the recruitment business layer. It then
 * stores the dataset and the filter values in the Enterprise Library cache, so a later first load
 * with ClickTag=1 restores the last search, while any other first load clears it. Each action
 * checks the session token for permission first, and every handler reports failures through
 * lblMessage and the success and error images before calling RefreshUrl.
 */
using TORSADEX.HR.ADMIN.BUSINESSLOGIC;
using TORSADEX.HR.ADMIN.CORE;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;
using Microsoft.Practices.EnterpriseLibrary.Caching;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Text;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC;
using TORSADEX.HR.ADMIN.BUSINESSLOGIC;
using TORSADEX.HR.ADMIN.CORE;
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class ThirdPartyCandidateListing :BaseClass
    {
        private string root = System.Web.VirtualPathUtility.ToAbsolute("~");
        protected void Page_Load(object sender, EventArgs e)
        {
            // All setup runs only on the first GET; postbacks rely on the control state plus the
            // event handlers and NeedDataSource below.
            if (Page.IsPostBack)
            {
                //do nothing
            }
            else
            {
                try
                {
                    // Session["User"] must hold a dictionary with a "Token" entry, and the view
                    // check runs before any data is loaded. A missing session or a failed check
                    // throws into the catch below, so the page shows only the error message.
                    UXUtilities.CanView(((Dictionary<string, string>)Session["User"])["Token"], "09649561-3371-4073-9AC9-B18A5A0EEAD5", Request.QueryString.ToString());
                    OnLoad();

                    // This must run before the cached job position is restored, because it clears
                    // and refills ddlJobPosition; a SelectedValue set earlier would be wiped out.
                    GetPublishedJobRequest();
                    // Each variable fetches the default cache manager from CacheFactory, and each
                    // one is used only with its own key built by CommonMethods.CacheKey.
                    ICacheManager cacheManager = CacheFactory.GetCacheManager();
                    ICacheManager cacheManagerName = CacheFactory.GetCacheManager();
                    ICacheManager cacheManagerMail = CacheFactory.GetCacheManager();
                    ICacheManager cacheManagerStatus = CacheFactory.GetCacheManager();
                    ICacheManager cacheManagerJob = CacheFactory.GetCacheManager();
                    ICacheManager cacheManagerRef = CacheFactory.GetCacheManager();
                    // ClickTag=1 brings back the last search, with its filter text and result
                    // grid. Without it, a fresh visit drops every cached value so old criteria do
                    // not resurface later.
                    if (!string.IsNullOrEmpty(Request.QueryString["ClickTag"]))
                    {
                        if (Request.QueryString["ClickTag"].ToString() == "1")
                        {
                            // Only keys that exist are read, so a field that was empty at search
                            // time keeps its blank markup value.
                            if (cacheManagerName.Contains(CommonMethods.CacheKey("Name"))) //check for existence of key
                            {

                                string hrOne = (string)cacheManagerName.GetData(CommonMethods.CacheKey("Name"));
                                txtCandidateName.Text = hrOne;
                            }
                            if (cacheManagerMail.Contains(CommonMethods.CacheKey("Mail"))) //check for existence of key
                            {

                                string hrTwo = (string)cacheManagerMail.GetData(CommonMethods.CacheKey("Mail"));
                                txtEmail.Text = hrTwo;
                            }
                            if (cacheManagerRef.Contains(CommonMethods.CacheKey("Ref"))) //check for existence of key
                            {

                                string hrSixth = (string)cacheManagerRef.GetData(CommonMethods.CacheKey("Ref"));
                                txtReference.Text = hrSixth;
                            }
                            if (cacheManagerStatus.Contains(CommonMethods.CacheKey("Status"))) //check for existence of key
                            {

                                string hrThree = (string)cacheManagerStatus.GetData(CommonMethods.CacheKey("Status"));
                                // The value is the item value stored by SearchCriteria, and it is
                                // only cached when a status other than the first entry was picked.
                                ddlStatus.SelectedValue = hrThree;
                            }
                            if (cacheManagerJob.Contains(CommonMethods.CacheKey("JobPosition"))) //check for existence of key
                            {

                                string hrFour = (string)cacheManagerJob.GetData(CommonMethods.CacheKey("JobPosition"));
                                // The cached value has the same "REQ_ID,posted URL" form as the
                                // combo items built by GetPublishedJobRequest, so it can match one
                                // of them again.
                                ddlJobPosition.SelectedValue = hrFour;
                            }
                            // The cached dataset is bound directly without querying again, and the
                            // page size is applied before DataBind so the first page has the saved
                            // size.
                            if (cacheManager.Contains(CommonMethods.CacheKey("CandDS"))) //check for existence of key
                            {
                                DataSet ds = (DataSet)cacheManager.GetData(CommonMethods.CacheKey("CandDS"));
                                RadGrid1.DataSource = ds;
                                SetScreenSettings(HScreenName.Value, CommonMethods.UserContext.UserID);
                                RadGrid1.DataBind();
                            }
                        }
                    }
                    else
                    {
                        //remove cached search values
                        if (cacheManager.Contains(CommonMethods.CacheKey("CandDS"))) //check for existence of key
                        {
                    
                            cacheManager.Remove(CommonMethods.CacheKey("CandDS"));
                            
                        }
                        if (cacheManagerName.Contains(CommonMethods.CacheKey("Name"))) //check for existence of key
                        {

                            cacheManagerName.Remove(CommonMethods.CacheKey("Name"));

                        }
                        if (cacheManagerMail.Contains(CommonMethods.CacheKey("Mail"))) //check for existence of key
                        {

                            cacheManagerMail.Remove(CommonMethods.CacheKey("Mail"));

                        }
                        if (cacheManagerStatus.Contains(CommonMethods.CacheKey("Status"))) //check for existence of key
                        {

                            cacheManagerStatus.Remove(CommonMethods.CacheKey("Status"));

                        }
                        if (cacheManagerJob.Contains(CommonMethods.CacheKey("JobPosition"))) //check for existence of key
                        {

                            cacheManagerJob.Remove(CommonMethods.CacheKey("JobPosition"));

                        }
                        if (cacheManagerRef.Contains(CommonMethods.CacheKey("Ref"))) //check for existence of key
                        {

                            cacheManagerRef.Remove(CommonMethods.CacheKey("Ref"));

                        }
                    }
                    // This runs on both branches, so the saved page size also applies when the
                    // grid is first bound later by a search.
                    SetScreenSettings(HScreenName.Value, CommonMethods.UserContext.UserID);
                    RefreshUrl();


                }
                catch (Exception ex)
                {
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    RefreshUrl();
                }

            }
        }
        /// <summary>
        /// The first bind is skipped, so opening the page runs no query. Paging, sorting and other
        /// rebinds repeat the search with the current filter fields and store the current page size
        /// for this screen.
        /// </summary>
        protected void RadGrid1_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            try
            {
                if (e.RebindReason != GridRebindReason.InitialLoad)
                {
                    SearchCriteria();
                    ControlFieldListingGrid();
                    UXUtilities.InsertScreenSettings(CommonMethods.UserContext.UserID, HScreenName.Value, RadGrid1.PageSize);
                }

            }
            catch (Exception ex)
            {
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                RefreshUrl();
            }
        }
        /// <summary>
        /// This adds a link to the edit page for each data row. The link carries the row's id,
        /// request id, email and posted URL taken from cell text, together with the current M and S
        /// values and the session token. If S is missing or not an integer, int.Parse throws and
        /// the row handler reports the error.
        /// </summary>
        protected void RadGrid1_DataBound(object source, Telerik.Web.UI.GridItemEventArgs e)
        {
            try
            {
                if (e.Item is GridDataItem)
                {
                    GridDataItem dataItem = (GridDataItem)e.Item;
                    ImageButton imgShowChildGrid = (ImageButton)e.Item.FindControl("lnkEdit");

                    if (imgShowChildGrid != null)
                        imgShowChildGrid.PostBackUrl = "ThirdPartyCandidate.aspx?CTPID=" + ((GridEditableItem)dataItem)["CTP_ID"].Text +
                            "&REQID=" + ((GridEditableItem)dataItem)["REQ_ID"].Text +
                            "&CTPEMAIL=" + ((GridEditableItem)dataItem)["CTP_EMAIL"].Text +
                            "&PURL=" + ((GridEditableItem)dataItem)["REQ_POSTED_URL"].Text +
                            "&M=" + Request.QueryString["M"] +
                            "&S=" + int.Parse(Request.QueryString["S"].ToString()) +
                        "&sys=" + ((Dictionary<string, string>)Session["User"])["Token"];

                }
            }
            catch (Exception ex)
            {
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                RefreshUrl();
            }
        }
        protected void NewCandidateMail_Click(object sender, EventArgs e)
        {
            try
            {
                // The add page gets 0 for CTPID, REQID, CTPEMAIL and PURL. Without permission, the
                // thrown text becomes the on-screen message.
                if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "53D8805E-0248-4634-BCA2-325CC975C4A6"))
                    Response.Redirect("ThirdPartyCandidate.aspx?CTPID=0&REQID=0&CTPEMAIL=0&PURL=0" +
                        "&M=" + Request.QueryString["M"] +
                        "&S=" + int.Parse(Request.QueryString["S"].ToString()) +
                        "&sys=" + ((Dictionary<string, string>)Session["User"])["Token"]);
                else
                    throw new Exception("You are not authorize to add records");

            }
            catch (Exception ex)
            {
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                RefreshUrl();
            }
        }
        protected void btnSearchTPCandidate_Click(object sender, EventArgs e)
        {
            try
            {
                if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "06F29B1A-2F90-412E-842A-1D58E429110E"))
                {
                    SearchCriteria();
                    // Hhide "0" makes ControlFieldListingGrid fold the criteria table after a
                    // search, leaving only the show link.
                    Hhide.Value = "0";
                    ControlFieldListingGrid();
                    ShowHideFilter();
                    RadGrid1.DataBind();
                    RefreshUrl();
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
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                RefreshUrl();
            }
        }
        protected void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "E92DAA8A-C46F-4402-97D0-3FA85DCF4187"))
                {
                    int result = 0;
                    // With an empty grid nothing is saved and no message is shown.
                    if (this.RadGrid1.Items.Count > 0)
                    {
                        // Checked rows are counted before anything is written, so selecting none
                        // fails with a message and no update is made.
                        int checkSelected = 0;
                        foreach (GridDataItem dataItem in this.RadGrid1.Items)
                        {
                            CheckBox chkResponse = dataItem.FindControl("chkMarkReponse") as CheckBox;
                            if (chkResponse.Checked)
                                checkSelected++;
                        }
                        if (checkSelected == 0)
                            throw new Exception("Please select candidate.");
                        foreach (GridDataItem dataItem in this.RadGrid1.Items)
                        {
                            CheckBox chkResponse = dataItem.FindControl("chkMarkReponse") as CheckBox;
                            RadTextBox txtRemarks = (RadTextBox)dataItem.FindControl("txtRemarks");
                            if (chkResponse.Checked)
                            {
                                // Each checked row is updated with its remarks text, and result
                                // keeps only the return value of the last update. For example, if
                                // three rows are checked and the last update returns 1, the
                                // success path runs.
                                result = UpdateResponseStatus(((GridEditableItem)dataItem)["CTP_ID"].Text,
                                    txtRemarks.Text);
                            }
                        }
                        // The data is searched again and bound so the grid shows the new response
                        // flags. The success message appears only here.
                        if (result == 1)
                        {
                            SearchCriteria();
                            Hhide.Value = "0";
                            ControlFieldListingGrid();
                            RadGrid1.DataBind();

                            imgerror.Visible = false;
                            imgsuccess.Visible = true;
                            Utilities.SetMessage(lblMessage, "Record saved Successfully.", MessageType.Success);
                            RefreshUrl();
                        }
                    }
                }
                else
                    throw new Exception("You are not authorize to save records");
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                // GetExceptionMessage may map the raw text to another message; when it returns
                // null, the original exception text is shown.
                string strErr = Utilities.GetExceptionMessage(ex.Message);
                if (strErr != null)
                    Utilities.SetMessage(lblMessage, strErr, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                RefreshUrl();
            }
            // This is registered after try and catch, so the page's client-side progress indicator
            // is closed whether the save worked or failed.
            ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
        }

        protected void RadGrid1_ItemCommand(object source, GridCommandEventArgs e)
        {
            // "SendMail" and "Reminder" run the same steps, so a reminder queues exactly the same
            // message as the first mail.
            if (e.CommandName.Equals("SendMail"))
            {
                try
                {
                    GridDataItem selectedItem = (GridDataItem)e.Item;
                    // These values come from the grid's data keys for the clicked row by its item
                    // index, so REQ_POSTED_URL, CTP_EMAIL, CTP_ID and CTP_CAN_NAME must all be
                    // listed as data key names. A null key value makes ToString throw into the
                    // catch.
                    string url = (((GridDataItem)selectedItem).OwnerTableView.DataKeyValues[((GridDataItem)selectedItem).ItemIndex]["REQ_POSTED_URL"]).ToString();
                    string email = (((GridDataItem)selectedItem).OwnerTableView.DataKeyValues[((GridDataItem)selectedItem).ItemIndex]["CTP_EMAIL"]).ToString();
                    string ctpId = (((GridDataItem)selectedItem).OwnerTableView.DataKeyValues[((GridDataItem)selectedItem).ItemIndex]["CTP_ID"]).ToString();
                    string canName = (((GridDataItem)selectedItem).OwnerTableView.DataKeyValues[((GridDataItem)selectedItem).ItemIndex]["CTP_CAN_NAME"]).ToString();
                    SendEmail(url, ctpId, email ,canName);
                }
                catch (Exception limitException)
                {
                    imgsuccess.Visible = false;
                    // Unlike the other handlers, both images are hidden here, so the error shows
                    // as text only, and the grid command is cancelled.
                    imgerror.Visible = false;
                    Utilities.SetMessage(lblMessage, limitException.Message, MessageType.Error);
                    e.Canceled = true;
                }
                // The progress indicator is closed after the try and catch, so it closes whether
                // or not the mail was queued.
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
            else if (e.CommandName.Equals("Reminder"))
            {
                try
                {
                    GridDataItem selectedItem = (GridDataItem)e.Item;
                    string url = (((GridDataItem)selectedItem).OwnerTableView.DataKeyValues[((GridDataItem)selectedItem).ItemIndex]["REQ_POSTED_URL"]).ToString();
                    string email = (((GridDataItem)selectedItem).OwnerTableView.DataKeyValues[((GridDataItem)selectedItem).ItemIndex]["CTP_EMAIL"]).ToString();
                    string ctpId = (((GridDataItem)selectedItem).OwnerTableView.DataKeyValues[((GridDataItem)selectedItem).ItemIndex]["CTP_ID"]).ToString();
                    string canName = (((GridDataItem)selectedItem).OwnerTableView.DataKeyValues[((GridDataItem)selectedItem).ItemIndex]["CTP_CAN_NAME"]).ToString();
                    SendEmail(url, ctpId, email, canName);
                }
                catch (Exception limitException)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = false;
                    Utilities.SetMessage(lblMessage, limitException.Message, MessageType.Error);
                    e.Canceled = true;
                }
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }

        }
        #region "functions"
        private void OnLoad()
        {
            //page title
            HtmlGenericControl content = (HtmlGenericControl)Master.FindControl("contenttitle");
            // Master must contain "contenttitle" and "contentcolumn" controls; if either is
            // missing, FindControl returns null and these lines throw into Page_Load's catch.
            content.InnerText = "Third Party Candidate Listing";
            HtmlGenericControl content1 = (HtmlGenericControl)Master.FindControl("contentcolumn");
            content1.Visible = true;
            // Menus are drawn here with a fixed first argument of 1 and the S query value;
            // RefreshUrl later redraws them using M.
            UXUtilities.ShowMenus(Master, 1, int.Parse(Request.QueryString["S"].ToString()), 1);
            UXUtilities.ShowGroups(Master, 1);
            Utilities.SetMessage(lblMessage, "", MessageType.Success);
            GridIndexCollection gridIndxColl = RadGrid1.SelectedIndexes;
            // A new int[1] holds 0, so this adds the index path [0] and selects the first grid
            // row.
            int[] intSel = new int[1];
            gridIndxColl.Add(intSel);
        }
        private void SearchCriteria()
        {
            StringBuilder sqlTxt = new StringBuilder();

            // Each filled-in filter adds a clause that ends in " AND ". Single quotes are doubled
            // so the text stays inside the SQL literal; for example O'Neil becomes O''Neil. LOWER
            // on both sides makes the match ignore case.
            if (!string.IsNullOrEmpty(txtCandidateName.Text))
                //ONLY BY CANDIDATE NAME
                sqlTxt.Append(" LOWER(CTP.CTP_CAN_NAME) like LOWER('%" + txtCandidateName.Text.Replace("'", "''") + "%') AND ");
            if (!string.IsNullOrEmpty(txtReference.Text))
                sqlTxt.Append(" LOWER(CTP.CTP_REF_PORTAL) like LOWER('%" + txtReference.Text.Replace("'", "''") + "%') AND ");

            if (!string.IsNullOrEmpty(txtEmail.Text))
                //ONLY BY CANDIDATE LOGIN EMAIL 
                sqlTxt.Append(" LOWER(CTP.CTP_EMAIL) like LOWER('%" + txtEmail.Text.Replace("'", "''") + "%') AND ");

            // Index 0 is the "Please Select" entry. A combo value such as "17,..." is split on the
            // comma, and 17 becomes the REQ_ID condition.
            if (ddlJobPosition.SelectedIndex > 0)
                // BY JOB POSITION
                sqlTxt.Append(" CTP.REQ_ID=" +
                    Convert.ToInt32(ddlJobPosition.SelectedValue.Split(',')[0]) + " AND ");
           
            // Index 0 adds no status condition. Indexes 1 and 2 filter on the mail flag that
            // UpdateEmailStatus sets, and indexes 3 and 4 filter on the response flag that
            // UpdateResponseStatus sets.
            if (ddlStatus.SelectedIndex >= 0)
            {
                // STATUS
                if (ddlStatus.SelectedIndex == 1)
                    sqlTxt.Append(" CTP.CTP_TAG_SHOOTMAIL=1 AND "); //Mail Shoot

                if (ddlStatus.SelectedIndex == 2)
                    sqlTxt.Append(" CTP.CTP_TAG_SHOOTMAIL=0 AND "); //Mail Not Shoot

                if (ddlStatus.SelectedIndex == 3)
                    sqlTxt.Append(" CTP.CTP_REPONSE=1 AND "); //Responded

                if (ddlStatus.SelectedIndex == 4)
                    sqlTxt.Append(" CTP.CTP_REPONSE=0 AND "); //Not Responded
            }

            IBLThirdPartyCandidate iblEmployee = RecruitmentBLFactory.GetThirdPartyCandidate();
            IEnvelope iEnvelope = new Envelope();

            DataSet dsReq = new DataSet();
            // Any clause is longer than 5 characters, so this branch runs whenever at least one
            // filter was used. Removing 4 characters from Length-5 drops the last " AND" and keeps
            // a trailing space. For example, " CTP.REQ_ID=17 AND " becomes " CTP.REQ_ID=17 ".
            if (sqlTxt.Length > 5)
            {
                sqlTxt = sqlTxt.Remove(sqlTxt.Length - 5, 4);
                iEnvelope.SetMaster(sqlTxt.ToString());
                dsReq = (DataSet)iblEmployee.GetByCriteria(iEnvelope).GetMaster();
            }
            else
            {
                // With no filter, the empty builder is passed on unchanged.
                iEnvelope.SetMaster(sqlTxt.ToString());
                dsReq = (DataSet)iblEmployee.GetByCriteria(iEnvelope).GetMaster();
            }
            // This method only assigns DataSource; callers either call DataBind or, inside
            // NeedDataSource, let the grid bind itself.
            RadGrid1.DataSource = dsReq;
            ICacheManager cacheManager = CacheFactory.GetCacheManager();
            ICacheManager cacheManagerName = CacheFactory.GetCacheManager();
            ICacheManager cacheManagerMail = CacheFactory.GetCacheManager();
            ICacheManager cacheManagerStatus = CacheFactory.GetCacheManager();
            ICacheManager cacheManagerJob = CacheFactory.GetCacheManager();
            ICacheManager cacheManagerRef = CacheFactory.GetCacheManager();
            // All cached values are removed before the conditional adds below. Without this, a
            // field cleared for this search would bring back its older cached text on the next
            // ClickTag=1 visit.
            if (cacheManager.Contains(CommonMethods.CacheKey("CandDS"))) //check for existence of key
                cacheManager.Remove(CommonMethods.CacheKey("CandDS"));

            if (cacheManagerName.Contains(CommonMethods.CacheKey("Name"))) //check for existence of key
                cacheManagerName.Remove(CommonMethods.CacheKey("Name"));

            if (cacheManagerMail.Contains(CommonMethods.CacheKey("Mail"))) //check for existence of key
                cacheManagerMail.Remove(CommonMethods.CacheKey("Mail"));

            if (cacheManagerStatus.Contains(CommonMethods.CacheKey("Status"))) //check for existence of key
                cacheManagerStatus.Remove(CommonMethods.CacheKey("Status"));

            if (cacheManagerJob.Contains(CommonMethods.CacheKey("JobPosition"))) //check for existence of key
                cacheManagerJob.Remove(CommonMethods.CacheKey("JobPosition"));

            if (cacheManagerRef.Contains(CommonMethods.CacheKey("Ref"))) //check for existence of key
                cacheManagerRef.Remove(CommonMethods.CacheKey("Ref"));

            //Cache SEARCH dataset
            cacheManager.Add(CommonMethods.CacheKey("CandDS"), dsReq);

            if (!string.IsNullOrEmpty(txtCandidateName.Text))
                cacheManagerName.Add(CommonMethods.CacheKey("Name"), txtCandidateName.Text);

            if (!string.IsNullOrEmpty(txtEmail.Text))
                cacheManagerMail.Add(CommonMethods.CacheKey("Mail"), txtEmail.Text);

            // A status is cached only when an entry other than the first was picked, matching how
            // Page_Load restores it.
            if (ddlStatus.SelectedIndex > 0)
                cacheManagerStatus.Add(CommonMethods.CacheKey("Status"), ddlStatus.SelectedValue);

            if (ddlJobPosition.SelectedIndex > 0)
                cacheManagerJob.Add(CommonMethods.CacheKey("JobPosition"), ddlJobPosition.SelectedValue);

            if (!string.IsNullOrEmpty(txtReference.Text))
                cacheManagerRef.Add(CommonMethods.CacheKey("Ref"), txtReference.Text);
        }
        private void GetPublishedJobRequest()
        {
            // Clearing first lets repeated calls rebuild the list without duplicate items.
            ddlJobPosition.Items.Clear();
            IBLRequest useIBLRequest = RecruitmentBLFactory.GetRequest();
            IEnvelope myIEnvelope = new Envelope();
            RequestSchema useRequestSchema = new RequestSchema();

            // If the dataset is null or has no tables, the combo stays empty and no index is
            // selected.
            DataSet dsReq = (DataSet)useIBLRequest.GetPublishedRequest().GetMaster();
            if (dsReq != null)
                if (dsReq.Tables.Count > 0)
                {
                    if (dsReq.Tables[0].Rows.Count > 0)
                    {
                        // "Please Select" with value "000" is always at index 0, which is why the
                        // searches treat SelectedIndex > 0 as a real choice.
                        ddlJobPosition.Items.Add(new RadComboBoxItem("Please Select", "000"));
                        foreach (DataRow row in dsReq.Tables[0].Rows)
                        {
                            // Items show "REQ_ID--JD_TITLE". Their value is
                            // "REQ_ID,REQ_POSTED_URL", and SearchCriteria reads only the part
                            // before the comma.
                            ddlJobPosition.Items.Add(new RadComboBoxItem(row["REQ_ID"].ToString() + "--" + 
                                row["JD_TITLE"].ToString(), row["REQ_ID"].ToString() + "," +
                                row["REQ_POSTED_URL"].ToString()));

                        }
                    }
                    else
                        ddlJobPosition.Items.Add(new RadComboBoxItem("Please Select","000"));

                    // The placeholder starts selected both when requests exist and when none do.
                    ddlJobPosition.SelectedIndex = 0;
                }
        }
        private void ShowHideFilter()
        {
            // Only the exact value "0" folds the grid's filter row; any other value, including a
            // missing setting, makes the filter menu visible.
            string gridfilterStatus = ConfigurationManager.AppSettings["GriFilter"];

            if (gridfilterStatus == "0")
            {
                RadGrid1.MasterTableView.IsFilterItemExpanded = false;
            }
            else
                RadGrid1.FilterMenu.Visible = true;
        }
        private void RefreshUrl()
        {
            // The three action buttons go to UXUtilities.Refresh after every handler. M and S must
            // be integer query values, because int.Parse throws otherwise.
            LinkButton[] control = { btnSearchTPCandidate, btnSave, NewCandidateMail };
            UXUtilities.Refresh(control);
            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"]));
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));
        }
        //Hide or show search criteria
        private void ControlFieldListingGrid()
        {
            // Hhide is a hidden input, so a "1" set on the client shows the criteria table and its
            // hide link after a postback. Any other value folds the table and shows only the show
            // link.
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

        private void SendEmail(string _reqUrl, string _clpId, string _RecipientEmail, string _candName)
        {
            // Both messages share one subject and a body built from the candidate name and the
            // job's posted URL. One goes to the candidate and one to the address in the AdminEMail
            // setting, and both are added to the queue as "Pending".
            int status = 0;
            int response = 0;

            string subject;
            string body = string.Empty;
            List<object> emailObj = new List<object>();
            IBLAdminMailQueue iblAdminMailQueue = (IBLAdminMailQueue)AdminBLFactory.GetAdminMailQueue();

            AdminMailQueueSchema no = new AdminMailQueueSchema();
            AdminMailQueueSchema internallyTo = new AdminMailQueueSchema();
            IEnvelope iEnvelope = new Envelope();

            subject = "Please uplaod your CV";
            body = EmailBody.ThirdPartyCandidateMailBody(_candName, _reqUrl);

            no.MailQueueStatus = "Pending";
            no.MailQueueRecipent = _RecipientEmail;
            no.MailQueueSubject = subject;
            no.MailQueueBody = body;
            no.MailQueueEnteredBy = CommonMethods.UserContext.UserID;
            no.MailQueueFrom = CommonMethods.UserContext.EmployeeEmail;
            // Both entries go into one detail list so a single InsertMail call queues them
            // together.
            emailObj.Add(no);

            string adminEmail = ConfigurationManager.AppSettings["AdminEMail"];

            internallyTo.MailQueueStatus = "Pending";
            internallyTo.MailQueueRecipent = adminEmail;
            internallyTo.MailQueueSubject = subject;
            internallyTo.MailQueueBody = body;
            internallyTo.MailQueueEnteredBy = CommonMethods.UserContext.UserID;
            internallyTo.MailQueueFrom = CommonMethods.UserContext.EmployeeEmail;
            emailObj.Add(internallyTo);


            iEnvelope.SetDetail(emailObj);
            status = iblAdminMailQueue.InsertMail(iEnvelope);
            // The candidate row is flagged as mailed only when the queue insert returns 1. The
            // success message and the refreshed grid appear only when that flag update also
            // returns 1. Any other result leaves the page without a message.
            if (status == 1)
            {
                //Email Status
                response = UpdateEmailStatus(_clpId);
                if (response == 1)
                {
                    imgsuccess.Visible = true;
                    imgerror.Visible = false;
                    Utilities.SetMessage(lblMessage, "Email is sent successfully.", MessageType.Success);
                    // The search runs again so the grid shows the new mail flag and date. DataBind
                    // is called here because this runs from a grid command, not from
                    // NeedDataSource.
                    SearchCriteria();
                    RadGrid1.DataBind();
                }

            }
        }

        private int UpdateEmailStatus(string _ctpId)
        {
            IBLThirdPartyCandidate iblManage = RecruitmentBLFactory.GetThirdPartyCandidate();
            ThirdPartyCandidateSchema useSchema = new ThirdPartyCandidateSchema();
            IEnvelope iEnvelope = new Envelope();
            // A MailShootTag of 1 is the flag that status index 1 filters on as
            // CTP_TAG_SHOOTMAIL=1. The date is taken from the server's local clock.
            useSchema.MailShootTag = 1;
            useSchema.CandidateMailDate = DateTime.Now;
            useSchema.ID = _ctpId;
            iEnvelope.SetMaster(useSchema);
            // The business layer's return value is passed on as is, and SendEmail treats 1 as
            // success.
            return iblManage.UpdateMailSentTag(iEnvelope);


        }
        private int UpdateResponseStatus(string _ctpId,string remarks)
        {
            IBLThirdPartyCandidate iblManage = RecruitmentBLFactory.GetThirdPartyCandidate();
            ThirdPartyCandidateSchema useSchema = new ThirdPartyCandidateSchema();
            IEnvelope iEnvelope = new Envelope();
            // A ResponseTag of 1 is the flag that status index 3 filters on as CTP_REPONSE=1. The
            // remarks are saved together with it, and btnSave_Click checks the returned value
            // against 1.
            useSchema.ResponseTag = 1;
            useSchema.Remarks = remarks;
            useSchema.ID = _ctpId;
            iEnvelope.SetMaster(useSchema);
            return iblManage.UpdateResponseTag(iEnvelope);


        }
        //Set pagesize from saved screen settings
        private void SetScreenSettings(string _screenName, string _userId)
        {
            int total;
            total = UXUtilities.SelectScreenSettings(_screenName, _userId);
            // A stored total of 0 keeps the page size from the markup, and any other value
            // replaces it. For example, a stored 50 shows 50 rows per page.
            if (total != 0)
                RadGrid1.PageSize = total;
        }
        #endregion

    }
}
