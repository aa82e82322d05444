/*
 * Handles the employee page's card records in a Telerik grid and its attached documents in a
 * repeater. RadGridCardInfo_ItemCommand switches a grid row between display and edit mode by
 * toggling control visibility. For update, delete and add, it fills an
 * EmployeeCustomCardInfoSchema, wraps it in an Envelope and passes it to the employee business
 * object from SetupBLFactory, then reloads the grid. The document handlers split a comma-separated
 * command argument and resolve files under ~/Docs/EmpDocs through GetEmpDocPath; they then stream
 * a file, or remove a record and possibly its file. The Documentation_Workflow app setting selects
 * the removal route and controls whether the remove button is shown. The current employee id is
 * read from lblEmp_Id, and outcomes are reported through imgsuccess, imgerror and lblMessage.
 */
using System;
using System.Configuration;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.IO;
using System.Data.SqlClient;
using System.Data.OleDb;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class Employee : BaseClass
    {
        /// <summary>
        /// Dispatches on the command name: EditCard and CancelCard only change which controls are
        /// visible, while UpdateCard, DeleteCard and AddNew write through the business layer.
        /// EditCard and CancelCard are separate if blocks and UpdateCard starts an if/else-if
        /// chain, but the names differ, so at most one branch runs. An unknown command name does
        /// nothing.
        /// </summary>
        protected void RadGridCardInfo_ItemCommand(object source, GridCommandEventArgs e)
        {

            // Edit mode has no try block, so an exception from a failed cast, or a null from a
            // FindControl that finds nothing, is not turned into an on-page message.
            if (((CommandEventArgs)e).CommandName.Equals("EditCard"))
            {
                GridDataItem item = (GridDataItem)e.Item;
                // Each control is located by its grid column unique name and then by its control
                // id inside that cell, so both must match the markup.
                ImageButton lnkBtnCardUpdate = (ImageButton)((GridEditableItem)item)["Action"].FindControl("lnkUpdateCard");
                ImageButton lnkBtnCardCancel = (ImageButton)((GridEditableItem)item)["Action"].FindControl("lnkCancelCard");
                ImageButton lnkBtnCardEdit = (ImageButton)((GridEditableItem)item)["Action"].FindControl("lnkEditCard");
                ImageButton lnkBtnCardDelete = (ImageButton)((GridEditableItem)item)["Action"].FindControl("lnkDeleteCard");
                Label lblCardSeqNo = (Label)((GridEditableItem)item)["OTH_SEQ_NO"].FindControl("lblCardSeqNo");
                Label lblCardNumber = (Label)((GridEditableItem)item)["OTH_CARD_NO"].FindControl("lblCardNumber");
                RadTextBox txtEditCardNumber = (RadTextBox)((GridEditableItem)item)["OTH_CARD_NO"].FindControl("txtEditCardNumber");
                Label lblCardType = (Label)((GridEditableItem)item)["CRDT_TITLE"].FindControl("lblCardType");
                RadComboBox ddlEditCardType = (RadComboBox)((GridEditableItem)item)["CRDT_TITLE"].FindControl("ddlEditCardType");
                RadDatePicker txtIssueDateEdit = (RadDatePicker)((GridEditableItem)item)["OTH_ISSUE_DATE"].FindControl("txtIssueDateEdit");
                Label lblIssueDate = (Label)((GridEditableItem)item)["OTH_ISSUE_DATE"].FindControl("lblIssueDate");
                RadDatePicker txtExpiryDateEdit = (RadDatePicker)((GridEditableItem)item)["OTH_EXPIRY_DATE"].FindControl("txtExpiryDateEdit");
                Label lblExpiryDate = (Label)((GridEditableItem)item)["OTH_EXPIRY_DATE"].FindControl("lblExpiryDate");
                RadComboBox ddlEditCity = (RadComboBox)((GridEditableItem)item)["CTY_TITLE"].FindControl("ddlEditCity");
                Label lblCity = (Label)((GridEditableItem)item)["CTY_TITLE"].FindControl("lblCity");
                Label lblCountry = (Label)((GridEditableItem)item)["CON_TITLE"].FindControl("lblCountry");
                RadComboBox ddlEditCountry = (RadComboBox)((GridEditableItem)item)["CON_TITLE"].FindControl("ddlEditCountry");

                // Shows the update and cancel buttons and the editors for number, dates, city and
                // country, and hides the edit and delete buttons and the matching labels. The card
                // type stays as a label with its combo hidden, so the type cannot be changed in
                // edit mode.
                lnkBtnCardUpdate.Visible = true;
                lnkBtnCardCancel.Visible = true;
                txtEditCardNumber.Visible = true;
                lnkBtnCardEdit.Visible = false;
                lnkBtnCardDelete.Visible = false;
                lblCardNumber.Visible = false;
                lblCardType.Visible = true;
                lblIssueDate.Visible = false;
                lblExpiryDate.Visible = false;
                lblCity.Visible = false;
                lblCountry.Visible = false;
                ddlEditCardType.Visible = false;
                txtIssueDateEdit.Visible = true;
                txtExpiryDateEdit.Visible = true;
                ddlEditCity.Visible = true;
                ddlEditCountry.Visible = true;

                // Hides the client-side progress indicator. Every branch that registers this
                // script uses the same key, "closeRemoveToolTip", and a key is registered only
                // once per response.
                System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page),"closeRemoveToolTip", "$.hideprogress();", true);
                
            }

           
            // Restores display mode as the exact inverse of EditCard. The editors are only hidden,
            // not reset, and nothing is saved.
            if (((CommandEventArgs)e).CommandName.Equals("CancelCard"))
            {
                GridDataItem item = (GridDataItem)e.Item;
                ImageButton lnkBtnCardUpdate = (ImageButton)((GridEditableItem)item)["Action"].FindControl("lnkUpdateCard");
                ImageButton lnkBtnCardCancel = (ImageButton)((GridEditableItem)item)["Action"].FindControl("lnkCancelCard");
                ImageButton lnkBtnCardEdit = (ImageButton)((GridEditableItem)item)["Action"].FindControl("lnkEditCard");
                ImageButton lnkBtnCardDelete = (ImageButton)((GridEditableItem)item)["Action"].FindControl("lnkDeleteCard");
                Label lblCardSeqNo = (Label)((GridEditableItem)item)["OTH_SEQ_NO"].FindControl("lblCardSeqNo");
                Label lblCardNumber = (Label)((GridEditableItem)item)["OTH_CARD_NO"].FindControl("lblCardNumber");
                RadTextBox txtEditCardNumber = (RadTextBox)((GridEditableItem)item)["OTH_CARD_NO"].FindControl("txtEditCardNumber");
                Label lblCardType = (Label)((GridEditableItem)item)["CRDT_TITLE"].FindControl("lblCardType");
                RadComboBox ddlEditCardType = (RadComboBox)((GridEditableItem)item)["CRDT_TITLE"].FindControl("ddlEditCardType");
                RadDatePicker txtIssueDateEdit = (RadDatePicker)((GridEditableItem)item)["OTH_ISSUE_DATE"].FindControl("txtIssueDateEdit");
                Label lblIssueDate = (Label)((GridEditableItem)item)["OTH_ISSUE_DATE"].FindControl("lblIssueDate");
                RadDatePicker txtExpiryDateEdit = (RadDatePicker)((GridEditableItem)item)["OTH_EXPIRY_DATE"].FindControl("txtExpiryDateEdit");
                Label lblExpiryDate = (Label)((GridEditableItem)item)["OTH_EXPIRY_DATE"].FindControl("lblExpiryDate");
                RadComboBox ddlEditCity = (RadComboBox)((GridEditableItem)item)["CTY_TITLE"].FindControl("ddlEditCity");
                Label lblCity = (Label)((GridEditableItem)item)["CTY_TITLE"].FindControl("lblCity");
                Label lblCountry = (Label)((GridEditableItem)item)["CON_TITLE"].FindControl("lblCountry");
                RadComboBox ddlEditCountry = (RadComboBox)((GridEditableItem)item)["CON_TITLE"].FindControl("ddlEditCountry");

                lnkBtnCardUpdate.Visible = false;
                lnkBtnCardCancel.Visible = false;
                txtEditCardNumber.Visible = false;
                lnkBtnCardEdit.Visible = true;
                lnkBtnCardDelete.Visible = true;
                lblCardNumber.Visible = true;
                lblCardType.Visible = true;
                lblIssueDate.Visible = true;
                lblExpiryDate.Visible = true;
                lblCity.Visible = true;
                lblCountry.Visible = true;
                ddlEditCardType.Visible = false;
                txtIssueDateEdit.Visible = false;
                txtExpiryDateEdit.Visible = false;
                ddlEditCity.Visible = false;
                ddlEditCountry.Visible = false;

                System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page),"closeRemoveToolTip", "$.hideprogress();", true);

            }

            // Saves the edited row. The values come from the row's edit controls and its data
            // keys, not from a bound data item.
            if (((CommandEventArgs)e).CommandName.Equals("UpdateCard"))
            {
                GridDataItem item = (GridDataItem)e.Item;
                Label lblCardSeqNo = (Label)((GridEditableItem)item)["OTH_SEQ_NO"].FindControl("lblCardSeqNo");
                Label lblCardNumber = (Label)((GridEditableItem)item)["OTH_CARD_NO"].FindControl("lblCardNumber");
                RadTextBox txtEditCardNumber = (RadTextBox)((GridEditableItem)item)["OTH_CARD_NO"].FindControl("txtEditCardNumber");
                Label lblCardType = (Label)((GridEditableItem)item)["CRDT_TITLE"].FindControl("lblCardType");
                RadComboBox ddlEditCardType = (RadComboBox)((GridEditableItem)item)["CRDT_TITLE"].FindControl("ddlEditCardType");
                RadDatePicker txtIssueDateEdit = (RadDatePicker)((GridEditableItem)item)["OTH_ISSUE_DATE"].FindControl("txtIssueDateEdit");
                Label lblIssueDate = (Label)((GridEditableItem)item)["OTH_ISSUE_DATE"].FindControl("lblIssueDate");
                RadDatePicker txtExpiryDateEdit = (RadDatePicker)((GridEditableItem)item)["OTH_EXPIRY_DATE"].FindControl("txtExpiryDateEdit");
                Label lblExpiryDate = (Label)((GridEditableItem)item)["OTH_EXPIRY_DATE"].FindControl("lblExpiryDate");
                RadComboBox ddlEditCity = (RadComboBox)((GridEditableItem)item)["CTY_TITLE"].FindControl("ddlEditCity");
                Label lblCity = (Label)((GridEditableItem)item)["CTY_TITLE"].FindControl("lblCity");
                Label lblCountry = (Label)((GridEditableItem)item)["CON_TITLE"].FindControl("lblCountry");
                RadComboBox ddlEditCountry = (RadComboBox)((GridEditableItem)item)["CON_TITLE"].FindControl("ddlEditCountry");
                // These data-key reads run before the try block, so the grid's DataKeyNames must
                // include OTH_SEQ_NO and CRDT_ID.
                string cardschemaseqno = item.OwnerTableView.DataKeyValues[item.ItemIndex]["OTH_SEQ_NO"].ToString();
                string cardschematypeid = item.OwnerTableView.DataKeyValues[item.ItemIndex]["CRDT_ID"].ToString();

                try
                {
                    IBLEmployee Employee = SetupBLFactory.GetEmployee();
                    IEnvelope envEditSubSection = new Envelope();

                    EmployeeCustomCardInfoSchema custschem = new EmployeeCustomCardInfoSchema();

                    int result = 0;

                    custschem.EmployeeID = lblEmp_Id.Text;
                    // The sequence number is parsed from the row label's text. Text that is not a
                    // number throws a FormatException, which the catch below reports.
                    custschem.SequenceNumber = Convert.ToInt32(lblCardSeqNo.Text);
                    custschem.CardNumber = txtEditCardNumber.Text;
                    // The card type comes from the CRDT_ID data key, because the type combo stays
                    // hidden in edit mode.
                    custschem.CardTypeID = cardschematypeid;
                    // Index 0 is treated as "nothing chosen", and so is -1. With items such as a
                    // prompt, A and B, choosing A (index 1) sets CityID, while leaving the prompt
                    // keeps the schema's default.
                    if (ddlEditCity.SelectedIndex > 0)
                        custschem.CityID = ddlEditCity.SelectedValue;
                    // A date is copied only when the picker holds one; an empty picker leaves the
                    // schema's date at its default.
                    if (txtIssueDateEdit.SelectedDate.HasValue)
                        custschem.IssueDate = Convert.ToDateTime(txtIssueDateEdit.SelectedDate);
                    if (txtExpiryDateEdit.SelectedDate.HasValue)
                        custschem.ExpiryDate = Convert.ToDateTime(txtExpiryDateEdit.SelectedDate);
                    if (ddlEditCountry.SelectedIndex > 0)
                        custschem.CountryID = ddlEditCountry.SelectedValue;
                    envEditSubSection.SetMaster(custschem);

                    // A result of 1 counts as success. Any other value leaves the grid, the
                    // message and the progress indicator unchanged.
                    result = Employee.EditCustomOtherCardInfo(envEditSubSection);
                    if (result == 1)
                    {
                        // The card data for the employee is reloaded before DataBind, so the grid
                        // rebinds after the reload has run.
                        EmployeeCustomCardInfo(lblEmp_Id.Text);
                        RadGridCardInfo.DataBind();
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        Utilities.SetMessage(lblMessage, "Record Updated Successfully", MessageType.Success);
                        System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page),"closeRemoveToolTip", "$.hideprogress();", true);

                    }
                }
                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    // GetExceptionMessage may return a friendlier text for the raw message. When
                    // it returns null, the raw exception message is shown instead.
                    string sMsg = Utilities.GetExceptionMessage(ex.Message);
                    if (sMsg != null)
                        Utilities.SetMessage(lblMessage, sMsg, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                    System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page),"closeRemoveToolTip", "$.hideprogress();", true);
                }
            }

            else if (((CommandEventArgs)e).CommandName.Equals("DeleteCard"))
            {
                // Removes the row's card. The employee id comes from the row's EMP_ID data key,
                // but the reload afterwards uses lblEmp_Id.
                GridDataItem item = (GridDataItem)e.Item;
                string empId = item.OwnerTableView.DataKeyValues[item.ItemIndex]["EMP_ID"].ToString();
                string cardschemaseqno = item.OwnerTableView.DataKeyValues[item.ItemIndex]["OTH_SEQ_NO"].ToString();
                string cardschematypeid = item.OwnerTableView.DataKeyValues[item.ItemIndex]["CRDT_ID"].ToString();
                IBLEmployee Employee = SetupBLFactory.GetEmployee();
                IEnvelope envEditSubSection = new Envelope();

                EmployeeCustomCardInfoSchema custschem = new EmployeeCustomCardInfoSchema();
                try
                {
                    custschem.EmployeeID = empId;
                    // An empty sequence key leaves SequenceNumber at its default; for example, "3"
                    // becomes 3.
                    if (cardschemaseqno != string.Empty)
                        custschem.SequenceNumber = Convert.ToInt32(cardschemaseqno);
                    custschem.CardTypeID = cardschematypeid;
                    envEditSubSection.SetMaster(custschem);

                    int result = 0;
                    // The removal is identified by employee id, sequence number and card type
                    // together.
                    result = Employee.RemoveCustomOtherCardInfoBySeqNo(envEditSubSection);

                    if (result == 1)
                    {
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        EmployeeCustomCardInfo(lblEmp_Id.Text);
                        RadGridCardInfo.DataBind();
                        Utilities.SetMessage(lblMessage, "Record Deleted Successfully", MessageType.Success);
                        System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page),"closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }
                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    string sMsg = Utilities.GetExceptionMessage(ex.Message);
                    if (sMsg != null)
                        Utilities.SetMessage(lblMessage, sMsg, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                }
            }

            else if (((CommandEventArgs)e).CommandName.Equals("AddNew"))
            {
                // Inserts a new card from the add controls placed in the grid footer.
                try
                {
                    IBLEmployee Employee = SetupBLFactory.GetEmployee();
                    IEnvelope envEditSubSection = new Envelope();

                    EmployeeCustomCardInfoSchema custschem = new EmployeeCustomCardInfoSchema();

                    int result = 0;
                    // The cast requires the command to come from the footer item. Any other item
                    // type throws an InvalidCastException, which the catch reports.
                    GridFooterItem item = (GridFooterItem)e.Item;
                    RadComboBox ddlAddCardType = (RadComboBox)item["CRDT_TITLE"].FindControl("ddlAddCardType");
                    RadTextBox txtAddCardNumber = (RadTextBox)item["OTH_CARD_NO"].FindControl("txtAddCardNumber");
                    RadComboBox ddlAddCity = (RadComboBox)item["CTY_TITLE"].FindControl("ddlAddCity");
                    RadComboBox ddlAddCountry = (RadComboBox)item["CON_TITLE"].FindControl("ddlAddCountry");
                    RadDatePicker txtIssueDateAdd = (RadDatePicker)item["OTH_ISSUE_DATE"].FindControl("txtIssueDateAdd");
                    RadDatePicker txtExpiryDateAdd = (RadDatePicker)item["OTH_EXPIRY_DATE"].FindControl("txtExpiryDateAdd");

                    custschem.EmployeeID = lblEmp_Id.Text;
                    // The business layer supplies the next sequence number for this employee
                    // before the insert runs.
                    custschem.SequenceNumber = Employee.GetNextEmployeeCustomOtherCardInfoBySeqNo(lblEmp_Id.Text);
                    custschem.CardNumber = txtAddCardNumber.Text;
                    // Unlike update, the card type here comes from the add combo. It is set only
                    // when an entry past index 0 is chosen.
                    if (ddlAddCardType.SelectedIndex > 0)
                        custschem.CardTypeID = ddlAddCardType.SelectedValue;
                    if (txtIssueDateAdd.SelectedDate.HasValue)
                        custschem.IssueDate = Convert.ToDateTime(txtIssueDateAdd.SelectedDate);
                    if (txtExpiryDateAdd.SelectedDate.HasValue)
                        custschem.ExpiryDate = Convert.ToDateTime(txtExpiryDateAdd.SelectedDate);
                    if (ddlAddCountry.SelectedIndex > 0)
                        custschem.CountryID = ddlAddCountry.SelectedValue;
                    if (ddlAddCity.SelectedIndex > 0)
                        custschem.CityID = ddlAddCity.SelectedValue;
                    envEditSubSection.SetMaster(custschem);

                    // As with update, only a result of 1 reloads the grid and shows the success
                    // message.
                    result = Employee.InsertCustomOtherCardInfo(envEditSubSection);
                    if (result == 1)
                    {
                        EmployeeCustomCardInfo(lblEmp_Id.Text);
                        RadGridCardInfo.DataBind();
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Success);
                        System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page),"closeRemoveToolTip", "$.hideprogress();", true);

                    }
                }
                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    string sMsg = Utilities.GetExceptionMessage(ex.Message);
                    if (sMsg != null)
                        Utilities.SetMessage(lblMessage, sMsg, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                    System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page),"closeRemoveToolTip", "$.hideprogress();", true);
                }
            }
        }
        #region Employee Documents
        /// <summary>
        /// Handles the document repeater's Open (download) and Remove commands. Any exception,
        /// including a malformed argument or a path outside the documents folder, ends in the error
        /// message set by the catch.
        /// </summary>
        protected void rptDocument_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
            try
            {
                if (e.CommandName == "Open")
                {
                    // The command argument holds comma-separated fields: the document key, the
                    // download file name, the content type and the file extension. The file name
                    // takes every field between the first and the last two, so it may hold commas.
                    // Fewer than three fields throws, which the catch below reports as an error
                    // message.
                    string[] value = e.CommandArgument.ToString().Split(',');
                    string DocumentGUID = value[0].ToString();
                    // Example: "K1,My,Notes.docx,application/msword,.docx" splits into 5 fields.
                    // The key is K1; the name joins value.Length - 3 = 2 fields from index 1 into
                    // "My,Notes.docx"; the format is application/msword; the extension is .docx.
                    string DocText = string.Join(",", value, 1, value.Length - 3);
                    string FileFormat = value[value.Length - 2].ToString();
                    string FileType = value[value.Length - 1].ToString();

                    // The stored file name is the key followed by the extension, for example
                    // K1.docx. GetEmpDocPath throws if that name resolves outside the documents
                    // folder.
                    string docPath = GetEmpDocPath(DocumentGUID + FileType);
                    if (File.Exists(docPath))
                    {
                        byte[] byteData = StreamFile(docPath);
                        // Buffers the whole file with caching disabled. The content type and
                        // download name are taken from the command argument.
                        Response.Buffer = true;
                        Response.Charset = "";
                        Response.Cache.SetCacheability(System.Web.HttpCacheability.NoCache);
                        Response.ContentType = FileFormat;
                        Response.AddHeader("content-disposition", "attachment;filename=" + DocText);
                        Response.BinaryWrite(byteData);
                        Response.Flush();
                        // Response.End stops the request by raising a ThreadAbortException. The
                        // catch below runs for it, but the abort is raised again when the catch
                        // finishes, so no page is rendered.
                        Response.End();
                    }
                    else
                    {
                        // A missing file reaches the catch, which shows this text or its mapped
                        // form.
                        throw new Exception("This file is not exist.");
                    }


                }

                else if (e.CommandName == "Remove")
                {
                    IBLEmployee empBl = SetupBLFactory.GetEmployee();

                    // The same argument layout as Open applies; the key and the extension form the
                    // file path.
                    string[] value = e.CommandArgument.ToString().Split(',');
                    string DocumentID = value[0].ToString();
                    string DocText = string.Join(",", value, 1, value.Length - 3);
                    string FileFormat = value[value.Length - 2].ToString();
                    string FileType = value[value.Length - 1].ToString();

                    EmployeeDocumentsSchema employeedocumentsschema = new EmployeeDocumentsSchema();

                    IEnvelope employeedocumentsenvelope = new Envelope();

                    int result = 0;
                    // An empty key skips the removal, the message and the rebind.
                    if (!String.IsNullOrEmpty(DocumentID))
                    {

                        // The path is resolved before any record changes, so a name outside the
                        // documents folder throws before anything is removed.
                        string docPath = GetEmpDocPath(DocumentID + FileType);

                        employeedocumentsschema.DocumentsID = DocumentID;
                        employeedocumentsschema.EmployeeID = lblEmp_Id.Text;
                        employeedocumentsenvelope.SetMaster(employeedocumentsschema);

                        // Any value other than "0", including a missing setting (null), takes the
                        // workflow route, which calls the temporary removal and leaves the file on
                        // disk. With "0", the record is removed first, and the file is deleted
                        // only when that removal returns 1 and the file exists.
                        if (System.Configuration.ConfigurationManager.AppSettings["Documentation_Workflow"] != "0")
                        {
                            result = empBl.RemoveEmpDocumentTempByEmpId(employeedocumentsenvelope);
                        }
                        else
                        {
                            result = empBl.RemoveEmpDocumentsByDocAndEmpId(employeedocumentsenvelope);
                            if (result == 1 && System.IO.File.Exists(docPath))
                                System.IO.File.Delete(docPath);
                        }
                        // The success message needs a result of 1, but the attachment list below
                        // is rebound whatever the result was.
                        if (result == 1)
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
                string sMsg = Utilities.GetExceptionMessage(ex.Message);
                if (sMsg != null)
                    Utilities.SetMessage(lblMessage, sMsg, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }


        /// <summary>
        /// Maps a file name to a full path inside ~/Docs/EmpDocs and rejects any result outside
        /// that folder. Example: "..\x.pdf" normalises to the Docs folder itself, fails the prefix
        /// check and throws the same "not exist" text as a missing file.
        /// </summary>
        private string GetEmpDocPath(string fileName)
        {
            string baseDir = Path.GetFullPath(Server.MapPath("~/Docs/EmpDocs/"));
            // The trailing separator stops the prefix check from accepting a sibling folder whose
            // name starts with EmpDocs, such as EmpDocsOld.
            if (!baseDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
                baseDir += Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(Path.Combine(baseDir, fileName));
            // The comparison ignores case, matching how file paths are compared on Windows.
            if (!fullPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase))
                throw new Exception("This file is not exist.");
            return fullPath;
        }

        /// <summary>
        /// Runs only when Documentation_Workflow is not "0". It makes one business-layer lookup per
        /// data row (header and footer rows are skipped) and hides that row's remove button when
        /// the document's request has moved on.
        /// </summary>
        protected void rptDocument_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            if (System.Configuration.ConfigurationManager.AppSettings["Documentation_Workflow"] != "0")
            {
                IBLEmployee objAB = SetupBLFactory.GetEmployee();
                string DocId = "";
                EmployeeDocumentsSchema objDocSchema = new EmployeeDocumentsSchema();
                if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
                {


                    ImageButton btnDelete = new ImageButton();
                    DataRowView items = e.Item.DataItem as DataRowView;
                    // The document key is read from the bound DataRowView's DOc_GUID column, so
                    // this handler expects the repeater to be bound to a DataTable or DataView.
                    DocId = items.Row["DOc_GUID"].ToString();
                    DataSet objDoc = (DataSet)objAB.GetDocumentReqByDocId(DocId).GetMaster();

                    // If no request data or no rows come back, the remove button stays visible.
                    if (objDoc != null)
                    {
                        // The button is hidden when either value is not "0". For example, DOC_POST
                        // "0" with DOC_CURRENTSTAGE "2" hides it, while both "0" leaves it shown.
                        if (objDoc.Tables[0].Rows.Count > 0)
                            if (objDoc.Tables[0].Rows[0]["DOC_POST"].ToString() != "0" || objDoc.Tables[0].Rows[0]["DOC_CURRENTSTAGE"].ToString() != "0")
                            {
                                btnDelete = (ImageButton)e.Item.FindControl("lnkRemove");
                                btnDelete.Visible = false;
                            }
                    }
                }
            }
        }


        #endregion
        /// <summary>
        /// Clears the previous outcome, runs AttachDoc and clears the description only if no
        /// exception was raised. Errors here show the raw exception message, without
        /// GetExceptionMessage.
        /// </summary>
        protected void btnAttach_Click(object sender, EventArgs e)
        {
            try
            {
                imgsuccess.Visible = false;
                imgerror.Visible = false;
                // An empty success-type message is set before the attach, so an earlier message
                // does not stay on the page.
                Utilities.SetMessage(lblMessage, "", MessageType.Success);
                AttachDoc();
                txtDescription.Text = string.Empty;
            }
            catch (Exception Ex)
            {
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                Utilities.SetMessage(lblMessage, Ex.Message, MessageType.Error);
            }
        }


    }
}
