/*
 * Fills the qualification and institute combo boxes of a Telerik RadGrid as each grid item is
 * bound, reading active master records through the setup business-logic factory. Data rows get
 * edit-row combos and then have the option matching the row's stored key preselected, while the
 * footer gets add-row combos without any preselection. The page-level _ddlSortOrder string drives
 * both the display text and the sort order of every list.
 */
using System;
using System.Data;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using Telerik.Web.UI;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class Employee : BaseClass
    {
        /// <summary>
        /// Runs once per bound item, so each data row and the footer each trigger their own GetAll
        /// calls for qualifications and institutes; header and other item types fall through both
        /// checks and are left untouched.
        /// </summary>
        protected void RadGridQaul_ItemDataBound(object sender, GridItemEventArgs e)
        {
            IBLOperations BO;
            DataSet dsMasters;

            // Handles rows shown in normal display mode; items in edit mode are skipped here.
            if (e.Item is GridDataItem && !e.Item.IsInEditMode)
            {
                #region Populate Qualification

                // Loads active qualifications; the first table of the returned master DataSet must
                // hold QLF_ID, QLF_CODE and QLF_TITLE, since the expressions and lookups below
                // read those columns.
                BO = SetupBLFactory.GetQualification();
                dsMasters = (DataSet)BO.GetAll(RecordStatus.Active).GetMaster();
                DataView dvQualification;

                // With no active records the combo gets nothing, not even the "Please Select"
                // entry.
                if (dsMasters.Tables[0].Rows.Count > 0)
                {
                    // Adds a computed Desc column that fixes the option text: orders 1 and 2 put
                    // the code first, 3 and 4 put the title first; for code "BSC" and title
                    // "Science" that gives "(BSC) Science" or "Science (BSC)".
                    if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                        dsMasters.Tables[0].Columns.Add("Desc", typeof(string),
                            "'('+QLF_CODE+')' + ' ' + QLF_TITLE");
                    else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                        dsMasters.Tables[0].Columns.Add("Desc", typeof(string),
                            "QLF_TITLE + ' ' + '('+QLF_CODE+')'");

                    dvQualification          = new DataView();
                    dvQualification.Table    = dsMasters.Tables[0];
                    // Sort order pairs with the text format: 1 is code-first text sorted by code,
                    // 2 is code-first sorted by title, 3 is title-first sorted by title, 4 is
                    // title-first sorted by code.
                    if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                        dvQualification.Sort = "QLF_CODE";
                    else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                        dvQualification.Sort = "QLF_TITLE";

                    // Placeholder with value "0"; it is added before the loop, so it always sits
                    // at the top of the list above the sorted entries.
                    var liQualification = new RadComboBoxItem();
                    liQualification.Value = "0";
                    liQualification.Text = "Please Select";

                    var item                                  = (GridDataItem)e.Item;
                    // The edit combo lives inside the QLF_TITLE column cell; the grid column's
                    // unique name must be QLF_TITLE or this indexer will not find the cell.
                    var ddlEditQualification                  = (RadComboBox)item["QLF_TITLE"].FindControl("ddlEditQualification");

                    // When the cell template holds no such control, nothing is filled and no
                    // selection is attempted.
                    if (ddlEditQualification != null)
                    {
                        ddlEditQualification.Items.Add(liQualification);

                        foreach (DataRowView drQualification in dvQualification)
                        {
                            var item1                              = new RadComboBoxItem();
                            item1.Value = drQualification["QLF_ID"].ToString();
                            item1.Text = drQualification["Desc"].ToString();

                            ddlEditQualification.Items.Add(item1);
                        }

                        // Reads this row's stored qualification id from the grid's data keys, so
                        // QLF_ID must be listed among the table view's DataKeyNames.
                        string id = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["QLF_ID"].ToString();
                        foreach (RadComboBoxItem item1 in ddlEditQualification.Items)
                        {
                            // Skips the placeholder so a key value of "0" never selects it.
                            if (item1.Value == "0")
                                continue;

                            // Compares only the text before the first comma with the key; plain
                            // ids such as "12" split to themselves, so "12" matches a key of "12",
                            // and the first match wins because the loop breaks.
                            if (item1.Value.Split(',')[0].Equals(id))
                            {
                                item1.Selected = true;
                                break;
                            }
                        }
                    }
                }

                #endregion

                #region Populate Institute

                // Repeats the qualification steps for institutes, using IST_ID, IST_CODE and
                // IST_NAME with the same sort-order rules and placeholder.
                BO = SetupBLFactory.GetInstitute();
                dsMasters = (DataSet)BO.GetAll(RecordStatus.Active).GetMaster();
                DataView dvInstitute;

                if (dsMasters.Tables[0].Rows.Count > 0)
                {
                    if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                        dsMasters.Tables[0].Columns.Add("Desc", typeof(string),
                            "'('+IST_CODE+')' + ' ' + IST_NAME");
                    else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                        dsMasters.Tables[0].Columns.Add("Desc", typeof(string),
                            "IST_NAME + ' ' + '('+IST_CODE+')'");

                    dvInstitute = new DataView();
                    dvInstitute.Table = dsMasters.Tables[0];
                    if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                        dvInstitute.Sort = "IST_CODE";
                    else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                        dvInstitute.Sort = "IST_NAME";

                    var liInstitute = new RadComboBoxItem();
                    liInstitute.Value = "0";
                    liInstitute.Text = "Please Select";

                    var item                                     = (GridDataItem)e.Item;
                    var ddlEditInstitute                         = (RadComboBox)item["IST_NAME"].FindControl("ddlEditInstitute");

                    if (ddlEditInstitute != null)
                    {
                        ddlEditInstitute.Items.Add(liInstitute);

                        foreach (DataRowView drInstitute in dvInstitute)
                        {
                            var item1                              = new RadComboBoxItem();
                            item1.Value = drInstitute["IST_ID"].ToString();
                            item1.Text = drInstitute["Desc"].ToString();

                            ddlEditInstitute.Items.Add(item1);
                        }

                        // The row's IST_ID data key drives the institute preselection the same way
                        // QLF_ID does for qualifications.
                        string id = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["IST_ID"].ToString();
                        foreach (RadComboBoxItem item1 in ddlEditInstitute.Items)
                        {
                            if (item1.Value == "0")
                                continue;

                            if (item1.Value.Split(',')[0].Equals(id))
                            {
                                item1.Selected = true;
                                break;
                            }
                        }
                    }
                }

                #endregion
            }

            // The footer row holds the add-new combos; it receives the same sorted lists and
            // placeholder but no preselection, so the placeholder stays selected as the first
            // item.
            if (e.Item is GridFooterItem && !e.Item.IsInEditMode)
            {
                #region Populate Qualification

                // Same qualification load and Desc/sort handling as for data rows, repeated here
                // for the footer.
                BO = SetupBLFactory.GetQualification();
                dsMasters = (DataSet)BO.GetAll(RecordStatus.Active).GetMaster();
                DataView dvQualification;

                if (dsMasters.Tables[0].Rows.Count > 0)
                {
                    if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                        dsMasters.Tables[0].Columns.Add("Desc", typeof(string),
                            "'('+QLF_CODE+')' + ' ' + QLF_TITLE");
                    else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                        dsMasters.Tables[0].Columns.Add("Desc", typeof(string),
                            "QLF_TITLE + ' ' + '('+QLF_CODE+')'");

                    dvQualification = new DataView();
                    dvQualification.Table = dsMasters.Tables[0];
                    if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                        dvQualification.Sort = "QLF_CODE";
                    else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                        dvQualification.Sort = "QLF_TITLE";

                    var liQualification = new RadComboBoxItem();
                    liQualification.Value = "0";
                    liQualification.Text = "Please Select";

                    var item                                  = (GridFooterItem)e.Item;
                    // Looks for the add control, named differently from the edit control, inside
                    // the footer's QLF_TITLE cell.
                    var ddlQualification                      = (RadComboBox)item["QLF_TITLE"].FindControl("ddlAddQualification");

                    // A footer without this control is skipped, leaving the rest of the handler to
                    // run.
                    if (ddlQualification != null)
                    {
                        ddlQualification.Items.Add(liQualification);

                        foreach (DataRowView drQualification in dvQualification)
                        {
                            var item1                              = new RadComboBoxItem();
                            item1.Value = drQualification["QLF_ID"].ToString();
                            item1.Text = drQualification["Desc"].ToString();

                            ddlQualification.Items.Add(item1);
                        }
                    }
                }

                #endregion

                #region Populate Institute

                // Same institute load and Desc/sort handling as for data rows, feeding the
                // footer's add combo.
                BO = SetupBLFactory.GetInstitute();
                dsMasters = (DataSet)BO.GetAll(RecordStatus.Active).GetMaster();
                DataView dvInstitute;

                if (dsMasters.Tables[0].Rows.Count > 0)
                {
                    if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                        dsMasters.Tables[0].Columns.Add("Desc", typeof(string),
                            "'('+IST_CODE+')' + ' ' + IST_NAME");
                    else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                        dsMasters.Tables[0].Columns.Add("Desc", typeof(string),
                            "IST_NAME + ' ' + '('+IST_CODE+')'");

                    dvInstitute = new DataView();
                    dvInstitute.Table = dsMasters.Tables[0];
                    if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                        dvInstitute.Sort = "IST_CODE";
                    else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                        dvInstitute.Sort = "IST_NAME";

                    var liInstitute = new RadComboBoxItem();
                    liInstitute.Value = "0";
                    liInstitute.Text = "Please Select";

                    var item                                     = (GridFooterItem)e.Item;
                    // Finds the footer's institute add combo inside the IST_NAME column cell; the
                    // values are IST_ID strings, with "0" meaning nothing picked.
                    var ddlInstitute                             = (RadComboBox)item["IST_NAME"].FindControl("ddlAddInstitute");

                    if (ddlInstitute != null)
                    {
                        ddlInstitute.Items.Add(liInstitute);

                        foreach (DataRowView drInstitute in dvInstitute)
                        {
                            var item1                              = new RadComboBoxItem();
                            item1.Value = drInstitute["IST_ID"].ToString();
                            item1.Text = drInstitute["Desc"].ToString();

                            ddlInstitute.Items.Add(item1);
                        }
                    }
                }

                #endregion
            }
        }

    }
}
