/*
 * Fills the qualification and institute RadComboBoxes inside RadGrid rows as the grid binds them.
 * For each data row that is not in edit mode, every qualification and institute record is loaded,
 * a "Please Select" entry with value "0" is placed first, and the entry matching that row's stored
 * ID is preselected. The footer row's add-combos get the same lists with no preselection. Each
 * list is fetched again from the setup business layer for every row that binds.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
using System.Data;
using Telerik.Web.UI;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class SkillInfo : BaseClass
    {
        /// <summary>
        /// Runs once per grid item during binding; only data items and footer items outside edit
        /// mode are handled, and all other item types pass through untouched.
        /// </summary>
        protected void RadGridQaul_ItemDataBound(object sender, GridItemEventArgs e)
        {
            if (e.Item is GridDataItem && !e.Item.IsInEditMode)
            {
                IBLOperations ioperation = SetupBLFactory.GetQualification();
                // Requests records of every status, so inactive qualifications still appear and a
                // row that stores one can still show its selection.
                DataSet ds = (DataSet)ioperation.GetAll(RecordStatus.All).GetMaster();
                // With zero rows the combo is left completely empty, not even given the
                // placeholder.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // The placeholder is added before the loop so it always sits at index 0; the
                    // variable is then reused for each record item.
                    RadComboBoxItem item = new RadComboBoxItem();
                    item.Value = "0";
                    item.Text = "Please Select";
                    GridDataItem editItem = (GridDataItem)e.Item;
                    // The combo is looked up inside the QLF_TITLE cell's template; if no control
                    // with that ID is there, the whole fill and selection is skipped.
                    RadComboBox RadComb = (RadComboBox)editItem["QLF_TITLE"].FindControl("ddlEditQualification");
                    if (RadComb != null)
                    {
                        RadComb.Items.Add(item);
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            item = new RadComboBoxItem();
                            item.Value = dr["QLF_ID"].ToString();
                            item.Text = dr["QLF_TITLE"].ToString();
                            RadComb.Items.Add(item);
                        }

                        // Reads the row's qualification key from the table view's data keys, so
                        // QLF_ID must be among the grid's data key names for this lookup to work.
                        string displayData = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["QLF_ID"].ToString();
                        foreach (RadComboBoxItem combItem in RadComb.Items)
                        {
                            // Skips the placeholder so the value "0" is never matched against the
                            // row's key.
                            if (combItem.Value == "0")
                            {
                                continue;
                            }
                            // Only the text before the first comma is compared, e.g. a value
                            // "12,3" or "12" both match key "12"; a value with no comma compares
                            // whole.
                            if (combItem.Value.Split(',')[0].Equals(displayData))
                            {
                                combItem.Selected = true;
                                // Stops at the first match, so at most one entry is selected.
                                break;
                            }
                        }
                    }
                }
                // Repeats the same fill-then-select steps for institutes, using IST_ID and
                // IST_NAME and the IST_NAME cell.
                ioperation = SetupBLFactory.GetInstitute();
                ds = (DataSet)ioperation.GetAll(RecordStatus.All).GetMaster();
                if (ds.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem item = new RadComboBoxItem();
                    item.Value = "0";
                    item.Text = "Please Select";
                    GridDataItem editItem = (GridDataItem)e.Item;
                    RadComboBox RadComb = (RadComboBox)editItem["IST_NAME"].FindControl("ddlEditInstitute");
                    if (RadComb != null)
                    {
                        RadComb.Items.Add(item);
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            item = new RadComboBoxItem();
                            item.Value = dr["IST_ID"].ToString();
                            item.Text = dr["IST_NAME"].ToString();
                            RadComb.Items.Add(item);
                        }

                        string displayData = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["IST_ID"].ToString();
                        foreach (RadComboBoxItem combItem in RadComb.Items)
                        {
                            if (combItem.Value == "0")
                            {
                                continue;
                            }
                            if (combItem.Value.Split(',')[0].Equals(displayData))
                            {
                                combItem.Selected = true;
                                break;
                            }
                        }
                    }
                }
            }

            // The footer carries the add-new controls, so its combos get the lists but no
            // selection, because a footer has no data key.
            if (e.Item is GridFooterItem && !e.Item.IsInEditMode)
            {
                IBLOperations ioperation = SetupBLFactory.GetQualification();
                DataSet ds = (DataSet)ioperation.GetAll(RecordStatus.All).GetMaster();
                if (ds.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem item = new RadComboBoxItem();
                    item.Value = "0";
                    item.Text = "Please Select";
                    GridFooterItem editItem = (GridFooterItem)e.Item;
                    // The footer uses the ddlAdd controls, while data rows use the ddlEdit ones.
                    RadComboBox RadComb = (RadComboBox)editItem["QLF_TITLE"].FindControl("ddlAddQualification");
                    if (RadComb != null)
                    {
                        RadComb.Items.Add(item);
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            item = new RadComboBoxItem();
                            item.Value = dr["QLF_ID"].ToString();
                            item.Text = dr["QLF_TITLE"].ToString();
                            RadComb.Items.Add(item);
                        }
                    }
                }
                // Loads institutes for the footer's add-combo in the same way as qualifications
                // above.
                ioperation = SetupBLFactory.GetInstitute();
                ds = (DataSet)ioperation.GetAll(RecordStatus.All).GetMaster();
                if (ds.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem item = new RadComboBoxItem();
                    item.Value = "0";
                    item.Text = "Please Select";
                    GridFooterItem editItem = (GridFooterItem)e.Item;
                    RadComboBox RadComb = (RadComboBox)editItem["IST_NAME"].FindControl("ddlAddInstitute");
                    if (RadComb != null)
                    {
                        RadComb.Items.Add(item);
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            item = new RadComboBoxItem();
                            item.Value = dr["IST_ID"].ToString();
                            item.Text = dr["IST_NAME"].ToString();
                            RadComb.Items.Add(item);
                        }
                    }
                }
            }
        }
    }
}
