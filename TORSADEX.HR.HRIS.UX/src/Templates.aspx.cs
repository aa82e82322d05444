/*
 * Manages workflow templates. A Telerik grid lists every template, and a two-tab form either edits
 * the selected row (tab 0) or adds a new one (tab 1). The first GET fills the version and workflow
 * dropdowns and then the grid. Postbacks reach the Save and Delete handlers, which check
 * permissions through UXUtilities, call the workflow business layer, rebind and redraw the menus
 * through RefreshUrl. ViewState["CurrentStatus"] carries the last action across postbacks, and
 * RadGrid1_DataBound reads it to choose between filling the form from the first row and clearing
 * it for a new entry. Selected rows are read by fixed cell position: cell 2 for the id, cell 4 for
 * the name and cell 10 for the table name.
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
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using DataAccess = Microsoft.Practices.EnterpriseLibrary.Data;
using Microsoft.Practices.EnterpriseLibrary.Caching;
using CacheManager = Microsoft.Practices.EnterpriseLibrary.Caching.CacheManager;
using TORSADEX.HR.HRIS.UX;
using Telerik.Web.UI;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class Template : BaseClass
    {
        /// <summary>
        /// Resolved when the page object is built, giving the application's absolute root path, for
        /// example "/" or "/hr".
        /// </summary>
        string root = VirtualPathUtility.ToAbsolute("~");
        
        /// <summary>
        /// Setup runs only on the first GET. Postbacks return at once, so the control values
        /// restored from ViewState are not overwritten. Both dropdowns must be filled before
        /// BindData, because BindData picks the workflow by its title and changes the selected
        /// version item.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Page.IsPostBack)
                return;

            try
            {
                // The database object is created only so its provider type can be inspected
                // further down.
                var db = DatabaseFactory.CreateDatabase();
                // Check for Authorized Access before Viewing this page
                UXUtilities.CanView(
                   Request.QueryString["sys"],
                   "D20369DD-A888-4939-B3A9-09AB98FDF8A2", //from template screen
                   Request.QueryString.ToString());
                // Marking the status as PageLoad before any binding makes RadGrid1_DataBound fill
                // the edit tab from the first row.
                ViewState["CurrentStatus"] = CurrentStatus.PageLoad.ToString();
                OnLoad();
                GetVersios();
                GetWorkFlowType();
                BindData();
                UXUtilities.Refresh(SaveChanges, Delete);

                #region Enable_Disable_Gridview_Filter
                // A value of "0" keeps the grid's filter row collapsed. Any other value, including
                // a missing key, shows the filter menu instead.
                var GriFilter = System.Configuration.ConfigurationManager.AppSettings["GriFilter"];
                if (GriFilter == "0")
                {
                    this.RadGrid1.MasterTableView.IsFilterItemExpanded = false;
                }
                else
                {
                    this.RadGrid1.FilterMenu.Visible = true;
                }
                #endregion Enable_Disable_Gridview_Filter
                // Under the Oracle provider the name is capped at 22 characters. The name becomes
                // the table name "T_" plus the name, so the base table name is at most 24
                // characters before any numeric suffix.
                if (db.DbProviderFactory.ToString().Contains("OracleClient"))
                {
                    TMP_NAME.MaxLength = 22;
                }
            }
            catch (Exception ex)
            {
                // GetExceptionMessage may map the raw text to a friendlier message; when it
                // returns null, the raw exception text is shown instead.
                var strMessage = Utilities.GetExceptionMessage(ex.Message);
                if (strMessage != null) Utilities.SetMessage(lblMessage, strMessage, MessageType.Error);
                else Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        /// <summary>
        /// Each data row gets a link to TemplateFields.aspx carrying that row's template id and
        /// table name. The link also carries the Token entry of the Dictionary stored in
        /// Session["User"]; a missing session entry or key throws here.
        /// </summary>
        protected void RadGrid1_ItemDataBound(object source, Telerik.Web.UI.GridItemEventArgs e)
        {
            if (e.Item is GridDataItem)
            {
                GridDataItem item = (GridDataItem)e.Item;
                ImageButton lnkBtn = (ImageButton)e.Item.FindControl("lnkField");
                if (lnkBtn != null) lnkBtn.PostBackUrl = "TemplateFields.aspx?tmp_id=" + item["TMP_ID"].Text + "&tmp_name=" + item["TMP_TABLENAME"].Text + "&M=6&s=1&sys=" + ((Dictionary<string, string>)Session["User"])["Token"];
            }
        }

        /// <summary>
        /// Runs after every bind. It selects the first row and copies its id and name into TMP_ID
        /// and HName. After PageLoad, Delete or Edit, the edit tab is filled from that row. Any
        /// other status, such as Insert set by SaveRecord, switches to the add tab with a blank
        /// name and placeholder version.
        /// </summary>
        protected void RadGrid1_DataBound(object sender, EventArgs e)
        {
            if (RadGrid1.Items.Count > 0)
            {
                GridDataItem dataitem = RadGrid1.Items[0];
                RadGrid1.Items[0].Selected = true;
                TMP_ID.Text = dataitem["TMP_ID"].Text;
                HName.Value = dataitem["TMP_NAME"].Text;
                if (ViewState["CurrentStatus"].ToString() == CurrentStatus.PageLoad.ToString() || ViewState["CurrentStatus"].ToString() == CurrentStatus.Delete.ToString() || ViewState["CurrentStatus"].ToString() == CurrentStatus.Edit.ToString())
                {
                    RadTabStrip1.Tabs[0].Selected = true;
                    // The version is reset to the placeholder before the row's own version value
                    // is applied.
                    TMP_VERSION.SelectedValue = "0";
                    TMP_NAME.Text = dataitem["TMP_NAME"].Text;
                    TMP_VERSION.SelectedValue = dataitem["TMP_VERSION"].Text;
                    if (dataitem["TMP_ACTIVE"].Text == "Y") TMP_ACTIVE.Checked = true;
                    else TMP_ACTIVE.Checked = false;

                    if (dataitem["TMP_AttachEvidence "].Text == "1") TMP_AttachEvidence.Checked = true;
                    else TMP_AttachEvidence.Checked = false;

                    if (dataitem["chk_Printform "].Text == "1") chk_Printform.Checked = true;
                    else chk_Printform.Checked = false;

                    CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
                }
                else
                {
                    RadTabStrip1.Tabs[1].Selected = true;
                    TMP_NAME.Text = string.Empty;
                    TMP_VERSION.SelectedIndex = 0;
                    CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
                }

            }
        }

        /// <summary>
        /// The grid raises this event whenever it needs data again, for example on paging, sorting
        /// or filtering. It rebinds, clears any old message and returns to the edit tab while that
        /// tab is enabled.
        /// </summary>
        protected void RadGrid1_NeedDataSource(object source, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
        {
            BindData();
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", MessageType.Success);
            if (RadTabStrip1.Tabs[0].Enabled)
            {
                RadTabStrip1.SelectedIndex = 0;
                CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
            }
        }

        /// <summary>
        /// Deleting needs at least one grid row and delete permission. CheckTableExist is called
        /// with the selected row's table name; if it returns rows, the template is refused with an
        /// exception.
        /// </summary>
        protected void Delete_Click(object sender, EventArgs e)
        {
            // Declared outside the try so the catch block can see whether the permission check
            // passed before the failure.
            bool canDelete = false;
            try
            {
                if (RadGrid1.Items.Count > 0)
                {
                    // Check for Authorized action before database update
                    canDelete = UXUtilities.IsAuthorizedForAction(Request.QueryString["sys"], "EEDB8133-FFA4-49D6-887C-813A3ECADD02");
                    if (canDelete)
                    {
                        IBLCreateTemplateRequest iblentity = WFBLFactory.GetCreateTemplateRequest();
                        // Cell 10 of the selected row is read as the template's table name.
                        string tableName = ((TableRow)RadGrid1.SelectedItems[0]).Cells[10].Text;
                        DataSet ds = (DataSet)iblentity.CheckTableExist(tableName).GetMaster();

                        if (ds.Tables[0].Rows.Count > 0)
                            throw new Exception("This Template can not delete because it has a request");

                        // When the check succeeds with no rows, the template is deleted here;
                        // when the check throws, the catch block below decides.
                        DeleteRecord();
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
                // The result of GetExceptionMessageFoExitsTable decides the path. When it returns
                // 0 and permission was granted, the record is deleted anyway. Any other result
                // shows the mapped or raw message. Both paths end with RefreshUrl.
                int exp = Utilities.GetExceptionMessageFoExitsTable(ex.Message);
                if (exp == 0 && canDelete)
                    DeleteRecord();
                else
                {
                    var strMessage = Utilities.GetExceptionMessage(ex.Message);
                    if (strMessage != null) Utilities.SetMessage(lblMessage, strMessage, MessageType.Error);
                    else Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                }
                RefreshUrl();
            }
        }

        /// <summary>
        /// canEdit is true only on the edit tab with update permission. It is computed before
        /// SaveRecord so the catch block still has it if SaveRecord throws.
        /// </summary>
        protected void SaveChanges_Click(object sender, EventArgs e)
        {
            bool canEdit = false;
            try
            {
                // This is the same permission id that SaveRecord checks again in edit mode.
                canEdit = RadTabStrip1.SelectedIndex == 0 && UXUtilities.IsAuthorizedForAction(Request.QueryString["sys"], "A870BA16-E177-4B16-AFE0-3826D458D516");
                SaveRecord();
                RefreshUrl();
                BindData();
                
            }
            catch (Exception ex)
            {
                // On the add tab, a failure keeps the add buttons and shows the error. On the edit
                // tab, the detail buttons are restored first.
                if (RadTabStrip1.SelectedIndex == 1)
                {
                    CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
                    var strMessage = Utilities.GetExceptionMessage(ex.Message);
                    if (strMessage != null) Utilities.SetMessage(lblMessage, strMessage, MessageType.Error);
                    else Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                }
                else
                    CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);

                if (RadTabStrip1.SelectedIndex == 0)
                {
                    if (RadGrid1.Items.Count > 0)
                    {
                        // On the edit tab with rows present, a 0 from
                        // GetExceptionMessageFoExitsTable together with canEdit retries the update
                        // through EditTemplate, which also rewrites the table name. Other results
                        // show the error.
                        int exp = Utilities.GetExceptionMessageFoExitsTable(ex.Message);
                        if (exp == 0 && canEdit)
                            EditTemplate();
                        else
                        {
                            var strMessage = Utilities.GetExceptionMessage(ex.Message);
                            if (strMessage != null) Utilities.SetMessage(lblMessage, strMessage, MessageType.Error);
                            else Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                            imgerror.Visible = true;
                            imgsuccess.Visible = false;
                        }
                    }
                    else
                    {
                        var strMessage = Utilities.GetExceptionMessage(ex.Message);
                        if (strMessage != null) Utilities.SetMessage(lblMessage, strMessage, MessageType.Error);
                        else Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                        imgerror.Visible = true;
                        imgsuccess.Visible = false;
                    }
                }
                RefreshUrl();
            }
        }

        #region "Methods"
        /// <summary>
        /// Sets the template DataSet as the grid's data source; the grid binds it later through
        /// DataBind or NeedDataSource. With no templates, the edit tab is disabled and the add tab
        /// is forced. Otherwise the form is filled from the first row.
        /// </summary>
        private void BindData()
        {
            IBLWFTemplate security = WFBLFactory.GetWFTemplate();
            IEnvelope envelope = new Envelope();

            DataSet dstemplate = (DataSet)security.GetAllTemplate().GetMaster();
            RadGrid1.DataSource = dstemplate;

            if (dstemplate.Tables[0].Rows.Count == 0)
            {
                RadTabStrip1.Tabs[0].Enabled = false;
                RadTabStrip1.Tabs[1].Selected = true;
                CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
            }
            else
            {
                // Adds a display column. TMP_ACTIVE "Y" maps to "Yes", and every other value,
                // including null, maps to "No".
                dstemplate.Tables[0].Columns.Add("TemplateActive");
                foreach (DataRow dr in dstemplate.Tables[0].Rows)
                {
                    if (dr["TMP_ACTIVE"].ToString() == "Y")
                    {
                        dr["TemplateActive"] = "Yes";
                    }
                    else
                    {
                        dr["TemplateActive"] = "No";
                    }
                }

                // FindByText returns null when no workflow has that title, so IndexOf gives -1 and
                // the dropdown selection is cleared.
                TMP_WF_ID.SelectedIndex = TMP_WF_ID.Items.IndexOf(TMP_WF_ID.Items.FindByText(dstemplate.Tables[0].Rows[0]["WF_TITLE"].ToString()));
                TMP_NAME.Text = dstemplate.Tables[0].Rows[0]["TMP_NAME"].ToString();
                TMP_VERSION.SelectedItem.Text = dstemplate.Tables[0].Rows[0]["TMP_VERSION"].ToString();

                if (dstemplate.Tables[0].Rows[0]["TMP_ACTIVE"].ToString() == "Y") TMP_ACTIVE.Checked = true;
                else TMP_ACTIVE.Checked = false;

                // Each flag column is treated as set only when it holds exactly "1".
                if (dstemplate.Tables[0].Rows[0]["TMP_EVIDENCE_TAG"].ToString() == "1") TMP_AttachEvidence.Checked = true;
                else TMP_AttachEvidence.Checked = false;

                if (dstemplate.Tables[0].Rows[0]["TMP_REQUIRE_DETAIL_EXP"].ToString() == "1") TMP_REQUIRE_DETAIL_EXP.Checked = true;
                else TMP_REQUIRE_DETAIL_EXP.Checked = false;
                                
                if (dstemplate.Tables[0].Rows[0]["TMP_PRINT_TAG"].ToString() == "1") chk_Printform.Checked = true;
                else chk_Printform.Checked = false;

                RadTabStrip1.Tabs[0].Enabled = true;
                RadTabStrip1.Tabs[0].Selected = true;
                CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
            }
        }

        /// <summary>
        /// Sets the master page's title and content column, then draws the menus for module 6. The
        /// S query value must be present and numeric, or the parse throws.
        /// </summary>
        private void OnLoad()
        {
            HtmlGenericControl contenttitle = (HtmlGenericControl)Master.FindControl("contenttitle");
            contenttitle.InnerText = "Templates";


            HtmlGenericControl contentcolumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
            contentcolumn.Visible = true;
            //Bind Menu
            UXUtilities.ShowMenus(Master, 6,
                int.Parse(Request.QueryString["S"].ToString()), 0);
            //Bind Group Menu
            UXUtilities.ShowGroups(Master, 6);

            Utilities.SetMessage(lblMessage, "", MessageType.Success);
            // Row 0 is preselected so the grid starts with a selected item.
            RadGrid1.SelectedIndexes.Add(0);
        }

        /// <summary>
        /// DataBind replaces the list items, so the "Please Select" placeholder with value "0" is
        /// inserted afterwards to keep it at index 0.
        /// </summary>
        private void GetVersios()
        {
            TMP_VERSION.Items.Clear();
            IBLWFTemplate system = WFBLFactory.GetWFTemplate();
            IEnvelope envelope = new Envelope();

            DataSet dsType = (DataSet)system.GetAllVersions().GetMaster();
            TMP_VERSION.DataSource = dsType.Tables[0];
            TMP_VERSION.DataTextField = "VER_TITLE";
            TMP_VERSION.DataValueField = "VER_ID";
            TMP_VERSION.DataBind();
            TMP_VERSION.Items.Insert(0, new ListItem("Please Select", "0"));
        }
        private void GetWorkFlowType()
        {
            TMP_WF_ID.Items.Clear();
            IBLWF system = WFBLFactory.GetWF();
            IEnvelope envelope = new Envelope();

            // Workflows are fetched for a comma-separated list of entity ids, passed as one
            // string.
            DataSet dsType = (DataSet)system.GetWFByEntityID("3,5,6,9").GetMaster();
            TMP_WF_ID.DataSource = dsType.Tables[0];
            TMP_WF_ID.DataTextField = "WF_TITLE";
            TMP_WF_ID.DataValueField = "WF_ID";
            TMP_WF_ID.DataBind();
            TMP_WF_ID.Items.Insert(0, new ListItem("Please Select", "0"));
        }
        /// <summary>
        /// The selected row's id is sent to RemoveTemplateAndAllDetail. Only a result of 1 counts
        /// as success. Any other result leaves the page and message unchanged.
        /// </summary>
        private void DeleteRecord()
        {
            IBLWFTemplate security = WFBLFactory.GetWFTemplate();
            IEnvelope envelope = new Envelope();

            envelope.SetMaster(((TableRow)RadGrid1.SelectedItems[0]).Cells[2].Text);// Get seleted row tmp id
            int result = security.RemoveTemplateAndAllDetail(envelope);
            if (result == 1)
            {
                // Setting Delete before the rebind makes RadGrid1_DataBound refill the edit tab
                // from the new first row.
                ViewState["CurrentStatus"] = CurrentStatus.Delete.ToString();
                GetWorkFlowType();
                BindData();
                RadGrid1.DataBind();
                imgsuccess.Visible = true;
                imgerror.Visible = false;
                Utilities.SetMessage(lblMessage, "Record deleted Successfully.", MessageType.Success);

                // If rows remain, the form takes the selected row's id and name; if the grid is
                // now empty, the fields are cleared.
                if (RadGrid1.Items.Count > 0)
                    ResetForm();
                else
                    ClearFields();
            }
        }
        /// <summary>
        /// Branches on the active tab. Edit mode needs rows and update permission, and it calls
        /// Edit only when CheckTableExist returns rows for the selected table. When it returns
        /// none, result stays 0 and nothing is reported. The no-rows and no-permission cases throw,
        /// and SaveChanges_Click handles them.
        /// </summary>
        private void SaveRecord()
        {
            Utilities.CheckSpecialCharacters(TMP_NAME.Text);
            IBLWFTemplate security = WFBLFactory.GetWFTemplate();
            WFTemplateSchema SchemaWFTemplate = new WFTemplateSchema();
            IEnvelope envelope = new Envelope();
            int result = 0;

            if (RadTabStrip1.SelectedIndex == 0)
            {
                // Edit Mode
                if (RadGrid1.Items.Count > 0)
                {
                    if (UXUtilities.IsAuthorizedForAction(Request.QueryString["sys"], "A870BA16-E177-4B16-AFE0-3826D458D516"))
                    {
                        IBLCreateTemplateRequest iblentity = WFBLFactory.GetCreateTemplateRequest();
                        string tableName = ((TableRow)RadGrid1.SelectedItems[0]).Cells[10].Text;
                        DataSet ds = (DataSet)iblentity.CheckTableExist(tableName).GetMaster();

                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            Utilities.CheckInvalidCharacters(TMP_NAME.Text);
                            // In edit mode the placeholder, index 0 with value "0", is also sent.
                            // The insert path sets WFID only for index above 0.
                            if (TMP_WF_ID.SelectedIndex >= 0) SchemaWFTemplate.WFID = TMP_WF_ID.SelectedValue;
                            SchemaWFTemplate.WFTemplateName = TMP_NAME.Text.Trim();
                            SchemaWFTemplate.WFTemplateVersion = TMP_VERSION.SelectedValue;
                            if (TMP_ACTIVE.Checked) SchemaWFTemplate.WFTemplateActive = "Y";
                            else SchemaWFTemplate.WFTemplateActive = "N";
                            SchemaWFTemplate.WFTemplateID = ((TableRow)RadGrid1.SelectedItems[0]).Cells[2].Text;

                            if (TMP_AttachEvidence.Checked) SchemaWFTemplate.WFTemplateAttachevidence = "1";
                            else SchemaWFTemplate.WFTemplateAttachevidence = "0";

                            if (chk_Printform.Checked) SchemaWFTemplate.WFTemplatePrint = "1";
                            else SchemaWFTemplate.WFTemplatePrint = "0";

                            SchemaWFTemplate.WFTemplateID = ((TableRow)RadGrid1.SelectedItems[0]).Cells[2].Text;

                            SchemaWFTemplate.DetailExpenseTag = 0;

                            envelope.SetMaster(SchemaWFTemplate);

                            result = security.Edit(envelope);
                        }
                    }
                    else
                        throw new Exception("Your are not authorize to update record");
                }
                else
                    throw new Exception("No Records to Edit");
            }
            else
            {
                // Check for Authorized action before database update
                if (UXUtilities.IsAuthorizedForAction(Request.QueryString["sys"], "E684CB29-09B4-49A5-ADE8-F09419FFC1D5"))
                {
                    string TableName = string.Empty;

                    // The table name is built from the typed name, for example "Leave Request"
                    // becomes "T_LEAVE_REQUEST".
                    TableName = "T_" + TMP_NAME.Text.Replace(" ", "_").ToUpper(); ;
                    DataSet ds = (DataSet)security.CheckTemplateTableExist(TableName).GetMaster();
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        string newValue = string.Empty;
                        // A positive NEWVALUE gets a suffix of NEWVALUE plus 1, so 2 gives
                        // "T_LEAVE_REQUEST3". Zero or a negative value keeps the base name. A
                        // DBNull value makes Convert.ToInt32 throw.
                        int NewIndex = Convert.ToInt32(ds.Tables[0].Rows[0]["NEWVALUE"]);
                        if (NewIndex > 0)
                        {
                            NewIndex = NewIndex + 1;
                            newValue = "T_" + TMP_NAME.Text.Replace(" ", "_").ToUpper() + NewIndex.ToString();
                            SchemaWFTemplate.WFTemplateTableName = newValue;
                        }
                        else
                        {
                            SchemaWFTemplate.WFTemplateTableName = "T_" + TMP_NAME.Text.Replace(" ", "_").ToUpper();
                        }
                    }
                    else
                    {
                        SchemaWFTemplate.WFTemplateTableName = "T_" + TMP_NAME.Text.Replace(" ", "_").ToUpper();
                    }

                    if (TMP_WF_ID.SelectedIndex > 0) SchemaWFTemplate.WFID = TMP_WF_ID.SelectedValue;
                    SchemaWFTemplate.WFTemplateName = TMP_NAME.Text.Trim();
                    SchemaWFTemplate.WFTemplateVersion = TMP_VERSION.SelectedValue;
                    if (TMP_ACTIVE.Checked) SchemaWFTemplate.WFTemplateActive = "Y";
                    else SchemaWFTemplate.WFTemplateActive = "N";

                    if (TMP_AttachEvidence.Checked) SchemaWFTemplate.WFTemplateAttachevidence = "1";
                    else SchemaWFTemplate.WFTemplateAttachevidence = "0";

                    if (chk_Printform.Checked) SchemaWFTemplate.WFTemplatePrint = "1";
                    else SchemaWFTemplate.WFTemplatePrint = "0";

                    SchemaWFTemplate.DetailExpenseTag = 0;

                    envelope.SetMaster(SchemaWFTemplate);
                    result = security.Insert(envelope);
                    // Insert is recorded whatever the result, so the next DataBound switches the
                    // form to the add tab with a blank name.
                    ViewState["CurrentStatus"] = CurrentStatus.Insert.ToString();
                }
                else
                    throw new Exception("Your are not authorize to add record");
            }
            // Only a result of 1 rebinds and shows the success message; any other value leaves the
            // page silent.
            if (result == 1)
            {
                BindData();
                RadGrid1.DataBind();
                imgsuccess.Visible = true;
                imgerror.Visible = false;
                Utilities.SetMessage(lblMessage, "Record saved Successfully.", MessageType.Success);
            }
        }

        /// <summary>
        /// Called only from the SaveChanges_Click catch path. It builds the same fields as the edit
        /// branch of SaveRecord, but also recomputes the table name from the current name, with no
        /// numeric suffix and no table lookup. It saves through EditTemplateWithTableName.
        /// </summary>
        private void EditTemplate()
        {
            Utilities.CheckInvalidCharacters(TMP_NAME.Text);
            IBLWFTemplate security = WFBLFactory.GetWFTemplate();
            WFTemplateSchema SchemaWFTemplate = new WFTemplateSchema();
            IEnvelope envelope = new Envelope();
            int result = 0;
            string new_tableName = string.Empty;
            // For example, "Leave Request" gives "T_LEAVE_REQUEST".
            new_tableName = "T_" + TMP_NAME.Text.Replace(" ", "_").ToUpper();

            if (TMP_WF_ID.SelectedIndex > 0) SchemaWFTemplate.WFID = TMP_WF_ID.SelectedValue;
            SchemaWFTemplate.WFTemplateName = TMP_NAME.Text.Trim();
            SchemaWFTemplate.WFTemplateTableName = new_tableName;
            SchemaWFTemplate.WFTemplateVersion = TMP_VERSION.SelectedValue;
            if (TMP_ACTIVE.Checked) SchemaWFTemplate.WFTemplateActive = "Y";
            else SchemaWFTemplate.WFTemplateActive = "N";
            SchemaWFTemplate.WFTemplateID = ((TableRow)RadGrid1.SelectedItems[0]).Cells[2].Text;

            if (TMP_AttachEvidence.Checked) SchemaWFTemplate.WFTemplateAttachevidence = "1";
            else SchemaWFTemplate.WFTemplateAttachevidence = "0";

            if (chk_Printform.Checked) SchemaWFTemplate.WFTemplatePrint = "1";
            else SchemaWFTemplate.WFTemplatePrint = "0";

            SchemaWFTemplate.WFTemplateID = ((TableRow)RadGrid1.SelectedItems[0]).Cells[2].Text;

            SchemaWFTemplate.DetailExpenseTag = 0;


            envelope.SetMaster(SchemaWFTemplate);

            result = security.EditTemplateWithTableName(envelope);

            if (result == 1)
            {
                BindData();
                RadGrid1.DataBind();
                imgsuccess.Visible = true;
                imgerror.Visible = false;
                Utilities.SetMessage(lblMessage, "Record saved Successfully.", MessageType.Success);
            }
        }

        /// <summary>
        /// Redraws the menus from the M and S query values. Both must be present and numeric, or
        /// int.Parse throws; when this runs inside a catch block, that exception escapes the
        /// handler.
        /// </summary>
        private void RefreshUrl()
        {
            UXUtilities.Refresh(SaveChanges, Delete);
            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"]));
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));
        }

        /// <summary>
        /// Index 0 in both lists is the "Please Select" placeholder inserted when they are filled.
        /// </summary>
        private void ClearFields()
        {
            TMP_NAME.Text = string.Empty;
            TMP_VERSION.SelectedIndex = 0;
            TMP_WF_ID.SelectedIndex = 0;
        }
        /// <summary>
        /// Takes the id from cell 2 and the name from cell 4 of the selected row, so the grid must
        /// have a selected item.
        /// </summary>
        private void ResetForm()
        {
            TMP_ID.Text = ((TableRow)RadGrid1.SelectedItems[0]).Cells[2].Text;
            TMP_NAME.Text = ((TableRow)RadGrid1.SelectedItems[0]).Cells[4].Text;
        }
        #endregion
    }
}
