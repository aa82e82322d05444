/*
 * Code-behind for a contract placement and letters page. It refills the administrative and
 * functional reporting dropdowns in a grid edit row when a job description changes. It carries an
 * employee's placement forward into the active period before updating their job description and
 * reporting lines, and it generates and emails a contract letter to a candidate. Throughout,
 * values are packed into schema objects, wrapped in an Envelope, passed to business-logic objects
 * from factories, and results are read back from GetMaster as DataSets. GenerateLetters_Click
 * validates its inputs, calls Generate_AppCallLetters, and calls SendEmails only when exactly one
 * letter was produced.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.CORESPONDENCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.CORESPONDENCE.CORE;
using TORSADEX.HR.SERVICES.EMAIL.CORE;
using TORSADEX.HR.SERVICES.EMAIL.BUSINESSLOGIC;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class Contract : BaseClass
    {
        #region Member Variable
        private string JFR_ID = "";
        /// <summary>
        /// Read from application settings when the page instance is built; it is null when the key
        /// is absent.
        /// </summary>
        private String _ddlSortOrder = ConfigurationManager.AppSettings["DropDownSortingOrder"];

        DataSet _dsPendingMaster = new DataSet();
        DataSet _dsPendingDetail = new DataSet();
        


        /// <summary>
        /// Application root resolved to an absolute virtual path when the page is constructed, for
        /// example "/" when the application runs at the site root.
        /// </summary>
        private String root = VirtualPathUtility.ToAbsolute("~");

        Label lblMsg = new Label();

        /// <summary>
        /// Because this field is static, one DataSet is shared by every page instance and every
        /// request in the application domain, not kept per user.
        /// </summary>
        private static DataSet _dsCalenderPeriod = new DataSet();

        #endregion

        /// <summary>
        /// Runs when the job description combo in a grid edit row changes, and rebinds that row's
        /// reporting dropdowns from the chosen job description and reporting type.
        /// </summary>
        protected void ddlEditJD_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The sender's NamingContainer is the grid row being edited, so the sibling controls
            // below are looked up in that same row by column unique name and control ID.
            GridDataItem dataItem = (sender as RadComboBox).NamingContainer as GridDataItem;
            RadComboBox ddlJD = (RadComboBox)((dataItem as GridEditableItem)["JD_TITLE"].FindControl("ddlEditJD"));
            RadComboBox ddlReportingType = (RadComboBox)((dataItem as GridEditableItem)["RT_TITLE"].FindControl("ddlEditReportingType"));
            RadComboBox ddlAdminReporting = (RadComboBox)((dataItem as GridEditableItem)["ADMINEmpFullName"].FindControl("ddlEditAdminReporting"));
            RadComboBox ddlFuncReporting = (RadComboBox)((dataItem as GridEditableItem)["FUNCEmpFullName"].FindControl("ddlEditFuncReporting"));

            IBLEmployee _ibl = SetupBLFactory.GetEmployee();
            IEnvelope _env = new TORSADEX.HR.HRIS.CORE.Envelope();
            IEnvelope _envEmp = new TORSADEX.HR.HRIS.CORE.Envelope();
            EmployeeSchema _sch = new EmployeeSchema();
            AssignJdSchema _schAssignJD = new AssignJdSchema();

            // Work goes ahead only when a reporting type past the first item is selected and its
            // value is "0"; any other selection leaves both reporting dropdowns as they were.
            if (ddlReportingType.SelectedIndex > 0)
            {
                if (ddlReportingType.SelectedValue == "0")
                {
                    _env.SetMaster(ddlReportingType.SelectedValue);
                    // Reads Rows[0] directly, so a lookup that returns no rows throws here instead
                    // of skipping.
                    DataSet dsReportingType = (DataSet)_ibl.GetReportingTypebyId(_env).GetMaster();
                    // RT_JDTAG chooses the lookups. Tag 2 uses GetAdministrativeToEmp and
                    // GetFunctionalToEmp, tag 1 uses GetAdministrativeToEmployee and
                    // GetFunctionalToEmployee, and any other value clears both lists. A
                    // non-numeric tag throws FormatException.
                    Int32 _jdTag = Convert.ToInt32(dsReportingType.Tables[0].Rows[0]["RT_JDTAG"].ToString());

                    // The dropdowns are rebound only when a job description past the first item is
                    // selected; its value is the key passed to every reporting lookup.
                    if (ddlJD.SelectedIndex > 0)
                    {
                        _envEmp.SetMaster(ddlJD.SelectedValue);

                        if (_jdTag.ToString() == "2")
                        {
                            DataSet dsAdminReporting = (DataSet)_ibl.GetAdministrativeToEmp(_envEmp).GetMaster();
                            // With rows, the list is rebound and gets a "Please Select" item with
                            // value "0" on top, which is then selected. With no rows, a blank item
                            // is inserted at the top without clearing, so earlier entries stay
                            // below it. A null DataSet leaves the list unchanged.
                            if (dsAdminReporting != null)
                                if (dsAdminReporting.Tables[0].Rows.Count > 0)
                                {
                                    ddlAdminReporting.DataSource = dsAdminReporting.Tables[0];
                                    ddlAdminReporting.DataTextField = "EmpFullName";
                                    ddlAdminReporting.DataValueField = "EMP_ID";
                                    ddlAdminReporting.DataBind();
                                    ddlAdminReporting.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                                    ddlAdminReporting.SelectedIndex = 0;
                                }
                                else
                                {
                                    ddlAdminReporting.Items.Insert(0, new RadComboBoxItem("", "0"));
                                    ddlAdminReporting.SelectedIndex = 0;
                                }
                        }
                        else if (_jdTag.ToString() == "1")
                        {
                            // The same binding pattern as the tag-2 branch, fed by the tag-1
                            // lookup.
                            DataSet dsAdminReporting = (DataSet)_ibl.GetAdministrativeToEmployee(_envEmp).GetMaster();
                            if (dsAdminReporting != null)
                                if (dsAdminReporting.Tables[0].Rows.Count > 0)
                                {
                                    ddlAdminReporting.DataSource = dsAdminReporting.Tables[0];
                                    ddlAdminReporting.DataTextField = "EmpFullName";
                                    ddlAdminReporting.DataValueField = "EMP_ID";
                                    ddlAdminReporting.DataBind();
                                    ddlAdminReporting.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                                    ddlAdminReporting.SelectedIndex = 0;
                                }
                                else
                                {
                                    ddlAdminReporting.Items.Insert(0, new RadComboBoxItem("", "0"));
                                    ddlAdminReporting.SelectedIndex = 0;
                                }
                        }
                        else
                            ddlAdminReporting.Items.Clear();

                        // The functional reporting dropdown repeats the administrative logic with
                        // the matching functional lookups.
                        if (_jdTag.ToString().ToString() == "2")
                        {
                            DataSet dsFuncReporting = (DataSet)_ibl.GetFunctionalToEmp(_envEmp).GetMaster();
                            if (dsFuncReporting != null)
                                if (dsFuncReporting.Tables[0].Rows.Count > 0)
                                {
                                    ddlFuncReporting.DataSource = dsFuncReporting.Tables[0];
                                    ddlFuncReporting.DataTextField = "EmpFullName";
                                    ddlFuncReporting.DataValueField = "EMP_ID";
                                    ddlFuncReporting.DataBind();
                                    ddlFuncReporting.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                                    ddlFuncReporting.SelectedIndex = 0;
                                }
                                else
                                {
                                    ddlFuncReporting.Items.Insert(0, new RadComboBoxItem("", "0"));
                                    ddlFuncReporting.SelectedIndex = 0;
                                }

                        }
                        else if (_jdTag.ToString() == "1")
                        {
                            DataSet dsFuncReporting = (DataSet)_ibl.GetFunctionalToEmployee(_envEmp).GetMaster();
                            if (dsFuncReporting != null)
                                if (dsFuncReporting.Tables[0].Rows.Count > 0)
                                {
                                    ddlFuncReporting.DataSource = dsFuncReporting.Tables[0];
                                    ddlFuncReporting.DataTextField = "EmpFullName";
                                    ddlFuncReporting.DataValueField = "EMP_ID";
                                    ddlFuncReporting.DataBind();
                                    ddlFuncReporting.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                                    ddlFuncReporting.SelectedIndex = 0;
                                }
                                else
                                {
                                    ddlFuncReporting.Items.Insert(0, new RadComboBoxItem("", "0"));
                                    ddlFuncReporting.SelectedIndex = 0;
                                }
                        }
                        else
                            ddlFuncReporting.Items.Clear();
                    }
                }
            }
        }

        #region UpdateEmployeePlacement (Previous period)

        /// <summary>
        /// Returns the placement rows stored for one employee in one period; the period is passed
        /// to the lookup as a string.
        /// </summary>
        private DataSet SelectEmployeePeriviousPeriodData(String _empID, int _periodId)
        {
            IBLEmployee _ibl = SetupBLFactory.GetEmployee();
            return (DataSet)_ibl.GetByEmpPLacementByIdAndPeriod(_empID, Convert.ToString(_periodId)).GetMaster();
        }

        /// <summary>
        /// InsertUpdateJDAndReporting compares this value with the user's active period to decide
        /// whether a new placement row must be created first.
        /// </summary>
        private int SelectEmployeeMaxPeriod(String _empID)
        {
            IBLEmployee _ibl = SetupBLFactory.GetEmployee();
            return _ibl.GetNextEmployeeMaxPlacementPeriod(_empID);
        }

        /// <summary>
        /// Chooses between updating in place and carrying the placement forward. For example, max 5
        /// and active 5 updates period 5. Active 6 and max 5 copies the period-5 placement into
        /// period 6 and then updates period 6. Active 4 and max 5 matches neither branch and
        /// returns 0.
        /// </summary>
        private int InsertUpdateJDAndReporting(string _empId, string _jdId, string _funcEmpId, string _adminEmpId)
        {
            int iRow = 0,_maxPeriodId = 0, _activePeriodId = 0;
            IBLEmployee _iblEmp = SetupBLFactory.GetEmployee();
            _maxPeriodId = SelectEmployeeMaxPeriod(_empId);
            _activePeriodId = Convert.ToInt32(CommonMethods.UserContext.ActivePeriodID);
            if (_maxPeriodId == _activePeriodId)
                iRow = UpdateReportingAndJD(_empId, _maxPeriodId, _jdId, _funcEmpId, _adminEmpId);
            else if (_activePeriodId > _maxPeriodId)
            {
                DataSet ds = SelectEmployeePeriviousPeriodData(_empId, _maxPeriodId);
                iRow = Insertplacement(ds, _activePeriodId, _jdId, _funcEmpId, _adminEmpId);
                // This reassignment replaces the insert's result, so the value returned reflects
                // only the reporting and job description update.
                iRow = UpdateReportingAndJD(_empId, _activePeriodId, _jdId, _funcEmpId, _adminEmpId);
            }
            return iRow;
        }

        /// <summary>
        /// Builds a new placement for _periodId from the first row of the earlier period's data,
        /// replacing only the job description. The reporting lines reach the database through the
        /// UpdateReportingAndJD call that InsertUpdateJDAndReporting makes afterwards.
        /// </summary>
        private int Insertplacement(DataSet _ds,int _periodId, string _jdId, string _funcEmpId, string _adminEmpId)
        {
            IBLEmployee _ibl = SetupBLFactory.GetEmployee();
            EmployeePlacementSchema _sch = new EmployeePlacementSchema();
            IEnvelope _env = new Envelope();
            int iRow = 0;

            // An empty table inserts nothing and returns 0; the caller still runs its update for
            // the active period.
            if (_ds.Tables[0].Rows.Count > 0)
            {
               
                _sch.ID = _ds.Tables[0].Rows[0]["EMP_ID"].ToString();
                _sch.Period = _periodId;
                _sch.Code = _ds.Tables[0].Rows[0]["PL_EMPLOYEE"].ToString();
                // DBNull.ToString() yields an empty string, so null columns and empty values both
                // become string.Empty in this and each following text field.
                if (!string.IsNullOrEmpty(_ds.Tables[0].Rows[0]["PL_LOCATION"].ToString()))
                    _sch.Location = _ds.Tables[0].Rows[0]["PL_LOCATION"].ToString();
                else
                    _sch.Location = string.Empty;

                if (!string.IsNullOrEmpty(_ds.Tables[0].Rows[0]["PL_DEPARTMENT"].ToString()))
                    _sch.Department = _ds.Tables[0].Rows[0]["PL_DEPARTMENT"].ToString();
                else
                    _sch.Department = string.Empty;

                if (!string.IsNullOrEmpty(_ds.Tables[0].Rows[0]["PL_SHIFT"].ToString()))
                    _sch.Shift = _ds.Tables[0].Rows[0]["PL_SHIFT"].ToString();
                else
                    _sch.Shift = string.Empty;

                if (!string.IsNullOrEmpty(_ds.Tables[0].Rows[0]["PL_DESIGNATION"].ToString()))
                    _sch.Designation = _ds.Tables[0].Rows[0]["PL_DESIGNATION"].ToString();
                else
                    _sch.Designation = string.Empty;

                if (!string.IsNullOrEmpty(_ds.Tables[0].Rows[0]["PL_GRADE"].ToString()))
                    _sch.Grade = _ds.Tables[0].Rows[0]["PL_GRADE"].ToString();
                else
                    _sch.Grade = string.Empty;

                if (!string.IsNullOrEmpty(_ds.Tables[0].Rows[0]["PL_EMPLOYEE_TYPE"].ToString()))
                    _sch.EmployeeType = _ds.Tables[0].Rows[0]["PL_EMPLOYEE_TYPE"].ToString();
                else
                    _sch.EmployeeType = string.Empty;

                if (!string.IsNullOrEmpty(_ds.Tables[0].Rows[0]["PL_PFFUND"].ToString()))
                    _sch.Fund = _ds.Tables[0].Rows[0]["PL_PFFUND"].ToString();
                else
                    _sch.Fund = string.Empty;

                if (!string.IsNullOrEmpty(_ds.Tables[0].Rows[0]["PL_CURRENCY"].ToString()))
                    _sch.Currency = _ds.Tables[0].Rows[0]["PL_CURRENCY"].ToString();
                else
                    _sch.Currency = string.Empty;

                if (!string.IsNullOrEmpty(_ds.Tables[0].Rows[0]["PL_DESIGNATION_OLD"].ToString()))
                    _sch.DesignationOld = _ds.Tables[0].Rows[0]["PL_DESIGNATION_OLD"].ToString();
                else
                    _sch.DesignationOld = string.Empty;

                if (!string.IsNullOrEmpty(_ds.Tables[0].Rows[0]["PL_PENSION"].ToString()))
                    _sch.Pension = _ds.Tables[0].Rows[0]["PL_PENSION"].ToString();
                else
                    _sch.Pension = string.Empty;

                if (!string.IsNullOrEmpty(_ds.Tables[0].Rows[0]["PL_DIVISION"].ToString()))
                    _sch.SectionDivision = _ds.Tables[0].Rows[0]["PL_DIVISION"].ToString();
                else
                    _sch.SectionDivision = string.Empty;

                if (!string.IsNullOrEmpty(_ds.Tables[0].Rows[0]["PL_COMPANY"].ToString()))
                    _sch.Company = _ds.Tables[0].Rows[0]["PL_COMPANY"].ToString();
                else
                    _sch.Company = string.Empty;

                if (!string.IsNullOrEmpty(_ds.Tables[0].Rows[0]["PL_PAYGROUP"].ToString()))
                    _sch.SalaryGroup = _ds.Tables[0].Rows[0]["PL_PAYGROUP"].ToString();
                else
                    _sch.SalaryGroup = string.Empty;

                if (!string.IsNullOrEmpty(_ds.Tables[0].Rows[0]["PL_MEDFUND"].ToString()))
                    _sch.MedFund = _ds.Tables[0].Rows[0]["PL_MEDFUND"].ToString();
                else
                    _sch.MedFund = string.Empty;

                // A non-empty step must be numeric, or Convert.ToInt32 throws; a missing step
                // becomes 0.
                if (!string.IsNullOrEmpty(_ds.Tables[0].Rows[0]["PL_STEP"].ToString()))
                    _sch.Step = Convert.ToInt32(_ds.Tables[0].Rows[0]["PL_STEP"]);
                else
                    _sch.Step = 0;

                // When the stored date is DBNull, DesignationDate is not assigned and keeps the
                // schema's default value.
                if (_ds.Tables[0].Rows[0]["PL_DATEDESIGNATION"] != DBNull.Value)
                    _sch.DesignationDate = Convert.ToDateTime(_ds.Tables[0].Rows[0]["PL_DATEDESIGNATION"]);

                if (!string.IsNullOrEmpty(_ds.Tables[0].Rows[0]["PL_SBFFUND"].ToString()))
                    _sch.SbfFund = _ds.Tables[0].Rows[0]["PL_SBFFUND"].ToString();
                else
                    _sch.SbfFund = string.Empty;

                if (!string.IsNullOrEmpty(_ds.Tables[0].Rows[0]["PL_SPFPROFIT"].ToString()))
                    _sch.SpfProfit = _ds.Tables[0].Rows[0]["PL_SPFPROFIT"].ToString();
                else
                    _sch.SpfProfit = string.Empty;

                if (!string.IsNullOrEmpty(_ds.Tables[0].Rows[0]["PL_GRATUITY_GROUP"].ToString()))
                    _sch.GratuityGroup = _ds.Tables[0].Rows[0]["PL_GRATUITY_GROUP"].ToString();
                else
                    _sch.GratuityGroup = string.Empty;

                // Only the job description differs from the copied row; all other placement fields
                // carry over unchanged.
                _sch.JobDescrptionID = _jdId;
                _env.SetMaster(_sch);
                iRow = _ibl.InsertPlacement(_env);
               
            }

            return iRow;
        }

        /// <summary>
        /// Sends only the employee ID, period, job description and the two reporting employee IDs,
        /// and returns the count from UpdateRePortingAndJD.
        /// </summary>
        private int UpdateReportingAndJD(string _empId, int _periodId,string _jdId, string _funcEmpId, string _adminEmpId)
        {
            IBLEmployee _iblEmp = SetupBLFactory.GetEmployee();
            EmployeePlacementSchema _schEmp = new EmployeePlacementSchema();
            IEnvelope _envEmp = new Envelope();
            _schEmp.ID = _empId;
            _schEmp.Period = _periodId;
            _schEmp.JobDescrptionID = _jdId;
            _schEmp.JobDescrptionAdministrative = _adminEmpId;
            _schEmp.JobDescrptionFunctional = _funcEmpId;
            _envEmp.SetMaster(_schEmp);
            return _iblEmp.UpdateRePortingAndJD(_envEmp);
        }
        #endregion


        #region Contract Generate letters
        /// <summary>
        /// Builds a one-row table holding the candidate and contract IDs and looks up the
        /// template's Module_Id. It then asks the letter service to generate letters and returns
        /// its count. It returns 0 when the template or module is not found, or when any step
        /// throws.
        /// </summary>
        private Int32 Generate_AppCallLetters(Int32 TemplateId, String _ApplicantId, String _ContractId)
        {
            IBLGenLetters _iblLet = EmailsBLFactory.GetGenLettersBL();
            IBLReportTemplate _ibl = CorespondenceBLFactory.GetReportTemplate();
            IEnvelope _env = new Envelope();
            GenLettersSchema _sch = new GenLettersSchema();
            IEnvelope _envLet = new Envelope();
            DataTable dtLet = new DataTable();
            DataColumn dcCandId = new DataColumn("CND_ID");
            DataColumn dcContractId = new DataColumn("CNT_ID");
            int iCount = 0; int moduleID = 0;
            try
            {
                // Only CND_ID gets an explicit type; CNT_ID keeps the DataColumn default, which is
                // also string.
                dcCandId.DataType = System.Type.GetType("System.String");
                dtLet.Columns.Add(dcCandId);
                dtLet.Columns.Add(dcContractId);
                // Exactly one row is added, so GenerateLetters receives one candidate and contract
                // pair per call.
                dtLet.Rows.Add(dtLet.NewRow());
                dtLet.Rows[0]["CND_ID"] = _ApplicantId;
                dtLet.Rows[0]["CNT_ID"] = _ContractId;
                _sch.dt = dtLet;
                _sch.TemplateId = TemplateId;
                _env.SetMaster(TemplateId.ToString());

                //Here get Template Module_Id  fro report Template that is 
                //referece for Generate Letter form wehere it looks for module_id in report template to populate OperKeyValue dropdown field
                DataSet dsReport = _ibl.GetByID(_env).GetMaster() as DataSet;
                if (dsReport.Tables[0].Rows.Count > 0)
                {
                    // DBNull.ToString() is an empty string, so a Module_Id that is DBNull also
                    // takes the return-0 branch.
                    if (dsReport.Tables[0].Rows[0]["Module_Id"] != null && dsReport.Tables[0].Rows[0]["Module_Id"].ToString() != "")
                    {
                        moduleID = Convert.ToInt32(dsReport.Tables[0].Rows[0]["Module_Id"].ToString());
                    }
                    else
                    {// Here trtun 0 because module not found
                        return 0;
                    }
                }
                else
                {// Here trtun 0 because report Template not found
                    return 0;
                }

                // The module ID found on the template is passed together with the key table, so
                // letter generation works in that module's context.
                _sch.ModuleId = moduleID;
                _envLet.SetMaster(_sch);
                iCount = _iblLet.GenerateLetters(_envLet);
            }
            catch (Exception ex)
            {
                // GetExceptionMessage may return null, in which case the raw exception text is
                // shown instead.
                string strMessage = Utilities.GetExceptionMessage(ex.Message);

                if (strMessage != null)
                    Utilities.SetMessage(lblMessage, strMessage, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                RefreshUrl();
            }
            // iCount is set only by the final GenerateLetters call, so any exception before or
            // during it leaves the result at 0.
            return iCount;
        }

        /// <summary>
        /// Queues a "Contract Letter" email for one applicant, using the template and the contract
        /// ID as document key, and returns the count from GenerateEmails, or 0 on an exception.
        /// </summary>
        private Int32 SendEmails(Int32 _TemplateId, String _ApplicantId, String _DocKeyValue)
        {
            Int32 iCount = 0;
            try
            {
                IBLEmails _ibl = EmailsBLFactory.GetEmailsBL();
                EmailsSchema _sch = new EmailsSchema();
                IEnvelope _env = new Envelope();
                _sch.Case = "Applicants";
                // The ID is wrapped as a quoted literal with inner single quotes doubled. For
                // example, O'Neil becomes 'O''Neil', and a null ID becomes ''.
                _sch.RecipientIds = "'" + (_ApplicantId ?? string.Empty).Replace("'", "''") + "'";
                _sch.Subject = "Contract Letter";
                _sch.TemplateId = _TemplateId;
                _sch.DocKeyValue = _DocKeyValue;
                _env.SetMaster(_sch);
                iCount = _ibl.GenerateEmails(_env);
            }
            catch (Exception ex)
            {
                string strMessage = Utilities.GetExceptionMessage(ex.Message);

                if (strMessage != null)
                    Utilities.SetMessage(lblMessage, strMessage, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                RefreshUrl();
            }
            return iCount;
        }

        /// <summary>
        /// Binds all active report templates and adds an extra row titled "-- Select --" with ID
        /// "0", then selects it. GenerateLetters_Click treats "0" as no template chosen.
        /// </summary>
        private void PopulateTemplates()
        {
            IBLReportTemplate _ibl = CorespondenceBLFactory.GetReportTemplate();
            DataSet _ds = _ibl.GetAll(RecordStatus.Active).GetMaster() as DataSet;
            // The new row goes at the end of the table, and its ID and title are then set through
            // the last row index.
            _ds.Tables[0].Rows.Add(1);
            _ds.Tables[0].Rows[_ds.Tables[0].Rows.Count - 1]["Tmplt_Id"] = "0";
            _ds.Tables[0].Rows[_ds.Tables[0].Rows.Count - 1]["Tmplt_Title"] = "-- Select --";
            ddlb_Template.DataSource = _ds.Tables[0];
            ddlb_Template.DataTextField = "Tmplt_Title";
            ddlb_Template.DataValueField = "Tmplt_Id";
            ddlb_Template.DataBind();
            ddlb_Template.SelectedValue = "0";
        }

        /// <summary>
        /// Validates template, contract and candidate, stopping at the first invalid one with an
        /// error message. It then generates the letter and emails it, switching the success and
        /// error images to match the outcome.
        /// </summary>
        protected void GenerateLetters_Click(object sender, EventArgs e)
        {
            try
            {
                #region Validate
                Int32 _TemplateId;

                if(ddlb_Template.SelectedValue != null && ddlb_Template.SelectedValue.ToString() != "0")
                {
                    _TemplateId = Convert.ToInt32(ddlb_Template.SelectedValue);
                }
                else
                {
                    imgsuccess.Visible = false; imgerror.Visible = true;
                    Utilities.SetMessage(lblMessage, "Please! Select valid template", MessageType.Error);
                    return;
                }
                Int32 _ContractId;
                // The contract box must hold something other than empty or "Auto". Non-numeric
                // text makes int.Parse throw, and the outer catch reports that message.
                if (txt_ContractId.Text != null && txt_ContractId.Text.ToString() != "" && txt_ContractId.Text.ToString().Trim() != "Auto")
                {
                    _ContractId = int.Parse(txt_ContractId.Text);
                }
                else
                {
                    imgsuccess.Visible = false; imgerror.Visible = true;
                    Utilities.SetMessage(lblMessage, "Please! Select valid contract", MessageType.Error);
                    return;
                }
                String _ApplicantId;
                // "000" is the candidate combo's no-selection value, just as "0" is for the
                // template list.
                if (rdc_Applicant.SelectedValue != null && rdc_Applicant.SelectedValue.ToString() != "000")
                {
                    _ApplicantId = rdc_Applicant.SelectedValue.ToString();
                }
                else
                {
                    imgsuccess.Visible = false; imgerror.Visible = true;
                    Utilities.SetMessage(lblMessage, "Please! Select valid candidate", MessageType.Error);
                    return;
                }
                #endregion

                Int32 iCount = 0;
                Int32 iCountSent = 0;
                iCount = Generate_AppCallLetters(_TemplateId, _ApplicantId, Convert.ToString(_ContractId));
                // Only a count of exactly 1 counts as success, so 0 or any larger count reports
                // failure and no email is sent.
                if (iCount == 1)
                {
                    iCountSent = SendEmails(_TemplateId, _ApplicantId, Convert.ToString(_ContractId));
                    // The email step must likewise report exactly 1; any other count shows "Email
                    // sending failed" even though the letter was already generated.
                    if (iCountSent == 1)
                    {
                        imgsuccess.Visible = true; imgerror.Visible = false;
                        Utilities.SetMessage(lblMessage, "Contract has sent successfully", MessageType.Success);
                    }
                    else
                    {
                        imgsuccess.Visible = false; imgerror.Visible = true;
                        Utilities.SetMessage(lblMessage, "Email sending failed", MessageType.Error);
                        return;
                    }
                }
                else
                {
                    imgsuccess.Visible = false; imgerror.Visible = true;
                    Utilities.SetMessage(lblMessage, "Letter generation failed", MessageType.Error);
                }
            }
            catch (Exception ex)
            {
                // Any exception not caught inside the helpers, such as a parse failure, shows its
                // raw message and calls RefreshUrl.
                imgsuccess.Visible = false;imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                RefreshUrl();
            }
        }
        #endregion

        #region Grid Filter
        /// <summary>
        /// Sets the filter state of the four grids from the "GriFilter" setting.
        /// </summary>
        private void ShowHideFilter()
        {
            string _grdEnableFilter;
            _grdEnableFilter = System.Configuration.ConfigurationManager.AppSettings["GriFilter"];
            // Only the exact value "0" collapses every grid's filter row; any other value,
            // including a missing key, takes the second branch.
            if (_grdEnableFilter == "0")
            {
                gvQualification.MasterTableView.IsFilterItemExpanded = false;
                gvExperience.MasterTableView.IsFilterItemExpanded = false;
                gvSkills.MasterTableView.IsFilterItemExpanded = false;
                this.RadGridAssignJd.MasterTableView.IsFilterItemExpanded = false;
            }
            else
            {
                // In this branch the filter menus of the qualification and job description grids
                // are shown, while the experience and skills filter rows stay collapsed.
                this.gvQualification.FilterMenu.Visible = true;
                this.gvExperience.MasterTableView.IsFilterItemExpanded = false;
                this.gvSkills.MasterTableView.IsFilterItemExpanded = false;
                this.RadGridAssignJd.FilterMenu.Visible = true;

            }
        }
        #endregion
    }
}
