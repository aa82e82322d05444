/*
 * Runs a setup page for marital status records: a grid of active records, a detail tab (index 0)
 * for editing the selected row and an add tab (index 1) for new entries. On the first request
 * Page_Load reads the table's code settings in AutoCodeTag, then BindData fetches the rows, and
 * RadGrid1_DataBound copies the first row into the editor or clears it, depending on
 * ViewState["CurrentStatus"]. The code settings (auto-generation flag, prefix, prefix length, code
 * length) live in ViewState, so postbacks reuse them without rereading. Saves and deletes go
 * through the marital status business object together with a sync log entry, then rebind the grid
 * and refresh menus from the query string.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.CORE;
using System.Configuration;
using System.Transactions;


namespace TORSADEX.HR.HRIS.UX
{

    /// <summary>
    /// Keeps the page's code settings in ViewState-backed properties, and the save, delete and bind
    /// paths all branch on them.
    /// </summary>
    public class MaritalStatus : BaseClass
    {
        #region Controls
        protected RadCodeBlock RadCodeBlock1;
        protected RadFormDecorator QsfFromDecorator;
        protected RadAjaxLoadingPanel RadAjaxLoadingPanel1;
        protected RadAjaxPanel RadAjaxPanel1;
        protected RadGrid RadGrid1;
        protected System.Web.UI.WebControls.Image imgerror;
        protected System.Web.UI.WebControls.Image imgsuccess;
        protected System.Web.UI.WebControls.Label lblMessage;
        /// <summary>
        /// HCode and HName are given the first grid row's code and title after each bind that has
        /// rows.
        /// </summary>
        protected HtmlInputHidden HCode;
        protected HtmlInputHidden HName;
        protected HtmlInputHidden HId;
        /// <summary>
        /// HEnabledCodeTextBox is "1" in auto-generation mode and "0" when codes are typed; the
        /// other hidden inputs mirror the generated code and the prefix settings.
        /// </summary>
        protected HtmlInputHidden HAutoCode;
        protected HtmlInputHidden HEnabledCodeTextBox;
        protected HtmlInputHidden HPrefixLength;
        protected HtmlInputHidden HCodePrefix;
        protected RadTabStrip RadTabStrip1;
        /// <summary>
        /// Cleared when the add tab is shown and filled from grid cell 2 by ResetForm.
        /// </summary>
        protected System.Web.UI.WebControls.Label MAT_ID;
        protected HtmlImage imgedit;
        protected System.Web.UI.WebControls.LinkButton SaveChanges;
        protected HtmlGenericControl imgdelete1;
        protected HtmlImage imgdelete;
        protected System.Web.UI.WebControls.LinkButton Delete;
        /// <summary>
        /// Shows the configured prefix; when a prefix is set, MAT_CODE holds only the part after
        /// it, and SaveRecord joins the two.
        /// </summary>
        protected RadTextBox MAT_CODE_PREFIX;
        protected RadTextBox MAT_CODE;
        protected RadTextBox MAT_TITLE;
        #endregion

        #region Properties
        /// <summary>
        /// Last code returned by GenerateCode; null until one has been generated on this page.
        /// </summary>
        public string Code
        {
            get
            {
                if (ViewState["Code"] != null)
                {
                    string _code = (string)ViewState["Code"];
                    if (_code != null)
                        return _code;
                    else
                        return null;
                }
                else
                    return null;
            }
            set
            {
                ViewState["Code"] = value;
            }
        }
        /// <summary>
        /// Prefix text from the installation parameters; null when none is configured.
        /// </summary>
        public string CodePrefix
        {
            get
            {
                if (ViewState["CodePrefix"] != null)
                {
                    string _codePrefix = (string)ViewState["CodePrefix"];
                    if (_codePrefix != null)
                        return _codePrefix;
                    else
                        return null;
                }
                else
                    return null;
            }
            set
            {
                ViewState["CodePrefix"] = value;
            }
        }
        /// <summary>
        /// Maximum length of a typed code, read only when auto-generation is off; 0 when unset.
        /// </summary>
        public int CodeLength
        {
            get
            {
                if (ViewState["CodeLength"] != null)
                {
                    int _codeLength = (int)ViewState["CodeLength"];
                    if (_codeLength != 0)
                        return _codeLength;
                    else
                        return 0;
                }
                else
                    return 0;
            }
            set
            {
                ViewState["CodeLength"] = value;
            }
        }
        public string AutoTag
        {
            get
            {
                if (ViewState["AutoTag"] != null)
                {
                    string _autoTag = (string)ViewState["AutoTag"];
                    return _autoTag;
                }
                else
                    return null;
            }
            set
            {
                ViewState["AutoTag"] = value;
            }
        }
        /// <summary>
        /// Number of leading characters of a stored MAT_CODE that make up the prefix; 0 means no
        /// prefix, and most prefix branches test this rather than CodePrefix.
        /// </summary>
        public int CodePrefixLength
        {
            get
            {
                if (ViewState["CodePrefixLength"] != null)
                {
                    int _codePrefixLength = (int)ViewState["CodePrefixLength"];
                    if (_codePrefixLength != 0)
                        return _codePrefixLength;
                    else
                        return 0;
                }
                else
                    return 0;
            }
            set
            {
                ViewState["CodePrefixLength"] = value;
            }
        }
        #endregion 

        #region Events

        protected void Page_Load(object sender, EventArgs e)
        {

            // Postbacks skip all setup and rely on the ViewState values and grid state saved by
            // the first request.
            if (Page.IsPostBack)
                return;

            try
            {
                //Check if this user is authorized to view this page
                UXUtilities.CanView(Request.QueryString["sys"], "0cfe4809-f138-43b6-bb5e-278b19efe1a2", Request.QueryString.ToString());
                OnLoad();
                // PageLoad makes RadGrid1_DataBound open the detail tab showing the first row.
                ViewState["CurrentStatus"] = CurrentStatus.PageLoad.ToString();
                // This must run before BindData, because BindData reads CodePrefixLength to decide
                // whether to fill the ACTUALCODE column.
                AutoCodeTag();
                BindData();
                UXUtilities.Refresh(new LinkButton[] { SaveChanges, Delete});
                // A GriFilter value of "0" collapses the grid's filter row; any other value,
                // including a missing key (null), shows the filter menu.
                string showFilter = ConfigurationManager.AppSettings["GriFilter"];
                if (showFilter == "0")
                {
                    RadGrid1.MasterTableView.IsFilterItemExpanded = false;
                }
                else
                    RadGrid1.FilterMenu.Visible = true;
            }
            catch (Exception ex)
            {
                // When GetExceptionMessage returns null, the raw exception text is shown instead;
                // the same pattern is used by the click handlers.
                string message = Utilities.GetExceptionMessage(ex.Message);
                if (message != null)
                    Utilities.SetMessage(lblMessage, message, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }
        /// <summary>
        /// Runs after each grid bind and does nothing when the grid is empty; otherwise it selects
        /// row 0 and decides between detail mode and a blank add form.
        /// </summary>
        protected void RadGrid1_DataBound(object sender, EventArgs e)
        {
            if (RadGrid1.Items.Count > 0)
            {
                GridDataItem dataItem = RadGrid1.Items[0];
                RadGrid1.Items[0].Selected = true;
                HName.Value = dataItem["MAT_TITLE"].Text;
                // ACTUALCODE is the stored code without its prefix and is filled only when
                // CodePrefixLength is nonzero, so the raw MAT_CODE column is read otherwise.
                if (CodePrefixLength != 0)
                    HCode.Value = dataItem["ACTUALCODE"].Text;
                else
                    HCode.Value = dataItem["MAT_CODE"].Text;

                // After a page load, edit or delete, the first row is shown with a locked code;
                // after an insert, the add tab is reopened blank for the next entry.
                if (ViewState["CurrentStatus"].ToString() == CurrentStatus.PageLoad.ToString() ||
                    ViewState["CurrentStatus"].ToString() == CurrentStatus.Delete.ToString() ||
                    ViewState["CurrentStatus"].ToString() == CurrentStatus.Edit.ToString())
                {
                    RadTabStrip1.Tabs[0].Selected = true;
                    if (CodePrefixLength != 0)
                        MAT_CODE.Text =  dataItem["ACTUALCODE"].Text;
                    else
                        MAT_CODE.Text = dataItem["MAT_CODE"].Text;
                    MAT_TITLE.Text = dataItem["MAT_TITLE"].Text;
                    MAT_CODE.Enabled = false;
                    CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
                }
                else
                {
                    RadTabStrip1.Tabs[1].Selected = true;
                    MAT_ID.Text = string.Empty;
                    MAT_CODE.Text = string.Empty;
                    MAT_TITLE.Text = string.Empty;
                    MAT_CODE.Enabled = true;
                    CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
                }

                // Convert.ToInt32("0") is just 0, so the prefix box is refilled whenever a prefix
                // is configured.
                if (CodePrefixLength != Convert.ToInt32("0"))
                    MAT_CODE_PREFIX.Text = CodePrefix.ToString();
            }

        
        }
        /// <summary>
        /// Grid-driven rebinds (paging, sorting, filtering) land here; the message and status
        /// images are reset and the code placeholder is restored in auto mode.
        /// </summary>
        protected void RadGrid1_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            BindData();
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            if (AutoTag == "true")
                MAT_CODE.Text = "Auto";
            Utilities.SetMessage(lblMessage, "", MessageType.Success);
            // BindData disables tab 0 when there are no rows, so in that case the add tab stays
            // selected.
            if (RadTabStrip1.Tabs[0].Enabled)
            {
                RadTabStrip1.SelectedIndex = 0;
                CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
            }
        }
        protected void SaveChanges_Click(object sender, EventArgs e)
        {
            try
            {
                SaveRecord();
                RefreshUrl();
            }
            catch (Exception ex)
            {
                // The button set follows the tab the failed save came from, so the add form keeps
                // its add-mode buttons and the detail form its edit-mode buttons.
                if (RadTabStrip1.SelectedIndex == 1)
                {
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                    CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
                }
                else
                {
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                    CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
                }
                string message = Utilities.GetExceptionMessage(ex.Message);
                if (message != null)
                    Utilities.SetMessage(lblMessage, message, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                RefreshUrl();
            }
            finally
            {
                // The prefix box width is reapplied after every save attempt, whether it succeeded
                // or failed.
                if (CodePrefixLength != 0)
                    SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
            }
        }
        protected void Delete_Click(object sender, EventArgs e)
        {
            try
            {
                // With an empty grid, only the message is set and the status images are left as
                // they were.
                if (RadGrid1.Items.Count > 0)
                {
                    if (UXUtilities.IsAuthorizedForAction(Request.QueryString["sys"], "58590cd0-8b78-44b5-ad46-af122af84e77"))
                    {
                        DeleteRecord();
                        // Items.Count is read after DeleteRecord's rebind, so it counts the rows
                        // that remain.
                        if (RadGrid1.Items.Count > 0)
                            ResetForm();
                        else
                        {
                            // When the last row was deleted, the editor is reset for a first
                            // entry, with the code box locked on "Auto" in auto mode and editable
                            // otherwise.
                            ClearFields();
                            if (AutoTag == "true")
                                MAT_CODE.Enabled = false;
                            else
                                MAT_CODE.Enabled = true;
                            if (AutoTag == "true")
                                MAT_CODE.Text = "Auto";
                        }
                        RefreshUrl();
                    }
                    else
                        throw new Exception("Your are not authorize to delete record");
                }
                else
                    Utilities.SetMessage(lblMessage, "No records to delete.", MessageType.Error);
            }
            catch (Exception ex)
            {
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                string message = Utilities.GetExceptionMessage(ex.Message);
                if (message != null)
                    Utilities.SetMessage(lblMessage, message, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                RefreshUrl();
            }
            finally
            {
                if (CodePrefixLength != 0)
                    SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
            }
        }
        #endregion 

        #region Methods

        /// <summary>
        /// Loads the code settings for SYS_SETUP_MARITALSTATUS and configures the code boxes for
        /// one of four cases: auto or typed codes, each with or without a prefix. For example,
        /// AUTOTAG "true" with PREFIXLENGTH 2 shows PREFIX in a 20-wide prefix box, and MAT_CODE is
        /// disabled with the text "Auto".
        /// </summary>
        private void AutoCodeTag()
        {
            string tableName = "SYS_SETUP_MARITALSTATUS";

            DataTable dtInstallationParameter = UXUtilities.GetInstallationParameter(tableName);

            // A null or empty result leaves every property at its default (AutoTag null,
            // CodePrefixLength 0), so the page works as typed codes with no prefix and no
            // MaxLength.
            if (dtInstallationParameter != null)
            {
                if (dtInstallationParameter.Rows.Count > 0)
                {
                    AutoTag = dtInstallationParameter.Rows[0]["AUTOTAG"].ToString();
                    // Convert.ToInt32 throws on a DBNull or non-numeric PREFIXLENGTH, and
                    // Page_Load's catch turns that into an error message.
                    CodePrefixLength = Convert.ToInt32(dtInstallationParameter.Rows[0]["PREFIXLENGTH"]);
                    if (AutoTag == "true")
                    {
                        if (CodePrefixLength != 0)
                        {
                            CodePrefix = dtInstallationParameter.Rows[0]["PREFIX"].ToString();
                            HPrefixLength.Value = CodePrefixLength.ToString();
                            HCodePrefix.Value = CodePrefix.ToString();
                            SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                            MAT_CODE_PREFIX.Text = HCodePrefix.Value;
                        }
                        else
                        {
                            // Without a prefix, a full code is generated up front and kept in Code
                            // and HAutoCode; the box itself still shows the "Auto" placeholder.
                            Code = UXUtilities.GenerateCode(tableName, "MAT_CODE");
                            HAutoCode.Value = Code.ToString();
                            HCodePrefix.Value = string.Empty;
                            MAT_CODE_PREFIX.Visible = false;
                        }
                        MAT_CODE.Enabled = false;
                        MAT_CODE.Text = "Auto";
                        // "1" marks auto mode; the typed branch below sets "0".
                        HEnabledCodeTextBox.Value = "1";
                    }
                    else
                    {
                        if (CodePrefixLength != 0)
                        {
                            CodePrefix = dtInstallationParameter.Rows[0]["PREFIX"].ToString();
                            HCodePrefix.Value = CodePrefix.ToString();
                            HPrefixLength.Value = CodePrefixLength.ToString();
                            SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                            MAT_CODE_PREFIX.Text = HCodePrefix.Value;
                        }
                        else
                        {
                            HCodePrefix.Value = string.Empty;
                            MAT_CODE_PREFIX.Visible = false;
                        }
                        // LENGTH is read only in typed mode and becomes the code box's MaxLength.
                        CodeLength = Convert.ToInt32(dtInstallationParameter.Rows[0]["LENGTH"]);
                        MAT_CODE.MaxLength = CodeLength;
                        HEnabledCodeTextBox.Value = "0";
                    }
                }
            }
        }
        /// <summary>
        /// Sizes the prefix box at 10 units per prefix character for lengths 1 to 4 (for example, 3
        /// gives 30); any other length leaves the width unchanged.
        /// </summary>
        private void SetCodePrefixWidth(int _CodePrefixLength)
        {
            switch (_CodePrefixLength)
            {
                case 1:
                    MAT_CODE_PREFIX.Width = 10;
                    break;
                case 2:
                    MAT_CODE_PREFIX.Width = 20;
                    break;
                case 3:
                    MAT_CODE_PREFIX.Width = 30;
                    break;
                case 4:
                    MAT_CODE_PREFIX.Width = 40;
                    break;
            }
        }
        /// <summary>
        /// Acts only on the add tab in auto mode and shows the next generated code. With a prefix,
        /// the first CodePrefixLength characters are cut off, so with a prefix length of 2 a code
        /// "MS005" is displayed as "005".
        /// </summary>
        private void GenerateNewCodeAfterAdd()
        {
            if (RadTabStrip1.SelectedIndex == 1)
            {
                if (AutoTag == "true")
                {
                    if (CodePrefixLength != 0)
                    {
                        HPrefixLength.Value = CodePrefixLength.ToString();
                        Code = UXUtilities.GenerateCode("SYS_SETUP_MARITALSTATUS", "MAT_CODE");
                        // Substring throws ArgumentOutOfRangeException if the generated code is
                        // shorter than the prefix length.
                        HAutoCode.Value = Code.Substring(Convert.ToInt32(HPrefixLength.Value));
                        MAT_CODE.Text = HAutoCode.Value;
                        SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                    }
                    else
                    {
                        Code = UXUtilities.GenerateCode("SYS_SETUP_MARITALSTATUS", "MAT_CODE");
                        HAutoCode.Value = Code.ToString();
                        MAT_CODE.Text = HAutoCode.Value;
                    }
                    MAT_CODE.Enabled = false;
                    HEnabledCodeTextBox.Value = "1";
                }
            }
        }
        /// <summary>
        /// Does the same as GenerateNewCodeAfterAdd without the tab check, so it also changes the
        /// code box while the detail tab is shown.
        /// </summary>
        private void GenerateNewCodeAfterDelete()
        {
            if (AutoTag == "true")
            {
                if (CodePrefixLength != 0)
                {
                    HPrefixLength.Value = CodePrefixLength.ToString();
                    Code = UXUtilities.GenerateCode("SYS_SETUP_MARITALSTATUS", "MAT_CODE");
                    HAutoCode.Value = Code.Substring(Convert.ToInt32(HPrefixLength.Value));
                    MAT_CODE.Text = HAutoCode.Value;
                    SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                }
                else
                {
                    Code = UXUtilities.GenerateCode("SYS_SETUP_MARITALSTATUS", "MAT_CODE");
                    HAutoCode.Value = Code.ToString();
                    MAT_CODE.Text = HAutoCode.Value;
                }
                MAT_CODE.Enabled = false;
                HEnabledCodeTextBox.Value = "1";
            }
        }
        /// <summary>
        /// Sets the master page title and menus; a missing S query parameter throws here, and
        /// Page_Load's catch reports it.
        /// </summary>
        private void OnLoad()
        {
            //Display pagetitle
            HtmlGenericControl contenttitle = (HtmlGenericControl)Master.FindControl("contenttitle");
            contenttitle.InnerText = "Marital Status";
            HtmlGenericControl contentcolumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
            contentcolumn.Visible = true;

            UXUtilities.ShowMenus(Master, 5, int.Parse(Request.QueryString["S"].ToString()), 16);

            UXUtilities.ShowGroups(Master, 5);
            Utilities.SetMessage(lblMessage, "", MessageType.Success);
            // Preselects row 0 so the grid opens with a selected item.
            RadGrid1.SelectedIndexes.Add(0);
        }
        /// <summary>
        /// Fetches all active records, makes the table the grid's data source and switches the tabs
        /// and buttons between add-only mode (no rows) and detail mode.
        /// </summary>
        private void BindData()
        {
            IBLOperations _getInstance = SetupBLFactory.GetMaritalStatus();
            IEnvelope _data = new Envelope();
            DataSet _dsSubjects = (DataSet)_getInstance.GetAll(RecordStatus.Active).GetMaster();
            

            RadGrid1.DataSource = _dsSubjects.Tables[0];
            //Check the count of returned recordset from BL method if count ==0 then disable the tabstrip for details
            if (_dsSubjects.Tables[0].Rows.Count == 0)
            {
                RadTabStrip1.Tabs[0].Enabled = false;
                RadTabStrip1.Tabs[1].Selected = true;
                CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
            }
            else
            {
                _dsSubjects.Tables[0].Columns.Add("ACTUALCODE");
                // Each row's ACTUALCODE drops the first CodePrefixLength characters of MAT_CODE;
                // with a prefix length of 2, "MS001" becomes "001". A stored code shorter than the
                // prefix length makes Substring throw.
                if (CodePrefixLength != 0)
                {
                    // ACTUALCODE is filled only when a prefix is configured. Readers of that column
                    // check CodePrefixLength first.
                    foreach (DataRow _row in _dsSubjects.Tables[0].Rows)
                    {
                        if(CodePrefixLength.ToString() != "0")
                            _row["ACTUALCODE"] = _row["MAT_CODE"].ToString().Substring(Convert.ToInt32(CodePrefixLength));
                    }
                }
                RadTabStrip1.Tabs[0].Enabled = true;
                RadTabStrip1.Tabs[0].Selected = true;
                CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
            }
        }
        /// <summary>
        /// Deletes the selected grid row together with a sync log entry whose action is D.
        /// </summary>
        private void DeleteRecord()
        {
            IBLMaritalStatus _getInstance = SetupBLFactory.GetMaritalStatus();
            IEnvelope _data = new Envelope();
            HRMSSynlogSchema hrmsSyncLogschema = new HRMSSynlogSchema();
            hrmsSyncLogschema.HSL_Isyncid = CommonMethods.getMaxSyncID();
            hrmsSyncLogschema.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.SYS_SETUP_MARITALSTATUS.ToString());
            // Session["User"] must hold a string dictionary with a "Name" key; otherwise this cast
            // or lookup throws.
            hrmsSyncLogschema.HSL_sEmployee = ((System.Collections.Generic.Dictionary<string, string>)Session["User"])["Name"];
            
            // The cell positions follow the grid's column order, which ResetForm also uses: 2 is
            // the record ID, 3 is MAT_CODE, 4 is the title and 5 is ACTUALCODE.
            hrmsSyncLogschema.HSL_spkname1 = ((TableRow)RadGrid1.SelectedItems[0]).Cells[3].Text;
            hrmsSyncLogschema.HSL_spkname2 = string.Empty;
            hrmsSyncLogschema.HSL_spkname3 = string.Empty;
            hrmsSyncLogschema.HSL_spkname4 = string.Empty;
            hrmsSyncLogschema.HSL_spkname5 = string.Empty;
            hrmsSyncLogschema.HSL_spkname6 = string.Empty;

            hrmsSyncLogschema.HSL_saction = SyncAction.D.ToString();
            hrmsSyncLogschema.HSL_syncTag = 0;
            hrmsSyncLogschema.HSL_HRMSsyncTag = 0;
            hrmsSyncLogschema.HSL_HRMSsyncMessage = string.Empty;
            hrmsSyncLogschema.HSL_Verify = "Y";
            hrmsSyncLogschema.HSL_Approve = 1;
            hrmsSyncLogschema.HSL_Reject = 0;

            _data.SetDetail(hrmsSyncLogschema);
            _data.SetMaster(((TableRow)RadGrid1.SelectedItems[0]).Cells[2].Text);

            // Only a result of exactly 1 sets the Delete status, rebinds the grid and shows
            // success; any other result changes nothing on screen.
            int _result = _getInstance.DeleteWithSyncLog(_data);

            if (_result == 1)
            {
                ViewState["CurrentStatus"] = CurrentStatus.Delete.ToString();
                BindData();
                RadGrid1.DataBind();
                imgsuccess.Visible = true;
                imgerror.Visible = false;
                Utilities.SetMessage(lblMessage, "Record deleted succussfully.", MessageType.Success);
            }
        }
        /// <summary>
        /// Edits the selected record when tab 0 is active and inserts a new one otherwise, writing
        /// a sync log entry each time (action E or A).
        /// </summary>
        private void SaveRecord()
        {
            // Both input checks run before any permission check, for edits and inserts alike.
            Utilities.CheckInvalidCharacters(MAT_CODE.Text);
            Utilities.CheckInvalidCharacters(MAT_TITLE.Text);

            IBLMaritalStatus _getInstance = SetupBLFactory.GetMaritalStatus();
            MaritalStatusSchema _maritalStatus = new MaritalStatusSchema();
            HRMSSynlogSchema hrmsSyncLogschema = new HRMSSynlogSchema();
            IEnvelope _data = new Envelope();
            int _result = 0;

           

            if (RadTabStrip1.SelectedIndex == 0)
            {
                if (RadGrid1.Items.Count > 0)
                {
                    if (UXUtilities.IsAuthorizedForAction(Request.QueryString["sys"], "0cb5c65e-d276-4b45-8ede-df684c67b078"))
                    {
                        _maritalStatus.MaritalStatusID = ((TableRow)RadGrid1.SelectedItems[0]).Cells[2].Text;
                        // The stored code is the prefix followed by the typed remainder; a prefix
                        // "MS" and typed "001" save as "MS001".
                        if (CodePrefixLength != Convert.ToInt32("0"))
                            _maritalStatus.MaritalStatusCode = CodePrefix + MAT_CODE.Text.Trim();
                        else
                            _maritalStatus.MaritalStatusCode = MAT_CODE.Text.Trim();

                        _maritalStatus.MaritalStatusTitle = MAT_TITLE.Text.Trim();

                        hrmsSyncLogschema.HSL_Isyncid = CommonMethods.getMaxSyncID();
                        hrmsSyncLogschema.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.SYS_SETUP_MARITALSTATUS.ToString());
                        hrmsSyncLogschema.HSL_sEmployee = ((System.Collections.Generic.Dictionary<string, string>)Session["User"])["Name"];
                        // The sync log identifies the row by its full code, prefix included.
                        hrmsSyncLogschema.HSL_spkname1 = _maritalStatus.MaritalStatusCode;
                        hrmsSyncLogschema.HSL_spkname2 = string.Empty;
                        hrmsSyncLogschema.HSL_spkname3 = string.Empty;
                        hrmsSyncLogschema.HSL_spkname4 = string.Empty;
                        hrmsSyncLogschema.HSL_spkname5 = string.Empty;
                        hrmsSyncLogschema.HSL_spkname6 = string.Empty;

                        hrmsSyncLogschema.HSL_saction = SyncAction.E.ToString();
                        hrmsSyncLogschema.HSL_syncTag = 0;
                        hrmsSyncLogschema.HSL_HRMSsyncTag = 0;
                        hrmsSyncLogschema.HSL_HRMSsyncMessage = string.Empty;
                        hrmsSyncLogschema.HSL_Verify = "Y";
                        hrmsSyncLogschema.HSL_Approve = 1;
                        hrmsSyncLogschema.HSL_Reject = 0;

                        _data.SetDetail(hrmsSyncLogschema);
                        _data.SetMaster(_maritalStatus);

                        _result = _getInstance.EditWithSyncLog(_data);
                        // Edit is set whatever the result, so the next grid bind shows the detail
                        // tab.
                        ViewState["CurrentStatus"] = CurrentStatus.Edit.ToString();
                    }
                    else
                        throw new Exception("Your are not authorize to update record");

                }
                else
                    throw new Exception("No Records to Edit"); ;
            }
            else
            {
                if (UXUtilities.IsAuthorizedForAction(Request.QueryString["sys"], "1e9cd812-b299-4385-abae-2f9d851fdcf1"))
                {
                    // Code generation and the insert share one transaction scope; Complete is
                    // called only when the insert returns a positive count, and disposing the
                    // scope without Complete rolls the insert back.
                    using (TransactionScope _txnScope = new TransactionScope())
                    {
                        //If Auto-Genrate Tag is Enabled then Code is generated automatically
                        if (AutoTag == "true")
                            _maritalStatus.MaritalStatusCode = UXUtilities.GenerateCode("SYS_SETUP_MARITALSTATUS", "MAT_CODE");
                        else
                            _maritalStatus.MaritalStatusCode = CodePrefix + MAT_CODE.Text.Trim();

                        // In typed mode the code is CodePrefix plus the typed text; a null
                        // CodePrefix concatenates as empty, so the typed text is used alone.
                        _maritalStatus.MaritalStatusTitle = MAT_TITLE.Text.Trim();

                        hrmsSyncLogschema.HSL_Isyncid = CommonMethods.getMaxSyncID();
                        hrmsSyncLogschema.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.SYS_SETUP_MARITALSTATUS.ToString());
                        hrmsSyncLogschema.HSL_sEmployee = ((System.Collections.Generic.Dictionary<string, string>)Session["User"])["Name"];
                        // spkname1 is left unset when the code box is blank.
                        if(MAT_CODE.Text.Trim()!=string.Empty)
                        hrmsSyncLogschema.HSL_spkname1 = _maritalStatus.MaritalStatusCode;
                        hrmsSyncLogschema.HSL_spkname2 = string.Empty;
                        hrmsSyncLogschema.HSL_spkname3 = string.Empty;
                        hrmsSyncLogschema.HSL_spkname4 = string.Empty;
                        hrmsSyncLogschema.HSL_spkname5 = string.Empty;
                        hrmsSyncLogschema.HSL_spkname6=string.Empty;

                        hrmsSyncLogschema.HSL_saction = SyncAction.A.ToString();
                        hrmsSyncLogschema.HSL_syncTag = 0;
                        hrmsSyncLogschema.HSL_HRMSsyncTag = 0;
                        hrmsSyncLogschema.HSL_HRMSsyncMessage = string.Empty;
                        hrmsSyncLogschema.HSL_Verify = "Y";
                        hrmsSyncLogschema.HSL_Approve = 1;
                        hrmsSyncLogschema.HSL_Reject = 0;

                        _data.SetDetail(hrmsSyncLogschema);
                        _data.SetMaster(_maritalStatus);

                        _result = _getInstance.InsertWithSyncLog(_data);

                        if (_result > 0)
                        {
                            _txnScope.Complete();
                            _txnScope.Dispose();
                        }
                        _txnScope.Dispose();
                    }

                    // Insert makes RadGrid1_DataBound reopen a blank add tab.
                    ViewState["CurrentStatus"] = CurrentStatus.Insert.ToString();
                }
                else
                    throw new Exception("Your are not authorize to add record");


            }
            // Shared by both paths: only a result of exactly 1 rebinds the grid and shows the
            // success message.
            if (_result == 1)
            {
                BindData();
                RadGrid1.DataBind();

                if (RadTabStrip1.SelectedIndex == 1)
                {
                    // In auto mode the add form gets its locked "Auto" placeholder back for the
                    // next entry.
                    if (AutoTag == "true")
                    {
                        MAT_CODE.Text = "Auto";
                        MAT_CODE.Enabled = false;
                        HEnabledCodeTextBox.Value = "1";
                    }
                }
                imgsuccess.Visible = true;
                imgerror.Visible = false;
                Utilities.SetMessage(lblMessage, "Record saved succussfully.", MessageType.Success);
            }
        }

        /// <summary>
        /// Fills the editor from the selected row using the same cell mapping as the save and
        /// delete paths. Cells[5] is filled only when a prefix is configured.
        /// </summary>
        private void ResetForm()
        {
            MAT_ID.Text = ((TableRow)RadGrid1.SelectedItems[0]).Cells[2].Text;
            if (CodePrefixLength != 0)
                MAT_CODE.Text = ((TableRow)RadGrid1.SelectedItems[0]).Cells[5].Text;
            else
                MAT_CODE.Text = ((TableRow)RadGrid1.SelectedItems[0]).Cells[3].Text;
            MAT_TITLE.Text = ((TableRow)RadGrid1.SelectedItems[0]).Cells[4].Text;
        }

        /// <summary>
        /// Reapplies button state, menus and groups; the M and S query parameters must be numeric,
        /// because int.Parse throws otherwise, and unlike OnLoad the module number here comes from
        /// M.
        /// </summary>
        private void RefreshUrl()
        {
            UXUtilities.Refresh(new LinkButton[] { SaveChanges, Delete });
            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"]));
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));
        }
        private void ClearFields()
        {
            // In auto mode the code text is left alone, and Delete_Click then sets it to "Auto".
            if (AutoTag != "true")
                MAT_CODE.Text = string.Empty;
            MAT_TITLE.Text = string.Empty;
        }
        /// <summary>
        /// Absolute virtual path of the application root, computed once for each page instance.
        /// </summary>
        private string root = VirtualPathUtility.ToAbsolute("~");
        #endregion
    }
}
