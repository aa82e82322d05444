/*
 * Handles the row commands of the driving-license grid and fills the passport grid's city combo,
 * country combo and date pickers as its items bind. EditDriv and CancelDriv only switch a row
 * between read-only labels and editor controls. UpdateDriv, DeleteDriv and AddNew build an
 * EmployeeDrivingLicenseSchema, wrap it in an Envelope and pass it to the employee business
 * object. On a return of 1, EmployeeDrivingLicense is called with the employee id from lblEmp_Id
 * and RadGridDriv is re-bound. Both handlers share the page's lblMessage label and its
 * imgsuccess/imgerror images, and each success or failure path registers the same script block,
 * which hides the client progress indicator.
 */
#region usings

using System;
using System.Collections;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using Telerik.Web.UI;


 #endregion

namespace TORSADEX.HR.HRIS.UX
{
    public partial class References : BaseClass
    {
        /// <summary>
        /// Dispatches RadGridDriv row and footer commands by CommandName. The first test is a
        /// standalone if, so an EditDriv command is also tested against the else-if chain below,
        /// which it never matches. A command name not listed here has no effect.
        /// </summary>
        protected void RadGridDriv_ItemCommand(object source, GridCommandEventArgs e)
        {

            if (e.CommandName.Equals("EditDriv"))
            {
                
                // The "as" cast yields null for items that are not data rows, so EditDriv is
                // expected to come from a data row's Action cell.
                GridDataItem item = e.Item as GridDataItem;
              
               
                // The Action template cell holds four buttons. Edit mode shows Update and Cancel
                // and hides Edit and Delete, and CancelDriv reverses exactly this.
                ImageButton lnkUpdate = (ImageButton)item["Action"].FindControl("lnkUpdateDriv");
                ImageButton lnkCancel = (ImageButton)item["Action"].FindControl("lnkCancelDriv");
                ImageButton lnkEdit = (ImageButton)item["Action"].FindControl("lnkEditDriv");
                ImageButton lnkDelete = (ImageButton)item["Action"].FindControl("lnkDeleteDriv");




                // Each column cell pairs a read-only Label with an editor control. These lookups
                // depend on the template control IDs; a missing one leaves a null that throws at
                // the Visible assignments below.
                Label lblId = (Label)item["EDL_SEQUENCENO"].FindControl("lblDrivSeqNo");
                Label lblDLNumber = (Label)item["EDL_NUMBER"].FindControl("lblDLNumber");
                RadTextBox txtEditDLNumber = (RadTextBox)item["EDL_NUMBER"].FindControl("txtEditDLNumber");
                
                Label lblDLType = (Label)item["EDL_TYPE"].FindControl("lblDLType");
                RadComboBox ddlEditDLType = (RadComboBox)item["EDL_TYPE"].FindControl("ddlEditDLType");

                RadDatePicker txtIssueDateEdit = (RadDatePicker)item["EDL_ISSUEDATE"].FindControl("txtIssueDateEdit");
                Label lblIssueDate = (Label)item["EDL_ISSUEDATE"].FindControl("lblIssueDate");

                RadDatePicker txtExpiryDateEdit = (RadDatePicker)item["EDL_EXPIRYDATE"].FindControl("txtExpiryDateEdit");
                Label lblExpiryDate = (Label)item["EDL_EXPIRYDATE"].FindControl("lblExpiryDate");

                RadTextBox txtEditIssuePlace = (RadTextBox)item["EDL_ISSUEPLACE"].FindControl("txtEditIssuePlace");
                Label lblIssuePlace = (Label)item["EDL_ISSUEPLACE"].FindControl("lblIssuePlace");

                Label lblCountry = (Label)item["CON_TITLE"].FindControl("lblCountry");
                RadComboBox ddlEditCountry = (RadComboBox)item["CON_TITLE"].FindControl("ddlEditCountry");
                


                // Switches the row to edit mode by hiding Edit, Delete and every display label,
                // then showing Update, Cancel and every editor. The editors keep whatever values
                // they already hold; nothing here copies label text into them.
                lnkEdit.Visible = false;
                lnkDelete.Visible = false;

                lblDLNumber.Visible = false;
                lblDLType.Visible = false;
                lblIssueDate.Visible = false;
                lblExpiryDate.Visible = false;
                lblIssuePlace.Visible = false;
                lblCountry.Visible = false;

                lnkUpdate.Visible = true;
                lnkCancel.Visible = true;
                txtEditDLNumber.Visible = true;
                ddlEditDLType.Visible = true;
                txtIssueDateEdit.Visible = true;
                txtExpiryDateEdit.Visible = true;
                txtEditIssuePlace.Visible =true;
                ddlEditCountry.Visible = true;

                // Hides the client progress indicator once the response arrives. Because the key
                // "closeRemoveToolTip" is registered under the Page type, a second registration in
                // the same request is ignored.
                ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
            if (e.CommandName.Equals("CancelDriv"))
            {
                // Repeats the EditDriv lookups, because Cancel must reach the same controls to
                // restore them.
                GridDataItem item = e.Item as GridDataItem;


                ImageButton lnkUpdate = (ImageButton)item["Action"].FindControl("lnkUpdateDriv");
                ImageButton lnkCancel = (ImageButton)item["Action"].FindControl("lnkCancelDriv");
                ImageButton lnkEdit = (ImageButton)item["Action"].FindControl("lnkEditDriv");
                ImageButton lnkDelete = (ImageButton)item["Action"].FindControl("lnkDeleteDriv");




                Label lblId = (Label)item["EDL_SEQUENCENO"].FindControl("lblDrivSeqNo");
                Label lblDLNumber = (Label)item["EDL_NUMBER"].FindControl("lblDLNumber");
                RadTextBox txtEditDLNumber = (RadTextBox)item["EDL_NUMBER"].FindControl("txtEditDLNumber");

                Label lblDLType = (Label)item["EDL_TYPE"].FindControl("lblDLType");
                RadComboBox ddlEditDLType = (RadComboBox)item["EDL_TYPE"].FindControl("ddlEditDLType");

                RadDatePicker txtIssueDateEdit = (RadDatePicker)item["EDL_ISSUEDATE"].FindControl("txtIssueDateEdit");
                Label lblIssueDate = (Label)item["EDL_ISSUEDATE"].FindControl("lblIssueDate");

                RadDatePicker txtExpiryDateEdit = (RadDatePicker)item["EDL_EXPIRYDATE"].FindControl("txtExpiryDateEdit");
                Label lblExpiryDate = (Label)item["EDL_EXPIRYDATE"].FindControl("lblExpiryDate");

                RadTextBox txtEditIssuePlace = (RadTextBox)item["EDL_ISSUEPLACE"].FindControl("txtEditIssuePlace");
                Label lblIssuePlace = (Label)item["EDL_ISSUEPLACE"].FindControl("lblIssuePlace");

                Label lblCountry = (Label)item["CON_TITLE"].FindControl("lblCountry");
                RadComboBox ddlEditCountry = (RadComboBox)item["CON_TITLE"].FindControl("ddlEditCountry");



                // These settings are the exact inverse of EditDriv's. Anything typed into the
                // editors is hidden, not saved.
                lnkEdit.Visible = true;
                lnkDelete.Visible = true;

                lblDLNumber.Visible = true;
                lblDLType.Visible = true;
                lblIssueDate.Visible = true;
                lblExpiryDate.Visible = true;
                lblIssuePlace.Visible = true;
                lblCountry.Visible = true;

                lnkUpdate.Visible = false;
                lnkCancel.Visible = false;
                txtEditDLNumber.Visible = false;
                ddlEditDLType.Visible = false;
                txtIssueDateEdit.Visible = false;
                txtExpiryDateEdit.Visible = false;
                txtEditIssuePlace.Visible = false;
                ddlEditCountry.Visible = false;

                ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
            else if (e.CommandName.Equals("UpdateDriv"))
            {
                // The update reads the edited values straight from the row's editors. This branch
                // never changes the labels it finds; the row is redrawn only through the re-bind
                // on success.
                GridDataItem item = e.Item as GridDataItem;
                Label lblId = (Label)item["EDL_SEQUENCENO"].FindControl("lblDrivSeqNo");
                Label lblDLNumber = (Label)item["EDL_NUMBER"].FindControl("lblDLNumber");
                RadTextBox txtEditDLNumber = (RadTextBox)item["EDL_NUMBER"].FindControl("txtEditDLNumber");

                Label lblDLType = (Label)item["EDL_TYPE"].FindControl("lblDLType");
                RadComboBox ddlEditDLType = (RadComboBox)item["EDL_TYPE"].FindControl("ddlEditDLType");

                RadDatePicker txtIssueDateEdit = (RadDatePicker)item["EDL_ISSUEDATE"].FindControl("txtIssueDateEdit");
                Label lblIssueDate = (Label)item["EDL_ISSUEDATE"].FindControl("lblIssueDate");

                RadDatePicker txtExpiryDateEdit = (RadDatePicker)item["EDL_EXPIRYDATE"].FindControl("txtExpiryDateEdit");
                Label lblExpiryDate = (Label)item["EDL_EXPIRYDATE"].FindControl("lblExpiryDate");

                RadTextBox txtEditIssuePlace = (RadTextBox)item["EDL_ISSUEPLACE"].FindControl("txtEditIssuePlace");
                Label lblIssuePlace = (Label)item["EDL_ISSUEPLACE"].FindControl("lblIssuePlace");

                Label lblCountry = (Label)item["CON_TITLE"].FindControl("lblCountry");
                RadComboBox ddlEditCountry = (RadComboBox)item["CON_TITLE"].FindControl("ddlEditCountry");

                
                #region Code here to update Data in Database

                // Parsing the sequence number and the business call both run inside this try, so
                // either failure shows as an error message instead of an unhandled page error.
                try
                {
                    IBLEmployee blEmployee = SetupBLFactory.GetEmployee();
                    Envelope envelope = new Envelope();
                    EmployeeDrivingLicenseSchema EDLschema = new EmployeeDrivingLicenseSchema();
                    int returnValue = 0;


                    // The employee id comes from the page-level lblEmp_Id label, not from the
                    // row's data keys as in DeleteDriv.
                    EDLschema.EmployeeID       = lblEmp_Id.Text;
                    // The sequence number selects which of the employee's licenses is updated. If
                    // the label text is empty or not numeric, Convert.ToInt32 throws a
                    // FormatException, which lands in the catch.
                    EDLschema.SequenceNumber   = Convert.ToInt32(lblId.Text);
                    EDLschema.LicenseNumber    = txtEditDLNumber.Text;

                   
                    // Index 0 is skipped, so leaving the combo on its first entry leaves
                    // LicenseType unset in the schema. The type is taken from the item's display
                    // text, while Country below takes the item's value.
                    if(ddlEditDLType.SelectedIndex > 0)
                        EDLschema.LicenseType  = ddlEditDLType.SelectedItem.Text;
                    
                        // Issue place is always assigned, so an empty text box sends an empty
                        // string instead of leaving the field unset.
                        EDLschema.IssuePlace = txtEditIssuePlace.Text;

                    // SelectedDate is a nullable DateTime. A cleared picker leaves IssueDate at
                    // the schema's default; otherwise Convert.ToDateTime unwraps the value.
                    if (txtIssueDateEdit.SelectedDate != null)
                        EDLschema.IssueDate = Convert.ToDateTime(txtIssueDateEdit.SelectedDate);

                    if (txtExpiryDateEdit.SelectedDate != null)
                        EDLschema.ExpiryDate = Convert.ToDateTime(txtExpiryDateEdit.SelectedDate);
                    

                    // Index 0 is skipped here as with the type, and a chosen country is sent as
                    // its item value, not its text.
                    if (ddlEditCountry.SelectedIndex > 0)
                        EDLschema.Country = ddlEditCountry.SelectedValue;
                    
                    

                    // The schema travels to the business layer as the envelope's master record.
                    envelope.SetMaster(EDLschema);

                    returnValue = blEmployee.EditDrivingLicense(envelope);

                    // Only a return of 1 is treated as success: EmployeeDrivingLicense is called
                    // for the employee and the grid is re-bound. Any other return value changes no
                    // message and no grid, and registers no script.
                    if (returnValue == 1)
                    {
                        EmployeeDrivingLicense(lblEmp_Id.Text);
                        RadGridDriv.DataBind();
                        // imgsuccess and imgerror are always set as a pair, so exactly one status
                        // image shows after each outcome.
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;

                        Utilities.SetMessage(lblMessage, "Record Updated Successfully", MessageType.Success);

                        ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }
                catch (System.Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;

                    // GetExceptionMessage maps the raw exception text to a display message. When
                    // it returns null, the raw ex.Message is shown instead.
                    string errorMessage = Utilities.GetExceptionMessage(ex.Message);

                    if (errorMessage != null)
                        Utilities.SetMessage(lblMessage, errorMessage, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                    // The progress indicator is hidden on failure too, so the page does not stay
                    // in its waiting state.
                    ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }

                #endregion
            }
            else if (e.CommandName.Equals("DeleteDriv"))
            {

                // The clicked data row; its ItemIndex selects the matching entry in the table's
                // DataKeyValues.
                GridDataItem item = e.Item as GridDataItem;

                // Delete takes the employee id and the sequence number from this row's data keys.
                // Both EMP_ID and EDL_SEQUENCENO must therefore be listed among the grid's data
                // key names.
                string strEID = ((Hashtable)item.OwnerTableView.DataKeyValues[item.ItemIndex])["EMP_ID"].ToString();

                string strDLic_ID = ((Hashtable)item.OwnerTableView.DataKeyValues[item.ItemIndex])["EDL_SEQUENCENO"].ToString();


                IBLEmployee blEmployee = SetupBLFactory.GetEmployee();
                Envelope    evelope    = new Envelope();

                EmployeeDrivingLicenseSchema EDLschema = new EmployeeDrivingLicenseSchema();
                try
                {
                    EDLschema.EmployeeID = strEID;

                    // An empty sequence key leaves SequenceNumber at the schema default instead of
                    // throwing in Convert.ToInt32.
                    if (strDLic_ID != string.Empty)
                        EDLschema.SequenceNumber = Convert.ToInt32(strDLic_ID);

                    evelope.SetMaster(EDLschema);
                    // RemoveDriving receives the same envelope shape as the update, and again only
                    // a return of 1 is treated as success.
                    int returnValue = blEmployee.RemoveDriving(evelope);


                    if (returnValue == 1)
                    {
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;

                        // The refresh reloads by lblEmp_Id, not by the EMP_ID key used for the
                        // delete itself.
                        EmployeeDrivingLicense(lblEmp_Id.Text);
                        RadGridDriv.DataBind();

                        Utilities.SetMessage(lblMessage, "Record Deleted Successfully", MessageType.Success);
                        ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);

                    }
                }

                catch(System.Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
               

                    string errorMessage = Utilities.GetExceptionMessage(ex.Message);

                    if (errorMessage != null)
                        Utilities.SetMessage(lblMessage, errorMessage, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                    ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }
            else if (e.CommandName.Equals("AddNew"))
            {
                try
                {
                    IBLEmployee blEmployee = SetupBLFactory.GetEmployee();
                    Envelope envelope = new Envelope();
                    EmployeeDrivingLicenseSchema EDLschema = new EmployeeDrivingLicenseSchema();
                    int returnValue = 0;


                    // AddNew must be raised from the footer row. For any other item this cast
                    // throws an InvalidCastException, which the catch reports as an error.
                    GridFooterItem footeritem = (GridFooterItem)e.Item;

                    // The footer holds the add-row editors, one per column cell, found by their
                    // template IDs.
                    RadComboBox ddlAddDLType = (RadComboBox)footeritem["EDL_TYPE"].FindControl("ddlAddDLType");
                    RadTextBox txtAddDLNumber = (RadTextBox)footeritem["EDL_NUMBER"].FindControl("txtAddDLNumber");
                    RadTextBox txtAddIssuePlace = (RadTextBox)footeritem["EDL_ISSUEPLACE"].FindControl("txtAddIssuePlace");
                    RadComboBox ddlAddCountry = (RadComboBox)footeritem["CON_TITLE"].FindControl("ddlAddCountry");

                    RadDatePicker txtIssueDateAdd = (RadDatePicker)footeritem["EDL_ISSUEDATE"].FindControl("txtIssueDateAdd");
                    RadDatePicker txtExpiryDateAdd = (RadDatePicker)footeritem["EDL_EXPIRYDATE"].FindControl("txtExpiryDateAdd");

                    EDLschema.EmployeeID     = lblEmp_Id.Text;
                    // The new record's sequence number comes from the business layer for this
                    // employee before the insert; the user never types it.
                    EDLschema.SequenceNumber = blEmployee.GetNextEmployeeDrivingLicenseId(lblEmp_Id.Text);
                    EDLschema.LicenseNumber  = txtAddDLNumber.Text;

                    
                    // The same rules as the update path apply: index 0 leaves type and country
                    // unset, issue place is always sent, and a cleared date picker leaves that
                    // date unset.
                    if(ddlAddDLType.SelectedIndex > 0)
                     EDLschema.LicenseType    = ddlAddDLType.SelectedItem.Text;

                     EDLschema.IssuePlace     = txtAddIssuePlace.Text;

                    if (txtIssueDateAdd.SelectedDate != null)
                        EDLschema.IssueDate      = Convert.ToDateTime(txtIssueDateAdd.SelectedDate);

                    if (txtExpiryDateAdd.SelectedDate != null)
                        EDLschema.ExpiryDate     = Convert.ToDateTime(txtExpiryDateAdd.SelectedDate);

                    
                     if (ddlAddCountry.SelectedIndex > 0)
                         EDLschema.Country = ddlAddCountry.SelectedValue;

                    envelope.SetMaster(EDLschema);

                    // A return of 1 from InsertDrivingLicense triggers the same reload, re-bind
                    // and status images as an update, with a "Saved" message.
                    returnValue = blEmployee.InsertDrivingLicense(envelope);

                    if (returnValue == 1)
                    {
                        EmployeeDrivingLicense(lblEmp_Id.Text);
                        RadGridDriv.DataBind();
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;

                        Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Success);

                        ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }
                catch (System.Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;

                    string errorMessage = Utilities.GetExceptionMessage(ex.Message);

                    if (errorMessage != null)
                        Utilities.SetMessage(lblMessage, errorMessage, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                    ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }
        }

      

        /// <summary>
        /// Runs for each RadGridPass item as it binds. For data rows it fills the city and country
        /// combos and selects each row's stored values, then sets the issue and expiry pickers. For
        /// the footer it fills the add-row combos with the same lists and selects nothing. Both
        /// lists are fetched again for every such item; with three data rows plus the footer, that
        /// is eight GetAll calls.
        /// </summary>
        protected void RadGridPass_ItemDataBound(object sender, GridItemEventArgs e)
        {

            // Data rows in edit mode are skipped entirely, so their combos and pickers are not
            // filled here.
            if (e.Item is GridDataItem && !e.Item.IsInEditMode)
            {
                #region Loading City Combo For the Items

                IBLOperations blOp = SetupBLFactory.GetCity();
                // Active and inactive cities are both loaded, so a row whose stored city is
                // inactive can still show it selected. GetMaster's result is cast to a DataSet
                // whose first table holds the rows.
                DataSet ds = (DataSet)blOp.GetAll(RecordStatus.Active | RecordStatus.Inactive).GetMaster();

                // With no city rows the combo receives nothing at all, not even the "Please
                // Select" entry.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // The placeholder, with value "0", goes first so it sits at index 0. That
                    // matches the driving grid's handler, where index 0 is never sent.
                    RadComboBoxItem item = new RadComboBoxItem();
                    item.Value = "0";
                    item.Text = "Please Select";

                    GridDataItem rowitem = e.Item as GridDataItem;
                    // The combo lives in the EPT_ISSUEPLACE cell. The null check lets an item
                    // whose template lacks it skip the fill.
                    RadComboBox ddlIssuePlace = (RadComboBox)rowitem["EPT_ISSUEPLACE"].FindControl("ddlEditPassIssuePlace");

                    if (ddlIssuePlace != null)
                    {
                        ddlIssuePlace.Items.Add(item);

                        foreach (DataRow row in ds.Tables[0].Rows)
                        {
                            RadComboBoxItem itemCity = new RadComboBoxItem();
                            itemCity.Value = row["CTY_ID"].ToString();
                            itemCity.Text = row["CTY_TITLE"].ToString();
                            ddlIssuePlace.Items.Add(itemCity);
                        }
                        //Get the Value of Passport Issue Place
                        string strPassIssuePlc = ((Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["EPT_ISSUEPLACE"].ToString();

                        //Compare Passport Issue Place with Stored Values and Find Index of It
                        foreach (RadComboBoxItem itemPassIssuePlace in ddlIssuePlace.Items)
                        {
                            // The placeholder is skipped, so a stored value of "0" never selects
                            // it.
                            if (itemPassIssuePlace.Value == "0") continue;

                            // Only the text before the first comma of each item value is compared
                            // with the stored key, so the value "12,A" matches a stored "12". The
                            // first match is selected and ends the loop; with no match the default
                            // selection stays.
                            if (itemPassIssuePlace.Value.Split(',')[0].Equals(strPassIssuePlc))
                            {
                                itemPassIssuePlace.Selected = true;
                                break;
                            }
                        }
                    }
                }

                #endregion

                #region Loading Country Combo for the Items

                // Repeats the same active-plus-inactive fetch and fill for countries, reusing blOp
                // and ds.
                blOp = SetupBLFactory.GetCountry();
                ds = (DataSet)blOp.GetAll(RecordStatus.Active | RecordStatus.Inactive).GetMaster();

                if (ds.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem item = new RadComboBoxItem();
                    item.Value = "0";
                    item.Text = "Please Select";

                    GridDataItem rowItem = e.Item as GridDataItem;
                    // The variable ddlAddCountry holds this row's ddlEditPassCountry combo from
                    // the CON_TITLE cell.
                    RadComboBox ddlAddCountry = (RadComboBox)rowItem["CON_TITLE"].FindControl("ddlEditPassCountry");

                    if (ddlAddCountry != null)
                    {
                        ddlAddCountry.Items.Add(item);

                        foreach (DataRow row in ds.Tables[0].Rows)
                        {
                            RadComboBoxItem itemCountry = new RadComboBoxItem();
                            itemCountry.Value = row["CON_ID"].ToString();
                            itemCountry.Text = row["CON_TITLE"].ToString();
                            ddlAddCountry.Items.Add(itemCountry);
                        }


                        //Get the Value of Passport Country_ID
                        string strPassCountry_ID = ((Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["CON_ID"].ToString();

                        //Compare Passport Country_ID with Stored Values and Find Index of It
                        foreach (RadComboBoxItem itemCountry in ddlAddCountry.Items)
                        {
                            if (itemCountry.Value == "0") continue;

                            // The row's CON_ID data key is matched the same way as the city, so
                            // CON_ID must be among the grid's data key names.
                            if (itemCountry.Value.Split(',')[0].Equals(strPassCountry_ID))
                            {
                                itemCountry.Selected = true;
                                break;
                            }
                        }
                    }
                }

                #endregion

                #region Passport Issue and Expiry date

                // The stored dates are held as text in hidden labels. Each is parsed with
                // Convert.ToDateTime under the server's current culture and set on the matching
                // picker.
                GridDataItem passItem = (GridDataItem)e.Item;

                Label lblPassIssueDate = (Label)passItem["EPT_ISSUEDATE"].FindControl("hPassIssueDate");
                RadDatePicker dpPassIssueDate = (RadDatePicker)passItem["EPT_ISSUEDATE"].FindControl("txtPassIssueDateEdit");

                // Empty text is skipped because Convert.ToDateTime("") throws a FormatException.
                // This handler has no try, so text that cannot be parsed propagates out of the
                // event.
                if(lblPassIssueDate.Text != string.Empty)
                    dpPassIssueDate.SelectedDate = Convert.ToDateTime(lblPassIssueDate.Text);


                Label lblPassExpiryDate = (Label)passItem["EPT_EXPIRYDATE"].FindControl("hPassExpiryDate");
                RadDatePicker dpPassExpiryDate = (RadDatePicker)passItem["EPT_EXPIRYDATE"].FindControl("txtPassExpiryDateEdit");

                if (lblPassExpiryDate.Text != string.Empty && lblPassExpiryDate.Text != null)
                    dpPassExpiryDate.SelectedDate = Convert.ToDateTime(lblPassExpiryDate.Text);

                #endregion
            }
            
            // The footer is the add row and has no stored values, so only the lists are filled and
            // nothing is preselected.
            if (e.Item is GridFooterItem && !e.Item.IsInEditMode)
            {
                #region Loading City Combo For the Items

                IBLOperations blOp = SetupBLFactory.GetCity();
                DataSet ds = (DataSet)blOp.GetAll(RecordStatus.Active | RecordStatus.Inactive).GetMaster();

                if (ds.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem item = new RadComboBoxItem();
                    item.Value = "0";
                    item.Text = "Please Select";

                    GridFooterItem footeritem = (GridFooterItem)e.Item;
                    RadComboBox ddlAddIssuePlace = (RadComboBox)footeritem["EPT_ISSUEPLACE"].FindControl("ddlAddPassIssuePlace");

                    if (ddlAddIssuePlace != null)
                    {
                        // The add combo gets the same "0" placeholder first, followed by every
                        // city.
                        ddlAddIssuePlace.Items.Add(item);

                        foreach (DataRow row in ds.Tables[0].Rows)
                        {
                            RadComboBoxItem itemCity = new RadComboBoxItem();
                            itemCity.Value = row["CTY_ID"].ToString();
                            itemCity.Text = row["CTY_TITLE"].ToString();
                            ddlAddIssuePlace.Items.Add(itemCity);
                        }
                    }
                }

                #endregion

                #region Loading Country Combo for the Items

                // Countries are fetched and filled into ddlAddPassCountry the same way, again only
                // when the query returns rows.
                blOp = SetupBLFactory.GetCountry();
                ds = (DataSet)blOp.GetAll(RecordStatus.Active | RecordStatus.Inactive).GetMaster();

                if (ds.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem item = new RadComboBoxItem();
                    item.Value = "0";
                    item.Text = "Please Select";

                    GridFooterItem footeritem = (GridFooterItem)e.Item;
                    RadComboBox ddlAddCountry = (RadComboBox)footeritem["CON_TITLE"].FindControl("ddlAddPassCountry");

                    if (ddlAddCountry != null)
                    {
                        ddlAddCountry.Items.Add(item);

                        foreach (DataRow row in ds.Tables[0].Rows)
                        {
                            RadComboBoxItem itemCountry = new RadComboBoxItem();
                            itemCountry.Value = row["CON_ID"].ToString();
                            itemCountry.Text = row["CON_TITLE"].ToString();
                            ddlAddCountry.Items.Add(itemCountry);
                        }
                    }
                }

                #endregion
            }
        }
    }
}
