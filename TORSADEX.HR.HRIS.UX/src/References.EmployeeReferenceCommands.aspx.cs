/*
 * Handles the commands raised by the employee references grid, choosing a branch by command name.
 * Edit and cancel only swap one row between its read-only labels and its inline edit controls.
 * Update and add copy control values into an EmployeeReferencesSchema, wrap it in an envelope for
 * the employee business object, and on exactly one affected row reload and rebind the grid. Delete
 * removes the row's evidence documents and the reference inside one transaction scope. View opens
 * the evidence window, and send-email queues mail rows. Status is shown through lblMessage with
 * the imgsuccess/imgerror pair, and many paths register $.hideprogress() to close the client
 * progress indicator.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Collections.Generic; 
using System.Transactions;

using Telerik.Web.UI;
using TORSADEX.HR.HRIS.UX;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.ADMIN.CORE;
using TORSADEX.HR.ADMIN.BUSINESSLOGIC;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class References : BaseClass
    {
        
        /// <summary>
        /// Compares e.CommandName with case-sensitive string equality, so each name must match the
        /// CommandName on the grid's buttons exactly, and an unmatched name runs no branch.
        /// Controls are found by column unique name and then by ID. FindControl returning null
        /// gives a null after the cast, so a renamed control fails only at its first property
        /// access.
        /// </summary>
        protected void RadGridEmpRef_ItemCommand(object source, Telerik.Web.UI.GridCommandEventArgs e)
        {
            // Puts one row into inline edit mode by changing visibility only. Nothing is read,
            // saved or rebound here, and there is no try block, so a missing control's
            // NullReferenceException leaves the handler.
            if (e.CommandName.Equals("EditRef"))
            {
                GridDataItem item = (GridDataItem)e.Item;
                ImageButton lnkUpdate = (ImageButton)item["Action"].FindControl("lnkUpdateRef");
                ImageButton lnkCancel = (ImageButton)item["Action"].FindControl("lnkCancelRef");
                ImageButton lnkEdit = (ImageButton)item["Action"].FindControl("lnkEditRef");
                ImageButton lnkDelete = (ImageButton)item["Action"].FindControl("lnkDeleteRef");
                Label lblRefSeqNo = ((Label)item["REF_SEQ_NO"].FindControl("lblRefSeqNo"));
                Label lblRefName = ((Label)item["REF_NAME"].FindControl("lblRefName"));
                RadTextBox txtEditRefName = ((RadTextBox)item["REF_NAME"].FindControl("txtEditRefName"));
                Label lblRefCnic = ((Label)item["REF_CNIC"].FindControl("lblRefCnic"));
                RadTextBox txtEditRefCnic = ((RadTextBox)item["REF_CNIC"].FindControl("txtEditRefCnic"));
                Label lblRefResig = ((Label)item["REF_DESIGNATION"].FindControl("lblRefResig"));
                RadTextBox txtEditRefDesig = ((RadTextBox)item["REF_DESIGNATION"].FindControl("txtEditRefDesig"));
                Label lblRefComp = ((Label)item["REF_COMAPNY"].FindControl("lblRefComp"));
                RadTextBox txtEditRefComp = ((RadTextBox)item["REF_COMAPNY"].FindControl("txtEditRefComp"));
                Label lblRefAddr = ((Label)item["REF_ADDRESS"].FindControl("lblRefAddr"));
                RadTextBox txtEditRefAddr = ((RadTextBox)item["REF_ADDRESS"].FindControl("txtEditRefAddr"));
                Label lblRefPhone = ((Label)item["REF_PHONENO"].FindControl("lblRefPhone"));
                RadTextBox txtEditRefPhone = ((RadTextBox)item["REF_PHONENO"].FindControl("txtEditRefPhone"));
                Label lblRefCell = ((Label)item["REF_CELL_NO"].FindControl("lblRefCell"));
                RadTextBox txtEditRefCell = ((RadTextBox)item["REF_CELL_NO"].FindControl("txtEditRefCell"));
                Label lblRefEmail = ((Label)item["REF_EMAIL"].FindControl("lblRefEmail"));
                RadTextBox txtEditRefEmail = ((RadTextBox)item["REF_EMAIL"].FindControl("txtEditRefEmail"));
                Label lblEmpRefInternal = ((Label)item["Internal"].FindControl("lblEmpRefInternal"));
                CheckBox chkEditEmpRefInternal = ((CheckBox)item["Internal"].FindControl("chkEditEmpRefInternal"));
                // This set of visibility changes is the exact mirror of the CancelRef branch. A
                // column added to the grid needs its label and editor toggled in both branches and
                // its editor read in UpdateRef.
                lnkEdit.Visible = false;
                lnkDelete.Visible = false;
                lblRefName.Visible = false;
                lblRefResig.Visible = false;
                lblRefComp.Visible = false;
                lblRefAddr.Visible = false;
                lblRefPhone.Visible = false;
                lblRefCell.Visible = false;
                lblRefEmail.Visible = false;
                lblEmpRefInternal.Visible = false;
                lblRefCnic.Visible = false;
                lnkUpdate.Visible = true;
                lnkCancel.Visible = true;
                txtEditRefName.Visible = true;
                txtEditRefDesig.Visible = true;
                txtEditRefComp.Visible = true;
                txtEditRefAddr.Visible = true;
                txtEditRefPhone.Visible = true;
                txtEditRefCell.Visible = true;
                txtEditRefEmail.Visible = true;
                chkEditEmpRefInternal.Visible = true;
                txtEditRefCnic.Visible = true;
                // Registered through ScriptManager with the key "closeRemoveToolTip", so the
                // client progress indicator is hidden once this response is rendered.
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }

            // This test starts a new if chain rather than continuing the EditRef test, but the two
            // names differ, so at most one of the first two blocks runs. The else-if branches
            // below hang off this test.
            if (e.CommandName.Equals("CancelRef"))
            {
                GridDataItem item = (GridDataItem)e.Item;
                ImageButton lnkUpdate = (ImageButton)item["Action"].FindControl("lnkUpdateRef");
                ImageButton lnkCancel = (ImageButton)item["Action"].FindControl("lnkCancelRef");
                ImageButton lnkEdit = (ImageButton)item["Action"].FindControl("lnkEditRef");
                ImageButton lnkDelete = (ImageButton)item["Action"].FindControl("lnkDeleteRef");
                Label lblRefSeqNo = ((Label)item["REF_SEQ_NO"].FindControl("lblRefSeqNo"));
                Label lblRefName = ((Label)item["REF_NAME"].FindControl("lblRefName"));
                RadTextBox txtEditRefName = ((RadTextBox)item["REF_NAME"].FindControl("txtEditRefName"));
                Label lblRefCnic = ((Label)item["REF_CNIC"].FindControl("lblRefCnic"));
                RadTextBox txtEditRefCnic = ((RadTextBox)item["REF_CNIC"].FindControl("txtEditRefCnic"));
                Label lblRefResig = ((Label)item["REF_DESIGNATION"].FindControl("lblRefResig"));
                RadTextBox txtEditRefDesig = ((RadTextBox)item["REF_DESIGNATION"].FindControl("txtEditRefDesig"));
                Label lblRefComp = ((Label)item["REF_COMAPNY"].FindControl("lblRefComp"));
                RadTextBox txtEditRefComp = ((RadTextBox)item["REF_COMAPNY"].FindControl("txtEditRefComp"));
                Label lblRefAddr = ((Label)item["REF_ADDRESS"].FindControl("lblRefAddr"));
                RadTextBox txtEditRefAddr = ((RadTextBox)item["REF_ADDRESS"].FindControl("txtEditRefAddr"));
                Label lblRefPhone = ((Label)item["REF_PHONENO"].FindControl("lblRefPhone"));
                RadTextBox txtEditRefPhone = ((RadTextBox)item["REF_PHONENO"].FindControl("txtEditRefPhone"));
                Label lblRefCell = ((Label)item["REF_CELL_NO"].FindControl("lblRefCell"));
                RadTextBox txtEditRefCell = ((RadTextBox)item["REF_CELL_NO"].FindControl("txtEditRefCell"));
                Label lblRefEmail = ((Label)item["REF_EMAIL"].FindControl("lblRefEmail"));
                RadTextBox txtEditRefEmail = ((RadTextBox)item["REF_EMAIL"].FindControl("txtEditRefEmail"));
                Label lblEmpRefInternal = ((Label)item["Internal"].FindControl("lblEmpRefInternal"));
                CheckBox chkEditEmpRefInternal = ((CheckBox)item["Internal"].FindControl("chkEditEmpRefInternal"));
                // Restores the read-only view. Text typed into the edit boxes is never read, so
                // cancelling discards it without calling the business layer.
                lnkEdit.Visible = true;
                lnkDelete.Visible = true;
                lblRefName.Visible = true;
                lblRefResig.Visible = true;
                lblRefComp.Visible = true;
                lblRefAddr.Visible = true;
                lblRefPhone.Visible = true;
                lblRefCell.Visible = true;
                lblRefEmail.Visible = true;
                lblEmpRefInternal.Visible = true;
                lblRefCnic.Visible = true;
                lnkUpdate.Visible = false;
                lnkCancel.Visible = false;
                txtEditRefName.Visible = false;
                txtEditRefDesig.Visible = false;
                txtEditRefComp.Visible = false;
                txtEditRefAddr.Visible = false;
                txtEditRefPhone.Visible = false;
                txtEditRefCell.Visible = false;
                txtEditRefEmail.Visible = false;
                txtEditRefCnic.Visible = false;
                chkEditEmpRefInternal.Visible = false;
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }

            else if (e.CommandName.Equals("UpdateRef"))
            {
                // Reads the edited values from the same row controls that EditRef made visible.
                // The label lookups here exist only for the sequence number.
                GridDataItem item = (GridDataItem)e.Item;
                Label lblRefSeqNo = ((Label)item["REF_SEQ_NO"].FindControl("lblRefSeqNo"));
                Label lblRefName = ((Label)item["REF_NAME"].FindControl("lblRefName"));
                RadTextBox txtEditRefName = ((RadTextBox)item["REF_NAME"].FindControl("txtEditRefName"));
                Label lblRefCnic = ((Label)item["REF_CNIC"].FindControl("lblRefCnic"));
                RadTextBox txtEditRefCnic = ((RadTextBox)item["REF_CNIC"].FindControl("txtEditRefCnic"));
                Label lblRefResig = ((Label)item["REF_DESIGNATION"].FindControl("lblRefResig"));
                RadTextBox txtEditRefDesig = ((RadTextBox)item["REF_DESIGNATION"].FindControl("txtEditRefDesig"));
                Label lblRefComp = ((Label)item["REF_COMAPNY"].FindControl("lblRefComp"));
                RadTextBox txtEditRefComp = ((RadTextBox)item["REF_COMAPNY"].FindControl("txtEditRefComp"));
                Label lblRefAddr = ((Label)item["REF_ADDRESS"].FindControl("lblRefAddr"));
                RadTextBox txtEditRefAddr = ((RadTextBox)item["REF_ADDRESS"].FindControl("txtEditRefAddr"));
                Label lblRefPhone = ((Label)item["REF_PHONENO"].FindControl("lblRefPhone"));
                RadTextBox txtEditRefPhone = ((RadTextBox)item["REF_PHONENO"].FindControl("txtEditRefPhone"));
                Label lblRefCell = ((Label)item["REF_CELL_NO"].FindControl("lblRefCell"));
                RadTextBox txtEditRefCell = ((RadTextBox)item["REF_CELL_NO"].FindControl("txtEditRefCell"));
                Label lblRefEmail = ((Label)item["REF_EMAIL"].FindControl("lblRefEmail"));
                RadTextBox txtEditRefEmail = ((RadTextBox)item["REF_EMAIL"].FindControl("txtEditRefEmail"));
                CheckBox chkEditEmpRefInternal = ((CheckBox)item["Internal"].FindControl("chkEditEmpRefInternal"));
                // Every failure from here on, including conversion errors and business-layer
                // exceptions, is caught below and shown in lblMessage instead of escaping the
                // handler.
                try
                {
                    // The business object, envelope and schema are created per command. The schema
                    // is the single record the envelope carries as its master.
                    IBLEmployee rfObj = SetupBLFactory.GetEmployee();
                    IEnvelope rfenvelope = new Envelope();
                    EmployeeReferencesSchema rfSchema = new EmployeeReferencesSchema();
                    int rowsAffected = 0;
                    // The employee comes from the page label lblEmp_Id, not from the grid's data
                    // keys. The row is identified by that employee plus the sequence number shown
                    // in the row.
                    rfSchema.EmployeeID = lblEmp_Id.Text;
                    // Convert.ToInt32 throws FormatException on empty or non-numeric label text.
                    // That exception reaches the catch below, and no update is attempted.
                    rfSchema.SequenceNumber = Convert.ToInt32(lblRefSeqNo.Text);
                    rfSchema.RefrenceName = txtEditRefName.Text;
                    rfSchema.Designation = txtEditRefDesig.Text;
                    rfSchema.Company = txtEditRefComp.Text;
                    rfSchema.Address = txtEditRefAddr.Text;
                    rfSchema.PhoneNo = txtEditRefPhone.Text;
                    rfSchema.CellNo = txtEditRefCell.Text;
                    rfSchema.Email = txtEditRefEmail.Text;
                    rfSchema.CNIC = txtEditRefCnic.Text;
                    // EvidenceTag is set to 0 on every update. The internal flag is stored as an
                    // int: a checked box gives 1 and an unchecked box gives 0.
                    rfSchema.EvidenceTag = 0;
                    if (chkEditEmpRefInternal.Checked)
                        rfSchema.InternalReferenceTag = 1;
                    else
                        rfSchema.InternalReferenceTag = 0;
                    // SetMaster carries the single schema. EditEmpReferences returns the
                    // affected-row count that decides success below.
                    rfenvelope.SetMaster(rfSchema);
                    rowsAffected = rfObj.EditEmpReferences(rfenvelope);
                    // Only a count of exactly 1 counts as success. A count of 0 or more than 1
                    // shows no message, does not rebind, and registers no script.
                    if (rowsAffected == 1)
                    {
                        // EmployeeReferences runs for the current employee before
                        // RadGridEmpRef.DataBind. The add and delete branches use the same pair in
                        // the same order.
                        EmployeeReferences(lblEmp_Id.Text);
                        RadGridEmpRef.DataBind();
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        Utilities.SetMessage(lblMessage, "Record Updated Successfully", MessageType.Success);

                        // When the hidden field HEvi holds "1", the sequence number is stored in
                        // HRefNo and a popup to EmpAttachReferenceEvidence.aspx opens with
                        // ViewTag=0. For sequence 3 and employee E01 the URL ends in
                        // ?ViewTag=0&RefNo=3&EmpId=E01.
                        if (HEvi.Value == "1")
                        {
                            HRefNo.Value = rfSchema.SequenceNumber.ToString();
                            ClientScriptManager cs = Page.ClientScript;
                            // ClientScriptManager keys blocks by type and name, so a second
                            // "OpenWindow" registration in the same request is ignored. The true
                            // argument makes it add the script tags.
                            cs.RegisterClientScriptBlock(this.GetType(), "OpenWindow", "window.open('../Pers/EmpAttachReferenceEvidence.aspx?ViewTag=0&RefNo=" + HRefNo.Value + "&EmpId=" + lblEmp_Id.Text + "','EmpAttachEvidence','top=150,left=470, width=500, height=450');", true);
                        }

                    }
                }
                catch (Exception ex)
                {
                    // Shared error pattern used by every branch's catch: the error image is shown
                    // and the success image hidden.
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    // Utilities.GetExceptionMessage maps the raw exception text. When it returns
                    // null, the raw ex.Message is shown instead.
                    string Message = Utilities.GetExceptionMessage(ex.Message);
                    if (Message != null)
                        Utilities.SetMessage(lblMessage, Message, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    // Closes the progress indicator on failure as well, so the client is not left
                    // waiting.
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }

            else if (e.CommandName.Equals("DeleteRef"))
            {
                // These setup lines sit outside the try block, so an exception while reading the
                // data keys leaves the handler instead of being shown in lblMessage.
                int rowsAffected = 0;
                GridDataItem item = (GridDataItem)e.Item;
                // EMP_ID and REF_SEQ_NO are read from the grid's DataKeyValues at the row's
                // ItemIndex. Both must be listed in the grid's data key names, or ToString is
                // called on null and throws.
                string strempid = item.OwnerTableView.DataKeyValues[item.ItemIndex]["EMP_ID"].ToString();
                string strseqno = item.OwnerTableView.DataKeyValues[item.ItemIndex]["REF_SEQ_NO"].ToString();
                IBLEmployee rfObj = SetupBLFactory.GetEmployee();
                IEnvelope rfenvelope = new Envelope();
                EmployeeReferencesSchema rfSchema = new EmployeeReferencesSchema();
                try
                {
                    rfSchema.EmployeeID = strempid;
                    // With an empty sequence key, SequenceNumber is not assigned and keeps
                    // whatever value the schema starts with.
                    if (strseqno != string.Empty)
                        rfSchema.SequenceNumber = Convert.ToInt32(strseqno);
                    rfenvelope.SetMaster(rfSchema);
                    // Work enlisted in this scope commits only if Complete is called. Disposing
                    // the scope without Complete rolls that work back.
                    using (TransactionScope txscope = new TransactionScope())
                    {
                        // The reference is deleted only when RemoveEvidencesDocuments returns a
                        // positive count. A result of 0 or less skips the delete, leaves
                        // rowsAffected at 0, and disposes the scope without completing it.
                        if (RemoveEvidencesDocuments(strseqno, strempid) > 0)
                        {
                            rowsAffected = rfObj.RemoveEmpReferencesBySeqNO(rfenvelope);
                            // Complete must come before Dispose for the evidence removal and the
                            // reference delete to commit together.
                            txscope.Complete();
                            txscope.Dispose();
                        }
                        else
                            txscope.Dispose();
                        // This check runs after the scope is disposed, so the success message
                        // appears only when the delete path called Complete and reported exactly
                        // one row.
                        if (rowsAffected == 1)
                        {
                            imgsuccess.Visible = true;
                            imgerror.Visible = false;
                            EmployeeReferences(lblEmp_Id.Text);
                            RadGridEmpRef.DataBind();
                            Utilities.SetMessage(lblMessage, "Record Deleted Successfully", MessageType.Success);
                            // Both outcomes close the progress indicator. A failed or skipped
                            // delete shows no message of its own.
                            ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                        }
                        else
                            ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions thrown while the transaction scope ends also land here, for
                    // example when the commit fails.
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    string Message = Utilities.GetExceptionMessage(ex.Message);
                    if (Message != null)
                        Utilities.SetMessage(lblMessage, Message, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }

            else if (e.CommandName.Equals("AddNew"))
            {
                // Inserts a new reference from the grid footer's entry controls.
                try
                {
                    IBLEmployee rfObj = SetupBLFactory.GetEmployee();
                    IEnvelope rfenvelope = new Envelope();
                    EmployeeReferencesSchema rfSchema = new EmployeeReferencesSchema();
                    int rowsAffected = 0;
                    // The add controls live in the footer, so e.Item is cast to GridFooterItem. A
                    // raise from another item type throws InvalidCastException, which is caught
                    // below.
                    GridFooterItem item = (GridFooterItem)e.Item;
                    RadTextBox txtAddRefName = ((RadTextBox)item["REF_NAME"].FindControl("txtAddRefName"));
                    RadTextBox txtAddRefCnic = ((RadTextBox)item["REF_CNIC"].FindControl("txtAddRefCnic"));
                    RadTextBox txtAddRefComap = ((RadTextBox)item["REF_DESIGNATION"].FindControl("txtAddRefComp"));
                    RadTextBox txtAddRefDesig = ((RadTextBox)item["REF_COMAPNY"].FindControl("txtAddRefDesig"));
                    RadTextBox txtAddRefAddr = ((RadTextBox)item["REF_ADDRESS"].FindControl("txtAddRefAddr"));
                    RadTextBox txtAddRefPhone = ((RadTextBox)item["REF_PHONENO"].FindControl("txtAddRefPhone"));
                    RadTextBox txtAddRefCell = ((RadTextBox)item["REF_CELL_NO"].FindControl("txtAddRefCell"));
                    RadTextBox txtAddRefEmail = ((RadTextBox)item["REF_EMAIL"].FindControl("txtAddRefEmail"));
                    CheckBox chkAddEmpRefInternal = ((CheckBox)item["Internal"].FindControl("chkAddEmpRefInternal"));
                    
                    rfSchema.EmployeeID = lblEmp_Id.Text;
                    // The sequence number comes from GetNextEmployeeReferenceId for this employee
                    // before the insert. The same value is later passed to the evidence popup as
                    // RefNo.
                    rfSchema.SequenceNumber = rfObj.GetNextEmployeeReferenceId(lblEmp_Id.Text);
                    rfSchema.RefrenceName = txtAddRefName.Text;
                    rfSchema.Designation = txtAddRefDesig.Text;
                    rfSchema.Company = txtAddRefComap.Text;
                    rfSchema.Address = txtAddRefAddr.Text;
                    rfSchema.PhoneNo = txtAddRefPhone.Text;
                    rfSchema.CellNo = txtAddRefCell.Text;
                    rfSchema.Email = txtAddRefEmail.Text;
                    rfSchema.CNIC = txtAddRefCnic.Text;
                    // As on update, EvidenceTag starts at 0 and the checkbox becomes 1 or 0 for
                    // InternalReferenceTag.
                    rfSchema.EvidenceTag = 0;
                    if (chkAddEmpRefInternal.Checked)
                        rfSchema.InternalReferenceTag = 1;
                    else
                        rfSchema.InternalReferenceTag = 0;
                    rfenvelope.SetMaster(rfSchema);
                    // InsertEmpReferences returns the affected-row count. Only exactly 1 counts as
                    // a saved record.
                    rowsAffected = rfObj.InsertEmpReferences(rfenvelope);
                    if (rowsAffected == 1)
                    {
                        EmployeeReferences(lblEmp_Id.Text);
                        RadGridEmpRef.DataBind();
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Success);

                        // Same evidence popup as after an update, with ViewTag=0 and the new
                        // sequence number.
                        if (HEvi.Value == "1")
                        {
                            HRefNo.Value = rfSchema.SequenceNumber.ToString();
                            ClientScriptManager cs = Page.ClientScript;
                            cs.RegisterClientScriptBlock(this.GetType(), "OpenWindow", "window.open('../Pers/EmpAttachReferenceEvidence.aspx?ViewTag=0&RefNo=" + HRefNo.Value + "&EmpId=" + lblEmp_Id.Text + "','EmpAttachEvidence','top=150,left=470, width=500, height=450');", true);
                        }
                    }
                }
                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    string Message = Utilities.GetExceptionMessage(ex.Message);
                    if (Message != null)
                        Utilities.SetMessage(lblMessage, Message, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                  }
            }

            else if (e.CommandName.Equals("ViewRef"))
            {
                // Opens the evidence window in view mode (ViewTag=1). No data is changed and the
                // grid is not rebound.
                try
                {
                    // Uses the GridItem base type because only ItemIndex and the owner table's
                    // data keys are needed. The employee and sequence number come from data keys,
                    // not from labels.
                    GridItem item = e.Item;
                    string strempid = item.OwnerTableView.DataKeyValues[item.ItemIndex]["EMP_ID"].ToString();
                    string strrefseqno = item.OwnerTableView.DataKeyValues[item.ItemIndex]["REF_SEQ_NO"].ToString();
                    ClientScriptManager cs = Page.ClientScript;
                    cs.RegisterClientScriptBlock(this.GetType(), "OpenWindow", "window.open('../Pers/EmpAttachReferenceEvidence.aspx?ViewTag=1&RefNo=" + strrefseqno + "&EmpId=" + strempid + "','EmpAttachEvidence','top=150,left=470, width=500, height=450');", true);
                }
                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    string Message = Utilities.GetExceptionMessage(ex.Message);
                    if (Message != null)
                        Utilities.SetMessage(lblMessage, Message, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }
            else if (e.CommandName.Equals("SendEmail"))
            {
                // Queues notification mail rows through the employee business object. No mail is
                // sent from this code.
                try
                {
                    // Collects up to two AdminMailQueueSchema rows: one for the current user when
                    // they have an email, and always one for the admin address.
                    List<Object> changeRequestList = new List<object>();
                    string strBody;
                    string strSbj = string.Empty;
                    AdminMailQueueSchema amqSchema = new AdminMailQueueSchema();
                    AdminMailQueueSchema amqSchemaEmailInitiator = new AdminMailQueueSchema();
                    IBLEmployee empObj = SetupBLFactory.GetEmployee();
                    IBLAdminMailQueue amqobj = (IBLAdminMailQueue)AdminBLFactory.GetAdminMailQueue();
                    IEnvelope envelope = new Envelope();
                    int AffrectedRows = 0;
                    // The values id 1, "Personnel", "Employee" and "SETUP_EMP_REFERENCES" select
                    // the body template row returned by GetEmailBodyFOrmatByID.
                    int id = 1;
                    string tableName = "SETUP_EMP_REFERENCES";
                    string Category = "Personnel";
                    string Type = "Employee";
                    IBLEmployee ibjBLEmp = SetupBLFactory.GetEmployee();
                    // The envelope's master is cast to DataSet and only Tables[0] is used, so the
                    // call must return at least one table.
                    DataSet dsNotiBody = (DataSet)ibjBLEmp.GetEmailBodyFOrmatByID(id, Category, Type, tableName).GetMaster();
                    // The initiator's copy is queued only when the user's email is non-empty. It
                    // is sent from and to that same address.
                    if (!string.IsNullOrEmpty(CommonMethods.UserContext.EmployeeEmail))
                    {
                        // Uses EB_BODY from the first template row, or the fixed fallback text
                        // when the table has no rows.
                        if (dsNotiBody.Tables[0].Rows.Count > 0)
                            strBody = dsNotiBody.Tables[0].Rows[0]["EB_BODY"].ToString();
                        else
                            strBody = "Employee reference for employement";
                        strSbj = "Status of change request ";
                        amqSchemaEmailInitiator.MailQueueStatus = "Pending";
                        amqSchemaEmailInitiator.MailQueueRecipent = CommonMethods.UserContext.EmployeeEmail;
                        amqSchemaEmailInitiator.MailQueueSubject = strSbj;
                        amqSchemaEmailInitiator.MailQueueBody = strBody;
                        amqSchemaEmailInitiator.MailQueueEnteredBy = CommonMethods.UserContext.UserID;
                        amqSchemaEmailInitiator.MailQueueFrom = CommonMethods.UserContext.EmployeeEmail;
                        changeRequestList.Add(amqSchemaEmailInitiator);
                    }
                    // AppSettings returns null when the "AdminEMail" key is missing, and that null
                    // becomes the recipient of the admin row.
                    string strAdminEmail = System.Configuration.ConfigurationManager.AppSettings["AdminEMail"];
                    // The body is chosen again with the same rule, so both queued rows carry the
                    // same body and subject.
                    if (dsNotiBody.Tables[0].Rows.Count > 0)
                        strBody = dsNotiBody.Tables[0].Rows[0]["EB_BODY"].ToString();
                    else
                        strBody = "Employee reference for employement";
                    strSbj = "Status of change request ";
                    amqSchema.MailQueueStatus = "Pending";
                    amqSchema.MailQueueRecipent = strAdminEmail;
                    amqSchema.MailQueueSubject = strSbj;
                    amqSchema.MailQueueBody = strBody;
                    amqSchema.MailQueueEnteredBy = CommonMethods.UserContext.UserID;
                    // The admin row's sender is the user's email even when that email is empty,
                    // because this row is added unconditionally.
                    amqSchema.MailQueueFrom = CommonMethods.UserContext.EmployeeEmail;
                    changeRequestList.Add(amqSchema);

                    // The list goes in as the envelope detail rather than the master, so
                    // InsertMail receives all queued rows together.
                    envelope.SetDetail(changeRequestList);
                    AffrectedRows = empObj.InsertMail(envelope);
                    // Success is shown only when InsertMail returns exactly 1. Any other value
                    // leaves the message unchanged.
                    if (AffrectedRows == 1)
                    {

                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        Utilities.SetMessage(lblMessage, "Email Sent Successfully", MessageType.Success);
                    }
                }
                catch (Exception ex)
                {
                    // Unlike the other branches, this catch registers no $.hideprogress() script.
                    // Only the message and images change.
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    string Message = Utilities.GetExceptionMessage(ex.Message);
                    if (Message != null)
                        Utilities.SetMessage(lblMessage, Message, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                }
            }
        }
    }
}
