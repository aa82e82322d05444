/*
 * Keeps the rows of RadGridAssignJd in step with the page's dtAssignJd table, where each row pairs
 * the employee in lblEmpID with a reporting type, administrative and functional managers, a level
 * and a JD. Adding, updating and deleting while IsNew is true only edit dtAssignJd and rebind the
 * grid to it. When IsNew is false, a delete first calls RemoveEmployeeAssignJd. The footer and
 * edit-row combo handlers refill the manager lists through SetupBLFactory.GetEmployee queries,
 * keeping index 0 as a placeholder that the add and update methods reject.
 */
namespace TORSADEX.HR.HRIS.UX
{
    #region References

    //system references
    using System;
    using System.Data;
    using Telerik.Web.UI;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    //HR references
    using TORSADEX.HR.HRIS.CORE;
    using TORSADEX.HR.HRIS.SETUP.CORE;
    using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
    using TORSADEX.HR.HRIS.PROFILE.CORE;
    using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
    using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
    using TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC;
    using System.Web.UI.WebControls.WebParts;

    #endregion

    /// <summary>
    /// This class is used to explain Contract Code behind class
    /// Derived From BaseClass.
    /// </summary>
    public partial class Contract : BaseClass
    {
        /// <summary>
        /// Handles the grid's delete command in one of two ways, chosen by IsNew: a call to the
        /// employee business layer, or a direct edit of dtAssignJd with no call.
        /// </summary>
        protected void RadGridAssignJd_DeleteCommand(object source, GridCommandEventArgs e)
        {
            {
                // When IsNew is false the row is removed through RemoveEmployeeAssignJd, and the
                // grid is rebuilt only if that call returns exactly 1.
                if (!IsNew)
                {
                    GridDataItem dataItemToDelete = (GridDataItem)e.Item;
                  
                    // SID and RTID are read from the grid's data keys, so both must be among the
                    // table view's DataKeyNames, or the lookup fails before the try block is
                    // reached.
                    string sId = dataItemToDelete.OwnerTableView.DataKeyValues[dataItemToDelete.ItemIndex]["SID"].ToString();
                    string rtId = dataItemToDelete.OwnerTableView.DataKeyValues[dataItemToDelete.ItemIndex]["RTID"].ToString();

                    // Stays 0 unless RemoveEmployeeAssignJd returns a value. Any result other than
                    // 1 leaves the grid as it is and shows no message.
                    int resultInt = 0;

                    IBLEmployee employee = SetupBLFactory.GetEmployee();
                    IEnvelope envelope = new Envelope();
                    // SID becomes the schema's EmployeeId and RTID its ReportingTypeId, and the
                    // envelope carries this schema as its master item.
                    AssignJdSchema employeeDataItem = new AssignJdSchema();
                    try
                    {

                        employeeDataItem.EmployeeId = sId.ToString();
                        employeeDataItem.ReportingTypeId = rtId;

                        envelope.SetMaster(employeeDataItem);
                        resultInt = employee.RemoveEmployeeAssignJd(envelope);

                        if (resultInt == 1)
                        {

                            // The grid is first reloaded from the employee's reporting types and
                            // bound. Then BindDeleteAssinghJd drops the row at the same item index
                            // from dtAssignJd and binds again, so the grid ends up showing
                            // dtAssignJd.
                            DirectAssignJDGrid();

                            RadGridAssignJd.DataBind();


                            BindDeleteAssinghJd(dataItemToDelete, e);

                            imgsuccess.Visible = true;
                            imgerror.Visible = false;
                            Utilities.SetMessage(lblMessage, "Record Deleted Successfully", MessageType.Information);
                            // Hides the client-side progress indicator. It is registered on the
                            // success path and in the catch block, but not when the result is
                            // other than 1.
                            ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                        }
                       
                    }
                    catch (Exception ex)
                    {
                        imgsuccess.Visible = false;
                        imgerror.Visible = true;
                        // Prefers the mapped text from GetExceptionMessage and falls back to the
                        // raw exception message when the mapping gives null.
                        string systemMessageText = Utilities.GetExceptionMessage(ex.Message);
                        if (systemMessageText != null)
                            Utilities.SetMessage(lblMessage, systemMessageText, MessageType.Error);
                        else
                            Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                        ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }


                }
                else
                {
                    GridDataItem dataItemToDelete = (GridDataItem)e.Item;
                    try
                    {
                        // Removes the row whose position matches the grid item's ItemIndex, so
                        // this relies on grid items and table rows sharing the same order. If no
                        // row sits at that index, DataRowCollection.RemoveAt throws and the catch
                        // block runs.
                        dtAssignJd.Rows.RemoveAt(dataItemToDelete.ItemIndex);
                        RadGridAssignJd.DataSource = dtAssignJd;
                        RadGridAssignJd.DataBind();
                        Utilities.SetMessage(lblMsg, "Record Deleted Successfully", MessageType.Information);
                    }
                    catch (Exception ex)
                    {
                        // On failure the message goes to lblMsg, that label is added to gvSkills,
                        // and the command is cancelled so the grid keeps the row.
                        Utilities.SetMessage(lblMsg, ex.Message, MessageType.Error);
                        gvSkills.Controls.Add(lblMsg);
                        e.Canceled = true;
                    }
                }
            }

        }

        /// <summary>
        /// Sets RadGridAssignJd's DataSource to the first table returned by GetReportingTypeU for
        /// the employee in lblEmpID. It does not bind, so the caller must call DataBind afterwards.
        /// </summary>
        private void DirectAssignJDGrid()
        {
            IBLEmployee employee = SetupBLFactory.GetEmployee();
            IEnvelope env = new Envelope();
            env.SetMaster(lblEmpID.Text.ToString());
            DataSet ds = (DataSet)employee.GetReportingTypeU(env).GetMaster();
            RadGridAssignJd.DataSource = ds.Tables[0];
        }
        /// <summary>
        /// Copies the edit-row combo selections into the dtAssignJd row at the edited item's index
        /// and rebinds the grid. The editedItem argument is ignored and always replaced by e.Item.
        /// </summary>
        private void BindUpdateAssignJDGrid(GridEditableItem editedItem, GridCommandEventArgs e
            )
        {
            editedItem = e.Item as GridEditableItem;
            String rtId = editedItem.OwnerTableView.DataKeyValues[editedItem.ItemIndex]["RTID"].ToString();
            {
                // Each combo is looked up by its column's unique name plus its control ID, so
                // these names must match the edit templates, or the cast gives null and the later
                // SelectedIndex read throws.
                RadComboBox _ddlReportingType = (RadComboBox)editedItem["RT_TITLE"].FindControl("ddlEditReportingType");
                RadComboBox _ddlAdminReporting = (RadComboBox)editedItem["ADMINEmpFullName"].FindControl("ddlEditAdminReporting");
                RadComboBox _ddlFuncReporting = (RadComboBox)editedItem["FUNCEmpFullName"].FindControl("ddlEditFuncReporting");
                RadComboBox _ddlLevel = (RadComboBox)editedItem["RT_TYPETAG"].FindControl("ddlEditLevel");
                RadComboBox _ddlJD = (RadComboBox)editedItem["JD_TITLE"].FindControl("ddlEditJD");

                // The row is changed in place. If a check below throws, the columns already
                // written earlier in this method stay changed on that row.
                DataRow dr = dtAssignJd.Rows[editedItem.ItemIndex];

                IBLEmployee employeeMetaData = SetupBLFactory.GetEmployee();
                IEnvelope envMetaData = new Envelope();


                dr["SID"] = lblEmpID.Text;
                // RTID is only overwritten when the data key is non-empty, and Convert.ToInt32
                // throws a FormatException if the key is not numeric.
                if (rtId != string.Empty)
                    dr["RTID"] = System.Convert.ToInt32(rtId);
                // Index 0 is the "Please Select" placeholder, so each combo must have a later item
                // selected. Only the first comma-separated part of the reporting type value is
                // stored, so a value of "5,2" stores "5".
                if (_ddlReportingType.SelectedIndex > 0)
                    dr["RT_ID"] = _ddlReportingType.SelectedValue.Split(',')[0].ToString();
                else
                    throw new System.Exception("Please Select Skills");
                // The title is taken from the selected item's text after the check above, so it
                // always matches the value just stored in RT_ID.
                dr["RT_TITLE"] = _ddlReportingType.SelectedItem.Text;
                // The administrative, functional, level and JD combos are checked in that order,
                // and the first one still on the placeholder, or with nothing selected, ends the
                // update with an exception.
                if (_ddlAdminReporting.SelectedIndex > 0)
                    dr["ADMINEmpFullName"] = _ddlAdminReporting.SelectedItem.Text;
                else
                    throw new System.Exception("Please Select Skill Level");
                if (_ddlFuncReporting.SelectedIndex > 0)
                    dr["FUNCEmpFullName"] = _ddlFuncReporting.SelectedItem.Text;
                else
                    throw new System.Exception("Please Select Skill Level");
                if (_ddlLevel.SelectedIndex > 0)
                    dr["RT_TYPETAG"] = _ddlLevel.SelectedItem.Text;
                else
                    throw new System.Exception("Please Select Skill Level");
                if (_ddlJD.SelectedIndex > 0)
                    dr["JD_TITLE"] = _ddlJD.SelectedItem.Text;
                else
                    throw new System.Exception("Please Select Skill Level");

                RadGridAssignJd.DataSource = dtAssignJd;
                RadGridAssignJd.DataBind();

            }

        }
        /// <summary>
        /// Ignores the item argument and removes the dtAssignJd row at e.Item's index, then rebinds
        /// the grid to the table. Its caller here binds the grid first, so this call decides the
        /// final contents.
        /// </summary>
        private void BindDeleteAssinghJd(GridDataItem item, GridCommandEventArgs e)
        {
            item = (GridDataItem)e.Item;

            dtAssignJd.Rows.RemoveAt(item.ItemIndex);
            RadGridAssignJd.DataSource = dtAssignJd;
            RadGridAssignJd.DataBind();
        }
        /// <summary>
        /// Builds a new dtAssignJd row from the footer combos and appends it, then rebinds the
        /// grid.
        /// </summary>
        private void BindAddAssignJDGrid(GridFooterItem gridFooterItem, GridCommandEventArgs e)
        {
          
            gridFooterItem = (GridFooterItem)e.Item;

            RadComboBox _ddlAddReportingType = (RadComboBox)gridFooterItem["RT_TITLE"].FindControl("ddlAddReportingType");
            RadComboBox _ddlAddAdminReporting = (RadComboBox)gridFooterItem["ADMINEmpFullName"].FindControl("ddlAddAdminReporting");
            RadComboBox _ddlAddFuncReporting = (RadComboBox)gridFooterItem["FUNCEmpFullName"].FindControl("ddlAddFuncReporting");
            RadComboBox _ddlAddLevel = (RadComboBox)gridFooterItem["RT_TYPETAG"].FindControl("ddlAddLevel");
            RadComboBox _ddlAddJD = (RadComboBox)gridFooterItem["JD_TITLE"].FindControl("ddlAddJD");
           


         
                    IBLEmployee employeeMetaData = SetupBLFactory.GetEmployee();


                    // NewRow gives the table's schema but does not attach the row. It joins
                    // dtAssignJd only at Rows.Add below, so a failed check throws without changing
                    // the table. RTID is never set here.
                    DataRow dr = dtAssignJd.NewRow();

                    dr["SID"] = lblEmpID.Text;
                    // The checks run in this order: reporting type, administrative manager, level,
                    // JD, then functional manager, and the first failure throws its own message. A
                    // combo that was cleared has SelectedIndex -1 and fails the same way as the
                    // placeholder.
                    if (_ddlAddReportingType.SelectedIndex > 0)
                        dr["RT_ID"] = _ddlAddReportingType.SelectedValue.Split(',')[0].ToString();
                    else
                        throw new System.Exception("Please Select Reporting Type");
                    dr["RT_TITLE"] = _ddlAddReportingType.SelectedItem.Text;
                    if (_ddlAddAdminReporting.SelectedIndex > 0)
                        dr["ADMINEmpFullName"] = _ddlAddAdminReporting.SelectedItem.Text;
                    else
                        throw new System.Exception("Please Select ADMINEmpFullName");
                   
                    if (_ddlAddLevel.SelectedIndex > 0)
                        dr["RT_TYPETAG"] = _ddlAddLevel.SelectedItem.Text;
                    else
                        throw new System.Exception("Please Select  Level");
                    if (_ddlAddJD.SelectedIndex > 0)
                        dr["JD_TITLE"] = _ddlAddJD.SelectedItem.Text;
                    else
                        throw new System.Exception("Please Select JD");
                    if (_ddlAddFuncReporting.SelectedIndex > 0)
                        dr["FUNCEmpFullName"] = _ddlAddFuncReporting.SelectedItem.Text;
                    else
                        throw new System.Exception("Please Select FUNCEmpFullName");


                    dtAssignJd.Rows.Add(dr);

                    RadGridAssignJd.DataSource = dtAssignJd;
                    RadGridAssignJd.DataBind();

         
        
            
        }

        /// <summary>
        /// Refills the footer's administrative and functional manager combos for the newly chosen
        /// reporting type. Any exception is caught and shown in lblMessage with the error image.
        /// </summary>
        protected void ddlAddReportingType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
              

                GridFooterItem oItem;
                // The combos are found through the sender's naming container, so this handler only
                // works for the combo placed in the grid footer. Any other container gives null
                // and the lookups throw into the catch block.
                oItem = (sender as RadComboBox).NamingContainer as GridFooterItem;
                RadComboBox _ddlReportingType = (RadComboBox)oItem["RT_TITLE"].FindControl("ddlAddReportingType");
                RadComboBox _ddlAdminReporting = (RadComboBox)oItem["ADMINEmpFullName"].FindControl("ddlAddAdminReporting");
                RadComboBox _ddlFuncReporting = (RadComboBox)oItem["FUNCEmpFullName"].FindControl("ddlAddFuncReporting");
              
                ///Get Level
                IBLEmployee employee = SetupBLFactory.GetEmployee();
                IEnvelope env = new Envelope();
                EmployeeSchema employeeDataItem = new EmployeeSchema();
                AssignJdSchema empJDDataItem = new AssignJdSchema();
                env.SetMaster(_ddlReportingType.SelectedValue);
                // The reporting type lookup runs before the placeholder check, so it also runs for
                // the "0" placeholder value. If it returns no rows, Rows[0] throws and the catch
                // block shows the error.
                DataSet dataSet = (DataSet)employee.GetReportingTypebyId(env).GetMaster();

                // RT_JDTAG is read as text and converted. A null or non-numeric value throws here,
                // before either list is touched.
                int rtJDTag = System.Convert.ToInt32(dataSet.Tables[0].Rows[0]["RT_JDTAG"].ToString());



                #region Update AssignJD Data
                IBLEmployee crEmployeeAdmin = SetupBLFactory.GetEmployee();
                if (_ddlReportingType.SelectedIndex > 0)
                {
                    // The selected value must parse as an integer here, otherwise the
                    // FormatException is caught and shown. A value of 0 leaves both lists
                    // unchanged.
                    if (System.Convert.ToInt32(_ddlReportingType.SelectedValue) != 0)
                    {

                        IBLEmployee crEmployee = SetupBLFactory.GetEmployee();
                        DataSet ds = (DataSet)crEmployee.GetEmployeeByReportingType(_ddlReportingType.SelectedValue, lblEmpID.Text).GetMaster();

                        // The administrative list is replaced only when the query returns rows.
                        // With no rows it keeps its previous items.
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            _ddlAdminReporting.DataSource = ds.Tables[0];
                            _ddlAdminReporting.DataTextField = "EmpFullName";
                            _ddlAdminReporting.DataValueField = "EMP_ID";
                            _ddlAdminReporting.DataBind();
                            // The placeholder is inserted after binding and selected, so the add
                            // method rejects this combo until the user picks a real manager.
                            _ddlAdminReporting.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                            _ddlAdminReporting.SelectedIndex = 0;

                          

                           
                        }
                       
                        ///Reporting Users
                        DataSet dsReport = (DataSet)crEmployee.GetFuncEmployeeByReportingType(_ddlReportingType.SelectedValue, lblEmpID.Text).GetMaster();
                        // Unlike the administrative list, the functional list is always rebound.
                        // An empty result leaves only the placeholder.
                        _ddlFuncReporting.DataSource = dsReport.Tables[0];
                        _ddlFuncReporting.DataTextField = "EmpFullName";
                       _ddlFuncReporting.DataValueField = "EMP_ID";
                        _ddlFuncReporting.DataBind();
                        _ddlFuncReporting.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                        _ddlFuncReporting.SelectedIndex = 0;

                    }
                   

                }
                else
                {
                    // Choosing the placeholder empties both lists, placeholder included. Their
                    // SelectedIndex then becomes -1, so BindAddAssignJDGrid throws at the
                    // administrative manager check.
                    _ddlFuncReporting.Items.Clear();
                    _ddlAdminReporting.Items.Clear();
              
                }

                 
            

                #endregion




            }
            catch (System.Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }
        /// <summary>
        /// This is the edit-row counterpart of ddlAddReportingType_SelectedIndexChanged. Here the
        /// manager lists are filled from the functional and administrative queries, and both are
        /// left as they were when the administrative query returns no rows.
        /// </summary>
        protected void ddlEditReportingType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                GridDataItem oItem;
                // Here the naming container is the grid's edit item, which is cast to
                // GridEditableItem so its cells can be reached by column name.
                oItem = (sender as RadComboBox).NamingContainer as GridDataItem;
                RadComboBox _ddlReportingType = (RadComboBox)(oItem as GridEditableItem)["RT_TITLE"].FindControl("ddlEditReportingType");
                RadComboBox _ddlAdminReporting = (RadComboBox)(oItem as GridEditableItem)["ADMINEmpFullName"].FindControl("ddlEditAdminReporting");
                RadComboBox _ddlFuncReporting = (RadComboBox)(oItem as GridEditableItem)["FUNCEmpFullName"].FindControl("ddlEditFuncReporting");
              
               ///Get Level
                IBLEmployee employee = SetupBLFactory.GetEmployee();
                IEnvelope env = new Envelope();
                EmployeeSchema employeeDataItem = new EmployeeSchema();
                AssignJdSchema empJDDataItem = new AssignJdSchema();
                env.SetMaster(_ddlReportingType.SelectedValue);
                DataSet dataSet = (DataSet)employee.GetReportingTypebyId(env).GetMaster();

                // Same as in the footer handler, a missing row or a non-numeric RT_JDTAG throws
                // into the catch block before either list changes.
                int rtJDTag = System.Convert.ToInt32(dataSet.Tables[0].Rows[0]["RT_JDTAG"].ToString());

                IBLEmployee crEmployeeAdmin = SetupBLFactory.GetEmployee();
                if (_ddlReportingType.SelectedIndex > 0)
                {
                    if (System.Convert.ToInt32(_ddlReportingType.SelectedValue) != 0)
                    {
                        IBLEmployee crEmployee = SetupBLFactory.GetEmployee();
                        DataSet ds = (DataSet)crEmployee.GetEmployeeByReportingType(_ddlReportingType.SelectedValue, lblEmpID.Text).GetMaster();
                        // Both lists are refreshed only inside this branch, so the functional
                        // query is not even made when the administrative query is empty.
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            _ddlFuncReporting.DataSource = ((DataSet)crEmployee.GetFuncEmployeeByReportingType(_ddlReportingType.SelectedValue, lblEmpID.Text).GetMaster()).Tables[0];
                            _ddlFuncReporting.DataTextField = "EmpFullName";
                            _ddlFuncReporting.DataValueField = "EMP_ID";
                            _ddlFuncReporting.DataBind();
                            _ddlFuncReporting.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                            _ddlFuncReporting.SelectedIndex = 0;

                            // Each rebuilt list again starts with the "0" placeholder selected,
                            // which BindUpdateAssignJDGrid rejects.
                            _ddlAdminReporting.DataSource = ds.Tables[0];
                            _ddlAdminReporting.DataTextField = "EmpFullName";
                            _ddlAdminReporting.DataValueField = "EMP_ID";
                            _ddlAdminReporting.DataBind();
                            _ddlAdminReporting.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                            _ddlAdminReporting.SelectedIndex = 0;

                          

                          

                        }
                       

                    }

                }
                else
                {
                    // Emptying both combos makes a later update throw at its administrative
                    // manager check.
                    _ddlFuncReporting.Items.Clear();
                    _ddlAdminReporting.Items.Clear();
                }


            }
            catch (System.Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }
        /// <summary>
        /// Refills the footer's manager combos from the chosen JD, picking the query set by the
        /// reporting type's RT_JDTAG. This handler has no try block, so any exception here goes up
        /// to the caller.
        /// </summary>
        protected void ddlAddJD_SelectedIndexChanged(object sender, EventArgs e)
        {

            GridFooterItem oItem;
            oItem = (sender as RadComboBox).NamingContainer as GridFooterItem;
            RadComboBox _ddlAddJD = (RadComboBox)oItem["JD_TITLE"].FindControl("ddlAddJD");
            RadComboBox _ddlReportingType = (RadComboBox)oItem["RT_TITLE"].FindControl("ddlAddReportingType");
            RadComboBox _ddlAdminReporting = (RadComboBox)oItem["ADMINEmpFullName"].FindControl("ddlAddAdminReporting");
            RadComboBox _ddlFuncReporting = (RadComboBox)oItem["FUNCEmpFullName"].FindControl("ddlAddFuncReporting");

            IBLEmployee employee = SetupBLFactory.GetEmployee();
            IEnvelope empEnv = new Envelope();
            IEnvelope env = new Envelope();
            EmployeeSchema employeeDataItem = new EmployeeSchema();
            AssignJdSchema empJDDataItem = new AssignJdSchema();
            // Nothing happens unless a real reporting type is chosen. Here the "0" check is a
            // plain string compare, not a conversion.
            if (_ddlReportingType.SelectedIndex > 0)
            {
                if (_ddlReportingType.SelectedValue != "0")
                {
                    ///Get Level
                    
                    empEnv.SetMaster(_ddlReportingType.SelectedValue);
                    DataSet dataSet = (DataSet)employee.GetReportingTypebyId(empEnv).GetMaster();

                    // The tag picks the queries below: 2 uses the ...ToEmp methods and 1 uses the
                    // ...ToEmployee methods. Any other value clears both lists.
                    int rtJDTag = System.Convert.ToInt32(dataSet.Tables[0].Rows[0]["RT_JDTAG"].ToString());
                    


                    //Print out admin and functional 
                    if (_ddlAddJD.SelectedIndex > 0)
                    {
                        env.SetMaster(_ddlAddJD.SelectedValue);
                        // Comparing the text "2" is the same as rtJDTag == 2. For example, tag 2
                        // with JD value "14" loads the administrative list from
                        // GetAdministrativeToEmp keyed by "14".
                        if (rtJDTag.ToString() == "2")
                        {
                            DataSet ds = (DataSet)employee.GetAdministrativeToEmp(env).GetMaster();

                            // A null data set leaves the list untouched.
                            if (ds != null)
                            {
                                if (ds.Tables[0].Rows.Count > 0)
                                {
                                    _ddlAdminReporting.DataSource = ds.Tables[0];
                                    _ddlAdminReporting.DataTextField = "EmpFullName";
                                    _ddlAdminReporting.DataValueField = "EMP_ID";
                                    _ddlAdminReporting.DataBind();
                                    _ddlAdminReporting.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                                    _ddlAdminReporting.SelectedIndex = 0;
                                }
                                else
                                {
                                    // An empty result does not clear the list. A blank item valued
                                    // "0" is put in front of the existing items and selected, and
                                    // since it sits at index 0 the add method still rejects it.
                                    _ddlAdminReporting.Items.Insert(0, new RadComboBoxItem("", "0"));
                                    _ddlAdminReporting.SelectedIndex = 0;
                                }
                            }
                        }
                        else if (rtJDTag == 1)
                        {
                            // Tag 1 uses the same binding steps, but the list comes from
                            // GetAdministrativeToEmployee.
                            DataSet ds = (DataSet)employee.GetAdministrativeToEmployee(env).GetMaster();
                            if (ds != null)
                            {
                                if (ds.Tables[0].Rows.Count > 0)
                                {
                                    _ddlAdminReporting.DataSource = ds.Tables[0];
                                    _ddlAdminReporting.DataTextField = "EmpFullName";
                                    _ddlAdminReporting.DataValueField = "EMP_ID";
                                    _ddlAdminReporting.DataBind();
                                    _ddlAdminReporting.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                                    _ddlAdminReporting.SelectedIndex = 0;
                                }
                                else
                                {
                                    _ddlAdminReporting.Items.Insert(0, new RadComboBoxItem("", "0"));
                                    _ddlAdminReporting.SelectedIndex = 0;
                                }
                            }
                        }
                        else
                            _ddlAdminReporting.Items.Clear();

                        // Sets the same JD value again on the shared envelope before the
                        // functional queries.
                        env.SetMaster(_ddlAddJD.SelectedValue);
                        if (rtJDTag.ToString().ToString() == "2")
                        {
                            // This mirrors the administrative branch for the functional list: the
                            // rows are bound under a placeholder, an empty result gets a blank
                            // first item, and null changes nothing.
                            DataSet ds = (DataSet)employee.GetFunctionalToEmp(env).GetMaster();
                            if (ds != null)
                            {
                                if (ds.Tables[0].Rows.Count > 0)
                                {
                                    _ddlFuncReporting.DataSource = ds.Tables[0];
                                    _ddlFuncReporting.DataTextField = "EmpFullName";
                                    _ddlFuncReporting.DataValueField = "EMP_ID";
                                    _ddlFuncReporting.DataBind();
                                    _ddlFuncReporting.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                                    _ddlFuncReporting.SelectedIndex = 0;
                                }
                                else
                                {
                                    _ddlFuncReporting.Items.Insert(0, new RadComboBoxItem("", "0"));
                                    _ddlFuncReporting.SelectedIndex = 0;
                                }
                            }

                        }
                        else if (rtJDTag == 1)
                        {
                            // Tag 1 loads the functional list from GetFunctionalToEmployee with
                            // the same JD value.
                            DataSet ds = (DataSet)employee.GetFunctionalToEmployee(env).GetMaster();

                            if (ds != null)
                            {
                                if (ds.Tables[0].Rows.Count > 0)
                                {
                                    _ddlFuncReporting.DataSource = ds.Tables[0];
                                    _ddlFuncReporting.DataTextField = "EmpFullName";
                                    _ddlFuncReporting.DataValueField = "EMP_ID";
                                    _ddlFuncReporting.DataBind();
                                    _ddlFuncReporting.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                                    _ddlFuncReporting.SelectedIndex = 0;
                                }
                                else
                                {
                                    _ddlFuncReporting.Items.Insert(0, new RadComboBoxItem("", "0"));
                                    _ddlFuncReporting.SelectedIndex = 0;
                                }
                            }

                        }
                        else
                        {
                            // For any tag other than 1 or 2 the functional list ends up empty, so
                            // the add method throws at its functional manager check.
                            _ddlFuncReporting.Items.Clear();
                        }
                    }
                }
            }

        }

    
    }
}
