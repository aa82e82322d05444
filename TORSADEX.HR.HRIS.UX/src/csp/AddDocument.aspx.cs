/*
 * ASP.NET Web Forms page that uploads a document under a chosen document category, or edits an
 * existing upload when the query string carries an id. On the first request, Page_Load runs a
 * permission call, sets up the master page through OnLoad, fills the category list, and in edit
 * mode loads the stored record into the form through SetValues. Attach_Click and Update_Click hand
 * off to SaveRecord and UpdateRecord. Both check the name, the category, the file size and the
 * extension, write the file under ~/Ess/Documents/TemplateDoc, and pass a DocumentUploadSchema
 * wrapped in an Envelope to Insert or Edit. Validation failures are thrown as exceptions whose
 * messages become the text shown in lblMessage. The record id travels between requests in the
 * lblEmp_Id label.
 */
namespace TORSADEX.HR.HRIS.UX.csp
{
    #region Namespace(s)
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Data;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Xml.Linq;
    using TORSADEX.HR.HRIS.CORE;
    using TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC;
    using TORSADEX.HR.HRIS.ESS.CORE;
    using Telerik.Web.UI;
    using TORSADEX.HR.HRIS.CORESPONDENCE.BUSINESSLOGIC;
    using TORSADEX.HR.HRIS.CORESPONDENCE.CORE;
    #endregion

    /// <summary>
    /// Code-behind for the upload page. ASP.NET binds the protected fields below to the markup
    /// controls that carry the same IDs.
    /// </summary>
    public class AddDocument : BaseClass
    {
        #region Controls

        protected Label Label4;
        /// <summary>
        /// Holds the id taken from the query string. Non-empty text puts the page in edit mode:
        /// Page_Load shows btnUpdate, UpdateRecord uses it as DocUplaodID and as the stored file
        /// name, and SetValues looks the record up by it.
        /// </summary>
        protected Label lblEmp_Id;
        protected HtmlInputHidden EmpId;
        /// <summary>
        /// Set by LoadFormOnGridSelection and read by DeleteTemplate, which treats empty text as
        /// nothing to delete.
        /// </summary>
        protected Label lblTemplateID;
        protected LinkButton btnAttach;
        protected LinkButton btnUpdate;
        protected LinkButton btnBack;
        protected System.Web.UI.WebControls.Image imgerror;
        protected System.Web.UI.WebControls.Image imgsuccess;
        protected Label lblMessage;
        protected Label lblDocName;
        protected Label Label6;
        protected TextBox txtDocumentName;
        protected Label lblDocCategory;
        protected Label Label7;
        protected DropDownList ddlDocCategory;
        /// <summary>
        /// Maps to DocUplaodStatus: checked gives 1 and unchecked gives 0. SetValues checks it only
        /// when EDC_STATUS reads "1".
        /// </summary>
        protected CheckBox chkStatusOrignal;
        protected Label lblDesc;
        protected TextBox txtDescription;
        protected Label Label1;
        protected Label Label3;
        protected FileUpload fuDoc;
        /// <summary>
        /// Shows the stored file name in edit mode, because a file input cannot be pre-filled with
        /// an existing file.
        /// </summary>
        protected Label lblfuDocName;

        #endregion

        #region Variables

        string root = VirtualPathUtility.ToAbsolute("~");

        /// <summary>
        /// GetDocumentCategory reads values "1" to "4" from this setting to choose both the label
        /// format and the sort column of the category list.
        /// </summary>
        private string _ddlSortOrder = ConfigurationManager.AppSettings["DropDownSortingOrder"];

        /// <summary>
        /// Only SetValues uses this field, to carry the id to GetByID. SaveRecord and UpdateRecord
        /// each declare their own local envelope.
        /// </summary>
        IEnvelope _envelope = new Envelope();
        DocumentUploadSchema _schema = new DocumentUploadSchema();

        #endregion

        #region Properties
        #endregion

        #region Event Handlers

        /// <summary>
        /// All work happens on the first request only. On postback the controls keep their state
        /// and the button handlers act on it. The category list is bound before SetValues so that
        /// SetValues can select an existing DCT_ID item. OnLoad at the first call sits outside the
        /// try, so a missing or non-numeric S parameter escapes this method.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                UXUtilities.CanView(Request.QueryString["sys"], "5FFAFCE5-07DE-4AEE-BA24-4CF0684B3739", Request.QueryString.ToString());
                OnLoad();
                GetDocumentCategory();
                UXUtilities.Refresh(new LinkButton[] { btnAttach, btnUpdate });
                try
                {
                    if (!IsPostBack)
                    {
                        OnLoad();
                        // An id in the query string means edit mode. It is copied into the label
                        // and the hidden field, and then the stored record is loaded into the
                        // form.
                        if (Request.QueryString["id"] != null)
                        {
                            lblEmp_Id.Text = Request.QueryString["id"];
                            EmpId.Value = lblEmp_Id.Text;
                            SetValues();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The catch covers only the edit-mode load. If the lookup fails, its message
                    // is shown and the page still renders, with buttons chosen by whether
                    // lblEmp_Id was already set.
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    Utilities.SetMessage(lblMessage, ex.Message, TORSADEX.HR.HRIS.CORE.MessageType.Error);
                }

                // Exactly one of the two action buttons is made visible here: Update when an id is
                // present, Attach otherwise.
                if (lblEmp_Id.Text != string.Empty)
                {
                    btnUpdate.Visible = true;
                }
                else
                {
                    btnAttach.Visible = true;
                }

                UXUtilities.Refresh(new LinkButton[] { btnAttach, btnBack });
            }
        }

        /// <summary>
        /// Sets a different title and menu group 4. It needs an integer S query parameter,
        /// otherwise int.Parse or ToString throws.
        /// </summary>
        private void ShowMenue()
        {
            HtmlGenericControl GenericControl = (HtmlGenericControl)this.Master.FindControl("contenttitle");
            GenericControl.InnerText = "Configure Document Templates";
            HtmlGenericControl contentcolumns = (HtmlGenericControl)Master.FindControl("contentcolumn");
            contentcolumns.Visible = true;
            UXUtilities.ShowMenus(Master, 4, int.Parse(Request.QueryString["S"].ToString()), 1);
            UXUtilities.ShowGroups(Master, 4);
        }

        #region On Load

        /// <summary>
        /// Hides the tools panel, titles the page "Upload Document" and shows menu group 7, with S
        /// selecting the entry. S must be present and an integer: a null S makes ToString throw,
        /// and non-digits make int.Parse throw.
        /// </summary>
        private void OnLoad()
        {

            HtmlGenericControl toolspanal = (HtmlGenericControl)Master.FindControl("toolspanal");
            toolspanal.Visible = false;
            HtmlGenericControl GenericControl = (HtmlGenericControl)this.Master.FindControl("contenttitle");
            GenericControl.InnerText = "Upload Document";
            HtmlGenericControl contentcolumns = (HtmlGenericControl)Master.FindControl("contentcolumn");
            contentcolumns.Visible = true;
            UXUtilities.ShowMenus(Master, 7, int.Parse(Request.QueryString["S"].ToString()), 1);
            UXUtilities.ShowGroups(Master, 7);

        }
        #endregion

        /// <summary>
        /// Loads every category regardless of record status and builds a computed "Desc" column
        /// from code and title. For code HR and title Passport, settings 1 and 2 give "(HR)
        /// Passport", while 3 and 4 give "Passport (HR)". Settings 1 and 4 sort by code, and 2 and
        /// 3 sort by title. The bound view feeds the drop-down with DCT_ID as the value.
        /// </summary>
        private void GetDocumentCategory()
        {
            IBLOperations _DocumentCategory = EssBLFactory.GetDocumentCategory();
            IEnvelope _envelope = new Envelope();
            DataSet _ds = (DataSet)_DocumentCategory.GetAll(RecordStatus.All).GetMaster();

            if ((_ddlSortOrder == "1") || (_ddlSortOrder == "2"))
                _ds.Tables[0].Columns.Add("Desc", typeof(string), "'('+DCT_CODE+')' + ' ' + DCT_TITLE");
            else if ((_ddlSortOrder == "3") || (_ddlSortOrder == "4"))
                _ds.Tables[0].Columns.Add("Desc", typeof(string), "DCT_TITLE + ' ' + '('+DCT_CODE+')'");

            DataView view = new DataView();
            view.Table = _ds.Tables[0];

            if ((_ddlSortOrder == "1") || (_ddlSortOrder == "4"))
                view.Sort = "DCT_CODE";
            else if ((_ddlSortOrder == "2") || (_ddlSortOrder == "3"))
                view.Sort = "DCT_TITLE";

            ddlDocCategory.DataSource = view;
            ddlDocCategory.DataTextField = "Desc";
            ddlDocCategory.DataValueField = "DCT_ID";
            ddlDocCategory.DataBind();
            // The "Please Select" item with value "0" goes in at index 0 only when categories
            // exist. SaveRecord and UpdateRecord reject index 0. With no categories the list stays
            // empty, SelectedIndex is -1, and the same "Please Select Category." error follows.
            if (_ds.Tables[0].Rows.Count > 0)
            {
                ListItem _item = new ListItem();
                _item.Text = "Please Select";
                _item.Value = "0";
                ddlDocCategory.Items.Insert(0, _item);
            }

        }

        private void PopulateReportGroupDropdown()
        {
            IBLReportGroup _ReportGroupBL = CorespondenceBLFactory.GetReportGroup() as IBLReportGroup;
            IEnvelope _env = new Envelope();
            DataSet ds = (DataSet)_ReportGroupBL.GetAll(RecordStatus.All).GetMaster();
            if (ds.Tables[0].Rows.Count > 0)
            {

            }
        }

        private void PopulateModule()
        {
            IBLReportTemplate _reportTemplate = CorespondenceBLFactory.GetReportTemplate();
            DataSet ds = (DataSet)_reportTemplate.GetModule().GetMaster();
        }

        private void PopulateModuleComponent()
        {

        }

        /// <summary>
        /// Clears the name and description and moves the category back to index 0, the placeholder.
        /// It leaves the status checkbox and lblEmp_Id as they are, so after an update the page
        /// stays bound to the same id.
        /// </summary>
        private void ResetForm()
        {
            txtDocumentName.Text = string.Empty;
            ddlDocCategory.SelectedIndex = 0;
            txtDescription.Text = string.Empty;

        }

        /// <summary>
        /// Returns 0 without calling the business layer when no template id is held. Otherwise it
        /// returns Remove's result, which btnDeleteTemplate_Click treats as success when greater
        /// than 0.
        /// </summary>
        private int DeleteTemplate()
        {
            IBLReportTemplate _reportTemplate = CorespondenceBLFactory.GetReportTemplate();
            IEnvelope _env = new Envelope();
            if (lblTemplateID.Text == "")
            {
                return 0;
            }
            else
            {
                _env.SetMaster(lblTemplateID.Text);
                return _reportTemplate.Remove(_env);
            }
        }

        /// <summary>
        /// Records the selected id in lblTemplateID so a later DeleteTemplate call targets it, then
        /// fetches that template by id.
        /// </summary>
        public void LoadFormOnGridSelection(string _id)
        {
            IBLReportTemplate _reportTemplate = CorespondenceBLFactory.GetReportTemplate();
            IEnvelope _env = new Envelope();
            _env.SetMaster(_id);
            lblTemplateID.Text = _id;
            DataSet ds = (DataSet)_reportTemplate.GetByID(_env).GetMaster();
            if (ds.Tables[0].Rows.Count > 0)
            {
            }
        }

        /// <summary>
        /// Used by the error paths to restore the buttons and menus. Unlike OnLoad, it takes the
        /// menu group from the M parameter, so both M and S must parse as integers, or this call
        /// throws from inside the caller's catch.
        /// </summary>
        private void RefreshUrl()
        {
            UXUtilities.Refresh(new LinkButton[] { btnAttach, btnBack });
            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"].ToString()));
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));
        }
        #endregion

        #region Controls Events

        protected void ddlReportGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            ResetForm();
        }

        protected void tabTemplate_TabClick(object sender, RadTabStripEventArgs e)
        {
        }

        /// <summary>
        /// A result of 0 shows no message at all. Exceptions whose text contains SQL Server's
        /// reference-constraint conflict wording are shown as a generic refusal, and every other
        /// failure gets "Record can't be deleted.".
        /// </summary>
        protected void btnDeleteTemplate_Click(object sender, EventArgs e)
        {
            try
            {
                bool IsShowDeleteMessage = false;
                if (DeleteTemplate() > 0)
                {
                    imgerror.Visible = false;
                    imgsuccess.Visible = true;
                    Utilities.SetMessage(lblMessage, "Record Deleted Successfully", MessageType.Success);
                    ResetForm();
                }

            }
            catch (Exception ex)
            {
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                if (ex.Message.Contains("The DELETE statement conflicted with the REFERENCE constraint"))
                {
                    Utilities.SetMessage(lblMessage, "This Operation cannot be performed.", TORSADEX.HR.HRIS.CORE.MessageType.Error);

                }
                else
                {
                    Utilities.SetMessage(lblMessage, "Record can't be deleted.", TORSADEX.HR.HRIS.CORE.MessageType.Error);

                }
            }
        }

        #endregion

        /// <summary>
        /// Validation failures thrown by SaveRecord land in this catch. GetExceptionMessage may map
        /// the message to a different text. When it returns null, the raw message is shown cut to
        /// 60 characters, so an 85-character message displays its first 60. The mapped text is not
        /// cut.
        /// </summary>
        protected void Attach_Click(object sender, EventArgs e)
        {
            try
            {
                SaveRecord();
            }
            catch (Exception ex)
            {
                string innerException = Utilities.GetExceptionMessage(ex.Message);
                if (innerException != null)
                    Utilities.SetMessage(lblMessage, innerException, TORSADEX.HR.HRIS.CORE.MessageType.Error);
                else
                {

                    Utilities.SetMessage(lblMessage, ex.Message, TORSADEX.HR.HRIS.CORE.MessageType.Error);
                    if (lblMessage.Text.Length > 60)
                        lblMessage.Text = lblMessage.Text.Substring(0, 60);
                }
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                RefreshUrl();

            }
        }

        /// <summary>
        /// Same error handling as Attach_Click, applied to UpdateRecord.
        /// </summary>
        protected void Update_Click(object sender, EventArgs e)
        {
            try
            {
                UpdateRecord();
            }
            catch (Exception ex)
            {
                string innerException = Utilities.GetExceptionMessage(ex.Message);
                if (innerException != null)
                    Utilities.SetMessage(lblMessage, innerException, TORSADEX.HR.HRIS.CORE.MessageType.Error);
                else
                {

                    Utilities.SetMessage(lblMessage, ex.Message, TORSADEX.HR.HRIS.CORE.MessageType.Error);
                    if (lblMessage.Text.Length > 60)
                        lblMessage.Text = lblMessage.Text.Substring(0, 60);
                }
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                RefreshUrl();

            }
        }
        protected void btnBack_Click(object sender, EventArgs e)
        {
            try
            {

                // Session["User"] must be a string dictionary holding a "Token" entry. If it is
                // not, the cast or the lookup throws and the catch below shows the message.
                string Token = ((Dictionary<string, string>)System.Web.HttpContext.Current.Session["User"])["Token"];
                // Returns to the list page, carrying M and S from the current query and the
                // session token as sys, with ClickTag=1.
                Response.Redirect("DocumentUpload.aspx" + "?" + "ClickTag=1" + "&M=" + Request.QueryString["M"] + "&S=" + Request.QueryString["S"] + "&sys=" + Token);
            }
            catch (Exception ex)
            {
                Utilities.SetMessage(lblMessage, ex.Message, TORSADEX.HR.HRIS.CORE.MessageType.Error);
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                RefreshUrl();
               
            }
        }
        protected void grdTemplate_ItemCommand(object source, Telerik.Web.UI.GridCommandEventArgs e)
        {

        }
        protected void grdTemplate_ItemDataBound(object sender, Telerik.Web.UI.GridItemEventArgs e)
        {
            try
            {
                if (e.Item is GridDataItem)
                {
                    GridDataItem item = (GridDataItem)e.Item;
                    LinkButton link = (LinkButton)item["bookmark"].FindControl("link");
                }

            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                // The length test uses the trimmed message but Substring uses the untrimmed one. A
                // message of 60 characters or more shows its first 60.
                if (ex.Message.Trim().ToString().Length >= 60)
                {
                    Utilities.SetMessage(lblMessage, ex.Message.Substring(0, 60), TORSADEX.HR.HRIS.CORE.MessageType.Error);
                }
                else
                {
                    Utilities.SetMessage(lblMessage, ex.Message.ToString(), TORSADEX.HR.HRIS.CORE.MessageType.Error);
                }
            }
        }

        /// <summary>
        /// Checks run in a fixed order: name, category, file present, size, extension. The first
        /// failure throws, and its message is what Attach_Click displays. The stored file is named
        /// by a new GUID plus the original extension, so the user's file name survives only in
        /// DocFileName.
        /// </summary>
        private void SaveRecord()
        {
            string docFileExt = string.Empty;
            string mimeType = string.Empty;
            Byte[] fileBytes;
            IBLDocumentUpload _SaveDocument = (IBLDocumentUpload)EssBLFactory.GetDocumentUpload();
            DocumentUploadSchema _Schema = new DocumentUploadSchema();
            IEnvelope _envelope = new Envelope();

            if (txtDocumentName.Text != string.Empty)
                _Schema.DocUplaodName = txtDocumentName.Text;
            else
                throw (new Exception("Please Enter Document Name"));

            if (ddlDocCategory.SelectedIndex > 0)
                _Schema.DocCategoryID = ddlDocCategory.SelectedValue;
            else
                throw (new Exception("Please Select Category."));
            if (fuDoc.PostedFile.FileName != "")
            {
                int FileLen = fuDoc.PostedFile.ContentLength;
                docFileExt = System.IO.Path.GetExtension(fuDoc.PostedFile.FileName);

                mimeType = fuDoc.PostedFile.ContentType;
                // The buffer is allocated only to measure ContentLength. The bytes themselves are
                // written by fuDoc.SaveAs.
                fileBytes = new byte[FileLen];

                // 10485760 bytes is 10 × 1024 × 1024. An empty file (length 0) is rejected with
                // the same size message.
                if (fileBytes.Length > 10485760 || fileBytes.Length <= 0)
                    throw (new Exception("Can not upload file because file size is greater than 10MB"));
                else if (docFileExt == ".csv" || docFileExt == ".png" || docFileExt == ".doc" || docFileExt == ".docx" || docFileExt == ".rtf" || docFileExt == ".rtfx" || docFileExt == ".xls" || docFileExt == ".xlsx" || docFileExt == ".pdf" || docFileExt == ".flv" || docFileExt == ".avi" || docFileExt == ".wmv" || docFileExt == ".mov" || docFileExt == ".jpg" || docFileExt == ".jpeg" || docFileExt == ".gif" || docFileExt == ".ppt" || docFileExt == ".pptx")
                {

                    // The file reaches disk before Insert runs. A later insert failure or a result
                    // other than 1 does not remove it.
                    _Schema.DocUplaodID = Guid.NewGuid().ToString();
                    fuDoc.SaveAs(Server.MapPath(@"~/Ess/Documents/TemplateDoc/" + _Schema.DocUplaodID + docFileExt));
                if (chkStatusOrignal.Checked)
                    _Schema.DocUplaodStatus = 1;
                else
                    _Schema.DocUplaodStatus = 0;
                _Schema.DocUplaodDescription = txtDescription.Text;
                _Schema.DocFileName = fuDoc.FileName;
                _Schema.DocFileExt = docFileExt;
                _Schema.DocFileMimeType = mimeType;
                // EmployeeID is set only when the current user context has one, and otherwise
                // keeps the schema's default.
                if (!string.IsNullOrEmpty(CommonMethods.UserContext.EmployeeID))
                    _Schema.EmployeeID = CommonMethods.UserContext.EmployeeID;
                _envelope.SetMaster(_Schema);
                int result = _SaveDocument.Insert(_envelope);
                // Only a result of exactly 1 resets the form and shows success. Any other result
                // leaves the form and message unchanged.
                if (result == 1)
                {
                    ResetForm();
                    imgsuccess.Visible = true;
                    imgerror.Visible = false;
                    Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Success);
                }
            }

            else
                    throw (new Exception("This Extension file is not allowed"));
            }
            else
                throw (new Exception("Please Select Document."));
        }

        /// <summary>
        /// Updates the record whose id is in lblEmp_Id. Unlike SaveRecord, a new file is optional.
        /// With a file, it passes the same size and extension checks and is saved under the id plus
        /// its extension, which is the path SaveRecord used when the extension is unchanged.
        /// Without a file, only the name, category, status, description and user fields are
        /// refreshed.
        /// </summary>
        private void UpdateRecord()
        {
            string docFileExt = string.Empty;
            string mimeType = string.Empty;
            Byte[] fileBytes;
            IBLDocumentUpload _SaveDocument = (IBLDocumentUpload)EssBLFactory.GetDocumentUpload();
            DocumentUploadSchema _Schema = new DocumentUploadSchema();
            IEnvelope _envelope = new Envelope();
            IEnvelope _Env = new Envelope();

            if (txtDocumentName.Text != string.Empty)
                _Schema.DocUplaodName = txtDocumentName.Text;
            else
                throw (new Exception("Please Enter Document Name"));

            if (ddlDocCategory.SelectedIndex > 0)
                _Schema.DocCategoryID = ddlDocCategory.SelectedValue;
            else
                throw (new Exception("Please Select Category."));
          
            // The id stays unset when the label is empty. Page_Load shows the Update button only
            // when it is not empty.
            if (lblEmp_Id.Text != string.Empty)
                _Schema.DocUplaodID = lblEmp_Id.Text;

            // The condition holds for any file name, so this block always runs. The two inner
            // FileName checks split the new-file path from the no-file path.
            if (fuDoc.PostedFile.FileName != "" || (fuDoc.PostedFile.FileName == "" ))
            {
            int FileLen = fuDoc.PostedFile.ContentLength;
            docFileExt = System.IO.Path.GetExtension(fuDoc.PostedFile.FileName);
            
            mimeType = fuDoc.PostedFile.ContentType;
            fileBytes = new byte[FileLen];
            if (fuDoc.PostedFile.FileName != "")
                {
                    if (fileBytes.Length > 10485760 || fileBytes.Length <= 0)
                        throw (new Exception("Can not upload file because file size is greater than 10MB"));
                }
            if (fuDoc.PostedFile.FileName != "")
                {
                    if (docFileExt == ".csv" || docFileExt == ".png" || docFileExt == ".doc" || docFileExt == ".docx" || docFileExt == ".rtf" || docFileExt == ".rtfx" || docFileExt == ".xls" || docFileExt == ".xlsx" || docFileExt == ".pdf" || docFileExt == ".flv" || docFileExt == ".avi" || docFileExt == ".wmv" || docFileExt == ".mov" || docFileExt == ".jpg" || docFileExt == ".jpeg" || docFileExt == ".gif" || docFileExt == ".ppt" || docFileExt == ".pptx")
                    {

                        // The id comes from the address: only its last segment (either slash) names the file, so the file stays in TemplateDoc.
                        fuDoc.SaveAs(Server.MapPath(@"~/Ess/Documents/TemplateDoc/" + System.IO.Path.GetFileName(lblEmp_Id.Text.Replace('\\', '/')) + docFileExt));
                        if (chkStatusOrignal.Checked)
                            _Schema.DocUplaodStatus = 1;
                        else
                            _Schema.DocUplaodStatus = 0;
                        _Schema.DocUplaodDescription = txtDescription.Text;
                        _Schema.DocFileName = fuDoc.FileName;
                        _Schema.DocFileExt = docFileExt;
                        _Schema.DocFileMimeType = mimeType;
                        if (!string.IsNullOrEmpty(CommonMethods.UserContext.EmployeeID))
                            _Schema.EmployeeID = CommonMethods.UserContext.EmployeeID;
                        _envelope.SetMaster(_Schema);
                        int result = _SaveDocument.Edit(_envelope); //update
                        if (result == 1)
                        {
                            ResetForm();
                            imgsuccess.Visible = true;
                            imgerror.Visible = false;
                            Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Success);
                        }
                    }
                    else
                        throw (new Exception("This Extension file is not allowed"));
                }
                else
                {
                    //save if doc not refresh
                    if (chkStatusOrignal.Checked)
                        _Schema.DocUplaodStatus = 1;
                    else
                        _Schema.DocUplaodStatus = 0;
                    _Schema.DocUplaodDescription = txtDescription.Text;
                    _Schema.DocFileExt = docFileExt;
                    _Schema.DocFileMimeType = mimeType;
                    if (!string.IsNullOrEmpty(CommonMethods.UserContext.EmployeeID))
                        _Schema.EmployeeID = CommonMethods.UserContext.EmployeeID;
                    _envelope.SetMaster(_Schema);
                    int result = _SaveDocument.Edit(_envelope); //update
                    if (result == 1)
                    {

                        ResetForm();
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Success);
                    }
                }
                   
            }
                       
           
        }

        /// <summary>
        /// Reads the record for lblEmp_Id through the shared _envelope field and copies the fields
        /// into the form. Every row in the first table is applied in turn, so the last row wins. A
        /// DBNull column turns into "" through ToString and leaves its control unchanged.
        /// EDC_STATUS is the exception: any value other than "1" unchecks the box.
        /// </summary>
        private void SetValues()
        {
            IBLDocumentUpload _SaveDocument1 = (IBLDocumentUpload)EssBLFactory.GetDocumentUpload();
            DocumentUploadSchema _Schema1 = new DocumentUploadSchema();
            IEnvelope _Env1 = new Envelope();
            _envelope.SetMaster(lblEmp_Id.Text);
            DataSet ds = (DataSet)_SaveDocument1.GetByID(_envelope).GetMaster();
            if (ds != null)
                if (ds.Tables.Count > 0)
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows )
                        {
                            if (!string.IsNullOrEmpty(dr["EDC_NAME"].ToString()))
                            {
                                txtDocumentName.Text = dr["EDC_NAME"].ToString();
                            }
                            if (!string.IsNullOrEmpty(dr["DCT_ID"].ToString()))
                            {
                                // DCT_ID must match a value already bound into ddlDocCategory,
                                // which is why Page_Load calls GetDocumentCategory first.
                                ddlDocCategory.SelectedValue = dr["DCT_ID"].ToString();
                            }
                            if (dr["EDC_STATUS"].ToString() == "1")
                                chkStatusOrignal.Checked = true;
                            else
                                chkStatusOrignal.Checked = false;
                            if (!string.IsNullOrEmpty(dr["EDC_DESC"].ToString()))
                            {
                                txtDescription.Text = dr["EDC_DESC"].ToString();
                            }
                            if (!string.IsNullOrEmpty(dr["EDC_FILENAME"].ToString()))
                            {
                                lblfuDocName.Text = dr["EDC_FILENAME"].ToString();
                            }
                        }
                    }
        }
    }
}
