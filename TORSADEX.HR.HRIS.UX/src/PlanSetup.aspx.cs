/*
 * Runs an insurance plan setup page: a grid lists the active plans, and a two-tab form either
 * edits the selected plan (tab 0) or adds a new one (tab 1). On the first request only, Page_Load
 * checks view rights, and AutoCodeTag reads installation parameters that decide whether plan codes
 * are generated automatically and whether a fixed-length prefix is used; these settings live in
 * ViewState-backed properties so later postbacks keep them. BindData loads the records and adds an
 * ACTUALCODE column holding each PLAN_CODE without its prefix, and RadGrid1_DataBound copies the
 * first row into the form according to ViewState["CurrentStatus"]. The Save and Delete handlers
 * check action rights, call the business layer, rebind when it returns 1, and show any exception
 * text in lblMessage.
 */
namespace TORSADEX.HR.HRIS.UX
{
    using System;
    using System.Data;    
    using System.Web;
    using System.Configuration;
    using System.Web.UI;    
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;

    using Telerik.Web.UI;
    using TORSADEX.HR.HRIS.CORE;
    using TORSADEX.HR.HRIS.SETUP.CORE;
    using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;

    public partial class PlanSetup : BaseClass
    {
        /// <summary>
        /// Last code returned by UXUtilities.GenerateCode, kept in ViewState so it survives
        /// postbacks; null until one of the code-generating paths has run.
        /// </summary>
        public string Code
        {
            get
            {
                if (this.ViewState["Code"] != null)
                {
                    string cd = (string)this.ViewState["Code"];
                    return (cd != null ? cd : null);
                }
                return null;
            }
            set
            {
                this.ViewState["Code"] = value;
            }
        }
        /// <summary>
        /// Prefix text from the PREFIX installation parameter, shown in PLAN_CODE_PREFIX and put in
        /// front of the typed code on save; it stays null when no prefix length is configured.
        /// </summary>
        public string CodePrefix
        {
            get
            {
                if (this.ViewState["CodePrefix"] != null)
                {
                    string cp = (string)this.ViewState["CodePrefix"];
                    return (cp != null ? cp : null);
                }
                return null;
            }
            set
            {
                this.ViewState["CodePrefix"] = value;
            }
        }
        /// <summary>
        /// Code length from the LENGTH installation parameter, set only when automatic codes are
        /// off; returns 0 when it was never set.
        /// </summary>
        public int CodeLength
        {
            get
            {
                if (this.ViewState["CodeLength"] != null)
                {
                    int cl = (int)this.ViewState["CodeLength"];
                    return (cl != 0 ? cl : 0);
                }
                return 0;
            }
            set
            {
                this.ViewState["CodeLength"] = value;
            }
        }
        /// <summary>
        /// Raw AUTOTAG parameter text. Every check compares it with exactly "true", so null, "True"
        /// or any other value means codes are typed by hand.
        /// </summary>
        public string AutoTag
        {
            get
            {
                if (this.ViewState["AutoTag"] != null)
                {
                    string at = (string)this.ViewState["AutoTag"];
                    return at;
                }
                return null;
            }
            set
            {
                this.ViewState["AutoTag"] = value;
            }
        }
        /// <summary>
        /// Number of leading characters of PLAN_CODE that belong to the prefix. Zero means no
        /// prefix, and the ACTUALCODE column is not filled.
        /// </summary>
        public int CodePrefixLength
        {
            // The ViewState entry is cast straight to int, so the setter must be the only writer;
            // a missing entry reads as 0, which means no prefix.
            get
            {
                if (this.ViewState["CodePrefixLength"] != null)
                {
                    int cpl = (int)this.ViewState["CodePrefixLength"];
                    return (cpl != 0 ? cpl : 0);
                }
                return 0;
            }
            set
            {
                this.ViewState["CodePrefixLength"] = value;
            }
        }

        /// <summary>
        /// Absolute virtual path of the application root, resolved when the page instance is
        /// created.
        /// </summary>
        private string root = VirtualPathUtility.ToAbsolute("~");

        protected void Page_Load(object sender, EventArgs e)
        {
            // Setup runs only on the first request; on postbacks the settings come back from
            // ViewState and the grid fetches data through RadGrid1_NeedDataSource.
            if (Page.IsPostBack == true)
            {
                return;
            }

            try
            {
                // The view check comes first. If it throws, the catch below shows the message and
                // none of the later setup runs.
                UXUtilities.CanView(Request.QueryString["sys"], "0cfe4809-f138-43b6-bb5e-278b19efe1a2", Request.QueryString.ToString());

                OnLoad();
                // The status must be stored before the grid binds, because RadGrid1_DataBound
                // calls ToString on this entry and picks the edit or add layout from it.
                this.ViewState["CurrentStatus"] = CurrentStatus.PageLoad.ToString();
                // AutoCodeTag must run before BindData, which reads CodePrefixLength to decide
                // whether to fill the ACTUALCODE column.
                AutoCodeTag();
                BindData();
                UXUtilities.Refresh(this.SaveChanges, this.Delete);
                
               
                // A GriFilter value of "0" collapses the grid's filter row. Any other value,
                // including a missing key (null), shows the filter menu instead.
                string gri = ConfigurationManager.AppSettings["GriFilter"];


                if (gri == "0")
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
                // GetExceptionMessage may turn the raw message into display text; when it returns
                // null, the raw exception message is shown. The other handlers use the same
                // pattern.
                string errormsg = Utilities.GetExceptionMessage(ex.Message);
                if (errormsg != null)
                    Utilities.SetMessage(this.lblMessage, errormsg, MessageType.Error);
                else
                    Utilities.SetMessage(this.lblMessage, ex.Message, MessageType.Error);
                this.imgerror.Visible = true;
                this.imgsuccess.Visible = false;
            }
        }
        
        /// <summary>
        /// Runs after every grid bind. It selects the first row and mirrors it into the hidden
        /// fields and, for the edit statuses, into the form. Any other status clears the form for a
        /// new entry. The form therefore always shows the first row, whichever row was saved.
        /// </summary>
        protected void RadGrid1_DataBound(object sender, EventArgs e)
        {
            if (RadGrid1.Items.Count > 0)
            {
                GridDataItem item = this.RadGrid1.Items[0];

                RadGrid1.Items[0].Selected = true;               
                // With a prefix configured, the hidden code gets the stripped ACTUALCODE. For
                // example, with prefix length 3 a PLAN_CODE of "HMO101" gives "101".
                this.HName.Value = item["IP_PANELORGANIZATION"].Text;

                if (this.CodePrefixLength != 0)
                    this.HCode.Value = item["ACTUALCODE"].Text;
                else
                    this.HCode.Value = item["PLAN_CODE"].Text;
               
                
                // PageLoad, Delete and Edit keep the user on the detail tab with the code locked.
                // Any other stored status switches to the add tab with empty fields.
                if (this.ViewState["CurrentStatus"].ToString() == CurrentStatus.PageLoad.ToString() || this.ViewState["CurrentStatus"].ToString() == CurrentStatus.Delete.ToString() || this.ViewState["CurrentStatus"].ToString() == CurrentStatus.Edit.ToString())
                {
                    RadTabStrip1.Tabs[0].Selected = true;
                    if (this.CodePrefixLength != 0)
                        PLAN_CODE.Text = item["ACTUALCODE"].Text;
                    else
                        PLAN_CODE.Text = item["PLAN_CODE"].Text;
                    this.IP_PANELORGANIZATION.Text = item["IP_PANELORGANIZATION"].Text;

                    // The room limit and the coverage limit below follow the same empty-cell rule
                    // as the coverage detail.
                    if (item["IP_ROOM_LIMIT"].Text == null || item["IP_ROOM_LIMIT"].Text == "&nbsp;")
                    {
                        IP_ROOM_LIMIT.Text = "";
                    }
                    else
                    {
                        IP_ROOM_LIMIT.Text = item["IP_ROOM_LIMIT"].Text;
                    }
                    // The grid renders an empty cell as "&nbsp;". That marker is treated as no
                    // value, so it is never copied into the text box.
                    if (item["IP_COVERAGEDETAIL"].Text == null || (item["IP_COVERAGEDETAIL"].Text == "&nbsp;" ))
                    {
                        IP_COVERAGEDETAIL.Text = "";
                    }
                    else
                    {
                        IP_COVERAGEDETAIL.Text = item["IP_COVERAGEDETAIL"].Text;                        
                    }
                   
                    // Coverage type is copied as it is, without the empty-cell check used for the
                    // neighbouring fields.
                    this.IP_COVERAGETYPE.Text = item["IP_COVERAGETYPE"].Text;
                    if (item["IP_COVERAGELIMIT"].Text == null || item["IP_COVERAGELIMIT"].Text == "&nbsp;")
                    {
                        IP_COVERAGELIMIT.Text = "";
                    }
                    else
                    {
                        IP_COVERAGELIMIT.Text = item["IP_COVERAGELIMIT"].Text;
                    }
                    // Only the exact text "1" ticks the pay-organization box. Any other cell text,
                    // including the empty-cell marker, leaves it unticked.
                    if (item["IP_PAYORGANIZATION"].Text == "1")
                        IP_PAYORGANIZATION.Checked = true;
                    else
                        IP_PAYORGANIZATION.Checked = false;

                    // The code box is disabled while an existing plan is shown. The edit path in
                    // SaveRecord rebuilds PLAN_CODE from whatever text the box holds.
                    this.PLAN_CODE.Enabled = false;
                    CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
                }
                else
                {
                    // For the CheckBox, Text is its caption, so clearing it below leaves the
                    // Checked state as it was.
                    RadTabStrip1.Tabs[1].Selected = true;

                    this.PLAN_ID.Text = string.Empty;
                    this.IP_PANELORGANIZATION.Text = string.Empty;
                    this.IP_ROOM_LIMIT.Text = string.Empty;
                    this.IP_COVERAGEDETAIL.Text = string.Empty;
                    this.IP_COVERAGETYPE.Text = string.Empty;
                    this.IP_COVERAGELIMIT.Text = string.Empty;
                    this.IP_PAYORGANIZATION.Text = string.Empty;

                    this.PLAN_CODE.Enabled = true;

                    CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
                }

                // The prefix box is refilled from CodePrefix after each bind whenever a prefix
                // length is configured.
                if (this.CodePrefixLength != System.Convert.ToInt32("0"))
                    this.PLAN_CODE_PREFIX.Text = this.CodePrefix.ToString();
            }
        }

        /// <summary>
        /// The grid raises this whenever it needs data, for example on paging, sorting, filtering
        /// or Rebind. It reloads through BindData, clears the status icons and message, and puts
        /// the "Auto" placeholder back when codes are automatic.
        /// </summary>
        protected void RadGrid1_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {         
            BindData();          
            this.imgsuccess.Visible = false;
            this.imgerror.Visible = false;
            if (AutoTag == "true")
                this.PLAN_CODE.Text = "Auto";            
            Utilities.SetMessage(this.lblMessage, "", MessageType.Success);
            // BindData disables tab 0 only when there are no records, so this returns the user to
            // the detail tab whenever at least one plan exists.
            if (this.RadTabStrip1.Tabs[0].Enabled)
            {
                this.RadTabStrip1.SelectedIndex = 0;
                CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
            }
        }

        /// <summary>
        /// Saves, then refreshes the menus. On failure, the icons and buttons are set for the tab
        /// that is still selected (1 is add, otherwise detail), so the user stays in the same mode
        /// with the error shown.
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
                if (this.RadTabStrip1.SelectedIndex == 1)
                {
                    this.imgerror.Visible = true;
                    this.imgsuccess.Visible = false;
                    CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
                }
                else
                {
                    this.imgerror.Visible = true;
                    this.imgsuccess.Visible = false;
                    CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
                }

                string errormsg = Utilities.GetExceptionMessage(ex.Message);
                if (errormsg != null)
                    Utilities.SetMessage(this.lblMessage, errormsg, MessageType.Error);
                else
                    Utilities.SetMessage(this.lblMessage, ex.Message, MessageType.Error);
                // RefreshUrl runs here inside the catch, so an exception it throws leaves this
                // handler instead of being shown in lblMessage.
                RefreshUrl();
            }
            finally {
                // The prefix box width is reapplied after every save attempt, successful or not,
                // whenever a prefix is configured.
                if (this.CodePrefixLength != 0)
                    SetCodePrefixWidth(System.Convert.ToInt32(this.CodePrefixLength));
            }
        }

         /// <summary>
         /// Deletes the selected plan only when the grid has rows and the user holds delete rights.
         /// Without rights it throws, and the message is shown through the catch. An empty grid
         /// only gets a message, with no status icon.
         /// </summary>
         protected void Delete_Click(object sender, EventArgs e)
         {           
            try
            {
                if (this.RadGrid1.Items.Count > 0)
                {
                    if (UXUtilities.IsAuthorizedForAction(Request.QueryString["sys"], "58590cd0-8b78-44b5-ad46-af122af84e77"))
                    {
                        DeleteRecord();
                        // DeleteRecord has already rebound the grid, so this count is the number
                        // of remaining plans. If any remain, the form is filled from the selected
                        // row; if not, it is cleared.
                        if (this.RadGrid1.Items.Count > 0)
                            ResetForm();
                        else
                        {
                            ClearFields();
                            // With manual codes the user must type the next code, so the box is
                            // enabled. With automatic codes it stays locked and shows the "Auto"
                            // placeholder.
                            if (AutoTag == "true")
                                PLAN_CODE.Enabled = false;
                            else
                                PLAN_CODE.Enabled = true;                            
                            if (AutoTag == "true")
                                this.PLAN_CODE.Text = "Auto";
                        }
                        RefreshUrl();
                    }
                    else
                        throw new Exception("Your are not authorize to delete record"); 
                }
                else
                    Utilities.SetMessage(this.lblMessage, "No records to delete.", MessageType.Error);
            }
            catch (Exception ex)
            {
                this.imgerror.Visible = true;
                this.imgsuccess.Visible = false;
                string errormsg = Utilities.GetExceptionMessage(ex.Message);
                if (errormsg != null)
                    Utilities.SetMessage(this.lblMessage, errormsg, MessageType.Error);
                else
                    Utilities.SetMessage(this.lblMessage, ex.Message, MessageType.Error);
                RefreshUrl();
            }
            finally
            {
                if (this.CodePrefixLength != 0)
                    this.SetCodePrefixWidth(System.Convert.ToInt32(this.CodePrefixLength));
            }
        }    

        /// <summary>
        /// Reads the first row of the SETUP_INSURANCE_PLAN installation parameters and covers four
        /// cases: automatic or manual codes, each with or without a prefix. Automatic mode locks
        /// the code box, shows "Auto" and marks HEnabledCodeTextBox "1"; manual mode marks it "0"
        /// and stores LENGTH. If there is no table or no row, nothing is set: AutoTag stays null,
        /// so codes are manual, and CodePrefixLength stays 0.
        /// </summary>
        private void AutoCodeTag()
        {
            DataTable dt = UXUtilities.GetInstallationParameter("SETUP_INSURANCE_PLAN");
            if (dt != null)
            {
                if (dt.Rows.Count > 0)
                {
                    AutoTag = dt.Rows[0]["AUTOTAG"].ToString();
                    CodePrefixLength = System.Convert.ToInt32(dt.Rows[0]["PREFIXLENGTH"]);

                    if (AutoTag == "true")
                    {
                        if (CodePrefixLength != 0)
                        {
                            CodePrefix = dt.Rows[0]["PREFIX"].ToString();                      
                            // The prefix length and text are copied into hidden inputs so they
                            // post back with the form.
                            HPrefixLength.Value = CodePrefixLength.ToString();
                            HCodePrefix.Value = CodePrefix.ToString();
                            SetCodePrefixWidth(System.Convert.ToInt32(CodePrefixLength));
                            PLAN_CODE_PREFIX.Text = HCodePrefix.Value;
                        }
                        else
                        {
                            // Without a prefix, the next code is generated here and kept in Code
                            // and HAutoCode. The prefix box is hidden, since there is nothing to
                            // show.
                            this.Code = UXUtilities.GenerateCode("SETUP_INSURANCE_PLAN", "PLAN_CODE");                           
                            HAutoCode.Value = Code.ToString(); 
                            this.HCodePrefix.Value = string.Empty;                            
                            this.PLAN_CODE_PREFIX.Visible = false;
                        }                        
                        PLAN_CODE.Enabled = false;
                        PLAN_CODE.Text = "Auto";
                        HEnabledCodeTextBox.Value = "1";
                    }
                    else
                    {
                        if (CodePrefixLength != 0)
                        {
                            CodePrefix = dt.Rows[0]["PREFIX"].ToString();
                            HCodePrefix.Value = CodePrefix.ToString();
                            HPrefixLength.Value = CodePrefixLength.ToString();
                            SetCodePrefixWidth(System.Convert.ToInt32(CodePrefixLength));
                            PLAN_CODE_PREFIX.Text = HCodePrefix.Value;
                        }
                        else
                        {
                            this.HCodePrefix.Value = string.Empty;
                            this.PLAN_CODE_PREFIX.Visible = false;
                        }

                        // LENGTH is read only in manual mode and converted with Convert.ToInt32,
                        // like PREFIXLENGTH above.
                        CodeLength = System.Convert.ToInt32(dt.Rows[0]["LENGTH"]);
                        HEnabledCodeTextBox.Value = "0";
                    }
                }
            }
        }

        /// <summary>
        /// Sizes the prefix box at 10 units per prefix character; for example, a prefix length of 3
        /// gives Width 30. An int converts to a Unit in pixels. Lengths outside 1 to 4 leave the
        /// width unchanged.
        /// </summary>
        private void SetCodePrefixWidth(int _CodePrefixLength)
        {    
            switch (_CodePrefixLength)
            {
                case 1:                    
                    this.PLAN_CODE_PREFIX.Width = 10;
                    break;
                case 2:                    
                    this.PLAN_CODE_PREFIX.Width = 20;
                    break;
                case 3:                    
                    this.PLAN_CODE_PREFIX.Width = 30;
                    break;
                case 4:                    
                    this.PLAN_CODE_PREFIX.Width = 40;
                    break;
            }    
        }

        /// <summary>
        /// Acts only on the add tab with automatic codes. It generates the next code and, when a
        /// prefix is configured, shows only the part after the prefix. For example, with prefix
        /// length 2, a generated "PL0007" appears as "0007". Substring needs the generated code to
        /// be at least as long as the prefix length.
        /// </summary>
        private void GenerateNewCodeAfterAdd()
        {
            if (this.RadTabStrip1.SelectedIndex == 1)
            {
                if (AutoTag == "true")
                {
                    if (CodePrefixLength != 0)
                    {
                        HPrefixLength.Value = CodePrefixLength.ToString();
                        Code = UXUtilities.GenerateCode("SETUP_INSURANCE_PLAN", "PLAN_CODE");
                        // The prefix length makes a round trip through the hidden field's string
                        // value before it is used as the Substring start index.
                        HAutoCode.Value = Code.Substring(System.Convert.ToInt32(HPrefixLength.Value));                      
                        PLAN_CODE.Text = HAutoCode.Value;
                        SetCodePrefixWidth(System.Convert.ToInt32(CodePrefixLength));
                    }
                    else
                    {
                        Code = UXUtilities.GenerateCode("SETUP_INSURANCE_PLAN", "PLAN_CODE");
                        HAutoCode.Value = Code.ToString();                        
                        PLAN_CODE.Text = HAutoCode.Value;
                    }
                    PLAN_CODE.Enabled = false;
                    this.HEnabledCodeTextBox.Value = "1";
                }
            }
        }

        /// <summary>
        /// Same code generation as after an add, but without the tab check, so it works whichever
        /// tab is selected.
        /// </summary>
        private void GenerateNewCodeAfterDelete()
        {
            if (AutoTag == "true")
            {
                if (CodePrefixLength != 0)
                {
                    HPrefixLength.Value = CodePrefixLength.ToString();
                    Code = UXUtilities.GenerateCode("SETUP_INSURANCE_PLAN", "PLAN_CODE");
                    HAutoCode.Value = Code.Substring(System.Convert.ToInt32(HPrefixLength.Value));
                    PLAN_CODE.Text = HAutoCode.Value;
                    SetCodePrefixWidth(System.Convert.ToInt32(CodePrefixLength));
                }
                else
                {
                    Code = UXUtilities.GenerateCode("SETUP_INSURANCE_PLAN", "PLAN_CODE");
                    HAutoCode.Value = Code.ToString();
                    PLAN_CODE.Text = HAutoCode.Value;
                }
                PLAN_CODE.Enabled = false;
                this.HEnabledCodeTextBox.Value = "1";
            }
        }

        /// <summary>
        /// A private parameterless method, distinct from Page.OnLoad(EventArgs), so it adds nothing
        /// to the page's load event; Page_Load calls it explicitly.
        /// </summary>
        private void OnLoad()
        {
            HtmlGenericControl tt = (HtmlGenericControl)Master.FindControl("contenttitle");
            tt.InnerText = "Insurance Plan";                        
            HtmlGenericControl j1 = (HtmlGenericControl)Master.FindControl("contentcolumn");
            j1.Visible = true;

            // The "S" query parameter must be present and numeric. If it is missing, ToString on
            // null throws; if it is not numeric, int.Parse throws. Either way, Page_Load's catch
            // reports the error.
            UXUtilities.ShowMenus(Master, 5, int.Parse(Request.QueryString["S"].ToString()), 18);

            UXUtilities.ShowGroups(Master, 5);
            Utilities.SetMessage(this.lblMessage, "", MessageType.Success);
            // Preselects the first grid row so that an item is selected when the grid binds.
            RadGrid1.SelectedIndexes.Add(0);
            Guid guid = System.Guid.NewGuid();
            string guid1 = guid.ToString();            
        }

        /// <summary>
        /// Loads the active plans and assigns them as the grid's data source; the actual binding
        /// happens when the grid binds, on NeedDataSource or DataBind. An empty result disables the
        /// detail tab and switches to the add tab. Otherwise the detail tab is enabled and
        /// selected.
        /// </summary>
        private void BindData()
        {
            IBLOperations bl = SetupBLFactory.GetPlanSetup();
            IEnvelope env = new Envelope();
            DataSet ds = (DataSet)bl.GetAll(RecordStatus.Active).GetMaster();

            this.RadGrid1.DataSource = ds.Tables[0];

            if (ds.Tables[0].Rows.Count == 0)
            {
              
                this.RadTabStrip1.Tabs[0].Enabled = false;
                this.RadTabStrip1.Tabs[1].Selected = true;
                CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
            }
            else
            {
                // The column is added after DataSource is assigned. Because the grid holds this
                // same DataTable, the column exists when binding happens, and it stays empty when
                // no prefix is configured.
                ds.Tables[0].Columns.Add("ACTUALCODE");
                if (this.CodePrefixLength != 0)
                {

                    // Strips the prefix from each code. For example, with CodePrefixLength 3,
                    // "HMO101" becomes "101". A code shorter than the prefix length would make
                    // Substring throw.
                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        if(this.CodePrefixLength.ToString() != "0")
                          row["ACTUALCODE"] = row["PLAN_CODE"].ToString().Substring(System.Convert.ToInt32(CodePrefixLength));
                    }
                }

                // The check box follows the first record's pay flag, matching the row that
                // RadGrid1_DataBound selects.
                if (ds.Tables[0].Rows[0]["IP_PAYORGANIZATION"].ToString() == "1")
                    IP_PAYORGANIZATION.Checked = true;
                else
                    IP_PAYORGANIZATION.Checked = false;

                RadTabStrip1.Tabs[0].Enabled = true;
                RadTabStrip1.Tabs[0].Selected = true;
                CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
            }
        }

        /// <summary>
        /// Removes the selected plan. Its id is read from cell index 2, so this relies on the
        /// grid's column order and needs a selected item. Only a result of 1 rebinds and reports
        /// success; any other result returns with the form and message unchanged.
        /// </summary>
        private void DeleteRecord()
        {
            IBLPlanSetup bl = (IBLPlanSetup)SetupBLFactory.GetPlanSetup();
           IEnvelope env = new Envelope();
            env.SetMaster(RadGrid1.SelectedItems[0].Cells[2].Text);   //PLAN_ID

            int result = bl.Remove(env);

            if (result == 1)
            {
                // The Delete status is stored before the rebind, so RadGrid1_DataBound shows the
                // new first row on the detail tab.
                this.ViewState["CurrentStatus"] = CurrentStatus.Delete.ToString();

                BindData();
                RadGrid1.DataBind();
                if (this.RadTabStrip1.SelectedIndex == 1)
                {
                    if (AutoTag == "true") 
                    {
                        this.PLAN_CODE.Text = "Auto";
                        this.PLAN_CODE.Enabled = false;
                        this.HEnabledCodeTextBox.Value = "1";
                    }
                }

                this.imgsuccess.Visible = true;
                this.imgerror.Visible = false;
                Utilities.SetMessage(this.lblMessage, "Record deleted succussfully.", MessageType.Success);
            }
        }

        /// <summary>
        /// Validates every field with CheckInvalidCharacters before any business call, so a
        /// rejected value stops the save early. Tab 0 edits the selected plan and requires at least
        /// one row plus edit rights; any other tab inserts and requires add rights. Without the
        /// right, result stays 0 and the method returns without rebinding or any message.
        /// </summary>
        private void SaveRecord()
        {            
            Utilities.CheckInvalidCharacters(PLAN_CODE.Text);
            Utilities.CheckInvalidCharacters(IP_PANELORGANIZATION.Text);
            Utilities.CheckInvalidCharacters(IP_ROOM_LIMIT.Text);
            Utilities.CheckInvalidCharacters(IP_COVERAGEDETAIL.Text);
            Utilities.CheckInvalidCharacters(IP_COVERAGETYPE.Text);
            Utilities.CheckInvalidCharacters(IP_COVERAGELIMIT.Text);
            Utilities.CheckInvalidCharacters(IP_PAYORGANIZATION.Text);

            IBLPlanSetup bl = (IBLPlanSetup)SetupBLFactory.GetPlanSetup();
            PlanSetupSchema planSetupSchema = new PlanSetupSchema();
            HRMSSynlogSchema hrmsSynLog = new HRMSSynlogSchema();

            IEnvelope env = new Envelope();
            int result = 0;

            if (this.RadTabStrip1.SelectedIndex == 0)
            {
                if (this.RadGrid1.Items.Count > 0)
                {
                    if (UXUtilities.IsAuthorizedForAction(Request.QueryString["sys"], "0cb5c65e-d276-4b45-8ede-df684c67b078"))
                    {

                        // The plan id comes from cell index 2, the same column DeleteRecord and
                        // ResetForm use.
                        planSetupSchema.PLAN_ID = RadGrid1.SelectedItems[0].Cells[2].Text;

                        // With a prefix, the stored code is the prefix plus the typed suffix. For
                        // example, "HMO" plus "101" gives "HMO101", the reverse of the stripping
                        // done in BindData.
                        if (this.CodePrefixLength != System.Convert.ToInt32("0"))
                            planSetupSchema.PLAN_CODE = this.CodePrefix + PLAN_CODE.Text.Trim();
                        else
                            planSetupSchema.PLAN_CODE = PLAN_CODE.Text.Trim();
                        planSetupSchema.IP_PANELORGANIZATION = this.IP_PANELORGANIZATION.Text.Trim();
                        planSetupSchema.IP_COVERAGETYPE = this.IP_COVERAGETYPE.Text.Trim();

                        // An empty room limit is left out of the schema.
                        if (IP_ROOM_LIMIT.Text == string.Empty || IP_ROOM_LIMIT.Text == null)
                        {
                            IP_ROOM_LIMIT.Text = "";
                        }
                        else
                        {
                            planSetupSchema.IP_ROOM_LIMIT = IP_ROOM_LIMIT.Text.Trim();
                        }
                        // A detail still holding the grid's "&nbsp;" marker is not sent, and the
                        // existing value is left unset in the schema.
                        if (IP_COVERAGEDETAIL.Text == "&nbsp;"  || IP_COVERAGEDETAIL.Text == null)
                        {
                            IP_COVERAGEDETAIL.Text = "";
                        }
                        else
                        {
                            planSetupSchema.IP_COVERAGEDETAIL = IP_COVERAGEDETAIL.Text.Trim();
                        }
                        
                        // An empty coverage limit puts "0" in the text box only; the schema
                        // property stays unset.
                        if (IP_COVERAGELIMIT.Text == string.Empty || IP_COVERAGELIMIT.Text == null)
                        {
                            IP_COVERAGELIMIT.Text = "0";
                        }
                        else
                        {
                            planSetupSchema.IP_COVERAGELIMIT = IP_COVERAGELIMIT.Text.Trim();
                        }
                        if (this.IP_PAYORGANIZATION.Checked)
                            planSetupSchema.IP_PAYORGANIZATION = "1";
                        else
                            planSetupSchema.IP_PAYORGANIZATION = "0";

                        env.SetMaster(planSetupSchema);

                        result = bl.Edit(env);
                    }
                } 
            }
            else
            {

                if (UXUtilities.IsAuthorizedForAction(Request.QueryString["sys"], "1e9cd812-b299-4385-abae-2f9d851fdcf1"))
                {
                    // With automatic codes, a fresh code is generated at save time instead of
                    // using the displayed text. With manual codes, a null CodePrefix joins as an
                    // empty string under C# concatenation, so just the trimmed text is sent.
                    if (AutoTag == "true")
                        planSetupSchema.PLAN_CODE = UXUtilities.GenerateCode("SETUP_INSURANCE_PLAN", "PLAN_CODE");
                    else
                        planSetupSchema.PLAN_CODE = this.CodePrefix + PLAN_CODE.Text.Trim();
                    planSetupSchema.IP_PANELORGANIZATION = this.IP_PANELORGANIZATION.Text.Trim();
                    // On insert, room limit and coverage limit are sent as trimmed text even when
                    // empty. Only an empty coverage detail is left out of the schema, and its box
                    // shows "0".
                    planSetupSchema.IP_ROOM_LIMIT = IP_ROOM_LIMIT.Text.Trim();
                    if (IP_COVERAGEDETAIL.Text == null  || IP_COVERAGEDETAIL.Text == "") 
                    {
                        IP_COVERAGEDETAIL.Text = "0";
                    }
                    else
                    {
                        planSetupSchema.IP_COVERAGEDETAIL = IP_COVERAGEDETAIL.Text.Trim();
                    }
                    
                    planSetupSchema.IP_COVERAGETYPE = IP_COVERAGETYPE.Text.Trim();
                    planSetupSchema.IP_COVERAGELIMIT = IP_COVERAGELIMIT.Text.Trim();
                    if(IP_PAYORGANIZATION.Checked)
                        planSetupSchema.IP_PAYORGANIZATION = "1";
                    else
                        planSetupSchema.IP_PAYORGANIZATION = "0";

                    env.SetMaster(planSetupSchema);
                    // The insert goes through an IBLOperations instance from a second factory
                    // call, while edit uses the IBLPlanSetup cast made above.
                    IBLOperations b2 = SetupBLFactory.GetPlanSetup();
                    result = b2.Insert(env);
                }
            }

            // Only a result of 1 counts as success. DataBind fires RadGrid1_DataBound, which
            // refills the form from the first row. Any other value leaves the form and message as
            // they were.
            if (result == 1)
            {
                BindData();
                RadGrid1.DataBind();
                // If the add tab is still selected after the rebind and codes are automatic, the
                // code box goes back to the locked "Auto" placeholder, ready for the next new
                // record.
                if (this.RadTabStrip1.SelectedIndex == 1)
                {
                    if (AutoTag == "true")
                    {
                        PLAN_CODE.Text = "Auto";
                        PLAN_CODE.Enabled = false;
                        this.HEnabledCodeTextBox.Value = "1";
                    }
                }
                this.imgsuccess.Visible = true;
                this.imgerror.Visible = false;
                Utilities.SetMessage(this.lblMessage, "Record saved succussfully.", MessageType.Success);
            }           
        }

        /// <summary>
        /// Copies the selected row into the form by cell position: 2 id, 3 code, 4 panel
        /// organization, 5 room limit, 6 detail, 7 type, 8 limit and 9 pay flag. Empty cells become
        /// "0" here, where RadGrid1_DataBound uses "". With a prefix, the code is read from
        /// ACTUALCODE by column name instead.
        /// </summary>
        private void ResetForm()
        {
            PLAN_ID.Text = RadGrid1.SelectedItems[0].Cells[2].Text;
            if (this.CodePrefixLength != 0)
                PLAN_CODE.Text = ((GridDataItem)RadGrid1.SelectedItems[0])["ACTUALCODE"].Text;
            else
                PLAN_CODE.Text = RadGrid1.SelectedItems[0].Cells[3].Text; 
            IP_PANELORGANIZATION.Text = RadGrid1.SelectedItems[0].Cells[4].Text;

            if (RadGrid1.SelectedItems[0].Cells[5].Text == null || RadGrid1.SelectedItems[0].Cells[5].Text == "&nbsp;")
            {
                IP_ROOM_LIMIT.Text = "0";
            }
            else
            {
                IP_ROOM_LIMIT.Text = RadGrid1.SelectedItems[0].Cells[5].Text;
            }
            if (RadGrid1.SelectedItems[0].Cells[6].Text == null || RadGrid1.SelectedItems[0].Cells[6].Text == "&nbsp;")
            {
                IP_COVERAGEDETAIL.Text = "0";
            }
            else
            {
                IP_COVERAGEDETAIL.Text = RadGrid1.SelectedItems[0].Cells[6].Text;
            }
            
            IP_COVERAGETYPE.Text = RadGrid1.SelectedItems[0].Cells[7].Text;
            if (RadGrid1.SelectedItems[0].Cells[8].Text == null || RadGrid1.SelectedItems[0].Cells[8].Text == "&nbsp;")
            {
                IP_COVERAGELIMIT.Text = "0";
            }
            else
            {
                IP_COVERAGELIMIT.Text = RadGrid1.SelectedItems[0].Cells[8].Text;
            }
            
            // This sets the check box caption, not its Checked state.
            IP_PAYORGANIZATION.Text = RadGrid1.SelectedItems[0].Cells[9].Text;
        }

        /// <summary>
        /// Needs the "M" and "S" query parameters as integers; a missing or non-numeric value makes
        /// int.Parse throw.
        /// </summary>
        private void RefreshUrl()
        {
            UXUtilities.Refresh(this.SaveChanges, this.Delete);
            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"]));
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));
        }

        /// <summary>
        /// With automatic codes the code text is kept, so the "Auto" placeholder or the generated
        /// code stays visible.
        /// </summary>
        private void ClearFields()
        {
            PLAN_ID.Text = string.Empty;
            if (AutoTag != "true")
                PLAN_CODE.Text = string.Empty;            
            IP_PANELORGANIZATION.Text = string.Empty;
            IP_ROOM_LIMIT.Text = string.Empty;
            IP_COVERAGEDETAIL.Text = string.Empty;
            IP_COVERAGETYPE.Text = string.Empty;
            IP_COVERAGELIMIT.Text = string.Empty;
            IP_PAYORGANIZATION.Text = string.Empty;
        }

        protected void RadTextBox1_TextChanged(object sender, EventArgs e)
        {

        }
    }
}
