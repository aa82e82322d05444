/*
 * Handles the work-experience grid on the contract page, with two paths chosen by IsNew. When
 * IsNew is false, edits and adds are saved through the employee business object (EditExperience,
 * InsertExperience), and after an edit the grid is refilled from stored data. When IsNew is true,
 * every change stays in the shared dtExperience DataTable, which NeedDataSource hands back to the
 * grid on each rebind. ItemDataBound fills the functional-area and job-title combo boxes in edit
 * rows and in the footer, storing "id,title" as each item value, which the update and add handlers
 * split to get the id. Input checks throw exceptions whose message is shown through lblMsg inside
 * the grid.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Telerik.Web.UI;
using System.Data;

using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.TND.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.TND.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class Contract : BaseClass
    {
        #region "Experience"

        /// <summary>
        /// Saves an edited grid row. Both branches find the edit controls in the row's template
        /// cells by control ID. In both branches an error is shown in lblMsg and the edit is
        /// cancelled, so the row stays open for correction.
        /// </summary>
        protected void gvExperience_UpdateCommand(object source, GridCommandEventArgs e)
        {
            if (!IsNew)
            {
                GridEditableItem item = e.Item as GridEditableItem;
                // EID is the row's data key and holds the experience sequence number. It is parsed
                // as Int32 inside the try below, so a non-numeric key ends in the catch.
                String ID = ((Hashtable)item.OwnerTableView.DataKeyValues[item.ItemIndex])["EID"].ToString();
                RadComboBox ddlFNA = (RadComboBox)item["FNA_TITLE"].FindControl("ddlFNAEdit");
                RadComboBox ddlJBT = (RadComboBox)item["JBT_TITLE"].FindControl("ddlJBTEdit");
                RadDatePicker rdpStDate = (RadDatePicker)item["STDATE"].FindControl("rdpFromDateEdit");
                RadDatePicker rdpEnDate = (RadDatePicker)item["ENDATE"].FindControl("rdpToDateEdit");
                TextBox txtEmployer = (TextBox)item["EMPLOYER"].FindControl("txtEmployerEdit");
                try
                {
                    IBLEmployee objIBLEmployee;
                    objIBLEmployee = SetupBLFactory.GetEmployee();
                    EmployeeExperienceSchema objEmployeeExperienceSchema = new EmployeeExperienceSchema();
                    IEnvelope objEnvelope = new Envelope();
                    Int32 intAffectedRows = 0;

                    objEmployeeExperienceSchema.EmployeeID = lblEmpID.Text;
                    objEmployeeExperienceSchema.SequenceNumber = Int32.Parse(ID);
                    objEmployeeExperienceSchema.Employer = txtEmployer.Text;
                    // Unlike the add path, an unselected combo (index 0 is the Please Select
                    // placeholder) is not an error here; the id is just left unset on the schema.
                    // Split(',')[0] keeps the id part of the value built in ItemDataBound, so
                    // "12,Finance" gives "12".
                    if(ddlFNA.SelectedIndex>0)
                        objEmployeeExperienceSchema.FunctionalAreaId = ddlFNA.SelectedValue.Split(',')[0].ToString();
                    if(ddlJBT.SelectedIndex > 0)
                        objEmployeeExperienceSchema.JobTitleId = ddlJBT.SelectedValue.Split(',')[0].ToString();
                    // SelectedDate is nullable, so reading .Value when no date is picked throws
                    // InvalidOperationException, which the catch turns into an error message.
                    objEmployeeExperienceSchema.FromDate = rdpStDate.SelectedDate.Value;
                    objEmployeeExperienceSchema.ToDate = rdpEnDate.SelectedDate.Value;
                    objEnvelope.SetMaster(objEmployeeExperienceSchema);
                    // EditExperience returns the affected row count, and only exactly one counts
                    // as success. Any other count leaves the grid as it is, shows no message and
                    // does not cancel the edit.
                    intAffectedRows = objIBLEmployee.EditExperience(objEnvelope);
                    if (intAffectedRows == 1)
                    {
                        // The grid source is switched to fresh rows from the database before
                        // binding, so after a saved edit the grid shows stored data rather than
                        // dtExperience.
                        this.DirectExpreienceGrid();
                        gvExperience.DataBind();
                        this.BindUpdateExpreienceGrid(item, e);
                        Utilities.SetMessage(lblMsg, "Record Updated Successfully", MessageType.Success);
                        gvExperience.Controls.Add(lblMsg);
                    }
                }
                catch (Exception ex)
                {
                    // Setting e.Canceled keeps the row in edit mode with the user's input.
                    Utilities.SetMessage(lblMsg, ex.Message, MessageType.Error);
                    gvExperience.Controls.Add(lblMsg);
                    e.Canceled = true;
                }
            }
            else
            {
                // New-record path: the edit is applied only to the in-memory dtExperience table.
                // Nothing is written to the database here.
                GridEditableItem item = e.Item as GridEditableItem;
                String ID = ((Hashtable)item.OwnerTableView.DataKeyValues[item.ItemIndex])["EID"].ToString();
                RadComboBox ddlFNA = (RadComboBox)item["FNA_TITLE"].FindControl("ddlFNAEdit");
                RadComboBox ddlJBT = (RadComboBox)item["JBT_TITLE"].FindControl("ddlJBTEdit");
                RadDatePicker rdpStDate = (RadDatePicker)item["STDATE"].FindControl("rdpFromDateEdit");
                RadDatePicker rdpEnDate = (RadDatePicker)item["ENDATE"].FindControl("rdpToDateEdit");
                TextBox txtEmployer = (TextBox)item["EMPLOYER"].FindControl("txtEmployerEdit");
                try
                {
                    // The grid item index is used as the row position in dtExperience, so this
                    // depends on the grid listing the table rows in their stored order.
                    DataRow dr = dtExperience.Rows[item.ItemIndex];
                    // SID is cleared and EID set to 0, the same values a row added in this mode
                    // gets.
                    dr["SID"] = String.Empty;
                    dr["EID"] = 0;
                    if (ddlFNA.SelectedIndex > 0)
                        dr["FNA_ID"] = ddlFNA.SelectedValue.Split(',')[0];
                    else
                        throw new Exception("Please Select Functional Area");
                    // SelectedItem.Text is the display text built from the Desc column, such as
                    // "(F01) Finance" under sort order 1. The title column therefore holds that
                    // combined text, not the bare title.
                    dr["FNA_TITLE"] = ddlFNA.SelectedItem.Text;
                    if(ddlJBT.SelectedIndex > 0)
                        dr["JBT_ID"] = ddlJBT.SelectedValue.Split(',')[0];
                    else
                        throw new Exception("Please Select Job Title");
                    dr["JBT_TITLE"] = ddlJBT.SelectedItem.Text;
                    if (txtEmployer.Text != "")
                        dr["EMPLOYER"] = txtEmployer.Text;
                    else
                        throw new Exception("Please Enter Major Employer");
                    // Rejects a date equal to DateTime.MinValue, which the string literal parses
                    // to.
                    if (rdpStDate.SelectedDate != System.Convert.ToDateTime("1/1/0001 12:00:00 AM"))
                        dr["STDATE"] = rdpStDate.SelectedDate;
                    else
                        throw new Exception("Please Select From Date");
                    if (rdpEnDate.SelectedDate != System.Convert.ToDateTime("1/1/0001 12:00:00 AM"))
                        dr["ENDATE"] = rdpEnDate.SelectedDate;
                    else
                        throw new Exception("Please Select To Date");

                    // Rebinding from dtExperience shows the changed row. In this mode the update
                    // counts as done once the in-memory row holds the new values.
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
            }
        }

        /// <summary>
        /// Supplies dtExperience whenever the grid asks for data without an explicit source. The
        /// rows are whatever the table currently holds, not a fresh database read.
        /// </summary>
        protected void gvExperience_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            gvExperience.DataSource = dtExperience;
        }

        /// <summary>
        /// Fills the two combo boxes in an edit row or in the footer. Each section loads active
        /// records through the setup business layer, adds a computed Desc column, sorts a DataView
        /// by _ddlSortOrder and puts a Please Select item with value 0 ahead of the records. If a
        /// lookup returns no rows, that combo is left empty, without even the placeholder.
        /// </summary>
        protected void gvExperience_ItemDataBound(object sender, GridItemEventArgs e)
        {
            if (e.Item is GridDataItem && e.Item.IsInEditMode)
            {
                #region Functional Area
                IBLOperations objIBLOperations = SetupBLFactory.GetFunctionalArea();
                IEnvelope objencResource = new Envelope();

                DataSet objResultset = (DataSet)objIBLOperations.GetAll(RecordStatus.Active).GetMaster();

                if (objResultset.Tables[0].Rows.Count > 0)
                {
                    // Desc is a DataColumn expression: sort order 1 or 2 shows "(code) title", and
                    // 3 or 4 shows "title (code)". The sort below pairs with it: 1 and 4 sort by
                    // code, 2 and 3 by title. With order 4, codes F02 Audit and F01 Sales list as
                    // "Sales (F01)" then "Audit (F02)".
                    if (this._ddlSortOrder == "1" || this._ddlSortOrder == "2")
                        objResultset.Tables[0].Columns.Add("Desc", typeof(string), "'('+FNA_CODE+')' + ' ' + FNA_TITLE");
                    else if (this._ddlSortOrder == "3" || this._ddlSortOrder == "4")
                        objResultset.Tables[0].Columns.Add("Desc", typeof(string), "FNA_TITLE + ' ' + '('+FNA_CODE+')'");

                    DataView dv = new DataView();
                    dv.Table = objResultset.Tables[0];

                    if (this._ddlSortOrder == "1" || this._ddlSortOrder == "4")
                        dv.Sort = "FNA_CODE";
                    else if (this._ddlSortOrder == "2" || this._ddlSortOrder == "3")
                        dv.Sort = "FNA_TITLE";

                    RadComboBoxItem item = new RadComboBoxItem();
                    item.Value = "0";
                    item.Text = "Please Select";

                    GridDataItem cmditem = (GridDataItem)e.Item;
                    RadComboBox ddlfna = (RadComboBox)((GridEditableItem)cmditem)["FNA_TITLE"].FindControl("ddlFNAEdit");
                    if (ddlfna != null)
                    {
                        ddlfna.Items.Add(item);
                        foreach (DataRowView dr in dv)
                        {
                            RadComboBoxItem item2 = new RadComboBoxItem();
                            // The value packs id and title as "id,title". The handlers keep only
                            // the part before the first comma, so a comma inside a title does not
                            // change the id read back.
                            item2.Value = dr["FNA_ID"].ToString() + "," + dr["FNA_TITLE"].ToString();
                            item2.Text = dr["Desc"].ToString();
                            ddlfna.Items.Add(item2);
                        }
                        // Reads the row's stored FNA_ID from the grid's data keys. If FNA_ID is
                        // not a key, the Hashtable lookup gives null and ToString throws. The loop
                        // selects the first item whose id part matches and then stops.
                        String strCDI = ((Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["FNA_ID"].ToString();
                        foreach (RadComboBoxItem myItem in ddlfna.Items)
                        {
                            // The empty branch skips the placeholder, so it is never matched
                            // against the stored id. If no item matches, nothing is marked
                            // selected here.
                            if (myItem.Value == "0") { }
                            else if (myItem.Value.Split(',')[0].Equals(strCDI))
                            {
                                myItem.Selected = true;
                                break;
                            }
                        }
                    }
                }
                #endregion Functional Area

                #region Job Title
                // Same steps as the functional area section, using the JBT columns and ddlJBTEdit.
                // Its value again has the "id,title" form that the handlers split.
                objIBLOperations = SetupBLFactory.GetJobTitle();
                objencResource = new Envelope();

                objResultset = (DataSet)objIBLOperations.GetAll(RecordStatus.Active).GetMaster();
                if (objResultset.Tables[0].Rows.Count > 0)
                {
                    if (this._ddlSortOrder == "1" || this._ddlSortOrder == "2")
                        objResultset.Tables[0].Columns.Add("Desc", typeof(string), "'('+JBT_CODE+')' + ' ' + JBT_TITLE");
                    else if (this._ddlSortOrder == "3" || this._ddlSortOrder == "4")
                        objResultset.Tables[0].Columns.Add("Desc", typeof(string), "JBT_TITLE + ' ' + '('+JBT_CODE+')'");

                    DataView dv = new DataView();
                    dv.Table = objResultset.Tables[0];

                    if (this._ddlSortOrder == "1" || this._ddlSortOrder == "4")
                        dv.Sort = "JBT_CODE";
                    else if (this._ddlSortOrder == "2" || this._ddlSortOrder == "3")
                        dv.Sort = "JBT_TITLE";

                    RadComboBoxItem item = new RadComboBoxItem();
                    item.Value = "0";
                    item.Text = "Please Select";

                    GridDataItem cmditem = (GridDataItem)e.Item;
                    RadComboBox ddlJbt = (RadComboBox)((GridEditableItem)cmditem)["JBT_TITLE"].FindControl("ddlJBTEdit");
                    if (ddlJbt != null)
                    {
                        ddlJbt.Items.Add(item);
                        foreach (DataRowView dr in dv)
                        {
                            RadComboBoxItem item2 = new RadComboBoxItem();
                            item2.Value = dr["JBT_ID"].ToString() + "," + dr["JBT_TITLE"].ToString();
                            item2.Text = dr["Desc"].ToString();
                            ddlJbt.Items.Add(item2);
                        }
                        String strJBT = ((Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["JBT_ID"].ToString();
                        foreach (RadComboBoxItem myItem in ddlJbt.Items)
                        {
                            if (myItem.Value == "0") { }
                            else if (myItem.Value.Split(',')[0].Equals(strJBT))
                            {
                                myItem.Selected = true;
                                break;
                            }
                        }
                    }
                }
                #endregion Job Title
            }  
            // Footer row: ddlFNAAdd and ddlJBTAdd get the same sorted lists but no preselection,
            // because a new row has no stored ids to match.
            if(e.Item is GridFooterItem && !e.Item.IsInEditMode)
            {
                #region Functional Area
                IBLOperations objIBLOperations = SetupBLFactory.GetFunctionalArea();
                IEnvelope objencResource = new Envelope();

                DataSet objResultset = (DataSet)objIBLOperations.GetAll(RecordStatus.Active).GetMaster();

                if (objResultset.Tables[0].Rows.Count > 0)
                {
                    if (this._ddlSortOrder == "1" || this._ddlSortOrder == "2")
                        objResultset.Tables[0].Columns.Add("Desc", typeof(string), "'('+FNA_CODE+')' + ' ' + FNA_TITLE");
                    else if (this._ddlSortOrder == "3" || this._ddlSortOrder == "4")
                        objResultset.Tables[0].Columns.Add("Desc", typeof(string), "FNA_TITLE + ' ' + '('+FNA_CODE+')'");

                    DataView dv = new DataView();
                    dv.Table = objResultset.Tables[0];

                    if (this._ddlSortOrder == "1" || this._ddlSortOrder == "4")
                        dv.Sort = "FNA_CODE";
                    else if (this._ddlSortOrder == "2" || this._ddlSortOrder == "3")
                        dv.Sort = "FNA_TITLE";

                    RadComboBoxItem item = new RadComboBoxItem();
                    item.Value = "0";
                    item.Text = "Please Select";

                    GridFooterItem footeritem = (GridFooterItem)e.Item;
                    // A null result from FindControl just skips filling. The lookup query has
                    // already run at that point.
                    RadComboBox ddlfna = (RadComboBox)footeritem["FNA_TITLE"].FindControl("ddlFNAAdd");
                    if (ddlfna != null)
                    {
                        ddlfna.Items.Add(item);
                        foreach (DataRowView dr in dv)
                        {
                            RadComboBoxItem item2 = new RadComboBoxItem();
                            item2.Value = dr["FNA_ID"].ToString() + "," + dr["FNA_TITLE"].ToString();
                            item2.Text = dr["Desc"].ToString();
                            ddlfna.Items.Add(item2);
                        }
                    }
                }
                #endregion Functional Area

                #region Job Title
                objIBLOperations = SetupBLFactory.GetJobTitle();
                objencResource = new Envelope();

                objResultset = (DataSet)objIBLOperations.GetAll(RecordStatus.Active).GetMaster();
                if (objResultset.Tables[0].Rows.Count > 0)
                {
                    if (this._ddlSortOrder == "1" || this._ddlSortOrder == "2")
                        objResultset.Tables[0].Columns.Add("Desc", typeof(string), "'('+JBT_CODE+')' + ' ' + JBT_TITLE");
                    else if (this._ddlSortOrder == "3" || this._ddlSortOrder == "4")
                        objResultset.Tables[0].Columns.Add("Desc", typeof(string), "JBT_TITLE + ' ' + '('+JBT_CODE+')'");

                    DataView dv = new DataView();
                    dv.Table = objResultset.Tables[0];

                    if (this._ddlSortOrder == "1" || this._ddlSortOrder == "4")
                        dv.Sort = "JBT_CODE";
                    else if (this._ddlSortOrder == "2" || this._ddlSortOrder == "3")
                        dv.Sort = "JBT_TITLE";

                    RadComboBoxItem item = new RadComboBoxItem();
                    item.Value = "0";
                    item.Text = "Please Select";

                    GridFooterItem footeritem = (GridFooterItem)e.Item;
                    RadComboBox ddlJbt = (RadComboBox)footeritem["JBT_TITLE"].FindControl("ddlJBTAdd");
                    if (ddlJbt != null)
                    {
                        ddlJbt.Items.Add(item);
                        foreach (DataRowView dr in dv)
                        {
                            RadComboBoxItem item2 = new RadComboBoxItem();
                            item2.Value = dr["JBT_ID"].ToString() + "," + dr["JBT_TITLE"].ToString();
                            item2.Text = dr["Desc"].ToString();
                            ddlJbt.Items.Add(item2);
                        }
                    }
                }
                #endregion Job Title
            }
        }

        /// <summary>
        /// Handles only the AddNew command; any other command name falls through with no effect.
        /// e.Item is cast to GridFooterItem, so the command is expected to come from the footer
        /// row.
        /// </summary>
        protected void gvExperience_ItemCommand(object source, GridCommandEventArgs e)
        {
            if (!IsNew)
            {
                if (e.CommandName.Equals("AddNew"))
                {
                    try
                    {
                        GridFooterItem gf = (GridFooterItem)e.Item;
                        RadComboBox ddlFNA = (RadComboBox)gf["FNA_TITLE"].FindControl("ddlFNAAdd");
                        RadComboBox ddlJBT = (RadComboBox)gf["JBT_TITLE"].FindControl("ddlJBTAdd");
                        RadDatePicker rdpStDate = (RadDatePicker)gf["STDATE"].FindControl("rdpFromDateAdd");
                        RadDatePicker rdpEnDate = (RadDatePicker)gf["ENDATE"].FindControl("rdpToDateAdd");
                        TextBox txtEmployer = (TextBox)gf["EMPLOYER"].FindControl("txtEmployerAdd");
                        IBLEmployee objIBLEmployee;
                        objIBLEmployee = SetupBLFactory.GetEmployee();
                        EmployeeExperienceSchema objEmployeeExperienceSchema = new EmployeeExperienceSchema();
                        IEnvelope objEnvelope = new Envelope();
                        Int32 intAffectedRows = 0;

                        objEmployeeExperienceSchema.EmployeeID = lblEmpID.Text;
                        // The sequence number for the insert comes from the business layer here.
                        // BindAddExpreienceGrid fetches its own value for the grid row's EID.
                        objEmployeeExperienceSchema.SequenceNumber = objIBLEmployee.GetNextEmployeeExperienceId(lblEmpID.Text);
                        if (ddlFNA.SelectedIndex > 0)
                            objEmployeeExperienceSchema.FunctionalAreaId = ddlFNA.SelectedValue.Split(',')[0].ToString();
                        else
                            throw new Exception("Please Select Functional Area");
                        if (ddlJBT.SelectedIndex > 0)
                            objEmployeeExperienceSchema.JobTitleId = ddlJBT.SelectedValue.Split(',')[0].ToString();
                        else
                            throw new Exception("Please Select Job Title");
                        // The order of these checks decides which message the user sees first:
                        // functional area, job title, employer, from date, to date.
                        if (txtEmployer.Text != String.Empty)
                            objEmployeeExperienceSchema.Employer = txtEmployer.Text;
                        else
                            throw new Exception("Please Enter Employer");
                        if (rdpStDate.SelectedDate.HasValue)
                            objEmployeeExperienceSchema.FromDate = rdpStDate.SelectedDate.Value;
                        else
                            throw new Exception("Please Select From Date");
                        if (rdpEnDate.SelectedDate.HasValue)
                            objEmployeeExperienceSchema.ToDate = rdpEnDate.SelectedDate.Value;
                        else
                            throw new Exception("Please Select To Date");

                        // The grid row is added to dtExperience before the insert so that it can
                        // be taken out again. BindAddExpreienceGrid repeats the input checks and
                        // throws before adding anything if one fails.
                        this.BindAddExpreienceGrid(gf, e);
                        // Rows.Add appends, so the last row is the one just added.
                        DataRow drAdded = dtExperience.Rows[dtExperience.Rows.Count - 1];
                        objEnvelope.SetMaster(objEmployeeExperienceSchema);
                        // The finally block runs both when the insert throws and when it returns a
                        // count other than one. It removes the added row so dtExperience keeps
                        // only rows that were stored, while any exception still reaches the outer
                        // catch.
                        try
                        {
                            intAffectedRows = objIBLEmployee.InsertExperience(objEnvelope);
                        }
                        finally
                        {
                            if (intAffectedRows != 1)
                                dtExperience.Rows.Remove(drAdded);
                        }
                        // DataBind uses the dtExperience source set in BindAddExpreienceGrid,
                        // which now includes the saved row.
                        if (intAffectedRows == 1)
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
                        e.Canceled = true;
                    }
                }
            }
            else
            {
                // New-record path: the row is only appended to dtExperience with EID 0 and shown.
                // This catch shows the message but does not set e.Canceled.
                if (e.CommandName.Equals("AddNew"))
                {
                    try
                    {
                        GridFooterItem gf = (GridFooterItem)e.Item;
                        RadComboBox ddlFNA = (RadComboBox)gf["FNA_TITLE"].FindControl("ddlFNAAdd");
                        RadComboBox ddlJBT = (RadComboBox)gf["JBT_TITLE"].FindControl("ddlJBTAdd");
                        RadDatePicker rdpStDate = (RadDatePicker)gf["STDATE"].FindControl("rdpFromDateAdd");
                        RadDatePicker rdpEnDate = (RadDatePicker)gf["ENDATE"].FindControl("rdpToDateAdd");
                        TextBox txtEmployer = (TextBox)gf["EMPLOYER"].FindControl("txtEmployerAdd");

                        // NewRow creates a detached row with the table's columns. It joins the
                        // table only at Rows.Add after every check passes, so a failed check
                        // leaves dtExperience unchanged.
                        DataRow dr = dtExperience.NewRow();
                        dr["SID"] = String.Empty;
                        dr["EID"] = 0;
                        if (ddlFNA.SelectedIndex > 0)
                            dr["FNA_ID"] = ddlFNA.SelectedValue.Split(',')[0];
                        else
                            throw new Exception("Please Select Functional Area");
                        dr["FNA_TITLE"] = ddlFNA.SelectedItem.Text;
                        if (ddlJBT.SelectedIndex > 0)
                            dr["JBT_ID"] = ddlJBT.SelectedValue.Split(',')[0];
                        else
                            throw new Exception("Please Select Job Title");
                        dr["JBT_TITLE"] = ddlJBT.SelectedItem.Text;
                        if (txtEmployer.Text != "")
                            dr["EMPLOYER"] = txtEmployer.Text;
                        else
                            throw new Exception("Please Enter Employer");
                        if (rdpStDate.SelectedDate.HasValue)
                            dr["STDATE"] = rdpStDate.SelectedDate;
                        else
                            throw new Exception("Please Select From Date");
                        if (rdpEnDate.SelectedDate.HasValue)
                            dr["ENDATE"] = rdpEnDate.SelectedDate;
                        else
                            throw new Exception("Please Select To Date");

                        // Setting DataSource before DataBind makes the grid show the table with
                        // the new row at once.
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
            }
        }

        /// <summary>
        /// Loads experience rows for the grid by mode: the selected applicant value when IsNew,
        /// otherwise the employee id in lblEmpID.
        /// </summary>
        private void FillExperienceGrid()
        {
            if (IsNew)
            {
                this.CandidateExperience(rdc_Applicant.SelectedValue);
            }
            else
            {
                this.ExperienceEmployee(lblEmpID.Text);
            }
        }

        /// <summary>
        /// Points the grid at the employee's stored experience, the first table of the result set,
        /// without binding. The caller must call DataBind.
        /// </summary>
        private void DirectExpreienceGrid()
        {
            IBLEmployee objIBLEmployee = SetupBLFactory.GetEmployee();
            IEnvelope objEnvelope = new Envelope();
            DataSet objResultset = (DataSet)objIBLEmployee.GetExperienceByEmployeeId(lblEmpID.Text).GetMaster();
            gvExperience.DataSource = objResultset.Tables[0];
        }

        /// <summary>
        /// Builds a grid row from the footer inputs, appends it to dtExperience and sets the table
        /// as the grid source without binding. It throws with a user message on the first failed
        /// check, which leaves the table untouched.
        /// </summary>
        private void BindAddExpreienceGrid(GridFooterItem gridFooterItem, GridCommandEventArgs e)
        {
            // The footer is taken from e.Item, replacing the passed argument.
            gridFooterItem = (GridFooterItem)e.Item;
            RadComboBox ddlFNA = (RadComboBox)gridFooterItem["FNA_TITLE"].FindControl("ddlFNAAdd");
            RadComboBox ddlJBT = (RadComboBox)gridFooterItem["JBT_TITLE"].FindControl("ddlJBTAdd");
            RadDatePicker rdpStDate = (RadDatePicker)gridFooterItem["STDATE"].FindControl("rdpFromDateAdd");
            RadDatePicker rdpEnDate = (RadDatePicker)gridFooterItem["ENDATE"].FindControl("rdpToDateAdd");
            TextBox txtEmployer = (TextBox)gridFooterItem["EMPLOYER"].FindControl("txtEmployerAdd");
            IBLEmployee objIBLEmployee = SetupBLFactory.GetEmployee();
            DataRow dr = dtExperience.NewRow();
            dr["SID"] = String.Empty;
            // EID gets the next sequence id from the business layer, unlike the new-record paths,
            // which use 0.
            dr["EID"] = objIBLEmployee.GetNextEmployeeExperienceId(lblEmpID.Text);
            if (ddlFNA.SelectedIndex > 0)
                dr["FNA_ID"] = ddlFNA.SelectedValue.Split(',')[0];
            else
                throw new Exception("Please Select Functional Area");
            dr["FNA_TITLE"] = ddlFNA.SelectedItem.Text;
            if (ddlJBT.SelectedIndex > 0)
                dr["JBT_ID"] = ddlJBT.SelectedValue.Split(',')[0];
            else
                throw new Exception("Please Select Job Title");
            dr["JBT_TITLE"] = ddlJBT.SelectedItem.Text;
            if (txtEmployer.Text != "")
                dr["EMPLOYER"] = txtEmployer.Text;
            else
                throw new Exception("Please Enter Major Employer");
            // Rejects a date equal to DateTime.MinValue, as in the update handler.
            if (rdpStDate.SelectedDate != System.Convert.ToDateTime("1/1/0001 12:00:00 AM"))
                dr["STDATE"] = rdpStDate.SelectedDate;
            else
                throw new Exception("Please Select From Date");
            if (rdpEnDate.SelectedDate != System.Convert.ToDateTime("1/1/0001 12:00:00 AM"))
                dr["ENDATE"] = rdpEnDate.SelectedDate;
            else
                throw new Exception("Please Select To Date");

            // Adding the row last leaves the table unchanged when a check throws. ItemCommand
            // depends on this row being the table's last one so it can remove it if the insert
            // fails.
            dtExperience.Rows.Add(dr);
            gvExperience.DataSource = dtExperience;
        }

        #endregion
    }
}
