/*
 * Fills the qualification and institute combo boxes inside a Telerik grid while its items bind.
 * Each non-edit data row gets its edit combos filled, with the row's current qualification and
 * institute preselected, and the footer gets its add combos filled with no preselection. Every
 * list comes from the setup business logic's active records and starts with a "Please Select"
 * entry valued "0". If a lookup returns no rows, or the template lacks the combo, that combo is
 * left as it was.
 */
#region Imports

using System;
using System.Data;

using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;
using TORSADEX.HR.HRIS.CORE;

using Microsoft.Practices.EnterpriseLibrary.Caching;

using Telerik.Web.UI;
#endregion

namespace TORSADEX.HR.HRIS.UX
{
    public partial class HealthHistory : BaseClass
    {
        /// <summary>
        /// Runs once per bound grid item, so the qualification and institute lookups are called
        /// again for every data row and once more for the footer.
        /// </summary>
        protected void RadGridQaul_ItemDataBound(object sender, GridItemEventArgs e)
        {
            // Rows in edit mode are skipped, so the "ddlEdit" combos are filled only for items
            // shown in normal view.
            if (e.Item is GridDataItem && !e.Item.IsInEditMode)
            {
                //qualification
                IBLOperations blOp = SetupBLFactory.GetQualification();
                // Only active records are asked for, and the first table of the returned master
                // DataSet is read as the list.
                DataSet ds = (DataSet)blOp.GetAll(RecordStatus.Active).GetMaster();

                if (ds.Tables[0].Rows.Count > 0)
                {

                    // The placeholder is added before the lookup rows, so it always sits first and
                    // is the entry the selection loop below skips.
                    RadComboBoxItem comboItem = new RadComboBoxItem();
                    comboItem.Value = "0";
                    comboItem.Text = "Please Select";

                    GridDataItem gridDataItem = (GridDataItem)e.Item;
                    // Looks up the combo by ID inside the QLF_TITLE cell; when the template has no
                    // such control the result is null and nothing is added.
                    RadComboBox ddlEditQualification = (RadComboBox)gridDataItem["QLF_TITLE"].FindControl("ddlEditQualification");

                    if (ddlEditQualification != null)
                    {
                        ddlEditQualification.Items.Add(comboItem);
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            comboItem = new RadComboBoxItem();
                            // The item value holds the qualification ID as text, which is what the
                            // row's key is matched against below.
                            comboItem.Value = dr["QLF_ID"].ToString();
                            comboItem.Text = dr["QLF_TITLE"].ToString();
                            ddlEditQualification.Items.Add(comboItem);
                        }

                        // The current qualification comes from the table view's data keys at this
                        // item's index, so QLF_ID has to be among the grid's data key names.
                        string rowID = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["QLF_ID"].ToString();
                        foreach (RadComboBoxItem rdItem in ddlEditQualification.Items)
                        {
                            // Skipping the placeholder means a row key of "0" never selects it.
                            if (rdItem.Value == "0")
                            {
                                continue;
                            }
                            // Compares only the text before the first comma; values built here
                            // contain no comma, so the whole ID is compared. For example, a row
                            // key "7" selects the item valued "7", and the break keeps the first
                            // match. With no match, nothing is marked selected.
                            if (rdItem.Value.Split(',')[0].Equals(rowID))
                            {
                                rdItem.Selected = true;
                                break;
                            }
                        }
                    }
                }
                //institute
                blOp = SetupBLFactory.GetInstitute();
                // Reuses the same variables for the institute lookup, which follows the same steps
                // as the qualification block, keyed on IST_ID.
                ds = (DataSet)blOp.GetAll(RecordStatus.Active).GetMaster();
                if (ds.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem comboItem = new RadComboBoxItem();
                    comboItem.Value = "0";
                    comboItem.Text = "Please Select";
                    GridDataItem gridDataItem = (GridDataItem)e.Item;
                    RadComboBox ddlEditInstitute = (RadComboBox)gridDataItem["IST_NAME"].FindControl("ddlEditInstitute");
                    if (ddlEditInstitute != null)
                    {
                        ddlEditInstitute.Items.Add(comboItem);
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            comboItem = new RadComboBoxItem();
                            comboItem.Value = dr["IST_ID"].ToString();
                            comboItem.Text = dr["IST_NAME"].ToString();
                            ddlEditInstitute.Items.Add(comboItem);
                        }

                        // IST_ID must likewise be one of the grid's data key names.
                        string rowID = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["IST_ID"].ToString();
                        foreach (RadComboBoxItem rdItem in ddlEditInstitute.Items)
                        {
                            if (rdItem.Value == "0")
                            {
                                continue;
                            }
                            if (rdItem.Value.Split(',')[0].Equals(rowID))
                            {
                                rdItem.Selected = true;
                                break;
                            }
                        }
                    }
                }
            }
            // The footer is the add row, so its combos get the same lists but nothing is
            // preselected, because there is no stored record to match.
            if (e.Item is GridFooterItem && !e.Item.IsInEditMode)
            {
                //qualification
                IBLOperations blOp = SetupBLFactory.GetQualification();
                DataSet ds = (DataSet)blOp.GetAll(RecordStatus.Active).GetMaster();

                if (ds.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem comboItem = new RadComboBoxItem();
                    comboItem.Value = "0";
                    comboItem.Text = "Please Select";

                    GridFooterItem gridDataItem = (GridFooterItem)e.Item;
                    // Uses the same column unique names as the data rows but looks for the
                    // "ddlAdd" controls placed in the footer template.
                    RadComboBox ddlAddQualification = (RadComboBox)gridDataItem["QLF_TITLE"].FindControl("ddlAddQualification");

                    if (ddlAddQualification != null)
                    {
                        ddlAddQualification.Items.Add(comboItem);
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            comboItem = new RadComboBoxItem();
                            comboItem.Value = dr["QLF_ID"].ToString();
                            comboItem.Text = dr["QLF_TITLE"].ToString();
                            ddlAddQualification.Items.Add(comboItem);
                        }       
                    }
                }

                //institute
                blOp = SetupBLFactory.GetInstitute();
                ds = (DataSet)blOp.GetAll(RecordStatus.Active).GetMaster();
                if (ds.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem comboItem = new RadComboBoxItem();
                    comboItem.Value = "0";
                    comboItem.Text = "Please Select";
                    GridFooterItem gridDataItem = (GridFooterItem)e.Item;
                    // A missing footer institute combo leaves the fetched rows unused.
                    RadComboBox ddlAddInstitute = (RadComboBox)gridDataItem["IST_NAME"].FindControl("ddlAddInstitute");
                    if (ddlAddInstitute != null)
                    {
                        ddlAddInstitute.Items.Add(comboItem);
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            comboItem = new RadComboBoxItem();
                            comboItem.Value = dr["IST_ID"].ToString();
                            comboItem.Text = dr["IST_NAME"].ToString();
                            ddlAddInstitute.Items.Add(comboItem);
                        }
                    }
                }
                
            }
        }
    }
}
