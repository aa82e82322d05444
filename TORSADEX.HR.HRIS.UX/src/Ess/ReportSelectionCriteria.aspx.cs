/*
 * Builds the selection form for an employee leave template report and hands the chosen filters to
 * a report viewer window. On the first request Page_Load hides every filter panel, shows them
 * again when the ReportName query value is LeaveTemplateReport, sets the page title and menus, and
 * fills each combo box from setup business objects or direct SQL. Postbacks only clear the message
 * area and reread ReportName. Ticking the active-employee box rebinds the employee and approver
 * lists. Pressing preview copies the selections into Utilities properties when the report name
 * matches, then registers a script that opens ViewReport.aspx with the same report name.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using Telerik.Web.UI;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Net.Mail;

using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;

using Microsoft.Practices.EnterpriseLibrary.Data;

namespace TORSADEX.HR.HRIS.UX.Ess
{
    public class ReportSelectionCriteria : BaseClass
    {
        protected Image imgerror;
        protected Image imgsuccess;
        protected Label lblMessage;
        protected HtmlImage imgsearch;
        protected LinkButton btn_preview;
        protected Panel TemplatesPanel;
        protected Label lbl_Templates;
        protected RadComboBox ddl_Templates;
        protected Panel EmployeeFromPanel;
        protected Label lbl_EmployeeFrom;
        protected RadComboBox ddl_EmployeeFrom;
        protected Panel EmployeeToPanel;
        protected Label lbl_EmployeeTo;
        protected RadComboBox ddl_EmployeeTo;
        protected Panel UCPanel;
        protected Label lbl_UC;
        protected RadComboBox ddl_UC;
        protected Panel DepartmentPanel;
        protected Label lbl_Department;
        protected RadComboBox ddl_Department;
        protected Panel ContractPanel;
        protected Label lbl_Contract;
        protected RadComboBox ddl_Contract;
        protected Panel DesignationPanel;
        protected Label lbl_Designation;
        protected RadComboBox ddl_Designation;
        protected Panel ApproverPanel;
        protected Label lbl_Approver;
        protected RadComboBox ddl_Approver;
        protected Panel LeaveApplicateDateFromPanel;
        protected Label lbl_LeaveApplicateDateFrom;
        protected RadDatePicker Leave_ApplicateDateFrom;
        protected Panel LeaveApplicateDateToPanel;
        protected Label lbl_LeaveApplicateDateTo;
        protected RadDatePicker Leave_ApplicateDateTo;
        protected Panel LeaveDateFromPanel;
        protected Label lbl_LeaveDateFrom;
        protected RadDatePicker Leave_DateFrom;
        protected Panel LeaveDateToPanel;
        protected Label lbl_LeaveDateTo;
        protected RadDatePicker Leave_DateTo;
        protected Panel LeaveReasonPanel;
        protected Label lbl_LeaveReason;
        protected RadComboBox ddl_LeaveReason;
        protected Panel ActiveCheck;
        protected Label lbl_ActiveEmployee;
        protected CheckBox ActiveEmployee;
        protected Panel LastStageCheck;
        protected Label lbl_LastStage;
        protected CheckBox LastStage;

        /// <summary>
        /// Report key taken from the ReportName query value; SetCriteria, SetParameters and the
        /// preview script all compare or pass it.
        /// </summary>
        private string ReportName;
        /// <summary>
        /// Read once per page instance from app settings; values "1" to "4" choose both the Desc
        /// text layout and the sort column in the setup list loaders.
        /// </summary>
        private string _ddlSortOrder = ConfigurationManager.AppSettings["DropDownSortingOrder"];

        #region Event Hanlders

        protected void Page_Load(object sender, EventArgs e)
        {
            // Label relabelling from configuration only needs doing when the form is first built.
            if (!IsPostBack)
            {
                CheckAndUpdateLabel();
            }

            // Cleared on every request, so an error shown by an earlier preview disappears on the
            // next postback.
            lblMessage.Text = "";
            lblMessage.Visible = false;
            imgerror.Visible = false;
            imgsuccess.Visible = false;
            // A new page instance serves each request, so the field must be set here on postbacks
            // too; btn_preview_Click runs after Page_Load and relies on it. The query string must
            // carry ReportName.
            ReportName = Request.QueryString["ReportName"].ToString();
            if (this.Page.IsPostBack)
            {
                // Nothing is rebound on postback; the lists change after the first request only
                // through handlers such as ActiveEmployee_CheckedChanged.
                return;
            }
            else
            {
                // Order matters: every panel is hidden first, SetCriteria then shows the ones this
                // report uses, and OnLoad sets the title and menus last.
                SetDefaultData();
                SetCriteria();
                this.OnLoad();

                if (!this.Page.IsPostBack)
                {
                    // The employee and approver loaders read ActiveEmployee.Checked, so their
                    // first filter follows the checkbox state the page starts with.
                    GetEmployeeGrade();
                    GetDepartments();
                    GetEmployeeType();
                    GetDesignation();
                    GetLeaveReason();
                    SelectToEmployee();
                    SelectFromEmployee();
                    GetApprover();
                    GetTemplates();
                    
                }
            }
        }

        protected void ActiveEmployee_CheckedChanged(object sender, EventArgs e)
        {
            // Rebinds both employee range lists and the approver list so they match the new
            // active-only choice; each loader adds or drops the EMP_DATELEAVE IS NULL filter from
            // the checkbox.
            SelectFromEmployee();
            SelectToEmployee();
            GetApprover();
        }
        private void CheckAndUpdateLabel()
        {
            // When this app setting exists and equals "1", the grade and department captions are
            // overwritten; a missing key or any other value leaves the markup captions.
            string LeaveTemplateReportFlag = "LeaveTemplateReportOther";
            if (ConfigurationManager.AppSettings.AllKeys.Contains(LeaveTemplateReportFlag))
            {
                string  _LeaveTemplateReportFlag = ConfigurationManager.AppSettings[LeaveTemplateReportFlag];
                if (_LeaveTemplateReportFlag == "1")
                {
                    lbl_UC.Text = "Employee Grade";
                    lbl_Department.Text = "Department";
                }
            }
        }
        #endregion

        #region Methods

        private void OnLoad()
        {
            // for showing appropriate selection on menu
            HtmlGenericControl speciaLabel = (HtmlGenericControl)Master.FindControl("contenttitle");
            // SetCriteria also sets this title earlier in Page_Load, but OnLoad runs after it, so
            // this text is the one shown.
            speciaLabel.InnerText = "Leave Template Report";

            HtmlGenericControl columnVisible = (HtmlGenericControl)Master.FindControl("contentcolumn");
            columnVisible.Visible = true;
            // The S query value must be a whole number; int.Parse throws on a missing or
            // non-numeric value.
            UXUtilities.ShowMenus(Master, Global.Module.ESS, int.Parse(this.Request.QueryString["S"].ToString()), 23); // ESS menu (M=7), its link 23 is this report
            UXUtilities.ShowGroups(Master, Global.Module.ESS);
        }

        private void SetDefaultData()
        {
            //Employee Leave Filter
            TemplatesPanel.Visible = false;
            // Baseline state: all fifteen filter panels hidden, so a report name SetCriteria does
            // not recognise shows no filters.
            EmployeeFromPanel.Visible = false;
            EmployeeToPanel.Visible = false;
            UCPanel.Visible = false;
            DepartmentPanel.Visible = false;
            ContractPanel.Visible = false;
            DesignationPanel.Visible = false;
            ApproverPanel.Visible = false;
            LeaveApplicateDateFromPanel.Visible = false;
            LeaveApplicateDateToPanel.Visible = false;
            LeaveDateFromPanel.Visible = false;
            LeaveDateToPanel.Visible = false;
            LeaveReasonPanel.Visible = false;
            ActiveCheck.Visible = false;
            LastStageCheck.Visible = false;
        }

        private void SetCriteria()
        {
            // The comparison below ignores case, so "leavetemplatereport" also matches; any other
            // name leaves every panel hidden.
            HtmlGenericControl speciaLabel = (HtmlGenericControl)Master.FindControl("contenttitle");
            //Employee Leave Template
            if (ReportName.ToLower() == "LeaveTemplateReport".ToLower())
            {
                speciaLabel.InnerText = "Leave Template Report";

                TemplatesPanel.Visible = true;
                EmployeeFromPanel.Visible = true;
                EmployeeToPanel.Visible = true;
                UCPanel.Visible = true;
                DepartmentPanel.Visible = true;
                ContractPanel.Visible = true;
                DesignationPanel.Visible = true;
                ApproverPanel.Visible = true;
                LeaveApplicateDateFromPanel.Visible = true;
                LeaveApplicateDateToPanel.Visible = true;
                LeaveDateFromPanel.Visible = true;
                LeaveDateToPanel.Visible = true;
                LeaveReasonPanel.Visible = true;
                ActiveCheck.Visible = true;
                LastStageCheck.Visible = true;
             }
        }

        private void SetParameters()
        {
            // Only the leave template report pushes values; for other report names Utilities keeps
            // whatever it already held.
            if (ReportName.ToLower() == "LeaveTemplateReport".ToLower())
            {
                Utilities.CompanyId = "0";
                Utilities.LeaveTemplates = ddl_Templates.SelectedValue.ToString();
                Utilities.EmployeeFrom = ddl_EmployeeFrom.SelectedValue.ToString();
                Utilities.EmployeeTo = ddl_EmployeeTo.SelectedValue.ToString();
                // Grade, designation and leave reason pass their display text, not their ids; with
                // the ALL entry selected, grade passes "ALL" rather than "0".
                Utilities.UC = ddl_UC.SelectedItem.Text.ToString();
                // The department combo feeds two values: its display text goes to Town and its id
                // goes to Department below.
                Utilities.Town = ddl_Department.SelectedItem.Text.ToString();
                Utilities.ContractType = ddl_Contract.SelectedValue.ToString();
                Utilities.Designation = ddl_Designation.SelectedItem.Text.ToString();
                Utilities.Department = ddl_Department.SelectedValue.ToString();
                Utilities.Approver = ddl_Approver.SelectedValue.ToString();
                // SelectedDate is nullable, and Convert.ToDateTime on a null object gives
                // DateTime.MinValue, so an empty picker sends the minimum date.
                Utilities.LeaveApplicateDateFrom = Convert.ToDateTime(Leave_ApplicateDateFrom.SelectedDate);
                Utilities.LeaveApplicateDateto = Convert.ToDateTime(Leave_ApplicateDateTo.SelectedDate);
                Utilities.LeaveDateFrom = Convert.ToDateTime(Leave_DateFrom.SelectedDate);
                Utilities.LeaveDateto = Convert.ToDateTime(Leave_DateTo.SelectedDate);
                Utilities.LeaveReason = ddl_LeaveReason.SelectedItem.Text.ToString();
                // Both checkbox states travel as the strings "1" and "0".
                if (ActiveEmployee.Checked)
                {
                    Utilities.ActiveEmployees = "1";
                }
                else
                {
                    Utilities.ActiveEmployees = "0";
                }
                if (LastStage.Checked)
                {
                    Utilities.LastStage = "1";
                }
                else
                {
                    Utilities.LastStage = "0";
                }

            }
        }

        private void GetEmployeeGrade()
        {
            // Fills ddl_UC with employee grades: adds a computed Desc column, sorts through a
            // DataView, binds id as value, then puts an ALL entry on top.
            IBLOperations blSetupEmployee = SetupBLFactory.GetEmployeeGrade();
            IEnvelope envEmployeeGrade = new Envelope();

            DataSet ds = blSetupEmployee.GetAll(RecordStatus.All).GetMaster() as DataSet;
            // Computed column example with code G01 and title Senior: orders "1" and "2" give
            // "(G01) Senior", orders "3" and "4" give "Senior (G01)".
            if(_ddlSortOrder == "1" || _ddlSortOrder == "2")
            ds.Tables[0].Columns.Add("Desc", typeof(string), "'('+ EMPG_CODE + ')'+ ' ' + EMPG_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                ds.Tables[0].Columns.Add("Desc", typeof(string), "EMPG_TITLE + ' ' + '('+ EMPG_CODE +')'");
            DataView dvData = new DataView();
            dvData.Table = ds.Tables[0];

            // Sort pairs with the layout above: "1" shows code first and sorts by code, "2" shows
            // code first but sorts by title, "3" shows title first and sorts by title, "4" shows
            // title first and sorts by code.
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                dvData.Sort = "EMPG_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                dvData.Sort = "EMPG_TITLE";
            ddl_UC.DataSource = dvData;
            ddl_UC.DataTextField = "Desc";
            ddl_UC.DataValueField = "EMPG_ID";
            ddl_UC.DataBind();

            // ALL, with value "0", goes in only when rows exist, so an empty grade table leaves
            // the list empty with nothing selected.
            if (ds.Tables[0].Rows.Count > 0)
            {
                RadComboBoxItem rcbNew = new RadComboBoxItem();
                rcbNew.Text = "ALL";
                rcbNew.Value = "0";
                ddl_UC.Items.Insert(0, rcbNew);
                ddl_UC.SelectedValue = "0";
            }
        }

        private void GetDepartments()
        {
            // Same pattern as GetEmployeeGrade for departments, using the DPT_ columns and binding
            // ddl_Department.
            IBLOperations blSetupEmployee = SetupBLFactory.GetDepartment();
            IEnvelope envDepartment = new Envelope();

            DataSet ds = blSetupEmployee.GetAll(RecordStatus.All).GetMaster() as DataSet;
            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                ds.Tables[0].Columns.Add("Desc", typeof(string), "'('+ DPT_CODE + ')'+ ' ' + DPT_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                ds.Tables[0].Columns.Add("Desc", typeof(string), "DPT_TITLE + ' ' + '('+ DPT_CODE +')'");
            DataView dvData = new DataView();
            dvData.Table = ds.Tables[0];

            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                dvData.Sort = "DPT_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                dvData.Sort = "DPT_TITLE";
            ddl_Department.DataSource = dvData;
            ddl_Department.DataTextField = "Desc";
            ddl_Department.DataValueField = "DPT_ID";
            ddl_Department.DataBind();

            if (ds.Tables[0].Rows.Count > 0)
            {
                RadComboBoxItem rcbNew = new RadComboBoxItem();
                rcbNew.Text = "ALL";
                rcbNew.Value = "0";
                ddl_Department.Items.Insert(0, rcbNew);
                ddl_Department.SelectedValue = "0";
            }

        }

        private void GetEmployeeType()
        {
            // Same pattern for employee types, using the EMT_ columns and binding ddl_Contract.
            IBLOperations blSetupEmployee = SetupBLFactory.GetEmployeeType();
            IEnvelope envEmployeeType = new Envelope();

            DataSet ds = blSetupEmployee.GetAll(RecordStatus.All).GetMaster() as DataSet;
            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                ds.Tables[0].Columns.Add("Desc", typeof(string), "'('+ EMT_CODE + ')'+ ' ' + EMT_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                ds.Tables[0].Columns.Add("Desc", typeof(string), "EMT_TITLE + ' ' + '('+ EMT_CODE +')'");
            DataView dvData = new DataView();
            dvData.Table = ds.Tables[0];

            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                dvData.Sort = "EMT_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                dvData.Sort = "EMT_TITLE";
            ddl_Contract.DataSource = dvData;
            ddl_Contract.DataTextField = "Desc";
            ddl_Contract.DataValueField = "EMT_ID";
            ddl_Contract.DataBind();

            if (ds.Tables[0].Rows.Count > 0)
            {
                RadComboBoxItem rcbNew = new RadComboBoxItem();
                // An ALL entry with value "0" is put at index 0 only when employee types exist.
                rcbNew.Text = "ALL";
                rcbNew.Value = "0";
                ddl_Contract.Items.Insert(0, rcbNew);
                ddl_Contract.SelectedValue = "-8F4-A798E8B1B8E";

            }

        }

        private void GetDesignation()
        {
            // Same pattern for designations, using the DSG_ columns and binding ddl_Designation.
            IBLOperations blSetupEmployee = SetupBLFactory.GetDesignation();
            IEnvelope envDesignation = new Envelope();

            DataSet ds = blSetupEmployee.GetAll(RecordStatus.All).GetMaster() as DataSet;
            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                ds.Tables[0].Columns.Add("Desc", typeof(string), "'('+ DSG_CODE + ')'+ ' ' + DSG_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                ds.Tables[0].Columns.Add("Desc", typeof(string), "DSG_TITLE + ' ' + '('+ DSG_CODE +')'");
            DataView dvData = new DataView();
            dvData.Table = ds.Tables[0];

            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                dvData.Sort = "DSG_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                dvData.Sort = "DSG_TITLE";
            ddl_Designation.DataSource = dvData;
            ddl_Designation.DataTextField = "Desc";
            ddl_Designation.DataValueField = "DSG_ID";
            ddl_Designation.DataBind();

            if (ds.Tables[0].Rows.Count > 0)
            {
                RadComboBoxItem rcbNew = new RadComboBoxItem();
                rcbNew.Text = "ALL";
                rcbNew.Value = "0";
                ddl_Designation.Items.Insert(0, rcbNew);
                ddl_Designation.SelectedValue = "0";
                
            }

        }

        private void GetLeaveReason()
        {
            string CmdStr = string.Empty;
            Database dbHRIS = DatabaseFactory.CreateDatabase();

            // The fixed FLD_ID picks one value list from WF_FIELD_VALUES; there is no ORDER BY, so
            // item order is whatever the database returns.
            CmdStr = " SELECT FLDVAL_ID,FLDVAL_CAPTION FROM WF_FIELD_VALUES WHERE FLD_ID = '135bd19e-32fe-41cc-8051-c98477deb6bb' ";

            DataSet dsCodeList = dbHRIS.ExecuteDataSet(CommandType.Text, CmdStr);
            ddl_LeaveReason.DataSource = dsCodeList.Tables[0];
            ddl_LeaveReason.DataTextField = "FLDVAL_CAPTION";
            ddl_LeaveReason.DataValueField = "FLDVAL_ID";
            ddl_LeaveReason.DataBind();

            // Placeholder with an empty value, added after binding so it lands above the reasons.
            ddl_LeaveReason.Items.Insert(0, new RadComboBoxItem("Please Select", ""));
        }

        /// <summary>
        /// Fills ddl_EmployeeFrom, not the To list: employees ordered by code, each shown as the
        /// code-with-name expression from GlobalVariableClass.
        /// </summary>
        private void SelectToEmployee()
        {
            string CmdStr = string.Empty;
            Database dbHRIS = DatabaseFactory.CreateDatabase();

            // The GlobalVariableClass helpers return SQL expressions that are spliced straight
            // into the SELECT list and given the aliases EMP_FULLNAME and EMP_NAME.
            CmdStr = "SELECT " + GlobalVariableClass.EmployeeCodeWithName("EMP.EMP_CODE", "EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME") + " EMP_FULLNAME," +
                     " " + GlobalVariableClass.EmployeeFullname("EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME") + " EMP_NAME,"+
                    "EMP_ID,EMP_CODE FROM SETUP_EMPLOYEE EMP" ;

            // Active-only keeps rows with no leaving date; when unchecked, leavers are listed too.
            if (ActiveEmployee.Checked)
            {
                CmdStr += " WHERE EMP_DATELEAVE IS NULL ";
            }
            CmdStr += " ORDER BY EMP_CODE ASC ";
            DataSet dsCodeList = dbHRIS.ExecuteDataSet(CommandType.Text, CmdStr);
            ddl_EmployeeFrom.DataSource = dsCodeList.Tables[0];
            ddl_EmployeeFrom.DataTextField = "EMP_FULLNAME";
            // The value is the employee code, so From and To mark a range of codes; the ORDER BY
            // keeps the list in that same code order.
            ddl_EmployeeFrom.DataValueField = "EMP_CODE";
            ddl_EmployeeFrom.DataBind();

            ddl_EmployeeFrom.Items.Insert(0, new RadComboBoxItem("Please Select ", ""));
        }

        /// <summary>
        /// Fills ddl_EmployeeTo with the same query and placeholder as SelectToEmployee.
        /// </summary>
        private void SelectFromEmployee()
        {
            string CmdStr = string.Empty;
            Database dbHRIS = DatabaseFactory.CreateDatabase();

            CmdStr = "SELECT " + GlobalVariableClass.EmployeeCodeWithName("EMP.EMP_CODE", "EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME") + " EMP_FULLNAME," +
                     " " + GlobalVariableClass.EmployeeFullname("EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME") + " EMP_NAME," +
                    "EMP_ID,EMP_CODE FROM SETUP_EMPLOYEE EMP";

            if (ActiveEmployee.Checked)
            {
                CmdStr += " WHERE EMP_DATELEAVE IS NULL ";
            }
            CmdStr += " ORDER BY EMP_CODE ASC ";
            DataSet dsCodeList = dbHRIS.ExecuteDataSet(CommandType.Text, CmdStr);
            ddl_EmployeeTo.DataSource = dsCodeList.Tables[0];
            ddl_EmployeeTo.DataTextField = "EMP_FULLNAME";
            ddl_EmployeeTo.DataValueField = "EMP_CODE";
            ddl_EmployeeTo.DataBind();

            ddl_EmployeeTo.Items.Insert(0, new RadComboBoxItem("Please Select ", ""));
        }

        private void GetApprover()
        {
            string CmdStr = string.Empty;
            Database dbHRIS = DatabaseFactory.CreateDatabase();

            // Approver text comes from the three-argument name helper, and the value is EMP_ID,
            // not EMP_CODE as in the range lists; the query has no ORDER BY.
            CmdStr = "SELECT " + GlobalVariableClass.EmployeeFullname("EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME", "EMP.EMP_CODE") + " EMP_FULLNAME," +
                     " " + GlobalVariableClass.EmployeeFullname("EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME") + " EMP_NAME," +
                    "EMP_ID,EMP_CODE FROM SETUP_EMPLOYEE EMP";

            if (ActiveEmployee.Checked)
            {
                CmdStr += " WHERE EMP_DATELEAVE IS NULL ";
            }
            DataSet dsCodeList = dbHRIS.ExecuteDataSet(CommandType.Text, CmdStr);
            ddl_Approver.DataSource = dsCodeList.Tables[0];
            ddl_Approver.DataTextField = "EMP_FULLNAME";
            ddl_Approver.DataValueField = "EMP_ID";
            ddl_Approver.DataBind();

            ddl_Approver.Items.Insert(0, new RadComboBoxItem("Please Select ", ""));
        }

        private void GetTemplates()
        {
            // Fills ddl_Templates with leave workflow templates: the table name is the value and
            // the template name is the text.
            IBLWFTemplate blTemplate =WFBLFactory.GetWFTemplate();
            IEnvelope envTemplate = new Envelope();

            DataSet ds = blTemplate.GetAllLeaveTemplates().GetMaster() as DataSet;

            if (ds.Tables[0].Rows.Count > 0)
            {
                RadComboBoxItem RcmNew;
                // Items.Add appends to any items already in the combo, and no ALL or placeholder
                // entry is added, so an empty result leaves the list with no templates.
                foreach (DataRow Row in ds.Tables[0].Rows)
                {
                    RcmNew = new RadComboBoxItem();
                    RcmNew.Value = Row["TMP_TABLENAME"].ToString();
                    RcmNew.Text = Row["TMP_NAME"].ToString();
                    ddl_Templates.Items.Add(RcmNew);
                }
            }
        }
        #endregion

        protected void btn_preview_Click(object sender, EventArgs e)
        {
            try
            {
                // Parameters are stored first so Utilities holds the current selections before the
                // viewer window is told to open.
                SetParameters();
                ClientScriptManager csManager;
                csManager = this.Page.ClientScript;
                // ReportName is URL-encoded for the query string, then JavaScript-string-encoded
                // so it fits inside the quoted literal; "Leave Template" becomes "Leave+Template".
                csManager.RegisterClientScriptBlock(this.GetType(), "OpenWindow", "window.open('../home/ViewReport.aspx?ReportName=" + HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(ReportName)) + "','','scroll=1,resizable=1,top=250, left=200,width=950,height=800,scrollbars=yes');", true);
            }
            catch (Exception Ex)
            {
                // Uses the mapped message when Utilities.GetExceptionMessage returns one, and
                // falls back to the raw exception text when it returns null.
                string exMsg = Utilities.GetExceptionMessage(Ex.Message);
                if (exMsg != null)
                    Utilities.SetMessage(lblMessage, exMsg, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, Ex.Message, MessageType.Error);
                // The error image and message are shown together and the success image is hidden,
                // the reverse of the reset done in Page_Load.
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }

        }
    }
}
