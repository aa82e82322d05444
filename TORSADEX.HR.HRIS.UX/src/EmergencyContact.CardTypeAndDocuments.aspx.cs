/*
 * Handles the identity-card and document sections of an employee page. A Telerik grid of cards
 * supports in-row edit, cancel, update and delete commands, plus an add command from its footer. A
 * repeater lists attached documents with open and remove commands, and an upload button adds new
 * ones. Every write goes through the IBLEmployee object from SetupBLFactory, which receives a
 * schema wrapped in an Envelope through SetMaster and returns 1 on success; success or failure is
 * then shown through imgsuccess, imgerror and lblMessage. Uploaded files are stored under
 * ~/Docs/EmpDocs/ as a new GUID plus the lower-cased extension, and that name is rebuilt from the
 * command argument when a document is opened or removed.
 */
using System;
using System.Web;
using System.Data;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.ATTENDANCE.CORE;
using TORSADEX.HR.HRIS.ATTENDANCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using TORSADEX.HR.HRIS.CORESPONDENCE.CORE;
using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.CORESPONDENCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.REIMBURSEMENT.CORE;
using TORSADEX.HR.HRIS.REIMBURSEMENT.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.TND.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.TND.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using AjaxControlToolkit;
using Telerik.Web.UI;
using System.IO;
using System.Web.UI.WebControls;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class EmergencyContact : BaseClass
    {
        /// <summary>
        /// Absolute virtual path of the application root, computed once per page instance when the
        /// field initializer runs.
        /// </summary>
        string root = VirtualPathUtility.ToAbsolute("~");
        Label lblMsg = new Label();
        #region CardType

        /// <summary>
        /// Dispatches grid row commands by exact CommandName. EditCard and CancelCard only switch
        /// the clicked row between read labels and edit inputs. UpdateCard, DeleteCard and AddNew
        /// call the business layer and, on a result of 1, reload the card data and rebind the grid.
        /// EditCard and CancelCard are separate if tests, while UpdateCard, DeleteCard and AddNew
        /// form one if/else chain.
        /// </summary>
        protected void RadGridCardInfo_ItemCommand(object source, GridCommandEventArgs e)
        {
            if (e.CommandName.Equals("EditCard"))
            {
                GridDataItem item = (GridDataItem)e.Item;

                // Each control is looked up by id inside the cell of the named column; if an id is
                // not found, FindControl yields null and the later Visible assignment throws.
                ImageButton btnUpdateCard = (ImageButton)item["Action"].FindControl("lnkUpdateCard");
                ImageButton btnCancelCard = (ImageButton)item["Action"].FindControl("lnkCancelCard");
                ImageButton btnEditCard = (ImageButton)item["Action"].FindControl("lnkEditCard");
                ImageButton btnDeleteCard = (ImageButton)item["Action"].FindControl("lnkDeleteCard");

                Label lblCardSeqNo = (Label)item["OTH_SEQ_NO"].FindControl("lblCardSeqNo");
                Label lblCardNumber = (Label)item["OTH_CARD_NO"].FindControl("lblCardNumber");
                RadTextBox txtEditCardNumber = (RadTextBox)item["OTH_CARD_NO"].FindControl("txtEditCardNumber");
                Label lblCardType = (Label)item["CRDT_TITLE"].FindControl("lblCardType");
                RadComboBox ddlEditCardType = (RadComboBox)item["CRDT_TITLE"].FindControl("ddlEditCardType");
                RadDatePicker txtEditIssueDate = (RadDatePicker)item["OTH_ISSUE_DATE"].FindControl("txtIssueDateEdit");
                Label lblEditIssueDate = (Label)item["OTH_ISSUE_DATE"].FindControl("lblIssueDate");
                RadDatePicker txtEditExpiryDate = (RadDatePicker)item["OTH_EXPIRY_DATE"].FindControl("txtExpiryDateEdit");
                Label lblEditExpiryDate = (Label)item["OTH_EXPIRY_DATE"].FindControl("lblExpiryDate");
                // The CTY_TITLE column is paired with the control named ddlEditCity and the
                // CON_TITLE column with ddlEditCountry, while the local variable names are
                // crossed; in the update branch the column decides which value becomes CityID and
                // which becomes CountryID.
                RadComboBox ddlEditCountry = (RadComboBox)item["CTY_TITLE"].FindControl("ddlEditCity");
                Label lblEditCountry = (Label)item["CTY_TITLE"].FindControl("lblCity");
                Label lblCity = (Label)item["CON_TITLE"].FindControl("lblCountry");
                RadComboBox ddlEditCity = (RadComboBox)item["CON_TITLE"].FindControl("ddlEditCountry");

                // Hides the view-mode buttons and labels. The card type label stays visible and
                // its combo stays hidden, so the type cannot be changed while editing; update
                // reads it from the row's data key instead.
                btnEditCard.Visible = false;
                btnDeleteCard.Visible = false;
                lblCardNumber.Visible = false;
                lblCardType.Visible = true;
                lblEditIssueDate.Visible = false;
                lblEditExpiryDate.Visible = false;
                lblEditCountry.Visible = false;
                lblCity.Visible = false;


                btnUpdateCard.Visible = true;
                btnCancelCard.Visible = true;
                txtEditCardNumber.Visible = true;
                ddlEditCardType.Visible = false;
                txtEditIssueDate.Visible = true;
                txtEditExpiryDate.Visible = true;
                ddlEditCountry.Visible = true;
                ddlEditCity.Visible = true;

                // Every branch registers its script under the same type and key, and a block
                // registered more than once under one type and key is emitted only once per
                // response.
                System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }

            if (e.CommandName.Equals("CancelCard"))
            {
                GridDataItem item = (GridDataItem)e.Item;
                ImageButton btnUpdateCard = (ImageButton)item["Action"].FindControl("lnkUpdateCard");
                ImageButton btnCancelCard = (ImageButton)item["Action"].FindControl("lnkCancelCard");
                ImageButton btnEditCard = (ImageButton)item["Action"].FindControl("lnkEditCard");
                ImageButton btnDeleteCard = (ImageButton)item["Action"].FindControl("lnkDeleteCard");

                Label lblCardSeqNo = (Label)item["OTH_SEQ_NO"].FindControl("lblCardSeqNo");
                Label lblCardNumber = (Label)item["OTH_CARD_NO"].FindControl("lblCardNumber");
                RadTextBox txtEditCardNumber = (RadTextBox)item["OTH_CARD_NO"].FindControl("txtEditCardNumber");
                Label lblCardType = (Label)item["CRDT_TITLE"].FindControl("lblCardType");
                RadComboBox ddlEditCardType = (RadComboBox)item["CRDT_TITLE"].FindControl("ddlEditCardType");
                RadDatePicker txtEditIssueDate = (RadDatePicker)item["OTH_ISSUE_DATE"].FindControl("txtIssueDateEdit");
                Label lblEditIssueDate = (Label)item["OTH_ISSUE_DATE"].FindControl("lblIssueDate");
                RadDatePicker txtEditExpiryDate = (RadDatePicker)item["OTH_EXPIRY_DATE"].FindControl("txtExpiryDateEdit");
                Label lblEditExpiryDate = (Label)item["OTH_EXPIRY_DATE"].FindControl("lblExpiryDate");
                RadComboBox ddlEditCountry = (RadComboBox)item["CTY_TITLE"].FindControl("ddlEditCity");
                Label lblEditCountry = (Label)item["CTY_TITLE"].FindControl("lblCity");
                Label lblCity = (Label)item["CON_TITLE"].FindControl("lblCountry");
                RadComboBox ddlEditCity = (RadComboBox)item["CON_TITLE"].FindControl("ddlEditCountry");


                // Restores view mode by showing the labels and the edit and delete buttons and
                // hiding every input. Nothing typed into the inputs is copied back, so the labels
                // keep the values they were bound with.
                btnEditCard.Visible = true;
                btnDeleteCard.Visible = true;
                lblCardNumber.Visible = true;
                lblCardType.Visible = true;
                lblEditIssueDate.Visible = true;
                lblEditExpiryDate.Visible = true;
                lblEditCountry.Visible = true;
                lblCity.Visible = true;

                btnUpdateCard.Visible = false;
                btnCancelCard.Visible = false;
                txtEditCardNumber.Visible = false;
                ddlEditCardType.Visible = false;
                txtEditIssueDate.Visible = false;
                txtEditExpiryDate.Visible = false;
                ddlEditCountry.Visible = false;
                ddlEditCity.Visible = false;


                System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }


            if (e.CommandName.Equals("UpdateCard"))
            {
                GridDataItem item = (GridDataItem)e.Item;
                Label lblCardSeqNo = (Label)item["OTH_SEQ_NO"].FindControl("lblCardSeqNo");
                Label lblCardNumber = (Label)item["OTH_CARD_NO"].FindControl("lblCardNumber");
                RadTextBox txtEditCardNumber = (RadTextBox)item["OTH_CARD_NO"].FindControl("txtEditCardNumber");
                Label lblCardType = (Label)item["CRDT_TITLE"].FindControl("lblCardType");
                RadComboBox ddlEditCardType = (RadComboBox)item["CRDT_TITLE"].FindControl("ddlEditCardType");
                RadDatePicker txtEditIssueDate = (RadDatePicker)item["OTH_ISSUE_DATE"].FindControl("txtIssueDateEdit");
                Label lblEditIssueDate = (Label)item["OTH_ISSUE_DATE"].FindControl("lblIssueDate");
                RadDatePicker txtEditExpiryDate = (RadDatePicker)item["OTH_EXPIRY_DATE"].FindControl("txtExpiryDateEdit");
                Label lblEditExpiryDate = (Label)item["OTH_EXPIRY_DATE"].FindControl("lblExpiryDate");
                RadComboBox ddlEditCountry = (RadComboBox)item["CTY_TITLE"].FindControl("ddlEditCity");
                Label lblEditCountry = (Label)item["CTY_TITLE"].FindControl("lblCity");
                Label lblCity = (Label)item["CON_TITLE"].FindControl("lblCountry");
                RadComboBox ddlEditCity = (RadComboBox)item["CON_TITLE"].FindControl("ddlEditCountry");

                string sequenceNumber = item.OwnerTableView.DataKeyValues[item.ItemIndex]["OTH_SEQ_NO"].ToString();
                // The card type comes from the row's CRDT_ID data key, so the type saved is the
                // one the row was bound with.
                string CardTypeID = item.OwnerTableView.DataKeyValues[item.ItemIndex]["CRDT_ID"].ToString();

                try
                {

                    IBLEmployee empObj = SetupBLFactory.GetEmployee();
                    IEnvelope envelope = new Envelope();
                    EmployeeCustomCardInfoSchema schema = new EmployeeCustomCardInfoSchema();
                    int result = 0;

                    schema.EmployeeID = lblEmp_Id.Text;
                    // The sequence number is parsed from the row's label; empty or non-numeric
                    // text throws FormatException, which the catch below turns into an error
                    // message.
                    schema.SequenceNumber = Convert.ToInt32(lblCardSeqNo.Text);
                    schema.CardNumber = txtEditCardNumber.Text;
                    schema.CardTypeID = CardTypeID;
                    // A SelectedIndex of 0 counts as no choice and leaves the field unset, so the
                    // first combo item acts as a placeholder. The dates are likewise set only when
                    // a date is picked.
                    if (ddlEditCountry.SelectedIndex > 0)
                        schema.CityID = ddlEditCountry.SelectedValue;
                    if (txtEditIssueDate.SelectedDate.HasValue)
                        schema.IssueDate = Convert.ToDateTime(txtEditIssueDate.SelectedDate);
                    if (txtEditExpiryDate.SelectedDate.HasValue)
                        schema.ExpiryDate = Convert.ToDateTime(txtEditExpiryDate.SelectedDate);
                    if (ddlEditCity.SelectedIndex > 0)
                        schema.CountryID = ddlEditCity.SelectedValue;

                    envelope.SetMaster(schema);

                    // Only a result of 1 counts as success; any other value leaves the grid and
                    // the message unchanged, with no feedback.
                    result = empObj.EditCustomOtherCardInfo(envelope);
                    if (result == 1)
                    {
                        EmployeeCustomCardInfo(lblEmp_Id.Text);
                        RadGridCardInfo.DataBind();
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        Utilities.SetMessage(lblMessage, "Record Updated Successfully", MessageType.Success);
                        System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }
                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    // GetExceptionMessage maps the raw message to display text; when it returns
                    // null, the raw exception message is shown instead.
                    string strEx = Utilities.GetExceptionMessage(ex.Message);
                    if (strEx != null)
                        Utilities.SetMessage(lblMessage, strEx, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);

                }
            }
            else if (e.CommandName.Equals("DeleteCard"))
            {
                GridDataItem item = (GridDataItem)e.Item;

                // Delete takes the employee id from the row's EMP_ID data key rather than from
                // lblEmp_Id, though the reload after success uses lblEmp_Id.
                string EMP_ID = item.OwnerTableView.DataKeyValues[item.ItemIndex]["EMP_ID"].ToString();
                string sequenceNumber = item.OwnerTableView.DataKeyValues[item.ItemIndex]["OTH_SEQ_NO"].ToString();
                string CardTypeID = item.OwnerTableView.DataKeyValues[item.ItemIndex]["CRDT_ID"].ToString();

                IBLEmployee empObj = SetupBLFactory.GetEmployee();
                IEnvelope envelope = new Envelope();
                EmployeeCustomCardInfoSchema schema = new EmployeeCustomCardInfoSchema();
                int result = 0;

                try
                {
                    schema.EmployeeID = EMP_ID;

                    // An empty sequence key leaves SequenceNumber at its default. Only
                    // string.Empty is tested, so a whitespace value reaches Convert.ToInt32 and
                    // throws FormatException into the catch.
                    if (sequenceNumber != string.Empty)
                        schema.SequenceNumber = Convert.ToInt32(sequenceNumber);

                    schema.CardTypeID = CardTypeID;

                    envelope.SetMaster(schema);
                    result = empObj.RemoveCustomOtherCardInfoBySeqNo(envelope);
                    if (result == 1)
                    {
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        EmployeeCustomCardInfo(lblEmp_Id.Text);
                        RadGridCardInfo.DataBind();
                        Utilities.SetMessage(lblMessage, "Record Deleted Successfully", MessageType.Success);
                        System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }

                }
                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    string strEx = Utilities.GetExceptionMessage(ex.Message);
                    if (strEx != null)
                        Utilities.SetMessage(lblMessage, strEx, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                }

            }
            else if (e.CommandName.Equals("AddNew"))
            {
                try
                {
                    IBLEmployee empObj = SetupBLFactory.GetEmployee();
                    IEnvelope envelope = new Envelope();
                    EmployeeCustomCardInfoSchema schema = new EmployeeCustomCardInfoSchema();
                    int result = 0;
                    // The add inputs live in the grid footer, so the command item is cast to
                    // GridFooterItem; an AddNew raised from any other item type fails the cast
                    // inside the try and is reported as an error.
                    GridFooterItem item = (GridFooterItem)e.Item;
                    RadComboBox ddlAddCardType = (RadComboBox)item["CRDT_TITLE"].FindControl("ddlAddCardType");
                    RadTextBox txtAddCardNumber = (RadTextBox)item["OTH_CARD_NO"].FindControl("txtAddCardNumber");
                    RadComboBox ddlAddCity = (RadComboBox)item["CTY_TITLE"].FindControl("ddlAddCity");
                    RadComboBox ddlAddCountry = (RadComboBox)item["CON_TITLE"].FindControl("ddlAddCountry");
                    RadDatePicker txtAddIssueDate = (RadDatePicker)item["OTH_ISSUE_DATE"].FindControl("txtIssueDateAdd");
                    RadDatePicker txtAddExpiryDate = (RadDatePicker)item["OTH_EXPIRY_DATE"].FindControl("txtExpiryDateAdd");


                    schema.EmployeeID = lblEmp_Id.Text;
                    // The new card's sequence number comes from the business layer for this
                    // employee, asked for before the insert.
                    schema.SequenceNumber = empObj.GetNextEmployeeCustomOtherCardInfoBySeqNo(lblEmp_Id.Text);
                    schema.CardNumber = txtAddCardNumber.Text;

                    // Card type, dates, country and city are each set only when chosen; combos
                    // left at index 0 are skipped, as in the update branch.
                    if (ddlAddCardType.SelectedIndex > 0)
                        schema.CardTypeID = ddlAddCardType.SelectedValue;
                    if (txtAddIssueDate.SelectedDate.HasValue)
                        schema.IssueDate = Convert.ToDateTime(txtAddIssueDate.SelectedDate);
                    if (txtAddExpiryDate.SelectedDate.HasValue)
                        schema.ExpiryDate = Convert.ToDateTime(txtAddExpiryDate.SelectedDate);
                    if (ddlAddCountry.SelectedIndex > 0)
                        schema.CountryID = ddlAddCountry.SelectedValue;
                    if (ddlAddCity.SelectedIndex > 0)
                        schema.CityID = ddlAddCity.SelectedValue;

                    envelope.SetMaster(schema);
                    result = empObj.InsertCustomOtherCardInfo(envelope);
                    if (result == 1)
                    {
                        EmployeeCustomCardInfo(lblEmp_Id.Text);
                        RadGridCardInfo.DataBind();
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Success);
                        System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }
                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    string strEx = Utilities.GetExceptionMessage(ex.Message);
                    if (strEx != null)
                        Utilities.SetMessage(lblMessage, strEx, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }
        }

        #endregion


        #region Document

        /// <summary>
        /// Open streams the stored file back as a download under its original name. Remove deletes
        /// the stored file and the database record, then rebinds the list. Any exception from
        /// either command, including a missing file, is shown on lblMessage.
        /// </summary>
        protected void rptDocument_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
            try
            {
                if (e.CommandName == "Open")
                {
                    // CommandArgument is a comma-separated list in the order id, original file
                    // name, content type, extension. The file name takes every part between the
                    // first and the last two, so it may itself contain commas.
                    string[] str = e.CommandArgument.ToString().Split(',');
                    string documentID = str[0].ToString();
                    // Example: the argument "id,report,v2.pdf,application/pdf,.pdf" splits into 5
                    // parts. Join takes 5 − 3 = 2 parts from index 1, giving "report,v2.pdf"; the
                    // content type is part 3 and the extension part 4. With fewer than 3 parts the
                    // count is negative, and Join throws into the catch.
                    string OriginalFilename = string.Join(",", str, 1, str.Length - 3);
                    string contentType = str[str.Length - 2].ToString();
                    string docExt = str[str.Length - 1].ToString();
                    // GetEmpDocPath resolves the stored file name and throws if the result falls
                    // outside the documents folder.
                    string docPath = GetEmpDocPath(documentID, docExt);

                    if (System.IO.File.Exists(docPath))
                    {
                        byte[] dataBytes = StreamFile(docPath);

                        // The response is buffered, sent with an empty charset and no caching, and
                        // given the stored content type. The attachment disposition makes the
                        // browser save the file under the original name, and Response.End stops
                        // page processing after the bytes are flushed.
                        Response.Buffer = true;
                        Response.Charset = "";
                        Response.Cache.SetCacheability(HttpCacheability.NoCache);
                        Response.ContentType = contentType;
                        Response.AddHeader("content-disposition", "attachment;filename=" + OriginalFilename);
                        Response.BinaryWrite(dataBytes);
                        Response.Flush();
                        Response.End();
                    }
                    else
                    {
                        // GetEmpDocPath throws the same message, so a missing file and a rejected
                        // path look alike to the user.
                        throw new Exception("This file is not exist.");
                    }
                }
                else if (e.CommandName == "Remove")
                {
                    IBLEmployee empObj = SetupBLFactory.GetEmployee();
                    EmployeeDocumentsSchema empDocSchema = new EmployeeDocumentsSchema();
                    IEnvelope objenvelope = new Envelope();
                    string[] str = e.CommandArgument.ToString().Split(',');
                    string documentID = str[0].ToString();
                    string OriginalFilename = string.Join(",", str, 1, str.Length - 3);
                    string contentType = str[str.Length - 2].ToString();
                    string docExt = str[str.Length - 1].ToString();
                    int rslt = 0;

                    // An empty document id skips the removal entirely and shows no message.
                    if (!string.IsNullOrEmpty(documentID))
                    {
                        // The file is deleted before the record, and the record is removed even
                        // when no file exists. The list is rebound whatever rslt is, so it always
                        // reflects the database.
                        string docPath = GetEmpDocPath(documentID, docExt);
                        if (System.IO.File.Exists(docPath))
                            System.IO.File.Delete(docPath);

                        empDocSchema.DocumentsID = documentID;                        
                        empDocSchema.EmployeeID = lblEmp_Id.Text;
                        objenvelope.SetMaster(empDocSchema);
                        rslt = empObj.RemoveEmpDocumentsByDocAndEmpId(objenvelope);

                        if (rslt == 1)
                        {
                            imgsuccess.Visible = true;
                            imgerror.Visible = false;
                            Utilities.SetMessage(lblMessage, "Document Detached Successfully", MessageType.Success);
                        }

                        BindAllAttachment(lblEmp_Id.Text);

                    }
                }
            }
            catch (Exception ex)
            {
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                string strEx = Utilities.GetExceptionMessage(ex.Message);
                if (strEx != null)
                    Utilities.SetMessage(lblMessage, strEx, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }

        /// <summary>
        /// Clears the previous status, runs AttachDoc, and clears the description only when
        /// AttachDoc returns without throwing. This catch shows ex.Message directly, without
        /// GetExceptionMessage.
        /// </summary>
        protected void btnAttach_Click(object sender, EventArgs e)
        {
            try
            {
                imgsuccess.Visible = false;
                imgerror.Visible = false;
                Utilities.SetMessage(lblMessage, "", MessageType.Success);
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
        /// Checks that a file is chosen, its size, its extension and the employee id, in that
        /// order, and throws with a user-facing message at the first failure. It then inserts a
        /// record under a new GUID. The file is written to disk only when the insert returns 1,
        /// named GUID plus extension, which is the name GetEmpDocPath rebuilds.
        /// </summary>
        private void AttachDoc()
        {
            string docExt = string.Empty;
            string fileType = string.Empty;
            string docID = string.Empty;
            byte[] fileData;
            int rslt = 0;

            if (fuDoc.PostedFile.FileName != "")
            {
                int fileDataLength = fuDoc.PostedFile.ContentLength;
                docExt = System.IO.Path.GetExtension(fuDoc.PostedFile.FileName).ToLowerInvariant();
                fileType = fuDoc.PostedFile.ContentType;
                // The array only carries the posted length for the size check below; the file
                // content itself is written later by SaveAs.
                fileData = new byte[fileDataLength];

                // The limit is 10485760 bytes, that is 10 × 1024 × 1024. A 0-byte file also fails
                // here, with the same size message.
                if (fileData.Length > 10485760 || fileData.Length <= 0)
                    throw new Exception("Can not upload file because file size is greater than 10 MB");

                // Only these extensions pass; the extension is lower-cased above, so ".PDF" or
                // ".Jpg" passes like its lower-case form.
                // The extension is kept with the record and reused to rebuild the file name on
                // open and remove.
                if (docExt == ".doc" || docExt == ".docx" || docExt == ".xls" || docExt == ".xlsx" || docExt == ".pdf" || docExt == ".txt"  || docExt == ".jpg" || docExt == ".jpeg" || docExt == ".gif" || docExt == ".tiff" || docExt == ".png")
                {
                    docID = Guid.NewGuid().ToString();
                    IBLEmployee empObj = SetupBLFactory.GetEmployee();
                    IEnvelope objenvelope = new Envelope();
                    EmployeeDocumentsSchema empDocSchema = new EmployeeDocumentsSchema();

                    if (!string.IsNullOrEmpty(lblEmp_Id.Text))
                    {
                        empDocSchema.EmployeeID = lblEmp_Id.Text;
                        empDocSchema.DocumentsID = docID;
                        empDocSchema.DocumentsName = fuDoc.FileName;
                        empDocSchema.DocumentsType = fileType;
                        empDocSchema.DocumentsExt = docExt;
                        empDocSchema.DocumentsDescription = txtDescription.Text;
                        // Every upload from this page gets category "Personnel" and grid category
                        // "0".
                        empDocSchema.DocumentsCategory = "Personnel";
                        empDocSchema.DocumentsGridCategory = "0";

                        // The radio buttons map in order to 0 for rbNone, 1 for rbEmployee, 2 for
                        // rbAdmin and 3 for rbBoth; if none is checked, DocViewRights keeps the
                        // schema's default.
                        if (rbNone.Checked)
                            empDocSchema.DocViewRights = 0;
                        else if (rbEmployee.Checked)
                            empDocSchema.DocViewRights = 1;
                        else if (rbAdmin.Checked)
                            empDocSchema.DocViewRights = 2;
                        else if (rbBoth.Checked)
                            empDocSchema.DocViewRights = 3;

                        objenvelope.SetMaster(empDocSchema);
                        rslt = empObj.InsertEmpDocuments(objenvelope);

                        if (rslt == 1)
                        {
                            // The file is saved only after a successful insert, so a failed insert
                            // leaves no file behind; if SaveAs throws, the record already exists.
                            fuDoc.SaveAs(Server.MapPath("~/Docs/EmpDocs/" + docID + docExt));
                            BindAllAttachment(lblEmp_Id.Text);
                            imgsuccess.Visible = true;
                            imgerror.Visible = false;
                            Utilities.SetMessage(lblMessage, "Document Attached Successfully", MessageType.Success);
                        }
                    }
                    else
                    {
                        throw new Exception("Employee Id is null");
                    }
                }
                else
                {
                    throw new Exception("This Extension file is not allowed");
                }
            }
            else
            {
                throw new Exception("Please Select Document.");
            }
        }

        /// <summary>
        /// Loads the employee's documents into rptDocument and adds a ViewRights text column
        /// derived from the numeric DOC_VIEW_RIGHTS; an empty id does nothing.
        /// </summary>
        private void BindAllAttachment(string _EmpId)
        {
            if (!string.IsNullOrEmpty(_EmpId))
            {
                IBLEmployee empObj = SetupBLFactory.GetEmployee();
                DataSet ds = (DataSet)empObj.GetEmpDocumentsByEmpID(_EmpId).GetMaster();

                rptDocument.DataSource = ds.Tables[0];

                if (ds != null)
                    if (ds.Tables.Count > 0)
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            // The column is added only when rows exist. Values outside 0 to 3
                            // leave ViewRights empty, and 2 displays as "Immediate" although
                            // AttachDoc stores 2 for rbAdmin.
                            ds.Tables[0].Columns.Add("ViewRights");
                            foreach (DataRow dr in ds.Tables[0].Rows)
                            {
                                // Convert.ToInt16 on a DBNull DOC_VIEW_RIGHTS throws
                                // InvalidCastException, which ends the binding.
                                switch (Convert.ToInt16(dr["DOC_VIEW_RIGHTS"]))
                                {
                                    case 0: dr["ViewRights"] = "None"; break;
                                    case 1: dr["ViewRights"] = "Employee"; break;
                                    case 2: dr["ViewRights"] = "Immediate"; break;
                                    case 3: dr["ViewRights"] = "Both"; break;
                                }
                            }
                        }
                rptDocument.DataBind();
                rptDocument.Visible = true;
            }
        }

        /// <summary>
        /// Reads DOC_GUID from the first row of the first table returned for hEmpId and HScreenTag,
        /// and returns an empty string when that value is empty or DBNull. At least one row is
        /// required; with none, Rows[0] throws IndexOutOfRangeException.
        /// </summary>
        private string BindRefrenceNo()
        {
            string refNo = string.Empty;

            IBLEmployee empObj = SetupBLFactory.GetEmployee();
            DataSet ds = (DataSet)empObj.GetEmpRefNoFromPending(hEmpId.Value, HScreenTag.Value).GetMaster();

            if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["DOC_GUID"].ToString()))
                refNo = ds.Tables[0].Rows[0]["DOC_GUID"].ToString();

            return refNo;
        }

        /// <summary>
        /// baseDir gets a trailing separator so the prefix test cannot match a sibling folder such
        /// as "EmpDocsOld". GetFullPath resolves any ".." segments in the combined path before the
        /// case-insensitive prefix test, and a result outside the folder throws the same message as
        /// a missing file.
        /// </summary>
        private string GetEmpDocPath(string documentID, string docExt)
        {
            string baseDir = Path.GetFullPath(Server.MapPath("~/Docs/EmpDocs/"));
            if (!baseDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
                baseDir += Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(Path.Combine(baseDir, documentID + docExt));
            if (!fullPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase))
                throw new Exception("This file is not exist.");
            return fullPath;
        }

        /// <summary>
        /// Reads the whole file into an array sized from the stream length, converting that length
        /// with Convert.ToInt32, which throws OverflowException for files above int.MaxValue bytes.
        /// </summary>
        private byte[] StreamFile(string filename)
        {
            FileStream stream = new FileStream(filename, FileMode.Open, FileAccess.Read);
            byte[] ImageData = new byte[stream.Length];
            stream.Read(ImageData, 0, Convert.ToInt32(stream.Length));
            stream.Close();

            return ImageData;
        }

        #endregion
        /// <summary>
        /// Ticking the contractual box clears the outsource box. Unticking it changes nothing, and
        /// nothing here clears the contractual box when outsource is ticked.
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
