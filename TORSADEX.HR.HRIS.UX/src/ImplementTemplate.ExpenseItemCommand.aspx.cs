/*
 * Handles row commands and data requests for the expense detail grid, whose rows live in the page
 * member dtExpense, a DataTable the grid is rebound to after each change. Edit and Cancel only
 * swap which controls of a row are visible: read-only labels with edit/delete buttons, or editors
 * with update/cancel buttons. They leave the table untouched. Update writes the editors' values
 * into the table row at the item's index, AddNew builds a new row from the footer's controls, and
 * Delete removes the row at the item's index. Validation failures are thrown as exceptions
 * carrying user-facing text and shown in lblMessage, while NeedDataSource hands the same table to
 * the grid whenever the grid asks for data.
 */
using TORSADEX.HR.HRIS.CORE;
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using TORSADEX.HR.HRIS.ESS.CORE;
using System.Resources;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using Telerik.Web.UI;
using Telerik.Web.UI.Calendar;


using TORSADEX.HR.HRIS.TND.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.TND.CORE;

using TORSADEX.HR.ADMIN.CORE;


namespace TORSADEX.HR.HRIS.UX
{
    public partial class ImplementTemplate : BaseClass, ICallbackEventHandler
    {
        /// <summary>
        /// Dispatches on e.CommandName with case-sensitive string equality, so a command name not
        /// listed here does nothing. The row commands depend on the grid item's ItemIndex matching
        /// the position of its row in dtExpense, which holds because the grid is bound straight to
        /// that table.
        /// </summary>
        protected void RadGridExpenseDetail_ItemCommand(object source, GridCommandEventArgs e)
        {
            // Edit has no try block, so an exception raised while finding or casting controls here
            // leaves the handler instead of being shown in lblMessage.
            if (e.CommandName.Equals("EditRecord"))
            {
                // Each editable column holds both a label for display and an editor control, and
                // the two are found by ID inside the cell named after the column's unique name. If
                // an ID is missing, FindControl yields null and the later Visible assignment
                // throws.
                GridDataItem item = (GridDataItem)e.Item;
                ImageButton lnkUpdate = (ImageButton)((GridEditableItem)item)["Action"].FindControl("lnkUpdateRecord");
                ImageButton lnkCancel = (ImageButton)((GridEditableItem)item)["Action"].FindControl("lnkCancelRecord");
                ImageButton lnkEdit = (ImageButton)((GridEditableItem)item)["Action"].FindControl("lnkEditRecord");
                ImageButton lnkDelete = (ImageButton)((GridEditableItem)item)["Action"].FindControl("lnkDeleteRecord");

                Label lblExpense = (Label)((GridEditableItem)item)["EX_TITLE"].FindControl("lblExpense");
                RadComboBox ddlEditExpense = (RadComboBox)((GridEditableItem)item)["EX_TITLE"].FindControl("ddlEditExpense");
                Label lblCurrency = (Label)((GridEditableItem)item)["CUR_TITLE"].FindControl("lblCurrency");
                RadComboBox ddlEditCurrency = (RadComboBox)((GridEditableItem)item)["CUR_TITLE"].FindControl("ddlEditCurrency");
                RadNumericTextBox txtEditAmount = (RadNumericTextBox)((GridEditableItem)item)["EXP_AMOUNT"].FindControl("txtEditAmount");
                Label lblAmount = (Label)((GridEditableItem)item)["EXP_AMOUNT"].FindControl("lblAmount");
                RadTextBox txtEditLocFrom = (RadTextBox)((GridEditableItem)item)["EXP_DT_LOC_FORM"].FindControl("txtEditLocFrom");
                Label lblLocFrom = (Label)((GridEditableItem)item)["EXP_DT_LOC_FORM"].FindControl("lblLocFrom");
                RadTextBox txtEditLocTo = (RadTextBox)((GridEditableItem)item)["EXP_DT_LOC_TO"].FindControl("txtEditLocTo");
                Label lblLocTo = (Label)((GridEditableItem)item)["EXP_DT_LOC_TO"].FindControl("lblLocTo");
                RadDateTimePicker txtEditFromDateTime = (RadDateTimePicker)((GridEditableItem)item)["EXP_START_DATETIME"].FindControl("txtFromDateTimeEdit");
                Label lblFromDateTime = (Label)((GridEditableItem)item)["EXP_START_DATETIME"].FindControl("lblFromDateTime");
                RadDateTimePicker txtEditToDateTime = (RadDateTimePicker)((GridEditableItem)item)["EXP_END_DATETIME"].FindControl("txtToDateTimeEdit");
                Label lblToDateTime = (Label)((GridEditableItem)item)["EXP_END_DATETIME"].FindControl("lblToDateTime");


                Label lblLocation = (Label)((GridEditableItem)item)["LOC_TITLE"].FindControl("lblLocation");
                RadComboBox ddlEditLocation = (RadComboBox)((GridEditableItem)item)["LOC_TITLE"].FindControl("ddlEditLocation");
                Label lblDepartment = (Label)((GridEditableItem)item)["DPT_TITLE"].FindControl("lblDepartment");
                RadComboBox ddlEditDepartment = (RadComboBox)((GridEditableItem)item)["DPT_TITLE"].FindControl("ddlEditDepartment");
                Label lblSection = (Label)((GridEditableItem)item)["SEC_TITLE"].FindControl("lblSection");
                RadComboBox ddlEditSection = (RadComboBox)((GridEditableItem)item)["SEC_TITLE"].FindControl("ddlEditSection");
                Label lblShift = (Label)((GridEditableItem)item)["SHT_TITLE"].FindControl("lblShift");
                RadComboBox ddlEditShift = (RadComboBox)((GridEditableItem)item)["SHT_TITLE"].FindControl("ddlEditShift");
                Label lblDesignation = (Label)((GridEditableItem)item)["DSG_TITLE"].FindControl("lblDesignation");
                RadComboBox ddlEditDesignation = (RadComboBox)((GridEditableItem)item)["DSG_TITLE"].FindControl("ddlEditDesignation");

                // Hides the read-only view of the row, together with the edit and delete buttons,
                // so that a second edit or a delete can't be started while the row is being
                // edited.
                lnkEdit.Visible = false;
                lnkDelete.Visible = false;
                lblExpense.Visible = false;
                lblCurrency.Visible = false;
                lblAmount.Visible = false;
                lblLocFrom.Visible = false;
                lblLocTo.Visible = false;
                lblFromDateTime.Visible = false;
                lblToDateTime.Visible = false;
                lblLocation.Visible = false;
                lblDepartment.Visible = false;
                lblSection.Visible = false;
                lblShift.Visible = false;
                lblDesignation.Visible = false;

                // Shows update and cancel in place of edit and delete, plus the editors that
                // Update reads. The editors still hold whatever values the row's template gave
                // them.
                lnkUpdate.Visible = true;
                lnkCancel.Visible = true;
                ddlEditExpense.Visible = true;
                ddlEditCurrency.Visible = true;
                txtEditLocFrom.Visible = true;
                txtEditLocTo.Visible = true;
                txtEditFromDateTime.Visible = true;
                txtEditToDateTime.Visible = true;
                ddlEditShift.Visible = true;
                txtEditAmount.Visible = true;


                // Every branch, including each catch block, ends by registering this same client
                // call under the same key. That way $.hideprogress() runs whatever the outcome of
                // the command.
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);

            }
            else if (e.CommandName.Equals("CancelRecord"))
            {
                // Cancel finds the same controls as Edit and reverses their visibility. It also
                // has no try block, and it neither resets the editors' values nor touches
                // dtExpense.
                GridDataItem item = (GridDataItem)e.Item;
                ImageButton lnkUpdate = (ImageButton)((GridEditableItem)item)["Action"].FindControl("lnkUpdateRecord");
                ImageButton lnkCancel = (ImageButton)((GridEditableItem)item)["Action"].FindControl("lnkCancelRecord");
                ImageButton lnkEdit = (ImageButton)((GridEditableItem)item)["Action"].FindControl("lnkEditRecord");
                ImageButton lnkDelete = (ImageButton)((GridEditableItem)item)["Action"].FindControl("lnkDeleteRecord");

                Label lblExpense = (Label)((GridEditableItem)item)["EX_TITLE"].FindControl("lblExpense");
                RadComboBox ddlEditExpense = (RadComboBox)((GridEditableItem)item)["EX_TITLE"].FindControl("ddlEditExpense");
                Label lblCurrency = (Label)((GridEditableItem)item)["CUR_TITLE"].FindControl("lblCurrency");
                RadComboBox ddlEditCurrency = (RadComboBox)((GridEditableItem)item)["CUR_TITLE"].FindControl("ddlEditCurrency");
                RadNumericTextBox txtEditAmount = (RadNumericTextBox)((GridEditableItem)item)["EXP_AMOUNT"].FindControl("txtEditAmount");
                Label lblAmount = (Label)((GridEditableItem)item)["EXP_AMOUNT"].FindControl("lblAmount");
                RadTextBox txtEditLocFrom = (RadTextBox)((GridEditableItem)item)["EXP_DT_LOC_FORM"].FindControl("txtEditLocFrom");
                Label lblLocFrom = (Label)((GridEditableItem)item)["EXP_DT_LOC_FORM"].FindControl("lblLocFrom");
                RadTextBox txtEditLocTo = (RadTextBox)((GridEditableItem)item)["EXP_DT_LOC_TO"].FindControl("txtEditLocTo");
                Label lblLocTo = (Label)((GridEditableItem)item)["EXP_DT_LOC_TO"].FindControl("lblLocTo");
                RadDateTimePicker txtEditFromDateTime = (RadDateTimePicker)((GridEditableItem)item)["EXP_START_DATETIME"].FindControl("txtFromDateTimeEdit");
                Label lblFromDateTime = (Label)((GridEditableItem)item)["EXP_START_DATETIME"].FindControl("lblFromDateTime");
                RadDateTimePicker txtEditToDateTime = (RadDateTimePicker)((GridEditableItem)item)["EXP_END_DATETIME"].FindControl("txtToDateTimeEdit");
                Label lblToDateTime = (Label)((GridEditableItem)item)["EXP_END_DATETIME"].FindControl("lblToDateTime");


                Label lblLocation = (Label)((GridEditableItem)item)["LOC_TITLE"].FindControl("lblLocation");
                RadComboBox ddlEditLocation = (RadComboBox)((GridEditableItem)item)["LOC_TITLE"].FindControl("ddlEditLocation");
                Label lblDepartment = (Label)((GridEditableItem)item)["DPT_TITLE"].FindControl("lblDepartment");
                RadComboBox ddlEditDepartment = (RadComboBox)((GridEditableItem)item)["DPT_TITLE"].FindControl("ddlEditDepartment");
                Label lblSection = (Label)((GridEditableItem)item)["SEC_TITLE"].FindControl("lblSection");
                RadComboBox ddlEditSection = (RadComboBox)((GridEditableItem)item)["SEC_TITLE"].FindControl("ddlEditSection");
                Label lblShift = (Label)((GridEditableItem)item)["SHT_TITLE"].FindControl("lblShift");
                RadComboBox ddlEditShift = (RadComboBox)((GridEditableItem)item)["SHT_TITLE"].FindControl("ddlEditShift");
                Label lblDesignation = (Label)((GridEditableItem)item)["DSG_TITLE"].FindControl("lblDesignation");
                RadComboBox ddlEditDesignation = (RadComboBox)((GridEditableItem)item)["DSG_TITLE"].FindControl("ddlEditDesignation");

                // Brings back the labels and the edit/delete buttons, so the row shows its last
                // bound values again.
                lnkEdit.Visible = true;
                lnkDelete.Visible = true;
                lblExpense.Visible = true;
                lblCurrency.Visible = true;
                lblAmount.Visible = true;
                lblLocFrom.Visible = true;
                lblLocTo.Visible = true;
                lblFromDateTime.Visible = true;
                lblToDateTime.Visible = true;
                lblLocation.Visible = true;
                lblDepartment.Visible = true;
                lblSection.Visible = true;
                lblShift.Visible = true;
                lblDesignation.Visible = true;

                // Hides every editor of the row, which covers the location, department, section
                // and designation combo boxes as well as those made visible by Edit.
                lnkUpdate.Visible = false;
                lnkCancel.Visible = false;
                ddlEditExpense.Visible = false;
                ddlEditCurrency.Visible = false;
                txtEditLocFrom.Visible = false;
                txtEditLocTo.Visible = false;
                txtEditFromDateTime.Visible = false;
                txtEditToDateTime.Visible = false;
                ddlEditLocation.Visible = false;
                ddlEditDepartment.Visible = false;
                ddlEditSection.Visible = false;
                ddlEditShift.Visible = false;
                ddlEditDesignation.Visible = false;
                txtEditAmount.Visible = false;
               

                // Dismisses the client progress call here as well, since this branch has no rebind
                // or message to show.
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
            else
            {
                // Update and Delete use the item's ItemIndex as a row index into dtExpense. AddNew
                // instead reads its inputs from the footer item, not from a data row.
                if (e.CommandName.Equals("UpdateRecord"))
                {
                    // Only the editors are needed here, because the labels are refreshed from
                    // dtExpense when the grid is rebound.
                    GridDataItem item = (GridDataItem)e.Item;
                    ImageButton lnkUpdate = (ImageButton)((GridEditableItem)item)["Action"].FindControl("lnkUpdateRecord");
                    ImageButton lnkCancel = (ImageButton)((GridEditableItem)item)["Action"].FindControl("lnkCancelRecord");
                    ImageButton lnkEdit = (ImageButton)((GridEditableItem)item)["Action"].FindControl("lnkEditRecord");
                    ImageButton lnkDelete = (ImageButton)((GridEditableItem)item)["Action"].FindControl("lnkDeleteRecord");

                
                    RadComboBox ddlEditExpense = (RadComboBox)((GridEditableItem)item)["EX_TITLE"].FindControl("ddlEditExpense");
                   
                    RadComboBox ddlEditCurrency = (RadComboBox)((GridEditableItem)item)["CUR_TITLE"].FindControl("ddlEditCurrency");
                    RadNumericTextBox txtEditAmount = (RadNumericTextBox)((GridEditableItem)item)["EXP_AMOUNT"].FindControl("txtEditAmount");                    
                    RadTextBox txtEditLocFrom = (RadTextBox)((GridEditableItem)item)["EXP_DT_LOC_FORM"].FindControl("txtEditLocFrom");                    
                    RadTextBox txtEditLocTo = (RadTextBox)((GridEditableItem)item)["EXP_DT_LOC_TO"].FindControl("txtEditLocTo");                    
                    RadDateTimePicker txtEditFromDateTime = (RadDateTimePicker)((GridEditableItem)item)["EXP_START_DATETIME"].FindControl("txtFromDateTimeEdit");                    
                    RadDateTimePicker txtEditToDateTime = (RadDateTimePicker)((GridEditableItem)item)["EXP_END_DATETIME"].FindControl("txtToDateTimeEdit");                    
                    RadComboBox ddlEditLocation = (RadComboBox)((GridEditableItem)item)["LOC_TITLE"].FindControl("ddlEditLocation");                    
                    RadComboBox ddlEditDepartment = (RadComboBox)((GridEditableItem)item)["DPT_TITLE"].FindControl("ddlEditDepartment");                    
                    RadComboBox ddlEditSection = (RadComboBox)((GridEditableItem)item)["SEC_TITLE"].FindControl("ddlEditSection");                    
                    RadComboBox ddlEditShift = (RadComboBox)((GridEditableItem)item)["SHT_TITLE"].FindControl("ddlEditShift");                    
                    RadComboBox ddlEditDesignation = (RadComboBox)((GridEditableItem)item)["DSG_TITLE"].FindControl("ddlEditDesignation");
                    RadComboBox ddlEditEmpType = (RadComboBox)((GridEditableItem)item)["EMT_TITLE"].FindControl("ddlEditEmpType");
                
                    try
                    {
                        // The DataRow is changed in place, so any columns written before a failed
                        // check below stay changed in dtExpense even though an error is shown. An
                        // index outside the table throws and is reported through the catch block.
                        DataRow drEX = dtExpense.Rows[item.ItemIndex];                        
                        // Workflow, template and sequence values come from page-level labels
                        // rather than from the row, so every saved row carries the page's current
                        // values.
                        drEX["WF_ID"] = lblWFId.Text;
                        drEX["TMP_ID"] = lblTmpId.Text;
                        // For example, a sequence label of "3" stores 3, while an empty label
                        // stores 0. Text that isn't an integer makes Convert.ToInt32 throw a
                        // FormatException, which the catch block then shows.
                        if (!string.IsNullOrEmpty(lblSeqNo.Text))
                            drEX["FLD_SEQUENCENO"] = Convert.ToInt32(lblSeqNo.Text);
                        else
                            drEX["FLD_SEQUENCENO"] = 0;
                        // The employee is always the signed-in user from
                        // CommonMethods.UserContext, whatever the row held before.
                        drEX["EMP_ID"] = CommonMethods.UserContext.EmployeeID;
                        // SelectedIndex must be above 0, so the first item in the combo counts as
                        // no choice. The id and the display title are both stored, letting the
                        // grid show the title without a lookup.
                        if (ddlEditExpense.SelectedIndex > 0)
                        {
                            drEX["EX_ID"] = ddlEditExpense.SelectedValue;
                            drEX["EX_TITLE"] = ddlEditExpense.SelectedItem.Text;
                        }
                        else
                            throw new Exception("Please Select Expense Type");
                        // The currency check follows the same rule: the first item is rejected and
                        // both id and title are stored.
                        if (ddlEditCurrency.SelectedIndex > 0)
                        {
                            drEX["CUR_ID"] = ddlEditCurrency.SelectedValue;
                            drEX["CUR_TITLE"] = ddlEditCurrency.SelectedItem.Text;
                        }
                        else
                            throw new Exception("Please Select Currency");
                        // Convert.ToDecimal parses the text with the current culture, so "12.50"
                        // becomes 12.50 under a culture that uses a dot separator. Empty text is
                        // rejected with a message, and text that fails to parse throws a
                        // FormatException.
                        if (!string.IsNullOrEmpty(txtEditAmount.Text))
                            drEX["EXP_AMOUNT"] = Convert.ToDecimal(txtEditAmount.Text);
                        else
                            throw new Exception("Please Enter Amount");
                        // The shift combo is required and follows the same first-item rule, but
                        // its error text is "Please Select Project".
                        if (ddlEditShift.SelectedIndex > 0)
                        {
                            drEX["SHT_ID"] = ddlEditShift.SelectedValue;
                            drEX["SHT_TITLE"] = ddlEditShift.SelectedItem.Text;
                        }
                        else
                            throw new Exception("Please Select Project");
                        // Both location texts are copied as they are, so empty values are allowed.
                        drEX["EXP_DT_LOC_FORM"] = txtEditLocFrom.Text;
                        drEX["EXP_DT_LOC_TO"] = txtEditLocTo.Text;
                        // A date column is written only when a date is picked, so clearing a
                        // picker keeps the row's earlier value.
                        if (txtEditFromDateTime.SelectedDate.HasValue)
                            drEX["EXP_START_DATETIME"] = Convert.ToDateTime(txtEditFromDateTime.SelectedDate);
                        if (txtEditToDateTime.SelectedDate.HasValue)
                            drEX["EXP_END_DATETIME"] = Convert.ToDateTime(txtEditToDateTime.SelectedDate);

                        // Rebinding to dtExpense rebuilds the grid rows from the table, so the
                        // grid shows the updated values.
                        RadGridExpenseDetail.DataSource = dtExpense;
                        RadGridExpenseDetail.DataBind();

                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                    catch (Exception exp)
                    {
                        // Swaps the success icon for the error icon before showing the message.
                        imgsuccess.Visible = false;
                        imgerror.Visible = true;

                        // When Utilities.GetExceptionMessage returns a non-null text, that text is
                        // shown in place of the raw exception message. Otherwise exp.Message, such
                        // as "Please Select Currency", is shown as it stands.
                        string strExpData = Utilities.GetExceptionMessage(exp.Message);
                        if (strExpData != null)
                            Utilities.SetMessage(lblMessage, strExpData, MessageType.Error);
                        else
                            Utilities.SetMessage(lblMessage, exp.Message, MessageType.Error);
                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }
                else if (e.CommandName.Equals("DeleteRecord"))
                {
                    // Delete removes the row by position only, with no confirmation or key lookup
                    // in this handler.
                    GridDataItem item = (GridDataItem)e.Item;
                    
                    
                    try
                    {
                        // RemoveAt drops the row from the table completely instead of marking it
                        // deleted, so it is gone from every later bind. An out-of-range index
                        // throws and is reported by the catch block.
                        dtExpense.Rows.RemoveAt(item.ItemIndex);
                        // Rebinding shifts the later rows up by one, so their ItemIndex values
                        // match their new table positions.
                        RadGridExpenseDetail.DataSource = dtExpense;
                        RadGridExpenseDetail.DataBind();
                        // The success message is set here, but unlike the error paths the success
                        // and error icons are left as they are.
                        Utilities.SetMessage(lblMessage, "Record Deleted Successfully", MessageType.Information);
                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);

                    }
                    catch (Exception exp)
                    {
                        imgsuccess.Visible = false;
                        imgerror.Visible = true;

                        string strExpData = Utilities.GetExceptionMessage(exp.Message);
                        if (strExpData != null)
                            Utilities.SetMessage(lblMessage, strExpData, MessageType.Error);
                        else
                            Utilities.SetMessage(lblMessage, exp.Message, MessageType.Error);
                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }                                                                       
                }
                else if (e.CommandName.Equals("AddNew"))
                {
                    try
                    {
                    // The cast sits inside the try block, so an AddNew raised from an item that
                    // isn't the footer is reported as an error message.
                    GridFooterItem footer = (GridFooterItem)e.Item;
                        RadComboBox ddlAddExpense = (RadComboBox)footer["EX_TITLE"].FindControl("ddlAddExpense");
                        RadComboBox ddlAddCurrency = (RadComboBox)footer["CUR_TITLE"].FindControl("ddlAddCurrency");
                        RadNumericTextBox txtAddAmount = (RadNumericTextBox)footer["EXP_AMOUNT"].FindControl("txtAddAmount");
                        RadTextBox txtAddLocFrom = (RadTextBox)footer["EXP_DT_LOC_FORM"].FindControl("txtAddLocFrom");
                        RadTextBox txtAddLocTo = (RadTextBox)footer["EXP_DT_LOC_TO"].FindControl("txtAddLocTo");
                        RadDatePicker txtAddFromDateTime = (RadDatePicker)footer["EXP_START_DATETIME"].FindControl("txtFromDateTimeAdd");
                        RadDatePicker txtAddToDateTime = (RadDatePicker)footer["EXP_END_DATETIME"].FindControl("txtToDateTimeAdd");
                        RadComboBox ddlAddLocation = (RadComboBox)footer["LOC_TITLE"].FindControl("ddlAddLocation");
                        RadComboBox ddlAddDepartment = (RadComboBox)footer["DPT_TITLE"].FindControl("ddlAddDepartment");
                        RadComboBox ddlAddSection = (RadComboBox)footer["SEC_TITLE"].FindControl("ddlAddSection");
                        RadComboBox ddlAddShift = (RadComboBox)footer["SHT_TITLE"].FindControl("ddlAddShift");
                        RadComboBox ddlAddDesignation = (RadComboBox)footer["DSG_TITLE"].FindControl("ddlAddDesignation");
                        RadComboBox ddlAddEmpType = (RadComboBox)footer["EMT_TITLE"].FindControl("ddlAddEmpType");
                        // NewRow creates a row with the table's schema that stays detached until
                        // Rows.Add. If any check below throws, dtExpense is left unchanged.
                        DataRow drEX = dtExpense.NewRow();
                        drEX["WF_ID"] = lblWFId.Text;
                        drEX["TMP_ID"] = lblTmpId.Text;
                        // Fills the same page-level and user columns as Update, with the same rule
                        // of 0 for an empty sequence label.
                        if (!string.IsNullOrEmpty(lblSeqNo.Text))
                            drEX["FLD_SEQUENCENO"] = Convert.ToInt32(lblSeqNo.Text);
                        else
                            drEX["FLD_SEQUENCENO"] = 0;
                        drEX["EMP_ID"] = CommonMethods.UserContext.EmployeeID;
                        // Applies the same required-field checks, messages and first-item rule as
                        // Update, in the same order: expense, currency, amount, then shift.
                        if (ddlAddExpense.SelectedIndex > 0)
                        {
                            drEX["EX_ID"] = ddlAddExpense.SelectedValue;
                            drEX["EX_TITLE"] = ddlAddExpense.SelectedItem.Text;
                        }
                        else
                            throw new Exception("Please Select Expense Type");
                        if (ddlAddCurrency.SelectedIndex > 0)
                        {
                            drEX["CUR_ID"] = ddlAddCurrency.SelectedValue;
                            drEX["CUR_TITLE"] = ddlAddCurrency.SelectedItem.Text;
                        }
                        else
                            throw new Exception("Please Select Currency");
                        if (!string.IsNullOrEmpty(txtAddAmount.Text))
                            drEX["EXP_AMOUNT"] = Convert.ToDecimal(txtAddAmount.Text);
                        else
                            throw new Exception("Please Enter Amount");
                        if (ddlAddShift.SelectedIndex > 0)
                        {
                            drEX["SHT_ID"] = ddlAddShift.SelectedValue;
                            drEX["SHT_TITLE"] = ddlAddShift.SelectedItem.Text;
                        }
                        else
                            throw new Exception("Please Select Project");
                        drEX["EXP_DT_LOC_FORM"] = txtAddLocFrom.Text;
                        drEX["EXP_DT_LOC_TO"] = txtAddLocTo.Text;
                        // When no from-date is picked, the row's start column is left unset and
                        // the footer picker is given today's date for the next entry.
                        if (txtAddFromDateTime.SelectedDate.HasValue)
                            drEX["EXP_START_DATETIME"] = Convert.ToDateTime(txtAddFromDateTime.SelectedDate);
                        else
                            txtAddFromDateTime.SelectedDate = DateTime.Now.Date;
                        if (txtAddToDateTime.SelectedDate.HasValue)
                            drEX["EXP_END_DATETIME"] = Convert.ToDateTime(txtAddToDateTime.SelectedDate);
                        else
                            txtAddFromDateTime.SelectedDate = DateTime.Now.Date;

                        // The row joins the table only after every check has passed, so a failed
                        // add never leaves a partial row.
                        dtExpense.Rows.Add(drEX);

                        // Rebinding makes the new row appear as the last grid item, and its
                        // ItemIndex equals its table position.
                        RadGridExpenseDetail.DataSource = dtExpense;
                        RadGridExpenseDetail.DataBind();

                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                    catch (Exception exp)
                    {
                        // The add errors go through the same icon and message steps as Update and
                        // Delete.
                        imgsuccess.Visible = false;
                        imgerror.Visible = true;

                        string strExpData = Utilities.GetExceptionMessage(exp.Message);
                        if (strExpData != null)
                            Utilities.SetMessage(lblMessage, strExpData, MessageType.Error);
                        else
                            Utilities.SetMessage(lblMessage, exp.Message, MessageType.Error);
                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }
            }
        }

        #region RadGrid EVENT
        /// <summary>
        /// The grid raises this event whenever it needs its data, and it returns the same dtExpense
        /// used by the commands above, so those edits survive any later rebinds the grid performs
        /// itself.
        /// </summary>
        protected void RadGridExpenseDetail_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            try
            {
                // Only DataSource is set, not DataBind, because the grid binds by itself after
                // this event.
                RadGridExpenseDetail.DataSource = dtExpense;
            }
            catch (Exception exp)
            {
                // Unlike the command handlers, this path shows the raw exception message without
                // going through Utilities.GetExceptionMessage.
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, exp.Message, MessageType.Error);
            }
        }
        #endregion
    }
}
