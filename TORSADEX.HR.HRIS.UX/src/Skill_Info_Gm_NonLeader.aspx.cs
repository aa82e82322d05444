/*
 * Manages an employee's reporting assignments in RadGridAssignJd. Each assignment holds a
 * reporting type, an administrative supervisor, a functional supervisor and a level tag.
 * RadGridAssignJd_ItemCommand switches rows between label display and combo box display. For
 * update, delete and add, it wraps an AssignJdSchema in an Envelope and passes it to the
 * IBLEmployee business object; a result of 1 reloads the grid's source for the employee in
 * lblEmp_Id and rebinds it. The two reporting type handlers read RT_JDTAG of the chosen type and
 * refill the supervisor combo boxes of the footer or of the edited row. Results appear in
 * lblMessage, imgsuccess and imgerror.
 */
#region Imported Namespaces
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using CrystalDecisions;
using CrystalDecisions.CrystalReports;
using CrystalDecisions;
using CrystalDecisions.Shared;
using AjaxControlToolkit;
#endregion



using System.Web.UI.WebControls.WebParts;
using TORSADEX.HR.HRIS.CORE;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using Microsoft.Practices.EnterpriseLibrary.Caching;
using System.Web.UI.DataVisualization.Charting;
#region " WFM Code "

using Microsoft.VisualBasic;

using TORSADEX.HR.HRIS.PROFILE.CORE;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC;
#endregion



namespace TORSADEX.HR.HRIS.UX
{
    public partial class SkillInfo : BaseClass 
    {
        /// <summary>
        /// Handles every command raised by RadGridAssignJd. The five blocks are separate if
        /// statements, not an else chain, but each compares CommandName to a different literal, so
        /// at most one runs per event. A command name matching none of them does nothing. The
        /// column unique names used with the item indexer and the control IDs passed to FindControl
        /// must match the grid markup, because the casts and the Visible or SelectedValue accesses
        /// that follow assume each lookup finds its control.
        /// </summary>
        protected void RadGridAssignJd_ItemCommand(object source, GridCommandEventArgs e)
        {
            if (e.CommandName.Equals("EditAssignId"))
            {

                // For a data row the command's item is the GridDataItem itself, so its cells can
                // be reached by column unique name.
                GridDataItem item = (GridDataItem)e.Item;



                // The four action buttons share the Action column. Edit mode shows update and
                // cancel and hides edit and delete, so only one pair can be clicked at a time.
                ImageButton btnUpdate = 
                    (ImageButton)item["Action"].FindControl("lnkUpdateAssignId");
                ImageButton btnCancel = 
                    (ImageButton)item["Action"].FindControl("lnkCancelAssignId");
                ImageButton btnEdit =
                    (ImageButton)item["Action"].FindControl("lnkEditAssignId");
                ImageButton btnDelete =
                    (ImageButton)item["Action"].FindControl("lnkDeleteAssignId");


                // Each display column holds a read-only Label and a RadComboBox for editing. The
                // RT_TYPETAG column's pair is named lblLevel and ddlEditLevel instead of following
                // the pattern of the other columns.
                Label lblReportingType =
                    (Label)item["RT_TITLE"].FindControl("lblReportingType");
                RadComboBox ddlEditReportingType = 
                    (RadComboBox)item["RT_TITLE"].FindControl("ddlEditReportingType");
                Label lblAdminReporting =
                    (Label)item["ADMINEmpFullName"].FindControl("lblAdminReporting");
                RadComboBox ddlEditAdminReporting =
                    (RadComboBox)item["ADMINEmpFullName"].FindControl("ddlEditAdminReporting");
                Label lblFuncReporting =
                   (Label)item["FUNCEmpFullName"].FindControl("lblFuncReporting");
                RadComboBox ddlEditFuncReporting =
                    (RadComboBox)item["FUNCEmpFullName"].FindControl("ddlEditFuncReporting");
                Label lblReportingTypeTag =
                    (Label)item["RT_TYPETAG"].FindControl("lblLevel");
                RadComboBox ddlEditReportingTypeTag =
                    (RadComboBox)item["RT_TYPETAG"].FindControl("ddlEditLevel");



                // Entering edit mode only toggles Visible; nothing is reloaded, so each combo
                // shows whatever items and selection it received when the row was bound.
                btnEdit.Visible = false;
                btnDelete.Visible = false;
                lblReportingType.Visible = false;
                lblAdminReporting.Visible = false;
                lblFuncReporting.Visible = false;
                lblReportingTypeTag.Visible = false;
                btnUpdate.Visible = true;
                btnCancel.Visible = true;
                ddlEditReportingType.Visible = true;
                ddlEditAdminReporting.Visible = true;
                ddlEditFuncReporting.Visible = true;
                ddlEditReportingTypeTag.Visible = true;

                // Runs $.hideprogress() on the client to close the progress indicator. Every
                // branch registers it with the same type and key, and ScriptManager emits a block
                // only once per type and key pair.
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);


            }

            // Cancel mirrors edit exactly: it restores the labels and the edit and delete buttons
            // and hides the combos, so any unsaved choice is dropped without a business call.
            if (e.CommandName.Equals("CancelAssignId"))
            {

                GridDataItem item = (GridDataItem)e.Item;

                ImageButton btnUpdate =
                   (ImageButton)item["Action"].FindControl("lnkUpdateAssignId");
                ImageButton btnCancel =
                    (ImageButton)item["Action"].FindControl("lnkCancelAssignId");
                ImageButton btnEdit =
                    (ImageButton)item["Action"].FindControl("lnkEditAssignId");
                ImageButton btnDelete =
                    (ImageButton)item["Action"].FindControl("lnkDeleteAssignId");


                Label lblReportingType =
                    (Label)item["RT_TITLE"].FindControl("lblReportingType");
                RadComboBox ddlEditReportingType =
                    (RadComboBox)item["RT_TITLE"].FindControl("ddlEditReportingType");
                Label lblAdminReporting =
                    (Label)item["ADMINEmpFullName"].FindControl("lblAdminReporting");
                RadComboBox ddlEditAdminReporting =
                    (RadComboBox)item["ADMINEmpFullName"].FindControl("ddlEditAdminReporting");
                Label lblFuncReporting =
                   (Label)item["FUNCEmpFullName"].FindControl("lblFuncReporting");
                RadComboBox ddlEditFuncReporting =
                    (RadComboBox)item["FUNCEmpFullName"].FindControl("ddlEditFuncReporting");
                Label lblReportingTypeTag =
                    (Label)item["RT_TYPETAG"].FindControl("lblLevel");
                RadComboBox ddlEditReportingTypeTag =
                    (RadComboBox)item["RT_TYPETAG"].FindControl("ddlEditLevel");



                // The restored labels show the values from the last bind, not whatever was picked
                // in the combos before cancelling.
                btnEdit.Visible = true;
                btnDelete.Visible = true;
                lblReportingType.Visible = true;
                lblAdminReporting.Visible = true;
                lblFuncReporting.Visible = true;
                lblReportingTypeTag.Visible = true;
                btnUpdate.Visible = false;
                btnCancel.Visible = false;
                ddlEditReportingType.Visible = false;
                ddlEditAdminReporting.Visible = false;
                ddlEditFuncReporting.Visible = false;
                ddlEditReportingTypeTag.Visible = false;

                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);

            }

            // Update saves the four edit combos of the row. The lookups are repeated because the
            // locals of the edit branch are scoped to that block.
            if (e.CommandName.Equals("UpdateAssignId"))
            {


                GridDataItem item = (GridDataItem)e.Item;




                #region GetControls
                
                ImageButton btnUpdate =
                    (ImageButton)item["Action"].FindControl("lnkUpdateAssignId");
                ImageButton btnCancel =
                    (ImageButton)item["Action"].FindControl("lnkCancelAssignId");
                ImageButton btnEdit =
                    (ImageButton)item["Action"].FindControl("lnkEditAssignId");
                ImageButton btnDelete =
                    (ImageButton)item["Action"].FindControl("lnkDeleteAssignId");

                 RadComboBox ddlEditReportingType =
                    (RadComboBox)item["RT_TITLE"].FindControl("ddlEditReportingType");
                
                 RadComboBox ddlEditAdminReporting =
                    (RadComboBox)item["ADMINEmpFullName"].FindControl("ddlEditAdminReporting");
                
                    RadComboBox ddlEditFuncReporting =
                    (RadComboBox)item["FUNCEmpFullName"].FindControl("ddlEditFuncReporting");

                    RadComboBox ddlEditReportingTypeTag =
                    (RadComboBox)item["RT_TYPETAG"].FindControl("ddlEditLevel");
                
                    #endregion
                  // The row's keys come from the grid's DataKeyValues at this item's index, not
                  // from the edit controls, so the reporting type being replaced is identified by
                  // its stored RT_ID even when the user picks a different type in
                  // ddlEditReportingType.
                  string strreptype = ((Hashtable)item.OwnerTableView.DataKeyValues[(int)item.ItemIndex])["RT_ID"].ToString();

                                    // EMP_ID from the same data key entry names the employee whose
                                    // assignment changes. Both lookups need the table view's
                                    // DataKeyNames to include EMP_ID and RT_ID.
                                    string strempId =
                                        ((Hashtable)item.OwnerTableView.DataKeyValues[(int)item.ItemIndex])["EMP_ID"].ToString();
                            try            {
                                // A fresh business object and envelope are made per command. The
                                // envelope's master is the schema object, so the business method
                                // gets all fields in one payload.
                                IBLEmployee iBLEmployee = SetupBLFactory.GetEmployee();
                                IEnvelope envelope = new Envelope();
                                AssignJdSchema JDSchema = new AssignJdSchema();
                                int RetVal= 0;
                                  // Each combo's SelectedValue is its bound value field, so the
                                  // schema holds ids, not display names. A combo left on a "Please
                                  // Select" item inserted by the reporting type handlers passes
                                  // "0".
                                  JDSchema.ReportingType = ddlEditReportingType.SelectedValue;
                                  JDSchema.AdministrativeReporting = ddlEditAdminReporting.SelectedValue;
                                  JDSchema.FunctionalReporting = ddlEditFuncReporting.SelectedValue;
                                  // Convert.ToInt32 throws on an empty or non-numeric level value;
                                  // the catch below turns that into an error message and the row
                                  // stays in edit mode.
                                  JDSchema.ReportingTypeTag = Convert.ToInt32(ddlEditReportingTypeTag.SelectedValue);
                                    JDSchema.EmployeeId = strempId.ToString();
                                    JDSchema.ReportingTypeId = strreptype.ToString();
                                  envelope.SetMaster(JDSchema);
                                         // EditAssignJdU gets both the stored RT_ID and the newly
                                         // chosen type in one schema, and its integer result
                                         // decides the branch below.
                                         RetVal = iBLEmployee.EditAssignJdU(envelope);
                                   // Only a return of exactly 1 counts as success; any other value
                                   // leaves the row in edit mode with no message and no call to
                                   // hide the progress indicator.
                                   if (RetVal == 1)
                                        {                                        
                                             // Each outcome sets both images, so the result of an
                                             // earlier command is not left showing next to the new
                                             // one.
                                             imgsuccess.Visible = true;
                                             imgerror.Visible = false;
                                             // The grid's source is reloaded for the employee in
                                             // lblEmp_Id before DataBind, so the rebound rows show
                                             // the saved values and the edit controls go back to
                                             // hidden.
                                             EmployeeAssignJd(lblEmp_Id.Text);
                                             RadGridAssignJd.DataBind();
                                             Utilities.SetMessage(lblMessage, "Record Updated Successfully", MessageType.Success);
                                     
                                        
                                         ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);
                                    }
                            }
                            catch (Exception ex)
                            {
                                // Any exception from building the schema or from the business call
                                // lands here. The grid is not rebound on this path.
                                imgsuccess.Visible = false;
                                imgerror.Visible = true;

                                // GetExceptionMessage receives only the exception text. A non-null
                                // result replaces the raw text and null falls back to ex.Message,
                                // so some text is shown either way.
                                string sMessage = Utilities.GetExceptionMessage(ex.Message);
                                if (sMessage != null)
                                {
                                    Utilities.SetMessage(lblMessage, sMessage, MessageType.Error);
                                }
                                else
                                {
                                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                                }
                                // Every path that ends the request hides the client progress
                                // indicator; without this the page would stay blocked after an
                                // error.
                                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);

                            }



                   
            }
            // Delete needs no edit controls. It acts on the row that raised the command, taking
            // the row's identity straight from its data keys, and this handler asks for no
            // confirmation.
            if (e.CommandName.Equals("DeleteAssignId"))
            {

                GridDataItem item = (GridDataItem)e.Item;



                // Delete uses the same EMP_ID and RT_ID pair as update, so that pair must be what
                // the data key names of the grid hold.
                string strempId =
                    ((Hashtable)item.OwnerTableView.DataKeyValues[(int)item.ItemIndex])["EMP_ID"].ToString();
                string strreptypeId =
                     ((Hashtable)item.OwnerTableView.DataKeyValues[(int)item.ItemIndex])["RT_ID"].ToString();

                                       

                // The delete schema carries only the employee id and reporting type id; every
                // other field keeps the value a new AssignJdSchema starts with.
                int RetVal = 0;
                                IBLEmployee iBLEmployee = SetupBLFactory.GetEmployee();
                                IEnvelope envelope = new Envelope();
                                AssignJdSchema JDSchema = new AssignJdSchema();
                                
                            try            {
                                 JDSchema.EmployeeId = strempId.ToString();
                                 JDSchema.ReportingTypeId = strreptypeId.ToString();
                                 envelope.SetMaster(JDSchema);
                                         // RemoveEmployeeAssignJd gets the same key pair that
                                         // update uses, so a row is identified by the combination
                                         // of employee and reporting type.
                                         RetVal = iBLEmployee.RemoveEmployeeAssignJd(envelope);
                                        // A return other than 1 is ignored here as well.
                                        if (RetVal == 1)
                                        {
                                            // Reloading the source before DataBind is what removes
                                            // the deleted row from the rebound grid on this
                                            // response.
                                            EmployeeAssignJd(lblEmp_Id.Text);
                                            RadGridAssignJd.DataBind();
                                            imgsuccess.Visible = true;
                                            imgerror.Visible = false;
                                            Utilities.SetMessage(lblMessage, "Record Deleted Successfully", MessageType.Success);
                                        
                                         ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);
                                    }
                            }
                            catch (Exception ex)
                            {
                                imgsuccess.Visible = false;
                                imgerror.Visible = true;

                                string sMessage = Utilities.GetExceptionMessage(ex.Message);
                                if (sMessage != null)
                                {
                                    Utilities.SetMessage(lblMessage, sMessage, MessageType.Error);
                                }
                                else
                                {
                                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                                }
                                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);

                            }

                   

               

            }


            // AddNew is raised from the footer row, so e.Item is cast to GridFooterItem; the
            // footer holds its own ddlAdd* controls, separate from the per-row ddlEdit* ones.
            if (e.CommandName.Equals("AddNew"))
            {



                    #region GetControls
                // Unlike update and delete, this try also covers the footer cast and the control
                // lookups, so a failure there is reported through lblMessage.
                try
                {
                    IBLEmployee iBLEmployee = SetupBLFactory.GetEmployee();
                    IEnvelope envelope = new Envelope();
                    AssignJdSchema JDSchema = new AssignJdSchema();
                    int RetVal = 0;
                    GridFooterItem itemAR = (GridFooterItem)e.Item;

                    // Footer combos are found through the same column unique names as the row
                    // combos but with ddlAdd IDs; ddlAddLevel supplies the level tag.
                    RadComboBox ddlAddReportingType =
                                    (RadComboBox)itemAR["RT_TITLE"].FindControl("ddlAddReportingType");
                  
                    RadComboBox ddlAddAdminReporting =
                       (RadComboBox)itemAR["ADMINEmpFullName"].FindControl("ddlAddAdminReporting");
                    
                    RadComboBox ddlAddFuncReporting =
                        (RadComboBox)itemAR["FUNCEmpFullName"].FindControl("ddlAddFuncReporting");
                    
                    RadComboBox ddlAddLevel =
                    (RadComboBox)itemAR["RT_TYPETAG"].FindControl("ddlAddLevel");


                    #endregion

                           JDSchema.ReportingType = ddlAddReportingType.SelectedValue;
                           // A new entry always belongs to the employee shown in lblEmp_Id; the
                           // reporting type id is not set here, unlike update and delete.
                           JDSchema.EmployeeId = lblEmp_Id.Text;
                           // These two lists are the ones ddlAddReportingType_SelectedIndexChanged
                           // refills, so their items depend on the reporting type picked before
                           // saving.
                           JDSchema.AdministrativeReporting = ddlAddAdminReporting.SelectedValue;
                           JDSchema.FunctionalReporting = ddlAddFuncReporting.SelectedValue;
                           // A level still at a placeholder that is not numeric makes this throw,
                           // and the error path shows the message instead of saving.
                           JDSchema.ReportingTypeTag = Convert.ToInt32(ddlAddLevel.SelectedValue);
                    envelope.SetMaster(JDSchema);
                           // CreateAssignJdU returns 1 for a saved record. As with update and
                           // delete, any other result leaves the footer as it is, with no message
                           // and no hideprogress script.
                           RetVal = iBLEmployee.CreateAssignJdU(envelope);
                     if (RetVal == 1)
                                {
                                  
                                        // The reload and rebind run before the messages are set,
                                        // so the new row shows in the grid on the same response.
                                        EmployeeAssignJd(lblEmp_Id.Text);
                                                RadGridAssignJd.DataBind();
                                        // This repeats the outer test and is always true here.
                                        if (RetVal == 1)
                                        {
                                            imgsuccess.Visible = true;
                                            imgerror.Visible = false;
                                            Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Success);
                                        
                                         ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);
                                    }
                            }
                            
                }
                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;

                    string sMessage = Utilities.GetExceptionMessage(ex.Message);
                    if (sMessage != null)
                    {
                        Utilities.SetMessage(lblMessage, sMessage, MessageType.Error);
                    }
                    else
                    {
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    }
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);

                }                

                

            }
          

          

        }
        /// <summary>
        /// Reloads the footer's supervisor lists when a reporting type is chosen for a new entry.
        /// RT_JDTAG of the chosen type picks the source: 1 and 2 use different administrative and
        /// functional queries, and 0 fills both lists from one query.
        /// </summary>
        protected void ddlAddReportingType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The try wraps the whole body, so a missing footer control, an empty lookup or a
            // failing query ends in the error display instead of escaping the handler.
            try
            {
               

                // The combo box's NamingContainer is the footer item, which gives access to the
                // sibling combos in the same footer.
                GridFooterItem item = (GridFooterItem)((RadComboBox)sender).NamingContainer;


                // The sender is this same combo; fetching it again from the footer gives the same
                // control and its current SelectedValue.
                RadComboBox ddlAddReportingType =
                    (RadComboBox)item["RT_TITLE"].FindControl("ddlAddReportingType");

                RadComboBox ddlAddAdminReporting =
                    (RadComboBox)item["ADMINEmpFullName"].FindControl("ddlAddAdminReporting");


                RadComboBox ddlAddFuncReporting =
                    (RadComboBox)item["FUNCEmpFullName"].FindControl("ddlAddFuncReporting");



                    IBLEmployee iBLEmployee = SetupBLFactory.GetEmployee();
                    IEnvelope envelope = new Envelope();
                    EmployeeSchema employeeSchema = new EmployeeSchema();
                    AssignJdSchema JDSchema = new AssignJdSchema();
                    // The reporting type id is the combo's bound value. With no selection,
                    // SelectedValue is an empty string and goes to GetReportingTypebyId as such.
                    string strreptype = "";

                    strreptype = ddlAddReportingType.SelectedValue;
                    // The envelope carries the selected reporting type id as a bare string, and
                    // the same envelope is reused for every lookup below.
                    envelope.SetMaster(strreptype);                 

                    // GetReportingTypebyId returns an envelope whose master is cast to DataSet.
                    // Only the RT_JDTAG column of the first row of the first table is read.
                    DataSet reptypeds = (DataSet)iBLEmployee.GetReportingTypebyId(envelope).GetMaster();
                    // Rows[0] assumes the reporting type lookup returns at least one row; an empty
                    // result throws and ends up in the catch with its message shown.
                    int Jdtag = Convert.ToInt32(reptypeds.Tables[0].Rows[0]["RT_JDTAG"].ToString());

                   // A second business object runs the supervisor queries with the same envelope,
                   // so those queries still receive the reporting type id string, not an employee
                   // id.
                   IBLEmployee iBLEmployee1 = SetupBLFactory.GetEmployee();

              
                      
                
                        DataSet jobads = null;
                        // The tag is compared through its string form. For example, a stored "01"
                        // parses to 1 and matches "1", while 3 or -1 matches none of the branches
                        // and leaves both lists unchanged.
                        if (Jdtag.ToString() == "1") 
                        {
                            // Tag 1 takes the administrative list from GetAdministrativeToEmployee
                            // and, further down, the functional list from GetFunctionalToEmployee.
                            jobads = (DataSet)iBLEmployee1.GetAdministrativeToEmployee(envelope).GetMaster();
                            // A null DataSet is skipped just like an empty table, leaving the
                            // combo's earlier items in place.
                            if (jobads != null)
                            {
                                // A list is rebound only when the query returns rows, so an empty
                                // result leaves whatever items the combo held before.
                                if (jobads.Tables[0].Rows.Count > 0)
                                {
                                    // EmpFullName is displayed and EMP_ID becomes the item value,
                                    // which is what AddNew later reads as the supervisor id.
                                    ddlAddAdminReporting.DataSource = jobads.Tables[0];
                                    ddlAddAdminReporting.DataTextField = "EmpFullName";
                                    ddlAddAdminReporting.DataValueField = "EMP_ID";
                                    ddlAddAdminReporting.DataBind();
                                    // The "Please Select" item with value "0" is inserted after
                                    // DataBind so it is not wiped by the binding and stays first;
                                    // index 0 selects it.
                                    ddlAddAdminReporting.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                                    ddlAddAdminReporting.SelectedIndex = 0;

                                }
                            }
                        }
                        else if (Jdtag.ToString() == "2")
                        {

                            // Tag 2 uses the ToEmp variants of the two queries instead of the
                            // ToEmployee ones.
                            jobads = (DataSet)iBLEmployee1.GetAdministrativeToEmp(envelope).GetMaster();
                            if (jobads != null)
                            {
                                if (jobads.Tables[0].Rows.Count > 0)
                                {
                                    ddlAddAdminReporting.DataSource = jobads.Tables[0];
                                    ddlAddAdminReporting.DataTextField = "EmpFullName";
                                    ddlAddAdminReporting.DataValueField = "EMP_ID";
                                    ddlAddAdminReporting.DataBind();
                                    ddlAddAdminReporting.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                                    ddlAddAdminReporting.SelectedIndex = 0;
                                }
                            }
                        }

                        // The functional list is decided by a second, independent test of the same
                        // tag. For example, with tag 1, a non-empty administrative result and an
                        // empty functional result, only the administrative combo is rebound.
                        if (Jdtag.ToString() == "1")
                        {
                            jobads = (DataSet)iBLEmployee1.GetFunctionalToEmployee(envelope).GetMaster();
                            if (jobads != null)
                            {
                                if (jobads.Tables[0].Rows.Count > 0)
                                {
                                    ddlAddFuncReporting.DataSource = jobads.Tables[0];
                                    ddlAddFuncReporting.DataTextField = "EmpFullName";
                                    ddlAddFuncReporting.DataValueField = "EMP_ID";
                                    ddlAddFuncReporting.DataBind();
                                    ddlAddFuncReporting.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                                    ddlAddFuncReporting.SelectedIndex = 0;
                                }
                            }
                        }
                        else if (Jdtag.ToString() == "2")
                        {
                            jobads = (DataSet)iBLEmployee1.GetFunctionalToEmp(envelope).GetMaster();
                            if (jobads != null)
                            {
                                if (jobads.Tables[0].Rows.Count > 0)
                                {
                                    ddlAddFuncReporting.DataSource = jobads.Tables[0];
                                    ddlAddFuncReporting.DataTextField = "EmpFullName";
                                    ddlAddFuncReporting.DataValueField = "EMP_ID";
                                    ddlAddFuncReporting.DataBind();
                                    ddlAddFuncReporting.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                                    ddlAddFuncReporting.SelectedIndex = 0;
                                }
                            }
                        }

                        // The envelope is set again from the same, unchanged SelectedValue, so
                        // GetAdminReportingbyId receives the same id as the earlier queries.
                        IBLEmployee iBLEmployee2 = SetupBLFactory.GetEmployee();

                        string strType = ddlAddReportingType.SelectedValue;
                        envelope.SetMaster(strType);

                        // With tag 0 both lists are filled from the same table, so the
                        // administrative and functional supervisor choices are identical; any tag
                        // other than 0, 1 or 2 changes neither list.
                        if (Jdtag.ToString() == "0")
                        {
                            // Tag 0 reaches only this query; tags 1 and 2 skip the block because
                            // their lists were already handled above.
                            jobads = (DataSet)iBLEmployee2.GetAdminReportingbyId(envelope).GetMaster();
                            if (jobads != null)
                            {
                                if (jobads.Tables[0].Rows.Count > 0)
                                {
                                    ddlAddFuncReporting.DataSource = jobads.Tables[0];
                                    ddlAddFuncReporting.DataTextField = "EmpFullName";
                                    ddlAddFuncReporting.DataValueField = "EMP_ID";
                                    ddlAddFuncReporting.DataBind();
                                    ddlAddFuncReporting.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                                    ddlAddFuncReporting.SelectedIndex = 0;

                                    ddlAddAdminReporting.DataSource = jobads.Tables[0];
                                    ddlAddAdminReporting.DataTextField = "EmpFullName";
                                    ddlAddAdminReporting.DataValueField = "EMP_ID";
                                    ddlAddAdminReporting.DataBind();
                                    ddlAddAdminReporting.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                                    ddlAddAdminReporting.SelectedIndex = 0;
                                }
                            }
                        }
                        


                
                
            }
            catch (Exception ex)
            {
                // Unlike the command handler, this shows ex.Message directly and registers no
                // hideprogress script; the footer combos keep whatever items they had when the
                // error occurred.
                imgsuccess.Visible = false;
                imgerror.Visible = true;

                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }
        /// <summary>
        /// Same as the footer handler, but works on the edit controls of the data row that raised
        /// the event, so only that row's supervisor lists are reloaded.
        /// </summary>
        protected void ddlEditReportingType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Any failure in the reload is caught here, so the edited row keeps its current combo
            // items and only the error display changes.
            try
            {


                // Here the NamingContainer is the GridDataItem being edited, so the cast differs
                // from the footer version.
                GridDataItem item = (GridDataItem)((RadComboBox)sender).NamingContainer;

                // All lookups go through this one item, so other rows that are also in edit mode
                // are not touched.
                RadComboBox ddlEditReportingType =
                    (RadComboBox)item["RT_TITLE"].FindControl("ddlEditReportingType");

                RadComboBox ddlEditAdminReporting =
                    (RadComboBox)item["ADMINEmpFullName"].FindControl("ddlEditAdminReporting");


                RadComboBox ddlEditFuncReporting =
                    (RadComboBox)item["FUNCEmpFullName"].FindControl("ddlEditFuncReporting");



                // The steps match the footer handler: read RT_JDTAG for the chosen type, then pick
                // the queries for tag 1, 2 or 0.
                IBLEmployee iBLEmployee = SetupBLFactory.GetEmployee();
                IEnvelope envelope = new Envelope();
                EmployeeSchema employeeSchema = new EmployeeSchema();
                AssignJdSchema JDSchema = new AssignJdSchema();
                string strreptype = "";

                // By the time this runs, SelectedValue already holds the user's new choice, so the
                // lists follow the newly picked type rather than the row's stored RT_ID.
                strreptype = ddlEditReportingType.SelectedValue;
                envelope.SetMaster(strreptype);

                DataSet reptypeds = (DataSet)iBLEmployee.GetReportingTypebyId(envelope).GetMaster();
                // Rows[0] must exist; otherwise the exception is caught below and shown as is,
                // without going through Utilities.GetExceptionMessage.
                int Jdtag = Convert.ToInt32(reptypeds.Tables[0].Rows[0]["RT_JDTAG"].ToString());

                IBLEmployee iBLEmployee1 = SetupBLFactory.GetEmployee();




                DataSet jobads = null;
                // For example, a type whose RT_JDTAG is 2 skips this block, refills the
                // administrative list from GetAdministrativeToEmp and the functional list from
                // GetFunctionalToEmp, then skips the tag 0 block.
                if (Jdtag.ToString() == "1")
                {
                    jobads = (DataSet)iBLEmployee1.GetAdministrativeToEmployee(envelope).GetMaster();
                    if (jobads != null)
                    {
                        if (jobads.Tables[0].Rows.Count > 0)
                        {
                            ddlEditAdminReporting.DataSource = jobads.Tables[0];
                            ddlEditAdminReporting.DataTextField = "EmpFullName";
                            ddlEditAdminReporting.DataValueField = "EMP_ID";
                            ddlEditAdminReporting.DataBind();
                            // The placeholder goes in at index 0 after binding, and selecting it
                            // means a reload always drops the row's previously chosen supervisor.
                            ddlEditAdminReporting.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                            ddlEditAdminReporting.SelectedIndex = 0;

                        }
                    }
                }
                else if (Jdtag.ToString() == "2")
                {

                    jobads = (DataSet)iBLEmployee1.GetAdministrativeToEmp(envelope).GetMaster();
                    if (jobads != null)
                    {
                        if (jobads.Tables[0].Rows.Count > 0)
                        {
                            ddlEditAdminReporting.DataSource = jobads.Tables[0];
                            ddlEditAdminReporting.DataTextField = "EmpFullName";
                            ddlEditAdminReporting.DataValueField = "EMP_ID";
                            ddlEditAdminReporting.DataBind();
                            ddlEditAdminReporting.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                            ddlEditAdminReporting.SelectedIndex = 0;
                        }
                    }
                }

                // This test runs regardless of the administrative branch above; only tags 1 and 2
                // reach a functional query here.
                if (Jdtag.ToString() == "1")
                {
                    jobads = (DataSet)iBLEmployee1.GetFunctionalToEmployee(envelope).GetMaster();
                    if (jobads != null)
                    {
                        if (jobads.Tables[0].Rows.Count > 0)
                        {
                            // Rebinding replaces all items with the query rows, and a later update
                            // saves the EMP_ID of whichever item is then selected.
                            ddlEditFuncReporting.DataSource = jobads.Tables[0];
                            ddlEditFuncReporting.DataTextField = "EmpFullName";
                            ddlEditFuncReporting.DataValueField = "EMP_ID";
                            ddlEditFuncReporting.DataBind();
                            ddlEditFuncReporting.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                            ddlEditFuncReporting.SelectedIndex = 0;
                        }
                    }
                }
                else if (Jdtag.ToString() == "2")
                {
                    jobads = (DataSet)iBLEmployee1.GetFunctionalToEmp(envelope).GetMaster();
                    if (jobads != null)
                    {
                        if (jobads.Tables[0].Rows.Count > 0)
                        {
                            ddlEditFuncReporting.DataSource = jobads.Tables[0];
                            ddlEditFuncReporting.DataTextField = "EmpFullName";
                            ddlEditFuncReporting.DataValueField = "EMP_ID";
                            ddlEditFuncReporting.DataBind();
                            ddlEditFuncReporting.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                            ddlEditFuncReporting.SelectedIndex = 0;
                        }
                    }
                }

                IBLEmployee iBLEmployee2 = SetupBLFactory.GetEmployee();

                // The same SelectedValue is read again, so the envelope's content is the same
                // reporting type id as before.
                string strType = ddlEditReportingType.SelectedValue;
                envelope.SetMaster(strType);

                // Tag 0 fills both row combos from one GetAdminReportingbyId table. If that table
                // has no rows, both combos keep their current items.
                if (Jdtag.ToString() == "0")
                {
                    jobads = (DataSet)iBLEmployee2.GetAdminReportingbyId(envelope).GetMaster();
                    if (jobads != null)
                    {
                        if (jobads.Tables[0].Rows.Count > 0)
                        {
                            ddlEditFuncReporting.DataSource = jobads.Tables[0];
                            ddlEditFuncReporting.DataTextField = "EmpFullName";
                            ddlEditFuncReporting.DataValueField = "EMP_ID";
                            ddlEditFuncReporting.DataBind();
                            ddlEditFuncReporting.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                            ddlEditFuncReporting.SelectedIndex = 0;

                            ddlEditAdminReporting.DataSource = jobads.Tables[0];
                            ddlEditAdminReporting.DataTextField = "EmpFullName";
                            ddlEditAdminReporting.DataValueField = "EMP_ID";
                            ddlEditAdminReporting.DataBind();
                            ddlEditAdminReporting.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                            ddlEditAdminReporting.SelectedIndex = 0;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The raw message is shown and no Visible property of the row changes, so its
                // combos stay as the user left them.
                imgsuccess.Visible = false;
                imgerror.Visible = true;

                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }

     


    }
}
