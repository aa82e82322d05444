/*
 * Collects the filters for the training plan report and opens that report in a new browser window.
 * On the first load, the course list is filled with courses that have a calendar, and the page
 * title and menus are set. When View is clicked, the chosen course and dates are turned into query
 * values, and a script that opens ViewReport.aspx with them is registered.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using TORSADEX.HR.HRIS.UX;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.TND.CORE;
using TORSADEX.HR.HRIS.TND.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using System.Data;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.ATTENDANCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.CORESPONDENCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.CORESPONDENCE.CORE;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class ParameterForm_TrainingPlan : BaseClass
    {
        private string _ddlSortOrder = System.Configuration.ConfigurationManager.AppSettings["DropDownSortingOrder"];
        #region Eventhandlers
        protected void Page_Load(object sender, EventArgs e)
        {
            if (this.Page.IsPostBack) return;
            PopulateForm();
            OnLoad();
        }
        #endregion
        #region HelperFunctions
        private void PopulateForm()
        {
            IBLCourse _IBLCourse = SetupBLFactory.GetCourse();
            // Only courses that have a calendar are listed, and they are bound in the order the
            // query returns them.
            System.Data.DataSet _crs = (System.Data.DataSet)_IBLCourse.GetCoursesHasCalendar().GetMaster();

            rdc_Course.DataSource = _crs.Tables[0];
            rdc_Course.DataTextField = "CRS_TITLE";
            rdc_Course.DataValueField = "CRS_ID";
            rdc_Course.DataBind();
            // Index 0 is a placeholder, so btnView_Click sends a course only when SelectedIndex is
            // above 0.
            rdc_Course.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }
        private void OnLoad()
        {
            HtmlGenericControl l = (HtmlGenericControl)Master.FindControl("contenttitle");
            l.InnerText = "Training Plan";
            HtmlGenericControl Body = (HtmlGenericControl)Master.FindControl("contentcolumn");
            Body.Visible = true;

            // A missing or non-numeric S query value makes int.Parse throw, and Page_Load has no
            // catch.
            UXUtilities.ShowMenus(Master, 3, int.Parse(Request.QueryString["S"].ToString()), 1);
            UXUtilities.ShowGroups(Master, 3);
        }
        #endregion
        #region Events
        /// <summary>
        /// cri becomes "1" when any filter is set. When both dates are set, bothd is "1" and they
        /// go in bfromd and btod; when only one is set, it goes in fromd or todate. For example,
        /// setting only the from date sends cri=1, an empty bothd and a filled fromd.
        /// </summary>
        public void btnView_Click(Object sender, EventArgs e)
        {
            lblErrorMsg.Text = "";
            string strCriteria = string.Empty;
            string strCourse = string.Empty;
            string strFRMTO = string.Empty;
            string strFromDate = string.Empty;
            string strToDate = string.Empty;
            string strFromDate1 = string.Empty;
            string strToDate1 = string.Empty;

            if (rdc_Course.SelectedIndex > 0)
            {
                strCourse = rdc_Course.SelectedValue;
                strCriteria = "1";
            }
            DateTime fromDate = new DateTime();
            DateTime toDate = new DateTime();
            // SelectedDate is null when no date is picked, and Convert.ToDateTime of null returns
            // DateTime.MinValue, which the checks below treat as unset.
            fromDate = Convert.ToDateTime(rdp_FromDate.SelectedDate);
            toDate = Convert.ToDateTime(rdp_ToDate.SelectedDate);
            if (fromDate != Convert.ToDateTime("01-01-0001") && toDate != Convert.ToDateTime("01-01-0001"))
            {
                strFRMTO = "1";
                // The dates are written in the server's current culture format, which the report
                // page must be able to read.
                strFromDate = rdp_FromDate.SelectedDate.ToString();
                strToDate = rdp_ToDate.SelectedDate.ToString();
                strCriteria = "1";
            }
            else
            {
                if (fromDate != Convert.ToDateTime("01-01-0001"))
                {

                    strFromDate1 = rdp_FromDate.SelectedDate.ToString();
                    strCriteria = "1";
                }

                if (toDate != Convert.ToDateTime("01-01-0001"))
                {

                    strToDate1 = rdp_ToDate.SelectedDate.ToString();
                    strCriteria = "1";
                }
            }


            ClientScriptManager cs = Page.ClientScript;
            // The values are added to the URL exactly as they are, and the true argument makes the
            // framework wrap the code in script tags.
            cs.RegisterClientScriptBlock(this.GetType(), "OpenWindow", "window.open('../home/ViewReport.aspx?ReportName=rptTrainingPlan&cri=" + strCriteria + "&crs=" + strCourse + "&bothd=" + strFRMTO + "&bfromd=" + strFromDate + "&btod=" + strToDate + "&fromd=" + strFromDate1 + "&todate=" + strToDate1 + "','TrainingPlan','scroll=1,resizable=1,top=250, left=200,width=950,height=800,scrollbars=yes');", true);

        }
        #endregion

    }
}
