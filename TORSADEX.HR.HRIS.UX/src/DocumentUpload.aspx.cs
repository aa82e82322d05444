/*
 * Runs a page where users upload documents with a name, category, description and status, and
 * browse existing documents in a Telerik grid filtered by name, category and description. The
 * first request checks view rights, sets up the master page and fills the upload and search
 * category lists; later postbacks run the search, grid, save and navigation handlers. Searches
 * build a WHERE clause as text and send it in an envelope to the document-upload business object,
 * whose DataSet becomes the grid source with an added status label column. Saving validates the
 * form, writes the posted file under ~/Ess/Documents with a GUID name, inserts the record and
 * rebinds the grid.
 */
#region References
using System;
using TORSADEX.HR.HRIS.CORE;
using System.Configuration;
using System.Security.Principal;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Security;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.ADMIN.BUSINESSLOGIC;
using TORSADEX.HR.ADMIN.CORE;
using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC;
using System.IO;
using Telerik.Web.UI;                                             
#endregion
namespace TORSADEX.HR.HRIS.UX
{
    public partial class DocumentUpload : BaseClass
    {
        #region Fields
        /// <summary>
        /// Read once per page instance; GetCategory uses the values "1" to "4" to choose both the
        /// search-combo text format and its sort column, and any other value adds neither.
        /// </summary>
        string _ddlSortOrder = ConfigurationManager.AppSettings["DropDownSortingOrder"];
        string root = VirtualPathUtility.ToAbsolute("~");
        Label lblMsg = new Label();
        /// <summary>
        /// A new page instance serves each request, so whatever EditDoc stores in these fields
        /// lasts only for that request.
        /// </summary>
        IEnvelope _envelope = new Envelope();
        DocumentUploadSchema _schema = new DocumentUploadSchema();
        #endregion
        #region Methods
        #region Asp Methods
        protected void Page_Load(object sender, EventArgs e)
        {
            // Setup runs only on the first request; on postbacks the lists keep their items
            // through view state, so binding them again would lose the user's selections.
            if (Page.IsPostBack)
                return;
            UXUtilities.CanView(Request.QueryString["sys"], "5FFAFCE5-07DE-4AEE-BA24-4CF0684B3739", Request.QueryString.ToString());
            OnLoad();
            // Fills the upload form's category list first and then the search filter combo; each
            // list has its own placeholder rules.
            GetDocumentCategory();
            GetCategory();
            UXUtilities.Refresh(btnUpload);
        }
        protected void DLGrid_NeedDataSource(Object source, GridNeedDataSourceEventArgs e)
        {
            try
            {
                // Skipping InitialLoad keeps the grid empty until a search; paging, sorting and
                // other rebinds rerun the current filters and save the grid page size for this
                // screen name.
                if (e.RebindReason != GridRebindReason.InitialLoad)
                {
                    SearchCriteria();
                    DLGrid.Visible = true;
                    UXUtilities.InsertScreenSettings(CommonMethods.UserContext.UserID, HScreenName.Value, DLGrid.PageSize);
                }
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }
        protected void DLGrid_ItemDataBound(object source, GridItemEventArgs e)
        {
            try
            {
                if (e.Item is GridDataItem)
                {
                    GridDataItem item = (GridDataItem)e.Item;

                    ImageButton imgedit = (ImageButton)e.Item.FindControl("lnkEdit");
                    // The edit button posts to AddDocument.aspx with the row's EDC_ID, the M and S
                    // menu values and the session token; a missing or non-numeric S makes
                    // int.Parse throw, and the catch below shows that message.
                    if (imgedit != null)
                        imgedit.PostBackUrl = "AddDocument.aspx?id=" + item["EDC_ID"].Text + "&M=" + Request.QueryString["M"] + "&S=" + int.Parse(Request.QueryString["S"].ToString()) + "&sys=" + ((Dictionary<string, string>)Session["User"])["Token"];
                }
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }
        protected void DLGrid_ItemCommand(object source, GridCommandEventArgs e)
        {
            // EditDoc copies the row's display labels into the upload form and _schema, while
            // UpdateDoc reads the row's edit controls and saves straight away.
            if (e.CommandName.Equals("EditDoc"))
            {
                GridDataItem item = (GridDataItem)e.Item;


                Label lblDocID = (Label)((GridEditableItem)item["EDC_ID"]).FindControl("lblDocumentID");
                Label lbldoc = (Label)((GridEditableItem)item["EDC_NAME"]).FindControl("lbldoc");
                Label lblDocCat = (Label)((GridEditableItem)item["DCT_ID"]).FindControl("lblDocID");
                Label lblDocDesc = (Label)((GridEditableItem)item["EDC_DESC"]).FindControl("lblDocDesc");
                CheckBox chkSt = (CheckBox)((GridEditableItem)item["EDC_STATUS"]).FindControl("chkStatus");

                Label lblDocFileName = (Label)((GridEditableItem)item["EDC_FILENAME"]).FindControl("lblDocementFilename");
                Label lblDocFileExt = (Label)((GridEditableItem)item["EDC_FILEEXT"]).FindControl("lblDocementFileext");
                Label lblDocFileMimeType = (Label)((GridEditableItem)item["EDC_MIMETYPE"]).FindControl("lblDocementFileMIMEType");

                txtDocumentName.Text = lbldoc.Text;
                txtDescription.Text = lblDocDesc.Text;
                // The list is rebound with the placeholder appended last, and GetSelectedValue
                // returns the category's position, or -1 to clear the selection when the category
                // is no longer active.
                ddlDocCategory = GetCategoryForEdit(ddlDocCategory);
                ddlDocCategory.SelectedIndex = GetSelectedValue(ddlDocCategory, lblDocCat.Text);
                chkStatusOrignal.Checked = chkSt.Checked;

                _schema.DocUplaodName = lbldoc.Text;
                _schema.DocUplaodStatus = chkSt.Checked ? 1 : 0;
                _schema.DocCategoryID = lblDocCat.Text;
                _schema.DocUplaodDescription = lblDocDesc.Text;
                _schema.DocFileName = lblDocFileName.Text;
                _schema.DocFileExt = lblDocFileExt.Text;
                _schema.DocFileMimeType = lblDocFileMimeType.Text;
                _schema.DocUplaodID = lblDocID.Text;

                // Closes the client-side progress indicator that was shown while the postback ran.
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
            else if (e.CommandName.Equals("UpdateDoc"))
            {
                GridDataItem item = (GridDataItem)e.Item;

                RadComboBox ddlCategory = (RadComboBox)((GridEditableItem)item["DCT_ID"]).FindControl("ddlCatDoc");
                TextBox tbDoc = (TextBox)((GridEditableItem)item["EDC_NAME"]).FindControl("tbDoc");
                TextBox tbDocDesc = (TextBox)((GridEditableItem)item["EDC_DESC"]).FindControl("tbDocDesc");
                Label lblDocFileName = (Label)((GridEditableItem)item["EDC_FILENAME"]).FindControl("lblDocementFilename");
                Label lblDocFileExt = (Label)((GridEditableItem)item["EDC_FILEEXT"]).FindControl("lblDocementFileext");
                Label lblDocFileMimeType = (Label)((GridEditableItem)item["EDC_MIMETYPE"]).FindControl("lblDocementFileMIMEType");
                CheckBox chkSt = (CheckBox)((GridEditableItem)item["EDC_STATUS"]).FindControl("chkStatus");

                Label lblDocID = (Label)((GridEditableItem)item["EDC_ID"]).FindControl("lblDocumentID");

                // The update builds a new schema from the edited name, description, category and
                // status but keeps the file name, extension and MIME type from labels, so the
                // stored file stays as it is.
                IEnvelope env = new Envelope();
                DocumentUploadSchema schPmsDoc = new DocumentUploadSchema();
                schPmsDoc.DocUplaodName = tbDoc.Text;
                schPmsDoc.DocUplaodStatus = chkSt.Checked ? 1 : 0;
                schPmsDoc.DocCategoryID = ddlCategory.SelectedValue;
                schPmsDoc.DocUplaodDescription = tbDocDesc.Text;
                schPmsDoc.DocFileName = lblDocFileName.Text;
                schPmsDoc.DocFileExt = lblDocFileExt.Text;
                schPmsDoc.DocFileMimeType = lblDocFileMimeType.Text;
                schPmsDoc.DocUplaodID = lblDocID.Text;

                IBLDocumentUpload bl = (IBLDocumentUpload)EssBLFactory.GetDocumentUpload();

                env.SetMaster(schPmsDoc);
                bl.Edit(env);
                // Rebinding with the current filters shows the edited row as it is now stored.
                SearchCriteria();
                DLGrid.DataBind();
            }
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                IBLDocumentUpload bl = (IBLDocumentUpload)EssBLFactory.GetDocumentUpload();

                if (fuDoc.HasFile)
                {
                    if (_schema != null)
                    {
                        _schema.DocFileName = fuDoc.FileName;
                    }
                }
                _envelope.SetMaster(_schema);

                // SaveRecord reads the form controls directly and throws at the first failed
                // check; the catch below turns that exception into the on-screen message.
                SaveRecord();
                SearchCriteria();
                DLGrid.DataBind();
            }
            catch (Exception ex)
            {
                // GetExceptionMessage maps a raw message to display text; when it returns null,
                // the raw message is shown, cut to 60 characters, so a 100-character database
                // error shows only its first 60.
                String message = Utilities.GetExceptionMessage(ex.Message);
                if (message != null)
                    Utilities.SetMessage(lblMessage, message, MessageType.Error);
                else
                {
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    if (lblMessage.Text.Length > 60)
                        lblMessage.Text = lblMessage.Text.Substring(0, 60);
                }
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                // Renders the menus and groups again from the M and S query values after a
                // failure.
                RefreshUrl();

            }
        }
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            try
            {
                SearchCriteria();
                DLGrid.DataBind();
                DLGrid.Visible = true;
                // After a successful search the menus are refreshed and any earlier success or
                // error message is cleared.
                RefreshUrl();
                RefreshPage();

            }
            catch (Exception ex)
            {
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                String message = Utilities.GetExceptionMessage(ex.Message);
                if (message != null)
                    Utilities.SetMessage(lblMessage, message, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                RefreshUrl();

            }
        }
        protected void AddNew_Click(object source, EventArgs e)
        {
            try
            {

                // Session["User"] must hold a string dictionary with a Token entry; otherwise the
                // cast or lookup throws and the catch shows the error.
                string token = ((Dictionary<string, string>)HttpContext.Current.Session["User"])["Token"];
                Response.Redirect("AddDocument.aspx?ClickTag=1&M=" + Request.QueryString["M"] + "&S=" + Request.QueryString["S"] + "&sys=" + token);

            }
            catch (Exception ex)
            {
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                RefreshUrl();
            }
        }
        #endregion
        #region UserDefined Methods
        private void OnLoad()
        {
            HtmlGenericControl toolspanal = (HtmlGenericControl)Master.FindControl("toolspanal");
            toolspanal.Visible = false;

            HtmlGenericControl contenttitle = (HtmlGenericControl)Master.FindControl("contenttitle");
            contenttitle.InnerText = "Upload Document";

            HtmlGenericControl contentcolumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
            contentcolumn.Visible = true;

            // S must parse as an integer or a FormatException stops the first load.
            UXUtilities.ShowMenus(Master, 7, int.Parse(Request.QueryString["S"].ToString()), 1);
            UXUtilities.ShowGroups(Master, 7);
        }
        private void GetDocumentCategory()
        {
            IBLOperations bl = EssBLFactory.GetDocumentCategory();
            IEnvelope _env = new Envelope();
            // GetAll(Active) returns an envelope whose master is a DataSet; table 0 holds DCT_ID
            // and DCT_TITLE.
            DataSet ds = (DataSet)bl.GetAll(RecordStatus.Active).GetMaster();
            ddlDocCategory.DataSource = ds.Tables[0];
            ddlDocCategory.DataTextField = "DCT_TITLE";
            ddlDocCategory.DataValueField = "DCT_ID";
            ddlDocCategory.DataBind();
            // The placeholder goes in at index 0 only when categories exist, so SaveRecord's
            // SelectedIndex > 0 check means a real category was chosen; with no categories the
            // index is -1 and the save fails.
            if (ds.Tables[0].Rows.Count > 0)
            {
                ListItem item = new ListItem();
                item.Text = "Please Select";
                item.Value = "0";
                ddlDocCategory.Items.Insert(0, item);
            }
        }
        private void SaveRecord()
        {
            // Checks run in order (right to upload, name, category, file present, size,
            // extension), and the first failure throws with its message.
            if (UXUtilities.IsAuthorizedForAction(Request.QueryString["sys"], "88ACAD52-19F1-41FC-934F-A1B70D67E884"))
            {
                string strfileext = string.Empty;
                string strfilemimetype = string.Empty;
                Byte[] binFile;
                IBLDocumentUpload isMgr = (IBLDocumentUpload)EssBLFactory.GetDocumentUpload();
                DocumentUploadSchema schDoc = new DocumentUploadSchema();
                IEnvelope _envelope = new Envelope();
                if (txtDocumentName.Text != string.Empty) schDoc.DocUplaodName = txtDocumentName.Text;
                else throw new Exception("Please Enter Document Name");
                if (ddlDocCategory.SelectedIndex > 0) schDoc.DocCategoryID = ddlDocCategory.SelectedValue;
                else throw new Exception("Please Select Category.");

                if (fuDoc.PostedFile.FileName != "")
                {
                    // The array only measures the posted length; the limit 5242880 equals 5 × 1024
                    // × 1024 bytes, so a 6,000,000-byte file fails, and an empty file gets the
                    // same message.
                    int intFileLenght = fuDoc.PostedFile.ContentLength;
                    strfileext = System.IO.Path.GetExtension(fuDoc.PostedFile.FileName);
                    strfilemimetype = fuDoc.PostedFile.ContentType;
                    binFile = new Byte[intFileLenght];
                    if (binFile.Length > 5242880 || binFile.Length <= 0)
                        throw new Exception("Can not upload file because file size is greater than 5MB");
                    // The comparison is exact, and GetExtension keeps the original case, so
                    // "report.pdf" passes while "REPORT.PDF" is rejected.
                    if (strfileext == ".csv" || strfileext == ".htm" || strfileext == ".html"
                        || strfileext == ".png" || strfileext == ".doc" || strfileext == ".docx"
                        || strfileext == ".rtf" || strfileext == ".rtfx" || strfileext == ".xls"
                        || strfileext == ".xlsx" || strfileext == ".pdf" || strfileext == ".flv"
                        || strfileext == ".avi" || strfileext == ".wmv" || strfileext == ".mov"
                        || strfileext == ".jpg" || strfileext == ".jpeg" || strfileext == ".gif"
                        || strfileext == ".ppt" || strfileext == ".pptx")
                    {
                        // The new GUID is both the record ID and the stored file name with an
                        // ".ess" suffix, so uploads that share an original name do not clash; the
                        // real name, extension and MIME type live only in the record.
                        schDoc.DocUplaodID = Guid.NewGuid().ToString();
                        fuDoc.SaveAs(Server.MapPath("~/Ess/Documents/" + schDoc.DocUplaodID + ".ess"));
                        if (chkStatusOrignal.Checked) schDoc.DocUplaodStatus = 1;
                        else schDoc.DocUplaodStatus = 0;
                        schDoc.DocUplaodDescription = txtDescription.Text;
                        schDoc.DocFileName = fuDoc.FileName;
                        schDoc.DocFileExt = strfileext;
                        schDoc.DocFileMimeType = strfilemimetype;
                        // EmployeeID is set only when the user context has one; otherwise the
                        // schema's default stays.
                        if (!string.IsNullOrEmpty(CommonMethods.UserContext.EmployeeID)) schDoc.EmployeeID = CommonMethods.UserContext.EmployeeID;
                        _envelope.SetMaster(schDoc);
                        int isSave = isMgr.Insert(_envelope);
                        // Only a return of 1 counts as success; any other value leaves the form
                        // filled and shows no message.
                        if (isSave == 1)
                        {
                            ResetForm();
                            imgsuccess.Visible = true;
                            imgerror.Visible = false;
                            Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Information);
                        }
                    }
                    else
                        throw new Exception("This Extension file is not allowed");
                }
                else
                    throw new Exception("Please Select Document.");

            }
            else
                throw new Exception("Your are not authorize to upload document");
        }
        private void ResetForm()
        {
            txtDocumentName.Text = string.Empty;
            // Index 0 is the placeholder when the list was built by GetDocumentCategory; the
            // status checkbox and file input are left as they were.
            ddlDocCategory.SelectedIndex = 0;
            txtDescription.Text = string.Empty;
        }

        private void RefreshUrl()
        {
            UXUtilities.Refresh(btnUpload);
            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"].ToString()));
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));
        }
        private void GetCategory()
        {
            IBLOperations bl = EssBLFactory.GetDocumentCategory();
            IEnvelope env = new Envelope();

            DataSet ds = (DataSet)bl.GetAll(RecordStatus.Active).GetMaster();

            // With no active categories, no Desc column is added and nothing is bound, but the
            // placeholder below is still inserted.
            if (ds.Tables[0].Rows.Count > 0)
            {
                // for combo text
                // add new column 'Desc' into source DS for combo control
                if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                    ds.Tables[0].Columns.Add("Desc", Type.GetType("System.String"), "'('+DCT_CODE+')' + ' ' + DCT_TITLE");
                else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                    ds.Tables[0].Columns.Add("Desc", Type.GetType("System.String"), "DCT_TITLE + ' ' + '('+DCT_CODE+')'");

                // define data view for custom sorting
                DataView dvCity = new DataView();
                dvCity.Table = ds.Tables[0];

                // sort data view as per configuration
                if (_ddlSortOrder == "1" || _ddlSortOrder == "4")     // sorted by code
                    dvCity.Sort = "DCT_CODE";
                else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")       // sorted by desc
                    dvCity.Sort = "DCT_TITLE";

                ddlCategory.DataSource = dvCity;
                ddlCategory.DataTextField = "Desc";      // combo text
                ddlCategory.DataValueField = "DCT_ID";     // combo value
                ddlCategory.DataBind();
            }
            // The placeholder is always at index 0, which is why SearchCriteria filters on
            // category only when SelectedIndex > 0.
            ddlCategory.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }

        /// <summary>
        /// Rebinds the given list with active categories and returns the same instance; unlike
        /// GetDocumentCategory, it adds the placeholder at the end.
        /// </summary>
        private DropDownList GetCategoryForEdit(DropDownList combo)
        {
            IBLOperations bl = EssBLFactory.GetDocumentCategory();
            IEnvelope _env = new Envelope();
            DataSet ds = (DataSet)bl.GetAll(RecordStatus.Active).GetMaster();
            combo.DataSource = ds.Tables[0];
            combo.DataTextField = "DCT_TITLE";
            combo.DataValueField = "DCT_ID";
            combo.DataBind();
            if (ds.Tables[0].Rows.Count > 0)
            {
                ListItem item = new ListItem();
                item.Text = "Please Select";
                item.Value = "0";
                combo.Items.Add(item);
            }
            return combo;
        }

        /// <summary>
        /// Linear scan for the zero-based position of the first item whose value equals docID: for
        /// items [A, B, Please Select], "B" gives 1, and an absent value gives -1.
        /// </summary>
        private int GetSelectedValue(DropDownList combo, string docID)
        {
            int intIndex = -1;
            foreach (ListItem item in combo.Items)
            {
                intIndex = intIndex + 1;
                if (item.Value == docID)
                {
                    return intIndex;
                }
            }
            return -1;
        }

        /// <summary>
        /// Each filter adds a condition ending in " AND "; name and description match by prefix
        /// regardless of case, with single quotes doubled inside the literals.
        /// </summary>
        private void SearchCriteria()
        {
            StringBuilder strSearch = new StringBuilder();

            strSearch.Append(" WHERE ");
            if (!string.IsNullOrEmpty(txtDocName.Text))
            {
                strSearch.Append("LOWER(DOCS.EDC_NAME) like LOWER('" + txtDocName.Text.Replace("'", "''") + "%') AND ");
            }
            if (ddlCategory.SelectedIndex > 0)
            {
                strSearch.Append("CAT.DCT_ID='" + ddlCategory.SelectedValue.Replace("'", "''") + "' AND ");
            }
            if (!string.IsNullOrEmpty(txtDesc.Text))
            {
                strSearch.Append("LOWER(DOCS.EDC_DESC) like LOWER('" + txtDesc.Text.Replace("'", "''") + "%') AND ");
            }
            // A length of exactly 7 means only " WHERE " was written; removing six characters
            // leaves a single space, so no condition is sent.
            if (strSearch.Length == 7)
                strSearch.Remove(0, strSearch.Length - 1);
            // Removes the last " AND" and keeps the trailing space, e.g. " WHERE CAT.DCT_ID='x'
            // AND " becomes " WHERE CAT.DCT_ID='x' ".
            if (strSearch.Length > 7)
                strSearch = strSearch.Remove(strSearch.Length - 5, 4);
            IBLDocumentUpload isMgr = (IBLDocumentUpload)EssBLFactory.GetDocumentUpload();
            IEnvelope isMgrEnv = new Envelope();
            isMgrEnv.SetMaster(strSearch.ToString());
            // The envelope's master is the clause text, and the result's master is a DataSet whose
            // table 0 becomes the grid source; callers bind it, except in NeedDataSource, where
            // the grid binds itself.
            DataSet ds = (DataSet)isMgr.GetDocumentsByCriteria(isMgrEnv).GetMaster();
            DLGrid.DataSource = ds;
            // Adds a display column: an EDC_STATUS of "1" shows Active and any other value,
            // including null, shows In-Active.
            ds.Tables[0].Columns.Add("_status");
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                if (dr["EDC_STATUS"].ToString() == "1")
                    dr["_status"] = "Active";
                else
                    dr["_status"] = "In-Active";
            }
        }
        /// <summary>
        /// Hides both result icons and clears the message text so nothing stale stays on screen.
        /// </summary>
        public void RefreshPage()
        {
            imgerror.Visible = false;
            imgsuccess.Visible = false;
            lblMessage.Text = string.Empty;
        }
        #endregion
        #endregion
    }
}
