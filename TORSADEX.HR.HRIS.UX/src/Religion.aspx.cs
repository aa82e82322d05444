/*
 * Maintains the religion setup list: a grid shows the active records, and a two-tab form either
 * edits the selected record (tab 0) or adds a new one (tab 1). On the first request the page
 * checks view rights, reads the auto-numbering and code-prefix settings into view state, binds the
 * grid, and lets the grid's DataBound handler copy the first row into the form. Save and Delete
 * each check an action right, then write through the religion business object together with a
 * sync-log entry, rebind, and re-render the menus. When a prefix length is configured, the form
 * shows the prefix in its own box and only the rest of the code in REL_CODE, and SaveRecord joins
 * the two again.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using Telerik.Web.UI;


using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;

using System.Transactions;


namespace TORSADEX.HR.HRIS.UX
{
    /// <summary>
    /// Page class whose numbering settings live in view state, so they survive postbacks after
    /// being read once in Page_Load.
    /// </summary>
    public class Religion : BaseClass
    {
        /// <summary>
        /// Absolute virtual path of the application root, resolved when the page instance is
        /// created.
        /// </summary>
        private string root = VirtualPathUtility.ToAbsolute("~");

        #region Codes

        /// <summary>
        /// Gets or sets the code.
        /// </summary>
        /// <value>The code.</value>
        public string Code
        {
            get
            {
                // ViewState returns null for a missing key, so this stays null until one of the
                // GenerateNewCode methods stores a generated code.
                if (this.ViewState["Code"] != null)
                {
                    string Code = (string)this.ViewState["Code"];
                    return Code != null ? Code : null;
                }
                else
                    return null;
            }
            set
            {
                this.ViewState["Code"] = value;
            }
        }

        /// <summary>
        /// Gets or sets the code prefix.
        /// </summary>
        /// <value>The code prefix.</value>
        public string CodePrefix
        {
            get
            {
                // Set by AutoCodeTag only when PREFIXLENGTH is non-zero, so it is non-null exactly
                // when CodePrefixLength is non-zero. Other code relies on this pairing when it
                // calls CodePrefix.ToString().
                if (this.ViewState["CodePrefix"] != null)
                {
                    string CodePrefix = (string)this.ViewState["CodePrefix"];
                    return CodePrefix != null ? CodePrefix : null;
                }
                else
                    return null;
            }
            set
            {
                this.ViewState["CodePrefix"] = value;
            }
        }

        /// <summary>
        /// Gets or sets the length of the code.
        /// </summary>
        /// <value>The length of the code.</value>
        public int CodeLength
        {
            get
            {
                // Unboxing with (int) requires that only int values are stored under this key. The
                // value is set only in AutoCodeTag's manual-entry branch, so in auto mode it stays
                // 0.
                if (this.ViewState["CodeLength"] != null)
                {
                    int CodeLength = (int)this.ViewState["CodeLength"];
                    return CodeLength != 0 ? CodeLength : 0;
                }
                else
                    return 0;
            }
            set
            {
                this.ViewState["CodeLength"] = value;
            }
        }

        /// <summary>
        /// Gets or sets the automatic tag.
        /// </summary>
        /// <value>The automatic tag.</value>
        public string AutoTag
        {
            get
            {
                // Holds the raw text of the AUTOTAG parameter. Every check in this class compares
                // it with the exact string "true", so any other text, or null when no parameter
                // row exists, means manual code entry.
                if (this.ViewState["AutoTag"] != null)
                {
                    string AutoTag = (string)this.ViewState["AutoTag"];
                    return AutoTag;
                }
                else
                    return null;
            }
            set
            {
                this.ViewState["AutoTag"] = value;
            }
        }

        /// <summary>
        /// Number of leading characters of a stored REL_CODE that make up the prefix; 0 means no
        /// prefix. A non-zero value makes BindData fill ACTUALCODE and makes the form show only the
        /// part of the code after the prefix.
        /// </summary>
        public int CodePrefixLength
        {
            get
            {
                if (this.ViewState["CodePrefixLength"] != null)
                {
                    int CodePrefixLength = (int)this.ViewState["CodePrefixLength"];
                    return CodePrefixLength != 0 ? CodePrefixLength : 0;
                }
                else
                    return 0;
            }
            set
            {
                this.ViewState["CodePrefixLength"] = value;
            }
        }
        #endregion


        #region Event Methods

        /// <summary>
        /// Handles the Load event of the Page control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Only the first request loads settings and binds the grid; postbacks rely on view
            // state and the grid's NeedDataSource event.
            if (!IsPostBack)
            {
                try
                {
                    // Session["User"] must hold a dictionary with a "Token" entry; if it is
                    // missing, or the view check fails by throwing, the catch below shows the
                    // message instead of the page content.
                    UXUtilities.CanView(((Dictionary<string, string>)Session["User"])["Token"], "aad1cd2f-5496-4935-8027-ea29ece133db", Request.QueryString.ToString());

                    OnLoad();
                    // PageLoad status makes RadGrid1_DataBound fill the edit tab from the first
                    // row instead of opening the add tab.
                    ViewState["CurrentStatus"] = CurrentStatus.PageLoad.ToString();
                    // This must run before BindData, because BindData reads CodePrefixLength to
                    // decide whether to fill the ACTUALCODE column.
                    AutoCodeTag();
                    BindData();

                    UXUtilities.Refresh(SaveChanges, Delete);
                    BindData();
                    // The setting is read under the key spelled "GriFilter". Only the value "0"
                    // collapses the filter row; any other value, including a missing setting
                    // (null), shows the filter menu.
                    string GridFilter = System.Configuration.ConfigurationManager.AppSettings["GriFilter"];
                    if (GridFilter == "0")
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
                    // When GetExceptionMessage yields null, the raw exception text is shown
                    // instead.
                    string msg = Utilities.GetExceptionMessage(ex.Message);
                    if (msg != null)
                        Utilities.SetMessage(lblMessage, msg, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                }
            }
        }

        /// <summary>
        /// Runs after each grid bind. It selects the first row and mirrors it into the hidden
        /// fields and, depending on the last action, into the edit form or a blank add form.
        /// </summary>
        protected void RadGrid1_DataBound(object sender, EventArgs e)
        {
            if (RadGrid1.Items.Count > 0)
            {
                GridDataItem item = RadGrid1.Items[0];
                RadGrid1.Items[0].Selected = true;
                HName.Value = item["REL_TITLE"].Text;
                // With a prefix configured, the form shows the code without its prefix. For
                // example, with CodePrefixLength 2 and REL_CODE "AB007", ACTUALCODE is "007".
                if (this.CodePrefixLength != 0)
                {
                    HCode.Value = item["ACTUALCODE"].Text;
                }
                else
                {
                    HCode.Value = item["REL_CODE"].Text;
                }

                // After a page load, delete or edit, the edit tab shows the first row. Any other
                // status, such as Insert after an add, opens a blank add tab so another record can
                // be entered right away.
                if (this.ViewState["CurrentStatus"].ToString() == CurrentStatus.PageLoad.ToString() || this.ViewState["CurrentStatus"].ToString() == CurrentStatus.Delete.ToString() || this.ViewState["CurrentStatus"].ToString() == CurrentStatus.Edit.ToString())
                {
                    RadTabStrip1.Tabs[0].Selected = true;
                    if (this.CodePrefixLength != 0)
                    {
                        REL_CODE.Text = item["ACTUALCODE"].Text;
                    }
                    else
                    {
                        REL_CODE.Text = item["REL_CODE"].Text;
                    }
                    REL_TITLE.Text = item["REL_TITLE"].Text;
                    // The code box is locked while an existing record is shown; REL_CODE.Enabled
                    // is turned back on only for the add form.
                    REL_CODE.Enabled = false;

                    CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
                }
                else
                {
                    RadTabStrip1.Tabs[1].Selected = true;
                    REL_ID.Text = string.Empty;
                    REL_CODE.Text = string.Empty;
                    REL_TITLE.Text = string.Empty;
                    REL_CODE.Enabled = true;

                    CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
                }
                // Convert.ToInt32("0") is just 0; the prefix box text is refilled on each bind
                // whenever a prefix is configured.
                if (CodePrefixLength != Convert.ToInt32("0"))
                {
                    REL_CODE_PREFIX.Text = this.CodePrefix.ToString();
                }
            }
        }

        /// <summary>
        /// Telerik raises this whenever the grid needs data again, such as on paging, sorting,
        /// filtering or Rebind. It rebinds, clears the status icons and message, and puts the
        /// "Auto" placeholder back in auto mode.
        /// </summary>
        protected void RadGrid1_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            BindData();
            imgsuccess.Visible = false;
            imgerror.Visible = false;

            if (AutoTag == "true")
            {
                REL_CODE.Text = "Auto";
            }

            Utilities.SetMessage(lblMessage, "", MessageType.Success);
            // BindData disables tab 0 when there are no rows, so in that case the add tab stays
            // selected.
            if (RadTabStrip1.Tabs[0].Enabled)
            {
                RadTabStrip1.SelectedIndex = 0;
                CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
            }
        }
        protected void Delete_Click(object sender, EventArgs e)
        {
            try
            {
                    // An empty grid only shows a message; no exception is raised, so the error
                    // icon is not set here.
                    if (RadGrid1.Items.Count > 0)
                    {
                        // A failed right check throws, and the catch below reports it like any
                        // other error.
                        if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "7086cbf0-f5e2-46c6-8517-56f69d130532"))
                        {
                            DeleteRecord();
                            // DeleteRecord rebinds the grid. If rows remain, the newly selected
                            // row is loaded; otherwise the form is cleared and, in auto mode, the
                            // code box is locked with the "Auto" placeholder.
                            if (RadGrid1.Items.Count > 0)
                            {
                                ResetForm();
                            }
                            else
                            {
                                ClearFields();
                                if (AutoTag == "true")
                                {
                                    REL_CODE.Enabled = false;
                                }
                                else
                                {
                                    REL_CODE.Enabled = true;
                                }

                                if (AutoTag == "true")
                                {
                                    REL_CODE.Text = "Auto";
                                }
                            }
                            // RefreshUrl redraws the master page menus from the M and S query
                            // values after the postback.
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
                string msg = Utilities.GetExceptionMessage(ex.Message);
                if (msg != null)
                    Utilities.SetMessage(lblMessage, msg, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                RefreshUrl();
            }
            finally
            {
                // Reapplies the prefix box width after every delete attempt, whether it succeeded
                // or threw.
                if(this.CodePrefixLength != 0)
                    SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength)); 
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
                // On failure, the buttons are restored to match the tab the user was on: index 1
                // is the add form and index 0 is the edit form.
                if (RadTabStrip1.SelectedIndex == 1)
                    CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
                else
                    CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);

                string msg = Utilities.GetExceptionMessage(ex.Message);
                if (msg != null)
                    Utilities.SetMessage(lblMessage, msg, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                imgerror.Visible = true;
                imgsuccess.Visible = false;
                RefreshUrl();
            }
            finally
            {
                // Reapplies the prefix box width after every save attempt, whether it succeeded or
                // threw.
                if(this.CodePrefixLength != 0)
                    SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
            }
        }

        #endregion


        #region Methods


        #region Helper Methods

        /// <summary>
        /// Autoes the code tag.
        /// </summary>
        private void AutoCodeTag()
        {
            // Reads the single SETUP_RELIGION parameter row (AUTOTAG, PREFIXLENGTH, PREFIX,
            // LENGTH). A null or empty table leaves every setting at its default: AutoTag null
            // (manual entry) and no prefix.
            DataTable dt = TORSADEX.HR.HRIS.UX.UXUtilities.GetInstallationParameter("SETUP_RELIGION");
            if (dt != null)
            {
                if (dt.Rows.Count > 0)
                {
                    AutoTag = dt.Rows[0]["AUTOTAG"].ToString();
                    // Convert.ToInt32 throws on DBNull, so a row without PREFIXLENGTH fails here
                    // and Page_Load's catch reports it.
                    CodePrefixLength = Convert.ToInt32(dt.Rows[0]["PREFIXLENGTH"]);
                    // Auto mode: the prefix and its length are copied to both view state and the
                    // hidden fields. The code box is disabled with the "Auto" placeholder, and
                    // HEnabledCodeTextBox is set to "1" to mark it as locked.
                    if (AutoTag == "true")
                    {
                        if (CodePrefixLength != 0)
                        {
                            this.CodePrefix = dt.Rows[0]["PREFIX"].ToString();
                            HPrefixLength.Value = CodePrefixLength.ToString();
                            HCodePrefix.Value = this.CodePrefix.ToString();
                            SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));

                            this.REL_CODE_PREFIX.Text = HCodePrefix.Value;
                        }
                        else
                        {
                            HCodePrefix.Value = string.Empty;
                            this.REL_CODE_PREFIX.Visible = false;
                        }

                        REL_CODE.Enabled = false;
                        REL_CODE.Text = "Auto";
                        HEnabledCodeTextBox.Value = "1";
                    }
                    else
                    {
                        // Manual mode handles the prefix the same way, but also limits what can be
                        // typed. For example, with LENGTH 5 the user can enter at most five
                        // characters, and on save the prefix is added in front of them, so the
                        // stored code can be longer by the prefix length.
                        if (CodePrefixLength != 0)
                        {
                            this.CodePrefix = dt.Rows[0]["PREFIX"].ToString();
                            HCodePrefix.Value = this.CodePrefix.ToString();
                            HPrefixLength.Value = CodePrefixLength.ToString();
                            SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));

                            this.REL_CODE_PREFIX.Text = HCodePrefix.Value;
                        }
                        else
                        {
                            HCodePrefix.Value = string.Empty;
                            this.REL_CODE_PREFIX.Visible = false;
                        }
                        CodeLength = Convert.ToInt32(dt.Rows[0]["LENGTH"]);
                        REL_CODE.MaxLength = CodeLength;

                        // "0" marks the code box as editable, in contrast to "1" in auto mode.
                        HEnabledCodeTextBox.Value = "0";
                    }
                }
            }
        }
        /// <summary>
        /// Sizes the prefix box at ten units per prefix character; Unit.Parse of a bare number
        /// gives pixels. For example, a prefix length of 3 gives 30px. Lengths outside 1 to 4 leave
        /// the current width unchanged.
        /// </summary>
        private void SetCodePrefixWidth(int _CodePrefixLength)
        {
            switch (_CodePrefixLength)
            {
                case 1:
                    this.REL_CODE_PREFIX.Width = Unit.Parse("10");
                    break;
                case 2:
                    this.REL_CODE_PREFIX.Width = Unit.Parse("20");
                    break;
                case 3:
                    this.REL_CODE_PREFIX.Width = Unit.Parse("30");
                    break;
                case 4:
                    this.REL_CODE_PREFIX.Width = Unit.Parse("40");
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Fills the add form with the next generated code, but only when the add tab is selected
        /// and auto mode is on.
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
                        this.Code = UXUtilities.GenerateCode("SETUP_RELIGION", "REL_CODE");
                        // The generated code includes the prefix, so the first CodePrefixLength
                        // characters are cut off. For example, "AB008" with prefix length 2 shows
                        // "008". A generated code shorter than the prefix length makes Substring
                        // throw.
                        HAutoCode.Value = this.Code.Substring(Convert.ToInt32(HPrefixLength.Value));
                        REL_CODE.Text = HAutoCode.Value;
                        SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                    }
                    else
                    {
                        this.Code = UXUtilities.GenerateCode("SETUP_RELIGION", "REL_CODE");
                        HAutoCode.Value = this.Code.ToString();
                        REL_CODE.Text = HAutoCode.Value;
                    }

                    REL_CODE.Enabled = false;
                    HEnabledCodeTextBox.Value = "1";
                }
            }
        }
        /// <summary>
        /// Does the same as GenerateNewCodeAfterAdd but without checking the selected tab.
        /// </summary>
        private void GenerateNewCodeAfterDelete()
        {
            if (AutoTag == "true")
            {
                if (CodePrefixLength != 0)
                {
                    HPrefixLength.Value = CodePrefixLength.ToString();
                    this.Code = UXUtilities.GenerateCode("SETUP_RELIGION", "REL_CODE");
                    HAutoCode.Value = this.Code.Substring(Convert.ToInt32(HPrefixLength.Value));
                    REL_CODE.Text = HAutoCode.Value;
                    SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                }
                else
                {
                    this.Code = UXUtilities.GenerateCode("SETUP_RELIGION", "REL_CODE");
                    HAutoCode.Value = this.Code.ToString();
                    REL_CODE.Text = HAutoCode.Value;
                }
                REL_CODE.Enabled = false;
                HEnabledCodeTextBox.Value = "1";
            }
        }

        #endregion


        #region Data Methods

        /// <summary>
        /// Binds the data.
        /// </summary>
        private void BindData()
        {
            IBLOperations _IBLReligion = SetupBLFactory.GetReligion();
            IEnvelope _Envelope = new Envelope();
            // Only active records are fetched; the master part of the business-layer result is a
            // DataSet whose first table feeds the grid.
            DataSet ds = (DataSet)_IBLReligion.GetAll(RecordStatus.Active).GetMaster();

            RadGrid1.DataSource = ds;
            // With no rows, the edit tab cannot be used, so the page switches to the add tab and
            // its buttons.
            if (ds.Tables[0].Rows.Count == 0)
            {
                RadTabStrip1.Tabs[0].Enabled = false;
                RadTabStrip1.Tabs[1].Selected = true;
                CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
            }
            else
            {
                // Columns.Add with only a name creates a string column. It is filled only when a
                // prefix length is set; otherwise every cell stays DBNull and the form reads
                // REL_CODE instead.
                ds.Tables[0].Columns.Add("ACTUALCODE");
                if (this.CodePrefixLength != 0)
                {
                    foreach (DataRow r in ds.Tables[0].Rows)
                    {
                        if (this.CodePrefixLength.ToString() != "0")
                            r["ACTUALCODE"] = r["REL_CODE"].ToString().Substring(Convert.ToInt32(this.CodePrefixLength));
                    }   
                }
                RadTabStrip1.Tabs[0].Enabled = true;
                RadTabStrip1.Tabs[0].Selected = true;
                CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
            }
        }

        #endregion


        #region Common Methods

        /// <summary>
        /// Builds one string listing each server variable name followed by its position, such as
        /// "KEY , idx= 0". The entries are joined without any separator.
        /// </summary>
        public string Test()
        {
            string s = "";
            int i = 0;
            foreach (string key in Request.ServerVariables.Keys)
            {
                s = s + key + " , idx= " + i++ + "";
            }
            return s;

        }

        /// <summary>
        /// Called when [load].
        /// </summary>
        private void OnLoad()
        {
            // FindControl returns null when the master page has no element with that id, and the
            // cast then fails when InnerText is set; Page_Load's catch reports that failure.
            HtmlGenericControl title = (HtmlGenericControl)Master.FindControl("contenttitle");
            title.InnerText = "Religion";

            HtmlGenericControl pagecontent = (HtmlGenericControl)Master.FindControl("contentcolumn");
            pagecontent.Visible = true;

            // The S query value must be present and numeric; otherwise this call fails and
            // Page_Load's catch handles it.
            UXUtilities.ShowMenus(Master, 5, int.Parse(Request.QueryString["S"].ToString()), 13);
            UXUtilities.ShowGroups(Master, 5);

            Utilities.SetMessage(lblMessage, "", MessageType.Success);
            // Preselects the first row before binding, so SelectedItems has an entry later on.
            RadGrid1.SelectedIndexes.Add(0);
        }
        #endregion



        /// <summary>
        /// DeleteRecord.
        /// </summary>
        private void DeleteRecord()
        {
            // Deletes the selected grid row and records a sync-log entry with action D in the same
            // business-layer call. The cell positions must match the grid's column order: cell 2
            // is the record ID and cell 3 is the full code.
            IBLReligion _IBLReligion = (IBLReligion)SetupBLFactory.GetReligion();
            IEnvelope _Envelope = new Envelope();
            HRMSSynlogSchema _SynLogSchema = new HRMSSynlogSchema();

            _SynLogSchema.HSL_Isyncid = CommonMethods.getMaxSyncID();
            _SynLogSchema.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.SETUP_RELIGION.ToString());
            _SynLogSchema.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];
            // SelectedItems[0] requires a selected row; without one an exception reaches
            // Delete_Click's catch.
            _SynLogSchema.HSL_spkname1 = this.RadGrid1.SelectedItems[0].Cells[3].Text;
            _SynLogSchema.HSL_spkname2 = string.Empty;
            _SynLogSchema.HSL_spkname3 = string.Empty;
            _SynLogSchema.HSL_spkname4 = string.Empty;
            _SynLogSchema.HSL_spkname5 = string.Empty;
            _SynLogSchema.HSL_spkname6 = string.Empty;
            _SynLogSchema.HSL_saction = SyncAction.D.ToString();
            _SynLogSchema.HSL_syncTag = 0;
            _SynLogSchema.HSL_HRMSsyncTag = 0;
            _SynLogSchema.HSL_HRMSsyncMessage = string.Empty;
            _SynLogSchema.HSL_Verify = "Y";
            _SynLogSchema.HSL_Approve = 1;
            _SynLogSchema.HSL_Reject = 0;
            _Envelope.SetDetail(_SynLogSchema);
            _Envelope.SetMaster(this.RadGrid1.SelectedItems[0].Cells[2].Text);

            // Only a result of exactly 1 counts as success; any other result leaves the grid and
            // the message unchanged.
            int i = _IBLReligion.DeleteWithSyncLog(_Envelope);
            if (i == 1)
            {
                // Delete status makes the next DataBound show the first remaining row in the edit
                // tab.
                ViewState["CurrentStatus"] = CurrentStatus.Delete.ToString();
                BindData();
                RadGrid1.DataBind();
                imgsuccess.Visible = true;
                imgerror.Visible = false;
                Utilities.SetMessage(lblMessage, "Record deleted succussfully.", MessageType.Success);
            }
        }

        /// <summary>
        /// SaveRecord.
        /// </summary>
        private void SaveRecord()
        {
            //Check Invalid Character in TextBOX
            Utilities.CheckInvalidCharacters(this.REL_CODE.Text);
            // Both checks run before any business object is created, so text with invalid
            // characters never reaches the database.
            Utilities.CheckInvalidCharacters(this.REL_TITLE.Text);

            IBLReligion _IBLReligion = (IBLReligion)SetupBLFactory.GetReligion();
            ReligionSchema _Religion = new ReligionSchema();
            HRMSSynlogSchema _SynLogSchema = new HRMSSynlogSchema();
            IEnvelope _Envelope = new Envelope();
            int i = 0;

            // Tab 0 saves changes to the selected record; any other tab inserts a new one.
            if (RadTabStrip1.SelectedIndex == 0)
            {
                if (RadGrid1.Items.Count > 0)
                {
                    if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "e031e81d-ebaa-4466-a6e6-b3db8c9bbaa7"))
                    {
                        _Religion.ReligionID = this.RadGrid1.SelectedItems[0].Cells[2].Text;
                        // Joins the stored prefix with the typed remainder. For example,
                        // CodePrefix "AB" and REL_CODE "007" give the stored code "AB007".
                        if (CodePrefixLength != Convert.ToInt32("0"))
                            _Religion.ReligionCode = CodePrefix + REL_CODE.Text.Trim();
                        else
                            _Religion.ReligionCode = REL_CODE.Text.Trim();
                        _Religion.ReligionTitle = REL_TITLE.Text.Trim();

                        _SynLogSchema.HSL_Isyncid = CommonMethods.getMaxSyncID();
                        _SynLogSchema.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.SETUP_RELIGION.ToString());
                        _SynLogSchema.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];
                        // The sync log uses the full code, prefix included, as its key.
                        _SynLogSchema.HSL_spkname1 = _Religion.ReligionCode;
                        _SynLogSchema.HSL_spkname2 = string.Empty;
                        _SynLogSchema.HSL_spkname3 = string.Empty;
                        _SynLogSchema.HSL_spkname4 = string.Empty;
                        _SynLogSchema.HSL_spkname5 = string.Empty;
                        _SynLogSchema.HSL_spkname6 = string.Empty;
                        _SynLogSchema.HSL_saction = SyncAction.E.ToString();
                        _SynLogSchema.HSL_syncTag = 0;
                        _SynLogSchema.HSL_HRMSsyncTag = 0;
                        _SynLogSchema.HSL_HRMSsyncMessage = string.Empty;
                        _SynLogSchema.HSL_Verify = "Y";
                        _SynLogSchema.HSL_Approve = 1;
                        _SynLogSchema.HSL_Reject = 0;
                        _Envelope.SetDetail(_SynLogSchema);

                        _Envelope.SetMaster(_Religion);
                        i = _IBLReligion.EditWithSyncLog(_Envelope);
                        // Edit status is set whatever the business layer returned; only the
                        // message below depends on i.
                        ViewState["CurrentStatus"] = CurrentStatus.Edit.ToString();
                    }
                    else
                        throw new Exception("You are not authorize to update record");
                }
                else
                    throw new Exception("No Records to Edit");
            }
            else
            {
                if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "cd6de883-01b5-4548-acea-53954f4b97ee"))
                {
                    // Code generation and the insert run in one transaction. Disposing a scope
                    // without calling Complete rolls the work back, so the insert stays only when
                    // i > 0.
                    using (TransactionScope scope = new TransactionScope())
                    {
                        // In manual mode without a prefix, CodePrefix is null, and concatenating
                        // null in C# adds nothing, so the typed code is stored as it is.
                        if (AutoTag == "true")
                            _Religion.ReligionCode = UXUtilities.GenerateCode("SETUP_RELIGION", "REL_CODE");
                        else
                            _Religion.ReligionCode = CodePrefix + REL_CODE.Text.Trim();
                        _Religion.ReligionTitle = REL_TITLE.Text.Trim();

                        _SynLogSchema.HSL_Isyncid = CommonMethods.getMaxSyncID();
                        _SynLogSchema.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.SETUP_RELIGION.ToString());
                        _SynLogSchema.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];
                        // In auto mode the box holds the "Auto" placeholder, so it is not empty; a
                        // blank box leaves HSL_spkname1 unset.
                        if (REL_CODE.Text.Trim() != string.Empty)
                            _SynLogSchema.HSL_spkname1 = _Religion.ReligionCode;
                        _SynLogSchema.HSL_spkname2 = string.Empty;
                        _SynLogSchema.HSL_spkname3 = string.Empty;
                        _SynLogSchema.HSL_spkname4 = string.Empty;
                        _SynLogSchema.HSL_spkname5 = string.Empty;
                        _SynLogSchema.HSL_spkname6 = string.Empty;
                        _SynLogSchema.HSL_saction = SyncAction.A.ToString();
                        _SynLogSchema.HSL_syncTag = 0;
                        _SynLogSchema.HSL_HRMSsyncTag = 0;
                        _SynLogSchema.HSL_HRMSsyncMessage = string.Empty;
                        _SynLogSchema.HSL_Verify = "Y";
                        _SynLogSchema.HSL_Approve = 1;
                        _SynLogSchema.HSL_Reject = 0;
                        _Envelope.SetDetail(_SynLogSchema);

                        _Envelope.SetMaster(_Religion);
                        i = _IBLReligion.InsertWithSyncLog(_Envelope);
                        if (i > 0)
                        {
                            scope.Complete();
                            scope.Dispose();
                        }
                        scope.Dispose();
                    }
                    // Insert status makes the next DataBound open a blank add tab.
                    ViewState["CurrentStatus"] = CurrentStatus.Insert.ToString();
                }
                else
                    throw new Exception("You are not authorize to add record");
            }

            // The grid is refreshed and the success message shown only when exactly one record was
            // affected.
            if (i == 1)
            {
                BindData();
                RadGrid1.DataBind();
                if (RadTabStrip1.SelectedIndex == 1)
                {
                    // After a successful add in auto mode, the placeholder and lock are put back
                    // for the next entry.
                    if (AutoTag == "true")
                    {
                        REL_CODE.Text = "Auto";
                        REL_CODE.Enabled = false;
                        HEnabledCodeTextBox.Value = "1";
                    }
                }

                imgsuccess.Visible = true;
                imgerror.Visible = false;
                Utilities.SetMessage(lblMessage, "Record saved succussfully.", MessageType.Success);
            }
        }

        /// <summary>
        /// Refreshes the URL.
        /// </summary>
        private void RefreshUrl()
        {
            // Uses the M query value for the menu group where OnLoad uses a fixed value. Both M
            // and S must be numeric for int.Parse to succeed.
            UXUtilities.Refresh(SaveChanges, Delete);
            UXUtilities.ShowMenus(Master,
                int.Parse(Request.QueryString["M"]),
                int.Parse(Request.QueryString["S"]));
            UXUtilities.ShowGroups(Master,
                int.Parse(Request.QueryString["M"]));
        }
        /// <summary>
        /// Clears the fields.
        /// </summary>
        private void ClearFields()
        {
            // In auto mode the code box keeps its placeholder; only a manually entered code is
            // cleared.
            if (AutoTag != "true")
            {
                REL_CODE.Text = string.Empty;
            }
            REL_TITLE.Text = string.Empty;
        }

        /// <summary>
        /// Resets the form.
        /// </summary>
        private void ResetForm()
        {
            // Loads the currently selected grid row into the form. It uses the same cell positions
            // as DeleteRecord, so it needs a selected row and the same column order.
            REL_ID.Text = this.RadGrid1.SelectedItems[0].Cells[2].Text;
            if (CodePrefixLength != 0)
            {
                // Cell 5 holds ACTUALCODE, which is filled only when a prefix length is configured.
                // Cell 3 holds the full stored code.
                REL_CODE.Text = this.RadGrid1.SelectedItems[0].Cells[5].Text;
            }
            else
            {
                REL_CODE.Text = this.RadGrid1.SelectedItems[0].Cells[3].Text;
            }
            // Cell 4 holds the title.
            REL_TITLE.Text = this.RadGrid1.SelectedItems[0].Cells[4].Text;
        }


        #endregion
        /// <summary>
        /// Controls declared in the page markup; ASP.NET binds each field to the element with the
        /// same id.
        /// </summary>
        protected Telerik.Web.UI.RadCodeBlock RadCodeBlock1;
        protected Telerik.Web.UI.RadFormDecorator QsfFromDecorator;
        protected Telerik.Web.UI.RadAjaxLoadingPanel RadAjaxLoadingPanel1;
        protected Telerik.Web.UI.RadAjaxPanel RadAjaxPanel1;

        protected Telerik.Web.UI.RadGrid RadGrid1;
        protected System.Web.UI.WebControls.Image imgerror;
        protected System.Web.UI.WebControls.Image imgsuccess;
        protected System.Web.UI.WebControls.Label lblMessage;
        /// <summary>
        /// Hidden inputs send the current row, the generated code and the prefix settings to the
        /// browser. HEnabledCodeTextBox is "1" when the code box is locked and "0" when it is
        /// editable.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden HCode;
        protected System.Web.UI.HtmlControls.HtmlInputHidden HName;
        protected System.Web.UI.HtmlControls.HtmlInputHidden HId;
        protected System.Web.UI.HtmlControls.HtmlInputHidden HAutoCode;
        protected System.Web.UI.HtmlControls.HtmlInputHidden HEnabledCodeTextBox;
        protected System.Web.UI.HtmlControls.HtmlInputHidden HPrefixLength;
        protected System.Web.UI.HtmlControls.HtmlInputHidden HCodePrefix;
        protected Telerik.Web.UI.RadTabStrip RadTabStrip1;
        protected System.Web.UI.WebControls.Label REL_ID;
        protected System.Web.UI.HtmlControls.HtmlImage imgedit;
        protected System.Web.UI.WebControls.LinkButton SaveChanges;
        protected System.Web.UI.HtmlControls.HtmlGenericControl imgdelete1;
        protected System.Web.UI.HtmlControls.HtmlImage imgdelete;
        protected System.Web.UI.WebControls.LinkButton Delete;
        /// <summary>
        /// Shows the configured prefix next to REL_CODE; AutoCodeTag hides it when no prefix length
        /// is configured.
        /// </summary>
        protected Telerik.Web.UI.RadTextBox REL_CODE_PREFIX;
        protected Telerik.Web.UI.RadTextBox REL_CODE;
        protected Telerik.Web.UI.RadTextBox REL_TITLE;
    }
}
