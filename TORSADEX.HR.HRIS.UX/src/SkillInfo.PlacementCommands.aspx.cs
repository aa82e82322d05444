/*
 * Handles the commands raised by the Place grid of employee placements: switching a data row into
 * and out of inline edit, saving an edited row, deleting a row, and adding one from the footer.
 * Edit and Cancel only swap the visibility of labels, combos and action buttons inside the row.
 * Update, Delete and AddNew each fill an EmployeePlacementSchema, wrap it in an Envelope for the
 * employee business API, and, when that call returns 1, write a matching sync log row through a
 * second API. The grid is rebound and a success message is shown only when that log insert also
 * returns 1, and exceptions in those three paths become error messages in lblMessage. Update and
 * AddNew take the employee ID from lblEmp_Id, while Delete takes it from the grid's data keys. All
 * three log under the code in txtCode and the signed-in user's name from session.
 */
#region Using
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using Telerik.Web.UI;
#endregion
namespace TORSADEX.HR.HRIS.UX
{
    public partial class SkillInfo : TORSADEX.HR.HRIS.UX.BaseClass
    {
     #region GridMethods
        #region Grid_Methods_Place
        /// <summary>
        /// Dispatches on e.CommandName with string.Equals, an exact, case-sensitive ordinal match,
        /// so a name that differs only in case falls through every branch and nothing happens. The
        /// item that raised the command arrives as e.Item and is cast to the item type each branch
        /// expects. Controls are found in two steps: the cell by the column's UniqueName, then the
        /// control by its ID inside that cell. Renaming either one in the markup breaks the lookup.
        /// </summary>
        protected void Place_ItemCommand(object source, GridCommandEventArgs e)
        {
            // Edit mode is a visibility swap inside the row: labels and Edit/Delete are hidden,
            // and the combos plus Update/Cancel are shown. Nothing is loaded from or saved to the
            // data store here.
            if (e.CommandName.Equals("EditPlace"))
            {
                // The cast to GridDataItem holds for commands raised from a data row. A command
                // from another kind of item throws InvalidCastException here, and this branch has
                // no try block to turn that into a message.
                var dataItem = (GridDataItem)e.Item;
                // If a control ID is missing from its cell, FindControl returns null and the cast
                // still succeeds. The first Visible assignment on that variable then throws a
                // NullReferenceException, so every ID looked up here must exist in the row
                // template.
                var lnkUpdatePlace = (ImageButton)dataItem["Action"].FindControl("lnkUpdatePlace");
                var lnkCancelPlace = (ImageButton)dataItem["Action"].FindControl("lnkCancelPlace");
                var lnkEdit = (ImageButton)dataItem["Action"].FindControl("lnkEditPlace");
                var lnkDelete = (ImageButton)dataItem["Action"].FindControl("lnkDeletePlace");
                var lblPeriod = ((Label)(dataItem["CLP_ID"].FindControl("lblPeriodId")));
                // Each field has a read-only Label and an edit RadComboBox in the same cell. Each
                // pair is toggled in opposite directions, so only one of the two renders.
                var lblLocation = ((Label)(dataItem["LOC_TITLE"].FindControl("lblLocation")));
                var ddlLocation = ((RadComboBox)(dataItem["LOC_TITLE"].FindControl("ddlEditLocation")));
                var lblDepartment = ((Label)(dataItem["DPT_TITLE"].FindControl("lblDepartment")));
                var ddlDepartment = ((RadComboBox)(dataItem["DPT_TITLE"].FindControl("ddlEditDepartment")));
                var lblSection = ((Label)(dataItem["SEC_TITLE"].FindControl("lblSection")));
                var ddlSection = ((RadComboBox)(dataItem["SEC_TITLE"].FindControl("ddlEditSection")));
                var lblShift = ((Label)(dataItem["SHT_TITLE"].FindControl("lblShift")));
                var ddlShift = ((RadComboBox)(dataItem["SHT_TITLE"].FindControl("ddlEditShift")));
                var lblDesignation = ((Label)(dataItem["DSG_TITLE"].FindControl("lblDesignation")));
                var ddlDesignation = ((RadComboBox)(dataItem["DSG_TITLE"].FindControl("ddlEditDesignation")));
                var lblGrade = ((Label)(dataItem["EMPG_TITLE"].FindControl("lblEmpGrade")));
                var ddlGrade = ((RadComboBox)(dataItem["EMPG_TITLE"].FindControl("ddlEditEmpGrade")));
                var lblEmployeeType = ((Label)(dataItem["EMT_TITLE"].FindControl("lblEmpType")));
                var ddlEmployeeType = ((RadComboBox)(dataItem["EMT_TITLE"].FindControl("ddlEditEmpType")));
                var lblDistrict = ((Label)(dataItem["SLG_TITLE"].FindControl("lblSalaryGroup")));
                var ddlDistrict = ((RadComboBox)(dataItem["SLG_TITLE"].FindControl("ddlEditSalaryGroup")));
                var lblfunto = ((Label)(dataItem["FUNT"].FindControl("lblFuncToEmployee")));
                var ddlfunto = ((RadComboBox)(dataItem["FUNT"].FindControl("ddlEditFuncToEmployee")));
                var lblAdminto = ((Label)(dataItem["ADMINSTO"].FindControl("lblAdminToEmployee")));
                var ddlAdminto = ((RadComboBox)(dataItem["ADMINSTO"].FindControl("ddlEditAdminToEmployee")));
                // The Edit and Delete buttons and all ten labels are hidden, then Update, Cancel
                // and the ten combos are shown. The order inside this block does not matter,
                // because all the assignments finish before the row renders.
                lnkEdit.Visible = false;
                lnkDelete.Visible = false;
                lblLocation.Visible = false;
                lblDepartment.Visible = false;
                lblSection.Visible = false;
                lblShift.Visible = false;
                lblDesignation.Visible = false;
                lblGrade.Visible = false;
                lblEmployeeType.Visible = false;
                lblDistrict.Visible = false;
                lblfunto.Visible = false;
                lblAdminto.Visible = false;
                lnkUpdatePlace.Visible = true;
                lnkCancelPlace.Visible = true;
                ddlLocation.Visible = true;
                ddlDepartment.Visible = true;
                ddlSection.Visible = true;
                ddlShift.Visible = true;
                ddlDesignation.Visible = true;
                ddlGrade.Visible = true;
                ddlEmployeeType.Visible = true;
                ddlDistrict.Visible = true;
                ddlfunto.Visible = true;
                ddlAdminto.Visible = true;
                // Closes the client-side progress overlay that was started when the command was
                // posted.
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }

            // This check is separate from the EditPlace one, so the else branch below is still
            // evaluated after an EditPlace command. It matches none of those names and does
            // nothing.
            if (e.CommandName.Equals("CancelPlace"))
            {
                // This branch looks up the same cells and control IDs as EditPlace so that the
                // swap can be undone exactly. The two lists must be kept in step when a column is
                // added or renamed.
                var dataItem = (GridDataItem)e.Item;
                var lnkUpdatePlace = (ImageButton)dataItem["Action"].FindControl("lnkUpdatePlace");
                var lnkCancelPlace = (ImageButton)dataItem["Action"].FindControl("lnkCancelPlace");
                var lnkEdit = (ImageButton)dataItem["Action"].FindControl("lnkEditPlace");
                var lnkDelete = (ImageButton)dataItem["Action"].FindControl("lnkDeletePlace");
                var lblPeriod = ((Label)(dataItem["CLP_ID"].FindControl("lblPeriodId")));
                var lblLocation = ((Label)(dataItem["LOC_TITLE"].FindControl("lblLocation")));
                var ddlLocation = ((RadComboBox)(dataItem["LOC_TITLE"].FindControl("ddlEditLocation")));
                var lblDepartment = ((Label)(dataItem["DPT_TITLE"].FindControl("lblDepartment")));
                var ddlDepartment = ((RadComboBox)(dataItem["DPT_TITLE"].FindControl("ddlEditDepartment")));
                var lblSection = ((Label)(dataItem["SEC_TITLE"].FindControl("lblSection")));
                var ddlSection = ((RadComboBox)(dataItem["SEC_TITLE"].FindControl("ddlEditSection")));
                var lblShift = ((Label)(dataItem["SHT_TITLE"].FindControl("lblShift")));
                var ddlShift = ((RadComboBox)(dataItem["SHT_TITLE"].FindControl("ddlEditShift")));
                var lblDesignation = ((Label)(dataItem["DSG_TITLE"].FindControl("lblDesignation")));
                var ddlDesignation = ((RadComboBox)(dataItem["DSG_TITLE"].FindControl("ddlEditDesignation")));
                var lblGrade = ((Label)(dataItem["EMPG_TITLE"].FindControl("lblEmpGrade")));
                var ddlGrade = ((RadComboBox)(dataItem["EMPG_TITLE"].FindControl("ddlEditEmpGrade")));
                var lblEmployeeType = ((Label)(dataItem["EMT_TITLE"].FindControl("lblEmpType")));
                var ddlEmployeeType = ((RadComboBox)(dataItem["EMT_TITLE"].FindControl("ddlEditEmpType")));
                var lblDistrict = ((Label)(dataItem["SLG_TITLE"].FindControl("lblSalaryGroup")));
                var ddlDistrict = ((RadComboBox)(dataItem["SLG_TITLE"].FindControl("ddlEditSalaryGroup")));
                var lblfunto = ((Label)(dataItem["FUNT"].FindControl("lblFuncToEmployee")));
                var ddlfunto = ((RadComboBox)(dataItem["FUNT"].FindControl("ddlEditFuncToEmployee")));
                var lblAdminto = ((Label)(dataItem["ADMINSTO"].FindControl("lblAdminToEmployee")));
                var ddlAdminto = ((RadComboBox)(dataItem["ADMINSTO"].FindControl("ddlEditAdminToEmployee")));
                // Cancel is the exact reverse of EditPlace. Combo selections are simply hidden,
                // not reset, and nothing is saved.
                lnkEdit.Visible = true;
                lnkDelete.Visible = true;
                lblLocation.Visible = true;
                lblDepartment.Visible = true;
                lblSection.Visible = true;
                lblShift.Visible = true;
                lblDesignation.Visible = true;
                lblGrade.Visible = true;
                lblEmployeeType.Visible = true;
                lblDistrict.Visible = true;
                lblfunto.Visible = true;
                lblAdminto.Visible = true;
                lnkUpdatePlace.Visible = false;
                lnkCancelPlace.Visible = false;
                ddlLocation.Visible = false;
                ddlDepartment.Visible = false;
                ddlSection.Visible = false;
                ddlShift.Visible = false;
                ddlDesignation.Visible = false;
                ddlGrade.Visible = false;
                ddlEmployeeType.Visible = false;
                ddlDistrict.Visible = false;
                ddlfunto.Visible = false;
                ddlAdminto.Visible = false;
                // Every branch uses the same key "closeRemoveToolTip" and type Page. ScriptManager
                // emits a block only once per type and key in a response, so registering it again
                // in the same request adds nothing.
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
            else
            {
                // This block is reached only when the command is not CancelPlace. UpdatePlace,
                // DeletePlace and AddNew are then checked in that order, and they exclude each
                // other.
                if (e.CommandName.Equals("UpdatePlace"))
                {
                    // In this branch the row's combos hold the edited values, and lblPeriod
                    // supplies the period key of the row being saved.
                    var dataItem = (GridDataItem)e.Item;
                    var lblPeriod = ((Label)(dataItem["CLP_ID"].FindControl("lblPeriodId")));
                    var lblLocation = ((Label)(dataItem["LOC_TITLE"].FindControl("lblLocation")));
                    var ddlLocation = ((RadComboBox)(dataItem["LOC_TITLE"].FindControl("ddlEditLocation")));
                    var lblDepartment = ((Label)(dataItem["DPT_TITLE"].FindControl("lblDepartment")));
                    var ddlDepartment = ((RadComboBox)(dataItem["DPT_TITLE"].FindControl("ddlEditDepartment")));
                    var lblSection = ((Label)(dataItem["SEC_TITLE"].FindControl("lblSection")));
                    var ddlSection = ((RadComboBox)(dataItem["SEC_TITLE"].FindControl("ddlEditSection")));
                    var lblShift = ((Label)(dataItem["SHT_TITLE"].FindControl("lblShift")));
                    var ddlShift = ((RadComboBox)(dataItem["SHT_TITLE"].FindControl("ddlEditShift")));
                    var lblDesignation = ((Label)(dataItem["DSG_TITLE"].FindControl("lblDesignation")));
                    var ddlDesignation = ((RadComboBox)(dataItem["DSG_TITLE"].FindControl("ddlEditDesignation")));
                    var lblGrade = ((Label)(dataItem["EMPG_TITLE"].FindControl("lblEmpGrade")));
                    var ddlGrade = ((RadComboBox)(dataItem["EMPG_TITLE"].FindControl("ddlEditEmpGrade")));
                    var lblEmployeeType = ((Label)(dataItem["EMT_TITLE"].FindControl("lblEmpType")));
                    var ddlEmployeeType = ((RadComboBox)(dataItem["EMT_TITLE"].FindControl("ddlEditEmpType")));
                    var lblDistrict = ((Label)(dataItem["SLG_TITLE"].FindControl("lblSalaryGroup")));
                    var ddlDistrict = ((RadComboBox)(dataItem["SLG_TITLE"].FindControl("ddlEditSalaryGroup")));
                    var lblfunto = ((Label)(dataItem["FUNT"].FindControl("lblFuncToEmployee")));
                    var ddlfunto = ((RadComboBox)(dataItem["FUNT"].FindControl("ddlEditFuncToEmployee")));
                    var lblAdminto = ((Label)(dataItem["ADMINSTO"].FindControl("lblAdminToEmployee")));
                    var ddlAdminto = ((RadComboBox)(dataItem["ADMINSTO"].FindControl("ddlEditAdminToEmployee")));
                    try
                    {
                        // The update and sync-log steps run inside this try, so a failed
                        // conversion, lookup or save shows as a failure message in the grid
                        // instead of breaking the page.
                        int result = 0;
                        // GetEmployee supplies the employee business API used for the save. The
                        // schema is placed into the envelope with SetMaster, and EditEmpPlacement
                        // receives that envelope.
                        var _api = SetupBLFactory.GetEmployee();
                        var _envelope = new TORSADEX.HR.HRIS.CORE.Envelope();
                        var search = new EmployeePlacementSchema();
                        // The employee ID comes from the page-level lblEmp_Id label, not from the
                        // row's data keys, so the update targets the employee shown on the page.
                        // Code and JobDescrptionID are not assigned in this branch.
                        search.ID = lblEmp_Id.Text;
                        // The period is the row's key together with the employee ID and is never
                        // changed here. Non-numeric label text makes Convert.ToInt32 throw a
                        // FormatException, which the catch below turns into a failure message.
                        search.Period = Convert.ToInt32(lblPeriod.Text);
                        // Index 0 of each combo is treated as "nothing chosen", so that field is
                        // left unset on the schema rather than sent as the placeholder's value.
                        // For example, SelectedIndex 0 leaves Location unset, and SelectedIndex 3
                        // sends the third real option's value.
                        if (ddlLocation.SelectedIndex > 0)
                            search.Location = ddlLocation.SelectedValue;
                        if (ddlDepartment.SelectedIndex > 0)
                            search.Department = ddlDepartment.SelectedValue;
                        if (ddlSection.SelectedIndex > 0)
                            search.Section = ddlSection.SelectedValue;
                        if (ddlDesignation.SelectedIndex > 0)
                            search.Designation = ddlDesignation.SelectedValue;
                        if (ddlShift.SelectedIndex > 0)
                            search.Shift = ddlShift.SelectedValue;
                        if (ddlGrade.SelectedIndex > 0)
                            search.Grade = ddlGrade.SelectedValue;
                        if (ddlEmployeeType.SelectedIndex > 0)
                            search.EmployeeType = ddlEmployeeType.SelectedValue;
                        if (ddlDistrict.SelectedIndex > 0)
                            search.SalaryGroup = ddlDistrict.SelectedValue;
                        // The functional and administrative job description fields follow the same
                        // index-0 rule. In this branch they come from the row's own combos rather
                        // than from a job description lookup.
                        if (ddlfunto.SelectedIndex > 0)
                            search.JobDescrptionFunctional = ddlfunto.SelectedValue;
                        if (ddlAdminto.SelectedIndex > 0)
                            search.JobDescrptionAdministrative = ddlAdminto.SelectedValue;
                         
                        // Every field is filled before SetMaster is called, so the envelope is
                        // given a complete schema for EditEmpPlacement.
                        _envelope.SetMaster(search);
                        
                        // The sync log is written only when the edit reports exactly 1. Any other
                        // result skips the log, changes no message and leaves the row in edit
                        // mode.
                        result = _api.EditEmpPlacement(_envelope);
                        if (result == 1)
                        {
                            #region InsertSynRecord
                            // The sync log schema is filled field by field. The Delete and AddNew
                            // branches build the same shape and differ only in HSL_saction.
                            HRMSSynlogSchema HRMSSynlog = new HRMSSynlogSchema();
                            // A sync ID is fetched here and the log row is inserted afterwards.
                            // Two saves at the same moment could both read the same value.
                            HRMSSynlog.HSL_Isyncid = CommonMethods.getMaxSyncID();
                            // The table ID is looked up by the enum member's name:
                            // SETUP_EMPLOYEEPLACEMENT.ToString() passes the text of that member
                            // name, not its numeric value.
                            HRMSSynlog.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.SETUP_EMPLOYEEPLACEMENT.ToString());
                            // The session must hold a Dictionary under "User" with a "Name" entry.
                            // If it doesn't, the cast or the lookup throws, and the catch reports
                            // it even though the placement itself has already been saved.
                            HRMSSynlog.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];
                            // The log identifies the record by the employee code from the page
                            // header plus the period. For example, code "E100" and period 7 give
                            // spkname1 "E100" and spkname2 "7". The remaining key slots are unused
                            // for this table.
                            HRMSSynlog.HSL_spkname1 = txtCode.Text;
                            HRMSSynlog.HSL_spkname2 = search.Period.ToString();
                            HRMSSynlog.HSL_spkname3 = string.Empty; 
                            HRMSSynlog.HSL_spkname4 = string.Empty;
                            HRMSSynlog.HSL_spkname5 = string.Empty;    
                            HRMSSynlog.HSL_spkname6 = string.Empty;
                            // SyncAction.E.ToString() gives the member name "E", which is stored
                            // as the action. Delete stores "D" and AddNew stores "A" in the same
                            // way.
                            HRMSSynlog.HSL_saction = SyncAction.E.ToString();
                            // Zero tags with Verify "Y" and Approve 1 queue the log row as already
                            // approved and not yet sent to the payroll system.
                            HRMSSynlog.HSL_syncTag = 0;
                            HRMSSynlog.HSL_HRMSsyncTag = 0;
                            HRMSSynlog.HSL_HRMSsyncMessage = string.Empty;
                            HRMSSynlog.HSL_Verify = "Y";
                            HRMSSynlog.HSL_Approve = 1;
                            HRMSSynlog.HSL_Reject = 0;

                            int HRMSresult = 0;
                            // The log insert goes through its own business API and its own
                            // envelope, separate from the placement call above.
                            IBLHRMSSynlog _apiHRMSSynlog = SetupBLFactory.GetHRMSSynclog();
                            IEnvelope _envelopeHRMSSynlog = new Envelope();
                            _envelopeHRMSSynlog.SetMaster(HRMSSynlog);
                            // When this insert returns anything other than 1, no message is set
                            // and the grid is not rebound, even though EditEmpPlacement has
                            // already returned 1 for the placement.
                            HRMSresult = _apiHRMSSynlog.Insert(_envelopeHRMSSynlog);

                            // Rebinding and the success message happen only after both the
                            // placement save and the log insert return 1. The rebind also takes
                            // the row out of edit mode.
                            if (HRMSresult == 1)
                            {
                                // BindPlacement receives the employee ID from lblEmp_Id and is
                                // called before Place.DataBind, so the grid binds after the
                                // placement data has been prepared for that employee.
                                BindPlacement(lblEmp_Id.Text);
                                Place.DataBind();
                                // The success and error images are set as a pair, so only one of
                                // them shows alongside the message.
                                imgsuccess.Visible = true; imgerror.Visible = false;
                                TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, "Record Updated Successfully", TORSADEX.HR.HRIS.CORE.MessageType.Success);
                                // Re-adding lblMsg keeps the message control inside the grid after
                                // the rebind.
                                Place.Controls.Add(lblMsg);
                                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                            }
                            #endregion
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any exception from the conversion, the lookups, the save or the log
                        // insert ends here. The error image replaces the success image before the
                        // message text is set.
                        imgsuccess.Visible = false; imgerror.Visible = true;
                        // A translated message from GetExceptionMessage is preferred. The raw
                        // exception text is the fallback when it returns null.
                        var errMsg = TORSADEX.HR.HRIS.CORE.Utilities.GetExceptionMessage(ex.Message);
                        if(errMsg != null)
                            TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, errMsg, TORSADEX.HR.HRIS.CORE.MessageType.Error);
                        else
                            TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, ex.Message, TORSADEX.HR.HRIS.CORE.MessageType.Error);
                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }

                }
                else if (e.CommandName.Equals("DeletePlace"))
                {
                    // Delete needs only the row's keys. None of the row's label or combo controls
                    // are looked up, and the row does not need to be in edit mode.
                    var item = (GridDataItem)e.Item;
                    // Delete reads the key from the grid's DataKeyValues rather than from page
                    // labels. EMP_ID and CLP_ID must therefore be listed in the table view's
                    // DataKeyNames, or this indexer fails.
                    var val = item.OwnerTableView.DataKeyValues[item.ItemIndex]["EMP_ID"].ToString();
                    // For example, a row keyed EMP_ID "E100" and CLP_ID "7" gives val "E100" and
                    // sPeriod "7", which becomes Period 7 on the schema.
                    var sPeriod= item.OwnerTableView.DataKeyValues[item.ItemIndex]["CLP_ID"].ToString();
                    var result = 0;
                    var _api = SetupBLFactory.GetEmployee();
                    var _envelope = new TORSADEX.HR.HRIS.CORE.Envelope();
                    var search = new EmployeePlacementSchema();
                    try
                    {
                        search.ID = val;
                        // This Convert.ToInt32 is inside the try, so a non-numeric CLP_ID key
                        // value is reported through the catch as an error message.
                        search.Period = Convert.ToInt32(sPeriod);
                        _envelope.SetMaster(search);
                        // The sync log entry records the action Delete with the same code and
                        // period keys used for Add and Update.
                        result = _api.RemovePlacement(_envelope);
                        // Only a result of 1 counts as a successful delete. Zero or any other
                        // count skips the log, sets no message and leaves the grid as it is.
                        if (result == 1)
                        {
                            #region InsertSynRecord
                            HRMSSynlogSchema HRMSSynlog = new HRMSSynlogSchema();
                            HRMSSynlog.HSL_Isyncid = CommonMethods.getMaxSyncID();
                            HRMSSynlog.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.SETUP_EMPLOYEEPLACEMENT.ToString());
                            HRMSSynlog.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];
                            // The log's first key is taken from the page's txtCode, not from the
                            // EMP_ID key read from the row above.
                            HRMSSynlog.HSL_spkname1 = txtCode.Text;
                            HRMSSynlog.HSL_spkname2 = search.Period.ToString();
                            HRMSSynlog.HSL_spkname3 = string.Empty;
                            HRMSSynlog.HSL_spkname4 = string.Empty;
                            HRMSSynlog.HSL_spkname5 = string.Empty;
                            HRMSSynlog.HSL_spkname6 = string.Empty;
                            HRMSSynlog.HSL_saction = SyncAction.D.ToString();
                            HRMSSynlog.HSL_syncTag = 0;
                            HRMSSynlog.HSL_HRMSsyncTag = 0;
                            HRMSSynlog.HSL_HRMSsyncMessage = string.Empty;
                            HRMSSynlog.HSL_Verify = "Y";
                            HRMSSynlog.HSL_Approve = 1;
                            HRMSSynlog.HSL_Reject = 0;

                            int HRMSresult = 0;
                            IBLHRMSSynlog _apiHRMSSynlog = SetupBLFactory.GetHRMSSynclog();
                            IEnvelope _envelopeHRMSSynlog = new Envelope();
                            _envelopeHRMSSynlog.SetMaster(HRMSSynlog);
                            HRMSresult = _apiHRMSSynlog.Insert(_envelopeHRMSSynlog);

                            if (HRMSresult == 1)
                            {
                            imgsuccess.Visible = true; imgerror.Visible = false;
                            // The grid is rebound from BindPlacement with lblEmp_Id's ID, followed
                            // by Place.DataBind, once the delete and its log insert have both
                            // returned 1.
                            BindPlacement(lblEmp_Id.Text);
                            Place.DataBind();
                            TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, "Record Deleted Successfully", TORSADEX.HR.HRIS.CORE.MessageType.Success);
                            ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                            #endregion
                        }
                    }
                    }
                    catch (Exception ex)
                    {
                        imgsuccess.Visible = false; imgerror.Visible = true;
                        var errMsg = TORSADEX.HR.HRIS.CORE.Utilities.GetExceptionMessage(ex.Message);
                        if (errMsg != null)
                            TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, errMsg, TORSADEX.HR.HRIS.CORE.MessageType.Error);
                        else
                            TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, ex.Message, TORSADEX.HR.HRIS.CORE.MessageType.Error);
                    }
                }
                else if (e.CommandName.Equals("AddNew"))
                {
                    // AddNew reads its values from the footer's Add combos and inserts a new
                    // placement for the employee in lblEmp_Id. The whole branch, including the
                    // footer cast, is inside the try.
                    try
                    {
                        var _api = SetupBLFactory.GetEmployee();
                        var _envelope = new TORSADEX.HR.HRIS.CORE.Envelope();
                        var search = new EmployeePlacementSchema();
                        int result = 0;
                        // AddNew is raised from the footer row, so the cast is to GridFooterItem
                        // and the controls are the footer's Add combos.
                        var item = (GridFooterItem)e.Item;
                        // In the footer, the period combo sits in the CLP_DESCRIPTION cell,
                        // whereas data rows read the period from the CLP_ID cell.
                        var ddlAddPeriod = ((RadComboBox)(item["CLP_DESCRIPTION"].FindControl("ddlAddPeriod")));
                        var ddlAddLocation = ((RadComboBox)(item["LOC_TITLE"].FindControl("ddlAddLocation")));
                        var ddlAddDepartment = ((RadComboBox)(item["DPT_TITLE"].FindControl("ddlAddDepartment")));
                        var ddlAddSection = ((RadComboBox)(item["SEC_TITLE"].FindControl("ddlAddSection")));
                        var ddlAddShift = ((RadComboBox)(item["SHT_TITLE"].FindControl("ddlAddShift")));
                        var ddlAddDesignation = ((RadComboBox)(item["DSG_TITLE"].FindControl("ddlAddDesignation")));
                        var ddlAddEmpGrade = ((RadComboBox)(item["EMPG_TITLE"].FindControl("ddlAddEmpGrade")));
                        var ddlAddEmpType = ((RadComboBox)(item["EMT_TITLE"].FindControl("ddlAddEmpType")));
                        var ddlAddSalaryGroup = ((RadComboBox)(item["SLG_TITLE"].FindControl("ddlAddSalaryGroup")));
                        var ddlAddFuncToEmployee = ((RadComboBox)(item["FUNT"].FindControl("ddlAddFuncToEmployee")));
                        var ddlAddAdminToEmployee = ((RadComboBox)(item["ADMINSTO"].FindControl("ddlAddAdminToEmployee")));
                       
                        // With a known employee, the first row of their job description supplies
                        // the JD and functional/administrative IDs for the new placement. No rows
                        // leaves those fields unset. With no employee ID they are set to null
                        // explicitly.
                        if (lblEmp_Id.Text != string.Empty)
                        {
                            // The same envelope is used twice. Here it carries the employee ID
                            // string for GetJDbyEmployee, and later SetMaster is called again with
                            // the placement schema before InsertPlace, so the lookup has to run
                            // first.
                            _envelope.SetMaster(lblEmp_Id.Text);
                            // The result of GetMaster is cast to DataSet, and only its first table
                            // is read. If that table has several rows, only Rows[0] supplies the
                            // IDs.
                            var ds = (DataSet)_api.GetJDbyEmployee(_envelope).GetMaster();
                            if (ds.Tables[0].Rows.Count > 0)
                            {
                                // Each column value is converted with ToString. A DBNull value
                                // therefore becomes an empty string rather than null on the
                                // schema.
                                string jdId = ds.Tables[0].Rows[0]["JD_ID"].ToString();
                                search.JobDescrptionID = jdId;
                                string jdIdFunc = ds.Tables[0].Rows[0]["JBT_ID_FUNC"].ToString();
                                search.JobDescrptionFunctional = jdIdFunc;
                                string jdIdAdmin = ds.Tables[0].Rows[0]["JBT_ID_ADMIN"].ToString();
                                search.JobDescrptionAdministrative = jdIdAdmin;
                            }
                        }
                        else
                        {
                            search.JobDescrptionID = null;
                            search.JobDescrptionFunctional = null;
                            search.JobDescrptionAdministrative = null;
                        }
                        // search.ID is set to lblEmp_Id.Text even when that text is empty. In that
                        // case the three job description fields are left null by the else branch
                        // above.
                        search.ID = lblEmp_Id.Text;
                        // Code is set only when txtCode has text. The same txtCode value is still
                        // written as spkname1 in the log, as an empty string when the box is
                        // blank.
                        if (txtCode.Text != string.Empty)
                            search.Code = txtCode.Text;
                        // With no period chosen, Period keeps its default value. The insert and
                        // the log's spkname2 then use that default.
                        if (ddlAddPeriod.SelectedIndex > 0)
                            search.Period = Convert.ToInt32(ddlAddPeriod.SelectedValue);
                       
                        // The remaining footer combos follow the same index-0 rule. Each one sets
                        // a separate field, so the order of these checks has no effect.
                        if (ddlAddLocation.SelectedIndex > 0)
                            search.Location = ddlAddLocation.SelectedValue;
                        if (ddlAddDepartment.SelectedIndex > 0)
                            search.Department = ddlAddDepartment.SelectedValue;
                        if (ddlAddDesignation.SelectedIndex > 0)
                            search.Designation = ddlAddDesignation.SelectedValue;
                        if (ddlAddShift.SelectedIndex > 0)
                            search.Shift = ddlAddShift.SelectedValue;
                        if (ddlAddEmpGrade.SelectedIndex > 0)
                            search.Grade = ddlAddEmpGrade.SelectedValue;
                        if (ddlAddEmpType.SelectedIndex > 0)
                            search.EmployeeType = ddlAddEmpType.SelectedValue;
                        if (ddlAddSalaryGroup.SelectedIndex > 0)
                            search.SalaryGroup = ddlAddSalaryGroup.SelectedValue;
                        if (ddlAddSection.SelectedIndex > 0)
                            search.Section = ddlAddSection.SelectedValue;
                        // This second SetMaster call gives the envelope the finished placement
                        // schema, which InsertPlace then receives.
                        _envelope.SetMaster(search);
                        // The insert uses the same result-equals-1 rule as the update before the
                        // log entry for the action Add is written.
                        result = _api.InsertPlace(_envelope);
                        // As in Update, a result other than 1 skips the log, sets no message and
                        // leaves the footer combos with their current selections.
                        if (result == 1)
                        {
                            #region InsertSynRecord
                            HRMSSynlogSchema HRMSSynlog = new HRMSSynlogSchema();
                            HRMSSynlog.HSL_Isyncid = CommonMethods.getMaxSyncID();
                            HRMSSynlog.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.SETUP_EMPLOYEEPLACEMENT.ToString());
                            HRMSSynlog.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];
                            HRMSSynlog.HSL_spkname1 = txtCode.Text;
                            HRMSSynlog.HSL_spkname2 = search.Period.ToString();
                            HRMSSynlog.HSL_spkname3 = string.Empty;
                            HRMSSynlog.HSL_spkname4 = string.Empty;    
                            HRMSSynlog.HSL_spkname5 = string.Empty;        
                            HRMSSynlog.HSL_spkname6 = string.Empty;
                            HRMSSynlog.HSL_saction = SyncAction.A.ToString();
                            HRMSSynlog.HSL_syncTag = 0;
                            HRMSSynlog.HSL_HRMSsyncTag = 0;
                            HRMSSynlog.HSL_HRMSsyncMessage = string.Empty;
                            HRMSSynlog.HSL_Verify = "Y";
                            HRMSSynlog.HSL_Approve = 1;
                            HRMSSynlog.HSL_Reject = 0;

                            int HRMSresult = 0;
                            IBLHRMSSynlog _apiHRMSSynlog = SetupBLFactory.GetHRMSSynclog();
                            IEnvelope _envelopeHRMSSynlog = new Envelope();
                            _envelopeHRMSSynlog.SetMaster(HRMSSynlog);
                            HRMSresult = _apiHRMSSynlog.Insert(_envelopeHRMSSynlog);

                            if (HRMSresult == 1)
                            {
                                BindPlacement(lblEmp_Id.Text);
                                Place.DataBind();
                                imgsuccess.Visible = true; imgerror.Visible = false;
                                TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, "Record Saved Successfully", TORSADEX.HR.HRIS.CORE.MessageType.Success);
                                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true); 
                            }
                            #endregion
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failed cast of e.Item to GridFooterItem also ends up here, because the
                        // cast happens inside the try.
                        imgsuccess.Visible = false; imgerror.Visible = true;
                        var errMsg = TORSADEX.HR.HRIS.CORE.Utilities.GetExceptionMessage(ex.Message);
                        if (errMsg != null)
                            TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, errMsg, TORSADEX.HR.HRIS.CORE.MessageType.Error);
                        else
                            TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, ex.Message, TORSADEX.HR.HRIS.CORE.MessageType.Error);
                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true); 
                    }
                }
            }
        }
        #endregion
        #endregion

    }

}
