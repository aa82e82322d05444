/*
 * Handles every command raised by the employee references grid: switching a row between read-only
 * labels and inline text boxes, saving an edited or new reference, deleting one together with its
 * evidence documents, opening the evidence attachment window, and queueing notification mails.
 * Each data-changing branch fills an EmployeeReferencesSchema from the row's controls, wraps it in
 * an Envelope as the master object and passes it to the employee business object from
 * SetupBLFactory. On a count of exactly one affected row, the branch reloads the reference data
 * through EmployeeReferences, rebinds RadGridEmpRef and shows a success message. Failures are
 * caught per branch and shown through lblMessage with the success and error images swapped. The
 * hidden fields HEvi and HRefNo carry the evidence choice and the reference number between these
 * steps and the attachment window.
 */
using System;
using System.Web;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using System.Data;
using Telerik.Web.UI;
using System.Collections;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class Employee : BaseClass
    {
        /// <summary>
        /// Dispatches on the command name, comparing it case-sensitively through Equals. The edit
        /// branch stands alone, while cancel and all later branches sit in an if/else. So "EditRef"
        /// also falls into the else, where it matches none of the inner names and does nothing
        /// more. Every other name except "CancelRef" is checked there against each inner branch in
        /// turn.
        /// </summary>
        protected void RadGridEmpRef_ItemCommand(object source, GridCommandEventArgs e)
        {
            //-------------------------------
            //---------- EDIT ---------------
            //-------------------------------
            if (((CommandEventArgs)e).CommandName.Equals("EditRef"))
            {
                // Edit and cancel only toggle visibility on the clicked row, so the cast to
                // GridDataItem assumes the command came from a data row and not from the header or
                // footer.
                GridDataItem dataItem = (GridDataItem)e.Item;

                // The action cell holds four image buttons. Edit and delete show in read mode,
                // update and cancel in edit mode, and the two branches below flip them in opposite
                // pairs.
                ImageButton lnkUpdateRef = (ImageButton)dataItem["Action"].FindControl("lnkUpdateRef");
                ImageButton lnkCancelRef = (ImageButton)dataItem["Action"].FindControl("lnkCancelRef");
                ImageButton lnkEditRef = (ImageButton)dataItem["Action"].FindControl("lnkEditRef");
                ImageButton lnkDeleteRef = (ImageButton)dataItem["Action"].FindControl("lnkDeleteRef");

                // Each data column holds a display label and an inline editor under fixed control
                // IDs. A FindControl that returns null here makes the matching Visible assignment
                // below throw, so the IDs must match the grid template exactly.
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

                // The "Internal" column pairs a label with a check box instead of a text box. The
                // check box state becomes InternalReferenceTag when the row is saved.
                Label lblEmpRefInternal = (Label)dataItem["Internal"].FindControl("lblEmpRefInternal");
                CheckBox chkEditEmpRefInternal = (CheckBox)dataItem["Internal"].FindControl("chkEditEmpRefInternal");

                // Hiding the edit and delete buttons while editing leaves update and cancel as the
                // only actions on the row. The sequence label is not toggled, because the sequence
                // number has no editor and is read back from the label on save.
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

                // The editors are shown without being filled here, so they show whatever values
                // the grid template bound into them.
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
                //-------------------------------------
                //close tooltip
                //-------------------------------------
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);

            }
            //---------------------------
            //cancel EDIT
            //---------------------------

            if (((CommandEventArgs)e).CommandName.Equals("CancelRef"))
            {
                // Cancel is the exact mirror of edit: labels and the edit/delete buttons come
                // back, and editors plus update/cancel are hidden. Nothing is saved, and any text
                // typed into the editors is left in the hidden controls.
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

                // These values are the exact opposite of the edit branch, so a row always ends up
                // in one of the two modes.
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
                chkEditEmpRefInternal.Visible = false;
                txtEditRefCnic.Visible = false;
                //-------------------------------------
                //close tooltip
                //-------------------------------------
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
            else
            {
                //------------------------------
                //--------UPDATE------------------------------------
                //------------------------------
                if (((CommandEventArgs)e).CommandName.Equals("UpdateRef"))
                {
                    // Update reads the values from the inline editors of the same row the edit
                    // branch opened. The sequence number comes from the label, because it
                    // identifies which reference of the employee is overwritten.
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

                    // Only the check box is needed from the Internal column, because saving reads
                    // its Checked state and never its display label.
                    CheckBox chkEditEmpRefInternal = (CheckBox)dataItem["Internal"].FindControl("chkEditEmpRefInternal");
                    try
                    {
                        // A fresh business object and envelope are created for each command, so no
                        // state is carried between requests apart from page controls and hidden
                        // fields.
                        IBLEmployee oIBLEmployee = SetupBLFactory.GetEmployee();
                        IEnvelope oEnvelope = new Envelope();
                        EmployeeReferencesSchema oEmployeeReferencesSchema = new EmployeeReferencesSchema();
                        int rows = 0;
                        // The employee ID comes from the page-level lblEmp_Id and not from the
                        // row, so the grid is assumed to show the references of the employee
                        // currently loaded on the page.
                        oEmployeeReferencesSchema.EmployeeID = lblEmp_Id.Text;
                        // Convert.ToInt32 throws a FormatException on empty or non-numeric label
                        // text. Such input ends in the catch block below, and nothing is sent to
                        // the business layer.
                        oEmployeeReferencesSchema.SequenceNumber = Convert.ToInt32(lblRefSeqNo.Text);
                        oEmployeeReferencesSchema.RefrenceName = txtEditRefName.Text;
                        oEmployeeReferencesSchema.Designation = txtEditRefDesig.Text;
                        oEmployeeReferencesSchema.Company = txtEditRefComp.Text;
                        oEmployeeReferencesSchema.Address = txtEditRefAddr.Text;
                        oEmployeeReferencesSchema.PhoneNo = txtEditRefPhone.Text;
                        oEmployeeReferencesSchema.CellNo = txtEditRefCell.Text;
                        oEmployeeReferencesSchema.Email = txtEditRefEmail.Text;
                        oEmployeeReferencesSchema.CNIC = txtEditRefCnic.Text;
                        // EvidenceTag is always written as 0 from this screen, both on update and
                        // on insert.
                        oEmployeeReferencesSchema.EvidenceTag = 0;
                        // The check box maps to 1 for checked and 0 for unchecked. For example, a
                        // ticked Internal box stores InternalReferenceTag = 1.
                        if (chkEditEmpRefInternal.Checked)
                            oEmployeeReferencesSchema.InternalReferenceTag = 1;
                        else
                            oEmployeeReferencesSchema.InternalReferenceTag = 0;
                        oEnvelope.SetMaster(oEmployeeReferencesSchema);
                        // EditEmpReferences returns an affected-row count. Only a count of exactly
                        // 1 counts as success, so 0 (no matching row) or any larger count shows no
                        // message at all.
                        rows = oIBLEmployee.EditEmpReferences(oEnvelope);
                        if (rows == 1)
                        {
                            // The data is reloaded before DataBind so the grid shows the saved
                            // values and returns the row to read mode through a fresh bind.
                            EmployeeReferences(lblEmp_Id.Text);
                            this.RadGridEmpRef.DataBind();
                            imgsuccess.Visible = true;
                            imgerror.Visible = false;
                            Utilities.SetMessage(lblMessage, "Record Updated Successfully", MessageType.Success);
                            // HEvi holds "1" when evidence is to be attached. The saved sequence
                            // number is then kept in HRefNo and used in the attachment window URL.
                            if (HEvi.Value == "1")
                            {
                                HRefNo.Value = oEmployeeReferencesSchema.SequenceNumber.ToString();

                                ClientScriptManager cs = Page.ClientScript;
                                // Registering the script under the "OpenWindow" key makes the
                                // browser open the attachment page in a popup after postback.
                                // ViewTag=0 is passed along with the reference number and employee
                                // ID in the query string.
                                cs.RegisterClientScriptBlock(this.GetType(), "OpenWindow", "window.open('EmpAttachReferenceEvidence.aspx?ViewTag=0&RefNo=" + HRefNo.Value + "&EmpId=" + lblEmp_Id.Text + "','EmpAttachEvidence','top=150,left=470, width=500, height=450');", true);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // The error path swaps the two status images so that only the error image
                        // is shown next to the message.
                        imgsuccess.Visible = false;
                        imgerror.Visible = true;
                        string strException;
                        // GetExceptionMessage turns the raw exception text into a display message.
                        // A null result means no mapping was found, so the raw ex.Message is shown
                        // instead.
                        strException = Utilities.GetExceptionMessage(ex.Message);

                        if (strException != null)
                            Utilities.SetMessage(lblMessage, strException, MessageType.Error);
                        else
                            Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                        // The same "closeRemoveToolTip" key is used in every branch. The
                        // registered script calls $.hideprogress() on the client to remove the
                        // progress indicator.
                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }

                if (((CommandEventArgs)e).CommandName.Equals("DeleteRef"))
                {
                    // rows starts at 0 so that a delete which never reaches the business call is
                    // treated the same as one that removed nothing.
                    int rows = 0;
                    GridDataItem dataItem = (GridDataItem)e.Item;
                    // Delete takes both keys from the grid's DataKeyValues for this item index and
                    // not from labels. This needs EMP_ID and REF_SEQ_NO declared as data key
                    // names, or the indexer returns null and ToString throws.
                    string EMP_ID = ((Hashtable)dataItem.OwnerTableView.DataKeyValues[dataItem.ItemIndex])["EMP_ID"].ToString();
                    string REF_SEQ_NO = ((Hashtable)dataItem.OwnerTableView.DataKeyValues[dataItem.ItemIndex])["REF_SEQ_NO"].ToString();
                    IBLEmployee oIBLEmployee = SetupBLFactory.GetEmployee();
                    IEnvelope oEnvelope = new Envelope();

                    EmployeeReferencesSchema oEmployeeReferencesSchema = new EmployeeReferencesSchema();
                    try
                    {
                        oEmployeeReferencesSchema.EmployeeID = EMP_ID;
                        // With an empty key string the SequenceNumber is not set and keeps the
                        // schema's default value.
                        if (REF_SEQ_NO != string.Empty)
                            oEmployeeReferencesSchema.SequenceNumber = Convert.ToInt32(REF_SEQ_NO);
                        oEnvelope.SetMaster(oEmployeeReferencesSchema);
                        // The evidence removal and the reference delete share one
                        // TransactionScope. If Complete is not reached, disposing the scope rolls
                        // back the work enlisted in it.
                        using (System.Transactions.TransactionScope thisScope = new System.Transactions.TransactionScope())
                        {
                            // The reference row is deleted only when RemoveEvidencesDocuments
                            // reports more than zero. For example, a return of 2 lets the delete
                            // run and commit, while a return of 0 skips the delete, leaves rows at
                            // 0 and disposes the scope without Complete.
                            if (RemoveEvidencesDocuments(REF_SEQ_NO, EMP_ID) > 0)
                            {
                                rows = oIBLEmployee.RemoveEmpReferencesBySeqNO(oEnvelope);
                                // Complete is called only after the business delete returns, so an
                                // exception from either call leaves the scope uncommitted.
                                thisScope.Complete();
                            }
                        }

                        // When rows is anything but 1, only the progress indicator is closed and
                        // no message is set, so the user sees no feedback for a delete that
                        // removed nothing.
                        if (rows == 1)
                        {
                            imgsuccess.Visible = true;
                            imgerror.Visible = false;
                            // The grid is reloaded from the data source so the deleted row
                            // disappears. The employee comes from lblEmp_Id here, although the
                            // delete itself used the EMP_ID data key.
                            EmployeeReferences(lblEmp_Id.Text);
                            this.RadGridEmpRef.DataBind();
                            Utilities.SetMessage(lblMessage, "Record Deleted Successfully", MessageType.Success);
                            ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                        }
                        else
                            ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                    catch (Exception ex)
                    {
                        // Exceptions from the data key lookup do not reach this catch, because
                        // those lines run before the try. Only failures from building the schema
                        // onward are reported here.
                        imgsuccess.Visible = false;
                        imgerror.Visible = true;
                        string strException;
                        strException = Utilities.GetExceptionMessage(ex.Message);

                        if (strException != null)
                            Utilities.SetMessage(lblMessage, strException, MessageType.Error);
                        else
                            Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }
                //-------------------
                //-- ADD New
                //-------------------

                if (((Telerik.Web.UI.GridCommandEventArgs)e).CommandName.Equals("AddNew"))
                {
                    // Add-new uses the footer row's controls as the entry form, so the cast to
                    // GridFooterItem throws inside the try if the command is raised from any other
                    // item type.
                    try
                    {
                        IBLEmployee oIBLEmployee = SetupBLFactory.GetEmployee();
                        IEnvelope oEnvelope = new Envelope();
                        EmployeeReferencesSchema oEmployeeReferencesSchema = new EmployeeReferencesSchema();
                        int rows = 0;

                        GridFooterItem dataItem = (GridFooterItem)e.Item;
                        RadTextBox txtAddRefName = (RadTextBox)dataItem["REF_NAME"].FindControl("txtAddRefName");
                        RadTextBox txtAddRefCnic = (RadTextBox)dataItem["REF_CNIC"].FindControl("txtAddRefCnic");
                        RadTextBox txtAddRefComp = (RadTextBox)dataItem["REF_DESIGNATION"].FindControl("txtAddRefComp");
                        RadTextBox txtAddRefDesig = (RadTextBox)dataItem["REF_COMAPNY"].FindControl("txtAddRefDesig");
                        RadTextBox txtAddRefAddr = (RadTextBox)dataItem["REF_ADDRESS"].FindControl("txtAddRefAddr");
                        RadTextBox txtAddRefPhone = (RadTextBox)dataItem["REF_PHONENO"].FindControl("txtAddRefPhone");
                        RadTextBox txtAddRefCell = (RadTextBox)dataItem["REF_CELL_NO"].FindControl("txtAddRefCell");
                        RadTextBox txtAddRefEmail = (RadTextBox)dataItem["REF_EMAIL"].FindControl("txtAddRefEmail");
                        // The Add check box sits in the footer's Internal column and is read the
                        // same way as the edit check box.
                        CheckBox chkAddEmpRefInternal = (CheckBox)dataItem["Internal"].FindControl("chkAddEmpRefInternal");


                        oEmployeeReferencesSchema.EmployeeID = lblEmp_Id.Text;
                        // The new sequence number is requested from the business layer before
                        // insert. The same value is later written to HRefNo, so the attachment
                        // window refers to the reference just saved.
                        oEmployeeReferencesSchema.SequenceNumber = oIBLEmployee.GetNextEmployeeReferenceId(lblEmp_Id.Text);
                        oEmployeeReferencesSchema.RefrenceName = txtAddRefName.Text;
                        oEmployeeReferencesSchema.Designation = txtAddRefDesig.Text;
                        oEmployeeReferencesSchema.Company = txtAddRefComp.Text;
                        oEmployeeReferencesSchema.Address = txtAddRefAddr.Text;
                        oEmployeeReferencesSchema.PhoneNo = txtAddRefPhone.Text;
                        oEmployeeReferencesSchema.CellNo = txtAddRefCell.Text;
                        oEmployeeReferencesSchema.Email = txtAddRefEmail.Text;
                        oEmployeeReferencesSchema.CNIC = txtAddRefCnic.Text;
                        // New references start with EvidenceTag 0, the same as edited ones.
                        oEmployeeReferencesSchema.EvidenceTag = 0;
                        if (chkAddEmpRefInternal.Checked)
                            oEmployeeReferencesSchema.InternalReferenceTag = 1;
                        else
                            oEmployeeReferencesSchema.InternalReferenceTag = 0;
                        oEnvelope.SetMaster(oEmployeeReferencesSchema);
                        // InsertEmpReferences follows the same count rule as update: only 1
                        // affected row leads to the reload, success message and optional evidence
                        // popup.
                        rows = oIBLEmployee.InsertEmpReferences(oEnvelope);
                        if (rows == 1)
                        {
                            EmployeeReferences(lblEmp_Id.Text);
                            this.RadGridEmpRef.DataBind();
                            imgsuccess.Visible = true;
                            imgerror.Visible = false;
                            Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Success);
                            // This evidence check matches the update branch, so a new reference
                            // can have documents attached right after it is saved when HEvi is
                            // "1".
                            if (HEvi.Value == "1")
                            {
                                HRefNo.Value = oEmployeeReferencesSchema.SequenceNumber.ToString();

                                ClientScriptManager cs = Page.ClientScript;
                                cs.RegisterClientScriptBlock(this.GetType(), "OpenWindow", "window.open('EmpAttachReferenceEvidence.aspx?ViewTag=0&RefNo=" + HRefNo.Value + "&EmpId=" + lblEmp_Id.Text + "','EmpAttachEvidence','top=150,left=470, width=500, height=450');", true);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // The progress indicator is closed only on failure. A successful insert
                        // leaves the rebinding and message display to the normal page response.
                        imgsuccess.Visible = false;
                        imgerror.Visible = true;
                        string strException;
                        strException = Utilities.GetExceptionMessage(ex.Message);

                        if (strException != null)
                            Utilities.SetMessage(lblMessage, strException, MessageType.Error);
                        else
                            Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);

                    }
                }
                // View opens the same attachment page in read mode (ViewTag=1) for the clicked
                // row, taking both identifiers from the grid's data keys.
                if (((CommandEventArgs)e).CommandName.Equals("ViewRef"))
                {
                    try
                    {
                        // A plain GridItem is enough here, because only OwnerTableView and
                        // ItemIndex are used to reach the data keys.
                        GridItem dataItem = e.Item;

                        string EMP_ID = ((Hashtable)dataItem.OwnerTableView.DataKeyValues[dataItem.ItemIndex])["EMP_ID"].ToString();
                        string REF_SEQ_NO = ((Hashtable)dataItem.OwnerTableView.DataKeyValues[dataItem.ItemIndex])["REF_SEQ_NO"].ToString();

                        ClientScriptManager cs = Page.ClientScript;
                        // This URL goes up one folder into Pers, unlike the relative page name
                        // used after save. It passes the reference number and employee ID from the
                        // data keys rather than from page fields.
                        cs.RegisterClientScriptBlock(this.GetType(), "OpenWindow", "window.open('../Pers/EmpAttachReferenceEvidence.aspx?ViewTag=1&RefNo=" + REF_SEQ_NO + "&EmpId=" + EMP_ID + "','EmpAttachEvidence','top=150,left=470, width=500, height=450');", true);
                    }
                    catch (Exception ex)
                    {
                        imgsuccess.Visible = false;
                        imgerror.Visible = true;
                        string strException;
                        strException = Utilities.GetExceptionMessage(ex.Message);

                        if (strException != null)
                            Utilities.SetMessage(lblMessage, strException, MessageType.Error);
                        else
                            Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }

                // SendEmail builds up to two mail queue entries and inserts them in one business
                // call. One goes to the logged-in user's own address when it is known, and one
                // always goes to the admin address from configuration.
                if (((CommandEventArgs)e).CommandName.Equals("SendEmail"))
                {
                    try
                    {
                        List<object> MailMasters = new List<object>();
                        string body;
                        string subject = string.Empty;
                        // sch is the admin entry and sch2 the user's own entry. They are added to
                        // MailMasters in that order: sch2 first, if present, then sch.
                        ADMIN.CORE.AdminMailQueueSchema sch = new ADMIN.CORE.AdminMailQueueSchema();
                        ADMIN.CORE.AdminMailQueueSchema sch2 = new ADMIN.CORE.AdminMailQueueSchema();
                        IBLEmployee empBL = SetupBLFactory.GetEmployee();
                        ADMIN.CORE.IBLAdminMailQueue mailBL = (ADMIN.CORE.IBLAdminMailQueue)ADMIN.BUSINESSLOGIC.AdminBLFactory.GetAdminMailQueue();
                        IEnvelope oEnvelope = new Envelope();
                        int rows = 0;
                        // Body type 1 with the module, form and activity strings selects the mail
                        // template row. These four values must match a row stored for the template
                        // lookup.
                        int emailBodyType = 1;
                        string activity = "SETUP_EMP_REFERENCES";
                        string modulename = "Personnel";
                        string FormName = "Employee";

                        IBLEmployee oIBLEmployee = SetupBLFactory.GetEmployee();
                        // The template comes back as a DataSet in the envelope master.
                        // ds.Tables[0] is read without a check, so a result without tables throws
                        // and is reported through the catch block.
                        DataSet ds = (DataSet)oIBLEmployee.GetEmailBodyFOrmatByID(emailBodyType, modulename, FormName, activity).GetMaster();
                        // The user's own copy is queued only when the user context has an email
                        // address. Otherwise MailMasters ends up with just the admin entry.
                        if (!string.IsNullOrEmpty(CommonMethods.UserContext.EmployeeEmail))
                        {
                            // The first row's EB_BODY field is the mail body. With no template
                            // row, a fixed default text is used instead.
                            if (ds.Tables[0].Rows.Count > 0)
                            {
                                body = ds.Tables[0].Rows[0]["EB_BODY"].ToString();
                            }
                            else
                            {
                                body = "Employee reference for employement";
                            }
                            subject = "Status of change request ";


                            // Entries are queued with status "Pending", so this branch only
                            // records the mail for sending by the queue.
                            sch2.MailQueueStatus = "Pending";
                            sch2.MailQueueRecipent = CommonMethods.UserContext.EmployeeEmail;
                            sch2.MailQueueSubject = subject;
                            sch2.MailQueueBody = body;
                            sch2.MailQueueEnteredBy = CommonMethods.UserContext.UserID;
                            sch2.MailQueueFrom = CommonMethods.UserContext.EmployeeEmail;

                            MailMasters.Add(sch2);
                        }

                        // AppSettings returns null for a missing "AdminEMail" key. The admin entry
                        // is still built and queued with that null recipient.
                        string receiver = System.Configuration.ConfigurationManager.AppSettings["AdminEMail"];
                        // The body is looked up again from the same DataSet, so both entries carry
                        // the same body and subject.
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            body = ds.Tables[0].Rows[0]["EB_BODY"].ToString();
                        }
                        else
                        {
                            body = "Employee reference for employement";
                        }
                        subject = "Status of change request ";


                        sch.MailQueueStatus = "Pending";
                        sch.MailQueueRecipent = receiver;
                        sch.MailQueueSubject = subject;
                        sch.MailQueueBody = body;
                        sch.MailQueueEnteredBy = CommonMethods.UserContext.UserID;
                        // The sender of the admin entry is the user's own email, which may be
                        // empty here, because this entry is built whether or not the user has an
                        // address.
                        sch.MailQueueFrom = CommonMethods.UserContext.EmployeeEmail;

                        MailMasters.Add(sch);

                        // The entries go into the envelope as detail rather than master, so
                        // InsertMail receives the whole list in one call.
                        oEnvelope.SetDetail(MailMasters);
                        rows = empBL.InsertMail(oEnvelope);

                        // Success is reported only when InsertMail returns exactly 1. For any
                        // other count the status images and message are left unchanged.
                        if (rows == 1)
                        {
                            imgsuccess.Visible = true;
                            imgerror.Visible = false;
                            Utilities.SetMessage(lblMessage, "Email Sent Successfully", MessageType.Success);

                        }
                    }
                    catch (Exception ex)
                    {
                        // Unlike the other catch blocks, this one does not register the
                        // progress-closing script.
                        imgsuccess.Visible = false;
                        imgerror.Visible = true;
                        string strException;
                        strException = Utilities.GetExceptionMessage(ex.Message);

                        if (strException != null)
                            Utilities.SetMessage(lblMessage, strException, MessageType.Error);
                        else
                            Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    }
                }
            }

        }
    }
}
