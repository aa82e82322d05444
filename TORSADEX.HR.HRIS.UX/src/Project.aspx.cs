/*
 * Lists active project records in a grid and lets the user view, edit, add and delete them through
 * a two-tab form, where tab 0 shows the selected record and tab 1 is a blank add form. On the
 * first request it checks view rights, reads installation settings for automatic codes and a fixed
 * code prefix, and then binds the grid. These settings are kept in ViewState so that later
 * postbacks reuse them. Binding adds an ACTUALCODE column holding each code without its prefix,
 * and DataBound copies the first row into the form. Saves and deletes send a sync-log record
 * together with the data change in one envelope, then rebind the grid and redraw the menus.
 * ViewState["CurrentStatus"] tells DataBound whether to show the record or a blank add form.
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
using Telerik.Web;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.CORE;
using System.Collections.Generic;
using System.Transactions;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class Project : BaseClass
    {
        string root = VirtualPathUtility.ToAbsolute("~");
        #region Public Methods
        /// <summary>
        /// Holds the last code produced by UXUtilities.GenerateCode across postbacks. It stays null
        /// until one of the GenerateNewCode methods sets it.
        /// </summary>
        public string Code
        {
            get
            {
                if (ViewState["Code"] != null)
                {
                    string code = (string)ViewState["Code"];
                    if (code != null)
                        return code;
                    else
                        return null;
                }
                else return null;
            }

            set { ViewState["Code"] = value; }
        }
        /// <summary>
        /// Prefix read from the installation parameters. AutoCodeTag sets it only when the prefix
        /// length is nonzero, so otherwise it stays null; concatenating a null string in C# adds
        /// nothing.
        /// </summary>
        public string CodePrefix
        {
            get
            {
                if (ViewState["CodePrefix"] != null)
                {
                    string prefix = (string)ViewState["CodePrefix"];
                    if (prefix != null)
                        return prefix;
                    else
                        return null;
                }
                else return null;
            }

            set { ViewState["CodePrefix"] = value; }
        }
        /// <summary>
        /// Maximum length of a hand-entered code. AutoCodeTag sets it only in manual mode; it reads
        /// as 0 when never set.
        /// </summary>
        public int CodeLength
        {
            get
            {
                if (ViewState["CodeLength"] != null)
                {
                    int CLength = (int)ViewState["CodeLength"];
                    if (CLength != 0)
                        return CLength;
                    else
                        return 0;
                }
                else
                    return 0;
            }

            set { ViewState["CodeLength"] = value; }
        }

        /// <summary>
        /// Every check in this page compares this value with the exact string "true". Null or any
        /// other text is treated as manual code entry.
        /// </summary>
        public string AutoTag
        {
            get
            {
                if (ViewState["AutoTag"] != null)
                {
                    string AutoTag = (string)ViewState["AutoTag"];
                    return AutoTag;
                }
                else
                    return null;
            }

            set { ViewState["AutoTag"] = value; }
        }

        /// <summary>
        /// Number of leading characters of a stored PRJ_CODE that form the prefix. Zero means no
        /// prefix, and then the plain PRJ_CODE column is used instead of ACTUALCODE.
        /// </summary>
        public int CodePrefixLength
        {
            get
            {
                if (ViewState["CodePrefixLength"] != null)
                {
                    int PrefixLength = (int)ViewState["CodePrefixLength"];
                    if (PrefixLength != 0)
                        return PrefixLength;
                    else
                        return 0;
                }
                else
                    return 0;
            }

            set { ViewState["CodePrefixLength"] = value; }
        }
        #endregion Public Methods

        #region Event Handler

        /// <summary>
        /// Page Load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Setup runs only on the first request. Postbacks depend on the ViewState values saved
            // here.
            if (!IsPostBack)
            {
                try
                {
                    // Session["User"] must be a dictionary holding "Token". Any exception raised
                    // here skips the rest of the setup and is reported in lblMessage by the catch
                    // block.
                    UXUtilities.CanView(((System.Collections.Generic.Dictionary<string, string>)Session["User"])["Token"], "7dc76145-ac36-4d30-8485-51ff77c4b497", Request.QueryString.ToString());
                    // OnLoad preselects grid row 0, so it has to run before the grid is bound.
                    OnLoad();
                    // The PageLoad status makes RadGrid1_DataBound fill the detail tab from the
                    // first row.
                    ViewState["CurrentStatus"] = CurrentStatus.PageLoad.ToString();
                    // AutoCodeTag must run before BindData, because BindData reads
                    // CodePrefixLength to fill ACTUALCODE.
                    AutoCodeTag();
                    BindData();
                    String GrFilter = ConfigurationManager.AppSettings["GriFilter"];
                    // An app setting of "0" collapses the grid's filter row. Any other value,
                    // including a missing setting, shows the filter menu.
                    if (GrFilter == "0")
                    {
                        RadGrid1.MasterTableView.IsFilterItemExpanded = false;
                    }
                    else
                        RadGrid1.FilterMenu.Visible = true;

                    UXUtilities.Refresh(new LinkButton[] { SaveChanges, Delete });
                }
                catch (Exception exc)
                {
                    // GetExceptionMessage may return a friendlier text. When it returns null, the
                    // raw exception message is shown.
                    string str = Utilities.GetExceptionMessage(exc.Message);
                    if (str != null)
                        Utilities.SetMessage(this.lblMessage, str, MessageType.Error);
                    else
                        Utilities.SetMessage(this.lblMessage, exc.Message, MessageType.Error);
                    imgerror.Visible = true;

                    imgsuccess.Visible = false;
                }
            }
        }

        /// <summary>
        /// RadGrid1 DataBound
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void RadGrid1_DataBound(object sender, EventArgs e)
        {
            // An empty grid leaves the form as BindData set it up, with the add tab selected.
            if (RadGrid1.Items.Count > 0)
            {
                GridDataItem item = RadGrid1.Items[0];
                // Selects the first row and copies its title and code into the HName and HCode
                // hidden fields.
                RadGrid1.Items[0].Selected = true;
                HName.Value = item["PRJ_TITLE"].Text;


                // With a prefix, the code without the prefix is used, because the prefix has its
                // own box. For example, with prefix length 3, PRJ_CODE "PRJ001" gives ACTUALCODE
                // "001".
                if (CodePrefixLength == 0)
                    HCode.Value = item["PRJ_CODE"].Text;

                else
                    HCode.Value = item["ACTUALCODE"].Text;

                // After a first load, delete or edit, the first row is shown in the detail tab.
                // Any other status, such as Insert after an add, falls through to a blank add form
                // for the next entry.
                if (ViewState["CurrentStatus"].ToString() == CurrentStatus.PageLoad.ToString() || ViewState["CurrentStatus"].ToString() == CurrentStatus.Delete.ToString() || ViewState["CurrentStatus"].ToString() == CurrentStatus.Edit.ToString())
                {
                    RadTabStrip1.Tabs[0].Selected = true;

                    if (CodePrefixLength == 0)
                        PRJ_CODE.Text = item["PRJ_CODE"].Text;

                    else
                        PRJ_CODE.Text = item["ACTUALCODE"].Text;
                    PRJ_TITLE.Text = item["PRJ_TITLE"].Text;
                    // The code box is disabled when showing an existing record and enabled in the
                    // blank add form below.
                    PRJ_CODE.Enabled = false;

                    CommonMethods.SetDetailButtons(this.SaveChanges, this.imgdelete1, this.imgedit);
                }
                else
                {
                    RadTabStrip1.Tabs[1].Selected = true;
                    PRJ_ID.Text = String.Empty;
                    PRJ_CODE.Text = string.Empty;
                    PRJ_TITLE.Text = string.Empty;              
                    PRJ_CODE.Enabled = true;

                    CommonMethods.SetAddNewButtons(this.SaveChanges, this.imgdelete1, this.imgedit);
                }

                // Convert.ToInt32("0") is simply 0. The prefix box is refilled on every bind
                // whenever a prefix is configured.
                if (CodePrefixLength != Convert.ToInt32("0"))
                {
                    PRJ_CODE_PREFIX.Text = CodePrefix.ToString();
                }
            }
        }
        /// <summary>
        /// RadGrid1 NeedDataSource
        /// </summary>
        /// <param name="source"></param>
        /// <param name="e"></param>
        protected void RadGrid1_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            // Repeats the view check each time the grid asks for data. On failure the grid gets an
            // empty DataTable, so it renders with no rows instead of stale data.
            try
            {
                UXUtilities.CanView(((System.Collections.Generic.Dictionary<string, string>)Session["User"])["Token"], "7dc76145-ac36-4d30-8485-51ff77c4b497", Request.QueryString.ToString());
            }
            catch (Exception exc)
            {
                string str = Utilities.GetExceptionMessage(exc.Message);
                if (str != null)
                    Utilities.SetMessage(this.lblMessage, str, MessageType.Error);
                else
                    Utilities.SetMessage(this.lblMessage, exc.Message, MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                RadGrid1.DataSource = new DataTable();
                return;
            }
            // BindData assigns RadGrid1.DataSource, and the grid binds to it after this handler
            // returns.
            BindData();
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            // In auto mode the code box shows the placeholder "Auto" rather than a real code.
            if (AutoTag == "true")
                PRJ_CODE.Text = "Auto";
            Utilities.SetMessage(this.lblMessage, "", MessageType.Success);
            // Tab 0 is enabled only when BindData found rows. In that case the form returns to the
            // detail view.
            if (RadTabStrip1.Tabs[0].Enabled)
            {
                RadTabStrip1.SelectedIndex = 0;
                CommonMethods.SetDetailButtons(this.SaveChanges, this.imgdelete1, this.imgedit);
            }
        }
        /// <summary>
        /// Delete_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Delete_Click(object sender, EventArgs e)
        {
            try
            {
                // When the grid has no rows, only a message is set, with no permission check or
                // delete.
                if (RadGrid1.Items.Count > 0)
                {
                    // The delete permission is checked with its own action id, separate from the
                    // view check.
                    if (UXUtilities.IsAuthorizedForAction(((System.Collections.Generic.Dictionary<string, string>)Session["User"])["Token"], "75020150-4cba-42e9-97e4-e60303b3eb55"))
                    {
                        DeleteRecord();
                        // After a delete, ResetForm copies the selected row into the fields if any
                        // rows remain. Otherwise the form is cleared, and in auto mode the code
                        // box is locked with "Auto".
                        if (RadGrid1.Items.Count > 0) ResetForm();
                        else
                        {
                            ClearFields();
                            if (AutoTag == "true")
                                PRJ_CODE.Enabled = false;
                            else
                                PRJ_CODE.Enabled = true;

                            if (AutoTag == "true")
                                PRJ_CODE.Text = "Auto";
                        }
                        // Menus are redrawn whether the delete succeeded or failed.
                        RefreshUrl();
                    }
                    else
                        throw new Exception("Your are not authorize to delete record");

                }
                else
                    Utilities.SetMessage(this.lblMessage, "No records to delete.", MessageType.Success);


            }
            catch (Exception E)
            {
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                string str = Utilities.GetExceptionMessage(E.Message);
                if (str != null)
                    Utilities.SetMessage(this.lblMessage, str, MessageType.Error);
                else
                    Utilities.SetMessage(this.lblMessage, E.Message, MessageType.Error);
                RefreshUrl();
            }
            finally
            {
                // Reapplies the prefix box width after every delete attempt, whatever the outcome.
                if (this.CodePrefixLength !=0)
                    SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
            }
        }

        /// <summary>
        /// SaveChanges_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void SaveChanges_Click(object sender, EventArgs e)
        {

            try
            {
                // All validation, permission and data errors from SaveRecord reach the catch block
                // below.
                SaveRecord();
                RefreshUrl();




            }
            catch (Exception E)
            {
                // Tab 1 is the add form. Its buttons are restored so the user can correct the
                // entry and try again; otherwise the detail buttons are restored.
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
                string str = Utilities.GetExceptionMessage(E.Message);
                if (str != null)
                    Utilities.SetMessage(this.lblMessage, str, MessageType.Error);
                else
                    Utilities.SetMessage(this.lblMessage, E.Message, MessageType.Error);
                RefreshUrl();

            }
            finally
            {
                if (this.CodePrefixLength != 0)
                    SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
            }
        }
        #endregion Event Handler

        #region Methods
        private void AutoCodeTag()
        {
            // Only the first row of the SETUP_PROJECT installation parameters is read. A null or
            // empty table leaves AutoTag null and both lengths 0, which means manual entry, no
            // prefix and no MaxLength.
            DataTable dtr = UXUtilities.GetInstallationParameter("SETUP_PROJECT");
            if (dtr != null)
            {
                if (dtr.Rows.Count > 0)
                {
                    AutoTag = dtr.Rows[0]["AUTOTAG"].ToString();
                    // The prefix length is read before the mode check because both the auto and
                    // the manual branches need it.
                    CodePrefixLength = Convert.ToInt32(dtr.Rows[0]["PREFIXLENGTH"]);
                    if (AutoTag == "true")
                    {

                        if (CodePrefixLength != 0)
                        {
                            CodePrefix = dtr.Rows[0]["PREFIX"].ToString();

                            // The hidden fields pass the prefix and its length to the browser, and
                            // the read-only prefix box shows the prefix.
                            HPrefixLength.Value = CodePrefixLength.ToString();
                            HCodePrefix.Value = CodePrefix.ToString();
                            SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                            PRJ_CODE_PREFIX.Text = HCodePrefix.Value;
                        }
                        else
                        {
                            HCodePrefix.Value = string.Empty;
                            // With no prefix the prefix box is hidden entirely.
                            PRJ_CODE_PREFIX.Visible = false;
                        }


                        // In auto mode the user cannot type a code. HEnabledCodeTextBox "1" marks
                        // the code box as locked for the page.
                        PRJ_CODE.Enabled = false;
                        PRJ_CODE.Text = "Auto";
                        HEnabledCodeTextBox.Value = "1";
                    }
                    else
                    {
                        if (CodePrefixLength != 0)
                        {
                            CodePrefix = dtr.Rows[0]["PREFIX"].ToString();
                            HCodePrefix.Value = CodePrefix.ToString();
                            HPrefixLength.Value = CodePrefixLength.ToString();
                            SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                            PRJ_CODE_PREFIX.Text = HCodePrefix.Value;
                        }
                        else
                        {
                            HCodePrefix.Value = string.Empty;
                            PRJ_CODE_PREFIX.Visible = false;
                        }


                        // LENGTH is read only in manual mode, where it caps how many characters
                        // the user can type into PRJ_CODE.
                        CodeLength = Convert.ToInt32(dtr.Rows[0]["LENGTH"]);
                        PRJ_CODE.MaxLength = CodeLength;
                        HEnabledCodeTextBox.Value = "0";

                    }


                }
            }
        }

        /// <summary>
        /// Sets the width to 10 pixels per prefix character for lengths 1 to 4; for example, 3
        /// gives 30 px. Any other length leaves the width unchanged.
        /// </summary>
        private void SetCodePrefixWidth(int _CodePrefixLength)
        {
            switch (_CodePrefixLength)
            {
                case 1:
                    PRJ_CODE_PREFIX.Width = Unit.Pixel(10);
                    break;
                case 2:
                    PRJ_CODE_PREFIX.Width = Unit.Pixel(20);
                    break;
                case 3:
                    PRJ_CODE_PREFIX.Width = Unit.Pixel(30);
                    break;
                case 4:
                    PRJ_CODE_PREFIX.Width = Unit.Pixel(40);
                    break;
            }
        }
        private void GenerateNewCodeAfterAdd()
        {
            // Acts only on the add tab and only in auto mode.
            if (RadTabStrip1.SelectedIndex == 1)
            {

                if (AutoTag == "true")
                {
                    if (CodePrefixLength != 0)
                    {
                        HPrefixLength.Value = CodePrefixLength.ToString();
                        // Asks for the next code in SETUP_PROJECT.PRJ_CODE and shows only the part
                        // after the prefix. For example, "PRJ007" with prefix length 3 shows
                        // "007". The generated code must be at least as long as the prefix, or
                        // Substring throws.
                        Code = UXUtilities.GenerateCode("SETUP_PROJECT", "PRJ_CODE");
                        HAutoCode.Value = Code.Substring(Convert.ToInt32(HPrefixLength.Value));
                        PRJ_CODE.Text = HAutoCode.Value;
                        SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                    }
                    else
                    {
                        Code = UXUtilities.GenerateCode("SETUP_PROJECT", "PRJ_CODE");
                        HAutoCode.Value = Code.ToString();
                        PRJ_CODE.Text = HAutoCode.Value;
                    }

                    PRJ_CODE.Enabled = false;
                    HEnabledCodeTextBox.Value = "1";

                }

            }


        }

        /// <summary>
        /// Same code generation as the add case, but without the tab check.
        /// </summary>
        private void GenerateNewCodeAfterDelete()
        {
            if (AutoTag == "true")
            {
                if (CodePrefixLength != 0)
                {
                    HPrefixLength.Value = CodePrefixLength.ToString();
                    Code = UXUtilities.GenerateCode("SETUP_PROJECT", "PRJ_CODE");
                    HAutoCode.Value = Code.Substring(Convert.ToInt32(HPrefixLength.Value));
                    PRJ_CODE.Text = HAutoCode.Value;
                    SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                }
                else
                {
                    Code = UXUtilities.GenerateCode("SETUP_PROJECT", "PRJ_CODE");
                    HAutoCode.Value = Code.ToString();
                    PRJ_CODE.Text = HAutoCode.Value;
                }

                PRJ_CODE.Enabled = false;
                HEnabledCodeTextBox.Value = "1";
            }
        }

        /// <summary>
        /// OnLoad
        /// </summary>
        private void OnLoad()
        {
            // The master page must contain the contenttitle and contentcolumn controls; the cast
            // fails if either is missing.
            HtmlGenericControl child = (HtmlGenericControl)Master.FindControl("contenttitle");
            child.InnerText = "Project";
            HtmlGenericControl child1 = (HtmlGenericControl)Master.FindControl("contentcolumn");
            child1.Visible = true;
            // The query string must carry an integer S. A missing or non-numeric value makes
            // int.Parse throw, and Page_Load then reports the error.
            UXUtilities.ShowMenus(Master, 5, int.Parse(Request.QueryString["S"].ToString()), 6);
            UXUtilities.ShowGroups(Master, 5);
            Utilities.SetMessage(this.lblMessage, "", MessageType.Success);
            // Preselects the first row so that the first bind has a current record.
            RadGrid1.SelectedIndexes.Add(0);
        }
        /// <summary>
        /// BindData
        /// </summary>
        private void BindData()
        {
            // Each call fetches a new DataSet of active projects and makes it the grid's data
            // source.
            IBLOperations bl = SetupBLFactory.GetProject();
            IEnvelope MSG = new Envelope();

            DataSet ds = (DataSet)bl.GetAll(RecordStatus.Active).GetMaster();
            RadGrid1.DataSource = ds;

            // With no records the detail tab is disabled and the add tab becomes the only usable
            // view.
            if (ds.Tables[0].Rows.Count == 0)
            {
                RadTabStrip1.Tabs[0].Enabled = false;
                RadTabStrip1.Tabs[1].Selected = true;
                CommonMethods.SetAddNewButtons(this.SaveChanges, this.imgdelete1, this.imgedit);
            }
            else
            {
                // The column is added to the newly fetched table on each bind. It stays empty when
                // there is no prefix, and the callers then read PRJ_CODE instead.
                ds.Tables[0].Columns.Add("ACTUALCODE");
                if (CodePrefixLength != 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        if (CodePrefixLength.ToString() != "0")
                            dr["ACTUALCODE"] = dr["PRJ_CODE"].ToString().Substring(Convert.ToInt32(this.CodePrefixLength));

                    }
                }
                RadTabStrip1.Tabs[0].Enabled = true;
                RadTabStrip1.Tabs[0].Selected = true;
                CommonMethods.SetDetailButtons(this.SaveChanges, this.imgdelete1, this.imgedit);
            }
        }

        /// <summary>
        /// DeleteRecord
        /// </summary>
        private void DeleteRecord()
        {
            // Sends the selected row's id as the master and a sync-log entry with action D as the
            // detail, in one envelope.
            IBLProject bl = (IBLProject)SetupBLFactory.GetProject();
            IEnvelope msg = new Envelope();

            #region "sync log schema"
            HRMSSynlogSchema syncSchema = new HRMSSynlogSchema();
            // The sync id comes from CommonMethods.getMaxSyncID, and the table id is looked up by
            // the SETUP_PROJECT name.
            syncSchema.HSL_Isyncid = CommonMethods.getMaxSyncID();
            syncSchema.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.SETUP_PROJECT.ToString());
            syncSchema.HSL_sEmployee = ((System.Collections.Generic.Dictionary<string, string>)Session["User"])["Name"];
            // Requires a selected grid item; SelectedItems[0] throws if none is selected. Cell 2
            // holds the id, 3 the code, 4 the title and 5 ACTUALCODE, as ResetForm also assumes.
            syncSchema.HSL_spkname1 = RadGrid1.SelectedItems[0].Cells[3].Text;// code
            syncSchema.HSL_spkname2 = string.Empty;
            syncSchema.HSL_spkname3 = string.Empty;
            syncSchema.HSL_spkname4 = string.Empty;
            syncSchema.HSL_spkname5 = string.Empty;
            syncSchema.HSL_spkname6 = string.Empty;
            syncSchema.HSL_saction = SyncAction.D.ToString();                   // action
            syncSchema.HSL_syncTag = 0; // synced failed attempt coubt
            syncSchema.HSL_HRMSsyncTag = 0; // hrms synced failed attempt coubt
            syncSchema.HSL_HRMSsyncMessage = string.Empty;
            syncSchema.HSL_Verify = "Y";
            syncSchema.HSL_Approve = 1;
            syncSchema.HSL_Reject = 0;
            msg.SetDetail(syncSchema);
            #endregion "sync log schema"
            msg.SetMaster(RadGrid1.SelectedItems[0].Cells[2].Text);// id
            // Only exactly one deleted row counts as success. Any other count leaves the grid and
            // the message unchanged.
            int Count = bl.DeleteWithSyncLog(msg);
            if (Count == 1)
            {
                // The status is set before rebinding so that DataBound shows the first remaining
                // row in the detail tab.
                ViewState["CurrentStatus"] = CurrentStatus.Delete.ToString();
                BindData();
                RadGrid1.DataBind();
                imgsuccess.Visible = true;
                imgerror.Visible = false;

                Utilities.SetMessage(this.lblMessage, "Record deleted Successfully.", MessageType.Success);
            }
        }

        /// <summary>
        /// SaveRecord()
        /// </summary>
        private void SaveRecord()
        {
            // Both texts are checked for invalid characters before any permission check or
            // database call.
            Utilities.CheckInvalidCharacters(PRJ_CODE.Text);
            Utilities.CheckInvalidCharacters(PRJ_TITLE.Text);

            IBLProject bl = (IBLProject)SetupBLFactory.GetProject();
            ProjectSchema propertechnicalgrade = new ProjectSchema();
            #region "sync log schema"
            HRMSSynlogSchema syncSchema = new HRMSSynlogSchema();
            #endregion "sync log schema"

            IEnvelope msg = new Envelope();
            Int32 Count = 0;
            // Tab 0 edits the selected record, and any other tab inserts a new one.
            if (RadTabStrip1.SelectedIndex == 0)
            {
                if (RadGrid1.Items.Count > 0)
                {
                    if (UXUtilities.IsAuthorizedForAction(((System.Collections.Generic.Dictionary<string, string>)Session["User"])["Token"], "63e67287-76c1-4d4d-a586-26a482fc0123"))
                    {
                        propertechnicalgrade.ProjectID = RadGrid1.SelectedItems[0].Cells[2].Text;

                        // The stored code is the prefix followed by the typed text. For example,
                        // prefix "PRJ" and text "007" give "PRJ007".
                        if (CodePrefixLength != Convert.ToInt32("0"))
                            propertechnicalgrade.ProjectCode = CodePrefix + PRJ_CODE.Text.Trim();
                        else
                            propertechnicalgrade.ProjectCode = PRJ_CODE.Text.Trim();

                        propertechnicalgrade.ProjectTitle = PRJ_TITLE.Text.Trim();

                        #region "sync log"
                        syncSchema.HSL_Isyncid = CommonMethods.getMaxSyncID();
                        syncSchema.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.SETUP_PROJECT.ToString());
                        syncSchema.HSL_sEmployee = ((System.Collections.Generic.Dictionary<string, string>)Session["User"])["Name"];
                        // The sync log's first key is the full code including its prefix, with
                        // action E.
                        syncSchema.HSL_spkname1 = propertechnicalgrade.ProjectCode;
                        syncSchema.HSL_spkname2 = string.Empty;
                        syncSchema.HSL_spkname3 = string.Empty;
                        syncSchema.HSL_spkname4 = string.Empty;
                        syncSchema.HSL_spkname5 = string.Empty;
                        syncSchema.HSL_spkname6 = string.Empty;
                        syncSchema.HSL_saction = SyncAction.E.ToString();
                        syncSchema.HSL_syncTag = 0; // synced failed attempt coubt
                        syncSchema.HSL_HRMSsyncTag = 0; // hrms synced failed attempt coubt
                        syncSchema.HSL_HRMSsyncMessage = string.Empty;
                        syncSchema.HSL_Verify = "Y";
                        syncSchema.HSL_Approve = 1;
                        syncSchema.HSL_Reject = 0;
                        msg.SetDetail(syncSchema);
                        #endregion "sync log"
                        msg.SetMaster(propertechnicalgrade);
                        Count = bl.EditWithSyncLog(msg);

                        // Edit status is set even when the update count is not 1, so DataBound
                        // returns to the detail view.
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

                if (UXUtilities.IsAuthorizedForAction(((System.Collections.Generic.Dictionary<string, string>)Session["User"])["Token"], "5f645250-2cdc-4dd7-a093-a145eb1a2663"))
                {
                    // The insert runs inside a transaction scope. Complete is called only when at
                    // least one row was inserted; without it, disposing the scope rolls back any
                    // enlisted work.
                    using (TransactionScope tx = new TransactionScope())
                    {
                        // In auto mode the code is generated at save time inside the transaction,
                        // and the "Auto" text in the box is ignored. In manual mode the prefix, if
                        // any, is added to the typed text.
                        if (AutoTag == "true")
                            propertechnicalgrade.ProjectCode = UXUtilities.GenerateCode("SETUP_PROJECT", "PRJ_CODE");
                        else
                            propertechnicalgrade.ProjectCode = CodePrefix + PRJ_CODE.Text.Trim();
                        propertechnicalgrade.ProjectTitle = PRJ_TITLE.Text.Trim();
                        #region "sync log"
                        syncSchema.HSL_Isyncid = CommonMethods.getMaxSyncID();
                        syncSchema.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.SETUP_PROJECT.ToString());
                        syncSchema.HSL_sEmployee = ((System.Collections.Generic.Dictionary<string, string>)Session["User"])["Name"];
                        // In auto mode the box holds "Auto", so the key is always set. A blank
                        // manual entry leaves HSL_spkname1 unassigned.
                        if (PRJ_CODE.Text.Trim() != string.Empty)
                            syncSchema.HSL_spkname1 = propertechnicalgrade.ProjectCode;
                        syncSchema.HSL_spkname2 = string.Empty;
                        syncSchema.HSL_spkname3 = string.Empty;
                        syncSchema.HSL_spkname4 = string.Empty;
                        syncSchema.HSL_spkname5 = string.Empty;
                        syncSchema.HSL_spkname6 = string.Empty;
                        syncSchema.HSL_saction = SyncAction.A.ToString();
                        syncSchema.HSL_syncTag = 0; // synced failed attempt coubt
                        syncSchema.HSL_HRMSsyncTag = 0; // hrms synced failed attempt coubt
                        syncSchema.HSL_HRMSsyncMessage = string.Empty;
                        syncSchema.HSL_Verify = "Y";
                        syncSchema.HSL_Approve = 1;
                        syncSchema.HSL_Reject = 0;
                        msg.SetDetail(syncSchema);
                        #endregion "sync log"
                        msg.SetMaster(propertechnicalgrade);
                        Count = bl.InsertWithSyncLog(msg);

                        if (Count > 0)
                        {
                            tx.Complete();
                            tx.Dispose();
                        }
                        tx.Dispose();

                    }
                    // Insert status makes the next DataBound show a blank add form for another
                    // entry.
                    ViewState["CurrentStatus"] = CurrentStatus.Insert.ToString();
                }

                else
                    throw new Exception("Your are not authorize to add record");
            }
            // Only a count of exactly 1 rebinds the grid and shows the success message. Any other
            // count leaves the page as it was.
            if (Count == 1)
            {
                BindData();
                RadGrid1.DataBind(); 
                if (RadTabStrip1.SelectedIndex == 1)
                {

                    // After a successful add in auto mode, the code box is reset to the locked
                    // "Auto" placeholder.
                    if (AutoTag == "true")
                    {
                        PRJ_CODE.Text = "Auto";
                        PRJ_CODE.Enabled = false;
                        HEnabledCodeTextBox.Value = "1";
                    }
                }
                imgsuccess.Visible = true;
                imgerror.Visible = false;
                Utilities.SetMessage(this.lblMessage, "Record saved Successfully.", MessageType.Success);
            }
        }

        /// <summary>
        /// Reset Form
        /// </summary>
        private void ResetForm()
        {
            // Reads the form values by cell position from the selected row. With a prefix, the
            // code comes from ACTUALCODE (cell 5) instead of PRJ_CODE (cell 3).
            PRJ_ID.Text = RadGrid1.SelectedItems[0].Cells[2].Text;
            if (CodePrefixLength != 0)
                PRJ_CODE.Text = RadGrid1.SelectedItems[0].Cells[5].Text;
            else
                PRJ_CODE.Text = RadGrid1.SelectedItems[0].Cells[3].Text;

            PRJ_TITLE.Text = RadGrid1.SelectedItems[0].Cells[4].Text;
        }

        /// <summary>
        /// Refresh
        /// </summary>
        private void RefreshUrl()
        {
            // The query string must carry integer M and S values for the menus and groups to
            // redraw.
            UXUtilities.Refresh(new LinkButton[] { SaveChanges, Delete });

            UXUtilities.ShowMenus(Master,
               int.Parse(Request.QueryString["M"]),
               int.Parse(Request.QueryString["S"])
               );

            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));
        }

        /// <summary>
        /// Use for Add New In Case of Not record item found
        /// </summary>
        private void ClearFields()
        {
            PRJ_ID.Text = string.Empty;

            // In auto mode the code text is kept so that the "Auto" placeholder stays visible.
            if (AutoTag != "true")
                PRJ_CODE.Text = string.Empty;
            PRJ_TITLE.Text = string.Empty;
        }
        #endregion Methods

    }

}
