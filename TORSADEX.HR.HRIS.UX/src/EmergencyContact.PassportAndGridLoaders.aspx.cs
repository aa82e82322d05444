/*
 * Handles the passport grid's row commands on the employee page and loads the data sources for the
 * page's other employee grids. RadGridPass_ItemCommand switches a passport row between label
 * display and edit controls. For update, delete and add it builds an EmployeePassportSchema, wraps
 * it in an Envelope and passes it to the IBLEmployee object from SetupBLFactory. After a call that
 * returns 1 it reloads the data with EmployeePassPort, rebinds the grid and shows the outcome in
 * lblMessage with the success or error image. The loader methods each send an employee ID to one
 * business-layer query and assign the DataSet to a control, two of them first adding a Yes/NO
 * display column.
 */
namespace TORSADEX.HR.HRIS.UX
{
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using TORSADEX.HR.HRIS.CORE;
    using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
    using TORSADEX.HR.HRIS.SETUP.CORE;
    using Telerik.Web.UI;
    using System.Data;
    using System.Web.UI.DataVisualization.Charting;

    public partial class EmergencyContact : BaseClass
    {
        /// <summary>
        /// Dispatches on the command name raised from a passport row or the grid footer. EditPass
        /// and CancelPass only flip control visibility on the clicked row and save nothing, while
        /// UpdatePass, DeletePass and AddNew call the business layer. Each branch finds controls by
        /// the column's unique name ("Action", "EPT_NUMBER" and so on) and then by control ID, and
        /// casts the result with no null check. The column templates must therefore contain every
        /// one of these IDs.
        /// </summary>
        protected void RadGridPass_ItemCommand(object source, GridCommandEventArgs e)
        {
            // Entering edit mode hides the edit/delete buttons and the display labels, and shows
            // the update/cancel buttons and the editors. Nothing here copies label text into the
            // editors.
            if (e.CommandName.Equals("EditPass"))
            {
                GridDataItem item = (GridDataItem)e.Item;
                ImageButton lnkUpdatePass = (ImageButton)item["Action"].FindControl("lnkUpdatePass");
                ImageButton lnkCancelPass = (ImageButton)item["Action"].FindControl("lnkCancelPass");
                ImageButton lnkedit = (ImageButton)item["Action"].FindControl("lnkEditPass");
                ImageButton lnkdelete = (ImageButton)item["Action"].FindControl("lnkDeletePass");
                Label lblPassSeqNo = (Label)item["EPT_SEQUENCENO"].FindControl("lblPassSeqNo");
                Label lblPassNumber = (Label)item["EPT_NUMBER"].FindControl("lblPassNumber");
                RadTextBox txtPassNumber = (RadTextBox)item["EPT_NUMBER"].FindControl("txtEditPassNumber");
                RadDatePicker dtmPassIssueDate = (RadDatePicker)item["EPT_ISSUEDATE"].FindControl("txtPassIssueDateEdit");
                Label lblPassIssueDate = (Label)item["EPT_ISSUEDATE"].FindControl("lblPassIssueDate");
                RadDatePicker dtmPassExpiryDate = (RadDatePicker)item["EPT_EXPIRYDATE"].FindControl("txtPassExpiryDateEdit");
                Label lblPassExpiryDate = (Label)item["EPT_EXPIRYDATE"].FindControl("lblPassExpiryDate");
                RadComboBox lnkPassIssuePlace = (RadComboBox)item["EPT_ISSUEPLACE"].FindControl("ddlEditPassIssuePlace");
                Label lblPassIssuePlace = (Label)item["EPT_ISSUEPLACE"].FindControl("lblPassIssuePlace");
                Label lblPassCountry = (Label)item["CON_TITLE"].FindControl("lblPassCountry");
                RadComboBox lnkPassCountry = (RadComboBox)item["CON_TITLE"].FindControl("ddlEditPassCountry");

                lnkedit.Visible = false;
                lnkdelete.Visible = false;
                lblPassNumber.Visible = false;
                lblPassIssueDate.Visible = false;
                lblPassExpiryDate.Visible = false;
                lblPassIssuePlace.Visible = false;
                lblPassCountry.Visible = false;
                lnkUpdatePass.Visible = true;
                lnkCancelPass.Visible = true;
                txtPassNumber.Visible = true;
                dtmPassIssueDate.Visible = true;
                dtmPassExpiryDate.Visible = true;
                lnkPassIssuePlace.Visible = true;
                lnkPassCountry.Visible = true;
                // Registers the client call $.hideprogress() under the key "closeRemoveToolTip".
                // ASP.NET emits a block with the same type and key only once per response.
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }

            // This is a separate if rather than an else-if, so after EditPass this test and the
            // chain below are still evaluated, though none of them matches. CancelPass is the
            // exact inverse of EditPass: it restores the labels and the edit/delete buttons and
            // hides the editors, changing only Visible.
            if (e.CommandName.Equals("CancelPass"))
            {
                GridDataItem item = (GridDataItem)e.Item;
                ImageButton lnkUpdatePass = (ImageButton)item["Action"].FindControl("lnkUpdatePass");
                ImageButton lnkCancelPass = (ImageButton)item["Action"].FindControl("lnkCancelPass");
                ImageButton lnkedit = (ImageButton)item["Action"].FindControl("lnkEditPass");
                ImageButton lnkdelete = (ImageButton)item["Action"].FindControl("lnkDeletePass");
                Label lblPassSeqNo = (Label)item["EPT_SEQUENCENO"].FindControl("lblPassSeqNo");
                Label lblPassNumber = (Label)item["EPT_NUMBER"].FindControl("lblPassNumber");
                RadTextBox txtPassNumber = (RadTextBox)item["EPT_NUMBER"].FindControl("txtEditPassNumber");
                RadDatePicker dtmPassIssueDate = (RadDatePicker)item["EPT_ISSUEDATE"].FindControl("txtPassIssueDateEdit");
                Label lblPassIssueDate = (Label)item["EPT_ISSUEDATE"].FindControl("lblPassIssueDate");
                RadDatePicker dtmPassExpiryDate = (RadDatePicker)item["EPT_EXPIRYDATE"].FindControl("txtPassExpiryDateEdit");
                Label lblPassExpiryDate = (Label)item["EPT_EXPIRYDATE"].FindControl("lblPassExpiryDate");
                RadComboBox lnkPassIssuePlace = (RadComboBox)item["EPT_ISSUEPLACE"].FindControl("ddlEditPassIssuePlace");
                Label lblPassIssuePlace = (Label)item["EPT_ISSUEPLACE"].FindControl("lblPassIssuePlace");
                Label lblPassCountry = (Label)item["CON_TITLE"].FindControl("lblPassCountry");
                RadComboBox lnkPassCountry = (RadComboBox)item["CON_TITLE"].FindControl("ddlEditPassCountry");

                lnkedit.Visible = true;
                lnkdelete.Visible = true;
                lblPassNumber.Visible = true;
                lblPassIssueDate.Visible = true;
                lblPassExpiryDate.Visible = true;
                lblPassIssuePlace.Visible = true;
                lblPassCountry.Visible = true;
                lnkUpdatePass.Visible = false;
                lnkCancelPass.Visible = false;
                txtPassNumber.Visible = false;
                dtmPassIssueDate.Visible = false;
                dtmPassExpiryDate.Visible = false;
                lnkPassIssuePlace.Visible = false;
                lnkPassCountry.Visible = false;

                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
            else if (e.CommandName.Equals("UpdatePass"))
            {
                // Update reads the new values from the row's editors. The record's SequenceNumber
                // comes from the text of lblPassSeqNo, and the employee comes from lblEmp_Id.
                GridDataItem item = (GridDataItem)e.Item;
                Label lblPassSeqNo = (Label)item["EPT_SEQUENCENO"].FindControl("lblPassSeqNo");
                Label lblPassNumber = (Label)item["EPT_NUMBER"].FindControl("lblPassNumber");
                RadTextBox txtPassNumber = (RadTextBox)item["EPT_NUMBER"].FindControl("txtEditPassNumber");
                RadDatePicker dtmPassIssueDate = (RadDatePicker)item["EPT_ISSUEDATE"].FindControl("txtPassIssueDateEdit");
                Label lblPassIssueDate = (Label)item["EPT_ISSUEDATE"].FindControl("lblPassIssueDate");
                RadDatePicker dtmPassExpiryDate = (RadDatePicker)item["EPT_EXPIRYDATE"].FindControl("txtPassExpiryDateEdit");
                Label lblPassExpiryDate = (Label)item["EPT_EXPIRYDATE"].FindControl("lblPassExpiryDate");
                RadComboBox lnkPassIssuePlace = (RadComboBox)item["EPT_ISSUEPLACE"].FindControl("ddlEditPassIssuePlace");
                Label lblPassIssuePlace = (Label)item["EPT_ISSUEPLACE"].FindControl("lblPassIssuePlace");
                Label lblPassCountry = (Label)item["CON_TITLE"].FindControl("lblPassCountry");
                RadComboBox lnkPassCountry = (RadComboBox)item["CON_TITLE"].FindControl("ddlEditPassCountry");
                try
                {
                    IBLEmployee itm = SetupBLFactory.GetEmployee();
                    // All schema fields are set first and then placed in the envelope with
                    // SetMaster, and EditPassport receives only the envelope.
                    IEnvelope env = new Envelope();
                     EmployeePassportSchema passport = new EmployeePassportSchema();
                    int ret = 0;
                    passport.EmployeeID = lblEmp_Id.Text;
                    // Convert.ToInt32 throws a FormatException on empty or non-numeric label text.
                    // The catch below turns it into an error message.
                    passport.SequenceNumber = Convert.ToInt32(lblPassSeqNo.Text);
                    passport.PassportNumber = txtPassNumber.Text;
                    // A date the user did not pick leaves IssueDate or ExpiryDate unset on the new
                    // schema object.
                    if (dtmPassIssueDate.SelectedDate.HasValue)
                        passport.IssueDate = Convert.ToDateTime(dtmPassIssueDate.SelectedDate);
                    if (dtmPassExpiryDate.SelectedDate.HasValue)
                        passport.ExpiryDate = Convert.ToDateTime(dtmPassExpiryDate.SelectedDate);
                    // Index 0 counts as no choice. For example, SelectedIndex 3 sends that item's
                    // value, while SelectedIndex 0 or -1 leaves IssuePlace unset.
                    if (lnkPassIssuePlace.SelectedIndex > 0)
                        passport.IssuePlace = lnkPassIssuePlace.SelectedValue;
                    if (lnkPassCountry.SelectedIndex > 0)
                        passport.Country = lnkPassCountry.SelectedValue;

                    env.SetMaster(passport);
                    ret = itm.EditPassport(env);
                    // Only a return of 1 counts as success. Any other value leaves the grid and
                    // message unchanged and registers no script.
                    if (ret == 1)
                    {
                       
                        // The DataSource is reassigned from the business layer before DataBind, so
                        // the grid is rebuilt from freshly loaded passport rows.
                        EmployeePassPort(lblEmp_Id.Text);
                        RadGridPass.DataBind();
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        Utilities.SetMessage(lblMessage, "Record Updated Successfully", MessageType.Success);

                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }
                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    // GetExceptionMessage maps the raw exception text to a display message. If it
                    // returns null, the handler falls back to ex.Message.
                    string errMsg = Utilities.GetExceptionMessage(ex.Message);
                    if (errMsg != null)
                        Utilities.SetMessage(lblMessage, errMsg, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }
            else if (e.CommandName.Equals("DeletePass"))
            {
                // Delete takes both keys from DataKeyValues at this item's index, so the table
                // view's data key names must include EMP_ID and EPT_SEQUENCENO. These lookups run
                // before the try block.
                GridDataItem item = (GridDataItem)e.Item;
                string Emp_id = item.OwnerTableView.DataKeyValues[item.ItemIndex]["EMP_ID"].ToString();
                string SeqNo = item.OwnerTableView.DataKeyValues[item.ItemIndex]["EPT_SEQUENCENO"].ToString();
                IBLEmployee itm = SetupBLFactory.GetEmployee();
                IEnvelope env = new Envelope();
                EmployeePassportSchema passport = new EmployeePassportSchema();
                try
                {
                    int ret = 0;
                    passport.EmployeeID = Emp_id;
                    // An empty sequence key leaves SequenceNumber unset instead of sending the
                    // empty string to Convert.ToInt32.
                    if (SeqNo != string.Empty)
                        passport.SequenceNumber = Convert.ToInt32(SeqNo);
                    env.SetMaster(passport);
                    // RemovePass receives only the employee ID and the sequence number, and the
                    // other schema fields stay unset.
                    ret = itm.RemovePass(env);
                    if (ret == 1)
                    {
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        // The reload uses lblEmp_Id rather than the row's EMP_ID key, so the grid
                        // is refreshed for the page's current employee.
                        EmployeePassPort(lblEmp_Id.Text);
                        RadGridPass.DataBind();
                        Utilities.SetMessage(lblMessage, "Record Deleted Successfully", MessageType.Success);

                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }
                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    string errMsg = Utilities.GetExceptionMessage(ex.Message);
                    if (errMsg != null)
                        Utilities.SetMessage(lblMessage, errMsg, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                }
            }
            else if (e.CommandName.Equals("AddNew"))
            {
                try
                {
                    IBLEmployee itm = SetupBLFactory.GetEmployee();
                    IEnvelope env = new Envelope();
                    EmployeePassportSchema passport = new EmployeePassportSchema();
                    int ret = 0;

                    // The add controls live in the grid footer, so e.Item is cast to
                    // GridFooterItem. The cast is inside the try, so an AddNew raised from any
                    // other item type ends in the error message.
                    GridFooterItem item = (GridFooterItem)e.Item;
                    RadTextBox txtPassNumber = (RadTextBox)item["EPT_NUMBER"].FindControl("txtAddPassNumber");
                    RadComboBox lnkPassIssuePlace = (RadComboBox)item["EPT_ISSUEPLACE"].FindControl("ddlAddPassIssuePlace");
                    RadComboBox lnkPassCountry = (RadComboBox)item["CON_TITLE"].FindControl("ddlAddPassCountry");
                    RadDatePicker dtmPassIssueDate = (RadDatePicker)item["EPT_ISSUEDATE"].FindControl("txtPassIssueDateAdd");
                    RadDatePicker dtmPassExpiryDate = (RadDatePicker)item["EPT_EXPIRYDATE"].FindControl("txtPassExpiryDateAdd");
                    passport.EmployeeID = lblEmp_Id.Text;
                    // The new SequenceNumber is fetched from the business layer for this employee
                    // before the insert, rather than read from the grid.
                    passport.SequenceNumber = itm.GetNextEmployeePassportId(lblEmp_Id.Text);
                    passport.PassportNumber = txtPassNumber.Text;
                    if (dtmPassIssueDate.SelectedDate.HasValue)
                        passport.IssueDate = Convert.ToDateTime(dtmPassIssueDate.SelectedDate);
                    if (dtmPassExpiryDate.SelectedDate.HasValue)
                        passport.ExpiryDate = Convert.ToDateTime(dtmPassExpiryDate.SelectedDate);
                    if (lnkPassIssuePlace.SelectedIndex > 0)
                        passport.IssuePlace = lnkPassIssuePlace.SelectedValue;
                    if (lnkPassCountry.SelectedIndex > 0)
                        passport.Country = lnkPassCountry.SelectedValue;

                    env.SetMaster(passport);
                    // InsertPassport gets the same fields as the update path, built with the same
                    // date and index-0 rules. Only the source of the sequence number differs.
                    ret = itm.InsertPassport(env);
                    if (ret == 1)
                    {
                        
                        EmployeePassPort(lblEmp_Id.Text);
                        RadGridPass.DataBind();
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
                    string errMsg = Utilities.GetExceptionMessage(ex.Message);
                    if (errMsg != null)
                        Utilities.SetMessage(lblMessage, errMsg, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }
        }

        /// <summary>
        /// Returns 1 when the first table from GetPlacementByID has at least one row and 0 when it
        /// is empty. The bare employee ID string is the envelope's master. A null DataSet or one
        /// with no tables throws here.
        /// </summary>
        private int CheckEmployeePlacement(string Emp_id)
        {
            IBLEmployee itm = SetupBLFactory.GetEmployee();
            IEnvelope env = new Envelope();
            EmployeeSchema emp = new EmployeeSchema();

            env.SetMaster(Emp_id);
            DataSet ds = (DataSet)itm.GetPlacementByID(env).GetMaster();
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
        /// Each loader below follows one pattern: the employee ID string becomes the envelope's
        /// master, the query's master is cast to DataSet, and the result is only assigned as the
        /// control's DataSource. Rows appear after a later DataBind or Rebind on that control.
        /// </summary>
        private void BindPlacement(string Emp_id)
        {
            IBLEmployee itm = SetupBLFactory.GetEmployee();
            IEnvelope env = new Envelope();
            EmployeeSchema emp = new EmployeeSchema();

            env.SetMaster(Emp_id);
            DataSet ds = (DataSet)itm.GetEmployeePlacement(env).GetMaster();
            Place.DataSource = ds;
        }

        private void EmployeeQualification(string Emp_id)
        {
            IBLEmployee itm = SetupBLFactory.GetEmployee();
            IEnvelope env = new Envelope();
            EmployeeSchema emp = new EmployeeSchema();

            env.SetMaster(Emp_id);
            DataSet ds = (DataSet)itm.GetEmployeeQualification(env).GetMaster();
            RadGridQaul.DataSource = ds;
        }

        private void EmployeeAssignJd(string Emp_id)
        {
            IBLEmployee itm = SetupBLFactory.GetEmployee();
            IEnvelope env = new Envelope();
            EmployeeSchema emp = new EmployeeSchema();

            env.SetMaster(Emp_id);
            // The assigned JD grid is filled from GetReportingTypeU with the same ID-only envelope
            // as the other loaders.
            DataSet ds = (DataSet)itm.GetReportingTypeU(env).GetMaster();
            RadGridAssignJd.DataSource = ds;
        }

        private void EmployeeExperience(string Emp_id)
        {
            IBLEmployee itm = SetupBLFactory.GetEmployee();
            IEnvelope env = new Envelope();
            EmployeeSchema emp = new EmployeeSchema();

            env.SetMaster(Emp_id);
            DataSet ds = (DataSet)itm.GetEmployeeExperience(env).GetMaster();
            RadGridExp.DataSource = ds;
        }

        private void EmployeeContactPerson(string Emp_id)
        {
            IBLEmployee itm = SetupBLFactory.GetEmployee();
            IEnvelope env = new Envelope();
            EmployeeSchema emp = new EmployeeSchema();

            env.SetMaster(Emp_id);
            DataSet ds = (DataSet)itm.GetEmployeeContactPerson(env).GetMaster();
            RadGridCont.DataSource = ds;
        }

        /// <summary>
        /// Unlike the plain loaders, this one rewrites the result before binding it.
        /// </summary>
        private void EmployeeReferences(string Emp_id)
        {
            IBLEmployee itm = SetupBLFactory.GetEmployee();
            IEnvelope env = new Envelope();
            env.SetMaster(Emp_id);
            DataSet ds = (DataSet)itm.GetEmployeeReferenceByEmpID(env).GetMaster();

            // The display column is added only when the first table has rows. A null or empty
            // result is bound unchanged and then has no "Internal" column.
            if (ds != null)
                if (ds.Tables.Count > 0)
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Adds a string column "Internal" for display. For example, a
                        // REF_INTERNAL_TAG of 1 gives "Yes" and 0 or 2 gives "NO". An empty or
                        // DBNull tag, whose ToString() is empty, leaves Internal as DBNull.
                        ds.Tables[0].Columns.Add("Internal");
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            if ((dr["REF_INTERNAL_TAG"].ToString() != string.Empty) && (dr["REF_INTERNAL_TAG"] != null))
                            {
                                // Convert.ToDecimal throws on non-numeric tag text, and nothing in
                                // this method catches it.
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

        private void EmployeeDrivingLicense(string Emp_id)
        {
            IBLEmployee itm = SetupBLFactory.GetEmployee();
            IEnvelope env = new Envelope();
            EmployeeSchema emp = new EmployeeSchema();

            env.SetMaster(Emp_id);
            DataSet ds = (DataSet)itm.GetEmployeeDrivingLicense(env).GetMaster();
            RadGridDriv.DataSource = ds;
        }

        private void EmployeeCustomCardInfo(string Emp_id)
        {
            IBLEmployee itm = SetupBLFactory.GetEmployee();
            IEnvelope env = new Envelope();
            EmployeeSchema emp = new EmployeeSchema();

            env.SetMaster(Emp_id);
            // The card grid is filled from GetCustomOtherCardInfoByEmpID using the same ID-only
            // envelope.
            DataSet ds = (DataSet)itm.GetCustomOtherCardInfoByEmpID(env).GetMaster();
            RadGridCardInfo.DataSource = ds;
        }

        private void EmployeeHealthHistory(string Emp_id)
        {
            IBLEmployee itm = SetupBLFactory.GetEmployee();
            IEnvelope env = new Envelope();
            EmployeeSchema emp = new EmployeeSchema();
            env.SetMaster(Emp_id);
            DataSet ds = (DataSet)itm.GetEmployeeHealthHistory(env).GetMaster();
            // Same shape as EmployeeReferences. A "Disability" column is added only when rows
            // exist. It is set to "Yes" when EHH_HASDISABILITY is 1, "NO" for any other number,
            // and left DBNull for an empty value.
            if (ds != null)
                if (ds.Tables.Count > 0)
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        ds.Tables[0].Columns.Add("Disability");
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            if ((dr["EHH_HASDISABILITY"].ToString() != string.Empty) && (dr["EHH_HASDISABILITY"] != null))
                            {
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

        private void EmployeeSkills(string Emp_id)
        {
            IBLEmployee itm = SetupBLFactory.GetEmployee();
            IEnvelope env = new Envelope();
            EmployeeSchema emp = new EmployeeSchema();

            env.SetMaster(Emp_id);
            DataSet ds = (DataSet)itm.GetEmployeeSkills(env).GetMaster();
            RadGridSkills.DataSource = ds;
        }

        /// <summary>
        /// Also serves as the reload step after each successful passport update, delete and add. It
        /// only sets DataSource, and those handlers call RadGridPass.DataBind right after.
        /// </summary>
        private void EmployeePassPort(string Emp_id)
        {
            IBLEmployee itm = SetupBLFactory.GetEmployee();
            IEnvelope env = new Envelope();
            EmployeeSchema emp = new EmployeeSchema();

            env.SetMaster(Emp_id);
            DataSet ds = (DataSet)itm.GetEmployeePassPort(env).GetMaster();
            RadGridPass.DataSource = ds;
        }

        /// <summary>
        /// Sends the candidate UserID together with the current employee's ID from lblEmp_Id to
        /// Is_UserID_Exist and returns its integer result unchanged. Unlike the loaders, the
        /// envelope's master here is an EmployeeSchema rather than a bare ID string.
        /// </summary>
        public int ValidateID(string UserID)
        {
            IBLEmployee itm = SetupBLFactory.GetEmployee();
            EmployeeSchema emp = new EmployeeSchema();
            IEnvelope env = new Envelope();
            emp.User_ID = UserID;
            emp.ID = this.lblEmp_Id.Text;
            env.SetMaster(emp);
            return itm.Is_UserID_Exist(env);
        }
    }
}
