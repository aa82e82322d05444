/*
 * Handles the row commands of two Telerik grids on the health history page: one lists an
 * employee's skills and the other their health history records. Each handler branches on the
 * command name. Edit and cancel only swap which controls in the row are visible. Update, delete
 * and add-new fill a schema object, wrap it in an Envelope and pass it to the employee business
 * object from SetupBLFactory. A return of 1 counts as success, after which the employee's list is
 * reloaded, the grid rebound and a message shown. Failures flip the success and error images and
 * show the error text in lblMessage.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class HealthHistory : BaseClass
    {
        /// <summary>
        /// Dispatches skill grid commands by name. The EditSkill test stands alone and the other
        /// tests form one if/else-if chain, but since every name differs at most one branch runs,
        /// and an unknown name does nothing. The outer try catches anything thrown outside the
        /// inner try blocks, such as a failed cast or a FindControl that returns null, and shows
        /// its raw message.
        /// </summary>
        protected void RadGridSkills_ItemCommand(object source, GridCommandEventArgs e)
        {
            try
            {
                if (e.CommandName.Equals("EditSkill"))
                {
                    // e.Item is cast to a data row, and each control is looked up by column unique
                    // name and control ID. A missing ID gives null, which throws
                    // NullReferenceException when Visible is set below.
                    GridDataItem item = (GridDataItem)e.Item;

                    ImageButton ibncqBtnUpdate = (ImageButton)item["Action"].FindControl("lnkUpdateSkill");
                    ImageButton ibncqCancel = (ImageButton)item["Action"].FindControl("lnkCancelSkill");
                    ImageButton ibncqBtnEdit = (ImageButton)item["Action"].FindControl("lnkEditSkill");
                    ImageButton ibncqBtnDelete = (ImageButton)item["Action"].FindControl("lnkDeleteSkill");
                    Label lblncqSeqNo = (Label)item["ESK_SEQUENCENO"].FindControl("lblSkillSeqNo");

                    Label lblncqDescription = (Label)item["SKL_TITLE"].FindControl("lblSkill");
                    RadComboBox ddlncqDescription = (RadComboBox)item["SKL_TITLE"].FindControl("ddlEditSkill");
                    RadTextBox txtncqSkillLevel = (RadTextBox)item["ESK_LEVEL"].FindControl("txtEditSkillLevel");
                    Label lblncqSkillLevel = (Label)item["ESK_LEVEL"].FindControl("lblSkillLevel");

                    // Switches the row to edit mode by hiding the read-only labels and the edit
                    // and delete buttons, then showing the skill combo box, level text box and
                    // update and cancel buttons. CancelSkill reverses exactly these eight flags,
                    // so a control added here must be added there too.
                    ibncqBtnEdit.Visible = false;
                    ibncqBtnDelete.Visible = false;
                    lblncqDescription.Visible = false;
                    lblncqSkillLevel.Visible = false;
                    ibncqBtnUpdate.Visible = true;
                    ibncqCancel.Visible = true;
                    ddlncqDescription.Visible = true;
                    txtncqSkillLevel.Visible = true;

                    // Emits a $.hideprogress() call into the response. Every branch uses the same
                    // type and the key "closeRemoveToolTip", and ASP.NET registers a given type
                    // and key only once per request.
                    ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);

                }

                if (e.CommandName.Equals("CancelSkill"))
                {
                    GridDataItem item = (GridDataItem)e.Item;

                    ImageButton ibncqBtnUpdate = (ImageButton)item["Action"].FindControl("lnkUpdateSkill");
                    ImageButton ibncqCancel = (ImageButton)item["Action"].FindControl("lnkCancelSkill");
                    ImageButton ibncqBtnEdit = (ImageButton)item["Action"].FindControl("lnkEditSkill");
                    ImageButton ibncqBtnDelete = (ImageButton)item["Action"].FindControl("lnkDeleteSkill");
                    Label lblncqSeqNo = (Label)item["ESK_SEQUENCENO"].FindControl("lblSkillSeqNo");

                    Label lblncqDescription = (Label)item["SKL_TITLE"].FindControl("lblSkill");
                    RadComboBox ddlncqDescription = (RadComboBox)item["SKL_TITLE"].FindControl("ddlEditSkill");
                    RadTextBox txtncqSkillLevel = (RadTextBox)item["ESK_LEVEL"].FindControl("txtEditSkillLevel");
                    Label lblncqSkillLevel = (Label)item["ESK_LEVEL"].FindControl("lblSkillLevel");

                    // Mirror of the EditSkill block: it restores the labels and the edit and
                    // delete buttons and hides the editors, without saving anything.
                    ibncqBtnEdit.Visible = true;
                    ibncqBtnDelete.Visible = true;
                    lblncqDescription.Visible = true;
                    lblncqSkillLevel.Visible = true;
                    ibncqBtnUpdate.Visible = false;
                    ibncqCancel.Visible = false;
                    ddlncqDescription.Visible = false;
                    txtncqSkillLevel.Visible = false;


                    ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }


                else if (e.CommandName.Equals("UpdateSkill"))
                {

                    // Updates the existing record identified by the employee in lblEmp_Id and the
                    // sequence number shown in this row's label, using the values currently in the
                    // row's editors.
                    GridDataItem item = (GridDataItem)e.Item;
                    Label lblncqSeqNo = (Label)item["ESK_SEQUENCENO"].FindControl("lblSkillSeqNo");

                    Label lblncqDescription = (Label)item["SKL_TITLE"].FindControl("lblSkill");
                    RadComboBox ddlncqDescription = (RadComboBox)item["SKL_TITLE"].FindControl("ddlEditSkill");
                    RadTextBox txtncqSkillLevel = (RadTextBox)item["ESK_LEVEL"].FindControl("txtEditSkillLevel");
                    Label lblncqSkillLevel = (Label)item["ESK_LEVEL"].FindControl("lblSkillLevel");

                    IBLEmployee ibc; IEnvelope env;
                    EmployeeSkillsSchema sc;
                    int iup = 0;

                    try
                    {
                        ibc = SetupBLFactory.GetEmployee();
                        env = new Envelope();
                        sc = new EmployeeSkillsSchema();

                        sc.EmployeeID = lblEmp_Id.Text;
                        // Convert.ToInt32 throws FormatException for label text such as "" or
                        // "3a", and the inner catch then shows that error. For "7" the update
                        // targets sequence 7 of this employee.
                        sc.SequenceNumber = Convert.ToInt32(lblncqSeqNo.Text);
                        // SelectedIndex 0 is not taken as a choice, so SkillId is left at whatever
                        // a new EmployeeSkillsSchema holds. Only an index of 1 or more sends the
                        // selected value.
                        if (ddlncqDescription.SelectedIndex > 0)
                            sc.SkillId = ddlncqDescription.SelectedValue.ToString();
                        sc.SkillLevel = txtncqSkillLevel.Text;

                        // The schema reaches the business layer as the envelope's master object,
                        // and the integer returned by EditSkill decides the outcome.
                        env.SetMaster(sc);

                        iup = ibc.EditSkill(env);

                        // Only a return of exactly 1 counts as success. Any other value, such as
                        // 0, leaves the grid, images and message as they were and emits no script.
                        if (iup == 1)
                        {
                            // EmployeeSkills is called for the employee in lblEmp_Id before
                            // RadGridSkills.DataBind; the add and delete branches use the same
                            // pair in the same order.
                            EmployeeSkills(lblEmp_Id.Text);

                            RadGridSkills.DataBind();
                            imgsuccess.Visible = true;
                            imgerror.Visible = false;
                            Utilities.SetMessage(lblMessage, "Record Updated Successfully", MessageType.Information);

                            ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                        }
                    }
                    catch (Exception ex)
                    {

                        imgsuccess.Visible = false;
                        imgerror.Visible = true;

                        // Utilities.GetExceptionMessage is given the raw exception text. A null
                        // result falls back to showing ex.Message itself.
                        string errmessage = Utilities.GetExceptionMessage(ex.Message);

                        if (errmessage != null)
                            Utilities.SetMessage(lblMessage, errmessage, MessageType.Error);
                        else
                            Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                        ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }
                else if (e.CommandName.Equals("DeleteSkill"))
                {
                    // Delete takes its keys from the table view's DataKeyValues at this row's
                    // ItemIndex, not from the row's labels. EMP_ID and ESK_SEQUENCENO must
                    // therefore be among the DataKeyNames. These lines sit outside the inner try,
                    // so a failure here reaches the outer catch.
                    GridDataItem itm = (GridDataItem)e.Item;

                    string ehId = itm.OwnerTableView.DataKeyValues[itm.ItemIndex]["EMP_ID"].ToString();
                    string esNo = itm.OwnerTableView.DataKeyValues[itm.ItemIndex]["ESK_SEQUENCENO"].ToString();

                    IBLEmployee ibd; IEnvelope envd;
                    EmployeeSkillsSchema sd;

                    ibd = SetupBLFactory.GetEmployee();
                    envd = new Envelope();
                    sd = new EmployeeSkillsSchema();

                    try
                    {
                        int idn = 0;

                        sd.EmployeeID = ehId;

                        // An empty sequence key leaves SequenceNumber at the new schema's default
                        // instead of failing in Convert.ToInt32. A non-numeric key still throws
                        // into the catch below.
                        if (esNo != string.Empty)
                            sd.SequenceNumber = Convert.ToInt32(esNo);

                        envd.SetMaster(sd);
                        // The record removed is keyed by the row's EMP_ID value, while the list
                        // refresh below uses lblEmp_Id.Text.
                        idn = ibd.RemoveSkill(envd);

                        if (idn == 1)
                        {
                            imgsuccess.Visible = true;
                            imgerror.Visible = false;

                            EmployeeSkills(lblEmp_Id.Text);

                            RadGridSkills.DataBind();
                            Utilities.SetMessage(lblMessage, "Record Deleted Successfully", MessageType.Information);

                            ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                        }
                    }
                    catch (Exception ex)
                    {
                        // This catch shows ex.Message directly, without GetExceptionMessage, and
                        // emits no $.hideprogress() call.
                        imgsuccess.Visible = false;
                        imgerror.Visible = true;

                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    }
                }

                else if (e.CommandName.Equals("AddNew"))
                {
                    try
                    {
                        IBLEmployee ic;
                        IEnvelope env;
                        EmployeeSkillsSchema ns;
                        int i = 0;
                        // AddNew is raised from the grid footer, so e.Item is cast to a
                        // GridFooterItem here rather than to a data row.
                        GridFooterItem item = (GridFooterItem)e.Item;

                        RadComboBox ddlDescription = (RadComboBox)item["SKL_TITLE"].FindControl("ddlAddSkill");
                        RadTextBox txtSkillLevel = (RadTextBox)item["ESK_LEVEL"].FindControl("txtAddSkillLevel");

                        ic = SetupBLFactory.GetEmployee();
                        env = new Envelope();
                        ns = new EmployeeSkillsSchema();

                        ns.EmployeeID = lblEmp_Id.Text;
                        // The sequence number is fetched from the business layer first and only
                        // then used in a separate InsertSkill call. For example, if
                        // GetNextEmployeeSkillId returns 4 for this employee, the new row is
                        // inserted as sequence 4.
                        ns.SequenceNumber = ic.GetNextEmployeeSkillId(lblEmp_Id.Text);
                        if (ddlDescription.SelectedIndex > 0)
                            ns.SkillId = ddlDescription.SelectedValue.ToString();
                        ns.SkillLevel = txtSkillLevel.Text;

                        env.SetMaster(ns);

                        // As with edit and delete, only a return of 1 reloads the list, rebinds
                        // the grid and shows the saved message.
                        i = ic.InsertSkill(env);

                        if (i == 1)
                        {
                            EmployeeSkills(lblEmp_Id.Text);

                            RadGridSkills.DataBind();
                            imgsuccess.Visible = true;
                            imgerror.Visible = false;
                            Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Information);

                            ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                        }

                    }
                    catch (Exception ex)
                    {
                        imgsuccess.Visible = false;
                        imgerror.Visible = true;

                        string errmessage = Utilities.GetExceptionMessage(ex.Message);

                        if (errmessage != null)
                            Utilities.SetMessage(lblMessage, errmessage, MessageType.Error);
                        else
                            Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                        ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }

        /// <summary>
        /// Applies the same command pattern to the health history grid, with a description text box
        /// and a disability checkbox as editors. This handler has no outer try. A failed cast, a
        /// null from FindControl in the edit or cancel branches, or a bad data key in delete
        /// therefore propagates out of the handler.
        /// </summary>
        protected void RadGridHealth_ItemCommand(object source, GridCommandEventArgs e)
        {
            if (e.CommandName.Equals("EditHealth"))
            {
                GridDataItem item = (GridDataItem)e.Item;

                ImageButton ibncqBtnUpdate = (ImageButton)item["Action"].FindControl("lnkUpdateHealth");
                ImageButton ibncqCancel = (ImageButton)item["Action"].FindControl("lnkCancelHealth");
                ImageButton ibncqBtnEdit = (ImageButton)item["Action"].FindControl("lnkEditHealth");
                ImageButton ibncqBtnDelete = (ImageButton)item["Action"].FindControl("lnkDeleteHealth");
                Label lblncqSeqNo = (Label)item["EHH_SEQUENCENO"].FindControl("lblHealthSeqNo");

                Label lblncqDescription = (Label)item["EHH_DESCRIPTION"].FindControl("lblHealthDesc");
                RadTextBox txtncqDescription = (RadTextBox)item["EHH_DESCRIPTION"].FindControl("txtEditHealthDesc");
                Label lblncqCategory = (Label)item["EHH_HASDISABILITY"].FindControl("lblHealthDisability");
                CheckBox chkncqDisability = (CheckBox)item["EHH_HASDISABILITY"].FindControl("chkEditHealthDisability");

                // Edit mode hides the description and disability labels and the edit and delete
                // buttons, and shows the text box, checkbox and update and cancel buttons.
                // CancelHealth reverses the same eight flags.
                ibncqBtnEdit.Visible = false;
                ibncqBtnDelete.Visible = false;
                lblncqDescription.Visible = false;
                lblncqCategory.Visible = false;

                ibncqBtnUpdate.Visible = true;
                ibncqCancel.Visible = true;
                txtncqDescription.Visible = true;
                chkncqDisability.Visible = true;

                ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);

            }

            // As in the skills handler, this if starts a chain separate from the EditHealth test.
            if (e.CommandName.Equals("CancelHealth"))
            {
                GridDataItem item = (GridDataItem)e.Item;

                ImageButton ibncqBtnUpdate = (ImageButton)item["Action"].FindControl("lnkUpdateHealth");
                ImageButton ibncqCancel = (ImageButton)item["Action"].FindControl("lnkCancelHealth");
                ImageButton ibncqBtnEdit = (ImageButton)item["Action"].FindControl("lnkEditHealth");
                ImageButton ibncqBtnDelete = (ImageButton)item["Action"].FindControl("lnkDeleteHealth");
                Label lblncqSeqNo = (Label)item["EHH_SEQUENCENO"].FindControl("lblHealthSeqNo");

                Label lblncqDescription = (Label)item["EHH_DESCRIPTION"].FindControl("lblHealthDesc");
                RadTextBox txtncqDescription = (RadTextBox)item["EHH_DESCRIPTION"].FindControl("txtEditHealthDesc");
                Label lblncqCategory = (Label)item["EHH_HASDISABILITY"].FindControl("lblHealthDisability");
                CheckBox chkncqDisability = (CheckBox)item["EHH_HASDISABILITY"].FindControl("chkEditHealthDisability");

                ibncqBtnEdit.Visible = true;
                ibncqBtnDelete.Visible = true;
                lblncqDescription.Visible = true;
                lblncqCategory.Visible = true;


                ibncqBtnUpdate.Visible = false;
                ibncqCancel.Visible = false;
                txtncqDescription.Visible = false;
                chkncqDisability.Visible = false;

                ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }

            else if (e.CommandName.Equals("UpdateHealth"))
            {

                GridDataItem item = (GridDataItem)e.Item;
                Label lblncqSeqNo = (Label)item["EHH_SEQUENCENO"].FindControl("lblHealthSeqNo");

                Label lblncqDescription = (Label)item["EHH_DESCRIPTION"].FindControl("lblHealthDesc");
                RadTextBox txtncqDescription = (RadTextBox)item["EHH_DESCRIPTION"].FindControl("txtEditHealthDesc");
                Label lblncqCategory = (Label)item["EHH_HASDISABILITY"].FindControl("lblHealthDisability");
                CheckBox chkncqDisability = (CheckBox)item["EHH_HASDISABILITY"].FindControl("chkEditHealthDisability");

                IBLEmployee ibc; IEnvelope env;
                EmployeeHealthHistorySchema sc;
                int iup = 0;

                try
                {
                    ibc = SetupBLFactory.GetEmployee();
                    env = new Envelope();
                    sc = new EmployeeHealthHistorySchema();

                    sc.EmployeeID = lblEmp_Id.Text;
                    // The same Convert.ToInt32 rule applies as for skills: empty or non-numeric
                    // label text throws and lands in the catch below.
                    sc.SequenceNumber = Convert.ToInt32(lblncqSeqNo.Text);
                    sc.Description = txtncqDescription.Text;
                    // The if/else copies Checked straight into HasMedicalDisability, so an
                    // unchecked box sends false.
                    if (chkncqDisability.Checked)
                        sc.HasMedicalDisability = true;
                    else
                        sc.HasMedicalDisability = false;

                    env.SetMaster(sc);

                    iup = ibc.EditHealthHistory(env);

                    if (iup == 1)
                    {
                        EmployeeHealthHistory(lblEmp_Id.Text);

                        RadGridHealth.DataBind();
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        Utilities.SetMessage(lblMessage, "Record Updated Successfully", MessageType.Information);

                        ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }
                catch (Exception ex)
                {

                    imgsuccess.Visible = false;
                    imgerror.Visible = true;

                    string errmessage = Utilities.GetExceptionMessage(ex.Message);

                    if (errmessage != null)
                        Utilities.SetMessage(lblMessage, errmessage, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);


                    ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);    
                }
            }
            else if (e.CommandName.Equals("DeleteHealth"))
            {
                GridDataItem itm = (GridDataItem)e.Item;

                // Keys come from DataKeyValues, so EMP_ID and EHH_SEQUENCENO must be in the health
                // table view's DataKeyNames. These two lines sit outside the try.
                string ehId = itm.OwnerTableView.DataKeyValues[itm.ItemIndex]["EMP_ID"].ToString();
                string esNo = itm.OwnerTableView.DataKeyValues[itm.ItemIndex]["EHH_SEQUENCENO"].ToString();

                IBLEmployee ibd; IEnvelope envd;
                EmployeeHealthHistorySchema sd;

                ibd = SetupBLFactory.GetEmployee();
                envd = new Envelope();
                sd = new EmployeeHealthHistorySchema();

                try
                {
                    int idn = 0;

                    sd.EmployeeID = ehId;

                    // An empty sequence key leaves SequenceNumber at the new schema's default.
                    if(esNo != string.Empty)
                        sd.SequenceNumber = Convert.ToInt32(esNo);

                    envd.SetMaster(sd);
                    idn = ibd.RemoveHealth(envd);

                    if (idn == 1)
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
                    // Unlike the skills delete, this catch passes the message through
                    // GetExceptionMessage, but it also emits no $.hideprogress() call.
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    string errmessage = Utilities.GetExceptionMessage(ex.Message);

                    if (errmessage != null)
                        Utilities.SetMessage(lblMessage, errmessage, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                }
            }

            else if (e.CommandName.Equals("AddNew"))
            {
                try
                {
                    IBLEmployee ic;
                    IEnvelope env;
                    EmployeeHealthHistorySchema ns;
                    int i = 0;
                    // The footer's add controls have their own IDs, chkAddHealthDisability and
                    // txtAddHealthDesc, separate from the edit controls in data rows.
                    GridFooterItem item = (GridFooterItem)e.Item;

                    CheckBox chkDisability = (CheckBox)item["EHH_HASDISABILITY"].FindControl("chkAddHealthDisability");
                    RadTextBox txtDescription = (RadTextBox)item["EHH_DESCRIPTION"].FindControl("txtAddHealthDesc");

                    ic = SetupBLFactory.GetEmployee();
                    env = new Envelope();
                    ns = new EmployeeHealthHistorySchema();

                    ns.EmployeeID = lblEmp_Id.Text;
                    // The sequence number comes from GetNextEmployeeHealthHistoryId before
                    // InsertHealthHistory runs, in the same two-call order used for skills.
                    ns.SequenceNumber = ic.GetNextEmployeeHealthHistoryId(lblEmp_Id.Text);
                    ns.Description = txtDescription.Text;
                    if (chkDisability.Checked)
                        ns.HasMedicalDisability = true;
                    else
                        ns.HasMedicalDisability = false;

                    env.SetMaster(ns);

                    i = ic.InsertHealthHistory(env);

                    // Only a return of 1 reloads the health list, rebinds RadGridHealth and shows
                    // the saved message.
                    if (i == 1)
                    {
                        EmployeeHealthHistory(lblEmp_Id.Text);

                        RadGridHealth.DataBind();
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Information);

                        ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }

                }
                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;

                    string errmessage = Utilities.GetExceptionMessage(ex.Message);
                    
                    if(errmessage != null)
                        Utilities.SetMessage(lblMessage, errmessage, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);


                    ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }
        }
    }
}
