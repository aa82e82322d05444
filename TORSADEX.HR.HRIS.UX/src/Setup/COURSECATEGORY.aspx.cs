/*
 * Lists course category records in a Telerik grid and lets the user view, edit, add and delete
 * them through a two-tab form, where tab 0 shows details and tab 1 adds a record. The first
 * request checks view rights, reads the installation parameters for auto-coding and a code prefix,
 * and binds the grid. Later postbacks go through NeedDataSource and the Save and Delete handlers.
 * Settings carry across postbacks in ViewState properties and the "CurrentStatus" key, which
 * RadGrid1_DataBound reads to decide whether to fill the form from the first row or clear it for a
 * new entry.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.UX;
using TORSADEX.HR.HRIS.CORE;
using CrystalDecisions.Web;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using System.Data;
using System.Security.Cryptography;

namespace TORSADEX.HR.HRIS.UX.Setup
{
    /// <summary>
    /// Code-behind for the page. All reads and writes go through the business object from
    /// SetupBLFactory.GetCourseCategory(). The hidden inputs hold the prefix and auto-code settings
    /// and are rendered into the page next to the visible controls.
    /// </summary>
    public class CourseCategory : BaseClass
    {
        #region Declarations

        protected Telerik.Web.UI.RadCodeBlock RadCodeBlock1;
        protected Telerik.Web.UI.RadAjaxLoadingPanel RadAjaxLoadingPanel5;
        protected Telerik.Web.UI.RadAjaxPanel RadAjaxPanel5;
        protected Telerik.Web.UI.RadGrid RadGrid1;
        protected System.Web.UI.WebControls.Image imgerror;
        protected System.Web.UI.WebControls.Image imgsuccess;
        protected System.Web.UI.WebControls.Label lblMessage;
        protected HtmlInputHidden HCode;
        protected HtmlInputHidden HName;
        protected HtmlInputHidden HId;
        protected HtmlInputHidden HAutoCode;
        protected HtmlInputHidden HEnabledCodeTextBox;
        protected HtmlInputHidden HPrefixLength;
        protected HtmlInputHidden HCodePrefix;
        protected Telerik.Web.UI.RadTabStrip RadTabStrip1;
        protected System.Web.UI.WebControls.Label CSC_ID;
        protected HtmlImage imgedit;
        protected LinkButton SaveChanges;
        protected HtmlGenericControl imgdelete1;
        protected HtmlImage imgdelete;
        protected LinkButton Delete;
        protected Telerik.Web.UI.RadTextBox CSC_CODE_PREFIX;
        protected Telerik.Web.UI.RadTextBox CSC_CODE;
        protected Telerik.Web.UI.RadTextBox CSC_TITLE;

        private string root = VirtualPathUtility.ToAbsolute("~");

        /// <summary>
        /// Last code returned by UXUtilities.GenerateCode, kept in ViewState; null until a code has
        /// been generated.
        /// </summary>
        public String Code
        {
            get { return ViewState["Code"] != null ? (string)ViewState["Code"] : null; }
            set { ViewState["Code"] = value; }
        }

        public String CodePrefix
        {
            get { return ViewState["CodePrefix"] != null ? (string)ViewState["CodePrefix"] : null; }
            set { ViewState["CodePrefix"] = value; }
        }

        /// <summary>
        /// Configured code length, 0 when never stored; it is set only in manual mode, where it
        /// becomes CSC_CODE.MaxLength.
        /// </summary>
        public Int32 CodeLength
        {
            get { return ViewState["CodeLength"] != null ? (int)ViewState["CodeLength"] : 0; }
            set { ViewState["CodeLength"] = value; }
        }

        /// <summary>
        /// Compared against the exact lowercase string "true"; null or any other value means codes
        /// are typed by hand.
        /// </summary>
        public string AutoTag
        {
            get { return ViewState["AutoTag"] != null ? (string)ViewState["AutoTag"] : null; }
            set { ViewState["AutoTag"] = value; }
        }

        /// <summary>
        /// Number of leading prefix characters in stored codes; 0 means no prefix, and any nonzero
        /// value turns on prefix stripping and the prefix box.
        /// </summary>
        public Int32 CodePrefixLength
        {
            get { return ViewState["CodePrefixLength"] != null ? (int)ViewState["CodePrefixLength"] : 0; }
            set { ViewState["CodePrefixLength"] = value; }
        }

        #endregion

        #region Methods

        protected void Page_Load(object sender, EventArgs e)
        {
            // Postbacks do no work here; rebinding is left to NeedDataSource and the click
            // handlers.
            if (Page.IsPostBack)
            { }
            else
            {
                try
                {
                    // Permission check runs first; an exception from it or from any later step
                    // lands in the catch below and is shown in lblMessage.
                    UXUtilities.CanView(Request.QueryString["sys"], "c9f2d1b6-4d47-4bd2-90ba-5d94a267752b", Request.QueryString.ToString());
                    OnLoad();
                    // Must be set before the grid binds, because RadGrid1_DataBound calls
                    // ToString() on this ViewState entry.
                    ViewState["CurrentStatus"] = CurrentStatus.PageLoad.ToString();
                    // Runs before BindData because BindData reads CodePrefixLength to fill the
                    // ACTUALCODE column.
                    AutoCodeTag();
                    BindData();
                    UXUtilities.Refresh(new LinkButton[] { SaveChanges, Delete });

                    // A "GriFilter" app setting of "0" collapses the grid filter row; any other
                    // value, including a missing key, shows the filter menu instead.
                    string _GriFilter = System.Configuration.ConfigurationManager.AppSettings.Get("GriFilter");
                    if (_GriFilter == "0") { RadGrid1.MasterTableView.IsFilterItemExpanded = false; }
                    else
                    {
                        RadGrid1.FilterMenu.Visible = true;
                    }
                }
                catch (Exception ex)
                {
                    // GetExceptionMessage may map the raw message to a different text; when it
                    // returns null the raw message is shown.
                    string myStr = Utilities.GetExceptionMessage(ex.Message);
                    if (myStr != null) Utilities.SetMessage(lblMessage, myStr, MessageType.Error);
                    else Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                }
            }
        }

        /// <summary>
        /// After each bind, highlights the first row and copies its title and code into the hidden
        /// inputs; it does nothing when the grid is empty.
        /// </summary>
        protected void RadGrid1_DataBound(object sender, System.EventArgs e)
        {
            if (RadGrid1.Items.Count > 0)
            {
                RadGrid1.Items[0].Selected = true; // highlight first item which is back color
                Telerik.Web.UI.GridDataItem gridItem = RadGrid1.Items[0];
                HName.Value = (gridItem["CSC_TITLE"].Text);
                // With a prefix, the prefix-free ACTUALCODE is used: with prefix length 2, a
                // stored "CC015" appears as "015".
                if (CodePrefixLength != 0)
                    HCode.Value = (gridItem["ACTUALCODE"].Text);
                else
                    HCode.Value = (gridItem["CSC_CODE"].Text);

                // PageLoad, Delete and Edit statuses show the first row in the detail tab; any
                // other status, such as Insert after an add, opens an empty add tab.
                if (ViewState["CurrentStatus"].ToString() == CurrentStatus.PageLoad.ToString() || ViewState["CurrentStatus"].ToString() == CurrentStatus.Delete.ToString() || ViewState["CurrentStatus"].ToString() == CurrentStatus.Edit.ToString())
                {
                    RadTabStrip1.Tabs[0].Selected = true;

                    if (CodePrefixLength != 0) CSC_CODE.Text = gridItem["ACTUALCODE"].Text;
                    else CSC_CODE.Text = gridItem["CSC_CODE"].Text;

                    CSC_TITLE.Text = gridItem["CSC_TITLE"].Text;
                    CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
                }
                else
                {
                    RadTabStrip1.Tabs[1].Selected = true;
                    CSC_ID.Text = string.Empty;
                    CSC_CODE.Text = string.Empty;
                    CSC_TITLE.Text = string.Empty;
                    CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
                }

                // CodePrefix is only stored when a prefix length is configured, so this guard
                // keeps ToString off a null prefix.
                if (CodePrefixLength != Convert.ToInt32("0"))
                    CSC_CODE_PREFIX.Text = CodePrefix.ToString();

            }
        }

        /// <summary>
        /// Rebinds from the business layer, clears the message and icons, and returns to the detail
        /// tab when BindData left it enabled, meaning rows exist.
        /// </summary>
        protected void RadGrid1_NeedDataSource(object source, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
        {
            BindData();
            imgsuccess.Visible = false; imgerror.Visible = false;
            if (AutoTag == "true")
                CSC_CODE.Text = "Auto";

            // Reapplies the prefix box width for the configured length; lengths outside 1–4 leave
            // the width unchanged.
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
        /// Deletes the selected row after an action-rights check. Failures, including a refused
        /// right, become an error message through the catch.
        /// </summary>
        protected void Delete_Click(object sender, System.EventArgs e)
        {
            try
            {
                // With an empty grid only the message is set; the icons are left as they were.
                if (RadGrid1.Items.Count > 0)
                {
                    if (UXUtilities.IsAuthorizedForAction(Request.QueryString["sys"], "28caddbd-1cc0-46cc-9b11-300c35282d80"))
                    {
                        // DeleteRecord rebinds the grid on success, so the count checked next is
                        // the count after the deletion.
                        DeleteRecord();
                        if (RadGrid1.Items.Count > 0)
                        {
                            // Rows remain, so the form is refilled from the selected row;
                            // otherwise the form is cleared for a new entry.
                            ResetForm();
                        }
                        else
                        {
                            ClearFields();
                            if (AutoTag == "true")
                                CSC_CODE.Text = "Auto";
                        }
                        // Refreshes the buttons and menus on both the success and failure paths.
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
                imgerror.Visible = true; imgsuccess.Visible = false;
                string myStr = Utilities.GetExceptionMessage(ex.Message);
                if (myStr != null)
                    Utilities.SetMessage(lblMessage, myStr, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                RefreshUrl();
            }
            finally
            {
                // Runs on success and on error, so the prefix box keeps its width either way.
                if (CodePrefixLength != 0)
                    SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
            }
        }

        /// <summary>
        /// Saves the form. The selected tab decides between update and insert inside SaveRecord.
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
                // After a failure, restores the button set that matches the current tab: index 1
                // is add mode, any other index is detail mode.
                if (RadTabStrip1.SelectedIndex == 1) CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
                else CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
                string myStr = Utilities.GetExceptionMessage(ex.Message);
                if (myStr != null)
                    Utilities.SetMessage(lblMessage, myStr, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgerror.Visible = true; imgsuccess.Visible = false;
                RefreshUrl();
            }
            finally
            { if (CodePrefixLength != 0)
                SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
            }
        }

        /// <summary>
        /// Loads the "SETUP_COURSECATEGORY" installation parameters into ViewState and sets up the
        /// code controls. A null table or one with no rows leaves AutoTag null and the prefix
        /// length 0.
        /// </summary>
        private void AutoCodeTag()
        {
            DataTable AutoTagPara = UXUtilities.GetInstallationParameter("SETUP_COURSECATEGORY");
            if (AutoTagPara != null)
            {
                if (AutoTagPara.Rows.Count > 0)
                {
                    AutoTag = AutoTagPara.Rows[0]["AUTOTAG"].ToString();
                    // PREFIXLENGTH is read in both modes; PREFIX is read only when that length is
                    // nonzero.
                    CodePrefixLength = Convert.ToInt32(AutoTagPara.Rows[0]["PREFIXLENGTH"]);
                    // Auto mode disables the code box, shows "Auto" and sets the hidden flag to
                    // "1"; manual mode caps the typed length and sets the flag to "0".
                    if (AutoTag == "true")
                    {
                        if (CodePrefixLength != 0)
                        {
                            CodePrefix = AutoTagPara.Rows[0]["PREFIX"].ToString();
                            HPrefixLength.Value = CodePrefixLength.ToString();
                            HCodePrefix.Value = CodePrefix.ToString();
                            SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                            CSC_CODE_PREFIX.Text = HCodePrefix.Value;
                        }
                        else
                        {
                            HCodePrefix.Value = string.Empty;
                            // With no prefix the prefix box is hidden and the hidden prefix is
                            // emptied.
                            CSC_CODE_PREFIX.Visible = false;
                        }
                        CSC_CODE.Enabled = false;
                        CSC_CODE.Text = "Auto";
                        HEnabledCodeTextBox.Value = "1";
                    }
                    else
                    {
                        if (CodePrefixLength != 0)
                        {
                            CodePrefix = AutoTagPara.Rows[0]["PREFIX"].ToString();
                            HCodePrefix.Value = CodePrefix.ToString();
                            HPrefixLength.Value = CodePrefixLength.ToString();
                            SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                            CSC_CODE_PREFIX.Text = HCodePrefix.Value;
                        }
                        else
                        {
                            HCodePrefix.Value = string.Empty;
                            CSC_CODE_PREFIX.Visible = false;
                        }
                        // LENGTH is read only in manual mode, so CodeLength stays 0 when codes are
                        // generated.
                        CodeLength = Convert.ToInt32(AutoTagPara.Rows[0]["LENGTH"]);
                        CSC_CODE.MaxLength = CodeLength;
                        HEnabledCodeTextBox.Value = "0";
                    }
                }
            }
        }

        /// <summary>
        /// Sizes the prefix box at 10 pixels per prefix character for lengths 1 to 4, so length 3
        /// gives 30 pixels; other lengths keep the current width.
        /// </summary>
        private void SetCodePrefixWidth(Int32 _CodePrefixLength)
        {
            switch (_CodePrefixLength)
            {
                case 1:
                    CSC_CODE_PREFIX.Width = Unit.Pixel(10);
                    break;
                case 2:
                    CSC_CODE_PREFIX.Width = Unit.Pixel(20);
                    break;
                case 3:
                    CSC_CODE_PREFIX.Width = Unit.Pixel(30);
                    break;
                case 4:
                    CSC_CODE_PREFIX.Width = Unit.Pixel(40);
                    break;
            }
        }

        /// <summary>
        /// Fills the code box with the next generated code, but only while the add tab (index 1) is
        /// selected and auto mode is on.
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
                        Code = UXUtilities.GenerateCode("SETUP_COURSECATEGORY", "CSC_CODE");
                        // Drops the prefix from the generated code for display: with prefix length
                        // 2, "CC016" shows as "016".
                        HAutoCode.Value = Code.Substring(Convert.ToInt32(HPrefixLength.Value));
                        CSC_CODE.Text = HAutoCode.Value;
                        SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                    }
                    else
                    {
                        Code = UXUtilities.GenerateCode("SETUP_COURSECATEGORY", "CSC_CODE");
                        HAutoCode.Value = Code.ToString();
                        CSC_CODE.Text = HAutoCode.Value;
                    }
                    CSC_CODE.Enabled = false;
                    HEnabledCodeTextBox.Value = "1";
                }
            }
        }


        /// <summary>
        /// Same generation as GenerateNewCodeAfterAdd, without the add-tab check.
        /// </summary>
        private void GenerateNewCodeAfterDelete()
        {
            if (AutoTag == "true")
            {
                if (CodePrefixLength != 0)
                {
                    HPrefixLength.Value = CodePrefixLength.ToString();
                    Code = UXUtilities.GenerateCode("SETUP_COURSECATEGORY", "CSC_CODE");
                    HAutoCode.Value = Code.Substring(Convert.ToInt32(HPrefixLength.Value));
                    CSC_CODE.Text = HAutoCode.Value;
                    SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                }
                else
                {
                    Code = UXUtilities.GenerateCode("SETUP_COURSECATEGORY", "CSC_CODE");
                    HAutoCode.Value = Code.ToString();
                    CSC_CODE.Text = HAutoCode.Value;
                }
                CSC_CODE.Enabled = false;
                HEnabledCodeTextBox.Value = "1";
            }
        }

        /// <summary>
        /// Fetches all course categories regardless of record status and sets them as the grid
        /// source. The caller must still call DataBind, or let the grid bind itself from
        /// NeedDataSource.
        /// </summary>
        private void BindData()
        {
            IBLOperations _BLWorkflowType = SetupBLFactory.GetCourseCategory();
            IEnvelope _objEnv = new Envelope();
            DataSet ds = (DataSet)_BLWorkflowType.GetAll(RecordStatus.All).GetMaster();
            RadGrid1.DataSource = ds;
            // With no rows the detail tab is disabled and the add tab is selected, so the form can
            // only add a record.
            if (ds.Tables[0].Rows.Count == 0)
            {
                RadTabStrip1.Tabs[0].Enabled = false;
                RadTabStrip1.Tabs[1].Selected = true;
                CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
            }
            else
            {
                // The ACTUALCODE column is added whenever rows exist, but it is filled only when a
                // prefix is configured; otherwise its cells stay empty.
                ds.Tables[0].Columns.Add("ACTUALCODE");
                if (CodePrefixLength != 0)
                {
                    foreach (DataRow rw in ds.Tables[0].Rows)
                    {
                        if (CodePrefixLength.ToString() != "0")
                        rw["ACTUALCODE"] = rw["CSC_CODE"].ToString().Substring(Convert.ToInt32(CodePrefixLength));
                    }
                }
                // Re-enables the detail tab, which may have been disabled by an earlier empty
                // bind.
                RadTabStrip1.Tabs[0].Enabled = true;
                RadTabStrip1.Tabs[0].Selected = true;
                CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
            }
        }

        /// <summary>
        /// Sets the master page title, shows the content column and builds the menus. int.Parse on
        /// the "S" query value throws when it is missing, and that exception is caught in
        /// Page_Load.
        /// </summary>
        private void OnLoad()
        {
            HtmlGenericControl _HtmlGenericControl = (HtmlGenericControl)Master.FindControl("contenttitle");
            _HtmlGenericControl.InnerText = "Course Category";
            HtmlGenericControl _HtmlGenericControl3 = (HtmlGenericControl)Master.FindControl("contentcolumn");
            _HtmlGenericControl3.Visible = true;
            UXUtilities.ShowMenus(Master, 3, int.Parse(Request.QueryString["S"].ToString()), 3);
            UXUtilities.ShowGroups(Master, 3);
            Utilities.SetMessage(lblMessage, "", MessageType.Success);
            // Preselects grid index 0 so the first row starts out selected.
            Telerik.Web.UI.GridIndexCollection _GridIndexCollection = RadGrid1.SelectedIndexes;
            _GridIndexCollection.Add(0);
        }

        /// <summary>
        /// Removes the record whose ID is in cell 2 of the selected row. Only a result of exactly 1
        /// rebinds the grid and reports success; any other count leaves the grid and message
        /// unchanged.
        /// </summary>
        private void DeleteRecord()
        {
            IBLOperations _BLWorkflowType = SetupBLFactory.GetCourseCategory();
            IEnvelope _objEnv = new Envelope();
            _objEnv.SetMaster(((TableRow)RadGrid1.SelectedItems[0]).Cells[2].Text);
            Int32 intResultRow = _BLWorkflowType.Remove(_objEnv);
            if (intResultRow == 1)
            {
                ViewState["CurrentStatus"] = CurrentStatus.Delete.ToString();
                BindData();
                RadGrid1.DataBind();
                imgsuccess.Visible = true; imgerror.Visible = false;
                Utilities.SetMessage(lblMessage, "Record deleted Successfully.", MessageType.Success);
            }
        }

        /// <summary>
        /// Validates the code and title text, then updates when tab 0 is selected and inserts for
        /// any other tab. Each branch checks its own action right first.
        /// </summary>
        private void SaveRecord()
        {
            // Both checks run before any business call, so rejected text stops the save before
            // anything is written.
            Utilities.CheckInvalidCharacters(CSC_CODE.Text);
            Utilities.CheckInvalidCharacters(CSC_TITLE.Text);
            IBLOperations _BLWorkflowType = SetupBLFactory.GetCourseCategory();
            CourseCategorySchema _objCourseCategory = new CourseCategorySchema();
            IEnvelope _objEnv = new Envelope();
            int intResultRow = 0;
            int rowcount = RadTabStrip1.SelectedIndex;
            if (rowcount == 0) // update
            {
                if (RadGrid1.Items.Count > 0)
                {
                    #region UpdateMode

                    if (UXUtilities.IsAuthorizedForAction(Request.QueryString["sys"], "dc2a6e2f-6d40-429e-a648-3a9c80fd59c6"))
                    {
                        _objCourseCategory.CourseCategoryID = ((TableRow)RadGrid1.SelectedItems[0]).Cells[2].Text;
                        // Puts the stored prefix back on the typed code: "CC" plus "015" is saved
                        // as "CC015".
                        if (CodePrefixLength != Convert.ToInt32("0"))
                            _objCourseCategory.CourseCategoryCode = CodePrefix + CSC_CODE.Text.Trim();
                        else
                            _objCourseCategory.CourseCategoryCode = CSC_CODE.Text.Trim();
                        _objCourseCategory.CourseCategoryTitle = CSC_TITLE.Text.Trim();
                        _objEnv.SetMaster(_objCourseCategory);
                        intResultRow = _BLWorkflowType.Edit(_objEnv);
                        ViewState["CurrentStatus"] = CurrentStatus.Edit.ToString();
                    }
                    else
                        throw new Exception("Your are not authorize to update record");
                    #endregion UpdateMode
                }
                else
                {
                    throw new Exception("No Records to Edit");
                }
            }
            else
            {
                #region AddMode
                if (UXUtilities.IsAuthorizedForAction(Request.QueryString["sys"], "02dcc0bf-ec23-48a4-87af-3aaf437d74b6"))
                {
                    // Code generation and insert share a transaction scope; Complete runs only
                    // when the insert reports a positive count, so otherwise the work is not
                    // committed when the scope is disposed.
                    using (System.Transactions.TransactionScope _objTx = new System.Transactions.TransactionScope())
                    {
                        // In auto mode the box text ("Auto") is ignored and a fresh code is
                        // generated inside the transaction.
                        if (AutoTag == "true")
                            _objCourseCategory.CourseCategoryCode = UXUtilities.GenerateCode("SETUP_COURSECATEGORY", "CSC_CODE");
                        else
                            _objCourseCategory.CourseCategoryCode = CodePrefix + CSC_CODE.Text.Trim();

                        _objCourseCategory.CourseCategoryTitle = CSC_TITLE.Text.Trim();
                        _objEnv.SetMaster(_objCourseCategory);
                        intResultRow = _BLWorkflowType.Insert(_objEnv);
                        if (intResultRow > 0)
                        {
                            _objTx.Complete();
                            _objTx.Dispose();
                        }
                        _objTx.Dispose();
                    }
                    // Set whatever count the insert returned, so the next DataBound opens the
                    // empty add tab.
                    ViewState["CurrentStatus"] = CurrentStatus.Insert.ToString();
                }
                else
                    throw new Exception("Your are not authorize to add record");
                #endregion AddMode
            }

            // Only exactly one affected row triggers the rebind and the success message.
            if (intResultRow == 1)
            {
                BindData();
                RadGrid1.DataBind();
                // Puts "Auto" back in the code box so the add tab is ready for another entry.
                if (RadTabStrip1.SelectedIndex == 1)
                    if (AutoTag == "true")
                        CSC_CODE.Text = "Auto";
                imgsuccess.Visible = true; imgerror.Visible = false;
                Utilities.SetMessage(lblMessage, "Record saved Successfully.", MessageType.Success);

            }
        }

        /// <summary>
        /// Refreshes the buttons and rebuilds the menus from the "M" and "S" query values;
        /// int.Parse throws when either is missing.
        /// </summary>
        private void RefreshUrl()
        {
            UXUtilities.Refresh(new LinkButton[] { SaveChanges, Delete });
            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"]));
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]) );
        }

        /// <summary>
        /// In auto mode the code box keeps its "Auto" text; only the title is always cleared.
        /// </summary>
        private void ClearFields()
        {
            if (AutoTag != "true")
                CSC_CODE.Text = string.Empty;
            CSC_TITLE.Text = "";
        }

        /// <summary>
        /// Refills the form from the selected row by cell position: 2 is the ID, 3 the full code, 4
        /// the title and 5 the prefix-free code. These positions depend on the grid's column order.
        /// </summary>
        private void ResetForm()
        {
            CSC_ID.Text = ((TableRow)RadGrid1.SelectedItems[0]).Cells[2].Text;
            if (CodePrefixLength != 0)
                CSC_CODE.Text = ((TableRow)RadGrid1.SelectedItems[0]).Cells[5].Text;
            else
                CSC_CODE.Text = ((TableRow)RadGrid1.SelectedItems[0]).Cells[3].Text;
            CSC_TITLE.Text = ((TableRow)RadGrid1.SelectedItems[0]).Cells[4].Text;


        }
        #endregion
    }
}
