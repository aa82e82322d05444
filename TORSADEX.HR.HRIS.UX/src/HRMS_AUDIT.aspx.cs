/*
 * Builds the HRMS audit log report screen. On first load it sets the page header and menus, sets a
 * default date range and gives the employee list to the grid. The grid rebinds itself through
 * RadGrid1_NeedDataSource, which reloads the same employee data. The view button checks the
 * employee selection and dates, builds a ViewReport.aspx query string for the newHRMSAuditLog
 * report and registers a startup script that opens it in a popup window once the postback returns.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE.SchemaClasses;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using Telerik.Web.UI;
using System.Data.OleDb;
using System.Security.Cryptography;

namespace TORSADEX.HR.HRIS.UX
{
    public class HRMS_AUDIT : BaseClass
    {
        #region Controls

        protected System.Web.UI.WebControls.Image imgerror;
        protected System.Web.UI.WebControls.Image imgsuccess;
        protected Label lblMessage;
        protected HtmlInputHidden HBrowserTag;
        protected HtmlInputHidden Hhide;
        protected HtmlInputHidden HScreenName;
        protected Label Label3;
        protected CheckBox chk_All;
        protected Label Label2;
        protected RadDatePicker rdp_Date;
        protected Label Label1;
        protected RadDatePicker toDate;
        protected RadButton btnView1;
        protected Label lblErrorMsg;
        protected RadGrid RadGrid1;

        #endregion

        #region Page_Load

        protected void Page_Load(object sender, EventArgs e)
        {
            if (this.Page.IsPostBack)
            {

            }
            else
            {
                OnLoad();

                if (!this.Page.IsPostBack)
                {
                    // The default range runs from today to two days later. btnView_click reads
                    // both pickers with .Value, so they must keep a date.
                    rdp_Date.SelectedDate = DateTime.Today;
                    toDate.SelectedDate = DateTime.Today.AddDays(2);

                    GetCandidates();
                    // Typing into both date boxes is switched off once the defaults are set.
                    rdp_Date.DateInput.Enabled = false;
                    toDate.DateInput.Enabled = false;

                }

            }
        }

        /// <summary>
        /// Sets the page title, menus and groups.
        /// </summary>
        private void OnLoad()
        {
            HtmlGenericControl GenericControl = (HtmlGenericControl)Master.FindControl("contenttitle");
            GenericControl.InnerText = "HRMS Audit Log Report";

            HtmlGenericControl content = (HtmlGenericControl)Master.FindControl("contentcolumn");
            content.Visible = true;

            // The S query-string value is parsed as an int, so a missing or non-numeric S makes
            // this throw.
            UXUtilities.ShowMenus(Master, 5, int.Parse(Request.QueryString["S"].ToString()), 4);
            UXUtilities.ShowGroups(Master, 5);
        }
        #endregion

        #region Item View Methods

        #region Candidate Methods

        /// <summary>
        /// Only assigns the employee master data set as the grid's data source. The grid binds it
        /// later in its own lifecycle, so no DataBind call is made here.
        /// </summary>
        private void GetCandidates()
        {
            IBLEmployee employeeBL = SetupBLFactory.GetEmployee();
            IEnvelope envelope = new Envelope();
            DataSet dsEmployee = new DataSet();
            dsEmployee = (DataSet)(employeeBL.GetAllDataByTables().GetMaster());

            RadGrid1.DataSource = dsEmployee;

        }


        protected void RadGrid1_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            try
            {
                // Explicit rebinds are skipped. Every other rebind reason reloads the employees
                // and saves the user's grid page size under this screen's name.
                if (!e.RebindReason.Equals(GridRebindReason.ExplicitRebind))
                {
                    GetCandidates();
                    UXUtilities.InsertScreenSettings(CommonMethods.UserContext.UserID, HScreenName.Value, RadGrid1.PageSize);
                }
            }

            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }

        #endregion

        #region Preview Button Click
        protected void btnView_click(object sender, EventArgs e)
        {
            try
            {
                imgsuccess.Visible = false;
                imgerror.Visible = false;
                lblMessage.Text = string.Empty;
                string fDate = string.Empty;
                string tDate = string.Empty;
                string empCode = string.Empty;
                string url = string.Empty;
                string script = string.Empty;


                // Both dates are read before any check. An empty picker throws here, and the catch
                // below shows that as the error message.
                fDate = rdp_Date.SelectedDate.Value.ToShortDateString();
                tDate = toDate.SelectedDate.Value.ToShortDateString();

                // When "all" is unchecked, at least one grid row must be selected.
                if (!chk_All.Checked && RadGrid1.SelectedItems.Count == 0)
                {
                    throw new Exception("Employee Selection is Required !!");
                }

                if (!chk_All.Checked)
                {
                    // Each selected row is checked for a non-blank code. empCode keeps only the
                    // last row's value, so only that employee goes into the URL.
                    foreach (GridDataItem dataitem in RadGrid1.SelectedItems)
                    {
                        empCode = dataitem["EMP_CODE"].Text;
                        if (String.IsNullOrWhiteSpace(empCode))
                        {
                            throw new Exception("Selected Employee Code Cannot be Empty !!");
                        }

                    }

                }
                // SelectedDate.ToString() on an empty nullable date gives an empty string. This
                // therefore tests that both dates exist and that an employee code is set. When
                // "all" is checked, empCode stays empty and the date-only branch below is taken.
                if (!string.IsNullOrEmpty(rdp_Date.SelectedDate.ToString()) &&
                    !string.IsNullOrEmpty(toDate.SelectedDate.ToString()) &&
                    !string.IsNullOrEmpty(empCode))
                {
                    url = "../Home/ViewReport.aspx?ReportName=newHRMSAuditLog&empcode=" + empCode + "&frmdate=" + fDate + "&todate=" + tDate;
                }
                else if (!string.IsNullOrEmpty(empCode))
                {
                    url = "../Home/ViewReport.aspx?ReportName=newHRMSAuditLog&empcode=" + empCode;
                }
                else
                {
                    if (rdp_Date.SelectedDate.HasValue && rdp_Date.SelectedDate != DateTime.MinValue && toDate.SelectedDate.HasValue && toDate.SelectedDate != DateTime.MinValue)
                    {
                        url = "../Home/ViewReport.aspx?ReportName=newHRMSAuditLog&frmdate=" + fDate + "&todate=" + tDate;
                    }
                    else
                    {
                        // Reached only when empCode is empty and a date is missing, so the empcode
                        // parameter is sent with no value.
                        url = "../Home/ViewReport.aspx?ReportName=newHRMSAuditLog&empcode=" + empCode;
                    }
                }

                // The URL is placed inside a single-quoted JavaScript string, so it is
                // JavaScript-string encoded first.
                script = "window.open('" + HttpUtility.JavaScriptStringEncode(url) + "', 'popup_window', 'width=950,height=800,left=200,top=250,resizable=yes,scrollbars=1');";

                // The script is registered under the key "script", with script tags added. It runs
                // when the returned page loads, opening the report popup.
                ClientScript.RegisterStartupScript(GetType(), "script", script, true);
            }

            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }
        #endregion

        /// <summary>
        /// Runs for each bound row. Hhide is overwritten every time, so it ends up holding the
        /// EMP_ID of the last row bound.
        /// </summary>
        protected void EmployeeItemDataBound(object source, GridItemEventArgs e)
        {
            try
            {
                if (e.Item is GridDataItem)
                {
                    GridDataItem item = (GridDataItem)e.Item;

                    ImageButton img_edit = (ImageButton)e.Item.FindControl("lnkEdit");

                    Hhide.Value = item["EMP_ID"].Text;

                }
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }
        #endregion

    }
}
