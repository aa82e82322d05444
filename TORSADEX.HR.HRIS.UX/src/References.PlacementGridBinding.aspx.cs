/*
 * Turns business-layer DataSets into RadComboBox items while a Telerik RadGrid binds its rows, so
 * placement rows offer setup choices and reporting-employee choices. Every list follows the same
 * path. A business call yields a DataSet, and the rows of its first table become items after a "0"
 * placeholder. On data rows, a key from the row's DataKeyValues or from the employee's JD row then
 * marks one item as selected. The only page state read is the lblEmp_Id label, which feeds both
 * reporting lists in both branches and has to hold its value before binding for them to fill.
 * Worked count: with ten data rows not in edit mode and a JD row found, one bind makes 10 × 12 =
 * 120 data calls for the rows (eight setup fetches plus four employee calls each), and 13 for the
 * footer, which adds the current-period lookup, for 133 in all.
 */
using System;
using System.Collections;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.SETUP.CORE;
using System.Data;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
using System.Web.UI.DataVisualization.Charting;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class References : BaseClass
    {

        /// <summary>
        /// Fills the grid's combo boxes as items are bound. Data rows that are not in edit mode get
        /// the "ddlEdit..." controls filled, with the row's current value preselected. The footer
        /// gets the "ddlAdd..." controls, with nothing preselected. Each region calls the business
        /// layer again, so every list is fetched once per bound data row, plus once for the footer.
        /// </summary>
        protected void Place_ItemDataBound(object sender, GridItemEventArgs e)
        {

            // Only data rows not in edit mode reach this branch, so the Edit combo boxes are
            // filled from here. Header, pager and other item types are left alone.
            if (e.Item is GridDataItem && !e.Item.IsInEditMode)
            {


                #region Location
                // The factory is asked for an operations object in every region of every bound
                // row. The handler keeps no result between rows, so each row repeats all of these
                // fetches.
                IBLOperations blLocation = SetupBLFactory.GetLocation();
                DataSet dsLocation;

                // The master is cast explicitly, so a master that is not a DataSet throws
                // InvalidCastException here. The DataSet must also contain at least one table,
                // because Tables[0] is read without a table-count check.
                dsLocation = (DataSet)blLocation.GetAll(RecordStatus.All).GetMaster();
                // When the master table has no rows, the combo box receives no items at all, not
                // even the placeholder. This is the same in every region below.
                if (dsLocation.Tables[0].Rows.Count > 0)
                {
                    // The placeholder is built before the control lookup, so when the control is
                    // missing it is dropped unused. Its value "0" is the marker the selection loop
                    // tests to skip it.
                    RadComboBoxItem ddlItem = new RadComboBoxItem();
                    ddlItem.Value = "0";
                    ddlItem.Text = "Please Select";

                    // This cast cannot fail, because the enclosing test already proved e.Item is a
                    // GridDataItem. Its string indexer picks the cell by the column's UniqueName.
                    GridDataItem gridEditItem = ((GridDataItem)e.Item);
                    // The lookup goes through the "LOC_TITLE" cell. If the template has no control
                    // with this ID, FindControl returns null and the region is skipped silently.
                    RadComboBox ddlLocation = (RadComboBox)gridEditItem["LOC_TITLE"].FindControl("ddlEditLocation");
                    // A control found under this ID but of another type would already have thrown
                    // InvalidCastException on the cast above. Only an absent control reaches this
                    // test as null.
                    if (ddlLocation != null)
                    {
                        // The placeholder is added before the data rows so it always sits at index
                        // 0.
                        ddlLocation.Items.Add(ddlItem);

                        // Items follow the row order of the first table as returned, with no
                        // sorting or de-duplication. The business layer therefore decides the
                        // order the user sees after the placeholder.
                        foreach (DataRow dr in dsLocation.Tables[0].Rows)
                        {
                            ddlItem = new RadComboBoxItem();
                            // ToString on a DBNull id gives an empty string, so such a row yields
                            // an item with value "" that no non-empty key can preselect.
                            ddlItem.Value = dr["LOC_ID"].ToString();
                            // The title column supplies only the display text. Matching below
                            // never looks at it, so two locations with the same title stay
                            // distinct by value.
                            ddlItem.Text = dr["LOC_TITLE"].ToString();

                            // ddlItem is pointed at a new object before each Add, so the
                            // placeholder added earlier keeps its own value and text.
                            ddlLocation.Items.Add(ddlItem);
                        }
                        // The row's key comes from DataKeyValues at this item's index. "LOC_ID"
                        // must be listed in the table view's DataKeyNames. If it is not, the
                        // Hashtable lookup yields null and ToString throws a
                        // NullReferenceException, which stops binding for the whole grid.
                        string strID = ((Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["LOC_ID"].ToString();

                        // Worked case: with items "0", "5" and "12" and strID "12", the loop skips
                        // "0", compares "5" without a match, then marks "12" and stops, leaving
                        // any later items unvisited.
                        foreach (RadComboBoxItem item in ddlLocation.Items)
                        {
                            // The placeholder is skipped so a row whose key happens to be "0"
                            // never selects "Please Select".
                            if (item.Value == "0")
                            {
                                continue;
                            }
                            // Only the text before the first comma is compared, and a value with
                            // no comma is compared whole. For example, a value of "12,3" matches a
                            // key of "12", and so does "12". The comparison is ordinal and
                            // case-sensitive.
                            if (item.Value.Split(',')[0].Equals(strID))
                            {
                                // Marking the matched item is the only change made. The
                                // placeholder's Selected flag is not touched and was never set
                                // when it was created.
                                item.Selected = true;
                                // Stops at the first match, so if two list rows share an id only
                                // the earlier one is selected. With no match, nothing is marked,
                                // and the placeholder at index 0 stays the shown item.
                                break;
                            }
                        }
                    }

                }
                #endregion
                #region Department
                // The location variables are reused for each later setup entity. Only the factory
                // method and the column names change from region to region.
                blLocation = SetupBLFactory.GetDepartment();
                dsLocation = (DataSet)blLocation.GetAll(RecordStatus.All).GetMaster();
                if (dsLocation.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem ddlItem = new RadComboBoxItem();
                    ddlItem.Value = "0";
                    ddlItem.Text = "Please Select";

                    GridDataItem gridEditItem = ((GridDataItem)e.Item);
                    // Cell "DPT_TITLE" must hold a control with ID "ddlEditDepartment". If either
                    // name differs from the markup, this list stays empty and no error is raised.
                    RadComboBox ddlDepartment = (RadComboBox)gridEditItem["DPT_TITLE"].FindControl("ddlEditDepartment");
                    if (ddlDepartment != null)
                    {
                        ddlDepartment.Items.Add(ddlItem);

                        foreach (DataRow dr in dsLocation.Tables[0].Rows)
                        {
                            ddlItem = new RadComboBoxItem();
                            // Values come from DPT_ID and are compared with the row key as ordinal
                            // strings. Both sides must therefore print the id the same way: for
                            // example, "7" and "07" do not match.
                            ddlItem.Value = dr["DPT_ID"].ToString();
                            ddlItem.Text = dr["DPT_TITLE"].ToString();

                            ddlDepartment.Items.Add(ddlItem);
                        }
                        // Needs "DPT_ID" in DataKeyNames, or the lookup throws as described for
                        // location.
                        string strID = ((Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["DPT_ID"].ToString();

                        foreach (RadComboBoxItem item in ddlDepartment.Items)
                        {
                            if (item.Value == "0")
                            {
                                continue;
                            }
                            if (item.Value.Split(',')[0].Equals(strID))
                            {
                                item.Selected = true;
                                break;
                            }
                        }
                    }

                }
                #endregion
                #region Section
                // A change to the fill or match logic must be repeated in every one of these
                // copies, edit and footer alike, since no shared helper is used.
                blLocation = SetupBLFactory.GetSection();
                dsLocation = (DataSet)blLocation.GetAll(RecordStatus.All).GetMaster();

                if (dsLocation.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem ddlItem = new RadComboBoxItem();
                    ddlItem.Value = "0";
                    ddlItem.Text = "Please Select";

                    GridDataItem gridEditItem = ((GridDataItem)e.Item);
                    RadComboBox ddlSection = (RadComboBox)gridEditItem["SEC_TITLE"].FindControl("ddlEditSection");
                    if (ddlSection != null)
                    {
                        ddlSection.Items.Add(ddlItem);

                        foreach (DataRow dr in dsLocation.Tables[0].Rows)
                        {
                            ddlItem = new RadComboBoxItem();
                            // Section preselection applies only when a SEC_ID printed here equals,
                            // character for character, the SEC_ID data key read below.
                            ddlItem.Value = dr["SEC_ID"].ToString();
                            ddlItem.Text = dr["SEC_TITLE"].ToString();

                            ddlSection.Items.Add(ddlItem);
                        }
                        // Needs "SEC_ID" in DataKeyNames, or the lookup throws as described for
                        // location.
                        string strID = ((Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["SEC_ID"].ToString();

                        foreach (RadComboBoxItem item in ddlSection.Items)
                        {
                            if (item.Value == "0")
                            {
                                continue;
                            }
                            if (item.Value.Split(',')[0].Equals(strID))
                            {
                                item.Selected = true;
                                break;
                            }
                        }
                    }

                }
                #endregion
                #region Shift
                blLocation = SetupBLFactory.GetShift();
                dsLocation = (DataSet)blLocation.GetAll(RecordStatus.All).GetMaster();
                if (dsLocation.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem ddlItem = new RadComboBoxItem();
                    ddlItem.Value = "0";
                    ddlItem.Text = "Please Select";

                    GridDataItem gridEditItem = ((GridDataItem)e.Item);
                    RadComboBox ddlShift = (RadComboBox)gridEditItem["SHT_TITLE"].FindControl("ddlEditShift");
                    if (ddlShift != null)
                    {
                        ddlShift.Items.Add(ddlItem);

                        foreach (DataRow dr in dsLocation.Tables[0].Rows)
                        {
                            ddlItem = new RadComboBoxItem();
                            // A shift row whose SHT_ID is DBNull becomes an item with value "".
                            // The selection loop can match it only against a key that also prints
                            // as an empty string.
                            ddlItem.Value = dr["SHT_ID"].ToString();
                            ddlItem.Text = dr["SHT_TITLE"].ToString();

                            ddlShift.Items.Add(ddlItem);
                        }
                        // Needs "SHT_ID" in DataKeyNames, or the lookup throws as described for
                        // location.
                        string strID = ((Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["SHT_ID"].ToString();

                        foreach (RadComboBoxItem item in ddlShift.Items)
                        {
                            if (item.Value == "0")
                            {
                                continue;
                            }
                            if (item.Value.Split(',')[0].Equals(strID))
                            {
                                item.Selected = true;
                                break;
                            }
                        }
                    }

                }
                #endregion
                #region Designation
                blLocation = SetupBLFactory.GetDesignation();
                dsLocation = (DataSet)blLocation.GetAll(RecordStatus.All).GetMaster();

                if (dsLocation.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem ddlItem = new RadComboBoxItem();
                    ddlItem.Value = "0";
                    ddlItem.Text = "Please Select";

                    GridDataItem gridEditItem = ((GridDataItem)e.Item);
                    RadComboBox ddlDesignation = (RadComboBox)gridEditItem["DSG_TITLE"].FindControl("ddlEditDesignation");
                    if (ddlDesignation != null)
                    {
                        ddlDesignation.Items.Add(ddlItem);

                        foreach (DataRow dr in dsLocation.Tables[0].Rows)
                        {
                            ddlItem = new RadComboBoxItem();
                            // DSG_TITLE is both the display column read here and the name of the
                            // cell that holds the combo box.
                            ddlItem.Value = dr["DSG_ID"].ToString();
                            ddlItem.Text = dr["DSG_TITLE"].ToString();

                            ddlDesignation.Items.Add(ddlItem);
                        }

                        // Needs "DSG_ID" in DataKeyNames, or the lookup throws as described for
                        // location.
                        string strID = ((Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["DSG_ID"].ToString();

                        foreach (RadComboBoxItem item in ddlDesignation.Items)
                        {
                            if (item.Value == "0")
                            {
                                continue;
                            }
                            if (item.Value.Split(',')[0].Equals(strID))
                            {
                                item.Selected = true;
                                break;
                            }
                        }
                    }

                }
                #endregion
                #region EmployeeGrade
                blLocation = SetupBLFactory.GetEmployeeGrade();
                dsLocation = (DataSet)blLocation.GetAll(RecordStatus.All).GetMaster();


                if (dsLocation.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem ddlItem = new RadComboBoxItem();
                    ddlItem.Value = "0";
                    ddlItem.Text = "Please Select";

                    GridDataItem gridEditItem = ((GridDataItem)e.Item);
                    // The grade control ID uses the short form "EmpGrade", while the factory
                    // method says EmployeeGrade and the columns use the EMPG prefix. A search by
                    // one of these names misses the others.
                    RadComboBox ddlEmpGrade = (RadComboBox)gridEditItem["EMPG_TITLE"].FindControl("ddlEditEmpGrade");
                    if (ddlEmpGrade != null)
                    {
                        ddlEmpGrade.Items.Add(ddlItem);

                        foreach (DataRow dr in dsLocation.Tables[0].Rows)
                        {
                            ddlItem = new RadComboBoxItem();
                            ddlItem.Value = dr["EMPG_ID"].ToString();
                            ddlItem.Text = dr["EMPG_TITLE"].ToString();

                            ddlEmpGrade.Items.Add(ddlItem);
                        }

                        // Needs "EMPG_ID" in DataKeyNames, or the lookup throws as described for
                        // location.
                        string strID = ((Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["EMPG_ID"].ToString();

                        foreach (RadComboBoxItem item in ddlEmpGrade.Items)
                        {
                            if (item.Value == "0")
                            {
                                continue;
                            }
                            if (item.Value.Split(',')[0].Equals(strID))
                            {
                                item.Selected = true;
                                break;
                            }
                        }
                    }

                }
                #endregion
                #region EmpType
                blLocation = SetupBLFactory.GetEmployeeType();
                dsLocation = (DataSet)blLocation.GetAll(RecordStatus.All).GetMaster();

                if (dsLocation.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem ddlItem = new RadComboBoxItem();
                    ddlItem.Value = "0";
                    ddlItem.Text = "Please Select";

                    GridDataItem gridEditItem = ((GridDataItem)e.Item);
                    // Employee type follows the same split: control "ddlEditEmpType", factory
                    // GetEmployeeType, and cell and columns with the EMT prefix.
                    RadComboBox ddlEmpType = (RadComboBox)gridEditItem["EMT_TITLE"].FindControl("ddlEditEmpType");
                    if (ddlEmpType != null)
                    {
                        ddlEmpType.Items.Add(ddlItem);

                        foreach (DataRow dr in dsLocation.Tables[0].Rows)
                        {
                            ddlItem = new RadComboBoxItem();
                            ddlItem.Value = dr["EMT_ID"].ToString();
                            ddlItem.Text = dr["EMT_TITLE"].ToString();

                            ddlEmpType.Items.Add(ddlItem);
                        }

                        // Needs "EMT_ID" in DataKeyNames, or the lookup throws as described for
                        // location.
                        string strID = ((Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["EMT_ID"].ToString();

                        foreach (RadComboBoxItem item in ddlEmpType.Items)
                        {
                            if (item.Value == "0")
                            {
                                continue;
                            }
                            if (item.Value.Split(',')[0].Equals(strID))
                            {
                                item.Selected = true;
                                break;
                            }
                        }
                    }

                }
                #endregion
                #region Salary Group
                blLocation = SetupBLFactory.GetSalaryGroup();
                dsLocation = (DataSet)blLocation.GetAll(RecordStatus.All).GetMaster();

                if (dsLocation.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem ddlItem = new RadComboBoxItem();
                    ddlItem.Value = "0";
                    ddlItem.Text = "Please Select";

                    GridDataItem gridEditItem = ((GridDataItem)e.Item);
                    RadComboBox ddlSalaryGroup = (RadComboBox)gridEditItem["SLG_TITLE"].FindControl("ddlEditSalaryGroup");
                    if (ddlSalaryGroup != null)
                    {
                        ddlSalaryGroup.Items.Add(ddlItem);

                        foreach (DataRow dr in dsLocation.Tables[0].Rows)
                        {
                            ddlItem = new RadComboBoxItem();
                            // SLG_ID becomes the value, and the salary-group preselection depends
                            // on the SLG_ID data key printing the same way.
                            ddlItem.Value = dr["SLG_ID"].ToString();
                            ddlItem.Text = dr["SLG_TITLE"].ToString();

                            ddlSalaryGroup.Items.Add(ddlItem);
                        }

                        // Needs "SLG_ID" in DataKeyNames, or the lookup throws as described for
                        // location.
                        string strID = ((Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["SLG_ID"].ToString();

                        foreach (RadComboBoxItem item in ddlSalaryGroup.Items)
                        {
                            if (item.Value == "0")
                            {
                                continue;
                            }
                            if (item.Value.Split(',')[0].Equals(strID))
                            {
                                item.Selected = true;
                                break;
                            }
                        }
                    }

                }
                #endregion

                #region Functional To Employee
                // The reporting-employee lists depend on the employee id held in lblEmp_Id, not on
                // the grid row. Every data row therefore gets the same list of candidates.
                IBLEmployee _iblEmployee = SetupBLFactory.GetEmployee();
                // The envelope carries the argument for each employee business call. SetMaster
                // places the value, and GetMaster on the call's result yields the DataSet read
                // below.
                IEnvelope enEmployee = new Envelope();
                EmployeeSchema employeeSchema = new EmployeeSchema();
                // With an empty label, both the functional and the administrative combo boxes stay
                // empty, without even a placeholder.
                if (lblEmp_Id.Text != string.Empty)
                {
                    // The label text is sent untrimmed. A label holding only spaces passes the
                    // empty-string test and is still sent as the employee id.
                    enEmployee.SetMaster(lblEmp_Id.Text);
                    // The employee must have at least one row from GetJDbyEmployee before either
                    // reporting list is loaded. When there is none, both lists stay empty.
                    DataSet dsJD = (DataSet)_iblEmployee.GetJDbyEmployee(enEmployee).GetMaster();
                    // This count test guards the Rows[0] reads of JD_ID and the reporting columns.
                    // The table itself must still exist, since Tables[0] is read first.
                    if (dsJD.Tables[0].Rows.Count > 0)
                    {
                        // Only the first JD row is read, here and for the preselection key below.
                        // Any further rows from GetJDbyEmployee have no effect.
                        string jd_id = dsJD.Tables[0].Rows[0]["JD_ID"].ToString();

                        // The candidates come from GetFunctionalToEmployee for the employee's JD,
                        // set on the envelope just below.
                        enEmployee.SetMaster(jd_id);
                        // The same envelope that carried the employee id has now been given the JD
                        // id by a second SetMaster call before this lookup runs.
                        DataSet dsFunct = (DataSet)_iblEmployee.GetFunctionalToEmployee(enEmployee).GetMaster();
                        // With no candidates, the combo box gets no placeholder either, matching
                        // the empty-list rule of the setup regions.
                        if (dsFunct.Tables[0].Rows.Count > 0)
                        {
                            RadComboBoxItem ddlItem = new RadComboBoxItem();
                            ddlItem.Value = "0";
                            ddlItem.Text = "Please Select";

                            // The cell and control lookups happen only after both employee calls
                            // have returned rows, so a missing control here still costs those two
                            // calls.
                            GridDataItem gridEditItem = ((GridDataItem)e.Item);
                            // The functional list lives in cell "FUNT", a name that does not
                            // follow the display-column pattern of the setup regions.
                            RadComboBox ddlFuncToEmployee = (RadComboBox)gridEditItem["FUNT"].FindControl("ddlEditFuncToEmployee");
                            if (ddlFuncToEmployee != null)
                            {
                                ddlFuncToEmployee.Items.Add(ddlItem);

                                foreach (DataRow dr in dsFunct.Tables[0].Rows)
                                {
                                    ddlItem = new RadComboBoxItem();
                                    // EMP_ID becomes the value and EmpFullName the text. The
                                    // stored key read below must therefore be an EMP_ID string for
                                    // a match.
                                    ddlItem.Value = dr["EMP_ID"].ToString();
                                    ddlItem.Text = dr["EmpFullName"].ToString();

                                    ddlFuncToEmployee.Items.Add(ddlItem);
                                }

                                // Preselection uses the functional supervisor stored on the
                                // employee's latest placement, JBT_ID_FUNC of the JD row above.
                                string strID = dsJD.Tables[0].Rows[0]["JBT_ID_FUNC"].ToString();

                                // Because the key comes from the JD row rather than from
                                // DataKeyValues, every data row on the page ends up with the same
                                // functional entry selected.
                                foreach (RadComboBoxItem item in ddlFuncToEmployee.Items)
                                {
                                    if (item.Value == "0")
                                    {
                                        continue;
                                    }
                                    if (item.Value.Split(',')[0].Equals(strID))
                                    {
                                        item.Selected = true;
                                        break;
                                    }
                                }
                            }

                        }
                    }
                }
                #endregion

                #region Administrative To Employee

                // A fresh envelope is built here before the employee id is set on it again for the
                // administrative list's JD lookup.
                _iblEmployee = SetupBLFactory.GetEmployee();
                enEmployee = new Envelope();
                if (lblEmp_Id.Text != string.Empty)
                {
                    enEmployee.SetMaster(lblEmp_Id.Text);
                    // GetJDbyEmployee runs again with the same employee id. Each data row
                    // therefore fetches the JD twice, once per reporting region, and both regions
                    // read its first row.
                    DataSet dsJD = (DataSet)_iblEmployee.GetJDbyEmployee(enEmployee).GetMaster();
                    if (dsJD.Tables[0].Rows.Count > 0)
                    {
                        string jd_id = dsJD.Tables[0].Rows[0]["JD_ID"].ToString();

                        // The candidates come from GetAdministrativeToEmployee for the employee's
                        // JD. Their items are shaped exactly like the functional list: EMP_ID as
                        // the value and EmpFullName as the text.
                        enEmployee.SetMaster(jd_id);
                        // The variable keeps the name dsFunct, but here it holds the result of
                        // GetAdministrativeToEmployee.
                        DataSet dsFunct = (DataSet)_iblEmployee.GetAdministrativeToEmployee(enEmployee).GetMaster();
                        if (dsFunct.Tables[0].Rows.Count > 0)
                        {
                            RadComboBoxItem ddlItem = new RadComboBoxItem();
                            ddlItem.Value = "0";
                            ddlItem.Text = "Please Select";

                            GridDataItem gridEditItem = ((GridDataItem)e.Item);
                            RadComboBox ddlAdminToEmployee = (RadComboBox)gridEditItem["ADMINSTO"].FindControl("ddlEditAdminToEmployee");
                            if (ddlAdminToEmployee != null)
                            {
                                ddlAdminToEmployee.Items.Add(ddlItem);

                                foreach (DataRow dr in dsFunct.Tables[0].Rows)
                                {
                                    ddlItem = new RadComboBoxItem();
                                    ddlItem.Value = dr["EMP_ID"].ToString();
                                    ddlItem.Text = dr["EmpFullName"].ToString();

                                    ddlAdminToEmployee.Items.Add(ddlItem);
                                }

                                // Uses the administrative supervisor stored on the same placement,
                                // JBT_ID_ADMIN of the JD row above.
                                string strID = dsJD.Tables[0].Rows[0]["JBT_ID_ADMIN"].ToString();

                                // As with the functional list, the key belongs to the employee,
                                // not to the grid row. The same administrative entry is therefore
                                // marked on every data row.
                                foreach (RadComboBoxItem item in ddlAdminToEmployee.Items)
                                {
                                    if (item.Value == "0")
                                    {
                                        continue;
                                    }
                                    if (item.Value.Split(',')[0].Equals(strID))
                                    {
                                        item.Selected = true;
                                        break;
                                    }
                                }
                            }

                        }
                    }
                }
                #endregion

            }

            // The footer holds the Add controls, so these lists get the placeholder and data rows
            // but are never preselected.
            if (e.Item is GridFooterItem && !e.Item.IsInEditMode)
            {

                #region Location
                // The footer repeats the eight setup fetches for its own controls. The DataSets
                // loaded for the data rows are not reused.
                IBLOperations blLocation = SetupBLFactory.GetLocation();
                DataSet dsLocation;

                dsLocation = (DataSet)blLocation.GetAll(RecordStatus.All).GetMaster();
                if (dsLocation.Tables[0].Rows.Count > 0)
                {
                    // The footer placeholders also carry value "0", unlike the period list below.
                    // Code reading these Add lists can therefore test for "0" as "nothing chosen"
                    // here but not there.
                    RadComboBoxItem ddlItem = new RadComboBoxItem();
                    ddlItem.Value = "0";
                    ddlItem.Text = "Please Select";

                    // This cast cannot fail, because the branch test proved e.Item is a
                    // GridFooterItem. Its indexer also selects the footer cell by column
                    // UniqueName.
                    GridFooterItem itemFooter = (GridFooterItem)e.Item;
                    // Add controls are found in the same columns as the Edit ones, under
                    // "ddlAdd..." IDs.
                    RadComboBox ddlLocation = (RadComboBox)itemFooter["LOC_TITLE"].FindControl("ddlAddLocation");
                    // A footer without this Add control skips the region silently, just as the
                    // data rows do.
                    if (ddlLocation != null)
                    {
                        ddlLocation.Items.Add(ddlItem);

                        foreach (DataRow dr in dsLocation.Tables[0].Rows)
                        {
                            ddlItem = new RadComboBoxItem();
                            // Footer values come from the same LOC_ID column as the edit list, so
                            // both lists offer identical values for the same location.
                            ddlItem.Value = dr["LOC_ID"].ToString();
                            ddlItem.Text = dr["LOC_TITLE"].ToString();

                            ddlLocation.Items.Add(ddlItem);

                        }
                    }

                }
                #endregion
                #region Department
                blLocation = SetupBLFactory.GetDepartment();
                dsLocation = (DataSet)blLocation.GetAll(RecordStatus.All).GetMaster();
                if (dsLocation.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem ddlItem = new RadComboBoxItem();
                    ddlItem.Value = "0";
                    ddlItem.Text = "Please Select";

                    GridFooterItem itemFooter = (GridFooterItem)e.Item;
                    // The footer control shares cell "DPT_TITLE" with the row control and is told
                    // apart from it only by the ddlAdd prefix in place of ddlEdit.
                    RadComboBox ddlDepartment = (RadComboBox)itemFooter["DPT_TITLE"].FindControl("ddlAddDepartment");
                    if (ddlDepartment != null)
                    {
                        ddlDepartment.Items.Add(ddlItem);

                        foreach (DataRow dr in dsLocation.Tables[0].Rows)
                        {
                            ddlItem = new RadComboBoxItem();
                            ddlItem.Value = dr["DPT_ID"].ToString();
                            ddlItem.Text = dr["DPT_TITLE"].ToString();

                            ddlDepartment.Items.Add(ddlItem);

                        }
                    }

                }
                #endregion
                #region Section
                blLocation = SetupBLFactory.GetSection();
                dsLocation = (DataSet)blLocation.GetAll(RecordStatus.All).GetMaster();

                if (dsLocation.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem ddlItem = new RadComboBoxItem();
                    ddlItem.Value = "0";
                    ddlItem.Text = "Please Select";

                    GridFooterItem itemFooter = (GridFooterItem)e.Item;
                    RadComboBox ddlSection = (RadComboBox)itemFooter["SEC_TITLE"].FindControl("ddlAddSection");
                    if (ddlSection != null)
                    {
                        ddlSection.Items.Add(ddlItem);

                        foreach (DataRow dr in dsLocation.Tables[0].Rows)
                        {
                            ddlItem = new RadComboBoxItem();
                            ddlItem.Value = dr["SEC_ID"].ToString();
                            ddlItem.Text = dr["SEC_TITLE"].ToString();

                            ddlSection.Items.Add(ddlItem);

                        }
                    }

                }
                #endregion
                #region Shift
                blLocation = SetupBLFactory.GetShift();
                dsLocation = (DataSet)blLocation.GetAll(RecordStatus.All).GetMaster();
                if (dsLocation.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem ddlItem = new RadComboBoxItem();
                    ddlItem.Value = "0";
                    ddlItem.Text = "Please Select";

                    GridFooterItem itemFooter = (GridFooterItem)e.Item;
                    // Shift items in the footer are never matched, so a DBNull id simply produces
                    // a blank-valued item with no further effect in this handler.
                    RadComboBox ddlShift = (RadComboBox)itemFooter["SHT_TITLE"].FindControl("ddlAddShift");
                    if (ddlShift != null)
                    {
                        ddlShift.Items.Add(ddlItem);

                        foreach (DataRow dr in dsLocation.Tables[0].Rows)
                        {
                            ddlItem = new RadComboBoxItem();
                            ddlItem.Value = dr["SHT_ID"].ToString();
                            ddlItem.Text = dr["SHT_TITLE"].ToString();

                            ddlShift.Items.Add(ddlItem);

                        }
                    }

                }
                #endregion
                #region Designation
                blLocation = SetupBLFactory.GetDesignation();
                dsLocation = (DataSet)blLocation.GetAll(RecordStatus.All).GetMaster();

                if (dsLocation.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem ddlItem = new RadComboBoxItem();
                    ddlItem.Value = "0";
                    ddlItem.Text = "Please Select";

                    GridFooterItem itemFooter = (GridFooterItem)e.Item;
                    RadComboBox ddlDesignation = (RadComboBox)itemFooter["DSG_TITLE"].FindControl("ddlAddDesignation");
                    if (ddlDesignation != null)
                    {
                        ddlDesignation.Items.Add(ddlItem);

                        foreach (DataRow dr in dsLocation.Tables[0].Rows)
                        {
                            ddlItem = new RadComboBoxItem();
                            ddlItem.Value = dr["DSG_ID"].ToString();
                            ddlItem.Text = dr["DSG_TITLE"].ToString();

                            ddlDesignation.Items.Add(ddlItem);

                        }
                    }

                }
                #endregion
                #region EmployeeGrade
                blLocation = SetupBLFactory.GetEmployeeGrade();
                dsLocation = (DataSet)blLocation.GetAll(RecordStatus.All).GetMaster();


                if (dsLocation.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem ddlItem = new RadComboBoxItem();
                    ddlItem.Value = "0";
                    ddlItem.Text = "Please Select";

                    GridFooterItem itemFooter = (GridFooterItem)e.Item;
                    // Control "ddlAddEmpGrade" mirrors the edit ID "ddlEditEmpGrade". Renaming one
                    // without the other leaves only that side's list unfilled.
                    RadComboBox ddlEmpGrade = (RadComboBox)itemFooter["EMPG_TITLE"].FindControl("ddlAddEmpGrade");
                    if (ddlEmpGrade != null)
                    {
                        ddlEmpGrade.Items.Add(ddlItem);

                        foreach (DataRow dr in dsLocation.Tables[0].Rows)
                        {
                            ddlItem = new RadComboBoxItem();
                            ddlItem.Value = dr["EMPG_ID"].ToString();
                            ddlItem.Text = dr["EMPG_TITLE"].ToString();

                            ddlEmpGrade.Items.Add(ddlItem);

                        }
                    }

                }
                #endregion
                #region EmpType
                blLocation = SetupBLFactory.GetEmployeeType();
                dsLocation = (DataSet)blLocation.GetAll(RecordStatus.All).GetMaster();

                if (dsLocation.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem ddlItem = new RadComboBoxItem();
                    ddlItem.Value = "0";
                    ddlItem.Text = "Please Select";

                    GridFooterItem itemFooter = (GridFooterItem)e.Item;
                    RadComboBox ddlEmpType = (RadComboBox)itemFooter["EMT_TITLE"].FindControl("ddlAddEmpType");
                    if (ddlEmpType != null)
                    {
                        ddlEmpType.Items.Add(ddlItem);

                        foreach (DataRow dr in dsLocation.Tables[0].Rows)
                        {
                            ddlItem = new RadComboBoxItem();
                            ddlItem.Value = dr["EMT_ID"].ToString();
                            ddlItem.Text = dr["EMT_TITLE"].ToString();

                            ddlEmpType.Items.Add(ddlItem);

                        }
                    }

                }
                #endregion
                #region Salary Group
                blLocation = SetupBLFactory.GetSalaryGroup();
                dsLocation = (DataSet)blLocation.GetAll(RecordStatus.All).GetMaster();

                if (dsLocation.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem ddlItem = new RadComboBoxItem();
                    ddlItem.Value = "0";
                    ddlItem.Text = "Please Select";

                    GridFooterItem itemFooter = (GridFooterItem)e.Item;
                    // Salary group is the last setup list. After it come the reporting lists, and
                    // then the period list, which only the footer gets.
                    RadComboBox ddlSalaryGroup = (RadComboBox)itemFooter["SLG_TITLE"].FindControl("ddlAddSalaryGroup");
                    if (ddlSalaryGroup != null)
                    {
                        ddlSalaryGroup.Items.Add(ddlItem);

                        foreach (DataRow dr in dsLocation.Tables[0].Rows)
                        {
                            ddlItem = new RadComboBoxItem();
                            ddlItem.Value = dr["SLG_ID"].ToString();
                            ddlItem.Text = dr["SLG_TITLE"].ToString();

                            ddlSalaryGroup.Items.Add(ddlItem);

                        }
                    }

                }
                #endregion
                #region Functional To Employee

                // The footer reporting lists depend on the same label and JD lookup as the data
                // rows. The candidates offered for a new record are therefore those of the
                // employee in lblEmp_Id.
                IBLEmployee _iblEmployee = SetupBLFactory.GetEmployee();
                IEnvelope enEmployee = new Envelope();
                EmployeeSchema employeeSchema = new EmployeeSchema();
                // Same gate as in the edit branch: an empty lblEmp_Id, or no rows from
                // GetJDbyEmployee, leaves the footer reporting lists empty.
                if (lblEmp_Id.Text != string.Empty)
                {
                    enEmployee.SetMaster(lblEmp_Id.Text);
                    DataSet dsJD = (DataSet)_iblEmployee.GetJDbyEmployee(enEmployee).GetMaster();
                    if (dsJD.Tables[0].Rows.Count > 0)
                    {
                        string jd_id = dsJD.Tables[0].Rows[0]["JD_ID"].ToString();

                        enEmployee.SetMaster(jd_id);
                        // This call takes only the JD id, so it returns the same candidates the
                        // data rows received during this bind.
                        DataSet dsFunct = (DataSet)_iblEmployee.GetFunctionalToEmployee(enEmployee).GetMaster();
                        if (dsFunct.Tables[0].Rows.Count > 0)
                        {
                            RadComboBoxItem ddlItem = new RadComboBoxItem();
                            ddlItem.Value = "0";
                            ddlItem.Text = "Please Select";

                            GridFooterItem itemFooter = (GridFooterItem)e.Item;
                            // The footer functional control is "ddlAddFuncToEmployee" in cell
                            // "FUNT". No entry is preselected here, even though the JD row holds
                            // JBT_ID_FUNC.
                            RadComboBox ddlFuncToEmployee = (RadComboBox)itemFooter["FUNT"].FindControl("ddlAddFuncToEmployee");
                            if (ddlFuncToEmployee != null)
                            {
                                ddlFuncToEmployee.Items.Add(ddlItem);

                                foreach (DataRow dr in dsFunct.Tables[0].Rows)
                                {
                                    ddlItem = new RadComboBoxItem();
                                    // Values are EMP_ID and texts are EmpFullName, matching the
                                    // Edit list, so a saved value means the same thing from either
                                    // place.
                                    ddlItem.Value = dr["EMP_ID"].ToString();
                                    ddlItem.Text = dr["EmpFullName"].ToString();

                                    ddlFuncToEmployee.Items.Add(ddlItem);

                                }
                            }

                        }
                    }
                }
                #endregion

                #region Administrative To Employee

                // A new envelope carries the same employee id for the administrative JD lookup.
                _iblEmployee = SetupBLFactory.GetEmployee();
                enEmployee = new Envelope();
                if (lblEmp_Id.Text != string.Empty)
                {
                    enEmployee.SetMaster(lblEmp_Id.Text);
                    // This is the footer's second JD lookup for the same employee id, matching the
                    // two lookups made for each data row.
                    DataSet dsJD = (DataSet)_iblEmployee.GetJDbyEmployee(enEmployee).GetMaster();
                    if (dsJD.Tables[0].Rows.Count > 0)
                    {
                        string jd_id = dsJD.Tables[0].Rows[0]["JD_ID"].ToString();

                        enEmployee.SetMaster(jd_id);
                        DataSet dsFunct = (DataSet)_iblEmployee.GetAdministrativeToEmployee(enEmployee).GetMaster();
                        if (dsFunct.Tables[0].Rows.Count > 0)
                        {
                            RadComboBoxItem ddlItem = new RadComboBoxItem();
                            ddlItem.Value = "0";
                            ddlItem.Text = "Please Select";

                            GridFooterItem itemFooter = (GridFooterItem)e.Item;
                            // No JBT_ID_ADMIN preselection is made in the footer, so this list
                            // opens with nothing marked.
                            RadComboBox ddlAdminToEmployee = (RadComboBox)itemFooter["ADMINSTO"].FindControl("ddlAddAdminToEmployee");
                            if (ddlAdminToEmployee != null)
                            {
                                ddlAdminToEmployee.Items.Add(ddlItem);

                                foreach (DataRow dr in dsFunct.Tables[0].Rows)
                                {
                                    ddlItem = new RadComboBoxItem();
                                    ddlItem.Value = dr["EMP_ID"].ToString();
                                    ddlItem.Text = dr["EmpFullName"].ToString();

                                    ddlAdminToEmployee.Items.Add(ddlItem);

                                }
                            }

                        }
                    }
                }
                #endregion

                #region Calendar
                // Only the current calendar period is offered for new records. No period list is
                // built for the Edit controls.
                IBLCalenderPeriod _iblCalenderPeriod = SetupBLFactory.GetCalenderPeriod();
                // GetCurrentPeriod takes no argument, so the period offered depends neither on the
                // row nor on lblEmp_Id.
                DataSet dsCalPriod = (DataSet)_iblCalenderPeriod.GetCurrentPeriod().GetMaster();
                // When there is no current period, the combo box is not bound and gets no
                // placeholder.
                if (dsCalPriod.Tables[0].Rows.Count > 0)
                {
                    // The cast cannot fail inside this branch, because the branch test already
                    // proved the item is a footer.
                    GridFooterItem itemFooter = (GridFooterItem)e.Item;
                    // Unlike every other region, the result is used without a null test. The
                    // footer must contain ddlAddPeriod in cell CLP_DESCRIPTION, or setting
                    // DataSource throws NullReferenceException.
                    RadComboBox ddlPeriod = (RadComboBox)itemFooter["CLP_DESCRIPTION"].FindControl("ddlAddPeriod");
                    // The period list is filled by data binding instead of adding items by hand.
                    // It shows CLP_DESCRIPTION as the text and uses CLP_ID as the value.
                    ddlPeriod.DataSource = dsCalPriod.Tables[0];
                    ddlPeriod.DataTextField = "CLP_DESCRIPTION";
                    ddlPeriod.DataValueField = "CLP_ID";
                    // Worked case: a current-period table with one row leaves one item after
                    // DataBind and two after the insert below, with the placeholder at index 0 and
                    // the period at index 1.
                    ddlPeriod.DataBind();

                    // The placeholder is inserted after DataBind, so binding cannot drop it and it
                    // ends up at index 0. Its value is "Please Select", not "0", so code reading
                    // this combo box sees that text as the value when nothing is chosen.
                    ddlPeriod.Items.Insert(0, new RadComboBoxItem("Please Select", "Please Select"));

                }
                #endregion
            }

        }
    }
}
