/*
 * Fills the Telerik combo boxes of a reporting-line grid as its items are bound. For each data row
 * not in edit mode, it lists every reporting type and preselects the row's own. It then reads that
 * type's RT_JDTAG and the job of the employee in lblEmp_Id, and uses them to fill the
 * administrative and functional supervisor lists, preselecting the row's stored supervisors. All
 * business-layer calls share one envelope, whose master value is set before each call. The footer
 * row only gets the reporting-type list for adding a new line, and a failure in the supervisor
 * part switches the page to its error image.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Security;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.CORE;
using Telerik.Web.UI;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class EmergencyContact : BaseClass
    {
        /// <summary>
        /// Runs once per bound grid item. The data-row branch and the footer branch are exclusive,
        /// because an item is either a GridDataItem or a GridFooterItem, so at most one of them
        /// does work for a given item. Every combo is built the same way: a "Please Select" entry
        /// with value "0", then one entry per returned row, and finally the entry matching one of
        /// the row's data keys is marked selected.
        /// </summary>
        protected void RadGridAssignJd_ItemDataBound(object sender, GridItemEventArgs e)
        {
            string rtid = string.Empty;
            string adminRtid = string.Empty;
            string selectedDropdown = string.Empty;
            // dupKey is reused as the key to preselect for each combo in turn. reportTypeKey keeps
            // the row's RT_ID for the tag lookup, and rtTag holds the administrative job id used
            // under tag 0.
            string dupKey = string.Empty;

            string reportTypeKey = string.Empty;
            string rtTag = string.Empty;

            // Header rows, items in edit mode and other item types skip this branch.
            if ((e.Item is GridDataItem) && (!e.Item.IsInEditMode))
            {

                IBLQualification ibo = SetupBLFactory.GetQualification();
                IEnvelope objEnv = new Envelope();
                IBLEmployee ibl = SetupBLFactory.GetEmployee();

                // The full reporting-type list is fetched again for every bound row. The result of
                // GetMaster is cast to a DataSet, and only its first table is read.
                DataSet dsReport = (DataSet)ibl.GetReportingType(objEnv).GetMaster();
                // If there are no reporting types, the combo stays empty, but the supervisor part
                // below still runs.
                if (dsReport.Tables[0].Rows.Count > 0)
                {

                    RadComboBoxItem selectItem1 = new RadComboBoxItem();
                    selectItem1.Value = "0";
                    selectItem1.Text = "Please Select";


                    // DataKeyValues is indexed by the item's ItemIndex and returns a Hashtable
                    // keyed by the grid's data key names. RT_ID, ADMINEMPID and FUNCEMPID must
                    // therefore all be declared as data keys for the lookups here and below.
                    GridDataItem dataItem = (GridDataItem)e.Item;

                    // The template control is looked up inside the cell of the column named
                    // RT_TITLE, so the column name and the control id must match the grid markup.
                    RadComboBox ddleditReporting = (RadComboBox)((GridEditableItem)dataItem)["RT_TITLE"].FindControl("ddlEditReportingType");

                    ddleditReporting.SelectedIndexChanged += new RadComboBoxSelectedIndexChangedEventHandler(ddlEditReportingType_SelectedIndexChanged);
                    // The row's stored reporting type gives the supervisor lists their tag below.
                    reportTypeKey = ((System.Collections.Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["RT_ID"].ToString();
                    if (ddleditReporting != null)
                    {

                        ddleditReporting.Items.Add(selectItem1);
                        foreach (DataRow dr in dsReport.Tables[0].Rows)
                        {
                            RadComboBoxItem listItem = new RadComboBoxItem();
                            listItem.Value = dr["RT_ID"].ToString();
                            listItem.Text = dr["RT_TITLE"].ToString();

                            ddleditReporting.Items.Add(listItem);

                        }
                        // This is the same RT_ID value as reportTypeKey, read again for the
                        // selection loop.
                        dupKey = ((System.Collections.Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["RT_ID"].ToString();

                        // The placeholder is skipped, and only the first matching entry is
                        // selected before the loop breaks. Each value is cut at its first comma
                        // and compared as an exact string. For example, "12" splits to "12" and
                        // matches a key of "12", and "12,4" also matches through its leading "12",
                        // but "012" does not match "12".
                        foreach (RadComboBoxItem item in ddleditReporting.Items)
                        {
                            if (item.Value == "0") { }
                            else
                            {

                                if (item.Value.Split(',')[0].Equals(dupKey))
                                {
                                    item.Selected = true;
                                    break;
                                }

                            }
                        }

                    }
                }

                // Only the supervisor part is guarded. Any exception below, such as a missing row
                // or a non-numeric tag, stops the filling of this row's supervisor lists and lands
                // in the catch.
                try
                {
                    IBLEmployee ibEmp = SetupBLFactory.GetEmployee();
                    // The branch is chosen by RT_JDTAG of the row's own reporting type. A tag value
                    // other than 0, 1 or 2 leaves the supervisor dropdowns unfilled. The lookups
                    // take the employee's own job (his placement's job description).
                    objEnv.SetMaster(reportTypeKey);
                    // Rows[0] assumes the reporting type id returns a row. If none does, the index
                    // throws and the catch takes over.
                    DataSet dsJd = (DataSet)ibEmp.GetReportingTypebyId(objEnv).GetMaster();
                    // Convert.ToInt32 throws on an empty or non-numeric RT_JDTAG, which also ends
                    // in the catch.
                    int jdTag = Convert.ToInt32(dsJd.Tables[0].Rows[0]["RT_JDTAG"].ToString());
                    objEnv.SetMaster(lblEmp_Id.Text);
                    // Once the tag is read, the reporting-type row is no longer needed, so dsJd is
                    // overwritten with the job of the employee whose id is shown in lblEmp_Id.
                    dsJd = (DataSet)ibEmp.GetJDbyEmployee(objEnv).GetMaster();
                    // If the employee has no job row, the lookups below receive an empty string as
                    // their key.
                    selectedDropdown = dsJd.Tables[0].Rows.Count > 0 ? dsJd.Tables[0].Rows[0]["JD_ID"].ToString() : string.Empty;
                    if (jdTag == 1)
                    {
                        // With tag 1 the administrative and the functional lists are both
                        // filtered by the employee's job.
                        objEnv.SetMaster(selectedDropdown);
                        // dsReport is reused here, since the reporting-type list is not needed
                        // after the type combo is filled. An empty result leaves the
                        // administrative combo without even the placeholder.
                        dsReport = (DataSet)ibl.GetAdministrativeToEmployee(objEnv).GetMaster();
                        if (dsReport.Tables[0].Rows.Count > 0)
                        {

                            RadComboBoxItem selectItem = new RadComboBoxItem();
                            selectItem.Value = "0";
                            selectItem.Text = "Please Select";
                            GridDataItem dataItem = (GridDataItem)e.Item;

                            // The control sits in the ADMINEmpFullName column. Each supervisor
                            // entry takes EMP_ID as its value and EmpFullName as its text.
                            RadComboBox ddleditAdminReporting = (RadComboBox)((GridEditableItem)dataItem)["ADMINEmpFullName"].FindControl("ddlEditAdminReporting");
                            if (ddleditAdminReporting != null)
                            {
                                ddleditAdminReporting.Items.Add(selectItem);
                                foreach (DataRow dr in dsReport.Tables[0].Rows)
                                {
                                    RadComboBoxItem listItem = new RadComboBoxItem();
                                    listItem.Value = dr["EMP_ID"].ToString();
                                    listItem.Text = dr["EmpFullName"].ToString();

                                    ddleditAdminReporting.Items.Add(listItem);

                                }

                                // The row's stored administrative supervisor is found through the
                                // ADMINEMPID data key.
                                dupKey = ((System.Collections.Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["ADMINEMPID"].ToString();

                                foreach (RadComboBoxItem item in ddleditAdminReporting.Items)
                                {
                                    if (item.Value == "0") { }
                                    else
                                    {

                                        if (item.Value.Split(',')[0].Equals(dupKey))
                                        {
                                            item.Selected = true;
                                            break;
                                        }

                                    }
                                }
                            }
                        }

                        // The same job id is set again so this call does not rely on whatever the
                        // previous call left in the shared envelope.
                        objEnv.SetMaster(selectedDropdown);
                        dsReport = (DataSet)ibl.GetFunctionalToEmployee(objEnv).GetMaster();
                        if (dsReport.Tables[0].Rows.Count > 0)
                        {

                            RadComboBoxItem selectItem = new RadComboBoxItem();
                            selectItem.Value = "0";
                            selectItem.Text = "Please Select";
                            GridDataItem dataItem = (GridDataItem)e.Item;

                            // Functional supervisors go into the control in the FUNCEmpFullName
                            // column and are preselected by FUNCEMPID below.
                            RadComboBox ddleditFuncReporting = (RadComboBox)((GridEditableItem)dataItem)["FUNCEmpFullName"].FindControl("ddlEditFuncReporting");

                            if (ddleditFuncReporting != null)
                            {

                                ddleditFuncReporting.Items.Add(selectItem);
                                foreach (DataRow dr in dsReport.Tables[0].Rows)
                                {
                                    RadComboBoxItem listItem = new RadComboBoxItem();
                                    listItem.Value = dr["EMP_ID"].ToString();
                                    listItem.Text = dr["EmpFullName"].ToString();

                                    ddleditFuncReporting.Items.Add(listItem);

                                }

                                dupKey = ((System.Collections.Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["FUNCEMPID"].ToString();

                                foreach (RadComboBoxItem item in ddleditFuncReporting.Items)
                                {
                                    if (item.Value == "0") { }
                                    else
                                    {

                                        if (item.Value.Split(',')[0].Equals(dupKey))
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
                        // Tag 2 repeats the tag 1 steps with the same job id, but calls
                        // GetAdministrativeToEmp and GetFunctionalToEmp to fill the two lists.
                        objEnv.SetMaster(selectedDropdown);
                        dsReport = (DataSet)ibl.GetAdministrativeToEmp(objEnv).GetMaster();
                        if (dsReport.Tables[0].Rows.Count > 0)
                        {
                            RadComboBoxItem selectItem = new RadComboBoxItem();
                            selectItem.Value = "0";
                            selectItem.Text = "Please Select";
                            GridDataItem dataItem = (GridDataItem)e.Item;

                            RadComboBox ddleditAdminReporting = (RadComboBox)((GridEditableItem)dataItem)["ADMINEmpFullName"].FindControl("ddlEditAdminReporting");
                            if (ddleditAdminReporting != null)
                            {
                                ddleditAdminReporting.Items.Add(selectItem);
                                foreach (DataRow dr in dsReport.Tables[0].Rows)
                                {
                                    RadComboBoxItem listItem = new RadComboBoxItem();
                                    listItem.Value = dr["EMP_ID"].ToString();
                                    listItem.Text = dr["EmpFullName"].ToString();

                                    ddleditAdminReporting.Items.Add(listItem);

                                }
                                dupKey = ((System.Collections.Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["ADMINEMPID"].ToString();

                                foreach (RadComboBoxItem item in ddleditAdminReporting.Items)
                                {
                                    if (item.Value == "0") { }
                                    else
                                    {

                                        if (item.Value.Split(',')[0].Equals(dupKey))
                                        {
                                            item.Selected = true;
                                            break;
                                        }

                                    }
                                }
                            }
                        }
                        // The job id is set again before the functional lookup, as in the tag 1
                        // branch.
                        objEnv.SetMaster(selectedDropdown);

                        dsReport = (DataSet)ibl.GetFunctionalToEmp(objEnv).GetMaster();
                        if (dsReport.Tables[0].Rows.Count > 0)
                        {

                            RadComboBoxItem selectItem = new RadComboBoxItem();
                            selectItem.Value = "0";
                            selectItem.Text = "Please Select";
                            GridDataItem dataItem = (GridDataItem)e.Item;

                            RadComboBox ddleditFuncReporting = (RadComboBox)((GridEditableItem)dataItem)["FUNCEmpFullName"].FindControl("ddlEditFuncReporting");

                            if (ddleditFuncReporting != null)
                            {

                                ddleditFuncReporting.Items.Add(selectItem);
                                foreach (DataRow dr in dsReport.Tables[0].Rows)
                                {
                                    RadComboBoxItem listItem = new RadComboBoxItem();
                                    listItem.Value = dr["EMP_ID"].ToString();
                                    listItem.Text = dr["EmpFullName"].ToString();

                                    ddleditFuncReporting.Items.Add(listItem);

                                }

                                dupKey = ((System.Collections.Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["FUNCEMPID"].ToString();

                                foreach (RadComboBoxItem item in ddleditFuncReporting.Items)
                                {
                                    if (item.Value == "0") { }
                                    else
                                    {

                                        if (item.Value.Split(',')[0].Equals(dupKey))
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
                        // With tag 0 both supervisor lists hold the administrative superior his
                        // placement names.
                        rtTag = dsJd.Tables[0].Rows.Count > 0 ? dsJd.Tables[0].Rows[0]["JBT_ID_ADMIN"].ToString() : string.Empty;
                        // rtTag comes from dsJd, which at this point holds the employee's job row,
                        // not the reporting type read at the top of the try. If that row is
                        // missing, an empty string is passed as the id.
                        objEnv.SetMaster(rtTag);
                        // One lookup feeds both lists, so under tag 0 the administrative and
                        // functional combos get identical entries and differ only in which entry
                        // is preselected.
                        DataSet ldsadmin = (DataSet)ibEmp.GetAdminReportingbyId(objEnv).GetMaster();
                        if (ldsadmin.Tables[0].Rows.Count > 0)
                        {
                            RadComboBoxItem selectItem = new RadComboBoxItem();
                            selectItem.Value = "0";
                            selectItem.Text = "Please Select";

                            RadComboBox ddleditAdminReporting = (RadComboBox)((GridEditableItem)dataItem)["ADMINEmpFullName"].FindControl("ddlEditAdminReporting");
                            adminRtid = ddleditAdminReporting.SelectedValue;
                            if (ddleditAdminReporting != null)
                            {
                                ddleditAdminReporting.Items.Add(selectItem);
                                foreach (DataRow dr in ldsadmin.Tables[0].Rows)
                                {
                                    RadComboBoxItem listItem = new RadComboBoxItem();
                                    listItem.Value = dr["EMP_ID"].ToString();
                                    listItem.Text = dr["EmpFullName"].ToString();

                                    ddleditAdminReporting.Items.Add(listItem);

                                }
                                // The administrative combo is preselected from the row's
                                // ADMINEMPID, compared the same way as the reporting type above.
                                dupKey = ((System.Collections.Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["ADMINEMPID"].ToString();

                                foreach (RadComboBoxItem item in ddleditAdminReporting.Items)
                                {
                                    if (item.Value == "0") { }
                                    else
                                    {

                                        if (item.Value.Split(',')[0].Equals(dupKey))
                                        {
                                            item.Selected = true;
                                            break;
                                        }

                                    }
                                }
                            }
                        }

                        objEnv.SetMaster(rtTag);
                        // ldsadmin from above is reused rather than queried again, so if it was
                        // empty, the functional combo stays empty too.
                        if (ldsadmin.Tables[0].Rows.Count > 0)
                        {
                            RadComboBoxItem selectItem = new RadComboBoxItem();
                            selectItem.Value = "0";
                            selectItem.Text = "Please Select";

                            RadComboBox ddleditFuncReporting = (RadComboBox)((GridEditableItem)dataItem)["FUNCEmpFullName"].FindControl("ddlEditFuncReporting");

                            if (ddleditFuncReporting != null)
                            {

                                ddleditFuncReporting.Items.Add(selectItem);
                                foreach (DataRow dr in ldsadmin.Tables[0].Rows)
                                {
                                    RadComboBoxItem listItem = new RadComboBoxItem();
                                    listItem.Value = dr["EMP_ID"].ToString();
                                    listItem.Text = dr["EmpFullName"].ToString();

                                    ddleditFuncReporting.Items.Add(listItem);

                                }

                                // Preselection uses FUNCEMPID, so the functional combo only shows
                                // a stored supervisor if that employee is also among the listed
                                // administrative superiors.
                                dupKey = ((System.Collections.Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["FUNCEMPID"].ToString();

                                foreach (RadComboBoxItem item in ddleditFuncReporting.Items)
                                {
                                    if (item.Value == "0") { }
                                    else
                                    {

                                        if (item.Value.Split(',')[0].Equals(dupKey))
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
                    // The error image replaces the success image. The row's combos keep whatever
                    // items were added before the exception.
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    string errMsg = Utilities.GetExceptionMessage(ex.Message);
                }

            }

            // The footer holds the controls for adding a new line, and only its reporting-type
            // combo is filled here.
            if ((e.Item is GridFooterItem) && (!e.Item.IsInEditMode))
            {
                IBLQualification ibo = SetupBLFactory.GetQualification();
                IBLEmployee ibl = SetupBLFactory.GetEmployee();
                IEnvelope objEnv = new Envelope();

                DataSet dsReport = (DataSet)(ibl.GetReportingType(objEnv).GetMaster());
                if (dsReport.Tables[0].Rows.Count > 0)
                {

                    RadComboBoxItem selectItem = new RadComboBoxItem();
                    selectItem.Value = "0";
                    selectItem.Text = "Please Select";
                    GridFooterItem footeritem = (GridFooterItem)e.Item;

                    RadComboBox ddlAddReporting = (RadComboBox)footeritem["RT_TITLE"].FindControl("ddlAddReportingType");
                    // The change handler is attached to the footer combo while it is bound, in the
                    // same way as for the row combo above.
                    ddlAddReporting.SelectedIndexChanged += new RadComboBoxSelectedIndexChangedEventHandler(ddlAddReportingType_SelectedIndexChanged);

                    if (ddlAddReporting != null)
                    {

                        // No entry is marked selected here, so the placeholder is simply the first
                        // item in the footer combo.
                        ddlAddReporting.Items.Add(selectItem);
                        foreach (DataRow dr in dsReport.Tables[0].Rows)
                        {
                            RadComboBoxItem listItem = new RadComboBoxItem();
                            listItem.Value = dr["RT_ID"].ToString();
                            listItem.Text = dr["RT_TITLE"].ToString();

                            ddlAddReporting.Items.Add(listItem);

                        }

                    }
                }
            }

        }

    }
}
