/*
 * Handles every command raised by the employee-references grid on the health history page. It
 * switches a row between read and edit display, writes inserted, edited or deleted reference
 * records through the employee business object, opens the reference evidence window, and queues
 * notification mails. Each data-changing branch fills an EmployeeReferencesSchema, wraps it in an
 * Envelope and calls the business object. On a result of 1 it reloads the references for the
 * employee in lblEmp_Id and rebinds RadGridEmpRef before showing a success message. A row's edit
 * state lives only in which labels, text boxes and buttons are visible, so EditRef and CancelRef
 * must flip the same set of controls.
 */
namespace TORSADEX.HR.HRIS.UX
{
    using System;
    using System.Data;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Configuration;
    using TORSADEX.HR.HRIS.CORE;
    using TORSADEX.HR.HRIS.ESS.CORE;
    using TORSADEX.HR.HRIS.WORKFLOW.CORE;
    using TORSADEX.HR.HRIS.PROFILE.CORE;
    using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
    using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
    using TORSADEX.HR.HRIS.SETUP.CORE;
    using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
    using TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC;
    using TORSADEX.HR.HRIS.ATTENDANCE.CORE;
    using TORSADEX.HR.ADMIN.CORE;
    using TORSADEX.HR.ADMIN.BUSINESSLOGIC;
    using System.Data.SqlClient;
    using System.Collections.Generic;
    using TORSADEX.HR.HRIS.ATTENDANCE.BUSINESSLOGIC;
    using Telerik.Web.UI;

    public partial class HealthHistory : BaseClass
    {
        #region "RadGridEmpRef Events"


        /// <summary>
        /// Dispatches on e.CommandName, compared case-sensitively with Equals, so the CommandName
        /// values set in the grid markup must match exactly. EditRef is tested in its own if and
        /// the rest form one if/else-if chain; because the names are distinct, at most one branch
        /// does work per postback. An unknown command name falls through every test and does
        /// nothing.
        /// </summary>
        protected void RadGridEmpRef_ItemCommand(object source, GridCommandEventArgs e)
        {
            GridDataItem item;
            ImageButton lnkUpdate, lnkCancel, lnkEditButton, lnkDelete;

            // These locals are assigned separately in each branch from the current row's cells.
            // Each FindControl result is cast directly, so a control ID that no longer matches the
            // template yields null and the first member access on it throws
            // NullReferenceException.
            Label lblRefSeqNo;
            Label lblRefName;
            RadTextBox txtEditRefName;
            Label lblCnic;
            RadTextBox txtEditCnic;
            Label lblRefResig;
            RadTextBox txtEditRefResig;
            Label lblRefComp;
            RadTextBox txtEditRefComp;
            Label lblRefAddr;
            RadTextBox txtEditRefAddr;
            Label lblRefPhone;
            RadTextBox txtEditRefPhone;
            Label lblRefCell;
            RadTextBox txtEditRefCell;
            Label lblRefEmail;
            RadTextBox txtEditRefEmail;
            Label lblEmpRefInternal;
            CheckBox chkEmpRefInternal;

            // Switches this one row to in-place edit display by hiding the read-only labels and
            // the edit/delete buttons, and showing the text boxes, the internal checkbox and the
            // update/cancel buttons; nothing is read or saved here.
            if (e.CommandName.Equals("EditRef"))
            {
                item = (GridDataItem)e.Item;
                // Cells are looked up by column unique name; REF_COMAPNY is spelled this way in
                // every branch, so the string must keep matching the column definition.
                lnkUpdate = (ImageButton)item["Action"].FindControl("lnkUpdateRef");
                lnkCancel = (ImageButton)item["Action"].FindControl("lnkCancelRef");
                lnkEditButton = (ImageButton)item["Action"].FindControl("lnkEditRef");
                lnkDelete = (ImageButton)item["Action"].FindControl("lnkDeleteRef");

                lblRefSeqNo = (Label)item["REF_SEQ_NO"].FindControl("lblRefSeqNo");
                lblRefName = (Label)item["REF_NAME"].FindControl("lblRefName");
                txtEditRefName = (RadTextBox)item["REF_NAME"].FindControl("txtEditRefName");
                lblCnic = (Label)item["REF_CNIC"].FindControl("lblRefCnic");
                txtEditCnic = (RadTextBox)item["REF_CNIC"].FindControl("txtEditRefCnic");
                
                lblRefResig = (Label)item["REF_DESIGNATION"].FindControl("lblRefResig");
                txtEditRefResig = (RadTextBox)item["REF_DESIGNATION"].FindControl("txtEditRefDesig");
                lblRefComp = (Label)item["REF_COMAPNY"].FindControl("lblRefComp");
                txtEditRefComp = (RadTextBox)item["REF_COMAPNY"].FindControl("txtEditRefComp");
                lblRefAddr = (Label)item["REF_ADDRESS"].FindControl("lblRefAddr");
                txtEditRefAddr = (RadTextBox)item["REF_ADDRESS"].FindControl("txtEditRefAddr");
                lblRefPhone = (Label)item["REF_PHONENO"].FindControl("lblRefPhone");
                txtEditRefPhone = (RadTextBox)item["REF_PHONENO"].FindControl("txtEditRefPhone");
                lblRefCell = (Label)item["REF_CELL_NO"].FindControl("lblRefCell");
                txtEditRefCell = (RadTextBox)item["REF_CELL_NO"].FindControl("txtEditRefCell");
                lblRefEmail = (Label)item["REF_EMAIL"].FindControl("lblRefEmail");
                txtEditRefEmail = (RadTextBox)item["REF_EMAIL"].FindControl("txtEditRefEmail");
                lblEmpRefInternal = (Label)item["Internal"].FindControl("lblEmpRefInternal");
                chkEmpRefInternal = (CheckBox)item["Internal"].FindControl("chkEditEmpRefInternal");

                lnkEditButton.Visible = false;
                lnkDelete.Visible = false;

                lblRefName.Visible = false;
                lblRefResig.Visible = false;
                lblRefComp.Visible = false;
                lblRefAddr.Visible = false;
                lblRefPhone.Visible = false;
                lblRefCell.Visible = false;
                lblRefEmail.Visible = false;
                lblEmpRefInternal.Visible = false;
                lblCnic.Visible = false;

                lnkUpdate.Visible = true;
                lnkCancel.Visible = true;

                txtEditRefName.Visible = true;
                txtEditRefResig.Visible = true;
                txtEditRefComp.Visible = true;
                txtEditRefAddr.Visible = true;
                txtEditRefPhone.Visible = true;
                txtEditRefCell.Visible = true;
                txtEditRefEmail.Visible = true;
                chkEmpRefInternal.Visible = true;
                txtEditCnic.Visible = true;
                // A control with Visible false is not rendered, so only the edit boxes shown here
                // are posted back for UpdateRef to read. The script hides the client progress
                // indicator; ScriptManager keeps one block per type and key, so repeated
                // closeRemoveToolTip registrations in one request add it once.
                ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }

            // Mirror of EditRef: restores labels and edit/delete buttons and hides the edit boxes,
            // dropping typed values without saving. Any control added to one of these two branches
            // has to be added to the other as well, or a row can be left half in edit display.
            if (e.CommandName.Equals("CancelRef"))
            {
                item = (GridDataItem)e.Item;
                lnkUpdate = (ImageButton)item["Action"].FindControl("lnkUpdateRef");
                lnkCancel = (ImageButton)item["Action"].FindControl("lnkCancelRef");
                lnkEditButton = (ImageButton)item["Action"].FindControl("lnkEditRef");
                lnkDelete = (ImageButton)item["Action"].FindControl("lnkDeleteRef");

                lblRefSeqNo = (Label)item["REF_SEQ_NO"].FindControl("lblRefSeqNo");
                lblRefName = (Label)item["REF_NAME"].FindControl("lblRefName");
                txtEditRefName = (RadTextBox)item["REF_NAME"].FindControl("txtEditRefName");
                lblCnic = (Label)item["REF_CNIC"].FindControl("lblRefCnic");
                txtEditCnic = (RadTextBox)item["REF_CNIC"].FindControl("txtEditRefCnic");

                lblRefResig = (Label)item["REF_DESIGNATION"].FindControl("lblRefResig");
                txtEditRefResig = (RadTextBox)item["REF_DESIGNATION"].FindControl("txtEditRefDesig");
                lblRefComp = (Label)item["REF_COMAPNY"].FindControl("lblRefComp");
                txtEditRefComp = (RadTextBox)item["REF_COMAPNY"].FindControl("txtEditRefComp");
                lblRefAddr = (Label)item["REF_ADDRESS"].FindControl("lblRefAddr");
                txtEditRefAddr = (RadTextBox)item["REF_ADDRESS"].FindControl("txtEditRefAddr");
                lblRefPhone = (Label)item["REF_PHONENO"].FindControl("lblRefPhone");
                txtEditRefPhone = (RadTextBox)item["REF_PHONENO"].FindControl("txtEditRefPhone");
                lblRefCell = (Label)item["REF_CELL_NO"].FindControl("lblRefCell");
                txtEditRefCell = (RadTextBox)item["REF_CELL_NO"].FindControl("txtEditRefCell");
                lblRefEmail = (Label)item["REF_EMAIL"].FindControl("lblRefEmail");
                txtEditRefEmail = (RadTextBox)item["REF_EMAIL"].FindControl("txtEditRefEmail");
                lblEmpRefInternal = (Label)item["Internal"].FindControl("lblEmpRefInternal");
                chkEmpRefInternal = (CheckBox)item["Internal"].FindControl("chkEditEmpRefInternal");

                lnkEditButton.Visible = true;
                lnkDelete.Visible = true;

                lblRefName.Visible = true;
                lblRefResig.Visible = true;
                lblRefComp.Visible = true;
                lblRefAddr.Visible = true;
                lblRefPhone.Visible = true;
                lblRefCell.Visible = true;
                lblRefEmail.Visible = true;
                lblEmpRefInternal.Visible = true;
                lblCnic.Visible = true;

                lnkUpdate.Visible = false;
                lnkCancel.Visible = false;

                txtEditRefName.Visible = false;
                txtEditRefResig.Visible = false;
                txtEditRefComp.Visible = false;
                txtEditRefAddr.Visible = false;
                txtEditRefPhone.Visible = false;
                txtEditRefCell.Visible = false;
                txtEditRefEmail.Visible = false;
                txtEditCnic.Visible = false;
                chkEmpRefInternal.Visible = false;
                ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
            else if (e.CommandName.Equals("UpdateRef"))
            {

                // Reads the edited values from the row's text boxes and the sequence number from
                // the lblRefSeqNo label text, not from the grid's data keys.
                item = (GridDataItem)e.Item;
                lblRefSeqNo = (Label)item["REF_SEQ_NO"].FindControl("lblRefSeqNo");
                lblRefName = (Label)item["REF_NAME"].FindControl("lblRefName");
                txtEditRefName = (RadTextBox)item["REF_NAME"].FindControl("txtEditRefName");
                lblCnic = (Label)item["REF_CNIC"].FindControl("lblRefCnic");
                txtEditCnic = (RadTextBox)item["REF_CNIC"].FindControl("txtEditRefCnic");
                lblRefResig = (Label)item["REF_DESIGNATION"].FindControl("lblRefResig");
                txtEditRefResig = (RadTextBox)item["REF_DESIGNATION"].FindControl("txtEditRefDesig");
                lblRefComp = (Label)item["REF_COMAPNY"].FindControl("lblRefComp");
                txtEditRefComp = (RadTextBox)item["REF_COMAPNY"].FindControl("txtEditRefComp");
                lblRefAddr = (Label)item["REF_ADDRESS"].FindControl("lblRefAddr");
                txtEditRefAddr = (RadTextBox)item["REF_ADDRESS"].FindControl("txtEditRefAddr");
                lblRefPhone = (Label)item["REF_PHONENO"].FindControl("lblRefPhone");
                txtEditRefPhone = (RadTextBox)item["REF_PHONENO"].FindControl("txtEditRefPhone");
                lblRefCell = (Label)item["REF_CELL_NO"].FindControl("lblRefCell");
                txtEditRefCell = (RadTextBox)item["REF_CELL_NO"].FindControl("txtEditRefCell");
                lblRefEmail = (Label)item["REF_EMAIL"].FindControl("lblRefEmail");
                txtEditRefEmail = (RadTextBox)item["REF_EMAIL"].FindControl("txtEditRefEmail");
                chkEmpRefInternal = (CheckBox)item["Internal"].FindControl("chkEditEmpRefInternal");

                try
                {
                    IBLEmployee _blEmp = SetupBLFactory.GetEmployee();
                    IEnvelope env = new Envelope();

                    EmployeeReferencesSchema _schema = new EmployeeReferencesSchema();

                    int DataResult = 0;
                    _schema.EmployeeID = lblEmp_Id.Text;
                    // Convert.ToInt32 throws FormatException for an empty or non-numeric label;
                    // that is caught below and shown as an error, and nothing is saved.
                    _schema.SequenceNumber = Convert.ToInt32(lblRefSeqNo.Text);
                    _schema.RefrenceName = txtEditRefName.Text;
                    _schema.Designation = txtEditRefResig.Text;
                    _schema.Company = txtEditRefComp.Text;
                    _schema.Address = txtEditRefAddr.Text;
                    _schema.PhoneNo = txtEditRefPhone.Text;
                    _schema.CellNo = txtEditRefCell.Text;
                    _schema.Email = txtEditRefEmail.Text;
                    _schema.CNIC = txtEditCnic.Text;
                    // EvidenceTag is always sent as 0 here; the checkbox maps to
                    // InternalReferenceTag as 1 when checked and 0 otherwise.
                    _schema.EvidenceTag = 0;
                    if (chkEmpRefInternal.Checked)
                        _schema.InternalReferenceTag = 1;
                    else
                        _schema.InternalReferenceTag = 0;


                    env.SetMaster(_schema);
                    // Only a result of exactly 1 counts as success; any other value leaves the
                    // grid and message untouched and registers no client script in this branch.
                    DataResult = _blEmp.EditEmpReferences(env);

                    if (DataResult == 1)
                    {
                        // Reloads the employee's references and rebinds the grid so the row shows
                        // the saved data.
                        EmployeeReferences(lblEmp_Id.Text);
                        RadGridEmpRef.DataBind();
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        Utilities.SetMessage(lblMessage, "Record Updated Successfully", MessageType.Success);
                        
                        // When the page's HEvi flag is "1", the saved reference's number is stored
                        // in HRefNo and a popup opens for the evidence page. For sequence number 3
                        // the URL ends in ViewTag=0&RefNo=3&EmpId= followed by the employee id;
                        // ViewRef uses ViewTag=1 instead.
                        if (HEvi.Value == "1")
                        {
                            HRefNo.Value = _schema.SequenceNumber.ToString();
                            ClientScriptManager cs = Page.ClientScript;
                            cs.RegisterClientScriptBlock(GetType(), "OpenWindow", "window.open('../Pers/EmpAttachReferenceEvidence.aspx?ViewTag=0&RefNo=" + HRefNo.Value + "&EmpId=" + lblEmp_Id.Text + "','EmpAttachEvidence','top=150,left=470, width=500, height=450');", true);
                        }
                    }
                }
                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    // Utilities.GetExceptionMessage is tried first on the exception text; a null
                    // result falls back to ex.Message itself. The same pattern repeats in every
                    // catch below.
                    string Message = Utilities.GetExceptionMessage(ex.Message);
                    if (Message != null)
                    {
                        Utilities.SetMessage(lblMessage, Message, MessageType.Error);
                    }
                    else
                    {
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    }
                    ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }
            else if (e.CommandName.Equals("DeleteRef"))
            {
                // Unlike UpdateRef, the ids come from the grid's DataKeyValues for this row, so
                // EMP_ID and REF_SEQ_NO must be among the table's data keys. These lookups run
                // before the try, so a failure there is not reported through lblMessage.
                int DataResult = 0;
                GridDataItem dataItem = (GridDataItem)e.Item;
                string empID = dataItem.OwnerTableView.DataKeyValues[dataItem.ItemIndex]["EMP_ID"].ToString();
                string Acitivity = dataItem.OwnerTableView.DataKeyValues[dataItem.ItemIndex]["REF_SEQ_NO"].ToString();

                IBLEmployee _blEmp = SetupBLFactory.GetEmployee();
                IEnvelope env = new Envelope();

                EmployeeReferencesSchema _schema = new EmployeeReferencesSchema();
                try
                {
                    _schema.EmployeeID = empID;
                    // An empty sequence number leaves SequenceNumber at its default, while the
                    // same empty string is still passed to RemoveEvidencesDocuments.
                    if (Acitivity != string.Empty)
                        _schema.SequenceNumber = Convert.ToInt32(Acitivity);

                    env.SetMaster(_schema);

                    // Both calls run inside one ambient transaction, and the reference row is
                    // deleted only when RemoveEvidencesDocuments returns a value above 0. Complete
                    // is called only on that path; disposing the scope without Complete rolls back
                    // work on connections that enlisted in it, and DataResult stays 0.
                    using (System.Transactions.TransactionScope scope = new System.Transactions.TransactionScope())
                    {
                        if (RemoveEvidencesDocuments(Acitivity, empID) > 0)
                        {
                            DataResult = _blEmp.RemoveEmpReferencesBySeqNO(env);
                            scope.Complete();
                            scope.Dispose();
                        }
                        else
                            scope.Dispose();
                        // With DataResult other than 1 the only visible effect is the progress
                        // indicator being hidden; no error message is shown.
                        if (DataResult == 1)
                        {
                            imgsuccess.Visible = true;
                            imgerror.Visible = false;
                            EmployeeReferences(lblEmp_Id.Text);
                            RadGridEmpRef.DataBind();
                            Utilities.SetMessage(lblMessage, "Record Deleted Successfully", MessageType.Success);
                            ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                        }
                        else
                            ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }
                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    string Message = Utilities.GetExceptionMessage(ex.Message);
                    if (Message != null)
                    {
                        Utilities.SetMessage(lblMessage, Message, MessageType.Error);
                    }
                    else
                    {
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    }
                    ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }

            }
            else if (e.CommandName.Equals("AddNew"))
            {
                // AddNew is expected from the grid footer, so e.Item is cast to GridFooterItem;
                // raising it from a data row makes the cast throw InvalidCastException, which the
                // catch reports.
                try
                {
                    IBLEmployee _blEmp = SetupBLFactory.GetEmployee();
                    IEnvelope env = new Envelope();

                    EmployeeReferencesSchema _schema = new EmployeeReferencesSchema();

                    int DataResult = 0;

                    GridFooterItem footerItem = (GridFooterItem)e.Item;
                    
                    RadTextBox txtAddRefName = (RadTextBox)footerItem["REF_NAME"].FindControl("txtAddRefName");
                    RadTextBox txtAddCnic = (RadTextBox)footerItem["REF_CNIC"].FindControl("txtAddRefCnic");
                    // The local names are crossed with the cells they are read from. Designation
                    // takes the text of the box found in the REF_COMAPNY column and Company that
                    // of the box in the REF_DESIGNATION column, so editing these lines changes
                    // which column feeds which field.
                    RadTextBox txtAddRefResig = (RadTextBox)footerItem["REF_DESIGNATION"].FindControl("txtAddRefComp");
                    RadTextBox txtAddRefComp = (RadTextBox)footerItem["REF_COMAPNY"].FindControl("txtAddRefDesig");
                    RadTextBox txtAddRefAddr = (RadTextBox)footerItem["REF_ADDRESS"].FindControl("txtAddRefAddr");
                    RadTextBox txtAddRefPhone = (RadTextBox)footerItem["REF_PHONENO"].FindControl("txtAddRefPhone");
                    RadTextBox txtAddRefCell = (RadTextBox)footerItem["REF_CELL_NO"].FindControl("txtAddRefCell");
                    RadTextBox txtAddRefEmail = (RadTextBox)footerItem["REF_EMAIL"].FindControl("txtAddRefEmail");
                    CheckBox chkAddEmpRefInternal = (CheckBox)footerItem["Internal"].FindControl("chkAddEmpRefInternal");

                    _schema.EmployeeID = lblEmp_Id.Text;
                    // The new sequence number is fetched from the business object before the
                    // insert, and the evidence popup later receives it as RefNo.
                    _schema.SequenceNumber = _blEmp.GetNextEmployeeReferenceId(lblEmp_Id.Text);
                    _schema.RefrenceName = txtAddRefName.Text;
                    _schema.Designation = txtAddRefComp.Text;
                    _schema.Company = txtAddRefResig.Text;
                    _schema.Address = txtAddRefAddr.Text;
                    _schema.PhoneNo = txtAddRefPhone.Text;
                    _schema.CellNo = txtAddRefCell.Text;
                    _schema.Email = txtAddRefEmail.Text;
                    _schema.CNIC = txtAddCnic.Text;
                    _schema.EvidenceTag = 0;
                    if (chkAddEmpRefInternal.Checked)
                        _schema.InternalReferenceTag = 1;
                    else
                        _schema.InternalReferenceTag = 0;

                    env.SetMaster(_schema);
                    // As in UpdateRef, success means exactly 1 and any other result is silent,
                    // with no message and no client script.
                    DataResult = _blEmp.InsertEmpReferences(env);

                    if (DataResult == 1)
                    {

                        EmployeeReferences(lblEmp_Id.Text);
                        RadGridEmpRef.DataBind();
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Success);

                        // Same evidence popup as after an update, keyed by the newly assigned
                        // sequence number.
                        if (HEvi.Value == "1")
                        {

                            HRefNo.Value = _schema.SequenceNumber.ToString();

                            ClientScriptManager cs = Page.ClientScript;
                            cs.RegisterClientScriptBlock(GetType(), "OpenWindow", "window.open('../Pers/EmpAttachReferenceEvidence.aspx?ViewTag=0&RefNo=" + HRefNo.Value + "&EmpId=" + lblEmp_Id.Text + "','EmpAttachEvidence','top=150,left=470, width=500, height=450');", true);
                        }
                    }
                }
                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    string Message = Utilities.GetExceptionMessage(ex.Message);
                    if (Message != null)
                    {
                        Utilities.SetMessage(lblMessage, Message, MessageType.Error);
                    }
                    else
                    {
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    }

                    ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }
            else if (e.CommandName.Equals("ViewRef"))
            {
                // Opens the evidence window for an existing reference with ViewTag=1, taking the
                // employee id and sequence number from the row's data keys rather than from
                // lblEmp_Id. Nothing is saved, and the progress indicator is hidden only if an
                // exception occurs.
                try
                {
                    GridItem gridItem = e.Item;

                    string empid = gridItem.OwnerTableView.DataKeyValues[gridItem.ItemIndex]["EMP_ID"].ToString();
                    string refSeqNo = gridItem.OwnerTableView.DataKeyValues[gridItem.ItemIndex]["REF_SEQ_NO"].ToString();

                    ClientScriptManager cs = Page.ClientScript;
                    // Uses the same type and OpenWindow key as the update and insert branches;
                    // only one branch runs per request, so the registrations do not collide.
                    cs.RegisterClientScriptBlock(GetType(), "OpenWindow", "window.open('../Pers/EmpAttachReferenceEvidence.aspx?ViewTag=1&RefNo=" + refSeqNo + "&EmpId=" + empid + "','EmpAttachEvidence','top=150,left=470, width=500, height=450');", true);
                }
                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    string Message = Utilities.GetExceptionMessage(ex.Message);
                    if (Message != null)
                    {
                        Utilities.SetMessage(lblMessage, Message, MessageType.Error);
                    }
                    else
                    {
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    }
                    ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }
            else if (e.CommandName.Equals("SendEmail"))
            {
                // Queues up to two Pending mails and passes them to InsertMail together as the
                // envelope's detail list. One goes to the signed-in employee, only when the user
                // context has an email address; the other always goes to the address in the
                // AdminEMail app setting.
                try
                {
                    List<object> lstAdminQueue = new List<object>();
                    string smsBody;
                    string strSubject = string.Empty;

                    AdminMailQueueSchema _schemaAdminNotification = new AdminMailQueueSchema();
                    AdminMailQueueSchema _schemaAdminMessage = new AdminMailQueueSchema();
                    IBLEmployee _IblEmp = SetupBLFactory.GetEmployee();
                    IBLAdminMailQueue _iBLAdmin = (IBLAdminMailQueue)AdminBLFactory.GetAdminMailQueue();
                    IEnvelope env = new Envelope();
                    int DataResult = 0;

                    // keyValue 1 together with the profile action, module and updater name selects
                    // which stored email body is loaded.
                    int keyValue = 1;
                    string profileAction = "SETUP_EMP_REFERENCES";
                    string module = "Personnel";
                    string updatedBy = "Employee";

                    IBLEmployee objBLEmp = SetupBLFactory.GetEmployee();
                    // Tables[0] is read without a table-count check, so a result with no tables
                    // throws into the catch; an empty first table falls back to a fixed body text.
                    DataSet dsEmailBody = (DataSet)objBLEmp.GetEmailBodyFOrmatByID(keyValue, module, updatedBy, profileAction).GetMaster();

                    if (!string.IsNullOrEmpty(CommonMethods.UserContext.EmployeeEmail))
                    {

                        if (dsEmailBody.Tables[0].Rows.Count > 0)
                            smsBody = dsEmailBody.Tables[0].Rows[0]["EB_BODY"].ToString();
                        else
                            smsBody = "Employee reference for employement";
                        strSubject = "Status of change request ";
                        _schemaAdminNotification.MailQueueStatus = "Pending";
                        // In the employee's own copy, sender and recipient are both the employee's
                        // address.
                        _schemaAdminNotification.MailQueueRecipent = CommonMethods.UserContext.EmployeeEmail;
                        _schemaAdminNotification.MailQueueSubject = strSubject;
                        _schemaAdminNotification.MailQueueBody = smsBody;
                        _schemaAdminNotification.MailQueueEnteredBy = CommonMethods.UserContext.UserID;
                        _schemaAdminNotification.MailQueueFrom = CommonMethods.UserContext.EmployeeEmail;
                        lstAdminQueue.Add(_schemaAdminNotification);

                    }

                    // AppSettings returns null when AdminEMail is not configured, and the admin
                    // entry is then queued with a null recipient.
                    string strAdmin = System.Configuration.ConfigurationManager.AppSettings["AdminEMail"];
                    if (dsEmailBody.Tables[0].Rows.Count > 0)
                        smsBody = dsEmailBody.Tables[0].Rows[0]["EB_BODY"].ToString();
                    else
                        smsBody = "Employee reference for employement";
                    strSubject = "Status of change request ";
                    _schemaAdminMessage.MailQueueStatus = "Pending";
                    _schemaAdminMessage.MailQueueRecipent = strAdmin;
                    _schemaAdminMessage.MailQueueSubject = strSubject;
                    _schemaAdminMessage.MailQueueBody = smsBody;
                    _schemaAdminMessage.MailQueueEnteredBy = CommonMethods.UserContext.UserID;
                    // The admin copy is sent from the employee's address too, which is empty or
                    // null whenever the block above was skipped.
                    _schemaAdminMessage.MailQueueFrom = CommonMethods.UserContext.EmployeeEmail;
                    lstAdminQueue.Add(_schemaAdminMessage);

                    env.SetDetail(lstAdminQueue);
                    // Success again means exactly 1; this branch registers no progress-hiding
                    // script on either path.
                    DataResult = _IblEmp.InsertMail(env);

                    if (DataResult == 1)
                    {
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        Utilities.SetMessage(lblMessage, "Email Sent Successfully", MessageType.Success);
                    }
                }
                catch (Exception ex)
                {
                    // Unlike the other catches, this one does not register the script that hides
                    // the progress indicator.
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    string Message = Utilities.GetExceptionMessage(ex.Message);
                    if (Message != null)
                    {
                        Utilities.SetMessage(lblMessage, Message, MessageType.Error);
                    }
                    else
                    {
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    }
                }
            }
        }
        #endregion
    }
}
