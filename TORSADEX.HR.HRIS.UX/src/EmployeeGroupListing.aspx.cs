/*
 * Lists employee groups in a Telerik grid that can be filtered by title, group code and employee,
 * with links to create or edit a group and a delete command inside the grid. On the first request
 * it fills both combo boxes, then either restores the last search from the cache (when ClickTag is
 * 1) or clears that cache. A search clears the cached filters and stores the current ones before
 * rebinding. SearchCriteria turns the filters into a SQL condition string and sets the grid's data
 * source, and each explicit bind calls it first. Most handlers finish with RefreshUrl, which needs
 * integer M and S values in the query string.
 */
namespace TORSADEX.HR.HRIS.UX
{
    using Microsoft.Practices.EnterpriseLibrary.Caching;
    using TORSADEX.HR.HRIS.CORE;
    using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
    using TORSADEX.HR.HRIS.SETUP.CORE;
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Data;
    using System.Text;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using Telerik.Web.UI;

    public class EmployeeGroupListing : BaseClass
    {
        protected Image imgerror;
        protected Image imgsuccess;
        protected Label lblMessage;
        protected LinkButton btnNew;
        protected LinkButton btnSearch;
        protected HtmlInputHidden HBrowserTag;
        protected HtmlInputHidden Hhide;
        protected HtmlInputHidden HScreenName;
        protected HtmlTable tbCri;
        protected HtmlAnchor hide;
        protected HtmlAnchor show;
        protected HtmlImage Img1;
        protected HtmlImage Img2;
        protected HtmlImage img3;
        protected HtmlImage imgsearch;
        protected ImageButton lnkEdit;
        protected ImageButton lnkSend;
        protected RadAjaxLoadingPanel RadAjaxLoadingPanel1;
        protected RadAjaxPanel RadAjaxPanel1;
        protected RadComboBox ddlCode;
        protected RadComboBox ddlEmployee;
        protected RadFormDecorator QsfFromDecorator;
        protected RadGrid RadGrid1;
        protected TextBox txtTitle;
        /// <summary>
        /// All three managers come from the same parameterless factory call. Their entries are kept
        /// apart only by the different names passed to CommonMethods.CacheKey.
        /// </summary>
        private ICacheManager _objCode = CacheFactory.GetCacheManager();
        private ICacheManager _objEmpId = CacheFactory.GetCacheManager();
        private ICacheManager _objTitle = CacheFactory.GetCacheManager();
        private string _ddlSortOrder = ConfigurationManager.AppSettings["DropDownSortingOrder"];
        private string root = VirtualPathUtility.ToAbsolute("~");

        protected void btnNew_Click(object sender, EventArgs e)
        {
            try
            {
                // EMPGID=0 opens the edit page for a new group. int.Parse throws if S is missing
                // or not numeric, and the session must hold a "User" dictionary with a "Token"
                // entry; any such failure is shown in lblMessage.
                base.Response.Redirect("EmployeeGroup.aspx?EMPGID=0&M=" + base.Request.QueryString["M"] + "&S=" + int.Parse(base.Request.QueryString["S"].ToString()) + "&sys=" + ((Dictionary<string, string>)base.Session["User"])["Token"]);
            }
            catch (Exception exception)
            {
                Utilities.SetMessage(this.lblMessage, exception.Message, MessageType.Error);
                this.imgsuccess.Visible = false;
                this.imgerror.Visible = true;
                this.RefreshUrl();
            }
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            try
            {
                this.lblMessage.Text = string.Empty;
                this.imgsuccess.Visible = false;
                this.imgerror.Visible = false;
                // SearchCriteria runs first so the grid already has its data source when DataBind
                // is called below. The cache is cleared before it is rewritten, so a filter the
                // user has emptied does not keep its old cached value.
                this.SearchCriteria();
                this.DeleteCahcedValues();
                this.AddValuesInCahce();
                // "0" collapses the criteria panel after a search, and ControlFieldListingGrid
                // applies that state.
                this.Hhide.Value = "0";
                this.ControlFieldListingGrid();
                this.ShowHideFilter();
                this.RadGrid1.DataBind();
                this.RefreshUrl();
            }
            catch (Exception exception)
            {
                this.imgsuccess.Visible = false;
                this.imgerror.Visible = true;
                Utilities.SetMessage(this.lblMessage, exception.Message, MessageType.Error);
            }
        }

        /// <summary>
        /// Stores only the filters that are set. Index 0 of each combo is the "Please Select"
        /// placeholder, so SelectedIndex &gt; 0 skips it. BindCacheValuesToControls reads these
        /// values back when the page reopens with ClickTag=1.
        /// </summary>
        private void AddValuesInCahce()
        {
            if (!string.IsNullOrEmpty(this.txtTitle.Text))
            {
                this._objTitle.Add(CommonMethods.CacheKey("Title"), this.txtTitle.Text);
            }
            if (this.ddlEmployee.SelectedIndex > 0)
            {
                this._objEmpId.Add(CommonMethods.CacheKey("EmpID"), this.ddlEmployee.SelectedValue);
            }
            if (this.ddlCode.SelectedIndex > 0)
            {
                this._objCode.Add(CommonMethods.CacheKey("Code"), this.ddlCode.SelectedValue);
            }
        }

        /// <summary>
        /// Restores each cached filter into its control, then runs the search and binds the grid.
        /// The combos must already be filled (Page_Load calls GetAllEmployees and GetAllCodes
        /// first), or the SelectedValue assignments have no items to match.
        /// </summary>
        private void BindCacheValuesToControls()
        {
            if (this._objTitle.Contains(CommonMethods.CacheKey("Title")))
            {
                string text = (string)this._objTitle.GetData(CommonMethods.CacheKey("Title"));
                this.txtTitle.Text = text;
            }
            if (this._objCode.Contains(CommonMethods.CacheKey("Code")))
            {
                string selectedValue = (string)this._objCode.GetData(CommonMethods.CacheKey("Code"));
                this.ddlCode.SelectedValue = selectedValue;
            }
            if (this._objEmpId.Contains(CommonMethods.CacheKey("EmpID")))
            {
                string str2 = (string)this._objEmpId.GetData(CommonMethods.CacheKey("EmpID"));
                this.ddlEmployee.SelectedValue = str2;
            }
            this.SearchCriteria();
            this.RadGrid1.DataBind();
            // After this point the three cache fields are null, so no other cache method may run
            // later in the same request.
            this._objTitle = null;
            this._objCode = null;
            this._objEmpId = null;
        }

        /// <summary>
        /// Hhide holds the panel state. Only "1" shows the criteria table and the hide link; any
        /// other value hides both and shows the show link.
        /// </summary>
        private void ControlFieldListingGrid()
        {
            if (this.Hhide.Value == "1")
            {
                this.tbCri.Style["display"] = "";
                this.hide.Style["display"] = "";
                this.show.Style["display"] = "none";
            }
            else
            {
                this.tbCri.Style["display"] = "none";
                this.hide.Style["display"] = "none";
                this.show.Style["display"] = "";
            }
        }

        /// <summary>
        /// Each key is removed only when present, so calling this with an empty cache does nothing.
        /// </summary>
        private void DeleteCahcedValues()
        {
            if (this._objCode.Contains(CommonMethods.CacheKey("Code")))
            {
                this._objCode.Remove(CommonMethods.CacheKey("Code"));
            }
            if (this._objTitle.Contains(CommonMethods.CacheKey("Title")))
            {
                this._objTitle.Remove(CommonMethods.CacheKey("Title"));
            }
            if (this._objEmpId.Contains(CommonMethods.CacheKey("EmpID")))
            {
                this._objEmpId.Remove(CommonMethods.CacheKey("EmpID"));
            }
        }

        /// <summary>
        /// Fills the code combo with active groups, using EMPGRP_CODE as both text and value. The
        /// placeholder is inserted after DataBind, so it sits at index 0 with value "0" and real
        /// codes begin at index 1, which the SelectedIndex &gt; 0 checks rely on.
        /// </summary>
        private void GetAllCodes()
        {
            this.ddlCode.Items.Clear();
            IBLEmployeeGroup employeeGroup = SetupBLFactory.GetEmployeeGroup();
            DataSet data = (DataSet)employeeGroup.GetAll(RecordStatus.Active).GetMaster();
            this.ddlCode.DataSource = data.Tables[0];
            this.ddlCode.DataTextField = "EMPGRP_CODE";
            this.ddlCode.DataValueField = "EMPGRP_CODE";
            this.ddlCode.DataBind();
            this.ddlCode.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }

        /// <summary>
        /// Same pattern as GetAllCodes: employee full names as text, EMP_ID as value, and the
        /// placeholder at index 0.
        /// </summary>
        private void GetAllEmployees()
        {
            this.ddlEmployee.Items.Clear();
            IBLEmployee employee = SetupBLFactory.GetEmployee();
            DataSet data = (DataSet)employee.GetEmployeeFullNameForWorkFlow().GetMaster();
            this.ddlEmployee.DataSource = data.Tables[0];
            this.ddlEmployee.DataTextField = "EMP_FULLNAME";
            this.ddlEmployee.DataValueField = "EMP_ID";
            this.ddlEmployee.DataBind();
            this.ddlEmployee.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }

        /// <summary>
        /// Sets the master page title, shows its content column and draws the menus with fixed
        /// values 5 and 3 plus S from the query string, then clears the message.
        /// </summary>
        private void OnLoad()
        {
            HtmlGenericControl control = (HtmlGenericControl)this.Master.FindControl("contenttitle");
            control.InnerText = "Employee Group";
            HtmlGenericControl control2 = (HtmlGenericControl)this.Master.FindControl("contentcolumn");
            control2.Visible = true;
            UXUtilities.ShowMenus(this.Master, 5, int.Parse(base.Request.QueryString["S"].ToString()), 3);
            UXUtilities.ShowGroups(this.Master, 5);
            Utilities.SetMessage(this.lblMessage, "", MessageType.Success);
            // new int[1] is the index path {0}, so the first grid row starts out selected.
            GridIndexCollection selectedIndexes = this.RadGrid1.SelectedIndexes;
            int[] items = new int[1];
            selectedIndexes.Add(items);
        }

        /// <summary>
        /// All setup runs only on the first request; postbacks rely on view state and the grid
        /// events.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                try
                {
                    this.OnLoad();
                    this.GetAllEmployees();
                    this.GetAllCodes();
                    // ClickTag=1 restores the cached search. Any other non-empty ClickTag neither
                    // restores nor clears. With no ClickTag the cache is cleared, so a fresh visit
                    // starts unfiltered.
                    if (!string.IsNullOrEmpty(base.Request.QueryString["ClickTag"]))
                    {
                        if (base.Request.QueryString["ClickTag"].ToString() == "1")
                        {
                            this.BindCacheValuesToControls();
                        }
                    }
                    else
                    {
                        this.DeleteCahcedValues();
                    }
                    // Applies the page size stored for this screen and user.
                    // RadGrid1_NeedDataSource is where that value is saved.
                    this.SetScreenSettings(this.HScreenName.Value, CommonMethods.UserContext.UserID);
                    this.RefreshUrl();
                }
                catch (Exception exception)
                {
                    Utilities.SetMessage(this.lblMessage, exception.Message, MessageType.Error);
                    this.imgsuccess.Visible = false;
                    this.imgerror.Visible = true;
                    this.RefreshUrl();
                }
            }
        }

        private void SetScreenSettings(string _screenName, string _userId)
        {
            // A result of 0 leaves the grid's page size unchanged.
            int num = UXUtilities.SelectScreenSettings(_screenName, _userId);
            if (num != 0)
            {
                this.RadGrid1.PageSize = num;
            }
        }

        /// <summary>
        /// Runs for every grid item but acts only on data rows. Each row's edit button posts to the
        /// edit page with that row's EMPGRP_ID cell text and the same M, S and token values as
        /// btnNew_Click.
        /// </summary>
        protected void RadGrid1_DataBound(object source, GridItemEventArgs e)
        {
            try
            {
                if (e.Item is GridDataItem)
                {
                    GridDataItem item = (GridDataItem)e.Item;
                    ImageButton control = (ImageButton)e.Item.FindControl("lnkEdit");
                    if (control != null)
                    {
                        control.PostBackUrl = "EmployeeGroup.aspx?EMPGID=" + item["EMPGRP_ID"].Text + "&M=" + base.Request.QueryString["M"] + "&S=" + int.Parse(base.Request.QueryString["S"].ToString()) + "&sys=" + ((Dictionary<string, string>)base.Session["User"])["Token"];
                    }
                }
            }
            catch (Exception exception)
            {
                Utilities.SetMessage(this.lblMessage, exception.Message, MessageType.Error);
                this.imgsuccess.Visible = false;
                this.imgerror.Visible = true;
                this.RefreshUrl();
            }
        }

        /// <summary>
        /// Handles only the DeleteEmp command. The id is read from DataKeyValues, so EMPGRP_ID must
        /// be one of the grid's data key names.
        /// </summary>
        protected void RadGrid1_ItemCommand(object source, GridCommandEventArgs e)
        {
            if (e.CommandName.Equals("DeleteEmp"))
            {
                try
                {
                    int num = 0;
                    IBLEmployeeGroup employeeGroup = SetupBLFactory.GetEmployeeGroup();
                    IEnvelope envelope = new Envelope();
                    EmployeeGroupSchema master = new EmployeeGroupSchema();
                    EmployeeGroupDetailSchema detail = new EmployeeGroupDetailSchema();
                    GridDataItem item = (GridDataItem)e.Item;
                    string str = item.OwnerTableView.DataKeyValues[item.ItemIndex]["EMPGRP_ID"].ToString();
                    master.EmpGroupID = str;
                    // The master and detail schemas get the same id, so one call removes the group
                    // together with its detail rows.
                    detail.EmpGroupID = str;
                    envelope.SetMaster(master);
                    envelope.SetDetail(detail);
                    num = employeeGroup.RemoveEmpGroupAndDetail(envelope);
                    // Only a result of 1 counts as success. Any other value leaves the grid and
                    // message as they were.
                    if (num == 1)
                    {
                        this.SearchCriteria();
                        this.Hhide.Value = "0";
                        this.ControlFieldListingGrid();
                        this.RadGrid1.DataBind();
                        this.imgerror.Visible = false;
                        this.imgsuccess.Visible = true;
                        Utilities.SetMessage(this.lblMessage, "Record Delete Successfully.", MessageType.Success);
                        this.RefreshUrl();
                    }
                }
                catch (Exception exception)
                {
                    // On failure both status images are hidden, only the message is set, and the
                    // command is cancelled.
                    this.imgsuccess.Visible = false;
                    this.imgerror.Visible = false;
                    Utilities.SetMessage(this.lblMessage, exception.Message, MessageType.Error);
                    e.Canceled = true;
                }
                // Runs whenever a DeleteEmp command is handled, whatever the outcome, so the
                // client-side progress indicator started for the delete is always closed.
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
        }

        protected void RadGrid1_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            try
            {
                // Explicit rebinds are skipped because each caller of DataBind sets the data
                // source through SearchCriteria beforehand. Other rebinds, such as paging or
                // sorting, run the query again and save the current page size for this user and
                // screen.
                if (e.RebindReason != GridRebindReason.ExplicitRebind)
                {
                    this.SearchCriteria();
                    this.ControlFieldListingGrid();
                    UXUtilities.InsertScreenSettings(CommonMethods.UserContext.UserID, this.HScreenName.Value, this.RadGrid1.PageSize);
                }
            }
            catch (Exception exception)
            {
                Utilities.SetMessage(this.lblMessage, exception.Message, MessageType.Error);
                this.imgsuccess.Visible = false;
                this.imgerror.Visible = true;
                this.RefreshUrl();
            }
        }

        /// <summary>
        /// int.Parse throws if M or S is missing or not numeric. Unlike OnLoad, this draws the
        /// menus with M taken from the query string.
        /// </summary>
        private void RefreshUrl()
        {
            UXUtilities.Refresh(new LinkButton[] { this.btnSearch });
            UXUtilities.ShowMenus(this.Master, int.Parse(base.Request.QueryString["M"]), int.Parse(base.Request.QueryString["S"]));
            UXUtilities.ShowGroups(this.Master, int.Parse(base.Request.QueryString["M"]));
        }

        /// <summary>
        /// Builds a condition fragment in which every clause ends with " AND ", then sets the
        /// grid's data source to the result of GetByCriteria.
        /// </summary>
        private void SearchCriteria()
        {
            StringBuilder sb = new StringBuilder();
            // The emptiness check uses trimmed text, so whitespace-only input adds no clause, but
            // a non-empty title is used untrimmed. Single quotes are doubled in each value.
            if (!string.IsNullOrEmpty(this.txtTitle.Text.Trim()))
            {
                sb.Append(" LOWER(EMPG.EMPGRP_TITLE) like LOWER('%" + this.txtTitle.Text.Replace("'", "''") + "%') AND EMPGD.EMPGRP_SEQ_NO=1 AND ");
            }
            if (this.ddlCode.SelectedIndex > 0)
            {
                sb.Append(" EMPG.EMPGRP_CODE='" + this.ddlCode.SelectedValue.Replace("'", "''") + "' AND EMPGD.EMPGRP_SEQ_NO=1 AND ");
            }
            if (this.ddlEmployee.SelectedIndex > 0)
            {
                sb.Append(" EMPGD.EMP_ID='" + this.ddlEmployee.SelectedValue.Replace("'", "''") + "' AND ");
            }
            IBLEmployeeGroup employeeGroup = SetupBLFactory.GetEmployeeGroup();
            IEnvelope criteria = new Envelope();
            DataSet dataSource = null;
            // Any clause is longer than 5 characters, so this branch means at least one filter is
            // set. Remove(Length-5, 4) cuts the final " AND" and keeps one trailing space. In the
            // example, the string ends with "...EMPGRP_SEQ_NO=1 ".
            if (sb.Length > 5)
            {
                sb = sb.Remove(sb.Length - 5, 4);
                criteria.SetMaster(sb.ToString());
                dataSource = (DataSet)employeeGroup.GetByCriteria(criteria).GetMaster();
            }
            else
            {
                // With no filters an empty string is passed as the criteria.
                criteria.SetMaster(sb.ToString());
                dataSource = (DataSet)employeeGroup.GetByCriteria(criteria).GetMaster();
            }
            this.RadGrid1.DataSource = dataSource;
        }

        /// <summary>
        /// The GriFilter setting "0" collapses the grid's filter row. Any other value, including a
        /// missing setting, makes the filter menu visible instead.
        /// </summary>
        private void ShowHideFilter()
        {
            var flag = ConfigurationManager.AppSettings["GriFilter"];
            if (flag == "0")
            {
                RadGrid1.MasterTableView.IsFilterItemExpanded = false;
            }
            else
            {
                RadGrid1.FilterMenu.Visible = true;
            }
        }

    }
}
