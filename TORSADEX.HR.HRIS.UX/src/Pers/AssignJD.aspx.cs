/*
 * Runs a page that lists employees matching placement filters and assigns a job description and
 * reporting-to employees to the rows the user checks. On first load PopulateForm fills the filter,
 * reporting-type and job-position combos. The grid gets its rows only from SearchBtn, which sends
 * the SQL WHERE text built by SearchCriteria to the employee business layer. Choosing a job
 * position refills the functional and administrative combos, and their "0" item is saved as null.
 * Applying writes a reporting-type record, then either updates the employee's latest placement or
 * copies it into the active period. The other button passes the checked employee IDs through
 * session to the scheduled evaluations page.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Configuration;
using System.Text.RegularExpressions;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.UX;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE.SchemaClasses;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using System.Collections;
using System.Data;
using System.Collections.Generic;
using System.Text;
using System.Web.UI.HtmlControls;
using Telerik.Web.UI;
using System.Web.Configuration;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
namespace TORSADEX.HR.HRIS.UX.Pers
{
    public partial class AssignJD : BaseClass
    {
        /// <summary>
        /// Label captions read from the label hierarchy's master schema when each page instance is
        /// built. Page_Load and gvJobPosition_ItemDataBound use them to caption the filter labels
        /// and the grid header cells.
        /// </summary>
        LabelSchema _lbl = (LabelSchema)CommonMethods.GetLabelHierarchy().GetMaster();
        /// <summary>
        /// Read once per page instance. PopulateForm expects "1" to "4": 1 and 2 show "(code)
        /// title", 3 and 4 show "title (code)"; 1 and 4 sort by code, 2 and 3 by title. With any
        /// other value no Desc column is added, but the combos still bind DataTextField to "Desc".
        /// </summary>
        string _ddlSortOrder = ConfigurationManager.AppSettings["DropDownSortingOrder"];
        /// <summary>
        /// The captions are set on every request, postbacks included, because they come before the
        /// IsPostBack return. All data loading happens only on the first request.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            #region Allignment of Text
            lbl_Grade.Text = _lbl.Grade + ":";
            Department.Text = _lbl.Department + ":";
            lbl_Location.Text = _lbl.Location + ":";
            lbl_Section.Text = _lbl.Section + ":";
            lbl_Shift.Text = _lbl.Shift + ":";
            lbl_Designation.Text = _lbl.Designation + ":";
            #endregion
            // On postbacks the combos keep their items through view state, and the grid gets its
            // data from the NeedDataSource handler.
            if (Page.IsPostBack)
                return;
            try
            {
                PopulateForm();
                OnLoad();
                // Applies the page size saved for this screen and user, which
                // gvJobPosition_NeedDataSource stores whenever the grid rebinds.
                SetScreenSettings(HScreenName.Value, CommonMethods.UserContext.UserID);
            }
            catch (Exception ex)
            {
                // A failure anywhere in first-load setup shows the error icon and message.
                // RefreshUrl then rebuilds the buttons and menus from the M and S query values.
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                RefreshUrl();
            }
        }
        private void GetTest()
        {
            IEnvelope env = new Envelope();
            IBLEmployee obj = SetupBLFactory.GetEmployee();
        }
        /// <summary>
        /// Hhide is set to "0" before ControlFieldListingGrid runs, so every search collapses the
        /// criteria table. SearchBtn only sets the DataSource; the explicit DataBind below is what
        /// redraws the grid.
        /// </summary>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            lblMessage.Visible = false;
            SearchBtn();
            Hhide.Value = "0";
            ControlFieldListingGrid();
            ShowHideFilter();
            gvJobPosition.DataBind();
        }
        /// <summary>
        /// Validation is done by throwing, so a missing selection ends in the catch block below
        /// with the error icon shown. One AssignJdSchema instance is the master of env, and the
        /// same envelope is passed to every UpdateAssignJD and InsertAssignJD call. Values set for
        /// one checked row therefore carry over to later rows; ReportingTypeTag, for example, stays
        /// 1 once an insert path has set it.
        /// </summary>
        protected void Btn_ApplyJD_Click(object sender, EventArgs e)
        {
            int id = 0;
            EmployeePlacementSchema schema = null;
            AssignJdSchema assignJDSchema = new AssignJdSchema();
            IBLEmployee obj = SetupBLFactory.GetEmployee();
            IEnvelope env = new Envelope();
            env.SetMaster(assignJDSchema);
            try
            {
                // Index 0 is the "Please Select" item that PopulateForm inserts into both combos,
                // so the index is checked rather than the value.
                if (ddll_Jobpostion.SelectedIndex == 0)
                    throw new Exception("Please Select Job Position");
                if (ddlreportingtype.SelectedIndex == 0)
                    throw new Exception("Please Select Reporting Type");
                // Each checked row is handled on its own. id is overwritten on each pass, so the
                // success check after the loop sees only the result of the last checked row.
                foreach (GridDataItem gdi in gvJobPosition.Items)
                {
                    CheckBox chkStatus = gdi.FindControl("chkStatus") as CheckBox;
                    if (chkStatus.Checked)
                    {
                        schema = new EmployeePlacementSchema();
                        schema.JobDescrptionID = ddll_Jobpostion.SelectedValue;
                        schema.ID = ((GridEditableItem)gdi)["EMP_ID"].Text;
                        #region Emp Assign Job Description
                        IBLEmployee empObject = SetupBLFactory.GetEmployee();
                        IEnvelope envEmp = new Envelope();
                        EmployeeSchema empSchema = new EmployeeSchema();
                        AssignJdSchema jdSchema = new AssignJdSchema();
                        // The employee ID itself is the envelope master. GetReportingTypeU returns
                        // that employee's existing reporting-type rows.
                        envEmp.SetMaster(schema.ID);
                        DataSet ds = (DataSet)empObject.GetReportingTypeU(envEmp).GetMaster();
                        int update = 0;
                        int insert = 0;
                        // Decides between update and insert. If the employee has rows, only a row
                        // whose RT_ID equals the selected reporting type is updated. If the first
                        // table is empty, a new record is inserted with ReportingTypeTag 1.
                        if (ds != null)
                        {
                            if (ds.Tables.Count > 0)
                            {
                                if (ds.Tables[0].Rows.Count > 0)
                                {
                                    foreach (DataRow dr in ds.Tables[0].Rows)
                                    {
                                        if (!string.IsNullOrEmpty(dr["EMP_ID"].ToString()))
                                            if (dr["RT_ID"].ToString() != null)
                                            {
                                                string RT_ID = dr["RT_ID"].ToString();
                                                string Emp_Id = dr["emp_ID"].ToString();
                                                // Example: the employee has rows with RT_ID "2" and
                                                // "5" and the user picked "5". Only the row with "5"
                                                // triggers UpdateAssignJD. Rows for "2" change
                                                // nothing.
                                                if (RT_ID == ddlreportingtype.SelectedValue)
                                                {
                                                    assignJDSchema.EmployeeId = ((GridEditableItem)gdi)["EMP_ID"].Text;
                                                    assignJDSchema.ReportingType = ddlreportingtype.SelectedItem.Text;
                                                    assignJDSchema.ReportingTypeId = ddlreportingtype.SelectedValue;
                                                    assignJDSchema.JDTITLE = ddlreportingtype.SelectedItem.Text;
                                                    assignJDSchema.AdministrativeReporting = ddl_AdminTo.SelectedValue;
                                                    assignJDSchema.FunctionalReporting = ddl_ReportTo.SelectedValue;

                                                    update = obj.UpdateAssignJD(env);

                                                }
                                            }
                                    }
                                }
                                else
                                {
                                    assignJDSchema.EmployeeId = ((GridEditableItem)gdi)["EMP_ID"].Text;
                                    assignJDSchema.ReportingType = ddlreportingtype.SelectedItem.Text;
                                    assignJDSchema.ReportingTypeId = ddlreportingtype.SelectedValue;
                                    assignJDSchema.JDTITLE = ddlreportingtype.SelectedItem.Text;
                                    assignJDSchema.ReportingTypeTag = 1;
                                    assignJDSchema.AdministrativeReporting = ddl_AdminTo.SelectedValue;
                                    assignJDSchema.FunctionalReporting = ddl_ReportTo.SelectedValue;
                                    insert = obj.InsertAssignJD(env);
                                }

                            }
                            // Runs when neither call returned nonzero. Cases include rows that
                            // exist but none with the selected RT_ID, an update that reported 0,
                            // or a DataSet with no tables. In those cases a record is inserted for
                            // the selected type.
                            if (update == 0 && insert == 0)
                            {
                                assignJDSchema.EmployeeId = ((GridEditableItem)gdi)["EMP_ID"].Text;
                                assignJDSchema.ReportingType = ddlreportingtype.SelectedItem.Text;
                                assignJDSchema.ReportingTypeId = ddlreportingtype.SelectedValue;
                                assignJDSchema.JDTITLE = ddlreportingtype.SelectedItem.Text;
                                assignJDSchema.ReportingTypeTag = 1;
                                assignJDSchema.AdministrativeReporting = ddl_AdminTo.SelectedValue;
                                assignJDSchema.FunctionalReporting = ddl_ReportTo.SelectedValue;
                                int insertasssign = obj.InsertAssignJD(env);
                            }
                        }
                        #endregion
                        schema.Code = ((GridEditableItem)gdi)["EMP_CODE"].Text;
                        // "0" is the value of the "Please Select" or blank item that
                        // ddll_Jobpostion_ClientSelectedIndexChanging adds. It is stored as null,
                        // so no reporting-to employee is saved for that side.
                        if (ddl_ReportTo.SelectedValue != "0")
                            schema.JobDescrptionFunctional = ddl_ReportTo.SelectedValue;
                        else
                            schema.JobDescrptionFunctional = null;
                        if (ddl_AdminTo.SelectedValue != "0")
                            schema.JobDescrptionAdministrative = ddl_AdminTo.SelectedValue;
                        else
                            schema.JobDescrptionAdministrative = null;
                        // The placement itself is written here. The ID comes from
                        // assignJDSchema.EmployeeId, which one of the branches above sets for the
                        // current row.
                        id = InsertUpdateJDAndReporting(assignJDSchema.EmployeeId, schema.JobDescrptionID, schema.JobDescrptionFunctional, schema.JobDescrptionAdministrative);
                    }
                }
                // A zero result shows no message and leaves the grid as it was. A positive one
                // re-runs the search so the grid shows the new JD and reporting names.
                if (id > 0)
                {
                    SearchBtn();
                    gvJobPosition.DataBind();
                    Utilities.SetMessage(lblMessage, "Record Saved Successfully.", MessageType.Success);
                    imgsuccess.Visible = true;
                    imgerror.Visible = false;
                    lblMessage.Visible = true;
                }
            }
            catch (Exception oErr)
            {
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                lblMessage.Visible = true;
                // Utilities.GetExceptionMessage may map the raw text to a message for display.
                // When it returns null, the raw text is shown but cut to its first 60 characters.
                var message = Utilities.GetExceptionMessage(oErr.Message);
                if (message != null)
                    Utilities.SetMessage(lblMessage, message, MessageType.Error);
                else
                {
                    Utilities.SetMessage(lblMessage, oErr.Message, MessageType.Error);
                    if (lblMessage.Text.Length > 60) lblMessage.Text = lblMessage.Text.Substring(0, 60);
                }
            }
        }

        /// <summary>
        /// Chooses between editing and copying a placement by comparing the employee's latest
        /// placement period with the session's active period. Example: latest 5, active 5 updates
        /// period 5. Latest 5, active 6 copies period 5's row into period 6 with the new JD and
        /// reporting employees. Latest 5, active 4 still updates period 5. The return value is the
        /// business layer's result and becomes id in Btn_ApplyJD_Click.
        /// </summary>
        private int InsertUpdateJDAndReporting(string _empId, string _jdId, string _funcEmpId, string _adminEmpId)
        {
            int returnVal = 0;
            int maxPeriodDataExist = 0;
            int activePeriodId = 0;
            IBLEmployee obj = SetupBLFactory.GetEmployee();
            maxPeriodDataExist = SelectEmployeeMaxPeriod(_empId);
            // The active period comes from the user context and is converted with Convert.ToInt32,
            // so it must hold a number.
            activePeriodId = Convert.ToInt32(CommonMethods.UserContext.ActivePeriodID);
            if (maxPeriodDataExist == activePeriodId)
                returnVal = UpdateReportingAndJD(_empId, maxPeriodDataExist, _jdId, _funcEmpId, _adminEmpId);
            else if (activePeriodId > maxPeriodDataExist)
            {
                // The latest period's row is used as a template, so every other placement
                // attribute carries forward unchanged into the new period.
                DataSet ds = SelectEmployeePeriviousPeriodData(_empId, maxPeriodDataExist);
                returnVal = Insertplacement(ds, activePeriodId, _jdId, _funcEmpId, _adminEmpId);
            }
            else
            {
                returnVal = UpdateReportingAndJD(_empId, maxPeriodDataExist, _jdId, _funcEmpId, _adminEmpId);
            }

            return returnVal;
        }
        /// <summary>
        /// Builds a new placement for _periodId from the first row of _ds, copying each PL_ column
        /// and replacing only the JD and the two reporting IDs. _ds must contain at least one
        /// table. If that table has no rows, nothing is inserted and 0 is returned.
        /// </summary>
        private int Insertplacement(DataSet _ds, int _periodId, string _jdId, string _funcEmpId, string _adminEmpId)
        {
            IBLEmployee obj = SetupBLFactory.GetEmployee();
            EmployeePlacementSchema schema = new EmployeePlacementSchema();
            IEnvelope env = new Envelope();
            int rowBinded = 0;
            if (_ds.Tables[0].Rows.Count > 0)
            {
                schema.ID = _ds.Tables[0].Rows[0]["EMP_ID"].ToString();
                schema.Period = _periodId;
                schema.Code = _ds.Tables[0].Rows[0]["PL_EMPLOYEE"].ToString();
                // Null and DBNull cells both end up as string.Empty, because DBNull.ToString()
                // returns an empty string. The same pattern applies to each text field below.
                if (!string.IsNullOrEmpty(_ds.Tables[0].Rows[0]["PL_LOCATION"].ToString()))
                    schema.Location = _ds.Tables[0].Rows[0]["PL_LOCATION"].ToString();
                else
                    schema.Location = string.Empty;
                if (!string.IsNullOrEmpty(_ds.Tables[0].Rows[0]["PL_DEPARTMENT"].ToString()))
                    schema.Department = _ds.Tables[0].Rows[0]["PL_DEPARTMENT"].ToString();
                else
                    schema.Department = string.Empty;
                #region Assign Shift
                if (!string.IsNullOrEmpty(_ds.Tables[0].Rows[0]["PL_SHIFT"].ToString()))
                    schema.Shift = _ds.Tables[0].Rows[0]["PL_SHIFT"].ToString();
                else
                    schema.Shift = string.Empty;
                #endregion
                #region Assign designation
                if (!string.IsNullOrEmpty(_ds.Tables[0].Rows[0]["PL_DESIGNATION"].ToString()))
                    schema.Designation = _ds.Tables[0].Rows[0]["PL_DESIGNATION"].ToString();
                else
                    schema.Designation = string.Empty;
                #endregion
                #region Assign Grade
                if (!string.IsNullOrEmpty(_ds.Tables[0].Rows[0]["PL_GRADE"].ToString()))
                    schema.Grade = _ds.Tables[0].Rows[0]["PL_GRADE"].ToString();
                else
                    schema.Grade = string.Empty;
                #endregion
                #region Assign EmployeeType
                if (!string.IsNullOrEmpty(_ds.Tables[0].Rows[0]["PL_EMPLOYEE_TYPE"].ToString()))
                    schema.EmployeeType = _ds.Tables[0].Rows[0]["PL_EMPLOYEE_TYPE"].ToString();
                else
                    schema.EmployeeType = string.Empty;
                #endregion
                #region Assign Fund
                if (!string.IsNullOrEmpty(_ds.Tables[0].Rows[0]["PL_PFFUND"].ToString()))
                    schema.Fund = _ds.Tables[0].Rows[0]["PL_PFFUND"].ToString();
                else
                    schema.Fund = string.Empty;
                #endregion
                #region Assign Currency
                if (!string.IsNullOrEmpty(_ds.Tables[0].Rows[0]["PL_CURRENCY"].ToString()))
                    schema.Currency = _ds.Tables[0].Rows[0]["PL_CURRENCY"].ToString();
                else
                    schema.Currency = string.Empty;
                #endregion
                #region Assign DesignationOld
                if (!string.IsNullOrEmpty(_ds.Tables[0].Rows[0]["PL_DESIGNATION_OLD"].ToString()))
                    schema.DesignationOld = _ds.Tables[0].Rows[0]["PL_DESIGNATION_OLD"].ToString();
                else
                    schema.DesignationOld = string.Empty;
                #endregion
                #region Assign Pension
                if (!string.IsNullOrEmpty(_ds.Tables[0].Rows[0]["PL_PENSION"].ToString()))
                    schema.Pension = _ds.Tables[0].Rows[0]["PL_PENSION"].ToString();
                else
                    schema.Pension = string.Empty;
                #endregion
                #region Assign SectionDivision
                if (!string.IsNullOrEmpty(_ds.Tables[0].Rows[0]["PL_DIVISION"].ToString()))
                    schema.SectionDivision = _ds.Tables[0].Rows[0]["PL_DIVISION"].ToString();
                else
                    schema.SectionDivision = string.Empty;
                #endregion
                #region Assign Company
                if (!string.IsNullOrEmpty(_ds.Tables[0].Rows[0]["PL_COMPANY"].ToString()))
                    schema.Company = _ds.Tables[0].Rows[0]["PL_COMPANY"].ToString();
                else
                    schema.Company = string.Empty;
                #endregion
                #region Assign SalaryGroup
                if (!string.IsNullOrEmpty(_ds.Tables[0].Rows[0]["PL_PAYGROUP"].ToString()))
                    schema.SalaryGroup = _ds.Tables[0].Rows[0]["PL_PAYGROUP"].ToString();
                else
                    schema.SalaryGroup = string.Empty;
                #endregion
                #region Assign Medical Fund
                if (!string.IsNullOrEmpty(_ds.Tables[0].Rows[0]["PL_MEDFUND"].ToString()))
                    schema.MedFund = _ds.Tables[0].Rows[0]["PL_MEDFUND"].ToString();
                else
                    schema.MedFund = string.Empty;
                #endregion
                #region Assign  Step
                // The step is converted to an int only when present; an empty cell becomes 0.
                if (!string.IsNullOrEmpty(_ds.Tables[0].Rows[0]["PL_STEP"].ToString()))
                    schema.Step = Convert.ToInt32(_ds.Tables[0].Rows[0]["PL_STEP"]);
                else
                    schema.Step = 0;
                #endregion
                #region Assign DesignationDate
                // When the cell is DBNull, DesignationDate keeps whatever default
                // EmployeePlacementSchema gives it.
                if (_ds.Tables[0].Rows[0]["PL_DATEDESIGNATION"] != DBNull.Value)
                    schema.DesignationDate = Convert.ToDateTime(_ds.Tables[0].Rows[0]["PL_DATEDESIGNATION"]);
                #endregion
                #region Assign SbfFund
                if (!string.IsNullOrEmpty(_ds.Tables[0].Rows[0]["PL_SBFFUND"].ToString()))
                    schema.SbfFund = _ds.Tables[0].Rows[0]["PL_SBFFUND"].ToString();
                else
                    schema.SbfFund = string.Empty;
                #endregion
                #region Assign SpfProfit
                if (!string.IsNullOrEmpty(_ds.Tables[0].Rows[0]["PL_SPFPROFIT"].ToString()))
                    schema.SpfProfit = _ds.Tables[0].Rows[0]["PL_SPFPROFIT"].ToString();
                else
                    schema.SpfProfit = string.Empty;
                #endregion
                #region Assign GratuityGroup
                if (!string.IsNullOrEmpty(_ds.Tables[0].Rows[0]["PL_GRATUITY_GROUP"].ToString()))
                    schema.GratuityGroup = _ds.Tables[0].Rows[0]["PL_GRATUITY_GROUP"].ToString();
                else
                    schema.GratuityGroup = string.Empty;
                #endregion
                // These three values are the only ones that differ from the copied row, apart from
                // Period, which was set to the active period above.
                schema.JobDescrptionID = _jdId;
                schema.JobDescrptionFunctional = _funcEmpId;
                schema.JobDescrptionAdministrative = _adminEmpId;
                env.SetMaster(schema);
                rowBinded = obj.InsertPlacement(env);
            }
            return rowBinded;
        }
        /// <summary>
        /// Changes only the JD and the two reporting IDs on the employee's placement for _periodId
        /// and leaves the other placement fields untouched. Returns the business layer's result.
        /// </summary>
        private int UpdateReportingAndJD(string _empId, int _periodId, string _jdId, string _funcEmpId, string _adminEmpId)
        {
            int rowBinded = 0;
            IBLEmployee obj = SetupBLFactory.GetEmployee();
            EmployeePlacementSchema schema = new EmployeePlacementSchema();
            IEnvelope env = new Envelope();
            schema.ID = _empId;
            schema.Period = _periodId;
            schema.JobDescrptionID = _jdId;
            schema.JobDescrptionAdministrative = _adminEmpId;
            schema.JobDescrptionFunctional = _funcEmpId;
            env.SetMaster(schema);
            rowBinded = obj.UpdateRePortingAndJD(env);
            return rowBinded;
        }
        /// <summary>
        /// Returns the period number that InsertUpdateJDAndReporting compares with the active
        /// period.
        /// </summary>
        private int SelectEmployeeMaxPeriod(string _empID)
        {
            int maxPeriodDataExist = 0;
            IBLEmployee obj = SetupBLFactory.GetEmployee();
            maxPeriodDataExist = obj.GetNextEmployeeMaxPlacementPeriod(_empID);
            return maxPeriodDataExist;
        }
        /// <summary>
        /// The period is passed as a string, and the envelope's master is cast to DataSet.
        /// Insertplacement reads its first table.
        /// </summary>
        private DataSet SelectEmployeePeriviousPeriodData(string _empID, int _periodId)
        {
            IBLEmployee obj = SetupBLFactory.GetEmployee();
            return (DataSet)obj.GetByEmpPLacementByIdAndPeriod(_empID, _periodId.ToString()).GetMaster();
        }
        /// <summary>
        /// Collects the checked rows' EMP_ID values into a quoted, comma-separated list and hands
        /// it to the scheduled evaluations page. Example: rows 101 and 205 checked gives
        /// "'101','205',", and the trailing comma is then removed.
        /// </summary>
        protected void btnUpdate_Click(object sender, EventArgs e)
        {

            try
            {
                StringBuilder sb = new StringBuilder();
                int count = 0;
                foreach (GridDataItem gdi in gvJobPosition.Items)
                {
                    CheckBox chkStatusUpdate = gdi.FindControl("chkStatusUpdate") as CheckBox;
                    if (chkStatusUpdate.Checked)
                    {
                        count++;
                        // The ID is read from the grid's data keys by ItemIndex, not from a cell.
                        // EMP_ID must therefore be one of the master table's data key names.
                        String _empId = ((Hashtable)gdi.OwnerTableView.DataKeyValues[gdi.ItemIndex])["EMP_ID"].ToString();
                        sb.Append("'" + _empId + "',");

                    }
                }
                if (sb.ToString().EndsWith(","))
                {
                    sb = sb.Remove(sb.Length - 1, 1);
                }
                // If no row is checked the list is empty, so nothing is stored and no redirect
                // happens.
                if (sb.Length > 0)
                {
                    // The target page reads the list from Session["empId"]. The URL carries the
                    // current M and S menu values and the user's token from the session "User"
                    // dictionary.
                    Session["empId"] = sb.ToString();
                    String _sys = ((Dictionary<string, string>)HttpContext.Current.Session["User"])["Token"];
                    Response.Redirect("../pem/ScheduledEvaluations.aspx?ClickTag=1&M=" + Request.QueryString["M"] + "&S=" + Request.QueryString["S"] + "&sys=" + _sys);
                }
            }
            catch (Exception oErr)
            {
                Utilities.SetMessage(lblMessage, oErr.Message, MessageType.Error);
                imgsuccess.Visible = false;
                imgerror.Visible = true;
            }
        }
        /// <summary>
        /// Rebuilds the administrative and functional reporting-to combos for the chosen job
        /// position. The HierarchyLevel setting picks the lookup: "1" uses the ...Emp methods and
        /// "0" uses the ...Employee methods. With any other value, or with the placeholder
        /// position, both combos are left empty.
        /// </summary>
        protected void ddll_Jobpostion_ClientSelectedIndexChanging(object sender, EventArgs e)
        {
            String administrativeHierarchy = string.Empty;
            administrativeHierarchy = WebConfigurationManager.AppSettings["HierarchyLevel"].ToString();
            // Clearing first keeps options from a previously chosen position from remaining.
            ddl_AdminTo.Items.Clear();
            ddl_ReportTo.Items.Clear();
            Utilities.SetMessage(lblMessage, "", MessageType.Success);
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            IEnvelope env = new Envelope();
            env.SetMaster(ddll_Jobpostion.SelectedValue);
            IBLJobDescription objBLJob = ProfileBLFactory.GetJobDescription();
            IBLEmployee objBlEmp = SetupBLFactory.GetEmployee();

            if (ddll_Jobpostion.SelectedIndex > 0)
            {
                env.SetMaster(ddll_Jobpostion.SelectedValue);
                #region  Admin To
                // When the query returns rows, a "Please Select" item with value "0" is put first.
                // When it returns none, a blank item with value "0" is added. Either way
                // Btn_ApplyJD_Click saves that side as null. If the DataSet is null, the combo
                // stays empty.
                if (administrativeHierarchy.ToString() == "1")// First level
                {
                    DataSet _dsAdminTo = (DataSet)objBlEmp.GetAdministrativeToEmp(env).GetMaster();
                    if (_dsAdminTo != null)
                    {
                        if (_dsAdminTo.Tables[0].Rows.Count > 0)
                        {
                            ddl_AdminTo.DataSource = _dsAdminTo.Tables[0];
                            ddl_AdminTo.DataTextField = "EmpFullName";
                            ddl_AdminTo.DataValueField = "EMP_ID";
                            ddl_AdminTo.DataBind();
                            ddl_AdminTo.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("Please Select", "0"));
                            ddl_AdminTo.SelectedIndex = 0;
                        }
                        else
                        {
                            ddl_AdminTo.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("", "0"));
                            ddl_AdminTo.SelectedIndex = 0;
                        }
                    }
                }
                else if (administrativeHierarchy.ToString() == "0")
                {
                    DataSet _dsAdminTo = (DataSet)objBlEmp.GetAdministrativeToEmployee(env).GetMaster();
                    if (_dsAdminTo != null)
                    {
                        if (_dsAdminTo.Tables[0].Rows.Count > 0)
                        {

                            ddl_AdminTo.DataSource = _dsAdminTo.Tables[0];
                            ddl_AdminTo.DataTextField = "EmpFullName";
                            ddl_AdminTo.DataValueField = "EMP_ID";
                            ddl_AdminTo.DataBind();
                            ddl_AdminTo.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("Please Select", "0"));
                            ddl_AdminTo.SelectedIndex = 0;
                        }
                        else
                        {
                            ddl_AdminTo.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("", "0"));
                            ddl_AdminTo.SelectedIndex = 0;
                        }
                    }
                }
                #endregion
                #region Report To
                // Same shape for the functional side, which ddl_ReportTo holds.
                env.SetMaster(ddll_Jobpostion.SelectedValue);
                if (administrativeHierarchy.ToString() == "1")
                {
                    DataSet _dsReportTo = (DataSet)objBlEmp.GetFunctionalToEmp(env).GetMaster();
                    if (_dsReportTo != null)
                    {
                        if (_dsReportTo.Tables[0].Rows.Count > 0)
                        {
                            ddl_ReportTo.DataSource = _dsReportTo.Tables[0];
                            ddl_ReportTo.DataTextField = "EmpFullName";
                            ddl_ReportTo.DataValueField = "EMP_ID";
                            ddl_ReportTo.DataBind();
                            ddl_ReportTo.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("Please Select", "0"));
                            ddl_ReportTo.SelectedIndex = 0;
                        }
                        else
                        {
                            ddl_ReportTo.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("", "0"));
                            ddl_ReportTo.SelectedIndex = 0;
                        }
                    }

                }
                else if (administrativeHierarchy.ToString() == "0")
                {
                    DataSet _dsReportTo = (DataSet)objBlEmp.GetFunctionalToEmployee(env).GetMaster();
                    if (_dsReportTo != null)
                    {
                        if (_dsReportTo.Tables[0].Rows.Count > 0)
                        {

                            ddl_ReportTo.DataSource = _dsReportTo.Tables[0];
                            ddl_ReportTo.DataTextField = "EmpFullName";
                            ddl_ReportTo.DataValueField = "EMP_ID";
                            ddl_ReportTo.DataBind();
                            ddl_ReportTo.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("Please Select", "0"));
                            ddl_ReportTo.SelectedIndex = 0;
                        }
                        else
                        {
                            ddl_ReportTo.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("", "0"));
                            ddl_ReportTo.SelectedIndex = 0;
                        }
                    }
                }
                #endregion
            }
        }

        /// <summary>
        /// Nothing is bound on the grid's initial load, so the grid stays empty until a search is
        /// run. Later rebinds, such as paging or sorting, re-run the search and store the current
        /// page size for SetScreenSettings to read back.
        /// </summary>
        protected void gvJobPosition_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            if (e.RebindReason == GridRebindReason.InitialLoad) return;
            SearchBtn();
            ControlFieldListingGrid();
            UXUtilities.InsertScreenSettings(CommonMethods.UserContext.UserID, HScreenName.Value, gvJobPosition.PageSize);
        }

        /// <summary>
        /// Sets the master page title and shows the content column. Menus are shown with the fixed
        /// values 5 and 4 and the S query value. A missing or non-numeric S throws, and Page_Load's
        /// catch handles it.
        /// </summary>
        private void OnLoad()
        {
            var _cnt11 = (HtmlGenericControl)(Master).FindControl("contenttitle");
            _cnt11.InnerText = "Assign JD";
            var self_Email = (HtmlGenericControl)(Master).FindControl("contentcolumn");
            self_Email.Visible = true;
            UXUtilities.ShowMenus(Master, 5, Int32.Parse(Request.QueryString["S"].ToString()), 4);
            UXUtilities.ShowGroups(Master, 5);
        }
        private void PopulateForm()
        {
            IBLOperations objOperations = SetupBLFactory.GetQualification();
            IEnvelope env = new Envelope();
            IBLEmployee objEmployee = SetupBLFactory.GetEmployee();
            DataSet ds = (DataSet)objEmployee.GetReportingType(env).GetMaster();
            // Adds an expression column combining RT_ID and RT_TITLE. Example for orders 1 and 2:
            // RT_ID "7" and RT_TITLE "Direct" give "(7) Direct". For orders 3 and 4 they give
            // "Direct (7)".
            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                ds.Tables[0].Columns.Add("Desc", typeof(string), "'('+ RT_ID + ')'+ ' ' + RT_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                ds.Tables[0].Columns.Add("Desc", typeof(string), "RT_TITLE + ' ' + '('+ RT_ID +')'");
            DataView dvReportingType = new DataView();
            dvReportingType.Table = ds.Tables[0];
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                dvReportingType.Sort = "RT_ID";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                dvReportingType.Sort = "RT_TITLE";
            ddlreportingtype.DataSource = dvReportingType;
            ddlreportingtype.DataSource = ds.Tables[0];
            // The reporting-type combo shows plain RT_TITLE and its value is RT_ID, which
            // Btn_ApplyJD_Click compares with each row's RT_ID.
            ddlreportingtype.DataTextField = "RT_TITLE";
            ddlreportingtype.DataValueField = "RT_ID";
            ddlreportingtype.DataBind();
            // This placeholder's value is "-1", while the filter combos use "0". Btn_ApplyJD_Click
            // tests the index, so the value itself is never checked.
            ddlreportingtype.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("Please Select", "-1"));
            #region "Binding Employee"

            // objLocation is reused for each lookup's business object. Every list below loads only
            // active records through GetAll(RecordStatus.Active).
            IBLOperations objLocation = SetupBLFactory.GetDepartment();
            IEnvelope envDept = new Envelope();
            DataSet dsDept = (DataSet)objLocation.GetAll(RecordStatus.Active).GetMaster();

            // Same Desc and sort pattern, built from DPT_CODE and DPT_TITLE. The DPT_ID value
            // feeds the Dept.DPT_ID filter in SearchCriteria.
            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                dsDept.Tables[0].Columns.Add("Desc", typeof(string), "'('+ DPT_CODE + ')'+ ' ' + DPT_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                dsDept.Tables[0].Columns.Add("Desc", typeof(string), "DPT_TITLE + ' ' + '('+ DPT_CODE +')'");
            DataView dvDept = new DataView();
            dvDept.Table = dsDept.Tables[0];
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                dvDept.Sort = "DPT_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                dvDept.Sort = "DPT_TITLE";
            ddl_EmployeeDept.DataSource = dvDept;
            ddl_EmployeeDept.DataValueField = "DPT_ID";
            ddl_EmployeeDept.DataTextField = "Desc";
            ddl_EmployeeDept.DataBind();
            ddl_EmployeeDept.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("Please Select", "0"));
            #endregion

            #region "Binding Designation"

            objLocation = SetupBLFactory.GetDesignation();
            envDept = new Envelope();
            DataSet dsDesignation = (DataSet)objLocation.GetAll(RecordStatus.Active).GetMaster();
            // Designation list; DSG_ID feeds the Desig.DSG_ID filter.
            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                dsDesignation.Tables[0].Columns.Add("Desc", typeof(string), "'('+DSG_CODE+')' + ' ' + DSG_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                dsDesignation.Tables[0].Columns.Add("Desc", typeof(string), "DSG_TITLE + ' ' + '('+DSG_CODE+')'");
            DataView dvDept1 = new DataView();
            dvDept1.Table = dsDesignation.Tables[0];
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                dvDept1.Sort = "DSG_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                dvDept1.Sort = "DSG_TITLE";
            ddl_Designation.DataSource = dvDept1;
            ddl_Designation.DataTextField = "Desc";
            ddl_Designation.DataValueField = "DSG_ID";
            ddl_Designation.DataBind();
            ddl_Designation.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("Please Select", "0"));
            #endregion

            #region "Binding Shifts"
            objLocation = SetupBLFactory.GetShift();
            envDept = new Envelope();
            DataSet dsShift = (DataSet)objLocation.GetAll(RecordStatus.Active).GetMaster();
            // Shift list; SHT_ID feeds the Shift.SHT_ID filter.
            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                dsShift.Tables[0].Columns.Add("Desc", typeof(string), "'('+SHT_CODE +')' + ' ' + SHT_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                dsShift.Tables[0].Columns.Add("Desc", typeof(string), "SHT_TITLE + ' ' + '('+SHT_CODE+')'");
            DataView dvDept2 = new DataView();
            dvDept2.Table = dsShift.Tables[0];
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                dvDept2.Sort = "SHT_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                dvDept2.Sort = "SHT_TITLE";
            ddl_Shift.DataSource = dvDept2;
            ddl_Shift.DataTextField = "Desc";
            ddl_Shift.DataValueField = "SHT_ID";
            ddl_Shift.DataBind();
            ddl_Shift.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("Please Select", "0"));

            #endregion

            #region "Binding Grade"
            objLocation = SetupBLFactory.GetEmployeeGrade();
            DataSet dsGrade = (DataSet)objLocation.GetAll(RecordStatus.Active).GetMaster();
            // Grade list; EMPG_ID feeds the Grade.EMPG_ID filter.
            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                dsGrade.Tables[0].Columns.Add("Desc", typeof(string), "'(' + EMPG_CODE +')'+ ' ' + EMPG_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                dsGrade.Tables[0].Columns.Add("Desc", typeof(string), "EMPG_TITLE + ' ' + '('+ EMPG_CODE +')'");
            DataView dvDept3 = new DataView();
            dvDept3.Table = dsGrade.Tables[0];
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                dvDept3.Sort = "EMPG_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                dvDept3.Sort = "EMPG_TITLE";
            ddl_Grade.DataSource = dvDept3;
            ddl_Grade.DataTextField = "Desc";
            ddl_Grade.DataValueField = "EMPG_ID";
            ddl_Grade.DataBind();
            ddl_Grade.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("Please Select", "0"));
            #endregion

            #region "Binding Salary Group"
            objLocation = SetupBLFactory.GetSalaryGroup();
            envDept = new Envelope();
            DataSet dsSG = (DataSet)objLocation.GetAll(RecordStatus.Active).GetMaster();
            // Salary group list; SLG_ID feeds the slGrp.SLG_ID filter.
            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                dsSG.Tables[0].Columns.Add("Desc", typeof(string), "'('+SLG_CODE+')' + ' ' + SLG_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                dsSG.Tables[0].Columns.Add("Desc", typeof(string), "SLG_TITLE + ' ' + '('+SLG_CODE+')'");
            DataView dvSG = new DataView();
            dvSG.Table = dsSG.Tables[0];
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                dvSG.Sort = "SLG_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                dvSG.Sort = "SLG_TITLE";
            ddl_SalaryGroup.DataSource = dvSG;
            ddl_SalaryGroup.DataTextField = "Desc";
            ddl_SalaryGroup.DataValueField = "SLG_ID";
            ddl_SalaryGroup.DataBind();
            ddl_SalaryGroup.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("Please Select", "0"));
            #endregion
            #region "Binding Location"
            objLocation = SetupBLFactory.GetLocation();
            envDept = new Envelope();
            DataSet dsLocation = (DataSet)objLocation.GetAll(RecordStatus.Active).GetMaster();
            // Location list; LOC_ID is compared with EmpPlace.PL_LOCATION in SearchCriteria.
            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                dsLocation.Tables[0].Columns.Add("Desc", typeof(string), "'('+LOC_CODE +')'+ ' ' + LOC_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                dsLocation.Tables[0].Columns.Add("Desc", typeof(string), "LOC_TITLE + ' ' +'('+ LOC_CODE+')'");
            DataView dvDept4 = new DataView();
            dvDept4.Table = dsLocation.Tables[0];
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                dvDept4.Sort = "LOC_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                dvDept4.Sort = "LOC_TITLE";
            ddl_Location.DataSource = dvDept4;
            ddl_Location.DataTextField = "Desc";
            ddl_Location.DataValueField = "LOC_ID";
            ddl_Location.DataBind();
            ddl_Location.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("Please Select", "0"));
            #endregion
            #region "Binding Section"
            objLocation = SetupBLFactory.GetSection();
            envDept = new Envelope();
            DataSet dsSection = (DataSet)objLocation.GetAll(RecordStatus.Active).GetMaster();
            // Section list; SEC_ID feeds the Sec.SEC_ID filter.
            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                dsSection.Tables[0].Columns.Add("Desc", typeof(string), " '('+ SEC_CODE + ')' +' ' + SEC_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                dsSection.Tables[0].Columns.Add("Desc", typeof(string), "SEC_TITLE + ' ' + '(' + SEC_CODE+')'");
            DataView dvDept5 = new DataView();
            dvDept5.Table = dsSection.Tables[0];
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                dvDept5.Sort = "SEC_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                dvDept5.Sort = "SEC_TITLE";
            ddl_Section.DataSource = dvDept5;
            ddl_Section.DataValueField = "SEC_ID";
            ddl_Section.DataTextField = "Desc";
            ddl_Section.DataBind();
            ddl_Section.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("Please Select", "0"));
            #endregion



            //Job position
            IBLJobDescription objBLJob = ProfileBLFactory.GetJobDescription();
            DataSet dsListJob = (DataSet)objBLJob.GetAllJDWithDepartments(RecordStatus.Active).GetMaster();

            // Each position shows its department so that equal titles in different departments can
            // be told apart. Example: JD_TITLE "Analyst" in DPT_TITLE "Finance" gives "Analyst
            // (Finance)".
            dsListJob.Tables[0].Columns.Add("JobPosition");
            foreach (DataRow drw in dsListJob.Tables[0].Rows)
            {
                drw["JobPosition"] = drw["JD_TITLE"] + " (" + drw["DPT_TITLE"] + ")";
            }
            ddll_Jobpostion.DataSource = dsListJob.Tables[0];
            ddll_Jobpostion.DataTextField = "JobPosition";
            ddll_Jobpostion.DataValueField = "JD_ID";
            ddll_Jobpostion.DataBind();
            // "-1" marks no position. The selection-changing handler and Btn_ApplyJD_Click both
            // treat index 0 as no choice.
            ddll_Jobpostion.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("Please Select", "-1"));

        }

        /// <summary>
        /// Doubles each single quote so that the value stays inside the quoted SQL literal it is
        /// placed in. Example: O'Neil becomes O''Neil. Null is returned unchanged.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Builds the WHERE clause text that GetEmployeeForJD receives. Each chosen filter adds
        /// "column='value' AND ", and the final clause is always appended, so a trailing AND never
        /// remains. Example: department "12" picked and the checkbox unchecked gives " WHERE
        /// Dept.DPT_ID='12' AND  (EmpPlace.JD_ID IS NOT NULL ...) AND  EmpPlace.PL_PERIOD = ...".
        /// </summary>
        private string SearchCriteria()
        {
            string strSQLInsert = " WHERE ";

            // Index 0 is the "Please Select" item, so a filter applies only when a real item is
            // chosen. The same holds for each combo below.
            if (ddl_EmployeeDept.SelectedIndex > 0)
            {
                strSQLInsert = strSQLInsert + "Dept.DPT_ID='" + EscapeSql(ddl_EmployeeDept.SelectedValue) + "' AND ";
            }

            if (ddl_Designation.SelectedIndex > 0)
            {
                strSQLInsert = strSQLInsert + "Desig.DSG_ID ='" + EscapeSql(ddl_Designation.SelectedValue) + "' AND ";
            }
            if (ddl_Grade.SelectedIndex > 0)
            {
                strSQLInsert = strSQLInsert + "Grade.EMPG_ID ='" + EscapeSql(ddl_Grade.SelectedValue) + "' AND ";
            }
            if (ddl_Location.SelectedIndex > 0)
            {
                strSQLInsert = strSQLInsert + "EmpPlace.PL_LOCATION ='" + EscapeSql(ddl_Location.SelectedValue) + "' AND ";
            }
            if (ddl_SalaryGroup.SelectedIndex > 0)
            {
                strSQLInsert = strSQLInsert + "slGrp.SLG_ID='" + EscapeSql(ddl_SalaryGroup.SelectedValue) + "' AND ";
            }
            if (ddl_Section.SelectedIndex > 0)
            {
                strSQLInsert = strSQLInsert + " Sec.SEC_ID ='" + EscapeSql(ddl_Section.SelectedValue) + "' AND ";
            }
            if (ddl_Shift.SelectedIndex > 0)
            {
                strSQLInsert = strSQLInsert + "Shift.SHT_ID ='" + EscapeSql(ddl_Shift.SelectedValue) + "' AND ";
            }
            if (Employe_Code.Text.Trim() != string.Empty)
            {
                strSQLInsert = strSQLInsert + " Emp.EMP_CODE ='" + EscapeSql(Employe_Code.Text.Trim()) + "' AND ";
            }
            // The checkbox picks between placements with an empty or null JD_ID and placements
            // with a JD_ID set. One of the two conditions is always added.
            if (chk_EmplyeeJD.Checked)
            {
                strSQLInsert = strSQLInsert + " (EmpPlace.JD_ID ='' OR EmpPlace.JD_ID is NULL ) AND ";
            }
            if (!chk_EmplyeeJD.Checked)
            {
                strSQLInsert = strSQLInsert + " (EmpPlace.JD_ID IS NOT NULL OR EmpPlace.JD_ID <> ' ') AND  ";
            }
            // Limits each employee to the placement row with their highest PL_PERIOD. It also
            // keeps only employees whose leave date is null, empty or equal to
            // GlobalVariableClass.DefaultNullDate.
            strSQLInsert = strSQLInsert + " EmpPlace.PL_PERIOD = (Select MAX (Maxperiod.pl_period) From SETUP_EMPLOYEEPLACEMENT Maxperiod Where Maxperiod.EMP_ID\t=\tEmpPlace.EMP_ID) AND (Emp.EMP_DATELEAVE IS NULL OR Emp.EMP_DATELEAVE='' OR Emp.EMP_DATELEAVE = " + GlobalVariableClass.DefaultNullDate + ")";

            return strSQLInsert;
        }
        /// <summary>
        /// Fetches the matching employees and adds three display columns before handing the table
        /// to the grid. It sets DataSource but does not bind; callers bind explicitly, or the grid
        /// binds itself inside NeedDataSource.
        /// </summary>
        private void SearchBtn()
        {
            string _criteria = SearchCriteria();
            IBLEmployee objBLEmp = SetupBLFactory.GetEmployee();
            IEnvelope env = new Envelope();
            env.SetMaster(_criteria.ToString());
            DataSet ds = (DataSet)objBLEmp.GetEmployeeForJD(env).GetMaster();

            if (ds != null)
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    ds.Tables[0].Columns.Add("isAssignJD");
                    ds.Tables[0].Columns.Add("FUNCTIONALTOEMPLOYEE");
                    ds.Tables[0].Columns.Add("ADMINISTRATIVETOEMPLOYEE");
                    // Each row triggers two extra business-layer lookups, one for each reporting
                    // employee's name. isAssignJD starts as false on every row.
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        dr["FUNCTIONALTOEMPLOYEE"] = GetFunctionalToEmployeeName(dr["JBT_ID_FUNC"].ToString());
                        dr["ADMINISTRATIVETOEMPLOYEE"] = GetAdminToEmployeeName(dr["JBT_ID_ADMIN"].ToString());
                        dr["isAssignJD"] = false;
                    }
                }
            }
            gvJobPosition.DataSource = ds.Tables[0];
        }

        /// <summary>
        /// Returns EmpFullName from the first row of the lookup for the given functional ID, or an
        /// empty string when the lookup has no rows.
        /// </summary>
        private string GetFunctionalToEmployeeName(string func)
        {
            string returnVal;
            IEnvelope env = new Envelope();
            env.SetMaster(func);
            IBLEmployee objBLEmp = SetupBLFactory.GetEmployee();
            DataSet ds = (DataSet)objBLEmp.GetFunctionalToEmployeeName(env).GetMaster();
            if (ds.Tables[0].Rows.Count > 0)
            {
                return returnVal = ds.Tables[0].Rows[0]["EmpFullName"].ToString();
            }
            else return returnVal = "";
        }
        /// <summary>
        /// The administrative counterpart of GetFunctionalToEmployeeName, with the same
        /// first-row-or-empty rule.
        /// </summary>
        private string GetAdminToEmployeeName(string admin)
        {
            string returnVal;
            IEnvelope env = new Envelope();
            env.SetMaster(admin);
            IBLEmployee objBLEmp = SetupBLFactory.GetEmployee();
            DataSet ds = (DataSet)objBLEmp.GetAdministrativeToEmployeeName(env).GetMaster();
            if (ds.Tables[0].Rows.Count > 0)
            {
                return returnVal = ds.Tables[0].Rows[0]["EmpFullName"].ToString();
            }
            else
                return returnVal = "";
        }

        /// <summary>
        /// Hhide "1" shows the criteria table and the hide link. Any other value collapses the
        /// table and shows the show link instead.
        /// </summary>
        private void ControlFieldListingGrid()
        {
            if (Hhide.Value == "1")
            {
                tbCri.Style["display"] = "";
                hide.Style["display"] = "";
                show.Style["display"] = "none";
            }
            else
            {
                tbCri.Style["display"] = "none";
                hide.Style["display"] = "none";
                show.Style["display"] = "";
            }
        }
        /// <summary>
        /// A stored size of 0 means no saved setting, so the grid keeps its markup page size.
        /// </summary>
        private void SetScreenSettings(string _screenName, string _userId)
        {
            int i = UXUtilities.SelectScreenSettings(_screenName, _userId);
            if (i != 0)
                gvJobPosition.PageSize = i;
        }
        /// <summary>
        /// Used only when first-load setup fails. Unlike OnLoad, it takes the menu and group
        /// numbers from the M and S query values, and it parses both of them.
        /// </summary>
        private void RefreshUrl()
        {
            UXUtilities.Refresh(new LinkButton[] { btnSearch, btnUpdate });
            UXUtilities.ShowMenus(Master, Int32.Parse(Request.QueryString["M"]), Int32.Parse(Request.QueryString["S"]));
            UXUtilities.ShowGroups(Master, Int32.Parse(Request.QueryString["M"]));
        }
        private void ShowHideFilter()
        {
            // A GriFilter value of "0" collapses the filter row. Any other value, including a
            // missing key, makes the filter menu visible.
            string input = ConfigurationManager.AppSettings["GriFilter"];
            if (input == "0")
            {
                gvJobPosition.MasterTableView.IsFilterItemExpanded = false;

            }
            else
                gvJobPosition.FilterMenu.Visible = true;


        }

        /// <summary>
        /// Replaces the header text of these five columns with the configured captions from _lbl,
        /// so grid headings match the filter labels.
        /// </summary>
        protected void gvJobPosition_ItemDataBound(object sender, GridItemEventArgs e)
        {
            if (e.Item is GridHeaderItem)
            {
                GridHeaderItem item = e.Item as GridHeaderItem;

                item["DSG_TITLE"].Text = _lbl.Designation;
                item["LOC_TITLE"].Text = _lbl.Location;
                item["DPT_TITLE"].Text = _lbl.Department;
                item["SEC_TITLE"].Text = _lbl.Section;
                item["SHT_TITLE"].Text = _lbl.Shift;
            }
        }

    }


}
