/*
 * Handles the commands raised by the rows and footer of the employee reference grid. EditRef and
 * CancelRef swap a row between read-only labels and edit boxes; UpdateRef and AddNew build an
 * EmployeeReferencesSchema, send it through an envelope to the employee business object, then
 * rebind the grid. DeleteRef removes a reference and its evidence documents inside one
 * transaction, ViewRef opens the evidence window read-only, and SendEmail queues notification
 * mails. All branches share lblEmp_Id as the current employee and report through lblMessage,
 * imgsuccess and imgerror; the HEvi hidden field decides whether a save goes on to open the
 * evidence attachment window.
 */
using System.Data;
using System.Data.SqlClient;
using System.Transactions;
using System.Web.UI;
using System.Web.UI.WebControls;
using TORSADEX.HR.ADMIN.CORE;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using System;
using System.Collections.Generic;

using Telerik.Web.UI;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class ExperienceInfo1 : BaseClass
    {

        #region Telerik Control Grid Member's

        /// <summary>
        /// Each command is tested with its own if block using a case-sensitive Equals, so a name
        /// matches at most one block and any unknown command does nothing. Saving relies on EditRef
        /// having shown the row's edit boxes first, because a control with Visible false is not
        /// rendered and the user cannot fill it in.
        /// </summary>
        protected void RadGridEmpRef_ItemCommand(object source, GridCommandEventArgs e)
        {
            // Puts one row into edit mode by hiding its labels and its Edit and Delete buttons,
            // and showing the edit boxes with Update and Cancel. Only visibility changes: the row
            // is not rebound and no data is read or saved.
            if (e.CommandName.Equals("EditRef"))
            {
                // Each control is found by its ID inside the named column cell; a missing ID gives
                // null and then a NullReferenceException at the Visible assignment.
                GridDataItem dataItem = (GridDataItem)e.Item;
                ImageButton lnkUpdateRef = (ImageButton)dataItem["Action"].FindControl("lnkUpdateRef");
                ImageButton lnkCancelRef = (ImageButton)dataItem["Action"].FindControl("lnkCancelRef");
                ImageButton lnkEditRef = (ImageButton)dataItem["Action"].FindControl("lnkEditRef");
                ImageButton lnkDeleteRef = (ImageButton)dataItem["Action"].FindControl("lnkDeleteRef");

                Label lblRefSeqNo = (Label)dataItem["REF_SEQ_NO"].FindControl("lblRefSeqNo");
                Label lblRefName = (Label)dataItem["REF_NAME"].FindControl("lblRefName");
                RadTextBox txtEditRefName = (RadTextBox)dataItem["REF_NAME"].FindControl("txtEditRefName");
                Label lblRefCnic = (Label)dataItem["REF_CNIC"].FindControl("lblRefCnic");
                RadTextBox txtEditRefCnic = (RadTextBox)dataItem["REF_CNIC"].FindControl("txtEditRefCnic");
                Label lblRefResig = (Label)dataItem["REF_DESIGNATION"].FindControl("lblRefResig");
                RadTextBox txtEditRefDesig = (RadTextBox)dataItem["REF_DESIGNATION"].FindControl("txtEditRefDesig");
                Label lblRefComp = (Label)dataItem["REF_COMAPNY"].FindControl("lblRefComp");
                RadTextBox txtEditRefComp = (RadTextBox)dataItem["REF_COMAPNY"].FindControl("txtEditRefComp");
                Label lblRefAddr = (Label)dataItem["REF_ADDRESS"].FindControl("lblRefAddr");
                RadTextBox txtEditRefAddr = (RadTextBox)dataItem["REF_ADDRESS"].FindControl("txtEditRefAddr");
                Label lblRefPhone = (Label)dataItem["REF_PHONENO"].FindControl("lblRefPhone");
                RadTextBox txtEditRefPhone = (RadTextBox)dataItem["REF_PHONENO"].FindControl("txtEditRefPhone");
                Label lblRefCell = (Label)dataItem["REF_CELL_NO"].FindControl("lblRefCell");
                RadTextBox txtEditRefCell = (RadTextBox)dataItem["REF_CELL_NO"].FindControl("txtEditRefCell");
                Label lblRefEmail = (Label)dataItem["REF_EMAIL"].FindControl("lblRefEmail");
                RadTextBox txtEditRefEmail = (RadTextBox)dataItem["REF_EMAIL"].FindControl("txtEditRefEmail");
                Label lblEmpRefInternal = (Label)dataItem["Internal"].FindControl("lblEmpRefInternal");
                CheckBox chkEditEmpRefInternal = (CheckBox)dataItem["Internal"].FindControl("chkEditEmpRefInternal");

                // Hiding Edit and Delete while the row is in edit mode leaves Update and Cancel as
                // the only actions offered for that row.
                lnkEditRef.Visible = false;
                lnkDeleteRef.Visible = false;

                lblRefName.Visible = false;
                lblRefResig.Visible = false;
                lblRefComp.Visible = false;
                lblRefAddr.Visible = false;
                lblRefPhone.Visible = false;
                lblRefCell.Visible = false;
                lblRefEmail.Visible = false;
                lblEmpRefInternal.Visible = false;
                lblRefCnic.Visible = false;

                // The edit boxes are not filled from the labels here, so they show whatever text
                // they already hold from binding or view state.
                lnkUpdateRef.Visible = true;
                lnkCancelRef.Visible = true;
                txtEditRefName.Visible = true;
                txtEditRefDesig.Visible = true;
                txtEditRefComp.Visible = true;
                txtEditRefAddr.Visible = true;
                txtEditRefPhone.Visible = true;
                txtEditRefCell.Visible = true;
                txtEditRefEmail.Visible = true;
                chkEditEmpRefInternal.Visible = true;
                txtEditRefCnic.Visible = true;

                // The client call $.hideprogress() is registered under the key closeRemoveToolTip;
                // only one block per type and key is emitted per request.
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }

            // Reverses EditRef on the same row: labels, Edit and Delete come back and the edit
            // boxes, Update and Cancel are hidden. Edited text is not cleared or saved, so it
            // stays in the hidden boxes until the grid is rebound.
            if (e.CommandName.Equals("CancelRef"))
            {
                GridDataItem dataItem = (GridDataItem)e.Item;
                ImageButton lnkUpdateRef = (ImageButton)dataItem["Action"].FindControl("lnkUpdateRef");
                ImageButton lnkCancelRef = (ImageButton)dataItem["Action"].FindControl("lnkCancelRef");
                ImageButton lnkEditRef = (ImageButton)dataItem["Action"].FindControl("lnkEditRef");
                ImageButton lnkDeleteRef = (ImageButton)dataItem["Action"].FindControl("lnkDeleteRef");

                Label lblRefSeqNo = (Label)dataItem["REF_SEQ_NO"].FindControl("lblRefSeqNo");
                Label lblRefName = (Label)dataItem["REF_NAME"].FindControl("lblRefName");
                RadTextBox txtEditRefName = (RadTextBox)dataItem["REF_NAME"].FindControl("txtEditRefName");
                Label lblRefCnic = (Label)dataItem["REF_CNIC"].FindControl("lblRefCnic");
                RadTextBox txtEditRefCnic = (RadTextBox)dataItem["REF_CNIC"].FindControl("txtEditRefCnic");
                Label lblRefResig = (Label)dataItem["REF_DESIGNATION"].FindControl("lblRefResig");
                RadTextBox txtEditRefDesig = (RadTextBox)dataItem["REF_DESIGNATION"].FindControl("txtEditRefDesig");
                Label lblRefComp = (Label)dataItem["REF_COMAPNY"].FindControl("lblRefComp");
                RadTextBox txtEditRefComp = (RadTextBox)dataItem["REF_COMAPNY"].FindControl("txtEditRefComp");
                Label lblRefAddr = (Label)dataItem["REF_ADDRESS"].FindControl("lblRefAddr");
                RadTextBox txtEditRefAddr = (RadTextBox)dataItem["REF_ADDRESS"].FindControl("txtEditRefAddr");
                Label lblRefPhone = (Label)dataItem["REF_PHONENO"].FindControl("lblRefPhone");
                RadTextBox txtEditRefPhone = (RadTextBox)dataItem["REF_PHONENO"].FindControl("txtEditRefPhone");
                Label lblRefCell = (Label)dataItem["REF_CELL_NO"].FindControl("lblRefCell");
                RadTextBox txtEditRefCell = (RadTextBox)dataItem["REF_CELL_NO"].FindControl("txtEditRefCell");
                Label lblRefEmail = (Label)dataItem["REF_EMAIL"].FindControl("lblRefEmail");
                RadTextBox txtEditRefEmail = (RadTextBox)dataItem["REF_EMAIL"].FindControl("txtEditRefEmail");
                Label lblEmpRefInternal = (Label)dataItem["Internal"].FindControl("lblEmpRefInternal");
                CheckBox chkEditEmpRefInternal = (CheckBox)dataItem["Internal"].FindControl("chkEditEmpRefInternal");

                // This is the exact mirror of the EditRef block, so a control added to one list
                // must be added to the other or it will stay stuck in one mode.
                lnkEditRef.Visible = true;
                lnkDeleteRef.Visible = true;

                lblRefName.Visible = true;
                lblRefResig.Visible = true;
                lblRefComp.Visible = true;
                lblRefAddr.Visible = true;
                lblRefPhone.Visible = true;
                lblRefCell.Visible = true;
                lblRefEmail.Visible = true;
                lblEmpRefInternal.Visible = true;
                lblRefCnic.Visible = true;

                lnkUpdateRef.Visible = false;
                lnkCancelRef.Visible = false;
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

            // Saves the edited row. The sequence number comes from the row's label and the other
            // fields from its edit boxes.
            if (e.CommandName.Equals("UpdateRef"))
            {
                GridDataItem dataItem = (GridDataItem)e.Item;
                Label lblRefSeqNo = (Label)dataItem["REF_SEQ_NO"].FindControl("lblRefSeqNo");
                Label lblRefName = (Label)dataItem["REF_NAME"].FindControl("lblRefName");
                RadTextBox txtEditRefName = (RadTextBox)dataItem["REF_NAME"].FindControl("txtEditRefName");
                Label lblRefCnic = (Label)dataItem["REF_CNIC"].FindControl("lblRefCnic");
                RadTextBox txtEditRefCnic = (RadTextBox)dataItem["REF_CNIC"].FindControl("txtEditRefCnic");
                Label lblRefResig = (Label)dataItem["REF_DESIGNATION"].FindControl("lblRefResig");
                RadTextBox txtEditRefDesig = (RadTextBox)dataItem["REF_DESIGNATION"].FindControl("txtEditRefDesig");
                Label lblRefComp = (Label)dataItem["REF_COMAPNY"].FindControl("lblRefComp");
                RadTextBox txtEditRefComp = (RadTextBox)dataItem["REF_COMAPNY"].FindControl("txtEditRefComp");
                Label lblRefAddr = (Label)dataItem["REF_ADDRESS"].FindControl("lblRefAddr");
                RadTextBox txtEditRefAddr = (RadTextBox)dataItem["REF_ADDRESS"].FindControl("txtEditRefAddr");
                Label lblRefPhone = (Label)dataItem["REF_PHONENO"].FindControl("lblRefPhone");
                RadTextBox txtEditRefPhone = (RadTextBox)dataItem["REF_PHONENO"].FindControl("txtEditRefPhone");
                Label lblRefCell = (Label)dataItem["REF_CELL_NO"].FindControl("lblRefCell");
                RadTextBox txtEditRefCell = (RadTextBox)dataItem["REF_CELL_NO"].FindControl("txtEditRefCell");
                Label lblRefEmail = (Label)dataItem["REF_EMAIL"].FindControl("lblRefEmail");
                RadTextBox txtEditRefEmail = (RadTextBox)dataItem["REF_EMAIL"].FindControl("txtEditRefEmail");
                CheckBox chkEditEmpRefInternal = (CheckBox)dataItem["Internal"].FindControl("chkEditEmpRefInternal");

                // Every failure in this block, including a bad sequence number or an error from
                // the business layer, ends in the catch below and shows an error message.
                try
                {
                    IBLEmployee lObjBLEmployee = SetupBLFactory.GetEmployee();
                    IEnvelope lObjEnvelope = new Envelope();
                    EmployeeReferencesSchema lObjEmployeeReferencesSchema = new EmployeeReferencesSchema();
                    var i = 0;

                    // The employee comes from the page-level lblEmp_Id, not from the row's data
                    // key, so the row is assumed to belong to the employee shown on the page.
                    lObjEmployeeReferencesSchema.EmployeeID = lblEmp_Id.Text;
                    // Convert.ToInt32 throws on empty or non-numeric label text, which is caught
                    // and shown as an error; for example a label reading "3" gives SequenceNumber
                    // 3.
                    lObjEmployeeReferencesSchema.SequenceNumber = Convert.ToInt32(lblRefSeqNo.Text);
                    lObjEmployeeReferencesSchema.RefrenceName = txtEditRefName.Text;
                    lObjEmployeeReferencesSchema.Designation = txtEditRefDesig.Text;
                    lObjEmployeeReferencesSchema.Company = txtEditRefComp.Text;
                    lObjEmployeeReferencesSchema.Address = txtEditRefAddr.Text;
                    lObjEmployeeReferencesSchema.PhoneNo = txtEditRefPhone.Text;
                    lObjEmployeeReferencesSchema.CellNo = txtEditRefCell.Text;
                    lObjEmployeeReferencesSchema.Email = txtEditRefEmail.Text;
                    lObjEmployeeReferencesSchema.CNIC = txtEditRefCnic.Text;
                    // EvidenceTag is always sent as 0 from this page on both update and insert.
                    lObjEmployeeReferencesSchema.EvidenceTag = 0;
                    // The check box maps to an integer flag: checked gives 1, unchecked gives 0.
                    if (chkEditEmpRefInternal.Checked) lObjEmployeeReferencesSchema.InternalReferenceTag = 1;
                    else lObjEmployeeReferencesSchema.InternalReferenceTag = 0;

                    // The business method takes its input as the envelope's master object rather
                    // than as direct parameters.
                    lObjEnvelope.SetMaster(lObjEmployeeReferencesSchema);
                    i = lObjBLEmployee.EditEmpReferences(lObjEnvelope);
                    // Only a return value of exactly 1 counts as success; any other value skips
                    // the rebind and the message, so the page is left as it was, including the
                    // row's edit mode.
                    if (i == 1)
                    {
                        // EmployeeReferences reloads the data for the employee and DataBind then
                        // redraws the grid, which also returns every row to read-only mode.
                        EmployeeReferences(lblEmp_Id.Text);
                        RadGridEmpRef.DataBind();
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, "Record Updated Successfully", MessageType.Success);

                        // When HEvi holds "1" the saved reference's sequence number is kept in
                        // HRefNo and the evidence attachment window is opened for it.
                        if (HEvi.Value == "1")
                        {
                            HRefNo.Value = lObjEmployeeReferencesSchema.SequenceNumber.ToString();
                            // ViewTag=0 opens the window for attaching; for sequence number 3 and
                            // employee E100 the query string is ViewTag=0&RefNo=3&EmpId=E100.
                            ClientScript.RegisterClientScriptBlock(this.GetType(), "OpenWindow", "window.open('../Pers/EmpAttachReferenceEvidence.aspx?ViewTag=0&RefNo=" + HRefNo.Value + "&EmpId=" + lblEmp_Id.Text + "','EmpAttachEvidence','top=150,left=470, width=500, height=450');", true);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception flips the success and error images and writes a message into
                    // lblMessage.
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    // GetExceptionMessage is tried first; when it returns null the raw exception
                    // message is shown instead.
                    string msg = TORSADEX.HR.HRIS.CORE.Utilities.GetExceptionMessage(ex.Message);
                    if (msg != null) TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, msg, MessageType.Error);
                    else TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }

            // Deletes one reference, reading its keys from the grid's DataKeyValues rather than
            // from the row's labels.
            if (e.CommandName.Equals("DeleteRef"))
            {
                var i = 0;
                GridDataItem item = (GridDataItem)e.Item;
                // DataKeyValues is indexed by ItemIndex, so this needs EMP_ID and REF_SEQ_NO to be
                // declared as data key names on the grid's table view.
                string lEmpID = (item.OwnerTableView.DataKeyValues[item.ItemIndex]["EMP_ID"]).ToString();
                string lRefId = (item.OwnerTableView.DataKeyValues[item.ItemIndex]["REF_SEQ_NO"]).ToString();

                IBLEmployee lObjBLEmployee = SetupBLFactory.GetEmployee();
                IEnvelope lObjEnvelope = new Envelope();
                EmployeeReferencesSchema lObjEmployeeReferencesSchema = new EmployeeReferencesSchema();
                try
                {
                    lObjEmployeeReferencesSchema.EmployeeID = lEmpID;
                    // An empty key leaves SequenceNumber at its default value rather than failing
                    // the conversion.
                    if (lRefId != string.Empty) lObjEmployeeReferencesSchema.SequenceNumber = Convert.ToInt32(lRefId);

                    lObjEnvelope.SetMaster(lObjEmployeeReferencesSchema);
                    // The evidence removal and the reference removal share one TransactionScope,
                    // so both are committed together or neither is.
                    using (TransactionScope transScope = new TransactionScope())
                    {
                        // The reference is removed only when RemoveEvidencesDocuments returns a
                        // count above 0; otherwise the scope is disposed without Complete, nothing
                        // is committed and i stays 0.
                        if (RemoveEvidencesDocuments(lRefId, lEmpID) > 0)
                        {
                            // Complete is called only after RemoveEmpReferencesBySeqNO returns, so
                            // an exception from it rolls back the evidence removal as well.
                            i = lObjBLEmployee.RemoveEmpReferencesBySeqNO(lObjEnvelope);
                            transScope.Complete();
                            transScope.Dispose();
                        }
                        else
                            transScope.Dispose();

                        // As with update, only a result of 1 counts as success; any other result
                        // just hides the progress indicator and shows no message.
                        if (i == 1)
                        {
                            imgsuccess.Visible = true;
                            imgerror.Visible = false;
                            EmployeeReferences(lblEmp_Id.Text);
                            RadGridEmpRef.DataBind();
                            TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, "Record Deleted Successfully", MessageType.Success);

                            ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);

                        }
                        else
                            ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }

                }
                catch (Exception ex)
                {
                    // An exception from either removal call or from the transaction lands here and
                    // is shown as an error.
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    string msg = TORSADEX.HR.HRIS.CORE.Utilities.GetExceptionMessage(ex.Message);
                    if (msg != null) TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, msg, MessageType.Error);
                    else TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }

            // Inserts a new reference from the controls in the grid footer.
            if (e.CommandName.Equals("AddNew"))
            {
                try
                {
                    IBLEmployee lObjBLEmployee = SetupBLFactory.GetEmployee();
                    IEnvelope lObjEnvelope = new Envelope();
                    EmployeeReferencesSchema lObjEmployeeReferencesSchema = new EmployeeReferencesSchema();
                    var i = 0;

                    // The cast assumes the AddNew command is raised from the footer item; from any
                    // other row type it throws and the catch reports it.
                    GridFooterItem EditedForm = (GridFooterItem)e.Item;
                    RadTextBox txtRefName = (RadTextBox)(EditedForm["REF_NAME"].FindControl("txtAddRefName"));
                    RadTextBox txtRefCnic = (RadTextBox)(EditedForm["REF_CNIC"].FindControl("txtAddRefCnic"));
                    RadTextBox txtRefDesg = (RadTextBox)(EditedForm["REF_DESIGNATION"].FindControl("txtAddRefComp"));
                    RadTextBox txtRefComp = (RadTextBox)(EditedForm["REF_COMAPNY"].FindControl("txtAddRefDesig"));
                    RadTextBox txtRefAddr = (RadTextBox)(EditedForm["REF_ADDRESS"].FindControl("txtAddRefAddr"));
                    RadTextBox txtRefPhone = (RadTextBox)(EditedForm["REF_PHONENO"].FindControl("txtAddRefPhone"));
                    RadTextBox txtRefCell = (RadTextBox)(EditedForm["REF_CELL_NO"].FindControl("txtAddRefCell"));
                    RadTextBox txtRefEmail = (RadTextBox)(EditedForm["REF_EMAIL"].FindControl("txtAddRefEmail"));
                    CheckBox chkAddEmpRefInternal = (CheckBox)(EditedForm["Internal"].FindControl("chkAddEmpRefInternal"));

                    lObjEmployeeReferencesSchema.EmployeeID = lblEmp_Id.Text;
                    // The new sequence number is fetched from the business layer for this employee
                    // before the insert and is also used for the evidence window below.
                    lObjEmployeeReferencesSchema.SequenceNumber = lObjBLEmployee.GetNextEmployeeReferenceId(lblEmp_Id.Text);
                    lObjEmployeeReferencesSchema.RefrenceName = txtRefName.Text;
                    lObjEmployeeReferencesSchema.Designation = txtRefComp.Text;
                    lObjEmployeeReferencesSchema.Company = txtRefDesg.Text;
                    lObjEmployeeReferencesSchema.Address = txtRefAddr.Text;
                    lObjEmployeeReferencesSchema.PhoneNo = txtRefPhone.Text;
                    lObjEmployeeReferencesSchema.CellNo = txtRefCell.Text;
                    lObjEmployeeReferencesSchema.Email = txtRefEmail.Text;
                    lObjEmployeeReferencesSchema.CNIC = txtRefCnic.Text;
                    // The insert uses the same flag values as the update: EvidenceTag 0 and
                    // InternalReferenceTag 1 or 0 from the check box.
                    lObjEmployeeReferencesSchema.EvidenceTag = 0;
                    if (chkAddEmpRefInternal.Checked) lObjEmployeeReferencesSchema.InternalReferenceTag = 1;
                    else lObjEmployeeReferencesSchema.InternalReferenceTag = 0;

                    lObjEnvelope.SetMaster(lObjEmployeeReferencesSchema);
                    i = lObjBLEmployee.InsertEmpReferences(lObjEnvelope);
                    // On a result of 1 the grid is reloaded and rebound, which drops whatever was
                    // typed in the footer boxes.
                    if (i == 1)
                    {
                        EmployeeReferences(lblEmp_Id.Text);
                        RadGridEmpRef.DataBind();
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Success);

                        // Same evidence window logic as after an update, using the newly assigned
                        // sequence number.
                        if (HEvi.Value == "1")
                        {
                            HRefNo.Value = lObjEmployeeReferencesSchema.SequenceNumber.ToString();
                            ClientScript.RegisterClientScriptBlock(this.GetType(), "OpenWindow", "window.open('../Pers/EmpAttachReferenceEvidence.aspx?ViewTag=0&RefNo=" + HRefNo.Value + "&EmpId=" + lblEmp_Id.Text + "','EmpAttachEvidence','top=150,left=470, width=500, height=450');", true);
                        }
                    }

                }
                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    string msg = TORSADEX.HR.HRIS.CORE.Utilities.GetExceptionMessage(ex.Message);
                    if (msg != null) TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, msg, MessageType.Error);
                    else TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }

            // Opens the evidence window read-only (ViewTag=1) for the clicked row, using its data
            // keys; nothing is read or written on the server.
            if (e.CommandName.Equals("ViewRef"))
            {
                try
                {
                    GridItem item = e.Item;
                    // Both keys go into the URL as they are, for example RefNo=2&EmpId=E100.
                    string lEmpID = (item.OwnerTableView.DataKeyValues[item.ItemIndex]["EMP_ID"]).ToString();
                    string lRefId = (item.OwnerTableView.DataKeyValues[item.ItemIndex]["REF_SEQ_NO"]).ToString();
                    ClientScript.RegisterClientScriptBlock(this.GetType(), "OpenWindow", "window.open('../Pers/EmpAttachReferenceEvidence.aspx?ViewTag=1&RefNo=" + lRefId + "&EmpId=" + lEmpID + "','EmpAttachEvidence','top=150,left=470, width=500, height=450');", true);

                }
                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    string msg = TORSADEX.HR.HRIS.CORE.Utilities.GetExceptionMessage(ex.Message);
                    if (msg != null) TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, msg, MessageType.Error);
                    else TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }

            // Queues notification mails instead of sending them directly: up to two entries, one
            // to the signed-in employee and one to the configured admin address.
            if (e.CommandName.Equals("SendEmail"))
            {
                try
                {

                    List<Object> mailList = new List<object>();
                    String body = "", subject = "";
                    AdminMailQueueSchema objAuditBody = new AdminMailQueueSchema();
                    AdminMailQueueSchema objAuditBodyToNotify = new AdminMailQueueSchema();
                    IBLEmployee objBLEmp = SetupBLFactory.GetEmployee();
                    IBLAdminMailQueue objBLEMail = (IBLAdminMailQueue)TORSADEX.HR.ADMIN.BUSINESSLOGIC.AdminBLFactory.GetAdminMailQueue();
                    IEnvelope lObjEnvelope = new Envelope();

                    // formId, module, form and transaction ID together select the mail body
                    // template held for this employee references form.
                    int i = 0, formId = 1;
                    String TransactionIDForEmail 	= "SETUP_EMP_REFERENCES";
                    String ModuleName 				= "Personnel";
                    String FormName 				= "Employee";

                    IBLEmployee objBSLJEmail = SetupBLFactory.GetEmployee();
                    // The template result arrives as a DataSet in the envelope's master; if it has
                    // no tables, Tables[0] throws and the catch shows the error.
                    DataSet emailDS = (DataSet)objBSLJEmail.GetEmailBodyFOrmatByID(formId, ModuleName, FormName, TransactionIDForEmail).GetMaster();
                
                    // The mail to the employee is added only when the user context has an email
                    // address; when it is null or empty only the admin mail is queued.
                    if (!string.IsNullOrEmpty(CommonMethods.UserContext.EmployeeEmail))
                    {
                        // The first row's EB_BODY column is used as the body; without rows a fixed
                        // default text is used.
                        if (emailDS.Tables[0].Rows.Count > 0) body = emailDS.Tables[0].Rows[0]["EB_BODY"].ToString();
                        else body = "Employee reference for employement";

                        subject = "Status of change request ";
                        objAuditBodyToNotify.MailQueueStatus = "Pending";
                        // The employee is both recipient and sender of this entry, and the entry
                        // starts in status Pending.
                        objAuditBodyToNotify.MailQueueRecipent = CommonMethods.UserContext.EmployeeEmail;
                        objAuditBodyToNotify.MailQueueSubject = subject;
                        objAuditBodyToNotify.MailQueueBody = body;
                        objAuditBodyToNotify.MailQueueEnteredBy = CommonMethods.UserContext.UserID;
                        objAuditBodyToNotify.MailQueueFrom = CommonMethods.UserContext.EmployeeEmail;
                        mailList.Add(objAuditBodyToNotify);
                    }

                    // ConfigurationManager returns null when the AdminEMail key is absent, and
                    // that null is then stored as the recipient.
                    String HREMail = System.Configuration.ConfigurationManager.AppSettings["AdminEMail"];

                    // The body is worked out again with the same rule, so both entries carry the
                    // same template text.
                    if (emailDS.Tables[0].Rows.Count > 0)
                        body = emailDS.Tables[0].Rows[0]["EB_BODY"].ToString();
                    else
                        body = "Employee reference for employement";

                    subject = "Status of change request ";
                    // The admin entry is sent from the employee's address, which may be empty when
                    // the user context has none.
                    objAuditBody.MailQueueStatus = "Pending";
                    objAuditBody.MailQueueRecipent = HREMail;
                    objAuditBody.MailQueueSubject = subject;
                    objAuditBody.MailQueueBody = body;
                    objAuditBody.MailQueueEnteredBy = CommonMethods.UserContext.UserID;
                    objAuditBody.MailQueueFrom = CommonMethods.UserContext.EmployeeEmail;
                    // mailList now holds one or two entries, with the employee entry first when
                    // present.
                    mailList.Add(objAuditBody);
                    
                    // The list goes into the envelope's detail, not its master, so InsertMail
                    // receives every entry in one call.
                    lObjEnvelope.SetDetail(mailList);
                    i = objBLEmp.InsertMail(lObjEnvelope);
                    // The success message appears only when InsertMail returns exactly 1; any
                    // other value leaves the message area unchanged.
                    if (i == 1)
                    {
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, "Email Sent Successfully", MessageType.Success);
                    }
                }
                catch (Exception ex)
                {
                    // Unlike the other catch blocks, this one does not register the
                    // progress-hiding client call.
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;

                    string msg = TORSADEX.HR.HRIS.CORE.Utilities.GetExceptionMessage(ex.Message);
                    if (msg != null) TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, msg, MessageType.Error);
                    else TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                }
            }
        }

        #endregion
    }
}
