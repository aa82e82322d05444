/*
 * A Web Forms page for choosing a year and then a month, which opens the loan information report
 * in a new browser window. The first load checks view rights with the session token, fills the
 * year list with the current and previous year, and sets the master page title and menus. Picking
 * a year reloads the month list from the employee business layer. The month handlers copy a
 * calendar period id or the period value into hidden fields that persist across postbacks. The
 * View button checks that both lists are past their "Please Select" entry and registers a script
 * that opens ViewReport.aspx with the choices in its query string.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Diagnostics.CodeAnalysis;

namespace TORSADEX.HR.HRIS.UX
{
    public class ParameterForm_LoanInfo : BaseClass
    {
        protected Label lbl_FormName;
        protected Label lblyear;
        protected HtmlInputHidden HClp_id;
        protected HtmlInputHidden HStart_p;
        protected HtmlInputHidden HEnd_p;
        protected HtmlInputHidden SelPeriod_p;
        protected Telerik.Web.UI.RadComboBox rdc_Year;
        protected Label lblMonth;
        protected Telerik.Web.UI.RadComboBox rdc_Month;
        protected Button btnView;
        protected Label lblErrorMsg;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Setup runs only on the first request, because repeating populateform on a postback
            // would insert a second set of year items and lose the user's choice.
            if (Page.IsPostBack) return;

            // Session["User"] must hold a Dictionary<string,string> with a "Token" key. A missing
            // session entry or key throws here, before any other setup.
            string EmpToken = ((System.Collections.Generic.Dictionary<string, string>)(Session["User"]))["Token"];
            // The token, a fixed identifier and the full query string go to CanView; what happens
            // on refusal is decided inside that method.
            UXUtilities.CanView(EmpToken, "65D4C151-2850-4982-B1C9-85F40654C854", Request.QueryString.ToString());
            populateform();
            OnLoad();
        }
        /// <summary>
        /// Acts only when both lists are past index 0, the "Please Select" entry. MakeDate returns
        /// the CLP_ID of the matching calendar period, or an empty string when none is found, and
        /// an empty result is stored as "1".
        /// </summary>
        protected void rdc_Month_SelectedIndexChanged(object sender, Telerik.Web.UI.RadComboBoxSelectedIndexChangedEventArgs e)
        {
            lblErrorMsg.Text = "";
            if (rdc_Year.SelectedIndex > 0)
            {
                if (rdc_Month.SelectedIndex > 0)
                {
                    string strCalPeriodID = MakeDate();
                    if (string.IsNullOrEmpty(strCalPeriodID))
                        strCalPeriodID = "1";
                    HClp_id.Value = strCalPeriodID;
                }
            }
        }


        /// <summary>
        /// Stores the chosen month's value, which is the bound cl_iperiod column, in SelPeriod_p.
        /// </summary>
        protected void rdc_Month_SelectedIndexChanged1(object sender, Telerik.Web.UI.RadComboBoxSelectedIndexChangedEventArgs e)
        {
            SelPeriod_p.Value = rdc_Month.SelectedItem.Value;
        }

        /// <summary>
        /// Rebuilds the month list for the chosen year, using its text with the fixed "TAX" type.
        /// Each item shows cl_sdescription and carries cl_iperiod as its value.
        /// </summary>
        protected void rdc_Year_SelectedIndexChanged(object sender, Telerik.Web.UI.RadComboBoxSelectedIndexChangedEventArgs e)
        {
            string ayear = rdc_Year.Text;

            TORSADEX.HR.HRIS.SETUP.CORE.IBLEmployee objBll = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetEmployee();
            TORSADEX.HR.HRIS.CORE.IEnvelope env = new TORSADEX.HR.HRIS.CORE.Envelope();
            env.SetMaster(ayear);

            String sat = "TAX";

            DataSet rds = (DataSet)objBll.GetDescriptionYearPerioddd(ayear, sat).GetMaster();

            rdc_Month.DataSource = rds;
            rdc_Month.DataTextField = "cl_sdescription";
            rdc_Month.DataValueField = "cl_iperiod";
            rdc_Month.DataBind();

            // The placeholder is inserted after DataBind, so it stays at index 0 with value "0";
            // every SelectedIndex > 0 check on this list relies on that.
            rdc_Month.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("Please Select", "0"));
        }
        /// <summary>
        /// Builds the report URL from the user context and both lists. startperiod is always empty
        /// and iendper always 0, criclpid is the month item's value, and month and year are the
        /// item texts. For example, month value 3 gives
        /// "...&amp;criclpid=3&amp;iendper=0&amp;month=&lt;text&gt;&amp;year=&lt;text&gt;". The
        /// last argument makes ASP.NET wrap the script in script tags.
        /// </summary>
        public void btnView_Click(object sender, EventArgs e)
        {
            lblErrorMsg.Text = "";
            int iEndPer = 0;

            if (rdc_Year.SelectedIndex > 0)
            {
                if (rdc_Month.SelectedIndex > 0)
                {
                    string iStartPer = "";
                    ScriptManager.RegisterStartupScript(btnView, this.GetType(), "ViewReport", "window.open('../home/ViewReport.aspx?ReportName=rptloaninfo&empid=" + CommonMethods.UserContext.EmployeeID + "&startperiod=" + iStartPer + "&criclpid=" + ((Telerik.Web.UI.ControlItem)(this.rdc_Month.SelectedItem)).Value + "&iendper=" + iEndPer.ToString() + "&month=" + ((Telerik.Web.UI.ControlItem)(this.rdc_Month.SelectedItem)).Text + "&year=" + ((Telerik.Web.UI.ControlItem)(this.rdc_Year.SelectedItem)).Text + "','','left=30,width=950px,height=630px');", true);
                }
                else
                    lblErrorMsg.Text = "Please select Month";
            }
            else
                lblErrorMsg.Text = "Please select Year";

        }
        /// <summary>
        /// Year items are "Please Select"/"0" at index 0, the current year at 1 and the previous
        /// year at 2, each year using the same string as text and value. For current year Y, the
        /// list is Y, then Y-1.
        /// </summary>
        private void populateform()
        {
            DateTime dt = new DateTime();

            dt = System.DateTime.Now;
            string val = dt.Year.ToString();


            int previousval = dt.Year - 1;
            string previosval = previousval.ToString();

            rdc_Year.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("Please Select", "0"));
            rdc_Year.Items.Insert(1, new Telerik.Web.UI.RadComboBoxItem(val, val));
            rdc_Year.Items.Insert(2, new Telerik.Web.UI.RadComboBoxItem(previosval, previosval));
        }
        /// <summary>
        /// Looks up "contenttitle" and "contentcolumn" on the master page by id. The query string
        /// must carry an integer "S": a missing key throws on ToString, and a non-numeric value
        /// throws in int.Parse.
        /// </summary>
        private void OnLoad()
        {

            HtmlGenericControl title = (HtmlGenericControl)Master.FindControl("contenttitle");
            title.InnerText = "Loan Information";

            HtmlGenericControl ctrl = (HtmlGenericControl)Master.FindControl("contentcolumn");
            ctrl.Visible = true;

            UXUtilities.ShowMenus(Master, 7, int.Parse(Request.QueryString["S"].ToString()), 12);
            UXUtilities.ShowGroups(Master, 7);
        }
        /// <summary>
        /// Builds "M/01/Y" from the selected month and year values, for example values M and Y give
        /// "M/01/Y". Convert.ToDateTime parses it with the current culture, which decides whether M
        /// is read as the month. The business layer then looks up the calendar period for that date
        /// and returns the first row's CLP_ID, or an empty string when there are no rows.
        /// </summary>
        private string MakeDate()
        {
            string strCalPeriodID = string.Empty;
            string TaxMonth = rdc_Month.SelectedValue + "/01/" + rdc_Year.SelectedValue;
            DateTime dtStartDate = Convert.ToDateTime(TaxMonth);

            TORSADEX.HR.HRIS.SETUP.CORE.IBLEmployee objBll = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetEmployee();
            TORSADEX.HR.HRIS.CORE.IEnvelope env = new TORSADEX.HR.HRIS.CORE.Envelope();
            env.SetMaster(dtStartDate);

            DataSet ds1 = (DataSet)objBll.GetCalenderPeriodID(env).GetMaster();
            if (ds1.Tables[0].Rows.Count > 0)
            {
                strCalPeriodID = ds1.Tables[0].Rows[0]["CLP_ID"].ToString();
                return strCalPeriodID;
            }
            else
                return strCalPeriodID;
        }
    }
}
