/*
 * Fills an employee drop-down with full names keyed by employee id and sets the master page title,
 * content column and menus. Both steps run only on the first request, not on postbacks.
 */
namespace TORSADEX.HR.HRIS.UX.Pers
{
    using System;
    using System.Data;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    using TORSADEX.HR.HRIS.CORE;
    using TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC;
    using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
    using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
    using TORSADEX.HR.HRIS.SETUP.CORE;

    using Telerik.Web.UI;

    public partial class EmployeeCard : BaseClass
    {

        #region Page Load
        /// <summary>
        /// Page load Event
        /// </summary> 
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                populateform();
                OnLoad();
            }
        }
        #endregion

        /// <summary>
        /// calls method for populate the form events
        /// </summary>
        private void populateform()
        {
            IBLEmployeeCard bl = (IBLEmployeeCard)SetupBLFactory.GetEmployeeCardData();

            IEnvelope env = new Envelope();
            DataSet ds = (DataSet)bl.GetEmployeeFullName().GetMaster();

            rdc_employee.DataSource = ds.Tables[0];
            rdc_employee.DataTextField = "FULL_NAME";
            rdc_employee.DataValueField = "EMP_ID";
            rdc_employee.DataBind();
            // The placeholder value "0" sits at index 0, ahead of the bound employees.
            rdc_employee.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
           
        }

        /// <summary>
        /// Method for  display  of the  Toolbar
        /// </summary>
        private void OnLoad()
        {
            HtmlGenericControl pagetitle = (HtmlGenericControl)Master.FindControl("contenttitle");
            pagetitle.InnerText = "Employee Card";
            HtmlGenericControl contentcolumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
            contentcolumn.Visible = true;
            // The S query value must be present and an integer, or the request throws.
            UXUtilities.ShowMenus(Master, 5, int.Parse(Request.QueryString["S"].ToString()), 7);
            UXUtilities.ShowGroups(Master, 5);
        }
    }
}
