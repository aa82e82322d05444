/*
 * Fills the drop-down lists inside the experience RadGrid as each row is bound, using functional
 * areas from the employee business layer and job titles from the job-title business layer. For a
 * data row not in edit mode it fills the ddlEditFuncArea and ddlEditJobTitle lists and preselects
 * the entry whose ID matches the row's data key. For the footer it fills the ddlAddFuncArea and
 * ddlAddJobTitle lists with no preselection. Both lists are fetched again for every row and footer
 * bound, so a grid of n rows makes about 2(n+1) list calls.
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;

using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC;


namespace TORSADEX.HR.HRIS.UX
{
    public partial class SkillInfo : BaseClass
    {
        #region Event(s)

        #region Page

        /// <summary>
        /// Telerik raises this once per grid item. Only data rows and the footer are handled;
        /// header, pager and other item types fall through untouched.
        /// </summary>
        protected void RadGridExp_ItemDataBound(object sender, GridItemEventArgs e)
        {
            if (e.Item is GridDataItem && !e.Item.IsInEditMode)
            {
                IBLEmployee blEmployee = SetupBLFactory.GetEmployee();
                IEnvelope e1 = new Envelope();
                var dsEFNA = (DataSet)blEmployee.GetAllExperienceFunctionalArea().GetMaster();
                // If the lookup table is empty, the list stays empty and gets no "Please Select"
                // entry either.
                if (dsEFNA.Tables[0].Rows.Count > 0)
                {
                    ListItem lstOps1 = new ListItem();
                    lstOps1.Value = "0";
                    lstOps1.Text = "Please Select";

                    GridDataItem item = (GridDataItem)e.Item;

                    DropDownList DdlFuncArea = ((DropDownList)item["EFNA_TITLE"].FindControl("ddlEditFuncArea"));
                    // FindControl returns null when the cell holds no control of that ID, so the
                    // filling and selection are skipped rather than failing.
                    if (DdlFuncArea != null)
                    {
                        DdlFuncArea.Items.Add(lstOps1);
                        foreach (DataRow dr in dsEFNA.Tables[0].Rows)
                        {
                            var lstOps = new ListItem();
                            // Each value packs the ID and title as "ID,Title" (for example
                            // "7,Finance"), so later code can take both from the chosen value. The
                            // ID comes first, so splitting on the first comma still gives it when
                            // a title has commas.
                            lstOps.Value = dr["EFNA_ID"].ToString() + "," + dr["EFNA_TITLE"].ToString();
                            lstOps.Text = dr["EFNA_TITLE"].ToString();
                            DdlFuncArea.Items.Add(lstOps);
                        }
                        // Reads the row's saved functional-area ID from the grid's data keys, so
                        // EFNA_ID must be among the table view's DataKeyNames. The result is
                        // compared as a string, so "7" matches a value starting "7," but not
                        // "07,".
                        var code = ((Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["EFNA_ID"].ToString();
                        foreach (ListItem item1 in DdlFuncArea.Items)
                        {
                            // The placeholder is skipped so that a saved ID of "0" cannot select
                            // "Please Select" as if it were a real entry.
                            if (item1.Value == "0")
                                continue;

                            // The first match is selected and the loop stops, so at most one item
                            // is marked selected. If nothing matches, no item is marked, and the
                            // list shows its first entry, the placeholder.
                            if (item1.Value.Split(',')[0].Equals(code))
                            {
                                item1.Selected = true;
                                break;
                            }
                        }
                    }
                }

                IBLOperations blOperation = SetupBLFactory.GetJobTitle();
                e1 = new Envelope();
                // RecordStatus.All is passed, so the job-title list includes every record
                // regardless of status, and old saved titles can still be preselected.
                var dsJBT = (DataSet)blOperation.GetAll(RecordStatus.All).GetMaster();
                if (dsJBT.Tables[0].Rows.Count > 0)
                {
                    ListItem lstOps2 = new ListItem();
                    lstOps2.Value = "0";
                    lstOps2.Text = "Please Select";

                    GridDataItem item = (GridDataItem)e.Item;

                    DropDownList ddlJBT = ((DropDownList)item["JBT_TITLE"].FindControl("ddlEditJobTitle"));
                    if (ddlJBT != null)
                    {
                        ddlJBT.Items.Add(lstOps2);
                        foreach (DataRow dr in dsJBT.Tables[0].Rows)
                        {
                            var lstOps = new ListItem();
                            lstOps.Value = dr["JBT_ID"].ToString() + "," + dr["JBT_TITLE"].ToString();
                            lstOps.Text = dr["JBT_TITLE"].ToString();
                            ddlJBT.Items.Add(lstOps);
                        }
                        // Same lookup as for the functional area, but keyed by JBT_ID, which must
                        // also be among the DataKeyNames.
                        var code = ((Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["JBT_ID"].ToString();
                        foreach (ListItem item1 in ddlJBT.Items)
                        {
                            if (item1.Value == "0")
                                continue;

                            if (item1.Value.Split(',')[0].Equals(code))
                            {
                                item1.Selected = true;
                                break;
                            }
                        }
                    }
                }
            }
            // The footer serves as the add row. It has no data key of its own, so its lists are
            // only filled and nothing is preselected.
            if (e.Item is GridFooterItem && !e.Item.IsInEditMode)
            {
                IBLEmployee blEmployee = SetupBLFactory.GetEmployee();
                IEnvelope e1 = new Envelope();
                var dsEFNA = (DataSet)blEmployee.GetAllExperienceFunctionalArea().GetMaster();
                if (dsEFNA.Tables[0].Rows.Count > 0)
                {
                    ListItem lstOps1 = new ListItem();
                    lstOps1.Value = "0";
                    lstOps1.Text = "Please Select";

                    GridFooterItem item = (GridFooterItem)e.Item;

                    // The footer uses the "Add" control IDs, while data rows use the "Edit" IDs,
                    // so both sets must exist in the grid's templates.
                    DropDownList ddlFuncArea = ((DropDownList)item["EFNA_TITLE"].FindControl("ddlAddFuncArea"));
                    if (ddlFuncArea != null)
                    {
                        ddlFuncArea.Items.Add(lstOps1);
                        foreach (DataRow dr in dsEFNA.Tables[0].Rows)
                        {
                            var lstOps = new ListItem();
                            lstOps.Value = dr["EFNA_ID"].ToString() + "," + dr["EFNA_TITLE"].ToString();
                            lstOps.Text = dr["EFNA_TITLE"].ToString();
                            ddlFuncArea.Items.Add(lstOps);
                        }
                    }
                }
                IBLOperations blOperation = SetupBLFactory.GetJobTitle();
                e1 = new Envelope();
                // RecordStatus.All is used here too, so the add list offers the same job titles as
                // the row lists, whatever their status.
                var dsJBT = (DataSet)blOperation.GetAll(RecordStatus.All).GetMaster();
                if (dsJBT.Tables[0].Rows.Count > 0)
                {
                    ListItem lstOps2 = new ListItem();
                    lstOps2.Value = "0";
                    lstOps2.Text = "Please Select";

                    GridFooterItem item = (GridFooterItem)e.Item;

                    DropDownList ddlJBT = ((DropDownList)item["JBT_TITLE"].FindControl("ddlAddJobTitle"));
                    if (ddlJBT != null)
                    {
                        ddlJBT.Items.Add(lstOps2);
                        foreach (DataRow dr in dsJBT.Tables[0].Rows)
                        {
                            var lstOps = new ListItem();
                            lstOps.Value = dr["JBT_ID"].ToString() + "," + dr["JBT_TITLE"].ToString();
                            lstOps.Text = dr["JBT_TITLE"].ToString();
                            ddlJBT.Items.Add(lstOps);
                        }
                    }
                }
            }

          
        }

    
        #endregion

        #endregion
    }
}
