/*
 * Code-behind for a user control that lets a user maintain an employee's driving licences and
 * shows passport rows in a second grid. RadGridDriv_ItemCommand handles the driving grid's row
 * commands: it swaps labels and editors by visibility for edit and cancel, and it builds an
 * EmployeeDrivingLicenseSchema inside an IEnvelope for the update, delete and insert calls to the
 * IBLEmployee business object. After a successful call it reloads the licences through
 * EmployeeDrivingLicense, rebinds the grid and shows a success message. RadGridPass_ItemDataBound
 * fills the passport grid's city and country combo boxes from the setup business layer and
 * preselects each row's stored values. lblEmp_Id supplies the employee ID, and lblMessage,
 * imgsuccess and imgerror carry the result of each command.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class HealthHistory : BaseClass
    {
        /// <summary>
        /// Dispatches on e.CommandName, and each command name matches at most one branch. The edit
        /// and cancel branches only change control visibility. The update, delete and insert
        /// branches call the business layer and report through lblMessage and the success and error
        /// images.
        /// </summary>
        protected void RadGridDriv_ItemCommand(object source, GridCommandEventArgs e)
        {
            #region "Driving Edit"

            // Inline editing works by visibility: each cell holds both a display label and an
            // editor, and this branch hides the labels and shows the editors instead of using the
            // grid's own edit mode.
            if (e.CommandName.Equals("EditDriv"))
            {
                // The direct cast assumes the command came from a data row; a header or footer
                // item here would throw an InvalidCastException.
                GridDataItem dataItem = (GridDataItem)e.Item;

                // Every control is looked up by its column unique name and control ID. A renamed
                // ID in the markup makes FindControl return null, and the first Visible assignment
                // below would then throw.
                ImageButton imgbtnupdate = (ImageButton)dataItem["Action"].FindControl("lnkUpdateDriv");
                ImageButton imgbtncancel = (ImageButton)dataItem["Action"].FindControl("lnkCancelDriv");
                ImageButton imgbtnedit = (ImageButton)dataItem["Action"].FindControl("lnkEditDriv");
                ImageButton imgbtndelete = (ImageButton)dataItem["Action"].FindControl("lnkDeleteDriv");
                Label lblDrivSeqNo = (Label)dataItem["EDL_SEQUENCENO"].FindControl("lblDrivSeqNo");
                Label lblDLNumber = (Label)dataItem["EDL_NUMBER"].FindControl("lblDLNumber");
                RadTextBox txtEditDLNumber = (RadTextBox)dataItem["EDL_NUMBER"].FindControl("txtEditDLNumber");
                Label lblDLType = (Label)dataItem["EDL_TYPE"].FindControl("lblDLType");
                RadComboBox ddlEditDLType = (RadComboBox)dataItem["EDL_TYPE"].FindControl("ddlEditDLType");
                RadDatePicker txtIssueDateEdit = (RadDatePicker)dataItem["EDL_ISSUEDATE"].FindControl("txtIssueDateEdit");
                Label lblIssueDate = (Label)dataItem["EDL_ISSUEDATE"].FindControl("lblIssueDate");
                RadDatePicker txtExpiryDateEdit = (RadDatePicker)dataItem["EDL_EXPIRYDATE"].FindControl("txtExpiryDateEdit");
                Label lblExpiryDate = (Label)dataItem["EDL_EXPIRYDATE"].FindControl("lblExpiryDate");
                RadTextBox txtEditIssuePlace = (RadTextBox)dataItem["EDL_ISSUEPLACE"].FindControl("txtEditIssuePlace");
                Label lblIssuePlace = (Label)dataItem["EDL_ISSUEPLACE"].FindControl("lblIssuePlace");
                Label lblCountry = (Label)dataItem["CON_TITLE"].FindControl("lblCountry");
                RadComboBox ddlEditCountry = (RadComboBox)dataItem["CON_TITLE"].FindControl("ddlEditCountry");

                // In edit mode, Edit and Delete are hidden so the only actions offered are Update
                // and Cancel.
                imgbtnedit.Visible = false;
                imgbtndelete.Visible = false;
                lblDLNumber.Visible = false;
                lblDLType.Visible = false;
                lblIssueDate.Visible = false;
                lblExpiryDate.Visible = false;
                lblIssuePlace.Visible = false;
                lblCountry.Visible = false;

                // The editors show whatever values they were given before this postback; this
                // branch does not copy the label text into them.
                imgbtnupdate.Visible = true;
                imgbtncancel.Visible = true;
                txtEditDLNumber.Visible = true;
                ddlEditDLType.Visible = true;
                txtIssueDateEdit.Visible = true;
                txtExpiryDateEdit.Visible = true;
                txtEditIssuePlace.Visible = true;
                ddlEditCountry.Visible = true;


                // Runs $.hideprogress() in the browser once the postback response loads. Every
                // branch uses the same type and key, so one response registers the script only
                // once.
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
            
            #endregion

            #region "Driving Cancel"

            // Cancel is the exact reverse of the edit branch: labels and Edit/Delete are shown
            // again and the editors hidden. Nothing is saved, and the editors keep any values
            // typed into them.
            if (e.CommandName.Equals("CancelDriv"))
            {
                GridDataItem dataItem = (GridDataItem)e.Item;

                ImageButton imgbtnupdate = (ImageButton)dataItem["Action"].FindControl("lnkUpdateDriv");
                ImageButton imgbtncancel = (ImageButton)dataItem["Action"].FindControl("lnkCancelDriv");
                ImageButton imgbtnedit = (ImageButton)dataItem["Action"].FindControl("lnkEditDriv");
                ImageButton imgbtndelete = (ImageButton)dataItem["Action"].FindControl("lnkDeleteDriv");
                Label lblDrivSeqNo = (Label)dataItem["EDL_SEQUENCENO"].FindControl("lblDrivSeqNo");
                Label lblDLNumber = (Label)dataItem["EDL_NUMBER"].FindControl("lblDLNumber");
                RadTextBox txtEditDLNumber = (RadTextBox)dataItem["EDL_NUMBER"].FindControl("txtEditDLNumber");
                Label lblDLType = (Label)dataItem["EDL_TYPE"].FindControl("lblDLType");
                RadComboBox ddlEditDLType = (RadComboBox)dataItem["EDL_TYPE"].FindControl("ddlEditDLType");
                RadDatePicker txtIssueDateEdit = (RadDatePicker)dataItem["EDL_ISSUEDATE"].FindControl("txtIssueDateEdit");
                Label lblIssueDate = (Label)dataItem["EDL_ISSUEDATE"].FindControl("lblIssueDate");
                RadDatePicker txtExpiryDateEdit = (RadDatePicker)dataItem["EDL_EXPIRYDATE"].FindControl("txtExpiryDateEdit");
                Label lblExpiryDate = (Label)dataItem["EDL_EXPIRYDATE"].FindControl("lblExpiryDate");
                RadTextBox txtEditIssuePlace = (RadTextBox)dataItem["EDL_ISSUEPLACE"].FindControl("txtEditIssuePlace");
                Label lblIssuePlace = (Label)dataItem["EDL_ISSUEPLACE"].FindControl("lblIssuePlace");
                Label lblCountry = (Label)dataItem["CON_TITLE"].FindControl("lblCountry");
                RadComboBox ddlEditCountry = (RadComboBox)dataItem["CON_TITLE"].FindControl("ddlEditCountry");
                
                // These visibility values must mirror the edit branch one for one; a control left
                // out of either list stays in the wrong state after a round trip.
                imgbtnedit.Visible = true;
                imgbtndelete.Visible = true;
                lblDLNumber.Visible = true;
                lblDLType.Visible = true;
                lblIssueDate.Visible = true;
                lblExpiryDate.Visible = true;
                lblIssuePlace.Visible = true;
                lblCountry.Visible = true;

                // Hiding Update and Cancel returns the row to its read-only layout until EditDriv
                // is issued again.
                imgbtnupdate.Visible = false;
                imgbtncancel.Visible = false;
                txtEditDLNumber.Visible = false;
                ddlEditDLType.Visible = false;
                txtIssueDateEdit.Visible = false;
                txtExpiryDateEdit.Visible = false;
                txtEditIssuePlace.Visible = false;
                ddlEditCountry.Visible = false;

                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
            
            #endregion

            #region "Driving Update"
            else if (e.CommandName.Equals("UpdateDriv"))
            {
                // The edit controls are read from the same row that EditDriv switched on, so their
                // values are what the user typed in this postback.
                GridDataItem dataItem = (GridDataItem)e.Item;

                Label lblDrivSeqNo = (Label)dataItem["EDL_SEQUENCENO"].FindControl("lblDrivSeqNo");
                Label lblDLNumber = (Label)dataItem["EDL_NUMBER"].FindControl("lblDLNumber");
                RadTextBox txtEditDLNumber = (RadTextBox)dataItem["EDL_NUMBER"].FindControl("txtEditDLNumber");
                Label lblDLType = (Label)dataItem["EDL_TYPE"].FindControl("lblDLType");
                RadComboBox ddlEditDLType = (RadComboBox)dataItem["EDL_TYPE"].FindControl("ddlEditDLType");
                RadDatePicker txtIssueDateEdit = (RadDatePicker)dataItem["EDL_ISSUEDATE"].FindControl("txtIssueDateEdit");
                Label lblIssueDate = (Label)dataItem["EDL_ISSUEDATE"].FindControl("lblIssueDate");
                RadDatePicker txtExpiryDateEdit = (RadDatePicker)dataItem["EDL_EXPIRYDATE"].FindControl("txtExpiryDateEdit");
                Label lblExpiryDate = (Label)dataItem["EDL_EXPIRYDATE"].FindControl("lblExpiryDate");
                RadTextBox txtEditIssuePlace = (RadTextBox)dataItem["EDL_ISSUEPLACE"].FindControl("txtEditIssuePlace");
                Label lblIssuePlace = (Label)dataItem["EDL_ISSUEPLACE"].FindControl("lblIssuePlace");
                Label lblCountry = (Label)dataItem["CON_TITLE"].FindControl("lblCountry");
                RadComboBox ddlEditCountry = (RadComboBox)dataItem["CON_TITLE"].FindControl("ddlEditCountry");

                try
                {
                    // The business object, envelope and schema are created inside the try block,
                    // so a factory failure is reported in lblMessage like any other error.
                    IBLEmployee blemployee = SetupBLFactory.GetEmployee();
                    IEnvelope envelope = new Envelope();
                    EmployeeDrivingLicenseSchema schema = new EmployeeDrivingLicenseSchema();

                    int i = 0;
                    
                    // The employee comes from the page label rather than the row's data keys, so
                    // the update always targets the employee currently shown.
                    schema.EmployeeID = lblEmp_Id.Text;
                    // The sequence number identifies the licence row being changed. A blank or
                    // non-numeric label makes Convert.ToInt32 throw, and the catch block reports
                    // that error.
                    schema.SequenceNumber = Convert.ToInt32(lblDrivSeqNo.Text);
                    schema.LicenseNumber = txtEditDLNumber.Text;

                    // Index 0 counts as "no choice", so the schema's LicenseType keeps its
                    // default. The stored value is the item's display text, not its value.
                    if (ddlEditDLType.SelectedIndex > 0)
                        schema.LicenseType = ddlEditDLType.SelectedItem.Text;
                    schema.IssuePlace = txtEditIssuePlace.Text;
                    // Blank pickers leave the schema's date fields at their defaults instead of
                    // writing a date; Convert.ToDateTime runs only when HasValue is true.
                    if(txtIssueDateEdit.SelectedDate.HasValue)
                        schema.IssueDate = Convert.ToDateTime(txtIssueDateEdit.SelectedDate);
                    if(txtExpiryDateEdit.SelectedDate.HasValue)
                        schema.ExpiryDate = Convert.ToDateTime(txtExpiryDateEdit.SelectedDate);
                    // Unlike the licence type, the country is stored by SelectedValue, which is
                    // the item's value rather than its visible title.
                    if (ddlEditCountry.SelectedIndex > 0)
                        schema.Country = ddlEditCountry.SelectedValue;

                    // The schema travels to the business layer as the envelope's master record.
                    envelope.SetMaster(schema);

                    // Success is judged solely by a return of 1. For example, a return of 0 skips
                    // the block below: no reload and no message, so the row stays in edit mode.
                    i = blemployee.EditDrivingLicense(envelope);

                    if (i == 1)
                    {
                        // The licence data is reloaded before DataBind so the grid binds fresh
                        // rows; the rebind also returns the edited row to its label layout.
                        EmployeeDrivingLicense(lblEmp_Id.Text);
                        RadGridDriv.DataBind();
                        this.imgsuccess.Visible = true;
                        this.imgerror.Visible = false;
                        Utilities.SetMessage(lblMessage, "Record Updated Successfully", MessageType.Success);
                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }
                catch (Exception ex)
                {
                    // The error image replaces the success image so only one of them shows.
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    // GetExceptionMessage maps the raw exception text to a display message; when
                    // it returns null, the raw text is shown instead.
                    string message = Utilities.GetExceptionMessage(ex.Message);
                    if (message != null)
                        Utilities.SetMessage(lblMessage, message, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            } 
            #endregion

            #region "Driving Delete"
            else if (e.CommandName.Equals("DeleteDriv"))
            {
                // Delete reads its keys from the grid's DataKeyValues, so EMP_ID and
                // EDL_SEQUENCENO must be listed in the table view's DataKeyNames for the lookups
                // to succeed.
                GridDataItem dataItem = (GridDataItem)e.Item;

                // ItemIndex selects this row's entry in DataKeyValues. ToString is called
                // directly, so a missing key throws before the try block is reached.
                string empid = dataItem.OwnerTableView.DataKeyValues[dataItem.ItemIndex]["EMP_ID"].ToString();
                string slno = dataItem.OwnerTableView.DataKeyValues[dataItem.ItemIndex]["EDL_SEQUENCENO"].ToString();

                IBLEmployee blemployee = SetupBLFactory.GetEmployee();
                IEnvelope envelope = new Envelope();
                EmployeeDrivingLicenseSchema schema = new EmployeeDrivingLicenseSchema();

                try
                {
                    schema.EmployeeID = empid;
                    // An empty sequence key leaves SequenceNumber at the schema's default instead
                    // of failing in Convert.ToInt32.
                    if(slno != string.Empty)
                        schema.SequenceNumber = Convert.ToInt32(slno);

                    envelope.SetMaster(schema);

                    int i = 0;

                    // As with update, only a return of 1 triggers the reload and the success
                    // message; any other value leaves the page as it was.
                    i = blemployee.RemoveDriving(envelope);

                    if (i == 1)
                    {
                        this.imgsuccess.Visible = true;
                        this.imgerror.Visible = false;
                        // The reload uses lblEmp_Id rather than the empid read from the row, so it
                        // refreshes the employee shown on the page.
                        EmployeeDrivingLicense(lblEmp_Id.Text);
                        RadGridDriv.DataBind();
                        Utilities.SetMessage(lblMessage, "Record Deleted Successfully", MessageType.Success);
                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }
                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    string message = Utilities.GetExceptionMessage(ex.Message);
                    if (message != null)
                        Utilities.SetMessage(lblMessage, message, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }
            #endregion

            #region "Driving Insert"
            else if (e.CommandName.Equals("AddNew"))
            {
                try
                {
                    IBLEmployee blemployee = SetupBLFactory.GetEmployee();
                    IEnvelope envelope = new Envelope();
                    EmployeeDrivingLicenseSchema schema = new EmployeeDrivingLicenseSchema();

                    int i = 0;

                    // "AddNew" is raised from the footer row, which holds the insert controls. The
                    // cast would throw for any other item type, and the catch below reports it.
                    GridFooterItem footerItem = (GridFooterItem)e.Item;
                    RadComboBox ddlDLType = (RadComboBox)footerItem["EDL_TYPE"].FindControl("ddlAddDLType");
                    RadTextBox txtDLNumber = (RadTextBox)footerItem["EDL_NUMBER"].FindControl("txtAddDLNumber");
                    RadTextBox txtIssuePlace = (RadTextBox)footerItem["EDL_ISSUEPLACE"].FindControl("txtAddIssuePlace");
                    RadComboBox ddlCountry = (RadComboBox)footerItem["CON_TITLE"].FindControl("ddlAddCountry");
                    RadDatePicker txtIssueDate = (RadDatePicker)footerItem["EDL_ISSUEDATE"].FindControl("txtIssueDateAdd");
                    RadDatePicker txtExpiryDate = (RadDatePicker)footerItem["EDL_EXPIRYDATE"].FindControl("txtExpiryDateAdd");
                    
                    schema.EmployeeID = lblEmp_Id.Text;
                    // The business layer supplies the next sequence number for this employee
                    // before the insert, so the new row's key does not come from the page.
                    schema.SequenceNumber = blemployee.GetNextEmployeeDrivingLicenseId(lblEmp_Id.Text);
                    schema.LicenseNumber = txtDLNumber.Text;

                    // The same rules as update apply: placeholder index 0 leaves the type unset,
                    // the type is stored as text and the country as a value.
                    if (ddlDLType.SelectedIndex > 0)
                        schema.LicenseType = ddlDLType.SelectedItem.Text;
                    
                    schema.IssuePlace = txtIssuePlace.Text;
                    if (txtIssueDate.SelectedDate.HasValue)
                        schema.IssueDate = Convert.ToDateTime(txtIssueDate.SelectedDate);
                    if (txtExpiryDate.SelectedDate.HasValue)
                        schema.ExpiryDate = Convert.ToDateTime(txtExpiryDate.SelectedDate);
                    if (ddlCountry.SelectedIndex > 0)
                        schema.Country = ddlCountry.SelectedValue;
                    
                    envelope.SetMaster(schema);

                    // Insert follows the same contract as update and delete: a return of 1 means
                    // saved.
                    i = blemployee.InsertDrivingLicense(envelope);

                    // After a successful insert, reloading and rebinding also recreates the
                    // footer, so the add controls come back empty.
                    if (i == 1)
                    {
                        EmployeeDrivingLicense(lblEmp_Id.Text);
                        RadGridDriv.DataBind();
                        this.imgsuccess.Visible = true;
                        this.imgerror.Visible = false;
                        Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Success);
                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }
                catch (Exception ex)
                {
                    // The footer inputs are not cleared when the insert fails, so the user can
                    // correct them and submit again.
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    string message = Utilities.GetExceptionMessage(ex.Message);
                    if (message != null)
                        Utilities.SetMessage(lblMessage, message, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }
            #endregion
        }
        /// <summary>
        /// Runs once per passport grid item during data binding. Data rows that are not in the
        /// grid's edit mode get edit combos filled and preselected and their date pickers set; the
        /// footer gets empty add combos.
        /// </summary>
        protected void RadGridPass_ItemDataBound(object sender, GridItemEventArgs e)
        {
            // Rows are checked with IsInEditMode because this grid also edits by visibility, so
            // the editors in ordinary rows must be filled during binding.
            if (e.Item is GridDataItem && !e.Item.IsInEditMode)
            {
                IBLOperations blOperations = SetupBLFactory.GetCity();
                // Cities are loaded with RecordStatus.All once per row. On a grid of 20 rows that
                // is 20 city queries plus 20 country queries.
                DataSet dsgetall = (DataSet)blOperations.GetAll(RecordStatus.All).GetMaster();
                // An empty city table skips the whole block, so the combo gets no placeholder and
                // no items.
                if (dsgetall.Tables[0].Rows.Count > 0)
                {
                    // The "Please Select" item is given the value "0" so the selection loops below
                    // can skip it.
                    RadComboBoxItem combo = new RadComboBoxItem();
                    combo.Value = "0";
                    combo.Text = "Please Select";
                    GridDataItem item = (GridDataItem)e.Item;
                    RadComboBox ddlPassIssuePlace = (RadComboBox)item["EPT_ISSUEPLACE"].FindControl("ddlEditPassIssuePlace");
                    // The null check lets the method run on a row template that has no such combo
                    // box without throwing.
                    if (ddlPassIssuePlace != null)
                    {
                        ddlPassIssuePlace.Items.Add(combo);
                        foreach (DataRow drdepartment in dsgetall.Tables[0].Rows)
                        {
                            RadComboBoxItem comboItem = new RadComboBoxItem();
                            comboItem.Value = drdepartment["CTY_ID"].ToString();
                            comboItem.Text = drdepartment["CTY_TITLE"].ToString();

                            ddlPassIssuePlace.Items.Add(comboItem);
                        }

                        // The row's stored issue place is compared against each item's value,
                        // which holds a city ID (CTY_ID).
                        string selectedpassissueplace = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["EPT_ISSUEPLACE"].ToString();
                        foreach (RadComboBoxItem item1 in ddlPassIssuePlace.Items)
                        {
                            // The placeholder item is skipped so that a stored value of "0" cannot
                            // select it.
                            if (item1.Value == "0")
                            { }
                            else
                            {
                                // Only the part of the value before the first comma is compared;
                                // an ID without commas is compared whole. For example, the value
                                // "12" matches a stored "12". The loop stops at the first match,
                                // and with no match nothing is marked selected.
                                if (item1.Value.Split(',')[0].Equals(selectedpassissueplace))
                                {
                                    item1.Selected = true;
                                    break;
                                }
                            }
                        }
                    }
                }

                // The country combo is filled the same way as the city combo, but from the country
                // setup list and CON_ID.
                blOperations = SetupBLFactory.GetCountry();
                dsgetall = (DataSet)blOperations.GetAll(RecordStatus.All).GetMaster();
                if (dsgetall.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem combo = new RadComboBoxItem();
                    combo.Value = "0";
                    combo.Text = "Please Select";
                    GridDataItem item = (GridDataItem)e.Item;
                    RadComboBox ddlPassCountry = (RadComboBox)item["CON_TITLE"].FindControl("ddlEditPassCountry");
                    if (ddlPassCountry != null)
                    {
                        ddlPassCountry.Items.Add(combo);
                        foreach (DataRow drdepartment in dsgetall.Tables[0].Rows)
                        {
                            RadComboBoxItem comboItem = new RadComboBoxItem();
                            comboItem.Value = drdepartment["CON_ID"].ToString();
                            comboItem.Text = drdepartment["CON_TITLE"].ToString();

                            ddlPassCountry.Items.Add(comboItem);
                        }

                        // The data key CON_ID is used for preselection rather than the CON_TITLE
                        // column that the cell shows.
                        string selectedpasscountry = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["CON_ID"].ToString();
                        foreach (RadComboBoxItem item1 in ddlPassCountry.Items)
                        {
                            if (item1.Value == "0")
                            { }
                            else
                            {
                                if (item1.Value.Split(',')[0].Equals(selectedpasscountry))
                                {
                                    item1.Selected = true;
                                    break;
                                }
                            }
                        }
                    }
                }

                // Each stored date is held as text in a label, and the matching date picker is set
                // from it.
                GridDataItem gridpassItemedit = (GridDataItem)e.Item;
                 Label passissueDate = (Label)gridpassItemedit["EPT_ISSUEDATE"].FindControl("hPassIssueDate");
                 RadDatePicker passissDate = (RadDatePicker)gridpassItemedit["EPT_ISSUEDATE"].FindControl("txtPassIssueDateEdit");
                // Convert.ToDateTime parses the label text with the current culture. An unparsable
                // value throws, and this handler does not catch it.
                if (passissueDate.Text != string.Empty)
                    passissDate.SelectedDate = Convert.ToDateTime(passissueDate.Text);

                Label passexpityDate = (Label)gridpassItemedit["EPT_EXPIRYDATE"].FindControl("hPassExpiryDate");
                RadDatePicker passexpDate = (RadDatePicker)gridpassItemedit["EPT_EXPIRYDATE"].FindControl("txtPassExpiryDateEdit");
                // Both the empty check and the null check must pass before parsing, so a missing
                // expiry date leaves the picker blank.
                if (passexpityDate.Text != string.Empty && passexpityDate.Text!=null)
                    passexpDate.SelectedDate = Convert.ToDateTime(passexpityDate.Text);
            }

            // Footer combos get the placeholder and the full lists but no preselection, because
            // the footer is used to add a new passport.
            if (e.Item is GridFooterItem && !e.Item.IsInEditMode)
            {
                IBLOperations blOperations = SetupBLFactory.GetCity();
                DataSet dsgetall = (DataSet)blOperations.GetAll(RecordStatus.All).GetMaster();
                if (dsgetall.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem combo = new RadComboBoxItem();
                    combo.Value = "0";
                    combo.Text = "Please Select";
                    GridFooterItem item = (GridFooterItem)e.Item;
                    // The footer uses its own control IDs (ddlAddPassIssuePlace,
                    // ddlAddPassCountry), separate from the row editors.
                    RadComboBox ddlPassIssuePlace = (RadComboBox)item["EPT_ISSUEPLACE"].FindControl("ddlAddPassIssuePlace");
                    
                    if (ddlPassIssuePlace != null)
                    {
                        ddlPassIssuePlace.Items.Add(combo);
                        foreach (DataRow drdepartment in dsgetall.Tables[0].Rows)
                        {
                            RadComboBoxItem comboItem = new RadComboBoxItem();
                            comboItem.Value = drdepartment["CTY_ID"].ToString();
                            comboItem.Text = drdepartment["CTY_TITLE"].ToString();

                            ddlPassIssuePlace.Items.Add(comboItem);
                        }
                    }
                }

                // The footer also loads the country list again, so each footer bind costs one more
                // city query and one more country query.
                blOperations = SetupBLFactory.GetCountry();
                dsgetall = (DataSet)blOperations.GetAll(RecordStatus.All).GetMaster();
                if (dsgetall.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem combo = new RadComboBoxItem();
                    combo.Value = "0";
                    combo.Text = "Please Select";
                    GridFooterItem item = (GridFooterItem)e.Item;
                    RadComboBox ddlPassCountry = (RadComboBox)item["CON_TITLE"].FindControl("ddlAddPassCountry");
                    if (ddlPassCountry != null)
                    {
                        ddlPassCountry.Items.Add(combo);
                        foreach (DataRow drdepartment in dsgetall.Tables[0].Rows)
                        {
                            RadComboBoxItem comboItem = new RadComboBoxItem();
                            comboItem.Value = drdepartment["CON_ID"].ToString();
                            comboItem.Text = drdepartment["CON_TITLE"].ToString();

                            ddlPassCountry.Items.Add(comboItem);
                        }
                    }
                }

            }
        }
    }
}
