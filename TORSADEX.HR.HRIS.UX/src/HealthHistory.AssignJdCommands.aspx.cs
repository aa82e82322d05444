/*
 * Handles the row commands and reporting-type changes of the RadGridAssignJd grid, where each row
 * links an employee to a reporting type, an administrative and a functional reporting person, and
 * a level. Edit and Cancel only swap labels for combo boxes inside one row. Update, Delete and
 * AddNew fill an AssignJdSchema, wrap it in an Envelope through SetMaster, and pass it to the
 * employee business object from SetupBLFactory. When exactly one row is affected, they reload
 * through EmployeeAssignJd and rebind the grid. The two SelectedIndexChanged handlers refill the
 * reporting combos of the footer add row or of an edited row, based on the RT_JDTAG value of the
 * chosen reporting type.
 */
namespace TORSADEX.HR.HRIS.UX
{
    public partial class HealthHistory : BaseClass
    {
        /// <summary>
        /// Dispatches on e.CommandName, compared case-sensitively with Equals. Edit, Cancel, Update
        /// and Delete cast e.Item to a data row, and AddNew casts it to the footer row. Only the
        /// AddNew branch does its cast inside a try block; in the other branches a failed cast or
        /// lookup propagates out of the handler.
        /// </summary>
        protected void RadGridAssignJd_ItemCommand(object source, Telerik.Web.UI.GridCommandEventArgs e)
        {
            // Switches the row into editing by control visibility alone, without putting the grid
            // into its own edit mode. The combos are shown with whatever items and selection they
            // already hold, because this branch neither loads nor preselects them.
            if (e.CommandName.Equals("EditAssignId"))
            {
                Telerik.Web.UI.GridDataItem item = (Telerik.Web.UI.GridDataItem)e.Item;
                // Each control is found by ID inside a named column cell. If a template lacks that
                // ID, FindControl returns null and the Visible assignments below throw
                // NullReferenceException.
                System.Web.UI.WebControls.ImageButton Edit_btnupdate = (System.Web.UI.WebControls.ImageButton)((Telerik.Web.UI.GridEditableItem)item)["Action"].FindControl("lnkUpdateAssignId");
                System.Web.UI.WebControls.ImageButton Edit_btncancel = (System.Web.UI.WebControls.ImageButton)((Telerik.Web.UI.GridEditableItem)item)["Action"].FindControl("lnkCancelAssignId");
                System.Web.UI.WebControls.ImageButton Edit_btnEdit = (System.Web.UI.WebControls.ImageButton)((Telerik.Web.UI.GridEditableItem)item)["Action"].FindControl("lnkEditAssignId");
                System.Web.UI.WebControls.ImageButton Edit_btnRemove = (System.Web.UI.WebControls.ImageButton)((Telerik.Web.UI.GridEditableItem)item)["Action"].FindControl("lnkDeleteAssignId");
                // Each field has a display label and an editing combo in the same cell, so the
                // toggle swaps one for the other in place.
                System.Web.UI.WebControls.Label lblReportingType = (System.Web.UI.WebControls.Label)((Telerik.Web.UI.GridEditableItem)item)["RT_TITLE"].FindControl("lblReportingType");
                Telerik.Web.UI.RadComboBox ddReportingType = (Telerik.Web.UI.RadComboBox)((Telerik.Web.UI.GridEditableItem)item)["RT_TITLE"].FindControl("ddlEditReportingType");
                System.Web.UI.WebControls.Label lblAdministrativeReporting = (System.Web.UI.WebControls.Label)((Telerik.Web.UI.GridEditableItem)item)["ADMINEmpFullName"].FindControl("lblAdminReporting");
                Telerik.Web.UI.RadComboBox ddlAdminReporting = (Telerik.Web.UI.RadComboBox)((Telerik.Web.UI.GridEditableItem)item)["ADMINEmpFullName"].FindControl("ddlEditAdminReporting");
                System.Web.UI.WebControls.Label lblFunctionalReporting = (System.Web.UI.WebControls.Label)((Telerik.Web.UI.GridEditableItem)item)["FUNCEmpFullName"].FindControl("lblFuncReporting");
                Telerik.Web.UI.RadComboBox ddlFuncReporting = (Telerik.Web.UI.RadComboBox)((Telerik.Web.UI.GridEditableItem)item)["FUNCEmpFullName"].FindControl("ddlEditFuncReporting");
                System.Web.UI.WebControls.Label lblreportinglevel = (System.Web.UI.WebControls.Label)((Telerik.Web.UI.GridEditableItem)item)["RT_TYPETAG"].FindControl("lblLevel");
                Telerik.Web.UI.RadComboBox ddreportinglevel = (Telerik.Web.UI.RadComboBox)((Telerik.Web.UI.GridEditableItem)item)["RT_TYPETAG"].FindControl("ddlEditLevel");
                // Hides Edit, Delete and the four labels, then shows Update, Cancel and the four
                // combos, so the row offers only one pair of actions at a time.
                Edit_btnEdit.Visible = false;
                Edit_btnRemove.Visible = false;
                lblReportingType.Visible = false;
                lblAdministrativeReporting.Visible = false;
                lblFunctionalReporting.Visible = false;
                lblreportinglevel.Visible = false;
                Edit_btnupdate.Visible = true;
                Edit_btncancel.Visible = true;
                ddReportingType.Visible = true;
                ddlAdminReporting.Visible = true;
                ddlFuncReporting.Visible = true;
                ddreportinglevel.Visible = true;
                // Registers the script under the key closeRemoveToolTip with script tags added
                // (last argument true), so $.hideprogress() runs in the browser when the response
                // renders. Every branch uses the same type and key, and ScriptManager adds a
                // script with a repeated type and key only once per response.
                System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
            // This test starts a separate if/else-if chain from the Edit test above, so an
            // EditAssignId command is also compared against the names below and matches none of
            // them.
            if (e.CommandName.Equals("CancelAssignId"))
            {
                Telerik.Web.UI.GridDataItem item = (Telerik.Web.UI.GridDataItem)e.Item;
                System.Web.UI.WebControls.ImageButton Edit_btnupdate = (System.Web.UI.WebControls.ImageButton)((Telerik.Web.UI.GridEditableItem)item)["Action"].FindControl("lnkUpdateAssignId");
                System.Web.UI.WebControls.ImageButton Edit_btncancel = (System.Web.UI.WebControls.ImageButton)((Telerik.Web.UI.GridEditableItem)item)["Action"].FindControl("lnkCancelAssignId");
                System.Web.UI.WebControls.ImageButton Edit_btnEdit = (System.Web.UI.WebControls.ImageButton)((Telerik.Web.UI.GridEditableItem)item)["Action"].FindControl("lnkEditAssignId");
                System.Web.UI.WebControls.ImageButton Edit_btnRemove = (System.Web.UI.WebControls.ImageButton)((Telerik.Web.UI.GridEditableItem)item)["Action"].FindControl("lnkDeleteAssignId");
                System.Web.UI.WebControls.Label lblReportingType = (System.Web.UI.WebControls.Label)((Telerik.Web.UI.GridEditableItem)item)["RT_TITLE"].FindControl("lblReportingType");
                Telerik.Web.UI.RadComboBox ddReportingType = (Telerik.Web.UI.RadComboBox)((Telerik.Web.UI.GridEditableItem)item)["RT_TITLE"].FindControl("ddlEditReportingType");
                System.Web.UI.WebControls.Label lblAdministrativeReporting = (System.Web.UI.WebControls.Label)((Telerik.Web.UI.GridEditableItem)item)["ADMINEmpFullName"].FindControl("lblAdminReporting");
                Telerik.Web.UI.RadComboBox ddlAdminReporting = (Telerik.Web.UI.RadComboBox)((Telerik.Web.UI.GridEditableItem)item)["ADMINEmpFullName"].FindControl("ddlEditAdminReporting");
                System.Web.UI.WebControls.Label lblFunctionalReporting = (System.Web.UI.WebControls.Label)((Telerik.Web.UI.GridEditableItem)item)["FUNCEmpFullName"].FindControl("lblFuncReporting");
                Telerik.Web.UI.RadComboBox ddlFuncReporting = (Telerik.Web.UI.RadComboBox)((Telerik.Web.UI.GridEditableItem)item)["FUNCEmpFullName"].FindControl("ddlEditFuncReporting");
                System.Web.UI.WebControls.Label lblreportinglevel = (System.Web.UI.WebControls.Label)((Telerik.Web.UI.GridEditableItem)item)["RT_TYPETAG"].FindControl("lblLevel");
                Telerik.Web.UI.RadComboBox ddreportinglevel = (Telerik.Web.UI.RadComboBox)((Telerik.Web.UI.GridEditableItem)item)["RT_TYPETAG"].FindControl("ddlEditLevel");
                // Mirrors the Edit branch: the labels and Edit/Delete come back, and Update/Cancel
                // and the combos are hidden. Nothing is saved, and the hidden combos keep their
                // current selection.
                Edit_btnEdit.Visible = true;
                Edit_btnRemove.Visible = true;
                lblReportingType.Visible = true;
                lblAdministrativeReporting.Visible = true;
                lblFunctionalReporting.Visible = true;
                lblreportinglevel.Visible = true;
                Edit_btnupdate.Visible = false;
                Edit_btncancel.Visible = false;
                ddReportingType.Visible = false;
                ddlAdminReporting.Visible = false;
                ddlFuncReporting.Visible = false;
                ddreportinglevel.Visible = false;
                System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
            else if (e.CommandName.Equals("UpdateAssignId"))
            {
                // Declared before the try block, but it is only assigned and read inside it.
                int rowsAffected = 0;
                Telerik.Web.UI.GridDataItem item = (Telerik.Web.UI.GridDataItem)e.Item;
                System.Web.UI.WebControls.ImageButton Edit_btnupdate = (System.Web.UI.WebControls.ImageButton)((Telerik.Web.UI.GridEditableItem)item)["Action"].FindControl("lnkUpdateAssignId");
                System.Web.UI.WebControls.ImageButton Edit_btncancel = (System.Web.UI.WebControls.ImageButton)((Telerik.Web.UI.GridEditableItem)item)["Action"].FindControl("lnkCancelAssignId");
                System.Web.UI.WebControls.ImageButton Edit_btnEdit = (System.Web.UI.WebControls.ImageButton)((Telerik.Web.UI.GridEditableItem)item)["Action"].FindControl("lnkEditAssignId");
                System.Web.UI.WebControls.ImageButton Edit_btnRemove = (System.Web.UI.WebControls.ImageButton)((Telerik.Web.UI.GridEditableItem)item)["Action"].FindControl("lnkDeleteAssignId");
                // The values to save come from the four edit combos of this row, not from the
                // labels.
                Telerik.Web.UI.RadComboBox ddlReportingType = (Telerik.Web.UI.RadComboBox)((Telerik.Web.UI.GridEditableItem)item)["RT_TITLE"].FindControl("ddlEditReportingType");
                Telerik.Web.UI.RadComboBox ddlAdminReporting = (Telerik.Web.UI.RadComboBox)((Telerik.Web.UI.GridEditableItem)item)["ADMINEmpFullName"].FindControl("ddlEditAdminReporting");
                Telerik.Web.UI.RadComboBox ddlFuncReporting = (Telerik.Web.UI.RadComboBox)((Telerik.Web.UI.GridEditableItem)item)["FUNCEmpFullName"].FindControl("ddlEditFuncReporting");
                Telerik.Web.UI.RadComboBox ddlreportinglevel = (Telerik.Web.UI.RadComboBox)((Telerik.Web.UI.GridEditableItem)item)["RT_TYPETAG"].FindControl("ddlEditLevel");
                // The row identity comes from the grid's data keys, indexed by ItemIndex, so RT_ID
                // and EMP_ID must be among the grid's data key names. A missing or null key value
                // makes ToString throw here, outside the try block.
                string reportingTypeId = item.OwnerTableView.DataKeyValues[item.ItemIndex]["RT_ID"].ToString();
                string empid = item.OwnerTableView.DataKeyValues[item.ItemIndex]["EMP_ID"].ToString();
                try
                {
                    // Each command creates its own business object from
                    // SetupBLFactory.GetEmployee, along with a new envelope and schema.
                    TORSADEX.HR.HRIS.SETUP.CORE.IBLEmployee EmployeeBLObj = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetEmployee();
                    TORSADEX.HR.HRIS.CORE.IEnvelope envObj = new TORSADEX.HR.HRIS.CORE.Envelope();
                    TORSADEX.HR.HRIS.SETUP.CORE.AssignJdSchema schmaAssignJd = new TORSADEX.HR.HRIS.SETUP.CORE.AssignJdSchema();
                    rowsAffected = 0;
                    // The SelectedValue strings are passed as they are. A combo filled by the
                    // handlers below and left untouched therefore sends the placeholder value "0".
                    schmaAssignJd.ReportingType = ddlReportingType.SelectedValue;
                    schmaAssignJd.AdministrativeReporting = ddlAdminReporting.SelectedValue;
                    schmaAssignJd.FunctionalReporting = ddlFuncReporting.SelectedValue;
                    // Convert.ToInt32 parses the level text, so "2" becomes 2. An empty or
                    // non-numeric value throws FormatException and lands in the catch, so nothing
                    // is saved and the error is shown.
                    schmaAssignJd.ReportingTypeTag = System.Convert.ToInt32(ddlreportinglevel.SelectedValue);
                    // The two key values read from the row are sent together with the four new
                    // values.
                    schmaAssignJd.EmployeeId = empid.ToString();
                    schmaAssignJd.ReportingTypeId = reportingTypeId.ToString();
                    // SetMaster places the schema in the envelope. EditAssignJdU receives only the
                    // envelope and returns a row count.
                    envObj.SetMaster(schmaAssignJd);
                    rowsAffected = EmployeeBLObj.EditAssignJdU(envObj);
                    // Only a count of exactly 1 counts as success. Any other count skips the
                    // reload, the message and the hideprogress script, leaving the message label
                    // and images as they were.
                    if (rowsAffected == 1)
                    {
                        this.imgsuccess.Visible = true;
                        this.imgerror.Visible = false;
                        // EmployeeAssignJd runs with the page-level employee id from lblEmp_Id
                        // before DataBind, so the rebind follows whatever that call sets up.
                        // Reversing the two calls would rebind first.
                        this.EmployeeAssignJd(lblEmp_Id.Text);
                        RadGridAssignJd.DataBind();
                        // SetMessage takes the label, the text and a MessageType. The success and
                        // error images are toggled separately next to it.
                        TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(this.lblMessage, "Record Updated Successfully", TORSADEX.HR.HRIS.CORE.MessageType.Success);
                        System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }
                catch (System.Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    // GetExceptionMessage receives the raw exception text. If it returns a
                    // non-null string, that string is shown; otherwise the raw ex.Message is
                    // shown.
                    string errorMessage = TORSADEX.HR.HRIS.CORE.Utilities.GetExceptionMessage(ex.Message);
                    if (errorMessage != null)
                        TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, errorMessage, TORSADEX.HR.HRIS.CORE.MessageType.Error);
                    else
                        TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, ex.Message, TORSADEX.HR.HRIS.CORE.MessageType.Error);
                    // The script is registered in the catch as well, so the client progress
                    // indicator is also dismissed after a failure.
                    System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }
            else if (e.CommandName.Equals("DeleteAssignId"))
            {
                // Delete runs straight from the command, with no confirmation step in this
                // handler. It identifies the row by the same EMP_ID and RT_ID data keys as Update.
                // Both lookups run before the try block, so a missing key throws out of the
                // handler.
                Telerik.Web.UI.GridDataItem item = (Telerik.Web.UI.GridDataItem)(e.Item);
                string empid = item.OwnerTableView.DataKeyValues[item.ItemIndex]["EMP_ID"].ToString();
                string reportingTypeId = item.OwnerTableView.DataKeyValues[item.ItemIndex]["RT_ID"].ToString();
                int rowsAffected = 0;
                TORSADEX.HR.HRIS.SETUP.CORE.IBLEmployee EmployeeBLObj = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetEmployee();
                TORSADEX.HR.HRIS.CORE.IEnvelope envObj = new TORSADEX.HR.HRIS.CORE.Envelope();
                // Only EmployeeId and ReportingTypeId are set on this schema; no reporting values
                // or level are needed for removal.
                TORSADEX.HR.HRIS.SETUP.CORE.AssignJdSchema schmaAssignJd = new TORSADEX.HR.HRIS.SETUP.CORE.AssignJdSchema();
                try
                {
                    schmaAssignJd.EmployeeId = empid.ToString();
                    schmaAssignJd.ReportingTypeId = reportingTypeId.ToString();
                    envObj.SetMaster(schmaAssignJd);
                    // RemoveEmployeeAssignJd returns a count. As with Update, only exactly 1
                    // triggers the reload, the message and the script.
                    rowsAffected = EmployeeBLObj.RemoveEmployeeAssignJd(envObj);
                    if (rowsAffected == 1)
                    {
                        this.EmployeeAssignJd(lblEmp_Id.Text);
                        this.RadGridAssignJd.DataBind();
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, "Record Deleted Successfully", TORSADEX.HR.HRIS.CORE.MessageType.Success);
                        System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }
                catch (System.Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    string errorMessage = TORSADEX.HR.HRIS.CORE.Utilities.GetExceptionMessage(ex.Message);
                    if (errorMessage != null)
                        TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, errorMessage, TORSADEX.HR.HRIS.CORE.MessageType.Error);
                    else
                        TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, ex.Message, TORSADEX.HR.HRIS.CORE.MessageType.Error);
                    System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }
            else if (e.CommandName.Equals("AddNew"))
            {
                // The whole AddNew branch, including the footer cast and control lookups, sits
                // inside the try, so a failure there appears as an error message instead of
                // escaping the handler.
                try
                {
                    TORSADEX.HR.HRIS.SETUP.CORE.IBLEmployee EmployeeBLObj = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetEmployee();
                    TORSADEX.HR.HRIS.CORE.IEnvelope envObj = new TORSADEX.HR.HRIS.CORE.Envelope();
                    TORSADEX.HR.HRIS.SETUP.CORE.AssignJdSchema schmaAssignJd = new TORSADEX.HR.HRIS.SETUP.CORE.AssignJdSchema();
                    int rowsAffected = 0;
                    // The footer item is indexed by column name in the same way as data rows. Its
                    // add combos use their own IDs (ddlAdd...) separate from the edit combos.
                    Telerik.Web.UI.GridFooterItem item = (Telerik.Web.UI.GridFooterItem)(e.Item);
                    Telerik.Web.UI.RadComboBox addReportingType = (Telerik.Web.UI.RadComboBox)item["RT_TITLE"].FindControl("ddlAddReportingType");
                    Telerik.Web.UI.RadComboBox addAdministrativeReporting = (Telerik.Web.UI.RadComboBox)item["ADMINEmpFullName"].FindControl("ddlAddAdminReporting");
                    Telerik.Web.UI.RadComboBox addFunctionalReporting = (Telerik.Web.UI.RadComboBox)item["FUNCEmpFullName"].FindControl("ddlAddFuncReporting");
                    Telerik.Web.UI.RadComboBox addreportinglevel = (Telerik.Web.UI.RadComboBox)item["RT_TYPETAG"].FindControl("ddlAddLevel");
                    schmaAssignJd.ReportingType = addReportingType.SelectedValue;
                    // A new row belongs to the employee in lblEmp_Id, because the footer carries
                    // no data key. ReportingTypeId is not set for a create.
                    schmaAssignJd.EmployeeId = lblEmp_Id.Text;
                    schmaAssignJd.AdministrativeReporting = addAdministrativeReporting.SelectedValue;
                    schmaAssignJd.FunctionalReporting = addFunctionalReporting.SelectedValue;
                    // Same parse as in Update: an empty or non-numeric level aborts the save with
                    // FormatException before CreateAssignJdU is called.
                    schmaAssignJd.ReportingTypeTag = System.Convert.ToInt32(addreportinglevel.SelectedValue);
                    envObj.SetMaster(schmaAssignJd);
                    // CreateAssignJdU receives the envelope and returns a count. An exception from
                    // it is reported by the catch, while a return other than 1 shows nothing at
                    // all.
                    rowsAffected = EmployeeBLObj.CreateAssignJdU(envObj);
                    if (rowsAffected == 1)
                    {
                        this.EmployeeAssignJd(lblEmp_Id.Text);
                        this.RadGridAssignJd.DataBind();
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, "Record Saved Successfully", TORSADEX.HR.HRIS.CORE.MessageType.Success);
                        System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }
                catch (System.Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    string errorMessage = TORSADEX.HR.HRIS.CORE.Utilities.GetExceptionMessage(ex.Message);
                    if (errorMessage != null)
                        TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, errorMessage, TORSADEX.HR.HRIS.CORE.MessageType.Error);
                    else
                        TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, ex.Message, TORSADEX.HR.HRIS.CORE.MessageType.Error);
                    System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }
        }
        /// <summary>
        /// Refills the administrative and functional reporting combos of the footer add row after a
        /// reporting type is chosen. It fetches that type through GetReportingTypebyId and reads
        /// RT_JDTAG as an integer. Tag 1 uses GetAdministrativeToEmployee and
        /// GetFunctionalToEmployee, tag 2 uses GetAdministrativeToEmp and GetFunctionalToEmp, and
        /// tag 0 fills both combos from one GetAdminReportingbyId result. Any other tag leaves both
        /// combos as they were.
        /// </summary>
        protected void ddlAddReportingType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                Telerik.Web.UI.RadComboBox addReportingType = (sender as Telerik.Web.UI.RadComboBox);
                // The sender's NamingContainer is taken as the footer item holding the add combos.
                // If it is not a footer, the as-cast yields null, the indexer throws, and the
                // catch reports it.
                Telerik.Web.UI.GridFooterItem addFooterItem = (addReportingType.NamingContainer as Telerik.Web.UI.GridFooterItem);
                Telerik.Web.UI.RadComboBox ddlAddReportingType = (Telerik.Web.UI.RadComboBox)addFooterItem["RT_TITLE"].FindControl("ddlAddReportingType");
                Telerik.Web.UI.RadComboBox ddlAdminReporting = (Telerik.Web.UI.RadComboBox)addFooterItem["ADMINEmpFullName"].FindControl("ddlAddAdminReporting");
                Telerik.Web.UI.RadComboBox ddlFuncReporting = (Telerik.Web.UI.RadComboBox)addFooterItem["FUNCEmpFullName"].FindControl("ddlAddFuncReporting");
                TORSADEX.HR.HRIS.SETUP.CORE.IBLEmployee EmployeeBLObj = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetEmployee();
                TORSADEX.HR.HRIS.CORE.IEnvelope envobj1 = new TORSADEX.HR.HRIS.CORE.Envelope();
                TORSADEX.HR.HRIS.SETUP.CORE.EmployeeSchema schmaEmp = new TORSADEX.HR.HRIS.SETUP.CORE.EmployeeSchema();
                TORSADEX.HR.HRIS.SETUP.CORE.AssignJdSchema assignJdObj = new TORSADEX.HR.HRIS.SETUP.CORE.AssignJdSchema();
                // The envelope holds only the selected value string. Every lookup below receives
                // this same envelope, so each gets that reporting type value.
                envobj1.SetMaster(ddlAddReportingType.SelectedValue);
                System.Data.DataSet reportingType = (System.Data.DataSet)EmployeeBLObj.GetReportingTypebyId(envobj1).GetMaster();
                // Reads RT_JDTAG from the first row of the first table. An empty result throws
                // IndexOutOfRangeException and a non-numeric tag throws FormatException; both are
                // caught below, and the combos keep their old items.
                int id = System.Convert.ToInt32(reportingType.Tables[0].Rows[0]["RT_JDTAG"].ToString());
                // Separate factory instances serve the tag 1 and 2 lookups and the tag 0 lookup.
                TORSADEX.HR.HRIS.SETUP.CORE.IBLEmployee EmployeeBLObj2 = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetEmployee();
                System.Data.DataSet ds;
                // Tags are compared in string form after parsing, so a stored "01" becomes 1 and
                // still matches "1".
                if (id.ToString() == "1")
                {
                    ds = (System.Data.DataSet)EmployeeBLObj2.GetAdministrativeToEmployee(envobj1).GetMaster();
                    // A null data set, or one with no rows, leaves ddlAdminReporting untouched, so
                    // it may still list people from an earlier selection.
                    if (ds != null)
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            // Binds EmpFullName as text and EMP_ID as value. A "Please Select"
                            // item with value "0" is then inserted first and selected, so saving
                            // without a choice sends "0".
                            ddlAdminReporting.DataSource = ds.Tables[0];
                            ddlAdminReporting.DataTextField = "EmpFullName";
                            ddlAdminReporting.DataValueField = "EMP_ID";
                            ddlAdminReporting.DataBind();
                            ddlAdminReporting.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("Please Select", "0"));
                            ddlAdminReporting.SelectedIndex = 0;
                        }
                }
                else if (id.ToString() == "2")
                {
                    ds = (System.Data.DataSet)EmployeeBLObj2.GetAdministrativeToEmp(envobj1).GetMaster();
                    if (ds != null)
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            ddlAdminReporting.DataSource = ds.Tables[0];
                            ddlAdminReporting.DataTextField = "EmpFullName";
                            ddlAdminReporting.DataValueField = "EMP_ID";
                            ddlAdminReporting.DataBind();
                            ddlAdminReporting.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("Please Select", "0"));
                            ddlAdminReporting.SelectedIndex = 0;
                        }
                }
                // The functional combo is chosen by a second test on the same tag, so for tag 1 or
                // 2 both combos are rebound from their matching sources.
                if (id.ToString() == "1")
                {
                    ds = (System.Data.DataSet)EmployeeBLObj2.GetFunctionalToEmployee(envobj1).GetMaster();
                    if (ds != null)
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            ddlFuncReporting.DataSource = ds.Tables[0];
                            ddlFuncReporting.DataTextField = "EmpFullName";
                            ddlFuncReporting.DataValueField = "EMP_ID";
                            ddlFuncReporting.DataBind();
                            ddlFuncReporting.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("Please Select", "0"));
                            ddlFuncReporting.SelectedIndex = 0;
                        }
                }
                else if (id.ToString() == "2")
                {
                    ds = (System.Data.DataSet)EmployeeBLObj2.GetFunctionalToEmp(envobj1).GetMaster();
                    if (ds != null)
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            ddlFuncReporting.DataSource = ds.Tables[0];
                            ddlFuncReporting.DataTextField = "EmpFullName";
                            ddlFuncReporting.DataValueField = "EMP_ID";
                            ddlFuncReporting.DataBind();
                            ddlFuncReporting.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("Please Select", "0"));
                            ddlFuncReporting.SelectedIndex = 0;
                        }
                }
                TORSADEX.HR.HRIS.SETUP.CORE.IBLEmployee EmployeeBLObj3 = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetEmployee();
                string IDS = ddlAddReportingType.SelectedValue;
                // The envelope is set again to the selected reporting type value before the tag 0
                // lookup.
                envobj1.SetMaster(IDS);
                // Tag 0 fills both combos from one result set, so administrative and functional
                // reporting offer the same people.
                if (id.ToString() == "0")
                {
                    ds = (System.Data.DataSet)EmployeeBLObj3.GetAdminReportingbyId(envobj1).GetMaster();
                    if (ds != null)
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            ddlFuncReporting.DataSource = ds.Tables[0];
                            ddlFuncReporting.DataTextField = "EmpFullName";
                            ddlFuncReporting.DataValueField = "EMP_ID";
                            ddlFuncReporting.DataBind();
                            ddlFuncReporting.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("Please Select", "0"));
                            ddlFuncReporting.SelectedIndex = 0;
                            // The same table is bound to both combos, and each gets its own
                            // placeholder item, so both start at "Please Select".
                            ddlAdminReporting.DataSource = ds.Tables[0];
                            ddlAdminReporting.DataTextField = "EmpFullName";
                            ddlAdminReporting.DataValueField = "EMP_ID";
                            ddlAdminReporting.DataBind();
                            ddlAdminReporting.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("Please Select", "0"));
                            ddlAdminReporting.SelectedIndex = 0;
                        }
                }
            }
            catch (System.Exception ex)
            {
                // Unlike the command handler, this catch shows ex.Message without passing it
                // through GetExceptionMessage, and it registers no hideprogress script.
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, ex.Message, TORSADEX.HR.HRIS.CORE.MessageType.Error);
            }


        }
        /// <summary>
        /// Performs the same refill as the footer handler, but for the combos of the data row being
        /// edited, reading the type from ddlEditReportingType. The same RT_JDTAG rules apply. Any
        /// combo that is rebound starts at "Please Select", so the row's earlier choice in it is
        /// not kept.
        /// </summary>
        protected void ddlEditReportingType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                Telerik.Web.UI.RadComboBox radCombobox = (sender as Telerik.Web.UI.RadComboBox);
                // Here the NamingContainer is the grid data row, not the footer, so only that
                // row's edit combos change and other rows are unaffected.
                Telerik.Web.UI.GridDataItem dataItem = (radCombobox.NamingContainer as Telerik.Web.UI.GridDataItem);
                Telerik.Web.UI.RadComboBox ddlEditReportingType = (Telerik.Web.UI.RadComboBox)dataItem["RT_TITLE"].FindControl("ddlEditReportingType");
                Telerik.Web.UI.RadComboBox ddlAdminReporting = (Telerik.Web.UI.RadComboBox)dataItem["ADMINEmpFullName"].FindControl("ddlEditAdminReporting");
                Telerik.Web.UI.RadComboBox ddlFuncReporting = (Telerik.Web.UI.RadComboBox)dataItem["FUNCEmpFullName"].FindControl("ddlEditFuncReporting");
                TORSADEX.HR.HRIS.SETUP.CORE.IBLEmployee EmployeeBLObj = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetEmployee();
                TORSADEX.HR.HRIS.CORE.IEnvelope envobj1 = new TORSADEX.HR.HRIS.CORE.Envelope();
                TORSADEX.HR.HRIS.SETUP.CORE.EmployeeSchema schmaEmp = new TORSADEX.HR.HRIS.SETUP.CORE.EmployeeSchema();
                TORSADEX.HR.HRIS.SETUP.CORE.AssignJdSchema assignJdObj = new TORSADEX.HR.HRIS.SETUP.CORE.AssignJdSchema();
                envobj1.SetMaster(ddlEditReportingType.SelectedValue);
                System.Data.DataSet drreportingType = (System.Data.DataSet)EmployeeBLObj.GetReportingTypebyId(envobj1).GetMaster();
                // For example, an RT_JDTAG of 2 selects GetAdministrativeToEmp and
                // GetFunctionalToEmp below, 0 selects GetAdminReportingbyId for both combos, and 3
                // matches no branch and changes nothing.
                int id = System.Convert.ToInt32(drreportingType.Tables[0].Rows[0]["RT_JDTAG"].ToString());
                TORSADEX.HR.HRIS.SETUP.CORE.IBLEmployee EmployeeBLObj2 = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetEmployee();
                System.Data.DataSet ds;
                if (id.ToString() == "1")
                {
                    // Uses the same lookups as the footer handler, with the envelope holding the
                    // edited row's reporting type value.
                    ds = (System.Data.DataSet)EmployeeBLObj2.GetAdministrativeToEmployee(envobj1).GetMaster();
                    if (ds != null)
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            ddlAdminReporting.DataSource = ds.Tables[0];
                            ddlAdminReporting.DataTextField = "EmpFullName";
                            ddlAdminReporting.DataValueField = "EMP_ID";
                            ddlAdminReporting.DataBind();
                            ddlAdminReporting.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("Please Select", "0"));
                            ddlAdminReporting.SelectedIndex = 0;
                        }
                }
                else if (id.ToString() == "2")
                {
                    ds = (System.Data.DataSet)EmployeeBLObj2.GetAdministrativeToEmp(envobj1).GetMaster();
                    if (ds != null)
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            ddlAdminReporting.DataSource = ds.Tables[0];
                            ddlAdminReporting.DataTextField = "EmpFullName";
                            ddlAdminReporting.DataValueField = "EMP_ID";
                            ddlAdminReporting.DataBind();
                            ddlAdminReporting.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("Please Select", "0"));
                            ddlAdminReporting.SelectedIndex = 0;
                        }
                }
                if (id.ToString() == "1")
                {
                    ds = (System.Data.DataSet)EmployeeBLObj2.GetFunctionalToEmployee(envobj1).GetMaster();
                    if (ds != null)
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            ddlFuncReporting.DataSource = ds.Tables[0];
                            ddlFuncReporting.DataTextField = "EmpFullName";
                            ddlFuncReporting.DataValueField = "EMP_ID";
                            ddlFuncReporting.DataBind();
                            ddlFuncReporting.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("Please Select", "0"));
                            ddlFuncReporting.SelectedIndex = 0;
                        }
                }
                else if (id.ToString() == "2")
                {
                    ds = (System.Data.DataSet)EmployeeBLObj2.GetFunctionalToEmp(envobj1).GetMaster();
                    if (ds != null)
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            ddlFuncReporting.DataSource = ds.Tables[0];
                            ddlFuncReporting.DataTextField = "EmpFullName";
                            ddlFuncReporting.DataValueField = "EMP_ID";
                            ddlFuncReporting.DataBind();
                            ddlFuncReporting.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("Please Select", "0"));
                            ddlFuncReporting.SelectedIndex = 0;
                        }
                }
                TORSADEX.HR.HRIS.SETUP.CORE.IBLEmployee EmployeeBLObj3 = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetEmployee();
                string IDS = ddlEditReportingType.SelectedValue;
                envobj1.SetMaster(IDS);
                if (id.ToString() == "0")
                {
                    // Tag 0 binds one result to both edit combos, each with its own "Please
                    // Select" entry at index 0.
                    ds = (System.Data.DataSet)EmployeeBLObj3.GetAdminReportingbyId(envobj1).GetMaster();
                    if (ds != null)
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            ddlFuncReporting.DataSource = ds.Tables[0];
                            ddlFuncReporting.DataTextField = "EmpFullName";
                            ddlFuncReporting.DataValueField = "EMP_ID";
                            ddlFuncReporting.DataBind();
                            ddlFuncReporting.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("Please Select", "0"));
                            ddlFuncReporting.SelectedIndex = 0;
                            ddlAdminReporting.DataSource = ds.Tables[0];
                            ddlAdminReporting.DataTextField = "EmpFullName";
                            ddlAdminReporting.DataValueField = "EMP_ID";
                            ddlAdminReporting.DataBind();
                            ddlAdminReporting.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("Please Select", "0"));
                            ddlAdminReporting.SelectedIndex = 0;
                        }
                }
            }
            catch (System.Exception ex)
            {
                // Errors such as an empty reporting-type result are shown raw in lblMessage, and
                // the combos keep whatever they held before the failure.
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, ex.Message, TORSADEX.HR.HRIS.CORE.MessageType.Error);
            }
        }
    }
}
