/*
 * Backs a Telerik RadGrid that lists an employee's reporting-type assignments, each with an
 * administrative and a functional reporting employee, a level and a job position, and also holds
 * two helpers for a skills grid. ItemDataBound fills the combo boxes in each non-edit data row
 * from business-layer lookups and preselects them from the row's data keys. It fills the footer's
 * add combos the same way, but without preselection. ItemCommand and UpdateCommand branch on
 * IsNew: when it is false they save through the employee business object, and when it is true they
 * change only the in-memory dtAssignJd and rebind the grid. NeedDataSource keeps the grid bound to
 * dtAssignJd, and lblEmpID supplies the current employee in every handler.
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
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.ATTENDANCE.CORE;
using TORSADEX.HR.HRIS.ATTENDANCE.BUSINESSLOGIC;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.TND.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.TND.CORE;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class Contract : BaseClass
    {
        #region Event Handlers

        /// <summary>
        /// Runs once per grid item as it binds, and acts only on data rows that are not in edit
        /// mode and on the footer. Each data row triggers four lookups: reporting types, job
        /// descriptions, administrative employees and functional employees. The number of calls
        /// therefore grows with the number of rows shown.
        /// </summary>
        protected void RadGridAssignJd_ItemDataBound(object sender, GridItemEventArgs e)
        {
           
            string ReportingId=string.Empty;
            string JobDescriptionId = string.Empty;
            string ReportingTypeTag = string.Empty;
            string AdminEmpId = string.Empty;
            string FuncEmpId = string.Empty;


          

            // A data row already in edit mode skips this whole block, so its combos are not filled
            // or preselected here.
            if (e.Item is GridDataItem && !e.Item.IsInEditMode)
            {
                IBLOperations objQlificationBl = SetupBLFactory.GetQualification();
                IEnvelope objEnvelope = new Envelope();              
                IBLEmployee objEmpBl = SetupBLFactory.GetEmployee();

                // Reporting types are fetched with an empty envelope, so the list is the same for
                // every row and every employee.
                DataSet dsReportingType = (DataSet)objEmpBl.GetReportingType(objEnvelope).GetMaster();

                // If the lookup returns no rows, the reporting-type combo gets no placeholder, no
                // items and no selection.
                if (dsReportingType.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem ddlReportingTypeFirst = new RadComboBoxItem();
                    // The placeholder value here is "-1", not "0". The save handlers treat a
                    // chosen reporting type whose value is "0" as one that requires a job
                    // position, so the placeholder must not share that value.
                    ddlReportingTypeFirst.Value = "-1";
                    ddlReportingTypeFirst.Text = "Please Select";

                    GridDataItem item1 = (GridDataItem)e.Item;
                    RadComboBox ddlReportingType = (RadComboBox)item1["RT_TITLE"].FindControl("ddlEditReportingType");
                    // The selection-changed handler is attached on every bind, because event
                    // wiring on dynamically found controls is not kept across postbacks.
                    ddlReportingType.SelectedIndexChanged += new RadComboBoxSelectedIndexChangedEventHandler(ddlEditReportingType_SelectedIndexChanged);
                    // Both values are read before this method adds any items, so they reflect only
                    // what the combo held beforehand.
                    ReportingId = ddlReportingType.SelectedValue;
                    ReportingTypeTag = ddlReportingType.SelectedValue;

                    if (ddlReportingType != null)
                    {
                        ddlReportingType.Items.Add(ddlReportingTypeFirst);

                        foreach (DataRow dr in dsReportingType.Tables[0].Rows)
                        {
                            RadComboBoxItem ddlItem = new RadComboBoxItem();
                            ddlItem.Value = dr["RT_ID"].ToString();
                            ddlItem.Text = dr["RT_TITLE"].ToString();
                            ddlReportingType.Items.Add(ddlItem);

                        }


                        // The row's stored RT_ID is read from the table view's DataKeyValues at
                        // this item's index. If RT_ID is not a data key, the Hashtable returns
                        // null and ToString throws.
                        string ReportingTypeId = ((Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["RT_ID"].ToString();
                        foreach (RadComboBoxItem radComboItem in ddlReportingType.Items)
                        {
                            if (radComboItem.Value != "-1")
                            {
                                // Only the text before the first comma of each item value is
                                // compared, so a value of "7,2" matches a stored RT_ID of "7", and
                                // a plain "7" compares whole. The first match is selected and the
                                // loop stops; with no match, no item is marked selected.
                                if (radComboItem.Value.Split(',')[0].Equals(ReportingTypeId))
                                {
                                    radComboItem.Selected = true;
                                    break;
                                }
                            }
                        }
                    }

                }

                // Active job descriptions with their departments feed both this row's job combo
                // and, further down, the footer's job combo.
                IBLJobDescription objJDBl = ProfileBLFactory.GetJobDescription();
                DataSet dsJD = (DataSet)objJDBl.GetAllJDWithDepartments(RecordStatus.Active).GetMaster();

                if (dsJD.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem ddlJDFirst = new RadComboBoxItem();
                    // The job placeholder uses "0", but the save handlers detect it by
                    // SelectedIndex 0 rather than by its value.
                    ddlJDFirst.Value = "0";
                    ddlJDFirst.Text = "Please Select";

                    GridDataItem item2 = (GridDataItem)e.Item;
                    RadComboBox ddlJD = (RadComboBox)item2["JD_TITLE"].FindControl("ddlEditJD");
                    ddlJD.SelectedIndexChanged += new RadComboBoxSelectedIndexChangedEventHandler(ddlEditJD_SelectedIndexChanged);

                    if (ddlJD != null)
                    {
                        ddlJD.Items.Add(ddlJDFirst);
                        // Adds a JobPosition column to the returned table so each entry can show
                        // the job and its department together.
                        dsJD.Tables[0].Columns.Add("JobPosition");
                        foreach (DataRow dr in dsJD.Tables[0].Rows)
                        {
                            RadComboBoxItem ddlItem = new RadComboBoxItem();


                            // For example, a JD_TITLE of "Clerk" with a DPT_TITLE of "Finance"
                            // gives the text "Clerk (Finance)", while the item's value stays the
                            // JD_ID.
                            dr["JobPosition"] = dr["JD_TITLE"] + " (" + dr["DPT_TITLE"] + ")";

                            ddlItem.Value = dr["JD_ID"].ToString();
                            ddlItem.Text = dr["JobPosition"].ToString();
                            ddlJD.Items.Add(ddlItem);

                        }

                        string JdId = ((Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["JD_ID"].ToString();
                        if (((Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["JD_ID"] != null)
                        {
                            JdId = ((Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["JD_ID"].ToString();
                            // Uses the same first-match rule as the reporting type: the part of
                            // the value before the first comma is compared with the row's JD_ID.
                            foreach (RadComboBoxItem radComboItem in ddlJD.Items)
                            {
                                if (radComboItem.Value != "0")
                                {
                                    if (radComboItem.Value.Split(',')[0].Equals(JdId))
                                    {
                                        radComboItem.Selected = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }

                }

               
                GridDataItem item = (GridDataItem)e.Item;                
                // The row's RT_ID also decides which employees can be offered below for
                // administrative and functional reporting.
                string ReportingType = ((Hashtable)item.OwnerTableView.DataKeyValues[item.ItemIndex])["RT_ID"].ToString();
                objEnvelope.SetMaster(ReportingType);
                IBLEmployee objEmployeeBl = SetupBLFactory.GetEmployee();
                // The administrative list is filtered by this row's reporting type and the current
                // employee in lblEmpID; the functional list below is filtered the same way.
                DataSet ds = (DataSet)objEmployeeBl.GetEmployeeByReportingType(ReportingType.ToString(), lblEmpID.Text).GetMaster();
                if (ds.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem ddlEmployeeFirst = new RadComboBoxItem();
                    // A "0" placeholder goes first, so index 0 means that no employee has been
                    // chosen.
                    ddlEmployeeFirst.Value = "0";
                    ddlEmployeeFirst.Text = "Please Select";

                    GridDataItem item1 = (GridDataItem)e.Item;
                    RadComboBox ddlEmployee = (RadComboBox)item1["ADMINEmpFullName"].FindControl("ddlEditAdminReporting");
                    if (ddlEmployee != null)
                    {
                        ddlEmployee.Items.Add(ddlEmployeeFirst);

                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            RadComboBoxItem ddlItem = new RadComboBoxItem();
                            ddlItem.Value = dr["EMP_ID"].ToString();
                            ddlItem.Text = dr["EmpFullName"].ToString();
                            ddlEmployee.Items.Add(ddlItem);

                        }

                        // Preselects the row's stored ADMINEMPID. If that employee is not in the
                        // filtered list, no item is marked selected.
                        string EmployeeId = ((Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["ADMINEMPID"].ToString();
                       foreach (RadComboBoxItem radComboItem in ddlEmployee.Items)
                       {
                            if (radComboItem.Value != "0")
                            {
                                if (radComboItem.Value.Split(',')[0].Equals(EmployeeId))
                                {
                                    radComboItem.Selected = true;
                                    break;
                                }
                            }
                       }
                    }
                    
                }

                // Same rule as the administrative combo above, applied to the functional reporting
                // combo with the type's functional candidates and the FUNCEMPID key.
                ds = (DataSet)objEmployeeBl.GetFuncEmployeeByReportingType(ReportingType.ToString(), lblEmpID.Text).GetMaster();
                if (ds.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem ddlEmployeeFirst = new RadComboBoxItem();
                    ddlEmployeeFirst.Value = "0";
                    ddlEmployeeFirst.Text = "Please Select";

                    GridDataItem item1 = (GridDataItem)e.Item;
                    RadComboBox ddlEmployee = (RadComboBox)item1["FUNCEmpFullName"].FindControl("ddlEditFuncReporting");
                    if (ddlEmployee != null)
                    {
                        ddlEmployee.Items.Add(ddlEmployeeFirst);

                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            RadComboBoxItem ddlItem = new RadComboBoxItem();
                            ddlItem.Value = dr["EMP_ID"].ToString();
                            ddlItem.Text = dr["EmpFullName"].ToString();
                            ddlEmployee.Items.Add(ddlItem);

                        }

                        // Same preselection as the administrative combo, using the row's FUNCEMPID
                        // key.
                        string EmployeeId = ((Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["FUNCEMPID"].ToString();
                        foreach (RadComboBoxItem radComboItem in ddlEmployee.Items)
                        {
                            if (radComboItem.Value != "0")
                            {
                                if (radComboItem.Value.Split(',')[0].Equals(EmployeeId))
                                {
                                    radComboItem.Selected = true;
                                    break;
                                }
                            }

                        }
                    }

                }

                // RT_TYPETAG holds the row's level. An empty value skips the level combo entirely.
                string Level = ((Hashtable)item.OwnerTableView.DataKeyValues[item.ItemIndex])["RT_TYPETAG"].ToString();
                if (Level.ToString() != "")
                {
                    GridDataItem item2 = (GridDataItem)e.Item;
                    RadComboBox ddlLevel = (RadComboBox)item2["RT_TYPETAG"].FindControl("ddlEditLevel");
                
                    // Items are not added to ddlEditLevel here, so the values "-1", "0" and "1"
                    // must already exist in it. Any other non-empty level leaves the combo's
                    // selection unchanged.
                    if (Level.ToString() == "-1")
                    {
                        ddlLevel.SelectedValue = "-1";
                    }
                    else if (Level.ToString() == "0")
                    {
                        ddlLevel.SelectedValue = "0";
                    }
                    else if (Level.ToString() == "1")
                    {
                        ddlLevel.SelectedValue = "1";
                    }


                }


            }

            // The footer's add combos receive the same reporting-type and job lists as the data
            // rows. Nothing is preselected and no change handlers are attached.
            if (e.Item is GridFooterItem && !e.Item.IsInEditMode)
            {
                IBLEmployee objEmpBl = SetupBLFactory.GetEmployee();
                IEnvelope objEnvelope = new Envelope();
                DataSet dsReportingType = (DataSet)objEmpBl.GetReportingType(objEnvelope).GetMaster();



                if (dsReportingType.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem ddlReportingTypeFirst = new RadComboBoxItem();
                    ddlReportingTypeFirst.Value = "-1";
                    ddlReportingTypeFirst.Text = "Please Select";

                    GridFooterItem item1 = (GridFooterItem)e.Item;
                    RadComboBox ddlReportingType = (RadComboBox)item1["RT_TITLE"].FindControl("ddlAddReportingType");

                    if (ddlReportingType != null)
                    {
                        ddlReportingType.Items.Add(ddlReportingTypeFirst);

                        foreach (DataRow dr in dsReportingType.Tables[0].Rows)
                        {
                            RadComboBoxItem ddlItem = new RadComboBoxItem();
                            ddlItem.Value = dr["RT_ID"].ToString();
                            ddlItem.Text = dr["RT_TITLE"].ToString();
                            ddlReportingType.Items.Add(ddlItem);

                        }
                    }

                }

                IBLJobDescription objJDBl = ProfileBLFactory.GetJobDescription();
                DataSet dsJD = (DataSet)objJDBl.GetAllJDWithDepartments(RecordStatus.Active).GetMaster();

                if (dsJD.Tables[0].Rows.Count > 0)
                {
                    // The JobPosition column is added here before the footer combo is looked up,
                    // so the table gains it even when the combo is missing.
                    dsJD.Tables[0].Columns.Add("JobPosition");
                    RadComboBoxItem ddlJDFirst = new RadComboBoxItem();
                    ddlJDFirst.Value = "0";
                    ddlJDFirst.Text = "Please Select";

                    GridFooterItem item2 = (GridFooterItem)e.Item;
                    RadComboBox ddlJD = (RadComboBox)item2["JD_TITLE"].FindControl("ddlAddJD");

                    if (ddlJD != null)
                    {
                        ddlJD.Items.Add(ddlJDFirst);
                        
                        foreach (DataRow dr in dsJD.Tables[0].Rows)
                        {
                            RadComboBoxItem ddlItem = new RadComboBoxItem();


                            dr["JobPosition"] = dr["JD_TITLE"] + " (" + dr["DPT_TITLE"] + ")";

                            ddlItem.Value = dr["JD_ID"].ToString();
                            ddlItem.Text = dr["JobPosition"].ToString();
                            ddlJD.Items.Add(ddlItem);
                        }
                    }

                }
            }
           
        }

        /// <summary>
        /// Acts only on the "AddNew" command, and every other command passes through. When IsNew is
        /// false the new assignment is saved at once; when it is true it is only buffered in
        /// dtAssignJd.
        /// </summary>
        protected void RadGridAssignJd_ItemCommand(object source, GridCommandEventArgs e)
        {
            #region AddNew Skill

            if (!IsNew)
            {

                #region AddNew
                if (e.CommandName.Equals("AddNew"))
                {
                    try
                    {
                        IBLEmployee objBlEmployee = SetupBLFactory.GetEmployee();
                        IEnvelope objEnvelope = new Envelope();
                        AssignJdSchema objAssignJdSchema = new AssignJdSchema();

                        int intResult = 0;
                        GridFooterItem item = (GridFooterItem)e.Item;
                        RadComboBox ddlReportingType = (RadComboBox)item["RT_TITLE"].FindControl("ddlAddReportingType");
                        RadComboBox ddlAdminEmployee = (RadComboBox)item["ADMINEmpFullName"].FindControl("ddlAddAdminReporting");
                        RadComboBox ddlFuncEmployee = (RadComboBox)item["FUNCEmpFullName"].FindControl("ddlAddFuncReporting");
                        RadComboBox ddlLevel = (RadComboBox)item["RT_TYPETAG"].FindControl("ddlAddLevel");
                        RadComboBox ddlJD = (RadComboBox)item["JD_TITLE"].FindControl("ddlAddJD");

                        // A job position is required only when a reporting type past the
                        // placeholder is chosen and its value is "0". For example, a type at index
                        // 2 with value "0" while ddlAddJD is still on "Please Select" throws
                        // "Please Select Job Position", which the catch shows in lblMessage. With
                        // the placeholder chosen (index 0, value "-1") the check is skipped.
                        if (ddlReportingType.SelectedIndex > 0)
                        {
                            if (ddlReportingType.SelectedValue == "0")
                            {
                                if (ddlJD.SelectedIndex == 0)
                                    throw new Exception("Please Select Job Position");
                            }
                        }

                        objAssignJdSchema.ReportingType = ddlReportingType.SelectedValue;
                        objAssignJdSchema.EmployeeId = lblEmpID.Text;
                        // The job position saved here comes from the footer's ddlAddJD.
                        objAssignJdSchema.JDTITLE = ddlJD.SelectedValue;
                        objAssignJdSchema.AdministrativeReporting = ddlAdminEmployee.SelectedValue;
                        objAssignJdSchema.FunctionalReporting = ddlFuncEmployee.SelectedValue;
                        // Convert.ToInt32 throws FormatException on a non-numeric level value, and
                        // that exception reaches the same catch as the validation error.
                        objAssignJdSchema.ReportingTypeTag = Convert.ToInt32(ddlLevel.SelectedValue);
                        // BindAddAssignJDGrid runs with the footer item before CreateAssignJdU is
                        // called, so it runs even if the save later fails or throws.
                        BindAddAssignJDGrid(item, e);
                        objEnvelope.SetMaster(objAssignJdSchema);
                        intResult = objBlEmployee.CreateAssignJdU(objEnvelope);

                        // Only a result of 1 counts as success; any other result leaves the
                        // message label and images as they were.
                        if (intResult == 1)
                        {
                            // Uses the same rule as the up-front check: a second call writes the
                            // job and reporting links for lblEmpID only when a real job is chosen
                            // and the reporting type's value is "0".
                            if (ddlJD.SelectedIndex > 0)
                            {
                                if (ddlReportingType.SelectedValue == "0")
                                    this.InsertUpdateJDAndReporting(lblEmpID.Text, ddlJD.SelectedValue, objAssignJdSchema.FunctionalReporting, objAssignJdSchema.AdministrativeReporting);
                            }
                            imgsuccess.Visible = true;
                            imgerror.Visible = false;
                            Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Success);
                        }
                    }
                    catch (Exception ex)
                    {
                        imgsuccess.Visible = false;
                        imgerror.Visible = true;
                        // GetExceptionMessage may map the raw text to another message. When it
                        // returns null, the raw exception message is shown instead.
                        string strMsg = Utilities.GetExceptionMessage(ex.Message);
                        if (strMsg != null)
                            Utilities.SetMessage(lblMessage, strMsg, MessageType.Error);
                        else
                            Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                        // Registers a client script that calls $.hideprogress(), so the page's
                        // progress indicator is dismissed after the error.
                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }
                #endregion
               
            }
            else
            {
                #region AddNew
                // In this mode nothing is saved. The new row is appended to dtAssignJd and the
                // grid rebinds from it, so the row lasts only as long as dtAssignJd does.
                if (e.CommandName.Equals("AddNew"))
                {
                    try
                    {
                        IBLEmployee objBlEmployee = SetupBLFactory.GetEmployee();
                        IEnvelope objEnvelope = new Envelope();
                        AssignJdSchema objAssignJdSchema = new AssignJdSchema();

                        int intResult = 0;
                        GridFooterItem item = (GridFooterItem)e.Item;
                        RadComboBox ddlReportingType = (RadComboBox)item["RT_TITLE"].FindControl("ddlAddReportingType");
                        RadComboBox ddlAdminEmployee = (RadComboBox)item["ADMINEmpFullName"].FindControl("ddlAddAdminReporting");
                        RadComboBox ddlFuncEmployee = (RadComboBox)item["FUNCEmpFullName"].FindControl("ddlAddFuncReporting");
                        RadComboBox ddlLevel = (RadComboBox)item["RT_TYPETAG"].FindControl("ddlAddLevel");
                        RadComboBox ddlJD = (RadComboBox)item["JD_TITLE"].FindControl("ddlAddJD");

                        // No placeholder checks are made here, so placeholder values and "Please
                        // Select" texts can be stored. Each combo stores both its id and its
                        // display text, so the grid can show names while the ids stay in the row.
                        DataRow dr = dtAssignJd.NewRow();
                        dr["RTID"] = ddlReportingType.SelectedValue;
                        dr["SID"] = string.Empty;
                        dr["ADMINEMPID"] = ddlAdminEmployee.SelectedValue;
                        dr["FUNCEMPID"] = ddlFuncEmployee.SelectedValue;
                        dr["RT_TYPETAG"] = ddlLevel.SelectedValue;
                        dr["JD_TITLE"] = ddlJD.SelectedItem.Text; 
                        dr["ADMINEmpFullName"]=ddlAdminEmployee.SelectedItem.Text;
                        dr["FUNCEmpFullName"] = ddlFuncEmployee.SelectedItem.Text;
                        dr["JD_ID"] = ddlJD.SelectedValue;
                        dr["RT_TITLE"] = ddlReportingType.SelectedItem.Text;                        
                        dtAssignJd.Rows.Add(dr);
                        RadGridAssignJd.DataSource = dtAssignJd;
                        RadGridAssignJd.DataBind();
                    }
                    catch (Exception ex)
                    {
                        // Errors in this mode go to lblMsg, not to lblMessage as in the
                        // saved-record branch.
                        Utilities.SetMessage(lblMsg, ex.Message, MessageType.Error);
                    }
                }
                #endregion

               
            }
            #endregion
        }

        /// <summary>
        /// Saves an edited row. When IsNew is false it goes to the business layer; when it is true
        /// only the buffered row in dtAssignJd changes.
        /// </summary>
        protected void RadGridAssignJd_UpdateCommand(object source, GridCommandEventArgs e)
        {
            if (!IsNew)
            {

                #region UpdateData

                GridEditableItem item = e.Item as GridEditableItem;
                string RTID = ((Hashtable)item.OwnerTableView.DataKeyValues[item.ItemIndex])["RTID"].ToString();
                RadComboBox ddlReportingType = (RadComboBox)item["RT_TITLE"].FindControl("ddlEditReportingType");
                RadComboBox ddlAdminTitle = (RadComboBox)item["ADMINEmpFullName"].FindControl("ddlEditAdminReporting");
                RadComboBox ddlFuncTitle = (RadComboBox)item["FUNCEmpFullName"].FindControl("ddlEditFuncReporting");
                RadComboBox ddlLevel = (RadComboBox)item["RT_TYPETAG"].FindControl("ddlEditLevel");
                RadComboBox ddlJD = (RadComboBox)item["JD_TITLE"].FindControl("ddlEditJD");
                // The row's original RT_ID and EMP_ID come from its data keys, so the record is
                // located by its stored values even if the combo now shows a different reporting
                // type.
                string ID = ((Hashtable)item.OwnerTableView.DataKeyValues[item.ItemIndex])["RT_ID"].ToString();
                string EmpId = ((Hashtable)item.OwnerTableView.DataKeyValues[item.ItemIndex])["EMP_ID"].ToString(); 
                
                try
                {
                    IBLEmployee objBlEmployee = SetupBLFactory.GetEmployee();
                    IEnvelope objEnvelope = new Envelope();
                    AssignJdSchema objAssignJdSchema = new AssignJdSchema();

                    int intResult = 0;
                    
                    // Same job-position rule as in the add command: it applies only when a
                    // reporting type past the placeholder is chosen and its value is "0".
                    if (ddlReportingType.SelectedIndex > 0)
                    {
                        if (ddlReportingType.SelectedValue == "0")
                        {
                            if (ddlJD.SelectedIndex == 0)
                                throw new Exception("Please Select Job Position");
                        }
                    }

                    objAssignJdSchema.ReportingType = ddlReportingType.SelectedValue;
                    objAssignJdSchema.AdministrativeReporting = ddlAdminTitle.SelectedValue;
                    objAssignJdSchema.FunctionalReporting = ddlFuncTitle.SelectedValue;
                    objAssignJdSchema.ReportingTypeTag =Convert.ToInt32(ddlLevel.SelectedValue);
                    // The saved EmployeeId is the row's EMP_ID key, while the follow-up
                    // InsertUpdateJDAndReporting below uses lblEmpID.
                    objAssignJdSchema.EmployeeId = EmpId.ToString();
                    objAssignJdSchema.ReportingTypeId = ID.ToString();
                    objEnvelope.SetMaster(objAssignJdSchema);
                    intResult = objBlEmployee.EditAssignJdU(objEnvelope);

                    if (intResult == 1)
                    {
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        if (ddlJD.SelectedIndex > 0)
                        {
                            if (ddlReportingType.SelectedValue == "0")
                                this.InsertUpdateJDAndReporting(lblEmpID.Text, ddlJD.SelectedValue, objAssignJdSchema.FunctionalReporting, objAssignJdSchema.AdministrativeReporting);
                        }
                        // After a successful edit, DirectAssignJDGrid reloads the grid's data and
                        // the grid is rebound before BindUpdateAssignJDGrid runs with the edited
                        // item.
                        this.DirectAssignJDGrid();
                        RadGridAssignJd.DataBind();
                        BindUpdateAssignJDGrid(item, e);                        
                        Utilities.SetMessage(lblMessage, "Record Updated Successfully", MessageType.Success);
                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }

                }
                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    string strMsg = Utilities.GetExceptionMessage(ex.Message);
                    if (strMsg != null)
                        Utilities.SetMessage(lblMessage, strMsg, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
                #endregion
            }
            else
            {
                #region AddNew
                // New-record mode edits the buffered row at the item's index in dtAssignJd, so the
                // grid's row order must match the table's order.
                GridEditableItem item = e.Item as GridEditableItem;
                string RTID = ((Hashtable)item.OwnerTableView.DataKeyValues[item.ItemIndex])["RTID"].ToString();
                RadComboBox ddlReportingType = (RadComboBox)item["RT_TITLE"].FindControl("ddlEditReportingType");
                RadComboBox ddlAdminTitle = (RadComboBox)item["ADMINEmpFullName"].FindControl("ddlEditAdminReporting");
                RadComboBox ddlFuncTitle = (RadComboBox)item["FUNCEmpFullName"].FindControl("ddlEditFuncReporting");
                RadComboBox ddlLevel = (RadComboBox)item["RT_TYPETAG"].FindControl("ddlEditLevel");
                RadComboBox ddlJD = (RadComboBox)item["JD_TITLE"].FindControl("ddlEditJD");
                
                try
                {

                    DataRow dr = dtAssignJd.Rows[item.ItemIndex];
                    IBLEmployee objBlEmployee = SetupBLFactory.GetEmployee();
                    IEnvelope objEnvelope = new Envelope();
                    dr["SID"] = lblEmpID.Text;
                    // SID takes the current employee from lblEmpID, and RTID is reset to 0.
                    dr["RTID"] = 0;

                    if (ddlReportingType.SelectedIndex > 0)
                        dr["RT_ID"] = ddlReportingType.SelectedValue.Split(',')[0].ToString();
                    else throw new Exception("Please Select Skills");
                    // Each column is written as soon as its check passes, so a failure further
                    // down leaves the earlier columns already changed in dtAssignJd.
                    dr["RT_TITLE"] = ddlReportingType.SelectedItem.Text;

                    if (ddlAdminTitle.SelectedIndex > 0)
                        dr["ADMINEmpFullName"] = ddlAdminTitle.SelectedItem.Text;
                    else throw new Exception("Please Select Skill Level");

                    if (ddlFuncTitle.SelectedIndex > 0)
                        dr["FUNCEmpFullName"] = ddlFuncTitle.SelectedItem.Text;
                    else throw new Exception("Please Select Skill Level");

                    // The level's display text, not its value, is stored in RT_TYPETAG.
                    if (ddlLevel.SelectedIndex > 0)
                        dr["RT_TYPETAG"] = ddlLevel.SelectedItem.Text;
                    else throw new Exception("Please Select Skill Level");

                    // Only display texts change for the employees and the job; ADMINEMPID,
                    // FUNCEMPID and JD_ID keep the values the row already had.
                    if (ddlJD.SelectedIndex > 0)
                        dr["JD_TITLE"] = ddlJD.SelectedItem.Text; 
                    else throw new Exception("Please Select Skill Level");

                    this.RadGridAssignJd.DataSource = dtAssignJd;
                    this.RadGridAssignJd.DataBind();
                    
                    Utilities.SetMessage(lblMsg, "Record Updated Successfully", MessageType.Success);
                }
                catch (Exception ex)
                {
                    Utilities.SetMessage(lblMsg, ex.Message, MessageType.Error);
                    // Cancelling the event keeps the row in edit mode, so the user can correct the
                    // selection and submit again.
                    e.Canceled = true;
                }

                #endregion
                
            }
           
        }

        protected void RadGridAssignJd_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            // The grid raises this event whenever it needs data, for example on paging or a
            // rebind. It always shows whatever dtAssignJd holds at that moment.
            this.RadGridAssignJd.DataSource = dtAssignJd;
        }
        #endregion

        #region "Methods"

        /// <summary>
        /// This method is used to Delete Skill Grid
        /// </summary>
        /// <param name="item"></param>
        /// <param name="e"></param>
        private void BindDeleteSkillGrid(GridDataItem item, GridCommandEventArgs e)
        {
            item = (GridDataItem)e.Item;
            // Removes the row at the clicked item's index, so this assumes the item's index equals
            // its position in dtSkill. An index past the end of the table throws.
            dtSkill.Rows.RemoveAt(item.ItemIndex);
            this.gvSkills.DataSource = dtSkill;
            this.gvSkills.DataBind();
        }

        /// <summary>
        /// This method is used to Bind Skills
        /// </summary>
        private void BindSkills()
        {
            // Builds an empty six-column table and binds it, so gvSkills renders its column layout
            // with no rows and is then disabled.
            DataSet dsSkill = new DataSet();
            DataTable dtSkills = new DataTable();

            //Skill Id
            DataColumn ColSkillId = new DataColumn("SKID");
            //Qualification Id
            DataColumn ColQId = new DataColumn("SID");
            //Skill List Id
            DataColumn ColSkillListId = new DataColumn("SKL_ID");
            DataColumn ColSkillListName = new DataColumn("SKL_TITLE");
            //Skill Type Id
            DataColumn ColSkillTypeId = new DataColumn("STP_ID");
            DataColumn ColSkillTypeName = new DataColumn("STP_TITLE");

            dtSkills.Columns.Add(ColSkillId);
            dtSkills.Columns.Add(ColQId);
            dtSkills.Columns.Add(ColSkillListId);
            dtSkills.Columns.Add(ColSkillListName);
            dtSkills.Columns.Add(ColSkillTypeId);
            dtSkills.Columns.Add(ColSkillTypeName);
            dsSkill.Tables.Add(dtSkills);
            // The grid is bound to the DataSet, whose only table is dtSkills.
            this.gvSkills.DataSource = dsSkill;
            this.gvSkills.DataBind();
            this.gvSkills.Enabled = false;
        }
        #endregion
    }
}
