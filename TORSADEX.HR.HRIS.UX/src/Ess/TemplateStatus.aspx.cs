/*
 * Opens a template status report in a popup window for a chosen leave template and an optional
 * date range. The first request fills the combo with leave templates keyed by table name and sets
 * the two date pickers to today and two days ahead. Postbacks skip that setup, so the user's
 * choices survive. The View button builds a ViewReport.aspx URL from the combo value and, when the
 * filter box is checked, the two formatted dates, then registers a startup script that opens it.
 * Errors on either path are shown in lblMessage with the error image.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.OracleClient;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using Telerik.Web.UI;

namespace TORSADEX.HR.HRIS.UX.Ess
{
    public partial class TemplateStatus : System.Web.UI.Page
    {
        #region "Event Procedures"

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                if (Page.IsPostBack)
                {
                    // Postbacks return early, so the pickers and combo keep what the user set
                    // instead of being reset.
                    return;
                }
                if (!Page.IsPostBack)
                {
                    OnLoad();
                    GetTemplates();
                    // The defaults give a three-day window: today through today plus two days.
                    rdp_Date.SelectedDate = DateTime.Today;
                    toDate.SelectedDate = DateTime.Today.AddDays(2);
                    // With the text inputs disabled, dates can only be chosen through the picker
                    // popups.
                    rdp_Date.DateInput.Enabled = false;
                    toDate.DateInput.Enabled = false;
                    
                }

            }

            catch (Exception ex)
            {
                var msgStr = Utilities.GetExceptionMessage(ex.Message);
                if (msgStr != null)
                    Utilities.SetMessage(lblMessage, msgStr, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }


        protected void btnView_click(object sender, EventArgs e)
        {
            try
            {
                // Clears the previous message and images so only this click's outcome shows.
                imgsuccess.Visible = false;
                imgerror.Visible = false;
                lblMessage.Text = string.Empty;

                string fromDate = string.Empty;
                string toDate = string.Empty;

                string showURL = string.Empty;

                // The format gives a two-digit day, an abbreviated month name from the current
                // culture and a four-digit year. SelectedDate.Value throws when a picker has no
                // date, and the catch below reports it.
                fromDate = rdp_Date.SelectedDate.Value.ToString("dd-MMM-yyyy");
                toDate = this.toDate.SelectedDate.Value.ToString("dd-MMM-yyyy");

                // Values are URL-encoded before concatenation, so spaces or ampersands in a table
                // name or date do not split the query string.
                string tmpTableName = HttpUtility.UrlEncode(ddltemplates.SelectedValue);
                fromDate = HttpUtility.UrlEncode(fromDate);
                toDate = HttpUtility.UrlEncode(toDate);

                if (chk_FilterDates.Checked)
                {
                    if (!string.IsNullOrEmpty(rdp_Date.SelectedDate.ToString()) && !string.IsNullOrEmpty(this.toDate.SelectedDate.ToString()))
                    {
                        showURL = "../Home/ViewReport.aspx?ReportName=TemplateStatus&tmptbname=" + tmpTableName + "&frmdate=" + fromDate + "&todate=" + toDate;

                    }
                    else if (rdp_Date.SelectedDate.HasValue && this.rdp_Date.SelectedDate != DateTime.MinValue && this.toDate.SelectedDate.HasValue && this.toDate.SelectedDate != DateTime.MinValue)
                    {
                        showURL = "../Home/ViewReport.aspx?ReportName=TemplateStatus&tmptbname=" + tmpTableName + "&frmdate=" + fromDate + "&todate=" + toDate;

                    }
                }
                else
                {
                    // With the filter unchecked, both dates are sent as "0", even though they were
                    // formatted above.
                    showURL = "../Home/ViewReport.aspx?ReportName=TemplateStatus&tmptbname=" + tmpTableName + "&frmdate=0&todate=0";
                }

                // JavaScriptStringEncode escapes quotes and backslashes so the URL stays inside
                // the single-quoted window.open argument.
                string s = "window.open('" + HttpUtility.JavaScriptStringEncode(showURL) + "', 'popup_window', 'width=950,height=800,left=200,top=250,resizable=yes,scrollbars=1');";
                ClientScript.RegisterStartupScript(this.GetType(), "script", s, true);
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }

        #endregion "Event Procedures"

        #region "General Subroutines and Functions"

        private void OnLoad()
        {
            var contentTitle = ((HtmlGenericControl)Master.FindControl("contenttitle"));
            contentTitle.InnerText = "Template Status";
            var contentColumn = ((HtmlGenericControl)Master.FindControl("contentcolumn"));
            contentColumn.Visible = true;

            UXUtilities.ShowMenus(Master, 7, int.Parse(Request.QueryString["S"].ToString()), 20);
            UXUtilities.ShowGroups(Master, 7);
        }

        private void GetTemplates()
        {
            IBLWFTemplate objBLWFTemplate = WFBLFactory.GetWFTemplate();
            IEnvelope envelope = new Envelope();

            // Item values are TMP_TABLENAME rather than ids, and btnView_click sends that value as
            // tmptbname. No "All" entry is added here.
            DataSet dsTempTypes = ((DataSet)objBLWFTemplate.GetAllLeaveTemplates().GetMaster());

            if (dsTempTypes.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow dr in dsTempTypes.Tables[0].Rows)
                {
                    RadComboBoxItem item = new RadComboBoxItem();
                    item.Value = dr["TMP_TABLENAME"].ToString();
                    item.Text = dr["TMP_NAME"].ToString();
                    ddltemplates.Items.Add(item);
                }
            }
        }

        #endregion "General Subroutines and Functions"
    }

}
