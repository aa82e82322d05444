/*
 * Maintains functional area records through a Telerik RadGrid list, a detail tab (index 0) for
 * editing the selected row and an add tab (index 1) for new entries. On the first request it
 * checks view permission, sets up the master page, and reads the SETUP_FUNCTIONALAREA installation
 * parameters (auto-code flag, prefix, prefix length, code length) into view state. It then binds
 * the grid. Stored codes include the prefix: BindData strips it into an ACTUALCODE column for
 * display, and saving prepends CodePrefix again. Save and delete go through the SetupBLFactory
 * business object, rebind the grid, and report results through lblMessage and the success and
 * error images.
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
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.UX;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using System.Transactions;

namespace TORSADEX.HR.HRIS.UX.Setup
{
    public partial class FunctionalArea : BaseClass
    {
        /// <summary>
        /// Last code produced by UXUtilities.GenerateCode, kept in view state so it survives
        /// postbacks; reads null until one has been generated.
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
                else
                    return null;
            }             
            set
            {
                ViewState["Code"] = value;             
            }
        }

        /// <summary>
        /// Prefix text from the installation parameters; null when no prefix length is configured
        /// or no parameter row was found, and in that case string concatenation in SaveRecord
        /// treats it as empty.
        /// </summary>
        public string CodePrefix
        {
            get
            {
                if (ViewState["CodePrefix"] != null)
                {
                    string code = (string)ViewState["CodePrefix"];
                    if (code != null)
                        return code;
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
        /// Maximum length of a hand-typed code, set only when auto-tagging is off. The getter
        /// returns the stored value in both inner branches, so a stored 0 and a missing entry both
        /// read as 0.
        /// </summary>
        public int CodeLength
        {
            get
            {
                if (ViewState["CodeLength"] != null)
                {
                    int code = (int)ViewState["CodeLength"];
                    if (code != 0)
                        return code;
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
        /// Raw AUTOTAG text. Every check in this page compares it with the exact string "true", so
        /// "True" or "1" counts as manual entry.
        /// </summary>
        public string AutoTag
        {
            get
            {
                if (ViewState["AutoTag"] != null)
                {
                    string code = (string)ViewState["AutoTag"];                       
                    return code;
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
        /// Number of leading characters of FNA_CODE that form the prefix. Zero means no prefix, and
        /// this value decides whether ACTUALCODE is filled, whether the prefix box is shown, and
        /// whether saving prepends CodePrefix.
        /// </summary>
        public int CodePrefixLength
        {
            get
            {
                if (ViewState["CodePrefixLength"] != null)
                {
                    int code = (int)ViewState["CodePrefixLength"];
                    if (code != 0)
                        return code;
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
        /// Setup happens only on the first request; postbacks rely on the values already stored in
        /// view state.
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
                    UXUtilities.CanView(Request.QueryString["sys"], "590c5cad-6efe-47db-9f60-3ed9c15f5770", Request.QueryString.ToString());
                    OnLoad();
                    // Status PageLoad makes RadGrid1_DataBound show the first row in the detail
                    // tab instead of opening the add tab.
                    ViewState["CurrentStatus"] = CurrentStatus.PageLoad.ToString();
                    // AutoCodeTag must run before BindData, because BindData reads
                    // CodePrefixLength to decide whether to fill ACTUALCODE.
                    AutoCodeTag();
                    BindData();
                    UXUtilities.Refresh(new LinkButton[] { SaveChanges, Delete });
                    // A GriFilter value of "0" collapses the grid filter row; any other value,
                    // including a missing setting, shows the filter menu.
                    string Filter = ConfigurationManager.AppSettings["GriFilter"];
                    if (Filter == "0")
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
                    // GetExceptionMessage may map the raw text to a friendlier one; when it
                    // returns null, the raw exception message is shown instead.
                    string errMsg = Utilities.GetExceptionMessage(ex.Message);
                    if (errMsg != null)
                        Utilities.SetMessage(lblMessage, errMsg, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                }
            }            
        }

        /// <summary>
        /// After each bind, selects the first row and copies its ID, title and code into the hidden
        /// fields and, depending on the status, into the detail textboxes.
        /// </summary>
        protected void RadGrid1_DataBound(object sender, EventArgs e)
        {
            if (RadGrid1.Items.Count > 0)
            {
                RadGrid1.Items[0].Selected = true;
                Telerik.Web.UI.GridDataItem item = RadGrid1.Items[0];
                HId.Value = item["FNA_ID"].Text;
                HName.Value = item["FNA_TITLE"].Text;
                // ACTUALCODE holds a code only when BindData filled it, which happens only when
                // CodePrefixLength is non-zero. Both lookups must use that same test.
                if (CodePrefixLength != 0)
                    HCode.Value = item["ACTUALCODE"].Text;
                else
                    HCode.Value = item["FNA_CODE"].Text;
                // PageLoad, Delete and Edit show the first row in the detail tab. Insert, or any
                // other status, opens the add tab with empty fields for the next entry.
                if (ViewState["CurrentStatus"].ToString() == CurrentStatus.PageLoad.ToString() || ViewState["CurrentStatus"].ToString() == CurrentStatus.Delete.ToString() || ViewState["CurrentStatus"].ToString() == CurrentStatus.Edit.ToString())
                {
                    RadTabStrip1.Tabs[0].Selected = true;
                    FNA_ID.Text = item["FNA_ID"].Text;
                    if (CodePrefixLength != 0)
                        FNA_CODE.Text = item["ACTUALCODE"].Text;
                    else
                        FNA_CODE.Text = item["FNA_CODE"].Text;
                    FNA_TITLE.Text = item["FNA_TITLE"].Text;
                    CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);                    
                }
                else
                {
                    RadTabStrip1.Tabs[1].Selected = true;
                    FNA_ID.Text = string.Empty;
                    FNA_CODE.Text = string.Empty;
                    FNA_TITLE.Text = string.Empty;
                    CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
                }

                // Convert.ToInt32("0") is simply 0, so the prefix box is refilled only when a
                // prefix is configured.
                if (!(CodePrefixLength == Convert.ToInt32("0")))
                    FNA_CODE_PREFIX.Text = CodePrefix.ToString();
            }
        }

        /// <summary>
        /// Raised by Telerik whenever the grid needs data, for example on paging, sorting or
        /// filtering. It rebinds, clears the message, and restores the "Auto" placeholder and the
        /// prefix width.
        /// </summary>
        protected void RadGrid1_NeedDataSource(object source, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
        {
            BindData();
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            if (AutoTag == "true")
                FNA_CODE.Text = "Auto";
            if (CodePrefixLength != 0)
                SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));    
            Utilities.SetMessage(lblMessage, "", MessageType.Success);
            // Tab 0 is disabled by BindData when there are no records, so the detail view is
            // selected only when rows exist.
            if (RadTabStrip1.Tabs[0].Enabled)
            {
                RadTabStrip1.SelectedIndex = 0;
                CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);        
            }
        }

        /// <summary>
        /// Adds an onkeypress handler to the FNA_CODE and FNA_TITLE filter textboxes so that typing
        /// runs the client-side fireFilterCommand with a Contains match.
        /// </summary>
        protected void RadGrid1_ItemCreated(object sender, Telerik.Web.UI.GridItemEventArgs e)
        {
            if (e.Item is Telerik.Web.UI.GridFilteringItem)
            {
                Telerik.Web.UI.GridFilteringItem filter = e.Item as Telerik.Web.UI.GridFilteringItem;
                TextBox filterBox = filter["FNA_CODE"].Controls[0] as TextBox;
                filterBox.Attributes.Add("onkeypress", "fireFilterCommand('FNA_CODE','Contains',this, event)");

                Telerik.Web.UI.GridFilteringItem filter2 = e.Item as Telerik.Web.UI.GridFilteringItem;
                TextBox filterBox2 = filter2["FNA_TITLE"].Controls[0] as TextBox;
                filterBox2.Attributes.Add("onkeypress", "fireFilterCommand('FNA_TITLE','Contains',this, event)");
            }
        }

        /// <summary>
        /// Deletes only when the grid has rows and the user passes the delete action check. A
        /// failed check throws and is shown through the catch block.
        /// </summary>
        protected void Delete_Click(object sender, EventArgs e)
        {
            try
            {
                if (RadGrid1.Items.Count > 0)
                {
                    if (UXUtilities.IsAuthorizedForAction(Request.QueryString["sys"], "2473cd76-34a2-4ca1-944e-0f684c86bd17"))
                    {
                        DeleteRecord();
                        // If rows remain after the delete, the detail fields show the selected
                        // row; otherwise they are cleared, and under auto-tagging the code box
                        // goes back to "Auto".
                        if (RadGrid1.Items.Count > 0)
                            ResetForm();
                        else
                        {
                            ClearFields();
                            if (AutoTag == "true")
                                FNA_CODE.Text = "Auto";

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
                string errMsg = Utilities.GetExceptionMessage(ex.Message);
                if (errMsg != null)
                    Utilities.SetMessage(lblMessage, errMsg, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                RefreshUrl();
            }
            finally
            {
                // The finally block reapplies the prefix width whether the delete succeeded, was
                // refused or threw.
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
                // On failure, restores the buttons that match the active tab: tab 1 is add mode
                // and tab 0 is detail mode.
                if (RadTabStrip1.SelectedIndex == 1)
                    CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
                else
                    CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
                string errMsg = Utilities.GetExceptionMessage(ex.Message);
                if (errMsg != null)
                    Utilities.SetMessage(lblMessage, errMsg, MessageType.Error);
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
        /// Reads the first row of the installation parameter table. When the table is null or
        /// empty, the properties keep their defaults (AutoTag null, CodePrefixLength 0), so the
        /// page behaves as manual entry without a prefix.
        /// </summary>
        private void AutoCodeTag()
        {
            DataTable dt = UXUtilities.GetInstallationParameter("SETUP_FUNCTIONALAREA");
            if (dt != null)
            {
                if (dt.Rows.Count > 0)
                {
                    AutoTag = dt.Rows[0]["AUTOTAG"].ToString();
                    CodePrefixLength = Convert.ToInt32(dt.Rows[0]["PREFIXLENGTH"]);
                    // With auto-tagging on, the code box is disabled and shows "Auto", and
                    // HEnabledCodeTextBox is set to "1" for the page to read.
                    if (AutoTag == "true")
                    {

                        if (CodePrefixLength != 0)
                        {
                            CodePrefix = dt.Rows[0]["PREFIX"].ToString();
                            HPrefixLength.Value = CodePrefixLength.ToString();
                            HCodePrefix.Value = CodePrefix.ToString();
                            SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                            FNA_CODE_PREFIX.Text = HCodePrefix.Value;
                        }
                        else
                        {
                            HCodePrefix.Value = string.Empty;
                            FNA_CODE_PREFIX.Visible = false;
                        }
                        FNA_CODE.Enabled = false;
                        FNA_CODE.Text = "Auto";           
                        HEnabledCodeTextBox.Value = "1";
                    }
                    else
                    {
                        // The prefix setup here matches the auto branch; only the code box
                        // handling below differs.
                        if (CodePrefixLength != 0)
                        {
                            CodePrefix = dt.Rows[0]["PREFIX"].ToString();
                            HCodePrefix.Value = CodePrefix.ToString();
                            HPrefixLength.Value = CodePrefixLength.ToString();
                            SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                            FNA_CODE_PREFIX.Text = HCodePrefix.Value;
                        }
                        else
                        {
                            HCodePrefix.Value = string.Empty;
                            FNA_CODE_PREFIX.Visible = false;
                        }


                        // CodeLength is read only in this manual branch, so it stays 0 under
                        // auto-tagging. Example: LENGTH 6 with prefix length 2 allows 6 typed
                        // characters, and 8 are stored once the prefix is prepended.
                        CodeLength = Convert.ToInt32(dt.Rows[0]["LENGTH"]);
                        FNA_CODE.MaxLength = CodeLength;
                        HEnabledCodeTextBox.Value = "0";
                    }
                }
            }
        }

        /// <summary>
        /// Widens the prefix box by 10 pixels per prefix character, for lengths 1 to 4 (3 gives
        /// 30). Any other length leaves the width unchanged.
        /// </summary>
        private void SetCodePrefixWidth(int _CodePrefixLength)
        {
            switch (_CodePrefixLength)
            {
                case 1:
                    FNA_CODE_PREFIX.Width = 10;
                    break;
                case 2:
                    FNA_CODE_PREFIX.Width = 20;
                    break;
                case 3:
                    FNA_CODE_PREFIX.Width = 30;
                    break;
                case 4:
                    FNA_CODE_PREFIX.Width = 40;
                    break;             
            }            
        }

        /// <summary>
        /// Works only in the add tab with auto-tagging on. The generated code includes the prefix,
        /// so the first CodePrefixLength characters are cut off before display. Example: prefix
        /// length 2 and a generated "FA0007" shows "0007".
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
                        Code = UXUtilities.GenerateCode("SETUP_FUNCTIONALAREA", "FNA_CODE");
                        // Substring throws if the generated code is shorter than the prefix
                        // length.
                        HAutoCode.Value = Code.Substring(Convert.ToInt32(HPrefixLength.Value));
                        FNA_CODE.Text = HAutoCode.Value;
                        SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                    }
                    else
                    {
                        Code = UXUtilities.GenerateCode("SETUP_FUNCTIONALAREA", "FNA_CODE");
                        HAutoCode.Value = Code.ToString();
                        FNA_CODE.Text = HAutoCode.Value;
                    }  
                    FNA_CODE.Enabled = false;
                    HEnabledCodeTextBox.Value = "1";
                }
            }
        }

        /// <summary>
        /// Same code generation as GenerateNewCodeAfterAdd, but without the check on which tab is
        /// selected.
        /// </summary>
        private void GenerateNewCodeAfterDelete()
        {
            if (AutoTag == "true")
            {
                if (CodePrefixLength != 0)
                {
                    HPrefixLength.Value = CodePrefixLength.ToString();
                    Code = UXUtilities.GenerateCode("SETUP_FUNCTIONALAREA", "FNA_CODE");
                    HAutoCode.Value = Code.Substring(Convert.ToInt32(HPrefixLength.Value));
                    FNA_CODE.Text = HAutoCode.Value;
                    SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                }
                else
                {
                    Code = UXUtilities.GenerateCode("SETUP_FUNCTIONALAREA", "FNA_CODE");
                    HAutoCode.Value = Code.ToString();
                    FNA_CODE.Text = HAutoCode.Value;
                }  
                FNA_CODE.Enabled = false;
                HEnabledCodeTextBox.Value = "1";
            }
        }

        /// <summary>
        /// Loads active records and sets them as the grid's DataSource without binding. Callers
        /// either call RadGrid1.DataBind or rely on Telerik binding after NeedDataSource.
        /// </summary>
        private void BindData()
        {
            IBLOperations BLOps = SetupBLFactory.GetFunctionalArea();
            IEnvelope env = new Envelope();
            DataSet ds = (DataSet)BLOps.GetAll(RecordStatus.Active).GetMaster();
            RadGrid1.DataSource = ds;
            // With no records, the detail tab is disabled and the add tab is selected, so the user
            // can only create a record.
            if (ds.Tables[0].Rows.Count == 0)
            {
                RadTabStrip1.Tabs[0].Enabled = false;
                RadTabStrip1.Tabs[1].Selected = true;
                CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
            }
            else
            {
                // ACTUALCODE is added whenever rows exist but is filled only when a prefix is
                // configured. Example: prefix length 2 and FNA_CODE "FA0003" give "0003". A code
                // shorter than the prefix length makes Substring throw.
                ds.Tables[0].Columns.Add("ACTUALCODE");
                if (CodePrefixLength != 0)
                {
                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        if (CodePrefixLength.ToString() != "0")
                            row["ACTUALCODE"] = row["FNA_CODE"].ToString().Substring(Convert.ToInt32(CodePrefixLength));
                    }
                }
                RadTabStrip1.Tabs[0].Enabled = true;
                RadTabStrip1.Tabs[0].Selected = true;
                CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
            }
        }
        
        /// <summary>
        /// Joins every server variable name with a running index. There is no separator between
        /// entries, so two keys produce text like "A , idx= 0B , idx= 1".
        /// </summary>
        public string Test() {
            string serverVariables = "";
            int idx = 0;
            foreach (String key in Request.ServerVariables.Keys) {
                serverVariables += key + " , idx= " + idx++;
            }
            return serverVariables;
        }

        /// <summary>
        /// Application root virtual path, resolved when the page instance is constructed.
        /// </summary>
        private string root = System.Web.VirtualPathUtility.ToAbsolute("~");
        /// <summary>
        /// Sets the master page title, shows the content column and renders the menus from the S
        /// query value. int.Parse throws when S is missing, and Page_Load's catch block handles
        /// that.
        /// </summary>
        private void OnLoad()
        {
            HtmlGenericControl ctitle = (HtmlGenericControl)Master.FindControl("contenttitle");
            ctitle.InnerText = "Functional Area";
            HtmlGenericControl cc = (HtmlGenericControl)Master.FindControl("contentcolumn");             
            cc.Visible =  true;
            UXUtilities.ShowMenus(Master, 0, int.Parse(Request.QueryString["S"].ToString()), 0);
            UXUtilities.ShowGroups(Master, 0);
            Utilities.SetMessage(lblMessage, "", MessageType.Success);
            // new int[1] is the index {0}, so the first grid item starts out selected.
            RadGrid1.SelectedIndexes.Add(new int[1]);
        }

        /// <summary>
        /// Cells[2] of the selected row is read as the record ID here, and also in SaveRecord,
        /// ResetForm and getmaxid, so changing the grid's column order changes the key that is
        /// sent.
        /// </summary>
        private void DeleteRecord()
        {
            IBLOperations BLOps = SetupBLFactory.GetFunctionalArea();
            IEnvelope env = new Envelope();
            env.SetMaster(RadGrid1.SelectedItems[0].Cells[2].Text);
            int ret = BLOps.Remove(env);
            // Only a return of exactly 1 updates the status, the grid and the message; any other
            // value leaves the page unchanged without an error.
            if (ret == 1)
            {
                // The status is set before rebinding so that RadGrid1_DataBound shows the first
                // remaining row in the detail tab.
                ViewState["CurrentStatus"] = CurrentStatus.Delete.ToString();
                BindData();
                RadGrid1.DataBind();
                imgsuccess.Visible = true;
                imgerror.Visible = false;
                Utilities.SetMessage(lblMessage, "Record deleted Successfully.", MessageType.Success);
            }
        }

        /// <summary>
        /// Both inputs are checked for invalid characters before any business call. Tab 0 edits the
        /// selected row; any other tab inserts a new one.
        /// </summary>
        private void SaveRecord()
        {
            Utilities.CheckInvalidCharacters(FNA_CODE.Text);
            Utilities.CheckInvalidCharacters(FNA_TITLE.Text);            
            IBLOperations BLOps = SetupBLFactory.GetFunctionalArea();
            FunctionalAreaSchema schema = new FunctionalAreaSchema();
            IEnvelope env = new Envelope();
            int ret = 0;
            if (RadTabStrip1.SelectedIndex == 0)
            {
                if (RadGrid1.Items.Count > 0)
                {
                    if (UXUtilities.IsAuthorizedForAction(Request.QueryString["sys"], "93bab335-3bde-46f7-945f-44511057794a"))
                    {
                        schema.FunctionalAreaID = RadGrid1.SelectedItems[0].Cells[2].Text;
                        // On edit, the displayed code lacks the prefix, so CodePrefix is prepended
                        // to rebuild the stored value, as BindData stripped it.
                        if (!(CodePrefixLength == Convert.ToInt32("0")))
                            schema.FunctionalAreaCode = CodePrefix + FNA_CODE.Text.Trim();
                        else
                            schema.FunctionalAreaCode = FNA_CODE.Text.Trim();
                        schema.FunctionalAreaTitle = FNA_TITLE.Text.Trim();
                        env.SetMaster(schema);
                        ret = BLOps.Edit(env);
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
                if (UXUtilities.IsAuthorizedForAction(Request.QueryString["sys"], "52c2b217-29bb-41b2-87a1-908160f63614"))
                {
                    // Code generation and insert share one transaction, so a generated code is
                    // committed only together with its row. Leaving the scope without Complete
                    // rolls the work back.
                    using (TransactionScope scope = new TransactionScope())
                    {
                        // Under auto-tagging the code is generated fresh at save time, replacing
                        // the "Auto" placeholder in the textbox.
                        if (AutoTag == "true")
                            schema.FunctionalAreaCode = UXUtilities.GenerateCode("SETUP_FUNCTIONALAREA", "FNA_CODE");
                        else
                            schema.FunctionalAreaCode = CodePrefix + FNA_CODE.Text.Trim();
                        schema.FunctionalAreaTitle = FNA_TITLE.Text.Trim();
                        env.SetMaster(schema);
                        ret = BLOps.Insert(env);
                        if (ret>0 )
                        {
                            scope.Complete();
                            scope.Dispose();
                        }
                        scope.Dispose();
                    }
                    // Status Insert makes RadGrid1_DataBound open the add tab again for the next
                    // entry.
                    ViewState["CurrentStatus"] = CurrentStatus.Insert.ToString();
                }
                else
                    throw new Exception("Your are not authorize to save record"); 

            }
            // The grid refresh and success message happen only when exactly one row was affected.
            if (ret == 1)
            {
                BindData();
                RadGrid1.DataBind();
                if (RadTabStrip1.SelectedIndex == 1)
                {
                    if (AutoTag == "true")
                        FNA_CODE.Text = "Auto";
                }        
                imgsuccess.Visible = true;
                imgerror.Visible = false;
                Utilities.SetMessage(lblMessage, "Record saved Successfully.", MessageType.Success);
            }
        }

        /// <summary>
        /// Returns the last grid item's ID plus one, or 1 when the grid is empty. Example: a last
        /// ID of 14 gives 15. Only rows currently loaded in the grid are considered, and int.Parse
        /// throws on a non-numeric ID.
        /// </summary>
        private int getmaxid()
        {
            int newid = 1;
            if (RadGrid1.Items.Count > 0)
                newid = int.Parse(RadGrid1.Items[RadGrid1.Items.Count - 1].Cells[2].Text) + 1;
            else
                newid = 1;
            return newid;
        }

        /// <summary>
        /// Re-renders the action buttons and the menus from the M and S query values; both must be
        /// present and numeric.
        /// </summary>
        private void RefreshUrl()
        {
            UXUtilities.Refresh(new LinkButton[] { SaveChanges, Delete });
            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"].ToString()));
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));
        }

        /// <summary>
        /// Under auto-tagging the code box is left as it is, so the "Auto" placeholder survives.
        /// </summary>
        private void ClearFields()
        {
            if (AutoTag != "true")
                FNA_CODE.Text = string.Empty;
            FNA_TITLE.Text = string.Empty;
        }

        /// <summary>
        /// Reads cells by position: Cells[5] when a prefix is configured and Cells[3] otherwise.
        /// This mirrors the ACTUALCODE or FNA_CODE choice in RadGrid1_DataBound and depends on the
        /// grid's column order.
        /// </summary>
        private void ResetForm()
        {
            FNA_ID.Text = RadGrid1.SelectedItems[0].Cells[2].Text;
            if (CodePrefixLength != 0)
                FNA_CODE.Text = RadGrid1.SelectedItems[0].Cells[5].Text;
            else
                FNA_CODE.Text = RadGrid1.SelectedItems[0].Cells[3].Text;
            FNA_TITLE.Text = RadGrid1.SelectedItems[0].Cells[4].Text;
        }
    }
}
