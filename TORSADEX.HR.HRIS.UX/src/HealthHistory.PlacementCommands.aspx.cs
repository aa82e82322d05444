/*
 * Handles the Place grid's commands for an employee's placements per period. EditPlace and
 * CancelPlace only swap a row between labels and combo boxes on the server, while UpdatePlace,
 * DeletePlace and AddNew wrap an EmployeePlacementSchema in an Envelope and pass it to the
 * employee business object from SetupBLFactory. When that call returns 1, the branch writes an
 * HRMS sync-log row with action E, D or A, and only when that insert also returns 1 does it rebind
 * the grid through BindPlacement and report success. All branches read page-level state: lblEmp_Id
 * for the employee id, txtCode for the sync-log key, and the user name in Session["User"].
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class HealthHistory : BaseClass
    {
        #region Placement

        /// <summary>
        /// Dispatches on e.CommandName, compared case-sensitively with Equals, so a grid button
        /// must carry exactly EditPlace, CancelPlace, UpdatePlace, DeletePlace or AddNew. The
        /// EditPlace test is a separate if, while CancelPlace heads an if/else chain, so an
        /// EditPlace command also enters the else part, where it matches none of the remaining
        /// names and does nothing more.
        /// </summary>
        protected void Place_ItemCommand(object source, GridCommandEventArgs e)
        {
            if (e.CommandName.Equals("EditPlace"))
            {
                // The row that raised the command. Each lookup below finds a control by ID inside
                // a named grid column, so the column names and control IDs here must match the
                // grid markup; otherwise FindControl yields null and the first Visible assignment
                // on it throws NullReferenceException.
                GridDataItem item = (GridDataItem)e.Item;
                ImageButton btnUpdate = (ImageButton)item["Action"].FindControl("lnkUpdatePlace");
                ImageButton btnCancel = (ImageButton)item["Action"].FindControl("lnkCancelPlace");
                ImageButton btnEdit = (ImageButton)item["Action"].FindControl("lnkEditPlace");
                ImageButton btnDelete = (ImageButton)item["Action"].FindControl("lnkDeletePlace");
                Label lblperiodId = (Label)item["CLP_ID"].FindControl("lblPeriodId");
                Label lblLocation = (Label)item["LOC_TITLE"].FindControl("lblLocation");
                RadComboBox ddlLocation = (RadComboBox)item["LOC_TITLE"].FindControl("ddlEditLocation");
                Label lblDepartment = (Label)item["DPT_TITLE"].FindControl("lblDepartment");
                RadComboBox ddlDepartment = (RadComboBox)item["DPT_TITLE"].FindControl("ddlEditDepartment");
                Label lblSection = (Label)item["SEC_TITLE"].FindControl("lblSection");
                RadComboBox ddlSection = (RadComboBox)item["SEC_TITLE"].FindControl("ddlEditSection");
                Label lblShift = (Label)item["SHT_TITLE"].FindControl("lblShift");
                RadComboBox ddlShift = (RadComboBox)item["SHT_TITLE"].FindControl("ddlEditShift");
                Label lblDesignation = (Label)item["DSG_TITLE"].FindControl("lblDesignation");
                RadComboBox ddlDesignation = (RadComboBox)item["DSG_TITLE"].FindControl("ddlEditDesignation");
                Label lblEmpGrade = (Label)item["EMPG_TITLE"].FindControl("lblEmpGrade");
                RadComboBox ddlEmpGrade = (RadComboBox)item["EMPG_TITLE"].FindControl("ddlEditEmpGrade");
                Label lblEmpType = (Label)item["EMT_TITLE"].FindControl("lblEmpType");
                RadComboBox ddlEmpType = (RadComboBox)item["EMT_TITLE"].FindControl("ddlEditEmpType");
                Label lblSalaryGroup = (Label)item["SLG_TITLE"].FindControl("lblSalaryGroup");
                RadComboBox ddlSalaryGroup = (RadComboBox)item["SLG_TITLE"].FindControl("ddlEditSalaryGroup");
                Label lblFuncToEmployee = (Label)item["FUNT"].FindControl("lblFuncToEmployee");
                RadComboBox ddlFuncToEmployee = (RadComboBox)item["FUNT"].FindControl("ddlEditFuncToEmployee");
                Label lblAdminToEmployee = (Label)item["ADMINSTO"].FindControl("lblAdminToEmployee");
                RadComboBox ddlAdminToEmployee = (RadComboBox)item["ADMINSTO"].FindControl("ddlEditAdminToEmployee");

                // Edit mode hides the Edit and Delete buttons and every read-only label, and the
                // combo boxes in the same cells are shown in their place, so the row is edited in
                // place rather than through a separate edit form. This branch reads no data; the
                // combo boxes keep whatever items and selection they already carry.
                btnEdit.Visible = false;
                btnDelete.Visible = false;
                lblLocation.Visible = false;
                lblDepartment.Visible = false;
                lblSection.Visible = false;
                lblShift.Visible = false;
                lblDesignation.Visible = false;
                lblEmpGrade.Visible = false;
                lblEmpType.Visible = false;
                lblSalaryGroup.Visible = false;
                lblFuncToEmployee.Visible = false;
                lblAdminToEmployee.Visible = false;

                // Update and Cancel take the place of Edit and Delete while the row is in edit
                // mode.
                btnUpdate.Visible = true;
                btnCancel.Visible = true;
                ddlLocation.Visible = true;
                ddlDepartment.Visible = true;
                ddlSection.Visible = true;
                ddlShift.Visible = true;
                ddlDesignation.Visible = true;
                ddlEmpGrade.Visible = true;
                ddlEmpType.Visible = true;
                ddlSalaryGroup.Visible = true;
                ddlFuncToEmployee.Visible = true;
                ddlAdminToEmployee.Visible = true;
                // Registers the client call $.hideprogress() for this response under the key
                // closeRemoveToolTip; ASP.NET keeps only the first script registered for a given
                // type and key in one request, so repeating it in the same postback adds nothing.
                // The final true makes ASP.NET wrap the text in script tags.
                ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
            // Mirrors the EditPlace branch: labels and Edit/Delete come back, combo boxes and
            // Update/Cancel are hidden. Nothing is saved here, and the labels, which this code
            // never changed, still show the text they held before editing.
            if (e.CommandName.Equals("CancelPlace"))
            {
                GridDataItem item = (GridDataItem)e.Item;
                ImageButton btnUpdate = (ImageButton)item["Action"].FindControl("lnkUpdatePlace");
                ImageButton btnCancel = (ImageButton)item["Action"].FindControl("lnkCancelPlace");
                ImageButton btnEdit = (ImageButton)item["Action"].FindControl("lnkEditPlace");
                ImageButton btnDelete = (ImageButton)item["Action"].FindControl("lnkDeletePlace");
                Label lblperiodId = (Label)item["CLP_ID"].FindControl("lblPeriodId");
                Label lblLocation = (Label)item["LOC_TITLE"].FindControl("lblLocation");
                RadComboBox ddlLocation = (RadComboBox)item["LOC_TITLE"].FindControl("ddlEditLocation");
                Label lblDepartment = (Label)item["DPT_TITLE"].FindControl("lblDepartment");
                RadComboBox ddlDepartment = (RadComboBox)item["DPT_TITLE"].FindControl("ddlEditDepartment");
                Label lblSection = (Label)item["SEC_TITLE"].FindControl("lblSection");
                RadComboBox ddlSection = (RadComboBox)item["SEC_TITLE"].FindControl("ddlEditSection");
                Label lblShift = (Label)item["SHT_TITLE"].FindControl("lblShift");
                RadComboBox ddlShift = (RadComboBox)item["SHT_TITLE"].FindControl("ddlEditShift");
                Label lblDesignation = (Label)item["DSG_TITLE"].FindControl("lblDesignation");
                RadComboBox ddlDesignation = (RadComboBox)item["DSG_TITLE"].FindControl("ddlEditDesignation");
                Label lblEmpGrade = (Label)item["EMPG_TITLE"].FindControl("lblEmpGrade");
                RadComboBox ddlEmpGrade = (RadComboBox)item["EMPG_TITLE"].FindControl("ddlEditEmpGrade");
                Label lblEmpType = (Label)item["EMT_TITLE"].FindControl("lblEmpType");
                RadComboBox ddlEmpType = (RadComboBox)item["EMT_TITLE"].FindControl("ddlEditEmpType");
                Label lblSalaryGroup = (Label)item["SLG_TITLE"].FindControl("lblSalaryGroup");
                RadComboBox ddlSalaryGroup = (RadComboBox)item["SLG_TITLE"].FindControl("ddlEditSalaryGroup");
                Label lblFuncToEmployee = (Label)item["FUNT"].FindControl("lblFuncToEmployee");
                RadComboBox ddlFuncToEmployee = (RadComboBox)item["FUNT"].FindControl("ddlEditFuncToEmployee");
                Label lblAdminToEmployee = (Label)item["ADMINSTO"].FindControl("lblAdminToEmployee");
                RadComboBox ddlAdminToEmployee = (RadComboBox)item["ADMINSTO"].FindControl("ddlEditAdminToEmployee");
                
                btnEdit.Visible = true;
                btnDelete.Visible = true;
                lblLocation.Visible = true;
                lblDepartment.Visible = true;
                lblSection.Visible = true;
                lblShift.Visible = true;
                lblDesignation.Visible = true;
                lblEmpGrade.Visible = true;
                lblEmpType.Visible = true;
                lblSalaryGroup.Visible = true;
                lblFuncToEmployee.Visible = true;
                lblAdminToEmployee.Visible = true;

                btnUpdate.Visible = false;
                btnCancel.Visible = false;
                ddlLocation.Visible = false;
                ddlDepartment.Visible = false;
                ddlSection.Visible = false;
                ddlShift.Visible = false;
                ddlDesignation.Visible = false;
                ddlEmpGrade.Visible = false;
                ddlEmpType.Visible = false;
                ddlSalaryGroup.Visible = false;
                ddlFuncToEmployee.Visible = false;
                ddlAdminToEmployee.Visible = false;
                ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
            else
            {
                // Saves the row's combo-box selections for the period held in that row's
                // lblPeriodId label.
                if (e.CommandName.Equals("UpdatePlace"))
                {
                    GridDataItem item = (GridDataItem)e.Item;
                    Label lblperiodId = (Label)item["CLP_ID"].FindControl("lblPeriodId");
                    Label lblLocation = (Label)item["LOC_TITLE"].FindControl("lblLocation");
                    RadComboBox ddlLocation = (RadComboBox)item["LOC_TITLE"].FindControl("ddlEditLocation");
                    Label lblDepartment = (Label)item["DPT_TITLE"].FindControl("lblDepartment");
                    RadComboBox ddlDepartment = (RadComboBox)item["DPT_TITLE"].FindControl("ddlEditDepartment");
                    Label lblSection = (Label)item["SEC_TITLE"].FindControl("lblSection");
                    RadComboBox ddlSection = (RadComboBox)item["SEC_TITLE"].FindControl("ddlEditSection");
                    Label lblShift = (Label)item["SHT_TITLE"].FindControl("lblShift");
                    RadComboBox ddlShift = (RadComboBox)item["SHT_TITLE"].FindControl("ddlEditShift");
                    Label lblDesignation = (Label)item["DSG_TITLE"].FindControl("lblDesignation");
                    RadComboBox ddlDesignation = (RadComboBox)item["DSG_TITLE"].FindControl("ddlEditDesignation");
                    Label lblEmpGrade = (Label)item["EMPG_TITLE"].FindControl("lblEmpGrade");
                    RadComboBox ddlEmpGrade = (RadComboBox)item["EMPG_TITLE"].FindControl("ddlEditEmpGrade");
                    Label lblEmpType = (Label)item["EMT_TITLE"].FindControl("lblEmpType");
                    RadComboBox ddlEmpType = (RadComboBox)item["EMT_TITLE"].FindControl("ddlEditEmpType");
                    Label lblSalaryGroup = (Label)item["SLG_TITLE"].FindControl("lblSalaryGroup");
                    RadComboBox ddlSalaryGroup = (RadComboBox)item["SLG_TITLE"].FindControl("ddlEditSalaryGroup");
                    Label lblFuncToEmployee = (Label)item["FUNT"].FindControl("lblFuncToEmployee");
                    RadComboBox ddlFuncToEmployee = (RadComboBox)item["FUNT"].FindControl("ddlEditFuncToEmployee");
                    Label lblAdminToEmployee = (Label)item["ADMINSTO"].FindControl("lblAdminToEmployee");
                    RadComboBox ddlAdminToEmployee = (RadComboBox)item["ADMINSTO"].FindControl("ddlEditAdminToEmployee");

                    try
                    {
                        // result stays 0 unless EditEmpPlacement returns a value; only a return of
                        // 1 counts as success below, so any other value leaves the grid and the
                        // message as they were.
                        int result = 0;
                        IBLEmployee blEmp = SetupBLFactory.GetEmployee();
                        IEnvelope envelop = new Envelope();

                        EmployeePlacementSchema placeSchema = new EmployeePlacementSchema();
                        // The employee id comes from the page-level lblEmp_Id, not from the row,
                        // so the update targets whichever employee the page is showing.
                        placeSchema.ID = lblEmp_Id.Text;
                        // Convert.ToInt32 throws FormatException when the label text is empty or
                        // not numeric; that exception is caught below and shown as an error before
                        // any save is attempted.
                        placeSchema.Period = Convert.ToInt32(lblperiodId.Text);
                        // Index 0 is treated as the unselected entry: a field is copied only when
                        // its combo box has an item past the first one selected, so for
                        // SelectedIndex 0 or -1 that schema property keeps its constructor value.
                        // The same rule holds for all ten combo boxes, including the functional
                        // and administrative job titles.
                        if (ddlLocation.SelectedIndex > 0)
                            placeSchema.Location = ddlLocation.SelectedValue;
                        if (ddlDepartment.SelectedIndex > 0)
                            placeSchema.Department = ddlDepartment.SelectedValue;
                        if (ddlSection.SelectedIndex > 0)
                            placeSchema.Section = ddlSection.SelectedValue;
                        if (ddlDesignation.SelectedIndex > 0)
                            placeSchema.Designation = ddlDesignation.SelectedValue;
                        if (ddlShift.SelectedIndex > 0)
                            placeSchema.Shift = ddlShift.SelectedValue;
                        if (ddlEmpGrade.SelectedIndex > 0)
                            placeSchema.Grade = ddlEmpGrade.SelectedValue;
                        if (ddlEmpType.SelectedIndex > 0)
                            placeSchema.EmployeeType = ddlEmpType.SelectedValue;
                        if (ddlSalaryGroup.SelectedIndex > 0)
                            placeSchema.SalaryGroup = ddlSalaryGroup.SelectedValue;
                        if (ddlFuncToEmployee.SelectedIndex > 0)
                            placeSchema.JobDescrptionFunctional = ddlFuncToEmployee.SelectedValue;
                        if (ddlAdminToEmployee.SelectedIndex > 0)
                            placeSchema.JobDescrptionAdministrative = ddlAdminToEmployee.SelectedValue;
                        // The schema must be set as the envelope's master before EditEmpPlacement
                        // is called, because the business call receives only the envelope.
                        envelop.SetMaster(placeSchema);

                        result = blEmp.EditEmpPlacement(envelop);
                        if (result == 1)
                        {
                            //if Employee Placement Update Success create sync log 

                            HRMSSynlogSchema synSchema = new HRMSSynlogSchema();
                            // The sync id is taken from getMaxSyncID at the moment of logging, and
                            // the table id is looked up by the name of
                            // TableNames.SETUP_EMPLOYEEPLACEMENT.
                            synSchema.HSL_Isyncid = CommonMethods.getMaxSyncID();
                            synSchema.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.SETUP_EMPLOYEEPLACEMENT.ToString());
                            // Casts the session's User entry to a string dictionary and reads its
                            // Name key; if the entry is missing the cast gives null and the
                            // indexer throws, which the catch below reports as an error.
                            synSchema.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];
                            // The two key columns identify the changed row: spkname1 holds the
                            // text of txtCode and spkname2 the period number, so period 5 is
                            // written as "5"; the other four key slots are left empty.
                            synSchema.HSL_spkname1 = txtCode.Text;
                            synSchema.HSL_spkname2 = placeSchema.Period.ToString();
                            synSchema.HSL_spkname3 = string.Empty;
                            synSchema.HSL_spkname4 = string.Empty;
                            synSchema.HSL_spkname5 = string.Empty;
                            synSchema.HSL_spkname6 = string.Empty;
                            // SyncAction.E.ToString() yields the enum member's name, the single
                            // letter "E"; the delete and add branches write "D" and "A" in this
                            // same field.
                            synSchema.HSL_saction = SyncAction.E.ToString();
                            // These status values are identical in all three branches: both sync
                            // tags 0, an empty message, Verify "Y", Approve 1 and Reject 0.
                            synSchema.HSL_syncTag = 0;
                            synSchema.HSL_HRMSsyncTag = 0;
                            synSchema.HSL_HRMSsyncMessage = string.Empty;
                            synSchema.HSL_Verify = "Y";
                            synSchema.HSL_Approve = 1;
                            synSchema.HSL_Reject = 0;

                            int status = 0;
                            IBLHRMSSynlog hrmsBL = SetupBLFactory.GetHRMSSynclog();
                            IEnvelope hrmsEnvelop = new Envelope();
                            hrmsEnvelop.SetMaster(synSchema);

                            // This insert runs only after the placement update returned 1, and the
                            // grid refresh and success message below depend on it also returning
                            // 1.
                            status = hrmsBL.Insert(hrmsEnvelop);
                            if (status == 1)
                            {
                                // BindPlacement is given the page's employee id and Place is then
                                // rebound, so the grid is redrawn after the saved change.
                                BindPlacement(lblEmp_Id.Text);
                                Place.DataBind();
                                imgsuccess.Visible = true;
                                imgerror.Visible = false;
                                TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, "Record Updated Successfully", MessageType.Success);
                                // Only the update branch adds lblMsg to the grid's control
                                // collection after rebinding.
                                Place.Controls.Add(lblMsg);
                                ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                            }
                        }

                    }
                    catch (Exception ex)
                    {
                        // Any failure from parsing, the business calls or the session lookup ends
                        // here: the error image replaces the success image, and
                        // GetExceptionMessage is asked to map the exception text; when it returns
                        // null the raw exception message is shown instead.
                        imgsuccess.Visible = false;
                        imgerror.Visible = true;
                        string message = TORSADEX.HR.HRIS.CORE.Utilities.GetExceptionMessage(ex.Message);
                        if (message != null)
                            TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, message, MessageType.Error);
                        else
                            TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                        ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }
                else if (e.CommandName.Equals("DeletePlace"))
                {

                    GridDataItem item = (GridDataItem)e.Item;
                    // Delete reads both keys from the grid's DataKeyValues for this row, so EMP_ID
                    // and CLP_ID must be listed in the table view's DataKeyNames; unlike update,
                    // it relies on no label inside the row.
                    string employeeId = item.OwnerTableView.DataKeyValues[item.ItemIndex]["EMP_ID"].ToString();
                    string periodId = item.OwnerTableView.DataKeyValues[item.ItemIndex]["CLP_ID"].ToString();


                    IBLEmployee blEmp = SetupBLFactory.GetEmployee();
                    IEnvelope envelop = new Envelope();
                    EmployeePlacementSchema placeSchema = new EmployeePlacementSchema();

                    try
                    {
                        placeSchema.ID = employeeId;
                        // Period is parsed inside the try, so a CLP_ID key that is not numeric is
                        // reported through the catch below.
                        placeSchema.Period = Convert.ToInt32(periodId);
                        envelop.SetMaster(placeSchema);
                        // RemovePlacement receives only the employee id and period; as with
                        // update, only a return of 1 leads to the sync-log row with action D and
                        // to the refresh.
                        int result = blEmp.RemovePlacement(envelop);
                        if (result == 1)
                        {
                            //Created Sync Log for Delete employee Placement
                            HRMSSynlogSchema synSchema = new HRMSSynlogSchema();
                            synSchema.HSL_Isyncid = CommonMethods.getMaxSyncID();
                            synSchema.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.SETUP_EMPLOYEEPLACEMENT.ToString());
                            synSchema.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];
                            synSchema.HSL_spkname1 = txtCode.Text;
                            synSchema.HSL_spkname2 = placeSchema.Period.ToString();
                            synSchema.HSL_spkname3 = string.Empty;
                            synSchema.HSL_spkname4 = string.Empty;
                            synSchema.HSL_spkname5 = string.Empty;
                            synSchema.HSL_spkname6 = string.Empty;
                            synSchema.HSL_saction = SyncAction.D.ToString();
                            synSchema.HSL_syncTag = 0;
                            synSchema.HSL_HRMSsyncTag = 0;
                            synSchema.HSL_HRMSsyncMessage = string.Empty;
                            synSchema.HSL_Verify = "Y";
                            synSchema.HSL_Approve = 1;
                            synSchema.HSL_Reject = 0;

                            int status = 0;
                            IBLHRMSSynlog hrmsBL = SetupBLFactory.GetHRMSSynclog();
                            IEnvelope hrmsEnvelop = new Envelope();
                            hrmsEnvelop.SetMaster(synSchema);

                            status = hrmsBL.Insert(hrmsEnvelop);
                            if (status == 1)
                            {
                                imgsuccess.Visible = true;
                                imgerror.Visible = false;
                                // After a delete the grid is rebound for lblEmp_Id, the page's
                                // current employee, rather than for the EMP_ID key read from the
                                // deleted row.
                                BindPlacement(lblEmp_Id.Text);
                                Place.DataBind();
                                TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, "Record Deleted Successfully", MessageType.Success);
                                ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        imgsuccess.Visible = false;
                        imgerror.Visible = true;
                        string message = TORSADEX.HR.HRIS.CORE.Utilities.GetExceptionMessage(ex.Message);
                        if (message != null)
                            TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, message, MessageType.Error);
                        else
                            TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    }
                }

                else if (e.CommandName.Equals("AddNew"))
                {
                    try
                    {
                        IBLEmployee blEmp = SetupBLFactory.GetEmployee();
                        IEnvelope envelop = new Envelope();

                        EmployeePlacementSchema placeSchema = new EmployeePlacementSchema();
                        int result = 0;
                        // AddNew is raised from the grid footer, so e.Item is cast to
                        // GridFooterItem and the inputs are the ddlAdd combo boxes in the footer
                        // cells; a command from another row type fails the cast and lands in the
                        // catch.
                        GridFooterItem item = (GridFooterItem)e.Item;
                        RadComboBox ddlAddPeriod = (RadComboBox)item["CLP_DESCRIPTION"].FindControl("ddlAddPeriod");
                        RadComboBox ddlAddLocation = (RadComboBox)item["LOC_TITLE"].FindControl("ddlAddLocation");
                        RadComboBox ddlAddDepartment = (RadComboBox)item["DPT_TITLE"].FindControl("ddlAddDepartment");
                        RadComboBox ddlAddSection = (RadComboBox)item["SEC_TITLE"].FindControl("ddlAddSection");
                        RadComboBox ddlAddShift = (RadComboBox)item["SHT_TITLE"].FindControl("ddlAddShift");
                        RadComboBox ddlAddDesignation = (RadComboBox)item["DSG_TITLE"].FindControl("ddlAddDesignation");
                        RadComboBox ddlAddEmpGrade = (RadComboBox)item["EMPG_TITLE"].FindControl("ddlAddEmpGrade");
                        RadComboBox ddlAddEmpType = (RadComboBox)item["EMT_TITLE"].FindControl("ddlAddEmpType"); ;
                        RadComboBox ddlAddSalaryGroup = (RadComboBox)item["SLG_TITLE"].FindControl("ddlAddSalaryGroup");
                        RadComboBox ddlAddFuncToEmployee = (RadComboBox)item["FUNT"].FindControl("ddlAddFuncToEmployee");
                        RadComboBox ddlAddAdminToEmployee = (RadComboBox)item["ADMINSTO"].FindControl("ddlAddAdminToEmployee");

                        // The job description ids are not taken from the footer combo boxes: when
                        // the page has an employee id, GetJDbyEmployee is called with that id as
                        // the envelope's master, and the first returned row supplies JD_ID,
                        // JBT_ID_FUNC and JBT_ID_ADMIN.
                        if (lblEmp_Id.Text != string.Empty)
                        {
                            //get employee jd info and pass in place schema
                            envelop.SetMaster(lblEmp_Id.Text);
                            // Casts GetMaster's result to a DataSet and reads Tables[0], so the
                            // call has to return a DataSet with at least one table.
                            DataSet ds = (DataSet)blEmp.GetJDbyEmployee(envelop).GetMaster();
                            // When the first table has no rows, the three job description fields
                            // keep their constructor values.
                            if (ds.Tables[0].Rows.Count > 0)
                            {
                                string jd = ds.Tables[0].Rows[0]["JD_ID"].ToString();
                                placeSchema.JobDescrptionID = jd;

                                string jdFunc = ds.Tables[0].Rows[0]["JBT_ID_FUNC"].ToString();
                                placeSchema.JobDescrptionFunctional = jdFunc;

                                string jdAdmin = ds.Tables[0].Rows[0]["JBT_ID_ADMIN"].ToString();
                                placeSchema.JobDescrptionAdministrative = jdAdmin;
                            }
                        }
                        else
                        {
                            // With no employee id on the page, the three job description fields
                            // are set to null explicitly.
                            placeSchema.JobDescrptionID = null;
                            placeSchema.JobDescrptionFunctional = null;
                            placeSchema.JobDescrptionAdministrative = null;
                        }


                        placeSchema.ID = lblEmp_Id.Text;
                        // Code is copied only when txtCode is not empty, while the sync log below
                        // writes txtCode.Text as spkname1 in either case.
                        if (txtCode.Text != string.Empty)
                            placeSchema.Code = txtCode.Text;
                        // The period is parsed from the selected value only when an entry past
                        // index 0 is chosen; choosing the item whose value is "12" sets Period to
                        // 12 and later writes "12" to spkname2. With no period chosen, Period
                        // keeps its constructor value, and that value is what spkname2 records.
                        if (ddlAddPeriod.SelectedIndex > 0)
                            placeSchema.Period = Convert.ToInt32(ddlAddPeriod.SelectedValue);
                        if (ddlAddLocation.SelectedIndex > 0)
                            placeSchema.Location = ddlAddLocation.SelectedValue;
                        if (ddlAddDepartment.SelectedIndex > 0)
                            placeSchema.Department = ddlAddDepartment.SelectedValue;
                        if (ddlAddDesignation.SelectedIndex > 0)
                            placeSchema.Designation = ddlAddDesignation.SelectedValue;
                        if (ddlAddShift.SelectedIndex > 0)
                            placeSchema.Shift = ddlAddShift.SelectedValue;
                        if (ddlAddEmpGrade.SelectedIndex > 0)
                            placeSchema.Grade = ddlAddEmpGrade.SelectedValue;
                        if (ddlAddEmpType.SelectedIndex > 0)
                            placeSchema.EmployeeType = ddlAddEmpType.SelectedValue;
                        if (ddlAddSalaryGroup.SelectedIndex > 0)
                            placeSchema.SalaryGroup = ddlAddSalaryGroup.SelectedValue;
                        if (ddlAddSection.SelectedIndex > 0)
                            placeSchema.Section = ddlAddSection.SelectedValue;


                        // The envelope used for the job description lookup is set again, now with
                        // the schema, before the insert.
                        envelop.SetMaster(placeSchema);


                        // As with update and delete, only a return of 1 from InsertPlace leads to
                        // the sync-log row with action A.
                        result = blEmp.InsertPlace(envelop);
                        if (result == 1)
                        {
                            HRMSSynlogSchema synSchema = new HRMSSynlogSchema();
                            synSchema.HSL_Isyncid = CommonMethods.getMaxSyncID();
                            synSchema.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.SETUP_EMPLOYEEPLACEMENT.ToString());
                            synSchema.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];
                            synSchema.HSL_spkname1 = txtCode.Text;
                            synSchema.HSL_spkname2 = placeSchema.Period.ToString();
                            synSchema.HSL_spkname3 = string.Empty;
                            synSchema.HSL_spkname4 = string.Empty;
                            synSchema.HSL_spkname5 = string.Empty;
                            synSchema.HSL_spkname6 = string.Empty;
                            synSchema.HSL_saction = SyncAction.A.ToString();
                            synSchema.HSL_syncTag = 0;
                            synSchema.HSL_HRMSsyncTag = 0;
                            synSchema.HSL_HRMSsyncMessage = string.Empty;
                            synSchema.HSL_Verify = "Y";
                            synSchema.HSL_Approve = 1;
                            synSchema.HSL_Reject = 0;

                            int status = 0;
                            IBLHRMSSynlog hrmsBL = SetupBLFactory.GetHRMSSynclog();
                            IEnvelope hrmsEnvelop = new Envelope();
                            hrmsEnvelop.SetMaster(synSchema);

                            status = hrmsBL.Insert(hrmsEnvelop);
                            if (status == 1)
                            {

                                // After both inserts return 1, the grid is rebound for the page's
                                // employee and the success message is set.
                                BindPlacement(lblEmp_Id.Text);
                                Place.DataBind();
                                imgsuccess.Visible = true;
                                imgerror.Visible = false;
                                TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Success);
                                ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        imgsuccess.Visible = false;
                        imgerror.Visible = true;
                        // Same error path as update: the mapped message from GetExceptionMessage
                        // is preferred, the raw exception text is the fallback, and the progress
                        // indicator is closed on the client.
                        string message = TORSADEX.HR.HRIS.CORE.Utilities.GetExceptionMessage(ex.Message);
                        if (message != null)
                            TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, message, MessageType.Error);
                        else
                            TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                        ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }
            }

        }
        #endregion   
    }


}
