/*
 * Runs a page for keeping HTML document templates within a chosen report group. A dropdown picks
 * the group, a grid lists that group's templates, and a two-tab form edits the selected template
 * or enters a new one. On first load the page fills the group and module dropdowns and then loads
 * the grid for the selected group; later postbacks go to handlers that save, delete or reload. The
 * selected tab index decides the save path: tab 0 updates an existing template and tab 1 inserts a
 * new one. lblTemplateID carries the current template id between grid selection, save and delete,
 * and the chosen upload control is kept in session across postbacks.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.CORE;
using System.Data;
using System.Configuration;
using TORSADEX.HR.HRIS.CORESPONDENCE.CORE;
using TORSADEX.HR.HRIS.ESS.DATA;


namespace TORSADEX.HR.HRIS.UX.csp
{
    public partial class ReportTemplate : BaseClass
    {
        /// <summary>
        /// Read once per page instance. Values "1" to "4" choose both the dropdown text layout and
        /// the sort key in PopulateReportGroupDropdown and PopulateModule.
        /// </summary>
        private string _ddlSortOrder = ConfigurationManager.AppSettings["DropDownSortingOrder"];
        /// <summary>
        /// Application root as an absolute virtual path, resolved when the page instance is
        /// constructed.
        /// </summary>
        string root = System.Web.VirtualPathUtility.ToAbsolute("~");
        
        protected void Page_Load(object sender, EventArgs e)
        {
            // On every request both status images are hidden and the message is reset to a blank
            // information text. A result from an earlier request therefore does not linger, and
            // any handler that runs later in the page lifecycle sets its own status.
            imgerror.Visible = false;
            imgsuccess.Visible = false;
            lblMessage.Visible = true;
            Utilities.SetMessage(lblMessage, " ", MessageType.Information);

            if (!IsPostBack)
            {
                // Binds the upload control's change event to the client-side UploadFile function,
                // so picking a file can trigger a postback.
                txtFileUpload.Attributes["onchange"] = "UploadFile(this)";
                // Clears any upload kept from an earlier visit, so a fresh page starts with no
                // file remembered.
                Session["FileUpload1"] = null;
                // Passes the sys query value, a fixed page identifier and the whole query string
                // to UXUtilities.CanView before any data is loaded.
                UXUtilities.CanView(Request.QueryString["sys"], "aef663eb-df63-462e-8fde-1dfc45b8c9fe", Request.QueryString.ToString());
                // ShowMenue parses the S query value with int.Parse, so a request without S throws
                // here.
                ShowMenue();
                // The dropdowns must be filled before LoadTemplateGrid, because the grid query
                // reads ddlReportGroup.SelectedValue.
                PopulateReportGroupDropdown();
                PopulateModule();
                PopulateModuleComponent();
                try
                {
                    // Lets a return link, such as the one built in grdTemplate_ItemDataBound,
                    // preselect its group through rg. Any failure to apply the value is swallowed,
                    // and the "Please Select" choice stays.
                    if (Request.QueryString["rg"] != null)
                        ddlReportGroup.SelectedValue = Request.QueryString["rg"];
                }
                catch (Exception ex)
                { }

                // Loads the grid for whichever group ended up selected. With the placeholder "0"
                // that is group 0.
                LoadTemplateGrid();
                UXUtilities.Refresh(new LinkButton[] { btnSaveTemplate, btnDeleteTemplate });


                //--------------Setting the settings button  according to the appsetting key-----------

                string GridFilter = System.Configuration.ConfigurationManager.AppSettings["GriFilter"];
                // Reads the key "GriFilter". Only the exact value "0" collapses the filter row;
                // any other value, including a missing key (null), shows the filter menu instead.
                if (GridFilter == "0")
                {
                    grdTemplate.MasterTableView.IsFilterItemExpanded = false;
                }
                else
                {
                    grdTemplate.FilterMenu.Visible = true;
                }
            }
            else
            {
                // Every postback starts with the placeholder label; the branches below replace it
                // when a file is known.
                lblfilename.Text = "No file chosen";
                // Request.Params under postEventSourceID names the control that raised the
                // postback. When it is the group dropdown, the kept upload is dropped, so a file
                // chosen for one group is not carried into another.
                if (Request.Params[postEventSourceID] != null)
                {
                    if (Request.Params[postEventSourceID].ToString().Contains("ddlReportGroup"))
                    {
                        Session["FileUpload1"] = null;
                    }
                }
                // Three cases follow. A new file with nothing stored is stored. No new file but a
                // stored one puts the stored control back in place of this request's empty one. A
                // new file with one already stored replaces the stored one. In each case the label
                // shows the file name.
                if (Session["FileUpload1"] == null && txtFileUpload.HasFile)
                {
                    Session["FileUpload1"] = txtFileUpload;
                    lblfilename.Text = txtFileUpload.FileName;
                }
                else if (Session["FileUpload1"] != null && !txtFileUpload.HasFile)
                {
                    txtFileUpload = ((FileUpload)Session["FileUpload1"]);
                    lblfilename.Text = txtFileUpload.FileName;
                }
                else if (txtFileUpload.HasFile)
                {
                    Session["FileUpload1"] = txtFileUpload;
                    lblfilename.Text = txtFileUpload.FileName;
                }
            }
        }
        private void ShowMenue()
        {
            // Sets the page heading and shows the content column on the master page. The lookups
            // cast whatever FindControl returns without a null check.
            HtmlGenericControl shtPageTitle = (HtmlGenericControl)Master.FindControl("contenttitle");
            shtPageTitle.InnerText = "Configure Document Templates";

            HtmlGenericControl idContentColumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
            idContentColumn.Visible = true;

            // Uses the fixed value 4 with the S query value. RefreshUrl makes the same calls but
            // takes the M query value instead of 4.
            UXUtilities.ShowMenus(Master, 4, int.Parse(Request.QueryString["S"].ToString()), 1);
            UXUtilities.ShowGroups(Master, 4);
        }
        /// <summary>
        /// Fetches the templates of the selected group, sets the tabs from the row count, adds a
        /// boolean isActive column and binds the grid. Any exception ends up as an error message of
        /// at most 60 characters instead of propagating.
        /// </summary>
        private void LoadTemplateGrid()
        {
            try 
            {
                IBLReportTemplate _ibl = CORESPONDENCE.BUSINESSLOGIC.CorespondenceBLFactory.GetReportTemplate();
                // Convert.ToInt16 on the dropdown value throws for non-numeric text or values
                // above 32767; the catch below reports it.
                DataSet dsAll = _ibl.GetTemplateByGroupID(Convert.ToInt16(ddlReportGroup.SelectedValue.ToString())).GetMaster() as DataSet;

                // With no templates there is nothing to edit, so the edit tab is disabled and the
                // add-new tab is selected. Otherwise the edit tab is enabled and selected.
                if (dsAll.Tables[0].Rows.Count == 0)
                {
                    tabTemplate.Tabs[0].Enabled = false;
                    tabTemplate.Tabs[1].Selected = true;
                    CommonMethods.SetAddNewButtons(btnSaveTemplate, imgdelete1, imgedit);
                }
                else
                {
                    tabTemplate.Tabs[0].Enabled = true;
                    tabTemplate.Tabs[0].Selected = true;
                    CommonMethods.SetDetailButtons(btnSaveTemplate, imgdelete1, imgedit);
                }

                // The grid uses a real boolean here, while the data holds Tmplt_Active as a value
                // compared against "1". For example, "1" becomes true, while "0" or DBNull (whose
                // ToString is empty) becomes false.
                dsAll.Tables[0].Columns.Add("isActive", Type.GetType("System.Boolean"));
                for (int i = 0; i < dsAll.Tables[0].Rows.Count; i++)
                {
                    if (dsAll.Tables[0].Rows[i]["Tmplt_Active"].ToString() == "1")
                        dsAll.Tables[0].Rows[i]["isActive"] = true;
                    else
                        dsAll.Tables[0].Rows[i]["isActive"] = false;
                }

                grdTemplate.DataSource = dsAll;
                grdTemplate.DataBind();

                // Marks the first row selected so it matches the form that the caller loads for
                // Items[0].
                if (grdTemplate.Items.Count > 0)
                {
                    grdTemplate.Items[0].Selected = true;
                }
            }
            catch(Exception ex)
            {
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                // Messages are cut to 60 characters. For example, a 75-character message shows
                // only its first 60. The length test uses the trimmed text, but the cut applies to
                // the untrimmed message.
                if (ex.Message.Trim().ToString().Length < 60)
                    Utilities.SetMessage(lblMessage, ex.Message.ToString(), MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message.Substring(0, 60), MessageType.Error);
            }
        }
        /// <summary>
        /// Fills the report group dropdown from every group record (RecordStatus.All), formatting
        /// and sorting according to _ddlSortOrder.
        /// </summary>
        private void PopulateReportGroupDropdown()
        {
            IBLReportGroup _ibl =  CORESPONDENCE.BUSINESSLOGIC.CorespondenceBLFactory.GetReportGroup() as IBLReportGroup;
            IEnvelope _env = new Envelope();

            DataSet ds = _ibl.GetAll(RecordStatus.All).GetMaster() as DataSet;

            // Adds a computed DataColumn whose expression the DataTable evaluates for each row.
            // With "1" or "2", code HR01 and title Letters show as "(HR01) Letters"; with "3" or
            // "4" they show as "Letters (HR01)".
            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                ds.Tables[0].Columns.Add("Desc", typeof(string), "'('+RptGrp_CODE+')' + ' ' + RptGrp_Title");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                ds.Tables[0].Columns.Add("Desc", typeof(string), "RptGrp_Title + ' ' + '('+RptGrp_CODE+')'");


            DataView dv = new DataView();
            dv.Table = ds.Tables[0];
            // "1" and "4" sort by code, "2" and "3" sort by title. So "1" gives code-first text
            // sorted by code, and "3" gives title-first text sorted by title.
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                dv.Sort = "RptGrp_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                dv.Sort = "RptGrp_Title";

            ddlReportGroup.DataTextField = "Desc";
            ddlReportGroup.DataValueField = "RptGrp_Id";
            ddlReportGroup.DataSource = dv;
            ddlReportGroup.DataBind();

            // The "Please Select" item with value "0" is added only when groups exist. Save and
            // delete treat "0" as no group chosen.
            if (ds.Tables[0].Rows.Count > 0)
            {
                RadComboBoxItem _cmbItem = new RadComboBoxItem();
                _cmbItem.Text = "Please Select";
                _cmbItem.Value = "0";
                this.ddlReportGroup.Items.Insert(0, _cmbItem);

                ddlReportGroup.SelectedValue = "0";
            }
        }
        /// <summary>
        /// Fills the module dropdown using the same text and sort rules as the group dropdown, with
        /// no placeholder item, so the first module in sort order starts selected.
        /// </summary>
        private void PopulateModule()
        {
            IBLReportTemplate _ibl = CORESPONDENCE.BUSINESSLOGIC.CorespondenceBLFactory.GetReportTemplate();
            DataSet ds = _ibl.GetModule().GetMaster() as DataSet;

            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                ds.Tables[0].Columns.Add("Desc", typeof(string), "'('+Module_CODE+')' + ' ' + Module_Title");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                ds.Tables[0].Columns.Add("Desc", typeof(string), "Module_Title + ' ' + '('+Module_CODE+')'");

            DataView dv = new DataView();
            dv.Table = ds.Tables[0];
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                dv.Sort = "Module_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                dv.Sort = "Module_Title";

            ddlModule.DataSource = dv;
            ddlModule.DataTextField = "Desc";
            ddlModule.DataValueField = "Module_Id";
            ddlModule.DataBind();

        }
        private void PopulateModuleComponent()
        {
             
        }
        /// <summary>
        /// Puts the form back to new-template defaults: document number length 8, prefix "HR",
        /// active and padding on, manual entry off, and general correspondence as the letter type.
        /// The Individual/Batch radios are left as they were.
        /// </summary>
        private void ResetForm()
        {
            txtCode.Text = "";
            txtDocNoLength.Text = "8";
            txtPrefix.Text = "HR";
            txtRemarks.Text = "";
            txtTitle.Text = "";
            chkActive.Checked = true;
            chkAllowPadding.Checked = true;
            chkManualEntry.Checked = false;
            rbtnGeneralCorrespondence.Checked = true;
            rbtnApplicationLetter.Checked = false;
            rbtnExplanationLetter.Checked = false;
            rbtnWarningLetter.Checked = false;
        }
        /// <summary>
        /// Returns 0 after setting an error message when validation fails. Otherwise it returns the
        /// business layer's Edit or Insert result, which the caller treats as success when above 0.
        /// Checks run in this order: code, title, file present, file extension, remarks length.
        /// Only the first failure is reported.
        /// </summary>
        private int SaveTemplate()
        {
            int result = 0;
            IBLReportTemplate _ibl = CORESPONDENCE.BUSINESSLOGIC.CorespondenceBLFactory.GetReportTemplate();
            CORESPONDENCE.CORE.ReportTemplateSchema _schema = new CORESPONDENCE.CORE.ReportTemplateSchema();
            IEnvelope _env = new Envelope();

            if (txtFileUpload.HasFile)
            {
                // Stores the current upload under the key "fileUpload". This is a different key
                // from the "FileUpload1" entry that Page_Load maintains.
                Session["fileUpload"] = txtFileUpload;
                txtFileUpload = ((FileUpload)Session["fileUpload"]);
            }
            if (txtCode.Text  == null ||  txtCode.Text.Trim().ToString()=="")
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, "Please! enter code.", MessageType.Error);
                return 0;
            }
            if (txtTitle.Text == null || txtTitle.Text.Trim().ToString()=="")
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, "Please! enter title.", MessageType.Error);
                return 0;
            }
            else if (!txtFileUpload.HasFile)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, "Please! Select valid html file.", MessageType.Error);
                return 0;
            }
            else
            {
                // The extension test is case-sensitive. For example, "offer.html" passes, while
                // "offer.HTML" falls to the error branch.
                if (txtFileUpload.FileName.EndsWith(".htm") || txtFileUpload.FileName.EndsWith(".html"))
                {
                    
                }
                else
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    Utilities.SetMessage(lblMessage, "Invalid file format, please select only html file", MessageType.Error);
                    return 0;
                }

                // The limit applies to the trimmed remarks: 100 characters pass and 101 are
                // rejected. Leading and trailing spaces are still stored, because the untrimmed
                // text is saved.
                if (txtRemarks.Text.Trim().Length > 100)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    Utilities.SetMessage(lblMessage, "Remarks length should not be greater than 100", MessageType.Error);
                    return 0;
                }

                _schema.Code = txtCode.Text.ToString();
                _schema.Title = txtTitle.Text.ToString();

                string strFilename = txtFileUpload.FileName;
                // Server.MapPath resolves "..\HTMLDOCS" relative to this page's folder, and the
                // file is written there under the client-supplied name. The schema receives that
                // physical path.
                string strPath = Server.MapPath("..\\HTMLDOCS") + "\\" + strFilename;
                txtFileUpload.PostedFile.SaveAs(strPath);
                _schema.TemplateFileAddress = strPath;
                //------------------- Saving the same file in string format in htmldocs field of database table--------
                System.IO.StreamReader sr = new System.IO.StreamReader(strPath, System.Text.Encoding.Default);
                string f = sr.ReadToEnd();
                _schema.Document = f;
                sr.Close();

                if (chkActive.Checked)
                {
                    _schema.Active = 1;
                }
                else
                {
                    _schema.Active = 0;
                }

                if (chkAllowPadding.Checked)
                {
                    _schema.AllowPadding = 1;
                }
                else
                {
                    _schema.AllowPadding = 0;
                }

                if (chkManualEntry.Checked)
                {
                    _schema.IsManualEntry = 1;
                }
                else
                {
                    _schema.IsManualEntry = 0;
                }

                if (rbtnIndividual.Checked)
                {
                    _schema.DocumentGeneration = "Individual";
                }
                else
                {
                    _schema.DocumentGeneration = "Group";
                }


                _schema.DocPrefix = txtPrefix.Text;
                if (txtDocNoLength.Text.Trim() != "" && txtDocNoLength.Text != null)
                {
                    // Convert.ToInt32 throws FormatException for text such as "8a", and
                    // btnSaveTemplate_Click reports it. A blank field saves 0.
                    _schema.DocumentNumberLength = Convert.ToInt32(txtDocNoLength.Text);
                }
                else
                {
                    _schema.DocumentNumberLength = 0;
                }
                // DateTime.Today carries only the date; its time part is midnight.
                _schema.EnteredWhen = System.DateTime.Today;
                _schema.Remarks = txtRemarks.Text;
                _schema.ReportGroupID = Convert.ToInt16(ddlReportGroup.SelectedValue);
                _schema.EnteredBy = "";
                _schema.ModComID = 0;
                _schema.ModuleID = Convert.ToInt16(ddlModule.SelectedValue);
                _schema.DocumentGeneration = rbtnIndividual.Checked ? "Individual" : "Group";

                // Exactly one letter-type flag becomes 1 and the other three become 0. The radios
                // are checked in the order application, explanation, general, warning. If none is
                // checked, none of the four flags is set here.
                if (rbtnApplicationLetter.Checked)
                {
                    _schema.AppriciationLetter = 1;
                    _schema.ExplanationLetter = 0;
                    _schema.WarningLetter = 0;
                    _schema.GeneralCorrespondence = 0;
                }
                else if (rbtnExplanationLetter.Checked)
                {
                    _schema.ExplanationLetter = 1;
                    _schema.AppriciationLetter = 0;
                    _schema.WarningLetter = 0;
                    _schema.GeneralCorrespondence = 0;
                }
                else if(rbtnGeneralCorrespondence.Checked)
                {
                    _schema.GeneralCorrespondence = 1;
                    _schema.AppriciationLetter = 0;
                    _schema.ExplanationLetter = 0;
                    _schema.WarningLetter = 0;
                }
                else if (rbtnWarningLetter.Checked)
                {
                    _schema.WarningLetter = 1;
                    _schema.AppriciationLetter = 0;
                    _schema.ExplanationLetter = 0;
                    _schema.GeneralCorrespondence = 0;
                }

                bool isValidCombination;


                // Tab 0 updates the record whose id is in lblTemplateID; an empty label makes
                // Convert.ToInt16 throw. Any other tab inserts with an id one above the current
                // maximum; for example, a maximum of 41 gives 42.
                if (tabTemplate.SelectedIndex == 0)
                {
                    isValidCombination = false;
                    _schema.ID = Convert.ToInt16(lblTemplateID.Text);
                    _env.SetMaster(_schema);
                    result = _ibl.Edit(_env);

                    // Only a result of exactly 1 clears the stored upload, although the caller
                    // counts any positive result as success.
                    if (result == 1)
                    {
                        Session["fileUpload"] = null;

                    }
                    return result;
                }
                else
                {
                    isValidCombination = false;
                    _schema.ID = (_ibl.GetMaxID() + 1);
                    _env.SetMaster(_schema);
                    result = _ibl.Insert(_env);

                    if (result == 1)
                    {
                        Session["fileUpload"] = null;

                    }
                    return result;
                }
            }
        }
            
        /// <summary>
        /// Returns 0 without calling the business layer when no template id is held. Otherwise it
        /// passes the id text as the envelope master to Remove and returns Remove's result.
        /// </summary>
        private int DeleteTemplate()
        {
            IBLReportTemplate _ibl = CORESPONDENCE.BUSINESSLOGIC.CorespondenceBLFactory.GetReportTemplate();
            IEnvelope _env = new Envelope();

            if (lblTemplateID.Text == "")
                return 0;
            _env.SetMaster(lblTemplateID.Text);
            return _ibl.Remove(_env);
        }
        /// <summary>
        /// Sets lblTemplateID before querying, so a later save or delete targets this id even when
        /// no row comes back. In that case the form fields keep their previous values.
        /// </summary>
        public void LoadFormOnGridSelection(string _id)
        {
            IBLReportTemplate _ibl = CORESPONDENCE.BUSINESSLOGIC.CorespondenceBLFactory.GetReportTemplate();
            IEnvelope _env = new Envelope();
            _env.SetMaster(_id);

            lblTemplateID.Text = _id;
            DataSet ds = _ibl.GetByID(_env).GetMaster() as DataSet;
            if (ds.Tables[0].Rows.Count > 0)
            {
                txtCode.Text = ds.Tables[0].Rows[0]["Tmplt_Code"].ToString();
                txtTitle.Text = ds.Tables[0].Rows[0]["Tmplt_Title"].ToString();
                if (ds.Tables[0].Rows[0]["Tmplt_Active"].ToString() == "1")
                    chkActive.Checked = true;
                else chkActive.Checked = false;
                txtRemarks.Text = ds.Tables[0].Rows[0]["Tmplt_Remarks"].ToString();
                ddlModule.SelectedValue = ds.Tables[0].Rows[0]["Module_Id"].ToString();
                txtPrefix.Text = ds.Tables[0].Rows[0]["Tmplt_DocPrefix"].ToString();
                txtDocNoLength.Text = ds.Tables[0].Rows[0]["Tmplt_DocNoLength"].ToString();
                // The comparison ignores case and surrounding spaces, so " Individual " selects
                // Individual. Any other value selects Batch.
                if (ds.Tables[0].Rows[0]["Tmplt_DocGeneration"].ToString().ToLower().Trim() == "individual") 
                    rbtnIndividual.Checked = true;
                else rbtnBatch.Checked = true;
                // Checks the letter types in the order warning, appreciation, explanation,
                // general, and checks the first flag equal to "1". If none is "1", the letter-type
                // radios are left unchanged.
                if (ds.Tables[0].Rows[0]["Tmplt_WarningLetter"].ToString() == "1")
                    rbtnWarningLetter.Checked = true;
                else if (ds.Tables[0].Rows[0]["Tmplt_AppriciationLetter"].ToString() == "1")
                    rbtnApplicationLetter.Checked = true;
                else if (ds.Tables[0].Rows[0]["Tmplt_ExplanationLetter"].ToString() == "1")
                    rbtnExplanationLetter.Checked = true;
                else if (ds.Tables[0].Rows[0]["Tmplt_GeneralCorrespondence"].ToString() == "1")
                    rbtnGeneralCorrespondence.Checked = true;

                if (ds.Tables[0].Rows[0]["Tmplt_AllowPadding"].ToString() == "1")
                {
                    chkAllowPadding.Checked = true;
                }
                else
                {
                    chkAllowPadding.Checked = false;
                }
            }
        }

        /// <summary>
        /// Re-applies the button refresh and master-page menus after a save, using the M and S
        /// query values. int.Parse throws if either value is missing or not numeric.
        /// </summary>
        private void RefreshUrl()
        {
            UXUtilities.Refresh(new LinkButton[] { btnSaveTemplate, btnDeleteTemplate });
            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"].ToString()));
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));
        }
        /// <summary>
        /// Applies the same tab and button states as LoadTemplateGrid, but decides them from the
        /// currently selected tab rather than from the row count.
        /// </summary>
        private void SetTabPanel()
        {
            if (tabTemplate.SelectedIndex == 0)
            {
                tabTemplate.Tabs[0].Enabled = true;
                tabTemplate.Tabs[0].Selected = true;
                CommonMethods.SetDetailButtons(btnSaveTemplate, imgdelete1, imgedit);
            }
            else
            {
                tabTemplate.Tabs[0].Enabled = false;
                tabTemplate.Tabs[1].Selected = true;
                CommonMethods.SetAddNewButtons(btnSaveTemplate, imgdelete1, imgedit);
            }
        }
     
        #region Event Handlers
        protected void Upload(object sender, EventArgs e)
        {
            lblfilename.Text = txtFileUpload.FileName;
        }

        /// <summary>
        /// Page_Load has already dropped the stored upload for this postback. The first template of
        /// the new group is then loaded into the form, or the form is reset when the group has
        /// none.
        /// </summary>
        protected void ddlReportGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            LoadTemplateGrid();
            if (grdTemplate.Items.Count > 0)
            {
                grdTemplate.Items[0].Selected = true;
                LoadFormOnGridSelection(grdTemplate.Items[0]["Tmplt_Id"].Text);
            }
            else
            {
                ResetForm();
            }
        }

        /// <summary>
        /// Tab 0 shows the first grid row, not the row that was previously selected. Tab 1 clears
        /// the form for a new entry.
        /// </summary>
        protected void tabTemplate_TabClick(object sender, RadTabStripEventArgs e)
        {
            if (tabTemplate.SelectedIndex == 0)
            {
                CommonMethods.SetDetailButtons(btnSaveTemplate, imgdelete1, imgedit);
                if (grdTemplate.Items.Count > 0)
                {
                    grdTemplate.Items[0].Selected = true;
                    LoadFormOnGridSelection(grdTemplate.Items[0]["Tmplt_Id"].Text);
                }
            }
            else if (tabTemplate.SelectedIndex == 1)
            {
                CommonMethods.SetAddNewButtons(btnSaveTemplate, imgdelete1, imgedit);
                ResetForm();
            }
        }

        protected void btnDeleteTemplate_Click(object sender, EventArgs e)
        {
            try
            { 
                // "0" is the "Please Select" placeholder, so no delete is attempted without a
                // group.
                if (ddlReportGroup.SelectedValue != "0")
                {
                    Boolean bEx = false;
                    // Takes the id from cell 2 of the first selected row, the same cell
                    // grdTemplate_ItemCommand reads, so both depend on the grid's column order.
                    // With no row selected, SelectedItems[0] throws and the catch shows "Record
                    // can't be deleted."
                    lblTemplateID.Text = grdTemplate.SelectedItems[0].Cells[2].Text;
                    // A result of 0, including the case of an empty id, sets no message, so the
                    // blank information text from Page_Load remains.
                    if (DeleteTemplate() > 0)
                    {
                        imgerror.Visible = false;
                        imgsuccess.Visible = true;
                        Utilities.SetMessage(lblMessage, "Record Deleted Successfully",  MessageType.Information);

                        

                        LoadTemplateGrid();
                        ResetForm();
                    }
                }
                else
                {
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                    Utilities.SetMessage(lblMessage, "Please select category/template to delete", MessageType.Error);
                    

                }
            }
            catch (Exception ex)
            {
                imgerror.Visible = true;
                imgsuccess.Visible = false;

                // Matches the text SQL Server uses when a foreign-key reference blocks a delete.
                // This shows a distinct message for templates that other records still use.
                if (ex.Message.Contains("The DELETE statement conflicted with the REFERENCE constraint"))
                {
                    Utilities.SetMessage(lblMessage, "This Operation cannot be performed.",  MessageType.Error);
                }
                else
                {
                    Utilities.SetMessage(lblMessage, "Record can't be deleted." ,MessageType.Error);
                }
            }
        }

        protected void btnSaveTemplate_Click(object sender, EventArgs e)
        {
            try
            {
                // Requires a real group, because SaveTemplate stores this value as the template's
                // ReportGroupID.
                if (ddlReportGroup.SelectedValue.ToString() != "0")
                {
                    // A result of 0 means SaveTemplate has already set its own validation message,
                    // so nothing more is shown.
                    int result = SaveTemplate(); if (result > 0)
                    {
                        
                        LoadTemplateGrid();
                        imgerror.Visible = false;
                        imgsuccess.Visible = true;
                        Utilities.SetMessage(lblMessage, "Record Saved Successfully",  MessageType.Information);
                        ResetForm(); 
                    }
                    else if (result == 0)
                    {
                    }
                }
                else
                {
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;

                    Utilities.SetMessage(lblMessage, "Please select category" , MessageType.Error);
                   
                }
                // Runs after both success and the no-group message; the catch below calls it again
                // on failure.
                RefreshUrl();
            }
            catch (Exception ex)
            {
                // Restores the button set for the tab the user was on, so a failed save leaves the
                // form in the same mode.
                if (tabTemplate.SelectedIndex == 1)
                {
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                    CommonMethods.SetAddNewButtons(btnSaveTemplate, imgdelete1, imgedit);
                }
                else
                {
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                    CommonMethods.SetDetailButtons(btnSaveTemplate, imgdelete1, imgedit);
                }

                imgerror.Visible = true;
                imgsuccess.Visible = false;
                // Prefers the text from Utilities.GetExceptionMessage and falls back to the raw
                // exception message when it returns null. Either text is cut to 60 characters.
                string strError = Utilities.GetExceptionMessage(ex.Message); if (strError != null)
                {
                    if (strError.Trim().ToString().Length < 60)
                        Utilities.SetMessage(lblMessage, strError.ToString(),  MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, strError.Substring(0, 60),  MessageType.Error);
                }
                else
                {
                    if (ex.Message.Trim().ToString().Length < 60)
                        Utilities.SetMessage(lblMessage, ex.Message.ToString(), MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message.Substring(0, 60), MessageType.Error);
                }
                RefreshUrl();
            }
        }

        /// <summary>
        /// A RowClick command switches to the edit tab and loads the clicked row's template from
        /// cell 2.
        /// </summary>
        protected void grdTemplate_ItemCommand(object source, GridCommandEventArgs e)
        {
            if (e.CommandName == "RowClick")
            {
                tabTemplate.SelectedIndex = 0;
                LoadFormOnGridSelection(e.Item.Cells[2].Text);
            }
        }

        protected void grdTemplate_ItemDataBound(object sender, GridItemEventArgs e)
        {
            try
            {

                if (e.Item is GridDataItem)
                {
                    GridDataItem item = (GridDataItem)e.Item;
                    LinkButton lb = (LinkButton)item["bookmark"].FindControl("link");
                    // Each row's bookmark link posts to Bookmark.aspx with the template id, the
                    // current group and the M and S values. The rg value lets this page reselect
                    // the group when it is opened again with that query string.
                    lb.PostBackUrl = "Bookmark.aspx?id=" + item["Tmplt_Id"].Text + "&rg=" + ddlReportGroup.SelectedValue + "&M=" + Request.QueryString["M"] + "&S=" + Request.QueryString["S"];
                }
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                if (ex.Message.Trim().ToString().Length < 60)
                    Utilities.SetMessage(lblMessage, ex.Message.ToString() , MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message.Substring(0, 60), MessageType.Error);
            }
        }
       
        /// <summary>
        /// Telerik raises this whenever the grid needs data, for example on paging, sorting,
        /// filtering or a rebind. It repeats LoadTemplateGrid's query and isActive step but only
        /// sets DataSource, because the grid binds itself after this event returns.
        /// </summary>
        protected void grdTemplate_NeedDataSource(object sender, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
        {
            try
            {
                IBLReportTemplate _ibl = CORESPONDENCE.BUSINESSLOGIC.CorespondenceBLFactory.GetReportTemplate();
                DataSet dsAll = _ibl.GetTemplateByGroupID(Convert.ToInt16(ddlReportGroup.SelectedValue.ToString())).GetMaster() as DataSet;

                if (dsAll.Tables[0].Rows.Count == 0)
                {
                    tabTemplate.Tabs[0].Enabled = false;
                    tabTemplate.Tabs[1].Selected = true;
                    CommonMethods.SetAddNewButtons(btnSaveTemplate, imgdelete1, imgedit);
                }
                else
                {
                    tabTemplate.Tabs[0].Enabled = true;
                    tabTemplate.Tabs[0].Selected = true;
                    CommonMethods.SetDetailButtons(btnSaveTemplate, imgdelete1, imgedit);
                }

                dsAll.Tables[0].Columns.Add("isActive", Type.GetType("System.Boolean"));
                for (int i = 0; i < dsAll.Tables[0].Rows.Count; i++)
                {
                    if (dsAll.Tables[0].Rows[i]["Tmplt_Active"].ToString() == "1")
                        dsAll.Tables[0].Rows[i]["isActive"] = true;
                    else
                        dsAll.Tables[0].Rows[i]["isActive"] = false;
                }

                grdTemplate.DataSource = dsAll;
 
            }
            catch (Exception ex)
            {
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                if (ex.Message.Trim().ToString().Length < 60)
                    Utilities.SetMessage(lblMessage, ex.Message.ToString(), MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message.Substring(0, 60), MessageType.Error);
            }
        }
        #endregion
    }
}
