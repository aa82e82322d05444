/*
 * Handles the row commands of the Place grid, which lists an employee's placement per period.
 * EditPlace and CancelPlace swap a row between read-only labels and edit combo boxes, while
 * UpdatePlace, DeletePlace and AddNew write through the IBLEmployee object from SetupBLFactory.
 * Each write wraps an EmployeePlacementSchema in an Envelope. Only when that write returns
 * Success.Yes is an HRMS sync log row inserted, with action E, D or A. Only when that insert also
 * returns Success.Yes are the grid rebound and a success message set. lblEmp_Id.Text, txtCode.Text
 * and the session user's Name are the inputs every write block shares.
 */
#region EmployeePlaceOfAssignmentHistory

#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.CORE;
using Telerik.Web.UI;

#endregion

namespace TORSADEX.HR.HRIS.UX
{
    public partial class References : BaseClass
    {
        #region Events

        #region Placement

        /// <summary>
        /// Dispatches on e.CommandName with separate if blocks rather than else-if, so each block
        /// tests the name on its own. String.Equals here is ordinal and case-sensitive, so a
        /// command named "editplace" matches no block and the postback does nothing. Every block
        /// finds its controls by column unique name and then control ID. If a column or template
        /// control is renamed in the markup, FindControl returns null and the first use of that
        /// control throws.
        /// </summary>
        protected void Place_ItemCommand(object source, GridCommandEventArgs e)
        {
            // EditPlace switches only this row into edit mode. The Edit and Delete buttons and all
            // ten display labels are hidden, and the Update and Cancel buttons plus the ten combo
            // boxes in the same cells are shown.
            if (e.CommandName.Equals("EditPlace"))
            {
                // The cast succeeds only when the command came from a data row, not from the
                // header or footer.
                GridDataItem item = (GridDataItem)e.Item;
                ImageButton lnkUpdate = (ImageButton)item["Action"].FindControl("lnkUpdatePlace");
                ImageButton lnkCancel = (ImageButton)item["Action"].FindControl("lnkCancelPlace");
                ImageButton lnkEdit = (ImageButton)item["Action"].FindControl("lnkEditPlace");
                ImageButton lnkDelete = (ImageButton)item["Action"].FindControl("lnkDeletePlace");

                Label lblPeriodControl = (Label)item["CLP_ID"].FindControl("lblPeriodId");
                Label lblLocationControl = (Label)item["LOC_TITLE"].FindControl("lblLocation");
                RadComboBox ddlLocationControl = (RadComboBox)item["LOC_TITLE"].FindControl("ddlEditLocation");
                Label lblDepartmentControl = (Label)item["DPT_TITLE"].FindControl("lblDepartment");
                RadComboBox ddlDepartmentControl = (RadComboBox)item["DPT_TITLE"].FindControl("ddlEditDepartment");
                Label lblSectionControl = (Label)item["SEC_TITLE"].FindControl("lblSection");
                RadComboBox ddlSectionControl = (RadComboBox)item["SEC_TITLE"].FindControl("ddlEditSection");
                Label lblShiftControl = (Label)item["SHT_TITLE"].FindControl("lblShift");
                RadComboBox ddlShiftControl = (RadComboBox)item["SHT_TITLE"].FindControl("ddlEditShift");
                Label lblDesignationControl = (Label)item["DSG_TITLE"].FindControl("lblDesignation");
                RadComboBox ddlDesignationControl = (RadComboBox)item["DSG_TITLE"].FindControl("ddlEditDesignation");
                Label lblEmpGradeControl = (Label)item["EMPG_TITLE"].FindControl("lblEmpGrade");
                RadComboBox ddlEmpGradeControl = (RadComboBox)item["EMPG_TITLE"].FindControl("ddlEditEmpGrade");
                Label lblEmpTypeControl = (Label)item["EMT_TITLE"].FindControl("lblEmpType");
                RadComboBox ddlEmpTypeControl = (RadComboBox)item["EMT_TITLE"].FindControl("ddlEditEmpType");
                Label lblSalaryGroupControl = (Label)item["SLG_TITLE"].FindControl("lblSalaryGroup");
                RadComboBox ddlSalaryGroupControl = (RadComboBox)item["SLG_TITLE"].FindControl("ddlEditSalaryGroup");
                Label lblFuncToEmployeeControl = (Label)item["FUNT"].FindControl("lblFuncToEmployee");
                RadComboBox ddlFuncToEmployeeControl = (RadComboBox)item["FUNT"].FindControl("ddlEditFuncToEmployee");
                Label lblAdminToEmployeeControl = (Label)item["ADMINSTO"].FindControl("lblAdminToEmployee");
                RadComboBox ddlAdminToEmployeeControl = (RadComboBox)item["ADMINSTO"].FindControl("ddlEditAdminToEmployee");


                // Only visibility changes here and no values are copied from the labels into the
                // combo boxes, so each combo box shows whatever selection it already holds.
                lnkEdit.Visible = false;
                lnkDelete.Visible = false;
                lblLocationControl.Visible = false;
                lblDepartmentControl.Visible = false;
                lblSectionControl.Visible = false;
                lblShiftControl.Visible = false;
                lblDesignationControl.Visible = false;
                lblEmpGradeControl.Visible = false;
                lblEmpTypeControl.Visible = false;
                lblSalaryGroupControl.Visible = false;
                lblFuncToEmployeeControl.Visible = false;
                lblAdminToEmployeeControl.Visible = false;
                lnkUpdate.Visible = true;
                lnkCancel.Visible = true;
                ddlLocationControl.Visible = true;
                ddlDepartmentControl.Visible = true;
                ddlSectionControl.Visible = true;
                ddlShiftControl.Visible = true;
                ddlDesignationControl.Visible = true;
                ddlEmpGradeControl.Visible = true;
                ddlEmpTypeControl.Visible = true;
                ddlSalaryGroupControl.Visible = true;
                ddlFuncToEmployeeControl.Visible = true;
                ddlAdminToEmployeeControl.Visible = true;
                // Runs $.hideprogress() in the browser when this postback returns. Every block
                // registers it under the same type and key, typeof(Page) and "closeRemoveToolTip",
                // and ASP.NET emits one block per type and key in a response, so repeated
                // registrations are not duplicated.
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }

            // CancelPlace is the exact mirror of EditPlace: each control shown there is hidden
            // here and the reverse, so the row returns to its labels without saving anything. Any
            // visibility change added to one of the two blocks needs the inverse change in the
            // other.
            if (e.CommandName.Equals("CancelPlace"))
            {
                GridDataItem item = (GridDataItem)e.Item;
                ImageButton lnkUpdate = (ImageButton)item["Action"].FindControl("lnkUpdatePlace");
                ImageButton lnkCancel = (ImageButton)item["Action"].FindControl("lnkCancelPlace");
                ImageButton lnkEdit = (ImageButton)item["Action"].FindControl("lnkEditPlace");
                ImageButton lnkDelete = (ImageButton)item["Action"].FindControl("lnkDeletePlace");

                Label lblPeriodControl = (Label)item["CLP_ID"].FindControl("lblPeriodId");
                Label lblLocationControl = (Label)item["LOC_TITLE"].FindControl("lblLocation");
                RadComboBox ddlLocationControl = (RadComboBox)item["LOC_TITLE"].FindControl("ddlEditLocation");
                Label lblDepartmentControl = (Label)item["DPT_TITLE"].FindControl("lblDepartment");
                RadComboBox ddlDepartmentControl = (RadComboBox)item["DPT_TITLE"].FindControl("ddlEditDepartment");
                Label lblSectionControl = (Label)item["SEC_TITLE"].FindControl("lblSection");
                RadComboBox ddlSectionControl = (RadComboBox)item["SEC_TITLE"].FindControl("ddlEditSection");
                Label lblShiftControl = (Label)item["SHT_TITLE"].FindControl("lblShift");
                RadComboBox ddlShiftControl = (RadComboBox)item["SHT_TITLE"].FindControl("ddlEditShift");
                Label lblDesignationControl = (Label)item["DSG_TITLE"].FindControl("lblDesignation");
                RadComboBox ddlDesignationControl = (RadComboBox)item["DSG_TITLE"].FindControl("ddlEditDesignation");
                Label lblEmpGradeControl = (Label)item["EMPG_TITLE"].FindControl("lblEmpGrade");
                RadComboBox ddlEmpGradeControl = (RadComboBox)item["EMPG_TITLE"].FindControl("ddlEditEmpGrade");
                Label lblEmpTypeControl = (Label)item["EMT_TITLE"].FindControl("lblEmpType");
                RadComboBox ddlEmpTypeControl = (RadComboBox)item["EMT_TITLE"].FindControl("ddlEditEmpType");
                Label lblSalaryGroupControl = (Label)item["SLG_TITLE"].FindControl("lblSalaryGroup");
                RadComboBox ddlSalaryGroupControl = (RadComboBox)item["SLG_TITLE"].FindControl("ddlEditSalaryGroup");
                Label lblFuncToEmployeeControl = (Label)item["FUNT"].FindControl("lblFuncToEmployee");
                RadComboBox ddlFuncToEmployeeControl = (RadComboBox)item["FUNT"].FindControl("ddlEditFuncToEmployee");
                Label lblAdminToEmployeeControl = (Label)item["ADMINSTO"].FindControl("lblAdminToEmployee");
                RadComboBox ddlAdminToEmployeeControl = (RadComboBox)item["ADMINSTO"].FindControl("ddlEditAdminToEmployee");

                lnkEdit.Visible = true;
                lnkDelete.Visible = true;
                lblLocationControl.Visible = true;
                lblDepartmentControl.Visible = true;
                lblSectionControl.Visible = true;
                lblShiftControl.Visible = true;
                lblDesignationControl.Visible = true;
                lblEmpGradeControl.Visible = true;
                lblEmpTypeControl.Visible = true;
                lblSalaryGroupControl.Visible = true;
                lblFuncToEmployeeControl.Visible = true;
                lblAdminToEmployeeControl.Visible = true;
                lnkUpdate.Visible = false;
                lnkCancel.Visible = false;
                ddlLocationControl.Visible = false;
                ddlDepartmentControl.Visible = false;
                ddlSectionControl.Visible = false;
                ddlShiftControl.Visible = false;
                ddlDesignationControl.Visible = false;
                ddlEmpGradeControl.Visible = false;
                ddlEmpTypeControl.Visible = false;
                ddlSalaryGroupControl.Visible = false;
                ddlFuncToEmployeeControl.Visible = false;
                ddlAdminToEmployeeControl.Visible = false;
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }

            // UpdatePlace saves the edited row. The employee comes from lblEmp_Id.Text and the
            // period from the row's period label, and together they identify which placement row
            // EditEmpPlacement changes.
            if (e.CommandName.Equals("UpdatePlace"))
            {
                GridDataItem item = (GridDataItem)e.Item;

                Label lblPeriodControl = (Label)item["CLP_ID"].FindControl("lblPeriodId");
                Label lblLocationControl = (Label)item["LOC_TITLE"].FindControl("lblLocation");
                RadComboBox ddlLocationControl = (RadComboBox)item["LOC_TITLE"].FindControl("ddlEditLocation");
                Label lblDepartmentControl = (Label)item["DPT_TITLE"].FindControl("lblDepartment");
                RadComboBox ddlDepartmentControl = (RadComboBox)item["DPT_TITLE"].FindControl("ddlEditDepartment");
                Label lblSectionControl = (Label)item["SEC_TITLE"].FindControl("lblSection");
                RadComboBox ddlSectionControl = (RadComboBox)item["SEC_TITLE"].FindControl("ddlEditSection");
                Label lblShiftControl = (Label)item["SHT_TITLE"].FindControl("lblShift");
                RadComboBox ddlShiftControl = (RadComboBox)item["SHT_TITLE"].FindControl("ddlEditShift");
                Label lblDesignationControl = (Label)item["DSG_TITLE"].FindControl("lblDesignation");
                RadComboBox ddlDesignationControl = (RadComboBox)item["DSG_TITLE"].FindControl("ddlEditDesignation");
                Label lblEmpGradeControl = (Label)item["EMPG_TITLE"].FindControl("lblEmpGrade");
                RadComboBox ddlEmpGradeControl = (RadComboBox)item["EMPG_TITLE"].FindControl("ddlEditEmpGrade");
                Label lblEmpTypeControl = (Label)item["EMT_TITLE"].FindControl("lblEmpType");
                RadComboBox ddlEmpTypeControl = (RadComboBox)item["EMT_TITLE"].FindControl("ddlEditEmpType");
                Label lblSalaryGroupControl = (Label)item["SLG_TITLE"].FindControl("lblSalaryGroup");
                RadComboBox ddlSalaryGroupControl = (RadComboBox)item["SLG_TITLE"].FindControl("ddlEditSalaryGroup");
                Label lblFuncToEmployeeControl = (Label)item["FUNT"].FindControl("lblFuncToEmployee");
                RadComboBox ddlFuncToEmployeeControl = (RadComboBox)item["FUNT"].FindControl("ddlEditFuncToEmployee");
                Label lblAdminToEmployeeControl = (Label)item["ADMINSTO"].FindControl("lblAdminToEmployee");
                RadComboBox ddlAdminToEmployeeControl = (RadComboBox)item["ADMINSTO"].FindControl("ddlEditAdminToEmployee");

                try
                {
                    int value = 0;
                    IBLEmployee objBLEmployee = SetupBLFactory.GetEmployee();

                    IEnvelope oEnvelope = new Envelope();
                    EmployeePlacementSchema oEmployeePlacementSchema = new EmployeePlacementSchema();
                    oEmployeePlacementSchema.ID = lblEmp_Id.Text;
                    // Convert.ToInt32 parses the label text, so "7" gives 7. Empty or non-numeric
                    // text throws FormatException, which the catch below turns into an error
                    // message.
                    oEmployeePlacementSchema.Period = System.Convert.ToInt32(lblPeriodControl.Text);

                    // Index 0 is treated as the no-choice entry. With items [placeholder, A, B]
                    // and B chosen, SelectedIndex is 2 and B's value is copied; at index 0 the
                    // property stays unset on the fresh schema. The same test guards each of the
                    // ten combo boxes below.
                    if (ddlLocationControl.SelectedIndex > 0)
                        oEmployeePlacementSchema.Location = ddlLocationControl.SelectedValue;

                    if (ddlDepartmentControl.SelectedIndex > 0)
                        oEmployeePlacementSchema.Department = ddlDepartmentControl.SelectedValue;

                    if (ddlSectionControl.SelectedIndex > 0)
                        oEmployeePlacementSchema.Section = ddlSectionControl.SelectedValue;

                    if (ddlDesignationControl.SelectedIndex > 0)
                        oEmployeePlacementSchema.Designation = ddlDesignationControl.SelectedValue;

                    if (ddlShiftControl.SelectedIndex > 0)
                        oEmployeePlacementSchema.Shift = ddlShiftControl.SelectedValue;

                    if (ddlEmpGradeControl.SelectedIndex > 0)
                        oEmployeePlacementSchema.Grade = ddlEmpGradeControl.SelectedValue;

                    if (ddlEmpTypeControl.SelectedIndex > 0)
                        oEmployeePlacementSchema.EmployeeType = ddlEmpTypeControl.SelectedValue;

                    if (ddlSalaryGroupControl.SelectedIndex > 0)
                        oEmployeePlacementSchema.SalaryGroup = ddlSalaryGroupControl.SelectedValue;

                    // When editing, the functional and administrative job titles come from the
                    // row's own combo boxes. AddNew instead takes them from the employee's job
                    // description lookup.
                    if (ddlFuncToEmployeeControl.SelectedIndex > 0)
                        oEmployeePlacementSchema.JobDescrptionFunctional = ddlFuncToEmployeeControl.SelectedValue;

                    if (ddlAdminToEmployeeControl.SelectedIndex > 0)
                        oEmployeePlacementSchema.JobDescrptionAdministrative = ddlAdminToEmployeeControl.SelectedValue;


                    // The schema becomes the envelope's master object, and EditEmpPlacement's
                    // integer result is compared with Success.Yes. Any other value ends the block
                    // without touching the page.
                    oEnvelope.SetMaster(oEmployeePlacementSchema);
                    value = objBLEmployee.EditEmpPlacement(oEnvelope);
                    if (value == (int)Success.Yes)
                    {
                        #region HRMSSynch
                        // Add new record in HRMS SYNCLOG
                        HRMSSynlogSchema oHRMSSynlogSchema = new HRMSSynlogSchema();
                        // The log row records which table and key changed. The table ID is looked
                        // up by the enum name that ToString gives for
                        // TableNames.SETUP_EMPLOYEEPLACEMENT. Key slot 1 holds txtCode.Text and
                        // slot 2 holds the period, and slots 3 to 6 are left empty.
                        oHRMSSynlogSchema.HSL_Isyncid = CommonMethods.getMaxSyncID();
                        oHRMSSynlogSchema.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.SETUP_EMPLOYEEPLACEMENT.ToString());
                        // Reads the signed-in user's name from the dictionary kept in
                        // Session["User"]. If the session entry or its "Name" key is absent, this
                        // line throws and the catch reports it.
                        oHRMSSynlogSchema.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];
                        oHRMSSynlogSchema.HSL_spkname1 = txtCode.Text;
                        oHRMSSynlogSchema.HSL_spkname2 = oEmployeePlacementSchema.Period.ToString();
                        oHRMSSynlogSchema.HSL_spkname3 = string.Empty;
                        oHRMSSynlogSchema.HSL_spkname4 = string.Empty;
                        oHRMSSynlogSchema.HSL_spkname5 = string.Empty;
                        oHRMSSynlogSchema.HSL_spkname6 = string.Empty;
                        // SyncAction.E.ToString() stores the letter E. The update, delete and add
                        // blocks build their log rows with the same settings except this letter,
                        // which is D for delete and A for add.
                        oHRMSSynlogSchema.HSL_saction = SyncAction.E.ToString();
                        // Each new log row starts with syncTag set to the integer value of
                        // Success.No, HRMSsyncTag set to 0 and an empty message. Verify, Approve
                        // and Reject are fixed at "Y", 1 and 0.
                        oHRMSSynlogSchema.HSL_syncTag = (int)Success.No;
                        oHRMSSynlogSchema.HSL_HRMSsyncTag = 0;
                        oHRMSSynlogSchema.HSL_HRMSsyncMessage = string.Empty;
                        oHRMSSynlogSchema.HSL_Verify = "Y";
                        oHRMSSynlogSchema.HSL_Approve = 1;
                        oHRMSSynlogSchema.HSL_Reject = 0;

                        int returnValue = 0;
                        IBLHRMSSynlog objBLHRMSSynlog = SetupBLFactory.GetHRMSSynclog();
                        IEnvelope oEnvelopeSynchLog = new Envelope();
                        oEnvelopeSynchLog.SetMaster(oHRMSSynlogSchema);

                        // The log insert is a separate call made after EditEmpPlacement has
                        // returned. The page is refreshed and the message shown only when both
                        // calls return Success.Yes.
                        returnValue = objBLHRMSSynlog.Insert(oEnvelopeSynchLog);
                        #endregion

                        if (returnValue == (int)Success.Yes)
                        {
                            // After a save, BindPlacement is called with the employee ID and then
                            // Place.DataBind rebuilds the rows. The order matters because DataBind
                            // draws from whatever BindPlacement prepared.
                            BindPlacement(lblEmp_Id.Text);
                            Place.DataBind();
                            // Shows the success image and hides the error image. The catch blocks
                            // set the opposite pair, so after a success or a caught exception
                            // exactly one of the two is visible.
                            imgsuccess.Visible = true;
                            imgerror.Visible = false;
                            Utilities.SetMessage(lblMessage, "Record Updated Successfully", MessageType.Success);
                            // Adds lblMsg into the grid's own control collection. Of the three
                            // write paths, only update does this.
                            Place.Controls.Add(this.lblMsg);
                            ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions from parsing, the session lookup or either business call land
                    // here. Utilities.GetExceptionMessage gets the raw text, and when its result
                    // is non-null that result is shown instead of ex.Message.
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    string message = Utilities.GetExceptionMessage(ex.Message);
                    if (message != null)
                        Utilities.SetMessage(lblMessage,message, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage,ex.Message, MessageType.Error);

                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);

                }
            }

            // DeletePlace removes one placement. The employee and period are read from
            // DataKeyValues at this row's ItemIndex, so EMP_ID and CLP_ID must be among the table
            // view's data key names. These reads sit before the try block.
            if (e.CommandName.Equals("DeletePlace"))
            {
                GridDataItem dataItem = (GridDataItem)e.Item;
                string Id = dataItem.OwnerTableView.DataKeyValues[dataItem.ItemIndex]["EMP_ID"].ToString();
                string keyId = dataItem.OwnerTableView.DataKeyValues[dataItem.ItemIndex]["CLP_ID"].ToString();

                IBLEmployee loanApp = SetupBLFactory.GetEmployee();
                IEnvelope envelope = new Envelope();
                EmployeePlacementSchema oEmployeePlacementSchema = new EmployeePlacementSchema();
                try
                {
                    oEmployeePlacementSchema.ID = Id;
                    // The CLP_ID key is parsed as the integer period, so "3" becomes 3. The sync
                    // log below records txtCode.Text, not this row's EMP_ID, in key slot 1.
                    oEmployeePlacementSchema.Period = System.Convert.ToInt32(keyId);
                    envelope.SetMaster(oEmployeePlacementSchema);
                    // RemovePlacement must return Success.Yes before the log row with action D is
                    // written. Otherwise the block ends with no message.
                    int retval = loanApp.RemovePlacement(envelope);
                    if (retval == (int)Success.Yes)
                    {
                        // Add new record in HRMS SYNCLOG
                        HRMSSynlogSchema oHRMSSynlogSchema = new HRMSSynlogSchema();
                        oHRMSSynlogSchema.HSL_Isyncid = CommonMethods.getMaxSyncID();
                        oHRMSSynlogSchema.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.SETUP_EMPLOYEEPLACEMENT.ToString());
                        oHRMSSynlogSchema.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];
                        oHRMSSynlogSchema.HSL_spkname1 = txtCode.Text;
                        oHRMSSynlogSchema.HSL_spkname2 = oEmployeePlacementSchema.Period.ToString();
                        oHRMSSynlogSchema.HSL_spkname3 = string.Empty;
                        oHRMSSynlogSchema.HSL_spkname4 = string.Empty;
                        oHRMSSynlogSchema.HSL_spkname5 = string.Empty;
                        oHRMSSynlogSchema.HSL_spkname6 = string.Empty;
                        oHRMSSynlogSchema.HSL_saction = SyncAction.D.ToString();
                        oHRMSSynlogSchema.HSL_syncTag = (int)Success.No;
                        oHRMSSynlogSchema.HSL_HRMSsyncTag = 0;
                        oHRMSSynlogSchema.HSL_HRMSsyncMessage = string.Empty;
                        oHRMSSynlogSchema.HSL_Verify = "Y";
                        oHRMSSynlogSchema.HSL_Approve = 1;
                        oHRMSSynlogSchema.HSL_Reject = 0;

                        int returnValue = 0;
                        IBLHRMSSynlog objBLHRMSSynlog = SetupBLFactory.GetHRMSSynclog();
                        IEnvelope oEnvelopeSynchLog = new Envelope();
                        oEnvelopeSynchLog.SetMaster(oHRMSSynlogSchema);

                        returnValue = objBLHRMSSynlog.Insert(oEnvelopeSynchLog);

                        // On a successful log insert, the grid is rebound through BindPlacement
                        // and Place.DataBind so the deleted row no longer appears.
                        if (returnValue == (int)Success.Yes)
                        {
                            imgsuccess.Visible = true;
                            imgerror.Visible = false;
                            BindPlacement(lblEmp_Id.Text);
                            Place.DataBind();
                            Utilities.SetMessage(lblMessage, "Record Deleted Successfully", MessageType.Success);
                            ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                        
                        }
                    }
                }
                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    // The message is mapped the same way as in the update catch. A non-null mapped
                    // text replaces the raw exception message.
                    string message = Utilities.GetExceptionMessage(ex.Message);
                    if (message != null)
                        Utilities.SetMessage(lblMessage,message, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage,ex.Message, MessageType.Error);
                }
            }

            // AddNew inserts a placement from the grid's footer row, so e.Item is cast to
            // GridFooterItem and the ddlAdd combo boxes are read instead of the row's ddlEdit
            // ones. Here the period is chosen from a combo box, whereas update reads it from the
            // existing row's label.
            if (e.CommandName.Equals("AddNew"))
            {
                try
                {
                    IBLEmployee objBLEmployee = SetupBLFactory.GetEmployee();
                    IEnvelope oEnvelope = new Envelope();
                    EmployeePlacementSchema oEmployeePlacementSchema = new EmployeePlacementSchema();

                    int returnVal = 0;
                    //Get Controls
                    GridFooterItem footerItem = (GridFooterItem)e.Item;
                    // The footer's functional and administrative combo boxes are found but never
                    // read. Those two values come only from the job description lookup below.
                    RadComboBox ddlPeriod = (RadComboBox)footerItem["CLP_DESCRIPTION"].FindControl("ddlAddPeriod");
                    RadComboBox ddlLocation = (RadComboBox)footerItem["LOC_TITLE"].FindControl("ddlAddLocation");
                    RadComboBox ddlDepartment = (RadComboBox)footerItem["DPT_TITLE"].FindControl("ddlAddDepartment");
                    RadComboBox ddlSection = (RadComboBox)footerItem["SEC_TITLE"].FindControl("ddlAddSection");
                    RadComboBox ddlShift = (RadComboBox)footerItem["SHT_TITLE"].FindControl("ddlAddShift");
                    RadComboBox ddlDesignation = (RadComboBox)footerItem["DSG_TITLE"].FindControl("ddlAddDesignation");
                    RadComboBox ddlEmpGrade = (RadComboBox)footerItem["EMPG_TITLE"].FindControl("ddlAddEmpGrade");
                    RadComboBox ddlEmployeeType = (RadComboBox)footerItem["EMT_TITLE"].FindControl("ddlAddEmpType");
                    RadComboBox ddlSalaryGroup = (RadComboBox)footerItem["SLG_TITLE"].FindControl("ddlAddSalaryGroup");
                    RadComboBox ddlFunctionalEmployee = (RadComboBox)footerItem["FUNT"].FindControl("ddlAddFuncToEmployee");
                    RadComboBox ddlAdministrativeEmployee = (RadComboBox)footerItem["ADMINSTO"].FindControl("ddlAddAdminToEmployee");


                    // When an employee ID is present, the employee's job description is fetched
                    // and the first returned row supplies JD_ID, JBT_ID_FUNC and JBT_ID_ADMIN.
                    // With no rows these fields keep their defaults, and with an empty ID they are
                    // set to null explicitly.
                    if (lblEmp_Id.Text != String.Empty)
                    {
                        oEnvelope.SetMaster(lblEmp_Id.Text);
                        // The master of the returned envelope is cast to DataSet. A result with no
                        // tables makes Tables[0] throw, and the catch reports it.
                        DataSet ds = (DataSet)objBLEmployee.GetJDbyEmployee(oEnvelope).GetMaster();
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            String JD_ID = ds.Tables[0].Rows[0]["JD_ID"].ToString();
                            oEmployeePlacementSchema.JobDescrptionID = JD_ID;

                            String JD_FUNC_ID = ds.Tables[0].Rows[0]["JBT_ID_FUNC"].ToString();
                            oEmployeePlacementSchema.JobDescrptionFunctional = JD_FUNC_ID;

                            String JD_ADMIN_ID = ds.Tables[0].Rows[0]["JBT_ID_ADMIN"].ToString();
                            oEmployeePlacementSchema.JobDescrptionAdministrative = JD_ADMIN_ID;
                        }
                    }
                    else
                    {
                        oEmployeePlacementSchema.JobDescrptionID = null;
                        oEmployeePlacementSchema.JobDescrptionFunctional = null;
                        oEmployeePlacementSchema.JobDescrptionAdministrative = null;
                    }

                    // The employee ID is assigned even when empty. The code is copied only when
                    // txtCode has text, but the sync log still records txtCode.Text as it stands.
                    oEmployeePlacementSchema.ID = lblEmp_Id.Text;

                    if (txtCode.Text != String.Empty)
                        oEmployeePlacementSchema.Code = txtCode.Text;

                    // Period is parsed only when a real entry is picked, so a selected value "5"
                    // becomes 5. Left at index 0, Period keeps the schema's default, and that
                    // default is what key slot 2 of the sync log records.
                    if (ddlPeriod.SelectedIndex > 0)
                        oEmployeePlacementSchema.Period = System.Convert.ToInt32(ddlPeriod.SelectedValue);

                    if (ddlLocation.SelectedIndex > 0)
                        oEmployeePlacementSchema.Location = ddlLocation.SelectedValue;

                    if (ddlDepartment.SelectedIndex > 0)
                        oEmployeePlacementSchema.Department = ddlDepartment.SelectedValue;

                    if (ddlDesignation.SelectedIndex > 0)
                        oEmployeePlacementSchema.Designation = ddlDesignation.SelectedValue;

                    if (ddlShift.SelectedIndex > 0)
                        oEmployeePlacementSchema.Shift = ddlShift.SelectedValue;

                    if (ddlEmpGrade.SelectedIndex > 0)
                        oEmployeePlacementSchema.Grade = ddlEmpGrade.SelectedValue;

                    if (ddlEmployeeType.SelectedIndex > 0)
                        oEmployeePlacementSchema.EmployeeType = ddlEmployeeType.SelectedValue;

                    if (ddlSalaryGroup.SelectedIndex > 0)
                        oEmployeePlacementSchema.SalaryGroup = ddlSalaryGroup.SelectedValue;

                    // Section is assigned last here but in third place in the update block. The
                    // order makes no difference, because each property is set independently before
                    // the envelope is built.
                    if (ddlSection.SelectedIndex > 0)
                        oEmployeePlacementSchema.Section = ddlSection.SelectedValue;


                    oEnvelope.SetMaster(oEmployeePlacementSchema);
                    // InsertPlace must return Success.Yes before the log row with action A is
                    // written and the grid refreshed.
                    returnVal = objBLEmployee.InsertPlace(oEnvelope);
                    if (returnVal == (int)Success.Yes)
                    {

                        #region HRMSSynch
                        // Add new record in HRMS SYNCLOG
                        HRMSSynlogSchema oHRMSSynlogSchema = new HRMSSynlogSchema();
                        oHRMSSynlogSchema.HSL_Isyncid = CommonMethods.getMaxSyncID();
                        oHRMSSynlogSchema.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.SETUP_EMPLOYEEPLACEMENT.ToString());
                        oHRMSSynlogSchema.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];
                        oHRMSSynlogSchema.HSL_spkname1 = txtCode.Text;
                        oHRMSSynlogSchema.HSL_spkname2 = oEmployeePlacementSchema.Period.ToString();
                        oHRMSSynlogSchema.HSL_spkname3 = string.Empty;
                        oHRMSSynlogSchema.HSL_spkname4 = string.Empty;
                        oHRMSSynlogSchema.HSL_spkname5 = string.Empty;
                        oHRMSSynlogSchema.HSL_spkname6 = string.Empty;
                        oHRMSSynlogSchema.HSL_saction = SyncAction.A.ToString();
                        oHRMSSynlogSchema.HSL_syncTag = (int)Success.No;
                        oHRMSSynlogSchema.HSL_HRMSsyncTag = 0;
                        oHRMSSynlogSchema.HSL_HRMSsyncMessage = string.Empty;
                        oHRMSSynlogSchema.HSL_Verify = "Y";
                        oHRMSSynlogSchema.HSL_Approve = 1;
                        oHRMSSynlogSchema.HSL_Reject = 0;

                        int returnValue = 0;
                        IBLHRMSSynlog objBLHRMSSynlog = SetupBLFactory.GetHRMSSynclog();
                        IEnvelope oEnvelopeSynchLog = new Envelope();
                        oEnvelopeSynchLog.SetMaster(oHRMSSynlogSchema);

                        returnValue = objBLHRMSSynlog.Insert(oEnvelopeSynchLog);
                        #endregion

                        if (returnValue == (int)Success.Yes)
                        {
                            // Rebinding makes the new placement appear in the grid.
                            BindPlacement(lblEmp_Id.Text);
                            Place.DataBind();
                            imgsuccess.Visible = true;
                            imgerror.Visible = false;
                            Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Success);
                            ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                        }
                    }

                }
                catch (Exception ex)
                {
                    // Uses the same message mapping as the other catch blocks, then registers the
                    // progress-hiding script so the browser indicator is also cleared when the
                    // insert fails.
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    string message = Utilities.GetExceptionMessage(ex.Message);
                    if (message != null)
                        Utilities.SetMessage(lblMessage,message, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage,ex.Message, MessageType.Error);
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }
        }

        #endregion

        #endregion
    }
}
#endregion
