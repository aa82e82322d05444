using System;

using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE.SchemaClasses;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using Telerik.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI.HtmlControls;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class Employee : BaseClass
    {        

        #region OfflistRadcomboBox
        private string _ddlSortOrder = ConfigurationManager.AppSettings["DropDownSortingOrder"];
        string root = System.Web.VirtualPathUtility.ToAbsolute("~");
        Label lblMsg = new Label();

        #endregion

        private enum Request_Status
        {
            Drafted,
            Submitted,
            Hold,
            Approved,
            Rejected,
            Return,
            InProcess,
            Published,
            Closed,
            Created,
            Updated
        }

        #region Attachment

        private void AttachDoc()
        {
            string _DocExt = string.Empty;
            string _DocType = string.Empty;
            string _DocGuid = string.Empty;
            byte[] _DocBypes;
            int _ExecInsert = 0;

            if (fuDoc.PostedFile.FileName != "")
            {
            
                int _docSize = fuDoc.PostedFile.ContentLength;
                _DocExt = System.IO.Path.GetExtension(fuDoc.PostedFile.FileName).ToLowerInvariant();
                _DocType = fuDoc.PostedFile.ContentType;
                _DocBypes = new byte[_docSize];

                // The limit is 100,000,000 bytes. An empty file with ContentLength 0 also fails
                // this check and reports the same size message.
                if (_DocBypes.Length > 100000000 || _DocBypes.Length <= 0)
                    throw new Exception("Can not upload file because file size is greater than 100 MB");

                // The extension is lower-cased above, so ".PDF" or ".Jpg" is accepted like its
                // lower-case form. Keep this list in step with the identical list in the grid
                // upload branch.
                if (_DocExt == ".doc" || _DocExt == ".docx" || _DocExt == ".xls" || _DocExt == ".xlsx" || _DocExt == ".pdf" || _DocExt == ".txt" || _DocExt == ".jpg" || _DocExt == ".jpeg" || _DocExt == ".gif" || _DocExt == ".tiff" || _DocExt == ".png")
                {
                    _DocGuid = Guid.NewGuid().ToString();

                    IBLEmployee _iBLEmployee = SetupBLFactory.GetEmployee();
                    IEnvelope _iEnvelope = new Envelope();
                    EmployeeDocumentsSchema _employeeDocumentsSchema = new EmployeeDocumentsSchema();
                    
                    if (!string.IsNullOrEmpty(lblEmp_Id.Text))
                    {
                        _employeeDocumentsSchema.EmployeeID = lblEmp_Id.Text;
                        _employeeDocumentsSchema.DocumentsID = _DocGuid;
                        _employeeDocumentsSchema.DocumentsName = fuDoc.FileName;
                        _employeeDocumentsSchema.DocumentsType = _DocType;
                        _employeeDocumentsSchema.DocumentsExt = _DocExt;
                        _employeeDocumentsSchema.DocumentsDescription = txtDescription.Text;
                        _employeeDocumentsSchema.DocumentsCategory = "Personnel";
                        _employeeDocumentsSchema.DocumentsGridCategory = "0";

                        // The view-rights codes are 0 None, 1 Employee, 2 Admin and 3 Both.
                        // BindAllAttachment maps them back to labels, where code 2 is shown as
                        // "Immediate". If no radio is checked, the schema's default is left in
                        // place.
                        if (rbNone.Checked) _employeeDocumentsSchema.DocViewRights = 0;
                        else if (rbEmployee.Checked) _employeeDocumentsSchema.DocViewRights = 1;
                        else if (rbAdmin.Checked) _employeeDocumentsSchema.DocViewRights = 2;
                        else if (rbBoth.Checked) _employeeDocumentsSchema.DocViewRights = 3;


                        _iEnvelope.SetMaster(_employeeDocumentsSchema);

                        // When the Documentation_Workflow setting is anything other than "1"
                        // (including when it is missing), the document goes straight into the
                        // employee's documents (InsertEmpDocumentTemp writes SETUP_EMPLOYEE_DOCS;
                        // the workflow block's InsertEmpDocuments writes DOCUMENT_TEMP). Any value
                        // other than "0" also runs the workflow block below, so a value such as
                        // "2" or a missing key runs both paths.
                        if (ConfigurationManager.AppSettings["Documentation_Workflow"] != "1")
                        {
                            _ExecInsert = _iBLEmployee.InsertEmpDocumentTemp(_iEnvelope);
                        }

                        #region Workflow Implementation

                        // With the workflow on, the document row is inserted only after the
                        // request row is saved. InsertDocumentRequest must return exactly 1 for
                        // that to happen; otherwise _ExecInsert stays 0, no file is written and no
                        // message is shown.
                        if (ConfigurationManager.AppSettings["Documentation_Workflow"] != "0")
                        {
                            IEnvelope requestEnvelope = new Envelope();

                            // The request id comes from GetMaxRequestId before the insert. The
                            // master and detail rows below both carry this same id, so it must be
                            // read once and reused.
                            int intReqId = _iBLEmployee.GetMaxRequestId();

                            DocRequestSchema reqMaster = new DocRequestSchema();
                            reqMaster.Request_id = intReqId;
                            reqMaster.Request_date = DateTime.Now;
                            reqMaster.Request_Remarks = "";
                            reqMaster.Request_Active = 1;
                            // A new request starts at status 0 and stage 1. The detail row copies
                            // Request_CurrentStage so the first action is recorded at the same
                            // stage.
                            reqMaster.Request_Status_id = 0;
                            reqMaster.Request_CurrentStage = 1;
                            reqMaster.Request_Post = 0;
                            reqMaster.emp_id = lblEmp_Id.Text;
                            reqMaster.doc_guid = _employeeDocumentsSchema.DocumentsID;
                            reqMaster.Wf_id = TMP_WF_ID.SelectedValue;

                            requestEnvelope.SetMaster(reqMaster);

                            DocRequestDetailSchema reqdetail = new DocRequestDetailSchema();
                            reqdetail.RequestID = reqMaster.Request_id;
                            reqdetail.RequestActionBy = CommonMethods.UserContext.EmployeeID;
                            reqdetail.RequestComments = "Request is initiated by " + CommonMethods.UserContext.EmployeeName + " (" + CommonMethods.UserContext.EmployeeCode + ")";
                            // The initiating action is stored as the enum's ordinal. Created is
                            // the tenth member, so this stores 9. Reordering or inserting members
                            // in Request_Status changes the stored numbers.
                            reqdetail.RequestAction = (int)Request_Status.Created;
                            reqdetail.RequestActionDateTime = System.DateTime.Now;
                            reqdetail.RequestSubmitTo = "DR";
                            reqdetail.Detail_currentstage = reqMaster.Request_CurrentStage;
                            requestEnvelope.SetDetail(reqdetail);


                            int iResult = _iBLEmployee.InsertDocumentRequest(requestEnvelope);

                            if (iResult == 1)
                            {
                                _ExecInsert = _iBLEmployee.InsertEmpDocuments(_iEnvelope);
                            }

                        }
                        #endregion

                        // The file is saved to disk only after a row insert reports exactly 1
                        // affected. This keeps the folder from holding files that no row points
                        // to.
                        if (_ExecInsert == 1)
                        {
                            // The stored file name is the GUID plus the original extension, for
                            // example "3f2a...-...c1.pdf". The download code rebuilds the path the
                            // same way from DOC_GUID and DOC_EXT.
                            fuDoc.SaveAs(Server.MapPath("~/Docs/EmpDocs/" + _DocGuid + _DocExt));
                            BindAllAttachment(lblEmp_Id.Text);

                            imgsuccess.Visible = true;
                            imgerror.Visible = false;
                            Utilities.SetMessage(lblMessage, "Document Attached Successfully", MessageType.Success);
                        }

                    }
                    else
                        throw new Exception("Employee Id is null");

                }
                else
                    throw new Exception("This Extension file is not allowed");
            }
            else
                throw new Exception("Please Select Document.");
        }

        private void BindAllAttachment(string _EmpId)
        {
            if (!string.IsNullOrEmpty(_EmpId))
            {
                IBLEmployee _iBLEmployee = SetupBLFactory.GetEmployee();
                DataSet _dsEmpDocs;

                // This read uses the same setting test as the insert in AttachDoc, so the grid
                // lists whichever table that insert wrote to for the current setting.
                if (System.Configuration.ConfigurationManager.AppSettings["Documentation_Workflow"] != "1")
                {
                    _dsEmpDocs = (DataSet)_iBLEmployee.GetEmpDocumentsByEmpID(_EmpId).GetMaster();
                }
                else
                {
                    _dsEmpDocs = (DataSet)_iBLEmployee.GetEmpDocumentTempByEmpID(_EmpId).GetMaster();
                }

                rptDocument.DataSource = _dsEmpDocs.Tables[0];
                if (_dsEmpDocs != null)
                    if (_dsEmpDocs.Tables.Count > 0)
                        if (_dsEmpDocs.Tables[0].Rows.Count > 0)
                        {
                            // ViewRights is a display-only column added to the fetched table. A
                            // DOC_VIEW_RIGHTS value outside 0 to 3 leaves the cell empty.
                            _dsEmpDocs.Tables[0].Columns.Add("ViewRights");
                            foreach (DataRow dr in _dsEmpDocs.Tables[0].Rows)
                            {
                                switch (Convert.ToInt16(dr["DOC_VIEW_RIGHTS"]))
                                {
                                    case 0:
                                        dr["ViewRights"] = "None";
                                        break;
                                    case 1:
                                        dr["ViewRights"] = "Employee";
                                        break;
                                    case 2:
                                        dr["ViewRights"] = "Immediate";
                                        break;

                                    case 3:
                                        dr["ViewRights"] = "Both";
                                        break;


                                }
                            }
                        }
                rptDocument.DataBind();
                rptDocument.Visible = true;
            }

        }

        /// <summary>
        /// Returns DOC_GUID from the first pending row for the employee in hEmpId and the screen
        /// tag in HScreenTag. It returns an empty string when that value is empty.
        /// </summary>
        private string BindRefrenceNo()
        {
            string _Guid = string.Empty;
            IBLEmployee _iBLEmployee = SetupBLFactory.GetEmployee();
            DataSet _dsEmpReqDocs = (DataSet)_iBLEmployee.GetEmpRefNoFromPending(this.hEmpId.Value, this.HScreenTag.Value).GetMaster();


            if (!string.IsNullOrEmpty(_dsEmpReqDocs.Tables[0].Rows[0]["DOC_GUID"].ToString()))
                _Guid = _dsEmpReqDocs.Tables[0].Rows[0]["DOC_GUID"].ToString();

            return _Guid;
        }

        /// <summary>
        /// Reads the whole file into memory in one buffer sized from the stream length, so it is
        /// intended for the sizes the upload checks allow.
        /// </summary>
        private byte[] StreamFile(string filename)
        {
            FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read);

            byte[] ImageData = new byte[fs.Length];
            fs.Read(ImageData, 0, Convert.ToInt32(fs.Length));
            fs.Close();
            return ImageData;
        }

        protected void DocumentGrid_ItemDataBound(object sender, GridItemEventArgs e)
        {
            string _DocId = string.Empty;
            string _DocDesc = string.Empty;
            string _DocType = string.Empty;
            string _DocExt = string.Empty;

            string _Code = string.Empty;

            if (e.Item is GridDataItem && !e.Item.IsInEditMode)
            {
            }
            if (e.Item is GridFooterItem && !e.Item.IsInEditMode)
            {

            }
        }
        #endregion

        protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            // Checklist grid rows use grid category "1". Free attachments from AttachDoc use "0".
            // This value decides which set of documents the lookups and inserts below touch.
            string DocumentCategory = "1";

            if (e.CommandName == "Open")
            {
                try
                {
                    if (e.CommandName == "Open")
                    {
                        GridViewRow clickedRow = (GridViewRow)((Button)e.CommandSource).NamingContainer;
                        int rowIndex = clickedRow.RowIndex;
                        GridViewRow row = GridView1.Rows[rowIndex];
                        string key = GridView1.DataKeys[rowIndex].Value.ToString();

                        int _Exec = 0;

                        ListItem lstDocName = new ListItem();
                        
                        // Documents are matched by description against the text of the fourth
                        // cell. Cell text is HTML-encoded by the grid, so it is decoded before
                        // comparing with doc_desc.
                        lstDocName.Text = Server.HtmlDecode(row.Cells[3].Text);

                        // Get the DataKeyValue identifying the row you clicked
                        IBLEmployee _iBLEmployee = SetupBLFactory.GetEmployee();

                        EmployeeDocumentsSchema _employeeDocumentsSchema = new EmployeeDocumentsSchema();
                        IEnvelope _iEnvelope = new Envelope();

                        _employeeDocumentsSchema.DocumentsGridCategory = DocumentCategory;

                        _employeeDocumentsSchema.EmployeeID = lblEmp_Id.Text;
                        _iEnvelope.SetMaster(_employeeDocumentsSchema);

                        DataSet _dsEmpDocs = (DataSet)_iBLEmployee.GetEmpDocumentsByEmpAndDocsId(_iEnvelope).GetMaster();

                        if (_dsEmpDocs != null)
                            if (_dsEmpDocs.Tables.Count > 0)
                            if (_dsEmpDocs.Tables[0].Rows.Count > 0)
                            {
                                foreach (DataRow drDocList in _dsEmpDocs.Tables[0].Rows)
                                {
                                    if (drDocList["doc_desc"].ToString() == lstDocName.Text)
                                    {
                                        string _DocGuidId = drDocList["DOC_GUID"].ToString();
                                        string _lstDocName = lstDocName.Text;
                                        string _DocType = drDocList["DOC_TYPE"].ToString();
                                        string _DocExt = drDocList["DOC_EXT"].ToString();


                                        if (System.IO.File.Exists(Server.MapPath("~/Docs/EmpDocs/" + _DocGuidId + _DocExt)))
                                        {
                                            byte[] pic = StreamFile(Server.MapPath("~/Docs/EmpDocs/" + _DocGuidId + _DocExt));

                                            Response.Buffer = true;
                                            Response.Charset = "";
                                            Response.Cache.SetCacheability(HttpCacheability.NoCache);
                                            Response.ContentType = _DocType.ToString();
                                            // The download name is the grid's description text,
                                            // not the uploaded file name. The content type is the
                                            // one recorded at upload time.
                                            Response.AddHeader("content-disposition", "attachment;filename=" + _lstDocName);
                                            Response.BinaryWrite(pic);
                                            Response.Flush();

                                            // The flag is set before Response.End. Response.End
                                            // aborts the thread, so nothing after it in this
                                            // branch runs when a file is sent.
                                            _Exec = 1;

                                            Response.End();
                                        }



                                    }
                                }

                                // This is reached when no row's description matched or the matched
                                // file is missing from disk. Either case reports that the file is
                                // not uploaded.
                                if (_Exec == 0)
                                {
                                    throw new Exception("This File is Not Uploaded");
                                }

                            }
                            else
                            {
                               throw new Exception("NO Document Uploaded ");

                            }

                    }
                }
                catch (Exception Ex)
                {
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;

                    string exMsg = Utilities.GetExceptionMessage(Ex.Message);

                    if (exMsg != null)
                        Utilities.SetMessage(lblMessage, exMsg, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, Ex.Message, MessageType.Error);
                }

            }

            else if (e.CommandName == "Upload")
            {
                imgsuccess.Visible = false;
                imgerror.Visible = false;
                Utilities.SetMessage(lblMessage, "", MessageType.Success);

                GridViewRow clickedRow = (GridViewRow)((Button)e.CommandSource).NamingContainer;
                int rowIndex = clickedRow.RowIndex;
                GridViewRow row = GridView1.Rows[rowIndex];

                // Get Document Name from grid
                ListItem lstDocName = new ListItem();

                lstDocName.Text = Server.HtmlDecode(row.Cells[3].Text);

                // Get the DataKeyValue identifying the row you clicked
                string key = GridView1.DataKeys[rowIndex].Value.ToString();

                // Get the CheckBox within the Gridview Cell
                CheckBox chkSubmitted = row.Cells[1].FindControl("document_checkbox") as CheckBox;

                // Check it the CheckBox is checked
                bool chkIsChecked = chkSubmitted.Checked;


                //Get Button object
                Button btnUploadFile = (Button)e.CommandSource;
                // Only an "upload" command continues from here. The outer branch already matched
                // "Upload" exactly, so this check does not change the flow.
                if (e.CommandName.ToLower() != "upload")
                {
                    return;
                }

                FileUpload fileupload = (FileUpload)btnUploadFile.FindControl("FileUpload4");
                if (fileupload.HasFile)
                {
                    string _DocExt = string.Empty;
                    string _DocType = string.Empty;
                    string _DocGuid = string.Empty;

                    int _ExecInsert = 0;

                    if (fileupload.PostedFile.FileName != "")
                    {
                        int Bsize = fileupload.PostedFile.ContentLength;
                        _DocExt = System.IO.Path.GetExtension(fileupload.PostedFile.FileName).ToLowerInvariant();
                        _DocType = fileupload.PostedFile.ContentType;
                        byte[] Bytes = new byte[Bsize];



                        // Grid uploads allow up to 10,485,760 bytes (10 × 1024 × 1024), a smaller
                        // limit than the free attachment path. Zero-length files are rejected here
                        // too.
                        if (Bytes.Length > 10485760 || Bytes.Length <= 0)
                            throw new Exception("Can not upload file because file size is greater than 10 MB");

                        if (_DocExt == ".doc" || _DocExt == ".docx" || _DocExt == ".xls" || _DocExt == ".xlsx" || _DocExt == ".pdf" || _DocExt == ".txt" || _DocExt == ".jpg" || _DocExt == ".jpeg" || _DocExt == ".gif" || _DocExt == ".tiff" || _DocExt == ".png")
                        {
                            _DocGuid = Guid.NewGuid().ToString();

                            IBLEmployee _iBLEmployee = SetupBLFactory.GetEmployee();
                            IEnvelope _iEnvelope = new Envelope();

                            EmployeeDocumentsSchema _employeeDocumentsSchema = new EmployeeDocumentsSchema();

                            if (!string.IsNullOrEmpty(lblEmp_Id.Text))
                            {
                                _employeeDocumentsSchema.EmployeeID = lblEmp_Id.Text;
                                _employeeDocumentsSchema.DocumentsID = _DocGuid;
                                _employeeDocumentsSchema.DocumentsName = fileupload.FileName;
                                _employeeDocumentsSchema.DocumentsType = _DocType;
                                _employeeDocumentsSchema.DocumentsExt = _DocExt;
                                _employeeDocumentsSchema.DocumentsDescription = lstDocName.Text;
                                _employeeDocumentsSchema.DocumentsCategory = "Personnel";
                                _employeeDocumentsSchema.DocumentsGridCategory = DocumentCategory;
                                // The grid row's data key links the stored document to the
                                // checklist item it was uploaded against.
                                _employeeDocumentsSchema.DocumentsUploadId = key;

                                if (chkIsChecked)
                                {
                                    _employeeDocumentsSchema.DocumentsSubmitted = "Submitted";
                                }
                                else
                                {
                                    _employeeDocumentsSchema.DocumentsSubmitted = "0";
                                }

                                if (rbNone.Checked) _employeeDocumentsSchema.DocViewRights = 0;
                                else if (rbEmployee.Checked) _employeeDocumentsSchema.DocViewRights = 1;
                                else if (rbAdmin.Checked) _employeeDocumentsSchema.DocViewRights = 2;
                                else if (rbBoth.Checked) _employeeDocumentsSchema.DocViewRights = 3;


                                _iEnvelope.SetMaster(_employeeDocumentsSchema);
                                DataSet _dsEmpDocs = (DataSet)_iBLEmployee.GetEmpDocumentsByEmpAndDocsId(_iEnvelope).GetMaster();

                                if (_dsEmpDocs != null)
                                    if (_dsEmpDocs.Tables.Count > 0)
                                        if (_dsEmpDocs.Tables[0].Rows.Count > 0)
                                        {
                                            // If a document with the same description already
                                            // exists, it is replaced in place. The existing GUID
                                            // is reused, so the new file overwrites the old path
                                            // and the row is edited instead of inserted. The newly
                                            // generated GUID is then not used.
                                            foreach (DataRow drDocList in _dsEmpDocs.Tables[0].Rows)
                                            {
                                                if (drDocList["DOC_DESC"].ToString() == lstDocName.Text)
                                                {
                                                    _employeeDocumentsSchema.DocumentsID = drDocList["DOC_GUID"].ToString();
                                                    _DocGuid = _employeeDocumentsSchema.DocumentsID.ToString();
                                                    _iEnvelope.SetMaster(_employeeDocumentsSchema);
                                                    _ExecInsert = _iBLEmployee.EditEmpDocuments(_iEnvelope);
                                                    fileupload.SaveAs(Server.MapPath("~/Docs/EmpDocs/" + _DocGuid + _DocExt));
                                                }

                                            }

                                        }
                                // A new row is inserted only when no matching description was
                                // found or the edit reported 0 rows. In that case the file is
                                // saved under the GUID generated above. The row goes into the
                                // employee's documents (InsertEmpDocumentTemp writes
                                // SETUP_EMPLOYEE_DOCS), which the lookup above and the checklist read.
                                if (_ExecInsert == 0)
                                {
                                    _iEnvelope.SetMaster(_employeeDocumentsSchema);
                                    _ExecInsert = _iBLEmployee.InsertEmpDocumentTemp(_iEnvelope);
                                    fileupload.SaveAs(Server.MapPath("~/Docs/EmpDocs/" + _DocGuid + _DocExt));
                                    // DocumentCategory is fixed at "1" in this handler, so the
                                    // attachment list is not rebound from here. DocumentInfo below
                                    // refreshes the checklist instead.
                                    if (DocumentCategory == "0")
                                    {
                                        BindAllAttachment(lblEmp_Id.Text);
                                    }
                                }
                                if (_ExecInsert == 1)
                                {
                                    DocumentInfo();

                                    imgsuccess.Visible = true;
                                    imgerror.Visible = false;
                                    Utilities.SetMessage(lblMessage, "Document Attached Successfully", MessageType.Success);
                                }
                            }
                            else
                                throw new Exception("Employee Id is null");
                        }
                        else
                        {
                            imgsuccess.Visible = false;
                            imgerror.Visible = true;
                            Utilities.SetMessage(lblMessage, "This Extension file is not allowed", MessageType.Error);
                        }
                    }
                    else
                        throw new Exception("Please Select Document.");
                }

                // The description box is cleared after every upload attempt that does not throw,
                // whether or not the file was accepted.
                txtDescription.Text = string.Empty;
            }

        }

        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            switch (e.Row.RowType)
            {
                case DataControlRowType.DataRow:
                    DataRowView rowView = (DataRowView)e.Row.DataItem;
                    // A row that already has a stored file name shows its checkbox as ticked. Rows
                    // without a file keep whatever state the template binds.
                    if (!string.IsNullOrEmpty(rowView["DOC_FILENAME"].ToString()))
                    {
                        CheckBox chkSubmitted = (CheckBox)e.Row.FindControl("document_checkbox");

                        bool chkIsChecked = chkSubmitted.Checked;

                        if (chkSubmitted != null)
                        {
                            chkSubmitted.Checked = true;
                            break;
                        }


                    }
                    break;

            }
        }

        protected void chk_ContractualEmployee_CheckedChanged(object sender, EventArgs e)
        {
            // Contractual and outsource are treated as exclusive. Ticking contractual clears
            // outsource, but unticking it leaves outsource as it is.
            if(chk_ContractualEmployee.Checked)
            {
                chk_OutsourceEmployee.Checked = false;
            }
        }

        //Function to renable filter expand on header based on configuration
        private void ShowHideFilter()
        {
            // Reads the GriFilter setting. Only the value "0" collapses the filter row on each
            // grid; any other value, including a missing key, takes the else path.
            String SwitchFilter = ConfigurationManager.AppSettings["GriFilter"];
            if (SwitchFilter == "0")
            {
                Place.MasterTableView.IsFilterItemExpanded = false;
                RadGridQaul.MasterTableView.IsFilterItemExpanded = false;
                RadGridExp.MasterTableView.IsFilterItemExpanded = false;
                RadGridCont.MasterTableView.IsFilterItemExpanded = false;
                RadGridDriv.MasterTableView.IsFilterItemExpanded = false;
                RadGridHealth.MasterTableView.IsFilterItemExpanded = false;
                RadGridSkills.MasterTableView.IsFilterItemExpanded = false;
                RadGridPass.MasterTableView.IsFilterItemExpanded = false;
                RadGridHealth.MasterTableView.IsFilterItemExpanded = false;
                RadGridAssignJd.MasterTableView.IsFilterItemExpanded = false;
            }
            else
                Place.FilterMenu.Visible = true;
            RadGridQaul.FilterMenu.Visible = true;
            RadGridExp.FilterMenu.Visible = true;
            RadGridCont.FilterMenu.Visible = true;
            RadGridDriv.FilterMenu.Visible = true;
            RadGridHealth.FilterMenu.Visible = true;
            RadGridSkills.FilterMenu.Visible = true;
            RadGridPass.FilterMenu.Visible = true;
            RadGridHealth.FilterMenu.Visible = true;
            RadGridAssignJd.FilterMenu.Visible = true;

        }
    }
}
