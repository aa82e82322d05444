/*
 * Runs the page for keeping training resource records: a Telerik grid lists every record and a
 * two-tab form edits the selected record (tab 0) or adds a new one (tab 1). On the first request
 * the page checks view permission, reads the code-numbering settings into view state and then
 * binds the grid. Later postbacks rely on those view-state values. Save and delete check action
 * permission, call the training-resource business object, rebind the grid and refresh buttons and
 * menus. When a code prefix is configured, stored codes are split into prefix and suffix for
 * display and joined again on save.
 */
namespace TORSADEX.HR.HRIS.UX
{
    using TORSADEX.HR.HRIS.CORE;
    using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
    using TORSADEX.HR.HRIS.SETUP.CORE;
    using System;
    using System.Configuration;
    using System.Data;
    using System.Transactions;
    using System.Web;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using Telerik.Web.UI;

    /// <summary>
    /// Values that must outlive a postback are kept in ViewState through the properties below.
    /// Values the browser script needs are copied into the hidden inputs.
    /// </summary>
    public class TrainingResource : BaseClass
    {
        protected System.Web.UI.WebControls.Image imgerror;
        protected System.Web.UI.WebControls.Image imgsuccess;
        protected System.Web.UI.WebControls.Label lblMessage;
        /// <summary>
        /// HCode and HName receive the code and title of the first grid row each time the grid
        /// finishes binding.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden HCode;
        protected System.Web.UI.HtmlControls.HtmlInputHidden HName;
        protected System.Web.UI.HtmlControls.HtmlInputHidden HId;
        /// <summary>
        /// Holds the last generated code with the prefix characters removed, as shown in TR_CODE.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden HAutoCode;
        /// <summary>
        /// Set to "1" when the code box is disabled because codes are generated automatically, and
        /// to "0" when the user types the code.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden HEnabledCodeTextBox;
        /// <summary>
        /// HPrefixLength and HCodePrefix carry the prefix settings to the browser; HCodePrefix is
        /// emptied when no prefix is configured.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden HPrefixLength;
        protected System.Web.UI.HtmlControls.HtmlInputHidden HCodePrefix;
        protected Telerik.Web.UI.RadTabStrip RadTabStrip1;
        protected System.Web.UI.WebControls.Label TR_ID;
        protected System.Web.UI.HtmlControls.HtmlImage imgedit;
        protected System.Web.UI.WebControls.LinkButton SaveChanges;
        protected System.Web.UI.HtmlControls.HtmlGenericControl imgdelete1;
        protected System.Web.UI.HtmlControls.HtmlImage imgdelete;
        protected System.Web.UI.WebControls.LinkButton Delete;
        protected Telerik.Web.UI.RadTextBox TR_CODE_PREFIX;
        protected Telerik.Web.UI.RadTextBox TR_CODE;
        protected Telerik.Web.UI.RadTextBox TR_TITLE;
        protected Telerik.Web.UI.RadTextBox TR_ADDRESS;
        protected Telerik.Web.UI.RadTextBox TR_EMAIL;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        protected Telerik.Web.UI.RadTextBox TR_CELLNO;
        protected Telerik.Web.UI.RadTextBox TR_PHONENO;
        protected Telerik.Web.UI.RadTextBox TR_COMPANY;
        protected Telerik.Web.UI.RadTextBox TR_DESIGNATION;
        protected Telerik.Web.UI.RadTextBox TR_QUALIFICATION;
        protected Telerik.Web.UI.RadNumericTextBox TR_EXP;
        protected Telerik.Web.UI.RadCodeBlock RadCodeBlock1;
        protected Telerik.Web.UI.RadAjaxLoadingPanel RadAjaxLoadingPanel5;
        protected Telerik.Web.UI.RadAjaxPanel RadAjaxPanel5;
        protected Telerik.Web.UI.RadGrid RadGrid1;
        private string root = System.Web.VirtualPathUtility.ToAbsolute("~");

        /// <summary>
        /// Full code returned by UXUtilities.GenerateCode, prefix included. It is null until a code
        /// has been generated on this page.
        /// </summary>
        public string Code
        {
            get
            {
                if (ViewState["Code"] != null)
                {
                    string _Code = (string)ViewState["Code"];
                    if (_Code != null)
                        return _Code;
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
        /// Filled only when the configured prefix length is non-zero, so it stays null otherwise.
        /// </summary>
        public string CodePrefix
        {
            get
            {
                if (ViewState["CodePrefix"] != null)
                {
                    string _Code = (string)ViewState["CodePrefix"];
                    if (_Code != null)
                        return _Code;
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
        /// Configured length of a hand-typed code. It is set only when automatic codes are off and
        /// is then used as TR_CODE.MaxLength. It reads 0 when never set.
        /// </summary>
        public int CodeLength
        {
            get
            {
                if (ViewState["CodeLength"] != null)
                {
                    int _CodeLength = (int)ViewState["CodeLength"];
                    if (_CodeLength != 0)
                        return _CodeLength;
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
        /// Compared with the exact string "true" throughout, so any other value, including null
        /// when no parameter row exists, means codes are typed by hand.
        /// </summary>
        public string AutoTag
        {
            get
            {
                if (ViewState["AutoTag"] != null)
                {
                    string _AutoCode = (string)ViewState["AutoTag"];
                    return _AutoCode;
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
        /// Number of leading prefix characters in a stored code; 0 means no prefix. It selects
        /// between the TR_CODE and ACTUALCODE columns and drives the substring and width logic.
        /// </summary>
        public int CodePrefixLength
        {
            get
            {
                if (ViewState["CodePrefixLength"] != null)
                {
                    int _CodeLength = (int)ViewState["CodePrefixLength"];
                    if (_CodeLength != 0)
                        return _CodeLength;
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
        /// All setup happens only on the first request; postbacks do nothing here and depend on
        /// view state and the grid events.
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
                    // The view permission check runs first, so a refusal raises an exception
                    // before anything loads and the catch below shows the message.
                    UXUtilities.CanView(Request.QueryString["sys"], "f0c80c56-9814-4975-9bdb-dc11d655e03f", Request.QueryString.ToString());
                    OnLoad();
                    // CurrentStatus has to exist before the grid binds, because RadGrid1_DataBound
                    // reads it without a null check.
                    ViewState["CurrentStatus"] = CurrentStatus.Insert.ToString();
                    // AutoCodeTag has to run before BindData, because BindData reads
                    // CodePrefixLength to decide whether to fill the ACTUALCODE column.
                    AutoCodeTag();
                    BindData();
                    UXUtilities.Refresh(new LinkButton[] { SaveChanges, Delete });
                    string grifilter = ConfigurationManager.AppSettings["GriFilter"];
                    // A GriFilter setting of "0" collapses the grid's filter row. Any other value,
                    // including a missing setting, shows the filter menu.
                    if (grifilter == "0")
                    {
                        RadGrid1.MasterTableView.IsFilterItemExpanded = false;
                    }
                    else
                    {
                        RadGrid1.FilterMenu.Visible = true;
                    }
                }
                catch (System.Exception ex)
                {
                    string message = Utilities.GetExceptionMessage(ex.Message);
                    if (message != null)
                        Utilities.SetMessage(lblMessage, message, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                }
            }
        }

        /// <summary>
        /// After each bind, selects the first row and copies its code and title into the hidden
        /// fields and, for the Insert, Delete and Edit statuses, into the form. Nothing happens
        /// when the grid is empty.
        /// </summary>
        protected void RadGrid1_DataBound(object sender, System.EventArgs e)
        {
            if (RadGrid1.Items.Count > 0)
            {
                GridDataItem item = RadGrid1.Items[0];
                RadGrid1.Items[0].Selected = true;
                HName.Value = item["TR_TITLE"].Text;
                // With a prefix configured, the ACTUALCODE column holds the code without the
                // prefix, which is what the user edits.
                if (CodePrefixLength != 0)
                    HCode.Value = item["ACTUALCODE"].Text;
                else
                    HCode.Value = item["TR_CODE"].Text;

                // Any of the three statuses set by Page_Load, DeleteRecord and SaveRecord shows
                // the detail tab with the first row. Any other status clears the form and shows
                // the add-new tab.
                if (ViewState["CurrentStatus"].ToString() == CurrentStatus.Insert.ToString() || ViewState["CurrentStatus"].ToString() == CurrentStatus.Delete.ToString() || ViewState["CurrentStatus"].ToString() == CurrentStatus.Edit.ToString())
                {
                    RadTabStrip1.Tabs[0].Selected = true;
                    if (CodePrefixLength != 0)
                        TR_CODE.Text = item["ACTUALCODE"].Text;
                    else
                        TR_CODE.Text = item["TR_CODE"].Text;

                    TR_TITLE.Text = item["TR_TITLE"].Text;
                    CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
                }
                else
                {
                    RadTabStrip1.Tabs[1].Selected = true;
                    TR_ID.Text = string.Empty;
                    TR_CODE.Text = string.Empty;
                    TR_TITLE.Text = string.Empty;
                    CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
                }

                // The prefix box is refilled after every bind whenever a prefix is configured.
                if (!(CodePrefixLength == Convert.ToInt32("0")))
                {
                    TR_CODE_PREFIX.Text = CodePrefix.ToString();
                }
            }
        }

        /// <summary>
        /// Rebinding clears the success and error icons and the message. In automatic mode the code
        /// box is reset to "Auto", and the detail tab is reselected whenever it is enabled.
        /// </summary>
        protected void RadGrid1_NeedDataSource(object source, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
        {
            BindData();
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            if (AutoTag == "true")
                TR_CODE.Text = "Auto";
            if (CodePrefixLength != 0)
                SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
            Utilities.SetMessage(lblMessage, "", MessageType.Success);
            if (RadTabStrip1.Tabs[0].Enabled)
            {
                RadTabStrip1.SelectedIndex = 0;
                CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
            }
        }

        protected void RadGrid1_ItemCreated(object sender, Telerik.Web.UI.GridItemEventArgs e)
        {
            // Only the filter row is touched. Each listed column's filter text box re-runs the
            // grid's Contains filter on every key release through the page script function
            // fireFilterCommand. Each column name must exist in the grid, or the indexer or the
            // null cast fails.
            if (e.Item is GridFilteringItem)
            {
                GridFilteringItem filteringItem = e.Item as GridFilteringItem;
                //FILTER FOR CODE
                TextBox TextBox_TR_CODE = (filteringItem["TR_CODE"].Controls[0] as TextBox);
                TextBox_TR_CODE.Attributes.Add("onkeyup", "fireFilterCommand('TR_CODE','Contains',this, event)");
                //END
                //FILTER FOR TITLE
                GridFilteringItem filteringItem1 = e.Item as GridFilteringItem;
                TextBox TextBox_TR_TITLE = (filteringItem1["TR_TITLE"].Controls[0] as TextBox);
                TextBox_TR_TITLE.Attributes.Add("onkeyup", "fireFilterCommand('TR_TITLE','Contains',this, event)");
                //END
                //FILTER FOR Address
                GridFilteringItem filteringItem2 = e.Item as GridFilteringItem;
                TextBox TextBox_TR_Address = (filteringItem2["TR_ADDRESS"].Controls[0] as TextBox);
                TextBox_TR_Address.Attributes.Add("onkeyup", "fireFilterCommand('TR_ADDRESS','Contains',this, event)");
                //END
                //FILTER FOR EMAIL
                GridFilteringItem filteringItem3 = e.Item as GridFilteringItem;
                TextBox TextBox_TR_EMAIL = (filteringItem3["TR_EMAIL"].Controls[0] as TextBox);
                TextBox_TR_EMAIL.Attributes.Add("onkeyup", "fireFilterCommand('TR_EMAIL','Contains',this, event)");
                //END
                //FILTER FOR CELLNO
                GridFilteringItem filteringItem4 = e.Item as GridFilteringItem;
                TextBox TextBox_TR_CELLNO = (filteringItem4["TR_CELLNO"].Controls[0] as TextBox);
                TextBox_TR_CELLNO.Attributes.Add("onkeyup", "fireFilterCommand('TR_CELLNO','Contains',this, event)");
                //END
                //FILTER FOR PHONENO
                GridFilteringItem filteringItem5 = e.Item as GridFilteringItem;
                TextBox TextBox_TR_PHONENO = (filteringItem5["TR_PHONENO"].Controls[0] as TextBox);
                TextBox_TR_PHONENO.Attributes.Add("onkeyup", "fireFilterCommand('TR_PHONENO','Contains',this, event)");
                //END
                //FILTER FOR COMPANY
                GridFilteringItem filteringItem6 = e.Item as GridFilteringItem;
                TextBox TextBox_TR_COMPANY = (filteringItem6["TR_COMPANY"].Controls[0] as TextBox);
                TextBox_TR_COMPANY.Attributes.Add("onkeyup", "fireFilterCommand('TR_COMPANY','Contains',this, event)");
                //END
                //FILTER FOR DESIGNATION
                GridFilteringItem filteringItem7 = e.Item as GridFilteringItem;
                TextBox TextBox_TR_DESIGNATION = (filteringItem7["TR_DESIGNATION"].Controls[0] as TextBox);
                TextBox_TR_DESIGNATION.Attributes.Add("onkeyup", "fireFilterCommand('TR_DESIGNATION','Contains',this, event)");
                //END
                //FILTER FOR QUALIFICATION
                GridFilteringItem filteringItem8 = e.Item as GridFilteringItem;
                TextBox TextBox_TR_QUALIFICATION = (filteringItem8["TR_QUALIFICATION"].Controls[0] as TextBox);
                TextBox_TR_QUALIFICATION.Attributes.Add("onkeyup", "fireFilterCommand('TR_QUALIFICATION','Contains',this, event)");
                //END
                //FILTER FOR Experience
                GridFilteringItem filteringItem9 = e.Item as GridFilteringItem;
                TextBox TextBox_TR_EXP = (filteringItem9["TR_EXP"].Controls[0] as TextBox);
                TextBox_TR_EXP.Attributes.Add("onkeyup", "fireFilterCommand('TR_EXP','Contains',this, event)");
                //END
            }
        }

        /// <summary>
        /// Deletes the selected record when the grid has rows and the user may delete. It then
        /// shows the new selection or, when the last row is gone, an empty form.
        /// </summary>
        protected void Delete_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (RadGrid1.Items.Count > 0)
                {
                    if (UXUtilities.IsAuthorizedForAction(Request.QueryString["sys"], "cac390f3-0d91-4bc2-a766-9ef2c9a8d386"))
                    {
                        DeleteRecord();
                        // DeleteRecord has already rebound the grid, so this count is the number
                        // of rows left after the delete.
                        if (RadGrid1.Items.Count > 0)
                            ResetForm();
                        else
                        {
                            ClearFields();
                            if (AutoTag == "true")
                                TR_CODE.Text = "Auto";
                        }

                        RefreshUrl();
                    }
                    else
                        throw new System.Exception("Your are not authorize to delete record");
                }
                else
                    Utilities.SetMessage(lblMessage, "No records to delete.", MessageType.Error);
            }
            catch (System.Exception ex)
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
                // The prefix box width is not kept by this page across postbacks, so it is set
                // again on success and on failure.
                if (CodePrefixLength != 0)
                    SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
            }
        }

        /// <summary>
        /// Any exception from SaveRecord, including validation and permission failures, is turned
        /// into the error message. The buttons are restored to match the tab the user was on.
        /// </summary>
        protected void SaveChanges_Click(object sender, System.EventArgs e)
        {
            try
            {
                SaveRecord();
                RefreshUrl();
            }
            catch (System.Exception ex)
            {
                // Tab 1 is the add-new form and tab 0 the detail form, so the buttons go back to
                // the state that fits the active tab.
                if (RadTabStrip1.SelectedIndex == 1)
                    CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
                else
                    CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
                string message = Utilities.GetExceptionMessage(ex.Message);
                if (message != null)
                    Utilities.SetMessage(lblMessage, message, MessageType.Error);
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
        /// Reads the first row of the SETUP_TRAININGRESOURCE installation parameters. If the table
        /// is null or empty, nothing is set, leaving AutoTag null and CodePrefixLength 0, so codes
        /// are typed by hand without a prefix.
        /// </summary>
        private void AutoCodeTag()
        {
            DataTable paramTable = UXUtilities.GetInstallationParameter("SETUP_TRAININGRESOURCE");
            if (paramTable != null)
            {
                if (paramTable.Rows.Count > 0)
                {
                    AutoTag = paramTable.Rows[0]["AUTOTAG"].ToString();
                    // Convert.ToInt32 throws when PREFIXLENGTH is DBNull or not numeric, and
                    // Page_Load's catch then reports the error.
                    CodePrefixLength = Convert.ToInt32(paramTable.Rows[0]["PREFIXLENGTH"]);

                    if (AutoTag == "true")
                    {
                        if (CodePrefixLength != 0)
                        {
                            CodePrefix = paramTable.Rows[0]["PREFIX"].ToString();
                            HPrefixLength.Value = CodePrefixLength.ToString();
                            HCodePrefix.Value = CodePrefix.ToString();
                            SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                            TR_CODE_PREFIX.Text = HCodePrefix.Value;
                        }
                        else
                        {
                            HCodePrefix.Value = string.Empty;
                            TR_CODE_PREFIX.Visible = false;
                        }

                        // In automatic mode the code box is locked and shows "Auto". The real code
                        // is generated only at insert time inside SaveRecord.
                        TR_CODE.Enabled = false;
                        TR_CODE.Text = "Auto";
                        HEnabledCodeTextBox.Value = "1";
                    }
                    else
                    {
                        if (CodePrefixLength != 0)
                        {
                            CodePrefix = paramTable.Rows[0]["PREFIX"].ToString();
                            HCodePrefix.Value = CodePrefix.ToString();
                            HPrefixLength.Value = CodePrefixLength.ToString();
                            SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                            TR_CODE_PREFIX.Text = HCodePrefix.Value;
                        }
                        else
                        {
                            HCodePrefix.Value = string.Empty;
                            TR_CODE_PREFIX.Visible = false;
                        }

                        // Only the manual mode reads LENGTH, so CodeLength stays 0 in automatic
                        // mode.
                        CodeLength = Convert.ToInt32(paramTable.Rows[0]["LENGTH"]);
                        TR_CODE.MaxLength = CodeLength;
                        HEnabledCodeTextBox.Value = "0";
                    }
                }
            }
        }

        /// <summary>
        /// Sizes the prefix box at 10 pixels per character for prefixes of 1 to 4 characters, for
        /// example 3 gives 30 pixels. Any other length leaves the width as it is.
        /// </summary>
        private void SetCodePrefixWidth(int _CodePrefixLength)
        {
            switch (_CodePrefixLength)
            {
                case 1:
                    TR_CODE_PREFIX.Width = Unit.Pixel(10);
                    break;

                case 2:
                    TR_CODE_PREFIX.Width = Unit.Pixel(20);
                    break;

                case 3:
                    TR_CODE_PREFIX.Width = Unit.Pixel(30);
                    break;

                case 4:
                    TR_CODE_PREFIX.Width = Unit.Pixel(40);
                    break;
            }
        }

        /// <summary>
        /// Acts only when the add-new tab is active and codes are automatic. It asks for the next
        /// code and shows it without its prefix in the locked code box.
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
                        Code = UXUtilities.GenerateCode("SETUP_TRAININGRESOURCE", "TR_CODE");
                        // GenerateCode returns the code with its prefix, so with a prefix length
                        // of 3 a code "TRN0012" is shown as "0012". A generated code shorter than
                        // the prefix length makes Substring throw.
                        HAutoCode.Value = Code.Substring(Convert.ToInt32(HPrefixLength.Value));
                        TR_CODE.Text = HAutoCode.Value;
                        SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                    }
                    else
                    {
                        Code = UXUtilities.GenerateCode("SETUP_TRAININGRESOURCE", "TR_CODE");
                        HAutoCode.Value = Code.ToString();
                        TR_CODE.Text = HAutoCode.Value;
                    }

                    TR_CODE.Enabled = false;
                    HEnabledCodeTextBox.Value = "1";
                }
            }
        }

        /// <summary>
        /// Same code generation as GenerateNewCodeAfterAdd, but it runs whatever tab is selected.
        /// </summary>
        private void GenerateNewCodeAfterDelete()
        {
            if (AutoTag == "true")
            {
                if (CodePrefixLength != 0)
                {
                    HPrefixLength.Value = CodePrefixLength.ToString();
                    Code = UXUtilities.GenerateCode("SETUP_TRAININGRESOURCE", "TR_CODE");
                    HAutoCode.Value = Code.Substring(Convert.ToInt32(HPrefixLength.Value));
                    TR_CODE.Text = HAutoCode.Value;
                    SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                }
                else
                {
                    Code = UXUtilities.GenerateCode("SETUP_TRAININGRESOURCE", "TR_CODE");
                    HAutoCode.Value = Code.ToString();
                    TR_CODE.Text = HAutoCode.Value;
                }

                TR_CODE.Enabled = false;
                HEnabledCodeTextBox.Value = "1";
            }
        }

        /// <summary>
        /// Loads every record regardless of status into the grid's data source without calling
        /// DataBind. The tab and button state is set from whether any rows came back.
        /// </summary>
        private void BindData()
        {
            IBLOperations bl = SetupBLFactory.GetTrainingResource();
            IEnvelope result = new Envelope();
            DataSet ds = (DataSet)bl.GetAll(RecordStatus.All).GetMaster();
            RadGrid1.DataSource = ds;
            // With no records there is nothing to edit, so the detail tab is disabled and the
            // add-new tab and its buttons are shown.
            if (ds.Tables[0].Rows.Count == 0)
            {
                RadTabStrip1.Tabs[0].Enabled = false;
                RadTabStrip1.Tabs[1].Selected = true;
                CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
            }
            else
            {
                // The extra column is filled only when a prefix is configured, so every read of
                // ACTUALCODE elsewhere is guarded by the same CodePrefixLength check.
                ds.Tables[0].Columns.Add("ACTUALCODE");
                if (CodePrefixLength != 0)
                {
                    // Strips the prefix from each stored code, for example "TRN0005" with prefix
                    // length 3 gives "0005". Every stored TR_CODE must be at least
                    // CodePrefixLength characters long, or Substring throws.
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        if (CodePrefixLength.ToString() != "0")
                            dr["ACTUALCODE"] = dr["TR_CODE"].ToString().Substring(Convert.ToInt32(CodePrefixLength));
                    }
                }

                RadTabStrip1.Tabs[0].Enabled = true;
                RadTabStrip1.Tabs[0].Selected = true;
                CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
            }
        }

        /// <summary>
        /// Sets the master page title, makes the content column visible, builds the menus and
        /// preselects the first grid row before the first bind.
        /// </summary>
        private void OnLoad()
        {
            HtmlGenericControl content = (HtmlGenericControl)Master.FindControl("contenttitle");
            content.InnerText = "Training Resource";
            HtmlGenericControl contentcolumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
            contentcolumn.Visible = true;
            // int.Parse needs the S query value to be present and numeric. Otherwise it throws and
            // Page_Load reports the error.
            UXUtilities.ShowMenus(Master, 3, (int.Parse(Request.QueryString["S"].ToString())), 6);
            UXUtilities.ShowGroups(Master, 3);
            Utilities.SetMessage(lblMessage, "", MessageType.Success);
            int[] indx = new int[] { 0 };
            RadGrid1.SelectedIndexes.Add(indx);
        }

        /// <summary>
        /// Removes the selected record through the business object and rebinds the grid. It reports
        /// success only when Remove returns exactly 1; any other result leaves the page and the
        /// message unchanged.
        /// </summary>
        private void DeleteRecord()
        {
            IBLOperations bl = SetupBLFactory.GetTrainingResource();
            IEnvelope result = new Envelope();
            // Cell 2 of the selected row is the value passed as the record identifier, the same
            // cell SaveRecord uses as TrainingResourceID.
            result.SetMaster(RadGrid1.SelectedItems[0].Cells[2].Text);
            int success = bl.Remove(result);
            if (success == 1)
            {
                // The status is set before rebinding so that RadGrid1_DataBound puts the new first
                // row into the detail form.
                ViewState["CurrentStatus"] = CurrentStatus.Delete.ToString();
                BindData();
                RadGrid1.DataBind();
                imgsuccess.Visible = true;
                imgerror.Visible = false;
                Utilities.SetMessage(lblMessage, "Record deleted succussfully.", MessageType.Success);
            }
        }

        /// <summary>
        /// Validates code and title first, so invalid characters stop the save before any write.
        /// The selected tab then decides between editing the selected record (tab 0) and inserting
        /// a new one (any other tab).
        /// </summary>
        private void SaveRecord()
        {
            Utilities.CheckInvalidCharacters(TR_CODE.Text);
            Utilities.CheckInvalidCharacters(TR_TITLE.Text);
            IBLOperations bl = SetupBLFactory.GetTrainingResource();
            TrainingResourceSchema _TrainingResourceSchema = new TrainingResourceSchema();
            IEnvelope result = new Envelope();
            int success = 0;
            if (RadTabStrip1.SelectedIndex == 0)
            {
                if (RadGrid1.Items.Count > 0)
                {
                    if (UXUtilities.IsAuthorizedForAction(Request.QueryString["sys"], "441490d3-29fe-48dd-90df-c448d8ffc34c"))
                    {
                        _TrainingResourceSchema.TrainingResourceID = RadGrid1.SelectedItems[0].Cells[2].Text;
                        // The prefix is joined back on, so with prefix "TRN" and the box showing
                        // "0005" the saved code is "TRN0005".
                        if (!(CodePrefixLength == Convert.ToInt32("0")))
                            _TrainingResourceSchema.TrainingResourceCode = CodePrefix + TR_CODE.Text.Trim();
                        else
                            _TrainingResourceSchema.TrainingResourceCode = TR_CODE.Text.Trim();

                        _TrainingResourceSchema.TrainingResourceTitle = TR_TITLE.Text.Trim();
                        _TrainingResourceSchema.Address = TR_ADDRESS.Text.Trim();
                        _TrainingResourceSchema.Email = TR_EMAIL.Text.Trim();
                        _TrainingResourceSchema.CellNO = TR_CELLNO.Text.Trim();
                        _TrainingResourceSchema.PhoneNo = TR_PHONENO.Text.Trim();
                        _TrainingResourceSchema.CompanyOrInstitute = TR_COMPANY.Text.Trim();
                        _TrainingResourceSchema.Designation = TR_DESIGNATION.Text.Trim();
                        _TrainingResourceSchema.Qualification = TR_QUALIFICATION.Text.Trim();

                        if (!string.IsNullOrEmpty(TR_EXP.Text))
                            _TrainingResourceSchema.NofoExperience = (float)Convert.ToDouble(TR_EXP.Text);

                        result.SetMaster(_TrainingResourceSchema);
                        success = bl.Edit(result);
                        ViewState["CurrentStatus"] = CurrentStatus.Edit.ToString();
                    }
                    else
                        throw new System.Exception("Your are not authorize to update record");
                }
                else
                {
                    throw new System.Exception("No Records to Edit");
                }
            }
            else
            {
                // The insert runs inside a TransactionScope. Work enlisted in the scope is
                // committed only when Insert reports success.
                if (UXUtilities.IsAuthorizedForAction(Request.QueryString["sys"], "ba1574d5-8407-4418-9a3f-13bf3ae6fa16"))
                {
                    #region Transaction Scope

                    using (TransactionScope ts = new TransactionScope())
                    {
                        // In automatic mode the typed text is ignored and a fresh code is
                        // generated. Otherwise the prefix is prepended; with no prefix CodePrefix
                        // is null, and C# string concatenation treats null as empty, so only the
                        // typed code is saved.
                        if (AutoTag == "true")
                            _TrainingResourceSchema.TrainingResourceCode = UXUtilities.GenerateCode("SETUP_TRAININGRESOURCE", "TR_CODE");
                        else
                            _TrainingResourceSchema.TrainingResourceCode = CodePrefix + TR_CODE.Text.Trim();

                        _TrainingResourceSchema.Address = TR_ADDRESS.Text.Trim();
                        _TrainingResourceSchema.Email = TR_EMAIL.Text.Trim();
                        _TrainingResourceSchema.CellNO = TR_CELLNO.Text.Trim();
                        _TrainingResourceSchema.PhoneNo = TR_PHONENO.Text.Trim();
                        _TrainingResourceSchema.CompanyOrInstitute = TR_COMPANY.Text.Trim();
                        _TrainingResourceSchema.Designation = TR_DESIGNATION.Text.Trim();
                        _TrainingResourceSchema.Qualification = TR_QUALIFICATION.Text.Trim();
                        _TrainingResourceSchema.TrainingResourceTitle = TR_TITLE.Text.Trim();

                        if (!string.IsNullOrEmpty(TR_EXP.Text))
                            _TrainingResourceSchema.NofoExperience = (float)Convert.ToDouble(TR_EXP.Text);

                        result.SetMaster(_TrainingResourceSchema);
                        success = bl.Insert(result);
                        // Without Complete, disposing the scope rolls back the enlisted work.
                        if (success > 0)
                        {
                            ts.Complete();
                            ts.Dispose();
                        }
                        ts.Dispose();
                    } 
                    #endregion
                    ViewState["CurrentStatus"] = CurrentStatus.Insert.ToString();
                }
                else
                    throw new System.Exception("Your are not authorize to add record");
            }

            // Only a result of exactly 1 refreshes the grid and shows the success message. Other
            // results leave the form as the user left it.
            if (success == 1)
            {
                BindData();
                RadGrid1.DataBind();
                if (RadTabStrip1.SelectedIndex == 1)
                    if (AutoTag == "true")
                        TR_CODE.Text = "Auto";

                imgsuccess.Visible = true;
                imgerror.Visible = false;
                Utilities.SetMessage(lblMessage, "Record saved succussfully.", MessageType.Success);
            }
        }

        /// <summary>
        /// Restores the Save and Delete buttons and rebuilds menus and groups from the M and S
        /// query values. Both must be numeric, or int.Parse throws.
        /// </summary>
        private void RefreshUrl()
        {
            UXUtilities.Refresh(new LinkButton[] { SaveChanges, Delete });
            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"]));
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));
        }

        /// <summary>
        /// In automatic mode the code box keeps its content, because the caller then sets it to
        /// "Auto".
        /// </summary>
        private void ClearFields()
        {
            if (AutoTag != "true")
                TR_CODE.Text = string.Empty;
            TR_TITLE.Text = "";
        }

        /// <summary>
        /// Refills the form from the selected row after a delete: cell 2 is the identifier, cell 3
        /// the stored code, cell 5 the code without prefix and cell 4 the title.
        /// </summary>
        private void ResetForm()
        {
            TR_ID.Text = RadGrid1.SelectedItems[0].Cells[2].Text;
            if (CodePrefixLength != 0)
                TR_CODE.Text = RadGrid1.SelectedItems[0].Cells[5].Text;
            else
                TR_CODE.Text = RadGrid1.SelectedItems[0].Cells[3].Text;

            TR_TITLE.Text = RadGrid1.SelectedItems[0].Cells[4].Text;
        }
    }
}
