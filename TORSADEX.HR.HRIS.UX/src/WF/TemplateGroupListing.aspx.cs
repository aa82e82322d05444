/*
 * Lists template groups in a Telerik RadGrid, filtered by title, group code and employee, and lets
 * the user open, create or delete a group. On first load it fills the two combo boxes and builds
 * the grid source. If ClickTag is 1 it restores the last search from the Enterprise Library cache;
 * if ClickTag is absent it clears the cached search. SearchCriteria is the one place that sets
 * RadGrid1.DataSource, so search, delete, cache restore and the grid's NeedDataSource all call it
 * before binding. The handlers share the cached criteria, the Hhide panel flag, the M and S
 * query-string values and the session token.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Text;
using System.Configuration;
using AjaxControlToolkit;
using Microsoft.Practices.EnterpriseLibrary.Caching;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.UX.WF
{
    public partial class TemplateGroupListing : BaseClass
    {
        private string root = VirtualPathUtility.ToAbsolute("~");
        String _ddlSortOrder = ConfigurationManager.AppSettings["DropDownSortingOrder"];
        // Memeber Variable for saving records in Cache.
        // Template Group Code
        ICacheManager _objCode = CacheFactory.GetCacheManager();
        /// <summary>
        /// All three fields come from the same parameterless factory call; the stored values are
        /// told apart by their keys from CommonMethods.CacheKey ("Title", "Code", "EmpID"), not by
        /// which field stores them.
        /// </summary>
        ICacheManager _objTitle = CacheFactory.GetCacheManager();

        // Template Group & Employee Reference ID
        ICacheManager _objEmpId = CacheFactory.GetCacheManager();
      
        /// <summary>
        /// A postback does no work here; everything below runs only on the first request for the
        /// page.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Page.IsPostBack)
            {
            }
            else
            {
                try
                {
                    // This section get called only when user came for first time.
                    OnLoad();
                    GetAllEmployees();
                    // Both combo boxes are filled before BindCacheValuesToControls runs, because
                    // setting SelectedValue needs the items to be present already.
                    GetAllCodes();
                    SearchCriteria();

                    // With ClickTag=1 the cached search is restored; with ClickTag absent the
                    // cache is cleared; any other non-empty value does neither and leaves the
                    // cache as it is.
                    if (!String.IsNullOrEmpty(Request.QueryString["ClickTag"]))
                    {
                        if (Request.QueryString["ClickTag"].ToString() == "1")
                        {
                            BindCacheValuesToControls();
                        }
                    }
                    else
                    {
                        DeleteCahcedValues();
                    }
                    // Reads the page size saved for this user and screen and applies it before the
                    // grid first binds.
                    SetScreenSettings(HScreenName.Value, CommonMethods.UserContext.UserID);
                    RefreshUrl();
                }
                catch (Exception ex)
                {
                    // On failure the error text and error icon are shown, and the menus are still
                    // rebuilt from M and S.
                    Utilities.SetMessage(lblMessage, ex.Message, TORSADEX.HR.HRIS.CORE.MessageType.Error);
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    RefreshUrl();
                }
            }
        }

        #region ________________________________RadGrid Event Handling_________________________________

        #region protected void RadGrid1_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        /// <summary>
        /// Runs for every rebind reason except ExplicitRebind, such as paging or sorting. It reruns
        /// the search, reapplies the panel state and saves RadGrid1.PageSize for the user and
        /// screen, so a page size chosen in the grid is read back by SetScreenSettings on the next
        /// first load.
        /// </summary>
        protected void RadGrid1_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            try
            {
                if (e.RebindReason != Telerik.Web.UI.GridRebindReason.ExplicitRebind)
                {
                     SearchCriteria();
                     ControlFieldListingGrid();
                     UXUtilities.InsertScreenSettings(CommonMethods.UserContext.UserID, HScreenName.Value, RadGrid1.PageSize);
                }
            }
            catch (Exception ex)
            {
                Utilities.SetMessage(lblMessage, ex.Message, TORSADEX.HR.HRIS.CORE.MessageType.Error);
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                RefreshUrl();
            }

        }
        #endregion

        #region protected void RadGrid1_DataBound(object source, GridItemEventArgs e)
        /// <summary>
        /// Describe the item's bounded creiteria and passed them to control filled for containing data
        /// </summary>
        /// <param name="source"></param>
        /// <param name="e"></param>
        protected void RadGrid1_DataBound(object source, GridItemEventArgs e)
        {
            try
            {
                // Only data rows carry the edit button; header, footer and pager items are
                // skipped.
                if (e.Item is GridDataItem)
                {
                    GridDataItem databoundItem = (GridDataItem)e.Item;

                    // for title link
                    ImageButton rtitle = (ImageButton)e.Item.FindControl("lnkEdit");
                    // The edit link carries EMPGRP_ID from the row cell as EMPGID, passes M
                    // through unchanged, re-parses S as an int, and adds the Token entry of the
                    // Session["User"] dictionary as sys. A missing or non-numeric S throws here
                    // and lands in the catch.
                    if (rtitle != null)
                        rtitle.PostBackUrl = "TemplateAccessRights.aspx?EMPGID=" + ((GridEditableItem)(databoundItem))["EMPGRP_ID"].Text +
                        "&M=" + Request.QueryString["M"] + "&S=" + int.Parse(Request.QueryString["S"].ToString()) + "&sys=" + ((Dictionary<string, string>)Session["User"])["Token"];
                }
            }
            catch (Exception ex)
            {
                Utilities.SetMessage(lblMessage, ex.Message, TORSADEX.HR.HRIS.CORE.MessageType.Error);
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                RefreshUrl();
            }
        }
        #endregion


        #region protected void radGrid_ItemCommand(object source, GridCommandEventArgs e)
        /// <summary>
        /// Deleteting call where removing is actually calls and Tag initializing when html renders TemplateListing will be blank
        /// </summary>
        /// <param name="source"></param>
        /// <param name="e"></param>
        protected void RadGrid1_ItemCommand(object source, GridCommandEventArgs e)
        {

            // Only the DeleteEmp command is handled; every other grid command passes through
            // untouched.
            if (e.CommandName.Equals("DeleteEmp"))
            {
                try
                {
                    int result = 0;
                    TORSADEX.HR.HRIS.WORKFLOW.CORE.IBLTemplateGroupDetail _objTemplateGroup = (TORSADEX.HR.HRIS.WORKFLOW.CORE.IBLTemplateGroupDetail)TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC.WFBLFactory.GetTemplateGroup();
                    TORSADEX.HR.HRIS.CORE.IEnvelope envelope = new TORSADEX.HR.HRIS.CORE.Envelope();
                    TORSADEX.HR.HRIS.WORKFLOW.CORE.TemplateGroupDetailSchema _templateGroupDetail = new TORSADEX.HR.HRIS.WORKFLOW.CORE.TemplateGroupDetailSchema();


                    GridDataItem item = (GridDataItem)e.Item;
                    // The id is read from DataKeyValues instead of a cell, so EMPGRP_ID must be
                    // among the table view's data keys or the indexer fails.
                    string id = item.OwnerTableView.DataKeyValues[item.ItemIndex]["EMPGRP_ID"].ToString();


                    _templateGroupDetail.EmpGroupID = id;
                    envelope.SetDetail(_templateGroupDetail);

                    // The id travels in the envelope's detail part, and RemoveDetail returns a
                    // count. Only a count above zero refreshes the grid and shows success; a count
                    // of 0 leaves the page as it was and shows no message.
                    result = _objTemplateGroup.RemoveDetail(envelope);

                      if (result > 0)
                      {
                          SearchCriteria();
                          // Setting Hhide to "0" makes ControlFieldListingGrid collapse the
                          // criteria panel after the delete.
                          Hhide.Value = "0";
                          ControlFieldListingGrid();
                          RadGrid1.DataBind();

                          imgerror.Visible = false;
                          imgsuccess.Visible = true;
                          Utilities.SetMessage(lblMessage, "Record Deleted Successfully.", TORSADEX.HR.HRIS.CORE.MessageType.Success);
                          RefreshUrl();
                      }
                }
                catch (Exception ex)
                {
                    // Unlike the other handlers, both icons are hidden here, so the error message
                    // appears without an icon. The command is also cancelled.
                    imgsuccess.Visible = false;
                    imgerror.Visible = false;
                    Utilities.SetMessage(lblMessage, ex.Message, TORSADEX.HR.HRIS.CORE.MessageType.Error);
                    e.Canceled = true;
                }
                // Registered on both success and failure, so the client-side progress indicator is
                // hidden whatever the delete outcome.
                ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
        }

        #endregion
        #endregion

        #region ________________________________Button Events Handling_________________________________

        #region protected void btnNew_Click(object sender, EventArgs e)
        /// <summary>
        /// Redirect to TemplateGroup Screen with 0 for new entry
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnNew_Click(object sender, EventArgs e)
        {
            // EMPGID=0 tells the target page to open an empty group. M, S and the session token
            // are forwarded the same way as in the edit link.
            try
            {
                // Send user to Template Group Screen.
                Response.Redirect("TemplateAccessRights.aspx?EMPGID=0&M=" + Request.QueryString["M"] + "&S=" + int.Parse(Request.QueryString["S"].ToString()) + "&sys=" + ((Dictionary<string, string>)Session["User"])["Token"]);
            }
            catch (Exception ex)
            {
                Utilities.SetMessage(lblMessage, ex.Message, TORSADEX.HR.HRIS.CORE.MessageType.Error);
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                RefreshUrl();
            }
        }
        #endregion

        #region protected void btnSearch_Click(object sender, EventArgs e)
        /// <summary>
        /// Searches template groups with the entered criteria and stores the criteria in cache
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            try
            {
                // The order matters. Old messages are cleared, the data source is rebuilt from the
                // current fields, and the cached search is replaced. Then the panel is collapsed,
                // the filter setting is applied and the grid is bound.
                lblMessage.Text = string.Empty;
                imgsuccess.Visible = false;
                imgerror.Visible = false;
                SearchCriteria();
                // Old keys are removed before adding, because AddValuesInCahce skips empty fields.
                // For example, if the last search cached Title "abc" and the title box is now
                // empty, the removal keeps "abc" from coming back on the next ClickTag=1 visit.
                DeleteCahcedValues();
                AddValuesInCahce();
                Hhide.Value = "0";
                ControlFieldListingGrid();
                ShowHideFilter();
                RadGrid1.DataBind();

                RefreshUrl();


            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, TORSADEX.HR.HRIS.CORE.MessageType.Error);
            }

        }
        #endregion
        #endregion

        #region --Private Method--

        #region private void OnLoad()
        /// <summary>
        /// Sets the master page heading and shows the content column. It also builds the menus and
        /// groups with fixed values plus S parsed from the query string.
        /// </summary>
        private void OnLoad()
        {
            HtmlGenericControl lblText = (HtmlGenericControl)Master.FindControl("contenttitle");
            lblText.InnerText = "Template Group Listing";

            HtmlGenericControl lblText1 = (HtmlGenericControl)Master.FindControl("contentcolumn");
            lblText1.Visible = true;
            // Request.QueryString["S"] must be present and numeric, otherwise this throws and
            // Page_Load's catch reports the error.
            UXUtilities.ShowMenus(Master, 6, int.Parse(Request.QueryString["S"].ToString()),2);
            UXUtilities.ShowGroups(Master, 6);

            Utilities.SetMessage(lblMessage, "", TORSADEX.HR.HRIS.CORE.MessageType.Success);

            // Preselects the first row of the grid.
            RadGrid1.SelectedIndexes.Add(0);


        }
        #endregion

        #region private void SearchCriteria()
        /// <summary>
        /// Builds a WHERE fragment in which each condition ends in " AND " so the next one can
        /// follow, and the closing group-type clause ends the chain. Index 0 of each combo is the
        /// placeholder, so only a real selection adds a filter. Title and code also restrict to
        /// EMPGD.EMPGRP_SEQ_NO=1; the employee filter does not. Single quotes are doubled inside
        /// each literal. For example, title O'Neil becomes LOWER('%O''Neil%').
        /// </summary>
        private void SearchCriteria()
        {
            StringBuilder _dsCriteria = new StringBuilder();

            // The emptiness test uses the trimmed title, but the appended text is the untrimmed
            // title, so surrounding spaces become part of the LIKE pattern.
            if (!string.IsNullOrEmpty(txtTitle.Text.Trim())) _dsCriteria.Append(" LOWER(EMPG.EMPGRP_TITLE) like LOWER('%" + txtTitle.Text.Replace("'", "''") + "%') AND EMPGD.EMPGRP_SEQ_NO=1 AND ");
            if (ddlCode.SelectedIndex > 0) _dsCriteria.Append(" EMPG.EMPGRP_CODE='" + ddlCode.SelectedValue.Replace("'", "''") + "' AND EMPGD.EMPGRP_SEQ_NO=1 AND ");
            if (ddlEmployee.SelectedIndex > 0) _dsCriteria.Append(" EMPGD.EMP_ID='" + ddlEmployee.SelectedValue.Replace("'", "''") + "' AND ");

            TORSADEX.HR.HRIS.WORKFLOW.CORE.IBLWFTemplate _objWFTemplate = TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC.WFBLFactory.GetWFTemplate();
            TORSADEX.HR.HRIS.CORE.IEnvelope _envelope = new TORSADEX.HR.HRIS.CORE.Envelope();

            DataSet _ds = new DataSet();
            // Any appended condition is longer than 5 characters, so this branch is taken exactly
            // when at least one filter was set. With no filter the unfiltered list comes from
            // GetEmpGrpByTempGrpDetail.
            if (_dsCriteria.Length>5)
            {
                // The filters are searched among the groups listed without one: Templates groups given templates.
                _dsCriteria.Append(" EMPG.EMPGRP_GROUP_TYPE = 'Templates' AND EMPG.EMPGRP_ID IN (SELECT EMPGRP_ID FROM SETUP_TEMP_GROUP_DETAIL)");
                _envelope.SetMaster(_dsCriteria.ToString());
                _ds = (DataSet)TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetEmployeeGroup().GetByCriteria(_envelope).GetMaster();
            }
            else
            {

                _ds = (DataSet)_objWFTemplate.GetEmpGrpByTempGrpDetail().GetMaster();
            }


            // Only assigns the source; each caller decides when to bind.
            RadGrid1.DataSource = _ds;
        }
        #endregion

        #region private void GetAllEmployees()
        /// <summary>
        /// Fills the employee combo with full names as text and EMP_ID as value.
        /// </summary>
        private void GetAllEmployees()
        {

            ddlEmployee.Items.Clear();

            TORSADEX.HR.HRIS.SETUP.CORE.IBLEmployee _objEmployee = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetEmployee();

            DataSet _dsEmployee = (DataSet)_objEmployee.GetEmployeeFullNameForWorkFlow().GetMaster();

            ddlEmployee.DataSource = _dsEmployee.Tables[0];
            ddlEmployee.DataTextField = "EMP_FULLNAME";
            ddlEmployee.DataValueField = "EMP_ID";

            ddlEmployee.DataBind();

            // The placeholder is inserted after DataBind, because binding would otherwise remove
            // it. It sits at index 0 with value "0", which the SelectedIndex > 0 checks rely on.
            ddlEmployee.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }
        #endregion

        #region private void GetAllCodes()
        /// <summary>
        /// Fills the code combo; EMPGRP_CODE is both the text and the value, so a cached code can
        /// be selected by value directly.
        /// </summary>
        private void GetAllCodes()
        {
            ddlCode.Items.Clear();

            TORSADEX.HR.HRIS.WORKFLOW.CORE.IBLWFTemplate _objWFTemplate = TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC.WFBLFactory.GetWFTemplate();

            DataSet _dsCodes = (DataSet)_objWFTemplate.GetTemplateGroupTypes().GetMaster();

            ddlCode.DataSource = _dsCodes.Tables[0];
            ddlCode.DataTextField = "EMPGRP_CODE";
            ddlCode.DataValueField = "EMPGRP_CODE";

            ddlCode.DataBind();

            ddlCode.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));

        }
        #endregion

        #region private void BindCacheValuesToControls()
        /// <summary>
        /// This function will bind values from cache to relevent fields
        /// </summary>
        private void BindCacheValuesToControls()
        {
            // Each control is restored only if its key is present, so fields left empty at search
            // time keep their defaults.
            if (_objTitle.Contains(CommonMethods.CacheKey("Title")))
            {
                string _templateGroupTitle = (string)_objTitle.GetData(CommonMethods.CacheKey("Title"));
                txtTitle.Text = _templateGroupTitle;
            }
            if (_objCode.Contains(CommonMethods.CacheKey("Code")))
            {
                string _templateGroupCode = (string)_objCode.GetData(CommonMethods.CacheKey("Code"));
                ddlCode.SelectedValue = _templateGroupCode;
            }
            if (_objEmpId.Contains(CommonMethods.CacheKey("EmpID")))
            {
                string _templateGroupEmpId = (string)_objEmpId.GetData(CommonMethods.CacheKey("EmpID"));
                ddlEmployee.SelectedValue = _templateGroupEmpId;
            }

          
            // Listing Grid is populated
            SearchCriteria();

            // Binds right after restoring, so the first view already shows the filtered list.
            RadGrid1.DataBind();

            // Filling Cache memeber variable to Null for next call.
            _objTitle = null;
            _objCode = null;
            _objEmpId = null;
        }
        #endregion

        #region private void DeleteCahcedValues()
        /// <summary>
        /// This function will delete Cache memember values
        /// </summary>
        private void DeleteCahcedValues()
        {
            // Each Remove is guarded by Contains, so clearing a key that was never stored does
            // nothing.
            if (_objCode.Contains(CommonMethods.CacheKey("Code"))) _objCode.Remove(CommonMethods.CacheKey("Code"));
            if (_objTitle.Contains(CommonMethods.CacheKey("Title"))) _objTitle.Remove(CommonMethods.CacheKey("Title"));
            if (_objEmpId.Contains(CommonMethods.CacheKey("EmpID"))) _objEmpId.Remove(CommonMethods.CacheKey("EmpID"));
        }
        #endregion

        #region private void AddValuesInCahce()
        /// <summary>
        /// This function will adding Searching value in member variable
        /// </summary>
        private void AddValuesInCahce()
        {
            // The title is cached as typed, not trimmed. A whitespace-only title is therefore
            // cached and restored, even though SearchCriteria ignores it.
            if (!string.IsNullOrEmpty(txtTitle.Text)) _objTitle.Add(CommonMethods.CacheKey("Title"), txtTitle.Text);
            // As with the search filters, the placeholder at index 0 is never cached.
            if (ddlEmployee.SelectedIndex > 0) _objEmpId.Add(CommonMethods.CacheKey("EmpID"), ddlEmployee.SelectedValue);
            if (ddlCode.SelectedIndex > 0) _objCode.Add(CommonMethods.CacheKey("Code"), ddlCode.SelectedValue);

        }
        #endregion

        #region private void RefreshUrl()
        /// <summary>
        /// Rebuilds the master menus and groups from the M and S query values, which must both
        /// parse as ints. It also refreshes state around btnSearch through UXUtilities.Refresh.
        /// </summary>
        private void RefreshUrl()
        {
            UXUtilities.Refresh(btnSearch);
            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"]));
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));
        }
        #endregion

        #region private void ControlFieldListingGrid()
        /// <summary>
        /// Controling Hide/Open panel calling this will hide if clicking is occured
        /// </summary>
        private void ControlFieldListingGrid()
        {
            // Only the value "1" expands the criteria table and shows the hide link; any other
            // value, including empty, collapses it and shows the show link.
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
        #endregion

        #region private void SetScreenSettings()
        private void SetScreenSettings(string _screenName, string _userId)
        {
            // A returned size of 0 means nothing was saved, so the grid keeps its markup page
            // size.
            int pageSize = UXUtilities.SelectScreenSettings(_screenName, _userId);
            if (pageSize != 0)
                RadGrid1.PageSize = pageSize;
        }
        #endregion
        /// <summary>
        /// Reads the GriFilter setting on each search.
        /// </summary>
        private void ShowHideFilter()
        {
            string IsShow = System.Configuration.ConfigurationManager.AppSettings["GriFilter"];
            // "0" collapses the grid's filter row; any other value, including a missing setting,
            // makes the filter menu visible instead.
            if (IsShow =="0")
            {
                RadGrid1.MasterTableView.IsFilterItemExpanded = false;
            }
            else
                RadGrid1.FilterMenu.Visible = true;
        }
        #endregion

    }
}
