/*
 * Code-behind for a page whose load handler does nothing.
 */
using System;
using System.Web.UI;

namespace TORSADEX.HR.HRIS.UX.pem.PemDocuments
{
    public partial class PemDoc : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
