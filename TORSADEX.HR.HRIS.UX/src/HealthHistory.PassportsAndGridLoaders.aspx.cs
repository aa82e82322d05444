/*
 * Handles the row commands of the passport grid on an employee page, and loads the data sources
 * for that page's other employee grids. RadGridPass_ItemCommand branches on the command name.
 * EditPass and CancelPass only swap which controls are visible in one row. UpdatePass, DeletePass
 * and AddNew fill an EmployeePassportSchema, wrap it in an Envelope and call the business layer
 * obtained from SetupBLFactory. When that call returns 1, they reload the passport data through
 * EmployeePassPort and rebind the grid. The loaders each send one employee id through an envelope
 * and assign the returned DataSet to a grid's DataSource. The employee id in lblEmp_Id.Text is
 * shared state used by update, add, every reload after a change, and ValidateID, while lblMessage,
 * imgsuccess and imgerror report the outcome.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.UX;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class HealthHistory : BaseClass
    {
        /// <summary>
        /// Each branch compares CommandName with Equals, which is exact and case-sensitive, so any
        /// other command name falls through all five checks and does nothing. Controls are located
        /// by column unique name and then control ID, and the direct casts throw if a control is
        /// absent from that cell (null) or has a different type.
        /// </summary>
        protected void RadGridPass_ItemCommand(object source, GridCommandEventArgs e)
        {
            // Switches one row into in-place edit mode. No values are copied into the editors
            // here, so they show whatever their templates bound.
            if (e.CommandName.Equals("EditPass"))
            {
                GridDataItem dataItem = (GridDataItem)e.Item;
                ImageButton lnkUpdate = (ImageButton)dataItem["Action"].FindControl("lnkUpdatePass");
                ImageButton lnkCancel = (ImageButton)dataItem["Action"].FindControl("lnkCancelPass");
                ImageButton lnkEdit = (ImageButton)dataItem["Action"].FindControl("lnkEditPass");
                ImageButton lnkDelete = (ImageButton)dataItem["Action"].FindControl("lnkDeletePass");

                Label lblPassSeqNo = (Label)dataItem["EPT_SEQUENCENO"].FindControl("lblPassSeqNo");
                Label lblPassNumber = (Label)dataItem["EPT_NUMBER"].FindControl("lblPassNumber");
                RadTextBox txtBxPassNumber = (RadTextBox)dataItem["EPT_NUMBER"].FindControl("txtEditPassNumber");
                RadDatePicker txtPassIssueDateEdit = (RadDatePicker)dataItem["EPT_ISSUEDATE"].FindControl("txtPassIssueDateEdit");
                Label lblPassIssueDate = (Label)dataItem["EPT_ISSUEDATE"].FindControl("lblPassIssueDate");
                RadDatePicker txtPassExpiryDateEdit = (RadDatePicker)dataItem["EPT_EXPIRYDATE"].FindControl("txtPassExpiryDateEdit");
                Label lblPassExpiryDate = (Label)dataItem["EPT_EXPIRYDATE"].FindControl("lblPassExpiryDate");
                RadComboBox ddlPassIssuePlace = (RadComboBox)dataItem["EPT_ISSUEPLACE"].FindControl("ddlEditPassIssuePlace");
                Label lblPassIssuePlace = (Label)dataItem["EPT_ISSUEPLACE"].FindControl("lblPassIssuePlace");
                Label lblCountry = (Label)dataItem["CON_TITLE"].FindControl("lblPassCountry");
                RadComboBox ddlPassCountry = (RadComboBox)dataItem["CON_TITLE"].FindControl("ddlEditPassCountry");

                // Hiding edit and delete while the editors are shown leaves update and cancel as
                // the only actions on this row until it is rebound or cancelled.
                lnkEdit.Visible = false;
                lnkDelete.Visible = false;
                lblPassNumber.Visible = false;
                lblPassIssueDate.Visible = false;
                lblPassExpiryDate.Visible = false;
                lblPassIssuePlace.Visible = false;
                lblCountry.Visible = false;

                lnkUpdate.Visible = true;
                lnkCancel.Visible = true;
                txtBxPassNumber.Visible = true;
                txtPassIssueDateEdit.Visible = true;
                txtPassExpiryDateEdit.Visible = true;
                ddlPassIssuePlace.Visible = true;
                ddlPassCountry.Visible = true;

                // Runs $.hideprogress() on the client after the postback. ASP.NET emits a script
                // block once per type and key pair, so registering "closeRemoveToolTip" more than
                // once in one request yields one copy; the final true wraps it in script tags.
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }


            // Reverses every visibility change made by EditPass, field for field. Nothing is
            // saved, and text typed into the editors is not reset here.
            if (e.CommandName.Equals("CancelPass"))
            {
                GridDataItem dataItem = (GridDataItem)e.Item;
                ImageButton lnkUpdate = (ImageButton)dataItem["Action"].FindControl("lnkUpdatePass");
                ImageButton lnkCancel = (ImageButton)dataItem["Action"].FindControl("lnkCancelPass");
                ImageButton lnkEdit = (ImageButton)dataItem["Action"].FindControl("lnkEditPass");
                ImageButton lnkDelete = (ImageButton)dataItem["Action"].FindControl("lnkDeletePass");

                Label lblPassSeqNo = (Label)dataItem["EPT_SEQUENCENO"].FindControl("lblPassSeqNo");
                Label lblPassNumber = (Label)dataItem["EPT_NUMBER"].FindControl("lblPassNumber");
                RadTextBox txtBxPassNumber = (RadTextBox)dataItem["EPT_NUMBER"].FindControl("txtEditPassNumber");
                RadDatePicker txtPassIssueDateEdit = (RadDatePicker)dataItem["EPT_ISSUEDATE"].FindControl("txtPassIssueDateEdit");
                Label lblPassIssueDate = (Label)dataItem["EPT_ISSUEDATE"].FindControl("lblPassIssueDate");
                RadDatePicker txtPassExpiryDateEdit = (RadDatePicker)dataItem["EPT_EXPIRYDATE"].FindControl("txtPassExpiryDateEdit");
                Label lblPassExpiryDate = (Label)dataItem["EPT_EXPIRYDATE"].FindControl("lblPassExpiryDate");
                RadComboBox ddlPassIssuePlace = (RadComboBox)dataItem["EPT_ISSUEPLACE"].FindControl("ddlEditPassIssuePlace");
                Label lblPassIssuePlace = (Label)dataItem["EPT_ISSUEPLACE"].FindControl("lblPassIssuePlace");
                Label lblCountry = (Label)dataItem["CON_TITLE"].FindControl("lblPassCountry");
                RadComboBox ddlPassCountry = (RadComboBox)dataItem["CON_TITLE"].FindControl("ddlEditPassCountry");



                lnkEdit.Visible = true;
                lnkDelete.Visible = true;
                lblPassNumber.Visible = true;
                lblPassIssueDate.Visible = true;
                lblPassExpiryDate.Visible = true;
                lblPassIssuePlace.Visible = true;
                lblCountry.Visible = true;

                lnkUpdate.Visible = false;
                lnkCancel.Visible = false;
                txtBxPassNumber.Visible = false;
                txtPassIssueDateEdit.Visible = false;
                txtPassExpiryDateEdit.Visible = false;
                ddlPassIssuePlace.Visible = false;
                ddlPassCountry.Visible = false;
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }

            // Saves the values currently in the row's editors for the passport identified by the
            // sequence number shown in that row.
            if (e.CommandName.Equals("UpdatePass"))
            {
                GridDataItem dataItem = (GridDataItem)e.Item;
                Label lblPassSeqNo = (Label)dataItem["EPT_SEQUENCENO"].FindControl("lblPassSeqNo");
                Label lblPassNumber = (Label)dataItem["EPT_NUMBER"].FindControl("lblPassNumber");
                RadTextBox txtBxPassNumber = (RadTextBox)dataItem["EPT_NUMBER"].FindControl("txtEditPassNumber");
                RadDatePicker txtPassIssueDateEdit = (RadDatePicker)dataItem["EPT_ISSUEDATE"].FindControl("txtPassIssueDateEdit");
                Label lblPassIssueDate = (Label)dataItem["EPT_ISSUEDATE"].FindControl("lblPassIssueDate");
                RadDatePicker txtPassExpiryDateEdit = (RadDatePicker)dataItem["EPT_EXPIRYDATE"].FindControl("txtPassExpiryDateEdit");
                Label lblPassExpiryDate = (Label)dataItem["EPT_EXPIRYDATE"].FindControl("lblPassExpiryDate");
                RadComboBox ddlPassIssuePlace = (RadComboBox)dataItem["EPT_ISSUEPLACE"].FindControl("ddlEditPassIssuePlace");
                Label lblPassIssuePlace = (Label)dataItem["EPT_ISSUEPLACE"].FindControl("lblPassIssuePlace");
                Label lblCountry = (Label)dataItem["CON_TITLE"].FindControl("lblPassCountry");
                RadComboBox ddlPassCountry = (RadComboBox)dataItem["CON_TITLE"].FindControl("ddlEditPassCountry");

                try
                {
                    IBLEmployee oBLEmp = SetupBLFactory.GetEmployee();
                    IEnvelope oEnvelope = new Envelope();
                    EmployeePassportSchema oEmployeePassportSchema = new EmployeePassportSchema();
                    int ret = 0;

                    oEmployeePassportSchema.EmployeeID = lblEmp_Id.Text;
                    // Convert.ToInt32 throws a FormatException on empty or non-numeric label text;
                    // because this is inside the try, that ends in the error message below instead
                    // of a failed page.
                    oEmployeePassportSchema.SequenceNumber = Convert.ToInt32(lblPassSeqNo.Text);
                    oEmployeePassportSchema.PassportNumber = txtBxPassNumber.Text;
                    // SelectedDate is a nullable DateTime, so a date is written only when one was
                    // picked; an empty picker leaves IssueDate or ExpiryDate at whatever the
                    // schema defaults to.
                    if (txtPassIssueDateEdit.SelectedDate.HasValue) { oEmployeePassportSchema.IssueDate = Convert.ToDateTime(txtPassIssueDateEdit.SelectedDate); }
                    if (txtPassExpiryDateEdit.SelectedDate.HasValue) { oEmployeePassportSchema.ExpiryDate = Convert.ToDateTime(txtPassExpiryDateEdit.SelectedDate); }
                    // Index 0 is treated as no choice: picking the first item leaves IssuePlace
                    // unset, while for example index 3 stores that item's SelectedValue. Country
                    // follows the same rule.
                    if (ddlPassIssuePlace.SelectedIndex > 0) { oEmployeePassportSchema.IssuePlace = ddlPassIssuePlace.SelectedValue; }
                    if (ddlPassCountry.SelectedIndex > 0) { oEmployeePassportSchema.Country = ddlPassCountry.SelectedValue; }

                    oEnvelope.SetMaster(oEmployeePassportSchema);

                    // Only a return of 1 counts as success. Any other value leaves the grid, the
                    // message and the progress script untouched.
                    ret = oBLEmp.EditPassport(oEnvelope);

                    if (ret == 1)
                    {
                        // The DataSource must be reloaded before DataBind so the grid shows the
                        // saved row; rebinding recreates the rows from their templates.
                        EmployeePassPort(lblEmp_Id.Text);
                        this.RadGridPass.DataBind();
                        this.imgsuccess.Visible = true;
                        this.imgerror.Visible = false;
                        Utilities.SetMessage(lblMessage, "Record Updated Successfully", MessageType.Success);
                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }
                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    // GetExceptionMessage maps the raw exception text to a display message; a null
                    // result falls back to showing ex.Message as is.
                    String strmsg = Utilities.GetExceptionMessage(ex.Message);
                    if (strmsg != null) { Utilities.SetMessage(lblMessage, strmsg, MessageType.Error); }
                    else Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }

            }

            // Reads the keys from the grid's DataKeyValues rather than from row labels, so the
            // grid's data keys must include EMP_ID and EPT_SEQUENCENO. The deleted row's EMP_ID is
            // sent, but the reload afterwards uses lblEmp_Id.Text.
            if (e.CommandName.Equals("DeletePass"))
            {

                GridDataItem dataItem = (GridDataItem)e.Item;

                // ItemIndex is the row's position among the current page's items, and
                // DataKeyValues is indexed the same way.
                String EmpID = dataItem.OwnerTableView.DataKeyValues[dataItem.ItemIndex]["EMP_ID"].ToString();
                String PassSecNum = dataItem.OwnerTableView.DataKeyValues[dataItem.ItemIndex]["EPT_SEQUENCENO"].ToString();

                // These business-layer objects are created before the try, so an exception from
                // the factory is not caught by the handler below.
                IBLEmployee oBLEmp = SetupBLFactory.GetEmployee();
                IEnvelope oEnvelope = new Envelope();
                EmployeePassportSchema oEmployeePassportSchema = new EmployeePassportSchema();
                int ret = 0;

                try
                {
                    //Set Values
                    oEmployeePassportSchema.EmployeeID = EmpID;
                    // With an empty key text, SequenceNumber keeps its default and RemovePass is
                    // still called.
                    if (PassSecNum != string.Empty)
                        oEmployeePassportSchema.SequenceNumber = Convert.ToInt32(PassSecNum);
                    oEnvelope.SetMaster(oEmployeePassportSchema);

                    ret = oBLEmp.RemovePass(oEnvelope);
                    if (ret == 1)
                    {
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        EmployeePassPort(lblEmp_Id.Text);
                        this.RadGridPass.DataBind();
                        Utilities.SetMessage(lblMessage, "Record Deleted Successfully", MessageType.Success);
                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }
                catch (Exception ex)
                {
                    // This catch sets the error message but registers no hideprogress script,
                    // unlike the update and add paths.
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    String strmsg = Utilities.GetExceptionMessage(ex.Message);
                    if (strmsg != null) { Utilities.SetMessage(lblMessage, strmsg, MessageType.Error); }
                    else Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);


                }

            }

            // AddNew reads the new passport from controls in the grid footer. The GridFooterItem
            // cast is inside the try, so the same command raised from another item type is
            // reported through the error message.
            if (e.CommandName.Equals("AddNew"))
            {
                try
                {
                    IBLEmployee oBLEmp = SetupBLFactory.GetEmployee();
                    IEnvelope oEnvelope = new Envelope();
                    EmployeePassportSchema oEmployeePassportSchema = new EmployeePassportSchema();

                    int ret = 0;

                    GridFooterItem footerItem = (GridFooterItem)e.Item;

                    RadTextBox txtBxPassNumber = (RadTextBox)footerItem["EPT_NUMBER"].FindControl("txtAddPassNumber");
                    RadComboBox ddlPassIssuePlace = (RadComboBox)footerItem["EPT_ISSUEPLACE"].FindControl("ddlAddPassIssuePlace");
                    RadComboBox ddlPassCountry = (RadComboBox)footerItem["CON_TITLE"].FindControl("ddlAddPassCountry");
                    RadDatePicker txtPassIssueDate = (RadDatePicker)footerItem["EPT_ISSUEDATE"].FindControl("txtPassIssueDateAdd");
                    RadDatePicker txtPassExpiryDate = (RadDatePicker)footerItem["EPT_EXPIRYDATE"].FindControl("txtPassExpiryDateAdd");

                    //Set Values

                    oEmployeePassportSchema.EmployeeID = lblEmp_Id.Text;
                    // The next sequence number for this employee is fetched from the business
                    // layer before the insert rather than computed from the rows shown in the
                    // grid.
                    oEmployeePassportSchema.SequenceNumber = oBLEmp.GetNextEmployeePassportId(lblEmp_Id.Text);
                    oEmployeePassportSchema.PassportNumber = txtBxPassNumber.Text;
                    if (txtPassIssueDate.SelectedDate.HasValue) { oEmployeePassportSchema.IssueDate = Convert.ToDateTime(txtPassIssueDate.SelectedDate); }
                    if (txtPassExpiryDate.SelectedDate.HasValue) { oEmployeePassportSchema.ExpiryDate = Convert.ToDateTime(txtPassExpiryDate.SelectedDate); }
                   if (ddlPassIssuePlace.SelectedIndex > 0) { oEmployeePassportSchema.IssuePlace = ddlPassIssuePlace.SelectedValue; }
                    if (ddlPassCountry.SelectedIndex > 0) { oEmployeePassportSchema.Country = ddlPassCountry.SelectedValue; }

                    oEnvelope.SetMaster(oEmployeePassportSchema);

                    ret = oBLEmp.InsertPassport(oEnvelope);

                    if (ret == 1)
                    {
                        EmployeePassPort(lblEmp_Id.Text);
                        this.RadGridPass.DataBind();
                        this.imgsuccess.Visible = true;
                        this.imgerror.Visible = false;
                        Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Success);
                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }
                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    String strmsg = Utilities.GetExceptionMessage(ex.Message);
                    if (strmsg != null) { Utilities.SetMessage(lblMessage, strmsg, MessageType.Error); }
                    else Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }
        }

        /// <summary>
        /// Returns 1 when the first table of the placement lookup has at least one row, otherwise
        /// 0. It expects a non-null DataSet with at least one table; otherwise the indexing throws.
        /// </summary>
        private int CheckEmployeePlacement(string Emp_id)
        {
            IBLEmployee oBLEmp = SetupBLFactory.GetEmployee();
            IEnvelope oEnvelope = new Envelope();
            EmployeeSchema oEmployeeSchema = new EmployeeSchema();
            // The envelope carries the id string itself as its master, and the result's master is
            // cast straight to DataSet.
            oEnvelope.SetMaster(Emp_id);
            DataSet ds = (DataSet)oBLEmp.GetPlacementByID(oEnvelope).GetMaster();

            if (ds.Tables[0].Rows.Count > 0)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Only sets Place.DataSource; binding is left to the caller or to the control.
        /// </summary>
        private void BindPlacement(string Emp_id)
        {
            IBLEmployee oBLEmp = SetupBLFactory.GetEmployee();
            IEnvelope oEnvelope = new Envelope();
            EmployeeSchema oEmployeeSchema = new EmployeeSchema();
            oEnvelope.SetMaster(Emp_id);
            DataSet ds = (DataSet)oBLEmp.GetEmployeePlacement(oEnvelope).GetMaster();
            Place.DataSource = ds;
        }

        /// <summary>
        /// Like the other loaders, this sends the employee id, casts the master of the result to
        /// DataSet and assigns it without calling DataBind.
        /// </summary>
        private void EmployeeQualification(string Emp_id)
        {
            IBLEmployee oBLEmp = SetupBLFactory.GetEmployee();
            IEnvelope oEnvelope = new Envelope();
            EmployeeSchema oEmployeeSchema = new EmployeeSchema();
            oEnvelope.SetMaster(Emp_id);
            DataSet ds = (DataSet)oBLEmp.GetEmployeeQualification(oEnvelope).GetMaster();
            RadGridQaul.DataSource = ds;
        }

        /// <summary>
        /// Assigns the driving-licence DataSet to RadGridDriv without binding.
        /// </summary>
        private void EmployeeDrivingLicense(string Emp_id)
        {
            IBLEmployee oBLEmp = SetupBLFactory.GetEmployee();
            IEnvelope oEnvelope = new Envelope();
            EmployeeSchema oEmployeeSchema = new EmployeeSchema();
            oEnvelope.SetMaster(Emp_id);
            DataSet ds = (DataSet)oBLEmp.GetEmployeeDrivingLicense(oEnvelope).GetMaster();
            RadGridDriv.DataSource = ds;
        }

        /// <summary>
        /// Fills RadGridAssignJd from GetReportingTypeU, following the same envelope pattern.
        /// </summary>
        private void EmployeeAssignJd(string Emp_id)
        {
            IBLEmployee oBLEmp = SetupBLFactory.GetEmployee();
            IEnvelope oEnvelope = new Envelope();
            EmployeeSchema oEmployeeSchema = new EmployeeSchema();
            oEnvelope.SetMaster(Emp_id);
            DataSet ds = (DataSet)oBLEmp.GetReportingTypeU(oEnvelope).GetMaster();
            RadGridAssignJd.DataSource = ds;
        }

        /// <summary>
        /// Assigns the experience DataSet to RadGridExp without binding.
        /// </summary>
        private void EmployeeExperience(string Emp_id)
        {
            IBLEmployee oBLEmp = SetupBLFactory.GetEmployee();
            IEnvelope oEnvelope = new Envelope();
            EmployeeSchema oEmployeeSchema = new EmployeeSchema();
            oEnvelope.SetMaster(Emp_id);
            DataSet ds = (DataSet)oBLEmp.GetEmployeeExperience(oEnvelope).GetMaster();
            RadGridExp.DataSource = ds;

        }

        /// <summary>
        /// Assigns the contact-person DataSet to RadGridCont without binding.
        /// </summary>
        private void EmployeeContactPerson(string Emp_id)
        {
            IBLEmployee oBLEmp = SetupBLFactory.GetEmployee();
            IEnvelope oEnvelope = new Envelope();
            EmployeeSchema oEmployeeSchema = new EmployeeSchema();
            oEnvelope.SetMaster(Emp_id);
            DataSet ds = (DataSet)oBLEmp.GetEmployeeContactPerson(oEnvelope).GetMaster();
            RadGridCont.DataSource = ds;
        }

        /// <summary>
        /// Used by the update, delete and add branches to refresh the passport DataSource just
        /// before they call RadGridPass.DataBind.
        /// </summary>
        private void EmployeePassPort(string Emp_id)
        {

            IBLEmployee oBLEmp = SetupBLFactory.GetEmployee();
            IEnvelope oEnvelope = new Envelope();
            EmployeeSchema oEmployeeSchema = new EmployeeSchema();
            oEnvelope.SetMaster(Emp_id);
            DataSet ds = (DataSet)oBLEmp.GetEmployeePassPort(oEnvelope).GetMaster();
            RadGridPass.DataSource = ds;

        }

        /// <summary>
        /// Loads the employee's references and adds a display column "Internal" that turns
        /// REF_INTERNAL_TAG into a Yes or NO label.
        /// </summary>
        private void EmployeeReferences(string Emp_id)
        {
            IBLEmployee oBLEmp = SetupBLFactory.GetEmployee();
            IEnvelope oEnvelope = new Envelope();
            oEnvelope.SetMaster(Emp_id);
            DataSet ds = (DataSet)oBLEmp.GetEmployeeReferenceByEmpID(oEnvelope).GetMaster();

            // The column is added only when there is at least one row. An empty first table gets
            // no Internal column, and a null DataSet is still assigned to the grid.
            if (ds != null)
                if (ds.Tables.Count > 0)
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Columns.Add with only a name creates a string column, and every existing
                        // row starts with DBNull in it.
                        ds.Tables[0].Columns.Add("Internal");
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // DBNull.ToString() gives an empty string, so rows with no tag are
                            // skipped and their Internal cell stays DBNull.
                            if (dr["REF_INTERNAL_TAG"].ToString() != string.Empty && dr["REF_INTERNAL_TAG"] != null)
                            {
                                // Convert.ToDecimal accepts numbers or numeric text: a tag of 1
                                // gives "Yes", while 0 or 2 gives "NO". Non-numeric text throws a
                                // FormatException that is not caught here.
                                if (Convert.ToDecimal(dr["REF_INTERNAL_TAG"]) == 1)
                                {
                                    dr["Internal"] = "Yes";
                                }
                                else
                                {
                                    dr["Internal"] = "NO";
                                }
                            }

                        }
                    }


            RadGridEmpRef.DataSource = ds;
        }

        /// <summary>
        /// Assigns the card-info DataSet to RadGridCardInfo without binding.
        /// </summary>
        private void EmployeeCustomCardInfo(string Emp_id)
        {
            IBLEmployee oBLEmp = SetupBLFactory.GetEmployee();
            IEnvelope oEnvelope = new Envelope();
            EmployeeSchema oEmployeeSchema = new EmployeeSchema();
            oEnvelope.SetMaster(Emp_id);
            DataSet ds = (DataSet)oBLEmp.GetCustomOtherCardInfoByEmpID(oEnvelope).GetMaster();
            RadGridCardInfo.DataSource = ds;
        }

        /// <summary>
        /// Loads health history and adds a "Disability" display column derived from
        /// EHH_HASDISABILITY, following the same rules as the references loader.
        /// </summary>
        private void EmployeeHealthHistory(string Emp_id)
        {
            IBLEmployee oBLEmp = SetupBLFactory.GetEmployee();
            IEnvelope oEnvelope = new Envelope();
            EmployeeSchema oEmployeeSchema = new EmployeeSchema();
            oEnvelope.SetMaster(Emp_id);
            DataSet ds = (DataSet)oBLEmp.GetEmployeeHealthHistory(oEnvelope).GetMaster();

            if (ds != null)
                if (ds.Tables.Count > 0)
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // This is added only when rows exist; rows with an empty EHH_HASDISABILITY
                        // keep DBNull in the new column.
                        ds.Tables[0].Columns.Add("Disability");
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            if (dr["EHH_HASDISABILITY"].ToString() != string.Empty && dr["EHH_HASDISABILITY"] != null)
                            {
                                // A value of 1 shows "Yes", and any other number, for example 0,
                                // shows "NO"; text that is not numeric throws here.
                                if (Convert.ToDecimal(dr["EHH_HASDISABILITY"]) == 1)
                                {
                                    dr["Disability"] = "Yes";
                                }
                                else
                                {
                                    dr["Disability"] = "NO";
                                }
                            }

                        }
                    }

            RadGridHealth.DataSource = ds;
        }

        /// <summary>
        /// Assigns the skills DataSet to RadGridSkills without binding.
        /// </summary>
        private void EmployeeSkills(string Emp_id)
        {
            IBLEmployee oBLEmp = SetupBLFactory.GetEmployee();
            IEnvelope oEnvelope = new Envelope();
            EmployeeSchema oEmployeeSchema = new EmployeeSchema();
            oEnvelope.SetMaster(Emp_id);
            DataSet ds = (DataSet)oBLEmp.GetEmployeeSkills(oEnvelope).GetMaster();
            RadGridSkills.DataSource = ds;

        }

        /// <summary>
        /// Sends the candidate user id together with the current employee id from lblEmp_Id.Text
        /// and returns Is_UserID_Exist's integer unchanged; the meaning of its values is set by the
        /// business layer.
        /// </summary>
        public int ValidateID(string UserID)
        {
            IBLEmployee oBLEmp = SetupBLFactory.GetEmployee();
            EmployeeSchema oEmp = new EmployeeSchema();
            IEnvelope oEnvelope = new Envelope();

            oEmp.User_ID = UserID;
            oEmp.ID = lblEmp_Id.Text;

            oEnvelope.SetMaster(oEmp);

            return oBLEmp.Is_UserID_Exist(oEnvelope);
        }




    }

}
