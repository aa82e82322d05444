/*
 * Fills the reporting-line combo boxes of the RadGridAssignJd grid as each row is bound. For a
 * data row not in edit mode, it loads all reporting types into the row's type combo and preselects
 * the saved RT_ID. It then reads that type's RT_JDTAG and uses the value to choose which employee
 * queries fill the administrative and functional supervisor combos, each preselected from the
 * row's data keys. The footer row gets only an unselected reporting-type combo for adding a new
 * line. Within a row, one envelope carries every query key, so each SetMaster must come right
 * before the Get call that reads it.
 */
using Microsoft.Practices.EnterpriseLibrary.Caching;
using System;
using System.Data;
using System.Transactions;
using System.Web.UI;
using System.Web.UI.WebControls;

using HrisCore = TORSADEX.HR.HRIS.CORE;
using HrisBuss = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;

using Telerik.Web.UI;
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class References : BaseClass
    {

        /// <summary>
        /// Runs once for each grid item bound, including header, data and footer items; only data
        /// and footer items not in edit mode are handled, and other items leave the handler
        /// unchanged.
        /// </summary>
        protected void RadGridAssignJd_ItemDataBound(object sender, GridItemEventArgs e)
        {
            // These strings start empty and are filled from the row's data keys. A key not reached
            // in a branch stays empty and is passed on as is.
            string radRT_TITLE = string.Empty;
            string radADMINEmpID = string.Empty;
            string radFUNCEmpID = string.Empty;
            // valuefield is reused as "the saved key to preselect" for each combo in turn.
            // value1field keeps the reporting-type id for the tag lookup.
            string valuefield = string.Empty;
            string value1field = string.Empty;

            // Data rows in edit mode get nothing from this block, so their combos keep whatever
            // they held.
            if (e.Item is GridDataItem && !e.Item.IsInEditMode)
            {
                HrisCore.IBLOperations reportingTypeLogic = HrisBuss.SetupBLFactory.GetQualification();
                // The same envelope object serves the reporting-type list, the tag lookup and all
                // supervisor lookups in this row. Each later query reads the key set by the most
                // recent SetMaster.
                HrisCore.IEnvelope envelope = new HrisCore.Envelope();

                TORSADEX.HR.HRIS.SETUP.CORE.IBLEmployee employee = HrisBuss.SetupBLFactory.GetEmployee();
                // The list query runs with a fresh envelope that has no master key set. The code
                // assumes the result is a DataSet with at least one table.
                DataSet ds = (DataSet)employee.GetReportingType(envelope).GetMaster();

                // If the reporting-type query returns no rows, the type combo is left empty, but
                // the tag lookup in the try block below still runs with value1field empty.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // Value "0" marks the placeholder. Every preselect loop below skips it, so a
                    // saved key of "0" never selects "Please Select".
                    RadComboBoxItem radcmb = new RadComboBoxItem();
                    radcmb.Value = "0";
                    radcmb.Text = "Please Select";

                    GridDataItem gridItem = (GridDataItem)e.Item;
                    RadComboBox ddlRT_TITLE = (RadComboBox)gridItem["RT_TITLE"].FindControl("ddlEditReportingType");
                    // Wiring the change handler here, on every bind, lets a later change of type
                    // in this row raise ddlEditReportingType_SelectedIndexChanged.
                    ddlRT_TITLE.SelectedIndexChanged += new RadComboBoxSelectedIndexChangedEventHandler(ddlEditReportingType_SelectedIndexChanged);
                    // The row's saved RT_ID, which is preselected further down, is taken as the
                    // key. The same value is later passed to the supervisor lookups.
                    radRT_TITLE = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["RT_ID"].ToString();
                    value1field = radRT_TITLE;
                    if (ddlRT_TITLE != null)
                    {
                        // The placeholder is added first, so it is item 0 and is shown when no
                        // saved key matches.
                        ddlRT_TITLE.Items.Add(radcmb);
                        foreach (DataRow row in ds.Tables[0].Rows)
                        {
                            RadComboBoxItem radcmbbind = new RadComboBoxItem();
                            radcmbbind.Value = row["RT_ID"].ToString();
                            radcmbbind.Text = row["RT_TITLE"].ToString();
                            ddlRT_TITLE.Items.Add(radcmbbind);
                        }

                        // Same key as radRT_TITLE, read again from the row's DataKeyValues.
                        valuefield = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["RT_ID"].ToString();
                        foreach (RadComboBoxItem rdfuncitem in ddlRT_TITLE.Items)
                        {
                            if (rdfuncitem.Value == "0")
                            {
                                continue;
                            }
                            // Only the part of the item value before the first comma is compared
                            // with the saved key. For example, an item value "7,2" matches a key
                            // "7", and a plain "7" matches too. The loop stops at the first match,
                            // so at most one item is selected.
                            if (rdfuncitem.Value.Split(",".ToCharArray())[0].Equals(valuefield))
                            {
                                rdfuncitem.Selected = true;
                                break;
                            }
                        }
                    }
                }

                // Everything from the tag lookup onward is guarded. A missing row, a non-numeric
                // tag or a failed query moves control to the catch, and any supervisor combos not
                // yet filled are left empty.
                try
                {
                    TORSADEX.HR.HRIS.SETUP.CORE.IBLEmployee assignJDLogic = HrisBuss.SetupBLFactory.GetEmployee();

                    // The key is now set to the row's reporting-type id, so the
                    // GetReportingTypebyId call below reads it.
                    envelope.SetMaster(value1field);
                    DataSet ddl = (DataSet)assignJDLogic.GetReportingTypebyId(envelope).GetMaster();
                    // The tag is read from the row's own reporting type, looked up in ddl by
                    // value1field.
                    int JDTAG =Convert.ToInt32(ddl.Tables[0].Rows[0]["RT_JDTAG"].ToString());

                    // Only tags 1, 2 and 0 have branches. Any other value leaves both supervisor
                    // combos unfilled for this row.
                    if (JDTAG == 1)
                    {
                        // Branch 1 keys the administrative list by the row's reporting-type id and
                        // uses the GetAdministrativeToEmployee / GetFunctionalToEmployee pair.
                        envelope.SetMaster(radRT_TITLE);
                        ds = (DataSet)employee.GetAdministrativeToEmployee(envelope).GetMaster();

                        // With no administrative rows, radADMINEmpID stays empty, and the
                        // functional lookup below is keyed by that empty value.
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            RadComboBoxItem rdcmb = new RadComboBoxItem();
                            rdcmb.Value = "0";
                            rdcmb.Text = "Please Select";

                            GridDataItem gridItem = (GridDataItem)e.Item;
                            RadComboBox rdAdminReporting = (RadComboBox)gridItem["ADMINEmpFullName"].FindControl("ddlEditAdminReporting");
                            // As with the reporting type, the row's saved administrative id is
                            // taken. It then becomes the key for the functional list at the
                            // next SetMaster.
                            radADMINEmpID = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["ADMINEMPID"].ToString();
                            if (rdAdminReporting != null)
                            {
                                // Placeholder first, then one item per returned employee, with
                                // EMP_ID as the value and EmpFullName as the text.
                                rdAdminReporting.Items.Add(rdcmb);
                                foreach (DataRow drow in ds.Tables[0].Rows)
                                {
                                    RadComboBoxItem rdcmbbind = new RadComboBoxItem();
                                    rdcmbbind.Value = drow["EMP_ID"].ToString();
                                    rdcmbbind.Text = drow["EmpFullName"].ToString();
                                    rdAdminReporting.Items.Add(rdcmbbind);
                                }

                                valuefield = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["ADMINEMPID"].ToString();
                                foreach (RadComboBoxItem rdadminitem in rdAdminReporting.Items)
                                {
                                    if (rdadminitem.Value == "0")
                                    {
                                        continue;
                                    }
                                    // Same first-comma-segment match as for the reporting type,
                                    // checked against the row's saved ADMINEMPID.
                                    if (rdadminitem.Value.Split(",".ToCharArray())[0].Equals(valuefield))
                                    {
                                        rdadminitem.Selected = true;
                                        break;
                                    }
                                }
                            }
                        }

                        // This SetMaster replaces the reporting-type key. From here on, the
                        // envelope carries the administrative id instead.
                        envelope.SetMaster(radADMINEmpID);
                        ds = (DataSet)employee.GetFunctionalToEmployee(envelope).GetMaster();
                        // The functional combo is filled only when rows come back. An empty result
                        // leaves it without even the placeholder.
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            RadComboBoxItem rdfunccmb = new RadComboBoxItem();
                            rdfunccmb.Value = "0";
                            rdfunccmb.Text = "Please Select";

                            GridDataItem gridItem = (GridDataItem)e.Item;
                            RadComboBox rdfuncReporting = (RadComboBox)gridItem["FUNCEmpFullName"].FindControl("ddlEditFuncReporting");
                            if (rdfuncReporting != null)
                            {
                                rdfuncReporting.Items.Add(rdfunccmb);
                                foreach (DataRow dfuncrow in ds.Tables[0].Rows)
                                {
                                    RadComboBoxItem rdcmbfuncbind = new RadComboBoxItem();
                                    rdcmbfuncbind.Value = dfuncrow["EMP_ID"].ToString();
                                    rdcmbfuncbind.Text = dfuncrow["EmpFullName"].ToString();
                                    rdfuncReporting.Items.Add(rdcmbfuncbind);
                                }
                                // The functional combo is preselected from the row's saved
                                // FUNCEMPID data key.
                                valuefield = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["FUNCEMPID"].ToString();
                                foreach (RadComboBoxItem rdfuncitem in rdfuncReporting.Items)
                                {
                                    if (rdfuncitem.Value == "0")
                                    {
                                        continue;
                                    }
                                    if (rdfuncitem.Value.Split(",".ToCharArray())[0].Equals(valuefield))
                                    {
                                        rdfuncitem.Selected = true;
                                        break;
                                    }
                                }
                            }
                        }

                    }
                    else if (JDTAG == 2)
                    {
                        // Branch 2 has the same structure and key order as branch 1. The only
                        // difference is the query pair: GetAdministrativeToEmp and
                        // GetFunctionalToEmp.
                        envelope.SetMaster(radRT_TITLE);
                        ds = (DataSet)employee.GetAdministrativeToEmp(envelope).GetMaster();

                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            RadComboBoxItem rdfunccmb = new RadComboBoxItem();
                            rdfunccmb.Value = "0";
                            rdfunccmb.Text = "Please Select";

                            GridDataItem gridItem = (GridDataItem)e.Item;
                            RadComboBox rdAdminReporting = (RadComboBox)gridItem["ADMINEmpFullName"].FindControl("ddlEditAdminReporting");
                            // The saved administrative id is read before the null check on the
                            // combo. It is set whenever the administrative query returns rows.
                            radADMINEmpID = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["ADMINEMPID"].ToString();
                            if (rdAdminReporting != null)
                            {
                                rdAdminReporting.Items.Add(rdfunccmb);
                                foreach (DataRow drow in ds.Tables[0].Rows)
                                {
                                    RadComboBoxItem rdcmbbind = new RadComboBoxItem();
                                    rdcmbbind.Value = drow["EMP_ID"].ToString();
                                    rdcmbbind.Text = drow["EmpFullName"].ToString();
                                    rdAdminReporting.Items.Add(rdcmbbind);
                                }

                                valuefield = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["ADMINEMPID"].ToString();
                                foreach (RadComboBoxItem rdadminitem in rdAdminReporting.Items)
                                {
                                    if (rdadminitem.Value == "0")
                                    {
                                        continue;
                                    }
                                    if (rdadminitem.Value.Split(",".ToCharArray())[0].Equals(valuefield))
                                    {
                                        rdadminitem.Selected = true;
                                        break;
                                    }
                                }
                            }
                        }

                        // The functional list is keyed by the row's saved administrative id.
                        envelope.SetMaster(radADMINEmpID);
                        ds = (DataSet)employee.GetFunctionalToEmp(envelope).GetMaster();
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            RadComboBoxItem rdfunccmb = new RadComboBoxItem();
                            rdfunccmb.Value = "0";
                            rdfunccmb.Text = "Please Select";

                            GridDataItem gridItem = (GridDataItem)e.Item;
                            RadComboBox rdfuncReporting = (RadComboBox)gridItem["FUNCEmpFullName"].FindControl("ddlEditFuncReporting");
                            if (rdfuncReporting != null)
                            {
                                rdfuncReporting.Items.Add(rdfunccmb);
                                foreach (DataRow dfuncrow in ds.Tables[0].Rows)
                                {
                                    RadComboBoxItem rdcmbfuncbind = new RadComboBoxItem();
                                    rdcmbfuncbind.Value = dfuncrow["EMP_ID"].ToString();
                                    rdcmbfuncbind.Text = dfuncrow["EmpFullName"].ToString();
                                    rdfuncReporting.Items.Add(rdcmbfuncbind);
                                }
                                // As in branch 1, the functional preselection uses FUNCEMPID,
                                // matched on the part before the first comma.
                                valuefield = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["FUNCEMPID"].ToString();
                                foreach (RadComboBoxItem rdfuncitem in rdfuncReporting.Items)
                                {
                                    if (rdfuncitem.Value == "0")
                                    {
                                        continue;
                                    }
                                    if (rdfuncitem.Value.Split(",".ToCharArray())[0].Equals(valuefield))
                                    {
                                        rdfuncitem.Selected = true;
                                        break;
                                    }

                                }
                            }
                        }
                    }
                    else if (JDTAG == 0)
                    {
                        // Branch 0 makes a single query, keyed by RT_ID, and its result fills both
                        // the administrative and the functional combo.
                        GridDataItem gridItem = (GridDataItem)e.Item;
                        // In this branch the row's own saved RT_ID is used as the key, as in the
                        // other branches.
                        valuefield = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["RT_ID"].ToString();

                        envelope.SetMaster(valuefield);
                        // assignJDLogic, not employee, serves this query. dadmin is the only data
                        // source for the rest of this branch.
                        DataSet dadmin = (DataSet)assignJDLogic.GetAdminReportingbyId(envelope).GetMaster();
                        if (dadmin.Tables[0].Rows.Count > 0)
                        {
                            RadComboBoxItem rdcmb = new RadComboBoxItem();
                            rdcmb.Value = "0";
                            rdcmb.Text = "Please Select";

                            GridDataItem gridadminItem = (GridDataItem)e.Item;
                            RadComboBox rdAdminReporting = (RadComboBox)gridadminItem["ADMINEmpFullName"].FindControl("ddlEditAdminReporting");
                            radADMINEmpID = rdAdminReporting.SelectedValue;
                            if (rdAdminReporting != null)
                            {
                                rdAdminReporting.Items.Add(rdcmb);
                                foreach (DataRow drow in dadmin.Tables[0].Rows)
                                {
                                    RadComboBoxItem rdcmbbind = new RadComboBoxItem();
                                    rdcmbbind.Value = drow["EMP_ID"].ToString();
                                    rdcmbbind.Text = drow["EmpFullName"].ToString();
                                    rdAdminReporting.Items.Add(rdcmbbind);
                                }

                                // The administrative combo is preselected from the saved
                                // ADMINEMPID, even though both lists come from the same rows.
                                valuefield = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["ADMINEMPID"].ToString();
                                foreach (RadComboBoxItem rdadminitem in rdAdminReporting.Items)
                                {
                                    if (rdadminitem.Value == "0")
                                    {
                                        continue;
                                    }
                                    if (rdadminitem.Value.Split(",".ToCharArray())[0].Equals(valuefield))
                                    {
                                        rdadminitem.Selected = true;
                                        break;
                                    }
                                }
                            }
                        }
                        // The envelope key is reset to the row's RT_ID. The functional list below
                        // reuses dadmin rather than querying again.
                        envelope.SetMaster(e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["RT_ID"].ToString());
                        // This repeats the row check on dadmin, so both combos are filled together
                        // or not at all.
                        if (dadmin.Tables[0].Rows.Count > 0)
                        {
                            RadComboBoxItem rdfunccmb = new RadComboBoxItem();
                            rdfunccmb.Value = "0";
                            rdfunccmb.Text = "Please Select";

                            RadComboBox rdfuncReporting = (RadComboBox)gridItem["FUNCEmpFullName"].FindControl("ddlEditFuncReporting");
                            if (rdfuncReporting != null)
                            {
                                rdfuncReporting.Items.Add(rdfunccmb);
                                // The functional combo gets the same employees, in the same order,
                                // as the administrative combo.
                                foreach (DataRow dfuncrow in dadmin.Tables[0].Rows)
                                {
                                    RadComboBoxItem rdcmbfuncbind = new RadComboBoxItem();
                                    rdcmbfuncbind.Value = dfuncrow["EMP_ID"].ToString();
                                    rdcmbfuncbind.Text = dfuncrow["EmpFullName"].ToString();
                                    rdfuncReporting.Items.Add(rdcmbfuncbind);
                                }
                                // Only the preselected item can differ between the two combos,
                                // since each uses its own data key (FUNCEMPID here, ADMINEMPID
                                // above).
                                valuefield = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["FUNCEMPID"].ToString();
                                foreach (RadComboBoxItem rdfuncitem in rdfuncReporting.Items)
                                {
                                    if (rdfuncitem.Value == "0")
                                    {
                                        continue;
                                    }
                                    if (rdfuncitem.Value.Split(",".ToCharArray())[0].Equals(valuefield))
                                    {
                                        rdfuncitem.Selected = true;
                                        break;
                                    }

                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // On failure, the error image is shown in place of the success image. Binding
                    // of the rest of the grid goes on, because the exception is not rethrown.
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    // The message is built from the exception text through
                    // Utilities.GetExceptionMessage.
                    string error = Utilities.GetExceptionMessage(ex.Message);
                }
            }


            // The footer is handled separately from data rows, and the same item can never be both
            // kinds.
            if (e.Item is GridFooterItem && !e.Item.IsInEditMode)
            {
                HrisCore.IBLOperations reportingTypeFLogic = HrisBuss.SetupBLFactory.GetQualification();

                TORSADEX.HR.HRIS.SETUP.CORE.IBLEmployee employeeFLogic = HrisBuss.SetupBLFactory.GetEmployee();
                HrisCore.IEnvelope envelope = new HrisCore.Envelope();
                // The footer uses its own business object and fresh envelope. Like the data-row
                // list, the query runs with no master key set.
                DataSet df = (DataSet)employeeFLogic.GetReportingType(envelope).GetMaster();

                // With no reporting types, the add combo in the footer stays empty.
                if (df.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem radcmbF = new RadComboBoxItem();
                    radcmbF.Value = "0";
                    radcmbF.Text = "Please Select";

                    GridFooterItem gridItemF = (GridFooterItem)e.Item;
                    RadComboBox ddlAddRT_TITLE = (RadComboBox)gridItemF["RT_TITLE"].FindControl("ddlAddReportingType");
                    // The add combo's change handler is wired on each footer bind, mirroring the
                    // edit combo in data rows.
                    ddlAddRT_TITLE.SelectedIndexChanged += new RadComboBoxSelectedIndexChangedEventHandler(ddlAddReportingType_SelectedIndexChanged);
                    if (ddlAddRT_TITLE != null)
                    {
                        // The footer combo gets the placeholder and all reporting types, with
                        // nothing preselected, so "Please Select" shows until the user picks a
                        // type.
                        ddlAddRT_TITLE.Items.Add(radcmbF);
                        foreach (DataRow row in df.Tables[0].Rows)
                        {
                            RadComboBoxItem radcmbbindF = new RadComboBoxItem();
                            radcmbbindF.Value = row["RT_ID"].ToString();
                            radcmbbindF.Text = row["RT_TITLE"].ToString();
                            ddlAddRT_TITLE.Items.Add(radcmbbindF);
                        }
                    }
                }
            }
        }
    }
}
