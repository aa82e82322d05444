/*
 * Fills the reporting combo boxes of a Telerik grid as each item is data bound. For a display row
 * it lists the reporting types and selects the row's saved type. It then reads that type's
 * RT_JDTAG to choose which lookups fill the administrative and functional manager combos, and
 * selects each row's saved manager. For tags 1 and 2 the chosen reporting type keys the
 * administrative lookup and the administrative choice keys the functional one, so the three combos
 * must be filled in that order. For the footer it only lists the reporting types in the add combo,
 * and failures in the tag-driven stage switch the page from the success image to the error image.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using System.Data.OleDb;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC;
using Telerik.Web.UI;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class ExperienceInfo1 : BaseClass
    {
        #region RadGridAssignJd_ItemDataBound

        /// <summary>
        /// Acts only on data rows and the footer that are not in edit mode; headers and other item
        /// types pass through untouched.
        /// </summary>
        protected void RadGridAssignJd_ItemDataBound(object sender, GridItemEventArgs e)
        {
            // These strings carry values from one lookup stage to the next: ReportType and repID
            // end up holding the reporting type combo's value, and AdminRepId the administrative
            // combo's value.
            string ReportType = string.Empty;
            string AdminRepId = string.Empty;
            string FuncRepId = string.Empty;
            string jdpath = string.Empty;
            string repID = string.Empty;

            if (e.Item is GridDataItem && !e.Item.IsInEditMode)
            {
                IBLOperations objQual = SetupBLFactory.GetQualification();

                // One envelope is shared by every lookup for the row, and each key is placed in it
                // with SetMaster right before the call that reads it.
                IEnvelope objEnv = new TORSADEX.HR.HRIS.CORE.Envelope();

                IBLEmployee objEmpBL = SetupBLFactory.GetEmployee();
                // The full reporting type list is fetched with a fresh envelope. This part runs
                // outside the try block below, so an error here does not switch to the error
                // image.
                DataSet objDs = (DataSet)objEmpBL.GetReportingType(objEnv).GetMaster();

                // With no reporting types nothing is added, and ReportType and repID keep their
                // starting empty strings, which then key the by-id lookup in the try block.
                if (objDs.Tables[0].Rows.Count > 0)
                {
                    // The placeholder item, value 0, is added ahead of the fetched types. The
                    // matching loop below skips it, so a saved id of 0 never selects it.
                    RadComboBoxItem rcItem = new RadComboBoxItem();
                    rcItem.Value = "0";
                    rcItem.Text = "Please Select";

                    GridDataItem dataItem = (GridDataItem)e.Item;

                    RadComboBox rcb = (RadComboBox)dataItem["RT_TITLE"].FindControl("ddlEditReportingType");
                    // The edit handler is attached here, during binding, so selection changes on
                    // this row's combo reach ddlEditReportingType_SelectedIndexChanged.
                    rcb.SelectedIndexChanged += new Telerik.Web.UI.RadComboBoxSelectedIndexChangedEventHandler(ddlEditReportingType_SelectedIndexChanged);
                    // ReportType and repID are read here and read again once the saved choice has
                    // been selected below.
                    ReportType = rcb.SelectedValue;
                    repID = rcb.SelectedValue;

                    if (rcb != null)
                    {
                        rcb.Items.Add(rcItem);

                        // Each row of the list becomes one item whose value is RT_ID and whose
                        // text is RT_TITLE.
                        foreach (DataRow dataRow in objDs.Tables[0].Rows)
                        {
                            RadComboBoxItem item = new RadComboBoxItem();
                            item.Value = dataRow["RT_ID"].ToString();
                            item.Text = dataRow["RT_TITLE"].ToString();
                            rcb.Items.Add(item);
                        }

                        // The row's saved reporting type comes from the grid's data keys for this
                        // item, so RT_ID must be one of the table's data key names.
                        string Id = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["RT_ID"].ToString();

                        foreach (RadComboBoxItem item in rcb.Items)
                        {
                            if (item.Value == "0")
                            { continue; }
                            else
                            {
                                // Only the part of the value before the first comma is compared,
                                // as plain string equality. For example, a value of "7" or "7,2"
                                // matches an Id of "7", but "07" does not. The loop stops at the
                                // first match, so at most one item is selected.
                                if (item.Value.Split(',')[0].Equals(Id))
                                {
                                    item.Selected = true;
                                    break;
                                }
                            }
                        }
                        ReportType = rcb.SelectedValue;
                        repID = rcb.SelectedValue;

                    } 
                }

                // Only the tag-driven stage is guarded. An exception in it leaves the manager
                // combos as far as they got and shows the error image.
                try
                {
                    IBLEmployee objEmp = SetupBLFactory.GetEmployee();

                    // repID is the reporting type combo's value after the saved choice was selected.
                    objEnv.SetMaster(repID);

                    DataSet objDss = (DataSet)objEmp.GetReportingTypebyId(objEnv).GetMaster();

                    // The tag is read from the first row of the by-id lookup result. An empty
                    // result makes Rows[0] throw. Text that is
                    // not numeric makes ToInt32 throw. Either way the catch below shows the error
                    // image. A tag other than 0, 1 or 2 leaves both manager combos unfilled.
                    int jdTag = System.Convert.ToInt32(objDss.Tables[0].Rows[0]["RT_JDTAG"].ToString());

                    // Tags 1 and 2 follow the same two-step path with different business methods.
                    // The administrative list is keyed by the reporting type, and the functional
                    // list by the administrative choice.
                    if (jdTag == 1)
                    {
                        // ReportType and repID hold the same combo value, so this key is the
                        // reporting type selected above.
                        objEnv.SetMaster(ReportType);
                        // objDs is reused here and replaces the reporting type list, which is no
                        // longer read.
                        objDs = (DataSet)objEmpBL.GetAdministrativeToEmployee(objEnv).GetMaster();

                        // If no administrative employees come back, the combo is left unfilled and
                        // AdminRepId keeps its starting empty string, which then keys the
                        // functional lookup below.
                        if (objDs.Tables[0].Rows.Count > 0)
                        {
                            RadComboBoxItem rcItem = new RadComboBoxItem();
                            rcItem.Value = "0";
                            rcItem.Text = "Please Select";

                            GridDataItem dataItem = (GridDataItem)e.Item;

                            // The administrative combo is found by the ID ddlEditAdminReporting
                            // inside the ADMINEmpFullName cell, and the same lookup is repeated in
                            // every tag branch.
                            RadComboBox rcb = (RadComboBox)dataItem["ADMINEmpFullName"].FindControl("ddlEditAdminReporting");
                            // AdminRepId is read here and again once the saved choice is selected.
                            // It then keys the functional manager lookup below.
                            AdminRepId = rcb.SelectedValue;

                            if (rcb != null)
                            {
                                rcb.Items.Add(rcItem);

                                foreach (DataRow dataRow in objDs.Tables[0].Rows)
                                {
                                    RadComboBoxItem item = new RadComboBoxItem();
                                    // Employee items use EMP_ID as value and EmpFullName as text,
                                    // the same shape in every manager combo.
                                    item.Value = dataRow["EMP_ID"].ToString();
                                    item.Text = dataRow["EmpFullName"].ToString();

                                    rcb.Items.Add(item);
                                }

                                // The saved administrative manager comes from the ADMINEMPID data
                                // key and is matched with the same first-segment comparison as the
                                // reporting type.
                                string Id = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["ADMINEMPID"].ToString();

                                foreach (RadComboBoxItem item in rcb.Items)
                                {
                                    if (item.Value == "0")
                                    { continue; }
                                    else
                                    {
                                        if (item.Value.Split(',')[0].Equals(Id))
                                        {
                                            item.Selected = true;
                                            break;
                                        }
                                    }
                                }
                                AdminRepId = rcb.SelectedValue;
                            }
                        }

                        // The functional list depends on which administrative manager is selected,
                        // so this call must come after the administrative selection above.
                        objEnv.SetMaster(AdminRepId);
                        objDs = (DataSet)objEmpBL.GetFunctionalToEmployee(objEnv).GetMaster();

                        if (objDs.Tables[0].Rows.Count > 0)
                        {
                            RadComboBoxItem rcItem = new RadComboBoxItem();
                            rcItem.Value = "0";
                            rcItem.Text = "Please Select";

                            GridDataItem dataItem = (GridDataItem)e.Item;

                            // The functional combo only receives its items and saved selection. No
                            // value is read back from it, because no later lookup is keyed by it.
                            RadComboBox rcb = (RadComboBox)dataItem["FUNCEmpFullName"].FindControl("ddlEditFuncReporting");

                            if (rcb != null)
                            {
                                rcb.Items.Add(rcItem);

                                foreach (DataRow dataRow in objDs.Tables[0].Rows)
                                {
                                    RadComboBoxItem item = new RadComboBoxItem();
                                    item.Value = dataRow["EMP_ID"].ToString();
                                    item.Text = dataRow["EmpFullName"].ToString();

                                    rcb.Items.Add(item);
                                }
                                // FUNCEMPID from the row's data keys picks the saved functional
                                // manager.
                                string Id = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["FUNCEMPID"].ToString();

                                foreach (RadComboBoxItem item in rcb.Items)
                                {
                                    if (item.Value == "0")
                                    { continue; }
                                    else
                                    {
                                        if (item.Value.Split(',')[0].Equals(Id))
                                        {
                                            item.Selected = true;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if (jdTag == 2)
                    {
                        // Tag 2 mirrors tag 1 but calls GetAdministrativeToEmp and
                        // GetFunctionalToEmp instead of the methods ending in ToEmployee. It is
                        // still keyed first by ReportType and then by AdminRepId.
                        objEnv.SetMaster(ReportType);
                        objDs = (DataSet)objEmpBL.GetAdministrativeToEmp(objEnv).GetMaster();

                        if (objDs.Tables[0].Rows.Count > 0)
                        {
                            RadComboBoxItem rcItem = new RadComboBoxItem();
                            rcItem.Value = "0";
                            rcItem.Text = "Please Select";

                            GridDataItem dataItem = (GridDataItem)e.Item;

                            RadComboBox rcb = (RadComboBox)dataItem["ADMINEmpFullName"].FindControl("ddlEditAdminReporting");
                            // This value is captured again after the saved choice is selected, as
                            // in the tag 1 branch, and keys the functional lookup below.
                            AdminRepId = rcb.SelectedValue;

                            if (rcb != null)
                            {
                                rcb.Items.Add(rcItem);

                                foreach (DataRow dataRow in objDs.Tables[0].Rows)
                                {
                                    RadComboBoxItem item = new RadComboBoxItem();
                                    item.Value = dataRow["EMP_ID"].ToString();
                                    item.Text = dataRow["EmpFullName"].ToString();
                                    rcb.Items.Add(item);
                                }
                                string Id = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["ADMINEMPID"].ToString();

                                foreach (RadComboBoxItem item in rcb.Items)
                                {
                                    if (item.Value == "0")
                                    { continue; }
                                    else
                                    {
                                        if (item.Value.Split(',')[0].Equals(Id))
                                        {
                                            item.Selected = true;
                                            break;
                                        }
                                    }
                                }
                                AdminRepId = rcb.SelectedValue;
                            }
                        }

                        // As in tag 1, this key is the administrative combo's value after its
                        // saved choice was selected, or empty if that list was empty.
                        objEnv.SetMaster(AdminRepId);
                        objDs = (DataSet)objEmpBL.GetFunctionalToEmp(objEnv).GetMaster();

                        if (objDs.Tables[0].Rows.Count > 0)
                        {
                            RadComboBoxItem rcItem = new RadComboBoxItem();
                            rcItem.Value = "0";
                            rcItem.Text = "Please Select";

                            GridDataItem dataItem = (GridDataItem)e.Item;

                            RadComboBox rcb = (RadComboBox)dataItem["FUNCEmpFullName"].FindControl("ddlEditFuncReporting");

                            if (rcb != null)
                            {
                                rcb.Items.Add(rcItem);

                                foreach (DataRow dataRow in objDs.Tables[0].Rows)
                                {
                                    RadComboBoxItem item = new RadComboBoxItem();
                                    item.Value = dataRow["EMP_ID"].ToString();
                                    item.Text = dataRow["EmpFullName"].ToString();
                                    rcb.Items.Add(item);
                                }
                                string Id = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["FUNCEMPID"].ToString();

                                foreach (RadComboBoxItem item in rcb.Items)
                                {
                                    if (item.Value == "0")
                                    { continue; }
                                    else
                                    {
                                        if (item.Value.Split(',')[0].Equals(Id))
                                        {
                                            item.Selected = true;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if (jdTag == 0)
                    {
                        GridDataItem dataItem = (GridDataItem)e.Item;
                        // Tag 0 keys its lookup by the row's saved RT_ID data key, not by the
                        // value read back from the reporting type combo.
                        string ID = dataItem.OwnerTableView.DataKeyValues[dataItem.ItemIndex]["RT_ID"].ToString();

                        objEnv.SetMaster(ID);
                        // One result set fills both the administrative and the functional combo in
                        // this branch, so both offer the same employees.
                        DataSet objDss1 = (DataSet)objEmp.GetAdminReportingbyId(objEnv).GetMaster();

                        if (objDss1.Tables[0].Rows.Count > 0)
                        {
                            RadComboBoxItem rcItem = new RadComboBoxItem();
                            rcItem.Value = "0";
                            rcItem.Text = "Please Select";

                            RadComboBox rcb = (RadComboBox)dataItem["ADMINEmpFullName"].FindControl("ddlEditAdminReporting");
                            AdminRepId = rcb.SelectedValue;

                            if (rcb != null)
                            {
                                rcb.Items.Add(rcItem);
                                foreach (DataRow dataRow in objDss1.Tables[0].Rows)
                                {
                                    RadComboBoxItem item = new RadComboBoxItem();
                                    item.Value = dataRow["EMP_ID"].ToString();
                                    item.Text = dataRow["EmpFullName"].ToString();
                                    rcb.Items.Add(item);
                                }
                                // The saved administrative manager is matched against ADMINEMPID
                                // with the same first-segment comparison used everywhere else.
                                string Id = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["ADMINEMPID"].ToString();

                                foreach (RadComboBoxItem item in rcb.Items)
                                {
                                    if (item.Value == "0")
                                    { continue; }
                                    else
                                    {
                                        if (item.Value.Split(',')[0].Equals(Id))
                                        {
                                            item.Selected = true;
                                            break;
                                        }
                                    }
                                }
                            }
                        }

                        objEnv.SetMaster(ID);

                        // The same objDss1 rows and the same empty check are used again here, this
                        // time matching the saved functional manager from FUNCEMPID.
                        if (objDss1.Tables[0].Rows.Count > 0)
                        {
                            RadComboBoxItem rcItem = new RadComboBoxItem();
                            rcItem.Value = "0";
                            rcItem.Text = "Please Select";

                            RadComboBox rcb = (RadComboBox)dataItem["FUNCEmpFullName"].FindControl("ddlEditFuncReporting");

                            if (rcb != null)
                            {
                                rcb.Items.Add(rcItem);
                                foreach (DataRow dataRow in objDss1.Tables[0].Rows)
                                {
                                    RadComboBoxItem item = new RadComboBoxItem();
                                    item.Value = dataRow["EMP_ID"].ToString();
                                    item.Text = dataRow["EmpFullName"].ToString();
                                    rcb.Items.Add(item);
                                }

                                string Id = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["FUNCEMPID"].ToString();

                                foreach (RadComboBoxItem item in rcb.Items)
                                {
                                    if (item.Value == "0")
                                    { continue; }
                                    else
                                    {
                                        if (item.Value.Split(',')[0].Equals(Id))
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
                    // The error is reported only through the two images.
                    // Utilities.GetExceptionMessage turns the exception text into the message
                    // string.
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    string message = Utilities.GetExceptionMessage(ex.Message);
                }
            }

            // The footer holds the controls for adding an entry. Only its reporting type combo is
            // filled here, and its manager combos are not touched during binding.
            if (e.Item is GridFooterItem && !e.Item.IsInEditMode)
            {
                IBLOperations objQual = SetupBLFactory.GetQualification();

                IBLEmployee objEmpBL = SetupBLFactory.GetEmployee();
                IEnvelope objEnv = new TORSADEX.HR.HRIS.CORE.Envelope();
                // This fetches the same reporting type list as for data rows, but afterwards no
                // item is selected.
                DataSet objDs = (DataSet)objEmpBL.GetReportingType(objEnv).GetMaster();

                if (objDs.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem rcItem = new RadComboBoxItem();
                    rcItem.Value = "0";
                    rcItem.Text = "Please Select";

                    GridFooterItem dataItem = (GridFooterItem)e.Item;

                    RadComboBox rcb = (RadComboBox)dataItem["RT_TITLE"].FindControl("ddlAddReportingType");
                    // The add handler ddlAddReportingType_SelectedIndexChanged is attached here,
                    // so a change of type in the footer reaches that handler.
                    rcb.SelectedIndexChanged += new Telerik.Web.UI.RadComboBoxSelectedIndexChangedEventHandler(ddlAddReportingType_SelectedIndexChanged);

                    if (rcb != null)
                    {
                        rcb.Items.Add(rcItem);

                        foreach (DataRow dataRow in objDs.Tables[0].Rows)
                        {
                            RadComboBoxItem item = new RadComboBoxItem();
                            // Items carry RT_ID as value and RT_TITLE as text, like the edit
                            // combo, so both handlers see the same kind of value.
                            item.Value = dataRow["RT_ID"].ToString();
                            item.Text = dataRow["RT_TITLE"].ToString();

                            rcb.Items.Add(item);
                        }
                    }
                }

                try
                {

                }
                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    string message = Utilities.GetExceptionMessage(ex.Message);
                }
            }
        }

        #endregion 

    }
}
