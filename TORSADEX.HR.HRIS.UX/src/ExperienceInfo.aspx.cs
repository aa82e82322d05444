/*
 * Shows and maintains one employee's passport records in a Telerik RadGrid, with inline editing in
 * each row and an add row in the grid footer. On the first request the page checks view
 * permission, sets up the master page, and decides whose records to show. It writes that employee
 * ID into lblEmp_Id, which every later postback reads, and it disables the grid when another
 * employee is selected. ItemDataBound fills the city and country combo boxes in each row and in
 * the footer, then copies stored values into the edit controls. ItemCommand switches a row between
 * labels and editors, or sends updates, deletes and inserts to the employee business object, then
 * reloads the grid and adds a message label to it.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
namespace TORSADEX.HR.HRIS.UX
{
    /// <summary>
    /// Code-behind page class. Its grid handlers and private helpers share the employee ID held in
    /// lblEmp_Id and the single message label lblMsg.
    /// </summary>
    public class ExperienceInfo : BaseClass
    {
        /// <summary>
        /// Set only on the first request. Postbacks rely on the label's view state to keep the
        /// employee ID, which NeedDataSource, update and insert all read.
        /// </summary>
        protected Label lblEmp_Id;
        protected Label lblEmpCode;
        /// <summary>
        /// Passport grid. It is bound through its DataSource property and handled by the three
        /// RadGridPass_ event methods below.
        /// </summary>
        protected RadGrid RadGridPass;

        private String root = VirtualPathUtility.ToAbsolute("~");
        /// <summary>
        /// Created anew for each page instance, filled by Utilities.SetMessage, and added to the
        /// grid's control collection so the outcome message renders inside the grid.
        /// </summary>
        Label lblMsg = new Label();
      
        /// <summary>
        /// On postbacks this returns at once, so the permission check, master page setup and
        /// employee choice run only on the first request.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Page.IsPostBack) return;
            // Passes the sys query value, a fixed page identifier and the whole query string to
            // the permission check. What happens when access is refused is decided inside
            // UXUtilities.
            UXUtilities.CanView(Request.QueryString["sys"], "084A069C-6A1A-47BB-BBF9-77D5249BDD10", Request.QueryString.ToString());
            OnLoad();
            // Chooses the employee. With EmployeeID "E1" and SelectedEmployee "E1", E1 is shown
            // and can be edited. With SelectedEmployee "E2", E2 is shown and the grid is disabled.
            // With SelectedEmployee empty, E1 is shown and can be edited.
            if (CommonMethods.UserContext.EmployeeID == CommonMethods.UserContext.SelectedEmployee)                            
                lblEmp_Id.Text = CommonMethods.UserContext.EmployeeID;
            else if (!string.IsNullOrEmpty(CommonMethods.UserContext.SelectedEmployee))
            {
                lblEmp_Id.Text = CommonMethods.UserContext.SelectedEmployee;
                ReadOnlyMode();
            }
            else
                lblEmp_Id.Text = CommonMethods.UserContext.EmployeeID;

            // Only assigns the grid's DataSource; nothing here calls DataBind.
            EmployeePassPort(lblEmp_Id.Text);
        }
        

        /// <summary>
        /// RadGrid raises this whenever it needs data again. The employee ID comes from the label
        /// text that was kept from the first request.
        /// </summary>
        protected void RadGridPass_NeedDataSource(object source, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
        {
            EmployeePassPort(lblEmp_Id.Text);
        }
        /// <summary>
        /// Runs once for each grid item. Every data row not in edit mode, and the footer, makes its
        /// own city and country queries, so a grid with 10 rows makes 22 lookups in one bind.
        /// </summary>
        protected void RadGridPass_ItemDataBound(object sender, Telerik.Web.UI.GridItemEventArgs e)
        {
            #region InItemDataBound

            if (e.Item is GridDataItem)
            {
                // The inline editors sit in the item templates and stay hidden until EditPass
                // shows them. They are therefore filled and preselected while the row is in normal
                // display mode.
                if (!e.Item.IsInEditMode)
                {
                    #region Get City

                    IBLOperations objBLOperationsCity = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetCity();
                    DataSet dsCity = (DataSet)objBLOperationsCity.GetAll(RecordStatus.Active).GetMaster();

                    // If the city table has no rows, the combo gets no items at all, not even the
                    // placeholder.
                    if (dsCity.Tables[0].Rows.Count > 0)
                    {
                        // The placeholder has value "0" and sits at index 0. The update and add
                        // code only keeps a selection when SelectedIndex > 0.
                        RadComboBoxItem pleaseSelectItem = new RadComboBoxItem();
                        pleaseSelectItem.Value = "0";
                        pleaseSelectItem.Text = "Please Select";

                        GridDataItem item = (GridDataItem)e.Item;
                        RadComboBox rdobank = (RadComboBox)item["EPT_ISSUEPLACE"].FindControl("ddlEditPassIssuePlace");
                        // Skips filling when the template has no control with this ID.
                        if (rdobank != null)
                        {
                            rdobank.Items.Add(pleaseSelectItem);

                            foreach (DataRow dRow in dsCity.Tables[0].Rows)
                            {
                                RadComboBoxItem OItem = new RadComboBoxItem();
                                OItem.Value = dRow["CTY_ID"].ToString();
                                OItem.Text = dRow["CTY_TITLE"].ToString();
                                rdobank.Items.Add(OItem);
                            }

                            // Reads the stored issue place from the row's data keys, so
                            // EPT_ISSUEPLACE must be listed among the grid's DataKeyNames or this
                            // indexer fails.
                            string str = (e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["EPT_ISSUEPLACE"].ToString();
                            foreach (RadComboBoxItem Item in rdobank.Items)
                            {
                                if (Item.Value == "0")
                                {
                                    continue;
                                }

                                // Compares the text before the first comma of each item value with
                                // the stored key. A value of "12" splits to ["12"] and matches a
                                // stored "12". Only the first match is selected.
                                if (Item.Value.Split(',')[0].Equals(str))
                                {
                                    Item.Selected = true;
                                    break;
                                }
                            }
                        }
                    }

                    #endregion

                    #region Get Country
                    // Reuses the same variables for the country list. Items are keyed on CON_ID
                    // and shown with CON_TITLE.
                    objBLOperationsCity = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetCountry();
                    dsCity = (DataSet)objBLOperationsCity.GetAll(RecordStatus.Active).GetMaster();

                    if (dsCity.Tables[0].Rows.Count > 0)
                    {
                        RadComboBoxItem pleaseSelectItem = new RadComboBoxItem();
                        pleaseSelectItem.Value = "0";
                        pleaseSelectItem.Text = "Please Select";

                        GridDataItem item = (GridDataItem)e.Item;
                        RadComboBox rdobank = (RadComboBox)item["CON_TITLE"].FindControl("ddlEditPassCountry");
                        if (rdobank != null)
                        {
                            rdobank.Items.Add(pleaseSelectItem);

                            foreach (DataRow dRow in dsCity.Tables[0].Rows)
                            {
                                RadComboBoxItem OItem = new RadComboBoxItem();
                                OItem.Value = dRow["CON_ID"].ToString();
                                OItem.Text = dRow["CON_TITLE"].ToString();
                                rdobank.Items.Add(OItem);
                            }
                            // Preselects the country by the row's CON_ID data key, which must also
                            // be among the DataKeyNames.
                            string str = (e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["CON_ID"].ToString();
                            foreach (RadComboBoxItem Item in rdobank.Items)
                            {
                                if (Item.Value == "0")
                                {
                                    continue;
                                }

                                if (Item.Value.Split(',')[0].Equals(str))
                                {
                                    Item.Selected = true;
                                    break;
                                }
                            }
                        }
                    }
                    #endregion

                    #region Pass Issue Date
                    GridDataItem dataItem = (GridDataItem)e.Item ;
                    // A label in the template holds the stored issue date as text.
                    // Convert.ToDateTime parses it using the current culture, and an empty label
                    // leaves the picker unset.
                    Label lblD = (Label)dataItem["EPT_ISSUEDATE"].FindControl("hPassIssueDate");
                    RadDatePicker rdpDateIssueDate = (RadDatePicker)dataItem["EPT_ISSUEDATE"].FindControl("txtPassIssueDateEdit");
                    if (lblD.Text != string.Empty)
                        rdpDateIssueDate.SelectedDate = Convert.ToDateTime(lblD.Text);
                    #endregion
                    #region Pass Expiry Date
                    dataItem = (GridDataItem)e.Item;
                    // Same as the issue date, but for the expiry date picker.
                    Label lblE = (Label)dataItem["EPT_EXPIRYDATE"].FindControl("hPassExpiryDate");
                    RadDatePicker rdpDateExpiryDate = (RadDatePicker)dataItem["EPT_EXPIRYDATE"].FindControl("txtPassExpiryDateEdit");
                    if ((lblE.Text != string.Empty) && (lblE.Text != null))
                        rdpDateExpiryDate.SelectedDate = Convert.ToDateTime(lblE.Text);
                    #endregion
                }                
            }
            // The footer holds the add controls. They get the same city and country lists, with no
            // preselection.
            if (e.Item is GridFooterItem && !e.Item.IsInEditMode)
            {
                // Get City 
                #region City

                IBLOperations objBLOperationsCity = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetCity();
                DataSet dsCity = (DataSet)objBLOperationsCity.GetAll(RecordStatus.Active).GetMaster();

                if (dsCity.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem pleaseSelectItem = new RadComboBoxItem();
                    pleaseSelectItem.Value = "0";
                    pleaseSelectItem.Text = "Please Select";

                    GridFooterItem item = (GridFooterItem)e.Item;
                    RadComboBox rdobank = (RadComboBox)item["EPT_ISSUEPLACE"].FindControl("ddlAddPassIssuePlace");
                    if (rdobank != null)
                    {
                        rdobank.Items.Add(pleaseSelectItem);

                        foreach (DataRow dRow in dsCity.Tables[0].Rows)
                        {
                            RadComboBoxItem OItem = new RadComboBoxItem();
                            OItem.Value = dRow["CTY_ID"].ToString();
                            OItem.Text = dRow["CTY_TITLE"].ToString();
                            rdobank.Items.Add(OItem);
                        }
                    }
                }


                objBLOperationsCity = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetCountry();
                dsCity = (DataSet)objBLOperationsCity.GetAll(RecordStatus.Active).GetMaster();

                if (dsCity.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem pleaseSelectItem = new RadComboBoxItem();
                    pleaseSelectItem.Value = "0";
                    pleaseSelectItem.Text = "Please Select";

                    GridFooterItem item = (GridFooterItem)e.Item;
                    RadComboBox rdobank = (RadComboBox)item["CON_TITLE"].FindControl("ddlAddPassCountry");
                    if (rdobank != null)
                    {
                        rdobank.Items.Add(pleaseSelectItem);

                        foreach (DataRow dRow in dsCity.Tables[0].Rows)
                        {
                            RadComboBoxItem OItem = new RadComboBoxItem();
                            OItem.Value = dRow["CON_ID"].ToString();
                            OItem.Text = dRow["CON_TITLE"].ToString();
                            rdobank.Items.Add(OItem);
                        }
                    }
                }
                #endregion
                
            }
            #endregion
        }

        /// <summary>
        /// Command names come from the buttons in the templates. EditPass is tested by its own if
        /// statement, and the checks from CancelPass onward form one if/else-if chain.
        /// </summary>
        protected void RadGridPass_ItemCommand(object source, Telerik.Web.UI.GridCommandEventArgs e)
        {
            if (e.CommandName.Equals("EditPass"))
            {
                // Edit never puts the row into RadGrid edit mode. It only hides the labels and the
                // Edit/Delete buttons and shows the editors that ItemDataBound already filled, so
                // no rebind is needed.
                GridDataItem item = (GridDataItem)e.Item;
                ImageButton upd = (ImageButton)item["Action"].FindControl("lnkUpdatePass");
                ImageButton can = (ImageButton)item["Action"].FindControl("lnkCancelPass");
                ImageButton edt = (ImageButton)item["Action"].FindControl("lnkEditPass");
                ImageButton del = (ImageButton)item["Action"].FindControl("lnkDeletePass");

                //Label
                Label lblSeqNumber = (Label)item["EPT_SEQUENCENO"].FindControl("lblPassSeqNo");
                Label lblCGroup = (Label)item["EPT_NUMBER"].FindControl("lblPassNumber");
                Label lblCARD_NO = (Label)item["EPT_ISSUEDATE"].FindControl("lblPassIssueDate");
                Label lblCARD_SECTION = (Label)item["EPT_EXPIRYDATE"].FindControl("lblPassExpiryDate");
                Label lblRE_COMMENTS = (Label)item["EPT_ISSUEPLACE"].FindControl("lblPassIssuePlace");
                Label lblAuthorityIssued = (Label)item["CON_TITLE"].FindControl("lblPassCountry");
                //TextBoxes
                RadTextBox txtCGroup = (RadTextBox)item["EPT_NUMBER"].FindControl("txtEditPassNumber");
                RadDatePicker rdpDateIssueDate = (RadDatePicker)item["EPT_ISSUEDATE"].FindControl("txtPassIssueDateEdit");
                RadDatePicker rdpDateExpiryDate = (RadDatePicker)item["EPT_EXPIRYDATE"].FindControl("txtPassExpiryDateEdit");
                RadComboBox rdoOperator = (RadComboBox)item["EPT_ISSUEPLACE"].FindControl("ddlEditPassIssuePlace");
                RadComboBox rdoEditCrossBorders = (RadComboBox)item["CON_TITLE"].FindControl("ddlEditPassCountry");

                edt.Visible = false;
                del.Visible = false;
                lblCGroup.Visible = false;
                lblCARD_NO.Visible = false;
                lblCARD_SECTION.Visible = false;
                lblRE_COMMENTS.Visible = false;
                lblAuthorityIssued.Visible = false;
                upd.Visible = true;
                can.Visible = true;
                txtCGroup.Visible = true;
                rdpDateIssueDate.Visible = true;
                rdpDateExpiryDate.Visible = true;
                rdoOperator.Visible = true;
                rdoEditCrossBorders.Visible = true;
                // Runs the client-side $.hideprogress() to close the progress indicator. Every
                // branch registers it under the same key.
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
            // Cancel is the exact reverse of the EditPass visibility switch, putting the labels
            // and Edit/Delete back.
            if (e.CommandName.Equals("CancelPass"))
            {
                GridDataItem item = (GridDataItem)e.Item;
                ImageButton upd = (ImageButton)item["Action"].FindControl("lnkUpdatePass");
                ImageButton can = (ImageButton)item["Action"].FindControl("lnkCancelPass");
                ImageButton edt = (ImageButton)item["Action"].FindControl("lnkEditPass");
                ImageButton del = (ImageButton)item["Action"].FindControl("lnkDeletePass");

                //Label
                Label lblSeqNumber = (Label)item["EPT_SEQUENCENO"].FindControl("lblPassSeqNo");
                Label lblCGroup = (Label)item["EPT_NUMBER"].FindControl("lblPassNumber");
                Label lblCARD_NO = (Label)item["EPT_ISSUEDATE"].FindControl("lblPassIssueDate");
                Label lblCARD_SECTION = (Label)item["EPT_EXPIRYDATE"].FindControl("lblPassExpiryDate");
                Label lblRE_COMMENTS = (Label)item["EPT_ISSUEPLACE"].FindControl("lblPassIssuePlace");
                Label lblAuthorityIssued = (Label)item["CON_TITLE"].FindControl("lblPassCountry");
                //TextBoxes
                RadTextBox txtCGroup = (RadTextBox)item["EPT_NUMBER"].FindControl("txtEditPassNumber");
                RadDatePicker rdpDateIssueDate = (RadDatePicker)item["EPT_ISSUEDATE"].FindControl("txtPassIssueDateEdit");
                RadDatePicker rdpDateExpiryDate = (RadDatePicker)item["EPT_EXPIRYDATE"].FindControl("txtPassExpiryDateEdit");
                RadComboBox rdoOperator = (RadComboBox)item["EPT_ISSUEPLACE"].FindControl("ddlEditPassIssuePlace");
                RadComboBox rdoEditCrossBorders = (RadComboBox)item["CON_TITLE"].FindControl("ddlEditPassCountry");

                edt.Visible = true;
                del.Visible = true;
                lblCGroup.Visible = true;
                lblCARD_NO.Visible = true;
                lblCARD_SECTION.Visible = true;
                lblRE_COMMENTS.Visible = true;
                lblAuthorityIssued.Visible = true;
                upd.Visible = false;
                can.Visible = false;
                txtCGroup.Visible = false;
                rdpDateIssueDate.Visible = false;
                rdpDateExpiryDate.Visible = false;
                rdoOperator.Visible = false;
                rdoEditCrossBorders.Visible = false;
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
            else if (e.CommandName.Equals("UpdatePass"))
            {
                #region Passport Information

                #region DataBind

                // Update reads the sequence number from the row's label and every new value from
                // the row's inline editors.
                GridDataItem item = (GridDataItem)e.Item;
                Label lblSeqNumber = (Label)item["EPT_SEQUENCENO"].FindControl("lblPassSeqNo");
                Label lblCGroup = (Label)item["EPT_NUMBER"].FindControl("lblPassNumber");
                Label lblCARD_NO = (Label)item["EPT_ISSUEDATE"].FindControl("lblPassIssueDate");
                Label lblCARD_SECTION = (Label)item["EPT_EXPIRYDATE"].FindControl("lblPassExpiryDate");
                Label lblRE_COMMENTS = (Label)item["EPT_ISSUEPLACE"].FindControl("lblPassIssuePlace");
                Label lblAuthorityIssued = (Label)item["CON_TITLE"].FindControl("lblPassCountry");
                //TextBoxes
                RadTextBox txtCGroup = (RadTextBox)item["EPT_NUMBER"].FindControl("txtEditPassNumber");
                RadDatePicker rdpDateIssueDate = (RadDatePicker)item["EPT_ISSUEDATE"].FindControl("txtPassIssueDateEdit");
                RadDatePicker rdpDateExpiryDate = (RadDatePicker)item["EPT_EXPIRYDATE"].FindControl("txtPassExpiryDateEdit");
                RadComboBox rdoOperator = (RadComboBox)item["EPT_ISSUEPLACE"].FindControl("ddlEditPassIssuePlace");
                RadComboBox rdoEditCrossBorders = (RadComboBox)item["CON_TITLE"].FindControl("ddlEditPassCountry");
                #endregion

                try
                {
                    IBLEmployee objEmp = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetEmployee();
                    IEnvelope objEnvelope = new Envelope();
                    EmployeePassportSchema objEmpSchema = new EmployeePassportSchema();
                    int iSuccess = 0;

                    objEmpSchema.EmployeeID = lblEmp_Id.Text;
                    // Convert.ToInt32 throws on an empty or non-numeric label. The catch below
                    // then shows the exception message in the grid.
                    objEmpSchema.SequenceNumber = Convert.ToInt32(lblSeqNumber.Text);
                    objEmpSchema.PassportNumber = txtCGroup.Text;
                    // A date picker left empty does not set the schema's date property.
                    if (rdpDateIssueDate.SelectedDate.HasValue)
                        objEmpSchema.IssueDate = Convert.ToDateTime(rdpDateIssueDate.SelectedDate);
                    if (rdpDateExpiryDate.SelectedDate.HasValue)
                        objEmpSchema.ExpiryDate = Convert.ToDateTime(rdpDateExpiryDate.SelectedDate);
                    // Index 0 is the "Please Select" placeholder, so choosing it leaves the issue
                    // place or country unset.
                    if (rdoOperator.SelectedIndex > 0)
                        objEmpSchema.IssuePlace = rdoOperator.SelectedValue;
                    if (rdoEditCrossBorders.SelectedIndex > 0)
                        objEmpSchema.Country = rdoEditCrossBorders.SelectedValue;

                    objEnvelope.SetMaster(objEmpSchema);
                    // Only a return value of 1 counts as success. Any other value leaves the row
                    // as it is, with no message and no reload.
                    iSuccess = objEmp.EditPassport(objEnvelope);

                    if (iSuccess == 1)
                    {
                        // Reloads the data and calls DataBind, which re-renders every row in
                        // display mode with the saved values.
                        EmployeePassPort(lblEmp_Id.Text);
                        RadGridPass.DataBind();
                        Utilities.SetMessage(lblMsg, "Record Updated Successfully", MessageType.Success);
                        RadGridPass.Controls.Add(lblMsg);

                        // Close tooltip bar
                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }
                catch (Exception err)
                {
                    Utilities.SetMessage(lblMsg, err.Message, MessageType.Error);
                    RadGridPass.Controls.Add(lblMsg);
                    // Marks the grid command as cancelled after the error message is added.
                    e.Canceled = true;

                    // Close tooltip bar
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
                #endregion 
            }
            else if (e.CommandName.Equals("DeletePass"))
            {
                #region Rermove Passport Information
                GridDataItem item1 = (GridDataItem)e.Item;
                // Delete takes both the employee ID and the sequence number from the row's data
                // keys, not from lblEmp_Id. EMP_ID and EPT_SEQUENCENO must therefore be among the
                // DataKeyNames.
                string strEmpid = (item1.OwnerTableView.DataKeyValues[item1.ItemIndex])["EMP_ID"].ToString();
                string strSeqNumber = (item1.OwnerTableView.DataKeyValues[item1.ItemIndex])["EPT_SEQUENCENO"].ToString();

                IBLEmployee objEmp = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetEmployee();
                IEnvelope objEnvelope = new Envelope();
                EmployeePassportSchema objEmpSchema = new EmployeePassportSchema();

                try
                {
                    objEmpSchema.EmployeeID = strEmpid;
                    // An empty sequence key leaves SequenceNumber at the schema's default rather
                    // than failing in Convert.ToInt32.
                    if (strSeqNumber != string.Empty)
                        objEmpSchema.SequenceNumber = Convert.ToInt32(strSeqNumber);
                    objEnvelope.SetMaster(objEmpSchema);
                    // As with update, the grid is reloaded and a message shown only when the
                    // result is 1.
                    int iSuccess = objEmp.RemovePass(objEnvelope);
                    if (iSuccess == 1)
                    {
                        EmployeePassPort(lblEmp_Id.Text);
                        RadGridPass.DataBind();
                        Utilities.SetMessage(lblMsg, "Record Deleted Successfully", MessageType.Success);
                        RadGridPass.Controls.Add(lblMsg);
                        // Close tooltip bar
                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }
                catch (Exception err)
                {
                    Utilities.SetMessage(lblMsg, err.Message, MessageType.Error);
                    RadGridPass.Controls.Add(lblMsg);
                    e.Canceled = true;
                }
                #endregion
            }
            else if (e.CommandName.Equals("AddNew"))
            {
                #region Add New Passport Information
                #region GetChanges

                try
                {
                    IBLEmployee objEmp = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetEmployee();
                    IEnvelope objEnvelope = new Envelope();
                    EmployeePassportSchema objEmpSchema = new EmployeePassportSchema();
                    int iSuccess = 0;

                    // AddNew is raised from the footer, so e.Item is cast to GridFooterItem. The
                    // add controls there have different IDs from the row editors.
                    GridFooterItem footeritem = (GridFooterItem)e.Item;
                    //TextBoxes
                    RadTextBox txtCGroup = (RadTextBox)footeritem["EPT_NUMBER"].FindControl("txtAddPassNumber");
                    RadComboBox rdoOperator = (RadComboBox)footeritem["EPT_ISSUEPLACE"].FindControl("ddlAddPassIssuePlace");
                    RadComboBox rdoEditCrossBorders = (RadComboBox)footeritem["CON_TITLE"].FindControl("ddlAddPassCountry");
                    RadDatePicker rdpDateIssueDate = (RadDatePicker)footeritem["EPT_ISSUEDATE"].FindControl("txtPassIssueDateAdd");
                    RadDatePicker rdpDateExpiryDate = (RadDatePicker)footeritem["EPT_EXPIRYDATE"].FindControl("txtPassExpiryDateAdd");

                    objEmpSchema.EmployeeID = lblEmp_Id.Text;
                    // Asks the business layer for the next passport sequence number for this
                    // employee before inserting, rather than taking it from the form.
                    objEmpSchema.SequenceNumber = objEmp.GetNextEmployeePassportId(lblEmp_Id.Text);
                    objEmpSchema.PassportNumber = txtCGroup.Text;

                    if (rdpDateIssueDate.SelectedDate.HasValue)
                        objEmpSchema.IssueDate = Convert.ToDateTime(rdpDateIssueDate.SelectedDate);
                    if (rdpDateExpiryDate.SelectedDate.HasValue)
                        objEmpSchema.ExpiryDate = Convert.ToDateTime(rdpDateExpiryDate.SelectedDate);
                    // The placeholder rules match the update branch: index 0 means no issue place
                    // or country.
                    if (rdoOperator.SelectedIndex > 0)
                        objEmpSchema.IssuePlace = rdoOperator.SelectedValue;
                    if (rdoEditCrossBorders.SelectedIndex > 0)
                        objEmpSchema.Country = rdoEditCrossBorders.SelectedValue;

                    objEnvelope.SetMaster(objEmpSchema);
                    iSuccess = objEmp.InsertPassport(objEnvelope);
                    if (iSuccess == 1)
                    {
                        EmployeePassPort(lblEmp_Id.Text);
                        RadGridPass.DataBind();
                        Utilities.SetMessage(lblMsg, "Record Saved Successfully", MessageType.Success);
                        RadGridPass.Controls.Add(lblMsg);
                        // Close tooltip bar
                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }
                catch (Exception err)
                {
                    Utilities.SetMessage(lblMsg, err.Message, MessageType.Error);
                    RadGridPass.Controls.Add(lblMsg);
                    e.Canceled = true;

                    // Close tooltip bar
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
                #endregion 

                #endregion 
            }
        }
        #region Methods
        /// <summary>
        /// Disabling the whole grid blocks every edit, delete and add button, which is how another
        /// employee's records become view-only.
        /// </summary>
        private void ReadOnlyMode()
        {
            RadGridPass.Enabled = false;
        }
        /// <summary>
        /// Casts controls found on the master page without a null check, so a master page missing
        /// toolspanal, contenttitle or contentcolumn throws NullReferenceException here.
        /// </summary>
        private void OnLoad()
        {
            #region PageLoad
            HtmlGenericControl toolspanal = (HtmlGenericControl)Master.FindControl("toolspanal");
            toolspanal.Visible = false;

            HtmlGenericControl contenttitle = (HtmlGenericControl)Master.FindControl("contenttitle");
            contenttitle.InnerText = "Passport Information";

            HtmlGenericControl contentcolumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
            contentcolumn.Visible = true;

            // int.Parse on the S query value throws when the value is missing or not numeric,
            // which stops the first page load.
            UXUtilities.ShowMenus(Master, 7, int.Parse(Request.QueryString["S"].ToString()), 13);
            UXUtilities.ShowGroups(Master, 7);
            #endregion
        }
        /// <summary>
        /// Puts the raw employee ID string into the envelope as its master, fetches the passport
        /// rows, and casts the result to a DataSet for the grid. The caller decides whether
        /// DataBind follows.
        /// </summary>
        private void EmployeePassPort(string Emp_id)
        {
            // Get Data
            IBLEmployee objBL = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetEmployee();
            IEnvelope objEnvelope = new Envelope();
            EmployeeSchema objSchema = new EmployeeSchema();
            objEnvelope.SetMaster(Emp_id);
            DataSet ds = (DataSet)objBL.GetEmployeePassPort(objEnvelope).GetMaster();
            // Set Data to Grid
            RadGridPass.DataSource = ds;
        }
        /// <summary>
        /// Rebuilds the menus from the M and S query values. int.Parse throws if either value is
        /// missing or not numeric.
        /// </summary>
        private void RefreshUrl()
        {
            // Get Menu and Submenu Needed
            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"].ToString()));
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));
        }
        #endregion
    }
}
