/*
 * Shows an employee's driving license records in a Telerik RadGrid and lets the user add, edit and
 * remove them in place. On the first request Page_Load checks view access, sets up the master
 * page, picks whose records to show and loads them. The employee ID is kept in lblEmp_Id, and
 * every later command and reload reads it from there. ItemDataBound fills the country lists and
 * preloads each row's hidden editors. ItemCommand switches a row between labels and editors and
 * sends inserts, updates and deletes through the employee business logic. After a successful
 * change it reloads through EmployeeDrivingLicense and rebinds the grid.
 */
using System;
using System.Configuration;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class DrivingLicenseInfo : BaseClass
    {
        readonly string root = VirtualPathUtility.ToAbsolute("~");
        /// <summary>
        /// One label is shared by all commands: each success or error message is written into it
        /// and then added to the grid's Controls, so it renders inside the grid.
        /// </summary>
        readonly Label lblMsg = new Label();
        /// <summary>
        /// This setting decides how country items read and how they are sorted: "1" is code first,
        /// sorted by code; "2" is code first, sorted by title; "3" is title first, sorted by title;
        /// "4" is title first, sorted by code. Any other value adds no Desc column and sets no
        /// sort.
        /// </summary>
        readonly string _ddlSortOrder = ConfigurationManager.AppSettings["DropDownSortingOrder"];
        /// <summary>
        /// All setup happens only on the first request; postbacks depend on NeedDataSource and on
        /// lblEmp_Id keeping its text in view state.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Page.IsPostBack == false)
            {
                // Checks view permission using the sys query value, a fixed page key and the whole
                // query string, before any data is loaded.
                UXUtilities.CanView(Request.QueryString["sys"], "084A069C-6A1A-47BB-BBF9-77D5249BDD10", Request.QueryString.ToString());
                OnLoad();
                // If the user's own ID equals the selected employee, the user's own records are
                // shown. If a different employee is selected, that employee's records are shown
                // and the grid is disabled. If none is selected, it falls back to the user's own
                // ID. Example: EmployeeID "E1" and SelectedEmployee "E2" give the label "E2" in
                // read-only mode.
                if (CommonMethods.UserContext.EmployeeID == CommonMethods.UserContext.SelectedEmployee)
                {
                    lblEmp_Id.Text = CommonMethods.UserContext.EmployeeID;
                }
                else
                {
                    if (!string.IsNullOrEmpty(CommonMethods.UserContext.SelectedEmployee))
                    {
                        lblEmp_Id.Text = CommonMethods.UserContext.SelectedEmployee;
                        ReadOnlyMode();
                    }
                    else
                    {
                        lblEmp_Id.Text = CommonMethods.UserContext.EmployeeID;
                    }
                }
                // This only assigns the grid's DataSource; NeedDataSource loads the same data
                // again whenever the grid asks for it.
                EmployeeDrivingLicense(lblEmp_Id.Text);

                //Control the filter behaviour
                string FilterValue = ConfigurationManager.AppSettings["GriFilter"];
                // A GriFilter value of "0" collapses the filter row; any other value, including a
                // missing setting, shows the filter menu instead.
                if (FilterValue == "0")
                {
                    RadGridDriv.MasterTableView.IsFilterItemExpanded = false;
                }
                else
                {
                    RadGridDriv.FilterMenu.Visible = true;
                }
            }
        }

        /// <summary>
        /// Runs once per grid item. For data rows not in edit mode, it fills the hidden edit
        /// country combo, selects the stored country, and sets the type combo and date pickers from
        /// the display labels, so EditDriv only has to toggle visibility. For the footer, it fills
        /// the add country combo.
        /// </summary>
        protected void RadGridDriv_ItemDataBound(object sender, GridItemEventArgs e)
        {
            if (e.Item is GridDataItem && !e.Item.IsInEditMode)
            {
                // The active country list is fetched again for every data row and for the footer.
                var countryBl = SetupBLFactory.GetCountry();
                var data = (DataSet)countryBl.GetAll(RecordStatus.Active).GetMaster();
                // With no active countries the combo stays empty, but the type and date setup
                // further down still runs.
                if (data.Tables[0].Rows.Count > 0)
                {
                    // Adds a computed column through a DataColumn expression. Example: code "FR"
                    // and title "France" give "(FR) France" for settings 1 and 2, and "France
                    // (FR)" for settings 3 and 4.
                    if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                        data.Tables[0].Columns.Add("Desc", typeof(string), "'('+CON_CODE+')' + ' ' + CON_TITLE");
                    else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                        data.Tables[0].Columns.Add("Desc", typeof(string), "CON_TITLE + ' ' + '('+CON_CODE+')'");

                    // Items are added in the view's sort order, so the Sort set here is the order
                    // the user sees.
                    DataView dataView = new DataView();
                    dataView.Table = data.Tables[0];
                    if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                        dataView.Sort = "CON_CODE";
                    else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                        dataView.Sort = "CON_TITLE";

                    // The placeholder has value "0" at index 0. Update and add only copy a country
                    // when SelectedIndex > 0, so leaving the placeholder leaves the country unset.
                    RadComboBoxItem item1 = new RadComboBoxItem();
                    item1.Value = "0";
                    item1.Text = "Please Select";

                    GridDataItem dataItemDriv = (GridDataItem)e.Item;
                    // The lookup is null-checked, so a row template without this combo simply
                    // skips the country list.
                    RadComboBox ddlDriv = (RadComboBox)dataItemDriv["CON_TITLE"].FindControl("ddlEditCountry");

                    if (ddlDriv != null)
                    {
                        ddlDriv.Items.Add(item1);

                        foreach (DataRowView dr in dataView)
                        {
                            RadComboBoxItem item = new RadComboBoxItem();
                            item.Value = dr["CON_ID"].ToString();
                            item.Text = dr["Desc"].ToString();
                            ddlDriv.Items.Add(item);
                        }

                        //Try and locate the previous selected value
                        string ID = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["CON_ID"].ToString();

                        foreach (RadComboBoxItem rcmbItem in ddlDriv.Items)
                        {
                            if (rcmbItem.Value == "0") continue;
                            // Compares only the part before the first comma; for the plain CON_ID
                            // values added above, that part is the whole value.
                            string[] dataArray = rcmbItem.Value.Split(',');
                            string strPriKey = dataArray[0];
                            if (strPriKey.Equals(ID))
                            {
                                rcmbItem.Selected = true;
                                break;
                            }
                        }
                    }
                }

                // This runs for every non-edit data row, whether or not any countries were found.
                GridDataItem dataItemDocument = (GridDataItem)e.Item;
                RadComboBox type = (RadComboBox)dataItemDocument["EDL_TYPE"].FindControl("ddlEditDLType");
                Label typeText = (Label)dataItemDocument["EDL_TYPE"].FindControl("lblDLType");

                // Maps the stored type text to a combo index: "HTV" to 1, "LTV" to 2, anything
                // else to the placeholder at 0. This depends on the combo's item order in the
                // markup, and update writes SelectedItem.Text back, so the item texts must match
                // these strings.
                if (typeText.Text.Equals("HTV"))
                    type.SelectedIndex = 1;
                else if (typeText.Text.Equals("LTV"))
                    type.SelectedIndex = 2;
                else
                    type.SelectedIndex = 0;


                Label HidDrivIssueDate = (Label)dataItemDocument["EDL_ISSUEDATE"].FindControl("hDrivIssueDate");
                RadDatePicker txtDrivIssueDate = (RadDatePicker)dataItemDocument["EDL_ISSUEDATE"].FindControl("txtIssueDateEdit");

                // An empty label means no date is stored, so the picker is left blank; otherwise
                // the text must parse as a date under the current culture.
                if (HidDrivIssueDate.Text != string.Empty)
                {
                    txtDrivIssueDate.SelectedDate = Convert.ToDateTime(HidDrivIssueDate.Text);
                }
                Label HidDrivExpiryDate = (Label)dataItemDocument["EDL_EXPIRYDATE"].FindControl("hDrivExpiryDate");
                RadDatePicker txtDrivExpiryDate = (RadDatePicker)dataItemDocument["EDL_EXPIRYDATE"].FindControl("txtExpiryDateEdit");

                if (HidDrivExpiryDate.Text != string.Empty && HidDrivExpiryDate.Text != null)
                {
                    txtDrivExpiryDate.SelectedDate = Convert.ToDateTime(HidDrivExpiryDate.Text);
                }
            }
            // In the footer only the add country combo is filled; the add type and date controls
            // keep their markup state.
            if (e.Item is GridFooterItem && !e.Item.IsInEditMode)
            {
                var countryBl = SetupBLFactory.GetCountry();
                var data = (DataSet)countryBl.GetAll(RecordStatus.Active).GetMaster();

                if (data.Tables[0].Rows.Count > 0)
                {
                    if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                        data.Tables[0].Columns.Add("Desc", typeof(string), "'('+CON_CODE+')' + ' ' + CON_TITLE");
                    else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                        data.Tables[0].Columns.Add("Desc", typeof(string), "CON_TITLE + ' ' + '('+CON_CODE+')'");

                    DataView dataView = new DataView();
                    dataView.Table = data.Tables[0];
                    if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                        dataView.Sort = "CON_CODE";
                    else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                        dataView.Sort = "CON_TITLE";

                    RadComboBoxItem item1 = new RadComboBoxItem();
                    item1.Value = "0";
                    item1.Text = "Please Select";

                    GridFooterItem footerItem = (GridFooterItem)e.Item;
                    RadComboBox ddlAdd = (RadComboBox)footerItem["CON_TITLE"].FindControl("ddlAddCountry");

                    if (ddlAdd != null)
                    {
                        ddlAdd.Items.Add(item1);
                        foreach (DataRowView dr in dataView)
                        {
                            RadComboBoxItem item = new RadComboBoxItem();
                            item.Value = dr["CON_ID"].ToString();
                            item.Text = dr["Desc"].ToString();
                            ddlAdd.Items.Add(item);
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Dispatches on CommandName; each branch handles one command independently.
        /// </summary>
        protected void RadGridDriv_ItemCommand(object source, GridCommandEventArgs e)
        {
            if (e.CommandName.Equals("EditDriv"))
            {
                // Editing is done inline by swapping label and editor visibility in the same row
                // rather than through the grid's edit mode, so IsInEditMode stays false and
                // ItemDataBound keeps preloading the editors.
                GridDataItem dataItem = (GridDataItem)e.Item;

                ImageButton lnkUpdateEdit = (ImageButton)dataItem["Action"].FindControl("lnkUpdateDriv");
                ImageButton lnkCancelEdit = (ImageButton)dataItem["Action"].FindControl("lnkCancelDriv");
                ImageButton lnkEdit = (ImageButton)dataItem["Action"].FindControl("lnkEditDriv");
                ImageButton lnkRemove = (ImageButton)dataItem["Action"].FindControl("lnkDeleteDriv");
                Label lblSeqNo = (Label)dataItem["EDL_SEQUENCENO"].FindControl("lblDrivSeqNo");
                Label lblNumber = (Label)dataItem["EDL_NUMBER"].FindControl("lblDLNumber");
                RadTextBox txtNumber = (RadTextBox)dataItem["EDL_NUMBER"].FindControl("txtEditDLNumber");
                Label lblType = (Label)dataItem["EDL_TYPE"].FindControl("lblDLType");
                RadComboBox ddlType = (RadComboBox)dataItem["EDL_TYPE"].FindControl("ddlEditDLType");
                RadDatePicker txtIssueDate = (RadDatePicker)dataItem["EDL_ISSUEDATE"].FindControl("txtIssueDateEdit");
                Label lblIssueDate = (Label)dataItem["EDL_ISSUEDATE"].FindControl("lblIssueDate");
                RadDatePicker txtExpiryDate = (RadDatePicker)dataItem["EDL_EXPIRYDATE"].FindControl("txtExpiryDateEdit");
                Label lblExpiryDate = (Label)dataItem["EDL_EXPIRYDATE"].FindControl("lblExpiryDate");
                RadTextBox txtPlace = (RadTextBox)dataItem["EDL_ISSUEPLACE"].FindControl("txtEditIssuePlace");
                Label lblPlace = (Label)dataItem["EDL_ISSUEPLACE"].FindControl("lblIssuePlace");
                Label lblCountry = (Label)dataItem["CON_TITLE"].FindControl("lblCountry");
                RadComboBox ddlCountry = (RadComboBox)dataItem["CON_TITLE"].FindControl("ddlEditCountry");

                lnkEdit.Visible = false;
                lnkRemove.Visible = false;
                lblNumber.Visible = false;
                lblType.Visible = false;
                lblIssueDate.Visible = false;
                lblExpiryDate.Visible = false;
                lblPlace.Visible = false;
                lblCountry.Visible = false;

                lnkUpdateEdit.Visible = true;
                lnkCancelEdit.Visible = true;
                txtNumber.Visible = true;
                ddlType.Visible = true;
                txtIssueDate.Visible = true;
                txtExpiryDate.Visible = true;
                txtPlace.Visible = true;
                ddlCountry.Visible = true;

                // Hides the client-side progress indicator. The same type and key are used in
                // every branch, so at most one copy is registered per response.
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
            // Restores the display layout. Values typed into the editors are not reset and stay
            // visible if the row is edited again without a rebind.
            if (e.CommandName.Equals("CancelDriv"))
            {
                GridDataItem dataItem = (GridDataItem)e.Item;

                ImageButton lnkUpdateEdit = (ImageButton)dataItem["Action"].FindControl("lnkUpdateDriv");
                ImageButton lnkCancelEdit = (ImageButton)dataItem["Action"].FindControl("lnkCancelDriv");
                ImageButton lnkEdit = (ImageButton)dataItem["Action"].FindControl("lnkEditDriv");
                ImageButton lnkRemove = (ImageButton)dataItem["Action"].FindControl("lnkDeleteDriv");
                Label lblSeqNo = (Label)dataItem["EDL_SEQUENCENO"].FindControl("lblDrivSeqNo");
                Label lblNumber = (Label)dataItem["EDL_NUMBER"].FindControl("lblDLNumber");
                RadTextBox txtNumber = (RadTextBox)dataItem["EDL_NUMBER"].FindControl("txtEditDLNumber");
                Label lblType = (Label)dataItem["EDL_TYPE"].FindControl("lblDLType");
                RadComboBox ddlType = (RadComboBox)dataItem["EDL_TYPE"].FindControl("ddlEditDLType");
                RadDatePicker txtIssueDate = (RadDatePicker)dataItem["EDL_ISSUEDATE"].FindControl("txtIssueDateEdit");
                Label lblIssueDate = (Label)dataItem["EDL_ISSUEDATE"].FindControl("lblIssueDate");
                RadDatePicker txtExpiryDate = (RadDatePicker)dataItem["EDL_EXPIRYDATE"].FindControl("txtExpiryDateEdit");
                Label lblExpiryDate = (Label)dataItem["EDL_EXPIRYDATE"].FindControl("lblExpiryDate");
                RadTextBox txtPlace = (RadTextBox)dataItem["EDL_ISSUEPLACE"].FindControl("txtEditIssuePlace");
                Label lblPlace = (Label)dataItem["EDL_ISSUEPLACE"].FindControl("lblIssuePlace");
                Label lblCountry = (Label)dataItem["CON_TITLE"].FindControl("lblCountry");
                RadComboBox ddlCountry = (RadComboBox)dataItem["CON_TITLE"].FindControl("ddlEditCountry");

                lnkEdit.Visible = true;
                lnkRemove.Visible = true;
                lblNumber.Visible = true;
                lblType.Visible = true;
                lblIssueDate.Visible = true;
                lblExpiryDate.Visible = true;
                lblPlace.Visible = true;
                lblCountry.Visible = true;

                lnkUpdateEdit.Visible = false;
                lnkCancelEdit.Visible = false;
                txtNumber.Visible = false;
                ddlType.Visible = false;
                txtIssueDate.Visible = false;
                txtExpiryDate.Visible = false;
                txtPlace.Visible = false;
                ddlCountry.Visible = false;

                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
            // Saves the editor values. The record is identified by the page's employee ID plus the
            // sequence number shown in the row's label.
            if (e.CommandName.Equals("UpdateDriv"))
            {
                GridDataItem dataItem = (GridDataItem)e.Item;

                Label lblSeqNo = (Label)dataItem["EDL_SEQUENCENO"].FindControl("lblDrivSeqNo");
                Label lblNumber = (Label)dataItem["EDL_NUMBER"].FindControl("lblDLNumber");
                RadTextBox txtNumber = (RadTextBox)dataItem["EDL_NUMBER"].FindControl("txtEditDLNumber");
                Label lblType = (Label)dataItem["EDL_TYPE"].FindControl("lblDLType");
                RadComboBox ddlType = (RadComboBox)dataItem["EDL_TYPE"].FindControl("ddlEditDLType");
                RadDatePicker txtIssueDate = (RadDatePicker)dataItem["EDL_ISSUEDATE"].FindControl("txtIssueDateEdit");
                Label lblIssueDate = (Label)dataItem["EDL_ISSUEDATE"].FindControl("lblIssueDate");
                RadDatePicker txtExpiryDate = (RadDatePicker)dataItem["EDL_EXPIRYDATE"].FindControl("txtExpiryDateEdit");
                Label lblExpiryDate = (Label)dataItem["EDL_EXPIRYDATE"].FindControl("lblExpiryDate");
                RadTextBox txtPlace = (RadTextBox)dataItem["EDL_ISSUEPLACE"].FindControl("txtEditIssuePlace");
                Label lblPlace = (Label)dataItem["EDL_ISSUEPLACE"].FindControl("lblIssuePlace");
                Label lblCountry = (Label)dataItem["CON_TITLE"].FindControl("lblCountry");
                RadComboBox ddlCountry = (RadComboBox)dataItem["CON_TITLE"].FindControl("ddlEditCountry");

                try
                {
                    IBLEmployee businessLogic = SetupBLFactory.GetEmployee();
                    IEnvelope envelope = new Envelope();
                    EmployeeDrivingLicenseSchema schema = new EmployeeDrivingLicenseSchema();
                    int resultExec = 0;

                    schema.EmployeeID = lblEmp_Id.Text;
                    // Non-numeric sequence text makes Convert.ToInt32 throw; the catch below shows
                    // the message and cancels the command.
                    schema.SequenceNumber = Convert.ToInt32(lblSeqNo.Text);
                    schema.LicenseNumber = txtNumber.Text;
                    // Fields left at the placeholder or with no date are simply not assigned, so
                    // the schema keeps its default for them.
                    if (ddlType.SelectedIndex > 0)
                        schema.LicenseType = ddlType.SelectedItem.Text;
                    schema.IssuePlace = txtPlace.Text;
                    if (txtIssueDate.SelectedDate.HasValue)
                        schema.IssueDate = Convert.ToDateTime(txtIssueDate.SelectedDate);
                    if (txtExpiryDate.SelectedDate.HasValue)
                        schema.ExpiryDate = Convert.ToDateTime(txtExpiryDate.SelectedDate);
                    if (ddlCountry.SelectedIndex > 0)
                        schema.Country = ddlCountry.SelectedValue;

                    envelope.SetMaster(schema);

                    resultExec = businessLogic.EditDrivingLicense(envelope);
                    // Only a return of 1 counts as success. Any other value produces no message
                    // and no rebind.
                    if (resultExec == 1)
                    {
                        // Reloads the data before DataBind so the rebuilt rows reflect the saved
                        // record.
                        EmployeeDrivingLicense(lblEmp_Id.Text);
                        RadGridDriv.DataBind();
                        Utilities.SetMessage(lblMsg, "Record Updated Successfully", MessageType.Success);
                        RadGridDriv.Controls.Add(lblMsg);
                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }

                }
                catch (Exception ex)
                {
                    // The exception text goes straight into the message label, and e.Canceled
                    // stops the grid's own handling of the command.
                    Utilities.SetMessage(lblMsg, ex.Message, MessageType.Error);
                    RadGridDriv.Controls.Add(lblMsg);
                    e.Canceled = true;
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }
            if (e.CommandName.Equals("DeleteDriv"))
            {
                GridDataItem dataItem = (GridDataItem)e.Item;
                // Delete takes the employee and sequence from the row's data keys rather than from
                // the page label, so EMP_ID and EDL_SEQUENCENO must be in DataKeyNames.
                string resultID = dataItem.OwnerTableView.DataKeyValues[dataItem.ItemIndex]["EMP_ID"].ToString();
                string resultRowIndex = dataItem.OwnerTableView.DataKeyValues[dataItem.ItemIndex]["EDL_SEQUENCENO"].ToString();
                IBLEmployee businessLogic = SetupBLFactory.GetEmployee();
                IEnvelope envelope = new Envelope();
                EmployeeDrivingLicenseSchema schema = new EmployeeDrivingLicenseSchema();

                try
                {
                    schema.EmployeeID = resultID;
                    // An empty sequence key leaves SequenceNumber at its default instead of
                    // failing the conversion.
                    if (resultRowIndex != string.Empty)
                        schema.SequenceNumber = Convert.ToInt32(resultRowIndex);

                    envelope.SetMaster(schema);

                    // Success is again signalled only by a return value of 1, after which the list
                    // is reloaded and rebound.
                    int result = businessLogic.RemoveDriving(envelope);

                    if (result == 1)
                    {
                        EmployeeDrivingLicense(lblEmp_Id.Text);
                        RadGridDriv.DataBind();
                        Utilities.SetMessage(lblMsg, "Record Deleted Successfully", MessageType.Success);
                        RadGridDriv.Controls.Add(lblMsg);
                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }
                catch (Exception ex)
                {
                    Utilities.SetMessage(lblMsg, ex.Message, MessageType.Error);
                    RadGridDriv.Controls.Add(lblMsg);
                    e.Canceled = true;
                }
            }
            // Inserts a new record from the footer controls, where the add country combo was
            // filled during ItemDataBound.
            if (e.CommandName.Equals("AddNew"))
            {
                try
                {
                    IBLEmployee businessLogic = SetupBLFactory.GetEmployee();
                    IEnvelope envelope = new Envelope();
                    EmployeeDrivingLicenseSchema schema = new EmployeeDrivingLicenseSchema();
                    int resultExec = 0;

                    GridFooterItem footerItem = (GridFooterItem)e.Item;
                    RadComboBox ddlAddType = (RadComboBox)footerItem["EDL_TYPE"].FindControl("ddlAddDLType");
                    RadTextBox txtAddNumber = (RadTextBox)footerItem["EDL_NUMBER"].FindControl("txtAddDLNumber");
                    RadTextBox txtAddPlace = (RadTextBox)footerItem["EDL_ISSUEPLACE"].FindControl("txtAddIssuePlace");
                    RadComboBox ddlAddCountry = (RadComboBox)footerItem["CON_TITLE"].FindControl("ddlAddCountry");
                    RadDatePicker txtAddIssuetDate = (RadDatePicker)footerItem["EDL_ISSUEDATE"].FindControl("txtIssueDateAdd");
                    RadDatePicker txtAddExpirytDate = (RadDatePicker)footerItem["EDL_EXPIRYDATE"].FindControl("txtExpiryDateAdd");

                    schema.EmployeeID = lblEmp_Id.Text;
                    // The sequence number is fetched from the business logic in a separate call
                    // before the insert, not assigned by the insert itself.
                    schema.SequenceNumber = businessLogic.GetNextEmployeeDrivingLicenseId(lblEmp_Id.Text);
                    schema.LicenseNumber = txtAddNumber.Text;
                    // Same placeholder rule as update: index 0 leaves the type and country unset,
                    // and unset dates keep their defaults.
                    if (ddlAddType.SelectedIndex > 0)
                        schema.LicenseType = ddlAddType.SelectedItem.Text;
                    schema.IssuePlace = txtAddPlace.Text;
                    if (txtAddIssuetDate.SelectedDate.HasValue)
                        schema.IssueDate = Convert.ToDateTime(txtAddIssuetDate.SelectedDate);
                    if (txtAddExpirytDate.SelectedDate.HasValue)
                        schema.ExpiryDate = Convert.ToDateTime(txtAddExpirytDate.SelectedDate);
                    if (ddlAddCountry.SelectedIndex > 0)
                        schema.Country = ddlAddCountry.SelectedValue;

                    envelope.SetMaster(schema);

                    resultExec = businessLogic.InsertDrivingLicense(envelope);
                    if (resultExec == 1)
                    {
                        EmployeeDrivingLicense(lblEmp_Id.Text);
                        RadGridDriv.DataBind();
                        Utilities.SetMessage(lblMsg, "Record Saved Successfully", MessageType.Success);
                        RadGridDriv.Controls.Add(lblMsg);
                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }
                catch (Exception ex)
                {
                    Utilities.SetMessage(lblMsg, ex.Message, MessageType.Error);
                    RadGridDriv.Controls.Add(lblMsg);
                    e.Canceled = true;
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }
        }

        /// <summary>
        /// The grid raises this whenever it needs data, for example on rebind, paging, sorting or
        /// filtering; it reloads the records for the employee in lblEmp_Id.
        /// </summary>
        protected void RadGridDriv_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            EmployeeDrivingLicense(lblEmp_Id.Text);
        }

        /// <summary>
        /// Disabling the whole grid blocks its buttons and editors when another employee's records
        /// are being viewed.
        /// </summary>
        private void ReadOnlyMode()
        {
            RadGridDriv.Enabled = false;
        }

        /// <summary>
        /// Sets up the master page: hides the tools panel, sets the title and shows the content
        /// column. It needs the master page to contain these controls and the S query value to be
        /// an integer, or it throws.
        /// </summary>
        private void OnLoad()
        {
            HtmlGenericControl HtmlDiv = (HtmlGenericControl)this.Master.FindControl("toolspanal");
            HtmlDiv.Visible = false;
            HtmlGenericControl HtmlDiv2 = (HtmlGenericControl)this.Master.FindControl("contenttitle");
            HtmlDiv2.InnerText = "Driving License Information";
            HtmlGenericControl HtmlDiv3 = (HtmlGenericControl)this.Master.FindControl("contentcolumn");
            HtmlDiv3.Visible = true;
            UXUtilities.ShowMenus(Master, 7, Int32.Parse(Request.QueryString["S"].ToString()), 2);
            UXUtilities.ShowGroups(Master, 7);
        }
        /// <summary>
        /// Wraps the employee ID in an envelope, fetches the license DataSet and assigns it as the
        /// grid's DataSource without binding; callers that need an immediate refresh call DataBind
        /// themselves.
        /// </summary>
        private void EmployeeDrivingLicense(string Emp_id)
        {
            IBLEmployee businessLogic = SetupBLFactory.GetEmployee();
            IEnvelope envelope = new Envelope();
            EmployeeSchema schema = new EmployeeSchema();
            envelope.SetMaster(Emp_id);

            DataSet data = (DataSet)businessLogic.GetEmployeeDrivingLicense(envelope).GetMaster();
            RadGridDriv.DataSource = data;

        }
    }
}
