/*
 * Runs an employee job-placement screen whose flows share only the page's controls and hidden
 * fields. The first request fills every criteria list from active setup records and restores the
 * grid page size, and postbacks rely on control state. Searching turns the single-value filter
 * lists into a WHERE clause, passes it to the employee business layer and binds the grid, and the
 * grid's own rebinds repeat that query. Checked rows can be given a job position with functional
 * and administrative report-to employees, or sent as a quoted ID list through Session to the
 * scheduled evaluations page. The from/to combo pairs and date presets only feed a text summary.
 */
using System;
using System.Data;
using System.Text;
using System.Configuration;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Configuration;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
namespace TORSADEX.HR.HRIS.UX.Pers
{
    public partial class CriteriaScreen : BaseClass
    {
        /// <summary>
        /// Read once per page instance from app settings and shared by every list built in
        /// PopulateForm. Values 1 and 2 give item text in the form (CODE) TITLE, and values 3 and 4
        /// give TITLE (CODE). Values 1 and 4 sort by code, and 2 and 3 sort by title. Any other
        /// value adds no Desc column and sets no sort order.
        /// </summary>
        string _ddlSortOrder = ConfigurationManager.AppSettings["DropDownSortingOrder"];

        #region Page Events
        /// <summary>
        /// All work happens on the first request, in this order: the lists are filled, the header
        /// and menus are set up, and the saved page size is applied. Any exception from those steps
        /// is shown in lblMessage with the error icon instead of surfacing as an error page. The
        /// range pickers are then locked for every criterion whose radio list starts on All, and
        /// the SelectedIndexChanged handlers keep them in step on later changes.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Postbacks leave all controls to view state and to the event handlers that follow.
            if (this.Page.IsPostBack)
            {
            }
            else
            {
                try
                {
                    PopulateForm();
                    OnLoad();
                    // The hidden HScreenName value and the user ID together key the stored grid
                    // page size that NeedDataSource writes back on every rebind.
                    SetScreenSettings(HScreenName.Value, CommonMethods.UserContext.UserID);
                }
                catch (Exception ex)
                {
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    RefreshUrl();
                }

                // These checks run even when the try block failed, and they read SelectedItem, so
                // each radio list needs an item selected in the markup. Only the exact item text
                // All disables a pair; any other selection leaves both combos in their rendered
                // state.
                if (rbtLocSelect.SelectedItem.Text == "All")
                {
                    ddl_Locationfrom.Enabled = false;
                    ddl_Locationto.Enabled = false;
                }

                if (rbtDepSelect.SelectedItem.Text == "All")
                {
                    ddl_Departmentfrom.Enabled = false;
                    ddl_Departmentto.Enabled = false;
                }

                if (rbtDesSelect.SelectedItem.Text == "All")
                {
                    ddl_Designationfrom.Enabled = false;
                    ddl_Designationto.Enabled = false;
                }

                if (rbtGradeSelect.SelectedItem.Text == "All")
                {
                    ddl_Gradefrom.Enabled = false;
                    ddl_Gradeto.Enabled = false;
                }

                if (rbtEtypeSelect.SelectedItem.Text == "All")
                {
                    ddl_EmployeeTypefrom.Enabled = false;
                    ddl_EmployeeTypeto.Enabled = false;
                }

                if (rbtShiftSelect.SelectedItem.Text == "All")
                {
                    ddl_Shiftfrom.Enabled = false;
                    ddl_Shiftto.Enabled = false;
                }

                if (rbtDivSelect.SelectedItem.Text == "All")
                {
                    ddl_Sectionfrom.Enabled = false;
                    ddl_Sectionto.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Date Range unlocks the two pickers for manual entry. Every other preset goes through
        /// CalculateApplyDate, which writes the computed window into both pickers. Its returned
        /// text is not used here, and the pickers are then locked so the preset window stays as
        /// shown.
        /// </summary>
        protected void ddlApplyDate_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ddlApplyDate.SelectedValue == "Date Range")
            {
                rdp_FromDate.Enabled = true;
                rdp_ToDate.Enabled = true;
            }
            else
            {
                CalculateApplyDate();
                rdp_FromDate.Enabled = false;
                rdp_ToDate.Enabled = false;
            }
        }

        protected void ddlDepartment_SelectedIndexChanged(object sender, EventArgs e)
        { 
        }

        /// <summary>
        /// Both combos are disabled first and re-enabled only when the selected item's text is
        /// Range, so any other option, including All, leaves the pair disabled. The same pattern
        /// repeats below for location, designation, grade, employee type, shift and division.
        /// </summary>
        protected void rbtDepSelect_SelectedIndexChanged(object sender, EventArgs e)
        {
            ddl_Departmentfrom.Enabled = false;
            ddl_Departmentto.Enabled = false;

            if (rbtDepSelect.SelectedItem.Text == "Range")
            {
                ddl_Departmentfrom.Enabled = true;
                ddl_Departmentto.Enabled = true;
            }
        }

        protected void rbtLocSelect_SelectedIndexChanged(object sender, EventArgs e)
        {
            ddl_Locationfrom.Enabled = false;
            ddl_Locationto.Enabled = false;

            if (rbtLocSelect.SelectedItem.Text == "Range")
            {
                ddl_Locationfrom.Enabled = true;
                ddl_Locationto.Enabled = true;
            }
        }

        protected void rbtDesSelect_SelectedIndexChanged(object sender, EventArgs e)
        {
            ddl_Designationfrom.Enabled = false;
            ddl_Designationto.Enabled = false;

            if (rbtDesSelect.SelectedItem.Text == "Range")
            {
                ddl_Designationfrom.Enabled = true;
                ddl_Designationto.Enabled = true;
            }
        }

        protected void rbtGradeSelect_SelectedIndexChanged(object sender, EventArgs e)
        {
            ddl_Gradefrom.Enabled = false;
            ddl_Gradeto.Enabled = false;

            if (rbtGradeSelect.SelectedItem.Text == "Range")
            {
                ddl_Gradefrom.Enabled = true;
                ddl_Gradeto.Enabled = true;
            }
        }

        protected void rbtEtypeSelect_SelectedIndexChanged(object sender, EventArgs e)
        {
            ddl_EmployeeTypefrom.Enabled = false;
            ddl_EmployeeTypeto.Enabled = false;

            if (rbtEtypeSelect.SelectedItem.Text == "Range")
            {
                ddl_EmployeeTypefrom.Enabled = true;
                ddl_EmployeeTypeto.Enabled = true;
            }
        }

        protected void rbtShiftSelect_SelectedIndexChanged(object sender, EventArgs e)
        {
            ddl_Shiftfrom.Enabled = false;
            ddl_Shiftto.Enabled = false;

            if (rbtShiftSelect.SelectedItem.Text == "Range")
            {
                ddl_Shiftfrom.Enabled = true;
                ddl_Shiftto.Enabled = true;
            }
        }

        /// <summary>
        /// The division radio list drives the section combos ddl_Sectionfrom and ddl_Sectionto,
        /// which the submit summary labels as Division.
        /// </summary>
        protected void rbtDivSelect_SelectedIndexChanged(object sender, EventArgs e)
        {
            ddl_Sectionfrom.Enabled = false;
            ddl_Sectionto.Enabled = false;

            if (rbtDivSelect.SelectedItem.Text == "Range")
            {
                ddl_Sectionfrom.Enabled = true;
                ddl_Sectionto.Enabled = true;
            }
        }

        /// <summary>
        /// Validates the criteria and then writes a plain-text summary of them into
        /// lblSeletedRating; it runs no query and changes no other control. The else-if chain
        /// reports only the first failing criterion, so a user who fixes one error may then see the
        /// next. When all checks pass, the same str that collected errors, still empty, is reused
        /// to build the summary.
        /// </summary>
        protected void btnSubmit_ClickLoc(object sender, EventArgs e)
        {
            string str = string.Empty;

            #region Seleted Criteria validations
            // The employee pair is always required, whatever the radio lists say. Text on a
            // RadComboBox is the shown item text, and here it is matched against the Please Select
            // placeholder from PopulateForm. Text on the radio lists, being list controls, returns
            // the selected value, so the Range tests in this chain and in the summary match on
            // item values, while the change handlers match on item text.
            if ((ddl_Candidatefrom.Text == "Please Select") || (ddl_Candidateto.Text == "Please Select"))
            {
                str += "Please correct the Employee Criteria \n";
            }
            else if (rbtLocSelect.Text == "Range" && (ddl_Locationfrom.Text == "Please Select" || ddl_Locationto.Text == "Please Select"))
            {
                str += "Please correct the Location Criteria \n";
            }
            else if (rbtDepSelect.Text == "Range" && (ddl_Departmentfrom.Text == "Please Select" || ddl_Departmentto.Text == "Please Select"))
            {
                str += "Please correct the Department Criteria \n";
            }
            else if (rbtDesSelect.Text == "Range" && (ddl_Designationfrom.Text == "Please Select" || ddl_Designationto.Text == "Please Select"))
            {
                str += "Please correct the Designation Criteria \n";
            }
            else if (rbtGradeSelect.Text == "Range" && (ddl_Gradefrom.Text == "Please Select" || ddl_Gradeto.Text == "Please Select"))
            {
                str += "Please correct the Grade Criteria \n";
            }
            else if (rbtEtypeSelect.Text == "Range" && (ddl_EmployeeTypefrom.Text == "Please Select" || ddl_EmployeeTypeto.Text == "Please Select"))
            {
                str += "Please correct the Employee Type Criteria \n";
            }
            else if (rbtShiftSelect.Text == "Range" && (ddl_Shiftfrom.Text == "Please Select" || ddl_Shiftto.Text == "Please Select"))
            {
                str += "Please correct the Shift Criteria \n";
            }
            else if (rbtDivSelect.Text == "Range" && (ddl_Sectionfrom.Text == "Please Select" || ddl_Sectionto.Text == "Please Select"))
            {
                str += "Please correct the Division Criteria \n";
            }
            else if (CriteriaSelect.Text == "Please Select")
            {
                str += "Please correct the Date Criteria \n";
            }

            #endregion

            // A non-empty str here holds exactly one error message, and it replaces any earlier
            // summary in the label.
            if (str != "")
            {
                lblSeletedRating.Text = str;
            }
            else
            {
                #region Seleted Criteria validations
                // Validation has already ensured that both employee texts differ from the
                // placeholder, so both the From and To parts are always appended here.
                if (ddl_Candidatefrom.Text != "Please Select" || ddl_Candidateto.Text != "Please Select")
                {
                    str += "Employee ";

                    if (ddl_Candidatefrom.Text != "Please Select")
                    {
                        string text = ddl_Candidatefrom.Text;
                        int ind = text.IndexOf('(');
                        // Employee item text is the bare EMPFULLNAME with no parentheses, so
                        // IndexOf returns -1 and the whole name is used; the guard keeps Substring
                        // from receiving -1. When a name does contain a parenthesis, everything
                        // from the first one onward is kept, with all parentheses removed.
                        string subtext = ind >= 0 ? text.Substring(ind) : text;
                        var name = subtext.Replace("(", "");
                        name = name.Replace(")", "");
                        str = str + "From : " + name + " ";
                    }

                    if (ddl_Candidateto.Text != "Please Select")
                    {
                        string text = ddl_Candidateto.Text;
                        int ind = text.IndexOf('(');
                        string subtext = ind >= 0 ? text.Substring(ind) : text;
                        var name = subtext.Replace("(", "");
                        name = name.Replace(")", "");
                        str = str + "To : " + name;
                    }

                }
                // Each range section keeps the text from the first parenthesis onward and strips
                // the brackets, relying on the Desc expressions in PopulateForm always wrapping
                // the code in parentheses. With code-first text such as (D01) Finance, the summary
                // shows D01 Finance; with title-first text such as Finance (D01), it shows only
                // D01. Sections whose radio value is not Range add nothing.
                if (rbtLocSelect.Text == "Range")
                {
                    if (ddl_Locationfrom.Text != "Please Select" || ddl_Locationto.Text != "Please Select")
                    {
                        str += "Location ";

                        if (ddl_Locationfrom.Text != "Please Select")
                        {
                            string text = ddl_Locationfrom.Text;
                            int ind = text.IndexOf('(');
                            string subtext = text.Substring(ind);
                            var name = subtext.Replace("(", "");
                            name = name.Replace(")", "");
                            str = str + "FROM : " + name + " ";
                        }

                        if (ddl_Locationto.Text != "Please Select")
                        {
                            string text = ddl_Locationto.Text;
                            int ind = text.IndexOf('(');
                            string subtext = text.Substring(ind);
                            var name = subtext.Replace("(", "");
                            name = name.Replace(")", "");
                            str = str + "TO : " + name + "\n";
                        }

                    }
                }
                if (rbtDepSelect.Text == "Range")
                {
                    if (ddl_Departmentfrom.Text != "Please Select" || ddl_Departmentto.Text != "Please Select")
                    {
                        str += "Department ";

                        if (ddl_Departmentfrom.Text != "Please Select")
                        {
                            string text = ddl_Departmentfrom.Text;
                            int ind = text.IndexOf('(');
                            string subtext = text.Substring(ind);
                            var name = subtext.Replace("(", "");
                            name = name.Replace(")", "");
                            str = str + "FROM : " + name + " ";
                        }

                        if (ddl_Departmentto.Text != "Please Select")
                        {
                            string text = ddl_Departmentto.Text;
                            int ind = text.IndexOf('(');
                            string subtext = text.Substring(ind);
                            var name = subtext.Replace("(", "");
                            name = name.Replace(")", "");
                            str = str + "TO : " + name + "\n";
                        }

                    }
                }

                if (rbtDesSelect.Text == "Range")
                {
                    if (ddl_Designationfrom.Text != "Please Select" || ddl_Designationto.Text != "Please Select")
                    {
                        str += "Designation ";

                        if (ddl_Designationfrom.Text != "Please Select")
                        {
                            string text = ddl_Designationfrom.Text;
                            int ind = text.IndexOf('(');
                            string subtext = text.Substring(ind);
                            var name = subtext.Replace("(", "");
                            name = name.Replace(")", "");
                            str = str + "FROM : " + name + " ";
                        }

                        if (ddl_Designationto.Text != "Please Select")
                        {
                            string text = ddl_Designationto.Text;
                            int ind = text.IndexOf('(');
                            string subtext = text.Substring(ind);
                            var name = subtext.Replace("(", "");
                            name = name.Replace(")", "");
                            str = str + "TO : " + name + "\n";
                        }

                    }
                }
                if (rbtGradeSelect.Text == "Range")
                {
                    if (ddl_Gradefrom.Text != "Please Select" || ddl_Gradeto.Text != "Please Select")
                    {
                        str += "Grade ";

                        if (ddl_Gradefrom.Text != "Please Select")
                        {
                            string text = ddl_Gradefrom.Text;
                            int ind = text.IndexOf('(');
                            string subtext = text.Substring(ind);
                            var name = subtext.Replace("(", "");
                            name = name.Replace(")", "");
                            str = str + "FROM : " + name + " ";
                        }

                        if (ddl_Gradeto.Text != "Please Select")
                        {
                            string text = ddl_Gradeto.Text;
                            int ind = text.IndexOf('(');
                            string subtext = text.Substring(ind);
                            var name = subtext.Replace("(", "");
                            name = name.Replace(")", "");
                            str = str + "TO : " + name + "\n";
                        }

                    }
                }
                if (rbtEtypeSelect.Text == "Range")
                {
                    if (ddl_EmployeeTypefrom.Text != "Please Select" || ddl_EmployeeTypeto.Text != "Please Select")
                    {
                        str += "Employee Type ";

                        if (ddl_EmployeeTypefrom.Text != "Please Select")
                        {
                            string text = ddl_EmployeeTypefrom.Text;
                            int ind = text.IndexOf('(');
                            string subtext = text.Substring(ind);
                            var name = subtext.Replace("(", "");
                            name = name.Replace(")", "");
                            str = str + "FROM : " + name + " ";
                        }

                        if (ddl_EmployeeTypeto.Text != "Please Select")
                        {
                            string text = ddl_EmployeeTypeto.Text;
                            int ind = text.IndexOf('(');
                            string subtext = text.Substring(ind);
                            var name = subtext.Replace("(", "");
                            name = name.Replace(")", "");
                            str = str + "TO : " + name + "\n";
                        }

                    }
                }
                if (rbtShiftSelect.Text == "Range")
                {
                    if (ddl_Shiftfrom.Text != "Please Select" || ddl_Shiftto.Text != "Please Select")
                    {
                        str += "Shift FROM ";

                        if (ddl_Shiftfrom.Text != "Please Select")
                        {
                            string text = ddl_Shiftfrom.Text;
                            int ind = text.IndexOf('(');
                            string subtext = text.Substring(ind);
                            var name = subtext.Replace("(", "");
                            name = name.Replace(")", "");
                            str = str + "FROM : " + name + " ";
                        }

                        if (ddl_Shiftto.Text != "Please Select")
                        {
                            string text = ddl_Shiftto.Text;
                            int ind = text.IndexOf('(');
                            string subtext = text.Substring(ind);
                            var name = subtext.Replace("(", "");
                            name = name.Replace(")", "");
                            str = str + "TO : " + name + "\n";
                        }

                    }
                }
                if (rbtDivSelect.Text == "Range")
                {
                    if (ddl_Sectionfrom.Text != "Please Select" || ddl_Sectionto.Text != "Please Select")
                    {
                        str += "Division ";

                        if (ddl_Sectionfrom.Text != "Please Select")
                        {
                            string text = ddl_Sectionfrom.Text;
                            int ind = text.IndexOf('(');
                            string subtext = text.Substring(ind);
                            var name = subtext.Replace("(", "");
                            name = name.Replace(")", "");
                            str = str + "FROM : " + name + " ";
                        }

                        if (ddl_Sectionfrom.Text != "Please Select")
                        {
                            string text = ddl_Sectionto.Text;
                            int ind = text.IndexOf('(');
                            string subtext = text.Substring(ind);
                            var name = subtext.Replace("(", "");
                            name = name.Replace(")", "");
                            str = str + "TO : " + name + "\n";
                        }

                    }
                }
                if (CriteriaSelect.Text != "Please Select")
                {
                    str = str + "Date Crietria Is : " + CriteriaSelect.Text + " ";
                }
                #endregion

                #region Date Criteria Validations

                // The window is recomputed here from ddlApplyDate and formatted dd/MM/yyyy for
                // display; only Date Range reads the pickers. Text on ddlApplyDate returns its
                // selected value, which is the same value CalculateApplyDate tests. Today and
                // Yesterday append the day twice without quotes, while the other presets quote
                // both ends. If no preset matches, nothing is appended.
                string criteria = string.Empty;
                if (ddlApplyDate.Text == "Today")
                {
                    criteria = string.Empty;
                    DateTime frdate = DateTime.Now;
                    criteria = frdate.ToString("dd/MM/yyyy");
                    str = str + " From " + criteria + " To " + criteria;
                }
                else if (ddlApplyDate.Text == "Yesterday")
                {
                    criteria = string.Empty;
                    DateTime frdate = DateTime.Now;
                    frdate = frdate.AddDays(-1);
                    criteria = frdate.ToString("dd/MM/yyyy");
                    str = str + " From " + criteria + " To " + criteria;
                }
                else if (ddlApplyDate.Text == "Last Week")
                {
                    // Last Week is the Monday-to-Sunday week before the current one. Each branch
                    // steps back to the most recent Sunday strictly before today, from one day
                    // back on a Monday up to seven on a Sunday, and then six more days to that
                    // week's Monday. On a Wednesday, todate is three days back, a Sunday, and
                    // startDate is the Monday before it. On a Sunday the current day is skipped
                    // and the week ending seven days earlier is used. Comparing the lowercase day
                    // names gives the same result as comparing the DayOfWeek values directly.
                    criteria = string.Empty;
                    DateTime frdate = DateTime.Now;
                    DayOfWeek currentDayWeek = frdate.DayOfWeek;
                    DateTime startDate;
                    if (currentDayWeek.ToString().ToLower() == DayOfWeek.Monday.ToString().ToLower())
                    {
                        frdate = DateTime.Now;
                        DateTime todate = frdate.AddDays(-1);
                        startDate = todate.AddDays(-6);

                        criteria = " From '" + startDate.ToString("dd/MM/yyyy") + "' To '" + todate.ToString("dd/MM/yyyy") + "'";
                        str += criteria;
                    }
                    else if (currentDayWeek.ToString().ToLower() == DayOfWeek.Tuesday.ToString().ToLower())
                    {
                        frdate = DateTime.Now;
                        DateTime todate = frdate.AddDays(-2);
                        startDate = todate.AddDays(-6);
                        criteria = " From '" + startDate.ToString("dd/MM/yyyy") + "' To '" + todate.ToString("dd/MM/yyyy") + "'";
                        str += criteria;
                    }
                    else if (currentDayWeek.ToString().ToLower() == DayOfWeek.Wednesday.ToString().ToLower())
                    {
                        frdate = DateTime.Now;
                        DateTime todate = frdate.AddDays(-3);
                        startDate = todate.AddDays(-6);
                        criteria = " From '" + startDate.ToString("dd/MM/yyyy") + "' To '" + todate.ToString("dd/MM/yyyy") + "'";
                        str += criteria;
                    }
                    else if (currentDayWeek.ToString().ToLower() == DayOfWeek.Thursday.ToString().ToLower())
                    {
                        frdate = DateTime.Now;
                        DateTime todate = frdate.AddDays(-4);
                        startDate = todate.AddDays(-6);
                        criteria = " From '" + startDate.ToString("dd/MM/yyyy") + "' To '" + todate.ToString("dd/MM/yyyy") + "'";
                        str += criteria;
                    }
                    else if (currentDayWeek.ToString().ToLower() == DayOfWeek.Friday.ToString().ToLower())
                    {
                        frdate = DateTime.Now;
                        DateTime todate = frdate.AddDays(-5);
                        startDate = todate.AddDays(-6);
                        criteria = " From '" + startDate.ToString("dd/MM/yyyy") + "' To '" + todate.ToString("dd/MM/yyyy") + "'";
                        str += criteria;
                    }
                    else if (currentDayWeek.ToString().ToLower() == DayOfWeek.Saturday.ToString().ToLower())
                    {
                        frdate = DateTime.Now;
                        DateTime todate = frdate.AddDays(-6);
                        startDate = todate.AddDays(-6);
                        criteria = " From '" + startDate.ToString("dd/MM/yyyy") + "' To '" + todate.ToString("dd/MM/yyyy") + "'";
                        str += criteria;
                    }
                    else if (currentDayWeek.ToString().ToLower() == DayOfWeek.Sunday.ToString().ToLower())
                    {
                        frdate = DateTime.Now;
                        DateTime todate = frdate.AddDays(-7);
                        startDate = todate.AddDays(-6);
                        criteria = " From '" + startDate.ToString("dd/MM/yyyy") + "' To '" + todate.ToString("dd/MM/yyyy") + "'";
                        str += criteria;
                    }
                }
                else if (ddlApplyDate.Text == "This Week")
                {
                    // This Week is the Monday-to-Sunday week containing today, with Sunday counted
                    // as its last day. Each branch steps back to Monday, from zero days on a
                    // Monday up to six on a Sunday, and adds six days for the end. On a Thursday,
                    // startdate is three days back and endDate three days ahead, so the window can
                    // end in the future.
                    criteria = string.Empty;
                    DateTime frdate = DateTime.Now;
                    DayOfWeek currentDayWeek = frdate.DayOfWeek;
                    DateTime endDate;
                    if (currentDayWeek.ToString().ToLower() == DayOfWeek.Monday.ToString().ToLower())
                    {
                        frdate = DateTime.Now;
                        endDate = frdate.AddDays(6);
                        criteria = " From '" + frdate.ToString("dd/MM/yyyy") + "' To '" + endDate.ToString("dd/MM/yyyy") + "'";
                        str += criteria;
                    }
                    else if (currentDayWeek.ToString().ToLower() == DayOfWeek.Tuesday.ToString().ToLower())
                    {
                        frdate = DateTime.Now;
                        DateTime startdate = frdate.AddDays(-1);
                        endDate = startdate.AddDays(6);
                        criteria = " From '" + startdate.ToString("dd/MM/yyyy") + "' To '" + endDate.ToString("dd/MM/yyyy") + "'";
                        str += criteria;
                    }
                    else if (currentDayWeek.ToString().ToLower() == DayOfWeek.Wednesday.ToString().ToLower())
                    {
                        frdate = DateTime.Now;
                        DateTime startdate = frdate.AddDays(-2);
                        endDate = startdate.AddDays(6);
                        criteria = " From '" + startdate.ToString("dd/MM/yyyy") + "' To '" + endDate.ToString("dd/MM/yyyy") + "'";
                        str += criteria;
                    }
                    else if (currentDayWeek.ToString().ToLower() == DayOfWeek.Thursday.ToString().ToLower())
                    {
                        frdate = DateTime.Now;
                        DateTime startdate = frdate.AddDays(-3);
                        endDate = startdate.AddDays(6);
                        criteria = " From '" + startdate.ToString("dd/MM/yyyy") + "' To '" + endDate.ToString("dd/MM/yyyy") + "'";
                        str += criteria;
                    }
                    else if (currentDayWeek.ToString().ToLower() == DayOfWeek.Friday.ToString().ToLower())
                    {
                        frdate = DateTime.Now;
                        DateTime startdate = frdate.AddDays(-4);
                        endDate = startdate.AddDays(6);
                        criteria = " From '" + startdate.ToString("dd/MM/yyyy") + "' To '" + endDate.ToString("dd/MM/yyyy") + "'";
                        str += criteria;
                    }
                    else if (currentDayWeek.ToString().ToLower() == DayOfWeek.Saturday.ToString().ToLower())
                    {
                        frdate = DateTime.Now;
                        DateTime startdate = frdate.AddDays(-5);
                        endDate = startdate.AddDays(6);
                        criteria = " From '" + startdate.ToString("dd/MM/yyyy") + "' To '" + endDate.ToString("dd/MM/yyyy") + "'";
                        str += criteria;
                    }
                    else if (currentDayWeek.ToString().ToLower() == DayOfWeek.Sunday.ToString().ToLower())
                    {
                        frdate = DateTime.Now;
                        DateTime startdate = frdate.AddDays(-6);
                        endDate = startdate.AddDays(6);
                        criteria = " From '" + startdate.ToString("dd/MM/yyyy") + "' To '" + endDate.ToString("dd/MM/yyyy") + "'";
                        str += criteria;
                    }
                }
                else if (ddlApplyDate.Text == "This Month")
                {
                    // The first of the month is today minus (Day - 1). The last day comes from
                    // stepping one month ahead and then back by that later date's day number. On
                    // the 17th, AddDays(-16) gives the 1st, AddMonths(1) lands on the 17th of next
                    // month, and subtracting 17 days gives this month's last day. On day 31 before
                    // a 30-day month, AddMonths clamps to the 30th, and subtracting 30 still lands
                    // on day 31 of this month.
                    criteria = string.Empty;
                    DateTime date = DateTime.Now;
                    DateTime startOfMonth = date.AddDays(-(date.Day - 1));
                    date = date.AddMonths(1);
                    DateTime endOfMonth = date.AddDays(-date.Day);
                    criteria = " From '" + startOfMonth.ToString("dd/MM/yyyy") + "' To '" + endOfMonth.ToString("dd/MM/yyyy") + "'";
                    str += criteria;
                }
                else if (ddlApplyDate.Text == "Last Month")
                {
                    // Last Month applies the same arithmetic after stepping one month back. On day
                    // 31 following a 28-day month, AddMonths(-1) clamps to day 28, and the start
                    // becomes the 1st of that month. AddMonths(1) then gives day 28 of the current
                    // month, and subtracting 28 days lands on the previous month's 28th, which is
                    // its last day.
                    criteria = string.Empty;
                    DateTime date = DateTime.Now;
                    date = date.AddMonths(-1);
                    DateTime startOfMonth = date.AddDays(-(date.Day - 1));
                    date = date.AddMonths(1);
                    DateTime endOfMonth = date.AddDays(-date.Day);
                    criteria = " From '" + startOfMonth.ToString("dd/MM/yyyy") + "' To '" + endOfMonth.ToString("dd/MM/yyyy") + "'";
                    str += criteria;
                }
                else if (ddlApplyDate.Text == "Date Range")
                {
                    // Convert.ToDateTime turns an unset picker's null into DateTime.MinValue,
                    // which equals the parsed 01-01-0001, so that comparison detects an empty
                    // picker. Despite the names, todate holds the From picker and frdate holds the
                    // To picker. Both set gives From to To; only one set gives that single day as
                    // both ends; neither set leaves criteria empty, so nothing is appended.
                    criteria = string.Empty;
                    DateTime todate = new DateTime();
                    DateTime frdate = new DateTime();
                    todate = Convert.ToDateTime(rdp_FromDate.SelectedDate);
                    frdate = Convert.ToDateTime(rdp_ToDate.SelectedDate);
                    if (todate != Convert.ToDateTime("01-01-0001") && frdate != Convert.ToDateTime("01-01-0001"))
                    {
                        criteria = " From '" + Convert.ToDateTime(rdp_FromDate.SelectedDate).ToString("dd/MM/yyyy") + "' To '" + Convert.ToDateTime(rdp_ToDate.SelectedDate).ToString("dd/MM/yyyy") + "'";
                    }
                    else
                    {
                        if (todate != Convert.ToDateTime("01-01-0001"))
                        {
                            criteria = " From '" + Convert.ToDateTime(rdp_FromDate.SelectedDate).ToString("dd/MM/yyyy") + "' To '" + Convert.ToDateTime(rdp_FromDate.SelectedDate).ToString("dd/MM/yyyy") + "'";
                        }
                        if (frdate != Convert.ToDateTime("01-01-0001"))
                        {
                            criteria = " From '" + Convert.ToDateTime(rdp_ToDate.SelectedDate).ToString("dd/MM/yyyy") + "' To '" + Convert.ToDateTime(rdp_ToDate.SelectedDate).ToString("dd/MM/yyyy") + "'";
                        }
                    }
                    str += criteria;
                }
                // The summary replaces the label text entirely, so an earlier error message
                // disappears once validation passes.
                lblSeletedRating.Text = str;
            }
                #endregion
        }

        /// <summary>
        /// SearchBtn only assigns the grid's DataSource, so the explicit DataBind is what renders
        /// the results. Hhide is set to 0 before ControlFieldListingGrid runs, so every search
        /// collapses the criteria table and shows the show link. Hiding the message label and both
        /// icons clears any result left from an earlier save.
        /// </summary>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            lblMessage.Visible = false;

            SearchBtn();
            Hhide.Value = "0";
            ControlFieldListingGrid();
            gvJobPosition.DataBind();
        }

        /// <summary>
        /// Assigns the chosen job position and report-to employees to every row ticked in chkStatus
        /// and saves them in one call. The grid is walked twice: first to count the ticked rows so
        /// the array has exactly that size, then to fill it in the same order. Validation failures
        /// are thrown as exceptions so the catch block shows them like any other error.
        /// </summary>
        protected void Btn_ApplyJD_Click(object sender, EventArgs e)
        {
            try
            {

                int Count = 0;
                // Index 0 is the Please Select item that PopulateForm inserts with value -1.
                if (ddll_Jobpostion.SelectedIndex == 0)
                {
                    throw new Exception("Please Select Job Position");
                }
                // chkStatus is the assignment checkbox in each row; chkStatusUpdate, read by
                // btnUpdate_Click, is a separate checkbox.
                foreach (GridDataItem MyItem in gvJobPosition.Items)
                {
                    CheckBox chkAccess = (CheckBox)MyItem.FindControl("chkStatus") as CheckBox;
                    if (chkAccess.Checked)
                    {
                        Count++;
                    }
                }
                EmployeePlacementSchema[] _ToArray = new EmployeePlacementSchema[Count];
                EmployeePlacementSchema objPlacment = null;
                int ArrayCount = 0;
                foreach (GridDataItem MyItem in gvJobPosition.Items)
                {
                    CheckBox chkAccess = (CheckBox)MyItem.FindControl("chkStatus") as CheckBox;
                    if (chkAccess.Checked)
                    {
                    objPlacment = new EmployeePlacementSchema();
                    objPlacment.JobDescrptionID = ddll_Jobpostion.SelectedValue;
                    // The employee ID comes from the text of the row's EMP_ID cell, so that column
                    // must be present in the grid; btnUpdate_Click reads the same ID from the data
                    // keys instead.
                    objPlacment.ID = (MyItem as GridEditableItem)["EMP_ID"].Text;

                    // Value 0 is the placeholder or blank item that the job-position handler
                    // inserts, so choosing no report-to employee stores null rather than the
                    // string 0. The administrative list below follows the same rule.
                    if (ddl_ReportTo.SelectedValue!="0")
                    {
                        objPlacment.JobDescrptionFunctional = ddl_ReportTo.SelectedValue;
                    }
                    else
                    {
                        objPlacment.JobDescrptionFunctional =null;
                    }

                    if (ddl_AdminTo.SelectedValue != "0")
                    {
                        objPlacment.JobDescrptionAdministrative = ddl_AdminTo.SelectedValue;
                    }
                    else
                    {
                        objPlacment.JobDescrptionAdministrative = null;
                    }


                    _ToArray[ArrayCount] = objPlacment;
                    ArrayCount++;
                    }
                }

                
                #region
                // Every business-layer call on this page uses the same envelope pattern: SetMaster
                // loads the input, and GetMaster on the returned envelope yields the result.
                IEnvelope objEnv = new Envelope();
                IBLEmployee objBLEmployeeAssignment = SetupBLFactory.GetEmployee();

               
                // The whole array becomes the envelope's master object; when nothing is ticked, an
                // empty array is still sent.
                objEnv.SetMaster(_ToArray);

                int k = objBLEmployeeAssignment.UpdateEmployeePlacement(objEnv);



                // A positive count from UpdateEmployeePlacement re-runs the search so the grid
                // shows the new placements. A count of zero or less leaves the grid and the
                // message untouched.
                if (k > 0)
                {
                    SearchBtn();
                    gvJobPosition.DataBind();
                    Utilities.SetMessage(lblMessage, "Record saved Successfully.", MessageType.Success);
                    imgsuccess.Visible = true;
                    imgerror.Visible = false;
                    lblMessage.Visible = true;

                }

                #endregion
            }
            catch (Exception ex)
            {
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                lblMessage.Visible = true;

                // GetExceptionMessage may translate the raw message. When it returns null, the raw
                // message is shown and the label text is cut to its first 60 characters.
                String _DataMessage = Utilities.GetExceptionMessage(ex.Message);
                if (_DataMessage != null)
                    Utilities.SetMessage(lblMessage, _DataMessage, MessageType.Error);
                else
                {
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    if (lblMessage.Text.Length > 60)
                        lblMessage.Text = lblMessage.Text.Substring(0, 60);

                }

            }
        }

        /// <summary>
        /// Sends the rows ticked in chkStatusUpdate to the scheduled evaluations page. The IDs come
        /// from the grid's data keys, so EMP_ID must be among its key names, and they are joined as
        /// quoted, comma-separated text: IDs 12 and 15 give '12','15' once the trailing comma is
        /// removed. Session carries this text across the redirect; with nothing ticked, it holds an
        /// empty string.
        /// </summary>
        protected void btnUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                StringBuilder EmpId = new StringBuilder();
                int count = 0;
                foreach (Telerik.Web.UI.GridDataItem MyItem in gvJobPosition.Items)
                {
                    CheckBox chkAccess = (CheckBox)MyItem.FindControl("chkStatusUpdate") as CheckBox;
                    if (chkAccess.Checked)
                    {
                        count++;
                        string Id = MyItem.OwnerTableView.DataKeyValues[MyItem.ItemIndex]["EMP_ID"].ToString();
                        EmpId.Append("'" + Id + "',");

                    }

                }
                if (EmpId.ToString().EndsWith(","))
                {
                    EmpId = EmpId.Remove(EmpId.Length - 1, 1);
                }

                Session["empId"] = EmpId.ToString();


                // The redirect forwards the M and S menu values and adds the Token entry of the
                // Session User dictionary as the sys parameter.
                string token = ((Dictionary<string, string>)System.Web.HttpContext.Current.Session["User"])["Token"];
                Response.Redirect("../pem/ScheduledEvaluations.aspx?ClickTag=1&M=" + Request.QueryString["M"] + "&S=" + Request.QueryString["S"] + "&sys=" + token);
               
            }
            catch (Exception ex)
            {
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgsuccess.Visible = false;
                imgerror.Visible = true;
            }
        }
        
        #endregion

        #region Public Methods
      
        /// <summary>
        /// Fills the administrative and functional report-to lists for the selected job position;
        /// it runs on the server despite its name. The HierarchyLevel app setting picks the lookup
        /// pair: 1 uses GetAdministrativeToEmp and GetFunctionalToEmp, 0 uses the Employee-suffixed
        /// variants, and any other value leaves both lists empty. Both lists are cleared first so
        /// candidates from a previously chosen position never remain.
        /// </summary>
        protected void ddll_Jobpostion_ClientSelectedIndexChanging(object sender, EventArgs e)
        {

            string ClientType = string.Empty;

            ClientType = WebConfigurationManager.AppSettings["HierarchyLevel"].ToString();

           
            
            ddl_AdminTo.Items.Clear();
            ddl_ReportTo.Items.Clear();

            Utilities.SetMessage(lblMessage, "", MessageType.Success);
            imgsuccess.Visible = false;
            imgerror.Visible = false;

            IEnvelope objEnv = new Envelope();
            IBLEmployee objBLEmployeeCompanyTransfer = SetupBLFactory.GetEmployee();

            // With the placeholder selected, both lists stay empty, so no report-to value can be
            // chosen.
            if (ddll_Jobpostion.SelectedIndex > 0)
            {
               

                objEnv.SetMaster(ddll_Jobpostion.SelectedValue);
                

                if (ClientType.ToString() == "1")
                {

                    DataSet dsEmp = (DataSet)objBLEmployeeCompanyTransfer.GetAdministrativeToEmp(objEnv).GetMaster();
                    // When rows are found, a Please Select item with value 0 heads the bound
                    // names; when none are found, a blank item with value 0 is the only entry; a
                    // null dataset leaves the list empty. Either filled outcome yields value 0,
                    // which Btn_ApplyJD_Click stores as null.
                    if (dsEmp != null)
                        if (dsEmp.Tables[0].Rows.Count > 0)
                        {
                            ddl_AdminTo.DataSource = dsEmp.Tables[0];
                            ddl_AdminTo.DataTextField = "EmpFullName";
                            ddl_AdminTo.DataValueField = "EMP_ID";
                            ddl_AdminTo.DataBind();

                            ddl_AdminTo.Items.Insert(0, new ListItem("Please Select", "0"));
                            ddl_AdminTo.SelectedIndex = 0;
                        }

                        else
                        {
                            ddl_AdminTo.Items.Insert(0, new ListItem("", "0"));
                            ddl_AdminTo.SelectedIndex = 0;
                        }
                }


                else if (ClientType.ToString() == ("0"))
                {
                    DataSet dsEmp = (DataSet)objBLEmployeeCompanyTransfer.GetAdministrativeToEmployee(objEnv).GetMaster();
                    if (dsEmp != null)
                        if (dsEmp.Tables[0].Rows.Count > 0)
                        {
                            ddl_AdminTo.DataSource = dsEmp.Tables[0];
                            ddl_AdminTo.DataTextField = "EmpFullName";
                            ddl_AdminTo.DataValueField = "EMP_ID";
                            ddl_AdminTo.DataBind();
                            ddl_AdminTo.Items.Insert(0, new ListItem("Please Select", "0"));
                            ddl_AdminTo.SelectedIndex = 0;
                        }

                        else
                        {
                            ddl_AdminTo.Items.Insert(0, new ListItem("", "0"));
                            ddl_AdminTo.SelectedIndex = 0;
                        }
                }


                objEnv.SetMaster(ddll_Jobpostion.SelectedValue);


                if (ClientType.ToString() == "1")
                {
              
                    DataSet dsEmp = (DataSet)objBLEmployeeCompanyTransfer.GetFunctionalToEmp(objEnv).GetMaster();
                    if (dsEmp != null)
                        if (dsEmp.Tables[0].Rows.Count > 0)
                        {
                            ddl_ReportTo.DataSource = dsEmp.Tables[0];
                            ddl_ReportTo.DataTextField = "EmpFullName";
                            ddl_ReportTo.DataValueField = "EMP_ID";
                            ddl_ReportTo.DataBind();

                            ddl_ReportTo.Items.Insert(0, new ListItem("Please Select", "0"));
                            ddl_ReportTo.SelectedIndex = 0;
                        }

                        else
                        {
                            ddl_ReportTo.Items.Insert(0, new ListItem("", "0"));
                            ddl_ReportTo.SelectedIndex = 0;
                        }
                }


                else if (ClientType.ToString() == ("0"))
                {

                    DataSet dsEmp = (DataSet)objBLEmployeeCompanyTransfer.GetFunctionalToEmployee(objEnv).GetMaster();
                    if (dsEmp != null)
                        if (dsEmp.Tables[0].Rows.Count > 0)
                        {
                            ddl_ReportTo.DataSource = dsEmp.Tables[0];
                            ddl_ReportTo.DataTextField = "EmpFullName";
                            ddl_ReportTo.DataValueField = "EMP_ID";
                            ddl_ReportTo.DataBind();
                            ddl_ReportTo.Items.Insert(0, new ListItem("Please Select", "0"));
                            ddl_ReportTo.SelectedIndex = 0;
                        }

                        else
                        {
                            ddl_ReportTo.Items.Insert(0, new ListItem("", "0"));
                            ddl_ReportTo.SelectedIndex = 0;
                        }
                }
            }
        }


        /// <summary>
        /// Handles the grid's paging, sorting and other rebinds by re-running the search. The
        /// initial-load request is skipped so the grid stays empty until the user searches. Each
        /// rebind reapplies the criteria panel state from the posted Hhide value and stores the
        /// current page size for this user and screen, which SetScreenSettings reads back on the
        /// next first load.
        /// </summary>
        protected void gvJobPosition_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            if (e.RebindReason == GridRebindReason.InitialLoad)
                    return;

            SearchBtn();
            ControlFieldListingGrid();

            UXUtilities.InsertScreenSettings(CommonMethods.UserContext.UserID, HScreenName.Value, gvJobPosition.PageSize);

        }

        /// <summary>
        /// Sets the master page's title text and shows its content column, then draws the menus and
        /// groups. The S query value must be an integer; int.Parse throws otherwise, and
        /// Page_Load's catch shows the message.
        /// </summary>
        private void OnLoad()
        {
            HtmlGenericControl headertext = (HtmlGenericControl)Master.FindControl("contenttitle");
            headertext.InnerText = "Criteria Screen";

            HtmlGenericControl headeractual = (HtmlGenericControl)Master.FindControl("contentcolumn");
            headeractual.Visible = true;

            UXUtilities.ShowMenus(Master, 5, int.Parse(Request.QueryString["S"].ToString()), 5);

            UXUtilities.ShowGroups(Master, 5);
        }


        //Populate Dropdowns     
        private void PopulateForm()
        {
            //Element From..
            IBLOperations objBLEmployee = SetupBLFactory.GetEmployee();
            // Fills every criteria list from active records with one recipe: fetch with
            // GetAll(RecordStatus.Active), add an expression column Desc shaped by _ddlSortOrder,
            // sort a DataView, bind, and put a Please Select item with value 0 at index 0. From/to
            // combos share one DataView and get the placeholder only when the table has rows,
            // while the single filter dropdowns always get it. Employee Desc is EMPFULLNAME in
            // both branches, so for employees the setting changes only the order.
            IEnvelope objEnv = new Envelope();

            DataSet ds = (DataSet)objBLEmployee.GetAll(RecordStatus.Active).GetMaster();

            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                ds.Tables[0].Columns.Add("Desc", typeof(string), "EMPFULLNAME");   //Code
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                ds.Tables[0].Columns.Add("Desc", typeof(string), "EMPFULLNAME"); //Description



            DataView dv = new DataView();
            dv.Table = ds.Tables[0];
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                dv.Sort = "EMP_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                dv.Sort = "EMP_FIRSTNAME";
            ddl_Candidatefrom.DataSource = dv;
            ddl_Candidatefrom.DataTextField = "Desc";
            ddl_Candidatefrom.DataValueField = "EMP_CODE";
            ddl_Candidatefrom.DataBind();

            if (dv.Table.Rows.Count > 0)
            {
            // The placeholder text Please Select is exactly what btnSubmit_ClickLoc compares
            // against, so both places must use the same wording.
            RadComboBoxItem i = new RadComboBoxItem();
            i.Text = "Please Select";
            i.Value = "0";
            ddl_Candidatefrom.Items.Insert(0, i);
                ddl_Candidatefrom.SelectedValue = "0";
            }
            //To Element
            IBLOperations objBLEmployee1 = SetupBLFactory.GetEmployee();
            IEnvelope objEnv1 = new Envelope();

            // A second fetch gives the To list its own table; adding another Desc column to ds's
            // table would throw a duplicate-name exception.
            DataSet ds1 = (DataSet)objBLEmployee.GetAll(RecordStatus.Active).GetMaster();

            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                ds1.Tables[0].Columns.Add("Desc", typeof(string), "EMPFULLNAME");   //Code
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                ds1.Tables[0].Columns.Add("Desc", typeof(string), "EMPFULLNAME"); //Description



            DataView dv1 = new DataView();
            dv1.Table = ds1.Tables[0];
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                dv1.Sort = "EMP_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                dv1.Sort = "EMP_FIRSTNAME";
            ddl_Candidateto.DataSource = dv1;
            ddl_Candidateto.DataTextField = "Desc";
            ddl_Candidateto.DataValueField = "EMP_CODE";
            ddl_Candidateto.DataBind();

            if (dv1.Table.Rows.Count > 0)
            {
                RadComboBoxItem i = new RadComboBoxItem();
                i.Text = "Please Select";
                i.Value = "0";
                ddl_Candidateto.Items.Insert(0, i);
                ddl_Candidateto.SelectedValue = "0";
            }


            //Department BUSINESSLOGIC
            IBLOperations objBLDepartment1 = SetupBLFactory.GetDepartment();
            IEnvelope ojbEnv2 = new Envelope();

            DataSet dsDpt = (DataSet)objBLDepartment1.GetAll(RecordStatus.Active).GetMaster();
            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                dsDpt.Tables[0].Columns.Add("Desc", typeof(string), "'('+ DPT_CODE + ')'+ ' ' + DPT_TITLE");   //Code
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                dsDpt.Tables[0].Columns.Add("Desc", typeof(string), "DPT_TITLE + ' ' + '('+ DPT_CODE +')'"); //Description


            DataView dvDpt = new DataView();
            DataRow drDpt;

            dvDpt.Table = dsDpt.Tables[0];
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                dvDpt.Sort = "DPT_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                dvDpt.Sort = "DPT_TITLE";

            // One DataView with one Desc column feeds both department combos, so they always list
            // the same items in the same order.
            ddl_Departmentfrom.DataSource = dvDpt;
            ddl_Departmentfrom.DataValueField = "DPT_ID";
            ddl_Departmentfrom.DataTextField = "Desc";
            ddl_Departmentfrom.DataBind();
            if (dvDpt.Table.Rows.Count > 0)
            {
                RadComboBoxItem i = new RadComboBoxItem();
                i.Text = "Please Select";
                i.Value = "0";
                ddl_Departmentfrom.Items.Insert(0, i);
                ddl_Departmentfrom.SelectedValue = "0";
            }



            ddl_Departmentto.DataSource = dvDpt;
            ddl_Departmentto.DataValueField = "DPT_ID";
            ddl_Departmentto.DataTextField = "Desc";
            ddl_Departmentto.DataBind();

            if (dvDpt.Table.Rows.Count > 0)
            {
                RadComboBoxItem i = new RadComboBoxItem();
                i.Text = "Please Select";
                i.Value = "0";
                ddl_Departmentto.Items.Insert(0, i);
                ddl_Departmentto.SelectedValue = "0";
            }


            //Designation Outside Dropdown Menu
            IBLOperations objBLDesignation = SetupBLFactory.GetDesignation();
            IEnvelope ojbEnv3 = new Envelope();
            DataSet dsDsg = (DataSet)objBLDesignation.GetAll(RecordStatus.Active).GetMaster();

            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                dsDsg.Tables[0].Columns.Add("Desc", typeof(string), "'('+DSG_CODE+')' + ' ' + DSG_TITLE");   //Code
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                dsDsg.Tables[0].Columns.Add("Desc", typeof(string), "DSG_TITLE + ' ' + '('+DSG_CODE+')'"); //Description

            DataView dvDsg = new DataView();

            dvDsg.Table = dsDsg.Tables[0];
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                dvDsg.Sort = "DSG_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                dvDsg.Sort = "DSG_TITLE";

            // The single designation dropdown feeds SearchCriteria, while the from/to combos feed
            // only the submit summary. Its placeholder is inserted even when the table is empty,
            // and SearchCriteria skips index 0.
            ddl_Designation.DataSource = dvDsg;
            ddl_Designation.DataTextField = "Desc";
            ddl_Designation.DataValueField = "DSG_ID";
            ddl_Designation.DataBind();
            ddl_Designation.Items.Insert(0, new ListItem("Please Select", "0"));

            //From To Dropdown Menu
            ddl_Designationfrom.DataSource = dvDsg;
            ddl_Designationfrom.DataTextField = "Desc";
            ddl_Designationfrom.DataValueField = "DSG_ID";
            ddl_Designationfrom.DataBind();
            if (dvDsg.Table.Rows.Count > 0)
            {
                RadComboBoxItem i = new RadComboBoxItem();
                i.Text = "Please Select";
                i.Value = "0";
                ddl_Designationfrom.Items.Insert(0, i);
                ddl_Designationfrom.SelectedValue = "0";
            }

            ddl_Designationto.DataSource = dvDsg;

            ddl_Designationto.DataTextField = "Desc";
            ddl_Designationto.DataValueField = "DSG_ID";
            ddl_Designationto.DataBind();
            if (dvDsg.Table.Rows.Count > 0)
            {
                RadComboBoxItem i = new RadComboBoxItem();
                i.Text = "Please Select";
                i.Value = "0";
                ddl_Designationto.Items.Insert(0, i);
                ddl_Designationto.SelectedValue = "0";
            }
           
            //Shift BUSINESSLOGIC
            IBLOperations objBLShft = SetupBLFactory.GetShift();
            IEnvelope ojbEnv5 = new Envelope();
            DataSet dsShft = (DataSet)objBLShft.GetAll(RecordStatus.Active).GetMaster();

            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                dsShft.Tables[0].Columns.Add("Desc", typeof(string), "'('+SHT_CODE +')' + ' ' + SHT_TITLE");   //Code
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                dsShft.Tables[0].Columns.Add("Desc", typeof(string), "SHT_TITLE + ' ' + '('+SHT_CODE+')'"); //Description

            DataView dvShft = new DataView();



            dvShft.Table = dsShft.Tables[0];
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                dvShft.Sort = "SHT_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                dvShft.Sort = "SHT_TITLE";
            ddl_Shift.DataSource = dvShft;
            ddl_Shift.DataTextField = "Desc";
            ddl_Shift.DataValueField = "SHT_ID";
            ddl_Shift.DataBind();
            ddl_Shift.Items.Insert(0, new ListItem("Please Select", "0"));

            ddl_Shiftfrom.DataSource = dvShft;
            ddl_Shiftfrom.DataTextField = "Desc";
            ddl_Shiftfrom.DataValueField = "SHT_ID";
            ddl_Shiftfrom.DataBind();
            if (dvShft.Table.Rows.Count > 0)
            {
                RadComboBoxItem i = new RadComboBoxItem();
                i.Text = "Please Select";
                i.Value = "0";
                ddl_Shiftfrom.Items.Insert(0, i);
                ddl_Shiftfrom.SelectedValue = "0";
            }

            ddl_Shiftto.DataSource = dvShft;
            ddl_Shiftto.DataTextField = "Desc";
            ddl_Shiftto.DataValueField = "SHT_ID";
            ddl_Shiftto.DataBind();
            if (dvShft.Table.Rows.Count > 0)
            {
                RadComboBoxItem i = new RadComboBoxItem();
                i.Text = "Please Select";
                i.Value = "0";
                ddl_Shiftto.Items.Insert(0, i);
                ddl_Shiftto.SelectedValue = "0";
            }



            // Grade Outside Dropdown Menu
            IBLOperations objBLEmpGrade = SetupBLFactory.GetEmployeeGrade();
            DataSet dsGr = (DataSet)objBLEmpGrade.GetAll(RecordStatus.Active).GetMaster();

            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                dsGr.Tables[0].Columns.Add("Desc", typeof(string), "'(' + EMPG_CODE +')'+ ' ' + EMPG_TITLE");   //Code
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                dsGr.Tables[0].Columns.Add("Desc", typeof(string), "EMPG_TITLE + ' ' + '('+ EMPG_CODE +')'"); //Description


            DataView dvGr = new DataView();

            dvGr.Table = dsGr.Tables[0];
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                dvGr.Sort = "EMPG_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                dvGr.Sort = "EMPG_TITLE";

            ddl_Grade.DataSource = dvGr;
            ddl_Grade.DataTextField = "Desc";
            ddl_Grade.DataValueField = "EMPG_ID";
            ddl_Grade.DataBind();
            ddl_Grade.Items.Insert(0, new ListItem("Please Select", "0"));


            //Grade Dropdownmenu from
            ddl_Gradefrom.DataSource = dvGr;
            ddl_Gradefrom.DataTextField = "Desc";
            ddl_Gradefrom.DataValueField = "EMPG_ID";
            ddl_Gradefrom.DataBind();
            if (dvGr.Table.Rows.Count > 0)
            {
                RadComboBoxItem i = new RadComboBoxItem();
                i.Text = "Please Select";
                i.Value = "0";
                ddl_Gradefrom.Items.Insert(0, i);
                ddl_Gradefrom.SelectedValue = "0";
            }

            ddl_Gradeto.DataSource = dvGr;
            ddl_Gradeto.DataTextField = "Desc";
            ddl_Gradeto.DataValueField = "EMPG_ID";
            ddl_Gradeto.DataBind();
            if (dvGr.Table.Rows.Count > 0)
            {
            RadComboBoxItem i = new RadComboBoxItem();
            i.Text = "Please Select";
            i.Value = "0";
                ddl_Gradeto.Items.Insert(0, i);
                ddl_Gradeto.SelectedValue = "0";
            }



            //Salary Group Dropdown Menu
            IBLOperations objBLSlGrp = SetupBLFactory.GetSalaryGroup();
            IEnvelope ojbEnv6 = new Envelope();
            // Salary group has only the single filter dropdown and no from/to pair.
            DataSet dsSlGrp = (DataSet)objBLSlGrp.GetAll(RecordStatus.Active).GetMaster();

            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                dsSlGrp.Tables[0].Columns.Add("Desc", typeof(string), "'('+SLG_CODE+')' + ' ' + SLG_TITLE");   //Code
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                dsSlGrp.Tables[0].Columns.Add("Desc", typeof(string), "SLG_TITLE + ' ' + '('+SLG_CODE+')'"); //Description


            DataView dvSlGrp = new DataView();

            dvSlGrp.Table = dsSlGrp.Tables[0];
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                dvSlGrp.Sort = "SLG_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                dvSlGrp.Sort = "SLG_TITLE";

            ddl_SalaryGroup.DataSource = dvSlGrp;
            ddl_SalaryGroup.DataTextField = "Desc";
            ddl_SalaryGroup.DataValueField = "SLG_ID";
            ddl_SalaryGroup.DataBind();
            ddl_SalaryGroup.Items.Insert(0, new ListItem("Please Select", "0"));



            //Location Dropdown Menu
            IBLOperations objBLLoc = SetupBLFactory.GetLocation();
            IEnvelope ojbEnv8 = new Envelope();
            DataSet dsLoc = (DataSet)objBLLoc.GetAll(RecordStatus.Active).GetMaster();

            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                dsLoc.Tables[0].Columns.Add("Desc", typeof(string), "'('+LOC_CODE +')'+ ' ' + LOC_TITLE");   //Code
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                dsLoc.Tables[0].Columns.Add("Desc", typeof(string), "LOC_TITLE + ' ' +'('+ LOC_CODE+')'"); //Description

            DataView dvLoc = new DataView();


            dvLoc.Table = dsLoc.Tables[0];
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                dvLoc.Sort = "LOC_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                dvLoc.Sort = "LOC_TITLE";
            ddl_Location.DataSource = dvLoc;
            ddl_Location.DataTextField = "Desc";
            // This list's value is LOC_CODE, which SearchCriteria compares with
            // EmpPlace.PL_LOCATION, whereas the from/to pair below carries LOC_ID.
            ddl_Location.DataValueField = "LOC_CODE";
            ddl_Location.DataBind();
            ddl_Location.Items.Insert(0, new ListItem("Please Select", "0"));

            ddl_Locationfrom.DataSource = dvLoc;
            ddl_Locationfrom.DataTextField = "Desc";
            ddl_Locationfrom.DataValueField = "LOC_ID";
            ddl_Locationfrom.DataBind();
            if (dvLoc.Table.Rows.Count > 0)
            {
                RadComboBoxItem i = new RadComboBoxItem();
                i.Text = "Please Select";
                i.Value = "0";
                ddl_Locationfrom.Items.Insert(0, i);
                ddl_Locationfrom.SelectedValue  = "0";
            }

            ddl_Locationto.DataSource = dvLoc;
            ddl_Locationto.DataTextField = "Desc";
            ddl_Locationto.DataValueField = "LOC_ID";
            ddl_Locationto.DataBind();
            if (dvLoc.Table.Rows.Count > 0)
            {
                RadComboBoxItem i = new RadComboBoxItem();
                i.Text = "Please Select";
                i.Value = "0";
                ddl_Locationto.Items.Insert(0, i);
                ddl_Locationto.SelectedValue = "0";
            }


            //Section Dropdown Menu
            IBLOperations objBLSec = SetupBLFactory.GetSection();
            IEnvelope ojbEnv9 = new Envelope();
            DataSet dsSec = (DataSet)objBLSec.GetAll(RecordStatus.Active).GetMaster();

            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                dsSec.Tables[0].Columns.Add("Desc", typeof(string), " '('+ SEC_CODE + ')' +' ' + SEC_TITLE");   //Code
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                dsSec.Tables[0].Columns.Add("Desc", typeof(string), "SEC_TITLE + ' ' + '(' + SEC_CODE+')'"); //Description
            
            DataView dvSec = new DataView();



            dvSec.Table = dsSec.Tables[0];
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                dvSec.Sort = "SEC_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                dvSec.Sort = "SEC_TITLE";

            ddl_Section.DataSource = dvSec;
            ddl_Section.DataValueField = "SEC_ID";
            ddl_Section.DataTextField = "Desc";
            ddl_Section.DataBind();
            ddl_Section.Items.Insert(0, new ListItem("Please Select", "0"));

            ddl_Sectionfrom.DataSource = dvSec;
            ddl_Sectionfrom.DataValueField = "SEC_ID";
            ddl_Sectionfrom.DataTextField = "Desc";
            ddl_Sectionfrom.DataBind();
            if (dvSec.Table.Rows.Count > 0)
            {
                RadComboBoxItem i = new RadComboBoxItem();
                i.Text = "Please Select";
                i.Value = "0";
                ddl_Sectionfrom.Items.Insert(0, i);
                ddl_Sectionfrom.SelectedValue = "0";
            }

            ddl_Sectionto.DataSource = dvSec;
            ddl_Sectionto.DataValueField = "SEC_ID";
            ddl_Sectionto.DataTextField = "Desc";
            ddl_Sectionto.DataBind();
            if (dvSec.Table.Rows.Count > 0)
            {
                RadComboBoxItem i = new RadComboBoxItem();
                i.Text = "Please Select";
                i.Value = "0";
                ddl_Sectionto.Items.Insert(0, i);
                ddl_Sectionto.SelectedValue = "0";
            }




            // Job position text is built row by row as JD_TITLE (DPT_TITLE) in a plain column
            // rather than an expression, so it ignores _ddlSortOrder and the list keeps the
            // query's order. Its placeholder value is -1, but the callers test SelectedIndex, not
            // the value.
            IBLJobDescription objJBL = ProfileBLFactory.GetJobDescription();
            DataSet dsJob = (DataSet)objJBL.GetAllJDWithDepartments(RecordStatus.Active).GetMaster();
            dsJob.Tables[0].Columns.Add("JobPosition");
            foreach (DataRow dw in dsJob.Tables[0].Rows)
            {

                dw["JobPosition"] = dw["JD_TITLE"] + " (" + dw["DPT_TITLE"] + ")";

            }
           
            ddll_Jobpostion.DataSource = dsJob.Tables[0];
            ddll_Jobpostion.DataTextField = "JobPosition";
            ddll_Jobpostion.DataValueField = "JD_ID";
            ddll_Jobpostion.DataBind();
            ddll_Jobpostion.Items.Insert(0, new ListItem("Please Select", "-1"));



            //Employee Type BUSINESSLOGIC
            IBLOperations objBLEType = SetupBLFactory.GetEmployeeType();
            // The employee type lookup reuses ds. Both combos are bound only when the table has
            // rows; otherwise they stay without items.
            ds = (DataSet)objBLEType.GetAll(RecordStatus.Active).GetMaster();
            if (ds.Tables[0].Rows.Count > 0)
            {
                if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                    ds.Tables[0].Columns.Add("Desc", typeof(string), "'('+ EMT_CODE +')' + ' ' + EMT_TITLE");   //Code
                else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                    ds.Tables[0].Columns.Add("Desc", typeof(string), "EMT_TITLE + ' ' + '('+ EMT_CODE +')'"); //Description

                DataView dvEType = new DataView();
                dvEType.Table = ds.Tables[0];

                if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                    dvEType.Sort = "EMT_CODE";
                else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                    dvEType.Sort = "EMT_TITLE";

                ddl_EmployeeTypefrom.DataSource = dvEType;
                ddl_EmployeeTypefrom.DataTextField = "Desc";

                ddl_EmployeeTypefrom.DataValueField = "EMT_ID";
                ddl_EmployeeTypefrom.DataBind();

                if (dvEType.Table.Rows.Count > 0)
                {
                    RadComboBoxItem i = new RadComboBoxItem();
                    i.Text = "Please Select";
                    i.Value = "0";
                    ddl_EmployeeTypefrom.Items.Insert(0, i);
                    ddl_EmployeeTypefrom.SelectedValue = "0";
                }

                ddl_EmployeeTypeto.DataSource = dvEType;
                ddl_EmployeeTypeto.DataTextField = "Desc";
                ddl_EmployeeTypeto.DataValueField = "EMT_ID";
                ddl_EmployeeTypeto.DataBind();
                if (dvEType.Table.Rows.Count > 0)
                {
                    RadComboBoxItem i = new RadComboBoxItem();
                    i.Text = "Please Select";
                    i.Value = "0";
                    ddl_EmployeeTypeto.Items.Insert(0, i);
                    ddl_EmployeeTypeto.SelectedValue = "0";
                }
                
            }
        }

        /// <summary>
        /// Computes the window for the selected preset, writes its start and end into rdp_FromDate
        /// and rdp_ToDate, and returns it as Between 'start' AND 'end' text. Only the pickers
        /// matter to ddlApplyDate_SelectedIndexChanged, which discards the returned text. The day
        /// arithmetic for each preset matches the summary built in btnSubmit_ClickLoc, with its
        /// worked examples. Today and Yesterday store the date at midnight, while the other presets
        /// store DateTime.Now shifted by whole days.
        /// </summary>
        private string CalculateApplyDate()
        {
            string criteria = string.Empty;
            if (ddlApplyDate.SelectedValue == "Today")
            {
                DateTime frdate = DateTime.Now;
                criteria = frdate.ToString("dd/MM/yyyy");

                rdp_FromDate.SelectedDate = frdate.Date;
                rdp_ToDate.SelectedDate = frdate.Date;
                criteria = "Between '" + criteria.ToString() + "' AND '" + criteria.ToString() + "'";

            }
            else if (ddlApplyDate.SelectedValue == "Yesterday")
            {
                DateTime frdate = DateTime.Now;
                frdate = frdate.AddDays(-1);
                criteria = frdate.ToString("dd/MM/yyyy");
                rdp_FromDate.SelectedDate = frdate.Date;
                rdp_ToDate.SelectedDate = frdate.Date;
                criteria = "Between '" + criteria.ToString() + "' AND '" + criteria.ToString() + "'";
            }
            else if (ddlApplyDate.SelectedValue == "Last Week")
            {
                DateTime frdate = DateTime.Now;
                DayOfWeek currentDayWeek = frdate.DayOfWeek;
                DateTime startDate;
                if (currentDayWeek.ToString().ToLower() == DayOfWeek.Monday.ToString().ToLower())
                {
                    frdate = DateTime.Now;
                    DateTime todate = frdate.AddDays(-1);
                    startDate = todate.AddDays(-6);

                    criteria = "Between '" + startDate.ToString("dd/MM/yyyy") + "' AND '" + todate.ToString("dd/MM/yyyy") + "'";
                    rdp_FromDate.SelectedDate = Convert.ToDateTime(startDate);
                    rdp_ToDate.SelectedDate = Convert.ToDateTime(todate);

                }
                else if (currentDayWeek.ToString().ToLower() == DayOfWeek.Tuesday.ToString().ToLower())
                {
                    frdate = DateTime.Now;
                    DateTime todate = frdate.AddDays(-2);
                    startDate = todate.AddDays(-6);

                    criteria = "Between '" + startDate.ToString("MM/dd/yyyy") + "' AND '" + todate.ToString("MM/dd/yyyy") + "'";
                    rdp_FromDate.SelectedDate = Convert.ToDateTime(startDate);
                    rdp_ToDate.SelectedDate = Convert.ToDateTime(todate);

                }
                else if (currentDayWeek.ToString().ToLower() == DayOfWeek.Wednesday.ToString().ToLower())
                {
                    frdate = DateTime.Now;
                    DateTime todate = frdate.AddDays(-3);
                    startDate = todate.AddDays(-6);

                    criteria = "Between '" + startDate.ToString("MM/dd/yyyy") + "' AND '" + todate.ToString("MM/dd/yyyy") + "'";
                    rdp_FromDate.SelectedDate = Convert.ToDateTime(startDate);
                    rdp_ToDate.SelectedDate = Convert.ToDateTime(todate);

                }
                else if (currentDayWeek.ToString().ToLower() == DayOfWeek.Thursday.ToString().ToLower())
                {
                    frdate = DateTime.Now;
                    DateTime todate = frdate.AddDays(-4);
                    startDate = todate.AddDays(-6);

                    criteria = "Between '" + startDate.ToString("MM/dd/yyyy") + "' AND '" + todate.ToString("MM/dd/yyyy") + "'";
                     rdp_FromDate.SelectedDate = Convert.ToDateTime(startDate);
                     rdp_ToDate.SelectedDate = Convert.ToDateTime(todate);

                }
                else if (currentDayWeek.ToString().ToLower() == DayOfWeek.Friday.ToString().ToLower())
                {
                    frdate = DateTime.Now;
                    DateTime todate = frdate.AddDays(-5);
                    startDate = todate.AddDays(-6);

                    criteria = "Between '" + startDate.ToString("MM/dd/yyyy") + "' AND '" + todate.ToString("MM/dd/yyyy") + "'";
                                         rdp_FromDate.SelectedDate = Convert.ToDateTime(startDate);
                     rdp_ToDate.SelectedDate = Convert.ToDateTime(todate);

                }
                else if (currentDayWeek.ToString().ToLower() == DayOfWeek.Saturday.ToString().ToLower())
                {
                    frdate = DateTime.Now;
                    DateTime todate = frdate.AddDays(-6);
                    startDate = todate.AddDays(-6);

                    criteria = "Between '" + startDate.ToString("MM/dd/yyyy") + "' AND '" + todate.ToString("MM/dd/yyyy") + "'";
                                         rdp_FromDate.SelectedDate = Convert.ToDateTime(startDate);
                     rdp_ToDate.SelectedDate = Convert.ToDateTime(todate);

                }
                else if (currentDayWeek.ToString().ToLower() == DayOfWeek.Sunday.ToString().ToLower())
                {
                    frdate = DateTime.Now;
                    DateTime todate = frdate.AddDays(-7);
                    startDate = todate.AddDays(-6);

                    criteria = "Between '" + startDate.ToString("MM/dd/yyyy") + "' AND '" + todate.ToString("MM/dd/yyyy") + "'";
                                         rdp_FromDate.SelectedDate = Convert.ToDateTime(startDate);
                     rdp_ToDate.SelectedDate = Convert.ToDateTime(todate);

                }
            }
            else if (ddlApplyDate.SelectedValue == "This Week")
            {
                DateTime frdate = DateTime.Now;
                DayOfWeek currentDayWeek = frdate.DayOfWeek;
                DateTime endDate;
                if (currentDayWeek.ToString().ToLower() == DayOfWeek.Monday.ToString().ToLower())
                {
                    frdate = DateTime.Now;
                    endDate = frdate.AddDays(6);
                    criteria = "Between '" + frdate.ToString("MM/dd/yyyy") + "' AND '" + endDate.ToString("MM/dd/yyyy") + "'";
                                         rdp_FromDate.SelectedDate = Convert.ToDateTime(frdate);
                     rdp_ToDate.SelectedDate = Convert.ToDateTime(endDate);

                }
                else if (currentDayWeek.ToString().ToLower() == DayOfWeek.Tuesday.ToString().ToLower())
                {
                    frdate = DateTime.Now;
                    DateTime startdate = frdate.AddDays(-1);
                    endDate = startdate.AddDays(6);
                    criteria = "Between '" + startdate.ToString("MM/dd/yyyy") + "' AND '" + endDate.ToString("MM/dd/yyyy") + "'";
                                         rdp_FromDate.SelectedDate = Convert.ToDateTime(startdate);
                     rdp_ToDate.SelectedDate = Convert.ToDateTime(endDate);

                }
                else if (currentDayWeek.ToString().ToLower() == DayOfWeek.Wednesday.ToString().ToLower())
                {
                    frdate = DateTime.Now;
                    DateTime startdate = frdate.AddDays(-2);
                    endDate = startdate.AddDays(6);
                    criteria = "Between '" + startdate.ToString("MM/dd/yyyy") + "' AND '" + endDate.ToString("MM/dd/yyyy") + "'";
                                         rdp_FromDate.SelectedDate = Convert.ToDateTime(startdate);
                     rdp_ToDate.SelectedDate = Convert.ToDateTime(endDate);

                }
                else if (currentDayWeek.ToString().ToLower() == DayOfWeek.Thursday.ToString().ToLower())
                {
                    frdate = DateTime.Now;
                    DateTime startdate = frdate.AddDays(-3);
                    endDate = startdate.AddDays(6);
                    criteria = "Between '" + startdate.ToString("MM/dd/yyyy") + "' AND '" + endDate.ToString("MM/dd/yyyy") + "'";
                                         rdp_FromDate.SelectedDate = Convert.ToDateTime(startdate);
                     rdp_ToDate.SelectedDate = Convert.ToDateTime(endDate);

                }
                else if (currentDayWeek.ToString().ToLower() == DayOfWeek.Friday.ToString().ToLower())
                {
                    frdate = DateTime.Now;
                    DateTime startdate = frdate.AddDays(-4);
                    endDate = startdate.AddDays(6);
                    criteria = "Between '" + startdate.ToString("MM/dd/yyyy") + "' AND '" + endDate.ToString("MM/dd/yyyy") + "'";
                                         rdp_FromDate.SelectedDate = Convert.ToDateTime(startdate);
                     rdp_ToDate.SelectedDate = Convert.ToDateTime(endDate);

                }
                else if (currentDayWeek.ToString().ToLower() == DayOfWeek.Saturday.ToString().ToLower())
                {
                    frdate = DateTime.Now;
                    DateTime startdate = frdate.AddDays(-5);
                    endDate = startdate.AddDays(6);
                    criteria = "Between '" + startdate.ToString("MM/dd/yyyy") + "' AND '" + endDate.ToString("MM/dd/yyyy") + "'";
                                         rdp_FromDate.SelectedDate = Convert.ToDateTime(startdate);
                     rdp_ToDate.SelectedDate = Convert.ToDateTime(endDate);

                }
                else if (currentDayWeek.ToString().ToLower() == DayOfWeek.Sunday.ToString().ToLower())
                {
                    frdate = DateTime.Now;
                    DateTime startdate = frdate.AddDays(-6);
                    endDate = startdate.AddDays(6);
                    criteria = "Between '" + startdate.ToString("MM/dd/yyyy") + "' AND '" + endDate.ToString("MM/dd/yyyy") + "'";
                                         rdp_FromDate.SelectedDate = Convert.ToDateTime(startdate);
                     rdp_ToDate.SelectedDate = Convert.ToDateTime(endDate);

                }
            }
            else if (ddlApplyDate.SelectedValue == "This Month")
            {
                DateTime date = DateTime.Now;
                DateTime startOfMonth = date.AddDays(-(date.Day - 1));
                date = date.AddMonths(1);
                DateTime endOfMonth = date.AddDays(-date.Day);
                criteria = "Between '" + startOfMonth.ToString("MM/dd/yyyy") + "' AND '" + endOfMonth.ToString("MM/dd/yyyy") + "'";

                rdp_FromDate.SelectedDate = Convert.ToDateTime(startOfMonth);
                rdp_ToDate.SelectedDate = Convert.ToDateTime(endOfMonth);
            }
            else if (ddlApplyDate.SelectedValue == "Last Month")
            {
                DateTime date = DateTime.Now;
                date = date.AddMonths(-1);

                DateTime startOfMonth = date.AddDays(-(date.Day - 1));
                date = date.AddMonths(1);
                DateTime endOfMonth = date.AddDays(-date.Day);
                criteria = "Between '" + startOfMonth.ToString("MM/dd/yyyy") + "' AND '" + endOfMonth.ToString("MM/dd/yyyy") + "'";
                rdp_FromDate.SelectedDate = Convert.ToDateTime(startOfMonth);
                rdp_ToDate.SelectedDate = Convert.ToDateTime(endOfMonth);
            }
            else if (ddlApplyDate.SelectedValue == "Date Range")
            {
                DateTime todate = new DateTime();
                DateTime frdate = new DateTime();
                todate = Convert.ToDateTime(rdp_FromDate.SelectedDate);
                frdate = Convert.ToDateTime(rdp_ToDate.SelectedDate);
                if (todate != Convert.ToDateTime("01-01-0001") && frdate != Convert.ToDateTime("01-01-0001"))
                {
                    criteria = "Between '" + Convert.ToDateTime(rdp_FromDate.SelectedDate).ToString("MM/dd/yyyy") + "' AND '" + Convert.ToDateTime(rdp_ToDate.SelectedDate).ToString("MM/dd/yyyy") + "'";
                }
                else
                {
                    if (todate != Convert.ToDateTime("01-01-0001"))
                    {
                        criteria = "Between '" + Convert.ToDateTime(rdp_FromDate.SelectedDate).ToString("MM/dd/yyyy") + "' AND '" + Convert.ToDateTime(rdp_FromDate.SelectedDate).ToString("MM/dd/yyyy") + "'";
                    }
                    if (frdate != Convert.ToDateTime("01-01-0001"))
                    {
                        criteria = "Between '" + Convert.ToDateTime(rdp_ToDate.SelectedDate).ToString("MM/dd/yyyy") + "' AND '" + Convert.ToDateTime(rdp_ToDate.SelectedDate).ToString("MM/dd/yyyy") + "'";
                    }
                }
               
            }
            return criteria;
        }

        /// <summary>
        /// Builds the WHERE clause that GetEmployeeForJD receives. Each single filter list with a
        /// real choice, an index above 0 past the placeholder, adds an equality term ending in AND,
        /// and the fixed tail always closes the clause, so the last AND always has a right-hand
        /// side. With only a department chosen and chk_EmplyeeJD clear, the result reads WHERE
        /// Dept.DPT_ID='value' AND EmpPlace.JD_ID is not null AND, followed by the tail. The
        /// aliases Dept, Desig, Grade, EmpPlace, slGrp, Sec, Shift and Emp must match the query
        /// behind GetEmployeeForJD.
        /// </summary>
        private string SearchCriteria()
        {
            string str = " WHERE ";

          

            if (ddl_EmployeeDept.SelectedIndex > 0)
            {
                str += "Dept.DPT_ID='" + ddl_EmployeeDept.SelectedValue + "' AND ";
            }
            if (ddl_Designation.SelectedIndex > 0)
            {
                str += "Desig.DSG_ID ='" + ddl_Designation.SelectedValue + "' AND ";
            }
            if (ddl_Grade.SelectedIndex > 0)
            {
                str += "Grade.EMPG_ID ='" + ddl_Grade.SelectedValue + "' AND ";
            }
            if (ddl_Location.SelectedIndex > 0)
            {
                str += "EmpPlace.PL_LOCATION ='" + ddl_Location.SelectedValue + "' AND ";
            }
            if (ddl_SalaryGroup.SelectedIndex > 0)
            {
                str += "slGrp.SLG_ID='" + ddl_SalaryGroup.SelectedValue + "' AND ";
            }
            if (ddl_Section.SelectedIndex > 0)
            {
                str += " Sec.SEC_ID ='" + ddl_Section.SelectedValue + "' AND ";
            }
            if (ddl_Shift.SelectedIndex > 0)
            {
                str += "Shift.SHT_ID ='" + ddl_Shift.SelectedValue + "' AND ";
            }
            if (Employe_Code.Text.Trim() != string.Empty)
                {
                    // Single quotes in the typed employee code are doubled so the code stays
                    // inside its quoted literal; the other values come from list item values.
                    str += " Emp.EMP_CODE ='" + Employe_Code.Text.Trim().Replace("'", "''") + "' AND ";
                }
            // Exactly one of these two terms is added: checked restricts the results to placements
            // with no job description, meaning an empty or null JD_ID, and clear restricts them to
            // placements that have one. The checked term ends in AND without a space, and the tail
            // starts with a space, which keeps the tokens apart.
            if (chk_EmplyeeJD.Checked)
            {
                str += " (EmpPlace.JD_ID ='' OR EmpPlace.JD_ID IS NULL ) AND";
            }
            if (chk_EmplyeeJD.Checked == false)
            {
                str += "EmpPlace.JD_ID is not null AND ";
            }
            // The tail keeps only each employee's placement with the highest PL_PERIOD, through a
            // correlated subquery. It also keeps only employees whose leave date is null, empty or
            // equal to GlobalVariableClass.DefaultNullDate, which is inserted unquoted in its
            // string form.
            str += " EmpPlace.PL_PERIOD = (Select MAX (Maxperiod.pl_period) From SETUP_EMPLOYEEPLACEMENT Maxperiod Where Maxperiod.EMP_ID	=	EmpPlace.EMP_ID) AND (Emp.EMP_DATELEAVE IS NULL OR Emp.EMP_DATELEAVE='' OR Emp.EMP_DATELEAVE = " + GlobalVariableClass.DefaultNullDate + ")";
            return str;
        }

        /// <summary>
        /// Runs the search and prepares the grid's data without binding it; callers either call
        /// DataBind themselves or run inside NeedDataSource. Three display columns are added and
        /// filled per row, with two extra business-layer lookups per row, so N rows cost 2N more
        /// calls. isAssignJD is simply the inverse of chk_EmplyeeJD for every row, and a result
        /// with no rows gets none of the three columns.
        /// </summary>
        private void SearchBtn()
        {
            string SearchWhereCondition = SearchCriteria();
            IBLEmployee objEmp = SetupBLFactory.GetEmployee();
            IEnvelope objEnvl = new Envelope();

            objEnvl.SetMaster(SearchWhereCondition.ToString());
            DataSet ds = (DataSet)objEmp.GetEmployeeForJD(objEnvl).GetMaster();
            if (ds != null)
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    ds.Tables[0].Columns.Add("isAssignJD");
                    ds.Tables[0].Columns.Add("FUNCTIONALTOEMPLOYEE");
                    ds.Tables[0].Columns.Add("ADMINISTRATIVETOEMPLOYEE");
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // JBT_ID_FUNC and JBT_ID_ADMIN are read with ToString, so a DBNull becomes
                        // an empty string before it is passed to the lookup.
                        dr["FUNCTIONALTOEMPLOYEE"] = GetFunctionalToEmployeeName(dr["JBT_ID_FUNC"].ToString());
                        dr["ADMINISTRATIVETOEMPLOYEE"] = GetAdminToEmployeeName(dr["JBT_ID_ADMIN"].ToString());

                        if (chk_EmplyeeJD.Checked == true)
                        {
                            dr["isAssignJD"] = false;
                        }
                        else
                            dr["isAssignJD"] = true;

                      }
                }
            }

            gvJobPosition.DataSource = ds.Tables[0];
        }

        /// <summary>
        /// Looks up the functional report-to employee for one JBT_ID_FUNC value and returns the
        /// first row's EmpFullName, or an empty string when nothing matches, so rows without a
        /// functional link show a blank. An empty input string is still sent to the lookup.
        /// </summary>
        private string GetFunctionalToEmployeeName(string func)
        {
            string _return;
            IEnvelope objEnv = new Envelope();
            objEnv.SetMaster(func);
            IBLEmployee objemp = SetupBLFactory.GetEmployee();
            DataSet objds = (DataSet)objemp.GetFunctionalToEmployeeName(objEnv).GetMaster();
            if (objds.Tables[0].Rows.Count > 0)
            {
              return _return = objds.Tables[0].Rows[0]["EmpFullName"].ToString();
            }
            else
                return _return = "";
        }
        /// <summary>
        /// Same lookup as GetFunctionalToEmployeeName, but for the administrative link, through
        /// GetAdministrativeToEmployeeName.
        /// </summary>
        private string GetAdminToEmployeeName(string admin)
        {
            string _return;
            IEnvelope objEnv = new Envelope();
            objEnv.SetMaster(admin);
            IBLEmployee objemp = SetupBLFactory.GetEmployee();
            DataSet objds = (DataSet)objemp.GetAdministrativeToEmployeeName(objEnv).GetMaster();
            if (objds.Tables[0].Rows.Count > 0)
            {
               return _return = objds.Tables[0].Rows[0]["EmpFullName"].ToString();
            }
            else
                return _return="";
        }

        /// <summary>
        /// Shows or hides the criteria table tbCri and swaps the hide and show links according to
        /// the posted Hhide value: exactly 1 shows the criteria, and anything else, including an
        /// empty value, collapses them. btnSearch_Click forces 0 before calling this, while
        /// NeedDataSource reapplies whatever value was posted back.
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
        /// Applies the page size stored for this screen and user; a stored 0 means none, which
        /// leaves the size from the markup.
        /// </summary>
        private void SetScreenSettings(string _screenName, string _userId)
        {
            int _pageSize = UXUtilities.SelectScreenSettings(_screenName, _userId);
            if (_pageSize != 0)
                gvJobPosition.PageSize = _pageSize; 
        }

        /// <summary>
        /// Called only from Page_Load's catch. It refreshes the search and update buttons through
        /// UXUtilities.Refresh and redraws the menus and groups from the M and S query values,
        /// whereas OnLoad passes a fixed 5 for the menu and group arguments.
        /// </summary>
        private void RefreshUrl()
        {
            UXUtilities.Refresh(new LinkButton[] { btnSearch, btnUpdate });
            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"]));
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));
           
        }
        #endregion
    }
}
