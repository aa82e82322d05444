/*
 * Handles the row commands of the employee references grid, RadGridEmpRef, on the EmergencyContact
 * page. The commands switch a row between read and edit mode, update or delete a reference, insert
 * one from the footer, open the evidence popup and queue notification mails. The update, insert
 * and delete branches put an EmployeeReferencesSchema into an Envelope and pass it to the
 * IBLEmployee from SetupBLFactory; a return of 1 means success. On success the page reloads
 * through EmployeeReferences(lblEmp_Id.Text) and RadGridEmpRef.DataBind. All branches report
 * through lblMessage and the imgsuccess/imgerror pair, and HEvi and HRefNo carry evidence state to
 * the client.
 */
using System;
using Telerik.Web.UI;
using System.Data;
using System.Data.OracleClient;
using System.Web.UI;
using System.Web.UI.WebControls;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC;
using System.Collections;
using System.Collections.Generic;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using TORSADEX.HR.ADMIN.CORE;
using TORSADEX.HR.ADMIN.BUSINESSLOGIC;
using System.Configuration;
using System.Transactions;



namespace TORSADEX.HR.HRIS.UX
{
    public partial class EmergencyContact : BaseClass
    {

        #region Methods

        #region RadGridEmpRef_ItemCommand
        /// <summary>
        /// Dispatches on e.CommandName: EditRef, CancelRef, UpdateRef, DeleteRef, AddNew, ViewRef
        /// and SendEmail; any other name falls through every test and does nothing. EditRef is
        /// tested in its own if, so after it runs the CancelRef test and the else-if chain below
        /// are still evaluated, though none of them can match the same name. Each branch finds its
        /// controls by ID inside named grid cells, so the IDs and column unique names must match
        /// the grid markup.
        /// </summary>
        protected void RadGridEmpRef_ItemCommand(object source, GridCommandEventArgs e)
        {
            #region -- Edit --
            // Edit mode is purely a visibility swap on one data row: read-only labels are hidden
            // and the edit text boxes, the checkbox and the save/cancel buttons are shown, with no
            // database call.
            if (e.CommandName.Equals("EditRef"))
            {
                GridDataItem gdRow = (GridDataItem)e.Item;
                ImageButton lnkSave = (ImageButton)gdRow["Action"].FindControl("lnkUpdateRef");
                ImageButton lnkCancel = (ImageButton)gdRow["Action"].FindControl("lnkCancelRef");
                ImageButton lnkEdit = (ImageButton)gdRow["Action"].FindControl("lnkEditRef");
                ImageButton lnkDelete = (ImageButton)gdRow["Action"].FindControl("lnkDeleteRef");
                Label lblRefSeqNo = (Label)gdRow["REF_SEQ_NO"].FindControl("lblRefSeqNo");
                Label lblRefName = (Label)gdRow["REF_NAME"].FindControl("lblRefName");
                RadTextBox txtRefName = (RadTextBox)gdRow["REF_NAME"].FindControl("txtEditRefName");
                Label lblRefCnic = (Label)gdRow["REF_CNIC"].FindControl("lblRefCnic");
                RadTextBox txtRefCnic = (RadTextBox)gdRow["REF_CNIC"].FindControl("txtEditRefCnic");
                Label lblRefResign = (Label)gdRow["REF_DESIGNATION"].FindControl("lblRefResig");
                RadTextBox txtRefDesig = (RadTextBox)gdRow["REF_DESIGNATION"].FindControl("txtEditRefDesig");
                Label lblRefComp = (Label)gdRow["REF_COMAPNY"].FindControl("lblRefComp");
                RadTextBox txtRefComp = (RadTextBox)gdRow["REF_COMAPNY"].FindControl("txtEditRefComp");
                Label lblRefaddr = (Label)gdRow["REF_ADDRESS"].FindControl("lblRefAddr");
                RadTextBox txtRefAddr = (RadTextBox)gdRow["REF_ADDRESS"].FindControl("txtEditRefAddr");
                Label lblRefPhone = (Label)gdRow["REF_PHONENO"].FindControl("lblRefPhone");
                RadTextBox txtRefPhone = (RadTextBox)gdRow["REF_PHONENO"].FindControl("txtEditRefPhone");
                Label lblRefCell = (Label)gdRow["REF_CELL_NO"].FindControl("lblRefCell");
                RadTextBox txtRefCell = (RadTextBox)gdRow["REF_CELL_NO"].FindControl("txtEditRefCell");
                Label lblRefEmail = (Label)gdRow["REF_EMAIL"].FindControl("lblRefEmail");
                RadTextBox txtRefEmail = (RadTextBox)gdRow["REF_EMAIL"].FindControl("txtEditRefEmail");
                Label lblEmpRefInternal = (Label)gdRow["Internal"].FindControl("lblEmpRefInternal");
                CheckBox chkEmpRefInternal = (CheckBox)gdRow["Internal"].FindControl("chkEditEmpRefInternal");

                // Hiding Edit and Delete while the row is in edit mode leaves only Save and Cancel
                // as actions for that row.
                lnkEdit.Visible = false;
                lnkDelete.Visible = false;
                lblRefName.Visible = false;
                lblRefResign.Visible = false;
                lblRefComp.Visible = false;
                lblRefaddr.Visible = false;
                lblRefPhone.Visible = false;
                lblRefCell.Visible = false;
                lblRefEmail.Visible = false;
                lblEmpRefInternal.Visible = false;
                lblRefCnic.Visible = false;

                // The text boxes are only made visible here; whatever text they show comes from
                // the row template, because this branch assigns no values.
                lnkSave.Visible = true;
                lnkCancel.Visible = true;
                txtRefName.Visible = true;
                txtRefDesig.Visible = true;
                txtRefComp.Visible = true;
                txtRefAddr.Visible = true;
                txtRefPhone.Visible = true;
                txtRefCell.Visible = true;
                txtRefEmail.Visible = true;
                chkEmpRefInternal.Visible = true;
                txtRefCnic.Visible = true;

                // Emits a client script that calls $.hideprogress() after the postback, under the
                // key "closeRemoveToolTip"; because ASP.NET dedupes blocks by type and key, only
                // one such block is emitted per response even if several branches register it.
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }

            // Cancel is the exact reverse of EditRef: every control that edit mode hid is shown
            // again and every control it showed is hidden, with nothing saved and no data call.
            if (e.CommandName.Equals("CancelRef"))
            {
                GridDataItem gdRow = (GridDataItem)e.Item;
                ImageButton lnkSave = (ImageButton)gdRow["Action"].FindControl("lnkUpdateRef");
                ImageButton lnkCancel = (ImageButton)gdRow["Action"].FindControl("lnkCancelRef");
                ImageButton lnkEdit = (ImageButton)gdRow["Action"].FindControl("lnkEditRef");
                ImageButton lnkDelete = (ImageButton)gdRow["Action"].FindControl("lnkDeleteRef");
                Label lblRefSeqNo = (Label)gdRow["REF_SEQ_NO"].FindControl("lblRefSeqNo");
                Label lblRefName = (Label)gdRow["REF_NAME"].FindControl("lblRefName");
                RadTextBox txtRefName = (RadTextBox)gdRow["REF_NAME"].FindControl("txtEditRefName");
                Label lblRefCnic = (Label)gdRow["REF_CNIC"].FindControl("lblRefCnic");
                RadTextBox txtRefCnic = (RadTextBox)gdRow["REF_CNIC"].FindControl("txtEditRefCnic");
                Label lblRefResign = (Label)gdRow["REF_DESIGNATION"].FindControl("lblRefResig");
                RadTextBox txtRefDesig = (RadTextBox)gdRow["REF_DESIGNATION"].FindControl("txtEditRefDesig");
                Label lblRefComp = (Label)gdRow["REF_COMAPNY"].FindControl("lblRefComp");
                RadTextBox txtRefComp = (RadTextBox)gdRow["REF_COMAPNY"].FindControl("txtEditRefComp");
                Label lblRefaddr = (Label)gdRow["REF_ADDRESS"].FindControl("lblRefAddr");
                RadTextBox txtRefAddr = (RadTextBox)gdRow["REF_ADDRESS"].FindControl("txtEditRefAddr");
                Label lblRefPhone = (Label)gdRow["REF_PHONENO"].FindControl("lblRefPhone");
                RadTextBox txtRefPhone = (RadTextBox)gdRow["REF_PHONENO"].FindControl("txtEditRefPhone");
                Label lblRefCell = (Label)gdRow["REF_CELL_NO"].FindControl("lblRefCell");
                RadTextBox txtRefCell = (RadTextBox)gdRow["REF_CELL_NO"].FindControl("txtEditRefCell");
                Label lblRefEmail = (Label)gdRow["REF_EMAIL"].FindControl("lblRefEmail");
                RadTextBox txtRefEmail = (RadTextBox)gdRow["REF_EMAIL"].FindControl("txtEditRefEmail");
                Label lblEmpRefInternal = (Label)gdRow["Internal"].FindControl("lblEmpRefInternal");
                CheckBox chkEmpRefInternal = (CheckBox)gdRow["Internal"].FindControl("chkEditEmpRefInternal");

                lnkEdit.Visible = true;
                lnkDelete.Visible = true;
                lblRefName.Visible = true;
                lblRefResign.Visible = true;
                lblRefComp.Visible = true;
                lblRefaddr.Visible = true;
                lblRefPhone.Visible = true;
                lblRefCell.Visible = true;
                lblRefEmail.Visible = true;
                lblEmpRefInternal.Visible = true;
                lblRefCnic.Visible = true;

                // Save and Cancel are hidden again so the row offers only Edit and Delete, as
                // before editing began.
                lnkSave.Visible = false;
                lnkCancel.Visible = false;

                txtRefName.Visible = false;
                txtRefDesig.Visible = false;
                txtRefComp.Visible = false;
                txtRefAddr.Visible = false;
                txtRefPhone.Visible = false;
                txtRefCell.Visible = false;
                txtRefEmail.Visible = false;
                txtRefCnic.Visible = false;
                chkEmpRefInternal.Visible = false;
                // The progress indicator is closed here as well, because this branch does not
                // rebind the grid or set a message.
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
            #endregion
            #region -- Save --
            else if (e.CommandName.Equals("UpdateRef"))
            {
                // The update branch reads the edited values straight from the row's text boxes and
                // the sequence number from its label, then saves them as one
                // EmployeeReferencesSchema.
                GridDataItem gdRow = (GridDataItem)e.Item;
                Label lblRefSeqNo = (Label)gdRow["REF_SEQ_NO"].FindControl("lblRefSeqNo");
                Label lblRefName = (Label)gdRow["REF_NAME"].FindControl("lblRefName");
                RadTextBox txtRefName = (RadTextBox)gdRow["REF_NAME"].FindControl("txtEditRefName");
                Label lblRefCnic = (Label)gdRow["REF_CNIC"].FindControl("lblRefCnic");
                RadTextBox txtRefCnic = (RadTextBox)gdRow["REF_CNIC"].FindControl("txtEditRefCnic");
                Label lblRefResign = (Label)gdRow["REF_DESIGNATION"].FindControl("lblRefResig");
                RadTextBox txtRefDesig = (RadTextBox)gdRow["REF_DESIGNATION"].FindControl("txtEditRefDesig");
                Label lblRefComp = (Label)gdRow["REF_COMAPNY"].FindControl("lblRefComp");
                RadTextBox txtRefComp = (RadTextBox)gdRow["REF_COMAPNY"].FindControl("txtEditRefComp");
                Label lblRefaddr = (Label)gdRow["REF_ADDRESS"].FindControl("lblRefAddr");
                RadTextBox txtRefAddr = (RadTextBox)gdRow["REF_ADDRESS"].FindControl("txtEditRefAddr");
                Label lblRefPhone = (Label)gdRow["REF_PHONENO"].FindControl("lblRefPhone");
                RadTextBox txtRefPhone = (RadTextBox)gdRow["REF_PHONENO"].FindControl("txtEditRefPhone");
                Label lblRefCell = (Label)gdRow["REF_CELL_NO"].FindControl("lblRefCell");
                RadTextBox txtRefCell = (RadTextBox)gdRow["REF_CELL_NO"].FindControl("txtEditRefCell");
                Label lblRefEmail = (Label)gdRow["REF_EMAIL"].FindControl("lblRefEmail");
                RadTextBox txtRefEmail = (RadTextBox)gdRow["REF_EMAIL"].FindControl("txtEditRefEmail");
                CheckBox chkEmpRefInternal = (CheckBox)gdRow["Internal"].FindControl("chkEditEmpRefInternal");


                // Any failure inside this block, from parsing the sequence number to the save
                // call, ends in the catch below, which shows the error and leaves the row in edit
                // mode.
                try
                {
                    IBLEmployee obj = SetupBLFactory.GetEmployee();
                    IEnvelope objCoreIEnvelope = new Envelope();
                    EmployeeReferencesSchema objEmployeeReferencesSchema = new EmployeeReferencesSchema();
                    int saveStatus = 0;

                    // The employee ID comes from the page label lblEmp_Id and not from the grid's
                    // data keys, so the edit applies to the employee the page is showing.
                    objEmployeeReferencesSchema.EmployeeID = lblEmp_Id.Text;
                    // Convert.ToInt32 throws FormatException if the label text is empty or not
                    // numeric, and the catch below reports that to the user.
                    objEmployeeReferencesSchema.SequenceNumber = Convert.ToInt32(lblRefSeqNo.Text);
                    objEmployeeReferencesSchema.RefrenceName = txtRefName.Text;
                    objEmployeeReferencesSchema.Designation = txtRefDesig.Text;
                    objEmployeeReferencesSchema.Company = txtRefComp.Text;
                    objEmployeeReferencesSchema.Address = txtRefAddr.Text;
                    objEmployeeReferencesSchema.PhoneNo = txtRefPhone.Text;
                    objEmployeeReferencesSchema.CellNo = txtRefCell.Text;
                    objEmployeeReferencesSchema.Email = txtRefEmail.Text;
                    objEmployeeReferencesSchema.CNIC = txtRefCnic.Text;
                    // EvidenceTag is set to 0 on every update, whatever value was stored before.
                    objEmployeeReferencesSchema.EvidenceTag = 0;
                    // The checkbox is stored as an integer flag: checked gives 1, unchecked gives
                    // 0.
                    if (chkEmpRefInternal.Checked) objEmployeeReferencesSchema.InternalReferenceTag = 1;
                    else objEmployeeReferencesSchema.InternalReferenceTag = 0;
                    // The schema travels as the envelope's master object, and EditEmpReferences
                    // reads it from there.
                    objCoreIEnvelope.SetMaster(objEmployeeReferencesSchema);
                    saveStatus = obj.EditEmpReferences(objCoreIEnvelope);
                    // Only a status of exactly 1 counts as success; any other value sets no
                    // message and leaves the row as it is.
                    if (saveStatus == 1)
                    {
                        // EmployeeReferences runs for the same employee before DataBind, so the
                        // grid rebinds only after that call has finished.
                        EmployeeReferences(lblEmp_Id.Text);
                        RadGridEmpRef.DataBind();
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        Utilities.SetMessage(lblMessage, "Record Updated Successfully", MessageType.Success);

                        // When the hidden field HEvi holds "1", the evidence popup opens for the
                        // reference that was just saved.
                        if (HEvi.Value == "1")
                        {
                            // HRefNo keeps the saved sequence number on the page, and the popup
                            // URL is built from that value; for sequence 3 and employee E01 the
                            // URL ends in ViewTag=0&RefNo=3&EmpId=E01.
                            HRefNo.Value = objEmployeeReferencesSchema.SequenceNumber.ToString();
                            ClientScriptManager cs = Page.ClientScript;
                            // ViewTag=0 opens the evidence page for attaching, where the ViewRef
                            // branch passes 1 for viewing; the script is registered under the key
                            // "OpenWindow", so only one popup script is emitted per response.
                            cs.RegisterClientScriptBlock(GetType(), "OpenWindow", "window.open('../Pers/EmpAttachReferenceEvidence.aspx?ViewTag=0&RefNo=" + HRefNo.Value + "&EmpId=" + lblEmp_Id.Text + "','EmpAttachEvidence','top=150,left=470, width=500, height=450');", true);
                        }


                    }

                }
                catch (Exception ex)
                {
                    // The error path swaps the status images, prefers the message mapped by
                    // Utilities.GetExceptionMessage, and falls back to the raw exception text when
                    // that returns null.
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    string ExceptionMessage = Utilities.GetExceptionMessage(ex.Message);
                    if (ExceptionMessage != null) Utilities.SetMessage(lblMessage, ExceptionMessage, MessageType.Error);
                    else Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }
            #endregion
            #region -- Delete --

            else if (e.CommandName.Equals("DeleteRef"))
            {
                // saveStatus starts at 0 and becomes 1 only if the reference row itself is
                // removed, so it is the value checked once the transaction is over.
                int saveStatus = 0;

                GridDataItem dataItem = (GridDataItem)e.Item;
                // EMP_ID and REF_SEQ_NO must both be DataKeyNames of the grid's table view; a
                // missing key makes ToString throw on null, which the catch below reports.
                string empid = ((Hashtable)dataItem.OwnerTableView.DataKeyValues[dataItem.ItemIndex])["EMP_ID"].ToString();
                string seqid = ((Hashtable)dataItem.OwnerTableView.DataKeyValues[dataItem.ItemIndex])["REF_SEQ_NO"].ToString();




                IBLEmployee obj = SetupBLFactory.GetEmployee();
                IEnvelope objCoreIEnvelope = new Envelope();
                EmployeeReferencesSchema objEmployeeReferencesSchema = new EmployeeReferencesSchema();
                try
                {
                    objEmployeeReferencesSchema.EmployeeID = empid;

                    // An empty sequence key is not parsed, so the schema keeps the default
                    // sequence number and no FormatException is thrown.
                    if (seqid != string.Empty)
                        objEmployeeReferencesSchema.SequenceNumber = Convert.ToInt32(seqid);

                    objCoreIEnvelope.SetMaster(objEmployeeReferencesSchema);

                    // The evidence documents and the reference row are removed in one ambient
                    // transaction: the scope commits only if Complete is called, and leaving it
                    // without Complete, or through an exception, rolls back both removals.
                    using (TransactionScope transaction = new TransactionScope())
                    {

                       
                        // The reference row is removed only when RemoveEvidencesDocuments returns
                        // a count above 0; with a result of 0, saveStatus stays 0 and the scope is
                        // disposed without Complete.
                        if (RemoveEvidencesDocuments(seqid, empid) > 0)
                        {
                            saveStatus = obj.RemoveEmpReferencesBySeqNO(objCoreIEnvelope);
                            // Complete follows the reference removal, so both removals commit
                            // together; an exception from RemoveEmpReferencesBySeqNO skips
                            // Complete and rolls back the evidence removal as well.
                            transaction.Complete();
                            transaction.Dispose();
                        }
                        else
                            transaction.Dispose();

                        // A status of 1 reloads the grid and shows the success message; any other
                        // status only closes the progress indicator and shows no message.
                        if (saveStatus == 1)
                        {
                            imgsuccess.Visible = true;
                            imgerror.Visible = false;
                            EmployeeReferences(lblEmp_Id.Text);
                            RadGridEmpRef.DataBind();
                            Utilities.SetMessage(lblMessage, "Record Deleted Successfully", MessageType.Success);
                            ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                        }
                        else
                            ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
          

                    }

                    



                }
                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    string ExceptionMessage = Utilities.GetExceptionMessage(ex.Message);
                    if (ExceptionMessage != null) Utilities.SetMessage(lblMessage, ExceptionMessage, MessageType.Error);
                    else Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }

            }


            #endregion
            #region --Insert--
            else if (e.CommandName.Equals("AddNew"))
            {
                // The insert branch reads from the grid footer and not from a data row, so e.Item
                // is cast to GridFooterItem; any other item type raises InvalidCastException,
                // which the catch reports.
                try
                {
                    IBLEmployee obj = SetupBLFactory.GetEmployee();
                    IEnvelope objCoreIEnvelope = new Envelope();
                    EmployeeReferencesSchema objEmployeeReferencesSchema = new EmployeeReferencesSchema();
                    int saveStatus = 0;
                    // The footer controls carry the txtAdd IDs, and each one is looked up inside
                    // the column cell named in the indexer.
                    GridFooterItem footer = (GridFooterItem)e.Item;
                    RadTextBox txtRefName = (RadTextBox)footer["REF_NAME"].FindControl("txtAddRefName");
                    RadTextBox txtRefCnic = (RadTextBox)footer["REF_CNIC"].FindControl("txtAddRefCnic");
                    RadTextBox txtRefComp = (RadTextBox)footer["REF_DESIGNATION"].FindControl("txtAddRefComp");
                    RadTextBox txtRefDesig = (RadTextBox)footer["REF_COMAPNY"].FindControl("txtAddRefDesig");
                    RadTextBox txtRefAddr = (RadTextBox)footer["REF_ADDRESS"].FindControl("txtAddRefAddr");
                    RadTextBox txtRefPhone = (RadTextBox)footer["REF_PHONENO"].FindControl("txtAddRefPhone");
                    RadTextBox txtRefCell = (RadTextBox)footer["REF_CELL_NO"].FindControl("txtAddRefCell");
                    RadTextBox txtRefEmail = (RadTextBox)footer["REF_EMAIL"].FindControl("txtAddRefEmail");
                    CheckBox chkAddEmpRefInternal = (CheckBox)footer["Internal"].FindControl("chkAddEmpRefInternal");

                    objEmployeeReferencesSchema.EmployeeID = lblEmp_Id.Text;
                    // The new sequence number comes from GetNextEmployeeReferenceId for this
                    // employee before the insert, and the same number is later used for the
                    // evidence popup.
                    objEmployeeReferencesSchema.SequenceNumber = obj.GetNextEmployeeReferenceId(lblEmp_Id.Text);
                    objEmployeeReferencesSchema.RefrenceName = txtRefName.Text;
                    objEmployeeReferencesSchema.Designation = txtRefDesig.Text;
                    objEmployeeReferencesSchema.Company = txtRefComp.Text;
                    objEmployeeReferencesSchema.Address = txtRefAddr.Text;
                    objEmployeeReferencesSchema.PhoneNo = txtRefPhone.Text;
                    objEmployeeReferencesSchema.CellNo = txtRefCell.Text;
                    objEmployeeReferencesSchema.Email = txtRefEmail.Text;
                    objEmployeeReferencesSchema.CNIC = txtRefCnic.Text;
                    objEmployeeReferencesSchema.EvidenceTag = 0;
                    // As in the update, the internal flag is stored as 1 when checked and 0 when
                    // not, and EvidenceTag starts at 0.
                    if (chkAddEmpRefInternal.Checked) objEmployeeReferencesSchema.InternalReferenceTag = 1;
                    else objEmployeeReferencesSchema.InternalReferenceTag = 0;

                    objCoreIEnvelope.SetMaster(objEmployeeReferencesSchema);
                    // InsertEmpReferences reports success with 1; any other value leaves the
                    // footer values in place and sets no message.
                    saveStatus = obj.InsertEmpReferences(objCoreIEnvelope);
                    if (saveStatus == 1)
                    {
                        EmployeeReferences(lblEmp_Id.Text);
                        RadGridEmpRef.DataBind();
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Success);
                        
                        // After a successful insert, HEvi equal to "1" opens the evidence popup
                        // for the new sequence number, just as the update branch does.
                        if (HEvi.Value == "1")
                        {
                            HRefNo.Value = objEmployeeReferencesSchema.SequenceNumber.ToString();
                            ClientScriptManager cs = Page.ClientScript;
                            cs.RegisterClientScriptBlock(GetType(), "OpenWindow", "window.open('../Pers/EmpAttachReferenceEvidence.aspx?ViewTag=0&RefNo=" + HRefNo.Value + "&EmpId=" + lblEmp_Id.Text + "','EmpAttachEvidence','top=150,left=470, width=500, height=450');", true);
                        }
                    }

                }
                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    string ExceptionMessage = Utilities.GetExceptionMessage(ex.Message);
                    if (ExceptionMessage != null) Utilities.SetMessage(lblMessage, ExceptionMessage, MessageType.Error);
                    else Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }
            #endregion

            #region -- View --
            else if (e.CommandName.Equals("ViewRef"))
            {
                try
                {

                    // ViewRef uses the generic GridItem and reads only the data keys, so no cell
                    // controls are needed.
                    GridItem edItem = e.Item;
                    // The employee ID is taken from the grid's data keys here, not from lblEmp_Id
                    // as in update and insert.
                    string empid = ((Hashtable)edItem.OwnerTableView.DataKeyValues[edItem.ItemIndex])["EMP_ID"].ToString();
                    string seqid = ((Hashtable)edItem.OwnerTableView.DataKeyValues[edItem.ItemIndex])["REF_SEQ_NO"].ToString();

                    ClientScriptManager cs = Page.ClientScript;
                    // The evidence page stands in Pers/, as in the Save and Insert branches.
                    cs.RegisterClientScriptBlock(GetType(), "OpenWindow", "window.open('../Pers/EmpAttachReferenceEvidence.aspx?ViewTag=1&RefNo=" + seqid + "&EmpId=" + empid + "','EmpAttachEvidence','top=150,left=470, width=500, height=450');", true);



                }
                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    string ExceptionMessage = Utilities.GetExceptionMessage(ex.Message);
                    if (ExceptionMessage != null) Utilities.SetMessage(lblMessage, ExceptionMessage, MessageType.Error);
                    else Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }
            #endregion
            #region -- Send Email --

            else if (e.CommandName.Equals("SendEmail"))
            {
                try
                {
                    // Queues up to two mail entries with status "Pending": one to the user, if the
                    // user has an email address, and one that is always sent to the AdminEMail
                    // address in appSettings. Both go to InsertMail in a single call.
                    List<Object> _objCollection = new List<Object>();
                    string MessageBody = string.Empty;
                    AdminMailQueueSchema _objSchemaAlert = new AdminMailQueueSchema();
                    AdminMailQueueSchema _objSchemaEmp = new AdminMailQueueSchema();
                    IBLEmployee obj = SetupBLFactory.GetEmployee();
                    IBLAdminMailQueue objMail = (IBLAdminMailQueue)AdminBLFactory.GetAdminMailQueue();
                    IEnvelope envelope = new Envelope();
                    int saveStatus = 0;

                    // These four values select the mail body template: model 1, module
                    // "Personnel", function "Employee" and form table "SETUP_EMP_REFERENCES".
                    int _intModelID = 1;
                    string _strformTable = "SETUP_EMP_REFERENCES";
                    string _strmodule = "Personnel";
                    string _strfunction = "Employee";

                    IBLEmployee objSetup = SetupBLFactory.GetEmployee();
                    // The call returns an envelope whose master object is cast to DataSet; the
                    // body is read from column EB_BODY of the first row of its first table.
                    DataSet dsemailformat = (DataSet)objSetup.GetEmailBodyFOrmatByID(_intModelID, _strmodule, _strfunction, _strformTable).GetMaster();


                    // With no email on the user context, the employee's copy is skipped and only
                    // the alert mail is queued, so the list holds one entry instead of two.
                    if (!string.IsNullOrEmpty(CommonMethods.UserContext.EmployeeEmail))// email to employee
                    {
                        // When the template table has no rows, the body falls back to the fixed
                        // text below.
                        if (dsemailformat.Tables[0].Rows.Count > 0)
                            MessageBody = dsemailformat.Tables[0].Rows[0]["EB_BODY"].ToString();
                        else MessageBody = "Employee reference for employement";
                        string msgsubject = "Status of change request ";

                        // The entry is queued as "Pending", with the current user's email as both
                        // sender and recipient and the user's ID as the one who entered it.
                        _objSchemaEmp.MailQueueStatus = "Pending";
                        _objSchemaEmp.MailQueueRecipent = CommonMethods.UserContext.EmployeeEmail;
                        _objSchemaEmp.MailQueueSubject = msgsubject;
                        _objSchemaEmp.MailQueueBody = MessageBody;
                        _objSchemaEmp.MailQueueEnteredBy = CommonMethods.UserContext.UserID;
                        _objSchemaEmp.MailQueueFrom = CommonMethods.UserContext.EmployeeEmail;
                        _objCollection.Add(_objSchemaEmp);
                    }

                    // email to Alert personeel section

                    string _strEmailAlert = ConfigurationManager.AppSettings["AdminEMail"];

                    // The alert mail reads the template again in the same way, so both copies
                    // carry the same body.
                    if (dsemailformat.Tables[0].Rows.Count > 0)
                        MessageBody = dsemailformat.Tables[0].Rows[0]["EB_BODY"].ToString();
                    else MessageBody = "Employee reference for employement";
                    string msgsubjectalert = "Status of change request ";

                    _objSchemaAlert.MailQueueStatus = "Pending";
                    // If AdminEMail is absent from appSettings, ConfigurationManager returns null
                    // and the alert entry gets a null recipient.
                    _objSchemaAlert.MailQueueRecipent = _strEmailAlert;
                    _objSchemaAlert.MailQueueSubject = msgsubjectalert;
                    _objSchemaAlert.MailQueueBody = MessageBody;
                    _objSchemaAlert.MailQueueEnteredBy = CommonMethods.UserContext.UserID;
                    _objSchemaAlert.MailQueueFrom = CommonMethods.UserContext.EmployeeEmail;
                    _objCollection.Add(_objSchemaAlert);

                    // Both schemas go into the envelope as its detail collection, not its master,
                    // so InsertMail receives the whole list at once.
                    envelope.SetDetail(_objCollection);
                    saveStatus = obj.InsertMail(envelope);
                    // Success here means only that InsertMail returned 1 for the queued entries;
                    // the message says "sent", but this code only adds them to the queue.
                    if (saveStatus == 1)
                    {
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        Utilities.SetMessage(lblMessage, "Email Sent Successfully", MessageType.Success);

                    }
                }
                catch (Exception ex)
                {
                    // As in the other branches, the images are swapped and the mapped exception
                    // text is preferred over the raw message.
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    string ExceptionMessage = Utilities.GetExceptionMessage(ex.Message);
                    if (ExceptionMessage != null) Utilities.SetMessage(lblMessage, ExceptionMessage, MessageType.Error);
                    else Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                }
            }
            #endregion

        }
        #endregion          
        #endregion
    }
}
