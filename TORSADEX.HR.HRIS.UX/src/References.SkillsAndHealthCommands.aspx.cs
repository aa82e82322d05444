/*
 * Handles row commands from two Telerik RadGrid controls in the References page class, one for
 * employee skills and one for health history. Edit and Cancel commands only swap which controls of
 * a row are visible, while Update, Delete and AddNew commands copy values from row controls, grid
 * data keys or the footer row into an EmployeeSkillsSchema or EmployeeHealthHistorySchema. The
 * schema is wrapped in an Envelope and passed to an IBLEmployee from SetupBLFactory. When exactly
 * one row is affected, the handler reloads the employee's records, rebinds the grid and shows a
 * success message. Both handlers share lblEmp_Id, lblMessage and the imgsuccess and imgerror
 * images.
 */
namespace TORSADEX.HR.HRIS.UX
{
    using System;
    using System.Collections;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using Telerik.Web.UI;
    using TORSADEX.HR.HRIS.CORE;
    using TORSADEX.HR.HRIS.SETUP.CORE;
    using Setup = TORSADEX.HR.HRIS.SETUP.CORE;
    using Workflow = TORSADEX.HR.HRIS.WORKFLOW.CORE;
    using Profile = TORSADEX.HR.HRIS.PROFILE.CORE;
    using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;

    public partial class References : BaseClass
    {
        /// <summary>
        /// Dispatches skill grid commands by CommandName. The Edit block is a standalone if, while
        /// the Cancel block heads an if/else-if chain with Update, Delete and AddNew, so those
        /// three are tested only when the command is not CancelSkill. An unknown command name does
        /// nothing.
        /// </summary>
        protected void RadGridSkills_ItemCommand(object source, Telerik.Web.UI.GridCommandEventArgs e)
        {
            // The outer try also covers the Edit and Cancel blocks and the statements outside the
            // inner try blocks. A failed cast or a FindControl that returns null therefore ends up
            // as an error message instead of an unhandled exception.
            try
            {
                #region Edit
                // Puts a single row into inline edit mode by toggling visibility only; nothing is
                // read from or written to the business layer here.
                if (e.CommandName.Equals("EditSkill"))
                {
                    // EditSkill must come from a data row; any other item type makes this cast
                    // throw, and the outer catch reports it.
                    GridDataItem item = (GridDataItem)e.Item;


                    // The Update and Cancel buttons share the Action cell with the Edit and Delete
                    // buttons, and each pair is shown only while the other pair is hidden.
                    ImageButton btnEdit = (ImageButton)item["Action"].FindControl("lnkUpdateSkill");
                    ImageButton btnCancel = (ImageButton)item["Action"].FindControl("lnkCancelSkill");
                    ImageButton btnEditRow = (ImageButton)item["Action"].FindControl("lnkEditSkill");
                    ImageButton btnDelRow = (ImageButton)item["Action"].FindControl("lnkDeleteSkill");

                    // The sequence number label is fetched here but not used in this block.
                    Label lblSkillSeqNo = (Label)item["ESK_SEQUENCENO"].FindControl("lblSkillSeqNo");
                    Label lblSKL_TITLE = (Label)item["SKL_TITLE"].FindControl("lblSkill");
                    RadComboBox ddlEditSkill = (RadComboBox)item["SKL_TITLE"].FindControl("ddlEditSkill");
                    RadTextBox txtEditSkillLevel = (RadTextBox)item["ESK_LEVEL"].FindControl("txtEditSkillLevel");
                    Label lblSkillLevel = (Label)item["ESK_LEVEL"].FindControl("lblSkillLevel");

                    // Display labels and editors occupy the same cells, so hiding one and showing
                    // the other makes the cell look as if it switched to editing.
                    btnEditRow.Visible = false;
                    btnDelRow.Visible = false;
                    lblSKL_TITLE.Visible = false;
                    lblSkillLevel.Visible = false;
                    btnEdit.Visible = true;
                    btnCancel.Visible = true;
                    ddlEditSkill.Visible = true;
                    txtEditSkillLevel.Visible = true;
                    // Registers a script that calls $.hideprogress() on the client. The same type
                    // and key are used on every path, so the page emits this block at most once
                    // per response.
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }

                #endregion

                #region Cancel
                // Reverses the Edit block exactly: the labels and the Edit/Delete buttons return,
                // and the editors and the Update/Cancel buttons are hidden. Values typed into the
                // editors are simply left behind, not saved.
                if (e.CommandName.Equals("CancelSkill"))
                {
                    GridDataItem item = (GridDataItem)e.Item;


                    ImageButton btnEdit = (ImageButton)item["Action"].FindControl("lnkUpdateSkill");
                    ImageButton btnCancel = (ImageButton)item["Action"].FindControl("lnkCancelSkill");
                    ImageButton btnEditRow = (ImageButton)item["Action"].FindControl("lnkEditSkill");
                    ImageButton btnDelRow = (ImageButton)item["Action"].FindControl("lnkDeleteSkill");

                    Label lblSkillSeqNo = (Label)item["ESK_SEQUENCENO"].FindControl("lblSkillSeqNo");
                    Label lblSKL_TITLE = (Label)item["SKL_TITLE"].FindControl("lblSkill");
                    RadComboBox ddlEditSkill = (RadComboBox)item["SKL_TITLE"].FindControl("ddlEditSkill");
                    RadTextBox txtEditSkillLevel = (RadTextBox)item["ESK_LEVEL"].FindControl("txtEditSkillLevel");
                    Label lblSkillLevel = (Label)item["ESK_LEVEL"].FindControl("lblSkillLevel");

                    // Each flag set here is the opposite of the matching flag in the Edit block;
                    // keep the two blocks in step when controls are added.
                    btnEditRow.Visible = true;
                    btnDelRow.Visible = true;
                    lblSKL_TITLE.Visible = true;
                    lblSkillLevel.Visible = true;
                    btnEdit.Visible = false;
                    btnCancel.Visible = false;
                    ddlEditSkill.Visible = false;
                    txtEditSkillLevel.Visible = false;
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }

                #endregion

                #region Update
                else if (e.CommandName.Equals("UpdateSkill"))
                {
                    // Update reads the key from the row's sequence label, not from DataKeyValues
                    // as Delete does.
                    GridDataItem item = (GridDataItem)e.Item;

                    Label lblSkillSeqNo = (Label)item["ESK_SEQUENCENO"].FindControl("lblSkillSeqNo");
                    Label lblSKL_TITLE = (Label)item["SKL_TITLE"].FindControl("lblSkill");
                    RadComboBox ddlEditSkill = (RadComboBox)item["SKL_TITLE"].FindControl("ddlEditSkill");
                    RadTextBox txtEditSkillLevel = (RadTextBox)item["ESK_LEVEL"].FindControl("txtEditSkillLevel");
                    Label lblSkillLevel = (Label)item["ESK_LEVEL"].FindControl("lblSkillLevel");

                    try
                    {
                        // A new business object and envelope are created for each command; none
                        // are kept between postbacks.
                        IBLEmployee bl = SetupBLFactory.GetEmployee();

                        IEnvelope oEnv = new Envelope();

                        EmployeeSkillsSchema schema = new EmployeeSkillsSchema();
                        int RowsAffected = 0;

                        // The employee ID comes from the page label, so the update always targets
                        // the employee currently shown on the page.
                        schema.EmployeeID = lblEmp_Id.Text;
                        // Convert.ToInt32 throws on empty or non-numeric label text, for example
                        // "" or "a1". The inner catch then shows the error, and no call is made to
                        // EditSkill.
                        schema.SequenceNumber = Convert.ToInt32(lblSkillSeqNo.Text);

                        // Index 0 of the combo box is treated as "no selection". In that case
                        // SkillId keeps the schema's default value and is not cleared from the
                        // combo.
                        if (ddlEditSkill.SelectedIndex > 0)
                        {
                            schema.SkillId = ddlEditSkill.SelectedValue;
                        }

                        // The level is passed exactly as typed; no check on format or range
                        // happens at this layer.
                        schema.SkillLevel = txtEditSkillLevel.Text;

                        // The schema becomes the envelope's master record, which is the only
                        // payload that EditSkill receives.
                        oEnv.SetMaster(schema);

                        // EditSkill returns the number of rows it changed, and only a value of
                        // exactly 1 counts as success.
                        RowsAffected = bl.EditSkill(oEnv);

                        // A count of 0 or of more than 1 throws nothing and leaves the grid and
                        // the message as they were, so the user sees no feedback.
                        if (RowsAffected == 1)
                        {
                            // EmployeeSkills is called with the page's employee ID before
                            // DataBind, so the rebound grid reflects whatever that call prepares.
                            // Rebinding also recreates the rows in display mode.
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
                        // The images are flipped in the opposite order from the success path, so
                        // only one of the two is ever shown after a command.
                        imgsuccess.Visible = false;
                        imgerror.Visible = true;
                        // GetExceptionMessage may translate the raw exception text into a message
                        // for the user. When it returns null, the raw ex.Message is shown instead.
                        string exMessage = Utilities.GetExceptionMessage(ex.Message);
                        if (exMessage != null)
                        {
                            Utilities.SetMessage(lblMessage, exMessage, MessageType.Error);
                        }
                        else
                            Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                        // The progress indicator is hidden on failure as well, so a failed update
                        // does not leave it spinning.
                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }
                #endregion

                #region Delete
                else if (e.CommandName.Equals("DeleteSkill"))
                {
                    // Delete takes its keys from the grid's DataKeyValues for this row index. This
                    // needs EMP_ID and ESK_SEQUENCENO to be declared as data key names on the
                    // table view.
                    GridDataItem item = (GridDataItem)e.Item;
                    // The employee ID here comes from the row's data key, while the reload after
                    // deletion uses lblEmp_Id.
                    string id = ((Hashtable)item.OwnerTableView.DataKeyValues[item.ItemIndex])["EMP_ID"].ToString();
                    string seqNo = ((Hashtable)item.OwnerTableView.DataKeyValues[item.ItemIndex])["ESK_SEQUENCENO"].ToString();

                    // These objects are created outside the inner try, so a failure here is caught
                    // only by the outer catch.
                    IBLEmployee bl = SetupBLFactory.GetEmployee();

                    IEnvelope oEnv = new Envelope();

                    EmployeeSkillsSchema schema = new EmployeeSkillsSchema();

                    try
                    {
                        schema.EmployeeID = id;

                        // An empty sequence number leaves SequenceNumber at the schema's default,
                        // and RemoveSkill is still called with that value.
                        if (seqNo != string.Empty)
                        {
                            schema.SequenceNumber = Convert.ToInt32(seqNo);
                        }

                        oEnv.SetMaster(schema);

                        // RemoveSkill reports the number of deleted rows; only a count of 1
                        // triggers the reload and the message.
                        int RowsAffected = bl.RemoveSkill(oEnv);

                        if (RowsAffected == 1)
                        {
                            imgsuccess.Visible = true;
                            imgerror.Visible = false;
                            // Reloads with the page's employee ID, which is the same as the data
                            // key only when the grid shows that employee's rows.
                            EmployeeSkills(lblEmp_Id.Text);

                            RadGridSkills.DataBind();
                            Utilities.SetMessage(lblMessage, "Record Deleted Successfully", MessageType.Success);
                            ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Unlike Update and Add, this catch shows ex.Message without passing it
                        // through GetExceptionMessage and registers no hideprogress script.
                        imgsuccess.Visible = false;
                        imgerror.Visible = true;
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    }
                }
                #endregion

                #region Add
                else if (e.CommandName.Equals("AddNew"))
                {
                    // AddNew reads from the footer row, which serves as the insert form for the
                    // skills grid.
                    try
                    {
                        IBLEmployee bl = SetupBLFactory.GetEmployee();

                        IEnvelope oEnv = new Envelope();

                        EmployeeSkillsSchema schema = new EmployeeSkillsSchema();
                        int RowsAffected = 0;

                        // The command must come from the footer; a data-row item fails this cast
                        // and the inner catch reports the InvalidCastException.
                        GridFooterItem item = (GridFooterItem)e.Item;
                        RadComboBox ddlAddSkill = (RadComboBox)item["SKL_TITLE"].FindControl("ddlAddSkill");
                        RadTextBox txtAddSkillLevel = (RadTextBox)item["ESK_LEVEL"].FindControl("txtAddSkillLevel");

                        schema.EmployeeID = lblEmp_Id.Text;
                        // The business layer computes the next sequence number for this employee
                        // before the insert, and the new record's key is that value.
                        schema.SequenceNumber = bl.GetNextEmployeeSkillId(lblEmp_Id.Text);
                        // Same "index 0 means none" rule as in Update.
                        if (ddlAddSkill.SelectedIndex > 0)
                        {
                            schema.SkillId = ddlAddSkill.SelectedValue;
                        }

                        schema.SkillLevel = txtAddSkillLevel.Text;

                        oEnv.SetMaster(schema);

                        // InsertSkill returns the inserted row count; a successful insert is
                        // expected to return 1.
                        RowsAffected = bl.InsertSkill(oEnv);

                        // The footer inputs are not cleared here; whether they keep their text
                        // after DataBind depends on how the footer is recreated.
                        if (RowsAffected == 1)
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
                        string exMessage = Utilities.GetExceptionMessage(ex.Message);
                        if (exMessage != null)
                        {
                            Utilities.SetMessage(lblMessage, exMessage, MessageType.Error);
                        }
                        else
                            Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Reached only for exceptions not handled by an inner catch, such as failed casts
                // in Edit or Cancel. No hideprogress script is registered on this path.
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }

        #region Health History
        /// <summary>
        /// Mirrors the skills handler for the health history grid, with a description text box and
        /// a disability check box in place of skill and level. There is no outer try here, so an
        /// exception in the Edit or Cancel block, or before an inner try, propagates out of the
        /// handler.
        /// </summary>
        protected void RadGridHealth_ItemCommand(object source, Telerik.Web.UI.GridCommandEventArgs e)
        {
            #region Edit
            // As in the skills handler, this if stands alone, and the Cancel if below heads the
            // else-if chain.
            if (e.CommandName.Equals("EditHealth"))
            {
                // Only the visibility flags change; the row's bound values are not touched.
                GridDataItem item = (GridDataItem)e.Item;


                ImageButton btnEdit = (ImageButton)item["Action"].FindControl("lnkUpdateHealth");
                ImageButton btnCancel = (ImageButton)item["Action"].FindControl("lnkCancelHealth");
                ImageButton btnEditRow = (ImageButton)item["Action"].FindControl("lnkEditHealth");
                ImageButton btnDelRow = (ImageButton)item["Action"].FindControl("lnkDeleteHealth");

                Label lblHealthSeqNo = (Label)item["EHH_SEQUENCENO"].FindControl("lblHealthSeqNo");
                Label lblHealthDesc = (Label)item["EHH_DESCRIPTION"].FindControl("lblHealthDesc");
                RadTextBox txtEditHealthDesc = (RadTextBox)item["EHH_DESCRIPTION"].FindControl("txtEditHealthDesc");
                Label lblHealthDisability = (Label)item["EHH_HASDISABILITY"].FindControl("lblHealthDisability");
                CheckBox chkBoxEditHealthDisability = (CheckBox)item["EHH_HASDISABILITY"].FindControl("chkEditHealthDisability");

                btnEditRow.Visible = false;
                btnDelRow.Visible = false;
                lblHealthDesc.Visible = false;
                lblHealthDisability.Visible = false;
                btnEdit.Visible = true;
                btnCancel.Visible = true;
                txtEditHealthDesc.Visible = true;
                chkBoxEditHealthDisability.Visible = true;
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }

            #endregion

            #region Cancel
            // Restores display mode; edits typed into the description and check box are not saved.
            if (e.CommandName.Equals("CancelHealth"))
            {
                GridDataItem item = (GridDataItem)e.Item;


                ImageButton btnEdit = (ImageButton)item["Action"].FindControl("lnkUpdateHealth");
                ImageButton btnCancel = (ImageButton)item["Action"].FindControl("lnkCancelHealth");
                ImageButton btnEditRow = (ImageButton)item["Action"].FindControl("lnkEditHealth");
                ImageButton btnDelRow = (ImageButton)item["Action"].FindControl("lnkDeleteHealth");

                Label lblHealthSeqNo = (Label)item["EHH_SEQUENCENO"].FindControl("lblHealthSeqNo");
                Label lblHealthDesc = (Label)item["EHH_DESCRIPTION"].FindControl("lblHealthDesc");
                RadTextBox txtEditHealthDesc = (RadTextBox)item["EHH_DESCRIPTION"].FindControl("txtEditHealthDesc");
                Label lblHealthDisability = (Label)item["EHH_HASDISABILITY"].FindControl("lblHealthDisability");
                CheckBox chkBoxEditHealthDisability = (CheckBox)item["EHH_HASDISABILITY"].FindControl("chkEditHealthDisability");

                btnEditRow.Visible = true;
                btnDelRow.Visible = true;
                lblHealthDesc.Visible = true;
                lblHealthDisability.Visible = true;
                btnEdit.Visible = false;
                btnCancel.Visible = false;
                txtEditHealthDesc.Visible = false;
                chkBoxEditHealthDisability.Visible = false;
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }

            #endregion

            #region Update
            else if (e.CommandName.Equals("UpdateHealth"))
            {
                // The sequence number comes from the row label, so the label must hold the
                // record's numeric key.
                GridDataItem item = (GridDataItem)e.Item;

                Label lblHealthSeqNo = (Label)item["EHH_SEQUENCENO"].FindControl("lblHealthSeqNo");
                Label lblHealthDesc = (Label)item["EHH_DESCRIPTION"].FindControl("lblHealthDesc");
                RadTextBox txtEditHealthDesc = (RadTextBox)item["EHH_DESCRIPTION"].FindControl("txtEditHealthDesc");
                Label lblHealthDisability = (Label)item["EHH_HASDISABILITY"].FindControl("lblHealthDisability");
                CheckBox chkBoxEditHealthDisability = (CheckBox)item["EHH_HASDISABILITY"].FindControl("chkEditHealthDisability");

                try
                {
                    IBLEmployee bl = SetupBLFactory.GetEmployee();

                    IEnvelope oEnv = new Envelope();

                    EmployeeHealthHistorySchema schema = new EmployeeHealthHistorySchema();
                    int RowsAffected = 0;

                    // Targets the employee shown on the page, as the skills update does.
                    schema.EmployeeID = lblEmp_Id.Text;
                    // Non-numeric label text throws here, inside the inner try, so the user gets
                    // an error message.
                    schema.SequenceNumber = Convert.ToInt32(lblHealthSeqNo.Text);
                    schema.Description = txtEditHealthDesc.Text;
                    // HasMedicalDisability always mirrors the check box state, so an unchecked box
                    // stores false and never leaves the previous value in place.
                    if (chkBoxEditHealthDisability.Checked)
                        schema.HasMedicalDisability = true;
                    else
                        schema.HasMedicalDisability = false;

                    oEnv.SetMaster(schema);

                    // Only a return value of exactly 1 from EditHealthHistory is treated as
                    // success.
                    RowsAffected = bl.EditHealthHistory(oEnv);

                    // Any other count produces no message, and the grid is not rebound.
                    if (RowsAffected == 1)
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
                    // Failure path: shows the error image and the mapped or raw message.
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    string exMessage = Utilities.GetExceptionMessage(ex.Message);
                    if (exMessage != null)
                    {
                        Utilities.SetMessage(lblMessage, exMessage, MessageType.Error);
                    }
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }
            #endregion

            #region Delete
            else if (e.CommandName.Equals("DeleteHealth"))
            {
                // Reads EMP_ID and EHH_SEQUENCENO from the data keys. These lines run outside any
                // try, so a missing key throws out of the handler.
                GridDataItem item = (GridDataItem)e.Item;
                string id = ((Hashtable)item.OwnerTableView.DataKeyValues[item.ItemIndex])["EMP_ID"].ToString();
                string seqNo = ((Hashtable)item.OwnerTableView.DataKeyValues[item.ItemIndex])["EHH_SEQUENCENO"].ToString();

                // Created outside the inner try; with no outer try in this method, a factory
                // failure is not caught here.
                IBLEmployee bl = SetupBLFactory.GetEmployee();

                IEnvelope oEnv = new Envelope();

                EmployeeHealthHistorySchema schema = new EmployeeHealthHistorySchema();

                try
                {
                    schema.EmployeeID = id;

                    // An empty sequence key leaves SequenceNumber at the schema default when
                    // RemoveHealth is called.
                    if (seqNo != string.Empty)
                    {
                        schema.SequenceNumber = Convert.ToInt32(seqNo);
                    }

                    oEnv.SetMaster(schema);

                    // RemoveHealth returns the number of deleted health records.
                    int RowsAffected = bl.RemoveHealth(oEnv);

                    // Only a single deleted row triggers the reload and the success message.
                    if (RowsAffected == 1)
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
                    // Unlike the skills delete, this path maps the message through
                    // GetExceptionMessage; like it, it registers no hideprogress script.
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    string exMessage = Utilities.GetExceptionMessage(ex.Message);
                    if (exMessage != null)
                    {
                        Utilities.SetMessage(lblMessage, exMessage, MessageType.Error);
                    }
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                }
            }
            #endregion

            #region Add
            else if (e.CommandName.Equals("AddNew"))
            {
                // Shares the "AddNew" command name with the skills grid; the grid that raised the
                // event decides which table is inserted into.
                try
                {
                    IBLEmployee bl = SetupBLFactory.GetEmployee();

                    IEnvelope oEnv = new Envelope();

                    EmployeeHealthHistorySchema schema = new EmployeeHealthHistorySchema();
                    int RowsAffected = 0;

                    // The footer row is the source of the new record, and a non-footer item throws
                    // InvalidCastException, which is caught below.
                    GridFooterItem item = (GridFooterItem)e.Item;
                    CheckBox chkAddHealthDisability = (CheckBox)item["EHH_HASDISABILITY"].FindControl("chkAddHealthDisability");
                    RadTextBox txtAddHealthDesc = (RadTextBox)item["EHH_DESCRIPTION"].FindControl("txtAddHealthDesc");

                    schema.EmployeeID = lblEmp_Id.Text;
                    // The next health history sequence number for this employee is requested from
                    // the business layer before the insert.
                    schema.SequenceNumber = bl.GetNextEmployeeHealthHistoryId(lblEmp_Id.Text);
                    schema.Description = txtAddHealthDesc.Text;
                    // The disability flag is stored as true or false from the check box, never
                    // left unset.
                    if (chkAddHealthDisability.Checked)
                        schema.HasMedicalDisability = true;
                    else
                        schema.HasMedicalDisability = false;

                    oEnv.SetMaster(schema);

                    // InsertHealthHistory returns the inserted row count, and success requires
                    // exactly 1.
                    RowsAffected = bl.InsertHealthHistory(oEnv);

                    if (RowsAffected == 1)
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
                    // Same error display as the other insert and update paths, including hiding
                    // the progress indicator.
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    string exMessage = Utilities.GetExceptionMessage(ex.Message);
                    if (exMessage != null)
                    {
                        Utilities.SetMessage(lblMessage, exMessage, MessageType.Error);
                    }
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }
            #endregion
        }
        #endregion
    }
}
