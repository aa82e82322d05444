/*
 * Code-behind for the HealthHistory page that drives two Telerik grids: a contact-person grid
 * whose row commands edit, cancel, update, delete and add records, and a driving-licence grid
 * whose rows are filled with country, licence type and date values as they bind. The
 * contact-person handler swaps label and textbox visibility inside a row for edit and cancel. For
 * update, delete and add it builds an EmployeeContactPersonSchema, wraps it in an Envelope and
 * passes it to the employee business object, and on a status of 1 it reloads and rebinds the grid.
 * Every branch reports through the shared lblMessage, imgsuccess and imgerror controls and
 * registers the same "$.hideprogress();" client script.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC;
using Telerik.Web.UI;

/// <summary>
/// This is the codebehind of the HealthHistory UX page.
/// </summary>
/// <seealso cref="TORSADEX.HR.HRIS.UX.BaseClass" />
/// <remarks>
/// Functionality : This page is used to perform required operation to manage creation or update
/// of employee contact persons and employee driving licences.
/// </remarks>
namespace TORSADEX.HR.HRIS.UX
{
    /// <summary>
    /// HealthHistory class.
    /// </summary>
    /// <remarks>This class describes all the properties and methods that are used for performing
    /// various form actions of this page.</remarks>
    public partial class HealthHistory : BaseClass
    {
        /// <summary>
        /// Dispatches on the case-sensitive CommandName, so a command name not listed here is
        /// ignored. Each branch finds its controls by the grid column's unique name (such as
        /// "ECP_NAME") and then by control ID, so both must match the markup template or the cast
        /// or later use fails.
        /// </summary>
        protected void RadGridCont_ItemCommand(object source, GridCommandEventArgs e)
        {
            if (e.CommandName.Equals("EditCont"))
            {
                // EditCont only changes visibility. Nothing is read from or saved to the business
                // layer, and the row stays a display item in which the editors are shown in place
                // of the labels.
                GridDataItem item = (GridDataItem)e.Item;
                ImageButton lnkUpdate = (ImageButton)item["Action"].FindControl("lnkUpdateCont");
                ImageButton lnkCancel = (ImageButton)item["Action"].FindControl("lnkCancelCont");

                ImageButton lnkEdit = (ImageButton)item["Action"].FindControl("lnkEditCont");
                ImageButton lnkDelete = (ImageButton)item["Action"].FindControl("lnkDeleteCont");


                Label lblSeqNumber = (Label)item["ECP_SEQUENCENO"].FindControl("lblContSeqNo");
                Label lblName = (Label)item["ECP_NAME"].FindControl("lblContName");
                RadTextBox txtEditCountryName = (RadTextBox)item["ECP_NAME"].FindControl("txtEditContName");

                Label lblCell = (Label)item["ECP_CELLNO"].FindControl("lblContCell");
                RadTextBox txtEditCellNumber = (RadTextBox)item["ECP_CELLNO"].FindControl("txtEditContCell");

                Label lblAddress = (Label)item["ECP_ADDRESS"].FindControl("lblContAdd");
                RadTextBox txtEditAddress = (RadTextBox)item["ECP_ADDRESS"].FindControl("txtEditContAdd");

                System.Web.UI.WebControls.TextBox txtEditDescription = (System.Web.UI.WebControls.TextBox)item["ECP_SECONDARY_NO"].FindControl("txtEditSecondryNo");
                Label lblDescription = (Label)item["ECP_SECONDARY_NO"].FindControl("lblSecondryNo");
                System.Web.UI.WebControls.TextBox txtEditrelation = (System.Web.UI.WebControls.TextBox)item["ECP_RELATIONSHIP"].FindControl("txtEditRelationShip");
                Label lblrelation = (Label)item["ECP_RELATIONSHIP"].FindControl("lblRelationShip");
                // Hides the Edit and Delete buttons and the read-only labels, then shows Update,
                // Cancel and the editors. This is the exact inverse of the CancelCont branch, so a
                // control added to one branch must be added to the other.
                lnkEdit.Visible = false;
                lnkDelete.Visible = false;
                lblName.Visible = false;
                lblCell.Visible = false;
                lblAddress.Visible = false;
                lblrelation.Visible = false;
                lblDescription.Visible = false;
                lnkUpdate.Visible = true;
                lnkCancel.Visible = true;
                txtEditCountryName.Visible = true;
                txtEditCellNumber.Visible = true;
                txtEditAddress.Visible = true;
                txtEditrelation.Visible = true;
                txtEditDescription.Visible = true;
                // Uses the same script key, "closeRemoveToolTip", as every other branch, so within
                // a single request the progress overlay is dismissed by a single registered block.
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
            else if (e.CommandName.Equals("CancelCont"))
            {
                // CancelCont restores the display state set before EditCont. It does not reset the
                // editor text or call the business layer.
                GridDataItem item = (GridDataItem)e.Item;
                ImageButton lnkUpdate = (ImageButton)item["Action"].FindControl("lnkUpdateCont");
                ImageButton lnkCancel = (ImageButton)item["Action"].FindControl("lnkCancelCont");

                ImageButton lnkEdit = (ImageButton)item["Action"].FindControl("lnkEditCont");
                ImageButton lnkDelete = (ImageButton)item["Action"].FindControl("lnkDeleteCont");

                Label lblSeqNumber = (Label)item["ECP_SEQUENCENO"].FindControl("lblContSeqNo");
                Label lblName = (Label)item["ECP_NAME"].FindControl("lblContName");
                RadTextBox txtEditCountryName = (RadTextBox)item["ECP_NAME"].FindControl("txtEditContName");

                Label lblCell = (Label)item["ECP_CELLNO"].FindControl("lblContCell");
                RadTextBox txtEditCellNumber = (RadTextBox)item["ECP_CELLNO"].FindControl("txtEditContCell");

                Label lblAddress = (Label)item["ECP_ADDRESS"].FindControl("lblContAdd");
                RadTextBox txtEditAddress = (RadTextBox)item["ECP_ADDRESS"].FindControl("txtEditContAdd");
                System.Web.UI.WebControls.TextBox txtEditDescription = (System.Web.UI.WebControls.TextBox)item["ECP_SECONDARY_NO"].FindControl("txtEditSecondryNo");
                Label lblDescription = (Label)item["ECP_SECONDARY_NO"].FindControl("lblSecondryNo");
                System.Web.UI.WebControls.TextBox txtEditrelation = (System.Web.UI.WebControls.TextBox)item["ECP_RELATIONSHIP"].FindControl("txtEditRelationShip");
                Label lblrelation = (Label)item["ECP_RELATIONSHIP"].FindControl("lblRelationShip");
                lnkEdit.Visible = true;
                lnkDelete.Visible = true;
                lblName.Visible = true;
                lblCell.Visible = true;
                lblAddress.Visible = true;
                lblDescription.Visible = true;
                lblrelation.Visible = true;
                lnkUpdate.Visible = false;
                lnkCancel.Visible = false;
                txtEditCountryName.Visible = false;
                txtEditCellNumber.Visible = false;
                txtEditAddress.Visible = false;
                txtEditDescription.Visible = false;
                txtEditrelation.Visible = false;
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }

          else if (e.CommandName.Equals("UpdateCont"))
            {
                // UpdateCont takes the sequence number from the row's lblContSeqNo label and the
                // new values from the row's editors. The employee ID comes from the page-level
                // lblEmp_Id rather than from the row.
                GridDataItem item = (GridDataItem)e.Item;
                Label lblSeqNo = (Label)item["ECP_SEQUENCENO"].FindControl("lblContSeqNo");
                Label lblName = (Label)item["ECP_NAME"].FindControl("lblContName");
                RadTextBox txtEditContName = (RadTextBox)item["ECP_NAME"].FindControl("txtEditContName");

                Label lblCell = (Label)item["ECP_CELLNO"].FindControl("lblContCell");
                RadTextBox txtEditCellNumber = (RadTextBox)item["ECP_CELLNO"].FindControl("txtEditContCell");

                Label lblAdd = (Label)item["ECP_ADDRESS"].FindControl("lblContAdd");
                RadTextBox txtEditAdd = (RadTextBox)item["ECP_ADDRESS"].FindControl("txtEditContAdd");
                System.Web.UI.WebControls.TextBox txtcolum = (System.Web.UI.WebControls.TextBox)item["ECP_SECONDARY_NO"].FindControl("txtEditSecondryNo");
                System.Web.UI.WebControls.TextBox txtelat = (System.Web.UI.WebControls.TextBox)item["ECP_RELATIONSHIP"].FindControl("txtEditRelationShip");

                try
                {
                    IBLEmployee blEmp = SetupBLFactory.GetEmployee();
                    IEnvelope dalEnvelope = new Envelope();
                    EmployeeContactPersonSchema schObj = new EmployeeContactPersonSchema();

                    int status = 0;

                    schObj.EmployeeID = lblEmp_Id.Text;
                    // Convert.ToInt32 throws a FormatException for empty or non-numeric label
                    // text, for example "" or "3a". The catch block below then shows that as an
                    // error message.
                    schObj.SequenceNumber = Convert.ToInt32(lblSeqNo.Text);
                    schObj.Name = txtEditContName.Text;
                    schObj.CellNumber = txtEditCellNumber.Text;
                    schObj.Address = txtEditAdd.Text;
                    schObj.SecondryNo = txtcolum.Text;
                    schObj.RelationShip = txtelat.Text;
                    // The schema travels to the business layer as the envelope's master record.
                    // EditContactPerson returns a status code that is tested for exactly 1.
                    dalEnvelope.SetMaster(schObj);
                    status = blEmp.EditContactPerson(dalEnvelope);
                    // On success the data is refreshed through EmployeeContactPerson and then
                    // rebound, which recreates the rows in display state. Any status other than 1
                    // changes nothing on the page and shows no message, so the row stays in edit
                    // state.
                    if (status == 1)
                    {
                        EmployeeContactPerson(lblEmp_Id.Text);
                        RadGridCont.DataBind();
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        Utilities.SetMessage(lblMessage, "Record Updated Successfully", MessageType.Success);
                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }
                catch (Exception ex)
                {
                    // Failure path: the success image is swapped for the error image before the
                    // message is written, so the two images are never both visible after this
                    // branch.
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    // GetExceptionMessage is given the raw exception text. When it returns null,
                    // the raw ex.Message is shown instead.
                    string strExMessage = Utilities.GetExceptionMessage(ex.Message);
                    if (strExMessage != null)
                        Utilities.SetMessage(lblMessage, strExMessage, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }
            else if (e.CommandName.Equals("DeleteCont"))
            {
                GridDataItem item = (GridDataItem)e.Item;
                // DeleteCont reads EMP_ID and ECP_SEQUENCENO from the grid's DataKeyValues rather
                // than from labels, so both must be listed in the table view's DataKeyNames. After
                // deletion, the refresh below still uses lblEmp_Id.Text.
                string empid = item.OwnerTableView.DataKeyValues[item.ItemIndex]["EMP_ID"].ToString();
                string SeqNumber = item.OwnerTableView.DataKeyValues[item.ItemIndex]["ECP_SEQUENCENO"].ToString();
                    IBLEmployee blEmp = SetupBLFactory.GetEmployee();
                    IEnvelope dalEnvelope = new Envelope();
                  EmployeeContactPersonSchema schObj= new EmployeeContactPersonSchema();

                int status = 0;
                try
                {
                    schObj.EmployeeID = empid;
                    // An empty sequence key leaves SequenceNumber at the schema's default value
                    // instead of raising a conversion error.
                    if (SeqNumber != string.Empty)
                        schObj.SequenceNumber = Convert.ToInt32(SeqNumber);
                    dalEnvelope.SetMaster(schObj);
                    // RemoveContactPerson follows the same status convention as the update branch:
                    // only 1 refreshes the grid and reports success.
                    status = blEmp.RemoveContactPerson(dalEnvelope);
                    if (status == 1)
                    {
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        EmployeeContactPerson(lblEmp_Id.Text);
                        RadGridCont.DataBind();
                        Utilities.SetMessage(lblMessage, "Record Deleted Successfully", MessageType.Success);
                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }
                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    string strExMessage = Utilities.GetExceptionMessage(ex.Message);
                    if (strExMessage != null)
                        Utilities.SetMessage(lblMessage, strExMessage, MessageType.Error);
                    else Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }

            }
            else if (e.CommandName.Equals("AddNew"))
            {
                // AddNew is raised from the grid footer, so e.Item is cast to GridFooterItem. If
                // the command came from another item type, the InvalidCastException is caught and
                // shown as an error.
                try
                {
                    IBLEmployee blEmp = SetupBLFactory.GetEmployee();
                    IEnvelope dalEnvelope = new Envelope();
                    int status = 0;
                    EmployeeContactPersonSchema schObj = new EmployeeContactPersonSchema();

                    GridFooterItem item = (GridFooterItem)e.Item;
                    // The footer uses its own "Add" control IDs, which are distinct from the row
                    // editor IDs used by EditCont and UpdateCont.
                    RadTextBox txtAddCountryName = (RadTextBox)item["ECP_NAME"].FindControl("txtAddContName");
                    RadTextBox txtAddCountryCell = (RadTextBox)item["ECP_CELLNO"].FindControl("txtAddContCell");
                    RadTextBox txtAddCountryAdd = (RadTextBox)item["ECP_ADDRESS"].FindControl("txtAddContAdd");
                    System.Web.UI.WebControls.TextBox txtEditDescription = (System.Web.UI.WebControls.TextBox)item["ECP_SECONDARY_NO"].FindControl("txtAddSecondryNo");
                    System.Web.UI.WebControls.TextBox txteditrelat = (System.Web.UI.WebControls.TextBox)item["ECP_RELATIONSHIP"].FindControl("txtAddRelation");

                    schObj.EmployeeID = lblEmp_Id.Text;
                    // The sequence number is requested from the business object for this employee
                    // before the insert. A record is identified by the employee ID plus this
                    // number, which is the same pair that DeleteCont reads back from the data
                    // keys.
                    schObj.SequenceNumber = blEmp.GetNextEmployeeContactPersonId(lblEmp_Id.Text);
                    schObj.Name = txtAddCountryName.Text;
                    schObj.CellNumber = txtAddCountryCell.Text;
                    schObj.Address = txtAddCountryAdd.Text;
                    schObj.SecondryNo = txtEditDescription.Text;
                    schObj.RelationShip = txteditrelat.Text;
                    dalEnvelope.SetMaster(schObj);
                    // The footer editors are not cleared here. After a successful insert, the grid
                    // is refreshed and rebound in the same way as in the update branch.
                    status = blEmp.InsertContactPerson(dalEnvelope);
                    if (status == 1)
                    {
                        EmployeeContactPerson(lblEmp_Id.Text);
                        RadGridCont.DataBind();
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
                    string strExMessage = Utilities.GetExceptionMessage(ex.Message);
                    if (strExMessage != null)
                        Utilities.SetMessage(lblMessage, strExMessage, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }
        }


        #region RadGridDriv_ItemDataBound
        /// <summary>
        /// Handles the ItemDataBound event of the RadGridDriv control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Telerik.Web.UI.GridItemEventArgs" /> instance containing the event data.</param>
        protected void RadGridDriv_ItemDataBound(object sender, GridItemEventArgs e)
        {
            // Runs once for each bound item. This block handles only data rows that are not in
            // edit mode. Footer rows are handled by the second block further down.
            if (e.Item is GridDataItem && !e.Item.IsInEditMode)
            {
                // Active countries are fetched again for every data row and once more for the
                // footer. For example, a grid with 5 licence rows calls GetAll 6 times during one
                // bind.
                IBLOperations ops = SetupBLFactory.GetCountry();
                DataSet ds = (DataSet)ops.GetAll(RecordStatus.Active).GetMaster();
                // If no active countries are returned, the combo is left empty. The licence type
                // and date handling below still runs, because it sits outside this check.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // The "Please Select" placeholder, with value "0", is always added first. The
                    // selection loop below skips it when matching.
                    RadComboBoxItem PleaseSelectItem = new RadComboBoxItem();
                    PleaseSelectItem.Value = "0";
                    PleaseSelectItem.Text = "Please Select";

                    GridDataItem item = (GridDataItem)e.Item;
                    RadComboBox ddlCountry = (RadComboBox)item["CON_TITLE"].FindControl("ddlEditCountry");

                    // A null combo is tolerated here, unlike the licence-type and date controls
                    // further down, which are used without a null check.
                    if (ddlCountry != null)
                    {
                        ddlCountry.Items.Add(PleaseSelectItem);
                        foreach (DataRow row in ds.Tables[0].Rows)
                        {
                            RadComboBoxItem item1 = new RadComboBoxItem();
                            item1.Value = row["CON_ID"].ToString();
                            item1.Text = row["CON_TITLE"].ToString();
                            ddlCountry.Items.Add(item1);
                        }

                        // The row's CON_ID comes from DataKeyValues, so CON_ID must be among the
                        // grid's DataKeyNames.
                        string strCountryTitle = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["CON_ID"].ToString();
                        foreach (RadComboBoxItem li in ddlCountry.Items)
                        {
                            if (li.Value == "0")
                                continue;

                            // Compares the part of each item value before the first comma with the
                            // row's CON_ID. A value of "12" splits to "12" and matches a key of
                            // "12". The first match is selected and the loop stops. If nothing
                            // matches, the combo keeps its default selection.
                            if (li.Value.Split(',')[0].Equals(strCountryTitle))
                            {
                                li.Selected = true;
                                break;
                            }
                        }
                    }
                }
                // Maps the stored licence-type text onto fixed combo positions: "HTV" goes to
                // index 1, "LTV" to index 2, and any other text, including empty, to index 0. The
                // combo's items must stay in that order in the markup.
                GridDataItem dataItem = (GridDataItem)e.Item;
                RadComboBox ddlEditDLType = (RadComboBox)dataItem["EDL_TYPE"].FindControl("ddlEditDLType");
                Label lblDLType = (Label)dataItem["EDL_TYPE"].FindControl("lblDLType");
                if (lblDLType.Text.Equals("HTV"))
                    ddlEditDLType.SelectedIndex = 1;
                else if (lblDLType.Text.Equals("LTV"))
                    ddlEditDLType.SelectedIndex = 2;
                else
                    ddlEditDLType.SelectedIndex = 0;

                // The issue date is read from a hidden label in the EDL_ISSUEDATE cell. Empty text
                // leaves the date picker unset.
                Label lblDriverLicNum = (Label)dataItem["EDL_ISSUEDATE"].FindControl("hDrivIssueDate");
                RadDatePicker txtLicNumber = (RadDatePicker)dataItem["EDL_ISSUEDATE"].FindControl("txtIssueDateEdit");

                // Convert.ToDateTime parses with the current culture. Text that cannot be parsed
                // throws a FormatException, and this handler does not catch it.
                if (lblDriverLicNum.Text != string.Empty)
                    txtLicNumber.SelectedDate = Convert.ToDateTime(lblDriverLicNum.Text);

                Label lblPasExpiredate = (Label)dataItem["EDL_EXPIRYDATE"].FindControl("hDrivExpiryDate");
                RadDatePicker txtPassExpDate = (RadDatePicker)dataItem["EDL_EXPIRYDATE"].FindControl("txtExpiryDateEdit");

                // Follows the same rule for the expiry date: the picker gets a value only when the
                // hidden label has text.
                if (lblPasExpiredate.Text != string.Empty && lblPasExpiredate.Text != null)
                    txtPassExpDate.SelectedDate = Convert.ToDateTime(lblPasExpiredate.Text);
            }

            // Footer rows receive the same placeholder and country list in the ddlAddCountry
            // combo, with no item preselected. A new licence therefore starts on "Please Select".
            if (e.Item is GridFooterItem && !e.Item.IsInEditMode)
            {
                IBLOperations ops = SetupBLFactory.GetCountry();
                DataSet ds = (DataSet)ops.GetAll(RecordStatus.Active).GetMaster();
                if (ds.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem PleaseSelectItem = new RadComboBoxItem();
                    PleaseSelectItem.Value = "0";
                    PleaseSelectItem.Text = "Please Select";
                    GridFooterItem item = (GridFooterItem)e.Item;
                    RadComboBox ddlCountry = (RadComboBox)item["CON_TITLE"].FindControl("ddlAddCountry");
                    if (ddlCountry != null)
                    {
                        ddlCountry.Items.Add(PleaseSelectItem);
                        foreach (DataRow row in ds.Tables[0].Rows)
                        {
                            RadComboBoxItem item1 = new RadComboBoxItem();
                            item1.Value = row["CON_ID"].ToString();
                            item1.Text = row["CON_TITLE"].ToString();
                            ddlCountry.Items.Add(item1);
                        }
                    }
                }
            }
        }
        #endregion

    }

}
