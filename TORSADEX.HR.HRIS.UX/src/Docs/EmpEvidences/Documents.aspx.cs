/*
 * Code-behind for a page whose load handler does nothing, so the page shows only its markup.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace TORSADEX.HR.HRIS.UX.Docs.EmpEvidences
{
    public partial class Documents : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
