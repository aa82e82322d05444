/*
 * Fills the functional-area and job-title drop-down lists in an experience grid as each item
 * binds. For a data row that is not in edit mode, both lists are filled from lookup data and the
 * entry matching that row's data key is preselected. For the footer, the same lists are filled for
 * entering a new record, with nothing preselected. Each list starts with a "Please Select" entry
 * valued "0", and every other entry's value joins the id and title with a comma, so whoever reads
 * a selection must split on the comma to get the id. The lookups are queried again for every bound
 * item.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using TORSADEX;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using System.Data.SqlClient;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class ExperienceInfo1 : BaseClass
    {
        protected void RadGridExp_ItemDataBound(object sender, GridItemEventArgs e)
        {
            // Only display-mode data rows are handled here. Items in edit mode fall through and
            // their lists are neither filled nor preselected by this block.
            if (e.Item is GridDataItem && !e.Item.IsInEditMode)
            {
                #region Experience Functional Area
                IBLEmployee oEmployeeBL = SetupBLFactory.GetEmployee();
                IEnvelope oEnvlope = new Envelope();
                DataSet ds;

                ds = (DataSet)oEmployeeBL.GetAllExperienceFunctionalArea().GetMaster();

                // When the lookup returns no rows the list is left untouched, without even the
                // "Please Select" entry.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    System.Web.UI.WebControls.ListItem liFA = new System.Web.UI.WebControls.ListItem();
                    liFA.Value = "0";
                    liFA.Text = "Please Select";

                    GridDataItem item = (GridDataItem)e.Item;
                    DropDownList ddlEmployeeGradeFATemp = (DropDownList)item["EFNA_TITLE"].FindControl("ddlEditFuncArea");

                    // The control may not exist in this cell, in which case nothing is added or
                    // selected.
                    if (ddlEmployeeGradeFATemp != null)
                    {
                        ddlEmployeeGradeFATemp.Items.Add(liFA);
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            liFA = new System.Web.UI.WebControls.ListItem();
                            // The value carries both id and title, for example id 7 and title
                            // Sales give "7,Sales", while the visible text is only the title.
                            liFA.Value = dr["EFNA_ID"].ToString() + "," + dr["EFNA_TITLE"].ToString();
                            liFA.Text = dr["EFNA_TITLE"].ToString();
                            ddlEmployeeGradeFATemp.Items.Add(liFA);
                        }

                        // The row's EFNA_ID is taken from the table view's data keys, so EFNA_ID
                        // must be one of the grid's data key names; a missing key yields null and
                        // the ToString call throws.
                        string sEFNA_TITLE = ((System.Collections.Hashtable)(e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]))["EFNA_ID"].ToString();
                        foreach (System.Web.UI.WebControls.ListItem lItem in ddlEmployeeGradeFATemp.Items)
                        {
                            // The placeholder has no id part, so it is never compared.
                            if (lItem.Value == "0") { }
                            else
                            {
                                // Only the text before the first comma is compared, so "7,Sales"
                                // gives "7", which matches a key of "7". The loop stops at the
                                // first match, so with duplicate ids only the first entry is
                                // selected. With no match nothing is marked and the list keeps its
                                // default first entry.
                                string[] sPerLeaveCategory = lItem.Value.Split(',');
                                if (sPerLeaveCategory[0].Equals(sEFNA_TITLE))
                                {
                                    lItem.Selected = true;
                                    break;
                                }
                            }
                        }
                    }
                }
                #endregion

                #region Job Title
                //Added for job title
                IBLOperations oJobTitleBL = SetupBLFactory.GetJobTitle();
                oEnvlope = new Envelope();

                // Only active job titles are loaded, so a row whose JBT_ID points to an inactive
                // title finds no match below and shows "Please Select".
                ds = (DataSet)oJobTitleBL.GetAll(RecordStatus.Active).GetMaster();

                if (ds.Tables[0].Rows.Count > 0)
                {
                    System.Web.UI.WebControls.ListItem liJT = new System.Web.UI.WebControls.ListItem();
                    liJT.Value = "0";
                    liJT.Text = "Please Select";

                    GridDataItem itemJT = (GridDataItem)e.Item;
                    // Rows use the ddlEditJobTitle control inside the JBT_TITLE cell; the footer
                    // uses ddlAddJobTitle in the same column.
                    DropDownList ddlEmployeeJobTitleTemp = (DropDownList)itemJT["JBT_TITLE"].FindControl("ddlEditJobTitle");

                    if (ddlEmployeeJobTitleTemp != null)
                    {
                        ddlEmployeeJobTitleTemp.Items.Add(liJT);
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            liJT = new System.Web.UI.WebControls.ListItem();
                            liJT.Value = dr["JBT_ID"].ToString() + "," + dr["JBT_TITLE"].ToString();
                            liJT.Text = dr["JBT_TITLE"].ToString();
                            ddlEmployeeJobTitleTemp.Items.Add(liJT);
                        }

                        // Same matching rule as for the functional area, using the row's JBT_ID
                        // data key, which must also be a declared data key.
                        string sJBT_TITLE = ((System.Collections.Hashtable)(e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]))["JBT_ID"].ToString();
                        foreach (System.Web.UI.WebControls.ListItem lItem in ddlEmployeeJobTitleTemp.Items)
                        {
                            if (lItem.Value == "0") { }
                            else
                            {
                                string[] sPerLeaveCategory = lItem.Value.Split(',');
                                if (sPerLeaveCategory[0].Equals(sJBT_TITLE))
                                {
                                    lItem.Selected = true;
                                    break;
                                }
                            }
                        }
                    }
                }
                #endregion
            }

            #region add new 

            // This is a separate check rather than an else, but an item cannot be both a data item
            // and a footer, so at most one of the two blocks runs for any item.
            if (e.Item is GridFooterItem && !e.Item.IsInEditMode)
            {


                IBLEmployee oEmployeeBL = SetupBLFactory.GetEmployee();
                IEnvelope oEnvlope = new Envelope();
                DataSet ds;

                ds = (DataSet)oEmployeeBL.GetAllExperienceFunctionalArea().GetMaster();

                if (ds.Tables[0].Rows.Count > 0)
                {
                    System.Web.UI.WebControls.ListItem liFA = new System.Web.UI.WebControls.ListItem();
                    liFA.Value = "0";
                    liFA.Text = "Please Select";

                    GridFooterItem footerItem = (GridFooterItem)e.Item;

                    // The footer's add control is ddlAddFuncArea, distinct from the
                    // ddlEditFuncArea used in data rows.
                    DropDownList ddlFooterCategory = (DropDownList)footerItem["EFNA_TITLE"].FindControl("ddlAddFuncArea");

                    if (ddlFooterCategory != null)
                    {
                        // The placeholder goes first so that a new record starts with no real
                        // functional area chosen.
                        ddlFooterCategory.Items.Add(liFA);

                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            liFA = new System.Web.UI.WebControls.ListItem();
                            liFA.Value = dr["EFNA_ID"].ToString() + "," + dr["EFNA_TITLE"].ToString();
                            liFA.Text = dr["EFNA_TITLE"].ToString();
                            ddlFooterCategory.Items.Add(liFA);
                        }
                    }
                }

                //Added for job title
                IBLOperations oJobTitleBL = SetupBLFactory.GetJobTitle();
                oEnvlope = new Envelope();

                // The footer offers the same active-only job titles as the data rows.
                ds = (DataSet)oJobTitleBL.GetAll(RecordStatus.Active).GetMaster();

                if (ds.Tables[0].Rows.Count > 0)
                {
                    System.Web.UI.WebControls.ListItem liFA = new System.Web.UI.WebControls.ListItem();
                    liFA.Value = "0";
                    liFA.Text = "Please Select";

                    GridFooterItem footerItem = (GridFooterItem)e.Item;

                    DropDownList ddlFooterCategory = (DropDownList)footerItem["JBT_TITLE"].FindControl("ddlAddJobTitle");

                    if (ddlFooterCategory != null)
                    {
                        // No preselection follows, so the footer lists always open on "Please
                        // Select".
                        ddlFooterCategory.Items.Add(liFA);

                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            liFA = new System.Web.UI.WebControls.ListItem();
                            liFA.Value = dr["JBT_ID"].ToString() + "," + dr["JBT_TITLE"].ToString();
                            liFA.Text = dr["JBT_TITLE"].ToString();
                            ddlFooterCategory.Items.Add(liFA);
                        }
                    }
                }
            }
            #endregion
        }
    }
}
