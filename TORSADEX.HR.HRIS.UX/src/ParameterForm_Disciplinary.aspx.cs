/*
 * Collects disciplinary report filters and opens the report viewer in a popup. First load sets the
 * master title and menus and defaults both date ranges. The view button turns the chosen type,
 * date ranges and combo filters into query values on ../Home/ViewReport.aspx and registers a
 * window.open startup script. Failures show the exception text in lblMessage with the error image.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC;
using Telerik.Web.UI;
using System.Web.Configuration;

namespace TORSADEX.HR.HRIS.UX
{
    public class ParameterForm_Disciplinary : BaseClass
    {
        protected UpdatePanel UpdatePanel;
        protected System.Web.UI.WebControls.Image imgerror;
        protected System.Web.UI.WebControls.Image imgsuccess;
        protected Label lblMessage;
        protected HtmlInputHidden HBrowserTag;
        protected HtmlInputHidden Hhide;
        protected HtmlInputHidden HScreenName;
        protected HtmlImage imgsearch;
        protected LinkButton ViewDisciplinary;
        protected HtmlTable tbCri;
        /// <summary>
        /// The type combo picks the report; the other combos add filters only above index 0.
        /// </summary>
        protected RadComboBox rc_DisciplinaryType;
        protected CheckBox chk_SearchByDate;
        protected RadDatePicker rdpDate_From;
        protected RadDatePicker rdpDate_To;
        protected RadComboBox rc_Status;
        protected RadComboBox rc_Severity;
        protected CheckBox chk_SearchByClosedDate;
        protected RadDatePicker rdpClosedDate_From;
        protected RadDatePicker rdpClosedDate_To;
        protected RadComboBox rc_Source;

        /// <summary>
        /// On the first request only, sets both date ranges to today through ten days ahead and
        /// disables the typed entry in each picker.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                if (Page.IsPostBack == false)
                {
                    this.OnLoad();
                    rdpDate_From.SelectedDate = DateTime.Today;
                    rdpDate_To.SelectedDate = DateTime.Today.AddDays(10);
                    rdpClosedDate_From.SelectedDate = DateTime.Today;
                    rdpClosedDate_To.SelectedDate = DateTime.Today.AddDays(10);
                    rdpDate_From.DateInput.Enabled = false;
                    rdpDate_To.DateInput.Enabled = false;
                    rdpClosedDate_From.DateInput.Enabled = false;
                    rdpClosedDate_To.DateInput.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, ex.Message, TORSADEX.HR.HRIS.CORE.MessageType.Information);
            }
        }

        /// <summary>
        /// Sets the master title and content column and builds menus from M, with the second
        /// argument fixed at 1. A missing or non-numeric M throws into Page_Load's catch.
        /// </summary>
        private void OnLoad()
        {
            HtmlGenericControl contenttitle = (HtmlGenericControl)this.Master.FindControl("contenttitle");
            contenttitle.InnerText = "Disciplinary Report";

            HtmlGenericControl content_column = (HtmlGenericControl)this.Master.FindControl("contentcolumn");
            content_column.Visible = true;

            UXUtilities.ShowMenus(this.Master, int.Parse(this.Request.QueryString["M"].ToString()), 1, 0);
            UXUtilities.ShowGroups(this.Master, int.Parse(this.Request.QueryString["M"].ToString()));

        }

        /// <summary>
        /// Clears any earlier message, then builds the report URL and opens it client-side; nothing
        /// is queried on the server here.
        /// </summary>
        protected void btnView_click(object sender, EventArgs e)
        {
            try
            {
                imgsuccess.Visible = false;
                imgerror.Visible = false;
                lblMessage.Text = string.Empty;
                
                string FromDate = string.Empty;
                string ToDate = string.Empty;

                string ClosedFromDate = string.Empty;
                string ClosedToDate = string.Empty;
                string url = string.Empty;

                // Value is read before the checkboxes are looked at, so every picker must hold a
                // date even when its range is not used. An empty one throws
                // InvalidOperationException, which the catch reports. ToShortDateString formats
                // with the current culture.
                FromDate = rdpDate_From.SelectedDate.Value.ToShortDateString();
                ToDate = rdpDate_To.SelectedDate.Value.ToShortDateString();

                ClosedFromDate = rdpClosedDate_From.SelectedDate.Value.ToShortDateString();
                ClosedToDate = rdpClosedDate_To.SelectedDate.Value.ToShortDateString();

                url = "../Home/ViewReport.aspx";
                // Type 1 selects HarrassmentReport and type 2 selects AdminReport; both start the
                // query string and pass the type on as DisciplinaryType.
                if (rc_DisciplinaryType.SelectedValue.Equals("1")) // Harassment
                {
                    url = url + "?ReportName=HarrassmentReport&DisciplinaryType=" + rc_DisciplinaryType.SelectedValue.ToString();
                }
                if (rc_DisciplinaryType.SelectedValue.Equals("2")) // Disciplinary Counceling
                {
                    url = url + "?ReportName=AdminReport&DisciplinaryType=" + rc_DisciplinaryType.SelectedValue.ToString();
                }

                // ToString of an empty nullable date is the empty string, so these tests require
                // both ends of the range. Each pair is added only when its checkbox is ticked.
                if (chk_SearchByDate.Checked == true)
                {
                    if (!string.IsNullOrEmpty(rdpDate_From.SelectedDate.ToString()))
                    {
                        if (!string.IsNullOrEmpty(rdpDate_To.SelectedDate.ToString()))
                        {
                            url = url + "&frmdate=" + FromDate + "&todate=" + ToDate;
                        }
                    }
                }
                if (chk_SearchByClosedDate.Checked == true)
                {
                    if (!string.IsNullOrEmpty(rdpClosedDate_From.SelectedDate.ToString()))
                    {
                        if (!string.IsNullOrEmpty(rdpClosedDate_To.SelectedDate.ToString()))
                        {
                            url = url + "&frmcloseddate=" + ClosedFromDate +  "&tocloseddate=" + ClosedToDate;
                        }
                    }
                }
                // Index 0 adds nothing; otherwise the selected value is appended under status,
                // severity or source.
                if (rc_Status.SelectedIndex > 0)
                {
                    url = url + "&status=" + rc_Status.SelectedValue.ToString();
                }
                if (rc_Severity.SelectedIndex > 0)
                {
                    url = url + "&severity=" + rc_Severity.SelectedValue.ToString();
                }
                if (rc_Source.SelectedIndex > 0)
                {
                    url = url + "&source=" + rc_Source.SelectedValue.ToString();
                }


                // Puts the URL inside single quotes in the popup call. The window name
                // popup_window makes later views reuse the same browser window.
                var wolocation = "window.open('" + url + "', 'popup_window', 'width=950,height=800,left=200,top=250,resizable=yes,scrollbars=1');";

                // A startup script runs once the page or the UpdatePanel's async response has
                // loaded on the client, and that is when the popup opens.
                ScriptManager.RegisterStartupScript(this, this.GetType(), "script", wolocation, true);

            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, ex.Message, TORSADEX.HR.HRIS.CORE.MessageType.Information);
            }
        }
    }
}
