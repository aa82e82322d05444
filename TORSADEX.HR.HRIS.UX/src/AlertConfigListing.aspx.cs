/*
 * Lists alert configurations in a Telerik grid, filtered by title, delivery type, start date,
 * expiry date and target entity, and lets the user open, create or delete them. SearchCriteria
 * turns the filter controls into a SQL condition string, gets a DataSet from the alert-config
 * business object, adds readable DELIVERY and ALERTON columns and hands the DataSet to RadGrid1.
 * Search, delete, grid paging or sorting, and cache restore all fill the grid through
 * SearchCriteria. After each search the filter values go into five Enterprise Library cache
 * managers, so returning with ClickTag=1 refills the controls and reruns the search. A first visit
 * without ClickTag clears those cached values, and handlers report failures in lblMessage with the
 * error and success images.
 */
using System;
using System.Web;
using System.Data;
using System.Configuration;
using System.Text;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Telerik.Web.UI;
using Microsoft.Practices.EnterpriseLibrary.Caching;
using TORSADEX.HR.HRIS.CORE;
using System.Collections.Generic;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using System.Data.SqlClient;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class AlertConfigListing : BaseClass
    {
        #region Page Events

        string root = VirtualPathUtility.ToAbsolute("~");
        protected void Page_Load(object sender, EventArgs e)
        {
            // Setup runs only on the first request; on postbacks the controls keep their posted
            // state and the grid refills itself through NeedDataSource.
            if (Page.IsPostBack == false)
            {
                try
                {
                    //Procedures
                    OnLoad();
                    //To Cache the values there is nesting of two condition bcz when page want to bind itself again it will enter in else case but to make it availble for next pages we want that the cacahe get bind to its controls.

                    if (!string.IsNullOrEmpty(Request.QueryString["ClickTag"]))
                    {
                        // Any other non-empty ClickTag neither restores nor clears the cache, so
                        // the filters stay stored but the controls start empty.
                        if (Request.QueryString["ClickTag"].ToString() == "1")
                            BindCacheValuesToControls();
                    }
                    else
                    {
                        DeleteCahcedValues();
                    }

                    // This must run before the grid first binds so a saved page size takes effect;
                    // the NeedDataSource handler saves it back.
                    SetScreenSettings(HScreenName.Value, CommonMethods.UserContext.UserID);
                    RefreshUrl();
                }
                catch (Exception ex)
                {
                    // The same error pattern is used in every handler: message text in lblMessage,
                    // error image shown, success image hidden.
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    RefreshUrl();
                }
            }

        }



        #endregion

        #region Controls Events
        protected void RadGrid1_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            try
            {
                //here condition is made by us to show data if user have entered some value in search critera and he don't press the search button but if there is changes in grid like sorting or paging so data will be showed aggain only in that time only.
                if (e.RebindReason != GridRebindReason.ExplicitRebind)
                {
                    // For rebinds other than explicit ones the criteria currently in the controls
                    // are rerun; explicit rebinds are left to btnSearch and the delete command,
                    // which set DataSource themselves before binding.
                    SearchCriteria();
                    ControlFieldListingGrid();
                    // The current page size is stored on every such rebind, so a page size the
                    // user changes is restored by SetScreenSettings next visit.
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

        protected void RadGrid1_DataBound(object source, GridItemEventArgs e)
        {
            try
            {
                if (e.Item is GridDataItem)
                {
                    GridDataItem item = (GridDataItem)e.Item;
                    // The edit link goes to AlertConfiguration.aspx with the row's ALC_ID cell
                    // text and the current M, S and session token.
                    ImageButton lnkEdit = (ImageButton)e.Item.FindControl("lnkEdit");
                    // S is run through int.Parse, so a missing or non-numeric S throws here and is
                    // shown as an error for that row.
                    if (lnkEdit != null)
                        lnkEdit.PostBackUrl = "AlertConfiguration.aspx?ALCID=" + (item)["ALC_ID"].Text + "&M=" + Request.QueryString["M"] + "&S=" + int.Parse(Request.QueryString["S"].ToString()) + "&sys=" + ((Dictionary<string, string>)Session["User"])["Token"];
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

        protected void RadGrid1_ItemCommand(object source, GridCommandEventArgs e)
        {
            if (e.CommandName.Equals("DeleteAlert"))
            {
                try
                {
                    int removeStatus = 0;

                    List<object> lstDetail = new List<object>();
                    IBLAlertConfig objBL = SetupBLFactory.GetAlertConfig();
                    IEnvelope objEnv = new Envelope();
                    AlertConfigSchema objMaster = new AlertConfigSchema();
                    AlertConfigGroupDetailSchema objGroup = new AlertConfigGroupDetailSchema();
                    AlertConfigEmployeeDetailSchema objEmployee = new AlertConfigEmployeeDetailSchema();


                    GridDataItem item = (GridDataItem)e.Item;
                    // The id comes from the grid's DataKeyValues rather than a cell, so it works
                    // even if the ALC_ID column is hidden.
                    string objSelectedValue = item.OwnerTableView.DataKeyValues[item.ItemIndex]["ALC_ID"].ToString();

                    objMaster.AlertID = objSelectedValue;

                    objGroup.AlertID = objSelectedValue;
                    lstDetail.Add(objGroup);

                    objEmployee.AlertID = objSelectedValue;
                    lstDetail.Add(objEmployee);

                    // The envelope carries the master alert plus group and employee detail records
                    // that all share the same AlertID, so the business call can remove the alert
                    // together with its details.
                    objEnv.SetMaster(objMaster);
                    objEnv.SetDetail(lstDetail);

                    removeStatus = objBL.RemoveAlertConfigAndDetail(objEnv);
                    // Only a status of 1 counts as success; any other value leaves the grid and
                    // message untouched.
                    if (removeStatus == 1)
                    {
                        SearchCriteria();
                        // Hhide is reset so ControlFieldListingGrid collapses the criteria panel
                        // after the grid is reloaded.
                        Hhide.Value = "0";
                        ControlFieldListingGrid();
                        RadGrid1.DataBind();
                        imgerror.Visible = false;
                        imgsuccess.Visible = true;
                        Utilities.SetMessage(lblMessage, "Record Delete Successfully.", MessageType.Success);
                        RefreshUrl();
                    }
                }
                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = false;
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    // Cancelling the command stops the grid from doing any further processing of
                    // the failed delete.
                    e.Canceled = true;
                }
                // Registered after the try/catch, so the client-side progress indicator is closed
                // whether the delete succeeded or failed.
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
        }
        protected void btnNew_Click(object sender, EventArgs e)
        {
            try
            {
                // A new alert is opened with ALCID=0, unlike the edit link, which passes the row's
                // ALC_ID; M, S and the token are carried the same way.
                Response.Redirect("AlertConfiguration.aspx?ALCID=" + 0 + "&M=" + Request.QueryString["M"] + "&S=" + int.Parse(Request.QueryString["S"].ToString()) + "&sys=" + ((Dictionary<string, string>)Session["User"])["Token"]);
            }
            catch (Exception ex)
            {
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                RefreshUrl();
            }

        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            try
            {
                lblMessage.Text = string.Empty;
                imgsuccess.Visible = false;
                imgerror.Visible = false;
                // Order matters: the grid source is rebuilt from the controls first, then the old
                // cached filters are removed and the current ones stored, so the cache always
                // mirrors the last search.
                SearchCriteria();
                DeleteCahcedValues();
                AddValuesInCahce();
                Hhide.Value = "0";
                ControlFieldListingGrid();
                RadGrid1.DataBind();
                RefreshUrl();


                //__________________Filtering_________________________

                string option = System.Configuration.ConfigurationManager.AppSettings["GriFilter"];

                // When the GriFilter setting is "0" the filter row is collapsed; any other value,
                // including a missing setting, shows the filter menu.
                if (option == "0")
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
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }


        protected void ddlAlertOn_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {

            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                // A mapped message from GetExceptionMessage is shown as it is; otherwise the raw
                // exception text is cut to its first 60 characters.
                string error = Utilities.GetExceptionMessage(ex.Message);
                if (error != null)
                    Utilities.SetMessage(lblMessage, error, MessageType.Error);


                else
                {
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    if (lblMessage.Text.Length > 60)
                        lblMessage.Text = (lblMessage.Text).Substring(0, 60);
                }
            }
        }

        #endregion
        #region Procedures
        private void OnLoad()
        {
            // The title and content column live on the master page, so they are found by id there;
            // a missing control would throw a NullReferenceException.
            HtmlGenericControl lblTitle = (HtmlGenericControl)Master.FindControl("contenttitle");
            lblTitle.InnerText = "Alert Configuration";
            HtmlGenericControl _divContentCol = (HtmlGenericControl)Master.FindControl("contentcolumn");
            _divContentCol.Visible = true;
            // The menu group here is the fixed value 6, while RefreshUrl later uses the M query
            // value.
            UXUtilities.ShowMenus(Master, 6, int.Parse(Request.QueryString["S"].ToString()), 0);
            UXUtilities.ShowGroups(Master, 6);
            Utilities.SetMessage(lblMessage, "", MessageType.Success);
            // Marks the first grid row as selected for the initial render.
            RadGrid1.SelectedIndexes.Add(0);
        }


        private void SearchCriteria()
        {

            DateTime startdate = new DateTime();
            DateTime enddate = new DateTime();

            // Convert.ToDateTime of an empty nullable date gives DateTime.MinValue, which the
            // checks below treat as no date chosen.
            startdate = Convert.ToDateTime(rdtStartDate.SelectedDate);
            enddate = Convert.ToDateTime(rdtExpiryDate.SelectedDate);

            StringBuilder criteria = new StringBuilder();
            // Each clause ends with " AND "; single quotes in user text are doubled so the value
            // stays inside the SQL string literal.
            if (!string.IsNullOrEmpty(txtTitle.Text.Trim()))
                criteria.Append(" LOWER(ACONFIG.ALC_TITLE) like LOWER('%" + txtTitle.Text.Replace("'", "''") + "%') AND ");
            if (ddlDeliveryType.SelectedIndex > 0)
                criteria.Append(" ACONFIG.ALC_DELIVERY_TYPE='" + ddlDeliveryType.SelectedValue.Replace("'", "''") + "' AND ");

            // Dates are written as two-digit day, abbreviated month name and four-digit year, and
            // matched exactly, not as a range.
            if (startdate != Convert.ToDateTime("01-01-0001"))
                criteria.Append(" ACONFIG.ALC_START_DATE='" + Convert.ToDateTime(rdtStartDate.SelectedDate).ToString("dd/MMM/yyyy") + "' AND ");


            if (enddate != Convert.ToDateTime("01-01-0001"))
                criteria.Append(" ACONFIG.ALC_EXPIRY_DATE ='" + Convert.ToDateTime(rdtExpiryDate.SelectedDate).ToString("dd/MMM/yyyy") + "' AND ");

            if (ddlAlertOn.SelectedIndex > 0)
                criteria.Append(" ACONFIG.ALC_ON_ENTITY='" + ddlAlertOn.SelectedValue.Replace("'", "''") + "' AND ");

            IBLAlertConfig objBL = SetupBLFactory.GetAlertConfig();
            IEnvelope objEnv = new Envelope();
            System.Data.DataSet dsResult = new DataSet();
            // With clauses present the last " AND" is cut: for "A AND " the Remove at Length-5 for
            // 4 characters leaves "A " with one trailing space. With no clauses an empty condition
            // is sent.
            if (criteria.Length > 5)
            {
                criteria.Remove(criteria.Length - 5, 4);


                objEnv.SetMaster(criteria.ToString());
                dsResult = (DataSet)objBL.GetByCriteria(objEnv).GetMaster();
            }
            else
            {
                objEnv.SetMaster(criteria.ToString());
                dsResult = (DataSet)objBL.GetByCriteria(objEnv).GetMaster();
            }





            // The grid keeps a reference to the same DataSet, so the columns added below are
            // present when it binds.
            RadGrid1.DataSource = dsResult;
            if (dsResult.Tables.Count > 0)
                if (dsResult.Tables[0].Rows.Count > 0)
                {
                    // Codes that match no case leave DELIVERY or ALERTON as DBNull, so the grid
                    // shows them blank.
                    dsResult.Tables[0].Columns.Add("DELIVERY");
                    dsResult.Tables[0].Columns.Add("ALERTON");
                    foreach (DataRow dr in dsResult.Tables[0].Rows)
                    {
                        switch (dr["ALC_DELIVERY_TYPE"].ToString())
                        {
                            case "E":
                                dr["DELIVERY"] = "Email";
                                break;
                            case "P":
                                dr["DELIVERY"] = "PopUp";
                                break;
                            case "B":
                                dr["DELIVERY"] = "Both";
                                break;
                        }
                       
                        switch (dr["ALC_ON_ENTITY"].ToString())
                        {
                            case "1":
                                dr["ALERTON"] = "Employee";
                                break;

                            case "2":
                                dr["ALERTON"] = "Employer";
                                break;
                            case "3":
                                dr["ALERTON"] = "WorkFlow";
                                break;
                        }
                    }
                } 


        }

        /// <summary>
        /// Each filter is restored only if its key is cached, then the search is rerun and bound so
        /// the grid matches the restored controls.
        /// </summary>
        private void BindCacheValuesToControls()
        {
            string data;
            if (_objTitle.Contains(CommonMethods.CacheKey("Title")))
            {
                 data = (string)_objTitle.GetData(CommonMethods.CacheKey("Title"));
                txtTitle.Text = data;
            }

            if (_objDelivery.Contains(CommonMethods.CacheKey("Delivery")))
            {
                 data = (string)_objDelivery.GetData(CommonMethods.CacheKey("Delivery"));
                ddlDeliveryType.SelectedValue = data;
            }
            if (_objStartDate.Contains(CommonMethods.CacheKey("StartDate")))
            {
                // The dates were stored from a nullable DateTime that had a value, which boxes as
                // a plain DateTime, so this cast works.
                DateTime to = (DateTime)_objStartDate.GetData(CommonMethods.CacheKey("StartDate"));
                rdtStartDate.SelectedDate = to;
            }
            if (_objExpiryDate.Contains(CommonMethods.CacheKey("ExpiryDate")))
            {
                DateTime to = (DateTime)_objExpiryDate.GetData(CommonMethods.CacheKey("ExpiryDate"));
                rdtExpiryDate.SelectedDate = to;
            }
          
            if (_objAlertOn.Contains(CommonMethods.CacheKey("AlertOn")))
            {
               data = (string)_objAlertOn.GetData(CommonMethods.CacheKey("AlertOn"));
                ddlAlertOn.SelectedValue = data;
            }


            SearchCriteria();
            RadGrid1.DataBind();

            // The managers are dropped for the rest of this request; a new page instance is
            // created on each request, so the field initializers recreate them.
            _objTitle = null;
            _objDelivery = null;
            _objStartDate = null;
            _objExpiryDate = null;
            _objAlertOn = null;

            _objDelivery = null;

        }

        private void DeleteCahcedValues()
        {
            // Each key is checked before removal, so clearing works when only some filters were
            // cached.
            if (_objTitle.Contains(CommonMethods.CacheKey("Title")))
                _objTitle.Remove(CommonMethods.CacheKey("Title"));

            if (_objDelivery.Contains(CommonMethods.CacheKey("Delivery")))
                _objDelivery.Remove(CommonMethods.CacheKey("Delivery"));

            if (_objStartDate.Contains(CommonMethods.CacheKey("StartDate")))
                _objStartDate.Remove(CommonMethods.CacheKey("StartDate"));
            if (_objExpiryDate.Contains(CommonMethods.CacheKey("ExpiryDate")))
                _objExpiryDate.Remove(CommonMethods.CacheKey("ExpiryDate"));

            if (_objAlertOn.Contains(CommonMethods.CacheKey("AlertOn")))
                _objAlertOn.Remove(CommonMethods.CacheKey("AlertOn"));

        }

        private void AddValuesInCahce()
        {
            // Only filters that carry a value are stored, so an empty filter leaves no key and is
            // not restored later.
            if (!string.IsNullOrEmpty(txtTitle.Text))
                _objTitle.Add(CommonMethods.CacheKey("Title"), txtTitle.Text);
            if (ddlDeliveryType.SelectedIndex > 0)
                _objDelivery.Add(CommonMethods.CacheKey("Delivery"), ddlDeliveryType.SelectedValue);


            if (rdtStartDate.SelectedDate.HasValue)
                _objStartDate.Add(CommonMethods.CacheKey("StartDate"), rdtStartDate.SelectedDate);

            if (rdtExpiryDate.SelectedDate.HasValue)
                _objExpiryDate.Add(CommonMethods.CacheKey("ExpiryDate"), rdtExpiryDate.SelectedDate);


            if (ddlAlertOn.SelectedIndex > 0)
                _objAlertOn.Add(CommonMethods.CacheKey("AlertOn"), ddlAlertOn.SelectedValue);
        }

        private void RefreshUrl()
        {
            // Menus and groups are rebuilt from the M and S query values, which int.Parse requires
            // to be present and numeric.
            UXUtilities.Refresh(new LinkButton[] { btnSearch });
            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"]));
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));
        }
        private void ControlFieldListingGrid()
        {

            // Hhide "1" shows the criteria table tbCri and the hide link and hides the show link;
            // any other value collapses the table and shows the show link.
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
            // A result of 0 means no saved setting, so the grid keeps its declared page size.
            int _screenSettings = UXUtilities.SelectScreenSettings(_screenName, _userId);
            if (_screenSettings != 0)
                RadGrid1.PageSize = _screenSettings;

        }

        #endregion
        #region Cache Managers
        /// <summary>
        /// Each filter has its own manager from CacheFactory.GetCacheManager; all use
        /// CommonMethods.CacheKey with a fixed name as the key, and values outlive the request so
        /// filters can be restored later.
        /// </summary>
        ICacheManager _objTitle = CacheFactory.GetCacheManager();
        ICacheManager _objDelivery = CacheFactory.GetCacheManager();
        ICacheManager _objStartDate = CacheFactory.GetCacheManager();
        ICacheManager _objExpiryDate = CacheFactory.GetCacheManager();
        ICacheManager _objAlertOn = CacheFactory.GetCacheManager();


        #endregion
    }
}
