/*
 * Serves an employee record page: it handles the row commands of the passport grid (switching a
 * row between view and edit mode, updating, deleting, and adding from the footer) and holds
 * loaders that fetch an employee's related records for the page's other grids. Each passport write
 * fills an EmployeePassportSchema, wraps it in an Envelope with SetMaster, and hands it to the
 * IBLEmployee from SetupBLFactory. A result of 1 counts as success: the passport data is reloaded
 * with EmployeePassPort, RadGridPass is rebound, and imgsuccess, imgerror and lblMessage report
 * the outcome. The lblEmp_Id label is shared page state that supplies the employee id for updates,
 * inserts, refreshes and the user-id check. The loaders only assign DataSource, so whoever calls
 * them must bind the grid afterwards.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Transactions;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using System.Security.Authentication;
using System.Security.Permissions;
using Microsoft.Practices.EnterpriseLibrary.Caching;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class SkillInfo : BaseClass
    {
        #region Gridview Events
        /// <summary>
        /// Runs on every command raised inside RadGridPass and branches on CommandName. The
        /// branches are separate if blocks rather than else-if, but a command name equals at most
        /// one of the tested strings, so at most one branch runs. A name that matches none of them
        /// is ignored.
        /// </summary>
        protected void RadGridPass_ItemCommand(object source, Telerik.Web.UI.GridCommandEventArgs e)
        {
            // Edit mode is purely a visibility switch on this one row. The edit controls are shown
            // with whatever values they already hold, because no values are copied into them here.
            if (e.CommandName.Equals("EditPass"))
            {
                // The controls are looked up by ID inside named grid cells. The column unique
                // names and the control IDs must match the grid markup, or FindControl returns
                // null and the Visible assignments below throw.
                Telerik.Web.UI.GridDataItem item = (Telerik.Web.UI.GridDataItem)e.Item;

                System.Web.UI.WebControls.ImageButton lnkUpdatePass = (System.Web.UI.WebControls.ImageButton)item["Action"].FindControl("lnkUpdatePass");
                System.Web.UI.WebControls.ImageButton lnkCancelPass = (System.Web.UI.WebControls.ImageButton)item["Action"].FindControl("lnkCancelPass");
                System.Web.UI.WebControls.ImageButton lnkEditPass = (System.Web.UI.WebControls.ImageButton)item["Action"].FindControl("lnkEditPass");
                System.Web.UI.WebControls.ImageButton lnkDeletePass = (System.Web.UI.WebControls.ImageButton)item["Action"].FindControl("lnkDeletePass");

                System.Web.UI.WebControls.Label lblPassSeqNo = (System.Web.UI.WebControls.Label)item["EPT_SEQUENCENO"].FindControl("lblPassSeqNo");
                System.Web.UI.WebControls.Label lblPassNumber = (System.Web.UI.WebControls.Label)item["EPT_NUMBER"].FindControl("lblPassNumber");
                Telerik.Web.UI.RadTextBox txtEditPassNumber = (Telerik.Web.UI.RadTextBox)item["EPT_NUMBER"].FindControl("txtEditPassNumber");
                Telerik.Web.UI.RadDatePicker txtPassIssueDateEdit = (Telerik.Web.UI.RadDatePicker)item["EPT_ISSUEDATE"].FindControl("txtPassIssueDateEdit");
                System.Web.UI.WebControls.Label lblPassIssueDate = (System.Web.UI.WebControls.Label)item["EPT_ISSUEDATE"].FindControl("lblPassIssueDate");
                Telerik.Web.UI.RadDatePicker txtPassExpiryDateEdit = (Telerik.Web.UI.RadDatePicker)item["EPT_EXPIRYDATE"].FindControl("txtPassExpiryDateEdit");
                System.Web.UI.WebControls.Label lblPassExpiryDate = (System.Web.UI.WebControls.Label)item["EPT_EXPIRYDATE"].FindControl("lblPassExpiryDate");
                Telerik.Web.UI.RadComboBox cboPassIssuePlace = (Telerik.Web.UI.RadComboBox)item["EPT_ISSUEPLACE"].FindControl("ddlEditPassIssuePlace");
                System.Web.UI.WebControls.Label lblPassIssuePlace = (System.Web.UI.WebControls.Label)item["EPT_ISSUEPLACE"].FindControl("lblPassIssuePlace");
                System.Web.UI.WebControls.Label lblPassCountry = (System.Web.UI.WebControls.Label)item["CON_TITLE"].FindControl("lblPassCountry");
                Telerik.Web.UI.RadComboBox cboPassCountry = (Telerik.Web.UI.RadComboBox)item["CON_TITLE"].FindControl("ddlEditPassCountry");

                // Hiding Edit and Delete while Update and Cancel show means only the commands that
                // make sense for an editing row can be pressed.
                lnkEditPass.Visible = false;
                lnkDeletePass.Visible = false;

                lblPassNumber.Visible = false;
                lblPassIssueDate.Visible = false;
                lblPassExpiryDate.Visible = false;
                lblPassIssuePlace.Visible = false;
                lblPassCountry.Visible = false;
                    

                lnkUpdatePass.Visible = true;
                lnkCancelPass.Visible = true;
                
                txtEditPassNumber.Visible = true;
                txtPassIssueDateEdit.Visible = true;
                txtPassExpiryDateEdit.Visible = true;
                cboPassIssuePlace.Visible = true;
                cboPassCountry.Visible = true;
                
                // Registered on this branch and the other successful paths so that the client-side
                // progress indicator is closed once the postback finishes.
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }

            // Exact mirror of EditPass. The labels and Edit/Delete come back and the editors and
            // Update/Cancel are hidden. Nothing is saved, and edits typed into the controls are
            // simply left hidden.
            if (e.CommandName.Equals("CancelPass"))
            {
                Telerik.Web.UI.GridDataItem item = (Telerik.Web.UI.GridDataItem)e.Item;

                System.Web.UI.WebControls.ImageButton lnkUpdatePass = (System.Web.UI.WebControls.ImageButton)item["Action"].FindControl("lnkUpdatePass");
                System.Web.UI.WebControls.ImageButton lnkCancelPass = (System.Web.UI.WebControls.ImageButton)item["Action"].FindControl("lnkCancelPass");
                System.Web.UI.WebControls.ImageButton lnkEditPass = (System.Web.UI.WebControls.ImageButton)item["Action"].FindControl("lnkEditPass");
                System.Web.UI.WebControls.ImageButton lnkDeletePass = (System.Web.UI.WebControls.ImageButton)item["Action"].FindControl("lnkDeletePass");

                System.Web.UI.WebControls.Label lblPassSeqNo = (System.Web.UI.WebControls.Label)item["EPT_SEQUENCENO"].FindControl("lblPassSeqNo");
                System.Web.UI.WebControls.Label lblPassNumber = (System.Web.UI.WebControls.Label)item["EPT_NUMBER"].FindControl("lblPassNumber");
                Telerik.Web.UI.RadTextBox txtEditPassNumber = (Telerik.Web.UI.RadTextBox)item["EPT_NUMBER"].FindControl("txtEditPassNumber");
                Telerik.Web.UI.RadDatePicker txtPassIssueDateEdit = (Telerik.Web.UI.RadDatePicker)item["EPT_ISSUEDATE"].FindControl("txtPassIssueDateEdit");
                System.Web.UI.WebControls.Label lblPassIssueDate = (System.Web.UI.WebControls.Label)item["EPT_ISSUEDATE"].FindControl("lblPassIssueDate");
                Telerik.Web.UI.RadDatePicker txtPassExpiryDateEdit = (Telerik.Web.UI.RadDatePicker)item["EPT_EXPIRYDATE"].FindControl("txtPassExpiryDateEdit");
                System.Web.UI.WebControls.Label lblPassExpiryDate = (System.Web.UI.WebControls.Label)item["EPT_EXPIRYDATE"].FindControl("lblPassExpiryDate");
                Telerik.Web.UI.RadComboBox cboPassIssuePlace = (Telerik.Web.UI.RadComboBox)item["EPT_ISSUEPLACE"].FindControl("ddlEditPassIssuePlace");
                System.Web.UI.WebControls.Label lblPassIssuePlace = (System.Web.UI.WebControls.Label)item["EPT_ISSUEPLACE"].FindControl("lblPassIssuePlace");
                System.Web.UI.WebControls.Label lblPassCountry = (System.Web.UI.WebControls.Label)item["CON_TITLE"].FindControl("lblPassCountry");
                Telerik.Web.UI.RadComboBox cboPassCountry = (Telerik.Web.UI.RadComboBox)item["CON_TITLE"].FindControl("ddlEditPassCountry");

                lnkEditPass.Visible = true;
                lnkDeletePass.Visible = true;

                lblPassNumber.Visible = true;
                lblPassIssueDate.Visible = true;
                lblPassExpiryDate.Visible = true;
                lblPassIssuePlace.Visible = true;
                lblPassCountry.Visible = true;

                lnkUpdatePass.Visible = false;
                lnkCancelPass.Visible = false;
                
                 txtEditPassNumber.Visible = false;
                txtPassIssueDateEdit.Visible = false;
                txtPassExpiryDateEdit.Visible = false;
                cboPassIssuePlace.Visible = false;
                cboPassCountry.Visible = false;
                
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }

            // Saves the edited row. The row's identity is the sequence number shown in
            // lblPassSeqNo, paired with the page's employee id.
            if (e.CommandName.Equals("UpdatePass"))
            {
                Telerik.Web.UI.GridDataItem item = (Telerik.Web.UI.GridDataItem)e.Item;

                System.Web.UI.WebControls.Label lblPassSeqNo = (System.Web.UI.WebControls.Label)item["EPT_SEQUENCENO"].FindControl("lblPassSeqNo");
                System.Web.UI.WebControls.Label lblPassNumber = (System.Web.UI.WebControls.Label)item["EPT_NUMBER"].FindControl("lblPassNumber");

                Telerik.Web.UI.RadTextBox txtEditPassNumber = (Telerik.Web.UI.RadTextBox)item["EPT_NUMBER"].FindControl("txtEditPassNumber");
                Telerik.Web.UI.RadDatePicker txtPassIssueDateEdit = (Telerik.Web.UI.RadDatePicker)item["EPT_ISSUEDATE"].FindControl("txtPassIssueDateEdit");
                System.Web.UI.WebControls.Label lblPassIssueDate = (System.Web.UI.WebControls.Label)item["EPT_ISSUEDATE"].FindControl("lblPassIssueDate");
                Telerik.Web.UI.RadDatePicker txtPassExpiryDateEdit = (Telerik.Web.UI.RadDatePicker)item["EPT_EXPIRYDATE"].FindControl("txtPassExpiryDateEdit");
                System.Web.UI.WebControls.Label lblPassExpiryDate = (System.Web.UI.WebControls.Label)item["EPT_EXPIRYDATE"].FindControl("lblPassExpiryDate");
                Telerik.Web.UI.RadComboBox ddlEditPassIssuePlace = (Telerik.Web.UI.RadComboBox)item["EPT_ISSUEPLACE"].FindControl("ddlEditPassIssuePlace");
                System.Web.UI.WebControls.Label lblPassIssuePlace = (System.Web.UI.WebControls.Label)item["EPT_ISSUEPLACE"].FindControl("lblPassIssuePlace");
                System.Web.UI.WebControls.Label lblPassCountry = (System.Web.UI.WebControls.Label)item["CON_TITLE"].FindControl("lblPassCountry");
                Telerik.Web.UI.RadComboBox ddlEditPassCountry = (Telerik.Web.UI.RadComboBox)item["CON_TITLE"].FindControl("ddlEditPassCountry");

                // The business-layer calls and the conversions below sit inside this try, so a bad
                // value or a failing call is reported through lblMessage rather than escaping the
                // handler.
                try
                {
                    IBLEmployee voIBlEmployee = SetupBLFactory.GetEmployee();
                    IEnvelope voEnvelope = new Envelope();
                    EmployeePassportSchema voObj = new EmployeePassportSchema();
                    int Result = 0;

                    voObj.EmployeeID = lblEmp_Id.Text;
                    // Convert.ToInt32 throws on an empty or non-numeric label text. That exception
                    // lands in the catch below and is shown as an error.
                    voObj.SequenceNumber = Convert.ToInt32(lblPassSeqNo.Text);
                    voObj.PassportNumber = txtEditPassNumber.Text;
                    // Dates are copied only when the picker holds one. An empty picker leaves
                    // IssueDate or ExpiryDate at the schema's default and does not clear it
                    // explicitly.
                    if (txtPassIssueDateEdit.SelectedDate.HasValue)
                        voObj.IssueDate = Convert.ToDateTime(txtPassIssueDateEdit.SelectedDate);
                    if(txtPassExpiryDateEdit.SelectedDate.HasValue)
                        voObj.ExpiryDate = Convert.ToDateTime(txtPassExpiryDateEdit.SelectedDate);
                    // SelectedIndex > 0 treats the first combo item, and no selection (-1), as
                    // "nothing chosen". For example, index 0 leaves IssuePlace unset, while index
                    // 3 sends that item's value.
                    if (ddlEditPassIssuePlace.SelectedIndex > 0)
                        voObj.IssuePlace = ddlEditPassIssuePlace.SelectedValue;
                    if (ddlEditPassCountry.SelectedIndex > 0)
                        voObj.Country = ddlEditPassCountry.SelectedValue;

                    voEnvelope.SetMaster(voObj);

                    // EditPassport returns an int status. Only 1 is treated as success here; any
                    // other value produces no message and no refresh.
                    Result = voIBlEmployee.EditPassport(voEnvelope);

                    if (Result == 1)
                    {
                        // The data source is reloaded before DataBind so the grid rebinds against
                        // fresh data. Rebinding rebuilds the row, which also returns it to view
                        // mode.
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
                    // Error path: the success image is hidden and the error image shown, mirroring
                    // the success branch.
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    // GetExceptionMessage maps the raw exception text to a display message. A null
                    // result means there is no mapping, so the raw ex.Message is shown instead.
                    string msg = Utilities.GetExceptionMessage(ex.Message);

                    if (msg != null)
                        Utilities.SetMessage(lblMessage, msg, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }

            // Deletes the row by its data keys rather than by the visible labels.
            if (e.CommandName.Equals("DeletePass"))
            {
                Telerik.Web.UI.GridDataItem dataItem = e.Item as Telerik.Web.UI.GridDataItem;
                // Both EMP_ID and EPT_SEQUENCENO must be declared as data keys on the grid's table
                // view for these lookups to find values. They are read before the try, so a
                // failure here is not caught by the handler below.
                string Empid = dataItem.OwnerTableView.DataKeyValues[dataItem.ItemIndex]["EMP_ID"].ToString();
                string str = dataItem.OwnerTableView.DataKeyValues[dataItem.ItemIndex]["EPT_SEQUENCENO"].ToString();
                IBLEmployee voIBlEmployee = SetupBLFactory.GetEmployee();
                IEnvelope voEnvelope = new Envelope();
                EmployeePassportSchema voObj = new EmployeePassportSchema();

                try
                {
                    voObj.EmployeeID = Empid;
                    // An empty key leaves SequenceNumber at the schema's default instead of
                    // calling Convert.ToInt32 on an empty string.
                    if (str != string.Empty)
                        voObj.SequenceNumber = Convert.ToInt32(str);

                    voEnvelope.SetMaster(voObj);
                    // RemovePass follows the same convention: 1 means a row was removed, and
                    // anything else is silently ignored.
                    int Result = voIBlEmployee.RemovePass(voEnvelope);

                    if (Result == 1)
                    {
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        // The refresh reloads the employee held in lblEmp_Id, not the Empid read
                        // from the data keys.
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
                    string msg = Utilities.GetExceptionMessage(ex.Message);
                    if (msg != null)
                        Utilities.SetMessage(lblMessage, msg, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                }
            }

            // Inserts a new passport from the controls in the grid footer.
            if (e.CommandName.Equals("AddNew"))
            {
                try
                {
                    IBLEmployee voIBlEmployee = SetupBLFactory.GetEmployee();
                    IEnvelope voEnvelope = new Envelope();
                    EmployeePassportSchema voObj = new EmployeePassportSchema();
                    int Result = 0;

                    // The cast requires the AddNew command to come from the footer row. If it
                    // comes from any other item the cast throws inside the try and ends up as an
                    // error message.
                    GridFooterItem gfi = (GridFooterItem)e.Item;
                    Telerik.Web.UI.RadTextBox txtAddPassNumber = (Telerik.Web.UI.RadTextBox)gfi["EPT_NUMBER"].FindControl("txtAddPassNumber");
                    Telerik.Web.UI.RadComboBox ddlAddPassIssuePlace = (Telerik.Web.UI.RadComboBox)gfi["EPT_ISSUEPLACE"].FindControl("ddlAddPassIssuePlace");
                    Telerik.Web.UI.RadComboBox ddlAddPassCountry = (Telerik.Web.UI.RadComboBox)gfi["CON_TITLE"].FindControl("ddlAddPassCountry");
                    Telerik.Web.UI.RadDatePicker txtPassIssueDateAdd = (Telerik.Web.UI.RadDatePicker)gfi["EPT_ISSUEDATE"].FindControl("txtPassIssueDateAdd");
                    Telerik.Web.UI.RadDatePicker txtPassExpiryDateAdd = (Telerik.Web.UI.RadDatePicker)gfi["EPT_EXPIRYDATE"].FindControl("txtPassExpiryDateAdd");

                    voObj.EmployeeID = lblEmp_Id.Text;
                    // The sequence number is asked for from the business layer in a separate call
                    // before the insert, and is not taken from the grid. The insert then uses that
                    // number as the new row's key together with the employee id.
                    voObj.SequenceNumber = voIBlEmployee.GetNextEmployeePassportId(lblEmp_Id.Text);
                    voObj.PassportNumber = txtAddPassNumber.Text;
                    if (txtPassIssueDateAdd.SelectedDate.HasValue)
                        voObj.IssueDate = Convert.ToDateTime(txtPassIssueDateAdd.SelectedDate);
                    if (txtPassExpiryDateAdd.SelectedDate.HasValue)
                        voObj.ExpiryDate = Convert.ToDateTime(txtPassExpiryDateAdd.SelectedDate);
                    // The same convention as the edit branch applies: index 0 and no selection
                    // both leave the place and country unset.
                    if (ddlAddPassIssuePlace.SelectedIndex > 0)
                        voObj.IssuePlace = ddlAddPassIssuePlace.SelectedValue;
                    if (ddlAddPassCountry.SelectedIndex > 0)
                        voObj.Country = ddlAddPassCountry.SelectedValue;

                    voEnvelope.SetMaster(voObj);

                    // InsertPassport returns 1 on success. Other values give no feedback and leave
                    // the footer input in place.
                    Result = voIBlEmployee.InsertPassport(voEnvelope);

                    if (Result == 1)
                    {
                        // Reloading and rebinding shows the new row in the grid.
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
                    string msg = Utilities.GetExceptionMessage(ex.Message);

                    if (msg != null)
                        Utilities.SetMessage(lblMessage, msg, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Returns 1 when GetPlacementByID yields at least one row in its first table, and 0
        /// otherwise. It is a presence check, not a count: three placement rows still return 1.
        /// </summary>
        int CheckEmployeePlacement(string Emp_id)
        {
            IBLEmployee voIBlEmployee = SetupBLFactory.GetEmployee();
            IEnvelope voIEnvelope = new Envelope();
            EmployeeSchema voObj = new EmployeeSchema();
            voIEnvelope.SetMaster(Emp_id);
            // The envelope master here is the raw employee id string, not a schema object. The
            // returned master is cast to DataSet, and Tables[0] must exist for the row check.
            DataSet Ds = (DataSet)voIBlEmployee.GetPlacementByID(voIEnvelope).GetMaster();
            if (Ds.Tables[0].Rows.Count > 0)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// Loads the employee's placement data into the Place control. Like the other loaders it
        /// assigns DataSource and does not bind.
        /// </summary>
        void BindPlacement(string Emp_id)
        {
            IBLEmployee voIBlEmployee = SetupBLFactory.GetEmployee();
            IEnvelope voIEnvelope = new Envelope();
            EmployeeSchema voObj = new EmployeeSchema();
            voIEnvelope.SetMaster(Emp_id);
            DataSet voDataSet = (DataSet)voIBlEmployee.GetEmployeePlacement(voIEnvelope).GetMaster();
            Place.DataSource = voDataSet;
        }

        /// <summary>
        /// Loads qualifications into RadGridQaul. The caller must bind the grid afterwards, because
        /// only DataSource is set.
        /// </summary>
        void EmployeeQualification(string Emp_id)
        {
            IBLEmployee voIBlEmployee = SetupBLFactory.GetEmployee();
            IEnvelope voIEnvelope = new Envelope();
            EmployeeSchema voObj = new EmployeeSchema();
            voIEnvelope.SetMaster(Emp_id);
            DataSet voDataSet = (DataSet)voIBlEmployee.GetEmployeeQualification(voIEnvelope).GetMaster();
            RadGridQaul.DataSource = voDataSet;
        }
        /// <summary>
        /// Fills RadGridAssignJd from GetReportingTypeU using the employee id as the envelope
        /// master.
        /// </summary>
        void EmployeeAssignJd(string Emp_id)
        {
            IBLEmployee voIBlEmployee = SetupBLFactory.GetEmployee();
            IEnvelope voIEnvelope = new Envelope();
            EmployeeSchema voObj = new EmployeeSchema();
            voIEnvelope.SetMaster(Emp_id);
            DataSet voDataSet = (DataSet)voIBlEmployee.GetReportingTypeU(voIEnvelope).GetMaster();
            RadGridAssignJd.DataSource = voDataSet;

        }
        /// <summary>
        /// Loads experience records into RadGridExp, with the same envelope pattern and the same
        /// rule that binding is left to the caller.
        /// </summary>
        void EmployeeExperience(string Emp_id)
        {
            IBLEmployee voIBlEmployee = SetupBLFactory.GetEmployee();
            IEnvelope voIEnvelope = new Envelope();
            EmployeeSchema voObj = new EmployeeSchema();
            voIEnvelope.SetMaster(Emp_id);
            DataSet voDataSet = (DataSet)voIBlEmployee.GetEmployeeExperience(voIEnvelope).GetMaster();
            RadGridExp.DataSource = voDataSet;
        }
        /// <summary>
        /// Loads contact persons into RadGridCont, with the same envelope pattern.
        /// </summary>
        void EmployeeContactPerson(string Emp_id)
        {
            IBLEmployee voIBlEmployee = SetupBLFactory.GetEmployee();
            IEnvelope voIEnvelope = new Envelope();
            EmployeeSchema voObj = new EmployeeSchema();
            voIEnvelope.SetMaster(Emp_id);
            DataSet voDataSet = (DataSet)voIBlEmployee.GetEmployeeContactPerson(voIEnvelope).GetMaster();
            RadGridCont.DataSource = voDataSet;
        }
        /// <summary>
        /// Loads references into RadGridEmpRef and adds a display column "Internal" derived from
        /// REF_INTERNAL_TAG.
        /// </summary>
        void EmployeeReferences(string Emp_id)
        {
            IBLEmployee voIBlEmployee = SetupBLFactory.GetEmployee();
            IEnvelope voIEnvelope = new Envelope();
            voIEnvelope.SetMaster(Emp_id);
            DataSet voDataSet = (DataSet)voIBlEmployee.GetEmployeeReferenceByEmpID(voIEnvelope).GetMaster();
            // The nested checks guard against a null DataSet, no tables, or an empty first table.
            // In those cases no column is added and the data set is assigned unchanged.
            if (voDataSet != null)
                if (voDataSet.Tables.Count > 0)
                    if (voDataSet.Tables[0].Rows.Count > 0)
                    {
                        // The column is added only when rows exist. If no references come back,
                        // the data source has no "Internal" column.
                        voDataSet.Tables[0].Columns.Add("Internal");
                        foreach (DataRow checkdataItem in voDataSet.Tables[0].Rows)
                        {
                      
                            // A DBNull value's ToString() is an empty string, so this test skips
                            // rows whose tag is missing, and their "Internal" cell stays empty.
                            if (checkdataItem["REF_INTERNAL_TAG"].ToString() != string.Empty && checkdataItem["REF_INTERNAL_TAG"] != null)
                            {
                                // The tag is compared as a decimal. For example, 1 gives "Yes",
                                // while 0 or 2 gives "NO".
                                if (Convert.ToDecimal(checkdataItem["REF_INTERNAL_TAG"]) == 1)
                                {
                                    checkdataItem["Internal"] = "Yes";
                                }
                                else {
                                    checkdataItem["Internal"] = "NO";
                                }

                        }

                        }
                    }
            // The data set is assigned here whether or not the column was added.
            RadGridEmpRef.DataSource = voDataSet;

        }
        /// <summary>
        /// Loads driving licenses into RadGridDriv, with the same envelope pattern.
        /// </summary>
        void EmployeeDrivingLicense(string Emp_id)
        {
            IBLEmployee voIBlEmployee = SetupBLFactory.GetEmployee();
            IEnvelope voIEnvelope = new Envelope();
            EmployeeSchema voObj = new EmployeeSchema();
            voIEnvelope.SetMaster(Emp_id);
            DataSet voDataSet = (DataSet)voIBlEmployee.GetEmployeeDrivingLicense(voIEnvelope).GetMaster();
            RadGridDriv.DataSource = voDataSet;
        }
        /// <summary>
        /// Loads custom and other card information into RadGridCardInfo, looked up by employee id.
        /// </summary>
        void EmployeeCustomCardInfo(string Emp_id)
        {
            IBLEmployee voIBlEmployee = SetupBLFactory.GetEmployee();
            IEnvelope voIEnvelope = new Envelope();
            EmployeeSchema voObj = new EmployeeSchema();
            voIEnvelope.SetMaster(Emp_id);
            DataSet voDataSet = (DataSet)voIBlEmployee.GetCustomOtherCardInfoByEmpID(voIEnvelope).GetMaster();
            RadGridCardInfo.DataSource = voDataSet;
        }
        /// <summary>
        /// Loads health history into RadGridHealth and adds a display column "Disability" derived
        /// from EHH_HASDISABILITY, using the same rules as EmployeeReferences.
        /// </summary>
        void EmployeeHealthHistory(string Emp_id)
        {
            IBLEmployee voIBlEmployee = SetupBLFactory.GetEmployee();
            IEnvelope voIEnvelope = new Envelope();
            EmployeeSchema voObj = new EmployeeSchema();
            voIEnvelope.SetMaster(Emp_id);
            DataSet voDataSet = (DataSet)voIBlEmployee.GetEmployeeHealthHistory(voIEnvelope).GetMaster();
            if (voDataSet != null)
                if (voDataSet.Tables.Count > 0)
                    if (voDataSet.Tables[0].Rows.Count > 0)
                    {
                        // The column is added only when the first table has rows, so an empty
                        // history has no "Disability" column.
                        voDataSet.Tables[0].Columns.Add("Disability");
                        foreach (DataRow checkdataItem in voDataSet.Tables[0].Rows)
                        {
                            // Rows with an empty or DBNull flag are skipped and keep an empty
                            // "Disability" cell. A value of 1 becomes "Yes", and any other number
                            // becomes "NO".
                            if (checkdataItem["EHH_HASDISABILITY"].ToString() != string.Empty && checkdataItem["EHH_HASDISABILITY"] != null)
                            {
                                if (Convert.ToDecimal(checkdataItem["EHH_HASDISABILITY"]) == 1)
                                {
                                    checkdataItem["Disability"] = "Yes";
                                }
                                else
                                {
                                    checkdataItem["Disability"] = "NO";
                                }

                            }
                        }

                    }
            RadGridHealth.DataSource = voDataSet;
        }

        /// <summary>
        /// Loads skills into RadGridSkills. Only DataSource is assigned.
        /// </summary>
        void EmployeeSkills(string Emp_id)//Loadskills
        {
            IBLEmployee voIBlEmployee = SetupBLFactory.GetEmployee();
            IEnvelope voIEnvelope = new Envelope();
            EmployeeSchema voObj = new EmployeeSchema();
            voIEnvelope.SetMaster(Emp_id);
            DataSet voDataSet = (DataSet)voIBlEmployee.GetEmployeeSkills(voIEnvelope).GetMaster();
            RadGridSkills.DataSource = voDataSet;
        }


        /// <summary>
        /// Loads the employee's passports into RadGridPass. Every successful add, update and delete
        /// in the command handler calls this and then DataBind, in that order.
        /// </summary>
        void EmployeePassPort(string Emp_id)
        {
            IBLEmployee voIBlEmployee = SetupBLFactory.GetEmployee();
            IEnvelope voIEnvelope = new Envelope();
            EmployeeSchema voObj = new EmployeeSchema();
            voIEnvelope.SetMaster(Emp_id);
            DataSet voDataSet = (DataSet)voIBlEmployee.GetEmployeePassPort(voIEnvelope).GetMaster();
            RadGridPass.DataSource = voDataSet;

        }
        #endregion
        /// <summary>
        /// Sends the candidate user id together with the current employee id from lblEmp_Id to
        /// Is_UserID_Exist.
        /// </summary>
        public int ValidateID(string UserID)
        {
            IBLEmployee voIBLEmployee = SetupBLFactory.GetEmployee();
            EmployeeSchema voSchema = new EmployeeSchema();
            IEnvelope voEnvelope = new Envelope();
            voSchema.User_ID = UserID;
            voSchema.ID = lblEmp_Id.Text;
            voEnvelope.SetMaster(voSchema);
            // The business layer's integer result is returned unchanged, and its meaning is
            // decided there.
            return voIBLEmployee.Is_UserID_Exist(voEnvelope);
        }
    }
}
