/*
 * Handles the row commands of the employee references grid. A row can switch between display and
 * inline edit, save its edits, add a new reference from the footer, delete a reference along with
 * its evidence documents, open the evidence window, or queue notification mails. Values come from
 * the row's controls or its DataKeyValues and go into an EmployeeReferencesSchema, which is
 * wrapped in an Envelope and passed to the IBLEmployee object from SetupBLFactory. A result of 1
 * counts as success, after which EmployeeReferences is called with lblEmp_Id and the grid is
 * rebound. The page-level controls lblEmp_Id, HEvi, HRefNo, lblMessage, imgsuccess and imgerror
 * are shared by every branch. Caught exceptions turn into an error icon and message.
 */
#region DirectDLL Referrences

using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections.Generic;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.ADMIN.BUSINESSLOGIC;
using TORSADEX.HR.ADMIN.CORE;
#endregion

namespace TORSADEX.HR.HRIS.UX
{
    /// <summary>
    /// Class to Maintain Skill Information
    /// </summary>
    public partial class SkillInfo : BaseClass
    {
        #region Event Handlers

        #region Grid Event

        #region Employee Reference Grid Item Command Event

        /// <summary>
        /// Handles the ItemCommand event of the RadGridEmpRef control.
        /// </summary>
        /// <param name="source">The source of the event.</param>
        /// <param name="e">The <see cref="Telerik.Web.UI.GridCommandEventArgs"/> instance containing the event data.</param>
        protected void RadGridEmpRef_ItemCommand(object source, Telerik.Web.UI.GridCommandEventArgs e)
        {
            #region Edit Employee References

            // Row commands arrive here keyed by CommandName. The EditRef test stands apart from
            // the if/else chain that begins at CancelRef. Because the names differ, at most one
            // branch does work for each event, and a command name not listed here has no effect.
            if (e.CommandName.Equals("EditRef"))
            {
                // EditRef puts the row into inline edit mode purely through control visibility.
                // Each label is hidden and the RadTextBox or checkbox beside it is shown, and the
                // Edit and Delete buttons give way to Update and Cancel. The casts are direct and
                // this branch has no try, so a control missing from the template fails at its
                // Visible assignment and the exception leaves the handler.
                Telerik.Web.UI.GridDataItem item = (Telerik.Web.UI.GridDataItem)e.Item;
                ImageButton btnEditRef = (ImageButton)(item)["Action"].FindControl("lnkUpdateRef");
                ImageButton btnCancelRef = (ImageButton)(item)["Action"].FindControl("lnkCancelRef");
                ImageButton btnEditRefences = (ImageButton)(item)["Action"].FindControl("lnkEditRef");
                ImageButton btnDeleteRefences = (ImageButton)(item)["Action"].FindControl("lnkDeleteRef");
                // The sequence number label is fetched, but its visibility is left unchanged here.
                // UpdateRef later reads its text as the key of the row being saved.
                Label lblRefSeqNo = (Label)(item)["REF_SEQ_NO"].FindControl("lblRefSeqNo");
                Label lblRefName = (Label)(item)["REF_NAME"].FindControl("lblRefName");
                Telerik.Web.UI.RadTextBox txtEditRefName = (Telerik.Web.UI.RadTextBox)(item)["REF_NAME"].FindControl("txtEditRefName");
                Label lblCnic = (Label)(item)["REF_CNIC"].FindControl("lblRefCnic");
                Telerik.Web.UI.RadTextBox txtRefCnic = (Telerik.Web.UI.RadTextBox)(item)["REF_CNIC"].FindControl("txtEditRefCnic");
                Label lblRefDesig = (Label)(item)["REF_DESIGNATION"].FindControl("lblRefResig");
                Telerik.Web.UI.RadTextBox txtRefDesig = (Telerik.Web.UI.RadTextBox)(item)["REF_DESIGNATION"].FindControl("txtEditRefDesig");
                // The company column is indexed by the key REF_COMAPNY, spelled as shown. The grid
                // cell indexer matches the column's unique name, so this string must match the
                // markup exactly in every branch.
                Label lblRefComp = (Label)(item)["REF_COMAPNY"].FindControl("lblRefComp");
                Telerik.Web.UI.RadTextBox txtRefComp = (Telerik.Web.UI.RadTextBox)(item)["REF_COMAPNY"].FindControl("txtEditRefComp");
                Label lblRefAddr = (Label)(item)["REF_ADDRESS"].FindControl("lblRefAddr");
                Telerik.Web.UI.RadTextBox txtRefAddr = (Telerik.Web.UI.RadTextBox)(item)["REF_ADDRESS"].FindControl("txtEditRefAddr");
                Label lblRefPhone = (Label)(item)["REF_PHONENO"].FindControl("lblRefPhone");
                Telerik.Web.UI.RadTextBox txtRefPhone = (Telerik.Web.UI.RadTextBox)(item)["REF_PHONENO"].FindControl("txtEditRefPhone");
                Label lblRefCell = (Label)(item)["REF_CELL_NO"].FindControl("lblRefCell");
                Telerik.Web.UI.RadTextBox txtRefCell = (Telerik.Web.UI.RadTextBox)(item)["REF_CELL_NO"].FindControl("txtEditRefCell");
                Label lblRefEmail = (Label)(item)["REF_EMAIL"].FindControl("lblRefEmail");
                Telerik.Web.UI.RadTextBox txtRefEmail = (Telerik.Web.UI.RadTextBox)(item)["REF_EMAIL"].FindControl("txtEditRefEmail");
                Label lblEmpRefInternal = (Label)(item)["Internal"].FindControl("lblEmpRefInternal");
                CheckBox chkEditEmpRefIn = (CheckBox)(item)["Internal"].FindControl("chkEditEmpRefInternal");
                btnEditRefences.Visible = false;
                btnDeleteRefences.Visible = false;
                lblRefName.Visible = false;
                lblRefDesig.Visible = false;
                lblRefComp.Visible = false;
                lblRefAddr.Visible = false;
                lblRefPhone.Visible = false;
                lblRefCell.Visible = false;
                lblRefEmail.Visible = false;
                lblEmpRefInternal.Visible = false;
                lblCnic.Visible = false;
                btnEditRef.Visible = true;
                btnCancelRef.Visible = true;
                txtEditRefName.Visible = true;
                txtRefDesig.Visible = true;
                txtRefComp.Visible = true;
                txtRefAddr.Visible = true;
                txtRefPhone.Visible = true;
                txtRefCell.Visible = true;
                txtRefEmail.Visible = true;
                chkEditEmpRefIn.Visible = true;
                txtRefCnic.Visible = true;
                // Registers a client script that calls $.hideprogress in the browser after this
                // postback. Most branches register it under the same type and key,
                // closeRemoveToolTip. A second registration with the same type and key in one
                // request is ignored.
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }

            #endregion

            #region Cancel Employee References

            // CancelRef is the exact inverse of EditRef: the labels and the Edit and Delete
            // buttons return, and the edit controls and the Update and Cancel buttons are hidden.
            // No business call is made, so anything typed into the edit boxes is not saved.
            if (e.CommandName.Equals("CancelRef"))
            {
                Telerik.Web.UI.GridDataItem item = (Telerik.Web.UI.GridDataItem)e.Item;
                ImageButton btnEditRef = (ImageButton)(item)["Action"].FindControl("lnkUpdateRef");
                ImageButton btnCancelRef = (ImageButton)(item)["Action"].FindControl("lnkCancelRef");
                ImageButton btnEditRefences = (ImageButton)(item)["Action"].FindControl("lnkEditRef");
                ImageButton btnDeleteRefences = (ImageButton)(item)["Action"].FindControl("lnkDeleteRef");
                Label lblRefSeqNo = (Label)(item)["REF_SEQ_NO"].FindControl("lblRefSeqNo");
                Label lblRefName = (Label)(item)["REF_NAME"].FindControl("lblRefName");
                Telerik.Web.UI.RadTextBox txtEditRefName = (Telerik.Web.UI.RadTextBox)(item)["REF_NAME"].FindControl("txtEditRefName");
                Label lblCnic = (Label)(item)["REF_CNIC"].FindControl("lblRefCnic");
                Telerik.Web.UI.RadTextBox txtRefCnic = (Telerik.Web.UI.RadTextBox)(item)["REF_CNIC"].FindControl("txtEditRefCnic");
                Label lblRefDesig = (Label)(item)["REF_DESIGNATION"].FindControl("lblRefResig");
                Telerik.Web.UI.RadTextBox txtRefDesig = (Telerik.Web.UI.RadTextBox)(item)["REF_DESIGNATION"].FindControl("txtEditRefDesig");
                Label lblRefComp = (Label)(item)["REF_COMAPNY"].FindControl("lblRefComp");
                Telerik.Web.UI.RadTextBox txtRefComp = (Telerik.Web.UI.RadTextBox)(item)["REF_COMAPNY"].FindControl("txtEditRefComp");
                Label lblRefAddr = (Label)(item)["REF_ADDRESS"].FindControl("lblRefAddr");
                Telerik.Web.UI.RadTextBox txtRefAddr = (Telerik.Web.UI.RadTextBox)(item)["REF_ADDRESS"].FindControl("txtEditRefAddr");
                Label lblRefPhone = (Label)(item)["REF_PHONENO"].FindControl("lblRefPhone");
                Telerik.Web.UI.RadTextBox txtRefPhone = (Telerik.Web.UI.RadTextBox)(item)["REF_PHONENO"].FindControl("txtEditRefPhone");
                Label lblRefCell = (Label)(item)["REF_CELL_NO"].FindControl("lblRefCell");
                Telerik.Web.UI.RadTextBox txtRefCell = (Telerik.Web.UI.RadTextBox)(item)["REF_CELL_NO"].FindControl("txtEditRefCell");
                Label lblRefEmail = (Label)(item)["REF_EMAIL"].FindControl("lblRefEmail");
                Telerik.Web.UI.RadTextBox txtRefEmail = (Telerik.Web.UI.RadTextBox)(item)["REF_EMAIL"].FindControl("txtEditRefEmail");
                Label lblEmpRefInternal = (Label)(item)["Internal"].FindControl("lblEmpRefInternal");
                CheckBox chkEditEmpRefIn = (CheckBox)(item)["Internal"].FindControl("chkEditEmpRefInternal");
                btnEditRefences.Visible = true;
                btnDeleteRefences.Visible = true;
                lblRefName.Visible = true;
                lblRefDesig.Visible = true;
                lblRefComp.Visible = true;
                lblRefAddr.Visible = true;
                lblRefPhone.Visible = true;
                lblRefCell.Visible = true;
                lblRefEmail.Visible = true;
                lblEmpRefInternal.Visible = true;
                lblCnic.Visible = true;
                btnEditRef.Visible = false;
                btnCancelRef.Visible = false;
                txtEditRefName.Visible = false;
                txtRefDesig.Visible = false;
                txtRefComp.Visible = false;
                txtRefAddr.Visible = false;
                txtRefPhone.Visible = false;
                txtRefCell.Visible = false;
                txtRefEmail.Visible = false;
                txtRefCnic.Visible = false;
                chkEditEmpRefIn.Visible = false;
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }

            #endregion

            #region Update Employee References

            else if (e.CommandName.Equals("UpdateRef"))
            {
                // UpdateRef reads the new values from the same row's edit controls. The record key
                // comes from the sequence number label, not from DataKeyValues as in DeleteRef and
                // ViewRef.
                Telerik.Web.UI.GridDataItem item = (Telerik.Web.UI.GridDataItem)e.Item;
                Label lblRefSeqNo = (Label)(item)["REF_SEQ_NO"].FindControl("lblRefSeqNo");
                Label lblRefName = (Label)(item)["REF_NAME"].FindControl("lblRefName");
                Telerik.Web.UI.RadTextBox txtEditRefName = (Telerik.Web.UI.RadTextBox)(item)["REF_NAME"].FindControl("txtEditRefName");
                Label lblCnic = (Label)(item)["REF_CNIC"].FindControl("lblRefCnic");
                Telerik.Web.UI.RadTextBox txtRefCnic = (Telerik.Web.UI.RadTextBox)(item)["REF_CNIC"].FindControl("txtEditRefCnic");
                Label lblRefDesig = (Label)(item)["REF_DESIGNATION"].FindControl("lblRefResig");
                Telerik.Web.UI.RadTextBox txtRefDesig = (Telerik.Web.UI.RadTextBox)(item)["REF_DESIGNATION"].FindControl("txtEditRefDesig");
                Label lblRefComp = (Label)(item)["REF_COMAPNY"].FindControl("lblRefComp");
                Telerik.Web.UI.RadTextBox txtRefComp = (Telerik.Web.UI.RadTextBox)(item)["REF_COMAPNY"].FindControl("txtEditRefComp");
                Label lblRefAddr = (Label)(item)["REF_ADDRESS"].FindControl("lblRefAddr");
                Telerik.Web.UI.RadTextBox txtRefAddr = (Telerik.Web.UI.RadTextBox)(item)["REF_ADDRESS"].FindControl("txtEditRefAddr");
                Label lblRefPhone = (Label)(item)["REF_PHONENO"].FindControl("lblRefPhone");
                Telerik.Web.UI.RadTextBox txtRefPhone = (Telerik.Web.UI.RadTextBox)(item)["REF_PHONENO"].FindControl("txtEditRefPhone");
                Label lblRefCell = (Label)(item)["REF_CELL_NO"].FindControl("lblRefCell");
                Telerik.Web.UI.RadTextBox txtRefCell = (Telerik.Web.UI.RadTextBox)(item)["REF_CELL_NO"].FindControl("txtEditRefCell");
                Label lblRefEmail = (Label)(item)["REF_EMAIL"].FindControl("lblRefEmail");
                Telerik.Web.UI.RadTextBox txtRefEmail = (Telerik.Web.UI.RadTextBox)(item)["REF_EMAIL"].FindControl("txtEditRefEmail");
                CheckBox chkEditEmpRefIn = (CheckBox)(item)["Internal"].FindControl("chkEditEmpRefInternal");
                // Every step from building the schema to registering the popup sits in this one
                // try. A failure at any point, including the integer parse below, ends in the
                // catch with the error icon and message.
                try
                {
                    IBLEmployee blEmployee = SetupBLFactory.GetEmployee();
                    Envelope mEnvelope = new Envelope();
                    EmployeeReferencesSchema mEmployeeReferencesSchema = new EmployeeReferencesSchema();
                    int returnValue = 0;

                    // The employee key comes from the page-level lblEmp_Id label, not from the
                    // grid row.
                    mEmployeeReferencesSchema.EmployeeID = lblEmp_Id.Text;
                    // Convert.ToInt32 throws a FormatException for label text such as "" or "3a".
                    // That exception goes to the catch below, so no record is saved.
                    mEmployeeReferencesSchema.SequenceNumber = Convert.ToInt32(lblRefSeqNo.Text);
                    mEmployeeReferencesSchema.RefrenceName = txtEditRefName.Text;
                    mEmployeeReferencesSchema.Designation = txtRefDesig.Text;
                    mEmployeeReferencesSchema.Company = txtRefComp.Text;
                    mEmployeeReferencesSchema.Address = txtRefAddr.Text;
                    mEmployeeReferencesSchema.PhoneNo = txtRefPhone.Text;
                    mEmployeeReferencesSchema.CellNo = txtRefCell.Text;
                    mEmployeeReferencesSchema.Email = txtRefEmail.Text;
                    mEmployeeReferencesSchema.CNIC = txtRefCnic.Text;
                    // EvidenceTag is written as 0 on every edit. The internal checkbox becomes an
                    // integer flag: checked gives 1, unchecked gives 0.
                    mEmployeeReferencesSchema.EvidenceTag = 0;
                    if (chkEditEmpRefIn.Checked)
                        mEmployeeReferencesSchema.InternalReferenceTag = 1;
                    else
                        mEmployeeReferencesSchema.InternalReferenceTag = 0;
                    // SetMaster puts the single schema into the envelope that EditEmpReferences
                    // receives. A result of 1 is the only value treated as success. Any other
                    // value leaves the grid, icons and message as they were.
                    mEnvelope.SetMaster(mEmployeeReferencesSchema);
                    returnValue = blEmployee.EditEmpReferences(mEnvelope);
                    if (returnValue == 1)
                    {
                        // EmployeeReferences is called with the employee id before DataBind, so
                        // the rebind comes after that call.
                        EmployeeReferences(lblEmp_Id.Text);
                        this.RadGridEmpRef.DataBind();
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        Utilities.SetMessage(this.lblMessage, "Record Updated Successfully", MessageType.Success);

                        // HEvi is a hidden field compared as a string, and only the exact value
                        // "1" opens the evidence window. HRefNo is set first, so the saved
                        // sequence number (for example 3) travels to the client in that field as
                        // well as in the URL.
                        if (HEvi.Value == "1")
                        {
                            HRefNo.Value = mEmployeeReferencesSchema.SequenceNumber.ToString();
                            ClientScriptManager CSM = Page.ClientScript;
                            // Opens the evidence page in attach mode (ViewTag=0) for the saved
                            // reference. With sequence 3, the query carries RefNo=3 and the
                            // employee id from lblEmp_Id. The window name EmpAttachEvidence is the
                            // same as in AddNew and ViewRef, so repeated opens target one named
                            // browser window.
                            CSM.RegisterClientScriptBlock(this.GetType(), "OpenWindow", "window.open('../Pers/EmpAttachReferenceEvidence.aspx?ViewTag=0&RefNo=" + HRefNo.Value + "&EmpId=" + lblEmp_Id.Text + "','EmpAttachEvidence','top=150,left=470, width=500, height=450');", true);
                        }
                    }
                }
                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    // GetExceptionMessage receives the raw exception text. When it returns null,
                    // the raw ex.Message is shown instead.
                    string exString = Utilities.GetExceptionMessage(ex.Message);
                    if (exString != null)
                        Utilities.SetMessage(this.lblMessage, exString, MessageType.Error);
                    else
                        Utilities.SetMessage(this.lblMessage, ex.Message, MessageType.Error);
                    // The error path also registers the hideprogress script, so the client-side
                    // call runs even when the save throws.
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }

            #endregion

            #region Remove Employee References

            else if (e.CommandName.Equals("DeleteRef"))
            {

                // returnValue starts at 0, and only RemoveEmpReferencesBySeqNO can change it. Any
                // path that skips that call therefore ends without the success message.
                int returnValue = 0;
                // Both keys come from the table view's DataKeyValues at this item's index, so
                // EMP_ID and REF_SEQ_NO must be declared as data key names. These reads run before
                // the try, so an exception here is not turned into a page message.
                Telerik.Web.UI.GridDataItem item = (Telerik.Web.UI.GridDataItem)e.Item;
                string sEmpId = item.OwnerTableView.DataKeyValues[item.ItemIndex]["EMP_ID"].ToString();
                string sRefSqlNo = item.OwnerTableView.DataKeyValues[item.ItemIndex]["REF_SEQ_NO"].ToString();

                IBLEmployee blEmployee = SetupBLFactory.GetEmployee();
                Envelope mEnvelope = new Envelope();
                EmployeeReferencesSchema mEmployeeReferencesSchema = new EmployeeReferencesSchema();
                try
                {
                    mEmployeeReferencesSchema.EmployeeID = sEmpId;
                    // An empty key string leaves SequenceNumber unset instead of failing the
                    // parse. The same raw string is still passed to RemoveEvidencesDocuments.
                    if (sRefSqlNo != string.Empty)
                        mEmployeeReferencesSchema.SequenceNumber = Convert.ToInt32(sRefSqlNo);
                    mEnvelope.SetMaster(mEmployeeReferencesSchema);
                    // The evidence documents and the reference are removed inside one
                    // TransactionScope. The reference is removed only when
                    // RemoveEvidencesDocuments returns more than 0: a result of 2 leads to the
                    // delete and a commit, while a result of 0 disposes the scope without
                    // Complete. That rollback undoes any work enlisted in the scope, and the
                    // reference stays.
                    using (System.Transactions.TransactionScope reimburseDocsScope = new System.Transactions.TransactionScope())
                    {
                        if (RemoveEvidencesDocuments(sRefSqlNo, sEmpId) > 0)
                        {
                            returnValue = blEmployee.RemoveEmpReferencesBySeqNO(mEnvelope);
                            reimburseDocsScope.Complete();
                            // Complete followed by Dispose commits inside the using block, before
                            // the result check. The EmployeeReferences call below therefore runs
                            // after the commit, outside this scope.
                            reimburseDocsScope.Dispose();
                        }
                        else
                        {
                            reimburseDocsScope.Dispose();
                        }

                        // Both outcomes register the hideprogress script, but only a result of 1
                        // changes the icons, calls EmployeeReferences and rebinds. That call uses
                        // lblEmp_Id rather than the row's EMP_ID key.
                        if (returnValue == 1)
                        {
                            imgsuccess.Visible = true;
                            imgerror.Visible = false;
                            EmployeeReferences(lblEmp_Id.Text);
                            this.RadGridEmpRef.DataBind();
                            Utilities.SetMessage(this.lblMessage, "Record Deleted Successfully", MessageType.Success);
                            ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);
                        }
                        else
                            ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }

                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    string exString = Utilities.GetExceptionMessage(ex.Message);
                    if (exString != null)
                        Utilities.SetMessage(this.lblMessage, exString, MessageType.Error);
                    else
                        Utilities.SetMessage(this.lblMessage, ex.Message, MessageType.Error);
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }
            #endregion

            #region Add New Employee Reference
            else if (e.CommandName.Equals("AddNew"))
            {
                try
                {
                    IBLEmployee blEmployee = SetupBLFactory.GetEmployee();
                    Envelope mEnvelope = new Envelope();
                    EmployeeReferencesSchema mEmployeeReferencesSchema = new EmployeeReferencesSchema();
                    int returnValue = 0;

                    // AddNew is raised from the grid footer, so e.Item is cast to GridFooterItem
                    // and the values are read from the footer's txtAdd controls. If a command with
                    // this name comes from any other item type, the cast throws and the catch
                    // reports it.
                    Telerik.Web.UI.GridFooterItem item = (Telerik.Web.UI.GridFooterItem)e.Item;
                    Telerik.Web.UI.RadTextBox txtRefName = (Telerik.Web.UI.RadTextBox)item["REF_NAME"].FindControl("txtAddRefName");
                    Telerik.Web.UI.RadTextBox txtCnic = (Telerik.Web.UI.RadTextBox)item["REF_CNIC"].FindControl("txtAddRefCnic");
                    Telerik.Web.UI.RadTextBox txtRefComp = (Telerik.Web.UI.RadTextBox)item["REF_DESIGNATION"].FindControl("txtAddRefComp");
                    Telerik.Web.UI.RadTextBox txtRefDesig = (Telerik.Web.UI.RadTextBox)item["REF_COMAPNY"].FindControl("txtAddRefDesig");
                    Telerik.Web.UI.RadTextBox txtRefAddr = (Telerik.Web.UI.RadTextBox)item["REF_ADDRESS"].FindControl("txtAddRefAddr");
                    Telerik.Web.UI.RadTextBox txtRefPhone = (Telerik.Web.UI.RadTextBox)item["REF_PHONENO"].FindControl("txtAddRefPhone");
                    Telerik.Web.UI.RadTextBox txtRefCell = (Telerik.Web.UI.RadTextBox)item["REF_CELL_NO"].FindControl("txtAddRefCell");
                    Telerik.Web.UI.RadTextBox txtRefEmail = (Telerik.Web.UI.RadTextBox)item["REF_EMAIL"].FindControl("txtAddRefEmail");
                    CheckBox chkRefInternal = (CheckBox)item["Internal"].FindControl("chkAddEmpRefInternal");

                    mEmployeeReferencesSchema.EmployeeID = lblEmp_Id.Text;
                    // The new sequence number is fetched from GetNextEmployeeReferenceId before
                    // the insert and kept on the schema. That same value later becomes RefNo for
                    // the evidence window.
                    mEmployeeReferencesSchema.SequenceNumber = blEmployee.GetNextEmployeeReferenceId(lblEmp_Id.Text);
                    mEmployeeReferencesSchema.RefrenceName = txtRefName.Text;
                    mEmployeeReferencesSchema.Designation = txtRefDesig.Text;
                    mEmployeeReferencesSchema.Company = txtRefComp.Text;
                    mEmployeeReferencesSchema.Address = txtRefAddr.Text;
                    mEmployeeReferencesSchema.PhoneNo = txtRefPhone.Text;
                    mEmployeeReferencesSchema.CellNo = txtRefCell.Text;
                    mEmployeeReferencesSchema.Email = txtRefEmail.Text;
                    mEmployeeReferencesSchema.CNIC = txtCnic.Text;
                    // New references also start with EvidenceTag 0, and the internal checkbox maps
                    // to 1 or 0 as in UpdateRef.
                    mEmployeeReferencesSchema.EvidenceTag = 0;
                    if (chkRefInternal.Checked)
                        mEmployeeReferencesSchema.InternalReferenceTag = 1;
                    else
                        mEmployeeReferencesSchema.InternalReferenceTag = 0;
                    mEnvelope.SetMaster(mEmployeeReferencesSchema);
                    // Only a result of 1 from InsertEmpReferences leads to the EmployeeReferences
                    // call, the rebind and the saved message.
                    returnValue = blEmployee.InsertEmpReferences(mEnvelope);
                    if (returnValue == 1)
                    {
                        EmployeeReferences(lblEmp_Id.Text);
                        this.RadGridEmpRef.DataBind();
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        Utilities.SetMessage(this.lblMessage, "Record Saved Successfully", MessageType.Success);
                        // When HEvi is "1", the number assigned above goes into HRefNo: if
                        // GetNextEmployeeReferenceId returned 4, HRefNo becomes "4". The attach
                        // window then opens for that new reference.
                        if (HEvi.Value == "1")
                        {
                            HRefNo.Value = mEmployeeReferencesSchema.SequenceNumber.ToString();
                            ClientScriptManager CSM = Page.ClientScript;
                            // ViewTag=0 opens the evidence page in attach mode. The "View" command
                            // passes ViewTag=1 instead. Both open the page in ../Pers/, where it stands.
                            CSM.RegisterClientScriptBlock(this.GetType(), "OpenWindow", "window.open('../Pers/EmpAttachReferenceEvidence.aspx?ViewTag=0&RefNo=" + HRefNo.Value + "&EmpId=" + lblEmp_Id.Text + "','EmpAttachEvidence','top=150,left=470, width=500, height=450');", true);
                        }
                    }
                }
                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    string exString = Utilities.GetExceptionMessage(ex.Message);
                    if (exString != null)
                        Utilities.SetMessage(this.lblMessage, exString, MessageType.Error);
                    else
                        Utilities.SetMessage(this.lblMessage, ex.Message, MessageType.Error);
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }
            #endregion

            #region View Evidence Document Command
            else if (e.CommandName.Equals("ViewRef"))
            {
                try
                {
                    // ViewRef uses e.Item as a plain GridItem without a cast and reads both keys
                    // from DataKeyValues. It needs the same EMP_ID and REF_SEQ_NO data keys as
                    // DeleteRef and makes no business call.
                    Telerik.Web.UI.GridItem gvitem = e.Item;
                    string sEmpId = gvitem.OwnerTableView.DataKeyValues[gvitem.ItemIndex]["EMP_ID"].ToString();
                    string sRefSqlNo = gvitem.OwnerTableView.DataKeyValues[gvitem.ItemIndex]["REF_SEQ_NO"].ToString();
                    ClientScriptManager CSM = Page.ClientScript;
                    // ViewTag=1 opens the evidence page for viewing, using the same window name as
                    // the attach popup.
                    CSM.RegisterClientScriptBlock(this.GetType(), "OpenWindow", "window.open('../Pers/EmpAttachReferenceEvidence.aspx?ViewTag=1&RefNo=" + sRefSqlNo + "&EmpId=" + sEmpId + "','EmpAttachEvidence','top=150,left=470, width=500, height=450');", true);
                }
                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    // The error message is built the same way as in the other branches: the mapped
                    // text if GetExceptionMessage gives one, otherwise the raw message.
                    string exString = Utilities.GetExceptionMessage(ex.Message);
                    if (exString != null)
                        Utilities.SetMessage(this.lblMessage, exString, MessageType.Error);
                    else
                        Utilities.SetMessage(this.lblMessage, ex.Message, MessageType.Error);
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }
            #endregion
            #region Email to HR

            else if (e.CommandName.Equals("SendEmail"))
            {
                try
                {
                    // Up to two queue records are collected here. The first goes to the current
                    // user if they have an email, the second to the admin address. InsertMail
                    // receives them together as the envelope's detail list.
                    List<object> mailLists = new List<object>();
                    string SemMailBody1;
                    string SemMailSubject1 = string.Empty;
                    AdminMailQueueSchema MailSch = new AdminMailQueueSchema();
                    AdminMailQueueSchema MailSch1 = new AdminMailQueueSchema();
                    IBLEmployee mIBlEmployee = SetupBLFactory.GetEmployee();
                    IBLAdminMailQueue mIBlAdmin = (IBLAdminMailQueue)AdminBLFactory.GetAdminMailQueue();
                    Envelope mEnvelope = new Envelope();
                    int returnValue = 0;

                    // These four values select the mail body template: form id 1, module
                    // Personnel, sender type Employee and sub-tab SETUP_EMP_REFERENCES.
                    int formAppID = 1;
                    string subTab = "SETUP_EMP_REFERENCES";
                    string moduleName = "Personnel";
                    string from = "Employee";

                    IBLEmployee blEmployee = SetupBLFactory.GetEmployee();
                    // GetMaster is cast to DataSet, and its first table is read below. A DataSet
                    // with no tables makes Tables[0] throw, and the catch reports it.
                    DataSet emailContent = (DataSet)blEmployee.GetEmailBodyFOrmatByID(formAppID, moduleName, @from, subTab).GetMaster();

                    // The user's own copy is queued only when the UserContext email is neither
                    // null nor empty. Otherwise the list holds only the admin record.
                    if (!string.IsNullOrEmpty(CommonMethods.UserContext.EmployeeEmail))
                    {
                        // Only the first row's EB_BODY is used. With no rows, the fixed text in
                        // the else branch becomes the body.
                        if (emailContent.Tables[0].Rows.Count > 0)
                        {
                            SemMailBody1 = emailContent.Tables[0].Rows[0]["EB_BODY"].ToString();
                        }
                        else
                        {
                            SemMailBody1 = "Employee reference for employement";
                        }
                        SemMailSubject1 = "Status of change request ";
                        // Records are given status Pending and added to the list for the queue
                        // rather than sent from here. The entered-by field is the current user's
                        // id.
                        MailSch1.MailQueueStatus = "Pending";
                        MailSch1.MailQueueRecipent = CommonMethods.UserContext.EmployeeEmail;
                        MailSch1.MailQueueSubject = SemMailSubject1;
                        MailSch1.MailQueueBody = SemMailBody1;
                        MailSch1.MailQueueEnteredBy = CommonMethods.UserContext.UserID;
                        MailSch1.MailQueueFrom = CommonMethods.UserContext.EmployeeEmail;
                        mailLists.Add(MailSch1);
                    }

                    //Inserting Email in queue for HR Manager 
                    string AdminEmail = System.Configuration.ConfigurationManager.AppSettings["AdminEMail"];
                    // The admin copy repeats the same body choice from the same DataSet and is
                    // queued whether or not the user has an email. Its recipient comes from the
                    // AdminEMail app setting, which ConfigurationManager returns as null when the
                    // key is absent.
                    if (emailContent.Tables[0].Rows.Count > 0)
                    {
                        SemMailBody1 = emailContent.Tables[0].Rows[0]["EB_BODY"].ToString();
                    }
                    else
                    {
                        SemMailBody1 = "Employee reference for employement";
                    }
                    SemMailSubject1 = "Status of change request ";
                    MailSch.MailQueueStatus = "Pending";
                    MailSch.MailQueueRecipent = AdminEmail;
                    MailSch.MailQueueSubject = SemMailSubject1;
                    MailSch.MailQueueBody = SemMailBody1;
                    MailSch.MailQueueEnteredBy = CommonMethods.UserContext.UserID;
                    // The From field is the user's email for the admin copy too. When the user has
                    // no email, this field is null or empty.
                    MailSch.MailQueueFrom = CommonMethods.UserContext.EmployeeEmail;
                    mailLists.Add(MailSch);

                    // The list goes in through SetDetail, not SetMaster, and InsertMail is called
                    // on the employee business object. A return of 1 shows the sent message, which
                    // means the records were inserted into the queue.
                    mEnvelope.SetDetail(mailLists);
                    returnValue = mIBlEmployee.InsertMail(mEnvelope);

                    if (returnValue == 1)
                    {
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        Utilities.SetMessage(this.lblMessage, "Email Sent Successfully", MessageType.Success);
                    }

                }
                catch (Exception ex)
                {
                    // Any failure in building or inserting the mails sets the error icon. No
                    // record count is reported.
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    string exString = Utilities.GetExceptionMessage(ex.Message);
                    if (exString != null)
                        Utilities.SetMessage(this.lblMessage, exString, MessageType.Error);
                    else
                        Utilities.SetMessage(this.lblMessage, ex.Message, MessageType.Error);
                }
            }
            #endregion
        }
        #endregion

        #endregion

        #endregion

    }
}
