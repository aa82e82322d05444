/*
 * Handles the commands raised by the employee placement grid. It switches a row between display
 * and edit mode, and saves, removes or adds a placement for the employee loaded on the page. Edit
 * and cancel only change which controls of a row are visible. Update, delete and add build an
 * EmployeePlacementSchema, wrap it in an envelope and pass it to the employee business logic. When
 * that data call returns 1, a sync log entry is written for the placement table. Only when that
 * insert also returns 1 is the hospital integration called (for update and add), the grid rebound
 * and a success message shown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using TORSADEX.HR.ADMIN.CORE.SchemaClasses;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class Employee : BaseClass
    {
        /// <summary>
        /// The EditPlace test stands apart from the chain that follows. After EditPlace, control
        /// still reaches the else branch below, where no command name matches and nothing more
        /// happens. Command names are compared with string Equals, which is case sensitive, so
        /// "editplace" would match no branch.
        /// </summary>
        protected void Place_ItemCommand(object source, GridCommandEventArgs e)
        {
            // Edit mode hides the row's labels and its edit and delete buttons, and shows the
            // matching combo boxes with the update and cancel buttons. Each control is found by ID
            // inside the cell of a column, reached by the column's unique name. If an ID is
            // missing from the template, FindControl returns null and the Visible assignment below
            // throws; this branch has no catch.
            if (e.CommandName.Equals("EditPlace"))
            {
                // For a command raised from a data row, e.Item is the GridDataItem of the row
                // whose button was pressed, so only that row changes mode.
                GridDataItem item = (GridDataItem)e.Item;
                ImageButton lnkUpdatePlaceBtn = (ImageButton)item["Action"].FindControl("lnkUpdatePlace");
                ImageButton lnkCancelPlaceBtn = (ImageButton)item["Action"].FindControl("lnkCancelPlace");
                ImageButton lnkEditPlaceBtn = (ImageButton)item["Action"].FindControl("lnkEditPlace");
                ImageButton lnkDeletePlaceBtn = (ImageButton)item["Action"].FindControl("lnkDeletePlace");

                Label lblLocation = (Label)item["LOC_TITLE"].FindControl("lblLocation");
                RadComboBox ddlEditLocation = (RadComboBox)item["LOC_TITLE"].FindControl("ddlEditLocation");

                Label lblPeriodId = (Label)item["CLP_ID"].FindControl("lblPeriodId");

                Label lblDepartment = (Label)item["DPT_TITLE"].FindControl("lblDepartment");
                RadComboBox ddlDepartment = (RadComboBox)item["DPT_TITLE"].FindControl("ddlEditDepartment");

                Label lblSection = (Label)item["SEC_TITLE"].FindControl("lblSection");
                RadComboBox ddlEditSection = (RadComboBox)item["SEC_TITLE"].FindControl("ddlEditSection");

                Label lblShift = (Label)item["SHT_TITLE"].FindControl("lblShift");
                RadComboBox ddlEditShift = (RadComboBox)item["SHT_TITLE"].FindControl("ddlEditShift");

                Label lblDesignation = (Label)item["DSG_TITLE"].FindControl("lblDesignation");
                RadComboBox ddlDesignation = (RadComboBox)item["DSG_TITLE"].FindControl("ddlEditDesignation");

                Label lblEmpGrade = (Label)item["EMPG_TITLE"].FindControl("lblEmpGrade");
                RadComboBox ddlEditEmpGrade = (RadComboBox)item["EMPG_TITLE"].FindControl("ddlEditEmpGrade");

                Label lblEmpType = (Label)item["EMT_TITLE"].FindControl("lblEmpType");
                RadComboBox ddlEditEmpType = (RadComboBox)item["EMT_TITLE"].FindControl("ddlEditEmpType");

                Label lblSalaryGroup = (Label)item["SLG_TITLE"].FindControl("lblSalaryGroup");
                RadComboBox ddlEditSalaryGroup = (RadComboBox)item["SLG_TITLE"].FindControl("ddlEditSalaryGroup");

                Label lblFunctional = (Label)item["FUNT"].FindControl("lblFuncToEmployee");
                RadComboBox ddlEditFunctional = (RadComboBox)item["FUNT"].FindControl("ddlEditFuncToEmployee");

                Label lblAdmin = (Label)item["ADMINSTO"].FindControl("lblAdminToEmployee");
                RadComboBox ddlEditAdmin = (RadComboBox)item["ADMINSTO"].FindControl("ddlEditAdminToEmployee");

                // The two button pairs are swapped so that edit/delete and update/cancel are never
                // visible together in the same row.
                lnkEditPlaceBtn.Visible = false;
                lnkDeletePlaceBtn.Visible = false;

                lblLocation.Visible = false;
                lblDepartment.Visible = false;
                lblSection.Visible = false;
                lblShift.Visible = false;
                lblDesignation.Visible = false;
                lblEmpGrade.Visible = false;
                lblEmpType.Visible = false;
                lblSalaryGroup.Visible = false;
                lblFunctional.Visible = false;
                lblAdmin.Visible = false;

                lnkUpdatePlaceBtn.Visible = true;
                lnkCancelPlaceBtn.Visible = true;

                // The combo boxes are only made visible here. Their items and selected values are
                // not filled or changed in this method, so they show whatever they were bound
                // with.
                ddlEditLocation.Visible = true;
                ddlDepartment.Visible = true;
                ddlEditSection.Visible = true;
                ddlEditShift.Visible = true;
                ddlDesignation.Visible = true;
                ddlEditEmpGrade.Visible = true;
                ddlEditEmpType.Visible = true;
                ddlEditSalaryGroup.Visible = true;
                ddlEditFunctional.Visible = true;
                ddlEditAdmin.Visible = true;

                // Emits a script block that calls $.hideprogress() in the response. With
                // addScriptTags true, ScriptManager wraps the text in script tags itself. The same
                // type and key are used in every branch of this handler.
                System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);

            }
            // Cancel is the exact reverse of EditPlace. The combos are only hidden and never read,
            // so nothing picked in them is saved and the placement data stays unchanged.
            if (e.CommandName.Equals("CancelPlace"))
            {
                GridDataItem item = (GridDataItem)e.Item;
                ImageButton lnkUpdatePlaceBtn = (ImageButton)item["Action"].FindControl("lnkUpdatePlace");
                ImageButton lnkCancelPlaceBtn = (ImageButton)item["Action"].FindControl("lnkCancelPlace");
                ImageButton lnkEditPlaceBtn = (ImageButton)item["Action"].FindControl("lnkEditPlace");
                ImageButton lnkDeletePlaceBtn = (ImageButton)item["Action"].FindControl("lnkDeletePlace");

                Label lblLocation = (Label)item["LOC_TITLE"].FindControl("lblLocation");
                RadComboBox ddlEditLocation = (RadComboBox)item["LOC_TITLE"].FindControl("ddlEditLocation");

                Label lblPeriodId = (Label)item["CLP_ID"].FindControl("lblPeriodId");

                Label lblDepartment = (Label)item["DPT_TITLE"].FindControl("lblDepartment");
                RadComboBox ddlDepartment = (RadComboBox)item["DPT_TITLE"].FindControl("ddlEditDepartment");

                Label lblSection = (Label)item["SEC_TITLE"].FindControl("lblSection");
                RadComboBox ddlEditSection = (RadComboBox)item["SEC_TITLE"].FindControl("ddlEditSection");

                Label lblShift = (Label)item["SHT_TITLE"].FindControl("lblShift");
                RadComboBox ddlEditShift = (RadComboBox)item["SHT_TITLE"].FindControl("ddlEditShift");

                Label lblDesignation = (Label)item["DSG_TITLE"].FindControl("lblDesignation");
                RadComboBox ddlDesignation = (RadComboBox)item["DSG_TITLE"].FindControl("ddlEditDesignation");

                Label lblEmpGrade = (Label)item["EMPG_TITLE"].FindControl("lblEmpGrade");
                RadComboBox ddlEditEmpGrade = (RadComboBox)item["EMPG_TITLE"].FindControl("ddlEditEmpGrade");

                Label lblEmpType = (Label)item["EMT_TITLE"].FindControl("lblEmpType");
                RadComboBox ddlEditEmpType = (RadComboBox)item["EMT_TITLE"].FindControl("ddlEditEmpType");

                Label lblSalaryGroup = (Label)item["SLG_TITLE"].FindControl("lblSalaryGroup");
                RadComboBox ddlEditSalaryGroup = (RadComboBox)item["SLG_TITLE"].FindControl("ddlEditSalaryGroup");

                Label lblFunctional = (Label)item["FUNT"].FindControl("lblFuncToEmployee");
                RadComboBox ddlEditFunctional = (RadComboBox)item["FUNT"].FindControl("ddlEditFuncToEmployee");

                Label lblAdmin = (Label)item["ADMINSTO"].FindControl("lblAdminToEmployee");
                RadComboBox ddlEditAdmin = (RadComboBox)item["ADMINSTO"].FindControl("ddlEditAdminToEmployee");

                // The visibility settings here must mirror the EditPlace branch control for
                // control. A control left out of either list would stay in the wrong mode after a
                // cancel.
                lnkEditPlaceBtn.Visible = true;
                lnkDeletePlaceBtn.Visible = true;

                lblLocation.Visible = true;
                lblDepartment.Visible = true;
                lblSection.Visible = true;
                lblShift.Visible = true;
                lblDesignation.Visible = true;
                lblEmpGrade.Visible = true;
                lblEmpType.Visible = true;
                lblSalaryGroup.Visible = true;
                lblFunctional.Visible = true;
                lblAdmin.Visible = true;

                lnkUpdatePlaceBtn.Visible = false;
                lnkCancelPlaceBtn.Visible = false;

                ddlEditLocation.Visible = false;
                ddlDepartment.Visible = false;
                ddlEditSection.Visible = false;
                ddlEditShift.Visible = false;
                ddlDesignation.Visible = false;
                ddlEditEmpGrade.Visible = false;
                ddlEditEmpType.Visible = false;
                ddlEditSalaryGroup.Visible = false;
                ddlEditFunctional.Visible = false;
                ddlEditAdmin.Visible = false;

                System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
            else
            {
                // Update reads the edit combos of the row and saves them into the placement
                // identified by the page's employee ID and the row's period label.
                if (e.CommandName.Equals("UpdatePlace"))
                {
                    // The controls are looked up again because each command arrives on its own
                    // postback. The references found in the EditPlace branch were locals of that
                    // earlier request.
                    GridDataItem item = (GridDataItem)e.Item;
                    Label lblPeriodId = (Label)item["CLP_ID"].FindControl("lblPeriodId");

                    Label lblLocation = (Label)item["LOC_TITLE"].FindControl("lblLocation");
                    RadComboBox ddlEditLocation = (RadComboBox)item["LOC_TITLE"].FindControl("ddlEditLocation");

                    Label lblDepartment = (Label)item["DPT_TITLE"].FindControl("lblDepartment");
                    RadComboBox ddlDepartment = (RadComboBox)item["DPT_TITLE"].FindControl("ddlEditDepartment");

                    Label lblSection = (Label)item["SEC_TITLE"].FindControl("lblSection");
                    RadComboBox ddlEditSection = (RadComboBox)item["SEC_TITLE"].FindControl("ddlEditSection");

                    Label lblShift = (Label)item["SHT_TITLE"].FindControl("lblShift");
                    RadComboBox ddlEditShift = (RadComboBox)item["SHT_TITLE"].FindControl("ddlEditShift");

                    Label lblDesignation = (Label)item["DSG_TITLE"].FindControl("lblDesignation");
                    RadComboBox ddlDesignation = (RadComboBox)item["DSG_TITLE"].FindControl("ddlEditDesignation");

                    Label lblEmpGrade = (Label)item["EMPG_TITLE"].FindControl("lblEmpGrade");
                    RadComboBox ddlEditEmpGrade = (RadComboBox)item["EMPG_TITLE"].FindControl("ddlEditEmpGrade");

                    Label lblEmpType = (Label)item["EMT_TITLE"].FindControl("lblEmpType");
                    RadComboBox ddlEditEmpType = (RadComboBox)item["EMT_TITLE"].FindControl("ddlEditEmpType");

                    Label lblSalaryGroup = (Label)item["SLG_TITLE"].FindControl("lblSalaryGroup");
                    RadComboBox ddlEditSalaryGroup = (RadComboBox)item["SLG_TITLE"].FindControl("ddlEditSalaryGroup");

                    Label lblFunctional = (Label)item["FUNT"].FindControl("lblFuncToEmployee");
                    RadComboBox ddlEditFunctional = (RadComboBox)item["FUNT"].FindControl("ddlEditFuncToEmployee");

                    Label lblAdmin = (Label)item["ADMINSTO"].FindControl("lblAdminToEmployee");
                    RadComboBox ddlEditAdmin = (RadComboBox)item["ADMINSTO"].FindControl("ddlEditAdminToEmployee");

                    try
                    {
                        int result = 0;
                        IBLEmployee objBL = SetupBLFactory.GetEmployee();
                        IEnvelope objEnv = new Envelope();
                        EmployeePlacementSchema objSchema = new EmployeePlacementSchema();
                        // The ID comes from lblEmp_Id on the page, not from the row's data keys,
                        // so the update always targets the employee currently loaded on the
                        // screen.
                        objSchema.ID = lblEmp_Id.Text;
                        // Convert.ToInt32 throws on an empty or non-numeric period label. The
                        // catch below then shows the error, and nothing is saved because this runs
                        // before the edit call.
                        objSchema.Period = Convert.ToInt32(lblPeriodId.Text);
                        // Index 0 of each combo is treated as no choice. A value is copied only
                        // for index 1 or higher; at index 0 (or -1 when nothing is selected), the
                        // schema property keeps its starting value. For example, a location combo
                        // at index 2 with value "L07" sets Location to "L07".
                        if (ddlEditLocation.SelectedIndex > 0) objSchema.Location = ddlEditLocation.SelectedValue;
                        if (ddlDepartment.SelectedIndex > 0) objSchema.Department = ddlDepartment.SelectedValue;
                        if (ddlEditSection.SelectedIndex > 0) objSchema.Section = ddlEditSection.SelectedValue;
                        if (ddlDesignation.SelectedIndex > 0) objSchema.Designation = ddlDesignation.SelectedValue;
                        if (ddlEditShift.SelectedIndex > 0) objSchema.Shift = ddlEditShift.SelectedValue;
                        if (ddlEditEmpGrade.SelectedIndex > 0) objSchema.Grade = ddlEditEmpGrade.SelectedValue;
                        if (ddlEditEmpType.SelectedIndex > 0) objSchema.EmployeeType = ddlEditEmpType.SelectedValue;
                        if (ddlEditSalaryGroup.SelectedIndex > 0) objSchema.SalaryGroup = ddlEditSalaryGroup.SelectedValue;
                        if (ddlEditFunctional.SelectedIndex > 0) objSchema.JobDescrptionFunctional = ddlEditFunctional.SelectedValue;
                        if (ddlEditAdmin.SelectedIndex > 0) objSchema.JobDescrptionAdministrative = ddlEditAdmin.SelectedValue;
                        // The envelope carries the schema as its master object. The same envelope
                        // is passed to the edit call and to the hospital call further down, so
                        // both see the same employee, period and selections.
                        objEnv.SetMaster(objSchema);
                        DataSet dsbeforeupdatePalcement = (DataSet)objBL.SelectAllByPeriodAndID(objEnv).GetMaster();
                        // Only a return value of 1 leads to the sync log and the success message.
                        // Any other value leaves the grid and message untouched, and the
                        // hideprogress script is not registered.
                        result = objBL.EditEmpPlacement(objEnv);
                        DataSet dsafterupdatePalcement = (DataSet)objBL.SelectAllByPeriodAndID(objEnv).GetMaster();
                        LogSchema log = new LogSchema();
                        log.add_screen = "Employee.aspx.cs";
                        log.add_module = "Personnel";
                        log.add_action = "E";
                        if (result == 1)
                        {
                            // Builds the sync log entry for the placement table. The first key is
                            // the employee code from txtCode and the second is the period number,
                            // so the pair names the changed placement; keys three to six are empty
                            // strings.
                            HRMSSynlogSchema objHrmsSchema = new HRMSSynlogSchema();
                            objHrmsSchema.HSL_Isyncid = CommonMethods.getMaxSyncID();
                            // The table ID is looked up by the name of the SETUP_EMPLOYEEPLACEMENT
                            // enum member. That name must therefore match a table name known to
                            // getHRMSTableIDByTableName.
                            objHrmsSchema.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.SETUP_EMPLOYEEPLACEMENT.ToString());
                            // Session["User"] must hold a Dictionary<string, string> with a "Name"
                            // key. A missing entry or key throws here and is reported through the
                            // catch, after the placement has already been edited.
                            objHrmsSchema.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];
                            objHrmsSchema.HSL_spkname1 = txtCode.Text;
                            objHrmsSchema.HSL_spkname2 = objSchema.Period.ToString();
                            objHrmsSchema.HSL_spkname3 = string.Empty;
                            objHrmsSchema.HSL_spkname4 = string.Empty;
                            objHrmsSchema.HSL_spkname5 = string.Empty;
                            objHrmsSchema.HSL_spkname6 = string.Empty;
                            // Action E marks an edit. The delete and add branches fill the same
                            // fields, with D and A as the action.
                            objHrmsSchema.HSL_saction = SyncAction.E.ToString();
                            // A new entry starts with both sync tags at 0 and an empty sync
                            // message. It is already marked verified ("Y") and approved (1), and
                            // not rejected (0).
                            objHrmsSchema.HSL_syncTag = 0;
                            objHrmsSchema.HSL_HRMSsyncTag = 0;
                            objHrmsSchema.HSL_HRMSsyncMessage = string.Empty;
                            objHrmsSchema.HSL_Verify = "Y";
                            objHrmsSchema.HSL_Approve = 1;
                            objHrmsSchema.HSL_Reject = 0;
                            int createHrmsSyncLog = 0;
                            IBLHRMSSynlog objHrmsSyncBl = SetupBLFactory.GetHRMSSynclog();
                            IEnvelope objHrmsEnv = new Envelope();
                            objHrmsEnv.SetMaster(objHrmsSchema);
                            // If Insert returns anything other than 1, the placement stays edited
                            // but the grid is not rebound and no message appears.
                            createHrmsSyncLog = objHrmsSyncBl.Insert(objHrmsEnv);
                            if (createHrmsSyncLog == 1)
                            {
                                // The hospital placement update runs only when
                                // CheckIfHospitalIntregrate returns true. It receives the same
                                // envelope and therefore the schema built above.
                                if (objBL.CheckIfHospitalIntregrate())
                                {
                                    objBL.UpdateHospitalEmpPlacement(objEnv);
                                }
                                // BindPlacement is given the page's employee ID, and
                                // Place.DataBind then rebuilds the grid rows from that data.
                                BindPlacement(lblEmp_Id.Text);
                                Place.DataBind();
                                imgsuccess.Visible = true;
                                imgerror.Visible = false;
                                Utilities.SetMessage(lblMessage, "Record Updated Successfully", MessageType.Success);
                                // lblMsg is added to the grid's control collection after the
                                // success text is set. Only the update branch does this.
                                Place.Controls.Add(lblMsg);
                                System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);
                            }
                        }
                    }
                    catch (Exception objEx)
                    {
                        imgsuccess.Visible = false;
                        imgerror.Visible = true;
                        // GetExceptionMessage maps the raw exception text to a display message.
                        // When it returns null, the raw message is shown instead.
                        string ex = Utilities.GetExceptionMessage(objEx.Message);
                        if (ex != null)
                            Utilities.SetMessage(lblMessage, ex, MessageType.Error);
                        else
                            Utilities.SetMessage(lblMessage, objEx.Message, MessageType.Error);
                        System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }
                else if (e.CommandName.Equals("DeletePlace"))
                {
                    GridDataItem item = (GridDataItem)e.Item;
                    // DataKeyValues is indexed by the row's ItemIndex, and each entry is a
                    // Hashtable of key fields. EMP_ID and CLP_ID must be data keys of the table
                    // view; a missing key gives null, and ToString then throws here, outside the
                    // try block.
                    string empid = ((Hashtable)item.OwnerTableView.DataKeyValues[item.ItemIndex])["EMP_ID"].ToString();
                    string periodId = ((Hashtable)item.OwnerTableView.DataKeyValues[item.ItemIndex])["CLP_ID"].ToString();
                    IBLEmployee objBL = SetupBLFactory.GetEmployee();
                    IEnvelope objEnv = new Envelope();
                    EmployeePlacementSchema objSchema = new EmployeePlacementSchema();
                    try
                    {
                        objSchema.ID = empid;
                        // Unlike the key lookup above, this conversion is inside the try, so a
                        // non-numeric CLP_ID is reported as an error message.
                        objSchema.Period = Convert.ToInt32(periodId);
                        objEnv.SetMaster(objSchema);
                        // RemovePlacement must return 1 for the sync log entry to be written. Any
                        // other value ends the branch silently.
                        int result = objBL.RemovePlacement(objEnv);
                        if (result == 1)
                        {
                            HRMSSynlogSchema objHrmsSchema = new HRMSSynlogSchema();
                            objHrmsSchema.HSL_Isyncid = CommonMethods.getMaxSyncID();
                            objHrmsSchema.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.SETUP_EMPLOYEEPLACEMENT.ToString());
                            objHrmsSchema.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];
                            // The sync log's first key is txtCode from the page, while the removal
                            // itself used EMP_ID from the row's data keys.
                            objHrmsSchema.HSL_spkname1 = txtCode.Text;
                            objHrmsSchema.HSL_spkname2 = objSchema.Period.ToString();
                            objHrmsSchema.HSL_spkname3 = string.Empty;
                            objHrmsSchema.HSL_spkname4 = string.Empty;
                            objHrmsSchema.HSL_spkname5 = string.Empty;
                            objHrmsSchema.HSL_spkname6 = string.Empty;
                            // Action D marks a delete.
                            objHrmsSchema.HSL_saction = SyncAction.D.ToString();
                            objHrmsSchema.HSL_syncTag = 0;
                            objHrmsSchema.HSL_HRMSsyncTag = 0;
                            objHrmsSchema.HSL_HRMSsyncMessage = string.Empty;
                            objHrmsSchema.HSL_Verify = "Y";
                            objHrmsSchema.HSL_Approve = 1;
                            objHrmsSchema.HSL_Reject = 0;
                            int createHrmsSyncLog = 0;
                            IBLHRMSSynlog objHrmsSyncBl = SetupBLFactory.GetHRMSSynclog();
                            IEnvelope objHrmsEnv = new Envelope();
                            objHrmsEnv.SetMaster(objHrmsSchema);
                            createHrmsSyncLog = objHrmsSyncBl.Insert(objHrmsEnv);
                            // Unlike update and add, the delete branch makes no hospital
                            // integration call after a successful sync log insert.
                            if (createHrmsSyncLog == 1)
                            {
                                imgsuccess.Visible = true;
                                imgerror.Visible = false;
                                BindPlacement(lblEmp_Id.Text);
                                Place.DataBind();
                                Utilities.SetMessage(lblMessage, "Record Deleted Successfully", MessageType.Success);
                                System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);
                            }
                        }
                    }
                    catch (Exception objEx)
                    {
                        // This catch shows the error but does not register the $.hideprogress()
                        // script, unlike the catches of the update and add branches.
                        imgsuccess.Visible = false;
                        imgerror.Visible = true;
                        string ex = Utilities.GetExceptionMessage(objEx.Message);
                        if (ex != null)
                            Utilities.SetMessage(lblMessage, ex, MessageType.Error);
                        else
                            Utilities.SetMessage(lblMessage, objEx.Message, MessageType.Error);
                    }
                }
                else if (e.CommandName.Equals("AddNew"))
                {
                    // The try also covers the footer cast and the control lookups, so failures
                    // there are shown as error messages.
                    try
                    {
                        IBLEmployee objBL = SetupBLFactory.GetEmployee();
                        IEnvelope objEnv = new Envelope();
                        EmployeePlacementSchema objSchema = new EmployeePlacementSchema();
                        int revalue = 0;
                        // AddNew must come from the grid's footer. From any other item this cast
                        // throws InvalidCastException, which the catch below reports.
                        GridFooterItem item = (GridFooterItem)e.Item;
                        RadComboBox ddlAddPeriod = (RadComboBox)item["CLP_DESCRIPTION"].FindControl("ddlAddPeriod");
                        RadComboBox ddlLocation = (RadComboBox)item["LOC_TITLE"].FindControl("ddlAddLocation");
                        RadComboBox ddlDepartment = (RadComboBox)item["DPT_TITLE"].FindControl("ddlAddDepartment");
                        RadComboBox ddlSection = (RadComboBox)item["SEC_TITLE"].FindControl("ddlAddSection");
                        RadComboBox ddlShift = (RadComboBox)item["SHT_TITLE"].FindControl("ddlAddShift");
                        RadComboBox ddlDesignation = (RadComboBox)item["DSG_TITLE"].FindControl("ddlAddDesignation");
                        RadComboBox ddlEmpGrade = (RadComboBox)item["EMPG_TITLE"].FindControl("ddlAddEmpGrade");
                        RadComboBox ddlEmpType = (RadComboBox)item["EMT_TITLE"].FindControl("ddlAddEmpType");
                        RadComboBox ddlSalaryGroup = (RadComboBox)item["SLG_TITLE"].FindControl("ddlAddSalaryGroup");
                        RadComboBox ddlFunctional = (RadComboBox)item["FUNT"].FindControl("ddlAddFuncToEmployee");
                        RadComboBox ddlAdmin = (RadComboBox)item["ADMINSTO"].FindControl("ddlAddAdminToEmployee");
                        // With an empty employee ID nothing is inserted. revalue stays 0 and the
                        // handler ends without any message.
                        if (lblEmp_Id.Text != string.Empty)
                        {
                            // Here the envelope's master is the employee ID string, not a schema.
                            // It is replaced by objSchema before the insert.
                            objEnv.SetMaster(lblEmp_Id.Text);
                            DataSet ds = (DataSet)objBL.GetJDbyEmployee(objEnv).GetMaster();
                            // The insert happens only when GetJDbyEmployee returns at least one
                            // row, and only the first row is used. An employee with no such row
                            // gets no placement and no message.
                            if (ds.Tables[0].Rows.Count > 0)
                            {
                                // JD_ID, JBT_ID_FUNC and JBT_ID_ADMIN from that row preset the job
                                // description fields. The functional and administrative values can
                                // still be replaced by the footer combos below.
                                string jbctId = ds.Tables[0].Rows[0]["JD_ID"].ToString();
                                objSchema.JobDescrptionID = jbctId;
                                string jbctidfunc = ds.Tables[0].Rows[0]["JBT_ID_FUNC"].ToString();
                                objSchema.JobDescrptionFunctional = jbctidfunc;
                                string jbctidadmin = ds.Tables[0].Rows[0]["JBT_ID_ADMIN"].ToString();
                                objSchema.JobDescrptionAdministrative = jbctidadmin;
                                int empPeriodId = 0;
                                // A second employee business logic instance is obtained and used
                                // for the insert. objBL stays in use for the job description
                                // lookup and the hospital call.
                                IBLEmployee objemployeebl = SetupBLFactory.GetEmployee();
                                // The employee's highest period ID is found first and passed to
                                // SelectEmployeePeriviousPeriodData. That result's first row
                                // supplies the carried-forward values.
                                empPeriodId = SelectEmployeeMaxPeriod(lblEmp_Id.Text);
                                DataSet dsprevPeriods = SelectEmployeePeriviousPeriodData(lblEmp_Id.Text, empPeriodId);
                                // When the employee has no earlier placement, nothing is carried
                                // forward, but ID, code, period and the footer selections are
                                // still set before the insert.
                                if (dsprevPeriods.Tables[0].Rows.Count > 0)
                                {
                                    // ID and code from the previous row are overwritten just
                                    // below: ID always by lblEmp_Id, code by txtCode when txtCode
                                    // is not empty. With an empty txtCode, the previous row's code
                                    // stays.
                                    objSchema.ID = dsprevPeriods.Tables[0].Rows[0]["EMP_ID"].ToString();
                                    objSchema.Code = dsprevPeriods.Tables[0].Rows[0]["PL_EMPLOYEE"].ToString();
                                    // If the previous placement had a location, it is carried
                                    // forward. Otherwise
                                    // Location is empty unless a location is picked below.
                                    if (!string.IsNullOrEmpty(dsprevPeriods.Tables[0].Rows[0]["PL_LOCATION"].ToString()))
                                        objSchema.Location = dsprevPeriods.Tables[0].Rows[0]["PL_LOCATION"].ToString();
                                    else
                                        objSchema.Location = string.Empty;
                                }
                                    // The page's employee ID always wins over the one read from
                                    // the previous placement.
                                    objSchema.ID = lblEmp_Id.Text;
                                    if (txtCode.Text != string.Empty) objSchema.Code = txtCode.Text;
                                    // When no period is chosen in the footer, Period is not set
                                    // here and keeps the schema's starting value. The sync log
                                    // later records that same value as its second key.
                                    if (ddlAddPeriod.SelectedIndex > 0) objSchema.Period = Convert.ToInt32(ddlAddPeriod.SelectedValue);
                                    // Footer selections override carried-forward values. For
                                    // example, a previous location "L01" with the footer at index
                                    // 3 holding "L05" gives "L05", while a footer at index 0 keeps
                                    // "L01".
                                    if (ddlLocation.SelectedIndex > 0) objSchema.Location = ddlLocation.SelectedValue;
                                    if (ddlDepartment.SelectedIndex > 0) objSchema.Department = ddlDepartment.SelectedValue;
                                    if (ddlDesignation.SelectedIndex > 0) objSchema.Designation = ddlDesignation.SelectedValue;
                                    if (ddlShift.SelectedIndex > 0) objSchema.Shift = ddlShift.SelectedValue;
                                    if (ddlEmpGrade.SelectedIndex > 0) objSchema.Grade = ddlEmpGrade.SelectedValue;
                                    if (ddlEmpType.SelectedIndex > 0) objSchema.EmployeeType = ddlEmpType.SelectedValue;
                                    if (ddlSalaryGroup.SelectedIndex > 0) objSchema.SalaryGroup = ddlSalaryGroup.SelectedValue;
                                    if (ddlSection.SelectedIndex > 0) objSchema.Section = ddlSection.SelectedValue;
                                    if (ddlFunctional.SelectedIndex > 0) objSchema.JobDescrptionFunctional = ddlFunctional.SelectedValue;
                                    if (ddlAdmin.SelectedIndex > 0) objSchema.JobDescrptionAdministrative = ddlAdmin.SelectedValue;
                                // These fields have no footer combo and come only from the
                                // previous placement. Each null or empty value becomes an empty
                                // string, or 0 for Step.
                                if (dsprevPeriods.Tables[0].Rows.Count > 0)
                                {
                                    // Calling ToString on a DBNull value gives an empty string, so
                                    // IsNullOrEmpty treats database nulls and empty text alike.
                                    if (!string.IsNullOrEmpty(dsprevPeriods.Tables[0].Rows[0]["PL_PFFUND"].ToString()))
                                        objSchema.Fund = dsprevPeriods.Tables[0].Rows[0]["PL_PFFUND"].ToString();
                                    else
                                        objSchema.Fund = string.Empty;


                                    if (!string.IsNullOrEmpty(dsprevPeriods.Tables[0].Rows[0]["PL_CURRENCY"].ToString()))
                                        objSchema.Currency = dsprevPeriods.Tables[0].Rows[0]["PL_CURRENCY"].ToString();
                                    else
                                        objSchema.Currency = string.Empty;

                                    if (!string.IsNullOrEmpty(dsprevPeriods.Tables[0].Rows[0]["PL_DESIGNATION_OLD"].ToString()))
                                        objSchema.DesignationOld = dsprevPeriods.Tables[0].Rows[0]["PL_DESIGNATION_OLD"].ToString();
                                    else
                                        objSchema.DesignationOld = string.Empty;

                                    if (!string.IsNullOrEmpty(dsprevPeriods.Tables[0].Rows[0]["PL_PENSION"].ToString()))
                                        objSchema.Pension = dsprevPeriods.Tables[0].Rows[0]["PL_PENSION"].ToString();
                                    else
                                        objSchema.Pension = string.Empty;

                                    if (!string.IsNullOrEmpty(dsprevPeriods.Tables[0].Rows[0]["PL_DIVISION"].ToString()))
                                        objSchema.SectionDivision = dsprevPeriods.Tables[0].Rows[0]["PL_DIVISION"].ToString();
                                    else
                                        objSchema.SectionDivision = string.Empty;

                                    if (!string.IsNullOrEmpty(dsprevPeriods.Tables[0].Rows[0]["PL_COMPANY"].ToString()))
                                        objSchema.Company = dsprevPeriods.Tables[0].Rows[0]["PL_COMPANY"].ToString();
                                    else
                                        objSchema.Company = string.Empty;

                                    if (!string.IsNullOrEmpty(dsprevPeriods.Tables[0].Rows[0]["PL_MEDFUND"].ToString()))
                                        objSchema.MedFund = dsprevPeriods.Tables[0].Rows[0]["PL_MEDFUND"].ToString();
                                    else
                                        objSchema.MedFund = string.Empty;


                                    // Step is converted to int: "3" gives 3, and a null or empty
                                    // value gives 0. Non-numeric text throws FormatException into
                                    // the catch before any insert.
                                    if (!string.IsNullOrEmpty(dsprevPeriods.Tables[0].Rows[0]["PL_STEP"].ToString()))
                                        objSchema.Step = Convert.ToInt32(dsprevPeriods.Tables[0].Rows[0]["PL_STEP"]);
                                    else
                                        objSchema.Step = 0;


                                    // The date is compared with DBNull directly because
                                    // Convert.ToDateTime would throw on it. When the value is
                                    // null, DesignationDate is left as it starts on a new schema.
                                    if (!(dsprevPeriods.Tables[0].Rows[0]["PL_DATEDESIGNATION"] == System.DBNull.Value))
                                        objSchema.DesignationDate = Convert.ToDateTime(dsprevPeriods.Tables[0].Rows[0]["PL_DATEDESIGNATION"]);



                                    if (!string.IsNullOrEmpty(dsprevPeriods.Tables[0].Rows[0]["PL_SBFFUND"].ToString()))
                                        objSchema.SbfFund = dsprevPeriods.Tables[0].Rows[0]["PL_SBFFUND"].ToString();
                                    else
                                        objSchema.SbfFund = string.Empty;


                                    if (!string.IsNullOrEmpty(dsprevPeriods.Tables[0].Rows[0]["PL_SPFPROFIT"].ToString()))
                                        objSchema.SpfProfit = dsprevPeriods.Tables[0].Rows[0]["PL_SPFPROFIT"].ToString();
                                    else
                                        objSchema.SpfProfit = string.Empty;


                                    if (!string.IsNullOrEmpty(dsprevPeriods.Tables[0].Rows[0]["PL_GRATUITY_GROUP"].ToString()))
                                        objSchema.GratuityGroup = dsprevPeriods.Tables[0].Rows[0]["PL_GRATUITY_GROUP"].ToString();
                                    else
                                        objSchema.GratuityGroup = string.Empty;

                                }
                                // The schema replaces the employee ID string as the envelope's
                                // master. The insert and the later hospital call both receive the
                                // full placement.
                                objEnv.SetMaster(objSchema);
                                revalue = objemployeebl.InsertPlacementFromEmployee(objEnv);
                            }
                        }
                        // revalue is still 0 here when the employee ID was empty, no job
                        // description row was found, or the insert returned another value. In each
                        // case no sync log entry is written and no message is shown.
                        if (revalue == 1)
                        {
                            HRMSSynlogSchema objHrmsSchema = new HRMSSynlogSchema();
                            objHrmsSchema.HSL_Isyncid = CommonMethods.getMaxSyncID();
                            objHrmsSchema.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.SETUP_EMPLOYEEPLACEMENT.ToString());
                            objHrmsSchema.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];
                            // The keys match the other branches: the employee code from txtCode,
                            // then the period that was set on the schema.
                            objHrmsSchema.HSL_spkname1 = txtCode.Text;
                            objHrmsSchema.HSL_spkname2 = objSchema.Period.ToString();
                            objHrmsSchema.HSL_spkname3 = string.Empty;
                            objHrmsSchema.HSL_spkname4 = string.Empty;
                            objHrmsSchema.HSL_spkname5 = string.Empty;
                            objHrmsSchema.HSL_spkname6 = string.Empty;
                            // Action A marks an add.
                            objHrmsSchema.HSL_saction = SyncAction.A.ToString();
                            objHrmsSchema.HSL_syncTag = 0;
                            objHrmsSchema.HSL_HRMSsyncTag = 0;
                            objHrmsSchema.HSL_HRMSsyncMessage = string.Empty;
                            objHrmsSchema.HSL_Verify = "Y";
                            objHrmsSchema.HSL_Approve = 1;
                            objHrmsSchema.HSL_Reject = 0;
                            int createHrmsSyncLog = 0;
                            IBLHRMSSynlog objHrmsSyncBl = SetupBLFactory.GetHRMSSynclog();
                            IEnvelope objHrmsEnv = new Envelope();
                            objHrmsEnv.SetMaster(objHrmsSchema);
                            createHrmsSyncLog = objHrmsSyncBl.Insert(objHrmsEnv);
                            if (createHrmsSyncLog == 1)
                            {
                                if (objBL.CheckIfHospitalIntregrate())
                                {
                                    // objEnv now holds objSchema, so the hospital update gets the
                                    // newly inserted placement with its carried-forward fields.
                                    objBL.UpdateHospitalEmpPlacement(objEnv);
                                }
                                BindPlacement(lblEmp_Id.Text);
                                Place.DataBind();
                                imgsuccess.Visible = true;
                                imgerror.Visible = false;
                                Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Success);
                                System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);
                            }
                        }
                    }
                    catch (Exception objEx)
                    {
                        // Catches conversion failures for period or step, lookup errors and the
                        // session read, using the same message mapping as the update branch. It
                        // also registers the hideprogress script.
                        imgsuccess.Visible = false;
                        imgerror.Visible = true;
                        string ex = Utilities.GetExceptionMessage(objEx.Message);
                        if (ex != null)
                            Utilities.SetMessage(lblMessage, ex, MessageType.Error);
                        else
                            Utilities.SetMessage(lblMessage, objEx.Message, MessageType.Error);
                        System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }

                }
            }
        }
    }
}
