/*
 * Handles the driving-license grid's row commands and fills the passport grid's combo boxes and
 * date pickers on the skill-info page. RadGridDriv_ItemCommand switches a row between read-only
 * labels and inline editors. For update, delete and add it builds an EmployeeDrivingLicenseSchema,
 * wraps it in an Envelope and passes it to the employee business object, and on a result of 1 it
 * reloads the employee's licenses through EmployeeDrivingLicense and rebinds RadGridDriv.
 * RadGridPass_ItemDataBound loads active cities and countries into the passport grid's row and
 * footer combos, and for data rows it preselects the stored values and seeds the date pickers from
 * hidden labels. The command handler reports outcomes through lblMessage and the
 * imgsuccess/imgerror pair.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using System.Data;
using System.Data.OleDb;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using TORSADEX.HR.ADMIN.CORE;
using TORSADEX.HR.ADMIN.BUSINESSLOGIC;
using Telerik.Web.UI;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class SkillInfo : BaseClass
    {
        #region "->Driving License"
        /// <summary>
        /// Dispatches on e.CommandName through separate if tests, of which only one can match a
        /// given command. EditDriv and CancelDriv only flip control visibility inside one row, so
        /// nothing is read or written until UpdateDriv, DeleteDriv or AddNew fires.
        /// </summary>
        protected void RadGridDriv_ItemCommand(object source, GridCommandEventArgs e)
        {
            if (e.CommandName.Equals("EditDriv"))
            {
                // Each cell is found by its column unique name and each control by its template
                // ID. FindControl returns null for a missing ID, which would throw on the Visible
                // assignments below.
                GridDataItem item = (GridDataItem)e.Item;
                ImageButton lnkUpdateDriv = (ImageButton)item["Action"].FindControl("lnkUpdateDriv");
                ImageButton lnkCancelDriv = (ImageButton)item["Action"].FindControl("lnkCancelDriv");
                ImageButton lnkEditDriv = (ImageButton)item["Action"].FindControl("lnkEditDriv");
                ImageButton lnkDeleteDriv = (ImageButton)item["Action"].FindControl("lnkDeleteDriv");
                Label lblDrivSeqNo = (Label)item["EDL_SEQUENCENO"].FindControl("lblDrivSeqNo");
                Label lblDLNumber = (Label)item["EDL_NUMBER"].FindControl("lblDLNumber"); RadTextBox txtDLNumber = (RadTextBox)item["EDL_NUMBER"].FindControl("txtEditDLNumber");
                Label lblDLType = (Label)item["EDL_TYPE"].FindControl("lblDLType"); RadComboBox ddlDLType = (RadComboBox)item["EDL_TYPE"].FindControl("ddlEditDLType");
                RadDatePicker txtIssueDate = (RadDatePicker)item["EDL_ISSUEDATE"].FindControl("txtIssueDateEdit");
                Label lblIssueDate = (Label)item["EDL_ISSUEDATE"].FindControl("lblIssueDate");
                RadDatePicker txtExpiryDate = (RadDatePicker)item["EDL_EXPIRYDATE"].FindControl("txtExpiryDateEdit");
                Label lblExpiryDate = (Label)item["EDL_EXPIRYDATE"].FindControl("lblExpiryDate");
                RadTextBox txtIssuePlace = (RadTextBox)item["EDL_ISSUEPLACE"].FindControl("txtEditIssuePlace"); Label lblIssuePlace = (Label)item["EDL_ISSUEPLACE"].FindControl("lblIssuePlace");
                Label lblCountry = (Label)item["CON_TITLE"].FindControl("lblCountry"); RadComboBox ddlCountry = (RadComboBox)item["CON_TITLE"].FindControl("ddlEditCountry");

                // The row's edit state is nothing more than this visibility swap: Edit/Delete and
                // the labels are hidden, and Update/Cancel and the editors are shown. Other rows
                // keep their labels.
                lnkEditDriv.Visible = false; lnkDeleteDriv.Visible = false; lblDLNumber.Visible = false; lblDLType.Visible = false; lblIssueDate.Visible = false;
                lblExpiryDate.Visible = false; lblIssuePlace.Visible = false; lblCountry.Visible = false; lnkUpdateDriv.Visible = true; lnkCancelDriv.Visible = true;
                txtDLNumber.Visible = true; ddlDLType.Visible = true; txtIssueDate.Visible = true; txtExpiryDate.Visible = true; txtIssuePlace.Visible = true; ddlCountry.Visible = true;
                // Emits the $.hideprogress() client script with this response. The same key is
                // used in every branch of both command groups.
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }

            // Mirror of EditDriv: labels and Edit/Delete come back and the editors are hidden.
            // Values typed into the editors are neither saved nor cleared here.
            if (e.CommandName.Equals("CancelDriv"))
            {
                GridDataItem item = (GridDataItem)e.Item;
                ImageButton lnkUpdateDriv = (ImageButton)item["Action"].FindControl("lnkUpdateDriv");
                ImageButton lnkCancelDriv = (ImageButton)item["Action"].FindControl("lnkCancelDriv");
                ImageButton lnkEditDriv = (ImageButton)item["Action"].FindControl("lnkEditDriv");
                ImageButton lnkDeleteDriv = (ImageButton)item["Action"].FindControl("lnkDeleteDriv");
                Label lblDrivSeqNo = (Label)item["EDL_SEQUENCENO"].FindControl("lblDrivSeqNo");
                Label lblDLNumber = (Label)item["EDL_NUMBER"].FindControl("lblDLNumber"); RadTextBox txtDLNumber = (RadTextBox)item["EDL_NUMBER"].FindControl("txtEditDLNumber");
                Label lblDLType = (Label)item["EDL_TYPE"].FindControl("lblDLType"); RadComboBox ddlDLType = (RadComboBox)item["EDL_TYPE"].FindControl("ddlEditDLType");
                RadDatePicker txtIssueDate = (RadDatePicker)item["EDL_ISSUEDATE"].FindControl("txtIssueDateEdit");
                Label lblIssueDate = (Label)item["EDL_ISSUEDATE"].FindControl("lblIssueDate");
                RadDatePicker txtExpiryDate = (RadDatePicker)item["EDL_EXPIRYDATE"].FindControl("txtExpiryDateEdit");
                Label lblExpiryDate = (Label)item["EDL_EXPIRYDATE"].FindControl("lblExpiryDate");
                RadTextBox txtIssuePlace = (RadTextBox)item["EDL_ISSUEPLACE"].FindControl("txtEditIssuePlace"); Label lblIssuePlace = (Label)item["EDL_ISSUEPLACE"].FindControl("lblIssuePlace");
                Label lblCountry = (Label)item["CON_TITLE"].FindControl("lblCountry"); RadComboBox ddlCountry = (RadComboBox)item["CON_TITLE"].FindControl("ddlEditCountry");

                // Every assignment is the exact inverse of the EditDriv block, so the two blocks
                // must change together when a column is added.
                lnkEditDriv.Visible = true; lnkDeleteDriv.Visible = true; lblDLNumber.Visible = true; lblDLType.Visible = true; lblIssueDate.Visible = true;
                lblExpiryDate.Visible = true; lblIssuePlace.Visible = true; lblCountry.Visible = true; lnkUpdateDriv.Visible = false; lnkCancelDriv.Visible = false;
                txtDLNumber.Visible = false; ddlDLType.Visible = false; txtIssueDate.Visible = false; txtExpiryDate.Visible = false; txtIssuePlace.Visible = false; ddlCountry.Visible = false;
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }

            // Saves the values from the row's editor controls, not its labels, so it reflects what
            // the user entered after EditDriv showed them.
            if (e.CommandName.Equals("UpdateDriv"))
            {
                GridDataItem item = (GridDataItem)e.Item;
                Label lblDrivSeqNo = (Label)item["EDL_SEQUENCENO"].FindControl("lblDrivSeqNo");
                Label lblDLNumber = (Label)item["EDL_NUMBER"].FindControl("lblDLNumber"); RadTextBox txtDLNumber = (RadTextBox)item["EDL_NUMBER"].FindControl("txtEditDLNumber");
                Label lblDLType = (Label)item["EDL_TYPE"].FindControl("lblDLType"); RadComboBox ddlDLType = (RadComboBox)item["EDL_TYPE"].FindControl("ddlEditDLType");
                RadDatePicker txtIssueDate = (RadDatePicker)item["EDL_ISSUEDATE"].FindControl("txtIssueDateEdit");
                Label lblIssueDate = (Label)item["EDL_ISSUEDATE"].FindControl("lblIssueDate");
                RadDatePicker txtExpiryDate = (RadDatePicker)item["EDL_EXPIRYDATE"].FindControl("txtExpiryDateEdit");
                Label lblExpiryDate = (Label)item["EDL_EXPIRYDATE"].FindControl("lblExpiryDate");
                RadTextBox txtIssuePlace = (RadTextBox)item["EDL_ISSUEPLACE"].FindControl("txtEditIssuePlace"); Label lblIssuePlace = (Label)item["EDL_ISSUEPLACE"].FindControl("lblIssuePlace");
                Label lblCountry = (Label)item["CON_TITLE"].FindControl("lblCountry"); RadComboBox ddlCountry = (RadComboBox)item["CON_TITLE"].FindControl("ddlEditCountry");
                // Reading the controls above happens outside the try, so a template ID mismatch
                // there is not turned into an on-page error message.
                try
                {
                    IBLEmployee lEmployee = SetupBLFactory.GetEmployee();
                    IEnvelope Env = new Envelope();
                    EmployeeDrivingLicenseSchema EDL = new EmployeeDrivingLicenseSchema();
                    int result = 0;
                    // The employee comes from the page-level lblEmp_Id and the sequence number
                    // from the row's label. Together they identify the record passed to
                    // EditDrivingLicense.
                    EDL.EmployeeID = lblEmp_Id.Text;
                    // Convert.ToInt32 throws FormatException on empty or non-numeric text, and the
                    // catch below then shows that message.
                    EDL.SequenceNumber = Convert.ToInt32(lblDrivSeqNo.Text);
                    EDL.LicenseNumber = txtDLNumber.Text;
                    // Index 0 counts as no choice and leaves LicenseType unassigned. The type is
                    // stored by its display text, while the country below is stored by its value.
                    if (ddlDLType.SelectedIndex > 0) EDL.LicenseType = ddlDLType.SelectedItem.Text;
                    EDL.IssuePlace = txtIssuePlace.Text;
                    // A cleared picker has no value, so the date property is left unassigned
                    // rather than given a default date.
                    if (txtIssueDate.SelectedDate.HasValue) EDL.IssueDate = Convert.ToDateTime(txtIssueDate.SelectedDate);
                    if (txtExpiryDate.SelectedDate.HasValue) EDL.ExpiryDate = Convert.ToDateTime(txtExpiryDate.SelectedDate);
                    if (ddlCountry.SelectedIndex > 0) EDL.Country = ddlCountry.SelectedValue;
                    Env.SetMaster(EDL);
                    // Only a result of exactly 1 triggers the reload and success message below.
                    result = lEmployee.EditDrivingLicense(Env);

                    if (result == 1)
                    {
                        // Reloading the data through EmployeeDrivingLicense before DataBind makes
                        // the grid show the saved values.
                        EmployeeDrivingLicense(lblEmp_Id.Text);
                        RadGridDriv.DataBind();
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        Utilities.SetMessage(lblMessage, "Record Updated Successfully", MessageType.Success);
                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }
                catch (Exception lex)
                {
                    // GetExceptionMessage turns the raw exception text into display text. When it
                    // returns null, the raw message is shown instead.
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    string lMessage = Utilities.GetExceptionMessage(lex.Message);
                    if (lMessage != null)
                        Utilities.SetMessage(lblMessage, lMessage, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, lex.Message, MessageType.Error);
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }
            // The keys come from the grid's DataKeyValues, so EMP_ID and EDL_SEQUENCENO must be
            // among its data key names. These lookups run before the try block.
            if (e.CommandName.Equals("DeleteDriv"))
            {
                GridDataItem item = (GridDataItem)e.Item;
                string lEmpId = item.OwnerTableView.DataKeyValues[item.ItemIndex]["EMP_ID"].ToString();
                string lECODId = item.OwnerTableView.DataKeyValues[item.ItemIndex]["EDL_SEQUENCENO"].ToString();
                IBLEmployee lEmployee = SetupBLFactory.GetEmployee();
                IEnvelope Env = new Envelope();
                EmployeeDrivingLicenseSchema EDL = new EmployeeDrivingLicenseSchema();
                try
                {
                    EDL.EmployeeID = lEmpId;
                    // An empty sequence key leaves SequenceNumber unassigned instead of reaching
                    // Convert.ToInt32.
                    if (lECODId != string.Empty) EDL.SequenceNumber = Convert.ToInt32(lECODId);
                    Env.SetMaster(EDL);
                    // Only a result of 1 counts as a successful delete. Any other value leaves the
                    // page unchanged.
                    int result = lEmployee.RemoveDriving(Env);

                    if (result == 1)
                    {
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        // The reload uses the page's lblEmp_Id rather than lEmpId taken from the
                        // row.
                        EmployeeDrivingLicense(lblEmp_Id.Text);
                        RadGridDriv.DataBind();
                        Utilities.SetMessage(lblMessage, "Record Deleted Successfully", MessageType.Success);
                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }
                catch (Exception lex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    string lMessage = Utilities.GetExceptionMessage(lex.Message);
                    if (lMessage != null)
                        Utilities.SetMessage(lblMessage, lMessage, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, lex.Message, MessageType.Error);
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }
            // AddNew is raised from the footer row, which holds the Add-suffixed controls. The
            // GridFooterItem cast is inside the try, so a command from another item type ends in
            // the catch.
            if (e.CommandName.Equals("AddNew"))
            {
                try
                {
                    IBLEmployee lEmployee = SetupBLFactory.GetEmployee();
                    IEnvelope Env = new Envelope();
                    EmployeeDrivingLicenseSchema EDL = new EmployeeDrivingLicenseSchema();
                    int result = 0;
                    // The footer controls are separate from the row editors: ddlAddDLType,
                    // txtAddDLNumber and the others below, not the Edit-suffixed ones.
                    GridFooterItem item = (GridFooterItem)e.Item;
                    RadComboBox ddlDLType = (RadComboBox)item["EDL_TYPE"].FindControl("ddlAddDLType");
                    RadTextBox txtDLNumber = (RadTextBox)item["EDL_NUMBER"].FindControl("txtAddDLNumber");
                    RadTextBox txtIssuePlace = (RadTextBox)item["EDL_ISSUEPLACE"].FindControl("txtAddIssuePlace");
                    RadComboBox ddlCountry = (RadComboBox)item["CON_TITLE"].FindControl("ddlAddCountry");
                    RadDatePicker txtIssueDate = (RadDatePicker)item["EDL_ISSUEDATE"].FindControl("txtIssueDateAdd");
                    RadDatePicker txtExpiryDate = (RadDatePicker)item["EDL_EXPIRYDATE"].FindControl("txtExpiryDateAdd");

                    EDL.EmployeeID = lblEmp_Id.Text;
                    // The business layer supplies the next sequence number for this employee
                    // before the insert. The new record's key is therefore fixed here, not by the
                    // grid.
                    EDL.SequenceNumber = lEmployee.GetNextEmployeeDrivingLicenseId(lblEmp_Id.Text);
                    EDL.LicenseNumber = txtDLNumber.Text;
                    // Same placeholder rule as in the update: index 0 leaves LicenseType and
                    // Country unassigned.
                    if (ddlDLType.SelectedIndex > 0) EDL.LicenseType = ddlDLType.SelectedItem.Text;
                    EDL.IssuePlace = txtIssuePlace.Text;
                    if (txtIssueDate.SelectedDate.HasValue) EDL.IssueDate = Convert.ToDateTime(txtIssueDate.SelectedDate);
                    if (txtExpiryDate.SelectedDate.HasValue) EDL.ExpiryDate = Convert.ToDateTime(txtExpiryDate.SelectedDate);
                    if (ddlCountry.SelectedIndex > 0) EDL.Country = ddlCountry.SelectedValue;
                    Env.SetMaster(EDL);
                    // Insert succeeds only when the call returns 1, which triggers the reload and
                    // rebind so the new record appears.
                    result = lEmployee.InsertDrivingLicense(Env);

                    if (result == 1)
                    {
                        EmployeeDrivingLicense(lblEmp_Id.Text);
                        RadGridDriv.DataBind();
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Success);
                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }
                catch (Exception lex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    string lMessage = Utilities.GetExceptionMessage(lex.Message);
                    if (lMessage != null)
                        Utilities.SetMessage(lblMessage, lMessage, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, lex.Message, MessageType.Error);
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }
        }

        /// <summary>
        /// Runs for every bound item. Non-edit data rows and the footer each fetch the full active
        /// city and country lists again, so each row bound causes two more GetAll calls.
        /// </summary>
        protected void RadGridPass_ItemDataBound(object sender, GridItemEventArgs e)
        {
            // Data rows get the Edit-suffixed combos filled and preselected. Items in edit mode
            // are skipped by both branches.
            if (e.Item is GridDataItem && !e.Item.IsInEditMode)
            {
                IBLOperations lCity = SetupBLFactory.GetCity();
                DataSet dsCity = (DataSet)lCity.GetAll(RecordStatus.Active).GetMaster();
                // With no active cities the whole block is skipped, so the combo gets no items at
                // all, not even the placeholder.
                if (dsCity.Tables[0].Rows.Count > 0)
                {
                    // The placeholder with value "0" goes in first, so it sits at index 0, and the
                    // matching loop below skips it by value.
                    RadComboBoxItem lItem = new RadComboBoxItem();
                    lItem.Value = "0";
                    lItem.Text = "Please Select";

                    GridDataItem lEditItem = (GridDataItem)e.Item;
                    RadComboBox ddlEditPassIssuePlace = (RadComboBox)lEditItem["EPT_ISSUEPLACE"].FindControl("ddlEditPassIssuePlace");
                    // When the row's template has no such combo, FindControl returns null and the
                    // row is left without city items.
                    if (ddlEditPassIssuePlace != null)
                    {
                        ddlEditPassIssuePlace.Items.Add(lItem);
                        foreach (DataRow row in dsCity.Tables[0].Rows)
                        {
                            lItem = new RadComboBoxItem();
                            lItem.Value = row["CTY_ID"].ToString();
                            lItem.Text = row["CTY_TITLE"].ToString();
                            ddlEditPassIssuePlace.Items.Add(lItem);
                        }
                        // The stored issue place comes from the grid's data keys, so
                        // EPT_ISSUEPLACE must be a declared data key. A missing key makes ToString
                        // throw.
                        string lcode = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["EPT_ISSUEPLACE"].ToString();
                        foreach (RadComboBoxItem item in ddlEditPassIssuePlace.Items)
                        {
                            lItem = item;
                            if (lItem.Value == "0")
                            { }
                            else
                            {
                                // Compares only the text before the first comma. For example, with
                                // lcode "5" and items "0", "3", "5", the placeholder "0" is
                                // skipped, "3" fails, "5" is selected and the loop stops. With no
                                // match, nothing is selected.
                                if (lItem.Value.Split(',')[0].Equals(lcode))
                                {
                                    lItem.Selected = true;
                                    break;
                                }
                            }
                        }
                    }
                }
                // Country list follows the same steps as the city list: placeholder, active rows,
                // then preselection of the stored key.
                IBLOperations lCon = SetupBLFactory.GetCountry();
                DataSet dsCon = (DataSet)lCon.GetAll(RecordStatus.Active).GetMaster();
                // No active countries means the country combo stays empty, without the
                // placeholder.
                if (dsCon.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem lItem = new RadComboBoxItem();
                    lItem.Value = "0";
                    lItem.Text = "Please Select";

                    GridDataItem item1 = (GridDataItem)e.Item;
                    RadComboBox ddlEditPassCountry = (RadComboBox)item1["CON_TITLE"].FindControl("ddlEditPassCountry");
                    if (ddlEditPassCountry != null)
                    {
                        ddlEditPassCountry.Items.Add(lItem);
                        foreach (DataRow row in dsCon.Tables[0].Rows)
                        {
                            lItem = new RadComboBoxItem();
                            lItem.Value = row["CON_ID"].ToString();
                            lItem.Text = row["CON_TITLE"].ToString();
                            ddlEditPassCountry.Items.Add(lItem);
                        }
                        // The row's country is matched by the CON_ID data key, which must be
                        // declared on the grid, against the CON_ID values loaded above.
                        string lcode = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["CON_ID"].ToString();
                        foreach (RadComboBoxItem item in ddlEditPassCountry.Items)
                        {
                            lItem = item;
                            if (lItem.Value == "0")
                            { }
                            else
                            {
                                // The same first-comma-part rule as for cities: the first item
                                // whose leading part equals lcode is selected and the search
                                // stops.
                                if (lItem.Value.Split(',')[0].Equals(lcode))
                                {
                                    lItem.Selected = true;
                                    break;
                                }
                            }
                        }
                    }
                }
                // Runs even when the combo blocks above were skipped, so the pickers are seeded
                // regardless of the city and country lists.
                GridDataItem item2 = (GridDataItem)e.Item;
                // Dates travel in hidden labels and are parsed by Convert.ToDateTime using the
                // current culture. Text that does not parse throws FormatException, which is not
                // caught in this handler.
                Label lblPassIssueDate = (Label)item2["EPT_ISSUEDATE"].FindControl("hPassIssueDate");
                RadDatePicker txtPassIssueDateEdit = (RadDatePicker)item2["EPT_ISSUEDATE"].FindControl("txtPassIssueDateEdit");
                // An empty label leaves the issue-date picker without a selected date.
                if (lblPassIssueDate.Text != string.Empty) txtPassIssueDateEdit.SelectedDate = Convert.ToDateTime(lblPassIssueDate.Text);

                Label lblPassExpiryDate = (Label)item2["EPT_EXPIRYDATE"].FindControl("hPassExpiryDate");
                RadDatePicker txtPassExpiryDateEdit = (RadDatePicker)item2["EPT_EXPIRYDATE"].FindControl("txtPassExpiryDateEdit");
                // The expiry label follows the same rule. The null comparison comes after the
                // empty-string test, and the picker is set only when both pass.
                if (lblPassExpiryDate.Text != string.Empty && lblPassExpiryDate.Text!= null) txtPassExpiryDateEdit.SelectedDate = Convert.ToDateTime(lblPassExpiryDate.Text);

            }
            // The footer gets the placeholder and full lists but no preselection, because a new
            // passport record has no stored values yet.
            if (e.Item is GridFooterItem && !e.Item.IsInEditMode)
            {
                IBLOperations lCity = SetupBLFactory.GetCity();
                DataSet dsCity = (DataSet)lCity.GetAll(RecordStatus.Active).GetMaster();
                if (dsCity.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem lItem = new RadComboBoxItem();
                    lItem.Value = "0";
                    lItem.Text = "Please Select";

                    GridFooterItem item1 = (GridFooterItem)e.Item;
                    // The footer uses Add-suffixed IDs, so its combos stay separate from the
                    // Edit-suffixed ones in data rows.
                    RadComboBox ddlAddPassIssuePlace = (RadComboBox)item1["EPT_ISSUEPLACE"].FindControl("ddlAddPassIssuePlace");
                    if (ddlAddPassIssuePlace != null)
                    {
                        ddlAddPassIssuePlace.Items.Add(lItem);
                        foreach (DataRow row in dsCity.Tables[0].Rows)
                        {
                            lItem = new RadComboBoxItem();
                            lItem.Value = row["CTY_ID"].ToString();
                            lItem.Text = row["CTY_TITLE"].ToString();
                            ddlAddPassIssuePlace.Items.Add(lItem);
                        }
                    }
                }
                IBLOperations lCon = SetupBLFactory.GetCountry();
                DataSet dsCon = (DataSet)lCon.GetAll(RecordStatus.Active).GetMaster();
                // As with cities, an empty active country list leaves ddlAddPassCountry with no
                // items at all.
                if (dsCon.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem lItem = new RadComboBoxItem();
                    lItem.Value = "0";
                    lItem.Text = "Please Select";
                    GridFooterItem item2 = (GridFooterItem)e.Item;
                    RadComboBox ddlAddPassCountry = (RadComboBox)item2["CON_TITLE"].FindControl("ddlAddPassCountry");
                    if (ddlAddPassCountry != null)
                    {
                        ddlAddPassCountry.Items.Add(lItem);
                        foreach (DataRow row in dsCon.Tables[0].Rows)
                        {
                            lItem = new RadComboBoxItem();
                            lItem.Value = row["CON_ID"].ToString();
                            lItem.Text = row["CON_TITLE"].ToString();
                            ddlAddPassCountry.Items.Add(lItem);
                        }
                    }
                }
            }
        }

        #endregion        
    }
}
