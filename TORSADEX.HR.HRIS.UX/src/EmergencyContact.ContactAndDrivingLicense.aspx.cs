/*
 * Drives two Telerik grids on an employee page: one for emergency contact persons and one for
 * driving licences. RadGridCont_ItemCommand flips a contact row between display labels and edit
 * boxes in place. It also packs updates, deletes and footer additions into an
 * EmployeeContactPersonSchema wrapped in an Envelope, and passes it to the employee business
 * object from SetupBLFactory, treating a return of 1 as success. RadGridDriv_ItemDataBound fills
 * country combo boxes for each data row and for the footer, and copies the licence type and dates
 * held in row labels into the row's edit controls. The page label lblEmp_Id supplies the employee
 * for reloads, updates and additions, and lblMessage with the imgsuccess and imgerror images
 * reports the outcome.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using Telerik.Web.UI;

using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;

using System.Data;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class EmergencyContact : BaseClass
    {
        #region Employecontact


        /// <summary>
        /// Handles every command raised in the contact grid by matching e.CommandName exactly and
        /// case-sensitively against five names; a name matching none of them does nothing.
        /// </summary>
        protected void RadGridCont_ItemCommand(object source, GridCommandEventArgs e)
        {
            // Edit mode here is not the grid's built-in edit mode: the row stays a plain data
            // item, and only the Visible flags of its labels, edit boxes and action buttons decide
            // whether it shows or edits.
            if (e.CommandName.Equals("EditCont"))
            {
                GridDataItem item = (GridDataItem)e.Item;
                // Each ID must match a control in the named column's template and each cast must
                // match its control type; the secondary number and relationship boxes are plain
                // TextBox, not RadTextBox. A missing ID gives null and then a
                // NullReferenceException when Visible is set, and a wrong type throws
                // InvalidCastException.
                ImageButton lnkUpdateCont = (ImageButton)item["Action"].FindControl("lnkUpdateCont");
                ImageButton lnkCancelCont = (ImageButton)item["Action"].FindControl("lnkCancelCont");
                ImageButton lnkEditCont = (ImageButton)item["Action"].FindControl("lnkEditCont");
                ImageButton lnkDeleteCont = (ImageButton)item["Action"].FindControl("lnkDeleteCont");
                Label lblContSeqNo = (Label)item["ECP_SEQUENCENO"].FindControl("lblContSeqNo");
                Label lblContName = (Label)item["ECP_NAME"].FindControl("lblContName");
                RadTextBox txtEditContName = (RadTextBox)item["ECP_NAME"].FindControl("txtEditContName");
                Label lblContCell = (Label)item["ECP_CELLNO"].FindControl("lblContCell");
                RadTextBox txtEditContCell = (RadTextBox)item["ECP_CELLNO"].FindControl("txtEditContCell");

                Label lblContAdd = (Label)item["ECP_ADDRESS"].FindControl("lblContAdd");
                RadTextBox txtEditContAdd = (RadTextBox)item["ECP_ADDRESS"].FindControl("txtEditContAdd");
                TextBox txtEdtSecondryNo = (TextBox)item["ECP_SECONDARY_NO"].FindControl("txtEditSecondryNo");
                Label lblSecondryNo = (Label)item["ECP_SECONDARY_NO"].FindControl("lblSecondryNo");
                TextBox txtEdtRelation = (TextBox)item["ECP_RELATIONSHIP"].FindControl("txtEditRelationShip");
                Label lblRelationShip = (Label)item["ECP_RELATIONSHIP"].FindControl("lblRelationShip");
                // Edit and delete buttons and the read-only labels are hidden, and the update and
                // cancel buttons and edit boxes are shown, so only one of the two sets is visible
                // at a time.
                lnkEditCont.Visible = false;
                lnkDeleteCont.Visible = false;
                lblContName.Visible = false;
                lblContCell.Visible = false;
                lblContAdd.Visible = false;
                lblRelationShip.Visible = false;
                lblSecondryNo.Visible = false;
                lnkUpdateCont.Visible = true;
                lnkCancelCont.Visible = true;
                txtEditContName.Visible = true;
                txtEditContCell.Visible = true;
                txtEditContAdd.Visible = true;
                  txtEdtRelation.Visible = true;
                  txtEdtSecondryNo.Visible = true;


                // Asks the browser to hide its progress indicator once the partial postback
                // returns. ScriptManager emits a block only once per request for the same type and
                // key, so repeated registrations under "closeRemoveToolTip" add nothing.
                System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip",
                                                             "$.hideprogress();", true);
            }
            // Reverses the edit swap: labels and edit and delete buttons come back, and edit
            // boxes, update and cancel are hidden. Only visibility changes, so any text typed into
            // the edit boxes is left in them.
            if (e.CommandName.Equals("CancelCont"))
            {

                GridDataItem item = (GridDataItem)e.Item;
                ImageButton lnkUpdateCont = (ImageButton)item["Action"].FindControl("lnkUpdateCont");
                ImageButton lnkCancelCont = (ImageButton)item["Action"].FindControl("lnkCancelCont");
                ImageButton lnkEditCont = (ImageButton)item["Action"].FindControl("lnkEditCont");
                ImageButton lnkDeleteCont = (ImageButton)item["Action"].FindControl("lnkDeleteCont");
                Label lblContSeqNo = (Label)item["ECP_SEQUENCENO"].FindControl("lblContSeqNo");
                Label lblContName = (Label)item["ECP_NAME"].FindControl("lblContName");
                RadTextBox txtEditContName = (RadTextBox)item["ECP_NAME"].FindControl("txtEditContName");
                Label lblContCell = (Label)item["ECP_CELLNO"].FindControl("lblContCell");
                RadTextBox txtEditContCell = (RadTextBox)item["ECP_CELLNO"].FindControl("txtEditContCell");

                Label lblContAdd = (Label)item["ECP_ADDRESS"].FindControl("lblContAdd");
                RadTextBox txtEditContAdd = (RadTextBox)item["ECP_ADDRESS"].FindControl("txtEditContAdd");
                TextBox txtEdtSecondryNo = (TextBox)item["ECP_SECONDARY_NO"].FindControl("txtEditSecondryNo");
                Label lblSecondryNo = (Label)item["ECP_SECONDARY_NO"].FindControl("lblSecondryNo");
                TextBox txtEdtRelation = (TextBox)item["ECP_RELATIONSHIP"].FindControl("txtEditRelationShip");
                Label lblRelationShip = (Label)item["ECP_RELATIONSHIP"].FindControl("lblRelationShip");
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
                txtEdtSecondryNo.Visible = false;
                txtEdtRelation.Visible = false;
                System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip",
                                                           "$.hideprogress();", true);
            }
            // Reads the row's edit boxes whether or not they are currently visible, and sends
            // their text as the new contact values.
            if (e.CommandName.Equals("UpdateCont"))
            {
                GridDataItem item = (GridDataItem)e.Item;
                Label lblContSeqNo = (Label)item["ECP_SEQUENCENO"].FindControl("lblContSeqNo");
                Label lblContName = (Label)item["ECP_NAME"].FindControl("lblContName");
                RadTextBox txtEditContName = (RadTextBox)item["ECP_NAME"].FindControl("txtEditContName");
                Label lblContCell = (Label)item["ECP_CELLNO"].FindControl("lblContCell");
                RadTextBox txtEditContCell = (RadTextBox)item["ECP_CELLNO"].FindControl("txtEditContCell");

                Label lblContAdd = (Label)item["ECP_ADDRESS"].FindControl("lblContAdd");
                RadTextBox txtEditContAdd = (RadTextBox)item["ECP_ADDRESS"].FindControl("txtEditContAdd");
                TextBox txtEdtSecondryNo = (TextBox)item["ECP_SECONDARY_NO"].FindControl("txtEditSecondryNo");
                TextBox txtEdtRelanTn = (TextBox)item["ECP_RELATIONSHIP"].FindControl("txtEditRelationShip");

                try
                {
                    IBLEmployee objEmp = SetupBLFactory.GetEmployee();
                    IEnvelope objEnvelope = new Envelope();
                    EmployeeContactPersonSchema objEmpConSchema = new EmployeeContactPersonSchema();

                    int _Result = 0;
                    // The employee comes from the page label, while the sequence number comes from
                    // the row, so a row is identified by the pair of employee and sequence number.
                    objEmpConSchema.EmployeeID = lblEmp_Id.Text;
                    // Convert.ToInt32 throws FormatException for empty or non-numeric label text;
                    // the catch below turns that into an error message.
                    objEmpConSchema.SequenceNumber = Convert.ToInt32(lblContSeqNo.Text);
                    objEmpConSchema.Name = txtEditContName.Text;
                    objEmpConSchema.CellNumber = txtEditContCell.Text;
                    objEmpConSchema.Address = txtEditContAdd.Text;
                    objEmpConSchema.SecondryNo = txtEdtSecondryNo.Text;
                    objEmpConSchema.RelationShip = txtEdtRelanTn.Text;

                    // The schema travels as the envelope's master object, which EditContactPerson
                    // reads.
                    objEnvelope.SetMaster(objEmpConSchema);
                    _Result = objEmp.EditContactPerson(objEnvelope);
                    // Only a result of exactly 1 counts as success. Any other value leaves the row
                    // as it is, with no message and no hide-progress script registered.
                    if (_Result == 1)
                    {

                        // Calls EmployeeContactPerson with the page's employee ID before
                        // RadGridCont.DataBind(), so the grid is rebound after every successful
                        // save.
                        EmployeeContactPerson(lblEmp_Id.Text);
                        RadGridCont.DataBind();
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        Utilities.SetMessage(lblMessage, "Record Updated Successfully", MessageType.Success);
                        System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip",
                                                             "$.hideprogress();", true);
                    }


                }
                catch (Exception ex)
                {
                    // On failure the success image is hidden and the error image shown, the
                    // reverse of the success path.
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;


                    // GetExceptionMessage is asked for a replacement text for the raw message; a
                    // null result means there is none, so ex.Message is shown as is.
                    string strExcepMsg = Utilities.GetExceptionMessage(ex.Message);
                    if (strExcepMsg != null)
                        Utilities.SetMessage(lblMessage, strExcepMsg, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                    System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip",
                                                             "$.hideprogress();", true);
                }
            }
            // Delete takes both keys from the grid's DataKeyValues for this row rather than from
            // the page label. EMP_ID and ECP_SEQUENCENO must therefore be among the table view's
            // data key names.
            if (e.CommandName.Equals("DeleteCont"))
            {
                GridDataItem item = (GridDataItem)e.Item;
                // These lookups run before the try, so a missing key or a null key value throws
                // out of this handler without reaching the error message below.
                string strEMP_ID = item.OwnerTableView.DataKeyValues[item.ItemIndex]["EMP_ID"].ToString();
                string strECP_ID = item.OwnerTableView.DataKeyValues[item.ItemIndex]["ECP_SEQUENCENO"].ToString();
                IBLEmployee objEmp = SetupBLFactory.GetEmployee();
                IEnvelope objEnvelope = new Envelope();
                EmployeeContactPersonSchema objEmpCont = new EmployeeContactPersonSchema();
                try
                {
                    objEmpCont.EmployeeID = strEMP_ID;
                    // An empty sequence key leaves SequenceNumber unset and still sends the remove
                    // request with only the employee ID filled in.
                    if (strECP_ID != string.Empty)
                        objEmpCont.SequenceNumber = Convert.ToInt32(strECP_ID);
                    objEnvelope.SetMaster(objEmpCont);
                    int _Result = objEmp.RemoveContactPerson(objEnvelope);


                    // As with update, only a result of 1 refreshes the grid and reports success;
                    // other values do nothing visible.
                    if (_Result == 1)
                    {
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        EmployeeContactPerson(lblEmp_Id.Text);
                        RadGridCont.DataBind();
                        Utilities.SetMessage(lblMessage, "Record Deleted Successfully", MessageType.Success);
                        System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip",
                                                             "$.hideprogress();", true);
                    }

                }
                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    string strExcepMsg = Utilities.GetExceptionMessage(ex.Message);
                    if (strExcepMsg != null)
                        Utilities.SetMessage(lblMessage, strExcepMsg, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip",
                                                             "$.hideprogress();", true);
                }
            }
            // AddNew must be raised from the grid footer: e.Item is cast to GridFooterItem, and
            // any other item type throws InvalidCastException, which the catch reports.
            if (e.CommandName.Equals("AddNew"))
            {
                try
                {

                    IBLEmployee objEmp = SetupBLFactory.GetEmployee();
                    IEnvelope objEnvelope = new Envelope();
                    EmployeeContactPersonSchema objEmpConSchema = new EmployeeContactPersonSchema();

                    int _Result = 0;
                    GridFooterItem footerItem = (GridFooterItem)e.Item;
                    // The footer's add controls have their own IDs, distinct from the per-row edit
                    // boxes, and are looked up through the same column unique names.
                    RadTextBox txtAddContName = (RadTextBox)footerItem["ECP_NAME"].FindControl("txtAddContName");
                    RadTextBox txtAddContCell = (RadTextBox)footerItem["ECP_CELLNO"].FindControl("txtAddContCell");
                    RadTextBox txtContAdd = (RadTextBox)footerItem["ECP_ADDRESS"].FindControl("txtAddContAdd");
                    TextBox txtAddSecondryNo = (TextBox)footerItem["ECP_SECONDARY_NO"].FindControl("txtAddSecondryNo");
                    TextBox txtAddRelation = (TextBox)footerItem["ECP_RELATIONSHIP"].FindControl("txtAddRelation");

                    objEmpConSchema.EmployeeID = lblEmp_Id.Text;
                    // The sequence number for the new contact is obtained from the business layer
                    // for this employee before the insert, rather than taken from the form.
                    objEmpConSchema.SequenceNumber = objEmp.GetNextEmployeeContactPersonId(lblEmp_Id.Text);
                    objEmpConSchema.Name = txtAddContName.Text;
                    objEmpConSchema.CellNumber = txtAddContCell.Text;
                    objEmpConSchema.Address = txtContAdd.Text;
                    objEmpConSchema.SecondryNo = txtAddSecondryNo.Text;
                    objEmpConSchema.RelationShip = txtAddRelation.Text;
                    objEnvelope.SetMaster(objEmpConSchema);
                    // The insert result follows the same rule as edit and delete: 1 means saved,
                    // and anything else leaves the footer inputs and message unchanged.
                    _Result = objEmp.InsertContactPerson(objEnvelope);
                    if (_Result == 1)
                    {
                        EmployeeContactPerson(lblEmp_Id.Text);
                        RadGridCont.DataBind();

                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Success);
                        System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip",
                                                             "$.hideprogress();", true);
                    }


                }
                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    string strExcepMsg = Utilities.GetExceptionMessage(ex.Message);
                    if (strExcepMsg != null)
                        Utilities.SetMessage(lblMessage, strExcepMsg, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip",
                                                             "$.hideprogress();", true);
                }
            }



        }

        /// <summary>
        /// Runs once for each item the licence grid binds. Data rows and the footer each get a
        /// country list, and data rows also get their type and date edit controls preset.
        /// </summary>
        protected void RadGridDriv_ItemDataBound(object sender, GridItemEventArgs e)
        {
            // Only data items not in the grid's built-in edit mode are handled here; their edit
            // controls live alongside the labels in the same templates.
            if (e.Item is GridDataItem && !e.Item.IsInEditMode)
            {
                IBLOperations objCountry = SetupBLFactory.GetCountry();
                // The full country list, all statuses included, is fetched again for every data
                // row and again for the footer. The master object is cast to a DataSet, and its
                // first table is read.
                DataSet ds = (DataSet)objCountry.GetAll(RecordStatus.All).GetMaster();
                // With no countries the combo stays empty, but the licence type and date setup
                // further down still runs for the row.
                if (ds.Tables[0].Rows.Count > 0)
                {

                    // The placeholder item carries value "0", which the selection loop below
                    // skips, so it is never picked as a match.
                    RadComboBoxItem defaultCountry = new RadComboBoxItem();
                    defaultCountry.Value = "0";
                    defaultCountry.Text = "Please Select";
                    GridDataItem item = (GridDataItem)e.Item;
                    RadComboBox ddlCountry = (RadComboBox)item["CON_TITLE"].FindControl("ddlEditCountry");
                    if (ddlCountry != null)
                    {
                        ddlCountry.Items.Add(defaultCountry);
                        foreach (DataRow objrow in ds.Tables[0].Rows)
                        {
                            RadComboBoxItem typeItems = new RadComboBoxItem();
                            typeItems.Value = objrow["CON_ID"].ToString();
                            typeItems.Text = objrow["CON_TITLE"].ToString();
                            ddlCountry.Items.Add(typeItems);
                        }
                        // CON_ID must be a data key of the licence table view. Its string form is
                        // compared with each item's value.
                        String strcountryID = item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["CON_ID"].ToString();
                        foreach (RadComboBoxItem typeBoxItem in ddlCountry.Items)
                        {
                            // The text before the first comma of each value is compared, and the
                            // first match is selected before the loop stops. For example, a row
                            // with CON_ID 12 selects the item whose value is "12", because
                            // Split(',') on "12" gives "12".
                            if (typeBoxItem.Value == "0") continue;
                            else if (
                                 typeBoxItem.Value.Split(',')[0].Equals(strcountryID))
                            {
                                typeBoxItem.Selected = true;
                                break;
                            }
                        }
                    }
                }

                // The same data item is cast again to reach the licence type and date templates;
                // this code is outside the country block, so it runs even when the country list is
                // empty.
                GridDataItem itemDriv = (GridDataItem)e.Item;
                RadComboBox rcblicenseType = (RadComboBox)itemDriv["EDL_TYPE"].FindControl("ddlEditDLType");
                Label lblDrivLicType = (Label)itemDriv["EDL_TYPE"].FindControl("lblDLType");






                // Maps the stored type label to a fixed combo index by exact, case-sensitive text:
                // "HTV" gives 1, "LTV" gives 2, and anything else, including empty text, gives 0.
                // This relies on the item order in ddlEditDLType.
                if (lblDrivLicType.Text.Equals("HTV"))
                    rcblicenseType.SelectedIndex = 1;
                else if (lblDrivLicType.Text.Equals("LTV"))
                    rcblicenseType.SelectedIndex = 2;
                else
                    rcblicenseType.SelectedIndex = 0;

                // Dates reach the row through hidden labels. An empty label leaves the picker
                // without a date, while non-empty text is parsed with Convert.ToDateTime under the
                // current culture and throws FormatException if it cannot be read.
                Label lblDriv_IssueDate = (Label)itemDriv["EDL_ISSUEDATE"].FindControl("hDrivIssueDate");
                RadDatePicker rdDrivIssueDt = (RadDatePicker)itemDriv["EDL_ISSUEDATE"].FindControl("txtIssueDateEdit");
                if (lblDriv_IssueDate.Text != string.Empty)
                    rdDrivIssueDt.SelectedDate = Convert.ToDateTime(lblDriv_IssueDate.Text);


                Label lblDrivExpiryDt = (Label)itemDriv["EDL_EXPIRYDATE"].FindControl("hDrivExpiryDate");
                RadDatePicker rdDrivExpiryDate = (RadDatePicker)itemDriv["EDL_EXPIRYDATE"].FindControl("txtExpiryDateEdit");

                // Both checks must pass before the expiry label text is parsed into the expiry
                // picker; an empty label leaves the picker unset, like the issue date above.
                if (lblDrivExpiryDt.Text != string.Empty && lblDrivExpiryDt.Text != null)
                    rdDrivExpiryDate.SelectedDate = Convert.ToDateTime(lblDrivExpiryDt.Text);
            }
            // The footer gets the same placeholder plus the full country list in its add combo.
            // Unlike data rows, no country is matched or selected here.
            if (e.Item is GridFooterItem && !e.Item.IsInEditMode)
            {
                IBLOperations objCountry = SetupBLFactory.GetCountry();
                DataSet ds = (DataSet)objCountry.GetAll(RecordStatus.All).GetMaster();
                if (ds.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem defaultCountry = new RadComboBoxItem();
                    defaultCountry.Value = "0";
                    defaultCountry.Text = "Please Select";

                    GridFooterItem item = (GridFooterItem)e.Item;
                    RadComboBox ddlCountry = (RadComboBox)item["CON_TITLE"].FindControl("ddlAddCountry");
                    if (ddlCountry != null)
                    {
                        ddlCountry.Items.Add(defaultCountry);
                        foreach (DataRow objrow in ds.Tables[0].Rows)
                        {
                            RadComboBoxItem typeItems = new RadComboBoxItem();
                            typeItems.Value = objrow["CON_ID"].ToString();
                            typeItems.Text = objrow["CON_TITLE"].ToString();
                            ddlCountry.Items.Add(typeItems);
                        }

                    }
                }


            }
        }
        #endregion

       
    }
}
