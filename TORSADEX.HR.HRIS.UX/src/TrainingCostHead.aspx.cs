/*
 * Maintains the list of training cost heads. A RadGrid shows the active records and a form's tab
 * strip switches between editing the selected record (tab 0) and adding a new one (tab 1). The
 * first load checks view permission. It then reads installation parameters into ViewState-backed
 * properties (AutoTag, CodePrefixLength, CodePrefix, CodeLength) before binding, because binding
 * and display depend on them. Save and delete go through the business object from SetupBLFactory
 * and then rebind. ViewState["CurrentStatus"] tells RadGrid1_DataBound whether to fill the form
 * from the first row or clear it for a new entry. Codes are stored with their prefix, and the form
 * shows only the part after it.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using System.Transactions;


namespace TORSADEX.HR.HRIS.UX
{
    public class TrainingCostHead : BaseClass
    {
        #region Controls
        protected RadCodeBlock RadCodeBlock1;
        protected RadAjaxLoadingPanel RadAjaxLoadingPanel5;
        protected RadAjaxPanel RadAjaxPanel5;
        protected RadGrid RadGrid1;
        protected System.Web.UI.WebControls.Image imgerror;
        protected System.Web.UI.WebControls.Image imgsuccess;
        protected Label lblMessage;
        /// <summary>
        /// Hidden inputs carry state to the client. HCode and HName hold the first grid row's code
        /// and title, HAutoCode a generated code, HEnabledCodeTextBox "1" in auto-code mode and "0"
        /// otherwise, and HPrefixLength and HCodePrefix the prefix settings.
        /// </summary>
        protected HtmlInputHidden HCode;
        protected HtmlInputHidden HName;
        protected HtmlInputHidden HId;
        protected HtmlInputHidden HAutoCode;
        protected HtmlInputHidden HEnabledCodeTextBox;
        protected HtmlInputHidden HPrefixLength;
        protected HtmlInputHidden HCodePrefix;
        protected RadTabStrip RadTabStrip1;
        protected Label TCH_ID;
        protected HtmlImage imgedit;
        protected LinkButton SaveChanges;
        protected HtmlGenericControl imgdelete1;
        protected HtmlImage imgdelete;
        protected LinkButton Delete;
        protected RadTextBox TCH_CODE_PREFIX;
        protected RadTextBox TCH_CODE;
        protected RadTextBox TCH_TITLE;
        #endregion

        #region Properties
        /// <summary>
        /// Last code returned by GenerateCode, kept in ViewState. It is null until one is
        /// generated.
        /// </summary>
        public string Code
        {
            get
            {
                if (ViewState["Code"] != null)
                {
                    string val = (string)ViewState["Code"];
                    if (val != null)
                        return val;
                    else
                        return null;
                }
                else return null;
            }
            set
            {
                ViewState["Code"] = value;
            }
        }
        /// <summary>
        /// Prefix text from the PREFIX parameter column. It is set only when a prefix length is
        /// configured and is null otherwise.
        /// </summary>
        public string CodePrefix
        {
            get
            {
                if (ViewState["CodePrefix"] != null)
                {
                    string val = (string)ViewState["CodePrefix"];
                    if (val != null)
                        return val;
                    else
                        return null;
                }
                else return null;
            }
            set
            {
                ViewState["CodePrefix"] = value;
            }
        }
        /// <summary>
        /// Maximum code length from the LENGTH column, used only in manual-code mode. It is 0 when
        /// unset.
        /// </summary>
        public int CodeLength
        {
            get
            {
                if (ViewState["CodeLength"] != null)
                {
                    int val = (int)ViewState["CodeLength"];
                    if (val != 0)
                        return val;
                    else
                        return 0;
                }
                else return 0;
            }
            set
            {
                ViewState["CodeLength"] = value;
            }
        }
        /// <summary>
        /// Compared against the literal string "true". Any other value, including null when no
        /// parameter row exists, means codes are typed by the user.
        /// </summary>
        public string AutoTag
        {
            get
            {
                if (ViewState["AutoTag"] != null)
                {
                    string val = (string)ViewState["AutoTag"];
                    return val;
                }
                else return null;
            }
            set
            {
                ViewState["AutoTag"] = value;
            }
        }
        /// <summary>
        /// Number of leading characters of a stored code that form the prefix. 0 means no prefix,
        /// and several display paths switch on it.
        /// </summary>
        public int CodePrefixLength
        {
            get
            {
                if (ViewState["CodePrefixLength"] != null)
                {
                    int val = (int)ViewState["CodePrefixLength"];
                    if (val != 0)
                        return val;
                    else
                        return 0;
                }
                else return 0;
            }
            set
            {
                ViewState["CodePrefixLength"] = value;
            }
        }
        #endregion

        #region Page Events
        /// <summary>
        /// Postbacks do nothing here. The grid refills through RadGrid1_NeedDataSource.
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
                    // Any exception from the permission check, loading or binding is caught below
                    // and shown in lblMessage.
                    UXUtilities.CanView(Request.QueryString["sys"], "b3aea278-1874-49e6-8cd8-c38a444b5064", Request.QueryString.ToString());
                    OnLoad();

                    // The PageLoad status makes RadGrid1_DataBound fill the form from the first
                    // row instead of clearing it.
                    ViewState["CurrentStatus"] = CurrentStatus.PageLoad.ToString();
                    // Loads the prefix and auto-code settings first, because BindData decides from
                    // CodePrefixLength whether to fill the ACTUALCODE column.
                    AutoCodeTag();
                    BindData();                   
                    UXUtilities.Refresh(SaveChanges, Delete);

                    // A "GriFilter" value of "0" collapses the grid's filter row. Any other value,
                    // including a missing setting (null), shows the filter menu.
                    string gridFilter = System.Configuration.ConfigurationManager.AppSettings["GriFilter"];
                    if (gridFilter == "0")
                    {
                        RadGrid1.MasterTableView.IsFilterItemExpanded = false;
                    }
                    else
                    {
                        RadGrid1.FilterMenu.Visible = true;
                    }                                      
                }
                catch (Exception a)
                {
                    // A mapped message from GetExceptionMessage is preferred. When it returns
                    // null, the raw exception text is shown.
                    string errorMessageVar = Utilities.GetExceptionMessage(a.Message);
                    if (errorMessageVar != null)
                        Utilities.SetMessage(lblMessage, errorMessageVar, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, a.Message, MessageType.Error);
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                }
            }
        }
        /// <summary>
        /// Runs after each bind and does nothing when the grid is empty. It selects the first row
        /// and copies its values into the hidden fields and, depending on the last action, into the
        /// form.
        /// </summary>
        protected void RadGrid1_DataBound(object sender, EventArgs e)
        {
            if (RadGrid1.Items.Count > 0)
            {
                GridDataItem item = (GridDataItem)RadGrid1.Items[0];
                RadGrid1.Items[0].Selected = true;
                HName.Value = item["TCH_TITLE"].Text;
                // With a prefix configured, the prefix-stripped ACTUALCODE column is used. For
                // example, with prefix length 2, a stored "AB0005" appears as "0005".
                if (CodePrefixLength != 0)
                    HCode.Value = item["ACTUALCODE"].Text;
                else
                    HCode.Value = item["TCH_CODE"].Text;

                // After a page load, delete or edit, the edit tab shows the first row. After an
                // insert, the add tab opens with empty fields for the next entry.
                if (ViewState["CurrentStatus"].ToString() == CurrentStatus.PageLoad.ToString() ||
                    ViewState["CurrentStatus"].ToString() == CurrentStatus.Delete.ToString() ||
                    ViewState["CurrentStatus"].ToString() == CurrentStatus.Edit.ToString())
                {
                    RadTabStrip1.Tabs[0].Selected = true;
                    if (CodePrefixLength != 0)
                        TCH_CODE.Text = item["ACTUALCODE"].Text;
                    else
                        TCH_CODE.Text = item["TCH_CODE"].Text;
                    TCH_TITLE.Text = item["TCH_TITLE"].Text;
                    CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
                }
                else
                {
                    RadTabStrip1.Tabs[1].Selected = true;
                    TCH_ID.Text = string.Empty;
                    TCH_CODE.Text = string.Empty;
                    TCH_TITLE.Text = string.Empty;
                    CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
                }
                // Restores the prefix box text after the form fields are reset.
                if (CodePrefixLength != Convert.ToInt32("0"))
                    TCH_CODE_PREFIX.Text = CodePrefix.ToString();
            }
        }
        /// <summary>
        /// Rebinds and resets the status images and message. It also restores the "Auto"
        /// placeholder and the prefix box width when those settings apply.
        /// </summary>
        protected void RadGrid1_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            BindData();
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            if (AutoTag == "true")
                TCH_CODE.Text = "Auto";
            if (CodePrefixLength != 0)
                SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
            Utilities.SetMessage(lblMessage, "", MessageType.Information);
            // BindData has just enabled or disabled tab 0 according to whether any rows exist, so
            // the edit tab is selected only when there is a record to show.
            if (RadTabStrip1.Tabs[0].Enabled)
            {
                RadTabStrip1.SelectedIndex = 0;
                CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
            }
        }
        /// <summary>
        /// Needs at least one row and delete permission. Otherwise it shows "No records to delete."
        /// or raises an exception, which the catch displays.
        /// </summary>
        protected void Delete_Click(object sender, EventArgs e)
        {
            try
            {
                if (RadGrid1.Items.Count > 0)
                {
                    if (UXUtilities.IsAuthorizedForAction(Request.QueryString["sys"], "356dcf75-1a13-449a-95c9-e433b5482005"))
                    {
                        DeleteRecord();
                        // If rows remain after the delete, the form is reloaded from the selected
                        // row. Otherwise the fields are cleared and, in auto-code mode, "Auto" is
                        // shown again.
                        if (RadGrid1.Items.Count > 0)
                            ResetForm();
                        else
                        {
                            ClearFields();
                            if (AutoTag == "true")
                                TCH_CODE.Text = "Auto";
                        }                        

                        // Runs only when the delete path completes without an exception.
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
                string errorMessageVar = Utilities.GetExceptionMessage(ex.Message);
                if (errorMessageVar != null)
                    Utilities.SetMessage(lblMessage, errorMessageVar, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
            finally
            {
                // The prefix box width is reapplied whether or not the delete succeeded.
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
                // On failure, the buttons are set to match the tab the user is on, so the form
                // stays in add or edit mode.
                if (RadTabStrip1.SelectedIndex == 1)
                    CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
                else
                    CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
                string errorMessageVar = Utilities.GetExceptionMessage(ex.Message);
                if (errorMessageVar != null)
                    Utilities.SetMessage(lblMessage, errorMessageVar, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                // Menus are refreshed on the error path too.
                RefreshUrl();
            }
            finally
            {
                if (CodePrefixLength != 0)
                    SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
            }
        }
        #endregion 

        #region Private Methods
        /// <summary>
        /// Reads the first parameter row for SETUP_TRAININGCOSTHEAD. If the table is null or empty,
        /// every property keeps its default: AutoTag null and prefix length 0.
        /// </summary>
        private void AutoCodeTag()
        {
            DataTable dt = UXUtilities.GetInstallationParameter("SETUP_TRAININGCOSTHEAD");
            if (dt != null)
            {
                if (dt.Rows.Count > 0)
                {
                    AutoTag = dt.Rows[0]["AUTOTAG"].ToString();
                    CodePrefixLength = Convert.ToInt32(dt.Rows[0]["PREFIXLENGTH"]);
                    // In auto mode the code box is disabled and shows "Auto", because the real
                    // code is generated at insert time.
                    if (AutoTag == "true")
                    {
                        // With a nonzero prefix length, the prefix is shown in its own box sized
                        // to that length. With zero, the prefix box is hidden.
                        if (CodePrefixLength != 0)
                        {
                            CodePrefix = dt.Rows[0]["PREFIX"].ToString();
                            HPrefixLength.Value = CodePrefixLength.ToString();
                            HCodePrefix.Value = CodePrefix.ToString();
                            SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                            TCH_CODE_PREFIX.Text = HCodePrefix.Value.ToString();
                        }
                        else
                        {
                            HCodePrefix.Value = string.Empty;
                            TCH_CODE_PREFIX.Visible = false;
                        }
                        TCH_CODE.Enabled = false;
                        TCH_CODE.Text = "Auto";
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
                            TCH_CODE_PREFIX.Text = HCodePrefix.Value.ToString();
                        }
                        else
                        {
                            HCodePrefix.Value = string.Empty;
                            TCH_CODE_PREFIX.Visible = false;
                        }
                        // In manual mode the user's input is limited to the configured code
                        // length.
                        CodeLength = Convert.ToInt32(dt.Rows[0]["LENGTH"]);
                        TCH_CODE.MaxLength = CodeLength;
                        HEnabledCodeTextBox.Value = "0";
                    }
                }
            }
        }
        /// <summary>
        /// Sets the prefix box to 10 pixels per character for lengths 1 to 4, so 3 gives 30 pixels.
        /// Any other length leaves the width unchanged.
        /// </summary>
        private void SetCodePrefixWidth(int _CodePrefixLength)
        {
            switch (_CodePrefixLength)
            {
                case 1:
                    TCH_CODE_PREFIX.Width = Unit.Pixel(10);
                    break;
                case 2:
                    TCH_CODE_PREFIX.Width = Unit.Pixel(20);
                    break;
                case 3:
                    TCH_CODE_PREFIX.Width = Unit.Pixel(30);
                    break;
                case 4:
                    TCH_CODE_PREFIX.Width = Unit.Pixel(40);
                    break;
            }

        }
        /// <summary>
        /// Acts only when the add tab is selected and auto codes are on.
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
                        Code = UXUtilities.GenerateCode("SETUP_TRAININGCOSTHEAD", "TCH_CODE");
                        // Shows only the part of the generated code after the prefix. For example,
                        // with prefix length 2, "AB0005" becomes "0005".
                        HAutoCode.Value = Code.Substring(Convert.ToInt32(HPrefixLength.Value));
                        TCH_CODE.Text = HAutoCode.Value;
                        SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                    }
                    else
                    {
                        Code = UXUtilities.GenerateCode("SETUP_TRAININGCOSTHEAD", "TCH_CODE");
                        HAutoCode.Value = Code.ToString();
                        TCH_CODE.Text = HAutoCode.Value;
                    }
                    TCH_CODE.Enabled = false;
                    HEnabledCodeTextBox.Value = "1";
                }
            }
        }
        /// <summary>
        /// Same generation as the after-add version, but without the check on the selected tab.
        /// </summary>
        private void GenerateNewCodeAfterDelete()
        {

            if (AutoTag == "true")
            {
                if (CodePrefixLength != 0)
                {
                    HPrefixLength.Value = CodePrefixLength.ToString();
                    Code = UXUtilities.GenerateCode("SETUP_TRAININGCOSTHEAD", "TCH_CODE");
                    HAutoCode.Value = Code.Substring(Convert.ToInt32(HPrefixLength.Value));
                    TCH_CODE.Text = HAutoCode.Value;
                    SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                }
                else
                {
                    Code = UXUtilities.GenerateCode("SETUP_TRAININGCOSTHEAD", "TCH_CODE");
                    HAutoCode.Value = Code.ToString();
                    TCH_CODE.Text = HAutoCode.Value;
                }
                TCH_CODE.Enabled = false;
                HEnabledCodeTextBox.Value = "1";
            }

        }
        /// <summary>
        /// Loads active records and assigns them as the grid's data source without calling
        /// DataBind. Callers outside NeedDataSource call RadGrid1.DataBind themselves.
        /// </summary>
        private void BindData()
        {
            IBLOperations opObj = SetupBLFactory.GetTrainingCostHead();
            IEnvelope env = new Envelope();
            DataSet ds = (DataSet)opObj.GetAll(RecordStatus.Active).GetMaster();
            RadGrid1.DataSource = ds;
            // With no records, the edit tab is disabled and the form switches to add mode.
            if (ds.Tables[0].Rows.Count == 0)
            {
                RadTabStrip1.Tabs[0].Enabled = false;
                RadTabStrip1.Tabs[1].Selected = true;
                CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
            }
            else
            {
                // ACTUALCODE holds each code without its prefix. It is filled only when a prefix
                // length is set and stays empty otherwise.
                ds.Tables[0].Columns.Add("ACTUALCODE");
                if (CodePrefixLength != 0)
                {
                    foreach (System.Data.DataRow row in ds.Tables[0].Rows)
                    {
                        if (CodePrefixLength.ToString() != "0")
                            row["ACTUALCODE"] = row["TCH_CODE"].ToString().Substring(Convert.ToInt32(CodePrefixLength));
                    }
                }

                RadTabStrip1.Tabs[0].Enabled = true;
                RadTabStrip1.Tabs[0].Selected = true;
                CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);

            }
        }
        /// <summary>
        /// Used to do things on Load
        /// </summary>
        private void OnLoad()
        {
            // Page setup on first load: sets the title, shows the content column, shows menus from
            // the "S" query value with 5 as the last argument, and clears the message.
            HtmlGenericControl ctrl = (HtmlGenericControl)Master.FindControl("contenttitle");
            ctrl.InnerText = "Training Cost Heads";
            HtmlGenericControl ctrl1 = (HtmlGenericControl)Master.FindControl("contentcolumn");
            ctrl1.Visible = true;
            UXUtilities.ShowMenus(Master, 3, int.Parse(Request.QueryString["S"].ToString()), 5);
            UXUtilities.ShowGroups(Master, 3);
            Utilities.SetMessage(lblMessage, "", MessageType.Information);
            // Marks the first row selected. DeleteRecord, SaveRecord and ResetForm read
            // SelectedItems[0].
            RadGrid1.SelectedIndexes.Add(0);


        }
        /// <summary>
        /// Used to delete a record
        /// </summary>
        private void DeleteRecord()
        {

            IBLOperations opObj = SetupBLFactory.GetTrainingCostHead();
            IEnvelope env = new Envelope();
            // Cell 2 of the selected row holds the record ID, the same cell ResetForm copies into
            // TCH_ID.
            env.SetMaster(RadGrid1.SelectedItems[0].Cells[2].Text);
            int retVal = opObj.Remove(env);
            // Only a result of 1 rebinds and reports success. Any other result leaves the grid and
            // message unchanged.
            if (retVal == 1)
            {
                ViewState["CurrentStatus"] = CurrentStatus.Delete.ToString();
                BindData();
                RadGrid1.DataBind();
                imgsuccess.Visible = true;
                imgerror.Visible = false;
                Utilities.SetMessage(lblMessage, "Record deleted Successfully.", MessageType.Information);

            }
        }
        /// <summary>
        /// Used to save a record
        /// </summary>
        private void SaveRecord()
        {

            // Both inputs are validated before any business call.
            Utilities.CheckInvalidCharacters(TCH_CODE.Text);
            Utilities.CheckInvalidCharacters(TCH_TITLE.Text);
            IBLOperations opObj = SetupBLFactory.GetTrainingCostHead();
            TrainingCostHeadSchema schemaObj = new TrainingCostHeadSchema();
            IEnvelope env = new Envelope();
            int retVal = 0;
            // Tab 0 edits the selected record and needs existing rows and update permission. Any
            // other tab inserts a new record and needs add permission.
            if (RadTabStrip1.SelectedIndex == 0)
            {
                if (RadGrid1.Items.Count > 0)
                {
                    if (UXUtilities.IsAuthorizedForAction(Request.QueryString["sys"], "c573739c-5670-43e7-ac9b-c9263f5697f0"))
                    {
                        schemaObj.TrainingCostID = RadGrid1.SelectedItems[0].Cells[2].Text;
                        // The stored code is prefix plus typed text. For example, prefix "AB" with
                        // "0005" gives "AB0005".
                        if (CodePrefixLength != Convert.ToInt32("0"))
                            schemaObj.TrainingCostCode = CodePrefix + TCH_CODE.Text.Trim();
                        else
                            schemaObj.TrainingCostCode = TCH_CODE.Text.Trim();
                        schemaObj.TrainingCostTitle = TCH_TITLE.Text.Trim();
                        env.SetMaster(schemaObj);
                        retVal = opObj.Edit(env);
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
                if (UXUtilities.IsAuthorizedForAction(Request.QueryString["sys"], "2027c072-a692-4cd8-a939-f6bf15bd030b"))
                {
                    // The insert runs in a TransactionScope that is completed only when Insert
                    // returns more than 0. A zero result leaves the scope uncompleted, so its work
                    // is rolled back when it is disposed.
                    using (System.Transactions.TransactionScope tran = new System.Transactions.TransactionScope())
                    {
                        // In auto mode the code comes from GenerateCode at save time. In manual
                        // mode the prefix is prepended, and a null CodePrefix concatenates as
                        // empty, leaving just the typed text.
                        if (AutoTag == "true")
                            schemaObj.TrainingCostCode = UXUtilities.GenerateCode("SETUP_TRAININGCOSTHEAD", "TCH_CODE");
                        else
                            schemaObj.TrainingCostCode = CodePrefix + TCH_CODE.Text.Trim();

                        schemaObj.TrainingCostTitle = TCH_TITLE.Text.Trim();
                        env.SetMaster(schemaObj);
                        retVal = opObj.Insert(env);
                        if (retVal > 0)
                        {
                            tran.Complete();
                            tran.Dispose();
                        }
                        tran.Dispose();
                    }
                    ViewState["CurrentStatus"] = CurrentStatus.Insert.ToString();
                }
                else
                    throw new Exception("Your are not authorize to add record");
            }
            // Only a result of 1 rebinds the grid and shows the success message.
            if (retVal == 1)
            {
                
                    BindData();
                    RadGrid1.DataBind();

                    // After an insert, the add tab shows "Auto" again for the next entry.
                    if (RadTabStrip1.SelectedIndex == 1)
                        if (AutoTag == "true")
                            TCH_CODE.Text = "Auto";
                
                
                imgsuccess.Visible = true;
                imgerror.Visible = false;
                Utilities.SetMessage(lblMessage, "Record saved Successfully.", MessageType.Information);
            }
        }
        /// <summary>
        /// Used to refresh url
        /// </summary>
        private void RefreshUrl()
        {
            // Reads "M" and "S" from the query string. int.Parse throws if either is missing or
            // not numeric.
            UXUtilities.Refresh(SaveChanges, Delete);
            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"]));
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));
        }
        /// <summary>
        /// Used to clear different fields values
        /// </summary>
        private void ClearFields()
        {
            // In auto mode the code box keeps its "Auto" placeholder.
            if (AutoTag != "true")
                TCH_CODE.Text = string.Empty;
            TCH_TITLE.Text = "";
        }
        /// <summary>
        /// Used to reset form
        /// </summary>
        private void ResetForm()
        {
            // Cell indexes 2 to 5 follow the grid's column order; cell 5 holds ACTUALCODE, which
            // is filled only when a prefix is configured.
            TCH_ID.Text = RadGrid1.SelectedItems[0].Cells[2].Text;
            // With a prefix, the form shows the prefix-stripped code, matching what
            // RadGrid1_DataBound writes.
            if (CodePrefixLength != 0)
                TCH_CODE.Text = RadGrid1.SelectedItems[0].Cells[5].Text;
            else
                TCH_CODE.Text = RadGrid1.SelectedItems[0].Cells[3].Text;
            TCH_TITLE.Text = RadGrid1.SelectedItems[0].Cells[4].Text;

        }
        #endregion 

        /// <summary>
        /// Application root virtual path, resolved when the page object is created.
        /// </summary>
        string root = System.Web.VirtualPathUtility.ToAbsolute("~");
    }
}
