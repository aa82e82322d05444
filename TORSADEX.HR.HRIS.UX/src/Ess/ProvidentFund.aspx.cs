/*
 * Code-behind for a page that derives directly from System.Web.UI.Page, not from BaseClass like
 * the other pages. Its only handler is empty, so the labels, combo boxes and text boxes declared
 * for it get no values from this class.
 */
namespace TORSADEX.HR.HRIS.UX.Ess
{
    using System;
    using Microsoft.Practices.EnterpriseLibrary.Caching;
    using TORSADEX.HR.ADMIN.BUSINESSLOGIC;
    using TORSADEX.HR.ADMIN.CORE;
    using TORSADEX.HR.HRIS.CORE;
    using TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC;
    using TORSADEX.HR.HRIS.ESS.CORE;
    using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
    using TORSADEX.HR.HRIS.PROFILE.CORE;
    using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
    using TORSADEX.HR.HRIS.SETUP.CORE;
    using TORSADEX.HR.HRIS.WORKFLOW.CORE;
    using Telerik.Web.UI;

    /// <summary>
    /// This class is used to provide Provident Fund details.
    /// </summary>
    public partial class ProvidentFund : System.Web.UI.Page
    {
        /// <summary>
        /// Empty, so every control on the page keeps whatever its markup sets, on first load and on
        /// postback alike.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
        }        
    }
}
