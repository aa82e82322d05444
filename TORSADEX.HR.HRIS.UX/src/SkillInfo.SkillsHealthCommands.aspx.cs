/*
 * Handles the row commands of two Telerik RadGrids on the employee page, one listing the
 * employee's skills and one listing health history. Each handler branches on the command name.
 * Edit and cancel only swap which controls in the row are visible: read-only labels and
 * edit/delete buttons trade places with input controls and update/cancel buttons. Update, delete
 * and add fill a schema object, wrap it in an Envelope and pass it to the employee business object
 * from SetupBLFactory. A result of 1 counts as success: the list is reloaded for the employee id
 * held in lblEmp_Id, the grid is rebound and a message is shown, while failures show the error
 * icon and message through Utilities.SetMessage.
 */
#region Using

using System;
using System.Web.UI.WebControls;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.CORE;
using System.Web.UI;


#endregion


namespace TORSADEX.HR.HRIS.UX
{
    public partial class SkillInfo : BaseClass
    {
        #region Methods

        #region RadGridSkill Events

        
        /// <summary>
        /// Runs for every command raised from a row or the footer of RadGridSkills, and the command
        /// name chooses the branch. The EditSkill test stands on its own, and CancelSkill starts a
        /// separate if/else-if chain, so after an edit the other names are still compared, though
        /// none can equal the same string. Exceptions not handled inside a branch, such as a failed
        /// cast, reach the outer catch at the end.
        /// </summary>
        protected void RadGridSkills_ItemCommand(object source, GridCommandEventArgs e)
        {
            try
            {
                if (e.CommandName.Equals("EditSkill"))
                {
                    // The row that raised the command. Its cells are looked up by column unique
                    // name through the GridEditableItem indexer, and each control is then found by
                    // ID inside its cell.
                    GridDataItem item = (GridDataItem)e.Item;

                    // Find user control in the cell
                    ImageButton lnkUpdate = (ImageButton)((GridEditableItem)item)["Action"].FindControl("lnkUpdateSkill");
                    ImageButton lnkCancel = (ImageButton)((GridEditableItem)item)["Action"].FindControl("lnkCancelSkill");

                    ImageButton lnkEdit = (ImageButton)((GridEditableItem)item)["Action"].FindControl("lnkEditSkill");
                    ImageButton lnkDelete = (ImageButton)((GridEditableItem)item)["Action"].FindControl("lnkDeleteSkill");

                    Label lblSeqno = (Label)((GridEditableItem)item)["ESK_SEQUENCENO"].FindControl("lblSkillSeqNo");

                    Label lblSkill = (Label)((GridEditableItem)item)["SKL_TITLE"].FindControl("lblSkill");
                    RadComboBox ddlSkill = (RadComboBox)((GridEditableItem)item)["SKL_TITLE"].FindControl("ddlEditSkill");

                    RadTextBox txtLevel = (RadTextBox)((GridEditableItem)item)["ESK_LEVEL"].FindControl("txtEditSkillLevel");
                    Label lblLevel = (Label)((GridEditableItem)item)["ESK_LEVEL"].FindControl("lblSkillLevel");

                    // Switches the row into edit mode. The edit and delete buttons and the
                    // read-only labels are hidden, and the update and cancel buttons, the skill
                    // combo box and the level text box are shown. Nothing is saved or rebound
                    // here.
                    lnkEdit.Visible = false;
                    lnkDelete.Visible = false;
                    lblSkill.Visible = false;
                    lblLevel.Visible = false;

                    lnkUpdate.Visible = true;
                    lnkCancel.Visible = true;
                    ddlSkill.Visible = true;
                    txtLevel.Visible = true;
                    
                    
                    // Registers the client call $.hideprogress() under the key closeRemoveToolTip.
                    // ScriptManager emits a block only once per type and key in a response, so
                    // repeated registrations in one request do not duplicate it.
                    ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }

                // Reverses the edit toggle control for control: what EditSkill hid is shown again
                // and the input controls are hidden. Values typed into the inputs are not saved.
                if (e.CommandName.Equals("CancelSkill"))
                {
                    GridDataItem item = (GridDataItem)e.Item;

                    // Find user control in the cell
                    ImageButton lnkUpdate = (ImageButton)((GridEditableItem)item)["Action"].FindControl("lnkUpdateSkill");
                    ImageButton lnkCancel = (ImageButton)((GridEditableItem)item)["Action"].FindControl("lnkCancelSkill");

                    ImageButton lnkEdit = (ImageButton)((GridEditableItem)item)["Action"].FindControl("lnkEditSkill");
                    ImageButton lnkDelete = (ImageButton)((GridEditableItem)item)["Action"].FindControl("lnkDeleteSkill");

                    Label lblSeqno = (Label)((GridEditableItem)item)["ESK_SEQUENCENO"].FindControl("lblSkillSeqNo");

                    Label lblSkill = (Label)((GridEditableItem)item)["SKL_TITLE"].FindControl("lblSkill");
                    RadComboBox ddlSkill = (RadComboBox)((GridEditableItem)item)["SKL_TITLE"].FindControl("ddlEditSkill");

                    RadTextBox txtLevel = (RadTextBox)((GridEditableItem)item)["ESK_LEVEL"].FindControl("txtEditSkillLevel");
                    Label lblLevel = (Label)((GridEditableItem)item)["ESK_LEVEL"].FindControl("lblSkillLevel");


                    lnkEdit.Visible = true;
                    lnkDelete.Visible = true;
                    lblSkill.Visible = true;
                    lblLevel.Visible = true;

                    lnkUpdate.Visible = false;
                    lnkCancel.Visible = false;
                    ddlSkill.Visible = false;
                    txtLevel.Visible = false;
                    
                    ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }

                
                

                else if (e.CommandName.Equals("UpdateSkill"))
                {
                    // Saves the edited row. The employee id comes from lblEmp_Id on the page
                    // rather than from the grid's data keys, and the sequence number comes from
                    // the label in the row's ESK_SEQUENCENO column.
                    GridDataItem item = (GridDataItem)e.Item;

                                       
                    Label lblSeqno = (Label)((GridEditableItem)item)["ESK_SEQUENCENO"].FindControl("lblSkillSeqNo");

                    Label lblSkill = (Label)((GridEditableItem)item)["SKL_TITLE"].FindControl("lblSkill");
                    RadComboBox ddlSkill = (RadComboBox)((GridEditableItem)item)["SKL_TITLE"].FindControl("ddlEditSkill");

                    RadTextBox txtLevel = (RadTextBox)((GridEditableItem)item)["ESK_LEVEL"].FindControl("txtEditSkillLevel");
                    Label lblLevel = (Label)((GridEditableItem)item)["ESK_LEVEL"].FindControl("lblSkillLevel");
                    try
                    {
                        // The factory gives the employee business object. The schema is wrapped in
                        // the envelope through SetMaster before the envelope is passed to
                        // EditSkill.
                        IBLEmployee skilladd = SetupBLFactory.GetEmployee();
                        IEnvelope envelope = new Envelope();
                        EmployeeSkillsSchema skill = new EmployeeSkillsSchema();
                        int returnValue = 0;
                        
                        skill.EmployeeID = lblEmp_Id.Text;
                        // Convert.ToInt32 turns label text "3" into 3, but empty or non-numeric
                        // text throws FormatException. That exception is caught below and shown as
                        // an error.
                        skill.SequenceNumber =Convert.ToInt32(lblSeqno.Text);
                        // Index 0 is not taken as a choice, so SkillId is set only when a later
                        // item is selected; otherwise it stays as the new schema object left it.
                        // The level text is passed as typed, even when empty.
                        if (ddlSkill.SelectedIndex > 0)
                            skill.SkillId = ddlSkill.SelectedValue;
                        skill.SkillLevel = txtLevel.Text;

                        envelope.SetMaster(skill);
                        returnValue = skilladd.EditSkill(envelope);

                        // Only a return of exactly 1 counts as success. Any other value produces
                        // no message, no rebind and no hide-progress script.
                        if (returnValue == 1)
                        {

                            // EmployeeSkills is called with the page's employee id before
                            // DataBind, so whatever it prepares for the grid is in place when the
                            // grid binds.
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
                        // Swaps the icons so only the error image shows. GetExceptionMessage maps
                        // the raw exception text, and when it returns null the raw ex.Message is
                        // shown instead.
                        imgsuccess.Visible = false;
                        imgerror.Visible = true;
                        String Error = Utilities.GetExceptionMessage(ex.Message);
                        if (Error != null)
                            Utilities.SetMessage(lblMessage, Error, MessageType.Error);
                        else
                            Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                        ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                    
                }
                else if (e.CommandName.Equals("DeleteSkill"))
                {

                    // Delete reads its keys from the grid's DataKeyValues at this row's ItemIndex,
                    // so EMP_ID and ESK_SEQUENCENO must be among the table view's data key names.
                    // A key absent from DataKeyValues gives null, and ToString on null throws into
                    // the outer catch.
                    GridDataItem Gv = (GridDataItem)e.Item;
                    String empid = Gv.OwnerTableView.DataKeyValues[Gv.ItemIndex]["EMP_ID"].ToString();
                    String skillseq = Gv.OwnerTableView.DataKeyValues[Gv.ItemIndex]["ESK_SEQUENCENO"].ToString();

                    IBLEmployee skillremove = SetupBLFactory.GetEmployee();
                    IEnvelope envelope = new Envelope();
                    EmployeeSkillsSchema skill = new EmployeeSkillsSchema();
                    try
                    {
                        skill.EmployeeID = empid;
                        // An empty key string leaves SequenceNumber unset instead of failing in
                        // Convert.ToInt32. A non-numeric string still throws and is reported by
                        // the catch below.
                        if (skillseq != string.Empty)
                            skill.SequenceNumber = Convert.ToInt32(skillseq);
                        envelope.SetMaster(skill);
                        int result = skillremove.RemoveSkill(envelope);
                        // On a result of 1 the icons are set first. The list is then reloaded for
                        // the employee in lblEmp_Id, not for the empid read from the row, and the
                        // grid is rebound.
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
                        // Shows the raw exception text without passing it through
                        // GetExceptionMessage.
                        imgsuccess.Visible = false;
                        imgerror.Visible = true;

                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    }
                    
                }
                else if (e.CommandName.Equals("AddNew"))
                {
                    // Adds a new skill from the inputs in the grid footer. The command must come
                    // from the footer, because e.Item is cast to GridFooterItem; any other row
                    // type makes the cast throw into the catch below.
                    try
                    {
                        IBLEmployee skilladd = SetupBLFactory.GetEmployee();
                        IEnvelope envelope = new Envelope();
                        EmployeeSkillsSchema skill = new EmployeeSkillsSchema();
                        int returnValue = 0;
                        
                        GridFooterItem footer = (GridFooterItem)e.Item;
                        RadComboBox ddlSkill = (RadComboBox)footer["SKL_TITLE"].FindControl("ddlAddSkill");
                        RadTextBox txtLevel = (RadTextBox)footer["ESK_LEVEL"].FindControl("txtAddSkillLevel");
                        

                        skill.EmployeeID = lblEmp_Id.Text;
                        // The user never types the sequence number. GetNextEmployeeSkillId
                        // supplies it for the employee in lblEmp_Id, and it is fetched in a
                        // separate call before InsertSkill runs.
                        skill.SequenceNumber = skilladd.GetNextEmployeeSkillId(lblEmp_Id.Text);
                        // Same rule as in update: with index 0 selected, SkillId is left unset.
                        if (ddlSkill.SelectedIndex > 0)
                            skill.SkillId = ddlSkill.SelectedValue;
                        skill.SkillLevel = txtLevel.Text;

                        envelope.SetMaster(skill);
                        returnValue = skilladd.InsertSkill(envelope);

                        // Success again means exactly 1. Only then is the list reloaded, the grid
                        // rebound and the saved message shown.
                        if (returnValue == 1)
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
                        String Error = Utilities.GetExceptionMessage(ex.Message);
                        if (Error != null)
                            Utilities.SetMessage(lblMessage, Error, MessageType.Error);
                        else
                            Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                        ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                    
                }
            }
            catch (Exception ex)
            {
                // Catches errors raised outside the branch-level try blocks, such as a failed cast
                // or a control that FindControl did not return. It shows the raw message and
                // registers no hide-progress script.
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }
        #endregion

        #region RadGridHealth Events


        /// <summary>
        /// The health history counterpart of the skills handler, with the same command pattern:
        /// EditHealth is tested on its own, then a chain starts at CancelHealth. Errors are
        /// reported on the page only from inside the inner try blocks, and lookups and casts before
        /// them are not caught in this method.
        /// </summary>
        protected void RadGridHealth_ItemCommand(object source, GridCommandEventArgs e)
        {
            if (e.CommandName.Equals("EditHealth"))
            {
                GridDataItem item = (GridDataItem)e.Item;

                // Find user control in the cell
                ImageButton lnkUpdate = (ImageButton)((GridEditableItem)item)["Action"].FindControl("lnkUpdateHealth");
                ImageButton lnkCancel = (ImageButton)((GridEditableItem)item)["Action"].FindControl("lnkCancelHealth");

                ImageButton lnkEdit = (ImageButton)((GridEditableItem)item)["Action"].FindControl("lnkEditHealth");
                ImageButton lnkDelete = (ImageButton)((GridEditableItem)item)["Action"].FindControl("lnkDeleteHealth");

                Label lblSeqno = (Label)((GridEditableItem)item)["EHH_SEQUENCENO"].FindControl("lblHealthSeqNo");

                Label lblDesc = (Label)((GridEditableItem)item)["EHH_DESCRIPTION"].FindControl("lblHealthDesc");
                RadTextBox txtDesc = (RadTextBox)((GridEditableItem)item)["EHH_DESCRIPTION"].FindControl("txtEditHealthDesc");

                Label lblDisbale = (Label)((GridEditableItem)item)["EHH_HASDISABILITY"].FindControl("lblHealthDisability");
                CheckBox chkDisable = (CheckBox)((GridEditableItem)item)["EHH_HASDISABILITY"].FindControl("chkEditHealthDisability");

                // Enters edit mode for the row. The edit and delete buttons and the description
                // and disability labels are hidden, and the update and cancel buttons, the
                // description text box and the disability check box are shown.
                lnkEdit.Visible = false;
                lnkDelete.Visible = false;
                lblDesc.Visible = false;
                lblDisbale.Visible = false;

                lnkUpdate.Visible = true;
                lnkCancel.Visible = true;
                txtDesc.Visible = true;
                chkDisable.Visible = true;

                ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }

            // Reverses the visibility swap done by EditHealth without saving the typed values.
            if (e.CommandName.Equals("CancelHealth"))
            {
                GridDataItem item = (GridDataItem)e.Item;

                // Find user control in the cell
                ImageButton lnkUpdate = (ImageButton)((GridEditableItem)item)["Action"].FindControl("lnkUpdateHealth");
                ImageButton lnkCancel = (ImageButton)((GridEditableItem)item)["Action"].FindControl("lnkCancelHealth");

                ImageButton lnkEdit = (ImageButton)((GridEditableItem)item)["Action"].FindControl("lnkEditHealth");
                ImageButton lnkDelete = (ImageButton)((GridEditableItem)item)["Action"].FindControl("lnkDeleteHealth");

                Label lblSeqno = (Label)((GridEditableItem)item)["EHH_SEQUENCENO"].FindControl("lblHealthSeqNo");

                Label lblDesc = (Label)((GridEditableItem)item)["EHH_DESCRIPTION"].FindControl("lblHealthDesc");
                RadTextBox txtDesc = (RadTextBox)((GridEditableItem)item)["EHH_DESCRIPTION"].FindControl("txtEditHealthDesc");

                Label lblDisbale = (Label)((GridEditableItem)item)["EHH_HASDISABILITY"].FindControl("lblHealthDisability");
                CheckBox chkDisable = (CheckBox)((GridEditableItem)item)["EHH_HASDISABILITY"].FindControl("chkEditHealthDisability");


                lnkEdit.Visible = true;
                lnkDelete.Visible = true;
                lblDesc.Visible = true;
                lblDisbale.Visible = true;

                lnkUpdate.Visible = false;
                lnkCancel.Visible = false;
                txtDesc.Visible = false;
                chkDisable.Visible = false;

                ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
            else if (e.CommandName.Equals("UpdateHealth"))
            {
                // Saves the edited health row, using the page's employee id and the sequence
                // number read from the row label.
                GridDataItem item = (GridDataItem)e.Item;

                Label lblSeqno = (Label)((GridEditableItem)item)["EHH_SEQUENCENO"].FindControl("lblHealthSeqNo");

                Label lblDesc = (Label)((GridEditableItem)item)["EHH_DESCRIPTION"].FindControl("lblHealthDesc");
                RadTextBox txtDesc = (RadTextBox)((GridEditableItem)item)["EHH_DESCRIPTION"].FindControl("txtEditHealthDesc");

                Label lblDisbale = (Label)((GridEditableItem)item)["EHH_HASDISABILITY"].FindControl("lblHealthDisability");
                CheckBox chkDisable = (CheckBox)((GridEditableItem)item)["EHH_HASDISABILITY"].FindControl("chkEditHealthDisability");

                try
                {
                    IBLEmployee healthadd = SetupBLFactory.GetEmployee();
                    IEnvelope envelope = new Envelope();
                    EmployeeHealthHistorySchema health = new EmployeeHealthHistorySchema();
                    int returnValue = 0;

                    health.EmployeeID = lblEmp_Id.Text;
                    // Same parsing rule as for skills: an empty or non-numeric label throws
                    // FormatException, which the catch below reports.
                    health.SequenceNumber = Convert.ToInt32(lblSeqno.Text);
                    health.Description = txtDesc.Text;
                    // The check box maps straight to HasMedicalDisability, so checked gives true
                    // and unchecked gives false. The description is saved as typed, even when
                    // empty.
                    if (chkDisable.Checked)
                        health.HasMedicalDisability = true;
                    else
                        health.HasMedicalDisability = false;

                    envelope.SetMaster(health);
                    returnValue = healthadd.EditHealthHistory(envelope);

                    // Only a return of 1 triggers the reload through EmployeeHealthHistory, the
                    // rebind and the success message. Other values show nothing.
                    if (returnValue == 1)
                    {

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
                    // Same error path as the skills handler: the error icon is shown, then the
                    // mapped message when GetExceptionMessage returns one, else the raw text,
                    // followed by the hide-progress script.
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    String Error = Utilities.GetExceptionMessage(ex.Message);
                    if (Error != null)
                        Utilities.SetMessage(lblMessage, Error, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }

            }
            else if (e.CommandName.Equals("DeleteHealth"))
            {

                // Keys come from DataKeyValues at the row's ItemIndex, so EMP_ID and
                // EHH_SEQUENCENO must be data key names of the table view. A null value throws on
                // ToString before the try below.
                GridDataItem Gv = (GridDataItem)e.Item;
                String empid = Gv.OwnerTableView.DataKeyValues[Gv.ItemIndex]["EMP_ID"].ToString();
                String healthseq = Gv.OwnerTableView.DataKeyValues[Gv.ItemIndex]["EHH_SEQUENCENO"].ToString();

                IBLEmployee healthremove = SetupBLFactory.GetEmployee();
                IEnvelope envelope = new Envelope();
                EmployeeHealthHistorySchema health = new EmployeeHealthHistorySchema();
                try
                {
                    health.EmployeeID = empid;
                    // An empty sequence string leaves SequenceNumber unset before RemoveHealth is
                    // called. A non-numeric string throws and is reported by the catch.
                    if (healthseq != string.Empty)
                        health.SequenceNumber = Convert.ToInt32(healthseq);
                    envelope.SetMaster(health);
                    int result = healthremove.RemoveHealth(envelope);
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
                    // Unlike the skills delete, this path passes the message through
                    // GetExceptionMessage first and falls back to ex.Message when that returns
                    // null.
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    String Error = Utilities.GetExceptionMessage(ex.Message);
                    if (Error != null)
                        Utilities.SetMessage(lblMessage, Error, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                }
            }
            else if (e.CommandName.Equals("AddNew"))
            {

                // Adds a health record from the footer's description box and disability check box.
                // e.Item must be the footer row for the cast to succeed, otherwise the catch
                // reports the failed cast.
                try
                {
                    IBLEmployee healthadd = SetupBLFactory.GetEmployee();
                    IEnvelope envelope = new Envelope();
                    EmployeeHealthHistorySchema health = new EmployeeHealthHistorySchema();
                    int returnValue = 0;

                    GridFooterItem footer = (GridFooterItem)e.Item;
                    CheckBox chkDisable = (CheckBox)footer["EHH_HASDISABILITY"].FindControl("chkAddHealthDisability");
                    RadTextBox txtDesc = (RadTextBox)footer["EHH_DESCRIPTION"].FindControl("txtAddHealthDesc");
                    
                    health.EmployeeID = lblEmp_Id.Text;
                    // GetNextEmployeeHealthHistoryId supplies the sequence number for the employee
                    // in lblEmp_Id before InsertHealthHistory runs, and the user never types it.
                    health.SequenceNumber = healthadd.GetNextEmployeeHealthHistoryId(lblEmp_Id.Text);
                    health.Description = txtDesc.Text;
                    if (chkDisable.Checked)
                        health.HasMedicalDisability = true;
                    else
                        health.HasMedicalDisability = false;

                    envelope.SetMaster(health);
                    returnValue = healthadd.InsertHealthHistory(envelope);

                    // Exactly 1 means saved. Then the list is reloaded, the grid rebound and the
                    // saved message shown along with the hide-progress script.
                    if (returnValue == 1)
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
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    String Error = Utilities.GetExceptionMessage(ex.Message);
                    if (Error != null)
                        Utilities.SetMessage(lblMessage, Error, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }

            }
        }

 
        #endregion

        #endregion
    }
}
