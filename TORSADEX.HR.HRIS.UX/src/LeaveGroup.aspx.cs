/*
 * Runs a web page for keeping leave groups: a grid lists the active groups, the first tab shows
 * the selected group for editing and the second tab adds a new one. On the first request,
 * Page_Load checks view rights and reads the installation parameters for automatic codes and code
 * prefixes into properties backed by ViewState. It then binds the grid. Save and delete send a
 * leave group record and a sync log record through the leave group business object, and then
 * rebind the grid. RadGrid1_DataBound then refills the detail fields from the first grid row,
 * using ViewState["CurrentStatus"] to pick the tab. When a prefix length is set, stored codes
 * begin with the prefix: the grid gets a prefix-free ACTUALCODE column and saves put the prefix
 * back on.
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
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.CORE;
using Telerik.Web.UI;
using Microsoft.Practices.EnterpriseLibrary.Caching;
using System.Transactions;


namespace TORSADEX.HR.HRIS.UX
{
    /// <summary>
    /// Code-behind for the leave group page; the controls below are the page's markup controls,
    /// declared by hand.
    /// </summary>
    public class LeaveGroup : BaseClass
    {
        protected RadCodeBlock RadCodeBlock1;
        protected RadFormDecorator QsfFromDecorator;
        protected RadAjaxLoadingPanel RadAjaxLoadingPanel1;
        protected RadAjaxPanel RadAjaxPanel1;
        protected RadGrid RadGrid1;
        protected System.Web.UI.WebControls.Image imgerror;
        protected System.Web.UI.WebControls.Image imgsuccess;
        protected Label lblMessage;
        protected HtmlInputHidden HCode;
        protected HtmlInputHidden HName;
        protected HtmlInputHidden HId;
        protected HtmlInputHidden HAutoCode;
        protected HtmlInputHidden HEnabledCodeTextBox;
        protected HtmlInputHidden HPrefixLength;
        protected HtmlInputHidden HCodePrefix;
        protected RadTabStrip RadTabStrip1;
        protected Label LVG_ID;
        protected HtmlImage imgedit;
        protected LinkButton SaveChanges;
        protected HtmlGenericControl imgdelete1;
        protected HtmlImage imgdelete;
        protected LinkButton Delete;
        protected RadTextBox LVG_CODE_PREFIX;
        protected RadTextBox LVG_CODE;
        protected RadTextBox LVG_TITLE;

        /// <summary>
        /// Application root virtual path, resolved when each page instance is constructed.
        /// </summary>
        private string root = VirtualPathUtility.ToAbsolute("~");

        /// <summary>
        /// Holds the most recently generated code across postbacks; null until one of the generate
        /// methods sets it.
        /// </summary>
        public string Code
        {
            get
            {
                if (ViewState["Code"] != null)
                {
                    string code = (string)ViewState["Code"];
                    if (code != null) return code;
                    else return null;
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
        /// Prefix read from the PREFIX parameter; stays null when the prefix length is 0, and is
        /// then left out of saved codes.
        /// </summary>
        public string CodePrefix
        {
            get
            {
                if (ViewState["CodePrefix"] != null)
                {
                    string codePrefix = (string)ViewState["CodePrefix"];

                    if (codePrefix != null) return codePrefix;
                    else return null;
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
        /// Maximum code length from the LENGTH parameter; set only in manual-code mode, and 0 when
        /// never set.
        /// </summary>
        public int CodeLength
        {
            get
            {
                if (ViewState["CodeLength"] != null)
                {
                    int codeLength = (int)ViewState["CodeLength"];
                    if (codeLength != 0) return codeLength;
                    else return 0;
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
        /// Raw AUTOTAG parameter text. Every check compares it with the exact string "true", so any
        /// other value, including null, means codes are typed by hand.
        /// </summary>
        public string AutoTag
        {
            get
            {
                if (ViewState["AutoTag"] != null)
                {
                    string autoTag = (string)ViewState["AutoTag"];
                    return autoTag;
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
        /// Number of leading characters of a stored code that make up the prefix. 0 means no
        /// prefix, and it decides whether ACTUALCODE is filled and shown.
        /// </summary>
        public int CodePrefixLength
        {
            get
            {
                if (ViewState["CodePrefixLength"] != null)
                {
                    int codePrefixLength = (int)ViewState["CodePrefixLength"];
                    if (codePrefixLength != 0) return codePrefixLength;
                    else return 0;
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
        /// All setup runs only on the first request; postbacks depend on the ViewState properties
        /// and control state saved then.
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
                    // Session["User"] must be a dictionary with a Token entry. If it is missing,
                    // the cast or lookup throws and the catch below shows the error instead of the
                    // page data.
                    UXUtilities.CanView(((System.Collections.Generic.Dictionary<string, string>)Session["User"])["Token"], "0128401b-e584-440d-8911-b5a581a3bd68", Request.QueryString.ToString());
                    OnLoad();
                    // The PageLoad status makes RadGrid1_DataBound open the detail tab with the
                    // first row rather than the add-new tab.
                    ViewState["CurrentStatus"] = CurrentStatus.PageLoad.ToString();
                    // Must run before BindData, because BindData reads CodePrefixLength to decide
                    // whether to fill the ACTUALCODE column.
                    AutoCodeTag();

                    BindData();

                    // A GriFilter setting of "0" collapses the grid's filter row; any other value,
                    // including a missing setting, shows the filter menu.
                    string griFilter = ConfigurationManager.AppSettings["GriFilter"];
                    if (griFilter == "0")
                    {
                        RadGrid1.MasterTableView.IsFilterItemExpanded = false;
                    }
                    else
                        RadGrid1.FilterMenu.Visible = true;

                    UXUtilities.Refresh(new LinkButton[] { SaveChanges, Delete });
                    
                }
                catch (Exception ex)
                {
                    // GetExceptionMessage may map the raw message to another text; when it returns
                    // null the raw message is shown.
                    string exceptionMessage = Utilities.GetExceptionMessage(ex.Message);

                    if (exceptionMessage != null)
                        Utilities.SetMessage(lblMessage, exceptionMessage, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                }
            }
        }
        /// <summary>
        /// Joins every server variable name with a running index and no separator between entries,
        /// e.g. "A , idx= 0B , idx= 1".
        /// </summary>
        public string Test()
        {
            string x = "";
            int y = 0;
            foreach (string key in Request.ServerVariables.Keys)
            {
                x += key + " , idx= " + y++;
            }
            return x;
        }
        /// <summary>
        /// Sets the master page title, shows the content column and builds the menus. The S query
        /// value must parse as an integer, or int.Parse throws into Page_Load's catch.
        /// </summary>
        private void OnLoad()
        {
            HtmlGenericControl ph = (System.Web.UI.HtmlControls.HtmlGenericControl)Master.FindControl("contenttitle");
            ph.InnerText = "Leave Group";

            HtmlGenericControl phh = (System.Web.UI.HtmlControls.HtmlGenericControl)Master.FindControl("contentcolumn");
            phh.Visible = true;
            UXUtilities.ShowMenus(Master, 5, int.Parse(Request.QueryString["S"].ToString()), 9);
            UXUtilities.ShowGroups(Master, 5);

            //Set message to empty
            Utilities.SetMessage(lblMessage, "", MessageType.Success);

            // Marks grid row 0 as selected before the first bind, so the later code that reads
            // SelectedItems[0] finds a row.
            GridIndexCollection selectedIndexes = RadGrid1.SelectedIndexes;
            selectedIndexes.Add(new int[] { 0 });
        }

        /// <summary>
        /// Runs after every bind of the grid. It always selects the first row and copies its title
        /// and code into the hidden fields, whichever row was edited.
        /// </summary>
        protected void RadGrid1_DataBound(object sender, EventArgs e)
        {
            if (RadGrid1.Items.Count > 0)
            {
                GridDataItem item = RadGrid1.Items[0];
                RadGrid1.Items[0].Selected = true;

                //Set parent label 
                HName.Value = item["LVG_TITLE"].Text;

                // With a prefix, the prefix-free ACTUALCODE text is used, so the prefix box and
                // the code box together show the full code.
                if (CodePrefixLength != 0)
                    HCode.Value = item["ACTUALCODE"].Text;
                else
                    HCode.Value = item["LVG_CODE"].Text;

                // After an edit, a delete or the first load, the detail tab shows the first row.
                // Any other status, such as Insert after an add, switches to the add-new tab with
                // empty fields ready for the next entry.
                if (ViewState["CurrentStatus"].ToString() == CurrentStatus.Edit.ToString() ||
                   ViewState["CurrentStatus"].ToString() == CurrentStatus.Delete.ToString() ||
                   ViewState["CurrentStatus"].ToString() == CurrentStatus.PageLoad.ToString())
                {
                    RadTabStrip1.Tabs[0].Selected = true;

                    if (CodePrefixLength != 0)
                        LVG_CODE.Text = item["ACTUALCODE"].Text;
                    else
                        LVG_CODE.Text = item["LVG_CODE"].Text;

                    LVG_TITLE.Text = item["LVG_TITLE"].Text;

                    // An existing group's code is locked; only the title can change on the detail
                    // tab.
                    LVG_CODE.Enabled = false;

                    CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
                }
                else
                {
                    RadTabStrip1.Tabs[1].Selected = true;
                    LVG_ID.Text = string.Empty;
                    LVG_CODE.Text = string.Empty;
                    LVG_TITLE.Text = string.Empty;

                    LVG_CODE.Enabled = true;
                    CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
                }
                // Refills the prefix box on every bind while a prefix is set; Convert.ToInt32("0")
                // is just 0.
                if (CodePrefixLength != Convert.ToInt32("0"))
                    LVG_CODE_PREFIX.Text = CodePrefix.ToString();
            }        
        }
        /// <summary>
        /// The grid raises this when it needs data again, for example on paging, sorting or
        /// filtering. Each time it clears the message and icons and, if the detail tab is enabled,
        /// returns to it.
        /// </summary>
        protected void RadGrid1_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            BindData();
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            // In auto mode the code box shows the placeholder "Auto" instead of a code.
            if (AutoTag == "true")
                LVG_CODE.Text = "Auto";

            Utilities.SetMessage(lblMessage, "", MessageType.Success); // it will clear the message "Record saved successfully;
            if (RadTabStrip1.Tabs[0].Enabled)
            {
                RadTabStrip1.SelectedIndex = 0;
                CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
            }

        }
        /// <summary>
        /// Deletes the selected group after an authorization check, then either shows the next
        /// selected row or, when the grid is now empty, prepares the form for adding.
        /// </summary>
        protected void Delete_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty grid gives a message instead of an error; nothing is deleted.
                if (RadGrid1.Items.Count > 0)
                {
                    if (UXUtilities.IsAuthorizedForAction(((System.Collections.Generic.Dictionary<string, string>)Session["User"])["Token"], "414a5fd2-2972-45b3-9613-d0a78a36caea"))
                    {
                        DeleteRecord();

                        // DeleteRecord has already rebound the grid, so this count is the number
                        // of rows left after the delete.
                        if (RadGrid1.Items.Count > 0)
                            ResetForm();
                        else
                        {
                            ClearFields();
                            // With no rows left, the code box is locked and shows "Auto" in auto
                            // mode, and is open for typing in manual mode.
                            if (AutoTag == "true")
                                LVG_CODE.Enabled = false;
                            else
                                LVG_CODE.Enabled = true;
                            if (AutoTag == "true")
                                LVG_CODE.Text = "Auto";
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

                string exceptionMessage = Utilities.GetExceptionMessage(ex.Message);

                if (exceptionMessage != null)
                    Utilities.SetMessage(lblMessage, exceptionMessage, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                RefreshUrl();
            }
            finally
            {
                // The prefix box width is set again after every delete attempt, whether it worked
                // or failed.
                if (CodePrefixLength != 0)
                    SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
            }

        }
        /// <summary>
        /// Saves either an edit or a new record, depending on the selected tab; SaveRecord decides
        /// which.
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
                // On failure the buttons are put back to match the tab the user was on: add-new
                // buttons for tab 1, detail buttons otherwise.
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

                string exceptionMessage = Utilities.GetExceptionMessage(ex.Message);

                if (exceptionMessage != null)
                    Utilities.SetMessage(lblMessage, exceptionMessage, MessageType.Error);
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
        /// Reads the first row of the SETUP_LEAVEGROUP installation parameters. A null or empty
        /// table leaves the defaults: AutoTag null, meaning manual codes, and prefix length 0.
        /// </summary>
        private void AutoCodeTag()
        {
            DataTable dtAT = UXUtilities.GetInstallationParameter("SETUP_LEAVEGROUP");

            if (dtAT != null)
            {
                if (dtAT.Rows.Count > 0)
                {

                    AutoTag = dtAT.Rows[0]["AUTOTAG"].ToString();
                    // PREFIXLENGTH must convert to an int; a DBNull or non-numeric value makes
                    // Convert.ToInt32 throw into Page_Load's catch.
                    CodePrefixLength = Convert.ToInt32(dtAT.Rows[0]["PREFIXLENGTH"]);
                    // Auto mode locks the code box with the "Auto" placeholder and sets the hidden
                    // flag to "1". Manual mode sets it to "0" and limits the typed length instead.
                    if (AutoTag == "true")
                    {
                        if (CodePrefixLength != 0)
                        {
                            CodePrefix = dtAT.Rows[0]["PREFIX"].ToString(); HPrefixLength.Value = CodePrefixLength.ToString();
                            HCodePrefix.Value = CodePrefix.ToString();
                            SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                            LVG_CODE_PREFIX.Text = HCodePrefix.Value;

                        }
                        else
                        {
                            HCodePrefix.Value = string.Empty;
                            // Without a prefix, the prefix box is hidden and HCodePrefix is
                            // emptied.
                            LVG_CODE_PREFIX.Visible = false;
                        }

                        LVG_CODE.Enabled = false;
                        LVG_CODE.Text = "Auto";
                        HEnabledCodeTextBox.Value = "1";
                    }
                    else
                    {

                        if (CodePrefixLength != 0)
                        {
                            CodePrefix = dtAT.Rows[0]["PREFIX"].ToString();
                            HCodePrefix.Value = CodePrefix.ToString();
                            HPrefixLength.Value = CodePrefixLength.ToString();
                            SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                            LVG_CODE_PREFIX.Text = HCodePrefix.Value;
                        }
                        else
                        {
                            HCodePrefix.Value = string.Empty;
                            LVG_CODE_PREFIX.Visible = false;
                        }
                        // Only manual mode reads LENGTH; in auto mode CodeLength stays 0 and the
                        // code box's MaxLength is not changed.
                        CodeLength = Convert.ToInt32(dtAT.Rows[0]["LENGTH"]);
                        LVG_CODE.MaxLength = CodeLength;
                        HEnabledCodeTextBox.Value = "0";
                    }
                }
            }
        }
        /// <summary>
        /// Sizes the prefix box at 10 pixels per prefix character, so a length of 3 gives 30.
        /// Lengths outside 1 to 4 leave the width unchanged.
        /// </summary>
        private void SetCodePrefixWidth(int _CodePrefixLength)
        {
            switch (_CodePrefixLength)
            {
                case 1:
                    LVG_CODE_PREFIX.Width = 10;
                    break;
                case 2:
                    LVG_CODE_PREFIX.Width = 20;
                    break;
                case 3:
                    LVG_CODE_PREFIX.Width = 30;
                    break;
                case 4:
                    LVG_CODE_PREFIX.Width = 40;
                    break;
            }
        }
        /// <summary>
        /// Only for the add-new tab in auto mode: asks GenerateCode for the next SETUP_LEAVEGROUP
        /// code and shows it in the locked code box.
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
                        Code = UXUtilities.GenerateCode("SETUP_LEAVEGROUP", "LVG_CODE");
                        // Strips the prefix for display. With prefix length 2 and a generated
                        // "LG0007", the box shows "0007". Substring throws if the generated code
                        // is shorter than the prefix length.
                        HAutoCode.Value = Code.Substring(Convert.ToInt32(HPrefixLength.Value));
                        LVG_CODE.Text = HAutoCode.Value;
                        SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                    }
                    else
                    {
                        Code = UXUtilities.GenerateCode("SETUP_LEAVEGROUP", "LVG_CODE");
                        HAutoCode.Value = Code.ToString();
                        LVG_CODE.Text = HAutoCode.Value;
                    }
                    LVG_CODE.Enabled = false;
                    HEnabledCodeTextBox.Value = "1";
                }
            }
        }
        /// <summary>
        /// Same code generation as after an add, but without the tab check, so it runs on either
        /// tab whenever auto mode is on.
        /// </summary>
        private void GenerateNewCodeAfterDelete()
        {
            if (AutoTag == "true")
            {
                if (CodePrefixLength != 0)
                {
                    HPrefixLength.Value = CodePrefixLength.ToString();
                    Code = UXUtilities.GenerateCode("SETUP_LEAVEGROUP", "LVG_CODE");
                    HAutoCode.Value = Code.Substring(Convert.ToInt32(HPrefixLength.Value));
                    LVG_CODE.Text = HAutoCode.Value;
                    SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                }
                else
                {
                    Code = UXUtilities.GenerateCode("SETUP_LEAVEGROUP", "LVG_CODE");
                    HAutoCode.Value = Code.ToString();
                    LVG_CODE.Text = HAutoCode.Value;
                }
                LVG_CODE.Enabled = false;
                HEnabledCodeTextBox.Value = "1";
            }
        }
        /// <summary>
        /// Loads the active leave groups into the grid's data source without calling DataBind.
        /// Callers then call RadGrid1.DataBind, or the grid binds by itself after NeedDataSource.
        /// </summary>
        private void BindData()
        {
            IBLOperations opns = SetupBLFactory.GetLeaveGroup();
            IEnvelope env = new Envelope();
            DataSet p = (DataSet)opns.GetAll(RecordStatus.Active).GetMaster();
            RadGrid1.DataSource = p;
            // With no groups, the detail tab is disabled and the add-new tab is selected, since
            // there is nothing to edit.
            if (p.Tables[0].Rows.Count == 0)
            {
                RadTabStrip1.Tabs[0].Enabled = false;
                RadTabStrip1.Tabs[1].Selected = true;
                CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
            }
            else
            {
                // ACTUALCODE is added on every non-empty bind but filled only when a prefix is
                // set; otherwise it stays empty and the LVG_CODE column is used.
                p.Tables[0].Columns.Add("ACTUALCODE");
                if (CodePrefixLength != 0)
                {
                    foreach (DataRow dr in p.Tables[0].Rows)
                    {
                        // Strips the prefix from each stored code: with prefix length 2, "LG001"
                        // becomes "001". A code shorter than the prefix length makes Substring
                        // throw.
                        if (CodePrefixLength.ToString() != "0")
                            dr["ACTUALCODE"] = dr["LVG_CODE"].ToString().Substring(Convert.ToInt32(CodePrefixLength));
                    }
                }
                RadTabStrip1.Tabs[0].Enabled = true;
                RadTabStrip1.Tabs[0].Selected = true;
                CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
            }
        }
        /// <summary>
        /// Deletes the selected group and writes a sync log entry with action D. Both go to the
        /// business object together in one envelope: the log as detail, the group id as master.
        /// </summary>
        private void DeleteRecord()
        {
            IBLLeaveGroup leavegroup = (IBLLeaveGroup)SetupBLFactory.GetLeaveGroup();
            IEnvelope evn = new Envelope();

            HRMSSynlogSchema hrmssynlog = new HRMSSynlogSchema();
            // Each log entry takes its sync id from getMaxSyncID and its table id from the
            // SETUP_LEAVEGROUP table name.
            hrmssynlog.HSL_Isyncid = CommonMethods.getMaxSyncID();
            hrmssynlog.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.SETUP_LEAVEGROUP.ToString());
            hrmssynlog.HSL_sEmployee = ((System.Collections.Generic.Dictionary<string, string>)Session["User"])["Name"];
            // Cell positions follow the grid's column layout: cell 2 holds the group id and cell 3
            // the full stored code. ResetForm uses cell 4 for the title and cell 5 for ACTUALCODE.
            hrmssynlog.HSL_spkname1 = RadGrid1.SelectedItems[0].Cells[3].Text;
            hrmssynlog.HSL_spkname2 = string.Empty;
            hrmssynlog.HSL_spkname3 = string.Empty;
            hrmssynlog.HSL_spkname4 = string.Empty;
            hrmssynlog.HSL_spkname5 = string.Empty;
            hrmssynlog.HSL_spkname6 = string.Empty;
            hrmssynlog.HSL_saction = SyncAction.D.ToString();
            hrmssynlog.HSL_syncTag = 0;
            hrmssynlog.HSL_HRMSsyncTag = 0;
            hrmssynlog.HSL_HRMSsyncMessage = string.Empty;
            hrmssynlog.HSL_Verify = "Y";
            hrmssynlog.HSL_Approve = 1;
            hrmssynlog.HSL_Reject = 0;
            evn.SetDetail(hrmssynlog);

            evn.SetMaster(
                          RadGrid1.SelectedItems[0].Cells[2].Text
                          );

            // Only a status of 1 counts as success; any other value leaves the grid and message
            // unchanged and shows no error.
            int status = leavegroup.DeleteWithSyncLog(evn);
            if (status == 1)
            {
                // Delete is set before rebinding so RadGrid1_DataBound shows the first remaining
                // row on the detail tab.
                ViewState["CurrentStatus"] = CurrentStatus.Delete.ToString();
                BindData();
                RadGrid1.DataBind();
                imgsuccess.Visible = true;
                imgerror.Visible = false;
                Utilities.SetMessage(lblMessage, "Record deleted succussfully.", MessageType.Success);
            }
        }
        /// <summary>
        /// Builds and sends either an edit (tab 0) or an insert (tab 1), each with its own
        /// authorization check and a sync log entry.
        /// </summary>
        private void SaveRecord()
        {
            // Both text checks run before any business object is created or called.
            Utilities.CheckInvalidCharacters(LVG_CODE.Text);
            Utilities.CheckInvalidCharacters(LVG_TITLE.Text);

            IBLLeaveGroup leavegr = (IBLLeaveGroup)SetupBLFactory.GetLeaveGroup();
            LeaveGroupSchema leavegrschema = new LeaveGroupSchema();
            HRMSSynlogSchema hrmssynlog = new HRMSSynlogSchema();
            IEnvelope evn = new Envelope();
            int status = 0;

            // Tab 0 edits the selected row. It needs at least one grid row; otherwise it throws
            // "No Records to Edit", which SaveChanges_Click shows as the message.
            if (RadTabStrip1.SelectedIndex == 0)
            {
                if (RadGrid1.Items.Count > 0)
                {
                    if (UXUtilities.IsAuthorizedForAction(((System.Collections.Generic.Dictionary<string, string>)Session["User"])["Token"], "249120eb-6a61-403f-931b-0d70a03b6ccb"))
                    {
                        leavegrschema.LeaveGroupID = RadGrid1.SelectedItems[0].Cells[2].Text;
                        // The prefix is put back on before saving: prefix "LG" and a typed "001"
                        // are stored as "LG001".
                        if (CodePrefixLength != Convert.ToInt32("0"))
                            leavegrschema.LeaveGroupCode = CodePrefix + LVG_CODE.Text.Trim();
                        else
                            leavegrschema.LeaveGroupCode = LVG_CODE.Text.Trim();
                        leavegrschema.LeaveGroupTitle = LVG_TITLE.Text.Trim();


                        hrmssynlog.HSL_Isyncid = CommonMethods.getMaxSyncID();
                        hrmssynlog.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.SETUP_LEAVEGROUP.ToString());
                        hrmssynlog.HSL_sEmployee = ((System.Collections.Generic.Dictionary<string, string>)Session["User"])["Name"];
                        // The sync log keys the edit by the full code, including the prefix.
                        hrmssynlog.HSL_spkname1 = leavegrschema.LeaveGroupCode;
                        hrmssynlog.HSL_spkname2 = string.Empty;
                        hrmssynlog.HSL_spkname3 = string.Empty;
                        hrmssynlog.HSL_spkname4 = string.Empty;
                        hrmssynlog.HSL_spkname5 = string.Empty;
                        hrmssynlog.HSL_spkname6 = string.Empty;
                        hrmssynlog.HSL_saction = SyncAction.E.ToString();
                        hrmssynlog.HSL_syncTag = 0;
                        hrmssynlog.HSL_HRMSsyncTag = 0;
                        hrmssynlog.HSL_HRMSsyncMessage = string.Empty;
                        hrmssynlog.HSL_Verify = "Y";
                        hrmssynlog.HSL_Approve = 1;
                        hrmssynlog.HSL_Reject = 0;
                        evn.SetDetail(hrmssynlog);

                        evn.SetMaster(leavegrschema);
                        status = leavegr.EditWithSyncLog(evn);
                        // Edit is recorded whatever the status, so the next bind shows the first
                        // row on the detail tab.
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
                if (UXUtilities.IsAuthorizedForAction(((System.Collections.Generic.Dictionary<string, string>)Session["User"])["Token"], "6ae91370-ff99-48fb-8a23-5758a8a75add"))
                {
                    // Code generation and insert share one ambient transaction. It is committed
                    // only when the insert returns a positive status; disposing without Complete
                    // rolls it back.
                    using (TransactionScope ts = new TransactionScope())
                    {

                        // Auto mode ignores the code box and generates the code. Manual mode
                        // prepends CodePrefix, and a null prefix adds nothing to the
                        // concatenation.
                        if (AutoTag == "true")
                            leavegrschema.LeaveGroupCode = UXUtilities.GenerateCode("SETUP_LEAVEGROUP", "LVG_CODE");
                        else
                            leavegrschema.LeaveGroupCode = CodePrefix + LVG_CODE.Text.Trim();

                        leavegrschema.LeaveGroupTitle = LVG_TITLE.Text.Trim();

                        hrmssynlog.HSL_Isyncid = CommonMethods.getMaxSyncID();
                        hrmssynlog.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.SETUP_LEAVEGROUP.ToString());
                        hrmssynlog.HSL_sEmployee = ((System.Collections.Generic.Dictionary<string, string>)Session["User"])["Name"];
                        // The sync key is set only when the code box is not blank; in auto mode it
                        // holds the "Auto" placeholder, so the generated code is always logged.
                        if (LVG_CODE.Text.Trim() != string.Empty)
                            hrmssynlog.HSL_spkname1 = leavegrschema.LeaveGroupCode;
                        hrmssynlog.HSL_spkname2 = string.Empty;
                        hrmssynlog.HSL_spkname3 = string.Empty;
                        hrmssynlog.HSL_spkname4 = string.Empty;
                        hrmssynlog.HSL_spkname5 = string.Empty;
                        hrmssynlog.HSL_spkname6 = string.Empty;
                        hrmssynlog.HSL_saction = SyncAction.A.ToString();
                        hrmssynlog.HSL_syncTag = 0;
                        hrmssynlog.HSL_HRMSsyncTag = 0;
                        hrmssynlog.HSL_HRMSsyncMessage = string.Empty;
                        hrmssynlog.HSL_Verify = "Y";
                        hrmssynlog.HSL_Approve = 1;
                        hrmssynlog.HSL_Reject = 0;
                        evn.SetDetail(hrmssynlog);

                        evn.SetMaster(leavegrschema);
                        status = leavegr.InsertWithSyncLog(evn);
                        if (status > 0)
                        {
                            ts.Complete();
                            ts.Dispose();
                        }
                        ts.Dispose();
                    }
                    // Insert makes RadGrid1_DataBound clear the fields and select the add-new tab
                    // for the next entry.
                    ViewState["CurrentStatus"] = CurrentStatus.Insert.ToString();
                }
                else
                    throw new Exception("Your are not authorize to add record");
            }
            // The grid is rebound and success is shown only when the status is exactly 1. An
            // insert is committed for any positive status, but any status other than 1 shows no
            // success message.
            if (status == 1)
            {
                BindData();
                RadGrid1.DataBind();
                // After an add in auto mode, the locked "Auto" placeholder is restored for the
                // next new record.
                if (RadTabStrip1.SelectedIndex == 1)
                {
                    if (AutoTag == "true")
                    {
                        LVG_CODE.Text = "Auto";
                        LVG_CODE.Enabled = false;
                        HEnabledCodeTextBox.Value = "1";
                    }
                }
                imgsuccess.Visible = true;
                imgerror.Visible = false;
                Utilities.SetMessage(lblMessage, "Record saved succussfully.", MessageType.Success);
            }
        }
        /// <summary>
        /// Rebuilds the action links and the master page menus. The M and S query values must parse
        /// as integers.
        /// </summary>
        private void RefreshUrl()
        {
            UXUtilities.Refresh(new LinkButton[] { SaveChanges, Delete });
            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"]));
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));
        }
        /// <summary>
        /// In auto mode the code text is kept so the "Auto" placeholder survives; the id and title
        /// are always cleared.
        /// </summary>
        private void ClearFields()
        {
            LVG_ID.Text = string.Empty;
            if (AutoTag != "true")
                LVG_CODE.Text = string.Empty;
            LVG_TITLE.Text = string.Empty;
        }
        /// <summary>
        /// Refills the detail fields from the selected row's cells: with a prefix the code comes
        /// from cell 5 (ACTUALCODE), otherwise from cell 3 (full code).
        /// </summary>
        private void ResetForm()
        {
            LVG_ID.Text = RadGrid1.SelectedItems[0].Cells[2].Text;
            if (CodePrefixLength != 0)
                LVG_CODE.Text = RadGrid1.SelectedItems[0].Cells[5].Text; // thru actual code column
            else
                LVG_CODE.Text = RadGrid1.SelectedItems[0].Cells[3].Text;
            LVG_TITLE.Text = RadGrid1.SelectedItems[0].Cells[4].Text;
        }
    }
}
