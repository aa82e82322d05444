/*
 * Code-behind for a page that derives from BaseClass and adds no logic of its own, because its
 * single handler, Page_Load, does nothing.
 */
namespace TORSADEX.HR.HRIS.UX.AdminFiles.Admin.Reports.ChartGraph
{
    using System;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using Microsoft.Practices.EnterpriseLibrary.Caching;
    using TORSADEX.HR.ADMIN.BUSINESSLOGIC;
    using TORSADEX.HR.ADMIN.CORE;
    using TORSADEX.HR.HRIS.CORE;
    using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
    using TORSADEX.HR.HRIS.PROFILE.CORE;
    using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
    using TORSADEX.HR.HRIS.SETUP.CORE;
    using TORSADEX.HR.HRIS.WORKFLOW.CORE;

    public partial class AdminFiles_Admin_Reports_ChartGraph_ChartColorEmployee_Spec : BaseClass
    {
        /// <summary>
        /// Left empty, so this class runs no code on first load or on postback; anything added here
        /// runs on both unless it checks IsPostBack.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
