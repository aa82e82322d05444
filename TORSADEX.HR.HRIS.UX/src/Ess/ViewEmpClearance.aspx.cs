/*
 * Shows the logged-in employee's clearance records in the RadGrid gvWF and lets a row link open an
 * edit page in a popup window. Page_Load sets up the master page's panels and title on every
 * request, including postbacks. When the grid raises NeedDataSource, getWFListings asks the
 * business layer for records keyed by the current user's employee code. test_click reads the
 * clicked row's code and name and registers a startup script that opens EditEmployeeClearance.aspx
 * with both values in the query string.
 */
namespace TORSADEX.HR.HRIS.UX.Ess
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Text;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using TORSADEX.HR.HRIS.CORE;
    using Telerik.Web.UI;
    using TORSADEX.HR.HRIS.CORESPONDENCE.CORE;
    using TORSADEX.HR.HRIS.CORESPONDENCE.BUSINESSLOGIC;
    
    public partial class ViewEmpClearance : BaseClass
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            OnLoad();
        }

        private void OnLoad()
        {
            // FindControl returns null when the master page has no control with this ID, so the
            // property access below would throw NullReferenceException.
            HtmlGenericControl toolspanal = (HtmlGenericControl)Master.FindControl("toolspanal");
            toolspanal.Visible = false;
            HtmlGenericControl contenttitle = (HtmlGenericControl)Master.FindControl("contenttitle");
            contenttitle.InnerText = "Employee Clearance";
            HtmlGenericControl contentcolumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
            contentcolumn.Visible = true;
            UXUtilities.ShowGroups(Master, 7);
            
        }

        protected void gvWF_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            // RadGrid raises this whenever it needs data; the handler only assigns DataSource, and
            // the grid binds itself afterwards.
            getWFListings();
        }

        private void getWFListings()
        {
            StringBuilder search = new StringBuilder();
            search.Append(" WHERE ");

            // Nothing is appended after " WHERE ", so the builder holds exactly 7 characters.
            // Remove(0, 6) keeps only the trailing space, and the branch below is never taken.
            if (search.Length == 7) search.Remove(0, search.Length - 1);
            if (search.Length > 7) search = search.Remove(search.Length - 5, 4);

            IBLEmployeeClearance objbl = CorespondenceBLFactory.getClearanceForm();
            IEnvelope objEnvelope = new Envelope();
            // The current user's employee code travels as the envelope ID, with the search text as
            // its master.
            objEnvelope.ID = CommonMethods.UserContext.EmployeeCode;
            objEnvelope.SetMaster(search.ToString());
            DataSet objDataSet = (DataSet)objbl.GetClearanceBy_CurrentloginUserEmpID(objEnvelope).GetMaster();

            gvWF.DataSource = objDataSet;
        }

        protected void gvWF_ItemDataBound(object source, GridItemEventArgs e)
        {

        }

        private void RefreshUrl()
        {
            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"].ToString()));
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));
        }

        protected void test_click(object sender, EventArgs e)
        {
            LinkButton lnk = (LinkButton)sender;
            // The link sits inside a grid row, so its NamingContainer is that row's GridDataItem.
            GridDataItem dataItem = (GridDataItem)lnk.NamingContainer;
            var EmpCode = dataItem["Emp_Code"].Text.Trim();
            var EmpName = dataItem["EMPFULLNAME"].Text.Trim();
            // Both values are URL-encoded before being wrapped in parentheses and brackets. Spaces
            // or ampersands in a name therefore cannot break the query string.
            string url = "EditEmployeeClearance.aspx?M=7&S=7&EMPID=(" + HttpUtility.UrlEncode(EmpCode) + ")&EMPNAME=[" + HttpUtility.UrlEncode(EmpName) + "]";
            // JavaScriptStringEncode escapes quotes and backslashes so the URL stays inside the
            // single-quoted JavaScript literal.
            string s = "window.open('" + HttpUtility.JavaScriptStringEncode(url) + "', 'Employee Clearance', 'width=650, height=200, top=250, left=230, scrollbars = 0, maximizable=No');";
            // The fixed key "script" means only one such startup script is registered per response
            // for this page type.
            ClientScript.RegisterStartupScript(this.GetType(), "script", s, true);
        }

    }
}
