/*
 * Handles the row commands of two Telerik grids on the EmergencyContact page: one for employee
 * skills and one for employee health history. Each handler checks the command name. Edit and
 * cancel commands only swap which controls in the clicked row are visible, between the read-only
 * labels and the inline editors. Update, delete and add commands fill a schema object, wrap it in
 * an Envelope and pass it to the IBLEmployee object returned by SetupBLFactory.GetEmployee. A
 * result of 1 counts as success: the grid is reloaded through EmployeeSkills or
 * EmployeeHealthHistory followed by DataBind, and the shared imgsuccess/imgerror images and
 * lblMessage report the outcome.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.ADMIN.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
namespace TORSADEX.HR.HRIS.UX
{
    public partial class EmergencyContact : BaseClass
    {


        /// <summary>
        /// The skills grid handler wraps every branch in one outer try. A bad cast or a missing
        /// control in any branch therefore ends in an error message rather than escaping the event.
        /// The branches are separate if statements, but a command name matches only one of them,
        /// and Equals compares case-sensitively.
        /// </summary>
        protected void RadGridSkills_ItemCommand(object source, Telerik.Web.UI.GridCommandEventArgs e)
        {
            try
            {
                // EditSkill puts the row into inline edit mode by changing visibility only. The
                // editors keep whatever values they were bound with, and nothing is read or saved
                // here.
                if (e.CommandName.Equals("EditSkill"))
                {
                    // Finds all edit form entry controls       
                    GridDataItem item = (GridDataItem)(e.Item);
                    // Each control is found by its ID inside a cell, and the cell is picked by the
                    // column's unique name ("Action", "SKL_TITLE", "ESK_LEVEL"). A control of
                    // another type makes the cast throw. A control that is not found comes back
                    // null, so the Visible assignment below throws, and the outer catch reports
                    // it.
                    ImageButton imgbtnUpdate = (ImageButton)item["Action"].FindControl("lnkUpdateSkill");
                    ImageButton imgbtnCancel = (ImageButton)item["Action"].FindControl("lnkCancelSkill");
                    ImageButton imgbtnEdit = (ImageButton)item["Action"].FindControl("lnkEditSkill");
                    ImageButton imgbtnDelete = (ImageButton)item["Action"].FindControl("lnkDeleteSkill");
                    Label lblskillseqno = (Label)item["ESK_SEQUENCENO"].FindControl("lblSkillSeqNo");
                    Label lblskill = (Label)item["SKL_TITLE"].FindControl("lblSkill");
                    RadComboBox ddlskill = (RadComboBox)item["SKL_TITLE"].FindControl("ddlEditSkill");
                    RadTextBox txtskilllevel = (RadTextBox)item["ESK_LEVEL"].FindControl("txtEditSkillLevel");
                    Label lblskilllevel = (Label)item["ESK_LEVEL"].FindControl("lblSkillLevel");
                    imgbtnEdit.Visible = false;
                    imgbtnDelete.Visible = false;
                    lblskill.Visible = false;
                    lblskilllevel.Visible = false;
                    imgbtnUpdate.Visible = true;
                    imgbtnCancel.Visible = true;
                    ddlskill.Visible = true;
                    txtskilllevel.Visible = true;

                    // Emits "$.hideprogress();" with script tags under the key
                    // "closeRemoveToolTip", so the page's client-side progress indicator is hidden
                    // once this postback returns.
                    ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
                // CancelSkill is the exact inverse of EditSkill. It shows the labels and the
                // Edit/Delete buttons again and hides the editors and Update/Cancel, without
                // saving or resetting what was typed.
                if (e.CommandName.Equals("CancelSkill"))
                {
                    // Finds all edit form entry controls   
                    GridDataItem item = (GridDataItem)(e.Item);
                    ImageButton imgbtnUpdate = (ImageButton)item["Action"].FindControl("lnkUpdateSkill");
                    ImageButton imgbtnCancel = (ImageButton)item["Action"].FindControl("lnkCancelSkill");
                    ImageButton imgbtnEdit = (ImageButton)item["Action"].FindControl("lnkEditSkill");
                    ImageButton imgbtnDelete = (ImageButton)item["Action"].FindControl("lnkDeleteSkill");
                    Label lblskillseqno = (Label)item["ESK_SEQUENCENO"].FindControl("lblSkillSeqNo");
                    Label lblskill = (Label)item["SKL_TITLE"].FindControl("lblSkill");
                    RadComboBox ddlskill = (RadComboBox)item["SKL_TITLE"].FindControl("ddlEditSkill");
                    RadTextBox txtskilllevel = (RadTextBox)item["ESK_LEVEL"].FindControl("txtEditSkillLevel");
                    Label lblskilllevel = (Label)item["ESK_LEVEL"].FindControl("lblSkillLevel");
                    imgbtnEdit.Visible = true;
                    imgbtnDelete.Visible = true;
                    lblskill.Visible = true;
                    lblskilllevel.Visible = true;
                    imgbtnUpdate.Visible = false;
                    imgbtnCancel.Visible = false;
                    ddlskill.Visible = false;
                    txtskilllevel.Visible = false;

                    ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);

                }
                // UpdateSkill writes the row's combo and level text back as an edit, keyed by the
                // page's employee id and the row's sequence number.
                if (e.CommandName.Equals("UpdateSkill"))
                {
                    // Finds all edit form entry controls   
                    GridDataItem item = (GridDataItem)(e.Item);
                    Label lblskillseqno = (Label)item["ESK_SEQUENCENO"].FindControl("lblSkillSeqNo");
                    Label lblskill = (Label)item["SKL_TITLE"].FindControl("lblSkill");
                    RadComboBox ddlskill = (RadComboBox)item["SKL_TITLE"].FindControl("ddlEditSkill");
                    RadTextBox txtskilllevel = (RadTextBox)item["ESK_LEVEL"].FindControl("txtEditSkillLevel");
                    Label lblskilllevel = (Label)item["ESK_LEVEL"].FindControl("lblSkillLevel");
                    // This inner try handles failures in parsing and in the business call. Its
                    // catch translates the message and hides the progress indicator; the outer
                    // catch does neither.
                    try
                    {
                        IBLEmployee empbal = SetupBLFactory.GetEmployee();
                        IEnvelope empenv = new Envelope();
                        EmployeeSkillsSchema empSkillSchema = new EmployeeSkillsSchema();
                        int result = 0;

                        empSkillSchema.EmployeeID = lblEmp_Id.Text;
                        // The sequence number is read from the row's label. Empty or non-numeric
                        // text makes Convert.ToInt32 throw a FormatException, which the catch
                        // below reports.
                        empSkillSchema.SequenceNumber = Convert.ToInt32(lblskillseqno.Text);
                        // SelectedIndex must be greater than 0, so the first combo entry is never
                        // sent as a skill. When the index is 0 or -1, SkillId keeps the schema's
                        // default value.
                        if (ddlskill.SelectedIndex >0)
                        empSkillSchema.SkillId = ddlskill.SelectedValue;
                        empSkillSchema.SkillLevel = txtskilllevel.Text;
                        // The schema becomes the envelope's master record, and EditSkill receives
                        // it through the envelope.
                        empenv.SetMaster(empSkillSchema);

                        // Only a return value of 1 counts as success. Any other value shows no
                        // message and does not rebind the grid.
                        result = empbal.EditSkill(empenv);
                        if (result == 1)
                        {
                            // EmployeeSkills runs for lblEmp_Id before RadGridSkills.DataBind, so
                            // the rebind works from whatever that call prepares for the current
                            // employee.
                            EmployeeSkills(lblEmp_Id.Text);
                            RadGridSkills.DataBind();
                            imgsuccess.Visible = true;
                            imgerror.Visible = false;
                            Utilities.SetMessage(lblMessage, "Record Updated Successfully", MessageType.Success);
                            ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                        }
                    }
                    catch (Exception ex)
                    {
                        imgsuccess.Visible = false;
                        imgerror.Visible = true;
                        // GetExceptionMessage maps the raw exception text to a display message. A
                        // null result means there is no mapping, so the raw ex.Message is shown
                        // instead.
                        string errMessage = Utilities.GetExceptionMessage(ex.Message);
                        if (errMessage != null)
                            Utilities.SetMessage(lblMessage, errMessage, MessageType.Error);
                        else
                            Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                        ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }
                // DeleteSkill does not read the row's labels. It takes EMP_ID and ESK_SEQUENCENO
                // from the table view's DataKeyValues at this item's index, so both names must be
                // data keys of the grid.
                if (e.CommandName.Equals("DeleteSkill"))
                {
                    GridDataItem data = (GridDataItem)e.Item;
                    // The employee id for the delete comes from the row's data key. The refresh
                    // after success uses lblEmp_Id instead.
                    string id = data.OwnerTableView.DataKeyValues[data.ItemIndex]["EMP_ID"].ToString();
                    string seqnum = data.OwnerTableView.DataKeyValues[data.ItemIndex]["ESK_SEQUENCENO"].ToString();
                    IBLEmployee empbal = SetupBLFactory.GetEmployee();
                    IEnvelope empenv = new Envelope();
                    EmployeeSkillsSchema empSkillSchema = new EmployeeSkillsSchema();

                    try
                    {
                        empSkillSchema.EmployeeID = id;
                        // An empty key leaves SequenceNumber at the schema default. Non-numeric
                        // text throws, and the catch below reports it.
                        if (seqnum != string.Empty)
                            empSkillSchema.SequenceNumber = Convert.ToInt32(seqnum);
                        empenv.SetMaster(empSkillSchema);
                        // RemoveSkill returns 1 on success. Any other result leaves the grid and
                        // message unchanged.
                        int result = empbal.RemoveSkill(empenv);
                        if (result == 1)
                        {
                            imgsuccess.Visible = true;
                            imgerror.Visible = false;

                            EmployeeSkills(lblEmp_Id.Text);
                            RadGridSkills.DataBind();
                            Utilities.SetMessage(lblMessage, "Record Deleted Successfully", MessageType.Success);
                            ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Unlike update and add, this catch shows the raw ex.Message without
                        // GetExceptionMessage and registers no hideprogress script.
                        imgsuccess.Visible = false;
                        imgerror.Visible = true;
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    }

                }
                // AddNew is raised from the grid footer, so e.Item is cast to GridFooterItem
                // inside the inner try. If the event comes from any other item type, the cast
                // throws and the catch below reports it.
                if (e.CommandName.Equals("AddNew"))
                {
                    try
                    {
                        IBLEmployee empbal = SetupBLFactory.GetEmployee();
                        IEnvelope empenv = new Envelope();
                        EmployeeSkillsSchema empSkillSchema = new EmployeeSkillsSchema();
                        int result = 0;

                        GridFooterItem footeritem = (GridFooterItem)e.Item;
                        // The footer has its own add controls (ddlAddSkill, txtAddSkillLevel),
                        // which are separate from the per-row edit controls.
                        RadComboBox ddlskill = (RadComboBox)footeritem["SKL_TITLE"].FindControl("ddlAddSkill");
                        RadTextBox txtskilllevel = (RadTextBox)footeritem["ESK_LEVEL"].FindControl("txtAddSkillLevel");

                        empSkillSchema.EmployeeID = lblEmp_Id.Text;
                        // The business layer supplies the next sequence number for this employee.
                        // The new row is keyed by employee id plus that number, which is the same
                        // pair that update and delete send back later.
                        empSkillSchema.SequenceNumber = empbal.GetNextEmployeeSkillId(lblEmp_Id.Text);
                        // Same placeholder rule as in the update branch: index 0 or no selection
                        // leaves SkillId unset.
                        if (ddlskill.SelectedIndex >0)
                        empSkillSchema.SkillId = ddlskill.SelectedValue;
                        empSkillSchema.SkillLevel = txtskilllevel.Text;
                        empenv.SetMaster(empSkillSchema);

                        // InsertSkill returns 1 on success. On success the grid is reloaded and
                        // rebound, just as after an edit.
                        result = empbal.InsertSkill(empenv);
                        if (result == 1)
                        {
                            EmployeeSkills(lblEmp_Id.Text);
                            RadGridSkills.DataBind();
                            imgsuccess.Visible = true;
                            imgerror.Visible = false;
                            Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Success);
                            ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                        }
                       }
                    catch (Exception ex)
                    {
                        imgsuccess.Visible = false;
                        imgerror.Visible = true;
                        string errMessage = Utilities.GetExceptionMessage(ex.Message);
                        if (errMessage != null)
                            Utilities.SetMessage(lblMessage, errMessage, MessageType.Error);
                        else
                            Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                        ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }
            }
            catch (Exception ex)
            {
                // The outer catch receives anything the inner tries do not handle, such as failed
                // control lookups in edit/cancel or failed key extraction in delete. It shows the
                // raw message and does not hide the progress indicator.
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
             }
        }

        /// <summary>
        /// The health history handler follows the same pattern as the skills handler but has no
        /// outer try. An exception outside the inner try blocks, such as a failed control lookup in
        /// edit/cancel or a failed data key read in delete, leaves this event handler unhandled.
        /// </summary>
        protected void RadGridHealth_ItemCommand(object source, Telerik.Web.UI.GridCommandEventArgs e)
        {
            // EditHealth hides the description and disability labels along with Edit/Delete. It
            // shows the description textbox, the disability checkbox and Update/Cancel, changing
            // visibility only.
            if (e.CommandName.Equals("EditHealth"))
            {
                // Finds all edit form entry controls       
                GridDataItem item = (GridDataItem)(e.Item);
                ImageButton imgbtnUpdate = (ImageButton)item["Action"].FindControl("lnkUpdateHealth");
                ImageButton imgbtnCancel = (ImageButton)item["Action"].FindControl("lnkCancelHealth");
                ImageButton imgbtnEdit = (ImageButton)item["Action"].FindControl("lnkEditHealth");
                ImageButton imgbtnDelete = (ImageButton)item["Action"].FindControl("lnkDeleteHealth");
                Label lblhealthseqno = (Label)item["EHH_SEQUENCENO"].FindControl("lblHealthSeqNo");
                Label lblhealthDesc = (Label)item["EHH_DESCRIPTION"].FindControl("lblHealthDesc");
                RadTextBox txthealthdesc = (RadTextBox)item["EHH_DESCRIPTION"].FindControl("txtEditHealthDesc");
                Label lblhealthDisability = (Label)item["EHH_HASDISABILITY"].FindControl("lblHealthDisability");
                CheckBox chkhealthDisability = (CheckBox)item["EHH_HASDISABILITY"].FindControl("chkEditHealthDisability");
                imgbtnEdit.Visible = false;
                imgbtnDelete.Visible = false;
                lblhealthDesc.Visible = false;
                lblhealthDisability.Visible = false;
                imgbtnUpdate.Visible = true;
                imgbtnCancel.Visible = true;
                txthealthdesc.Visible = true;
                chkhealthDisability.Visible = true;

                // This is the same client script key as in the skills handler, so it hides the
                // progress indicator after the edit toggle.
                ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
            // CancelHealth reverses EditHealth. The edited text and checkbox state are discarded
            // from view, not saved.
            if (e.CommandName.Equals("CancelHealth"))
            {
                // Finds all edit form entry controls       
                GridDataItem item = (GridDataItem)(e.Item);
                ImageButton imgbtnUpdate = (ImageButton)item["Action"].FindControl("lnkUpdateHealth");
                ImageButton imgbtnCancel = (ImageButton)item["Action"].FindControl("lnkCancelHealth");
                ImageButton imgbtnEdit = (ImageButton)item["Action"].FindControl("lnkEditHealth");
                ImageButton imgbtnDelete = (ImageButton)item["Action"].FindControl("lnkDeleteHealth");
                Label lblhealthseqno = (Label)item["EHH_SEQUENCENO"].FindControl("lblHealthSeqNo");
                Label lblhealthDesc = (Label)item["EHH_DESCRIPTION"].FindControl("lblHealthDesc");
                RadTextBox txthealthdesc = (RadTextBox)item["EHH_DESCRIPTION"].FindControl("txtEditHealthDesc");
                Label lblhealthDisability = (Label)item["EHH_HASDISABILITY"].FindControl("lblHealthDisability");
                CheckBox chkhealthDisability = (CheckBox)item["EHH_HASDISABILITY"].FindControl("chkEditHealthDisability");
                imgbtnEdit.Visible = true;
                imgbtnDelete.Visible = true;
                lblhealthDesc.Visible = true;
                lblhealthDisability.Visible = true;
                imgbtnUpdate.Visible = false;
                imgbtnCancel.Visible = false;
                txthealthdesc.Visible = false;
                chkhealthDisability.Visible = false;

                ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
            // UpdateHealth reads the row's textbox and checkbox and saves them against lblEmp_Id
            // and the row's sequence number.
            if (e.CommandName.Equals("UpdateHealth"))
            {
                // Finds all edit form entry controls      
                GridDataItem item = (GridDataItem)(e.Item);
                Label lblhealthseqno = (Label)item["EHH_SEQUENCENO"].FindControl("lblHealthSeqNo");
                Label lblhealthdesc = (Label)item["EHH_DESCRIPTION"].FindControl("lblHealthDesc");
                RadTextBox txthealthdesc = (RadTextBox)item["EHH_DESCRIPTION"].FindControl("txtEditHealthDesc");
                Label lblhealthDisability = (Label)item["EHH_HASDISABILITY"].FindControl("lblHealthDisability");
                CheckBox chkhealthDisability = (CheckBox)item["EHH_HASDISABILITY"].FindControl("chkEditHealthDisability");
                try
                {
                    IBLEmployee empbal = SetupBLFactory.GetEmployee();
                    IEnvelope empenv = new Envelope();
                    EmployeeHealthHistorySchema empHealthSchema = new EmployeeHealthHistorySchema();

                    int result = 0;

                    empHealthSchema.EmployeeID = lblEmp_Id.Text;
                    // An empty or non-numeric sequence label throws here, and the catch below
                    // reports it.
                    empHealthSchema.SequenceNumber = Convert.ToInt32(lblhealthseqno.Text);
                    empHealthSchema.Description = txthealthdesc.Text;
                    // The checkbox state maps directly to HasMedicalDisability: checked is true
                    // and unchecked is false.
                    if (chkhealthDisability.Checked)
                        empHealthSchema.HasMedicalDisability = true;
                    else
                        empHealthSchema.HasMedicalDisability = false;
                    empenv.SetMaster(empHealthSchema);
                    // EditHealthHistory returns 1 on success. Any other value leaves the grid and
                    // message as they were.
                    result = empbal.EditHealthHistory(empenv);


                    if (result == 1)
                    {
                        // The health data is reloaded for the page's employee before
                        // RadGridHealth.DataBind, so the grid shows the saved row.
                        EmployeeHealthHistory(lblEmp_Id.Text);
                        RadGridHealth.DataBind();
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        Utilities.SetMessage(lblMessage, "Record Updated Successfully", MessageType.Success);
                        ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }
                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    // The message is translated through GetExceptionMessage, and the raw text is
                    // used when that returns null.
                    string errMessage = Utilities.GetExceptionMessage(ex.Message);
                    if (errMessage != null)
                        Utilities.SetMessage(lblMessage, errMessage, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }
            // DeleteHealth takes EMP_ID and EHH_SEQUENCENO from the grid's data keys. These reads
            // happen before the try, so a failure there is not caught in this method.
            if (e.CommandName.Equals("DeleteHealth"))
            {
                GridDataItem data = (GridDataItem)e.Item;
                string id = data.OwnerTableView.DataKeyValues[data.ItemIndex]["EMP_ID"].ToString();
                string seqnum = data.OwnerTableView.DataKeyValues[data.ItemIndex]["EHH_SEQUENCENO"].ToString();
                IBLEmployee empbal = SetupBLFactory.GetEmployee();
                IEnvelope empenv = new Envelope();
                EmployeeHealthHistorySchema empHealthSchema = new EmployeeHealthHistorySchema();
                try
                {
                    empHealthSchema.EmployeeID = id;
                    // An empty key leaves SequenceNumber at the schema default instead of failing
                    // the conversion.
                    if (seqnum != string.Empty)
                        empHealthSchema.SequenceNumber = Convert.ToInt32(seqnum);
                    empenv.SetMaster(empHealthSchema);
                    // RemoveHealth returns 1 on success. A success refreshes the grid for
                    // lblEmp_Id, not for the id taken from the row.
                    int result = empbal.RemoveHealth(empenv);
                    if (result == 1)
                    {
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        EmployeeHealthHistory(lblEmp_Id.Text);
                        RadGridHealth.DataBind();
                        Utilities.SetMessage(lblMessage, "Record Deleted Successfully", MessageType.Success);
                        ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }
                catch (Exception ex)
                {
                    // This catch translates the message, but unlike the other catches in this
                    // handler it registers no hideprogress script.
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    string errMessage = Utilities.GetExceptionMessage(ex.Message);
                    if (errMessage != null)
                        Utilities.SetMessage(lblMessage, errMessage, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                }
            }
            // The skills handler uses the same command name "AddNew". Which handler runs depends
            // on which grid raised the event; this branch reads the health footer controls.
            if (e.CommandName.Equals("AddNew"))
            {
                try
                {
                    IBLEmployee empbal = SetupBLFactory.GetEmployee();
                    IEnvelope empenv = new Envelope();
                    EmployeeHealthHistorySchema empHealthSchema = new EmployeeHealthHistorySchema();
                    int result = 0;

                    // The footer item carries the add controls for a new health record. A
                    // non-footer item makes this cast throw, and the inner catch reports it.
                    GridFooterItem footeritem = (GridFooterItem)e.Item;
                    CheckBox chkhealthDisability = (CheckBox)footeritem["EHH_HASDISABILITY"].FindControl("chkAddHealthDisability");
                    RadTextBox txthealthdesc = (RadTextBox)footeritem["EHH_DESCRIPTION"].FindControl("txtAddHealthDesc");

                    empHealthSchema.EmployeeID = lblEmp_Id.Text;
                    // The business layer supplies the next health history sequence number for this
                    // employee before the insert, and it becomes the key used by later edits and
                    // deletes.
                    empHealthSchema.SequenceNumber = empbal.GetNextEmployeeHealthHistoryId(lblEmp_Id.Text);
                    empHealthSchema.Description = txthealthdesc.Text;
                    // The add checkbox becomes HasMedicalDisability, following the same true/false
                    // mapping as the update branch.
                    if (chkhealthDisability.Checked)
                        empHealthSchema.HasMedicalDisability = true;
                    else
                        empHealthSchema.HasMedicalDisability = false;
                    empenv.SetMaster(empHealthSchema);

                    // InsertHealthHistory returns 1 on success. Any other value shows no message
                    // and does not rebind.
                    result = empbal.InsertHealthHistory(empenv);
                    if (result == 1)
                    {
                        EmployeeHealthHistory(lblEmp_Id.Text);
                        RadGridHealth.DataBind();
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Success);
                        ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }
                catch (Exception ex)
                {
                    // On failure the success image is hidden, a translated or raw message is
                    // shown, and the progress indicator is closed.
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    string errMessage = Utilities.GetExceptionMessage(ex.Message);
                    if (errMessage != null)
                        Utilities.SetMessage(lblMessage, errMessage, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }

        }
    }
}
