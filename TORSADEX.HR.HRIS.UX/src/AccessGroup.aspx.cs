/*
 * An ASP.NET Web Forms page that lists active access groups in a Telerik RadGrid and lets the user
 * view, edit, add and delete them through a two-tab form: tab 0 shows the selected row and tab 1
 * takes a new entry. On the first request it checks view permission and reads the
 * SETUP_ACCESSGROUP installation parameters into view state: the auto-numbering flag, the code
 * prefix and the code lengths. It then binds the grid, and later postbacks depend on those stored
 * values. Save and delete each build a sync-log record, pack it with the access group into an
 * envelope and pass both to the business object from SetupBLFactory. They then rebind the grid and
 * redraw the menus. When a prefix is configured, codes are stored with it, shown without it, and
 * saved with it added back.
 */
using System;
using System.Collections.Generic;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Text.RegularExpressions;

using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.ADMIN.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.ADMIN.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using Telerik.Web.UI;
using System.Configuration;

namespace TORSADEX.HR.HRIS.UX
{
    /// <summary>
    /// Inherits BaseClass. Fields are recreated on every request, so all state that must survive a
    /// postback is kept in the view-state properties below or in the hidden inputs.
    /// </summary>
    public class AccessGroup : BaseClass
    {
        /// <summary>
        /// ASP.NET binds each protected field to the server control with the same ID in the page
        /// markup. Renaming a field without renaming the control leaves the field null.
        /// </summary>
        protected global::Telerik.Web.UI.RadCodeBlock RadCodeBlock1;
        protected global::Telerik.Web.UI.RadFormDecorator QsfFromDecorator;
        protected global::Telerik.Web.UI.RadAjaxLoadingPanel RadAjaxLoadingPanel1;
        protected global::Telerik.Web.UI.RadAjaxPanel RadAjaxPanel1;
        protected global::Telerik.Web.UI.RadGrid RadGrid1;
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        /// <summary>
        /// These hidden inputs are posted back with the form. The page writes the prefix length,
        /// the prefix, the generated code and the code-box mode into them.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HCode;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HName;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HId;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HAutoCode;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HEnabledCodeTextBox;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HPrefixLength;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HCodePrefix;
        protected global::Telerik.Web.UI.RadTabStrip RadTabStrip1;
        protected global::System.Web.UI.WebControls.Label ACG_ID;
        protected global::System.Web.UI.HtmlControls.HtmlImage imgedit;
        protected global::System.Web.UI.WebControls.LinkButton SaveChanges;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl imgdelete1;
        protected global::System.Web.UI.HtmlControls.HtmlImage imgdelete;
        protected global::System.Web.UI.WebControls.LinkButton Delete;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::Telerik.Web.UI.RadTextBox ACG_CODE_PREFIX;
        protected global::Telerik.Web.UI.RadTextBox ACG_CODE;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::Telerik.Web.UI.RadTextBox ACG_TITLE;

        /// <summary>
        /// Holds the application root as an absolute virtual path, for example "/" or "/AppName".
        /// It is computed when the page object is built on each request.
        /// </summary>
        private String root = System.Web.VirtualPathUtility.ToAbsolute("~");

        /// <summary>
        /// Keeps the last code returned by UXUtilities.GenerateCode. It returns null until a code
        /// has been stored.
        /// </summary>
        public String Code
        {
            get
            {
                if (ViewState["Code"] != null)
                {
                    String returnValue = (String)ViewState["Code"];

                    if (returnValue != null)
                        return returnValue;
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
        /// Set by AutoCodeTag only when the prefix length is nonzero. Saves read it to add the
        /// prefix back in front of the typed code.
        /// </summary>
        public string CodePrefix
        {
            get
            {
                if (ViewState["CodePrefix"] != null)
                {
                    String returnValue = (String)ViewState["CodePrefix"];

                    if (returnValue != null)
                        return returnValue;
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
        /// Set only in the manual-entry branch of AutoCodeTag, where it becomes the MaxLength of
        /// the code box. It is 0 when never set.
        /// </summary>
        public int CodeLength
        {
            get
            {
                if (ViewState["CodeLength"] != null)
                {
                    int returnValue = (int)ViewState["CodeLength"];

                    if (returnValue != 0)
                        return returnValue;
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
        /// Compared everywhere against the exact lowercase string "true". Any other value,
        /// including "True" or null, means codes are typed by hand.
        /// </summary>
        public String AutoTag
        {
            get
            {
                if (ViewState["AutoTag"] != null)
                {
                    String returnValue = (String)ViewState["AutoTag"];

                    return returnValue;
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
        /// A value of 0 means no prefix. Any nonzero value makes the grid and form show the
        /// ACTUALCODE column, and makes saves prepend CodePrefix.
        /// </summary>
        public int CodePrefixLength
        {
            get
            {
                if (ViewState["CodePrefixLength"] != null)
                {
                    int returnValue = (int)ViewState["CodePrefixLength"];

                    if (returnValue != 0)
                        return returnValue;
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
        /// All setup runs on the first request only. Postbacks skip it and rely on view state and
        /// the grid's NeedDataSource event.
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
                    // Any exception raised here, or in the steps that follow, lands in the catch
                    // below. The catch shows the message and the error icon instead of loading the
                    // form.
                    UXUtilities.CanView(Request.QueryString["sys"], "9fab6c49-43d7-4db7-a9d4-1ccc8ee5eca0", Request.QueryString.ToString());

                    OnLoad();

                    // PageLoad status makes RadGrid1_DataBound fill the detail tab from the first
                    // row instead of clearing the form.
                    this.ViewState["CurrentStatus"] = Convert.ToString(CurrentStatus.PageLoad);

                    // Must run before BindData, because BindData reads CodePrefixLength to decide
                    // whether to fill the stripped-code column.
                    AutoCodeTag();
                    BindData();
                    ShowHideFilter();

                    // Shows the server name as an informational message.
                    Utilities.SetMessage(lblMessage, UXUtilities.ServerName(), MessageType.Information);
                    UXUtilities.Refresh(SaveChanges, Delete);
                }
                catch (System.Exception ex)
                {
                    // Replaces the raw exception text with the mapped message when
                    // GetExceptionMessage returns one, and falls back to ex.Message when it
                    // returns null.
                    String exMessage = Utilities.GetExceptionMessage(ex.Message);

                    if (exMessage != null)
                        Utilities.SetMessage(lblMessage, exMessage, MessageType.Information);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Information);

                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                }
            }
        }

        /// <summary>
        /// Runs after every bind. It selects the first row and copies it into the hidden inputs.
        /// CurrentStatus then decides the form: Edit, Delete and PageLoad show that row on tab 0,
        /// while any other status, such as Insert after an add, clears the form on tab 1 for the
        /// next entry.
        /// </summary>
        protected void RadGrid1_DataBound(object sender, EventArgs e)
        {
            if (RadGrid1.Items.Count > 0)
            {
                GridDataItem item = (GridDataItem)RadGrid1.Items[0];
                RadGrid1.Items[0].Selected = true;

                HName.Value = item["ACG_TITLE"].Text;

                // With a prefix, the code without the prefix is used. For example, with prefix
                // length 2, a stored "AG005" becomes "005".
                if (CodePrefixLength != 0)
                    HCode.Value = item["ACTUALCODE"].Text;
                else
                    HCode.Value = item["ACG_CODE"].Text;

                if (this.ViewState["CurrentStatus"].ToString() == CurrentStatus.Edit.ToString() || this.ViewState["CurrentStatus"].ToString() == CurrentStatus.Delete.ToString() || this.ViewState["CurrentStatus"].ToString() == CurrentStatus.PageLoad.ToString())
                {
                    RadTabStrip1.Tabs[0].Selected = true;

                    if (CodePrefixLength != 0)
                        ACG_CODE.Text = item["ACTUALCODE"].Text;
                    else
                        ACG_CODE.Text = item["ACG_CODE"].Text;

                    ACG_TITLE.Text = item["ACG_TITLE"].Text;
                    
                    // Existing codes are shown read-only, so an edit keeps the displayed code and
                    // changes only the title.
                    ACG_CODE.Enabled = false;

                    CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
                }
                else
                {
                    RadTabStrip1.Tabs[1].Selected = true;
                    
                    ACG_ID.Text = string.Empty;
                    ACG_CODE.Text = string.Empty;
                    ACG_TITLE.Text = string.Empty;
                    ACG_CODE.Enabled = true;                   

                    CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
                }

                // Convert.ToInt32("0") is 0. CodePrefix is always set when CodePrefixLength is
                // nonzero, because AutoCodeTag sets both together, so the prefix box is refilled
                // after each bind.
                if (CodePrefixLength != Convert.ToInt32("0"))
                    ACG_CODE_PREFIX.Text = CodePrefix.ToString();
            }
        }

        /// <summary>
        /// Telerik raises this when the grid needs data on a postback, for example when paging,
        /// sorting or filtering. BindData sets Tabs[0].Enabled from the row count, so the check
        /// below returns to the detail tab only when rows exist.
        /// </summary>
        protected void RadGrid1_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            BindData();

            imgsuccess.Visible = false;
            imgerror.Visible = false;

            // Under auto-numbering the code box always shows the placeholder "Auto" instead of a
            // real code.
            if (AutoTag == "true")
                ACG_CODE.Text = "Auto";

            Utilities.SetMessage(lblMessage, "", MessageType.Success);

            if (RadTabStrip1.Tabs[0].Enabled)
            {
                RadTabStrip1.SelectedIndex = 0;
                CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
            }
        }

        /// <summary>
        /// Deletes the selected row after a permission check. The form then either reloads from the
        /// selection or is cleared when the grid is empty. The finally block re-applies the prefix
        /// box width on both success and failure.
        /// </summary>
        protected void Delete_Click(object sender, EventArgs e)
        {
            try
            {                
                if (RadGrid1.Items.Count > 0)
                {
                    // A failed check throws, and the catch below turns the exception into the
                    // on-screen message.
                    if (UXUtilities.IsAuthorizedForAction(Request.QueryString["sys"], "abbadfb7-7c26-4ffb-9ab1-480ca7299d8a"))
                    {
                        this.DeleteRecord();


                        // DeleteRecord has already rebound the grid when one row was deleted, so
                        // this count reflects the remaining rows.
                        if (RadGrid1.Items.Count > 0)
                            this.ResetForm();
                        else
                        {
                            this.ClearFields();

                            // With an empty grid, auto-numbering shows a disabled "Auto" box, and
                            // manual entry leaves the box editable.
                            if (AutoTag == "true")
                                ACG_CODE.Enabled = false;
                            else
                                ACG_CODE.Enabled = true;

                            if (AutoTag == "true")
                                ACG_CODE.Text = "Auto";
                        }

                        // Redraws the menus from the M and S query values so the page keeps its
                        // navigation after the postback.
                        this.RefreshUrl();
                    }
                    else
                        throw new Exception("Your are not authorize to delete record");
                }
                else
                    Utilities.SetMessage(lblMessage, "No records to delete.", MessageType.Information);
            }
            catch (Exception ex)
            {
                imgerror.Visible = true;
                imgsuccess.Visible = false;

                String exMessage = Utilities.GetExceptionMessage(ex.Message);

                if (exMessage != null)
                    Utilities.SetMessage(lblMessage, exMessage, MessageType.Information);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Information);
                this.RefreshUrl();
            }
            finally
            {
                if (CodePrefixLength != 0)
                    SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
            }
        }

        /// <summary>
        /// Saves through SaveRecord. On failure it restores the button set that matches the current
        /// tab: add buttons on tab 1 and detail buttons on tab 0.
        /// </summary>
        protected void SaveChanges_Click(object sender, EventArgs e)
        {
            try
            {
                this.SaveRecord();
                this.RefreshUrl();
            }
            catch (System.Exception ex)
            {
                if (RadTabStrip1.SelectedIndex == 1)
                    CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
                else
                    CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);

                String exMessage = Utilities.GetExceptionMessage(ex.Message);

                if (exMessage != null)
                    Utilities.SetMessage(lblMessage, exMessage, MessageType.Information);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Information);

                imgerror.Visible = true;
                imgsuccess.Visible = false;

                this.RefreshUrl();
            }
            finally
            {
                if (CodePrefixLength != 0)
                    SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
            }
        }

        /// <summary>
        /// Reads the first row of the SETUP_ACCESSGROUP parameters from the AUTOTAG, PREFIXLENGTH,
        /// PREFIX and LENGTH columns. A null or empty table leaves AutoTag null and both lengths at
        /// 0, which means hand-typed codes with no prefix.
        /// </summary>
        private void AutoCodeTag()
        {
            DataTable dt = UXUtilities.GetInstallationParameter("SETUP_ACCESSGROUP");

            if (dt != null)
            {
                if (dt.Rows.Count > 0)
                {
                    AutoTag = dt.Rows[0]["AUTOTAG"].ToString();
                    CodePrefixLength = Convert.ToInt32(dt.Rows[0]["PREFIXLENGTH"]);

                    // In auto mode the code box is disabled and shows "Auto". HEnabledCodeTextBox
                    // is "1" here and "0" in manual mode.
                    if (AutoTag == "true")
                    {
                        if (CodePrefixLength != 0)
                        {
                            CodePrefix = dt.Rows[0]["PREFIX"].ToString();

                            HPrefixLength.Value = CodePrefixLength.ToString();
                            HCodePrefix.Value = CodePrefix.ToString();

                            SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                            ACG_CODE_PREFIX.Text = HCodePrefix.Value;
                        }
                        else
                        {
                            HCodePrefix.Value = string.Empty;
                            // With no prefix, the prefix box is hidden and the hidden prefix is
                            // emptied.
                            ACG_CODE_PREFIX.Visible = false;
                        }

                        ACG_CODE.Enabled = false;
                        ACG_CODE.Text = "Auto";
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
                            ACG_CODE_PREFIX.Text = HCodePrefix.Value;
                        }
                        else
                        {
                            HCodePrefix.Value = string.Empty;
                            ACG_CODE_PREFIX.Visible = false;
                        }

                        // LENGTH limits only the typed part, because the prefix is added on save.
                        // For example, LENGTH 5 with prefix "AG" allows five typed characters and
                        // a stored code of up to seven.
                        CodeLength = Convert.ToInt32(dt.Rows[0]["LENGTH"]);
                        ACG_CODE.MaxLength = CodeLength;

                        HEnabledCodeTextBox.Value = "0";
                    }
                }
            }
        }

        /// <summary>
        /// Sizes the prefix box at 10 pixels per character for lengths 1 to 4, since Unit(int) is
        /// in pixels. For example, a length of 3 gives 30 pixels. Other lengths leave the width
        /// unchanged.
        /// </summary>
        private void SetCodePrefixWidth(int _CodePrefixLength)
        {
            switch (_CodePrefixLength)
            {
                case 1:
                    ACG_CODE_PREFIX.Width = new Unit(10);
                    break;
                case 2:
                    ACG_CODE_PREFIX.Width = new Unit(20);
                    break;
                case 3:
                    ACG_CODE_PREFIX.Width = new Unit(30);
                    break;
                case 4:
                    ACG_CODE_PREFIX.Width = new Unit(40);
                    break;
            }
        }

        /// <summary>
        /// Acts only on the new-entry tab under auto-numbering. It asks for the next code and shows
        /// only the part after the prefix; for example, prefix length 2 and a generated "AG006"
        /// display "006".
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

                        Code = UXUtilities.GenerateCode("SETUP_ACCESSGROUP", "ACG_CODE");
                        // Substring throws if the generated code is shorter than the prefix
                        // length.
                        HAutoCode.Value = Code.Substring(Convert.ToInt32(HPrefixLength.Value));
                        ACG_CODE.Text = HAutoCode.Value;

                        SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                    }
                    else
                    {
                        Code = UXUtilities.GenerateCode("SETUP_ACCESSGROUP", "ACG_CODE");

                        HAutoCode.Value = Code.ToString();

                        ACG_CODE.Text = HAutoCode.Value;
                    }

                    ACG_CODE.Enabled = false;
                    HEnabledCodeTextBox.Value = "1";
                }
            }
        }

        /// <summary>
        /// An app setting GriFilter of "0" collapses the grid's filter row. Any other value,
        /// including a missing setting, makes the filter menu visible.
        /// </summary>
        private void ShowHideFilter()
        {
            string visibleFilter = ConfigurationManager.AppSettings["GriFilter"];

            if (visibleFilter == "0")
            {
                RadGrid1.MasterTableView.IsFilterItemExpanded = false;
            }
            else
                RadGrid1.FilterMenu.Visible = true;
        }

        /// <summary>
        /// Same steps as GenerateNewCodeAfterAdd but without the tab check, so it sets the code box
        /// whichever tab is selected.
        /// </summary>
        private void GenerateNewCodeAfterDelete()
        {
            if (AutoTag == "true")
            {
                if (CodePrefixLength != 0)
                {
                    HPrefixLength.Value = CodePrefixLength.ToString();

                    Code = UXUtilities.GenerateCode("SETUP_ACCESSGROUP", "ACG_CODE");
                    HAutoCode.Value = Code.Substring(Convert.ToInt32(HPrefixLength.Value));
                    ACG_CODE.Text = HAutoCode.Value;

                    SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                }
                else
                {
                    Code = UXUtilities.GenerateCode("SETUP_ACCESSGROUP", "ACG_CODE");

                    HAutoCode.Value = Code.ToString();

                    ACG_CODE.Text = HAutoCode.Value;
                }

                ACG_CODE.Enabled = false;
                HEnabledCodeTextBox.Value = "1";
            }
        }

        /// <summary>
        /// Loads active access groups from the business layer and sets them as the grid's data
        /// source. It does not call DataBind, so callers that need the grid redrawn call
        /// RadGrid1.DataBind themselves. An empty result disables the detail tab and switches the
        /// form to add mode.
        /// </summary>
        private void BindData()
        {
            IBLOperations objIBAccessGroup = SetupBLFactory.GetAccessGroup();
            IEnvelope objIEnvelope = new Envelope();

            DataSet objDataSet = (DataSet)objIBAccessGroup.GetAll(RecordStatus.Active).GetMaster();

            RadGrid1.DataSource = objDataSet;

            if (objDataSet.Tables[0].Rows.Count == 0)
            {
                RadTabStrip1.Tabs[0].Enabled = false;
                RadTabStrip1.Tabs[1].Selected = true;
                CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
            }
            else
            {
                // ACTUALCODE is added only when rows exist. It stays empty when no prefix is
                // configured, in which case the grid and form read ACG_CODE instead.
                objDataSet.Tables[0].Columns.Add("ACTUALCODE");
                if (CodePrefixLength != 0)
                {
                    // Fills the column with each stored code without its prefix. The grid and the
                    // form read it when a prefix is configured. A code shorter than the prefix
                    // length throws here.

                    foreach (DataRow dr in objDataSet.Tables[0].Rows)
                    {
                         if (CodePrefixLength.ToString() != "0")
                            dr["ACTUALCODE"] = dr["ACG_CODE"].ToString().Substring(Convert.ToInt32(CodePrefixLength));
                    }
                }

                RadTabStrip1.Tabs[0].Enabled = true;
                RadTabStrip1.Tabs[0].Selected = true;
                CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
            }
        }

        /// <summary>
        /// Builds one string of the request's server-variable names, each followed by " , idx= "
        /// and its position, with no separator between entries. For example: "A , idx= 0B , idx=
        /// 1".
        /// </summary>
        public string Test()
        {
            string key = "";
            int i = 0;

            foreach (string header in Request.ServerVariables.Keys)
            {
                key = key + header + " , idx= " + i.ToString(); i++;
            }
            return key;
        }

        /// <summary>
        /// Sets the master page title and shows its content column, then draws the menus for group
        /// 5. The S query value must parse as an integer; a missing or non-numeric value throws,
        /// and Page_Load catches it.
        /// </summary>
        private void OnLoad()
        {
            HtmlGenericControl title = (HtmlGenericControl)Master.FindControl("contenttitle");
            title.InnerText = "Access Group";

            HtmlGenericControl contentcolumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
            contentcolumn.Visible = true;

            UXUtilities.ShowMenus(Master, 5, int.Parse(Request.QueryString["S"].ToString()), 0);
            UXUtilities.ShowGroups(Master, 5);

            Utilities.SetMessage(lblMessage, "", MessageType.Success);

            // Preselects the first row so the detail form has a row to show on first load.
            RadGrid1.SelectedIndexes.Add(0);
        }

        /// <summary>
        /// Builds a sync-log entry with action D, using the code in cell 3 as its key, and passes
        /// the id from cell 2 as the master. These cell indexes depend on the grid's column order
        /// in markup, as does ResetForm's use of cells 2 to 5.
        /// </summary>
        private void DeleteRecord()
        {
            IBLAccessGroup objIBAccessGroup = (IBLAccessGroup)SetupBLFactory.GetAccessGroup();
            IEnvelope objIEnvelope = new Envelope();

            HRMSSynlogSchema obj1 = new HRMSSynlogSchema();

            obj1.HSL_Isyncid = CommonMethods.getMaxSyncID();
            obj1.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.SETUP_ACCESSGROUP.ToString());
            // Session["User"] must hold a Dictionary<string,string> with a "Name" key. A different
            // type, a missing entry or a missing key throws here.
            obj1.HSL_sEmployee = ((Dictionary<String, String>)Session["User"])["Name"];
            obj1.HSL_spkname1 = RadGrid1.SelectedItems[0].Cells[3].Text;
            obj1.HSL_spkname2 = string.Empty;
            obj1.HSL_spkname3 = string.Empty;
            obj1.HSL_spkname4 = string.Empty;
            obj1.HSL_spkname5 = string.Empty;
            obj1.HSL_spkname6 = string.Empty;
            obj1.HSL_saction = SyncAction.D.ToString();
            obj1.HSL_syncTag = 0;
            obj1.HSL_HRMSsyncTag = 0;
            obj1.HSL_HRMSsyncMessage = string.Empty;
            obj1.HSL_Verify = "Y";
            obj1.HSL_Approve = 1;
            obj1.HSL_Reject = 0;

            objIEnvelope.SetDetail(obj1);

            objIEnvelope.SetMaster(RadGrid1.SelectedItems[0].Cells[2].Text);

            Int32 rowAffected = objIBAccessGroup.DeleteWithSyncLog(objIEnvelope);

            // Only exactly one affected row counts as success. Any other count skips the rebind
            // and shows no success message.
            if (rowAffected == 1)
            {
                this.ViewState["CurrentStatus"] = Convert.ToString(CurrentStatus.Delete);

                this.BindData();
                RadGrid1.DataBind();

                imgsuccess.Visible = true;
                imgerror.Visible = false;

                Utilities.SetMessage(lblMessage, "Record deleted succussfully.", MessageType.Success);
            }
        }

        /// <summary>
        /// Checks both text boxes for invalid characters first. Tab 0 then edits the selected row,
        /// and tab 1 inserts a new one; each path first checks its own action permission and writes
        /// a sync-log entry.
        /// </summary>
        private void SaveRecord()
        {

            Utilities.CheckInvalidCharacters(ACG_CODE.Text);
            Utilities.CheckInvalidCharacters(ACG_TITLE.Text);

            IBLAccessGroup objIBAccessGroup = (IBLAccessGroup)SetupBLFactory.GetAccessGroup();
            AccessGroupSchema objAccessGroupSchema = new AccessGroupSchema();
            HRMSSynlogSchema obj1 = new HRMSSynlogSchema();
            IEnvelope objIEnvelope = new Envelope();

            int rowAffected = 0;

            if (RadTabStrip1.SelectedIndex == 0)
            {
                if (RadGrid1.Items.Count > 0)
                {
                    if (UXUtilities.IsAuthorizedForAction(Request.QueryString["sys"], "d5c3ce43-a304-4938-9b7e-7e14b7c976d2"))
                    {
                        // The id comes positionally from cell 2 of the selected row, the same cell
                        // DeleteRecord uses.
                        objAccessGroupSchema.AccessGroupID = RadGrid1.SelectedItems[0].Cells[2].Text;

                        // Adds the prefix back in front of the typed code. For example, prefix
                        // "AG" and box text "005" save "AG005".
                        if (CodePrefixLength != Convert.ToInt32("0"))
                            objAccessGroupSchema.AccessGroupCode = CodePrefix + ACG_CODE.Text.Trim();
                        else
                            objAccessGroupSchema.AccessGroupCode = ACG_CODE.Text.Trim();

                        objAccessGroupSchema.AccessGroupTitle = ACG_TITLE.Text.Trim();

                        obj1.HSL_Isyncid = CommonMethods.getMaxSyncID();
                        obj1.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.SETUP_ACCESSGROUP.ToString());
                        obj1.HSL_sEmployee = ((Dictionary<String, String>)Session["User"])["Name"];
                        obj1.HSL_spkname1 = objAccessGroupSchema.AccessGroupCode;
                        obj1.HSL_spkname2 = string.Empty;
                        obj1.HSL_spkname3 = string.Empty;
                        obj1.HSL_spkname4 = string.Empty;
                        obj1.HSL_spkname5 = string.Empty;
                        obj1.HSL_spkname6 = string.Empty;
                        obj1.HSL_saction = SyncAction.E.ToString();
                        obj1.HSL_syncTag = 0;
                        obj1.HSL_HRMSsyncTag = 0;
                        obj1.HSL_HRMSsyncMessage = string.Empty;
                        obj1.HSL_Verify = "Y";
                        obj1.HSL_Approve = 1;
                        obj1.HSL_Reject = 0;

                        objIEnvelope.SetDetail(obj1);
                        objIEnvelope.SetMaster(objAccessGroupSchema);

                        rowAffected = objIBAccessGroup.EditWithSyncLog(objIEnvelope);

                        this.ViewState["CurrentStatus"] = Convert.ToString(CurrentStatus.Edit);
                    }
                    else
                        throw new System.Exception("Your are not authorize to update record");
                }
                else
                    throw new System.Exception("No Records to Edit");
            }
            else
            {
                if (UXUtilities.IsAuthorizedForAction(Request.QueryString["sys"], "91164d0f-d6ce-4375-acec-5c51dfbd66cc"))
                {
                    // The insert and code generation run in one transaction scope. Complete is
                    // called only when at least one row was inserted, and disposing an uncompleted
                    // scope rolls the work back.
                    using (System.Transactions.TransactionScope objTransactionScope = new System.Transactions.TransactionScope())
                    {
                        // Auto mode ignores the box and uses a freshly generated full code. Manual
                        // mode prepends CodePrefix, which is null when no prefix is configured; C#
                        // string concatenation treats null as empty, so "HR1" is saved as "HR1".
                        if (AutoTag == "true")
                            objAccessGroupSchema.AccessGroupCode = UXUtilities.GenerateCode("SETUP_ACCESSGROUP", "ACG_CODE");
                        else
                            objAccessGroupSchema.AccessGroupCode = CodePrefix + ACG_CODE.Text.Trim();
                        objAccessGroupSchema.AccessGroupTitle = ACG_TITLE.Text.Trim();

                        obj1.HSL_Isyncid = CommonMethods.getMaxSyncID();
                        obj1.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.SETUP_ACCESSGROUP.ToString());
                        obj1.HSL_sEmployee = ((Dictionary<String, String>)Session["User"])["Name"];
                        // In auto mode the box holds "Auto", so the key is always filled. For a
                        // manual entry left empty, HSL_spkname1 is not assigned.
                        if (ACG_CODE.Text.Trim() != string.Empty)
                            obj1.HSL_spkname1 = objAccessGroupSchema.AccessGroupCode;
                        obj1.HSL_spkname2 = string.Empty;
                        obj1.HSL_spkname3 = string.Empty;
                        obj1.HSL_spkname4 = string.Empty;
                        obj1.HSL_spkname5 = string.Empty;
                        obj1.HSL_spkname6 = string.Empty;
                        obj1.HSL_saction = SyncAction.A.ToString();
                        obj1.HSL_syncTag = 0;
                        obj1.HSL_HRMSsyncTag = 0;
                        obj1.HSL_HRMSsyncMessage = string.Empty;
                        obj1.HSL_Verify = "Y";
                        obj1.HSL_Approve = 1;
                        obj1.HSL_Reject = 0;

                        objIEnvelope.SetDetail(obj1);
                        objIEnvelope.SetMaster(objAccessGroupSchema);

                        rowAffected = objIBAccessGroup.InsertWithSyncLog(objIEnvelope);

                        if (rowAffected > 0)
                        {
                            objTransactionScope.Complete();
                            objTransactionScope.Dispose();
                        }

                        objTransactionScope.Dispose();
                    }

                    // Insert status makes RadGrid1_DataBound clear the form and keep the new-entry
                    // tab selected for the next add.
                    this.ViewState["CurrentStatus"] = Convert.ToString(CurrentStatus.Insert);
                }
                else
                    throw new System.Exception("Your are not authorize to add record");
            }

            // After an edit or add that affected exactly one row, the grid is rebound. When still
            // on the add tab under auto-numbering, the code box is reset to a disabled "Auto".
            if (rowAffected == 1)
            {
                this.BindData();
                RadGrid1.DataBind();

                if (RadTabStrip1.SelectedIndex == 1)
                {
                    if (AutoTag == "true")
                    {
                        ACG_CODE.Text = "Auto";
                        ACG_CODE.Enabled = false;
                        HEnabledCodeTextBox.Value = "1";
                    }
                }

                imgsuccess.Visible = true;
                imgerror.Visible = false;

                Utilities.SetMessage(lblMessage, "Record saved succussfully.", MessageType.Success);
            }
        }

        /// <summary>
        /// Both the M and S query values must parse as integers, or int.Parse throws. Both click
        /// handlers call this, on success and after errors.
        /// </summary>
        private void RefreshUrl()
        {
            UXUtilities.Refresh(SaveChanges, Delete);
            UXUtilities.ShowMenus(this.Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"]));
            UXUtilities.ShowGroups(this.Master, int.Parse(Request.QueryString["M"]));
        }

        /// <summary>
        /// Keeps the code text under auto-numbering because the caller puts "Auto" there. Only
        /// hand-typed codes are emptied.
        /// </summary>
        private void ClearFields()
        {
            if (AutoTag != "true")
                ACG_CODE.Text = string.Empty;

            ACG_TITLE.Text = string.Empty;
        }

        /// <summary>
        /// Reloads the form from the selected row. Cell 5 holds the code without the prefix and
        /// cell 3 the full stored code, matching the column choice in RadGrid1_DataBound.
        /// </summary>
        private void ResetForm()
        {
            ACG_ID.Text = RadGrid1.SelectedItems[0].Cells[2].Text;

            if (CodePrefixLength != 0)
                ACG_CODE.Text = RadGrid1.SelectedItems[0].Cells[5].Text;
            else
                ACG_CODE.Text = RadGrid1.SelectedItems[0].Cells[3].Text;

            ACG_TITLE.Text = RadGrid1.SelectedItems[0].Cells[4].Text;
        }
    }
}
