/*
 * Runs the card and document parts of an employee page: a Telerik grid of card records with in-row
 * edit, update, delete and footer add, and a repeater of attached documents with download, removal
 * and upload. Each data change wraps a schema object in an Envelope and passes it to the
 * IBLEmployee from SetupBLFactory; a return of 1 counts as success, after which the list is
 * rebound and lblMessage, imgsuccess and imgerror show the outcome. The employee id shared by most
 * steps is read from lblEmp_Id. Documents are kept on disk under ~/Docs/EmpDocs as a new GUID plus
 * the lower-cased extension, while the original file name, type and view rights go into the
 * database record.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.IO;
using TORSADEX.HR.HRIS.UX;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.CORE;
using Microsoft.Practices.EnterpriseLibrary.Caching;
using Telerik.Web.UI;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class ExperienceInfo1 : BaseClass
    {
        /// <summary>
        /// Absolute virtual path of the application root, resolved once when the page object is
        /// created, for example "/" at the site root or "/hr/" under a virtual directory.
        /// </summary>
        private string root = VirtualPathUtility.ToAbsolute("~");
        private Label lblMsg = new Label();


        /// <summary>
        /// Dispatches the card grid's commands by name. EditCard and CancelCard only swap which
        /// controls in the clicked row are visible, so editing happens in place without the grid's
        /// own edit mode. UpdateCard, DeleteCard and AddNew call the business layer and rebind on
        /// success. An exception in those three is caught and shown in lblMessage. The friendlier
        /// text from Utilities.GetExceptionMessage is used when it returns non-null, otherwise the
        /// raw exception message.
        /// </summary>
        protected void RadGridCardInfo_ItemCommand(object source, GridCommandEventArgs e)
        {
            // Controls are looked up by grid column unique name ("Action", "OTH_CARD_NO" and so
            // on) and then by control id inside that cell, so renaming a column or a template
            // control in markup breaks these casts at run time.
            if (e.CommandName.Equals("EditCard"))
            {
                GridDataItem dataItem = (GridDataItem)e.Item;
                ImageButton lnkUpdate = (ImageButton)dataItem["Action"].FindControl("lnkUpdateCard");
                ImageButton lnkCancel = (ImageButton)dataItem["Action"].FindControl("lnkCancelCard");
                ImageButton lnkEdit = (ImageButton)dataItem["Action"].FindControl("lnkEditCard");
                ImageButton lnkDelete = (ImageButton)dataItem["Action"].FindControl("lnkDeleteCard");

                Label lblCardSeqNo = (Label)dataItem["OTH_SEQ_NO"].FindControl("lblCardSeqNo");
                Label lblCardNo = (Label)dataItem["OTH_CARD_NO"].FindControl("lblCardNumber");
                RadTextBox txtCardNo = (RadTextBox)dataItem["OTH_CARD_NO"].FindControl("txtEditCardNumber");
                Label lblCardTypeId = (Label)dataItem["CRDT_TITLE"].FindControl("lblCardType");
                RadComboBox ddlCardType = (RadComboBox)dataItem["CRDT_TITLE"].FindControl("ddlEditCardType");
                RadDatePicker txtIssueDate = (RadDatePicker)dataItem["OTH_ISSUE_DATE"].FindControl("txtIssueDateEdit");
                Label lblIssueDate = (Label)dataItem["OTH_ISSUE_DATE"].FindControl("lblIssueDate");
                RadDatePicker txtExpiryDate = (RadDatePicker)dataItem["OTH_EXPIRY_DATE"].FindControl("txtExpiryDateEdit");
                Label lblExpiryDate = (Label)dataItem["OTH_EXPIRY_DATE"].FindControl("lblExpiryDate");
                RadComboBox ddlCity = (RadComboBox)dataItem["CTY_TITLE"].FindControl("ddlEditCity");
                Label lblCity = (Label)dataItem["CTY_TITLE"].FindControl("lblCity");
                Label lblCountry = (Label)dataItem["CON_TITLE"].FindControl("lblCountry");
                RadComboBox ddlCountry = (RadComboBox)dataItem["CON_TITLE"].FindControl("ddlEditCountry");

                // Switches the row to edit mode. Display labels and the Edit and Delete buttons
                // are hidden, while the Update and Cancel buttons and the editors are shown. The
                // card type label stays visible and its combo box stays hidden, so the card type
                // cannot be changed here; UpdateCard takes it from the row's data key instead.
                lnkEdit.Visible = false;
                lnkDelete.Visible = false;
                lblCardNo.Visible = false;
                lblCardTypeId.Visible = true;
                lblIssueDate.Visible = false;
                lblExpiryDate.Visible = false;
                lblCity.Visible = false;
                lblCountry.Visible = false;

                lnkUpdate.Visible = true;
                lnkCancel.Visible = true;
                txtCardNo.Visible = true;
                ddlCardType.Visible = false;
                txtIssueDate.Visible = true;
                txtExpiryDate.Visible = true;
                ddlCity.Visible = true;
                ddlCountry.Visible = true;

                // Sends the client script "$.hideprogress();" with the response under the key
                // "closeRemoveToolTip". Registering the same key twice on one page adds the block
                // only once.
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);

            }

            // Reverses the EditCard toggling exactly: labels and Edit/Delete back on, editors and
            // Update/Cancel off. Any values typed into the editors are not saved.
            if (e.CommandName.Equals("CancelCard"))
            {

                GridDataItem dataItem = (GridDataItem)e.Item;
                ImageButton lnkUpdate = (ImageButton)dataItem["Action"].FindControl("lnkUpdateCard");
                ImageButton lnkCancel = (ImageButton)dataItem["Action"].FindControl("lnkCancelCard");
                ImageButton lnkEdit = (ImageButton)dataItem["Action"].FindControl("lnkEditCard");
                ImageButton lnkDelete = (ImageButton)dataItem["Action"].FindControl("lnkDeleteCard");

                Label lblCardSeqNo = (Label)dataItem["OTH_SEQ_NO"].FindControl("lblCardSeqNo");
                Label lblCardNo = (Label)dataItem["OTH_CARD_NO"].FindControl("lblCardNumber");
                RadTextBox txtCardNo = (RadTextBox)dataItem["OTH_CARD_NO"].FindControl("txtEditCardNumber");
                Label lblCardTypeId = (Label)dataItem["CRDT_TITLE"].FindControl("lblCardType");
                RadComboBox ddlCardType = (RadComboBox)dataItem["CRDT_TITLE"].FindControl("ddlEditCardType");
                RadDatePicker txtIssueDate = (RadDatePicker)dataItem["OTH_ISSUE_DATE"].FindControl("txtIssueDateEdit");
                Label lblIssueDate = (Label)dataItem["OTH_ISSUE_DATE"].FindControl("lblIssueDate");
                RadDatePicker txtExpiryDate = (RadDatePicker)dataItem["OTH_EXPIRY_DATE"].FindControl("txtExpiryDateEdit");
                Label lblExpiryDate = (Label)dataItem["OTH_EXPIRY_DATE"].FindControl("lblExpiryDate");
                RadComboBox ddlCity = (RadComboBox)dataItem["CTY_TITLE"].FindControl("ddlEditCity");
                Label lblCity = (Label)dataItem["CTY_TITLE"].FindControl("lblCity");
                Label lblCountry = (Label)dataItem["CON_TITLE"].FindControl("lblCountry");
                RadComboBox ddlCountry = (RadComboBox)dataItem["CON_TITLE"].FindControl("ddlEditCountry");

                lnkEdit.Visible = true;
                lnkDelete.Visible = true;
                lblCardNo.Visible = true;
                lblCardTypeId.Visible = true;
                lblIssueDate.Visible = true;
                lblExpiryDate.Visible = true;
                lblCity.Visible = true;
                lblCountry.Visible = true;

                lnkUpdate.Visible = false;
                lnkCancel.Visible = false;
                txtCardNo.Visible = false;
                ddlCardType.Visible = false;
                txtIssueDate.Visible = false;
                txtExpiryDate.Visible = false;
                ddlCity.Visible = false;
                ddlCountry.Visible = false;

                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);

            }
            else if (e.CommandName.Equals("UpdateCard"))
            {

                GridDataItem dataItem = (GridDataItem)e.Item;
                Label lblCardSeqNo = (Label)dataItem["OTH_SEQ_NO"].FindControl("lblCardSeqNo");
                Label lblCardNo = (Label)dataItem["OTH_CARD_NO"].FindControl("lblCardNumber");
                RadTextBox txtCardNo = (RadTextBox)dataItem["OTH_CARD_NO"].FindControl("txtEditCardNumber");
                Label lblCardTypeId = (Label)dataItem["CRDT_TITLE"].FindControl("lblCardType");
                RadComboBox ddlCardType = (RadComboBox)dataItem["CRDT_TITLE"].FindControl("ddlEditCardType");
                RadDatePicker txtIssueDate = (RadDatePicker)dataItem["OTH_ISSUE_DATE"].FindControl("txtIssueDateEdit");
                Label lblIssueDate = (Label)dataItem["OTH_ISSUE_DATE"].FindControl("lblIssueDate");
                RadDatePicker txtExpiryDate = (RadDatePicker)dataItem["OTH_EXPIRY_DATE"].FindControl("txtExpiryDateEdit");
                Label lblExpiryDate = (Label)dataItem["OTH_EXPIRY_DATE"].FindControl("lblExpiryDate");
                RadComboBox ddlCity = (RadComboBox)dataItem["CTY_TITLE"].FindControl("ddlEditCity");
                Label lblCity = (Label)dataItem["CTY_TITLE"].FindControl("lblCity");
                Label lblCountry = (Label)dataItem["CON_TITLE"].FindControl("lblCountry");
                RadComboBox ddlCountry = (RadComboBox)dataItem["CON_TITLE"].FindControl("ddlEditCountry");

                // The sequence number and card type id are read from the grid's DataKeyValues, so
                // both must be listed in the table view's DataKeyNames or the indexer yields
                // nothing to convert.
                string OTHER_SEQ_NO = dataItem.OwnerTableView.DataKeyValues[dataItem.ItemIndex]["OTH_SEQ_NO"].ToString();
                string OTHER_CARD_TYPE = dataItem.OwnerTableView.DataKeyValues[dataItem.ItemIndex]["CRDT_ID"].ToString();


                try
                {
                    IBLEmployee _ibl = SetupBLFactory.GetEmployee();
                    IEnvelope _envelope = new Envelope();
                    EmployeeCustomCardInfoSchema _card = new EmployeeCustomCardInfoSchema();
                    int returnValue = 0;
                    _card.EmployeeID = lblEmp_Id.Text;
                    // The sequence number sent for the update comes from the hidden row label.
                    // Convert.ToInt32 throws on empty or non-numeric text, and the catch below
                    // reports that.
                    _card.SequenceNumber = Convert.ToInt32(lblCardSeqNo.Text);
                    _card.CardNumber = txtCardNo.Text;
                    _card.CardTypeID = OTHER_CARD_TYPE;
                    // Index 0 of the city and country combos is treated as "no selection", so
                    // those fields are left unset on the schema rather than sent as the first list
                    // entry.
                    if (ddlCity.SelectedIndex > 0)
                        _card.CityID = ddlCity.SelectedValue;
                    // An empty date picker leaves the date unset, so clearing an issue or expiry
                    // date in the row does not send a value for it.
                    if (txtIssueDate.SelectedDate.HasValue)
                        _card.IssueDate = Convert.ToDateTime(txtIssueDate.SelectedDate);
                    if (txtExpiryDate.SelectedDate.HasValue)
                        _card.ExpiryDate = Convert.ToDateTime(txtExpiryDate.SelectedDate);
                    if (ddlCountry.SelectedIndex > 0)
                        _card.CountryID = ddlCountry.SelectedValue;
                    _envelope.SetMaster(_card);
                    // Only a return value of 1 refreshes the grid and shows a message. Any other
                    // value leaves the row in edit mode with no feedback.
                    returnValue = _ibl.EditCustomOtherCardInfo(_envelope);
                    if (returnValue == 1)
                    {
                        // The card list is reloaded through EmployeeCustomCardInfo with the
                        // current employee id before DataBind, so the grid binds after that call.
                        // Rebinding also rebuilds the rows in display mode.
                        EmployeeCustomCardInfo(lblEmp_Id.Text.ToString());
                        this.RadGridCardInfo.DataBind();
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        Utilities.SetMessage(lblMessage, "Record Updated Successfully", MessageType.Information);
                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);

                    }

                }
                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    string message = Utilities.GetExceptionMessage(ex.Message);
                    if (message != null)
                        Utilities.SetMessage(lblMessage, message, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);


                }
            }
            
            else if (e.CommandName.Equals("DeleteCard"))
            {
                // The row to delete is identified entirely by its data keys (EMP_ID, OTH_SEQ_NO,
                // CRDT_ID), not by the page's lblEmp_Id. The refresh after deletion still uses
                // lblEmp_Id.
                GridDataItem dataItem = (GridDataItem)e.Item;
                string EMP_ID = dataItem.OwnerTableView.DataKeyValues[dataItem.ItemIndex]["EMP_ID"].ToString();
                string SEQ_NO = dataItem.OwnerTableView.DataKeyValues[dataItem.ItemIndex]["OTH_SEQ_NO"].ToString();
                string OTHER_CARD_TYPE = dataItem.OwnerTableView.DataKeyValues[dataItem.ItemIndex]["CRDT_ID"].ToString();
                IBLEmployee _ibl = SetupBLFactory.GetEmployee();
                IEnvelope _envelope = new Envelope();
                EmployeeCustomCardInfoSchema _card = new EmployeeCustomCardInfoSchema();
                try
                {
                    _card.EmployeeID = EMP_ID;
                    // An empty sequence key leaves SequenceNumber unset on the schema, and the
                    // remove call is still made with just the employee id and card type.
                    if (SEQ_NO != string.Empty)
                        _card.SequenceNumber = Convert.ToInt32(SEQ_NO);
                    _card.CardTypeID = OTHER_CARD_TYPE;
                    _envelope.SetMaster(_card);
                    int returnValue = _ibl.RemoveCustomOtherCardInfoBySeqNo(_envelope);
                    if (returnValue == 1)

                    {
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        EmployeeCustomCardInfo(lblEmp_Id.Text.ToString());
                        this.RadGridCardInfo.DataBind();
                        Utilities.SetMessage(lblMessage, "Record Deleted Successfully", MessageType.Information);
                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);

                    }
                }
                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    string message = Utilities.GetExceptionMessage(ex.Message);
                    if (message != null)
                        Utilities.SetMessage(lblMessage, message, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                }
            }

            else if (e.CommandName.Equals("AddNew"))
            {
                try
                {
                    IBLEmployee _ibl = SetupBLFactory.GetEmployee();
                    IEnvelope _envelope = new Envelope();
                    EmployeeCustomCardInfoSchema _card = new EmployeeCustomCardInfoSchema();
                    int returnValue = 0;
                    // AddNew is raised from the grid footer, which holds the add controls. The
                    // cast fails if the command comes from any other item type, and the catch
                    // below reports that.
                    GridFooterItem footerItem = (GridFooterItem)e.Item;
                    RadComboBox ddlAddCardType = (RadComboBox)footerItem["CRDT_TITLE"].FindControl("ddlAddCardType");
                    RadTextBox txtAddCardNumber = (RadTextBox)footerItem["OTH_CARD_NO"].FindControl("txtAddCardNumber");
                    RadComboBox ddlAddCity = (RadComboBox)footerItem["CTY_TITLE"].FindControl("ddlAddCity");
                    RadComboBox ddlAddCountry = (RadComboBox)footerItem["CON_TITLE"].FindControl("ddlAddCountry");
                    RadDatePicker txtAddIssueDate = (RadDatePicker)footerItem["OTH_ISSUE_DATE"].FindControl("txtIssueDateAdd");
                    RadDatePicker txtAddExpiryDate = (RadDatePicker)footerItem["OTH_EXPIRY_DATE"].FindControl("txtExpiryDateAdd");

                    _card.EmployeeID = lblEmp_Id.Text;
                    // The next sequence number is fetched from the business layer before the
                    // insert, separately from the insert call itself.
                    _card.SequenceNumber = _ibl.GetNextEmployeeCustomOtherCardInfoBySeqNo(lblEmp_Id.Text);
                    _card.CardNumber = txtAddCardNumber.Text;
                    // With no card type chosen (index 0), CardTypeID is left unset and the insert
                    // still goes ahead. Whether it is accepted is decided by
                    // InsertCustomOtherCardInfo.
                    if(ddlAddCardType.SelectedIndex>0)
                        _card.CardTypeID = ddlAddCardType.SelectedValue;
                    if (txtAddIssueDate.SelectedDate.HasValue)
                        _card.IssueDate = Convert.ToDateTime(txtAddIssueDate.SelectedDate);
                    if (txtAddExpiryDate.SelectedDate.HasValue)
                        _card.ExpiryDate = Convert.ToDateTime(txtAddExpiryDate.SelectedDate);
                    if (ddlAddCountry.SelectedIndex > 0)
                        _card.CountryID = ddlAddCountry.SelectedValue;
                    if (ddlAddCity.SelectedIndex > 0)
                        _card.CityID = ddlAddCity.SelectedValue;
                    _envelope.SetMaster(_card);
                    returnValue = _ibl.InsertCustomOtherCardInfo(_envelope);
                    if (returnValue == 1)
                    {
                        EmployeeCustomCardInfo(lblEmp_Id.Text.ToString());
                        this.RadGridCardInfo.DataBind();
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;

                        Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Information);
                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);

                    }

                }
                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    string message = Utilities.GetExceptionMessage(ex.Message);
                    if (message != null)
                        Utilities.SetMessage(lblMessage, message, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }
        }

        /// <summary>
        /// Handles the document repeater's Open and Remove commands. Both parse the same
        /// comma-separated command argument and locate the stored file through GetEmpDocPath.
        /// Errors from either branch land in the shared catch and are shown in lblMessage.
        /// </summary>
        protected void rptDocument_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
            try
            {
                if (e.CommandName == "Open")
                {
                    // The command argument carries comma-separated fields in this order: document
                    // id, file name, content type and extension; the file name takes every field
                    // between the first and the last two. Fewer than three fields raise an error,
                    // which the catch below reports.
                    string[] args = e.CommandArgument.ToString().Split(',');
                    string docId = args[0].ToString();
                    // Worked example: "7f3a,report,final.pdf,application/pdf,.pdf" splits into 5
                    // fields. Join takes 5 − 3 = 2 fields from index 1, giving "report,final.pdf",
                    // so commas inside the name survive. With exactly three fields the count is 0
                    // and the name is empty.
                    string docName = string.Join(",", args, 1, args.Length - 3);
                    string docType = args[args.Length - 2].ToString();
                    string docExt = args[args.Length - 1].ToString();
                    // The stored file is found by id plus extension, not by the display name,
                    // matching how AttachDoc saves uploads.
                    string docPath = GetEmpDocPath(docId + docExt);
                    if (System.IO.File.Exists(docPath))
                    {

                        byte[] file = StreamFile(docPath);
                        // Streams the whole file as a download. Buffering is on and caching is
                        // disabled. The content type is set from the stored MIME type, and the
                        // attachment disposition uses the display name from the argument.
                        // Response.End stops the rest of the page from rendering into the file
                        // body.
                        Response.Buffer = true;
                        Response.Charset = "";
                        Response.Cache.SetCacheability(HttpCacheability.NoCache);
                        Response.ContentType = docType;
                        Response.AddHeader("content-disposition", "attachment;filename=" + docName);
                        Response.BinaryWrite(file);
                        Response.Flush();
                        Response.End();
                    }
                    else
                        throw new Exception("This file is not exist.");
                }
                else if (e.CommandName == "Remove")
                {
                    IBLEmployee _ibl = SetupBLFactory.GetEmployee();
                    EmployeeDocumentsSchema _docs = new EmployeeDocumentsSchema();
                    IEnvelope _envelope = new Envelope();
                    // Same argument layout as Open. Only docId and docExt are needed here; the
                    // name and type are parsed but not passed on.
                    string[] args = e.CommandArgument.ToString().Split(',');
                    string docId = args[0].ToString();
                    string docName = string.Join(",", args, 1, args.Length - 3);
                    string docType = args[args.Length - 2].ToString();
                    string docExt = args[args.Length - 1].ToString();
                    int returnValue = 0;
                    if (!string.IsNullOrEmpty(docId))
                    {
                        // The file on disk is deleted before the database record. If the record
                        // removal then fails, the file is already gone while the row remains
                        // listed.
                        string docPath = GetEmpDocPath(docId + docExt);
                        if (System.IO.File.Exists(docPath))
                            System.IO.File.Delete(docPath);

                        _docs.DocumentsID = docId;
                        _docs.EmployeeID = lblEmp_Id.Text;
                        _envelope.SetMaster(_docs);
                        returnValue = _ibl.RemoveEmpDocumentsByDocAndEmpId(_envelope);
                        if (returnValue == 1)
                        {
                            imgsuccess.Visible = true;
                            imgerror.Visible = false;
                            Utilities.SetMessage(lblMessage, "Document Detached Successfully", MessageType.Information);
                        }
                        // The list is rebound whether or not the removal returned 1, so the
                        // repeater always reflects the current database state after a Remove.
                        BindAllAttachment(lblEmp_Id.Text);
                    }
                }
            }
            catch (Exception ex)
            {
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                string message = Utilities.GetExceptionMessage(ex.Message);
                if (message != null)
                    Utilities.SetMessage(lblMessage, message, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

            }
        }
        /// <summary>
        /// Upload button handler. It clears any earlier message first and then lets AttachDoc do
        /// the work. Every validation failure in AttachDoc is an exception whose message is shown
        /// here as-is. The description box is cleared only when AttachDoc returns without throwing.
        /// </summary>
        protected void btnAttach_Click(object sender, EventArgs e)
        {
            try
            {
                imgsuccess.Visible = false;
                imgerror.Visible = false;
                Utilities.SetMessage(lblMessage, "", MessageType.Information);
                AttachDoc();
                txtDescription.Text = string.Empty;
            }
            catch (Exception ex)
            {
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }

        /// <summary>
        /// Validates the posted file and inserts the document record, then saves the file under a
        /// fresh GUID name. The checks run in a fixed order: a file is selected, its size is
        /// between 1 byte and 10 MB, the extension is allowed, and an employee id is present. Each
        /// failed check throws with its own message.
        /// </summary>
        private void AttachDoc()
        {
            string strExt = string.Empty;
            string strType = string.Empty;
            string DocId = string.Empty;
            byte[] BinaryData;
            int iReturn = 0;
            if (fuDoc.PostedFile.FileName != "")
            {
                int docSize = fuDoc.PostedFile.ContentLength;
                strExt = System.IO.Path.GetExtension(fuDoc.PostedFile.FileName).ToLowerInvariant();
                strType = fuDoc.PostedFile.ContentType;
                BinaryData = new Byte[docSize];
                // The limit is 10 × 1024 × 1024 bytes. A zero-length upload fails this same test
                // and gets the "greater than 10 MB" message.
                if (BinaryData.Length > 10485760 || BinaryData.Length <= 0) // 10 MB
                    throw new Exception("Can not upload file because file size is greater than 10 MB");
                // The extension, lower-cased above, must match this list exactly, so ".PDF" or
                // ".Jpg" passes like its lower-case form.
                if (strExt == ".doc" || strExt == ".docx" || strExt == ".xls" || strExt == ".xlsx" || strExt == ".pdf" || strExt == ".txt" || strExt == ".jpg" || strExt == ".jpeg" || strExt == ".gif" || strExt == ".tiff" || strExt == ".png")
                {

                    // A new GUID becomes both the record's id and the file name on disk, so two
                    // uploads with the same original name never overwrite each other.
                    DocId = System.Guid.NewGuid().ToString();
                    IBLEmployee _ibl = SetupBLFactory.GetEmployee();
                    IEnvelope _envelope = new Envelope();
                    EmployeeDocumentsSchema _schema = new EmployeeDocumentsSchema();
                    if (!string.IsNullOrEmpty(lblEmp_Id.Text))
                    {
                        _schema.EmployeeID = lblEmp_Id.Text;
                        _schema.DocumentsID = DocId;
                        _schema.DocumentsName = fuDoc.FileName;
                        _schema.DocumentsType = strType;
                        _schema.DocumentsExt = strExt;
                        _schema.DocumentsDescription = txtDescription.Text;
                        _schema.DocumentsCategory = "Personnel";
                        _schema.DocumentsGridCategory = "0";
                        // The four radio buttons map to view-rights codes 0–3. If none is checked,
                        // DocViewRights is left unset here. BindAllAttachment turns these same
                        // codes back into text.
                        if (rbNone.Checked)
                            _schema.DocViewRights = 0;
                        else if (rbEmployee.Checked)
                            _schema.DocViewRights = 1;
                        else if (rbAdmin.Checked)
                            _schema.DocViewRights = 2;
                        else if (rbBoth.Checked)
                            _schema.DocViewRights = 3;
                        _envelope.SetMaster(_schema);
                        // The record is inserted first and the file is written only when the
                        // insert returns 1. A failed insert therefore leaves nothing on disk, but
                        // a failure in SaveAs after a successful insert leaves a record without a
                        // file.
                        iReturn = _ibl.InsertEmpDocuments(_envelope);
                        if (iReturn == 1)
                        {
                            // The path is built from the server-generated GUID and the checked
                            // extension, so it matches what GetEmpDocPath(docId + docExt) resolves
                            // when opening or removing.
                            fuDoc.SaveAs(Server.MapPath("~/Docs/EmpDocs/" + DocId + strExt));
                            BindAllAttachment(lblEmp_Id.Text);
                            imgsuccess.Visible = true;
                            imgerror.Visible = false;
                            Utilities.SetMessage(lblMessage, "Document Attached Successfully", MessageType.Information);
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

        /// <summary>
        /// Loads the employee's documents into the repeater and adds a text "ViewRights" column
        /// derived from DOC_VIEW_RIGHTS. Nothing happens for an empty employee id. The repeater is
        /// bound and made visible even when the table has no rows.
        /// </summary>
        private void BindAllAttachment(string _EmpId)
        {
            if (!string.IsNullOrEmpty(_EmpId))
            {
                IBLEmployee _ibl = SetupBLFactory.GetEmployee();
                DataSet _EmpDoc = (DataSet)_ibl.GetEmpDocumentsByEmpID(_EmpId).GetMaster();
                rptDocument.DataSource = _EmpDoc.Tables[0];
                if (_EmpDoc != null)
                    if (_EmpDoc.Tables.Count > 0)
                        if (_EmpDoc.Tables[0].Rows.Count > 0)
                        {
                            // The column is added to the table already assigned as DataSource.
                            // That works because the repeater reads the data only at DataBind
                            // below, after the column and its values exist.
                            _EmpDoc.Tables[0].Columns.Add("ViewRights");
                            foreach (DataRow row in _EmpDoc.Tables[0].Rows)
                            {
                                // Codes map 0 → "None", 1 → "Employee", 2 → "Immediate", 3 →
                                // "Both". Any other numeric code matches no case and leaves
                                // ViewRights empty for that row.
                                switch (Convert.ToInt16(row["DOC_VIEW_RIGHTS"]))
                                {
                                    case 0:
                                        row["ViewRights"] = "None";
                                        break;
                                    case 1:
                                        row["ViewRights"] = "Employee";
                                        break;
                                    case 2:
                                        row["ViewRights"] = "Immediate";
                                        break;
                                    case 3:
                                        row["ViewRights"] = "Both";
                                        break;
                                }
                            }

                        }
                rptDocument.DataBind();
                rptDocument.Visible = true;
            }

        }
        /// <summary>
        /// Returns the DOC_GUID from the first row of the pending-reference lookup for hEmpId and
        /// HScreenTag, or an empty string when that value is empty. At least one row must come
        /// back, since Rows[0] throws on an empty table.
        /// </summary>
        private string BindRefrenceNo()
        {
            string strGuid = string.Empty;
            IBLEmployee _ibl = SetupBLFactory.GetEmployee();
            DataSet _employees = (DataSet)_ibl.GetEmpRefNoFromPending(hEmpId.Value, HScreenTag.Value).GetMaster();
            if (!string.IsNullOrEmpty(_employees.Tables[0].Rows[0]["DOC_GUID"].ToString()))
                strGuid = _employees.Tables[0].Rows[0]["DOC_GUID"].ToString();

            return strGuid;
        }
        /// <summary>
        /// Maps a stored file name to a full path inside ~/Docs/EmpDocs and refuses any name whose
        /// resolved path leaves that folder. For example, "..\\web.config" resolves above baseDir,
        /// fails the prefix test and raises the same "not exist" message as a missing file.
        /// </summary>
        private string GetEmpDocPath(string fileName)
        {
            string baseDir = Path.GetFullPath(Server.MapPath("~/Docs/EmpDocs/"));
            // The trailing separator makes the prefix test match whole folder names. Without it, a
            // sibling folder such as "EmpDocsOld" would also start with the base path. The
            // comparison ignores case.
            if (!baseDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
                baseDir += Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(Path.Combine(baseDir, fileName));
            if (!fullPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase))
                throw new Exception("This file is not exist.");
            return fullPath;
        }

        /// <summary>
        /// Reads the whole file into memory in a single Read call sized to the file length. The
        /// length must fit in an int, and the array holds the full file at once.
        /// </summary>
        private byte[] StreamFile(string filename)
        {
            FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read);

            byte[] ImageData = new byte[fs.Length];
            fs.Read(ImageData, 0, System.Convert.ToInt32(fs.Length));
            fs.Close();

            return ImageData;
        }

        /// <summary>
        /// Makes the contractual and outsourced flags exclusive in one direction only: checking
        /// contractual clears outsourced, while unchecking it changes nothing. Whether it fires on
        /// the click itself or with the next postback depends on the checkbox's AutoPostBack
        /// setting in markup.
        /// </summary>
        protected void chk_ContractualEmployee_CheckedChanged(object sender, EventArgs e)
        {
            if (chk_ContractualEmployee.Checked)
            {
                chk_OutsourceEmployee.Checked = false;
            }
        }
    }
}
