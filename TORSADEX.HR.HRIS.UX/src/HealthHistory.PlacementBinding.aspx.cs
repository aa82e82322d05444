/*
 * Fills the placement grid's RadComboBox lists as Telerik RadGrid items are bound. Each data row
 * outside edit mode gets its ddlEdit* combo boxes loaded and preselected. The footer gets its
 * ddlAdd* combo boxes loaded, with nothing preselected, for entering a new placement. Eight master
 * lists (location, department, section, shift, designation, employee grade, employee type, salary
 * group) come from active records via SetupBLFactory, each headed by a "Please Select" entry of
 * value "0". Two supervisor lists are reached through the JD record of the employee in lblEmp_Id.
 * The footer also gets the current calendar period, bound straight from its table.
 */
using System;
using System.Data;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class HealthHistory : BaseClass
    {
        /// <summary>
        /// Handles the grid's ItemDataBound event, so it runs once for every bound item; items that
        /// are neither data rows nor the footer pass through both branches unchanged. Every data
        /// row and the footer each issue their own GetAll calls, so a page of ten rows makes eighty
        /// master-list reads for the rows alone, plus the supervisor lookups. A list is filled only
        /// when its query returns at least one row and its combo box is found in the cell.
        /// Otherwise that combo box is left as the markup declared it.
        /// </summary>
        protected void Place_ItemDataBound(object sender, GridItemEventArgs e)
        {
            // Only data rows in normal display mode enter here. A row switched into edit mode
            // skips this block, so this handler does not fill its ddlEdit* combos.
            if (e.Item is GridDataItem && !e.Item.IsInEditMode)
            {
                // The eight master lists share one IBLOperations variable and one DataSet
                // variable, reassigned before each list. Each block must finish with its own ds
                // before the next query replaces it.
                IBLOperations bl = SetupBLFactory.GetLocation();
                // GetAll(RecordStatus.Active) returns an envelope whose master value is cast to
                // DataSet. Only Tables[0] is read, and only active records are requested, so
                // inactive locations are never offered as choices.
                DataSet ds = (DataSet)bl.GetAll(RecordStatus.Active).GetMaster();

                // With zero active locations the combo gets no items at all, not even "Please
                // Select", because the placeholder is only built and added inside this check.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // The placeholder's value "0" is what the preselection loop below skips, so it
                    // can never be selected as a match for the row's key, even if that key is
                    // itself "0".
                    RadComboBoxItem oLocationItem = new RadComboBoxItem();
                    oLocationItem.Value = "0";
                    //Inserting a custom entry in the top of the list    
                    oLocationItem.Text = "Please Select";
                    GridDataItem dataItemUpd = (GridDataItem)e.Item;
                    // The combo is found by control ID inside the LOC_TITLE column's cell. Both
                    // the column unique name and the control ID must match the grid markup, or
                    // FindControl yields null and the whole list, including preselection, is
                    // skipped for this row.
                    RadComboBox ddlEditLocation = (RadComboBox)dataItemUpd["LOC_TITLE"].FindControl("ddlEditLocation");
                    if (ddlEditLocation != null)
                    {
                        // The placeholder goes in before the data rows, so it sits at index 0 and
                        // the real entries follow in the DataTable's row order.
                        ddlEditLocation.Items.Add(oLocationItem);

                        // Each DataRow becomes one item with LOC_ID as value and LOC_TITLE as
                        // text. The id is turned into a string here because the preselection
                        // compares strings, not numbers.
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            RadComboBoxItem oItem = new RadComboBoxItem();
                            oItem.Value = dr["LOC_ID"].ToString();
                            oItem.Text = dr["LOC_TITLE"].ToString();
                            ddlEditLocation.Items.Add(oItem);
                        }

                        // The row's own LOC_ID is read from the table view's data keys at this
                        // item's index. LOC_ID must therefore be declared among the grid's data
                        // key names for this lookup to yield a value.
                        string keyValue = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["LOC_ID"].ToString();
                        // Linear scan over the items just added, placeholder first. It costs one
                        // pass per row, proportional to the number of active locations.
                        foreach (RadComboBoxItem product in ddlEditLocation.Items)
                        {
                            if (product.Value == "0")
                                continue;
                            // Only the text before the first comma is compared, as an exact,
                            // case-sensitive string match. For items "0", "3", "7" and a key of
                            // "7": "0" is skipped, "3" differs, and "7" matches and is selected. A
                            // plain id with no comma splits to itself, so "7".Split(',')[0] is
                            // still "7". An empty key matches nothing and leaves no item marked
                            // selected.
                            if (product.Value.Split(',')[0].Equals(keyValue))
                            {
                                product.Selected = true;
                                // Stopping here keeps only the first match, so if two active
                                // records share an id, only the earlier one is selected.
                                break;
                            }
                        }
                    }
                }

                // Department list, using the same fill-then-preselect steps as location. DPT_ID
                // becomes the value, DPT_TITLE the text, and the DPT_TITLE cell holds
                // ddlEditDepartment.
                bl = SetupBLFactory.GetDepartment();
                ds = (DataSet)bl.GetAll(RecordStatus.Active).GetMaster();
                // An empty department table leaves ddlEditDepartment with no items, placeholder
                // included.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem oLocationItem = new RadComboBoxItem();
                    oLocationItem.Value = "0";
                    //Inserting a custom entry in the top of the list    
                    oLocationItem.Text = "Please Select";
                    GridDataItem dataItemUpd = (GridDataItem)e.Item;
                    RadComboBox ddlEditDepartment = (RadComboBox)dataItemUpd["DPT_TITLE"].FindControl("ddlEditDepartment");
                    if (ddlEditDepartment != null)
                    {
                        ddlEditDepartment.Items.Add(oLocationItem);

                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            RadComboBoxItem oItem = new RadComboBoxItem();
                            oItem.Value = dr["DPT_ID"].ToString();
                            oItem.Text = dr["DPT_TITLE"].ToString();
                            ddlEditDepartment.Items.Add(oItem);
                        }

                        // The preselection key is this row's DPT_ID data key, so DPT_ID must also
                        // be among the grid's data key names.
                        string keyValue = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["DPT_ID"].ToString();
                        foreach (RadComboBoxItem product in ddlEditDepartment.Items)
                        {
                            if (product.Value == "0")
                                continue;
                            if (product.Value.Split(',')[0].Equals(keyValue))
                            {
                                product.Selected = true;
                                break;
                            }
                        }
                    }
                }

                // Section list: SEC_ID and SEC_TITLE go into ddlEditSection, found in the
                // SEC_TITLE cell.
                bl = SetupBLFactory.GetSection();
                ds = (DataSet)bl.GetAll(RecordStatus.Active).GetMaster();
                if (ds.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem oLocationItem = new RadComboBoxItem();
                    oLocationItem.Value = "0";
                    //Inserting a custom entry in the top of the list    
                    oLocationItem.Text = "Please Select";
                    GridDataItem dataItemUpd = (GridDataItem)e.Item;
                    RadComboBox ddlEditSection = (RadComboBox)dataItemUpd["SEC_TITLE"].FindControl("ddlEditSection");
                    if (ddlEditSection != null)
                    {
                        ddlEditSection.Items.Add(oLocationItem);

                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            RadComboBoxItem oItem = new RadComboBoxItem();
                            oItem.Value = dr["SEC_ID"].ToString();
                            oItem.Text = dr["SEC_TITLE"].ToString();
                            ddlEditSection.Items.Add(oItem);
                        }

                        // The row's SEC_ID data key drives the preselection, using the same
                        // skip-placeholder, first-segment, first-match rule.
                        string keyValue = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["SEC_ID"].ToString();
                        foreach (RadComboBoxItem product in ddlEditSection.Items)
                        {
                            if (product.Value == "0")
                                continue;
                            if (product.Value.Split(',')[0].Equals(keyValue))
                            {
                                product.Selected = true;
                                break;
                            }
                        }
                    }
                }

                // Shift list: SHT_ID and SHT_TITLE go into ddlEditShift in the SHT_TITLE cell.
                bl = SetupBLFactory.GetShift();
                ds = (DataSet)bl.GetAll(RecordStatus.Active).GetMaster();
                if (ds.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem oLocationItem = new RadComboBoxItem();
                    oLocationItem.Value = "0";
                    //Inserting a custom entry in the top of the list    
                    oLocationItem.Text = "Please Select";
                    GridDataItem dataItemUpd = (GridDataItem)e.Item;
                    RadComboBox ddlEditShift = (RadComboBox)dataItemUpd["SHT_TITLE"].FindControl("ddlEditShift");
                    if (ddlEditShift != null)
                    {
                        ddlEditShift.Items.Add(oLocationItem);

                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            RadComboBoxItem oItem = new RadComboBoxItem();
                            oItem.Value = dr["SHT_ID"].ToString();
                            oItem.Text = dr["SHT_TITLE"].ToString();
                            ddlEditShift.Items.Add(oItem);
                        }

                        // Selection follows the row's SHT_ID data key; a shift id absent from the
                        // active list leaves nothing selected.
                        string keyValue = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["SHT_ID"].ToString();
                        foreach (RadComboBoxItem product in ddlEditShift.Items)
                        {
                            if (product.Value == "0")
                                continue;
                            if (product.Value.Split(',')[0].Equals(keyValue))
                            {
                                product.Selected = true;
                                break;
                            }
                        }
                    }
                }

                // Designation list: DSG_ID and DSG_TITLE go into ddlEditDesignation in the
                // DSG_TITLE cell.
                bl = SetupBLFactory.GetDesignation();
                ds = (DataSet)bl.GetAll(RecordStatus.Active).GetMaster();
                if (ds.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem oLocationItem = new RadComboBoxItem();
                    oLocationItem.Value = "0";
                    //Inserting a custom entry in the top of the list    
                    oLocationItem.Text = "Please Select";
                    GridDataItem dataItemUpd = (GridDataItem)e.Item;
                    RadComboBox ddlEditDesignation = (RadComboBox)dataItemUpd["DSG_TITLE"].FindControl("ddlEditDesignation");
                    if (ddlEditDesignation != null)
                    {
                        ddlEditDesignation.Items.Add(oLocationItem);

                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            RadComboBoxItem oItem = new RadComboBoxItem();
                            oItem.Value = dr["DSG_ID"].ToString();
                            oItem.Text = dr["DSG_TITLE"].ToString();
                            ddlEditDesignation.Items.Add(oItem);
                        }

                        // The row's DSG_ID data key picks the selected designation.
                        string keyValue = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["DSG_ID"].ToString();
                        foreach (RadComboBoxItem product in ddlEditDesignation.Items)
                        {
                            if (product.Value == "0")
                                continue;
                            if (product.Value.Split(',')[0].Equals(keyValue))
                            {
                                product.Selected = true;
                                break;
                            }
                        }
                    }
                }

                // Employee grade list: EMPG_ID and EMPG_TITLE go into ddlEditEmpGrade in the
                // EMPG_TITLE cell.
                bl = SetupBLFactory.GetEmployeeGrade();
                ds = (DataSet)bl.GetAll(RecordStatus.Active).GetMaster();
                if (ds.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem oLocationItem = new RadComboBoxItem();
                    oLocationItem.Value = "0";
                    //Inserting a custom entry in the top of the list    
                    oLocationItem.Text = "Please Select";
                    GridDataItem dataItemUpd = (GridDataItem)e.Item;
                    RadComboBox ddlEditEmpGrade = (RadComboBox)dataItemUpd["EMPG_TITLE"].FindControl("ddlEditEmpGrade");
                    if (ddlEditEmpGrade != null)
                    {
                        ddlEditEmpGrade.Items.Add(oLocationItem);

                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            RadComboBoxItem oItem = new RadComboBoxItem();
                            oItem.Value = dr["EMPG_ID"].ToString();
                            oItem.Text = dr["EMPG_TITLE"].ToString();
                            ddlEditEmpGrade.Items.Add(oItem);
                        }

                        // Preselection uses the row's EMPG_ID data key.
                        string keyValue = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["EMPG_ID"].ToString();
                        foreach (RadComboBoxItem product in ddlEditEmpGrade.Items)
                        {
                            if (product.Value == "0")
                                continue;
                            if (product.Value.Split(',')[0].Equals(keyValue))
                            {
                                product.Selected = true;
                                break;
                            }
                        }
                    }
                }

                // Employee type list: EMT_ID and EMT_TITLE go into ddlEditEmpType in the EMT_TITLE
                // cell.
                bl = SetupBLFactory.GetEmployeeType();
                ds = (DataSet)bl.GetAll(RecordStatus.Active).GetMaster();
                if (ds.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem oLocationItem = new RadComboBoxItem();
                    oLocationItem.Value = "0";
                    //Inserting a custom entry in the top of the list    
                    oLocationItem.Text = "Please Select";
                    GridDataItem dataItemUpd = (GridDataItem)e.Item;
                    RadComboBox ddlEditEmpType = (RadComboBox)dataItemUpd["EMT_TITLE"].FindControl("ddlEditEmpType");
                    if (ddlEditEmpType != null)
                    {
                        ddlEditEmpType.Items.Add(oLocationItem);

                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            RadComboBoxItem oItem = new RadComboBoxItem();
                            oItem.Value = dr["EMT_ID"].ToString();
                            oItem.Text = dr["EMT_TITLE"].ToString();
                            ddlEditEmpType.Items.Add(oItem);
                        }

                        // The row's EMT_ID data key picks the selected type.
                        string keyValue = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["EMT_ID"].ToString();
                        foreach (RadComboBoxItem product in ddlEditEmpType.Items)
                        {
                            if (product.Value == "0")
                                continue;
                            if (product.Value.Split(',')[0].Equals(keyValue))
                            {
                                product.Selected = true;
                                break;
                            }
                        }
                    }
                }

                // Salary group, the last of the eight master lists: SLG_ID and SLG_TITLE go into
                // ddlEditSalaryGroup in the SLG_TITLE cell.
                bl = SetupBLFactory.GetSalaryGroup();
                ds = (DataSet)bl.GetAll(RecordStatus.Active).GetMaster();
                if (ds.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem oLocationItem = new RadComboBoxItem();
                    oLocationItem.Value = "0";
                    //Inserting a custom entry in the top of the list    
                    oLocationItem.Text = "Please Select";
                    GridDataItem dataItemUpd = (GridDataItem)e.Item;
                    RadComboBox ddlEditSalaryGroup = (RadComboBox)dataItemUpd["SLG_TITLE"].FindControl("ddlEditSalaryGroup");
                    if (ddlEditSalaryGroup != null)
                    {
                        ddlEditSalaryGroup.Items.Add(oLocationItem);

                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            RadComboBoxItem oItem = new RadComboBoxItem();
                            oItem.Value = dr["SLG_ID"].ToString();
                            oItem.Text = dr["SLG_TITLE"].ToString();
                            ddlEditSalaryGroup.Items.Add(oItem);
                        }

                        // Preselection uses the row's SLG_ID data key, closing out the master
                        // lists for this row.
                        string keyValue = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["SLG_ID"].ToString();
                        foreach (RadComboBoxItem product in ddlEditSalaryGroup.Items)
                        {
                            if (product.Value == "0")
                                continue;
                            if (product.Value.Split(',')[0].Equals(keyValue))
                            {
                                product.Selected = true;
                                break;
                            }
                        }
                    }
                }

                // The supervisor lists depend on the page's employee in lblEmp_Id rather than on
                // the grid row. Every data row bound in one pass therefore gets the same
                // candidates and the same preselected entry.
                IBLEmployee objemployee = SetupBLFactory.GetEmployee();

                Envelope objenv = new Envelope();
                EmployeeSchema objemp = new EmployeeSchema();
                // An empty employee id skips the JD lookup and leaves ddlEditFuncToEmployee
                // unfilled.
                if (lblEmp_Id.Text != string.Empty)
                {
                    // The envelope carries the employee id as its master value into
                    // GetJDbyEmployee.
                    objenv.SetMaster(lblEmp_Id.Text);
                    DataSet dsJD = (DataSet)objemployee.GetJDbyEmployee(objenv).GetMaster();
                    // Only the first JD row is used later. With no JD rows the functional list
                    // stays untouched for this row.
                    if (dsJD.Tables[0].Rows.Count > 0)
                    {
                        // The first JD row's JD_ID is kept as a string for the candidate query
                        // below.
                        string jd_id = dsJD.Tables[0].Rows[0]["JD_ID"].ToString();
                        // The candidates come from GetFunctionalToEmployee for the employee's JD,
                        // and each item shows EmpFullName with EMP_ID as its value.
                        objenv.SetMaster(jd_id);
                        DataSet ds1 = (DataSet)objemployee.GetFunctionalToEmployee(objenv).GetMaster();
                        // With no candidates, no items are added, not even the placeholder.
                        if (ds1.Tables[0].Rows.Count > 0)
                        {
                            RadComboBoxItem oLocationItem = new RadComboBoxItem();
                            oLocationItem.Value = "0";
                            //Inserting a custom entry in the top of the list    
                            oLocationItem.Text = "Please Select";
                            GridDataItem dataItemUpd = (GridDataItem)e.Item;
                            // The combo is looked up in this row's FUNT cell. A null result skips
                            // both filling and selection.
                            RadComboBox ddlEditFuncToEmployee = (RadComboBox)dataItemUpd["FUNT"].FindControl("ddlEditFuncToEmployee");
                            if (ddlEditFuncToEmployee != null)
                            {
                                ddlEditFuncToEmployee.Items.Add(oLocationItem);

                                foreach (DataRow dr in ds1.Tables[0].Rows)
                                {
                                    RadComboBoxItem oItem = new RadComboBoxItem();
                                    oItem.Value = dr["EMP_ID"].ToString();
                                    oItem.Text = dr["EmpFullName"].ToString();
                                    ddlEditFuncToEmployee.Items.Add(oItem);
                                }
                                // Preselection compares against the functional supervisor stored
                                // on the employee's latest placement (JBT_ID_FUNC of the JD row),
                                // using the same first-segment rule as the master lists.
                                string keyValue = dsJD.Tables[0].Rows[0]["JBT_ID_FUNC"].ToString();
                                // The key comes from dsJD, not from the row's data keys, which is
                                // why every row selects the same entry. If JBT_ID_FUNC matches no
                                // candidate's EMP_ID, or is empty, nothing is selected.
                                foreach (RadComboBoxItem product in ddlEditFuncToEmployee.Items)
                                {
                                    if (product.Value == "0")
                                        continue;
                                    if (product.Value.Split(',')[0].Equals(keyValue))
                                    {
                                        product.Selected = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }

                // A second employee-logic instance and envelope repeat the JD lookup for the
                // administrative list, so GetJDbyEmployee runs twice for each data row.
                IBLEmployee objemployee1 = SetupBLFactory.GetEmployee();

                Envelope objenv1 = new Envelope();
                // Same empty-id guard as the functional list. Without an id,
                // ddlEditAdminToEmployee is left unfilled.
                if (lblEmp_Id.Text != string.Empty)
                {
                    objenv1.SetMaster(lblEmp_Id.Text);
                    // This dsJD is declared inside this block and holds its own result, separate
                    // from the functional block's dsJD.
                    DataSet dsJD = (DataSet)objemployee1.GetJDbyEmployee(objenv1).GetMaster();
                    if (dsJD.Tables[0].Rows.Count > 0)
                    {
                        // As before, only the first JD row's JD_ID is used.
                        string jd_id = dsJD.Tables[0].Rows[0]["JD_ID"].ToString();
                        // The candidates come from GetAdministrativeToEmployee for the employee's
                        // JD, and items are built as EMP_ID / EmpFullName.
                        objenv1.SetMaster(jd_id);
                        DataSet ds1 = (DataSet)objemployee.GetAdministrativeToEmployee(objenv1).GetMaster();
                        // An empty candidate table adds nothing to ddlEditAdminToEmployee.
                        if (ds1.Tables[0].Rows.Count > 0)
                        {
                            RadComboBoxItem oLocationItem = new RadComboBoxItem();
                            oLocationItem.Value = "0";
                            //Inserting a custom entry in the top of the list    
                            oLocationItem.Text = "Please Select";
                            GridDataItem dataItemUpd = (GridDataItem)e.Item;
                            // The administrative combo sits in the ADMINSTO cell; if it is not
                            // found, filling and selection are skipped.
                            RadComboBox ddlEditAdminToEmployee = (RadComboBox)dataItemUpd["ADMINSTO"].FindControl("ddlEditAdminToEmployee");
                            if (ddlEditAdminToEmployee != null)
                            {
                                ddlEditAdminToEmployee.Items.Add(oLocationItem);

                                foreach (DataRow dr in ds1.Tables[0].Rows)
                                {
                                    RadComboBoxItem oItem = new RadComboBoxItem();
                                    oItem.Value = dr["EMP_ID"].ToString();
                                    oItem.Text = dr["EmpFullName"].ToString();
                                    ddlEditAdminToEmployee.Items.Add(oItem);
                                }
                                // Like the functional list, this one is preselected from the stored
                                // supervisor, here JBT_ID_ADMIN of the JD row.
                                string keyValue = dsJD.Tables[0].Rows[0]["JBT_ID_ADMIN"].ToString();
                                // The loop skips the placeholder and selects the first item whose
                                // first comma segment equals JBT_ID_ADMIN.
                                foreach (RadComboBoxItem product in ddlEditAdminToEmployee.Items)
                                {
                                    if (product.Value == "0")
                                        continue;
                                    if (product.Value.Split(',')[0].Equals(keyValue))
                                    {
                                        product.Selected = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // The footer row holds the add controls for a new placement. Its lists mirror the
            // data-row ones but use ddlAdd* control IDs and mark no item selected. This branch
            // also queries every list again, separately from the data rows bound in the same pass.
            if (e.Item is GridFooterItem && !e.Item.IsInEditMode)
            {
                // Location for the add row is read fresh from active records, the same way as for
                // data rows.
                IBLOperations bl = SetupBLFactory.GetLocation();
                DataSet ds = (DataSet)bl.GetAll(RecordStatus.Active).GetMaster();

                // With no active locations, ddlAddLocation gets no items, placeholder included.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem oLocationItem = new RadComboBoxItem();
                    oLocationItem.Value = "0";
                    //Inserting a custom entry in the top of the list    
                    oLocationItem.Text = "Please Select";
                    // Footer cells are addressed by the same column unique names as data cells, so
                    // LOC_TITLE finds the footer cell of the location column.
                    GridFooterItem footerItemAdd = (GridFooterItem)e.Item;
                    RadComboBox ddlAddLocation = (RadComboBox)footerItemAdd["LOC_TITLE"].FindControl("ddlAddLocation");
                    if (ddlAddLocation != null)
                    {
                        // Placeholder "0" at index 0, then one item per active location, value
                        // LOC_ID and text LOC_TITLE.
                        ddlAddLocation.Items.Add(oLocationItem);

                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            RadComboBoxItem oItem = new RadComboBoxItem();
                            oItem.Value = dr["LOC_ID"].ToString();
                            oItem.Text = dr["LOC_TITLE"].ToString();
                            ddlAddLocation.Items.Add(oItem);
                        }
                    }
                }

                // Department list for the add row: DPT_ID and DPT_TITLE go into ddlAddDepartment
                // in the DPT_TITLE footer cell.
                bl = SetupBLFactory.GetDepartment();
                ds = (DataSet)bl.GetAll(RecordStatus.Active).GetMaster();
                if (ds.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem oLocationItem = new RadComboBoxItem();
                    oLocationItem.Value = "0";
                    //Inserting a custom entry in the top of the list    
                    oLocationItem.Text = "Please Select";
                    GridFooterItem footerItemAdd = (GridFooterItem)e.Item;
                    RadComboBox ddlAddDepartment = (RadComboBox)footerItemAdd["DPT_TITLE"].FindControl("ddlAddDepartment");
                    if (ddlAddDepartment != null)
                    {
                        ddlAddDepartment.Items.Add(oLocationItem);

                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            RadComboBoxItem oItem = new RadComboBoxItem();
                            oItem.Value = dr["DPT_ID"].ToString();
                            oItem.Text = dr["DPT_TITLE"].ToString();
                            ddlAddDepartment.Items.Add(oItem);
                        }
                    }
                }

                // Section list for the add row: SEC_ID and SEC_TITLE go into ddlAddSection.
                bl = SetupBLFactory.GetSection();
                ds = (DataSet)bl.GetAll(RecordStatus.Active).GetMaster();
                if (ds.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem oLocationItem = new RadComboBoxItem();
                    oLocationItem.Value = "0";
                    //Inserting a custom entry in the top of the list    
                    oLocationItem.Text = "Please Select";
                    GridFooterItem footerItemAdd = (GridFooterItem)e.Item;
                    RadComboBox ddlAddSection = (RadComboBox)footerItemAdd["SEC_TITLE"].FindControl("ddlAddSection");
                    if (ddlAddSection != null)
                    {
                        ddlAddSection.Items.Add(oLocationItem);

                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            RadComboBoxItem oItem = new RadComboBoxItem();
                            oItem.Value = dr["SEC_ID"].ToString();
                            oItem.Text = dr["SEC_TITLE"].ToString();
                            ddlAddSection.Items.Add(oItem);
                        }
                    }
                }

                // Shift list for the add row: SHT_ID and SHT_TITLE go into ddlAddShift.
                bl = SetupBLFactory.GetShift();
                ds = (DataSet)bl.GetAll(RecordStatus.Active).GetMaster();
                if (ds.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem oLocationItem = new RadComboBoxItem();
                    oLocationItem.Value = "0";
                    //Inserting a custom entry in the top of the list    
                    oLocationItem.Text = "Please Select";
                    GridFooterItem footerItemAdd = (GridFooterItem)e.Item;
                    RadComboBox ddlAddShift = (RadComboBox)footerItemAdd["SHT_TITLE"].FindControl("ddlAddShift");
                    if (ddlAddShift != null)
                    {
                        ddlAddShift.Items.Add(oLocationItem);

                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            RadComboBoxItem oItem = new RadComboBoxItem();
                            oItem.Value = dr["SHT_ID"].ToString();
                            oItem.Text = dr["SHT_TITLE"].ToString();
                            ddlAddShift.Items.Add(oItem);
                        }
                    }
                }

                // Designation list for the add row: DSG_ID and DSG_TITLE go into
                // ddlAddDesignation.
                bl = SetupBLFactory.GetDesignation();
                ds = (DataSet)bl.GetAll(RecordStatus.Active).GetMaster();
                if (ds.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem oLocationItem = new RadComboBoxItem();
                    oLocationItem.Value = "0";
                    //Inserting a custom entry in the top of the list    
                    oLocationItem.Text = "Please Select";
                    GridFooterItem footerItemAdd = (GridFooterItem)e.Item;
                    RadComboBox ddlAddDesignation = (RadComboBox)footerItemAdd["DSG_TITLE"].FindControl("ddlAddDesignation");
                    if (ddlAddDesignation != null)
                    {
                        ddlAddDesignation.Items.Add(oLocationItem);

                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            RadComboBoxItem oItem = new RadComboBoxItem();
                            oItem.Value = dr["DSG_ID"].ToString();
                            oItem.Text = dr["DSG_TITLE"].ToString();
                            ddlAddDesignation.Items.Add(oItem);
                        }
                    }
                }

                // Grade list for the add row: EMPG_ID and EMPG_TITLE go into ddlAddEmpGrade.
                bl = SetupBLFactory.GetEmployeeGrade();
                ds = (DataSet)bl.GetAll(RecordStatus.Active).GetMaster();
                if (ds.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem oLocationItem = new RadComboBoxItem();
                    oLocationItem.Value = "0";
                    //Inserting a custom entry in the top of the list    
                    oLocationItem.Text = "Please Select";
                    GridFooterItem footerItemAdd = (GridFooterItem)e.Item;
                    RadComboBox ddlAddEmpGrade = (RadComboBox)footerItemAdd["EMPG_TITLE"].FindControl("ddlAddEmpGrade");
                    if (ddlAddEmpGrade != null)
                    {
                        ddlAddEmpGrade.Items.Add(oLocationItem);

                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            RadComboBoxItem oItem = new RadComboBoxItem();
                            oItem.Value = dr["EMPG_ID"].ToString();
                            oItem.Text = dr["EMPG_TITLE"].ToString();
                            ddlAddEmpGrade.Items.Add(oItem);
                        }
                    }
                }

                // Employee type list for the add row: EMT_ID and EMT_TITLE go into ddlAddEmpType.
                bl = SetupBLFactory.GetEmployeeType();
                ds = (DataSet)bl.GetAll(RecordStatus.Active).GetMaster();
                if (ds.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem oLocationItem = new RadComboBoxItem();
                    oLocationItem.Value = "0";
                    //Inserting a custom entry in the top of the list    
                    oLocationItem.Text = "Please Select";
                    GridFooterItem footerItemAdd = (GridFooterItem)e.Item;
                    RadComboBox ddlAddEmpType = (RadComboBox)footerItemAdd["EMT_TITLE"].FindControl("ddlAddEmpType");
                    if (ddlAddEmpType != null)
                    {
                        ddlAddEmpType.Items.Add(oLocationItem);

                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            RadComboBoxItem oItem = new RadComboBoxItem();
                            oItem.Value = dr["EMT_ID"].ToString();
                            oItem.Text = dr["EMT_TITLE"].ToString();
                            ddlAddEmpType.Items.Add(oItem);
                        }
                    }
                }

                // Salary group list for the add row: SLG_ID and SLG_TITLE go into
                // ddlAddSalaryGroup.
                bl = SetupBLFactory.GetSalaryGroup();
                ds = (DataSet)bl.GetAll(RecordStatus.Active).GetMaster();
                if (ds.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem oLocationItem = new RadComboBoxItem();
                    oLocationItem.Value = "0";
                    //Inserting a custom entry in the top of the list    
                    oLocationItem.Text = "Please Select";
                    GridFooterItem footerItemAdd = (GridFooterItem)e.Item;
                    RadComboBox ddlAddSalaryGroup = (RadComboBox)footerItemAdd["SLG_TITLE"].FindControl("ddlAddSalaryGroup");
                    if (ddlAddSalaryGroup != null)
                    {
                        ddlAddSalaryGroup.Items.Add(oLocationItem);

                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            RadComboBoxItem oItem = new RadComboBoxItem();
                            oItem.Value = dr["SLG_ID"].ToString();
                            oItem.Text = dr["SLG_TITLE"].ToString();
                            ddlAddSalaryGroup.Items.Add(oItem);
                        }
                    }
                }

                // The functional supervisor candidates for the add row use the same two-step
                // lookup, employee id to JD id to candidates, but without preselection.
                IBLEmployee objemployee = SetupBLFactory.GetEmployee();

                Envelope objenv = new Envelope();
                EmployeeSchema objemp = new EmployeeSchema();
                // An empty lblEmp_Id leaves ddlAddFuncToEmployee unfilled.
                if (lblEmp_Id.Text != string.Empty)
                {
                    objenv.SetMaster(lblEmp_Id.Text);
                    // The employee's JD rows are fetched; only the first row's JD_ID is used
                    // below.
                    DataSet dsJD = (DataSet)objemployee.GetJDbyEmployee(objenv).GetMaster();
                    if (dsJD.Tables[0].Rows.Count > 0)
                    {
                        string jd_id = dsJD.Tables[0].Rows[0]["JD_ID"].ToString();
                        // The same envelope is loaded with the JD id before the candidate query.
                        objenv.SetMaster(jd_id);
                        // GetFunctionalToEmployee returns candidates whose EMP_ID becomes the item
                        // value and EmpFullName the text.
                        DataSet ds1 = (DataSet)objemployee.GetFunctionalToEmployee(objenv).GetMaster();
                        if (ds1.Tables[0].Rows.Count > 0)
                        {
                            RadComboBoxItem oLocationItem = new RadComboBoxItem();
                            oLocationItem.Value = "0";
                            //Inserting a custom entry in the top of the list    
                            oLocationItem.Text = "Please Select";
                            GridFooterItem footerItemAdd = (GridFooterItem)e.Item;
                            // The combo is found in the footer's FUNT cell; a null result skips
                            // filling.
                            RadComboBox ddlAddFuncToEmployee = (RadComboBox)footerItemAdd["FUNT"].FindControl("ddlAddFuncToEmployee");
                            if (ddlAddFuncToEmployee != null)
                            {
                                ddlAddFuncToEmployee.Items.Add(oLocationItem);

                                foreach (DataRow dr in ds1.Tables[0].Rows)
                                {
                                    RadComboBoxItem oItem = new RadComboBoxItem();
                                    oItem.Value = dr["EMP_ID"].ToString();
                                    oItem.Text = dr["EmpFullName"].ToString();
                                    ddlAddFuncToEmployee.Items.Add(oItem);
                                }
                            }
                        }
                    }
                }

                // The administrative candidates for the add row repeat the JD lookup with their
                // own instance and envelope.
                IBLEmployee objemployee1 = SetupBLFactory.GetEmployee();

                Envelope objenv1 = new Envelope();
                // An empty employee id leaves ddlAddAdminToEmployee unfilled.
                if (lblEmp_Id.Text != string.Empty)
                {
                    objenv1.SetMaster(lblEmp_Id.Text);
                    DataSet dsJD = (DataSet)objemployee1.GetJDbyEmployee(objenv1).GetMaster();
                    if (dsJD.Tables[0].Rows.Count > 0)
                    {
                        string jd_id = dsJD.Tables[0].Rows[0]["JD_ID"].ToString();
                        objenv1.SetMaster(jd_id);
                        // GetAdministrativeToEmployee is called with the JD id now held in
                        // objenv1.
                        DataSet ds1 = (DataSet)objemployee.GetAdministrativeToEmployee(objenv1).GetMaster();
                        if (ds1.Tables[0].Rows.Count > 0)
                        {
                            RadComboBoxItem oLocationItem = new RadComboBoxItem();
                            oLocationItem.Value = "0";
                            //Inserting a custom entry in the top of the list    
                            oLocationItem.Text = "Please Select";
                            GridFooterItem footerItemAdd = (GridFooterItem)e.Item;
                            // The combo is found in the footer's ADMINSTO cell and filled as
                            // EMP_ID value with EmpFullName text, after the placeholder.
                            RadComboBox ddlAddAdminToEmployee = (RadComboBox)footerItemAdd["ADMINSTO"].FindControl("ddlAddAdminToEmployee");
                            if (ddlAddAdminToEmployee != null)
                            {
                                ddlAddAdminToEmployee.Items.Add(oLocationItem);

                                foreach (DataRow dr in ds1.Tables[0].Rows)
                                {
                                    RadComboBoxItem oItem = new RadComboBoxItem();
                                    oItem.Value = dr["EMP_ID"].ToString();
                                    oItem.Text = dr["EmpFullName"].ToString();
                                    ddlAddAdminToEmployee.Items.Add(oItem);
                                }
                            }
                        }
                    }
                }

                // The period list is built differently from the others: the DataTable is assigned
                // as DataSource, and DataBind creates the items instead of a manual loop.
                IBLCalenderPeriod blbank = SetupBLFactory.GetCalenderPeriod();
                // GetCurrentPeriod takes no envelope, and its master value is cast to DataSet like
                // the other results.
                DataSet dsbank = (DataSet)blbank.GetCurrentPeriod().GetMaster();

                // The period combo is filled only when a current period row exists; otherwise it
                // is left as declared.
                if (dsbank.Tables[0].Rows.Count > 0)
                {
                    GridFooterItem footerItemAdd = (GridFooterItem)e.Item;
                    // The CLP_DESCRIPTION footer cell is expected to contain ddlAddPeriod, because
                    // the next lines set its data source straight away.
                    RadComboBox ddlAddPeriod = (RadComboBox)footerItemAdd["CLP_DESCRIPTION"].FindControl("ddlAddPeriod");
                    // Every row of the period table is bound, with CLP_DESCRIPTION shown as text
                    // and CLP_ID stored as value.
                    ddlAddPeriod.DataSource = dsbank.Tables[0];
                    ddlAddPeriod.DataTextField = "CLP_DESCRIPTION";
                    ddlAddPeriod.DataValueField = "CLP_ID";
                    ddlAddPeriod.DataBind();
                    // The placeholder is inserted after DataBind so it lands at index 0, ahead of
                    // the bound periods. Its value is the text "Please Select" rather than "0", so
                    // any code reading this combo's value sees that string when no period is
                    // chosen.
                    ddlAddPeriod.Items.Insert(0, new RadComboBoxItem("Please Select", "Please Select"));
                }
            }
        }
    }
}
