/*
 * Binds a Telerik grid to a DataTable kept in session state under "PF_WITHDRAWL_FORM", supplying
 * rows whenever the grid raises NeedDataSource; page load does nothing.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Telerik.Web.UI;


namespace TORSADEX.HR.HRIS.UX.Ess
{
    public class PF_WITHD_REQUEST : System.Web.UI.Page
    {
        protected RadGrid RadGrid1;

        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void RadGrid1_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            DataTable dt = (DataTable)Session["PF_WITHDRAWL_FORM"];
            // If the session entry is missing, no data source is assigned, so the grid stays
            // empty.
            if (dt != null)
            {
                RadGrid1.DataSource = dt;
            }
        }
    }
}
