/*
 * Collects filter choices for an employee training report and opens the report viewer in a new
 * window. On the first load every filter panel is hidden, then only those that the ReportName
 * query value needs are shown, and each combo box is filled from the setup business layer with an
 * "All"/"0" item on top. Choosing a department reloads the candidate list, and choosing a year
 * reloads the period list. Training status and type are written to Utilities as soon as they
 * change, while the other choices are copied there by SetParameters just before the preview script
 * is registered.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using System.Data;
using System.Configuration;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.TND.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC;
using TORSADEX.HR.ADMIN.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.UX;
using Telerik.Web.UI;

namespace TORSADEX.HR.HRIS.UX.Pers
{
    public partial class EmpTraining : BaseClass
    {
        /// <summary>
        /// Sets both the label format and the sort for the lookup combos: 1 puts the code first and
        /// sorts by code, 2 puts the code first and sorts by title, 3 puts the title first and
        /// sorts by title, 4 puts the title first and sorts by code. Any other value adds no "Desc"
        /// column, yet the combos still bind to "Desc", so the setting must be 1 to 4.
        /// </summary>
        string _ddlSortOrder = ConfigurationManager.AppSettings["DropDownSortingOrder"];

        /// <summary>
        /// Read on every request, postbacks included, because SetCriteria and SetParameters both
        /// compare against it.
        /// </summary>
        string ReportName;

        protected void Page_Load(object sender, EventArgs e)
        {
            // The message and icons are reset on every request, so an error from an earlier
            // preview does not stay on screen.
            lblMessage.Text = "";
            lblMessage.Visible = false;
            imgerror.Visible = false;
            imgsuccess.Visible = false;

            // ReportName must be in the query string; if it is missing, ToString is called on null
            // and the page throws before anything else runs.
            ReportName = Request.QueryString["ReportName"].ToString();

            // Postbacks stop here, after the message reset, so the bound lists are not rebuilt and
            // the user's selections survive through view state.
            if (Page.IsPostBack)
            {
                return;
            }

            HtmlGenericControl _genCon = (HtmlGenericControl)Master.FindControl("contenttitle");
            _genCon.InnerText = "Emp Training";

            HtmlGenericControl _conCon = (HtmlGenericControl)Master.FindControl("contentcolumn");
            _conCon.Visible = true;

            // Order matters: SetDefaultData hides every panel and SetCriteria then shows the ones
            // the report needs; the other way round would leave all of them hidden.
            SetDefaultData();
            // SetCriteria may also replace the title just set above.
            SetCriteria();

            // The S query value must parse as an integer; a missing or non-numeric value throws
            // here.
            UXUtilities.ShowMenus(Master, 5, Int32.Parse(Request.QueryString["S"].ToString()), 0);
            UXUtilities.ShowGroups(Master, 5);

            UXUtilities.Refresh(new LinkButton[] { btn_preview });
            if (!Page.IsPostBack)
            {
                // Only GetYears also touches a second control: it seeds ddl_Period with a single
                // ALL item.
                GetDepartments();
                GetCandidates();
                GetLocation();
                GetDesignation();
                GetGrade();
                GetShift();
                GetYears();
                GetSection();
            }
        }

        #region Event Methods

        protected void YearChanged(Object sender, EventArgs e)
        {
            // Rebuilds the period list for the year now selected, discarding the periods shown
            // before.
            GetPeriodsByYear();
        }

        protected void ddlDepartments_SelectedIndexChanged(object sender, EventArgs e)
        {

            // "0" is the All item inserted at index 0 by GetDepartments, so it brings back every
            // active employee; any other id narrows the list to that department.
            if (ddl_Departments.SelectedValue == "0")
            {
                GetCandidates();
            }
            else
            {
                GetEmpByDptId();
            }

        }
        protected void TrainingStatus_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ddl_TrainingStatus.SelectedValue != null)
            {
                // The value is stored at the moment it changes, not in SetParameters. If the user
                // never changes it, Utilities keeps whatever value it already held when preview is
                // clicked.
                Utilities.TrainingStatus = ddl_TrainingStatus.SelectedValue;
            }
            else
            {
                Utilities.TrainingStatus = null;
            }
           
        }
        protected void TrainingType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same pattern as the status handler: the last chosen type is pushed straight to
            // Utilities.
            if (ddl_TrainingType != null)
            {
                Utilities.TrainingType = ddl_TrainingType.SelectedValue;
            }
            else
            {
                Utilities.TrainingType = null;
            }
           
        }
        #endregion

        #region Helper Methods

        

        //To show and hide the panels according to report selected

        private void SetCriteria()
        {
           


             // Assumes the master page has a "contenttitle" element; if it has none, the cast
             // yields null and the later InnerText assignment throws.
             HtmlGenericControl _genCon = (HtmlGenericControl)Master.FindControl("contenttitle");


            

            // Both sides are lowercased, so "emptraining" or "EMPTRAINING" also match. For any
            // other name every panel stays hidden and the title stays "Emp Training". Even for
            // this report the department, candidate and period panels remain hidden.
            if (ReportName.ToLower() == "EmpTraining".ToLower())
            {

                _genCon.InnerText = "Employee Training";
                SectionPanel.Visible = true;
                ShiftPanel.Visible = true;
                GradePanel.Visible = true;
                DesignationPanel.Visible = true;
                LocationPanel.Visible = true;
                TrainingStatusPanel.Visible = true;
                TrainingTypePanel.Visible = true;
                YearPanel.Visible = true;
                ActiveCheck.Visible = true;
            
             }

           

        }

        //For all reports. to set some controls
        private void SetParameters()
        {
                      

            

            // Only this report name copies anything; for other names Utilities keeps its previous
            // values.
            if (ReportName.ToLower() == "EmpTraining".ToLower())
            {
                
                // CompanyId is always set to "0" here, whatever is selected on the page.
                Utilities.CompanyId ="0";
                Utilities.ShiftId = this.ddl_Shift.SelectedValue;
                Utilities.GradeId = this.ddl_Grade.SelectedValue;
                Utilities.DesignationId = this.ddl_Designation.SelectedValue;
                Utilities.Year = this.ddl_year.SelectedValue;
                Utilities.CityId = this.ddl_Location.SelectedValue;
                // The section selection is stored under DivisionId.
                Utilities.DivisionId = this.ddl_Section.SelectedValue;
                
                // The checkbox is turned into the strings "1" and "0", not a bool.
                if (ActiveEmployee.Checked)
                {

                    Utilities.ActiveCheck = "1";

                }
                else
                {
                  
                        Utilities.ActiveCheck = "0";
                   
                   
                }
               

            }

           
            
        }

        //For empty all the panels
        private void SetDefaultData()
        {
           
            // Hides every panel, including those that SetCriteria never shows again.
            DepartmentPanels.Visible = false;
            CandidatePanels.Visible = false;
            ShiftPanel.Visible = false;
            GradePanel.Visible = false;
            DesignationPanel.Visible = false;
            LocationPanel.Visible = false;
            YearPanel.Visible = false;
            PeriodPanel.Visible = false;
            SectionPanel.Visible = false;
            TrainingStatusPanel.Visible = false;
            TrainingTypePanel.Visible = false;
            ActiveCheck.Visible = false;


          
        }

        //Get all the departments
        private void GetDepartments()
        {
            IBLOperations _boDept = SetupBLFactory.GetDepartment();
            IEnvelope _Envelope = new Envelope();
           

            // GetAll(RecordStatus.Active) returns only active departments; the DataSet's first
            // table holds the rows used below.
            DataSet _dsDepartments = (DataSet)_boDept.GetAll(RecordStatus.Active).GetMaster();

            // "Desc" is a computed expression column. For example, DPT_CODE "HR" and DPT_TITLE
            // "Human Resources" give "(HR) Human Resources" for settings 1 and 2, and "Human
            // Resources (HR)" for settings 3 and 4.
            if (_ddlSortOrder == "1" || _ddlSortOrder == "2") _dsDepartments.Tables[0].Columns.Add("Desc", typeof(System.String), "'('+ DPT_CODE + ')'+ ' ' + DPT_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4") _dsDepartments.Tables[0].Columns.Add("Desc", typeof(System.String), "DPT_TITLE + ' ' + '('+ DPT_CODE +')'");
            // The DataView applies the chosen sort for binding without reordering the underlying
            // table.
            DataView _Dpt = new DataView();
            _Dpt.Table = _dsDepartments.Tables[0];
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4") _Dpt.Sort = "DPT_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3") _Dpt.Sort = "DPT_TITLE";

            ddl_Departments.DataSource = _Dpt;
            ddl_Departments.DataTextField = "Desc";
            ddl_Departments.DataValueField = "DPT_ID";
            ddl_Departments.DataBind();
            // The All item is added only when rows exist; an empty result leaves the combo with no
            // items at all.
            if (_dsDepartments.Tables[0].Rows.Count > 0)
            {
                RadComboBoxItem _li = new RadComboBoxItem();
                _li.Text = "All";
                _li.Value = "0";
                ddl_Departments.Items.Insert(0, _li);
                ddl_Departments.SelectedValue = "0";
            }
           
        }

        //Get all candidates

        private void GetCandidates()
        {
            IBLOperations _boCandidates = SetupBLFactory.GetEmployee();
            IEnvelope _Envelope = new Envelope();
            

            
            // Candidates are bound straight from the DataSet, with no "Desc" column and no sort,
            // so the sorting setting does not affect them.
            DataSet _dsEmployee = (DataSet)_boCandidates.GetAll(RecordStatus.Active).GetMaster();
            ddl_Candidates.DataSource = _dsEmployee;
            ddl_Candidates.DataTextField = "EMPFULLNAME";
            ddl_Candidates.DataValueField = "EMP_ID";

            ddl_Candidates.DataBind();
            if (_dsEmployee.Tables[0].Rows.Count > 0)
            {
                RadComboBoxItem _li = new RadComboBoxItem();
                _li.Text = "All";
                _li.Value = "0";
                ddl_Candidates.Items.Insert(0, _li);
                ddl_Candidates.SelectedValue = "0";
            }

        }

        //Get all locations

        private void GetLocation()
        {
            IBLOperations _boLocation = SetupBLFactory.GetCity();
            IEnvelope _Envelope = new Envelope();
            

            CitySchema _schLocation = new CitySchema();
            DataSet _dsLocation = (DataSet)_boLocation.GetAll(RecordStatus.Active).GetMaster();
            // Unlike departments and candidates, a null DataSet or one with no tables leaves the
            // location combo unbound instead of throwing.
            if (_dsLocation != null)
                if (_dsLocation.Tables != null && _dsLocation.Tables.Count > 0)
                {
                    // Same label and sort scheme as departments, built from the CTY_CODE and
                    // CTY_TITLE columns.
                    if (_ddlSortOrder == "1" || _ddlSortOrder == "2") _dsLocation.Tables[0].Columns.Add("Desc", typeof(System.String), "'('+ CTY_CODE + ')'+ ' ' + CTY_TITLE");
                    else if (_ddlSortOrder == "3" || _ddlSortOrder == "4") _dsLocation.Tables[0].Columns.Add("Desc", typeof(System.String), "CTY_TITLE + ' ' + '('+ CTY_CODE +')'");
                    DataView _Grade = new DataView();
                    _Grade.Table = _dsLocation.Tables[0];
                    if (_ddlSortOrder == "1" || _ddlSortOrder == "4") _Grade.Sort = "CTY_CODE";
                    else if (_ddlSortOrder == "2" || _ddlSortOrder == "3") _Grade.Sort = "CTY_TITLE";
                    ddl_Location.DataSource = _Grade;
                    ddl_Location.DataTextField = "Desc";
                    ddl_Location.DataValueField = "CTY_ID";
                    ddl_Location.DataBind();
                    if (_dsLocation.Tables[0].Rows.Count > 0)
                    {
                        RadComboBoxItem _li = new RadComboBoxItem();
                        _li.Text = "All";
                        _li.Value = "0";
                        ddl_Location.Items.Insert(0, _li);
                        ddl_Location.SelectedValue = "0";
                    }

                }
        }

        //Get Grades
        private void GetGrade()
        {
            IBLOperations _boGrade = SetupBLFactory.GetEmployeeGrade();
            IEnvelope _Envelope = new Envelope();
            EmployeeGradeSchema _schGrade = new EmployeeGradeSchema();
            // Grades follow the same null guard, "Desc" column and sort rules, using the EMPG_
            // columns.
            DataSet _dsGrade = (DataSet)_boGrade.GetAll(RecordStatus.Active).GetMaster();
            if (_dsGrade != null)
                if (_dsGrade.Tables != null && _dsGrade.Tables.Count > 0)
                {

                    if (_ddlSortOrder == "1" || _ddlSortOrder == "2") _dsGrade.Tables[0].Columns.Add("Desc", typeof(System.String), "'('+ EMPG_CODE + ')'+ ' ' + EMPG_TITLE");
                    else if (_ddlSortOrder == "3" || _ddlSortOrder == "4") _dsGrade.Tables[0].Columns.Add("Desc", typeof(System.String), "EMPG_TITLE + ' ' + '('+ EMPG_CODE +')'");
                    DataView _Grade = new DataView();
                    _Grade.Table = _dsGrade.Tables[0];
                    if (_ddlSortOrder == "1" || _ddlSortOrder == "4") _Grade.Sort = "EMPG_CODE";
                    else if (_ddlSortOrder == "2" || _ddlSortOrder == "3") _Grade.Sort = "EMPG_TITLE";

                    ddl_Grade.DataSource = _Grade;
                    ddl_Grade.DataTextField = "Desc";
                    ddl_Grade.DataValueField = "EMPG_ID";
                    ddl_Grade.DataBind();
                    if (_dsGrade.Tables[0].Rows.Count > 0)
                    {
                        RadComboBoxItem _li = new RadComboBoxItem();
                        _li.Text = "All";
                        _li.Value = "0";
                        ddl_Grade.Items.Insert(0, _li);
                        ddl_Grade.SelectedValue = "0";
                    }
                }
        }

        //To get shifts
        private void GetShift()
        {

            IBLOperations _boShift = SetupBLFactory.GetShift();
            IEnvelope _Envelope = new Envelope();
            ShiftSchema _schShift = new ShiftSchema();
            // Shifts use the same pattern with the SHT_ columns and bind their ids from SHT_ID.
            DataSet _dsShift = (DataSet)_boShift.GetAll(RecordStatus.Active).GetMaster();
            
            if (_dsShift != null)
                if (_dsShift.Tables != null && _dsShift.Tables.Count > 0)
                {

                    if (_ddlSortOrder == "1" || _ddlSortOrder == "2") _dsShift.Tables[0].Columns.Add("Desc", typeof(System.String), "'('+ SHT_CODE + ')'+ ' ' + SHT_TITLE");
                    else if (_ddlSortOrder == "3" || _ddlSortOrder == "4") _dsShift.Tables[0].Columns.Add("Desc", typeof(System.String), "SHT_TITLE + ' ' + '('+ SHT_CODE +')'");
                    DataView _Shift = new DataView();
                    _Shift.Table = _dsShift.Tables[0];
                    if (_ddlSortOrder == "1" || _ddlSortOrder == "4") _Shift.Sort = "SHT_CODE";
                    else if (_ddlSortOrder == "2" || _ddlSortOrder == "3") _Shift.Sort = "SHT_TITLE";
                    ddl_Shift.DataSource = _Shift;
                    ddl_Shift.DataTextField = "Desc";
                    ddl_Shift.DataValueField = "SHT_ID";
                    ddl_Shift.DataBind();
                    if (_dsShift.Tables[0].Rows.Count > 0)
                    {
                        RadComboBoxItem _li = new RadComboBoxItem();
                        _li.Text = "All";
                        _li.Value = "0";
                        ddl_Shift.Items.Insert(0, _li);
                        ddl_Shift.SelectedValue = "0";
                    }
                }
        }

        //To get sections

        private void GetSection()
        {

            IBLOperations _boSection = SetupBLFactory.GetSection();
            IEnvelope _Envelope = new Envelope();
            SectionSchema _schSection = new SectionSchema();
            // Sections use the SEC_ columns; their SEC_ID later travels to Utilities as
            // DivisionId.
            DataSet _dsSection = (DataSet)_boSection.GetAll(RecordStatus.Active).GetMaster();
            if (_dsSection != null)
                if (_dsSection.Tables != null && _dsSection.Tables.Count > 0)
                {

                    if (_ddlSortOrder == "1" || _ddlSortOrder == "2") _dsSection.Tables[0].Columns.Add("Desc", typeof(System.String), "'('+ SEC_CODE + ')'+ ' ' + SEC_TITLE");
                    else if (_ddlSortOrder == "3" || _ddlSortOrder == "4") _dsSection.Tables[0].Columns.Add("Desc", typeof(System.String), "SEC_TITLE + ' ' + '('+ SEC_CODE +')'");
                    DataView _Section = new DataView();
                    _Section.Table = _dsSection.Tables[0];
                    if (_ddlSortOrder == "1" || _ddlSortOrder == "4") _Section.Sort = "SEC_CODE";
                    else if (_ddlSortOrder == "2" || _ddlSortOrder == "3") _Section.Sort = "SEC_TITLE";
                    ddl_Section.DataSource = _Section;
                    ddl_Section.DataTextField = "Desc";
                    ddl_Section.DataValueField = "SEC_ID";


                    ddl_Section.DataBind();
                    if (_dsSection.Tables[0].Rows.Count > 0)
                    {
                        RadComboBoxItem _li = new RadComboBoxItem();
                        _li.Text = "All";
                        _li.Value = "0";
                        ddl_Section.Items.Insert(0, _li);
                        ddl_Section.SelectedValue = "0";
                    }
                }
        }
      
        //To get designation
        private void GetDesignation()
        {
            IBLOperations _boDesgn = SetupBLFactory.GetDesignation();
            IEnvelope _Envelope = new Envelope();
            DesignationSchema _schDesgn = new DesignationSchema();
            // Designations use the same pattern with the DSG_ columns.
            DataSet _dsDesgn = (DataSet)_boDesgn.GetAll(RecordStatus.Active).GetMaster();
            if (_dsDesgn != null)
                if (_dsDesgn.Tables != null && _dsDesgn.Tables.Count > 0)
                {
                    if (_ddlSortOrder == "1" || _ddlSortOrder == "2") _dsDesgn.Tables[0].Columns.Add("Desc", typeof(System.String), "'('+ DSG_CODE + ')' + ' ' + DSG_TITLE");
                    else if (_ddlSortOrder == "3" || _ddlSortOrder == "4") _dsDesgn.Tables[0].Columns.Add("Desc", typeof(System.String), "DSG_TITLE + ' ' + '('+ DSG_CODE +')'");
                    DataView _Designation = new DataView();
                    _Designation.Table = _dsDesgn.Tables[0];
                    if (_ddlSortOrder == "1" || _ddlSortOrder == "4") _Designation.Sort = "DSG_CODE";
                    else if (_ddlSortOrder == "2" || _ddlSortOrder == "3") _Designation.Sort = "DSG_TITLE";
                    ddl_Designation.DataSource = _Designation;
                    ddl_Designation.DataTextField = "Desc";
                    ddl_Designation.DataValueField = "DSG_ID";
                    ddl_Designation.DataBind();
                    if (_dsDesgn.Tables[0].Rows.Count > 0)
                    {
                        RadComboBoxItem _li = new RadComboBoxItem();
                        _li.Text = "All";
                        _li.Value = "0";
                        ddl_Designation.Items.Insert(0, _li);
                        ddl_Designation.SelectedValue = "0";
                    }
                }
        }

        //To get year

        private void GetYears()
        {
            // Items are added directly instead of data-bound: ALL with value "0" comes first, then
            // one item per year from 2005 up to and including the server's current year, so the
            // list gains one entry each calendar year.
            RadComboBoxItem _li = new RadComboBoxItem();            
            _li.Text = "ALL";
            _li.Value = "0";
            ddl_year.Items.Add(_li);                       
            for (int i = 2005; i <= DateTime.Now.Year; ++i)
            {
                _li = new RadComboBoxItem();
                _li.Text = i.ToString();
                _li.Value = i.ToString();
                ddl_year.Items.Add(_li);
            }        
            // Until a year is chosen, the period combo holds only an ALL item with value "0".
            ddl_Period.Items.Clear();
            _li = new RadComboBoxItem();
            _li.Text = "ALL";
            _li.Value = "0";
            ddl_Period.Items.Add(_li);

        }

        //To get period by year
        private void GetPeriodsByYear()
        {
            

            // Index 0 is the ALL item that GetYears adds first, so choosing it resets the periods
            // to the single ALL item without querying.
            if (ddl_year.SelectedIndex == 0)
            {
                ddl_Period.Items.Clear();
                RadComboBoxItem _li = new RadComboBoxItem();
                _li.Text = "ALL";
                _li.Value = "0";                    
                ddl_Period.Items.Insert(0, _li);
                ddl_Period.SelectedValue = "0";
            }
            else
            {
                ddl_Period.Items.Clear();
                IBLCalenderPeriod _blPeriod = SetupBLFactory.GetCalenderPeriod();
               

                // Every item other than ALL has a four-digit year as its value, so Convert.ToInt32
                // parses it directly.
                DataSet _dsPeriod = (DataSet)_blPeriod.GetPeriodByYear(Convert.ToInt32(ddl_year.SelectedValue)).GetMaster();
                ddl_Period.DataSource = _dsPeriod;
                ddl_Period.DataTextField = "CLP_DESCRIPTION";
                ddl_Period.DataValueField = "CLP_ID";
                ddl_Period.DataBind();
                // A year with no periods leaves the combo empty, with no ALL item.
                if (_dsPeriod.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem _li = new RadComboBoxItem();
                    _li.Text = "ALL";
                    _li.Value = "0";
                    ddl_Period.Items.Insert(0, _li);
                    ddl_Period.SelectedValue = "0";
                }
            }

         }


        private void GetEmpByDptId()
        {

            // The department id is passed on as the selected string value, without parsing.
            String _dptId = ddl_Departments.SelectedValue;
            IBLDepartment _dlDpt = SetupBLFactory.GetDepartment();
            DataSet _dsdpt = (DataSet)_dlDpt.GetEmpByDptId(_dptId).GetMaster();
            ddl_Candidates.DataSource = _dsdpt;
            ddl_Candidates.DataTextField = "EMPFULLNAME";
            ddl_Candidates.DataValueField = "EMP_ID";
            ddl_Candidates.DataBind();
            if (_dsdpt.Tables[0].Rows.Count > 0)
            {
                RadComboBoxItem _li = new RadComboBoxItem();
                // The text here is "ALL" while GetCandidates uses "All"; both use the value "0".
                _li.Text = "ALL";
                _li.Value = "0";
                ddl_Candidates.Items.Insert(0, _li);
                ddl_Candidates.SelectedValue = "0";
            }


        }


        #endregion

        #region Webkit code

        protected void btn_preview_Click(object sender, EventArgs e)
        {
            try
            {



                // Must run first so that Utilities holds the current selections before the
                // response carrying the window-open script is sent.
                SetParameters();
               
                 ClientScriptManager _scriptMgr = Page.ClientScript;

               
                 // ReportName is URL-encoded for the query string and then
                 // JavaScript-string-encoded so it cannot break out of the quoted literal. The key
                 // "OpenWindow" registers the block once per response, and true wraps it in script
                 // tags.
                 _scriptMgr.RegisterClientScriptBlock(this.GetType(), "OpenWindow", "window.open('../home/ViewReport.aspx?ReportName=" + HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(ReportName)) + "','','scroll=1,resizable=1,top=250, left=200,width=950,height=800,scrollbars=yes');", true);
              
             
            }
            catch (Exception ex)
            {
                // GetExceptionMessage may return null; in that case the raw exception text is
                // shown instead.
                String _exMessage = Utilities.GetExceptionMessage(ex.Message);
                if (_exMessage != null)
                    Utilities.SetMessage(lblMessage, _exMessage, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                // The error icon is shown and the success icon hidden, so only one of them appears
                // at a time.
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        #endregion

    }
}
