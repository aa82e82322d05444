/*
 * Lists, edits, adds and deletes one employee's passport records in a Telerik RadGrid. The first
 * request checks view rights, sets up the master page, chooses the employee ID and stores it in
 * lblEmp_Id, which every later handler reads to load or save records. ItemDataBound fills city and
 * country combo boxes in data rows and the footer row from active setup lists, with labels and
 * sort order taken from DropDownSortingOrder. For data rows it also preselects the stored values.
 * ItemCommand switches a row between display and editing by showing or hiding controls, and for
 * update, delete and add it sends an EmployeePassportSchema in an envelope to the employee
 * business object. When that call returns 1, the handler reloads the data, rebinds the grid and
 * shows a message label.
 */
#region Using
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using TORSADEX.HR.ADMIN.BUSINESSLOGIC;
using TORSADEX.HR.ADMIN.CORE;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.CORESPONDENCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.CORESPONDENCE.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.HRIS.ATTENDANCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.ATTENDANCE.CORE;
using TORSADEX.HR.HRIS.REIMBURSEMENT.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.REIMBURSEMENT.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;

using Telerik.Web;
using Telerik.Web.UI;
#endregion Using

namespace TORSADEX.HR.HRIS.UX
{
    public partial class PassportInfo : BaseClass
    {
        /// <summary>
        /// Read from app settings for each page instance. "1" and "2" build combo labels as code
        /// then title, while "3" and "4" build them as title then code. "1" and "4" sort by code,
        /// and "2" and "3" sort by title.
        /// </summary>
        private string _ddlSortOrder = ConfigurationManager.AppSettings["DropDownSortingOrder"];
        private string root = VirtualPathUtility.ToAbsolute("~");
        /// <summary>
        /// Created with each page instance, so it is new on every request. The command handlers set
        /// its text and style through Utilities.SetMessage and add it to the grid's Controls to
        /// show what happened.
        /// </summary>
        Label lblMsg = new Label();
        /// <summary>
        /// All setup runs only on the first request. Postbacks rely on control state and on
        /// NeedDataSource for data, and they would overwrite user input if this ran again.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Page.IsPostBack)
                return;

            // Runs before any other setup and passes the sys query value, a fixed GUID string and
            // the whole query string to UXUtilities.CanView.
            UXUtilities.CanView(Request.QueryString["sys"], "084A069C-6A1A-47BB-BBF9-77D5249BDD10", Request.QueryString.ToString());
            // Needs the S query value to parse as an integer. Otherwise int.Parse inside OnLoad
            // throws and the page fails to load.
            OnLoad();
            // Picks whose passports to show. With EmployeeID "E1" and SelectedEmployee "E1", the
            // user's own ID is used. With SelectedEmployee "E2", "E2" is used and the grid is
            // disabled. With SelectedEmployee empty, the ID is "E1" and the grid stays enabled.
            if (CommonMethods.UserContext.EmployeeID == CommonMethods.UserContext.SelectedEmployee)
                lblEmp_Id.Text = CommonMethods.UserContext.EmployeeID;

            else if (!string.IsNullOrEmpty(CommonMethods.UserContext.SelectedEmployee))
            {
                // The branch ends up in read-only mode, so a user viewing another employee cannot
                // edit, add or delete that employee's passports.
                lblEmp_Id.Text = CommonMethods.UserContext.SelectedEmployee;
                ReadOnlyMode();

            }

            else

                lblEmp_Id.Text = CommonMethods.UserContext.EmployeeID;
            // lblEmp_Id must be set before this call, because the grid is loaded for exactly that
            // ID and later postbacks read the same label.
            EmployeePassPort(lblEmp_Id.Text);


            // The value "0" keeps the filter row collapsed. Any other value, including a missing
            // setting, makes the filter menu visible instead.
            var griFilter = ConfigurationManager.AppSettings["GriFilter"];
            if (griFilter == "0")
            {
                this.RadGridPass.MasterTableView.IsFilterItemExpanded = false;
            }
            else
            {
                this.RadGridPass.FilterMenu.Visible = true;
            }
        }

        /// <summary>
        /// The grid raises this whenever it needs data again, for example on paging, sorting or
        /// rebind. It reloads from the employee ID kept in lblEmp_Id and only assigns DataSource,
        /// leaving the binding itself to the grid.
        /// </summary>
        protected void RadGridPass_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            EmployeePassPort(lblEmp_Id.Text);
        }

        /// <summary>
        /// Each data row and the footer row get their combo boxes filled here. Every qualifying row
        /// triggers its own city and country GetAll calls, so a grid of n rows makes about 2n+2
        /// list fetches per binding.
        /// </summary>
        protected void RadGridPass_ItemDataBound(object sender, GridItemEventArgs e)
        {
            if (e.Item is GridDataItem)
            {
                // Rows in the grid's built-in edit mode are skipped. The EditPass command shows
                // editors by toggling visibility and never puts the row into that mode.
                if (!e.Item.IsInEditMode)
                {
                    //City
                    IBLOperations BLCountryCity = SetupBLFactory.GetCity();
                    // Only the first table of the returned DataSet is used, and it must contain
                    // the CTY_ID, CTY_CODE and CTY_TITLE columns that the code below reads.
                    DataSet dsCountryCity = (DataSet)BLCountryCity.GetAll(RecordStatus.Active).GetMaster();

                    // When the city list is empty, neither the placeholder nor any items are
                    // added, so the issue place combo stays empty.
                    if (dsCountryCity.Tables[0].Rows.Count > 0)
                    {
                        // Adds a computed column through a DataColumn expression. For code "C1"
                        // and title "Town", settings "1" and "2" give "(C1) Town", and settings
                        // "3" and "4" give "Town (C1)".
                        if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                            dsCountryCity.Tables[0].Columns.Add("Desc", typeof(string), "'('+CTY_CODE+')' + ' ' + CTY_TITLE");
                        else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                            dsCountryCity.Tables[0].Columns.Add("Desc", typeof(string), "CTY_TITLE + ' ' + '('+CTY_CODE+')'");

                        // A separate view lets the sort order change without reordering the
                        // underlying table.
                        DataView dv = new DataView();
                        dv.Table = dsCountryCity.Tables[0];

                        // Sorting pairs with the label format: "1" and "4" sort by code, and "2"
                        // and "3" sort by title. The loop below reads the view, so items are added
                        // in this order.
                        if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                            dv.Sort = "CTY_CODE";
                        else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                            dv.Sort = "CTY_TITLE";

                        // The placeholder has value "0" and is always inserted first. The update
                        // handler treats SelectedIndex 0 as no choice, so the placeholder must
                        // keep that position.
                        RadComboBoxItem cmbItemCity = new RadComboBoxItem();
                        cmbItemCity.Value = "0";
                        cmbItemCity.Text = "Please Select";


                        GridDataItem dataItem = (GridDataItem)e.Item;
                        // The combo sits in the EPT_ISSUEPLACE cell's template. If the template
                        // lacks it, FindControl returns null and the list is not filled for this
                        // row.
                        RadComboBox ddlEditPassIssuePlace = (RadComboBox)dataItem["EPT_ISSUEPLACE"].FindControl("ddlEditPassIssuePlace");

                        if (ddlEditPassIssuePlace != null)
                        {
                            ddlEditPassIssuePlace.Items.Add(cmbItemCity);

                            foreach (DataRowView dr in dv)
                            {
                                RadComboBoxItem item = new RadComboBoxItem();
                                item.Value = dr["CTY_ID"].ToString();
                                item.Text = dr["Desc"].ToString();
                                ddlEditPassIssuePlace.Items.Add(item);
                            }

                            // Reads the stored place from DataKeyValues, so EPT_ISSUEPLACE must be
                            // listed among the grid's data key names for this lookup to find it.
                            string Passissueplace = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["EPT_ISSUEPLACE"].ToString();

                            foreach (RadComboBoxItem Itemed in ddlEditPassIssuePlace.Items)
                            {
                                // Skips the placeholder so that a stored value of "0" never
                                // selects it.
                                if (Itemed.Value == "0")
                                    continue;

                                // Compares only the text before the first comma of the item value.
                                // Item values here are plain CTY_ID strings, so a stored "12"
                                // matches an item whose value is "12". The first match is selected
                                // and the search stops.
                                if (Itemed.Value.Split(',')[0].Equals(Passissueplace))
                                {
                                    Itemed.Selected = true;
                                    break;
                                }
                            }
                        }
                    }

                    //Country
                    BLCountryCity = SetupBLFactory.GetCountry();
                    // The country list follows the same steps as the city list, using CON_CODE,
                    // CON_TITLE and CON_ID in place of the city columns.
                    dsCountryCity = (DataSet)BLCountryCity.GetAll(RecordStatus.Active).GetMaster();

                    // As with cities, an empty country list leaves the country combo without even
                    // the placeholder.
                    if (dsCountryCity.Tables[0].Rows.Count > 0)
                    {
                        if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                            dsCountryCity.Tables[0].Columns.Add("Desc", typeof(string), "'('+CON_CODE+')' + ' ' + CON_TITLE");
                        else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                            dsCountryCity.Tables[0].Columns.Add("Desc", typeof(string), "CON_TITLE + ' ' + '('+CON_CODE+')'");

                        DataView dv = new DataView();
                        dv.Table = dsCountryCity.Tables[0];

                        if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                            dv.Sort = "CON_CODE";
                        else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                            dv.Sort = "CON_TITLE";

                        RadComboBoxItem cmbItemCountry = new RadComboBoxItem();
                        cmbItemCountry.Value = "0";
                        cmbItemCountry.Text = "Please Select";

                        GridDataItem dataItem = (GridDataItem)e.Item;
                        // The country combo lives in the cell of the CON_TITLE column, not in a
                        // column named for the country ID.
                        RadComboBox ddlEditPassCountry = (RadComboBox)dataItem["CON_TITLE"].FindControl("ddlEditPassCountry");

                        if (ddlEditPassCountry != null)
                        {
                            ddlEditPassCountry.Items.Add(cmbItemCountry);

                            foreach (DataRowView dr in dv)
                            {
                                RadComboBoxItem item = new RadComboBoxItem();
                                item.Value = dr["CON_ID"].ToString();
                                item.Text = dr["Desc"].ToString();
                                ddlEditPassCountry.Items.Add(item);
                            }


                            // Preselection matches on the CON_ID data key, not on the displayed
                            // title, so CON_ID must also be a data key name.
                            string Passcountry = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["CON_ID"].ToString();

                            foreach (RadComboBoxItem Itemed in ddlEditPassCountry.Items)
                            {
                                if (Itemed.Value == "0")
                                    continue;

                                if (Itemed.Value.Split(',')[0].Equals(Passcountry))
                                {
                                    Itemed.Selected = true;
                                    break;
                                }
                            }
                        }
                    }

                    // The stored dates arrive as text in label controls in the date cells. They
                    // are copied into the hidden date pickers so the editors already hold the
                    // current values when EditPass shows them.
                    GridDataItem dettaItem = (GridDataItem)e.Item;
                    Label hPassIssueDate = (Label)dettaItem["EPT_ISSUEDATE"].FindControl("hPassIssueDate");
                    RadDatePicker txtPassIssueDateEdit = (RadDatePicker)dettaItem["EPT_ISSUEDATE"].FindControl("txtPassIssueDateEdit");
                    // An empty label leaves the picker without a date. Otherwise
                    // Convert.ToDateTime parses the text with the current culture, so the label's
                    // format must be one that culture can read.
                    if (hPassIssueDate.Text != string.Empty)
                        txtPassIssueDateEdit.SelectedDate = Convert.ToDateTime(hPassIssueDate.Text);

                    Label hPassExpiryDate = (Label)dettaItem["EPT_EXPIRYDATE"].FindControl("hPassExpiryDate");
                    RadDatePicker txtPassExpiryDateEdit = (RadDatePicker)dettaItem["EPT_EXPIRYDATE"].FindControl("txtPassExpiryDateEdit");
                    if (hPassExpiryDate.Text != string.Empty && hPassExpiryDate.Text != null)
                        txtPassExpiryDateEdit.SelectedDate = Convert.ToDateTime(hPassExpiryDate.Text);
                }
            }

            // The footer row holds the controls for adding a passport. It gets the same city and
            // country lists but no preselection, because it has no stored record and no data key
            // values.
            if (e.Item is GridFooterItem)
            {
                if (!e.Item.IsInEditMode)
                {
                    //City
                    IBLOperations BLCountryCity = SetupBLFactory.GetCity();
                    DataSet dsCountryCity = (DataSet)BLCountryCity.GetAll(RecordStatus.Active).GetMaster();

                    if (dsCountryCity.Tables[0].Rows.Count > 0)
                    {
                        if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                            dsCountryCity.Tables[0].Columns.Add("Desc", typeof(string), "'('+CTY_CODE+')' + ' ' + CTY_TITLE");
                        else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                            dsCountryCity.Tables[0].Columns.Add("Desc", typeof(string), "CTY_TITLE + ' ' + '('+CTY_CODE+')'");

                        DataView dv = new DataView();
                        dv.Table = dsCountryCity.Tables[0];

                        if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                            dv.Sort = "CTY_CODE";
                        else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                            dv.Sort = "CTY_TITLE";

                        RadComboBoxItem cmbItemCity = new RadComboBoxItem();
                        cmbItemCity.Value = "0";
                        cmbItemCity.Text = "Please Select";

                        GridFooterItem footerItem = (GridFooterItem)e.Item;
                        // Uses the footer's own combo IDs, ddlAddPassIssuePlace and
                        // ddlAddPassCountry, which AddNew looks up later.
                        RadComboBox ddlAddPassIssuePlace = (RadComboBox)footerItem["EPT_ISSUEPLACE"].FindControl("ddlAddPassIssuePlace");

                        if (ddlAddPassIssuePlace != null)
                        {
                            ddlAddPassIssuePlace.Items.Add(cmbItemCity);

                            foreach (DataRowView dr in dv)
                            {
                                RadComboBoxItem item = new RadComboBoxItem();
                                item.Value = dr["CTY_ID"].ToString();
                                item.Text = dr["Desc"].ToString();
                                ddlAddPassIssuePlace.Items.Add(item);
                            }
                        }
                    }

                    //Country
                    BLCountryCity = SetupBLFactory.GetCountry();
                    dsCountryCity = (DataSet)BLCountryCity.GetAll(RecordStatus.Active).GetMaster();

                    if (dsCountryCity.Tables[0].Rows.Count > 0)
                    {
                        if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                            dsCountryCity.Tables[0].Columns.Add("Desc", typeof(string), "'('+CON_CODE+')' + ' ' + CON_TITLE");
                        else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                            dsCountryCity.Tables[0].Columns.Add("Desc", typeof(string), "CON_TITLE + ' ' + '('+CON_CODE+')'");

                        DataView dv = new DataView();
                        dv.Table = dsCountryCity.Tables[0];

                        if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                            dv.Sort = "CON_CODE";
                        else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                            dv.Sort = "CON_TITLE";

                        RadComboBoxItem cmbItemCountry = new RadComboBoxItem();
                        cmbItemCountry.Value = "0";
                        cmbItemCountry.Text = "Please Select";

                        GridFooterItem footerItem = (GridFooterItem)e.Item;
                        RadComboBox ddlAddPassCountry = (RadComboBox)footerItem["CON_TITLE"].FindControl("ddlAddPassCountry");

                        if (ddlAddPassCountry != null)
                        {
                            ddlAddPassCountry.Items.Add(cmbItemCountry);

                            foreach (DataRowView dr in dv)
                            {
                                RadComboBoxItem item = new RadComboBoxItem();
                                item.Value = dr["CON_ID"].ToString();
                                item.Text = dr["Desc"].ToString();
                                ddlAddPassCountry.Items.Add(item);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Dispatches on CommandName. EditPass and CancelPass only change visibility and return
        /// early. UpdatePass, DeletePass and AddNew call the business layer and rebind the grid on
        /// success.
        /// </summary>
        protected void RadGridPass_ItemCommand(object source, GridCommandEventArgs e)
        {
            // Editing swaps the display labels and the edit and delete buttons for the editors and
            // the update and cancel buttons. The combos and pickers were already filled and preset
            // in ItemDataBound.
            if (e.CommandName.Equals("EditPass"))
            {
                GridDataItem item = (GridDataItem)e.Item;
                ImageButton lnkUpdatePass = (ImageButton)item["Action"].FindControl("lnkUpdatePass");
                ImageButton lnkCancelPass = (ImageButton)item["Action"].FindControl("lnkCancelPass");

                ImageButton lnkEditPass = (ImageButton)item["Action"].FindControl("lnkEditPass");
                ImageButton lnkDeletePass = (ImageButton)item["Action"].FindControl("lnkDeletePass");

                Label lblPassSeqNo = (Label)item["EPT_SEQUENCENO"].FindControl("lblPassSeqNo");
                Label lblPassNumber = (Label)item["EPT_NUMBER"].FindControl("lblPassNumber");
                RadTextBox txtEditPassNumber = (RadTextBox)item["EPT_NUMBER"].FindControl("txtEditPassNumber");
                RadDatePicker txtPassIssueDateEdit = (RadDatePicker)item["EPT_ISSUEDATE"].FindControl("txtPassIssueDateEdit");
                Label lblPassIssueDate = (Label)item["EPT_ISSUEDATE"].FindControl("lblPassIssueDate");
                RadDatePicker txtPassExpiryDateEdit = (RadDatePicker)item["EPT_EXPIRYDATE"].FindControl("txtPassExpiryDateEdit");
                Label lblPassExpiryDate = (Label)item["EPT_EXPIRYDATE"].FindControl("lblPassExpiryDate");
                RadComboBox ddlEditPassIssuePlace = (RadComboBox)item["EPT_ISSUEPLACE"].FindControl("ddlEditPassIssuePlace");
                Label lblPassIssuePlace = (Label)item["EPT_ISSUEPLACE"].FindControl("lblPassIssuePlace");
                Label lblPassCountry = (Label)item["CON_TITLE"].FindControl("lblPassCountry");
                RadComboBox ddlEditPassCountry = (RadComboBox)item["CON_TITLE"].FindControl("ddlEditPassCountry");

                lnkEditPass.Visible = false;
                lnkDeletePass.Visible = false;
                lblPassNumber.Visible = false;
                lblPassIssueDate.Visible = false;
                lblPassExpiryDate.Visible = false;
                lblPassIssuePlace.Visible = false;
                lblPassCountry.Visible = false;
                lnkUpdatePass.Visible = true;
                lnkCancelPass.Visible = true;
                txtEditPassNumber.Visible = true;
                txtPassIssueDateEdit.Visible = true;
                txtPassExpiryDateEdit.Visible = true;
                ddlEditPassIssuePlace.Visible = true;
                ddlEditPassCountry.Visible = true;

                // Registers a script that calls $.hideprogress on the client. Because the type and
                // key are the same in every branch, at most one such block is emitted per request.
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                return;
            }

            // Reverses EditPass exactly. Nothing is written, and values typed into the editors are
            // simply hidden.
            if (e.CommandName.Equals("CancelPass"))
            {
                GridDataItem item = (GridDataItem)e.Item;
                ImageButton lnkUpdatePass = (ImageButton)item["Action"].FindControl("lnkUpdatePass");
                ImageButton lnkCancelPass = (ImageButton)item["Action"].FindControl("lnkCancelPass");

                ImageButton lnkEditPass = (ImageButton)item["Action"].FindControl("lnkEditPass");
                ImageButton lnkDeletePass = (ImageButton)item["Action"].FindControl("lnkDeletePass");

                Label lblPassSeqNo = (Label)item["EPT_SEQUENCENO"].FindControl("lblPassSeqNo");
                Label lblPassNumber = (Label)item["EPT_NUMBER"].FindControl("lblPassNumber");
                RadTextBox txtEditPassNumber = (RadTextBox)item["EPT_NUMBER"].FindControl("txtEditPassNumber");
                RadDatePicker txtPassIssueDateEdit = (RadDatePicker)item["EPT_ISSUEDATE"].FindControl("txtPassIssueDateEdit");
                Label lblPassIssueDate = (Label)item["EPT_ISSUEDATE"].FindControl("lblPassIssueDate");
                RadDatePicker txtPassExpiryDateEdit = (RadDatePicker)item["EPT_EXPIRYDATE"].FindControl("txtPassExpiryDateEdit");
                Label lblPassExpiryDate = (Label)item["EPT_EXPIRYDATE"].FindControl("lblPassExpiryDate");
                RadComboBox ddlEditPassIssuePlace = (RadComboBox)item["EPT_ISSUEPLACE"].FindControl("ddlEditPassIssuePlace");
                Label lblPassIssuePlace = (Label)item["EPT_ISSUEPLACE"].FindControl("lblPassIssuePlace");
                Label lblPassCountry = (Label)item["CON_TITLE"].FindControl("lblPassCountry");
                RadComboBox ddlEditPassCountry = (RadComboBox)item["CON_TITLE"].FindControl("ddlEditPassCountry");

                lnkEditPass.Visible = true;
                lnkDeletePass.Visible = true;
                lblPassNumber.Visible = true;
                lblPassIssueDate.Visible = true;
                lblPassExpiryDate.Visible = true;
                lblPassIssuePlace.Visible = true;
                lblPassCountry.Visible = true;

                lnkUpdatePass.Visible = false;
                lnkCancelPass.Visible = false;
                txtEditPassNumber.Visible = false;
                txtPassIssueDateEdit.Visible = false;
                txtPassExpiryDateEdit.Visible = false;
                ddlEditPassIssuePlace.Visible = false;
                ddlEditPassCountry.Visible = false;

                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                return;
            }

            // The row's sequence number label identifies the record being changed, together with
            // the employee ID in lblEmp_Id.
            if (e.CommandName.Equals("UpdatePass"))
            {
                GridDataItem item = (GridDataItem)e.Item;
                Label lblPassSeqNo = (Label)item["EPT_SEQUENCENO"].FindControl("lblPassSeqNo");
                Label lblPassNumber = (Label)item["EPT_NUMBER"].FindControl("lblPassNumber");
                RadTextBox txtEditPassNumber = (RadTextBox)item["EPT_NUMBER"].FindControl("txtEditPassNumber");
                RadDatePicker txtPassIssueDateEdit = (RadDatePicker)item["EPT_ISSUEDATE"].FindControl("txtPassIssueDateEdit");
                Label lblPassIssueDate = (Label)item["EPT_ISSUEDATE"].FindControl("lblPassIssueDate");
                RadDatePicker txtPassExpiryDateEdit = (RadDatePicker)item["EPT_EXPIRYDATE"].FindControl("txtPassExpiryDateEdit");
                Label lblPassExpiryDate = (Label)item["EPT_EXPIRYDATE"].FindControl("lblPassExpiryDate");
                RadComboBox ddlEditPassIssuePlace = (RadComboBox)item["EPT_ISSUEPLACE"].FindControl("ddlEditPassIssuePlace");
                Label lblPassIssuePlace = (Label)item["EPT_ISSUEPLACE"].FindControl("lblPassIssuePlace");
                Label lblPassCountry = (Label)item["CON_TITLE"].FindControl("lblPassCountry");
                RadComboBox ddlEditPassCountry = (RadComboBox)item["CON_TITLE"].FindControl("ddlEditPassCountry");

                try
                {
                    IBLEmployee myBL = SetupBLFactory.GetEmployee();
                    IEnvelope myBE = new Envelope();
                    EmployeePassportSchema MyQualSchema = new EmployeePassportSchema();
                    int retVal = 0;
                    MyQualSchema.EmployeeID = lblEmp_Id.Text;
                    // Convert.ToInt32 throws on empty or non-numeric text. The catch below then
                    // shows the exception message and cancels the command.
                    MyQualSchema.SequenceNumber = Convert.ToInt32(lblPassSeqNo.Text);
                    MyQualSchema.PassportNumber = txtEditPassNumber.Text;
                    // A date left empty in its picker leaves the schema's date property at
                    // whatever default EmployeePassportSchema gives it.
                    if (txtPassIssueDateEdit.SelectedDate.HasValue)
                        MyQualSchema.IssueDate =
                            Convert.ToDateTime(txtPassIssueDateEdit.SelectedDate);
                    if (txtPassExpiryDateEdit.SelectedDate.HasValue)
                        MyQualSchema.ExpiryDate =
                            Convert.ToDateTime(txtPassExpiryDateEdit.SelectedDate);
                    // SelectedIndex 0 is the placeholder and -1 means nothing is selected. In both
                    // cases IssuePlace stays unset, and the same holds for Country below.
                    if (ddlEditPassIssuePlace.SelectedIndex > 0)
                        MyQualSchema.IssuePlace = ddlEditPassIssuePlace.SelectedValue;
                    if (ddlEditPassCountry.SelectedIndex > 0)
                        MyQualSchema.Country = ddlEditPassCountry.SelectedValue;
                    myBE.SetMaster(MyQualSchema);
                    // Only a return value of 1 counts as success. Any other value leaves the grid
                    // as it was and shows no message and no hide-progress script.
                    retVal = myBL.EditPassport(myBE);
                    if (retVal == 1)
                    {
                        // The data is reloaded into DataSource before DataBind, so the grid
                        // renders the saved values and the row returns to display mode.
                        EmployeePassPort(lblEmp_Id.Text);
                        RadGridPass.DataBind();
                        Utilities.SetMessage(lblMsg, "Record Updated Successfully", MessageType.Success);
                        RadGridPass.Controls.Add(lblMsg);
                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }
                catch (Exception ex)
                {
                    // The exception text is shown to the user. Setting e.Canceled stops the grid
                    // from processing the command any further.
                    Utilities.SetMessage(lblMsg, ex.Message, MessageType.Error);
                    RadGridPass.Controls.Add(lblMsg);
                    e.Canceled = true;
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    return;
                }
            }
            else if (e.CommandName.Equals("DeletePass"))
            {
                // Delete takes EMP_ID and EPT_SEQUENCENO from the row's data keys rather than from
                // labels or lblEmp_Id, so both names must be among the data key names.
                GridDataItem gridDataItem = (GridDataItem)e.Item;
                string employeeID = gridDataItem.OwnerTableView.DataKeyValues[gridDataItem.ItemIndex]["EMP_ID"].ToString();
                string passSequenceNumber = gridDataItem.OwnerTableView.DataKeyValues[gridDataItem.ItemIndex]["EPT_SEQUENCENO"].ToString();
                IBLEmployee blo = SetupBLFactory.GetEmployee();
                IEnvelope myBE = new Envelope();
                EmployeePassportSchema MyQualSchema = new EmployeePassportSchema();
                int retVal = 0;

                try
                {
                    MyQualSchema.EmployeeID = employeeID;
                    // An empty sequence key leaves SequenceNumber at its default instead of
                    // failing to convert.
                    if (passSequenceNumber != String.Empty)
                        MyQualSchema.SequenceNumber = Convert.ToInt32(passSequenceNumber);

                    myBE.SetMaster(MyQualSchema);
                    // As with update, only a return of 1 reloads the data and shows the success
                    // message.
                    retVal = blo.RemovePass(myBE);
                    if (retVal == 1)
                    {
                        EmployeePassPort(lblEmp_Id.Text);
                        RadGridPass.DataBind();
                        Utilities.SetMessage(lblMsg, "Record Deleted Successfully", MessageType.Success);
                        RadGridPass.Controls.Add(lblMsg);
                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }
                catch (Exception ex)
                {
                    // Delete failures show the message and cancel the command, just as the other
                    // branches do.
                    Utilities.SetMessage(lblMsg, ex.Message, MessageType.Error);
                    RadGridPass.Controls.Add(lblMsg);
                    e.Canceled = true;
                    return;
                }

            }
            else if (e.CommandName.Equals("AddNew"))
            {
                try
                {
                    IBLEmployee myBL = SetupBLFactory.GetEmployee();
                    IEnvelope myBE = new Envelope();
                    EmployeePassportSchema MyQualSchema = new EmployeePassportSchema();
                    int retVal = 0;
                    GridFooterItem fitem = (GridFooterItem)e.Item;
                    RadTextBox txtAddPassNumber = (RadTextBox)fitem["EPT_NUMBER"].FindControl("txtAddPassNumber");
                    RadComboBox ddlAddPassIssuePlace = (RadComboBox)fitem["EPT_ISSUEPLACE"].FindControl("ddlAddPassIssuePlace");
                    RadComboBox ddlAddPassCountry = (RadComboBox)fitem["CON_TITLE"].FindControl("ddlAddPassCountry");
                    RadDatePicker txtPassIssueDateAdd = (RadDatePicker)fitem["EPT_ISSUEDATE"].FindControl("txtPassIssueDateAdd");
                    RadDatePicker txtPassExpiryDateAdd = (RadDatePicker)fitem["EPT_EXPIRYDATE"].FindControl("txtPassExpiryDateAdd");
                    MyQualSchema.EmployeeID = lblEmp_Id.Text;
                    // The business layer supplies the next sequence number for this employee
                    // before the insert, so the grid never chooses one itself.
                    MyQualSchema.SequenceNumber = myBL.GetNextEmployeePassportId(lblEmp_Id.Text);
                    MyQualSchema.PassportNumber = txtAddPassNumber.Text;
                    if (txtPassIssueDateAdd.SelectedDate.HasValue)
                        MyQualSchema.IssueDate =
                            Convert.ToDateTime(txtPassIssueDateAdd.SelectedDate);
                    if (txtPassExpiryDateAdd.SelectedDate.HasValue)
                        MyQualSchema.ExpiryDate =
                            Convert.ToDateTime(txtPassExpiryDateAdd.SelectedDate);
                    // The same SelectedIndex > 0 rule as in update keeps the placeholder from
                    // being saved as a place or country.
                    if (ddlAddPassIssuePlace.SelectedIndex > 0)
                        MyQualSchema.IssuePlace = ddlAddPassIssuePlace.SelectedValue;
                    if (ddlAddPassCountry.SelectedIndex > 0)
                        MyQualSchema.Country = ddlAddPassCountry.SelectedValue;
                    myBE.SetMaster(MyQualSchema);
                    retVal = myBL.InsertPassport(myBE);
                    if (retVal == 1)
                    {
                        EmployeePassPort(lblEmp_Id.Text);
                        RadGridPass.DataBind();
                        Utilities.SetMessage(lblMsg, "Record Saved Successfully", MessageType.Success);
                        RadGridPass.Controls.Add(lblMsg);
                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }
                catch (Exception ex)
                {
                    Utilities.SetMessage(lblMsg, ex.Message, MessageType.Error);
                    RadGridPass.Controls.Add(lblMsg);
                    e.Canceled = true;
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    return;
                }
            }
        }

        /// <summary>
        /// Disables the whole grid, which blocks editing, adding and deleting together, not just
        /// some of the controls.
        /// </summary>
        private void ReadOnlyMode()
        {
            RadGridPass.Enabled = false;
        }

        /// <summary>
        /// Sets up the master page for this screen: hides the tools panel, sets the title, shows
        /// the content column and builds menus for group 7. The S query value must parse as an
        /// integer.
        /// </summary>
        private void OnLoad()
        {
            // The master page must contain a control with this ID. Otherwise FindControl returns
            // null and the next line throws.
            HtmlGenericControl toolspanal = (HtmlGenericControl)Master.FindControl("toolspanal");
            toolspanal.Visible = false;

            HtmlGenericControl pageTitle = (HtmlGenericControl)Master.FindControl("contenttitle");
            pageTitle.InnerText = "Passport Information";

            HtmlGenericControl contentcolumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
            contentcolumn.Visible = true;

            UXUtilities.ShowMenus(Master, 7, int.Parse(Request.QueryString["S"].ToString()), 3);
            UXUtilities.ShowGroups(Master, 7);
        }

        /// <summary>
        /// Only assigns DataSource. Rows appear once the grid binds, either through its own binding
        /// cycle or through the DataBind calls in the command handlers.
        /// </summary>
        private void EmployeePassPort(string Emp_id)
        {
            IBLEmployee myBL = SetupBLFactory.GetEmployee();
            IEnvelope myBE = new Envelope();
            EmployeeSchema myQualSchema = new EmployeeSchema();
            // The envelope's master value is the employee ID string itself, not a schema object.
            myBE.SetMaster(Emp_id);
            DataSet ds = (DataSet)myBL.GetEmployeePassPort(myBE).GetMaster();
            RadGridPass.DataSource = ds;
        }

        /// <summary>
        /// Rebuilds the menus and groups from the M and S query values, both of which must parse as
        /// integers.
        /// </summary>
        private void RefreshUrl()
        {
            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"].ToString()));
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));
        }
    }
}
