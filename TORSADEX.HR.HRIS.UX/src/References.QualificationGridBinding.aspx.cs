/*
 * Fills the qualification and institute combo boxes of a Telerik grid as each grid item is
 * data-bound. For a data row shown in view mode, it loads the active qualification and institute
 * master lists. It adds a "Please Select" entry with value "0", then one entry per master row, and
 * selects the entry whose id matches that row's data key. For the footer it fills the add-row
 * combos the same way but preselects nothing. GetAll is called again for every bound item, and a
 * combo is left untouched when its master list is empty or the control is not found.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.TND.CORE;
using TORSADEX.HR.HRIS.TND.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using System.Data;
using System.Transactions;
using TORSADEX.HR.ADMIN.CORE;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.SETUP.CORE;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class References : BaseClass
    {
        #region Grid Qualification
        /// <summary>
        /// Runs once per grid item, so the master-data loading below repeats for each data row and
        /// again for the footer.
        /// </summary>
        protected void RadGridQaul_ItemDataBound(object sender, Telerik.Web.UI.GridItemEventArgs e)
        {
            // Rows already in edit mode are skipped, so only view-mode data rows get their ddlEdit
            // combos filled here.
            if ((e.Item is GridDataItem) && (!e.Item.IsInEditMode))
            {
                IBLOperations blOperQualification = SetupBLFactory.GetQualification();
                // Only Tables[0] of the cast DataSet is read, and its rows must carry QLF_ID and
                // QLF_TITLE columns.
                DataSet dsQaulificationMaster = (DataSet)blOperQualification.GetAll(RecordStatus.Active).GetMaster();

                // With no active qualifications the combo stays completely empty, not even holding
                // the placeholder.
                if (dsQaulificationMaster.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem firstComboItem = new RadComboBoxItem();
                    // Value "0" marks the placeholder, and the selection loop below skips it so it
                    // is never matched against a row key.
                    firstComboItem.Value = "0";
                    firstComboItem.Text = "Please Select";

                    GridDataItem currentItem = (GridDataItem)e.Item;
                    // The combo is looked up inside the QLF_TITLE column cell; if that cell's
                    // template lacks the control, filling and selection are both skipped.
                    RadComboBox ddlQualification = (RadComboBox)currentItem["QLF_TITLE"].FindControl("ddlEditQualification");

                    if (ddlQualification != null)
                    {
                        ddlQualification.Items.Add(firstComboItem);

                        foreach (DataRow objDataRow in dsQaulificationMaster.Tables[0].Rows)
                        {
                            RadComboBoxItem comboItem = new RadComboBoxItem();
                            comboItem.Value = objDataRow["QLF_ID"].ToString();
                            comboItem.Text = objDataRow["QLF_TITLE"].ToString();

                            ddlQualification.Items.Add(comboItem);
                        }

                        // QLF_ID must be one of the grid's data key names, read at this item's
                        // ItemIndex, or this lookup fails.
                        string strDbQualificationId = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["QLF_ID"].ToString();

                        foreach (RadComboBoxItem comboItem in ddlQualification.Items)
                        {
                            if (comboItem.Value == "0")
                                continue;

                            // Only the text before the first comma of each item value is compared;
                            // for a value "12" Split yields "12", so it is selected when the row
                            // key is "12". The first match wins and the loop stops, and with no
                            // match nothing is selected.
                            if (comboItem.Value.Split(',')[0].Equals(strDbQualificationId))
                            {
                                comboItem.Selected = true;
                                break;
                            }
                        }
                    }
                }

                // The same variables are reused for institutes, whose master rows must carry
                // IST_ID and IST_NAME.
                blOperQualification = SetupBLFactory.GetInstitute();
                dsQaulificationMaster = (DataSet)blOperQualification.GetAll(RecordStatus.Active).GetMaster();

                if (dsQaulificationMaster.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem firstComboItem = new RadComboBoxItem();
                    firstComboItem.Value = "0";
                    firstComboItem.Text = "Please Select";

                    GridDataItem currentItem = (GridDataItem)e.Item;
                    RadComboBox ddlInstitute = (RadComboBox)currentItem["IST_NAME"].FindControl("ddlEditInstitute");

                    if (ddlInstitute != null)
                    {
                        ddlInstitute.Items.Add(firstComboItem);

                        foreach (DataRow objDataRow in dsQaulificationMaster.Tables[0].Rows)
                        {
                            RadComboBoxItem comboItem = new RadComboBoxItem();
                            comboItem.Value = objDataRow["IST_ID"].ToString();
                            comboItem.Text = objDataRow["IST_NAME"].ToString();

                            ddlInstitute.Items.Add(comboItem);
                        }

                        // IST_ID must likewise be a grid data key, and matching below follows the
                        // same first-comma rule as for qualifications.
                        string strDbInstituteId = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["IST_ID"].ToString();

                        foreach (RadComboBoxItem comboItem in ddlInstitute.Items)
                        {
                            if (comboItem.Value == "0")
                                continue;

                            if (comboItem.Value.Split(',')[0].Equals(strDbInstituteId))
                            {
                                comboItem.Selected = true;
                                break;
                            }
                        }
                    }
                }
            }

            // For Footer Mode
            if ((e.Item is GridFooterItem) && (!e.Item.IsInEditMode))
            {
                // The footer holds the ddlAdd combos for entering a new row; they receive the
                // placeholder and full list but no preselection, so the placeholder shows first.
                IBLOperations blOperQualification = SetupBLFactory.GetQualification();
                DataSet dsQaulificationMaster = (DataSet)blOperQualification.GetAll(RecordStatus.Active).GetMaster();

                if (dsQaulificationMaster.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem firstComboItem = new RadComboBoxItem();
                    firstComboItem.Value = "0";
                    firstComboItem.Text = "Please Select";

                    GridFooterItem currentItem = (GridFooterItem)e.Item;
                    RadComboBox ddlQualification = (RadComboBox)currentItem["QLF_TITLE"].FindControl("ddlAddQualification");

                    if (ddlQualification != null)
                    {
                        ddlQualification.Items.Add(firstComboItem);

                        foreach (DataRow objDataRow in dsQaulificationMaster.Tables[0].Rows)
                        {
                            RadComboBoxItem comboItem = new RadComboBoxItem();
                            comboItem.Value = objDataRow["QLF_ID"].ToString();
                            comboItem.Text = objDataRow["QLF_TITLE"].ToString();

                            ddlQualification.Items.Add(comboItem);
                        }
                    }
                }

                // The institute list for the footer is fetched separately from the one loaded for
                // data rows, with the same empty-list and missing-control guards.
                blOperQualification = SetupBLFactory.GetInstitute();
                dsQaulificationMaster = (DataSet)blOperQualification.GetAll(RecordStatus.Active).GetMaster();

                if (dsQaulificationMaster.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem firstComboItem = new RadComboBoxItem();
                    firstComboItem.Value = "0";
                    firstComboItem.Text = "Please Select";

                    GridFooterItem currentItem = (GridFooterItem)e.Item;
                    RadComboBox ddlInstitute = (RadComboBox)currentItem["IST_NAME"].FindControl("ddlAddInstitute");

                    if (ddlInstitute != null)
                    {
                        ddlInstitute.Items.Add(firstComboItem);

                        foreach (DataRow objDataRow in dsQaulificationMaster.Tables[0].Rows)
                        {
                            RadComboBoxItem comboItem = new RadComboBoxItem();
                            comboItem.Value = objDataRow["IST_ID"].ToString();
                            comboItem.Text = objDataRow["IST_NAME"].ToString();
                            // Items keep master-table order after the placeholder; no sorting or
                            // de-duplication is applied.
                            ddlInstitute.Items.Add(comboItem);
                        }
                    }
                }
            }
        }
        #endregion Grid Qualification
    }
}
