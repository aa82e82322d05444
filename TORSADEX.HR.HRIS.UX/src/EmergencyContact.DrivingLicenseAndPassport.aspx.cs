/*
 * Handles the row commands of the driving-license grid and fills the passport grid's edit and
 * footer controls for one employee. Edit and cancel switch a row between display labels and
 * editors by flipping their visibility, without using the grid's own edit mode. Update, delete and
 * add build an EmployeeDrivingLicenseSchema, wrap it in an Envelope and pass it to the employee
 * business object. On a result of 1 they reload the list through EmployeeDrivingLicense and rebind
 * the grid. Every outcome that shows a message also registers a script that hides the client
 * progress indicator. The passport handler fills the city and country combo boxes from active
 * setup records and preselects the stored values.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using TORSADEX.HR.ADMIN.CORE;

using SETUP = TORSADEX.HR.HRIS.SETUP;
using CORE = TORSADEX.HR.HRIS.CORE;
using WORKFLOWCORE=TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using PROFILECORE = TORSADEX.HR.HRIS.PROFILE.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.CORE;
using System.Web.Configuration;
using ESSDATA = TORSADEX.HR.HRIS.ESS.DATA;
namespace TORSADEX.HR.HRIS.UX
{
    public partial class EmergencyContact : BaseClass
    {

        /// <summary>
        /// Dispatches on e.CommandName. Edit and cancel only change visibility on the row. Update,
        /// delete and add call the business layer and, on success, refresh the grid and show a
        /// message. A command name that matches none of these tests does nothing.
        /// </summary>
        protected void RadGridDriv_ItemCommand(object source,GridCommandEventArgs e)
        {
            // Edit reads nothing from the row and saves nothing. The editors must already hold the
            // row's values, because this branch only makes them visible.
            if (e.CommandName.Equals("EditDriv"))
            {
            GridDataItem dataItem = (GridDataItem)e.Item;

            // Each control is found by the grid column's unique name and then by the control ID
            // inside that cell. If an ID does not match the markup, FindControl returns null and
            // the Visible assignment below throws.
            ImageButton imgbtn = (ImageButton)((GridEditableItem)dataItem["Action"]).FindControl("lnkUpdateDriv");
            ImageButton imgbtnCancel = (ImageButton)((GridEditableItem)dataItem["Action"]).FindControl("lnkCancelDriv");
            ImageButton imgbtnEdit = (ImageButton)((GridEditableItem)dataItem["Action"]).FindControl("lnkEditDriv");
            ImageButton imgbtnDelete = (ImageButton)((GridEditableItem)dataItem["Action"]).FindControl("lnkDeleteDriv");
            Label lblDrivSeqNo = (Label)((GridEditableItem)dataItem["EDL_SEQUENCENO"]).FindControl("lblDrivSeqNo");
            Label lblDLNumber = (Label)((GridEditableItem)dataItem["EDL_NUMBER"]).FindControl("lblDLNumber");
            RadTextBox txtDLNumber = (RadTextBox)((GridEditableItem)dataItem["EDL_NUMBER"]).FindControl("txtEditDLNumber");
            Label lblDLType = (Label)((GridEditableItem)dataItem["EDL_TYPE"]).FindControl("lblDLType");
            RadComboBox cmbDLType = (RadComboBox)((GridEditableItem)dataItem["EDL_TYPE"]).FindControl("ddlEditDLType");
            RadDatePicker txtIssueDate = (RadDatePicker)((GridEditableItem)dataItem["EDL_ISSUEDATE"]).FindControl("txtIssueDateEdit");
            Label lblIssueDate = (Label)((GridEditableItem)dataItem["EDL_ISSUEDATE"]).FindControl("lblIssueDate");
            RadDatePicker txtExpiryDate = (RadDatePicker)((GridEditableItem)dataItem["EDL_EXPIRYDATE"]).FindControl("txtExpiryDateEdit");
            Label lblExpiryDate = (Label)((GridEditableItem)dataItem["EDL_EXPIRYDATE"]).FindControl("lblExpiryDate");
            RadTextBox txtIssuePlace = (RadTextBox)((GridEditableItem)dataItem["EDL_ISSUEPLACE"]).FindControl("txtEditIssuePlace");
            Label lblIssuePlace = (Label)((GridEditableItem)dataItem["EDL_ISSUEPLACE"]).FindControl("lblIssuePlace");
            Label lblCountry = (Label)((GridEditableItem)dataItem["CON_TITLE"]).FindControl("lblCountry");
            RadComboBox cmbCountry = (RadComboBox)((GridEditableItem)dataItem["CON_TITLE"]).FindControl("ddlEditCountry");

            // Hides the read-only labels and the Edit and Delete buttons, then shows the editors
            // with Update and Cancel. The saved values stay in the hidden labels until an update
            // rebinds the grid.
            imgbtnEdit.Visible = false;
            imgbtnDelete.Visible = false;
            lblDLNumber.Visible = false;
            lblDLType.Visible = false;
            lblIssueDate.Visible = false;
            lblExpiryDate.Visible = false;
            lblIssuePlace.Visible = false;
            lblCountry.Visible = false;
            imgbtn.Visible = true;
            imgbtnCancel.Visible = true;
            txtDLNumber.Visible = true;
            cmbDLType.Visible = true;
            txtIssueDate.Visible = true;

            txtExpiryDate.Visible = true;
            txtIssuePlace.Visible = true;
            cmbCountry.Visible = true;
            // Turns off the client-side progress indicator started by the command. Every branch
            // registers it under the same key, so it is registered at most once per request.
            ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
            // This test is a separate if, not an else-if of the edit test. An EditDriv command
            // therefore also enters the else below, but none of the inner command tests match it,
            // so nothing more runs.
            if (e.CommandName.Equals("CancelDriv"))
            {
              GridDataItem dataItem = (GridDataItem)e.Item;

              ImageButton imgbtn = (ImageButton)((GridEditableItem)dataItem["Action"]).FindControl("lnkUpdateDriv");
              ImageButton imgbtnCancel = (ImageButton)((GridEditableItem)dataItem["Action"]).FindControl("lnkCancelDriv");
              ImageButton imgbtnEdit = (ImageButton)((GridEditableItem)dataItem["Action"]).FindControl("lnkEditDriv");
              ImageButton imgbtnDelete = (ImageButton)((GridEditableItem)dataItem["Action"]).FindControl("lnkDeleteDriv");
              Label lblDrivSeqNo = (Label)((GridEditableItem)dataItem["EDL_SEQUENCENO"]).FindControl("lblDrivSeqNo");
              Label lblDLNumber = (Label)((GridEditableItem)dataItem["EDL_NUMBER"]).FindControl("lblDLNumber");
              RadTextBox txtDLNumber = (RadTextBox)((GridEditableItem)dataItem["EDL_NUMBER"]).FindControl("txtEditDLNumber");
              Label lblDLType = (Label)((GridEditableItem)dataItem["EDL_TYPE"]).FindControl("lblDLType");
              RadComboBox cmbDLType = (RadComboBox)((GridEditableItem)dataItem["EDL_TYPE"]).FindControl("ddlEditDLType");
              RadDatePicker txtIssueDate = (RadDatePicker)((GridEditableItem)dataItem["EDL_ISSUEDATE"]).FindControl("txtIssueDateEdit");
              Label lblIssueDate = (Label)((GridEditableItem)dataItem["EDL_ISSUEDATE"]).FindControl("lblIssueDate");
              RadDatePicker txtExpiryDate = (RadDatePicker)((GridEditableItem)dataItem["EDL_EXPIRYDATE"]).FindControl("txtExpiryDateEdit");
              Label lblExpiryDate = (Label)((GridEditableItem)dataItem["EDL_EXPIRYDATE"]).FindControl("lblExpiryDate");
              RadTextBox txtIssuePlace = (RadTextBox)((GridEditableItem)dataItem["EDL_ISSUEPLACE"]).FindControl("txtEditIssuePlace");
              Label lblIssuePlace = (Label)((GridEditableItem)dataItem["EDL_ISSUEPLACE"]).FindControl("lblIssuePlace");
              Label lblCountry = (Label)((GridEditableItem)dataItem["CON_TITLE"]).FindControl("lblCountry");
              RadComboBox cmbCountry = (RadComboBox)((GridEditableItem)dataItem["CON_TITLE"]).FindControl("ddlEditCountry");

              // Restores the display state by reversing every visibility change made in the edit
              // branch. Edited text left in the hidden editors is not saved and stays there until
              // the next rebind.
              imgbtnEdit.Visible = true;
              imgbtnDelete.Visible = true;
              lblDLNumber.Visible = true;
              lblDLType.Visible = true;
              lblIssueDate.Visible = true;
              lblExpiryDate.Visible = true;
              lblIssuePlace.Visible = true;
              lblCountry.Visible = true;
              imgbtn.Visible = false;
              imgbtnCancel.Visible = false;
              txtDLNumber.Visible = false;
              cmbDLType.Visible = false;
              txtIssueDate.Visible = false;

              txtExpiryDate.Visible = false;
              txtIssuePlace.Visible = false;
              cmbCountry.Visible = false;
              ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
            else
            {
            // Saves the row being edited. The key is the employee id from lblEmp_Id plus the row's
            // sequence number from its hidden label.
            if (e.CommandName.Equals("UpdateDriv"))
            {
                GridDataItem dataItem = (GridDataItem)e.Item;

                // Only lblDrivSeqNo is read among the labels fetched here. The other values come
                // from the editors.
                Label lblDrivSeqNo = (Label)((GridEditableItem)dataItem["EDL_SEQUENCENO"]).FindControl("lblDrivSeqNo");
                Label lblDLNumber = (Label)((GridEditableItem)dataItem["EDL_NUMBER"]).FindControl("lblDLNumber");
                RadTextBox txtDLNumber = (RadTextBox)((GridEditableItem)dataItem["EDL_NUMBER"]).FindControl("txtEditDLNumber");
                Label lblDLType = (Label)((GridEditableItem)dataItem["EDL_TYPE"]).FindControl("lblDLType");
                RadComboBox cmbDLType = (RadComboBox)((GridEditableItem)dataItem["EDL_TYPE"]).FindControl("ddlEditDLType");
                RadDatePicker txtIssueDate = (RadDatePicker)((GridEditableItem)dataItem["EDL_ISSUEDATE"]).FindControl("txtIssueDateEdit");
                Label lblIssueDate = (Label)((GridEditableItem)dataItem["EDL_ISSUEDATE"]).FindControl("lblIssueDate");
                RadDatePicker txtExpiryDate = (RadDatePicker)((GridEditableItem)dataItem["EDL_EXPIRYDATE"]).FindControl("txtExpiryDateEdit");
                Label lblExpiryDate = (Label)((GridEditableItem)dataItem["EDL_EXPIRYDATE"]).FindControl("lblExpiryDate");
                RadTextBox txtIssuePlace = (RadTextBox)((GridEditableItem)dataItem["EDL_ISSUEPLACE"]).FindControl("txtEditIssuePlace");
                Label lblIssuePlace = (Label)((GridEditableItem)dataItem["EDL_ISSUEPLACE"]).FindControl("lblIssuePlace");
                Label lblCountry = (Label)((GridEditableItem)dataItem["CON_TITLE"]).FindControl("lblCountry");
                RadComboBox cmbCountry = (RadComboBox)((GridEditableItem)dataItem["CON_TITLE"]).FindControl("ddlEditCountry");

                try
                {
                    TORSADEX.HR.HRIS.SETUP.CORE.IBLEmployee bl = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetEmployee();
                    CORE.IEnvelope eDt = new CORE.Envelope();
                    TORSADEX.HR.HRIS.SETUP.CORE.EmployeeDrivingLicenseSchema dsch = new TORSADEX.HR.HRIS.SETUP.CORE.EmployeeDrivingLicenseSchema();
                    int isSuccess = 0;
                    dsch.EmployeeID = lblEmp_Id.Text;
                    // Convert.ToInt32 turns a label text of "3" into 3. An empty text throws
                    // FormatException, which the catch below shows as an error message.
                    dsch.SequenceNumber = Convert.ToInt32(lblDrivSeqNo.Text);
                    dsch.LicenseNumber = txtDLNumber.Text;
                    // Index 0 is skipped, so LicenseType keeps its default unless a later item is
                    // chosen. The type is stored by its display text, while country below is
                    // stored by its value.
                    if (cmbDLType.SelectedIndex > 0)
                        dsch.LicenseType = cmbDLType.SelectedItem.Text;
                    dsch.IssuePlace = txtIssuePlace.Text;
                    // Each date is set only when a date is picked, so a cleared picker leaves that
                    // schema property at its default. Convert.ToDateTime unboxes the nullable's
                    // value.
                    if(txtIssueDate.SelectedDate.HasValue)
                     dsch.IssueDate = Convert.ToDateTime(txtIssueDate.SelectedDate);
                     if(txtExpiryDate.SelectedDate.HasValue)
                    dsch.ExpiryDate = Convert.ToDateTime(txtExpiryDate.SelectedDate);
                    // Country is stored as the selected item's value, not its text. Selecting
                    // index 0 leaves Country unset.
                    if (cmbCountry.SelectedIndex > 0)
                        dsch.Country = cmbCountry.SelectedValue.ToString();
                    // The schema must be set as the envelope's master before the call, since the
                    // envelope is the only argument passed. The returned int is treated as success
                    // only when it equals 1.
                    eDt.SetMaster(dsch);
                    isSuccess = bl.EditDrivingLicense(eDt);
                    // Any result other than 1 shows no message, leaves the row in edit mode and
                    // registers no script to hide the progress indicator.
                    if (isSuccess == 1)
                    {
                        // The list is reloaded first and the grid rebound after it, so the rebind
                        // shows the saved row. The rebind also returns the row to its labels.
                        EmployeeDrivingLicense(lblEmp_Id.Text);
                        RadGridDriv.DataBind();
                        this.imgsuccess.Visible = true;
                        this.imgerror.Visible = false;

                        TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage,"Record Updated Successfully", CORE.MessageType.Success);
                        ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }

                }
                catch (System.Exception ex)
                {
                    // Any exception from the lookups, the conversions or the business call ends up
                    // here. The success icon is hidden and the error icon is shown.
                    this.imgsuccess.Visible = false;
                    this.imgerror.Visible = true;
                    // GetExceptionMessage maps the raw exception text to a user message. When it
                    // returns null, the raw text is shown instead.
                    string errorMessage = TORSADEX.HR.HRIS.CORE.Utilities.GetExceptionMessage(ex.Message);
                    if (errorMessage != null)
                        TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage,errorMessage, CORE.MessageType.Error);
                    else
                        TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage,ex.Message, CORE.MessageType.Error);
                    ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }
            else
                if (e.CommandName.Equals("DeleteDriv"))
                {
                    // Deletes the row by its data keys instead of by hidden labels. EMP_ID and
                    // EDL_SEQUENCENO must be listed in the grid's DataKeyNames for these lookups
                    // to work.
                    GridDataItem dataItem = (GridDataItem)e.Item;
                    // These lookups come before the try. A failure here is not turned into an
                    // on-page error message.
                    string EmployeeID = dataItem.OwnerTableView.DataKeyValues[dataItem.ItemIndex]["EMP_ID"].ToString();
                    string lblDrivSeqNo = dataItem.OwnerTableView.DataKeyValues[dataItem.ItemIndex]["EDL_SEQUENCENO"].ToString();
                    TORSADEX.HR.HRIS.SETUP.CORE.IBLEmployee bl = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetEmployee();
                    CORE.IEnvelope eDt = new CORE.Envelope();
                    TORSADEX.HR.HRIS.SETUP.CORE.EmployeeDrivingLicenseSchema dsch = new TORSADEX.HR.HRIS.SETUP.CORE.EmployeeDrivingLicenseSchema();

                    try
                    {
                        dsch.EmployeeID = EmployeeID;
                        // An empty sequence key leaves SequenceNumber at its default value. The
                        // removal is still attempted.
                        if (lblDrivSeqNo != string.Empty)
                            dsch.SequenceNumber = Convert.ToInt32(lblDrivSeqNo);
                        eDt.SetMaster(dsch);
                        int sucess = 0;
                        // RemoveDriving follows the same rule as the update: only a result of 1
                        // counts as success and triggers the refresh.
                        sucess = bl.RemoveDriving(eDt);
                        if (sucess == 1)
                        {
                            this.imgsuccess.Visible = true;
                            this.imgerror.Visible = false;
                            // The refresh uses the page's lblEmp_Id, not the EmployeeID read from
                            // the row's key. Both are expected to name the same employee.
                            EmployeeDrivingLicense(lblEmp_Id.Text);
                            RadGridDriv.DataBind();
                            TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage,"Record Deleted Successfully", CORE.MessageType.Success);
                            ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                        }
                    }
                    catch (System.Exception ex)
                    {
                        this.imgsuccess.Visible = false;
                        this.imgerror.Visible = true;
                        string errorMessage = TORSADEX.HR.HRIS.CORE.Utilities.GetExceptionMessage(ex.Message);
                        if (errorMessage != null)
                            TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, errorMessage, CORE.MessageType.Error);
                        else
                            TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, ex.Message, CORE.MessageType.Error);
                        ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }
                else
                {
                    // Adds a license from the input controls in the grid footer, not from a data
                    // row.
                    if (e.CommandName.Equals("AddNew"))
                    {
                        try
                        {
                            TORSADEX.HR.HRIS.SETUP.CORE.IBLEmployee bl = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetEmployee();
                            CORE.IEnvelope eDt = new CORE.Envelope();
                            TORSADEX.HR.HRIS.SETUP.CORE.EmployeeDrivingLicenseSchema dsch = new TORSADEX.HR.HRIS.SETUP.CORE.EmployeeDrivingLicenseSchema();
                            int isSuccess = 0;

                            // The cast assumes the command was raised from the footer item.
                            // Raising it from any other item throws, and the catch reports the
                            // error.
                            GridFooterItem objItem = (GridFooterItem)e.Item;
                            RadComboBox cmbDLType = (RadComboBox)objItem["EDL_TYPE"].FindControl("ddlAddDLType");
                            RadTextBox txtDLNumber = (RadTextBox)objItem["EDL_NUMBER"].FindControl("txtAddDLNumber");
                            RadTextBox txtIssuePlace = (RadTextBox)objItem["EDL_ISSUEPLACE"].FindControl("txtAddIssuePlace");
                            RadComboBox cmbCountry = (RadComboBox)objItem["CON_TITLE"].FindControl("ddlAddCountry");
                            RadDatePicker txtIssueDate = (RadDatePicker)objItem["EDL_ISSUEDATE"].FindControl("txtIssueDateAdd");
                            RadDatePicker txtExpiryDate = (RadDatePicker)objItem["EDL_EXPIRYDATE"].FindControl("txtExpiryDateAdd");

                            dsch.EmployeeID = lblEmp_Id.Text;
                            // The business layer supplies the next sequence number for this
                            // employee before the insert. The new row is keyed by the employee id
                            // and this number.
                            dsch.SequenceNumber = bl.GetNextEmployeeDrivingLicenseId(lblEmp_Id.Text);

                            dsch.LicenseNumber = txtDLNumber.Text;
                            if (cmbDLType.SelectedIndex > 0)
                                dsch.LicenseType = cmbDLType.SelectedItem.Text;
                            dsch.IssuePlace = txtIssuePlace.Text;
                            if(txtIssueDate.SelectedDate.HasValue)
                             dsch.IssueDate = Convert.ToDateTime(txtIssueDate.SelectedDate);
                             if(txtExpiryDate.SelectedDate.HasValue)
                            dsch.ExpiryDate = Convert.ToDateTime(txtExpiryDate.SelectedDate);
                            if (cmbCountry.SelectedIndex > 0)
                                dsch.Country = cmbCountry.SelectedValue.ToString();

                            eDt.SetMaster(dsch);

                            // InsertDrivingLicense follows the same convention: 1 means saved. The
                            // footer inputs are not cleared by this code.
                            isSuccess = bl.InsertDrivingLicense(eDt);
                            if (isSuccess==1)
                            {
                                EmployeeDrivingLicense(lblEmp_Id.Text);
                                RadGridDriv.DataBind();
                                this.imgsuccess.Visible = true;
                                this.imgerror.Visible = false;

                              TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage,"Record Saved Successfully", CORE.MessageType.Success);
                                    ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                            }

                        }
                        catch (System.Exception ex)
                        {
                            this.imgsuccess.Visible = false;
                            this.imgerror.Visible = true;
                            string errorMessage = TORSADEX.HR.HRIS.CORE.Utilities.GetExceptionMessage(ex.Message);
                            if (errorMessage != null)
                                TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage,errorMessage, CORE.MessageType.Error);
                            else
                                TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage,ex.Message, CORE.MessageType.Error);
                            ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Fills the passport grid's combo boxes and date pickers as rows are bound. Data rows get
        /// their stored city, country and dates preselected. The footer only gets the lists.
        /// </summary>
        protected void RadGridPass_ItemDataBound(object sender, Telerik.Web.UI.GridItemEventArgs e)
        {
            // Runs for each bound data row that is not in the grid's edit mode. The editors sit
            // inside the normal item template and are shown or hidden elsewhere.
            if (e.Item is GridDataItem && !e.Item.IsInEditMode)
            {

                
                // Active cities are fetched again for each bound row. GetMaster returns the
                // DataSet, whose first table holds the rows.
                TORSADEX.HR.HRIS.CORE.IBLOperations BLOperations = SetupBLFactory.GetCity();
                DataSet ds = (DataSet)BLOperations.GetAll(CORE.RecordStatus.Active).GetMaster();

                // When no active city exists, the combo box gets no items at all, not even the
                // placeholder.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // The placeholder has value "0". The selection loop below skips it.
                    RadComboBoxItem country = new RadComboBoxItem();
                    country.Value = "0";
                    country.Text = "Please Select";

                    GridDataItem dataItem = (GridDataItem)e.Item;
                    RadComboBox cmbIssueCity = (RadComboBox)((GridEditableItem)dataItem["EPT_ISSUEPLACE"]).FindControl("ddlEditPassIssuePlace");
                    // Rows without this combo box skip the fill and the selection.
                    if (cmbIssueCity != null)
                    {
                        cmbIssueCity.Items.Add(country);
                        foreach (DataRow row in ds.Tables[0].Rows)
                        {
                            country = new RadComboBoxItem();
                            country.Value = row["CTY_ID"].ToString();
                            country.Text = row["CTY_TITLE"].ToString();
                            cmbIssueCity.Items.Add(country);
                        }

                        // The stored issue place is read from the row's data keys. EPT_ISSUEPLACE
                        // must therefore be listed in DataKeyNames.
                        string strIssueCity = ((System.Collections.Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["EPT_ISSUEPLACE"].ToString();
                        foreach (RadComboBoxItem item2 in cmbIssueCity.Items)
                        {
                            // Picks the first item whose value, cut at the first comma, equals the
                            // key. For example, a value "12" or "12,x" matches a key "12". With no
                            // match, no item is marked selected.
                            if (item2.Value=="0")
                            { }
                            else
                            if (item2.Value.ToString().Split(',')[0].Equals(strIssueCity))
                            {
                                item2.Selected = true;
                                break;
                            }
                        }
                    }
                }


                 // The same variable is reused to load active countries for the country combo box.
                 // The fill and selection follow the same steps as the city list.
                 BLOperations = SetupBLFactory.GetCountry();
                 ds = (DataSet)BLOperations.GetAll(CORE.RecordStatus.Active).GetMaster();


                if (ds.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem country = new RadComboBoxItem();
                    country.Value="0";
                    country.Text = "Please Select";

                    GridDataItem dataItem = (GridDataItem)e.Item;
                    RadComboBox cmbIssueCountry = (RadComboBox)((GridEditableItem)dataItem["CON_TITLE"]).FindControl("ddlEditPassCountry");
                    if (cmbIssueCountry != null)
                    {
                        cmbIssueCountry.Items.Add(country);
                        foreach (DataRow row in ds.Tables[0].Rows)
                        {
                            country = new RadComboBoxItem();
                            country.Value = row["CON_ID"].ToString();
                            country.Text = row["CON_TITLE"].ToString();
                            cmbIssueCountry.Items.Add(country);
                        }

                        // The country is matched by the CON_ID data key, while the column is found
                        // by its CON_TITLE unique name.
                        string strIssueCountry = ((System.Collections.Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["CON_ID"].ToString();
                        foreach (RadComboBoxItem item2 in cmbIssueCountry.Items)
                        {
                            if (item2.Value == "0")
                            { }
                            else
                                if (item2.Value.ToString().Split(',')[0].Equals(strIssueCountry))
                            {
                                item2.Selected = true;
                                break;
                            }
                        }
                    }
                }

                // Copies dates from hidden labels into the pickers. The labels must be bound
                // before ItemDataBound runs.
                GridDataItem dtitem = (GridDataItem)e.Item;
                Label lblIssueDate = (Label)((GridEditableItem)dtitem["EPT_ISSUEDATE"]).FindControl("hPassIssueDate");
                RadDatePicker txtIssueDate = (RadDatePicker)((GridEditableItem)dtitem["EPT_ISSUEDATE"]).FindControl("txtPassIssueDateEdit");
                // An empty label leaves the picker blank. Otherwise the text is parsed with the
                // current culture, and text that cannot be parsed throws.
                if (lblIssueDate.Text != string.Empty)
                    txtIssueDate.SelectedDate = Convert.ToDateTime(lblIssueDate.Text);

                Label lblExpiryDate = (Label)((GridEditableItem)dtitem["EPT_EXPIRYDATE"]).FindControl("hPassExpiryDate");
                RadDatePicker txtExpiryDate = (RadDatePicker)((GridEditableItem)dtitem["EPT_EXPIRYDATE"]).FindControl("txtPassExpiryDateEdit");
                // The null test adds nothing once the empty-string test has passed, and the
                // parsing works the same as for the issue date.
                if (lblExpiryDate.Text != string.Empty && lblExpiryDate.Text != null)
                   txtExpiryDate.SelectedDate = Convert.ToDateTime(lblExpiryDate.Text);


             }
            // The footer gets the same placeholder-plus-list fill for adding a passport, with no
            // value preselected.
            if (e.Item is GridFooterItem && !e.Item.IsInEditMode)
            {

                TORSADEX.HR.HRIS.CORE.IBLOperations BLOperations = SetupBLFactory.GetCity();
                DataSet ds = (DataSet)BLOperations.GetAll(CORE.RecordStatus.Active).GetMaster();

                if (ds.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem country = new RadComboBoxItem();
                    country.Value = "0";
                    country.Text = "Please Select";

                    GridFooterItem footer = (GridFooterItem)e.Item;
                    // The footer cell is indexed directly, without the GridEditableItem cast used
                    // for data rows. The lookup is still by column unique name.
                    RadComboBox cmbIssueCity = (RadComboBox)footer["EPT_ISSUEPLACE"].FindControl("ddlAddPassIssuePlace");
                    if (cmbIssueCity != null)
                    {
                        cmbIssueCity.Items.Add(country);
                        foreach (DataRow row in ds.Tables[0].Rows)
                        {
                            country = new RadComboBoxItem();
                            country.Value = row["CTY_ID"].ToString();
                            country.Text = row["CTY_TITLE"].ToString();
                            cmbIssueCity.Items.Add(country);
                        }
                    }
                }


                // Loads the countries again for the footer's add combo box. An empty result leaves
                // that combo box with no items.
                BLOperations = SetupBLFactory.GetCountry();
                ds = (DataSet)BLOperations.GetAll(CORE.RecordStatus.Active).GetMaster();


                if (ds.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem country = new RadComboBoxItem();
                    country.Value = "0";
                    country.Text = "Please Select";

                    GridFooterItem footer = (GridFooterItem)e.Item;
                    RadComboBox cmbIssueCountry = (RadComboBox)footer["CON_TITLE"].FindControl("ddlAddPassCountry");
                    if (cmbIssueCountry != null)
                    {
                        cmbIssueCountry.Items.Add(country);
                        foreach (DataRow row in ds.Tables[0].Rows)
                        {
                            country = new RadComboBoxItem();
                            country.Value = row["CON_ID"].ToString();
                            country.Text = row["CON_TITLE"].ToString();
                            cmbIssueCountry.Items.Add(country);
                        }
                    }
                }


            }
        }

    }
}
