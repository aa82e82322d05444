/*
 * Serves an internal phone directory page where users filter employees and see their phone numbers
 * in a grid. On first load it checks view rights, sets the master-page title and menus, fills four
 * lookup combo boxes and restores the user's saved grid page size. Search turns the criteria
 * controls into a filter string, passes it to the employee business layer and sets the returned
 * DataSet on PDGrid; NeedDataSource repeats this for grid-driven rebinds. Row commands switch one
 * row between read labels and edit boxes, and saving writes the four phone fields plus a sync-log
 * record, only for admin-group members. Hidden inputs Hhide and HBrowserTag, whose values
 * round-trip with each postback, decide whether the criteria table shows and how tall the grid is.
 */
#region Imports

using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Text;
using System.Data;
using System.Drawing;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.CORE;

#endregion


namespace TORSADEX.HR.HRIS.UX
{
    public class InternalPhoneDirectory : BaseClass
    {
        #region Controls

        protected System.Web.UI.WebControls.Label lblHeading;
        protected System.Web.UI.UpdatePanel UpdatePanel4;
        protected System.Web.UI.WebControls.Image imgerror;
        protected System.Web.UI.WebControls.Image imgsuccess;
        protected System.Web.UI.WebControls.Label lblMessage;
        /// <summary>
        /// Read by ControlFieldListingGrid: "1" shows the criteria table and the hide link, any
        /// other value collapses them; btnSearch_Click sets it to "0".
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden Hhide;
        /// <summary>
        /// Only the values "Net" and "Micro" change the grid height in ControlFieldListingGrid; any
        /// other value leaves the height unchanged.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden HBrowserTag;
        /// <summary>
        /// Key under which the grid page size is read by SetScreenSettings and saved by
        /// PDGrid_NeedDataSource, per user.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden HScreenName;
        protected System.Web.UI.HtmlControls.HtmlImage imgdelete;
        protected System.Web.UI.WebControls.LinkButton btnSearch;
        protected System.Web.UI.WebControls.LinkButton btnClear;
        protected System.Web.UI.HtmlControls.HtmlAnchor hide;
        protected System.Web.UI.HtmlControls.HtmlAnchor show;
        protected System.Web.UI.HtmlControls.HtmlTable tbCri;
        protected System.Web.UI.WebControls.Label lblEmpcode;
        protected Telerik.Web.UI.RadTextBox txtEmpCode;
        protected System.Web.UI.WebControls.Label lblEmpName;
        protected Telerik.Web.UI.RadTextBox txtEmpName;
        protected System.Web.UI.WebControls.Label lblDepartment;
        protected Telerik.Web.UI.RadComboBox ddlDepartments;
        protected System.Web.UI.WebControls.Label lblLocation;
        protected Telerik.Web.UI.RadComboBox ddlLocation;
        protected System.Web.UI.WebControls.Label lblDesig;
        protected Telerik.Web.UI.RadComboBox ddlDesignation;
        protected System.Web.UI.WebControls.Label lblEmpGrade;
        protected Telerik.Web.UI.RadComboBox ddlEmpGrade;
        protected System.Web.UI.WebControls.Label lblExt;
        protected Telerik.Web.UI.RadTextBox txtExt;
        protected Telerik.Web.UI.RadAjaxLoadingPanel RadAjaxLoadingPanel5;
        protected Telerik.Web.UI.RadAjaxPanel RadAjaxPanel5;
        protected System.Web.UI.WebControls.PlaceHolder PlaceHolder1;
        protected Telerik.Web.UI.RadGrid PDGrid;

        #endregion


        /// <summary>
        /// Read from app settings when the page instance is created. The four lookup loaders use
        /// it: "1" and "2" build the combo text with the code first, "3" and "4" with the title
        /// first; "1" and "4" sort by code, "2" and "3" by title. With code HR and title Payroll,
        /// "1" gives "(HR) Payroll" and "3" gives "Payroll (HR)".
        /// </summary>
        private string _ddlSortOrder = System.Configuration.ConfigurationManager.AppSettings["DropDownSortingOrder"];
        private string root = VirtualPathUtility.ToAbsolute("~");

        #region Page Events
        protected void Page_Load(object sender, EventArgs e)
        {

            // All setup runs only on the first request; postbacks return here, so the combo boxes
            // keep their items and selections from view state instead of being rebound and reset.
            if(Page.IsPostBack)
                return;
           

            // Authenticating the user
            UXUtilities.CanView(Request.QueryString["sys"], "C033E8EA-A630-4622-8E20-A8693F2D08AA", Request.QueryString.ToString());

            // The master-page chrome is set before the combos are filled; OnLoad also parses query
            // value S, so a missing or non-numeric S throws here.
            OnLoad();
            GetDepartments();
            GetLocation();
            GetDesignation();
            GetEmpGrade();
            // Applied before the grid first binds so the saved page size is used for the first
            // page.
            SetScreenSettings(HScreenName.Value, CommonMethods.UserContext.UserID);
            UXUtilities.Refresh(new LinkButton[] { btnSearch});
        }

        /// <summary>
        /// Runs the search only when the user has the search action right; otherwise the thrown
        /// exception is shown in lblMessage by the catch block.
        /// </summary>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            try
            {
                if (UXUtilities.IsAuthorizedForAction(Request.QueryString["sys"], "84F4A2DD-5D77-4D21-A496-33F4487EA947"))
                {
                    // SearchCriteria only sets the grid's data source, so the explicit DataBind
                    // below is what shows the new rows.
                    SearchCriteria();
                    // A search collapses the criteria panel; ControlFieldListingGrid then applies
                    // that and switches the grid to its taller height.
                    Hhide.Value = "0";
                    ControlFieldListingGrid();
                    PDGrid.DataBind();
                    RefreshUrl();
                    // A GriFilter value of "0" collapses the grid's filter row; any other value,
                    // including a missing setting, makes the filter menu visible.
                    string appSettingValue = System.Configuration.ConfigurationManager.AppSettings["GriFilter"];
                    if (appSettingValue == "0")
                    {
                        PDGrid.MasterTableView.IsFilterItemExpanded = false;
                    }
                    else
                    {
                        PDGrid.FilterMenu.Visible = true;
                    }
                }
                else
                    throw new Exception("Your are not authorize to search record");

            }
            catch (Exception ex)
            {
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                // When no mapped message is returned (null), the raw exception text is shown
                // instead.
                string exceptionMessage = Utilities.GetExceptionMessage(ex.Message);
                if (exceptionMessage != null)
                    Utilities.SetMessage(lblMessage, exceptionMessage, TORSADEX.HR.HRIS.CORE.MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, TORSADEX.HR.HRIS.CORE.MessageType.Error);
                // Menus are rebuilt from query values M and S after the error, as on the success
                // path.
                RefreshUrl();
            }
        }

        /// <summary>
        /// Resets every criterion and binds a row-less table, so the grid empties rather than
        /// rerunning the search.
        /// </summary>
        protected void btnClear_Click(object sender, EventArgs e)
        {
            ClearCriteria();
        }

        /// <summary>
        /// Handles the row commands EditPD, CancelPD and UpdatePD raised from a row's Action
        /// column. Edit and cancel only swap which controls are visible in that one row; update
        /// writes the numbers and then reloads the grid.
        /// </summary>
        protected void PDGrid_ItemCommand(object source, GridCommandEventArgs e)
        {
            if (e.CommandName.Equals("EditPD"))
            {
                try
                {
                    // Editing is allowed only when the current employee is found in the admin
                    // group.
                    if (CheckAdminGroup(CommonMethods.UserContext.EmployeeID))
                    {
                        GridDataItem item = (GridDataItem)e.Item;
                        ImageButton EditPDLinkButton = (ImageButton)item["Action"].FindControl("lnkEditPD");
                        ImageButton btnUpdate = (ImageButton)item["Action"].FindControl("lnkUpdatePD");
                        ImageButton btnCancel = (ImageButton)item["Action"].FindControl("lnkCancelPD");
                        RadTextBox EditPhone1TextBox = (RadTextBox)item["EMP_PHONE"].FindControl("txtEditPhone1");
                        Label ReadPhone1 = (Label)item["EMP_PHONE"].FindControl("lblPhone1");
                        RadTextBox EditPhone2TextBox = (RadTextBox)item["EMP_PHONE2"].FindControl("txtEditPhone2");
                        Label ReadPhone2 = (Label)item["EMP_PHONE2"].FindControl("lblPhone2");
                        RadTextBox EditCellTextBox = (RadTextBox)item["EMP_CELL"].FindControl("txtEditCell");
                        Label ReadCell = (Label)item["EMP_CELL"].FindControl("lblCell");
                        RadTextBox EditExtTextBox = (RadTextBox)item["EMP_EXT"].FindControl("txtEditExt");
                        Label ReadExt = (Label)item["EMP_EXT"].FindControl("lblExt");

                        EditPDLinkButton.Visible = false;
                        ReadPhone1.Visible = false;
                        ReadPhone2.Visible = false;
                        ReadCell.Visible = false;
                        ReadExt.Visible = false;
                        btnUpdate.Visible = true;
                        btnCancel.Visible = true;
                        EditPhone1TextBox.Visible = true;
                        EditPhone2TextBox.Visible = true;
                        EditCellTextBox.Visible = true;
                        EditExtTextBox.Visible = true;

                        // The same type and key are used in every branch, so the hide-progress
                        // script is registered at most once per response.
                        ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                    else
                    {
                        // The progress indicator is closed before throwing, so the client does not
                        // keep waiting when editing is refused.
                        ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                        throw new Exception("Your are not authorize to edit record");
                    }
                }
                catch (Exception exx)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    Utilities.SetMessage(lblMessage, exx.Message, TORSADEX.HR.HRIS.CORE.MessageType.Error);
                    RefreshUrl();
                }
            }

            // A separate if rather than else-if: an EditPD command also reaches this test, matches
            // neither branch, and goes on to ControlFieldListingGrid.
            if (e.CommandName.Equals("CancelPD"))
            {
                GridDataItem item = (GridDataItem)e.Item;
                ImageButton btnUpdate = (ImageButton)item["Action"].FindControl("lnkUpdatePD");
                ImageButton btnCancel = (ImageButton)item["Action"].FindControl("lnkCancelPD");
                ImageButton EditPDLinkButton = (ImageButton)item["Action"].FindControl("lnkEditPD");
                RadTextBox EditPhone1TextBox = (RadTextBox)item["EMP_PHONE"].FindControl("txtEditPhone1");
                Label ReadPhone1 = (Label)item["EMP_PHONE"].FindControl("lblPhone1");
                RadTextBox EditPhone2TextBox = (RadTextBox)item["EMP_PHONE2"].FindControl("txtEditPhone2");
                Label ReadPhone2 = (Label)item["EMP_PHONE2"].FindControl("lblPhone2");
                RadTextBox EditCellTextBox = (RadTextBox)item["EMP_CELL"].FindControl("txtEditCell");
                Label ReadCell = (Label)item["EMP_CELL"].FindControl("lblCell");
                RadTextBox EditExtTextBox = (RadTextBox)item["EMP_EXT"].FindControl("txtEditExt");
                Label ReadExt = (Label)item["EMP_EXT"].FindControl("lblExt");
                EditPDLinkButton.Visible = true;
                ReadPhone1.Visible = true;
                ReadPhone2.Visible = true;
                ReadCell.Visible = true;
                ReadExt.Visible = true;
                btnUpdate.Visible = false;
                btnCancel.Visible = false;
                EditPhone1TextBox.Visible = false;
                EditPhone2TextBox.Visible = false;
                EditCellTextBox.Visible = false;
                EditExtTextBox.Visible = false;
                ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
            else if (e.CommandName.Equals("UpdatePD"))
            {
                GridDataItem item = (GridDataItem)e.Item;
                // EMP_ID must be one of the grid's data key names; these lookups run before the
                // try, so a missing key or control is not caught by the handler below.
                string ID = item.OwnerTableView.DataKeyValues[item.ItemIndex]["EMP_ID"].ToString();
                RadTextBox EditPhone1TextBox = (RadTextBox)item["EMP_PHONE"].FindControl("txtEditPhone1");
                Label ReadPhone1 = (Label)item["EMP_PHONE"].FindControl("lblPhone1");
                RadTextBox EditPhone2TextBox = (RadTextBox)item["EMP_PHONE2"].FindControl("txtEditPhone2");
                Label ReadPhone2 = (Label)item["EMP_PHONE2"].FindControl("lblPhone2");
                RadTextBox EditCellTextBox = (RadTextBox)item["EMP_CELL"].FindControl("txtEditCell");
                Label ReadCell = (Label)item["EMP_CELL"].FindControl("lblCell");
                RadTextBox EditExtTextBox = (RadTextBox)item["EMP_EXT"].FindControl("txtEditExt");
                Label ReadExt = (Label)item["EMP_EXT"].FindControl("lblExt");
                Label code = (Label)item["EMP_CODE"].FindControl("lblCode");
                try
                {
                    // Checked again here because an UpdatePD command does not depend on EditPD
                    // having run in the same request.
                    if (!CheckAdminGroup(CommonMethods.UserContext.EmployeeID))
                        throw new Exception("Your are not authorize to edit record");

                    IBLEmployee _Emp = SetupBLFactory.GetEmployee();
                    IEnvelope _env = new TORSADEX.HR.HRIS.CORE.Envelope();
                    EmployeeSchema _table = new EmployeeSchema();
                    HRMSSynlogSchema _tblHRMSSynlog = new HRMSSynlogSchema();
                    int iupdate = 0;
                    
                    _table.ID = ID;
                    // Commas in each number become spaces, e.g. "555,1234" is saved as "555 1234".
                    _table.PhoneNumber = EditPhone1TextBox.Text.Replace(",", " ");
                    _table.PhoneNumber2 = EditPhone2TextBox.Text.Replace(",", " ");
                    _table.CellNumber = EditCellTextBox.Text.Replace(",", " ");
                    _table.ExtNumber = EditExtTextBox.Text.Replace(",", " ");

                   // The sync-log record takes a new id from getMaxSyncID, the table id looked up
                   // by name, and the user name from Session["User"]["Name"], which must hold a
                   // string dictionary with a Name key or this cast or lookup throws.
                   _tblHRMSSynlog.HSL_Isyncid = CommonMethods.getMaxSyncID();
                   _tblHRMSSynlog.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName("PHONE_INTERNAL_DIRECTORY_WEB");
                   _tblHRMSSynlog.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];
                   // Only the first key slot is used, holding the employee code shown in the row;
                   // the other five are empty.
                   _tblHRMSSynlog.HSL_spkname1 = code.Text;
                   _tblHRMSSynlog.HSL_spkname2 = string.Empty;
                   _tblHRMSSynlog.HSL_spkname3 = string.Empty;
                   _tblHRMSSynlog.HSL_spkname4 = string.Empty;
                   _tblHRMSSynlog.HSL_spkname5 = string.Empty;
                   _tblHRMSSynlog.HSL_spkname6 = string.Empty;
                   _tblHRMSSynlog.HSL_saction = SyncAction.E.ToString();
                   _tblHRMSSynlog.HSL_syncTag = 0;
                   _tblHRMSSynlog.HSL_HRMSsyncTag = 0;
                   _tblHRMSSynlog.HSL_HRMSsyncMessage = string.Empty;
                   _tblHRMSSynlog.HSL_Verify = "N";


                    // The sync-log record goes as the detail and the employee numbers as the
                    // master, so one business-layer call receives both.
                    _env.SetDetail(_tblHRMSSynlog);
                    _env.SetMaster(_table);
                    iupdate = _Emp.UpdateEmployeePhoneDirectory(_env);
                    // Only a return of exactly 1 reruns the search, rebinds the grid and shows the
                    // success message; any other value leaves the grid and message unchanged.
                    if (iupdate == 1)
                    {
                        SearchCriteria();
                        PDGrid.DataBind();
                        imgsuccess.Visible = false;
                        imgerror.Visible = false;
                        Utilities.SetMessage(lblMessage, "Record Updated Successfully", TORSADEX.HR.HRIS.CORE.MessageType.Success);
                        // Adding lblMessage to the grid's controls makes the message render inside
                        // the grid.
                        PDGrid.Controls.Add(lblMessage);
                        ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }
                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = false;
                    Utilities.SetMessage(lblMessage, ex.Message, TORSADEX.HR.HRIS.CORE.MessageType.Error);
                    PDGrid.Controls.Add(lblMessage);
                    // Cancels the grid's own processing of the failed command.
                    e.Canceled = true;
                    ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }
            
            // Runs after every command so the criteria panel and grid height follow the hidden
            // inputs again.
            ControlFieldListingGrid();
        }

        /// <summary>
        /// Returns true when the admin-group lookup for the employee gives at least one row in its
        /// first table; an empty table gives false.
        /// </summary>
        private bool CheckAdminGroup(string EMP_ID)
        {
            IBLEmployeeGroup _empgroup = SetupBLFactory.GetEmployeeGroup();
            IEnvelope _envelope = new Envelope();
            _envelope.SetMaster(EMP_ID);
            DataSet ds = (DataSet)_empgroup.GetAdminGroupEmployeeByID(_envelope).GetMaster();
            if (ds.Tables[0].Rows.Count > 0)
                return true;
            else
                return false;
        }
        /// <summary>
        /// For every rebind except an explicit one, such as paging, sorting or the first bind, the
        /// search is rerun with the current criteria and the current page size is saved for this
        /// screen and user, so a changed page size persists. The message area is cleared on every
        /// call.
        /// </summary>
        protected void PDGrid_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            if (e.RebindReason != GridRebindReason.ExplicitRebind)
            {
                SearchCriteria();
                ControlFieldListingGrid();
                UXUtilities.InsertScreenSettings(CommonMethods.UserContext.UserID, HScreenName.Value, PDGrid.PageSize);
            }
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", TORSADEX.HR.HRIS.CORE.MessageType.Success);
        }
        #endregion

        #region Methods
        /// <summary>
        /// Hides the tools panel, sets the title and shows the content column on the master page;
        /// the menus use the fixed value 7 and query value S, which must parse as an integer.
        /// </summary>
        private void OnLoad()
        {
            HtmlGenericControl toolspanal = (HtmlGenericControl)Master.FindControl("toolspanal");
            toolspanal.Visible = false;
            HtmlGenericControl contenttitle = (HtmlGenericControl)Master.FindControl("contenttitle");
            contenttitle.InnerText = "Internal Phone Directory";
            HtmlGenericControl contentcolumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
            contentcolumn.Visible = true;  

            UXUtilities.ShowMenus(Master, 7, int.Parse(Request.QueryString["S"].ToString()),1);
            UXUtilities.ShowGroups(Master, 7);
        }
        /// <summary>
        /// A stored page size of 0 means no saved setting, and the grid keeps the page size from
        /// its markup.
        /// </summary>
        private void SetScreenSettings(string _screenName, string _userId)
        {
            int pageSize = UXUtilities.SelectScreenSettings(_screenName, _userId);
            if (pageSize != 0)
                PDGrid.PageSize = pageSize;
        }

        /// <summary>
        /// Loads departments of every record status into the combo, with the Desc text and sort
        /// order chosen by _ddlSortOrder.
        /// </summary>
        private void GetDepartments()
        {
            IBLOperations _Dpt = SetupBLFactory.GetDepartment();
            IEnvelope _envelope = new TORSADEX.HR.HRIS.CORE.Envelope();
            DataSet ds = (DataSet)_Dpt.GetAll(RecordStatus.All).GetMaster();
            if (ds.Tables[0].Rows.Count > 0)
            {
                if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                    ds.Tables[0].Columns.Add("Desc", typeof(string), "'('+ DPT_CODE + ')'+ ' ' + DPT_TITLE");
                else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                    ds.Tables[0].Columns.Add("Desc", typeof(string), "DPT_TITLE + ' ' + '('+ DPT_CODE +')'");

                // Sorting the view leaves the table order unchanged; the combo binds in the view's
                // order.
                DataView dv = new DataView();
                dv.Table = ds.Tables[0];
                if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                    dv.Sort = "DPT_CODE";
                else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                    dv.Sort = "DPT_TITLE";

                ddlDepartments.DataSource = dv;
                ddlDepartments.DataTextField = "Desc";
                ddlDepartments.DataValueField = "DPT_ID";
                ddlDepartments.DataBind();
            }
            // The placeholder with value "0" is always inserted at index 0, even when no rows came
            // back, which is why SearchCriteria treats only SelectedIndex > 0 as a chosen filter.
            ddlDepartments.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }

        /// <summary>
        /// Same pattern as GetDepartments, using the LOC_ columns and LOC_ID as the value.
        /// </summary>
        private void GetLocation()
        {
            IBLOperations _Loc = SetupBLFactory.GetLocation();
            IEnvelope _envelope = new TORSADEX.HR.HRIS.CORE.Envelope();
            DataSet ds = (DataSet)_Loc.GetAll(RecordStatus.All).GetMaster();
            if (ds.Tables[0].Rows.Count > 0)
            {
                if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                    ds.Tables[0].Columns.Add("Desc", typeof(string), "'('+LOC_CODE +')'+ ' ' + LOC_TITLE");
                else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                    ds.Tables[0].Columns.Add("Desc", typeof(string), "LOC_TITLE + ' ' +'('+ LOC_CODE+')'");

                DataView dv = new DataView();
                dv.Table = ds.Tables[0];
                if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                    dv.Sort = "LOC_CODE";
                else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                    dv.Sort = "LOC_TITLE";

                ddlLocation.DataSource = dv;
                ddlLocation.DataTextField = "Desc";
                ddlLocation.DataValueField = "LOC_ID";
                ddlLocation.DataBind();
            }
            ddlLocation.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }

        /// <summary>
        /// Same pattern as GetDepartments, using the DSG_ columns and DSG_ID as the value.
        /// </summary>
        private void GetDesignation()
        {
            IBLOperations _Desingation = SetupBLFactory.GetDesignation();
            IEnvelope _envelope = new TORSADEX.HR.HRIS.CORE.Envelope();
            DataSet ds = (DataSet)_Desingation.GetAll(RecordStatus.All).GetMaster();
            if (ds.Tables[0].Rows.Count > 0)
            {
                if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                    ds.Tables[0].Columns.Add("Desc", typeof(string), "'('+DSG_CODE+')' + ' ' + DSG_TITLE");
                else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                    ds.Tables[0].Columns.Add("Desc", typeof(string), "DSG_TITLE + ' ' + '('+DSG_CODE+')'");

                DataView dv = new DataView();
                dv.Table = ds.Tables[0];
                if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                    dv.Sort = "DSG_CODE";
                else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                    dv.Sort = "DSG_TITLE";

                ddlDesignation.DataSource = dv;
                ddlDesignation.DataTextField = "Desc";
                ddlDesignation.DataValueField = "DSG_ID";
                ddlDesignation.DataBind();
            }
            ddlDesignation.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }

        /// <summary>
        /// Same pattern as GetDepartments, using the EMPG_ columns and EMPG_ID as the value.
        /// </summary>
        private void GetEmpGrade()
        {
            IBLOperations _EmpGrade = SetupBLFactory.GetEmployeeGrade();
            IEnvelope _envelope = new TORSADEX.HR.HRIS.CORE.Envelope();
            DataSet ds = (DataSet)_EmpGrade.GetAll(RecordStatus.All).GetMaster();
            if (ds.Tables[0].Rows.Count > 0)
            {
                if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                    ds.Tables[0].Columns.Add("Desc", typeof(string), "'('+EMPG_CODE+')' + ' ' + EMPG_TITLE");
                else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                    ds.Tables[0].Columns.Add("Desc", typeof(string), "EMPG_TITLE + ' ' + '('+EMPG_CODE+')'");

                DataView dv = new DataView();
                dv.Table = ds.Tables[0];
                if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                    dv.Sort = "EMPG_CODE";
                else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                    dv.Sort = "EMPG_TITLE";

                ddlEmpGrade.DataSource = dv;
                ddlEmpGrade.DataTextField = "Desc";
                ddlEmpGrade.DataValueField = "EMPG_ID";
                ddlEmpGrade.DataBind();
            }
            ddlEmpGrade.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }

        /// <summary>
        /// Doubles every single quote so a value stays inside its quoted literal, e.g. O'Neil
        /// becomes O''Neil; null is returned as null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Builds one clause per filled criterion, each ending in " AND ", and passes the whole
        /// string to the employee business layer; with no criteria the string is empty. Code "E,01"
        /// and extension "123" give "EMP.EMP_CODE='E01' AND EMP.EMP_EXT='123' AND ". The result is
        /// set as the grid's data source without binding, so callers either bind it or let the grid
        /// bind it.
        /// </summary>
        private void SearchCriteria()
        {
             StringBuilder sb = new StringBuilder();
            if (!string.IsNullOrEmpty(txtEmpCode.Text))
            {
                // Commas are removed from the code before quotes are doubled.
                sb.Append("EMP.EMP_CODE='" + EscapeSql(txtEmpCode.Text.Replace(",", "")) + "' AND " );
            }

            if (!string.IsNullOrEmpty(txtEmpName.Text))
            {
                // The % is appended after escaping, giving a case-insensitive prefix match on
                // first name: "jo" matches "John".
                sb.Append("LOWER(EMP.EMP_FIRSTNAME) like LOWER('" + EscapeSql(txtEmpName.Text) + "%') AND ");
            }

            if (ddlDepartments.SelectedIndex > 0)
            {
                sb.Append("EMPLACE.PL_DEPARTMENT='" + EscapeSql(ddlDepartments.SelectedValue) + "' AND ");
            }
            if (ddlLocation.SelectedIndex > 0)
            {
                sb.Append("EMPLACE.PL_LOCATION='" + EscapeSql(ddlLocation.SelectedValue) + "' AND ");
            }
            if (ddlDesignation.SelectedIndex > 0)
            {
                sb.Append("EMPLACE.PL_DESIGNATION='" + EscapeSql(ddlDesignation.SelectedValue) + "' AND ");
            }
            if (ddlEmpGrade.SelectedIndex > 0)
            {
                sb.Append("EMPLACE.PL_GRADE='" + EscapeSql(ddlEmpGrade.SelectedValue) + "' AND ");
            }

            if (!string.IsNullOrEmpty(txtExt.Text))
            {
                sb.Append("EMP.EMP_EXT='" + EscapeSql(txtExt.Text) + "' AND ");
            }

            IBLEmployee _Emp = SetupBLFactory.GetEmployee();
            IEnvelope _env = new TORSADEX.HR.HRIS.CORE.Envelope();
            _env.SetMaster(sb.ToString());
            DataSet ds = (DataSet)_Emp.GetSelectInternalEmployeePhoneDirectory(_env).GetMaster();
            PDGrid.DataSource = ds;
        }

        /// <summary>
        /// Shows or hides the criteria table and swaps the hide and show links from Hhide. With
        /// criteria visible the grid is shorter (285 or 210 pixels) than with them hidden (410 or
        /// 350), depending on HBrowserTag.
        /// </summary>
        private void ControlFieldListingGrid()
        {
            if (Hhide.Value == "1")
            {
                tbCri.Style["display"] = "";
                hide.Style["display"] = "";
                show.Style["display"] = "none";
                if (HBrowserTag.Value == "Net")
                    PDGrid.Height = Unit.Pixel(285);
                if (HBrowserTag.Value == "Micro")
                    PDGrid.Height = Unit.Pixel(210);
            }
            else
            {
                tbCri.Style["display"] = "none";
                hide.Style["display"] = "none";
                show.Style["display"] = "";
                if (HBrowserTag.Value == "Net")
                    PDGrid.Height = Unit.Pixel(410);
                if (HBrowserTag.Value == "Micro")
                    PDGrid.Height = Unit.Pixel(350);
            }
        }

        /// <summary>
        /// Index 0 in each combo is the "Please Select" placeholder, so this removes every lookup
        /// filter.
        /// </summary>
        private void ClearCriteria()
        {
            txtEmpCode.Text = string.Empty;
            txtEmpName.Text = string.Empty;
            ddlDepartments.SelectedIndex = 0;
            ddlLocation.SelectedIndex = 0;
            ddlDesignation.SelectedIndex = 0;
            ddlEmpGrade.SelectedIndex = 0;
            txtExt.Text = string.Empty;
            BindGrid();
        }
        /// <summary>
        /// Bind Empty Grid initially
        /// </summary>
        private void BindGrid()
        {
            // The table has columns but no rows, so the grid binds to an empty result.
            DataSet ds = new DataSet();
            DataTable dt = new DataTable();
            DataColumn a = new DataColumn("EMPCODE");
            DataColumn b = new DataColumn("EMPFIRSTNAME");
            DataColumn c = new DataColumn("EMP_PHONE");
            DataColumn d = new DataColumn("EMP_PHONE2");
            DataColumn e = new DataColumn("EMP_CELL");
            DataColumn f = new DataColumn("EMP_EXT");
            dt.Columns.Add(a);
            dt.Columns.Add(b);
            dt.Columns.Add(c);
            dt.Columns.Add(d);
            dt.Columns.Add(e);
            dt.Columns.Add(f);
            ds.Tables.Add(dt);
            PDGrid.DataSource = ds;
            PDGrid.DataBind();
        }
        /// <summary>
        /// Reapplies the search button refresh and rebuilds menus and groups; query values M and S
        /// must both parse as integers or int.Parse throws.
        /// </summary>
        private void RefreshUrl()
        {
            UXUtilities.Refresh(new LinkButton[] { btnSearch});
            UXUtilities.ShowMenus(this.Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"].ToString()));
            UXUtilities.ShowGroups(this.Master, int.Parse(Request.QueryString["M"]));
        }

        #endregion
    }
}
