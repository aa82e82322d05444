/*
 * Handles the row commands of the employee qualification grid: it switches a row between display
 * and inline edit mode, saves an edited row, deletes a row, and inserts a new row from the grid
 * footer. Each successful write follows the same steps. The qualification record is written first,
 * then the grid is reloaded through EmployeeQualification and DataBind, and a one-line
 * qualification summary is rebuilt from the refreshed row labels. That summary goes back through
 * EditEmployeeQualification together with a sync log record. All branches share the page controls
 * lblEmp_Id, txtCode, EmpId and lblMessage and the session user. HideTabs separately hides a fixed
 * set of employee tabs by their caption text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using Microsoft.Practices.EnterpriseLibrary.Caching;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.TND.CORE;
using TORSADEX.HR.HRIS.TND.BUSINESSLOGIC;

using Telerik.Web.UI;
using System.Text;
using TORSADEX.HR.ADMIN.BUSINESSLOGIC;
using TORSADEX.HR.ADMIN.CORE;
using System.Xml.Linq;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.SqlClient;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
namespace TORSADEX.HR.HRIS.UX
{
    public partial class Employee : BaseClass
    {

        /// <summary>
        /// Dispatches on e.CommandName with independent if blocks, so a given command runs at most
        /// one branch. EditQual and CancelQual only change control visibility. UpdateQual,
        /// DeleteQual and AddNew call the business layer and report the outcome through lblMessage
        /// and the success/error images.
        /// </summary>
        protected void RadGridQaul_ItemCommand(object source, GridCommandEventArgs e)
        {
            // Puts one row into inline edit mode by hiding its display labels and the edit/delete
            // buttons and showing the matching input controls and update/cancel buttons.
            if (e.CommandName.Equals("EditQual"))
            {
                GridDataItem dataItem;
                dataItem = (GridDataItem)e.Item;
                // Controls are found by grid column unique name and then by control ID. If either
                // name changes in the markup, FindControl returns null and the later Visible
                // assignment throws.
                ImageButton lnkbtnQualUpdate = (ImageButton)dataItem["Action"].FindControl("lnkUpdateQual");
                ImageButton lnkbtnQualCancel = (ImageButton)dataItem["Action"].FindControl("lnkCancelQual");
                ImageButton lnkbtnQualEdit = (ImageButton)dataItem["Action"].FindControl("lnkEditQual");
                ImageButton lnkbtnQualDelete = (ImageButton)dataItem["Action"].FindControl("lnkDeleteQual");

                Label lblQualSeqNo = (Label)dataItem["EQL_SEQUENCENO"].FindControl("lblQualSeqNo");

                Label lblQualification = (Label)dataItem["QLF_TITLE"].FindControl("lblQualification");
                RadComboBox ddlQualification = (RadComboBox)dataItem["QLF_TITLE"].FindControl("ddlEditQualification");

                Label lblQualInstitute = (Label)dataItem["IST_NAME"].FindControl("lblInstitute");
                RadComboBox ddlQualInstitute = (RadComboBox)dataItem["IST_NAME"].FindControl("ddlEditInstitute");

                RadTextBox txtQualMajor = (RadTextBox)dataItem["EQL_MAJOR"].FindControl("txtEditQualificationMajor");
                Label lblQualMajor = (Label)dataItem["EQL_MAJOR"].FindControl("lblQualificationMajor");

                RadTextBox txtQualMinor = (RadTextBox)dataItem["EQL_MINOR"].FindControl("txtEditQualificationMinor");
                Label lblQualMinor = (Label)dataItem["EQL_MINOR"].FindControl("lblQualificationMinor");

                RadNumericTextBox txtQualPAssOut = (RadNumericTextBox)dataItem["EQL_PASSOUT"].FindControl("txtEditQualificationPassOut");
                Label lblQualPassOut = (Label)dataItem["EQL_PASSOUT"].FindControl("lblQualificationPassOut");

                RadTextBox txtQualResult = (RadTextBox)dataItem["EQL_RESULT"].FindControl("txtEditQualificationResult");
                Label lblQualResult = (Label)dataItem["EQL_RESULT"].FindControl("lblQualificationResult");

                RadTextBox txtQualRemarks = (RadTextBox)dataItem["EQL_REMARKS"].FindControl("txtEditQualificationRemarks");
                Label lblQualRemarks = (Label)dataItem["EQL_REMARKS"].FindControl("lblQualificationRemarks");

                // The two sets of controls stay mutually exclusive: labels with edit/delete, or
                // inputs with update/cancel. CancelQual restores the opposite state.
                lnkbtnQualEdit.Visible = false;
                lnkbtnQualDelete.Visible = false;

                lblQualification.Visible = false;
                lblQualInstitute.Visible = false;
                lblQualMajor.Visible = false;
                lblQualMinor.Visible = false;
                lblQualPassOut.Visible = false;
                lblQualResult.Visible = false;
                lblQualRemarks.Visible = false;

                lnkbtnQualUpdate.Visible = true;
                lnkbtnQualCancel.Visible = true;

                ddlQualification.Visible = true;
                ddlQualInstitute.Visible = true;
                txtQualMajor.Visible = true;
                txtQualMinor.Visible = true;
                txtQualPAssOut.Visible = true;
                txtQualResult.Visible = true;
                txtQualRemarks.Visible = true;
                // Registers a client call that closes the progress indicator. Every branch uses
                // the key "closeRemoveToolTip", so only one such block is emitted per response.
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }

            // Leaves edit mode by reversing every visibility change made by EditQual. Values typed
            // into the inputs are not saved, and the labels keep the text they were bound with.
            if (e.CommandName.Equals("CancelQual"))
            {
                GridDataItem dataItem;
                dataItem = (GridDataItem)e.Item;
                ImageButton lnkbtnQualUpdate = (ImageButton)dataItem["Action"].FindControl("lnkUpdateQual");
                ImageButton lnkbtnQualCancel = (ImageButton)dataItem["Action"].FindControl("lnkCancelQual");
                ImageButton lnkbtnQualEdit = (ImageButton)dataItem["Action"].FindControl("lnkEditQual");
                ImageButton lnkbtnQualDelete = (ImageButton)dataItem["Action"].FindControl("lnkDeleteQual");

                Label lblQualSeqNo = (Label)dataItem["EQL_SEQUENCENO"].FindControl("lblQualSeqNo");

                Label lblQualification = (Label)dataItem["QLF_TITLE"].FindControl("lblQualification");
                RadComboBox ddlQualification = (RadComboBox)dataItem["QLF_TITLE"].FindControl("ddlEditQualification");

                Label lblQualInstitute = (Label)dataItem["IST_NAME"].FindControl("lblInstitute");
                RadComboBox ddlQualInstitute = (RadComboBox)dataItem["IST_NAME"].FindControl("ddlEditInstitute");

                RadTextBox txtQualMajor = (RadTextBox)dataItem["EQL_MAJOR"].FindControl("txtEditQualificationMajor");
                Label lblQualMajor = (Label)dataItem["EQL_MAJOR"].FindControl("lblQualificationMajor");

                RadTextBox txtQualMinor = (RadTextBox)dataItem["EQL_MINOR"].FindControl("txtEditQualificationMinor");
                Label lblQualMinor = (Label)dataItem["EQL_MINOR"].FindControl("lblQualificationMinor");

                RadNumericTextBox txtQualPAssOut = (RadNumericTextBox)dataItem["EQL_PASSOUT"].FindControl("txtEditQualificationPassOut");
                Label lblQualPassOut = (Label)dataItem["EQL_PASSOUT"].FindControl("lblQualificationPassOut");

                RadTextBox txtQualResult = (RadTextBox)dataItem["EQL_RESULT"].FindControl("txtEditQualificationResult");
                Label lblQualResult = (Label)dataItem["EQL_RESULT"].FindControl("lblQualificationResult");

                RadTextBox txtQualRemarks = (RadTextBox)dataItem["EQL_REMARKS"].FindControl("txtEditQualificationRemarks");
                Label lblQualRemarks = (Label)dataItem["EQL_REMARKS"].FindControl("lblQualificationRemarks");

                lnkbtnQualEdit.Visible = true;
                lnkbtnQualDelete.Visible = true;

                lblQualification.Visible = true;
                lblQualInstitute.Visible = true;
                lblQualMajor.Visible = true;
                lblQualMinor.Visible = true;
                lblQualPassOut.Visible = true;
                lblQualResult.Visible = true;
                lblQualRemarks.Visible = true;

                lnkbtnQualUpdate.Visible = false;
                lnkbtnQualCancel.Visible = false;

                ddlQualification.Visible = false;
                ddlQualInstitute.Visible = false;
                txtQualMajor.Visible = false;
                txtQualMinor.Visible = false;
                txtQualPAssOut.Visible = false;
                txtQualResult.Visible = false;
                txtQualRemarks.Visible = false;
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }

            // Saves the row's edit controls as an update to the existing qualification identified
            // by the employee ID and the row's sequence number.
            if (e.CommandName.Equals("UpdateQual"))
            {

                GridDataItem dataItem;
                dataItem = (GridDataItem)e.Item;
                ImageButton lnkbtnQualUpdate = (ImageButton)dataItem["Action"].FindControl("lnkUpdateQual");
                ImageButton lnkbtnQualCancel = (ImageButton)dataItem["Action"].FindControl("lnkCancelQual");
                ImageButton lnkbtnQualEdit = (ImageButton)dataItem["Action"].FindControl("lnkEditQual");
                ImageButton lnkbtnQualDelete = (ImageButton)dataItem["Action"].FindControl("lnkDeleteQual");

                Label lblQualSeqNo = (Label)dataItem["EQL_SEQUENCENO"].FindControl("lblQualSeqNo");

                Label lblQualification = (Label)dataItem["QLF_TITLE"].FindControl("lblQualification");
                RadComboBox ddlQualification = (RadComboBox)dataItem["QLF_TITLE"].FindControl("ddlEditQualification");

                Label lblQualInstitute = (Label)dataItem["IST_NAME"].FindControl("lblInstitute");
                RadComboBox ddlQualInstitute = (RadComboBox)dataItem["IST_NAME"].FindControl("ddlEditInstitute");

                RadTextBox txtQualMajor = (RadTextBox)dataItem["EQL_MAJOR"].FindControl("txtEditQualificationMajor");
                RadTextBox txtQualMinor = (RadTextBox)dataItem["EQL_MINOR"].FindControl("txtEditQualificationMinor");
                RadNumericTextBox txtQualPAssOut = (RadNumericTextBox)dataItem["EQL_PASSOUT"].FindControl("txtEditQualificationPassOut");

                RadTextBox txtQualResult = (RadTextBox)dataItem["EQL_RESULT"].FindControl("txtEditQualificationResult");
                RadTextBox txtQualRemarks = (RadTextBox)dataItem["EQL_REMARKS"].FindControl("txtEditQualificationRemarks");

                try
                {

                    // Collects the detail objects for the second business call, the summary and
                    // sync log, once the qualification itself has been saved.
                    List<object> objList = new List<object>();
                    IBLEmployee blEmp = SetupBLFactory.GetEmployee();

                    IEnvelope objEnvelope = new Envelope();
                    EmployeeQualificationSchema objEmpQualif = new EmployeeQualificationSchema();

                    // Both counters start at 0, so a skipped call counts as failure in the success
                    // checks below.
                    int qual_rowEffect = 0;
                    int hrms_rowEffect = 0;

                    // The employee ID comes from the page label, not from the grid's data keys.
                    objEmpQualif.EmployeeID = lblEmp_Id.Text;
                    // The sequence number is parsed from the row label. An empty or non-numeric
                    // value throws FormatException, which the catch below reports as an error
                    // message.
                    objEmpQualif.SequenceNumber = Convert.ToInt32(lblQualSeqNo.Text);

                    // SelectedIndex 0 is treated as "nothing chosen". In that case QualificationId
                    // keeps whatever default the schema gives it. The institute below follows the
                    // same rule.
                    if (ddlQualification.SelectedIndex > 0) objEmpQualif.QualificationId = ddlQualification.SelectedValue;
                    objEmpQualif.MajorDiscipline = txtQualMajor.Text;
                    objEmpQualif.MinorDiscipline = txtQualMinor.Text;
                    if (ddlQualInstitute.SelectedIndex > 0) objEmpQualif.InstituteID = ddlQualInstitute.SelectedValue;
                    objEmpQualif.Result = txtQualResult.Text;
                    objEmpQualif.QualificationRemarks = txtQualRemarks.Text;

                    // An empty pass-out box leaves PassoutYear at its schema default instead of
                    // attempting a conversion.
                    if (txtQualPAssOut.Text != string.Empty) objEmpQualif.PassoutYear = Convert.ToInt32(txtQualPAssOut.Text);

                    // Saved with ActionTag "Approve", the same tag the insert branch uses.
                    objEmpQualif.ActionTag = "Approve";

                    objEnvelope.SetMaster(objEmpQualif);

                    // Continues only when exactly one row was affected. Any other count ends the
                    // branch with no message and no progress-closing script.
                    qual_rowEffect = blEmp.EditQualification(objEnvelope);
                    if (qual_rowEffect == 1)
                    {
                        // Reloads the grid before building the summary, so the summary includes
                        // the value just saved.
                        EmployeeQualification(lblEmp_Id.Text);
                        RadGridQaul.DataBind();
                        // If the reload yields no rows, the summary and sync log are not written.
                        // hrms_rowEffect then stays 0 and no success message appears.
                        if (RadGridQaul.Items.Count > 0)
                        {
                            EmployeeSchema objEmpol = new EmployeeSchema();
                            StringBuilder sbTemp = new StringBuilder();
                            objEmpol.Code = txtCode.Text;
                            objEmpol.ID = EmpId.Value;

                            // The summary is read from the bound display labels of each row in
                            // grid order, not from the data source.
                            for (int j = 0; j < RadGridQaul.Items.Count; j++)
                            {
                                Label lblQual = (Label)RadGridQaul.Items[j].FindControl("lblQualification");
                                Label lblQualPassOut = (Label)RadGridQaul.Items[j].FindControl("lblQualificationPassOut");

                                // Each row adds "Title(Year) , ". For example, rows BSc/2010 and
                                // MSc/2012 give "BSc(2010) , MSc(2012) , ", which is 24
                                // characters.
                                sbTemp.Append(lblQual.Text.Trim() + "(" + lblQualPassOut.Text.Trim() + ") , ");
                            }
                            // Any row adds at least five characters ("() , "), so this holds
                            // whenever the loop ran at least once.
                            if (sbTemp.Length > 3)
                            {
                                // Removes the two characters starting three from the end, the
                                // space and comma. In the 24-character example, Remove(21, 2)
                                // yields "BSc(2010) , MSc(2012) ", keeping the final space.
                                sbTemp = sbTemp.Remove(sbTemp.Length - 3, 2);
                                objEmpol.Qualification = sbTemp.ToString();
                            }

                            // Builds the sync log entry that accompanies the summary update,
                            // marked as an edit action (SyncAction.E) that is already verified and
                            // approved and not yet synced.
                            HRMSSynlogSchema HRMSSynlog = new HRMSSynlogSchema();
                            // The sync ID is fetched from CommonMethods.getMaxSyncID at the time
                            // of this request.
                            HRMSSynlog.HSL_Isyncid = CommonMethods.getMaxSyncID();
                            // The table ID is resolved from the enum name of
                            // SETUP_EMP_QUALIFICATION, so the lookup depends on that name matching
                            // a stored table name.
                            HRMSSynlog.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.SETUP_EMP_QUALIFICATION.ToString());
                            // Session["User"] must hold a Dictionary<string, string> with a "Name"
                            // key. A missing session or key throws, and the catch reports it.
                            HRMSSynlog.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];
                            // Only the first key column carries a value, the employee code, and
                            // only when the code box is non-empty. The other five are set to empty
                            // strings.
                            if (objEmpol.Code != string.Empty) HRMSSynlog.HSL_spkname1 = objEmpol.Code;
                            HRMSSynlog.HSL_spkname2 = string.Empty;
                            HRMSSynlog.HSL_spkname3 = string.Empty;
                            HRMSSynlog.HSL_spkname4 = string.Empty;
                            HRMSSynlog.HSL_spkname5 = string.Empty;
                            HRMSSynlog.HSL_spkname6 = string.Empty;
                            HRMSSynlog.HSL_saction = SyncAction.E.ToString();
                            HRMSSynlog.HSL_syncTag = 0;
                            HRMSSynlog.HSL_HRMSsyncTag = 0;
                            HRMSSynlog.HSL_HRMSsyncMessage = string.Empty;
                            HRMSSynlog.HSL_Verify = "Y";
                            HRMSSynlog.HSL_Approve = 1;
                            HRMSSynlog.HSL_Reject = 0;

                            // The detail list holds the employee summary first and the sync log
                            // second.
                            objList.Add(objEmpol);
                            objList.Add(HRMSSynlog);

                            // The same envelope still carries the qualification as its master, so
                            // the second call receives the master and both detail objects.
                            objEnvelope.SetDetail(objList);

                            hrms_rowEffect = blEmp.EditEmployeeQualification(objEnvelope);
                        }
                        // Success is reported only when both the qualification write and the
                        // summary write affected exactly one row.
                        if (hrms_rowEffect == 1)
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
                    #region Catch
                    // Any exception in the branch, including conversion, session and
                    // business-layer failures, turns into an error message on the page.
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    string msg = null;
                    // Utilities.GetExceptionMessage may map the raw message to display text. A
                    // null result means no mapping, and the raw exception message is shown
                    // instead.
                    msg = Utilities.GetExceptionMessage(ex.Message);
                    if (msg != null)

                        Utilities.SetMessage(lblMessage, msg, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    // The progress indicator is closed on failure as well, so the client is not
                    // left waiting.
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    #endregion
                }
            }

            // Deletes the qualification row whose command fired, then rewrites the summary from
            // whatever rows remain.
            if (e.CommandName.Equals("DeleteQual"))
            {

                GridDataItem dataItem = (GridDataItem)e.Item;

                // Both keys are read from the grid's DataKeyValues by the row's ItemIndex, so the
                // grid's DataKeyNames must include EMP_ID and EQL_SEQUENCENO. These reads happen
                // before the try block.
                String empID = dataItem.OwnerTableView.DataKeyValues[dataItem.ItemIndex]["EMP_ID"].ToString();
                String seqNumber = dataItem.OwnerTableView.DataKeyValues[dataItem.ItemIndex]["EQL_SEQUENCENO"].ToString();

                int rowEffect = 0;
                int hrms_rowEffect = 0;


                IBLEmployee blEmp = SetupBLFactory.GetEmployee();

                IEnvelope objEnv = new Envelope();
                EmployeeQualificationSchema objEmpQual = new EmployeeQualificationSchema();

                try
                {

                    objEmpQual.EmployeeID = empID;

                    // An empty sequence key leaves SequenceNumber at its default instead of
                    // attempting a conversion.
                    if (seqNumber != string.Empty) objEmpQual.SequenceNumber = Convert.ToInt32(seqNumber);

                    objEnv.SetMaster(objEmpQual);

                    // Continues only when exactly one row was removed. Any other count ends the
                    // branch silently.
                    rowEffect = blEmp.RemoveQualification(objEnv);
                    if (rowEffect == 1)
                    {
                        // The reload uses the page's employee label rather than the empID data key
                        // read above.
                        EmployeeQualification(lblEmp_Id.Text);
                        RadGridQaul.DataBind();

                        // Written even when no rows remain, so the summary is cleared.
                        {

                            List<object> objList = new List<object>();
                            EmployeeSchema objEmpol = new EmployeeSchema();
                            StringBuilder sbTemp = new StringBuilder();
                            objEmpol.Code = txtCode.Text;
                            objEmpol.ID = EmpId.Value;
                            // Starts as an empty string, so when the last qualification is deleted
                            // the loop adds nothing and an empty summary is stored.
                            objEmpol.Qualification = string.Empty;

                            for (int j = 0; j < RadGridQaul.Items.Count; j++)
                            {
                                Label lblQual = (Label)RadGridQaul.Items[j].FindControl("lblQualification");
                                Label lblQualPassOut = (Label)RadGridQaul.Items[j].FindControl("lblQualificationPassOut");

                                sbTemp.Append(lblQual.Text.Trim() + "(" + lblQualPassOut.Text.Trim() + ") , ");
                            }
                            // The trimming matches the update branch. With a single remaining row
                            // BSc/2010, "BSc(2010) , " becomes "BSc(2010) ".
                            if (sbTemp.Length > 3)
                            {
                                sbTemp = sbTemp.Remove(sbTemp.Length - 3, 2);
                                objEmpol.Qualification = sbTemp.ToString();
                            }

                            HRMSSynlogSchema HRMSSynlog = new HRMSSynlogSchema();
                            HRMSSynlog.HSL_Isyncid = CommonMethods.getMaxSyncID();
                            HRMSSynlog.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.SETUP_EMP_QUALIFICATION.ToString());
                            HRMSSynlog.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];
                            if (objEmpol.Code != string.Empty) HRMSSynlog.HSL_spkname1 = objEmpol.Code;
                            HRMSSynlog.HSL_spkname2 = string.Empty;
                            HRMSSynlog.HSL_spkname3 = string.Empty;
                            HRMSSynlog.HSL_spkname4 = string.Empty;
                            HRMSSynlog.HSL_spkname5 = string.Empty;
                            HRMSSynlog.HSL_spkname6 = string.Empty;
                            // This is logged as an edit action, not a delete, because what is
                            // synced is the employee summary, which is edited here.
                            HRMSSynlog.HSL_saction = SyncAction.E.ToString();
                            HRMSSynlog.HSL_syncTag = 0;
                            HRMSSynlog.HSL_HRMSsyncTag = 0;
                            HRMSSynlog.HSL_HRMSsyncMessage = string.Empty;
                            HRMSSynlog.HSL_Verify = "Y";
                            HRMSSynlog.HSL_Approve = 1;
                            HRMSSynlog.HSL_Reject = 0;

                            objList.Add(objEmpol);
                            objList.Add(HRMSSynlog);

                            objEnv.SetDetail(objList);

                            // Unlike update and insert, this call always runs after a successful
                            // delete, so a success message can still appear when no rows are left.
                            hrms_rowEffect = blEmp.EditEmployeeQualification(objEnv);
                        }
                        if (hrms_rowEffect == 1)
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
                    // Error reporting works as in the update branch.
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    string msg = null;
                    msg = Utilities.GetExceptionMessage(ex.Message);
                    if (msg != null)
                        Utilities.SetMessage(lblMessage, msg, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }

            // Inserts a new qualification from the inputs in the grid footer, then follows the
            // same reload, summary and sync log steps as the update branch.
            if (e.CommandName.Equals("AddNew"))
            {
                try
                {
                    IBLEmployee blEmp = SetupBLFactory.GetEmployee();

                    IEnvelope objEnvelope = new Envelope();
                    EmployeeQualificationSchema objEmpQualif = new EmployeeQualificationSchema();

                    int qual_rowEffect = 0;
                    int hrms_rowEffect = 0;

                    // The command must come from the footer item. The cast is inside the try, so a
                    // different item type is reported as an error message.
                    GridFooterItem footerItem = (GridFooterItem)e.Item;

                    // The add controls have different IDs from the per-row edit controls, but they
                    // sit under the same column unique names.
                    RadComboBox ddlQualification = (RadComboBox)footerItem["QLF_TITLE"].FindControl("ddlAddQualification");
                    RadComboBox ddlQualificationInst = (RadComboBox)footerItem["IST_NAME"].FindControl("ddlAddInstitute");
                    RadTextBox txtQualificationMajor = (RadTextBox)footerItem["EQL_MAJOR"].FindControl("txtAddQualificationMajor");
                    RadTextBox txtQualificationMinor = (RadTextBox)footerItem["EQL_MINOR"].FindControl("txtAddQualificationMinor");
                    RadNumericTextBox txtQualificationPAssOut = (RadNumericTextBox)footerItem["EQL_PASSOUT"].FindControl("txtAddQualificationPassOut");
                    RadTextBox txtQualificationResult = (RadTextBox)footerItem["EQL_RESULT"].FindControl("txtAddQualificationResult");
                    RadTextBox txtQualificationRemarks = (RadTextBox)footerItem["EQL_REMARKS"].FindControl("txtAddQualificationRemarks");

                    objEmpQualif.EmployeeID = lblEmp_Id.Text;

                    // The business layer supplies the next sequence number for this employee
                    // before the insert.
                    objEmpQualif.SequenceNumber = blEmp.GetNextEmployeeQualificationId(lblEmp_Id.Text);
                    // As in the update branch, a selected index of 0 leaves the qualification and
                    // institute unset.
                    if (ddlQualification.SelectedIndex > 0) objEmpQualif.QualificationId = ddlQualification.SelectedValue;
                    objEmpQualif.MajorDiscipline = txtQualificationMajor.Text;
                    objEmpQualif.MinorDiscipline = txtQualificationMinor.Text;
                    if (ddlQualificationInst.SelectedIndex > 0) objEmpQualif.InstituteID = ddlQualificationInst.SelectedValue;
                    objEmpQualif.Result = txtQualificationResult.Text;
                    objEmpQualif.QualificationRemarks = txtQualificationRemarks.Text;
                    if (txtQualificationPAssOut.Text != string.Empty) objEmpQualif.PassoutYear = Convert.ToInt32(txtQualificationPAssOut.Text);
                    objEmpQualif.ActionTag = "Approve";
                    // Each insert gets a new GUID string as its evidence reference.
                    objEmpQualif.EvidenceRefNO = System.Guid.NewGuid().ToString();

                    objEnvelope.SetMaster(objEmpQualif);

                    // Continues only when the insert reports exactly one affected row.
                    qual_rowEffect = blEmp.InsertQualification(objEnvelope);
                    if (qual_rowEffect == 1)
                    {
                        EmployeeQualification(lblEmp_Id.Text);
                        RadGridQaul.DataBind();
                        // As in the update branch, the summary and log are written only when the
                        // reloaded grid has rows. After a successful insert, that normally
                        // includes the new row.
                        if (RadGridQaul.Items.Count > 0)
                        {
                            List<object> objList = new List<object>();
                            EmployeeSchema objEmpol = new EmployeeSchema();
                            StringBuilder sbTemp = new StringBuilder();
                            objEmpol.Code = txtCode.Text;
                            objEmpol.ID = EmpId.Value;

                            for (int j = 0; j < RadGridQaul.Items.Count; j++)
                            {
                                Label lblQual = (Label)RadGridQaul.Items[j].FindControl("lblQualification");
                                Label lblQualPassOut = (Label)RadGridQaul.Items[j].FindControl("lblQualificationPassOut");

                                sbTemp.Append(lblQual.Text.Trim() + "(" + lblQualPassOut.Text.Trim() + ") , ");
                            }
                            if (sbTemp.Length > 3)
                            {
                                sbTemp = sbTemp.Remove(sbTemp.Length - 3, 2);
                                objEmpol.Qualification = sbTemp.ToString();
                            }

                            HRMSSynlogSchema HRMSSynlog = new HRMSSynlogSchema();
                            HRMSSynlog.HSL_Isyncid = CommonMethods.getMaxSyncID();
                            HRMSSynlog.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.SETUP_EMP_QUALIFICATION.ToString());
                            HRMSSynlog.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];
                            if (objEmpol.Code != string.Empty) HRMSSynlog.HSL_spkname1 = objEmpol.Code;
                            HRMSSynlog.HSL_spkname2 = string.Empty;
                            HRMSSynlog.HSL_spkname3 = string.Empty;
                            HRMSSynlog.HSL_spkname4 = string.Empty;
                            HRMSSynlog.HSL_spkname5 = string.Empty;
                            HRMSSynlog.HSL_spkname6 = string.Empty;
                            HRMSSynlog.HSL_saction = SyncAction.E.ToString();
                            HRMSSynlog.HSL_syncTag = 0;
                            HRMSSynlog.HSL_HRMSsyncTag = 0;
                            HRMSSynlog.HSL_HRMSsyncMessage = string.Empty;
                            HRMSSynlog.HSL_Verify = "Y";
                            HRMSSynlog.HSL_Approve = 1;
                            HRMSSynlog.HSL_Reject = 0;

                            objList.Add(objEmpol);
                            objList.Add(HRMSSynlog);

                            objEnvelope.SetDetail(objList);

                            hrms_rowEffect = blEmp.EditEmployeeQualification(objEnvelope);
                        }
                        // The message reads "Record Saved Successfully" only when the insert and
                        // the summary write each affected exactly one row.
                        if (hrms_rowEffect == 1)
                        {
                            imgsuccess.Visible = true;
                            imgerror.Visible = false;
                            Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Success);
                            ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                        }
                    }
                }
                #region Catch
                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    string msg = null;
                    msg = Utilities.GetExceptionMessage(ex.Message);
                    if (msg != null)

                        Utilities.SetMessage(lblMessage, msg, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
                #endregion
            }
        }
        /// <summary>
        /// Hides seven tabs of the employee tab strip: Skills, Family Info, Insurance Plan, Card
        /// Info, Others, Documents and Team.
        /// </summary>
        public void HideTabs()
        {
            // Tabs are found by their displayed caption. If a caption changes in the markup, this
            // lookup no longer finds the tab, and setting Visible on the result fails.
            RadTab tabSkills = rdTab_Emp.FindTabByText("Skills");
            tabSkills.Visible = false;

            RadTab tabFamilyInfo = rdTab_Emp.FindTabByText("Family Info");
            tabFamilyInfo.Visible = false;

            RadTab tabInsurancePlan = rdTab_Emp.FindTabByText("Insurance Plan");
            tabInsurancePlan.Visible = false;

            RadTab tabCardInfo = rdTab_Emp.FindTabByText("Card Info");
            tabCardInfo.Visible = false;

            RadTab tabOthers = rdTab_Emp.FindTabByText("Others");
            tabOthers.Visible = false;

            RadTab tabDocuments = rdTab_Emp.FindTabByText("Documents");
            tabDocuments.Visible = false;

            RadTab tabTeam = rdTab_Emp.FindTabByText("Team");
            tabTeam.Visible = false;


        }

    }
}
