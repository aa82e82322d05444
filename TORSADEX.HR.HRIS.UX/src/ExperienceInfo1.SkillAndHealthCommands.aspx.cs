/*
 * Handles the row commands of two Telerik grids on the employee experience page, one for skills
 * and one for health history. Each handler checks the command name. Edit and cancel switch a row
 * between read-only labels and inline editors. Update, delete and add copy values from the row
 * into a schema object, wrap it in an Envelope and pass it to the IBLEmployee object from
 * SetupBLFactory. When that call returns 1, the handler calls EmployeeSkills or
 * EmployeeHealthHistory with the employee id from lblEmp_Id, rebinds the grid and shows a message
 * through lblMessage and the imgsuccess/imgerror icons.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class ExperienceInfo1 : BaseClass
    {
        #region Grid Events

        /// <summary>
        /// Routes skills grid commands by exact, case-sensitive name match. The checks are separate
        /// ifs rather than else-if, but each compares against a different name, so at most one
        /// branch runs. The outer try catches anything the branches do not catch themselves, such
        /// as a failed cast or a missing control in the edit, cancel or delete-key code.
        /// </summary>
        protected void RadGridSkills_ItemCommand(object source, GridCommandEventArgs e)
        {
            try
            {
                // Puts the row into edit mode. If e.Item is not a GridDataItem, the `as` cast
                // yields null and the indexer below throws, which the outer catch reports.
                if (e.CommandName.Equals("EditSkill"))
                {
                    GridDataItem gv = e.Item as GridDataItem;
                    ImageButton b1 = (ImageButton)gv["Action"].FindControl("lnkUpdateSkill");
                    ImageButton b2 = (ImageButton)gv["Action"].FindControl("lnkCancelSkill");
                    ImageButton b3 = (ImageButton)gv["Action"].FindControl("lnkEditSkill");
                    ImageButton b4 = (ImageButton)gv["Action"].FindControl("lnkDeleteSkill");

                    Label lbl1 = (Label)gv["ESK_SEQUENCENO"].FindControl("lblSkillSeqNo");
                    Label lbl2 = (Label)gv["SKL_TITLE"].FindControl("lblSkill");
                    RadComboBox cbox1 = (RadComboBox)gv["SKL_TITLE"].FindControl("ddlEditSkill");
                    RadTextBox rtb1 = (RadTextBox)gv["ESK_LEVEL"].FindControl("txtEditSkillLevel");
                    Label lbl3 = (Label)gv["ESK_LEVEL"].FindControl("lblSkillLevel");

                    // Hides the edit/delete buttons and the read-only labels, and shows
                    // update/cancel with the combo box and text box. The CancelSkill branch sets
                    // exactly the opposite values, so the row returns to its first state.
                    b3.Visible = false;
                    b4.Visible = false;
                    lbl2.Visible = false;
                    lbl3.Visible = false;
                    b1.Visible = true;
                    b2.Visible = true;
                    cbox1.Visible = true;
                    rtb1.Visible = true;
                    // Registering a client script block with the same type and key more than once
                    // in one request adds it only once. Repeating the key "closeRemoveToolTip"
                    // here therefore emits the script at most once per postback.
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
                // Leaves edit mode without saving anything. Any text typed into the editors is
                // simply hidden again.
                if (e.CommandName.Equals("CancelSkill"))
                {
                    GridDataItem gv = e.Item as GridDataItem;
                    ImageButton b1 = (ImageButton)gv["Action"].FindControl("lnkUpdateSkill");
                    ImageButton b2 = (ImageButton)gv["Action"].FindControl("lnkCancelSkill");
                    ImageButton b3 = (ImageButton)gv["Action"].FindControl("lnkEditSkill");
                    ImageButton b4 = (ImageButton)gv["Action"].FindControl("lnkDeleteSkill");

                    Label lbl1 = (Label)gv["ESK_SEQUENCENO"].FindControl("lblSkillSeqNo");
                    Label lbl2 = (Label)gv["SKL_TITLE"].FindControl("lblSkill");
                    RadComboBox cbox1 = (RadComboBox)gv["SKL_TITLE"].FindControl("ddlEditSkill");
                    RadTextBox rtb1 = (RadTextBox)gv["ESK_LEVEL"].FindControl("txtEditSkillLevel");
                    Label lbl3 = (Label)gv["ESK_LEVEL"].FindControl("lblSkillLevel");

                    b3.Visible = true;
                    b4.Visible = true;
                    lbl2.Visible = true;
                    lbl3.Visible = true;
                    b1.Visible = false;
                    b2.Visible = false;
                    cbox1.Visible = false;
                    rtb1.Visible = false;
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
                // Saves the edited row. The sequence number is read from the row's label, not from
                // the grid's data keys.
                if (e.CommandName.Equals("UpdateSkill"))
                {
                    GridDataItem gv = e.Item as GridDataItem;
                    Label lbl1 = (Label)gv["ESK_SEQUENCENO"].FindControl("lblSkillSeqNo");
                    Label lbl2 = (Label)gv["SKL_TITLE"].FindControl("lblSkill");
                    RadComboBox cbox1 = (RadComboBox)gv["SKL_TITLE"].FindControl("ddlEditSkill");
                    RadTextBox rtb1 = (RadTextBox)gv["ESK_LEVEL"].FindControl("txtEditSkillLevel");
                    Label lbl3 = (Label)gv["ESK_LEVEL"].FindControl("lblSkillLevel");

                    try
                    {
                        IBLEmployee obj = SetupBLFactory.GetEmployee();
                        IEnvelope EV = new Envelope();
                        EmployeeSkillsSchema schema = new EmployeeSkillsSchema();

                        int result = 0;

                        schema.EmployeeID = lblEmp_Id.Text;
                        // Convert.ToInt32 throws FormatException on empty or non-numeric label
                        // text. That exception lands in the inner catch below and is shown as an
                        // error.
                        schema.SequenceNumber = Convert.ToInt32(lbl1.Text);
                        // Only a selected index above 0 is sent. Index 0 (the first item) and -1
                        // (no selection) both leave SkillId at whatever the new schema holds. For
                        // example, index 2 sends the third item's value, while index 0 sends
                        // nothing.
                        if (cbox1.SelectedIndex > 0)
                            schema.SkillId = cbox1.SelectedValue;
                        schema.SkillLevel = rtb1.Text;

                        EV.SetMaster(schema);

                        result = obj.EditSkill(EV);

                        // Only a return of exactly 1 counts as success. Any other value leaves the
                        // message, icons and grid unchanged, and this branch registers no
                        // hideprogress script.
                        if (result == 1)//Success
                        {
                            // EmployeeSkills runs with the page's employee id before DataBind, so
                            // the rebind sees whatever that call prepares.
                            EmployeeSkills(lblEmp_Id.Text);                            
                            RadGridSkills.DataBind();
                            imgsuccess.Visible = true;
                            imgerror.Visible = false;
                            Utilities.SetMessage(lblMessage, "Record Updated Successfully", MessageType.Success);
                            ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                        }

                    }
                    catch (Exception ex)
                    {
                        imgsuccess.Visible = false;
                        imgerror.Visible = true;
                        // GetExceptionMessage is checked for null. When it returns null, the raw
                        // exception text is shown instead.
                        string strMesg = Utilities.GetExceptionMessage(ex.Message);
                        if (strMesg != null)
                            Utilities.SetMessage(lblMessage, strMesg, MessageType.Error);
                        else
                            Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }

                // Deletes a row using the grid's data keys rather than the row's labels.
                // DataKeyValues is indexed by the item's ItemIndex.
                if (e.CommandName.Equals("DeleteSkill"))
                {
                    GridDataItem gv = (e.Item as GridDataItem);
                    // These key reads happen before the inner try. A missing key or a null value
                    // throws here and is handled by the outer catch, which shows the raw message.
                    string s3 = gv.OwnerTableView.DataKeyValues[gv.ItemIndex]["EMP_ID"].ToString();
                    string s2 = gv.OwnerTableView.DataKeyValues[gv.ItemIndex]["ESK_SEQUENCENO"].ToString();

                    IBLEmployee obj = SetupBLFactory.GetEmployee();
                    IEnvelope EV = new Envelope();
                    EmployeeSkillsSchema ESchema = new EmployeeSkillsSchema();

                    try
                    {
                        ESchema.EmployeeID = s3;
                        // An empty sequence key leaves SequenceNumber at the schema's default
                        // instead of failing in Convert.ToInt32.
                        if (s2 != string.Empty)
                            ESchema.SequenceNumber = Convert.ToInt32(s2);

                        EV.SetMaster(ESchema);

                        // The employee id sent here comes from the row's EMP_ID key. The reload
                        // after success uses lblEmp_Id instead.
                        int result = obj.RemoveSkill(EV);

                        if (result == 1)//Success
                        {
                            imgsuccess.Visible = true;
                            imgerror.Visible = false;
                            
                            EmployeeSkills(lblEmp_Id.Text);
                                RadGridSkills.DataBind();
                            

                           

                            Utilities.SetMessage(lblMessage, "Record Deleted Successfully", MessageType.Success);
                            ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                        }

                    }
                    catch (Exception ex)
                    {
                        // Unlike the update and add branches, this catch shows ex.Message without
                        // passing it through GetExceptionMessage. It also registers no
                        // hideprogress script.
                        imgsuccess.Visible = false;
                        imgerror.Visible = true;
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                    }
                }


                // Inserts a new skill from the controls in the grid footer. The direct cast to
                // GridFooterItem throws InvalidCastException for any other item, and the inner
                // catch reports it.
                if (e.CommandName.Equals("AddNew"))
                {
                    try
                    {
                        IBLEmployee obj = SetupBLFactory.GetEmployee();
                        IEnvelope EV = new Envelope();
                        EmployeeSkillsSchema schema = new EmployeeSkillsSchema();

                        int result = 0;

                        GridFooterItem footerItem = (GridFooterItem)e.Item;
                        RadComboBox cbox1 = (RadComboBox)footerItem["SKL_TITLE"].FindControl("ddlAddSkill");
                        RadTextBox rtb1 = (RadTextBox)footerItem["ESK_LEVEL"].FindControl("txtAddSkillLevel");

                        schema.EmployeeID = lblEmp_Id.Text;
                        // The new row's sequence number comes from a separate business-layer call,
                        // made before the insert, for the employee in lblEmp_Id.
                        schema.SequenceNumber = obj.GetNextEmployeeSkillId(lblEmp_Id.Text);
                        // Uses the same index rule as the update branch: index 0 or no selection
                        // leaves SkillId unset.
                        if (cbox1.SelectedIndex > 0)
                            schema.SkillId = cbox1.SelectedValue;
                        schema.SkillLevel = rtb1.Text;

                       

                        EV.SetMaster(schema);

                        result = obj.InsertSkill(EV);

                        // As in the other branches, only 1 is success. Otherwise the footer values
                        // stay in place and no message is set.
                        if (result == 1)//Success
                        {
                            EmployeeSkills(lblEmp_Id.Text);
                                
                                RadGridSkills.DataBind();
                            
                            imgsuccess.Visible = true;
                            imgerror.Visible = false;                            
                            Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Success);
                            ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                        }

                    }
                    catch (Exception ex)
                    {
                        imgsuccess.Visible = false;
                        imgerror.Visible = true;
                        string strMesg = Utilities.GetExceptionMessage(ex.Message);
                        if (strMesg != null)
                            Utilities.SetMessage(lblMessage, strMesg, MessageType.Error);
                        else
                            Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }


            }
            catch (Exception ex)
            {
                // Last-chance handler for this grid. It shows ex.Message as-is and registers no
                // hideprogress script.
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }
        
        

      

        /// <summary>
        /// Handles health history grid commands with the same command pattern as the skills grid.
        /// This handler has no outer try. An exception outside the inner try blocks, such as a
        /// failed control cast in edit/cancel or a data-key read in delete, leaves the handler
        /// unhandled.
        /// </summary>
        protected void RadGridHealth_ItemCommand(object source, GridCommandEventArgs e)
        {
            // Switches the row to edit mode: a description text box and a disability check box
            // replace the two labels.
            if (e.CommandName.Equals("EditHealth"))
            {
                GridDataItem gv = e.Item as GridDataItem;
                ImageButton b1 = (ImageButton)gv["Action"].FindControl("lnkUpdateHealth");
                ImageButton b2 = (ImageButton)gv["Action"].FindControl("lnkCancelHealth");
                ImageButton b3 = (ImageButton)gv["Action"].FindControl("lnkEditHealth");
                ImageButton b4 = (ImageButton)gv["Action"].FindControl("lnkDeleteHealth");

                Label lbl1 = (Label)gv["EHH_SEQUENCENO"].FindControl("lblHealthSeqNo");
                Label lbl2 = (Label)gv["EHH_DESCRIPTION"].FindControl("lblHealthDesc");
                RadTextBox rtb1 = (RadTextBox)gv["EHH_DESCRIPTION"].FindControl("txtEditHealthDesc");
                Label lbl3 = (Label)gv["EHH_HASDISABILITY"].FindControl("lblHealthDisability");
                CheckBox chk1 = (CheckBox)gv["EHH_HASDISABILITY"].FindControl("chkEditHealthDisability");

                // Visibility here is exactly the inverse of the CancelHealth branch, so edit
                // followed by cancel restores the original row.
                b3.Visible = false;
                b4.Visible = false;
                lbl2.Visible = false;
                lbl3.Visible = false;
                b1.Visible = true;
                b2.Visible = true;
                rtb1.Visible = true;
                chk1.Visible = true;
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
            // Restores the read-only view and discards any unsaved editor values.
            if (e.CommandName.Equals("CancelHealth"))
            {
                GridDataItem gv = e.Item as GridDataItem;
                ImageButton b1 = (ImageButton)gv["Action"].FindControl("lnkUpdateHealth");
                ImageButton b2 = (ImageButton)gv["Action"].FindControl("lnkCancelHealth");
                ImageButton b3 = (ImageButton)gv["Action"].FindControl("lnkEditHealth");
                ImageButton b4 = (ImageButton)gv["Action"].FindControl("lnkDeleteHealth");

                Label lbl1 = (Label)gv["EHH_SEQUENCENO"].FindControl("lblHealthSeqNo");
                Label lbl2 = (Label)gv["EHH_DESCRIPTION"].FindControl("lblHealthDesc");
                RadTextBox rtb1 = (RadTextBox)gv["EHH_DESCRIPTION"].FindControl("txtEditHealthDesc");
                Label lbl3 = (Label)gv["EHH_HASDISABILITY"].FindControl("lblHealthDisability");
                CheckBox chk1 = (CheckBox)gv["EHH_HASDISABILITY"].FindControl("chkEditHealthDisability");

                b3.Visible = true;
                b4.Visible = true;
                lbl2.Visible = true;
                lbl3.Visible = true;
                b1.Visible = false;
                b2.Visible = false;
                rtb1.Visible = false;
                chk1.Visible = false;
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
            // Saves the edited health row. The control lookups happen before the try, so a missing
            // control here is not caught inside this handler.
            if (e.CommandName.Equals("UpdateHealth"))
            {
                GridDataItem gv = e.Item as GridDataItem;
                Label lbl1 = (Label)gv["EHH_SEQUENCENO"].FindControl("lblHealthSeqNo");
                Label lbl2 = (Label)gv["EHH_DESCRIPTION"].FindControl("lblHealthDesc");
                RadTextBox rtb1 = (RadTextBox)gv["EHH_DESCRIPTION"].FindControl("txtEditHealthDesc");
                Label lbl3 = (Label)gv["EHH_HASDISABILITY"].FindControl("lblHealthDisability");
                CheckBox chk1 = (CheckBox)gv["EHH_HASDISABILITY"].FindControl("chkEditHealthDisability");
                try
                {
                    IBLEmployee obj = SetupBLFactory.GetEmployee();
                    IEnvelope EV = new Envelope();
                    EmployeeHealthHistorySchema schema = new EmployeeHealthHistorySchema();

                    int result = 0;

                    schema.EmployeeID = lblEmp_Id.Text;
                    // Non-numeric or empty label text throws FormatException, which the catch
                    // below reports.
                    schema.SequenceNumber = Convert.ToInt32(lbl1.Text);
                    schema.Description = rtb1.Text;
                    // The check box state is copied straight into HasMedicalDisability: checked
                    // sends true, unchecked sends false.
                    if (chk1.Checked)
                        schema.HasMedicalDisability = true;
                    else
                        schema.HasMedicalDisability = false;

                    EV.SetMaster(schema);

                    result = obj.EditHealthHistory(EV);

                    // Only a result of 1 refreshes the grid and shows success. Other values
                    // produce no feedback.
                    if (result == 1)//Success
                    {
                       EmployeeHealthHistory(lblEmp_Id.Text);
                            
                            RadGridHealth.DataBind();
                       
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        Utilities.SetMessage(lblMessage, "Record Updated Successfully", MessageType.Success);
                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }

                }
                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    string strMesg = Utilities.GetExceptionMessage(ex.Message);
                    if (strMesg != null)
                        Utilities.SetMessage(lblMessage, strMesg, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }

            // Deletes a health row using the EMP_ID and EHH_SEQUENCENO data keys of the clicked
            // item. Those key names must be present in the grid's data keys for the lookup to
            // succeed.
            if (e.CommandName.Equals("DeleteHealth"))
            {
                GridDataItem gv = (e.Item as GridDataItem);
                // These reads sit outside the try. With no outer catch in this handler, a missing
                // or null key propagates out of the handler.
                string s3 = gv.OwnerTableView.DataKeyValues[gv.ItemIndex]["EMP_ID"].ToString();
                string s2 = gv.OwnerTableView.DataKeyValues[gv.ItemIndex]["EHH_SEQUENCENO"].ToString();

                IBLEmployee obj = SetupBLFactory.GetEmployee();
                IEnvelope EV = new Envelope();
                EmployeeHealthHistorySchema ESchema = new EmployeeHealthHistorySchema();

                try
                {
                    ESchema.EmployeeID = s3;
                    // An empty sequence key skips the conversion, so SequenceNumber keeps its
                    // default value.
                    if (s2 != string.Empty)
                        ESchema.SequenceNumber = Convert.ToInt32(s2);

                    EV.SetMaster(ESchema);

                    int result = obj.RemoveHealth(EV);

                    if (result == 1)//Success
                    {
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;

                        EmployeeHealthHistory(lblEmp_Id.Text);                            
                                RadGridHealth.DataBind();                       


                        Utilities.SetMessage(lblMessage, "Record Deleted Successfully", MessageType.Success);
                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }

                }
                catch (Exception ex)
                {
                    // This catch maps the message through GetExceptionMessage, unlike the skills
                    // delete branch, but still registers no hideprogress script.
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    string strMesg = Utilities.GetExceptionMessage(ex.Message);
                    if (strMesg != null)
                        Utilities.SetMessage(lblMessage, strMesg, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                }
            }


            // Inserts a new health entry from the footer controls. A non-footer item fails the
            // cast inside the try and is reported as an error.
            if (e.CommandName.Equals("AddNew"))
            {
                try
                {
                    IBLEmployee obj = SetupBLFactory.GetEmployee();
                    IEnvelope EV = new Envelope();
                    EmployeeHealthHistorySchema schema = new EmployeeHealthHistorySchema();

                    int result = 0;

                    GridFooterItem footerItem = (GridFooterItem)e.Item;
                    CheckBox chk1 = (CheckBox)footerItem["EHH_HASDISABILITY"].FindControl("chkAddHealthDisability");
                    RadTextBox rtb1 = (RadTextBox)footerItem["EHH_DESCRIPTION"].FindControl("txtAddHealthDesc");

                    schema.EmployeeID = lblEmp_Id.Text;
                    // The sequence number is requested from the business layer for the employee in
                    // lblEmp_Id before the schema is sent to InsertHealthHistory.
                    schema.SequenceNumber = obj.GetNextEmployeeHealthHistoryId(lblEmp_Id.Text);
                    schema.Description = rtb1.Text;
                    if (chk1.Checked)
                        schema.HasMedicalDisability = true;
                    else
                        schema.HasMedicalDisability = false;

                    

                    EV.SetMaster(schema);

                    result = obj.InsertHealthHistory(EV);

                    // On success, the health list is refreshed and the grid rebound. Any other
                    // result leaves the footer inputs and the message untouched.
                    if (result == 1)//Success
                    {
                       EmployeeHealthHistory(lblEmp_Id.Text);
                           RadGridHealth.DataBind();
                       
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;                        
                        Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Success);
                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }

                }
                catch (Exception ex)
                {
                    // Error path for the add branch: the success icon is hidden, the error icon
                    // shown, and the mapped or raw exception text displayed.
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    string strMesg = Utilities.GetExceptionMessage(ex.Message);
                    if (strMesg != null)
                        Utilities.SetMessage(lblMessage, strMesg, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }

        }

        #endregion



    }
}
