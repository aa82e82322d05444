/*
 * Handles the row commands of the passport grid on an employee profile page and loads the data
 * sources for the page's other profile grids. RadGridPass_ItemCommand switches a row between
 * read-only labels and inline edit controls. For update, delete and footer add it builds an
 * EmployeePassportSchema, wraps it in an Envelope and passes it to the employee business object
 * returned by SetupBLFactory.GetEmployee. When the write returns 1, it calls EmployeePassPort to
 * reset RadGridPass's DataSource, calls DataBind, and reports the outcome through lblMessage and
 * the imgsuccess/imgerror images. Every loader follows the same path: it puts the employee id into
 * an Envelope, fetches a DataSet and assigns it as a grid's DataSource without calling DataBind
 * itself.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Microsoft.Practices.EnterpriseLibrary.Caching;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using Telerik.Web.UI;
using System.Data;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using TORSADEX.HR.HRIS.REIMBURSEMENT.CORE;



using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.REIMBURSEMENT.BUSINESSLOGIC;


namespace TORSADEX.HR.HRIS.UX
{
    public partial class ExperienceInfo1 : BaseClass
    {
        #region RadGridPass_ItemCommand

        /// <summary>
        /// Dispatches on e.CommandName through separate if blocks rather than else-if. Equals is an
        /// exact, case-sensitive match, so any command other than EditPass, CancelPass, UpdatePass,
        /// DeletePass and AddNew is ignored. Only the row that raised the command is changed; other
        /// rows keep their current mode.
        /// </summary>
        protected void RadGridPass_ItemCommand(object source, GridCommandEventArgs e)
        {
            
            // EditPass makes no server call. It only flips Visible on controls found by name
            // inside specific column cells of the clicked row. If a template has no control with
            // the given name, FindControl returns null and the Visible assignment below throws
            // NullReferenceException.
            if (e.CommandName.Equals("EditPass"))
            {
                GridDataItem gridPassEditItem = (GridDataItem)e.Item;
                ImageButton lnkUpdatePass = (ImageButton)gridPassEditItem["Action"].FindControl("lnkUpdatePass");
                ImageButton lnkCancelPass = (ImageButton)gridPassEditItem["Action"].FindControl("lnkCancelPass");
                ImageButton lnkEditPass = (ImageButton)gridPassEditItem["Action"].FindControl("lnkEditPass");
                ImageButton lnkDeletePass = (ImageButton)gridPassEditItem["Action"].FindControl("lnkDeletePass");

                Label lblPassSeqNo = (Label)gridPassEditItem["EPT_SEQUENCENO"].FindControl("lblPassSeqNo");
                Label lblPassNumber = (Label)gridPassEditItem["EPT_NUMBER"].FindControl("lblPassNumber");
                RadTextBox txtEditPassNumber = (RadTextBox)gridPassEditItem["EPT_NUMBER"].FindControl("txtEditPassNumber");
                RadDatePicker txtPassIssueDateEdit = (RadDatePicker)gridPassEditItem["EPT_ISSUEDATE"].FindControl("txtPassIssueDateEdit");
                Label lblPassIssueDate = (Label)gridPassEditItem["EPT_ISSUEDATE"].FindControl("lblPassIssueDate");
                RadDatePicker txtPassExpiryDateEdit = (RadDatePicker)gridPassEditItem["EPT_EXPIRYDATE"].FindControl("txtPassExpiryDateEdit");
                Label lblPassExpiryDate = (Label)gridPassEditItem["EPT_EXPIRYDATE"].FindControl("lblPassExpiryDate");
                RadComboBox ddlEditPassIssuePlace = (RadComboBox)gridPassEditItem["EPT_ISSUEPLACE"].FindControl("ddlEditPassIssuePlace");
                Label lblPassIssuePlace = (Label)gridPassEditItem["EPT_ISSUEPLACE"].FindControl("lblPassIssuePlace");
                Label lblPassCountry = (Label)gridPassEditItem["CON_TITLE"].FindControl("lblPassCountry");
                RadComboBox ddlEditPassCountry = (RadComboBox)gridPassEditItem["CON_TITLE"].FindControl("ddlEditPassCountry");


                // This block is the exact mirror of the CancelPass block. When a column or control
                // is added, update both lists, or that control will stay visible in the wrong
                // mode.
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
                ddlEditPassIssuePlace.Visible = true;
                ddlEditPassCountry.Visible = true;

                
                // Registers a client script that calls $.hideprogress(). Every branch uses the
                // same type and key, "closeRemoveToolTip", and ScriptManager emits only one block
                // per type and key in a response.
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }

            // CancelPass returns the row to read mode without saving. Values typed into the edit
            // controls are hidden, not cleared, and the labels still show the values from the last
            // binding.
            if (e.CommandName.Equals("CancelPass"))
            {
                GridDataItem cancelPassItem = (GridDataItem)e.Item;
                ImageButton lnkUpdatePass = (ImageButton)cancelPassItem["Action"].FindControl("lnkUpdatePass");
                ImageButton lnkCancelPass = (ImageButton)cancelPassItem["Action"].FindControl("lnkCancelPass");
                ImageButton lnkEditPass = (ImageButton)cancelPassItem["Action"].FindControl("lnkEditPass");
                ImageButton lnkDeletePass = (ImageButton)cancelPassItem["Action"].FindControl("lnkDeletePass");

                Label lblPassSeqNo = (Label)cancelPassItem["EPT_SEQUENCENO"].FindControl("lblPassSeqNo");
                Label lblPassNumber = (Label)cancelPassItem["EPT_NUMBER"].FindControl("lblPassNumber");
                RadTextBox txtEditPassNumber = (RadTextBox)cancelPassItem["EPT_NUMBER"].FindControl("txtEditPassNumber");
                RadDatePicker txtPassIssueDateEdit = (RadDatePicker)cancelPassItem["EPT_ISSUEDATE"].FindControl("txtPassIssueDateEdit");
                Label lblPassIssueDate = (Label)cancelPassItem["EPT_ISSUEDATE"].FindControl("lblPassIssueDate");
                RadDatePicker txtPassExpiryDateEdit = (RadDatePicker)cancelPassItem["EPT_EXPIRYDATE"].FindControl("txtPassExpiryDateEdit");
                Label lblPassExpiryDate = (Label)cancelPassItem["EPT_EXPIRYDATE"].FindControl("lblPassExpiryDate");
                RadComboBox ddlEditPassIssuePlace = (RadComboBox)cancelPassItem["EPT_ISSUEPLACE"].FindControl("ddlEditPassIssuePlace");
                Label lblPassIssuePlace = (Label)cancelPassItem["EPT_ISSUEPLACE"].FindControl("lblPassIssuePlace");
                Label lblPassCountry = (Label)cancelPassItem["CON_TITLE"].FindControl("lblPassCountry");
                RadComboBox ddlEditPassCountry = (RadComboBox)cancelPassItem["CON_TITLE"].FindControl("ddlEditPassCountry");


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
                ddlEditPassIssuePlace.Visible = false;
                ddlEditPassCountry.Visible = false;

                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);


            }

            // UpdatePass reads the new values from the row's edit controls. The labels fetched
            // here still hold the old values and are not used to build the record.
            if (e.CommandName.Equals("UpdatePass"))
            {
                GridDataItem updatePassItem = (GridDataItem)e.Item;
                Label lblPassSeqNo = (Label)updatePassItem["EPT_SEQUENCENO"].FindControl("lblPassSeqNo");
                Label lblPassNumber = (Label)updatePassItem["EPT_NUMBER"].FindControl("lblPassNumber");
                RadTextBox txtEditPassNumber = (RadTextBox)updatePassItem["EPT_NUMBER"].FindControl("txtEditPassNumber");
                RadDatePicker txtPassIssueDateEdit = (RadDatePicker)updatePassItem["EPT_ISSUEDATE"].FindControl("txtPassIssueDateEdit");
                Label lblPassIssueDate = (Label)updatePassItem["EPT_ISSUEDATE"].FindControl("lblPassIssueDate");
                RadDatePicker txtPassExpiryDateEdit = (RadDatePicker)updatePassItem["EPT_EXPIRYDATE"].FindControl("txtPassExpiryDateEdit");
                Label lblPassExpiryDate = (Label)updatePassItem["EPT_EXPIRYDATE"].FindControl("lblPassExpiryDate");
                RadComboBox ddlEditPassIssuePlace = (RadComboBox)updatePassItem["EPT_ISSUEPLACE"].FindControl("ddlEditPassIssuePlace");
                Label lblPassIssuePlace = (Label)updatePassItem["EPT_ISSUEPLACE"].FindControl("lblPassIssuePlace");
                Label lblPassCountry = (Label)updatePassItem["CON_TITLE"].FindControl("lblPassCountry");
                RadComboBox ddlEditPassCountry = (RadComboBox)updatePassItem["CON_TITLE"].FindControl("ddlEditPassCountry");

                try
                {
                    IBLEmployee _OBLEmployee = SetupBLFactory.GetEmployee();
                    IEnvelope _emp_data=new Envelope();
                    EmployeePassportSchema _EmpPass = new EmployeePassportSchema();
                    int i = 0;

                    _EmpPass.EmployeeID = lblEmp_Id.Text;
                    // EmployeeID and SequenceNumber together identify which passport record of the
                    // employee is replaced. For example, label text "2" becomes 2. Empty or
                    // non-numeric text throws FormatException, which the catch below turns into an
                    // error message.
                    _EmpPass.SequenceNumber = Convert.ToInt32(lblPassSeqNo.Text);
                    _EmpPass.PassportNumber = txtEditPassNumber.Text;
                    // Dates are optional. When a picker has no date, the property keeps the
                    // schema's initial value instead of being overwritten.
                    if (txtPassIssueDateEdit.SelectedDate.HasValue)
                        _EmpPass.IssueDate = Convert.ToDateTime(txtPassIssueDateEdit.SelectedDate);
                    if (txtPassExpiryDateEdit.SelectedDate.HasValue)
                        _EmpPass.ExpiryDate = Convert.ToDateTime(txtPassExpiryDateEdit.SelectedDate);
                    // SelectedIndex > 0 treats the first item as "no choice". At index 0 or -1,
                    // IssuePlace and Country are left unset. At index 3, that item's SelectedValue
                    // is stored.
                    if (ddlEditPassIssuePlace.SelectedIndex > 0)
                        _EmpPass.IssuePlace = ddlEditPassIssuePlace.SelectedValue;
                    if (ddlEditPassCountry.SelectedIndex > 0)
                        _EmpPass.Country = ddlEditPassCountry.SelectedValue;
                    _emp_data.SetMaster(_EmpPass);
                    // EditPassport returns an int, and only 1 counts as success. For any other
                    // value, no message is shown, the grid is not rebound, the row stays in edit
                    // mode, and the hide-progress script is not registered.
                    i = _OBLEmployee.EditPassport(_emp_data);
                    if (i == 1)
                    {
                        // EmployeePassPort only sets DataSource, so the DataBind call is what
                        // rebuilds the rows from fresh data. Rebuilding the rows also drops the
                        // edit-mode visibility set on the old row.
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
                    // Any failure lands here, including conversion errors and exceptions from the
                    // business layer. Utilities.GetExceptionMessage maps the raw message. A null
                    // result means there was no mapping, and the raw ex.Message is shown instead.
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    string oErrorSingle = Utilities.GetExceptionMessage(ex.Message);
                    if (oErrorSingle != null)
                        Utilities.SetMessage(lblMessage, oErrorSingle, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }


            }

            // DeletePass takes its keys from the table view's DataKeyValues at the row's
            // ItemIndex. This requires EMP_ID and EPT_SEQUENCENO to be declared as data keys on
            // RadGridPass. The employee id comes from the row's own key, not from lblEmp_Id.
            if (e.CommandName.Equals("DeletePass"))
            {
                GridDataItem deletePassItem = (GridDataItem)e.Item;
                string EMP_ID = deletePassItem.OwnerTableView.DataKeyValues[deletePassItem.ItemIndex]["EMP_ID"].ToString();
                string EPT_SEQUENCENO = deletePassItem.OwnerTableView.DataKeyValues[deletePassItem.ItemIndex]["EPT_SEQUENCENO"].ToString();

                

                IBLEmployee _OBLEmployee = SetupBLFactory.GetEmployee();
                IEnvelope _emp_data =new Envelope();
                EmployeePassportSchema _EmpPass = new EmployeePassportSchema();

                try
                {
                    _EmpPass.EmployeeID = EMP_ID;
                    // An empty key leaves SequenceNumber at the schema's initial value.
                    // Non-numeric text throws inside the try and is reported through the catch.
                    if (EPT_SEQUENCENO != string.Empty)
                        _EmpPass.SequenceNumber = Convert.ToInt32(EPT_SEQUENCENO);
                    _emp_data.SetMaster(_EmpPass);
                    // RemovePass follows the same convention as the other writes: 1 means success,
                    // and any other value leaves the grid and message untouched.
                    int i = _OBLEmployee.RemovePass(_emp_data);
                    if (i == 1)
                    {
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        // The reload uses lblEmp_Id rather than the EMP_ID key read above. The two
                        // are the same when the grid lists the current page employee's passports.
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
                    // Same message mapping as the update catch. Unmapped exceptions show their raw
                    // text.
                    string oErrorSingle = Utilities.GetExceptionMessage(ex.Message);
                    if (oErrorSingle != null)
                        Utilities.SetMessage(lblMessage, oErrorSingle, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                }

            }

            // AddNew is expected from the grid footer. e.Item is cast to GridFooterItem, and the
            // *Add* controls are looked up in its cells. If a data row raised the command, the
            // cast throws InvalidCastException inside the try and the catch shows it as an error
            // message.
            if (e.CommandName.Equals("AddNew"))
            {
                try
                {
                    IBLEmployee _OBLEmployee = SetupBLFactory.GetEmployee();
                    IEnvelope _emp_data = new Envelope();
                    EmployeePassportSchema _EmpPass = new EmployeePassportSchema();
                    int i = 0;

                    GridFooterItem itemFooter = (GridFooterItem)e.Item;
                    RadTextBox txtAddPassNumber = (RadTextBox)itemFooter["EPT_NUMBER"].FindControl("txtAddPassNumber");
                    RadComboBox ddlAddPassIssuePlace = (RadComboBox)itemFooter["EPT_ISSUEPLACE"].FindControl("ddlAddPassIssuePlace");
                    RadComboBox ddlAddPassCountry = (RadComboBox)itemFooter["CON_TITLE"].FindControl("ddlAddPassCountry");
                    RadDatePicker txtPassIssueDateAdd = (RadDatePicker)itemFooter["EPT_ISSUEDATE"].FindControl("txtPassIssueDateAdd");
                    RadDatePicker txtPassExpiryDateAdd = (RadDatePicker)itemFooter["EPT_EXPIRYDATE"].FindControl("txtPassExpiryDateAdd");
                                                          
                    _EmpPass.EmployeeID = lblEmp_Id.Text;
                    // The new record's sequence number comes from GetNextEmployeePassportId for
                    // this employee, not from anything in the grid. That call runs before any
                    // field is read, so an exception there also ends in the catch.
                    _EmpPass.SequenceNumber =_OBLEmployee.GetNextEmployeePassportId (lblEmp_Id.Text);
                    _EmpPass.PassportNumber = txtAddPassNumber.Text;
                    // Same optional-value rules as UpdatePass: a date is set only when its picker
                    // has one, and a combo value is stored only at an index above 0.
                    if (txtPassIssueDateAdd.SelectedDate.HasValue)
                        _EmpPass.IssueDate = Convert.ToDateTime(txtPassIssueDateAdd.SelectedDate);
                    if (txtPassExpiryDateAdd.SelectedDate.HasValue)
                        _EmpPass.ExpiryDate = Convert.ToDateTime(txtPassExpiryDateAdd.SelectedDate);
                    if (ddlAddPassIssuePlace.SelectedIndex > 0)
                        _EmpPass.IssuePlace = ddlAddPassIssuePlace.SelectedValue;
                    if (ddlAddPassCountry.SelectedIndex > 0)
                        _EmpPass.Country = ddlAddPassCountry.SelectedValue;
                    _emp_data.SetMaster(_EmpPass);
                    // InsertPassport returns 1 on success. The footer controls are not cleared
                    // here, so after an insert they hold whatever DataBind leaves in the rebuilt
                    // footer.
                    i =_OBLEmployee.InsertPassport(_emp_data);
                    if (i == 1)
                    {
                        // Reload followed by DataBind, as in the update path, so the new row
                        // appears with the sequence number the business layer assigned.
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
                    string oErrorSingle = Utilities.GetExceptionMessage(ex.Message);
                    if (oErrorSingle != null)
                        Utilities.SetMessage(lblMessage, oErrorSingle, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }

            }
        }

        #endregion


       

        #region CheckEmployeePlacement
        /// <summary>
        /// Returns 1 when the first table from GetPlacementByID has at least one row, and 0 when it
        /// is empty. For example, 2 rows returns 1 and 0 rows returns 0. The envelope's master is
        /// the raw id string, not a schema. The result must be a DataSet with at least one table,
        /// otherwise the Tables access throws.
        /// </summary>
        private int CheckEmployeePlacement(string Emp_id)
        {
            IBLEmployee _OBLEmployee = SetupBLFactory.GetEmployee();
            IEnvelope _emp_data = new Envelope();
            EmployeeSchema _emp = new EmployeeSchema();
            _emp_data.SetMaster(Emp_id);
            DataSet ds = _OBLEmployee.GetPlacementByID(_emp_data).GetMaster() as DataSet;
            if (ds.Tables[0].Rows.Count > 0)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }

        #endregion


        #region BindPlacement
        /// <summary>
        /// Loads placement data for the given employee into Place.DataSource. It does not bind, so
        /// the grid shows the rows only after a later DataBind.
        /// </summary>
        private void BindPlacement(string Emp_id)
        {
            IBLEmployee _OBLEmployee = SetupBLFactory.GetEmployee();
            IEnvelope _emp_data = new Envelope();
            EmployeeSchema _emp = new EmployeeSchema();
            _emp_data.SetMaster(Emp_id);
            DataSet ds = _OBLEmployee.GetEmployeePlacement(_emp_data).GetMaster() as DataSet;

            Place.DataSource = ds;

        }
        #endregion

        #region EmployeeQualification
        /// <summary>
        /// Assigns the qualification DataSet to RadGridQaul.DataSource, with binding left to the
        /// caller, as in the other loaders.
        /// </summary>
        void EmployeeQualification(string Emp_id)
        {
            IBLEmployee _OBLEmployee = SetupBLFactory.GetEmployee();
            IEnvelope _emp_data = new Envelope();
            EmployeeSchema _emp = new EmployeeSchema();
            _emp_data.SetMaster(Emp_id);
            DataSet ds = _OBLEmployee.GetEmployeeQualification(_emp_data).GetMaster() as DataSet;

            RadGridQaul.DataSource = ds;

        }

        #endregion

        #region EmployeeAssignJD

        /// <summary>
        /// Fetches data through GetReportingTypeU with the employee id as the envelope master and
        /// assigns it to RadGridAssignJd.DataSource without binding.
        /// </summary>
        void EmployeeAssignJd(string Emp_id)
        {
            IBLEmployee obLEmployee = SetupBLFactory.GetEmployee();
            IEnvelope envelope = new Envelope();

            EmployeeSchema emp = new EmployeeSchema();
            envelope.SetMaster(Emp_id);
            DataSet ds = obLEmployee.GetReportingTypeU(envelope).GetMaster() as DataSet;

            RadGridAssignJd.DataSource = ds;



        }
        #endregion
        #region EmployeeExperience
        /// <summary>
        /// Unlike the other loaders, this one also sets RadGridExp.Visible to true whenever it
        /// runs, even when the DataSet is null or empty.
        /// </summary>
        private void EmployeeExperience(string Emp_id)
        {
            IBLEmployee _OBLEmployee = SetupBLFactory.GetEmployee();
            IEnvelope _emp_data = new Envelope();
            EmployeeSchema _emp = new EmployeeSchema();
            _emp_data.SetMaster(Emp_id);
            DataSet ds = _OBLEmployee.GetEmployeeExperience(_emp_data).GetMaster() as DataSet;
            RadGridExp.Visible = true;
            RadGridExp.DataSource = ds;
        }
        #endregion

        #region EmployeeContactPerson
        /// <summary>
        /// Assigns the contact-person DataSet for the employee to RadGridCont.DataSource without
        /// binding.
        /// </summary>
        private void EmployeeContactPerson(string Emp_id)
        {
            IBLEmployee _OBLEmployee = SetupBLFactory.GetEmployee();
            IEnvelope _emp_data = new Envelope();
            EmployeeSchema _emp = new EmployeeSchema();
            _emp_data.SetMaster(Emp_id);
            DataSet ds = _OBLEmployee.GetEmployeeContactPerson(_emp_data).GetMaster() as DataSet;
            RadGridCont.DataSource = ds;
        }
        #endregion

        #region EmployeeReferences

        /// <summary>
        /// Adds a display column "Internal" derived from REF_INTERNAL_TAG before assigning the
        /// DataSet to RadGridEmpRef. A value of 1 gives "Yes", any other number gives "NO", and an
        /// empty or DBNull value leaves the cell null. For example, 1 or 1.0 becomes "Yes" and 0
        /// becomes "NO". Text that is not a number makes Convert.ToDecimal throw.
        /// </summary>
        void EmployeeReferences(string Emp_id)
        {
            IBLEmployee _OBLEmployee = SetupBLFactory.GetEmployee();
            IEnvelope _emp_data = new Envelope();
            _emp_data.SetMaster(Emp_id);
            DataSet ds = _OBLEmployee.GetEmployeeReferenceByEmpID(_emp_data).GetMaster() as DataSet;

            if (ds != null)
            {
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // The column is added only when the first table has rows. An empty result
                        // therefore reaches the grid without an "Internal" column.
                        ds.Tables[0].Columns.Add("Internal");
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // DBNull.ToString() returns an empty string, so the empty-string test
                            // is what skips database nulls. The second null test never decides the
                            // outcome for DBNull.
                            if (dr["REF_INTERNAL_TAG"].ToString() != string.Empty && dr["REF_INTERNAL_TAG"] != null)
                            {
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

                }
            }

            // The assignment runs even when ds is null or has no tables, so the grid then gets a
            // null or empty source.
            this.RadGridEmpRef.DataSource = ds;

        }
        #endregion

        #region EmployeeDrivingLicense

        /// <summary>
        /// Assigns the driving-license DataSet for the employee to RadGridDriv.DataSource without
        /// binding.
        /// </summary>
        private void EmployeeDrivingLicense(string Emp_id)
        {
            IBLEmployee _OBLEmployee = SetupBLFactory.GetEmployee();
            IEnvelope _emp_data = new Envelope();
            EmployeeSchema _emp = new EmployeeSchema();
            _emp_data.SetMaster(Emp_id);
            DataSet ds = _OBLEmployee.GetEmployeeDrivingLicense(_emp_data).GetMaster() as DataSet;
            RadGridDriv.DataSource = ds;


        }


        #endregion

        #region EmployeeCustomCardInfo

        /// <summary>
        /// Loads the custom/other card info for the employee through GetCustomOtherCardInfoByEmpID
        /// and assigns it to RadGridCardInfo.DataSource without binding.
        /// </summary>
        private void EmployeeCustomCardInfo(string Emp_id)
        {
            IBLEmployee _OBLEmployee = SetupBLFactory.GetEmployee();
            IEnvelope _emp_data = new Envelope();
            EmployeeSchema _emp = new EmployeeSchema();
            _emp_data.SetMaster(Emp_id);
            DataSet ds = _OBLEmployee.GetCustomOtherCardInfoByEmpID(_emp_data).GetMaster() as DataSet;
            RadGridCardInfo.DataSource = ds;
            

        }
        #endregion

        #region EmployeeHealthHistory

        /// <summary>
        /// Same pattern as EmployeeReferences, using EHH_HASDISABILITY and a "Disability" column. 1
        /// gives "Yes", any other number gives "NO", and empty or DBNull leaves the cell null. The
        /// column exists only when rows were returned.
        /// </summary>
        private void EmployeeHealthHistory(string Emp_id)
        {
            IBLEmployee _OBLEmployee = SetupBLFactory.GetEmployee();
            IEnvelope _emp_data = new Envelope();
            EmployeeSchema _emp = new EmployeeSchema();
            _emp_data.SetMaster(Emp_id);
            DataSet ds = _OBLEmployee.GetEmployeeHealthHistory(_emp_data).GetMaster() as DataSet;

            if (ds != null)
            {
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        ds.Tables[0].Columns.Add("Disability");
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            if (dr["EHH_HASDISABILITY"].ToString() != string.Empty && dr["EHH_HASDISABILITY"] != null)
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

                }
            }
            // Assigned whether or not the Disability column was added, including when ds is null.
            RadGridHealth.DataSource =  ds;

        }
        #endregion

        #region EmployeeSkills
        /// <summary>
        /// Assigns the skills DataSet for the employee to RadGridSkills.DataSource without binding.
        /// </summary>
        private void EmployeeSkills(string Emp_id)
        {
            IBLEmployee _OBLEmployee = SetupBLFactory.GetEmployee();
            IEnvelope _emp_data = new Envelope();
            EmployeeSchema _emp = new EmployeeSchema();
            _emp_data.SetMaster(Emp_id);
            DataSet ds = _OBLEmployee.GetEmployeeSkills(_emp_data).GetMaster() as DataSet;
            RadGridSkills.DataSource = ds;

        }
        #endregion

        #region EmployeePassPort
        /// <summary>
        /// The passport command handlers call this after every successful insert, update or delete,
        /// and always follow it with RadGridPass.DataBind. It only replaces DataSource; the
        /// DataBind call is what renders the data.
        /// </summary>
        private void EmployeePassPort(string Emp_id)
        {
            IBLEmployee _OBLEmployee = SetupBLFactory.GetEmployee();
            IEnvelope _emp_data = new Envelope();
            EmployeeSchema _emp = new EmployeeSchema();
            _emp_data.SetMaster(Emp_id);
            DataSet ds = _OBLEmployee.GetEmployeePassPort(_emp_data).GetMaster() as DataSet;

            RadGridPass.DataSource = ds;
        }
        #endregion

        #region ValidateID
        /// <summary>
        /// Sends the given UserID together with the current page employee's id from lblEmp_Id in
        /// one EmployeeSchema. It returns whatever Is_UserID_Exist returns, so the meaning of the
        /// int is set by that business method.
        /// </summary>
        public int ValidateID(string UserID)
        {

            IBLEmployee _OBLEmployee = SetupBLFactory.GetEmployee();
            EmployeeSchema _emp = new EmployeeSchema();
            IEnvelope _emp_data = new Envelope();
            _emp.User_ID = UserID;
            _emp.ID = lblEmp_Id.Text;
            _emp_data.SetMaster(_emp);
            return _OBLEmployee.Is_UserID_Exist(_emp_data);
        }
        #endregion

       

    }
}
