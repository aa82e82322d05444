/*
 * Fills the experience grid's functional-area and job-title drop-downs for each grid item handed
 * to the handler. For a data row not in edit mode, it loads all functional areas and the active
 * job titles. It adds a "Please Select" entry with value "0", then one entry per record valued
 * "id,title", and selects the entry whose id matches the row's data key. The footer gets the same
 * lists in its add controls, with no preselection. Lists are queried again for every item, and a
 * drop-down is filled only when its control is found and its query returned rows.
 */
using System;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using System.Data;
using System.Web.UI.WebControls;
using System.Collections;
using System.Web.UI;


namespace TORSADEX.HR.HRIS.UX
{
    public partial class EmergencyContact : BaseClass
    {
        protected void RadGridExp_ItemDataBound(object sender, GridItemEventArgs e)
        {
            #region GridDataItem

            // Only display-mode data rows are handled here; items in edit mode get none of these
            // lists.
            if (e.Item is GridDataItem && !e.Item.IsInEditMode)
            {
                IBLEmployee _iblEmployee = SetupBLFactory.GetEmployee();
                Envelope res = new Envelope();
                DataSet dsExperienceFunctionalArea = (DataSet)_iblEmployee.GetAllExperienceFunctionalArea().GetMaster();
                // With no functional-area rows the drop-down gets nothing, not even the "Please
                // Select" entry.
                if (dsExperienceFunctionalArea.Tables[0].Rows.Count > 0)
                {
                    ListItem defaultFunctionalArea = new ListItem();
                    defaultFunctionalArea.Value = "0";
                    defaultFunctionalArea.Text = "Please Select";

                    GridDataItem dataBoundItem = (GridDataItem)e.Item;
                    // The control is looked up inside the EFNA_TITLE column cell; a template
                    // without ddlEditFuncArea yields null and the fill is skipped.
                    DropDownList ddlFuncArea = (DropDownList)dataBoundItem["EFNA_TITLE"].FindControl("ddlEditFuncArea");

                    if (ddlFuncArea != null)
                    {
                        ddlFuncArea.Items.Add(defaultFunctionalArea);
                        foreach (DataRow fa in dsExperienceFunctionalArea.Tables[0].Rows)
                        {
                            ListItem functionalArea = new ListItem();
                            // The value packs id and title, such as "7,Finance"; matching reads
                            // only the text before the first comma, so a comma inside a title does
                            // not affect it.
                            functionalArea.Value = fa["EFNA_ID"].ToString() + "," + fa["EFNA_TITLE"].ToString();
                            functionalArea.Text = fa["EFNA_TITLE"].ToString();
                            ddlFuncArea.Items.Add(functionalArea);
                        }

                        // EFNA_ID must be one of the table's data keys; if the key is missing, the
                        // Hashtable gives null and the ToString call throws.
                        String funcAreaMatch = ((Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["EFNA_ID"].ToString();
                        foreach (ListItem funcArea in ddlFuncArea.Items)
                        { 
                            // Skipping the placeholder keeps a row whose key is "0" from selecting
                            // "Please Select" as if it were a real area, since "0".Split gives
                            // "0".
                            if(funcArea.Value =="0")
                            {continue;}
                            // Ids are compared as strings: key 7 becomes "7", which equals the
                            // first part of "7,Finance". The loop stops at the first match, and
                            // with no match nothing is selected, so the placeholder shows.
                            if (funcArea.Value.Split(',')[0].Equals(funcAreaMatch))
                            {
                                funcArea.Selected = true;
                                break;
                            }
                        }

                    }


                }
                // Only active job titles are listed, so a row whose job title is no longer active
                // finds no match below and shows "Please Select".
                IBLOperations _iblJobTitle = SetupBLFactory.GetJobTitle();
                res = new Envelope();
                DataSet dsJobTitles = (DataSet)_iblJobTitle.GetAll(RecordStatus.Active).GetMaster();
                if (dsJobTitles.Tables[0].Rows.Count > 0)
                {
                    ListItem defaultJobTitle = new ListItem();
                    defaultJobTitle.Value = "0";
                    defaultJobTitle.Text = "Please Select";

                    GridDataItem dataBoundItem = (GridDataItem)e.Item;
                    DropDownList ddlJobTitle = (DropDownList)dataBoundItem["JBT_TITLE"].FindControl("ddlEditJobTitle");

                    if (ddlJobTitle != null)
                    {
                        ddlJobTitle.Items.Add(defaultJobTitle);
                        foreach (DataRow jobTitle in dsJobTitles.Tables[0].Rows)
                        {
                            ListItem jobtitle = new ListItem();
                            jobtitle.Value = jobTitle["JBT_ID"].ToString() + "," + jobTitle["JBT_TITLE"].ToString();
                            jobtitle.Text = jobTitle["JBT_TITLE"].ToString();                            
                            ddlJobTitle.Items.Add(jobtitle);
                        }
                        // As with EFNA_ID, JBT_ID must be a data key of the table, or the ToString
                        // call throws on null.
                        String jbtMatch = ((Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["JBT_ID"].ToString();
                        foreach (ListItem jTitle in ddlJobTitle.Items)
                        { 
                            if(jTitle.Value =="0")
                            {continue;}
                            if (jTitle.Value.Split(',')[0].Equals(jbtMatch))
                            {
                                jTitle.Selected = true;
                                break;
                            }
                        }
                    }
                }
            }
            #endregion
            #region GridFooterItem
            // The footer holds the add controls for a new row, so it has no data key and nothing
            // is preselected.
            if (e.Item is GridFooterItem && !e.Item.IsInEditMode)
            {
                IBLEmployee _iblEmployee = SetupBLFactory.GetEmployee();
                Envelope res = new Envelope();
                DataSet dsExperienceFunctionalArea = (DataSet)_iblEmployee.GetAllExperienceFunctionalArea().GetMaster();
                if (dsExperienceFunctionalArea.Tables[0].Rows.Count > 0)
                {
                    ListItem defaultFunctionalArea = new ListItem();
                    defaultFunctionalArea.Value = "0";
                    defaultFunctionalArea.Text = "Please Select";

                    GridFooterItem footerItem = (GridFooterItem)e.Item;
                    // The footer uses ddlAddFuncArea in the same EFNA_TITLE column, separate from
                    // the edit control ddlEditFuncArea in data rows.
                    DropDownList ddlFuncArea = (DropDownList)footerItem["EFNA_TITLE"].FindControl("ddlAddFuncArea");

                    if (ddlFuncArea != null)
                    {
                        ddlFuncArea.Items.Add(defaultFunctionalArea);
                        foreach (DataRow fa in dsExperienceFunctionalArea.Tables[0].Rows)
                        {
                            ListItem functionalArea = new ListItem();
                            functionalArea.Value = fa["EFNA_ID"].ToString() + "," + fa["EFNA_TITLE"].ToString();
                            functionalArea.Text = fa["EFNA_TITLE"].ToString();
                            ddlFuncArea.Items.Add(functionalArea);
                        }
                    }
                }
                IBLOperations _iblJobTitle = SetupBLFactory.GetJobTitle();
                res = new Envelope();
                // The same active-only filter as the data rows keeps new entries limited to active
                // job titles.
                DataSet dsJobTitles = (DataSet)_iblJobTitle.GetAll(RecordStatus.Active).GetMaster();
                if (dsJobTitles.Tables[0].Rows.Count > 0)
                {
                    ListItem defaultJobTitle = new ListItem();
                    defaultJobTitle.Value = "0";
                    defaultJobTitle.Text = "Please Select";

                    GridFooterItem footerItem = (GridFooterItem)e.Item;
                    DropDownList ddlJobTitle = (DropDownList)footerItem["JBT_TITLE"].FindControl("ddlAddJobTitle");

                    if (ddlJobTitle != null)
                    {
                        ddlJobTitle.Items.Add(defaultJobTitle);
                        foreach (DataRow jobTitle in dsJobTitles.Tables[0].Rows)
                        {
                            ListItem jobtitle = new ListItem();
                            jobtitle.Value = jobTitle["JBT_ID"].ToString() + "," + jobTitle["JBT_TITLE"].ToString();
                            jobtitle.Text = jobTitle["JBT_TITLE"].ToString();
                            ddlJobTitle.Items.Add(jobtitle);
                        }
                    }
                }
            }
            #endregion
        }
    }
}
