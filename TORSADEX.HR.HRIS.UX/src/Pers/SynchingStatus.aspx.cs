/*
 * Shows the employee sync page and, when the view button is clicked, opens the SynchReport report
 * in a popup window. First load sets the master page title and menus; postbacks only handle the
 * button.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
using Telerik.Web.UI;

namespace TORSADEX.HR.HRIS.UX.Pers
{
    public partial class SynchingStatus : System.Web.UI.Page
    {
        private string _ddlSortOrder = ConfigurationManager.AppSettings["DropDownSortingOrder"];

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Page.IsPostBack)
            {

            }
            else
            {
                OnLoad();

                if (!Page.IsPostBack)
                {
                  
                }
            }
        }

        private void OnLoad()
        {
            HtmlGenericControl Title = (HtmlGenericControl)Master.FindControl("contenttitle");
            Title.InnerText = "Employees Sync Information";
            HtmlGenericControl Contentcolumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
            Contentcolumn.Visible = true;

            // S must be an integer in the query string, or int.Parse fails. The other numeric
            // arguments are fixed for this page.
            UXUtilities.ShowMenus(Master, 5, int.Parse(Request.QueryString["S"].ToString()), 6);
            UXUtilities.ShowGroups(Master, 5);
        }

        protected void btnView_click(object sender, EventArgs e)
        {

            try
            {
                imgsuccess.Visible = false;
                imgerror.Visible = false;
                lblMessage.Text = string.Empty;

                // Both dates stay empty, so the report URL carries empty frmdate and todate
                // values.
                string frmDate = string.Empty;
                string toDate = string.Empty;

                string reposrturl = "";
                string script = "";

       
                reposrturl = "../Home/ViewReport.aspx?ReportName=SynchReport&frmdate=" + frmDate + "&todate=" + toDate +  "";
                script = "window.open('" + reposrturl + "', 'popup_window', 'width=950,height=800,left=200,top=250,resizable=yes,scrollbars=1');";
                // A startup script runs after the page's content is rendered in the browser, so
                // the popup opens once the postback response loads.
                ClientScript.RegisterStartupScript(GetType(), "script", script, true);
                
            }
            catch (Exception ex)
            {
                // On failure the error icon shows, and the exception text goes to lblMessage
                // through SetMessage.
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, ex.Message, TORSADEX.HR.HRIS.CORE.MessageType.Error);
            }
        }

        private void RefreshUrl()
        {
            // Requires both M and S as integers in the query string; int.Parse fails when either
            // one is missing or not numeric.
            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"]));
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));
        }
    }
}
