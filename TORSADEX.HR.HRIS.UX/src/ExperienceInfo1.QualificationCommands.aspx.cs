/*
 * Handles the grid commands for an employee's qualification rows: switching a row between read and
 * edit mode, and updating, deleting or adding a record through the employee business object. Each
 * save path calls a single-record operation first (EditQualification, RemoveQualification or
 * InsertQualification). Only when that returns 1 does it rebind the grid. It then builds a text
 * summary from the rebound rows and sends it with a sync-log record through
 * EditEmployeeQualification. The success message appears only when that second call also returns
 * 1. Any exception on a save path goes to a catch block that shows the error in lblMessage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;


using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;

using Telerik.Web.UI;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class ExperienceInfo1 : BaseClass
    {

        /// <summary>
        /// The command name picks one of five branches. Each branch is a separate if rather than
        /// else-if, but a command has one name, so at most one branch runs. Edit and Cancel only
        /// change control visibility in the clicked row. Update, Delete and AddNew call the
        /// business layer and then the sync step.
        /// </summary>
        protected void RadGridQaul_ItemCommand(object source, Telerik.Web.UI.GridCommandEventArgs e)
        {

            // Puts the clicked row into edit mode by hiding its display labels and the Edit/Delete
            // buttons, then showing the editors and the Update/Cancel buttons. Nothing is saved
            // here.
            if (e.CommandName.Equals("EditQual"))
            {

                GridDataItem item = (GridDataItem)e.Item;

                ImageButton btnUpdate = (ImageButton)item["Action"].FindControl("lnkUpdateQual");
                ImageButton btnCancel = (ImageButton)item["Action"].FindControl("lnkCancelQual");
                ImageButton btnImgEdit = (ImageButton)item["Action"].FindControl("lnkEditQual");
                ImageButton btnImgDelete = (ImageButton)item["Action"].FindControl("lnkDeleteQual");

                Label lblQualSeqNo = (Label)item["EQL_SEQUENCENO"].FindControl("lblQualSeqNo");
                Label lblQualification = (Label)item["QLF_TITLE"].FindControl("lblQualification");
                RadComboBox ddlEditQualification = (RadComboBox)item["QLF_TITLE"].FindControl("ddlEditQualification");
                Label lblInstitute = (Label)item["IST_NAME"].FindControl("lblInstitute");
                RadComboBox ddlEditInstitute = (RadComboBox)item["IST_NAME"].FindControl("ddlEditInstitute");
                RadTextBox txtEditQualificationMajor = (RadTextBox)item["EQL_MAJOR"].FindControl("txtEditQualificationMajor");
                Label lblQualificationMajor = (Label)item["EQL_MAJOR"].FindControl("lblQualificationMajor");
                RadTextBox txtEditQualificationMinor = (RadTextBox)item["EQL_MINOR"].FindControl("txtEditQualificationMinor");
                Label lblQualificationMinor = (Label)item["EQL_MINOR"].FindControl("lblQualificationMinor");
                RadNumericTextBox txtEditQualificationPassOut = (RadNumericTextBox)item["EQL_PASSOUT"].FindControl("txtEditQualificationPassOut");
                Label lblQualificationPassOut = (Label)item["EQL_PASSOUT"].FindControl("lblQualificationPassOut");
                RadTextBox txtEditQualificationResult = (RadTextBox)item["EQL_RESULT"].FindControl("txtEditQualificationResult");
                Label lblQualificationResult = (Label)item["EQL_RESULT"].FindControl("lblQualificationResult");
                RadTextBox txtEditQualificationRemarks = (RadTextBox)item["EQL_REMARKS"].FindControl("txtEditQualificationRemarks");
                Label lblQualificationRemarks = (Label)item["EQL_REMARKS"].FindControl("lblQualificationRemarks");

                // Each display label is hidden together with the editor in the same column that is
                // shown below, so the row never shows both at once. Any column added to the grid
                // needs a matching pair here and in the Cancel branch.
                btnImgEdit.Visible = false;
                btnImgDelete.Visible = false;
                lblQualification.Visible = false;
                lblInstitute.Visible = false;
                lblQualificationMajor.Visible = false;
                lblQualificationMinor.Visible = false;
                lblQualificationPassOut.Visible = false;
                lblQualificationResult.Visible = false;
                lblQualificationRemarks.Visible = false;

                btnUpdate.Visible = true;
                btnCancel.Visible = true;
                ddlEditQualification.Visible = true;
                ddlEditInstitute.Visible = true;
                txtEditQualificationMajor.Visible = true;
                txtEditQualificationMinor.Visible = true;
                txtEditQualificationPassOut.Visible = true;
                txtEditQualificationResult.Visible = true;
                txtEditQualificationRemarks.Visible = true;
                // The script key is "closeRemoveToolTip" with typeof(Page), so a second
                // registration under the same key in one request adds nothing.
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }

            // Reverses the Edit branch: labels and Edit/Delete come back, and editors and
            // Update/Cancel are hidden. Editor values are not reset or written back, so a
            // cancelled edit changes no stored data.
            if (e.CommandName.Equals("CancelQual"))
            {

                GridDataItem item = (GridDataItem)e.Item;

                ImageButton btnUpdate = (ImageButton)item["Action"].FindControl("lnkUpdateQual");
                ImageButton btnCancel = (ImageButton)item["Action"].FindControl("lnkCancelQual");
                ImageButton btnImgEdit = (ImageButton)item["Action"].FindControl("lnkEditQual");
                ImageButton btnImgDelete = (ImageButton)item["Action"].FindControl("lnkDeleteQual");

                Label lblQualSeqNo = (Label)item["EQL_SEQUENCENO"].FindControl("lblQualSeqNo");
                Label lblQualification = (Label)item["QLF_TITLE"].FindControl("lblQualification");
                RadComboBox ddlEditQualification = (RadComboBox)item["QLF_TITLE"].FindControl("ddlEditQualification");
                Label lblInstitute = (Label)item["IST_NAME"].FindControl("lblInstitute");
                RadComboBox ddlEditInstitute = (RadComboBox)item["IST_NAME"].FindControl("ddlEditInstitute");
                RadTextBox txtEditQualificationMajor = (RadTextBox)item["EQL_MAJOR"].FindControl("txtEditQualificationMajor");
                Label lblQualificationMajor = (Label)item["EQL_MAJOR"].FindControl("lblQualificationMajor");
                RadTextBox txtEditQualificationMinor = (RadTextBox)item["EQL_MINOR"].FindControl("txtEditQualificationMinor");
                Label lblQualificationMinor = (Label)item["EQL_MINOR"].FindControl("lblQualificationMinor");
                RadNumericTextBox txtEditQualificationPassOut = (RadNumericTextBox)item["EQL_PASSOUT"].FindControl("txtEditQualificationPassOut");
                Label lblQualificationPassOut = (Label)item["EQL_PASSOUT"].FindControl("lblQualificationPassOut");
                RadTextBox txtEditQualificationResult = (RadTextBox)item["EQL_RESULT"].FindControl("txtEditQualificationResult");
                Label lblQualificationResult = (Label)item["EQL_RESULT"].FindControl("lblQualificationResult");
                RadTextBox txtEditQualificationRemarks = (RadTextBox)item["EQL_REMARKS"].FindControl("txtEditQualificationRemarks");
                Label lblQualificationRemarks = (Label)item["EQL_REMARKS"].FindControl("lblQualificationRemarks");

                // These visibility flags are the exact inverse of the Edit branch and should be
                // kept in step with it.
                btnImgEdit.Visible = true;
                btnImgDelete.Visible = true;
                lblQualification.Visible = true;
                lblInstitute.Visible = true;
                lblQualificationMajor.Visible = true;
                lblQualificationMinor.Visible = true;
                lblQualificationPassOut.Visible = true;
                lblQualificationResult.Visible = true;
                lblQualificationRemarks.Visible = true;

                btnUpdate.Visible = false;
                btnCancel.Visible = false;
                ddlEditQualification.Visible = false;
                ddlEditInstitute.Visible = false;
                txtEditQualificationMajor.Visible = false;
                txtEditQualificationMinor.Visible = false;
                txtEditQualificationPassOut.Visible = false;
                txtEditQualificationResult.Visible = false;
                txtEditQualificationRemarks.Visible = false;
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }

            // Saves the edited row. The key comes from the employee id label and the row's
            // sequence-number label, and the field values come from the row's editors.
            if (e.CommandName.Equals("UpdateQual"))
            {
                GridDataItem item = (GridDataItem)e.Item;

                ImageButton btnUpdate = (ImageButton)item["Action"].FindControl("lnkUpdateQual");
                ImageButton btnCancel = (ImageButton)item["Action"].FindControl("lnkCancelQual");
                ImageButton btnEdit = (ImageButton)item["Action"].FindControl("lnkEditQual");
                ImageButton btnDelete = (ImageButton)item["Action"].FindControl("lnkDeleteQual");

                Label lblQualSeqNo = (Label)item["EQL_SEQUENCENO"].FindControl("lblQualSeqNo");

                RadComboBox ddlEditQualification = (RadComboBox)item["QLF_TITLE"].FindControl("ddlEditQualification");
                RadComboBox ddlEditInstitute = (RadComboBox)item["IST_NAME"].FindControl("ddlEditInstitute");
                RadTextBox txtEditQualificationMajor = (RadTextBox)item["EQL_MAJOR"].FindControl("txtEditQualificationMajor");
                RadTextBox txtEditQualificationMinor = (RadTextBox)item["EQL_MINOR"].FindControl("txtEditQualificationMinor");
                RadNumericTextBox txtEditQualificationPassOut = (RadNumericTextBox)item["EQL_PASSOUT"].FindControl("txtEditQualificationPassOut");
                RadTextBox txtEditQualificationResult = (RadTextBox)item["EQL_RESULT"].FindControl("txtEditQualificationResult");
                RadTextBox txtEditQualificationRemarks = (RadTextBox)item["EQL_REMARKS"].FindControl("txtEditQualificationRemarks");
                try
                {
                    // The details list is filled only in the sync step below. It ends up as the
                    // envelope's detail part, with the employee first and the sync-log record
                    // second.
                    List<object> details = new List<object>();
                    IBLEmployee blEmp = SetupBLFactory.GetEmployee();
                    IEnvelope qualification_Env = new Envelope();
                    EmployeeQualificationSchema employee_Qualification = new EmployeeQualificationSchema();

                    // Return stays 0 unless the sync call runs and reports success, so it alone
                    // decides whether the success message appears.
                    int Qual_Return = 0;
                    int Return = 0;

                    employee_Qualification.EmployeeID = lblEmp_Id.Text;
                    // Convert.ToInt32 throws if the label text is not a whole number, which sends
                    // control to the catch block before any save.
                    employee_Qualification.SequenceNumber = Convert.ToInt32(lblQualSeqNo.Text);

                    // Index 0 counts as "no selection", so choosing the first item leaves
                    // QualificationId at whatever the new schema object holds. The same rule
                    // applies to the institute below.
                    if (ddlEditQualification.SelectedIndex > 0)
                        employee_Qualification.QualificationId = ddlEditQualification.SelectedValue;

                    employee_Qualification.MajorDiscipline = txtEditQualificationMajor.Text;
                    employee_Qualification.MinorDiscipline = txtEditQualificationMinor.Text;

                    if (ddlEditInstitute.SelectedIndex > 0)
                        employee_Qualification.InstituteID = ddlEditInstitute.SelectedValue;

                    employee_Qualification.Result = txtEditQualificationResult.Text;
                    employee_Qualification.QualificationRemarks = txtEditQualificationRemarks.Text;

                    // An empty pass-out box leaves PassoutYear unset. Text that Convert.ToInt32
                    // cannot parse, such as a decimal, throws and is reported by the catch block.
                    if (txtEditQualificationPassOut.Text != string.Empty)
                        employee_Qualification.PassoutYear = Convert.ToInt32(txtEditQualificationPassOut.Text);

                    // Every update is tagged "Approve", and the Add branch uses the same tag.
                    employee_Qualification.ActionTag = "Approve";
                    qualification_Env.SetMaster(employee_Qualification);
                    // A result of 1 is treated as success. Any other value skips the rebind, sync
                    // and message, and also the hideprogress script, without showing an error.
                    Qual_Return = blEmp.EditQualification(qualification_Env);


                    if (Qual_Return == 1)
                    {
                        // The grid is rebound from the employee id label before the summary is
                        // built, so the summary reads the saved values from the refreshed rows and
                        // not the editors.
                        EmployeeQualification(lblEmp_Id.Text);
                        RadGridQaul.DataBind();

                        // When the rebound grid has no rows, no sync runs and Return stays 0. In
                        // that case neither a success nor an error message is shown.
                        if (RadGridQaul.Items.Count > 0)
                        {
                            #region Sync Employee

                            EmployeeSchema employee = new EmployeeSchema();
                            StringBuilder qualification = new StringBuilder();

                            employee.Code = txtCode.Text;
                            employee.ID = EmpId.Value;

                            // Each row adds its trimmed qualification label and pass-out label as
                            // "Title(Year) , ". For example, BSc 2010 and MSc 2012 give "BSc(2010)
                            // , MSc(2012) , ".
                            for (int cnt = 0; cnt < RadGridQaul.Items.Count; cnt++)
                            {
                                Label lblEmployeeQualification = (Label)RadGridQaul.Items[cnt].FindControl("lblQualification");
                                Label lblEmployeeQualificationDate = (Label)RadGridQaul.Items[cnt].FindControl("lblQualificationPassOut");
                                qualification.Append(lblEmployeeQualification.Text.Trim() + "(" + lblEmployeeQualificationDate.Text.Trim() + ") , ");
                            }
                            // Remove(Length - 3, 2) deletes the " ," before the final space.
                            // "BSc(2010) , MSc(2012) , " becomes "BSc(2010) , MSc(2012) ", which
                            // keeps one trailing space. Even an empty row yields "() , ", five
                            // characters, so this test passes whenever any row exists.
                            if (qualification.Length > 3)
                            {
                                qualification = qualification.Remove(qualification.Length - 3, 2);
                                employee.Qualification = qualification.ToString();
                            }
                            HRMSSynlogSchema syncSchema = new HRMSSynlogSchema();
                            // The sync id comes from CommonMethods.getMaxSyncID, and the table id
                            // is looked up by the SETUP_EMPLOYEE name.
                            syncSchema.HSL_Isyncid = CommonMethods.getMaxSyncID();
                            syncSchema.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.SETUP_EMPLOYEE.ToString());
                            // The user name is read from the Session["User"] dictionary. A missing
                            // session entry or "Name" key throws and ends in the catch block after
                            // the qualification itself has already been saved.
                            syncSchema.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];

                            // An empty employee code leaves HSL_spkname1 at its default, while the
                            // other key slots are always set to empty.
                            if (employee.Code != string.Empty)
                                syncSchema.HSL_spkname1 = employee.Code;

                            syncSchema.HSL_spkname2 = string.Empty;
                            syncSchema.HSL_spkname3 = string.Empty;
                            syncSchema.HSL_spkname4 = string.Empty;
                            syncSchema.HSL_spkname5 = string.Empty;
                            syncSchema.HSL_spkname6 = string.Empty;
                            // The record is marked as action E, verified "Y", approved 1, rejected
                            // 0, with both sync tags 0 and an empty sync message. The Delete and
                            // Add branches set the same values.
                            syncSchema.HSL_saction = SyncAction.E.ToString();
                            syncSchema.HSL_syncTag = 0;
                            syncSchema.HSL_HRMSsyncTag = 0;
                            syncSchema.HSL_HRMSsyncMessage = string.Empty;
                            syncSchema.HSL_Verify = "Y";
                            syncSchema.HSL_Approve = 1;
                            syncSchema.HSL_Reject = 0;
                            details.Add(employee);
                            details.Add(syncSchema);
                            // The same envelope still holds the qualification as its master from
                            // the first call, so EditEmployeeQualification receives the master
                            // plus the employee and sync-log details.
                            qualification_Env.SetDetail(details);
                            Return = blEmp.EditEmployeeQualification(qualification_Env);

                            #endregion
                        }

                        if (Return == 1)
                        {

                            imgsuccess.Visible = true;
                            imgerror.Visible = false;
                            Utilities.SetMessage(lblMessage, "Record Updated Successfully", MessageType.Information);
                            ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                        }


                    }

                }
                catch (Exception ex)
                {
                    // A failure in either business call, any conversion or the session lookup ends
                    // here. The success image is hidden and the error image shown.
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    // GetExceptionMessage maps the raw exception text. When it returns null, the
                    // raw ex.Message is shown instead.
                    String ExMessage = Utilities.GetExceptionMessage(ex.Message);
                    if (ExMessage != null)
                        Utilities.SetMessage(lblMessage, ExMessage, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }

            // Deletes the clicked row. Its key comes from the grid's data keys rather than from
            // the row's labels.
            if (e.CommandName.Equals("DeleteQual"))
            {


                GridDataItem item = (GridDataItem)e.Item;
                // Both keys are read from DataKeyValues at the row's ItemIndex, so EMP_ID and
                // EQL_SEQUENCENO must be among the grid's data key names. A missing key gives a
                // null, and calling ToString on it throws outside the try block.
                String EmployeeID = ((Hashtable)(item.OwnerTableView.DataKeyValues[item.ItemIndex]))["EMP_ID"].ToString();
                String SequenceNumber = ((Hashtable)(item.OwnerTableView.DataKeyValues[item.ItemIndex]))["EQL_SEQUENCENO"].ToString();
                int Qual_Return = 0;
                int Return = 0;
                IBLEmployee blEmp = SetupBLFactory.GetEmployee();
                IEnvelope employee_Qualification_Env = new Envelope();
                EmployeeQualificationSchema employee_Qualification = new EmployeeQualificationSchema();
                try
                {
                    employee_Qualification.EmployeeID = EmployeeID;
                    // An empty sequence number leaves SequenceNumber at the schema's default, and
                    // the removal is still attempted with that value.
                    if (SequenceNumber != string.Empty)
                        employee_Qualification.SequenceNumber = Convert.ToInt32(SequenceNumber);
                    employee_Qualification_Env.SetMaster(employee_Qualification);
                    Qual_Return = blEmp.RemoveQualification(employee_Qualification_Env);
                    // As with update, any result other than 1 skips the refresh, sync and message
                    // without showing an error.
                    if (Qual_Return == 1)
                    {
                        // The delete used the row's EMP_ID data key, but the refresh and the sync
                        // use the page's employee id label and code box.
                        EmployeeQualification(lblEmp_Id.Text);
                        RadGridQaul.DataBind();
                        // Written even when no rows remain, so the summary is cleared.
                        {
                            List<object> details = new List<object>();
                            EmployeeSchema employee = new EmployeeSchema();
                            StringBuilder qualification = new StringBuilder();

                            employee.Code = txtCode.Text;
                            employee.ID = EmpId.Value;
                            // Starts from an empty summary, so with zero rows the loop and trim
                            // are skipped and an empty Qualification is sent.
                            employee.Qualification = string.Empty;

                            for (int cnt = 0; cnt < RadGridQaul.Items.Count; cnt++)
                            {
                                Label lblEmployeeQualification = (Label)RadGridQaul.Items[cnt].FindControl("lblQualification");
                                Label lblEmployeeQualificationDate = (Label)RadGridQaul.Items[cnt].FindControl("lblQualificationPassOut");
                                qualification.Append(lblEmployeeQualification.Text.Trim() + "(" + lblEmployeeQualificationDate.Text.Trim() + ") , ");
                            }
                            if (qualification.Length > 3)
                            {
                                qualification = qualification.Remove(qualification.Length - 3, 2);
                                employee.Qualification = qualification.ToString();
                            }
                            HRMSSynlogSchema syncSchema = new HRMSSynlogSchema();
                            syncSchema.HSL_Isyncid = CommonMethods.getMaxSyncID();
                            syncSchema.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.SETUP_EMPLOYEE.ToString());
                            syncSchema.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];

                            if (employee.Code != string.Empty)
                                syncSchema.HSL_spkname1 = employee.Code;

                            syncSchema.HSL_spkname2 = string.Empty;
                            syncSchema.HSL_spkname3 = string.Empty;
                            syncSchema.HSL_spkname4 = string.Empty;
                            syncSchema.HSL_spkname5 = string.Empty;
                            syncSchema.HSL_spkname6 = string.Empty;
                            syncSchema.HSL_saction = SyncAction.E.ToString();
                            syncSchema.HSL_syncTag = 0;
                            syncSchema.HSL_HRMSsyncTag = 0;
                            syncSchema.HSL_HRMSsyncMessage = string.Empty;
                            syncSchema.HSL_Verify = "Y";
                            syncSchema.HSL_Approve = 1;
                            syncSchema.HSL_Reject = 0;
                            details.Add(employee);
                            details.Add(syncSchema);
                            employee_Qualification_Env.SetDetail(details);
                            Return = blEmp.EditEmployeeQualification(employee_Qualification_Env);
                        }

                        // Unlike Update and AddNew, this sync always runs after a successful
                        // removal, so Return reflects only the sync call.
                        if (Return == 1)
                        {
                            imgsuccess.Visible = true;
                            imgerror.Visible = false;
                            Utilities.SetMessage(lblMessage, "Record Deleted Successfully", MessageType.Information);
                            ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                        }
                    }


                }
                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    String ExMessage = Utilities.GetExceptionMessage(ex.Message);
                    if (ExMessage != null)
                        Utilities.SetMessage(lblMessage, ExMessage, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }

            // Inserts a new qualification from the footer row's add controls. The local variable
            // names reuse the "Edit" prefix but point to the "Add" controls.
            if (e.CommandName.Equals("AddNew"))
            {
                try
                {
                    IBLEmployee blEmp = SetupBLFactory.GetEmployee();
                    IEnvelope qualification_Env = new Envelope();
                    EmployeeQualificationSchema employee_Qualification = new EmployeeQualificationSchema();

                    int Qual_Return = 0;
                    int Return = 0;


                    // The command must come from the footer. Any other item type makes this cast
                    // throw, which the catch block then reports.
                    GridFooterItem footerItem = (GridFooterItem)e.Item;
                    RadComboBox ddlEditQualification = (RadComboBox)footerItem["QLF_TITLE"].FindControl("ddlAddQualification");
                    RadComboBox ddlEditInstitute = (RadComboBox)footerItem["IST_NAME"].FindControl("ddlAddInstitute");
                    RadTextBox txtEditQualificationMajor = (RadTextBox)footerItem["EQL_MAJOR"].FindControl("txtAddQualificationMajor");
                    RadTextBox txtEditQualificationMinor = (RadTextBox)footerItem["EQL_MINOR"].FindControl("txtAddQualificationMinor");
                    RadNumericTextBox txtEditQualificationPassOut = (RadNumericTextBox)footerItem["EQL_PASSOUT"].FindControl("txtAddQualificationPassOut");
                    RadTextBox txtEditQualificationResult = (RadTextBox)footerItem["EQL_RESULT"].FindControl("txtAddQualificationResult");
                    RadTextBox txtEditQualificationRemarks = (RadTextBox)footerItem["EQL_REMARKS"].FindControl("txtAddQualificationRemarks");

                    employee_Qualification.EmployeeID = lblEmp_Id.Text;
                    // The sequence number is taken from GetNextEmployeeQualificationId for the
                    // employee id label before the insert.
                    employee_Qualification.SequenceNumber = blEmp.GetNextEmployeeQualificationId(lblEmp_Id.Text);

                    if (ddlEditQualification.SelectedIndex > 0)
                        employee_Qualification.QualificationId = ddlEditQualification.SelectedValue;

                    employee_Qualification.MajorDiscipline = txtEditQualificationMajor.Text;
                    employee_Qualification.MinorDiscipline = txtEditQualificationMinor.Text;

                    if (ddlEditInstitute.SelectedIndex > 0)
                        employee_Qualification.InstituteID = ddlEditInstitute.SelectedValue;

                    employee_Qualification.Result = txtEditQualificationResult.Text;
                    employee_Qualification.QualificationRemarks = txtEditQualificationRemarks.Text;

                    if (txtEditQualificationPassOut.Text != string.Empty)
                        employee_Qualification.PassoutYear = Convert.ToInt32(txtEditQualificationPassOut.Text);

                    employee_Qualification.ActionTag = "Approve";
                    // Each insert gets a fresh GUID string as its evidence reference, so two
                    // inserts never share one.
                    employee_Qualification.EvidenceRefNO = System.Guid.NewGuid().ToString();
                    qualification_Env.SetMaster(employee_Qualification);
                    // InsertQualification must return 1 before the grid is reloaded and the
                    // employee summary is synced.
                    Qual_Return = blEmp.InsertQualification(qualification_Env);

                    if (Qual_Return == 1)
                    {
                        EmployeeQualification(lblEmp_Id.Text);
                        RadGridQaul.DataBind();
                        // After a successful insert the grid should hold at least the new row. If
                        // it is still empty, no sync runs and no message is shown.
                        if (RadGridQaul.Items.Count > 0)
                        {
                            #region Sync Employee

                            List<object> details = new List<object>();
                            EmployeeSchema employee = new EmployeeSchema();
                            StringBuilder qualification = new StringBuilder();

                            employee.Code = txtCode.Text;
                            employee.ID = EmpId.Value;

                            for (int cnt = 0; cnt < RadGridQaul.Items.Count; cnt++)
                            {
                                Label lblEmployeeQualification = (Label)RadGridQaul.Items[cnt].FindControl("lblQualification");
                                Label lblEmployeeQualificationDate = (Label)RadGridQaul.Items[cnt].FindControl("lblQualificationPassOut");
                                qualification.Append(lblEmployeeQualification.Text.Trim() + "(" + lblEmployeeQualificationDate.Text.Trim() + ") , ");
                            }
                            if (qualification.Length > 3)
                            {
                                qualification = qualification.Remove(qualification.Length - 3, 2);
                                employee.Qualification = qualification.ToString();
                            }
                            HRMSSynlogSchema syncSchema = new HRMSSynlogSchema();
                            syncSchema.HSL_Isyncid = CommonMethods.getMaxSyncID();
                            syncSchema.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.SETUP_EMPLOYEE.ToString());
                            syncSchema.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];

                            if (employee.Code != string.Empty)
                                syncSchema.HSL_spkname1 = employee.Code;

                            syncSchema.HSL_spkname2 = string.Empty;
                            syncSchema.HSL_spkname3 = string.Empty;
                            syncSchema.HSL_spkname4 = string.Empty;
                            syncSchema.HSL_spkname5 = string.Empty;
                            syncSchema.HSL_spkname6 = string.Empty;
                            syncSchema.HSL_saction = SyncAction.E.ToString();
                            syncSchema.HSL_syncTag = 0;
                            syncSchema.HSL_HRMSsyncTag = 0;
                            syncSchema.HSL_HRMSsyncMessage = string.Empty;
                            syncSchema.HSL_Verify = "Y";
                            syncSchema.HSL_Approve = 1;
                            syncSchema.HSL_Reject = 0;
                            details.Add(employee);
                            details.Add(syncSchema);
                            qualification_Env.SetDetail(details);
                            Return = blEmp.EditEmployeeQualification(qualification_Env);


                            #endregion
                        }


                        // The "Record Saved Successfully" message and the hideprogress script
                        // require both the insert and the sync call to have returned 1.
                        if (Return == 1)
                        {
                            imgsuccess.Visible = true;
                            imgerror.Visible = false;
                            Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Information);
                            ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                        }
                    }

                }
                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    String ExMessage = Utilities.GetExceptionMessage(ex.Message);
                    if (ExMessage != null)
                        Utilities.SetMessage(lblMessage, ExMessage, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }
        }

    }
}
