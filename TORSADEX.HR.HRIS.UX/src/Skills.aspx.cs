/*
 * Page for keeping the list of skills: a grid shows every skill record, and a two-tab form beside
 * it either edits the selected row (tab 0) or adds a new one (tab 1). On the first request it
 * checks view rights, sets up the master page and reads the code settings for SETUP_SKILLS. Those
 * settings are an auto-code flag, a prefix, its length and a maximum length, and they are kept in
 * ViewState-backed properties so later postbacks can use them. A stored code is the prefix
 * followed by the typed part, so the grid gets an extra ACTUALCODE column with the prefix removed,
 * and the form shows and accepts only that part. ViewState["CurrentStatus"] records the last
 * operation, and RadGrid1_DataBound reads it to decide whether to fill the form from the first row
 * or clear it for a new entry. The save and delete handlers check action rights, call the skills
 * business layer from SetupBLFactory, rebind the grid and refresh button rights and menus.
 */
using System;
using System.Configuration;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC;
using AjaxControlToolkit;
using System.Web.UI.DataVisualization.Charting;
using System.Drawing;
using System.Transactions;



namespace TORSADEX.HR.HRIS.UX
{
    /// <summary>
    /// Code-behind page deriving from BaseClass; the protected control fields below match the
    /// server controls of the page markup by name.
    /// </summary>
    public class Skills : BaseClass
    {
        protected global::Telerik.Web.UI.RadCodeBlock RadCodeBlock1;
        protected global::Telerik.Web.UI.RadAjaxLoadingPanel RadAjaxLoadingPanel5;
        protected global::Telerik.Web.UI.RadAjaxPanel RadAjaxPanel5;
        protected global::Telerik.Web.UI.RadGrid RadGrid1;
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        /// <summary>
        /// Hidden inputs carry values to the browser; HCode, HName and HDes receive the first grid
        /// row's code, title and description each time the grid binds with rows.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HCode;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HName;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HDes;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HId;
        /// <summary>
        /// HAutoCode holds the last generated code without its prefix, and HEnabledCodeTextBox is
        /// "1" when codes are generated automatically and the code box is disabled, "0" when they
        /// are typed.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HAutoCode;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HEnabledCodeTextBox;
        /// <summary>
        /// HPrefixLength and HCodePrefix mirror the prefix settings read in AutoCodeTag.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HPrefixLength;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HCodePrefix;
        protected global::Telerik.Web.UI.RadTabStrip RadTabStrip1;
        /// <summary>
        /// SKL_ID is cleared when the form switches to adding and filled from grid cell 2 by
        /// ResetForm.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label SKL_ID;
        protected global::System.Web.UI.HtmlControls.HtmlImage imgedit;
        protected global::System.Web.UI.WebControls.LinkButton SaveChanges;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl imgdelete1;
        protected global::System.Web.UI.HtmlControls.HtmlImage imgdelete;
        protected global::System.Web.UI.WebControls.LinkButton Delete;
        /// <summary>
        /// SKL_CODE_PREFIX shows the configured prefix, while SKL_CODE holds only the part of the
        /// code after it.
        /// </summary>
        protected global::Telerik.Web.UI.RadTextBox SKL_CODE_PREFIX;
        protected global::Telerik.Web.UI.RadTextBox SKL_CODE;
        protected global::Telerik.Web.UI.RadTextBox SKL_TITLE;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::Telerik.Web.UI.RadTextBox SKL_DESCRIPTION;
        //Initialize Global Variables
        public string Code
        {
            // Returns the ViewState value or null; it is set by the GenerateNewCode methods to the
            // full generated code, prefix included.
            get
            {
                if (ViewState["Code"] != null)
                {
                    string d = (string)ViewState["Code"];
                    if (d != null) return d; else return null;
                }
                else
                    return null;
            }

            set { ViewState["Code"] = value; }
        }
        public string CodePrefix
        {
            // Prefix text from the settings; it stays null when no prefix is configured, and C#
            // concatenation treats null as empty, so CodePrefix + text then yields just the text.
            get
            {
                if (ViewState["CodePrefix"] != null)
                {
                    string d = (string)ViewState["CodePrefix"];
                    if (d != null) return d; else return null;
                }
                else
                    return null;
            }

            set { ViewState["CodePrefix"] = value; }
        }
        public int CodeLength
        {
            // Maximum length of a typed code, set only when automatic codes are off; it reads 0
            // until set.
            get
            {
                if (ViewState["CodeLength"] != null)
                {
                    int d = (int)ViewState["CodeLength"];
                    if (d != 0) return d; else return 0;
                }
                else
                    return 0;

            }
            set { ViewState["CodeLength"] = value; }
        }
        public string AutoTag
        {
            // Only the exact text "true" turns on automatic codes; any other value, or null before
            // settings are read, means codes are typed by the user.
            get
            {
                if (ViewState["AutoTag"] != null)
                {
                    string d = (string)ViewState["AutoTag"];
                    return d;
                }
                else
                    return null;

            }
            set { ViewState["AutoTag"] = value; }
        }
        public int CodePrefixLength
        {
            // Number of leading characters of a stored code that form the prefix; 0 means no
            // prefix and disables every Substring on codes in this page.
            get
            {
                if (ViewState["CodePrefixLength"] != null)
                {
                    int d = (int)ViewState["CodePrefixLength"];
                    if (d != 0) return d; else return 0;
                }
                else
                    return 0;

            }
            set { ViewState["CodePrefixLength"] = value; }
        }  
        
        //END OF GLOBAL VARIABLES
        //PAGE LOADS
        protected void Page_Load(object sender, EventArgs e)
        {
            // On postbacks nothing is rebuilt here; grid and form state come from ViewState, and
            // the grid's NeedDataSource and the button handlers do the work.
            if (Page.IsPostBack)
            {

            }
            else
            {
                // Any exception during first-load setup is shown in lblMessage with the error
                // image instead of ending the request.
                try
                {
                    //Validates if the User is allowed to view this page.
                    UXUtilities.CanView(Request.QueryString["sys"], "b0fb45cf-1d2a-4d8a-ac90-b4f72be49778", Request.QueryString.ToString());
                    // Order matters: AutoCodeTag must run before BindData, because BindData reads
                    // CodePrefixLength to fill ACTUALCODE, and the grid's DataBound handler reads
                    // the CurrentStatus set between them.
                    OnLoad();
                    //Set Current Status to no operation.
                    ViewState["CurrentStatus"] = CurrentStatus.PageLoad.ToString();
                    //LOAD AUTO CODE SETTINGS
                    AutoCodeTag();
                    //Bind data to grid
                    BindData();
                    //REFRESH LINK BUTTON SECURITY
                    UXUtilities.Refresh(new LinkButton[] { this.SaveChanges, this.Delete });
                    //Check if filtering should be enabled.
                    string gridFilter = ConfigurationManager.AppSettings["GriFilter"];
                    // A "GriFilter" setting of "0" keeps the grid's filter row collapsed; any
                    // other value, an absent setting included, shows the filter menu.
                    if (gridFilter == "0")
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
                    // GetExceptionMessage may map the raw message to friendlier text; when it
                    // returns null the raw message is shown.
                    string customException = Utilities.GetExceptionMessage(ex.Message);
                    if (customException != null)
                        Utilities.SetMessage(lblMessage, customException, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                }

            }
        }
        //END OF PAGE LOAD

        //RADGRID FUNCTIONS/**************************RADGRID***********************/
        //RADGRID DATABOUND
        protected void RadGrid1_DataBound(object sender, EventArgs e)
        {
            // Runs after every bind; with no rows nothing is changed here, so the add-tab state
            // that BindData set for an empty table remains.
            if (RadGrid1.Items.Count > 0)
            {
                // The first row is selected, and that selection is what DeleteRecord, SaveRecord
                // and ResetForm read through SelectedItems[0].
                GridDataItem item = RadGrid1.Items[0];
                RadGrid1.Items[0].Selected = true;
                HName.Value = item["SKL_TITLE"].Text;
                // With a prefix the prefix-free ACTUALCODE is used, e.g. prefix length 3 and
                // stored code "SKL001" give "001".
                if (CodePrefixLength != 0)
                    HCode.Value = item["ACTUALCODE"].Text;
                else
                    HCode.Value = item["SKL_CODE"].Text;
                HDes.Value = item["SKL_DESCRIPTION"].Text;
                // After a page load, delete or edit, the details tab shows the first row; after an
                // insert or any other status the form is cleared on the add tab so another entry
                // can be typed.
                if (ViewState["CurrentStatus"].ToString() == CurrentStatus.PageLoad.ToString() || ViewState["CurrentStatus"].ToString() == CurrentStatus.Delete.ToString() || ViewState["CurrentStatus"].ToString() == CurrentStatus.Edit.ToString())
                {
                    RadTabStrip1.Tabs[0].Selected = true;
                    if (CodePrefixLength != 0)
                        SKL_CODE.Text = item["ACTUALCODE"].Text;
                    else
                        SKL_CODE.Text = item["SKL_CODE"].Text;
                    SKL_TITLE.Text = item["SKL_TITLE"].Text;
                    SKL_DESCRIPTION.Text = item["SKL_DESCRIPTION"].Text;
                    CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
                }
                else
                {

                    RadTabStrip1.Tabs[1].Selected = true;
                    SKL_ID.Text = string.Empty;
                    SKL_CODE.Text = string.Empty;
                    SKL_TITLE.Text = string.Empty;
                    SKL_DESCRIPTION.Text = string.Empty;
                    CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
                }
                // Convert.ToInt32("0") is zero, so the prefix box is refilled whenever a prefix is
                // configured.
                if (CodePrefixLength != Convert.ToInt32("0"))
                    SKL_CODE_PREFIX.Text = CodePrefix.ToString();
            }
        }
        //END OF RADGRID DATABOUND

        //RADGRID NEEDSOURCE
        protected void RadGrid1_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            // Telerik raises this whenever the grid needs its data, such as on paging, sorting,
            // filtering or a rebind; BindData only sets DataSource and the grid binds itself
            // afterwards.
            BindData();
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            // The "Auto" placeholder is put back in automatic mode, and the prefix width is set
            // again on each pass.
            if (AutoTag == "true")
                SKL_CODE.Text = "Auto";
            if (CodePrefixLength != 0)
                SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
            Utilities.SetMessage(lblMessage, "", MessageType.Success);
            // The details tab is enabled only when BindData found rows, so the form returns to
            // editing the selected row in that case.
            if (this.RadTabStrip1.Tabs[0].Enabled)
            {
                this.RadTabStrip1.SelectedIndex = 0;
                CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
            }
        }
        //END OF RADGRID NEEDSOURCE

        protected void RadGrid1_ItemCreated(object sender, GridItemEventArgs e)
        {
            // For the filter row, each of the three filter text boxes gets an onkeypress handler
            // calling the client function fireFilterCommand with its column name and a Contains
            // match.
            if (e.Item is GridFilteringItem)
            {
                GridFilteringItem filterItem = e.Item as GridFilteringItem;
                TextBox txtcode = filterItem["SKL_CODE"].Controls[0] as TextBox;
                txtcode.Attributes.Add("onkeypress", "fireFilterCommand('SKL_CODE','Contains',this, event)");
                //Filter on name
                GridFilteringItem filterItem1 = e.Item as GridFilteringItem;
                TextBox txtname = filterItem1["SKL_TITLE"].Controls[0] as TextBox;
                txtname.Attributes.Add("onkeypress", "fireFilterCommand('SKL_TITLE','Contains',this, event)");

                GridFilteringItem filterItem2 = e.Item as GridFilteringItem;
                TextBox txtdescription = filterItem2["SKL_DESCRIPTION"].Controls[0] as TextBox;
                txtdescription.Attributes.Add("onkeypress", "fireFilterCommand('SKL_DESCRIPTION','Contains',this, event)");

            }
        }

        protected void Delete_Click(object sender, EventArgs e)
        {
            // The outer finally reapplies the prefix width whether the delete succeeded, was
            // refused or failed.
            try
            {
                try
                {
                    // With an empty grid nothing is deleted and only a message is shown.
                    if (RadGrid1.Items.Count > 0)
                    {
                        // A refusal is thrown as an exception so the catch below shows it with the
                        // error image like any other failure.
                        if (UXUtilities.IsAuthorizedForAction(Request.QueryString["sys"], "4beb52a0-752f-4e87-a47d-35a1e194ee9a"))
                        { 
                            DeleteRecord();
                            // DeleteRecord has already rebound the grid; if rows remain, ResetForm
                            // loads the selected row, otherwise the fields are cleared and "Auto"
                            // is restored in automatic mode.
                            if (RadGrid1.Items.Count > 0)
                                ResetForm();
                            else
                            {
                                ClearFields();
                                if (AutoTag == "true")
                                    SKL_CODE.Text = "Auto";

                            }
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
                    // The button rights and menus are refreshed on failure too, so the page looks
                    // the same after an error as after success.
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                    string customException = Utilities.GetExceptionMessage(ex.Message);
                    if (customException != null)
                        Utilities.SetMessage(lblMessage, customException, MessageType.Error);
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

        protected void SaveChanges_Click(object sender, EventArgs e)
        {
            try
            {
                try
                {
                    SaveRecord();
                    RefreshUrl();
                }
                catch (Exception ex)
                {
                    // On failure the buttons are set to match the current tab, add mode on tab 1
                    // and detail mode otherwise, so the typed values can be corrected and saved
                    // again.
                    if (RadTabStrip1.SelectedIndex == 1)
                        CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
                    else
                        CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
                    string customException = Utilities.GetExceptionMessage(ex.Message);
                    if (customException != null)
                        Utilities.SetMessage(lblMessage, customException, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    if (CodePrefixLength != 0)
                        SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                    RefreshUrl();
                }
            }
            finally
            {
                // The prefix width is set in both the catch and here, so on failure it is applied
                // twice with the same value.
                if (CodePrefixLength != 0)
                    SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));

            }
        }
        //END OF RADGRID FUNCTIOS/*****/

        #region "FUNCTIONS AND PROCEDURES"

        //LOAD AUTO CODE SETTINGS
        private void AutoCodeTag()
        {
            // Reads the SETUP_SKILLS installation parameters; a null or empty table leaves every
            // setting at its default: AutoTag null, lengths 0, CodePrefix null.
            DataTable catTable = UXUtilities.GetInstallationParameter("SETUP_SKILLS");
            if (catTable != null)
            {
                if (catTable.Rows.Count > 0)
                {
                    AutoTag = catTable.Rows[0]["AUTOTAG"].ToString();
                    // PREFIXLENGTH is read in both modes; PREFIX is read only when that length is
                    // non-zero.
                    CodePrefixLength = Convert.ToInt32(catTable.Rows[0]["PREFIXLENGTH"]);
                    // In automatic mode the code box is disabled and shows "Auto", and the real
                    // code is generated on insert.
                    if (AutoTag == "true")
                    {
                        if (CodePrefixLength != 0)
                        {
                            CodePrefix = catTable.Rows[0]["PREFIX"].ToString();
                            HPrefixLength.Value = CodePrefixLength.ToString();
                            HCodePrefix.Value = CodePrefix.ToString();
                            SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                            SKL_CODE_PREFIX.Text = HCodePrefix.Value;
                        }
                        else
                        {
                            HCodePrefix.Value = string.Empty;
                            // Without a prefix the prefix box is hidden entirely.
                            SKL_CODE_PREFIX.Visible = false;
                        }

                        SKL_CODE.Enabled = false;
                        SKL_CODE.Text = "Auto";
                        HEnabledCodeTextBox.Value = "1";
                    }
                    else
                    {
                        if (CodePrefixLength != 0)
                        {
                            CodePrefix = catTable.Rows[0]["PREFIX"].ToString();
                            HCodePrefix.Value = CodePrefix.ToString();
                            HPrefixLength.Value = CodePrefixLength.ToString();
                            SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                            SKL_CODE_PREFIX.Text = HCodePrefix.Value;
                        }
                        else
                        {
                            HCodePrefix.Value = string.Empty;
                            SKL_CODE_PREFIX.Visible = false;
                        }

                        // In manual mode LENGTH limits only the typed part, e.g. prefix "SK" and
                        // LENGTH 4 allow up to four typed characters and a stored code of up to
                        // six.
                        CodeLength = Convert.ToInt32(catTable.Rows[0]["LENGTH"]);
                        SKL_CODE.MaxLength = CodeLength;
                        HEnabledCodeTextBox.Value = "0";
                    }
                }
                
            }            
        }
        private void SetCodePrefixWidth(int _CodePrefixLength)
        {
            // Ten pixels per prefix character for lengths 1 to 4; any other length, 0 or above 4,
            // leaves the width unchanged.
            switch (_CodePrefixLength)
            {
                case 1: SKL_CODE_PREFIX.Width = 10; break;
                case 2: SKL_CODE_PREFIX.Width = 20; break;
                case 3: SKL_CODE_PREFIX.Width = 30; break;
                case 4: SKL_CODE_PREFIX.Width = 40; break;
            }
        }
        //GENERATE NEW CODE AFTER SAVE
        private void GenerateNewCodeAfterAdd()
        {

            // Acts only on the add tab in automatic mode: it asks UXUtilities.GenerateCode for the
            // next SETUP_SKILLS code and, with a prefix, shows it without the first
            // CodePrefixLength characters, e.g. length 2 and "SK0007" give "0007".
            if (RadTabStrip1.SelectedIndex == 1)
            {
                if (AutoTag == "true")
                {
                    if (CodePrefixLength != 0)
                    {
                        HPrefixLength.Value = CodePrefixLength.ToString();
                        Code = UXUtilities.GenerateCode("SETUP_SKILLS", "SKL_CODE");
                        HAutoCode.Value = Code.Substring(Convert.ToInt32(HPrefixLength.Value));
                        SKL_CODE.Text = HAutoCode.Value;
                        SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                    }
                    else
                    {
                        Code = UXUtilities.GenerateCode("SETUP_SKILLS", "SKL_CODE");
                        
                        HAutoCode.Value = Code.ToString();
                        SKL_CODE.Text = HAutoCode.Value;
                    }

                    SKL_CODE.Enabled = false;
                    HEnabledCodeTextBox.Value = "1";
                }
            }
        }
        //GENERATE NEW CODE AFTER DELETE
        private void GenerateNewCodeAfterDelete()
        {
            // Same steps as GenerateNewCodeAfterAdd, but without the check on the selected tab.
            if (AutoTag == "true")
            {
                if (CodePrefixLength != 0)
                {
                    HPrefixLength.Value = CodePrefixLength.ToString();
                    Code = UXUtilities.GenerateCode("SETUP_SKILLS", "SKL_CODE");
                    HAutoCode.Value = Code.Substring(Convert.ToInt32(HPrefixLength.Value));
                    SKL_CODE.Text = HAutoCode.Value;
                    SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                }
                else
                {
                    Code = UXUtilities.GenerateCode("SETUP_SKILLS", "SKL_CODE");
                    HAutoCode.Value = Code.ToString();
                    SKL_CODE.Text = HAutoCode.Value;
                }
                
                SKL_CODE.Enabled = false;
                HEnabledCodeTextBox.Value = "1";
            }
        }

        //BIND DATA TO GRID
        private void BindData()
        {
            IBLOperations catBLL = SetupBLFactory.GetSkills();
            IEnvelope envelope = new Envelope();
            // GetAll with RecordStatus.All returns every record's master data as a DataSet whose
            // first table is bound to the grid.
            DataSet catTable = (DataSet)catBLL.GetAll(RecordStatus.All).GetMaster();
            RadGrid1.DataSource = catTable;
            // With no rows the details tab is disabled and the form switches to adding, since
            // there is nothing to edit.
            if (catTable.Tables[0].Rows.Count == 0)
            {
                RadTabStrip1.Tabs[0].Enabled = false;
                RadTabStrip1.Tabs[1].Selected = true;
                CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
            }
            else
            {
                // The ACTUALCODE column is added to the freshly fetched DataSet on every call;
                // without a prefix it stays empty, and ResetForm reads it as cell 6.
                catTable.Tables[0].Columns.Add("ACTUALCODE");
                if (CodePrefixLength != 0)
                {

                    // Each stored code loses its first CodePrefixLength characters, e.g. length 3
                    // turns "ABC12" into "12".
                    foreach (DataRow row in catTable.Tables[0].Rows)
                    {
                        if (CodePrefixLength.ToString() != "0")
                            row["ACTUALCODE"] = row["SKL_CODE"].ToString().Substring(Convert.ToInt32(CodePrefixLength)); ;
                    }
                }
                RadTabStrip1.Tabs[0].Enabled = true;
                RadTabStrip1.Tabs[0].Selected = true;
                CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
            }

        }
        //END OF BIND DATA TO GRID

        private string root = VirtualPathUtility.ToAbsolute("~");
        public String Test()
        {
            // Builds one string of all server variable names, each followed by ", idx= " and a
            // running index with no separator between entries, e.g. "A , idx= 0B , idx= 1".
            String returnData = "";
            int idx = 0;

            foreach (String key in Request.ServerVariables.Keys)
            {
                returnData += key + " , idx= " + idx++;
            }

            return returnData;
        }

        //ONLOAD FUNCTION
        private void OnLoad()
        {

            // The casts assume the master page has controls named contenttitle and contentcolumn.
            HtmlGenericControl title = (HtmlGenericControl)Master.FindControl("contenttitle");
            title.InnerText = "Skills";
            HtmlGenericControl contentColumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
            contentColumn.Visible = true;
            // The "S" query string value is parsed as the menu selection; if it is absent or not a
            // number, the exception reaches the catch in Page_Load.
            UXUtilities.ShowMenus(Master, 0, int.Parse(Request.QueryString["S"].ToString()), 5);
            UXUtilities.ShowGroups(Master, 0);
            Utilities.SetMessage(lblMessage, "", MessageType.Success);
            // Index 0 is preselected so the first row is the selected item once the grid binds.
            RadGrid1.SelectedIndexes.Add(0);
        }



        //******DELETE FUNCTION BEGIN HERE***************/
        private void DeleteRecord()
        {
            //SET BL OF THE DATA TO BE DELETED
            IBLOperations catBLL = SetupBLFactory.GetSkills();
            //INITILIAZE INTERFACE VARIABLE 
            IEnvelope envelope = new Envelope();
            //PASS THE PRIMARY KEY OF THE GRID TO THE INTERFACE
            envelope.SetMaster(((TableRow)RadGrid1.SelectedItems[0]).Cells[2].Text);
            //DELETE RECORD
            int value = catBLL.Remove(envelope);
            //IF VALUE EQUALS 1 MEANS SUCCESS
            if (value == 1)
            {
                // Only a result of exactly 1 counts as success; any other result leaves the grid
                // and message unchanged, while Delete_Click still refreshes the page state.
                ViewState["CurrentStatus"] = CurrentStatus.Delete.ToString();
                //REBIND THE GRID
                BindData();
                // DataBind raises DataBound, which sees the Delete status set above and fills the
                // form from the new first row.
                RadGrid1.DataBind();
                imgsuccess.Visible = true;
                imgerror.Visible = false;
                //SET MESSAGE
                Utilities.SetMessage(lblMessage, "Record deleted succussfully.", MessageType.Success);

            }

        }//*******DELETE FUNCTION ENDS HERE*****************/

        //*********SAVE RECORD FUNCTION BEGINS HERE***************/
        private void SaveRecord()
        {
            // All three inputs go through Utilities.CheckInvalidCharacters before any record is
            // built.
            Utilities.CheckInvalidCharacters(SKL_CODE.Text);
            Utilities.CheckInvalidCharacters(SKL_TITLE.Text);
            Utilities.CheckInvalidCharacters(SKL_DESCRIPTION.Text);
            IBLOperations catBLL = SetupBLFactory.GetSkills();
            SkillsSchema catSchema = new SkillsSchema();
            IEnvelope envelope = new Envelope();
            int value = 0;
            // Tab 0 updates the selected row; any other tab inserts a new record.
            if (RadTabStrip1.SelectedIndex == 0)
            {
                if (RadGrid1.Items.Count > 0)
                {
                    if (UXUtilities.IsAuthorizedForAction(Request.QueryString["sys"], "40529dfe-dfc8-4df4-99c0-399c968c2487"))
                    {
                        // The ID comes from cell 2 of the selected row, and the stored code is
                        // rebuilt as prefix plus typed part.
                        catSchema.SkillsID = ((TableRow)RadGrid1.SelectedItems[0]).Cells[2].Text;
                        if (CodePrefixLength != Convert.ToInt32("0"))
                            catSchema.SkillsCode = CodePrefix + SKL_CODE.Text.Trim();
                        else
                            catSchema.SkillsCode = SKL_CODE.Text.Trim();
                        catSchema.SkillsTitle = SKL_TITLE.Text.Trim();
                        catSchema.SkillsDescription = SKL_DESCRIPTION.Text.Trim();
                        envelope.SetMaster(catSchema);
                        value = catBLL.Edit(envelope);
                        ViewState["CurrentStatus"] = CurrentStatus.Edit.ToString();
                    }
                    else
                        throw new Exception("Your are not authorize to update record ");
                }
                else
                    throw new Exception("No Records to Edit");
            }
            else
            {
                if (UXUtilities.IsAuthorizedForAction(Request.QueryString["sys"], "97a526a6-9564-4879-96ec-02f111718875"))
                {
                    // Code generation and insert run inside one TransactionScope; Complete is
                    // called only when Insert returns a positive value, so otherwise the scope
                    // ends without committing.
                    using (TransactionScope ts = new TransactionScope())
                    {
                        // In automatic mode the code is generated at save time, so the "Auto" text
                        // in the box is never stored.
                        if (AutoTag == "true")
                            catSchema.SkillsCode = UXUtilities.GenerateCode("SETUP_SKILLS", "SKL_CODE");
                        else
                            catSchema.SkillsCode = CodePrefix + SKL_CODE.Text.Trim();
                        catSchema.SkillsTitle = SKL_TITLE.Text.Trim();
                        catSchema.SkillsDescription = SKL_DESCRIPTION.Text.Trim();
                        envelope.SetMaster(catSchema);
                        value = catBLL.Insert(envelope);
                        if (value > 0)
                        {
                            ts.Complete();
                            ts.Dispose();
                        }
                        ts.Dispose();
                    }
                    ViewState["CurrentStatus"] = CurrentStatus.Insert.ToString();
                }
                else
                    throw new Exception("Your are not authorize to save record ");
            }
            // Only a result of exactly 1 rebinds and shows success; the CurrentStatus set above
            // makes DataBound show the edited row, or clear the form after an insert.
            if (value == 1)
            {
                //REBIND THE GRID
                BindData();
                RadGrid1.DataBind();
                // After an insert in automatic mode the cleared code box gets its "Auto"
                // placeholder back.
                if (RadTabStrip1.SelectedIndex == 1)
                {
                    if (AutoTag == "true")
                        SKL_CODE.Text = "Auto";
                }
                imgsuccess.Visible = true;
                imgerror.Visible = false;
                //SET MESSAGE
                Utilities.SetMessage(lblMessage, "Record saved succussfully.", MessageType.Success);
            }

        }//*******SAVE RECORD FUNCTION ENDS HERE***/

        //REFRESH LINK BUTTON RIGHTS

        private void RefreshUrl()
        {
            // Reapplies button rights and rebuilds menus after each postback action; ShowMenus is
            // called here without the fourth argument that OnLoad passes.
            UXUtilities.Refresh(new LinkButton[] { this.SaveChanges, this.Delete });
            UXUtilities.ShowMenus(Master, 0, int.Parse(Request.QueryString["S"].ToString()));
            UXUtilities.ShowGroups(Master, 0);
        }
        //END OF REFRESH LINK BUTTON RIGTHS


        //CLEAR TEXTBOXES
        private void ClearFields()
        {
            // In automatic mode the code box is left alone because it holds "Auto" or a generated
            // value rather than user input.
            if (AutoTag != "true")
                SKL_CODE.Text = string.Empty;
            SKL_TITLE.Text = string.Empty;
            SKL_DESCRIPTION.Text = string.Empty;

        }

        //SET CONTROLS TO THE FIRST ROW OF THE DATA BOUND IN THE GRID AFTER DELETE
        private void ResetForm()
        {
            // Fills the form from the selected row by cell position: 2 is the ID, 3 the stored
            // code, 4 the title, 5 the description and 6 the ACTUALCODE column, which is only filled
            // when a prefix is configured.
            SKL_ID.Text = ((TableRow)RadGrid1.SelectedItems[0]).Cells[2].Text;
            // Relies on a selected item; Delete_Click calls this only when rows remain, and with a
            // prefix the ACTUALCODE cell keeps the form consistent with what SaveRecord expects
            // the user to type.
            if (CodePrefixLength != 0)
                SKL_CODE.Text = ((TableRow)RadGrid1.SelectedItems[0]).Cells[6].Text;
            else
                SKL_CODE.Text = ((TableRow)RadGrid1.SelectedItems[0]).Cells[3].Text;
            SKL_TITLE.Text = ((TableRow)RadGrid1.SelectedItems[0]).Cells[4].Text;
            SKL_DESCRIPTION.Text = ((TableRow)RadGrid1.SelectedItems[0]).Cells[5].Text;

        }

        #endregion
    }
}
