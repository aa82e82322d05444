/*
 * Handles the row commands of the qualification grid for one employee. EditQual and CancelQual
 * only swap a row between read-only labels and edit controls. UpdateQual, DeleteQual and AddNew
 * build an EmployeeQualificationSchema from row or footer controls and send it in an Envelope to
 * the IBLEmployee object that SetupBLFactory returns. When that call returns 1, the grid is
 * rebound and a one-line summary of its rows is built. The summary and an HRMSSynlogSchema entry
 * then go through EditEmployeeQualification. All three writing commands read lblEmp_Id, txtCode,
 * EmpId and the session's User dictionary, and report through lblMessage, imgsuccess and imgerror.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using Telerik.Web.UI;

using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;

using System.Text;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class SkillInfo : BaseClass
    {
        #region "Variables"
            #region TextBox       
        // The controls of this piece (txtCode, lblMessage, lblEmp_Id, imgerror, imgsuccess, EmpId, RadGridQaul) are declared in SkillInfo.aspx.cs.
            #endregion

            #region Label
            #endregion

            #region Images
            #endregion

            #region Hidden Fields
            #endregion

            #region Telerik WebControls
            #endregion  
        #endregion

        #region Events         

        #region RadGridQaulification_ItemCommand
        protected void RadGridQaul_ItemCommand(object source, GridCommandEventArgs e)
        {
            // Telerik raises this for every command button in RadGridQaul. e.CommandName names the
            // button's command and e.Item is the row or footer holding it. The EditQual test
            // stands alone, while the CancelQual test below is paired with an else that holds the
            // other three commands. An EditQual command therefore still enters that else but
            // matches none of its names. Names are compared case-sensitively with Equals.
            if (e.CommandName.Equals("EditQual"))
            {
                // The cast assumes a data row, and none of the control lookups below checks for
                // null, so a row lacking any of these IDs throws here with no try around it.
                GridDataItem item = (GridDataItem)e.Item;
                ImageButton ImgBtnSave = (ImageButton)item["Action"].FindControl("lnkUpdateQual");
                ImageButton ImgBtnCancel = (ImageButton)item["Action"].FindControl("lnkCancelQual");
                ImageButton ImgEdit = (ImageButton)item["Action"].FindControl("lnkEditQual");
                ImageButton ImgDelete = (ImageButton)item["Action"].FindControl("lnkDeleteQual");
                Label lblQualSeqNo = (Label)item["EQL_SEQUENCENO"].FindControl("lblQualSeqNo");
                Label lblQualification = (Label)item["QLF_TITLE"].FindControl("lblQualification");
                RadComboBox ddlQualification = (RadComboBox)item["QLF_TITLE"].FindControl("ddlEditQualification");
                Label lblInstitute = (Label)item["IST_NAME"].FindControl("lblInstitute");
                RadComboBox ddlInstitute = (RadComboBox)item["IST_NAME"].FindControl("ddlEditInstitute");
                RadTextBox txtQualificationMajor = (RadTextBox)item["EQL_MAJOR"].FindControl("txtEditQualificationMajor");
                Label lblQualificationMajor = (Label)item["EQL_MAJOR"].FindControl("lblQualificationMajor");
                RadTextBox txtQualificationMinor = (RadTextBox)item["EQL_MINOR"].FindControl("txtEditQualificationMinor");
                Label lblQualificationMinor = (Label)item["EQL_MINOR"].FindControl("lblQualificationMinor");
                RadNumericTextBox txtQualificationPassOut = (RadNumericTextBox)item["EQL_PASSOUT"].FindControl("txtEditQualificationPassOut");
                Label lblQualificationPassOut = (Label)item["EQL_PASSOUT"].FindControl("lblQualificationPassOut");
                RadTextBox txtQualificationResult = (RadTextBox)item["EQL_RESULT"].FindControl("txtEditQualificationResult");
                Label lblQualificationResult = (Label)item["EQL_RESULT"].FindControl("lblQualificationResult");
                RadTextBox txtQualificationRemarks = (RadTextBox)item["EQL_REMARKS"].FindControl("txtEditQualificationRemarks");
                Label lblQualificationRemarks = (Label)item["EQL_REMARKS"].FindControl("lblQualificationRemarks");
                // Edit mode is shown purely by visibility. The Edit and Delete buttons and every
                // read-only label are hidden, and the Save and Cancel buttons, combo boxes and
                // text boxes take their place in the same cells. Nothing is loaded or saved here,
                // so the edit controls keep whatever values they already hold.
                ImgEdit.Visible = false;
                ImgDelete.Visible = false;
                lblQualification.Visible = false;
                lblInstitute.Visible = false;
                lblQualificationMajor.Visible = false;
                lblQualificationMinor.Visible = false;
                lblQualificationPassOut.Visible = false;
                lblQualificationResult.Visible = false;
                lblQualificationRemarks.Visible = false;
                ImgBtnSave.Visible = true;
                ImgBtnCancel.Visible = true;
                ddlQualification.Visible = true;
                ddlInstitute.Visible = true;
                txtQualificationMajor.Visible = true;
                txtQualificationMinor.Visible = true;
                txtQualificationPassOut.Visible = true;
                txtQualificationResult.Visible = true;
                txtQualificationRemarks.Visible = true;
                // With addScriptTags set to true, the call is wrapped in a script tag sent with
                // the response, so the client-side $.hideprogress() runs when the page comes back.
                // Within one request, a second registration with the same type and
                // closeRemoveToolTip key is ignored.
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
            // Cancel mirrors EditQual control for control. Text typed into the edit controls is
            // not copied to the labels, so the row shows exactly what it showed before editing.
            if (e.CommandName.Equals("CancelQual"))
            {
                GridDataItem item = (GridDataItem)e.Item;
                ImageButton ImgBtnSave = (ImageButton)item["Action"].FindControl("lnkUpdateQual");
                ImageButton ImgBtnCancel = (ImageButton)item["Action"].FindControl("lnkCancelQual");
                ImageButton ImgEdit = (ImageButton)item["Action"].FindControl("lnkEditQual");
                ImageButton ImgDelete = (ImageButton)item["Action"].FindControl("lnkDeleteQual");
                Label lblQualSeqNo = (Label)item["EQL_SEQUENCENO"].FindControl("lblQualSeqNo");
                Label lblQualification = (Label)item["QLF_TITLE"].FindControl("lblQualification");
                RadComboBox ddlQualification = (RadComboBox)item["QLF_TITLE"].FindControl("ddlEditQualification");
                Label lblInstitute = (Label)item["IST_NAME"].FindControl("lblInstitute");
                RadComboBox ddlInstitute = (RadComboBox)item["IST_NAME"].FindControl("ddlEditInstitute");
                RadTextBox txtQualificationMajor = (RadTextBox)item["EQL_MAJOR"].FindControl("txtEditQualificationMajor");
                Label lblQualificationMajor = (Label)item["EQL_MAJOR"].FindControl("lblQualificationMajor");
                RadTextBox txtQualificationMinor = (RadTextBox)item["EQL_MINOR"].FindControl("txtEditQualificationMinor");
                Label lblQualificationMinor = (Label)item["EQL_MINOR"].FindControl("lblQualificationMinor");
                RadNumericTextBox txtQualificationPassOut = (RadNumericTextBox)item["EQL_PASSOUT"].FindControl("txtEditQualificationPassOut");
                Label lblQualificationPassOut = (Label)item["EQL_PASSOUT"].FindControl("lblQualificationPassOut");
                RadTextBox txtQualificationResult = (RadTextBox)item["EQL_RESULT"].FindControl("txtEditQualificationResult");
                Label lblQualificationResult = (Label)item["EQL_RESULT"].FindControl("lblQualificationResult");
                RadTextBox txtQualificationRemarks = (RadTextBox)item["EQL_REMARKS"].FindControl("txtEditQualificationRemarks");
                Label lblQualificationRemarks = (Label)item["EQL_REMARKS"].FindControl("lblQualificationRemarks");

                // Each Visible flag here is the inverse of the one EditQual sets, so a row can
                // switch back and forth any number of times without calling the business layer.
                ImgEdit.Visible = true;
                ImgDelete.Visible = true;
                lblQualification.Visible = true;
                lblInstitute.Visible = true;
                lblQualificationMajor.Visible = true;
                lblQualificationMinor.Visible = true;
                lblQualificationPassOut.Visible = true;
                lblQualificationResult.Visible = true;
                lblQualificationRemarks.Visible = true;
                ImgBtnSave.Visible = false;
                ImgBtnCancel.Visible = false;
                ddlQualification.Visible = false;
                ddlInstitute.Visible = false;
                txtQualificationMajor.Visible = false;
                txtQualificationMinor.Visible = false;
                txtQualificationPassOut.Visible = false;
                txtQualificationResult.Visible = false;
                txtQualificationRemarks.Visible = false;

                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
            else
            {
                #region UpdateQual
                // Update replaces the qualification identified by the page's employee id and the
                // row's sequence number with the values in the row's edit controls. The labels
                // keep their old text until the grid is rebound after a successful save.
                if (e.CommandName.Equals("UpdateQual"))
                {
                    GridDataItem item = (GridDataItem)e.Item;
                    ImageButton ImgBtnSave = (ImageButton)item["Action"].FindControl("lnkUpdateQual");
                    ImageButton ImgBtnCancel = (ImageButton)item["Action"].FindControl("lnkCancelQual");
                    ImageButton ImgEdit = (ImageButton)item["Action"].FindControl("lnkEditQual");
                    ImageButton ImgDelete = (ImageButton)item["Action"].FindControl("lnkDeleteQual");
                    Label lblQualSeqNo = (Label)item["EQL_SEQUENCENO"].FindControl("lblQualSeqNo");
                    Label lblQualification = (Label)item["QLF_TITLE"].FindControl("lblQualification");
                    RadComboBox ddlQualification = (RadComboBox)item["QLF_TITLE"].FindControl("ddlEditQualification");
                    Label lblInstitute = (Label)item["IST_NAME"].FindControl("lblInstitute");
                    RadComboBox ddlInstitute = (RadComboBox)item["IST_NAME"].FindControl("ddlEditInstitute");
                    RadTextBox txtQualificationMajor = (RadTextBox)item["EQL_MAJOR"].FindControl("txtEditQualificationMajor");
                    RadTextBox txtQualificationMinor = (RadTextBox)item["EQL_MINOR"].FindControl("txtEditQualificationMinor");
                    RadNumericTextBox txtQualificationPassOut = (RadNumericTextBox)item["EQL_PASSOUT"].FindControl("txtEditQualificationPassOut");
                    RadTextBox txtQualificationResult = (RadTextBox)item["EQL_RESULT"].FindControl("txtEditQualificationResult");
                    RadTextBox txtQualificationRemarks = (RadTextBox)item["EQL_REMARKS"].FindControl("txtEditQualificationRemarks");
                    // Building the schema, saving, rebinding and syncing all sit inside this try.
                    // A bad sequence number, a failing business call or a missing session entry
                    // all end as an error in lblMessage.
                    try
                    {
                        List<object> list = new List<object>();
                        IBLEmployee oIBLEmployee = SetupBLFactory.GetEmployee();
                        IEnvelope oEnvelope = new Envelope();
                        EmployeeQualificationSchema objEmployeeSkillSchema = new EmployeeQualificationSchema();
                        int isUpdate = 0;
                        int isUpdateHRMS = 0;
                        // The employee comes from lblEmp_Id on the page, not from the row's data
                        // keys as in DeleteQual.
                        objEmployeeSkillSchema.EmployeeID = lblEmp_Id.Text;
                        // Convert.ToInt32 throws a FormatException for an empty or non-numeric
                        // label, and the catch below reports it.
                        objEmployeeSkillSchema.SequenceNumber = Convert.ToInt32(lblQualSeqNo.Text);
                        // Index 0 is treated as no choice. Leaving the combo on its first entry,
                        // or with nothing selected (index -1), leaves QualificationId at the new
                        // schema's default.
                        if(ddlQualification.SelectedIndex > 0)
                        objEmployeeSkillSchema.QualificationId = ddlQualification.SelectedValue;
                        objEmployeeSkillSchema.MajorDiscipline = txtQualificationMajor.Text;
                        objEmployeeSkillSchema.MinorDiscipline = txtQualificationMinor.Text;
                        // The institute follows the same index-0 rule as the qualification, so the
                        // two can be left unset independently.
                        if(ddlInstitute.SelectedIndex > 0)
                        objEmployeeSkillSchema.InstituteID = ddlInstitute.SelectedValue;
                        objEmployeeSkillSchema.Result = txtQualificationResult.Text;
                        objEmployeeSkillSchema.QualificationRemarks = txtQualificationRemarks.Text;
                        // PassoutYear is only set when the box has text; otherwise it keeps the
                        // schema's default. The text must parse as a whole number: 2015 becomes
                        // 2015, while text with a decimal part throws and lands in the catch.
                        if (txtQualificationPassOut.Text != string.Empty) objEmployeeSkillSchema.PassoutYear = Convert.ToInt32(txtQualificationPassOut.Text);
                        // Every save made through this grid is tagged with the ActionTag Approve,
                        // both here and in AddNew.
                        objEmployeeSkillSchema.ActionTag = Convert.ToString("Approve");
                        // The schema becomes the envelope's master object. The same envelope is
                        // reused for the sync call below, which adds a detail list beside it.
                        oEnvelope.SetMaster(objEmployeeSkillSchema);

                        // Only a return value of 1 counts as success. Any other value skips the
                        // refresh and the sync, and leaves lblMessage and the images as they were.
                        isUpdate = oIBLEmployee.EditQualification(oEnvelope);
                        if (isUpdate == 1)
                        {                            
                            // EmployeeQualification is called with the page's employee id and the
                            // grid is rebound before the summary is built. The loop below
                            // therefore reads RadGridQaul.Items as they stand after DataBind, not
                            // the edit controls.
                            EmployeeQualification(lblEmp_Id.Text);
                            RadGridQaul.DataBind();                            
                            // With no rows after the rebind, the sync is skipped and isUpdateHRMS
                            // stays 0, so no success message appears even though the update
                            // returned 1.
                            if (RadGridQaul.Items.Count > 0)
                            {
                                // The EmployeeSchema carries the employee code from txtCode, the
                                // id from the EmpId hidden field and a one-line summary of every
                                // qualification shown in the grid.
                                EmployeeSchema objEmployeeSchema = new EmployeeSchema();
                                StringBuilder sb = new StringBuilder();

                                objEmployeeSchema.Code = txtCode.Text;
                                objEmployeeSchema.ID = EmpId.Value;                                
                                // Each row appends its trimmed title and pass-out label text as
                                // Title(Year) followed by space, comma, space. For example, rows
                                // BSc 2010 and MSc 2012 give "BSc(2010) , MSc(2012) , " before
                                // trimming.
                                for (int rowCounter = 0; rowCounter < RadGridQaul.Items.Count; rowCounter++)
                                {
                                    Label lblQu = (Label)RadGridQaul.Items[rowCounter].FindControl("lblQualification");
                                    Label lblMonth = (Label)RadGridQaul.Items[rowCounter].FindControl("lblQualificationPassOut");
                                    sb.Append(lblQu.Text.Trim() + "(" + lblMonth.Text.Trim() + ") , ");
                                }
                                // Each row adds at least five characters, so this test holds
                                // whenever the grid has a row. Remove(Length - 3, 2) drops the
                                // space and comma of the last separator but keeps its final space.
                                // In the 24-character example, positions 21 and 22 go, leaving
                                // "BSc(2010) , MSc(2012) " with one trailing space.
                                if (sb.Length > 3)
                                {
                                    sb = sb.Remove(sb.Length - 3, 2);
                                    objEmployeeSchema.Qualification = sb.ToString();
                                }
                                // HSL_Isyncid comes from CommonMethods.getMaxSyncID. HSL_Itable_id
                                // comes from looking up the table id for the
                                // SETUP_EMP_QUALIFICATION name.
                                HRMSSynlogSchema objHRMSSynlogSchemaQual = new HRMSSynlogSchema();
                                objHRMSSynlogSchemaQual.HSL_Isyncid = CommonMethods.getMaxSyncID();
                                objHRMSSynlogSchemaQual.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.SETUP_EMP_QUALIFICATION.ToString());
                                // The user's name is read from the session's User dictionary. A
                                // missing session entry throws a NullReferenceException and a
                                // missing Name key throws a KeyNotFoundException, and the catch
                                // reports both.
                                objHRMSSynlogSchemaQual.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"].ToString();
                                // HSL_spkname1 gets the employee code only when txtCode is not
                                // empty; otherwise it keeps the schema's default. Names two to six
                                // are always set to empty strings.
                                if (objEmployeeSchema.Code != string.Empty) objHRMSSynlogSchemaQual.HSL_spkname1 = objEmployeeSchema.Code;
                                objHRMSSynlogSchemaQual.HSL_spkname2 = string.Empty;
                                objHRMSSynlogSchemaQual.HSL_spkname3 = string.Empty;
                                objHRMSSynlogSchemaQual.HSL_spkname4 = string.Empty;
                                objHRMSSynlogSchemaQual.HSL_spkname5 = string.Empty;
                                objHRMSSynlogSchemaQual.HSL_spkname6 = string.Empty;
                                // The entry uses SyncAction.E, is approved (HSL_Approve 1,
                                // HSL_Reject 0) and verified as Y, and has both sync tags at 0 and
                                // an empty message. AddNew and DeleteQual set exactly the same
                                // values.
                                objHRMSSynlogSchemaQual.HSL_saction = SyncAction.E.ToString();
                                objHRMSSynlogSchemaQual.HSL_syncTag = 0;
                                objHRMSSynlogSchemaQual.HSL_HRMSsyncTag = 0;
                                objHRMSSynlogSchemaQual.HSL_HRMSsyncMessage = string.Empty;
                                objHRMSSynlogSchemaQual.HSL_Verify = "Y";
                                objHRMSSynlogSchemaQual.HSL_Approve = 1;
                                objHRMSSynlogSchemaQual.HSL_Reject = 0;
                                // The detail list holds the EmployeeSchema first and the sync
                                // entry second. It sits on the envelope beside the qualification
                                // schema already set as master.
                                list.Add(objEmployeeSchema);
                                list.Add(objHRMSSynlogSchemaQual);
                                oEnvelope.SetDetail(list);                                
                                // EditEmployeeQualification receives the whole envelope. Its int
                                // result alone decides whether the success message appears.
                                isUpdateHRMS = oIBLEmployee.EditEmployeeQualification(oEnvelope);
                            }
                            // The success image, message and progress-hiding script are set only
                            // on this path, and imgerror is hidden so an earlier error image does
                            // not linger.
                            if (isUpdateHRMS == 1)
                            {
                                imgsuccess.Visible = true;
                                imgerror.Visible = false;
                                Utilities.SetMessage(lblMessage, "Record Updated Successfully", MessageType.Success);                                
                                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                            }
                        }
                    }                    
                    catch (Exception ex)
                    {
                        // Any exception from building, saving, rebinding or syncing lands here.
                        // Utilities.GetExceptionMessage is given the raw message; its result is
                        // shown when it is not null, and the raw message is shown otherwise.
                        imgsuccess.Visible = false;
                        imgerror.Visible = true;
                        string EmployeeErr = Utilities.GetExceptionMessage(ex.Message);
                        if (EmployeeErr != null)
                            Utilities.SetMessage(lblMessage, EmployeeErr, MessageType.Error);
                        else
                            Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }
                else
                if (e.CommandName.Equals("DeleteQual"))
                {
                    // Delete takes the record's identity from this row's data keys, not from its
                    // labels, so RadGridQaul must include EMP_ID and EQL_SEQUENCENO in its data
                    // key names. These lookups run before the try, so the catch below does not
                    // cover a missing key.
                    Telerik.Web.UI.GridDataItem item = (Telerik.Web.UI.GridDataItem)e.Item;
                    string EmpID = item.OwnerTableView.DataKeyValues[item.ItemIndex]["EMP_ID"].ToString();
                    string EQLSequenceNo = item.OwnerTableView.DataKeyValues[item.ItemIndex]["EQL_SEQUENCENO"].ToString();
                    // isDelHRMS stays 0 unless the sync call below runs and returns 1, which is
                    // the only case that reports success.
                    int isDelHRMS = 0;

                    IBLEmployee oIBLEmployee = SetupBLFactory.GetEmployee();
                    IEnvelope oEnvelope = new Envelope();
                    EmployeeQualificationSchema objEmployeeSkillSchema = new EmployeeQualificationSchema();

                    try
                    {
                        objEmployeeSkillSchema.EmployeeID = EmpID;
                        // An empty sequence key leaves SequenceNumber at its default instead of
                        // throwing.
                        if (EQLSequenceNo != string.Empty) objEmployeeSkillSchema.SequenceNumber = Convert.ToInt32(EQLSequenceNo);
                        oEnvelope.SetMaster(objEmployeeSkillSchema);
                        // RemoveQualification is given only the master schema. Any result other
                        // than 1 ends the command with no message.
                        int isDelete = oIBLEmployee.RemoveQualification(oEnvelope);

                        if (isDelete == 1)
                        {                            
                            // The refresh and the summary use lblEmp_Id, not the EmpID data key,
                            // and follow the same steps as after an update.
                            EmployeeQualification(lblEmp_Id.Text);
                            RadGridQaul.DataBind();
                            // Deleting the last qualification leaves the grid empty, so the sync
                            // is skipped and no success message is shown.
                            if (RadGridQaul.Items.Count > 0)
                            {
                                List<object> list = new List<object>();
                                EmployeeSchema objEmployeeSchema = new EmployeeSchema();
                                StringBuilder sb = new StringBuilder();

                                objEmployeeSchema.Code = txtCode.Text;
                                objEmployeeSchema.ID = EmpId.Value;                                
                                for (int rowCounter = 0; rowCounter < RadGridQaul.Items.Count; rowCounter++)
                                {
                                    Label lblQu = (Label)RadGridQaul.Items[rowCounter].FindControl("lblQualification");
                                    Label lblMonth = (Label)RadGridQaul.Items[rowCounter].FindControl("lblQualificationPassOut");
                                    // This uses the same Title(Year) format and the same
                                    // trailing-separator trim as UpdateQual, but over the rows
                                    // left after the removal.
                                    sb.Append(lblQu.Text.Trim() + "(" + lblMonth.Text.Trim() + ") , ");
                                }
                                if (sb.Length > 3)
                                {
                                    sb = sb.Remove(sb.Length - 3, 2);
                                    objEmployeeSchema.Qualification = sb.ToString();
                                }
                                HRMSSynlogSchema objHRMSSynlogSchemaQual = new HRMSSynlogSchema();
                                objHRMSSynlogSchemaQual.HSL_Isyncid = CommonMethods.getMaxSyncID();
                                objHRMSSynlogSchemaQual.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.SETUP_EMP_QUALIFICATION.ToString());
                                objHRMSSynlogSchemaQual.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"].ToString();
                                if (objEmployeeSchema.Code != string.Empty) objHRMSSynlogSchemaQual.HSL_spkname1 = objEmployeeSchema.Code;
                                objHRMSSynlogSchemaQual.HSL_spkname2 = string.Empty;
                                objHRMSSynlogSchemaQual.HSL_spkname3 = string.Empty;
                                objHRMSSynlogSchemaQual.HSL_spkname4 = string.Empty;
                                objHRMSSynlogSchemaQual.HSL_spkname5 = string.Empty;
                                objHRMSSynlogSchemaQual.HSL_spkname6 = string.Empty;
                                // Delete sends the same SyncAction.E entry as update and add; only
                                // the shorter summary in the EmployeeSchema differs.
                                objHRMSSynlogSchemaQual.HSL_saction = SyncAction.E.ToString();
                                objHRMSSynlogSchemaQual.HSL_syncTag = 0;
                                objHRMSSynlogSchemaQual.HSL_HRMSsyncTag = 0;
                                objHRMSSynlogSchemaQual.HSL_HRMSsyncMessage = string.Empty;
                                objHRMSSynlogSchemaQual.HSL_Verify = "Y";
                                objHRMSSynlogSchemaQual.HSL_Approve = 1;
                                objHRMSSynlogSchemaQual.HSL_Reject = 0;
                                list.Add(objEmployeeSchema);
                                list.Add(objHRMSSynlogSchemaQual);
                                oEnvelope.SetDetail(list);
                                isDelHRMS = oIBLEmployee.EditEmployeeQualification(oEnvelope);
                            }
                            // Success is reported only when both the removal and the sync returned
                            // 1.
                            if (isDelHRMS == 1)
                            {
                                imgsuccess.Visible = true;
                                imgerror.Visible = false;
                                Utilities.SetMessage(lblMessage, "Record Deleted Successfully", MessageType.Success);
                                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        imgsuccess.Visible = false;
                        imgerror.Visible = true;
                        string EmployeeErr = Utilities.GetExceptionMessage(ex.Message);
                        if (EmployeeErr != null)
                            Utilities.SetMessage(lblMessage, EmployeeErr, MessageType.Error);
                        else
                            Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }
                else
                if (e.CommandName.Equals("AddNew"))
                {
                    // AddNew is raised from the grid footer, which holds its own set of Add
                    // controls. Unlike DeleteQual's key lookups, these footer lookups sit inside
                    // the try, so a missing control is reported as an error message.
                    try
                    {
                        IBLEmployee oIBLEmployee = SetupBLFactory.GetEmployee();
                        IEnvelope oEnvelope = new Envelope();
                        EmployeeQualificationSchema objEmployeeSkillSchema = new EmployeeQualificationSchema();
                        int isInserted = 0;
                        int isUpdateHRMS = 0;

                        // A footer item is indexed by column unique name like a data row, so each
                        // Add control is found in the cell of the column it fills.
                        GridFooterItem item = (GridFooterItem)e.Item;
                        RadComboBox ddlQualification = (RadComboBox)item["QLF_TITLE"].FindControl("ddlAddQualification");
                        RadComboBox ddlInstitute = (RadComboBox)item["IST_NAME"].FindControl("ddlAddInstitute");
                        RadTextBox txtQualificationMajor = (RadTextBox)item["EQL_MAJOR"].FindControl("txtAddQualificationMajor");
                        RadTextBox txtQualificationMinor = (RadTextBox)item["EQL_MINOR"].FindControl("txtAddQualificationMinor");
                        RadNumericTextBox txtQualificationPassOut = (RadNumericTextBox)item["EQL_PASSOUT"].FindControl("txtAddQualificationPassOut");
                        RadTextBox txtQualificationResult = (RadTextBox)item["EQL_RESULT"].FindControl("txtAddQualificationResult");
                        RadTextBox txtQualificationRemarks = (RadTextBox)item["EQL_REMARKS"].FindControl("txtAddQualificationRemarks");

                        objEmployeeSkillSchema.EmployeeID = lblEmp_Id.Text;
                        // GetNextEmployeeQualificationId supplies the new record's sequence number
                        // for this employee. It is fetched as a separate call before
                        // InsertQualification runs.
                        objEmployeeSkillSchema.SequenceNumber = oIBLEmployee.GetNextEmployeeQualificationId(lblEmp_Id.Text);
                        // As in UpdateQual, index 0 or no selection leaves QualificationId, and
                        // below InstituteID, unset.
                        if (ddlQualification.SelectedIndex > 0)
                        objEmployeeSkillSchema.QualificationId = ddlQualification.SelectedValue;
                        objEmployeeSkillSchema.MajorDiscipline = txtQualificationMajor.Text;
                        objEmployeeSkillSchema.MinorDiscipline = txtQualificationMinor.Text;
                        if (ddlInstitute.SelectedIndex > 0)
                        objEmployeeSkillSchema.InstituteID = ddlInstitute.SelectedValue;
                        objEmployeeSkillSchema.Result = txtQualificationResult.Text;
                        objEmployeeSkillSchema.QualificationRemarks = txtQualificationRemarks.Text;
                        // The pass-out year follows the same rule as in UpdateQual: it is skipped
                        // when empty and must otherwise be a whole number.
                        if (txtQualificationPassOut.Text != string.Empty) objEmployeeSkillSchema.PassoutYear = Convert.ToInt32(txtQualificationPassOut.Text);
                        objEmployeeSkillSchema.ActionTag = Convert.ToString("Approve");
                        // Each new record gets a fresh GUID as EvidenceRefNO in its default
                        // 36-character hyphenated text form. UpdateQual never sets this field.
                        objEmployeeSkillSchema.EvidenceRefNO = Convert.ToString(Guid.NewGuid());
                        oEnvelope.SetMaster(objEmployeeSkillSchema);

                        // A return value of 1 means the record was inserted. The footer controls
                        // are not cleared afterwards, so they keep the values just saved.
                        isInserted = oIBLEmployee.InsertQualification(oEnvelope);
                        if (isInserted == 1)
                        {
                            EmployeeQualification(lblEmp_Id.Text);
                            RadGridQaul.DataBind();                            
                            // The summary is rebuilt from all rows after the rebind, so it
                            // includes the newly added qualification alongside the existing ones.
                            if (RadGridQaul.Items.Count > 0)
                            {
                                List<object> list = new List<object>();
                                EmployeeSchema objEmployeeSchema = new EmployeeSchema();
                                StringBuilder sb = new StringBuilder();

                                objEmployeeSchema.Code = txtCode.Text;
                                objEmployeeSchema.ID = EmpId.Value;                                
                                for (int rowCounter = 0; rowCounter < RadGridQaul.Items.Count; rowCounter++)
                                {
                                    Label lblQu = (Label)RadGridQaul.Items[rowCounter].FindControl("lblQualification");
                                    Label lblMonth = (Label)RadGridQaul.Items[rowCounter].FindControl("lblQualificationPassOut");
                                    sb.Append(lblQu.Text.Trim() + "(" + lblMonth.Text.Trim() + ") , ");
                                }
                                if (sb.Length > 3)
                                {
                                    sb = sb.Remove(sb.Length - 3, 2);
                                    objEmployeeSchema.Qualification = sb.ToString();
                                }
                                HRMSSynlogSchema objHRMSSynlogSchemaQual = new HRMSSynlogSchema();
                                objHRMSSynlogSchemaQual.HSL_Isyncid = CommonMethods.getMaxSyncID();
                                objHRMSSynlogSchemaQual.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.SETUP_EMP_QUALIFICATION.ToString());
                                objHRMSSynlogSchemaQual.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"].ToString();
                                if (objEmployeeSchema.Code != string.Empty) objHRMSSynlogSchemaQual.HSL_spkname1 = objEmployeeSchema.Code;
                                objHRMSSynlogSchemaQual.HSL_spkname2 = string.Empty;
                                objHRMSSynlogSchemaQual.HSL_spkname3 = string.Empty;
                                objHRMSSynlogSchemaQual.HSL_spkname4 = string.Empty;
                                objHRMSSynlogSchemaQual.HSL_spkname5 = string.Empty;
                                objHRMSSynlogSchemaQual.HSL_spkname6 = string.Empty;
                                objHRMSSynlogSchemaQual.HSL_saction = SyncAction.E.ToString();
                                objHRMSSynlogSchemaQual.HSL_syncTag = 0;
                                objHRMSSynlogSchemaQual.HSL_HRMSsyncTag = 0;
                                objHRMSSynlogSchemaQual.HSL_HRMSsyncMessage = string.Empty;
                                objHRMSSynlogSchemaQual.HSL_Verify = "Y";
                                objHRMSSynlogSchemaQual.HSL_Approve = 1;
                                objHRMSSynlogSchemaQual.HSL_Reject = 0;
                                list.Add(objEmployeeSchema);
                                list.Add(objHRMSSynlogSchemaQual);
                                oEnvelope.SetDetail(list);
                                // The insert is followed by the same EditEmployeeQualification
                                // call used after update and delete. A result other than 1 leaves
                                // the insert in place but shows no message.
                                isUpdateHRMS = oIBLEmployee.EditEmployeeQualification(oEnvelope);
                            }
                            if (isUpdateHRMS == 1)
                            {
                                imgsuccess.Visible = true;
                                imgerror.Visible = false;
                                Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Success);                                
                                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Errors from the footer lookups, the sequence-number call, the insert or
                        // the sync all land here and are shown the same way as in the other
                        // commands.
                        imgsuccess.Visible = false;
                        imgerror.Visible = true;
                        string EmployeeErr = Utilities.GetExceptionMessage(ex.Message);
                        if (EmployeeErr != null)
                            Utilities.SetMessage(lblMessage, EmployeeErr, MessageType.Error);
                        else
                            Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }
                #endregion
            }
        }
        #endregion

        #endregion
    }
}
