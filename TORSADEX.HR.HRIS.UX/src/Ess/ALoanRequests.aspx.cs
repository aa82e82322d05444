/*
 * Shows in a grid the loan-request DataSet kept in session under _dtReqSession; when that entry is
 * absent the grid gets no data source and stays empty.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace TORSADEX.HR.HRIS.UX.Ess
{
    public class ALoanRequests : Page
    {
        protected Telerik.Web.UI.RadGrid RadGrid1;

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        protected void RadGrid1_NeedDataSource(object source, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
        {
            var req = (DataSet)Session["_dtReqSession"];
            if (req != null)
            {
                RadGrid1.DataSource = req;
            }
        }
    }
}
