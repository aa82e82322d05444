/*
 * Names the report on the master page, then fetches the current user's personal-info master data
 * through the employee business layer on every request.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class ParameterForm_Personalinfo : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // The cast assumes the page's master is a ReportsArea; any other master page makes it
            // throw InvalidCastException.
            ReportsArea ma = (ReportsArea)Page.Master;
            ma.SetReportName("Personal Info");

            // There is no IsPostBack check, so the fetch also runs on postbacks.
            PersonalInfo();
        }

        #region Functions
        
        #region Load dropdowns
        

        public void PersonalInfo()
        {
            IBLEmployee setup = SetupBLFactory.GetEmployee();
            // The lookup is keyed on the employee ID held in the current user context.
            DataSet master = (DataSet)setup.GetEmpPersonalInfo(CommonMethods.UserContext.EmployeeID).GetMaster();
        }


        #endregion
        #endregion
    }
}
