/*
 * Handles the commands raised by the rows and footer of the Place grid, which shows one placement
 * per period with ten editable columns: location, department, section, shift, designation, grade,
 * type, salary group, and the functional and administrative job descriptions. Edit and cancel only
 * swap each row's labels for its combo boxes and back. Update, delete and add fill an
 * EmployeePlacementSchema, pass it in an Envelope to the employee business logic and, if that
 * returns 1, insert a sync-log row for the same table and key. The grid is rebound and a success
 * message shown only after the sync-log insert also returns 1.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class ExperienceInfo1 : BaseClass
    {
        /// <summary>
        /// Dispatches on e.CommandName with an exact, case-sensitive comparison. EditPlace,
        /// CancelPlace, UpdatePlace, DeletePlace and AddNew each take one branch. Any other name
        /// fails every test and leaves the page untouched. Row controls are found by column unique
        /// name (Action, CLP_ID, LOC_TITLE and so on) plus control id, so renaming either in the
        /// markup breaks the matching FindControl call here.
        /// </summary>
        protected void Place_ItemCommand(object source, GridCommandEventArgs e)
        {
            #region Edit mode
            // Edit mode is purely visual: nothing is read or saved. The row switches from labels
            // to combo boxes, and the UpdatePlace branch later reads their selections.
            if (e.CommandName.Equals("EditPlace"))
            {
                //Get Grid Current Item Object
                GridDataItem dataItem = (GridDataItem)e.Item;
                //Find controls on current item of  UpdateButton
                ImageButton Editbtn = (ImageButton)((GridEditableItem)dataItem)["Action"].FindControl("lnkUpdatePlace");
                ImageButton Cancelbtn = (ImageButton)((GridEditableItem)dataItem)["Action"].FindControl("lnkCancelPlace");

                //Find controls on current item of EditButton and Delete Button
                ImageButton lblE = (ImageButton)dataItem["Action"].FindControl("lnkEditPlace");
                ImageButton lblD = (ImageButton)dataItem["Action"].FindControl("lnkDeletePlace");


                Label lblPeriodId = (Label)((GridEditableItem)dataItem)["CLP_ID"].FindControl("lblPeriodId");

                Label lblLocation = (Label)((GridEditableItem)dataItem)["LOC_TITLE"].FindControl("lblLocation");
                // Each editable cell holds a display label and an edit combo box side by side. All
                // ten columns below follow this same label-plus-combo pattern.
                RadComboBox ddlLocation = (RadComboBox)((GridEditableItem)dataItem)["LOC_TITLE"].FindControl("ddlEditLocation");

                Label lblDepartment = (Label)((GridEditableItem)dataItem)["DPT_TITLE"].FindControl("lblDepartment");
                RadComboBox ddlDepartment = (RadComboBox)((GridEditableItem)dataItem)["DPT_TITLE"].FindControl("ddlEditDepartment");

                Label lblSection = (Label)((GridEditableItem)dataItem)["SEC_TITLE"].FindControl("lblSection");
                RadComboBox ddlSection = (RadComboBox)((GridEditableItem)dataItem)["SEC_TITLE"].FindControl("ddlEditSection");

                Label lblShift = (Label)((GridEditableItem)dataItem)["SHT_TITLE"].FindControl("lblShift");
                RadComboBox ddlShift = (RadComboBox)((GridEditableItem)dataItem)["SHT_TITLE"].FindControl("ddlEditShift");

                Label lblDesignation = (Label)((GridEditableItem)dataItem)["DSG_TITLE"].FindControl("lblDesignation");
                RadComboBox ddlDesignation = (RadComboBox)((GridEditableItem)dataItem)["DSG_TITLE"].FindControl("ddlEditDesignation");

                Label lblEmpGrade = (Label)((GridEditableItem)dataItem)["EMPG_TITLE"].FindControl("lblEmpGrade");
                RadComboBox ddlEmpGrade = (RadComboBox)((GridEditableItem)dataItem)["EMPG_TITLE"].FindControl("ddlEditEmpGrade");

                Label lblEmpType = (Label)((GridEditableItem)dataItem)["EMT_TITLE"].FindControl("lblEmpType");
                RadComboBox ddlEmpType = (RadComboBox)((GridEditableItem)dataItem)["EMT_TITLE"].FindControl("ddlEditEmpType");

                Label lblSalaryGroup = (Label)((GridEditableItem)dataItem)["SLG_TITLE"].FindControl("lblSalaryGroup");
                RadComboBox ddlSalaryGroup = (RadComboBox)((GridEditableItem)dataItem)["SLG_TITLE"].FindControl("ddlEditSalaryGroup");

                Label lblFunct = (Label)((GridEditableItem)dataItem)["FUNT"].FindControl("lblFuncToEmployee");
                RadComboBox ddlFunct = (RadComboBox)((GridEditableItem)dataItem)["FUNT"].FindControl("ddlEditFuncToEmployee");

                Label lblAdminstra = (Label)((GridEditableItem)dataItem)["ADMINSTO"].FindControl("lblAdminToEmployee");
                RadComboBox ddlAdminstra = (RadComboBox)((GridEditableItem)dataItem)["ADMINSTO"].FindControl("ddlEditAdminToEmployee");


                #region Hide label Items



                // Hiding Edit and Delete while the row is in edit mode leaves Update and Cancel as
                // that row's only actions.
                lblE.Visible = false;
                lblD.Visible = false;
                lblLocation.Visible = false;
                lblDepartment.Visible = false;
                lblSection.Visible = false;
                lblShift.Visible = false;
                lblDesignation.Visible = false;
                lblEmpGrade.Visible = false;
                lblEmpType.Visible = false;
                lblSalaryGroup.Visible = false;
                lblFunct.Visible = false;
                lblAdminstra.Visible = false;

                #endregion


                #region Show When Edit Mode

                Editbtn.Visible = true;
                Cancelbtn.Visible = true;

                //incase of edit show dropdown items
                ddlLocation.Visible = true;
                ddlDepartment.Visible = true;
                ddlSection.Visible = true;
                ddlShift.Visible = true;
                ddlDesignation.Visible = true;
                ddlEmpGrade.Visible = true;
                ddlEmpType.Visible = true;
                ddlSalaryGroup.Visible = true;
                ddlFunct.Visible = true;
                ddlAdminstra.Visible = true;

                #endregion

                // Registers $.hideprogress() to run in the browser when the response loads.
                // ASP.NET emits a client script block only once per type and key, so registering
                // closeRemoveToolTip again in the same request adds no second copy.
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
            #endregion


            #region Cancel mode
            else
                if (e.CommandName.Equals("CancelPlace"))
                {
                    //Get Grid Current Item Object
                    GridDataItem dataItem = (GridDataItem)e.Item;
                    //Find controls on current item of  UpdateButton
                    ImageButton Editbtn = (ImageButton)((GridEditableItem)dataItem)["Action"].FindControl("lnkUpdatePlace");
                    // Cancel looks up the same controls as edit and reverses each visibility flag.
                    // Whatever was picked in the combo boxes is dropped without being saved.
                    ImageButton Cancelbtn = (ImageButton)((GridEditableItem)dataItem)["Action"].FindControl("lnkCancelPlace");
                    //Find controls on current item of EditButton and Delete Button
                    ImageButton lblE = (ImageButton)dataItem["Action"].FindControl("lnkEditPlace");
                    ImageButton lblD = (ImageButton)dataItem["Action"].FindControl("lnkDeletePlace");


                    Label lblPeriodId = (Label)((GridEditableItem)dataItem)["CLP_ID"].FindControl("lblPeriodId");

                    Label lblLocation = (Label)((GridEditableItem)dataItem)["LOC_TITLE"].FindControl("lblLocation");
                    RadComboBox ddlLocation = (RadComboBox)((GridEditableItem)dataItem)["LOC_TITLE"].FindControl("ddlEditLocation");

                    Label lblDepartment = (Label)((GridEditableItem)dataItem)["DPT_TITLE"].FindControl("lblDepartment");
                    RadComboBox ddlDepartment = (RadComboBox)((GridEditableItem)dataItem)["DPT_TITLE"].FindControl("ddlEditDepartment");

                    Label lblSection = (Label)((GridEditableItem)dataItem)["SEC_TITLE"].FindControl("lblSection");
                    RadComboBox ddlSection = (RadComboBox)((GridEditableItem)dataItem)["SEC_TITLE"].FindControl("ddlEditSection");

                    Label lblShift = (Label)((GridEditableItem)dataItem)["SHT_TITLE"].FindControl("lblShift");
                    RadComboBox ddlShift = (RadComboBox)((GridEditableItem)dataItem)["SHT_TITLE"].FindControl("ddlEditShift");

                    Label lblDesignation = (Label)((GridEditableItem)dataItem)["DSG_TITLE"].FindControl("lblDesignation");
                    RadComboBox ddlDesignation = (RadComboBox)((GridEditableItem)dataItem)["DSG_TITLE"].FindControl("ddlEditDesignation");

                    Label lblEmpGrade = (Label)((GridEditableItem)dataItem)["EMPG_TITLE"].FindControl("lblEmpGrade");
                    RadComboBox ddlEmpGrade = (RadComboBox)((GridEditableItem)dataItem)["EMPG_TITLE"].FindControl("ddlEditEmpGrade");

                    Label lblEmpType = (Label)((GridEditableItem)dataItem)["EMT_TITLE"].FindControl("lblEmpType");
                    RadComboBox ddlEmpType = (RadComboBox)((GridEditableItem)dataItem)["EMT_TITLE"].FindControl("ddlEditEmpType");

                    Label lblSalaryGroup = (Label)((GridEditableItem)dataItem)["SLG_TITLE"].FindControl("lblSalaryGroup");
                    RadComboBox ddlSalaryGroup = (RadComboBox)((GridEditableItem)dataItem)["SLG_TITLE"].FindControl("ddlEditSalaryGroup");

                    Label lblFunct = (Label)((GridEditableItem)dataItem)["FUNT"].FindControl("lblFuncToEmployee");
                    RadComboBox ddlFunct = (RadComboBox)((GridEditableItem)dataItem)["FUNT"].FindControl("ddlEditFuncToEmployee");

                    Label lblAdminstra = (Label)((GridEditableItem)dataItem)["ADMINSTO"].FindControl("lblAdminToEmployee");
                    RadComboBox ddlAdminstra = (RadComboBox)((GridEditableItem)dataItem)["ADMINSTO"].FindControl("ddlEditAdminToEmployee");


                    #region Show label Items

                    lblE.Visible = true;
                    lblD.Visible = true;
                    lblLocation.Visible = true;
                    lblDepartment.Visible = true;
                    lblSection.Visible = true;
                    lblShift.Visible = true;
                    lblDesignation.Visible = true;
                    lblEmpGrade.Visible = true;
                    lblEmpType.Visible = true;
                    lblSalaryGroup.Visible = true;
                    lblFunct.Visible = true;
                    lblAdminstra.Visible = true;
                    #endregion

                    #region Hide the Edit Mode

                    // Hiding Update, Cancel and the combo boxes is the exact inverse of the edit
                    // branch, returning the Action cell to Edit and Delete.
                    Editbtn.Visible = false;
                    Cancelbtn.Visible = false;

                    ddlLocation.Visible = false;
                    ddlDepartment.Visible = false;
                    ddlSection.Visible = false;
                    ddlShift.Visible = false;
                    ddlDesignation.Visible = false;
                    ddlEmpGrade.Visible = false;
                    ddlEmpType.Visible = false;
                    ddlSalaryGroup.Visible = false;
                    ddlFunct.Visible = false;
                    ddlAdminstra.Visible = false;
                    #endregion

                    // Uses the same script key as the other branches, so the progress indicator is
                    // closed after cancel too.
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }

            #endregion

                else
                #region Update mode
                {
            // Update saves the row in edit mode. It reads the combo boxes the edit branch made
            // visible and takes the period from the row's lblPeriodId label. Delete, by contrast,
            // reads the period from the grid's data keys.
            if (e.CommandName.Equals("UpdatePlace"))
            {
                GridDataItem dataItem = (GridDataItem)e.Item;
                Label lblPeriodId = (Label)((GridEditableItem)dataItem)["CLP_ID"].FindControl("lblPeriodId");

                Label lblLocation = (Label)((GridEditableItem)dataItem)["LOC_TITLE"].FindControl("lblLocation");
                RadComboBox ddlLocation = (RadComboBox)((GridEditableItem)dataItem)["LOC_TITLE"].FindControl("ddlEditLocation");

                Label lblDepartment = (Label)((GridEditableItem)dataItem)["DPT_TITLE"].FindControl("lblDepartment");
                RadComboBox ddlDepartment = (RadComboBox)((GridEditableItem)dataItem)["DPT_TITLE"].FindControl("ddlEditDepartment");

                Label lblSection = (Label)((GridEditableItem)dataItem)["SEC_TITLE"].FindControl("lblSection");
                RadComboBox ddlSection = (RadComboBox)((GridEditableItem)dataItem)["SEC_TITLE"].FindControl("ddlEditSection");

                Label lblShift = (Label)((GridEditableItem)dataItem)["SHT_TITLE"].FindControl("lblShift");
                RadComboBox ddlShift = (RadComboBox)((GridEditableItem)dataItem)["SHT_TITLE"].FindControl("ddlEditShift");

                Label lblDesignation = (Label)((GridEditableItem)dataItem)["DSG_TITLE"].FindControl("lblDesignation");
                RadComboBox ddlDesignation = (RadComboBox)((GridEditableItem)dataItem)["DSG_TITLE"].FindControl("ddlEditDesignation");

                Label lblEmpGrade = (Label)((GridEditableItem)dataItem)["EMPG_TITLE"].FindControl("lblEmpGrade");
                RadComboBox ddlEmpGrade = (RadComboBox)((GridEditableItem)dataItem)["EMPG_TITLE"].FindControl("ddlEditEmpGrade");

                Label lblEmpType = (Label)((GridEditableItem)dataItem)["EMT_TITLE"].FindControl("lblEmpType");
                RadComboBox ddlEmpType = (RadComboBox)((GridEditableItem)dataItem)["EMT_TITLE"].FindControl("ddlEditEmpType");

                Label lblSalaryGroup = (Label)((GridEditableItem)dataItem)["SLG_TITLE"].FindControl("lblSalaryGroup");
                RadComboBox ddlSalaryGroup = (RadComboBox)((GridEditableItem)dataItem)["SLG_TITLE"].FindControl("ddlEditSalaryGroup");


                Label lblFunct = (Label)((GridEditableItem)dataItem)["FUNT"].FindControl("lblFuncToEmployee");
                RadComboBox ddlFunct = (RadComboBox)((GridEditableItem)dataItem)["FUNT"].FindControl("ddlEditFuncToEmployee");

                Label lblAdminstra = (Label)((GridEditableItem)dataItem)["ADMINSTO"].FindControl("lblAdminToEmployee");
                RadComboBox ddlAdminstra = (RadComboBox)((GridEditableItem)dataItem)["ADMINSTO"].FindControl("ddlEditAdminToEmployee");
                // Building the schema, both inserts and the rebind all sit inside try. A failed
                // conversion, a business-layer exception or a missing session user therefore ends
                // in the catch below with an error message.
                try
                {
                    int iret = 0;
                    // The Envelope carries the schema to the business layer, so SetMaster has to
                    // receive the filled schema before EditEmpPlacement is called.
                    IEnvelope oEnvelopeSourceData = new Envelope();
                    IBLEmployee BLEmployee =
                        SetupBLFactory.GetEmployee();
                    EmployeePlacementSchema oMasterSchema = new EmployeePlacementSchema();
                    // The employee id comes from the page-level lblEmp_Id rather than from the
                    // row. Every row is therefore saved against the employee the page is showing.
                    oMasterSchema.ID = lblEmp_Id.Text;
                    // Convert.ToInt32 throws FormatException for empty or non-numeric text and
                    // OverflowException beyond Int32 range; both are caught below.
                    oMasterSchema.Period = Convert.ToInt32(lblPeriodId.Text);
                    // Index 0 of every combo box is skipped, and only a selection at index 1 or
                    // higher is copied. For example, SelectedIndex 3 copies SelectedValue, while 0
                    // or -1 (nothing selected) leaves the schema field at whatever
                    // EmployeePlacementSchema starts with.
                    if (ddlLocation.SelectedIndex > 0)
                        oMasterSchema.Location = ddlLocation.SelectedValue;
                    if (ddlDepartment.SelectedIndex > 0)
                        oMasterSchema.Department = ddlDepartment.SelectedValue;
                    if (ddlSection.SelectedIndex > 0)
                        oMasterSchema.Section = ddlSection.SelectedValue;
                    if (ddlDesignation.SelectedIndex > 0)
                        oMasterSchema.Designation = ddlDesignation.SelectedValue;
                    if (ddlShift.SelectedIndex > 0)
                        oMasterSchema.Shift = ddlShift.SelectedValue;
                    if (ddlEmpGrade.SelectedIndex > 0)
                        oMasterSchema.Grade = ddlEmpGrade.SelectedValue;
                    if (ddlEmpType.SelectedIndex > 0)
                        oMasterSchema.EmployeeType = ddlEmpType.SelectedValue;
                    if (ddlSalaryGroup.SelectedIndex > 0)
                        oMasterSchema.SalaryGroup = ddlSalaryGroup.SelectedValue;
                    // Here the functional and administrative job-description values come straight
                    // from the row's combo boxes. The add branch instead fetches them from the
                    // business layer.
                    if (ddlFunct.SelectedIndex > 0)
                        oMasterSchema.JobDescrptionFunctional = ddlFunct.SelectedValue;
                    if (ddlAdminstra.SelectedIndex > 0)
                        oMasterSchema.JobDescrptionAdministrative = ddlAdminstra.SelectedValue;
                    oEnvelopeSourceData.SetMaster(oMasterSchema);
                    // Only a return value of 1 counts as success. Any other value skips the sync
                    // log, the rebind and every message, and this branch then registers no
                    // hideprogress script.
                    iret = BLEmployee.EditEmpPlacement(oEnvelopeSourceData);
                   
                    if (iret == 1)
                    {
                        #region HRMS Synclog Insertion
                        // The sync-log row describes the change just written: which table, which
                        // key, which user and which action. It is built only after the placement
                        // call reported success.
                        HRMSSynlogSchema oHRMSSynlogSchema = new HRMSSynlogSchema();

                        oHRMSSynlogSchema.HSL_Isyncid = CommonMethods.getMaxSyncID();
                        // The table id is looked up by the name string of
                        // TableNames.SETUP_EMPLOYEEPLACEMENT. Update, delete and add all use that
                        // member, so their log rows share one table id.
                        oHRMSSynlogSchema.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.SETUP_EMPLOYEEPLACEMENT.ToString());
                        // Session["User"] must hold a Dictionary<string, string> with a Name
                        // entry. A missing session value makes the indexer throw
                        // NullReferenceException, and a missing Name key throws
                        // KeyNotFoundException; both are caught below.
                        oHRMSSynlogSchema.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];
                        // The changed row's key is logged in two fields: the page's employee code
                        // in spkname1 and the period in spkname2. For example, period 5 gives
                        // spkname2 = "5". Fields spkname3 to spkname6 are not used for this table
                        // and are sent as empty strings.
                        oHRMSSynlogSchema.HSL_spkname1 = txtCode.Text;
                        oHRMSSynlogSchema.HSL_spkname2 = oMasterSchema.Period.ToString();
                        oHRMSSynlogSchema.HSL_spkname3 = string.Empty;
                        oHRMSSynlogSchema.HSL_spkname4 = string.Empty;
                        oHRMSSynlogSchema.HSL_spkname5 = string.Empty;
                        oHRMSSynlogSchema.HSL_spkname6 = string.Empty;
                        // ToString on an enum member yields its name, here the single letter E.
                        // Delete logs D and add logs A; otherwise the three branches fill their
                        // log rows the same way.
                        oHRMSSynlogSchema.HSL_saction = SyncAction.E.ToString();
                        oHRMSSynlogSchema.HSL_syncTag = 0;
                        oHRMSSynlogSchema.HSL_HRMSsyncTag = 0;
                        oHRMSSynlogSchema.HSL_HRMSsyncMessage = string.Empty;
                        // Rows are logged as already verified and approved (Verify Y, Approve 1,
                        // Reject 0), with both sync tags at 0 and an empty sync message.
                        oHRMSSynlogSchema.HSL_Verify = "Y";
                        oHRMSSynlogSchema.HSL_Approve = 1;
                        oHRMSSynlogSchema.HSL_Reject = 0;
                        int iRet2 = 0;
                        IBLHRMSSynlog oHRMSSynLogBL = SetupBLFactory.GetHRMSSynclog();
                        IEnvelope oHRMSEnvelope = new Envelope();
                        oHRMSEnvelope.SetMaster(oHRMSSynlogSchema);
                        iRet2 = oHRMSSynLogBL.Insert(oHRMSEnvelope);
                        // Success needs both inserts to return 1. If the placement was saved but
                        // the log insert returned anything else, the change stays stored while the
                        // grid is not rebound and no message is shown.
                        if (iRet2 == 1)
                        {
                            // BindPlacement reloads the page employee's placements, then DataBind
                            // redraws the grid so the edited row shows the stored values.
                            BindPlacement(lblEmp_Id.Text);
                            Place.DataBind();
                            imgsuccess.Visible = true;
                            imgerror.Visible = false;
                            Utilities.SetMessage(lblMessage, "Record Updated Successfully", MessageType.Success);
                            // lblMsg is added to the grid's control collection on this success
                            // path only; the delete and add paths do not add it.
                            this.Place.Controls.Add(lblMsg);
                            ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);
                        }

                        #endregion
                    }

                }
                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    // Utilities.GetExceptionMessage maps the raw exception text to a display
                    // message. When it returns null, the raw ex.Message is shown instead.
                    string message = Utilities.GetExceptionMessage(ex.Message);
                    if (message != null)
                        Utilities.SetMessage(lblMessage, message, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }
            #endregion

            #region Delete Scope
            else
                if (e.CommandName.Equals("DeletePlace"))
                {
                    // Delete reads its keys from the grid's DataKeyValues at this item's index
                    // rather than from controls, so EMP_ID and CLP_ID must be among the table
                    // view's data key names. These lookups run before the try, so an exception
                    // here does not reach the catch below.
                    GridDataItem item = (GridDataItem)e.Item;
                    string selectID = item.OwnerTableView.DataKeyValues[item.ItemIndex]["EMP_ID"].ToString();
                    string period_Id = item.OwnerTableView.DataKeyValues[item.ItemIndex]["CLP_ID"].ToString();
                    IBLEmployee BLEmployee =
                        SetupBLFactory.GetEmployee();
                    IEnvelope oEnvelope = new Envelope();

                    EmployeePlacementSchema oSchema = new EmployeePlacementSchema();
                    try
                    {
                        oSchema.ID = selectID;
                        // The same Convert.ToInt32 rules as in update apply, but a bad CLP_ID
                        // value throws inside the try.
                        oSchema.Period = Convert.ToInt32(period_Id);
                        oEnvelope.SetMaster(oSchema);
                       
                        // RemovePlacement reports success as 1; only then is a sync-log row with
                        // action D written.
                        int ret = BLEmployee.RemovePlacement(oEnvelope);
                        if (ret == 1)
                        {
                            #region HRMS Synclog Insertion
                            HRMSSynlogSchema oHRMSSynlogSchema = new HRMSSynlogSchema();

                            oHRMSSynlogSchema.HSL_Isyncid = CommonMethods.getMaxSyncID();
                            oHRMSSynlogSchema.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.SETUP_EMPLOYEEPLACEMENT.ToString());
                            oHRMSSynlogSchema.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];
                            // spkname1 still comes from the page's txtCode, while spkname2 uses
                            // the deleted row's CLP_ID key. For example, CLP_ID "7" gives spkname2
                            // "7".
                            oHRMSSynlogSchema.HSL_spkname1 = txtCode.Text;
                            oHRMSSynlogSchema.HSL_spkname2 = oSchema.Period.ToString();
                            oHRMSSynlogSchema.HSL_spkname3 = string.Empty;
                            oHRMSSynlogSchema.HSL_spkname4 = string.Empty;
                            oHRMSSynlogSchema.HSL_spkname5 = string.Empty;
                            oHRMSSynlogSchema.HSL_spkname6 = string.Empty;
                            oHRMSSynlogSchema.HSL_saction = SyncAction.D.ToString();
                            oHRMSSynlogSchema.HSL_syncTag = 0;
                            oHRMSSynlogSchema.HSL_HRMSsyncTag = 0;
                            oHRMSSynlogSchema.HSL_HRMSsyncMessage = string.Empty;
                            oHRMSSynlogSchema.HSL_Verify = "Y";
                            oHRMSSynlogSchema.HSL_Approve = 1;
                            oHRMSSynlogSchema.HSL_Reject = 0;
                            int iRet2 = 0;
                            IBLHRMSSynlog oHRMSSynLogBL = SetupBLFactory.GetHRMSSynclog();
                            IEnvelope oHRMSEnvelope = new Envelope();
                            oHRMSEnvelope.SetMaster(oHRMSSynlogSchema);
                            iRet2 = oHRMSSynLogBL.Insert(oHRMSEnvelope);
                            // The grid is rebound only inside this test. If the log insert fails
                            // after a successful delete, the deleted row stays on screen until
                            // some later rebind.
                            if (iRet2 == 1)
                            {
                                imgsuccess.Visible = true;
                                imgerror.Visible = false;
                                // The reload uses lblEmp_Id, the page's employee, while the
                                // deleted key came from the row's EMP_ID data key.
                                BindPlacement(lblEmp_Id.Text);
                                Place.DataBind();
                                Utilities.SetMessage(lblMessage, "Record Deleted Successfully", MessageType.Success);
                                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);
                            }
                        #endregion
                        }
                       

                    }
                    catch (Exception ex)
                    {
                        imgsuccess.Visible = false;
                        imgerror.Visible = true;
                        // The error text goes through the same GetExceptionMessage fallback as in
                        // update.
                        string message = Utilities.GetExceptionMessage(ex.Message);
                        if (message != null)
                            Utilities.SetMessage(lblMessage, message, MessageType.Error);
                        else
                            Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    }
                    }

                #endregion
                    else
                        #region Add New Scope

                        if (e.CommandName.Equals("AddNew"))
                    {

                        // Add reads its inputs from the grid footer, where the ddlAdd combo boxes
                        // are found, so e.Item is cast to GridFooterItem. The cast is inside try,
                        // so AddNew raised from any other item type ends in the catch with
                        // InvalidCastException.
                        try
                        {
                            IBLEmployee BLEmployee =
                                SetupBLFactory.GetEmployee();
                            IEnvelope oEnvelope = new Envelope();
                            EmployeePlacementSchema oSchema = new EmployeePlacementSchema();
                            int ret = 0;
                            GridFooterItem footerItem;
                            footerItem = (GridFooterItem)e.Item;
                            // The period is chosen only here in the footer. Existing rows carry
                            // their period in a label and never offer a way to change it.
                            RadComboBox ddlPeriod = (RadComboBox)footerItem["CLP_DESCRIPTION"].FindControl("ddlAddPeriod");

                            RadComboBox ddlLocation = (RadComboBox)footerItem["LOC_TITLE"].FindControl("ddlAddLocation");
                            RadComboBox ddlDepartment = (RadComboBox)footerItem["DPT_TITLE"].FindControl("ddlAddDepartment");
                            RadComboBox ddlSection = (RadComboBox)footerItem["SEC_TITLE"].FindControl("ddlAddSection");
                            RadComboBox ddlShift = (RadComboBox)footerItem["SHT_TITLE"].FindControl("ddlAddShift");
                            RadComboBox ddlDesignation = (RadComboBox)footerItem["DSG_TITLE"].FindControl("ddlAddDesignation");
                            RadComboBox ddlEmpGrade = (RadComboBox)footerItem["EMPG_TITLE"].FindControl("ddlAddEmpGrade");
                            RadComboBox ddlEmpType = (RadComboBox)footerItem["EMT_TITLE"].FindControl("ddlAddEmpType");
                            RadComboBox ddlSalaryGroup = (RadComboBox)footerItem["SLG_TITLE"].FindControl("ddlAddSalaryGroup");
                            RadComboBox ddlFunct = (RadComboBox)footerItem["FUNT"].FindControl("ddlAddFuncToEmployee");
                            RadComboBox ddlAdminstra = (RadComboBox)footerItem["ADMINSTO"].FindControl("ddlAddAdminToEmployee");

                            // When the page has an employee id, the job-description id and its
                            // functional and administrative parts are fetched from the business
                            // layer for that employee.
                            if (lblEmp_Id.Text != string.Empty)
                            {
                                oEnvelope.SetMaster(lblEmp_Id.Text);
                                // The master of the returned envelope is cast to DataSet, and only
                                // the first row of the first table is read. Any further rows are
                                // ignored, and with no rows all three fields stay unset.
                                DataSet ds = (DataSet)(BLEmployee.GetJDbyEmployee(oEnvelope).GetMaster());
                                if (ds.Tables[0].Rows.Count > 0)
                                {
                                    // ToString on a DBNull column value gives an empty string, so
                                    // a null JD_ID is stored as "" rather than null.
                                    string Id=ds.Tables[0].Rows[0]["JD_ID"].ToString();
                                    oSchema.JobDescrptionID = Id;

                                    string Func = ds.Tables[0].Rows[0]["JBT_ID_FUNC"].ToString();
                                    oSchema.JobDescrptionFunctional = Func;

                                    string Admin = ds.Tables[0].Rows[0]["JBT_ID_ADMIN"].ToString();
                                    oSchema.JobDescrptionAdministrative = Admin;
                                }

                            }
                            else
                            {
                                // With no employee id, all three job-description fields are set to
                                // null explicitly, and the insert below goes ahead with an empty
                                // schema ID.
                                oSchema.JobDescrptionID = null;
                                oSchema.JobDescrptionFunctional = null;
                                oSchema.JobDescrptionAdministrative = null;
                            }
                             oSchema.ID = lblEmp_Id.Text;
                            // The code is set only when txtCode has text. The sync log below uses
                            // txtCode.Text either way, so an empty code gives an empty spkname1.
                            if (txtCode.Text != String.Empty)
                                oSchema.Code = txtCode.Text;
                            // The period follows the same index-0 rule. With no period chosen,
                            // Period keeps the schema's starting value, and spkname2 logs that
                            // same value.
                            if (ddlPeriod.SelectedIndex > 0)
                                oSchema.Period = Convert.ToInt32(ddlPeriod.SelectedValue);
                            if (ddlLocation.SelectedIndex > 0)
                                oSchema.Location = ddlLocation.SelectedValue;
                            if (ddlDepartment.SelectedIndex > 0)
                                oSchema.Department = ddlDepartment.SelectedValue;
                            if (ddlDesignation.SelectedIndex > 0)
                                oSchema.Designation = ddlDesignation.SelectedValue;
                            if (ddlShift.SelectedIndex > 0)
                                oSchema.Shift = ddlShift.SelectedValue;
                            if (ddlEmpGrade.SelectedIndex > 0)
                                oSchema.Grade = ddlEmpGrade.SelectedValue;
                            if (ddlEmpType.SelectedIndex > 0)
                                oSchema.EmployeeType = ddlEmpType.SelectedValue;
                            if (ddlSalaryGroup.SelectedIndex > 0)
                                oSchema.SalaryGroup = ddlSalaryGroup.SelectedValue;
                            if (ddlSection.SelectedIndex > 0)
                                oSchema.Section = ddlSection.SelectedValue;
                            oEnvelope.SetMaster(oSchema);
                            // InsertPlace reports success as 1; only then is a log row with action
                            // A written.
                            ret = BLEmployee.InsertPlace(oEnvelope);
                            if (ret == 1)
                            {
                                #region HRMS Synclog Insertion
                                HRMSSynlogSchema oHRMSSynlogSchema = new HRMSSynlogSchema();

                                oHRMSSynlogSchema.HSL_Isyncid = CommonMethods.getMaxSyncID();
                                oHRMSSynlogSchema.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.SETUP_EMPLOYEEPLACEMENT.ToString());
                                oHRMSSynlogSchema.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];
                                oHRMSSynlogSchema.HSL_spkname1 = txtCode.Text;
                                oHRMSSynlogSchema.HSL_spkname2 = oSchema.Period.ToString();
                                oHRMSSynlogSchema.HSL_spkname3 = string.Empty;
                                oHRMSSynlogSchema.HSL_spkname4 = string.Empty;
                                oHRMSSynlogSchema.HSL_spkname5 = string.Empty;
                                oHRMSSynlogSchema.HSL_spkname6 = string.Empty;
                                oHRMSSynlogSchema.HSL_saction = SyncAction.A.ToString();
                                oHRMSSynlogSchema.HSL_syncTag = 0;
                                oHRMSSynlogSchema.HSL_HRMSsyncTag = 0;
                                oHRMSSynlogSchema.HSL_HRMSsyncMessage = string.Empty;
                                oHRMSSynlogSchema.HSL_Verify = "Y";
                                oHRMSSynlogSchema.HSL_Approve = 1;
                                oHRMSSynlogSchema.HSL_Reject = 0;
                                int iRet2 = 0;
                                IBLHRMSSynlog oHRMSSynLogBL = SetupBLFactory.GetHRMSSynclog();
                                IEnvelope oHRMSEnvelope = new Envelope();
                                oHRMSEnvelope.SetMaster(oHRMSSynlogSchema);
                                iRet2 = oHRMSSynLogBL.Insert(oHRMSEnvelope);
                                // As in update and delete, the rebind and success message depend
                                // on the log insert also returning 1.
                                if (iRet2 == 1)
                                {

                                    BindPlacement(lblEmp_Id.Text);
                                    Place.DataBind();
                                    imgsuccess.Visible = true;
                                    imgerror.Visible = false;
                                    Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Success);
                                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);
                                }

                                #endregion
                            }
                        }
                            
                        catch (Exception ex)
                        {
                            // Exceptions from the footer lookups, the job-description query,
                            // conversion, either insert or the session read all land here. If the
                            // failure came from the sync-log part, the placement may already be
                            // inserted.
                            imgsuccess.Visible = false;
                            imgerror.Visible = true;
                            string message = Utilities.GetExceptionMessage(ex.Message);
                            if (message != null)
                                Utilities.SetMessage(lblMessage, message, MessageType.Error);
                            else
                                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                            // The same script key closes the progress indicator on this error path
                            // as well.
                            ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);
                        }

                        #endregion
                    }

            }
      
        }
    }
}
