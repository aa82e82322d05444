/*
 * Populates the RadComboBox controls of a Telerik placement grid as each item binds. A data row
 * outside edit mode gets eight setup lists (location, department, section, shift, designation,
 * grade, employee type, salary group), each read with RecordStatus.Active, placed behind a "0"
 * placeholder and preselected from the row's DataKeyValues. Two reporting-staff lists are then
 * filled through the JD of the employee whose ID is in lblEmp_Id. The footer row gets the same
 * lists in its ddlAdd controls, unselected, plus a current-period list. Each block calls the
 * business layer itself, so DataKeyNames, the template control IDs and lblEmp_Id must be in place
 * before the grid binds.
 */
#region USING STATEMENTS
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.CORE;
#endregion

namespace TORSADEX.HR.HRIS.UX
{
    public partial class EmergencyContact : BaseClass
    {


        #region Event Handlers

        /// <summary>
        /// Fills the grid's combo boxes on each row bind. Data rows that are not in edit mode get
        /// their list plus the row's current value preselected. The footer row gets the same lists
        /// with nothing preselected, for entering a new record. Every list is fetched again for
        /// every row, so a page of N rows makes about N times the lookup calls.
        /// </summary>
        protected void Place_ItemDataBound(object sender, GridItemEventArgs e)
        {
            // A GridDataItem in edit mode is skipped here. Its combo boxes are not filled by this
            // handler.
            if (e.Item is GridDataItem && !e.Item.IsInEditMode)
            {

                // Only ACTIVE locations are listed. If a row's stored LOC_ID points to a location
                // that is no longer active, no item matches it and nothing ends up selected.
                var objEmp = (IBLOperations)SetupBLFactory.GetLocation();
                // GetAll returns an envelope whose master object is cast to a DataSet. Only
                // Tables[0] is read, here and in every lookup below, so the result must carry its
                // rows in the first table.
                var dsLocation = (DataSet)objEmp.GetAll(RecordStatus.Active).GetMaster();

                // When the lookup returns no rows, the combo box is left empty, without even the
                // "Please Select" entry. The same holds for every block below.
                if (dsLocation.Tables[0].Rows.Count > 0)
                {
                    // The placeholder is built before the control is looked up. If FindControl
                    // later returns null, this item is simply discarded and nothing else changes.
                    var ddlItem = new Telerik.Web.UI.RadComboBoxItem();
                    // Value "0" marks the placeholder entry. The selection loops below skip it by
                    // that value, so no real ID may be "0".
                    ddlItem.Value = "0";
                    ddlItem.Text = "Please Select";

                    // The cast cannot fail here, because the enclosing if has already tested that
                    // e.Item is a GridDataItem.
                    var item = (GridDataItem)e.Item;
                    
                    // The combo box is looked up by its ID inside the LOC_TITLE cell. If the
                    // template does not define it, FindControl returns null and the block is
                    // skipped.
                    var ddlEditLocation = (RadComboBox)item["LOC_TITLE"].FindControl("ddlEditLocation");

                    // Without this check a template that lacks the control would throw on
                    // Items.Add. With it, the location list is skipped and the other lists are
                    // still filled.
                    if (ddlEditLocation != null)
                    {

                        // Adding the placeholder first puts it at index 0. When no real item is
                        // later marked Selected, it is the entry the combo box shows.
                        ddlEditLocation.Items.Add(ddlItem);

                        // Items follow the row order the lookup returns. No sorting or
                        // de-duplication happens here, so a duplicate row yields a duplicate item.
                        foreach (DataRow row in dsLocation.Tables[0].Rows)
                        {
                            var ddlEditLocationItem = new Telerik.Web.UI.RadComboBoxItem();
                            // The item value is the ID as text and the item text is the title. The
                            // preselect below compares values only, so the ID column, not the
                            // title, decides which item is chosen.
                            ddlEditLocationItem.Value = row["LOC_ID"].ToString();
                            ddlEditLocationItem.Text = row["LOC_TITLE"].ToString();
                            ddlEditLocation.Items.Add(ddlEditLocationItem);
                        }

                        // The current value comes from the table view's DataKeyValues at this
                        // item's index. LOC_ID must be listed in DataKeyNames, or this indexer
                        // fails. A null key value throws on ToString.
                        var locid1 = (e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["LOC_ID"]).ToString();

                        // Example: with items "0", "5", "7", "9" and a key of "7", "0" is skipped,
                        // "5" fails the compare, "7" matches and is selected, and the loop stops
                        // before "9".
                        foreach (RadComboBoxItem rcbitem4 in ddlEditLocation.Items)
                        {
                            // Skipping "0" keeps the placeholder from being chosen when the key
                            // happens to be "0".
                            if (rcbitem4.Value == "0")
                            {
                                continue;
                            }


                            // Only the part before the first comma is compared. For example,
                            // "12,3" matches a key of "12". A plain ID such as "12" splits to
                            // itself. The comparison is an exact, case-sensitive string match, so
                            // "012" does not match "12".
                            if (rcbitem4.Value.Split(',')[0].Equals(locid1))
                            {
                                rcbitem4.Selected = true;
                                // Stopping at the first match means that if two rows share an ID,
                                // only the earlier one is selected.
                                break;
                            }
                        }
                    }
                }

                // Each lookup needs its own variable name, objEmp1 to objEmp9, because they all
                // share the scope of the outer if. The names ddlItem and item can repeat because
                // each sits inside its own inner block.
                var objEmp1 = (IBLOperations)SetupBLFactory.GetDepartment();
                // This fetch runs whether or not the location block found its control. The blocks
                // do not depend on one another.
                var dsDepartment = (DataSet)objEmp1.GetAll(RecordStatus.Active).GetMaster();

                // An empty department lookup leaves ddlEditDepartment untouched. FindControl is
                // not even called in that case.
                if (dsDepartment.Tables[0].Rows.Count > 0)
                {
                    var ddlItem = new Telerik.Web.UI.RadComboBoxItem();
                    ddlItem.Value = "0";
                    ddlItem.Text = "Please Select";

                    // The item is cast again inside each block because the earlier cast is scoped
                    // to the location block.
                    var item = (GridDataItem)e.Item;

                    // Each field follows the same steps as location: the placeholder first, then
                    // the active rows, then a preselect by the data key of the same name. Here the
                    // key is DPT_ID.
                    var ddlEditDepartment = (RadComboBox)item["DPT_TITLE"].FindControl("ddlEditDepartment");

                    // As with location, a missing ddlEditDepartment in the DPT_TITLE cell skips
                    // this block without an error.
                    if (ddlEditDepartment != null)
                    {

                        ddlEditDepartment.Items.Add(ddlItem);

                        // Values come from DPT_ID and text from DPT_TITLE, the same column pair
                        // the key lookup and the grid column use.
                        foreach (DataRow row in dsDepartment.Tables[0].Rows)
                        {
                            var ddlEditDepartmentItem = new Telerik.Web.UI.RadComboBoxItem();
                            ddlEditDepartmentItem.Value = row["DPT_ID"].ToString();
                            ddlEditDepartmentItem.Text = row["DPT_TITLE"].ToString();
                            ddlEditDepartment.Items.Add(ddlEditDepartmentItem);
                        }

                        // DPT_ID must also be in DataKeyNames for this lookup to succeed.
                        var deptid1 = (e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["DPT_ID"]).ToString();

                        // The walk includes the placeholder at index 0, which the next test passes
                        // over.
                        foreach (RadComboBoxItem rcbitem4 in ddlEditDepartment.Items)
                        {
                            if (rcbitem4.Value == "0")
                            {
                                continue;
                            }


                            // The department key is compared against the part of each value before
                            // its first comma, in the same way as the location list.
                            if (rcbitem4.Value.Split(',')[0].Equals(deptid1))
                            {
                                rcbitem4.Selected = true;
                                break;
                            }

                        }
                    }


                }
                // Sections are fetched on their own. Nothing here filters them by the department
                // chosen above, so every active section is offered.
                var objEmp2 = (IBLOperations)SetupBLFactory.GetSection();
                var dsSection = (DataSet)objEmp2.GetAll(RecordStatus.Active).GetMaster();

                // No active sections means ddlEditSection stays empty for this row.
                if (dsSection.Tables[0].Rows.Count > 0)
                {
                    var ddlItem = new Telerik.Web.UI.RadComboBoxItem();
                    ddlItem.Value = "0";
                    ddlItem.Text = "Please Select";

                    var item = (GridDataItem)e.Item;

                    // The control must sit in the SEC_TITLE cell's template under the ID
                    // ddlEditSection, or this block does nothing.
                    var ddlEditSection = (RadComboBox)item["SEC_TITLE"].FindControl("ddlEditSection");

                    if (ddlEditSection != null)
                    {

                        ddlEditSection.Items.Add(ddlItem);

                        // Each active section becomes one item, with SEC_ID as its value and
                        // SEC_TITLE as its text.
                        foreach (DataRow row in dsSection.Tables[0].Rows)
                        {
                            var ddlEditSectionItem = new Telerik.Web.UI.RadComboBoxItem();
                            ddlEditSectionItem.Value = row["SEC_ID"].ToString();
                            ddlEditSectionItem.Text = row["SEC_TITLE"].ToString();
                            ddlEditSection.Items.Add(ddlEditSectionItem);
                        }

                        // SEC_ID is read from the data keys in the same way as above.
                        var secid1 = (e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["SEC_ID"]).ToString();

                        // The preselect uses the SEC_ID data key read just above and the same
                        // skip-and-compare rule as the other lists.
                        foreach (RadComboBoxItem rcbitem4 in ddlEditSection.Items)
                        {
                            if (rcbitem4.Value == "0")
                            {
                                continue;
                            }

                            // For example, a key of "4" selects the item whose value is "4" and
                            // leaves "40" unselected, because the comparison is on the whole
                            // string.
                            if (rcbitem4.Value.Split(',')[0].Equals(secid1))
                            {
                                rcbitem4.Selected = true;
                                break;
                            }

                        }
                    }


                }

                // Shifts are read from their own setup lookup with the same active-only filter.
                var objEmp3 = (IBLOperations)SetupBLFactory.GetShift();
                var dsShift = (DataSet)objEmp3.GetAll(RecordStatus.Active).GetMaster();

                if (dsShift.Tables[0].Rows.Count > 0)
                {
                    var ddlItem = new Telerik.Web.UI.RadComboBoxItem();
                    ddlItem.Value = "0";
                    ddlItem.Text = "Please Select";

                    var item = (GridDataItem)e.Item;

                    // The shift control is looked up in the SHT_TITLE cell under the ID
                    // ddlEditShift.
                    var ddlEditShift = (RadComboBox)item["SHT_TITLE"].FindControl("ddlEditShift");

                    if (ddlEditShift != null)
                    {

                        ddlEditShift.Items.Add(ddlItem);

                        foreach (DataRow row in dsShift.Tables[0].Rows)
                        {
                            var ddlEditShiftItem = new Telerik.Web.UI.RadComboBoxItem();
                            // SHT_ID supplies the value that the shift preselect compares against.
                            ddlEditShiftItem.Value = row["SHT_ID"].ToString();
                            ddlEditShiftItem.Text = row["SHT_TITLE"].ToString();
                            ddlEditShift.Items.Add(ddlEditShiftItem);
                        }

                        // SHT_ID must be a data key for the shift to be preselected.
                        var shtid1 = (e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["SHT_ID"]).ToString();

                        foreach (RadComboBoxItem rcbitem4 in ddlEditShift.Items)
                        {
                            if (rcbitem4.Value == "0")
                            {
                                continue;
                            }

                            // Only the first item whose value matches the SHT_ID key is selected.
                            if (rcbitem4.Value.Split(',')[0].Equals(shtid1))
                            {
                                rcbitem4.Selected = true;
                                break;
                            }
                        }
                    }
                }
                // Designations follow the same steps: fetch active rows, add the placeholder, add
                // the rows, then preselect.
                var objEmp4 = (IBLOperations)SetupBLFactory.GetDesignation();
                var dsDesignation = (DataSet)objEmp4.GetAll(RecordStatus.Active).GetMaster();

                if (dsDesignation.Tables[0].Rows.Count > 0)
                {
                    var ddlItem = new Telerik.Web.UI.RadComboBoxItem();
                    ddlItem.Value = "0";
                    ddlItem.Text = "Please Select";

                    var item = (GridDataItem)e.Item;

                    // The designation control is looked up in the DSG_TITLE cell under the ID
                    // ddlEditDesignation.
                    var ddlEditDesignation = (RadComboBox)item["DSG_TITLE"].FindControl("ddlEditDesignation");

                    if (ddlEditDesignation != null)
                    {

                        ddlEditDesignation.Items.Add(ddlItem);

                        foreach (DataRow row in dsDesignation.Tables[0].Rows)
                        {
                            var ddlEditDesignationItem = new Telerik.Web.UI.RadComboBoxItem();
                            // The DSG_ID column supplies the value and DSG_TITLE the text shown.
                            ddlEditDesignationItem.Value = row["DSG_ID"].ToString();
                            ddlEditDesignationItem.Text = row["DSG_TITLE"].ToString();
                            ddlEditDesignation.Items.Add(ddlEditDesignationItem);
                        }

                        // DSG_ID must be a data key for the designation to be preselected.
                        var dsgid1 = (e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["DSG_ID"]).ToString();

                        foreach (RadComboBoxItem rcbitem4 in ddlEditDesignation.Items)
                        {
                            if (rcbitem4.Value == "0")
                            {
                                continue;
                            }


                            // The part of the value before any comma must equal the DSG_ID key for
                            // the item to be selected.
                            if (rcbitem4.Value.Split(',')[0].Equals(dsgid1))
                            {
                                rcbitem4.Selected = true;
                                break;
                            }
                        }
                    }
                }

                // Employee grades come from GetEmployeeGrade, filtered to active records.
                var objEmp5 = (IBLOperations)SetupBLFactory.GetEmployeeGrade();
                var dsEmployeeGrade = (DataSet)objEmp5.GetAll(RecordStatus.Active).GetMaster();

                if (dsEmployeeGrade.Tables[0].Rows.Count > 0)
                {
                    var ddlItem = new Telerik.Web.UI.RadComboBoxItem();
                    ddlItem.Value = "0";
                    ddlItem.Text = "Please Select";

                    var item = (GridDataItem)e.Item;

                    // The grade control is looked up in the EMPG_TITLE cell under the ID
                    // ddlEditEmpGrade.
                    var ddlEditEmpGrade = (RadComboBox)item["EMPG_TITLE"].FindControl("ddlEditEmpGrade");

                    if (ddlEditEmpGrade != null)
                    {

                        ddlEditEmpGrade.Items.Add(ddlItem);

                        foreach (DataRow row in dsEmployeeGrade.Tables[0].Rows)
                        {
                            var ddlEditEmpGradeItem = new Telerik.Web.UI.RadComboBoxItem();
                            // EMPG_ID becomes the item value, and the grade preselect compares
                            // against it.
                            ddlEditEmpGradeItem.Value = row["EMPG_ID"].ToString();
                            ddlEditEmpGradeItem.Text = row["EMPG_TITLE"].ToString();
                            ddlEditEmpGrade.Items.Add(ddlEditEmpGradeItem);
                        }

                        // EMPG_ID must be a data key for the grade to be preselected.
                        var empgradeid1 = (e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["EMPG_ID"]).ToString();

                        foreach (RadComboBoxItem rcbitem4 in ddlEditEmpGrade.Items)
                        {
                            if (rcbitem4.Value == "0")
                            {
                                continue;
                            }


                            // An EMPG_ID key with no matching active grade leaves the placeholder
                            // showing.
                            if (rcbitem4.Value.Split(',')[0].Equals(empgradeid1))
                            {
                                rcbitem4.Selected = true;
                                break;
                            }
                        }
                    }
                }
                // Employee types are read from GetEmployeeType with the same active-only filter.
                var objEmp6 = (IBLOperations)SetupBLFactory.GetEmployeeType();
                var dsEmployeeType = (DataSet)objEmp6.GetAll(RecordStatus.Active).GetMaster();

                if (dsEmployeeType.Tables[0].Rows.Count > 0)
                {
                    var ddlItem = new Telerik.Web.UI.RadComboBoxItem();
                    ddlItem.Value = "0";
                    ddlItem.Text = "Please Select";

                    var item = (GridDataItem)e.Item;

                    // The employee-type control is looked up in the EMT_TITLE cell under the ID
                    // ddlEditEmpType.
                    var ddlEditEmpType = (RadComboBox)item["EMT_TITLE"].FindControl("ddlEditEmpType");

                    if (ddlEditEmpType != null)
                    {

                        ddlEditEmpType.Items.Add(ddlItem);

                        foreach (DataRow row in dsEmployeeType.Tables[0].Rows)
                        {
                            var ddlEditEmpTypeItem = new Telerik.Web.UI.RadComboBoxItem();
                            // EMT_ID is the value and EMT_TITLE the text of each employee-type
                            // item.
                            ddlEditEmpTypeItem.Value = row["EMT_ID"].ToString();
                            ddlEditEmpTypeItem.Text = row["EMT_TITLE"].ToString();
                            ddlEditEmpType.Items.Add(ddlEditEmpTypeItem);
                        }

                        // EMT_ID must be a data key for the employee type to be preselected.
                        var emptypeid1 = (e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["EMT_ID"]).ToString();

                        foreach (RadComboBoxItem rcbitem4 in ddlEditEmpType.Items)
                        {
                            if (rcbitem4.Value == "0")
                            {
                                continue;
                            }

                            // The employee-type key is matched against each value's part before
                            // the first comma.
                            if (rcbitem4.Value.Split(',')[0].Equals(emptypeid1))
                            {
                                rcbitem4.Selected = true;
                                break;
                            }
                        }
                    }
                }
                // Salary groups are the last of the eight setup lookups for a data row.
                var objEmp7 = (IBLOperations)SetupBLFactory.GetSalaryGroup();
                var dsSalaryGroup = (DataSet)objEmp7.GetAll(RecordStatus.Active).GetMaster();

                if (dsSalaryGroup.Tables[0].Rows.Count > 0)
                {
                    var ddlItem = new Telerik.Web.UI.RadComboBoxItem();
                    ddlItem.Value = "0";
                    ddlItem.Text = "Please Select";

                    var item = (GridDataItem)e.Item;

                    // The salary-group control is looked up in the SLG_TITLE cell under the ID
                    // ddlEditSalaryGroup.
                    var ddlEditSalaryGroup = (RadComboBox)item["SLG_TITLE"].FindControl("ddlEditSalaryGroup");

                    if (ddlEditSalaryGroup != null)
                    {

                        ddlEditSalaryGroup.Items.Add(ddlItem);

                        foreach (DataRow row in dsSalaryGroup.Tables[0].Rows)
                        {
                            var ddlEditSalaryGroupItem = new Telerik.Web.UI.RadComboBoxItem();
                            // SLG_ID becomes the value that the salary-group preselect compares
                            // against.
                            ddlEditSalaryGroupItem.Value = row["SLG_ID"].ToString();
                            ddlEditSalaryGroupItem.Text = row["SLG_TITLE"].ToString();
                            ddlEditSalaryGroup.Items.Add(ddlEditSalaryGroupItem);
                        }

                        // SLG_ID must be a data key for the salary group to be preselected.
                        var slgid1 = (e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["SLG_ID"]).ToString();

                        foreach (RadComboBoxItem rcbitem4 in ddlEditSalaryGroup.Items)
                        {
                            if (rcbitem4.Value == "0")
                            {
                                continue;
                            }

                            // A matching SLG_ID marks that salary group as selected and ends the
                            // loop.
                            if (rcbitem4.Value.Split(',')[0].Equals(slgid1))
                            {
                                rcbitem4.Selected = true;
                                break;
                            }

                        }
                    }
                }

                // The reporting-staff lists depend on the employee in lblEmp_Id, not on the grid
                // row. Every row therefore receives the same candidate list.
                var objEmp8 = SetupBLFactory.GetEmployee();
                // The envelope carries the lookup parameter. It is loaded first with the employee
                // ID and then overwritten with the JD ID, so the same instance serves both calls.
                var envelope8 = new Envelope();
                var schema = new EmployeeSchema();


                // With no employee ID on the page, neither the functional nor the administrative
                // list is filled.
                if (lblEmp_Id.Text != string.Empty)
                {

                    // The label text goes in as it is, with no parsing or trimming, so whitespace
                    // in the label reaches the lookup unchanged.
                    envelope8.SetMaster(lblEmp_Id.Text);


                    // The result is expected to hold the employee's JD rows in Tables[0]. The
                    // columns JD_ID and JBT_ID_FUNC are read from its first row.
                    var ds4 = (DataSet)objEmp8.GetJDbyEmployee(envelope8).GetMaster();

                    // The functional list is only loaded when the employee has at least one JD
                    // row. The candidates are looked up by that row's JD.
                    if (ds4.Tables[0].Rows.Count > 0)
                    {
                        // Only Rows[0] is read. When several JD rows come back, the query's row
                        // order decides which JD is used.
                        var strJdId = ds4.Tables[0].Rows[0]["JD_ID"].ToString();


                        // The functional candidates are the staff placed in the JD's functional
                        // reporting position.
                        envelope8.SetMaster(strJdId);
                        // After the SetMaster above the envelope holds the JD ID rather than the
                        // employee ID, and GetFunctionalToEmployee is called with that.
                        var ds3 = (DataSet)objEmp8.GetFunctionalToEmployee(envelope8).GetMaster();

                        // No functional candidates means ddlEditFuncToEmployee is left empty and
                        // unselected.
                        if (ds3.Tables[0].Rows.Count > 0)
                        {
                            var ddlItem = new Telerik.Web.UI.RadComboBoxItem();
                            ddlItem.Value = "0";
                            ddlItem.Text = "Please Select";

                            var item = (GridDataItem)e.Item;

                            // This control lives in the cell of the FUNT column under the ID
                            // ddlEditFuncToEmployee.
                            var ddlEditFuncToEmployee = (RadComboBox)item["FUNT"].FindControl("ddlEditFuncToEmployee");

                            if (ddlEditFuncToEmployee != null)
                            {

                                // The same "0" placeholder convention applies, so no EMP_ID may be
                                // "0" either.
                                ddlEditFuncToEmployee.Items.Add(ddlItem);

                                foreach (DataRow row in ds3.Tables[0].Rows)
                                {
                                    var ddlEditFuncToEmployeeItem = new Telerik.Web.UI.RadComboBoxItem();
                                    // Item values are EMP_IDs and the text is EmpFullName.
                                    ddlEditFuncToEmployeeItem.Value = row["EMP_ID"].ToString();
                                    ddlEditFuncToEmployeeItem.Text = row["EmpFullName"].ToString();
                                    ddlEditFuncToEmployee.Items.Add(ddlEditFuncToEmployeeItem);
                                }

                                // The preselect key is the functional supervisor stored on the
                                // employee's latest placement, JBT_ID_FUNC of the JD row above.
                                var funcempid1 = ds4.Tables[0].Rows[0]["JBT_ID_FUNC"].ToString();

                                // A DBNull JBT_ID_FUNC becomes an empty string through ToString.
                                // It then matches no item unless some EMP_ID is itself empty, and
                                // the placeholder stays shown.
                                foreach (RadComboBoxItem rcbitem4 in ddlEditFuncToEmployee.Items)
                                {
                                    if (rcbitem4.Value == "0")
                                    {
                                        continue;
                                    }

                                    // For example, if JBT_ID_FUNC is "102" and the candidates are
                                    // "101" and "102", the second candidate is selected.
                                    if (rcbitem4.Value.Split(',')[0].Equals(funcempid1))
                                    {
                                        rcbitem4.Selected = true;
                                        break;
                                    }

                                }
                            }
                        }
                    }

                }

                // A second employee business object and a fresh envelope are created, so the JD
                // lookup for this employee runs twice per bound row.
                var objEmp9 = SetupBLFactory.GetEmployee();
                var envelope9 = new Envelope();

                // The administrative block repeats the employee ID check and the JD lookup on its
                // own envelope, envelope9.
                if (lblEmp_Id.Text != string.Empty)
                {
                    // The employee ID goes into envelope9 exactly as it went into envelope8 above.
                    envelope9.SetMaster(lblEmp_Id.Text);


                    // The JD rows are fetched again here and are not reused from ds4.
                    var ds1 = (DataSet)objEmp9.GetJDbyEmployee(envelope9).GetMaster();

                    if (ds1.Tables[0].Rows.Count > 0)
                    {
                        // As before, only the first JD row supplies the JD_ID.
                        var strJdId = ds1.Tables[0].Rows[0]["JD_ID"].ToString();


                        // The candidates are looked up by this block's JD, carried on envelope9.
                        envelope9.SetMaster(strJdId);
                        // GetAdministrativeToEmployee is called on objEmp8, the object created for
                        // the functional block, with envelope9. objEmp9 serves only the JD lookup
                        // above.
                        var ds2 = (DataSet)objEmp8.GetAdministrativeToEmployee(envelope9).GetMaster();

                        if (ds2.Tables[0].Rows.Count > 0)
                        {
                            var ddlItem = new Telerik.Web.UI.RadComboBoxItem();
                            ddlItem.Value = "0";
                            ddlItem.Text = "Please Select";

                            var item = (GridDataItem)e.Item;

                            // The administrative control is looked up in the ADMINSTO cell under
                            // the ID ddlEditAdminToEmployee.
                            var ddlEditAdminToEmployee = (RadComboBox)item["ADMINSTO"].FindControl("ddlEditAdminToEmployee");

                            if (ddlEditAdminToEmployee != null)
                            {

                                ddlEditAdminToEmployee.Items.Add(ddlItem);

                                foreach (DataRow row in ds2.Tables[0].Rows)
                                {
                                    var ddlEditAdminToEmployeeItem = new Telerik.Web.UI.RadComboBoxItem();
                                    // Values are EMP_IDs and the text is EmpFullName, the same
                                    // pair used by the functional list.
                                    ddlEditAdminToEmployeeItem.Value = row["EMP_ID"].ToString();
                                    ddlEditAdminToEmployeeItem.Text = row["EmpFullName"].ToString();
                                    ddlEditAdminToEmployee.Items.Add(ddlEditAdminToEmployeeItem);
                                }

                                // The administrative supervisor stored on the same placement,
                                // JBT_ID_ADMIN of the JD row above, is the preselect key here.
                                var administempid1 = ds1.Tables[0].Rows[0]["JBT_ID_ADMIN"].ToString();

                                // The same rules apply here as in the functional list: skip "0",
                                // compare the part before the first comma, and stop at the first
                                // match.
                                foreach (RadComboBoxItem rcbitem4 in ddlEditAdminToEmployee.Items)
                                {
                                    if (rcbitem4.Value == "0")
                                    {
                                        continue;
                                    }

                                    // A DBNull JBT_ID_ADMIN turns into an empty string and leaves
                                    // the placeholder shown.
                                    if (rcbitem4.Value.Split(',')[0].Equals(administempid1))
                                    {
                                        rcbitem4.Selected = true;
                                        break;
                                    }

                                }
                            }
                        }
                    }

                }


            }   
            // The footer holds the add controls, named ddlAdd…. Its lists mirror the data rows,
            // but nothing is preselected, so "Please Select" stays shown.
            if (e.Item is GridFooterItem && !e.Item.IsInEditMode)
            {

                // These footer fetches are separate from the ones made for data rows. Nothing
                // fetched above is reused here.
                var objEmp = (IBLOperations)SetupBLFactory.GetLocation();
                var dsLocation = (DataSet)objEmp.GetAll(RecordStatus.Active).GetMaster();

                if (dsLocation.Tables[0].Rows.Count > 0)
                {
                    var ddlItem = new Telerik.Web.UI.RadComboBoxItem();
                    ddlItem.Value = "0";
                    ddlItem.Text = "Please Select";

                    // The cast holds because the enclosing if has tested that e.Item is a
                    // GridFooterItem.
                    var item = (GridFooterItem)e.Item;

                    // The variable keeps its edit-style name, but the control found is
                    // ddlAddLocation.
                    var ddlEditLocation = (RadComboBox)item["LOC_TITLE"].FindControl("ddlAddLocation");

                    if (ddlEditLocation != null)
                    {

                        // The placeholder comes first and no item is marked Selected afterward, so
                        // index 0 is what the user sees.
                        ddlEditLocation.Items.Add(ddlItem);

                        // The footer list gets every active location, the same set the data rows
                        // receive.
                        foreach (DataRow row in dsLocation.Tables[0].Rows)
                        {
                            var ddlEditLocationItem = new Telerik.Web.UI.RadComboBoxItem();
                            ddlEditLocationItem.Value = row["LOC_ID"].ToString();
                            ddlEditLocationItem.Text = row["LOC_TITLE"].ToString();
                            ddlEditLocation.Items.Add(ddlEditLocationItem);
                        }
                    }
                }

                var objEmp1 = (IBLOperations)SetupBLFactory.GetDepartment();
                var dsDepartment = (DataSet)objEmp1.GetAll(RecordStatus.Active).GetMaster();

                if (dsDepartment.Tables[0].Rows.Count > 0)
                {
                    var ddlItem = new Telerik.Web.UI.RadComboBoxItem();
                    ddlItem.Value = "0";
                    ddlItem.Text = "Please Select";

                    var item = (GridFooterItem)e.Item;

                    // ddlAddDepartment must be in the DPT_TITLE column's footer template, or the
                    // list is skipped.
                    var ddlAddDepartment = (RadComboBox)item["DPT_TITLE"].FindControl("ddlAddDepartment");

                    if (ddlAddDepartment != null)
                    {
                        ddlAddDepartment.Items.Add(ddlItem);

                        // The same DPT_ID and DPT_TITLE pairs are added as in the data rows.
                        foreach (DataRow row in dsDepartment.Tables[0].Rows)
                        {
                            var ddlAddDepartmentItem = new Telerik.Web.UI.RadComboBoxItem();
                            ddlAddDepartmentItem.Value = row["DPT_ID"].ToString();
                            ddlAddDepartmentItem.Text = row["DPT_TITLE"].ToString();
                            ddlAddDepartment.Items.Add(ddlAddDepartmentItem);
                        }
                    }
                }
                var objEmp2 = (IBLOperations)SetupBLFactory.GetSection();
                var dsSection = (DataSet)objEmp2.GetAll(RecordStatus.Active).GetMaster();

                if (dsSection.Tables[0].Rows.Count > 0)
                {
                    var ddlItem = new Telerik.Web.UI.RadComboBoxItem();
                    ddlItem.Value = "0";
                    ddlItem.Text = "Please Select";

                    var item = (GridFooterItem)e.Item;

                    // The footer's section control is looked up in the SEC_TITLE cell under the ID
                    // ddlAddSection.
                    var ddlAddSection = (RadComboBox)item["SEC_TITLE"].FindControl("ddlAddSection");

                    if (ddlAddSection != null)
                    {

                        ddlAddSection.Items.Add(ddlItem);

                        foreach (DataRow row in dsSection.Tables[0].Rows)
                        {
                            var ddlAddSectionItem = new Telerik.Web.UI.RadComboBoxItem();
                            ddlAddSectionItem.Value = row["SEC_ID"].ToString();
                            ddlAddSectionItem.Text = row["SEC_TITLE"].ToString();
                            ddlAddSection.Items.Add(ddlAddSectionItem);
                        }

                    }
                }

                var objEmp3 = (IBLOperations)SetupBLFactory.GetShift();
                var dsShift = (DataSet)objEmp3.GetAll(RecordStatus.Active).GetMaster();

                if (dsShift.Tables[0].Rows.Count > 0)
                {
                    var ddlItem = new Telerik.Web.UI.RadComboBoxItem();
                    ddlItem.Value = "0";
                    ddlItem.Text = "Please Select";

                    var item = (GridFooterItem)e.Item;

                    // The footer's shift control is looked up in the SHT_TITLE cell under the ID
                    // ddlAddShift.
                    var ddlAddShift = (RadComboBox)item["SHT_TITLE"].FindControl("ddlAddShift");

                    if (ddlAddShift != null)
                    {

                        ddlAddShift.Items.Add(ddlItem);

                        foreach (DataRow row in dsShift.Tables[0].Rows)
                        {
                            var ddlAddShiftItem = new Telerik.Web.UI.RadComboBoxItem();
                            ddlAddShiftItem.Value = row["SHT_ID"].ToString();
                            ddlAddShiftItem.Text = row["SHT_TITLE"].ToString();
                            ddlAddShift.Items.Add(ddlAddShiftItem);
                        }

                    }
                }
                var objEmp4 = (IBLOperations)SetupBLFactory.GetDesignation();
                var dsDesignation = (DataSet)objEmp4.GetAll(RecordStatus.Active).GetMaster();

                if (dsDesignation.Tables[0].Rows.Count > 0)
                {
                    var ddlItem = new Telerik.Web.UI.RadComboBoxItem();
                    ddlItem.Value = "0";
                    ddlItem.Text = "Please Select";

                    var item = (GridFooterItem)e.Item;

                    // The footer's designation control is looked up in the DSG_TITLE cell under
                    // the ID ddlAddDesignation.
                    var ddlAddDesignation = (RadComboBox)item["DSG_TITLE"].FindControl("ddlAddDesignation");

                    if (ddlAddDesignation != null)
                    {

                        ddlAddDesignation.Items.Add(ddlItem);

                        foreach (DataRow row in dsDesignation.Tables[0].Rows)
                        {
                            var ddlAddDesignationItem = new Telerik.Web.UI.RadComboBoxItem();
                            ddlAddDesignationItem.Value = row["DSG_ID"].ToString();
                            ddlAddDesignationItem.Text = row["DSG_TITLE"].ToString();
                            ddlAddDesignation.Items.Add(ddlAddDesignationItem);
                        }

                    }
                }

                var objEmp5 = (IBLOperations)SetupBLFactory.GetEmployeeGrade();
                var dsEmployeeGrade = (DataSet)objEmp5.GetAll(RecordStatus.Active).GetMaster();

                if (dsEmployeeGrade.Tables[0].Rows.Count > 0)
                {
                    var ddlItem = new Telerik.Web.UI.RadComboBoxItem();
                    ddlItem.Value = "0";
                    ddlItem.Text = "Please Select";

                    var item = (GridFooterItem)e.Item;

                    // The footer's grade control is looked up in the EMPG_TITLE cell under the ID
                    // ddlAddEmpGrade.
                    var ddlAddEmpGrade = (RadComboBox)item["EMPG_TITLE"].FindControl("ddlAddEmpGrade");

                    if (ddlAddEmpGrade != null)
                    {

                        ddlAddEmpGrade.Items.Add(ddlItem);

                        foreach (DataRow row in dsEmployeeGrade.Tables[0].Rows)
                        {
                            var ddlAddEmpGradeItem = new Telerik.Web.UI.RadComboBoxItem();
                            ddlAddEmpGradeItem.Value = row["EMPG_ID"].ToString();
                            ddlAddEmpGradeItem.Text = row["EMPG_TITLE"].ToString();
                            ddlAddEmpGrade.Items.Add(ddlAddEmpGradeItem);
                        }

                    }
                }
                var objEmp6 = (IBLOperations)SetupBLFactory.GetEmployeeType();
                var dsEmployeeType = (DataSet)objEmp6.GetAll(RecordStatus.Active).GetMaster();

                if (dsEmployeeType.Tables[0].Rows.Count > 0)
                {
                    var ddlItem = new Telerik.Web.UI.RadComboBoxItem();
                    ddlItem.Value = "0";
                    ddlItem.Text = "Please Select";

                    var item = (GridFooterItem)e.Item;

                    // The footer's employee-type control is looked up in the EMT_TITLE cell under
                    // the ID ddlAddEmpType.
                    var ddlAddEmpType = (RadComboBox)item["EMT_TITLE"].FindControl("ddlAddEmpType");

                    if (ddlAddEmpType != null)
                    {

                        ddlAddEmpType.Items.Add(ddlItem);

                        foreach (DataRow row in dsEmployeeType.Tables[0].Rows)
                        {
                            var ddlAddEmpTypeItem = new Telerik.Web.UI.RadComboBoxItem();
                            ddlAddEmpTypeItem.Value = row["EMT_ID"].ToString();
                            ddlAddEmpTypeItem.Text = row["EMT_TITLE"].ToString();
                            ddlAddEmpType.Items.Add(ddlAddEmpTypeItem);
                        }

                    }
                }
                var objEmp7 = (IBLOperations)SetupBLFactory.GetSalaryGroup();
                var dsSalaryGroup = (DataSet)objEmp7.GetAll(RecordStatus.Active).GetMaster();

                if (dsSalaryGroup.Tables[0].Rows.Count > 0)
                {
                    var ddlItem = new Telerik.Web.UI.RadComboBoxItem();
                    ddlItem.Value = "0";
                    ddlItem.Text = "Please Select";

                    var item = (GridFooterItem)e.Item;

                    // The footer's salary-group control is looked up in the SLG_TITLE cell under
                    // the ID ddlAddSalaryGroup.
                    var ddlAddSalaryGroup = (RadComboBox)item["SLG_TITLE"].FindControl("ddlAddSalaryGroup");

                    if (ddlAddSalaryGroup != null)
                    {

                        ddlAddSalaryGroup.Items.Add(ddlItem);

                        foreach (DataRow row in dsSalaryGroup.Tables[0].Rows)
                        {
                            var ddlAddSalaryGroupItem = new Telerik.Web.UI.RadComboBoxItem();
                            ddlAddSalaryGroupItem.Value = row["SLG_ID"].ToString();
                            ddlAddSalaryGroupItem.Text = row["SLG_TITLE"].ToString();
                            ddlAddSalaryGroup.Items.Add(ddlAddSalaryGroupItem);
                        }

                    }
                }

                // As in the data rows, the reporting lists here require lblEmp_Id and a JD row for
                // that employee.
                var objEmp8 = SetupBLFactory.GetEmployee();
                var envelope8 = new Envelope();
                var schema = new EmployeeSchema();


                if (lblEmp_Id.Text != string.Empty)
                {

                    // The employee ID comes from the same page label as for the data rows, so the
                    // footer offers the same candidates.
                    envelope8.SetMaster(lblEmp_Id.Text);


                    var ds4 = (DataSet)objEmp8.GetJDbyEmployee(envelope8).GetMaster();

                    if (ds4.Tables[0].Rows.Count > 0)
                    {
                        // The first JD row supplies the JD_ID, as in the data-row block.
                        var strJdId = ds4.Tables[0].Rows[0]["JD_ID"].ToString();


                        envelope8.SetMaster(strJdId);
                        // The functional candidates are looked up by JD_ID. No preselect follows,
                        // so JBT_ID_FUNC is not read in the footer.
                        var ds3 = (DataSet)objEmp8.GetFunctionalToEmployee(envelope8).GetMaster();

                        if (ds3.Tables[0].Rows.Count > 0)
                        {
                            var ddlItem = new Telerik.Web.UI.RadComboBoxItem();
                            ddlItem.Value = "0";
                            ddlItem.Text = "Please Select";

                            var item = (GridFooterItem)e.Item;

                            // The footer's functional control is looked up in the FUNT cell under
                            // the ID ddlAddFuncToEmployee.
                            var ddlAddFuncToEmployee = (RadComboBox)item["FUNT"].FindControl("ddlAddFuncToEmployee");

                            if (ddlAddFuncToEmployee != null)
                            {
                                ddlAddFuncToEmployee.Items.Add(ddlItem);

                                foreach (DataRow row in ds3.Tables[0].Rows)
                                {
                                    var ddlAddFuncToEmployeeItem = new Telerik.Web.UI.RadComboBoxItem();
                                    ddlAddFuncToEmployeeItem.Value = row["EMP_ID"].ToString();
                                    ddlAddFuncToEmployeeItem.Text = row["EmpFullName"].ToString();
                                    ddlAddFuncToEmployee.Items.Add(ddlAddFuncToEmployeeItem);
                                }
                            }
                        }
                    }

                }

                var objEmp9 = SetupBLFactory.GetEmployee();
                var envelope9 = new Envelope();

                // This block repeats the label check and the JD lookup on envelope9, as the
                // data-row block does.
                if (lblEmp_Id.Text != string.Empty)
                {
                    envelope9.SetMaster(lblEmp_Id.Text);


                    var ds1 = (DataSet)objEmp9.GetJDbyEmployee(envelope9).GetMaster();

                    if (ds1.Tables[0].Rows.Count > 0)
                    {
                        // Only Rows[0] of the JD result is read here as well.
                        var strJdId = ds1.Tables[0].Rows[0]["JD_ID"].ToString();

                        // As above, the candidates are looked up by this block's JD.
                        envelope9.SetMaster(strJdId);
                        // As in the data-row block, the administrative lookup goes through objEmp8
                        // and carries the JD_ID on envelope9.
                        var ds2 = (DataSet)objEmp8.GetAdministrativeToEmployee(envelope9).GetMaster();

                        if (ds2.Tables[0].Rows.Count > 0)
                        {
                            var ddlItem = new Telerik.Web.UI.RadComboBoxItem();
                            ddlItem.Value = "0";
                            ddlItem.Text = "Please Select";

                            var item = (GridFooterItem)e.Item;

                            // The footer's administrative control is looked up in the ADMINSTO
                            // cell under the ID ddlAddAdminToEmployee.
                            var ddlAddAdminToEmployee = (RadComboBox)item["ADMINSTO"].FindControl("ddlAddAdminToEmployee");

                            if (ddlAddAdminToEmployee != null)
                            {
                                ddlAddAdminToEmployee.Items.Add(ddlItem);

                                foreach (DataRow row in ds2.Tables[0].Rows)
                                {
                                    var ddlAddAdminToEmployeeItem = new Telerik.Web.UI.RadComboBoxItem();
                                    ddlAddAdminToEmployeeItem.Value = row["EMP_ID"].ToString();
                                    ddlAddAdminToEmployeeItem.Text = row["EmpFullName"].ToString();
                                    ddlAddAdminToEmployee.Items.Add(ddlAddAdminToEmployeeItem);
                                }
                            }
                        }
                    }

                }

                // The period list exists only in the footer and holds the current calendar
                // period(s) from GetCurrentPeriod.
                var objPeriod = SetupBLFactory.GetCalenderPeriod();
                // GetCurrentPeriod takes no envelope, so the period list does not depend on
                // lblEmp_Id or on any grid row.
                var ds = (DataSet)objPeriod.GetCurrentPeriod().GetMaster();
                // With no current-period rows the control is neither looked up nor touched, so a
                // missing ddlAddPeriod only causes an error when rows exist.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    var axtraEarnlingItem = (GridFooterItem)e.Item;
                    // There is no null check here, unlike the other lists. If the footer has no
                    // ddlAddPeriod inside CLP_DESCRIPTION, the DataSource assignment throws.
                    var ddlPeriod = (RadComboBox)axtraEarnlingItem["CLP_DESCRIPTION"].FindControl("ddlAddPeriod");
                    // The period list is bound directly to the table. DataTextField and
                    // DataValueField below must name columns of that table.
                    ddlPeriod.DataSource = ds.Tables[0];
                    ddlPeriod.DataTextField = "CLP_DESCRIPTION";
                    // Example: two period rows give the items P1 and P2 after DataBind. The insert
                    // at index 0 then yields "Please Select", P1, P2, with the placeholder shown
                    // first.
                    ddlPeriod.DataValueField = "CLP_ID";
                    // DataBind replaces the bound items, so the placeholder has to be inserted
                    // afterwards or it would be lost.
                    ddlPeriod.DataBind();
                    // This placeholder's value is "Please Select", not "0" as in the other lists.
                    // Code that reads the selection must test for that string.
                    ddlPeriod.Items.Insert(0, new RadComboBoxItem("Please Select", "Please Select"));
                }
            }
        }
        #endregion
    }
}
