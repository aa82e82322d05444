/*
 * Gives the shared CommonMethods class one static Crystal Reports ConnectionInfo, created when the
 * class is first used and shared by every caller in the application domain; nothing here sets its
 * server, database or logon details.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Web;

using Telerik.Web.UI;
using TORSADEX.HR.HRIS.UX;
using TORSADEX.HR.HRIS.CORE;
using Microsoft.Practices.EnterpriseLibrary.Caching;
using System.Security.Cryptography;
using TORSADEX.HR.ADMIN.BUSINESSLOGIC;

namespace TORSADEX.HR.HRIS.UX
{
    #region CommonMethods
    /// <summary>
    /// This class has Commonly used Methods and Properties in the Presentation layer
    /// </summary>
    public partial class CommonMethods
    {
        #region variable

        private static ConnectionInfo crConnInfo = new ConnectionInfo();
        #endregion
    }
    #endregion
}
