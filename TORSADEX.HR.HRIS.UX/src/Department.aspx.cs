/*
 * Lists active departments in a Telerik grid and lets the user view, edit, add or delete one
 * through a two-tab form: tab 0 holds the selected record and tab 1 a new one. The first load
 * checks view permission, reads the department code settings into view state through AutoCodeTag,
 * and then binds the grid. Later postbacks read those settings back from view state.
 * RadGrid1_DataBound fills or clears the form according to a CurrentStatus value in view state,
 * which SaveRecord and DeleteRecord set before they rebind. Codes may carry a fixed prefix that is
 * cut off for display and added back on save, and each change sends a sync log record with it.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Configuration;
using System.Transactions;
using System.Web;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE.SchemaClasses;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using Telerik.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI;
using System.Web.UI.HtmlControls;
namespace TORSADEX.HR.HRIS.UX
{
	public partial class Department : BaseClass
	{
        /// <summary>
        /// Last code returned by UXUtilities.GenerateCode, kept in view state across postbacks;
        /// null until a generation helper sets it.
        /// </summary>
        public string Code
        {
            get
            {
                if (ViewState["Code"] != null)
                {
                    string Codes = (string)ViewState["Code"];
                    if (Codes != null)
                        return Codes;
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
        /// Prefix from the PREFIX installation column, set by AutoCodeTag only when PREFIXLENGTH is
        /// nonzero and null otherwise. SaveRecord adds it in front of the typed code; when it is
        /// null, string concatenation treats it as empty, so null + "001" gives "001".
        /// </summary>
        public string CodePrefix
        {
            get
            {
                if (ViewState["CodePrefix"] != null)
                {
                    string CodesP = (string)ViewState["CodePrefix"];
                    if (CodesP != null)
                        return CodesP;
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
         /// Maximum length of a typed code, from the LENGTH column. AutoCodeTag sets it only when
         /// AutoTag is not "true"; it reads 0 when never set.
         /// </summary>
         public int CodeLength
        {
            get
            {
                if (ViewState["CodeLength"] != null)
                {
                    int AutoCodeLength = (int)ViewState["CodeLength"];
                    if (AutoCodeLength != 0)
                        return AutoCodeLength;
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
         /// Text of the AUTOTAG column. Every check compares it to the exact lowercase literal
         /// "true", so any other text, or null when no settings row exists, counts as manual code
         /// entry.
         /// </summary>
         public string AutoTag
         {
             get
             {
                 if (ViewState["AutoTag"] != null)
                 {
                     string AutoCodeTag = (string)ViewState["AutoTag"];
                     return AutoCodeTag;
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
         /// Number of leading characters in DPT_CODE that form the prefix; 0 means codes have no
         /// prefix. It decides whether ACTUALCODE is filled, which grid cell the code is read from,
         /// and the prefix box width. It reads 0 until AutoCodeTag runs, so anything called before
         /// then treats codes as unprefixed.
         /// </summary>
         public int CodePrefixLength
         {
             get
             {
                 if (ViewState["CodePrefixLength"] != null)
                 {
                     int AutoCodePrefixLength = (int)ViewState["CodePrefixLength"];
                     if (AutoCodePrefixLength != 0)
                         return AutoCodePrefixLength;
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
	    #region Event Handling
		/// <summary>
		/// Runs the setup only on the first request; postbacks return at once and depend on the
		/// view state it leaves behind. Any exception from the permission check, the label or menu
		/// setup, or binding is caught and shown in lblMessage with the error image.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
            if (Page.IsPostBack == true)
                return;
            try
            {

                // The session "User" dictionary must exist and hold "Token"; otherwise the cast or
                // the indexer throws, and the catch below reports it.
                UXUtilities.CanView(((System.Collections.Generic.Dictionary<string, string>)Session["User"])["Token"], "69ab4d8a-6b69-44d0-9227-a0f9cc7f8988",Request.QueryString.ToString());

                OnLoad();

                // PageLoad status makes RadGrid1_DataBound show the first row on the detail tab.
                this.ViewState["CurrentStatus"] = CurrentStatus.PageLoad.ToString();

                // The installation parameters must be read before BindData. BindData uses
                // CodePrefixLength to decide whether to fill ACTUALCODE.
                AutoCodeTag();
                BindData();


                // A GriFilter setting of "0" collapses the filter row; any other value, including
                // a missing key (null), shows the filter menu instead.
                string GriFilter = System.Configuration.ConfigurationManager.AppSettings["GriFilter"];
                if (GriFilter == "0")
                {
                    RadGrid1.MasterTableView.IsFilterItemExpanded = false;
                }
                else
                    RadGrid1.FilterMenu.Visible = true;
                UXUtilities.Refresh(new LinkButton[] { SaveChanges, Delete });
            }
            catch (Exception ex)
            {
                // When GetExceptionMessage returns null, the raw exception message is shown
                // instead.
                string ExceptionMessage = Utilities.GetExceptionMessage(ex.Message);
                if (ExceptionMessage != null)
                    Utilities.SetMessage(lblMessage, ExceptionMessage, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
		}
        /// <summary>
        /// Fires after every bind. It selects the first row and copies its title and visible code
        /// into the hidden fields HName and HCode. The status branch decides the form: PageLoad,
        /// Delete and Edit show that first row read-only on tab 0, and any other status, such as
        /// the Insert set by SaveRecord, opens tab 1 with blank fields for the next entry. After an
        /// edit, the form therefore shows the first row, not the edited one.
        /// </summary>
        protected void RadGrid1_DataBound(object sender, System.EventArgs e)
        {
            if (RadGrid1.Items.Count > 0)
            {
                GridDataItem Item = RadGrid1.Items[0];
                RadGrid1.Items[0].Selected = true;

                HName.Value = Item["DPT_TITLE"].Text;
                // With prefix length 3, a DPT_CODE of "ABC001" has ACTUALCODE "001", and only
                // "001" goes into the code box; the prefix is shown separately below.
                if (CodePrefixLength != 0)
                    HCode.Value = Item["ACTUALCODE"].Text;
                else
                    HCode.Value = Item["DPT_CODE"].Text;

                if (this.ViewState["CurrentStatus"].ToString() == CurrentStatus.PageLoad.ToString() ||
                    this.ViewState["CurrentStatus"].ToString() == CurrentStatus.Delete.ToString() ||
                    this.ViewState["CurrentStatus"].ToString() == CurrentStatus.Edit.ToString())
                {
                    RadTabStrip1.Tabs[0].Selected = true;
                    if (CodePrefixLength != 0)
                        DPT_CODE.Text = Item["ACTUALCODE"].Text;
                    else
                    DPT_CODE.Text = Item["DPT_CODE"].Text;
                    DPT_TITLE.Text = Item["DPT_TITLE"].Text;
                    DPT_CODE.Enabled = false;
                    CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
                }
                else
                {
                    RadTabStrip1.Tabs[1].Selected = true;
                    DPT_ID.Text = string.Empty;
                    DPT_CODE.Text = string.Empty;
                    DPT_TITLE.Text = string.Empty;
                    DPT_CODE.Enabled = true;
                    CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
                }
                // CodePrefix is set whenever CodePrefixLength is nonzero, because AutoCodeTag sets
                // both together, so ToString here has a value to work on.
                if (CodePrefixLength != Convert.ToInt32("0"))
                    DPT_CODE_PREFIX.Text = CodePrefix.ToString() ;
            }
        }
        /// <summary>
        /// Telerik raises this whenever the grid needs data, for example on paging, sorting or
        /// filtering. It rebinds, clears the message and both images, and puts back the "Auto"
        /// placeholder. When records exist (tab 0 enabled), it returns to the detail tab.
        /// </summary>
        protected void RadGrid1_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            BindData();
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            if (AutoTag == "true")
                DPT_CODE.Text = "Auto";
            
            Utilities.SetMessage(lblMessage, "", MessageType.Success);
            if (RadTabStrip1.Tabs[0].Enabled)
            {
                RadTabStrip1.SelectedIndex = 0;
                CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
            }

        }
        /// <summary>
        /// Needs at least one grid row and the delete permission. If rows remain after the delete,
        /// the form is refilled from the selected row; if the last row went, the fields are cleared
        /// and, with auto codes, the code box is locked with "Auto". The finally block reapplies
        /// the prefix width whether the delete worked or not.
        /// </summary>
        protected void Delete_Click(object sender, EventArgs e)
        {
            try
            {
                if (RadGrid1.Items.Count > 0)
                {
                    if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "e8948177-672a-4e95-8b6f-283abe22f9ce"))
                    {

                        DeleteRecord();

                        if (RadGrid1.Items.Count > 0)
                            ResetForm();
                        else
                        {
                            ClearFields();
                            if (AutoTag == "true")
                                DPT_CODE.Enabled = false;
                            else
                                DPT_CODE.Enabled = true;
                            if (AutoTag == "true")
                                DPT_CODE.Text = "Auto";
                        }
                        RefreshUrl();
                    }
                    else
                        throw new Exception("Your are not authorize to delete record");
                }
                else
                    Utilities.SetMessage(lblMessage, "No records to delete.", MessageType.Success);

            }
            catch (Exception exception)
            {
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                string ExceptionMessage = Utilities.GetExceptionMessage(exception.Message);
                if (ExceptionMessage != null)
                    Utilities.SetMessage(lblMessage, ExceptionMessage, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, exception.Message, MessageType.Error);
                RefreshUrl();

            }
            finally
            {
                if (CodePrefixLength != 0)
                    SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
            }
        }
        /// <summary>
        /// On failure, the catch restores the button set that matches the open tab, add buttons for
        /// tab 1 and detail buttons for tab 0, so the form stays usable for a retry.
        /// </summary>
        protected void SaveChanges_Click(object sender, EventArgs e)
        {
            try
            {
                SaveRecord();
                RefreshUrl();
            }
            catch (Exception exception)
            {
                if (RadTabStrip1.SelectedIndex == 1)
                {
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                    CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
                }
                else
                {
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                    CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
                }
                string ExceptionMessage = Utilities.GetExceptionMessage(exception.Message);
                if (ExceptionMessage != null)
                    Utilities.SetMessage(lblMessage, ExceptionMessage, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, exception.Message, MessageType.Error);
                RefreshUrl();
            }
            finally
            {
                if (CodePrefixLength != 0)
                    SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
            }
        }
        #endregion
        #region Private Method
        /// <summary>
        /// Reads the first settings row for SETUP_DEPARTMENT. With no table or no rows, nothing is
        /// set: AutoTag stays null and CodePrefixLength 0, so the page works as manual, unprefixed
        /// entry. Both branches show the prefix the same way. Auto mode locks the code box with
        /// "Auto" and sets HEnabledCodeTextBox to "1". Manual mode limits the box to LENGTH
        /// characters and sets it to "0". Convert.ToInt32 throws on a DBNull column, and Page_Load
        /// reports that.
        /// </summary>
        private void AutoCodeTag()
        {
            DataTable DepartmentAutocode = UXUtilities.GetInstallationParameter("SETUP_DEPARTMENT");
            if (DepartmentAutocode != null)
            {
                if (DepartmentAutocode.Rows.Count > 0)
                {
                    AutoTag = DepartmentAutocode.Rows[0]["AUTOTAG"].ToString();
                    CodePrefixLength = Convert.ToInt32(DepartmentAutocode.Rows[0]["PREFIXLENGTH"]);
                    
                    if (AutoTag == "true")
                    {
                        if (CodePrefixLength != 0)
                        {
                            CodePrefix = DepartmentAutocode.Rows[0]["PREFIX"].ToString();
                            HPrefixLength.Value = CodePrefixLength.ToString();
                            HCodePrefix.Value = CodePrefix.ToString();
                            SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                            DPT_CODE_PREFIX.Text = HCodePrefix.Value;
                        }
                        else
                        {
                            HCodePrefix.Value = string.Empty;
                            DPT_CODE_PREFIX.Visible = false;
                        }
                        DPT_CODE.Enabled = false;
                        DPT_CODE.Text = "Auto";
                        HEnabledCodeTextBox.Value = "1";

                    }
                    else
                    {
                        if (CodePrefixLength != 0)
                        {
                            CodePrefix = DepartmentAutocode.Rows[0]["PREFIX"].ToString();
                            HCodePrefix.Value = CodePrefix.ToString();
                            HPrefixLength.Value = CodePrefixLength.ToString();
                            SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                            DPT_CODE_PREFIX.Text = HCodePrefix.Value;
                        }
                        else
                        {
                            HCodePrefix.Value = string.Empty;
                            DPT_CODE_PREFIX.Visible = false;
                        }
                        CodeLength = Convert.ToInt32(DepartmentAutocode.Rows[0]["LENGTH"]);
                        DPT_CODE.MaxLength = CodeLength;
                        HEnabledCodeTextBox.Value = "0";
                    }
                }
            }
        }
        /// <summary>
        /// Gives the prefix box 10 pixels per prefix character for lengths 1 to 4, so length 3
        /// gives 30 pixels; an int converts to a pixel Unit. Any other length leaves the current
        /// width in place.
        /// </summary>
        private void SetCodePrefixWidth(int _CodePrefixLength)
        {
            switch (_CodePrefixLength)
            {
                case 1:
                    DPT_CODE_PREFIX.Width = 10;
                    break;
                case 2:
                    DPT_CODE_PREFIX.Width = 20;
                    break;
                case 3:
                    DPT_CODE_PREFIX.Width = 30;
                    break;
                case 4:
                    DPT_CODE_PREFIX.Width = 40;
                    break;
            }
        }
        /// <summary>
        /// Acts only on the add tab in auto mode. It fetches the next code and shows it without its
        /// prefix: a generated "ABC0007" with prefix length 3 becomes "0007". Substring throws if
        /// the generated code is shorter than the prefix length.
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
                        Code = UXUtilities.GenerateCode("SETUP_DEPARTMENT", "DPT_CODE");
                        HAutoCode.Value = Code.Substring(Convert.ToInt32(HPrefixLength.Value));
                        DPT_CODE.Text = HAutoCode.Value;
                        SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                    }
                    else
                    {
                        Code = UXUtilities.GenerateCode("SETUP_DEPARTMENT", "DPT_CODE");
                        HAutoCode.Value = Code.ToString();
                        DPT_CODE.Text = HAutoCode.Value;

                    }
                    DPT_CODE.Enabled = false;
                    HEnabledCodeTextBox.Value = "1";
                }
            }
        }
        /// <summary>
        /// Same code generation as GenerateNewCodeAfterAdd, but it does not check which tab is
        /// open.
        /// </summary>
        private void GenerateNewCodeAfterDelete()
        {
            if (AutoTag == "true")
            {
                if (CodePrefixLength != 0)
                {
                    HPrefixLength.Value = CodePrefixLength.ToString();
                    Code = UXUtilities.GenerateCode("SETUP_DEPARTMENT", "DPT_CODE");
                    HAutoCode.Value = Code.Substring(Convert.ToInt32(HPrefixLength.Value));
                    DPT_CODE.Text = HAutoCode.Value;
                    SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                }
                else
                {
                    Code = UXUtilities.GenerateCode("SETUP_DEPARTMENT", "DPT_CODE");
                    HAutoCode.Value = Code.ToString();
                    DPT_CODE.Text = HAutoCode.Value;
                }
                DPT_CODE.Enabled = false;
                HEnabledCodeTextBox.Value = "1";
            }
        }
 
	    /// <summary>
	    /// Sets the page title from the label schema and draws the menus, using the query string
	    /// value "S" as the selected item. A missing or non-numeric "S" throws, and Page_Load
	    /// reports it.
	    /// </summary>
	    private void OnLoad()
        {
            LabelSchema DepartmentSchema = (LabelSchema)CommonMethods.GetLabelHierarchy().GetMaster();
            HtmlGenericControl contenttitledepartment = (HtmlGenericControl)Master.FindControl("contenttitle");
            contenttitledepartment.InnerText = DepartmentSchema.Department;
            HtmlGenericControl contentcolumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
            contentcolumn.Visible = true;
            UXUtilities.ShowMenus(Master, 5, int.Parse(Request.QueryString["S"].ToString()), 4);
            UXUtilities.ShowGroups(Master, 5);
            Utilities.SetMessage(lblMessage, "", MessageType.Success);
            // new int() is 0, so this marks the first grid row as selected.
            RadGrid1.SelectedIndexes.Add(new int());
        }
        /// <summary>
        /// Loads active departments and sets them as the grid's data source; it does not call
        /// DataBind itself. With no rows, the detail tab is disabled and the add tab opened.
        /// Otherwise an ACTUALCODE column is added, which is filled only when a prefix is
        /// configured.
        /// </summary>
        private void BindData()
        {
            IBLOperations bl = SetupBLFactory.GetDepartment();
            IEnvelope env = new Envelope();

            DataSet list = (DataSet)bl.GetAll(RecordStatus.Active).GetMaster();
            RadGrid1.DataSource = list;
            if (list.Tables[0].Rows.Count == 0)
            {
                RadTabStrip1.Tabs[0].Enabled = false;
                RadTabStrip1.Tabs[1].Selected = true;
                CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
            }
            else
            {
                list.Tables[0].Columns.Add("ACTUALCODE");
                if (CodePrefixLength != 0)
                {
                    foreach (DataRow rw in list.Tables[0].Rows)
                    {
                        if (CodePrefixLength.ToString() != "0")
                            rw["ACTUALCODE"] = rw["DPT_CODE"].ToString().Substring(Convert.ToInt32(CodePrefixLength));
                    }
                }
                RadTabStrip1.Tabs[0].Enabled = true;
                RadTabStrip1.Tabs[0].Selected = true;
                CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
            }
        }
	    /// <summary>
	    /// Needs a selected grid row: cell 2 gives the id passed as the envelope master, and cell 3
	    /// gives the full code recorded in the sync log. The envelope carries the record id with a
	    /// sync log entry whose action is D. Only exactly one affected row counts as success; any
	    /// other count leaves the grid and message unchanged.
	    /// </summary>
	    private void DeleteRecord()
        {
            IBLDepartment MyData = SetupBLFactory.GetDepartment();
            HRMSSynlogSchema SynlogSchema = new HRMSSynlogSchema();
            IEnvelope MyEnvelope = new Envelope();
            
            SynlogSchema.HSL_Isyncid = CommonMethods.getMaxSyncID();
            SynlogSchema.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.SETUP_DEPARTMENT.ToString());
            SynlogSchema.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];
            SynlogSchema.HSL_spkname1 = RadGrid1.SelectedItems[0].Cells[3].Text;
            SynlogSchema.HSL_spkname2 = string.Empty;
            SynlogSchema.HSL_spkname3 = string.Empty;
            SynlogSchema.HSL_spkname4 = string.Empty;
            SynlogSchema.HSL_spkname5 = string.Empty;
            SynlogSchema.HSL_spkname6 = string.Empty;
            SynlogSchema.HSL_saction = SyncAction.D.ToString();
            SynlogSchema.HSL_syncTag = 0;
            SynlogSchema.HSL_HRMSsyncTag = 0;
            SynlogSchema.HSL_HRMSsyncMessage = string.Empty;
            SynlogSchema.HSL_Verify = "Y";
            SynlogSchema.HSL_Approve = 1;
            SynlogSchema.HSL_Reject = 0;

            MyEnvelope.SetDetail(SynlogSchema);
            MyEnvelope.SetMaster(RadGrid1.SelectedItems[0].Cells[2].Text);
            int rowsAffected = MyData.DeleteWithSyncLog(MyEnvelope);
            if (rowsAffected == 1)
            {
                // The status is set before rebinding, so RadGrid1_DataBound shows the first
                // remaining row on the detail tab.
                this.ViewState["CurrentStatus"] = CurrentStatus.Delete.ToString();
                BindData();
                RadGrid1.DataBind();
                imgerror.Visible = false;
                imgsuccess.Visible = true;
                Utilities.SetMessage(lblMessage, "Record deleted Successfully.", MessageType.Success);
            }
        }

        /// <summary>
        /// Checks both inputs for invalid characters before anything else. Tab 0 edits the selected
        /// row and needs at least one row and the edit permission; any other tab inserts and needs
        /// the add permission. Each path sends the record with a sync log entry (action E or A),
        /// and the page refreshes only when exactly one row is affected.
        /// </summary>
        private void SaveRecord()
        {
            Utilities.CheckInvalidCharacters(DPT_CODE.Text);
            Utilities.CheckInvalidCharacters(DPT_TITLE.Text);
            int rowsAffected = 0;
            IBLDepartment MyData = SetupBLFactory.GetDepartment();
            DepartmentSchema MySchema = new DepartmentSchema();
            HRMSSynlogSchema SynlogSchema = new HRMSSynlogSchema();
            IEnvelope MyEnvelope = new Envelope();
            
            if (RadTabStrip1.SelectedIndex == 0)
            {
                if (RadGrid1.Items.Count > 0)
                {
                    if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "1b54513a-aa44-4c95-a295-db6b344dbb21"))
                    {
                        MySchema.DepartmentID = RadGrid1.SelectedItems[0].Cells[2].Text;
                        // Puts the prefix back in front of the shown part: prefix "ABC" and box
                        // text " 001 " give "ABC001".
                        if (CodePrefixLength != Convert.ToInt32("0"))
                            MySchema.DepartmentCode = CodePrefix + DPT_CODE.Text.Trim();
                        else
                            MySchema.DepartmentCode = DPT_CODE.Text.Trim();
                        
                        MySchema.DepartmentTitle = DPT_TITLE.Text.Trim();

                        SynlogSchema.HSL_Isyncid = CommonMethods.getMaxSyncID();
                        SynlogSchema.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.SETUP_DEPARTMENT.ToString());
                        SynlogSchema.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];
                        SynlogSchema.HSL_spkname1 = MySchema.DepartmentCode;
                        SynlogSchema.HSL_spkname2 = string.Empty;
                        SynlogSchema.HSL_spkname3 = string.Empty;
                        SynlogSchema.HSL_spkname4 = string.Empty;
                        SynlogSchema.HSL_spkname5 = string.Empty;
                        SynlogSchema.HSL_spkname6 = string.Empty;
                        SynlogSchema.HSL_saction = SyncAction.E.ToString();
                        SynlogSchema.HSL_syncTag = 0;
                        SynlogSchema.HSL_HRMSsyncTag = 0;
                        SynlogSchema.HSL_HRMSsyncMessage = string.Empty;
                        SynlogSchema.HSL_Verify = "Y";
                        SynlogSchema.HSL_Approve = 1;
                        SynlogSchema.HSL_Reject = 0;

                        MyEnvelope.SetDetail(SynlogSchema);
                        MyEnvelope.SetMaster(MySchema);
                        rowsAffected = MyData.EditWithSyncLog(MyEnvelope);
                        this.ViewState["CurrentStatus"] = CurrentStatus.Edit.ToString();
                    }
                    else
                        throw new Exception("Your are not authorize to update record");
                }
                else
                    throw new Exception("No Records to Edit");
            }
            else
            {
                if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "52a8386c-5596-4b96-b401-c747d4e49b96"))
                {
                    // The insert is committed only if Complete runs, which happens when rows are
                    // affected; leaving the using block without Complete rolls the transaction
                    // back.
                    using (TransactionScope tran = new TransactionScope())
                    {
                        // In auto mode the box only shows "Auto", so the real code is generated
                        // here, inside the transaction scope.
                        if (AutoTag == "true")
                            MySchema.DepartmentCode = UXUtilities.GenerateCode("SETUP_DEPARTMENT", "DPT_CODE");
                        else
                            MySchema.DepartmentCode = CodePrefix + DPT_CODE.Text.Trim();
                        
                        MySchema.DepartmentTitle = DPT_TITLE.Text.Trim();

                        SynlogSchema.HSL_Isyncid = CommonMethods.getMaxSyncID();
                        SynlogSchema.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.SETUP_DEPARTMENT.ToString());
                        SynlogSchema.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];
                        // In auto mode the box holds "Auto", which is not empty, so the generated
                        // code goes into the log key.
                        if(DPT_CODE.Text.Trim()!=string.Empty)
                            SynlogSchema.HSL_spkname1 = MySchema.DepartmentCode;
                        SynlogSchema.HSL_spkname2 = string.Empty;
                        SynlogSchema.HSL_spkname3 = string.Empty;
                        SynlogSchema.HSL_spkname4 = string.Empty;
                        SynlogSchema.HSL_spkname5 = string.Empty;
                        SynlogSchema.HSL_spkname6 = string.Empty;
                        SynlogSchema.HSL_saction = SyncAction.A.ToString();
                        SynlogSchema.HSL_syncTag = 0;
                        SynlogSchema.HSL_HRMSsyncTag = 0;
                        SynlogSchema.HSL_HRMSsyncMessage = string.Empty;
                        SynlogSchema.HSL_Verify = "Y";
                        SynlogSchema.HSL_Approve = 1;
                        SynlogSchema.HSL_Reject = 0;

                        MyEnvelope.SetDetail(SynlogSchema);
                        MyEnvelope.SetMaster(MySchema);
                        rowsAffected = MyData.InsertWithSyncLog(MyEnvelope);
                        if (rowsAffected > 0)
                        {
                            tran.Complete();
                            tran.Dispose();
                        }
                        tran.Dispose();
                    }
                    // Insert status makes RadGrid1_DataBound open a blank add tab after the
                    // rebind.
                    this.ViewState["CurrentStatus"] = CurrentStatus.Insert.ToString();

                }
                else
                    throw new Exception("Your are not authorize to add record");
            }

            if (rowsAffected == 1)
            {
                BindData();
                RadGrid1.DataBind();
                // Keeps the add tab ready for another auto-coded entry.
                if (RadTabStrip1.SelectedIndex == 1)
                {
                    if (AutoTag == "true")
                    {
                        DPT_CODE.Text = "Auto";
                        DPT_CODE.Enabled = false;
                        HEnabledCodeTextBox.Value = "1";
                    }
                }
                imgsuccess.Visible = true;
                imgerror.Visible = false;
                Utilities.SetMessage(lblMessage, "Record saved Successfully.", MessageType.Success);
            }
        }

        /// <summary>
        /// Refills the detail fields from the selected row after a delete: cell 2 holds the id and
        /// cell 4 the title.
        /// </summary>
        private void ResetForm()
        {
            DPT_ID.Text = RadGrid1.SelectedItems[0].Cells[2].Text;
            // Cell 5 holds ACTUALCODE and is only filled when a prefix is configured. Otherwise cell
            // 3 holds the full DPT_CODE. Cell indexes follow the grid's column order.
            if (CodePrefixLength != 0)
                DPT_CODE.Text = RadGrid1.SelectedItems[0].Cells[5].Text;
            else
                DPT_CODE.Text = RadGrid1.SelectedItems[0].Cells[3].Text;
            DPT_TITLE.Text = RadGrid1.SelectedItems[0].Cells[4].Text;
        }
        private string root = VirtualPathUtility.ToAbsolute("~");

        /// <summary>
        /// Reapplies button and menu state after save or delete. It parses the query string values
        /// "M" and "S", and int.Parse throws if either is missing or not a number.
        /// </summary>
        private void RefreshUrl()
        {
            UXUtilities.Refresh(new LinkButton[] { SaveChanges, Delete });
            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"]));
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));
        }

        /// <summary>
        /// With auto codes the code box is left alone, so its "Auto" placeholder stays in place.
        /// </summary>
        private void ClearFields()
        {
            DPT_ID.Text = string.Empty;
                if (AutoTag != "true")
            DPT_CODE.Text = string.Empty;
            DPT_TITLE.Text = string.Empty;
        }
	    #endregion
	}
}
