/*
 * Lists hiring requests filtered by department, section, location, employee type, job, status and
 * request id, and marks the ones where the signed-in user is an actor in the request's workflow.
 * On the first request the page checks view rights, sets up the master page, fills the filter
 * combo boxes and restores the saved selections. A search runs SearchCriteia, which builds a WHERE
 * fragment from the filters, fetches the rows and adds derived status and day-count columns.
 * CheckWorkFlow and BindSearchGrid then copy only the rows the user can act on into _dsSearch,
 * which lives in view state and feeds the grid. Each search saves the selections to
 * CommonMethods.UserContext so the next first load can restore them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Text;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.TND.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
using System.Text;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC;
using Telerik.Web.UI;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class RequestTracking : BaseClass
    {
        string _root = VirtualPathUtility.ToAbsolute("~");
        /// <summary>
        /// Value "1" or "2" shows combo text as "(code) title" and "3" or "4" shows it as "title
        /// (code)". Values "1" and "4" sort by code, and "2" and "3" sort by title. Example: code
        /// HR and title Human Resources with "3" shows "Human Resources (HR)", sorted by title.
        /// </summary>
        string _ddlSortOrder = ConfigurationManager.AppSettings["DropDownSortingOrder"];
        /// <summary>
        /// Holds the filtered grid rows across postbacks in ViewState, including the ACTIONREQURIED
        /// marker column. It is null until SearchCriteia first assigns it.
        /// </summary>
        public DataSet _dsSearch
        {
            get
            {
                DataSet ds = (DataSet)ViewState["dsSearch"];
                return ds == null ? (DataSet)null : ds;
            }
            set
            {
                ViewState["dsSearch"] = value;
            }
        }
        #region Events

        /// <summary>
        /// Postbacks return at once, so the combos keep their posted selections and the grid gets
        /// its data through the search and grid events instead. Populateform must run before
        /// FillAllDropDowns, because the items have to exist before saved values can be applied to
        /// them.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Page.IsPostBack)
                return;

            // Session["User"] must hold a dictionary with a "Token" entry, otherwise this line
            // throws before anything is set up.
            UXUtilities.CanView(((Dictionary<string, string>)Session["User"])["Token"], "99f3d29d-60cb-4957-be24-d4a48170abb5", this.Request.QueryString.ToString());
            OnLoad();
            Populateform();
            FillAllDropDowns();
            // A Track value preloads the request id box before the grid binds, so a search run for
            // this bind filters on that id.
            if (!string.IsNullOrEmpty(Request.QueryString["Track"]))
            {
                TXT_REQID.Text = Request.QueryString["Track"].ToString();
                RadGrid1.DataBind();

            }
            ShowHideFilter();
            UXUtilities.Refresh(btnSearch, NewRequest);
        }

        #region Buttons
        /// <summary>
        /// An unauthorized user gets no search and no message. Only the menu refresh at the end
        /// runs. The grid's data source is set by SearchCriteia before DataBind.
        /// </summary>
        protected void Search_Click(object sender, EventArgs e)
        {

            try
            {
                if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "9a6522e4-2b46-4801-86c3-b6dec509d5bb"))
                {
                    lblMessage.Text = string.Empty;
                    imgerror.Visible = false;
                    imgsuccess.Visible = false;
                    SearchCriteia();
                    ShowHideFilter();
                    RadGrid1.DataBind();
                    ControlMyActionControls();
                }
            }
            catch (Exception ex)
            {
                // GetExceptionMessage may map the raw text to a display message. When it returns
                // null, the raw exception text is shown instead.
                string exceptionMessage = Utilities.GetExceptionMessage(ex.Message);
                if (exceptionMessage != null)
                    Utilities.SetMessage(lblMessage, exceptionMessage, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
            // This runs on both success and failure. It parses the M and S query values, which
            // must be present and numeric.
            RefreshUrl();
        }

        protected void NewRequest_Click(object sender, EventArgs e)
        {
            // M=0 and S=1 open the request page in the mode used for a new request. The session
            // token is carried along in sys.
            Response.Redirect("HiringRequest.aspx?M=0&S=1&sys=" + ((Dictionary<string, string>)Session["User"])["Token"] + "");
        }
        #endregion

        #region Grid Events

        /// <summary>
        /// Explicit rebinds are skipped because Search_Click has already set the data source. Other
        /// rebind reasons, such as paging or sorting, rerun the full search and rebuild _dsSearch.
        /// </summary>
        protected void RadGrid1_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            if (e.RebindReason == GridRebindReason.ExplicitRebind)
                return;
            SearchCriteia();
            ControlMyActionControls();
        }

        protected void RadGrid_DeleteRecord(object source, GridCommandEventArgs e)
        {
            try
            {
                GridDataItem item = e.Item as GridDataItem;
                // The key comes from the grid's DataKeyValues, so REQ_ID must be listed among the
                // MasterTableView's data key names.
                string myKey = ((Hashtable)item.OwnerTableView.DataKeyValues[item.ItemIndex])["REQ_ID"].ToString();
                // The status is read from the rendered REQ_STATUS cell text, so that column must
                // show the numeric code; any other text makes Convert throw, and the error goes to
                // the catch below.
                RequestStatus reqStatus = (RequestStatus)Convert.ToInt16(((GridEditableItem)item)["REQ_STATUS"].Text);
                // Only a Drafted request is removed; any other status raises the message shown to
                // the user.
                if (reqStatus == RequestStatus.Drafted)
                {
                    IBLRequest blReq = RecruitmentBLFactory.GetRequest();

                    IEnvelope envelope = new Envelope();
                    RequestSchema Request = new RequestSchema();
                    Request.RequestID = int.Parse(myKey);
                    envelope.SetMaster(Request);

                    int iResult = blReq.Remove(envelope);
                    if (iResult > 0)
                    {

                    }
                }
                else
                    throw new Exception("Only Drafted request can be deleted.");
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                string exceptionMessage = Utilities.GetExceptionMessage(ex.Message);
                if (exceptionMessage != null)
                    Utilities.SetMessage(lblMessage, exceptionMessage, MessageType.Error);
                else
                {
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    // Untranslated messages are cut to their first 60 characters; a 75-character
                    // message keeps characters 0 to 59.
                    if (lblMessage.Text.Length > 60)
                        lblMessage.Text = lblMessage.Text.Substring(0, 60);
                }
            }
            RefreshUrl();
        }

        protected void HiringRequestOnItemDataBound(Object source, GridItemEventArgs e)
        {
            if (e.Item is GridDataItem)
            {
                GridDataItem dataBoundItem = (GridDataItem)e.Item;
                // Each edit button posts to the request page in edit mode, M=1, with the row's
                // REQ_ID. The page's S query value must be numeric, or int.Parse throws while the
                // grid binds.
                ImageButton btnEdit = (ImageButton)e.Item.FindControl("lnkEdit");
                if (btnEdit != null)
                    btnEdit.PostBackUrl = "HiringRequest.aspx?id=" + ((GridEditableItem)dataBoundItem)["REQ_ID"].Text + "&M=1&s=" + int.Parse(Request.QueryString["S"]) + "&sys=" + ((Dictionary<string, string>)Session["User"])["Token"] + "";

            }
        }

        #endregion
        #endregion

        #region Methods

        /// <summary>
        /// Applies the values stored in CommonMethods.UserContext to the combos. It runs after
        /// their items are bound, so each stored value can match an item.
        /// </summary>
        private void FillAllDropDowns()
        {
            CommonMethods.FillDropDown(ddlDepartment, CommonMethods.UserContext.Department);
            CommonMethods.FillDropDown(ddlSection, CommonMethods.UserContext.Section);
            CommonMethods.FillDropDown(ddlLocation, CommonMethods.UserContext.Location);
            CommonMethods.FillDropDown(ddlRequestStatus, CommonMethods.UserContext.RequestStatus);
            CommonMethods.FillDropDown(ddlEmployeeType, CommonMethods.UserContext.EmployeeType);
            CommonMethods.FillDropDown(ddlJobPosition, CommonMethods.UserContext.JobRequest);
        }
        private void ShowHideFilter()
        {
            // A setting of "0" collapses the filter row. Any other value, including a missing
            // setting, leaves it as is and makes the filter menu visible.
            string GridFilter = ConfigurationManager.AppSettings["GriFilter"];
            if (GridFilter == "0")
            {
                RadGrid1.MasterTableView.IsFilterItemExpanded = false;
            }
            else
                RadGrid1.FilterMenu.Visible = true;
        }
        /// <summary>
        /// The master page must contain the contenttitle and contentcolumn controls, or the casts
        /// return null and the next lines throw. Menus are shown for the REC module and the
        /// Requisition sub-module, using the S query value.
        /// </summary>
        private void OnLoad()
        {
            HtmlGenericControl contentTitle = (HtmlGenericControl)Master.FindControl("contenttitle");
            contentTitle.InnerText = "Request Tracking";


            HtmlGenericControl contentColumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
            contentColumn.Visible = true;

            UXUtilities.ShowMenus(Master, Global.Module.REC, int.Parse(Request.QueryString["S"]), (int)SubModule.Requisition);
            UXUtilities.ShowGroups(Master, Global.Module.REC);

        }
        private void BindData()
        {
            IBLOperations BL = RecruitmentBLFactory.GetRequest();
            DataSet dsGetAll = (DataSet)BL.GetAll(RecordStatus.All).GetMaster();
        }

        /// <summary>
        /// Fills five combos the same way: fetch the list, add a computed Desc column, sort a
        /// DataView by the configured order, bind Desc as text and the id as value, then insert a
        /// placeholder. The request status combo is not filled here.
        /// </summary>
        private void Populateform()
        {

            IBLOperations BLdepartment = SetupBLFactory.GetDepartment();
            DataSet dsdepartment = (DataSet)BLdepartment.GetAll(RecordStatus.All).GetMaster();
            // Desc is a DataColumn expression column, so the table computes its text from the code
            // and title columns of each row; no loop over rows is needed.
            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                dsdepartment.Tables[0].Columns.Add("Desc", typeof(string), "'('+ DPT_CODE + ')'+ ' ' + DPT_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                dsdepartment.Tables[0].Columns.Add("Desc", typeof(string), "DPT_TITLE + ' ' + '('+ DPT_CODE +')'");
            DataView dv = new DataView();
            dv.Table = dsdepartment.Tables[0];
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                dv.Sort = "DPT_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                dv.Sort = "DPT_TITLE";
            ddlDepartment.DataSource = dv;
            ddlDepartment.DataTextField = "Desc";
            ddlDepartment.DataValueField = "DPT_ID";
            ddlDepartment.DataBind();
            // The placeholder sits at index 0 with value "0". The search methods treat
            // SelectedIndex 0 as no filter, so it must stay first.
            ddlDepartment.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));


            IBLOperations BLemployee = SetupBLFactory.GetEmployeeType();
            DataSet dsemployee = (DataSet)BLemployee.GetAll(RecordStatus.All).GetMaster();
            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                dsemployee.Tables[0].Columns.Add("Desc", typeof(string), "'('+ EMT_CODE +')' + ' ' + EMT_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                dsemployee.Tables[0].Columns.Add("Desc", typeof(string), "EMT_TITLE + ' ' + '('+ EMT_CODE +')'");
            DataView dv1 = new DataView();
            dv1.Table = dsemployee.Tables[0];
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                dv1.Sort = "EMT_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                dv1.Sort = "EMT_TITLE";
            ddlEmployeeType.DataSource = dv1;
            ddlEmployeeType.DataTextField = "Desc";
            ddlEmployeeType.DataValueField = "EMT_ID";
            ddlEmployeeType.DataBind();
            ddlEmployeeType.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));

            IBLOperations BLLocation = SetupBLFactory.GetLocation();
            DataSet dslocation = (DataSet)BLLocation.GetAll(RecordStatus.All).GetMaster();
            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                dslocation.Tables[0].Columns.Add("Desc", typeof(string), "'('+LOC_CODE +')'+ ' ' + LOC_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                dslocation.Tables[0].Columns.Add("Desc", typeof(string), "LOC_TITLE + ' ' +'('+ LOC_CODE+')'");
            DataView dv2 = new DataView();
            dv2.Table = dslocation.Tables[0];
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                dv2.Sort = "LOC_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                dv2.Sort = "LOC_TITLE";
            ddlLocation.DataSource = dv2;
            ddlLocation.DataTextField = "Desc";
            ddlLocation.DataValueField = "LOC_ID";
            ddlLocation.DataBind();
            ddlLocation.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));

            IBLOperations BLsec = SetupBLFactory.GetSection();
            DataSet dssec = (DataSet)BLsec.GetAll(RecordStatus.All).GetMaster();
            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                dssec.Tables[0].Columns.Add("Desc", typeof(string), " '('+ SEC_CODE + ')' +' ' + SEC_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                dssec.Tables[0].Columns.Add("Desc", typeof(string), "SEC_TITLE + ' ' + '(' + SEC_CODE+')'");
            DataView dv3 = new DataView();
            dv3.Table = dssec.Tables[0];
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                dv3.Sort = "SEC_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                dv3.Sort = "SEC_TITLE";
            ddlSection.DataSource = dv3;
            ddlSection.DataTextField = "Desc";
            ddlSection.DataValueField = "SEC_ID";
            ddlSection.DataBind();
            ddlSection.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));

            // The job list takes only active job descriptions, while the other lists take records
            // of every status.
            IBLJobDescription jd = ProfileBLFactory.GetJobDescription();
            DataSet dssec1 = (DataSet)jd.GetAllActiveJD().GetMaster();
            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                dssec1.Tables[0].Columns.Add("Desc", typeof(string), " '('+ JD_CODE + ')' +' ' + JD_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                dssec1.Tables[0].Columns.Add("Desc", typeof(string), "JD_TITLE + ' ' + '(' + JD_CODE+')'");
            DataView dv4 = new DataView();
            dv4.Table = dssec1.Tables[0];
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                dv4.Sort = "JD_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                dv4.Sort = "JD_TITLE";
            ddlJobPosition.DataSource = dv4;
            ddlJobPosition.DataTextField = "Desc";
            ddlJobPosition.DataValueField = "JD_ID";
            ddlJobPosition.DataBind();
            ddlJobPosition.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));



        }
        /// <summary>
        /// Saves the current selections so the next first load can restore them. The placeholder
        /// stores "0".
        /// </summary>
        private void ChangeDropDownValues()
        {
            CommonMethods.UserContext.Department = ddlDepartment.SelectedValue;
            CommonMethods.UserContext.Section = ddlSection.SelectedValue;
            CommonMethods.UserContext.Location = ddlLocation.SelectedValue;
            CommonMethods.UserContext.RequestStatus = ddlRequestStatus.SelectedValue;
            CommonMethods.UserContext.EmployeeType = ddlEmployeeType.SelectedValue;
            CommonMethods.UserContext.JobPosition = ddlJobPosition.SelectedValue;
        }

        /// <summary>
        /// Builds a typed RequestSchema filter from the same controls that SearchCriteia uses. If
        /// no filter is chosen, it fetches every request instead of querying by criteria.
        /// </summary>
        private void getRequestTrack()
        {
            ChangeDropDownValues();
            RequestSchema Request = new RequestSchema();
            bool isSearchAll = true;
            if (ddlDepartment.SelectedIndex > 0)
            {
                isSearchAll = false;
                Request.DepartmentID = ddlDepartment.SelectedValue;
            }
            if (ddlSection.SelectedIndex > 0)
            {
                isSearchAll = false;
                Request.SectionID = ddlSection.SelectedValue;
            }
            if (ddlLocation.SelectedIndex > 0)
            {
                isSearchAll = false;
                Request.LocationID = ddlLocation.SelectedValue;
            }
            if (ddlRequestStatus.SelectedIndex > 0)
            {
                isSearchAll = false;
                Request.RequestStatusID = Convert.ToInt32(ddlRequestStatus.SelectedValue);
            }
            if (ddlEmployeeType.SelectedIndex > 0)
            {
                isSearchAll = false;
                Request.EmployeeID = ddlEmployeeType.SelectedValue;
            }
            if (ddlJobPosition.SelectedIndex > 0)
            {
                isSearchAll = false;
                Request.JobID = ddlJobPosition.SelectedValue;
            }
            if (!string.IsNullOrEmpty(TXT_REQID.Text))
            {
                isSearchAll = false;
                // The request id box must hold an integer, or int.Parse throws.
                Request.RequestID = int.Parse(TXT_REQID.Text);
            }


            IBLRequest BL = RecruitmentBLFactory.GetRequest();

            IEnvelope envelopeObj = new Envelope();
            DataSet dsGetAll = new DataSet();
            if (isSearchAll)
            {
                dsGetAll = (DataSet)BL.GetAll(RecordStatus.All).GetMaster();


            }
            else
            {
                envelopeObj.SetMaster(Request);
                dsGetAll = (DataSet)BL.GetByCriteria(envelopeObj).GetMaster();
            }

            // The ACTION column is added only when the first table has rows, so an empty result
            // keeps its original columns.
            if (dsGetAll != null)
                if (dsGetAll.Tables.Count > 0)
                    if (dsGetAll.Tables[0].Rows.Count > 0)
                    {

                        dsGetAll.Tables[0].Columns.Add("ACTION");

                        foreach (DataRow Dr in dsGetAll.Tables[0].Rows)
                        {
                            // A status code outside these eight cases leaves ACTION as DBNull.
                            switch (Convert.ToInt16(Dr["REQ_STATUS"]))
                            {
                                case (int)RequestStatus.Drafted:
                                    Dr["ACTION"] = "Drafted";
                                    break;
                                case (int)RequestStatus.Submitted:
                                    Dr["ACTION"] = "Submited";
                                    break;
                                case (int)RequestStatus.Hold:
                                    Dr["ACTION"] = "Hold";
                                    break;
                                case (int)RequestStatus.Approved:
                                    Dr["ACTION"] = "Approved";
                                    break;
                                case (int)RequestStatus.Rejected:
                                    Dr["ACTION"] = "Rejected";
                                    break;
                                case (int)RequestStatus.Return:
                                    Dr["ACTION"] = "Return";
                                    break;
                                case (int)RequestStatus.Published:
                                    Dr["ACTION"] = "Published";
                                    break;
                                case (int)RequestStatus.Closed:
                                    Dr["ACTION"] = "Closed";
                                    break;
                            }
                        }
                    }

            RadGrid1.DataSource = dsGetAll;

        }

        /// <summary>
        /// Doubles every single quote so the value stays inside a quoted SQL literal: O'Neil
        /// becomes O''Neil. Null is returned as null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Builds SQL condition text over the req1 and req2 aliases. Every piece ends in " AND " so
        /// the next piece can follow. The text closes with the opening of a subquery on the highest
        /// REQ_SEQUENCE and is passed as the StringBuilder itself inside the envelope. The rows are
        /// then narrowed to the user's workflow rows, and the grid is pointed at them.
        /// </summary>
        private void SearchCriteia()
        {
            ChangeDropDownValues();
            StringBuilder sb = new StringBuilder();
            if (ddlDepartment.SelectedIndex > 0)
            {
                sb.Append("req1.DPT_ID='" + EscapeSql(ddlDepartment.SelectedValue) + "' AND ");
            }
            if (ddlSection.SelectedIndex > 0)
            {
                sb.Append("req1.SEC_ID='" + EscapeSql(ddlSection.SelectedValue) + "' AND ");
            }
            if (ddlLocation.SelectedIndex > 0)
            {
                sb.Append("req1.LOC_ID='" + EscapeSql(ddlLocation.SelectedValue) + "' AND ");
            }

            if (ddlEmployeeType.SelectedIndex > 0)
            {
                sb.Append("req1.EMT_ID='" + EscapeSql(ddlEmployeeType.SelectedValue) + "' AND ");
            }
            if (ddlJobPosition.SelectedIndex > 0)
            {
                sb.Append("req1.JD_ID='" + EscapeSql(ddlJobPosition.SelectedValue) + "' AND ");
            }
            if (!string.IsNullOrEmpty(TXT_REQID.Text))
            {
                // int.Parse both checks the id as an integer and writes it unquoted.
                sb.Append("req1.REQ_ID=" + int.Parse(TXT_REQID.Text) + " AND ");
            }

            // With My Actions checked, the status, action-user and date conditions are added only
            // when a status is selected. Checking the box with no status adds none of them.
            if (chkMyActions.Checked)
            {
                if (ddlRequestStatus.SelectedIndex > 0)
                {
                    // The current option tests the request's own req1.REQ_STATUS. The other option
                    // tests the action row's req2.REQ_ACTION, and both tie the action row to the
                    // current user.
                    if (rdbMyCurrent.Checked)
                    {
                        // Status choices "8" and "9" both map to status 8 and are told apart by
                        // REQ_HIREDEMP. "8" requires 1, while "9" accepts 0, NULL or empty.
                        if (ddlRequestStatus.SelectedValue == "8")
                            sb.Append("req1.REQ_STATUS =8 AND req1.REQ_HIREDEMP=1 AND req2.REQ_ACTION_BY='" + EscapeSql(Utilities.CurrentUserID) + "'  AND ");
                        else if (ddlRequestStatus.SelectedValue == "9")
                            sb.Append("req1.REQ_STATUS =8 AND (req1.REQ_HIREDEMP=0 OR req1.REQ_HIREDEMP IS NULL OR req1.REQ_HIREDEMP='') AND req2.REQ_ACTION_BY='" + EscapeSql(Utilities.CurrentUserID) + "' AND ");
                        else
                            sb.Append("req1.REQ_STATUS =" + Convert.ToInt32(ddlRequestStatus.SelectedValue) + " AND req2.REQ_ACTION_BY='" + EscapeSql(Utilities.CurrentUserID) + "' AND ");
                    }
                    else
                    {
                        if (ddlRequestStatus.SelectedValue == "8")
                            sb.Append("req2.REQ_ACTION =8 AND req1.REQ_HIREDEMP=1  AND req2.REQ_ACTION_BY='" + EscapeSql(Utilities.CurrentUserID) + "'  AND ");
                        else if (ddlRequestStatus.SelectedValue == "9")
                            sb.Append("req2.REQ_ACTION =8 AND (req1.REQ_HIREDEMP=0 OR req1.REQ_HIREDEMP IS NULL OR req1.REQ_HIREDEMP='')  AND req2.REQ_ACTION_BY='" + EscapeSql(Utilities.CurrentUserID) + "'  AND ");
                        else
                            sb.Append("req2.REQ_ACTION =" + Convert.ToInt32(ddlRequestStatus.SelectedValue) + " AND req2.REQ_ACTION_BY='" + EscapeSql(Utilities.CurrentUserID) + "' AND ");
                    }
                    // An empty picker gives a null SelectedDate, which Convert.ToDateTime turns
                    // into DateTime.MinValue, the same value the "01-01-0001" literal stands for.
                    DateTime fromdatetime = new DateTime();
                    DateTime todateTime = new DateTime();
                    fromdatetime = Convert.ToDateTime(rdpActionDateForm.SelectedDate);
                    todateTime = Convert.ToDateTime(rdpActionDateTo.SelectedDate);
                    // With both dates set, BETWEEN covers from-date to to-date, each at midnight.
                    // With one set, that single day is covered: for day D the text is >= D and <
                    // D+1. Dates are written as dd/MMM/yyyy.
                    if (fromdatetime != Convert.ToDateTime("01-01-0001") && todateTime != Convert.ToDateTime("01-01-0001"))
                    {
                        sb.Append("REQ2.REQ_ACTION_DATETIME Between '" + Convert.ToDateTime(rdpActionDateForm.SelectedDate).ToString("dd/MMM/yyyy") + "' AND  '" + Convert.ToDateTime(rdpActionDateTo.SelectedDate).ToString("dd/MMM/yyyy") + "' AND  ");
                    }
                    else
                    {
                        if (fromdatetime != Convert.ToDateTime("01-01-0001"))
                        {
                            sb.Append("REQ2.REQ_ACTION_DATETIME >= '" + Convert.ToDateTime(rdpActionDateForm.SelectedDate).ToString("dd/MMM/yyyy") + "' AND REQ2.REQ_ACTION_DATETIME < '" + Convert.ToDateTime(rdpActionDateForm.SelectedDate).AddDays(1).ToString("dd/MMM/yyyy") + "' AND ");
                        }
                        // If only the to-date is set, the range covers that single day, just as a
                        // lone from-date does.
                        if (todateTime != Convert.ToDateTime("01-01-0001"))
                        {
                            sb.Append("REQ2.REQ_ACTION_DATETIME >= '" + Convert.ToDateTime(rdpActionDateTo.SelectedDate).ToString("dd/MMM/yyyy") + "' AND REQ2.REQ_ACTION_DATETIME < '" + Convert.ToDateTime(rdpActionDateTo.SelectedDate).AddDays(1).ToString("dd/MMM/yyyy") + "' AND ");
                        }
                    }
                }
            }
            else
            {
                if (ddlRequestStatus.SelectedIndex > 0)
                {
                    // Without My Actions, the status filter applies to req1 only, with the same
                    // mapping of 8 and 9 onto REQ_HIREDEMP.
                    if (ddlRequestStatus.SelectedValue == "8")
                        sb.Append("req1.REQ_STATUS =8 AND req1.REQ_HIREDEMP=1  AND ");

                    else if (ddlRequestStatus.SelectedValue == "9")
                        sb.Append("req1.REQ_STATUS =8 AND (req1.REQ_HIREDEMP=0 OR req1.REQ_HIREDEMP IS NULL OR req1.REQ_HIREDEMP='') AND ");

                    else
                        sb.Append("req1.REQ_STATUS =" + Convert.ToInt32(ddlRequestStatus.SelectedValue) + " AND ");
                }

            }
            sb.Append(" req2.REQ_SEQUENCE = (select MAX(max_seq.REQ_SEQUENCE) ");




            IBLRequest BL = RecruitmentBLFactory.GetRequest();

            IEnvelope envelopeObj = new Envelope();
            DataSet dsGetAll = new DataSet();

            envelopeObj.SetMaster(sb);
            dsGetAll = (DataSet)BL.GetAnalyticalRequestPanelByCriteria(envelopeObj).GetMaster();

            // The derived columns are added only when rows exist; the Clone below copies whichever
            // schema results.
            if (dsGetAll.Tables.Count > 0)
                if (dsGetAll.Tables[0].Rows.Count > 0)
                {
                    dsGetAll.Tables[0].Columns.Add("ACTION");
                    dsGetAll.Tables[0].Columns.Add("DUEDAYS");
                    dsGetAll.Tables[0].Columns.Add("OVERDAYS");

                    foreach (DataRow Dr in dsGetAll.Tables[0].Rows)
                    {
                        // Day counts use whole days, truncated. A joining date 10.7 days ahead
                        // gives DUEDAYS 10 and OVERDAYS 0. A date 3.2 days past gives OVERDAYS 3
                        // and DUEDAYS 0. A null date leaves both as DBNull.
                        if (!System.DBNull.Value.Equals(Dr["REQ_EXP_JOINING"]))
                        {
                            DateTime ExpJoinDate = Convert.ToDateTime(Dr["REQ_EXP_JOINING"]);
                            if (ExpJoinDate > DateTime.Now)
                            {
                                TimeSpan duedays = ExpJoinDate.Subtract(DateTime.Now);
                                int days = duedays.Days;
                                Dr["DUEDAYS"] = days;
                                Dr["OVERDAYS"] = 0;
                            }
                            else if (ExpJoinDate < DateTime.Now)
                            {
                                TimeSpan overdays = DateTime.Now.Subtract(ExpJoinDate);
                                int days = overdays.Days;
                                Dr["OVERDAYS"] = days;
                                Dr["DUEDAYS"] = 0;
                            }
                            else
                            {
                                Dr["DUEDAYS"] = 0;
                                Dr["OVERDAYS"] = 0;
                            }

                        }
                        // Same code-to-text mapping as getRequestTrack; unmatched codes leave
                        // ACTION as DBNull.
                        switch (Convert.ToInt16(Dr["REQ_STATUS"]))
                        {
                            case (int)RequestStatus.Drafted:
                                Dr["ACTION"] = "Drafted";
                                break;
                            case (int)RequestStatus.Submitted:
                                Dr["ACTION"] = "Submited";
                                break;
                            case (int)RequestStatus.Hold:
                                Dr["ACTION"] = "Hold";
                                break;
                            case (int)RequestStatus.Approved:
                                Dr["ACTION"] = "Approved";
                                break;
                            case (int)RequestStatus.Rejected:
                                Dr["ACTION"] = "Rejected";
                                break;
                            case (int)RequestStatus.Return:
                                Dr["ACTION"] = "Return";
                                break;
                            case (int)RequestStatus.Published:
                                Dr["ACTION"] = "Published";
                                break;
                            case (int)RequestStatus.Closed:
                                Dr["ACTION"] = "Closed";
                                break;
                        }
                    }
                }
            // Clone copies only the schema, so _dsSearch starts empty with every search column
            // plus the marker. The result must contain at least one table.
            _dsSearch = dsGetAll.Clone();
            _dsSearch.Tables[0].Columns.Add("ACTIONREQURIED");


            // Each result row is checked against its workflow. Only rows where the current user is
            // an actor are copied into _dsSearch.
            foreach (DataRow dr in dsGetAll.Tables[0].Rows)
            {
                CheckWorkFlow(Convert.ToInt32(dr["REQ_ID"]), dr["WF_ID"].ToString(), dr["REQ_CURRENTSTAGE"].ToString(), dr["REQ_ACTION_BY"].ToString(), dr);
            }
            // The grid binds to the default view, not the table, so this descending sort on the
            // marker is what orders the rows it shows.
            _dsSearch.Tables[0].DefaultView.Sort = "ACTIONREQURIED desc";
            RadGrid1.DataSource = _dsSearch.Tables[0].DefaultView;
        }
        /// <summary>
        /// Walks stages 1 to WF_NOOFSTAGES of the request's workflow and reads each stage's actor
        /// type: "0" is the immediate boss of _userId, "1" is the stage's specific employees, and
        /// "2" is role holders for this request. When the current user is in that set, the row is
        /// added with stage number i. On the last stage, the row is also added when the user is
        /// REQ_ACTION_BY of the minimum record. One request can therefore be added several times,
        /// and the loop at the end collapses those copies.
        /// </summary>
        private void CheckWorkFlow(int ReqId, string _wfId, string _currstage, string _userId, DataRow dr)
        {
            IBLRequest BL = RecruitmentBLFactory.GetRequest();
            DataSet dsData = (DataSet)BL.GetMinRequestRecord(ReqId).GetMaster();
            DataSet dsWFStages = CommonMethods.GetWorkFlowByID(_wfId);
            if (dsWFStages.Tables[0].Rows.Count > 0)
            {
                // The stage count is read again on every pass; stage numbers start at 1.
                for (int i = 1; i <= Convert.ToInt32(dsWFStages.Tables[0].Rows[0]["WF_NOOFSTAGES"]); i++)
                {
                    DataSet dsWF_Stages = CommonMethods.GetWorkFlowStagesByWFAndCurrentStage(_wfId, i);
                    if (dsWF_Stages.Tables[0].Rows.Count > 0)
                    {
                        string _stageNo = dsWF_Stages.Tables[0].Rows[0]["WSG_ID"].ToString();
                        switch (dsWF_Stages.Tables[0].Rows[0]["WSG_ACTORS"].ToString())
                        {
                            case "0"://Immediate Manager
                                DataSet dsImmdiateMgr = CommonMethods.GetImmediateBossByUserID(_userId);
                                if (dsImmdiateMgr.Tables[0].Rows.Count > 0)
                                {
                                    // The filter puts the current user id inside quotes. Select is
                                    // run twice, once to test for a match and once to take the
                                    // first matching row.
                                    DataRow drSelect = dsImmdiateMgr.Tables[0].Select("USER_ID = '" + CommonMethods.UserContext.UserID + "'").Length > 0 ? dsImmdiateMgr.Tables[0].Select("USER_ID = '" + CommonMethods.UserContext.UserID + "'")[0] : null;
                                    if (drSelect != null)
                                    {
                                        // The ids are compared case-insensitively by lowercasing
                                        // both sides.
                                        if (CommonMethods.UserContext.UserID.ToLower() == drSelect["USER_ID"].ToString().ToLower())
                                            BindSearchGrid(dr, Convert.ToInt32(_currstage), i);
                                    }
                                    else if (dsData.Tables[0].Rows.Count > 0 && i == Convert.ToInt32(dsWFStages.Tables[0].Rows[0]["WF_NOOFSTAGES"]))
                                    {
                                        string _USERID = dsData.Tables[0].Rows[0]["REQ_ACTION_BY"].ToString();
                                        if (CommonMethods.UserContext.UserID.ToLower() == _USERID.ToLower())
                                            BindSearchGrid(dr, Convert.ToInt32(_currstage), i);
                                    }
                                }
                                break;
                            case "1"://Specific Employee
                                DataSet dsSpecEmp = CommonMethods.GetSpecificEmployee(_stageNo);
                                if (dsSpecEmp.Tables[0].Rows.Count > 0)
                                {
                                    DataRow drSpecEmp = dsSpecEmp.Tables[0].Select("USER_ID = '" + CommonMethods.UserContext.UserID + "'").Length > 0 ? dsSpecEmp.Tables[0].Select("USER_ID = '" + CommonMethods.UserContext.UserID + "'")[0] : null;
                                    if (drSpecEmp != null)
                                    {
                                        string _USERID = drSpecEmp["USER_ID"].ToString();
                                        if (CommonMethods.UserContext.UserID.ToLower() == _USERID.ToLower())
                                            BindSearchGrid(dr, Convert.ToInt32(_currstage), i);
                                    }
                                    else if (dsData.Tables[0].Rows.Count > 0 && i == Convert.ToInt32(dsWFStages.Tables[0].Rows[0]["WF_NOOFSTAGES"]))
                                    {
                                        string _USERID = dsData.Tables[0].Rows[0]["REQ_ACTION_BY"].ToString();
                                        if (CommonMethods.UserContext.UserID.ToLower() == _USERID.ToLower())
                                            BindSearchGrid(dr, Convert.ToInt32(_currstage), i);
                                    }
                                }
                                break;
                            case "2"://Specific Emp Role
                                DataSet dsSpecRoles = CommonMethods.GetSpecificRoles(_stageNo, ReqId.ToString(), "HiringRequest");
                                if (dsSpecRoles.Tables[0].Rows.Count > 0)
                                {
                                    DataRow drSpecRole = dsSpecRoles.Tables[0].Select("USER_ID = '" + CommonMethods.UserContext.UserID + "'").Length > 0 ? dsSpecRoles.Tables[0].Select("USER_ID = '" + CommonMethods.UserContext.UserID + "'")[0] : null;
                                    if (drSpecRole != null)
                                    {
                                        string _USERID = drSpecRole["USER_ID"].ToString();
                                        if (CommonMethods.UserContext.UserID.ToLower() == _USERID.ToLower())
                                            BindSearchGrid(dr, Convert.ToInt32(_currstage), i);
                                    }
                                    else if (dsData.Tables[0].Rows.Count > 0 && i == Convert.ToInt32(dsWFStages.Tables[0].Rows[0]["WF_NOOFSTAGES"]))
                                    {
                                        string _USERID = dsData.Tables[0].Rows[0]["REQ_ACTION_BY"].ToString();
                                        if (CommonMethods.UserContext.UserID.ToLower() == _USERID.ToLower())
                                            BindSearchGrid(dr, Convert.ToInt32(_currstage), i);
                                    }
                                }
                                break;
                            default:
                                break;
                        }

                        // This check runs for every actor type, including unknown ones. On the
                        // last stage it adds the row again when the current user took the recorded
                        // action, even if a case above already added it.
                        if (dsData.Tables[0].Rows.Count > 0 && i == Convert.ToInt32(dsWFStages.Tables[0].Rows[0]["WF_NOOFSTAGES"]))
                        {
                            string _USERID = dsData.Tables[0].Rows[0]["REQ_ACTION_BY"].ToString();
                            if (CommonMethods.UserContext.UserID.ToLower() == _USERID.ToLower())
                                BindSearchGrid(dr, Convert.ToInt32(_currstage), i);
                        }
                    }
                }
            }
            // The clean-up compares only neighbouring rows. Copies of one request are adjacent
            // because each call appends rows for a single request and collapses them before the
            // next. When two neighbours share REQ_ID, the one marked "**" is kept, and i steps
            // back so the same position is checked again. Example: A(blank), A(**), A(blank) first
            // loses row 0, then the trailing blank, leaving A(**).
            if (_dsSearch.Tables[0].Rows.Count > 0)
            {

                for (int i = 0; i < _dsSearch.Tables[0].Rows.Count - 1; i++)
                {
                    DataRow drColl = _dsSearch.Tables[0].Rows[i];
                    if (drColl["REQ_ID"].ToString() == _dsSearch.Tables[0].Rows[i + 1]["REQ_ID"].ToString())
                    {
                        if (drColl["ACTIONREQURIED"].ToString() != "**")
                            _dsSearch.Tables[0].Rows.RemoveAt(i);
                        else
                            _dsSearch.Tables[0].Rows.RemoveAt(i + 1);
                        i--;
                    }
                }


            }
        }

        /// <summary>
        /// Copies a search row into _dsSearch as text. Dates are converted back to DateTime and
        /// copied only when not DBNull, so every named column must exist in both tables.
        /// </summary>
        private void BindSearchGrid(DataRow dr, int _curStage, int _seqNo)
        {
            DataRow drAdd = _dsSearch.Tables[0].NewRow();
            drAdd["REQ_ID"] = dr["REQ_ID"].ToString();
            drAdd["REQ_CURRENTSTAGE"] = dr["REQ_CURRENTSTAGE"].ToString();
            drAdd["WF_ID"] = dr["WF_ID"].ToString();
            drAdd["REQ_ACTION_BY"] = dr["REQ_ACTION_BY"].ToString();
            if (!System.DBNull.Value.Equals(dr["REQ_DATE"]))
                drAdd["REQ_DATE"] = Convert.ToDateTime(dr["REQ_DATE"].ToString());
            drAdd["JD_ID"] = dr["JD_ID"].ToString();
            drAdd["DPT_ID"] = dr["DPT_ID"].ToString();
            drAdd["LOC_ID"] = dr["LOC_ID"].ToString();
            drAdd["SEC_ID"] = dr["SEC_ID"].ToString();
            drAdd["PRJ_ID"] = dr["PRJ_ID"].ToString();
            drAdd["EMT_ID"] = dr["EMT_ID"].ToString();
            drAdd["REQ_JOBS"] = dr["REQ_JOBS"].ToString();
            if (!System.DBNull.Value.Equals(dr["REQ_EXP_JOINING"]))
                drAdd["REQ_EXP_JOINING"] = Convert.ToDateTime(dr["REQ_EXP_JOINING"].ToString());
            drAdd["REQ_EXP_SALARY_FROM"] = dr["REQ_EXP_SALARY_FROM"].ToString();
            drAdd["REQ_EXP_SALARY_TO"] = dr["REQ_EXP_SALARY_TO"].ToString();
            if (!System.DBNull.Value.Equals(dr["REQ_CLOSURE"]))
                drAdd["REQ_CLOSURE"] = Convert.ToDateTime(dr["REQ_CLOSURE"].ToString());
            drAdd["REQ_REMARKS"] = dr["REQ_REMARKS"].ToString();
            drAdd["REQ_STATUS"] = dr["REQ_STATUS"].ToString();
            drAdd["REQ_ACTIVE"] = dr["REQ_ACTIVE"].ToString();
            drAdd["DPT_TITLE"] = dr["DPT_TITLE"].ToString();
            drAdd["EMT_TITLE"] = dr["EMT_TITLE"].ToString();
            drAdd["EMT_CODE"] = dr["EMT_CODE"].ToString();
            drAdd["SEC_TITLE"] = dr["SEC_TITLE"].ToString();
            drAdd["SEC_CODE"] = dr["SEC_CODE"].ToString();
            drAdd["JD_CODE"] = dr["JD_CODE"].ToString();
            drAdd["JD_TITLE"] = dr["JD_TITLE"].ToString();
            drAdd["REQ_ACTION_BY1"] = dr["REQ_ACTION_BY1"].ToString();
            drAdd["REQ_SUBMIT_TO"] = dr["REQ_SUBMIT_TO"].ToString();

            drAdd["TotalApp"] = dr["TotalApp"].ToString();
            drAdd["TotalScheduling"] = dr["TotalScheduling"].ToString();
            drAdd["TotalAssessment"] = dr["TotalAssessment"].ToString();
            drAdd["TotalShortList"] = dr["TotalShortList"].ToString();
            drAdd["TotalRejected"] = dr["TotalRejected"].ToString();
            drAdd["TotalJobOffer"] = dr["TotalJobOffer"].ToString();
            drAdd["TotalHired"] = dr["TotalHired"].ToString();
            drAdd["ACTION"] = dr["ACTION"].ToString();
            drAdd["DUEDAYS"] = dr["DUEDAYS"].ToString();
            drAdd["OVERDAYS"] = dr["OVERDAYS"].ToString();
            // A row is marked "**" only when the stage being checked is the request's current
            // stage and the status is 0, 1, 3 or 5. Example: current stage 2, stage 2, status 1
            // gives "**", while stage 1 gives the spacer. A matching stage with another status
            // leaves the marker DBNull.
            if (_curStage == _seqNo)
            {
                if (dr["REQ_STATUS"].ToString() == "0")
                    drAdd["ACTIONREQURIED"] = "**";
                else if (dr["REQ_STATUS"].ToString() == "1")
                    drAdd["ACTIONREQURIED"] = "**";
                else if (dr["REQ_STATUS"].ToString() == "3")
                    drAdd["ACTIONREQURIED"] = "**";
                else if (dr["REQ_STATUS"].ToString() == "5")
                    drAdd["ACTIONREQURIED"] = "**";

            }
            else
                drAdd["ACTIONREQURIED"] = "&nbsp;&nbsp;&nbsp;";



            _dsSearch.Tables[0].Rows.Add(drAdd);
        }
        /// <summary>
        /// Re-applies the page refresh state and the menus after a postback. M and S must be
        /// numeric query values, or int.Parse throws.
        /// </summary>
        private void RefreshUrl()
        {
            UXUtilities.Refresh(btnSearch, NewRequest);
            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"]));
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));
        }
        /// <summary>
        /// Shows the My Actions row through its inline display style so it follows the check box.
        /// It runs after each search and each grid data request.
        /// </summary>
        private void ControlMyActionControls()
        {
            if (chkMyActions.Checked)
                trMyActions.Style["display"] = "";
            else
                trMyActions.Style["display"] = "none";
        }
        #endregion
    }
}
