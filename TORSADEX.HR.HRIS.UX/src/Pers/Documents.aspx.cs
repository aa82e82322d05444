/*
 * Maintains document definitions, each a code and a title, through a grid paired with a details
 * tab and an add tab. The first request checks view rights, loads the code settings in AutoCodeTag
 * and binds the grid. Saving edits or inserts according to the selected tab, and deleting removes
 * the selected row unless another record refers to it. AutoTag, CodePrefix, CodePrefixLength and
 * CurrentStatus live in ViewState so that later postbacks and RadGrid1_DataBound can read them.
 * Stored codes include the prefix, while the form shows them without it through a computed
 * ACTUALCODE column and adds the prefix back on save.
 */
namespace TORSADEX.HR.HRIS.UX.Pers
{
    using CORE = TORSADEX.HR.HRIS.CORE;
    using BusinessLogic = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
    using System;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using System.Data;
    using TORSADEX.HR.HRIS.CORE;
    using Telerik.Web.UI;
    using System.Configuration;
    using TORSADEX.HR.HRIS.SETUP.CORE.SchemaClasses;
    using System.Transactions;

    public partial class Documents : System.Web.UI.Page
    {
        /// <summary>
        /// Code generated by AutoCodeTag when auto-coding is on and no prefix is set; it is kept in
        /// ViewState so it survives postbacks, and it is null until then.
        /// </summary>
        public string Code
        {
            get { if (ViewState["Code"] != null) return (string)ViewState["Code"]; return null; }
            set { ViewState["Code"] = value; }
        }

        public string CodePrefix
        {
            get { if (ViewState["CodePrefix"] != null) return (string)ViewState["CodePrefix"]; return null; }
            set { ViewState["CodePrefix"] = value; }
        }

        /// <summary>
        /// Maximum length of a typed code, set only when auto-coding is off; it reads 0 when it was
        /// never set.
        /// </summary>
        public int CodeLength
        {
            get { if (ViewState["CodeLength"] != null) return (int)ViewState["CodeLength"]; return 0; }
            set { ViewState["CodeLength"] = value; }
        }

        /// <summary>
        /// Holds the AUTOTAG parameter as text; every check compares it with the exact string
        /// "true", so any other value, or null, means codes are typed by hand.
        /// </summary>
        public string AutoTag
        {
            get { if (ViewState["AutoTag"] != null) return (string)ViewState["AutoTag"]; return null; }
            set { ViewState["AutoTag"] = value; }
        }

        /// <summary>
        /// Number of prefix characters at the start of each stored code; 0 means no prefix, and
        /// this value decides whether the form shows codes from ACTUALCODE or from DOCUMENT_CODE.
        /// </summary>
        public int CodePrefixLength
        {
            get { if (ViewState["CodePrefixLength"] != null) return (int)ViewState["CodePrefixLength"]; return 0; }
            set { ViewState["CodePrefixLength"] = value; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Setup runs only on the first request; postbacks rely on ViewState and on the grid's
            // own events.
            if (this.Page.IsPostBack)
            { }
            else
            {
                try
                {
                    UXUtilities.CanView(Request.QueryString["sys"], "0cfe4809-f138-43b6-bb5e-278b19efe1a2", Request.QueryString.ToString());
                    OnLoad();
                    // RadGrid1_DataBound reads CurrentStatus, so it must be set before the grid
                    // binds; PageLoad makes that handler show the first row in the details tab.
                    ViewState["CurrentStatus"] = CORE.CurrentStatus.PageLoad.ToString();
                    // AutoCodeTag must run before BindData, because BindData reads
                    // CodePrefixLength to decide whether to fill the ACTUALCODE column.
                    this.AutoCodeTag();
                    this.BindData();
                    UXUtilities.Refresh(new[] { SaveChanges, Delete });

                    // Disabling Filter Option in the Grid
                    String GriFilter = ConfigurationManager.AppSettings["GriFilter"];

                    // A GriFilter value of "0" collapses the grid's filter row; any other value,
                    // including a missing setting, shows the filter menu instead.
                    if (GriFilter == "0")
                    {
                        this.RadGrid1.MasterTableView.IsFilterItemExpanded = false;
                    }
                    else
                    {
                        RadGrid1.FilterMenu.Visible = true;
                    }
                }
                catch (Exception exc)
                {
                    // Prefers the text that GetExceptionMessage returns for the error and falls
                    // back to the raw exception message when it returns null; the other handlers
                    // follow the same pattern.
                    string message = CORE.Utilities.GetExceptionMessage(exc.Message);
                    if (message != null)
                        CORE.Utilities.SetMessage(lblMessage, message, CORE.MessageType.Error);
                    else
                        CORE.Utilities.SetMessage(lblMessage, exc.Message, CORE.MessageType.Error);
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                }
            }
        }

        protected void SaveChanges_Click(object sender, EventArgs e)
        {
            try
            {
                this.saveRecord();
                // Menus and buttons are redrawn only after a save attempt that did not throw; on
                // an exception the catch below shows the error instead.
                this.RefreshUrl();
            }
            catch (Exception exc)
            {
                string message = CORE.Utilities.GetExceptionMessage(exc.Message);
                if (message != null)
                    CORE.Utilities.SetMessage(lblMessage, message, CORE.MessageType.Error);
                else
                    CORE.Utilities.SetMessage(lblMessage, exc.Message, CORE.MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        protected void Delete_Click(object sender, EventArgs e)
        {
            try
            {
                try
                {
                    if (RadGrid1.Items.Count > 0)
                    {
                        // Cells[3] holds the stored DOCUMENT_CODE with its prefix; a result of 1
                        // from RecordDoesExist means the code is still referenced, so the delete
                        // is refused.
                        if (CommonMethods.RecordDoesExist("DOCUMENT_CODE", RadGrid1.SelectedItems[0].Cells[3].Text) == 1)
                            CORE.Utilities.SetMessage(lblMessage, "This record cannot be deleted due to dependency", CORE.MessageType.Error);
                        else
                            this.DeleteRecord();
                        // If rows remain, the form is refilled from the selected row; otherwise
                        // the fields are cleared and, under auto-coding, the code box shows "Auto"
                        // and is locked.
                        if (this.RadGrid1.Items.Count > 0)
                            this.ResetForm();
                        else
                        {
                            this.ClearFields();

                            if (this.AutoTag == "true")
                                this.DOCUMENT_CODE.Enabled = false;
                            else
                                this.DOCUMENT_CODE.Enabled = true;

                            if (this.AutoTag == "true")
                                this.DOCUMENT_CODE.Text = "Auto";
                        }
                        this.RefreshUrl();
                    }
                    else
                        CORE.Utilities.SetMessage(lblMessage, "No records to delete.", CORE.MessageType.Error);
                }
                catch (Exception exc)
                {
                    // A failed delete still redraws the menus; the return below still passes
                    // through the finally block.
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                    string message = CORE.Utilities.GetExceptionMessage(exc.Message);
                    if (message != null)
                        CORE.Utilities.SetMessage(lblMessage, message, CORE.MessageType.Error);
                    else
                        CORE.Utilities.SetMessage(lblMessage, exc.Message, CORE.MessageType.Error);

                    this.RefreshUrl();
                    return;

                }
            }
            finally
            {
                // Runs on every path, including the early return from the catch, so the prefix box
                // keeps its width after the postback.
                if (this.CodePrefixLength != 0)
                    SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
            }

        }

        #region PRIVATE METHODS

        /// <summary>
        /// Runs after each bind, selects the first row and copies its title and displayed code into
        /// the HName and HCode hidden fields.
        /// </summary>
        protected void RadGrid1_DataBound(object sender, EventArgs e)
        {
            try
            {

                if (RadGrid1.Items.Count > 0)
                {
                    GridDataItem dataItem = RadGrid1.Items[0];

                    RadGrid1.Items[0].Selected = true;

                    HName.Value = dataItem["DOCUMENT_TITLE"].Text;

                    // With a prefix, HCode takes ACTUALCODE, the code without its prefix, so that
                    // it matches what the code text box shows.
                    if (CodePrefixLength != 0)
                        HCode.Value = dataItem["ACTUALCODE"].Text;
                    else
                        HCode.Value = dataItem["DOCUMENT_CODE"].Text;

                    // PageLoad, Delete or Edit load the first row into the details tab with the
                    // code box locked; any other status, such as Insert after a new record is
                    // saved, shows a blank add form instead.
                    if (this.ViewState["CurrentStatus"].ToString() == CORE.CurrentStatus.PageLoad.ToString()
                        || this.ViewState["CurrentStatus"].ToString() == CORE.CurrentStatus.Delete.ToString()
                        || this.ViewState["CurrentStatus"].ToString() == CORE.CurrentStatus.Edit.ToString())
                    {
                        RadTabStrip1.Tabs[0].Selected = true;

                        if (CodePrefixLength != 0)
                            DOCUMENT_CODE.Text = dataItem["ACTUALCODE"].Text;
                        else
                            DOCUMENT_CODE.Text = dataItem["DOCUMENT_CODE"].Text;

                        DOCUMENT_TITLE.Text = dataItem["DOCUMENT_TITLE"].Text;

                        this.DOCUMENT_CODE.Enabled = false;

                        CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
                    }
                    else
                    {
                        RadTabStrip1.Tabs[1].Selected = true;

                        DOCUMENT_ID.Text = string.Empty;

                        DOCUMENT_CODE.Text = string.Empty;

                        DOCUMENT_TITLE.Text = string.Empty;

                        this.DOCUMENT_CODE.Enabled = true;

                        CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
                    }

                    // The prefix box shows CodePrefix whenever a prefix length is configured, in
                    // both branches above.
                    if (CodePrefixLength != Convert.ToInt32("0"))
                    {
                        DOCUMENT_CODE_PREFIX.Text = CodePrefix.ToString();
                    }

                }
            }
            catch (Exception exc)
            {
                string message = CORE.Utilities.GetExceptionMessage(exc.Message);
                if (message != null)
                    CORE.Utilities.SetMessage(lblMessage, message, CORE.MessageType.Error);
                else
                    CORE.Utilities.SetMessage(lblMessage, exc.Message, CORE.MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        /// <summary>
        /// Rebinds the grid whenever it asks for data, clears the status icons and message, and
        /// returns to the details tab when that tab is available.
        /// </summary>
        protected void RadGrid1_NeedDataSource(object sender, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
        {
            this.BindData();

            imgsuccess.Visible = false;
            imgerror.Visible = false;

            // Restores the "Auto" placeholder in the code box under auto-coding.
            if (AutoTag == "true")
                this.DOCUMENT_CODE.Text = "Auto";
            CORE.Utilities.SetMessage(lblMessage, "", CORE.MessageType.Success);

            // BindData disables tab 0 when there are no records, and in that case the add tab
            // stays selected.
            if (RadTabStrip1.Tabs[0].Enabled)
            {
                RadTabStrip1.SelectedIndex = 0;
                CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
            }
        }

        /// <summary>
        /// Sets the master page's title text and shows the content column, menus and groups; the S
        /// query value must be an integer or int.Parse throws and Page_Load reports the error.
        /// </summary>
        private void OnLoad()
        {
            HtmlGenericControl contenttitle;
            contenttitle = (HtmlGenericControl)Master.FindControl("contenttitle");
            contenttitle.InnerText = "Documents";
            HtmlGenericControl contentcolumn;
            contentcolumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
            contentcolumn.Visible = true;
            UXUtilities.ShowMenus(Master, 5, int.Parse(Request.QueryString["S"].ToString()), 24);
            UXUtilities.ShowGroups(Master, 5);
            CORE.Utilities.SetMessage(lblMessage, "", CORE.MessageType.Success);

        }

        /// <summary>
        /// Reads the first row of the SETUP_DOCUMENTS installation parameters and picks one of four
        /// modes from AUTOTAG and PREFIXLENGTH. If the table is null or empty nothing is set, so
        /// AutoTag stays null and CodePrefixLength stays 0, which means typed codes with no prefix.
        /// HEnabledCodeTextBox records the mode for the page as "1" for auto-coding and "0" for
        /// typed codes.
        /// </summary>
        private void AutoCodeTag()
        {
            DataTable param = UXUtilities.GetInstallationParameter("SETUP_DOCUMENTS");
            if (param != null)
            {
                if (param.Rows.Count > 0)
                {
                    AutoTag = param.Rows[0]["AUTOTAG"].ToString();
                    // A DBNull prefix length counts as 0, which means no prefix.
                    CodePrefixLength = param.Rows[0]["PREFIXLENGTH"] == DBNull.Value ? 0 : Convert.ToInt32(param.Rows[0]["PREFIXLENGTH"]);

                    if (this.AutoTag == "true")
                    {
                        // Auto-coding with a prefix shows only the prefix here; the full code is
                        // generated when the record is inserted.
                        if (CodePrefixLength != 0)
                        {
                            CodePrefix = param.Rows[0]["PREFIX"].ToString();

                            HPrefixLength.Value = CodePrefixLength.ToString();
                            HCodePrefix.Value = CodePrefix.ToString();
                            SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                            this.DOCUMENT_CODE_PREFIX.Text = HCodePrefix.Value;
                        }
                        else
                        {
                            // Auto-coding without a prefix generates a code now, keeps it in Code
                            // and HAutoCode, and hides the unused prefix box.
                            Code = UXUtilities.GenerateCode("SETUP_DOCUMENTS", "DOCUMENT_CODE");
                            HAutoCode.Value = Code.ToString();
                            HCodePrefix.Value = string.Empty;
                            this.DOCUMENT_CODE_PREFIX.Visible = false;
                        }

                        this.DOCUMENT_CODE.Enabled = false;
                        // "Auto" is only a placeholder; on insert saveRecord ignores the box and
                        // asks GenerateCode for the real code.
                        this.DOCUMENT_CODE.Text = "Auto";
                        HEnabledCodeTextBox.Value = "1";
                    }
                    else
                    {
                        if (CodePrefixLength != 0)
                        {
                            CodePrefix = param.Rows[0]["PREFIX"].ToString();
                            HCodePrefix.Value = CodePrefix.ToString();
                            HPrefixLength.Value = CodePrefixLength.ToString();
                            SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                            this.DOCUMENT_CODE_PREFIX.Text = HCodePrefix.Value;
                        }
                        else
                        {
                            HCodePrefix.Value = string.Empty;
                            this.DOCUMENT_CODE_PREFIX.Visible = false;
                        }

                        // Only typed codes are limited in length, with the LENGTH parameter as the
                        // text box maximum.
                        this.CodeLength = Convert.ToInt32(param.Rows[0]["LENGTH"]);
                        this.DOCUMENT_CODE.MaxLength = this.CodeLength;
                        HEnabledCodeTextBox.Value = "0";
                    }
                }
            }
        }

        /// <summary>
        /// Sets the prefix box to ten units per prefix character, so a length of 3 gives 30;
        /// lengths outside 1 to 4 leave the width unchanged.
        /// </summary>
        private void SetCodePrefixWidth(int _CodePrefixLength)
        {
            switch (_CodePrefixLength)
            {
                case 1:
                    DOCUMENT_CODE_PREFIX.Width = 10;
                    break;

                case 2:
                    DOCUMENT_CODE_PREFIX.Width = 20;
                    break;

                case 3:
                    DOCUMENT_CODE_PREFIX.Width = 30;
                    break;

                case 4:
                    DOCUMENT_CODE_PREFIX.Width = 40;
                    break;
            }
        }

        /// <summary>
        /// Loads active documents into the grid. An empty result disables the details tab and
        /// switches to add mode. Otherwise an ACTUALCODE column is added and, when a prefix is set,
        /// filled with each code minus its first CodePrefixLength characters, so a length of 2
        /// turns "DC015" into "015".
        /// </summary>
        private void BindData()
        {
            CORE.IBLOperations iOps = BusinessLogic.SetupBLFactory.GetDocuments();
            DataSet ds = (DataSet)iOps.GetAll(RecordStatus.Active).GetMaster();

            RadGrid1.DataSource = ds.Tables[0];

            if (ds.Tables[0].Rows.Count == 0)
            {
                RadTabStrip1.Tabs[0].Enabled = false;
                this.RadTabStrip1.Tabs[1].Selected = true;
                CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
            }
            else
            {
                ds.Tables[0].Columns.Add("ACTUALCODE");
                if (CodePrefixLength != 0)
                {

                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        if (CodePrefixLength.ToString() != "0")
                            dr["ACTUALCODE"] = dr["DOCUMENT_CODE"].ToString().Substring(Convert.ToInt32(CodePrefixLength));
                    }
                }

                RadTabStrip1.Tabs[0].Enabled = true;
                RadTabStrip1.Tabs[0].Selected = true;
                CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
            }
        }

        /// <summary>
        /// Validates both fields, then edits when the details tab is selected and inserts
        /// otherwise. Only a result of exactly 1 rebinds the grid and shows the success message;
        /// any other result leaves the form as it was, with no message.
        /// </summary>
        private void saveRecord()
        {
            CORE.Utilities.CheckInvalidCharacters(this.DOCUMENT_CODE.Text);
            CORE.Utilities.CheckInvalidCharacters(this.DOCUMENT_TITLE.Text);


            CORE.IBLOperations iOps = BusinessLogic.SetupBLFactory.GetDocuments();
            DocumentSchema Schema = new DocumentSchema();
            CORE.IEnvelope iEnv = new CORE.Envelope();
            int result = 0;

            if (RadTabStrip1.SelectedIndex == 0)
            {
                if (RadGrid1.Items.Count > 0)
                {
                    #region EDIT

                    // Cells[2] holds the DOCUMENT_ID of the selected row, which identifies the
                    // record to update.
                    Schema.DOCUMENT_ID = RadGrid1.SelectedItems[0].Cells[2].Text;

                    // The text box shows the code without its prefix, so the prefix is put back
                    // before storing; prefix "DC" and typed "015" give "DC015".
                    if (CodePrefixLength != Convert.ToInt32("0"))
                        Schema.DOCUMENT_CODE = CodePrefix + this.DOCUMENT_CODE.Text.Trim();
                    else
                        Schema.DOCUMENT_CODE = this.DOCUMENT_CODE.Text.Trim();

                    Schema.DOCUMENT_TITLE = this.DOCUMENT_TITLE.Text.Trim();

                    iEnv.SetMaster(Schema);
                    result = iOps.Edit(iEnv);

                    this.ViewState["CurrentStatus"] = CORE.CurrentStatus.Edit.ToString();

                    #endregion
                }
                else
                    throw new Exception("No Records to Edit");
            }
            else
            {
                // Code generation and the insert share one transaction scope, which is completed
                // only when Insert reports more than zero rows; otherwise leaving the scope rolls
                // the work back.
                using (TransactionScope txtScope = new TransactionScope())
                {
                    if (this.AutoTag == "true")
                        Schema.DOCUMENT_CODE = UXUtilities.GenerateCode("SETUP_DOCUMENTS", "DOCUMENT_CODE");
                    else
                        Schema.DOCUMENT_CODE = CodePrefix + this.DOCUMENT_CODE.Text.Trim();

                    Schema.DOCUMENT_TITLE = this.DOCUMENT_TITLE.Text.Trim();

                    iEnv.SetMaster(Schema);

                    result = iOps.Insert(iEnv);
                    if (result > 0)
                    {
                        txtScope.Complete();
                        txtScope.Dispose();
                    }
                    txtScope.Dispose();
                }
                // The Insert status makes RadGrid1_DataBound show a blank add form after the
                // rebind.
                this.ViewState["CurrentStatus"] = CORE.CurrentStatus.Insert.ToString();
            }

            if (result == 1)
            {
                // BindData sets the data source and DataBind applies it at once, which also runs
                // RadGrid1_DataBound.
                BindData();
                RadGrid1.DataBind();
                // After an insert the code box returns to the "Auto" placeholder, so the next
                // record also gets a generated code.
                if (RadTabStrip1.SelectedIndex == 1)
                {
                    if (this.AutoTag == "true")
                    {
                        this.DOCUMENT_CODE.Text = "Auto";
                        this.DOCUMENT_CODE.Enabled = false;
                        HEnabledCodeTextBox.Value = "1";
                    }
                }
                imgsuccess.Visible = true;
                imgerror.Visible = false;
                CORE.Utilities.SetMessage(lblMessage, "Record saved succussfully.", CORE.MessageType.Success);
            }
        }

        /// <summary>
        /// Redraws the action buttons, menus and groups; the M and S query values must be integers
        /// or int.Parse throws.
        /// </summary>
        private void RefreshUrl()
        {
            UXUtilities.Refresh(new[] { SaveChanges, Delete });
            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"]));
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));

        }

        /// <summary>
        /// Removes the record whose id is in Cells[2] of the selected row; a result of 1 sets
        /// CurrentStatus to Delete, rebinds the grid and reports success, while any other result
        /// changes nothing.
        /// </summary>
        private void DeleteRecord()
        {
            CORE.IBLOperations iOps = BusinessLogic.SetupBLFactory.GetDocuments();
            CORE.IEnvelope iEnv = new CORE.Envelope();
            iEnv.SetMaster(RadGrid1.SelectedItems[0].Cells[2].Text);
            int result = iOps.Remove(iEnv);
            if (result == 1)
            {
                this.ViewState["CurrentStatus"] = CORE.CurrentStatus.Delete.ToString();

                BindData();
                RadGrid1.DataBind();
                imgsuccess.Visible = true;
                imgerror.Visible = false;
                CORE.Utilities.SetMessage(lblMessage, "Record deleted succussfully.", CORE.MessageType.Success);
            }
        }

        /// <summary>
        /// Refills the form from the selected row after a delete: Cells[5] is ACTUALCODE, used when
        /// a prefix is set, and Cells[3] is the full DOCUMENT_CODE; these indexes must match the
        /// grid's column order.
        /// </summary>
        private void ResetForm()
        {
            DOCUMENT_ID.Text = RadGrid1.SelectedItems[0].Cells[2].Text;

            if (CodePrefixLength != 0)
                DOCUMENT_CODE.Text = RadGrid1.SelectedItems[0].Cells[5].Text;
            else
                DOCUMENT_CODE.Text = RadGrid1.SelectedItems[0].Cells[3].Text;

            DOCUMENT_TITLE.Text = RadGrid1.SelectedItems[0].Cells[4].Text;
        }

        /// <summary>
        /// Under auto-coding the code box keeps its "Auto" placeholder, so only typed codes are
        /// cleared.
        /// </summary>
        private void ClearFields()
        {
            if (AutoTag != "true")
                this.DOCUMENT_CODE.Text = string.Empty;

            this.DOCUMENT_TITLE.Text = string.Empty;
        }

        #endregion
    }


}
