/*
 * Backs a web page that lists active assessment form type records in a grid and lets the user
 * view, edit, add and delete them through a two-tab strip, where tab 0 edits the selected row and
 * tab 1 enters a new one. On the first request, Page_Load checks view permission, reads
 * code-numbering settings into view state with AutoCodeTag, and only then calls BindData, which
 * needs the prefix length to split each stored code into prefix and suffix. Save and delete
 * handlers call the business layer, record the last action in ViewState["CurrentStatus"], and
 * rebind. RadGrid1_DataBound then reads that status to decide which tab and field values to show.
 * Codes are either generated by UXUtilities or typed by the user, with an optional fixed prefix
 * shown in its own box.
 */
namespace TORSADEX.HR.HRIS.UX
{
    #region Namespaces.

    using System;
    using System.Web;
    using System.Data;
    using System.Data.SqlClient;
    using System.Configuration;
    using System.Transactions;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    using Telerik.Web.UI;
    using TORSADEX.HR.HRIS.CORE;


    #endregion
    public partial class AssesmentFormType : BaseClass
    {
        private string root = VirtualPathUtility.ToAbsolute("~");

        #region Properties.

        /// <summary>
        /// Kept in view state so it survives postbacks; reads as null until set.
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
        /// Fixed prefix from the installation parameters, set by AutoCodeTag only when the prefix
        /// length is non-zero; otherwise it stays null, and concatenating null in SaveRecord adds
        /// nothing to the typed code.
        /// </summary>
        public string CodePrefix
        {
            get
            {
                if (ViewState["CodePrefix"] != null)
                {
                    string _PrefixCode = (string)ViewState["CodePrefix"];
                    if (_PrefixCode != null)
                        return _PrefixCode;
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
        /// Maximum length of a typed code, read only when codes are not generated; 0 when never
        /// set. The stored value must be a boxed int, as the getter casts it directly.
        /// </summary>
        public int CodeLength
        {
            get
            {
                if (ViewState["CodeLength"] != null)
                {
                    int _IPCodeLength = (int)ViewState["CodeLength"];
                    if (_IPCodeLength != 0)
                        return _IPCodeLength;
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
        /// Raw AUTOTAG setting as text; every caller compares it with the exact string "true", so
        /// any other spelling or a missing value means codes are typed by hand.
        /// </summary>
        public string AutoTag
        {
            get
            {
                if (ViewState["AutoTag"] != null)
                {
                    string _AutoTag = (string)ViewState["AutoTag"];
                    return _AutoTag;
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
        /// Number of leading characters of a stored code that form the prefix; 0, also when never
        /// set, means no prefix. BindData, RadGrid1_DataBound, ResetForm and SaveRecord all branch
        /// on it.
        /// </summary>
        public int CodePrefixLength
        {
            get
            {
                if (ViewState["CodePrefixLength"] != null)
                {
                    int _PrefixLength = (int)ViewState["CodePrefixLength"];
                    if (_PrefixLength != 0)
                        return _PrefixLength;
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

        #endregion

        #region Events
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // Setup runs only on the first request; later postbacks rely on the values this
                // run put in view state.
                if (!Page.IsPostBack)
                {
                    UXUtilities.CanView(Request.QueryString["sys"], "0f4792e5-b2d1-4362-9f70-d286854cecb8", Request.QueryString.ToString());
                    OnLoad();
                    // PageLoad status makes RadGrid1_DataBound show the detail tab filled from the
                    // first row.
                    ViewState["CurrentStatus"] = CurrentStatus.PageLoad.ToString();
                    // Must precede BindData, which reads CodePrefixLength to fill the ACTUALCODE
                    // column.
                    AutoCodeTag();
                    ShowHideFilter();
                    BindData();
                    UXUtilities.Refresh(SaveChanges, Delete);
                }
            }
            catch (Exception ex)
            {
                // A mapped message is shown when GetExceptionMessage returns one for the raw text;
                // otherwise the raw message is shown.
                string exMessage = Utilities.GetExceptionMessage(ex.Message);
                if (exMessage != null)
                    Utilities.SetMessage(lblMessage, exMessage, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        /// <summary>
        /// Runs after each grid bind, including those triggered by save and delete, and selects the
        /// first row so later code reading SelectedItems[0] finds a row.
        /// </summary>
        protected void RadGrid1_DataBound(object sender, EventArgs e)
        {
            if (RadGrid1.Items.Count > 0)
            {
                RadGrid1.Items[0].Selected = true;
                GridDataItem item = RadGrid1.Items[0];
                HName.Value = item["ASF_TYPE_TITLE"].Text;
                // With a prefix, the unprefixed ACTUALCODE column is shown, because BindData fills
                // that column only when a prefix is set.
                if (CodePrefixLength != 0)
                    HCode.Value = item["ACTUALCODE"].Text;
                else
                    HCode.Value = item["ASF_TYPE_CODE"].Text;

                HNature.Value = item["ASF_TYPE_NATURE"].Text;

                // After page load, delete or edit, the detail tab shows the first row; after an
                // insert, status Insert falls to the else branch, which opens the add-new tab with
                // empty fields for the next entry.
                if (ViewState["CurrentStatus"].ToString() == CurrentStatus.PageLoad.ToString() || ViewState["CurrentStatus"].ToString() == CurrentStatus.Delete.ToString() || ViewState["CurrentStatus"].ToString() == CurrentStatus.Edit.ToString())
                {
                    RadTabStrip1.Tabs[0].Selected = true;
                    if (CodePrefixLength != 0)
                        ASF_TYPE_CODE.Text = item["ACTUALCODE"].Text;
                    else
                        ASF_TYPE_CODE.Text = item["ASF_TYPE_CODE"].Text;
                    // The grid renders an empty cell as "&nbsp;", so that text is mapped back to
                    // an empty string.
                    ASF_TYPE_TITLE.Text = item["ASF_TYPE_TITLE"].Text == "&nbsp;" ? string.Empty : item["ASF_TYPE_TITLE"].Text;
                    ASF_TYPE_NATURE.Text = item["ASF_TYPE_NATURE"].Text == "&nbsp;" ? string.Empty : item["ASF_TYPE_NATURE"].Text;
                    CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
                }
                else
                {
                    RadTabStrip1.Tabs[1].Selected = true;
                    ASF_TYPE_ID.Text = string.Empty;
                    ASF_TYPE_CODE.Text = string.Empty;
                    ASF_TYPE_TITLE.Text = string.Empty;
                    ASF_TYPE_NATURE.Text = string.Empty;
                    CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
                }

                // Redisplays the prefix in its own box whenever one is configured.
                if (CodePrefixLength != Convert.ToInt32("0"))
                    ASF_TYPE_CODE_PREFIX.Text = CodePrefix.ToString();
            }
        }

        /// <summary>
        /// Called by the grid whenever it needs rows; besides rebinding, it clears the status
        /// images and message and restores the "Auto" placeholder.
        /// </summary>
        protected void RadGrid1_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            BindData();
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            if (AutoTag == "true")
                ASF_TYPE_CODE.Text = "Auto";
            if (CodePrefixLength != 0)
                SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
            Utilities.SetMessage(lblMessage, "", MessageType.Success);
            // If rows exist, BindData left tab 0 enabled, so the view returns to the detail tab.
            if (RadTabStrip1.Tabs[0].Enabled)
            {
                RadTabStrip1.SelectedIndex = 0;
                CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
            }
        }

        protected void Delete_Click(object sender, EventArgs e)
        {
            try
            {
                // With no rows there is nothing selected to delete, so only a message is shown.
                if (RadGrid1.Items.Count > 0)
                {
                    if (UXUtilities.IsAuthorizedForAction(Request.QueryString["sys"], "fb8048bb-4cc1-40b8-83b4-0889fe4621bf"))
                    {
                        DeleteRecord();
                        // DeleteRecord rebound the grid; if rows remain, the form is refilled from
                        // the newly selected first row, otherwise it is cleared.
                        if (RadGrid1.Items.Count > 0)
                            ResetForm();
                        else
                        {
                            ClearFields();
                            if (AutoTag == "true")
                                ASF_TYPE_CODE.Text = "Auto";
                        }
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
                string exMessage = Utilities.GetExceptionMessage(ex.Message);
                if (exMessage != null)
                    Utilities.SetMessage(lblMessage, exMessage, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                RefreshUrl();
            }
            finally
            {
                // Runs on success and failure alike so the prefix box keeps its width after the
                // postback.
                if (CodePrefixLength != 0)
                    SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
            }
        }


        protected void SaveChanges_Click(object sender, EventArgs e)
        {
            try
            {
                SaveRecord();
                RefreshUrl();
            }
            catch (Exception ex)
            {
                // Tab 1 is the add-new tab; the buttons are restored for whichever tab the failed
                // save came from.
                if (RadTabStrip1.SelectedIndex == 1)
                    CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
                else
                    CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);

                string exMessage = Utilities.GetExceptionMessage(ex.Message);
                if (exMessage != null)
                    Utilities.SetMessage(lblMessage, exMessage, MessageType.Error);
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
        #region Function

        /// <summary>
        /// Reads the first row of the SETUP_ASSESMENTFORMTYPE installation parameters into view
        /// state and configures the code boxes. With AUTOTAG "true" the code box is disabled and
        /// shows "Auto", and HEnabledCodeTextBox is "1". Otherwise the box is limited to LENGTH
        /// characters and the flag is "0". A non-zero PREFIXLENGTH shows PREFIX in its own box in
        /// both modes; zero hides that box. A null or empty table leaves every setting unset, which
        /// other methods treat as typed codes with no prefix.
        /// </summary>
        private void AutoCodeTag()
        {
            DataTable dt = UXUtilities.GetInstallationParameter("SETUP_ASSESMENTFORMTYPE");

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
                            HPrefixLength.Value = CodePrefixLength.ToString();
                            HCodePrefix.Value = CodePrefix.ToString();
                            SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                            ASF_TYPE_CODE_PREFIX.Text = HCodePrefix.Value;
                        }
                        else
                        {
                            HCodePrefix.Value = string.Empty;
                            ASF_TYPE_CODE_PREFIX.Visible = false;
                        }
                        ASF_TYPE_CODE.Enabled = false;
                        ASF_TYPE_CODE.Text = "Auto";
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
                            ASF_TYPE_CODE_PREFIX.Text = HCodePrefix.Value;
                        }
                        else
                        {
                            HCodePrefix.Value = string.Empty;
                            ASF_TYPE_CODE_PREFIX.Visible = false;
                        }
                        CodeLength = Convert.ToInt32(dt.Rows[0]["LENGTH"]);
                        ASF_TYPE_CODE.MaxLength = CodeLength;
                        HEnabledCodeTextBox.Value = "0";
                    }
                }
            }
        }

        /// <summary>
        /// Sizes the prefix box at 10 units per character for prefixes of 1 to 4 characters, e.g.
        /// length 3 gives width 30; any other length leaves the width as it is.
        /// </summary>
        private void SetCodePrefixWidth(int _CodePrefixLength)
        {
            switch (_CodePrefixLength)
            {
                case 1:
                    ASF_TYPE_CODE_PREFIX.Width = 10;
                    break;
                case 2:
                    ASF_TYPE_CODE_PREFIX.Width = 20;
                    break;
                case 3:
                    ASF_TYPE_CODE_PREFIX.Width = 30;
                    break;
                case 4:
                    ASF_TYPE_CODE_PREFIX.Width = 40;
                    break;
                default:
                    break;
            }
        }
        private void GenerateNewCodeAfterAdd()
        {
            if (RadTabStrip1.SelectedIndex == 1)
            {
                if (AutoTag == "true")
                {
                    if (CodePrefixLength != 0)
                    {
                        HPrefixLength.Value = CodePrefixLength.ToString();
                        Code = UXUtilities.GenerateCode("SETUP_ASSESMENTFORMTYPE", "ASF_TYPE_CODE");
                        HAutoCode.Value = Code.Substring(Convert.ToInt32(HPrefixLength.Value));
                        ASF_TYPE_CODE.Text = HAutoCode.Value;
                        SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                    }
                    else
                    {
                        Code = UXUtilities.GenerateCode("SETUP_ASSESMENTFORMTYPE", "ASF_TYPE_CODE");
                        HAutoCode.Value = Code.ToString();
                        ASF_TYPE_CODE.Text = HAutoCode.Value;
                    }
                    ASF_TYPE_CODE.Enabled = false;
                    HEnabledCodeTextBox.Value = "1";
                }
            }
        }

        private void GenerateNewCodeAfterDelete()
        {
            if (AutoTag == "true")
            {
                if (CodePrefixLength != 0)
                {
                    HPrefixLength.Value = CodePrefixLength.ToString();
                    Code = UXUtilities.GenerateCode("SETUP_ASSESMENTFORMTYPE", "ASF_TYPE_CODE");
                    HAutoCode.Value = Code.Substring(Convert.ToInt32(HPrefixLength.Value));
                    ASF_TYPE_CODE.Text = HAutoCode.Value;
                    SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                }
                else
                {
                    Code = UXUtilities.GenerateCode("SETUP_ASSESMENTFORMTYPE", "ASF_TYPE_CODE");
                    HAutoCode.Value = Code.ToString();
                    ASF_TYPE_CODE.Text = HAutoCode.Value;
                }

                ASF_TYPE_CODE.Enabled = false;
                HEnabledCodeTextBox.Value = "1";
            }
        }

        /// <summary>
        /// Loads active records from the business layer and assigns them as the grid's data source;
        /// callers that need the grid redrawn call RadGrid1.DataBind afterwards.
        /// </summary>
        private void BindData()
        {

            TORSADEX.HR.HRIS.CORE.IBLOperations objBusinessLogic = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetAssesmentFormType();
            TORSADEX.HR.HRIS.CORE.IEnvelope objEnvelope = new TORSADEX.HR.HRIS.CORE.Envelope();
            DataSet ds = (DataSet)objBusinessLogic.GetAll(TORSADEX.HR.HRIS.CORE.RecordStatus.Active).GetMaster();
            RadGrid1.DataSource = ds;

            // With no records the detail tab is disabled and the add-new tab selected, because
            // there is nothing to show or edit.
            if (ds.Tables[0].Rows.Count == 0)
            {
                RadTabStrip1.Tabs[0].Enabled = false;
                RadTabStrip1.Tabs[1].Selected = true;
                CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);

            }
            else
            {
                // ACTUALCODE holds the code without its prefix; e.g. with prefix length 2, stored
                // code "AF0007" gives "0007". Without a prefix the column exists but stays empty,
                // and RadGrid1_DataBound and ResetForm read ASF_TYPE_CODE instead.
                ds.Tables[0].Columns.Add("ACTUALCODE");
                if (CodePrefixLength != 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        if (CodePrefixLength.ToString() != "0")
                            dr["ACTUALCODE"] = dr["ASF_TYPE_CODE"].ToString().Substring(Convert.ToInt32(CodePrefixLength));
                    }
                }
                RadTabStrip1.Tabs[0].Enabled = true;
                RadTabStrip1.Tabs[0].Selected = true;
                CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
            }
        }

        /// <summary>
        /// Sets the master page title and menus; int.Parse throws if the "S" query value is missing
        /// or not a number, and the catch in Page_Load reports that as an error message.
        /// </summary>
        private void OnLoad()
        {
            HtmlGenericControl contenttitle = (HtmlGenericControl)Master.FindControl("contenttitle");
            contenttitle.InnerText = "Evaluation Form Type";

            HtmlGenericControl contentcolumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
            contentcolumn.Visible = true;
            UXUtilities.ShowMenus(Master, 1, int.Parse(Request.QueryString["S"].ToString()), 4);
            UXUtilities.ShowGroups(Master, 1);

            Utilities.SetMessage(lblMessage, "", MessageType.Success);
            // Preselects the first grid row.
            RadGrid1.SelectedIndexes.Add(0);
        }

        /// <summary>
        /// Removes the record whose id is in cell 2 of the selected row.
        /// </summary>
        private void DeleteRecord()
        {
            TORSADEX.HR.HRIS.CORE.IBLOperations objBusinessLogic = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetAssesmentFormType();
            TORSADEX.HR.HRIS.CORE.IEnvelope objEnvelope = new TORSADEX.HR.HRIS.CORE.Envelope();
            objEnvelope.SetMaster(RadGrid1.SelectedItems[0].Cells[2].Text);

            int Result = objBusinessLogic.Remove(objEnvelope);
            // Only a result of 1 counts as success; any other value leaves the grid and message
            // unchanged.
            if (Result == 1)
            {
                // Delete status makes RadGrid1_DataBound show the first remaining row on the
                // detail tab.
                ViewState["CurrentStatus"] = CurrentStatus.Delete.ToString();
                BindData();
                RadGrid1.DataBind();
                imgsuccess.Visible = true;
                imgerror.Visible = false;
                Utilities.SetMessage(lblMessage, "Record deleted Successfully.", MessageType.Success);
            }

        }

        /// <summary>
        /// Tab 0 edits the selected record and tab 1 inserts a new one; each path first checks its
        /// own action permission and throws with a message if it is refused, which
        /// SaveChanges_Click then shows.
        /// </summary>
        private void SaveRecord()
        {
            Utilities.CheckInvalidCharacters(ASF_TYPE_CODE.Text);
            Utilities.CheckInvalidCharacters(ASF_TYPE_TITLE.Text);
            Utilities.CheckInvalidCharacters(ASF_TYPE_NATURE.Text);

            TORSADEX.HR.HRIS.CORE.IBLOperations objBusinessLogic = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetAssesmentFormType();
            TORSADEX.HR.HRIS.SETUP.CORE.AssesmentFormTypeSchema objSchema = new TORSADEX.HR.HRIS.SETUP.CORE.AssesmentFormTypeSchema();
            TORSADEX.HR.HRIS.CORE.IEnvelope objEnvelope = new TORSADEX.HR.HRIS.CORE.Envelope();
            int result = 0;

            if (RadTabStrip1.SelectedIndex == 0)
            {
                if (RadGrid1.Items.Count > 0)
                {
                    if (UXUtilities.IsAuthorizedForAction(Request.QueryString["sys"], "ca1c6c2f-2afe-45ba-bc9d-8d05bd731d76"))
                    {
                        objSchema.AssesmentFormTypeID = RadGrid1.SelectedItems[0].Cells[2].Text;

                        // Users edit only the suffix, so the prefix is put back before saving;
                        // e.g. prefix "AF" and typed "0007" store "AF0007".
                        if (CodePrefixLength != Convert.ToInt32("0"))
                            objSchema.AssesmentFormTypeCode = CodePrefix + ASF_TYPE_CODE.Text.Trim();
                        else
                            objSchema.AssesmentFormTypeCode = ASF_TYPE_CODE.Text.Trim();

                        objSchema.AssesmentFormTypeTitle = ASF_TYPE_TITLE.Text.Trim();
                        objSchema.AssesmentFormTypeNature = ASF_TYPE_NATURE.Text.Trim();

                        objEnvelope.SetMaster(objSchema);
                        result = objBusinessLogic.Edit(objEnvelope);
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
                if (UXUtilities.IsAuthorizedForAction(Request.QueryString["sys"], "7230dfea-fcea-4842-90cb-ed644a0645a5"))
                {
                    // Code generation and insert run in one transaction scope; it is completed
                    // only when Insert reports a positive result, and leaving the scope without
                    // Complete rolls back its work.
                    using (TransactionScope scope = new TransactionScope())
                    {
                        // A generated code is stored as returned; a typed one gets CodePrefix in
                        // front, which adds nothing when CodePrefix is null.
                        if (AutoTag == "true")
                            objSchema.AssesmentFormTypeCode = UXUtilities.GenerateCode("SETUP_ASSESMENTFORMTYPE", "ASF_TYPE_CODE");
                        else
                            objSchema.AssesmentFormTypeCode = CodePrefix + ASF_TYPE_CODE.Text.Trim();
                        objSchema.AssesmentFormTypeTitle = ASF_TYPE_TITLE.Text.Trim();
                        objSchema.AssesmentFormTypeNature = ASF_TYPE_NATURE.Text.Trim();
                        objEnvelope.SetMaster(objSchema);
                        result = objBusinessLogic.Insert(objEnvelope);
                        if (result > 0)
                        {
                            scope.Complete();
                            scope.Dispose();
                        }
                        scope.Dispose();
                    }
                    // Insert status makes RadGrid1_DataBound open the add-new tab with cleared
                    // fields.
                    ViewState["CurrentStatus"] = CurrentStatus.Insert.ToString();
                }
                else
                    throw new Exception("Your are not authorize to add record");
            }

            // Only a result of exactly 1 rebinds the grid and reports success.
            if (result == 1)
            {
                BindData();
                RadGrid1.DataBind();

                // After an insert the code box again shows the "Auto" placeholder for the next new
                // record.
                if (RadTabStrip1.SelectedIndex == 1)
                    if (AutoTag == "true")
                        ASF_TYPE_CODE.Text = "Auto";
                imgsuccess.Visible = true;
                imgerror.Visible = false;
                Utilities.SetMessage(lblMessage, "Record saved Successfully.", MessageType.Success);
            }
        }

        /// <summary>
        /// Re-renders the save and delete controls and the master menus after a postback; it reads
        /// the "M" and "S" query values, and int.Parse throws if either is missing.
        /// </summary>
        private void RefreshUrl()
        {
            UXUtilities.Refresh(SaveChanges, Delete);
            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"]));
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));

        }

        /// <summary>
        /// Under auto-tagging the code box is left as is, since callers put the "Auto" placeholder
        /// there.
        /// </summary>
        private void ClearFields()
        {
            if (AutoTag != "true")
                ASF_TYPE_CODE.Text = string.Empty;
            ASF_TYPE_TITLE.Text = string.Empty;
            ASF_TYPE_NATURE.Text = string.Empty;
        }

        /// <summary>
        /// Refills the form from the grid's selected row, which RadGrid1_DataBound sets to the
        /// first row after each rebind.
        /// </summary>
        private void ResetForm()
        {
            ASF_TYPE_ID.Text = RadGrid1.SelectedItems[0].Cells[2].Text;
            // Column positions here must match the grid markup: 2 is the id, 3 the full code, 4
            // the title, 5 the nature, 6 ACTUALCODE. ACTUALCODE is filled only when a prefix is set,
            // which is why column 6 is read only then.
            if (CodePrefixLength != 0)
                ASF_TYPE_CODE.Text = RadGrid1.SelectedItems[0].Cells[6].Text;
            else
                ASF_TYPE_CODE.Text = RadGrid1.SelectedItems[0].Cells[3].Text;
            ASF_TYPE_TITLE.Text = RadGrid1.SelectedItems[0].Cells[4].Text;
            ASF_TYPE_NATURE.Text = RadGrid1.SelectedItems[0].Cells[5].Text;
        }

        /// <summary>
        /// A GriFilter app setting of exactly "0" collapses the grid's filter row; any other value,
        /// including a missing setting, makes the filter menu visible.
        /// </summary>
        private void ShowHideFilter()
        {
            string strValue = ConfigurationManager.AppSettings["GriFilter"];

            if (strValue == "0")
            {
                RadGrid1.MasterTableView.IsFilterItemExpanded = false;
            }
            else
            {
                RadGrid1.FilterMenu.Visible = true;
            }
        }
        #endregion

    }
}
