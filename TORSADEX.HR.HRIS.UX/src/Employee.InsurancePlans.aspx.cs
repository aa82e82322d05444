/*
 * Runs the insurance-plan grid on the employee page. Row commands switch a row into or out of
 * inline editing, and update, delete or add plan records through the insurance-plan business
 * object. Each write fills an InsurancePLanSchema, wraps it in an Envelope with SetMaster, and
 * treats a return of 1 as success. On success the grid is reloaded and rebound and a message is
 * shown in lblMessage, with imgsuccess or imgerror switched to match. Item binding fills the plan
 * combo boxes that Update and AddNew later read, and a separate helper binds the employee's
 * training data to its own grid.
 */
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class Employee : BaseClass
    {       

        #region Edit Default insurance plan

        /// <summary>
        /// RadGridINSPLANE ItemCommand
        /// </summary>
        /// <param name="source">Source</param>
        /// <param name="e">Grid Command Event</param>    
        protected void RadGridINSPLANE_ItemCommand(object source, Telerik.Web.UI.GridCommandEventArgs e)
        {
            // Edit only swaps the row's visible controls from labels to inputs. The grid's own
            // edit mode is never entered, so IsInEditMode stays false in ItemDataBound, and the
            // edit combo has already been filled while the row was bound.
            if (e.CommandName.Equals("EditEFI"))
            {
                Telerik.Web.UI.GridDataItem gridCarrier = (Telerik.Web.UI.GridDataItem)e.Item;

                // All four action buttons sit in the "Action" column and are found by ID. A
                // missing ID gives null, and setting Visible on it below throws.
                ImageButton lnkUpdate = (ImageButton)((Telerik.Web.UI.GridEditableItem)gridCarrier)["Action"].FindControl("lnkUpdateFEI");
                ImageButton lnkCancel = (ImageButton)((Telerik.Web.UI.GridEditableItem)gridCarrier)["Action"].FindControl("lnkCancelEFI");
                ImageButton lnkEdit = (ImageButton)((Telerik.Web.UI.GridEditableItem)gridCarrier)["Action"].FindControl("lnkEditEFI");
                ImageButton lnkDelete = (ImageButton)((Telerik.Web.UI.GridEditableItem)gridCarrier)["Action"].FindControl("lnkDeleteEFI");

                Label lblSeqNo = (Label)((Telerik.Web.UI.GridEditableItem)gridCarrier)["EIP_SEQUENCENO"].FindControl("lblRefSeqNo");
                Label lblplan = (Label)((Telerik.Web.UI.GridEditableItem)gridCarrier)["EIP_PLAN"].FindControl("lblEIPPLAN");
                Telerik.Web.UI.RadTextBox txtplan = (Telerik.Web.UI.RadTextBox)((Telerik.Web.UI.GridEditableItem)gridCarrier)["EIP_PLAN"].FindControl("txtEditEIPPLAN");
                Label lblpanel = (Label)((Telerik.Web.UI.GridEditableItem)gridCarrier)["IP_PANELORGANIZATION"].FindControl("lblEIPPanelORG");
                Telerik.Web.UI.RadComboBox ddlpanel = (Telerik.Web.UI.RadComboBox)((Telerik.Web.UI.GridEditableItem)gridCarrier)["IP_PANELORGANIZATION"].FindControl("ddlEditEIPPanelORG");
                Telerik.Web.UI.RadDatePicker txtDate = (Telerik.Web.UI.RadDatePicker)((Telerik.Web.UI.GridEditableItem)gridCarrier)["EIP_VALIDUPTO"].FindControl("txtExpiryDateEdit1");
                Label Lbldate = (Label)((Telerik.Web.UI.GridEditableItem)gridCarrier)["EIP_VALIDUPTO"].FindControl("lblExpiryDate1");

                
                // Edit and Cancel are mirror images: each control shown here is hidden by Cancel,
                // and each one hidden here is shown again there.
                lnkEdit.Visible = false;
                lblSeqNo.Visible = false;
                lnkDelete.Visible = false;
                lblplan.Visible = false;
                lblpanel.Visible = false;
                Lbldate.Visible = false;


                lnkUpdate.Visible = true;
                lnkCancel.Visible = true;

                txtplan.Visible = true;
                ddlpanel.Visible = true;
                txtDate.Visible = true;

                // This registers client script that hides the page's progress indicator. Every
                // branch uses the same type and key, so the block is registered once per request.
                System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);

            }

            #region CancelCarrier Code
            // This is a separate if, not else-if. The Update, Delete and AddNew tests below chain
            // only from this Cancel test, not from the Edit test above.
            if (e.CommandName.Equals("CancelEFI"))
            {
                Telerik.Web.UI.GridDataItem gridCarrier = (Telerik.Web.UI.GridDataItem)e.Item;
                ImageButton lnkUpdate = (ImageButton)((Telerik.Web.UI.GridEditableItem)gridCarrier)["Action"].FindControl("lnkUpdateFEI");
                ImageButton lnkCancel = (ImageButton)((Telerik.Web.UI.GridEditableItem)gridCarrier)["Action"].FindControl("lnkCancelEFI");
                ImageButton lnkEdit = (ImageButton)((Telerik.Web.UI.GridEditableItem)gridCarrier)["Action"].FindControl("lnkEditEFI");
                ImageButton lnkDelete = (ImageButton)((Telerik.Web.UI.GridEditableItem)gridCarrier)["Action"].FindControl("lnkDeleteEFI");

                Label lblSeqNo = (Label)((Telerik.Web.UI.GridEditableItem)gridCarrier)["EIP_SEQUENCENO"].FindControl("lblRefSeqNo");

                Label lblplan = (Label)((Telerik.Web.UI.GridEditableItem)gridCarrier)["EIP_PLAN"].FindControl("lblEIPPLAN");
                Telerik.Web.UI.RadTextBox txtplan = (Telerik.Web.UI.RadTextBox)((Telerik.Web.UI.GridEditableItem)gridCarrier)["EIP_PLAN"].FindControl("txtEditEIPPLAN");
                Label lblpanel = (Label)((Telerik.Web.UI.GridEditableItem)gridCarrier)["IP_PANELORGANIZATION"].FindControl("lblEIPPanelORG");
                Telerik.Web.UI.RadComboBox ddlpanel = (Telerik.Web.UI.RadComboBox)((Telerik.Web.UI.GridEditableItem)gridCarrier)["IP_PANELORGANIZATION"].FindControl("ddlEditEIPPanelORG");
                Telerik.Web.UI.RadDatePicker txtDate = (Telerik.Web.UI.RadDatePicker)((Telerik.Web.UI.GridEditableItem)gridCarrier)["EIP_VALIDUPTO"].FindControl("txtExpiryDateEdit1");
                Label Lbldate = (Label)((Telerik.Web.UI.GridEditableItem)gridCarrier)["EIP_VALIDUPTO"].FindControl("lblExpiryDate1");

                // Cancel restores read-only mode by visibility alone; values typed into the inputs
                // are not read back or reset.
                lnkEdit.Visible = true;
                lblSeqNo.Visible = true;
                lnkDelete.Visible = true;
                lblplan.Visible = true;
                lblpanel.Visible = true;
                Lbldate.Visible = true;


                lnkUpdate.Visible = false;
                lnkCancel.Visible = false;

                txtplan.Visible = false;
                ddlpanel.Visible = false;
                txtDate.Visible = false;

                System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);  
            }
            #endregion
            #region Update Insurance Plan
            else if (e.CommandName.Equals("UpdateEFI"))
            {
                // Update reads the same row controls that Edit made visible. The sequence number
                // comes from the label text, not from the grid's data keys.
                Telerik.Web.UI.GridDataItem gridCarrier = (Telerik.Web.UI.GridDataItem)e.Item;
                Label lblSeqNo = (Label)((Telerik.Web.UI.GridEditableItem)gridCarrier)["EIP_SEQUENCENO"].FindControl("lblRefSeqNo");
                Label lblplan = (Label)((Telerik.Web.UI.GridEditableItem)gridCarrier)["EIP_PLAN"].FindControl("lblEIPPLAN");
                Telerik.Web.UI.RadTextBox txtplan = (Telerik.Web.UI.RadTextBox)((Telerik.Web.UI.GridEditableItem)gridCarrier)["EIP_PLAN"].FindControl("txtEditEIPPLAN");
                Label lblpanel = (Label)((Telerik.Web.UI.GridEditableItem)gridCarrier)["IP_PANELORGANIZATION"].FindControl("lblEIPPanelORG");
                Telerik.Web.UI.RadComboBox ddlpanel = (Telerik.Web.UI.RadComboBox)((Telerik.Web.UI.GridEditableItem)gridCarrier)["IP_PANELORGANIZATION"].FindControl("ddlEditEIPPanelORG");
                Telerik.Web.UI.RadDatePicker txtDate = (Telerik.Web.UI.RadDatePicker)((Telerik.Web.UI.GridEditableItem)gridCarrier)["EIP_VALIDUPTO"].FindControl("txtExpiryDateEdit1");
                Label Lbldate = (Label)((Telerik.Web.UI.GridEditableItem)gridCarrier)["EIP_VALIDUPTO"].FindControl("lblExpiryDate1");


                try
                {
                    IBLInsurancePlan objBLEmpseli = SetupBLFactory.GetInsurancePlan();
                    IEnvelope objEnvelope = new Envelope();
                    InsurancePLanSchema objEmpseliSchema = new InsurancePLanSchema();
                    int retVal = 0;

                    objEmpseliSchema.EmployeeID = lblEmp_Id.Text;
                    // Non-numeric label text makes Convert.ToInt32 throw a FormatException, which
                    // the catch below turns into an error message.
                    objEmpseliSchema.Insequencenumber = Convert.ToInt32(lblSeqNo.Text);
                    objEmpseliSchema.plan = txtplan.Text;
                    // SelectedValue is a PLAN_ID filled in ItemDataBound, or "0" when the "Please
                    // Select" placeholder is left chosen.
                    objEmpseliSchema.panelorg = ddlpanel.SelectedValue;
                    // With no date picked, validupto is not assigned and keeps whatever value the
                    // new schema object starts with.
                    if (txtDate.SelectedDate.HasValue)
                        objEmpseliSchema.validupto = Convert.ToDateTime(txtDate.SelectedDate);


                    objEnvelope.SetMaster(objEmpseliSchema);
                    // Success is judged only by Edit returning exactly 1. Any other value leaves
                    // the grid, message and images as they were.
                    retVal = objBLEmpseli.Edit(objEnvelope);

                    if (retVal == 1)
                    {

                      
                            // Employeeinsuranceplane runs before DataBind, so whatever it prepares
                            // for the employee is what the rebind shows.
                            Employeeinsuranceplane(lblEmp_Id.Text);
                            RadGridINSPLANE.DataBind();

                            imgsuccess.Visible = true;
                            imgerror.Visible = false;
                            Utilities.SetMessage(lblMessage, "Record Updated Successfully", MessageType.Information);
                            System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);

                    }
                    
                }
                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;

                    // GetExceptionMessage maps the raw exception text to a display message. A null
                    // result means no mapping exists, so the raw text is shown instead.
                    string errorMsg = Utilities.GetExceptionMessage(ex.Message);

                    if (errorMsg != null)
                        Utilities.SetMessage(lblMessage, errorMsg, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }
            #endregion

            #region Delete Insurance Plan
            else if (e.CommandName.Equals("DeleteEFI"))
            {
                int retVal = 0;


                // Delete reads its keys from the grid's DataKeyValues for this row rather than
                // from its controls. EMP_ID and EIP_SEQUENCENO must be among the grid's data key
                // names for these lookups to work.
                Telerik.Web.UI.GridDataItem item = (Telerik.Web.UI.GridDataItem)e.Item;
                // This line and the next run outside the try block, so a failure here is not shown
                // through lblMessage.
                string employeeId = ((Hashtable)item.OwnerTableView.DataKeyValues[item.ItemIndex])["EMP_ID"].ToString();
                string lngid = ((Hashtable)item.OwnerTableView.DataKeyValues[item.ItemIndex])["EIP_SEQUENCENO"].ToString();


                IBLInsurancePlan objBLEmpseli = SetupBLFactory.GetInsurancePlan();
                IEnvelope objEnvelope = new Envelope();
                InsurancePLanSchema objEmpseliSchema = new InsurancePLanSchema();
                try
                {
                    objEmpseliSchema.EmployeeID = employeeId;
                    // An empty sequence key leaves Insequencenumber unset, and Remove is still
                    // called with only the employee id filled.
                    if (lngid != string.Empty)
                        objEmpseliSchema.Insequencenumber = Convert.ToInt32(lngid);

                    objEnvelope.SetMaster(objEmpseliSchema);
                    retVal = objBLEmpseli.Remove(objEnvelope);

                    if (retVal == 1)
                    {                      
                        
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        // The reload uses lblEmp_Id, while Remove used the row's EMP_ID key. Both
                        // are expected to name the same employee.
                        Employeeinsuranceplane(lblEmp_Id.Text); 
                        RadGridINSPLANE.DataBind();                    

                        Utilities.SetMessage(lblMessage, "Record Deleted Successfully", MessageType.Information);
                        System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                    
                }
                catch (Exception ex)
                {                    
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    string errorMsg = Utilities.GetExceptionMessage(ex.Message);

                    if (errorMsg != null)
                        Utilities.SetMessage(lblMessage, errorMsg, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    
                }
            }
            #endregion
                #region Add New Record
            else if (e.CommandName.Equals("AddNew"))
            {
                // AddNew is raised from the footer row, which holds the add controls. Its
                // validation errors reach the user through the catch below.
                try
                {
                    IBLInsurancePlan insurancePlanBL = SetupBLFactory.GetInsurancePlan();
                    IEnvelope objEnvelope = new Envelope();

                    InsurancePLanSchema insurancePlanSchema = new InsurancePLanSchema();
                    
                    int val = 0;


                    // The cast assumes the command came from the footer. A command raised from a
                    // data row would make this cast throw, and the catch would report it.
                    Telerik.Web.UI.GridFooterItem item = (Telerik.Web.UI.GridFooterItem)e.Item;

                    Telerik.Web.UI.RadTextBox txtplan = (Telerik.Web.UI.RadTextBox)item["EIP_PLAN"].FindControl("txtAddEIPPLAN");
                    Telerik.Web.UI.RadDatePicker txtDate = (Telerik.Web.UI.RadDatePicker)item["EIP_VALIDUPTO"].FindControl("txtExpiryDateAdd1");
                    Telerik.Web.UI.RadComboBox ddlpanel = (Telerik.Web.UI.RadComboBox)item["IP_PANELORGANIZATION"].FindControl("ddlAddEIPPanelORG");

                    insurancePlanSchema.EmployeeID = lblEmp_Id.Text;

                    // The next sequence number is fetched from the business layer before the plan
                    // text is checked. An empty plan therefore still costs that lookup before
                    // failing.
                    insurancePlanSchema.Insequencenumber = insurancePlanBL.GetNextEmployeeCustomOtherCardInfoBySeqNo(lblEmp_Id.Text);

                    insurancePlanSchema.plan = txtplan.Text;

                    // An empty plan is rejected by throwing. The catch then shows "Plan cannot be
                    // empty", or its mapped form if GetExceptionMessage has one.
                    if (string.IsNullOrEmpty(insurancePlanSchema.plan))
                    {
                        throw new Exception("Plan cannot be empty");
                    }

                    insurancePlanSchema.panelorg = ddlpanel.SelectedValue;
                    if (txtDate.SelectedDate.HasValue)
                        insurancePlanSchema.validupto = Convert.ToDateTime(txtDate.SelectedDate);

                    objEnvelope.SetMaster(insurancePlanSchema);
                    // As with Update, only a return of exactly 1 refreshes the grid and shows the
                    // saved message.
                    val = insurancePlanBL.Insert(objEnvelope);
                    if (val == 1)
                    {

                        
                            Employeeinsuranceplane(lblEmp_Id.Text);
                            RadGridINSPLANE.DataBind();
                            imgsuccess.Visible = true;
                            imgerror.Visible = false;
                            Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Information);
                            System.Web.UI.ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                    
                }
                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    string errorMsg = Utilities.GetExceptionMessage(ex.Message);

                    if (errorMsg != null)
                        Utilities.SetMessage(lblMessage, errorMsg, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    System.Web.UI.ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }


                #endregion

            }
        }

        /// <summary>
        /// RadGridINSPLANE_ItemDataBound
        /// </summary>
        /// <param name="sender">Source</param>
        /// <param name="e">Grid Item Event</param>
        protected void RadGridINSPLANE_ItemDataBound(object sender, Telerik.Web.UI.GridItemEventArgs e)
        {
            try
            {
                #region EDIT ITEM
                // Every data row not in edit mode gets its hidden edit combo filled and
                // preselected here. That is what lets the Edit command simply reveal it later.
                if (e.Item is Telerik.Web.UI.GridDataItem)
                {
                    if (!e.Item.IsInEditMode)
                    {
                        IBLInsurancePlan objBLCountry = SetupBLFactory.GetInsurancePlan();
                        IEnvelope result = new Envelope();

                        // GetAll is passed RecordStatus.Inactive. Whatever that status selects is
                        // what both the edit and add lists offer.
                        DataSet ds = (DataSet)objBLCountry.GetAll(RecordStatus.Inactive).GetMaster();

                        // With no plan rows, the combo gets no items at all, not even the
                        // placeholder. The expiry-date copy below still runs.
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            // Desc is a DataColumn expression column computed from the row. For
                            // example, PLAN_CODE "A1" and IP_PANELORGANIZATION "North" give "(A1)
                            // North" for sort orders 1 and 2, and "North (A1)" for 3 and 4. Any
                            // other _ddlSortOrder adds no Desc column, so reading dr["Desc"] below
                            // throws and the outer catch shows that message.
                            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                                ds.Tables[0].Columns.Add("Desc", typeof(string), "'('+PLAN_CODE+')' + ' ' + IP_PANELORGANIZATION");
                            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                                ds.Tables[0].Columns.Add("Desc", typeof(string), "IP_PANELORGANIZATION + ' ' + '('+PLAN_CODE+')'");
                            DataView dv = new DataView() { Table = ds.Tables[0] };
                            // Orders 1 and 4 sort by plan code, while 2 and 3 sort by panel
                            // organization. The text layout and the sort key are chosen
                            // independently, so order 4 shows the organization first but sorts by
                            // code.
                            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                                dv.Sort = "PLAN_CODE";
                            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                                dv.Sort = "IP_PANELORGANIZATION";

                            // The placeholder uses value "0", and the preselection loop below
                            // skips it.
                            Telerik.Web.UI.RadComboBoxItem item1 = new Telerik.Web.UI.RadComboBoxItem();
                            item1.Value = "0";
                            item1.Text = "Please Select";

                            Telerik.Web.UI.GridDataItem gridEdit = (Telerik.Web.UI.GridDataItem)e.Item;


                            Telerik.Web.UI.RadComboBox ddlEditEIPPanelORG = (Telerik.Web.UI.RadComboBox)((Telerik.Web.UI.GridEditableItem)gridEdit)["IP_PANELORGANIZATION"].FindControl("ddlEditEIPPanelORG");
                            // A row template without this combo is skipped silently rather than
                            // failing.
                            if (ddlEditEIPPanelORG != null)
                            {
                                ddlEditEIPPanelORG.Items.Add(item1);
                                foreach (DataRowView dr in dv)
                                {
                                    Telerik.Web.UI.RadComboBoxItem item = new Telerik.Web.UI.RadComboBoxItem();
                                    item.Value = dr["PLAN_ID"].ToString();
                                    item.Text = dr["Desc"].ToString();
                                    ddlEditEIPPanelORG.Items.Add(item);
                                }
                                // The row's PLAN_ID data key picks which plan is preselected. If
                                // no item matches, nothing is marked selected by this loop.
                                string Value = ((Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["PLAN_ID"].ToString();
                                foreach (Telerik.Web.UI.RadComboBoxItem item in ddlEditEIPPanelORG.Items)
                                {                                    
                                    if (item.Value == "0")
                                    {
                                        continue;
                                    }
                                    else
                                    {
                                        // Only the text before the first comma is compared. A
                                        // plain id such as "12" has no comma, so
                                        // "12".Split(',')[0] is "12" and the whole value is
                                        // compared.
                                        if (item.Value.Split(',')[0].Equals(Value))
                                        {
                                            item.Selected = true;
                                            // The loop stops at the first match, so at most one
                                            // item is selected even if PLAN_ID values repeat.
                                            break;
                                        }
                                    }
                                }                                
                            }
                        }

                        Telerik.Web.UI.GridDataItem gridEdit1 = (Telerik.Web.UI.GridDataItem)e.Item;
                        // The stored expiry date is copied from a label into the edit date picker,
                        // so Update starts from the saved value.
                        Label lblExpiryDate = (Label)((Telerik.Web.UI.GridEditableItem)gridEdit1)["EIP_VALIDUPTO"].FindControl("hCardExpiryDate1");
                        Telerik.Web.UI.RadDatePicker txtExpiryDateEdit = (Telerik.Web.UI.RadDatePicker)((Telerik.Web.UI.GridEditableItem)gridEdit1)["EIP_VALIDUPTO"].FindControl("txtExpiryDateEdit1");

                        // Empty or null label text leaves the picker without a date. Update then
                        // keeps validupto unassigned unless the user picks one.
                        if (lblExpiryDate.Text != String.Empty && lblExpiryDate.Text != null)
                            txtExpiryDateEdit.SelectedDate = Convert.ToDateTime(lblExpiryDate.Text);
                    }
                }

                // The footer gets the same plan list but no preselection, since a new record has
                // no current plan.
                if (e.Item is Telerik.Web.UI.GridFooterItem)
                {
                    if (!e.Item.IsInEditMode)
                    {
                        IBLInsurancePlan objBLCountry = SetupBLFactory.GetInsurancePlan();

                        
                        IEnvelope result = new Envelope();
                        // The plan list is fetched again for the footer, just as it is for every
                        // data row. Each bound item therefore makes its own GetAll call.
                        DataSet ds = (DataSet)objBLCountry.GetAll(RecordStatus.Inactive).GetMaster();


                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                                ds.Tables[0].Columns.Add("Desc", typeof(string), "'('+PLAN_CODE+')' + ' ' + IP_PANELORGANIZATION");
                            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                                ds.Tables[0].Columns.Add("Desc", typeof(string), "IP_PANELORGANIZATION + ' ' + '('+PLAN_CODE+')'");
                            DataView dv = new DataView() { Table = ds.Tables[0] };
                            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                                dv.Sort = "PLAN_CODE";
                            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                                dv.Sort = "IP_PANELORGANIZATION";

                            Telerik.Web.UI.RadComboBoxItem item1 = new Telerik.Web.UI.RadComboBoxItem();
                            item1.Value = "0";
                            item1.Text = "Please Select";


                            Telerik.Web.UI.GridFooterItem footerItem = (Telerik.Web.UI.GridFooterItem)e.Item;
                            Telerik.Web.UI.RadComboBox ddlAddEIPPanelORG = (Telerik.Web.UI.RadComboBox)footerItem["IP_PANELORGANIZATION"].FindControl("ddlAddEIPPanelORG");

                            if (ddlAddEIPPanelORG != null)
                            {
                                // The placeholder goes first and stays selected by default. Adding
                                // without choosing a plan sends "0" as panelorg.
                                ddlAddEIPPanelORG.Items.Add(item1);
                                foreach (DataRowView dr in dv)
                                {
                                    Telerik.Web.UI.RadComboBoxItem item = new Telerik.Web.UI.RadComboBoxItem();
                                    item.Value = dr["PLAN_ID"].ToString();
                                    item.Text = dr["Desc"].ToString();
                                    ddlAddEIPPanelORG.Items.Add(item);
                                }
                            }
                        }
                    }
                }

                #endregion
            #region Try Catch Block

            }
            catch (Exception ex)
            {
                // Binding errors show the raw exception text, without the GetExceptionMessage
                // mapping used by the command handler.
                imgsuccess.Visible = false;
                imgerror.Visible = true;

                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            } 
            #endregion
        }
        #endregion


        #region getTraining

        /// <summary>
        /// Employee Training Info 
        /// </summary>
        /// <param name="id"></param>

        private void getTraining(string id)
        {
            // The employee id is passed as the envelope's master object. The DataSet is read back
            // from the master of the returned envelope.
            IBLEmployee objBLEmployee = SetupBLFactory.GetEmployee();            
            IEnvelope result = new Envelope();

            result.SetMaster(id);
            DataSet result1 = (DataSet)objBLEmployee.getEmpTrainingInfo(result).GetMaster();
            // The returned DataSet is bound directly, so the training grid shows its first table
            // unless its DataMember is set elsewhere.
            raddgvTraining.DataSource=result1;
            raddgvTraining.DataBind();

        }
        #endregion
    }
}
