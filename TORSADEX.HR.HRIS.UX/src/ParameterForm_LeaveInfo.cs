/*
 * Serves a page that requests a leave-information report. On first load it checks view rights,
 * fills the year and month combos from the "LEAVES" calendar and, for members of the admin group,
 * shows an employee picker. The admin flag lives in ViewState, so later postbacks still know
 * whether to use the picker's value or the signed-in employee's ID. Choosing a month resolves
 * calendar period IDs into hidden fields. The View button opens ViewReport.aspx in a new window,
 * passing the chosen employee, month and year in its query string, each encoded by ReportArg.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Configuration;
using System.Web.SessionState;

using Telerik.Web.UI;
using System.Collections.Generic;

using TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.HRIS.ESS.DATA;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.ADMIN.CORE;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.REIMBURSEMENT.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;

namespace TORSADEX.HR.HRIS.UX
{
    public class ParameterForm_LeaveInfo : BaseClass
    {
        protected Label lbl_FormName;
        protected Label lblyear;
        protected HtmlInputHidden HClp_id;
        protected HtmlInputHidden HStart_p;
        protected HtmlInputHidden HEnd_p;
        protected HtmlInputHidden SelPeriod_p;
        protected RadComboBox rdc_Year;
        protected Label lblMonth;
        protected RadComboBox rdc_Month;
        protected Label lblEmp;
        protected RadComboBox rcb_emp;
        protected Button btnView;
        protected Label lblErrorMsg;

        /// <summary>
        /// btnView_Click sets this afresh on each click, and the value does not survive postbacks.
        /// </summary>
        string emp_id = "";

        /// <summary>
        /// Returns true only when ViewState holds true, so a missing entry, as for non-admins,
        /// reads as false.
        /// </summary>
        public bool IsAdmin
        {
            get
            {
                if (this.ViewState["IsAdmin"] != null)
                {
                    bool _isADmin = (bool)this.ViewState["IsAdmin"];
                    if (_isADmin)
                        return _isADmin;
                    else
                        return false;
                }
                else
                    return false;
            }
            set
            {
                this.ViewState["IsAdmin"] = value;
            }
        }

        /// <summary>
        /// All setup runs only on the first request, and postbacks rely on ViewState for combo
        /// contents and IsAdmin. Before anything is bound, CanView receives the token from the
        /// session's "User" dictionary, a fixed GUID and the raw query string.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Page.IsPostBack) return;
            UXUtilities.CanView(((Dictionary<string, string>)Session["User"])["Token"], "E65EA6B9-BE36-4A87-BCDE-B63BC6C7FFA4", Request.QueryString.ToString());
            populateform();

            if (CheckAdminGroup(CommonMethods.UserContext.EmployeeID))
            {
                PopulateEmployee();
                lblEmp.Visible = true;
                rcb_emp.Visible = true;

                IsAdmin = true;
            }
            // Runs last; it uses the master page and parses the M and S query-string values.
            OnLoad();
        }


        /// <summary>
        /// Admins report on the employee picked in rcb_emp, which is an empty string while its
        /// "Please Select" item is chosen. Everyone else gets their own EmployeeID.
        /// </summary>
        public void btnView_Click(Object sender, EventArgs e)
        {
            if (IsAdmin)
            {
                emp_id = this.rcb_emp.SelectedValue;
            }
            else
                emp_id = CommonMethods.UserContext.EmployeeID;

            lblErrorMsg.Text = "";
            int iEndper = 0;

            // Index 0 is the "Please Select" placeholder, so a real month must be chosen before
            // the report window opens.
            if (rdc_Month.SelectedIndex > 0)
            {

                string startperiod = "";

                ClientScriptManager cs = this.Page.ClientScript;

                // Here startperiod is always empty and iendper is always 0. criclpid carries the
                // month item's cl_iperiod value, while month and year carry the visible texts. The
                // final true makes ASP.NET wrap the script in script tags.
                cs.RegisterClientScriptBlock(this.GetType(), "OpenWindow", "window.open('../home/ViewReport.aspx?ReportName=rptleaveinfo&empid=" + ReportArg(emp_id) + "&startperiod=" + ReportArg(startperiod) + "&criclpid="
                    + ReportArg(rdc_Month.SelectedItem.Value) + "&iendper=" + iEndper.ToString() + "&month=" + ReportArg(rdc_Month.SelectedItem.Text) + "&year=" + ReportArg(rdc_Year.SelectedItem.Text) + "','','left=30,width=950px,height=630px');", true);
                // Hides the client-side progress indicator once the postback has been handled.
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
            else
                lblErrorMsg.Text = "Please select Month";
        }

        /// <summary>
        /// URL-encodes first, so characters such as &amp; cannot split the query string, then
        /// escapes the result for the single-quoted JavaScript literal it is placed in. For
        /// example, "A&amp;B" becomes "A%26B", and null becomes "".
        /// </summary>
        private static string ReportArg(string value)
        {
            return HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(value ?? string.Empty));
        }

        /// <summary>
        /// Binds every employee returned by GetAllForEmpCodeLookUp(0), with Name as text and emp_id
        /// as value, then inserts a placeholder with an empty value at index 0.
        /// </summary>
        private void PopulateEmployee()
        {
            TelleNexAdvanceLoan ObankAdvanceLoan = new TelleNexAdvanceLoan();
            DataSet ds = ObankAdvanceLoan.GetAllForEmpCodeLookUp(0);
            rcb_emp.DataSource = ds.Tables[0];
            rcb_emp.DataTextField = "Name";
            rcb_emp.DataValueField = "emp_id";
            rcb_emp.DataBind();
            rcb_emp.Items.Insert(0, new RadComboBoxItem("Please Select ", ""));
        }

        /// <summary>
        /// An employee counts as admin when GetAdminGroupEmployeeByID returns at least one row for
        /// the ID.
        /// </summary>
        private bool CheckAdminGroup(string EMP_ID)
        {
            IBLEmployeeGroup bl_empGrp = SetupBLFactory.GetEmployeeGroup();
            IEnvelope envlEmpID = new Envelope();

            envlEmpID.SetMaster(EMP_ID);

            DataSet dsGrpStatus = (DataSet)bl_empGrp.GetAdminGroupEmployeeByID(envlEmpID).GetMaster();
            if (dsGrpStatus.Tables[0].Rows.Count > 0)
                return true;
            else return false;
        }

        /// <summary>
        /// Runs only when neither combo sits at index 0. It then stores three period IDs in hidden
        /// fields: HClp_id for the chosen month, HStart_p for the range start and HEnd_p for the
        /// period before the chosen one.
        /// </summary>
        protected void rdc_Month_SelectedIndexChanged(object sender, RadComboBoxSelectedIndexChangedEventArgs e)
        {
            lblErrorMsg.Text = "";
            int iEndper = 0;

            if (rdc_Year.SelectedIndex > 0)
            {
                if (rdc_Month.SelectedIndex > 0)
                {
                    string clp_id = MakeDateForCurrent();
                    // When no calendar period matches, the ID falls back to "1".
                    if (string.IsNullOrEmpty(clp_id))
                        clp_id = "1";

                    HClp_id.Value = clp_id;

                    string startperiod = CriteriaForUptoPrevious(clp_id);

                    HStart_p.Value = startperiod;

                    if (!string.IsNullOrEmpty(clp_id))
                    {
                        // Example: clp_id "12" gives HEnd_p "11", and the fallback "1" gives "0".
                        // A non-numeric ID makes Convert.ToInt32 throw.
                        iEndper = Convert.ToInt32(clp_id);
                        iEndper--;

                        HEnd_p.Value = iEndper.ToString();
                    }
                }
            }

        }


        protected void rdc_Month_SelectedIndexChanged1(object sender, RadComboBoxSelectedIndexChangedEventArgs e)
        {
            // Copies the chosen month's cl_iperiod value into the SelPeriod_p hidden input.
            SelPeriod_p.Value = rdc_Month.SelectedItem.Value;
        }

        /// <summary>
        /// Rebinds the month list for the newly selected year's text. It repeats the month binding
        /// at the end of populateform, including the placeholder valued "0".
        /// </summary>
        protected void rdc_Year_SelectedIndexChanged(object sender, RadComboBoxSelectedIndexChangedEventArgs e)
        {
            string syear = rdc_Year.Text;
            IBLEmployee BLEmployee = SetupBLFactory.GetEmployee();
            IEnvelope envelope = new Envelope();
            envelope.SetMaster(syear);
            string taxType = "LEAVES";

            DataSet monthdata = (DataSet)BLEmployee.GetDescriptionYearPerioddd(syear, taxType).GetMaster();
            rdc_Month.DataSource = monthdata;
            rdc_Month.DataTextField = "cl_sdescription";
            rdc_Month.DataValueField = "cl_iperiod"; ;
            rdc_Month.DataBind();
            rdc_Month.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }

        /// <summary>
        /// Sets the master page title to "Leave Information", shows its content column, and builds
        /// menus and groups from the M and S query values. int.Parse throws if either value is
        /// missing or not numeric.
        /// </summary>
        private void OnLoad()
        {
            HtmlGenericControl controltitle = (HtmlGenericControl)Master.FindControl("contenttitle");
            controltitle.InnerText = "Leave Information";

            HtmlGenericControl controlcolumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
            controlcolumn.Visible = true;

            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"].ToString()));
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));
        }


        /// <summary>
        /// Returns the CLP_ID of the first row GetCalenderPeriodID finds for the date built from
        /// the month's period value and the year, or an empty string when no row is found. A
        /// database NULL arrives as DBNull rather than null, and its ToString() also gives an empty
        /// string.
        /// </summary>
        private string MakeDateForCurrent()
        {
            string clp_id = string.Empty;
            // The text is built as day/month/year, so Convert.ToDateTime reads it correctly only
            // under a day-first culture; the month comes from its period field and the year from its text.
            string date = "01/" + rdc_Month.SelectedValue + "/" + rdc_Year.SelectedItem.Text;

            DateTime _currPeriodDate = Convert.ToDateTime(date);

            IBLEmployee BLEmployee = SetupBLFactory.GetEmployee();
            IEnvelope envelope = new TORSADEX.HR.HRIS.CORE.Envelope();
            envelope.SetMaster(_currPeriodDate);

            DataSet rsClaimID = (DataSet)BLEmployee.GetCalenderPeriodID(envelope).GetMaster();
            if (rsClaimID.Tables[0].Rows.Count > 0)
            {
                if (rsClaimID.Tables[0].Rows[0]["CLP_ID"] != null)
                    clp_id = rsClaimID.Tables[0].Rows[0]["CLP_ID"].ToString();

                return clp_id;
            }
            else
                return clp_id;
        }

        /// <summary>
        /// Looks up the LEAVES range for _clp_id and returns the first row's CLP_ID. A row with an
        /// empty CLP_ID yields "1", while no rows at all yields an empty string.
        /// </summary>
        private string CriteriaForUptoPrevious(string _clp_id)
        {
            string taxType = "LEAVES";
            string strSettleFromClaimID = string.Empty;

            IBLEmployee BLEmployee = SetupBLFactory.GetEmployee();
            DataSet ds = (DataSet)BLEmployee.GetCalenderPeriodRange(taxType, _clp_id).GetMaster();

            if (ds.Tables[0].Rows.Count > 0)
            {
                if (ds.Tables[0].Rows[0]["CLP_ID"] != null)
                    strSettleFromClaimID = ds.Tables[0].Rows[0]["CLP_ID"].ToString();

                if (!string.IsNullOrEmpty(strSettleFromClaimID))
                    return strSettleFromClaimID;

                strSettleFromClaimID = "1";
            }
            return strSettleFromClaimID;
        }

        /// <summary>
        /// Binds years from the LEAVES calendar, with cy_syear as text and cy_iperiod as value, and
        /// preselects the current year when it is listed. It then loads the months for whichever
        /// year ends up selected, so the year must be bound and selected first.
        /// </summary>
        private void populateform()
        {
            IBLWF objBLWF = WFBLFactory.GetWF();

            IEnvelope _env = objBLWF.GetCalendrForTaxType("LEAVES");

            DataSet _ds = (DataSet)_env.GetMaster();

            rdc_Year.DataSource = _ds;
            rdc_Year.DataTextField = "cy_syear";
            rdc_Year.DataValueField = "cy_iperiod";
            rdc_Year.DataBind();
            // FindItemByText returns null when the current year is not in the LEAVES calendar,
            // in which case the default selection is kept.
            RadComboBoxItem currentYearItem = rdc_Year.Items.FindItemByText(DateTime.Now.Year.ToString());
            if (currentYearItem != null)
                rdc_Year.SelectedIndex = currentYearItem.Index;

            IBLEmployee BLEmployee = SetupBLFactory.GetEmployee();
            IEnvelope envelope = new Envelope();
            envelope.SetMaster(((ControlItem)rdc_Year.SelectedItem).Text.ToString());
            string taxType = "LEAVES";

            DataSet monthdata = (DataSet)BLEmployee.GetDescriptionYearPerioddd(((ControlItem)rdc_Year.SelectedItem).Text.ToString(), taxType).GetMaster();
            rdc_Month.DataSource = monthdata;
            rdc_Month.DataTextField = "cl_sdescription";
            rdc_Month.DataValueField = "cl_iperiod"; ;
            rdc_Month.DataBind();
            rdc_Month.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }

    }
}
