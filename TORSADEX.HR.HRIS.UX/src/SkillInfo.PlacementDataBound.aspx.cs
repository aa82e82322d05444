/*
 * Fills the drop-down lists inside a Telerik RadGrid as each grid item is data-bound. For each
 * data row not in edit mode, it loads eight master lists through SetupBLFactory. Each list goes
 * into its combo after a "Please Select" item valued "0", and the entry whose ID matches that
 * row's data key is selected. It then looks up the job description of the employee shown in
 * lblEmp_Id and fills the functional and administrative supervisor combos, preselecting the
 * supervisors stored on that job description. The footer gets the same lists in its ddlAdd combos
 * with no preselection, plus a period combo bound to the current calendar period.
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class SkillInfo : BaseClass
    {
        /// <summary>
        /// Runs once per grid item, and the two type checks send data rows and the footer down
        /// separate branches. Any other item, such as a header or a row in edit mode, passes
        /// through untouched. Each call makes its own business-layer fetches, so a bind of ten
        /// read-mode rows plus a footer fetches each master list eleven times.
        /// </summary>
        protected void Place_ItemDataBound(object sender, GridItemEventArgs e)
        {
            // Only data rows shown in read mode enter this branch. A row being edited skips every
            // ddlEdit fill below, so nothing here touches its controls.
            if (e.Item is GridDataItem && !e.Item.IsInEditMode)
            {
                // The one IBLOperations variable is reassigned to each master list in turn. Each
                // list is requested with RecordStatus.All, the result of GetMaster is cast to a
                // DataSet, and only its first table is read.
                IBLOperations BlLocation = SetupBLFactory.GetLocation();

                DataSet ds = (DataSet)BlLocation.GetAll(RecordStatus.All).GetMaster();

                // With an empty location table the combo is left as it is and not even the
                // placeholder is added. So this block gives a combo either the placeholder plus
                // every row, or nothing.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem item = new RadComboBoxItem();
                    // Value "0" marks the placeholder. The matching loop below skips items by that
                    // value, so the placeholder is never the item this code selects.
                    item.Value = "0";
                    item.Text = "Please Select";

                    GridDataItem dataItem = (GridDataItem)e.Item;
                    // The combo is looked up inside the LOC_TITLE column cell. If that cell holds
                    // no control with this ID, FindControl gives null and both the fill and the
                    // selection are skipped.
                    RadComboBox combo = (RadComboBox)dataItem["LOC_TITLE"].FindControl("ddlEditLocation");

                    if (combo != null)
                    {
                        // The placeholder goes in first, so it sits ahead of the location rows,
                        // which follow in the order the table returns them.
                        combo.Items.Add(item);

                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            RadComboBoxItem itm = new RadComboBoxItem();
                            // Each row becomes one item, with LOC_ID as the value string and
                            // LOC_TITLE as the text. For example, a row with LOC_ID 3 yields an
                            // item valued "3".
                            itm.Value = dr["LOC_ID"].ToString();
                            itm.Text = dr["LOC_TITLE"].ToString();
                            combo.Items.Add(itm);
                        }

                        // The current ID comes from the grid's data keys, not from the combo. The
                        // table view's DataKeyValues entry for this ItemIndex must carry LOC_ID,
                        // because a missing key returns null from the Hashtable and ToString would
                        // then throw.
                        string value = ((Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["LOC_ID"].ToString();

                        // Walks the items in order and stops at the first match, so this loop
                        // marks at most one item selected.
                        foreach (RadComboBoxItem itm in combo.Items)
                        {
                            if (itm.Value == "0") continue;
                            // Only the text before the first comma is compared, as an exact string
                            // match. For a row key of "3", item "3" matches while "13" and "30" do
                            // not. A value with no comma is compared whole.
                            if (itm.Value.Split(',')[0].Equals(value))
                            {
                                itm.Selected = true;
                                break;
                            }
                        }
                    }
                }

                // The department list repeats the location steps with DPT_ID and DPT_TITLE. ds is
                // overwritten here, so the location table is not read again after this point.
                BlLocation = SetupBLFactory.GetDepartment();

                ds = (DataSet)BlLocation.GetAll(RecordStatus.All).GetMaster();

                if (ds.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem item = new RadComboBoxItem();
                    item.Value = "0";
                    item.Text = "Please Select";

                    GridDataItem dataItem = (GridDataItem)e.Item;
                    // ddlEditDepartment must be inside the DPT_TITLE cell, because a combo placed
                    // in another column is not found and stays empty.
                    RadComboBox combo = (RadComboBox)dataItem["DPT_TITLE"].FindControl("ddlEditDepartment");

                    if (combo != null)
                    {
                        combo.Items.Add(item);

                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            RadComboBoxItem itm = new RadComboBoxItem();
                            itm.Value = dr["DPT_ID"].ToString();
                            itm.Text = dr["DPT_TITLE"].ToString();
                            combo.Items.Add(itm);
                        }

                        // DPT_ID must be one of the grid's data key names for this lookup to give
                        // the row's department.
                        string value = ((Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["DPT_ID"].ToString();

                        foreach (RadComboBoxItem itm in combo.Items)
                        {
                            if (itm.Value == "0") continue;
                            if (itm.Value.Split(',')[0].Equals(value))
                            {
                                itm.Selected = true;
                                break;
                            }
                        }
                    }
                }

                // Sections follow the same pattern: value from SEC_ID, text from SEC_TITLE.
                BlLocation = SetupBLFactory.GetSection();

                ds = (DataSet)BlLocation.GetAll(RecordStatus.All).GetMaster();

                if (ds.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem item = new RadComboBoxItem();
                    item.Value = "0";
                    item.Text = "Please Select";

                    GridDataItem dataItem = (GridDataItem)e.Item;
                    // The section combo is searched for only in the SEC_TITLE cell.
                    RadComboBox combo = (RadComboBox)dataItem["SEC_TITLE"].FindControl("ddlEditSection");

                    if (combo != null)
                    {
                        combo.Items.Add(item);

                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            RadComboBoxItem itm = new RadComboBoxItem();
                            itm.Value = dr["SEC_ID"].ToString();
                            itm.Text = dr["SEC_TITLE"].ToString();
                            combo.Items.Add(itm);
                        }

                        // The row's SEC_ID key is compared with each section item's value. For
                        // example, key "2" selects the item built from the row whose SEC_ID is 2.
                        string value = ((Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["SEC_ID"].ToString();

                        foreach (RadComboBoxItem itm in combo.Items)
                        {
                            if (itm.Value == "0") continue;
                            if (itm.Value.Split(',')[0].Equals(value))
                            {
                                itm.Selected = true;
                                break;
                            }
                        }
                    }
                }

                // Shifts are loaded next. Each of the eight lists is fetched and checked on its
                // own, so an empty shift table affects only the shift combo and the later lists
                // still load.
                BlLocation = SetupBLFactory.GetShift();

                ds = (DataSet)BlLocation.GetAll(RecordStatus.All).GetMaster();

                if (ds.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem item = new RadComboBoxItem();
                    item.Value = "0";
                    item.Text = "Please Select";

                    GridDataItem dataItem = (GridDataItem)e.Item;
                    // ddlEditShift is expected in the SHT_TITLE cell.
                    RadComboBox combo = (RadComboBox)dataItem["SHT_TITLE"].FindControl("ddlEditShift");

                    if (combo != null)
                    {
                        combo.Items.Add(item);

                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            RadComboBoxItem itm = new RadComboBoxItem();
                            itm.Value = dr["SHT_ID"].ToString();
                            itm.Text = dr["SHT_TITLE"].ToString();
                            combo.Items.Add(itm);
                        }

                        // SHT_ID from the row's data keys decides which shift is preselected.
                        string value = ((Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["SHT_ID"].ToString();

                        foreach (RadComboBoxItem itm in combo.Items)
                        {
                            if (itm.Value == "0") continue;
                            if (itm.Value.Split(',')[0].Equals(value))
                            {
                                itm.Selected = true;
                                break;
                            }
                        }
                    }
                }

                // Designations are keyed on DSG_ID. Because matching compares strings, the key and
                // the item value must be formatted alike: a key of "5" does not match an item
                // whose DSG_ID text is "05".
                BlLocation = SetupBLFactory.GetDesignation();

                ds = (DataSet)BlLocation.GetAll(RecordStatus.All).GetMaster();

                if (ds.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem item = new RadComboBoxItem();
                    item.Value = "0";
                    item.Text = "Please Select";

                    GridDataItem dataItem = (GridDataItem)e.Item;
                    // ddlEditDesignation is expected in the DSG_TITLE cell.
                    RadComboBox combo = (RadComboBox)dataItem["DSG_TITLE"].FindControl("ddlEditDesignation");

                    if (combo != null)
                    {
                        combo.Items.Add(item);

                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            RadComboBoxItem itm = new RadComboBoxItem();
                            itm.Value = dr["DSG_ID"].ToString();
                            itm.Text = dr["DSG_TITLE"].ToString();
                            combo.Items.Add(itm);
                        }

                        // DSG_ID must be among the data key names, like the other IDs read from
                        // DataKeyValues in this branch.
                        string value = ((Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["DSG_ID"].ToString();

                        foreach (RadComboBoxItem itm in combo.Items)
                        {
                            if (itm.Value == "0") continue;
                            if (itm.Value.Split(',')[0].Equals(value))
                            {
                                itm.Selected = true;
                                break;
                            }
                        }
                    }
                }

                // Employee grades use EMPG_ID as the value and EMPG_TITLE as the text.
                BlLocation = SetupBLFactory.GetEmployeeGrade();

                ds = (DataSet)BlLocation.GetAll(RecordStatus.All).GetMaster();

                if (ds.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem item = new RadComboBoxItem();
                    item.Value = "0";
                    item.Text = "Please Select";

                    GridDataItem dataItem = (GridDataItem)e.Item;
                    // The grade combo is searched for in the EMPG_TITLE cell.
                    RadComboBox combo = (RadComboBox)dataItem["EMPG_TITLE"].FindControl("ddlEditEmpGrade");

                    if (combo != null)
                    {
                        combo.Items.Add(item);

                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            RadComboBoxItem itm = new RadComboBoxItem();
                            itm.Value = dr["EMPG_ID"].ToString();
                            itm.Text = dr["EMPG_TITLE"].ToString();
                            combo.Items.Add(itm);
                        }

                        // If the row's EMPG_ID matches no item, for example an ID missing from the
                        // grade list, the loop ends with nothing marked selected by this code.
                        string value = ((Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["EMPG_ID"].ToString();

                        foreach (RadComboBoxItem itm in combo.Items)
                        {
                            if (itm.Value == "0") continue;
                            if (itm.Value.Split(',')[0].Equals(value))
                            {
                                itm.Selected = true;
                                break;
                            }
                        }
                    }
                }

                // Employee types are filled from EMT_ID and EMT_TITLE.
                BlLocation = SetupBLFactory.GetEmployeeType();

                ds = (DataSet)BlLocation.GetAll(RecordStatus.All).GetMaster();

                if (ds.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem item = new RadComboBoxItem();
                    item.Value = "0";
                    item.Text = "Please Select";

                    GridDataItem dataItem = (GridDataItem)e.Item;
                    // ddlEditEmpType is expected in the EMT_TITLE cell.
                    RadComboBox combo = (RadComboBox)dataItem["EMT_TITLE"].FindControl("ddlEditEmpType");

                    if (combo != null)
                    {
                        combo.Items.Add(item);

                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            RadComboBoxItem itm = new RadComboBoxItem();
                            itm.Value = dr["EMT_ID"].ToString();
                            itm.Text = dr["EMT_TITLE"].ToString();
                            combo.Items.Add(itm);
                        }

                        // The row's EMT_ID key drives the preselection.
                        string value = ((Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["EMT_ID"].ToString();

                        foreach (RadComboBoxItem itm in combo.Items)
                        {
                            if (itm.Value == "0") continue;
                            if (itm.Value.Split(',')[0].Equals(value))
                            {
                                itm.Selected = true;
                                break;
                            }
                        }
                    }
                }

                // Salary groups are the last master list, filled from SLG_ID and SLG_TITLE.
                BlLocation = SetupBLFactory.GetSalaryGroup();

                ds = (DataSet)BlLocation.GetAll(RecordStatus.All).GetMaster();

                if (ds.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem item = new RadComboBoxItem();
                    item.Value = "0";
                    item.Text = "Please Select";

                    GridDataItem dataItem = (GridDataItem)e.Item;
                    // ddlEditSalaryGroup is expected in the SLG_TITLE cell.
                    RadComboBox combo = (RadComboBox)dataItem["SLG_TITLE"].FindControl("ddlEditSalaryGroup");

                    if (combo != null)
                    {
                        combo.Items.Add(item);

                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            RadComboBoxItem itm = new RadComboBoxItem();
                            itm.Value = dr["SLG_ID"].ToString();
                            itm.Text = dr["SLG_TITLE"].ToString();
                            combo.Items.Add(itm);
                        }

                        // The row's SLG_ID key drives the preselection, as for the lists above.
                        string value = ((Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["SLG_ID"].ToString();

                        foreach (RadComboBoxItem itm in combo.Items)
                        {
                            if (itm.Value == "0") continue;
                            if (itm.Value.Split(',')[0].Equals(value))
                            {
                                itm.Selected = true;
                                break;
                            }
                        }
                    }
                }

                // The supervisor combos come from the employee's job description, not from a
                // master list. The envelope carries one master value, which is replaced before
                // each call.
                IBLEmployee employeeAgent = SetupBLFactory.GetEmployee();
                TORSADEX.HR.HRIS.CORE.IEnvelope employeeEnvelop = new TORSADEX.HR.HRIS.CORE.Envelope();
                TORSADEX.HR.HRIS.SETUP.CORE.EmployeeSchema employee = new TORSADEX.HR.HRIS.SETUP.CORE.EmployeeSchema();

                // lblEmp_Id is a page control, not part of the row. Every data row therefore gets
                // the same supervisor list and the same preselection, and when the label is empty
                // both supervisor combos are left alone.
                if (lblEmp_Id.Text != string.Empty)
                {
                    employeeEnvelop.SetMaster(lblEmp_Id.Text);
                    // GetJDbyEmployee reads the employee ID from the envelope. Only the first row
                    // of its result is used, both for JD_ID and later for the stored supervisor.
                    DataSet dsRawJob = (DataSet)employeeAgent.GetJDbyEmployee(employeeEnvelop).GetMaster();
                    if (dsRawJob.Tables[0].Rows.Count > 0)
                    {
                        // JD_ID from the first row is passed on the envelope to the next call.
                        string JD_ID = dsRawJob.Tables[0].Rows[0]["JD_ID"].ToString();
                        employeeEnvelop.SetMaster(JD_ID);
                        // With JD_ID now on the envelope, the same agent returns the functional
                        // supervisor candidates. An empty result leaves the combo untouched.
                        DataSet dsEmployee = (DataSet)employeeAgent.GetFunctionalToEmployee(employeeEnvelop).GetMaster();
                        if (dsEmployee.Tables[0].Rows.Count > 0)
                        {
                            RadComboBoxItem item = new RadComboBoxItem();
                            item.Value = "0";
                            item.Text = "Please Select";

                            GridDataItem dataItem = (GridDataItem)e.Item;
                            // The functional supervisor combo lives in the FUNT column cell.
                            RadComboBox combo = (RadComboBox)dataItem["FUNT"].FindControl("ddlEditFuncToEmployee");

                            if (combo != null)
                            {
                                combo.Items.Add(item);

                                foreach (DataRow dr in dsEmployee.Tables[0].Rows)
                                {
                                    RadComboBoxItem itm = new RadComboBoxItem();
                                    // Candidates are employees: EMP_ID is each item's value and
                                    // EmpFullName its text.
                                    itm.Value = dr["EMP_ID"].ToString();
                                    itm.Text = dr["EmpFullName"].ToString();
                                    combo.Items.Add(itm);
                                }

                                // The functional supervisor stored on the employee's latest
                                // placement, JBT_ID_FUNC of the JD row above, is preselected.
                                string value = dsRawJob.Tables[0].Rows[0]["JBT_ID_FUNC"].ToString();

                                // The match value here is JBT_ID_FUNC, compared against EMP_ID
                                // strings, so both must use the same form. For example, "45"
                                // selects the item valued "45".
                                foreach (RadComboBoxItem itm in combo.Items)
                                {
                                    if (itm.Value == "0") continue;
                                    if (itm.Value.Split(',')[0].Equals(value))
                                    {
                                        itm.Selected = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }

                // A second agent and envelope are built for the job-description check. The
                // administrative list itself is fetched through the first agent, with this
                // envelope set to the employee's JD.
                IBLEmployee employeeAgent1 = SetupBLFactory.GetEmployee();
                TORSADEX.HR.HRIS.CORE.IEnvelope employeeEnvelop1 = new TORSADEX.HR.HRIS.CORE.Envelope();

                // The same empty check as above: with no employee ID, no job description call is
                // made for the administrative list.
                if (lblEmp_Id.Text != string.Empty)
                {
                    employeeEnvelop1.SetMaster(lblEmp_Id.Text);
                    // The job description is fetched again for the same employee. dsRawJob here is
                    // its own result, not the table read in the functional block.
                    DataSet dsRawJob = (DataSet)employeeAgent1.GetJDbyEmployee(employeeEnvelop1).GetMaster();
                    if (dsRawJob.Tables[0].Rows.Count > 0)
                    {
                        string JD_ID = dsRawJob.Tables[0].Rows[0]["JD_ID"].ToString();
                        // This calls through employeeAgent from the functional block, which is
                        // still in scope, with this block's JD.
                        employeeEnvelop1.SetMaster(JD_ID);
                        DataSet dsEmployee = (DataSet)employeeAgent.GetAdministrativeToEmployee(employeeEnvelop1).GetMaster();
                        // An empty administrative list leaves ddlEditAdminToEmployee untouched,
                        // even when the functional list loaded.
                        if (dsEmployee.Tables[0].Rows.Count > 0)
                        {
                            RadComboBoxItem item = new RadComboBoxItem();
                            item.Value = "0";
                            item.Text = "Please Select";

                            GridDataItem dataItem = (GridDataItem)e.Item;
                            // The administrative supervisor combo lives in the ADMINSTO column
                            // cell.
                            RadComboBox combo = (RadComboBox)dataItem["ADMINSTO"].FindControl("ddlEditAdminToEmployee");

                            if (combo != null)
                            {
                                combo.Items.Add(item);

                                foreach (DataRow dr in dsEmployee.Tables[0].Rows)
                                {
                                    RadComboBoxItem itm = new RadComboBoxItem();
                                    itm.Value = dr["EMP_ID"].ToString();
                                    itm.Text = dr["EmpFullName"].ToString();
                                    combo.Items.Add(itm);
                                }

                                // This uses the administrative supervisor stored on the same
                                // placement, JBT_ID_ADMIN of the JD row above.
                                string value = dsRawJob.Tables[0].Rows[0]["JBT_ID_ADMIN"].ToString();

                                // The first candidate whose EMP_ID equals JBT_ID_ADMIN is
                                // selected. With no match, nothing is marked.
                                foreach (RadComboBoxItem itm in combo.Items)
                                {
                                    if (itm.Value == "0") continue;
                                    if (itm.Value.Split(',')[0].Equals(value))
                                    {
                                        itm.Selected = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // A footer item is not a GridDataItem, so at most one of the two branches runs for any
            // item. The footer fills the ddlAdd combos and selects nothing, since it has no data
            // key to match.
            if (e.Item is GridFooterItem && !e.Item.IsInEditMode)
            {
                // The location list is fetched again for the footer, separately from the fetches
                // made for the data rows in the same bind.
                IBLOperations BlLocation = SetupBLFactory.GetLocation();

                DataSet ds = (DataSet)BlLocation.GetAll(RecordStatus.All).GetMaster();

                if (ds.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem item = new RadComboBoxItem();
                    item.Value = "0";
                    item.Text = "Please Select";

                    GridFooterItem footerItem = (GridFooterItem)e.Item;
                    // The footer's location combo is searched for in the LOC_TITLE cell. It gets
                    // the placeholder and every location, with no selection step.
                    RadComboBox combo = (RadComboBox)footerItem["LOC_TITLE"].FindControl("ddlAddLocation");

                    if (combo != null)
                    {
                        combo.Items.Add(item);

                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            RadComboBoxItem itm = new RadComboBoxItem();
                            itm.Value = dr["LOC_ID"].ToString();
                            itm.Text = dr["LOC_TITLE"].ToString();
                            combo.Items.Add(itm);
                        }
                    }
                }

                // Departments for the footer are fetched with the same RecordStatus.All request as
                // for data rows.
                BlLocation = SetupBLFactory.GetDepartment();

                ds = (DataSet)BlLocation.GetAll(RecordStatus.All).GetMaster();

                if (ds.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem item = new RadComboBoxItem();
                    item.Value = "0";
                    item.Text = "Please Select";

                    GridFooterItem footerItem = (GridFooterItem)e.Item;
                    // ddlAddDepartment must be inside the DPT_TITLE footer cell, or FindControl
                    // returns null and the fill is skipped.
                    RadComboBox combo = (RadComboBox)footerItem["DPT_TITLE"].FindControl("ddlAddDepartment");

                    if (combo != null)
                    {
                        combo.Items.Add(item);

                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            RadComboBoxItem itm = new RadComboBoxItem();
                            itm.Value = dr["DPT_ID"].ToString();
                            itm.Text = dr["DPT_TITLE"].ToString();
                            combo.Items.Add(itm);
                        }
                    }
                }

                // Sections for the footer follow the same fill, with no selection.
                BlLocation = SetupBLFactory.GetSection();

                ds = (DataSet)BlLocation.GetAll(RecordStatus.All).GetMaster();

                if (ds.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem item = new RadComboBoxItem();
                    item.Value = "0";
                    item.Text = "Please Select";

                    GridFooterItem footerItem = (GridFooterItem)e.Item;
                    // ddlAddSection is expected in the SEC_TITLE footer cell.
                    RadComboBox combo = (RadComboBox)footerItem["SEC_TITLE"].FindControl("ddlAddSection");

                    if (combo != null)
                    {
                        combo.Items.Add(item);

                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            RadComboBoxItem itm = new RadComboBoxItem();
                            itm.Value = dr["SEC_ID"].ToString();
                            itm.Text = dr["SEC_TITLE"].ToString();
                            combo.Items.Add(itm);
                        }
                    }
                }

                // Shifts for the footer. An empty table leaves ddlAddShift without even the
                // placeholder.
                BlLocation = SetupBLFactory.GetShift();

                ds = (DataSet)BlLocation.GetAll(RecordStatus.All).GetMaster();

                if (ds.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem item = new RadComboBoxItem();
                    item.Value = "0";
                    item.Text = "Please Select";

                    GridFooterItem footerItem = (GridFooterItem)e.Item;
                    // ddlAddShift is expected in the SHT_TITLE footer cell.
                    RadComboBox combo = (RadComboBox)footerItem["SHT_TITLE"].FindControl("ddlAddShift");

                    if (combo != null)
                    {
                        combo.Items.Add(item);

                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            RadComboBoxItem itm = new RadComboBoxItem();
                            itm.Value = dr["SHT_ID"].ToString();
                            itm.Text = dr["SHT_TITLE"].ToString();
                            combo.Items.Add(itm);
                        }
                    }
                }

                // Designations for the footer.
                BlLocation = SetupBLFactory.GetDesignation();

                ds = (DataSet)BlLocation.GetAll(RecordStatus.All).GetMaster();

                if (ds.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem item = new RadComboBoxItem();
                    item.Value = "0";
                    item.Text = "Please Select";

                    GridFooterItem footerItem = (GridFooterItem)e.Item;
                    // ddlAddDesignation is expected in the DSG_TITLE footer cell.
                    RadComboBox combo = (RadComboBox)footerItem["DSG_TITLE"].FindControl("ddlAddDesignation");

                    if (combo != null)
                    {
                        combo.Items.Add(item);

                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            RadComboBoxItem itm = new RadComboBoxItem();
                            itm.Value = dr["DSG_ID"].ToString();
                            itm.Text = dr["DSG_TITLE"].ToString();
                            combo.Items.Add(itm);
                        }
                    }
                }

                // Employee grades for the footer.
                BlLocation = SetupBLFactory.GetEmployeeGrade();

                ds = (DataSet)BlLocation.GetAll(RecordStatus.All).GetMaster();

                if (ds.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem item = new RadComboBoxItem();
                    item.Value = "0";
                    item.Text = "Please Select";

                    GridFooterItem footerItem = (GridFooterItem)e.Item;
                    // ddlAddEmpGrade is expected in the EMPG_TITLE footer cell.
                    RadComboBox combo = (RadComboBox)footerItem["EMPG_TITLE"].FindControl("ddlAddEmpGrade");

                    if (combo != null)
                    {
                        combo.Items.Add(item);

                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            RadComboBoxItem itm = new RadComboBoxItem();
                            itm.Value = dr["EMPG_ID"].ToString();
                            itm.Text = dr["EMPG_TITLE"].ToString();
                            combo.Items.Add(itm);
                        }
                    }
                }

                // Employee types for the footer.
                BlLocation = SetupBLFactory.GetEmployeeType();

                ds = (DataSet)BlLocation.GetAll(RecordStatus.All).GetMaster();

                if (ds.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem item = new RadComboBoxItem();
                    item.Value = "0";
                    item.Text = "Please Select";

                    GridFooterItem footerItem = (GridFooterItem)e.Item;
                    // ddlAddEmpType is expected in the EMT_TITLE footer cell.
                    RadComboBox combo = (RadComboBox)footerItem["EMT_TITLE"].FindControl("ddlAddEmpType");

                    if (combo != null)
                    {
                        combo.Items.Add(item);

                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            RadComboBoxItem itm = new RadComboBoxItem();
                            itm.Value = dr["EMT_ID"].ToString();
                            itm.Text = dr["EMT_TITLE"].ToString();
                            combo.Items.Add(itm);
                        }
                    }
                }

                // Salary groups for the footer, the last of the eight master lists.
                BlLocation = SetupBLFactory.GetSalaryGroup();

                ds = (DataSet)BlLocation.GetAll(RecordStatus.All).GetMaster();

                if (ds.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem item = new RadComboBoxItem();
                    item.Value = "0";
                    item.Text = "Please Select";

                    GridFooterItem footerItem = (GridFooterItem)e.Item;
                    // ddlAddSalaryGroup is expected in the SLG_TITLE footer cell.
                    RadComboBox combo = (RadComboBox)footerItem["SLG_TITLE"].FindControl("ddlAddSalaryGroup");

                    if (combo != null)
                    {
                        combo.Items.Add(item);

                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            RadComboBoxItem itm = new RadComboBoxItem();
                            itm.Value = dr["SLG_ID"].ToString();
                            itm.Text = dr["SLG_TITLE"].ToString();
                            combo.Items.Add(itm);
                        }
                    }
                }

                // The footer's supervisor lists use the same job description lookup as the data
                // rows, driven by lblEmp_Id. An empty label leaves both footer supervisor combos
                // empty.
                IBLEmployee employeeAgent = SetupBLFactory.GetEmployee();
                TORSADEX.HR.HRIS.CORE.IEnvelope employeeEnvelop = new TORSADEX.HR.HRIS.CORE.Envelope();
                TORSADEX.HR.HRIS.SETUP.CORE.EmployeeSchema employee = new TORSADEX.HR.HRIS.SETUP.CORE.EmployeeSchema();
                if (lblEmp_Id.Text != string.Empty)
                {
                    employeeEnvelop.SetMaster(lblEmp_Id.Text);
                    // Only the first job description row is used, as in the data-row branch.
                    DataSet dsRawJob = (DataSet)employeeAgent.GetJDbyEmployee(employeeEnvelop).GetMaster();
                    if (dsRawJob.Tables[0].Rows.Count > 0)
                    {
                        string JD_ID = dsRawJob.Tables[0].Rows[0]["JD_ID"].ToString();
                        employeeEnvelop.SetMaster(JD_ID);
                        // These are the functional candidates for the footer, listed without
                        // preselecting JBT_ID_FUNC.
                        DataSet dsEmployee = (DataSet)employeeAgent.GetFunctionalToEmployee(employeeEnvelop).GetMaster();
                        if (dsEmployee.Tables[0].Rows.Count > 0)
                        {
                            RadComboBoxItem item = new RadComboBoxItem();
                            item.Value = "0";
                            item.Text = "Please Select";

                            GridFooterItem footerItem = (GridFooterItem)e.Item;
                            // ddlAddFuncToEmployee is expected in the FUNT footer cell.
                            RadComboBox combo = (RadComboBox)footerItem["FUNT"].FindControl("ddlAddFuncToEmployee");

                            if (combo != null)
                            {
                                combo.Items.Add(item);

                                foreach (DataRow dr in dsEmployee.Tables[0].Rows)
                                {
                                    RadComboBoxItem itm = new RadComboBoxItem();
                                    itm.Value = dr["EMP_ID"].ToString();
                                    itm.Text = dr["EmpFullName"].ToString();
                                    combo.Items.Add(itm);
                                }
                            }
                        }
                    }
                }

                IBLEmployee employeeAgent1 = SetupBLFactory.GetEmployee();
                TORSADEX.HR.HRIS.CORE.IEnvelope employeeEnvelop1 = new TORSADEX.HR.HRIS.CORE.Envelope();

                if (lblEmp_Id.Text != string.Empty)
                {
                    employeeEnvelop1.SetMaster(lblEmp_Id.Text);
                    // The job description is looked up a second time through employeeAgent1 for
                    // the administrative list.
                    DataSet dsRawJob = (DataSet)employeeAgent1.GetJDbyEmployee(employeeEnvelop1).GetMaster();
                    if (dsRawJob.Tables[0].Rows.Count > 0)
                    {
                        string JD_ID = dsRawJob.Tables[0].Rows[0]["JD_ID"].ToString();
                        // This again uses employeeAgent from the functional block just above,
                        // with this block's JD.
                        employeeEnvelop1.SetMaster(JD_ID);
                        DataSet dsEmployee = (DataSet)employeeAgent.GetAdministrativeToEmployee(employeeEnvelop1).GetMaster();
                        if (dsEmployee.Tables[0].Rows.Count > 0)
                        {
                            RadComboBoxItem item = new RadComboBoxItem();
                            item.Value = "0";
                            item.Text = "Please Select";

                            GridFooterItem footerItem = (GridFooterItem)e.Item;
                            // ddlAddAdminToEmployee is expected in the ADMINSTO footer cell. It
                            // gets the placeholder and every candidate, with nothing selected.
                            RadComboBox combo = (RadComboBox)footerItem["ADMINSTO"].FindControl("ddlAddAdminToEmployee");

                            if (combo != null)
                            {
                                combo.Items.Add(item);

                                foreach (DataRow dr in dsEmployee.Tables[0].Rows)
                                {
                                    RadComboBoxItem itm = new RadComboBoxItem();
                                    itm.Value = dr["EMP_ID"].ToString();
                                    itm.Text = dr["EmpFullName"].ToString();
                                    combo.Items.Add(itm);
                                }
                            }
                        }
                    }
                }

                // The period combo is filled differently: from GetCurrentPeriod through
                // IBLCalenderPeriod, and by data binding rather than adding items one at a time.
                IBLCalenderPeriod blCalendarPeriod = SetupBLFactory.GetCalenderPeriod();
                DataSet dsCalendar = (DataSet)blCalendarPeriod.GetCurrentPeriod().GetMaster();

                // With no current period rows, the period combo is neither bound nor given a
                // placeholder.
                if (dsCalendar.Tables[0].Rows.Count > 0)
                {
                    GridFooterItem footerItem = (GridFooterItem)e.Item;
                    // ddlAddPeriod is looked up in the CLP_DESCRIPTION cell and used directly, so
                    // the footer template must contain it whenever a current period exists.
                    RadComboBox combo = (RadComboBox)footerItem["CLP_DESCRIPTION"].FindControl("ddlAddPeriod");
                    // Each table row becomes one item, with CLP_DESCRIPTION as the text and CLP_ID
                    // as the value.
                    combo.DataSource = dsCalendar.Tables[0];
                    combo.DataTextField = "CLP_DESCRIPTION";
                    combo.DataValueField = "CLP_ID";
                    combo.DataBind();
                    // The placeholder is added after DataBind, at index 0, so it heads the bound
                    // items. Its value is "Please Select", not "0", so for this combo the
                    // no-choice value differs from the "0" used by every other combo in this
                    // method.
                    combo.Items.Insert(0, new RadComboBoxItem("Please Select", "Please Select"));
                }
            }
        }
    }
}
