/*
 * Lets a user add and edit an employee's past work experience in a Telerik grid, in one of two
 * modes chosen by IsNew. When IsNew is false, each save goes through the employee business layer,
 * keyed by the ID shown in lblEmpID, and the grid is then rebound. When IsNew is true, rows are
 * kept only in the page's dtExperience table, and NeedDataSource hands that table to the grid.
 * ItemDataBound fills the functional area and job title combos with values of the form id,title,
 * and the save handlers keep only the part before the first comma as the id. Validation failures
 * are thrown as exceptions, and their message is shown through lblMsg, which is added into the
 * grid's controls.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;
using TORSADEX.HR.HRIS.CORE;
using System.Collections;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using Telerik.Web.UI;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class NewEmployee : BaseClass
    {
        #region Experience Tab

        /// <summary>
        /// Saves an edited grid row. For a stored employee it fills an EmployeeExperienceSchema and
        /// calls EditExperience. For a new employee it rewrites the matching row of dtExperience in
        /// place. Any exception, including the validation ones thrown here, becomes an error
        /// message and cancels the update.
        /// </summary>
        protected void gvExperience_UpdateCommand(object source, GridCommandEventArgs e)
        {
            #region Old Code
            if (!IsNew)
            {
                GridEditableItem editableItem = ((GridEditableItem)e.Item);
                // The grid must list EID among its data keys; its value is the sequence number
                // that identifies the stored experience record.
                string ID = ((Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["EID"].ToString();

                // Each control is found by the column's unique name and then by control ID inside
                // that cell, so both names must match the grid markup; a miss gives null and fails
                // later inside the try.
                RadComboBox comboFNA = (RadComboBox)(editableItem["FNA_TITLE"].FindControl("ddlFNAEdit"));
                RadComboBox comboJBT = (RadComboBox)(editableItem["JBT_TITLE"].FindControl("ddlJBTEdit"));
                RadDatePicker dateFrom = (RadDatePicker)(editableItem["STDATE"].FindControl("rdpFromDateEdit"));
                RadDatePicker dateTo = (RadDatePicker)(editableItem["ENDATE"].FindControl("rdpToDateEdit"));
                TextBox txtEmployer = (TextBox)(editableItem["EMPLOYER"].FindControl("txtEmployerEdit"));
                TextBox txtPastExperience = (TextBox)(editableItem["EEX_PAST_EXP"].FindControl("txtExperienceEdit"));

                try
                {
                    IBLEmployee blEmployee = SetupBLFactory.GetEmployee();
                    EmployeeExperienceSchema orgReporting = new EmployeeExperienceSchema();
                    IEnvelope result = new Envelope();
                    int retVal = 0;

                    orgReporting.EmployeeID = lblEmpID.Text;
                    // int.Parse throws FormatException for a non-numeric key, which lands in the
                    // catch and is shown as the error text.
                    orgReporting.SequenceNumber = int.Parse(ID);
                    orgReporting.Employer = txtEmployer.Text;
                    orgReporting.PastExperience = txtPastExperience.Text;

                    // Index 0 is the "Please Select" placeholder added in ItemDataBound, so an
                    // unchanged combo leaves FunctionalAreaId at the schema's default instead of
                    // failing. A chosen value such as "12,Finance" gives "12".
                    if (comboFNA.SelectedIndex > 0)
                        orgReporting.FunctionalAreaId = comboFNA.SelectedValue.Split(',')[0].ToString();

                    if (comboJBT.SelectedIndex > 0)
                       orgReporting.JobTitleId = comboJBT.SelectedValue.Split(',')[0].ToString();

                    // Casting the nullable SelectedDate throws InvalidOperationException when a
                    // picker is empty; the catch shows that message and cancels the edit.
                    orgReporting.FromDate = (DateTime)dateFrom.SelectedDate;
                    orgReporting.ToDate = (DateTime)dateTo.SelectedDate;

                    // The schema travels to the business layer as the envelope's master object.
                    result.SetMaster(orgReporting);
                    retVal = blEmployee.EditExperience(result);

                    // Only a return value of 1 counts as success; any other value shows no message
                    // and does not cancel the edit.
                    if (retVal == 1)
                    {
                        // DirectExpreienceGrid only assigns the reloaded table as DataSource, so
                        // the DataBind that follows is what draws the saved values.
                        DirectExpreienceGrid();
                        gvExperience.DataBind();
                        BindUpdateExpreienceGrid(editableItem, e);
                        Utilities.SetMessage(lblMsg, "Record Updated Successfully", MessageType.Success);
                        // Adding lblMsg to the grid's control collection renders the message
                        // together with the grid.
                        gvExperience.Controls.Add(lblMsg);
                    }
                }
                catch (Exception ex)
                {
                    Utilities.SetMessage(lblMsg, ex.Message, MessageType.Error);
                    gvExperience.Controls.Add(lblMsg);
                    // Canceling the update keeps the item in edit mode with the user's input still
                    // in it.
                    e.Canceled = true;
                }
            }
            #endregion
            else
            {
                #region New Code
                GridEditableItem editableItem = ((GridEditableItem)e.Item);
                string ID = ((Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["EID"].ToString();

                RadComboBox comboFNA = (RadComboBox)(editableItem["FNA_TITLE"].FindControl("ddlFNAEdit"));
                RadComboBox comboJBT = (RadComboBox)(editableItem["JBT_TITLE"].FindControl("ddlJBTEdit"));
                RadDatePicker dateFrom = (RadDatePicker)(editableItem["STDATE"].FindControl("rdpFromDateEdit"));
                RadDatePicker dateTo = (RadDatePicker)(editableItem["ENDATE"].FindControl("rdpToDateEdit"));
                TextBox txtEmployer = (TextBox)(editableItem["EMPLOYER"].FindControl("txtEmployerEdit"));
                TextBox txtPastExperience = (TextBox)(editableItem["EEX_PAST_EXP"].FindControl("txtExperienceEdit"));

                try
                {
                    // The grid item's index is used directly as the DataTable row index, so the
                    // grid must show dtExperience rows in table order, on one page.
                    DataRow dr = dtExperience.Rows[e.Item.ItemIndex];

                    // Every edit resets SID to empty and EID to 0, whatever the row held before.
                    dr["SID"] = string.Empty;
                    dr["EID"] = 0;

                    // The checks run in order: functional area, job title, employer, from date, to
                    // date. dr is the live table row, so fields assigned before a failing check
                    // stay changed in dtExperience.
                    if (comboFNA.SelectedIndex > 0)
                        dr["FNA_ID"] = comboFNA.SelectedValue.Split(',')[0];
                    else
                        throw new Exception("Please Select Functional Area");

                    // The stored title is the combo's display text, which is the Desc string (for
                    // example "(FA01) Finance" under sort order 1), not the bare FNA_TITLE.
                    dr["FNA_TITLE"] = comboFNA.SelectedItem.Text;

                    if (comboJBT.SelectedIndex > 0)
                        dr["JBT_ID"] = comboJBT.SelectedValue.Split(',')[0];
                    else
                        throw new Exception("Please Select Job Title");

                    dr["JBT_TITLE"] = comboJBT.SelectedItem.Text;

                    if (txtEmployer.Text != "")
                        dr["EMPLOYER"] = txtEmployer.Text;
                    else
                        throw new Exception("Please Enter Major Employer");

                    // Past experience is optional; an empty box leaves the column's earlier value
                    // in place.
                    if (txtPastExperience.Text != "")
                        dr["EEX_PAST_EXP"] = txtPastExperience.Text;

                    // A date is accepted only when one is set and it differs from the 1/1/0001
                    // sentinel, so a picker holding that default date is rejected just like an
                    // empty one.
                    if (dateFrom.SelectedDate.HasValue && dateFrom.SelectedDate != Convert.ToDateTime("1/1/0001 12:00:00 AM"))
                        dr["STDATE"] = dateFrom.SelectedDate;
                    else
                        throw new Exception("Please Select From Date");

                    if (dateTo.SelectedDate.HasValue && dateTo.SelectedDate != Convert.ToDateTime("1/1/0001 12:00:00 AM"))
                        dr["ENDATE"] = dateTo.SelectedDate;
                    else
                        throw new Exception("Please Select To Date");

                    // Assigning DataSource before DataBind makes the grid redraw from the edited
                    // in-memory table.
                    gvExperience.DataSource = dtExperience;
                    gvExperience.DataBind();

                    Utilities.SetMessage(lblMsg, "Record Updated Successfully", MessageType.Success);
                    gvExperience.Controls.Add(lblMsg);
                }
                catch (Exception ex)
                {
                    Utilities.SetMessage(lblMsg, ex.Message, MessageType.Error);
                    gvExperience.Controls.Add(lblMsg);
                    e.Canceled = true;
                }
                #endregion
            }
        }

        /// <summary>
        /// The grid raises this whenever it needs data, for example on a rebind, paging or sorting.
        /// It hands over dtExperience whatever IsNew is; the stored-employee paths set DataSource
        /// themselves before calling DataBind.
        /// </summary>
        protected void gvExperience_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            gvExperience.DataSource = dtExperience;
        }

        /// <summary>
        /// Fills the functional area and job title combos as items are bound. The item being edited
        /// gets ddlFNAEdit and ddlJBTEdit, with its current value preselected. The footer gets
        /// ddlFNAAdd and ddlJBTAdd for new rows. Every fill reloads the full list from the setup
        /// business layer.
        /// </summary>
        protected void gvExperience_ItemDataBound(object sender, GridItemEventArgs e)
        {
            #region ddlFunctionalArea
            if (e.Item is GridDataItem && e.Item.IsInEditMode)
            {
                IBLOperations blFunctionalArea = SetupBLFactory.GetFunctionalArea();
                IEnvelope result = new Envelope();
                // Every status is fetched (RecordStatus.All), so a title recorded earlier can
                // still be found and preselected after it has been made inactive.
                DataSet dsFunctionalArea = (DataSet)blFunctionalArea.GetAll(RecordStatus.All).GetMaster();
                DataView dvFunctionalArea = new DataView();
                if (dsFunctionalArea.Tables[0].Rows.Count > 0)
                {
                    // _ddlSortOrder picks the display text. "1" or "2" gives "(code) title" and
                    // "3" or "4" gives "title (code)"; for example, FNA_CODE FA01 with title
                    // Finance gives "(FA01) Finance" or "Finance (FA01)". Desc is computed by the
                    // DataTable as an expression column. It exists only for these four values, and
                    // the row["Desc"] reads below depend on it.
                    if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                        dsFunctionalArea.Tables[0].Columns.Add("Desc", typeof(string), "'('+FNA_CODE+')' + ' ' + FNA_TITLE");
                    else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                        dsFunctionalArea.Tables[0].Columns.Add("Desc", typeof(string), "FNA_TITLE + ' ' + '('+FNA_CODE+')'");

                    dvFunctionalArea.Table = dsFunctionalArea.Tables[0];
                    // "1" and "4" set the view's sort key to the code; "2" and "3" set it to the
                    // title.
                    if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                        dvFunctionalArea.Sort = "FNA_CODE";
                    else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                        dvFunctionalArea.Sort = "FNA_TITLE";
                }

                if (dsFunctionalArea.Tables[0].Rows.Count > 0)
                {
                    // The placeholder's value "0" and its position at index 0 are what the save
                    // handlers test: SelectedIndex 0 means nothing was chosen.
                    RadComboBoxItem item1 = new RadComboBoxItem();
                    item1.Value = "0";
                    item1.Text = "Please Select";

                    GridDataItem dataItem = (GridDataItem)e.Item;
                    RadComboBox combo = (RadComboBox)((GridEditableItem)dataItem)["FNA_TITLE"].FindControl("ddlFNAEdit");
                    if (combo != null)
                    {
                        combo.Items.Add(item1);
                        foreach (DataRow row in dvFunctionalArea.Table.Rows)
                        {
                            RadComboBoxItem item = new RadComboBoxItem();
                            // Value packs the id and title as "id,title", for example
                            // "12,Finance". Readers split on the comma and keep the first part, so
                            // a comma inside the title does not disturb the id.
                            item.Value = row["FNA_ID"].ToString() + ',' + row["FNA_TITLE"].ToString();
                            item.Text = row["Desc"].ToString();
                            combo.Items.Add(item);
                        }

                        // The row's current FNA_ID is read from the grid's data keys, so FNA_ID
                        // must be listed there as well as EID.
                        string ID = ((Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["FNA_ID"].ToString();

                        // The placeholder is skipped, and the first item whose id part equals the
                        // stored id is selected. Ids are compared as strings, so "12" does not
                        // match "012". If nothing matches, no item is explicitly selected.
                        foreach (RadComboBoxItem itemSelected in combo.Items)
                        {
                            if (itemSelected.Value == "0")
                                continue;

                            if (itemSelected.Value.Split(',')[0].Equals(ID))
                            {
                                itemSelected.Selected = true;
                                break;
                            }
                        }
                    }
                }
            }

            // The footer add row gets the same list, built the same way, but with no preselection
            // because there is no current value.
            if (e.Item is GridFooterItem && !e.Item.IsInEditMode)
            {
                IBLOperations blFunctionalArea = SetupBLFactory.GetFunctionalArea();
                IEnvelope result = new Envelope();
                DataSet dsFunctionalArea = (DataSet)blFunctionalArea.GetAll(RecordStatus.All).GetMaster();
                DataView dvFunctionalArea = new DataView();
                if (dsFunctionalArea.Tables[0].Rows.Count > 0)
                {
                    if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                        dsFunctionalArea.Tables[0].Columns.Add("Desc", typeof(string), "'('+FNA_CODE+')' + ' ' + FNA_TITLE");
                    else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                        dsFunctionalArea.Tables[0].Columns.Add("Desc", typeof(string), "FNA_TITLE + ' ' + '('+FNA_CODE+')'");

                    dvFunctionalArea.Table = dsFunctionalArea.Tables[0];
                    if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                        dvFunctionalArea.Sort = "FNA_CODE";
                    else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                        dvFunctionalArea.Sort = "FNA_TITLE";
                }

                if (dsFunctionalArea.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem item1 = new RadComboBoxItem();
                    item1.Value = "0";
                    item1.Text = "Please Select";

                    GridFooterItem anItem = (GridFooterItem)e.Item;
                    RadComboBox combo = (RadComboBox)anItem["FNA_TITLE"].FindControl("ddlFNAAdd");
                    if (combo != null)
                    {
                        combo.Items.Add(item1);
                        foreach (DataRow row in dvFunctionalArea.Table.Rows)
                        {
                            RadComboBoxItem item = new RadComboBoxItem();
                            item.Value = row["FNA_ID"].ToString() + ',' + row["FNA_TITLE"].ToString();
                            item.Text = row["Desc"].ToString();
                            combo.Items.Add(item);
                        }
                    }
                }
            }
            #endregion

            #region ddlJobTitle
            // Job titles are built the same way as functional areas, using JBT_CODE, JBT_TITLE and
            // JBT_ID from the job title business object.
            if (e.Item is GridDataItem && e.Item.IsInEditMode)
            {
                IBLOperations blJobTitle = SetupBLFactory.GetJobTitle();
                IEnvelope result = new Envelope();
                DataSet dsJobTitle = (DataSet)blJobTitle.GetAll(RecordStatus.All).GetMaster();
                if (dsJobTitle.Tables[0].Rows.Count > 0)
                {
                    if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                        dsJobTitle.Tables[0].Columns.Add("Desc", typeof(string), "'('+JBT_CODE+')' + ' ' + JBT_TITLE");
                    else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                        dsJobTitle.Tables[0].Columns.Add("Desc", typeof(string), "JBT_TITLE + ' ' + '('+JBT_CODE+')'");

                    DataView dvJobTitle = new DataView();
                    dvJobTitle.Table = dsJobTitle.Tables[0];
                    if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                        dvJobTitle.Sort = "JBT_CODE";
                    else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                        dvJobTitle.Sort = "JBT_TITLE";
                }

                if (dsJobTitle.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem item1 = new RadComboBoxItem();
                    item1.Value = "0";
                    item1.Text = "Please Select";

                    GridDataItem dataItem = (GridDataItem)e.Item;
                    RadComboBox combo = (RadComboBox)((GridEditableItem)dataItem)["JBT_TITLE"].FindControl("ddlJBTEdit");
                    if (combo != null)
                    {
                        combo.Items.Add(item1);
                        foreach (DataRow row in dsJobTitle.Tables[0].Rows)
                        {
                            RadComboBoxItem item = new RadComboBoxItem();
                            item.Value = row["JBT_ID"].ToString() + ',' + row["JBT_TITLE"].ToString();
                            item.Text = row["Desc"].ToString();
                            combo.Items.Add(item);
                        }

                        // JBT_ID must also be a grid data key, or this lookup returns null and
                        // ToString throws.
                        string ID = ((Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["JBT_ID"].ToString();

                        // Preselection works as for functional areas: the first item whose id part
                        // matches is selected, and the placeholder is never chosen.
                        foreach (RadComboBoxItem itemSelected in combo.Items)
                        {
                            if (itemSelected.Value == "0")
                                continue;

                            if (itemSelected.Value.Split(',')[0].Equals(ID))
                            {
                                itemSelected.Selected = true;
                                break;
                            }
                        }
                    }
                }
            }

            // The footer job title combo receives the full list with the placeholder first and
            // nothing preselected.
            if (e.Item is GridFooterItem && !e.Item.IsInEditMode)
            {
                IBLOperations blJobTitle = SetupBLFactory.GetJobTitle();
                IEnvelope result = new Envelope();
                DataSet dsJobTitle = (DataSet)blJobTitle.GetAll(RecordStatus.All).GetMaster();
                if (dsJobTitle.Tables[0].Rows.Count > 0)
                {
                    if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                        dsJobTitle.Tables[0].Columns.Add("Desc", typeof(string), "'('+JBT_CODE+')' + ' ' + JBT_TITLE");
                    else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                        dsJobTitle.Tables[0].Columns.Add("Desc", typeof(string), "JBT_TITLE + ' ' + '('+JBT_CODE+')'");

                    DataView dvJobTitle = new DataView();
                    dvJobTitle.Table = dsJobTitle.Tables[0];
                    if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                        dvJobTitle.Sort = "JBT_CODE";
                    else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                        dvJobTitle.Sort = "JBT_TITLE";
                }

                if (dsJobTitle.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem item1 = new RadComboBoxItem();
                    item1.Value = "0";
                    item1.Text = "Please Select";

                    GridFooterItem anItem = (GridFooterItem)e.Item;
                    RadComboBox combo = (RadComboBox)anItem["JBT_TITLE"].FindControl("ddlJBTAdd");
                    if (combo != null)
                    {
                        combo.Items.Add(item1);
                        foreach (DataRow row in dsJobTitle.Tables[0].Rows)
                        {
                            RadComboBoxItem item = new RadComboBoxItem();
                            item.Value = row["JBT_ID"].ToString() + ',' + row["JBT_TITLE"].ToString();
                            item.Text = row["Desc"].ToString();
                            combo.Items.Add(item);
                        }
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// Handles only the footer's AddNew command; other command names do nothing. For a stored
        /// employee it validates the input, appends a row to dtExperience through
        /// BindAddExpreienceGrid, then calls InsertExperience. For a new employee it validates and
        /// appends to dtExperience only.
        /// </summary>
        protected void gvExperience_ItemCommand(object source, GridCommandEventArgs e)
        {
            #region Old Code
            if (!IsNew)
            {
                if (e.CommandName.Equals("AddNew"))
                {
                    try
                    {
                        GridFooterItem footerItem = (GridFooterItem)e.Item;
                        RadComboBox comboFNA = (RadComboBox)footerItem["FNA_TITLE"].FindControl("ddlFNAAdd");
                        RadComboBox comboJBT = (RadComboBox)footerItem["JBT_TITLE"].FindControl("ddlJBTAdd");
                        RadDatePicker dateFrom = (RadDatePicker)footerItem["STDATE"].FindControl("rdpFromDateAdd");
                        RadDatePicker dateTo = (RadDatePicker)footerItem["ENDATE"].FindControl("rdpToDateAdd");
                        TextBox txtEmployer = (TextBox)footerItem["EMPLOYER"].FindControl("txtEmployerAdd");
                        TextBox txtPastExperience = (TextBox)footerItem["EEX_PAST_EXP"].FindControl("txtExperienceAdd");

                        IBLEmployee blEmployee = SetupBLFactory.GetEmployee();
                        EmployeeExperienceSchema orgReporting = new EmployeeExperienceSchema();
                        IEnvelope result = new Envelope();
                        int retVal = 0;

                        orgReporting.EmployeeID = lblEmpID.Text;
                        // The next sequence number is requested before any validation, so it is
                        // fetched even when a later check throws.
                        orgReporting.SequenceNumber = blEmployee.GetNextEmployeeExperienceId(lblEmpID.Text);

                        // Unlike the update path, here both combos, the employer and both dates
                        // are required. Leaving a combo on its placeholder throws with the
                        // matching message.
                        if (comboFNA.SelectedIndex > 0)
                            orgReporting.FunctionalAreaId = comboFNA.SelectedValue.Split(',')[0].ToString();
                        else
                            throw new Exception("Please Select Functional Area");

                        if (comboJBT.SelectedIndex > 0)
                            orgReporting.JobTitleId = comboJBT.SelectedValue.Split(',')[0].ToString();
                        else
                            throw new Exception("Please Select Job Title");

                        if (txtEmployer.Text != string.Empty)
                            orgReporting.Employer = txtEmployer.Text;
                        else
                            throw new Exception("Please Enter Employer");

                        // Only HasValue is tested here, not the 1/1/0001 sentinel used in the
                        // update path.
                        if (dateFrom.SelectedDate.HasValue)
                            orgReporting.FromDate = (DateTime)dateFrom.SelectedDate;
                        else
                            throw new Exception("Please Select From Date");

                        if (dateTo.SelectedDate.HasValue)
                            orgReporting.ToDate = (DateTime)dateTo.SelectedDate;
                        else
                            throw new Exception("Please Select To Date");

                        if (txtPastExperience.Text != string.Empty)
                            orgReporting.PastExperience = txtPastExperience.Text;

                        // BindAddExpreienceGrid reads the same footer controls, repeats the
                        // checks, fetches its own next sequence number and appends the row to
                        // dtExperience before the insert runs. The appended row stays in the table
                        // whatever InsertExperience returns.
                        BindAddExpreienceGrid(footerItem, e);
                        result.SetMaster(orgReporting);
                        retVal = blEmployee.InsertExperience(result);
                        // Only 1 counts as success. DataBind then draws from dtExperience, which
                        // BindAddExpreienceGrid set as the DataSource.
                        if (retVal == 1)
                        {
                            gvExperience.DataBind();

                            Utilities.SetMessage(lblMsg, "Record Saved Successfully", MessageType.Success);
                            gvExperience.Controls.Add(lblMsg);
                        }
                    }
                    catch (Exception ex)
                    {
                        Utilities.SetMessage(lblMsg, ex.Message, MessageType.Error);
                        gvExperience.Controls.Add(lblMsg);
                        // Canceling stops the grid's default handling of the command after an
                        // error.
                        e.Canceled = true;
                    }
                }
            }
            #endregion
            else
            {
                #region New Code
                if (e.CommandName.Equals("AddNew"))
                {
                    try
                    {
                        GridFooterItem footerItem = (GridFooterItem)e.Item;
                        RadComboBox comboFNA = (RadComboBox)footerItem["FNA_TITLE"].FindControl("ddlFNAAdd");
                        RadComboBox comboJBT = (RadComboBox)footerItem["JBT_TITLE"].FindControl("ddlJBTAdd");
                        RadDatePicker dateFrom = (RadDatePicker)footerItem["STDATE"].FindControl("rdpFromDateAdd");
                        RadDatePicker dateTo = (RadDatePicker)footerItem["ENDATE"].FindControl("rdpToDateAdd");
                        TextBox txtEmployer = (TextBox)footerItem["EMPLOYER"].FindControl("txtEmployerAdd");
                        TextBox txtPastExperience = (TextBox)footerItem["EEX_PAST_EXP"].FindControl("txtExperienceAdd");

                        // NewRow gives a detached row with the table's columns, and nothing
                        // reaches dtExperience until Rows.Add. A failed check therefore leaves the
                        // table unchanged, unlike the in-place edit path.
                        DataRow dr = dtExperience.NewRow();
                        dr["SID"] = string.Empty;
                        dr["EID"] = 0;

                        if (comboFNA.SelectedIndex > 0)
                            dr["FNA_ID"] = comboFNA.SelectedValue.Split(',')[0];
                        else
                            throw new Exception("Please Select Functional Area");

                        // The display text, not the bare title, is stored as FNA_TITLE, matching
                        // what the edit path writes.
                        dr["FNA_TITLE"] = comboFNA.SelectedItem.Text;

                        if (comboJBT.SelectedIndex > 0)
                            dr["JBT_ID"] = comboJBT.SelectedValue.Split(',')[0];
                        else
                            throw new Exception("Please Select Job Title");

                        dr["JBT_TITLE"] = comboJBT.SelectedItem.Text;

                        if (txtEmployer.Text != "")
                            dr["EMPLOYER"] = txtEmployer.Text;
                        else
                            throw new Exception("Please Enter Employer");

                        if (dateFrom.SelectedDate.HasValue)
                            dr["STDATE"] = dateFrom.SelectedDate;
                        else
                            throw new Exception("Please Select From Date");

                        if (dateTo.SelectedDate.HasValue)
                            dr["ENDATE"] = dateTo.SelectedDate;
                        else
                            throw new Exception("Please Select To Date");

                        if (txtPastExperience.Text != "")
                            dr["EEX_PAST_EXP"] = txtPastExperience.Text;

                        // The row joins the table only after every required field has passed; the
                        // rebind then shows it as the last grid row.
                        dtExperience.Rows.Add(dr);

                        gvExperience.DataSource = dtExperience;
                        gvExperience.DataBind();

                        Utilities.SetMessage(lblMsg, "Record Added Successfully", MessageType.Success);
                        gvExperience.Controls.Add(lblMsg);
                    }
                    catch (Exception ex)
                    {
                        Utilities.SetMessage(lblMsg, ex.Message, MessageType.Error);
                        gvExperience.Controls.Add(lblMsg);
                    }
                }
                #endregion
            }
        }

        /// <summary>
        /// Loads the experience list for the employee ID shown in lblEmpID by passing it to
        /// ExperienceEmployee.
        /// </summary>
        private void FillExperienceGrid()
        {
            ExperienceEmployee(lblEmpID.Text);
        }
        /// <summary>
        /// Loads the employee's stored experience through the business layer and makes its first
        /// table the grid's DataSource. It does not call DataBind, so callers must bind afterwards.
        /// </summary>
        private void DirectExpreienceGrid()
        {
            IBLEmployee blEmployee = SetupBLFactory.GetEmployee();
            IEnvelope result = new Envelope();
            DataSet dsDegree = (DataSet)blEmployee.GetExperienceByEmployeeId(lblEmpID.Text).GetMaster();
            gvExperience.DataSource = dsDegree.Tables[0];
        }

        /// <summary>
        /// Builds a dtExperience row from the footer's add controls and makes dtExperience the
        /// grid's DataSource without binding. The gridFooterItem argument is replaced by e.Item
        /// right away, so the footer always comes from the event. Failed checks throw for the
        /// caller's catch to report.
        /// </summary>
        private void BindAddExpreienceGrid(GridFooterItem gridFooterItem, GridCommandEventArgs e)
        {
            gridFooterItem = (GridFooterItem)e.Item;
            RadComboBox comboFNA = (RadComboBox)gridFooterItem["FNA_TITLE"].FindControl("ddlFNAAdd");
            RadComboBox comboJBT = (RadComboBox)gridFooterItem["JBT_TITLE"].FindControl("ddlJBTAdd");
            RadDatePicker dateFrom = (RadDatePicker)gridFooterItem["STDATE"].FindControl("rdpFromDateAdd");
            RadDatePicker dateTo = (RadDatePicker)gridFooterItem["ENDATE"].FindControl("rdpToDateAdd");
            TextBox txtEmployer = (TextBox)gridFooterItem["EMPLOYER"].FindControl("txtEmployerAdd");
            IBLEmployee blEmployee = SetupBLFactory.GetEmployee();

            DataRow dr = dtExperience.NewRow();
            dr["SID"] = string.Empty;
            // Unlike the other paths, which write 0, EID here gets the next sequence number from
            // the business layer.
            dr["EID"] = blEmployee.GetNextEmployeeExperienceId(lblEmpID.Text);

            if (comboFNA.SelectedIndex > 0)
                dr["FNA_ID"] = comboFNA.SelectedValue.Split(',')[0];
            else
                throw new Exception("Please Select Functional Area");

            dr["FNA_TITLE"] = comboFNA.SelectedItem.Text;

            if (comboJBT.SelectedIndex > 0)
                dr["JBT_ID"] = comboJBT.SelectedValue.Split(',')[0];
            else
                throw new Exception("Please Select Job Title");

            dr["JBT_TITLE"] = comboJBT.SelectedItem.Text;

            if (txtEmployer.Text != "")
                dr["EMPLOYER"] = txtEmployer.Text;
            else
                throw new Exception("Please Enter Major Employer");

            // Here the date is compared only with the 1/1/0001 sentinel; there is no HasValue
            // test.
            if (dateFrom.SelectedDate != Convert.ToDateTime("1/1/0001 12:00:00 AM"))
                dr["STDATE"] = dateFrom.SelectedDate;
            else
                throw new Exception("Please Select From Date");

            if (dateTo.SelectedDate != Convert.ToDateTime("1/1/0001 12:00:00 AM"))
                dr["ENDATE"] = dateTo.SelectedDate;
            else
                throw new Exception("Please Select To Date");

            // The row is appended and the table is set as DataSource; the caller decides whether
            // to DataBind.
            dtExperience.Rows.Add(dr);

            gvExperience.DataSource = dtExperience;
        }
        #endregion
    }
}
