/*
 * Lets a user keep an employee's reporting lines in a grid, where each row pairs a reporting type
 * with an administrative supervisor, a functional supervisor and a level.
 * RadGridAssignJd_ItemCommand routes the grid's commands by name. Edit and cancel only switch
 * controls inside one row. Update, delete and add each build an AssignJdSchema, wrap it in an
 * Envelope as its master, pass it to the IBLEmployee object from SetupBLFactory, and reload the
 * grid when the call returns 1. The two SelectedIndexChanged handlers serve the footer's add row
 * and the row being edited: when a reporting type is picked, they read its RT_JDTAG and refill
 * that row's supervisor lists from lookups keyed on the JD_ID or JBT_ID_ADMIN found for the
 * employee. All handlers share the page's lblEmp_Id, lblMessage, imgsuccess and imgerror controls
 * for input and feedback.
 */
using System;
using System.Data;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.CORE;
using System.Web.UI;
using System.Web.UI.WebControls;
namespace TORSADEX.HR.HRIS.UX
{
    public partial class EmergencyContact : BaseClass
    {
        /// <summary>
        /// Routes grid commands by exact, case-sensitive name. The Edit check stands alone, but the
        /// Cancel check owns an else that holds the update, delete and add checks, so those three
        /// are tested only when the command is not CancelAssignId. Each name matches at most one
        /// block, and an unknown name does nothing.
        /// </summary>
        protected void RadGridAssignJd_ItemCommand(object source, Telerik.Web.UI.GridCommandEventArgs e)
        {
            #region Edit Row
            if (e.CommandName.Equals("EditAssignId"))
            {

                // Puts the row into editing by swapping control visibility inside this same row,
                // not through the grid's own edit mode. Labels and the edit and delete buttons
                // hide; the combo boxes and the update and cancel buttons show. Each control is
                // found by ID inside the cell whose column unique name is given, so these cell
                // names and IDs must match the grid's columns.
                GridDataItem dataItem = (GridDataItem)e.Item;
                ImageButton updateLinkButton = (ImageButton)dataItem["Action"].FindControl("lnkUpdateAssignId");
                ImageButton cancelLinkButton = (ImageButton)dataItem["Action"].FindControl("lnkCancelAssignId");
                ImageButton editLinkButton = (ImageButton)dataItem["Action"].FindControl("lnkEditAssignId");
                ImageButton deleteLinkButton = (ImageButton)dataItem["Action"].FindControl("lnkDeleteAssignId");

                Label lblReportingType = (Label)dataItem["RT_TITLE"].FindControl("lblReportingType");
                RadComboBox ddlEditReportingType = (RadComboBox)dataItem["RT_TITLE"].FindControl("ddlEditReportingType");

                Label lblReportingTo = (Label)dataItem["ADMINEmpFullName"].FindControl("lblAdminReporting");
                RadComboBox ddlEditAdminReporting = (RadComboBox)dataItem["ADMINEmpFullName"].FindControl("ddlEditAdminReporting");

                Label lblReportingToFunctional = (Label)dataItem["FUNCEmpFullName"].FindControl("lblFuncReporting");
                RadComboBox ddlEditFuncReporting = (RadComboBox)dataItem["FUNCEmpFullName"].FindControl("ddlEditFuncReporting");

                Label lblLevel = (Label)dataItem["RT_TYPETAG"].FindControl("lblLevel");
                RadComboBox ddlEditLevel = (RadComboBox)dataItem["RT_TYPETAG"].FindControl("ddlEditLevel");

                editLinkButton.Visible = false;
                deleteLinkButton.Visible = false;
                lblReportingType.Visible = false;
                lblReportingTo.Visible = false;
                lblReportingToFunctional.Visible = false;
                lblLevel.Visible = false;

                updateLinkButton.Visible = true;
                cancelLinkButton.Visible = true;

                ddlEditReportingType.Visible = true;
                ddlEditAdminReporting.Visible = true;
                ddlEditFuncReporting.Visible = true;
                ddlEditLevel.Visible = true;

                // ScriptManager emits a block with a given type and key at most once per request,
                // so every path here registering closeRemoveToolTip adds only one $.hideprogress()
                // call per postback. The last argument makes ScriptManager wrap the call in script
                // tags.
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
            #endregion Edit Row

            #region Cancel Row
            // Exact inverse of the edit block: display labels and the edit and delete buttons
            // return, and the combo boxes and the update and cancel buttons hide. Nothing is sent
            // to the business layer, and the combos keep whatever selection they had.
            if (e.CommandName.Equals("CancelAssignId"))
            {
                GridDataItem dataItem = (GridDataItem)e.Item;
                ImageButton updateLinkButton = (ImageButton)dataItem["Action"].FindControl("lnkUpdateAssignId");
                ImageButton cancelLinkButton = (ImageButton)dataItem["Action"].FindControl("lnkCancelAssignId");
                ImageButton editLinkButton = (ImageButton)dataItem["Action"].FindControl("lnkEditAssignId");
                ImageButton deleteLinkButton = (ImageButton)dataItem["Action"].FindControl("lnkDeleteAssignId");

                Label lblReportingType = (Label)dataItem["RT_TITLE"].FindControl("lblReportingType");
                RadComboBox ddlEditReportingType = (RadComboBox)dataItem["RT_TITLE"].FindControl("ddlEditReportingType");

                Label lblReportingTo = (Label)dataItem["ADMINEmpFullName"].FindControl("lblAdminReporting");
                RadComboBox ddlEditAdminReporting = (RadComboBox)dataItem["ADMINEmpFullName"].FindControl("ddlEditAdminReporting");

                Label lblReportingToFunctional = (Label)dataItem["FUNCEmpFullName"].FindControl("lblFuncReporting");
                RadComboBox ddlEditFuncReporting = (RadComboBox)dataItem["FUNCEmpFullName"].FindControl("ddlEditFuncReporting");

                Label lblLevel = (Label)dataItem["RT_TYPETAG"].FindControl("lblLevel");
                RadComboBox ddlEditLevel = (RadComboBox)dataItem["RT_TYPETAG"].FindControl("ddlEditLevel");

                editLinkButton.Visible = true;
                deleteLinkButton.Visible = true;
                lblReportingType.Visible = true;
                lblReportingTo.Visible = true;
                lblReportingToFunctional.Visible = true;
                lblLevel.Visible = true;

                updateLinkButton.Visible = false;
                cancelLinkButton.Visible = false;

                ddlEditReportingType.Visible = false;
                ddlEditAdminReporting.Visible = false;
                ddlEditFuncReporting.Visible = false;
                ddlEditLevel.Visible = false;

                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
            #endregion Cancel Row
            else
            {
                #region Edit Assign Id
                if (e.CommandName.Equals("UpdateAssignId"))
                {
                    // The row is named to the business layer by its data keys, read through
                    // DataKeyValues at the item's index rather than from visible cells. RT_ID
                    // becomes ReportingTypeId and EMP_ID becomes EmployeeId in the schema.
                    GridDataItem dataItem = (GridDataItem)e.Item;
                    ImageButton updateLinkButton = (ImageButton)dataItem["Action"].FindControl("lnkUpdateAssignId");
                    ImageButton cancelLinkButton = (ImageButton)dataItem["Action"].FindControl("lnkCancelAssignId");
                    ImageButton editLinkButton = (ImageButton)dataItem["Action"].FindControl("lnkEditAssignId");
                    ImageButton deleteLinkButton = (ImageButton)dataItem["Action"].FindControl("lnkDeleteAssignId");

                    RadComboBox ddlEditReportingType = (RadComboBox)dataItem["RT_TITLE"].FindControl("ddlEditReportingType");
                    RadComboBox ddlEditAdminReporting = (RadComboBox)dataItem["ADMINEmpFullName"].FindControl("ddlEditAdminReporting");
                    RadComboBox ddlEditFuncReporting = (RadComboBox)dataItem["FUNCEmpFullName"].FindControl("ddlEditFuncReporting");
                    RadComboBox ddlEditLevel = (RadComboBox)dataItem["RT_TYPETAG"].FindControl("ddlEditLevel");

                    String srVal = dataItem.OwnerTableView.DataKeyValues[dataItem.ItemIndex]["RT_ID"].ToString();
                    String sID = dataItem.OwnerTableView.DataKeyValues[dataItem.ItemIndex]["EMP_ID"].ToString();

                    try
                    {
                        IBLEmployee iBLEmployee = SetupBLFactory.GetEmployee();
                        IEnvelope envelopeEntity = new Envelope();
                        AssignJdSchema jSchema = new AssignJdSchema();
                        int Result = 0;


                        // New values come from the edited row's combos. SelectedValue is the
                        // chosen item's value: an EMP_ID for the supervisor lists, or "0" when the
                        // inserted placeholder is still selected. The level must parse as an
                        // integer; an empty or non-numeric value makes Convert.ToInt32 throw a
                        // FormatException, and the catch below turns that into an error message.
                        jSchema.ReportingType = ddlEditReportingType.SelectedValue;
                        jSchema.AdministrativeReporting = ddlEditAdminReporting.SelectedValue;
                        jSchema.FunctionalReporting = ddlEditFuncReporting.SelectedValue;
                        jSchema.ReportingTypeTag = Convert.ToInt32(ddlEditLevel.SelectedValue);
                        jSchema.EmployeeId = sID.ToString();
                        jSchema.ReportingTypeId = srVal.ToString();

                        // The schema travels as the envelope's master, and EditAssignJdU receives
                        // only the envelope. A result of 1 counts as success. Any other value
                        // leaves the grid, message and images as they were and registers no
                        // progress call.
                        envelopeEntity.SetMaster(jSchema);
                        Result = iBLEmployee.EditAssignJdU(envelopeEntity);

                        if (Result == 1)
                        {
                            imgsuccess.Visible = true;
                            imgerror.Visible = false;
                            // On success, EmployeeAssignJd runs with the employee id shown on the
                            // page before RadGridAssignJd.DataBind() renders the rows again.
                            EmployeeAssignJd(lblEmp_Id.Text);
                            RadGridAssignJd.DataBind();
                            Utilities.SetMessage(lblMessage, "Record Updated Successfully", MessageType.Success);
                            ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                        }

                    }
                    catch (Exception ex)
                    {
                        // Any exception in the update flips the status images.
                        // Utilities.GetExceptionMessage is offered the raw text first; when it
                        // returns null, the exception's own message is shown instead. The progress
                        // call is registered on this path too.
                        imgsuccess.Visible = false;
                        imgerror.Visible = true;
                        String sExceptionMessage = Utilities.GetExceptionMessage(ex.Message);

                        if (sExceptionMessage != null)
                            Utilities.SetMessage(lblMessage, sExceptionMessage, MessageType.Error);
                        else
                            Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);

                    }
                }
                #endregion Edit Assign Id

                #region Delete Id
                if (e.CommandName.Equals("DeleteAssignId"))
                {
                    // Delete reads only the row's two data keys, EMP_ID and RT_ID, and sets them
                    // as EmployeeId and ReportingTypeId. No combo value is read.
                    GridDataItem dataItem = (GridDataItem)e.Item;
                    String sEmployeeID = dataItem.OwnerTableView.DataKeyValues[dataItem.ItemIndex]["EMP_ID"].ToString();
                    String sRTID = dataItem.OwnerTableView.DataKeyValues[dataItem.ItemIndex]["RT_ID"].ToString();
                    Int32 iResult = 0;

                    IBLEmployee iBLEmployee = SetupBLFactory.GetEmployee();
                    IEnvelope envelopeEntity = new Envelope();
                    AssignJdSchema jSchema = new AssignJdSchema();

                    try
                    {
                        jSchema.EmployeeId = sEmployeeID.ToString();
                        jSchema.ReportingTypeId = sRTID.ToString();

                        envelopeEntity.SetMaster(jSchema);
                        // A return of 1 from RemoveEmployeeAssignJd counts as success. The grid is
                        // reloaded for the page's employee before the success message is set. Any
                        // other value changes nothing on the page.
                        iResult = iBLEmployee.RemoveEmployeeAssignJd(envelopeEntity);

                        if (iResult == 1)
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
                        String sExceptionMessage = Utilities.GetExceptionMessage(ex.Message);

                        if (sExceptionMessage != null)
                            Utilities.SetMessage(lblMessage, sExceptionMessage, MessageType.Error);
                        else
                            Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }
                #endregion Delete Id

                #region Add new record
                // AddNew comes from the grid footer, so e.Item is cast to GridFooterItem. The cast
                // sits inside the try, so an item of another type ends in the error message rather
                // than escaping the handler.
                if (e.CommandName.Equals("AddNew"))
                {
                    try
                    {
                        IBLEmployee iBLEmployee = SetupBLFactory.GetEmployee();
                        IEnvelope envelopeEntity = new Envelope();
                        AssignJdSchema jSchema = new AssignJdSchema();
                        int Result = 0;
                        int iSaveResult = 0; //1-Saving success; 0-Saving not successfull
                        GridFooterItem footerItem = (GridFooterItem)e.Item;
                        RadComboBox ddlAddReportingType = (RadComboBox)footerItem["RT_TITLE"].FindControl("ddlAddReportingType");
                        RadComboBox ddlAddAdminReporting = (RadComboBox)footerItem["ADMINEmpFullName"].FindControl("ddlAddAdminReporting");
                        RadComboBox ddlAddFuncReporting = (RadComboBox)footerItem["FUNCEmpFullName"].FindControl("ddlAddFuncReporting");
                        RadComboBox ddlAddLevel = (RadComboBox)footerItem["RT_TYPETAG"].FindControl("ddlAddLevel");

                        jSchema.ReportingType = ddlAddReportingType.SelectedValue;
                        // A footer row has no data keys, so the employee comes from lblEmp_Id. No
                        // ReportingTypeId is set here, unlike update and delete.
                        jSchema.EmployeeId = lblEmp_Id.Text;
                        jSchema.AdministrativeReporting = ddlAddAdminReporting.SelectedValue;
                        jSchema.FunctionalReporting = ddlAddFuncReporting.SelectedValue;
                        // Same parse rule as in update: an empty or non-numeric level throws in
                        // Convert.ToInt32, and the catch shows the error.
                        jSchema.ReportingTypeTag = Convert.ToInt32(ddlAddLevel.SelectedValue);

                        envelopeEntity.SetMaster(jSchema);
                        Result = iBLEmployee.CreateAssignJdU(envelopeEntity);
                        // iSaveResult copies Result, so the nested check below passes exactly when
                        // the outer one does. A result other than 1 leaves the page unchanged.
                        iSaveResult = Result;

                        if (Result == 1)
                        {
                            EmployeeAssignJd(lblEmp_Id.Text);
                            RadGridAssignJd.DataBind();

                            if (iSaveResult == 1)
                            {
                                imgsuccess.Visible = true;
                                imgerror.Visible = false;
                                Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Success);
                                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        imgsuccess.Visible = false;
                        imgerror.Visible = true;
                        String sExceptionMessage = Utilities.GetExceptionMessage(ex.Message);

                        if (sExceptionMessage != null)
                            Utilities.SetMessage(lblMessage, sExceptionMessage, MessageType.Error);
                        else
                            Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }
                #endregion Add new record
            }
        }
        #region ddlAddReportingType_SelectedIndexChanged
        /// <summary>
        /// Runs when the footer's reporting type changes and refills the footer's administrative
        /// and functional lists; the level list is not touched. The combo's NamingContainer is the
        /// footer item, so its sibling lists are found in that footer's cells. The type's RT_JDTAG
        /// picks the lookups. Tags 1 and 2 fill each list from its own lookup keyed on JD_ID. Tag 0
        /// fills both lists from one lookup keyed on JBT_ID_ADMIN. Any other tag reloads nothing.
        /// </summary>
        protected void ddlAddReportingType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                RadComboBox ddl = sender as RadComboBox;
                GridFooterItem editedItem = ddl.NamingContainer as GridFooterItem;
                RadComboBox ddlAddReportingType = (RadComboBox)editedItem["RT_TITLE"].FindControl("ddlAddReportingType");
                RadComboBox ddlAddAdminReporting = (RadComboBox)editedItem["ADMINEmpFullName"].FindControl("ddlAddAdminReporting");
                RadComboBox ddlAddFuncReporting = (RadComboBox)editedItem["FUNCEmpFullName"].FindControl("ddlAddFuncReporting");


                IBLEmployee difEmployee = SetupBLFactory.GetEmployee();
                IEnvelope argsDif = new Envelope();
                EmployeeSchema schemaDif = new EmployeeSchema();
                AssignJdSchema schemaAssignJd = new AssignJdSchema();

                // The selected reporting type id is the argument for the type lookup; the supervisor
                // lookups that follow take the employee's own job (his placement's job description).
                argsDif.SetMaster(ddlAddReportingType.SelectedValue);
                // Only the first row's RT_JDTAG is read. If GetReportingTypebyId returns a set
                // with no rows, Rows[0] throws, the catch shows the message, and both lists keep
                // their items.
                DataSet dsDifReporting = (DataSet)difEmployee.GetReportingTypebyId(argsDif).GetMaster();
                // Example: an RT_JDTAG of "2" parses to 2, and RptJdTag.ToString() gives "2", so
                // the tag 2 blocks run. A stored "02" also becomes 2. A DBNull column becomes ""
                // and makes Convert.ToInt32 throw.
                int RptJdTag = Convert.ToInt32(dsDifReporting.Tables[0].Rows[0]["RT_JDTAG"].ToString());
                // argsDif is reused for every call, and each SetMaster replaces its argument, so
                // the order matters. The employee id must be the master for GetJDbyEmployee. The
                // JD_ID set on the next line must still be the master when the tag 1 and tag 2
                // lookups run, and JBT_ID_ADMIN replaces it only after them.
                argsDif.SetMaster(lblEmp_Id.Text);
                DataSet dsJd = (DataSet)difEmployee.GetJDbyEmployee(argsDif).GetMaster();
                // When GetJDbyEmployee returns no row, an empty string is passed on to the lookups
                // instead of throwing here; what they return for it decides whether the lists
                // change.
                argsDif.SetMaster(dsJd.Tables[0].Rows.Count > 0 ? dsJd.Tables[0].Rows[0]["JD_ID"].ToString() : string.Empty);

                IBLEmployee employeeAssignJd = SetupBLFactory.GetEmployee();
                DataSet dsDAdmin;
                // Tag 1 takes the administrative list from GetAdministrativeToEmployee, and tag 2,
                // below, takes it from GetAdministrativeToEmp. These are separate ifs on one
                // value, so at most one of them runs.
                if (RptJdTag.ToString() == "1")
                {
                    dsDAdmin = (DataSet)employeeAssignJd.GetAdministrativeToEmployee(argsDif).GetMaster();
                    if (dsDAdmin != null)
                    {
                        if (dsDAdmin.Tables[0].Rows.Count > 0)
                        {

                            // Each refill binds EmpFullName as text and EMP_ID as value, then
                            // inserts "Please Select" with value "0" at index 0 and selects it, so
                            // saving without a choice sends "0" as the supervisor. A null set, or
                            // one with no rows, skips the refill, and the list keeps its previous
                            // items.
                            ddlAddAdminReporting.DataSource = dsDAdmin.Tables[0];
                            ddlAddAdminReporting.DataTextField = "EmpFullName";
                            ddlAddAdminReporting.DataValueField = "EMP_ID";
                            ddlAddAdminReporting.DataBind();
                            ddlAddAdminReporting.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                            ddlAddAdminReporting.SelectedIndex = 0;
                        }
                    }
                }

                // Same refill as tag 1 but from GetAdministrativeToEmp. For example, with tag 2
                // and JD_ID as the master, the administrative list is filled here and the
                // functional list from GetFunctionalToEmp below.
                if (RptJdTag.ToString() == "2")
                {
                    dsDAdmin = (DataSet)employeeAssignJd.GetAdministrativeToEmp(argsDif).GetMaster();
                    if (dsDAdmin != null)
                    {
                        if (dsDAdmin.Tables[0].Rows.Count > 0)
                        {

                            ddlAddAdminReporting.DataSource = dsDAdmin.Tables[0];
                            ddlAddAdminReporting.DataTextField = "EmpFullName";
                            ddlAddAdminReporting.DataValueField = "EMP_ID";
                            ddlAddAdminReporting.DataBind();
                            ddlAddAdminReporting.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                            ddlAddAdminReporting.SelectedIndex = 0;
                        }
                    }
                }
                #region Functional

                // Functional list for tag 1, from GetFunctionalToEmployee with the same JD_ID
                // argument. The administrative and functional refills are independent, so one list
                // can be refilled while the other, finding no rows, keeps its old items.
                if (RptJdTag.ToString() == "1")
                {
                    dsDAdmin = (DataSet)employeeAssignJd.GetFunctionalToEmployee(argsDif).GetMaster();
                    if (dsDAdmin != null)
                    {
                        if (dsDAdmin.Tables[0].Rows.Count > 0)
                        {

                            ddlAddFuncReporting.DataSource = dsDAdmin.Tables[0];
                            ddlAddFuncReporting.DataTextField = "EmpFullName";
                            ddlAddFuncReporting.DataValueField = "EMP_ID";
                            ddlAddFuncReporting.DataBind();
                            ddlAddFuncReporting.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                            ddlAddFuncReporting.SelectedIndex = 0;
                        }
                    }
                }

                if (RptJdTag.ToString() == "2")
                {
                    dsDAdmin = (DataSet)employeeAssignJd.GetFunctionalToEmp(argsDif).GetMaster();
                    if (dsDAdmin != null)
                    {
                        if (dsDAdmin.Tables[0].Rows.Count > 0)
                        {

                            ddlAddFuncReporting.DataSource = dsDAdmin.Tables[0];
                            ddlAddFuncReporting.DataTextField = "EmpFullName";
                            ddlAddFuncReporting.DataValueField = "EMP_ID";
                            ddlAddFuncReporting.DataBind();
                            ddlAddFuncReporting.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                            ddlAddFuncReporting.SelectedIndex = 0;
                        }
                    }
                }

                // JBT_ID_ADMIN is read from the same first row of the employee's set that gave
                // JD_ID. It becomes the master whatever the tag is, but only after the tag 1 and
                // tag 2 lookups have run.
                IBLEmployee reportingEmployeeGetById = SetupBLFactory.GetEmployee();
                // The tag 0 lookup takes an employee: the administrative superior his placement names.
                argsDif.SetMaster(dsJd.Tables[0].Rows.Count > 0 ? dsJd.Tables[0].Rows[0]["JBT_ID_ADMIN"].ToString() : string.Empty);
                if (RptJdTag.ToString() == "0")
                {
                    //Load Functional Reporting To
                    dsDAdmin = (DataSet)reportingEmployeeGetById.GetAdminReportingbyId(argsDif).GetMaster();
                    if (dsDAdmin != null)
                    {
                        if (dsDAdmin.Tables[0].Rows.Count > 0)
                        {
                            // Tag 0 binds one table into both lists, so the functional and
                            // administrative lists offer the same employees. Each list gets its
                            // own placeholder, and both start on "0".
                            ddlAddFuncReporting.DataSource = dsDAdmin.Tables[0];
                            ddlAddFuncReporting.DataTextField = "EmpFullName";
                            ddlAddFuncReporting.DataValueField = "EMP_ID";
                            ddlAddFuncReporting.DataBind();
                            ddlAddFuncReporting.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                            ddlAddFuncReporting.SelectedIndex = 0;

                            ddlAddAdminReporting.DataSource = dsDAdmin.Tables[0];
                            ddlAddAdminReporting.DataTextField = "EmpFullName";
                            ddlAddAdminReporting.DataValueField = "EMP_ID";
                            ddlAddAdminReporting.DataBind();
                            ddlAddAdminReporting.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                            ddlAddAdminReporting.SelectedIndex = 0;
                        }
                    }
                }
                #endregion Functional
            }
            catch (Exception ex)
            {
                // Any failure in the lookups lands here, including a missing type row, an
                // unparsable RT_JDTAG or a null data set. Unlike the grid commands, this shows the
                // raw ex.Message without GetExceptionMessage and registers no $.hideprogress()
                // call.
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }
        #endregion ddlAddReportingType_SelectedIndexChanged

        #region ddlEditReportingType_SelectedIndexChanged
        /// <summary>
        /// Counterpart of the footer handler for a row in edit mode. NamingContainer is the
        /// GridDataItem being edited, so only that row's edit combos are refilled, and ddlEditLevel
        /// is not touched. The lookup order, the tag rules and the placeholder item match the
        /// footer handler, which keeps the add and edit rows offering the same supervisors.
        /// </summary>
        protected void ddlEditReportingType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                RadComboBox ddl = sender as RadComboBox;
                GridDataItem editedItem = ddl.NamingContainer as GridDataItem;
                RadComboBox ddlEditReportingType = (RadComboBox)editedItem["RT_TITLE"].FindControl("ddlEditReportingType");
                RadComboBox ddlEditAdminReporting = (RadComboBox)editedItem["ADMINEmpFullName"].FindControl("ddlEditAdminReporting");
                RadComboBox ddlEditFuncReporting = (RadComboBox)editedItem["FUNCEmpFullName"].FindControl("ddlEditFuncReporting");

                IBLEmployee difEmployee = SetupBLFactory.GetEmployee();
                IEnvelope argsDif = new Envelope();
                EmployeeSchema schemaDif = new EmployeeSchema();
                AssignJdSchema schemaAssignJd = new AssignJdSchema();

                // As in the footer handler, argsDif carries in turn the reporting type id, the
                // employee id, JD_ID and JBT_ID_ADMIN, each SetMaster replacing the previous one.
                argsDif.SetMaster(ddlEditReportingType.SelectedValue);
                DataSet dsDifReporting = (DataSet)difEmployee.GetReportingTypebyId(argsDif).GetMaster();
                // The same rule as the footer handler applies: a reporting type with no row in the
                // lookup throws here and ends up in the catch below; the supervisor lookups take the
                // employee's own job.
                int RptJdTag = Convert.ToInt32(dsDifReporting.Tables[0].Rows[0]["RT_JDTAG"].ToString());
                // The employee id comes from lblEmp_Id, not from the edited row's EMP_ID data key.
                argsDif.SetMaster(lblEmp_Id.Text);
                DataSet dsJd = (DataSet)difEmployee.GetJDbyEmployee(argsDif).GetMaster();
                argsDif.SetMaster(dsJd.Tables[0].Rows.Count > 0 ? dsJd.Tables[0].Rows[0]["JD_ID"].ToString() : string.Empty);

                IBLEmployee employeeAssignJd = SetupBLFactory.GetEmployee();
                DataSet dsDAdmin;
                if (RptJdTag.ToString() == "1")
                {

                    dsDAdmin = (DataSet)employeeAssignJd.GetAdministrativeToEmployee(argsDif).GetMaster();
                    if (dsDAdmin != null)
                    {
                        if (dsDAdmin.Tables[0].Rows.Count > 0)
                        {

                            // After a refill the placeholder "0" is selected, so the supervisor
                            // the row had before the type changed is no longer selected. Pressing
                            // update without a new choice sends "0".
                            ddlEditAdminReporting.DataSource = dsDAdmin.Tables[0];
                            ddlEditAdminReporting.DataTextField = "EmpFullName";
                            ddlEditAdminReporting.DataValueField = "EMP_ID";
                            ddlEditAdminReporting.DataBind();
                            ddlEditAdminReporting.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                            ddlEditAdminReporting.SelectedIndex = 0;
                        }
                    }
                }
                // Tag 2 administrative list from GetAdministrativeToEmp; as in the footer, a null
                // or empty result leaves the list as it was.
                if (RptJdTag.ToString() == "2")
                {
                    dsDAdmin = (DataSet)employeeAssignJd.GetAdministrativeToEmp(argsDif).GetMaster();
                    if (dsDAdmin != null)
                    {
                        if (dsDAdmin.Tables[0].Rows.Count > 0)
                        {

                            ddlEditAdminReporting.DataSource = dsDAdmin.Tables[0];
                            ddlEditAdminReporting.DataTextField = "EmpFullName";
                            ddlEditAdminReporting.DataValueField = "EMP_ID";
                            ddlEditAdminReporting.DataBind();
                            ddlEditAdminReporting.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                            ddlEditAdminReporting.SelectedIndex = 0;
                        }
                    }
                }
                #region Functional

                // Tag 1 functional list from GetFunctionalToEmployee with the JD_ID master,
                // independent of whether the administrative refill above found rows.
                if (RptJdTag.ToString() == "1")
                {

                    dsDAdmin = (DataSet)employeeAssignJd.GetFunctionalToEmployee(argsDif).GetMaster();
                    if (dsDAdmin != null)
                    {
                        if (dsDAdmin.Tables[0].Rows.Count > 0)
                        {

                            ddlEditFuncReporting.DataSource = dsDAdmin.Tables[0];
                            ddlEditFuncReporting.DataTextField = "EmpFullName";
                            ddlEditFuncReporting.DataValueField = "EMP_ID";
                            ddlEditFuncReporting.DataBind();
                            ddlEditFuncReporting.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                            ddlEditFuncReporting.SelectedIndex = 0;
                        }
                    }
                }
                // Tag 2 functional list from GetFunctionalToEmp with the same JD_ID argument.
                if (RptJdTag.ToString() == "2")
                {
                    dsDAdmin = (DataSet)employeeAssignJd.GetFunctionalToEmp(argsDif).GetMaster();
                    if (dsDAdmin != null)
                    {
                        if (dsDAdmin.Tables[0].Rows.Count > 0)
                        {

                            ddlEditFuncReporting.DataSource = dsDAdmin.Tables[0];
                            ddlEditFuncReporting.DataTextField = "EmpFullName";
                            ddlEditFuncReporting.DataValueField = "EMP_ID";
                            ddlEditFuncReporting.DataBind();
                            ddlEditFuncReporting.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                            ddlEditFuncReporting.SelectedIndex = 0;
                        }
                    }
                }

                IBLEmployee reportingEmployeeGetById = SetupBLFactory.GetEmployee();
                // Taken from the same first row as JD_ID; with no row it is an empty string. It
                // replaces JD_ID as the master only after the tag 1 and tag 2 lookups are done.
                argsDif.SetMaster(dsJd.Tables[0].Rows.Count > 0 ? dsJd.Tables[0].Rows[0]["JBT_ID_ADMIN"].ToString() : string.Empty);
                // Tag 0 loads one lookup (the administrative superior his placement names) into
                // both the functional and the administrative lists of the edited row.
                if (RptJdTag.ToString() == "0")
                {
                    dsDAdmin = (DataSet)reportingEmployeeGetById.GetAdminReportingbyId(argsDif).GetMaster();
                    if (dsDAdmin != null)
                    {
                        if (dsDAdmin.Tables[0].Rows.Count > 0)
                        {
                            ddlEditFuncReporting.DataSource = dsDAdmin.Tables[0];
                            ddlEditFuncReporting.DataTextField = "EmpFullName";
                            ddlEditFuncReporting.DataValueField = "EMP_ID";
                            ddlEditFuncReporting.DataBind();
                            ddlEditFuncReporting.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                            ddlEditFuncReporting.SelectedIndex = 0;

                            ddlEditAdminReporting.DataSource = dsDAdmin.Tables[0];
                            ddlEditAdminReporting.DataTextField = "EmpFullName";
                            ddlEditAdminReporting.DataValueField = "EMP_ID";
                            ddlEditAdminReporting.DataBind();
                            ddlEditAdminReporting.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                            ddlEditAdminReporting.SelectedIndex = 0;
                        }
                    }
                }
                #endregion Functional
            }
            catch (Exception ex)
            {
                // Errors show the raw message. The row stays in edit mode, because nothing here
                // changes control visibility.
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }        
        }
        #endregion ddlEditReportingType_SelectedIndexChanged
    }
}
