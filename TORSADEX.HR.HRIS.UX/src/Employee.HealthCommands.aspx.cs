/*
 * Handles the row commands of the employee health-history grid: switching a row between read and
 * edit mode, saving an edited row, deleting a row, and adding a row from the footer. Each save,
 * delete or add fills an EmployeeHealthHistorySchema, wraps it in an Envelope through SetMaster,
 * and passes it to the employee business object from SetupBLFactory. A result of 1 counts as
 * success: the grid's data is reloaded through EmployeeHealthHistory for the employee in
 * lblEmp_Id, then rebound, and a success message is shown. Exceptions are shown in lblMessage
 * instead, with the success and error images swapped.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Microsoft.Practices.EnterpriseLibrary.Caching;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using Telerik.Web.UI;
using System.Data.SqlClient;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Transactions;
using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.HRIS.TND.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.TND.CORE;
using TORSADEX.HR.ADMIN.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.REIMBURSEMENT.CORE;


namespace TORSADEX.HR.HRIS.UX
{
    public partial class Employee : BaseClass
    {
        /// <summary>
        /// Runs for every command raised from RadGridHealth and picks a branch by exact,
        /// case-sensitive comparison of CommandName, so "edithealth" matches nothing and does
        /// nothing.
        /// </summary>
        protected void RadGridHealth_ItemCommand(object source, GridCommandEventArgs e)
        {
            // Edit mode only changes visibility inside this row; nothing is written until an
            // UpdateHealth command arrives from the same row.
            if (e.CommandName.Equals("EditHealth"))
            {
                GridDataItem dataItem = (GridDataItem)e.Item;

                ImageButton lnkUpdateEmpHealth = (ImageButton)dataItem["Action"].FindControl("lnkUpdateHealth");
                ImageButton lnkCancelEmpHealth = (ImageButton)dataItem["Action"].FindControl("lnkCancelHealth");
                ImageButton lnkEditEmpHealth = (ImageButton)dataItem["Action"].FindControl("lnkEditHealth");
                // Each FindControl result is cast directly, so a template that lacks one of these
                // IDs fails with a null reference when its Visible property is set below.
                ImageButton lnkDeleteEmpHealth =                  (ImageButton)dataItem["Action"].FindControl("lnkDeleteHealth");

                Label lblHealthSeqNo = (Label)dataItem["EHH_SEQUENCENO"].FindControl("lblHealthSeqNo");

                Label lblHealthDesc = (Label)dataItem["EHH_DESCRIPTION"].FindControl("lblHealthDesc");

                RadTextBox txtEditHealthDesc = (RadTextBox)dataItem["EHH_DESCRIPTION"].FindControl("txtEditHealthDesc");

                Label lblHealthDisability = (Label)dataItem["EHH_HASDISABILITY"].FindControl("lblHealthDisability");

                CheckBox chkEditHealthDisability = (CheckBox)dataItem["EHH_HASDISABILITY"].FindControl("chkEditHealthDisability");

                // Hides the read-only labels and the edit and delete buttons, and shows the text
                // box, check box, update and cancel buttons, so the row holds one set of controls
                // at a time.
                lnkEditEmpHealth.Visible = false;
                lnkDeleteEmpHealth.Visible = false;
                lblHealthDesc.Visible = false;
                lblHealthDisability.Visible = false;                   
                lnkUpdateEmpHealth.Visible = true;
                lnkCancelEmpHealth.Visible = true;
                txtEditHealthDesc.Visible = true;
                chkEditHealthDisability.Visible = true;

                // Registers a client script that calls $.hideprogress() once the response loads.
                // The type and key are the same in every branch, so the block is registered once
                // per response.
                ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }

            // Starts a separate if chain from the EditHealth test above. The command names differ,
            // so at most one branch runs per command.
            if (e.CommandName.Equals("CancelHealth"))
            {
                GridDataItem dataItem = (GridDataItem)e.Item;

                ImageButton lnkUpdateEmpHealth = (ImageButton)dataItem["Action"].FindControl("lnkUpdateHealth");
                ImageButton lnkCancelEmpHealth = (ImageButton)dataItem["Action"].FindControl("lnkCancelHealth");
                ImageButton lnkEditEmpHealth = (ImageButton)dataItem["Action"].FindControl("lnkEditHealth");
                ImageButton lnkDeleteEmpHealth = (ImageButton)dataItem["Action"].FindControl("lnkDeleteHealth");

                Label lblHealthSeqNo = (Label)dataItem["EHH_SEQUENCENO"].FindControl("lblHealthSeqNo");

                Label lblHealthDesc = (Label)dataItem["EHH_DESCRIPTION"].FindControl("lblHealthDesc");

                RadTextBox txtEditHealthDesc = (RadTextBox)dataItem["EHH_DESCRIPTION"].FindControl("txtEditHealthDesc");

                Label lblHealthDisability = (Label)dataItem["EHH_HASDISABILITY"].FindControl("lblHealthDisability");

                CheckBox chkEditHealthDisability = (CheckBox)dataItem["EHH_HASDISABILITY"].FindControl("chkEditHealthDisability");

                // Exactly reverses the edit-mode switch above. The typed text and check box state
                // are left in place but hidden, and nothing is saved.
                lnkEditEmpHealth.Visible = true;
                lnkDeleteEmpHealth.Visible = true;
                lblHealthDesc.Visible = true;
                lblHealthDisability.Visible = true;
                lnkUpdateEmpHealth.Visible = false;
                lnkCancelEmpHealth.Visible = false;
                txtEditHealthDesc.Visible = false;
                chkEditHealthDisability.Visible = false;
                ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
            else if (e.CommandName.Equals("UpdateHealth"))
            {
                // Reads the edited values from the same row's edit controls. The sequence number
                // comes from the row's label, not from the grid's data keys.
                GridDataItem dataItem = (GridDataItem)e.Item;

                Label lblHealthSeqNo = (Label)dataItem["EHH_SEQUENCENO"].FindControl("lblHealthSeqNo");

                Label lblHealthDesc = (Label)dataItem["EHH_DESCRIPTION"].FindControl("lblHealthDesc");

                RadTextBox txtEditHealthDesc = (RadTextBox)dataItem["EHH_DESCRIPTION"].FindControl("txtEditHealthDesc");

                Label lblHealthDisability = (Label)dataItem["EHH_HASDISABILITY"].FindControl("lblHealthDisability");

                CheckBox chkEditHealthDisability = (CheckBox)dataItem["EHH_HASDISABILITY"].FindControl("chkEditHealthDisability");


                try
                {
                    IBLEmployee employee = SetupBLFactory.GetEmployee();
                    IEnvelope envelope = new Envelope();

                    EmployeeHealthHistorySchema sch = new EmployeeHealthHistorySchema();

                    int res = 0;

                    sch.EmployeeID = lblEmp_Id.Text;
                    // Convert.ToInt32 turns a label text of "3" into 3. An empty or non-numeric
                    // text throws a FormatException, which the catch below reports.
                    sch.SequenceNumber = Convert.ToInt32(lblHealthSeqNo.Text);
                    sch.Description = txtEditHealthDesc.Text;

                    // Copies the check box state straight through: checked gives true and
                    // unchecked gives false.
                    if (chkEditHealthDisability.Checked)
                        sch.HasMedicalDisability = true;
                    else
                        sch.HasMedicalDisability = false;

                    envelope.SetMaster(sch);

                    res = employee.EditHealthHistory(envelope);
                    // Only a return of exactly 1 refreshes the grid and shows a message. Any other
                    // value leaves the row in edit mode, sets no message and registers no script.
                    if (res == 1)
                    {
                        // Reloads the health data for the current employee before DataBind, so the
                        // rebound grid reflects the saved row and the row leaves edit mode.
                        EmployeeHealthHistory(lblEmp_Id.Text);
                        RadGridHealth.DataBind();
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        Utilities.SetMessage(lblMessage, "Record Updated Successfully", MessageType.Information);
                        ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }
                catch (Exception ax)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    // A non-null result from GetExceptionMessage replaces the raw message. When it
                    // returns null, the exception's own message is shown.
                    string filterExcp = Utilities.GetExceptionMessage(ax.Message);
                    if (filterExcp != null)
                        Utilities.SetMessage(this.lblMessage, filterExcp, MessageType.Error);
                    else
                        Utilities.SetMessage(this.lblMessage, ax.Message, MessageType.Error);
                    ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }
            else if (e.CommandName.Equals("DeleteHealth"))
            {
                GridDataItem item = (GridDataItem)e.Item;
                // Takes the employee id and sequence number from the grid's data keys for this
                // row's index. These reads are outside the try block, so an exception here is not
                // caught by the handler below.
                String EmployeeID = item.OwnerTableView.DataKeyValues[item.ItemIndex]["EMP_ID"].ToString();
                String healthSeqNo = item.OwnerTableView.DataKeyValues[item.ItemIndex]["EHH_SEQUENCENO"].ToString();


                IBLEmployee employee = SetupBLFactory.GetEmployee();
                IEnvelope envelope = new Envelope();

                EmployeeHealthHistorySchema healthSchema = new EmployeeHealthHistorySchema();

                try
                {
                    healthSchema.EmployeeID = EmployeeID;
                    // An empty sequence number leaves SequenceNumber at whatever value the new
                    // schema holds. A non-numeric one throws inside the try and is reported as an
                    // error.
                    if (healthSeqNo != string.Empty)
                        healthSchema.SequenceNumber = Convert.ToInt32(healthSeqNo);
                    envelope.SetMaster(healthSchema);

                    // The delete is keyed on the row's EMP_ID data key, but the refresh after it
                    // uses lblEmp_Id.
                    int res = employee.RemoveHealth(envelope);
                    if (res == 1)
                    {
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        EmployeeHealthHistory(lblEmp_Id.Text);
                        RadGridHealth.DataBind();
                        Utilities.SetMessage(lblMessage, "Record Deleted Successfully", MessageType.Information);
                        ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }
                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    // Reports the failure in the same way as the update branch, but this catch
                    // registers no script.
                    string filterExcp = Utilities.GetExceptionMessage(ex.Message);
                    if (filterExcp != null)
                        Utilities.SetMessage(this.lblMessage, filterExcp, MessageType.Error);
                    else
                        Utilities.SetMessage(this.lblMessage, ex.Message, MessageType.Error);
                }
            }

            else if (e.CommandName.Equals("AddNew"))
            {
                try
                {
                    IBLEmployee employee = SetupBLFactory.GetEmployee();
                    IEnvelope envelope = new Envelope();

                    EmployeeHealthHistorySchema schema = new EmployeeHealthHistorySchema();
                    int res = 0;

                    // The add controls live in the grid footer, so e.Item is cast to
                    // GridFooterItem. The cast is inside the try, so a command from another item
                    // type is reported as an error.
                    GridFooterItem footerItem = (GridFooterItem)e.Item;
                    CheckBox chkAddHealthDisability = (CheckBox)footerItem["EHH_HASDISABILITY"].FindControl("chkAddHealthDisability");
                    RadTextBox txtAddHealthDesc = (RadTextBox)footerItem["EHH_DESCRIPTION"].FindControl("txtAddHealthDesc");

                    schema.EmployeeID = lblEmp_Id.Text;
                    // Asks the business layer for the next sequence number for this employee
                    // before the insert. Two adds for the same employee get the numbers returned
                    // by these separate calls.
                    schema.SequenceNumber = employee.GetNextEmployeeHealthHistoryId(lblEmp_Id.Text);
                    schema.Description = txtAddHealthDesc.Text;

                    // Maps the footer check box to HasMedicalDisability, just as the update branch
                    // does.
                    if (chkAddHealthDisability.Checked)
                        schema.HasMedicalDisability = true;
                    else
                        schema.HasMedicalDisability = false;

                    envelope.SetMaster(schema);

                    res = employee.InsertHealthHistory(envelope);
                    // Success needs a return of exactly 1. On success the grid is reloaded and
                    // rebound, which renders the footer controls again.
                    if (res == 1)
                    {
                        EmployeeHealthHistory(lblEmp_Id.Text);
                        RadGridHealth.DataBind();
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Information);
                        ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }
                catch (Exception ax)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    // Uses the same error path as update: the error image is shown, a filtered or
                    // raw message is set, and the progress script is registered.
                    string filterExcp = Utilities.GetExceptionMessage(ax.Message);
                    if (filterExcp != null)
                        Utilities.SetMessage(this.lblMessage, filterExcp, MessageType.Error);
                    else
                        Utilities.SetMessage(this.lblMessage, ax.Message, MessageType.Error);
                    ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }
        }
    }
}
