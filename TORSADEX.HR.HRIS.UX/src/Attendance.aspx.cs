/*
 * Serves an attendance sheet page: a user views their own attendance or a chosen team member's in
 * a repeater, and admin-group members add and edit attendance rows in a Telerik grid. Radio
 * buttons set the scope (own or team, and functional, administrative or all employees), and each
 * choice refills the employee combo or the grid through the Bind helpers. A field-filter combo
 * becomes a WHERE fragment in SearchCriteriaNew, which goes to the business layer together with
 * the signed-in user's employee ID. Separate date helpers build BETWEEN fragments whose literal
 * syntax depends on whether the configured provider is Oracle or SQL Server. Grid row events fill
 * per-row employee combos, send edited or new rows with computed work hours to the attendance
 * business object, and then rebind.
 */
using System;
using System.Text;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC;

using Telerik.Web.UI;
using Microsoft.Practices.EnterpriseLibrary.Data;
namespace TORSADEX.HR.HRIS.UX
{
    /// <summary>
    /// Page state lives in the server controls and view state between postbacks. The Checked values
    /// of rbOwn/rbTeam and rbFuncTeam/rbAdminTeam/rbAllEmployee are read on every request to decide
    /// which query runs, so together they act as the page's mode.
    /// </summary>
    public class Attendance : BaseClass
    {
        #region Controls
        /// <summary>
        /// ASP.NET fills these protected fields with the markup controls of the same ID. Renaming a
        /// field without changing the markup ID leaves it null at run time.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.ScriptManager ScriptManager1;
        protected System.Web.UI.HtmlControls.HtmlGenericControl contentcolumnModal;
        protected System.Web.UI.HtmlControls.HtmlGenericControl contenttitle;
        protected System.Web.UI.HtmlControls.HtmlImage imgedit;
        protected System.Web.UI.WebControls.LinkButton btnSearch;
        protected System.Web.UI.WebControls.RadioButton rbBoth;
        protected System.Web.UI.WebControls.RadioButton rbOwn;
        protected System.Web.UI.WebControls.RadioButton rbTeam;
        protected Telerik.Web.UI.RadDatePicker rdpFromDateSearch;
        protected Telerik.Web.UI.RadDatePicker rdpToDateSearch;
        protected System.Web.UI.HtmlControls.HtmlGenericControl divAllCri;
        protected System.Web.UI.HtmlControls.HtmlTable tbAttendance;
        protected System.Web.UI.WebControls.Repeater rptMyAttendance;
        protected System.Web.UI.HtmlControls.HtmlAnchor hide;
        protected System.Web.UI.HtmlControls.HtmlImage Img3;
        protected System.Web.UI.HtmlControls.HtmlAnchor show;
        protected System.Web.UI.HtmlControls.HtmlImage Img4;
        protected System.Web.UI.HtmlControls.HtmlGenericControl DivId;
        protected System.Web.UI.HtmlControls.HtmlGenericControl divTeam;
        protected System.Web.UI.WebControls.Image imgerror;
        protected System.Web.UI.WebControls.Image imgsuccess;
        protected System.Web.UI.WebControls.Label lblMessage;
        protected System.Web.UI.HtmlControls.HtmlInputHidden HBrowserTag;
        protected System.Web.UI.HtmlControls.HtmlInputHidden Hhide;
        protected System.Web.UI.HtmlControls.HtmlInputHidden HScreenName;
        protected System.Web.UI.WebControls.RadioButton rbFuncTeam;
        protected System.Web.UI.WebControls.RadioButton rbAdminTeam;
        protected System.Web.UI.HtmlControls.HtmlTableCell tdEmployee;
        protected System.Web.UI.WebControls.RadioButton rbAllEmployee;
        protected Telerik.Web.UI.RadComboBox ddlEmployees;
        protected Telerik.Web.UI.RadComboBox ddl_SpeciField;
        protected System.Web.UI.HtmlControls.HtmlTableCell lblspecified;
        protected System.Web.UI.WebControls.Label lblActualDataDdl;
        protected System.Web.UI.HtmlControls.HtmlTableCell ddlspecified;
        protected Telerik.Web.UI.RadComboBox ddl_ActualData;
        protected System.Web.UI.WebControls.Label dtfrom;
        protected Telerik.Web.UI.RadDatePicker rdpFromDate;
        protected System.Web.UI.WebControls.TextBox txtFrom;
        protected System.Web.UI.WebControls.TextBox txtName;
        protected System.Web.UI.WebControls.Label lblActualDataDd2;
        protected Telerik.Web.UI.RadDatePicker rdpToDate;
        protected System.Web.UI.WebControls.TextBox txtTo;
        protected System.Web.UI.WebControls.Button btnFilter;
        protected Telerik.Web.UI.RadAjaxLoadingPanel RadAjaxLoadingPanel1;
        protected Telerik.Web.UI.RadAjaxPanel RadAjaxPanel1;
        protected Telerik.Web.UI.RadGrid GridTeamAttendance;
        #endregion

        #region DDl Sort Order
        /// <summary>
        /// Read from the DropDownSortingOrder app setting each time a page object is created for a
        /// request, and null if the key is absent.
        /// </summary>
        private string _ddlSortOrder = ConfigurationManager.AppSettings["DropDownSortingOrder"];
        #endregion

        #region Events


        #region Page Events

        /// <summary>
        /// Sets up the page once, on the first request. On postbacks the controls keep their state
        /// from view state, so this setup does not run again and the user's choices are not reset.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Page.IsPostBack)
                return;

            // Any failure during setup, including a failing business-layer call, is caught below
            // and shown in lblMessage so the page still renders.
            try
            {
                Onload();

                //Hide
                tdEmployee.Visible = false;
                // Of the scope radios only rbOwn and rbTeam are offered; rbBoth and the employee
                // cell stay hidden.
                rbBoth.Visible = false;
                rbOwn.Visible = true;

                rbTeam.Visible = true;
                
                // The field filter starts hidden. Clearing the display style shows the repeater
                // table and the team section.
                ddl_SpeciField.Visible = false;
                tbAttendance.Style["display"] = "";
                divTeam.Style["display"] = "";
                
                // A failure of the current-period lookup aborts the rest of the setup through the
                // catch below.
                PopulateCalenderPeriod();

                ddlEmployees.Enabled = true;
                rbFuncTeam.Enabled = true;
                rbAdminTeam.Enabled = true;
                                
                // Binding to null renders the grid empty until a team bind or NeedDataSource
                // supplies rows.
                GridTeamAttendance.DataSource = null;
                GridTeamAttendance.DataBind();
                                              
                // This block and the next make the team controls follow the scope radios. Own
                // scope disables the employee combo and the team-type radios, and team scope
                // enables them. Nothing has been posted yet, so the Checked values come from the
                // markup.
                if (rbOwn.Checked == true)
                {
                    ddlEmployees.Enabled = false;
                    rbFuncTeam.Enabled = false;
                    rbAdminTeam.Enabled = false;
                    GridTeamAttendance.DataSource = null;
                    GridTeamAttendance.DataBind();
                }

                if (rbTeam.Checked == true)
                {
                    ddlEmployees.Enabled = true;
                    rbFuncTeam.Enabled = true;
                    rbAdminTeam.Enabled = true;
                    GridTeamAttendance.DataSource = null;
                    GridTeamAttendance.DataBind();
                }
               
                // The default search range is the whole current month, from the 1st to
                // DaysInMonth; in a 30-day month that is the 1st to the 30th.
                rdpFromDateSearch.SelectedDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1).Date;
                rdpToDateSearch.SelectedDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.DaysInMonth(DateTime.Now.Year, DateTime.Now.Month)).Date;

                // With DateInput disabled, typed dates are not accepted, so the range changes only
                // through the calendar pop-ups.
                rdpFromDateSearch.DateInput.Enabled = false;
                rdpToDateSearch.DateInput.Enabled = false;

                // Fills ddlEmployees, or the grid when all employees is checked, for the team type
                // set in the markup. Functional team is the fallback when neither administrative
                // nor all is checked.
                if (rbAdminTeam.Checked)
                    BindAdminstrativeTeamToGrid(CommonMethods.UserContext.EmployeeID);
                else if (rbAllEmployee.Checked)
                    BindAllEmployeesToGrid(CommonMethods.UserContext.EmployeeID);
                else
                    BindFunctionalTeamToGrid(CommonMethods.UserContext.EmployeeID);
            }
            catch (Exception ex)
            {
                // GetExceptionMessage can return null, and then the raw exception text is shown
                // instead. The other catch blocks repeat this pattern.
                string gsMessage = Utilities.GetExceptionMessage(ex.Message);
                if (gsMessage != null)
                    Utilities.SetMessage(lblMessage, gsMessage, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                // The two icons are always set as a pair, so only one of them shows beside
                // lblMessage.
                imgerror.Visible = true;
                imgsuccess.Visible = false; 
            }
        }


        #endregion

        #region Button Events

       


        /// <summary>
        /// Runs the own or team search into the repeater. The previous message is cleared first, so
        /// an old success or error does not linger if this search fails partway.
        /// </summary>
        protected void SearchAttendance_Click(object sender, EventArgs e)
        {
            try
            {
                imgsuccess.Visible = false;
                imgerror.Visible = false;
                Utilities.SetMessage(lblMessage, "", MessageType.Success);
                // SearchAttendance throws when team scope has no employee chosen; that message
                // reaches lblMessage through the catch below.
                SearchAttendance();
                // Rebinds the grid after the search, because SearchAttendance itself only fills
                // rptMyAttendance.
                GridTeamAttendance.DataBind();   
            }

            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }

        /// <summary>
        /// Runs the same search as SearchAttendance_Click but leaves the current message in place
        /// until an error replaces it.
        /// </summary>
        protected void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                SearchAttendance();
                GridTeamAttendance.DataBind();
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }


        #endregion

        #region Radio Events
        /// <summary>
        /// Refills ddlEmployees for whichever team type is now checked. If rbFuncTeam has just been
        /// unchecked, the all-employees or administrative bind runs instead, so the combo always
        /// matches the checked radio.
        /// </summary>
        protected void rbFuncTeam_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (rbFuncTeam.Checked)
                    BindFunctionalTeamToGrid(CommonMethods.UserContext.EmployeeID);
                else if (rbAllEmployee.Checked)
                    BindAllEmployeesToGrid(CommonMethods.UserContext.EmployeeID);
                else
                    BindAdminstrativeTeamToGrid(CommonMethods.UserContext.EmployeeID);

                // The message is cleared only after a successful rebind; on failure the catch
                // shows the error instead.
                ClearForm();
            }
            catch (Exception ex)
            {
                string gsMessage = Utilities.GetExceptionMessage(ex.Message);
                if (gsMessage != null)
                    Utilities.SetMessage(lblMessage, gsMessage, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                imgerror.Visible = true;
                imgsuccess.Visible = false; 
            }
        }

        /// <summary>
        /// Same logic as the functional handler, but administrative is tried first and functional
        /// is the fallback.
        /// </summary>
        protected void rbAdminTeam_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (rbAdminTeam.Checked)
                    BindAdminstrativeTeamToGrid(CommonMethods.UserContext.EmployeeID);
                else if (rbAllEmployee.Checked)
                    BindAllEmployeesToGrid(CommonMethods.UserContext.EmployeeID);
                else
                    BindFunctionalTeamToGrid(CommonMethods.UserContext.EmployeeID);

                ClearForm();
            }
            catch (Exception ex)
            {
                string gsMessage = Utilities.GetExceptionMessage(ex.Message);
                if (gsMessage != null)
                    Utilities.SetMessage(lblMessage, gsMessage, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                imgerror.Visible = true;
                imgsuccess.Visible = false; 
            }
        }

        /// <summary>
        /// Checks both rbOwn and rbTeam and applies whichever is now checked. The grid is emptied
        /// in both cases so rows from the previous scope do not stay on screen.
        /// </summary>
        protected void rbOwn_CheckedChanged(object sender, EventArgs e)
        {
            if (rbOwn.Checked == true)
            {
                ddlEmployees.Enabled = false;
                rbFuncTeam.Enabled = false;
                rbAdminTeam.Enabled = false;
                // Binding a null source clears the grid immediately, without waiting for
                // NeedDataSource.
                GridTeamAttendance.DataSource = null;
                GridTeamAttendance.DataBind();
                
                ClearForm();
            }
            if (rbTeam.Checked == true)
            {
                ddlEmployees.Enabled = true;
                rbFuncTeam.Enabled = true;
                rbAdminTeam.Enabled = true;
                GridTeamAttendance.DataSource = null;
                GridTeamAttendance.DataBind();
                
                ClearForm();
            }
        }

        /// <summary>
        /// Choosing all employees binds attendance straight to the grid through
        /// BindAllEmployeesToGrid, while the other two choices only refill ddlEmployees.
        /// </summary>
        protected void rbAllEmployee_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (rbAllEmployee.Checked)
                    BindAllEmployeesToGrid(CommonMethods.UserContext.EmployeeID);
                else if (rbAdminTeam.Checked)
                    BindAdminstrativeTeamToGrid(CommonMethods.UserContext.EmployeeID);
                else 
                    BindFunctionalTeamToGrid(CommonMethods.UserContext.EmployeeID);



                ClearForm();
            }
            catch (Exception ex)
            {
                string gsMessage = Utilities.GetExceptionMessage(ex.Message);
                if (gsMessage != null)
                    Utilities.SetMessage(lblMessage, gsMessage, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                imgerror.Visible = true;
                imgsuccess.Visible = false; 
            }
        }
        #endregion

        #region Dropdown Events

        /// <summary>
        /// Shows the filter inputs that fit the chosen field and, for list fields, loads
        /// ddl_ActualData. Positions 1–7 are lookup lists, 8 and 9 are date ranges and 10 is a name
        /// box, while 11 and 12 are matched by value. SearchCriteriaNew reads the same combo by
        /// value, so the two agree only while each item's value equals its position.
        /// </summary>
        protected void ddl_SpeciField_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (ddl_SpeciField.SelectedIndex == 1)
                {
                    // GetLocation rebinds ddl_ActualData with active locations plus a placeholder
                    // at index 0, and the label text tells the user which list is loaded.
                    GetLocation();
                    ddlspecified.Style["display"] = "normal";
                    lblActualDataDdl.Visible = true;
                    lblActualDataDdl.Text = "Location";
                    ddl_ActualData.Visible = true;
                    txtFrom.Visible = false;
                    txtTo.Visible = false;
                    txtName.Visible = false;
                    rdpFromDate.Visible = false;
                    rdpToDate.Visible = false;
                    lblActualDataDd2.Visible = false;
                    dtfrom.Visible = false;
                    btnFilter.Visible = true;
                }
                else if (ddl_SpeciField.SelectedIndex == 2)
                {
                    // The lookup branches differ only in the loader called and the label text;
                    // each hides the date pickers and text boxes left over from a previous choice.
                    GetDepartment();
                    ddlspecified.Style["display"] = "normal";
                    lblActualDataDdl.Visible = true;
                    lblActualDataDdl.Text = "Department";
                    ddl_ActualData.Visible = true;
                    txtFrom.Visible = false;
                    txtTo.Visible = false;
                    txtName.Visible = false;
                    rdpFromDate.Visible = false;
                    rdpToDate.Visible = false;
                    lblActualDataDd2.Visible = false;
                    dtfrom.Visible = false;
                    btnFilter.Visible = true;
                }
                else if (ddl_SpeciField.SelectedIndex == 3)
                {
                    GetSection();
                    ddlspecified.Style["display"] = "normal";
                    lblActualDataDdl.Visible = true;
                    lblActualDataDdl.Text = "Section";
                    ddl_ActualData.Visible = true;
                    txtFrom.Visible = false;
                    txtTo.Visible = false;
                    txtName.Visible = false;
                    btnFilter.Visible = true;
                    rdpFromDate.Visible = false;
                    rdpToDate.Visible = false;
                    lblActualDataDd2.Visible = false;
                    dtfrom.Visible = false;
                }
                else if (ddl_SpeciField.SelectedIndex == 4)
                {
                    GetDesignation();
                    ddlspecified.Style["display"] = "normal";
                    lblActualDataDdl.Visible = true;
                    lblActualDataDdl.Text = "Designation";
                    ddl_ActualData.Visible = true;
                    txtFrom.Visible = false;
                    txtTo.Visible = false;
                    txtName.Visible = false;
                    btnFilter.Visible = true;
                    rdpFromDate.Visible = false;
                    rdpToDate.Visible = false;
                    lblActualDataDd2.Visible = false;
                    dtfrom.Visible = false;
                }
                else if (ddl_SpeciField.SelectedIndex == 5)
                {
                    GetGrade();
                    ddlspecified.Style["display"] = "normal";
                    lblActualDataDdl.Visible = true;
                    lblActualDataDdl.Text = "Grade";
                    ddl_ActualData.Visible = true;
                    txtFrom.Visible = false;
                    txtTo.Visible = false;
                    txtName.Visible = false;
                    btnFilter.Visible = true;
                    rdpFromDate.Visible = false;
                    rdpToDate.Visible = false;
                    lblActualDataDd2.Visible = false;
                    dtfrom.Visible = false;
                }
                else if (ddl_SpeciField.SelectedIndex == 6)
                {
                    GetEmployeeType();
                    ddlspecified.Style["display"] = "normal";
                    lblActualDataDdl.Visible = true;
                    lblActualDataDdl.Text = "Employee Type";
                    ddl_ActualData.Visible = true;
                    txtFrom.Visible = false;
                    txtTo.Visible = false;
                    txtName.Visible = false;
                    btnFilter.Visible = true;
                    rdpFromDate.Visible = false;
                    rdpToDate.Visible = false;
                    lblActualDataDd2.Visible = false;
                    dtfrom.Visible = false;
                }
                else if (ddl_SpeciField.SelectedIndex == 7)
                {
                    GetShift();
                    ddlspecified.Style["display"] = "normal";
                    lblActualDataDdl.Visible = true;
                    lblActualDataDdl.Text = "Shift";
                    ddl_ActualData.Visible = true;
                    txtFrom.Visible = false;
                    txtTo.Visible = false;
                    txtName.Visible = false;
                    btnFilter.Visible = true;
                    rdpFromDate.Visible = false;
                    rdpToDate.Visible = false;
                    lblActualDataDd2.Visible = false;
                    dtfrom.Visible = false;
                }
                else if (ddl_SpeciField.SelectedIndex == 8)
                {
                    // Date-range filters hide the list cell and show both pickers.
                    // SearchCriteriaNew adds the range only when both pickers hold a date.
                    ddlspecified.Style["display"] = "none";
                    lblActualDataDdl.Visible = true;
                    lblActualDataDd2.Visible = true;
                    lblActualDataDdl.Text = "From";
                    lblActualDataDd2.Text = "To";
                    rdpFromDate.Visible = true;
                    rdpToDate.Visible = true;
                    txtFrom.Visible = false;
                    txtTo.Visible = false;
                    txtName.Visible = false;
                    btnFilter.Visible = true;
                    ddl_ActualData.Visible = false;
                }
                else if (ddl_SpeciField.SelectedIndex == 9)
                {
                    ddlspecified.Style["display"] = "none";
                    lblActualDataDdl.Visible = true;
                    lblActualDataDd2.Visible = true;
                    lblActualDataDdl.Text = "From";
                    lblActualDataDd2.Text = "To";
                    rdpFromDate.Visible = true;
                    rdpToDate.Visible = true;
                    txtFrom.Visible = false;
                    txtTo.Visible = false;
                    txtName.Visible = false;
                    btnFilter.Visible = true;
                    ddl_ActualData.Visible = false;
                }
                else if (ddl_SpeciField.SelectedIndex == 0)
                {

                    // Position 0 removes the filter. The value list is emptied and both pickers
                    // are cleared, so no old selection or date feeds SearchCriteriaNew on the next
                    // bind.
                    ddl_ActualData.Items.Clear();
                    btnFilter.Visible = false;
                    lblActualDataDdl.Visible = false;
                    ddl_ActualData.Visible = false;
                    rdpFromDate.Visible = false;
                    txtFrom.Visible = false;
                    txtTo.Visible = false;
                    txtName.Visible = false;
                    rdpFromDate.Clear();
                    rdpToDate.Clear();
                    rdpToDate.Visible = false;
                    lblActualDataDd2.Visible = false;
                    dtfrom.Visible = false;
                }

                else if (ddl_SpeciField.SelectedIndex == 10)
                {
                    // The name filter shows only txtName. The label's text changes here, but its
                    // visibility stays as the previous choice left it.
                    ddlspecified.Style["display"] = "none";
                    lblActualDataDdl.Text = "Employee Name";
                    lblActualDataDd2.Text = "";
                    rdpFromDate.Visible = false;
                    rdpToDate.Visible = false;
                    txtFrom.Visible = false;
                    txtTo.Visible = false;
                    txtName.Visible = true;
                    btnFilter.Visible = true;
                    ddl_ActualData.Visible = false;
                }

                else if (ddl_SpeciField.SelectedValue == "11")
                {
                    // The code-range filter uses the two text boxes. SearchCriteriaNew parses
                    // their contents as integers, so non-numeric text makes it throw.
                    ddlspecified.Style["display"] = "none";
                    lblActualDataDdl.Visible = true;
                    lblActualDataDd2.Visible = true;
                    lblActualDataDdl.Text = "From";
                    lblActualDataDd2.Text = "To";
                    rdpFromDate.Visible = false;
                    rdpToDate.Visible = false;
                    txtFrom.Visible = true;
                    txtTo.Visible = true;
                    txtName.Visible = false;
                    btnFilter.Visible = true;
                    ddl_ActualData.Visible = false;
                }

                else if (ddl_SpeciField.SelectedValue == "12")
                {
                    // Shows only the filter button with blank labels; SearchCriteriaNew has no
                    // condition for this value.
                    ddlspecified.Style["display"] = "none";
                    lblActualDataDdl.Visible = true;
                    lblActualDataDd2.Visible = true;
                    lblActualDataDdl.Text = "";
                    lblActualDataDd2.Text = "";
                    rdpFromDate.Visible = false;
                    rdpToDate.Visible = false;
                    txtFrom.Visible = false;
                    txtTo.Visible = false;
                    txtName.Visible = false;
                    btnFilter.Visible = true;
                    ddl_ActualData.Visible = false;
                }
                // Set after every choice, including position 0, so the hidden field always returns
                // to the client as 1 once a filter field has been changed.
                Hhide.Value = "1";
            }
            catch (Exception ex)
            {
                // A failed lookup load ends up here. Inputs set before the failing call keep their
                // new state, and the rest are left as they were.
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }
        #endregion

        #region Grid Events
        /// <summary>
        /// Handles the grid's row commands. EditAtten and CancelAtten swap each cell between its
        /// read-only label and its editor, UpdateAtten saves an edited row and AddNew saves the
        /// footer row. The else below belongs to the CancelAtten test, so an EditAtten command also
        /// enters it but matches neither save branch.
        /// </summary>
        protected void GridTeamAttendance_ItemCommand(object source, Telerik.Web.UI.GridCommandEventArgs e)
        {
            if (e.CommandName.Equals("EditAtten"))
            {
            

                // Each cell is found by its column unique name, then the template control by its
                // ID. A missing ID gives null, and the visibility lines below would then throw.
                GridDataItem dataItem = (GridDataItem)e.Item;
                ImageButton btnUpdate = (ImageButton)dataItem["Action"].FindControl("lnkUpdate");
                ImageButton btnCancel = (ImageButton)dataItem["Action"].FindControl("lnkCancel");
                ImageButton btnedit = (ImageButton)dataItem["Action"].FindControl("lnkEdit");

                Label lblEmpID = (Label)dataItem["EMP_ID"].FindControl("lblEmpId");
                RadComboBox ddlEditEmpId = (RadComboBox)dataItem["EMP_ID"].FindControl("ddlEditEmpId");

                Label lblDate = (Label)dataItem["EA_DATE"].FindControl("lblDate");
                RadDatePicker editDate = (RadDatePicker)dataItem["EA_DATE"].FindControl("rdpEditDate");

                Label lblDepatureDate = (Label)dataItem["EA_DEPARTURE_DATE"].FindControl("lblDepartureDate");
                RadDatePicker editDepatureDate = (RadDatePicker)dataItem["EA_DEPARTURE_DATE"].FindControl("rdpEditDepartureDate");

                Label lblTimeIn = (Label)dataItem["EA_IN"].FindControl("lblTimeIn");
                RadTimePicker editTimeIn = (RadTimePicker)dataItem["EA_IN"].FindControl("tpEditTimeIn");

                Label lblTimeOut = (Label)dataItem["EA_OUT"].FindControl("lblTimeOut");
                RadTimePicker editTimeOut = (RadTimePicker)dataItem["EA_OUT"].FindControl("tpEditTimeOut");

                Label lblRemarks = (Label)dataItem["EA_REMARKS"].FindControl("lblRemarks");
                TextBox editRemark = (TextBox)dataItem["EA_REMARKS"].FindControl("txtRemarksEdit");

                // Only members of the admin group get the editors; everyone else keeps the
                // read-only labels and the edit button.
                if (CheckAdminGroup(CommonMethods.UserContext.EmployeeID))
                {
                    lblEmpID.Visible = false; lblDate.Visible = false; lblDepatureDate.Visible = false; lblTimeIn.Visible = false; lblTimeOut.Visible = false; lblRemarks.Visible = false;
                    btnedit.Visible = false;
                    btnUpdate.Visible = true; btnCancel.Visible = true; ddlEditEmpId.Visible = true; editDate.Visible = true; editDepatureDate.Visible = true; editTimeIn.Visible = true; editTimeOut.Visible = true; editRemark.Visible = true;
                }
                else
                {
                    lblEmpID.Visible = true; btnedit.Visible = true; lblDate.Visible = true; lblTimeOut.Visible = true; lblDepatureDate.Visible = true; lblTimeIn.Visible = true; lblRemarks.Visible = true;
                    btnUpdate.Visible = false; btnCancel.Visible = false; ddlEditEmpId.Visible = false; editDate.Visible = false; editTimeIn.Visible = false; editTimeOut.Visible = false; editRemark.Visible = false; editDepatureDate.Visible = false;
                }

                // Registers a client call to $.hideprogress(). Every branch uses the same type and
                // key, and ASP.NET registers a given key only once per request.
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }

            if (e.CommandName.Equals("CancelAtten"))
            {
                GridDataItem dataItem = (GridDataItem)e.Item;
                ImageButton btnUpdate = (ImageButton)dataItem["Action"].FindControl("lnkUpdate");
                ImageButton btnCancel = (ImageButton)dataItem["Action"].FindControl("lnkCancel");
                ImageButton btnedit = (ImageButton)dataItem["Action"].FindControl("lnkEdit");

                Label lblEmpID = (Label)dataItem["EMP_ID"].FindControl("lblEmpId");
                RadComboBox ddlEditEmpId = (RadComboBox)dataItem["EMP_ID"].FindControl("ddlEditEmpId");

                Label lblDate = (Label)dataItem["EA_DATE"].FindControl("lblDate");
                RadDatePicker editDate = (RadDatePicker)dataItem["EA_DATE"].FindControl("rdpEditDate");

                Label lblDepatureDate = (Label)dataItem["EA_DEPARTURE_DATE"].FindControl("lblDepartureDate");
                RadDatePicker editDepatureDate = (RadDatePicker)dataItem["EA_DEPARTURE_DATE"].FindControl("rdpEditDepartureDate");

                Label lblTimeIn = (Label)dataItem["EA_IN"].FindControl("lblTimeIn");
                RadTimePicker editTimeIn = (RadTimePicker)dataItem["EA_IN"].FindControl("tpEditTimeIn");

                Label lblTimeOut = (Label)dataItem["EA_OUT"].FindControl("lblTimeOut");
                RadTimePicker editTimeOut = (RadTimePicker)dataItem["EA_OUT"].FindControl("tpEditTimeOut");

                Label lblRemarks = (Label)dataItem["EA_REMARKS"].FindControl("lblRemarks");
                TextBox editRemark = (TextBox)dataItem["EA_REMARKS"].FindControl("txtRemarksEdit");

                // Cancel restores the labels and the edit button and hides all editors and the
                // save/cancel buttons. No data is read or written.
                lblEmpID.Visible = true; btnedit.Visible = true; lblDate.Visible = true; lblDepatureDate.Visible = true; lblTimeIn.Visible = true; lblTimeOut.Visible = true; lblRemarks.Visible = true;
                btnUpdate.Visible = false; btnCancel.Visible = false; editDate.Visible = false; editDepatureDate.Visible = false; editTimeIn.Visible = false; editTimeOut.Visible = false; ddlEditEmpId.Visible = false; editRemark.Visible = false;

                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
            else
            {
                #region Edit Command

                // Saving checks admin-group membership again, so a posted UpdateAtten from a
                // non-member does nothing.
                if (e.CommandName.Equals("UpdateAtten") && CheckAdminGroup(CommonMethods.UserContext.EmployeeID))
                {
                    GridDataItem dataItem = (GridDataItem)e.Item;

                    RadDatePicker editDate = (RadDatePicker)dataItem["EA_DATE"].FindControl("rdpEditDate");
                    RadDatePicker editDepartureDate = (RadDatePicker)dataItem["EA_DEPARTURE_DATE"].FindControl("rdpEditDepartureDate");
                    RadTimePicker editTimeIn = (RadTimePicker)dataItem["EA_IN"].FindControl("tpEditTimeIn");
                    RadTimePicker editTimeOut = (RadTimePicker)dataItem["EA_OUT"].FindControl("tpEditTimeOut");
                    RadComboBox ddlEditEmpId = (RadComboBox)dataItem["EMP_ID"].FindControl("ddlEditEmpId");
                    TextBox editRemark = (TextBox)dataItem["EA_REMARKS"].FindControl("txtRemarksEdit");

                    // The row's CLP_ID data key becomes the period number, so an edited row keeps
                    // its own period instead of taking today's period as AddNew does.
                    string edit =
                    dataItem.OwnerTableView.DataKeyValues[dataItem.ItemIndex]["CLP_ID"].ToString();
                    try
                    {
                        IBLEmployeeAttendance objBLEmployeeAttendance = EssBLFactory.GetEmployeeAttendance();
                        IEnvelope objEnvelope = new Envelope();
                        EmployeeAttendanceSchema objEmployeeAttendanceSchema = new EmployeeAttendanceSchema();
                        int i = 0;
                        // Index 0 is the placeholder with value 0 added in ItemDataBound; if it is
                        // still selected, no employee ID is set.
                        if (ddlEditEmpId.SelectedIndex > 0)
                            objEmployeeAttendanceSchema.EmployeeID = ddlEditEmpId.SelectedValue;
                        objEmployeeAttendanceSchema.PeriodNo = edit;

                        // Day gets the English day name of the arrival date from
                        // DayOfWeek.ToString(), for example Monday. Fields whose picker is empty
                        // are not set on the schema.
                        if (editDate.SelectedDate.HasValue)
                        {
                            objEmployeeAttendanceSchema.Date = editDate.SelectedDate.Value;
                            objEmployeeAttendanceSchema.Day = editDate.SelectedDate.Value.DayOfWeek.ToString();
                        }
                        if (editDepartureDate.SelectedDate.HasValue)
                        {

                            objEmployeeAttendanceSchema.DepartureDate = editDepartureDate.SelectedDate.Value;

                        }
                        if (editTimeIn.SelectedDate.HasValue)
                            objEmployeeAttendanceSchema.TimeIn = editTimeIn.SelectedDate.Value;
                        if (editTimeOut.SelectedDate.HasValue)
                            objEmployeeAttendanceSchema.TimeOut = editTimeOut.SelectedDate.Value;
                        // Work hours combine the arrival date with time-in and the departure date
                        // with time-out in CalculateWorkHours; any missing part gives 0.
                        objEmployeeAttendanceSchema.WorkHours = Convert.ToDecimal(CalculateWorkHours(objEmployeeAttendanceSchema.TimeIn, objEmployeeAttendanceSchema.TimeOut, objEmployeeAttendanceSchema.Date, objEmployeeAttendanceSchema.DepartureDate));
                        // The three update-source flags and Status are all reset to 0 on every
                        // manual save from this page.
                        objEmployeeAttendanceSchema.UpdateRecordBySync = 0;
                        objEmployeeAttendanceSchema.UpdateRecordByImmediate = 0;
                        objEmployeeAttendanceSchema.UpdateRecordByHRDpt = 0;
                        objEmployeeAttendanceSchema.Status = 0;
                        objEmployeeAttendanceSchema.Remarks = editRemark.Text;
                        objEnvelope.SetMaster(objEmployeeAttendanceSchema);
                        // The save counts as successful only when Edit returns 1. Any other value
                        // leaves the grid and message unchanged and registers no hideprogress
                        // call.
                        i = objBLEmployeeAttendance.Edit(objEnvelope);
                        if (i == 1)
                        {
                            // The employee combo is refilled for the current team type before the
                            // grid is rebound, in the same order as at page load.
                            if (rbAdminTeam.Checked)

                                BindAdminstrativeTeamToGrid(CommonMethods.UserContext.EmployeeID);
                            else if (rbAllEmployee.Checked)
                                BindAllEmployeesToGrid(CommonMethods.UserContext.EmployeeID);
                            else
                                BindFunctionalTeamToGrid(CommonMethods.UserContext.EmployeeID);
                            GridTeamAttendance.DataBind();


                            imgsuccess.Visible = true;
                            imgerror.Visible = false;
                            Utilities.SetMessage(lblMessage, "Record Updated Successfully", MessageType.Success);

                            ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);

                        }
                    }
                    catch (Exception objException)
                    {
                        imgsuccess.Visible = false;
                        imgerror.Visible = true;

                        string gsMessage = Utilities.GetExceptionMessage(objException.Message);
                        if (gsMessage != null)
                            Utilities.SetMessage(lblMessage, gsMessage, MessageType.Error);
                        else
                            Utilities.SetMessage(lblMessage, objException.Message, MessageType.Error);

                        // The progress indicator is also hidden on failure, so the client is not
                        // left waiting.
                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);

                    }
                    #endregion
                }
                else if (e.CommandName == "AddNew")
                {
                    try
                    {
                        IBLEmployeeAttendance objBLEmployeeAttendance = EssBLFactory.GetEmployeeAttendance();
                        IEnvelope objEnvelope = new Envelope();
                        EmployeeAttendanceSchema objEmployeeAttendanceSchema = new EmployeeAttendanceSchema();
                        int i = 0;
                        // AddNew is raised from the footer row, so the inputs are its Add-prefixed
                        // controls. The cast to GridFooterItem fails if the command comes from any
                        // other item type.
                        GridFooterItem footerItem = (GridFooterItem)e.Item;
                        RadComboBox ddlEmpId = (RadComboBox)footerItem["EMP_ID"].FindControl("ddlAddEmpId");
                        RadDatePicker editDate = (RadDatePicker)footerItem["EA_DATE"].FindControl("rdpAddDate");
                        RadDatePicker editDepaturDate = (RadDatePicker)footerItem["EA_DEPARTURE_DATE"].FindControl("rdpAddDepartureDate");
                        RadTimePicker editTimeIn = (RadTimePicker)footerItem["EA_IN"].FindControl("tpAddTimeIn");
                        RadTimePicker editTimeOut = (RadTimePicker)footerItem["EA_OUT"].FindControl("tpAddTimeOut");
                        TextBox txtRemarks = (TextBox)footerItem["EA_REMARKS"].FindControl("txtRemarksAdd");


                        // As in UpdateAtten, the placeholder at index 0 leaves EmployeeID unset.
                        if (ddlEmpId.SelectedIndex > 0)
                            objEmployeeAttendanceSchema.EmployeeID = ddlEmpId.SelectedValue;
                        // New rows are filed under the period that contains today, looked up
                        // through PopulateCalenderPeriod, whatever attendance date the user
                        // picked.
                        objEmployeeAttendanceSchema.PeriodNo = PopulateCalenderPeriod().ToString();

                        if (editDate.SelectedDate.HasValue)
                        {
                            objEmployeeAttendanceSchema.Date = editDate.SelectedDate.Value;
                            objEmployeeAttendanceSchema.Day = editDate.SelectedDate.Value.DayOfWeek.ToString();
                        }

                        if (editDepaturDate.SelectedDate.HasValue)
                        {
                            objEmployeeAttendanceSchema.DepartureDate =  editDepaturDate.SelectedDate.Value;
                        }
                        
                        if (editTimeIn.SelectedDate.HasValue)
                            objEmployeeAttendanceSchema.TimeIn = editTimeIn.SelectedDate.Value;
                        if (editTimeOut.SelectedDate.HasValue)
                            objEmployeeAttendanceSchema.TimeOut = editTimeOut.SelectedDate.Value;
                        // Same calculation as in UpdateAtten: a missing date or time on either
                        // side stores 0 hours.
                        objEmployeeAttendanceSchema.WorkHours = Convert.ToDecimal(CalculateWorkHours(objEmployeeAttendanceSchema.TimeIn, objEmployeeAttendanceSchema.TimeOut, objEmployeeAttendanceSchema.Date,objEmployeeAttendanceSchema.DepartureDate));
                        objEmployeeAttendanceSchema.UpdateRecordBySync = 0;
                        objEmployeeAttendanceSchema.UpdateRecordByImmediate = 0;
                        objEmployeeAttendanceSchema.UpdateRecordByHRDpt = 0;
                        objEmployeeAttendanceSchema.Status = 0;
                        objEmployeeAttendanceSchema.Remarks = txtRemarks.Text;
                        objEnvelope.SetMaster(objEmployeeAttendanceSchema);
                        // Insert counts as successful only when it returns 1, and only then do the
                        // rebind and success message below run.
                        i = objBLEmployeeAttendance.Insert(objEnvelope);
                        if (i == 1)
                        {
                            if (rbAdminTeam.Checked)

                                BindAdminstrativeTeamToGrid(CommonMethods.UserContext.EmployeeID);
                            else if (rbAllEmployee.Checked)
                                BindAllEmployeesToGrid(CommonMethods.UserContext.EmployeeID);
                            else
                                BindFunctionalTeamToGrid(CommonMethods.UserContext.EmployeeID);

                            GridTeamAttendance.DataBind();

                            imgsuccess.Visible = true;
                            imgerror.Visible = false;
                            Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Success);
                            ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);

                        }
                    }
                    catch (Exception objException)
                    {
                        imgsuccess.Visible = false;
                        imgerror.Visible = true;
                        string gsMessage = Utilities.GetExceptionMessage(objException.Message);
                        if (gsMessage != null)
                            Utilities.SetMessage(lblMessage, gsMessage, MessageType.Error);
                        else
                            Utilities.SetMessage(lblMessage, objException.Message, MessageType.Error);

                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }
            }
        }
        /// <summary>
        /// Supplies grid data whenever RadGrid asks for it, such as on paging or sorting. Explicit
        /// rebinds are skipped because the command handlers already bind the grid themselves.
        /// </summary>
        protected void GridTeamAttendance_NeedDataSource(object source, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
        {
            try
            {

                if (e.RebindReason != GridRebindReason.ExplicitRebind)
                {
                   
                    // Only the all-employees choice sets a DataSource here; the functional and
                    // administrative binds refill ddlEmployees and leave the grid's source as it
                    // was. The fallback here is administrative, while Page_Load falls back to
                    // functional.
                    if (rbFuncTeam.Checked)
                        BindFunctionalTeamToGrid(CommonMethods.UserContext.EmployeeID);
                    else if (rbAllEmployee.Checked)
                        BindAllEmployees_NeedDataSource(CommonMethods.UserContext.EmployeeID);
                    else
                        BindAdminstrativeTeamToGrid(CommonMethods.UserContext.EmployeeID);

                    GridTeamAttendance.Visible = true;
                    // Saves the grid's current page size for this user under the screen name held
                    // in HScreenName, on every data request that reaches this point.
                    UXUtilities.InsertScreenSettings(CommonMethods.UserContext.UserID, HScreenName.Value, GridTeamAttendance.PageSize);
                }
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }
        /// <summary>
        /// Runs for each grid item. For data rows not in edit mode it fills the row's ddlEditEmpId
        /// with a placeholder plus the team's employees and preselects the row's employee; for the
        /// footer it fills ddlAddEmpId. Every row issues its own employee query, so the page size
        /// sets the number of calls.
        /// </summary>
        protected void GridTeamAttendance_ItemDataBound(object sender, GridItemEventArgs e)
        {
            // Built once per item, but passed to the business layer only when a filter field other
            // than position 0 is chosen.
            string strSearch = SearchCriteriaNew();
            if (e.Item is GridDataItem && !e.Item.IsInEditMode)
            {
                if (rbFuncTeam.Checked)
                {
                    IBLEmployee objBLEmployee = SetupBLFactory.GetEmployee();
                    IEnvelope objEnvelope = new Envelope();
                    // SetDetail carries the filter text and SetMaster the signed-in employee ID;
                    // the business layer returns the team list for that pair.
                    if (ddl_SpeciField.SelectedIndex > 0)
                    {
                        objEnvelope.SetDetail(strSearch);
                    }

                    objEnvelope.SetMaster(CommonMethods.UserContext.EmployeeID);
                    DataSet ds = new DataSet();
                    ds = (DataSet)objBLEmployee.GetSelectFunctionalToTeam(objEnvelope).GetMaster();

                    // An empty team leaves the combo without items and clears any error message
                    // instead of raising one.
                    if (ds.Tables[0].Rows.Count > 0)
                    {

                        // The placeholder value 0 is the entry that UpdateAtten's SelectedIndex >
                        // 0 check skips.
                        RadComboBoxItem list = new RadComboBoxItem();
                        list.Value = "0";
                        list.Text = "Please Select";

                        GridDataItem gr = (GridDataItem)e.Item;
                        RadComboBox ddlEditEmpId = (RadComboBox)gr["EMP_ID"].FindControl("ddlEditEmpId");
                        // FindControl returns null when the row's template has no ddlEditEmpId,
                        // and then the row is left alone.
                        if (ddlEditEmpId != null)
                        {
                            ddlEditEmpId.Items.Add(list);
                            foreach (DataRow row in ds.Tables[0].Rows)
                            {
                                RadComboBoxItem item = new RadComboBoxItem();
                                item.Value = row["EMP_ID"].ToString();
                                item.Text = row["EMPFULLNAME"].ToString();
                                ddlEditEmpId.Items.Add(item);
                            }
                            // The row's EMP_ID data key picks the item to preselect. The
                            // placeholder is skipped, only the text before the first comma of each
                            // item's value is compared (a value without a comma is compared
                            // whole), and the first match wins.
                            string editID =
                            e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["EMP_ID"].ToString();
                            foreach (RadComboBoxItem li in ddlEditEmpId.Items)
                            {
                                if (li.Value == "0")
                                {
                                    continue;
                                }
                                string val = li.Value;
                                string[] parts = val.Split(new
                                char[] { ',' });
                                if (parts[0].Equals(editID))
                                {
                                    li.Selected = true;
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        imgerror.Visible = false;
                        lblMessage.Text = "";
                    }
                }
                else if (rbAdminTeam.Checked)
                {
                    // Same fill as the functional branch, but the list comes from the
                    // administrative team query.
                    IBLEmployee objBLEmployee = SetupBLFactory.GetEmployee();
                    IEnvelope objEnvelope = new Envelope();
                    if (ddl_SpeciField.SelectedIndex > 0)
                    {
                        objEnvelope.SetDetail(strSearch);
                    }
                    objEnvelope.SetMaster(CommonMethods.UserContext.EmployeeID);
                    DataSet ds = new DataSet();
                    ds = (DataSet)objBLEmployee.GetSelectAdminstrativeToTeam(objEnvelope).GetMaster();
                 
                    if (ds.Tables[0].Rows.Count > 0)
                    {

                        RadComboBoxItem list = new RadComboBoxItem();
                        list.Value = "0";
                        list.Text = "Please Select";

                        GridDataItem gr = (GridDataItem)e.Item;
                        RadComboBox ddlEditEmpId = (RadComboBox)gr["EMP_ID"].FindControl("ddlEditEmpId");
                        if (ddlEditEmpId != null)
                        {
                            ddlEditEmpId.Items.Add(list);
                            foreach (DataRow row in ds.Tables[0].Rows)
                            {
                                RadComboBoxItem item = new RadComboBoxItem();
                                item.Value = row["EMP_ID"].ToString();
                                item.Text = row["EMPFULLNAME"].ToString();
                                ddlEditEmpId.Items.Add(item);
                            }
                            string editID =
                            e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["EMP_ID"].ToString();
                            foreach (RadComboBoxItem li in ddlEditEmpId.Items)
                            {
                                if (li.Value == "0")
                                {
                                    continue;
                                }
                                string val = li.Value;
                                string[] parts = val.Split(new
                                char[] { ',' });
                                if (parts[0].Equals(editID))
                                {
                                    li.Selected = true;
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        imgerror.Visible = false;
                        lblMessage.Text = "";
                    }
                }
                else if (rbAllEmployee.Checked)
                {
                    // Same fill again, with the list from the all-admin-employees query.
                    IBLEmployee objBLEmployee = SetupBLFactory.GetEmployee();
                    IEnvelope objEnvelope = new Envelope();
                    if (ddl_SpeciField.SelectedIndex > 0)
                    {
                        objEnvelope.SetDetail(strSearch);
                    }
                    objEnvelope.SetMaster(CommonMethods.UserContext.EmployeeID);
                    DataSet ds = new DataSet();
                    ds = (DataSet)objBLEmployee.GetSelectAllAdminEmployees(    objEnvelope).GetMaster();

                    if (ds.Tables[0].Rows.Count > 0)
                    {

                        RadComboBoxItem list = new RadComboBoxItem();
                        list.Value = "0";
                        list.Text = "Please Select";

                        GridDataItem gr = (GridDataItem)e.Item;
                        RadComboBox ddlEditEmpId = (RadComboBox)gr["EMP_ID"].FindControl("ddlEditEmpId");
                        if (ddlEditEmpId != null)
                        {
                            ddlEditEmpId.Items.Add(list);
                            foreach (DataRow row in ds.Tables[0].Rows)
                            {
                                RadComboBoxItem item = new RadComboBoxItem();
                                item.Value = row["EMP_ID"].ToString();
                                item.Text = row["EMPFULLNAME"].ToString();
                                ddlEditEmpId.Items.Add(item);
                            }
                            string editID =
                            e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["EMP_ID"].ToString();
                            foreach (RadComboBoxItem li in ddlEditEmpId.Items)
                            {
                                if (li.Value == "0")
                                {
                                    continue;
                                }
                                string val = li.Value;
                                string[] parts = val.Split(new
                                char[] { ',' });
                                if (parts[0].Equals(editID))
                                {
                                    li.Selected = true;
                                    break;
                                }
                            }
                        }
                    }else
                    {
                        imgerror.Visible = false;
                        lblMessage.Text = "";
                    }

                }
            }
            // The footer fill for the add row needs no preselection because there is no existing
            // employee yet.
            if (e.Item is GridFooterItem && !e.Item.IsInEditMode)
            {
                if (rbFuncTeam.Checked)
                {
                    IBLEmployee objBLEmployee = SetupBLFactory.GetEmployee();
                    IEnvelope objEnvelope = new Envelope();
                    if (ddl_SpeciField.SelectedIndex > 0)
                    {
                        objEnvelope.SetDetail(strSearch);
                    }
                    objEnvelope.SetMaster(CommonMethods.UserContext.EmployeeID);
                    DataSet ds = new DataSet();
                    ds = (DataSet)objBLEmployee.GetSelectFunctionalToTeam(objEnvelope).GetMaster();
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        RadComboBoxItem list = new RadComboBoxItem();
                        list.Value = "0";
                        list.Text = "Please Select";
                        GridFooterItem gr = (GridFooterItem)e.Item;
                        // The footer's combo is ddlAddEmpId, which AddNew reads; a footer without
                        // it is skipped.
                        RadComboBox ddl = (RadComboBox)gr["EMP_ID"].FindControl("ddlAddEmpId");
                        if (ddl != null)
                        {
                            ddl.Items.Add(list);
                            foreach (DataRow row in ds.Tables[0].Rows)
                            {
                                RadComboBoxItem item = new RadComboBoxItem();
                                item.Value = row["EMP_ID"].ToString();
                                item.Text = row["EMPFULLNAME"].ToString();
                                ddl.Items.Add(item);
                            }
                        }
                    }
                    else
                    {
                        imgerror.Visible = false;
                        lblMessage.Text = "";
                    }
                }
                else if (rbAdminTeam.Checked)
                {
                    IBLEmployee objBLEmployee = SetupBLFactory.GetEmployee();
                    IEnvelope objEnvelope = new Envelope();
                    if (ddl_SpeciField.SelectedIndex > 0)
                    {
                        objEnvelope.SetDetail(strSearch);
                    }
                    objEnvelope.SetMaster(CommonMethods.UserContext.EmployeeID);
                    DataSet ds = new DataSet();
                    ds = (DataSet)objBLEmployee.GetSelectAdminstrativeToTeam(objEnvelope).GetMaster();
                    if (ds.Tables[0].Rows.Count > 0)
                    {

                        RadComboBoxItem list = new RadComboBoxItem();
                        list.Value = "0";
                        list.Text = "Please Select";

                        GridFooterItem gr = (GridFooterItem)e.Item;
                        RadComboBox ddl = (RadComboBox)gr["EMP_ID"].FindControl("ddlAddEmpId");
                        if (ddl != null)
                        {
                            ddl.Items.Add(list);
                            foreach (DataRow row in ds.Tables[0].Rows)
                            {
                                RadComboBoxItem item = new RadComboBoxItem();
                                item.Value = row["EMP_ID"].ToString();
                                item.Text = row["EMPFULLNAME"].ToString();
                                ddl.Items.Add(item);
                            }
                        }
                    }
                    else
                    {
                        imgerror.Visible = false;
                        lblMessage.Text = "";
                    }
                }
                else if (rbAllEmployee.Checked)
                {
                    IBLEmployee objBLEmployee = SetupBLFactory.GetEmployee();
                    IEnvelope objEnvelope = new Envelope();
                    if (ddl_SpeciField.SelectedIndex > 0)
                    {
                        objEnvelope.SetDetail(strSearch);
                    }
                    objEnvelope.SetMaster(CommonMethods.UserContext.EmployeeID);
                    DataSet ds = new DataSet();
                    ds = (DataSet)objBLEmployee.GetSelectAllAdminEmployees(objEnvelope).GetMaster();
                    if (ds.Tables[0].Rows.Count > 0)
                    {

                        RadComboBoxItem list = new RadComboBoxItem();
                        list.Value = "0";
                        list.Text = "Please Select";

                        GridFooterItem gr = (GridFooterItem)e.Item;
                        RadComboBox ddl = (RadComboBox)gr["EMP_ID"].FindControl("ddlAddEmpId");
                        if (ddl != null)
                        {
                            ddl.Items.Add(list);
                            foreach (DataRow row in ds.Tables[0].Rows)
                            {
                                RadComboBoxItem item = new RadComboBoxItem();
                                item.Value = row["EMP_ID"].ToString();
                                item.Text = row["EMPFULLNAME"].ToString();
                                ddl.Items.Add(item);
                            }
                        }
                    }
                    else
                    {
                        imgerror.Visible = false;
                        lblMessage.Text = "";
                    }

                }
            }
        }
        #endregion
        #endregion

        #region Methods

        /// <summary>
        /// Sets the page title, shows the content column and blanks lblMessage; Page_Load calls it
        /// only on the first request.
        /// </summary>
        private void Onload()
        {
            contenttitle.InnerText = "Attendance Sheet";
            contentcolumnModal.Visible = true;
            Utilities.SetMessage(lblMessage, "", MessageType.Success);
        }

        /// <summary>
        /// Loads the signed-in employee's attendance from Monday of this week to today into the
        /// repeater. The loop steps back once for each day after Monday: on Thursday (DayOfWeek 4)
        /// it runs three times and lands on Monday. On Sunday (0) or Monday (1) it does not run,
        /// and the range is today only.
        /// </summary>
        private void MyAttendance()
        {
            IBLEmployeeAttendance objBLEmployeeAttendance = EssBLFactory.GetEmployeeAttendance();
            DateTime FromDate = DateTime.Now.Date;
            DateTime ToDate = DateTime.Now.Date;
            int CurrentDayOftheWeek = Convert.ToInt32(System.DateTime.Now.DayOfWeek);

            for (int i = 1; i < CurrentDayOftheWeek; i++)
            {
                FromDate = FromDate.AddDays(-1);
            }

            DataSet ds = (DataSet)objBLEmployeeAttendance.GetByEmpID(CommonMethods.UserContext.EmployeeID, FromDate, ToDate).GetMaster();
            rptMyAttendance.DataSource = ds.Tables[0];
            rptMyAttendance.DataBind();
            tbAttendance.Style["display"] = "";
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside the quoted literal it is placed in;
        /// it's becomes it''s, and null stays null.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Builds the extra WHERE text for the team and employee queries from ddl_SpeciField and
        /// its companion inputs, with no leading AND. Values 1–7 compare a PLAC column with
        /// ddl_ActualData's selected value, 8 and 9 give join-date or leave-date ranges, 10 a
        /// first-name LIKE and 11 an employee code range. Any other value, including the
        /// placeholder, returns an empty string.
        /// </summary>
        public string SearchCriteriaNew()
        {

            string leaveStatus = String.Empty;
            string EmpDesignation = string.Empty;
            string whereCondition = string.Empty;
            DateTime dtJoinDateFrom;
            DateTime dtJoinDateTo;
            StringBuilder SearchCondition = new StringBuilder();

            dtJoinDateFrom = Convert.ToDateTime(rdpFromDate.SelectedDate);
            dtJoinDateTo = Convert.ToDateTime(rdpToDate.SelectedDate);

            // SelectedIndex is -1 when nothing is selected, and then no condition is built. A
            // selected item whose value is not a number makes Convert.ToInt32 below throw.
            if (ddl_SpeciField.SelectedIndex < 0)
            {
                return SearchCondition.ToString();

            }
            else
            {
                if (Convert.ToInt32(ddl_SpeciField.SelectedValue) == 1)
                {
                    // Index 0 is the placeholder inserted by the Get loaders, so a condition is
                    // added only for a real selection. The value compared is the lookup ID, for
                    // example LOC_ID for locations.
                    if (ddl_ActualData.SelectedIndex > 0)
                        SearchCondition.Append(" PLAC.PL_LOCATION='" + EscapeSqlValue(Convert.ToString(ddl_ActualData.SelectedValue)) + "'  ");
                }
                else if (Convert.ToInt32(ddl_SpeciField.SelectedValue) == 2)
                {
                    if (ddl_ActualData.SelectedIndex > 0)
                        SearchCondition.Append(" PLAC.PL_DEPARTMENT='" + EscapeSqlValue(Convert.ToString(ddl_ActualData.SelectedValue)) + "'  ");
                }
                else if (Convert.ToInt32(ddl_SpeciField.SelectedValue) == 3)
                {
                    if (ddl_ActualData.SelectedIndex > 0)
                        SearchCondition.Append(" PLAC.pl_section='" + EscapeSqlValue(Convert.ToString(ddl_ActualData.SelectedValue)) + "'  ");

                }
                else if (Convert.ToInt32(ddl_SpeciField.SelectedValue) == 4)
                {
                    if (ddl_ActualData.SelectedIndex > 0)
                        SearchCondition.Append(" PLAC.PL_DESIGNATION='" + EscapeSqlValue(Convert.ToString(ddl_ActualData.SelectedValue)) + "'  ");

                }
                else if (Convert.ToInt32(ddl_SpeciField.SelectedValue) == 5)
                {
                    if (ddl_ActualData.SelectedIndex > 0)
                        SearchCondition.Append(" PLAC.PL_GRADE='" + EscapeSqlValue(Convert.ToString(ddl_ActualData.SelectedValue)) + "'  ");
                }
                else if (Convert.ToInt32(ddl_SpeciField.SelectedValue) == 6)
                {
                    if (ddl_ActualData.SelectedIndex > 0)
                        SearchCondition.Append(" PLAC.PL_EMPLOYEE_TYPE='" + EscapeSqlValue(Convert.ToString(ddl_ActualData.SelectedValue)) + "'  ");
                }
                else if (Convert.ToInt32(ddl_SpeciField.SelectedValue) == 7)
                {
                    if (ddl_ActualData.SelectedIndex > 0)
                        SearchCondition.Append(" PLAC.PL_SHIFT='" + EscapeSqlValue(Convert.ToString(ddl_ActualData.SelectedValue)) + "'  ");

                }

                else if (Convert.ToInt32(ddl_SpeciField.SelectedValue) == 8)
                {
                    // The range needs both pickers; if either is empty nothing is appended. Dates
                    // go in as quoted MM/dd/yyyy text, and BETWEEN includes both end days.
                    if (rdpFromDate.SelectedDate != null)
                    {
                        if (rdpToDate.SelectedDate != null)
                        {
                            SearchCondition.Append("EMP.EMP_JOINDATE  Between '" + Convert.ToDateTime(rdpFromDate.SelectedDate).ToString("MM/dd/yyyy") + "' AND '" + Convert.ToDateTime(rdpToDate.SelectedDate).ToString("MM/dd/yyyy") + "'  ");
                        }
                    }
                }
                else if (Convert.ToInt32(ddl_SpeciField.SelectedValue) == 9)
                {
                    if (rdpFromDate.SelectedDate != null)
                    {
                        if (rdpToDate.SelectedDate != null)
                        {
                            SearchCondition.Append("EMP.EMP_DATELEAVE  Between '" + Convert.ToDateTime(rdpFromDate.SelectedDate).ToString("MM/dd/yyyy") + "' AND '" + Convert.ToDateTime(rdpToDate.SelectedDate).ToString("MM/dd/yyyy") + "'  ");
                        }
                    }
                }
                else if (Convert.ToInt32(ddl_SpeciField.SelectedValue) == 10)
                {
                    // Matches first names that contain the text anywhere: an becomes
                    // EMP.EMP_FIRSTNAME like '%an%'.
                    if (Convert.ToString(txtName.Text).Length > 0)
                        SearchCondition.Append(" EMP.EMP_FIRSTNAME like '%" + EscapeSqlValue(Convert.ToString(txtName.Text)) + "%'  ");
                }
                else if (Convert.ToInt32(ddl_SpeciField.SelectedValue) == 11)
                {
                    // Each bound is parsed as an integer and written unquoted: From 100 and To 200
                    // give EMP.EMP_CODE >=100 followed by AND EMP.EMP_CODE <=200. Non-numeric text
                    // throws FormatException. If only To is filled, the text begins with AND.
                    if (Convert.ToString(txtFrom.Text).Length > 0)
                        SearchCondition.Append(" EMP.EMP_CODE >=" + Convert.ToInt32(txtFrom.Text) + "  ");

                    if (Convert.ToString(txtTo.Text).Length > 0)
                        SearchCondition.Append(" AND EMP.EMP_CODE <=" + Convert.ToInt32(txtTo.Text) + "  ");

                }
            }

            return SearchCondition.ToString();
        }

        /// <summary>
        /// Returns a BETWEEN fragment with no column name for the all-employees attendance query.
        /// When both search pickers hold dates it spans them; otherwise it spans Monday of this
        /// week to today.
        /// </summary>
        private string CurrentWeekAttendanceCriteria()
        {
            // Creates the default Enterprise Library database from configuration only to inspect
            // its provider; no command is run on it.
            Database db = DatabaseFactory.CreateDatabase();
            string strSearchCondition = string.Empty;
            DateTime FromDate = DateTime.Now.Date;
            DateTime ToDate = DateTime.Now.Date;

            DateTime dtJoinDateFrom;
            DateTime dtJoinDateTo;

            // Convert.ToDateTime of an empty nullable gives DateTime.MinValue, which the
            // comparisons with 01-01-0001 treat as an unset picker.
            dtJoinDateFrom = Convert.ToDateTime(rdpFromDateSearch.SelectedDate);
            dtJoinDateTo = Convert.ToDateTime(rdpToDateSearch.SelectedDate);

            if (dtJoinDateFrom != Convert.ToDateTime("01-01-0001") && dtJoinDateTo != Convert.ToDateTime("01-01-0001"))
            {
                FromDate = Convert.ToDateTime(rdpFromDateSearch.SelectedDate);
                ToDate = Convert.ToDateTime(rdpToDateSearch.SelectedDate);
            }
            string datepatt = string.Empty;
            datepatt = "DD/MM/YY";
            int CurrentDayOftheWeek = Convert.ToInt32(System.DateTime.Now.DayOfWeek);

            // The loop runs only while at least one picker is unset and steps back to Monday as in
            // MyAttendance. With both pickers set, their range is kept unchanged.
            for (int i = 1; i < CurrentDayOftheWeek && (dtJoinDateFrom == Convert.ToDateTime("01-01-0001") || dtJoinDateTo == Convert.ToDateTime("01-01-0001")); i++)
            {
                FromDate = FromDate.AddDays(-1);
            }

            // The provider's type name decides the literal form. Oracle gets TO_DATE with an
            // explicit MM/dd/yyyy mask, and any other provider gets bare quoted MM/dd/yyyy
            // strings.
            if(db.DbProviderFactory.ToString().Contains("OracleClient"))

                strSearchCondition = " BETWEEN TO_DATE('" +
                                                FromDate.ToString("MM/dd/yyyy") + "','MM/dd/yyyy') AND TO_DATE('" +
                                                 ToDate.ToString("MM/dd/yyyy")  + "','MM/dd/yyyy')";
            else
                strSearchCondition = " BETWEEN '" +
                                                FromDate.ToString("MM/dd/yyyy") + "' AND '" +
                                               ToDate.ToString("MM/dd/yyyy") + "'";
            return strSearchCondition;
        }

        /// <summary>
        /// Maps null or an empty string to 00:00:00 and returns any other string unchanged, so
        /// 08:30:00 stays 08:30:00.
        /// </summary>
        public string CheckNullAndString(string _value)
        {
            string _val = string.Empty;
            if (_value == "")
                _val = "00:00:00";
            else if (_value == null)
                _val = "00:00:00";
            else
                _val = _value;

            return _val;
        }

        /// <summary>
        /// Joins the arrival date with the time-in clock and the departure date with the time-out
        /// clock, then returns the gap as hours.minutes in a double. Any MinValue input, or a
        /// departure before the arrival, returns 0.
        /// </summary>
        private double CalculateWorkHours(DateTime _in, DateTime _out, DateTime _arrivalDate, DateTime _departureDate)
        {
            string strOut = _out.ToString("hh:mm:ss tt");
            string strOutDate = _departureDate.ToString("MM/dd/yyyy");
            string strJoin = strOutDate + ' ' + strOut;
            // Only the date part of _departureDate and the clock part of _out are used, so an
            // overnight shift needs a departure date one day after the arrival date.
            DateTime ext = new DateTime(_departureDate.Year, _departureDate.Month, _departureDate.Day, _out.Hour, _out.Minute, _out.Second);


            string strIn = _in.ToString("hh:mm:ss tt");
            string strInDate = _arrivalDate.ToString("MM/dd/yyyy");
            string strinJoin = strInDate + ' ' + strIn;
            DateTime en = new DateTime(_arrivalDate.Year, _arrivalDate.Month, _arrivalDate.Day, _in.Hour, _in.Minute, _in.Second);
            

            string WorkTime = string.Empty;
            double WorkHours = 0;
            // Checked before any subtraction, so a missing time or date on either side gives zero
            // hours instead of a span measured from year one.
            if (_in == DateTime.MinValue || _arrivalDate == DateTime.MinValue)
            {
                return WorkHours;
            }
            else if (_out == DateTime.MinValue || _departureDate == DateTime.MinValue)
            {
                return WorkHours;
            }
            else
            {
                // Minutes become two decimal digits, not a fraction of an hour. In at 09:15 and
                // out at 17:45 on the same day is 8 h 30 min, which gives the text 8.30 and the
                // value 8.3, not 8.5.
                if (en <= ext)
                {
                    TimeSpan ts = ext.Subtract(en);
                    WorkHours = Convert.ToDouble(ts.Hours + "." + ts.Minutes.ToString("00"));
                    return WorkHours;
                }
                else
                    return WorkHours;
            }
        }
        /// <summary>
        /// Asks the calendar-period business object for the number of the period that contains
        /// today; AddNew uses the result as the new row's period.
        /// </summary>
        private int PopulateCalenderPeriod()
        {
            IBLCalenderPeriod objBLCalenderPeriod;
            objBLCalenderPeriod = SetupBLFactory.GetCalenderPeriod();
            return objBLCalenderPeriod.GetPeriodByCurrentDate();
        }
        /// <summary>
        /// Fills ddlEmployees, not the grid. It clears the combo, adds a Please Select item with a
        /// null value at index 0, then adds one item per functional-team employee returned for the
        /// signed-in user and the current filter.
        /// </summary>
        private void BindFunctionalTeamToGrid(string _empId)
        {
            string strSearch = SearchCriteriaNew();
            // Clearing first stops repeated radio changes from piling up duplicate employees.
            ddlEmployees.Items.Clear();
            IBLEmployeeManualAttendance objBLEmployeeWorkCalendar = EssBLFactory.GetEmployeeManualAttendance();
            IEnvelope objEnvelope = new Envelope();

            // The filter from SearchCriteriaNew is sent even when it is empty, and the signed-in
            // employee ID goes in as the master value.
            objEnvelope.SetDetail(strSearch);
            objEnvelope.SetMaster(CommonMethods.UserContext.EmployeeID);
            DataSet ds = new DataSet();
            ds = (DataSet)objBLEmployeeWorkCalendar.GetFunctionalToTeam(objEnvelope).GetMaster();

            RadComboBoxItem list = new RadComboBoxItem();
            list.Value = null;
            list.Text = "Please Select";
            ddlEmployees.Items.Add(list);

            // With no rows only the placeholder remains, and any error message is cleared.
            if (ds.Tables[0].Rows.Count > 0)
            {
               
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    RadComboBoxItem item = new RadComboBoxItem();
                    item.Value = row["EMP_ID"].ToString();
                    item.Text = row["EMPFULLNAME"].ToString();
                    ddlEmployees.Items.Add(item);
                }
            }
            else
            {
                imgerror.Visible = false;
                lblMessage.Text = "";
            }
        }
        /// <summary>
        /// Same as BindFunctionalTeamToGrid, but the list comes from the administrative team query
        /// on the attendance business object.
        /// </summary>
        private void BindAdminstrativeTeamToGrid(string _empId)
        {
            string strSearch = SearchCriteriaNew();
            ddlEmployees.Items.Clear();
            IBLEmployeeAttendance objBLEmployeeWorkCalendar = EssBLFactory.GetEmployeeAttendance();
            IEnvelope objEnvelope = new Envelope();

            objEnvelope.SetDetail(strSearch);
            objEnvelope.SetMaster(CommonMethods.UserContext.EmployeeID);
            DataSet ds = new DataSet();
            ds = (DataSet)objBLEmployeeWorkCalendar.GetAdminstrativeToTeam(objEnvelope).GetMaster();
            RadComboBoxItem list = new RadComboBoxItem();
            list.Value = null;
            list.Text = "Please Select";
            ddlEmployees.Items.Add(list);
            if (ds.Tables[0].Rows.Count > 0)
            {
                
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    RadComboBoxItem item = new RadComboBoxItem();
                    item.Value = row["EMP_ID"].ToString();
                    item.Text = row["EMPFULLNAME"].ToString();
                    ddlEmployees.Items.Add(item);
                }
            }
            else
            {
                imgerror.Visible = false;
                lblMessage.Text = "";
            }
        }
        /// <summary>
        /// Binds attendance rows to the grid itself, over the current-week or picker range from
        /// CurrentWeekAttendanceCriteria, unlike the team binds. If the result has no tables the
        /// grid keeps its previous source.
        /// </summary>
        private void BindAllEmployeesToGrid(string _empId)
        {
            IBLEmployeeAttendance objBLEmployeeWorkCalendar = EssBLFactory.GetEmployeeAttendance();
            string strSearchCondition = CurrentWeekAttendanceCriteria();
            DataSet ds = (DataSet)objBLEmployeeWorkCalendar.GetAllEmployeesAttendance(strSearchCondition).GetMaster();
            if (ds.Tables.Count > 0)
            {
                GridTeamAttendance.DataSource = ds.Tables[0];

                GridTeamAttendance.DataBind();
                GridTeamAttendance.Visible = true;


            }
        }
        /// <summary>
        /// The NeedDataSource variant sets DataSource without calling DataBind, because RadGrid
        /// binds itself after that event.
        /// </summary>
        private void BindAllEmployees_NeedDataSource(string _empId)
        {
            IBLEmployeeAttendance objBLEmployeeWorkCalendar = EssBLFactory.GetEmployeeAttendance();
            string strSearchCondition = CurrentWeekAttendanceCriteria();
            DataSet ds = (DataSet)objBLEmployeeWorkCalendar.GetAllEmployeesAttendance(strSearchCondition).GetMaster();
            if (ds.Tables.Count > 0)
            {
                GridTeamAttendance.DataSource = ds.Tables[0];
                GridTeamAttendance.Visible = true;


            }
        }
        /// <summary>
        /// Returns the previous working day as MM/dd/yyyy. Monday goes back three days and Sunday
        /// two, both to Friday; every other day goes back one, so Saturday also gives Friday.
        /// </summary>
        private string GetOneDayPeriviousDate()
        {
            DateTime _yesterday = DateTime.Now.Date;
            if (DateTime.Now.DayOfWeek == DayOfWeek.Monday)
                _yesterday = _yesterday.AddDays(-3);
            else if (DateTime.Now.DayOfWeek == DayOfWeek.Sunday)
                _yesterday = _yesterday.AddDays(-2);
            else
                _yesterday = _yesterday.AddDays(-1);

            return _yesterday.ToString("MM/dd/yyyy");
        }
        /// <summary>
        /// Builds a bare BETWEEN clause from the search pickers for the own and team searches. Two
        /// dates give their range, and a single date gives that day as both ends. Oracle uses
        /// TO_DATE with yyyy-MM-dd and SqlClient uses quoted MM/dd/yyyy; any other provider, or two
        /// empty pickers, gives an empty string.
        /// </summary>
        private string DateCriteria()
        {
            string strSearchCondition = string.Empty;
            DateTime dtJoinDateFrom;
            DateTime dtJoinDateTo;

            dtJoinDateFrom = Convert.ToDateTime(rdpFromDateSearch.SelectedDate);
            dtJoinDateTo = Convert.ToDateTime(rdpToDateSearch.SelectedDate);

            Database db = DatabaseFactory.CreateDatabase();

            // The first else below pairs with the inner picker check and the second else with this
            // provider check, so the branches are Oracle, then SqlClient.
            if (db.DbProviderFactory.ToString().Contains("OracleClient"))
                if (dtJoinDateFrom != Convert.ToDateTime("01-01-0001") && dtJoinDateTo != Convert.ToDateTime("01-01-0001"))
                {
                    strSearchCondition = "Between TO_DATE('" +
                    Convert.ToDateTime(
                           (DateTime)rdpFromDateSearch.SelectedDate).ToString
                                   ("yyyy-MM-dd") +
                    "', 'yyyy-mm-dd') AND TO_DATE('" +
                    Convert.ToDateTime(
                           (DateTime)rdpToDateSearch.SelectedDate).ToString
                                    ("yyyy-MM-dd") + "', 'yyyy-mm-dd')";


                }
                else
                {
                    if (dtJoinDateFrom != Convert.ToDateTime("01-01-0001"))
                    {
                        strSearchCondition = "Between TO_DATE('" +
                                     Convert.ToDateTime(
                                     (DateTime)rdpFromDateSearch.SelectedDate).ToString
                                     ("yyyy-MM-dd") +
                                     "', 'yyyy-mm-dd') AND TO_DATE('" +
                                     Convert.ToDateTime(
                                     (DateTime)rdpFromDateSearch.SelectedDate).ToString
                                      ("yyyy-MM-dd") + "', 'yyyy-mm-dd')";

                    }

                    // Reached only when one picker is empty, so at most one of these two
                    // single-day clauses is built.
                    if (dtJoinDateTo != Convert.ToDateTime("01-01-0001"))
                    {
                        strSearchCondition = "Between TO_DATE('" +
                                    Convert.ToDateTime(
                                    (DateTime)rdpToDateSearch.SelectedDate).ToString
                                    ("yyyy-MM-dd") +
                                    "', 'yyyy-mm-dd') AND TO_DATE('" +
                                    Convert.ToDateTime(
                                    (DateTime)rdpToDateSearch.SelectedDate).ToString
                                     ("yyyy-MM-dd") + "', 'yyyy-mm-dd')";

                    }

                }
            else if (db.DbProviderFactory.ToString().Contains("SqlClient"))
             {
                 if (dtJoinDateFrom != Convert.ToDateTime("01-01-0001") && dtJoinDateTo != Convert.ToDateTime("01-01-0001"))
                 {
                     strSearchCondition = "Between '" +
                     Convert.ToDateTime(
                            (DateTime)rdpFromDateSearch.SelectedDate).ToString
                                    ("MM/dd/yyyy") +
                     "' AND '" +
                     Convert.ToDateTime(
                            (DateTime)rdpToDateSearch.SelectedDate).ToString
                                     ("MM/dd/yyyy") + "'";


                 }
                 else
                 {
                     if (dtJoinDateFrom != Convert.ToDateTime("01-01-0001"))
                     {
                         strSearchCondition = "Between '" +
                                      Convert.ToDateTime(
                                      (DateTime)rdpFromDateSearch.SelectedDate).ToString
                                      ("MM/dd/yyyy") +
                                      "' AND '" +
                                      Convert.ToDateTime(
                                      (DateTime)rdpFromDateSearch.SelectedDate).ToString
                                       ("MM/dd/yyyy") + "'";

                     }

                     if (dtJoinDateTo != Convert.ToDateTime("01-01-0001"))
                     {
                         strSearchCondition = "Between '" +
                                     Convert.ToDateTime(
                                     (DateTime)rdpToDateSearch.SelectedDate).ToString
                                     ("MM/dd/yyyy") +
                                     "' AND '" +
                                     Convert.ToDateTime(
                                     (DateTime)rdpToDateSearch.SelectedDate).ToString
                                      ("MM/dd/yyyy") + "'";

                     }

                 }
             }
           
            return strSearchCondition;
        }

        /// <summary>
        /// Builds an EA_DATE condition from the search pickers and loads team attendance into the
        /// grid. The text starts with AND and every clause ends with AND, so the trailing connector
        /// is cut before the query.
        /// </summary>
        private void TeamSearch()
        {
            DateTime dtJoinDateFrom;
            DateTime dtJoinDateTo;

            dtJoinDateFrom = Convert.ToDateTime(rdpFromDateSearch.SelectedDate);
            dtJoinDateTo = Convert.ToDateTime(rdpToDateSearch.SelectedDate);

            StringBuilder SearchCondition = new StringBuilder();
            SearchCondition.Append(" AND ");

            Database db = DatabaseFactory.CreateDatabase();

            // The provider test mirrors DateCriteria, but here the Oracle mask is MM/dd/yyyy and
            // any non-Oracle provider takes the quoted-string form.
            if (db.DbProviderFactory.ToString().Contains("OracleClient"))
                if (dtJoinDateFrom != Convert.ToDateTime("01-01-0001") && dtJoinDateTo != Convert.ToDateTime("01-01-0001"))
                {
                    SearchCondition.Append("EA_DATE Between TO_DATE('" +
                    rdpFromDateSearch.SelectedDate.Value.ToString("MM/dd/yyyy") + "','MM/dd/yyyy') AND TO_DATE('" +
                                  rdpToDateSearch.SelectedDate.Value.ToString("MM/dd/yyyy") + "','MM/dd/yyyy') AND ");

                   
                }
                else
                {
                    if (dtJoinDateFrom != Convert.ToDateTime("01-01-0001") )
                    {
                        SearchCondition.Append("EA_DATE Between TO_DATE('" +
                                      rdpFromDateSearch.SelectedDate.Value.ToString("MM/dd/yyyy") +
                                      "','MM/dd/yyyy') AND TO_DATE('" +
                                      rdpFromDateSearch.SelectedDate.Value.ToString("MM/dd/yyyy") + "','MM/dd/yyyy') AND ");

                    }

                    if (dtJoinDateTo != Convert.ToDateTime("01-01-0001"))
                    {
                        SearchCondition.Append("EA_DATE Between TO_DATE('" +
                                      rdpToDateSearch.SelectedDate.Value.ToString("MM/dd/yyyy") +
                                      "','MM/dd/yyyy') AND TO_DATE('" +
                                      rdpToDateSearch.SelectedDate.Value.ToString("MM/dd/yyyy") + "','MM/dd/yyyy') AND ");

                    }

                }
            else
            {
                if (dtJoinDateFrom != Convert.ToDateTime("01-01-0001") && dtJoinDateTo != Convert.ToDateTime("01-01-0001"))
                {
                    SearchCondition.Append("EA_DATE Between '" +
                                  Convert.ToDateTime(
                                  (DateTime)rdpFromDateSearch.SelectedDate).ToString
                                  ("MM/dd/yyyy") +
                                  "' AND '" +
                                  Convert.ToDateTime(
                                  (DateTime)rdpToDateSearch.SelectedDate).ToString
                                   ("MM/dd/yyyy") + "' AND ");

                }
                else
                {
                    if (dtJoinDateFrom != Convert.ToDateTime("01-01-0001"))
                    {
                        SearchCondition.Append("EA_DATE Between '" +
                                      Convert.ToDateTime(
                                      (DateTime)rdpFromDateSearch.SelectedDate).ToString
                                      ("MM/dd/yyyy") +
                                      "' AND '" +
                                      Convert.ToDateTime(
                                      (DateTime)rdpFromDateSearch.SelectedDate).ToString
                                       ("MM/dd/yyyy") + "' AND ");

                    }

                    if (dtJoinDateTo != Convert.ToDateTime("01-01-0001"))
                    {
                        SearchCondition.Append("EA_DATE Between '" +
                                      Convert.ToDateTime(
                                      (DateTime)rdpToDateSearch.SelectedDate).ToString
                                      ("MM/dd/yyyy") +
                                      "' AND '" +
                                      Convert.ToDateTime(
                                      (DateTime)rdpToDateSearch.SelectedDate).ToString
                                       ("MM/dd/yyyy") + "' AND ");

                    }

                }
            }
            

            IBLEmployeeAttendance objBLEmployeeWorkCalendar = EssBLFactory.GetEmployeeAttendance();
            DataSet ds = new DataSet();

            // The builder always starts with five characters, so this branch always runs.
            // Remove(Length - 5, 4) drops the last AND and keeps the final space, turning the text
            // that ends in AND into text that ends after the closing date. With both pickers empty
            // only a single space is left and is passed on.
            if (SearchCondition.Length >= 5)
            {
                SearchCondition = SearchCondition.Remove((SearchCondition.Length) - 5, 4);
                ds = (DataSet)objBLEmployeeWorkCalendar.GetTeamAttendaceByCri(SearchCondition.ToString()).GetMaster();
            }

            // The grid is rebound only when rows come back; an empty result leaves the previous
            // rows showing.
            if (ds.Tables[0].Rows.Count > 0)
            {
                GridTeamAttendance.DataSource = ds.Tables[0];
                GridTeamAttendance.DataBind();

                GridTeamAttendance.Visible = true;


            }
        }
        /// <summary>
        /// Fills the repeater with the signed-in employee's attendance. DateCriteria supplies the
        /// picker range. A RosterAttendence setting of 1 selects the roster query by employee code,
        /// and any other number selects the plain attendance query by employee ID.
        /// </summary>
        private void MyAttendanceSeach()
        {
            IBLEmployeeAttendance objBLEmployeeAttendance = EssBLFactory.GetEmployeeAttendance();
            DataSet ds = new DataSet();
            DataSet ds1 = new DataSet();

            string leaveStatus = String.Empty;
            
            string whereCondition = string.Empty;

            whereCondition = DateCriteria();
            // An empty criteria string means neither picker has a date or the provider matched no
            // branch. The plain query then covers this week from Monday to today, while the roster
            // query receives the empty criteria as it is.
            if (String.IsNullOrEmpty(whereCondition))
            {
                DateTime FromDate = DateTime.Now.Date;
                DateTime ToDate = DateTime.Now.Date;
                int CurrentDayOftheWeek = Convert.ToInt32(System.DateTime.Now.DayOfWeek);

                for (int i = 1; i < CurrentDayOftheWeek; i++)
                {
                    FromDate = FromDate.AddDays(-1);
                }
                // Reading .ToString() on a missing setting throws, and a non-numeric value fails
                // Convert.ToInt32, so the setting must be present and numeric.
                if (Convert.ToInt32(ConfigurationManager.AppSettings["RosterAttendence"].ToString()) == 1)
                {
                    ds1 = (DataSet)objBLEmployeeAttendance.GetRosterAttenByEmpcodeandCri(CommonMethods.UserContext.EmployeeCode, whereCondition).GetMaster();
                    rptMyAttendance.DataSource = ds1.Tables[0];
                    rptMyAttendance.DataBind();
                }
                else
                {

                    ds = (DataSet)objBLEmployeeAttendance.GetByEmpID(CommonMethods.UserContext.EmployeeID, FromDate, ToDate).GetMaster();
                    rptMyAttendance.DataSource = ds.Tables[0];
                    rptMyAttendance.DataBind();
                }
            }
            else
            {
                if (Convert.ToInt32(ConfigurationManager.AppSettings["RosterAttendence"].ToString()) == 1)
                {
                    ds1 = (DataSet)objBLEmployeeAttendance.GetRosterAttenByEmpcodeandCri(CommonMethods.UserContext.EmployeeCode, whereCondition).GetMaster();
                    rptMyAttendance.DataSource = ds1.Tables[0];
                    rptMyAttendance.DataBind();
                }
                else
                {
                    ds = (DataSet)objBLEmployeeAttendance.GetByEmpID(CommonMethods.UserContext.EmployeeID, whereCondition).GetMaster();
                    rptMyAttendance.DataSource = ds.Tables[0];
                    rptMyAttendance.DataBind();
                }
            }
        }
        /// <summary>
        /// Same flow as MyAttendanceSeach for the employee chosen in ddlEmployees; the roster path
        /// first converts that employee ID to an employee code.
        /// </summary>
        private void MyAttendanceTeamSeach()
        {
            IBLEmployeeAttendance objBLEmployeeAttendance = EssBLFactory.GetEmployeeAttendance();
            DataSet ds = new DataSet();
            DataSet ds1 = new DataSet();

            string leaveStatus = String.Empty;
            
            string whereCondition = string.Empty;

            whereCondition = DateCriteria();
            if (String.IsNullOrEmpty(whereCondition))
            {
                DateTime FromDate = DateTime.Now.Date;
                DateTime ToDate = DateTime.Now.Date;
                int CurrentDayOftheWeek = Convert.ToInt32(System.DateTime.Now.DayOfWeek);

                for (int i = 1; i < CurrentDayOftheWeek; i++)
                {
                    FromDate = FromDate.AddDays(-1);
                }

                if (Convert.ToInt32(ConfigurationManager.AppSettings["RosterAttendence"].ToString()) == 1)
                {
                    ds1 = (DataSet)objBLEmployeeAttendance.GetRosterAttenByEmpcodeandCri(SetupBLFactory.GetEmployee().GetEmployeeCodeByID(ddlEmployees.SelectedValue), whereCondition).GetMaster();
                    rptMyAttendance.DataSource = ds1.Tables[0];
                    rptMyAttendance.DataBind();
                }
                else
                {
                    ds = (DataSet)objBLEmployeeAttendance.GetByEmpID(ddlEmployees.SelectedValue, FromDate, ToDate).GetMaster();
                    rptMyAttendance.DataSource = ds.Tables[0];
                    rptMyAttendance.DataBind();
                }
            }
            else
            {
                if (Convert.ToInt32(ConfigurationManager.AppSettings["RosterAttendence"].ToString()) == 1)
                {
                    ds1 = (DataSet)objBLEmployeeAttendance.GetRosterAttenByEmpcodeandCri(SetupBLFactory.GetEmployee().GetEmployeeCodeByID(ddlEmployees.SelectedValue), whereCondition).GetMaster();
                    rptMyAttendance.DataSource = ds1.Tables[0];
                    rptMyAttendance.DataBind();
                }
                else
                {
                    ds = (DataSet)objBLEmployeeAttendance.GetByEmpID(ddlEmployees.SelectedValue, whereCondition).GetMaster();
                    rptMyAttendance.DataSource = ds.Tables[0];
                    rptMyAttendance.DataBind();
                }
            }
        }

        /// <summary>
        /// Chooses the search by scope. Own runs MyAttendanceSeach, and team needs a real employee
        /// in ddlEmployees (index 0 is the placeholder), otherwise it throws a message exception
        /// that the click handlers show in lblMessage. With neither radio checked nothing is
        /// searched.
        /// </summary>
        private void SearchAttendance()
        {
            if (rbOwn.Checked == true)
            {
                MyAttendanceSeach();
            }
            if (rbTeam.Checked == true)
            {
                if (ddlEmployees.SelectedIndex > 0)
                {
                    MyAttendanceTeamSeach();
                }
                else
                {
                    throw new Exception("Please Select Employee !!");
                }
            }
        }
        /// <summary>
        /// Hides both icons and blanks the message after a scope change.
        /// </summary>
        private void ClearForm()
        {
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", MessageType.Success);
        }
        /// <summary>
        /// Loads active locations into ddl_ActualData, then inserts Please Select with value 0 at
        /// index 0. Inserting after DataBind keeps the placeholder first in the list, and
        /// SearchCriteriaNew treats index 0 as no filter.
        /// </summary>
        private void GetLocation()
        {
            IBLLocation objBLLocation;
            objBLLocation = SetupBLFactory.GetLocation();
            DataSet dsLocation = (DataSet)objBLLocation.GetAll(RecordStatus.Active).GetMaster();
            ddl_ActualData.DataSource = dsLocation.Tables[0];
            ddl_ActualData.DataTextField = "LOC_TITLE";
            ddl_ActualData.DataValueField = "LOC_ID";
            ddl_ActualData.DataBind();
            ddl_ActualData.Items.Insert(0, new RadComboBoxItem("Please Select ", "0"));
        }//end method
        /// <summary>
        /// Same pattern as GetLocation for active departments; the item value is DPT_ID, which
        /// SearchCriteriaNew compares with PLAC.PL_DEPARTMENT.
        /// </summary>
        private void GetDepartment()
        {
            IBLDepartment objBLDepartment;
            objBLDepartment = SetupBLFactory.GetDepartment();
            DataSet dsDepartment = (DataSet)objBLDepartment.GetAll(RecordStatus.Active).GetMaster();
            ddl_ActualData.DataSource = dsDepartment.Tables[0];
            ddl_ActualData.DataTextField = "DPT_TITLE";
            ddl_ActualData.DataValueField = "DPT_ID";
            ddl_ActualData.DataBind();
            ddl_ActualData.Items.Insert(0, new RadComboBoxItem("Please Select ", "0"));
        }//end method
        /// <summary>
        /// Same pattern for active designations, keyed by DSG_ID and compared with
        /// PLAC.PL_DESIGNATION.
        /// </summary>
        private void GetDesignation()
        {
            IBLDesignation objBLDesignation;
            objBLDesignation = SetupBLFactory.GetDesignation();
            DataSet dsDesignation = (DataSet)objBLDesignation.GetAll(RecordStatus.Active).GetMaster();
            ddl_ActualData.DataSource = dsDesignation.Tables[0];
            ddl_ActualData.DataTextField = "DSG_TITLE";
            ddl_ActualData.DataValueField = "DSG_ID";
            ddl_ActualData.DataBind();
            ddl_ActualData.Items.Insert(0, new RadComboBoxItem("Please Select ", "0"));
        }//end method
        /// <summary>
        /// Same pattern for active grades, keyed by EMPG_ID and compared with PLAC.PL_GRADE.
        /// </summary>
        private void GetGrade()
        {
            IBLOperations objBLGrade;
            objBLGrade = SetupBLFactory.GetEmployeeGrade();
            DataSet dscGrade = (DataSet)objBLGrade.GetAll(RecordStatus.Active).GetMaster();
            ddl_ActualData.DataSource = dscGrade.Tables[0];
            ddl_ActualData.DataTextField = "EMPG_TITLE";
            ddl_ActualData.DataValueField = "EMPG_ID";
            ddl_ActualData.DataBind();
            ddl_ActualData.Items.Insert(0, new RadComboBoxItem("Please Select ", "0"));
        }//end method

        /// <summary>
        /// Same pattern for active employee types, keyed by EMT_ID and compared with
        /// PLAC.PL_EMPLOYEE_TYPE.
        /// </summary>
        private void GetEmployeeType()
        {
            IBLOperations objBLGrade;
            objBLGrade = SetupBLFactory.GetEmployeeType();
            DataSet dscGrade = (DataSet)objBLGrade.GetAll(RecordStatus.Active).GetMaster();
            ddl_ActualData.DataSource = dscGrade.Tables[0];
            ddl_ActualData.DataTextField = "EMT_TITLE";
            ddl_ActualData.DataValueField = "EMT_ID";
            ddl_ActualData.DataBind();
            ddl_ActualData.Items.Insert(0, new RadComboBoxItem("Please Select ", "0"));
        }//end method

        /// <summary>
        /// Same pattern for active shifts, keyed by SHT_ID and compared with PLAC.PL_SHIFT.
        /// </summary>
        private void GetShift()
        {
            IBLOperations objBLShift;
            objBLShift = SetupBLFactory.GetShift();
            DataSet ds = (DataSet)objBLShift.GetAll(RecordStatus.Active).GetMaster();
            ddl_ActualData.DataSource = ds.Tables[0];
            ddl_ActualData.DataTextField = "SHT_TITLE";
            ddl_ActualData.DataValueField = "SHT_ID";
            ddl_ActualData.DataBind();
            ddl_ActualData.Items.Insert(0, new RadComboBoxItem("Please Select ", "0"));
        }//end method

        /// <summary>
        /// Same pattern for active sections, keyed by SEC_ID and compared with PLAC.pl_section.
        /// </summary>
        private void GetSection()
        {
            IBLOperations objBLGrade;
            objBLGrade = SetupBLFactory.GetSection();
            DataSet dscGrade = (DataSet)objBLGrade.GetAll(RecordStatus.Active).GetMaster();
            ddl_ActualData.DataSource = dscGrade.Tables[0];
            ddl_ActualData.DataTextField = "SEC_TITLE";
            ddl_ActualData.DataValueField = "SEC_ID";
            ddl_ActualData.DataBind();
            ddl_ActualData.Items.Insert(0, new RadComboBoxItem("Please Select ", "0"));
        }//end method

        /// <summary>
        /// Returns true when the admin-group lookup finds at least one row for the employee ID. It
        /// decides both whether row editors are shown and whether UpdateAtten saves.
        /// </summary>
        private bool CheckAdminGroup(string EMP_ID)
        {
            IBLEmployeeGroup objBLEmployeeGroup;
            objBLEmployeeGroup = SetupBLFactory.GetEmployeeGroup();
            IEnvelope objEnvelope = new Envelope();
            objEnvelope.SetMaster(EMP_ID);
            DataSet ds = (DataSet)objBLEmployeeGroup.GetAdminGroupEmployeeByID(objEnvelope).GetMaster();
            if (ds.Tables[0].Rows.Count > 0)
                return true;
            else
                return false;
        }

        #endregion
    }
}
