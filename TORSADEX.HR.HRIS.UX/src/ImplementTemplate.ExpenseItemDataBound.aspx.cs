/*
 * Fills the Telerik RadComboBox dropdowns of the expense detail grid while its rows and footer are
 * data-bound. Each display-mode data row and the footer get nine lookup lists: expense type,
 * currency, location, department, section, shift, designation, employee grade and employee type.
 * Each list comes from a business-logic factory call as a DataSet and gets a "Please Select" entry
 * with value "0" in front of it. Data rows then preselect the entry whose id matches the row's
 * data key. The footer's "Add" combos are filled the same way but nothing is preselected. Every
 * lookup is fetched again for every item the grid binds.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using System.Data;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.ESS.DATA;
using Microsoft.Practices.EnterpriseLibrary.Caching;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.ATTENDANCE.CORE;
using TORSADEX.HR.HRIS.ATTENDANCE.BUSINESSLOGIC;


namespace TORSADEX.HR.HRIS.UX
{
    public partial class ImplementTemplate : BaseClass, System.Web.UI.ICallbackEventHandler
    {
        /// <summary>
        /// Runs once per grid item. Only a GridDataItem or GridFooterItem outside edit mode gets
        /// any work. Header, pager and edit-mode items fall through both checks untouched. The two
        /// blocks are independent, but an item can match at most one of them because it cannot be
        /// both types.
        /// </summary>
        protected void RadGridExpenseDetail_ItemDataBound(object sender, GridItemEventArgs e)
        {
            // Display-mode data rows: the ddlEdit* combos are looked up in the row's template
            // cells and preselected from the row's data keys.
            if (e.Item is GridDataItem && !e.Item.IsInEditMode)
            {
                // Whatever GetMaster returns is cast straight to DataSet and its first table is
                // read. A result of another type throws InvalidCastException here, before any
                // combo is touched.
                IBLWFTemplateField _WFTF = WFBLFactory.GetWFTemplateField();
                DataSet _dataSetType = (DataSet)_WFTF.GetExpenseType().GetMaster();

                // When the lookup table has no rows, the whole block is skipped. The combo then
                // gets no items at all, not even the "Please Select" placeholder.
                if (_dataSetType.Tables[0].Rows.Count > 0)
                {
                    // The placeholder is added before the data rows, so it is always the first
                    // item appended. Its value "0" is what the selection loops below skip.
                    RadComboBoxItem _item = new RadComboBoxItem();
                    _item.Value = "0";
                    _item.Text = "Please Select";

                    GridDataItem _itemDataBound = (GridDataItem)e.Item;
                    // The cell is found by the column's unique name, and the combo by its id
                    // inside that cell. FindControl returns null if the cell's template has no
                    // such control. The cast throws if a control with that id exists but is not a
                    // RadComboBox.
                    RadComboBox cmbExpense = (RadComboBox)_itemDataBound["EX_TITLE"].FindControl("ddlEditExpense");

                    if (cmbExpense != null)
                    {
                        // Items.Add appends, so anything already in the combo stays ahead of the
                        // placeholder.
                        cmbExpense.Items.Add(_item);
                        foreach (DataRow _dataRow in _dataSetType.Tables[0].Rows)
                        {
                            RadComboBoxItem _items = new RadComboBoxItem();
                            // Each entry's Value is the id column rendered as a string, and its
                            // Text is the title column. The selection loop compares against this
                            // string form.
                            _items.Value = _dataRow["EX_ID"].ToString();
                            _items.Text = _dataRow["EX_TITLE"].ToString();
                            cmbExpense.Items.Add(_items);
                        }

                        // DataKeyValues, indexed by the item's ItemIndex, holds a Hashtable of
                        // that row's declared data keys. "EX_ID" must be among the grid's
                        // DataKeyNames. Otherwise the Hashtable lookup yields null and ToString
                        // throws NullReferenceException. A DBNull key becomes an empty string,
                        // which matches no entry.
                        string valueId = ((System.Collections.Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["EX_ID"].ToString();
                        // Compares the row's key with the text before the first comma of each item
                        // value. For a key "5" and values "0", "3", "5": "0" is skipped, "3"
                        // fails, "5" is selected, and the loop stops. Equals is an exact ordinal
                        // comparison, so "05" would not match "5". If nothing matches, no item is
                        // marked selected.
                        foreach (RadComboBoxItem item in cmbExpense.Items)
                        {
                            // Skipping the placeholder means a stored key of "0" never selects
                            // "Please Select".
                            if (item.Value == "0") continue;
                            if (item.Value.Split(',')[0].Equals(valueId))
                            {
                                // Only the first matching entry is selected, because of the break.
                                // Duplicate ids further down the list are ignored.
                                item.Selected = true;
                                break;
                            }
                        }
                    }
                }

                //currency            
                _WFTF = WFBLFactory.GetWFTemplateField();
                // Currency follows the same steps. The DataSet variable is reassigned, so the
                // expense-type data is no longer referenced after this line.
                _dataSetType = (DataSet)_WFTF.GetCurrency().GetMaster();

                if (_dataSetType.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem _item = new RadComboBoxItem();
                    _item.Value = "0";
                    _item.Text = "Please Select";

                    GridDataItem _itemDataBound = (GridDataItem)e.Item;
                    // The currency combo lives in the CUR_TITLE cell. If it is missing, only this
                    // block is skipped and the remaining lookups still run.
                    RadComboBox cmbCurrency = (RadComboBox)_itemDataBound["CUR_TITLE"].FindControl("ddlEditCurrency");

                    if (cmbCurrency != null)
                    {
                        cmbCurrency.Items.Add(_item);
                        foreach (DataRow _dataRow in _dataSetType.Tables[0].Rows)
                        {
                            RadComboBoxItem _items = new RadComboBoxItem();
                            _items.Value = _dataRow["CUR_ID"].ToString();
                            _items.Text = _dataRow["CUR_TITLE"].ToString();
                            cmbCurrency.Items.Add(_items);
                        }
                        // "CUR_ID" must also be a declared data key, for the same null-lookup
                        // reason as EX_ID above.
                        string _valueId = ((System.Collections.Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["CUR_ID"].ToString();
                        foreach (RadComboBoxItem item in cmbCurrency.Items)
                        {
                            if (item.Value == "0") continue;
                            // The same first-comma exact match applies. An item value such as
                            // "7,x" is matched on "7".
                            if (item.Value.Split(',')[0].Equals(_valueId))
                            {
                                item.Selected = true;
                                break;
                            }
                        }
                    }
                }

                //Location
                IBLOperations _BLSetup = SetupBLFactory.GetLocation();
                // From here on, the lists come from the setup factories through
                // IBLOperations.GetAll with RecordStatus.Active. The row's stored id is matched
                // only against what this call returns. An id absent from the result leaves the
                // combo with nothing selected.
                _dataSetType = (DataSet)_BLSetup.GetAll(RecordStatus.Active).GetMaster();

                if (_dataSetType.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem _item = new RadComboBoxItem();
                    _item.Value = "0";
                    _item.Text = "Please Select";

                    GridDataItem _itemDataBound = (GridDataItem)e.Item;
                    // The location combo is taken from the LOC_TITLE cell. The id
                    // "ddlEditLocation" has to match the grid template.
                    RadComboBox cmbLocation = (RadComboBox)_itemDataBound["LOC_TITLE"].FindControl("ddlEditLocation");

                    if (cmbLocation != null)
                    {
                        cmbLocation.Items.Add(_item);
                        foreach (DataRow _dataRow in _dataSetType.Tables[0].Rows)
                        {
                            RadComboBoxItem _items = new RadComboBoxItem();
                            _items.Value = _dataRow["LOC_ID"].ToString();
                            _items.Text = _dataRow["LOC_TITLE"].ToString();
                            cmbLocation.Items.Add(_items);
                        }
                        // Reads the row's LOC_ID data key. It throws if LOC_ID is not declared
                        // among the grid's data keys.
                        string _valueId = ((System.Collections.Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["LOC_ID"].ToString();
                        foreach (RadComboBoxItem item in cmbLocation.Items)
                        {
                            if (item.Value == "0") continue;
                            // Exact string match on the id portion; the first hit wins.
                            if (item.Value.Split(',')[0].Equals(_valueId))
                            {
                                item.Selected = true;
                                break;
                            }
                        }
                    }
                }


                //Department
                _BLSetup = SetupBLFactory.GetDepartment();
                // The department list is fetched the same way. The IBLOperations variable is
                // reused for each setup lookup.
                _dataSetType = (DataSet)_BLSetup.GetAll(RecordStatus.Active).GetMaster();

                if (_dataSetType.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem _item = new RadComboBoxItem();
                    _item.Value = "0";
                    _item.Text = "Please Select";

                    GridDataItem _itemDataBound = (GridDataItem)e.Item;
                    // The DPT_TITLE cell must hold a control named "ddlEditDepartment", or the
                    // combo is silently left unfilled.
                    RadComboBox cmbDepartment = (RadComboBox)_itemDataBound["DPT_TITLE"].FindControl("ddlEditDepartment");

                    if (cmbDepartment != null)
                    {
                        cmbDepartment.Items.Add(_item);
                        foreach (DataRow _dataRow in _dataSetType.Tables[0].Rows)
                        {
                            RadComboBoxItem _items = new RadComboBoxItem();
                            _items.Value = _dataRow["DPT_ID"].ToString();
                            _items.Text = _dataRow["DPT_TITLE"].ToString();
                            cmbDepartment.Items.Add(_items);
                        }
                        // DPT_ID comes from the row's data keys, not from the displayed title
                        // text.
                        string _valueId = ((System.Collections.Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["DPT_ID"].ToString();
                        foreach (RadComboBoxItem item in cmbDepartment.Items)
                        {
                            if (item.Value == "0") continue;
                            if (item.Value.Split(',')[0].Equals(_valueId))
                            {
                                item.Selected = true;
                                break;
                            }
                        }
                    }
                }

                //Section
                _BLSetup = SetupBLFactory.GetSection();
                // The section list is loaded independently of the department chosen above. No
                // filtering by department happens here.
                _dataSetType = (DataSet)_BLSetup.GetAll(RecordStatus.Active).GetMaster();

                if (_dataSetType.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem _item = new RadComboBoxItem();
                    _item.Value = "0";
                    _item.Text = "Please Select";

                    GridDataItem _itemDataBound = (GridDataItem)e.Item;
                    // The combo is found inside the SEC_TITLE cell of the current row.
                    RadComboBox cmbSection = (RadComboBox)_itemDataBound["SEC_TITLE"].FindControl("ddlEditSection");

                    if (cmbSection != null)
                    {
                        cmbSection.Items.Add(_item);
                        foreach (DataRow _dataRow in _dataSetType.Tables[0].Rows)
                        {
                            RadComboBoxItem _items = new RadComboBoxItem();
                            _items.Value = _dataRow["SEC_ID"].ToString();
                            _items.Text = _dataRow["SEC_TITLE"].ToString();
                            cmbSection.Items.Add(_items);
                        }
                        // SEC_ID must be a declared data key of the grid, or this line throws.
                        string _valueId = ((System.Collections.Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["SEC_ID"].ToString();
                        foreach (RadComboBoxItem item in cmbSection.Items)
                        {
                            if (item.Value == "0") continue;
                            if (item.Value.Split(',')[0].Equals(_valueId))
                            {
                                item.Selected = true;
                                break;
                            }
                        }
                    }
                }

                //Shift
                _BLSetup = SetupBLFactory.GetShift();
                // The shift list uses the same active-record call.
                _dataSetType = (DataSet)_BLSetup.GetAll(RecordStatus.Active).GetMaster();

                if (_dataSetType.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem _item = new RadComboBoxItem();
                    _item.Value = "0";
                    _item.Text = "Please Select";

                    GridDataItem _itemDataBound = (GridDataItem)e.Item;
                    // The shift combo sits in the SHT_TITLE cell.
                    RadComboBox cmbShift = (RadComboBox)_itemDataBound["SHT_TITLE"].FindControl("ddlEditShift");

                    if (cmbShift != null)
                    {
                        cmbShift.Items.Add(_item);
                        foreach (DataRow _dataRow in _dataSetType.Tables[0].Rows)
                        {
                            RadComboBoxItem _items = new RadComboBoxItem();
                            _items.Value = _dataRow["SHT_ID"].ToString();
                            _items.Text = _dataRow["SHT_TITLE"].ToString();
                            cmbShift.Items.Add(_items);
                        }
                        // The SHT_ID key is compared as a string against each item's value.
                        string _valueId = ((System.Collections.Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["SHT_ID"].ToString();
                        foreach (RadComboBoxItem item in cmbShift.Items)
                        {
                            if (item.Value == "0") continue;
                            if (item.Value.Split(',')[0].Equals(_valueId))
                            {
                                item.Selected = true;
                                break;
                            }
                        }
                    }
                }

                //Designation
                _BLSetup = SetupBLFactory.GetDesignation();
                // The designation list uses the same pattern.
                _dataSetType = (DataSet)_BLSetup.GetAll(RecordStatus.Active).GetMaster();

                if (_dataSetType.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem _item = new RadComboBoxItem();
                    _item.Value = "0";
                    _item.Text = "Please Select";

                    GridDataItem _itemDataBound = (GridDataItem)e.Item;
                    // The designation combo sits in the DSG_TITLE cell.
                    RadComboBox cmbDesignation = (RadComboBox)_itemDataBound["DSG_TITLE"].FindControl("ddlEditDesignation");

                    if (cmbDesignation != null)
                    {
                        cmbDesignation.Items.Add(_item);
                        foreach (DataRow _dataRow in _dataSetType.Tables[0].Rows)
                        {
                            RadComboBoxItem _items = new RadComboBoxItem();
                            _items.Value = _dataRow["DSG_ID"].ToString();
                            _items.Text = _dataRow["DSG_TITLE"].ToString();
                            cmbDesignation.Items.Add(_items);
                        }
                        // The DSG_ID key selects the matching designation. An empty or unmatched
                        // key leaves no selection.
                        string _valueId = ((System.Collections.Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["DSG_ID"].ToString();
                        foreach (RadComboBoxItem item in cmbDesignation.Items)
                        {
                            if (item.Value == "0") continue;
                            if (item.Value.Split(',')[0].Equals(_valueId))
                            {
                                item.Selected = true;
                                break;
                            }
                        }
                    }
                }

                //Emp Grade
                _BLSetup = SetupBLFactory.GetEmployeeGrade();
                // The employee grade list uses the same pattern.
                _dataSetType = (DataSet)_BLSetup.GetAll(RecordStatus.Active).GetMaster();

                if (_dataSetType.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem _item = new RadComboBoxItem();
                    _item.Value = "0";
                    _item.Text = "Please Select";

                    GridDataItem _itemDataBound = (GridDataItem)e.Item;
                    // The grade combo is in the EMPG_TITLE cell, with id "ddlEditEmpGrade".
                    RadComboBox cmbEmpGrade = (RadComboBox)_itemDataBound["EMPG_TITLE"].FindControl("ddlEditEmpGrade");

                    if (cmbEmpGrade != null)
                    {
                        cmbEmpGrade.Items.Add(_item);
                        foreach (DataRow _dataRow in _dataSetType.Tables[0].Rows)
                        {
                            RadComboBoxItem _items = new RadComboBoxItem();
                            _items.Value = _dataRow["EMPG_ID"].ToString();
                            _items.Text = _dataRow["EMPG_TITLE"].ToString();
                            cmbEmpGrade.Items.Add(_items);
                        }
                        // EMPG_ID must be present in the row's data keys.
                        string _valueId = ((System.Collections.Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["EMPG_ID"].ToString();
                        foreach (RadComboBoxItem item in cmbEmpGrade.Items)
                        {
                            if (item.Value == "0") continue;
                            if (item.Value.Split(',')[0].Equals(_valueId))
                            {
                                item.Selected = true;
                                break;
                            }
                        }
                    }
                }

                //Emp Type
                _BLSetup = SetupBLFactory.GetEmployeeType();
                // Employee type is the last lookup for data rows.
                _dataSetType = (DataSet)_BLSetup.GetAll(RecordStatus.Active).GetMaster();

                if (_dataSetType.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem _item = new RadComboBoxItem();
                    _item.Value = "0";
                    _item.Text = "Please Select";

                    GridDataItem _itemDataBound = (GridDataItem)e.Item;
                    // The employee type combo is in the EMT_TITLE cell.
                    RadComboBox cmbEmpType = (RadComboBox)_itemDataBound["EMT_TITLE"].FindControl("ddlEditEmpType");

                    if (cmbEmpType != null)
                    {
                        cmbEmpType.Items.Add(_item);
                        foreach (DataRow _dataRow in _dataSetType.Tables[0].Rows)
                        {
                            RadComboBoxItem _items = new RadComboBoxItem();
                            _items.Value = _dataRow["EMT_ID"].ToString();
                            _items.Text = _dataRow["EMT_TITLE"].ToString();
                            cmbEmpType.Items.Add(_items);
                        }
                        // The EMT_ID data key drives the final preselection. After this, the
                        // data-row branch ends.
                        string _valueId = ((System.Collections.Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["EMT_ID"].ToString();
                        foreach (RadComboBoxItem item in cmbEmpType.Items)
                        {
                            // The placeholder is skipped here as in every other selection loop.
                            if (item.Value == "0") continue;
                            if (item.Value.Split(',')[0].Equals(_valueId))
                            {
                                item.Selected = true;
                                break;
                            }
                        }
                    }
                }
            }

            // Footer branch. It fills the ddlAdd* combos used to enter a new expense line. There
            // are no data keys here, so every list gets its placeholder and entries, and no
            // preselection is done.
            if (e.Item is GridFooterItem && !e.Item.IsInEditMode)
            {
                IBLWFTemplateField _WFTF = WFBLFactory.GetWFTemplateField();
                // The expense types are fetched again, separately from any data-row call, because
                // each item's binding event runs on its own.
                DataSet _dataSetType = (DataSet)_WFTF.GetExpenseType().GetMaster();

                // An empty result skips the footer combo entirely, just as for data rows.
                if (_dataSetType.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem _item = new RadComboBoxItem();
                    _item.Value = "0";
                    _item.Text = "Please Select";

                    // The footer item is indexed by the same column unique names as data rows.
                    // This block's variable is named item, and later blocks use _itemDataBound.
                    GridFooterItem item = (GridFooterItem)e.Item;
                    // Looks for the "Add" variant of the control id in the footer cell. A null
                    // result skips only this list.
                    RadComboBox cmbExpense = (RadComboBox)item["EX_TITLE"].FindControl("ddlAddExpense");

                    if (cmbExpense != null)
                    {
                        // The placeholder goes first so a fresh footer combo can offer "Please
                        // Select" as a choice.
                        cmbExpense.Items.Add(_item);
                        foreach (DataRow _dataRow in _dataSetType.Tables[0].Rows)
                        {
                            RadComboBoxItem _items = new RadComboBoxItem();
                            _items.Value = _dataRow["EX_ID"].ToString();
                            _items.Text = _dataRow["EX_TITLE"].ToString();
                            cmbExpense.Items.Add(_items);
                        }
                    }
                }


                //currency
                _WFTF = WFBLFactory.GetWFTemplateField();
                // The footer currency list is loaded from GetCurrency, as for data rows.
                _dataSetType = (DataSet)_WFTF.GetCurrency().GetMaster();

                if (_dataSetType.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem _item = new RadComboBoxItem();
                    _item.Value = "0";
                    _item.Text = "Please Select";

                    GridFooterItem _itemDataBound = (GridFooterItem)e.Item;
                    // The footer currency combo is "ddlAddCurrency" in the CUR_TITLE cell.
                    RadComboBox cmbCurrency = (RadComboBox)_itemDataBound["CUR_TITLE"].FindControl("ddlAddCurrency");

                    if (cmbCurrency != null)
                    {
                        // Appends the placeholder and then one entry per currency row, in the
                        // order the DataSet returns them.
                        cmbCurrency.Items.Add(_item);
                        foreach (DataRow _dataRow in _dataSetType.Tables[0].Rows)
                        {
                            RadComboBoxItem _items = new RadComboBoxItem();
                            _items.Value = _dataRow["CUR_ID"].ToString();
                            _items.Text = _dataRow["CUR_TITLE"].ToString();
                            cmbCurrency.Items.Add(_items);
                        }
                    }
                }


                //Location
                IBLOperations _BLSetup = SetupBLFactory.GetLocation();
                // The footer location list also requests RecordStatus.Active through the setup
                // factory.
                _dataSetType = (DataSet)_BLSetup.GetAll(RecordStatus.Active).GetMaster();

                if (_dataSetType.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem _item = new RadComboBoxItem();
                    _item.Value = "0";
                    _item.Text = "Please Select";

                    GridFooterItem _itemDataBound = (GridFooterItem)e.Item;
                    // The footer location combo is "ddlAddLocation" in the LOC_TITLE cell.
                    RadComboBox cmbLocation = (RadComboBox)_itemDataBound["LOC_TITLE"].FindControl("ddlAddLocation");


                    if (cmbLocation != null)
                    {
                        // Entries follow the placeholder in table order, keyed by LOC_ID and
                        // labelled by LOC_TITLE.
                        cmbLocation.Items.Add(_item);
                        foreach (DataRow _dataRow in _dataSetType.Tables[0].Rows)
                        {
                            RadComboBoxItem _items = new RadComboBoxItem();
                            _items.Value = _dataRow["LOC_ID"].ToString();
                            _items.Text = _dataRow["LOC_TITLE"].ToString();
                            cmbLocation.Items.Add(_items);
                        }
                    }
                }


                //Department
                _BLSetup = SetupBLFactory.GetDepartment();
                // The footer department list is loaded like the others.
                _dataSetType = (DataSet)_BLSetup.GetAll(RecordStatus.Active).GetMaster();

                if (_dataSetType.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem _item = new RadComboBoxItem();
                    _item.Value = "0";
                    _item.Text = "Please Select";

                    GridFooterItem _itemDataBound = (GridFooterItem)e.Item;
                    // The footer department combo is "ddlAddDepartment" in the DPT_TITLE cell.
                    RadComboBox cmbDepartment = (RadComboBox)_itemDataBound["DPT_TITLE"].FindControl("ddlAddDepartment");



                    if (cmbDepartment != null)
                    {
                        // Appends the placeholder, then each department's id and title.
                        cmbDepartment.Items.Add(_item);
                        foreach (DataRow _dataRow in _dataSetType.Tables[0].Rows)
                        {
                            RadComboBoxItem _items = new RadComboBoxItem();
                            _items.Value = _dataRow["DPT_ID"].ToString();
                            _items.Text = _dataRow["DPT_TITLE"].ToString();
                            cmbDepartment.Items.Add(_items);
                        }
                    }
                }

                //Section
                _BLSetup = SetupBLFactory.GetSection();
                // The footer section list is loaded independently of the department list.
                _dataSetType = (DataSet)_BLSetup.GetAll(RecordStatus.Active).GetMaster();

                if (_dataSetType.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem _item = new RadComboBoxItem();
                    _item.Value = "0";
                    _item.Text = "Please Select";

                    GridFooterItem _itemDataBound = (GridFooterItem)e.Item;
                    // The footer section combo is "ddlAddSection" in the SEC_TITLE cell.
                    RadComboBox cmbSection = (RadComboBox)_itemDataBound["SEC_TITLE"].FindControl("ddlAddSection");

                    if (cmbSection != null)
                    {
                        cmbSection.Items.Add(_item);
                        foreach (DataRow _dataRow in _dataSetType.Tables[0].Rows)
                        {
                            RadComboBoxItem _items = new RadComboBoxItem();
                            _items.Value = _dataRow["SEC_ID"].ToString();
                            _items.Text = _dataRow["SEC_TITLE"].ToString();
                            cmbSection.Items.Add(_items);
                        }
                    }
                }

                //Shift
                _BLSetup = SetupBLFactory.GetShift();
                // The footer shift list uses the same active-record call.
                _dataSetType = (DataSet)_BLSetup.GetAll(RecordStatus.Active).GetMaster();

                if (_dataSetType.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem _item = new RadComboBoxItem();
                    _item.Value = "0";
                    _item.Text = "Please Select";

                    GridFooterItem _itemDataBound = (GridFooterItem)e.Item;
                    // The footer shift combo is "ddlAddShift" in the SHT_TITLE cell.
                    RadComboBox cmbShift = (RadComboBox)_itemDataBound["SHT_TITLE"].FindControl("ddlAddShift");

                    if (cmbShift != null)
                    {
                        cmbShift.Items.Add(_item);
                        foreach (DataRow _dataRow in _dataSetType.Tables[0].Rows)
                        {
                            RadComboBoxItem _items = new RadComboBoxItem();
                            _items.Value = _dataRow["SHT_ID"].ToString();
                            _items.Text = _dataRow["SHT_TITLE"].ToString();
                            cmbShift.Items.Add(_items);
                        }
                    }
                }

                //Designation
                _BLSetup = SetupBLFactory.GetDesignation();
                // The footer designation list is loaded the same way.
                _dataSetType = (DataSet)_BLSetup.GetAll(RecordStatus.Active).GetMaster();

                if (_dataSetType.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem _item = new RadComboBoxItem();
                    _item.Value = "0";
                    _item.Text = "Please Select";

                    GridFooterItem _itemDataBound = (GridFooterItem)e.Item;
                    // The footer designation combo is "ddlAddDesignation" in the DSG_TITLE cell.
                    RadComboBox cmbDesignation = (RadComboBox)_itemDataBound["DSG_TITLE"].FindControl("ddlAddDesignation");

                    if (cmbDesignation != null)
                    {
                        cmbDesignation.Items.Add(_item);
                        foreach (DataRow _dataRow in _dataSetType.Tables[0].Rows)
                        {
                            RadComboBoxItem _items = new RadComboBoxItem();
                            _items.Value = _dataRow["DSG_ID"].ToString();
                            _items.Text = _dataRow["DSG_TITLE"].ToString();
                            cmbDesignation.Items.Add(_items);
                        }
                    }
                }

                //Emp Grade
                _BLSetup = SetupBLFactory.GetEmployeeGrade();
                // The footer employee grade list is loaded the same way.
                _dataSetType = (DataSet)_BLSetup.GetAll(RecordStatus.Active).GetMaster();

                if (_dataSetType.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem _item = new RadComboBoxItem();
                    _item.Value = "0";
                    _item.Text = "Please Select";

                    GridFooterItem _itemDataBound = (GridFooterItem)e.Item;
                    // The footer grade combo is "ddlAddEmpGrade" in the EMPG_TITLE cell.
                    RadComboBox cmbEmpGrade = (RadComboBox)_itemDataBound["EMPG_TITLE"].FindControl("ddlAddEmpGrade");

                    if (cmbEmpGrade != null)
                    {
                        cmbEmpGrade.Items.Add(_item);
                        foreach (DataRow _dataRow in _dataSetType.Tables[0].Rows)
                        {
                            RadComboBoxItem _items = new RadComboBoxItem();
                            _items.Value = _dataRow["EMPG_ID"].ToString();
                            _items.Text = _dataRow["EMPG_TITLE"].ToString();
                            cmbEmpGrade.Items.Add(_items);
                        }
                    }
                }

                //Emp Type
                _BLSetup = SetupBLFactory.GetEmployeeType();
                // Employee type is the last footer lookup.
                _dataSetType = (DataSet)_BLSetup.GetAll(RecordStatus.Active).GetMaster();

                if (_dataSetType.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem _item = new RadComboBoxItem();
                    _item.Value = "0";
                    _item.Text = "Please Select";

                    GridFooterItem _itemDataBound = (GridFooterItem)e.Item;
                    // The footer employee type combo is "ddlAddEmpType" in the EMT_TITLE cell.
                    RadComboBox cmbEmpType = (RadComboBox)_itemDataBound["EMT_TITLE"].FindControl("ddlAddEmpType");

                    if (cmbEmpType != null)
                    {
                        // Appends the placeholder and every employee type. With no selection loop,
                        // the combo's own default item display applies.
                        cmbEmpType.Items.Add(_item);
                        foreach (DataRow _dataRow in _dataSetType.Tables[0].Rows)
                        {
                            // Value is EMT_ID and Text is EMT_TITLE, both converted with ToString.
                            // A DBNull column value yields an empty string.
                            RadComboBoxItem _items = new RadComboBoxItem();
                            _items.Value = _dataRow["EMT_ID"].ToString();
                            _items.Text = _dataRow["EMT_TITLE"].ToString();
                            cmbEmpType.Items.Add(_items);
                        }
                    }
                }
            }
        }
    }
}
