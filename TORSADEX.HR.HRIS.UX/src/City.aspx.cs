/*
 * City setup page that lists all city records in a Telerik grid and lets the user edit the
 * selected record on the first tab or add one on the second tab. On first load, AutoCodeTag reads
 * the installation parameters for city codes into ViewState: the auto-generation flag, the prefix,
 * the prefix length and the code length. BindData then builds the grid source, and it depends on
 * CodePrefixLength already being set. Save and delete wrap a city schema or id as master and a
 * sync-log record as detail in an envelope, then hand it to the city business object. A
 * CurrentStatus value in ViewState, written after load, save and delete, tells RadGrid1_DataBound
 * whether to fill the form from the first row or clear it for a new entry. When a prefix is
 * configured, the code box holds only the part after the prefix, and the prefix is put back on
 * save.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Transactions;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class City : BaseClass
    {
        /// <summary>
        /// Absolute virtual path of the application root, resolved when the page instance is
        /// created.
        /// </summary>
        private string root = System.Web.VirtualPathUtility.ToAbsolute("~");

        /// <summary>
        /// Last generated city code, held in ViewState so it survives postbacks. Returns null when
        /// it has never been set.
        /// </summary>
        public string Code
        {
            get
            {
                if (ViewState["Code"] != null)
                {
                    if (Convert.ToString(ViewState["Code"]) != null)
                        return Convert.ToString(ViewState["Code"]);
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
        /// Configured code prefix, read from the installation parameters. It stays null unless
        /// AutoCodeTag finds a nonzero prefix length.
        /// </summary>
        public string CodePrefix
        {
            get
            {
                if (ViewState["CodePrefix"] != null)
                {
                    if (Convert.ToString(ViewState["CodePrefix"]) != null)
                        return Convert.ToString(ViewState["CodePrefix"]);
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
        /// Maximum length of a manually typed code. It is set only in manual mode, and 0 means it
        /// was never set.
        /// </summary>
        public int CodeLength
        {
            get
            {
                if (ViewState["CodeLength"] != null)
                {
                    if (Convert.ToInt32(ViewState["CodeLength"]) != 0)
                        return Convert.ToInt32(ViewState["CodeLength"]);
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

        /// <summary>
        /// Auto-generation flag, compared as the exact string "true". Null or any other value means
        /// codes are typed by hand.
        /// </summary>
        public string AutoTag
        {
            get
            {
                if (ViewState["AutoTag"] != null)
                {
                    return Convert.ToString(ViewState["AutoTag"]);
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
        /// Number of leading characters of a stored code that form the prefix, where 0 means no
        /// prefix. BindData strips this many characters to fill ACTUALCODE, and SetCodePrefixWidth
        /// sizes the prefix box from it.
        /// </summary>
        public int CodePrefixLength
        {
            get
            {
                if (ViewState["CodePrefixLength"] != null)
                {
                    if (Convert.ToInt32(ViewState["CodePrefixLength"]) != 0)
                        return Convert.ToInt32(ViewState["CodePrefixLength"]);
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


        /// <summary>
        /// All setup runs only on the first request. Postbacks rely on ViewState and on the grid
        /// raising NeedDataSource.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                try
                {
                    // Checks view permission for the "sys" query value and a fixed page
                    // identifier. Any exception here or below ends in the catch, which shows the
                    // message on the page.
                    UXUtilities.CanView(Request.QueryString["sys"], "0cfe4809-f138-43b6-bb5e-278b19efe1a2", Request.QueryString.ToString());

                    OnLoad();

                    // Set before binding so that RadGrid1_DataBound fills the detail form from the
                    // first row.
                    ViewState["CurrentStatus"] = CurrentStatus.PageLoad.ToString();
                    // Must run before BindData, because BindData reads CodePrefixLength to decide
                    // whether to fill ACTUALCODE.
                    AutoCodeTag();
                    BindData();
                    UXUtilities.Refresh(new LinkButton[] { this.SaveChanges, this.Delete });

                    // A "GriFilter" setting of "0" collapses the grid's filter row. Any other
                    // value, including a missing setting, shows the filter menu.
                    string filterEnable = System.Configuration.ConfigurationManager.AppSettings["GriFilter"];

                    if (filterEnable == "0")
                    {
                        RadGrid1.MasterTableView.IsFilterItemExpanded = false;
                    }
                    else
                    {
                        this.RadGrid1.FilterMenu.Visible = true;
                    }
                }
                catch (Exception ex)
                {
                    // GetExceptionMessage maps a raw message to display text. A null result means
                    // there is no mapping, so the raw message is shown instead.
                    string strmsg = Utilities.GetExceptionMessage(ex.Message);
                    if (strmsg != null)
                        Utilities.SetMessage(lblMessage, strmsg, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                }
            }
        }

        /// <summary>
        /// Selects the first grid row and copies its title and code into hidden fields. For the
        /// PageLoad, Edit and Delete states it also fills the read-only detail form. For Insert or
        /// any other state it clears the form for the next add.
        /// </summary>
        protected void RadGrid1_DataBound(object sender, EventArgs e)
        {
            if (RadGrid1.Items.Count > 0)
            {
                GridDataItem dataItem = RadGrid1.Items[0];
                RadGrid1.Items[0].Selected = true;
                HName.Value = dataItem["CTY_TITLE"].Text;

                //With a prefix, the code is shown without it, so that saving does not add the prefix twice
                //(prefix WA and stored code WAXTIO would otherwise become WAWATIO on update)
                if (this.CodePrefixLength != 0)
                {
                    HCode.Value = dataItem["ACTUALCODE"].Text;
                }
                else
                {
                    HCode.Value = dataItem["CTY_CODE"].Text;
                }

                if (ViewState["CurrentStatus"].ToString() == CurrentStatus.PageLoad.ToString() ||
                    ViewState["CurrentStatus"].ToString() == CurrentStatus.Edit.ToString() ||
                    ViewState["CurrentStatus"].ToString() == CurrentStatus.Delete.ToString())
                {
                    // For example, after an edit the status is Edit, so the detail tab shows the
                    // first row with its code locked.
                    RadTabStrip1.Tabs[0].Selected = true;
                    if (this.CodePrefixLength != 0)
                    {
                        this.CTY_CODE.Text = dataItem["ACTUALCODE"].Text;
                    }
                    else
                    {
                        this.CTY_CODE.Text = dataItem["CTY_CODE"].Text;
                    }

                    this.CTY_TITLE.Text = dataItem["CTY_TITLE"].Text;

                    // The code of an existing record cannot be changed from the detail tab.
                    this.CTY_CODE.Enabled = false;
                    CommonMethods.SetDetailButtons(this.SaveChanges, this.imgdelete1, imgedit);
                }
                else
                {
                    // Reached after an insert: the page switches to the add tab with empty fields
                    // and an editable code box.
                    RadTabStrip1.Tabs[1].Selected = true;
                    this.CTY_ID.Text = String.Empty;
                    this.CTY_CODE.Text = String.Empty;
                    this.CTY_TITLE.Text = String.Empty;

                    this.CTY_CODE.Enabled = true;
                    CommonMethods.SetAddNewButtons(this.SaveChanges, this.imgdelete1, imgedit);
                }
                // Convert.ToInt32("0") is 0. The prefix box is refilled from the ViewState-held
                // CodePrefix whenever a prefix is configured.
                if (this.CodePrefixLength != Convert.ToInt32("0"))
                    this.CTY_CODE_PREFIX.Text = CodePrefix.ToString();
            }
        }

        /// <summary>
        /// Telerik raises this whenever the grid needs data again. The handler rebinds, clears the
        /// status images and message, and shows the "Auto" placeholder in auto mode.
        /// </summary>
        protected void RadGrid1_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            BindData();
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            if (AutoTag == "true")
                CTY_CODE.Text = "Auto";
            Utilities.SetMessage(lblMessage, "", MessageType.Success);
            // BindData disables tab 0 when there are no records, so an empty table leaves the user
            // on the add tab.
            if (RadTabStrip1.Tabs[0].Enabled)
            {
                RadTabStrip1.SelectedIndex = 0;
                CommonMethods.SetDetailButtons(this.SaveChanges, this.imgdelete1, imgedit);
            }
        }

        /// <summary>
        /// On failure, the handler restores the button set for the active tab (index 1 is the add
        /// tab, any other is the detail tab) and shows the error.
        /// </summary>
        protected void SaveChanges_Click(object sender, EventArgs e)
        {
            try
            {
                SaveRecord();
                RefreshUrl();
            }
            catch (Exception ex)
            {
                if (RadTabStrip1.SelectedIndex == Convert.ToInt32(1))
                {
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                    CommonMethods.SetAddNewButtons(this.SaveChanges, this.imgdelete1, imgedit);
                }
                else
                {
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                    CommonMethods.SetDetailButtons(this.SaveChanges, this.imgdelete1, imgedit);
                }
                string strmsg = Utilities.GetExceptionMessage(ex.Message);
                if (strmsg != null)
                    Utilities.SetMessage(lblMessage, strmsg, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                RefreshUrl();
            }
            finally
            {
                // Reapplies the prefix box width after every save attempt, whether it succeeded or
                // failed.
                if (CodePrefixLength != 0)
                    SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
            }
        }

        /// <summary>
        /// A delete needs at least one grid row and delete permission. DeleteRecord rebinds the
        /// grid, so the count checked afterwards is the count after the delete.
        /// </summary>
        protected void Delete_Click(object sender, EventArgs e)
        {
            try
            {
                if (RadGrid1.Items.Count > 0)
                {
                    if (UXUtilities.IsAuthorizedForAction(Request.QueryString["sys"], "58590cd0-8b78-44b5-ad46-af122af84e77"))
                    {
                        DeleteRecord();
                        // If rows remain, the form reloads from the selected row. Otherwise the
                        // fields are cleared, and the code box is enabled only when codes are
                        // typed by hand.
                        if (RadGrid1.Items.Count > 0)
                            ResetForm();
                        else
                        {
                            ClearFields();
                            if (AutoTag == "true")
                                CTY_CODE.Enabled = false;
                            else
                                CTY_CODE.Enabled = true;

                            if (AutoTag == "true")
                                CTY_CODE.Text = "Auto";
                        }
                        RefreshUrl();
                    }
                    else
                    {
                        // Thrown so that the missing permission goes through the same error
                        // display as other failures.
                        throw new Exception("Your are not authorize to delete record");
                    }

                }
                else
                {
                    // This path shows the message without the error image.
                    Utilities.SetMessage(lblMessage, "No records to delete.", MessageType.Error);
                }
            }
            catch (Exception ex)
            {
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                string strmsg = Utilities.GetExceptionMessage(ex.Message);
                if (strmsg != null)
                    Utilities.SetMessage(lblMessage, strmsg, MessageType.Error);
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

        #region PRIVATE METHODS

        /// <summary>
        /// Reads the first row of the SETUP_CITY installation parameters. If the table is null or
        /// has no rows, nothing is set, so AutoTag stays null and CodePrefixLength stays 0, which
        /// means manual codes with no prefix.
        /// </summary>
        void AutoCodeTag()
        {
            DataTable dtParameters = UXUtilities.GetInstallationParameter("SETUP_CITY");
            if (dtParameters != null)
            {
                if (dtParameters.Rows.Count > 0)
                {
                    AutoTag = dtParameters.Rows[0]["AUTOTAG"].ToString();
                    CodePrefixLength = Convert.ToInt32(dtParameters.Rows[0]["PREFIXLENGTH"]);

                    // Auto mode locks the code box and shows "Auto". With a prefix, the prefix box
                    // is filled and sized; without one, the prefix box is hidden and a code is
                    // generated into HAutoCode.
                    if (AutoTag == "true")
                    {
                        if (CodePrefixLength != 0)
                        {
                            CodePrefix = dtParameters.Rows[0]["PREFIX"].ToString();
                            HPrefixLength.Value = CodePrefixLength.ToString();
                            HCodePrefix.Value = CodePrefix.ToString();
                            SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                            CTY_CODE_PREFIX.Text = HCodePrefix.Value;
                        }
                        else
                        {
                            Code = UXUtilities.GenerateCode("SETUP_CITY", "CTY_CODE");
                            HAutoCode.Value = Code.ToString();
                            HCodePrefix.Value = string.Empty;
                            this.CTY_CODE_PREFIX.Visible = false;
                        }
                        CTY_CODE.Enabled = false;
                        CTY_CODE.Text = "Auto";
                        // Records the locked state of the code box in a hidden field: "1" means
                        // locked, and manual mode sets "0".
                        HEnabledCodeTextBox.Value = "1";
                    }
                    else
                    {
                        if (CodePrefixLength != 0)
                        {
                            CodePrefix = dtParameters.Rows[0]["PREFIX"].ToString();
                            HCodePrefix.Value = CodePrefix.ToString();
                            HPrefixLength.Value = CodePrefixLength.ToString();
                            SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                            CTY_CODE_PREFIX.Text = HCodePrefix.Value;
                        }
                        else
                        {
                            HCodePrefix.Value = string.Empty;
                            this.CTY_CODE_PREFIX.Visible = false;
                        }
                        // In manual mode, the LENGTH column caps the code box. For example, a
                        // LENGTH of 6 gives MaxLength 6.
                        CodeLength = Convert.ToInt32(dtParameters.Rows[0]["LENGTH"]);
                        CTY_CODE.MaxLength = CodeLength;
                        HEnabledCodeTextBox.Value = "0";
                    }
                }
            }
        }

        /// <summary>
        /// Gives the prefix box 10 pixels per character for lengths 1 to 4. Any other length leaves
        /// the current width unchanged.
        /// </summary>
        private void SetCodePrefixWidth(int _CodePrefixLength)
        {
            switch (_CodePrefixLength)
            {
                case 1:
                    CTY_CODE_PREFIX.Width = 10;
                    break;
                case 2:
                    CTY_CODE_PREFIX.Width = 20;
                    break;
                case 3:
                    CTY_CODE_PREFIX.Width = 30;
                    break;
                case 4:
                    CTY_CODE_PREFIX.Width = 40;
                    break;
            }
        }

        /// <summary>
        /// Acts only on the add tab and only in auto mode. It shows the newly generated code in the
        /// code box and keeps the box locked.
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
                        Code = UXUtilities.GenerateCode("SETUP_CITY", "CTY_CODE");
                        // Strips the prefix from the generated code. With prefix length 2, a
                        // generated WA0012 would show as 0012. Substring throws if the code is
                        // shorter than the prefix length.
                        HAutoCode.Value = Code.Substring(Convert.ToInt32(HPrefixLength.Value));                        
                        CTY_CODE.Text = HAutoCode.Value;
                        SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                    }
                    else
                    {
                        Code = UXUtilities.GenerateCode("SETUP_CITY", "CTY_CODE");
                        HAutoCode.Value = Code.ToString();                        
                        CTY_CODE.Text = HAutoCode.Value;
                    }
                    CTY_CODE.Enabled = false;
                    HEnabledCodeTextBox.Value = "1";
                }
            }
        }

        /// <summary>
        /// Same as GenerateNewCodeAfterAdd but without the add-tab check, so it applies whichever
        /// tab is active.
        /// </summary>
        private void GenerateNewCodeAfterDelete()
        {
            if (AutoTag == "true")
            {
                if (CodePrefixLength != 0)
                {
                    HPrefixLength.Value = CodePrefixLength.ToString();
                    Code = UXUtilities.GenerateCode("SETUP_CITY", "CTY_CODE");
                    HAutoCode.Value = Code.Substring(Convert.ToInt32(HPrefixLength.Value));
                    CTY_CODE.Text = HAutoCode.Value;
                    SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                }
                else
                {
                    Code = UXUtilities.GenerateCode("SETUP_CITY", "CTY_CODE");
                    HAutoCode.Value = Code.ToString();
                    CTY_CODE.Text = HAutoCode.Value;
                }
                CTY_CODE.Enabled = false;
                HEnabledCodeTextBox.Value = "1";
            }
        }

        /// <summary>
        /// Sets the master page title, shows the content column, and builds menus for module 5 with
        /// the submenu from the "S" query value. int.Parse throws if "S" is missing or not numeric.
        /// </summary>
        private void OnLoad()
        {
            HtmlGenericControl oHtmlGenericControl = (HtmlGenericControl)Master.FindControl("contenttitle");
            oHtmlGenericControl.InnerText = "City";
            HtmlGenericControl oHtmlGenericControl2 = (HtmlGenericControl)Master.FindControl("contentcolumn");
            oHtmlGenericControl2.Visible = true;

            UXUtilities.ShowMenus(Master, 5, int.Parse(Request.QueryString["S"].ToString()), 1);
            UXUtilities.ShowGroups(Master, 5);

            Utilities.SetMessage(lblMessage, "", MessageType.Success);
            this.RadGrid1.SelectedIndexes.Add(new int[] { 0 });
        }

        /// <summary>
        /// Bind data to the Grid
        /// </summary>
        private void BindData()
        {
            // GetAll(RecordStatus.All) returns an envelope whose master is cast to a DataSet, and
            // the first table of that DataSet is the grid source.
            IBLOperations _city = SetupBLFactory.GetCity();
            Envelope _envelopObj = new Envelope();

            DataSet dsCity = (DataSet)_city.GetAll(RecordStatus.All).GetMaster();
            // Only sets DataSource. The grid binds it either through its own lifecycle or through
            // the explicit DataBind calls that follow in DeleteRecord and SaveRecord.
            RadGrid1.DataSource = dsCity.Tables[0];

            if (dsCity.Tables[0].Rows.Count == 0)
            {
                RadTabStrip1.Tabs[0].Enabled = false;
                RadTabStrip1.Tabs[1].Selected = true;
                CommonMethods.SetAddNewButtons(this.SaveChanges, this.imgdelete1, imgedit);
            }
            else
            {
                //With a prefix, keep the code without it, so that saving does not add the prefix twice
                //(prefix WA and stored code WAXTIO would otherwise become WAWATIO on update)
                dsCity.Tables[0].Columns.Add("ACTUALCODE");
                if (CodePrefixLength != 0)
                {
                    // The added column is filled only when a prefix is configured. The grid's
                    // ACTUALCODE cell and ResetForm's Cells[5] depend on that.
                    foreach (DataRow drCity in dsCity.Tables[0].Rows)
                    {
                        if (CodePrefixLength.ToString() != "0")
                            drCity["ACTUALCODE"] = drCity["CTY_CODE"].ToString().Substring(Convert.ToInt32(CodePrefixLength));
                    }
                }

                RadTabStrip1.Tabs[0].Enabled = true;
                RadTabStrip1.Tabs[0].Selected = true;
                CommonMethods.SetDetailButtons(this.SaveChanges, this.imgdelete1, imgedit);
            }
        }

        /// <summary>
        /// Delete Record(s) based on the selected record(s) on the grid
        /// </summary>
        private void DeleteRecord()
        {
            // Builds a sync-log record with action D, keyed by the full code in cell 3 of the
            // selected row. The master is the city id from cell 2, and the delete goes through
            // DeleteWithSyncLog.
            IBLCity _city = (IBLCity)SetupBLFactory.GetCity();
            Envelope _envelopObj = new Envelope();

            HRMSSynlogSchema _hrmsSynlogSchema = new HRMSSynlogSchema();
            _hrmsSynlogSchema.HSL_Isyncid = CommonMethods.getMaxSyncID();
            _hrmsSynlogSchema.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TORSADEX.HR.HRIS.CORE.TableNames.SETUP_CITY.ToString());
            // Session["User"] must hold a dictionary with a "Name" key. Otherwise the cast or the
            // lookup throws, and the exception reaches Delete_Click's catch.
            _hrmsSynlogSchema.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];
            _hrmsSynlogSchema.HSL_spkname1 = this.RadGrid1.SelectedItems[0].Cells[3].Text;
            _hrmsSynlogSchema.HSL_spkname2 = String.Empty;
            _hrmsSynlogSchema.HSL_spkname3 = String.Empty;
            _hrmsSynlogSchema.HSL_spkname4 = String.Empty;
            _hrmsSynlogSchema.HSL_spkname5 = String.Empty;
            _hrmsSynlogSchema.HSL_spkname6 = String.Empty;
            _hrmsSynlogSchema.HSL_saction = SyncAction.D.ToString();
            _hrmsSynlogSchema.HSL_syncTag = 0;
            _hrmsSynlogSchema.HSL_HRMSsyncTag = 0;
            _hrmsSynlogSchema.HSL_HRMSsyncMessage = String.Empty;
            _hrmsSynlogSchema.HSL_Verify = "Y";
            _hrmsSynlogSchema.HSL_Approve = 1;
            _hrmsSynlogSchema.HSL_Reject = 0;

            _envelopObj.SetDetail(_hrmsSynlogSchema);

            _envelopObj.SetMaster(this.RadGrid1.SelectedItems[0].Cells[2].Text);

            Int32 delCount = _city.DeleteWithSyncLog(_envelopObj);

            // Only a count of exactly 1 counts as success. Any other count leaves the grid, the
            // status and the message unchanged.
            if (delCount == 1)
            {
                // Delete status makes RadGrid1_DataBound fill the form from the first remaining
                // row.
                this.ViewState["CurrentStatus"] = CurrentStatus.Delete.ToString();
                BindData();
                this.RadGrid1.DataBind();
                imgsuccess.Visible = true;
                imgerror.Visible = false;
                Utilities.SetMessage(lblMessage, "Record deleted succussfully.", MessageType.Success);
            }
        }

        /// <summary>
        /// Save record
        /// </summary>
        private void SaveRecord()
        {
            // Both text fields are checked before any business object is created.
            Utilities.CheckInvalidCharacters(this.CTY_CODE.Text);
            Utilities.CheckInvalidCharacters(this.CTY_TITLE.Text);
            IBLCity _city = (IBLCity)SetupBLFactory.GetCity();
            CitySchema _citySchema = new CitySchema();
            HRMSSynlogSchema _hrmsSynlogSchema = new HRMSSynlogSchema();
            Envelope _envelopObj = new Envelope();
            Int32 saveCount = 0;

            // Tab 0 edits the selected record; any other tab adds a new one.
            if (RadTabStrip1.SelectedIndex == 0)
            {
                if (RadGrid1.Items.Count > 0)
                {
                    if (UXUtilities.IsAuthorizedForAction(Request.QueryString["sys"], "0cb5c65e-d276-4b45-8ede-df684c67b078"))
                    {
                        // The city id comes from cell 2 of the selected row, so a row must be
                        // selected.
                        _citySchema.CityID = this.RadGrid1.SelectedItems[0].Cells[2].Text;

                        // Puts the prefix back in front of the typed part. For example, prefix WA
                        // and box XTIO are saved as WAXTIO.
                        if (this.CodePrefixLength != Convert.ToInt32("0"))
                            _citySchema.CityCode = CodePrefix + CTY_CODE.Text.Trim();
                        else
                            _citySchema.CityCode = CTY_CODE.Text.Trim();

                        _citySchema.CityTitle = CTY_TITLE.Text.Trim();

                        _hrmsSynlogSchema.HSL_Isyncid = CommonMethods.getMaxSyncID();
                        _hrmsSynlogSchema.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TORSADEX.HR.HRIS.CORE.TableNames.SETUP_CITY.ToString());
                        _hrmsSynlogSchema.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];
                        // The edit is logged under the full code that is being saved.
                        _hrmsSynlogSchema.HSL_spkname1 = _citySchema.CityCode;
                        _hrmsSynlogSchema.HSL_spkname2 = String.Empty;
                        _hrmsSynlogSchema.HSL_spkname3 = String.Empty;
                        _hrmsSynlogSchema.HSL_spkname4 = String.Empty;
                        _hrmsSynlogSchema.HSL_spkname5 = String.Empty;
                        _hrmsSynlogSchema.HSL_spkname6 = String.Empty;
                        _hrmsSynlogSchema.HSL_saction = SyncAction.E.ToString();
                        _hrmsSynlogSchema.HSL_syncTag = 0;
                        _hrmsSynlogSchema.HSL_HRMSsyncTag = 0;
                        _hrmsSynlogSchema.HSL_HRMSsyncMessage = String.Empty;
                        _hrmsSynlogSchema.HSL_Verify = "Y";
                        _hrmsSynlogSchema.HSL_Approve = 1;
                        _hrmsSynlogSchema.HSL_Reject = 0;

                        _envelopObj.SetDetail(_hrmsSynlogSchema);

                        _envelopObj.SetMaster(_citySchema);

                        saveCount = _city.EditWithSyncLog(_envelopObj);
                        this.ViewState["CurrentStatus"] = CurrentStatus.Edit.ToString();
                    }
                    else
                        throw new Exception("Your are not authorize to update record");
                }
                else
                {
                    throw new Exception("No Records to Edit");
                }
            }
            else
            {
                if (UXUtilities.IsAuthorizedForAction(Request.QueryString["sys"], "1e9cd812-b299-4385-abae-2f9d851fdcf1"))
                {
                    // The insert runs in a TransactionScope that is completed only when
                    // InsertWithSyncLog reports more than 0 rows. Leaving the scope without
                    // Complete rolls back enlisted work.
                    using (TransactionScope objTrans = new TransactionScope())
                    {
                        // In auto mode the stored code is generated at save time. In manual mode
                        // the prefix is prepended, and concatenating a null CodePrefix with the
                        // text leaves just the text.
                        if (AutoTag == "true")
                            _citySchema.CityCode = UXUtilities.GenerateCode("SETUP_CITY", "CTY_CODE");
                        else
                            _citySchema.CityCode = CodePrefix + CTY_CODE.Text.Trim();


                        _citySchema.CityTitle = CTY_TITLE.Text.Trim();

                        _hrmsSynlogSchema.HSL_Isyncid = CommonMethods.getMaxSyncID();
                        _hrmsSynlogSchema.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TORSADEX.HR.HRIS.CORE.TableNames.SETUP_CITY.ToString());
                        _hrmsSynlogSchema.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];
                        // The sync-log key is set only when the box is non-empty. In auto mode the
                        // box holds "Auto", so the key is always set there.
                        if (CTY_CODE.Text.Trim() != String.Empty)
                            _hrmsSynlogSchema.HSL_spkname1 = _citySchema.CityCode;
                        _hrmsSynlogSchema.HSL_spkname2 = String.Empty;
                        _hrmsSynlogSchema.HSL_spkname3 = String.Empty;
                        _hrmsSynlogSchema.HSL_spkname4 = String.Empty;
                        _hrmsSynlogSchema.HSL_spkname5 = String.Empty;
                        _hrmsSynlogSchema.HSL_spkname6 = String.Empty;
                        _hrmsSynlogSchema.HSL_saction = SyncAction.A.ToString();
                        _hrmsSynlogSchema.HSL_syncTag = 0;
                        _hrmsSynlogSchema.HSL_HRMSsyncTag = 0;
                        _hrmsSynlogSchema.HSL_HRMSsyncMessage = String.Empty;
                        _hrmsSynlogSchema.HSL_Verify = "Y";
                        _hrmsSynlogSchema.HSL_Approve = 1;
                        _hrmsSynlogSchema.HSL_Reject = 0;

                        _envelopObj.SetDetail(_hrmsSynlogSchema);

                        _envelopObj.SetMaster(_citySchema);

                        saveCount = _city.InsertWithSyncLog(_envelopObj);

                        if (saveCount > 0)
                        {
                            objTrans.Complete();
                            objTrans.Dispose();
                        }
                        objTrans.Dispose();
                    }
                    // Insert status makes RadGrid1_DataBound clear the form and stay on the add
                    // tab.
                    this.ViewState["CurrentStatus"] = CurrentStatus.Insert.ToString();
                }
                else
                    throw new Exception("Your are not authorize to add record");
            }
            // Only exactly one saved row triggers the rebind and the success message.
            if (saveCount == 1)
            {
                BindData();
                this.RadGrid1.DataBind();

                if (RadTabStrip1.SelectedIndex == 1)
                {
                    // After an add in auto mode, the "Auto" placeholder and the locked box are
                    // restored for the next entry.
                    if (AutoTag == "true")
                    {
                        CTY_CODE.Text = "Auto";
                        CTY_CODE.Enabled = false;
                        HEnabledCodeTextBox.Value = "1";
                    }
                }
                imgsuccess.Visible = true;
                imgerror.Visible = false;
                Utilities.SetMessage(lblMessage, "Record saved succussfully.", MessageType.Success);

            }
        }

        void ResetForm()
        {
            // Grid cells by position: 2 is the city id, 3 the full code, 4 the title and 5
            // ACTUALCODE. Cell 5 is filled only when a prefix is configured.
            CTY_ID.Text = RadGrid1.SelectedItems[0].Cells[2].Text;
            // Copies the selected row into the form after a delete, so a selected row is required.
            // With a prefix, the code box gets the stripped code.
            if (CodePrefixLength != 0)
                CTY_CODE.Text = RadGrid1.SelectedItems[0].Cells[5].Text;
            else
                CTY_CODE.Text = RadGrid1.SelectedItems[0].Cells[3].Text;
            CTY_TITLE.Text = RadGrid1.SelectedItems[0].Cells[4].Text;
        }

        /// <summary>
        /// Reapplies the Save and Delete button state and rebuilds the menus from the "M" and "S"
        /// query values. Both values must be numeric for int.Parse.
        /// </summary>
        void RefreshUrl()
        {
            UXUtilities.Refresh(new LinkButton[] { this.SaveChanges, this.Delete });
            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"]));
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));
        }

        void ClearFields()
        {
            // In auto mode the code box is left alone, because the caller sets the "Auto"
            // placeholder itself.
            if (AutoTag != "true")
                CTY_CODE.Text = String.Empty;
            CTY_TITLE.Text = String.Empty;
        }

        #endregion
    }
}
