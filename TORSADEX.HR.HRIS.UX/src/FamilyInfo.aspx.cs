/*
 * Shows one employee's family members in a grid and turns add, edit and delete actions into
 * pending change requests instead of direct writes. Page_Load checks view rights, fills the lookup
 * combos and puts the target employee id in the HEmpId hidden field, which every business call
 * below reads, so it must be set before any bind or save. The grid is bound to saved rows merged
 * with pending ones, and FIGrid_DataBound copies the first row into the form or clears it,
 * depending on ViewState["CurrentStatus"]. SaveChanges_Click routes to EditRecord or SaveRecord by
 * the selected tab, and Delete_Click routes to DeleteRecord. Each of these sends one envelope to
 * the business layer: a master schema, a sync-log entry holding before and after rows as
 * comma-separated text, and queued mails to the employee and an admin.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using System.Data;
using TORSADEX.HR.HRIS.REIMBURSEMENT.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.REIMBURSEMENT.CORE;
using TORSADEX.HR.HRIS.CORE;
using Telerik.Web.UI;
using Telerik.Web.UI.Calendar;
using TORSADEX.HR.HRIS.TND.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.TND.CORE;
using TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using System.Configuration;

using TORSADEX.HR.ADMIN.CORE;
namespace TORSADEX.HR.HRIS.UX
{
    public partial class FamilyInfo : BaseClass
    {
        #region Variables
        /// <summary>
        /// Sort setting shared by the lookup loaders. "1" or "2" builds labels as "(code) title"
        /// and "3" or "4" builds "title (code)". "1" or "4" sorts by code and "2" or "3" sorts by
        /// title.
        /// </summary>
        string _ddlSortOrder = ConfigurationManager.AppSettings["DropDownSortingOrder"];
        String root = System.Web.VirtualPathUtility.ToAbsolute("~");
        #endregion
        /// <summary>
        /// All setup runs only on the first GET; postbacks rely on view state and the click and
        /// grid event handlers.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                try
                {
                    // Checks view rights with the session user's token and a fixed page
                    // identifier. If Session["User"] is missing or has no "Token" key, the cast or
                    // indexer throws, and the catch below shows that as an error message.
                    UXUtilities.CanView(((Dictionary<string, string>)Session["User"])["Token"], "534BB56D-B434-4B69-BB78-0E9A23757489", Request.QueryString.ToString());
                    // The PageLoad status makes the first FIGrid_DataBound fill the detail form
                    // from the first grid row rather than clear it.
                    ViewState["CurrentStatus"] = CurrentStatus.PageLoad.ToString();
                    // Sets the master page title and menus. It parses query string "S" as an
                    // integer, so a missing or non-numeric "S" ends up in the catch below.
                    OnLoad();
                    // The lookup combos are bound before the grid so that FIGrid_DataBound can
                    // later set their SelectedValue from the grid cells.
                    GetCity();
                    GetGender();
                    GetRelations();
                    ViewState["CurrentStatus"] = CurrentStatus.PageLoad.ToString();
                    GetBloodGroup();
                    GetRelativeEmployeeCode();
                    // Chooses whose records to show, by the same rule as GetContextEmployeeId.
                    // Viewing your own record, or having no selected employee, uses the signed-in
                    // employee. A different, non-empty selected employee is used instead and the
                    // edit tabs are hidden.
                    if (CommonMethods.UserContext.EmployeeID == CommonMethods.UserContext.SelectedEmployee)
                        HEmpId.Value = CommonMethods.UserContext.EmployeeID;
                    else if (!string.IsNullOrEmpty(CommonMethods.UserContext.SelectedEmployee))
                    {
                        // Acting on another employee's records switches to read-only mode, so no
                        // add or edit form is reachable.
                        HEmpId.Value = CommonMethods.UserContext.SelectedEmployee;
                        // Hides only the tab container and strip; the grid stays visible.
                        ReadOnlyMode();
                    }
                    else
                        HEmpId.Value = CommonMethods.UserContext.EmployeeID;

                    // Loads the grid source and sets the tab and button state. The grid rows
                    // themselves appear in the later grid binding that raises FIGrid_DataBound.
                    BindDataWithUnion();
                    // Shows the evidence link only if HRefNo holds a reference other than "0" and
                    // evidence exists for it.
                    CheckEvidenceExist();
                    UXUtilities.Refresh(SaveChanges, Delete);


                    // Config "GriFilter" equal to "0" keeps the grid filter row collapsed; any
                    // other value, including a missing key, shows the filter menu.
                    string _ddlApply = ConfigurationManager.AppSettings["GriFilter"];
                    if (_ddlApply == "0")
                    {
                        FIGrid.MasterTableView.IsFilterItemExpanded = false;
                        

                    }
                    else
                    {
                        FIGrid.FilterMenu.Visible = true;
                    }
                }
                catch (Exception ex)
                {
                    // GetExceptionMessage maps a raw message to display text. A null result means
                    // no mapping, so the raw message is shown. Every handler here follows this
                    // same pattern.
                    string msg = HRIS.CORE.Utilities.GetExceptionMessage(ex.Message);
                    if (msg != null)
                        HRIS.CORE.Utilities.SetMessage(lblMessage, msg, HRIS.CORE.MessageType.Error);
                    else
                        HRIS.CORE.Utilities.SetMessage(lblMessage, ex.Message, HRIS.CORE.MessageType.Error);
                    // Shows the error icon and hides the success icon, so only one of them is
                    // visible after a failed load.
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                }
            }
        }
        /// <summary>
        /// Runs after every grid bind, whether from the initial load, NeedDataSource or an explicit
        /// DataBind after a save. It always selects the first row and, depending on the last
        /// action, copies that row into the form or resets the form for a new entry. With no rows
        /// it changes nothing.
        /// </summary>
        protected void FIGrid_DataBound(object sender, EventArgs e)
        {
            if (FIGrid.Items.Count > 0)
            {
                // Selecting the first row keeps FIGrid.SelectedItems[0] available to ResetForm,
                // EditRecord and DeleteRecord, which read the sequence number from it.
                FIGrid.Items[0].Selected = true;
                GridDataItem dataItem = FIGrid.Items[0];
                // HName keeps the first row's family member name for the client side.
                HName.Value = dataItem["EFI_NAME"].Text;

                // After a load, edit or delete, the detail tab shows the first row. After an
                // insert, or any other status, the else branch clears the form and opens the add
                // tab for another entry.
                if (ViewState["CurrentStatus"].ToString() == CurrentStatus.PageLoad.ToString() || ViewState["CurrentStatus"].ToString() == CurrentStatus.Delete.ToString() || ViewState["CurrentStatus"].ToString() == CurrentStatus.Edit.ToString())
                {
                    RadTabStrip1.Tabs[0].Selected = true;
                    // Replaces HEmpId with the EMP_ID column of the first row. NeedDataSource and
                    // the click handlers recompute it from the user context before they use it.
                    HEmpId.Value = ((GridDataItem)dataItem)["EMP_ID"].Text;
                    EFI_NAME.Text = ((GridDataItem)dataItem)["EFI_NAME"].Text;
                    // Each combo is set only when its cell has text; otherwise the combo keeps
                    // whichever item it already had.
                    if (((GridDataItem)dataItem)["RLA_ID"].Text != string.Empty)
                        RLA_ID.SelectedValue = ((GridDataItem)dataItem)["RLA_ID"].Text;
                    if (((GridDataItem)dataItem)["GEN_ID"].Text != string.Empty)
                        GEN_ID.SelectedValue = ((GridDataItem)dataItem)["GEN_ID"].Text;
                    if (((GridDataItem)dataItem)["EFI_NEXTOFKIN"].Text != string.Empty)
                        EFI_NEXTOFKIN.SelectedValue = ((GridDataItem)dataItem)["EFI_NEXTOFKIN"].Text;
                    if (((GridDataItem)dataItem)["EFI_ISemployee"].Text != string.Empty)
                        EFI_ISemployee.SelectedValue = ((GridDataItem)dataItem)["EFI_ISemployee"].Text;
                    if (((GridDataItem)dataItem)["CTY_ID"].Text != string.Empty)
                        CTY_ID.SelectedValue = ((GridDataItem)dataItem)["CTY_ID"].Text;
                    if (((GridDataItem)dataItem)["EMP_CODE"].Text != string.Empty)
                        EMP_CODE.SelectedValue = ((GridDataItem)dataItem)["EMP_CODE"].Text;
                    if (((GridDataItem)dataItem)["BLG_ID"].Text != string.Empty)
                        BLG_ID.SelectedValue = ((GridDataItem)dataItem)["BLG_ID"].Text;
                    // GetCellText turns the grid's blank-cell placeholder into an empty string, so
                    // the text boxes do not show "&nbsp;".
                    EFI_ADDRESS.Text = GetCellText((GridDataItem)dataItem, "EFI_ADDRESS");
                    EFI_PHONE.Text = GetCellText((GridDataItem)dataItem, "EFI_PHONE");
                    EFI_FAXNO.Text = GetCellText((GridDataItem)dataItem, "EFI_FAXNO");
                    EFI_EMAIL.Text = GetCellText((GridDataItem)dataItem, "EFI_EMAIL");
                    EFI_REMARKS.Text = GetCellText((GridDataItem)dataItem, "EFI_REMARKS");
                    // Date of birth is set only when the cell is non-empty. Convert.ToDateTime
                    // parses the cell text with the current culture.
                    if (GetCellText((GridDataItem)dataItem, "EFI_DOB") != string.Empty)
                        EFI_DOB.DbSelectedDate = Convert.ToDateTime(((GridDataItem)dataItem)["EFI_DOB"].Text);

                    // HStatus and HRefNo carry the row's request status and reference number to
                    // BindControls, to CheckEvidenceExist and to the evidence popup.
                    HStatus.Value = ((GridDataItem)dataItem)["status_"].Text;
                    HRefNo.Value = ((GridDataItem)dataItem)["refno_"].Text;
                    CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);

                    // A row whose status is "Pending" cannot be saved or deleted again. Only the
                    // evidence link and an information message stay visible.
                    if (HStatus.Value == "Pending")
                    {
                        lisave.Style["display"] = "none";
                        imgdelete1.Style["display"] = "none";
                        aShowEvidence.Style["display"] = "";

                        lblMessage.Style["display"] = "";
                        HRIS.CORE.Utilities.SetMessage(lblMessage, "Request is pending.", HRIS.CORE.MessageType.Information);
                        imgdelete.Visible = false;
                        imgsuccess.Visible = false;
                    }
                    else
                    {
                        lisave.Style["display"] = "";
                        imgdelete1.Style["display"] = "";
                        aShowEvidence.Style["display"] = "none";
                        HRIS.CORE.Utilities.SetMessage(lblMessage, "Request is pending.", HRIS.CORE.MessageType.Information);
                        lblMessage.Style["display"] = "none";
                        imgdelete.Visible = false;
                        imgsuccess.Visible = false;
                    }
                }
                else
                {
                    // Add mode. Every field goes back to empty or to item 0, which is the "Please
                    // Select" entry each lookup loader inserts.
                    RadTabStrip1.Tabs[1].Selected = true;
                    EFI_NAME.Text = "";
                    CTY_ID.SelectedIndex = 0;
                    RLA_ID.SelectedIndex = 0;
                    GEN_ID.SelectedIndex = 0;
                    EFI_NEXTOFKIN.SelectedIndex = 0;
                    EFI_ISemployee.SelectedIndex = 0;
                    BLG_ID.SelectedIndex = 0;
                    EMP_CODE.SelectedIndex = 0;
                    EFI_ADDRESS.Text = "";
                    EFI_PHONE.Text = "";
                    EFI_FAXNO.Text = "";
                    EFI_EMAIL.Text = "";
                    EFI_REMARKS.Text = "";
                    EFI_DOB.Clear();
                    CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
                    lisave.Style["display"] = "";
                    imgdelete1.Style["display"] = "none";
                    aShowEvidence.Style["display"] = "";
                    lblMessage.Style["display"] = "none";
                    HRIS.CORE.Utilities.SetMessage(lblMessage, "Request is pending.", HRIS.CORE.MessageType.Information);
                    imgdelete.Visible = false;
                    imgsuccess.Visible = false;
                }
            }
        }
        /// <summary>
        /// Telerik raises this whenever the grid needs data again, for example on paging, sorting,
        /// filtering or a rebind. HEmpId is recomputed first because FIGrid_DataBound may have
        /// replaced it with a grid cell value.
        /// </summary>
        protected void FIGrid_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            HEmpId.Value = GetContextEmployeeId();
            BindDataWithUnion();
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            // Clears any message left over from the previous action before the grid is shown
            // again.
            HRIS.CORE.Utilities.SetMessage(lblMessage, "", HRIS.CORE.MessageType.Information);
            // BindDataWithUnion disables the detail tab when there are no rows, so the page
            // returns to the detail tab only when there is something to show.
            if (RadTabStrip1.Tabs[0].Enabled)
            {
                RadTabStrip1.SelectedIndex = 0;
                CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
            }
        }
        /// <summary>
        /// Deleting needs at least one grid row and delete rights. The row removed is the selected
        /// one, read inside DeleteRecord. With no rows, only an error message is set and nothing is
        /// thrown.
        /// </summary>
        protected void Delete_Click(object sender, EventArgs e)
        {
            try
            {
                HEmpId.Value = GetContextEmployeeId();
                if (FIGrid.Items.Count > 0)
                {
                    // Checks delete rights for a fixed action identifier. Without them an
                    // exception is thrown, and the catch below shows it.
                    if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "A289E82F-335D-4988-ADF9-24B3646784E5"))
                    {
                        // After deletion, if rows remain, ResetForm copies the selected row into
                        // the form by cell position; if none remain, the fields are cleared.
                        DeleteRecord();
                        if (FIGrid.Items.Count > 0)
                            ResetForm();
                        else
                            ClearFields();
                        // Redraws the master page menus from query parameters "M" and "S" after
                        // the postback.
                        RefreshUrl();
                    }
                    else
                        throw new Exception("Your are not authorize to delete record");
                }

                else
                    HRIS.CORE.Utilities.SetMessage(lblMessage, "No records to delete.", HRIS.CORE.MessageType.Error);
            }
            catch (Exception ex)
            {
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                lblMessage.Style["display"] = "";
                string msg = HRIS.CORE.Utilities.GetExceptionMessage(ex.Message);
                if (msg != null)
                    HRIS.CORE.Utilities.SetMessage(lblMessage, msg, HRIS.CORE.MessageType.Error);
                else
                    HRIS.CORE.Utilities.SetMessage(lblMessage, ex.Message, HRIS.CORE.MessageType.Error);
                RefreshUrl();
            }
        }
        /// <summary>
        /// Tab 0 is the detail tab, so saving there edits the selected row; any other tab adds a
        /// new one. _tag records which path ran so the catch can restore the matching buttons, and
        /// it stays 0 if the failure comes before dispatch.
        /// </summary>
        protected void SaveChanges_Click(object sender, EventArgs e)
        {

            int _tag = 0;
            try
            {
                HEmpId.Value = GetContextEmployeeId();
                if (RadTabStrip1.SelectedIndex == 0)
                {
                    _tag = 1;
                    EditRecord();
                }
                else
                {
                    _tag = 2;
                    SaveRecord();
                }
                RefreshUrl();
            }
            catch (Exception ex)
            {
                // Restores the buttons for whichever tab is open, so a failed save leaves the user
                // on the same form with their input.
                if (RadTabStrip1.SelectedIndex == 1)
                    CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
                else
                    CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
                lblMessage.Style["display"] = "";
                string msg = HRIS.CORE.Utilities.GetExceptionMessage(ex.Message);
                if (msg != null)
                    HRIS.CORE.Utilities.SetMessage(lblMessage, msg, HRIS.CORE.MessageType.Error);
                else
                    HRIS.CORE.Utilities.SetMessage(lblMessage, ex.Message, HRIS.CORE.MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                // After a failed edit, save and both delete controls are shown again. After a
                // failed add, only save is shown. After a failure before dispatch, neither
                // changes.
                if (_tag == 1)
                {
                    aShowEvidence.Style["display"] = "none";
                    lisave.Style["display"] = "";
                    imgdelete1.Style["display"] = "";
                    imgdelete.Style["display"] = "";
                }
                else if (_tag == 2)
                {
                    aShowEvidence.Style["display"] = "none";
                    lisave.Style["display"] = "";
                }
                RefreshUrl();
            }
        }

        /// <summary>
        /// Hiding both the div and the strip removes every path to the add and edit forms while
        /// leaving the grid usable for viewing.
        /// </summary>
        private void ReadOnlyMode()
        {
            divTab.Style["display"] = "none";
            RadTabStrip1.Visible = false;
        }
        /// <summary>
        /// Grid cells render blank values as "&amp;nbsp;". For example, a blank EFI_PHONE cell
        /// reads "&amp;nbsp;" and this returns "", while "0300" passes through unchanged.
        /// </summary>
        private static string GetCellText(GridDataItem item, string column)
        {
            string text = item[column].Text;
            return text == "&nbsp;" ? string.Empty : text;
        }
        /// <summary>
        /// Example: EmployeeID "E1" with SelectedEmployee "E2" returns "E2". SelectedEmployee null,
        /// "" or "E1" returns "E1".
        /// </summary>
        private string GetContextEmployeeId()
        {
            if (CommonMethods.UserContext.EmployeeID != CommonMethods.UserContext.SelectedEmployee && !string.IsNullOrEmpty(CommonMethods.UserContext.SelectedEmployee))
                return CommonMethods.UserContext.SelectedEmployee;
            return CommonMethods.UserContext.EmployeeID;
        }
        /// <summary>
        /// Binds the grid to saved rows only, without pending rows or the Yes/No display columns.
        /// The tab and button logic matches BindDataWithUnion.
        /// </summary>
        private void BindData()
        {
            IBLFamilyInfo _bltng = (IBLFamilyInfo)EssBLFactory.GetFamilyInfo();

            IEnvelope _env = new Envelope();
            _env.SetMaster(HEmpId.Value);
            DataSet _ds = (DataSet)_bltng.GetfamilyInfoByEmpID(_env).GetMaster();
            {
                FIGrid.DataSource = _ds;
                // With no rows, the detail tab is disabled and the add tab is selected with
                // add-mode buttons, so the only action available is adding.
                if (_ds.Tables[0].Rows.Count == 0)
                {
                    RadTabStrip1.Tabs[0].Enabled = false;
                    RadTabStrip1.Tabs[1].Selected = true;
                    CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1 ,imgedit);

                }
                else
                {
                    RadTabStrip1.Tabs[0].Enabled = true;
                    RadTabStrip1.Tabs[0].Selected = true;
                    CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
                }

            }
        }
        /// <summary>
        /// Fills the master page header. The casts assume the master page contains "contenttitle"
        /// and "contentcolumn"; without them, a null control makes the property assignment throw.
        /// </summary>
        private void OnLoad()
        {
            HtmlGenericControl content = (HtmlGenericControl)Master.FindControl("contenttitle");
            content.InnerText = "Family Information";
            HtmlGenericControl _contenttitle = (HtmlGenericControl)Master.FindControl("contentcolumn");
            _contenttitle.Visible = true;
            // The fixed menu arguments are passed as they are; only the selected submenu comes
            // from query parameter "S".
            UXUtilities.ShowMenus(Master, 7, int.Parse(Request.QueryString["S"].ToString()), 6);
            UXUtilities.ShowGroups(Master, 7);
            HRIS.CORE.Utilities.SetMessage(lblMessage, "", HRIS.CORE.MessageType.Information);

            // Pre-selects grid row 0 so a selected item exists before any user click.
            FIGrid.SelectedIndexes.Add(0);

        }

        /// <summary>
        /// Loads active cities into CTY_ID with a computed "Desc" label column. Example with code
        /// "C01" and title "North": setting "1" gives "(C01) North" sorted by code, and setting "3"
        /// gives "North (C01)" sorted by title.
        /// </summary>
        private void GetCity()
        {
            IBLOperations _bltng = SetupBLFactory.GetCity();
            IEnvelope _env = new Envelope();
            // _env is created but GetAll takes only the record status filter.
            DataSet dsInfo = (DataSet)_bltng.GetAll(RecordStatus.Active).GetMaster();
            if (dsInfo.Tables[0].Rows.Count > 0)
            {
                if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                    dsInfo.Tables[0].Columns.Add("Desc", typeof(string), "'('+CTY_CODE+')' + ' ' + CTY_TITLE");
                else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                    dsInfo.Tables[0].Columns.Add("Desc", typeof(string), "CTY_TITLE + ' ' + '('+CTY_CODE+')'");

                // Binding through a DataView applies the sort without changing the underlying
                // table.
                DataView Dview = new DataView();
                Dview.Table = dsInfo.Tables[0];

                if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                    Dview.Sort = "CTY_CODE";
                else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                    Dview.Sort = "CTY_TITLE";


                CTY_ID.DataSource = Dview;
                CTY_ID.DataTextField = "Desc";
                CTY_ID.DataValueField = "CTY_ID";
                CTY_ID.DataBind();

            }
            // The placeholder is inserted after binding, so it is always at index 0 with value
            // "0", even when no cities were returned. The save paths treat SelectedIndex 0 as
            // "nothing chosen".
            CTY_ID.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }

        /// <summary>
        /// Same pattern as GetCity, applied to active genders in GEN_ID and built on GEN_CODE and
        /// GEN_TITLE.
        /// </summary>
        private void GetGender()
        {
            IBLOperations _bltng = SetupBLFactory.GetGender();
            IEnvelope _env = new Envelope();
            DataSet dsInfo = (DataSet)_bltng.GetAll(RecordStatus.Active).GetMaster();
            if (dsInfo.Tables[0].Rows.Count > 0)
            {
                if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                    dsInfo.Tables[0].Columns.Add("Desc", typeof(string), "'('+GEN_CODE+')' + ' ' + GEN_TITLE");
                else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                    dsInfo.Tables[0].Columns.Add("Desc", typeof(string), "GEN_TITLE + ' ' + '('+GEN_CODE+')'");

                DataView Dview = new DataView();
                Dview.Table = dsInfo.Tables[0];

                if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                    Dview.Sort = "GEN_CODE";
                else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                    Dview.Sort = "GEN_TITLE";


                GEN_ID.DataSource = Dview;
                GEN_ID.DataTextField = "Desc";
                GEN_ID.DataValueField = "GEN_ID";
                GEN_ID.DataBind();

            }
            GEN_ID.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }
        /// <summary>
        /// Relations are bound by title in the order the business layer returns them, with no
        /// computed label and no sort setting.
        /// </summary>
        private void GetRelations()
        {
            IBLFamilyInfo _bltng = (IBLFamilyInfo)EssBLFactory.GetFamilyInfo();
            IEnvelope _env = new Envelope();
            DataSet dsInfo = (DataSet)_bltng.GetAllRelations().GetMaster();
            if (dsInfo.Tables[0].Rows.Count > 0)
            {
                RLA_ID.DataSource = dsInfo.Tables[0];
                RLA_ID.DataTextField = "RLA_TITLE";
                RLA_ID.DataValueField = "RLA_ID";
                RLA_ID.DataBind();
            }
            // Index 0 is the "Please Select" entry; SaveRecord and EditRecord set a relation only
            // when SelectedIndex is above 0.
            RLA_ID.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }
        /// <summary>
        /// Same labelling and sorting rules as GetCity, applied to blood groups in BLG_ID.
        /// </summary>
        private void GetBloodGroup()
        {
            IBLFamilyInfo _bltng = (IBLFamilyInfo)EssBLFactory.GetFamilyInfo();
            IEnvelope _env = new Envelope();
            DataSet dsInfo = (DataSet)_bltng.GetAllBloodGroup().GetMaster();
            if (dsInfo.Tables[0].Rows.Count > 0)
            {
                if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                    dsInfo.Tables[0].Columns.Add("Desc", typeof(string), "'('+BLG_CODE+')' + ' ' + BLG_TITLE");
                else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                    dsInfo.Tables[0].Columns.Add("Desc", typeof(string), "BLG_TITLE + ' ' + '('+BLG_CODE+')'");

                DataView Dview = new DataView();
                Dview.Table = dsInfo.Tables[0];

                if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                    Dview.Sort = "BLG_CODE";
                else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                    Dview.Sort = "BLG_TITLE";


                BLG_ID.DataSource = Dview;
                BLG_ID.DataTextField = "Desc";
                BLG_ID.DataValueField = "BLG_ID";
                BLG_ID.DataBind();

            }
            BLG_ID.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }
        /// <summary>
        /// Loads active employees as candidate relatives. The stored value is EMP_CODE, not an id,
        /// and it is saved into Relativeemployeecode. Setting "1" or "2" labels as "(first name)
        /// code"; "1" or "4" sorts by first name and "2" or "3" sorts by code.
        /// </summary>
        private void GetRelativeEmployeeCode()
        {
            IBLFamilyInfo _bltng = (IBLFamilyInfo)EssBLFactory.GetFamilyInfo();
            IEnvelope _env = new Envelope();
            DataSet dsInfo = (DataSet)_bltng.GetEmpCODe(RecordStatus.Active).GetMaster();
            if (dsInfo.Tables[0].Rows.Count > 0)
            {
                if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                    dsInfo.Tables[0].Columns.Add("Desc", typeof(string), "'('+EMP_FIRSTNAME+')' + ' ' + EMP_CODE");
                else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                    dsInfo.Tables[0].Columns.Add("Desc", typeof(string), "EMP_CODE + ' ' + '('+EMP_FIRSTNAME+')'");

                DataView Dview = new DataView();
                Dview.Table = dsInfo.Tables[0];

                if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                    Dview.Sort = "EMP_FIRSTNAME";
                else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                    Dview.Sort = "EMP_CODE";

                EMP_CODE.DataSource = Dview;
                EMP_CODE.DataTextField = "Desc";
                EMP_CODE.DataValueField = "EMP_CODE";
                EMP_CODE.DataBind();

            }
            EMP_CODE.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }
        /// <summary>
        /// Called after every save and delete, including the failure paths. int.Parse throws if
        /// query parameter "M" or "S" is missing or not numeric.
        /// </summary>
        private void RefreshUrl()
        {
            UXUtilities.Refresh(SaveChanges, Delete);
            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"]));
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));
        }
        /// <summary>
        /// Resets the text boxes and the main combos to item 0, the "Please Select" placeholder,
        /// once the last row has been deleted.
        /// </summary>
        private void ClearFields()
        {
            EFI_NAME.Text = "";
            EFI_ADDRESS.Text = "";
            EFI_PHONE.Text = "";
            EFI_FAXNO.Text = "";
            EFI_EMAIL.Text = "";
            EFI_REMARKS.Text = "";
            RLA_ID.SelectedIndex = 0;
            CTY_ID.SelectedIndex = 0;
            GEN_ID.SelectedIndex = 0;
            EFI_NEXTOFKIN.SelectedIndex = 0;
            BLG_ID.SelectedIndex = 0;
        }
        /// <summary>
        /// Copies the selected grid row into the form by cell index, so these indexes depend on the
        /// column order in the grid markup. Cell 3 is also read as the sequence number by
        /// EditRecord and DeleteRecord, and reordering grid columns changes all of them.
        /// </summary>
        private void ResetForm()
        {
            EMP_ID.Text = FIGrid.SelectedItems[0].Cells[2].Text;
            EFI_SEQUENCENO.Text = FIGrid.SelectedItems[0].Cells[3].Text;
            EFI_NAME.Text = FIGrid.SelectedItems[0].Cells[4].Text;
            RLA_ID.Text = FIGrid.SelectedItems[0].Cells[16].Text;
            GEN_ID.SelectedValue = FIGrid.SelectedItems[0].Cells[20].Text;
            CTY_ID.SelectedValue = FIGrid.SelectedItems[0].Cells[18].Text;
            EFI_NEXTOFKIN.SelectedValue = FIGrid.SelectedItems[0].Cells[19].Text;
            EFI_NEXTOFKIN.SelectedValue = FIGrid.SelectedItems[0].Cells[19].Text;
            BLG_ID.Text = FIGrid.SelectedItems[0].Cells[17].Text;
            EFI_ADDRESS.Text = FIGrid.SelectedItems[0].Cells[9].Text;
            EFI_PHONE.Text = FIGrid.SelectedItems[0].Cells[10].Text;
            EFI_FAXNO.Text = FIGrid.SelectedItems[0].Cells[11].Text;
            EFI_EMAIL.Text = FIGrid.SelectedItems[0].Cells[12].Text;
            EFI_REMARKS.Text = FIGrid.SelectedItems[0].Cells[15].Text;
        }

        /// <summary>
        /// Builds an empty one-table DataSet whose column names match the before/after rows that
        /// EditRecord and DeleteRecord take from the aliased query. Columns created by name default
        /// to string type.
        /// </summary>
        private DataSet CreateDataSet()
        {
            DataSet dataSet = new DataSet();
            DataTable dt = new DataTable();
            DataColumn FMILY_MEMBER_NAME = new DataColumn("FMILY_MEMBER_NAME");
            DataColumn RLA_ID = new DataColumn("RLA_ID");
            DataColumn RELATION = new DataColumn("RELATION");
            DataColumn GEN_ID = new DataColumn("GEN_ID");
            DataColumn GENDER = new DataColumn("GENDER");
            DataColumn NEXT_OF_KIN = new DataColumn("NEXT_OF_KIN");
            DataColumn ISEMPLOYEECHK = new DataColumn("ISEMPLOYEECHK");
            DataColumn DATE_OF_BIRTH = new DataColumn("DATE_OF_BIRTH");
            DataColumn CTY_ID = new DataColumn("CTY_ID");
            DataColumn CITY_TITLE = new DataColumn("CITY_TITLE");
            DataColumn ADDRESS = new DataColumn("ADDRESS");
            DataColumn BLG_ID = new DataColumn("BLG_ID");
            DataColumn BLOOD_GROUP = new DataColumn("BLOOD_GROUP");
            DataColumn EFI_SRELATIVE_EMP_ID = new DataColumn("EFI_SRELATIVE_EMP_ID");


            DataColumn PHONE_NO = new DataColumn("PHONE_NO");
            DataColumn FAX_NO = new DataColumn("FAX_NO");
            DataColumn EMAIL = new DataColumn("EMAIL");
            DataColumn REMARKS = new DataColumn("REMARKS");

            dt.Columns.Add(FMILY_MEMBER_NAME);
            dt.Columns.Add(RLA_ID);
            dt.Columns.Add(RELATION);
            dt.Columns.Add(GEN_ID);
            dt.Columns.Add(GENDER);
            dt.Columns.Add(NEXT_OF_KIN);
            dt.Columns.Add(ISEMPLOYEECHK);
            dt.Columns.Add(DATE_OF_BIRTH);
            dt.Columns.Add(CTY_ID);
            dt.Columns.Add(CITY_TITLE);
            dt.Columns.Add(ADDRESS);
            dt.Columns.Add(BLG_ID);
            dt.Columns.Add(BLOOD_GROUP);
            dt.Columns.Add(PHONE_NO);
            dt.Columns.Add(FAX_NO);
            dt.Columns.Add(EMAIL);
            dt.Columns.Add(REMARKS);
            // The relative employee column is added last, so it comes after REMARKS in the table
            // even though it is created earlier.
            dt.Columns.Add(EFI_SRELATIVE_EMP_ID);
            dataSet.Tables.Add(dt);
            return dataSet;
        }
        /// <summary>
        /// Builds an add request from the form and submits it as pending. The envelope master is
        /// the new family record; the details are the sync-log entry and the queued mails. Success
        /// rebinds the grid and clears the form for another entry.
        /// </summary>
        private void SaveRecord()
        {
            // Runs the shared invalid-character check on the name before anything is built or any
            // business call is made.
            HRIS.CORE.Utilities.CheckInvalidCharacters(EFI_NAME.Text);
            List<object> _all = new List<object>();
            List<object> _details = new List<object>();
            IBLFamilyInfo _bllfmilyInfo = (IBLFamilyInfo)EssBLFactory.GetFamilyInfo();
            FamilyInfoSchema _SchBaseFamInfo = new FamilyInfoSchema();
            FamilyInfoSchema _pendFamilyInfo = new FamilyInfoSchema();
            FamilyInfoSchema _hrisFamilyInfo = new FamilyInfoSchema();
            HRMSSynlogSchema _synLog = new HRMSSynlogSchema();
            AdminMailQueueSchema _schMQ = new AdminMailQueueSchema();
            AdminMailQueueSchema _schMQAdmin = new AdminMailQueueSchema();
            IEnvelope _iEnv = new Envelope();
            int intRes = 0;
            

            _SchBaseFamInfo.EmployeeID = HEmpId.Value;
             
            // Commas in every free-text field become spaces, since the values are later joined
            // into comma-separated change text. For example, "Flat 2, Block A" becomes "Flat 2
            // Block A".
            _SchBaseFamInfo.Name = EFI_NAME.Text.Trim().Replace(",", " ");
            // Relation and gender are set only for a real choice. City, blood group and relative
            // code take SelectedValue directly, so the placeholder sends "0" for them.
            if (RLA_ID.SelectedIndex > 0)
                _SchBaseFamInfo.RelationID = RLA_ID.SelectedValue;
            if (GEN_ID.SelectedIndex > 0)
                _SchBaseFamInfo.GenderID = GEN_ID.SelectedValue;
            _SchBaseFamInfo.CityID = CTY_ID.SelectedValue;
            // Only the value "1" maps to 1; the placeholder "0" or any other value maps to 0.
            if (EFI_NEXTOFKIN.SelectedValue == "1")
                _SchBaseFamInfo.NextOfKin = 1;
            else
                _SchBaseFamInfo.NextOfKin = 0;
            if (EFI_ISemployee.SelectedValue == "1")
                _SchBaseFamInfo.IsEmployeeCHK = 1;
            else
                _SchBaseFamInfo.IsEmployeeCHK = 0;
            _SchBaseFamInfo.BloodGroupID = BLG_ID.SelectedValue;
            _SchBaseFamInfo.Relativeemployeecode = EMP_CODE.SelectedValue;
            _SchBaseFamInfo.Address = EFI_ADDRESS.Text.Trim().Replace(",", " ");
            _SchBaseFamInfo.PhoneNo = EFI_PHONE.Text.Trim().Replace(",", " ");
            _SchBaseFamInfo.FaxNo = EFI_FAXNO.Text.Trim().Replace(",", " ");
            _SchBaseFamInfo.Email = EFI_EMAIL.Text.Trim().Replace(",", " ");
            _SchBaseFamInfo.Remarks = EFI_REMARKS.Text.Trim().Replace(",", " ");
            if (EFI_DOB.SelectedDate.HasValue)
                _SchBaseFamInfo.DOB = Convert.ToDateTime(EFI_DOB.SelectedDate);

            // Checks add rights for a fixed action identifier; otherwise the exception at the end
            // reaches SaveChanges_Click.
            if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "D9DCDB28-41BD-462B-8F68-69D61D2272EC"))
            {
                // A new GUID reference ties the pending record, the sync-log RefNo and any
                // uploaded evidence together. It is later put into HRefNo and the evidence popup
                // URL.
                _SchBaseFamInfo.RefrenceNo = Guid.NewGuid().ToString();
                // The business layer assigns the next sequence number for this employee. The sync
                // log records it in spkname2.
                _SchBaseFamInfo.SequenceNo = _bllfmilyInfo.GetNextEmpFamilyInfoSeqNo(HEmpId.Value);
                _SchBaseFamInfo.PendingRemarks = string.Empty;
                _SchBaseFamInfo.ActionTag = "Submit";

                // An add has no prior state, so the "before" row is all empty strings and the
                // "after" row holds the form values. Both sets go to the CSV helper.
                DataSet ds = CreateDataSet();
                DataRow drls = ds.Tables[0].NewRow();


                String strGenerianTable = String.Empty;

                drls["FMILY_MEMBER_NAME"] = string.Empty;
                drls["RLA_ID"] = string.Empty;
                drls["RELATION"] = string.Empty;
                drls["GEN_ID"] = string.Empty;
                drls["GENDER"] = string.Empty;
                drls["NEXT_OF_KIN"] = string.Empty;
                drls["ISEMPLOYEECHK"] = string.Empty;
                drls["DATE_OF_BIRTH"] = string.Empty;
                drls["CTY_ID"] = string.Empty;
                drls["CITY_TITLE"] = string.Empty;
                drls["ADDRESS"] = string.Empty;
                drls["BLG_ID"] = string.Empty;
                drls["BLOOD_GROUP"] = string.Empty;
                drls["EFI_SRELATIVE_EMP_ID"] = string.Empty;
                drls["PHONE_NO"] = string.Empty;
                drls["FAX_NO"] = string.Empty;
                drls["EMAIL"] = string.Empty;
                drls["REMARKS"] = string.Empty;

                ds.Tables[0].Rows.Add(drls);
                // Clone copies only the schema, so newSet starts empty and ends up holding just
                // the "after" row.
                DataSet newSet = ds.Clone();
                DataRow dr = newSet.Tables[0].NewRow();

                dr["FMILY_MEMBER_NAME"] = EFI_NAME.Text.Trim().Replace(",", " ");
                // Lookup id and display text are stored together, but only for real choices; a
                // placeholder leaves both columns unset in the row.
                if (RLA_ID.SelectedIndex > 0)
                {
                    dr["RLA_ID"] = RLA_ID.SelectedValue;
                    dr["RELATION"] = RLA_ID.SelectedItem.Text;
                }
                if (GEN_ID.SelectedIndex > 0)
                {
                    dr["GEN_ID"] = GEN_ID.SelectedValue;
                    dr["GENDER"] = GEN_ID.SelectedItem.Text;
                }
                // The 0/1 flags are taken from the schema so that the change text matches what is
                // saved.
                dr["NEXT_OF_KIN"] = _SchBaseFamInfo.NextOfKin;
                dr["ISEMPLOYEECHK"] = _SchBaseFamInfo.IsEmployeeCHK;
                dr["EFI_SRELATIVE_EMP_ID"] = _SchBaseFamInfo.Relativeemployeecode;
                if (EFI_DOB.SelectedDate.HasValue)
                    dr["DATE_OF_BIRTH"] = Convert.ToDateTime(EFI_DOB.SelectedDate);
                if (CTY_ID.SelectedIndex > 0)
                {
                    dr["CTY_ID"] = CTY_ID.SelectedValue;
                    dr["CITY_TITLE"] = CTY_ID.SelectedItem.Text;
                }
                dr["ADDRESS"] = EFI_ADDRESS.Text.Trim().Replace(",", " ");
                if (BLG_ID.SelectedIndex > 0)
                {
                    dr["BLG_ID"] = BLG_ID.SelectedValue;
                    dr["BLOOD_GROUP"] = BLG_ID.SelectedItem.Text;
                }
                dr["PHONE_NO"] = EFI_PHONE.Text.Trim().Replace(",", " ");
                dr["FAX_NO"] = EFI_FAXNO.Text.Trim().Replace(",", " ");
                dr["EMAIL"] = EFI_EMAIL.Text.Trim().Replace(",", " ");
                dr["REMARKS"] = EFI_REMARKS.Text.Trim().Replace(",", " ");
                newSet.Tables[0].Rows.Add(dr);

                // The change text becomes HSL_CHANGEDATA in the sync log below.
                strGenerianTable = HRIS.CommaSeparetedText.CSV(ds, newSet);

                // Sync-log entry for the add. The sync id comes from getMaxSyncID and the table id
                // is the looked-up id for SETUP_EMP_FAMILYINFO plus 500. spkname1 is the signed-in
                // context's employee code, and action A marks an add.
                _synLog.HSL_Isyncid = CommonMethods.getMaxSyncID();
                _synLog.HSL_Itable_id = 500 + CommonMethods.getHRMSTableIDByTableName(HRIS.CORE.TableNames.SETUP_EMP_FAMILYINFO.ToString());
                _synLog.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];
                _synLog.HSL_spkname1 = CommonMethods.UserContext.EmployeeCode;
                _synLog.HSL_spkname2 = _SchBaseFamInfo.SequenceNo.ToString();
                _synLog.HSL_spkname3 = string.Empty;
                _synLog.HSL_spkname4 = string.Empty;
                _synLog.HSL_spkname5 = string.Empty;
                _synLog.HSL_spkname6 = string.Empty;
                _synLog.HSL_saction = Convert.ToString(HRIS.CORE.SyncAction.A);
                // New entries start with both sync tags at 0 and verify set to "N".
                _synLog.HSL_syncTag = 0;
                _synLog.HSL_HRMSsyncTag = 0;
                _synLog.HSL_Verify = "N";
                _synLog.HSL_HRMSsyncMessage = string.Empty;
                _synLog.HSL_CHANGEDATA = strGenerianTable;
                _synLog.HSL_ScreenName = "Employee Family Information";
                _synLog.HSL_PendingTableName = "SETUP_EMP_FAMILYINFO_PENDING";
                _synLog.EmpID = HEmpId.Value;
                // RefNo equals the record's reference, so the log entry and the pending record can
                // be matched.
                _synLog.RefNo = _SchBaseFamInfo.RefrenceNo;
                _details.Add(_synLog);

                
                // The employee mail is queued only when the user context has an email address. The
                // admin mail below is always queued, to the "AdminEMail" config address.
                if (!string.IsNullOrEmpty(CommonMethods.UserContext.EmployeeEmail))
                {
                    string strMessageBody = EmailBody.MailBody("EmpFamilyAdd", newSet, HEmpId.Value);
                    string _strMQSubject = "Status of change request ";
                    _schMQ.MailQueueStatus = "Pending";
                    _schMQ.MailQueueRecipent = CommonMethods.UserContext.EmployeeEmail;
                    _schMQ.MailQueueSubject = _strMQSubject;
                    _schMQ.MailQueueBody = strMessageBody;
                    _schMQ.MailQueueEnteredBy = CommonMethods.UserContext.UserID;
                    _schMQ.MailQueueFrom = CommonMethods.UserContext.EmployeeEmail;
                    _details.Add(_schMQ);
                }
                var _admineMail = ConfigurationManager.AppSettings["AdminEMail"];
                // The admin mail is built from the same template and data as the employee mail.
                string strMessageBody1 = EmailBody.MailBody("EmpFamilyAdd", newSet, HEmpId.Value);
                string _strMQSubjectForAdmin = "Status of change request ";
                _schMQAdmin.MailQueueStatus = "Pending";
                _schMQAdmin.MailQueueRecipent = _admineMail;
                _schMQAdmin.MailQueueSubject = _strMQSubjectForAdmin;
                _schMQAdmin.MailQueueBody = strMessageBody1;
                _schMQAdmin.MailQueueEnteredBy = CommonMethods.UserContext.UserID;
                _schMQAdmin.MailQueueFrom = CommonMethods.UserContext.EmployeeEmail;
                _details.Add(_schMQAdmin);


                // InsertPending receives the record as master and the log and mails as details. A
                // result of 1 is success; any other value leaves the grid and message unchanged.
                _iEnv.SetMaster(_SchBaseFamInfo);
                _iEnv.SetDetail(_details);
                intRes = _bllfmilyInfo.InsertPending(_iEnv);
                // The Insert status is set before the rebind so that FIGrid_DataBound clears the
                // form and selects the add tab.
                ViewState["CurrentStatus"] = CurrentStatus.Insert.ToString();
                if (intRes == 1)
                {
                    BindDataWithUnion();

                    // The explicit DataBind raises FIGrid_DataBound now, which fills HStatus
                    // before BindControls reads it.
                    FIGrid.DataBind();
                    BindControls();
                    imgsuccess.Visible = false;
                    imgerror.Visible = false;

                    lblMessage.Style["display"] = "";
                    HRIS.CORE.Utilities.SetMessage(lblMessage, "Add request is pending.", HRIS.CORE.MessageType.Information);
                    // When hidden field HEvi is "1", a startup script opens the evidence
                    // attachment page in a popup. The new reference and the employee id are passed
                    // in its query string.
                    if (HEvi.Value == "1")
                    {
                        HRefNo.Value = _SchBaseFamInfo.RefrenceNo;
                        ClientScriptManager _cs = Page.ClientScript;
                        _cs.RegisterClientScriptBlock(this.GetType(), "OpenWindow", "window.open('EmpAttachEvidence.aspx?ViewTag=0&ScreenName=FAM&RefNo=" + HRefNo.Value + "&EmpId=" + HEmpId.Value + "','EmpAttachEvidence','top=150,left=470, width=500, height=450');", true);
                    }
                }
            }
            else
                throw new Exception("Your are not authorize to add record");
        }
        /// <summary>
        /// Builds an edit request. The envelope master is a snapshot of the saved record with a new
        /// reference and ActionTag "Edit". The details are a pending marker (UpdateTag "A"), the
        /// new values (UpdateTag "P"), a sync-log entry with action E, and the mails.
        /// </summary>
        private void EditRecord()
        {
            // Same name check and form-to-schema mapping as SaveRecord, including the comma
            // stripping and the "1"-to-1 flag mapping.
            HRIS.CORE.Utilities.CheckInvalidCharacters(EFI_NAME.Text);
            List<object> _all = new List<object>();
            List<object> _details = new List<object>();
            IBLFamilyInfo _bllfmilyInfo = (IBLFamilyInfo)EssBLFactory.GetFamilyInfo();
            FamilyInfoSchema _SchBaseFamInfo = new FamilyInfoSchema();
            FamilyInfoSchema _pendFamilyInfo = new FamilyInfoSchema();
            FamilyInfoSchema _hrisFamilyInfo = new FamilyInfoSchema();
            HRMSSynlogSchema _synLog = new HRMSSynlogSchema();
            AdminMailQueueSchema _schMQ = new AdminMailQueueSchema();
            AdminMailQueueSchema _schMQAdmin = new AdminMailQueueSchema();
            IEnvelope _iEnv = new Envelope();
            int intRes = 0;
            _SchBaseFamInfo.EmployeeID = HEmpId.Value;
            _SchBaseFamInfo.Name = EFI_NAME.Text.Trim().Replace(",", " ");
            if (RLA_ID.SelectedIndex > 0)
                _SchBaseFamInfo.RelationID = RLA_ID.SelectedValue;
            if (GEN_ID.SelectedIndex > 0)
                _SchBaseFamInfo.GenderID = GEN_ID.SelectedValue;
            _SchBaseFamInfo.CityID = CTY_ID.SelectedValue;
            if (EFI_NEXTOFKIN.SelectedValue == "1")
                _SchBaseFamInfo.NextOfKin = 1;
            else
                _SchBaseFamInfo.NextOfKin = 0;
            if (EFI_ISemployee.SelectedValue == "1")
                _SchBaseFamInfo.IsEmployeeCHK = 1;
            else
                _SchBaseFamInfo.IsEmployeeCHK = 0;
            _SchBaseFamInfo.BloodGroupID = BLG_ID.SelectedValue;
            _SchBaseFamInfo.Relativeemployeecode = EMP_CODE.SelectedValue;
            _SchBaseFamInfo.Address = EFI_ADDRESS.Text.Trim().Replace(",", " ");
            _SchBaseFamInfo.PhoneNo = EFI_PHONE.Text.Trim().Replace(",", " ");
            _SchBaseFamInfo.FaxNo = EFI_FAXNO.Text.Trim().Replace(",", " ");
            _SchBaseFamInfo.Email = EFI_EMAIL.Text.Trim().Replace(",", " ");
            _SchBaseFamInfo.Remarks = EFI_REMARKS.Text.Trim().Replace(",", " ");
            if (EFI_DOB.SelectedDate.HasValue)
                _SchBaseFamInfo.DOB = Convert.ToDateTime(EFI_DOB.SelectedDate);

            // Editing needs at least one grid row and edit rights; each failure throws a message
            // that SaveChanges_Click shows.
            if (FIGrid.Items.Count > 0)
            {
                if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "6F0C569F-67CC-4B44-91AC-18CEBDF6596E"))
                {
                    _pendFamilyInfo.EmployeeID = HEmpId.Value;
                  
                    // The sequence number of the row being edited comes from cell 3 of the
                    // selected grid row, the same cell ResetForm and DeleteRecord use.
                    _pendFamilyInfo.SequenceNo = Convert.ToInt32(FIGrid.SelectedItems[0].Cells[3].Text);
                    _pendFamilyInfo.ActionTag = "Pending";
                    _pendFamilyInfo.UpdateTag = "A";
                    _details.Add(_pendFamilyInfo);

                    _iEnv.SetMaster(HEmpId.Value);
                    // This result must have both the EFI_ column names, which
                    // SetEmpFamilyCompleteInfo reads, and the aliased names, such as
                    // FMILY_MEMBER_NAME, which are read below; a missing column throws.
                    DataSet _dsempfamInfo = (DataSet)_bllfmilyInfo.GetFamilyInfoByEmpIDAndSeqNoWithAlias(HEmpId.Value, Convert.ToInt32(FIGrid.SelectedItems[0].Cells[3].Text)).GetMaster();
                    // The snapshot of the current saved values becomes the envelope master, with
                    // its own new reference.
                    _hrisFamilyInfo = this.SetEmpFamilyCompleteInfo(_dsempfamInfo);
                    _hrisFamilyInfo.RefrenceNo = Guid.NewGuid().ToString();
                    _hrisFamilyInfo.SequenceNo = Convert.ToInt32(FIGrid.SelectedItems[0].Cells[3].Text);
                    _hrisFamilyInfo.ActionTag = "Edit";

                    _SchBaseFamInfo.SequenceNo = Convert.ToInt32(FIGrid.SelectedItems[0].Cells[3].Text);
                    _SchBaseFamInfo.ActionTag = "Edit";
                    _SchBaseFamInfo.UpdateTag = "P";
                    _details.Add(_SchBaseFamInfo);

                    // The same query runs again for the "before" row. Rows[0] throws if no saved
                    // row exists for this sequence number.
                    DataSet _dsempfamInfoFinal = (DataSet)_bllfmilyInfo.GetFamilyInfoByEmpIDAndSeqNoWithAlias(HEmpId.Value, Convert.ToInt32(_SchBaseFamInfo.SequenceNo)).GetMaster();
                    DataRow drlfinal = _dsempfamInfoFinal.Tables[0].Rows[0];
                   
                     // Cloning the query result gives "before" and "after" rows the same schema as
                     // the aliased columns.
                     DataSet ds = _dsempfamInfoFinal.Clone();
                    DataRow drls = ds.Tables[0].NewRow();

                    String strGenerianTable = String.Empty;

                    drls["FMILY_MEMBER_NAME"] = drlfinal["FMILY_MEMBER_NAME"].ToString().Replace(",", " ");
                    drls["RLA_ID"] = drlfinal["RLA_ID"].ToString().Replace(",", " ");
                    drls["GEN_ID"] = drlfinal["GEN_ID"].ToString().Replace(",", " ");
                    drls["RELATION"] = drlfinal["RELATION"].ToString().Replace(",", " ");
                    drls["GENDER"] = drlfinal["GENDER"].ToString().Replace(",", " ");
                    // Next-of-kin and date of birth are copied as stored values; every text column
                    // has its commas replaced.
                    drls["NEXT_OF_KIN"] = drlfinal["NEXT_OF_KIN"];
                    drls["DATE_OF_BIRTH"] = drlfinal["DATE_OF_BIRTH"];
                    drls["CTY_ID"] = drlfinal["CTY_ID"].ToString().Replace(",", " ");
                    drls["CITY_TITLE"] = drlfinal["CITY_TITLE"].ToString().Replace(",", " ");
                    drls["ADDRESS"] = drlfinal["ADDRESS"].ToString().Replace(",", " ");
                    drls["BLG_ID"] = drlfinal["BLG_ID"].ToString().Replace(",", " ");
                    drls["BLOOD_GROUP"] = drlfinal["BLOOD_GROUP"].ToString().Replace(",", " ");
                    drls["EFI_SRELATIVE_EMP_ID"] = drlfinal["EFI_SRELATIVE_EMP_ID"].ToString().Replace(",", " ");
                    drls["PHONE_NO"] = drlfinal["PHONE_NO"].ToString().Replace(",", " ");
                    drls["FAX_NO"] = drlfinal["FAX_NO"].ToString().Replace(",", " ");
                    drls["EMAIL"] = drlfinal["EMAIL"].ToString().Replace(",", " ");
                    drls["ISEMPLOYEECHK"] = drlfinal["ISEMPLOYEECHK"].ToString().Replace(",", " ");
                    drls["REMARKS"] = drlfinal["REMARKS"].ToString().Replace(",", " ");
                     
                    ds.Tables[0].Rows.Add(drls);
                    DataSet newSet = ds.Clone();

                    DataRow dr = newSet.Tables[0].NewRow();

                    // The "after" row is built from the form exactly as in SaveRecord, so the
                    // change text compares stored values with edited ones.
                    dr["FMILY_MEMBER_NAME"] = EFI_NAME.Text.Trim().Replace(",", " ");
                    if (RLA_ID.SelectedIndex > 0)
                    {
                        dr["RLA_ID"] = RLA_ID.SelectedValue;
                        dr["RELATION"] = RLA_ID.SelectedItem.Text;
                    }
                    if (GEN_ID.SelectedIndex > 0)
                    {
                        dr["GEN_ID"] = GEN_ID.SelectedValue;
                        dr["GENDER"] = GEN_ID.SelectedItem.Text;
                    }
                    dr["NEXT_OF_KIN"] = _SchBaseFamInfo.NextOfKin;
                    dr["ISEMPLOYEECHK"] = _SchBaseFamInfo.IsEmployeeCHK;
                    dr["EFI_SRELATIVE_EMP_ID"] = _SchBaseFamInfo.Relativeemployeecode;
                    if (EFI_DOB.SelectedDate.HasValue)
                        dr["DATE_OF_BIRTH"] = Convert.ToDateTime(EFI_DOB.SelectedDate);
                    if (CTY_ID.SelectedIndex > 0)
                    {
                        dr["CTY_ID"] = CTY_ID.SelectedValue;
                        dr["CITY_TITLE"] = CTY_ID.SelectedItem.Text;
                    }
                    dr["ADDRESS"] = EFI_ADDRESS.Text.Trim().Replace(",", " ");
                    if (BLG_ID.SelectedIndex > 0)
                    {
                        dr["BLG_ID"] = BLG_ID.SelectedValue;
                        dr["BLOOD_GROUP"] = BLG_ID.SelectedItem.Text;
                    }
                    dr["PHONE_NO"] = EFI_PHONE.Text.Trim().Replace(",", " ");
                    dr["FAX_NO"] = EFI_FAXNO.Text.Trim().Replace(",", " ");
                    dr["EMAIL"] = EFI_EMAIL.Text.Trim().Replace(",", " ");
                     dr["REMARKS"] = EFI_REMARKS.Text.Trim().Replace(",", " ");
                    newSet.Tables[0].Rows.Add(dr);

                    strGenerianTable = HRIS.CommaSeparetedText.CSV(ds, newSet);

                    _synLog.HSL_Isyncid = CommonMethods.getMaxSyncID();
                    _synLog.HSL_Itable_id = 500 + CommonMethods.getHRMSTableIDByTableName(HRIS.CORE.TableNames.SETUP_EMP_FAMILYINFO.ToString());
                    _synLog.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];
                    _synLog.HSL_spkname1 = CommonMethods.UserContext.EmployeeCode;
                    _synLog.HSL_spkname2 = _SchBaseFamInfo.SequenceNo.ToString();
                    _synLog.HSL_spkname3 = string.Empty;
                    _synLog.HSL_spkname4 = string.Empty;
                    _synLog.HSL_spkname5 = string.Empty;
                    _synLog.HSL_spkname6 = string.Empty;
                    // Action E marks an edit. The rest of the log entry matches the add path.
                    _synLog.HSL_saction = Convert.ToString(HRIS.CORE.SyncAction.E);
                    _synLog.HSL_syncTag = 0;
                    _synLog.HSL_HRMSsyncTag = 0;
                    _synLog.HSL_HRMSsyncMessage = string.Empty;
                    _synLog.HSL_Verify = "N";
                    _synLog.HSL_CHANGEDATA = strGenerianTable;
                    _synLog.HSL_ScreenName = "Employee Family Information";
                    _synLog.HSL_PendingTableName = "SETUP_EMP_FAMILYINFO_PENDING";
                    _synLog.EmpID = HEmpId.Value;
                    // The log reference is the snapshot's new GUID, not a reference on the edited
                    // values.
                    _synLog.RefNo =  _hrisFamilyInfo.RefrenceNo;
                    _details.Add(_synLog);

                    if (!string.IsNullOrEmpty(CommonMethods.UserContext.EmployeeEmail))
                    {
                        // The edit mail template gets the stored row set and the new row set, so
                        // it can show the old values next to the new ones.
                        string strMessageBody = EmailBody.MailBody("EmpFamilyEdit", HEmpId.Value, _dsempfamInfo, newSet);
                        string _strMQSubject = "Status of change request ";
                        _schMQ.MailQueueStatus = "Pending";
                        _schMQ.MailQueueRecipent = CommonMethods.UserContext.EmployeeEmail;
                        _schMQ.MailQueueSubject = _strMQSubject;
                        _schMQ.MailQueueBody = strMessageBody;
                        _schMQ.MailQueueEnteredBy = CommonMethods.UserContext.UserID;
                        _schMQ.MailQueueFrom = CommonMethods.UserContext.EmployeeEmail;
                        _details.Add(_schMQ);
                    }

                    var _admineMail = ConfigurationManager.AppSettings["AdminEMail"];
                    string strMessageBody1 = EmailBody.MailBody("EmpFamilyEdit", HEmpId.Value, _dsempfamInfo, newSet);
                    string _strMQSubjectForAdmin = "Status of change request ";
                    _schMQAdmin.MailQueueStatus = "Pending";
                    _schMQAdmin.MailQueueRecipent = _admineMail;
                    _schMQAdmin.MailQueueSubject = _strMQSubjectForAdmin;
                    _schMQAdmin.MailQueueBody = strMessageBody1;
                    _schMQAdmin.MailQueueEnteredBy = CommonMethods.UserContext.UserID;
                    _schMQAdmin.MailQueueFrom = CommonMethods.UserContext.EmployeeEmail;
                    _details.Add(_schMQAdmin);

                    _iEnv.SetMaster(_hrisFamilyInfo);
                    _iEnv.SetDetail(_details);


                    // UpdateFamilyInfo returns 1 on success; other values skip the rebind and
                    // leave no message.
                    intRes = _bllfmilyInfo.UpdateFamilyInfo(_iEnv);

                    // The Edit status makes FIGrid_DataBound refill the detail form from the first
                    // row after the rebind.
                    ViewState["CurrentStatus"] = CurrentStatus.Edit.ToString();
                    if (intRes == 1)
                    {
                        BindDataWithUnion();
                        FIGrid.DataBind();
                        BindControls();
                        imgsuccess.Visible = false;
                        imgerror.Visible = false;

                        lblMessage.Style["display"] = "";
                        HRIS.CORE.Utilities.SetMessage(lblMessage, "Update request is pending.", HRIS.CORE.MessageType.Information);
                        if (HEvi.Value == "1")
                        {
                            // Points HRefNo and the evidence popup at the snapshot's reference,
                            // the same reference the sync log holds.
                            HRefNo.Value = _hrisFamilyInfo.RefrenceNo;
                            ClientScriptManager _cs = Page.ClientScript;
                            _cs.RegisterClientScriptBlock(this.GetType(), "OpenWindow", "window.open('EmpAttachEvidence.aspx?ViewTag=0&ScreenName=FAM&RefNo=" + HRefNo.Value + "&EmpId=" + HEmpId.Value + "','EmpAttachEvidence','top=150,left=470, width=500, height=450');", true);


                        }
                    }
                }
                else
                    throw new Exception("Your are not authorize to update record");
            }
            else
                throw new Exception("No Records to Edit");
        }
        /// <summary>
        /// Maps the first row of the EFI_ columns into a schema for the current employee. Empty or
        /// DBNull values become "" or 0, text fields have commas replaced, and RequestDate is set
        /// to now. With no rows, it returns a blank schema whose EmployeeID is not set.
        /// </summary>
        private FamilyInfoSchema SetEmpFamilyCompleteInfo(DataSet _dsempfamInfo)
        {
            FamilyInfoSchema _empInfo = new FamilyInfoSchema();
            if (_dsempfamInfo.Tables[0].Rows.Count > 0)
            {
                _empInfo.EmployeeID = HEmpId.Value;

                if (!string.IsNullOrEmpty(_dsempfamInfo.Tables[0].Rows[0]["EFI_NAME"].ToString()))
                    _empInfo.Name = _dsempfamInfo.Tables[0].Rows[0]["EFI_NAME"].ToString().Replace(",", " ");
                else
                    _empInfo.Name = string.Empty;
                if (!string.IsNullOrEmpty(_dsempfamInfo.Tables[0].Rows[0]["RLA_ID"].ToString()))
                    _empInfo.RelationID = _dsempfamInfo.Tables[0].Rows[0]["RLA_ID"].ToString();
                else
                    _empInfo.RelationID = string.Empty;
                if (!string.IsNullOrEmpty(_dsempfamInfo.Tables[0].Rows[0]["GEN_ID"].ToString()))
                    _empInfo.GenderID = _dsempfamInfo.Tables[0].Rows[0]["GEN_ID"].ToString();
                else
                    _empInfo.GenderID = string.Empty;
                if (!string.IsNullOrEmpty(_dsempfamInfo.Tables[0].Rows[0]["CTY_ID"].ToString()))
                    _empInfo.CityID = _dsempfamInfo.Tables[0].Rows[0]["CTY_ID"].ToString();
                else
                    _empInfo.CityID = string.Empty;

                // DBNull.ToString() is empty, so null flags fall to 0. A non-numeric value makes
                // Convert.ToInt32 throw.
                if (!string.IsNullOrEmpty(_dsempfamInfo.Tables[0].Rows[0]["EFI_NEXTOFKIN"].ToString()))
                    _empInfo.NextOfKin = Convert.ToInt32(_dsempfamInfo.Tables[0].Rows[0]["EFI_NEXTOFKIN"]);
                else
                    _empInfo.NextOfKin = 0;

                if (!string.IsNullOrEmpty(_dsempfamInfo.Tables[0].Rows[0]["EFI_ISemployee"].ToString()))
                    _empInfo.IsEmployeeCHK = Convert.ToInt32(_dsempfamInfo.Tables[0].Rows[0]["EFI_ISemployee"]);
                else
                    _empInfo.IsEmployeeCHK = 0;

                if (!string.IsNullOrEmpty(_dsempfamInfo.Tables[0].Rows[0]["BLG_ID"].ToString()))
                    _empInfo.BloodGroupID = _dsempfamInfo.Tables[0].Rows[0]["BLG_ID"].ToString();
                else
                    _empInfo.BloodGroupID = string.Empty;

                if (!string.IsNullOrEmpty(_dsempfamInfo.Tables[0].Rows[0]["EFI_SRELATIVE_EMP_ID"].ToString()))
                    _empInfo.Relativeemployeecode = _dsempfamInfo.Tables[0].Rows[0]["EFI_SRELATIVE_EMP_ID"].ToString();
                else
                    _empInfo.Relativeemployeecode = string.Empty;

                if (!string.IsNullOrEmpty(_dsempfamInfo.Tables[0].Rows[0]["EFI_ADDRESS"].ToString()))
                    _empInfo.Address = _dsempfamInfo.Tables[0].Rows[0]["EFI_ADDRESS"].ToString().Replace(",", " ");
                else
                    _empInfo.Address = string.Empty;
                if (!string.IsNullOrEmpty(_dsempfamInfo.Tables[0].Rows[0]["EFI_PHONE"].ToString()))
                    _empInfo.PhoneNo = _dsempfamInfo.Tables[0].Rows[0]["EFI_PHONE"].ToString().Replace(",", " ");
                else
                    _empInfo.PhoneNo = string.Empty;
                if (!string.IsNullOrEmpty(_dsempfamInfo.Tables[0].Rows[0]["EFI_FAXNO"].ToString()))
                    _empInfo.FaxNo = _dsempfamInfo.Tables[0].Rows[0]["EFI_FAXNO"].ToString().Replace(",", " ");
                else
                    _empInfo.FaxNo = string.Empty;
                if (!string.IsNullOrEmpty(_dsempfamInfo.Tables[0].Rows[0]["EFI_EMAIL"].ToString()))
                    _empInfo.Email = _dsempfamInfo.Tables[0].Rows[0]["EFI_EMAIL"].ToString().Replace(",", " ");
                else
                    _empInfo.Email = string.Empty;
                if (!string.IsNullOrEmpty(_dsempfamInfo.Tables[0].Rows[0]["EFI_REMARKS"].ToString()))
                    _empInfo.Remarks = _dsempfamInfo.Tables[0].Rows[0]["EFI_REMARKS"].ToString().Replace(",", " ");
                else
                    _empInfo.Remarks = string.Empty;
                // Date of birth is left unset when the column is empty.
                if (!string.IsNullOrEmpty(_dsempfamInfo.Tables[0].Rows[0]["EFI_DOB"].ToString()))
                    _empInfo.DOB = Convert.ToDateTime(_dsempfamInfo.Tables[0].Rows[0]["EFI_DOB"]);
                _empInfo.RequestDate = DateTime.Now;
                _empInfo.PendingRemarks = string.Empty;
                return _empInfo;
            }
            else
                return _empInfo;
        }

        /// <summary>
        /// Binds the grid to saved rows merged with pending requests and adds two display columns.
        /// Example: EFI_NEXTOFKIN "1" shows "Yes", while "0" or DBNull shows "No"; EFI_ISemployee
        /// is handled the same way.
        /// </summary>
        private void BindDataWithUnion()
        {
            IBLFamilyInfo _bltng = (IBLFamilyInfo)EssBLFactory.GetFamilyInfo();

            IEnvelope _env = new Envelope();
            _env.SetMaster(HEmpId.Value);
            DataSet _ds = (DataSet)_bltng.GetActualfamilyUnionPendinByEmpID(_env).GetMaster();
            {
                FIGrid.DataSource = _ds;
                // With no rows, the Yes/No columns are not added and the page switches to add
                // mode.
                if (_ds.Tables[0].Rows.Count == 0)
                {
                    RadTabStrip1.Tabs[0].Enabled = false;
                    RadTabStrip1.Tabs[1].Selected = true;
                    CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
                }
                else
                {
                    // Columns.Add on a name that already exists throws. Each call works on the
                    // freshly returned DataSet, so the display columns are added only once per
                    // result.
                    _ds.Tables[0].Columns.Add("NextofKin");
                    foreach (DataRow dr in _ds.Tables[0].Rows)
                    {
                        if (dr["EFI_NEXTOFKIN"].ToString() == "1")
                            dr["NextofKin"] = "Yes";
                        else
                            dr["NextofKin"] = "No";
                    }
                    _ds.Tables[0].Columns.Add("ISEMPLOYEECHK");
                    foreach (DataRow dr in _ds.Tables[0].Rows)
                    {
                        if (dr["EFI_ISemployee"].ToString() == "1")
                            dr["ISEMPLOYEECHK"] = "Yes";
                        else
                            dr["ISEMPLOYEECHK"] = "No";
                    }
                    RadTabStrip1.Tabs[0].Enabled = true;
                    RadTabStrip1.Tabs[0].Selected = true;
                    CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
                }

            }
        }
        /// <summary>
        /// When HRefNo is "0", nothing is queried and the evidence link keeps its current display
        /// state.
        /// </summary>
        private void CheckEvidenceExist()
        {
            if (HRefNo.Value != "0")
            {
                IBLEmployeeEvidence _bltng = (IBLEmployeeEvidence)SetupBLFactory.GetEmployeeEvidence();
                // Evidence is looked up by reference and employee; any row makes the link visible.
                DataSet _ds = (DataSet)_bltng.GetEvidenceById(HRefNo.Value, HEmpId.Value).GetMaster();
                if (_ds.Tables[0].Rows.Count > 0)
                    aShowEvidence.Style["display"] = "";
                else
                    aShowEvidence.Style["display"] = "none";
            }

        }
        /// <summary>
        /// Builds a delete request for the selected row. The master is a snapshot of the stored
        /// record with ActionTag "Delete" and a new reference. The details are a pending marker, a
        /// sync-log entry with action D and the mails, all sent through RemovePending.
        /// </summary>
        private void DeleteRecord()
        {
            String strEmailBody;
            String strMessageSubject = string.Empty;

            List<object> _all = new List<object>();
            IBLFamilyInfo _bllfmilyInfo = (IBLFamilyInfo)EssBLFactory.GetFamilyInfo();
            IEnvelope _iEnv = new Envelope();
            FamilyInfoSchema _SchBaseFamInfo = new FamilyInfoSchema();
            FamilyInfoSchema _pendSchBaseFamInfo = new FamilyInfoSchema();
            FamilyInfoSchema _hrisFamilyInfo = new FamilyInfoSchema();
            HRMSSynlogSchema _synLog = new HRMSSynlogSchema();

            AdminMailQueueSchema _schMQ = new AdminMailQueueSchema();
            AdminMailQueueSchema _schMQAdmin = new AdminMailQueueSchema();
            _SchBaseFamInfo.EmployeeID = HEmpId.Value;
            // Reads the sequence number from cell 3 of the selected grid row; it needs a selected
            // row and numeric cell text.
            _SchBaseFamInfo.SequenceNo = Convert.ToInt32(((TableRow)FIGrid.SelectedItems[0]).Cells[3].Text);

            _iEnv.SetMaster(HEmpId.Value);
            DataSet _dsempfamInfo = (DataSet)_bllfmilyInfo.GetFamilyInfoByEmpIDAndSeqNoWithAlias(HEmpId.Value, _SchBaseFamInfo.SequenceNo).GetMaster();

            _hrisFamilyInfo = this.SetEmpFamilyCompleteInfo(_dsempfamInfo);
            _hrisFamilyInfo.EmployeeID = HEmpId.Value;
            _hrisFamilyInfo.RefrenceNo = Guid.NewGuid().ToString();
            _hrisFamilyInfo.SequenceNo = _SchBaseFamInfo.SequenceNo;
            _hrisFamilyInfo.ActionTag = "Delete";

            _pendSchBaseFamInfo.EmployeeID = HEmpId.Value;
            _pendSchBaseFamInfo.SequenceNo = Convert.ToInt32(((TableRow)FIGrid.SelectedItems[0]).Cells[3].Text);
            _pendSchBaseFamInfo.ActionTag = "Pending";
            _all.Add(_pendSchBaseFamInfo);

            // The same aliased query as in EditRecord. Rows[0] throws if the stored row is
            // missing.
            DataSet _dsempfamInfoFinal = (DataSet)_bllfmilyInfo.GetFamilyInfoByEmpIDAndSeqNoWithAlias(_SchBaseFamInfo.EmployeeID, Convert.ToInt32(_SchBaseFamInfo.SequenceNo)).GetMaster();
            DataRow drlfinal = _dsempfamInfoFinal.Tables[0].Rows[0];
            DataSet ds = _dsempfamInfoFinal.Clone();
            DataRow drls = ds.Tables[0].NewRow();

            string writeMessage = string.Empty;

            // The "before" row copies a subset of the stored columns, with commas replaced in the
            // text ones.
            drls["FMILY_MEMBER_NAME"] = drlfinal["FMILY_MEMBER_NAME"].ToString().Replace(",", " ");
            drls["RLA_ID"] = drlfinal["RLA_ID"].ToString().Replace(",", " ");
            drls["GEN_ID"] = drlfinal["GEN_ID"].ToString().Replace(",", " ");
            drls["NEXT_OF_KIN"] = drlfinal["NEXT_OF_KIN"];
            drls["DATE_OF_BIRTH"] = drlfinal["DATE_OF_BIRTH"];
            drls["CTY_ID"] = drlfinal["CTY_ID"].ToString().Replace(",", " ");
            drls["ADDRESS"] = drlfinal["ADDRESS"].ToString().Replace(",", " ");
            drls["BLG_ID"] = drlfinal["BLG_ID"].ToString().Replace(",", " ");
            drls["PHONE_NO"] = drlfinal["PHONE_NO"].ToString().Replace(",", " ");
            drls["FAX_NO"] = drlfinal["FAX_NO"].ToString().Replace(",", " ");
            drls["EMAIL"] = drlfinal["EMAIL"].ToString().Replace(",", " ");
            drls["REMARKS"] = drlfinal["REMARKS"].ToString().Replace(",", " ");
            ds.Tables[0].Rows.Add(drls);
            DataSet newSet = ds.Clone();
            DataRow dr = newSet.Tables[0].NewRow();

            // The "after" row is blank for a delete, except that next-of-kin is -1 and date of
            // birth is 01/01/0001. Either day/month order parses that date to DateTime.MinValue.
            dr["FMILY_MEMBER_NAME"] = string.Empty;
            dr["RLA_ID"] = string.Empty;
            dr["GEN_ID"] = string.Empty;
            dr["NEXT_OF_KIN"] = -1;
            dr["DATE_OF_BIRTH"] = Convert.ToDateTime("01/01/0001");
            dr["CTY_ID"] = string.Empty;
            dr["ADDRESS"] = string.Empty;
            dr["BLG_ID"] = string.Empty;
            dr["PHONE_NO"] = string.Empty;
            dr["FAX_NO"] = string.Empty;
            dr["EMAIL"] = string.Empty;
            dr["REMARKS"] = string.Empty;


            newSet.Tables[0].Rows.Add(dr);

            // The change text compares the stored row with the blank one and goes into the sync
            // log.
            writeMessage = HRIS.CommaSeparetedText.CSV(ds, newSet);

            _synLog.HSL_Isyncid = CommonMethods.getMaxSyncID();
            _synLog.HSL_Itable_id = 500 + CommonMethods.getHRMSTableIDByTableName(HRIS.CORE.TableNames.SETUP_EMP_FAMILYINFO.ToString());
            _synLog.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];
            _synLog.HSL_spkname1 = CommonMethods.UserContext.EmployeeCode;
            _synLog.HSL_spkname2 = _SchBaseFamInfo.SequenceNo.ToString();
            _synLog.HSL_spkname3 = string.Empty;
            _synLog.HSL_spkname4 = string.Empty;
            _synLog.HSL_spkname5 = string.Empty;
            _synLog.HSL_spkname6 = string.Empty;
            // Action D marks a delete; the other log fields match the add and edit paths.
            _synLog.HSL_saction = Convert.ToString(HRIS.CORE.SyncAction.D);
            _synLog.HSL_syncTag = 0;
            _synLog.HSL_HRMSsyncTag = 0;
            _synLog.HSL_Verify = "N";
            _synLog.HSL_HRMSsyncMessage = string.Empty;
            _synLog.HSL_CHANGEDATA = writeMessage;
            _synLog.HSL_ScreenName = "Employee Family Information";
            _synLog.HSL_PendingTableName = "SETUP_EMP_FAMILYINFO_PENDING";
            _synLog.EmpID = HEmpId.Value;
            _synLog.RefNo = _hrisFamilyInfo.RefrenceNo;
            _all.Add(_synLog);

            if (!string.IsNullOrEmpty(CommonMethods.UserContext.EmployeeEmail))
            {
                // The delete mail template uses the stored row set, since there are no new values.
                strEmailBody = EmailBody.MailBody("EmpFamilyDelete", _dsempfamInfo, HEmpId.Value);
                strMessageSubject = "Status of change request ";               
                _schMQ.MailQueueStatus = "Pending";
                _schMQ.MailQueueRecipent = CommonMethods.UserContext.EmployeeEmail;
                _schMQ.MailQueueSubject = strMessageSubject;
                _schMQ.MailQueueBody = strEmailBody;
                _schMQ.MailQueueEnteredBy = CommonMethods.UserContext.UserID;
                _schMQ.MailQueueFrom = CommonMethods.UserContext.EmployeeEmail;
                _all.Add(_schMQ);
            }

            var _admineMail = ConfigurationManager.AppSettings["AdminEMail"];
            strEmailBody = EmailBody.MailBody("EmpFamilyDelete", _dsempfamInfo, HEmpId.Value);
            strMessageSubject = "Status of change request ";
            _schMQAdmin.MailQueueStatus = "Pending";
            _schMQAdmin.MailQueueRecipent = _admineMail;
            _schMQAdmin.MailQueueSubject = strMessageSubject;
            _schMQAdmin.MailQueueBody = strEmailBody;
            _schMQAdmin.MailQueueEnteredBy = CommonMethods.UserContext.UserID;
            _schMQAdmin.MailQueueFrom = CommonMethods.UserContext.EmployeeEmail;
            _all.Add(_schMQAdmin);

            _iEnv.SetMaster(_hrisFamilyInfo);
            _iEnv.SetDetail(_all);

            // A result of 1 is success. The Delete status is set only then, so FIGrid_DataBound
            // shows the first remaining row on the detail tab.
            int intRes = _bllfmilyInfo.RemovePending(_iEnv);

            if (intRes == 1)
            {
                ViewState["CurrentStatus"] = CurrentStatus.Delete.ToString();
                BindDataWithUnion();

                FIGrid.DataBind();
                BindControls();
                imgsuccess.Visible = false;
                imgerror.Visible = false;

                lblMessage.Style["display"] = "";
                HRIS.CORE.Utilities.SetMessage(lblMessage, "Delete request is pending .", HRIS.CORE.MessageType.Information);

            }
        }
        /// <summary>
        /// Only when the grid has exactly one row and that row's HStatus is "Pending" does it hide
        /// the save and delete buttons and show the evidence link. HStatus comes from the
        /// FIGrid_DataBound raised by the DataBind just before this call.
        /// </summary>
        private void BindControls()
        {
            if (FIGrid.Items.Count == 1)
            {
                if (HStatus.Value == "Pending")
                {
                    SaveChanges.Visible = false;
                    Delete.Visible = false;
                    aShowEvidence.Visible = true;
                }
            }
        }
    }
}
