/*
 * Code-behind for an employee page that edits an employee's card records in an inline grid and
 * attaches, opens and removes that employee's documents. Every handler reads the employee from
 * lblEmp_Id. Each change is sent the same way: a schema object is filled, placed in an Envelope
 * with SetMaster, and passed to the business object from SetupBLFactory.GetEmployee(). A return
 * value of 1 means success, and the page then rebinds the affected list and shows a success
 * message. Document files are saved under ~/Docs/EmpDocs with a new GUID plus the extension as the
 * file name. The original file name is kept in the database record, and the repeater command
 * argument carries the fields needed to rebuild the path. Failures are reported in lblMessage,
 * with imgsuccess and imgerror switched to match.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Telerik.Web.UI;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.IO;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class References : BaseClass
    {
        /// <summary>
        /// Resolved once per page instance, when the field initializer runs, to the application's
        /// absolute virtual root.
        /// </summary>
        string root = VirtualPathUtility.ToAbsolute("~");
        Label lblMsg = new Label();

        /// <summary>
        /// Handles every command raised by the card grid. EditCard and CancelCard only switch which
        /// controls in the clicked row are visible. UpdateCard, DeleteCard and AddNew write through
        /// the business layer. The CancelCard check is a separate if, not an else-if, so an
        /// EditCard command also reaches the else branch below, where it matches none of the inner
        /// command names and does nothing more.
        /// </summary>
        protected void RadGridCardInfo_ItemCommand(object source, GridCommandEventArgs e)
        {
            // ---------------------------------------------------
            // Edit Procedure
            // ---------------------------------------------------
            if (e.CommandName.Equals("EditCard"))
            {
                // Each control is looked up by its ID inside the named grid column cell. The
                // column keys and control IDs must match the grid markup, or the lookup returns
                // null and the Visible assignments below throw.
                GridDataItem gridItem = (GridDataItem)e.Item;
                ImageButton lnkUpdateCard = ((GridEditableItem)e.Item)["Action"].FindControl("lnkUpdateCard") as ImageButton;
                ImageButton lnkCancelCard = ((GridEditableItem)e.Item)["Action"].FindControl("lnkCancelCard") as ImageButton;
                ImageButton lnkEditCard = ((GridEditableItem)e.Item)["Action"].FindControl("lnkEditCard") as ImageButton;
                ImageButton lnkDeleteCard = ((GridEditableItem)e.Item)["Action"].FindControl("lnkDeleteCard") as ImageButton;

                Label lblCardSeqNo = ((GridEditableItem)e.Item)["OTH_SEQ_NO"].FindControl("lblCardSeqNo") as Label;
                Label lblCardNumber = ((GridEditableItem)e.Item)["OTH_CARD_NO"].FindControl("lblCardNumber") as Label;
                RadTextBox txtEditCardNumber = ((GridEditableItem)e.Item)["OTH_CARD_NO"].FindControl("txtEditCardNumber") as RadTextBox;

                Label lblCardType = ((GridEditableItem)e.Item)["CRDT_TITLE"].FindControl("lblCardType") as Label;
                RadComboBox ddlEditCardType = ((GridEditableItem)e.Item)["CRDT_TITLE"].FindControl("ddlEditCardType") as RadComboBox;

                RadDatePicker txtIssueDateEdit = ((GridEditableItem)e.Item)["OTH_ISSUE_DATE"].FindControl("txtIssueDateEdit") as RadDatePicker;
                Label lblIssueDate = ((GridEditableItem)e.Item)["OTH_ISSUE_DATE"].FindControl("lblIssueDate") as Label;

                RadDatePicker txtExpiryDateEdit = ((GridEditableItem)e.Item)["OTH_EXPIRY_DATE"].FindControl("txtExpiryDateEdit") as RadDatePicker;
                Label lblExpiryDate = ((GridEditableItem)e.Item)["OTH_EXPIRY_DATE"].FindControl("lblExpiryDate") as Label;

                RadComboBox ddlEditCity = ((GridEditableItem)e.Item)["CTY_TITLE"].FindControl("ddlEditCity") as RadComboBox;
                Label lblCity = ((GridEditableItem)e.Item)["CTY_TITLE"].FindControl("lblCity") as Label;

                Label lblCountry = ((GridEditableItem)e.Item)["CON_TITLE"].FindControl("lblCountry") as Label;
                RadComboBox ddlEditCountry = ((GridEditableItem)e.Item)["CON_TITLE"].FindControl("ddlEditCountry") as RadComboBox;

                // Puts the row into inline edit mode by hiding the read-only labels and the
                // edit/delete buttons, then showing the editors and the update/cancel buttons.
                lnkEditCard.Visible = false;
                lnkDeleteCard.Visible = false;
                lblCardNumber.Visible = false;
                // The card type label stays visible and its combo stays hidden, so the card type
                // cannot be changed in edit mode. UpdateCard takes the type from the row's CRDT_ID
                // data key instead.
                lblCardType.Visible = true;
                lblIssueDate.Visible = false;
                lblExpiryDate.Visible = false;
                lblCity.Visible = false;
                lblCountry.Visible = false;

                lnkUpdateCard.Visible = true;
                lnkCancelCard.Visible = true;
                txtEditCardNumber.Visible = true;
                ddlEditCardType.Visible = false;
                txtIssueDateEdit.Visible = true;
                txtExpiryDateEdit.Visible = true;
                ddlEditCity.Visible = true;
                ddlEditCountry.Visible = true;

                // Registers the $.hideprogress() script under the key closeRemoveToolTip so the
                // client closes its progress display after the postback. Reusing the same key
                // means the block is registered only once per response.
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
            #region Cancel EditCard

            // Restores the read-only view of the row: the same controls as EditCard, with every
            // visibility reversed except the card type combo, which stays hidden. Typed edits are
            // not applied.
            if (e.CommandName.Equals("CancelCard"))
            {
                GridDataItem gridItem = (GridDataItem)e.Item;
                ImageButton lnkUpdateCard = ((GridEditableItem)e.Item)["Action"].FindControl("lnkUpdateCard") as ImageButton;
                ImageButton lnkCancelCard = ((GridEditableItem)e.Item)["Action"].FindControl("lnkCancelCard") as ImageButton;
                ImageButton lnkEditCard = ((GridEditableItem)e.Item)["Action"].FindControl("lnkEditCard") as ImageButton;
                ImageButton lnkDeleteCard = ((GridEditableItem)e.Item)["Action"].FindControl("lnkDeleteCard") as ImageButton;

                Label lblCardSeqNo = ((GridEditableItem)e.Item)["OTH_SEQ_NO"].FindControl("lblCardSeqNo") as Label;
                Label lblCardNumber = ((GridEditableItem)e.Item)["OTH_CARD_NO"].FindControl("lblCardNumber") as Label;
                RadTextBox txtEditCardNumber = ((GridEditableItem)e.Item)["OTH_CARD_NO"].FindControl("txtEditCardNumber") as RadTextBox;

                Label lblCardType = ((GridEditableItem)e.Item)["CRDT_TITLE"].FindControl("lblCardType") as Label;
                RadComboBox ddlEditCardType = ((GridEditableItem)e.Item)["CRDT_TITLE"].FindControl("ddlEditCardType") as RadComboBox;

                RadDatePicker txtIssueDateEdit = ((GridEditableItem)e.Item)["OTH_ISSUE_DATE"].FindControl("txtIssueDateEdit") as RadDatePicker;
                Label lblIssueDate = ((GridEditableItem)e.Item)["OTH_ISSUE_DATE"].FindControl("lblIssueDate") as Label;

                RadDatePicker txtExpiryDateEdit = ((GridEditableItem)e.Item)["OTH_EXPIRY_DATE"].FindControl("txtExpiryDateEdit") as RadDatePicker;
                Label lblExpiryDate = ((GridEditableItem)e.Item)["OTH_EXPIRY_DATE"].FindControl("lblExpiryDate") as Label;

                RadComboBox ddlEditCity = ((GridEditableItem)e.Item)["CTY_TITLE"].FindControl("ddlEditCity") as RadComboBox;
                Label lblCity = ((GridEditableItem)e.Item)["CTY_TITLE"].FindControl("lblCity") as Label;

                Label lblCountry = ((GridEditableItem)e.Item)["CON_TITLE"].FindControl("lblCountry") as Label;
                RadComboBox ddlEditCountry = ((GridEditableItem)e.Item)["CON_TITLE"].FindControl("ddlEditCountry") as RadComboBox;

                // The edit controls are only hidden, not reset, so values typed before Cancel
                // remain in them.
                lnkEditCard.Visible = true;
                lnkDeleteCard.Visible = true;
                lblCardNumber.Visible = true;
                lblCardType.Visible = true;
                lblIssueDate.Visible = true;
                lblExpiryDate.Visible = true;
                lblCity.Visible = true;
                lblCountry.Visible = true;

                lnkUpdateCard.Visible = false;
                lnkCancelCard.Visible = false;
                txtEditCardNumber.Visible = false;
                ddlEditCardType.Visible = false;
                txtIssueDateEdit.Visible = false;
                txtExpiryDateEdit.Visible = false;
                ddlEditCity.Visible = false;
                ddlEditCountry.Visible = false;

                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
            #endregion
            else
            {
                // ---------------------------------------------------
                // Update Procedure
                // ---------------------------------------------------
                if (e.CommandName.Equals("UpdateCard"))
                {
                    // Declared outside the try so the same names serve the whole update; they are
                    // assigned inside it, so any failure while building the request lands in the
                    // catch below.
                    IBLEmployee objBLObj;
                    IEnvelope objBizEnv;
                    EmployeeCustomCardInfoSchema objSchema;

                    GridDataItem gridItem = (GridDataItem)e.Item;
                    Label lblCardSeqNo = ((GridEditableItem)e.Item)["OTH_SEQ_NO"].FindControl("lblCardSeqNo") as Label;
                    Label lblCardNumber = ((GridEditableItem)e.Item)["OTH_CARD_NO"].FindControl("lblCardNumber") as Label;
                    RadTextBox txtEditCardNumber = ((GridEditableItem)e.Item)["OTH_CARD_NO"].FindControl("txtEditCardNumber") as RadTextBox;

                    Label lblCardType = ((GridEditableItem)e.Item)["CRDT_TITLE"].FindControl("lblCardType") as Label;
                    RadComboBox ddlEditCardType = ((GridEditableItem)e.Item)["CRDT_TITLE"].FindControl("ddlEditCardType") as RadComboBox;

                    RadDatePicker txtIssueDateEdit = ((GridEditableItem)e.Item)["OTH_ISSUE_DATE"].FindControl("txtIssueDateEdit") as RadDatePicker;
                    Label lblIssueDate = ((GridEditableItem)e.Item)["OTH_ISSUE_DATE"].FindControl("lblIssueDate") as Label;

                    RadDatePicker txtExpiryDateEdit = ((GridEditableItem)e.Item)["OTH_EXPIRY_DATE"].FindControl("txtExpiryDateEdit") as RadDatePicker;
                    Label lblExpiryDate = ((GridEditableItem)e.Item)["OTH_EXPIRY_DATE"].FindControl("lblExpiryDate") as Label;

                    RadComboBox ddlEditCity = ((GridEditableItem)e.Item)["CTY_TITLE"].FindControl("ddlEditCity") as RadComboBox;
                    Label lblCity = ((GridEditableItem)e.Item)["CTY_TITLE"].FindControl("lblCity") as Label;

                    Label lblCountry = ((GridEditableItem)e.Item)["CON_TITLE"].FindControl("lblCountry") as Label;
                    RadComboBox ddlEditCountry = ((GridEditableItem)e.Item)["CON_TITLE"].FindControl("ddlEditCountry") as RadComboBox;

                    // Values come from the grid's DataKeyNames by the row's ItemIndex, so
                    // OTH_SEQ_NO and CRDT_ID must be listed as data keys for the grid or this
                    // indexer fails.
                    string seqId = gridItem.OwnerTableView.DataKeyValues[gridItem.ItemIndex]["OTH_SEQ_NO"].ToString();
                    string cardid = gridItem.OwnerTableView.DataKeyValues[gridItem.ItemIndex]["CRDT_ID"].ToString();

                    try
                    {
                        objBLObj = SetupBLFactory.GetEmployee();
                        objBizEnv = new Envelope();

                        objSchema = new EmployeeCustomCardInfoSchema();
                        int exc = 0;

                        objSchema.EmployeeID = lblEmp_Id.Text;
                        // The sequence number is parsed from the row label. If the text is not an
                        // integer, Convert.ToInt32 throws and the error is shown through the
                        // catch.
                        objSchema.SequenceNumber = Convert.ToInt32(lblCardSeqNo.Text);
                        objSchema.CardNumber = txtEditCardNumber.Text;

                        // The card type comes from the row's data key, not from a user choice,
                        // which keeps the record's type fixed during an update.
                        objSchema.CardTypeID = cardid;

                        // Index 0 is treated as a placeholder entry. Only a real selection sets
                        // CityID; otherwise it keeps the schema's default. The same rule applies
                        // to the country combo below.
                        if (ddlEditCity.SelectedIndex > 0)
                            objSchema.CityID = ddlEditCity.SelectedValue;

                        // A cleared date picker leaves the schema date at its default rather than
                        // writing a value.
                        if (txtIssueDateEdit.SelectedDate.HasValue)
                            objSchema.IssueDate = Convert.ToDateTime(txtIssueDateEdit.SelectedDate);

                        if (txtExpiryDateEdit.SelectedDate.HasValue)
                            objSchema.ExpiryDate = Convert.ToDateTime(txtExpiryDateEdit.SelectedDate);

                        if (ddlEditCountry.SelectedIndex > 0)
                            objSchema.CountryID = ddlEditCountry.SelectedValue;

                        objBizEnv.SetMaster(objSchema);

                        // Only a return of exactly 1 counts as success. Any other value leaves the
                        // grid, message and icons as they were, and no progress-hiding script is
                        // registered on that path.
                        exc = objBLObj.EditCustomOtherCardInfo(objBizEnv);

                        if (exc == 1)
                        {
                            // Reloads the card data for the employee before DataBind, so the grid
                            // redraws with the saved values and leaves edit mode.
                            EmployeeCustomCardInfo(lblEmp_Id.Text);
                            RadGridCardInfo.DataBind();
                            imgsuccess.Visible = true;
                            imgerror.Visible = false;

                            Utilities.SetMessage(lblMessage, "Record Updated Successfully", MessageType.Success);
                            ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                        }
                    }
                    catch (Exception ex)
                    {
                        // GetExceptionMessage maps the raw exception text to a display message. A
                        // null result means no mapping exists, so the raw message is shown
                        // instead. The same pattern is used in every catch in this page.
                        imgsuccess.Visible = false;
                        imgerror.Visible = true;
                        string strErrorMessage = Utilities.GetExceptionMessage(ex.Message);
                        if (strErrorMessage != null)
                            Utilities.SetMessage(lblMessage, strErrorMessage, MessageType.Error);
                        else
                            Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }
                else if (e.CommandName.Equals("DeleteCard"))
                {
                    // Delete works only from the row's data keys: EMP_ID, OTH_SEQ_NO and CRDT_ID.
                    // Nothing typed in the row is read.
                    GridDataItem gridItem = (GridDataItem)e.Item;

                    string empId = gridItem.OwnerTableView.DataKeyValues[gridItem.ItemIndex]["EMP_ID"].ToString();
                    string seqId = gridItem.OwnerTableView.DataKeyValues[gridItem.ItemIndex]["OTH_SEQ_NO"].ToString();
                    string cardid = gridItem.OwnerTableView.DataKeyValues[gridItem.ItemIndex]["CRDT_ID"].ToString();

                    IBLEmployee objBLObj = SetupBLFactory.GetEmployee();
                    IEnvelope objBizEnv = new Envelope();
                    EmployeeCustomCardInfoSchema objSchema = new EmployeeCustomCardInfoSchema();

                    try
                    {
                        objSchema.EmployeeID = empId;
                        // An empty sequence key leaves SequenceNumber at its default instead of
                        // failing in Convert.ToInt32.
                        if (seqId != string.Empty)
                            objSchema.SequenceNumber = Convert.ToInt32(seqId);
                        objSchema.CardTypeID = cardid;
                        objBizEnv.SetMaster(objSchema);

                        // The record is identified by employee, sequence number and card type
                        // together. A result of 1 rebinds the grid; any other result changes
                        // nothing on screen.
                        int exc = objBLObj.RemoveCustomOtherCardInfoBySeqNo(objBizEnv);

                        if (exc == 1)
                        {
                            imgsuccess.Visible = true;
                            imgerror.Visible = false;
                            EmployeeCustomCardInfo(lblEmp_Id.Text);
                            RadGridCardInfo.DataBind();
                            Utilities.SetMessage(lblMessage, "Record Deleted Successfully", MessageType.Success);
                            ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);

                        }
                    }
                    catch (Exception ex)
                    {
                        imgsuccess.Visible = false;
                        imgerror.Visible = true;
                        string strErrorMessage = Utilities.GetExceptionMessage(ex.Message);
                        if (strErrorMessage != null)
                            Utilities.SetMessage(lblMessage, strErrorMessage, MessageType.Error);
                        else
                            Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    }
                }
                else if (e.CommandName.Equals("AddNew"))
                {

                    IBLEmployee objBLObj;
                    IEnvelope objBizEnv;
                    EmployeeCustomCardInfoSchema objSchema;
                    try
                    {
                        objBLObj = SetupBLFactory.GetEmployee();
                        objBizEnv = new Envelope();
                        objSchema = new EmployeeCustomCardInfoSchema();
                        int exc = 0;

                        // AddNew is raised from the grid footer, so e.Item is cast to
                        // GridFooterItem. Its add controls use different IDs from the row editors.
                        GridFooterItem footerItem = (GridFooterItem)e.Item;
                        RadComboBox ddlAddCardType = footerItem["CRDT_TITLE"].FindControl("ddlAddCardType") as RadComboBox;
                        RadTextBox txtAddCardNumber = footerItem["OTH_CARD_NO"].FindControl("txtAddCardNumber") as RadTextBox;

                        RadComboBox ddlAddCity = footerItem["CTY_TITLE"].FindControl("ddlAddCity") as RadComboBox;
                        RadComboBox ddlAddCountry = footerItem["CON_TITLE"].FindControl("ddlAddCountry") as RadComboBox;

                        RadDatePicker txtIssueDate = footerItem["OTH_ISSUE_DATE"].FindControl("txtIssueDateAdd") as RadDatePicker;
                        RadDatePicker txtExpiryDate = footerItem["OTH_EXPIRY_DATE"].FindControl("txtExpiryDateAdd") as RadDatePicker;

                        objSchema.EmployeeID = lblEmp_Id.Text;
                        // The next sequence number is requested from the business layer just
                        // before the insert, rather than being worked out from the rows shown in
                        // the grid.
                        objSchema.SequenceNumber = objBLObj.GetNextEmployeeCustomOtherCardInfoBySeqNo(lblEmp_Id.Text);
                        objSchema.CardNumber = txtAddCardNumber.Text;
                        // As with the combos in update mode, index 0 is a placeholder. With no
                        // card type chosen, CardTypeID is left unset and the insert proceeds
                        // without it.
                        if (ddlAddCardType.SelectedIndex > 0)
                            objSchema.CardTypeID = ddlAddCardType.SelectedValue;
                        if (txtIssueDate.SelectedDate.HasValue)
                            objSchema.IssueDate = Convert.ToDateTime(txtIssueDate.SelectedDate);
                        if (txtExpiryDate.SelectedDate.HasValue)
                            objSchema.ExpiryDate = Convert.ToDateTime(txtExpiryDate.SelectedDate);
                        if (ddlAddCountry.SelectedIndex > 0)
                            objSchema.CountryID = ddlAddCountry.SelectedValue;
                        if (ddlAddCity.SelectedIndex > 0)
                            objSchema.CityID = ddlAddCity.SelectedValue;

                        objBizEnv.SetMaster(objSchema);

                        exc = objBLObj.InsertCustomOtherCardInfo(objBizEnv);

                        // Success means the insert returned 1. The grid is then reloaded and
                        // rebound so the new card appears and the footer editors are redrawn.
                        if (exc == 1)
                        {
                            EmployeeCustomCardInfo(lblEmp_Id.Text);
                            RadGridCardInfo.DataBind();

                            imgsuccess.Visible = true;
                            imgerror.Visible = false;

                            Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Success);
                            ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                        }
                    }
                    catch (Exception ex)
                    {
                        imgsuccess.Visible = false;
                        imgerror.Visible = true;
                        string strErrorMessage = Utilities.GetExceptionMessage(ex.Message);
                        if (strErrorMessage != null)
                            Utilities.SetMessage(lblMessage, strErrorMessage, MessageType.Error);
                        else
                            Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }
            }
        }

        /// <summary>
        /// Handles Open and Remove for one document row. Both commands read the same
        /// comma-separated command argument. Any exception, including a missing file, is turned
        /// into an error message in the catch.
        /// </summary>
        protected void rptDocument_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
            try
            {
                if (e.CommandName == "Open")
                {
                    // The command argument holds four comma-separated fields in a fixed order:
                    // stored name, original file name, content type and extension. A comma inside
                    // the original file name is kept in it.
                    string[] ext = (e.CommandArgument.ToString()).Split(',');
                    // Example: "g1,my,file.pdf,application/pdf,.pdf" splits into 5 parts. The
                    // stored name is "g1", and Join(",", ext, 1, 2) rebuilds "my,file.pdf". The
                    // content type is ext[3] and the extension is ext[4]. Fewer than three parts
                    // makes the count negative and Join throws.
                    string docsName = ext[0].ToString();
                    string docsActualFileName = string.Join(",", ext, 1, ext.Length - 3);
                    string docsType = ext[ext.Length - 2].ToString();
                    string docsExt = ext[ext.Length - 1].ToString();
                    string docsPath = GetEmpDocPath(docsName, docsExt);
                    // GetEmpDocPath throws first if the name resolves outside the documents
                    // folder. A path inside it that has no file takes the else branch.
                    if (File.Exists(docsPath))
                    {
                        byte[] recFile = StreamFile(docsPath);
                        // Buffering and no-cache headers are set before writing. The attachment
                        // disposition makes the browser download the file under its original name
                        // instead of the stored GUID name.
                        Response.Buffer = true;
                        Response.Charset = "";
                        Response.Cache.SetCacheability(HttpCacheability.NoCache);
                        Response.ContentType = docsType;
                        Response.AddHeader("content-disposition", "attachment;filename=\"" + docsActualFileName + "\"");
                        Response.BinaryWrite(recFile);
                        Response.Flush();
                        // Response.End stops the rest of page processing, so only the file bytes
                        // reach the client.
                        Response.End();
                    }
                    else
                    {
                        throw new Exception("This file is not exist.");
                    }
                }
                else if (e.CommandName == "Remove")
                {
                    // Remove deletes the file from disk first and then the database record. The
                    // document list is rebound whatever the removal returns.
                    IBLEmployee objBLObj = SetupBLFactory.GetEmployee();
                    EmployeeDocumentsSchema objSchema = new EmployeeDocumentsSchema();
                    IEnvelope objBizEnv = new Envelope();

                    string[] ext = (e.CommandArgument.ToString()).Split(',');
                    string docsName = ext[0].ToString();
                    string docsActualFileName = string.Join(",", ext, 1, ext.Length - 3);
                    string docsType = ext[ext.Length - 2].ToString();
                    string docsExt = ext[ext.Length - 1].ToString();
                    int exc = 0;
                    // An empty stored name skips the whole removal, so neither the file nor any
                    // record is touched.
                    if (!string.IsNullOrEmpty(docsName))
                    {
                        string docsPath = GetEmpDocPath(docsName, docsExt);
                        if (File.Exists(docsPath))
                            File.Delete(docsPath);
                        objSchema.DocumentsID = docsName;
                        objSchema.EmployeeID = lblEmp_Id.Text;
                        objBizEnv.SetMaster(objSchema);
                        exc = objBLObj.RemoveEmpDocumentsByDocAndEmpId(objBizEnv);

                        // Only a return of 1 shows the success message. The file has already been
                        // deleted by this point either way.
                        if (exc == 1)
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
                string strErrorMessage = Utilities.GetExceptionMessage(ex.Message);
                if (strErrorMessage != null)
                    Utilities.SetMessage(lblMessage, strErrorMessage, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }

        /// <summary>
        /// Builds the full disk path of a stored document from its name and extension. It throws
        /// with the same message as a missing file when the result does not lie inside
        /// ~/Docs/EmpDocs.
        /// </summary>
        private string GetEmpDocPath(string docsName, string docsExt)
        {
            string baseDir = Path.GetFullPath(Server.MapPath("~/Docs/EmpDocs/"));
            // The trailing separator makes the prefix test match whole folder names. Without it, a
            // path in a sibling folder such as EmpDocsOld would also start with the base path.
            if (!baseDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
                baseDir += Path.DirectorySeparatorChar;
            // GetFullPath resolves any ".." segments in the name before the check. For example,
            // "../x" with ".pdf" resolves to ~/Docs/x.pdf, which fails the prefix test below.
            string fullPath = Path.GetFullPath(Server.MapPath("~/Docs/EmpDocs/" + docsName + docsExt));
            // The comparison ignores case, so paths that differ from the base only in letter case
            // still count as inside it.
            if (!fullPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase))
                throw new Exception("This file is not exist.");
            return fullPath;
        }

        /// <summary>
        /// Reads a whole file into a byte array with one Read call. The length is cast to int, so
        /// the file must be smaller than 2 GB.
        /// </summary>
        private byte[] StreamFile(string filename)
        {
            FileStream objfilestream = new FileStream(filename, FileMode.Open, FileAccess.Read);
            int len = (int)objfilestream.Length;
            byte[] documentcontents = new byte[len];
            objfilestream.Read(documentcontents, 0, Convert.ToInt32(objfilestream.Length));
            objfilestream.Close();
            return documentcontents;
        }


        /// <summary>
        /// Clears the message and both icons before attaching, so a message from a previous attempt
        /// does not remain. The description box is emptied only when AttachDoc returns without
        /// throwing.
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
                // Here the exception text is shown directly, without GetExceptionMessage, so the
                // validation messages thrown by AttachDoc appear as written.
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }

        /// <summary>
        /// Validates the posted file, inserts the document record, and saves the file to disk only
        /// after the insert returns 1. Each failed check throws, and btnAttach_Click shows the
        /// error.
        /// </summary>
        private void AttachDoc()
        {
            string docsName = string.Empty, docsType = string.Empty, docsExt = string.Empty;
            string docsActualFileName = string.Empty;
            byte[] buffer;
            int exc = 0;
            if (fuDoc.PostedFile.FileName != "")
            {
                int iFileSize = fuDoc.PostedFile.ContentLength;
                // The extension keeps its leading dot and its case, so the allowed-list check
                // below is case-sensitive: ".PDF" is rejected while ".pdf" passes.
                docsExt = Path.GetExtension(fuDoc.PostedFile.FileName);
                docsType = fuDoc.PostedFile.ContentType;
                buffer = new byte[iFileSize];
                // The buffer is used only for its length. The limit is 1049 * 1000 * 10 =
                // 10,490,000 bytes. A zero-length file is rejected with the same size message.
                if (buffer.Length > 1049 * 1000 * 10 || buffer.Length <= 0)
                    throw new Exception("Can not upload file because file size is greater than 10 MB");

                if (docsExt == ".doc" || docsExt == ".docx" || docsExt == ".xls" || docsExt == ".xlsx" || docsExt == ".pdf" || docsExt == ".txt" || docsExt == ".jpg" || docsExt == ".jpeg" || docsExt == ".gif" || docsExt == ".tiff" || docsExt == ".png")
                {

                    // The stored file name is a new GUID. The user's file name is kept only in
                    // DocumentsName, so two uploads with the same name do not collide on disk.
                    docsName = Guid.NewGuid().ToString();

                    IBLEmployee objBLobj = SetupBLFactory.GetEmployee();
                    IEnvelope objBizEnv = new Envelope();
                    EmployeeDocumentsSchema objSchema = new EmployeeDocumentsSchema();

                    if (!string.IsNullOrEmpty(lblEmp_Id.Text))
                    {
                        objSchema.EmployeeID = lblEmp_Id.Text;
                        objSchema.DocumentsID = docsName;
                        objSchema.DocumentsName = fuDoc.FileName;
                        objSchema.DocumentsType = docsType;
                        objSchema.DocumentsExt = docsExt;
                        objSchema.DocumentsDescription = txtDescription.Text;
                        objSchema.DocumentsCategory = "Personnel";
                        objSchema.DocumentsGridCategory = "0";

                        #region DocView
                        // Maps the radio choice to 0 to 3. If no button is checked, DocViewRights
                        // keeps the schema default. BindAllAttachment turns these codes back into
                        // text.
                        if (rbNone.Checked)
                            objSchema.DocViewRights = 0;
                        else if (rbEmployee.Checked)
                            objSchema.DocViewRights = 1;
                        else if (rbAdmin.Checked)
                            objSchema.DocViewRights = 2;
                        else if (rbBoth.Checked)
                            objSchema.DocViewRights = 3;
                        #endregion


                        objBizEnv.SetMaster(objSchema);

                        exc = objBLobj.InsertEmpDocuments(objBizEnv);

                        if (exc == 1)
                        {
                            // The path is built exactly as GetEmpDocPath builds it, so Open and
                            // Remove find the file from the stored name and extension.
                            fuDoc.SaveAs(Server.MapPath("~/Docs/EmpDocs/" + docsName + docsExt));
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
        #region ------------ Attachment ------------
        /// <summary>
        /// Loads the employee's documents into the repeater and adds a ViewRights text column
        /// derived from DOC_VIEW_RIGHTS. An empty employee id leaves the repeater untouched.
        /// </summary>
        private void BindAllAttachment(string _EmpId)
        {
            if (!string.IsNullOrEmpty(_EmpId))
            {
                IBLEmployee objBL = SetupBLFactory.GetEmployee();
                DataSet ds = (DataSet)objBL.GetEmpDocumentsByEmpID(_EmpId).GetMaster();
                rptDocument.DataSource = ds.Tables[0];
                if (ds != null)
                {
                    if (ds.Tables.Count > 0)
                    {
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            // The column is added only when rows exist. A code outside 0 to 3
                            // matches no case and leaves ViewRights empty for that row.
                            ds.Tables[0].Columns.Add("ViewRights");
                            foreach (DataRow row in ds.Tables[0].Rows)
                            {
                                switch (Convert.ToInt16(row["DOC_VIEW_RIGHTS"]))
                                {
                                    case 0:
                                        row["ViewRights"] = "None";
                                        break;
                                    case 1:
                                        row["ViewRights"] = "Employee";
                                        break;
                                    case 2:
                                        // Code 2 is shown as "Immediate", while on upload it comes
                                        // from the rbAdmin radio button.
                                        row["ViewRights"] = "Immediate";
                                        break;
                                    case 3:
                                        row["ViewRights"] = "Both";
                                        break;
                                }
                            }
                        }
                    }
                }
                // The rows were changed in place on the table already assigned as the data source,
                // so this bind shows the added ViewRights values.
                rptDocument.DataBind();
                rptDocument.Visible = true;
            }
        }
        #endregion
        /// <summary>
        /// Returns DOC_GUID from the first row of the employee's pending entry for the screen tag
        /// in HScreenTag, or an empty string when that value is empty. The result must have at
        /// least one row, or Rows[0] throws.
        /// </summary>
        private string BindRefrenceNo()
        {
            string name = string.Empty;
            IBLEmployee objBL = SetupBLFactory.GetEmployee();
            DataSet ds = (DataSet)objBL.GetEmpRefNoFromPending(hEmpId.Value, HScreenTag.Value).GetMaster();
            if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["DOC_GUID"].ToString()))
                name = ds.Tables[0].Rows[0]["DOC_GUID"].ToString();
            return name;
        }
        /// <summary>
        /// Checking the contractual box clears the outsource box. Unchecking it changes nothing, so
        /// the two can still be left both unchecked.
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
