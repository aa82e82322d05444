/*
 * Fills a personal dashboard with headcount and turnover figures, a review-and-compensation
 * summary and a per-department turnover chart. Page_Load first sets the master page title and
 * menus, then runs three loaders in a fixed order. Each loader calls its own business-logic query
 * and writes the result into page labels, images or the chart. A single catch wraps all of these
 * steps, so an exception in one step skips every loader after it.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.DataVisualization.Charting;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using TORSADEX.HR.HRIS.CORE;

using TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.ESS.CORE;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;


namespace TORSADEX.HR.HRIS.UX
{
    public partial class DashBoardPersonal : BaseClass
    {
        private string root = VirtualPathUtility.ToAbsolute("~");
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // Int32.Parse on the S query value runs inside this call, so a missing or
                // non-numeric S throws here and none of the loaders below run.
                OnLoad();


                LoadWorkManagement();
                LoadReviewAndCompensation();
                LoadTurnOverChart();

            }
            catch (Exception ex)
            {
                // The converted message is kept only in this local, so the page renders with
                // whatever the loaders had already set before the failure.
                string message = Utilities.GetExceptionMessage(ex.Message);
            }
        }



        private void OnLoad()
        {
            HtmlGenericControl divsidepanelTitle = (HtmlGenericControl)Master.FindControl("divsidepanelTitle");
            divsidepanelTitle.InnerText = "Recruitment";
            HtmlGenericControl contentcolumn = (HtmlGenericControl)Master.FindControl("contentcolumn");

            // Module 5's menus are shown, with the S query value passed as the current selection.
            UXUtilities.ShowMenus(Master, 5, Int32.Parse(Request.QueryString["S"].ToString()));
            UXUtilities.ShowGroups(Master, 5);
        }

        /// <summary>
        /// Appends the count of new announcements to the master page label when that label exists;
        /// because the text is appended with +=, each call adds the count again.
        /// </summary>
        private void GetNewAnnouncementsCount()
        {
            Label lblLnkAnnouncement = (Label)Master.FindControl("LnkAnnouncement");
            IBLAnnouncement objBLAnnouncement = EssBLFactory.GetAnnouncement();
            if (lblLnkAnnouncement != null)
            {
                lblLnkAnnouncement.Visible = true;
                lblLnkAnnouncement.Text += " " + objBLAnnouncement.GetCountOfNew().ToString() + "";
            }
        }

        private void LoadWorkManagement()
        {
            IBLCalenderPeriod blobjCalenderPeriod = SetupBLFactory.GetCalenderPeriod();
            DataSet dsCalenderPeriod = (DataSet)blobjCalenderPeriod.GetActivePeriod().GetMaster();
            if (dsCalenderPeriod.Tables[0].Rows.Count > 0)
            {
                // The reporting year starts in July: a period starting in September of year Y
                // gives Y, and one starting in March of year Y gives Y-1, so dtFromDate is 1 July
                // of that year.
                DateTime dtPerialStart = DateTime.Parse(dsCalenderPeriod.Tables[0].Rows[0]["CLP_DATESTART"].ToString());
                int intYear = 0;
                if (dtPerialStart.Month > 6)
                    intYear = dtPerialStart.Year;
                else
                    intYear = dtPerialStart.Year - 1;
                DateTime dtFromDate = new DateTime(intYear, 7, 1);
                DateTime dtToDate = new DateTime(intYear, 06, 30);

                IBLEmployee blobjEmployee = SetupBLFactory.GetEmployee();
                // Headcount and turnover totals are queried as of the start of the July-based
                // year; only the first returned row is used.
                DataSet dsEmployeeDetail = (DataSet)blobjEmployee.GetTotalNoOfEmployeeByCurrentDate(dtFromDate).GetMaster();


                if (dsEmployeeDetail.Tables[0].Rows.Count > 0)
                {

                    // Each of these columns must hold an integer, or int.Parse throws and the
                    // catch in Page_Load ends the load.
                    int TotalEmployees = int.Parse(dsEmployeeDetail.Tables[0].Rows[0]["TotalEmployees"].ToString());
                    int TotalEmployeesLastYear = int.Parse(dsEmployeeDetail.Tables[0].Rows[0]["TotalEmployeesLastYear"].ToString());
                    int TurnOverCurrent = int.Parse(dsEmployeeDetail.Tables[0].Rows[0]["TurnOverCurrent"].ToString());
                    int TurnOverLastYear = int.Parse(dsEmployeeDetail.Tables[0].Rows[0]["TurnOverLastYear"].ToString());

                    if (TotalEmployees != 0)
                    {

                        lblTotalEmpCurrent.Text = dsEmployeeDetail.Tables[0].Rows[0]["TotalEmployees"].ToString();
                        lblTotalEmpLastYear.Text = dsEmployeeDetail.Tables[0].Rows[0]["TotalEmployeesLastYear"].ToString();


                        // The percentage uses integer division and is truncated, so 7 leavers out
                        // of 120 employees gives 700 / 120 = 5.
                        lblTurnOverCurrent.Text = ((TurnOverCurrent * 100) / TotalEmployees).ToString();
                        // Last year's total is checked for zero separately, because the outer
                        // check only guards the current total.
                        lblTurnOverLastYear.Text = TotalEmployeesLastYear != 0 ? ((TurnOverLastYear * 100) / TotalEmployeesLastYear).ToString() : "0";

                        // The green icon appears only when headcount grew; an equal headcount
                        // shows the red icon.
                        if (TotalEmployees > TotalEmployeesLastYear)
                            imgHeadCount.Src = "../Images/green-up.gif";
                        else
                            imgHeadCount.Src = "../Images/red-uo.gif";

                        // For turnover the colours are reversed: a rise shows red, and an equal or
                        // lower figure shows green.
                        if (TurnOverCurrent > TurnOverLastYear)
                            imgTurnOver.Src = "../Images/red-uo.gif";
                        else
                            imgTurnOver.Src = "../Images/green-up.gif";
                    }
                    else
                    {
                        // With no current employees, every figure is shown as zero so that the
                        // current-year division above is never reached.
                        lblTotalEmpCurrent.Text = "0";
                        lblTotalEmpLastYear.Text = "0";
                        lblTurnOverCurrent.Text = "0";
                        lblTurnOverLastYear.Text = "0";
                        imgHeadCount.Src = "../Images/red-uo.gif";
                        imgTurnOver.Src = "../Images/green-up.gif";
                    }
                }

            }
        }

        /// <summary>
        /// Both queries run before either result is checked, and each label takes only the first
        /// row's value; an empty result leaves that label's markup text unchanged.
        /// </summary>
        private void LoadReviewAndCompensation()
        {

            IBLEmployee blobjEmployee = SetupBLFactory.GetEmployee();
            DataSet dsTargetAchievment = (DataSet)blobjEmployee.GetTargetAchievment().GetMaster();
            DataSet dsTopPerformers = (DataSet)blobjEmployee.GetTopPerformers().GetMaster();

            if (dsTargetAchievment.Tables[0].Rows.Count > 0)
                lblTargetAch.Text = dsTargetAchievment.Tables[0].Rows[0]["ASTPPRSCL_DESCRIPTION"].ToString();

            if (dsTopPerformers.Tables[0].Rows.Count > 0)
                lblTopPerformers.Text = dsTopPerformers.Tables[0].Rows[0]["DPT_TITLE"].ToString();
        }

        private void LoadTurnOverChart()
        {
            IBLEmployee blobjEmployee = SetupBLFactory.GetEmployee();
            DataSet dsTurnOver = (DataSet)blobjEmployee.GetTurnOverByDepartments().GetMaster();

            Chart1.DataSource = dsTurnOver;

            // Columns are bound by position, so the query must return the turnover value in column
            // 0 and the department label in column 1.
            Chart1.Series[0].XValueMember = dsTurnOver.Tables[0].Columns[1].ToString();
            Chart1.Series[0].YValueMembers = dsTurnOver.Tables[0].Columns[0].ToString();
            Chart1.Series[0].Color = System.Drawing.Color.FromArgb(53, 178, 213);

        }
    }
}
