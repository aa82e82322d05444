/*
 * Code-behind for a contract-type setup page. A Telerik grid lists active contract types from the
 * business layer, and a two-tab strip shows either the selected record's details (tab 0) or an
 * empty add form (tab 1). On first load the page checks view rights and reads the
 * SETUP_CONTRACTTYPE installation parameter, which decides whether codes are generated
 * automatically and whether a fixed prefix is stored in front of them. Those settings are kept in
 * ViewState properties so that postbacks still have them. ViewState["CurrentStatus"] tells the
 * grid's DataBound handler whether to show the first row or clear the form. Saves and deletes call
 * the business layer, rebind the grid, then rebuild the menus from the query string.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using Telerik.Web.UI;
using System.Data;
using System.Configuration;


namespace TORSADEX.HR.HRIS.UX
{
    public partial class ContractType : BaseClass
    {
        string root = VirtualPathUtility.ToAbsolute("~");

        #region Properties
        /// <summary>
        /// Last code returned by UXUtilities.GenerateCode, kept in ViewState; it reads as null
        /// until it has been set.
        /// </summary>
        public string Code
        {
            get
            {
                if (ViewState["Code"] != null)
                {
                    string CNT_TYPE_CODE = (string)ViewState["Code"];
                    return CNT_TYPE_CODE;
                }
                else
                    return null;
            }
            set { ViewState["Code"] = value; }
        }

        /// <summary>
        /// Prefix text from the PREFIX column. It is set only when PREFIXLENGTH is non-zero, so
        /// otherwise it stays null and concatenating it in SaveRecord adds nothing.
        /// </summary>
        public string CodePrefix
        {
            get
            {
                if (ViewState["CodePrefix"] != null)
                {
                    string CodePrefix = (string)ViewState["CodePrefix"];
                    return CodePrefix;
                }
                else
                    return null;
            }

            set { ViewState["CodePrefix"] = value; }
        }

        /// <summary>
        /// Maximum length of a hand-typed code, from the LENGTH column. It is set only when
        /// auto-tagging is off, and reads as 0 when ViewState holds nothing.
        /// </summary>
        public int CodeLength
        {
            get
            {
                if (ViewState["CodeLength"] != null)
                {
                    int CodeLength = (int) ViewState["CodeLength"];
                    return CodeLength;
                }
                else
                    return default(int);
            }

            set { ViewState["CodeLength"] = value; }
        }

        /// <summary>
        /// Raw AUTOTAG text. Every check compares it to the exact lowercase string "true", so any
        /// other value or casing means manual code entry.
        /// </summary>
        public string AutoTag
        {
            get
            {
                if (ViewState["AutoTag"] != null)
                {
                    string AutoTag = (string) ViewState["AutoTag"];
                    return AutoTag;
                }
                else
                    return null;
            }

            set { ViewState["AutoTag"] = value; }
        }

        /// <summary>
        /// Number of leading characters of a stored code that form the prefix. Any non-zero value
        /// makes the page show the ACTUALCODE column and strip or re-add the prefix.
        /// </summary>
        public int CodePrefixLength
        {
            get
            {
                if (ViewState["CodePrefixLength"] != null)
                {
                    int CodePrefixLength = (int) ViewState["CodePrefixLength"];
                    return CodePrefixLength;
                }
                else
                    return default(int);
            }

            set { ViewState["CodePrefixLength"] = value; }
        }

        #endregion

        #region Process
        /// <summary>
        /// Runs its setup only on the first request; on postbacks the ViewState properties and grid
        /// events carry the state. AutoCodeTag must run before BindData, because BindData needs
        /// CodePrefixLength to build ACTUALCODE.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                try
                {
                    // If this check or any later step throws, the catch below shows the message in
                    // lblMessage.
                    UXUtilities.CanView(Request.QueryString["sys"], "2aaa087b-5ee6-406d-823f-e1433227f6f0", Request.QueryString.ToString());
                    OnLoad();
                    // Marks the first load so RadGrid1_DataBound fills the detail fields from the
                    // first row.
                    ViewState["CurrentStatus"] = CurrentStatus.PageLoad.ToString();
                    AutoCodeTag();
                    ShowHideFilter();
                    BindData();
                    UXUtilities.Refresh(SaveChanges, Delete);
                }
                catch (Exception ex)
                {
                    // GetExceptionMessage can return null; in that case the raw exception text is
                    // shown instead.
                    string Message = Utilities.GetExceptionMessage(ex.Message);
                    if (Message != null)
                        Utilities.SetMessage(lblMessage, Message, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                }
            }
        }


        /// <summary>
        /// After each bind, selects the first grid row and copies it into the hidden fields.
        /// Nothing happens when the grid is empty.
        /// </summary>
        protected void RadGrid1_DataBound(object sender, EventArgs e)
        {

            if (RadGrid1.Items.Count > 0)
            {
                GridDataItem dataItem = RadGrid1.Items[0];
                RadGrid1.Items[0].Selected = true;
                HName.Value = dataItem["CNT_TYPE_TITLE"].Text;

                // With a prefix, ACTUALCODE holds the code without it: for example, CNT_TYPE_CODE
                // "CT001" with prefix length 2 gives "001".
                if (CodePrefixLength != 0)
                    HCode.Value = dataItem["ACTUALCODE"].Text;
                else
                    HCode.Value = dataItem["CNT_TYPE_CODE"].Text;

                // After a page load, edit or delete, the detail tab shows the first row. After an
                // insert, the only other status set here, the add tab is cleared for the next
                // entry.
                if (ViewState["CurrentStatus"].ToString() == CurrentStatus.PageLoad.ToString() ||
                    ViewState["CurrentStatus"].ToString() == CurrentStatus.Edit.ToString() ||
                    ViewState["CurrentStatus"].ToString() == CurrentStatus.Delete.ToString())
                {
                    RadTabStrip1.Tabs[0].Selected = true;
                    if (CodePrefixLength != 0)
                        CNT_TYPE_CODE.Text = dataItem["ACTUALCODE"].Text;
                    else
                        CNT_TYPE_CODE.Text = dataItem["CNT_TYPE_CODE"].Text;
                    CNT_TYPE_TITLE.Text = dataItem["CNT_TYPE_TITLE"].Text;

                    CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
                }
                else
                {
                    RadTabStrip1.Tabs[1].Selected = true;
                    CNT_TYPE_ID.Text = string.Empty;
                    CNT_TYPE_CODE.Text = string.Empty;
                    CNT_TYPE_TITLE.Text = string.Empty;
                    CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
                }
                // Puts the prefix text back on the label whenever a prefix length is configured.
                if (CodePrefixLength != Convert.ToInt32("0"))
                    CNT_TYPE_CODE_PREFIX.Text = CodePrefix.ToString();
            }
        }
        #endregion

        #region Constructor


        #endregion

        #region Events
        /// <summary>
        /// Called by the grid whenever it needs data. It rebinds, clears the status icons and the
        /// message, and returns to the detail tab when that tab is enabled.
        /// </summary>
        protected void RadGrid1_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            BindData();
            imgsuccess.Visible = false;
            imgerror.Visible = false;

            // Restores the placeholder, because the code box only shows "Auto" while auto-tagging.
            if (AutoTag == "true")
                CNT_TYPE_CODE.Text = "Auto";

            if (CodePrefixLength != 0)
                SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));

            Utilities.SetMessage(lblMessage, "", MessageType.Success);
            if (RadTabStrip1.Tabs[0].Enabled)
            {
                RadTabStrip1.SelectedIndex = 0;
                CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
            }
        }

        /// <summary>
        /// Deletes the selected row after an action-rights check. It then shows the new first row,
        /// or clears the form when the grid has become empty.
        /// </summary>
        protected void Delete_Click(object sender, EventArgs e)
        {
            try
            {
                if (RadGrid1.Items.Count > 0)
                {
                    if (UXUtilities.IsAuthorizedForAction(Request.QueryString["sys"], "bd44cd98-76ea-408a-a8cc-8b96fc76cf0b"))
                    {
                        DeleteRecord();
                        // DeleteRecord has already rebound the grid, so this is the count after
                        // the deletion.
                        if (RadGrid1.Items.Count > 0)
                            ResetForm();
                        else
                        {
                            ClearFields();
                            if (AutoTag == "true")
                                CNT_TYPE_CODE.Text = "Auto";
                        }
                        // RefreshUrl runs on both the success path and the error path to rebuild
                        // the menus from the M and S query values.
                        RefreshUrl();
                    }
                    else
                        throw new Exception("Your are not authorize to delete record");
                }
                else
                    Utilities.SetMessage(lblMessage, "No records to delete.", MessageType.Success);
            }

            catch (Exception ex)
            {
                
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                string Message = Utilities.GetExceptionMessage(ex.Message);
                if (Message != null)
                    Utilities.SetMessage(lblMessage, Message, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                RefreshUrl();
            }
            finally
            {
                // Reapplies the prefix label width whether the delete worked, failed or had
                // nothing to delete.
                if (CodePrefixLength != 0)
                    SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
            }
        }

        /// <summary>
        /// Saves through SaveRecord. On failure it restores the button set for the active tab so
        /// the user can retry, then shows the error.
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
                    CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
                else
                    CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
                string Message = Utilities.GetExceptionMessage(ex.Message);
                if (Message != null)
                    Utilities.SetMessage(lblMessage, Message, MessageType.Error);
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
        #endregion

        #region Method

        /// <summary>
        /// Configures code entry from the first row of the SETUP_CONTRACTTYPE installation
        /// parameter. A null or empty table leaves AutoTag null and both lengths 0, so the page
        /// behaves as manual entry with no prefix.
        /// </summary>
        private void AutoCodeTag()
        {
            DataTable dt = UXUtilities.GetInstallationParameter("SETUP_CONTRACTTYPE");
            if (dt != null)
            {
                if (dt.Rows.Count > 0)
                {
                    AutoTag = dt.Rows[0]["AUTOTAG"].ToString();
                    CodePrefixLength = Convert.ToInt32(dt.Rows[0]["PREFIXLENGTH"]);
                    if (AutoTag == "true")
                    {

                        if (CodePrefixLength != 0)
                        {
                            CodePrefix = dt.Rows[0]["PREFIX"].ToString();
                            // The prefix and its length are also copied into hidden fields that
                            // are posted with the page.
                            HPrefixLength.Value = CodePrefixLength.ToString();
                            HCodePrefix.Value = CodePrefix.ToString();
                            SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                            CNT_TYPE_CODE_PREFIX.Text = HCodePrefix.Value;
                        }
                        else
                        {
                            HCodePrefix.Value = string.Empty;
                            CNT_TYPE_CODE_PREFIX.Visible = false;
                        }
                        // With auto-tagging the code box is locked and shows the placeholder
                        // "Auto"; the real code is taken from GenerateCode when the record is
                        // inserted.
                        CNT_TYPE_CODE.Enabled = false;
                        CNT_TYPE_CODE.Text = "Auto";
                        // HEnabledCodeTextBox holds "1" when the code box is locked and "0" when
                        // it is editable.
                        HEnabledCodeTextBox.Value = "1";
                    }
                    else
                    {
                        if (CodePrefixLength != 0)
                        {
                            CodePrefix = dt.Rows[0]["PREFIX"].ToString();
                            HCodePrefix.Value = CodePrefix.ToString();
                            HPrefixLength.Value = CodePrefixLength.ToString();
                            SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                            CNT_TYPE_CODE_PREFIX.Text = HCodePrefix.Value;

                        }
                        else
                        {
                            HCodePrefix.Value = string.Empty;
                            CNT_TYPE_CODE_PREFIX.Visible = false;
                        }

                        // Only manual entry limits the typed length. For example, LENGTH 5 with
                        // prefix "CT" lets the user type five characters, and SaveRecord stores
                        // "CT" followed by them.
                        CodeLength = Convert.ToInt32(dt.Rows[0]["LENGTH"]);
                        CNT_TYPE_CODE.MaxLength = CodeLength;
                        HEnabledCodeTextBox.Value = "0";
                    }
                }
            }
        }

        /// <summary>
        /// Sizes the prefix label at 10 pixels per character for prefix lengths 1 to 4. Any other
        /// length leaves the width unchanged.
        /// </summary>
        private void SetCodePrefixWidth(int _CodePrefixLength)
        {
            switch (_CodePrefixLength)
            {
                case 1:
                    CNT_TYPE_CODE_PREFIX.Width = 10;
                    break;
                case 2:
                    CNT_TYPE_CODE_PREFIX.Width = 20;
                    break;
                case 3:
                    CNT_TYPE_CODE_PREFIX.Width = 30;
                    break;
                case 4:
                    CNT_TYPE_CODE_PREFIX.Width = 40;
                    break;

            }
        }

        /// <summary>
        /// Acts only on the add tab with auto-tagging on. It asks UXUtilities for the next code,
        /// shows it in the locked code box, and keeps it in Code.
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
                        Code = UXUtilities.GenerateCode("SETUP_CONTRACTTYPE", "CNT_TYPE_CODE");
                        // Drops the first CodePrefixLength characters: for example, "CT007" with
                        // prefix length 2 leaves "007".
                        HAutoCode.Value = Code.Substring(Convert.ToInt32(HPrefixLength.Value)); //Remove Prefix
                        CNT_TYPE_CODE.Text = HAutoCode.Value;
                        SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                    }
                    else
                    {
                        Code = UXUtilities.GenerateCode("SETUP_CONTRACTTYPE", "CNT_TYPE_CODE");
                        HAutoCode.Value = Code.ToString();
                        CNT_TYPE_CODE.Text = HAutoCode.Value;
                    }
                    CNT_TYPE_CODE.Enabled = false;
                    HEnabledCodeTextBox.Value = "1";
                }
            }
        }

        /// <summary>
        /// Same steps as GenerateNewCodeAfterAdd, but without the add-tab check.
        /// </summary>
        private void GenerateNewCodeAfterDelete()
        {
            if (AutoTag == "true")
            {
                if (CodePrefixLength != 0)
                {
                    HPrefixLength.Value = CodePrefixLength.ToString();
                    Code = UXUtilities.GenerateCode("SETUP_CONTRACTTYPE", "CNT_TYPE_CODE");
                    HAutoCode.Value = Code.Substring(Convert.ToInt32(HPrefixLength.Value)); //Remove Prefix
                    CNT_TYPE_CODE.Text = HAutoCode.Value;
                    SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                }
                else
                {
                    Code = UXUtilities.GenerateCode("SETUP_CONTRACTTYPE", "CNT_TYPE_CODE");
                    HAutoCode.Value = Code.ToString();
                    CNT_TYPE_CODE.Text = HAutoCode.Value;
                }
                CNT_TYPE_CODE.Enabled = false;
                HEnabledCodeTextBox.Value = "1";
            }
        }

        /// <summary>
        /// Loads all active contract types into the grid's data source without calling DataBind.
        /// Callers that need an immediate refresh call RadGrid1.DataBind themselves, while
        /// NeedDataSource lets the grid bind afterwards.
        /// </summary>
        private void BindData()
        {
            IBLOperations con = SetupBLFactory.GetContractType();
            IEnvelope enve = new Envelope();
            DataSet ds = (DataSet)con.GetAll(RecordStatus.Active).GetMaster();
            RadGrid1.DataSource = ds;

            // With no rows, the detail tab is disabled and the form opens in add mode.
            if (ds.Tables[0].Rows.Count == 0)
            {
                RadTabStrip1.Tabs[0].Enabled = false;
                RadTabStrip1.Tabs[1].Selected = true;
                CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
            }
            else
            {

                // ACTUALCODE is added to every non-empty result but filled only when a prefix is
                // configured; otherwise it stays empty and the grid handlers read CNT_TYPE_CODE
                // instead.
                ds.Tables[0].Columns.Add("ACTUALCODE");
                if (CodePrefixLength != 0)
                {
                    // Substring drops the prefix characters, so "CT12" with length 2 gives "12"; a
                    // code shorter than the prefix length makes Substring throw
                    // ArgumentOutOfRangeException.
                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        if (CodePrefixLength.ToString() != "0")
                            row["ACTUALCODE"] = row["CNT_TYPE_CODE"].ToString().Substring(Convert.ToInt32(CodePrefixLength));
                    }
                }
                RadTabStrip1.Tabs[0].Enabled = true;
                RadTabStrip1.Tabs[0].Selected = true;
                CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
            }
        }

        /// <summary>
        /// Sets up the master page for this view: the title, the visible left column, menus for the
        /// S query value, the groups, an empty message and a preselected first grid row. A missing
        /// S value throws, and Page_Load's catch reports it.
        /// </summary>
        private void OnLoad()
        {
            HtmlGenericControl ctlTitle = (HtmlGenericControl)Master.FindControl("contenttitle");
            ctlTitle.InnerText = "Contract Type";

            #region Enable/Disable Left Panel
            HtmlGenericControl con = (HtmlGenericControl)Master.FindControl("contentcolumn");
            con.Visible = true;
            #endregion

            #region Menu
            UXUtilities.ShowMenus(Master, 1, int.Parse(Request.QueryString["S"].ToString()), 0);
            #endregion

            #region Groups
            UXUtilities.ShowGroups(Master, 1);
            #endregion

            #region Messages
            Utilities.SetMessage(lblMessage, "", MessageType.Success);
            #endregion

            #region REset
            RadGrid1.SelectedIndexes.Add(0);
            #endregion
        }

        /// <summary>
        /// Removes the record whose ID is in cell 2 of the first selected row. Only a result of
        /// exactly 1 triggers the status change, the rebind and the success message; any other
        /// result leaves the page unchanged.
        /// </summary>
        private void DeleteRecord()
        {
            IBLOperations con = SetupBLFactory.GetContractType();
            IEnvelope enve = new Envelope();
            enve.SetMaster(RadGrid1.SelectedItems[0].Cells[2].Text);
            int _result = con.Remove(enve);
            if (_result == 1)
            {
                ViewState["CurrentStatus"] = CurrentStatus.Delete.ToString();
                BindData();
                RadGrid1.DataBind();
                imgsuccess.Visible = true;
                imgerror.Visible = false;
                Utilities.SetMessage(lblMessage, "Record deleted Successfully.", MessageType.Success);
            }
        }

        /// <summary>
        /// Edits the selected record on tab 0 or inserts a new one on tab 1, each behind its own
        /// action-rights check. Missing rights and an empty grid raise exceptions, which
        /// SaveChanges_Click displays.
        /// </summary>
        private void SaveRecord()
        {

            // Both texts are checked before any business-layer call.
            Utilities.CheckInvalidCharacters(CNT_TYPE_CODE.Text);
            Utilities.CheckInvalidCharacters(CNT_TYPE_TITLE.Text);

            IBLOperations con = SetupBLFactory.GetContractType();
            ContractTypeSchema cnt_Type_Schema = new ContractTypeSchema();
            IEnvelope enve = new Envelope();
            int _result = default(int);
            if (RadTabStrip1.SelectedIndex == 0)
            {
                if (RadGrid1.Items.Count > 0)

                    if (UXUtilities.IsAuthorizedForAction(Request.QueryString["sys"], "9ccefdb5-fb72-4a90-b964-1531517a7357"))
                    {
                        cnt_Type_Schema.ContractTypeID = RadGrid1.SelectedItems[0].Cells[2].Text;

                        // The text box holds the code without its prefix, so an edit puts the
                        // prefix back: prefix "CT" with text " 005 " gives "CT005".
                        if (CodePrefixLength != Convert.ToInt32("0"))
                            cnt_Type_Schema.ContractTypeCode = CodePrefix + CNT_TYPE_CODE.Text.Trim();
                        else
                            cnt_Type_Schema.ContractTypeCode = CNT_TYPE_CODE.Text.Trim();

                        cnt_Type_Schema.ContractTypeTitle = CNT_TYPE_TITLE.Text;

                        enve.SetMaster(cnt_Type_Schema);
                        _result = con.Edit(enve);
                        ViewState["CurrentStatus"] = CurrentStatus.Edit.ToString();
                    }
                    else
                        throw new Exception("Your are not authorize to update record");
                else
                    throw new Exception("No Records to Edit");
            }
            else
            {
                if (UXUtilities.IsAuthorizedForAction(Request.QueryString["sys"], "b9ed5a0a-f199-40ef-a769-9e4ea0807667"))
                {
                    // The scope is completed only when Insert returns a positive result. A zero
                    // result or an exception therefore rolls back any work that enlisted in it.
                    using (System.Transactions.TransactionScope ts = new System.Transactions.TransactionScope())
                    {
                        // Auto-tagging ignores the text box and takes the code from GenerateCode
                        // as returned. Manual entry prepends CodePrefix, which adds nothing when
                        // it is null.
                        if (AutoTag == "true")
                            cnt_Type_Schema.ContractTypeCode = UXUtilities.GenerateCode("SETUP_CONTRACTTYPE","CNT_TYPE_CODE");
                        else
                            cnt_Type_Schema.ContractTypeCode = CodePrefix + CNT_TYPE_CODE.Text.Trim();

                        cnt_Type_Schema.ContractTypeTitle = CNT_TYPE_TITLE.Text.Trim();
                        enve.SetMaster(cnt_Type_Schema);
                        _result = con.Insert(enve);

                        if (_result > 0)
                        {
                            ts.Complete();
                            ts.Dispose();
                        }

                        ts.Dispose();
                    }
                    // Set after the scope is left, whether or not the insert succeeded.
                    ViewState["CurrentStatus"] = CurrentStatus.Insert.ToString();
                }
                else
                    throw new Exception("Your are not authorize to add record");
            }

            // Only exactly one affected record counts as success. The grid is then rebound and, on
            // the add tab with auto-tagging, the placeholder is restored.
            if (_result == 1)
            {

                BindData();
                RadGrid1.DataBind();
                if (RadTabStrip1.SelectedIndex == 1)
                    if (AutoTag == "true")
                        CNT_TYPE_CODE.Text = "Auto";
                imgsuccess.Visible = true;
                imgerror.Visible = false;

                Utilities.SetMessage(lblMessage, "Record saved Successfully.", MessageType.Success);
            }
        }

        /// <summary>
        /// Resets the save and delete buttons, then redraws the menus and groups. M and S go
        /// through int.Parse, so both must be present and numeric.
        /// </summary>
        private void RefreshUrl()
        {
            UXUtilities.Refresh(SaveChanges, Delete);
            UXUtilities.ShowMenus(Master,int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"]));
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));
        }

        /// <summary>
        /// Keeps the code text while auto-tagging, because the box then holds the placeholder
        /// rather than user input.
        /// </summary>
        private void ClearFields()
        {
            if (AutoTag != "true")
                CNT_TYPE_CODE.Text = string.Empty; ;
            CNT_TYPE_TITLE.Text = string.Empty;
        }

        /// <summary>
        /// Reads the first selected row by cell position: 2 is the ID, 3 the full code, 4 the title
        /// and 5 the code without its prefix. These indexes must match the grid's column order.
        /// </summary>
        private void ResetForm()
        {
            CNT_TYPE_ID.Text = RadGrid1.SelectedItems[0].Cells[2].Text;

            if (CodePrefixLength != 0)
                CNT_TYPE_CODE.Text = RadGrid1.SelectedItems[0].Cells[5].Text;
            else
                CNT_TYPE_CODE.Text = RadGrid1.SelectedItems[0].Cells[3].Text;
            CNT_TYPE_TITLE.Text = RadGrid1.SelectedItems[0].Cells[4].Text;
        }

        /// <summary>
        /// A GriFilter app setting of "0" collapses the grid's filter row. Any other value,
        /// including a missing key, makes the filter menu visible.
        /// </summary>
        private void ShowHideFilter()
        {
            string ShowFilter = ConfigurationManager.AppSettings["GriFilter"];
            if (ShowFilter == "0")
            {
                RadGrid1.MasterTableView.IsFilterItemExpanded = false;
            }
            else
                RadGrid1.FilterMenu.Visible = true;
        }
        #endregion
    }
}
