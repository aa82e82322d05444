/*
 * Handles the row commands of the placement grid named Place, where each row shows one placement
 * period of the employee whose id is held in lblEmp_Id. Edit and cancel only swap which controls
 * in a row are visible, so the row itself serves as the editor instead of the grid's own edit
 * mode. Update, delete and add each build an EmployeePlacementSchema and pass it in an Envelope to
 * the employee business object. When that call returns 1, a separate sync log row is written with
 * the acting user, the employee code and the period. Results are reported through lblMessage and
 * the imgsuccess and imgerror images, and each handled path registers a script that hides the
 * progress indicator.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using TORSADEX.HR.HRIS.UX;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using System.Transactions;
using AjaxControlToolkit;
using Microsoft.Practices.EnterpriseLibrary.Caching;
using System.Collections.Generic;
using Telerik.Web.UI;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class EmergencyContact : BaseClass
    {
        /// <summary>
        /// Chooses a branch by the command name carried by the event. Equals compares
        /// case-sensitively, so a name such as "editplace" matches no branch and the event does
        /// nothing. The edit test is a separate if placed before the else-if chain, but because the
        /// names differ, at most one branch runs per event.
        /// </summary>
        protected void Place_ItemCommand(object source, GridCommandEventArgs e)
        {
            // Switches the row to its editing look. Each column cell holds both a read-only label
            // and a combo box, and editing hides the labels and shows the combos. Nothing is read
            // from or written to the data store here.
            if (((CommandEventArgs)e).CommandName.Equals("EditPlace"))
            {
                // The command comes from a data row, so the item is cast to GridDataItem and
                // viewed as GridEditableItem, which lets its cells be indexed by column unique
                // name such as "Action" or "LOC_TITLE".
                GridDataItem item = (GridDataItem)e.Item;

                // FindControl returns null when the cell has no control with that id, and the
                // later Visible assignments would then throw. These ids must match the grid's
                // templates.
                ImageButton lnkUpdate = (ImageButton)((GridEditableItem)item)["Action"].FindControl("lnkUpdatePlace");
                ImageButton lnkCancel = (ImageButton)((GridEditableItem)item)["Action"].FindControl("lnkCancelPlace");
                ImageButton lnkEdit = (ImageButton)((GridEditableItem)item)["Action"].FindControl("lnkEditPlace");
                ImageButton lnkDelete = (ImageButton)((GridEditableItem)item)["Action"].FindControl("lnkDeletePlace");

                 Label lblPledId = (Label)((GridEditableItem)item)["CLP_ID"].FindControl("lblPeriodId");
                 Label lblLocation = (Label)((GridEditableItem)item)["LOC_TITLE"].FindControl("lblLocation");
                 // Department and section are looked up in an interleaved order. Only the pairing
                 // of each label with the combo in the same column matters.
                 RadComboBox ddlLocation = (RadComboBox)((GridEditableItem)item)["LOC_TITLE"].FindControl("ddlEditLocation");

                 Label lblDepartment = (Label)((GridEditableItem)item)["DPT_TITLE"].FindControl("lblDepartment");
                 RadComboBox ddlSection = (RadComboBox)((GridEditableItem)item)["SEC_TITLE"].FindControl("ddlEditSection");
                 Label lblSection = (Label)((GridEditableItem)item)["SEC_TITLE"].FindControl("lblSection");
                 RadComboBox ddlDepartment = (RadComboBox)((GridEditableItem)item)["DPT_TITLE"].FindControl("ddlEditDepartment");

                 Label lblShift = (Label)((GridEditableItem)item)["SHT_TITLE"].FindControl("lblShift");
                 RadComboBox ddlShift = (RadComboBox)((GridEditableItem)item)["SHT_TITLE"].FindControl("ddlEditShift");

                 Label lblDesignation = (Label)((GridEditableItem)item)["DSG_TITLE"].FindControl("lblDesignation");
                 RadComboBox ddlDesignation = (RadComboBox)((GridEditableItem)item)["DSG_TITLE"].FindControl("ddlEditDesignation");

                 Label lblEmpGrade = (Label)((GridEditableItem)item)["EMPG_TITLE"].FindControl("lblEmpGrade");
                 RadComboBox ddlEmpGrade = (RadComboBox)((GridEditableItem)item)["EMPG_TITLE"].FindControl("ddlEditEmpGrade");

                 Label lblEmpType = (Label)((GridEditableItem)item)["EMT_TITLE"].FindControl("lblEmpType");
                 RadComboBox ddlEmpType = (RadComboBox)((GridEditableItem)item)["EMT_TITLE"].FindControl("ddlEditEmpType");

                 Label lblSalaryGroup = (Label)((GridEditableItem)item)["SLG_TITLE"].FindControl("lblSalaryGroup");
                 RadComboBox ddlSalaryGroup = (RadComboBox)((GridEditableItem)item)["SLG_TITLE"].FindControl("ddlEditSalaryGroup");

                 Label lblFunc = (Label)((GridEditableItem)item)["FUNT"].FindControl("lblFuncToEmployee");
                 RadComboBox ddlFunc = (RadComboBox)((GridEditableItem)item)["FUNT"].FindControl("ddlEditFuncToEmployee");

                 Label lblAdmin = (Label)((GridEditableItem)item)["ADMINSTO"].FindControl("lblAdminToEmployee");
                 RadComboBox ddlAdmin = (RadComboBox)((GridEditableItem)item)["ADMINSTO"].FindControl("ddlEditAdminToEmployee");

                 // Hiding the edit and delete buttons leaves update and cancel as the only actions
                 // the row offers while its combos are shown.
                 lnkEdit.Visible = false;
                 lnkDelete.Visible = false;

                 lblLocation.Visible = false;
                 lblDepartment.Visible = false;
                 lblSection.Visible = false;
                 lblShift.Visible = false;
                 lblDesignation.Visible = false;
                 lblEmpGrade.Visible = false;
                 lblEmpType.Visible = false;
                 lblSalaryGroup.Visible = false;
                 lblFunc.Visible = false;
                 lblAdmin.Visible = false;


                 // The ten combos shown below are the same ten the UpdatePlace branch reads, so
                 // any column added to the editor has to be toggled here and in the cancel branch.
                 lnkUpdate.Visible = true;
                 lnkCancel.Visible = true;

                 ddlLocation.Visible = true;
                 ddlDepartment.Visible = true;
                 ddlSection.Visible = true;
                 ddlShift.Visible = true;
                 ddlDesignation.Visible = true;
                 ddlEmpGrade.Visible = true;
                 ddlEmpType.Visible = true;
                 ddlSalaryGroup.Visible = true;
                 ddlFunc.Visible = true;
                 ddlAdmin.Visible = true;

                 // This is the same keyed script that every branch registers. ScriptManager keeps
                 // one block per type and key, so registering it again in the same request does
                 // not add a second copy.
                 System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);

       
            }

            // Reverses the edit branch, restoring the labels and the edit and delete buttons and
            // hiding the combos. The combo selections are not read here, so any changes made in
            // them never reach the business layer.
            if (((CommandEventArgs)e).CommandName.Equals("CancelPlace"))
            {
                // Looks up the same controls as the edit branch. A change to a control id in the
                // grid templates has to be made in the edit, cancel and update branches together.
                GridDataItem item = (GridDataItem)e.Item;

                ImageButton lnkUpdate = (ImageButton)((GridEditableItem)item)["Action"].FindControl("lnkUpdatePlace");
                ImageButton lnkCancel = (ImageButton)((GridEditableItem)item)["Action"].FindControl("lnkCancelPlace");
                ImageButton lnkEdit = (ImageButton)((GridEditableItem)item)["Action"].FindControl("lnkEditPlace");
                ImageButton lnkDelete = (ImageButton)((GridEditableItem)item)["Action"].FindControl("lnkDeletePlace");

                Label lblPledId = (Label)((GridEditableItem)item)["CLP_ID"].FindControl("lblPeriodId");
                Label lblLocation = (Label)((GridEditableItem)item)["LOC_TITLE"].FindControl("lblLocation");
                RadComboBox ddlLocation = (RadComboBox)((GridEditableItem)item)["LOC_TITLE"].FindControl("ddlEditLocation");

                Label lblDepartment = (Label)((GridEditableItem)item)["DPT_TITLE"].FindControl("lblDepartment");
                RadComboBox ddlSection = (RadComboBox)((GridEditableItem)item)["SEC_TITLE"].FindControl("ddlEditSection");
                Label lblSection = (Label)((GridEditableItem)item)["SEC_TITLE"].FindControl("lblSection");
                RadComboBox ddlDepartment = (RadComboBox)((GridEditableItem)item)["DPT_TITLE"].FindControl("ddlEditDepartment");

                Label lblShift = (Label)((GridEditableItem)item)["SHT_TITLE"].FindControl("lblShift");
                RadComboBox ddlShift = (RadComboBox)((GridEditableItem)item)["SHT_TITLE"].FindControl("ddlEditShift");

                Label lblDesignation = (Label)((GridEditableItem)item)["DSG_TITLE"].FindControl("lblDesignation");
                RadComboBox ddlDesignation = (RadComboBox)((GridEditableItem)item)["DSG_TITLE"].FindControl("ddlEditDesignation");

                Label lblEmpGrade = (Label)((GridEditableItem)item)["EMPG_TITLE"].FindControl("lblEmpGrade");
                RadComboBox ddlEmpGrade = (RadComboBox)((GridEditableItem)item)["EMPG_TITLE"].FindControl("ddlEditEmpGrade");

                Label lblEmpType = (Label)((GridEditableItem)item)["EMT_TITLE"].FindControl("lblEmpType");
                RadComboBox ddlEmpType = (RadComboBox)((GridEditableItem)item)["EMT_TITLE"].FindControl("ddlEditEmpType");

                Label lblSalaryGroup = (Label)((GridEditableItem)item)["SLG_TITLE"].FindControl("lblSalaryGroup");
                RadComboBox ddlSalaryGroup = (RadComboBox)((GridEditableItem)item)["SLG_TITLE"].FindControl("ddlEditSalaryGroup");

                Label lblFunc = (Label)((GridEditableItem)item)["FUNT"].FindControl("lblFuncToEmployee");
                RadComboBox ddlFunc = (RadComboBox)((GridEditableItem)item)["FUNT"].FindControl("ddlEditFuncToEmployee");

                Label lblAdmin = (Label)((GridEditableItem)item)["ADMINSTO"].FindControl("lblAdminToEmployee");
                RadComboBox ddlAdmin = (RadComboBox)((GridEditableItem)item)["ADMINSTO"].FindControl("ddlEditAdminToEmployee");

                lnkEdit.Visible = true;
                lnkDelete.Visible = true;

                lblLocation.Visible = true;
                lblDepartment.Visible = true;
                lblSection.Visible = true;
                lblShift.Visible = true;
                lblDesignation.Visible = true;
                lblEmpGrade.Visible = true;
                lblEmpType.Visible = true;
                lblSalaryGroup.Visible = true;
                lblFunc.Visible = true;
                lblAdmin.Visible = true;


                // The update and cancel buttons are hidden along with the combos, so the row
                // returns to the state it had before EditPlace.
                lnkUpdate.Visible = false;
                lnkCancel.Visible = false;

                ddlLocation.Visible = false;
                ddlDepartment.Visible = false;
                ddlSection.Visible = false;
                ddlShift.Visible = false;
                ddlDesignation.Visible = false;
                ddlEmpGrade.Visible = false;
                ddlEmpType.Visible = false;
                ddlSalaryGroup.Visible = false;
                ddlFunc.Visible = false;
                ddlAdmin.Visible = false;

                System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);

            }
            

            else if (((CommandEventArgs)e).CommandName.Equals("UpdatePlace"))
            {
                // Saves the values chosen in the row's ten combos to the placement identified by
                // the page's employee id and the row's period.
                GridDataItem item = (GridDataItem)e.Item;

                // The period comes from the text of lblPeriodId in the CLP_ID column, not from the
                // grid's data keys as in the delete branch.
                Label lblPledId = (Label)((GridEditableItem)item)["CLP_ID"].FindControl("lblPeriodId");

                Label lblLocation = (Label)((GridEditableItem)item)["LOC_TITLE"].FindControl("lblLocation");
                RadComboBox ddlLocation = (RadComboBox)((GridEditableItem)item)["LOC_TITLE"].FindControl("ddlEditLocation");

                Label lblDepartment = (Label)((GridEditableItem)item)["DPT_TITLE"].FindControl("lblDepartment");
                RadComboBox ddlSection = (RadComboBox)((GridEditableItem)item)["SEC_TITLE"].FindControl("ddlEditSection");
                Label lblSection = (Label)((GridEditableItem)item)["SEC_TITLE"].FindControl("lblSection");
                RadComboBox ddlDepartment = (RadComboBox)((GridEditableItem)item)["DPT_TITLE"].FindControl("ddlEditDepartment");

                Label lblShift = (Label)((GridEditableItem)item)["SHT_TITLE"].FindControl("lblShift");
                RadComboBox ddlShift = (RadComboBox)((GridEditableItem)item)["SHT_TITLE"].FindControl("ddlEditShift");

                Label lblDesignation = (Label)((GridEditableItem)item)["DSG_TITLE"].FindControl("lblDesignation");
                RadComboBox ddlDesignation = (RadComboBox)((GridEditableItem)item)["DSG_TITLE"].FindControl("ddlEditDesignation");

                Label lblEmpGrade = (Label)((GridEditableItem)item)["EMPG_TITLE"].FindControl("lblEmpGrade");
                RadComboBox ddlEmpGrade = (RadComboBox)((GridEditableItem)item)["EMPG_TITLE"].FindControl("ddlEditEmpGrade");

                Label lblEmpType = (Label)((GridEditableItem)item)["EMT_TITLE"].FindControl("lblEmpType");
                RadComboBox ddlEmpType = (RadComboBox)((GridEditableItem)item)["EMT_TITLE"].FindControl("ddlEditEmpType");

                Label lblSalaryGroup = (Label)((GridEditableItem)item)["SLG_TITLE"].FindControl("lblSalaryGroup");
                RadComboBox ddlSalaryGroup = (RadComboBox)((GridEditableItem)item)["SLG_TITLE"].FindControl("ddlEditSalaryGroup");

                Label lblFunc = (Label)((GridEditableItem)item)["FUNT"].FindControl("lblFuncToEmployee");
                RadComboBox ddlFunc = (RadComboBox)((GridEditableItem)item)["FUNT"].FindControl("ddlEditFuncToEmployee");

                Label lblAdmin = (Label)((GridEditableItem)item)["ADMINSTO"].FindControl("lblAdminToEmployee");
                RadComboBox ddlAdmin = (RadComboBox)((GridEditableItem)item)["ADMINSTO"].FindControl("ddlEditAdminToEmployee");



                // Everything from reading the period to inserting the sync log runs inside this
                // try. A failure at any step is therefore shown by the catch below instead of
                // escaping to the page.
                try
                {

                    int res = 0;

                    // SetupBLFactory supplies the business object, and the schema travels to it as
                    // the envelope's master object. Every data call in this handler uses that
                    // pattern.
                    IBLEmployee iBLEmployee = SetupBLFactory.GetEmployee();
                    IEnvelope iEnvelope = new Envelope();
                    EmployeePlacementSchema empSch = new EmployeePlacementSchema();
                    // The employee id comes from the page-level lblEmp_Id label, so the update
                    // always targets the employee currently loaded on the page.
                    empSch.ID = lblEmp_Id.Text;
                    // Convert.ToInt32 throws a FormatException when the label text is empty or not
                    // a whole number, for example "12a". That goes to the catch, and no update is
                    // attempted.
                    empSch.Period = Convert.ToInt32(lblPledId.Text);

                    // A combo whose SelectedIndex is 0, or -1 when nothing is chosen, leaves its
                    // schema field untouched, so the first item of each list is never sent. For
                    // example, with items at indexes 0, 1 and 2, choosing index 2 sends that
                    // item's value, while staying on index 0 sends nothing for the column.
                    if (ddlLocation.SelectedIndex > 0)
                        empSch.Location = ddlLocation.SelectedValue;
                    if (ddlDepartment.SelectedIndex > 0)
                        empSch.Department = ddlDepartment.SelectedValue;
                    if (ddlSection.SelectedIndex > 0)
                        empSch.Section = ddlSection.SelectedValue;
                    if (ddlDesignation.SelectedIndex > 0)
                        empSch.Designation = ddlDesignation.SelectedValue;
                    if (ddlShift.SelectedIndex > 0)
                        empSch.Shift = ddlShift.SelectedValue;
                    if (ddlEmpGrade.SelectedIndex > 0)
                        empSch.Grade = ddlEmpGrade.SelectedValue;
                    if (ddlEmpType.SelectedIndex > 0)
                        empSch.EmployeeType = ddlEmpType.SelectedValue;
                    if (ddlSalaryGroup.SelectedIndex > 0)
                        empSch.SalaryGroup = ddlSalaryGroup.SelectedValue;
                    // Unlike AddNew, this branch takes the functional and administrative job
                    // entries from the row's own combos.
                    if (ddlFunc.SelectedIndex > 0)
                        empSch.JobDescrptionFunctional = ddlFunc.SelectedValue;
                    if (ddlAdmin.SelectedIndex > 0)
                        empSch.JobDescrptionAdministrative = ddlAdmin.SelectedValue;

                    // The schema is wrapped as the envelope's master before EditEmpPlacement
                    // receives it.
                    iEnvelope.SetMaster(empSch);
                    // Only a result of 1 counts as success. Any other value skips the sync log
                    // and the rebind, and shows an error message for that request.
                    res = iBLEmployee.EditEmpPlacement(iEnvelope);
                    if (res == 1)
                    {
                        #region HRMS_SYNLOG
                        // The sync log row records which table changed, who changed it, the key of
                        // the changed row and the kind of change.
                        HRMSSynlogSchema _objHRMSSynlog = new HRMSSynlogSchema();
                        // The sync id and the table id both come from CommonMethods lookups. The
                        // table id is found by the text of TableNames.SETUP_EMPLOYEEPLACEMENT,
                        // which is the member name SETUP_EMPLOYEEPLACEMENT.
                        _objHRMSSynlog.HSL_Isyncid = CommonMethods.getMaxSyncID();
                        _objHRMSSynlog.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.SETUP_EMPLOYEEPLACEMENT.ToString());
                        // The user name is read from the session dictionary stored under "User".
                        // If that entry is absent or has no "Name" key, the exception raised here
                        // is shown by the catch even though EditEmpPlacement has already returned
                        // 1.
                        _objHRMSSynlog.HSL_sEmployee = ((System.Collections.Generic.Dictionary<string, string>)Session["User"])["Name"];
                        // The first key field is the code typed in txtCode, not the employee id
                        // used for the update. The second is the period as text, for example "7"
                        // for period 7. The remaining four key fields are empty strings.
                        _objHRMSSynlog.HSL_spkname1 = txtCode.Text;
                        _objHRMSSynlog.HSL_spkname2 = empSch.Period.ToString();
                        _objHRMSSynlog.HSL_spkname3 = string.Empty;
                        _objHRMSSynlog.HSL_spkname4 = string.Empty;
                        _objHRMSSynlog.HSL_spkname5 = string.Empty;
                        _objHRMSSynlog.HSL_spkname6 = string.Empty;
                        // The action is the name of a SyncAction member as a string: E here, D in
                        // the delete branch and A in the add branch.
                        _objHRMSSynlog.HSL_saction = SyncAction.E.ToString();
                        // Both sync tags start at 0 and the sync message starts empty, in all
                        // three branches.
                        _objHRMSSynlog.HSL_syncTag = 0;
                        _objHRMSSynlog.HSL_HRMSsyncTag = 0;
                        _objHRMSSynlog.HSL_HRMSsyncMessage = string.Empty;
                        // Verify, approve and reject take the same fixed values in every log row
                        // this handler writes.
                        _objHRMSSynlog.HSL_Verify = "Y";
                        _objHRMSSynlog.HSL_Approve = 1;
                        _objHRMSSynlog.HSL_Reject = 0;

                        int iResult = 0;
                        // The log insert is a separate business call made after the edit returned.
                        // A failed log insert leaves the edit in place, which the else branch
                        // below reports.
                        IBLHRMSSynlog _objIBLHRMSSynlog = SetupBLFactory.GetHRMSSynclog();
                        IEnvelope _objIEnvelope = new Envelope();
                        _objIEnvelope.SetMaster(_objHRMSSynlog);
                        iResult = _objIBLHRMSSynlog.Insert(_objIEnvelope);
                        #endregion

                        // Success is reported only when both the edit and the log insert return 1.
                        // The grid is rebound whenever the edit was stored.
                        if (iResult == 1)
                        {
                            // BindPlacement is called with the page's employee id and then
                            // Place.DataBind runs. This same pair follows every stored change in
                            // this handler.
                            BindPlacement(lblEmp_Id.Text);
                            Place.DataBind();
                            imgsuccess.Visible = true;
                            imgerror.Visible = false;
                            Utilities.SetMessage(lblMessage, "Record Updated Successfully", MessageType.Success);
                            // Only the update success path also adds lblMsg to the grid's control
                            // collection.
                            this.Place.Controls.Add(lblMsg);
                            System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);
                        }
                        else
                        {
                            // Apart from not adding lblMsg, this path differs from the success
                            // path only in its message and images.
                            BindPlacement(lblEmp_Id.Text);
                            Place.DataBind();
                            imgsuccess.Visible = false;
                            imgerror.Visible = true;
                            Utilities.SetMessage(lblMessage, "Record Updated but Sync Log Not Saved", MessageType.Error);
                            System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);
                        }
                    }
                    else
                    {
                        imgsuccess.Visible = false;
                        imgerror.Visible = true;
                        Utilities.SetMessage(lblMessage, "Record Not Updated", MessageType.Error);
                        System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }
                catch (Exception ex)
                {
                    // The images are set to the error state whichever step failed, including steps
                    // after the edit was already stored.
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    // GetExceptionMessage maps the raw exception text to a message for display. A
                    // null result means there was no mapping, and the raw ex.Message is shown
                    // instead.
                    string strMsg = Utilities.GetExceptionMessage(ex.Message);
                    if (strMsg != null)
                        Utilities.SetMessage(lblMessage, strMsg, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);

                }

            }
           
            else if (((CommandEventArgs)e).CommandName.Equals("DeletePlace"))
            {
                // Removes the placement of the clicked row. Unlike update, it reads the employee
                // and period from the grid's data keys, so it works on a row that was never opened
                // with EditPlace.
                GridDataItem item = (GridDataItem)e.Item;

                // DataKeyValues is indexed by the row's ItemIndex and needs EMP_ID and CLP_ID
                // among the grid's data key names. A missing key throws here, before the try
                // below.
                string stage_Emp_ID = item.OwnerTableView.DataKeyValues[item.ItemIndex]["EMP_ID"].ToString();
                string period = item.OwnerTableView.DataKeyValues[item.ItemIndex]["CLP_ID"].ToString();

                // These objects are created before the try, so a failure in the factory is not
                // caught by this branch.
                IBLEmployee iBLEmployee = SetupBLFactory.GetEmployee();
                IEnvelope iEnvelope = new Envelope();
                EmployeePlacementSchema empSch = new EmployeePlacementSchema();


                try
                {

                    empSch.ID = stage_Emp_ID;
                    // The key text is converted to the period number, for example "7" becomes 7.
                    // Non-numeric text throws, and the catch reports it.
                    empSch.Period = Convert.ToInt32(period);
                    iEnvelope.SetMaster(empSch);
                    // RemovePlacement signals success with 1, just as the update and insert calls
                    // do.
                    int res = iBLEmployee.RemovePlacement(iEnvelope);

                    if (res == 1)
                    {
                        #region HRMS_SYNLOG
                        HRMSSynlogSchema _objHRMSSynlog = new HRMSSynlogSchema();
                        _objHRMSSynlog.HSL_Isyncid = CommonMethods.getMaxSyncID();
                        _objHRMSSynlog.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.SETUP_EMPLOYEEPLACEMENT.ToString());
                        _objHRMSSynlog.HSL_sEmployee = ((System.Collections.Generic.Dictionary<string, string>)Session["User"])["Name"];
                        _objHRMSSynlog.HSL_spkname1 = txtCode.Text;
                        _objHRMSSynlog.HSL_spkname2 = empSch.Period.ToString();
                        _objHRMSSynlog.HSL_spkname3 = string.Empty;
                        _objHRMSSynlog.HSL_spkname4 = string.Empty;
                        _objHRMSSynlog.HSL_spkname5 = string.Empty;
                        _objHRMSSynlog.HSL_spkname6 = string.Empty;
                        // Action D marks the log row as a delete. The other key and flag values
                        // are built the same way as in the update branch.
                        _objHRMSSynlog.HSL_saction = SyncAction.D.ToString();
                        _objHRMSSynlog.HSL_syncTag = 0;
                        _objHRMSSynlog.HSL_HRMSsyncTag = 0;
                        _objHRMSSynlog.HSL_HRMSsyncMessage = string.Empty;
                        _objHRMSSynlog.HSL_Verify = "Y";
                        _objHRMSSynlog.HSL_Approve = 1;
                        _objHRMSSynlog.HSL_Reject = 0;

                        int iResult = 0;
                        IBLHRMSSynlog _objIBLHRMSSynlog = SetupBLFactory.GetHRMSSynclog();
                        IEnvelope _objIEnvelope = new Envelope();
                        _objIEnvelope.SetMaster(_objHRMSSynlog);
                        iResult = _objIBLHRMSSynlog.Insert(_objIEnvelope);
                        #endregion

                        // A failed log insert still leaves the placement removed, which is why
                        // both outcomes below rebind the grid.
                        if (iResult == 1)
                        {
                            imgsuccess.Visible = true;
                            imgerror.Visible = false;
                            // The grid is rebound with the page's lblEmp_Id, not with the row's
                            // EMP_ID key, so the refreshed list belongs to the employee loaded on
                            // the page.
                            BindPlacement(lblEmp_Id.Text);
                            Place.DataBind();
                            Utilities.SetMessage(lblMessage, "Record Deleted Successfully", MessageType.Success);
                            System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);
                        }
                        else
                        {
                            // The row is already gone, so the grid is rebound even though the log
                            // row was not saved.
                            BindPlacement(lblEmp_Id.Text);
                            Place.DataBind();
                            imgsuccess.Visible = false;
                            imgerror.Visible = true;
                            Utilities.SetMessage(lblMessage, "Record Deleted but Sync Log Not Saved", MessageType.Error);
                            System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);
                        }
                    }
                    else
                    {
                        // Nothing was removed, so the grid is left as it is.
                        imgsuccess.Visible = false;
                        imgerror.Visible = true;
                        Utilities.SetMessage(lblMessage, "Record Not Deleted", MessageType.Error);
                        System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }
                catch (Exception ex)
                {
                    // The reporting matches the update catch. A failure after RemovePlacement
                    // returned 1 is shown as an error even though the row has been removed.
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    string strMsg = Utilities.GetExceptionMessage(ex.Message);
                    if (strMsg != null)
                        Utilities.SetMessage(lblMessage, strMsg, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }

            }

            else if (((CommandEventArgs)e).CommandName.Equals("AddNew"))
            {
                // Inserts a new placement from the controls in the grid footer. The footer lookups
                // also sit inside the try, so a wrong control id is reported on the page when a
                // combo is first read, rather than thrown out of the handler.
                try
                {

                    IBLEmployee iBLEmployee = SetupBLFactory.GetEmployee();
                    IEnvelope iEnvelope = new Envelope();
                    EmployeePlacementSchema empSch = new EmployeePlacementSchema();

                    int res = 0;
                    // AddNew comes from the footer row, so e.Item is cast to GridFooterItem. A
                    // command of this name raised from a data row would fail the cast and end up
                    // in the catch.
                    GridFooterItem footerItem = (GridFooterItem)e.Item;
                    RadComboBox ddlPeriod = (RadComboBox)footerItem["CLP_DESCRIPTION"].FindControl("ddlAddPeriod");
                    RadComboBox ddlLocation = (RadComboBox)footerItem["LOC_TITLE"].FindControl("ddlAddLocation");
                    RadComboBox ddlDepartment = (RadComboBox)footerItem["DPT_TITLE"].FindControl("ddlAddDepartment");
                    RadComboBox ddlSection = (RadComboBox)footerItem["SEC_TITLE"].FindControl("ddlAddSection");
                    RadComboBox ddlShift = (RadComboBox)footerItem["SHT_TITLE"].FindControl("ddlAddShift");
                    RadComboBox ddlDesignation = (RadComboBox)footerItem["DSG_TITLE"].FindControl("ddlAddDesignation");
                    RadComboBox ddlEmpGrade = (RadComboBox)footerItem["EMPG_TITLE"].FindControl("ddlAddEmpGrade");
                    RadComboBox ddlEmpType = (RadComboBox)footerItem["EMT_TITLE"].FindControl("ddlAddEmpType");
                    RadComboBox ddlSalaryGroup = (RadComboBox)footerItem["SLG_TITLE"].FindControl("ddlAddSalaryGroup");
                    RadComboBox ddlFuncToEmployee = (RadComboBox)footerItem["FUNT"].FindControl("ddlAddFuncToEmployee");
                    RadComboBox ddlAdminToEmployee = (RadComboBox)footerItem["ADMINSTO"].FindControl("ddlAddAdminToEmployee");

                    // When an employee is loaded, its job description is fetched first. Its id and
                    // its functional and administrative entries are copied onto the schema, so in
                    // this branch those three fields come from the lookup.
                    if (lblEmp_Id.Text != string.Empty)
                    {
                        // The envelope carries the employee id string as its master for this
                        // lookup. SetMaster is called again with the schema before the insert.
                        iEnvelope.SetMaster(lblEmp_Id.Text);
                        // The result's master is cast to a DataSet and only its first table is
                        // read. With several rows only the first is used, and with no rows the
                        // three job description fields stay unset.
                        DataSet ds=( DataSet)( iBLEmployee.GetJDbyEmployee(iEnvelope).GetMaster());
                        if(ds.Tables[0].Rows.Count>0)
                        {
                            string strJDId = ds.Tables[0].Rows[0]["JD_ID"].ToString();
                            empSch.JobDescrptionID = strJDId;
                            string strFuncId = ds.Tables[0].Rows[0]["JBT_ID_FUNC"].ToString();
                            empSch.JobDescrptionFunctional = strFuncId;
                            string strAdminId = ds.Tables[0].Rows[0]["JBT_ID_ADMIN"].ToString();
                            empSch.JobDescrptionAdministrative = strAdminId;
                        }
                    }
                    else
                    {
                        // With no employee loaded, the three job description fields are set to
                        // null explicitly. The insert below then runs with an empty employee id.
                        empSch.JobDescrptionID = null;
                        empSch.JobDescrptionFunctional = null;
                        empSch.JobDescrptionAdministrative = null;

                    }

                    empSch.ID = lblEmp_Id.Text;
                    // The code is set only when txtCode has text. The same text also becomes the
                    // first key field of the sync log row.
                    if (txtCode.Text != string.Empty)
                        empSch.Code = txtCode.Text;
                    // Without a chosen period the schema keeps its default period, and both the
                    // insert and the sync log key receive it. A non-numeric selected value throws
                    // into the catch.
                    if (ddlPeriod.SelectedIndex > 0)
                        empSch.Period = Convert.ToInt32(ddlPeriod.SelectedValue);
                    if (ddlLocation.SelectedIndex > 0)
                        empSch.Location = ddlLocation.SelectedValue;
                    if (ddlDepartment.SelectedIndex > 0)
                        empSch.Department = ddlDepartment.SelectedValue;
                    if (ddlDesignation.SelectedIndex > 0)
                        empSch.Designation = ddlDesignation.SelectedValue;
                    if (ddlShift.SelectedIndex > 0)
                        empSch.Shift = ddlShift.SelectedValue;
                    if (ddlEmpGrade.SelectedIndex > 0)
                        empSch.Grade = ddlEmpGrade.SelectedValue;
                    if (ddlEmpType.SelectedIndex > 0)
                        empSch.EmployeeType = ddlEmpType.SelectedValue;
                    if (ddlSalaryGroup.SelectedIndex > 0)
                        empSch.SalaryGroup = ddlSalaryGroup.SelectedValue;
                    if (ddlSection.SelectedIndex > 0)
                        empSch.Section = ddlSection.SelectedValue;
                    // The schema now becomes the envelope's master, taking the place of the
                    // employee id passed for the job description lookup.
                    iEnvelope.SetMaster(empSch);
                    // InsertPlace returns 1 on success, like EditEmpPlacement and RemovePlacement.
                    res = iBLEmployee.InsertPlace(iEnvelope);

                    if (res == 1)
                    {
                        #region HRMS_SYNLOG
                        HRMSSynlogSchema _objHRMSSynlog = new HRMSSynlogSchema();
                        _objHRMSSynlog.HSL_Isyncid = CommonMethods.getMaxSyncID();
                        _objHRMSSynlog.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.SETUP_EMPLOYEEPLACEMENT.ToString());
                        _objHRMSSynlog.HSL_sEmployee = ((System.Collections.Generic.Dictionary<string, string>)Session["User"])["Name"];
                        _objHRMSSynlog.HSL_spkname1 = txtCode.Text;
                        // The period is whatever the schema holds, including its default when no
                        // period was chosen in the footer.
                        _objHRMSSynlog.HSL_spkname2 = empSch.Period.ToString();
                        _objHRMSSynlog.HSL_spkname3 = string.Empty;
                        _objHRMSSynlog.HSL_spkname4 = string.Empty;
                        _objHRMSSynlog.HSL_spkname5 = string.Empty;
                        _objHRMSSynlog.HSL_spkname6 = string.Empty;
                        // Action A marks the log row as an add.
                        _objHRMSSynlog.HSL_saction = SyncAction.A.ToString();
                        _objHRMSSynlog.HSL_syncTag = 0;
                        _objHRMSSynlog.HSL_HRMSsyncTag = 0;
                        _objHRMSSynlog.HSL_HRMSsyncMessage = string.Empty;
                        _objHRMSSynlog.HSL_Verify = "Y";
                        _objHRMSSynlog.HSL_Approve = 1;
                        _objHRMSSynlog.HSL_Reject = 0;

                        int iResult = 0;
                        IBLHRMSSynlog _objIBLHRMSSynlog = SetupBLFactory.GetHRMSSynclog();
                        IEnvelope _objIEnvelope = new Envelope();
                        _objIEnvelope.SetMaster(_objHRMSSynlog);
                        iResult = _objIBLHRMSSynlog.Insert(_objIEnvelope);
                        #endregion

                        // Success is reported only when both the insert and the log insert return
                        // 1. The grid is rebound whenever the insert was stored.
                        if (iResult == 1)
                        {
                            BindPlacement(lblEmp_Id.Text);
                            Place.DataBind();
                            imgsuccess.Visible = true;
                            imgerror.Visible = false;
                            Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Success);
                            System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);
                        }
                        else
                        {
                            // The placement is already saved, so the grid is rebound even though
                            // the log row was not.
                            BindPlacement(lblEmp_Id.Text);
                            Place.DataBind();
                            imgsuccess.Visible = false;
                            imgerror.Visible = true;
                            Utilities.SetMessage(lblMessage, "Record Saved but Sync Log Not Saved", MessageType.Error);
                            System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);
                        }
                    }
                    else
                    {
                        // Nothing was saved, so the grid is not rebound and the footer keeps the
                        // user's selections for another attempt.
                        imgsuccess.Visible = false;
                        imgerror.Visible = true;
                        Utilities.SetMessage(lblMessage, "Record Not Saved", MessageType.Error);
                        System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }
                catch (Exception ex)
                {
                    // The reporting matches the other catch blocks. A failure after InsertPlace
                    // returned 1 is shown as an error even though the placement was saved.
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    string strMsg = Utilities.GetExceptionMessage(ex.Message);
                    if (strMsg != null)
                        Utilities.SetMessage(lblMessage, strMsg, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }
           
        }



    }
}
