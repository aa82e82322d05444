/*
 * Runs the qualification setup page: a grid of active qualifications with a detail tab for editing
 * the selected row and an add tab for new records. The first request loads the qualification
 * levels, checks view permission, builds menus, marks the status as PageLoad, reads the code
 * settings and binds the grid. Save and delete call the business layer, record the action in
 * ViewState["CurrentStatus"] and rebind. The DataBound handler then reads that status to choose
 * which tab and field values to show. Code settings (automatic code, prefix, length) are kept in
 * ViewState properties so that every later postback can use them.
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
using Telerik.Web.UI;
using System.Configuration;
using System.Transactions;
using System.Data;

namespace TORSADEX.HR.HRIS.UX.Setup
{
    public partial class Qualification : BaseClass
    {
        /// <summary>
        /// Holds the last generated code in ViewState so it survives postbacks; returns null until
        /// GenerateNewCodeAfterAdd or GenerateNewCodeAfterDelete sets it.
        /// </summary>
        public string Code
        {
            get
            {
                if (ViewState["Code"] != null)
                {
                    return (string)ViewState["Code"];
                }
                return null;
            }
            set
            {
                ViewState["Code"] = value;
            }
        }
        /// <summary>
        /// Set by AutoCodeTag only when PREFIXLENGTH is non-zero. When it stays null, the insert
        /// path's CodePrefix + text gives the text alone, because C# concatenates null as an empty
        /// string.
        /// </summary>
        public string CodePrefix
        {
            get
            {
                if (ViewState["CodePrefix"] != null)
                {
                    return (string)ViewState["CodePrefix"];
                }
                return null;
            }
            set
            {
                ViewState["CodePrefix"] = value;
            }
        }
        /// <summary>
        /// Set only for manual codes, where it becomes the code box's MaxLength; reads 0 when never
        /// set.
        /// </summary>
        public int CodeLength
        {
            get
            {
                if (ViewState["CodeLength"] != null)
                {
                    return (int)ViewState["CodeLength"];
                }
                return 0;
            }
            set
            {
                ViewState["CodeLength"] = value;
            }
        }
        /// <summary>
        /// Holds the AUTOTAG setting as text; each check compares it with "true", and a null value
        /// means manual codes.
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
        /// Zero means no prefix. A non-zero value makes the page show the prefix in its own box,
        /// fill ACTUALCODE and strip the prefix from codes shown for editing.
        /// </summary>
        public int CodePrefixLength
        {
            get
            {
                if (ViewState["CodePrefixLength"] != null)
                {
                    return (int)ViewState["CodePrefixLength"];
                }
                return 0;
            }
            set
            {
                ViewState["CodePrefixLength"] = value;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Setup runs only on the first request; postbacks keep their state through ViewState.
            if (!(Page.IsPostBack))
            {
                // Any exception during first-load setup is caught and shown in lblMessage with the
                // error image, so the page still renders.
                try
                {
                    GetQualificationLevel();
                    UXUtilities.CanView(Request.QueryString["sys"], "7e08317a-4f3c-4763-b144-e47c3c223cd6", Request.QueryString.ToString());
                    OnLoad();
                    // CurrentStatus must be set before BindData and DataBound, which read it with
                    // ToString and would throw on null.
                    ViewState["CurrentStatus"] = ((int)CurrentStatus.PageLoad).ToString();
                    // AutoCodeTag must run before BindData, because BindData reads
                    // CodePrefixLength to decide whether to fill ACTUALCODE.
                    AutoCodeTag();
                    BindData();
                    UXUtilities.Refresh(SaveChanges, Delete);
                    // A missing GriFilter setting is null, not "0", so it takes the else branch
                    // and shows the filter menu.
                    if (ConfigurationManager.AppSettings["GriFilter"] == "0")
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
                    
                    // GetExceptionMessage may map the raw message to a display text; a null result
                    // falls back to the raw exception message.
                    string _message = TORSADEX.HR.HRIS.CORE.Utilities.GetExceptionMessage(ex.Message);
                    if (_message != null)
                        TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, _message, MessageType.Error);
                    else
                        TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                }
            }

            
        }
        /// <summary>
        /// Runs after each grid bind; when rows exist it selects the first row and fills the form
        /// according to ViewState["CurrentStatus"].
        /// </summary>
        protected void RadGrid1_DataBound(object sender, EventArgs e)
        {
            if (RadGrid1.Items.Count > 0)
            {
                RadGrid1.Items[0].Selected = true;
                GridDataItem _selectedItem = RadGrid1.Items[0];
                // The hidden HName and HCode fields take the first row's title and code after
                // every bind with rows, whatever the status.
                HName.Value = _selectedItem["QLF_TITLE"].Text;
                // With a prefix the grid shows ACTUALCODE, the code with the prefix removed, so
                // the form never shows the prefix twice.
                if (CodePrefixLength != 0)
                    HCode.Value = _selectedItem["ACTUALCODE"].Text;
                else
                    HCode.Value = _selectedItem["QLF_CODE"].Text;
                // After refresh, edit or delete the first row is shown in the detail tab; after a
                // save the add tab is opened with cleared fields instead.
                if (ViewState["CurrentStatus"].ToString() == ((int)CurrentStatus.PageLoad).ToString() || ViewState["CurrentStatus"].ToString() == ((int)CurrentStatus.Delete).ToString() || ViewState["CurrentStatus"].ToString() == ((int)CurrentStatus.Edit).ToString())
                {
                    RadTabStrip1.Tabs[0].Selected = true;
                    QLF_ID.Text = _selectedItem["QLF_ID"].Text;
                    if (CodePrefixLength != 0)
                        QLF_CODE.Text = _selectedItem["ACTUALCODE"].Text;
                    else
                        QLF_CODE.Text = _selectedItem["QLF_CODE"].Text;
                    QLF_TITLE.Text = _selectedItem["QLF_TITLE"].Text;

                    QLL_ID.SelectedValue = _selectedItem["QLL_ID"].Text;
                   
                    CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
                }
                else
                {
                    // Reached after an Insert, because Insert is not one of the three statuses
                    // tested above, so the add tab opens with blank fields.
                    RadTabStrip1.Tabs[1].Selected = true;
                    QLF_ID.Text = string.Empty;
                    QLF_CODE.Text = string.Empty;
                    QLF_TITLE.Text = string.Empty;

                    // Index 0 is the "Please Select" item that GetQualificationLevel inserts, so
                    // the level resets to no choice.
                    QLL_ID.SelectedIndex = 0;
                    CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
                };
                // Convert.ToInt32("0") is 0, so this is the same test as CodePrefixLength != 0;
                // CodePrefix is set whenever the length is non-zero, so ToString has a value.
                if (CodePrefixLength != Convert.ToInt32("0"))
                    QLF_CODE_PREFIX.Text = CodePrefix.ToString();
            }
        }
        /// <summary>
        /// Called whenever the grid needs data; it rebinds and clears the status images and the
        /// message so old results do not linger.
        /// </summary>
        protected void RadGrid1_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            BindData();
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            if (AutoTag == "true")
                QLF_CODE.Text = "Auto";
            if (CodePrefixLength != 0)
                SetCodePrefixWidth(System.Convert.ToInt32(CodePrefixLength));
            TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, "", MessageType.Information);
            // BindData disables tab 0 when there are no rows, so the detail tab and its buttons
            // are chosen only when records exist.
            if (RadTabStrip1.Tabs[0].Enabled)
            {
                RadTabStrip1.SelectedIndex = 0;
                CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
            }
        }
        protected void RadGrid1_ItemCreated(object sender, GridItemEventArgs e)
        {
            // Adds a keypress handler to the QLF_CODE and QLF_TITLE filter boxes so both filter
            // with Contains through the page's fireFilterCommand script.
            if (e.Item is GridFilteringItem)
            {
                GridFilteringItem _Item = e.Item as GridFilteringItem;
                TextBox _txtbox = _Item["QLF_CODE"].Controls[0] as TextBox;
                _txtbox.Attributes.Add("onkeypress", "fireFilterCommand('QLF_CODE','Contains',this, event)");
                GridFilteringItem _Item1 = e.Item as GridFilteringItem;
                TextBox _txtbox1 = _Item1["QLF_TITLE"].Controls[0] as TextBox;
                _txtbox1.Attributes.Add("onkeypress", "fireFilterCommand('QLF_TITLE','Contains',this, event)");
            }
        }
        protected void Delete_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty grid skips the permission check and the delete and only shows an
                // information message.
                if (RadGrid1.Items.Count > 0)
                {
                    // Deletion is checked against its own action permission before any row is
                    // removed.
                    if (UXUtilities.IsAuthorizedForAction(Request.QueryString["sys"], "393ad0c1-febd-4d20-8a73-0ca3b884e9a7"))
                    {
                        DeleteRecord();
                        // If rows remain the form shows the selected row again; otherwise fields
                        // are cleared and the code box shows "Auto" again when codes are
                        // generated.
                        if (RadGrid1.Items.Count > 0)
                            ResetForm();
                        else
                        {
                            ClearFields();
                            if (AutoTag == "true")
                               QLF_CODE.Text = "Auto";
                        }
                        // RefreshUrl runs on success and on failure (in the catch) so buttons and
                        // menus are rebuilt after either outcome.
                        RefreshUrl();
                    }
                    else
                        throw new Exception("Your are not authorize for to delete record");
                }
                else
                {
                    TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, "No records to delete.", MessageType.Information);
                }
            }
            catch (Exception ex)
            {
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                string _message = TORSADEX.HR.HRIS.CORE.Utilities.GetExceptionMessage(ex.Message);
                if (_message != null)
                    TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, _message, MessageType.Error);
                else
                    TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                RefreshUrl();
            }
            finally
            {
                // The prefix width is reapplied in finally so it holds whether the delete succeeds
                // or throws.
                if (CodePrefixLength != 0)
                    SetCodePrefixWidth(System.Convert.ToInt32(CodePrefixLength));
               

            }
        }
        /// <summary>
        /// SaveRecord throws for rejected input, failed authorization or an empty grid on edit; the
        /// catch shows the message and restores the buttons for the current tab.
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

                // Tab 1 is the add tab; restoring its buttons keeps the user in add mode after a
                // failed insert.
                if (RadTabStrip1.SelectedIndex == 1)
                    CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
                else
                    CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
                string _message = TORSADEX.HR.HRIS.CORE.Utilities.GetExceptionMessage(ex.Message);
                if (_message != null)
                    TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, _message, MessageType.Error);
                else
                    TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                if (CodePrefixLength != 0)
                    SetCodePrefixWidth(System.Convert.ToInt32(CodePrefixLength));
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                RefreshUrl();
            }
            finally
            {
                // Runs after both the success and the failure path, so the prefix box keeps its
                // width on every save postback.
                if (CodePrefixLength != 0)
                    SetCodePrefixWidth(System.Convert.ToInt32(CodePrefixLength));

            }
        }
        /// <summary>
        /// Reads the SETUP_QUALIFICATION installation parameter, row 0 only. A null or empty table
        /// leaves AutoTag null and CodePrefixLength 0, so the page behaves as manual codes without
        /// a prefix.
        /// </summary>
        private void AutoCodeTag()
        {
            // AUTOTAG is compared as the string "true", so any other text, including "True", turns
            // automatic codes off.
            DataTable _dr = UXUtilities.GetInstallationParameter("SETUP_QUALIFICATION");

            if (_dr != null)
            {
                if (_dr.Rows.Count > 0)
                {
                    AutoTag = _dr.Rows[0]["AUTOTAG"].ToString();
                    // PREFIXLENGTH must hold a number; Convert.ToInt32 throws on text or DBNull,
                    // and the exception reaches the catch in Page_Load.
                    CodePrefixLength = Convert.ToInt32(_dr.Rows[0]["PREFIXLENGTH"]);
                    if (AutoTag == "true")
                    {
                        if (CodePrefixLength != 0)
                        {
                            CodePrefix = _dr.Rows[0]["PREFIX"].ToString();
                            // The prefix and its length are copied into hidden fields alongside
                            // the ViewState properties, and the prefix box shows the prefix text.
                            HPrefixLength.Value = CodePrefixLength.ToString();
                            HCodePrefix.Value = CodePrefix.ToString();
                            SetCodePrefixWidth(System.Convert.ToInt32(CodePrefixLength));
                            QLF_CODE_PREFIX.Text = HCodePrefix.Value;
                        }
                        else
                        {
                            // Without a prefix the prefix box is hidden and HCodePrefix is blank.
                            HCodePrefix.Value = string.Empty;
                            QLF_CODE_PREFIX.Visible = false;
                        }
                        // With automatic codes the code box is disabled and shows "Auto";
                        // HEnabledCodeTextBox "1" marks that state, while the manual branch sets
                        // "0".
                        QLF_CODE.Enabled = false;
                        QLF_CODE.Text = "Auto";
                        HEnabledCodeTextBox.Value = "1";
                    }
                    else
                    {
                        if (CodePrefixLength != 0)
                        {
                            CodePrefix = _dr.Rows[0]["PREFIX"].ToString();
                            HCodePrefix.Value = CodePrefix.ToString();
                            HPrefixLength.Value = CodePrefixLength.ToString();
                            SetCodePrefixWidth(System.Convert.ToInt32(CodePrefixLength));
                            QLF_CODE_PREFIX.Text = HCodePrefix.Value;
                        }
                        else
                        {
                            HCodePrefix.Value = string.Empty;
                            QLF_CODE_PREFIX.Visible = false;
                        }
                        // LENGTH is read only for manual codes, where it limits how many
                        // characters the user may type.
                        CodeLength = Convert.ToInt32(_dr.Rows[0]["LENGTH"]);
                        QLF_CODE.MaxLength = CodeLength;

                        HEnabledCodeTextBox.Value = "0";
                    }
                }
            }
        }
        private void SetCodePrefixWidth(int _CodePrefixLength)
        {
            // Lengths 1 to 4 map to 10 pixels per character; any other length leaves the width
            // unchanged.
            switch (_CodePrefixLength)
            {
                case 1:
                    QLF_CODE_PREFIX.Width = 10;
                    break;
                case 2:
                    QLF_CODE_PREFIX.Width = 20;
                    break;
                case 3:
                    QLF_CODE_PREFIX.Width = 30;
                    break;
                case 4:
                    QLF_CODE_PREFIX.Width = 40;
                    break;
            }
        }
        /// <summary>
        /// Generates the next code only when the add tab is selected and codes are automatic, and
        /// shows it in the disabled code box.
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
                        // The generated code includes the prefix; Substring throws if the code is
                        // shorter than the prefix length.
                        Code = UXUtilities.GenerateCode("SETUP_QUALIFICATION", "QLF_CODE");
                        // The generated code includes the prefix, so it is cut after HPrefixLength
                        // characters to leave only the editable part, e.g. "QLF013" with length 3
                        // gives "013".
                        HAutoCode.Value = Code.Substring(Convert.ToInt32(HPrefixLength.Value));
                        QLF_CODE.Text = HAutoCode.Value;

                        SetCodePrefixWidth(System.Convert.ToInt32(CodePrefixLength));
                    }
                    else
                    {

                        Code = UXUtilities.GenerateCode("SETUP_QUALIFICATION", "QLF_CODE");
                        HAutoCode.Value = Code.ToString();
                        QLF_CODE.Text = HAutoCode.Value;
                    }
                    QLF_CODE.Enabled = false;
                    HEnabledCodeTextBox.Value = "1";
                }
            }
        }
        /// <summary>
        /// Does the same as GenerateNewCodeAfterAdd but without checking which tab is selected.
        /// </summary>
        private void GenerateNewCodeAfterDelete()
        {
            
            if (AutoTag == "true")
            {
                if (CodePrefixLength != 0)
                {
                    HPrefixLength.Value = CodePrefixLength.ToString();
                    Code = UXUtilities.GenerateCode("SETUP_QUALIFICATION", "QLF_CODE");
                    HAutoCode.Value = Code.Substring(Convert.ToInt32(HPrefixLength.Value));
                    QLF_CODE.Text = HAutoCode.Value;
                    SetCodePrefixWidth(System.Convert.ToInt32(CodePrefixLength));
                }
                else
                {
                    Code = UXUtilities.GenerateCode("SETUP_QUALIFICATION", "QLF_CODE");
                    HAutoCode.Value = Code.ToString();
                    QLF_CODE.Text = HAutoCode.Value;
                }
                QLF_CODE.Enabled = false;
                HEnabledCodeTextBox.Value = "1";
            }
        }
        /// <summary>
        /// Loads active qualifications into the grid. With no rows it disables the detail tab and
        /// opens the add tab; otherwise it enables and selects the detail tab.
        /// </summary>
        private void BindData()
        {
            IBLOperations _ibl = SetupBLFactory.GetQualification();
            IEnvelope _env = new Envelope();
            // RecordStatus.Active limits the grid to active records.
            DataSet _result = (DataSet)_ibl.GetAll(RecordStatus.Active).GetMaster();
            RadGrid1.DataSource = _result;
            if (_result.Tables[0].Rows.Count == 0)
            {
                RadTabStrip1.Tabs[0].Enabled = false;
                RadTabStrip1.Tabs[1].Selected = true;
                CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
            }
            else
            {
                // ACTUALCODE is added on every non-empty bind, even without a prefix, so the
                // column always exists in the bound table.
                _result.Tables[0].Columns.Add("ACTUALCODE");
                if (CodePrefixLength != 0)
                {
                    // ACTUALCODE is filled only on this path; DataBound and ResetForm read it only
                    // when CodePrefixLength is non-zero, matching this condition.
                    foreach (DataRow dr in _result.Tables[0].Rows)
                    {
                        // Example: prefix length 2 and code "AB17" give ACTUALCODE "17"; a code
                        // shorter than the prefix length makes Substring throw.
                        if (CodePrefixLength.ToString() != "0")
                            dr["ACTUALCODE"] = dr["QLF_CODE"].ToString().Substring(Convert.ToInt32(CodePrefixLength));
                    }
                }
                RadTabStrip1.Tabs[0].Enabled = true;
                RadTabStrip1.Tabs[0].Selected = true;
                CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
            }
        }
        /// <summary>
        /// Joins every server variable name with a running index and no separator, e.g. keys "A"
        /// and "B" give "A , idx= 0B , idx= 1".
        /// </summary>
        public string Test()
        {
            string _qs = "";
            int idx = 0;
            foreach (string q in Request.ServerVariables.Keys)
            {
                _qs += q + " , idx= " + (idx++);
            }
            return _qs;
        }
        /// <summary>
        /// Sets the page title, shows the content column, builds the Setups menus from the S query
        /// value with the Zones subgroup, and clears the message.
        /// </summary>
        private void OnLoad()
        {
            HtmlGenericControl _Div = (HtmlGenericControl)Master.FindControl("contenttitle");
            _Div.InnerText = "Qualification";
            HtmlGenericControl _contentcolumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
            _contentcolumn.Visible = true;
            UXUtilities.ShowMenus(Master, (int)RelativeMenu.Setups, int.Parse(Request.QueryString["S"].ToString()), (int)AdminSubGroup.Zones);
            UXUtilities.ShowGroups(Master, (int)RelativeMenu.Setups);

            TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, "", MessageType.Information);
            // Row 0 is preselected so that edit and delete have a selected item right after the
            // first load.
            RadGrid1.SelectedIndexes.Add(new int[]{0});
        }
        /// <summary>
        /// Fills the QLL_ID combo with active qualification levels and adds a placeholder item at
        /// the top.
        /// </summary>
        private void GetQualificationLevel()
       {
            IBLOperations _ibl = SetupBLFactory.GetQualificationLevel();
            IEnvelope _env = new Envelope();
            DataSet _result = (DataSet)_ibl.GetAll(RecordStatus.Active).GetMaster();
            if (_result.Tables[0].Rows.Count > 0)
            {

                // Options 1 and 2 show "(code) title", 3 and 4 show "title (code)", and 1 and 4
                // sort by code while 2 and 3 sort by title; any other value adds no Desc column
                // and DataBind fails on the missing text field.
                if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                    _result.Tables[0].Columns.Add("Desc", typeof(string), "'('+QLL_CODE+')' + ' ' + QLL_Title");
                else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                    _result.Tables[0].Columns.Add("Desc", typeof(string), "QLL_Title + ' ' + '('+QLL_CODE+')'");
                // The sort is applied to a DataView, so the table's own row order is left as it
                // is.
                DataView dv = new DataView();
                dv.Table = _result.Tables[0];
                if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                    dv.Sort = "QLL_CODE";
                else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                    dv.Sort = "QLL_Title";
                QLL_ID.DataSource = dv;
                QLL_ID.DataTextField = "Desc";
                QLL_ID.DataValueField = "QLL_ID";
                QLL_ID.DataBind();
            }
           // The placeholder is inserted even when no levels exist, so index 0 is always "Please
           // Select" with value "0".
           QLL_ID.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }
        /// <summary>
        /// Removes the selected qualification by the id text in Cells[2]. Only a result of 1 sets
        /// the Delete status, rebinds and shows success; any other result changes nothing on
        /// screen.
        /// </summary>
        private void DeleteRecord()
        {
            IBLOperations _ibl = SetupBLFactory.GetQualification();
            IEnvelope _env = new Envelope();
            // The first selected row is used; RadGrid1.SelectedItems is empty if nothing is
            // selected, and indexing it throws.
            _env.SetMaster(((TableRow)RadGrid1.SelectedItems[0]).Cells[2].Text);
            int result = _ibl.Remove(_env);
            if (result == 1)
            {
                ViewState["CurrentStatus"] = ((int)CurrentStatus.Delete).ToString();
                BindData();
                // RadGrid1.DataBind raises DataBound, which reads the Delete status set above and
                // shows the first remaining row in the detail tab.
                RadGrid1.DataBind();
                imgsuccess.Visible = true;
                imgerror.Visible = false;
                TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, "Record deleted Successfully.", MessageType.Information);
            }
        }
        /// <summary>
        /// Validates the code and title text before any business call, then either edits the
        /// selected record (tab 0) or inserts a new one (any other tab).
        /// </summary>
        private void SaveRecord()
        {
            TORSADEX.HR.HRIS.CORE.Utilities.CheckInvalidCharacters(QLF_CODE.Text);
            TORSADEX.HR.HRIS.CORE.Utilities.CheckInvalidCharacters(QLF_TITLE.Text);

            IBLOperations _ibl = SetupBLFactory.GetQualification();
            QualificationSchema _Setupschema = new QualificationSchema();
            IEnvelope _env = new Envelope();
            int result = 0;
            // Tab 0 is the detail tab, so index 0 means editing the selected row; any other index
            // is treated as adding a new record.
            if (RadTabStrip1.SelectedIndex == 0) //edit
            {
                if (RadGrid1.Items.Count > 0)
                {
                    if (UXUtilities.IsAuthorizedForAction(Request.QueryString["sys"], "fcca01d0-b33f-4f34-bcce-7e976fc20e1f"))
                    {
                        // Cells[2] is taken as the record id; reordering the grid columns changes
                        // which value is sent as the id.
                        _Setupschema.QualificationID = ((TableRow)RadGrid1.SelectedItems[0]).Cells[2].Text;
                        // When a prefix is configured, the box holds only the part after the
                        // prefix, so the stored code is prefix plus the box text.
                        if (CodePrefixLength != Convert.ToInt32("0"))
                            _Setupschema.QualificationCode = CodePrefix + QLF_CODE.Text.Trim();
                        else
                            _Setupschema.QualificationCode = QLF_CODE.Text.Trim();

                        _Setupschema.QualificationTitle = QLF_TITLE.Text.Trim();
                        // The type comes from the checked radio's value attribute; if the academic
                        // option is not checked, the professional value is used.
                        if (rdbAcademic.Checked)
                            _Setupschema.QualificationType = rdbAcademic.Attributes["value"].ToString();
                        else
                            _Setupschema.QualificationType = rdbProfessional.Attributes["value"].ToString();

                        // Index 0 is the inserted "Please Select" item, so the level is left unset
                        // unless a real level is chosen.
                        if (QLL_ID.SelectedIndex > 0) _Setupschema.QualificationLevelID = QLL_ID.SelectedValue;
                        _env.SetMaster(_Setupschema);
                        result = _ibl.Edit(_env);
                        ViewState["CurrentStatus"] = ((int)CurrentStatus.Edit).ToString();
                    }
                    else
                        throw new Exception("Your are not authorize to update record");
                }
                else
                    throw new Exception("No Records to Edit");
            }
            else
            {
                if (UXUtilities.IsAuthorizedForAction(Request.QueryString["sys"], "98a1862b-73a0-4fba-9a25-77944776a621"))
                {
                   using (TransactionScope ts = new TransactionScope())
                   {
                          // With auto codes, the code is generated inside the transaction scope so
                          // that generation and insert commit together only when Insert returns a
                          // positive count.
                          if (AutoTag=="true")
                              _Setupschema.QualificationCode = UXUtilities.GenerateCode("SETUP_QUALIFICATION", "QLF_CODE");
                       
                          else
                               _Setupschema.QualificationCode = CodePrefix + QLF_CODE.Text.Trim();
                          _Setupschema.QualificationTitle = QLF_TITLE.Text.Trim();
                          if (rdbAcademic.Checked)
                              _Setupschema.QualificationType = rdbAcademic.Attributes["value"].ToString();
                          else
                              _Setupschema.QualificationType = rdbProfessional.Attributes["value"].ToString();

                          if (QLL_ID.SelectedIndex > 0) _Setupschema.QualificationLevelID = QLL_ID.SelectedValue;
                          _env.SetMaster(_Setupschema);

                           result = _ibl.Insert(_env);                        
                           // Complete commits only when Insert reports rows; leaving the scope
                           // without Complete rolls back both the code generation and the insert.
                           if (result > 0)
                           {
                              ts.Complete();
                              ts.Dispose();
                           }
                           ts.Dispose();
                   }
                    // Insert is recorded even when Insert returns 0, which makes the next bind
                    // open the add tab with cleared fields.
                    ViewState["CurrentStatus"] = ((int)CurrentStatus.Insert).ToString();
                    
                }
                else
                    throw new Exception("Your are not authorize to save record");
            }

            // Only exactly one affected row counts as success; any other count leaves the grid and
            // message unchanged.
            if (result == 1)
            {
                // Rebinding after a save raises DataBound, which reads the status set above to
                // choose the tab.
                BindData();
                RadGrid1.DataBind();
                // After an insert on the add tab with automatic codes, the code box returns to
                // "Auto" for the next record.
                if (RadTabStrip1.SelectedIndex == 1)
                    if (AutoTag=="true")
                      QLF_CODE.Text = "Auto";
                imgsuccess.Visible = true;
                imgerror.Visible = false;
                TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, "Record saved Successfully.", MessageType.Information);
            }
        }
        /// <summary>
        /// Computes the next id from the last grid row's Cells[2] plus one, e.g. "41" gives 42; an
        /// empty grid gives 1, and non-numeric text makes int.Parse throw.
        /// </summary>
        private int getmaxid()
        {
            int _maxid = 1;
            if (RadGrid1.Items.Count > 0)
                _maxid = int.Parse(((TableRow)RadGrid1.Items[RadGrid1.Items.Count - 1]).Cells[2].Text) + 1;
            else
                _maxid = 1;
            return _maxid;
        }
        private void RefreshUrl()
        {
            // Menus are rebuilt from the M query value rather than the fixed Setups group that
            // OnLoad uses.
            UXUtilities.Refresh(SaveChanges, Delete);
            // M and S must both be numeric query-string values, or int.Parse throws here.
            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"].ToString()));
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));
        }
        /// <summary>
        /// With automatic codes the code box is kept, because it holds the "Auto" text rather than
        /// a typed value.
        /// </summary>
        private void ClearFields()
        {

                if (AutoTag!="true")
                   QLF_CODE.Text = string.Empty;
                QLF_TITLE.Text = string.Empty;
        }
        private void ResetForm()
        {
            // Cells 2, 3, 4, 6 and 7 are taken as id, code, title, level and ACTUALCODE; they
            // follow the grid's column order.
            QLF_ID.Text = ((TableRow)RadGrid1.SelectedItems[0]).Cells[2].Text;
            if (CodePrefixLength != 0)
                QLF_CODE.Text = ((TableRow)RadGrid1.SelectedItems[0]).Cells[7].Text;
            else
                QLF_CODE.Text = ((TableRow)RadGrid1.SelectedItems[0]).Cells[3].Text;
            QLF_TITLE.Text = ((TableRow)RadGrid1.SelectedItems[0]).Cells[4].Text;
            // The level cell's text becomes the combo's selected value, so the detail form shows
            // the row's level.
            QLL_ID.SelectedValue = ((TableRow)RadGrid1.SelectedItems[0]).Cells[6].Text;
        }

        /// <summary>
        /// Field initializers run when the page object is created, before Page_Load, so
        /// GetQualificationLevel can read the sort setting; a missing setting gives null.
        /// </summary>
        private string _ddlSortOrder = ConfigurationManager.AppSettings["DropDownSortingOrder"];
        /// <summary>
        /// Absolute virtual path of the application root, such as "/" when the site runs at the
        /// server root.
        /// </summary>
        string root = VirtualPathUtility.ToAbsolute("~");

    }
}
