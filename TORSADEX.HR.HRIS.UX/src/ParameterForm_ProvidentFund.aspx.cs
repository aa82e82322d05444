/*
 * Lets the user pick a year and a month and opens the provident fund report for them in a popup.
 * On the first request, Page_Load checks view rights, fills the year list and sets up the master
 * page title, menus and groups. Choosing a year reloads the month list from the business layer.
 * Choosing a month stores the calendar period id and the year in hidden fields. The View button
 * checks that both lists have a real selection, then registers a startup script that opens the
 * report viewer with those values in its query string.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.UX;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.REIMBURSEMENT.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.REIMBURSEMENT.CORE;


namespace TORSADEX.HR.HRIS.UX
{
public class ParameterForm_ProvidentFund : BaseClass
{
    protected Label lbl_FormName;
    protected Label lblyear;
    /// <summary>
    /// These hidden inputs are written by the month change handlers; HStart_p and HEnd_p are not
    /// assigned anywhere in this class.
    /// </summary>
    protected HtmlInputHidden HClp_id;
    protected HtmlInputHidden HYear;
    protected HtmlInputHidden HStart_p;
    protected HtmlInputHidden HEnd_p;
    protected HtmlInputHidden SelPeriod_p;
    protected RadComboBox rdc_Year;
    protected Label lblMonth;
    protected RadComboBox rdc_Month;
    protected Button btnView;
    protected Label lblErrorMsg;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Returning on postbacks stops the year list from getting its items a second time and
        // keeps the user's current selections.
        if (Page.IsPostBack)
            return;
        // Session["User"] must hold a dictionary that has a "Token" key, or this line throws
        // before any control is filled.
        UXUtilities.CanView(((Dictionary<string, string>)Session["User"])["Token"],
            "A507BED0-7A7A-483D-82A0-DE6E4553B8C0", Request.QueryString.ToString());
        populateform();

        OnLoad();
    }

    private void populateform()
    {
        DateTime date;
        date = DateTime.Now;

        string m_date = date.Year.ToString();
        int fyear = (date.Year) - 1;
        string f_date = fyear.ToString();

        // Index 0 is a placeholder with value "0", which the SelectedIndex > 0 checks rely on.
        rdc_Year.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        rdc_Year.Items.Insert(1, new RadComboBoxItem(m_date, m_date));
        rdc_Year.Items.Insert(2, new RadComboBoxItem(f_date, f_date));

        // Inserting at index 2 pushes the previous year down, so for current year Y the order
        // becomes Please Select, Y, 2012, Y-1.
        rdc_Year.Items.Insert(2, new RadComboBoxItem("2012", "2012"));
    }

    private void OnLoad()
    {
        //// This is the Page Tile which will be displayed on every subsequent pages using this master page.
        HtmlGenericControl contenttitle = (HtmlGenericControl)Master.FindControl("contenttitle");
        contenttitle.InnerText = "Provident Fund";

        HtmlGenericControl contentcolumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
        contentcolumn.Visible = true;

        // The query string must carry "S" as an integer; a missing key makes ToString throw, and a
        // non-numeric value makes int.Parse throw.
        UXUtilities.ShowMenus(Master, 7,
            int.Parse(Request.QueryString["S"].ToString()), 13);

        //// This will set the corresponding group whome this user belongs to.
        UXUtilities.ShowGroups(Master, 7); 
    }

    private string MakeDate()
    {

        string m_Date = string.Empty;
        // The month value and the year are joined as value/01/year, e.g. 3 and 2013 give
        // "3/01/2013", which Convert.ToDateTime parses using the current culture.
        string StartDate = Convert.ToString(rdc_Month.SelectedValue + "/01/" + rdc_Year.SelectedValue);
        DateTime StartDate_p = Convert.ToDateTime(StartDate);

        IBLEmployee e = SetupBLFactory.GetEmployee();
        IEnvelope env = new Envelope();
        env.SetMaster(StartDate_p);
        DataSet Ds_r = (DataSet)e.GetCalenderPeriodID(env).GetMaster();

        // Returns the first row's CLP_ID, or an empty string when the lookup finds no period.
        if (Ds_r.Tables[0].Rows.Count > 0)
        {
            m_Date = Ds_r.Tables[0].Rows[0]["CLP_ID"].ToString();
            return m_Date;
        }
        else
            return m_Date;
    }

    public void btnView_Click(Object sender, EventArgs e)
       
    {
        lblErrorMsg.Text = "";
        int iendper = 0;
        // SelectedIndex > 0 rules out both the placeholder at index 0 and the -1 that means
        // nothing is selected.
        if (rdc_Year.SelectedIndex > 0)
        {
            if ((rdc_Month.SelectedIndex > 0))
            {
                // startperiod stays empty and iendper stays 0, so the report always gets those two
                // values.
                string startperiod = "";
                // The popup opens when the page returns from this validated postback.
                ScriptManager.RegisterStartupScript(this, GetType(), "ViewReport", "window.open('../home/ViewReport.aspx?ReportName=rptprovidentfund&empid=" + CommonMethods.UserContext.EmployeeID + "&startperiod=" + startperiod + "&criclpid=" + rdc_Month.SelectedItem.Value + "&iendper=" + iendper.ToString() + "&month=" + rdc_Month.SelectedItem.Text +  "&year=" + rdc_Year.SelectedItem.Text + "','','left=30,width=950px,height=630px');", true);
            }
            else lblErrorMsg.Text = "Please select Month";
        }
        else lblErrorMsg.Text = "Please select Year";
    }
    
    protected void  rdc_Month_SelectedIndexChanged(object sender, RadComboBoxSelectedIndexChangedEventArgs e)
    {
        lblErrorMsg.Text = "";
        if (rdc_Year.SelectedIndex > 0)
        {
            if ((rdc_Month.SelectedIndex > 0))
            {
                string cl_Period = MakeDate();
                // When no calendar period is found, "1" is stored as the period id.
                if (String.IsNullOrEmpty(cl_Period))
                    cl_Period = "1";
                HClp_id.Value= cl_Period;
                HYear.Value = rdc_Year.SelectedItem.Text;
                
            }
        }
    }
        
    protected void rdc_Month_SelectedIndexChanged1(object sender, RadComboBoxSelectedIndexChangedEventArgs e)
    {
        SelPeriod_p.Value = rdc_Month.SelectedItem.Value;
    }
    
    /// <summary>
    /// This event is used for refreshing the data of the second dropdown
    /// in order to reflect the earlier changes.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
  
    protected void rdc_Year_SelectedIndexChanged(object sender, RadComboBoxSelectedIndexChangedEventArgs e)
    {
        string cl_Year = rdc_Year.Text;
        IBLEmployee e1 = SetupBLFactory.GetEmployee();
        IEnvelope env = new Envelope();
        env.SetMaster(cl_Year);
        string cl_desc = "PROVIDENT FUND";
        // Only periods whose description matches "PROVIDENT FUND" for the year typed or selected
        // in the year box are loaded.
        DataSet Ds_r = (DataSet)e1.GetDescriptionYearPerioddd(cl_Year, cl_desc).GetMaster();
        rdc_Month.DataSource = Ds_r;
        rdc_Month.DataTextField = "cl_sdescription";
        rdc_Month.DataValueField = "cl_iperiod";
        rdc_Month.DataBind();
        // The placeholder is added after DataBind so that it sits at index 0, ahead of the bound
        // periods.
        rdc_Month.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
    }
}
}
