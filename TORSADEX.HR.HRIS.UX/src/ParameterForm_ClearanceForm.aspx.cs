/*
 * Shows an employee clearance parameter page whose combo box lists employees from the setup
 * business layer. On the first request only, Page_Load fills the combo and then sets the master
 * page's title, content column and menus; postbacks skip both steps. The view button accepts only
 * a selection past the placeholder at index 0.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using Telerik.Web.UI;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class ParameterForm_ClearanceForm : BaseClass
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Page.IsPostBack)
                return;
            populateform();
            OnLoad();
        }

        private void populateform()
        {
            rdc_employee.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("Please Select", "0"));
            IBLEmployee oEmloyee = SetupBLFactory.GetEmployee();

            DataSet dclearance = (DataSet)oEmloyee.GetClearanceEmployee().GetMaster();
            rdc_employee.DataTextField = "EMP_FULLNAME";
            rdc_employee.DataValueField = "EMP_CODE";
            rdc_employee.DataSource = dclearance;
            rdc_employee.DataBind();
            // Puts the "Please Select" entry, value "0", back at index 0 after binding, which
            // btnView_Click relies on to tell no choice from a real employee.
            rdc_employee.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("Please Select", "0"));
        }

        private void OnLoad()
        {
            HtmlGenericControl gen = (HtmlGenericControl)Master.FindControl("contenttitle");
            gen.InnerText = "Employee Clearance";

            HtmlGenericControl li = (HtmlGenericControl)Master.FindControl("contentcolumn");
            li.Visible = true;
            
            // Needs an integer S in the query string; if it is absent, ToString on null throws,
            // and a non-number makes int.Parse throw.
            UXUtilities.ShowMenus(Master, 7, int.Parse(Request.QueryString["S"].ToString()), 14);
            UXUtilities.ShowGroups(Master, 7);
        }

        
        public void btnView_Click(object sender, System.EventArgs e)
        {
            lblErrorMsg.Text = "";
            if(rdc_employee.SelectedIndex>0)
            {
               
           }
            else
                lblErrorMsg.Text = "Please select employee";
        }
    }
}
