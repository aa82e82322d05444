/*
 * Drives two Telerik grids on the employee experience page: the contact-person grid (RadGridCont),
 * whose row commands switch a row between read and inline-edit views and save, delete or add
 * contacts, and the driving-licence grid (RadGridDriv), whose rows and footer get their country
 * lists and saved values as they bind. Save, delete and add each fill an
 * EmployeeContactPersonSchema, wrap it in an Envelope with SetMaster, pass it to the IBLEmployee
 * from SetupBLFactory, and treat a result of 1 as success. On success,
 * EmployeeContactPerson(lblEmp_Id.Text) runs before RadGridCont.DataBind(). The branches share
 * lblEmp_Id, lblMessage, imgsuccess and imgerror, and most end by registering the
 * "$.hideprogress();" script under the key "closeRemoveToolTip".
 */
#region NameSpaces

using System;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.CORE;

#endregion

namespace TORSADEX.HR.HRIS.UX
{
    public partial class ExperienceInfo1 : BaseClass
    {
        #region protected Methods    ****** Itemcommands******

        #region RadGridCont_ItemCommand
       
        /// <summary>
        /// Handles every command raised inside RadGridCont and picks the branch by CommandName.
        /// EditCont and CancelCont only change which controls in the clicked row are visible.
        /// UpdateCont, DeleteCont and AddNew call the business layer. Names are compared with
        /// Equals, so case must match exactly, and a command name none of these branches know does
        /// nothing.
        /// </summary>
        protected void RadGridCont_ItemCommand(object source, GridCommandEventArgs e)
        {
            // Edit mode is shown by swapping control visibility inside the same row. The grid's
            // own edit mode is never switched on, so e.Item.IsInEditMode is not changed here.
            if (e.CommandName.Equals("EditCont"))
            {
                // The cast assumes the command came from a data row; a command raised from a
                // header or footer item would throw InvalidCastException here, and nothing in this
                // branch catches it.
                Telerik.Web.UI.GridDataItem ondataitembound = (Telerik.Web.UI.GridDataItem)e.Item;

                // Controls are found by column unique name ("Action", "ECP_NAME" and so on) and
                // then by control ID. If the markup changes either name, FindControl returns null
                // and the Visible assignments below throw NullReferenceException.
                System.Web.UI.WebControls.ImageButton lnkUpdateCont = (System.Web.UI.WebControls.ImageButton)ondataitembound["Action"].FindControl("lnkUpdateCont");
                System.Web.UI.WebControls.ImageButton lnkCancelCont = (System.Web.UI.WebControls.ImageButton)ondataitembound["Action"].FindControl("lnkCancelCont");
                System.Web.UI.WebControls.ImageButton lnkEditCont = (System.Web.UI.WebControls.ImageButton)ondataitembound["Action"].FindControl("lnkEditCont");
                System.Web.UI.WebControls.ImageButton lnkDeleteCont = (System.Web.UI.WebControls.ImageButton)ondataitembound["Action"].FindControl("lnkDeleteCont");

                // The label controls are plain Labels and the editors for name, cell and address
                // are RadTextBox. Secondary number and relationship use plain TextBox, so each
                // cast must match the control type declared in the markup.
                System.Web.UI.WebControls.Label lblContSeqNo = (System.Web.UI.WebControls.Label)ondataitembound["ECP_SEQUENCENO"].FindControl("lblContSeqNo");
                System.Web.UI.WebControls.Label lblContName = (System.Web.UI.WebControls.Label)ondataitembound["ECP_NAME"].FindControl("lblContName");
                Telerik.Web.UI.RadTextBox txtContName = (Telerik.Web.UI.RadTextBox)ondataitembound["ECP_NAME"].FindControl("txtEditContName");

                System.Web.UI.WebControls.Label lblContCell = (System.Web.UI.WebControls.Label)ondataitembound["ECP_CELLNO"].FindControl("lblContCell");
                Telerik.Web.UI.RadTextBox txtContCell = (Telerik.Web.UI.RadTextBox)ondataitembound["ECP_CELLNO"].FindControl("txtEditContCell");

                System.Web.UI.WebControls.Label lblContAdd = (System.Web.UI.WebControls.Label)ondataitembound["ECP_ADDRESS"].FindControl("lblContAdd");
                Telerik.Web.UI.RadTextBox txtContAdd = (Telerik.Web.UI.RadTextBox)ondataitembound["ECP_ADDRESS"].FindControl("txtEditContAdd");



                // The IDs here are spelled "SecondryNo" and "RelationShip", and those exact
                // spellings are what FindControl looks for.
                System.Web.UI.WebControls.TextBox txtSecondryNo = (System.Web.UI.WebControls.TextBox)ondataitembound["ECP_SECONDARY_NO"].FindControl("txtEditSecondryNo");
                System.Web.UI.WebControls.Label lblSecondryNo = (System.Web.UI.WebControls.Label)ondataitembound["ECP_SECONDARY_NO"].FindControl("lblSecondryNo");

                System.Web.UI.WebControls.TextBox txtRelationShip = (System.Web.UI.WebControls.TextBox)ondataitembound["ECP_RELATIONSHIP"].FindControl("txtEditRelationShip");
                System.Web.UI.WebControls.Label lblRelationShip = (System.Web.UI.WebControls.Label)ondataitembound["ECP_RELATIONSHIP"].FindControl("lblRelationShip");


                // Hides the read-only labels and the edit/delete buttons, then shows the editors
                // and the update/cancel buttons, so only one set is visible at a time. The editors
                // can show the current values only if the markup binds them, because nothing here
                // copies label text into them.
                lnkEditCont.Visible = false;
                lnkDeleteCont.Visible = false;
                lblContName.Visible = false;
                lblContCell.Visible = false;
                lblContAdd.Visible = false;
                lblRelationShip.Visible = false;
                lblSecondryNo.Visible = false;

                lnkUpdateCont.Visible = true;
                lnkCancelCont.Visible = true;
                txtContName.Visible = true;
                txtContCell.Visible = true;
                txtContAdd.Visible = true;
                txtRelationShip.Visible = true;
                txtSecondryNo.Visible = true;
                // Registers a client script that runs "$.hideprogress();" on the returning page,
                // which ends the progress indicator started for the postback. The same key and
                // type are used in every branch; repeats of a key within one request are emitted
                // only once.
                System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
            // This is a separate if, not an else-if, so the else below pairs with it alone. An
            // EditCont command therefore also enters the else block, but none of the three names
            // checked there match it, so nothing more happens.
            if (e.CommandName.Equals("CancelCont"))
            {
                // Looks up the same controls as the EditCont branch, by the same column names and
                // IDs, so both branches break together if the markup is renamed.
                Telerik.Web.UI.GridDataItem ondataitembound = (Telerik.Web.UI.GridDataItem)e.Item;

                System.Web.UI.WebControls.ImageButton lnkUpdateCont = (System.Web.UI.WebControls.ImageButton)ondataitembound["Action"].FindControl("lnkUpdateCont");
                System.Web.UI.WebControls.ImageButton lnkCancelCont = (System.Web.UI.WebControls.ImageButton)ondataitembound["Action"].FindControl("lnkCancelCont");
                System.Web.UI.WebControls.ImageButton lnkEditCont = (System.Web.UI.WebControls.ImageButton)ondataitembound["Action"].FindControl("lnkEditCont");
                System.Web.UI.WebControls.ImageButton lnkDeleteCont = (System.Web.UI.WebControls.ImageButton)ondataitembound["Action"].FindControl("lnkDeleteCont");

                System.Web.UI.WebControls.Label lblContSeqNo = (System.Web.UI.WebControls.Label)ondataitembound["ECP_SEQUENCENO"].FindControl("lblContSeqNo");
                System.Web.UI.WebControls.Label lblContName = (System.Web.UI.WebControls.Label)ondataitembound["ECP_NAME"].FindControl("lblContName");
                Telerik.Web.UI.RadTextBox txtContName = (Telerik.Web.UI.RadTextBox)ondataitembound["ECP_NAME"].FindControl("txtEditContName");

                System.Web.UI.WebControls.Label lblContCell = (System.Web.UI.WebControls.Label)ondataitembound["ECP_CELLNO"].FindControl("lblContCell");
                Telerik.Web.UI.RadTextBox txtContCell = (Telerik.Web.UI.RadTextBox)ondataitembound["ECP_CELLNO"].FindControl("txtEditContCell");

                System.Web.UI.WebControls.Label lblContAdd = (System.Web.UI.WebControls.Label)ondataitembound["ECP_ADDRESS"].FindControl("lblContAdd");
                Telerik.Web.UI.RadTextBox txtContAdd = (Telerik.Web.UI.RadTextBox)ondataitembound["ECP_ADDRESS"].FindControl("txtEditContAdd");


                System.Web.UI.WebControls.TextBox txtSecondryNo = (System.Web.UI.WebControls.TextBox)ondataitembound["ECP_SECONDARY_NO"].FindControl("txtEditSecondryNo");
                System.Web.UI.WebControls.Label lblSecondryNo = (System.Web.UI.WebControls.Label)ondataitembound["ECP_SECONDARY_NO"].FindControl("lblSecondryNo");

                System.Web.UI.WebControls.TextBox txtRelationShip = (System.Web.UI.WebControls.TextBox)ondataitembound["ECP_RELATIONSHIP"].FindControl("txtEditRelationShip");
                System.Web.UI.WebControls.Label lblRelationShip = (System.Web.UI.WebControls.Label)ondataitembound["ECP_RELATIONSHIP"].FindControl("lblRelationShip");


                // Reverses the edit view by showing the labels and edit/delete buttons and hiding
                // the editors and update/cancel buttons. Nothing is saved; the labels keep the
                // text they were bound with.
                lnkEditCont.Visible = true;
                lnkDeleteCont.Visible = true;
                lblContName.Visible = true;
                lblContCell.Visible = true;
                lblContAdd.Visible = true;
                lblSecondryNo.Visible = true;
                lblRelationShip.Visible = true;

                lnkUpdateCont.Visible = false;
                lnkCancelCont.Visible = false;
                txtContName.Visible = false;
                txtContCell.Visible = false;
                txtContAdd.Visible = false;
                txtSecondryNo.Visible = false;
                txtRelationShip.Visible = false;

                System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
            else
            {
                #region UpdateCont

                // Saves the edited row. Values come from the row's inline editors, and the
                // sequence number comes from the row's label.
                if (e.CommandName.Equals("UpdateCont"))
                {
                    Telerik.Web.UI.GridDataItem ondataitembound = (Telerik.Web.UI.GridDataItem)e.Item;


                    // Only the sequence-number label and the editors are used here; the row's
                    // read-only labels are fetched but not read.
                    System.Web.UI.WebControls.Label lblContSeqNo = (System.Web.UI.WebControls.Label)ondataitembound["ECP_SEQUENCENO"].FindControl("lblContSeqNo");
                    System.Web.UI.WebControls.Label lblContName = (System.Web.UI.WebControls.Label)ondataitembound["ECP_NAME"].FindControl("lblContName");
                    Telerik.Web.UI.RadTextBox txtContName = (Telerik.Web.UI.RadTextBox)ondataitembound["ECP_NAME"].FindControl("txtEditContName");

                    System.Web.UI.WebControls.Label lblContCell = (System.Web.UI.WebControls.Label)ondataitembound["ECP_CELLNO"].FindControl("lblContCell");
                    Telerik.Web.UI.RadTextBox txtContCell = (Telerik.Web.UI.RadTextBox)ondataitembound["ECP_CELLNO"].FindControl("txtEditContCell");

                    System.Web.UI.WebControls.Label lblContAdd = (System.Web.UI.WebControls.Label)ondataitembound["ECP_ADDRESS"].FindControl("lblContAdd");
                    Telerik.Web.UI.RadTextBox txtContAdd = (Telerik.Web.UI.RadTextBox)ondataitembound["ECP_ADDRESS"].FindControl("txtEditContAdd");


                    System.Web.UI.WebControls.TextBox txtSecNo = (System.Web.UI.WebControls.TextBox)ondataitembound["ECP_SECONDARY_NO"].FindControl("txtEditSecondryNo");


                    System.Web.UI.WebControls.TextBox txtEditRelationShip = (System.Web.UI.WebControls.TextBox)ondataitembound["ECP_RELATIONSHIP"].FindControl("txtEditRelationShip");
                    // Everything from creating the business object to rebinding is inside this
                    // try. Conversion errors, business-layer exceptions and rebind errors all
                    // reach the same catch and are shown in lblMessage.
                    try
                    {
                        IBLEmployee objBLEmployee = SetupBLFactory.GetEmployee();
                        IEnvelope objValues = new Envelope();
                        EmployeeContactPersonSchema objsch = new EmployeeContactPersonSchema();
                        int ressult = 0;

                        // The employee ID is taken from the page-level lblEmp_Id, not from the
                        // grid row's data keys.
                        objsch.EmployeeID = lblEmp_Id.Text;
                        // Convert.ToInt32 throws FormatException when the label text is empty or
                        // not a whole number, and the catch below turns that into an error
                        // message.
                        objsch.SequenceNumber = Convert.ToInt32(lblContSeqNo.Text);
                        objsch.Name = txtContName.Text;
                        objsch.CellNumber = txtContCell.Text;
                        objsch.Address = txtContAdd.Text;
                        objsch.SecondryNo = txtSecNo.Text;
                        objsch.RelationShip = txtEditRelationShip.Text;
                        // SetMaster packs the schema into the envelope, which is the single
                        // argument EditContactPerson receives.
                        objValues.SetMaster(objsch);
                        // Only a return of exactly 1 counts as success. For any other value this
                        // branch changes no message, no icon and no script.
                        ressult = objBLEmployee.EditContactPerson(objValues);
                        if (ressult == 1)
                        {
                            // EmployeeContactPerson is called before RadGridCont.DataBind(), so
                            // whatever it prepares for the grid is in place when the rebind runs.
                            // The rebind also returns the row to its read-only controls.
                            this.EmployeeContactPerson(lblEmp_Id.Text);
                            RadGridCont.DataBind();
                            imgsuccess.Visible = true;
                            imgerror.Visible = false;
                            Utilities.SetMessage(lblMessage, "Record Updated Successfully", MessageType.Success);
                            System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Shows the error icon and hides the success icon, the reverse of the
                        // success path.
                        imgsuccess.Visible = false;
                        imgerror.Visible = true;
                        // GetExceptionMessage is given the raw exception text. When it returns
                        // null, the raw ex.Message is shown unchanged.
                        string exceptionMessage = Utilities.GetExceptionMessage(ex.Message);
                        if (exceptionMessage != null)
                            Utilities.SetMessage(lblMessage, exceptionMessage, MessageType.Error);
                        else
                            Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                        // The progress-hiding script is registered on the error path too, so the
                        // client indicator is dismissed whether the save succeeded or threw.
                        System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }

                #endregion

                #region DeleteCont
                else if (e.CommandName.Equals("DeleteCont"))
                {
                    // Deletes by key instead of reading editors. The employee ID and sequence
                    // number come from the grid's DataKeyValues at this item's ItemIndex, so
                    // EMP_ID and ECP_SEQUENCENO must be among the table view's DataKeyNames.
                    Telerik.Web.UI.GridDataItem dataBoundItem = (Telerik.Web.UI.GridDataItem)e.Item;
                    // These key lookups are above the try, so a missing key (a null value whose
                    // ToString throws) or a failed cast is not handled by the catch below.
                    string empid = dataBoundItem.OwnerTableView.DataKeyValues[dataBoundItem.ItemIndex]["EMP_ID"].ToString();
                    string seqno = dataBoundItem.OwnerTableView.DataKeyValues[dataBoundItem.ItemIndex]["ECP_SEQUENCENO"].ToString();
                    IBLEmployee objBLEmployee = SetupBLFactory.GetEmployee();
                    IEnvelope objValues = new Envelope();
                    EmployeeContactPersonSchema objsch = new EmployeeContactPersonSchema();
                    try
                    {
                        objsch.EmployeeID = empid;
                        // An empty key string leaves SequenceNumber at the schema's default value.
                        // Non-numeric text throws FormatException, which the catch reports.
                        if (seqno != string.Empty)
                            objsch.SequenceNumber = Convert.ToInt32(seqno);

                        objValues.SetMaster(objsch);
                        // RemoveContactPerson gets the envelope holding the row's key pair, and
                        // only a result of 1 refreshes the grid and reports success.
                        int ressult = objBLEmployee.RemoveContactPerson(objValues);
                        if (ressult == 1)
                        {
                            imgsuccess.Visible = true;
                            imgerror.Visible = false;
                            // The refresh reloads using lblEmp_Id.Text, not the empid read from
                            // the deleted row; the two are expected to name the same employee.
                            this.EmployeeContactPerson(lblEmp_Id.Text);
                            RadGridCont.DataBind();
                            Utilities.SetMessage(lblMessage, "Record Deleted Successfully", MessageType.Success);
                            System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Uses the same error handling as the update branch: the mapped message if
                        // GetExceptionMessage returns one, otherwise the raw exception text.
                        imgsuccess.Visible = false;
                        imgerror.Visible = true;
                        string exceptionMessage = Utilities.GetExceptionMessage(ex.Message);
                        if (exceptionMessage != null)
                            Utilities.SetMessage(lblMessage, exceptionMessage, MessageType.Error);
                        else
                            Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                        System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }

                #endregion

                #region AddNew
                else if (e.CommandName.Equals("AddNew"))
                {
                    // Inserts a new contact from the editors placed in the grid footer. The cast
                    // and the FindControl calls sit inside the try, so a mismatch there is
                    // reported as an error message.
                    try
                    {
                        IBLEmployee objBLEmployee = SetupBLFactory.GetEmployee();
                        IEnvelope objValues = new Envelope();
                        EmployeeContactPersonSchema objsch = new EmployeeContactPersonSchema();
                        int ressult = 0;
                        // The add controls live in the footer, so AddNew must be raised from the
                        // GridFooterItem. A command from any other item type fails this cast.
                        Telerik.Web.UI.GridFooterItem dataBoundItem = (Telerik.Web.UI.GridFooterItem)e.Item;
                        Telerik.Web.UI.RadTextBox txtAddContName = (Telerik.Web.UI.RadTextBox)dataBoundItem["ECP_NAME"].FindControl("txtAddContName");
                        Telerik.Web.UI.RadTextBox txtAddContCell = (Telerik.Web.UI.RadTextBox)dataBoundItem["ECP_CELLNO"].FindControl("txtAddContCell");
                        Telerik.Web.UI.RadTextBox txtAddContAdd = (Telerik.Web.UI.RadTextBox)dataBoundItem["ECP_ADDRESS"].FindControl("txtAddContAdd");
                        System.Web.UI.WebControls.TextBox txtAddSecondryNo = (System.Web.UI.WebControls.TextBox)dataBoundItem["ECP_SECONDARY_NO"].FindControl("txtAddSecondryNo");
                        // The relationship editor in the footer has the ID "txtAddRelation", which
                        // differs from the pattern the other add controls follow.
                        System.Web.UI.WebControls.TextBox txtAddRelationShip = (System.Web.UI.WebControls.TextBox)dataBoundItem["ECP_RELATIONSHIP"].FindControl("txtAddRelation");
                        objsch.EmployeeID = lblEmp_Id.Text;
                        // The new sequence number is requested from the business layer for this
                        // employee before the insert. Two adds for the same employee that
                        // interleave between this call and InsertContactPerson can receive the
                        // same number.
                        objsch.SequenceNumber = objBLEmployee.GetNextEmployeeContactPersonId(lblEmp_Id.Text);
                        objsch.Name = txtAddContName.Text;
                        objsch.CellNumber = txtAddContCell.Text;
                        objsch.Address = txtAddContAdd.Text;
                        objsch.SecondryNo = txtAddSecondryNo.Text;
                        objsch.RelationShip = txtAddRelationShip.Text;
                        objValues.SetMaster(objsch);
                        // InsertContactPerson is handed the envelope, and as with the other
                        // branches only a result of 1 is taken as success.
                        ressult = objBLEmployee.InsertContactPerson(objValues);
                        if (ressult == 1)
                        {
                            // The reload and rebind also re-create the footer, so the add boxes
                            // come back filled however the markup fills them.
                            this.EmployeeContactPerson(lblEmp_Id.Text);
                            RadGridCont.DataBind();
                            imgsuccess.Visible = true;
                            imgerror.Visible = false;
                            Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Success);
                            System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);
                        }
                    }
                    catch (Exception ex)
                    {
                        imgsuccess.Visible = false;
                        imgerror.Visible = true;
                        string exceptionMessage = Utilities.GetExceptionMessage(ex.Message);
                        if (exceptionMessage != null)
                            Utilities.SetMessage(lblMessage, exceptionMessage, MessageType.Error);
                        else
                            Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                        System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }

                #endregion
            }
        }
        #endregion

        #endregion

         #region DLDetails

        

        #region RadGridDriv_ItemDataBound

        /// <summary>
        /// Prepares each RadGridDriv item as it binds. Data rows that are not in edit mode get the
        /// edit country combo filled and preselected, the licence type combo set, and the issue and
        /// expiry date pickers loaded from hidden labels. The footer gets the add country combo
        /// filled without a preselection.
        /// </summary>
        protected void RadGridDriv_ItemDataBound(object sender, GridItemEventArgs e)
        {
            // The branch runs for every data row that is not in edit mode, so the edit controls of
            // every row are prepared in advance for the inline editing used by this grid.
            if (e.Item is Telerik.Web.UI.GridDataItem && !e.Item.IsInEditMode)
            {
                // Active countries are fetched again for every row. With 10 data rows plus the
                // footer, GetAll(RecordStatus.Active) is called 11 times in one bind.
                IBLOperations objCountryBL = SetupBLFactory.GetCountry();
                System.Data.DataSet ds = (System.Data.DataSet)objCountryBL.GetAll(RecordStatus.Active).GetMaster();
                // When no active countries come back, the combo is left completely empty, without
                // even the "Please Select" entry, and no country is preselected.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // The placeholder item uses the value "0", and the selection loop below skips
                    // that value so the placeholder can never match a row's country.
                    Telerik.Web.UI.RadComboBoxItem rdcombo = new Telerik.Web.UI.RadComboBoxItem();
                    rdcombo.Value = "0";
                    rdcombo.Text = "Please Select";

                    Telerik.Web.UI.GridDataItem dataBoundItem = (Telerik.Web.UI.GridDataItem)e.Item;
                    Telerik.Web.UI.RadComboBox ddlEditCountry = (Telerik.Web.UI.RadComboBox)dataBoundItem["CON_TITLE"].FindControl("ddlEditCountry");
                    // Only the country combo is checked for null. The DL type combo, the labels
                    // and the date pickers below are used without a check.
                    if (ddlEditCountry != null)
                    {
                        ddlEditCountry.Items.Add(rdcombo);
                        foreach (System.Data.DataRow dr in ds.Tables[0].Rows)
                        {
                            Telerik.Web.UI.RadComboBoxItem radcombo = new Telerik.Web.UI.RadComboBoxItem();
                            radcombo.Value = dr["CON_ID"].ToString();
                            radcombo.Text = dr["CON_TITLE"].ToString();
                            ddlEditCountry.Items.Add(radcombo);
                        }

                        // The row's saved country comes from the data key CON_ID, so CON_ID must
                        // be listed in the table view's DataKeyNames or this lookup fails.
                        string countryId = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["CON_ID"].ToString();

                        // Selects the first item whose value, up to its first comma, equals the
                        // row's CON_ID. For a value of "12" the split leaves "12", so the
                        // comparison is a plain string match. The loop stops at the first match,
                        // and when nothing matches no item is marked selected.
                        foreach (Telerik.Web.UI.RadComboBoxItem ra in ddlEditCountry.Items)
                        {
                            if (ra.Value != "0")
                            {
                                if (ra.Value.Split(',')[0].Equals(countryId))
                                {
                                    ra.Selected = true;
                                    break;
                                }
                            }
                        }
                    }

                

                }

                //For DL
                Telerik.Web.UI.GridDataItem dataBoundItem1 = (Telerik.Web.UI.GridDataItem)e.Item;
                // Maps the label text to a fixed item position: "HTV" selects index 1, "LTV"
                // selects index 2, and any other text, including empty, selects index 0. This
                // depends on the order of the combo's items in the markup and on at least three
                // being present.
                Telerik.Web.UI.RadComboBox ddlEditDLType = (Telerik.Web.UI.RadComboBox)dataBoundItem1["EDL_TYPE"].FindControl("ddlEditDLType");
                System.Web.UI.WebControls.Label lblType = (System.Web.UI.WebControls.Label)dataBoundItem1["EDL_TYPE"].FindControl("lblDLType");
                if (lblType.Text.Equals("HTV"))
                    ddlEditDLType.SelectedIndex = 1;
                else if (lblType.Text.Equals("LTV"))
                    ddlEditDLType.SelectedIndex = 2;
                else
                    ddlEditDLType.SelectedIndex = 0;
                
                // The hidden label carries the issue date as text, which Convert.ToDateTime parses
                // with the current culture. An empty label leaves the picker with no date, and
                // unparsable text throws FormatException out of the data-bound event.
                System.Web.UI.WebControls.Label hDrivIssueDate = (System.Web.UI.WebControls.Label)dataBoundItem1["EDL_ISSUEDATE"].FindControl("hDrivIssueDate");
                Telerik.Web.UI.RadDatePicker txtIssueDateEdit = (Telerik.Web.UI.RadDatePicker)dataBoundItem1["EDL_ISSUEDATE"].FindControl("txtIssueDateEdit");
                if (hDrivIssueDate.Text != string.Empty)
                    txtIssueDateEdit.SelectedDate = Convert.ToDateTime(hDrivIssueDate.Text);

                System.Web.UI.WebControls.Label hDrivExpiryDate = (System.Web.UI.WebControls.Label)dataBoundItem1["EDL_EXPIRYDATE"].FindControl("hDrivExpiryDate");
                Telerik.Web.UI.RadDatePicker txtExpiryDateEdit = (Telerik.Web.UI.RadDatePicker)dataBoundItem1["EDL_EXPIRYDATE"].FindControl("txtExpiryDateEdit");
                // Loads the expiry date the same way as the issue date. If Text were null, the
                // first test would pass and the second would fail, so the picker would still be
                // skipped.
                if (hDrivExpiryDate.Text != string.Empty && hDrivExpiryDate.Text!=null) 
                txtExpiryDateEdit.SelectedDate = Convert.ToDateTime(hDrivExpiryDate.Text);
                
            }

            // The footer item gets only the add country list, without a preselection and without
            // the DL type or date handling applied to data rows.
            if (e.Item is Telerik.Web.UI.GridFooterItem && !e.Item.IsInEditMode)
            {
                IBLOperations objCountryBL = SetupBLFactory.GetCountry();
                // This is one more country fetch for the same bind, separate from the per-row
                // fetches above.
                System.Data.DataSet ds =(System.Data.DataSet)( objCountryBL.GetAll(RecordStatus.Active).GetMaster());
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // Uses the same "0"/"Please Select" placeholder as the row combos, and adds it
                    // only when at least one active country exists.
                    Telerik.Web.UI.RadComboBoxItem rdcombo = new Telerik.Web.UI.RadComboBoxItem();
                    rdcombo.Value = "0";
                    rdcombo.Text = "Please Select";


                    Telerik.Web.UI.GridFooterItem dataBoundItem = (Telerik.Web.UI.GridFooterItem)e.Item;
                    // If the footer has no ddlAddCountry, the fetched country list is simply not
                    // used.
                    Telerik.Web.UI.RadComboBox ddlAddCountry = (Telerik.Web.UI.RadComboBox)dataBoundItem["CON_TITLE"].FindControl("ddlAddCountry");
                    if (ddlAddCountry != null)
                    {
                        ddlAddCountry.Items.Add(rdcombo);
                        foreach (System.Data.DataRow dr in ds.Tables[0].Rows)
                        {
                            Telerik.Web.UI.RadComboBoxItem radcombo = new Telerik.Web.UI.RadComboBoxItem();
                            radcombo.Value = dr["CON_ID"].ToString();
                            radcombo.Text = dr["CON_TITLE"].ToString();
                            ddlAddCountry.Items.Add(radcombo);
                        }
                    }
                }
            }
        }
        #endregion
        #endregion
    }
}
