/*
 * Lists active employee types in a Telerik grid and lets the user view, add, edit and delete them
 * through a two-tab form, where tab 0 shows the selected record and tab 1 adds a new one. On first
 * load the page checks view permission, reads the code-entry settings into ViewState-backed
 * properties through AutoCodeTag, and then binds the grid. RadGrid1_DataBound copies the first row
 * into the form and picks the tab from ViewState["CurrentStatus"], which the load, save and delete
 * paths set beforehand. Save and delete check an action permission, send the record and a sync log
 * entry to the business layer together, and rebind on success. AutoCodeTag must run before
 * BindData, because BindData strips the code prefix into ACTUALCODE and saving adds it back.
 */
using System;
using System.Data;
using Telerik.Web.UI;
using System.Data.OleDb;
using System.Web.UI.HtmlControls;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE.SchemaClasses;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using System.Configuration;
using System.Collections.Generic;
using System.Transactions;
using System.Drawing;


namespace TORSADEX.HR.HRIS.UX
{
    /// <summary>
    /// Code-behind for the employee type page. The protected fields below are the server controls
    /// declared in the page markup under the same IDs.
    /// </summary>
    public class EmployeeType : BaseClass
    {
        protected RadCodeBlock RadCodeBlock1;
        protected RadFormDecorator QsfFromDecorator;
        protected RadAjaxLoadingPanel RadAjaxLoadingPanel1;
        protected RadAjaxPanel RadAjaxPanel1;
        protected RadGrid RadGrid1;
        protected System.Web.UI.WebControls.Image imgerror;
        protected System.Web.UI.WebControls.Image imgsuccess;
        protected System.Web.UI.WebControls.Label lblMessage;
        /// <summary>
        /// HCode and HName receive the code and title of the first grid row each time the grid
        /// binds.
        /// </summary>
        protected HtmlInputHidden HCode;
        protected HtmlInputHidden HName;
        protected HtmlInputHidden HId;
        /// <summary>
        /// HAutoCode holds the last generated code without its prefix.
        /// </summary>
        protected HtmlInputHidden HAutoCode;
        /// <summary>
        /// HEnabledCodeTextBox is "1" when codes are generated and the code box is locked, and "0"
        /// when codes are typed by hand.
        /// </summary>
        protected HtmlInputHidden HEnabledCodeTextBox;
        /// <summary>
        /// HPrefixLength and HCodePrefix mirror CodePrefixLength and CodePrefix into the page.
        /// HCodePrefix is emptied when no prefix is configured.
        /// </summary>
        protected HtmlInputHidden HPrefixLength;
        protected HtmlInputHidden HCodePrefix;
        protected RadTabStrip RadTabStrip1;
        /// <summary>
        /// EMT_ID shows the record id loaded by ResetForm and is blanked for a new entry.
        /// </summary>
        protected System.Web.UI.WebControls.Label EMT_ID;
        protected HtmlImage imgedit;
        protected System.Web.UI.WebControls.LinkButton SaveChanges;
        /// <summary>
        /// imgdelete1 and imgedit are handed to CommonMethods.SetDetailButtons and SetAddNewButtons
        /// together with SaveChanges whenever the form switches between detail and add mode.
        /// </summary>
        protected HtmlGenericControl imgdelete1;
        protected HtmlImage imgdelete;
        protected System.Web.UI.WebControls.LinkButton Delete;
        /// <summary>
        /// EMT_CODE_PREFIX displays the configured prefix next to the code box. SetCodePrefixWidth
        /// sizes it, and it is hidden when the prefix length is 0.
        /// </summary>
        protected RadTextBox EMT_CODE_PREFIX;
        protected RadTextBox EMT_CODE;
        protected RadTextBox EMT_TITLE;
        protected System.Web.UI.WebControls.CheckBox EMT_ALLOWPROBATION;

        private string root = System.Web.VirtualPathUtility.ToAbsolute("~");

        /// <summary>
        /// Code holds the last code returned by GenerateCode, prefix included. It is kept in
        /// ViewState so it survives postbacks, and it reads as null until a code is generated.
        /// </summary>
        public string Code
        {
            get
            {
                if (ViewState["Code"] != null)
                {
                    string temp = Convert.ToString(ViewState["Code"]);
                    if (temp != null)
                        return (temp);
                    else return null;
                }
                return null;
            }
            set { ViewState["Code"] = value; }
        }
        /// <summary>
        /// CodePrefix holds the PREFIX installation value. AutoCodeTag sets it only when the prefix
        /// length is non-zero, so otherwise it reads as null.
        /// </summary>
        public string CodePrefix
        {
            get
            {
                if (ViewState["CodePrefix"] != null)
                {
                    string temp = Convert.ToString(ViewState["CodePrefix"]);
                    if (temp != null)
                        return (temp);
                    else return null;
                }
                return null;
            }
            set { ViewState["CodePrefix"] = value; }
        }
        /// <summary>
        /// CodeLength holds the LENGTH installation value used as the code box MaxLength in manual
        /// mode. It reads as 0 when it was never set.
        /// </summary>
        public int CodeLength
        {
            get
            {
                if (ViewState["CodeLength"] != null)
                {
                    int temp = (int)(ViewState["CodeLength"]);
                    if (temp != 0)
                        return (temp);
                    return 0;
                }
                return 0;
            }
            set { ViewState["CodeLength"] = value; }
        }
        /// <summary>
        /// AutoTag holds the AUTOTAG installation value as text. Every check compares it to "true"
        /// exactly, so any other text, or null, means manual code entry.
        /// </summary>
        public string AutoTag
        {
            get
            {
                if (ViewState["AutoTag"] != null)
                {
                    string temp = (ViewState["AutoTag"]).ToString();
                    return temp;
                }
                return null;
            }
            set { ViewState["AutoTag"] = value; }
        }
        /// <summary>
        /// CodePrefixLength is the number of leading characters of a stored code that form the
        /// prefix. A value of 0 means there is no prefix, and the page then reads EMT_CODE instead
        /// of ACTUALCODE.
        /// </summary>
        public int CodePrefixLength
        {
            get
            {
                if (ViewState["CodePrefixLength"] != null)
                {
                    int temp = (int)(ViewState["CodePrefixLength"]);
                    if (temp != 0)
                        return (temp);
                    return 0;
                }
                return 0;
            }
            set { ViewState["CodePrefixLength"] = value; }
        }
        /// <summary>
        /// The setup below runs only on the first request. Postbacks rely on ViewState and on the
        /// grid and button event handlers.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (Page.IsPostBack)
            {
            }
            else
            {
                try
                {
                    // Checks that the user can view this page before anything else loads. The
                    // session must hold a "User" dictionary with a "Token" entry.
                    UXUtilities.CanView(((Dictionary<string, string>)Session["User"])["Token"], "7d17c1e0-7117-46da-be81-2b32019d2643", Request.QueryString.ToString());
                    // OnLoad preselects grid row 0 before any data is bound.
                    OnLoad();
                    // RadGrid1_DataBound reads this status, so it has to be set before the grid
                    // binds. PageLoad makes the first row open in the detail tab.
                    ViewState["CurrentStatus"] = CurrentStatus.PageLoad.ToString();
                    // AutoCodeTag has to run before BindData, because BindData uses
                    // CodePrefixLength to fill ACTUALCODE and uses AutoTag when it generates a
                    // code for an empty table.
                    AutoCodeTag();
                    BindData();
                    string GridFilter;
                    // The "GriFilter" key is read as written. A value of "0" collapses the filter
                    // row, and any other value, including none, shows the filter menu.
                    GridFilter = System.Configuration.ConfigurationManager.AppSettings["GriFilter"];
                    if (GridFilter == "0")
                    {
                        this.RadGrid1.MasterTableView.IsFilterItemExpanded = false;
                    }
                    else
                        this.RadGrid1.FilterMenu.Visible = true;

                    UXUtilities.Refresh(SaveChanges, Delete);
                }
                catch (Exception ex)
                {
                    // GetExceptionMessage may return a friendlier text for the error. When it
                    // returns null, the raw exception message is shown instead.
                    string strMessage = Utilities.GetExceptionMessage(ex.Message);
                    if (strMessage != null)
                        Utilities.SetMessage(lblMessage, strMessage, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                }
            }
        }

        /// <summary>
        /// When the grid has no rows nothing is changed here, so the add-mode setup that BindData
        /// made for an empty table remains.
        /// </summary>
        protected void RadGrid1_DataBound(object sender, EventArgs e)
        {
            if (RadGrid1.Items.Count > 0)
            {
                // The first row is used and marked as selected, whatever row the user had selected
                // before the rebind.
                GridDataItem rows = (GridDataItem)RadGrid1.Items[0];
                RadGrid1.Items[0].Selected = true;
                // The key is the same "EMT_TITLE" grid column unique name used for the form field below.
                HName.Value = rows["EMT_TITLE"].Text;
                // With a prefix, ACTUALCODE holds the stored code without its prefix. Otherwise
                // ACTUALCODE is empty and the full EMT_CODE is used.
                if (CodePrefixLength != 0)
                    HCode.Value = rows["ACTUALCODE"].Text;
                else
                    HCode.Value = rows["EMT_CODE"].Text;
                // After standby, delete or save, the first row is shown in the detail tab. Any
                // other status, such as New, leaves the add tab open with blank fields for the
                // next entry.
                if (ViewState["CurrentStatus"].ToString() == CurrentStatus.PageLoad.ToString() || ViewState["CurrentStatus"].ToString() == CurrentStatus.Delete.ToString() || ViewState["CurrentStatus"].ToString() == CurrentStatus.Edit.ToString())
                {
                    RadTabStrip1.Tabs[0].Selected = true;
                    if (CodePrefixLength != 0)
                        EMT_CODE.Text = rows["ACTUALCODE"].Text;
                    else
                        EMT_CODE.Text = rows["EMT_CODE"].Text;
                    EMT_TITLE.Text = rows["EMT_TITLE"].Text;
                    // The code box is locked while an existing record is shown.
                    EMT_CODE.Enabled = false;
                    CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
                }
                else
                {
                    // Tab 1 is the add tab. Its fields are blanked and the code box is unlocked
                    // for typing.
                    RadTabStrip1.Tabs[1].Selected = true;
                    EMT_ID.Text = string.Empty;
                    EMT_CODE.Text = string.Empty;
                    EMT_TITLE.Text = string.Empty;
                    EMT_CODE.Enabled = true;
                    CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
                }
                // The probation column is read as a number, so any positive value counts as
                // allowed. Non-numeric text throws.
                if (Convert.ToInt16(rows["EMT_ALLOWPROBATION"].Text)>0)
                EMT_ALLOWPROBATION.Checked = true;
                else
                EMT_ALLOWPROBATION.Checked = false;

                // A non-zero prefix length means CodePrefix was set in AutoCodeTag, so ToString
                // here does not hit null.
                if (CodePrefixLength != Convert.ToInt32("0"))
                    EMT_CODE_PREFIX.Text = CodePrefix.ToString();

            }
        }

        /// <summary>
        /// Telerik raises NeedDataSource whenever the grid needs its data again, for example on
        /// paging, sorting, filtering or a rebind. The data is reloaded and any message is cleared.
        /// </summary>
        protected void RadGrid1_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            BindData();
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            // In auto mode the code box shows the placeholder "Auto" instead of a real code.
            if (AutoTag == "true")
                EMT_CODE.Text = "Auto";
            Utilities.SetMessage(lblMessage, "", MessageType.Information);
            // The grid returns to the detail tab only if that tab is enabled. BindData disables it
            // when no active records exist, so an empty table stays on the add tab.
            if (RadTabStrip1.Tabs[0].Enabled)
            {
                RadTabStrip1.SelectedIndex = 0;
                CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
            }
        }

        /// <summary>
        /// Deletes the selected row after a permission check. With no rows it only shows an
        /// information message. A failed permission check throws into the catch below, which shows
        /// the error.
        /// </summary>
        protected void Delete_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (RadGrid1.Items.Count > 0)
                {
                    if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "566e88e1-1fc8-4342-a90c-b16c6d46549a"))
                    {
                        DeleteRecord();

                        // DeleteRecord rebinds the grid on success, so this count is the number of
                        // rows remaining. If rows remain, the selected row is loaded into the
                        // form. Otherwise the form is cleared for a new entry.
                        if (RadGrid1.Items.Count > 0)
                            ResetForm();
                        else
                        {
                            ClearFields();
                            // In auto mode the empty form is locked and shows "Auto". In manual
                            // mode the code box is unlocked.
                            if (AutoTag == "true")
                                EMT_CODE.Enabled = false;
                            else
                                EMT_CODE.Enabled = true;
                            if (AutoTag == "true")
                                EMT_CODE.Text = "Auto";
                        }
                        RefreshUrl();
                    }
                    else
                        throw new Exception("Your are not authorize to delete record");
                }
                else
                    Utilities.SetMessage(lblMessage, "No records to delete.", MessageType.Information);
            }
            catch (Exception ex)
            {
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                string strMessage = Utilities.GetExceptionMessage(ex.Message);
                if (strMessage != null)
                    Utilities.SetMessage(lblMessage, strMessage, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                RefreshUrl();
            }
            finally
            {
                // Runs even after a failure, so the prefix box keeps its width across postbacks.
                if (CodePrefixLength != 0)
                    SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
            }
        }

        /// <summary>
        /// Saves the form as an edit or an insert, depending on the selected tab, and then rebuilds
        /// the menus.
        /// </summary>
        protected void SaveChanges_Click(object sender, System.EventArgs e)
        {
            try
            {
                SaveRecord();
                RefreshUrl();
            }
            catch (Exception ex)
            {
                // After a failure the button set matching the current tab is restored, so the user
                // can correct the entry and retry.
                if (RadTabStrip1.SelectedIndex == 1)
                    CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
                else
                    CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
                string strMessage = Utilities.GetExceptionMessage(ex.Message);
                if (strMessage != null)
                    Utilities.SetMessage(lblMessage, strMessage, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                RefreshUrl();
            }
            finally
            {
                if (CodePrefixLength != 0)
                    SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
            }
        }

        /// <summary>
        /// Reads the installation parameters for this table and sets up code entry. AUTOTAG "true"
        /// locks the code box and shows "Auto", while any other value leaves it editable with
        /// MaxLength taken from LENGTH. An empty or null table leaves AutoTag null, which the rest
        /// of the page treats as manual entry.
        /// </summary>
        private void AutoCodeTag()
        {
            // Only the first row of the installation parameters for SETUP_EMPLOYEETYPE is read.
            DataTable getTable = UXUtilities.GetInstallationParameter("SETUP_EMPLOYEETYPE");
            if (getTable != null)
            {
                if (getTable.Rows.Count > 0)
                {
                    #region AUTOTAG = TRUE
                    AutoTag = getTable.Rows[0]["AUTOTAG"].ToString();
                    // PREFIXLENGTH must be convertible to an int. DBNull makes Convert.ToInt32
                    // return 0, which means no prefix.
                    CodePrefixLength = Convert.ToInt32(getTable.Rows[0]["PREFIXLENGTH"]);

                    if (AutoTag == "true")
                    {
                        if (CodePrefixLength != 0)
                        {
                            // The prefix is read only when its length is non-zero. It is copied to
                            // the hidden field and the prefix box, and the box is sized for that
                            // length.
                            CodePrefix = getTable.Rows[0]["PREFIX"].ToString();
                            HPrefixLength.Value = CodePrefixLength.ToString();
                            HCodePrefix.Value = CodePrefix.ToString();
                            SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                            EMT_CODE_PREFIX.Text = HCodePrefix.Value;
                        }
                        else
                        {
                            HCodePrefix.Value = string.Empty;
                            // Without a prefix the prefix box is hidden, and saved codes are the
                            // typed or generated code alone.
                            EMT_CODE_PREFIX.Visible = false;
                        }
                        // In auto mode the code cannot be typed. The box shows "Auto" until a real
                        // code is generated.
                        EMT_CODE.Enabled = false;
                        EMT_CODE.Text = "Auto";
                        HEnabledCodeTextBox.Value = "1";
                    }
                    #endregion

                    #region AUTOTAG = FALSE
                    else
                    {
                        if (CodePrefixLength != 0)
                        {
                            CodePrefix = getTable.Rows[0]["PREFIX"].ToString();
                            HCodePrefix.Value = CodePrefix.ToString();
                            HPrefixLength.Value = CodePrefixLength.ToString();
                            SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                            EMT_CODE_PREFIX.Text = HCodePrefix.Value;
                        }
                        else
                        {
                            HCodePrefix.Value = string.Empty;
                            EMT_CODE_PREFIX.Visible = false;
                        }
                        // MaxLength limits only the part the user types, because the prefix is
                        // added in front on save. For example, LENGTH 5 with prefix "EMP" lets a
                        // code like "EMP12345" be stored.
                        CodeLength = Convert.ToInt32(getTable.Rows[0]["LENGTH"]);
                        EMT_CODE.MaxLength = CodeLength;
                        HEnabledCodeTextBox.Value = "0";
                    }
                    #endregion
                }
            }
        }

        /// <summary>
        /// Sizes the prefix box at 10 units per character. Only lengths 1 to 4 are handled, and any
        /// other length keeps the current width.
        /// </summary>
        private void SetCodePrefixWidth(int _CodePrefixLength)
        {
            // Widths are in the control's default unit, 10 for each prefix character.
            switch (_CodePrefixLength)
            {
                case 1:
                    EMT_CODE_PREFIX.Width = 10;
                    break;

                case 2:
                    EMT_CODE_PREFIX.Width = 20;
                    break;

                case 3:
                    EMT_CODE_PREFIX.Width = 30;
                    break;

                case 4:
                    EMT_CODE_PREFIX.Width = 40;
                    break;
            }
        }

        /// <summary>
        /// Runs only when the add tab (index 1) is selected. It fills the code box with the next
        /// generated code, shown without its prefix.
        /// </summary>
        private void GenerateNewCodeAfterAdd()
        {
            // Only the add tab needs a new code, so nothing happens while the detail tab is
            // selected.
            if (RadTabStrip1.SelectedIndex == 1)
            {
                if (AutoTag == "true")
                {
                    if (CodePrefixLength != 0)
                    {
                        HPrefixLength.Value = CodePrefixLength.ToString();
                        // GenerateCode returns the next code for the EMT_CODE column of
                        // SETUP_EMPLOYEETYPE.
                        Code = UXUtilities.GenerateCode("SETUP_EMPLOYEETYPE", "EMT_CODE");
                        // The generated code includes the prefix, so the first CodePrefixLength
                        // characters are dropped for display. For example, prefix length 3 and
                        // generated "EMP012" shows "012". A code shorter than the prefix length
                        // throws here.
                        HAutoCode.Value = Code.Substring(Convert.ToInt32(HPrefixLength.Value));
                        EMT_CODE.Text = HAutoCode.Value;
                        SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                    }
                    else
                    {
                        // Without a prefix the generated code is shown in full.
                        Code = UXUtilities.GenerateCode("SETUP_EMPLOYEETYPE", "EMT_CODE");
                        HAutoCode.Value = Code.ToString();
                        EMT_CODE.Text = HAutoCode.Value;
                    }
                    // The code box is locked, because the generated code must not be edited.
                    EMT_CODE.Enabled = false;
                    HEnabledCodeTextBox.Value = "1";
                }
            }
        }

        /// <summary>
        /// Same as GenerateNewCodeAfterAdd, but without the tab check.
        /// </summary>
        private void GenerateNewCodeAfterDelete()
        {
            // This follows the same steps as the add case and regenerates the displayed code no
            // matter which tab is selected.
            if (AutoTag == "true")
            {
                if (CodePrefixLength != 0)
                {
                    HPrefixLength.Value = CodePrefixLength.ToString();
                    Code = UXUtilities.GenerateCode("SETUP_EMPLOYEETYPE", "EMT_CODE");
                    HAutoCode.Value = Code.Substring(Convert.ToInt32(HPrefixLength.Value));
                    EMT_CODE.Text = HAutoCode.Value;
                    SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                }
                else
                {
                    Code = UXUtilities.GenerateCode("SETUP_EMPLOYEETYPE", "EMT_CODE");
                    HAutoCode.Value = Code.ToString();
                    EMT_CODE.Text = HAutoCode.Value;
                }
                EMT_CODE.Enabled = false;
                HEnabledCodeTextBox.Value = "1";
            }
        }

        private void OnLoad()
        {
            // The page title comes from the EmployeeType entry of the label hierarchy, shown in
            // the master page's contenttitle element.
            LabelSchema hrLabels = (LabelSchema)CommonMethods.GetLabelHierarchy().GetMaster();
            HtmlGenericControl contenttitle = (HtmlGenericControl)Master.FindControl("contenttitle");
            contenttitle.InnerText = hrLabels.EmployeeType;
            HtmlGenericControl contentcolumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
            contentcolumn.Visible = true;
            // The S query value must be present and an integer. A missing value throws, and the
            // error is shown by the Page_Load catch.
            UXUtilities.ShowMenus(Master, 5, int.Parse(Request.QueryString["S"].ToString()), 3);
            UXUtilities.ShowGroups(Master, 5);
            Utilities.SetMessage(lblMessage, "", MessageType.Information);
            // Preselects the first grid row so SelectedItems[0] exists for edit, delete and
            // ResetForm.
            RadGrid1.SelectedIndexes.Add(0);
        }

        /// <summary>Fills the grid</summary>
        private void BindData()
        {
            // The business layer object returned for employee types serves both this listing and
            // the save and delete calls.
            IBLOperations _BlOperations = SetupBLFactory.GetEmployeeType();
            IEnvelope _Envelop = new Envelope();
            // Only active records are listed. An empty set switches the page to add mode and
            // disables the detail tab.
            DataSet ds = (DataSet)_BlOperations.GetAll(RecordStatus.Active).GetMaster();
            // Setting DataSource alone does not bind the grid. Binding happens later, or right
            // away where a caller also calls RadGrid1.DataBind.
            RadGrid1.DataSource = ds;
            if (ds.Tables[0].Rows.Count == 0)
            {
                RadTabStrip1.Tabs[0].Enabled = false;
                RadTabStrip1.Tabs[1].Selected = true;
                // With an empty table the form opens in add mode, so a code is generated at once
                // when codes are automatic.
                GenerateNewCodeAfterAdd();
                CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
            }
            else
            {
                // ACTUALCODE is added to every listing. It stays empty unless a prefix length is
                // set.
                ds.Tables[0].Columns.Add("ACTUALCODE");
                if (CodePrefixLength != 0)
                {
                    // ACTUALCODE holds the stored code without its prefix, so the grid and form
                    // show only the part the user edits. Save adds CodePrefix back in front before
                    // writing.
                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        if (CodePrefixLength.ToString() != "0")
                            row["ACTUALCODE"] = row["EMT_CODE"].ToString().Substring(Convert.ToInt32(CodePrefixLength));
                    }
                }
                // With records present the detail tab is enabled again, in case an earlier empty
                // listing disabled it.
                RadTabStrip1.Tabs[0].Enabled = true;
                RadTabStrip1.Tabs[0].Selected = true;
                CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
            }
        }

        /// <summary>Deletes a record</summary>
        private void DeleteRecord()
        {
            // Cells[2] is read as the record id and Cells[3] as the code. These indexes depend on
            // the grid column order in the markup.
            IBLEmployeeType _BlEmployeeType = SetupBLFactory.GetEmployeeType();
            IEnvelope _EnvmployeeType = new Envelope();
            HRMSSynlogSchema synloguser = new HRMSSynlogSchema();
            // Each sync log entry takes its sync id from getMaxSyncID, along with the table id of
            // SETUP_EMPLOYEETYPE and the session user's name.
            synloguser.HSL_Isyncid = CommonMethods.getMaxSyncID();
            synloguser.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.SETUP_EMPLOYEETYPE.ToString());
            synloguser.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];
            // The log key is the full stored code from the selected row, prefix included.
            synloguser.HSL_spkname1 = RadGrid1.SelectedItems[0].Cells[3].Text;
            synloguser.HSL_spkname2 = string.Empty;
            synloguser.HSL_spkname3 = string.Empty;
            synloguser.HSL_spkname4 = string.Empty;
            synloguser.HSL_spkname5 = string.Empty;
            synloguser.HSL_spkname6 = string.Empty;
            // Action D marks a deletion. Saves use E for an edit and A for an add.
            synloguser.HSL_saction = SyncAction.D.ToString();
            synloguser.HSL_syncTag = 0;
            synloguser.HSL_HRMSsyncTag = 0;
            synloguser.HSL_HRMSsyncMessage = string.Empty;
            // The entry is logged as verified, approved and not rejected, with both sync tags at 0
            // and no sync message.
            synloguser.HSL_Verify = "Y";
            synloguser.HSL_Approve = 1;
            synloguser.HSL_Reject = 0;
            _EnvmployeeType.SetDetail(synloguser);
            // For a delete, the envelope master is only the record id as text. Saves pass a full
            // EmployeeTypeSchema instead.
            _EnvmployeeType.SetMaster(RadGrid1.SelectedItems[0].Cells[2].Text);
            int retVal = _BlEmployeeType.DeleteWithSyncLog(_EnvmployeeType);
            // Only a return of exactly 1 counts as success. Any other value changes nothing on
            // screen and shows no message.
            if (retVal == 1)
            {
                // The Delete status makes RadGrid1_DataBound show the new first row in the detail
                // tab.
                ViewState["CurrentStatus"] = CurrentStatus.Delete.ToString();
                BindData();
                // DataBind binds the grid now, so RadGrid1_DataBound runs before the success
                // message is set.
                RadGrid1.DataBind();
                imgsuccess.Visible = true;
                imgerror.Visible = false;
                Utilities.SetMessage(lblMessage, "Record deleted Successfully.", MessageType.Information);
            }
        }

        /// <summary>Adds or updates a record</summary>
        private void SaveRecord()
        {
            // The code and title texts both go through CheckInvalidCharacters before any data work
            // begins.
            Utilities.CheckInvalidCharacters(EMT_CODE.Text);
            Utilities.CheckInvalidCharacters(EMT_TITLE.Text);
            IBLEmployeeType _BlEmployeeType = SetupBLFactory.GetEmployeeType();
            EmployeeTypeSchema _SchemaEmployeeType = new EmployeeTypeSchema();
            HRMSSynlogSchema synloguser = new HRMSSynlogSchema();
            IEnvelope _EnvmployeeType = new Envelope();
            int retVal = 0;
            // Tab 0 edits the selected row and tab 1 adds a new one. Each branch checks its own
            // permission before touching data.
            if (RadTabStrip1.SelectedIndex == 0)
            {
                if (RadGrid1.Items.Count > 0)
                {
                    if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "284a6f54-158b-4143-b418-1512e650af1c"))
                    {
                        // The record id comes from the selected row. Only the code, title and
                        // probation flag are taken from the form.
                        _SchemaEmployeeType.EmployeeTypeID = RadGrid1.SelectedItems[0].Cells[2].Text;
                        // The prefix is put back in front of the unprefixed text. For example,
                        // prefix "EMP" and typed "012" store "EMP012".
                        if (CodePrefixLength != Convert.ToInt32("0"))
                            _SchemaEmployeeType.EmployeeTypeCode = CodePrefix + EMT_CODE.Text.Trim();
                        else
                            _SchemaEmployeeType.EmployeeTypeCode = EMT_CODE.Text.Trim();
                        _SchemaEmployeeType.EmployeeTypeTitle = EMT_TITLE.Text.Trim();
                        _SchemaEmployeeType.EmployeeTypeAllowProbation = EMT_ALLOWPROBATION.Checked;
                        synloguser.HSL_Isyncid = CommonMethods.getMaxSyncID();
                        synloguser.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.SETUP_EMPLOYEETYPE.ToString());
                        synloguser.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];
                        // The log key is the code as it will be stored, prefix included.
                        synloguser.HSL_spkname1 = _SchemaEmployeeType.EmployeeTypeCode;
                        synloguser.HSL_spkname2 = string.Empty;
                        synloguser.HSL_spkname3 = string.Empty;
                        synloguser.HSL_spkname4 = string.Empty;
                        synloguser.HSL_spkname5 = string.Empty;
                        synloguser.HSL_spkname6 = string.Empty;
                        synloguser.HSL_saction = SyncAction.E.ToString();
                        synloguser.HSL_syncTag = 0;
                        synloguser.HSL_HRMSsyncTag = 0;
                        synloguser.HSL_HRMSsyncMessage = string.Empty;
                        synloguser.HSL_Verify = "Y";
                        synloguser.HSL_Approve = 1;
                        synloguser.HSL_Reject = 0;
                        _EnvmployeeType.SetDetail(synloguser);
                        _EnvmployeeType.SetMaster(_SchemaEmployeeType);
                        retVal = _BlEmployeeType.EditWithSyncLog(_EnvmployeeType);
                        // The Edit status makes the next DataBound show the first row in the
                        // detail tab.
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
                if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "e967ad08-c14c-42c6-a492-154d25ac656a"))
                {
                    // The code is generated and the record inserted inside one transaction.
                    // Complete is called only when the insert returns a positive value, so a
                    // failed insert rolls back.
                    using (TransactionScope TransScope = new TransactionScope())
                    {
                        // In auto mode the typed text is ignored and a code is generated inside
                        // the transaction, together with the insert.
                        if (AutoTag == "true")
                            _SchemaEmployeeType.EmployeeTypeCode = UXUtilities.GenerateCode("SETUP_EMPLOYEETYPE", "EMT_CODE");
                        else
                            _SchemaEmployeeType.EmployeeTypeCode = CodePrefix + EMT_CODE.Text.Trim();
                        _SchemaEmployeeType.EmployeeTypeTitle = EMT_TITLE.Text.Trim();
                        _SchemaEmployeeType.EmployeeTypeAllowProbation = EMT_ALLOWPROBATION.Checked;

                        synloguser.HSL_Isyncid = CommonMethods.getMaxSyncID();
                        synloguser.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.SETUP_EMPLOYEETYPE.ToString());
                        synloguser.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];
                        // With auto codes the box shows "Auto", which is not empty, so the
                        // generated code is still logged. A blank manual code leaves the log key
                        // unset.
                        if (EMT_CODE.Text.Trim() != string.Empty)
                            synloguser.HSL_spkname1 = _SchemaEmployeeType.EmployeeTypeCode;
                        synloguser.HSL_spkname2 = string.Empty;
                        synloguser.HSL_spkname3 = string.Empty;
                        synloguser.HSL_spkname4 = string.Empty;
                        synloguser.HSL_spkname5 = string.Empty;
                        synloguser.HSL_spkname6 = string.Empty;
                        synloguser.HSL_saction = SyncAction.A.ToString();
                        synloguser.HSL_syncTag = 0;
                        synloguser.HSL_HRMSsyncTag = 0;
                        synloguser.HSL_HRMSsyncMessage = string.Empty;
                        synloguser.HSL_Verify = "Y";
                        synloguser.HSL_Approve = 1;
                        synloguser.HSL_Reject = 0;
                        _EnvmployeeType.SetDetail(synloguser);
                        _EnvmployeeType.SetMaster(_SchemaEmployeeType);
                        retVal = _BlEmployeeType.InsertWithSyncLog(_EnvmployeeType);
                        if (retVal > 0)
                        {
                            TransScope.Complete();
                            TransScope.Dispose();
                        }
                        TransScope.Dispose();
                    }
                    // The Insert status makes the next DataBound open the add tab with blank
                    // fields, ready for another entry.
                    ViewState["CurrentStatus"] = CurrentStatus.Insert.ToString();
                }
                else
                    throw new Exception("Your are not authorize to add record");
            }
            // The grid is refreshed and a success message shown only when exactly one row is
            // reported affected.
            if (retVal == 1)
            {
                // The grid is reloaded so the new or changed row appears, and it is bound right
                // away so the form follows the status set above.
                BindData();
                RadGrid1.DataBind();
                if (RadTabStrip1.SelectedIndex == 1)
                {
                    // After an add in auto mode the code box is locked again with the "Auto"
                    // placeholder.
                    if (AutoTag == "true")
                    {
                        EMT_CODE.Text = "Auto";
                        EMT_CODE.Enabled = false;
                        HEnabledCodeTextBox.Value = "1";
                    }
                }
                imgsuccess.Visible = true;
                imgerror.Visible = false;
                Utilities.SetMessage(lblMessage, "Record saved Successfully.", MessageType.Information);
            }
        }

        /// <summary>Loads data into the form</summary>
        private void ResetForm()
        {
            // Cells[6] is treated as the unprefixed ACTUALCODE column, which is filled only when a
            // prefix length is set.
            EMT_ID.Text = RadGrid1.SelectedItems[0].Cells[2].Text;
            if (CodePrefixLength != 0)
                EMT_CODE.Text = RadGrid1.SelectedItems[0].Cells[6].Text;
            else
                EMT_CODE.Text = RadGrid1.SelectedItems[0].Cells[3].Text;
            // Cells[4] is read as the title column, which also depends on the column order in the
            // markup.
            EMT_TITLE.Text = RadGrid1.SelectedItems[0].Cells[4].Text;
        }

        /// <summary>Refreshes Url to reset form state</summary>
        private void RefreshUrl()
        {
            // Runs after each save or delete, whether it succeeded or failed, so the menus and
            // buttons are rebuilt for the next request.
            UXUtilities.Refresh(SaveChanges, Delete);
            // Menus are rebuilt from the M and S query values. A missing or non-numeric value
            // throws.
            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"]));
            // Groups are shown for the menu given by M, while OnLoad passes a fixed 5 for the
            // first load.
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));
        }

        /// <summary>Clears input fields</summary>
        private void ClearFields()
        {
            // The id and title are cleared in every mode. Only the code depends on AutoTag.
            EMT_ID.Text = "";
            // With auto codes the code box keeps its "Auto" text.
            if (AutoTag != "true")
                EMT_CODE.Text = string.Empty;
            EMT_TITLE.Text = "";
        }
    }
}
