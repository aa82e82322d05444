/*
 * Maintains the language setup list. A grid shows all languages, and a tab strip's first tab edits
 * the selected row while its second adds a new one; buttons save or delete. Installation
 * parameters read on first load decide whether codes are generated automatically and whether a
 * fixed prefix sits beside the code box. These settings and the last action (CurrentStatus) are
 * kept in ViewState across postbacks. Saving and deleting go through the language business object
 * and then rebind the grid. RadGrid1_DataBound then uses CurrentStatus to choose between showing
 * the first row and a blank add form.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.UX;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE.SchemaClasses;
using System.Configuration;
using Telerik.Web.UI;
using System.Data;
using System.Transactions;

namespace TORSADEX.HR.HRIS.UX.Pers
{
    public class Language : System.Web.UI.Page
    {
        #region Controls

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
        protected Label LANGUAGE_ID;
        protected HtmlImage imgedit;
        protected LinkButton SaveChanges;
        protected HtmlGenericControl imgdelete1;
        protected HtmlImage imgdelete;
        protected LinkButton Delete;
        protected Label Label1;
        protected RadTextBox LANGUAGE_CODE_PREFIX;
        protected RadTextBox LANGUAGE_CODE;
        protected Label Label2;
        protected RadTextBox LANGUAGE_TITLE;

        #endregion

        #region Properties

        /// <summary>
        /// Backed by ViewState so the value survives postbacks; a missing key reads as null.
        /// </summary>
        public string Code
        {
            get
            {
                if (this.ViewState["Code"] != null)
                {
                    string @field = (string)this.ViewState["Code"];

                    if (@field != null)
                        return @field;
                    else
                        return null;
                }
                else
                    return null;
            }
            set { this.ViewState["Code"] = value; }
        }

        public string CodePrefix
        {
            get
            {
                if (this.ViewState["CodePrefix"] != null)
                {
                    string @field = (string)this.ViewState["CodePrefix"];

                    if (@field != null)
                        return @field;
                    else
                        return null;
                }
                else
                    return null;
            }
            set { this.ViewState["CodePrefix"] = value; }
        }

        /// <summary>
        /// Stored as a boxed int, and a missing key reads as 0. It is set from the LENGTH
        /// installation parameter only when codes are typed by hand.
        /// </summary>
        public int CodeLength
        {
            get
            {
                if (this.ViewState["CodeLength"] != null)
                {
                    int @field = (int)this.ViewState["CodeLength"];

                    if (@field != 0)
                        return @field;
                    else
                        return 0;
                }
                else
                    return 0;
            }
            set { this.ViewState["CodeLength"] = value; }
        }

        /// <summary>
        /// Holds the AUTOTAG parameter text. Every check compares it with the exact string "true",
        /// so any other value, or null when no parameters were found, means codes are typed by
        /// hand.
        /// </summary>
        public string AutoTag
        {
            get
            {
                if ((this.ViewState["AutoTag"] != null))
                {
                    string @field = (string)(this.ViewState["AutoTag"]);
                    return @field;
                }
                else
                    return null;
            }
            set { this.ViewState["AutoTag"] = value; }
        }

        /// <summary>
        /// Number of prefix characters on stored codes, with 0 meaning no prefix. BindData,
        /// saveRecord, ResetForm and RadGrid1_DataBound all branch on it.
        /// </summary>
        public int CodePrefixLength
        {
            get
            {
                if (this.ViewState["CodePrefixLength"] != null)
                {
                    int @field = (int)this.ViewState["CodePrefixLength"];

                    if (@field != 0)
                        return @field;
                    else
                        return 0;
                }
                else
                    return 0;
            }
            set { this.ViewState["CodePrefixLength"] = value; }
        }
        #endregion

        #region Page_Load

        protected void Page_Load(object sender, EventArgs e)
        {
            if (this.Page.IsPostBack)
            {

            }
            else
            {
                try
                {
                    // Passes the sys value, a fixed screen key and the full query string to
                    // UXUtilities.CanView before anything else loads. Any exception from it is
                    // reported by the catch below.
                    UXUtilities.CanView(Request.QueryString["sys"], "0cfe4809-f138-43b6-bb5e-278b19efe1a2", Request.QueryString.ToString());
                    OnLoad();
                    // The PageLoad status makes RadGrid1_DataBound fill the edit form from the
                    // first row.
                    ViewState["CurrentStatus"] = Enum.GetName(typeof(CurrentStatus), CurrentStatus.PageLoad);

                    // AutoCodeTag must run before BindData, because BindData uses CodePrefixLength
                    // to strip prefixes into ACTUALCODE.
                    AutoCodeTag();
                    BindData();
                    UXUtilities.Refresh(SaveChanges, Delete);

                    // A GriFilter setting of "0" collapses the filter row. Any other value,
                    // including a missing key, shows the filter menu instead.
                    string griFilter = ConfigurationManager.AppSettings["GriFilter"];
                    if (griFilter == "0")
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
                    // GetExceptionMessage may map the raw message to display text; when it returns
                    // null, the raw message is shown.
                    string error = Utilities.GetExceptionMessage(ex.Message);
                    if (error != null)

                        Utilities.SetMessage(lblMessage, error, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                }
            }
        }

        /// <summary>
        /// Sets the page title, menus and groups and clears the message.
        /// </summary>
        private void OnLoad()
        {
            HtmlGenericControl GenericControl = (HtmlGenericControl)Master.FindControl("contenttitle");
            GenericControl.InnerText = "Language";

            HtmlGenericControl content = (HtmlGenericControl)Master.FindControl("contentcolumn");
            content.Visible = true;

            UXUtilities.ShowMenus(Master, 5, int.Parse(Request.QueryString["S"].ToString()), 23);
            UXUtilities.ShowGroups(Master, 5);

            Utilities.SetMessage(lblMessage, "", MessageType.Success);
        }
        #endregion

        #region Buttons

        protected void SaveChanges_Click(object sender, EventArgs e)
        {
            try
            {
                saveRecord();
                RefreshUrl();
            }
            catch (Exception ex)
            {
                string error = Utilities.GetExceptionMessage(ex.Message);
                if (error != null)

                    Utilities.SetMessage(lblMessage, error, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        protected void Delete_Click(object sender, EventArgs e)
        {
            try
            {
                // The inner catch reports errors, and the outer finally reapplies the prefix box
                // width whether or not the delete succeeded.
                try
                {
                    if (RadGrid1.Items.Count > 0)
                    {
                        // Cells[3] holds the stored language code. A RecordDoesExist result of 1
                        // means other records refer to it, so nothing is deleted and an error is
                        // shown.
                        if (CommonMethods.RecordDoesExist("LANGUAGE_CODE", RadGrid1.SelectedItems[0].Cells[3].Text) == 1)
                            Utilities.SetMessage(lblMessage, "This record cannot be deleted due to dependency", MessageType.Error);
                        else
                            DeleteRecord();
                        // A successful DeleteRecord rebinds, and RadGrid1_DataBound reselects the
                        // first row, so ResetForm reads that row. With no rows left, the form is
                        // cleared and, in auto mode, shows "Auto" in a locked code box.
                        if (RadGrid1.Items.Count > 0)
                            ResetForm();
                        else
                        {
                            ClearFields();
                            if (AutoTag == "true")
                                LANGUAGE_CODE.Enabled = false;
                            else
                                LANGUAGE_CODE.Enabled = true;
                            if (AutoTag == "true")
                                LANGUAGE_CODE.Text = "Auto";
                        }
                        RefreshUrl();
                    }
                    else
                        Utilities.SetMessage(lblMessage, "No records to delete.", MessageType.Error);
                }
                catch (Exception ex)
                {
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                    string error = Utilities.GetExceptionMessage(ex.Message);
                    if (error != null)

                        Utilities.SetMessage(lblMessage, error, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    RefreshUrl();
                }
            }
            finally
            {
                if (CodePrefixLength != 0)
                    SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));

            }


        }
        #endregion

        #region RadGrid

        /// <summary>
        /// Reloads the data and resets the message and icons. When the edit tab is enabled, which
        /// BindData does only for a non-empty list, it returns to that tab with the detail buttons.
        /// </summary>
        protected void RadGrid1_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            BindData();
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            if (AutoTag == "true")
                LANGUAGE_CODE.Text = "Auto";
            Utilities.SetMessage(lblMessage, "", MessageType.Success);
            if (RadTabStrip1.Tabs[0].Enabled)
            {
                RadTabStrip1.SelectedIndex = 0;
                CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
            }
        }

        /// <summary>
        /// When rows exist, selects the first one and copies its title and code into hidden fields.
        /// With a prefix, the code used is ACTUALCODE, which is the stored code minus its prefix.
        /// </summary>
        protected void RadGrid1_DataBound(object sender, EventArgs e)
        {
            if (RadGrid1.Items.Count > 0)
            {
                GridDataItem dataItem = RadGrid1.Items[0] as GridDataItem;
                RadGrid1.Items[0].Selected = true;
                HName.Value = dataItem["LANGUAGE_TITLE"].Text;
                if (CodePrefixLength != 0)
                    HCode.Value = dataItem["ACTUALCODE"].Text;
                else
                    HCode.Value = dataItem["LANGUAGE_CODE"].Text;

                // After load, delete or edit, the form shows the first row with the code box
                // locked. After an insert, it switches to the add tab with empty, editable fields.
                if (ViewState["CurrentStatus"].ToString() == Enum.GetName(typeof(CurrentStatus), CurrentStatus.PageLoad) ||
                    ViewState["CurrentStatus"].ToString() == Enum.GetName(typeof(CurrentStatus), CurrentStatus.Delete) ||
                    ViewState["CurrentStatus"].ToString() == Enum.GetName(typeof(CurrentStatus), CurrentStatus.Edit))
                {
                    RadTabStrip1.Tabs[0].Selected = true;
                    if (CodePrefixLength != 0)
                        LANGUAGE_CODE.Text = dataItem["ACTUALCODE"].Text;
                    else
                        LANGUAGE_CODE.Text = dataItem["LANGUAGE_CODE"].Text;
                    LANGUAGE_TITLE.Text = dataItem["LANGUAGE_TITLE"].Text;
                    LANGUAGE_CODE.Enabled = false;
                    CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
                }
                else
                {
                    RadTabStrip1.Tabs[1].Selected = true;
                    LANGUAGE_ID.Text = string.Empty;
                    LANGUAGE_CODE.Text = string.Empty;
                    LANGUAGE_TITLE.Text = string.Empty;
                    LANGUAGE_CODE.Enabled = true;
                    CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
                }
                // Convert.ToInt32("0") is 0, so the prefix box is filled only when a prefix is
                // configured.
                if (!(CodePrefixLength == Convert.ToInt32("0")))
                    LANGUAGE_CODE_PREFIX.Text = CodePrefix.ToString();

            }
        }   
        #endregion

        #region User-Defined Functions

        /// <summary>
        /// Saves from whichever tab is selected: tab 0 edits the selected row and tab 1 inserts a
        /// new one. Both inputs pass CheckInvalidCharacters first, which may throw before anything
        /// is written.
        /// </summary>
        private void saveRecord()
        {
            string lanTitle = LANGUAGE_TITLE.Text;
            Utilities.CheckInvalidCharacters(LANGUAGE_CODE.Text);
            Utilities.CheckInvalidCharacters(LANGUAGE_TITLE.Text);

            IBLOperations ILanguage = SetupBLFactory.GetSLanguage();
            SLanguageSchema language = new SLanguageSchema();
            IEnvelope ievLan = new Envelope();
            int result = 0;
            if (RadTabStrip1.SelectedIndex == 0)
            {
                if (RadGrid1.Items.Count > 0)
                {
                    // Cells[2] holds the row's LANGUAGE_ID. The prefix is put back before saving,
                    // so prefix "LN" and typed "01" are stored as "LN01".
                    language.LANGUAGE_ID = RadGrid1.SelectedItems[0].Cells[2].Text;
                    if (!(CodePrefixLength == Convert.ToInt32("0")))
                        language.LANGUAGE_CODE = CodePrefix + LANGUAGE_CODE.Text.Trim();
                    else
                        language.LANGUAGE_CODE = LANGUAGE_CODE.Text.Trim();
                    language.LANGUAGE_TITLE = LANGUAGE_TITLE.Text.Trim();

                    ievLan.SetMaster(language);
                    result = ILanguage.Edit(ievLan);

                    // The Edit status makes the rebind show the first row again.
                    ViewState["CurrentStatus"] = Enum.GetName(typeof(CurrentStatus), CurrentStatus.Edit);
                }
                else
                    throw new Exception("No Records to Edit");
            }
            else
            {
                // The insert, and any code generated for it, run inside one TransactionScope.
                // Complete is called only when Insert returns more than 0; otherwise disposing the
                // scope rolls the transaction back.
                using (TransactionScope ts = new TransactionScope())
                {
                    // In auto mode the code is generated inside the scope. Otherwise the prefix is
                    // joined to the typed code, and with no prefix CodePrefix is null, which
                    // concatenates as nothing.
                    if (AutoTag == "true")
                        language.LANGUAGE_CODE = UXUtilities.GenerateCode("SETUP_LANGUAGE", "LANGUAGE_CODE");

                    else
                        language.LANGUAGE_CODE = CodePrefix + LANGUAGE_CODE.Text.Trim();
                    language.LANGUAGE_TITLE = LANGUAGE_TITLE.Text.Trim();

                    ievLan.SetMaster(language);
                    result = ILanguage.Insert(ievLan);
                    if (result > 0)
                    {
                        ts.Complete();
                        ts.Dispose();
                    }
                    ts.Dispose();
                }
                // The Insert status makes RadGrid1_DataBound switch to the add tab with empty
                // fields.
                ViewState["CurrentStatus"] = Enum.GetName(typeof(CurrentStatus), CurrentStatus.Insert);
            }

            // Only a result of exactly 1 rebinds and reports success; any other value leaves the
            // page with no message.
            if (result == 1)
            {
                BindData();
                RadGrid1.DataBind();
                if (RadTabStrip1.SelectedIndex == 1)
                {
                    // After a successful insert in auto mode, the code box goes back to the locked
                    // "Auto" placeholder for the next entry.
                    if (AutoTag == "true")
                    {
                        LANGUAGE_CODE.Text = "Auto";
                        LANGUAGE_CODE.Enabled = false;
                        HEnabledCodeTextBox.Value = "1";
                    }
                }

                imgsuccess.Visible = true;
                imgerror.Visible = false;
                Utilities.SetMessage(lblMessage, "Record saved succussfully.", MessageType.Success);
            }
        }

        /// <summary>
        /// Removes the selected row by the LANGUAGE_ID in Cells[2]. Only a result of 1 records the
        /// Delete status, rebinds and reports success.
        /// </summary>
        private void DeleteRecord()
        {
            IBLOperations IDelLanguage = SetupBLFactory.GetSLanguage();
            IEnvelope ievDelLan = new Envelope();

            ievDelLan.SetMaster(RadGrid1.SelectedItems[0].Cells[2].Text);

            int result = IDelLanguage.Remove(ievDelLan);
            if (result == 1)
            {
                ViewState["CurrentStatus"] = Enum.GetName(typeof(CurrentStatus), CurrentStatus.Delete);
                BindData();
                RadGrid1.DataBind();
                imgsuccess.Visible = true;
                imgerror.Visible = false;
                Utilities.SetMessage(lblMessage, "Record deleted succussfully.", MessageType.Success);
            }
        }

        /// <summary>
        /// Parses the M and S query-string values as ints, so both must be present and numeric.
        /// </summary>
        private void RefreshUrl()
        {
            UXUtilities.Refresh(SaveChanges, Delete);
            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"]));
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));
        }

        /// <summary>
        /// Sets the grid source to the first table of all languages, whatever their record status.
        /// An empty table disables the edit tab and selects the add tab.
        /// </summary>
        private void BindData()
        {
            IBLOperations IallLanguage = SetupBLFactory.GetSLanguage();
            IEnvelope ievallLan = new Envelope();

            DataSet dataset = (DataSet)IallLanguage.GetAll(RecordStatus.All).GetMaster();

            RadGrid1.DataSource = dataset.Tables[0];
            if (dataset.Tables[0].Rows.Count == 0)
            {
                RadTabStrip1.Tabs[0].Enabled = false;
                RadTabStrip1.Tabs[1].Selected = true;
                CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
            }
            else
            {
                // ACTUALCODE is added on every bind and stays empty unless a prefix is configured.
                // Each stored code must be at least CodePrefixLength long or Substring throws;
                // with a length of 2, "LN01" becomes "01".
                dataset.Tables[0].Columns.Add("ACTUALCODE");
                if (CodePrefixLength != 0)
                {
                    foreach (DataRow row in dataset.Tables[0].Rows)
                    {
                        if (CodePrefixLength.ToString() != "0")
                            row["ACTUALCODE"] = row["LANGUAGE_CODE"].ToString().Substring(Convert.ToInt32(CodePrefixLength));
                    }
                }
                RadTabStrip1.Tabs[0].Enabled = true;
                RadTabStrip1.Tabs[0].Selected = true;
                CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
            }
        }

        /// <summary>
        /// Reads the SETUP_LANGUAGE installation parameters on first load. With no table or no
        /// rows, nothing is set: AutoTag stays null and the prefix length stays 0, which the page
        /// treats as typed codes with no prefix.
        /// </summary>
        private void AutoCodeTag()
        {
            DataTable dtParam = UXUtilities.GetInstallationParameter("SETUP_LANGUAGE");
            if (dtParam != null)
            {
                if (dtParam.Rows.Count > 0)
                {
                    AutoTag = dtParam.Rows[0]["AUTOTAG"].ToString();
                    CodePrefixLength = Convert.ToInt32(dtParam.Rows[0]["PREFIXLENGTH"]);

                    if (AutoTag == "true")
                    {
                        // The prefix and its length are also copied to hidden input fields, and
                        // the prefix box is sized to fit.
                        if (CodePrefixLength != 0)
                        {
                            CodePrefix = dtParam.Rows[0]["PREFIX"].ToString();
                            HPrefixLength.Value = CodePrefixLength.ToString();
                            HCodePrefix.Value = CodePrefix.ToString();
                            SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                            LANGUAGE_CODE_PREFIX.Text = HCodePrefix.Value;
                        }
                        else
                        {
                            // Without a prefix, a code is generated here only to fill HAutoCode;
                            // saveRecord generates a new code at insert time.
                            Code = UXUtilities.GenerateCode("SETUP_LANGUAGE", "LANGUAGE_CODE");
                            HAutoCode.Value = Code.ToString();
                            HCodePrefix.Value = string.Empty;
                            LANGUAGE_CODE_PREFIX.Visible = false;
                        }
                        // Auto mode locks the code box, shows "Auto" and sets HEnabledCodeTextBox
                        // to "1"; manual mode sets it to "0".
                        LANGUAGE_CODE.Enabled = false;
                        LANGUAGE_CODE.Text = "Auto";
                        HEnabledCodeTextBox.Value = "1";
                    }
                    else
                    {
                        if (CodePrefixLength != 0)
                        {
                            CodePrefix = dtParam.Rows[0]["PREFIX"].ToString();
                            HCodePrefix.Value = CodePrefix.ToString();
                            HPrefixLength.Value = CodePrefixLength.ToString();
                            SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                            LANGUAGE_CODE_PREFIX.Text = HCodePrefix.Value;
                        }
                        else
                        {
                            HCodePrefix.Value = string.Empty;
                            LANGUAGE_CODE_PREFIX.Visible = false;
                        }
                        // In manual mode, LENGTH caps how many characters can be typed into the
                        // code box.
                        CodeLength = Convert.ToInt32(dtParam.Rows[0]["LENGTH"]);
                        LANGUAGE_CODE.MaxLength = CodeLength;
                        HEnabledCodeTextBox.Value = "0";
                    }
                }
            }


        }

        /// <summary>
        /// Sizes the prefix box at 10 pixels per character for lengths 1 to 4, so a three-character
        /// prefix gets 30 pixels. Any other length leaves the width unchanged.
        /// </summary>
        private void SetCodePrefixWidth(int _CodePrefixLength)
        {
            switch (_CodePrefixLength)
            {
                case 1:
                    LANGUAGE_CODE_PREFIX.Width = Unit.Pixel(10);
                    break;
                case 2:
                    LANGUAGE_CODE_PREFIX.Width = Unit.Pixel(20);
                    break;
                case 3:
                    LANGUAGE_CODE_PREFIX.Width = Unit.Pixel(30);
                    break;
                case 4:
                    LANGUAGE_CODE_PREFIX.Width = Unit.Pixel(40);
                    break;
            }
        }
        /// <summary>
        /// In auto mode the code text is kept, so the "Auto" placeholder stays in place.
        /// </summary>
        private void ClearFields()
        {
            if (AutoTag != "true")
                LANGUAGE_CODE.Text = string.Empty;
            LANGUAGE_TITLE.Text = string.Empty;
        }

        /// <summary>
        /// Copies the selected row into the form by cell position: 2 is the ID, 3 the stored code,
        /// 4 the title and 5 ACTUALCODE. ACTUALCODE is used in place of the stored code when a
        /// prefix is configured.
        /// </summary>
        private void ResetForm()
        {
            LANGUAGE_ID.Text = RadGrid1.SelectedItems[0].Cells[2].Text;
            if (CodePrefixLength != 0)
                LANGUAGE_CODE.Text = RadGrid1.SelectedItems[0].Cells[5].Text;
            else
                LANGUAGE_CODE.Text = RadGrid1.SelectedItems[0].Cells[3].Text;
            LANGUAGE_TITLE.Text = RadGrid1.SelectedItems[0].Cells[4].Text;
        }

        #endregion
    }
}
