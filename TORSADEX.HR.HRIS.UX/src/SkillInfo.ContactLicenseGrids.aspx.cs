/*
 * Server-side event handlers for two Telerik grids on the employee skill page: one for an
 * employee's contact persons and one for driving licences. The contact grid handles edit and
 * cancel by showing or hiding the row's labels and textboxes, and handles update, delete and add
 * by filling an EmployeeContactPersonSchema, wrapping it in an Envelope and passing it to the
 * employee business object from SetupBLFactory. After a write returns 1 it reloads the contacts
 * for the employee in lblEmp_Id, rebinds RadGridCont and shows a success message; an exception
 * shows an error message instead. The licence grid's ItemDataBound fills country combos from the
 * active country list and copies each row's stored type and dates into its edit controls.
 */
#region DIRECTIVES
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using System.Data;
using Telerik.Web.UI;
using CrystalDecisions.Web;
using CrystalDecisions.CrystalReports.Engine;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.TND.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.TND.CORE;
#endregion

namespace TORSADEX.HR.HRIS.UX
{
    public partial class SkillInfo : BaseClass
    {

        #region ContactPerson Event

        /// <summary>
        /// Dispatches on e.CommandName, which comes from the command buttons in RadGridCont rows
        /// and its footer. The EditCont test stands alone, while CancelCont starts an if/else-if
        /// chain with UpdateCont, DeleteCont and AddNew, so each command runs at most one branch.
        /// Unknown command names fall through and do nothing.
        /// </summary>
        protected void RadGridCont_ItemCommand(object source, GridCommandEventArgs e)
        {
            #region Cont
            // Inline editing is done by toggling control visibility in the same row, not with the
            // grid's own edit mode, so e.Item stays a GridDataItem. Each textbox is already in the
            // row and simply becomes visible with whatever text it holds.
            if (e.CommandName.Equals("EditCont"))
            {
                GridDataItem editItem = (GridDataItem)(object)e.Item;
                ImageButton lnkUpdateCont = (ImageButton)(object)editItem["Action"].FindControl("lnkUpdateCont");
                ImageButton lnkCancelCont = (ImageButton)(object)editItem["Action"].FindControl("lnkCancelCont");
                ImageButton lnkEditCont = (ImageButton)(object)editItem["Action"].FindControl("lnkEditCont");
                ImageButton lnkDeleteCont = (ImageButton)(object)editItem["Action"].FindControl("lnkDeleteCont");
                Label lblContSeqNo = (Label)(object)editItem["ECP_SEQUENCENO"].FindControl("lblContSeqNo");
                Label lblContName = (Label)(object)editItem["ECP_NAME"].FindControl("lblContName");
                RadTextBox txtEditContName = (RadTextBox)(object)editItem["ECP_NAME"].FindControl("txtEditContName");
                Label lblContCell = (Label)(object)editItem["ECP_CELLNO"].FindControl("lblContCell");
                RadTextBox txtEditContCell = (RadTextBox)(object)editItem["ECP_CELLNO"].FindControl("txtEditContCell");
                Label lblContAdd = (Label)(object)editItem["ECP_ADDRESS"].FindControl("lblContAdd");
                RadTextBox txtEditContAdd = (RadTextBox)(object)editItem["ECP_ADDRESS"].FindControl("txtEditContAdd");
                TextBox txtEditSecondryNo = (TextBox)(object)editItem["ECP_SECONDARY_NO"].FindControl("txtEditSecondryNo");
                Label lblSecondryNo = (Label)(object)editItem["ECP_SECONDARY_NO"].FindControl("lblSecondryNo");
                TextBox txtEditRelationShip = (TextBox)(object)editItem["ECP_RELATIONSHIP"].FindControl("txtEditRelationShip");
                Label lblRelationShip = (Label)(object)editItem["ECP_RELATIONSHIP"].FindControl("lblRelationShip");
                
                // Edit and Delete are hidden while Update and Cancel are shown, so a row in edit
                // state only offers save or discard.
                lnkEditCont.Visible = false;
                lnkDeleteCont.Visible = false;

                lblContName.Visible = false;
                lblContCell.Visible = false;
                lblContAdd.Visible = false;
                lblRelationShip.Visible = false;
                lblSecondryNo.Visible = false;

                lnkUpdateCont.Visible = true;
                lnkCancelCont.Visible = true;

                txtEditContCell.Visible = true;
                txtEditContName.Visible = true;
                txtEditContAdd.Visible = true;
                txtEditRelationShip.Visible = true;
                txtEditSecondryNo.Visible = true;                
                                
                // Every branch registers the same client call $.hideprogress() under the key
                // closeRemoveToolTip. A block with an already registered key and type is skipped
                // by ScriptManager, so it runs at most once per response.
                ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);

            }
            #endregion
            #region Cancel Cont
            // Cancel is the mirror of EditCont: it restores the labels and action buttons and
            // hides the editors. No data is saved, and the labels keep their bound values.
            if (e.CommandName.Equals("CancelCont"))
            {
                GridDataItem editItem = (GridDataItem)(object)e.Item;
                ImageButton lnkUpdateCont = (ImageButton)(object)editItem["Action"].FindControl("lnkUpdateCont");
                ImageButton lnkCancelCont = (ImageButton)(object)editItem["Action"].FindControl("lnkCancelCont");
                ImageButton lnkEditCont = (ImageButton)(object)editItem["Action"].FindControl("lnkEditCont");
                ImageButton lnkDeleteCont = (ImageButton)(object)editItem["Action"].FindControl("lnkDeleteCont");
                Label lblContSeqNo = (Label)(object)editItem["ECP_SEQUENCENO"].FindControl("lblContSeqNo");
                Label lblContName = (Label)(object)editItem["ECP_NAME"].FindControl("lblContName");
                RadTextBox txtEditContName = (RadTextBox)(object)editItem["ECP_NAME"].FindControl("txtEditContName");
                Label lblContCell = (Label)(object)editItem["ECP_CELLNO"].FindControl("lblContCell");
                RadTextBox txtEditContCell = (RadTextBox)(object)editItem["ECP_CELLNO"].FindControl("txtEditContCell");
                Label lblContAdd = (Label)(object)editItem["ECP_ADDRESS"].FindControl("lblContAdd");
                RadTextBox txtEditContAdd = (RadTextBox)(object)editItem["ECP_ADDRESS"].FindControl("txtEditContAdd");
                TextBox txtEditSecondryNo = (TextBox)(object)editItem["ECP_SECONDARY_NO"].FindControl("txtEditSecondryNo");
                Label lblSecondryNo = (Label)(object)editItem["ECP_SECONDARY_NO"].FindControl("lblSecondryNo");
                TextBox txtEditRelationShip = (TextBox)(object)editItem["ECP_RELATIONSHIP"].FindControl("txtEditRelationShip");
                Label lblRelationShip = (Label)(object)editItem["ECP_RELATIONSHIP"].FindControl("lblRelationShip");
                
                lnkEditCont.Visible = true;
                lnkDeleteCont.Visible = true;
                lblContName.Visible = true;
                lblContCell.Visible = true;
                lblContAdd.Visible = true;
                lblSecondryNo.Visible = true;
                lblRelationShip.Visible = true;
                
                lnkUpdateCont.Visible = false;
                lnkCancelCont.Visible = false;
                txtEditContName.Visible = false;
                txtEditContCell.Visible = false;
                txtEditContAdd.Visible = false;
                txtEditSecondryNo.Visible = false;
                txtEditRelationShip.Visible = false;
                ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);

            }
            #endregion

            #region Update Cont
            else if (e.CommandName.Equals("UpdateCont"))
            {
                // Values are read from the edit textboxes of the clicked row. The sequence number
                // comes from the row's label, and together with lblEmp_Id it identifies which
                // contact record is changed.
                GridDataItem editItem = (GridDataItem)(object)e.Item;
                Label lblContSeqNo = (Label)(object)editItem["ECP_SEQUENCENO"].FindControl("lblContSeqNo");
                Label lblContName = (Label)(object)editItem["ECP_NAME"].FindControl("lblContName");
                RadTextBox txtEditContName = (RadTextBox)(object)editItem["ECP_NAME"].FindControl("txtEditContName");
                Label lblContCell = (Label)(object)editItem["ECP_CELLNO"].FindControl("lblContCell");
                RadTextBox txtEditContCell = (RadTextBox)(object)editItem["ECP_CELLNO"].FindControl("txtEditContCell");
                Label lblContAdd = (Label)(object)editItem["ECP_ADDRESS"].FindControl("lblContAdd");
                RadTextBox txtEditContAdd = (RadTextBox)(object)editItem["ECP_ADDRESS"].FindControl("txtEditContAdd");
                TextBox txtEditSecondryNo = (TextBox)(object)editItem["ECP_SECONDARY_NO"].FindControl("txtEditSecondryNo");
                TextBox txtEditRelationShip = (TextBox)(object)editItem["ECP_RELATIONSHIP"].FindControl("txtEditRelationShip");

                try
                {
                    IBLEmployee cont = SetupBLFactory.GetEmployee();
                    IEnvelope objCont = new Envelope();

                    EmployeeContactPersonSchema sc = new EmployeeContactPersonSchema();
                    int result = 0;
                    sc.EmployeeID = lblEmp_Id.Text;
                    // Convert.ToInt32 throws a FormatException if the label is empty or not
                    // numeric. The catch below turns that into an error message, and
                    // EditContactPerson is never called.
                    sc.SequenceNumber = Convert.ToInt32(lblContSeqNo.Text);
                    sc.Name = txtEditContName.Text;
                    sc.CellNumber = txtEditContCell.Text;
                    sc.Address = txtEditContAdd.Text;
                    sc.SecondryNo = txtEditSecondryNo.Text;
                    sc.RelationShip = txtEditRelationShip.Text;

                    // The schema is set as the envelope's master object, and that envelope is the
                    // only argument the business call receives.
                    objCont.SetMaster(sc);

                    // Only a result of exactly 1 counts as success. Any other value leaves the
                    // grid, the images and lblMessage as they were, and no hideprogress script is
                    // registered on that path.
                    result = cont.EditContactPerson(objCont);
                    if (result == 1)
                    {
                        #region Cont Update
                        // Reloads contacts for the current employee before DataBind, in that
                        // order, so the rebind picks up what that call prepares. The row then
                        // appears with its labels again, not in edit state.
                        EmployeeContactPerson(lblEmp_Id.Text); 
                        RadGridCont.DataBind();
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        Utilities.SetMessage(lblMessage, "Record Updated Successfully", MessageType.Success);
                        ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                        #endregion
                    }

                }
                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;

                    // Utilities.GetExceptionMessage is given the raw exception text. When it
                    // returns null, the raw ex.Message is shown as is.
                    string msg = Utilities.GetExceptionMessage(ex.Message);
                    if (msg != null)
                        Utilities.SetMessage(lblMessage, msg, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                    ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);

                }


            }
            #endregion
            #region Delete Cont
            else if (e.CommandName.Equals("DeleteCont"))
            {
                // Delete reads its keys from the grid's DataKeyValues rather than from row labels,
                // so EMP_ID and ECP_SEQUENCENO must both be listed as data keys of the table view.
                // These lookups run before the try block, so a missing key raises its exception
                // outside the handler's message logic.
                GridDataItem item = (GridDataItem)(object)e.Item;
                string _empId = item.OwnerTableView.DataKeyValues[item.ItemIndex]["EMP_ID"].ToString();
                string _seqno = item.OwnerTableView.DataKeyValues[item.ItemIndex]["ECP_SEQUENCENO"].ToString();

                IBLEmployee cont = SetupBLFactory.GetEmployee();
                IEnvelope objCont = new Envelope();

                EmployeeContactPersonSchema sc = new EmployeeContactPersonSchema();
                try
                {
                    sc.EmployeeID = _empId;
                    // An empty sequence key leaves SequenceNumber at whatever value the schema
                    // sets by default, and the record is still sent to RemoveContactPerson.
                    if (_seqno != string.Empty)
                        sc.SequenceNumber = Convert.ToInt32(_seqno);
                    objCont.SetMaster(sc);

                    int result = 0;
                    result = cont.RemoveContactPerson(objCont);
                    if (result == 1)
                    {
                        #region Cont Delete
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        // The key from the row supplies the employee for removal, but the refresh
                        // uses lblEmp_Id.Text, as the other branches do.
                        EmployeeContactPerson(lblEmp_Id.Text);
                        RadGridCont.DataBind();
                        Utilities.SetMessage(lblMessage, "Record Deleted Successfully", MessageType.Success);
                        ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);

                        #endregion
                    }

                }
                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;

                    string msg = Utilities.GetExceptionMessage(ex.Message);
                    if (msg != null)
                        Utilities.SetMessage(lblMessage, msg, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                    ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }
            #endregion
            #region Save Cont
            else if (e.CommandName.Equals("AddNew"))
            {
                try
                {
                    IBLEmployee cont = SetupBLFactory.GetEmployee();
                    IEnvelope objCont = new Envelope();

                    EmployeeContactPersonSchema sc = new EmployeeContactPersonSchema();
                    int result = 0;

                    GridFooterItem _item = (GridFooterItem)(object)e.Item;
                    RadTextBox txtAddContName = (RadTextBox)(object)_item["ECP_NAME"].FindControl("txtAddContName");
                    RadTextBox txtAddContCell = (RadTextBox)(object)_item["ECP_CELLNO"].FindControl("txtAddContCell");
                    RadTextBox txtAddContAdd = (RadTextBox)(object)_item["ECP_ADDRESS"].FindControl("txtAddContAdd");
                    TextBox txtAddSecondryNo = (TextBox)(object)_item["ECP_SECONDARY_NO"].FindControl("txtAddSecondryNo");
                    TextBox txtAddRelation = (TextBox)(object)_item["ECP_RELATIONSHIP"].FindControl("txtAddRelation");

                    sc.EmployeeID = lblEmp_Id.Text;
                    // The new sequence number is fetched from the business layer for this employee
                    // just before the insert, rather than computed from the rows on screen.
                    sc.SequenceNumber = cont.GetNextEmployeeContactPersonId (lblEmp_Id.Text);
                    sc.Name = txtAddContName.Text;
                    sc.CellNumber = txtAddContCell.Text;
                    sc.Address = txtAddContAdd.Text;
                    sc.SecondryNo = txtAddSecondryNo.Text;
                    sc.RelationShip = txtAddRelation.Text;
                    objCont.SetMaster(sc);

                    // A result of 1 refreshes the grid and shows "Record Saved Successfully". On
                    // that path the add textboxes are left untouched by this code.
                    result = cont.InsertContactPerson(objCont);
                    if (result == 1)
                    {
                        EmployeeContactPerson(lblEmp_Id.Text);
                        RadGridCont.DataBind();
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

                    string msg = Utilities.GetExceptionMessage(ex.Message);
                    if (msg != null)
                        Utilities.SetMessage(lblMessage, msg, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }
            #endregion

        }

        #endregion

        #region Driv Event

        /// <summary>
        /// Runs for each item as RadGridDriv binds. Data rows that are not in edit mode get their
        /// inline edit controls prepared, and the footer gets its add country combo filled.
        /// </summary>
        protected void RadGridDriv_ItemDataBound(object sender, GridItemEventArgs e)
        {
            if (e.Item is GridDataItem && !e.Item.IsInEditMode)
            {
                #region Driv
                // The active country list is fetched again for each data row bound, because this
                // block runs once per item.
                IBLOperations op = SetupBLFactory.GetCountry();
                DataSet ds = (DataSet)(object)op.GetAll(RecordStatus.Active).GetMaster();
                // "Please Select" with value "0" is added only when at least one active country
                // exists. With none, the combo is left with no items and nothing is selected.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem item = new RadComboBoxItem();
                    item.Value = "0";
                    item.Text = "Please Select";

                    GridDataItem editItem = (GridDataItem)(object)e.Item;
                    // The combo is looked up in the CON_TITLE cell and may be absent, hence the
                    // null check. All the country filling and selection is skipped in that case.
                    RadComboBox ddlEditCountry = (RadComboBox)(object)editItem["CON_TITLE"].FindControl("ddlEditCountry");
                    if (ddlEditCountry != null)
                    {
                        ddlEditCountry.Items.Add(item);
                        foreach (DataRow dRow in ds.Tables[0].Rows)
                        {
                            RadComboBoxItem li = new RadComboBoxItem();
                            li.Value = dRow["CON_ID"].ToString();
                            li.Text = dRow["CON_TITLE"].ToString();
                            ddlEditCountry.Items.Add(li);
                        }

                        // The row's CON_ID data key gives the country to preselect. For example, a
                        // key of "7" selects the item whose value is "7".
                        string _valueTobeSelected = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["CON_ID"].ToString();
                        foreach (RadComboBoxItem li in ddlEditCountry.Items)
                        {
                            // The placeholder is skipped so that a key of "0" never selects
                            // "Please Select".
                            if (li.Value == "0")
                                continue;

                            // Only the text before the first comma of an item value is compared. A
                            // value without a comma, such as "7", is compared whole.
                            string _tempval = li.Value.Split(',')[0];
                            if (_tempval.Equals(_valueTobeSelected))
                            {
                                // Selection stops at the first match, so if two items share a
                                // leading value, the earlier one wins.
                                li.Selected = true;
                                break;
                            }
                        }
                    }
                }

                #endregion
                #region Driv
                GridDataItem editItemDriv = (GridDataItem)(object)e.Item;
                RadComboBox ddlEditDLType = (RadComboBox)(object)editItemDriv["EDL_TYPE"].FindControl("ddlEditDLType");
                Label lblDLType = (Label)(object)editItemDriv["EDL_TYPE"].FindControl("lblDLType");
                // The licence type is chosen by position in the combo: HTV selects index 1, LTV
                // index 2, and anything else index 0. The combo's item order must therefore match
                // this mapping.
                if (lblDLType.Text.Equals("HTV"))
                    ddlEditDLType.SelectedIndex = 1;
                else if (lblDLType.Text.Equals("LTV"))
                    ddlEditDLType.SelectedIndex = 2;
                else
                    ddlEditDLType.SelectedIndex = 0;

                // The issue date is carried in a label in the row. An empty label leaves the date
                // picker with no date selected.
                Label hDrivIssueDate = (Label)(object)editItemDriv["EDL_ISSUEDATE"].FindControl("hDrivIssueDate");
                RadDatePicker txtIssueDateEdit = (RadDatePicker)(object)editItemDriv["EDL_ISSUEDATE"].FindControl("txtIssueDateEdit");
                // Convert.ToDateTime parses with the server's current culture, so the label text
                // must be in a format that culture accepts, or a FormatException ends data
                // binding.
                if (hDrivIssueDate.Text != string.Empty)
                    txtIssueDateEdit.SelectedDate = Convert.ToDateTime(hDrivIssueDate.Text);

                Label hDrivExpiryDate = (Label)(object)editItemDriv["EDL_EXPIRYDATE"].FindControl("hDrivExpiryDate");
                RadDatePicker txtExpiryDateEdit = (RadDatePicker)(object)editItemDriv["EDL_EXPIRYDATE"].FindControl("txtExpiryDateEdit");
                // The expiry date follows the same rule as the issue date: a non-empty label is
                // parsed into the picker, and an empty one leaves it blank.
                if (hDrivExpiryDate.Text != string.Empty && hDrivExpiryDate.Text != null)
                    txtExpiryDateEdit.SelectedDate = Convert.ToDateTime(hDrivExpiryDate.Text);
                #endregion

            }

            // A footer item is never in edit mode, so the second condition is always true here.
            // Only the add combo is filled, with no item preselected, so "Please Select" shows
            // first.
            if (e.Item is GridFooterItem && !e.Item.IsInEditMode)
            {
                #region Driv
                IBLOperations op = SetupBLFactory.GetCountry();
                DataSet ds = (DataSet)(object)op.GetAll(RecordStatus.Active).GetMaster();
                if (ds.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem item = new RadComboBoxItem();
                    item.Value = "0";
                    item.Text = "Please Select";

                    GridFooterItem footerItem = (GridFooterItem)(object)e.Item;
                    // The add combo sits in the footer's CON_TITLE cell. If it is not found, the
                    // list is fetched but not used.
                    RadComboBox ddlAddCountry = (RadComboBox)(object)footerItem["CON_TITLE"].FindControl("ddlAddCountry");
                    if (ddlAddCountry != null)
                    {
                        ddlAddCountry.Items.Add(item);
                        foreach (DataRow dRow in ds.Tables[0].Rows)
                        {
                            RadComboBoxItem li = new RadComboBoxItem();
                            // Each item's value is the country ID and its text is CON_TITLE, the
                            // same as the edit combo, so the saved value can later be matched by
                            // the preselect loop for data rows.
                            li.Value = dRow["CON_ID"].ToString();
                            li.Text = dRow["CON_TITLE"].ToString();
                            ddlAddCountry.Items.Add(li);
                        }
                    }
                }
                #endregion
            }
        }

        #endregion

       

    }

}
