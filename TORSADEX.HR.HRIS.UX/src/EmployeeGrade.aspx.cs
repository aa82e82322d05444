/*
 * Runs an ASP.NET page that lists employee grade records in a Telerik RadGrid and lets the user
 * view, edit, add and delete them through a two-tab form: tab 0 shows the selected record and tab
 * 1 is a blank add form. On the first request it checks view permission, loads the auto-code and
 * prefix settings into ViewState-backed properties, and then binds the grid. Saves and deletes go
 * through a business-logic object from SetupBLFactory. Each one sends an envelope whose master is
 * the grade or its id and whose detail is a sync-log record. On success the grid is rebound.
 * ViewState "CurrentStatus" holds the last action, so DataBound can choose between showing the
 * first row and clearing the form. Codes are stored with their prefix: the page strips it for
 * display and adds it back on save.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using Telerik.Web.UI;
using System.Transactions;


namespace TORSADEX.HR.HRIS.UX
{
    public partial class EmployeeGrade : BaseClass
    {
        /// <summary>
        /// Label schema fetched when the page object is built. OnLoad uses its Grade label as the
        /// page title.
        /// </summary>
        SETUP.CORE.SchemaClasses.LabelSchema _lbl = (SETUP.CORE.SchemaClasses.LabelSchema)CommonMethods.GetLabelHierarchy().GetMaster();

        /// <summary>
        /// Absolute virtual path of the application root, computed for every page instance.
        /// </summary>
        string root = VirtualPathUtility.ToAbsolute("~");
        #region Properties

        /// <summary>
        /// Gets or sets the code.
        /// </summary>
        /// <value>The code.</value>
        public String Code
        {

            // Returns the ViewState string, or null when nothing has been stored. The
            // GenerateNewCode methods store the full generated code here, prefix included.
            get
            {
                if (ViewState["Code"] != null)
                {
                    string value = (string)(ViewState["Code"]);

                    if (value != null)
                        return value;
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
        /// Prefix read from the PREFIX installation parameter in AutoCodeTag. It stays null when no
        /// prefix length is configured. On save it is joined to the front of the typed code.
        /// </summary>
        public String CodePrefix
        {
            get
            {
                if (ViewState["CodePrefix"] != null)
                {
                    string value = (string)(ViewState["CodePrefix"]);

                    if (value != null)
                        return value;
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
        /// Gets or sets the length of the code.
        /// </summary>
        /// <value>The length of the code.</value>
        public int CodeLength
        {
            // Set only in manual-code mode, from the LENGTH parameter, and used as
            // EMPG_CODE.MaxLength. It reads as 0 until set.
            get
            {
                if (ViewState["CodeLength"] != null)
                {
                    // The stored object must be a boxed int, as the setter stores it, or this
                    // unboxing cast throws.
                    int value = (int)(ViewState["CodeLength"]);

                    if (value != 0)
                        return value;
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
        /// Gets or sets the Auto Tag.
        /// </summary>
        /// <value>The tag.</value>
        public String AutoTag
        {

            // AutoTag is compared against the exact string "true" throughout the page, so any
            // other value, including null or "True", means manual code entry.
            get
            {
                if (ViewState["AutoTag"] != null)
                {
                    string value = (string)(ViewState["AutoTag"]);
                    return value;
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
        /// Gets or sets the length of the code prefix.
        /// </summary>
        /// <value>The length of the code prefix.</value>
        public int CodePrefixLength
        {
            // 0 means no prefix. Any other value is the number of leading characters to strip from
            // stored codes, and it selects the ACTUALCODE column for display.
            get
            {
                if (ViewState["CodePrefixLength"] != null)
                {
                    int value = (int)(ViewState["CodePrefixLength"]);

                    if (value != 0)
                        return value;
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
        #region Base Class Event Handlers

        protected void Page_Load(object sender, EventArgs e)
        {
            // Setup runs only on the first request. Postbacks rely on the ViewState-backed
            // properties and on the grid events to restore state.
            if (!this.Page.IsPostBack)
            {
                try
                {

                    // The session "User" dictionary must hold a "Token" entry. Any exception
                    // raised here skips the rest of setup and lands in the catch below.
                    UXUtilities.CanView(((Dictionary<string, string>)Session["User"])["Token"], "d0f9df22-463e-4ede-bd0b-d178ea3db23e", Request.QueryString.ToString());
                    // OnLoad sets CurrentStatus only after this succeeds. DataBound reads
                    // CurrentStatus later in the request.
                    OnLoad();

                    ViewState["CurrentStatus"] = CurrentStatus.PageLoad.ToString();
                    // AutoCodeTag must run before BindData, because BindData reads
                    // CodePrefixLength to decide whether to fill ACTUALCODE.
                    AutoCodeTag();
                    BindData();

                    // A GriFilter value of "0" collapses the grid's filter row. Any other value,
                    // including a missing setting, shows the filter menu instead.
                    string GriFilter = ConfigurationManager.AppSettings["GriFilter"];

                    if (GriFilter == "0")
                    {
                        RadGrid1.MasterTableView.IsFilterItemExpanded = false;
                    }
                    else
                    {
                        RadGrid1.FilterMenu.Visible = true;
                    }

                    UXUtilities.Refresh(SaveChanges, Delete);

                }
                catch (Exception ex)
                {
                    // GetExceptionMessage maps a raw message to display text. A null result falls
                    // back to the raw exception message. The other catch blocks in this page
                    // follow the same pattern.
                    string errorMsg = Utilities.GetExceptionMessage(ex.Message);
                    if (errorMsg != null)
                        Utilities.SetMessage(lblMessage, errorMsg, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                }

            }

        }

        /// <summary>
        /// Handles the DataBound event of the RadGrid1 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected void RadGrid1_DataBound(object sender, EventArgs e)
        {
            // After each bind, the first row becomes the selected row, and its title and displayed
            // code are copied into the hidden fields HName and HCode.
            if (RadGrid1.Items.Count > 0)
            {
                GridDataItem item = RadGrid1.Items[0];
                RadGrid1.Items[0].Selected = true;
                HName.Value = (item["EMPG_TITLE"]).Text;
                if (CodePrefixLength != 0)
                    HCode.Value = (item["ACTUALCODE"]).Text;
                else
                    HCode.Value = (item["EMPG_CODE"]).Text;

                // PageLoad, Delete and Edit show the first row on the detail tab with the code
                // locked. The only other status set in this page is Insert, which falls to the
                // else branch and opens an empty add form.
                if ((ViewState["CurrentStatus"].ToString() == CurrentStatus.PageLoad.ToString())
                    || (ViewState["CurrentStatus"].ToString() == CurrentStatus.Delete.ToString())
                    || (ViewState["CurrentStatus"].ToString() == CurrentStatus.Edit.ToString()))
                {
                    RadTabStrip1.Tabs[0].Selected = true;

                    if (CodePrefixLength != 0)
                        EMPG_CODE.Text = (item["ACTUALCODE"]).Text;
                    else
                        EMPG_CODE.Text = (item["EMPG_CODE"]).Text;

                    EMPG_TITLE.Text = (item["EMPG_TITLE"]).Text;

                    EMPG_CODE.Enabled = false;
                    CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
                }
                else
                {
                    RadTabStrip1.Tabs[1].Selected = true;

                    EMPG_ID.Text = string.Empty;
                    EMPG_CODE.Text = string.Empty;
                    EMPG_TITLE.Text = string.Empty;

                    EMPG_CODE.Enabled = true;
                    CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
                }
                // Convert.ToInt32("0") is 0, so the prefix box is refilled whenever a prefix is
                // configured, because binding does not restore it.
                if (CodePrefixLength != Convert.ToInt32("0"))
                    EMPG_CODE_PREFIX.Text = CodePrefix.ToString();
            }
        }

        /// <summary>
        /// Handles the NeedDataSource event of the RadGrid1 control.
        /// </summary>
        /// <param name="source">The source of the event.</param>
        /// <param name="e">The <see cref="Telerik.Web.UI.GridNeedDataSourceEventArgs"/> instance containing the event data.</param>
        protected void RadGrid1_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            // Telerik raises this when the grid needs data again, for example on paging, sorting
            // or filtering. The handler rebinds, clears the status icons and message, and returns
            // to the detail tab only if BindData left that tab enabled, which requires at least
            // one row.
            BindData();
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            if (AutoTag == "true")
                EMPG_CODE.Text = "Auto";
            Utilities.SetMessage(lblMessage, "", MessageType.Success);
            if (RadTabStrip1.Tabs[0].Enabled)
            {
                RadTabStrip1.SelectedIndex = 0;
                CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
            }
        }

        /// <summary>
        /// Handles the Click event of the Delete control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected void Delete_Click(object sender, EventArgs e)
        {
            try
            {


                // With an empty grid, only an error message is set. The icons stay as they were,
                // because nothing is thrown.
                if (RadGrid1.Items.Count > 0)
                {
                    // Checks the session token against a fixed action identifier. Refusal throws,
                    // so the catch shows the message and refreshes the menus.
                    if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "a77cd4a5-70cb-4b9d-be40-2221d3e225e4"))
                    {
                        DeleteRecord();

                        // DeleteRecord has already rebound the grid. If rows remain, the form is
                        // refilled from the selected row. Otherwise the fields are cleared, and in
                        // auto mode the locked code box shows "Auto".
                        if (RadGrid1.Items.Count > 0)
                        {
                            ResetForm();
                        }
                        else
                        {
                            ClearFields();
                            if (AutoTag == "true")
                                EMPG_CODE.Enabled = false;
                            else
                                EMPG_CODE.Enabled = true;
                            if (AutoTag == "true")
                                EMPG_CODE.Text = "Auto";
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
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                string errorMsg = Utilities.GetExceptionMessage(ex.Message);
                if (errorMsg != null)
                    Utilities.SetMessage(lblMessage, errorMsg, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                RefreshUrl();
            }
            finally
            {
                // Runs on success, on refusal and on error alike, so the prefix box width is
                // reapplied after every postback that reaches here.
                if (CodePrefixLength != 0)
                    SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
            }
        }

        /// <summary>
        /// Handles the Click event of the SaveChanges control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected void SaveChanges_Click(object sender, EventArgs e)
        {
            try
            {
                // SaveRecord throws on invalid characters, refused permission or an empty grid in
                // edit mode. Those cases skip the RefreshUrl call below and are handled in the
                // catch.
                SaveRecord();


                RefreshUrl();

            }
            catch (Exception ex)
            {
                // Restores the button set that matches the current tab, so after a failed save the
                // user stays in add or edit mode with their input kept.
                if (RadTabStrip1.SelectedIndex == 1)
                    CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
                else
                    CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);

                string errorMsg = Utilities.GetExceptionMessage(ex.Message);
                if (errorMsg != null)
                    Utilities.SetMessage(lblMessage, errorMsg, MessageType.Error);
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


        #region Helper Methods

        private void AutoCodeTag()
        {
            //Check Auto Code Generation                    
            DataTable parameterTable = UXUtilities.GetInstallationParameter("SETUP_EMPLOYEEGRADE");
            // A null or empty parameter table leaves every property at its default: AutoTag null
            // and both lengths 0. That means manual entry with no prefix and no MaxLength set.
            if (parameterTable != null)
            {
                if (parameterTable.Rows.Count > 0)
                {
                    AutoTag = parameterTable.Rows[0]["AUTOTAG"].ToString();
                    // PREFIXLENGTH must convert to an int. A non-numeric value throws, and the
                    // exception is caught in Page_Load.
                    CodePrefixLength = Convert.ToInt32(parameterTable.Rows[0]["PREFIXLENGTH"]);
                    if (AutoTag == "true")
                    {
                        // In auto mode the prefix is shown in its own read-only box, and the code
                        // box is locked with the text "Auto". The real code is generated only when
                        // the record is inserted.
                        if (CodePrefixLength != 0)
                        {
                            CodePrefix = parameterTable.Rows[0]["PREFIX"].ToString();
                            HPrefixLength.Value = CodePrefixLength.ToString();
                            HCodePrefix.Value = CodePrefix.ToString();
                            SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                            EMPG_CODE_PREFIX.Text = HCodePrefix.Value;
                        }
                        else
                        {
                            HCodePrefix.Value = string.Empty;
                            EMPG_CODE_PREFIX.Visible = false;
                        }
                        EMPG_CODE.Enabled = false;
                        EMPG_CODE.Text = "Auto";
                        // enable textbox enabled field on client side flag
                        HEnabledCodeTextBox.Value = "1";
                    }
                    else
                    {
                        // Manual mode handles the prefix box the same way. In addition, LENGTH
                        // limits what can be typed into EMPG_CODE, and the prefix is not counted
                        // because it lives in a separate box.
                        if (CodePrefixLength != 0)
                        {
                            CodePrefix = parameterTable.Rows[0]["PREFIX"].ToString();
                            HCodePrefix.Value = CodePrefix.ToString();
                            HPrefixLength.Value = CodePrefixLength.ToString();
                            SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                            EMPG_CODE_PREFIX.Text = HCodePrefix.Value;
                        }
                        else
                        {
                            HCodePrefix.Value = string.Empty;
                            EMPG_CODE_PREFIX.Visible = false;
                        }

                        CodeLength = Convert.ToInt32(parameterTable.Rows[0]["LENGTH"]);
                        EMPG_CODE.MaxLength = CodeLength;
                        // disable textbox enabled field on client side flag
                        HEnabledCodeTextBox.Value = "0";
                    }
                }
            }
        }
        /// <summary>
        /// Width is 10 pixels per prefix character for lengths 1 to 4. For example, a length of 3
        /// gives 30. Any other length leaves the width unchanged.
        /// </summary>
        private void SetCodePrefixWidth(int _CodePrefixLength)
        {
            switch (_CodePrefixLength)
            {
                case 1:
                    {
                        EMPG_CODE_PREFIX.Width = 10;
                        break;
                    }
                case 2:
                    {
                        EMPG_CODE_PREFIX.Width = 20;
                        break;
                    }
                case 3:
                    {
                        EMPG_CODE_PREFIX.Width = 30;
                        break;
                    }
                case 4:
                    {
                        EMPG_CODE_PREFIX.Width = 40;
                        break;
                    }
            }
        }
        
        private void GenerateNewCodeAfterAdd()
        {
            // Acts only on the add tab (index 1) and only in auto mode.
            if (RadTabStrip1.SelectedIndex == 1)
            {
                if (AutoTag == "true")
                {
                    if (CodePrefixLength != 0)
                    {
                        HPrefixLength.Value = CodePrefixLength.ToString();
                        // GenerateCode returns the full next code, prefix included, and it is kept
                        // in Code. The displayed part drops the first CodePrefixLength characters.
                        // For example, with a prefix length of 2, "AB015" is shown as "015".
                        Code = UXUtilities.GenerateCode("SETUP_EMPLOYEEGRADE", "EMPG_CODE");
                        // remove prefix from generated code
                        HAutoCode.Value = Code.Substring(Convert.ToInt32(HPrefixLength.Value));
                        EMPG_CODE.Text = HAutoCode.Value;
                        SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                    }
                    else
                    {
                        Code = UXUtilities.GenerateCode("SETUP_EMPLOYEEGRADE", "EMPG_CODE");
                        HAutoCode.Value = Code.ToString();
                        EMPG_CODE.Text = HAutoCode.Value;
                    }
                    EMPG_CODE.Enabled = false;
                    // enable textbox enabled field on client side flag
                    HEnabledCodeTextBox.Value = "1";
                }
            }
        }
        private void GenerateNewCodeAfterDelete()
        {
            // Same steps as GenerateNewCodeAfterAdd, but without the add-tab check, so it also
            // runs while the detail tab is selected.
            if (AutoTag == "true")
            {
                if (CodePrefixLength != 0)
                {
                    HPrefixLength.Value = CodePrefixLength.ToString();
                    Code = UXUtilities.GenerateCode("SETUP_EMPLOYEEGRADE", "EMPG_CODE");
                    // remove prefix from generated code
                    HAutoCode.Value = Code.Substring(Convert.ToInt32(HPrefixLength.Value));
                    EMPG_CODE.Text = HAutoCode.Value;
                    SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                }
                else
                {
                    Code = UXUtilities.GenerateCode("SETUP_EMPLOYEEGRADE", "EMPG_CODE");
                    HAutoCode.Value = Code.ToString();
                    EMPG_CODE.Text = HAutoCode.Value;
                }
                EMPG_CODE.Enabled = false;
                // enable textbox enabled field on client side flag
                HEnabledCodeTextBox.Value = "1";
            }
        }
        private void BindData()
        {
            // GetAll(RecordStatus.All) returns an envelope whose master is a DataSet. Table 0
            // holds the grade rows and must contain the EMPG_CODE column.
            IBLOperations _BL = SetupBLFactory.GetEmployeeGrade();
            IEnvelope LstEnvelope = new Envelope();
            LstEnvelope = _BL.GetAll(RecordStatus.All);
            DataSet myDataSet = (DataSet)LstEnvelope.GetMaster();
            // Only the data source is set here. Callers that need the grid refreshed immediately,
            // such as DeleteRecord and SaveRecord, call RadGrid1.DataBind afterwards.
            RadGrid1.DataSource = myDataSet;
            // With no rows, the detail tab is disabled and the add tab is forced. NeedDataSource
            // checks that disabled flag before switching back to tab 0.
            if (myDataSet.Tables[0].Rows.Count==0)
            {
                RadTabStrip1.Tabs[0].Enabled=false;
                RadTabStrip1.Tabs[1].Selected = true;
                CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);

            }
            else
            {
                // The ACTUALCODE column is filled only when a prefix is configured, so the grid and
                // the form read ACTUALCODE in prefixed mode and EMPG_CODE otherwise. Every stored
                // code must then be at least CodePrefixLength long, or Substring throws.
                myDataSet.Tables[0].Columns.Add("ACTUALCODE");
                // For example, with a prefix length of 2, a stored EMPG_CODE of "AB010" gives an
                // ACTUALCODE of "010".
                if (CodePrefixLength != 0)
                {
                    // Add Actual Code Column
                    foreach (System.Data.DataRow item in myDataSet.Tables[0].Rows)
                    {
                        // remove prefix from code
                        if (CodePrefixLength.ToString() != "0")
                            item["ACTUALCODE"] = item["EMPG_CODE"].ToString().Substring(Convert.ToInt32(CodePrefixLength));
                    }
                }

                // Re-enables the detail tab in case an earlier bind found no rows and disabled it.
                RadTabStrip1.Tabs[0].Enabled = true;
                RadTabStrip1.Tabs[0].Selected = true;
                CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);

            }
        }
        /// <summary>
        /// Concatenates every server variable name with its position and no separator between
        /// entries, for example "K1 , idx= 0K2 , idx= 1".
        /// </summary>
        public string Test()
        {

            String sIndex = "";

            int i = 0;
            foreach (string aKey in Request.ServerVariables.Keys)
            {
                sIndex = sIndex + aKey + " , idx= " + i++;
            }
            return sIndex;
        }

        private void OnLoad()
        {
            // The master page must contain the controls "contenttitle" and "contentcolumn". A
            // missing control causes an exception that the catch in Page_Load reports.
            HtmlGenericControl tc = (HtmlGenericControl)this.Master.FindControl("contenttitle");
            tc.InnerText =_lbl.Grade;  
            HtmlGenericControl content = (HtmlGenericControl)this.Master.FindControl("contentcolumn");
            content.Visible = true;
            // The query string must hold a numeric "S". A missing or non-numeric value throws, and
            // the exception is caught in Page_Load.
            UXUtilities.ShowMenus(this.Master, 5, int.Parse(Request.QueryString["S"].ToString()), 10);
            UXUtilities.ShowGroups(this.Master, 5);
            Utilities.SetMessage(lblMessage, "", MessageType.Success);
            // Pre-selects the first row, so DeleteRecord and SaveRecord have a SelectedItems[0] to
            // read.
            RadGrid1.SelectedIndexes.Add(0);
        }

        private void DeleteRecord()
        {
            // Deletion needs a selected row. Cell 2 supplies the id that is sent as the master,
            // and cell 3 supplies the stored, prefixed code that is logged as the key.
            IBLEmployeeGrade _BL = SetupBLFactory.GetEmployeeGrade();
            IEnvelope _EnvelopeObj = new Envelope();

            HRMSSynlogSchema _HRMSSynlog = new HRMSSynlogSchema();

            // The sync-log detail records the table, the acting user's session "Name" and the
            // action D, so the delete and its log entry travel in one business-logic call.
            _HRMSSynlog.HSL_Isyncid = CommonMethods.getMaxSyncID();
            _HRMSSynlog.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.SETUP_EMPLOYEEGRADE.ToString());
            _HRMSSynlog.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];
            _HRMSSynlog.HSL_spkname1 = RadGrid1.SelectedItems[0].Cells[3].Text;
            _HRMSSynlog.HSL_spkname2 = string.Empty;
            _HRMSSynlog.HSL_spkname3 = string.Empty;
            _HRMSSynlog.HSL_spkname4 = string.Empty;
            _HRMSSynlog.HSL_spkname5 = string.Empty;
            _HRMSSynlog.HSL_spkname6 = string.Empty;

            _HRMSSynlog.HSL_saction = SyncAction.D.ToString();
            _HRMSSynlog.HSL_syncTag = 0;
            _HRMSSynlog.HSL_HRMSsyncTag = 0;
            _HRMSSynlog.HSL_HRMSsyncMessage = string.Empty;
            _HRMSSynlog.HSL_Verify = "Y";
            _HRMSSynlog.HSL_Approve = 1;
            _HRMSSynlog.HSL_Reject = 0;
            _EnvelopeObj.SetDetail(_HRMSSynlog);

            _EnvelopeObj.SetMaster(RadGrid1.SelectedItems[0].Cells[2].Text);
            int iResult = _BL.DeleteWithSyncLog(_EnvelopeObj);

            // Only a result of exactly 1 rebinds the grid and shows success. Any other value
            // leaves the grid and the message as they were.
            if (iResult == 1)
            {
                ViewState["CurrentStatus"] = CurrentStatus.Delete.ToString();
                BindData();
                RadGrid1.DataBind();
                imgsuccess.Visible = true;
                imgerror.Visible = false;
                Utilities.SetMessage(lblMessage, "Record deleted succussfully.", MessageType.Success);
            }
        }


        private void SaveRecord()
        {
            // Both inputs are checked before any business object is built, so a rejected value
            // throws before anything is written.
            Utilities.CheckInvalidCharacters(EMPG_CODE.Text);
            Utilities.CheckInvalidCharacters(EMPG_TITLE.Text);

            IBLEmployeeGrade _BL = SetupBLFactory.GetEmployeeGrade();
            EmployeeGradeSchema _Schema = new EmployeeGradeSchema();

            HRMSSynlogSchema _HRMSSynlog = new HRMSSynlogSchema();
            IEnvelope _EnvelopeObj = new Envelope();

            int iResult = 0;

            // Tab 0 edits the selected row. Any other tab adds a new record. Each branch checks
            // its own action permission.
            if (RadTabStrip1.SelectedIndex == 0)
            {
                if (RadGrid1.Items.Count > 0)
                {
                    if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "02f35f3f-1694-41ae-9789-95a39e15594c"))
                    {
                        _Schema.EmployeeGradeID = RadGrid1.SelectedItems[0].Cells[2].Text;
                        // With a prefix, the stored code is the prefix plus the trimmed input. For
                        // example, "AB" and " 7 " give "AB7".
                        if (CodePrefixLength != Convert.ToInt32("0"))
                        {
                            _Schema.EmployeeGradeCode = CodePrefix + EMPG_CODE.Text.Trim(); ;
                        }
                        else
                        {
                            _Schema.EmployeeGradeCode = (EMPG_CODE.Text).Trim();
                        }
                        _Schema.EmployeeGradeTitle = (EMPG_TITLE.Text).Trim();

                        _HRMSSynlog.HSL_Isyncid = CommonMethods.getMaxSyncID();
                        _HRMSSynlog.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.SETUP_EMPLOYEEGRADE.ToString());
                        _HRMSSynlog.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];
                        _HRMSSynlog.HSL_spkname1 = _Schema.EmployeeGradeCode;
                        _HRMSSynlog.HSL_spkname2 = string.Empty;
                        _HRMSSynlog.HSL_spkname3 = string.Empty;
                        _HRMSSynlog.HSL_spkname4 = string.Empty;
                        _HRMSSynlog.HSL_spkname5 = string.Empty;
                        _HRMSSynlog.HSL_spkname6 = string.Empty;

                        _HRMSSynlog.HSL_saction = SyncAction.E.ToString();
                        _HRMSSynlog.HSL_syncTag = 0;
                        _HRMSSynlog.HSL_HRMSsyncTag = 0;
                        _HRMSSynlog.HSL_HRMSsyncMessage = string.Empty;
                        _HRMSSynlog.HSL_Verify = "Y";
                        _HRMSSynlog.HSL_Approve = 1;
                        _HRMSSynlog.HSL_Reject = 0;
                        _EnvelopeObj.SetDetail(_HRMSSynlog);

                        _EnvelopeObj.SetMaster(_Schema);
                        // Status Edit makes DataBound reopen the detail tab showing the first row.
                        iResult = _BL.EditWithSyncLog(_EnvelopeObj);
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
                if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "b87e563d-1d82-476d-8a7a-0eb90a3d16c0"))
                {
                    // Code generation and the insert share one TransactionScope, so the generated
                    // code and the new row are either both committed or both rolled back.
                    using (TransactionScope tran = new TransactionScope())
                    {
                        if (AutoTag == "true")
                        {
                            // In auto mode the typed text is ignored, and the full code, prefix
                            // included, comes from the generator.
                            _Schema.EmployeeGradeCode = UXUtilities.GenerateCode("SETUP_EMPLOYEEGRADE", "EMPG_CODE");
                        }
                        else
                        {
                            // In C#, concatenating a null string gives an empty string, so with no
                            // prefix configured the stored code is just the trimmed input.
                            _Schema.EmployeeGradeCode = CodePrefix + EMPG_CODE.Text.Trim();
                        }
                        _Schema.EmployeeGradeTitle = (EMPG_TITLE.Text).Trim();

                        _HRMSSynlog.HSL_Isyncid = CommonMethods.getMaxSyncID();
                        _HRMSSynlog.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.SETUP_EMPLOYEEGRADE.ToString());
                        _HRMSSynlog.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];

                        // In auto mode the box holds "Auto", so the key is still set to the
                        // generated code. It stays unset only when the box is blank.
                        if (EMPG_CODE.Text.Trim() != string.Empty)
                            _HRMSSynlog.HSL_spkname1 = _Schema.EmployeeGradeCode;
                        _HRMSSynlog.HSL_spkname2 = string.Empty;
                        _HRMSSynlog.HSL_spkname3 = string.Empty;
                        _HRMSSynlog.HSL_spkname4 = string.Empty;
                        _HRMSSynlog.HSL_spkname5 = string.Empty;
                        _HRMSSynlog.HSL_spkname6 = string.Empty;

                        _HRMSSynlog.HSL_saction = SyncAction.A.ToString();
                        _HRMSSynlog.HSL_syncTag = 0;
                        _HRMSSynlog.HSL_HRMSsyncTag = 0;
                        _HRMSSynlog.HSL_HRMSsyncMessage = string.Empty;
                        _HRMSSynlog.HSL_Verify = "Y";
                        _HRMSSynlog.HSL_Approve = 1;
                        _HRMSSynlog.HSL_Reject = 0;
                        _EnvelopeObj.SetDetail(_HRMSSynlog);

                        _EnvelopeObj.SetMaster(_Schema);
                        iResult = _BL.InsertWithSyncLog(_EnvelopeObj);
                        // The transaction commits only when the insert reports a positive result.
                        // Disposing without Complete rolls it back.
                        if (iResult > 0)
                        {
                            tran.Complete();
                            tran.Dispose();
                        }
                        tran.Dispose();
                    }
                    // Status Insert makes DataBound keep the add tab with cleared inputs, ready
                    // for the next entry.
                    ViewState["CurrentStatus"] = CurrentStatus.Insert.ToString();
                }
                else
                    throw new Exception("Your are not authorize to add record");

            }

            // Both edit and add reach here. Only a result of exactly 1 rebinds the grid and
            // reports success.
            if (iResult == 1)
            {
                BindData();
                RadGrid1.DataBind();
                // After an add in auto mode, the locked code box goes back to "Auto" for the next
                // record.
                if (RadTabStrip1.SelectedIndex == 1)
                {
                    if (AutoTag == "true")
                    {
                        EMPG_CODE.Text = "Auto";
                        EMPG_CODE.Enabled = false;
                        HEnabledCodeTextBox.Value = "1";
                    }
                }

                imgsuccess.Visible = true;
                imgerror.Visible = false;
                Utilities.SetMessage(lblMessage, "Record saved succussfully.", MessageType.Success);
            }
        }
        private void RefreshUrl()
        {
            // The query string must hold numeric "M" and "S" values, or int.Parse throws.
            UXUtilities.Refresh(SaveChanges, Delete);
            UXUtilities.ShowMenus(this.Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"]));
            UXUtilities.ShowGroups(this.Master, int.Parse(Request.QueryString["M"]));
        }

        private void ClearFields()
        {
            // In auto mode the code text is kept, because the caller sets it to "Auto" itself.
            if (AutoTag != "true")
                EMPG_CODE.Text = string.Empty;
            EMPG_TITLE.Text = "";

        }
        private void ResetForm()
        {
            // Cells are read by position: 2 is the id, 3 is the code with its prefix, 4 is the
            // title and 5 is ACTUALCODE. Cell 5 is filled only when a prefix is configured.
            EMPG_ID.Text = RadGrid1.SelectedItems[0].Cells[2].Text;
            // In prefixed mode the form shows the code without its prefix, which matches what the
            // user edits and what SaveRecord prepends again.
            if (CodePrefixLength != 0)
                EMPG_CODE.Text = RadGrid1.SelectedItems[0].Cells[5].Text;
            else
                EMPG_CODE.Text = RadGrid1.SelectedItems[0].Cells[3].Text;
            EMPG_TITLE.Text = RadGrid1.SelectedItems[0].Cells[4].Text;
        }

        #endregion
    }
}
