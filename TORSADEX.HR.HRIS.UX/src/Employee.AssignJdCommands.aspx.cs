/*
 * Handles the commands raised by the rows and footer of the RadGridAssignJd grid, which lists the
 * reporting assignments of the employee whose id is held in lblEmp_Id. Edit and Cancel switch a
 * row between its read-only labels and its editable combo boxes; Edit also refills the
 * administrative and functional reporting combos from the business layer. Update, Delete and
 * AddNew build an AssignJdSchema, wrap it in an Envelope and pass it to the IBLEmployee obtained
 * from SetupBLFactory. A result of 1 refreshes the grid and shows a success message, and a thrown
 * exception shows an error message. Every branch registers the "$.hideprogress();" client script
 * under the "closeRemoveToolTip" key.
 */
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls; 
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC; 
using System.Data;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using TORSADEX.HR.HRIS.CORESPONDENCE.CORE;
using TORSADEX.HR.HRIS.CORESPONDENCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.ESS.CORE;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class Employee : BaseClass
    {
        #region AssignJd

        /// <summary>
        /// The branches are separate if statements rather than else-if, but each tests CommandName
        /// for a different exact string, so at most one runs per postback. Commands with any other
        /// name fall through all of them and do nothing here.
        /// </summary>
        protected void RadGridAssignJd_ItemCommand(object source, GridCommandEventArgs e)
        {
            // Puts the clicked data row into edit mode and repopulates the row's administrative
            // and functional reporting combos to match its selected reporting type and job
            // position.
            if (e.CommandName.Equals("EditAssignId"))
            {
                // The local names and control IDs do not line up one to one: "edit" holds
                // lnkUpdateAssignId and "update" holds lnkEditAssignId. The visibility toggles
                // below are written against these local names, so changing an ID here means
                // changing the matching toggles too.
                GridDataItem dataItem = e.Item as GridDataItem;
                ImageButton edit = (ImageButton)dataItem["Action"].FindControl("lnkUpdateAssignId");
                ImageButton cancel = (ImageButton)dataItem["Action"].FindControl("lnkCancelAssignId");
                ImageButton update = (ImageButton)dataItem["Action"].FindControl("lnkEditAssignId");
                ImageButton delete = (ImageButton)dataItem["Action"].FindControl("lnkDeleteAssignId");
                Label lblReportingType = (Label)dataItem["RT_TITLE"].FindControl("lblReportingType");
                RadComboBox ddlReportingType = (RadComboBox)dataItem["RT_TITLE"].FindControl("ddlEditReportingType");
                Label lblAdminReporting = (Label)dataItem["ADMINEmpFullName"].FindControl("lblAdminReporting");
                RadComboBox ddlAdmin = (RadComboBox)dataItem["ADMINEmpFullName"].FindControl("ddlEditAdminReporting");
                Label lblFuncReporting = (Label)dataItem["FUNCEmpFullName"].FindControl("lblFuncReporting");
                RadComboBox ddlFunc = (RadComboBox)dataItem["FUNCEmpFullName"].FindControl("ddlEditFuncReporting");
                Label lblLevel = (Label)dataItem["RT_TYPETAG"].FindControl("lblLevel");
                RadComboBox ddlLevel = (RadComboBox)dataItem["RT_TYPETAG"].FindControl("ddlEditLevel");
                Label lblJD = (Label)dataItem["JD_TITLE"].FindControl("lblJD");
                RadComboBox ddlEditJD = (RadComboBox)dataItem["JD_TITLE"].FindControl("ddlEditJD");

                // empSchema and assignJdSchema are created here, but only blRecord, envelope and
                // add are used in this branch.
                IBLEmployee blRecord = SetupBLFactory.GetEmployee();
                IEnvelope envelope = new Envelope();
                IEnvelope add = new Envelope();
                EmployeeSchema empSchema = new EmployeeSchema();
                AssignJdSchema assignJdSchema = new AssignJdSchema();


                // Index 0 of these combos is the placeholder entry, so both must hold a real
                // choice before the reporting lists are rebuilt. Otherwise the else at the end of
                // this block just empties both lists.
                if (ddlReportingType.SelectedIndex > 0 && ddlEditJD.SelectedIndex > 0)
                {
                    ddlAdmin.Items.Clear();
                    ddlFunc.Items.Clear();

                    // A reporting type item whose value is "0" takes the job-position-driven path.
                    // Any other value fills the lists from the reporting type and the current
                    // employee instead.
                    if (ddlReportingType.SelectedValue == "0")
                    {
                        envelope.SetMaster(ddlReportingType.SelectedValue);
                        DataSet dsReporting = (DataSet)blRecord.GetReportingTypebyId(envelope).GetMaster();
                        // Reads RT_JDTAG from the first row returned for the selected reporting
                        // type and parses it as an integer. The first table must hold at least one
                        // row, and this branch has no try block, so a failure here propagates out
                        // of the handler.
                        int id = Convert.ToInt32(dsReporting.Tables[0].Rows[0]["RT_JDTAG"].ToString());

                        if (ddlEditJD.SelectedIndex > 0)
                        {
                            ddlFunc.Items.Clear();
                            ddlAdmin.Items.Clear();
                            add.SetMaster(ddlEditJD.SelectedValue);

                            // The tag picks which lookup fills the administrative list for the
                            // selected job position. A tag of 2 uses GetAdministrativeToEmp, a tag
                            // of 1 uses GetAdministrativeToEmployee, and any other value, for
                            // example 3, leaves the list empty.
                            if (id.ToString() == "2")
                            {
                                DataSet ds = (DataSet)blRecord.GetAdministrativeToEmp(add).GetMaster();

                                if (ds != null)
                                {
                                    if (ds.Tables[0].Rows.Count > 0)
                                    {
                                        ddlAdmin.DataSource = ds.Tables[0];
                                        ddlAdmin.DataTextField = "EmpFullName";
                                        ddlAdmin.DataValueField = "EMP_ID";
                                        ddlAdmin.DataBind();
                                        // Binding replaces the items, and the inserted entry then
                                        // takes index 0. So "Please Select" with value "0" becomes
                                        // the placeholder that the index-greater-than-zero checks
                                        // elsewhere rely on.
                                        ddlAdmin.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                                        ddlAdmin.SelectedIndex = 0;
                                    }
                                    else
                                    {
                                        // When the lookup returns no rows, a blank entry with
                                        // value "0" is added, so the combo still has a selection.
                                        // If the lookup returns null instead, the list stays
                                        // empty.
                                        ddlAdmin.Items.Insert(0, new RadComboBoxItem("", "0"));
                                        ddlAdmin.SelectedIndex = 0;
                                    }
                                }
                            }
                            else
                            {
                                if (id.ToString() == "1")
                                {
                                    DataSet ds = (DataSet)blRecord.GetAdministrativeToEmployee(add).GetMaster();
                                    if (ds != null)
                                    {
                                        if (ds.Tables[0].Rows.Count > 0)
                                        {
                                            ddlAdmin.DataSource = ds.Tables[0];
                                            ddlAdmin.DataTextField = "EmpFullName";
                                            ddlAdmin.DataValueField = "EMP_ID";
                                            ddlAdmin.DataBind();
                                            ddlAdmin.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                                            ddlAdmin.SelectedIndex = 0;
                                        }
                                        else
                                        {
                                            ddlAdmin.Items.Insert(0, new RadComboBoxItem("", "0"));
                                            ddlAdmin.SelectedIndex = 0;
                                        }
                                    }
                                }
                                else
                                {
                                    // Tags other than 1 and 2 leave the administrative list empty.
                                    ddlAdmin.Items.Clear();
                                }
                            }
                            // Loads the same job position into add again before the functional
                            // lookups, which use the same tag rules as the administrative ones
                            // above.
                            add.SetMaster(ddlEditJD.SelectedValue);

                            // A tag of 2 uses GetFunctionalToEmp and a tag of 1 uses
                            // GetFunctionalToEmployee. Empty and null results are handled in the
                            // same way as for the administrative list.
                            if (id.ToString().ToString() == "2")
                            {
                                DataSet ds = (DataSet)blRecord.GetFunctionalToEmp(add).GetMaster();
                                if (ds != null)
                                {
                                    if (ds.Tables[0].Rows.Count > 0)
                                    {
                                        ddlFunc.DataSource = ds.Tables[0];
                                        ddlFunc.DataTextField = "EmpFullName";
                                        ddlFunc.DataValueField = "EMP_ID";
                                        ddlFunc.DataBind();
                                        ddlFunc.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                                        ddlFunc.SelectedIndex = 0;
                                    }
                                    else
                                    {
                                        ddlFunc.Items.Insert(0, new RadComboBoxItem("", "0"));
                                        ddlFunc.SelectedIndex = 0;
                                    }
                                }
                            }
                            else
                            {
                                if (id.ToString() == "1")
                                {
                                    DataSet ds = (DataSet)blRecord.GetFunctionalToEmployee(add).GetMaster();
                                    if (ds != null)
                                    {
                                        if (ds.Tables[0].Rows.Count > 0)
                                        {
                                            ddlFunc.DataSource = ds.Tables[0];
                                            ddlFunc.DataTextField = "EmpFullName";
                                            ddlFunc.DataValueField = "EMP_ID";
                                            ddlFunc.DataBind();
                                            ddlFunc.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                                            ddlFunc.SelectedIndex = 0;
                                        }
                                        else
                                        {
                                            ddlFunc.Items.Insert(0, new RadComboBoxItem("", "0"));
                                            ddlFunc.SelectedIndex = 0;
                                        }
                                    }
                                }
                                else
                                {
                                    ddlFunc.Items.Clear();
                                }
                            }
                        }
                        else
                        {
                            // Only the functional list is cleared on this path, and it is cleared
                            // twice.
                            ddlFunc.Items.Clear();
                            ddlFunc.Items.Clear();
                        }
                    }
                    else
                    {
                        // For reporting types other than "0", both lists come from the selected
                        // reporting type together with the page's employee id, not from the job
                        // position.
                        IBLEmployee dsEmp = SetupBLFactory.GetEmployee();
                        DataSet ds1 = (DataSet)dsEmp.GetEmployeeByReportingType(ddlReportingType.SelectedValue, lblEmp_Id.Text).GetMaster();
                        // The administrative list is bound only when rows come back. With none, it
                        // stays empty after the earlier Clear, with no placeholder item.
                        if (ds1.Tables[0].Rows.Count > 0)
                        {
                            ddlAdmin.DataSource = ds1.Tables[0];
                            ddlAdmin.DataTextField = "EmpFullName";
                            ddlAdmin.DataValueField = "EMP_ID";
                            ddlAdmin.DataBind();
                            ddlAdmin.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                            ddlAdmin.SelectedIndex = 0;
                        }

                        // The functional list is bound without checking for null or row count. An
                        // empty table still ends up holding just the "Please Select" item.
                        DataSet ds2 = (DataSet)dsEmp.GetFuncEmployeeByReportingType(ddlReportingType.SelectedValue, lblEmp_Id.Text).GetMaster();
                        ddlFunc.DataSource = ds2.Tables[0];
                        ddlFunc.DataTextField = "EmpFullName";
                        ddlFunc.DataValueField = "EMP_ID";
                        ddlFunc.DataBind();
                        ddlFunc.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                        ddlFunc.SelectedIndex = 0;
                    }
                }
                else
                {
                    ddlFunc.Items.Clear();
                    ddlAdmin.Items.Clear();
                }
                // Switches the row into edit mode by hiding the display labels and the
                // update/delete buttons, and showing the combos and the edit/cancel buttons. The
                // level and job position combos are shown but are not refilled by this branch.
                update.Visible = false;
                delete.Visible = false;
                lblReportingType.Visible = false;
                lblAdminReporting.Visible = false;
                lblFuncReporting.Visible = false;
                lblLevel.Visible = false;
                lblJD.Visible = false;
                edit.Visible = true;
                cancel.Visible = true;
                ddlReportingType.Visible = true;
                ddlAdmin.Visible = true;
                ddlFunc.Visible = true;
                ddlLevel.Visible = true;
                ddlEditJD.Visible = true;
                // Registered in every branch so that the client-side progress indicator is closed
                // once the postback returns.
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
            // Restores the row's read-only view by reversing the Edit toggles. Nothing is saved
            // and no data is reloaded, so the hidden combos keep whatever was selected in them.
            if (e.CommandName.Equals("CancelAssignId"))
            {
                GridDataItem dataItem = e.Item as GridDataItem;
                ImageButton edit = (ImageButton)dataItem["Action"].FindControl("lnkUpdateAssignId");
                ImageButton cancel = (ImageButton)dataItem["Action"].FindControl("lnkCancelAssignId");
                ImageButton update = (ImageButton)dataItem["Action"].FindControl("lnkEditAssignId");
                ImageButton delete = (ImageButton)dataItem["Action"].FindControl("lnkDeleteAssignId");
                Label lblReportingType = (Label)dataItem["RT_TITLE"].FindControl("lblReportingType");
                RadComboBox ddlReportingType = (RadComboBox)dataItem["RT_TITLE"].FindControl("ddlEditReportingType");
                Label lblAdminReporting = (Label)dataItem["ADMINEmpFullName"].FindControl("lblAdminReporting");
                RadComboBox ddlAdmin = (RadComboBox)dataItem["ADMINEmpFullName"].FindControl("ddlEditAdminReporting");
                Label lblFuncReporting = (Label)dataItem["FUNCEmpFullName"].FindControl("lblFuncReporting");
                RadComboBox ddlFunc = (RadComboBox)dataItem["FUNCEmpFullName"].FindControl("ddlEditFuncReporting");
                Label lblLevel = (Label)dataItem["RT_TYPETAG"].FindControl("lblLevel");
                RadComboBox ddlLevel = (RadComboBox)dataItem["RT_TYPETAG"].FindControl("ddlEditLevel");
                Label lblJD = (Label)dataItem["JD_TITLE"].FindControl("lblJD");
                RadComboBox ddlEditJD = (RadComboBox)dataItem["JD_TITLE"].FindControl("ddlEditJD");

                // Each control here is set to the opposite visibility from the Edit branch.
                update.Visible = true;
                delete.Visible = true;
                lblReportingType.Visible = true;
                lblAdminReporting.Visible = true;
                lblFuncReporting.Visible = true;
                lblLevel.Visible = true;
                lblJD.Visible = true;
                edit.Visible = false;
                cancel.Visible = false;
                ddlReportingType.Visible = false;
                ddlAdmin.Visible = false;
                ddlFunc.Visible = false;
                ddlLevel.Visible = false;
                ddlEditJD.Visible = false;
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
            // Saves the edited reporting assignment of one row.
            if (e.CommandName.Equals("UpdateAssignId"))
            {
                GridDataItem item = (GridDataItem)e.Item;
                ImageButton edit = (ImageButton)((GridEditableItem)item)["Action"].FindControl("lnkUpdateAssignId");
                ImageButton cancel = (ImageButton)((GridEditableItem)item)["Action"].FindControl("lnkCancelAssignId");
                ImageButton update = (ImageButton)((GridEditableItem)item)["Action"].FindControl("lnkEditAssignId");
                ImageButton delete = (ImageButton)((GridEditableItem)item)["Action"].FindControl("lnkDeleteAssignId");
                RadComboBox ddlReportingType = (RadComboBox)((GridEditableItem)item)["RT_TITLE"].FindControl("ddlEditReportingType");
                RadComboBox ddlAdmin = (RadComboBox)((GridEditableItem)item)["ADMINEmpFullName"].FindControl("ddlEditAdminReporting");
                RadComboBox ddlFunc = (RadComboBox)((GridEditableItem)item)["FUNCEmpFullName"].FindControl("ddlEditFuncReporting");
                RadComboBox ddlLevel = (RadComboBox)((GridEditableItem)item)["RT_TYPETAG"].FindControl("ddlEditLevel");
                RadComboBox ddlEditJD = (RadComboBox)((GridEditableItem)item)["JD_TITLE"].FindControl("ddlEditJD");

                // RT_ID and EMP_ID come from the grid's data keys for this row's index, so both
                // must be declared as DataKeyNames on the table view. A missing key makes the
                // indexer return null, and ToString then throws outside the try.
                string RT_ID = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["RT_ID"].ToString();
                string EMP_ID = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["EMP_ID"].ToString();

                try
                {
                    IBLEmployee blRecord = SetupBLFactory.GetEmployee();
                    IEnvelope envelope = new Envelope();
                    AssignJdSchema assignJd = new AssignJdSchema();
                    int result = 0;


                    // Validation requires a job position only when the chosen reporting type has
                    // value "0". The thrown message is shown through the catch below, and nothing
                    // is sent to the business layer.
                    if (ddlReportingType.SelectedIndex > 0)
                    {
                        if (ddlReportingType.SelectedValue == "0")
                        {
                            if (ddlEditJD.SelectedIndex == 0)
                                throw new Exception("Please Select Job Position");
                        }

                    }
                    // The reporting type, both reporting employees and the level are taken as the
                    // combos currently hold them. Placeholder entries contribute their value "0".
                    assignJd.ReportingType = ddlReportingType.SelectedValue;
                    assignJd.AdministrativeReporting = ddlAdmin.SelectedValue;
                    assignJd.FunctionalReporting = ddlFunc.SelectedValue;
                    // Convert.ToInt32 throws on a value that is not an integer. That exception is
                    // caught below and shown as an error message.
                    assignJd.ReportingTypeTag = Convert.ToInt32(ddlLevel.SelectedValue);
                    assignJd.EmployeeId = EMP_ID.ToString();
                    assignJd.ReportingTypeId = RT_ID.ToString();
                    envelope.SetMaster(assignJd);

                    // EditAssignJdU returns an int. Only 1 is treated as success; any other value
                    // leaves the page as it is and shows no message.
                    result = blRecord.EditAssignJdU(envelope);

                    if (result == 1)
                    {
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;

                        // For a reporting type of "0" with a job position chosen,
                        // InsertUpdateJDAndReporting is also called. It receives the functional
                        // reporting value before the administrative one, and the employee id from
                        // lblEmp_Id rather than the row's EMP_ID key.
                        if (ddlEditJD.SelectedIndex > 0)
                        {
                            if (ddlReportingType.SelectedValue == "0")
                                InsertUpdateJDAndReporting(lblEmp_Id.Text, ddlEditJD.SelectedValue, assignJd.FunctionalReporting, assignJd.AdministrativeReporting);
                        }
                        // EmployeeAssignJd is run with the page's employee id before the grid is
                        // rebound, and the grid leaves edit mode because it is rebound.
                        EmployeeAssignJd(lblEmp_Id.Text);
                        RadGridAssignJd.DataBind();
                        Utilities.SetMessage(lblMessage, "Record Updated Successfully", MessageType.Success);
                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }

                }
                catch (Exception ex)
                {
                    // Failures from validation, parsing or the business layer all end here. The
                    // error image replaces the success image.
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    // If Utilities.GetExceptionMessage returns a message for the raw text, that
                    // message is shown. When it returns null, the raw exception message is shown
                    // instead.
                    string Exception = Utilities.GetExceptionMessage(ex.Message);
                    if (Exception != null)
                        Utilities.SetMessage(lblMessage, Exception, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }
            // Removes the row's reporting assignment, identified by the row's EMP_ID and RT_ID
            // data keys.
            if (e.CommandName.Equals("DeleteAssignId"))
            {
                GridDataItem item = (GridDataItem)e.Item;
                // These key reads happen before the try block, so a failure here is not turned
                // into an on-page message.
                string EMP_ID = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["EMP_ID"].ToString();
                string RT_ID = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["RT_ID"].ToString();
                int result = 0;

                IBLEmployee blRecord = SetupBLFactory.GetEmployee();
                IEnvelope envelope = new Envelope();
                AssignJdSchema assignJd = new AssignJdSchema();

                try
                {
                    assignJd.EmployeeId = EMP_ID.ToString();
                    assignJd.ReportingTypeId = RT_ID.ToString();
                    envelope.SetMaster(assignJd);

                    // Only EmployeeId and ReportingTypeId are set on the schema for removal. A
                    // result other than 1 produces no refresh and no message.
                    result = blRecord.RemoveEmployeeAssignJd(envelope);
                    if (result == 1)
                    {
                        EmployeeAssignJd(lblEmp_Id.Text);
                        RadGridAssignJd.DataBind();
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        Utilities.SetMessage(lblMessage, "Record Deleted Successfully", MessageType.Success);
                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }
                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    string Exception = Utilities.GetExceptionMessage(ex.Message);
                    if (Exception != null)
                        Utilities.SetMessage(lblMessage, Exception, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }
            // Creates a new reporting assignment from the grid's footer row, whose combos have Add
            // IDs that differ from the per-row Edit IDs.
            if (e.CommandName.Equals("AddNew"))
            {
                try
                {
                    IBLEmployee blEmploeeAssignJd = SetupBLFactory.GetEmployee();
                    IEnvelope envelope = new Envelope();
                    AssignJdSchema assignJd = new AssignJdSchema();
                    int result = 0;
                    // The cast is inside the try, so if the command is raised from something other
                    // than the footer, the InvalidCastException is reported as an error message.
                    GridFooterItem footerItem = (GridFooterItem)e.Item;

                    RadComboBox ddlReportingType = (RadComboBox)(footerItem["RT_TITLE"].FindControl("ddlAddReportingType"));
                    RadComboBox ddlAdmin = (RadComboBox)(footerItem["ADMINEmpFullName"].FindControl("ddlAddAdminReporting"));
                    RadComboBox ddlFunc = (RadComboBox)(footerItem["FUNCEmpFullName"].FindControl("ddlAddFuncReporting"));
                    RadComboBox ddlLevel = (RadComboBox)(footerItem["RT_TYPETAG"].FindControl("ddlAddLevel"));
                    RadComboBox ddlJD = (RadComboBox)(footerItem["JD_TITLE"].FindControl("ddlAddJD"));

                    // Uses the same job position rule as Update: it applies only when a real
                    // reporting type with value "0" is selected.
                    if (ddlReportingType.SelectedIndex > 0)
                    {
                        if (ddlReportingType.SelectedValue == "0")
                        {
                            if (ddlJD.SelectedIndex == 0)
                                throw new Exception("Please Select Job Position");
                        }
                    }
                    assignJd.ReportingType = ddlReportingType.SelectedValue;
                    // The new record belongs to the page's employee. No ReportingTypeId is set
                    // here, unlike Update and Delete.
                    assignJd.EmployeeId = lblEmp_Id.Text;
                    assignJd.AdministrativeReporting = ddlAdmin.SelectedValue;
                    assignJd.FunctionalReporting = ddlFunc.SelectedValue;
                    assignJd.ReportingTypeTag = Convert.ToInt32(ddlLevel.SelectedValue);
                    envelope.SetMaster(assignJd);

                    // CreateAssignJdU follows the same convention as the other calls: 1 means
                    // success, and any other value is silently ignored.
                    result = blEmploeeAssignJd.CreateAssignJdU(envelope);

                    if (result == 1)
                    {
                        // After a successful insert, a reporting type of "0" with a job position
                        // chosen also calls InsertUpdateJDAndReporting, passing the functional
                        // reporting value before the administrative one.
                        if (ddlJD.SelectedIndex > 0)
                        {
                            if (ddlReportingType.SelectedValue == "0")
                                InsertUpdateJDAndReporting(lblEmp_Id.Text, ddlJD.SelectedValue, assignJd.FunctionalReporting, assignJd.AdministrativeReporting);
                        }
                        EmployeeAssignJd(lblEmp_Id.Text);
                        RadGridAssignJd.DataBind();
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Success);
                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }

                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    // Errors are shown in the same way as in the Update and Delete branches.
                    string Exception = Utilities.GetExceptionMessage(ex.Message);
                    if (Exception != null)
                        Utilities.SetMessage(lblMessage, Exception, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }
        }

        #endregion
    } 
}
