/*
 * Code-behind for the employee skill page: it handles the card grid's row commands, the document
 * repeater's commands and the attach button. Every card or document change builds a schema object,
 * wraps it in an Envelope with SetMaster and passes it to the IBLEmployee returned by
 * SetupBLFactory.GetEmployee. A result of 1 counts as success, and only then is the list reloaded.
 * Most handlers share lblEmp_Id.Text as the employee key, and all report through imgsuccess,
 * imgerror and lblMessage. An attached file is stored under ~/Docs/EmpDocs with a new GUID as its
 * name, and Open and Remove rebuild that path through GetDocumentPath.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using System.Data;
using System.Collections;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using System.Xml.Serialization;
using System.IO;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class SkillInfo : BaseClass
    {
        /// <summary>
        /// Application root as an absolute virtual path, such as "/" or "/HRIS", resolved when the
        /// page instance is built.
        /// </summary>
        string root = System.Web.VirtualPathUtility.ToAbsolute("~");
        Label lblMsg = new Label();
        /// <summary>
        /// Each command name is tested in its own if, and Equals is case-sensitive, so a command
        /// only matches its exact spelling. EditCard and CancelCard only switch which controls are
        /// visible in the row. UpdateCard, DeleteCard and AddNew call the business layer and reload
        /// the grid on success.
        /// </summary>
        protected void RadGridCardInfo_ItemCommand(object source, GridCommandEventArgs e)
        {
            if (e.CommandName.Equals("EditCard"))
            {
                // Each cell is found by its column unique name and each control by its ID, and the
                // result is cast directly. If a template ID changes, FindControl returns null and
                // the first Visible assignment throws.
                GridDataItem item = (GridDataItem)e.Item;
                ImageButton ibtnUpdateEdu = (ImageButton)item["Action"].FindControl("lnkUpdateCard");
                ImageButton ibtnCancelEdu = (ImageButton)item["Action"].FindControl("lnkCancelCard");

                ImageButton ibtnEditEdu = (ImageButton)item["Action"].FindControl("lnkEditCard");
                ImageButton ibtnDelete = (ImageButton)item["Action"].FindControl("lnkDeleteCard");

                Label lblCardSeqNo = (Label)item["OTH_SEQ_NO"].FindControl("lblCardSeqNo");
                Label lblCardNo = (Label)item["OTH_CARD_NO"].FindControl("lblCardNumber");
                RadTextBox txtCardNo = (RadTextBox)item["OTH_CARD_NO"].FindControl("txtEditCardNumber");

                Label lblCardType = (Label)item["CRDT_TITLE"].FindControl("lblCardType");
                RadComboBox ddlCardType = (RadComboBox)item["CRDT_TITLE"].FindControl("ddlEditCardType");

                RadDatePicker txtIssueDate = (RadDatePicker)item["OTH_ISSUE_DATE"].FindControl("txtIssueDateEdit");
                Label lblIssueDate = (Label)item["OTH_ISSUE_DATE"].FindControl("lblIssueDate");

                RadDatePicker txtExpiryDate = (RadDatePicker)item["OTH_EXPIRY_DATE"].FindControl("txtExpiryDateEdit");
                Label lblExpiryDate = (Label)item["OTH_EXPIRY_DATE"].FindControl("lblExpiryDate");

                RadComboBox ddlCity = (RadComboBox)item["CTY_TITLE"].FindControl("ddlEditCity");
                Label lblCity = (Label)item["CTY_TITLE"].FindControl("lblCity");

                Label lblCountry = (Label)item["CON_TITLE"].FindControl("lblCountry");
                RadComboBox ddlCountry = (RadComboBox)item["CON_TITLE"].FindControl("ddlEditCountry");



                // Edit mode shows Update and Cancel in place of Edit and Delete, and swaps the
                // value labels for editors.
                ibtnUpdateEdu.Visible = true;
                ibtnCancelEdu.Visible = true;

                ibtnEditEdu.Visible = false;
                ibtnDelete.Visible = false;

                // The card type label stays visible and its combo stays hidden, so the type is
                // read-only while editing. UpdateCard takes the type from the row's data keys, not
                // from the combo.
                lblCardNo.Visible = false;
                lblCardType.Visible = true;
                lblIssueDate.Visible = false;
                lblExpiryDate.Visible = false;
                lblCity.Visible = false;
                lblCountry.Visible = false;

                txtCardNo.Visible = true;
                ddlCardType.Visible = false;
                txtIssueDate.Visible = true;
                txtExpiryDate.Visible = true;
                ddlCity.Visible = true;
                ddlCountry.Visible = true;


                // Calls the client-side hideprogress function once the postback ends, which
                // removes the progress indicator shown while the command ran.
                ScriptManager.RegisterClientScriptBlock(Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);

            
            }
            // Restores the read-only layout. This is the exact reverse of the visibility settings
            // made by EditCard.
            if (e.CommandName.Equals("CancelCard"))
            {
                GridDataItem item = (GridDataItem)e.Item;
                ImageButton ibtnUpdateEdu = (ImageButton)item["Action"].FindControl("lnkUpdateCard");
                ImageButton ibtnCancelEdu = (ImageButton)item["Action"].FindControl("lnkCancelCard");

                ImageButton ibtnEditEdu = (ImageButton)item["Action"].FindControl("lnkEditCard");
                ImageButton ibtnDelete = (ImageButton)item["Action"].FindControl("lnkDeleteCard");

                Label lblCardSeqNo = (Label)item["OTH_SEQ_NO"].FindControl("lblCardSeqNo");
                Label lblCardNo = (Label)item["OTH_CARD_NO"].FindControl("lblCardNumber");
                RadTextBox txtCardNo = (RadTextBox)item["OTH_CARD_NO"].FindControl("txtEditCardNumber");

                Label lblCardType = (Label)item["CRDT_TITLE"].FindControl("lblCardType");
                RadComboBox ddlCardType = (RadComboBox)item["CRDT_TITLE"].FindControl("ddlEditCardType");

                RadDatePicker txtIssueDate = (RadDatePicker)item["OTH_ISSUE_DATE"].FindControl("txtIssueDateEdit");
                Label lblIssueDate = (Label)item["OTH_ISSUE_DATE"].FindControl("lblIssueDate");

                RadDatePicker txtExpiryDate = (RadDatePicker)item["OTH_EXPIRY_DATE"].FindControl("txtExpiryDateEdit");
                Label lblExpiryDate = (Label)item["OTH_EXPIRY_DATE"].FindControl("lblExpiryDate");

                RadComboBox ddlCity = (RadComboBox)item["CTY_TITLE"].FindControl("ddlEditCity");
                Label lblCity = (Label)item["CTY_TITLE"].FindControl("lblCity");

                Label lblCountry = (Label)item["CON_TITLE"].FindControl("lblCountry");
                RadComboBox ddlCountry = (RadComboBox)item["CON_TITLE"].FindControl("ddlEditCountry");


                // Nothing is saved here; the editors are only hidden, and values typed into them
                // are left in place.
                ibtnUpdateEdu.Visible = false;
                ibtnCancelEdu.Visible = false;

                ibtnEditEdu.Visible = true;
                ibtnDelete.Visible = true;

                lblCardNo.Visible = true;
                lblCardType.Visible = true;
                lblIssueDate.Visible = true;
                lblExpiryDate.Visible = true;
                lblCity.Visible = true;
                lblCountry.Visible = true;

                txtCardNo.Visible = false;
                ddlCardType.Visible = false;
                txtIssueDate.Visible = false;
                txtExpiryDate.Visible = false;
                ddlCity.Visible = false;
                ddlCountry.Visible = false;

                ScriptManager.RegisterClientScriptBlock(Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);
                
            }


            // Saves the edited row. The card type comes from the row's data keys, and every other
            // value comes from the row's editors.
            if (e.CommandName.Equals("UpdateCard"))
            {
                GridDataItem item = (GridDataItem)e.Item;
                Label lblCardSeqNo = (Label)item["OTH_SEQ_NO"].FindControl("lblCardSeqNo");
                Label lblCardNo = (Label)item["OTH_CARD_NO"].FindControl("lblCardNumber");
                RadTextBox txtCardNo = (RadTextBox)item["OTH_CARD_NO"].FindControl("txtEditCardNumber");

                Label lblCardType = (Label)item["CRDT_TITLE"].FindControl("lblCardType");
                RadComboBox ddlCardType = (RadComboBox)item["CRDT_TITLE"].FindControl("ddlEditCardType");

                RadDatePicker txtIssueDate = (RadDatePicker)item["OTH_ISSUE_DATE"].FindControl("txtIssueDateEdit");
                Label lblIssueDate = (Label)item["OTH_ISSUE_DATE"].FindControl("lblIssueDate");

                RadDatePicker txtExpiryDate = (RadDatePicker)item["OTH_EXPIRY_DATE"].FindControl("txtExpiryDateEdit");
                Label lblExpiryDate = (Label)item["OTH_EXPIRY_DATE"].FindControl("lblExpiryDate");

                RadComboBox ddlCity = (RadComboBox)item["CTY_TITLE"].FindControl("ddlEditCity");
                Label lblCity = (Label)item["CTY_TITLE"].FindControl("lblCity");

                Label lblCountry = (Label)item["CON_TITLE"].FindControl("lblCountry");
                RadComboBox ddlCountry = (RadComboBox)item["CON_TITLE"].FindControl("ddlEditCountry");


              

                // DataKeyValues is indexed by the item's position in its table view. Each key name
                // must appear in the grid's DataKeyNames, otherwise the Hashtable returns null and
                // ToString throws.
                String SeqNo = ((Hashtable)((GridItem)item).OwnerTableView.DataKeyValues[((GridItem)item).ItemIndex])["OTH_SEQ_NO"].ToString();
                String CardType = ((Hashtable)((GridItem)item).OwnerTableView.DataKeyValues[((GridItem)item).ItemIndex])["CRDT_ID"].ToString();

                IBLEmployee _IBLEmployee;
                try
                {
                    _IBLEmployee = SetupBLFactory.GetEmployee();
                    IEnvelope env = new Envelope();
                    EmployeeCustomCardInfoSchema _schEmployeeCustomCardInfo = new EmployeeCustomCardInfoSchema();

                    int Result = 0;

                    _schEmployeeCustomCardInfo.EmployeeID = lblEmp_Id.Text;
                    // The sequence number is parsed from the hidden label. Text that is not
                    // numeric throws a FormatException, which the catch below shows as an error.
                    _schEmployeeCustomCardInfo.SequenceNumber = Convert.ToInt32(lblCardSeqNo.Text);
                    _schEmployeeCustomCardInfo.CardNumber = txtCardNo.Text;
                    _schEmployeeCustomCardInfo.CardTypeID = CardType;
                    // Index 0 is treated as "no choice", so CityID is left unset. For example, a
                    // selection at index 0 sends no city, and a selection at index 3 sends that
                    // item's value.
                    if (ddlCity.SelectedIndex > 0)
                    {
                        _schEmployeeCustomCardInfo.CityID = ddlCity.SelectedValue;
                    }
                    // SelectedDate is a nullable DateTime, so an empty picker leaves IssueDate at
                    // the schema's default instead of sending a value.
                    if (txtIssueDate.SelectedDate != null)
                    {
                        _schEmployeeCustomCardInfo.IssueDate = Convert.ToDateTime(txtIssueDate.SelectedDate);
                    }
                    if (txtExpiryDate.SelectedDate != null)
                    {
                        _schEmployeeCustomCardInfo.ExpiryDate = Convert.ToDateTime(txtExpiryDate.SelectedDate);
                    }
                    if (ddlCountry.SelectedIndex > 0)
                    {
                        _schEmployeeCustomCardInfo.CountryID = ddlCountry.SelectedValue;
                    }

                    env.SetMaster(_schEmployeeCustomCardInfo);

                    // A return of 1 means the edit was applied. Any other value leaves the grid
                    // and the status controls as they were.
                    Result = _IBLEmployee.EditCustomOtherCardInfo(env);

                    if (Result == 1)
                    {
                        // Reloads the card data for the employee, then rebinds so the row drops
                        // out of edit mode with the saved values.
                        EmployeeCustomCardInfo(lblEmp_Id.Text);
                        RadGridCardInfo.DataBind();

                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        
                        Utilities.SetMessage(lblMessage, "Record Updated Successfully", MessageType.Success);
                        
                        ScriptManager.RegisterClientScriptBlock(Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }

                }
                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    
                    // GetExceptionMessage receives the raw text. When it returns null, the
                    // original exception text is shown as is.
                    string message = Utilities.GetExceptionMessage(ex.Message);


                    if (message != null)
                        Utilities.SetMessage(lblMessage, message, TORSADEX.HR.HRIS.CORE.MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, TORSADEX.HR.HRIS.CORE.MessageType.Error);

                    ScriptManager.RegisterClientScriptBlock(Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);

                }
             
            }

            // Deletes the row identified by employee, sequence and card type, all read from the
            // grid's data keys and not from any visible control.
            if (e.CommandName.Equals("DeleteCard"))
            {
                GridDataItem item = (GridDataItem)e.Item;
                // The employee comes from the row's EMP_ID key here, but the reload after success
                // uses lblEmp_Id.Text.
                String empno = ((Hashtable)((GridItem)item).OwnerTableView.DataKeyValues[((GridItem)item).ItemIndex])["EMP_ID"].ToString();
                String SeqNo = ((Hashtable)((GridItem)item).OwnerTableView.DataKeyValues[((GridItem)item).ItemIndex])["OTH_SEQ_NO"].ToString();
                String CardType = ((Hashtable)((GridItem)item).OwnerTableView.DataKeyValues[((GridItem)item).ItemIndex])["CRDT_ID"].ToString();

                
                IBLEmployee _IBLEmployee;
                _IBLEmployee = SetupBLFactory.GetEmployee();
                IEnvelope env = new Envelope();
                EmployeeCustomCardInfoSchema _schEmployeeCustomCardInfo = new EmployeeCustomCardInfoSchema();
                try
                {
                    int Result = 0;
                    
                    _schEmployeeCustomCardInfo.EmployeeID = empno;

                    // An empty sequence key leaves SequenceNumber at the schema default instead of
                    // failing on Convert.ToInt32("").
                    if (SeqNo != string.Empty)
                        _schEmployeeCustomCardInfo.SequenceNumber = Convert.ToInt32(SeqNo);
                    _schEmployeeCustomCardInfo.CardTypeID = CardType;

                    env.SetMaster(_schEmployeeCustomCardInfo);

                    // Removal is keyed on the sequence number; a result of 1 is the only case that
                    // refreshes the grid.
                    Result = _IBLEmployee.RemoveCustomOtherCardInfoBySeqNo(env);

                    if (Result == 1)
                    {
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;

                        EmployeeCustomCardInfo(lblEmp_Id.Text);
                        RadGridCardInfo.DataBind();
                        
                        Utilities.SetMessage(lblMessage, "Record Deleted Successfully", MessageType.Success);
                        
                        ScriptManager.RegisterClientScriptBlock(Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }
                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    string message = Utilities.GetExceptionMessage(ex.Message);


                    if (message != null)
                        Utilities.SetMessage(lblMessage, message, TORSADEX.HR.HRIS.CORE.MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, TORSADEX.HR.HRIS.CORE.MessageType.Error);
                    
                }



            }

            // Adds a card using the add controls in the grid footer.
            if (e.CommandName.Equals("AddNew"))
            {

                IBLEmployee _IBLEmployee;
                try
                {


                    _IBLEmployee = SetupBLFactory.GetEmployee();
                    IEnvelope env = new Envelope();
                    EmployeeCustomCardInfoSchema _schEmployeeCustomCardInfo = new EmployeeCustomCardInfoSchema();

                    int Result = 0;

                    // The cast requires the command to come from the footer item. If it comes from
                    // any other item, an InvalidCastException is thrown and shown as an error.
                    GridFooterItem item = (GridFooterItem)e.Item;
                    RadComboBox ddlCardType = (RadComboBox)item["CRDT_TITLE"].FindControl("ddlAddCardType");
                    RadTextBox txtCardNo = (RadTextBox)item["OTH_CARD_NO"].FindControl("txtAddCardNumber");

                    RadComboBox ddlCity = (RadComboBox)item["CTY_TITLE"].FindControl("ddlAddCity");
                    RadComboBox ddlCountry = (RadComboBox)item["CON_TITLE"].FindControl("ddlAddCountry");

                    RadDatePicker txtIssueDate = (RadDatePicker)item["OTH_ISSUE_DATE"].FindControl("txtIssueDateAdd");
                    RadDatePicker txtExpiryDate = (RadDatePicker)item["OTH_EXPIRY_DATE"].FindControl("txtExpiryDateAdd");

                    _schEmployeeCustomCardInfo.EmployeeID = lblEmp_Id.Text;
                    // The next sequence number is fetched from the business layer for this
                    // employee before the insert. It is not read from the grid.
                    _schEmployeeCustomCardInfo.SequenceNumber = _IBLEmployee.GetNextEmployeeCustomOtherCardInfoBySeqNo(lblEmp_Id.Text);
                    _schEmployeeCustomCardInfo.CardNumber = txtCardNo.Text;
                    // As in UpdateCard, index 0 of each combo means no selection, so the related
                    // ID is sent unset.
                    if (ddlCardType.SelectedIndex > 0)
                    {
                        _schEmployeeCustomCardInfo.CardTypeID = ddlCardType.SelectedValue;
                    }

                    if (txtIssueDate.SelectedDate != null)
                    {
                        _schEmployeeCustomCardInfo.IssueDate = Convert.ToDateTime(txtIssueDate.SelectedDate);
                    }
                    if (txtExpiryDate.SelectedDate != null)
                    {
                        _schEmployeeCustomCardInfo.ExpiryDate = Convert.ToDateTime(txtExpiryDate.SelectedDate);
                    }
                    if (ddlCountry.SelectedIndex > 0)
                    {
                        _schEmployeeCustomCardInfo.CountryID = ddlCountry.SelectedValue;
                    }
                    if (ddlCity.SelectedIndex > 0)
                    {
                        _schEmployeeCustomCardInfo.CityID = ddlCity.SelectedValue;
                    }

                    env.SetMaster(_schEmployeeCustomCardInfo);
                    // A result of 1 reloads the data and rebinds the grid, which also rebuilds the
                    // footer's add controls.
                    Result = _IBLEmployee.InsertCustomOtherCardInfo(env);

                    if (Result == 1)
                    {
                        EmployeeCustomCardInfo(lblEmp_Id.Text);
                        RadGridCardInfo.DataBind();

                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Success);


                        ScriptManager.RegisterClientScriptBlock(Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }

                }
                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    string message = Utilities.GetExceptionMessage(ex.Message);

                    if (message != null)
                        Utilities.SetMessage(lblMessage, message, TORSADEX.HR.HRIS.CORE.MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, TORSADEX.HR.HRIS.CORE.MessageType.Error);

                    ScriptManager.RegisterClientScriptBlock(Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);

                }
            }

        }

        /// <summary>
        /// Handles Open (download) and Remove (detach) for a document row. Both read a
        /// comma-separated argument in the form GUID, original name, content type, extension. The
        /// original name may itself contain commas.
        /// </summary>
        protected void rptDocument_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
            string[] saCommands;
            string fileName;
            string originalname;
            string contenttype;
            string fileExt;

            byte[] content;
            
            try
            {
                if (e.CommandName == "Open")
                {
                    // Worked example: "abc,My,File.pdf,application/pdf,.pdf" splits into 5 parts.
                    // fileName is "abc". originalname joins 5-3 = 2 parts starting at index 1,
                    // giving "My,File.pdf". contenttype is "application/pdf" and fileExt is
                    // ".pdf".
                    saCommands = e.CommandArgument.ToString().Split(',');
                    fileName = saCommands[0].ToString();
                    originalname = string.Join(",", saCommands, 1, saCommands.Length - 3);
                    contenttype = saCommands[saCommands.Length - 2].ToString();
                    fileExt = saCommands[saCommands.Length - 1].ToString();

                    // The path is rebuilt as the GUID plus the extension inside the documents
                    // folder. This matches how AttachDoc saved the file.
                    string documentPath = GetDocumentPath(fileName, fileExt);
                    if (File.Exists(documentPath))
                    {
                        content = StreamFile(documentPath);
                        // Buffers the whole body and turns off caching. The raw bytes are then
                        // sent with the stored content type.
                        Response.Buffer = true;
                        Response.Charset = "";
                        Response.Cache.SetCacheability(HttpCacheability.NoCache);
                        Response.ContentType = contenttype;
                        // "attachment" makes the browser download the file instead of showing it,
                        // and the original upload name is suggested as the file name.
                        Response.AddHeader("content-disposition", "attachment;filename=" + originalname);
                        Response.BinaryWrite(content);
                        Response.Flush();
                        // Response.End stops page processing here, so nothing after the file bytes
                        // is rendered into the response.
                        Response.End();
                    }
                    else
                        throw new Exception("This file is not exist.");

                }
                else if (e.CommandName == "Remove")
                {
                    // Detach deletes the file on disk first and then the database record. Once the
                    // file is gone it is not restored, even if the record removal does not return
                    // 1.
                    IBLEmployee _ibl = SetupBLFactory.GetEmployee();
                    EmployeeDocumentsSchema _sch = new EmployeeDocumentsSchema();
                    Envelope _env = new Envelope();


                    saCommands = e.CommandArgument.ToString().Split(',');
                    fileName = saCommands[0].ToString();

                    originalname = string.Join(",", saCommands, 1, saCommands.Length - 3);
                    contenttype = saCommands[saCommands.Length - 2].ToString();
                    fileExt = saCommands[saCommands.Length - 1].ToString();


                    int Result = 0;

                    // An empty GUID skips the whole removal, with no message and no rebind.
                    if (!string.IsNullOrEmpty(fileName))
                    {
                        string documentPath = GetDocumentPath(fileName, fileExt);
                        // A file that is already missing is skipped silently, and the record is
                        // still removed.
                        if (File.Exists(documentPath)) File.Delete(documentPath);
                        _sch.DocumentsID = fileName;
                        _sch.EmployeeID = lblEmp_Id.Text;

                        _env.SetMaster(_sch);
                        Result = _ibl.RemoveEmpDocumentsByDocAndEmpId(_env);

                        if (Result == 1)
                        {
                            imgsuccess.Visible = true; imgerror.Visible = false;
                            Utilities.SetMessage(lblMessage, "Document Detached Successfully", MessageType.Success);
                        }

                        // The document list is reloaded whatever the removal returned.
                        BindAllAttachment(lblEmp_Id.Text);

                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions from both commands land here, including the "not exist" error thrown
                // for a missing or rejected path.
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                string message = Utilities.GetExceptionMessage(ex.Message);

                if (message != null)
                    Utilities.SetMessage(lblMessage, message, TORSADEX.HR.HRIS.CORE.MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, TORSADEX.HR.HRIS.CORE.MessageType.Error);
            }
        }

        /// <summary>
        /// Clears any earlier status before AttachDoc runs. Validation failures are thrown as
        /// exceptions, and their text is shown directly without going through GetExceptionMessage.
        /// </summary>
        protected void btnAttach_Click(object sender, EventArgs e)
        {
            try
            {
                imgsuccess.Visible = false; imgerror.Visible = false;
                Utilities.SetMessage(lblMessage, "", MessageType.Success);
                AttachDoc();
                // The description box is cleared only when AttachDoc returns without throwing.
                txtDescription.Text = string.Empty;
            }
            catch (Exception ex)
            {
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                Utilities.SetMessage(lblMessage, ex.Message, TORSADEX.HR.HRIS.CORE.MessageType.Error);
            }

        }
	 /// <summary>
	 /// Checks run in this order: a file was chosen, its size is within 1 to 10485760 bytes, its
	 /// extension is allowed, and an employee ID is present. The database record is inserted before
	 /// the file is written. The file is saved only when the insert returns 1, so a failed insert
	 /// leaves nothing on disk.
	 /// </summary>
	 private void AttachDoc()
        {
            string oriFileExt = string.Empty;
            string oriFileType = string.Empty;
            string oriFileName = string.Empty;
            byte[] FileContent;
            int Result = 0;

            if (fuDoc.PostedFile.FileName != "")
            {
                // The byte array is only allocated so its Length can be checked. The uploaded
                // bytes are never copied into it; SaveAs writes them later.
                int FileSize = fuDoc.PostedFile.ContentLength;
                oriFileExt = System.IO.Path.GetExtension(fuDoc.PostedFile.FileName).ToLowerInvariant(); oriFileType = fuDoc.PostedFile.ContentType; FileContent = new byte[FileSize];
                // 10485760 is 10 × 1024 × 1024. A zero-byte upload also fails here, with the same
                // size message.
                if (FileContent.Length > 10485760 || FileContent.Length <= 0) throw new Exception("Can not upload file because file size is greater than 10 MB");
                // The extension is lowercased first, so ".PDF" matches ".pdf". Any extension
                // outside this list is rejected.
                if (oriFileExt == ".doc" || oriFileExt == ".docx" || oriFileExt == ".xls" || oriFileExt == ".xlsx" || oriFileExt == ".pdf" || oriFileExt == ".txt" || oriFileExt == ".jpg" || oriFileExt == ".jpeg" || oriFileExt == ".gif" || oriFileExt == ".tiff" || oriFileExt == ".png")
                {
                    // The stored file is named with a new GUID, and the uploaded name is kept only
                    // in DocumentsName. Two uploads with the same name therefore never overwrite
                    // each other.
                    oriFileName = Guid.NewGuid().ToString();

                    IBLEmployee _ibl = SetupBLFactory.GetEmployee();
                    IEnvelope _env = new Envelope();
                    EmployeeDocumentsSchema _EmployeeDocumentsSchema = new EmployeeDocumentsSchema();
                    if (!string.IsNullOrEmpty(lblEmp_Id.Text))
                    {
                        _EmployeeDocumentsSchema.EmployeeID = lblEmp_Id.Text;

                        _EmployeeDocumentsSchema.DocumentsID = oriFileName;



                        _EmployeeDocumentsSchema.DocumentsName = fuDoc.FileName;
                        _EmployeeDocumentsSchema.DocumentsType = oriFileType;
                        _EmployeeDocumentsSchema.DocumentsExt = oriFileExt;
                        _EmployeeDocumentsSchema.DocumentsDescription = txtDescription.Text;
                        // Documents attached from this page are always filed under the "Personnel"
                        // category with grid category "0".
                        _EmployeeDocumentsSchema.DocumentsCategory = "Personnel";
                        _EmployeeDocumentsSchema.DocumentsGridCategory = "0";

                        // The first checked radio button sets the view rights. If none is checked,
                        // DocViewRights keeps the schema's default.
                        if (rbNone.Checked) _EmployeeDocumentsSchema.DocViewRights = (int)DocViewRight.None;
                        else if (rbEmployee.Checked) _EmployeeDocumentsSchema.DocViewRights = (int)DocViewRight.Employee;
                        else if (rbAdmin.Checked) _EmployeeDocumentsSchema.DocViewRights = (int)DocViewRight.Admin;
                        else if (rbBoth.Checked) _EmployeeDocumentsSchema.DocViewRights = (int)DocViewRight.Both;


                        _env.SetMaster(_EmployeeDocumentsSchema);
                        Result = _ibl.InsertEmpDocuments(_env);

                        if (Result == 1)
                        {
                            // Saves to ~/Docs/EmpDocs/<GUID><extension>. This must match the path
                            // GetDocumentPath rebuilds for Open and Remove.
                            fuDoc.SaveAs(Server.MapPath("~/Docs/EmpDocs/" + oriFileName + oriFileExt));
                            BindAllAttachment(lblEmp_Id.Text);


                            imgsuccess.Visible = true; imgerror.Visible = false;
                            Utilities.SetMessage(lblMessage, "Document Attached Successfully", MessageType.Success);

                        }

                    }
                    else throw new Exception("Employee Id is null");
                }
                else
                    throw new Exception("This Extension file is not allowed");
            }
            else
                throw new Exception("Please Select Document.");
        }
	 
        /// <summary>
        /// Loads the employee's documents into the repeater and adds a text ViewRights column for
        /// display. An empty employee ID leaves the repeater unchanged.
        /// </summary>
        private void BindAllAttachment(string _EmpId)
        {
            if (!string.IsNullOrEmpty(_EmpId))
            {
                IBLEmployee _Employee = SetupBLFactory.GetEmployee();
                // The envelope returned by GetEmpDocumentsByEmpID carries a DataSet as its master
                // object.
                DataSet ds = (DataSet)_Employee.GetEmpDocumentsByEmpID(_EmpId).GetMaster();

                rptDocument.DataSource = ds.Tables[0];
                // The data source is set before the column is added. Because it is the same table
                // object, the bind below still sees ViewRights.
                if (ds != null) if (ds.Tables.Count > 0) if (ds.Tables[0].Rows.Count > 0)
                        {
                            // Columns.Add with only a name creates a string column, which starts
                            // empty in every row.
                            ds.Tables[0].Columns.Add("ViewRights");
                            foreach (DataRow r in ds.Tables[0].Rows)
                            {
                                // DOC_VIEW_RIGHTS must hold a number. DBNull makes Convert.ToInt16
                                // throw, and a value outside the four enum members leaves
                                // ViewRights empty.
                                switch (Convert.ToInt16(r["DOC_VIEW_RIGHTS"]))
                                {
                                    case (int)DocViewRight.None:
                                        r["ViewRights"] = "None";
                                        break;
                                    case (int)DocViewRight.Employee:
                                        r["ViewRights"] = "Employee";
                                        break;
                                    case (int)DocViewRight.Admin:
                                        // Admin rights are displayed with the label "Immediate",
                                        // not "Admin".
                                        r["ViewRights"] = "Immediate";
                                        break;
                                    case (int)DocViewRight.Both:
                                        r["ViewRights"] = "Both";
                                        break;
                                }
                            }
                        }

                rptDocument.DataBind();

                rptDocument.Visible = true;
            }
        }
        /// <summary>
        /// Returns DOC_GUID from the first pending row for the hidden employee ID and screen tag,
        /// or an empty string when that value is blank.
        /// </summary>
        private string BindRefrenceNo()
        {
            string RefNo = string.Empty;
            IBLEmployee _Employee = SetupBLFactory.GetEmployee();
            // Rows[0] assumes at least one row comes back. With no rows the indexer throws.
            DataSet ds1 = (DataSet)_Employee.GetEmpRefNoFromPending(hEmpId.Value, HScreenTag.Value).GetMaster();

            if (!string.IsNullOrEmpty(ds1.Tables[0].Rows[0]["DOC_GUID"].ToString())) RefNo = ds1.Tables[0].Rows[0]["DOC_GUID"].ToString();
            return RefNo;
        }
        /// <summary>
        /// Builds the absolute path of a stored document and refuses any result that lies outside
        /// the documents folder.
        /// </summary>
        private string GetDocumentPath(string fileName, string fileExt)
        {
            string baseDir = Path.GetFullPath(Server.MapPath("~/Docs/EmpDocs/"));
            // The trailing separator stops the prefix test from matching a sibling folder. For
            // example, "...\EmpDocs2\x" does not start with "...\EmpDocs\".
            if (!baseDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
                baseDir += Path.DirectorySeparatorChar;
            // GetFullPath resolves "." and ".." segments. For example, fileName "..\other" with
            // ".pdf" resolves to "...\Docs\other.pdf".
            string fullPath = Path.GetFullPath(Path.Combine(baseDir, fileName + fileExt));
            // That example does not start with the base folder, so it is refused with the same
            // message used for a missing file. The comparison ignores case.
            if (!fullPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase))
                throw new Exception("This file is not exist.");
            return fullPath;
        }
        /// <summary>
        /// Reads an entire file into memory and returns its bytes for the download in Open.
        /// </summary>
        private byte[] StreamFile(string filename)
        {
            FileStream objfilestream = new FileStream(filename, FileMode.Open, FileAccess.Read);
            // The length is cast to int, so this buffer can only be sized for files below 2 GB.
            int len = (int)objfilestream.Length;
            byte[] documentcontents = new byte[len];
            objfilestream.Read(documentcontents, 0, Convert.ToInt32(objfilestream.Length));
            objfilestream.Close();
            return documentcontents;
        }

        /// <summary>
        /// Checking Contractual unchecks Outsource. Unchecking Contractual changes nothing, and
        /// this handler never checks Outsource.
        /// </summary>
        protected void chk_ContractualEmployee_CheckedChanged(object sender, EventArgs e)
        {
            if (chk_ContractualEmployee.Checked) { chk_OutsourceEmployee.Checked = false; }
        }

     
    }
}
