/*
 * Runs the Job Title setup page: it lists job titles in a grid and edits the selected one on a
 * detail tab or adds a new one on a second tab. Installation parameters read once by AutoCodeTag
 * decide whether codes are generated automatically and whether they carry a fixed prefix. That
 * prefix is hidden in the grid and form through a derived ACTUALCODE column and added back on
 * save. State that must survive postbacks (prefix, lengths, auto flag, CurrentStatus) is kept in
 * ViewState. RadGrid1_DataBound reads CurrentStatus to choose between showing the detail tab and
 * an empty add form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using Microsoft.Practices.EnterpriseLibrary.Caching;
using System.Configuration;
using System.Transactions;
using Telerik.Web.UI;

namespace TORSADEX.HR.HRIS.UX.Setup
{
    public partial class JobTitle : BaseClass
    {
        private string root = VirtualPathUtility.ToAbsolute("~");

        /// <summary>
        /// Last code returned by UXUtilities.GenerateCode, kept in ViewState across postbacks; null
        /// until a code has been generated.
        /// </summary>
        public string Code
        {
            get
            {
                if (this.ViewState["Code"] != null)
                {
                    string fieldValue = (string)this.ViewState["Code"];
                    if (fieldValue != null)
                        return fieldValue;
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

        public string CodePrefix
        {
            get
            {
                if (this.ViewState["CodePrefix"] != null)
                {
                    string fieldValue = (string)this.ViewState["CodePrefix"];
                    if (fieldValue != null)
                        return fieldValue;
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

        /// <summary>
        /// Maximum length of a hand-typed code, taken from the LENGTH parameter only in manual
        /// mode; 0 when unset, which leaves JBT_CODE.MaxLength untouched.
        /// </summary>
        public int CodeLength
        {
            get
            {
                if (this.ViewState["CodeLength"] != null)
                {
                    int fieldValue = (int)this.ViewState["CodeLength"];
                    if (fieldValue != 0)
                        return fieldValue;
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
        /// Auto-code flag exactly as stored in the installation parameters; every check compares it
        /// to the lowercase string "true", so any other value, or null when no parameter row
        /// exists, means manual entry.
        /// </summary>
        public string AutoTag
        {
            get
            {
                if (this.ViewState["AutoTag"] != null)
                {
                    string fieldValue = (string)this.ViewState["AutoTag"];
                    return fieldValue;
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
        /// Number of leading characters of a stored JBT_CODE that form the prefix; 0 means no
        /// prefix and is also the value when nothing is stored.
        /// </summary>
        public int CodePrefixLength
        {
            get
            {
                if (this.ViewState["CodePrefixLength"] != null)
                {
                    int fieldValue = (int)this.ViewState["CodePrefixLength"];
                    if (fieldValue != 0)
                        return fieldValue;
                    else
                        return 0;
                }
                else
                    return 0; ;
            }
            set
            {
                this.ViewState["CodePrefixLength"] = value;
            }
        }
        /// <summary>
        /// Set-up happens only on the first GET; on postbacks the controls and ViewState values
        /// restored from the previous request carry the state.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                try
                {
                    // Checks the current user's view permission for this page before anything is
                    // loaded.
                    UXUtilities.CanView(Request.QueryString["sys"], "c14c8742-49bb-43a5-8057-cfb71d7d4f40", Request.QueryString.ToString());
                    OnLoad();
                    // Must be set before any binding, because RadGrid1_DataBound reads this
                    // ViewState entry without a null check.
                    this.ViewState["CurrentStatus"] = CurrentStatus.PageLoad.ToString();
                    // AutoCodeTag must run before BindData. BindData reads CodePrefixLength to
                    // decide whether to fill the ACTUALCODE column.
                    AutoCodeTag();
                    BindData();

                    UXUtilities.Refresh(SaveChanges,
                                    Delete);
                    // A GriFilter setting of "0" collapses the grid's filter row; any other value,
                    // including a missing setting, shows the filter menu.
                    string flag = ConfigurationManager.AppSettings["GriFilter"];
                    if (flag == "0")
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
                    // GetExceptionMessage maps a raw exception message to display text; a null
                    // result means no mapping exists, so the raw message is shown.
                    string m = Utilities.GetExceptionMessage(ex.Message);
                    if (m != null)
                        Utilities.SetMessage(lblMessage, m, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                }
            }
        }

        /// <summary>
        /// Runs after each bind and makes the first row the current one, copying its title and code
        /// into the hidden fields and, for PageLoad, Delete and Edit, into the detail form.
        /// </summary>
        protected void RadGrid1_DataBound(object sender, EventArgs e)
        {
            if (RadGrid1.Items.Count > 0)
            {
                RadGrid1.Items[0].Selected = true;

                GridDataItem RowSelected = RadGrid1.Items[0] as GridDataItem;
                this.HName.Value = RowSelected["JBT_TITLE"].Text;
                // With a prefix, the code shown is ACTUALCODE, the stored code without its first
                // CodePrefixLength characters, as built in BindData.
                if (CodePrefixLength != 0)
                    this.HCode.Value = RowSelected["ACTUALCODE"].Text;
                else
                    this.HCode.Value = RowSelected["JBT_CODE"].Text;

                if (this.ViewState["CurrentStatus"].ToString() == CurrentStatus.PageLoad.ToString() ||
                    this.ViewState["CurrentStatus"].ToString() == CurrentStatus.Delete.ToString() ||
                    this.ViewState["CurrentStatus"].ToString() == CurrentStatus.Edit.ToString())
                {
                    RadTabStrip1.Tabs[0].Selected = true;
                    if (CodePrefixLength != 0)
                        JBT_CODE.Text = RowSelected["ACTUALCODE"].Text;
                    else
                        JBT_CODE.Text = RowSelected["JBT_CODE"].Text;
                   

                    JBT_TITLE.Text = RowSelected["JBT_TITLE"].Text;
                    CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
                }
                else
                {
                    RadTabStrip1.Tabs[1].Selected = true;
                    JBT_ID.Text = string.Empty;
                    JBT_CODE.Text = string.Empty;
                    
                    JBT_TITLE.Text = string.Empty;
                    CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
                }
                // The prefix box is refilled after every bind because it is shown alongside the
                // code text box.
                if (CodePrefixLength != Convert.ToInt32("0"))
                    JBT_CODE_PREFIX.Text = CodePrefix.ToString();
            }
        }

        /// <summary>
        /// Telerik raises this whenever the grid needs its data again (paging, sorting, filtering,
        /// rebinding), so the form is reset to a neutral state here as well.
        /// </summary>
        protected void RadGrid1_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            BindData();

            imgsuccess.Visible = false;
            imgerror.Visible = false;
            if (AutoTag == "true")
                JBT_CODE.Text = "Auto";
            if (CodePrefixLength != 0)
                SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
            Utilities.SetMessage(lblMessage, "", MessageType.Success);
            // The detail tab is disabled only when BindData found no rows; in that case the
            // add-new tab set by BindData is left selected.
            if (RadTabStrip1.Tabs[0].Enabled)
            {
                RadTabStrip1.SelectedIndex = 0;
                CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
            }
        }
         
        /// <summary>
        /// Makes each filter text box send a Contains filter for its column on key press through
        /// the client-side fireFilterCommand function.
        /// </summary>
        protected void RadGrid1_ItemCreated(object sender, GridItemEventArgs e)
        {
            if (e.Item is GridFilteringItem)
            {
                GridFilteringItem filterItem = e.Item as GridFilteringItem;
                TextBox txtbox1 = filterItem["JBT_CODE"].Controls[0] as TextBox;
                txtbox1.Attributes.Add("onkeypress", "fireFilterCommand('JBT_CODE','Contains',this, event)");

                GridFilteringItem filterItem1 = e.Item as GridFilteringItem;
                TextBox txtboxtitle = filterItem1["JBT_TITLE"].Controls[0] as TextBox;
                txtboxtitle.Attributes.Add("onkeypress", "fireFilterCommand('JBT_TITLE','Contains',this, event)");
            }
        }

        protected void Delete_Click(object sender, EventArgs e)
        {
            try
            {
                if (RadGrid1.Items.Count > 0)
                {
                    // Delete needs its own action permission; without it the exception below is
                    // shown by the catch block like any other error.
                    if (UXUtilities.IsAuthorizedForAction(Request.QueryString["sys"], "74a08d59-3e49-44e3-8ee3-a2e2ca575540"))
                    {
                        DeleteRecord();

                        // After the rebind in DeleteRecord, remaining rows are shown through
                        // ResetForm; an empty grid clears the form instead and shows the "Auto"
                        // placeholder in auto mode.
                        if (RadGrid1.Items.Count > 0)
                            ResetForm();
                        else
                        {
                            ClearFields();
                            if (AutoTag == "true")
                                JBT_CODE.Text = "Auto";
                        }

                        RefreshUrl();
                    }
                    else
                        throw (new Exception("Your are not authorize for this Operation"));
                }
                else
                    Utilities.SetMessage(lblMessage, "No records to delete.", MessageType.Success);
            }
            catch (Exception ex)
            {

                imgsuccess.Visible = false;
                imgerror.Visible = true;
                string m = Utilities.GetExceptionMessage(ex.Message);
                if (m != null)
                {
                    if(m == "This Operation cannot be performed.")
                    {
                        m = "This is test delete";
                    }
                    Utilities.SetMessage(lblMessage, m, MessageType.Error);
                }
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                UXUtilities.Refresh(SaveChanges,
                                    Delete);
                // The menus and groups are rebuilt from the M and S query-string values; int.Parse
                // throws if either is missing.
                UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"].ToString()));
                UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));
            }
            finally
            {
                // The prefix width is reapplied on every outcome, success or failure.
                if (CodePrefixLength != 0)
                    SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
            }
        }

        /// <summary>
        /// Saves either an edit or an insert depending on the selected tab; see SaveRecord.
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
                // Tab 1 is the add-new tab; the buttons are restored to match the tab the user was
                // on when the save failed.
                if (RadTabStrip1.SelectedIndex == 1)
                    CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
                else
                    CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
                string m = Utilities.GetExceptionMessage(ex.Message);
                if (m != null)
                    Utilities.SetMessage(lblMessage, m, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                if (CodePrefixLength != 0)
                    SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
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
        /// Reads the SETUP_JOBTITLE installation parameters and configures the code fields; if the
        /// table is null or has no rows nothing is set, so the page works as manual entry with no
        /// prefix and no length limit.
        /// </summary>
        private void AutoCodeTag()
        {
            DataTable gettingAutoTag = UXUtilities.GetInstallationParameter("SETUP_JOBTITLE");              
            if (gettingAutoTag != null)
            {

                if (gettingAutoTag.Rows.Count > 0)
                {
                    AutoTag = gettingAutoTag.Rows[0]["AUTOTAG"].ToString();
                    CodePrefixLength = Convert.ToInt32(gettingAutoTag.Rows[0]["PREFIXLENGTH"]);

                    // Auto mode locks the code box and shows the "Auto" placeholder;
                    // HEnabledCodeTextBox "1" tells the client side the box is locked, "0" that it
                    // is editable.
                    if (AutoTag == "true")
                    {
                        if (CodePrefixLength != 0)
                        {
                            CodePrefix = gettingAutoTag.Rows[0]["PREFIX"].ToString();
                            HPrefixLength.Value = CodePrefixLength.ToString();
                            HCodePrefix.Value = CodePrefix.ToString();
                            SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                            JBT_CODE_PREFIX.Text = HCodePrefix.Value;
                        }
                        else
                        {
                            // No prefix configured, so the prefix box is hidden entirely.
                            HCodePrefix.Value = string.Empty;
                            JBT_CODE_PREFIX.Visible = false;
                        }

                        JBT_CODE.Enabled = false;
                        JBT_CODE.Text = "Auto";
                        HEnabledCodeTextBox.Value = "1";
                    }
                    else
                    {
                        if (CodePrefixLength != 0)
                        {
                            CodePrefix = gettingAutoTag.Rows[0]["PREFIX"].ToString();
                            HCodePrefix.Value = CodePrefix.ToString();
                            HPrefixLength.Value = CodePrefixLength.ToString();
                            SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                            JBT_CODE_PREFIX.Text = HCodePrefix.Value;
                        }
                        else
                        {
                            HCodePrefix.Value = string.Empty;
                            JBT_CODE_PREFIX.Visible = false;
                        }


                        // Only manual mode limits the typed length; in auto mode the code comes
                        // from GenerateCode.
                        CodeLength = Convert.ToInt32(gettingAutoTag.Rows[0]["LENGTH"]);
                        JBT_CODE.MaxLength = CodeLength;
                        HEnabledCodeTextBox.Value = "0";
                    }
                }
            }
        }

        /// <summary>
        /// Sizes the prefix box at 10 units per character for lengths 1 to 4 (for example length 3
        /// gives 30); any other length leaves the width as it is.
        /// </summary>
        private void SetCodePrefixWidth(int _CodePrefixLength)
        {
            switch (_CodePrefixLength)
            {
                case 1:
                    JBT_CODE_PREFIX.Width = Convert.ToInt32("10");
                    break;
                case 2:
                    JBT_CODE_PREFIX.Width = Convert.ToInt32("20");
                    break;
                case 3:
                    JBT_CODE_PREFIX.Width = Convert.ToInt32("30");
                    break;
                case 4:
                    JBT_CODE_PREFIX.Width = Convert.ToInt32("40");
                    break;
            }
        }

        /// <summary>
        /// Fills the code box with the next generated code, only while the add-new tab (index 1) is
        /// selected and only in auto mode.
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
                        Code = UXUtilities.GenerateCode("SETUP_JOBTITLE", "JBT_CODE");
                        // Strips the prefix for display: with a prefix length of 2, a 6-character
                        // generated code shows its last 4 characters. Substring throws if the
                        // generated code is shorter than the prefix length.
                        HAutoCode.Value = Code.Substring(Convert.ToInt32(HPrefixLength.Value));
                        JBT_CODE.Text = HAutoCode.Value;
                        SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                    }
                    else
                    {
                        Code = UXUtilities.GenerateCode("SETUP_JOBTITLE", "JBT_CODE");
                        HAutoCode.Value = Code.ToString();
                        JBT_CODE.Text = HAutoCode.Value;
                    }

                    JBT_CODE.Enabled = false;
                    HEnabledCodeTextBox.Value = "1";
                }
            }
        }

        /// <summary>
        /// Same as GenerateNewCodeAfterAdd but without the tab check, so it runs whichever tab is
        /// selected.
        /// </summary>
        private void GenerateNewCodeAfterDelete()
        {
            if (AutoTag == "true")
            {
                if (CodePrefixLength != 0)
                {
                    HPrefixLength.Value = CodePrefixLength.ToString();
                    Code = UXUtilities.GenerateCode("SETUP_JOBTITLE", "JBT_CODE");
                    HAutoCode.Value = Code.Substring(Convert.ToInt32(HPrefixLength.Value));
                    JBT_CODE.Text = HAutoCode.Value;
                    SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                }
                else
                {
                    Code = UXUtilities.GenerateCode("SETUP_JOBTITLE", "JBT_CODE");
                    HAutoCode.Value = Code.ToString();
                    JBT_CODE.Text = HAutoCode.Value;
                }

                JBT_CODE.Enabled = false;
                HEnabledCodeTextBox.Value = "1";
            }
        }

        /// <summary>
        /// Loads all job titles, with RecordStatus.All, into the grid and switches tabs to match:
        /// no rows means only the add-new tab can be used.
        /// </summary>
        private void BindData()
        {
            IBLOperations blJOBTITLE = SetupBLFactory.GetJobTitle();
            IEnvelope envelope = new Envelope();
            DataSet ds = (DataSet)blJOBTITLE.GetAll(RecordStatus.All).GetMaster();
            RadGrid1.DataSource = ds;

            if (ds.Tables[0].Rows.Count == 0)
            {
                RadTabStrip1.Tabs[0].Enabled = false;
                RadTabStrip1.Tabs[1].Selected = true;
                CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
            }
            else
            {
                // ACTUALCODE is added to every freshly loaded table, but filled only when a prefix
                // exists; otherwise it stays empty and the grid code paths read JBT_CODE instead.
                ds.Tables[0].Columns.Add("ACTUALCODE");
                if (CodePrefixLength != 0)
                {
                    foreach (DataRow item in ds.Tables[0].Rows)
                    {
                        // Example: with a prefix length of 3, a stored code "ABC012" gives
                        // ACTUALCODE "012". Substring throws for any stored code shorter than the
                        // prefix length.
                        if (CodePrefixLength.ToString() != "0")
                            item["ACTUALCODE"] = item["JBT_CODE"].ToString().Substring(Convert.ToInt32(CodePrefixLength));
                    }
                }
                RadTabStrip1.Tabs[0].Enabled = true;
                RadTabStrip1.Tabs[0].Selected = true;
                CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
            }
        }

        /// <summary>
        /// Concatenates each server variable name followed by " , idx= " and its running position,
        /// starting at 0, with no separator between entries.
        /// </summary>
        public string Test()
        {
            string str = "";
            int i = 0;
            foreach (string key in Request.ServerVariables.Keys)
            {
                str += key + " , idx= " + (i++);
            }
            return str;
        }

        /// <summary>
        /// Sets the master page title, shows the content column, builds the menus from the S
        /// query-string value and preselects grid row 0.
        /// </summary>
        private void OnLoad()
        {
            HtmlGenericControl title = (HtmlGenericControl)Master.FindControl("contenttitle");
            title.InnerText = "Job Title";
            HtmlGenericControl content = (HtmlGenericControl)Master.FindControl("contentcolumn");
            content.Visible = true;
            UXUtilities.ShowMenus(Master, 0, int.Parse(Request.QueryString["S"].ToString()), 1);
            UXUtilities.ShowGroups(Master, 0);
            Utilities.SetMessage(lblMessage, "", MessageType.Success);
            RadGrid1.SelectedIndexes.Add(0);
        }
        /// <summary>
        /// Removes the job title whose id is in cell 2 of the selected grid row.
        /// </summary>
        private void DeleteRecord()
        {
            IBLOperations blJOBTITLE = SetupBLFactory.GetJobTitle();
            IEnvelope envelope = new Envelope();
            envelope.SetMaster(RadGrid1.SelectedItems[0].Cells[2].Text);
            int retVal = blJOBTITLE.Remove(envelope);

            // Only a return value of 1 counts as success; any other value leaves the grid, status
            // and message unchanged.
            if (retVal == 1)
            {
                // The Delete status makes RadGrid1_DataBound show the first remaining row on the
                // detail tab.
                this.ViewState["CurrentStatus"] = CurrentStatus.Delete.ToString();
                BindData();
                RadGrid1.DataBind();
                imgsuccess.Visible = true;
                imgerror.Visible = false;
                Utilities.SetMessage(lblMessage, "Record deleted Successfully.", MessageType.Success);
            }
        }
        /// <summary>
        /// Saves the form as an edit when the detail tab (index 0) is selected and as an insert
        /// otherwise, each behind its own action permission.
        /// </summary>
        private void SaveRecord()
        {
            Utilities.CheckInvalidCharacters(JBT_CODE.Text);
            Utilities.CheckInvalidCharacters(JBT_TITLE.Text);
            int retVal = 0;
            IBLOperations blJOBTITLE = SetupBLFactory.GetJobTitle();
            JobTitleSchema jobtitle = new JobTitleSchema();
            IEnvelope envelope = new Envelope();
            if (RadTabStrip1.SelectedIndex == 0)
            {
                if (RadGrid1.Items.Count > 0)
                {
                    if (UXUtilities.IsAuthorizedForAction(Request.QueryString["sys"], "ff25b528-5cc4-4e99-b8af-331652bdba6e"))
                    {
                        jobtitle.JobTitleID = RadGrid1.SelectedItems[0].Cells[2].Text;
                        // In edit mode the prefix is put back in front of the typed code, because
                        // the form shows codes without it.
                        if (CodePrefixLength != Convert.ToInt32("0"))
                            jobtitle.JobTitleCode = CodePrefix + JBT_CODE.Text.Trim();
                        else
                            jobtitle.JobTitleCode = JBT_CODE.Text.Trim();
                        jobtitle.JobTitleTitle = JBT_TITLE.Text.Trim();
                        envelope.SetMaster(jobtitle);
                        retVal = blJOBTITLE.Edit(envelope);
                        this.ViewState["CurrentStatus"] = CurrentStatus.Edit.ToString();
                    }
                    else
                        throw (new Exception("Your are not authorize to update record"));
                }
                else
                    throw (new Exception("No records to edit."));
            }
            else
            {
                if (UXUtilities.IsAuthorizedForAction(Request.QueryString["sys"], "90640948-33b9-4da9-b655-d06d7f18befb"))
                {
                    // The insert and any generated code run in one transaction; it is committed
                    // only if Insert returns a positive value, otherwise disposing the scope rolls
                    // it back.
                    using (TransactionScope ts = new TransactionScope())
                    {
                        if (AutoTag == "true")
                            jobtitle.JobTitleCode = UXUtilities.GenerateCode("SETUP_JOBTITLE", "JBT_CODE");
                        else
                            jobtitle.JobTitleCode = CodePrefix + JBT_CODE.Text.Trim();
                        
                        jobtitle.JobTitleTitle = JBT_TITLE.Text.Trim();
                        

                        envelope.SetMaster(jobtitle);
                        retVal = blJOBTITLE.Insert(envelope);
                        if (retVal > 0)
                        {
                            ts.Complete();
                            ts.Dispose();
                        }
                        ts.Dispose();
                    }
                    // The Insert status makes the next RadGrid1_DataBound clear the form and stay
                    // on the add-new tab.
                    this.ViewState["CurrentStatus"] = CurrentStatus.Insert.ToString();
                }
                else
                    throw (new Exception("Your are not authorize to save record"));
            }

            // Only a return value of exactly 1 rebinds the grid and reports success; otherwise the
            // method ends without a message.
            if (retVal == 1)
            {
                
                BindData();
                RadGrid1.DataBind();
                if (RadTabStrip1.SelectedIndex == 1)
                    if (AutoTag == "true")
                        JBT_CODE.Text = "Auto";
                imgsuccess.Visible = true;
                imgerror.Visible = false;
                Utilities.SetMessage(lblMessage, "Record saved Successfully.", MessageType.Success);
            }
        }

        /// <summary>
        /// Returns one more than the id in cell 2 of the last grid row, for example 42 when that
        /// cell holds "41", or 1 when the grid is empty; int.Parse throws if the cell is not a
        /// number.
        /// </summary>
        private int getmaxid()
        {
            int ret_max_id = 1;
            if (RadGrid1.Items.Count > 0)
                ret_max_id = int.Parse(RadGrid1.Items[RadGrid1.Items.Count - 1].Cells[2].Text) + 1;
            else
                ret_max_id = 1;

            return ret_max_id;

        }

        /// <summary>
        /// Reapplies the button state and rebuilds the menus from the M and S query-string values
        /// after a save or delete.
        /// </summary>
        private void RefreshUrl()
        {
            UXUtilities.Refresh(SaveChanges,
                                Delete);
            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"].ToString()));
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));
        }

        /// <summary>
        /// In auto mode the code box is left as is, because it holds the placeholder or a generated
        /// code.
        /// </summary>
        private void ClearFields()
        {
            if (AutoTag != "true")
                JBT_CODE.Text = string.Empty;
            JBT_TITLE.Text = string.Empty;
        }

        /// <summary>
        /// Reads grid cells by position: cell 2 is the id, 3 the stored code, 4 the title and 5 the
        /// code without its prefix, so reordering the grid's columns changes what is read.
        /// </summary>
        private void ResetForm()
        {
            JBT_ID.Text = RadGrid1.SelectedItems[0].Cells[2].Text;
            if (CodePrefixLength != 0)
                JBT_CODE.Text = RadGrid1.SelectedItems[0].Cells[5].Text;
            else
                JBT_CODE.Text = RadGrid1.SelectedItems[0].Cells[3].Text;
            JBT_TITLE.Text = RadGrid1.SelectedItems[0].Cells[4].Text;
        }
    }
}
