/*
 * Runs the Country setup page, where a grid lists active country records and a two-tab form edits
 * the selected one (tab 0) or adds a new one (tab 1). On the first request, AutoCodeTag reads the
 * SETUP_COUNTRY installation parameter to decide whether codes are generated automatically and
 * whether a fixed prefix is prepended. Those settings are kept in ViewState properties so that
 * later postbacks see them. BindData loads the rows and adds an ACTUALCODE column holding the code
 * without its prefix. RadGrid1_DataBound then fills the form from the first row, based on the
 * CurrentStatus value that the save, edit and delete paths store in ViewState. Save and delete
 * wrap the country data and an HRMSSynlogSchema sync-log entry in an Envelope and pass it to the
 * country business object.
 */
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Transactions;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Telerik.Web.UI;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class Country : BaseClass
    {
        /// <summary>
        /// Absolute virtual path of the application root, resolved when the page instance is
        /// created.
        /// </summary>
        string root = VirtualPathUtility.ToAbsolute("~");
        /// <summary>
        /// Generated country code, kept in ViewState across postbacks; reads as null until
        /// AutoCodeTag or a code-generation method stores a value.
        /// </summary>
        public string Code
        {
            get
            {
                // Returns null when nothing has been stored under this key.
                if (this.ViewState["Code"] != null)
                {
                    string code = (string)this.ViewState["Code"];
                    if (code != null)
                        return code;
                    else
                        return null;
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
        /// Fixed code prefix from the installation parameter, stored only when a non-zero prefix
        /// length is configured; otherwise it reads as null.
        /// </summary>
        public string CodePrefix
        {
            get
            {
                if (this.ViewState["CodePrefix"] != null)
                {
                    string codePrefix = (string)this.ViewState["CodePrefix"];
                    if (codePrefix != null)
                        return codePrefix;
                    else
                        return null;
                }
                else
                    return null;
            }
            set
            {
                this.ViewState["CodePrefix"] = value;
            }
        }

        public int CodeLength
        {
            get
            {
                if (this.ViewState["CodeLength"] != null)
                {
                    // The stored value is unboxed directly, so whatever is stored under this key
                    // must be a boxed int.
                    int CodeLength = (int)this.ViewState["CodeLength"];
                    if (CodeLength != 0)
                        return CodeLength;
                    else
                        return 0;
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
        /// Auto-generation flag as a raw string; every caller compares it with the exact lowercase
        /// text "true", so any other value, including null, means manual codes.
        /// </summary>
        public string AutoTag
        {
            get
            {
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
        /// Number of leading characters of CON_CODE that make up the prefix; 0 means no prefix, and
        /// most branches on this page test this value against 0.
        /// </summary>
        public int CodePrefixLength
        {
            get
            {
                if (this.ViewState["CodePrefixLength"] != null)
                {
                    int CodePrefixLength = (int)this.ViewState["CodePrefixLength"];
                    if (CodePrefixLength != 0)
                        return CodePrefixLength;
                    else
                        return 0;
                }
                else
                    return 0;
            }
            set
            {
                this.ViewState["CodePrefixLength"] = value;
            }
        }

        #region PageEvents
        /// <summary>
        /// Initial setup runs only on the first GET; later postbacks rely on the values that
        /// ViewState carries.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Page.IsPostBack == false)
            {
                try
                {
                    // Checks view permission for the system passed in the "sys" query parameter;
                    // any exception it raises is caught below and shown in the message label.
                    UXUtilities.CanView(Request.QueryString["sys"], "f8043870-fabb-47d3-a8f2-5784c3711797", Request.QueryString.ToString());
                    OnLoad();
                    // CurrentStatus must be set before the grid binds, because RadGrid1_DataBound
                    // does nothing while it is null.
                    this.ViewState["CurrentStatus"] = CurrentStatus.PageLoad.ToString();
                    // AutoCodeTag must run before BindData, because BindData uses CodePrefixLength
                    // to decide whether to fill ACTUALCODE.
                    AutoCodeTag();
                    this.BindData();
                    // When the GriFilter app setting is exactly "0", the grid's filter row starts
                    // collapsed; any other value, including a missing setting, shows the filter
                    // menu.
                    string Filter = ConfigurationManager.AppSettings["GriFilter"];
                    if (Filter == "0")
                    {
                        RadGrid1.MasterTableView.IsFilterItemExpanded = false;
                    }
                    else
                    {
                        RadGrid1.FilterMenu.Visible = true;
                    }
                    UXUtilities.Refresh(this.SaveChanges, this.Delete);
                }
                catch (Exception ex)
                {
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                    // GetExceptionMessage supplies a replacement text for the raw message; when it
                    // returns null, the raw exception message is shown instead.
                    string message = Utilities.GetExceptionMessage(ex.Message);
                    if (message != null)
                        Utilities.SetMessage(this.lblMessage, message, MessageType.Error);
                    else
                        Utilities.SetMessage(this.lblMessage, ex.Message, MessageType.Error);
                    this.RefreshUrl();
                }
            }
        }
        #endregion

        #region CommandHandling

        /// <summary>
        /// Runs after each grid bind and does nothing when the grid has no rows. Otherwise it
        /// selects row 0 and copies its title and code into the HName and HCode hidden fields.
        /// </summary>
        protected void RadGrid1_DataBound(object sender, EventArgs e)
        {
            if (this.ViewState["CurrentStatus"] == null)
                return;
            if (this.RadGrid1.Items.Count > 0)
            {
                GridDataItem item = this.RadGrid1.Items[0];
                RadGrid1.Items[0].Selected = true;
                this.HName.Value = item["CON_TITLE"].Text;
                // With a prefix configured, the prefix-free ACTUALCODE value is used, because the
                // prefix is shown separately in CON_CODE_PREFIX.
                if (CodePrefixLength != 0)
                    this.HCode.Value = item["ACTUALCODE"].Text;
                else
                    this.HCode.Value = item["CON_CODE"].Text;
                // After the first load, an edit or a delete, the detail tab shows the first row
                // with its code locked. Any other status, such as Insert, switches to the add tab
                // with empty, editable fields.
                if (this.ViewState["CurrentStatus"].ToString() == CurrentStatus.PageLoad.ToString() || this.ViewState["CurrentStatus"].ToString() == CurrentStatus.Delete.ToString() || this.ViewState["CurrentStatus"].ToString() == CurrentStatus.Edit.ToString())
                {
                    RadTabStrip1.Tabs[0].Selected = true;
                    if (CodePrefixLength != 0)
                        this.CON_CODE.Text = item["ACTUALCODE"].Text;
                    else
                        this.CON_CODE.Text = item["CON_CODE"].Text;
                    this.CON_TITLE.Text = item["CON_TITLE"].Text;
                    this.CON_CODE.Enabled = false;
                    CommonMethods.SetDetailButtons(this.SaveChanges, this.imgdelete1, this.imgedit);
                }
                else
                {
                    RadTabStrip1.Tabs[1].Selected = true;
                    this.CON_ID.Text = string.Empty;
                    this.CON_CODE.Text = string.Empty;
                    this.CON_TITLE.Text = string.Empty;
                    this.CON_CODE.Enabled = true;
                    CommonMethods.SetAddNewButtons(this.SaveChanges, this.imgdelete1, this.imgedit);
                }
                // Convert.ToInt32("0") is 0, so this puts the stored prefix back in the prefix box
                // whenever a prefix length is configured.
                if (!CodePrefixLength.Equals(Convert.ToInt32("0")))
                    CON_CODE_PREFIX.Text = CodePrefix.ToString();
            }
        }

        /// <summary>
        /// Telerik raises this when the grid needs data again, for example when paging, sorting or
        /// filtering. It rebinds, clears the status images and message, and returns to the detail
        /// tab if that tab is enabled.
        /// </summary>
        protected void RadGrid1_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            this.BindData();
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            // Shows the "Auto" placeholder in the code box whenever codes are generated
            // automatically.
            if (AutoTag == "true")
                this.CON_CODE.Text = "Auto";
            Utilities.SetMessage(this.lblMessage, "", MessageType.Information);
            // BindData disables tab 0 when the result set is empty, so this only switches back to
            // the detail view when rows exist.
            if (RadTabStrip1.Tabs[0].Enabled)
            {
                RadTabStrip1.SelectedIndex = 0;
                CommonMethods.SetDetailButtons(this.SaveChanges, this.imgdelete1, this.imgedit);
            }
        }

        /// <summary>
        /// Deletes the selected row once permission for the "sys" system is confirmed, then refills
        /// the form from the remaining selection or clears it when the grid becomes empty.
        /// </summary>
        protected void Delete_Click(object sender, EventArgs e)
        {
            try
            {
                if (RadGrid1.Items.Count > 0)
                {
                    if (UXUtilities.IsAuthorizedForAction(Request.QueryString["sys"], "1a56b6e1-1b97-4ad2-83f8-52d164259811"))
                    {
                        this.DeleteRecord();
                        // DeleteRecord has already rebound the grid, so this count reflects the
                        // rows left after the delete.
                        if (this.RadGrid1.Items.Count > 0)
                            this.ResetForm();
                        else
                        {
                            this.ClearFields();
                            // With no rows left, the form stays in add mode: the code box is
                            // locked with the "Auto" text in auto mode and editable in manual
                            // mode.
                            if (AutoTag == "true")
                                this.CON_CODE.Enabled = false;
                            else
                                this.CON_CODE.Enabled = true;
                            if (AutoTag == "true")
                                this.CON_CODE.Text = "Auto";
                        }
                        this.RefreshUrl();
                    }
                    else
                    {
                        throw new Exception("Your are not authorize to delete record");
                    }
                }
                else
                {
                    Utilities.SetMessage(this.lblMessage, "No records to delete.", MessageType.Error);
                }
            }
            catch (Exception ex)
            {
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                string message = Utilities.GetExceptionMessage(ex.Message);
                if (message != null)
                    Utilities.SetMessage(this.lblMessage, message, MessageType.Error);
                else
                    Utilities.SetMessage(this.lblMessage, ex.Message, MessageType.Error);
                this.RefreshUrl();
            }
            finally
            {
                // Runs on success and on failure alike, so the prefix box width is set again after
                // every delete attempt.
                if (!CodePrefixLength.Equals(Convert.ToInt32("0")))
                    SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
            }
        }

        /// <summary>
        /// Saves the form as an edit or an insert, depending on the selected tab; all failures are
        /// caught here and shown in the message label.
        /// </summary>
        protected void SaveChanges_Click(object sender, EventArgs e)
        {
            try
            {
                this.SaveRecord();
                this.RefreshUrl();
            }
            catch (Exception ex)
            {
                // Puts back the button set that belongs to the active tab (1 means add, any other
                // index means detail), so the user can retry from the same mode.
                if (RadTabStrip1.SelectedIndex == 1)
                {
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                    CommonMethods.SetAddNewButtons(this.SaveChanges, this.imgdelete1, this.imgedit);
                }
                else
                {
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                    CommonMethods.SetDetailButtons(this.SaveChanges, this.imgdelete1, this.imgedit);
                }
                string message = Utilities.GetExceptionMessage(ex.Message);
                if (message != null)
                    Utilities.SetMessage(this.lblMessage, message, MessageType.Error);
                else
                    Utilities.SetMessage(this.lblMessage, ex.Message, MessageType.Error);
                this.RefreshUrl();
            }
            finally
            {
                if (!CodePrefixLength.Equals(Convert.ToInt32("0")))
                    SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
            }
        }

        #endregion
        #region MetodsAndFunction

        /// <summary>
        /// Reads the first row of the SETUP_COUNTRY installation parameter. If it returns null or
        /// no rows, nothing is stored, so AutoTag stays null, the prefix length stays 0 and the
        /// page behaves as manual entry without a prefix.
        /// </summary>
        private void AutoCodeTag()
        {
            DataTable dt = UXUtilities.GetInstallationParameter("SETUP_COUNTRY");
            if (dt != null)
            {
                if (dt.Rows.Count > 0)
                {

                    AutoTag = dt.Rows[0]["AUTOTAG"].ToString();
                    CodePrefixLength = Convert.ToInt32(dt.Rows[0]["PREFIXLENGTH"]);
                    // Auto mode locks the code box and shows "Auto"; HEnabledCodeTextBox is set to
                    // "1" here and to "0" in manual mode.
                    if (AutoTag == "true")
                    {
                        // With a prefix, only the prefix and its length are stored now; the full
                        // code is generated at save time.
                        if (CodePrefixLength != 0)
                        {
                            CodePrefix = dt.Rows[0]["PREFIX"].ToString();
                            this.HPrefixLength.Value = CodePrefixLength.ToString();
                            this.HCodePrefix.Value = CodePrefix.ToString();
                            SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                            this.CON_CODE_PREFIX.Text = this.HCodePrefix.Value;
                        }
                        else
                        {
                            // Without a prefix, a code is generated at once and kept in Code and
                            // the HAutoCode hidden field.
                            Code = UXUtilities.GenerateCode("SETUP_COUNTRY", "CON_CODE");
                            this.HAutoCode.Value = Code.ToString();
                            this.HCodePrefix.Value = string.Empty;
                            CON_CODE_PREFIX.Visible = false;
                        }
                        this.CON_CODE.Enabled = false;
                        this.CON_CODE.Text = "Auto";
                        this.HEnabledCodeTextBox.Value = "1";
                    }
                    else
                    {
                        if (CodePrefixLength != 0)
                        {
                            CodePrefix = dt.Rows[0]["PREFIX"].ToString();
                            this.HCodePrefix.Value = CodePrefix.ToString();
                            this.HPrefixLength.Value = CodePrefixLength.ToString();
                            SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                            this.CON_CODE_PREFIX.Text = this.HCodePrefix.Value;
                        }
                        else
                        {
                            this.HCodePrefix.Value = string.Empty;
                            CON_CODE_PREFIX.Visible = false;
                        }
                        // In manual mode, the configured LENGTH limits how many characters can be
                        // typed into the code box.
                        CodeLength = Convert.ToInt32(dt.Rows[0]["LENGTH"]);
                        this.CON_CODE.MaxLength = CodeLength;
                        this.HEnabledCodeTextBox.Value = "0";
                    }
                }
            }
        }
        /// <summary>
        /// Sizes the prefix box by 10 units per character for prefix lengths 1 to 4, so a length of
        /// 3 gives a width of 30. Any other length leaves the width unchanged.
        /// </summary>
        private void SetCodePrefixWidth(int _CodePrefixLength)
        {
            switch (_CodePrefixLength)
            {
                case 1:
                    CON_CODE_PREFIX.Width = 10;
                    break;
                case 2:
                    CON_CODE_PREFIX.Width = 20;
                    break;
                case 3:
                    CON_CODE_PREFIX.Width = 30;
                    break;
                case 4:
                    CON_CODE_PREFIX.Width = 40;
                    break;
            }
        }
        /// <summary>
        /// Acts only on the add tab in auto mode. It generates the next code and shows the part
        /// after the prefix, so "PK012" with prefix length 2 shows "012".
        /// </summary>
        private void GenerateNewCodeAfterAdd()
        {
            if (RadTabStrip1.SelectedIndex == 1)
            {
                if (AutoTag == "true")
                {
                    if (CodePrefixLength != 0)
                    {
                        this.HPrefixLength.Value = CodePrefixLength.ToString();
                        Code = UXUtilities.GenerateCode("SETUP_COUNTRY", "CON_CODE");
                        // The prefix length goes through HPrefixLength as a string and is parsed
                        // back, so it must be a number no larger than the generated code's length.
                        this.HAutoCode.Value = Code.Substring(Convert.ToInt32(HPrefixLength.Value));
                        this.CON_CODE.Text = this.HAutoCode.Value;
                        SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                    }
                    else
                    {
                        Code = UXUtilities.GenerateCode("SETUP_COUNTRY", "CON_CODE");
                        this.HAutoCode.Value = Code.ToString();
                        this.CON_CODE.Text = this.HAutoCode.Value;
                    }
                    this.CON_CODE.Enabled = false;
                    this.HEnabledCodeTextBox.Value = "1";
                }
            }
        }
        /// <summary>
        /// Same code generation as GenerateNewCodeAfterAdd, but without checking which tab is
        /// selected.
        /// </summary>
        private void GenerateNewCodeAfterDelete()
        {
            if (AutoTag == "true")
            {
                if (CodePrefixLength != 0)
                {
                    this.HPrefixLength.Value = CodePrefixLength.ToString();
                    Code = UXUtilities.GenerateCode("SETUP_COUNTRY", "CON_CODE");
                    this.HAutoCode.Value = Code.Substring(Convert.ToInt32(HPrefixLength.Value));
                    this.CON_CODE.Text = this.HAutoCode.Value;
                    SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                }
                else
                {
                    Code = UXUtilities.GenerateCode("SETUP_COUNTRY", "CON_CODE");
                    this.HAutoCode.Value = Code.ToString();
                    this.CON_CODE.Text = this.HAutoCode.Value;
                }
                this.CON_CODE.Enabled = false;
                this.HEnabledCodeTextBox.Value = "1";
            }
        }

        /// <summary>
        /// Sets the master page title, shows the menus for the "S" query parameter and preselects
        /// grid row 0. int.Parse throws when "S" is missing or not numeric, and Page_Load catches
        /// that.
        /// </summary>
        private void OnLoad()
        {
            HtmlGenericControl header = (HtmlGenericControl)Master.FindControl("contenttitle");
            header.InnerText = "Country";
            HtmlGenericControl detailheader = (HtmlGenericControl)Master.FindControl("contentcolumn");
            detailheader.Visible = true;
            UXUtilities.ShowMenus(this.Master, 5, int.Parse(Request.QueryString["S"].ToString()), 2);
            UXUtilities.ShowGroups(this.Master, 5);
            Utilities.SetMessage(this.lblMessage, "", MessageType.Information);
            // Adding index 0 to SelectedIndexes makes the first row the selected item when the
            // grid binds.
            GridIndexCollection x = RadGrid1.SelectedIndexes;
            int[] selectedIndex = { 0 };
            x.Add(selectedIndex);
        }
        /// <summary>
        /// Loads active countries into the grid's data source without calling DataBind. Callers
        /// call RadGrid1.DataBind afterwards, or the call happens inside NeedDataSource.
        /// </summary>
        private void BindData()
        {
            IBLOperations objBL = SetupBLFactory.GetCountry();
            IEnvelope EnvCountry = new Envelope();
            // GetAll returns an envelope whose master part is cast to a DataSet; the code reads
            // its first table.
            DataSet ds = (DataSet)objBL.GetAll(RecordStatus.Active).GetMaster();
            this.RadGrid1.DataSource = ds;
            if (ds.Tables[0].Rows.Count == 0)
            {
                this.RadTabStrip1.Tabs[0].Enabled = false;
                RadTabStrip1.Tabs[1].Selected = true;
                CommonMethods.SetAddNewButtons(this.SaveChanges, this.imgdelete1, this.imgedit);
            }
            else
            {
                // The column is added on every non-empty load, but it stays blank unless a prefix
                // length is configured.
                ds.Tables[0].Columns.Add("ACTUALCODE");
                if (CodePrefixLength != 0)
                {

                    // The column is filled only when a prefix is configured. The grid and ResetForm
                    // read cell 5 and "ACTUALCODE" under the same CodePrefixLength != 0 test, so
                    // those checks must stay in step with this one.
                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        if (CodePrefixLength.ToString() != "0")
                        {
                            // Removes the prefix characters: with a prefix length of 2, "PK001"
                            // becomes "001".
                            row["ACTUALCODE"] = row["CON_CODE"].ToString().Substring(Convert.ToInt32(CodePrefixLength));
                        }
                    }
                }
                this.RadTabStrip1.Tabs[0].Enabled = true;
                this.RadTabStrip1.Tabs[0].Selected = true;
                CommonMethods.SetDetailButtons(this.SaveChanges, this.imgdelete1, this.imgedit);
            }
        }

        /// <summary>
        /// Deletes the selected grid row and records a sync-log entry with action D in the same
        /// business call.
        /// </summary>
        private void DeleteRecord()
        {
            IBLCountry objBL = (IBLCountry)SetupBLFactory.GetCountry();
            IEnvelope EnvCountry = new Envelope();
            HRMSSynlogSchema objHRMSSynlog = new HRMSSynlogSchema();

            // Every sync-log entry carries the next sync id, the table id for SETUP_COUNTRY and
            // the user name from the "User" session dictionary.
            objHRMSSynlog.HSL_Isyncid = CommonMethods.getMaxSyncID();
            objHRMSSynlog.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.SETUP_COUNTRY.ToString());
            objHRMSSynlog.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];
            // The code treats cell 3 of the selected row as the country code and cell 2 as the
            // record id passed as the master.
            objHRMSSynlog.HSL_spkname1 = this.RadGrid1.SelectedItems[0].Cells[3].Text;
            objHRMSSynlog.HSL_spkname2 = string.Empty;
            objHRMSSynlog.HSL_spkname3 = string.Empty;
            objHRMSSynlog.HSL_spkname4 = string.Empty;
            objHRMSSynlog.HSL_spkname5 = string.Empty;
            objHRMSSynlog.HSL_spkname6 = string.Empty;
            objHRMSSynlog.HSL_saction = SyncAction.D.ToString();
            objHRMSSynlog.HSL_syncTag = 0;
            objHRMSSynlog.HSL_HRMSsyncTag = 0;
            objHRMSSynlog.HSL_HRMSsyncMessage = string.Empty;
            objHRMSSynlog.HSL_Verify = "Y";
            objHRMSSynlog.HSL_Approve = 1;
            objHRMSSynlog.HSL_Reject = 0;
            EnvCountry.SetDetail(objHRMSSynlog);
            EnvCountry.SetMaster(this.RadGrid1.SelectedItems[0].Cells[2].Text);
            int ReturnVal = objBL.DeleteWithSyncLog(EnvCountry);
            // Only a return value of exactly 1 counts as success; any other value leaves the grid,
            // status and message unchanged, with no error raised.
            if (ReturnVal == 1)
            {
                // The Delete status makes RadGrid1_DataBound show the new first row in the detail
                // tab.
                this.ViewState["CurrentStatus"] = CurrentStatus.Delete.ToString();
                BindData();
                RadGrid1.DataBind();
                imgsuccess.Visible = true;
                imgerror.Visible = false;
                Utilities.SetMessage(this.lblMessage, "Record deleted succussfully.", MessageType.Information);
            }
        }
        /// <summary>
        /// Checks both text boxes for invalid characters before anything else. Tab 0 then edits the
        /// selected row, and any other tab inserts a new one; each path pairs the record with a
        /// sync-log entry.
        /// </summary>
        private void SaveRecord()
        {
            Utilities.CheckInvalidCharacters(this.CON_CODE.Text);
            Utilities.CheckInvalidCharacters(this.CON_TITLE.Text);
            IBLCountry objBL = (IBLCountry)SetupBLFactory.GetCountry();
            CountrySchema objSchemaCountry = new CountrySchema();
            HRMSSynlogSchema objHRMSSynlog = new HRMSSynlogSchema();
            IEnvelope EnvCountry = new Envelope();
            int ReturnVal = 0;
            // The edit path needs at least one grid row, and a selected one, because the id is
            // read from the selected item.
            if (RadTabStrip1.SelectedIndex == 0)
            {
                if (RadGrid1.Items.Count > 0)
                {
                    if (UXUtilities.IsAuthorizedForAction(Request.QueryString["sys"], "fa87e039-c329-4fd6-adc6-f2f985276d83"))
                    {
                        objSchemaCountry.CountryID = this.RadGrid1.SelectedItems[0].Cells[2].Text;
                        // With a prefix, the stored code is rebuilt from the prefix plus the typed
                        // suffix, so prefix "PK" and text "001" give "PK001".
                        if (!CodePrefixLength.Equals(Convert.ToInt32("0")))
                            objSchemaCountry.CountryCode = CodePrefix + this.CON_CODE.Text.Trim();
                        else
                            objSchemaCountry.CountryCode = this.CON_CODE.Text.Trim();
                        objSchemaCountry.CountryTitle = this.CON_TITLE.Text.Trim();
                        objHRMSSynlog.HSL_Isyncid = CommonMethods.getMaxSyncID();
                        objHRMSSynlog.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.SETUP_COUNTRY.ToString());
                        objHRMSSynlog.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];
                        objHRMSSynlog.HSL_spkname1 = objSchemaCountry.CountryCode;
                        objHRMSSynlog.HSL_spkname2 = string.Empty;
                        objHRMSSynlog.HSL_spkname3 = string.Empty;
                        objHRMSSynlog.HSL_spkname4 = string.Empty;
                        objHRMSSynlog.HSL_spkname5 = string.Empty;
                        objHRMSSynlog.HSL_spkname6 = string.Empty;
                        objHRMSSynlog.HSL_saction = SyncAction.E.ToString();
                        objHRMSSynlog.HSL_syncTag = 0;
                        objHRMSSynlog.HSL_HRMSsyncTag = 0;
                        objHRMSSynlog.HSL_HRMSsyncMessage = string.Empty;
                        objHRMSSynlog.HSL_Verify = "Y";
                        objHRMSSynlog.HSL_Approve = 1;
                        objHRMSSynlog.HSL_Reject = 0;
                        EnvCountry.SetDetail(objHRMSSynlog);
                        EnvCountry.SetMaster(objSchemaCountry);
                        ReturnVal = objBL.EditWithSyncLog(EnvCountry);
                        // The status is set whether or not the edit succeeds; the grid is rebound
                        // only when ReturnVal is 1.
                        this.ViewState["CurrentStatus"] = CurrentStatus.Edit.ToString();
                    }
                    else
                    {
                        throw new Exception("Your are not authorize to update record");
                    }
                }

                else
                {

                    throw new Exception("No Records to Edit");

                }

            }
            else
            {
                if (UXUtilities.IsAuthorizedForAction(Request.QueryString["sys"], "9ff85c1e-5451-4ce2-af7e-9932f7256c9e"))
                {
                    // The insert runs inside a TransactionScope. The scope is completed only when
                    // InsertWithSyncLog returns a positive value; otherwise disposing it rolls
                    // back the work done in the scope.
                    using (TransactionScope objScope = new TransactionScope())
                    {
                        // In auto mode the code is generated at save time and the text box is
                        // ignored. Otherwise the prefix is prepended, and a null CodePrefix adds
                        // nothing because string concatenation treats null as empty.
                        if (AutoTag == "true")
                            objSchemaCountry.CountryCode = UXUtilities.GenerateCode("SETUP_COUNTRY", "CON_CODE");
                        else
                            objSchemaCountry.CountryCode = CodePrefix + this.CON_CODE.Text.Trim();
                        objSchemaCountry.CountryTitle = this.CON_TITLE.Text.Trim();
                        objHRMSSynlog.HSL_Isyncid = CommonMethods.getMaxSyncID();
                        objHRMSSynlog.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.SETUP_COUNTRY.ToString());
                        objHRMSSynlog.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];
                        // The sync-log key is set only when the code box has text; in auto mode it
                        // holds "Auto", so the generated code is logged.
                        if (this.CON_CODE.Text.Trim() != string.Empty)
                            objHRMSSynlog.HSL_spkname1 = objSchemaCountry.CountryCode;
                        objHRMSSynlog.HSL_spkname2 = string.Empty;
                        objHRMSSynlog.HSL_spkname3 = string.Empty;
                        objHRMSSynlog.HSL_spkname4 = string.Empty;
                        objHRMSSynlog.HSL_spkname5 = string.Empty;
                        objHRMSSynlog.HSL_spkname6 = string.Empty;
                        objHRMSSynlog.HSL_saction = SyncAction.A.ToString();
                        objHRMSSynlog.HSL_syncTag = 0;
                        objHRMSSynlog.HSL_HRMSsyncTag = 0;
                        objHRMSSynlog.HSL_HRMSsyncMessage = string.Empty;
                        objHRMSSynlog.HSL_Verify = "Y";
                        objHRMSSynlog.HSL_Approve = 1;
                        objHRMSSynlog.HSL_Reject = 0;
                        EnvCountry.SetDetail(objHRMSSynlog);
                        EnvCountry.SetMaster(objSchemaCountry);
                        ReturnVal = objBL.InsertWithSyncLog(EnvCountry);
                        if (ReturnVal > 0)
                        {
                            objScope.Complete();
                            objScope.Dispose();
                        }
                        objScope.Dispose();
                    }
                    // Insert status makes RadGrid1_DataBound return the form to the add tab with
                    // empty fields after the rebind.
                    this.ViewState["CurrentStatus"] = CurrentStatus.Insert.ToString();
                }
                else
                {
                    throw new Exception("Your are not authorize to add record");
                }
            }

            // Both paths share this success step: rebind, then in auto add mode put back the
            // locked "Auto" placeholder for the next entry.
            if (ReturnVal == 1)
            {
                BindData();
                RadGrid1.DataBind();
                if (RadTabStrip1.SelectedIndex == 1)
                {
                    if (AutoTag == "true")
                    {
                        this.CON_CODE.Text = "Auto";
                        this.CON_CODE.Enabled = false;
                        this.HEnabledCodeTextBox.Value = "1";
                    }
                }
                imgsuccess.Visible = true;
                imgerror.Visible = false;
                Utilities.SetMessage(this.lblMessage, "Record saved succussfully.", MessageType.Information);
            }
        }

        /// <summary>
        /// Copies the selected grid row into the form. Cell 5 holds the prefix-free code when a
        /// prefix is configured, and cell 3 holds the full code otherwise.
        /// </summary>
        private void ResetForm()
        {
            this.CON_ID.Text = this.RadGrid1.SelectedItems[0].Cells[2].Text;
            if (CodePrefixLength != 0)
                this.CON_CODE.Text = this.RadGrid1.SelectedItems[0].Cells[5].Text;
            else
                this.CON_CODE.Text = this.RadGrid1.SelectedItems[0].Cells[3].Text;
            this.CON_TITLE.Text = this.RadGrid1.SelectedItems[0].Cells[4].Text;
        }

        /// <summary>
        /// Refreshes the save and delete controls and redraws the menus and groups from the "M" and
        /// "S" query parameters; int.Parse throws when either is missing or not numeric.
        /// </summary>
        private void RefreshUrl()
        {
            UXUtilities.Refresh(this.SaveChanges, this.Delete);
            UXUtilities.ShowMenus(this.Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"]));
            UXUtilities.ShowGroups(this.Master, int.Parse(Request.QueryString["M"]));
        }
        /// <summary>
        /// Clears the id and title; in auto mode the code text is kept, so the "Auto" placeholder
        /// is not wiped.
        /// </summary>
        private void ClearFields()
        {

            this.CON_ID.Text = "";
            if (AutoTag != "true")
                this.CON_CODE.Text = string.Empty;
            this.CON_TITLE.Text = "";

        }

        #endregion
    }
}
