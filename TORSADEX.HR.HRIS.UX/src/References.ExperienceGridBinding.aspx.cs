/*
 * Fills the functional-area and job-title dropdowns of the experience RadGrid as each item is
 * bound. Data rows that are not in edit mode get both lists filled from the setup business layer,
 * then have the entry matching the row's data key preselected. The footer row gets the same two
 * lists with no preselection, giving the controls for adding a new experience record. Each option
 * value packs the id and the title as "id,title", and the value "0" marks a "Please Select"
 * placeholder.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using Telerik.Web.UI;
using System.Web.UI.HtmlControls;
using System.Transactions;


namespace TORSADEX.HR.HRIS.UX
{
    public partial class References : BaseClass
    {
        /// <summary>
        /// Runs once per bound grid item, so both lookups are fetched again for every data row and
        /// for the footer.
        /// </summary>
        protected void RadGridExp_ItemDataBound(object sender, GridItemEventArgs e)
        {
            // Only display rows are handled here; header, pager and items in edit mode fall
            // through to the footer check below.
            if (e.Item is GridDataItem && !e.Item.IsInEditMode)
            {
                IBLEmployee blinstLKOEmp = SetupBLFactory.GetEmployee();
                IEnvelope objEnvelope = new Envelope();
                DataSet dsFnArea = (DataSet)blinstLKOEmp.GetAllExperienceFunctionalArea().GetMaster();

                // When the lookup returns no rows the dropdown is left untouched, without even the
                // placeholder.
                if (dsFnArea.Tables[0].Rows.Count > 0)
                {
                    ListItem item1 = new ListItem();
                    item1.Value = "0";
                    item1.Text = "Please Select";
                    GridDataItem dataItem = (GridDataItem)e.Item;
                    // FindControl returns null if the cell's template holds no control with this
                    // ID; filling and preselection are then skipped.
                    DropDownList ddlEditFnArea = (DropDownList)dataItem["EFNA_TITLE"].FindControl("ddlEditFuncArea");
                    if (ddlEditFnArea != null)
                    {
                        ddlEditFnArea.Items.Add(item1);
                        foreach (DataRow dr in dsFnArea.Tables[0].Rows)
                        {
                            ListItem item = new ListItem();
                            // An id of 7 with the title "Finance" gives the value "7,Finance"; the
                            // preselection loop below splits on the comma and compares only the
                            // part before it.
                            item.Value = dr["EFNA_ID"].ToString() + "," + dr["EFNA_TITLE"].ToString();
                            item.Text = dr["EFNA_TITLE"].ToString();
                            ddlEditFnArea.Items.Add(item);
                        }
                        // The functional-area id comes from the row's data keys, which RadGrid
                        // stores as a Hashtable per item index, rather than from the dropdown
                        // itself.
                        string strYear = ((Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["EFNA_ID"].ToString();

                        foreach (ListItem item in ddlEditFnArea.Items)
                        {
                            // The placeholder is skipped so it can never be chosen as the match.
                            if (item.Value == "0")
                                continue;

                            // A key of "7" matches "7,Finance"; the first match is selected and
                            // the loop stops. If nothing matches, no item is marked selected and
                            // the list shows its first entry, the placeholder.
                            if (item.Value.Split(',')[0].Equals(strYear))
                            {
                                item.Selected = true;
                                break;
                            }
                        }
                    }
                }

                IBLOperations blinstJobTitle = SetupBLFactory.GetJobTitle();
                objEnvelope = new Envelope();
                // RecordStatus.All is passed, so the list includes every job title whatever its
                // record status.
                DataSet dsJbTitle = (DataSet)blinstJobTitle.GetAll(RecordStatus.All).GetMaster();

                if (dsJbTitle.Tables[0].Rows.Count > 0)
                {
                    ListItem item1 = new ListItem();
                    item1.Value = "0";
                    item1.Text = "Please Select";
                    GridDataItem dataItem = (GridDataItem)e.Item;
                    DropDownList ddlEditJbTitle = (DropDownList)dataItem["JBT_TITLE"].FindControl("ddlEditJobTitle");
                    if (ddlEditJbTitle != null)
                    {
                        ddlEditJbTitle.Items.Add(item1);
                        foreach (DataRow dr in dsJbTitle.Tables[0].Rows)
                        {
                            ListItem item = new ListItem();
                            item.Value = dr["JBT_ID"].ToString() + "," + dr["JBT_TITLE"].ToString();
                            item.Text = dr["JBT_TITLE"].ToString();
                            ddlEditJbTitle.Items.Add(item);
                        }
                        // Same key lookup as for the functional area, using the JBT_ID data key to
                        // pick the matching job title.
                        string strYear = ((Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["JBT_ID"].ToString();

                        foreach (ListItem item in ddlEditJbTitle.Items)
                        {
                            if (item.Value == "0")
                                continue;

                            if (item.Value.Split(',')[0].Equals(strYear))
                            {
                                item.Selected = true;
                                break;
                            }
                        }
                    }
                }
            }

            // The footer carries the add-new controls, so the lists are filled but nothing is
            // preselected because there is no existing record to match.
            if (e.Item is GridFooterItem && !e.Item.IsInEditMode)
            {
                IBLEmployee blinstLKOEmp = SetupBLFactory.GetEmployee();
                IEnvelope objEnvelope = new Envelope();
                DataSet dsFnArea = (DataSet)blinstLKOEmp.GetAllExperienceFunctionalArea().GetMaster();

                if (dsFnArea.Tables[0].Rows.Count > 0)
                {
                    ListItem item1 = new ListItem();
                    item1.Value = "0";
                    item1.Text = "Please Select";
                    GridFooterItem dataItem = (GridFooterItem)e.Item;
                    // The footer looks up the Add variants of the controls, which are separate
                    // from the Edit dropdowns in the data rows.
                    DropDownList ddlAddExpFArea = (DropDownList)dataItem["EFNA_TITLE"].FindControl("ddlAddFuncArea");

                    if (ddlAddExpFArea != null)
                    {
                        ddlAddExpFArea.Items.Add(item1);
                        foreach (DataRow dr in dsFnArea.Tables[0].Rows)
                        {
                            ListItem item = new ListItem();
                            item.Value = dr["EFNA_ID"].ToString() + "," + dr["EFNA_TITLE"].ToString();
                            item.Text = dr["EFNA_TITLE"].ToString();
                            ddlAddExpFArea.Items.Add(item);
                        }
                    }
                }

                IBLOperations blinstJobTitle = SetupBLFactory.GetJobTitle();
                objEnvelope = new Envelope();
                // Fetched again here, separately from the data-row branch, with the same
                // RecordStatus.All filter.
                DataSet dsJbTitle = (DataSet)blinstJobTitle.GetAll(RecordStatus.All).GetMaster();

                if (dsJbTitle.Tables[0].Rows.Count > 0)
                {
                    ListItem item1 = new ListItem();
                    item1.Value = "0";
                    item1.Text = "Please Select";
                    GridFooterItem dataItem = (GridFooterItem)e.Item;
                    DropDownList ddlAddJbTitle = (DropDownList)dataItem["JBT_TITLE"].FindControl("ddlAddJobTitle");

                    if (ddlAddJbTitle != null)
                    {
                        // As in the data rows, the placeholder with value "0" goes first, ahead of
                        // every job title.
                        ddlAddJbTitle.Items.Add(item1);
                        foreach (DataRow dr in dsJbTitle.Tables[0].Rows)
                        {
                            ListItem item = new ListItem();
                            item.Value = dr["JBT_ID"].ToString() + "," + dr["JBT_TITLE"].ToString();
                            item.Text = dr["JBT_TITLE"].ToString();
                            ddlAddJbTitle.Items.Add(item);
                        }
                    }
                }
            }
        }
    }
}
