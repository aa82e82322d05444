/*
 * Fills the Telerik combo boxes of the job-description assignment grid as each grid item binds.
 * Each displayed data row gets reporting type, job description, administrative and functional
 * supervisor lists from the setup and profile business-logic factories, and each list preselects
 * the entry that matches the row's data keys. The row's level dropdown is then set from its
 * RT_TYPETAG key. The footer add row gets only the reporting type and job description lists, with
 * nothing preselected. Supervisor lists are looked up by the row's RT_ID and the text of
 * lblEmp_Id, so that label must already hold the employee's id when the grid binds.
 */
using Microsoft.Practices.EnterpriseLibrary.Data;
using System;
using System.Collections;
using System.Data;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using System.Web.UI.WebControls.WebParts;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.CORESPONDENCE.BUSINESSLOGIC;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class Employee : BaseClass
    {
        #region RadGrid Events
        #region Assign Job

        /// <summary>
        /// Runs once per grid item. Data rows and the footer are handled by two separate checks,
        /// and any other item type, or an item in edit mode, passes through untouched.
        /// </summary>
        protected void RadGridAssignJd_ItemDataBound(object sender, GridItemEventArgs e)
        {
            string pass = string.Empty;
            string userName = string.Empty;
            string defPass1 = string.Empty;
            string HRPassword = string.Empty;
            string DefauldEmailPassword = string.Empty;

            // Data rows outside edit mode still hold the ddlEdit* combo boxes in their template
            // cells, so they are filled here for in-place changes.
            if (e.Item is GridDataItem && !e.Item.IsInEditMode)
            {
                #region Combobox binding with ReportingType table data(Reporting Type Dropdown)

                IBLOperations operations = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetQualification();
                IEnvelope envelope = new Envelope();
                IBLEmployee employeeBL = SetupBLFactory.GetEmployee();
                // The service result is unwrapped through GetMaster and cast to a DataSet, and
                // only its first table is read. If there are no reporting types, the dropdown gets
                // no items at all, not even the placeholder.
                DataSet dsReportingType = (DataSet)employeeBL.GetReportingType(envelope).GetMaster();
                if (dsReportingType.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem myItem = new RadComboBoxItem();
                    // The reporting type placeholder uses "-1", while the job description and
                    // supervisor placeholders use "0". Each selection loop below skips the value
                    // used by its own placeholder.
                    myItem.Value = "-1";
                    myItem.Text = "Please Select";
                    GridDataItem item = (GridDataItem)e.Item;
                    RadComboBox ddlReportingType = ((RadComboBox)item["RT_TITLE"].FindControl("ddlEditReportingType"));
                    // Wires this row's reporting type combo to
                    // ddlEditReportingType_SelectedIndexChanged, so a change there reaches that
                    // handler.
                    ddlReportingType.SelectedIndexChanged += new RadComboBoxSelectedIndexChangedEventHandler(ddlEditReportingType_SelectedIndexChanged);
                    string id = ddlReportingType.SelectedValue;
                    string rtId = ddlReportingType.SelectedValue;
                    if (ddlReportingType != null)
                    {
                        ddlReportingType.Items.Add(myItem);
                        foreach (DataRow dr in dsReportingType.Tables[0].Rows)
                        {
                            RadComboBoxItem rcbItem = new RadComboBoxItem();
                            rcbItem.Value = dr["RT_ID"].ToString();
                            rcbItem.Text = dr["RT_TITLE"].ToString();
                            ddlReportingType.Items.Add(rcbItem);
                        }

                        // dept_name holds the row's RT_ID, read from the Hashtable that
                        // DataKeyValues stores for this item's index. Unlike the JD_ID key below,
                        // it is not checked for null before ToString.
                        string dept_name = ((Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["RT_ID"].ToString();

                        foreach (RadComboBoxItem rcmbItem in ddlReportingType.Items)
                        {
                            if (rcmbItem.Value == "-1")
                                continue;

                            // Only the text before the first comma of the item value is compared,
                            // with ordinal string equality. An item "3" or "3,7" matches key "3",
                            // but "03" does not. The first match wins and the loop stops.
                            if (rcmbItem.Value.Split(new char[] { ',' })[0].Equals(dept_name))
                            {
                                rcmbItem.Selected = true;
                                break;
                            }
                        }
                    }
                }

                #endregion

                #region Combobox binding for job Description

                IBLJobDescription job = ProfileBLFactory.GetJobDescription();
                // Only job descriptions with RecordStatus.Active are offered, so a row whose JD_ID
                // is inactive finds no match and nothing is selected.
                DataSet dsJob = (DataSet)job.GetAllJDWithDepartments(RecordStatus.Active).GetMaster();
                if (dsJob.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem myItem2 = new RadComboBoxItem();
                    myItem2.Value = "0";
                    myItem2.Text = "Please Select";
                    GridDataItem item = (GridDataItem)e.Item;
                    RadComboBox ddlJD_JOB_ID = ((RadComboBox)item["JD_TITLE"].FindControl("ddlEditJD"));
                    ddlJD_JOB_ID.SelectedIndexChanged += new RadComboBoxSelectedIndexChangedEventHandler(ddlEditJD_SelectedIndexChanged);
                    if (ddlJD_JOB_ID != null)
                    {
                        ddlJD_JOB_ID.Items.Add(myItem2);
                        // Adds a computed display column to the returned table. If the table
                        // already had a JobPosition column, DataColumnCollection.Add would throw a
                        // DuplicateNameException.
                        dsJob.Tables[0].Columns.Add("JobPosition");
                        foreach (DataRow dr in dsJob.Tables[0].Rows)
                        {
                            RadComboBoxItem rcbItem = new RadComboBoxItem();
                            // The display text joins the title and department, for example
                            // "Analyst" and "Finance" give "Analyst (Finance)". A DBNull
                            // department becomes empty text, giving "Analyst ()".
                            dr["JobPosition"] = dr["JD_TITLE"] + " (" + dr["DPT_TITLE"] + ")";
                            rcbItem.Value = dr["JD_ID"].ToString();
                            rcbItem.Text = dr["JobPosition"].ToString();
                            ddlJD_JOB_ID.Items.Add(rcbItem);
                        }
                        // When the row has no JD_ID key, the selection step is skipped and no job
                        // description item is marked selected.
                        if (((Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["JD_ID"] != null)
                        {
                            string JD_ID = ((Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["JD_ID"].ToString();

                            foreach (RadComboBoxItem rcmbItem in ddlJD_JOB_ID.Items)
                            {
                                if (rcmbItem.Value == "0")
                                    continue;

                                if (rcmbItem.Value.Split(new char[] { ',' })[0].Equals(JD_ID))
                                {
                                    rcmbItem.Selected = true;
                                    break;
                                }
                            }
                        }
                    }
                }
                #endregion

                #region get admin reporting according to resonse type
                GridDataItem item1 = (GridDataItem)e.Item;
                // The row's own RT_ID drives the supervisor lookups, so rows with different
                // reporting types can offer different candidates.
                string reportingTypeId = ((Hashtable)item1.OwnerTableView.DataKeyValues[item1.ItemIndex])["RT_ID"].ToString();
                envelope.SetMaster(reportingTypeId);
                IBLEmployee employee = SetupBLFactory.GetEmployee();
                // The second argument is the employee id shown in lblEmp_Id. The result rows
                // supply EMP_ID as the value and EmpFullName as the text.
                DataSet dsEmployee = (DataSet)employee.GetEmployeeByReportingType(reportingTypeId.ToString(), lblEmp_Id.Text).GetMaster();
                // With no administrative candidates, neither supervisor dropdown gets any items,
                // not even the placeholder.
                if (dsEmployee.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem myItem = new RadComboBoxItem();
                    myItem.Value = "0";
                    myItem.Text = "Please Select";
                    GridDataItem item = (GridDataItem)e.Item;
                    RadComboBox ddlADMIN_EMP_ID = ((RadComboBox)item["ADMINEmpFullName"].FindControl("ddlEditAdminReporting"));
                    if (ddlADMIN_EMP_ID != null)
                    {
                        ddlADMIN_EMP_ID.Items.Add(myItem);
                        foreach (DataRow dr in dsEmployee.Tables[0].Rows)
                        {
                            RadComboBoxItem rcbItem = new RadComboBoxItem();
                            rcbItem.Value = dr["EMP_ID"].ToString();
                            rcbItem.Text = dr["EmpFullName"].ToString();
                            ddlADMIN_EMP_ID.Items.Add(rcbItem);
                        }
                        // ADMINEMPID is compared against the part of each item value before its
                        // first comma, using the same rule as the reporting type match.
                        string ADMINEmpID = ((Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["ADMINEMPID"].ToString();

                        foreach (RadComboBoxItem rcmbItem in ddlADMIN_EMP_ID.Items)
                        {
                            if (rcmbItem.Value == "0")
                                continue;
                            if (rcmbItem.Value.Split(new char[] { ',' })[0].Equals(ADMINEmpID))
                            {
                                rcmbItem.Selected = true;
                                break;
                            }

                        }
                    }
                    // The functional supervisor dropdown offers the type's functional supervisors,
                    // as the add row's does.
                    dsEmployee = (DataSet)employee.GetFuncEmployeeByReportingType(reportingTypeId.ToString(), lblEmp_Id.Text).GetMaster();
                    // This query runs only inside the block that found administrative candidates,
                    // so an empty administrative result leaves the functional dropdown unfilled as
                    // well.
                    if (dsEmployee.Tables[0].Rows.Count > 0)
                    {
                        RadComboBoxItem myItem1 = new RadComboBoxItem();
                        myItem1.Value = "0";
                        myItem1.Text = "Please Select";


                        // Reuses the row item cast in the administrative block, so both supervisor
                        // dropdowns come from the same grid row.
                        RadComboBox ddlFUNC_EMP_ID = ((RadComboBox)item["FUNCEmpFullName"].FindControl("ddlEditFuncReporting"));
                        if (ddlFUNC_EMP_ID != null)
                        {
                            ddlFUNC_EMP_ID.Items.Add(myItem1);
                            foreach (DataRow dr in dsEmployee.Tables[0].Rows)
                            {
                                RadComboBoxItem rcbItem = new RadComboBoxItem();
                                rcbItem.Value = dr["EMP_ID"].ToString();
                                rcbItem.Text = dr["EmpFullName"].ToString();
                                ddlFUNC_EMP_ID.Items.Add(rcbItem);
                            }
                            // The variable keeps the administrative name but holds the row's
                            // FUNCEMPID key, which decides the preselected functional supervisor.
                            string ADMINEmpID = ((Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["FUNCEMPID"].ToString();

                            foreach (RadComboBoxItem rcmbItem in ddlFUNC_EMP_ID.Items)
                            {
                                if (rcmbItem.Value == "0")
                                    continue;
                                if (rcmbItem.Value.Split(new char[] { ',' })[0].Equals(ADMINEmpID))
                                {
                                    rcmbItem.Selected = true;
                                    break;
                                }

                            }
                        }
                    }
                }
                #endregion

                #region set Levels
                GridDataItem item2 = (GridDataItem)e.Item;
                // RT_TYPETAG is the row's level key. An empty value leaves the level dropdown
                // untouched.
                string levelId = ((Hashtable)item2.OwnerTableView.DataKeyValues[item2.ItemIndex])["RT_TYPETAG"].ToString();
                if (levelId.ToString() != "")
                {
                    GridDataItem items = (GridDataItem)e.Item;
                    RadComboBox ddlLevel = ((RadComboBox)items["RT_TYPETAG"].FindControl("ddlEditLevel"));
                    // Only the values "-1", "0" and "1" are applied, and each is copied unchanged
                    // into SelectedValue. Any other non-empty tag leaves the dropdown as it was.
                    // No items are added here, so the dropdown must already contain these values.
                    if (levelId.ToString() == "-1")
                    {
                        ddlLevel.SelectedValue = "-1";
                    }
                    else if (levelId.ToString() == "0")
                    {
                        ddlLevel.SelectedValue = "0";
                    }
                    else if (levelId.ToString() == "1")
                    {
                        ddlLevel.SelectedValue = "1";
                    }
                }
                #endregion
            }
            // The footer is the add row. It is filled with choices only, and no supervisor or
            // level data is bound here.
            if (e.Item is GridFooterItem && !e.Item.IsInEditMode)
            {
                #region Combobox Binding for ReportingType table data(Reporting Type Dropdown)
                IBLEmployee employee = SetupBLFactory.GetEmployee();
                IEnvelope envelope = new Envelope();
                DataSet dsReportingType = (DataSet)employee.GetReportingType(envelope).GetMaster();
                if (dsReportingType.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem myItem = new RadComboBoxItem();
                    myItem.Value = "-1";
                    myItem.Text = "Please Select";
                    GridFooterItem item = (GridFooterItem)e.Item;
                    RadComboBox ddlReportingType = ((RadComboBox)item["RT_TITLE"].FindControl("ddlAddReportingType"));
                    // The add-row reporting type combo gets no SelectedIndexChanged handler in
                    // this method, unlike the edit-row one.
                    if (ddlReportingType != null)
                    {
                        ddlReportingType.Items.Add(myItem);
                        foreach (DataRow dr in dsReportingType.Tables[0].Rows)
                        {
                            RadComboBoxItem rcbItem = new RadComboBoxItem();
                            rcbItem.Value = dr["RT_ID"].ToString();
                            rcbItem.Text = dr["RT_TITLE"].ToString();
                            ddlReportingType.Items.Add(rcbItem);
                        }
                    }
                }
                #endregion

                #region Combobox Binding for Job Description
                //Radcombobox binding for JD
                IBLJobDescription job = ProfileBLFactory.GetJobDescription();
                DataSet dsJob = (DataSet)job.GetAllJDWithDepartments(RecordStatus.Active).GetMaster();
                if (dsJob.Tables[0].Rows.Count > 0)
                {
                    // The computed column is added before the loop so that every row can receive
                    // its "Title (Department)" text.
                    dsJob.Tables[0].Columns.Add("JobPosition");
                    RadComboBoxItem myItem2 = new RadComboBoxItem();
                    myItem2.Value = "0";
                    myItem2.Text = "Please Select";
                    GridFooterItem item = (GridFooterItem)e.Item;
                    RadComboBox ddlJD_JOB_ID = ((RadComboBox)item["JD_TITLE"].FindControl("ddlAddJD"));
                    // Wires the add-row job description combo to ddlAddJD_SelectedIndexChanged,
                    // the add-row counterpart of the edit handler.
                    ddlJD_JOB_ID.SelectedIndexChanged += new RadComboBoxSelectedIndexChangedEventHandler(ddlAddJD_SelectedIndexChanged);
                    if (ddlJD_JOB_ID != null)
                    {
                        ddlJD_JOB_ID.Items.Add(myItem2);
                        foreach (DataRow dr in dsJob.Tables[0].Rows)
                        {
                            RadComboBoxItem rcbItem = new RadComboBoxItem();
                            // The text is built the same way as in the data rows. The value is the
                            // bare JD_ID, and the placeholder "0" stays first in the list.
                            dr["JobPosition"] = dr["JD_TITLE"] + " (" + dr["DPT_TITLE"] + ")";
                            rcbItem.Value = dr["JD_ID"].ToString();
                            rcbItem.Text = dr["JobPosition"].ToString();
                            ddlJD_JOB_ID.Items.Add(rcbItem);
                        }
                    }
                }
                #endregion
            }
        }

        #endregion
        #endregion
    }
}
