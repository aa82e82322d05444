/*
 * Handles the card and document parts of an employee health history page: a Telerik grid of the
 * employee's other cards and a repeater of attached documents. Grid commands either switch a row
 * between display labels and edit controls, or build an EmployeeCustomCardInfoSchema, wrap it in
 * an Envelope and pass it to the employee business object for update, delete or insert. After a
 * successful write, the handler reloads the card data and rebinds the grid. Uploaded documents are
 * recorded through the same business object and saved under ~/Docs/EmpDocs with a new GUID as the
 * file name, and opening and removing rebuild that path through GetEmpDocPath. Handlers report
 * their outcome through lblMessage and the imgsuccess and imgerror icons.
 */
using System;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using System.Data;
using System.Web;
using Telerik.Web.UI;
using System.Web.UI;
using System.Web.UI.WebControls;
using TORSADEX.HR.HRIS.CORE;
using System.Web.UI.HtmlControls;
using TORSADEX.HR.ADMIN.CORE;
using TORSADEX.HR.ADMIN.BUSINESSLOGIC;
using System.IO;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class HealthHistory : BaseClass
    {
        #region Properties
        /// <summary>
        /// Absolute virtual path of the application root, such as "/" at the site root or "/hr"
        /// under a virtual directory.
        /// </summary>
        string root = System.Web.VirtualPathUtility.ToAbsolute("~");
        Label lblMsg = new Label();

        #endregion

        #region Events

        /// <summary>
        /// Dispatches grid commands by name. EditCard and CancelCard only toggle visibility inside
        /// the clicked row, while UpdateCard, DeleteCard and AddNew call the business object and,
        /// when it returns 1, reload and rebind the grid. EditCard has its own if, and CancelCard
        /// starts a second chain with the other commands; since the names differ, at most one
        /// branch does work for a given command.
        /// </summary>
        protected void RadGridCardInfo_ItemCommand(object source, GridCommandEventArgs e)
        {
            #region Edit Other Employee Card

            if (e.CommandName.Equals("EditCard"))
            {
                // Each control is found by column unique name and then by control id, and each
                // cast assumes the grid template places that control in that column.
                GridDataItem item = (GridDataItem)e.Item;
                ImageButton btnUpdateOTCInfo = (ImageButton)item["Action"].FindControl("lnkUpdateCard");
                ImageButton btnCancelOTCInfo = (ImageButton)item["Action"].FindControl("lnkCancelCard");
                ImageButton btnEditOTCInfo = (ImageButton)item["Action"].FindControl("lnkEditCard");
                ImageButton btnRemoveOTCInfo = (ImageButton)item["Action"].FindControl("lnkDeleteCard");

                Label lblCardSeqNo = (Label)item["OTH_SEQ_NO"].FindControl("lblCardSeqNo");
                Label lblCardNumber = (Label)item["OTH_CARD_NO"].FindControl("lblCardNumber");
                RadTextBox txtEditCardNumber = (RadTextBox)item["OTH_CARD_NO"].FindControl("txtEditCardNumber");
                Label lblCardType = (Label)item["CRDT_TITLE"].FindControl("lblCardType");
                RadComboBox ddlEditCardType = (RadComboBox)item["CRDT_TITLE"].FindControl("ddlEditCardType");
                RadDatePicker txtIssueDateEdit = (RadDatePicker)item["OTH_ISSUE_DATE"].FindControl("txtIssueDateEdit");
                Label lblIssueDate = (Label)item["OTH_ISSUE_DATE"].FindControl("lblIssueDate");
                RadDatePicker txtExpiryDateEdit = (RadDatePicker)item["OTH_EXPIRY_DATE"].FindControl("txtExpiryDateEdit");
                Label lblExpiryDate = (Label)item["OTH_EXPIRY_DATE"].FindControl("lblExpiryDate");
                RadComboBox ddlEditCity = (RadComboBox)item["CTY_TITLE"].FindControl("ddlEditCity");
                Label lblCity = (Label)item["CTY_TITLE"].FindControl("lblCity");
                Label lblCountry = (Label)item["CON_TITLE"].FindControl("lblCountry");
                RadComboBox ddlEditCountry = (RadComboBox)item["CON_TITLE"].FindControl("ddlEditCountry");

                // Puts the row into edit mode by hiding the display labels and the Edit and Delete
                // buttons, then showing the inputs with Update and Cancel. Card type stays a label
                // and its combo box stays hidden, so the type cannot be changed while editing;
                // UpdateCard takes it from the row's CRDT_ID data key instead.
                btnEditOTCInfo.Visible = false;
                btnRemoveOTCInfo.Visible = false;
                lblCardNumber.Visible = false;
                lblCardType.Visible = true;
                lblIssueDate.Visible = false;
                lblExpiryDate.Visible = false;
                lblCity.Visible = false;
                lblCountry.Visible = false;
                btnUpdateOTCInfo.Visible = true;
                btnCancelOTCInfo.Visible = true;
                txtEditCardNumber.Visible = true;
                ddlEditCardType.Visible = false;
                txtIssueDateEdit.Visible = true;
                txtExpiryDateEdit.Visible = true;
                ddlEditCity.Visible = true;
                ddlEditCountry.Visible = true;

                // Registers a client script that calls $.hideprogress() when the response loads;
                // every branch uses the same type and key.
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }

            if (e.CommandName.Equals("CancelCard"))
            {
                GridDataItem item = (GridDataItem)e.Item;
                ImageButton btnUpdateOTCInfo = (ImageButton)item["Action"].FindControl("lnkUpdateCard");
                ImageButton btnCancelOTCInfo = (ImageButton)item["Action"].FindControl("lnkCancelCard");
                ImageButton btnEditOTCInfo = (ImageButton)item["Action"].FindControl("lnkEditCard");
                ImageButton btnRemoveOTCInfo = (ImageButton)item["Action"].FindControl("lnkDeleteCard");

                Label lblCardSeqNo = (Label)item["OTH_SEQ_NO"].FindControl("lblCardSeqNo");
                Label lblCardNumber = (Label)item["OTH_CARD_NO"].FindControl("lblCardNumber");
                RadTextBox txtEditCardNumber = (RadTextBox)item["OTH_CARD_NO"].FindControl("txtEditCardNumber");
                Label lblCardType = (Label)item["CRDT_TITLE"].FindControl("lblCardType");
                RadComboBox ddlEditCardType = (RadComboBox)item["CRDT_TITLE"].FindControl("ddlEditCardType");
                RadDatePicker txtIssueDateEdit = (RadDatePicker)item["OTH_ISSUE_DATE"].FindControl("txtIssueDateEdit");
                Label lblIssueDate = (Label)item["OTH_ISSUE_DATE"].FindControl("lblIssueDate");
                RadDatePicker txtExpiryDateEdit = (RadDatePicker)item["OTH_EXPIRY_DATE"].FindControl("txtExpiryDateEdit");
                Label lblExpiryDate = (Label)item["OTH_EXPIRY_DATE"].FindControl("lblExpiryDate");
                RadComboBox ddlEditCity = (RadComboBox)item["CTY_TITLE"].FindControl("ddlEditCity");
                Label lblCity = (Label)item["CTY_TITLE"].FindControl("lblCity");
                Label lblCountry = (Label)item["CON_TITLE"].FindControl("lblCountry");
                RadComboBox ddlEditCountry = (RadComboBox)item["CON_TITLE"].FindControl("ddlEditCountry");

                // Reverses the EditCard toggles one for one, restoring the labels and the Edit and
                // Delete buttons without saving anything.
                btnEditOTCInfo.Visible = true;
                btnRemoveOTCInfo.Visible = true;
                lblCardNumber.Visible = true;
                lblCardType.Visible = true;
                lblIssueDate.Visible = true;
                lblExpiryDate.Visible = true;
                lblCity.Visible = true;
                lblCountry.Visible = true;
                btnUpdateOTCInfo.Visible = false;
                btnCancelOTCInfo.Visible = false;
                txtEditCardNumber.Visible = false;
                ddlEditCardType.Visible = false;
                txtIssueDateEdit.Visible = false;
                txtExpiryDateEdit.Visible = false;
                ddlEditCity.Visible = false;
                ddlEditCountry.Visible = false;

                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
            #endregion

            #region Update Other Card Details

            else if (e.CommandName.Equals("UpdateCard"))
            {
                GridDataItem item = (GridDataItem)e.Item;
                Label lblCardSeqNo = (Label)item["OTH_SEQ_NO"].FindControl("lblCardSeqNo");
                Label lblCardNumber = (Label)item["OTH_CARD_NO"].FindControl("lblCardNumber");
                RadTextBox txtEditCardNumber = (RadTextBox)item["OTH_CARD_NO"].FindControl("txtEditCardNumber");
                Label lblCardType = (Label)item["CRDT_TITLE"].FindControl("lblCardType");
                RadComboBox ddlEditCardType = (RadComboBox)item["CRDT_TITLE"].FindControl("ddlEditCardType");
                RadDatePicker txtIssueDateEdit = (RadDatePicker)item["OTH_ISSUE_DATE"].FindControl("txtIssueDateEdit");
                Label lblIssueDate = (Label)item["OTH_ISSUE_DATE"].FindControl("lblIssueDate");
                RadDatePicker txtExpiryDateEdit = (RadDatePicker)item["OTH_EXPIRY_DATE"].FindControl("txtExpiryDateEdit");
                Label lblExpiryDate = (Label)item["OTH_EXPIRY_DATE"].FindControl("lblExpiryDate");
                RadComboBox ddlEditCity = (RadComboBox)item["CTY_TITLE"].FindControl("ddlEditCity");
                Label lblCity = (Label)item["CTY_TITLE"].FindControl("lblCity");
                Label lblCountry = (Label)item["CON_TITLE"].FindControl("lblCountry");
                RadComboBox ddlEditCountry = (RadComboBox)item["CON_TITLE"].FindControl("ddlEditCountry");
                string OTH_SEQ_NO = item.OwnerTableView.DataKeyValues[item.ItemIndex]["OTH_SEQ_NO"].ToString();
                // Card type comes from the data key rather than from the hidden combo box, so an
                // update keeps the row's original type.
                string CRDT_ID = item.OwnerTableView.DataKeyValues[item.ItemIndex]["CRDT_ID"].ToString();

                try
                {
                    IBLEmployee _BLEmployee = SetupBLFactory.GetEmployee();
                    IEnvelope _Envelope = new Envelope();
                    EmployeeCustomCardInfoSchema _EmployeeCustomCardInfoSchema = new EmployeeCustomCardInfoSchema();
                    int _result = 0;

                    _EmployeeCustomCardInfoSchema.EmployeeID = lblEmp_Id.Text;
                    // The sequence number is parsed from the row's label; an empty or non-numeric
                    // label throws a FormatException, which the catch below shows as an error.
                    _EmployeeCustomCardInfoSchema.SequenceNumber = Convert.ToInt32(lblCardSeqNo.Text);
                    _EmployeeCustomCardInfoSchema.CardNumber = txtEditCardNumber.Text;
                    _EmployeeCustomCardInfoSchema.CardTypeID = CRDT_ID;
                    // Index 0 of each combo box is treated as no selection, so city and country
                    // are set only when a later item is picked and otherwise keep the schema
                    // default. Dates are likewise set only when a date has been chosen.
                    if (ddlEditCity.SelectedIndex > 0)
                        _EmployeeCustomCardInfoSchema.CityID = ddlEditCity.SelectedValue;
                    if (txtIssueDateEdit.SelectedDate.HasValue)
                        _EmployeeCustomCardInfoSchema.IssueDate = Convert.ToDateTime(txtIssueDateEdit.SelectedDate);
                    if (txtExpiryDateEdit.SelectedDate.HasValue)
                        _EmployeeCustomCardInfoSchema.ExpiryDate = Convert.ToDateTime(txtExpiryDateEdit.SelectedDate);
                    if (ddlEditCountry.SelectedIndex > 0)
                        _EmployeeCustomCardInfoSchema.CountryID = ddlEditCountry.SelectedValue;
                    _Envelope.SetMaster(_EmployeeCustomCardInfoSchema);

                    // Only a result of 1 counts as success; any other value leaves the grid as it
                    // was and shows no message.
                    _result = _BLEmployee.EditCustomOtherCardInfo(_Envelope);
                    if (_result == 1)
                    {
                        // Reloads the employee's card data before DataBind so the rebound grid
                        // shows the saved values.
                        EmployeeCustomCardInfo(lblEmp_Id.Text);
                        RadGridCardInfo.DataBind();
                        this.imgsuccess.Visible = true;
                        this.imgerror.Visible = false;
                        Utilities.SetMessage(this.lblMessage, "Record Updated Successfully", MessageType.Success);
                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }
                catch (Exception exception)
                {
                    this.imgsuccess.Visible = false;
                    this.imgerror.Visible = true;

                    // GetExceptionMessage maps the raw message to a user-facing one; when it
                    // returns null, the raw exception text is shown instead.
                    string _message = Utilities.GetExceptionMessage(exception.Message);
                    if (_message != null)
                        Utilities.SetMessage(this.lblMessage, _message, MessageType.Error);
                    else
                        Utilities.SetMessage(this.lblMessage, exception.Message, MessageType.Error);

                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }
            #endregion

            #region Delete Other Card Details

            else if (e.CommandName.Equals("DeleteCard"))
            {
                GridDataItem item = (GridDataItem)e.Item;
                // Employee id, sequence number and card type all come from the clicked row's data
                // keys, while the reload after a successful delete uses lblEmp_Id.
                string _empID = item.OwnerTableView.DataKeyValues[item.ItemIndex]["EMP_ID"].ToString();
                string seqNo = item.OwnerTableView.DataKeyValues[item.ItemIndex]["OTH_SEQ_NO"].ToString();
                string CRDT_ID = item.OwnerTableView.DataKeyValues[item.ItemIndex]["CRDT_ID"].ToString();
                IBLEmployee _BLEmployee = SetupBLFactory.GetEmployee();
                IEnvelope _Envelope = new Envelope();
                EmployeeCustomCardInfoSchema _EmployeeCustomCardInfoSchema = new EmployeeCustomCardInfoSchema();
                try
                {
                    _EmployeeCustomCardInfoSchema.EmployeeID = _empID;
                    // An empty sequence key leaves SequenceNumber at the schema default instead of
                    // reaching Convert.ToInt32.
                    if (seqNo != string.Empty)
                        _EmployeeCustomCardInfoSchema.SequenceNumber = Convert.ToInt32(seqNo);
                    _EmployeeCustomCardInfoSchema.CardTypeID = CRDT_ID;
                    _Envelope.SetMaster(_EmployeeCustomCardInfoSchema);
                    // The removal is keyed on employee, sequence number and card type together,
                    // and a result of 1 triggers the reload and success message.
                    int _result = _BLEmployee.RemoveCustomOtherCardInfoBySeqNo(_Envelope);

                    if (_result == 1)
                    {
                        this.imgsuccess.Visible = true;
                        this.imgerror.Visible = false;
                        EmployeeCustomCardInfo(lblEmp_Id.Text);
                        RadGridCardInfo.DataBind();
                        Utilities.SetMessage(this.lblMessage, "Record Deleted Successfully", MessageType.Success);
                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }
                catch (Exception exception)
                {
                    this.imgsuccess.Visible = false;
                    this.imgerror.Visible = true;
                    string _message = Utilities.GetExceptionMessage(exception.Message);
                    if (_message != null)
                        Utilities.SetMessage(this.lblMessage, _message, MessageType.Error);
                    else
                        Utilities.SetMessage(this.lblMessage, exception.Message, MessageType.Error);
                }

            }
            #endregion

            #region Add New Other Card Info
            else if (e.CommandName.Equals("AddNew"))
            {
                try
                {
                    IBLEmployee _BLEmployee = SetupBLFactory.GetEmployee();
                    IEnvelope _Envelope = new Envelope();
                    EmployeeCustomCardInfoSchema _EmployeeCustomCardInfoSchema = new EmployeeCustomCardInfoSchema();
                    int _result = 0;

                    // For AddNew the inputs sit in the grid footer, so the item is cast to
                    // GridFooterItem; these casts are inside the try, so a missing control is
                    // reported through the catch.
                    GridFooterItem item = (GridFooterItem)e.Item;
                    RadComboBox ddlAddCardType = (RadComboBox)item["CRDT_TITLE"].FindControl("ddlAddCardType");
                    RadTextBox txtAddCardNumber = (RadTextBox)item["OTH_CARD_NO"].FindControl("txtAddCardNumber");
                    RadComboBox ddlAddCity = (RadComboBox)item["CTY_TITLE"].FindControl("ddlAddCity");
                    RadComboBox ddlAddCountry = (RadComboBox)item["CON_TITLE"].FindControl("ddlAddCountry");
                    RadDatePicker txtIssueDateAdd = (RadDatePicker)item["OTH_ISSUE_DATE"].FindControl("txtIssueDateAdd");
                    RadDatePicker txtExpiryDateAdd = (RadDatePicker)item["OTH_EXPIRY_DATE"].FindControl("txtExpiryDateAdd");

                    _EmployeeCustomCardInfoSchema.EmployeeID = lblEmp_Id.Text;
                    // The business object supplies the next sequence number for this employee
                    // before the insert.
                    _EmployeeCustomCardInfoSchema.SequenceNumber = _BLEmployee.GetNextEmployeeCustomOtherCardInfoBySeqNo(lblEmp_Id.Text);
                    _EmployeeCustomCardInfoSchema.CardNumber = txtAddCardNumber.Text;
                    // Unlike edit, the card type is picked from a combo box here; index 0 counts
                    // as no choice and leaves CardTypeID unset.
                    if (ddlAddCardType.SelectedIndex > 0)
                        _EmployeeCustomCardInfoSchema.CardTypeID = ddlAddCardType.SelectedValue;
                    if (txtIssueDateAdd.SelectedDate.HasValue)
                        _EmployeeCustomCardInfoSchema.IssueDate = Convert.ToDateTime(txtIssueDateAdd.SelectedDate);
                    if (txtExpiryDateAdd.SelectedDate.HasValue)
                        _EmployeeCustomCardInfoSchema.ExpiryDate = Convert.ToDateTime(txtExpiryDateAdd.SelectedDate);
                    if (ddlAddCountry.SelectedIndex > 0)
                        _EmployeeCustomCardInfoSchema.CountryID = ddlAddCountry.SelectedValue;
                    if (ddlAddCity.SelectedIndex > 0)
                        _EmployeeCustomCardInfoSchema.CityID = ddlAddCity.SelectedValue;
                    _Envelope.SetMaster(_EmployeeCustomCardInfoSchema);

                    _result = _BLEmployee.InsertCustomOtherCardInfo(_Envelope);
                    if (_result == 1)
                    {
                        EmployeeCustomCardInfo(lblEmp_Id.Text);
                        RadGridCardInfo.DataBind();
                        this.imgsuccess.Visible = true;
                        this.imgerror.Visible = false;
                        Utilities.SetMessage(this.lblMessage, "Record Saved Successfully", MessageType.Success);
                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }
                catch (Exception exception)
                {
                    this.imgsuccess.Visible = false;
                    this.imgerror.Visible = true;
                    string _message = Utilities.GetExceptionMessage(exception.Message);
                    if (_message != null)
                        Utilities.SetMessage(this.lblMessage, _message, MessageType.Error);
                    else
                        Utilities.SetMessage(this.lblMessage, exception.Message, MessageType.Error);

                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }
            #endregion
        }

        /// <summary>
        /// Handles the Open and Remove commands from the document repeater. Both split the command
        /// argument the same way and build the disk path through GetEmpDocPath. Any exception,
        /// including a missing file on Open, ends in the catch at the bottom and is shown in
        /// lblMessage.
        /// </summary>
        protected void rptDocument_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
            string[] _filePath;
            string _fileName;
            string _displayName;
            string _contentType;
            string _extension;
            byte[] _bytes = null;

            try
            {

                if (e.CommandName == "Open")
                {
                    // The command argument holds comma-separated parts in this order: stored
                    // name, display name, content type, extension. If there are fewer than three
                    // parts, an error is raised and shown by the catch below. The display name
                    // takes every part between the first and the last two, so it may hold commas.
                    _filePath = e.CommandArgument.ToString().Split(',');
                    _fileName = _filePath[0].ToString();
                    // For "a1,Report,final.pdf,application/pdf,.pdf" there are five parts, so Join
                    // takes two parts starting at index 1 and the display name is
                    // "Report,final.pdf".
                    _displayName = string.Join(",", _filePath, 1, _filePath.Length - 3);
                    _contentType = _filePath[_filePath.Length - 2].ToString();
                    _extension = _filePath[_filePath.Length - 1].ToString();

                    // The disk path is built only from the stored name and the extension, so the
                    // display name never becomes part of it.
                    string _docPath = GetEmpDocPath(_fileName, _extension);
                    // A missing file throws here, so the catch shows the message and no download
                    // starts.
                    if (System.IO.File.Exists(_docPath))
                    {
                        _bytes = StreamFile(_docPath);
                        // Sends the file as a download: buffered, with no charset and no caching,
                        // using the stored content type and the display name as the attachment
                        // name. Response.End ends the response after the bytes are flushed, so
                        // page markup is not appended to the file.
                        Response.Buffer = true;
                        Response.Charset = "";
                        Response.Cache.SetCacheability(HttpCacheability.NoCache);
                        Response.ContentType = _contentType;
                        Response.AddHeader("content-disposition",
                            "attachment;filename=" + _displayName);
                        Response.BinaryWrite(_bytes);
                        Response.Flush();
                        Response.End();
                    }
                    else
                        throw new Exception("This file is not exist.");
                }
                else if (e.CommandName == "Remove")
                {
                    IBLEmployee _BLEmployee = SetupBLFactory.GetEmployee();
                    EmployeeDocumentsSchema _EmployeeDocumentsSchema = new EmployeeDocumentsSchema();
                    IEnvelope _Envelope = new Envelope();

                    // Parsed the same way as for Open; this branch uses the stored name and the
                    // extension.
                    _filePath = e.CommandArgument.ToString().Split(',');
                    _fileName = _filePath[0].ToString();
                    _displayName = string.Join(",", _filePath, 1, _filePath.Length - 3);
                    _contentType = _filePath[_filePath.Length - 2].ToString();
                    _extension = _filePath[_filePath.Length - 1].ToString();
                    int _result = 0;

                    if (!String.IsNullOrEmpty(_fileName))
                    {
                        // The file is deleted first if it exists, and the database row is removed
                        // either way, so an entry whose file is already gone can still be
                        // detached.
                        string _docPath = GetEmpDocPath(_fileName, _extension);
                        if (System.IO.File.Exists(_docPath))
                        {
                            System.IO.File.Delete(_docPath);
                        }

                        _EmployeeDocumentsSchema.DocumentsID = _fileName;
                        _EmployeeDocumentsSchema.EmployeeID = lblEmp_Id.Text;
                        _Envelope.SetMaster(_EmployeeDocumentsSchema);
                        _result = _BLEmployee.RemoveEmpDocumentsByDocAndEmpId(_Envelope);

                        if (_result == 1)
                        {
                            this.imgsuccess.Visible = true;
                            this.imgerror.Visible = false;
                            Utilities.SetMessage(this.lblMessage, "Document Detached Successfully", MessageType.Success);
                        }
                        // The repeater is rebound whatever the result, so the list reflects the
                        // database after the attempt.
                        BindAllAttachment(lblEmp_Id.Text);
                    }
                }
            }
            catch (Exception ex)
            {
                this.imgerror.Visible = true;
                this.imgsuccess.Visible = false;

                string _message = Utilities.GetExceptionMessage(ex.Message);
                if (_message != null)
                    Utilities.SetMessage(this.lblMessage, _message, MessageType.Error);
                else
                    Utilities.SetMessage(this.lblMessage, ex.Message, MessageType.Error);
            }
        }

        /// <summary>
        /// Clears the message and both icons before attaching, so an earlier result does not
        /// linger. The description box is emptied only when AttachDoc returns without throwing.
        /// Errors here show the raw exception message, without the GetExceptionMessage mapping used
        /// by the other handlers.
        /// </summary>
        protected void btnAttach_Click(object sender, EventArgs e)
        {

            try
            {
                this.imgsuccess.Visible = false;
                this.imgerror.Visible = false;
                Utilities.SetMessage(this.lblMessage, "", MessageType.Success);

                AttachDoc();
                txtDescription.Text = string.Empty;
            }
            catch (Exception exception)
            {
                this.imgerror.Visible = true;
                this.imgsuccess.Visible = false;
                Utilities.SetMessage(this.lblMessage, exception.Message, MessageType.Error);
            }
        }

        /// <summary>
        /// Validates the posted file, records it through InsertEmpDocuments and only then writes it
        /// to disk. Each rejected case throws an Exception whose message btnAttach_Click shows. The
        /// checks run in this order: a file is chosen, its size, its extension, then the employee
        /// id.
        /// </summary>
        private void AttachDoc()
        {
            string extension = string.Empty;
            string ContentType = string.Empty;
            string _docGuid = string.Empty;
            byte[] bytes;
            int result = 0;
            // An empty FileName means no file was chosen.
            if (fuDoc.PostedFile.FileName != "")
            {
                int length = fuDoc.PostedFile.ContentLength;
                extension = Path.GetExtension(fuDoc.PostedFile.FileName).ToLowerInvariant();
                ContentType = fuDoc.PostedFile.ContentType;
                // The array's length equals ContentLength for the size test. The limit is 10 ×
                // 1024 × 1024 = 10485760 bytes, and an empty file also fails with the same size
                // message.
                bytes = new byte[length];
                if (bytes.Length > 10485760 || bytes.Length <= 0)
                    throw new Exception("Can not upload file because file size is greater than 10 MB");
                // The extension is lower-cased above, so ".PDF" or ".Jpg" is accepted like its
                // lower-case form.
                if (extension == ".doc" || extension == ".docx" || extension == ".xls" || extension == ".xlsx" || extension == ".pdf"
                    || extension == ".txt" || extension == ".jpg" || extension == ".jpeg" || extension == ".gif" || extension == ".tiff"
                    || extension == ".png")
                {
                    // A new GUID serves as both the DocumentsID and the stored file name, so two
                    // uploads with the same original name never share a path; the original name is
                    // kept in DocumentsName.
                    _docGuid = System.Guid.NewGuid().ToString();
                    IBLEmployee _BLEmployee = SetupBLFactory.GetEmployee();
                    IEnvelope _Envelope = new Envelope();
                    EmployeeDocumentsSchema _EmployeeDocumentsSchema = new EmployeeDocumentsSchema();

                    if (!String.IsNullOrEmpty(lblEmp_Id.Text))
                    {
                        _EmployeeDocumentsSchema.EmployeeID = lblEmp_Id.Text;
                        _EmployeeDocumentsSchema.DocumentsID = _docGuid;
                        _EmployeeDocumentsSchema.DocumentsName = fuDoc.FileName;
                        _EmployeeDocumentsSchema.DocumentsType = ContentType;
                        _EmployeeDocumentsSchema.DocumentsExt = extension;
                        _EmployeeDocumentsSchema.DocumentsDescription = txtDescription.Text;
                        _EmployeeDocumentsSchema.DocumentsCategory = "Personnel";
                        _EmployeeDocumentsSchema.DocumentsGridCategory = "0";
                        // The checked radio button sets the view right; if none is checked,
                        // DocViewRights keeps the schema default.
                        if (rbNone.Checked)
                            _EmployeeDocumentsSchema.DocViewRights = Convert.ToInt32(DocViewRight.None);
                        else if (rbEmployee.Checked)
                            _EmployeeDocumentsSchema.DocViewRights = Convert.ToInt32(DocViewRight.Employee);
                        else if (rbAdmin.Checked)
                            _EmployeeDocumentsSchema.DocViewRights = Convert.ToInt32(DocViewRight.Admin);
                        else if (rbBoth.Checked)
                            _EmployeeDocumentsSchema.DocViewRights = Convert.ToInt32(DocViewRight.Both);
                        _Envelope.SetMaster(_EmployeeDocumentsSchema);

                        result = _BLEmployee.InsertEmpDocuments(_Envelope);
                        if (result == 1)
                        {
                            // The file is saved only after the insert returns 1, named as the GUID
                            // plus the lower-cased extension, which is the name GetEmpDocPath
                            // rebuilds from the stored name and extension.
                            fuDoc.SaveAs(Server.MapPath("~/Docs/EmpDocs/" + _docGuid + extension));
                            BindAllAttachment(lblEmp_Id.Text);
                            this.imgsuccess.Visible = true;
                            this.imgerror.Visible = false;
                            Utilities.SetMessage(this.lblMessage, "Document Attached Successfully", MessageType.Success);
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

        #endregion

        #region Methods

        /// <summary>
        /// Loads the employee's documents into the repeater and adds a ViewRights text column
        /// derived from the numeric DOC_VIEW_RIGHTS value. An empty id does nothing, leaving the
        /// repeater as it was.
        /// </summary>
        private void BindAllAttachment(string _EmpId)
        {
            if (!String.IsNullOrEmpty(_EmpId))
            {
                IBLEmployee _BLEmployee = SetupBLFactory.GetEmployee();
                DataSet _allData = (DataSet)_BLEmployee.GetEmpDocumentsByEmpID(_EmpId).GetMaster();

                // The table is assigned before its rows are changed; this works because DataSource
                // holds the table itself, and DataBind below reads it only after the loop.
                rptDocument.DataSource = _allData.Tables[0];
                if (_allData != null)
                    if (_allData.Tables.Count > 0)
                        if (_allData.Tables[0].Rows.Count > 0)
                        {
                            // The column is added only when rows exist; with no rows, the repeater
                            // binds an empty table without it.
                            _allData.Tables[0].Columns.Add("ViewRights");

                            foreach (DataRow _profileDocumentRow in _allData.Tables[0].Rows)
                            {
                                switch (Convert.ToInt16(_profileDocumentRow["DOC_VIEW_RIGHTS"]))
                                {
                                    case (Int16)DocViewRight.None:
                                        _profileDocumentRow["ViewRights"] = "None";
                                        break;
                                    case (Int16)DocViewRight.Employee:
                                        _profileDocumentRow["ViewRights"] = "Employee";
                                        break;
                                    // Admin is displayed as "Immediate". A value that matches none
                                    // of the cases leaves ViewRights as DBNull.
                                    case (Int16)DocViewRight.Admin:
                                        _profileDocumentRow["ViewRights"] = "Immediate";
                                        break;
                                    case (Int16)DocViewRight.Both:
                                        _profileDocumentRow["ViewRights"] = "Both";
                                        break;


                                }
                            }
                        }


                rptDocument.DataBind();
                rptDocument.Visible = true;

            }
        }

        /// <summary>
        /// Returns the DOC_GUID of the first row that GetEmpRefNoFromPending gives for hEmpId and
        /// HScreenTag, or an empty string when that value is empty or DBNull, since DBNull converts
        /// to an empty string.
        /// </summary>
        private string BindRefrenceNo()
        {
            string _refrenceNO = string.Empty;
            IBLEmployee _BLEmployee = SetupBLFactory.GetEmployee();
            DataSet _dataset = (DataSet)_BLEmployee.GetEmpRefNoFromPending(hEmpId.Value, HScreenTag.Value).GetMaster();
            if (!string.IsNullOrEmpty(_dataset.Tables[0].Rows[0]["DOC_GUID"].ToString()))
                _refrenceNO = _dataset.Tables[0].Rows[0]["DOC_GUID"].ToString();

            return _refrenceNO;
        }

        /// <summary>
        /// Builds the full disk path for a stored document and refuses any name that resolves
        /// outside the document folder. For fileName "abc" and extension ".pdf", the result is the
        /// folder followed by "abc.pdf". A name containing "..\" that climbs out of the folder
        /// fails the prefix check and throws the same message as a missing file.
        /// </summary>
        private string GetEmpDocPath(string fileName, string extension)
        {
            string baseDir = Path.GetFullPath(Server.MapPath("~/Docs/EmpDocs/"));
            // The trailing separator keeps the prefix check exact, so a sibling folder whose name
            // merely starts with EmpDocs does not pass.
            if (!baseDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
                baseDir += Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(Path.Combine(baseDir, fileName + extension));
            if (!fullPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase))
                throw new Exception("This file is not exist.");
            return fullPath;
        }

        /// <summary>
        /// Reads the whole file into one array sized to its length, using a single Read call, and
        /// closes the stream before returning.
        /// </summary>
        private byte[] StreamFile(string filename)
        {
            FileStream Fs = new FileStream(filename, FileMode.Open, FileAccess.Read);
            byte[] imgdata = new Byte[Fs.Length];
            Fs.Read(imgdata, 0, Convert.ToInt32(Fs.Length));
            Fs.Close();
            return imgdata;
        }
        /// <summary>
        /// Keeps the contractual and outsourced boxes from both being checked: checking contractual
        /// clears outsourced, while unchecking contractual changes nothing.
        /// </summary>
        protected void chk_ContractualEmployee_CheckedChanged(object sender, EventArgs e)
        {
            if(chk_ContractualEmployee.Checked)
            {
                chk_OutsourceEmployee.Checked = false;
            }
        }
        #endregion
    }
}
