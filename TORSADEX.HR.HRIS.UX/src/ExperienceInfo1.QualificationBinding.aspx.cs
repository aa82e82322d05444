/*
 * Fills the qualification and institute drop-down lists in a Telerik grid, using lists loaded from
 * the setup business layer. For each data row that is not in edit mode, it fills that row's edit
 * combos and preselects the entries that match the row's QLF_ID and IST_ID data keys. For the
 * footer, it fills the add combos and selects nothing. Every filled combo starts with a "Please
 * Select" entry whose value is "0". Both lists are fetched again for every bound item, so a grid
 * of n rows plus a footer makes 2(n+1) GetAll calls.
 */
using System;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
using Telerik.Web.UI;
using System.Data;
using System.Web.UI.WebControls;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class ExperienceInfo1 : BaseClass
    {
    
        /// <summary>
        /// Runs once per grid item as it binds, and branches on the item type, so data rows and the
        /// footer are handled separately.
        /// </summary>
        protected void RadGridQaul_ItemDataBound(object sender, Telerik.Web.UI.GridItemEventArgs e)
        {
           

             // Only rows outside edit mode are filled here, and their combos are looked up by ID
             // inside the column cells.
             if (e.Item is GridDataItem && !e.Item.IsInEditMode)
            {
                //Qualification
                IBLQualification iSetup = SetupBLFactory.GetQualification();

                // Reads every record, using RecordStatus.All, and uses only the first table of the
                // returned DataSet.
                DataSet ds = (DataSet)iSetup.GetAll(RecordStatus.All).GetMaster();

                // When the table is empty the combo gets no items at all, not even the
                // placeholder.
                if (ds.Tables[0].Rows.Count > 0)
                {



                    RadComboBoxItem radItemQal = new RadComboBoxItem();
                    radItemQal.Value = "0";
                    radItemQal.Text = "Please Select";
                    GridDataItem dataItem = (GridDataItem)e.Item;

                    // The cast to GridEditableItem allows indexing the cell by the column's unique
                    // name. When the template holds no control with this ID, FindControl yields
                    // null and the block below is skipped.
                    RadComboBox rComboQual = (RadComboBox)(((GridEditableItem)dataItem)["QLF_TITLE"].FindControl("ddlEditQualification"));

                    if (rComboQual != null)
                    {
                        rComboQual.Items.Add(radItemQal);
                        foreach (DataRow drow in ds.Tables[0].Rows)
                        {
                            RadComboBoxItem radItem = new RadComboBoxItem();

                            radItem.Value = drow["QLF_ID"].ToString();
                            radItem.Text = drow["QLF_TITLE"].ToString();
                            rComboQual.Items.Add(radItem);
                        }

                        // The row's stored qualification key comes from DataKeyValues, which needs
                        // QLF_ID among the table view's data key names.
                        string strQlfId = ((System.Collections.Hashtable)(e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]))["QLF_ID"].ToString();
                        foreach (RadComboBoxItem item in rComboQual.Items)
                        {
                            // Skipping the placeholder keeps a key of "0" from selecting "Please
                            // Select".
                            if (item.Value == "0")
                                continue;

                            // Only the part of the value before the first comma is compared. The
                            // values loaded above are plain IDs, so "12" splits to "12" and
                            // matches a key of "12".
                            if (item.Value.Split(',')[0].Equals(strQlfId))
                            {
                                // Stopping here means only the first matching item is selected.
                                item.Selected = true; break;
                            }
                        }
                    }
                }

                // The institute combo follows the same steps, using IST_ID, IST_NAME and the
                // ddlEditInstitute control.
                IBLOperations iInstitute = SetupBLFactory.GetInstitute();

                ds = (DataSet)iInstitute.GetAll(RecordStatus.All).GetMaster();

                if (ds.Tables[0].Rows.Count > 0)
                {



                    RadComboBoxItem radItemInst = new RadComboBoxItem();
                    radItemInst.Value = "0";
                    radItemInst.Text = "Please Select";
                    GridDataItem dataItem = (GridDataItem)e.Item;

                    RadComboBox rComboInst = (RadComboBox)(((GridEditableItem)dataItem)["IST_NAME"].FindControl("ddlEditInstitute"));

                    if (rComboInst != null)
                    {
                        rComboInst.Items.Add(radItemInst);
                        foreach (DataRow drow in ds.Tables[0].Rows)
                        {
                            RadComboBoxItem radItem = new RadComboBoxItem();

                            radItem.Value = drow["IST_ID"].ToString();
                            radItem.Text = drow["IST_NAME"].ToString();
                            rComboInst.Items.Add(radItem);
                        }

                        // This needs IST_ID among the data key names, in the same way QLF_ID is
                        // needed above.
                        string strInstID = ((System.Collections.Hashtable)(e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]))["IST_ID"].ToString();
                        foreach (RadComboBoxItem item in rComboInst.Items)
                        {
                            if (item.Value == "0")
                                continue;

                            if (item.Value.Split(',')[0].Equals(strInstID))
                            {
                                item.Selected = true; break;
                            }
                        }
                    }

                }
            }


            // The footer holds the add-row combos. It has no data key, so these lists are filled
            // with no preselected entry.
            if (e.Item is GridFooterItem && !e.Item.IsInEditMode)
            {
                //Qualification
                IBLQualification iSetup = SetupBLFactory.GetQualification();

                DataSet ds = (DataSet)iSetup.GetAll(RecordStatus.All).GetMaster();

                if (ds.Tables[0].Rows.Count > 0)
                {



                    RadComboBoxItem radItemQal = new RadComboBoxItem();
                    radItemQal.Value = "0";
                    radItemQal.Text = "Please Select";
                    GridFooterItem footerItem = (GridFooterItem)e.Item;

                    // The add combo has its own ID, ddlAddQualification, and sits in the footer's
                    // QLF_TITLE cell.
                    RadComboBox rComboQual = (RadComboBox)(((GridFooterItem)footerItem)["QLF_TITLE"].FindControl("ddlAddQualification"));
                    if (rComboQual != null)
                    {
                        rComboQual.Items.Add(radItemQal);
                        foreach (DataRow drow in ds.Tables[0].Rows)
                        {
                            RadComboBoxItem radItem = new RadComboBoxItem();

                            radItem.Value = drow["QLF_ID"].ToString();
                            radItem.Text = drow["QLF_TITLE"].ToString();
                            rComboQual.Items.Add(radItem);
                        }
                    }
                }

                // The institute list for the footer is loaded again instead of reusing the one
                // loaded for data rows.
                IBLOperations iInstitute = SetupBLFactory.GetInstitute();

                ds = (DataSet)iInstitute.GetAll(RecordStatus.All).GetMaster();

                if (ds.Tables[0].Rows.Count > 0)
                {



                    RadComboBoxItem radItemInst = new RadComboBoxItem();
                    radItemInst.Value = "0";
                    radItemInst.Text = "Please Select";
                    GridFooterItem footerItem = (GridFooterItem)e.Item;

                    RadComboBox rComboInst = (RadComboBox)(((GridFooterItem)footerItem)["IST_NAME"].FindControl("ddlAddInstitute"));
                    if (rComboInst != null)
                    {
                        rComboInst.Items.Add(radItemInst);
                        foreach (DataRow drow in ds.Tables[0].Rows)
                        {
                            RadComboBoxItem radItem = new RadComboBoxItem();

                            radItem.Value = drow["IST_ID"].ToString();
                            radItem.Text = drow["IST_NAME"].ToString();
                            rComboInst.Items.Add(radItem);
                        }

                    }

                }

            }
        }
    }
}
