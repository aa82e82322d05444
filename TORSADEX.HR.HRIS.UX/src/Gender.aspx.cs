/*
 * Runs the gender setup page: a Telerik grid lists every gender record, and a tab strip holds a
 * detail tab (index 0) for editing the selected row and an add tab (index 1) for a new one. On the
 * first request it passes the query string to UXUtilities.CanView, then reads the SYS_SETUP_GENDER
 * installation parameters (auto-tag flag, prefix, prefix length, code length) into view state,
 * then binds the grid. Save and delete send the record and a sync-log detail to the gender
 * business object in one envelope, then rebind the grid and redraw the menus. When a prefix length
 * is set, the code box holds only the part after the prefix, and the prefix is added back on save.
 * State lasts across postbacks through the ViewState properties below and the hidden inputs.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using System.Configuration;
using System.Transactions;
using System.Data;
using Telerik.Web.UI;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class Gender : BaseClass
    {
        /// <summary>
        /// Absolute virtual path of the application root, worked out once for each page instance.
        /// </summary>
        private string root = VirtualPathUtility.ToAbsolute("~");
        
        /// <summary>
        /// Last code returned by UXUtilities.GenerateCode, kept in view state; null until a code
        /// has been generated on this page.
        /// </summary>
        public string Code
        {
            get
            {
                if (ViewState["Code"] != null)
                {
                    if (((string)ViewState["Code"]) != null)
                    {
                        return (string)ViewState["Code"];
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }

            set { ViewState["Code"] = value; }
        }

        /// <summary>
        /// Prefix text from the PREFIX parameter column, set only when CodePrefixLength is nonzero;
        /// on save it is put in front of the typed code.
        /// </summary>
        public string CodePrefix
        {
            get
            {
                if (ViewState["CodePrefix"] != null)
                {
                    if (((string)ViewState["CodePrefix"]) != null)
                    {
                        return (string)ViewState["CodePrefix"];
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }

            set { ViewState["CodePrefix"] = value; }
        }

        /// <summary>
        /// Maximum length of the typed code, set only in manual-code mode; reads as 0 when never
        /// stored.
        /// </summary>
        public int CodeLength
        {
            get
            {
                if (ViewState["CodeLength"] != null)
                {
                    if (((int)ViewState["CodeLength"]) != 0)
                    {
                        return (int)ViewState["CodeLength"];
                    }
                    else
                    {
                        return 0;
                    }
                }
                else
                {
                    return 0;
                }
            }

            set { ViewState["CodeLength"] = value; }
        }

        /// <summary>
        /// Raw AUTOTAG parameter text. Every check compares it with the exact lowercase string
        /// "true", so null or any other spelling means manual code entry.
        /// </summary>
        public string AutoTag
        {
            get
            {
                if (ViewState["AutoTag"] != null)
                {
                    string x = (string)ViewState["AutoTag"];
                    return x;
                }
                else
                {
                    return null;
                }
            }

            set { ViewState["AutoTag"] = value; }
        }

        /// <summary>
        /// Number of leading characters of a stored code that form the prefix. Zero means no
        /// prefix, and every branch that strips or re-adds the prefix tests against 0.
        /// </summary>
        public int CodePrefixLength
        {
            get
            {
                if (ViewState["CodePrefixLength"] != null)
                {
                    if (((int)ViewState["CodePrefixLength"]) != 0)
                    {
                        return (int)ViewState["CodePrefixLength"];
                    }
                    else
                    {
                        return 0;
                    }
                }
                else
                {
                    return 0;
                }
            }

            set { ViewState["CodePrefixLength"] = value; }
        }

        #region " PostBack "

        /// <summary>
        /// All setup runs only on the first request; postbacks rely on view state and the hidden
        /// inputs set here.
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
                    // Runs first, so a failure here skips the rest of the setup and goes to the
                    // catch below.
                    UXUtilities.CanView(Request.QueryString["sys"], "0cfe4809-f138-43b6-bb5e-278b19efe1a2", Request.QueryString.ToString());

                    OnLoad();

                    //Set Current Status
                    ViewState["CurrentStatus"] = CurrentStatus.PageLoad.ToString();
                    
                    // Must run before BindData, because BindData reads CodePrefixLength to fill
                    // the ACTUALCODE column. CurrentStatus is set first because RadGrid1_DataBound
                    // reads it when the grid binds.
                    AutoCodeTag();
                    
                    //Bind Data
                    BindData();

                    //Enable/Disable Button
                    UXUtilities.Refresh(new LinkButton[] { SaveChanges, Delete });

                 

                    //Advance Filter status
                    string chkpermission = ConfigurationManager.AppSettings["GriFilter"];

                    // A GriFilter value of "0" collapses the filter row; any other value,
                    // including a missing key, shows the filter menu.
                    if (chkpermission == "0")
                        RadGrid1.MasterTableView.IsFilterItemExpanded = false;

                    else
                        RadGrid1.FilterMenu.Visible = true;

                }
                catch (Exception ex)
                {
                    // GetExceptionMessage maps a raw message to a display text; null means no
                    // mapping, and the raw message is shown instead.
                    string errmsg = Utilities.GetExceptionMessage(ex.Message);
                    if (errmsg != null)
                        Utilities.SetMessage(lblMessage, errmsg, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                }
            }
        }

        /// <summary>
        /// After each bind, selects the first row and copies its title and code into the HName and
        /// HCode hidden inputs. The displayed code is ACTUALCODE (prefix stripped) when a prefix
        /// length is set, otherwise GEN_CODE.
        /// </summary>
        protected void RadGrid1_DataBound(object sender, System.EventArgs e)
        {
            if (RadGrid1.Items.Count > 0)
            {
                GridDataItem items = RadGrid1.Items[0];
               
                RadGrid1.Items[0].Selected = true;
                HName.Value = items["GEN_TITLE"].Text;
                if (CodePrefixLength != 0)
                    HCode.Value = items["ACTUALCODE"].Text;
                else
                    HCode.Value = items["GEN_CODE"].Text;


                // PageLoad, Delete and Edit show the detail tab with the first row's values. Any
                // other status, such as Insert after a save on the add tab, switches to the add
                // tab with empty fields ready for the next entry.
                if (ViewState["CurrentStatus"].ToString() == CurrentStatus.PageLoad.ToString() || ViewState["CurrentStatus"].ToString() == CurrentStatus.Delete.ToString()
                    || ViewState["CurrentStatus"].ToString() == CurrentStatus.Edit.ToString())
                {
                    RadTabStrip1.Tabs[0].Selected = true;
                    if (CodePrefixLength != 0)
                        GEN_CODE.Text = items["ACTUALCODE"].Text;
                    else
                        GEN_CODE.Text = items["GEN_CODE"].Text;
                    GEN_TITLE.Text = items["GEN_TITLE"].Text;
                    // The code cannot be edited on the detail tab.
                    GEN_CODE.Enabled = false;
                    CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
                }
                else
                {
                    RadTabStrip1.Tabs[1].Selected = true;
                    GEN_ID.Text = string.Empty;
                    GEN_CODE.Text = string.Empty;
                    GEN_TITLE.Text = string.Empty;
                    GEN_CODE.Enabled = true;
                    CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
                }
                // Convert.ToInt32("0") is 0, so this refills the read-only prefix box whenever a
                // prefix length is configured.
                if (!(CodePrefixLength== Convert.ToInt32("0")))
                    GEN_CODE_PREFIX.Text = CodePrefix.ToString();
            }
        }

        /// <summary>
        /// Runs when the grid asks for data again, for example on paging, sorting or filtering. It
        /// clears the status images and message, puts the "Auto" placeholder back in auto mode, and
        /// returns to the detail tab if BindData left that tab enabled.
        /// </summary>
        protected void RadGrid1_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            BindData();
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            if (AutoTag == "true")
                GEN_CODE.Text = "Auto";
            Utilities.SetMessage(lblMessage, "", MessageType.Success);
            if (RadTabStrip1.Tabs[0].Enabled)
            {
                RadTabStrip1.SelectedIndex = 0;
                CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
            }
        }

        /// <summary>
        /// On failure, the button set matches the tab the user is on: add buttons for tab 1, detail
        /// buttons otherwise. The finally block re-applies the prefix box width after either
        /// outcome.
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

                string errmsg = Utilities.GetExceptionMessage(ex.Message);
                if (errmsg != null)
                    Utilities.SetMessage(lblMessage, errmsg, MessageType.Error);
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

        /// <summary>
        /// Deletes the selected row only when the grid has rows and the action check passes. The
        /// not-authorized exception is caught by this method's own catch, which shows it.
        /// </summary>
        protected void Delete_Click(object sender, EventArgs e)
        {
            try
            {
                if (RadGrid1.Items.Count > 0)
                {
                    if (UXUtilities.IsAuthorizedForAction(Request.QueryString["sys"],
                       "58590cd0-8b78-44b5-ad46-af122af84e77"))
                    {

                        DeleteRecord();
                        // Items.Count is read again here because DeleteRecord has already rebound
                        // the grid on success.
                        if (RadGrid1.Items.Count > 0)
                            ResetForm();
                        else
                        {
                            // The last record is gone, so the form is cleared. In auto mode the
                            // code box is locked and shows "Auto".
                            ClearFields();
                            if (AutoTag == "true")
                                GEN_CODE.Enabled = false;
                            else
                                GEN_CODE.Enabled = true;
                            if (AutoTag == "true")
                                GEN_CODE.Text = "Auto";                            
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

                
                string errmsg = Utilities.GetExceptionMessage(ex.Message);
                if (errmsg != null)
                    Utilities.SetMessage(lblMessage, errmsg, MessageType.Error);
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

        #region " Methods "

        /// <summary>
        /// Loads the settings from the first row of the SYS_SETUP_GENDER parameter table. If the
        /// table is null or empty, nothing is set, so AutoTag stays null and CodePrefixLength stays
        /// 0, which gives manual entry with no prefix. HEnabledCodeTextBox is "1" when the code box
        /// is locked and "0" when it is typed.
        /// </summary>
        private void AutoCodeTag()
        {
            DataTable _Config = UXUtilities.GetInstallationParameter("SYS_SETUP_GENDER");
            if (_Config != null)
            {               
                 if (_Config.Rows.Count > 0)
                {                    
                    AutoTag = _Config.Rows[0]["AUTOTAG"].ToString();
                    CodePrefixLength = Convert.ToInt32(_Config.Rows[0]["PREFIXLENGTH"]);

                    #region "AUTOTAG = TRUE"

                    if (AutoTag == "true")
                    {
                        // Auto mode with a prefix: the prefix and its length go into view state
                        // and the hidden inputs, and the prefix box is sized and filled.
                        if (CodePrefixLength != 0)
                        {
                            CodePrefix = _Config.Rows[0]["PREFIX"].ToString();
                            HPrefixLength.Value = CodePrefixLength.ToString();
                            HCodePrefix.Value = CodePrefix.ToString();
                            
                            //Set Width of TextBoxContaining Code Prefix
                            SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));


                            GEN_CODE_PREFIX.Text = HCodePrefix.Value;
                        }
                        else
                        {
                            // Auto mode without a prefix: a code is generated only to show in
                            // HAutoCode. SaveRecord generates a new one when the insert actually
                            // happens.
                            Code = UXUtilities.GenerateCode("SYS_SETUP_GENDER", "GEN_CODE");
                            HAutoCode.Value = Code.ToString();
                            HCodePrefix.Value = string.Empty;
                            GEN_CODE_PREFIX.Visible = false;
                        }

                        //Disable Code TextBox
                        GEN_CODE.Enabled = false;
                        GEN_CODE.Text = "Auto";
                        HEnabledCodeTextBox.Value = "1";
                    }
                    #endregion
                    #region "AUTOTAG = FALSE"
                    else
                    {
                        if (CodePrefixLength != 0)
                        {
                            CodePrefix = _Config.Rows[0]["PREFIX"].ToString();
                            HCodePrefix.Value = CodePrefix.ToString();
                            HPrefixLength.Value = CodePrefixLength.ToString();

                            //Set Width of TextBoxContaining Code Prefix
                            SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));

                            GEN_CODE_PREFIX.Text = HCodePrefix.Value;
                        }
                        else
                        {
                            HCodePrefix.Value = string.Empty;
                            GEN_CODE_PREFIX.Visible = false;
                        }
                        // MaxLength limits only the typed part; the prefix is added on save. With
                        // prefix "GN" (length 2) and LENGTH 3, the user types at most "001" and
                        // the stored code is "GN001".
                        CodeLength = Convert.ToInt32(_Config.Rows[0]["LENGTH"]);
                        GEN_CODE.MaxLength = CodeLength;
                        HEnabledCodeTextBox.Value = "0";
                    }
                    #endregion
                }
            }
        }

        /// <summary>
        /// Sizes the prefix box at 10 units per prefix character for lengths 1 to 4; for example,
        /// length 3 gives width 30. Any other length leaves the width unchanged.
        /// </summary>
        private void SetCodePrefixWidth(int _CodePrefixLength)
        {
            switch (_CodePrefixLength)
            {
                case 1:                   
                    GEN_CODE_PREFIX.Width=10;
                    break;
                case 2:
                    GEN_CODE_PREFIX.Width = 20;
                    break;
                case 3:
                    GEN_CODE_PREFIX.Width = 30;
                    break;
                case 4:
                    GEN_CODE_PREFIX.Width = 40;
                    break;
                default:
                    break;
            }        
        }

        /// <summary>
        /// Acts only on the add tab and only in auto mode. With a prefix, the first
        /// CodePrefixLength characters of the new code are cut off before display, so with length 2
        /// a generated "GN07" shows as "07".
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
                        Code = UXUtilities.GenerateCode("SYS_SETUP_GENDER", "GEN_CODE");
                        HAutoCode.Value = Code.Substring(Convert.ToInt32(HPrefixLength.Value));
                        GEN_CODE.Text = HAutoCode.Value;

                        SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                    }
                    else
                    {
                        Code = UXUtilities.GenerateCode("SYS_SETUP_GENDER", "GEN_CODE");
                        HAutoCode.Value = Code.ToString();
                        GEN_CODE.Text = HAutoCode.Value;
                    }
                    GEN_CODE.Enabled = false;
                    HEnabledCodeTextBox.Value = "1";
                }
            }
        }

        /// <summary>
        /// Same code regeneration as GenerateNewCodeAfterAdd, but without the tab check.
        /// </summary>
        private void GenerateNewCodeAfterDelete()
        {
            if (AutoTag == "true")
            {               
                if (CodePrefixLength != 0)
                {
                    HPrefixLength.Value = CodePrefixLength.ToString();
                    Code = UXUtilities.GenerateCode("SYS_SETUP_GENDER", "GEN_CODE");
                    HAutoCode.Value = Code.Substring(Convert.ToInt32(HPrefixLength.Value));
                    GEN_CODE.Text = HAutoCode.Value;

                    SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                }
                else
                {
                    Code = UXUtilities.GenerateCode("SYS_SETUP_GENDER", "GEN_CODE");
                    HAutoCode.Value = Code.ToString();
                    GEN_CODE.Text = HAutoCode.Value;
                }
                GEN_CODE.Enabled = false;
                HEnabledCodeTextBox.Value = "1";
            }
        }

        /// <summary>
        /// Sets the master page title and content column, then draws the menus and groups for this
        /// screen.
        /// </summary>
        private void OnLoad()
        {            
            HtmlGenericControl contenttitle = (HtmlGenericControl)Master.FindControl("contenttitle");
            contenttitle.InnerText = "Gender";
            
          

            HtmlGenericControl contentcolumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
            contentcolumn.Visible = true;

             // A missing S query parameter throws here, and Page_Load's catch reports it.
             UXUtilities.ShowMenus(Master, 5, int.Parse(Request.QueryString["S"].ToString()),17);
            UXUtilities.ShowGroups(Master, 5);
            Utilities.SetMessage(lblMessage, "", MessageType.Success);
            // Pre-selects the first grid row so that a selected item exists once the grid binds.
            RadGrid1.SelectedIndexes.Add(0);
            Guid g = Guid.NewGuid();
            String GuidString = g.ToString();

            
        }

        /// <summary>
        /// Loads all records of every status, using table 0 of the master DataSet as the grid
        /// source. An empty table disables the detail tab and opens the add tab. Otherwise the
        /// detail tab is enabled and selected.
        /// </summary>
        private void BindData()
        {
            IBLOperations _bloper = SetupBLFactory.GetGender();
            IEnvelope _envelope = new Envelope();
            DataSet ds = (DataSet)_bloper.GetAll(RecordStatus.All).GetMaster();

            RadGrid1.DataSource = ds.Tables[0];
            if (ds.Tables[0].Rows.Count == 0)
            {
                RadTabStrip1.Tabs[0].Enabled = false;
                RadTabStrip1.Tabs[1].Selected = true;
                CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
            }
            else
            {
                // ACTUALCODE is added on every non-empty bind; it stays blank when there is no
                // prefix.
                ds.Tables[0].Columns.Add("ACTUALCODE");
                if (CodePrefixLength != 0)
                {
                    // ACTUALCODE is filled only when a prefix length is set. It holds GEN_CODE with
                    // the first CodePrefixLength characters cut off, so with length 2 "GN01"
                    // becomes "01". A stored code shorter than the prefix length makes Substring
                    // throw.
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        if (CodePrefixLength.ToString() != "0")
                            dr["ACTUALCODE"] = dr["GEN_CODE"].ToString().Substring(Convert.ToInt32(CodePrefixLength));
                    }
                }
                RadTabStrip1.Tabs[0].Enabled = true;
                RadTabStrip1.Tabs[0].Selected = true;
                CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
            }
            
        }
        
        /// <summary>
        /// Deletes the selected row and writes a sync-log entry with action D. Cells[2] is the
        /// column that ResetForm and SaveRecord also treat as the record ID, and Cells[3] holds the
        /// code.
        /// </summary>
        private void DeleteRecord()
        {
            IBLGender _IBLGender = SetupBLFactory.GetGender();
            IEnvelope _envelope = new Envelope();
            HRMSSynlogSchema SyncSchema = new HRMSSynlogSchema();
            SyncSchema.HSL_Isyncid = CommonMethods.getMaxSyncID();
            SyncSchema.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.SYS_SETUP_GENDER.ToString());
            // Requires Session["User"] to be a string dictionary with a "Name" key; otherwise the
            // cast or the lookup throws.
            SyncSchema.HSL_sEmployee = ((System.Collections.Generic.Dictionary<string, string>)Session["User"])["Name"];
            SyncSchema.HSL_spkname1 = RadGrid1.SelectedItems[0].Cells[3].Text;
            SyncSchema.HSL_spkname2 = string.Empty;
            SyncSchema.HSL_spkname3 = string.Empty;
            SyncSchema.HSL_spkname4 = string.Empty;
            SyncSchema.HSL_spkname5 = string.Empty;
            SyncSchema.HSL_spkname6 = string.Empty;
            SyncSchema.HSL_saction = SyncAction.D.ToString();
            SyncSchema.HSL_syncTag = 0;
            SyncSchema.HSL_HRMSsyncTag = 0;
            SyncSchema.HSL_HRMSsyncMessage = string.Empty;
            SyncSchema.HSL_Verify = "Y";
            SyncSchema.HSL_Approve = 1;
            SyncSchema.HSL_Reject = 0;
            _envelope.SetDetail(SyncSchema);

            _envelope.SetMaster(RadGrid1.SelectedItems[0].Cells[2].Text);
            // Only a return of 1 counts as success. Any other value leaves the grid, status and
            // message unchanged.
            int ret = _IBLGender.DeleteWithSyncLog(_envelope);

            if (ret == 1)
            {
                // The status is set before the rebind so that RadGrid1_DataBound shows the first
                // remaining row on the detail tab.
                ViewState["CurrentStatus"] = CurrentStatus.Delete.ToString();                
                BindData();
                RadGrid1.DataBind();
                imgsuccess.Visible = true;
                imgerror.Visible = false;
                Utilities.SetMessage(lblMessage, "Record deleted succussfully.", MessageType.Success);                
            }
        }

        /// <summary>
        /// Tab 0 edits the selected row; tab 1 inserts a new one. Each path checks its own action
        /// permission and builds a sync-log entry, with action E or A.
        /// </summary>
        private void SaveRecord()
        {
            Utilities.CheckInvalidCharacters(GEN_CODE.Text);
            Utilities.CheckInvalidCharacters(GEN_TITLE.Text);
            IBLGender _IBLGender = SetupBLFactory.GetGender();
           
            GenderrSchema _Row = new GenderrSchema();
            HRMSSynlogSchema SyncSchema = new HRMSSynlogSchema();
            
            IEnvelope _envelope = new Envelope();

            int ret = 0;

            if (RadTabStrip1.SelectedIndex == 0)
            {
                if (RadGrid1.Items.Count > 0)
                {
                    if (UXUtilities.IsAuthorizedForAction(Request.QueryString["sys"],
                      "0cb5c65e-d276-4b45-8ede-df684c67b078"))
                    {

                        _Row.GenderID = RadGrid1.SelectedItems[0].Cells[2].Text;

                        // Edit puts the prefix back: prefix "GN" with "01" typed gives "GN01".
                        if (!(CodePrefixLength == Convert.ToInt32("0")))                        
                            _Row.GenderCode = CodePrefix + GEN_CODE.Text.Trim();
                        else
                            _Row.GenderCode = GEN_CODE.Text.Trim();
                        _Row.GenderTitle = GEN_TITLE.Text.Trim();

                        SyncSchema.HSL_Isyncid = CommonMethods.getMaxSyncID();
                        SyncSchema.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.SYS_SETUP_GENDER.ToString());
                        SyncSchema.HSL_sEmployee = ((System.Collections.Generic.Dictionary<string, string>)Session["User"])["Name"];
                        SyncSchema.HSL_spkname1 = _Row.GenderCode;
                        SyncSchema.HSL_spkname2 = string.Empty;
                        SyncSchema.HSL_spkname3 = string.Empty;
                        SyncSchema.HSL_spkname4 = string.Empty;
                        SyncSchema.HSL_spkname5 = string.Empty;
                        SyncSchema.HSL_spkname6 = string.Empty;
                        SyncSchema.HSL_saction = SyncAction.E.ToString();
                        SyncSchema.HSL_syncTag = 0;
                        SyncSchema.HSL_HRMSsyncTag = 0;
                        SyncSchema.HSL_HRMSsyncMessage = string.Empty;
                        SyncSchema.HSL_Verify = "Y";
                        SyncSchema.HSL_Approve = 1;
                        SyncSchema.HSL_Reject = 0;
                        _envelope.SetDetail(SyncSchema);

                        _envelope.SetMaster(_Row);
                        ret = _IBLGender.EditWithSyncLog(_envelope);

                        // Set to Edit whatever the edit call returned.
                        ViewState["CurrentStatus"] = CurrentStatus.Edit.ToString();
                    }
                    else
                        throw new Exception("Your are not authorize to update record");
                }
                else
                    throw new Exception("No Records to Edit");
            }
            else
            {
                if (UXUtilities.IsAuthorizedForAction(Request.QueryString["sys"],
                       "1e9cd812-b299-4385-abae-2f9d851fdcf1"))
                {
                    // Code generation and insert share one transaction scope. Complete is called
                    // only when ret is above 0; otherwise the scope ends without it and the work
                    // is rolled back.
                    using (TransactionScope ts = new TransactionScope())
                {
                        // In auto mode the textbox is ignored and a new code is generated. In
                        // manual mode, a null CodePrefix adds nothing in C# concatenation, so with
                        // no prefix the stored code is just the typed text.
                        if (AutoTag == "true")
                            _Row.GenderCode = UXUtilities.GenerateCode("SYS_SETUP_GENDER", 
                                "GEN_CODE");
                        else
                            _Row.GenderCode = CodePrefix + GEN_CODE.Text.Trim();

                        _Row.GenderTitle = GEN_TITLE.Text.Trim();

                        SyncSchema.HSL_Isyncid = CommonMethods.getMaxSyncID();
                        SyncSchema.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.SYS_SETUP_GENDER.ToString());
                        SyncSchema.HSL_sEmployee = ((System.Collections.Generic.Dictionary<string, string>)Session["User"])["Name"];
                        // In auto mode the textbox holds "Auto", so this is not empty and the
                        // generated code is logged.
                        if (GEN_CODE.Text.Trim() != string.Empty)
                            SyncSchema.HSL_spkname1 = _Row.GenderCode;
                        SyncSchema.HSL_spkname2 = string.Empty;
                        SyncSchema.HSL_spkname3 = string.Empty;
                        SyncSchema.HSL_spkname4 = string.Empty;
                        SyncSchema.HSL_spkname5 = string.Empty;
                        SyncSchema.HSL_spkname6 = string.Empty;
                        SyncSchema.HSL_saction = SyncAction.A.ToString();
                        SyncSchema.HSL_syncTag = 0;
                        SyncSchema.HSL_HRMSsyncTag = 0;
                        SyncSchema.HSL_HRMSsyncMessage = string.Empty;
                        SyncSchema.HSL_Verify = "Y";
                        SyncSchema.HSL_Approve = 1;
                        SyncSchema.HSL_Reject = 0;
                        _envelope.SetDetail(SyncSchema);

                        _envelope.SetMaster(_Row);
                        ret = _IBLGender.InsertWithSyncLog(_envelope);

                                if (ret > 0)
                                    ts.Complete();
                        ts.Dispose();

                }
                    // Insert status makes RadGrid1_DataBound clear the form onto the add tab after
                    // the rebind.
                    ViewState["CurrentStatus"] = CurrentStatus.Insert.ToString();
 }
                else
                    throw new Exception("Your are not authorize to add record");
        }
            if (ret == 1)
            {                
                BindData();
                RadGrid1.DataBind();
                // After a successful insert on the add tab in auto mode, the code box is locked
                // again with the "Auto" placeholder.
                if (RadTabStrip1.SelectedIndex == 1)
                {
                    if (AutoTag == "true")
                    {
                        GEN_CODE.Text = "Auto";
                        GEN_CODE.Enabled = false;
                        HEnabledCodeTextBox.Value = "1";
                    }
                }


                
                imgsuccess.Visible = true;
                imgerror.Visible = false;
                Utilities.SetMessage(lblMessage, "Record saved succussfully.", MessageType.Success);                
            }
        }

        /// <summary>
        /// Copies the selected row into the form, taking the code from Cells[5] when a prefix
        /// length is set and from Cells[3] otherwise.
        /// </summary>
        private void ResetForm()
        {
            GEN_ID.Text = RadGrid1.SelectedItems[0].Cells[2].Text;
            if (CodePrefixLength != 0)
                GEN_CODE.Text = RadGrid1.SelectedItems[0].Cells[5].Text;
            else
                GEN_CODE.Text = RadGrid1.SelectedItems[0].Cells[3].Text;
            GEN_TITLE.Text = RadGrid1.SelectedItems[0].Cells[4].Text;
        }

        /// <summary>
        /// Refreshes the button states and redraws the menus and groups from the M and S query
        /// parameters after a save or delete.
        /// </summary>
        private void RefreshUrl()
        {
            UXUtilities.Refresh(new LinkButton[] { SaveChanges, Delete });
            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"]));
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));
        }

        /// <summary>
        /// In auto mode the code text is kept, because the caller puts "Auto" in it.
        /// </summary>
        private void ClearFields()
        {
            if (AutoTag != "true")
                GEN_CODE.Text = string.Empty;
            GEN_TITLE.Text = string.Empty;            
        }

        #endregion
    }
}
