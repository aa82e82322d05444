/*
 * Handles the commands raised by the family-information grid of the employee page. EditEFI and
 * CancelEFI only switch one row between its read-only labels and its edit controls. UpdateEFI,
 * DeleteEFI and AddNew build an EmpFamilyInfoSchema, wrap it in an Envelope through SetMaster, and
 * pass it to the business object from SetupBLFactory.GetEmpFamInfo. Each of these three also
 * writes an HRMSSynlogSchema row whose action letter is E, D or A, keyed by txtCode.Text and the
 * family sequence number. Results are shown through imgsuccess/imgerror, lblMessage and a client
 * call to $.hideprogress().
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.UI;
using System.Web.UI.WebControls;

using Telerik.Web.UI;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.UX;
namespace TORSADEX.HR.HRIS.UX
{
    public partial class Employee : BaseClass
    {
        #region Employee Family Information Section
        // EmployeeFamilyInfo(string) stands twice in class Employee: the copy in ViewHR.aspx.cs is built.

        protected void GridFamily_ItemCommand(object source, GridCommandEventArgs e)
        {
            // Each command name is matched by exact, case-sensitive string comparison, so the
            // CommandName values on the grid's buttons must be spelled exactly as written here.
            if (e.CommandName.Equals("EditEFI")) //User Control for Editing
            {
                // In edit mode each grid column holds a Label for display and an editor control
                // for input, both found by ID inside the named column cell. A renamed ID in the
                // markup makes FindControl return null, and the first Visible assignment on it
                // then throws.
                var dataItem = (GridDataItem)e.Item;
                // The Action cell holds all four row buttons, and which pair is visible shows the
                // row's mode: Edit/Delete in read mode, Update/Cancel in edit mode.
                ImageButton UpdateLink = (ImageButton)dataItem["Action"].FindControl("lnkUpdateFEI");
                ImageButton CancelLink = (ImageButton)dataItem["Action"].FindControl("lnkCancelEFI");
                ImageButton EditLink = (ImageButton)dataItem["Action"].FindControl("lnkEditEFI");
                ImageButton DeleteLink = (ImageButton)dataItem["Action"].FindControl("lnkDeleteEFI");
                // The row's sequence number is kept in a label. UpdateEFI later reads its Text to
                // identify the record, so this label must stay in the row even while it is hidden.
                Label RefSeqNo = (Label)dataItem["EFI_SEQUENCENO"].FindControl("lblRefSeqNo");
                Label EFIName = (Label)dataItem["EFI_NAME"].FindControl("lblEFIName");
                RadTextBox EFINameEdit = (RadTextBox)dataItem["EFI_NAME"].FindControl("txtEditEFIName");
                Label EFIRla = (Label)dataItem["RLA_TITLE"].FindControl("lblEFIRla");
                RadComboBox EFIRlaEdit = (RadComboBox)dataItem["RLA_TITLE"].FindControl("ddlEditEFIRla");
                Label EFINextofKin = (Label)dataItem["EFI_NEXTOFKIN"].FindControl("lblNextofKin");
                CheckBox EFINextofKinEdit = (CheckBox)dataItem["EFI_NEXTOFKIN"].FindControl("chkEditNextOfKin");
                Label EFIBlg = (Label)dataItem["BLG_TITLE"].FindControl("lblEFIBlg");
                RadComboBox EFIBlgEdit = (RadComboBox)dataItem["BLG_TITLE"].FindControl("ddlEditBloodGroup");
                Label EFIAddr = (Label)dataItem["EFI_ADDRESS"].FindControl("lblEFIAddr");
                RadTextBox EFIAddrEdit = (RadTextBox)dataItem["EFI_ADDRESS"].FindControl("txtEditEFIAddr");
                Label EFIFax = (Label)dataItem["EFI_PHONE"].FindControl("lblEFIFax");
                RadTextBox EFIFaxEdit = (RadTextBox)dataItem["EFI_PHONE"].FindControl("txtEditEFIFaxno");
                Label EFIEmail = (Label)dataItem["EFI_EMAIL"].FindControl("lblEFIEmail");
                RadTextBox EFIEmailEdit = (RadTextBox)dataItem["EFI_EMAIL"].FindControl("txtEditEFIEmail");
                RadDatePicker DateOfBirthEdit = (RadDatePicker)dataItem["EFI_DOB"].FindControl("txtExpiryDateEdit");
                Label DateOFBirth = (Label)dataItem["EFI_DOB"].FindControl("lblExpiryDate");
                Label ISEmployeeChk = (Label)dataItem["EFI_ISemployee"].FindControl("lblISEmployeeChk");
                CheckBox ISEmployeeChkEdit = (CheckBox)dataItem["EFI_ISemployee"].FindControl("chkEditISEmployeeChk");
                Label empcode = (Label)dataItem["EMP_CODE"].FindControl("lblemployeecode");
                RadComboBox EFIempcode = (RadComboBox)dataItem["EMP_CODE"].FindControl("ddlEditemployeecode");
                Label EFIremark = (Label)dataItem["EFI_REMARKS"].FindControl("lblEmpEFIremark");
                RadTextBox EFIEmpremark = (RadTextBox)dataItem["EFI_REMARKS"].FindControl("txtEditEFIremark");
                // Going into edit mode hides every read-only label and the Edit/Delete buttons.
                // Only visibility changes here, and nothing is written to the database.
                EditLink.Visible = false;
                RefSeqNo.Visible = false;
                DeleteLink.Visible = false;
                EFIName.Visible = false;
                EFIRla.Visible = false;
                EFINextofKin.Visible = false;
                EFIBlg.Visible = false;
                EFIAddr.Visible = false;
                EFIFax.Visible = false;
                EFIEmail.Visible = false;
                EFIremark.Visible = false;
                DateOFBirth.Visible = false;
                EFIName.Visible = false;
                empcode.Visible = false;
                ISEmployeeChk.Visible = false;
                // This shows the Update/Cancel pair and one editor per column. The editors keep
                // whatever values the markup bound into them.
                UpdateLink.Visible = true;
                CancelLink.Visible = true;
                EFINameEdit.Visible = true;
                EFIRlaEdit.Visible = true;
                EFINextofKinEdit.Visible = true;
                EFIBlgEdit.Visible = true;
                EFIAddrEdit.Visible = true;
                EFIFaxEdit.Visible = true;
                EFIEmailEdit.Visible = true;
                EFIEmpremark.Visible = true;
                DateOfBirthEdit.Visible = true;
                EFIempcode.Visible = true;
                ISEmployeeChkEdit.Visible = true;

                // The page shows a progress indicator while the postback runs. This client script
                // block hides it again once the response arrives.
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
            // This is a separate if, not an else-if, so an EditEFI command also reaches the else
            // branch below. It passes through harmlessly because it matches none of the update,
            // delete or add names.
            if (e.CommandName.Equals("CancelEFI")) //User Control For Cancel Editing
            {
                // The same controls are located again, because each postback is a new request and
                // none of the references from the edit branch survive.
                var dataItem = (GridDataItem)e.Item;
                ImageButton UpdateLink = (ImageButton)dataItem["Action"].FindControl("lnkUpdateFEI");
                ImageButton CancelLink = (ImageButton)dataItem["Action"].FindControl("lnkCancelEFI");
                ImageButton EditLink = (ImageButton)dataItem["Action"].FindControl("lnkEditEFI");
                ImageButton DeleteLink = (ImageButton)dataItem["Action"].FindControl("lnkDeleteEFI");
                Label RefSeqNo = (Label)dataItem["EFI_SEQUENCENO"].FindControl("lblRefSeqNo");
                Label EFIName = (Label)dataItem["EFI_NAME"].FindControl("lblEFIName");
                RadTextBox EFINameEdit = (RadTextBox)dataItem["EFI_NAME"].FindControl("txtEditEFIName");
                Label EFIRla = (Label)dataItem["RLA_TITLE"].FindControl("lblEFIRla");
                RadComboBox EFIRlaEdit = (RadComboBox)dataItem["RLA_TITLE"].FindControl("ddlEditEFIRla");
                Label EFINextofKin = (Label)dataItem["EFI_NEXTOFKIN"].FindControl("lblNextofKin");
                CheckBox EFINextofKinEdit = (CheckBox)dataItem["EFI_NEXTOFKIN"].FindControl("chkEditNextOfKin");
                Label EFIBlg = (Label)dataItem["BLG_TITLE"].FindControl("lblEFIBlg");
                RadComboBox EFIBlgEdit = (RadComboBox)dataItem["BLG_TITLE"].FindControl("ddlEditBloodGroup");
                Label empcode = (Label)dataItem["EMP_CODE"].FindControl("lblemployeecode");
                RadComboBox EFIempcode = (RadComboBox)dataItem["EMP_CODE"].FindControl("ddlEditemployeecode");
                Label isempchk = (Label)dataItem["EFI_ISemployee"].FindControl("lblISEmployeeChk");
                CheckBox isEMPchkedit = (CheckBox)dataItem["EFI_ISemployee"].FindControl("chkEditISEmployeeChk");
                Label EFIAddr = (Label)dataItem["EFI_ADDRESS"].FindControl("lblEFIAddr");
                RadTextBox EFIAddrEdit = (RadTextBox)dataItem["EFI_ADDRESS"].FindControl("txtEditEFIAddr");
                Label EFIFax = (Label)dataItem["EFI_PHONE"].FindControl("lblEFIFax");
                RadTextBox EFIFaxEdit = (RadTextBox)dataItem["EFI_PHONE"].FindControl("txtEditEFIFaxno");
                Label EFIEmail = (Label)dataItem["EFI_EMAIL"].FindControl("lblEFIEmail");
                RadTextBox EFIEmailEdit = (RadTextBox)dataItem["EFI_EMAIL"].FindControl("txtEditEFIEmail");
                RadDatePicker DateOfBirthEdit = (RadDatePicker)dataItem["EFI_DOB"].FindControl("txtExpiryDateEdit");
                Label DateOFBirth = (Label)dataItem["EFI_DOB"].FindControl("lblExpiryDate");
                Label EFIremark = (Label)dataItem["EFI_REMARKS"].FindControl("lblEmpEFIremark");
                RadTextBox EFIEmpremark = (RadTextBox)dataItem["EFI_REMARKS"].FindControl("txtEditEFIremark");
                // Cancel reverses the edit switch: the labels and the Edit/Delete buttons come
                // back, and the editors plus Update/Cancel are hidden. Any typed changes are
                // discarded and no data call is made.
                EditLink.Visible = true;
                DeleteLink.Visible = true;
                EFIName.Visible = true;
                EFIRla.Visible = true;
                EFINextofKin.Visible = true;
                EFIBlg.Visible = true;
                EFIAddr.Visible = true;
                EFIFax.Visible = true;
                EFIEmail.Visible = true;
                EFIremark.Visible = true;
                DateOFBirth.Visible = true;
                isempchk.Visible = true;
                empcode.Visible = true;
                UpdateLink.Visible = false;
                CancelLink.Visible = false;
                EFINameEdit.Visible = false;
                EFIRlaEdit.Visible = false;
                EFINextofKinEdit.Visible = false;
                EFIBlgEdit.Visible = false;
                EFIAddrEdit.Visible = false;
                EFIFaxEdit.Visible = false;
                EFIEmailEdit.Visible = false;
                EFIEmpremark.Visible = false;
                DateOfBirthEdit.Visible = false;
                EFIempcode.Visible = false;
                isEMPchkedit.Visible = false;
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);

            }
            else
            {
                // Update reads the edited values from this row's editor controls and saves them
                // through the business layer. Only after that save returns 1 is a sync-log row
                // written.
                if (e.CommandName.Equals("UpdateEFI")) //User Control for Update Record
                {

                    // Both the labels and the editors are looked up so the row can be switched
                    // back to read mode after a successful save.
                    var dataItem = (GridDataItem)e.Item;
                    Label RefSeqNo = (Label)dataItem["EFI_SEQUENCENO"].FindControl("lblRefSeqNo");
                    Label EFIName = (Label)dataItem["EFI_NAME"].FindControl("lblEFIName");
                    RadTextBox EFINameEdit = (RadTextBox)dataItem["EFI_NAME"].FindControl("txtEditEFIName");
                    Label EFIRla = (Label)dataItem["RLA_TITLE"].FindControl("lblEFIRla");
                    RadComboBox EFIRlaEdit = (RadComboBox)dataItem["RLA_TITLE"].FindControl("ddlEditEFIRla");
                    Label EFINextofKin = (Label)dataItem["EFI_NEXTOFKIN"].FindControl("lblNextofKin");
                    CheckBox EFINextofKinEdit = (CheckBox)dataItem["EFI_NEXTOFKIN"].FindControl("chkEditNextOfKin");
                    Label ISEmployeeChk = (Label)dataItem["EFI_ISemployee"].FindControl("lblISEmployeeChk");
                    CheckBox ISEmployeeChkEdit = (CheckBox)dataItem["EFI_ISemployee"].FindControl("chkEditISEmployeeChk");
                    Label EFIBlg = (Label)dataItem["BLG_TITLE"].FindControl("lblEFIBlg");
                    RadComboBox EFIBlgEdit = (RadComboBox)dataItem["BLG_TITLE"].FindControl("ddlEditBloodGroup");
                    Label empcode = (Label)dataItem["EMP_CODE"].FindControl("lblemployeecode");
                    RadComboBox EFIempcode = (RadComboBox)dataItem["EMP_CODE"].FindControl("ddlEditemployeecode");
                    Label EFIAddr = (Label)dataItem["EFI_ADDRESS"].FindControl("lblEFIAddr");
                    RadTextBox EFIAddrEdit = (RadTextBox)dataItem["EFI_ADDRESS"].FindControl("txtEditEFIAddr");
                    Label EFIFax = (Label)dataItem["EFI_PHONE"].FindControl("lblEFIFax");
                    RadTextBox EFIFaxEdit = (RadTextBox)dataItem["EFI_PHONE"].FindControl("txtEditEFIFaxno");
                    Label EFIEmail = (Label)dataItem["EFI_EMAIL"].FindControl("lblEFIEmail");
                    RadTextBox EFIEmailEdit = (RadTextBox)dataItem["EFI_EMAIL"].FindControl("txtEditEFIEmail");
                    RadDatePicker DateOfBirthEdit = (RadDatePicker)dataItem["EFI_DOB"].FindControl("txtExpiryDateEdit");
                    Label DateOFBirth = (Label)dataItem["EFI_DOB"].FindControl("lblExpiryDate");
                    Label EFIremark = (Label)dataItem["EFI_REMARKS"].FindControl("lblEmpEFIremark");
                    RadTextBox EFIEmpremark = (RadTextBox)dataItem["EFI_REMARKS"].FindControl("txtEditEFIremark");
                    ImageButton EditLink = (ImageButton)dataItem["Action"].FindControl("lnkEditEFI");
                    ImageButton DeleteLink = (ImageButton)dataItem["Action"].FindControl("lnkDeleteEFI");
                    ImageButton UpdateLink = (ImageButton)dataItem["Action"].FindControl("lnkUpdateFEI");
                    ImageButton CancelLink = (ImageButton)dataItem["Action"].FindControl("lnkCancelEFI");
                    // Every failure inside this block goes to the catch below. That includes a
                    // non-numeric sequence label, a missing session user or an exception from a
                    // business call. The row then stays in edit mode.
                    try
                    {
                        // The schema object carries the record's values, and the Envelope is the
                        // container that Edit accepts. The schema is attached to the Envelope with
                        // SetMaster before the call.
                        IBLEmpFamilyInfo objSetupBL = SetupBLFactory.GetEmpFamInfo();
                        IEnvelope objEnvelope = new Envelope();
                        EmpFamilyInfoSchema objFamInfo = new EmpFamilyInfoSchema();
                        int iresult = 0;

                        // The owning employee is identified by lblEmp_Id. The sync log further
                        // down uses txtCode.Text instead, so these two page fields together link
                        // the family row to its employee.
                        objFamInfo.EmployeeID = lblEmp_Id.Text;
                        // Convert.ToInt32 throws a FormatException on empty or non-numeric text.
                        // For example, a label holding "3" gives sequence number 3.
                        objFamInfo.SequenceNumber = Convert.ToInt32(RefSeqNo.Text);
                        objFamInfo.EFIName = EFINameEdit.Text;
                        // For the combo boxes the SelectedValue is stored, not the displayed text.
                        objFamInfo.Relation = EFIRlaEdit.SelectedValue;
                        objFamInfo.Blood = EFIBlgEdit.SelectedValue;
                        objFamInfo.EFIEMPcode = EFIempcode.SelectedValue;
                        objFamInfo.Address = EFIAddrEdit.Text;
                        objFamInfo.Faxno = EFIFaxEdit.Text;
                        objFamInfo.EMAIL = EFIEmailEdit.Text;
                        objFamInfo.Remarks = EFIEmpremark.Text;
                        // The date of birth is assigned only when a date was picked. With no date
                        // selected, DateOfBirht keeps whatever value a new EmpFamilyInfoSchema
                        // starts with.
                        if (DateOfBirthEdit.SelectedDate.HasValue)
                            objFamInfo.DateOfBirht = Convert.ToDateTime(DateOfBirthEdit.SelectedDate);
                        // Each checkbox maps directly to a boolean field: checked gives true,
                        // unchecked gives false.
                        if (EFINextofKinEdit.Checked)
                            objFamInfo.NextofKin = true;
                        else
                            objFamInfo.NextofKin = false;
                        if (ISEmployeeChkEdit.Checked)
                            objFamInfo.ISEMPchk = true;
                        else
                            objFamInfo.ISEMPchk = false;
                        // SetMaster must be called before Edit, because Edit reads the record from
                        // the envelope.
                        objEnvelope.SetMaster(objFamInfo);
                        // A result of 1 is the only value treated as success. For any other value
                        // nothing changes on screen, no message is set and no hideprogress script
                        // is registered.
                        iresult = objSetupBL.Edit(objEnvelope);
                        if (iresult == 1)
                        {
                            // Once the save succeeds the row returns to read mode right away, even
                            // if the sync-log insert that follows does not return 1.
                            EditLink.Visible = true;
                            RefSeqNo.Visible = true;
                            DeleteLink.Visible = true;
                            EFIName.Visible = true;
                            EFIRla.Visible = true;
                            EFINextofKin.Visible = true;
                            EFIBlg.Visible = true;
                            EFIAddr.Visible = true;
                            EFIFax.Visible = true;
                            EFIEmail.Visible = true;
                            EFIremark.Visible = true;
                            DateOFBirth.Visible = true;
                            EFIName.Visible = true;
                            empcode.Visible = true;
                            ISEmployeeChk.Visible = true;
                            UpdateLink.Visible = false;
                            CancelLink.Visible = false;
                            EFINameEdit.Visible = false;
                            EFIRlaEdit.Visible = false;
                            EFINextofKinEdit.Visible = false;
                            EFIBlgEdit.Visible = false;
                            EFIAddrEdit.Visible = false;
                            EFIFaxEdit.Visible = false;
                            EFIEmailEdit.Visible = false;
                            EFIEmpremark.Visible = false;
                            DateOfBirthEdit.Visible = false;
                            EFIempcode.Visible = false;
                            ISEmployeeChkEdit.Visible = false;

                            // The sync-log row records which table changed and the key of the
                            // changed record. Table id comes from TableNames.SETUP_EMP_FAMILYINFO,
                            // and the key is the employee code plus the sequence number.
                            TORSADEX.HR.HRIS.SETUP.CORE.HRMSSynlogSchema objHRMSSynclog = new TORSADEX.HR.HRIS.SETUP.CORE.HRMSSynlogSchema();
                            // The id and the table id both come from CommonMethods lookups, which
                            // run at this point inside the try block.
                            objHRMSSynclog.HSL_Isyncid = CommonMethods.getMaxSyncID();
                            objHRMSSynclog.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.SETUP_EMP_FAMILYINFO.ToString());
                            // The session entry "User" is cast to a string dictionary and its
                            // "Name" value is read. A missing session or key throws, and the catch
                            // handles it.
                            objHRMSSynclog.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];
                            // Key part 1 is the employee code text box and key part 2 is the
                            // family sequence number. Parts 3 to 6 are left empty because this
                            // table is keyed by two values.
                            objHRMSSynclog.HSL_spkname1 = this.txtCode.Text;
                            objHRMSSynclog.HSL_spkname2 = objFamInfo.SequenceNumber.ToString();
                            objHRMSSynclog.HSL_spkname3 = string.Empty;
                            objHRMSSynclog.HSL_spkname4 = string.Empty;
                            objHRMSSynclog.HSL_spkname5 = string.Empty;
                            objHRMSSynclog.HSL_spkname6 = string.Empty;
                            // The action comes from SyncAction: E for this edit, D for delete and
                            // A for add.
                            objHRMSSynclog.HSL_saction = SyncAction.E.ToString();
                            objHRMSSynclog.HSL_syncTag = 0;
                            objHRMSSynclog.HSL_HRMSsyncTag = 0;
                            objHRMSSynclog.HSL_HRMSsyncMessage = string.Empty;
                            // The row is saved already verified ("Y") and approved (1), not
                            // rejected (0). Both sync tags start at 0 with an empty message.
                            objHRMSSynclog.HSL_Verify = "Y";
                            objHRMSSynclog.HSL_Approve = 1;
                            objHRMSSynclog.HSL_Reject = 0;
                            int Syncresult = 0;
                            // The log row is stored through its own business object, in its own
                            // envelope, separate from the family-info save.
                            IBLHRMSSynlog objHRMSSynclogBL = SetupBLFactory.GetHRMSSynclog();
                            IEnvelope oEnv = new Envelope();

                            oEnv.SetMaster(objHRMSSynclog);
                            // Like the family save, the log insert reports success by returning 1.
                            Syncresult = objHRMSSynclogBL.Insert(oEnv);

                            // The success message and the grid refresh appear only when both the
                            // family save and the log insert returned 1.
                            if (Syncresult == 1)
                            {
                                // EmployeeFamilyInfo is called with the current employee id before
                                // the row controls are reset.
                                EmployeeFamilyInfo(lblEmp_Id.Text);
                                EditLink.Visible = true;
                                RefSeqNo.Visible = true;
                                DeleteLink.Visible = true;
                                EFIName.Visible = true;
                                EFIRla.Visible = true;
                                EFINextofKin.Visible = true;
                                EFIBlg.Visible = true;
                                EFIAddr.Visible = true;
                                EFIFax.Visible = true;
                                EFIEmail.Visible = true;
                                EFIremark.Visible = true;
                                DateOFBirth.Visible = true;
                                EFIName.Visible = true;
                                empcode.Visible = true;
                                ISEmployeeChk.Visible = true;
                                UpdateLink.Visible = false;
                                CancelLink.Visible = false;
                                EFINameEdit.Visible = false;
                                EFIRlaEdit.Visible = false;
                                EFINextofKinEdit.Visible = false;
                                EFIBlgEdit.Visible = false;
                                EFIAddrEdit.Visible = false;
                                EFIFaxEdit.Visible = false;
                                EFIEmailEdit.Visible = false;
                                EFIEmpremark.Visible = false;
                                DateOfBirthEdit.Visible = false;
                                EFIempcode.Visible = false;
                                ISEmployeeChkEdit.Visible = false;
                                // The success and error images are set as a pair so that only one
                                // of them shows at a time.
                                imgsuccess.Visible = true;
                                imgerror.Visible = false;
                                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                                // Utilities.SetMessage writes the text to lblMessage in the style
                                // chosen by MessageType.
                                Utilities.SetMessage(lblMessage, "Record Updated Successfully", MessageType.Success);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // The catch flips the images to the error state and keeps the row in edit
                        // mode, so the user's entries stay on screen.
                        imgsuccess.Visible = false;
                        imgerror.Visible = true;
                        // GetExceptionMessage maps the raw exception text to a display message.
                        // When it returns null, the raw ex.Message is shown instead.
                        string strMessage = Utilities.GetExceptionMessage(ex.Message);
                        if (strMessage != null)
                            Utilities.SetMessage(lblMessage, strMessage, MessageType.Error);
                        else
                            Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);

                    }
                }
                else
                    if (e.CommandName.Equals("DeleteEFI")) //User Control for Remove Record
                    {
                        // Delete takes the record's key from the grid's DataKeyValues, not from
                        // labels, so the row does not need to be in edit mode.
                        int iresult = 0;
                        GridDataItem gItem;
                        string EmployeeID;
                        string SequenceNumber = null;

                        // The cast works because a delete command is raised from a data row.
                        gItem = (GridDataItem)e.Item;
                        // These two lookups run before the try block. A missing "EMP_ID" or
                        // "EFI_SEQUENCENO" data key, or a null value in one, throws here without
                        // reaching the catch below.
                        EmployeeID = gItem.OwnerTableView.DataKeyValues[gItem.ItemIndex]["EMP_ID"].ToString();
                        SequenceNumber = gItem.OwnerTableView.DataKeyValues[gItem.ItemIndex]["EFI_SEQUENCENO"].ToString();
                        IBLEmpFamilyInfo objSetupBL = SetupBLFactory.GetEmpFamInfo();
                        IEnvelope objEnvelope = new Envelope();
                        EmpFamilyInfoSchema objFamInfo = new EmpFamilyInfoSchema();
                        // The try covers the envelope setup, the sync-log insert, the optional
                        // temp-file removal and the Remove call.
                        try
                        {
                            objFamInfo.EmployeeID = EmployeeID;
                            // An empty key string skips the conversion, so SequenceNumber keeps
                            // the schema's starting value. That same value then appears in key
                            // part 2 of the log row.
                            if (SequenceNumber != string.Empty) objFamInfo.SequenceNumber = Convert.ToInt32(SequenceNumber);

                            // The envelope holds only the employee id and sequence number, which
                            // is all that Remove needs to find the record.
                            objEnvelope.SetMaster(objFamInfo);




                            // For a delete the sync-log row is written before the record is
                            // removed. Its keys are the employee code and the sequence number
                            // taken from the data keys.
                            TORSADEX.HR.HRIS.SETUP.CORE.HRMSSynlogSchema objHRMSSynclog = new TORSADEX.HR.HRIS.SETUP.CORE.HRMSSynlogSchema();
                            objHRMSSynclog.HSL_Isyncid = CommonMethods.getMaxSyncID();
                            objHRMSSynclog.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.SETUP_EMP_FAMILYINFO.ToString());
                            objHRMSSynclog.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];
                            objHRMSSynclog.HSL_spkname1 = this.txtCode.Text;
                            objHRMSSynclog.HSL_spkname2 = objFamInfo.SequenceNumber.ToString();
                            objHRMSSynclog.HSL_spkname3 = string.Empty;
                            objHRMSSynclog.HSL_spkname4 = string.Empty;
                            objHRMSSynclog.HSL_spkname5 = string.Empty;
                            objHRMSSynclog.HSL_spkname6 = string.Empty;
                            // D marks the log row as a delete.
                            objHRMSSynclog.HSL_saction = SyncAction.D.ToString();
                            objHRMSSynclog.HSL_syncTag = 0;
                            objHRMSSynclog.HSL_HRMSsyncTag = 0;
                            objHRMSSynclog.HSL_HRMSsyncMessage = string.Empty;
                            objHRMSSynclog.HSL_Verify = "Y";
                            objHRMSSynclog.HSL_Approve = 1;
                            objHRMSSynclog.HSL_Reject = 0;
                            int Syncresult = 0;
                            IBLHRMSSynlog objHRMSSynclogBL = SetupBLFactory.GetHRMSSynclog();
                            IEnvelope oEnv = new Envelope();

                            oEnv.SetMaster(objHRMSSynclog);
                            // Remove below runs whatever value this insert returns. Only an
                            // exception here stops the removal, by jumping to the catch.
                            Syncresult = objHRMSSynclogBL.Insert(oEnv);

                            // The per-employee text file is deleted only when the log insert
                            // returned 1.
                            if (Syncresult == 1)
                            {
                                // The path is the fixed folder c:\temp plus the employee id and
                                // ".txt". For example, employee id E17 gives c:\temp\E17.txt.
                                // Checking File.Exists first means a missing file is simply
                                // skipped.
                                if (File.Exists("c:\\temp\\" + objFamInfo.EmployeeID.ToString() + ".txt"))
                                {
                                    File.Delete("c:\\temp\\" + objFamInfo.EmployeeID.ToString() + ".txt");
                                }
                            }
                            // This is the actual removal through the same family-info business
                            // object, using the key envelope built above.
                            iresult = objSetupBL.Remove(objEnvelope);
                            // On a result of 1 the grid is refreshed and the success message
                            // shown. Any other result leaves the page as it was, with no message.
                            if (iresult == 1)
                            {
                                imgsuccess.Visible = true;
                                imgerror.Visible = false;
                                // EmployeeFamilyInfo is called with the current employee id, and
                                // then DataBind redraws GridFamily so the deleted row disappears
                                // from the screen.
                                EmployeeFamilyInfo(lblEmp_Id.Text);
                                GridFamily.DataBind();
                                Utilities.SetMessage(lblMessage, "Record Deleted Successfully", MessageType.Success);

                                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);

                            }
                        }
                        catch (Exception ex)
                        {
                            // On failure only the image pair and lblMessage are updated, using the
                            // same message mapping as the update path.
                            imgsuccess.Visible = false;
                            imgerror.Visible = true;
                            // When GetExceptionMessage returns null, the raw exception text is
                            // displayed.
                            string strMessage = Utilities.GetExceptionMessage(ex.Message);
                            if (strMessage != null)
                                Utilities.SetMessage(lblMessage, strMessage, MessageType.Error);
                            else
                                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                        }

                    }

                    else
                        if (e.CommandName.Equals("AddNew")) //User Control for Add Record
                        {

                            // AddNew reads a new record from the controls in the grid footer. It
                            // inserts the record, then writes an "A" sync-log row and a JSON file.
                            try
                            {
                                IBLEmpFamilyInfo objSetupBL = SetupBLFactory.GetEmpFamInfo();
                                IEnvelope objEnvelope = new Envelope();
                                EmpFamilyInfoSchema objFamInfo = new EmpFamilyInfoSchema();
                                int iresult = 0;
                                // The add controls live in the footer row, so e.Item is cast to
                                // GridFooterItem. The add command is expected to come from a
                                // footer button for this cast to succeed.
                                GridFooterItem item = (GridFooterItem)e.Item;

                                // The footer controls have their own IDs, different from the
                                // edit-row IDs, while being grouped under the same column names.
                                RadTextBox EFIname = (RadTextBox)item["EFI_NAME"].FindControl("txtAddEFIName");
                                RadComboBox EFIrla = (RadComboBox)item["RLA_TITLE"].FindControl("ddlAddEFIRla");
                                CheckBox EFINextOfKin = (CheckBox)item["EFI_NEXTOFKIN"].FindControl("chkAddNextOfKin");
                                RadComboBox EFIblg = (RadComboBox)item["BLG_TITLE"].FindControl("ddlAddBloodGroup");
                                RadTextBox EFIAddress = (RadTextBox)item["EFI_ADDRESS"].FindControl("txtAddEFIAddres");
                                RadTextBox EFIFaxno = (RadTextBox)item["EFI_PHONE"].FindControl("txtAddEFIFaxno");
                                RadTextBox EFIEmail = (RadTextBox)item["EFI_EMAIL"].FindControl("txtAddEFIEmail");
                                RadDatePicker EFIDOB = (RadDatePicker)item["EFI_DOB"].FindControl("txtExpiryDateAdd");
                                RadTextBox EFIRemarks = (RadTextBox)item["EFI_REMARKS"].FindControl("txtAddEFIremark");
                                CheckBox EFIS = (CheckBox)item["EFI_ISemployee"].FindControl("chkAddISEmployeeChk");
                                RadComboBox EFIempcode = (RadComboBox)item["EMP_CODE"].FindControl("ddlAddemployeecode");






                                // The new record belongs to the employee in lblEmp_Id, the same
                                // field the update path uses.
                                objFamInfo.EmployeeID = lblEmp_Id.Text;
                                // The sequence number is taken from the business layer for this
                                // employee before the insert. The same number is later written
                                // into key part 2 of the sync-log row.
                                objFamInfo.SequenceNumber = objSetupBL.GetNextEmployeeCustomOtherCardInfoBySeqNo(lblEmp_Id.Text);
                                objFamInfo.EFIName = EFIname.Text;
                                objFamInfo.Relation = EFIrla.SelectedValue;
                                objFamInfo.Blood = EFIblg.SelectedValue;
                                objFamInfo.Address = EFIAddress.Text;
                                objFamInfo.Faxno = EFIFaxno.Text;
                                objFamInfo.EMAIL = EFIEmail.Text;
                                objFamInfo.EFIEMPcode = EFIempcode.SelectedValue;
                                objFamInfo.Remarks = EFIRemarks.Text;
                                // As in the update path, the date of birth is set only when one
                                // was picked, and the two checkboxes map directly to booleans.
                                if (EFIDOB.SelectedDate.HasValue)
                                    objFamInfo.DateOfBirht = Convert.ToDateTime(EFIDOB.SelectedDate);
                                if (EFINextOfKin.Checked)
                                    objFamInfo.NextofKin = true;
                                else
                                    objFamInfo.NextofKin = false;
                                if (EFIS.Checked)
                                    objFamInfo.ISEMPchk = true;
                                else
                                {
                                    objFamInfo.ISEMPchk = false;
                                }

                                // The filled schema must be attached to the envelope with
                                // SetMaster before Insert is called.
                                objEnvelope.SetMaster(objFamInfo);
                                // Insert reports success by returning 1.
                                iresult = objSetupBL.Insert(objEnvelope);



                                // The grid refresh and the success message run only on a result of
                                // 1.
                                if (iresult == 1)
                                {
                                    // EmployeeFamilyInfo is called and then GridFamily is bound
                                    // again, so the new row appears and the footer redraws.
                                    EmployeeFamilyInfo(lblEmp_Id.Text);
                                    GridFamily.DataBind();



                                    imgsuccess.Visible = true;
                                    imgerror.Visible = false;
                                    Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Success);

                                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                                }
                                // The sync-log row is built after the insert whatever iresult was.
                                // Only an exception from Insert stops this step, by jumping to the
                                // catch.
                                TORSADEX.HR.HRIS.SETUP.CORE.HRMSSynlogSchema objHRMSSynclog = new TORSADEX.HR.HRIS.SETUP.CORE.HRMSSynlogSchema();
                                objHRMSSynclog.HSL_Isyncid = CommonMethods.getMaxSyncID();
                                objHRMSSynclog.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.SETUP_EMP_FAMILYINFO.ToString());
                                objHRMSSynclog.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];
                                objHRMSSynclog.HSL_spkname1 = this.txtCode.Text;
                                objHRMSSynclog.HSL_spkname2 = objFamInfo.SequenceNumber.ToString();
                                objHRMSSynclog.HSL_spkname3 = string.Empty;
                                objHRMSSynclog.HSL_spkname4 = string.Empty;
                                objHRMSSynclog.HSL_spkname5 = string.Empty;
                                objHRMSSynclog.HSL_spkname6 = string.Empty;
                                // A marks the log row as an add. Its key is the employee code plus
                                // the sequence number fetched before the insert.
                                objHRMSSynclog.HSL_saction = SyncAction.A.ToString();
                                objHRMSSynclog.HSL_syncTag = 0;
                                objHRMSSynclog.HSL_HRMSsyncTag = 0;
                                objHRMSSynclog.HSL_HRMSsyncMessage = string.Empty;
                                objHRMSSynclog.HSL_Verify = "Y";
                                objHRMSSynclog.HSL_Approve = 1;
                                objHRMSSynclog.HSL_Reject = 0;
                                int Syncresult = 0;
                                IBLHRMSSynlog objHRMSSynclogBL = SetupBLFactory.GetHRMSSynclog();
                                IEnvelope oEnv = new Envelope();

                                oEnv.SetMaster(objHRMSSynclog);
                                // The log row goes through the same sync-log business object as in
                                // the update and delete paths.
                                Syncresult = objHRMSSynclogBL.Insert(oEnv);

                                // When the log insert returns 1, the family record is serialized
                                // with JavaScriptSerializer and written to a text file under
                                // ~/Docs whose name includes the employee id.
                                if (Syncresult == 1)
                                {
                                    JavaScriptSerializer serializer = new JavaScriptSerializer();
                                    json = serializer.Serialize(objFamInfo);
                                    string a = json.ToString();
                                    Console.WriteLine("Original text:", a);

                                    string[] words = a.Split('}');
                                    Console.WriteLine("words in text:", words.LongLength);

                                    string dt = System.DateTime.Now.ToString("MM-dd-yyyy.HH-mm-ss");


                                    string sFileName = Server.MapPath("~/Docs/JsonFile2" + objFamInfo.EmployeeID.ToString() + ".txt");
                                    Response.Write(new System.Web.Configuration.ScriptingJsonSerializationSection().MaxJsonLength);
                                    StreamWriter sw = new StreamWriter(sFileName);
                                    if (!File.Exists(sFileName))
                                    {
                                        File.Create(sFileName + dt);
                                        sw.WriteLine(words);
                                    }
                                    else
                                        if (File.Exists(sFileName))
                                        {
                                            foreach (string word in words)
                                            {
                                                sw.WriteLine(word);
                                                break;
                                            }
                                            sw.Close();
                                        }
                                }
                            }
                            catch (Exception ex)
                            {
                                // Any exception in the add path, whether from the insert, the log
                                // or the file writing, ends here with the error image and message.
                                imgsuccess.Visible = false;
                                imgerror.Visible = true;
                                // GetExceptionMessage gets the exception text, and when it returns
                                // null the raw message is shown instead.
                                string strMessage = Utilities.GetExceptionMessage(ex.Message.ToString());
                                if (strMessage != null)
                                    Utilities.SetMessage(lblMessage, strMessage, MessageType.Error);
                                else
                                    Utilities.SetMessage(lblMessage, ex.Message.ToString(), MessageType.Error);
                                // The progress indicator is closed on this failure path as well,
                                // so the page does not stay in its busy state.
                                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                            }


                        }
            }
        }
        #endregion
    }
}
