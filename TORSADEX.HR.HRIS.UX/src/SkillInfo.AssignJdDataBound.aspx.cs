/*
 * Fills the reporting combo boxes of the RadGridAssignJd grid while Telerik's RadGrid binds each
 * item. For a data row, the reporting type list is loaded and set to the row's saved RT_ID. The
 * RT_JDTAG of that type then decides which business-layer calls supply the administrative and
 * functional supervisor lists, and each list is preselected from the row's saved employee ids. For
 * the footer, only the add-side reporting type list is filled and wired to its change handler.
 * Every list is built the same way: a "Please Select" item with value "0", then one item per
 * result row, then a scan that selects the first item whose value matches the saved key.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using Telerik.Web.UI;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class SkillInfo : BaseClass
    {

        /// <summary>
        /// Runs once for each grid item during binding, and only data rows and footers that are not
        /// in edit mode are handled. The data-row branch reads RT_ID, ADMINEMPID and FUNCEMPID from
        /// the table view's data keys at the row's ItemIndex, so those names must be among the
        /// grid's data keys for the preselection scans to find a value.
        /// </summary>
        protected void RadGridAssignJd_ItemDataBound(object sender, GridItemEventArgs e) {
           
            // reportingTypeId and reportingMasterID2 stay empty unless the reporting type list has
            // rows, and reportingId stays empty unless an administrative list has rows; in those
            // cases the later lookups receive an empty string as their key.
            string reportingTypeId = string.Empty;
            string reportingId = string.Empty;
            string reportingMasterID2 = string.Empty;

            // Reused in turn as the saved key that each list's preselection scan compares against.
            string filterValue = String.Empty;            

                // Rows in edit mode are skipped, so the ddlEdit* combo boxes are looked up in the
                // row's regular cells.
                if (e.Item is GridDataItem && !(e.Item.IsInEditMode)) {
                    
                    IBLOperations skillInfo_Bal = SetupBLFactory.GetQualification();

                    // One envelope is shared by every lookup in this branch. Each later call sets
                    // its master value just before it runs, so the key must be set immediately
                    // before the call that reads it; the first lookup receives the envelope with
                    // no master value set.
                    IEnvelope src = new Envelope();

                    IBLEmployee employee_Bal = SetupBLFactory.GetEmployee();

                    // This load sits outside the try below, so a failure here is not handled by
                    // this method's catch.
                    DataSet _dsReportingTyp = (DataSet) employee_Bal.GetReportingType(src).GetMaster();

                    // With no reporting types, the combo box stays empty and the saved RT_ID is
                    // never read, so the by-id lookup in the try gets an empty string.
                    if (_dsReportingTyp.Tables[0].Rows.Count > 0) {
                        RadComboBoxItem _comboBoxItemRT = new RadComboBoxItem();
                       _comboBoxItemRT.Value = "0";
                       _comboBoxItemRT.Text = "Please Select";

                        GridDataItem gridEditRT = (GridDataItem) e.Item;
                        // FindControl searches only the RT_TITLE cell, so the combo box has to sit
                        // in that column's template.
                        RadComboBox rcb = (RadComboBox) gridEditRT["RT_TITLE"].FindControl("ddlEditReportingType");
                        // The change handler is attached while this row is being bound, so it is
                        // wired only on requests where this event runs for the row.
                        rcb.SelectedIndexChanged += new RadComboBoxSelectedIndexChangedEventHandler(ddlEditReportingType_SelectedIndexChanged);
                        // The row's saved RT_ID, which is preselected below, is taken as the key; the
                        // same value is then passed to the by-id lookup and the supervisor lookups.
                        reportingTypeId = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["RT_ID"].ToString();
                        // reportingMasterID2 feeds only the by-id lookup at the top of the try.
                        reportingMasterID2 = reportingTypeId;


                        if (rcb != null) {
                            rcb.Items.Add(_comboBoxItemRT);
                            // Each item takes RT_ID as its value and RT_TITLE as its text; a
                            // DBNull column becomes an empty string through ToString.
                            foreach (DataRow dr in _dsReportingTyp.Tables[0].Rows) { 
                                RadComboBoxItem _comboBoxItem1 = new RadComboBoxItem();
                                _comboBoxItem1.Value = dr["RT_ID"].ToString() ;
                                _comboBoxItem1.Text = dr["RT_TITLE"].ToString();
                                rcb.Items.Add(_comboBoxItem1);
                            }


                            // Same key as reportingTypeId, read again for the scan.
                            filterValue = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["RT_ID"].ToString();

                            // The scan skips the "0" placeholder and stops at the first item whose
                            // value, up to any comma, equals the key. For example, a saved RT_ID
                            // of 7 selects an item valued "7" or "7,2". A key that matches no
                            // item, or that equals "0", leaves nothing marked selected by this
                            // loop.
                            foreach (RadComboBoxItem item in rcb.Items) {
                                if (item.Value == "0") {

                                }
                                else
                                {
                                    if (item.Value.Split(',')[0].Equals(filterValue)) {
                                        item.Selected = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }


                    // Only the supervisor lists are guarded. A failing lookup, an empty by-id
                    // result (Rows[0] throws), or an RT_JDTAG that does not parse as an integer
                    // (including an empty or DBNull value) all land in the catch, and any lists
                    // filled before that point stay filled.
                    try
                    {
               
                        IBLEmployee rt_Bal = SetupBLFactory.GetEmployee();
                        src.SetMaster(reportingMasterID2);
                        // A separate business object handles this lookup; the same rt_Bal is used
                        // again for the tag-0 admin lookup.
                        DataSet _dsReportingTYP = (DataSet)rt_Bal.GetReportingTypebyId(src).GetMaster();

                        // The JD tag is read from the row's own reporting type, the by-id result
                        // above. A tag other than 0, 1 or 2 leaves both supervisor lists unfilled.
                        int reportingType = Convert.ToInt32(_dsReportingTYP.Tables[0].Rows[0]["RT_JDTAG"].ToString());

                        // Tags 1 and 2 take the same steps and differ only in which pair of
                        // business-layer calls supplies the lists. The admin list is keyed by the
                        // row's RT_ID, then the functional list is keyed by the row's saved
                        // administrative employee id.
                        if (reportingType == 1)
                        {
                            src.SetMaster(reportingTypeId);
                            // This reassigns _dsReportingTyp, so the reporting type result is no
                            // longer held after this point.
                            _dsReportingTyp = (DataSet)employee_Bal.GetAdministrativeToEmployee(src).GetMaster();

                            // If no administrative candidates come back, the admin combo box stays
                            // empty and reportingId is not read, so the functional lookup below
                            // gets an empty string.
                            if (_dsReportingTyp.Tables[0].Rows.Count > 0)
                            {
                                RadComboBoxItem _comboBoxItemRT = new RadComboBoxItem();
                                _comboBoxItemRT.Value = "0";
                                _comboBoxItemRT.Text = "Please Select";

                                GridDataItem gridEditRT = (GridDataItem)e.Item;
                                RadComboBox rcb = (RadComboBox)gridEditRT["ADMINEmpFullName"].FindControl("ddlEditAdminReporting");
                                // The row's saved ADMINEMPID, preselected below, is what the
                                // functional-supervisor lookup below receives.
                                reportingId = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["ADMINEMPID"].ToString();

                                if (rcb != null)
                                {
                                    rcb.Items.Add(_comboBoxItemRT);
                                    // Employee items use EMP_ID as their value and EmpFullName as
                                    // their text, after the "0" placeholder.
                                    foreach (DataRow dr in _dsReportingTyp.Tables[0].Rows)
                                    {
                                        RadComboBoxItem _comboBoxItem1 = new RadComboBoxItem();
                                        _comboBoxItem1.Value = dr["EMP_ID"].ToString();
                                        _comboBoxItem1.Text = dr["EmpFullName"].ToString();
                                        rcb.Items.Add(_comboBoxItem1);
                                    }

                                    // The scan uses the same first-comma-segment match as the
                                    // reporting type list, here against the saved ADMINEMPID.
                                    filterValue = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["ADMINEMPID"].ToString();

                                    foreach (RadComboBoxItem item in rcb.Items)
                                    {
                                        if (item.Value == "0")
                                        {

                                        }
                                        else
                                        {
                                            if (item.Value.Split(',')[0].Equals(filterValue))
                                            {
                                                item.Selected = true;
                                                break;
                                            }
                                        }
                                    }
                                }
                            }

                            // The functional list depends on the administrative employee id, so
                            // this call has to come after the admin block that sets reportingId.
                            src.SetMaster(reportingId);
                            _dsReportingTyp = (DataSet)employee_Bal.GetFunctionalToEmployee(src).GetMaster();
                            // This block runs even when the admin block was skipped, and it fills
                            // ddlEditFuncReporting found in the FUNCEmpFullName cell.
                            if (_dsReportingTyp.Tables[0].Rows.Count > 0)
                            {
                                RadComboBoxItem _comboBoxItem = new RadComboBoxItem();
                                _comboBoxItem.Value = "0";
                                _comboBoxItem.Text = "Please Select";
                                GridDataItem gridEdit = (GridDataItem)e.Item;
                                RadComboBox rcb = (RadComboBox)gridEdit["FUNCEmpFullName"].FindControl("ddlEditFuncReporting");
                                if (rcb != null)
                                {
                                    rcb.Items.Add(_comboBoxItem);
                                    foreach (DataRow dr in _dsReportingTyp.Tables[0].Rows)
                                    {
                                        RadComboBoxItem _comboBoxItem1 = new RadComboBoxItem();
                                        _comboBoxItem1.Value = dr["EMP_ID"].ToString();
                                        _comboBoxItem1.Text = dr["EmpFullName"].ToString();
                                        rcb.Items.Add(_comboBoxItem1);
                                    }

                                    // Preselection uses the row's saved FUNCEMPID, not the admin
                                    // id that was passed to the lookup.
                                    filterValue = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["FUNCEMPID"].ToString();

                                    foreach (RadComboBoxItem item in rcb.Items)
                                    {
                                        if (item.Value == "0")
                                        {

                                        }
                                        else
                                        {
                                            if (item.Value.Split(',')[0].Equals(filterValue))
                                            {
                                                item.Selected = true;
                                                break;
                                            }
                                        }
                                    }

                                }
                            }
                        }
                        else if (reportingType == 2)
                        {
                            // Tag 2 repeats the tag-1 steps with GetAdministrativeToEmp and
                            // GetFunctionalToEmp in place of the ...ToEmployee calls, passing the
                            // same keys in the same order: first RT_ID, then ADMINEMPID.
                            src.SetMaster(reportingTypeId);
                            _dsReportingTyp = (DataSet)employee_Bal.GetAdministrativeToEmp(src).GetMaster();

                            if (_dsReportingTyp.Tables[0].Rows.Count > 0)
                            {
                                RadComboBoxItem _comboBoxItemRT = new RadComboBoxItem();
                                _comboBoxItemRT.Value = "0";
                                _comboBoxItemRT.Text = "Please Select";

                                GridDataItem gridEditRT = (GridDataItem)e.Item;
                                RadComboBox rcb = (RadComboBox)gridEditRT["ADMINEmpFullName"].FindControl("ddlEditAdminReporting");
                                // As in tag 1, this ADMINEMPID becomes the key for the functional
                                // lookup that follows.
                                reportingId = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["ADMINEMPID"].ToString();

                                if (rcb != null)
                                {
                                    rcb.Items.Add(_comboBoxItemRT);
                                    foreach (DataRow dr in _dsReportingTyp.Tables[0].Rows)
                                    {
                                        RadComboBoxItem _comboBoxItem1 = new RadComboBoxItem();
                                        _comboBoxItem1.Value = dr["EMP_ID"].ToString();
                                        _comboBoxItem1.Text = dr["EmpFullName"].ToString();
                                        rcb.Items.Add(_comboBoxItem1);
                                    }

                                    filterValue = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["ADMINEMPID"].ToString();

                                    foreach (RadComboBoxItem item in rcb.Items)
                                    {
                                        if (item.Value == "0")
                                        {

                                        }
                                        else
                                        {
                                            if (item.Value.Split(',')[0].Equals(filterValue))
                                            {
                                                item.Selected = true;
                                                break;
                                            }
                                        }
                                    }

                                }
                            }

                            src.SetMaster(reportingId);
                            // Runs whether or not the admin list above was built; an empty admin
                            // result leaves reportingId as an empty string here.
                            _dsReportingTyp = (DataSet)employee_Bal.GetFunctionalToEmp(src).GetMaster();
                            if (_dsReportingTyp.Tables[0].Rows.Count > 0)
                            {
                                RadComboBoxItem _comboBoxItem = new RadComboBoxItem();
                                _comboBoxItem.Value = "0";
                                _comboBoxItem.Text = "Please Select";
                                GridDataItem gridEdit = (GridDataItem)e.Item;
                                RadComboBox rcb = (RadComboBox)gridEdit["FUNCEmpFullName"].FindControl("ddlEditFuncReporting");
                                if (rcb != null)
                                {
                                    rcb.Items.Add(_comboBoxItem);
                                    foreach (DataRow dr in _dsReportingTyp.Tables[0].Rows)
                                    {
                                        RadComboBoxItem _comboBoxItem1 = new RadComboBoxItem();
                                        _comboBoxItem1.Value = dr["EMP_ID"].ToString();
                                        _comboBoxItem1.Text = dr["EmpFullName"].ToString();
                                        rcb.Items.Add(_comboBoxItem1);
                                    }

                                    // The functional list is preselected from the saved FUNCEMPID,
                                    // as in tag 1.
                                    filterValue = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["FUNCEMPID"].ToString();

                                    foreach (RadComboBoxItem item in rcb.Items)
                                    {
                                        if (item.Value == "0")
                                        {

                                        }
                                        else
                                        {
                                            if (item.Value.Split(',')[0].Equals(filterValue))
                                            {
                                                item.Selected = true;
                                                break;
                                            }
                                        }
                                    }

                                }
                            }
                        }
                        else if (reportingType == 0) {
                            // Tag 0 makes a single lookup, GetAdminReportingbyId with the row's
                            // RT_ID, and fills both supervisor lists from that one result.
                            GridDataItem gridEditRT = (GridDataItem)e.Item;
                            // Same value as reportingTypeId, read here through the cast grid item.
                            string reportingMasterID = gridEditRT.OwnerTableView.DataKeyValues[gridEditRT.ItemIndex]["RT_ID"].ToString();

                            src.SetMaster(reportingMasterID);
                            DataSet _dsrestyp = (DataSet)rt_Bal.GetAdminReportingbyId(src).GetMaster();

                            if (_dsrestyp.Tables[0].Rows.Count > 0)
                            {
                                RadComboBoxItem _comboBoxItemRT = new RadComboBoxItem();
                                _comboBoxItemRT.Value = "0";
                                _comboBoxItemRT.Text = "Please Select";

                                RadComboBox rcb = (RadComboBox)gridEditRT["ADMINEmpFullName"].FindControl("ddlEditAdminReporting");
                                reportingId = rcb.SelectedValue;

                                if (rcb != null)
                                {
                                    rcb.Items.Add(_comboBoxItemRT);
                                    // The admin list is filled from the by-id result, using the
                                    // same EMP_ID and EmpFullName item shape as the other tags.
                                    foreach (DataRow dr in _dsrestyp.Tables[0].Rows)
                                    {
                                        RadComboBoxItem _comboBoxItem1 = new RadComboBoxItem();
                                        _comboBoxItem1.Value = dr["EMP_ID"].ToString();
                                        _comboBoxItem1.Text = dr["EmpFullName"].ToString();
                                        rcb.Items.Add(_comboBoxItem1);
                                    }

                                    // Preselection still uses the saved ADMINEMPID, even though
                                    // the list came from the by-id lookup.
                                    filterValue = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["ADMINEMPID"].ToString();

                                    foreach (RadComboBoxItem item in rcb.Items)
                                    {
                                        if (item.Value == "0")
                                        {

                                        }
                                        else
                                        {
                                            if (item.Value.Split(',')[0].Equals(filterValue))
                                            {
                                                item.Selected = true;
                                                break;
                                            }
                                        }
                                    }

                                }
                            }

                            src.SetMaster(reportingMasterID);
                            // The functional list reuses the same _dsrestyp rows as the admin
                            // list, so both offer the same employees and differ only in the key
                            // they preselect, FUNCEMPID here. An empty result leaves both lists
                            // unfilled.
                            if (_dsrestyp.Tables[0].Rows.Count > 0)
                            {
                                RadComboBoxItem _comboBoxItem = new RadComboBoxItem();
                                _comboBoxItem.Value = "0";
                                _comboBoxItem.Text = "Please Select";
                                GridDataItem gridEdit = (GridDataItem)e.Item;
                                RadComboBox rcb = (RadComboBox)gridEdit["FUNCEmpFullName"].FindControl("ddlEditFuncReporting");
                                if (rcb != null)
                                {
                                    rcb.Items.Add(_comboBoxItem);
                                    foreach (DataRow dr in _dsrestyp.Tables[0].Rows)
                                    {
                                        RadComboBoxItem _comboBoxItem1 = new RadComboBoxItem();
                                        _comboBoxItem1.Value = dr["EMP_ID"].ToString();
                                        _comboBoxItem1.Text = dr["EmpFullName"].ToString();
                                        rcb.Items.Add(_comboBoxItem1);
                                    }

                                    filterValue = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["FUNCEMPID"].ToString();

                                    foreach (RadComboBoxItem item in rcb.Items)
                                    {
                                        if (item.Value == "0")
                                        {

                                        }
                                        else
                                        {
                                            if (item.Value.Split(',')[0].Equals(filterValue))
                                            {
                                                item.Selected = true;
                                                break;
                                            }
                                        }
                                    }

                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Switches the page's status images to the error state; the lists that
                        // were already filled stay as they are, and the raw exception message is
                        // passed through Utilities.GetExceptionMessage.
                        imgsuccess.Visible = false;
                        imgerror.Visible = true;
                        string match = Utilities.GetExceptionMessage(ex.Message);
                    }
                }


                // The footer gets only the add-side reporting type list, with no preselection and
                // no supervisor lists.
                if (e.Item is GridFooterItem && !(e.Item.IsInEditMode))
                {              
                    IBLOperations skillInfo_Bal = SetupBLFactory.GetQualification();
                    IBLEmployee employee_Bal = SetupBLFactory.GetEmployee();
                    IEnvelope src = new Envelope();
                    // A fresh envelope with no master value set is passed, as in the data-row
                    // branch. This lookup is not inside a try, so its failures propagate out of
                    // the handler.
                    DataSet _dsReportingTyp = (DataSet)employee_Bal.GetReportingType(src).GetMaster();

                    if (_dsReportingTyp.Tables[0].Rows.Count > 0)
                    {
                        RadComboBoxItem _comboBoxItemRT = new RadComboBoxItem();
                        _comboBoxItemRT.Value = "0";
                        _comboBoxItemRT.Text = "Please Select";

                        GridFooterItem gridfooterRT = (GridFooterItem)e.Item;
                        // ddlAddReportingType is looked up in the footer's RT_TITLE cell and wired
                        // to ddlAddReportingType_SelectedIndexChanged, which is a different
                        // handler from the one the data rows use.
                        RadComboBox rcb = (RadComboBox)gridfooterRT["RT_TITLE"].FindControl("ddlAddReportingType");
                        rcb.SelectedIndexChanged += new RadComboBoxSelectedIndexChangedEventHandler(ddlAddReportingType_SelectedIndexChanged);


                        if (rcb != null)
                        {
                            rcb.Items.Add(_comboBoxItemRT);
                            // Items have the same shape as the row list, RT_ID as value and
                            // RT_TITLE as text after the "0" placeholder, and no item is marked
                            // selected here.
                            foreach (DataRow dr in _dsReportingTyp.Tables[0].Rows)
                            {
                                RadComboBoxItem _comboBoxItem1 = new RadComboBoxItem();
                                _comboBoxItem1.Value = dr["RT_ID"].ToString();
                                _comboBoxItem1.Text = dr["RT_TITLE"].ToString();
                                rcb.Items.Add(_comboBoxItem1);
                            }

                        }
                    }
                }
        }

    }
}
