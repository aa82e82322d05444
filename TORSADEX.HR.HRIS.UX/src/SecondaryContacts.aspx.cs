/*
 * Shows one employee's secondary contacts in a grid that merges stored rows with pending change
 * requests, and turns add, edit and delete actions into pending requests. Each request bundles a
 * contact schema with a sync-log entry and queued notification mails, and passes the bundle
 * through an envelope to the employee business layer. The sync-log entry carries a comma-separated
 * record of the values before and after the change. The hidden field HEmpId holds the employee
 * whose contacts are shown, and ViewState["CurrentStatus"] tells SecGrid_DataBound whether to load
 * the first grid row into the detail form or clear the form for another entry. On the first
 * request the city and country combos are bound before the grid, because grid binding sets their
 * selected values; the save and delete paths read the selected grid row's cells by position.
 */
using System;
using System.Collections.Generic;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.CORE;
using System.Data;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using System.Configuration;
using TORSADEX.HR.ADMIN.CORE;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class SecondaryContacts : BaseClass
    {
        /// <summary>
        /// Sort setting, read when the page object is created. The values "1" to "4" choose both
        /// the combo label format and the sort key in GetCity and GetCountry. For example, "1"
        /// gives "(code) title" sorted by code and "3" gives "title (code)" sorted by title.
        /// </summary>
        string _ddlSortOrder = ConfigurationManager.AppSettings["DropDownSortingOrder"];
        /// <summary>
        /// Application root, resolved to an absolute virtual path when the page object is
        /// constructed.
        /// </summary>
        private string root = System.Web.VirtualPathUtility.ToAbsolute("~");
        
        /// <summary>
        /// On a postback only the employee id is refreshed. The permission check, combo binding,
        /// employee choice and first grid binding run on the first request alone, inside one try
        /// block, so any failure during that setup ends up in the error label.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (this.Page.IsPostBack)
            {
                // Recomputed from the user context before any control event handler runs. The grid
                // rebinding and the add, edit and delete handlers of this request therefore use
                // the employee taken from the session, not whatever value came back in the posted
                // hidden field.
                HEmpId.Value = ResolveEmployeeId();
            }
            else
            {
                try
                {
                    // The session "User" entry must be a string dictionary holding "Token". A
                    // missing entry or key, or a refusal from CanView, throws here and lands in
                    // the catch below, so the rest of the first load is skipped.
                    UXUtilities.CanView(((Dictionary<string, string>)Session["User"])["Token"], "A7775A06-189E-4341-ABA4-71930C4B7080", Request.QueryString.ToString());
                    // The PageLoad status makes the first SecGrid_DataBound copy the first row
                    // into the detail form rather than clearing the form.
                    this.ViewState["CurrentStatus"] = CurrentStatus.PageLoad.ToString();
                    // OnLoad parses the "S" query value, so a missing or non-numeric "S" stops the
                    // first load at this step.
                    OnLoad();
                    // Both combos are filled before BindDataWithUnion because SecGrid_DataBound
                    // assigns their SelectedValue from the first row's CTY_ID and CON_ID, and an
                    // unbound combo has no matching item to select.
                    GetCity();
                    GetCountry();
                    // Same choice as ResolveEmployeeId, plus read-only mode when another employee
                    // is selected. With EmployeeID "E1" and SelectedEmployee "E2", HEmpId becomes
                    // "E2" and the tabs are hidden. With SelectedEmployee empty or equal to "E1",
                    // the user's own id is used and the tabs stay.
                    if (CommonMethods.UserContext.EmployeeID == CommonMethods.UserContext.SelectedEmployee)
                        HEmpId.Value = CommonMethods.UserContext.EmployeeID;
                    else if (!string.IsNullOrEmpty(CommonMethods.UserContext.SelectedEmployee))
                    {
                        HEmpId.Value = CommonMethods.UserContext.SelectedEmployee;
                        ReadOnlyMode();
                    }

                    else
                        HEmpId.Value = CommonMethods.UserContext.EmployeeID;


                    // Needs HEmpId set above. It assigns the grid source and picks the enabled tab
                    // and the button set from whether any row came back.
                    BindDataWithUnion();

                    // Applies UXUtilities.Refresh to the save and delete link buttons; RefreshUrl
                    // repeats the same call after each save or delete.
                    UXUtilities.Refresh(new System.Web.UI.WebControls.LinkButton[] { SaveChanges, Delete });
                    // A GriFilter value of "0" collapses the grid's filter row. Any other value,
                    // including a missing setting, leaves the filter row as it is and shows the
                    // filter menu instead.
                    String FilterOption = System.Configuration.ConfigurationManager.AppSettings["GriFilter"];

                    if (FilterOption == "0")
                    {
                        SecGrid.MasterTableView.IsFilterItemExpanded = false;
                    }

                    else
                    {
                        SecGrid.FilterMenu.Visible = true;
                    }

                }
                catch (Exception ex)
                {
                    // A mapped message from GetExceptionMessage is shown when it returns one; a
                    // null result falls back to the raw exception text.
                    String strmsg = Utilities.GetExceptionMessage(ex.Message);
                    if (strmsg != null)
                        Utilities.SetMessage(lblMessage, strmsg, MessageType.Error);
                    else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    // The error image is shown and the success image hidden, so only one status
                    // icon is visible.
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                }
            }
        }

        /// <summary>
        /// Runs after each grid bind. With at least one row, it selects the first row and does one
        /// of two things. After a page load, edit or delete, it loads that row into the form. For
        /// the Insert status set after an add, it clears the form and switches to the second tab
        /// for another entry. With no rows nothing here changes.
        /// </summary>
        protected void SecGrid_DataBound(object sender, EventArgs e)
        {
            if (SecGrid.Items.Count > 0)
            {
                // Selecting row 0 gives ResetForm, EditRecord and DeleteRecord a SelectedItems[0]
                // whose cells they read.
                SecGrid.Items[0].Selected = true;

                GridDataItem items = SecGrid.Items[0];
                // HName takes the first row's name in both branches below, even when the form
                // itself is cleared.
                HName.Value = items["ECP_NAME"].Text;

                // Statuses are compared as enum names stored as strings in ViewState. Insert,
                // which only SaveRecord sets, falls to the else branch.
                if (this.ViewState["CurrentStatus"].ToString() == ((object)CurrentStatus.PageLoad).ToString() || this.ViewState["CurrentStatus"].ToString() == ((object)CurrentStatus.Delete).ToString() || this.ViewState["CurrentStatus"].ToString() == ((object)CurrentStatus.Edit).ToString())
                {
                    RadTabStrip1.Tabs[0].Selected = true;
                    // HEmpId takes the row's EMP_ID for this render; the next postback resets it
                    // from the user context in Page_Load.
                    HEmpId.Value = items["EMP_ID"].Text;
                    ECP_NAME.Text = items["ECP_NAME"].Text;
                    ECP_ADDRESS.Text = items["ECP_ADDRESS"].Text;
                    // Empty city or country text leaves the combo's current selection untouched
                    // instead of assigning an empty value.
                    if (items["CTY_ID"].Text != string.Empty)
                        CTY_ID.SelectedValue = items["CTY_ID"].Text;
                    if (items["CON_ID"].Text != string.Empty)
                        CON_ID.SelectedValue = items["CON_ID"].Text;
                    ECP_CELLNO.Text = items["ECP_CELLNO"].Text;
                    ECP_PHONE.Text = items["ECP_PHONE"].Text;
                    ECP_FAXNO.Text = items["ECP_FAXNO"].Text;
                    ECP_EMAIL.Text = items["ECP_EMAIL"].Text;
                    ECP_REMARKS.Text = items["ECP_REMARKS"].Text;


                    // The status_ and refno_ columns come from the union query. A row whose status
                    // is "Pending" is an open request: save and delete are hidden, and the
                    // evidence link and the "Request is pending." message are shown.
                    HStatus.Value = items["status_"].Text;
                    HRefNo.Value = items["refno_"].Text;
                    CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
                    if (HStatus.Value == "Pending")
                    {
                        lisave.Style["display"] = "none";
                        imgdelete1.Style["display"] = "none";
                        aShowEvidence.Style["display"] = "";
                        lblMessage.Style["display"] = "";
                        Utilities.SetMessage(lblMessage, "Request is pending.", MessageType.Success);
                        imgdelete.Visible = false;
                        imgsuccess.Visible = false;
                    }
                    else
                    {
                        // For a stored row the save and delete items come back and the evidence
                        // link is hidden. The message text is still set, but the label is hidden,
                        // so nothing is displayed.
                        lisave.Style["display"] = "";
                        imgdelete1.Style["display"] = ""; ;
                        aShowEvidence.Style["display"] = "none";
                        Utilities.SetMessage(lblMessage, "Request is pending.", MessageType.Success);
                        lblMessage.Style["display"] = "none";
                        imgdelete.Visible = false;
                        imgsuccess.Visible = false;
                    }

                }
                else
                {
                    // After an add, the form is reset to an empty entry on the second tab. Both
                    // combos go back to index 0, the "Please Select" item that GetCity and
                    // GetCountry insert.
                    RadTabStrip1.Tabs[1].Selected = true;
                    ECP_NAME.Text = "";
                    ECP_ADDRESS.Text = "";
                    CTY_ID.SelectedIndex = 0;
                    CON_ID.SelectedIndex = 0;
                    ECP_CELLNO.Text = "";
                    ECP_PHONE.Text = "";
                    ECP_FAXNO.Text = "";
                    ECP_EMAIL.Text = "";
                    ECP_REMARKS.Text = "";
                    // The add-new button set is applied and the delete item is hidden two lines
                    // below, so the cleared form can only be submitted as a new contact.
                    CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
                    lisave.Style["display"] = "";
                    imgdelete1.Style["display"] = "none";
                    aShowEvidence.Style["display"] = "";
                    lblMessage.Style["display"] = "none";
                    Utilities.SetMessage(lblMessage, "Request is pending.", MessageType.Success);
                    imgdelete.Visible = false;
                    imgsuccess.Visible = false;
                }
            }


        }

        /// <summary>
        /// Telerik raises this when the grid needs its data, for example on paging, sorting or
        /// filtering. The handler rebinds from the union query, hides both status images and clears
        /// the message.
        /// </summary>
        protected void SecGrid_NeedDataSource(object source, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
        {
            BindDataWithUnion();
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", MessageType.Success);
            // Tabs[0].Enabled has just been set by BindDataWithUnion and is true only when rows
            // exist. The detail tab is therefore selected only when there is a contact to show.
            if (RadTabStrip1.Tabs[0].Enabled)
            {
                RadTabStrip1.SelectedIndex = 0;
                CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
            }
        }
        /// <summary>
        /// Needs at least one grid row and the delete permission; DeleteRecord then files a pending
        /// delete request. Afterwards the form is refilled from the selected row if rows remain, or
        /// cleared if the grid is now empty.
        /// </summary>
        protected void Delete_Click(object sender, EventArgs e)
        {
            try
            {
                if (SecGrid.Items.Count > 0)
                {
                    // The permission check uses the session token and a fixed action identifier. A
                    // refusal throws, and the catch below reports it.
                    if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "C420080E-F2E0-4D0C-903E-B81BBCEB1A8D"))
                    {
                        DeleteRecord();
                        // The count is read again after DeleteRecord's rebind, so this decision
                        // reflects the grid as it stands after the request.
                        if (SecGrid.Items.Count > 0)
                            ResetForm();
                        else
                            ClearFields();

                        // RefreshUrl parses the "M" and "S" query values to rebuild the menus.
                        RefreshUrl();
                    }
                    else
                        throw new Exception("Your are not authorize to delete record");
                }
                else
                {
                    // Only the message is set here; the error image keeps whatever visibility it
                    // already had.
                    Utilities.SetMessage(lblMessage, "No records to delete.", MessageType.Error);
                }
            }
            catch (Exception ex)
            {
                // Validation, permission and business-layer errors from the delete path all end
                // here: the error image and message label are shown and the menus are rebuilt.
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                lblMessage.Style["display"] = "";
                String strmsg = Utilities.GetExceptionMessage(ex.Message);
                if (strmsg != null)
                    Utilities.SetMessage(lblMessage, strmsg, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                RefreshUrl();
            }
        }
        /// <summary>
        /// The selected tab picks the action: index 0, the detail tab, edits the selected contact,
        /// and any other index adds a new one. opertype records the chosen path so the catch can
        /// restore the matching controls.
        /// </summary>
        protected void SaveChanges_Click(object sender, EventArgs e)
        {
            // Stays 0 only if reading the tab index itself throws; in that case neither style
            // block in the catch runs.
            int opertype = 0;
            try
            {

                if (RadTabStrip1.SelectedIndex == 0)
                {
                    opertype = 1;
                    EditRecord();
                }
                else
                {

                    opertype = 2;
                    SaveRecord();
                }

                RefreshUrl();
            }
            catch (Exception ex)
            {
                // Buttons are restored by tab: index 1 gets the add-new set and any other index
                // gets the detail set.
                if (RadTabStrip1.SelectedIndex == 1)
                    CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
                else
                    CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
                lblMessage.Style["display"] = "";
                String strmsg = Utilities.GetExceptionMessage(ex.Message);
                if (strmsg != null)
                    Utilities.SetMessage(lblMessage, strmsg, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                // After a failed edit, save and both delete elements are shown again and the
                // evidence link is hidden. After a failed add, only save comes back.
                if (opertype == 1)
                {
                    aShowEvidence.Style["display"] = "none";
                    lisave.Style["display"] = "";
                    imgdelete1.Style["display"] = "";
                    imgdelete.Style["display"] = "";
                }
                else if (opertype == 2)
                {
                    aShowEvidence.Style["display"] = "none";
                    lisave.Style["display"] = "";

                }
                RefreshUrl();
            }

        }

        #region Private Functions
        /// <summary>
        /// Hides the tab strip and the detail container, so a user viewing another employee's
        /// contacts sees only the grid.
        /// </summary>
        private void ReadOnlyMode()
        {
            RadTabStrip1.Visible = false;
            divTab.Style["display"] = "none";
        }
        /// <summary>
        /// Picks the employee whose contacts are shown. It returns the user's own id when nothing
        /// else is selected or the selection is the user; otherwise it returns the selected
        /// employee. For example, EmployeeID "E1" with SelectedEmployee "" returns "E1", and with
        /// SelectedEmployee "E2" it returns "E2".
        /// </summary>
        private string ResolveEmployeeId()
        {
            if (CommonMethods.UserContext.EmployeeID == CommonMethods.UserContext.SelectedEmployee)
                return CommonMethods.UserContext.EmployeeID;
            if (!string.IsNullOrEmpty(CommonMethods.UserContext.SelectedEmployee))
                return CommonMethods.UserContext.SelectedEmployee;
            return CommonMethods.UserContext.EmployeeID;
        }
        /// <summary>
        /// Same tab and button logic as BindDataWithUnion, but the grid gets only the stored
        /// contacts from GetContactPersonByEmpID, without the pending requests.
        /// </summary>
        private void BindData()
        {
            IBLEmployee bl = SetupBLFactory.GetEmployee();
            TORSADEX.HR.HRIS.CORE.IEnvelope env = new Envelope();

            env.SetMaster(HEmpId.Value);
           
            DataSet ds = (DataSet)bl.GetContactPersonByEmpID(env).GetMaster();
            SecGrid.DataSource = ds;
           
            // With no rows, the detail tab is disabled and the add tab selected, so the only
            // action offered is adding a contact.
            if (ds.Tables[0].Rows.Count == 0)
            {
                RadTabStrip1.Tabs[0].Enabled = false;
                RadTabStrip1.Tabs[1].Selected = true;
                CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
            }
            else
            {
                RadTabStrip1.Tabs[0].Enabled = true;
                RadTabStrip1.Tabs[0].Selected = true;
                CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
            }
        }
        /// <summary>
        /// Sets the master page title, shows its content column, and builds the menus and groups
        /// for menu 7 with the "S" query value. If FindControl returns null for either master
        /// control, the property access throws here.
        /// </summary>
        private void OnLoad()
        {
            HtmlGenericControl tt = (HtmlGenericControl)Master.FindControl("contenttitle");
            tt.InnerText = "Secondary Contacts Information";

            HtmlGenericControl tc = (HtmlGenericControl)Master.FindControl("contentcolumn");
            tc.Visible = true;
            UXUtilities.ShowMenus(Master, 7, int.Parse(Request.QueryString["S"].ToString()), 5);
            UXUtilities.ShowGroups(Master, 7);
            Utilities.SetMessage(lblMessage, "", MessageType.Success);

            // new int[1] is {0}, so adding it to SelectedIndexes marks the first grid row as
            // selected before any binding.
            GridIndexCollection oGridIndexCollection = this.SecGrid.SelectedIndexes;
            int[] arr = new int[1];
            oGridIndexCollection.Add(arr);

        }
        /// <summary>
        /// Loads the active cities, adds a computed "Desc" display column, sorts them, binds the
        /// combo, then prepends a "Please Select" item with the value "0".
        /// </summary>
        private void GetCity()
        {


            IBLOperations oIBLOperations = SetupBLFactory.GetCity();
            IEnvelope dataEnvelope = new Envelope();

            DataSet oDataSet =
                (DataSet)oIBLOperations.GetAll(RecordStatus.Active).GetMaster();
            // With no active cities the combo is not bound and holds only the placeholder added
            // below.
            if (oDataSet.Tables[0].Rows.Count > 0)
            {

                // A DataColumn expression builds each row's label. For CTY_CODE "C1" and CTY_TITLE
                // "North", settings "1" and "2" give "(C1) North", while "3" and "4" give "North
                // (C1)".
                if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                    oDataSet.Tables[0].Columns.Add("Desc", typeof(System.String), "'('+CTY_CODE+')' + ' ' + CTY_TITLE");
                else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                    oDataSet.Tables[0].Columns.Add("Desc", typeof(System.String), "CTY_TITLE + ' ' + '('+CTY_CODE+')'");

                DataView view = new DataView();

                view.Table = oDataSet.Tables[0];

                // Settings "1" and "4" sort by code, and "2" and "3" by title, so the four values
                // cover every pairing of label format and sort key.
                if (_ddlSortOrder == "1" || _ddlSortOrder == "4") view.Sort = "CTY_CODE";
                else if (_ddlSortOrder == "2" || _ddlSortOrder == "3") view.Sort = "CTY_TITLE";

                CTY_ID.DataSource = view;
                CTY_ID.DataTextField = "Desc";
                CTY_ID.DataValueField = "CTY_ID";
                CTY_ID.DataBind();
            }

            // Inserted after DataBind so the placeholder sits at index 0. SaveRecord and
            // EditRecord treat SelectedIndex 0 as no city chosen, and ClearFields resets to this
            // item.
            CTY_ID.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));

        }
        /// <summary>
        /// Same pattern as GetCity, for countries: CON_CODE and CON_TITLE form the label and sort
        /// key, and CON_ID is the value.
        /// </summary>
        private void GetCountry()
        {


            IBLOperations oIBLOperations = SetupBLFactory.GetCountry();
            IEnvelope dataEnvelope = new Envelope();

            DataSet oDataSet =
                (DataSet)oIBLOperations.GetAll(RecordStatus.Active).GetMaster();
            if (oDataSet.Tables[0].Rows.Count > 0)
            {

                if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                    oDataSet.Tables[0].Columns.Add("Desc", typeof(System.String), "'('+CON_CODE+')' + ' ' + CON_TITLE");
                else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                    oDataSet.Tables[0].Columns.Add("Desc", typeof(System.String), "CON_TITLE + ' ' + '('+CON_CODE+')'");

                DataView view = new DataView();

                view.Table = oDataSet.Tables[0];

                if (_ddlSortOrder == "1" || _ddlSortOrder == "4") view.Sort = "CON_CODE";
                else if (_ddlSortOrder == "2" || _ddlSortOrder == "3") view.Sort = "CON_TITLE";

                CON_ID.DataSource = view;
                CON_ID.DataTextField = "Desc";
                CON_ID.DataValueField = "CON_ID";
                CON_ID.DataBind();
            }

            CON_ID.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }

        /// <summary>
        /// Reapplies the link-button refresh and rebuilds menus and groups from the "M" and "S"
        /// query values. A missing or non-numeric value makes int.Parse throw.
        /// </summary>
        private void RefreshUrl()
        {
            UXUtilities.Refresh(new System.Web.UI.WebControls.LinkButton[] { SaveChanges, Delete });
            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"]));
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));
        }
        /// <summary>
        /// Blanks the entry fields and resets both combos to the placeholder. Hidden fields and the
        /// EMP_ID label are left as they are.
        /// </summary>
        private void ClearFields()
        {
            ECP_SEQUENCENO.Text = "";
            ECP_NAME.Text = "";
            ECP_ADDRESS.Text = "";
            ECP_CELLNO.Text = "";
            ECP_PHONE.Text = "";
            ECP_FAXNO.Text = "";
            ECP_EMAIL.Text = "";
            ECP_REMARKS.Text = "";
            CTY_ID.SelectedIndex = 0;
            CON_ID.SelectedIndex = 0;
        }
        /// <summary>
        /// Fills the form from the selected grid row by cell position: 2 is the employee id, 3 the
        /// sequence number, 12 and 13 the city and country ids, and 14 the remarks. Reordering or
        /// inserting grid columns shifts every read here, and also in EditRecord and DeleteRecord,
        /// which take cells 2 and 3.
        /// </summary>
        private void ResetForm()
        {
            EMP_ID.Text = SecGrid.SelectedItems[0].Cells[2].Text;
            ECP_SEQUENCENO.Text = SecGrid.SelectedItems[0].Cells[3].Text;
            ECP_NAME.Text = SecGrid.SelectedItems[0].Cells[4].Text;
            ECP_PHONE.Text = SecGrid.SelectedItems[0].Cells[5].Text;
            ECP_CELLNO.Text = SecGrid.SelectedItems[0].Cells[6].Text;
            ECP_FAXNO.Text = SecGrid.SelectedItems[0].Cells[7].Text;
            ECP_EMAIL.Text = SecGrid.SelectedItems[0].Cells[8].Text;
            ECP_ADDRESS.Text = SecGrid.SelectedItems[0].Cells[9].Text;
            // Assigned without the empty-text check that SecGrid_DataBound applies.
            CTY_ID.SelectedValue = SecGrid.SelectedItems[0].Cells[12].Text;
            CON_ID.SelectedValue = SecGrid.SelectedItems[0].Cells[13].Text;
            ECP_REMARKS.Text = SecGrid.SelectedItems[0].Cells[14].Text;
        }

        /// <summary>
        /// Builds an empty single-table DataSet with eleven change columns. SaveRecord uses it for
        /// the blank "before" row, and a clone of it for the "after" row of an add.
        /// </summary>
        private DataSet CreateDataSet()
        {
            DataSet dataSet = new DataSet();

            DataTable dataTable = new DataTable();

            DataColumn DC_CONTACT_PERSON_NAME = new DataColumn("CONTACT_PERSON_NAME");
            DataColumn DC_CONTACT_PERSON_CELL_NO = new DataColumn("CONTACT_PERSON_CELL_NO");
            DataColumn DC_CONTACT_PERSON_ADDRESS = new DataColumn("CONTACT_PERSON_ADDRESS");
            DataColumn DC_CTY_ID = new DataColumn("CTY_ID");
            DataColumn DC_CON_ID = new DataColumn("CON_ID");
            DataColumn DC_CITY_TITLE = new DataColumn("CITY_TITLE");
            DataColumn DC_COUNTRY_TITLE = new DataColumn("COUNTRY_TITLE");
            DataColumn DC_CONTACT_PERSON_PHONE = new DataColumn("CONTACT_PERSON_PHONE");
            DataColumn DC_CONTACT_PERSON_FAXNO = new DataColumn("CONTACT_PERSON_FAXNO");
            DataColumn DC_CONTACT_PERSON_EMAIL = new DataColumn("CONTACT_PERSON_EMAIL");
            DataColumn DC_CONTACT_PERSON_REMARKS = new DataColumn("CONTACT_PERSON_REMARKS");

            dataTable.Columns.Add(DC_CONTACT_PERSON_NAME);
            dataTable.Columns.Add(DC_CONTACT_PERSON_CELL_NO);
            dataTable.Columns.Add(DC_CONTACT_PERSON_ADDRESS);
            dataTable.Columns.Add(DC_CTY_ID);
            dataTable.Columns.Add(DC_CON_ID);
            dataTable.Columns.Add(DC_CITY_TITLE);
            dataTable.Columns.Add(DC_COUNTRY_TITLE);
            dataTable.Columns.Add(DC_CONTACT_PERSON_PHONE);
            dataTable.Columns.Add(DC_CONTACT_PERSON_FAXNO);
            dataTable.Columns.Add(DC_CONTACT_PERSON_EMAIL);
            dataTable.Columns.Add(DC_CONTACT_PERSON_REMARKS);

            dataSet.Tables.Add(dataTable);

            return dataSet;
        }

        /// <summary>
        /// Validates the entry, checks the add permission, then sends one envelope to
        /// InsertSecContactPersonPending: the new contact is the master, and the sync log and mails
        /// are the detail. Validation and permission failures throw with a user message that
        /// SaveChanges_Click shows.
        /// </summary>
        private void SaveRecord()
        {
            Utilities.CheckInvalidCharacters(ECP_NAME.Text);
            IBLEmployee oIBLEmployee = SetupBLFactory.GetEmployee();
            EmployeeContactPersonSchema empContactDS = new EmployeeContactPersonSchema();
            HRMSSynlogSchema oHRMSynLog = new HRMSSynlogSchema();
            AdminMailQueueSchema mailObj = new AdminMailQueueSchema();
            AdminMailQueueSchema mailObjHR = new AdminMailQueueSchema();

            EmployeeContactPersonSchema empUpdate = new EmployeeContactPersonSchema();
            EmployeeContactPersonSchema empContUpdate = new EmployeeContactPersonSchema();
            List<Object> _updList = new List<object>();
            IEnvelope oIEnvelope = new Envelope();
            string strbody;
            string strSubject = string.Empty;
            int retVal = 0;

            empContactDS.EmployeeID = HEmpId.Value;
            // Name and address are required. Commas become spaces here and in the other free-text
            // fields copied into the record or the change rows.
            if (!string.IsNullOrEmpty(ECP_NAME.Text))
                empContactDS.Name = ECP_NAME.Text.Replace(",", " ");
            else
                throw new Exception("Please Enter Contact Person Name");

            if (!string.IsNullOrEmpty(ECP_ADDRESS.Text))
                empContactDS.Address = ECP_ADDRESS.Text.Replace(",", " ");
            else
                throw new Exception("Please Enter Contact Person Address");

            // A city or country is stored only when a real item is chosen. Index 0 is the "Please
            // Select" placeholder, so leaving it selected leaves CityID or CountryID unset.
            if (CTY_ID.SelectedIndex > 0)
                empContactDS.CityID = CTY_ID.SelectedValue;
            if (CON_ID.SelectedIndex > 0)
                empContactDS.CountryID = CON_ID.SelectedValue;

            // The cell number is optional: an empty value is accepted as empty, and any other
            // value must be exactly 12 characters. For example, "0300-1234567" passes, while
            // "03001234567" (11 characters) throws.
            if (string.IsNullOrEmpty(ECP_CELLNO.Text))
                empContactDS.CellNumber = ECP_CELLNO.Text.Replace(",", " ");
            else if (!string.IsNullOrEmpty(ECP_CELLNO.Text) && Convert.ToString(ECP_CELLNO.Text).Length == 12)
                empContactDS.CellNumber = ECP_CELLNO.Text.Replace(",", " ");
            else
                throw new Exception("Please Enter Valid Contact Person Cell Number");


            // The phone number is optional too, but a non-empty value must be exactly 13
            // characters. For example, "(021)12345678" passes, while "021-1234567" (11 characters)
            // throws.
            if (string.IsNullOrEmpty(ECP_PHONE.Text))
                empContactDS.PhoneNo = ECP_PHONE.Text.Replace(",", " ");

            else if (!string.IsNullOrEmpty(ECP_PHONE.Text) && Convert.ToString(ECP_PHONE.Text).Length == 13)
                empContactDS.PhoneNo = ECP_PHONE.Text.Replace(",", " ");
            else
                throw new Exception("Please Enter Secondary Contact Person Cell Number");
            // Fax, email and remarks get no presence or length check in this method.
            empContactDS.FaxNo = ECP_FAXNO.Text.Replace(",", " ");
            empContactDS.Email = ECP_EMAIL.Text.Replace(",", " ");
            empContactDS.Remarks = ECP_REMARKS.Text.Replace(",", " ");
            // Validation runs before the permission check, so a user without the add permission
            // still sees field errors first.
            if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "5AF8ACE2-9788-4680-BA7E-88217038B7E6"))
            {

                // A new GUID reference ties together the pending row, the sync log's RefNo and the
                // evidence window's query string.
                empContactDS.ReferenceNo = Guid.NewGuid().ToString();
                // The business layer issues the next sequence number for this employee; the sync
                // log's spkname2 repeats it.
                empContactDS.SequenceNumber = oIBLEmployee.GetNextEmployeeContactPersonId(HEmpId.Value);
                empContactDS.PendingRemarks = string.Empty;
                empContactDS.ActionTag = "Submit";
                empContactDS.RequestDate = System.DateTime.Now;

                // For an add, every field of the "before" row is an empty string, so the change
                // record is built from an empty before state and the entered after state.
                DataSet dsEmpContactChange = CreateDataSet();
                DataRow drEmpContactChange = dsEmpContactChange.Tables[0].NewRow();
                string csvModification = string.Empty;

                drEmpContactChange["CONTACT_PERSON_NAME"] = string.Empty;
                drEmpContactChange["CONTACT_PERSON_CELL_NO"] = String.Empty;
                drEmpContactChange["CONTACT_PERSON_ADDRESS"] = String.Empty;
                drEmpContactChange["CTY_ID"] = String.Empty;
                drEmpContactChange["CON_ID"] = String.Empty;
                drEmpContactChange["CITY_TITLE"] = String.Empty;
                drEmpContactChange["COUNTRY_TITLE"] = String.Empty;
                drEmpContactChange["CONTACT_PERSON_PHONE"] = string.Empty;
                drEmpContactChange["CONTACT_PERSON_FAXNO"] = string.Empty;
                drEmpContactChange["CONTACT_PERSON_EMAIL"] = string.Empty;
                drEmpContactChange["CONTACT_PERSON_REMARKS"] = string.Empty;


                dsEmpContactChange.Tables[0].Rows.Add(drEmpContactChange);


                // Clone copies the table schema without its rows, giving the "after" row the same
                // eleven columns.
                DataSet dsEmpContactChangeAfterEdit = dsEmpContactChange.Clone();
                DataRow drEmpContactChangeAfterEdit = dsEmpContactChangeAfterEdit.Tables[0].NewRow();

                drEmpContactChangeAfterEdit["CONTACT_PERSON_NAME"] = ECP_NAME.Text.Replace(",", " ");
                drEmpContactChangeAfterEdit["CONTACT_PERSON_CELL_NO"] = ECP_CELLNO.Text.Replace(",", " ");
                drEmpContactChangeAfterEdit["CONTACT_PERSON_ADDRESS"] = ECP_ADDRESS.Text.Replace(",", " ");
                drEmpContactChangeAfterEdit["CTY_ID"] = CTY_ID.SelectedValue;
                drEmpContactChangeAfterEdit["CON_ID"] = CON_ID.SelectedValue;
                // With no city or country chosen, the "after" row stores "Please Select" as the
                // title and "0" as the id.
                drEmpContactChangeAfterEdit["CITY_TITLE"] = CTY_ID.SelectedItem.Text;
                drEmpContactChangeAfterEdit["COUNTRY_TITLE"] = CON_ID.SelectedItem.Text;
                drEmpContactChangeAfterEdit["CONTACT_PERSON_PHONE"] = ECP_PHONE.Text.Replace(",", " ");
                drEmpContactChangeAfterEdit["CONTACT_PERSON_FAXNO"] = ECP_FAXNO.Text.Replace(",", " ");
                drEmpContactChangeAfterEdit["CONTACT_PERSON_EMAIL"] = ECP_EMAIL.Text.Replace(",", " ");
                drEmpContactChangeAfterEdit["CONTACT_PERSON_REMARKS"] = ECP_REMARKS.Text.Replace(",", " ");

                dsEmpContactChangeAfterEdit.Tables[0].Rows.Add(drEmpContactChangeAfterEdit);

                csvModification = CommaSeparetedText.CSV(dsEmpContactChange, dsEmpContactChangeAfterEdit);

                // The table id is 500 plus the id looked up for SETUP_EMP_CONTACTPERSON; for
                // example, a lookup result of 12 stores 512. Action A marks an add. The session
                // "User" dictionary must also hold "Name" for the next line.
                oHRMSynLog.HSL_Isyncid = CommonMethods.getMaxSyncID();
                oHRMSynLog.HSL_Itable_id = 500 + CommonMethods.getHRMSTableIDByTableName(((object)TableNames.SETUP_EMP_CONTACTPERSON
                                ).ToString());
                oHRMSynLog.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];
                oHRMSynLog.HSL_spkname1 = CommonMethods.UserContext.EmployeeCode;
                oHRMSynLog.HSL_spkname2 = empContactDS.SequenceNumber.ToString();
                oHRMSynLog.HSL_spkname3 = string.Empty;
                oHRMSynLog.HSL_spkname4 = string.Empty;
                oHRMSynLog.HSL_spkname5 = string.Empty;
                oHRMSynLog.HSL_spkname6 = string.Empty;
                oHRMSynLog.HSL_saction = ((object)SyncAction.A).ToString();
                oHRMSynLog.HSL_syncTag = 0;
                oHRMSynLog.HSL_HRMSsyncTag = 0;
                oHRMSynLog.HSL_HRMSsyncMessage = string.Empty;
                oHRMSynLog.HSL_Verify = "N";
                oHRMSynLog.HSL_CHANGEDATA = csvModification;
                oHRMSynLog.HSL_ScreenName = "Employee Secondary Contacts Information";
                oHRMSynLog.HSL_PendingTableName = "SETUP_EMP_CONTPERSON_PENDING";
                oHRMSynLog.EmpID = HEmpId.Value;
                oHRMSynLog.RefNo = empContactDS.ReferenceNo;
                _updList.Add(oHRMSynLog);

                // The employee's own copy is queued only when the user context has an email
                // address. The copy to the AdminEMail address is queued every time, with the same
                // body and the user's email as sender, even when that email is empty.
                if (!string.IsNullOrEmpty(CommonMethods.UserContext.EmployeeEmail))
                {
                    strbody = EmailBody.MailBody("EmpSecContAdd", dsEmpContactChangeAfterEdit, HEmpId.Value);
                    strSubject = "Status of change request ";

                    mailObj.MailQueueStatus = "Pending";
                    mailObj.MailQueueRecipent = CommonMethods.UserContext.EmployeeEmail;
                    mailObj.MailQueueSubject = strSubject;
                    mailObj.MailQueueBody = strbody;
                    mailObj.MailQueueEnteredBy = CommonMethods.UserContext.UserID;
                    mailObj.MailQueueFrom = CommonMethods.UserContext.EmployeeEmail;
                    _updList.Add(mailObj);

                }

                string sysEmail = ConfigurationManager.AppSettings["AdminEMail"];
                strbody = EmailBody.MailBody("EmpSecContAdd", dsEmpContactChangeAfterEdit, HEmpId.Value);
                strSubject = "Status of change request ";
                mailObjHR.MailQueueStatus = "Pending";
                mailObjHR.MailQueueRecipent = sysEmail;
                mailObjHR.MailQueueSubject = strSubject;
                mailObjHR.MailQueueBody = strbody;
                mailObjHR.MailQueueEnteredBy = CommonMethods.UserContext.UserID;
                mailObjHR.MailQueueFrom = CommonMethods.UserContext.EmployeeEmail;
                _updList.Add(mailObjHR);

                // The detail list holds, in order, the sync log, the optional employee mail and
                // the admin mail.
                oIEnvelope.SetMaster(empContactDS);
                oIEnvelope.SetDetail(_updList);

                // Only a return value of 1 counts as success. The Insert status is stored either
                // way; on a return of 1 the rebind below clears the form.
                retVal = oIBLEmployee.InsertSecContactPersonPending(oIEnvelope);
                this.ViewState["CurrentStatus"] = ((object)CurrentStatus.Insert).ToString();

                if (retVal == 1)
                {
                    // Calling DataBind right after setting the source raises SecGrid_DataBound
                    // under the Insert status, which clears the form and moves to the second tab.
                    BindDataWithUnion();
                    SecGrid.DataBind();
                    imgsuccess.Visible = false;
                    imgerror.Visible = false;
                    lblMessage.Style["display"] = "";
                    Utilities.SetMessage(lblMessage, "Add request is pending.", MessageType.Success);
                    // When HEvi is "1", a script is registered that opens the evidence attachment
                    // window for the new reference number and employee once the page reaches the
                    // browser.
                    if (HEvi.Value == "1")
                    {
                        HRefNo.Value = empContactDS.ReferenceNo;
                        ClientScriptManager CSM = this.Page.ClientScript;
                        CSM.RegisterClientScriptBlock(this.GetType(), "OpenWindow", "window.open('EmpAttachEvidence.aspx?ViewTag=0&ScreenName=SEC&RefNo=" + HRefNo.Value + "&EmpId=" + HEmpId.Value + "','EmpAttachEvidence','top=150,left=470, width=500, height=450');", true);
                    }
                }

            }
            else
                throw new Exception("Your are not authorize to add record");
        }


        /// <summary>
        /// Copies the form into empContactDS without the add's required-field and length checks.
        /// Given a grid row and the edit permission, it builds an envelope whose master is a copy
        /// of the stored contact marked "Edit". The detail list holds, in order, the stored-row
        /// marker, the new values, the sync log and the mails, and the envelope goes to
        /// UpdateEmpSecondaryInfo.
        /// </summary>
        private void EditRecord()
        {
            Utilities.CheckInvalidCharacters(ECP_NAME.Text);
            IBLEmployee oIBLEmployee = SetupBLFactory.GetEmployee();
            EmployeeContactPersonSchema empContactDS = new EmployeeContactPersonSchema();
            HRMSSynlogSchema oHRMSynLog = new HRMSSynlogSchema();
            AdminMailQueueSchema mailObj = new AdminMailQueueSchema();
            AdminMailQueueSchema mailObjHR = new AdminMailQueueSchema();

            EmployeeContactPersonSchema empUpdate = new EmployeeContactPersonSchema();
            EmployeeContactPersonSchema empContUpdate = new EmployeeContactPersonSchema();
            List<Object> _updList = new List<object>();
            IEnvelope oIEnvelope = new Envelope();
            string strbody;
            string strSubject = string.Empty;
            int retVal = 0;

            empContactDS.EmployeeID = HEmpId.Value;
            empContactDS.Name = ECP_NAME.Text.Replace(",", " ");
            empContactDS.Address = ECP_ADDRESS.Text.Replace(",", " ");
            if (CTY_ID.SelectedIndex > 0)
                empContactDS.CityID = CTY_ID.SelectedValue;
            if (CON_ID.SelectedIndex > 0)
                empContactDS.CountryID = CON_ID.SelectedValue;
            empContactDS.CellNumber = ECP_CELLNO.Text.Replace(",", " ");
            empContactDS.PhoneNo = ECP_PHONE.Text.Replace(",", " ");
            empContactDS.FaxNo = ECP_FAXNO.Text.Replace(",", " ");
            empContactDS.Email = ECP_EMAIL.Text.Replace(",", " ");
            empContactDS.Remarks = ECP_REMARKS.Text.Replace(",", " ");
            if (SecGrid.Items.Count > 0)
            {
                if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "276D2970-014C-458B-BA97-40BE293413D3"))
                {

                    // This entry marks the stored row, identified by employee and sequence, with
                    // ActionTag "Pending" and UpdateTag "A". empContactDS below carries the new
                    // values with UpdateTag "P".
                    empUpdate.EmployeeID = HEmpId.Value;
                    // The sequence number comes from cell 3 of the selected row; non-numeric text
                    // makes Convert.ToInt32 throw before anything is sent.
                    empUpdate.SequenceNumber = Convert.ToInt32(SecGrid.SelectedItems[0].Cells[3].Text);
                    empUpdate.ActionTag = "Pending";
                    empUpdate.UpdateTag = "A";

                    _updList.Add(empUpdate);

                    oIEnvelope.SetMaster(HEmpId.Value);
                    DataSet dsEmpContactInfo = (DataSet)oIBLEmployee.GetByEmpIDAndSeqNoWithAlias(HEmpId.Value, Convert.ToInt32(SecGrid.SelectedItems[0].Cells[3].Text)).GetMaster();
                    // The master is rebuilt from the stored row rather than from the form, so it
                    // holds the values as they were before the edit. The new values travel in
                    // empContactDS within the detail list.
                    empContUpdate = SetEmpSecondaryCompleteInfo(dsEmpContactInfo);
                    empContUpdate.ReferenceNo = Guid.NewGuid().ToString();
                    empContUpdate.SequenceNumber = Convert.ToInt32(SecGrid.SelectedItems[0].Cells[3].Text);
                    empContUpdate.ActionTag = "Edit";

                    empContactDS.SequenceNumber = Convert.ToInt32(SecGrid.SelectedItems[0].Cells[3].Text);
                    empContactDS.ActionTag = "Edit";
                    empContactDS.UpdateTag = "P";

                    _updList.Add(empContactDS);

                    DataSet dsContactBeforeEdit = (DataSet)oIBLEmployee.GetByEmpIDAndSeqNoWithAlias(HEmpId.Value, Convert.ToInt32(empContactDS.SequenceNumber)).GetMaster();

                    // Rows[0] throws when the lookup finds no row, and SaveChanges_Click reports
                    // the error.
                    DataRow drContactBeforeEdit = dsContactBeforeEdit.Tables[0].Rows[0];

                    // The "before" row copies the stored values and the "after" row below takes
                    // the form values; CommaSeparetedText.CSV receives both to build the change
                    // record.
                    DataSet dsContactCountryChange = dsContactBeforeEdit.Clone();
                    DataRow drContactCountryChange = dsContactCountryChange.Tables[0].NewRow();

                    string csvModification = string.Empty;
                    drContactCountryChange["CONTACT_PERSON_NAME"] = drContactBeforeEdit["CONTACT_PERSON_NAME"].ToString().Replace(",", " ");
                    drContactCountryChange["CONTACT_PERSON_CELL_NO"] = drContactBeforeEdit["CONTACT_PERSON_CELL_NO"].ToString().Replace(",", " "); ;
                    drContactCountryChange["CONTACT_PERSON_ADDRESS"] = drContactBeforeEdit["CONTACT_PERSON_ADDRESS"].ToString().Replace(",", " "); ;
                    drContactCountryChange["CTY_ID"] = drContactBeforeEdit["CTY_ID"].ToString().Replace(",", " "); ;
                    drContactCountryChange["CON_ID"] = drContactBeforeEdit["CON_ID"].ToString().Replace(",", " "); ;
                    drContactCountryChange["CITY_TITLE"] = drContactBeforeEdit["CITY_TITLE"].ToString().Replace(",", " ");
                    drContactCountryChange["COUNTRY_TITLE"] = drContactBeforeEdit["COUNTRY_TITLE"].ToString().Replace(",", " ");
                    drContactCountryChange["CONTACT_PERSON_PHONE"] = drContactBeforeEdit["CONTACT_PERSON_PHONE"].ToString().Replace(",", " ");
                    drContactCountryChange["CONTACT_PERSON_FAXNO"] = drContactBeforeEdit["CONTACT_PERSON_FAXNO"].ToString().Replace(",", " ");
                    drContactCountryChange["CONTACT_PERSON_EMAIL"] = drContactBeforeEdit["CONTACT_PERSON_EMAIL"].ToString().Replace(",", " ");
                    drContactCountryChange["CONTACT_PERSON_REMARKS"] = drContactBeforeEdit["CONTACT_PERSON_REMARKS"].ToString().Replace(",", " ");

                    dsContactCountryChange.Tables[0].Rows.Add(drContactCountryChange);

                    DataSet dsContactCountryChangeAfterEdit = dsContactBeforeEdit.Clone();
                    DataRow drContactCountryChangeAfterEdit = dsContactCountryChangeAfterEdit.Tables[0].NewRow();

                    drContactCountryChangeAfterEdit["CONTACT_PERSON_NAME"] = ECP_NAME.Text.Replace(",", " ");
                    drContactCountryChangeAfterEdit["CONTACT_PERSON_CELL_NO"] = ECP_CELLNO.Text.Replace(",", " ");
                    drContactCountryChangeAfterEdit["CONTACT_PERSON_ADDRESS"] = ECP_ADDRESS.Text.Replace(",", " ");
                    drContactCountryChangeAfterEdit["CITY_TITLE"] = CTY_ID.SelectedItem.Text.Replace(",", " ");
                    drContactCountryChangeAfterEdit["COUNTRY_TITLE"] = CON_ID.SelectedItem.Text.Replace(",", " ");
                    drContactCountryChangeAfterEdit["CTY_ID"] = CTY_ID.SelectedValue;
                    drContactCountryChangeAfterEdit["CON_ID"] = CON_ID.SelectedValue;
                    drContactCountryChangeAfterEdit["CONTACT_PERSON_PHONE"] = ECP_PHONE.Text.Replace(",", " ");
                    drContactCountryChangeAfterEdit["CONTACT_PERSON_FAXNO"] = ECP_FAXNO.Text.Replace(",", " "); ;
                    drContactCountryChangeAfterEdit["CONTACT_PERSON_EMAIL"] = ECP_EMAIL.Text.Replace(",", " ");
                    drContactCountryChangeAfterEdit["CONTACT_PERSON_REMARKS"] = ECP_REMARKS.Text.Replace(",", " ");

                    dsContactCountryChangeAfterEdit.Tables[0].Rows.Add(drContactCountryChangeAfterEdit);

                    csvModification = CommaSeparetedText.CSV(dsContactCountryChange, dsContactCountryChangeAfterEdit);

                    // Same sync-log layout as an add, but with action E and a RefNo taken from the
                    // pending copy's new reference.
                    oHRMSynLog.HSL_Isyncid = CommonMethods.getMaxSyncID();
                    oHRMSynLog.HSL_Itable_id = 500 + CommonMethods.getHRMSTableIDByTableName(((object)TableNames.SETUP_EMP_CONTACTPERSON
                                    ).ToString());
                    oHRMSynLog.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];
                    oHRMSynLog.HSL_spkname1 = CommonMethods.UserContext.EmployeeCode;
                    oHRMSynLog.HSL_spkname2 = empContactDS.SequenceNumber.ToString();
                    oHRMSynLog.HSL_spkname3 = string.Empty;
                    oHRMSynLog.HSL_spkname4 = string.Empty;
                    oHRMSynLog.HSL_spkname5 = string.Empty;
                    oHRMSynLog.HSL_spkname6 = string.Empty;
                    oHRMSynLog.HSL_saction = ((object)SyncAction.E).ToString();
                    oHRMSynLog.HSL_syncTag = 0;
                    oHRMSynLog.HSL_HRMSsyncTag = 0;
                    oHRMSynLog.HSL_HRMSsyncMessage = string.Empty;
                    oHRMSynLog.HSL_Verify = "N";
                    oHRMSynLog.HSL_CHANGEDATA = csvModification;
                    oHRMSynLog.HSL_ScreenName = "Employee Secondary Contacts Information";
                    oHRMSynLog.HSL_PendingTableName = "SETUP_EMP_CONTPERSON_PENDING";
                    oHRMSynLog.EmpID = HEmpId.Value;
                    oHRMSynLog.RefNo = empContUpdate.ReferenceNo;
                    _updList.Add(oHRMSynLog);


                    if (!string.IsNullOrEmpty(CommonMethods.UserContext.EmployeeEmail))
                    {
                        // The edit mail body receives both the stored contact and the "after" row.
                        strbody = EmailBody.MailBody("EmpSecContEdit", HEmpId.Value, dsEmpContactInfo, dsContactCountryChangeAfterEdit);
                        strSubject = "Status of change request ";

                        mailObj.MailQueueStatus = "Pending";
                        mailObj.MailQueueRecipent = CommonMethods.UserContext.EmployeeEmail;
                        mailObj.MailQueueSubject = strSubject;
                        mailObj.MailQueueBody = strbody;
                        mailObj.MailQueueEnteredBy = CommonMethods.UserContext.UserID;
                        mailObj.MailQueueFrom = CommonMethods.UserContext.EmployeeEmail;
                        _updList.Add(mailObj);
                    }

                    string sysEmail = ConfigurationManager.AppSettings["AdminEMail"];
                    strbody = EmailBody.MailBody("EmpSecContEdit", HEmpId.Value, dsEmpContactInfo, dsContactCountryChangeAfterEdit);
                    strSubject = "Status of change request ";
                    mailObjHR.MailQueueStatus = "Pending";
                    mailObjHR.MailQueueRecipent = sysEmail;
                    mailObjHR.MailQueueSubject = strSubject;
                    mailObjHR.MailQueueBody = strbody;
                    mailObjHR.MailQueueEnteredBy = CommonMethods.UserContext.UserID;
                    mailObjHR.MailQueueFrom = CommonMethods.UserContext.EmployeeEmail;
                    _updList.Add(mailObjHR);


                    oIEnvelope.SetMaster(empContUpdate);
                    oIEnvelope.SetDetail(_updList);

                    retVal = oIBLEmployee.UpdateEmpSecondaryInfo(oIEnvelope);
                    // The Edit status makes the rebind below reload the first grid row into the
                    // form.
                    this.ViewState["CurrentStatus"] = ((object)CurrentStatus.Edit).ToString();

                    if (retVal == 1)
                    {
                        BindDataWithUnion();
                        SecGrid.DataBind();
                        imgsuccess.Visible = false;
                        imgerror.Visible = false;
                        lblMessage.Style["display"] = "";
                        Utilities.SetMessage(lblMessage, "Update request is pending.", MessageType.Success);
                        if (HEvi.Value == "1")
                        {
                            HRefNo.Value = empContUpdate.ReferenceNo;
                            ClientScriptManager CSM = this.Page.ClientScript;
                            CSM.RegisterClientScriptBlock(this.GetType(), "OpenWindow", "window.open('EmpAttachEvidence.aspx?ViewTag=0&ScreenName=SEC&RefNo=" + HRefNo.Value + "&EmpId=" + HEmpId.Value + "','EmpAttachEvidence','top=150,left=470, width=500, height=450');", true);
                        }
                    }

                }
                else
                    throw new Exception("Your are not authorize to update record");
            }
            else
                throw new Exception("No Records to Edit");


        }

        /// <summary>
        /// Binds the grid to the stored contacts combined with the pending requests for HEmpId; the
        /// status_ and refno_ columns that SecGrid_DataBound reads come from this result.
        /// </summary>
        private void BindDataWithUnion()
        {
            IBLEmployee bl = SetupBLFactory.GetEmployee();
            TORSADEX.HR.HRIS.CORE.IEnvelope env = new Envelope();

            env.SetMaster(HEmpId.Value);
            DataSet ds = (DataSet)bl.GetActualSecContactUnionPendinByEmpID(env).GetMaster();
            SecGrid.DataSource = ds;
            // With no rows, the detail tab is disabled and the add tab selected. Otherwise the
            // detail tab is enabled and selected with the detail button set.
            if (ds.Tables[0].Rows.Count == 0)
            {
                RadTabStrip1.Tabs[0].Enabled = false;
                RadTabStrip1.Tabs[1].Selected = true;
                CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
            }
            else
            {
                RadTabStrip1.Tabs[0].Enabled = true;
                RadTabStrip1.Tabs[0].Selected = true;
                CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
            }
        }
        /// <summary>
        /// Maps the first row of a contact lookup to a schema, turning empty or null columns into
        /// empty strings, since DBNull.ToString() yields "". Commas become spaces in the name, fax,
        /// email and remarks, but not in the cell number, address, ids or phone. An empty result
        /// returns a new schema with none of these fields set.
        /// </summary>
        private EmployeeContactPersonSchema SetEmpSecondaryCompleteInfo(DataSet _dsempSecInfo)
        {
            EmployeeContactPersonSchema EmpSec = new EmployeeContactPersonSchema();
            if (_dsempSecInfo.Tables[0].Rows.Count > 0)
            {
                EmpSec.EmployeeID = HEmpId.Value;
                if (!string.IsNullOrEmpty(_dsempSecInfo.Tables[0].Rows[0]["ECP_NAME"].ToString()))
                    EmpSec.Name = _dsempSecInfo.Tables[0].Rows[0]["ECP_NAME"].ToString().Replace(",", " ");
                else
                    EmpSec.Name = string.Empty;
                if (!string.IsNullOrEmpty(_dsempSecInfo.Tables[0].Rows[0]["ECP_CELLNO"].ToString()))
                    EmpSec.CellNumber = _dsempSecInfo.Tables[0].Rows[0]["ECP_CELLNO"].ToString();
                else
                    EmpSec.CellNumber = string.Empty;
                if (!string.IsNullOrEmpty(_dsempSecInfo.Tables[0].Rows[0]["ECP_ADDRESS"].ToString()))
                    EmpSec.Address = _dsempSecInfo.Tables[0].Rows[0]["ECP_ADDRESS"].ToString();
                else
                    EmpSec.Address = string.Empty;

                if (!string.IsNullOrEmpty(_dsempSecInfo.Tables[0].Rows[0]["CTY_ID"].ToString()))
                    EmpSec.CityID = _dsempSecInfo.Tables[0].Rows[0]["CTY_ID"].ToString();
                else
                    EmpSec.CityID = string.Empty;
                if (!string.IsNullOrEmpty(_dsempSecInfo.Tables[0].Rows[0]["CON_ID"].ToString()))
                    EmpSec.CountryID = _dsempSecInfo.Tables[0].Rows[0]["CON_ID"].ToString();
                else
                    EmpSec.CountryID = string.Empty;

                if (!string.IsNullOrEmpty(_dsempSecInfo.Tables[0].Rows[0]["ECP_PHONE"].ToString()))
                    EmpSec.PhoneNo = _dsempSecInfo.Tables[0].Rows[0]["ECP_PHONE"].ToString();
                else
                    EmpSec.PhoneNo = string.Empty;
                if (!string.IsNullOrEmpty(_dsempSecInfo.Tables[0].Rows[0]["ECP_FAXNO"].ToString()))
                    EmpSec.FaxNo = _dsempSecInfo.Tables[0].Rows[0]["ECP_FAXNO"].ToString().Replace(",", " ");
                else
                    EmpSec.FaxNo = string.Empty;
                if (!string.IsNullOrEmpty(_dsempSecInfo.Tables[0].Rows[0]["ECP_EMAIL"].ToString()))
                    EmpSec.Email = _dsempSecInfo.Tables[0].Rows[0]["ECP_EMAIL"].ToString().Replace(",", " ");
                else
                    EmpSec.Email = string.Empty;
                if (!string.IsNullOrEmpty(_dsempSecInfo.Tables[0].Rows[0]["ECP_REMARKS"].ToString()))
                    EmpSec.Remarks = _dsempSecInfo.Tables[0].Rows[0]["ECP_REMARKS"].ToString().Replace(",", " ");
                else
                    EmpSec.Remarks = string.Empty;
                // RequestDate is the server time when this method runs.
                EmpSec.RequestDate = System.DateTime.Now;
                EmpSec.PendingRemarks = string.Empty;




                return EmpSec;
            }
            else
                return EmpSec;
        }



        /// <summary>
        /// Reads the selected row's employee and sequence, builds a pending copy of the stored
        /// contact marked "Delete", and marks the stored row "Pending". It records a "before" row
        /// of the stored values against an all-empty "after" row, then sends everything with sync
        /// action D and the mails to RemoveSecondaryInfoPending.
        /// </summary>
        private void DeleteRecord()
        {
            string strbody;
            string strSubject = string.Empty;
            List<object> _updList = new List<object>();
            IBLEmployee oIBLEmployee = SetupBLFactory.GetEmployee();
            IEnvelope oIEnvelope = new Envelope();
            EmployeeContactPersonSchema emcDelete = new EmployeeContactPersonSchema();
            HRMSSynlogSchema oHRMSynLog = new HRMSSynlogSchema();
            EmployeeContactPersonSchema empUpdate = new EmployeeContactPersonSchema();
            EmployeeContactPersonSchema empContUpdate = new EmployeeContactPersonSchema();
            AdminMailQueueSchema mailObj = new AdminMailQueueSchema();
            AdminMailQueueSchema mailObjHR = new AdminMailQueueSchema();

            // emcDelete only supplies the keys for the lookup below and the sync log's sequence;
            // it is not added to the envelope.
            emcDelete.EmployeeID = SecGrid.SelectedItems[0].Cells[2].Text;
            emcDelete.SequenceNumber = Convert.ToInt32(SecGrid.SelectedItems[0].Cells[3].Text);
            oIEnvelope.SetMaster(HEmpId.Value);
            DataSet dsEmpCont = (DataSet)oIBLEmployee.GetByEmpIDAndSeqNoWithAlias(HEmpId.Value, Convert.ToInt32(SecGrid.SelectedItems[0].Cells[3].Text)).GetMaster();
            empContUpdate = SetEmpSecondaryCompleteInfo(dsEmpCont);
            empContUpdate.ReferenceNo = Guid.NewGuid().ToString();
            empContUpdate.SequenceNumber = Convert.ToInt32(SecGrid.SelectedItems[0].Cells[3].Text);
            empContUpdate.ActionTag = "Delete";

            empUpdate.EmployeeID = SecGrid.SelectedItems[0].Cells[2].Text;
            empUpdate.SequenceNumber = Convert.ToInt32(SecGrid.SelectedItems[0].Cells[3].Text);
            // Unlike the marker in EditRecord, this one sets no UpdateTag.
            empUpdate.ActionTag = "Pending";
            _updList.Add(empUpdate);

            DataSet dsContactBeforeDelete = (DataSet)oIBLEmployee.GetByEmpIDAndSeqNoWithAlias(emcDelete.EmployeeID, Convert.ToInt32(emcDelete.SequenceNumber)).GetMaster();
            // Rows[0] throws when the lookup finds no row, and Delete_Click's catch reports the
            // error.
            DataRow drContactBeforeDelete = dsContactBeforeDelete.Tables[0].Rows[0];

            DataSet dsContactCountryChange = dsContactBeforeDelete.Clone();
            DataRow drContactCountryChange = dsContactCountryChange.Tables[0].NewRow();

            string csvModification = string.Empty;
            // The stored row is read through its ECP_, CTY_TITLE and CON_TITLE columns and written
            // into the CONTACT_PERSON_ and title change columns.
            drContactCountryChange["CONTACT_PERSON_NAME"] = drContactBeforeDelete["ECP_NAME"].ToString().Replace(",", " ");
            drContactCountryChange["CONTACT_PERSON_CELL_NO"] = drContactBeforeDelete["ECP_CELLNO"].ToString().Replace(",", " "); ;
            drContactCountryChange["CONTACT_PERSON_ADDRESS"] = drContactBeforeDelete["ECP_ADDRESS"].ToString().Replace(",", " "); ;
            drContactCountryChange["CTY_ID"] = drContactBeforeDelete["CTY_ID"].ToString().Replace(",", " "); ;
            drContactCountryChange["CON_ID"] = drContactBeforeDelete["CON_ID"].ToString().Replace(",", " "); ;
            drContactCountryChange["CITY_TITLE"] = drContactBeforeDelete["CTY_TITLE"].ToString().Replace(",", " ");
            drContactCountryChange["COUNTRY_TITLE"] = drContactBeforeDelete["CON_TITLE"].ToString().Replace(",", " ");
            drContactCountryChange["CONTACT_PERSON_PHONE"] = drContactBeforeDelete["ECP_PHONE"].ToString().Replace(",", " ");
            drContactCountryChange["CONTACT_PERSON_FAXNO"] = drContactBeforeDelete["ECP_FAXNO"].ToString().Replace(",", " ");
            drContactCountryChange["CONTACT_PERSON_EMAIL"] = drContactBeforeDelete["ECP_EMAIL"].ToString().Replace(",", " ");
            drContactCountryChange["CONTACT_PERSON_REMARKS"] = drContactBeforeDelete["ECP_REMARKS"].ToString().Replace(",", " ");

            dsContactCountryChange.Tables[0].Rows.Add(drContactCountryChange);

            DataSet dsContactCountryChangeAfterEdit = dsContactBeforeDelete.Clone();
            DataRow drContactCountryChangeAfterEdit = dsContactCountryChangeAfterEdit.Tables[0].NewRow();

            // Every "after" field is an empty string, so the change record describes the contact
            // as removed.
            drContactCountryChangeAfterEdit["CONTACT_PERSON_NAME"] = string.Empty; ;
            drContactCountryChangeAfterEdit["CONTACT_PERSON_CELL_NO"] = string.Empty; ;
            drContactCountryChangeAfterEdit["CONTACT_PERSON_ADDRESS"] = string.Empty; ;
            drContactCountryChangeAfterEdit["CTY_ID"] = string.Empty; ;
            drContactCountryChangeAfterEdit["CON_ID"] = string.Empty; ;
            drContactCountryChangeAfterEdit["CITY_TITLE"] = string.Empty;
            drContactCountryChangeAfterEdit["COUNTRY_TITLE"] = string.Empty;
            drContactCountryChangeAfterEdit["CONTACT_PERSON_PHONE"] = string.Empty;
            drContactCountryChangeAfterEdit["CONTACT_PERSON_FAXNO"] = string.Empty;
            drContactCountryChangeAfterEdit["CONTACT_PERSON_EMAIL"] = string.Empty;
            drContactCountryChangeAfterEdit["CONTACT_PERSON_REMARKS"] = string.Empty;

            dsContactCountryChangeAfterEdit.Tables[0].Rows.Add(drContactCountryChangeAfterEdit);

            csvModification = CommaSeparetedText.CSV(dsContactCountryChange, dsContactCountryChangeAfterEdit);

            oHRMSynLog.HSL_Isyncid = CommonMethods.getMaxSyncID();
            oHRMSynLog.HSL_Itable_id = 500 + CommonMethods.getHRMSTableIDByTableName(((object)TableNames.SETUP_EMP_CONTACTPERSON
                            ).ToString());
            oHRMSynLog.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];
            oHRMSynLog.HSL_spkname1 = CommonMethods.UserContext.EmployeeCode;
            oHRMSynLog.HSL_spkname2 = emcDelete.SequenceNumber.ToString();
            oHRMSynLog.HSL_spkname3 = string.Empty;
            oHRMSynLog.HSL_spkname4 = string.Empty;
            oHRMSynLog.HSL_spkname5 = string.Empty;
            oHRMSynLog.HSL_spkname6 = string.Empty;
            oHRMSynLog.HSL_saction = ((object)SyncAction.D).ToString();
            oHRMSynLog.HSL_syncTag = 0;
            oHRMSynLog.HSL_HRMSsyncTag = 0;
            oHRMSynLog.HSL_HRMSsyncMessage = string.Empty;
            oHRMSynLog.HSL_Verify = "N";
            oHRMSynLog.HSL_CHANGEDATA = csvModification;
            oHRMSynLog.HSL_ScreenName = "Employee Secondary Contacts Information";
            oHRMSynLog.HSL_PendingTableName = "SETUP_EMP_CONTPERSON_PENDING";
            oHRMSynLog.EmpID = HEmpId.Value;
            oHRMSynLog.RefNo = empContUpdate.ReferenceNo;
            _updList.Add(oHRMSynLog);

            // As with add and edit, the employee's copy needs an email in the user context, while
            // the admin copy is queued every time.
            if (!string.IsNullOrEmpty(CommonMethods.UserContext.EmployeeEmail))
            {
                strbody = EmailBody.MailBody("EmpSecContDelete", dsEmpCont, HEmpId.Value);
                strSubject = "Status of change request ";

                mailObj.MailQueueStatus = "Pending";
                mailObj.MailQueueRecipent = CommonMethods.UserContext.EmployeeEmail;
                mailObj.MailQueueSubject = strSubject;
                mailObj.MailQueueBody = strbody;
                mailObj.MailQueueEnteredBy = CommonMethods.UserContext.UserID;
                mailObj.MailQueueFrom = CommonMethods.UserContext.EmployeeEmail;
                _updList.Add(mailObj);
            }

            string sysEmail = ConfigurationManager.AppSettings["AdminEMail"];
            strbody = EmailBody.MailBody("EmpSecContDelete", dsEmpCont, HEmpId.Value);
            strSubject = "Status of change request ";
            mailObjHR.MailQueueStatus = "Pending";
            mailObjHR.MailQueueRecipent = sysEmail;
            mailObjHR.MailQueueSubject = strSubject;
            mailObjHR.MailQueueBody = strbody;
            mailObjHR.MailQueueEnteredBy = CommonMethods.UserContext.UserID;
            mailObjHR.MailQueueFrom = CommonMethods.UserContext.EmployeeEmail;
            _updList.Add(mailObjHR);

         


            // The detail list holds, in order, the stored-row marker, the sync log, the optional
            // employee mail and the admin mail; the master is the pending copy marked "Delete".
            oIEnvelope.SetDetail(_updList);
            oIEnvelope.SetMaster(empContUpdate);

            // Only a return value of 1 sets the Delete status and rebinds. Unlike add and edit,
            // any other value leaves the status, grid and message unchanged.
            int retVal = oIBLEmployee.RemoveSecondaryInfoPending(oIEnvelope);
            if (retVal == 1)
            {
                this.ViewState["CurrentStatus"] = ((object)CurrentStatus.Delete).ToString();
                BindDataWithUnion();
                SecGrid.DataBind();
                imgsuccess.Visible = false;
                imgerror.Visible = false;
                lblMessage.Style["display"] = "";
                Utilities.SetMessage(lblMessage, "Delete request is pending.", MessageType.Success);
            }
        }
        /// <summary>
        /// When HRefNo holds a reference other than "0", shows the evidence link only if evidence
        /// rows exist for that reference and HEmpId. With "0" the link's display is left as it is.
        /// </summary>
        private void CheckEvidenceExist()
        {
            if (HRefNo.Value != "0")
            {
                IBLEmployeeEvidence empBL = (IBLEmployeeEvidence)SetupBLFactory.GetEmployeeEvidence();

                DataSet ds = (DataSet)empBL.GetEvidenceById(HRefNo.Value, HEmpId.Value).GetMaster();
                if (ds.Tables[0].Rows.Count > 0)
                    aShowEvidence.Style["display"] = "";
                else
                    aShowEvidence.Style["display"] = "none";
            }
        }
        /// <summary>
        /// With exactly one grid row and a "Pending" value in HStatus, hides the save and delete
        /// buttons on the server side and shows the evidence link. In any other case nothing
        /// changes.
        /// </summary>
        private void BindControls()
        {

            if (SecGrid.Items.Count == 1)
            {

                if (HStatus.Value == "Pending")
                {
                    SaveChanges.Visible = false;
                    Delete.Visible = false;
                    aShowEvidence.Visible = true;
                }

            }

        }

        #endregion

    }
}
