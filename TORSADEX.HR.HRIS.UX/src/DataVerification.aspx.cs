/*
 * Runs a page where a verifier reviews employees' pending change requests, reads each request's
 * field-level changes and accepts or rejects them in a batch. The first load checks the view
 * right, sets labels and menus, fills the static lookup sets and the filter combos, and restores
 * the saved page size. The request grid gets data only from a search or a later rebind, both of
 * which go through SearchCriteria to build a filter string and load the sync log. Selecting a row
 * parses its description cell into the detail grid, where GetTitle turns lookup ids into titles
 * from the static sets. Saving walks every row and builds a list for each checked one: a sync log
 * entry, the pending record as a schema object and the queued mails. That list goes to the approve
 * or reject call, and the grid is then reloaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Configuration;
using System.Collections;
using Telerik.Web.UI;
using System.Text;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE.SchemaClasses;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
using TORSADEX.HR.ADMIN.CORE;
using TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.ESS.CORE;


namespace TORSADEX.HR.HRIS.UX
{
    /// <summary>
    /// Web Forms wires each protected control field below to the markup control with the same ID,
    /// so renaming a field or an ID in the markup leaves the field null. The first handler that
    /// touches it then throws NullReferenceException, which most handlers here turn into an error
    /// message.
    /// </summary>
    public class DataSyncVerification : BaseClass
    {
        protected Label ACG_ID;
        /// <summary>
        /// Each handler's failure path shows imgerror and hides imgsuccess, and a successful save
        /// does the opposite. A rebind through NeedDataSource hides both and clears lblMessage, so
        /// a page or sort change drops an earlier outcome.
        /// </summary>
        protected System.Web.UI.WebControls.Image imgerror;
        protected System.Web.UI.WebControls.Image imgsuccess;
        protected Label lblMessage;
        protected HtmlInputHidden HCode;
        protected HtmlInputHidden HName;
        protected HtmlInputHidden HId;
        protected HtmlInputHidden HBrowserTag;
        /// <summary>
        /// Holds the expand state of the search criteria across postbacks: ControlFieldListingGrid
        /// shows the criteria for "1" and collapses them for any other value, and
        /// lnkbtnSearch_Click writes "0" after each search.
        /// </summary>
        protected HtmlInputHidden Hhide;
        /// <summary>
        /// Its value is the key under which this user's grid page size is read in Page_Load and
        /// written after each NeedDataSource rebind, so both calls must see the same value or the
        /// saved size is never restored.
        /// </summary>
        protected HtmlInputHidden HScreenName;
        protected HtmlImage imgedit;
        /// <summary>
        /// Besides raising SaveChanges_Click, this button is the one control handed to
        /// UXUtilities.Refresh whenever RefreshUrl runs, after a search, after a save and after a
        /// failed selection.
        /// </summary>
        protected LinkButton SaveChanges;
        protected HtmlGenericControl imgdelete1;
        protected HtmlImage imgdelete;
        protected LinkButton lnkbtnSearch;
        /// <summary>
        /// Criteria table whose display style is switched together with the hide and show anchors;
        /// ControlFieldListingGrid drives all three from Hhide.
        /// </summary>
        protected HtmlTable tbCri;
        protected Label lblcode;
        /// <summary>
        /// Compared for an exact match against Emp.EMP_CODE. An empty box adds no clause, but a box
        /// holding only spaces is not empty, so it adds a clause with those spaces inside the
        /// quotes.
        /// </summary>
        protected TextBox txtEmpCode;
        protected Label lblEmpName;
        /// <summary>
        /// Filled from GetEmployeeFullName with EMP_ID as the value. Like the department and
        /// designation combos, it gets a "Please Select" item at index 0 with value "0", and
        /// SearchCriteria ignores any selection at that index.
        /// </summary>
        protected RadComboBox ddl_Employee;
        protected Label lblAction;
        /// <summary>
        /// When an item above index 0 is chosen, its value filters syncLog.HSL_saction; the action
        /// text of each listed request then appears in the request grid's cell 9.
        /// </summary>
        protected RadComboBox ddl_Action;
        protected Label lblScreenName;
        /// <summary>
        /// A selection above index 0 restricts the list to one pending table name through
        /// synclog.HSL_PendingTableName.
        /// </summary>
        protected RadComboBox ddl_ScreenName;
        /// <summary>
        /// On first load SetDynamicLabel replaces these captions with the Department and
        /// Designation values of LabelSchema, so the text in the markup is shown only if that step
        /// fails.
        /// </summary>
        protected Label lblDepartment;
        protected RadComboBox ddl_Departments;
        protected Label lblDesignation;
        protected RadComboBox ddl_Designation;
        /// <summary>
        /// The hide and show anchors are always set opposite to each other: hide is visible while
        /// the criteria are shown, and show is visible while they are collapsed.
        /// </summary>
        protected HtmlAnchor hide;
        protected HtmlImage Img4;
        protected HtmlAnchor show;
        protected HtmlImage Img5;
        protected UpdatePanel updatepanel1;
        /// <summary>
        /// The request grid. Handlers read its cells by position, from cell 4 for the description
        /// to cell 16 for the pending table name. They find the accept box, reject box and remarks
        /// box inside the first control of cell 0 on every row.
        /// </summary>
        protected RadGrid RadGrid1;
        /// <summary>
        /// Detail grid listing Field Name, Old Value and New Value rows for the selected request.
        /// Its columns 1 and 2 are shown or hidden from the request's action each time a row is
        /// selected.
        /// </summary>
        protected RadGrid RadGrid2;

        /// <summary>
        /// Lookup sets that GetTitle scans by id to print titles in the detail grid. Only
        /// PopulateSetups writes them, each from its setup business object's master, and only
        /// Tables[0] of each set is read.
        /// </summary>
        private static DataSet _dsCity;
        private static DataSet _dsCountry;
        private static DataSet _dsGender;
        private static DataSet _dsMaritalStatus;
        private static DataSet _dsReligion;
        private static DataSet _dsBloodGroup;
        private static DataSet _dsRelation;

        /// <summary>
        /// Read afresh for each page instance. PopulateSetups compares it to the strings "1" to "4"
        /// to choose both the text layout and the sort column of the employee, department and
        /// designation combos.
        /// </summary>
        private string _ddlSortOrder = ConfigurationManager.AppSettings["DropDownSortingOrder"];
        /// <summary>
        /// Resolves the application's root virtual path when the page instance is constructed.
        /// </summary>
        string root = System.Web.VirtualPathUtility.ToAbsolute("~");

        #region Page Events

        /// <summary>
        /// Every setup step runs only on the first request; on postback this method does nothing,
        /// so combos, labels, lookup sets and the page size must persist from that first load. A
        /// failure in any step becomes an error message rather than an error page, and the steps
        /// after the failing one do not run.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Page.IsPostBack)
            {
            }
            else
            {
                try
                {
                    // This check runs before any other step, so if it throws, the catch below
                    // shows its message and none of the labels, lookups or combos are filled. It
                    // receives the sys query value, a fixed identifier and the full query string.
                    UXUtilities.CanView(Request.QueryString["sys"], "9fab6c49-43d7-4db7-a9d4-1ccc8ee5eca0", Request.QueryString.ToString());

                    // Because the labels are set first, the captions are already updated even when
                    // a later step throws.
                    SetDynamicLabel();

                    // OnLoad sets the title and menus through the master page and parses the S
                    // query value, so the setup stops here if S is absent or not a number.
                    OnLoad();

                    PopulateSetups();

                    // The stored page size is applied last. HScreenName is not written anywhere
                    // earlier in this method, so its value comes from the markup.
                    SetScreenSettings(HScreenName.Value, CommonMethods.UserContext.UserID);

                }
                catch (Exception ex)
                {

                    // A non-null result from GetExceptionMessage replaces the raw exception text,
                    // and a null result shows ex.Message unchanged. Every catch block in this
                    // class follows this same pattern.
                    string _message = Utilities.GetExceptionMessage(ex.Message);
                    if (_message != null)
                        Utilities.SetMessage(lblMessage, _message, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                }
            }
        }

        /// <summary>
        /// Sets the department and designation labels from the label hierarchy
        /// </summary>
        private void SetDynamicLabel()
        {
            // GetMaster is cast directly to LabelSchema, so any other type throws
            // InvalidCastException. Page_Load's catch turns that into an error message before the
            // menus and combos are built.
            LabelSchema labelSchema = (LabelSchema)CommonMethods.GetLabelHierarchy().GetMaster();
            lblDepartment.Text = labelSchema.Department;
            lblDesignation.Text = labelSchema.Designation;
        }

        /// <summary>
        /// On Radgrid index changed it shows detail in description 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void RadGrid1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The table is rebuilt on every call, so rows never carry over from an earlier
                // selection. Its three column names are the keys that every row below is written
                // through.
                DataSet ds = new DataSet();
                DataTable dtDescription = new DataTable("Description");
                dtDescription.Columns.Add("Field Name");
                dtDescription.Columns.Add("Old Value");
                dtDescription.Columns.Add("New Value");
                ds.Tables.Add(dtDescription);

                GridDataItem item = RadGrid1.Items[0];

                // Cell 9 holds the request action; it decides below which of the old and new value
                // columns are shown.
                string action = ((TableRow)RadGrid1.SelectedItems[0]).Cells[9].Text.ToString();

                // Cell 4 holds the change description as comma-separated entries; the trailing
                // comma is trimmed and an empty or non-breaking-space cell yields no rows.
                string tempDescription = ((TableRow)RadGrid1.SelectedItems[0]).Cells[4].Text.ToString();
                // Worked example with ";" as the separator: the cell "FN GEN_ID;OV 1;NV 2," trims
                // to "FN GEN_ID;OV 1;NV 2" and gives one entry. Splitting on the markers yields "
                // GEN_ID;", " 1;" and " 2". Dropping each last character where required and
                // trimming gives field GEN_ID, old value 1 and new value 2, which GetTitle turns
                // into gender titles.
                string sDescription = tempDescription.TrimEnd(',');
                if (sDescription != "" && sDescription != "&nbsp;")
                {
                    string[] delimiters = new string[] { "FN", "OV", "NV" };
                    // RemoveEmptyEntries drops the blanks left by doubled or leading commas, so
                    // ",," never produces an empty row.
                    string[] tempDesc = sDescription.Split(",".ToCharArray(), System.StringSplitOptions.RemoveEmptyEntries);
                    foreach (string desc in tempDesc)
                    {
                        // Each entry yields exactly one row, however many pieces it splits into.
                        DataRow workRow = dtDescription.NewRow();
                        string sOldValue = string.Empty;
                        string sNewValue = string.Empty;
                        string val = string.Empty;


                        // Narration with 2 parameters
                        string[] subItem = desc.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);
                        // The last character of the name piece is dropped because it is the
                        // separator that stood before the next marker.
                        string FN = subItem[0].Remove(subItem[0].Length - 1).Trim();


                        // An entry that yields a single piece gets an empty old value. GetTitle
                        // returns that unchanged for most fields, but turns it into "No" for
                        // EFI_NEXTOFKIN.
                        string ov = string.Empty;
                        if (subItem.Length > 1)
                        {
                            // The old value also loses its last character, the separator before
                            // the NV marker; the new value has no following marker, so it is only
                            // trimmed.
                            ov = subItem[1].Remove(subItem[1].Length - 1).Trim();
                        }
                        workRow["Field Name"] = FN;


                        // Lookup fields are shown by title rather than id; an entry with only a
                        // name still gets a row, with the old value run through the same lookup.
                        sOldValue = GetTitle(FN, ov);
                        workRow["Old Value"] = sOldValue;

                        // Only entries with a third piece fill New Value; otherwise that column
                        // stays DBNull and renders blank. Pieces beyond the third are ignored.
                        if (subItem.Length > 2)
                        {
                            val = subItem[2].Trim();

                            workRow["Field Name"] = FN;

                            sOldValue = GetTitle(FN, ov);
                            workRow["Old Value"] = sOldValue;

                            sNewValue = GetTitle(FN, val);
                            workRow["New Value"] = sNewValue;
                        }


                        // Rows are added in the order the entries appear in the cell, and RadGrid2
                        // displays them in that order.
                        dtDescription.Rows.Add(workRow);
                    }
                }
                // this line of code hide REL_ID columns in description
                if (ds.Tables["Description"].Rows.Count > 0)
                {
                    // After a removal the index is stepped back so the row that moves into
                    // position i is checked next.
                    for (int i = 0; i < ds.Tables["Description"].Rows.Count - 1; i++)
                    {
                        // Field Name keeps the raw code, so these rows are matched by code even
                        // though their values have already been turned into titles. The test is
                        // case-sensitive while GetTitle uppercases, so a lower-case code gets a
                        // title but is not matched here.
                        DataRow dr = ds.Tables["Description"].Rows[i];
                        if (dr["Field Name"].ToString() == "REL_ID")
                        {
                            ds.Tables["Description"].Rows.RemoveAt(i);
                            i--;
                        }
                        else  // this line of code hide RLA_ID columns in description
                            if (dr["Field Name"].ToString() == "RLA_ID")
                            {
                                ds.Tables["Description"].Rows.RemoveAt(i);
                                i--;
                            }
                            else  // this line of code hide GEN_ID columns in description
                                if (dr["Field Name"].ToString() == "GEN_ID")
                                {
                                    ds.Tables["Description"].Rows.RemoveAt(i);
                                    i--;
                                }
                                else // this line of code hide BLG_ID columns in description
                                    if (dr["Field Name"].ToString() == "BLG_ID")
                                    {
                                        ds.Tables["Description"].Rows.RemoveAt(i);
                                        i--;
                                    }
                                    else // this line of code hide MAT_ID columns in description
                                        if (dr["Field Name"].ToString() == "MAT_ID")
                                        {
                                            ds.Tables["Description"].Rows.RemoveAt(i);
                                            i--;
                                        }
                                        else // this line of code hide CTY_ID columns in description
                                            if (dr["Field Name"].ToString() == "CTY_ID")
                                            {
                                                ds.Tables["Description"].Rows.RemoveAt(i);
                                                i--;
                                            }
                                            else // this line of code hide CON_ID columns in description
                                                if (dr["Field Name"].ToString() == "CON_ID")
                                                {
                                                    ds.Tables["Description"].Rows.RemoveAt(i);
                                                    i--;
                                                }

                    }
                }
                // The description grid is rebound on every selection, so it always shows only the
                // currently selected request.
                RadGrid2.DataSource = ds.Tables["Description"];
                // The grid is bound before the column visibility is set. A table with no rows
                // still binds and gives an empty detail grid.
                RadGrid2.DataBind();

                // Add shows only the new value, Delete only the old value and Edit both; any other
                // action keeps the previous column visibility.
                if (action == "Add")
                {
                    RadGrid2.Columns[1].Visible = false;
                    RadGrid2.Columns[2].Visible = true;
                }
                else if (action == "Edit")
                {
                    RadGrid2.Columns[1].Visible = true;
                    RadGrid2.Columns[2].Visible = true;
                }
                else if (action == "Delete")
                {
                    RadGrid2.Columns[1].Visible = true;
                    RadGrid2.Columns[2].Visible = false;
                }
            }
            catch (Exception ex)
            {

                // On failure only the message and flag images change, and RadGrid2 keeps what it
                // showed before. RefreshUrl then rebuilds the menus and the save button state.
                string _message = Utilities.GetExceptionMessage(ex.Message);
                if (_message != null)
                    Utilities.SetMessage(lblMessage, _message, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                imgerror.Visible = true;
                imgsuccess.Visible = false;

                RefreshUrl();

            }
        }

        /// <summary>
        /// This function view user uploaded file once click on  view button
        /// </summary>

        protected void RadGrid1_ItemCommand(object source, GridCommandEventArgs e)
        {
            // Only the ViewEvidences command is acted on; any other command name raised by the
            // grid has no effect here.
            GridItem Item = e.Item;
            if (e.CommandName.ToString() == "ViewEvidences")
            {
                // The employee id and reference number come from the grid's data keys, so both
                // must be listed in DataKeyNames for this command to work.
                string employeeID = ((Hashtable)Item.OwnerTableView.DataKeyValues[Item.ItemIndex])["EMP_ID"].ToString();
                string refNo = ((Hashtable)Item.OwnerTableView.DataKeyValues[Item.ItemIndex])["Ref_No"].ToString();

                // The startup script is registered through ScriptManager, so it also runs after a
                // partial postback inside the update panel. The key "OpenWindow" identifies the
                // script for this page type, and the popup opens at a fixed size and position.
                ClientScriptManager script = this.Page.ClientScript;
                // The evidence page opens in read-only view mode, keyed by reference number and
                // employee id.
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "OpenWindow", "window.open('../Ess/EmpAttachEvidence.aspx?ViewTag=1&ScreenName=VERI&RefNo=" + refNo + "&EmpId=" + employeeID + "','EmpAttachEvidence','top=150,left=470, width=500, height=450');", true);
            }
        }

        /// <summary>
        /// This function disables the reject checkbox of a row once accept is checked
        /// </summary>

        protected void ChkAccept_CheckedChanged(object sender, EventArgs e)
        {
            // Accept and reject are kept mutually exclusive per row: a checked accept clears and
            // disables that row's reject box. The two counters are not read afterwards.
            CheckBox chk;
            CheckBox cmdDelete;
            int counter = 0;

            int count = 0;
            // Every row is re-evaluated on each change, not only the row that raised it. Any row
            // whose accept box is clear gets its reject box re-enabled, while that box's checked
            // state stays as it was.
            for (int i = 0; i < RadGrid1.Items.Count; i++)
            {
                chk = (CheckBox)((TableRow)RadGrid1.Items[i]).Cells[0].Controls[0].FindControl("ChkAccept");
                cmdDelete = (CheckBox)((TableRow)RadGrid1.Items[i]).Cells[0].Controls[0].FindControl("ChkReject");
                if (chk.Checked)
                {
                    // Reject is cleared before it is disabled, so a row with accept ticked does
                    // not reach SaveRecord with both boxes set; SaveRecord also tests approve
                    // first.
                    cmdDelete.Checked = false;
                    cmdDelete.Enabled = false;
                    count++;
                }
                // This is a separate test rather than an else, but exactly one of the two
                // conditions holds for each row.
                if (!chk.Checked)
                {

                    cmdDelete.Enabled = true;
                    counter++;
                }
            }
        }


        /// <summary>
        /// This function disables the accept checkbox of a row once reject is checked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ChkReject_CheckedChanged(object sender, EventArgs e)
        {
            // This mirrors ChkAccept_CheckedChanged: a checked reject clears and disables that
            // row's accept box.
            CheckBox chk1;
            CheckBox chk2;
            int counter = 0;

            int count = 0;
            // This makes the same whole-grid pass as the accept handler, with the roles of the two
            // boxes swapped.
            for (int i = 0; i < RadGrid1.Items.Count; i++)
            {
                chk1 = (CheckBox)((TableRow)RadGrid1.Items[i]).Cells[0].Controls[0].FindControl("ChkAccept");
                chk2 = (CheckBox)((TableRow)RadGrid1.Items[i]).Cells[0].Controls[0].FindControl("ChkReject");
                if (chk2.Checked)

                {
                    chk1.Enabled = false;

                    chk1.Checked = false;
                    count++;

                }
                // A clear reject box only re-enables accept; an accept box that was cleared
                // earlier stays cleared.
                if (!chk2.Checked)
                {

                    chk1.Enabled = true;
                    counter++;
                }
            }
        }


        /// <summary>
        /// The header accept box sets every row at once and disables the header reject box while it
        /// is checked. The header row is looked up on each pass.
        /// </summary>
        protected void ChkAcceptHeader_CheckChanged(object sender, EventArgs e)
        {
            // this loop check or uncheck all checkboxes which are in radgrid1
            for (int i = 0; i < RadGrid1.Items.Count; i++)
            {
                // With zero data rows the loop body never runs, so the header boxes' enabled
                // states are left as they were.
                GridHeaderItem headerItem = RadGrid1.MasterTableView.GetItems(GridItemType.Header)[0] as GridHeaderItem;
                CheckBox chk1 = (CheckBox)headerItem.FindControl("ChkAcceptHeader");
                CheckBox chk2 = (CheckBox)headerItem.FindControl("ChkRejectHeader");
                CheckBox chkAccept = (CheckBox)((TableRow)RadGrid1.Items[i]).Cells[0].Controls[0].FindControl("ChkAccept");
                CheckBox chkReject = (CheckBox)((TableRow)RadGrid1.Items[i]).Cells[0].Controls[0].FindControl("ChkReject");
                // Example with three rows: checking the header ticks all three accept boxes,
                // clears and disables all three reject boxes, and disables the header reject box.
                if (chk1.Checked)
                {
                    chk2.Enabled = false;
                    chkAccept.Checked = true;
                    chkReject.Checked = false;
                    chkReject.Enabled = false;
                }
                else if (!chk1.Checked)
                {
                    chk2.Enabled = true;
                    chk1.Enabled = true;
                    chkAccept.Checked = false;
                    chkReject.Enabled = true;
                }
            }
        }


        /// <summary>
        /// The header reject box sets every row to reject, or clears both boxes on every row when
        /// it is unchecked.
        /// </summary>
        protected void ChkRejectHeader_CheckChanged(object sender, EventArgs e)
        {
            // this loop check or uncheck all checkboxes which are in radgrid1
            for (int i = 0; i < RadGrid1.Items.Count; i++)
            {
                GridHeaderItem headerItem = RadGrid1.MasterTableView.GetItems(GridItemType.Header)[0] as GridHeaderItem;
                CheckBox chk1 = (CheckBox)headerItem.FindControl("ChkAcceptHeader");
                CheckBox chk2 = (CheckBox)headerItem.FindControl("ChkRejectHeader");
                CheckBox chkAccept = (CheckBox)((TableRow)RadGrid1.Items[i]).Cells[0].Controls[0].FindControl("ChkAccept");
                CheckBox chkReject = (CheckBox)((TableRow)RadGrid1.Items[i]).Cells[0].Controls[0].FindControl("ChkReject");
                // When checked, the header accept box is disabled and every row is set to reject,
                // with its accept box cleared and disabled.
                if (chk2.Checked)
                {
                    chk1.Enabled = false;
                    chk2.Enabled = true;
                    chkReject.Checked = true;
                    chkAccept.Checked = false;
                    chkAccept.Enabled = false;
                }
                else if (!chk2.Checked)
                {
                    chk1.Enabled = true;
                    chkAccept.Checked = false;
                    chkReject.Enabled = true;
                    chkReject.Checked = false;
                    chkAccept.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Dynamically binds data to radgrid according to the search criteria and selects the first row.
        /// </summary>
        /// <param name="source"></param>
        /// <param name="e"></param>
        protected void RadGrid1_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            // The initial-load rebind is skipped, so the grid gets data only after a search or a
            // later rebind such as paging or sorting.
            if (e.RebindReason != GridRebindReason.InitialLoad)
            {
                // Only the data source is set here. The grid raises NeedDataSource itself and
                // binds the source after the handler returns.
                SearchCriteria();

                // The selection is applied only when the grid has items, so an empty result leaves
                // the detail grid as it was.
                if (RadGrid1.Items.Count > 0)
                {
                    // The first row is selected and its description shown so the detail grid
                    // matches the refreshed list.
                    RadGrid1.SelectedIndexes.Add(0);
                    // Both arguments can be null because the selection handler reads neither
                    // sender nor e.
                    RadGrid1_SelectedIndexChanged(null, null);
                }
                // Reapplies the criteria panel's display from Hhide after every rebind.
                ControlFieldListingGrid();

                // The current page size is saved for this user and screen; SetScreenSettings
                // restores it on the next visit.
                UXUtilities.InsertScreenSettings(CommonMethods.UserContext.UserID, HScreenName.Value, RadGrid1.PageSize);
                // Clearing both images and the message means a page or sort change no longer shows
                // the outcome of an earlier save or search.
                imgsuccess.Visible = false;
                imgerror.Visible = false;
                Utilities.SetMessage(lblMessage, "", MessageType.Success);
            }
        }

        /// <summary>
        /// Saves the verification of the checked records
        /// </summary>
        protected void SaveChanges_Click(object sender, EventArgs e)
        {
            try
            {
                // SaveRecord throws when nothing is checked, when there are no rows or when the
                // user lacks the verify right; the catch below shows that message.
                SaveRecord();
                // RadGrid2 is not rebound on this path. When rows remain, it still shows the
                // description of the request that was selected before the save.
                if (RadGrid1.Items.Count > 0)
                {
                    RadGrid2.Visible = true;
                }
                else
                {
                    RadGrid2.Visible = false;
                }
                // RefreshUrl runs on both success and failure, so the menus and the save button
                // are rebuilt after every save attempt.
                RefreshUrl();
            }
            catch (Exception ex)
            {
                string _message = Utilities.GetExceptionMessage(ex.Message);
                if (_message != null)
                    Utilities.SetMessage(lblMessage, _message, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                imgerror.Visible = true;
                imgsuccess.Visible = false;
                RefreshUrl();
            }

        }

        /// <summary>
        /// The function work when user populate data according to there criteria and set there suitable data by clicking search button 
        /// </summary>
        protected void lnkbtnSearch_Click(object sender, EventArgs e)
        {
            // SearchCriteria only sets the data source; DataBind is what fills the grid.
            SearchCriteria();
            // ShowHideFilter runs before DataBind, so the filter row or menu setting is already in
            // place for this bind.
            ShowHideFilter();
            RadGrid1.DataBind();
            if (RadGrid1.Items.Count > 0)
            {
                RadGrid2.Visible = true;
                // Selecting row 0 and calling the selection handler directly fills the detail grid
                // with the first request's changes. When nothing matches, the detail grid is
                // hidden instead.
                RadGrid1.SelectedIndexes.Add(0);
                RadGrid1_SelectedIndexChanged(null, null);
            }
            else
            {
                RadGrid2.Visible = false;
            }
            // Resetting the hidden flag collapses the search criteria panel after a search.
            Hhide.Value = "0";
            // With Hhide now "0", this call hides tbCri and the hide link and shows the show link.
            ControlFieldListingGrid();
            RefreshUrl();
        }

        #endregion

        /// <summary>
        /// Loads the lookup sets that GetTitle uses and fills the employee, department and
        /// designation filters. The lookups are held in static fields, so they are shared by every
        /// request in the application.
        /// </summary>
        private void PopulateSetups()
        {

            #region Setups Personal Information

            //Get City
            IBLOperations _objCity = SetupBLFactory.GetCity();
            // The new DataSet is discarded on the next line. The "as" cast yields null when the
            // master is not a DataSet, and GetTitle then fails on the first lookup of that field.
            _dsCity = new DataSet();
            _dsCity = _objCity.GetAll(RecordStatus.All).GetMaster() as DataSet;


            // Get Country
            IBLOperations _ojbCountry = SetupBLFactory.GetCountry();
            _dsCountry = new DataSet();
            _dsCountry = _ojbCountry.GetAll(RecordStatus.All).GetMaster() as DataSet;


            // Get Religion
            IBLOperations _objReligion = SetupBLFactory.GetReligion();
            _dsReligion = new DataSet();
            _dsReligion = _objReligion.GetAll(RecordStatus.All).GetMaster() as DataSet;

            //Get Gender
            IBLOperations _ojbGender = SetupBLFactory.GetGender();
            _dsGender = new DataSet();
            _dsGender = _ojbGender.GetAll(RecordStatus.All).GetMaster() as DataSet;


            // Get Marital Status
            IBLOperations _objMarriedStatus = SetupBLFactory.GetMaritalStatus();
            _dsMaritalStatus = new DataSet();
            _dsMaritalStatus = _objMarriedStatus.GetAll(RecordStatus.All).GetMaster() as DataSet;

            #endregion

            #region Setup Family Information

            //  Get Blood Group

            IBLFamilyInfo _objBloodGroup = (IBLFamilyInfo)EssBLFactory.GetFamilyInfo();

            // Blood groups and relations come from the ESS family-info business object. The cast
            // to IBLFamilyInfo throws InvalidCastException if the factory returns another type,
            // which stops the rest of PopulateSetups.
            _dsBloodGroup = new DataSet();
            _dsBloodGroup = _objBloodGroup.GetAllBloodGroup().GetMaster() as DataSet;

            IBLFamilyInfo _objRelations = (IBLFamilyInfo)EssBLFactory.GetFamilyInfo();

            _dsRelation = new DataSet();
            _dsRelation = _objRelations.GetAllRelations().GetMaster() as DataSet;

            #endregion

            #region Common Setups

            //  Get Employee

            IBLEmployee _objEmployee = SetupBLFactory.GetEmployee();
            IEnvelope envelope1 = new Envelope();
            // Tables[0] must contain EMP_ID, EMP_CODE and EMP_FIRSTNAME, because the Desc
            // expression, the sort and the value field all use them.
            DataSet _Employee = _objEmployee.GetEmployeeFullName().GetMaster() as DataSet;
            // DropDownSortingOrder 1 or 2 shows the code before the name and 3 or 4 shows the name
            // before the code; 1 and 4 sort by code, 2 and 3 by name. Any other value adds no Desc
            // column, and binding then fails on DataTextField.
            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
            {
                // Example: a row with code E01 and first name Test gets Desc "(E01) Test" under
                // settings 1 and 2, and "Test (E01)" under settings 3 and 4. Desc is an expression
                // column, computed from the two source columns rather than stored.
                _Employee.Tables[0].Columns.Add("Desc", typeof(string), "'('+EMP_CODE+')' + ' ' + EMP_FIRSTNAME");
            }
            else
                if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                {
                    _Employee.Tables[0].Columns.Add("Desc", typeof(string), "EMP_FIRSTNAME + ' ' + '('+EMP_CODE+')'");

                }
            // Binding through a DataView lets the chosen sort apply without reordering the table
            // itself.
            DataView view1 = new DataView();
            view1.Table = _Employee.Tables[0];
            // A setting outside 1 to 4 leaves Sort empty, so the view keeps the order the business
            // call returned.
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
            {
                view1.Sort = "EMP_CODE";
            }
            else
                if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                {
                    view1.Sort = "EMP_FIRSTNAME";

                }
            ddl_Employee.DataSource = view1;
            ddl_Employee.DataTextField = "Desc";
            ddl_Employee.DataValueField = "EMP_ID";
            ddl_Employee.DataBind();
            // Index 0 is the "Please Select" item with value "0"; SearchCriteria treats index 0 as
            // no filter.
            ddl_Employee.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));

            //  Get Department

            IBLOperations _objDepartment = SetupBLFactory.GetDepartment();
            // Departments follow the same rules with DPT_CODE and DPT_TITLE. Their DPT_ID values
            // are what SearchCriteria compares with PLAC.PL_DEPARTMENT.
            DataSet _Department = _objDepartment.GetAll(RecordStatus.All).GetMaster() as DataSet;
            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
            {
                // Example: under setting 2, a department with code D10 and title Finance reads
                // "(D10) Finance", and the list is sorted by title.
                _Department.Tables[0].Columns.Add("Desc", typeof(string), "'('+DPT_CODE+')' + ' ' + DPT_TITLE");
            }
            else
                if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                {
                    _Department.Tables[0].Columns.Add("Desc", typeof(string), "DPT_TITLE + ' ' + '('+DPT_CODE+')'");

                }
            DataView view3 = new DataView();
            view3.Table = _Department.Tables[0];
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
            {
                view3.Sort = "DPT_CODE";
            }
            else
                if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                {
                    view3.Sort = "DPT_TITLE";

                }
            ddl_Departments.DataSource = view3;
            ddl_Departments.DataTextField = "Desc";
            ddl_Departments.DataValueField = "DPT_ID";
            ddl_Departments.DataBind();
            // The placeholder is inserted after DataBind, so it sits at index 0 above the sorted
            // items and is not affected by the view's sort.
            ddl_Departments.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));

            // Get Designation

            IBLOperations _objDesignation = SetupBLFactory.GetDesignation();
            // Designations repeat the same pattern with DSG_CODE and DSG_TITLE. Their DSG_ID
            // values filter PLAC.PL_DESIGNATION.
            DataSet _Designation = _objDesignation.GetAll(RecordStatus.All).GetMaster() as DataSet;
            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
            {
                _Designation.Tables[0].Columns.Add("Desc", typeof(string), "'('+DSG_CODE+')' + ' ' + DSG_TITLE");
            }
            else
                if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                {
                    _Designation.Tables[0].Columns.Add("Desc", typeof(string), "DSG_TITLE + ' ' + '('+DSG_CODE+')'");

                }
            DataView view4 = new DataView();
            view4.Table = _Designation.Tables[0];
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
            {
                view4.Sort = "DSG_CODE";
            }
            else
                if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                {
                    view4.Sort = "DSG_TITLE";

                }
            ddl_Designation.DataSource = view4;
            ddl_Designation.DataTextField = "Desc";
            ddl_Designation.DataValueField = "DSG_ID";
            ddl_Designation.DataBind();
            ddl_Designation.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));

            #endregion
        }

        /// <summary>
        /// This function is use to bind date into radgrid according to there criteria
        /// </summary>
        private void BindData()
        {
            // Loads every pending sync log detail with no criteria and only assigns the data
            // source, so the caller must still bind the grid.
            IBLHRMSSynlog _objEmpsync = SetupBLFactory.GetHRMSSynclog();
            IEnvelope envelope1 = new Envelope();
            DataSet _EmpPending = _objEmpsync.GetSyncLogDetail().GetMaster() as DataSet;
            RadGrid1.DataSource = _EmpPending;
        }

        /// <summary>
        /// This function is use on page load 
        /// </summary>
        private void OnLoad()
        {
            // FindControl returns null if the master has no control with this ID. Setting
            // InnerText on null then throws NullReferenceException into Page_Load's catch.
            HtmlGenericControl contenttitle = (HtmlGenericControl)Master.FindControl("contenttitle");
            contenttitle.InnerText = "Data Verification";
            HtmlGenericControl ctl1 = (HtmlGenericControl)Master.FindControl("contentcolumn");
            ctl1.Visible = true;
            // An absent S makes ToString throw NullReferenceException, and non-numeric text makes
            // int.Parse throw FormatException. The menu argument is a fixed 5 here, whereas
            // RefreshUrl passes the parsed M value.
            UXUtilities.ShowMenus(Master, 5, int.Parse(Request.QueryString["S"].ToString()), 0);

            UXUtilities.ShowGroups(Master, 5);
            // Starts the page with an empty message of success type.
            Utilities.SetMessage(lblMessage, "", MessageType.Success);
        }

        /// <summary>
        /// This function binds radgrid according to the search criteria
        /// </summary>
        private void SearchCriteria()
        {
            // Each clause ends in " AND ", and the last one is trimmed below. The finished string
            // is passed as criteria to GetSyncLogDetailByCriteria.
            StringBuilder sbFilter = new StringBuilder();
            // Single quotes in the value are doubled, so an entered code of O'N becomes the single
            // literal 'O''N' inside the clause. The same doubling is applied to every combo value.
            if (!string.IsNullOrEmpty(txtEmpCode.Text))
                sbFilter.Append("Emp.EMP_CODE='" + txtEmpCode.Text.Replace("'", "''") + "' AND ");
                // This test and the ones after it run whatever the code box holds, since only the
                // first Append belongs to the if above. Several filters are combined with AND.
                if (ddl_Employee.SelectedIndex > 0)
                    sbFilter.Append("Emp.EMP_ID='" + ddl_Employee.SelectedValue.Replace("'", "''") + "' AND ");
                // The department and designation filters compare PLAC columns with the combo's
                // selected id.
                if (ddl_Departments.SelectedIndex > 0)
                    sbFilter.Append("PLAC.PL_DEPARTMENT='" + ddl_Departments.SelectedValue.Replace("'", "''") + "' AND ");
                if (ddl_Designation.SelectedIndex > 0)
                    sbFilter.Append("PLAC.PL_DESIGNATION='" + ddl_Designation.SelectedValue.Replace("'", "''") + "' AND ");
                if (ddl_ScreenName.SelectedIndex > 0)
                    sbFilter.Append("synclog.HSL_PendingTableName='" + ddl_ScreenName.SelectedValue.Replace("'", "''") + "' AND ");
                if (ddl_Action.SelectedIndex > 0)
                    sbFilter.Append("syncLog.HSL_saction='" + ddl_Action.SelectedValue.Replace("'", "''") + "' AND ");
           

            IBLHRMSSynlog _objEmpsync = SetupBLFactory.GetHRMSSynclog();
            IEnvelope envelope1 = new Envelope();

            // Every clause is longer than five characters, so one of the two branches below always
            // replaces this empty set.
            DataSet _EmpsyncPending = new DataSet();

            // With no criteria at all, every pending sync log detail is loaded.
            if (sbFilter.Length < 1)
            {
                _EmpsyncPending = _objEmpsync.GetSyncLogDetail().GetMaster() as DataSet;
            }
            else if (sbFilter.Length > 5)
            {
                // This removes 4 characters starting 5 from the end, which drops " AND" from the
                // last clause and leaves its trailing space. For example "Emp.EMP_CODE='7' AND "
                // becomes "Emp.EMP_CODE='7' ".
                sbFilter = sbFilter.Remove(sbFilter.Length - 5, 4);
                // With two filters the master becomes "Emp.EMP_CODE='7' AND
                // PLAC.PL_DEPARTMENT='12' ", with the last " AND" removed and its trailing space
                // kept.
                envelope1.SetMaster(sbFilter.ToString());
                _EmpsyncPending = _objEmpsync.GetSyncLogDetailByCriteria(envelope1).GetMaster() as DataSet;
            }

           

            // The callers decide when the grid binds: lnkbtnSearch_Click and SaveRecord call
            // DataBind, while in NeedDataSource the grid binds the source itself.
            RadGrid1.DataSource = _EmpsyncPending;
        }

        #region Additional Functions

        /// <summary>
        /// This function is called when page is to refresh
        /// </summary>
        private void RefreshUrl()
        {
            // This reads M and S from the query string and parses them as integers, so both must
            // be present and numeric.
            UXUtilities.Refresh(new LinkButton[] { SaveChanges });
            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"]));
            // Groups are shown for the same M value that selected the menus.
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));
        }

        /// <summary>
        /// This function called when user updated there information that description data is set in human readable form
        /// </summary>
        /// <param name="_fieldName"></param>
        /// <param name="_id"></param>
        /// <returns></returns>
        private string GetTitle(string _fieldName, string _id)
        {
            // Returns the title of the first lookup row whose id text equals _id. The field name
            // is uppercased before each test, so "gen_id" and "GEN_ID" both reach the gender
            // lookup. The id must match exactly, so "01" does not find a stored 1 and "01" is
            // returned as is.
            string title = string.Empty;
            #region Setup Personal Information Dropdown

            // Get Country Title
            if (_fieldName.ToUpper() == "CON_ID")
            {
                // This relies on PopulateSetups having filled the static lookup sets; those sets
                // are filled on the first page load.
                foreach (DataRow dr in _dsCountry.Tables[0].Rows)
                {
                    if (dr["CON_ID"].ToString() == _id)
                    {
                        title = dr["CON_TITLE"].ToString();
                        return title;
                    }

                }
            }

            // Get City Title
            if (_fieldName.ToUpper() == "CTY_ID")
            {
                // Each lookup is a linear scan of Tables[0]; if ids repeat, the first matching
                // row's title is returned.
                foreach (DataRow dr in _dsCity.Tables[0].Rows)
                {
                    if (dr["CTY_ID"].ToString() == _id)
                    {
                        title = dr["CTY_TITLE"].ToString();
                        return title;
                    }

                }
            }

            // Get Religion Title

            if (_fieldName.ToUpper() == "REL_ID")
            {
                foreach (DataRow dr in _dsReligion.Tables[0].Rows)
                {
                    if (dr["REL_ID"].ToString() == _id)
                    {
                        title = dr["REL_TITLE"].ToString();
                        return title;
                    }

                }
            }

            // Get MaritalStatus Title

            if (_fieldName.ToUpper() == "MAT_ID")
            {
                foreach (DataRow dr in _dsMaritalStatus.Tables[0].Rows)
                {
                    if (dr["MAT_ID"].ToString() == _id)
                    {
                        title = dr["MAT_TITLE"].ToString();
                        return title;
                    }

                }
            }

            // Get Gender Title
            if (_fieldName.ToUpper() == "GEN_ID")
            {
                foreach (DataRow dr in _dsGender.Tables[0].Rows)
                {
                    if (dr["GEN_ID"].ToString() == _id)
                    {
                        title = dr["GEN_TITLE"].ToString();
                        return title;
                    }

                }
            }

            #endregion

            #region Setup Family Information Dropdown

            // Get BloodGroup Title
            if (_fieldName.ToUpper() == "BLG_ID")
            {
                // Blood group and relation titles come from the two family-info sets filled in
                // PopulateSetups.
                foreach (DataRow dr in _dsBloodGroup.Tables[0].Rows)
                {
                    if (dr["BLG_ID"].ToString() == _id)
                    {
                        title = dr["BLG_TITLE"].ToString();
                        return title;
                    }

                }
            }

            // Get Relation Title
            if (_fieldName.ToUpper() == "RLA_ID")
            {
                foreach (DataRow dr in _dsRelation.Tables[0].Rows)
                {
                    if (dr["RLA_ID"].ToString() == _id)
                    {
                        title = dr["RLA_TITLE"].ToString();
                        return title;
                    }

                }

            }
            #endregion
            // This test is reached only when no lookup matched. EFI_NEXTOFKIN reads "1" as Yes and
            // any other value, including an empty old value, as No.
            if (_fieldName.ToUpper() == "EFI_NEXTOFKIN")
            {
                if (_id == "1")
                    return "Yes";
                else
                    return "No";

            }
            // Any other field, or a lookup field whose id was not found, returns _id unchanged;
            // for example, GetTitle("EMP_CODE", "E01") returns "E01".
            return _id;
        }

        /// <summary>
        /// This function sets the radgrid page size saved for the user on the current screen
        /// </summary>
        /// <param name="_screenName"></param>
        /// <param name="_userId"></param>
        private void SetScreenSettings(string _screenName, string _userId)
        {

            // A stored page size of 0 means none is saved, and the grid keeps its markup default.
            int Pagesize = UXUtilities.SelectScreenSettings(_screenName, _userId);
            if (Pagesize != 0)
                RadGrid1.PageSize = Pagesize;
        }

        /// <summary>
        /// This function save record to sync log table and setup table once user verify data
        /// </summary>
        private void SaveRecord()
        {
            // The per-row schema variables are reassigned by the Set...CompleteInfo calls, so each
            // row gets fresh record objects. Only the two mail schemas below stay one object each
            // for the whole batch.
            IBLHRMSSynlog _objEmpsync = SetupBLFactory.GetHRMSSynclog();
            IBLEmployee _objEmployee = SetupBLFactory.GetEmployee();
            EmployeeSchema employeeSchema = new EmployeeSchema();
            EmployeeSchema employeeSchemaApprove = new EmployeeSchema();
            EmployeeSchema employeeSchemaReject = new EmployeeSchema();
            EmployeeContactPersonSchema empSecondSchema = new EmployeeContactPersonSchema();
            EmployeeContactPersonSchema empSecondSchemaReject = new EmployeeContactPersonSchema();
            FamilyInfoSchema familyInfoSchema = new FamilyInfoSchema();
            EmployeeQualificationSchema employeeQualSchema = new EmployeeQualificationSchema();
            FamilyInfoSchema familyInfoSchemaReject = new FamilyInfoSchema();

            AdminMailQueueSchema empMailSchema = new AdminMailQueueSchema();
            AdminMailQueueSchema adminMailSchema = new AdminMailQueueSchema();
            // One envelope is reused for every approve or reject call, with its master replaced by
            // each row's list. Envelope4 likewise carries each row's reference number to GetByID.
            IEnvelope envelope = new Envelope();
            IEnvelope envelope4 = new Envelope();

            int Result = 0;
            if (RadGrid1.Items.Count > 0)
            {
                // The verify right is checked once for the whole batch, before any row is
                // processed.
                if (UXUtilities.IsAuthorizedForAction(Request.QueryString["sys"], "d5c3ce43-a304-4938-9b7e-7e14b7c976d2"))
                {

                    // Rows are walked in grid order, and each checked row is sent before the next
                    // one is read. An exception midway therefore leaves the earlier rows already
                    // passed to the business layer.
                    for (int i = 0; i < RadGrid1.Items.Count; i++)
                    {
                        // A new list is built for each row, in a fixed order: the sync log first,
                        // then the pending record, then the employee mail when one is built, then
                        // the admin mail. A table name outside the four handled ones sends the
                        // sync log alone.
                        List<object> Approvelist = new List<object>();
                        CheckBox chkApprove = (CheckBox)((TableRow)RadGrid1.Items[i]).Cells[0].Controls[0].FindControl("ChkAccept");
                        CheckBox chkReject = (CheckBox)((TableRow)RadGrid1.Items[i]).Cells[0].Controls[0].FindControl("ChkReject");
                        // The remarks text is used as the sync message, as the remarks inside the
                        // record and as the comment passed into every mail body for the row.
                        TextBox txtComments = (TextBox)((TableRow)RadGrid1.Items[i]).Cells[0].Controls[0].FindControl("txtRemarks");
                        // Cells 5, 6, 9, 14, 15 and 16 are read by position, so reordering the
                        // grid columns changes which values are used here.
                        string lblSyncID = ((TableRow)RadGrid1.Items[i]).Cells[5].Text;
                        string lblID = ((TableRow)RadGrid1.Items[i]).Cells[6].Text;
                        string ReferenceNumber = ((TableRow)RadGrid1.Items[i]).Cells[14].Text;
                        string EmployeeId = ((TableRow)RadGrid1.Items[i]).Cells[15].Text;
                        string TableName = ((TableRow)RadGrid1.Items[i]).Cells[16].Text;
                        // A fixed 500 is subtracted from the grid id before it is stored as the
                        // table id; int.Parse throws on a blank or non-numeric cell.
                        var ID = int.Parse(lblID) - 500;
                        // The action text becomes UpdateTag on contact, family and qualification
                        // records; the employee record does not receive it.
                        string Action = ((TableRow)RadGrid1.Items[i]).Cells[9].Text;
                        // Pending data and the employee row are loaded for every grid row, checked
                        // or not, because these calls come before the checkbox tests.
                        DataSet dsEmpPendingInfo = _objEmployee.GePendingDataByTableName(TableName, ReferenceNumber, EmployeeId).GetMaster() as DataSet;

                        envelope4.SetMaster(ReferenceNumber);
                        // The employee is loaded by reference number through envelope4; its
                        // EMP_EMAIL decides whether the employee mail is queued.
                        DataSet dsEmpInfo1 = _objEmployee.GetByID(envelope4).GetMaster() as DataSet;
                        // Approve is tested first, so a row with both boxes set is approved. A row
                        // with neither box set is skipped and does not change Result.
                        if (chkApprove.Checked)
                        {

                            //  Update Sync Log

                            HRMSSynlogSchema Slog = new HRMSSynlogSchema();
                            // The verifier's name comes from the session "User" dictionary, which
                            // must hold a "Name" entry.
                            Slog.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];
                            // Approve writes sync tag 0 and reject writes sync tag 2.
                            Slog.HSL_HRMSsyncTag = 0;
                            Slog.HSL_HRMSsyncMessage = txtComments.Text;
                            // int.Parse throws FormatException on a blank or non-numeric sync id
                            // cell, which ends the loop with the earlier rows already sent.
                            Slog.HSL_Isyncid = int.Parse(lblSyncID);
                            Slog.HSL_Itable_id = ID;
                            // Approve is 1 and Reject is 0, with Verify "Y"; the reject branch
                            // writes the mirror pair with the same Verify value.
                            Slog.HSL_Approve = 1;
                            Slog.HSL_Reject = 0;
                            Slog.HSL_Verify = "Y";

                            Approvelist.Add(Slog);

                            // Only the employee table branch reads ScreenTag; the other three set
                            // ActionTag and UpdateTag on their record instead.
                            if (TableName == "SETUP_EMPLOYEE_PENDING")
                            {
                                // The remarks text goes in as the employee record's Remarks.
                                employeeSchemaApprove = SetEmployeeCompleteInfo(dsEmpPendingInfo, txtComments.Text);
                                Approvelist.Add(employeeSchemaApprove);

                                // Employee pending records carry a screen tag: "P" picks the
                                // personal-details mail template and "C" picks the primary-contact
                                // template. Any other tag sends the change record with no mail.
                                if (employeeSchemaApprove.ScreenTag == "P")
                                {
                                    // A reference number that finds no employee row skips the
                                    // employee mail. The admin mail below is still built, using
                                    // the empty employee set.
                                    if (dsEmpInfo1.Tables[0].Rows.Count > 0)
                                    {
                                        // The employee mail is queued only when an email address
                                        // is on file; the administrator mail is always queued.
                                        if (!String.IsNullOrEmpty(dsEmpInfo1.Tables[0].Rows[0]["EMP_EMAIL"].ToString()))
                                        {
                                            // For the personal and primary-contact templates,
                                            // MailBody gets the employee set and the pending set.
                                            // The contact, family and qualification templates get
                                            // the pending set and the reference number instead.
                                            string body = EmailBody.MailBody("EmpPersonalApprove", dsEmpInfo1, dsEmpPendingInfo, txtComments.Text);
                                            string subject = "Status of change request ";
                                            empMailSchema.MailQueueStatus = "Pending";
                                            // The recipient is the EMP_EMAIL of the first employee
                                            // row found by reference number.
                                            empMailSchema.MailQueueRecipent = dsEmpInfo1.Tables[0].Rows[0]["EMP_EMAIL"].ToString();
                                            empMailSchema.MailQueueSubject = subject;
                                            empMailSchema.MailQueueBody = body;
                                            empMailSchema.MailQueueEnteredBy = CommonMethods.UserContext.UserID;
                                            // The sender is the signed-in verifier's email and
                                            // EnteredBy is their user id, the same for both mails.
                                            empMailSchema.MailQueueFrom = CommonMethods.UserContext.EmployeeEmail;
                                            // The same two mail schema objects are reused for
                                            // every row, so earlier rows' list entries refer to
                                            // them too; each row's list is sent before the next
                                            // row changes them.
                                            Approvelist.Add(empMailSchema);
                                        }
                                    }
                                    // The admin recipient comes from the AdminEMail appSetting. If
                                    // the key is absent, the recipient is null and the mail is
                                    // still added to the list.
                                    string emailAdress = ConfigurationManager.AppSettings["AdminEMail"];
                                    // The admin body is built with the same template and arguments
                                    // as the employee body, so both mails carry the same text.
                                    string bodyadmin = EmailBody.MailBody("EmpPersonalApprove", dsEmpInfo1, dsEmpPendingInfo, txtComments.Text);
                                    string subjectadmin = "Status of change request ";
                                    adminMailSchema.MailQueueStatus = "Pending";
                                    adminMailSchema.MailQueueRecipent = emailAdress;
                                    adminMailSchema.MailQueueSubject = subjectadmin;
                                    adminMailSchema.MailQueueBody = bodyadmin;
                                    adminMailSchema.MailQueueEnteredBy = CommonMethods.UserContext.UserID;
                                    adminMailSchema.MailQueueFrom = CommonMethods.UserContext.EmployeeEmail;
                                    Approvelist.Add(adminMailSchema);
                                }
                                else
                                    if (employeeSchemaApprove.ScreenTag == "C")
                                    {
                                        // The primary-contact branch mirrors the personal one,
                                        // using the EmpPrimaryContactApprove template.
                                        if (dsEmpInfo1.Tables[0].Rows.Count > 0)
                                        {
                                            if (!String.IsNullOrEmpty(dsEmpInfo1.Tables[0].Rows[0]["EMP_EMAIL"].ToString()))
                                            {
                                                string body = EmailBody.MailBody("EmpPrimaryContactApprove", dsEmpInfo1, dsEmpPendingInfo, txtComments.Text);
                                                string subject = "Status of change request ";
                                                empMailSchema.MailQueueStatus = "Pending";
                                                empMailSchema.MailQueueRecipent = dsEmpInfo1.Tables[0].Rows[0]["EMP_EMAIL"].ToString();
                                                empMailSchema.MailQueueSubject = subject;
                                                empMailSchema.MailQueueBody = body;
                                                empMailSchema.MailQueueEnteredBy = CommonMethods.UserContext.UserID;
                                                empMailSchema.MailQueueFrom = CommonMethods.UserContext.EmployeeEmail;
                                                Approvelist.Add(empMailSchema);
                                            }
                                        }
                                        string emailAdress = ConfigurationManager.AppSettings["AdminEMail"];
                                        string bodyadmin = EmailBody.MailBody("EmpPrimaryContactApprove", dsEmpInfo1, dsEmpPendingInfo, txtComments.Text);
                                        string subjectadmin = "Status of change request ";
                                        adminMailSchema.MailQueueStatus = "Pending";
                                        adminMailSchema.MailQueueRecipent = emailAdress;
                                        adminMailSchema.MailQueueSubject = subjectadmin;
                                        adminMailSchema.MailQueueBody = bodyadmin;
                                        adminMailSchema.MailQueueEnteredBy = CommonMethods.UserContext.UserID;
                                        adminMailSchema.MailQueueFrom = CommonMethods.UserContext.EmployeeEmail;
                                        Approvelist.Add(adminMailSchema);
                                    }


                            }
                            else
                                if (TableName == "SETUP_EMP_CONTPERSON_PENDING")
                                {
                                    // SetEmpSecondaryCompleteInfo replaces commas with spaces in
                                    // several contact fields before the record is sent.
                                    empSecondSchema = SetEmpSecondaryCompleteInfo(dsEmpPendingInfo, txtComments.Text);
                                    // The record carries both the decision and the grid action,
                                    // for example ActionTag "Approve" with UpdateTag "Edit".
                                    empSecondSchema.ActionTag = "Approve";
                                    empSecondSchema.UpdateTag = Action;
                                    Approvelist.Add(empSecondSchema);

                                    if (dsEmpInfo1.Tables[0].Rows.Count > 0)
                                    {
                                        if (!String.IsNullOrEmpty(dsEmpInfo1.Tables[0].Rows[0]["EMP_EMAIL"].ToString()))
                                        {
                                                string body = EmailBody.MailBody("EmpSecContApprove", dsEmpPendingInfo, ReferenceNumber, txtComments.Text);
                                                string subject = "Status of change request ";
                                                empMailSchema.MailQueueStatus = "Pending";
                                                empMailSchema.MailQueueRecipent = dsEmpInfo1.Tables[0].Rows[0]["EMP_EMAIL"].ToString();
                                                empMailSchema.MailQueueSubject = subject;
                                                empMailSchema.MailQueueBody = body;
                                                empMailSchema.MailQueueEnteredBy = CommonMethods.UserContext.UserID;
                                                empMailSchema.MailQueueFrom = CommonMethods.UserContext.EmployeeEmail;
                                                Approvelist.Add(empMailSchema);
                                        }
                                    }
                                    string emailAdress = ConfigurationManager.AppSettings["AdminEMail"];
                                    string bodyadmin = EmailBody.MailBody("EmpSecContApprove", dsEmpPendingInfo, ReferenceNumber, txtComments.Text);
                                    string subjectadmin = "Status of change request ";
                                    adminMailSchema.MailQueueStatus = "Pending";
                                    adminMailSchema.MailQueueRecipent = emailAdress;
                                    adminMailSchema.MailQueueSubject = subjectadmin;
                                    adminMailSchema.MailQueueBody = bodyadmin;
                                    adminMailSchema.MailQueueEnteredBy = CommonMethods.UserContext.UserID;
                                    adminMailSchema.MailQueueFrom = CommonMethods.UserContext.EmployeeEmail;
                                    Approvelist.Add(adminMailSchema);

                                }
                                else
                                    if (TableName == "SETUP_EMP_FAMILYINFO_PENDING")
                                    {
                                        // Family records follow the contact pattern, with the
                                        // EmpFamilyApprove template and their own ActionTag and
                                        // UpdateTag.
                                        familyInfoSchema = SetEmpFamilyCompleteInfo(dsEmpPendingInfo, txtComments.Text);
                                        familyInfoSchema.ActionTag = "Approve";
                                        familyInfoSchema.UpdateTag = Action;
                                        Approvelist.Add(familyInfoSchema);

                                        if (dsEmpInfo1.Tables[0].Rows.Count > 0)
                                        {
                                            if (!String.IsNullOrEmpty(dsEmpInfo1.Tables[0].Rows[0]["EMP_EMAIL"].ToString()))
                                            {
                                                    string body = EmailBody.MailBody("EmpFamilyApprove", dsEmpPendingInfo, ReferenceNumber, txtComments.Text);
                                                    string subject = "Status of change request ";
                                                    empMailSchema.MailQueueStatus = "Pending";
                                                    empMailSchema.MailQueueRecipent = dsEmpInfo1.Tables[0].Rows[0]["EMP_EMAIL"].ToString();
                                                    empMailSchema.MailQueueSubject = subject;
                                                    empMailSchema.MailQueueBody = body;
                                                    empMailSchema.MailQueueEnteredBy = CommonMethods.UserContext.UserID;
                                                    empMailSchema.MailQueueFrom = CommonMethods.UserContext.EmployeeEmail;
                                                    Approvelist.Add(empMailSchema);
                                            }
                                        }
                                        string emailAdress = ConfigurationManager.AppSettings["AdminEMail"];
                                        string bodyadmin = EmailBody.MailBody("EmpFamilyApprove", dsEmpPendingInfo, ReferenceNumber, txtComments.Text);
                                        string subjectadmin = "Status of change request ";
                                        adminMailSchema.MailQueueStatus = "Pending";
                                        adminMailSchema.MailQueueRecipent = emailAdress;
                                        adminMailSchema.MailQueueSubject = subjectadmin;
                                        adminMailSchema.MailQueueBody = bodyadmin;
                                        adminMailSchema.MailQueueEnteredBy = CommonMethods.UserContext.UserID;
                                        adminMailSchema.MailQueueFrom = CommonMethods.UserContext.EmployeeEmail;
                                        Approvelist.Add(adminMailSchema);

                                    }
                                    else
                                        if (TableName == "SETUP_EMP_QUAL_PENDING")
                                        {
                                            employeeQualSchema = SetEmployeeQualCompleteInfo(dsEmpPendingInfo, txtComments.Text);
                                            employeeQualSchema.ActionTag = "Approve";
                                            employeeQualSchema.UpdateTag = Action;
                                            // Only the qualification approve branch sets Remarks
                                            // from the comment. PendingRemarks already holds the
                                            // same text from SetEmployeeQualCompleteInfo.
                                            employeeQualSchema.Remarks = txtComments.Text;
                                            Approvelist.Add(employeeQualSchema);

                                            if (dsEmpInfo1.Tables[0].Rows.Count > 0)
                                            {
                                                if (!String.IsNullOrEmpty(dsEmpInfo1.Tables[0].Rows[0]["EMP_EMAIL"].ToString()))
                                                {
                                                        string body = EmailBody.MailBody("EmpQualApprove", dsEmpPendingInfo, ReferenceNumber, txtComments.Text);
                                                        string subject = "Status of change request ";
                                                        empMailSchema.MailQueueStatus = "Pending";
                                                        empMailSchema.MailQueueRecipent = dsEmpInfo1.Tables[0].Rows[0]["EMP_EMAIL"].ToString();
                                                        empMailSchema.MailQueueSubject = subject;
                                                        empMailSchema.MailQueueBody = body;
                                                        empMailSchema.MailQueueEnteredBy = CommonMethods.UserContext.UserID;
                                                        empMailSchema.MailQueueFrom = CommonMethods.UserContext.EmployeeEmail;
                                                        Approvelist.Add(empMailSchema);
                                                }
                                            }
                                            string emailAdress = ConfigurationManager.AppSettings["AdminEMail"];
                                            string bodyadmin = EmailBody.MailBody("EmpQualApprove", dsEmpPendingInfo, ReferenceNumber, txtComments.Text);
                                            string subjectadmin = "Status of change request ";
                                            adminMailSchema.MailQueueStatus = "Pending";
                                            adminMailSchema.MailQueueRecipent = emailAdress;
                                            adminMailSchema.MailQueueSubject = subjectadmin;
                                            adminMailSchema.MailQueueBody = bodyadmin;
                                            adminMailSchema.MailQueueEnteredBy = CommonMethods.UserContext.UserID;
                                            adminMailSchema.MailQueueFrom = CommonMethods.UserContext.EmployeeEmail;
                                            Approvelist.Add(adminMailSchema);
                                        }

                            // Result keeps only the value returned for the last processed row.
                            envelope.SetMaster(Approvelist);
                            // VerifyRequestApproved receives the whole row list in one call, so
                            // the sync log update, the record and the queued mails for one row are
                            // handed over together.
                            Result = _objEmpsync.VerifyRequestApproved(envelope);

                        }

                        else if (chkReject.Checked)
                        {
                            // Update Sync Log
                            HRMSSynlogSchema Slog = new HRMSSynlogSchema();

                            // The reject branch reads the verifier's name from the same session
                            // entry as the approve branch.
                            Slog.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];
                            Slog.HSL_HRMSsyncTag = 2;
                            Slog.HSL_HRMSsyncMessage = txtComments.Text;
                            Slog.HSL_Isyncid = int.Parse(lblSyncID);
                            Slog.HSL_Itable_id = ID;
                            Slog.HSL_Approve = 0;
                            Slog.HSL_Reject = 1;
                            Slog.HSL_Verify = "Y";
                            Approvelist.Add(Slog);
                            // Add Employee Pending Info and to log
                            if (TableName == "SETUP_EMPLOYEE_PENDING")
                            {
                                // Reject still builds the full employee record from the pending
                                // set, so the rejected data and the comment travel with the call.
                                employeeSchemaReject = SetEmployeeCompleteInfo(dsEmpPendingInfo, txtComments.Text);

                                //Push Data Table To List at end of list
                                Approvelist.Add(employeeSchemaReject);
                                if (employeeSchemaReject.ScreenTag == "P")
                                {
                                    if (dsEmpInfo1.Tables[0].Rows.Count > 0)
                                    {
                                        if (!String.IsNullOrEmpty(dsEmpInfo1.Tables[0].Rows[0]["EMP_EMAIL"].ToString()))
                                        {
                                                // Reject mails use the Reject templates with the
                                                // same arguments as their approve counterparts.
                                                string body = EmailBody.MailBody("EmpPersonalReject", dsEmpInfo1, dsEmpPendingInfo, txtComments.Text);
                                                string subject = "Status of change request ";
                                                empMailSchema.MailQueueStatus = "Pending";
                                                empMailSchema.MailQueueRecipent = dsEmpInfo1.Tables[0].Rows[0]["EMP_EMAIL"].ToString();
                                                empMailSchema.MailQueueSubject = subject;
                                                empMailSchema.MailQueueBody = body;
                                                empMailSchema.MailQueueEnteredBy = CommonMethods.UserContext.UserID;
                                                empMailSchema.MailQueueFrom = CommonMethods.UserContext.EmployeeEmail;
                                                Approvelist.Add(empMailSchema);
                                        }
                                    }
                                    string emailAdress = ConfigurationManager.AppSettings["AdminEMail"];
                                    string bodyadmin = EmailBody.MailBody("EmpPersonalReject", dsEmpInfo1, dsEmpPendingInfo, txtComments.Text);
                                    string subjectadmin = "Status of change request ";
                                    adminMailSchema.MailQueueStatus = "Pending";
                                    adminMailSchema.MailQueueRecipent = emailAdress;
                                    adminMailSchema.MailQueueSubject = subjectadmin;
                                    adminMailSchema.MailQueueBody = bodyadmin;
                                    adminMailSchema.MailQueueEnteredBy = CommonMethods.UserContext.UserID;
                                    adminMailSchema.MailQueueFrom = CommonMethods.UserContext.EmployeeEmail;
                                    Approvelist.Add(adminMailSchema);
                                }
                                else
                                    if (employeeSchemaReject.ScreenTag == "C")
                                    {
                                        if (dsEmpInfo1.Tables[0].Rows.Count > 0)
                                        {
                                            if (!String.IsNullOrEmpty(dsEmpInfo1.Tables[0].Rows[0]["EMP_EMAIL"].ToString()))
                                            {
                                                    string body = EmailBody.MailBody("EmpPrimaryContactReject", dsEmpInfo1, dsEmpPendingInfo, txtComments.Text);
                                                    string subject = "Status of change request ";
                                                    empMailSchema.MailQueueStatus = "Pending";
                                                    empMailSchema.MailQueueRecipent = dsEmpInfo1.Tables[0].Rows[0]["EMP_EMAIL"].ToString();
                                                    empMailSchema.MailQueueSubject = subject;
                                                    empMailSchema.MailQueueBody = body;
                                                    empMailSchema.MailQueueEnteredBy = CommonMethods.UserContext.UserID;
                                                    empMailSchema.MailQueueFrom = CommonMethods.UserContext.EmployeeEmail;
                                                    Approvelist.Add(empMailSchema);
                                            }
                                        }
                                        string emailAdress = ConfigurationManager.AppSettings["AdminEMail"];
                                        string bodyadmin = EmailBody.MailBody("EmpPrimaryContactReject", dsEmpInfo1, dsEmpPendingInfo, txtComments.Text);
                                        string subjectadmin = "Status of change request ";
                                        adminMailSchema.MailQueueStatus = "Pending";
                                        adminMailSchema.MailQueueRecipent = emailAdress;
                                        adminMailSchema.MailQueueSubject = subjectadmin;
                                        adminMailSchema.MailQueueBody = bodyadmin;
                                        adminMailSchema.MailQueueEnteredBy = CommonMethods.UserContext.UserID;
                                        adminMailSchema.MailQueueFrom = CommonMethods.UserContext.EmployeeEmail;
                                        Approvelist.Add(adminMailSchema);
                                    }
                            }
                            // Add Employee Contact Info and to log
                            else
                                if (TableName == "SETUP_EMP_CONTPERSON_PENDING")
                                {
                                    // The contact reject record is built exactly as on approve,
                                    // except that ActionTag is "Reject".
                                    empSecondSchemaReject = SetEmpSecondaryCompleteInfo(dsEmpPendingInfo, txtComments.Text);
                                    empSecondSchemaReject.ActionTag = "Reject";
                                    empSecondSchemaReject.UpdateTag = Action;
                                    //Push Data Table To List at end of list
                                    Approvelist.Add(empSecondSchemaReject);
                                    if (dsEmpInfo1.Tables[0].Rows.Count > 0)
                                    {
                                        if (!String.IsNullOrEmpty(dsEmpInfo1.Tables[0].Rows[0]["EMP_EMAIL"].ToString()))
                                        {
                                                string body = EmailBody.MailBody("EmpSecContReject", dsEmpPendingInfo, ReferenceNumber, txtComments.Text);
                                                string subject = "Status of change request ";
                                                empMailSchema.MailQueueStatus = "Pending";
                                                empMailSchema.MailQueueRecipent = dsEmpInfo1.Tables[0].Rows[0]["EMP_EMAIL"].ToString();
                                                empMailSchema.MailQueueSubject = subject;
                                                empMailSchema.MailQueueBody = body;
                                                empMailSchema.MailQueueEnteredBy = CommonMethods.UserContext.UserID;
                                                empMailSchema.MailQueueFrom = CommonMethods.UserContext.EmployeeEmail;
                                                Approvelist.Add(empMailSchema);
                                        }
                                    }
                                    string emailAdress = ConfigurationManager.AppSettings["AdminEMail"];
                                    string bodyadmin = EmailBody.MailBody("EmpSecContReject", dsEmpPendingInfo, ReferenceNumber, txtComments.Text);
                                    string subjectadmin = "Status of change request ";
                                    adminMailSchema.MailQueueStatus = "Pending";
                                    adminMailSchema.MailQueueRecipent = emailAdress;
                                    adminMailSchema.MailQueueSubject = subjectadmin;
                                    adminMailSchema.MailQueueBody = bodyadmin;
                                    adminMailSchema.MailQueueEnteredBy = CommonMethods.UserContext.UserID;
                                    adminMailSchema.MailQueueFrom = CommonMethods.UserContext.EmployeeEmail;
                                    Approvelist.Add(adminMailSchema);
                                }
                                // Add Family Contact Info and to log
                                else
                                    if (TableName == "SETUP_EMP_FAMILYINFO_PENDING")
                                    {
                                        // The family reject record differs from the approve one
                                        // only in ActionTag "Reject".
                                        familyInfoSchemaReject = SetEmpFamilyCompleteInfo(dsEmpPendingInfo, txtComments.Text);
                                        familyInfoSchemaReject.ActionTag = "Reject";
                                        familyInfoSchemaReject.UpdateTag = Action;
                                        //Push Data Table To List at end of list
                                        Approvelist.Add(familyInfoSchemaReject);
                                        if (dsEmpInfo1.Tables[0].Rows.Count > 0)
                                        {
                                            if (!String.IsNullOrEmpty(dsEmpInfo1.Tables[0].Rows[0]["EMP_EMAIL"].ToString()))
                                            {
                                                    string body = EmailBody.MailBody("EmpFamilyReject", dsEmpPendingInfo, ReferenceNumber, txtComments.Text);
                                                    string subject = "Status of change request ";
                                                    empMailSchema.MailQueueStatus = "Pending";
                                                    empMailSchema.MailQueueRecipent = dsEmpInfo1.Tables[0].Rows[0]["EMP_EMAIL"].ToString();
                                                    empMailSchema.MailQueueSubject = subject;
                                                    empMailSchema.MailQueueBody = body;
                                                    empMailSchema.MailQueueEnteredBy = CommonMethods.UserContext.UserID;
                                                    empMailSchema.MailQueueFrom = CommonMethods.UserContext.EmployeeEmail;
                                                    Approvelist.Add(empMailSchema);
                                            }
                                        }
                                        string emailAdress = ConfigurationManager.AppSettings["AdminEMail"];
                                        string bodyadmin = EmailBody.MailBody("EmpFamilyReject", dsEmpPendingInfo, ReferenceNumber, txtComments.Text);
                                        string subjectadmin = "Status of change request ";
                                        adminMailSchema.MailQueueStatus = "Pending";
                                        adminMailSchema.MailQueueRecipent = emailAdress;
                                        adminMailSchema.MailQueueSubject = subjectadmin;
                                        adminMailSchema.MailQueueBody = bodyadmin;
                                        adminMailSchema.MailQueueEnteredBy = CommonMethods.UserContext.UserID;
                                        adminMailSchema.MailQueueFrom = CommonMethods.UserContext.EmployeeEmail;
                                        Approvelist.Add(adminMailSchema);
                                    }
                                    else
                                        if (TableName == "SETUP_EMP_QUAL_PENDING")
                                        {
                                            // On reject, Remarks is left at its default, so the
                                            // comment reaches the record only through
                                            // PendingRemarks.
                                            employeeQualSchema = SetEmployeeQualCompleteInfo(dsEmpPendingInfo, txtComments.Text);
                                            employeeQualSchema.ActionTag = "Reject";
                                            employeeQualSchema.UpdateTag = Action;
                                            Approvelist.Add(employeeQualSchema);

                                            if (dsEmpInfo1.Tables[0].Rows.Count > 0)
                                            {
                                                if (!String.IsNullOrEmpty(dsEmpInfo1.Tables[0].Rows[0]["EMP_EMAIL"].ToString()))
                                                {
                                                        // The qualification reject template is named
                                                        // EmpQualInfoReject, while approve uses
                                                        // EmpQualApprove.
                                                        string body = EmailBody.MailBody("EmpQualInfoReject", dsEmpPendingInfo, ReferenceNumber, txtComments.Text);
                                                        string subject = "Status of change request ";
                                                        empMailSchema.MailQueueStatus = "Pending";
                                                        empMailSchema.MailQueueRecipent = dsEmpInfo1.Tables[0].Rows[0]["EMP_EMAIL"].ToString();
                                                        empMailSchema.MailQueueSubject = subject;
                                                        empMailSchema.MailQueueBody = body;
                                                        empMailSchema.MailQueueEnteredBy = CommonMethods.UserContext.UserID;
                                                        empMailSchema.MailQueueFrom = CommonMethods.UserContext.EmployeeEmail;
                                                        Approvelist.Add(empMailSchema);
                                                }
                                            }
                                            string emailAdress = ConfigurationManager.AppSettings["AdminEMail"];
                                            string bodyadmin = EmailBody.MailBody("EmpQualInfoReject", dsEmpPendingInfo, ReferenceNumber, txtComments.Text);
                                            string subjectadmin = "Status of change request ";
                                            adminMailSchema.MailQueueStatus = "Pending";
                                            adminMailSchema.MailQueueRecipent = emailAdress;
                                            adminMailSchema.MailQueueSubject = subjectadmin;
                                            adminMailSchema.MailQueueBody = bodyadmin;
                                            adminMailSchema.MailQueueEnteredBy = CommonMethods.UserContext.UserID;
                                            adminMailSchema.MailQueueFrom = CommonMethods.UserContext.EmployeeEmail;
                                            Approvelist.Add(adminMailSchema);
                                        }

                            envelope.SetMaster(Approvelist);
                            // Each rejected row is its own call, and Result is overwritten just as
                            // in the approve branch.
                            Result = _objEmpsync.VerifyRequestRejected(envelope);
                        }

                    }

                }
                else
                    throw new Exception("Your are not authorize to verify record");
            }
            else
                throw new Exception("No Records to verify");

            // Result 1 reloads the grid with the same criteria. Result 0, which is also what
            // remains when no row was checked, raises the message asking for a selection.
            if (Result == 1)
            {
                // The grid is reloaded with the filters still set in the controls, so the list
                // reflects the sync log after the saves. RadGrid2 is not refreshed here.
                SearchCriteria();
                RadGrid1.DataBind();
                // The bind above runs before the success flags are set, so an exception during the
                // reload reaches the caller's catch as an error instead.
                imgsuccess.Visible = true;
                imgerror.Visible = false;
                Utilities.SetMessage(lblMessage, "Record verify successfully.", MessageType.Success);
            }
            else if (Result == 0)
            {
                // Any other Result value leaves the page without a reload and without a message
                // from this method.
                throw new Exception("Please select approve or reject checkbox.");

            }

        }

        /// <summary>
        /// This function parse approved employee data from setup_employee_pending table to real table
        /// </summary>
        /// <param name="_dsempInfo"></param>
        /// <param name="_remarks"></param>
        /// <returns></returns>
        private EmployeeSchema SetEmployeeCompleteInfo(DataSet _dsempInfo, string _remarks)
        {
            // Copies the first row of the pending set onto a new schema; further rows are ignored,
            // and an empty set returns a schema holding only its defaults. Every column read below
            // must exist in the set, or the DataRow indexer throws ArgumentException.
            EmployeeSchema _objEmpSchema = new EmployeeSchema();
            if (_dsempInfo.Tables[0].Rows.Count > 0)
            {
                // REF_NO is copied only when present, with no empty-string fallback, unlike most
                // of the text fields below.
                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["REF_NO"].ToString()))
                    _objEmpSchema.ReferenceNo = _dsempInfo.Tables[0].Rows[0]["REF_NO"].ToString();
                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_ID"].ToString()))
                    _objEmpSchema.ID = _dsempInfo.Tables[0].Rows[0]["EMP_ID"].ToString();
                else
                    _objEmpSchema.ID = string.Empty;



                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_CODE"].ToString()))
                    _objEmpSchema.Code = _dsempInfo.Tables[0].Rows[0]["EMP_CODE"].ToString();
                else
                    _objEmpSchema.Code = string.Empty;

                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString()))
                    _objEmpSchema.FirstName = _dsempInfo.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString();
                else
                    _objEmpSchema.FirstName = string.Empty;


                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_LASTNAME"].ToString()))
                    _objEmpSchema.LastName = _dsempInfo.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                else
                    _objEmpSchema.LastName = string.Empty;

                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_FATHERNAME"].ToString()))
                    _objEmpSchema.FatherName = _dsempInfo.Tables[0].Rows[0]["EMP_FATHERNAME"].ToString();
                else
                    _objEmpSchema.FatherName = string.Empty;

                // Dates are copied only when present, through ToString and Convert.ToDateTime, so
                // the text must parse under the current culture. An absent date leaves the
                // property at its default.
                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_DOB"].ToString()))
                    _objEmpSchema.DateOfBirth = Convert.ToDateTime(_dsempInfo.Tables[0].Rows[0]["EMP_DOB"].ToString());


                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_JOINDATE"].ToString()))
                    _objEmpSchema.JoiningDate = Convert.ToDateTime(_dsempInfo.Tables[0].Rows[0]["EMP_JOINDATE"].ToString());



                // Lookup ids such as GEN_ID, MAT_ID, REL_ID, CTY_ID and CON_ID are copied as text,
                // and a blank id becomes an empty string.
                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["GEN_ID"].ToString()))
                    _objEmpSchema.GenderId = _dsempInfo.Tables[0].Rows[0]["GEN_ID"].ToString();
                else
                    _objEmpSchema.GenderId = string.Empty;

                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["MAT_ID"].ToString()))
                    _objEmpSchema.MaritalStatusId = _dsempInfo.Tables[0].Rows[0]["MAT_ID"].ToString();
                else
                    _objEmpSchema.MaritalStatusId = string.Empty;

                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_BIRTHPLACE"].ToString()))
                    _objEmpSchema.BirthPlace = _dsempInfo.Tables[0].Rows[0]["EMP_BIRTHPLACE"].ToString();
                else
                    _objEmpSchema.BirthPlace = string.Empty;

                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["REL_ID"].ToString()))
                    _objEmpSchema.ReligionId = _dsempInfo.Tables[0].Rows[0]["REL_ID"].ToString();
                else
                    _objEmpSchema.ReligionId = string.Empty;

                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_PEMADDRESS"].ToString()))
                    _objEmpSchema.PermanentAddress = _dsempInfo.Tables[0].Rows[0]["EMP_PEMADDRESS"].ToString();
                else
                    _objEmpSchema.PermanentAddress = string.Empty;

                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_PRTADDRESS"].ToString()))
                    _objEmpSchema.PresentAddress = _dsempInfo.Tables[0].Rows[0]["EMP_PRTADDRESS"].ToString();
                else
                    _objEmpSchema.PresentAddress = string.Empty;


                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_PHONE"].ToString()))
                    _objEmpSchema.PhoneNumber = _dsempInfo.Tables[0].Rows[0]["EMP_PHONE"].ToString();
                else
                    _objEmpSchema.PhoneNumber = string.Empty;
                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_CELL"].ToString()))
                    _objEmpSchema.CellNumber = _dsempInfo.Tables[0].Rows[0]["EMP_CELL"].ToString();
                else
                    _objEmpSchema.CellNumber = string.Empty;

                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_EMAIL"].ToString()))
                    _objEmpSchema.Email = _dsempInfo.Tables[0].Rows[0]["EMP_EMAIL"].ToString();
                else
                    _objEmpSchema.Email = string.Empty;

                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_NIC"].ToString()))
                    _objEmpSchema.NIC = _dsempInfo.Tables[0].Rows[0]["EMP_NIC"].ToString();
                else
                    _objEmpSchema.NIC = string.Empty;

                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_NICISSUEDATE"].ToString()))
                    _objEmpSchema.NICIssueDate = Convert.ToDateTime(_dsempInfo.Tables[0].Rows[0]["EMP_NICISSUEDATE"].ToString());


                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_NICEXPIRYDATE"].ToString()))
                    _objEmpSchema.NICExpiryDate = Convert.ToDateTime(_dsempInfo.Tables[0].Rows[0]["EMP_NICEXPIRYDATE"].ToString());

                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_EOBI"].ToString()))
                    _objEmpSchema.EOBINumber = _dsempInfo.Tables[0].Rows[0]["EMP_EOBI"].ToString();
                else
                    _objEmpSchema.EOBINumber = string.Empty;

                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_NTN"].ToString()))
                    _objEmpSchema.NTN = _dsempInfo.Tables[0].Rows[0]["EMP_NTN"].ToString();
                else
                    _objEmpSchema.NTN = string.Empty;

                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_SSN"].ToString()))
                    _objEmpSchema.SSN = _dsempInfo.Tables[0].Rows[0]["EMP_SSN"].ToString();
                else
                    _objEmpSchema.SSN = string.Empty;

                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_MEDICALNUMBER"].ToString()))
                    _objEmpSchema.HealthCardNumber = _dsempInfo.Tables[0].Rows[0]["EMP_MEDICALNUMBER"].ToString();
                else
                    _objEmpSchema.HealthCardNumber = string.Empty;

                // EMP_MAILINGADDRESS is read as an integer flag: blank or 0 means false and any
                // other number means true. int.Parse throws on non-numeric text.
                if (String.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_MAILINGADDRESS"].ToString()) || int.Parse(_dsempInfo.Tables[0].Rows[0]["EMP_MAILINGADDRESS"].ToString()) == 0)
                    _objEmpSchema.IsPresentAddress = false;
                else
                    _objEmpSchema.IsPresentAddress = true;

                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["CTY_ID"].ToString()))
                    _objEmpSchema.CityId = _dsempInfo.Tables[0].Rows[0]["CTY_ID"].ToString();
                else
                    _objEmpSchema.CityId = string.Empty;

                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["CON_ID"].ToString()))
                    _objEmpSchema.CountryId = _dsempInfo.Tables[0].Rows[0]["CON_ID"].ToString();
                else
                    _objEmpSchema.CountryId = string.Empty;

                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["LVG_ID"].ToString()))
                    _objEmpSchema.LeaveGroupId = _dsempInfo.Tables[0].Rows[0]["LVG_ID"].ToString();
                else
                    _objEmpSchema.LeaveGroupId = string.Empty;

                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["ACG_ID"].ToString()))
                    _objEmpSchema.AccessGroupId = _dsempInfo.Tables[0].Rows[0]["ACG_ID"].ToString();
                else
                    _objEmpSchema.AccessGroupId = string.Empty;

                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["USER_ID"].ToString()))
                    _objEmpSchema.User_ID = _dsempInfo.Tables[0].Rows[0]["USER_ID"].ToString();
                else
                    _objEmpSchema.User_ID = string.Empty;

                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["CTY_ID_PRESENT"].ToString()))
                    _objEmpSchema.CityIdPresent = _dsempInfo.Tables[0].Rows[0]["CTY_ID_PRESENT"].ToString();
                else
                    _objEmpSchema.CityIdPresent = string.Empty;

                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["CON_ID_PRESENT"].ToString()))
                    _objEmpSchema.CountryIdPresent = _dsempInfo.Tables[0].Rows[0]["CON_ID_PRESENT"].ToString();
                else
                    _objEmpSchema.CountryIdPresent = string.Empty;


                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_JOINDATENEW"].ToString()))
                    _objEmpSchema.JoiningDateNew = Convert.ToDateTime(_dsempInfo.Tables[0].Rows[0]["EMP_JOINDATENEW"].ToString());

                // Integer columns go through ToString and integer parsing, so a value such as
                // "30.5" throws FormatException, and a blank gives 0.
                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_NOTICEPERIOD"].ToString()))
                    _objEmpSchema.NoticePeriod = Convert.ToInt32(_dsempInfo.Tables[0].Rows[0]["EMP_NOTICEPERIOD"].ToString());
                else
                    _objEmpSchema.NoticePeriod = 0;

                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_PROBATION_PERIOD"].ToString()))
                    _objEmpSchema.ProbationDays = int.Parse(_dsempInfo.Tables[0].Rows[0]["EMP_PROBATION_PERIOD"].ToString());
                else
                    _objEmpSchema.ProbationDays = 0;


                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_DATELEAVE"].ToString()))
                    _objEmpSchema.DateLeaving = Convert.ToDateTime(_dsempInfo.Tables[0].Rows[0]["EMP_DATELEAVE"].ToString());

                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_LEAVETYPE"].ToString()))
                    _objEmpSchema.LeaveType = _dsempInfo.Tables[0].Rows[0]["EMP_LEAVETYPE"].ToString();
                else
                    _objEmpSchema.LeaveType = string.Empty;

                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_LEAVEPERPAYMENT"].ToString()))
                    _objEmpSchema.LeavePerPayment = int.Parse(_dsempInfo.Tables[0].Rows[0]["EMP_LEAVEPERPAYMENT"].ToString());
                else
                    _objEmpSchema.LeavePerPayment = 0;


                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_PHONE2"].ToString()))
                    _objEmpSchema.PhoneNumber2 = _dsempInfo.Tables[0].Rows[0]["EMP_PHONE2"].ToString();
                else
                    _objEmpSchema.PhoneNumber2 = string.Empty;

                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_EXT"].ToString()))
                    _objEmpSchema.ExtNumber = _dsempInfo.Tables[0].Rows[0]["EMP_EXT"].ToString();
                else
                    _objEmpSchema.ExtNumber = string.Empty;

                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_FAX"].ToString()))
                    _objEmpSchema.FaxNumber = _dsempInfo.Tables[0].Rows[0]["EMP_FAX"].ToString();
                else
                    _objEmpSchema.FaxNumber = string.Empty;

                // Every integer column from EMP_UNION to EMP_SESSI_MEMBER follows the same rule:
                // parsed when present, 0 when blank.
                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_UNION"].ToString()))
                    _objEmpSchema.Union = int.Parse(_dsempInfo.Tables[0].Rows[0]["EMP_UNION"].ToString());
                else
                    _objEmpSchema.Union = 0;


                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_INSURANCE"].ToString()))
                    _objEmpSchema.Insurance = int.Parse(_dsempInfo.Tables[0].Rows[0]["EMP_INSURANCE"].ToString());
                else
                    _objEmpSchema.Insurance = 0;


                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_LFA"].ToString()))
                    _objEmpSchema.LFA = int.Parse(_dsempInfo.Tables[0].Rows[0]["EMP_LFA"].ToString());
                else
                    _objEmpSchema.LFA = 0;

                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_GRATUITY"].ToString()))
                    _objEmpSchema.Gratuity = int.Parse(_dsempInfo.Tables[0].Rows[0]["EMP_GRATUITY"].ToString());
                else
                    _objEmpSchema.Gratuity = 0;

                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_GRATUITYDATE"].ToString()))
                    _objEmpSchema.GratuityDate = Convert.ToDateTime(_dsempInfo.Tables[0].Rows[0]["EMP_GRATUITYDATE"].ToString());




                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_PF_INTEREST"].ToString()))
                    _objEmpSchema.PFInterest = int.Parse(_dsempInfo.Tables[0].Rows[0]["EMP_PF_INTEREST"].ToString());
                else
                    _objEmpSchema.PFInterest = 0;

                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_BONUS"].ToString()))
                    _objEmpSchema.Bonus = int.Parse(_dsempInfo.Tables[0].Rows[0]["EMP_BONUS"].ToString());
                else
                    _objEmpSchema.Bonus = 0;

                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_PETROL"].ToString()))
                    _objEmpSchema.Petrol = int.Parse(_dsempInfo.Tables[0].Rows[0]["EMP_PETROL"].ToString());
                else
                    _objEmpSchema.Petrol = 0;

                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_ATTENDANCE"].ToString()))
                    _objEmpSchema.Attendance = int.Parse(_dsempInfo.Tables[0].Rows[0]["EMP_ATTENDANCE"].ToString());
                else
                    _objEmpSchema.Attendance = 0;

                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_PF_MEMEBER"].ToString()))
                    _objEmpSchema.PFMember = int.Parse(_dsempInfo.Tables[0].Rows[0]["EMP_PF_MEMEBER"].ToString());
                else
                    _objEmpSchema.PFMember = 0;


                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_PF_JOINDATE"].ToString()))
                    _objEmpSchema.PFJoinDate = Convert.ToDateTime(_dsempInfo.Tables[0].Rows[0]["EMP_PF_JOINDATE"].ToString());

                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_PENSION_MEMBER"].ToString()))
                    _objEmpSchema.PensionMember = int.Parse(_dsempInfo.Tables[0].Rows[0]["EMP_PENSION_MEMBER"].ToString());
                else
                    _objEmpSchema.PensionMember = 0;

                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_PENSION_JOINDATE"].ToString()))
                    _objEmpSchema.PensionJoinDate = Convert.ToDateTime(_dsempInfo.Tables[0].Rows[0]["EMP_PENSION_JOINDATE"].ToString());


                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_MEDICAL_MEMBER"].ToString()))
                    _objEmpSchema.MedicalMember = int.Parse(_dsempInfo.Tables[0].Rows[0]["EMP_MEDICAL_MEMBER"].ToString());
                else
                    _objEmpSchema.MedicalMember = 0;

                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_MEDICALJOINDATE"].ToString()))
                    _objEmpSchema.MedicalJoinDate = Convert.ToDateTime(_dsempInfo.Tables[0].Rows[0]["EMP_MEDICALJOINDATE"].ToString());


                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_EOBI_MEMBER"].ToString()))
                    _objEmpSchema.EOBIMember = int.Parse(_dsempInfo.Tables[0].Rows[0]["EMP_EOBI_MEMBER"].ToString());
                else
                    _objEmpSchema.EOBIMember = 0;

                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_EOBIJOINDATE"].ToString()))
                    _objEmpSchema.EOBIJoinDate = Convert.ToDateTime(_dsempInfo.Tables[0].Rows[0]["EMP_EOBIJOINDATE"].ToString());


                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_SESSI_MEMBER"].ToString()))
                    _objEmpSchema.SESSIMember = int.Parse(_dsempInfo.Tables[0].Rows[0]["EMP_SESSI_MEMBER"].ToString());
                else
                    _objEmpSchema.SESSIMember = 0;

                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_SESSI_JOINDATE"].ToString()))
                    _objEmpSchema.SESSIJoinDate = Convert.ToDateTime(_dsempInfo.Tables[0].Rows[0]["EMP_SESSI_JOINDATE"].ToString());

                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_SESSI_NO"].ToString()))
                    _objEmpSchema.SESSINumber = _dsempInfo.Tables[0].Rows[0]["EMP_SESSI_NO"].ToString();
                else
                    _objEmpSchema.SESSINumber = string.Empty;

                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["BNK_ID"].ToString()))
                    _objEmpSchema.BankId = _dsempInfo.Tables[0].Rows[0]["BNK_ID"].ToString();
                else
                    _objEmpSchema.BankId = string.Empty;

                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_BANK_ACCOUNT"].ToString()))
                    _objEmpSchema.BankAccountNo = _dsempInfo.Tables[0].Rows[0]["EMP_BANK_ACCOUNT"].ToString();
                else
                    _objEmpSchema.BankAccountNo = string.Empty;

                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_APPOINTMENTDATE"].ToString()))
                    _objEmpSchema.AppointmentDate = Convert.ToDateTime(_dsempInfo.Tables[0].Rows[0]["EMP_APPOINTMENTDATE"].ToString());


                // The request date is set to the time of verification, not taken from the pending
                // row.
                _objEmpSchema.RequestDate = DateTime.Now;
                // Remarks carries the verifier's comment, not any remark stored with the pending
                // row.
                _objEmpSchema.Remarks = _remarks;
                // A blank PEN_SCREEN_TAG leaves ScreenTag unassigned, and SaveRecord picks its
                // mail template from that value.
                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["PEN_SCREEN_TAG"].ToString()))
                    _objEmpSchema.ScreenTag = _dsempInfo.Tables[0].Rows[0]["PEN_SCREEN_TAG"].ToString();

                // DataTable column lookup falls back to a case-insensitive match, so these
                // lower-case names also find upper-case columns.
                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["emp_pricon_name"].ToString()))
                    _objEmpSchema.emp_PRICON_Name = _dsempInfo.Tables[0].Rows[0]["emp_pricon_name"].ToString();

                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["emp_pricon_relation"].ToString()))
                    _objEmpSchema.emp_PRICON_Relation = _dsempInfo.Tables[0].Rows[0]["emp_pricon_relation"].ToString();

                return _objEmpSchema;
            }
            else
                return _objEmpSchema;


        }

        /// <summary>
        /// This function parse approved employee second contact data from setup_employee_pending table to real table
        /// </summary>
        /// <param name="_dsempSecInfo"></param>
        /// <param name="_remarks"></param>
        /// <returns></returns>
        private EmployeeContactPersonSchema SetEmpSecondaryCompleteInfo(DataSet _dsempSecInfo, string _remarks)
        {
            // Same first-row rule as the employee mapper: an empty set returns a schema with
            // defaults only.
            EmployeeContactPersonSchema _objEmpSecondarySchema = new EmployeeContactPersonSchema();
            if (_dsempSecInfo.Tables[0].Rows.Count > 0)
            {
                if (!string.IsNullOrEmpty(_dsempSecInfo.Tables[0].Rows[0]["REF_NO"].ToString()))
                    _objEmpSecondarySchema.ReferenceNo = _dsempSecInfo.Tables[0].Rows[0]["REF_NO"].ToString();

                if (!string.IsNullOrEmpty(_dsempSecInfo.Tables[0].Rows[0]["EMP_ID"].ToString()))
                    _objEmpSecondarySchema.EmployeeID = _dsempSecInfo.Tables[0].Rows[0]["EMP_ID"].ToString().Replace(",", " ");
                else
                    _objEmpSecondarySchema.EmployeeID = string.Empty;

                // The sequence number is converted straight from the cell value and keeps its
                // default when blank.
                if (!string.IsNullOrEmpty(_dsempSecInfo.Tables[0].Rows[0]["ECP_SEQUENCENO"].ToString()))
                    _objEmpSecondarySchema.SequenceNumber = Convert.ToInt32(_dsempSecInfo.Tables[0].Rows[0]["ECP_SEQUENCENO"]);
                if (!string.IsNullOrEmpty(_dsempSecInfo.Tables[0].Rows[0]["ECP_NAME"].ToString()))
                    _objEmpSecondarySchema.Name = _dsempSecInfo.Tables[0].Rows[0]["ECP_NAME"].ToString().Replace(",", " ");
                else
                    _objEmpSecondarySchema.Name = string.Empty;

                if (!string.IsNullOrEmpty(_dsempSecInfo.Tables[0].Rows[0]["ECP_CELLNO"].ToString()))
                    _objEmpSecondarySchema.CellNumber = _dsempSecInfo.Tables[0].Rows[0]["ECP_CELLNO"].ToString();
                else
                    _objEmpSecondarySchema.CellNumber = string.Empty;

                // The contact address keeps its commas, unlike the family address mapped further
                // down.
                if (!string.IsNullOrEmpty(_dsempSecInfo.Tables[0].Rows[0]["ECP_ADDRESS"].ToString()))
                    _objEmpSecondarySchema.Address = _dsempSecInfo.Tables[0].Rows[0]["ECP_ADDRESS"].ToString();
                else
                    _objEmpSecondarySchema.Address = string.Empty;

                if (!string.IsNullOrEmpty(_dsempSecInfo.Tables[0].Rows[0]["CTY_ID"].ToString()))
                    _objEmpSecondarySchema.CityID = _dsempSecInfo.Tables[0].Rows[0]["CTY_ID"].ToString();
                else
                    _objEmpSecondarySchema.CityID = string.Empty;

                if (!string.IsNullOrEmpty(_dsempSecInfo.Tables[0].Rows[0]["CON_ID"].ToString()))
                    _objEmpSecondarySchema.CountryID = _dsempSecInfo.Tables[0].Rows[0]["CON_ID"].ToString();
                else
                    _objEmpSecondarySchema.CountryID = string.Empty;

                if (!string.IsNullOrEmpty(_dsempSecInfo.Tables[0].Rows[0]["ECP_PHONE"].ToString()))
                    _objEmpSecondarySchema.PhoneNo = _dsempSecInfo.Tables[0].Rows[0]["ECP_PHONE"].ToString();
                else
                    _objEmpSecondarySchema.PhoneNo = string.Empty;

                if (!string.IsNullOrEmpty(_dsempSecInfo.Tables[0].Rows[0]["ECP_FAXNO"].ToString()))
                    _objEmpSecondarySchema.FaxNo = _dsempSecInfo.Tables[0].Rows[0]["ECP_FAXNO"].ToString().Replace(",", " ");
                else
                    _objEmpSecondarySchema.FaxNo = string.Empty;

                if (!string.IsNullOrEmpty(_dsempSecInfo.Tables[0].Rows[0]["ECP_EMAIL"].ToString()))
                    _objEmpSecondarySchema.Email = _dsempSecInfo.Tables[0].Rows[0]["ECP_EMAIL"].ToString().Replace(",", " ");
                else
                    _objEmpSecondarySchema.Email = string.Empty;

                if (!string.IsNullOrEmpty(_dsempSecInfo.Tables[0].Rows[0]["ECP_REMARKS"].ToString()))
                    _objEmpSecondarySchema.Remarks = _dsempSecInfo.Tables[0].Rows[0]["ECP_REMARKS"].ToString().Replace(",", " ");
                else
                    _objEmpSecondarySchema.Remarks = string.Empty;

                // RequestDate is the verification time. PendingRemarks holds the verifier's
                // comment, while Remarks keeps the pending ECP_REMARKS text.
                _objEmpSecondarySchema.RequestDate = DateTime.Now;
                _objEmpSecondarySchema.PendingRemarks = _remarks;
                return _objEmpSecondarySchema;
            }
            else
                return _objEmpSecondarySchema;
        }

        /// <summary>
        /// This function parse approved employee family data from setup_employee_pending table to real table
        /// </summary>
        /// <param name="_dsempfamInfo"></param>
        /// <param name="_remarks"></param>
        /// <returns></returns>
        private FamilyInfoSchema SetEmpFamilyCompleteInfo(DataSet _dsempfamInfo, string _remarks)
        {
            // Family mapping follows the same first-row rule, with commas replaced in the employee
            // id, name, address, relative id, phone, fax, email and remarks.
            FamilyInfoSchema _objFamilyInfoSchema = new FamilyInfoSchema();
            if (_dsempfamInfo.Tables[0].Rows.Count > 0)
            {
                if (!string.IsNullOrEmpty(_dsempfamInfo.Tables[0].Rows[0]["REF_NO"].ToString()))
                    _objFamilyInfoSchema.RefrenceNo = _dsempfamInfo.Tables[0].Rows[0]["REF_NO"].ToString();

                if (!string.IsNullOrEmpty(_dsempfamInfo.Tables[0].Rows[0]["EMP_ID"].ToString()))
                    _objFamilyInfoSchema.EmployeeID = _dsempfamInfo.Tables[0].Rows[0]["EMP_ID"].ToString().Replace(",", " ");
                else
                    _objFamilyInfoSchema.EmployeeID = string.Empty;

                if (!string.IsNullOrEmpty(_dsempfamInfo.Tables[0].Rows[0]["EFI_SEQUENCENO"].ToString()))
                    _objFamilyInfoSchema.SequenceNo = Convert.ToInt32(_dsempfamInfo.Tables[0].Rows[0]["EFI_SEQUENCENO"]);
                if (!string.IsNullOrEmpty(_dsempfamInfo.Tables[0].Rows[0]["EFI_NAME"].ToString()))
                    _objFamilyInfoSchema.Name = _dsempfamInfo.Tables[0].Rows[0]["EFI_NAME"].ToString().Replace(",", " ");
                else
                    _objFamilyInfoSchema.Name = string.Empty;


                if (!string.IsNullOrEmpty(_dsempfamInfo.Tables[0].Rows[0]["RLA_ID"].ToString()))
                    _objFamilyInfoSchema.RelationID = _dsempfamInfo.Tables[0].Rows[0]["RLA_ID"].ToString();
                else
                    _objFamilyInfoSchema.RelationID = string.Empty;


                if (!string.IsNullOrEmpty(_dsempfamInfo.Tables[0].Rows[0]["GEN_ID"].ToString()))
                    _objFamilyInfoSchema.GenderID = _dsempfamInfo.Tables[0].Rows[0]["GEN_ID"].ToString();
                else
                    _objFamilyInfoSchema.GenderID = string.Empty;

                if (!string.IsNullOrEmpty(_dsempfamInfo.Tables[0].Rows[0]["CTY_ID"].ToString()))
                    _objFamilyInfoSchema.CityID = _dsempfamInfo.Tables[0].Rows[0]["CTY_ID"].ToString();
                else
                    _objFamilyInfoSchema.CityID = string.Empty;

                // NextOfKin and IsEmployeeCHK are converted straight from the cell and fall back
                // to 0 when blank.
                if (!string.IsNullOrEmpty(_dsempfamInfo.Tables[0].Rows[0]["EFI_NEXTOFKIN"].ToString()))
                    _objFamilyInfoSchema.NextOfKin = Convert.ToInt32(_dsempfamInfo.Tables[0].Rows[0]["EFI_NEXTOFKIN"]);
                else
                    _objFamilyInfoSchema.NextOfKin = 0;

                if (!string.IsNullOrEmpty(_dsempfamInfo.Tables[0].Rows[0]["EFI_ISemployee"].ToString()))
                    _objFamilyInfoSchema.IsEmployeeCHK = Convert.ToInt32(_dsempfamInfo.Tables[0].Rows[0]["EFI_ISemployee"]);
                else
                    _objFamilyInfoSchema.IsEmployeeCHK = 0;

                if (!string.IsNullOrEmpty(_dsempfamInfo.Tables[0].Rows[0]["BLG_ID"].ToString()))
                    _objFamilyInfoSchema.BloodGroupID = _dsempfamInfo.Tables[0].Rows[0]["BLG_ID"].ToString();
                else
                    _objFamilyInfoSchema.BloodGroupID = string.Empty;

                if (!string.IsNullOrEmpty(_dsempfamInfo.Tables[0].Rows[0]["EFI_ADDRESS"].ToString()))
                    _objFamilyInfoSchema.Address = _dsempfamInfo.Tables[0].Rows[0]["EFI_ADDRESS"].ToString().Replace(",", " ");
                else
                    _objFamilyInfoSchema.Address = string.Empty;


                if (!string.IsNullOrEmpty(_dsempfamInfo.Tables[0].Rows[0]["EFI_SRELATIVE_EMP_ID"].ToString()))
                    _objFamilyInfoSchema.Relativeemployeecode = _dsempfamInfo.Tables[0].Rows[0]["EFI_SRELATIVE_EMP_ID"].ToString().Replace(",", " ");
                else
                    _objFamilyInfoSchema.Relativeemployeecode = string.Empty;



                if (!string.IsNullOrEmpty(_dsempfamInfo.Tables[0].Rows[0]["EFI_PHONE"].ToString()))
                    _objFamilyInfoSchema.PhoneNo = _dsempfamInfo.Tables[0].Rows[0]["EFI_PHONE"].ToString().Replace(",", " ");
                else
                    _objFamilyInfoSchema.PhoneNo = string.Empty;

                if (!string.IsNullOrEmpty(_dsempfamInfo.Tables[0].Rows[0]["EFI_FAXNO"].ToString()))
                    _objFamilyInfoSchema.FaxNo = _dsempfamInfo.Tables[0].Rows[0]["EFI_FAXNO"].ToString().Replace(",", " ");
                else
                    _objFamilyInfoSchema.FaxNo = string.Empty;

                if (!string.IsNullOrEmpty(_dsempfamInfo.Tables[0].Rows[0]["EFI_EMAIL"].ToString()))
                    _objFamilyInfoSchema.Email = _dsempfamInfo.Tables[0].Rows[0]["EFI_EMAIL"].ToString().Replace(",", " ");
                else
                    _objFamilyInfoSchema.Email = string.Empty;

                if (!string.IsNullOrEmpty(_dsempfamInfo.Tables[0].Rows[0]["EFI_REMARKS"].ToString()))
                    _objFamilyInfoSchema.Remarks = _dsempfamInfo.Tables[0].Rows[0]["EFI_REMARKS"].ToString().Replace(",", " ");
                else
                    _objFamilyInfoSchema.Remarks = string.Empty;

                // DOB is converted from the cell value only when present; otherwise it keeps its
                // default.
                if (!string.IsNullOrEmpty(_dsempfamInfo.Tables[0].Rows[0]["EFI_DOB"].ToString()))
                    _objFamilyInfoSchema.DOB = Convert.ToDateTime(_dsempfamInfo.Tables[0].Rows[0]["EFI_DOB"]);
                _objFamilyInfoSchema.RequestDate = DateTime.Now;
                _objFamilyInfoSchema.PendingRemarks = _remarks;
                return _objFamilyInfoSchema;
            }
            else
                return _objFamilyInfoSchema;
        }

        /// <summary>
        /// This function parse approved employee qualification data from setup_employee_pending table to real table
        /// </summary>
        /// <param name="_dsempfamInfo"></param>
        /// <param name="_remarks"></param>
        /// <returns></returns>
        private EmployeeQualificationSchema SetEmployeeQualCompleteInfo(DataSet _dsempfamInfo, string _remarks)
        {
            EmployeeQualificationSchema _objEmployeeQualSchema = new EmployeeQualificationSchema();
            // Qualification mapping also reads only the first row; the sequence number and passout
            // year are parsed as integers.
            if (_dsempfamInfo.Tables[0].Rows.Count > 0)
            {
                if (!string.IsNullOrEmpty(_dsempfamInfo.Tables[0].Rows[0]["EMP_ID"].ToString()))
                    _objEmployeeQualSchema.EmployeeID = _dsempfamInfo.Tables[0].Rows[0]["EMP_ID"].ToString();
                else
                    _objEmployeeQualSchema.EmployeeID = string.Empty;

                if (!string.IsNullOrEmpty(_dsempfamInfo.Tables[0].Rows[0]["EQL_SEQUENCENO"].ToString()))
                    _objEmployeeQualSchema.SequenceNumber = Convert.ToInt32(_dsempfamInfo.Tables[0].Rows[0]["EQL_SEQUENCENO"].ToString());

                if (!string.IsNullOrEmpty(_dsempfamInfo.Tables[0].Rows[0]["QLF_ID"].ToString()))
                    _objEmployeeQualSchema.QualificationId = _dsempfamInfo.Tables[0].Rows[0]["QLF_ID"].ToString();
                else
                    _objEmployeeQualSchema.QualificationId = string.Empty;

                if (!string.IsNullOrEmpty(_dsempfamInfo.Tables[0].Rows[0]["EQL_MAJOR"].ToString()))
                    _objEmployeeQualSchema.MajorDiscipline = _dsempfamInfo.Tables[0].Rows[0]["EQL_MAJOR"].ToString();
                else
                    _objEmployeeQualSchema.MajorDiscipline = string.Empty;

                if (!string.IsNullOrEmpty(_dsempfamInfo.Tables[0].Rows[0]["EQL_MINOR"].ToString()))
                    _objEmployeeQualSchema.MinorDiscipline = _dsempfamInfo.Tables[0].Rows[0]["EQL_MINOR"].ToString();
                else
                    _objEmployeeQualSchema.MinorDiscipline = string.Empty;

                if (!string.IsNullOrEmpty(_dsempfamInfo.Tables[0].Rows[0]["EQL_PASSOUT"].ToString()))
                    _objEmployeeQualSchema.PassoutYear = Convert.ToInt32(_dsempfamInfo.Tables[0].Rows[0]["EQL_PASSOUT"].ToString());

                // Result and InstituteID have no else branch, so a blank source leaves them at
                // their defaults.
                if (!string.IsNullOrEmpty(_dsempfamInfo.Tables[0].Rows[0]["EQL_RESULT"].ToString()))
                    _objEmployeeQualSchema.Result = _dsempfamInfo.Tables[0].Rows[0]["EQL_RESULT"].ToString();

                if (!string.IsNullOrEmpty(_dsempfamInfo.Tables[0].Rows[0]["IST_ID"].ToString()))
                    _objEmployeeQualSchema.InstituteID = _dsempfamInfo.Tables[0].Rows[0]["IST_ID"].ToString();

                // On this schema, REF_NO goes to EvidenceRefNO.
                if (!string.IsNullOrEmpty(_dsempfamInfo.Tables[0].Rows[0]["REF_NO"].ToString()))
                    _objEmployeeQualSchema.EvidenceRefNO = _dsempfamInfo.Tables[0].Rows[0]["REF_NO"].ToString();

                if (!string.IsNullOrEmpty(_dsempfamInfo.Tables[0].Rows[0]["EQL_REMARKS"].ToString()))
                    _objEmployeeQualSchema.QualificationRemarks = _dsempfamInfo.Tables[0].Rows[0]["EQL_REMARKS"].ToString();

                if (!string.IsNullOrEmpty(_dsempfamInfo.Tables[0].Rows[0]["PEN_REMARKS"].ToString()))
                    _objEmployeeQualSchema.PendingRemarks = _dsempfamInfo.Tables[0].Rows[0]["PEN_REMARKS"].ToString();

                _objEmployeeQualSchema.RequestDate = DateTime.Now;
                // The verifier's remarks replace the PEN_REMARKS value set just above.
                _objEmployeeQualSchema.PendingRemarks = _remarks;
                return _objEmployeeQualSchema;
            }
            else
                return _objEmployeeQualSchema;
        }

        #endregion

        /// <summary>
        /// This function shows or hides the search criteria of the grid according to the hidden field value
        /// </summary>
        private void ControlFieldListingGrid()
        {
            // Hhide "1" shows the criteria table and the hide link; any other value collapses the
            // table and shows the show link.
            if (Hhide.Value == "1")
            {
                // An empty display value removes the inline setting, so the element falls back to
                // the display given by its stylesheet or tag.
                tbCri.Style["display"] = "";
                hide.Style["display"] = "";
                show.Style["display"] = "none";

            }
            else
            {
                tbCri.Style["display"] = "none";
                hide.Style["display"] = "none";
                show.Style["display"] = "";
            }
        }

        /// <summary>
        /// Each branch touches one property only: the collapse branch leaves FilterMenu.Visible as
        /// it was, and the other branch leaves IsFilterItemExpanded as it was.
        /// </summary>
        private void ShowHideFilter()
        {
            // The GriFilter setting "0" collapses the grid filter row; any other value makes the
            // filter menu visible.
            string gridFilter = ConfigurationManager.AppSettings["GriFilter"];

            // A missing GriFilter key reads as null, which is not "0", so the filter menu is made
            // visible.
            if (gridFilter == "0")
            {
                RadGrid1.MasterTableView.IsFilterItemExpanded = false;

            }
            else
            {
                RadGrid1.FilterMenu.Visible = true;
            }
        }


    }
}
