/*
 * Drives the department-wise bell curve parameter page: the first request sets up the master page
 * menus, title and content column, then fills ddl_Department from the final assessment
 * departments. Preview checks that a real department is selected and registers a startup script
 * that opens BellCurveChart.aspx in a popup with that department's ID. Load and preview errors
 * appear in lblMessage with the error image, and the selection handlers clear that message.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC;

namespace TORSADEX.HR.HRIS.UX.pem
{
    public partial class ParameterForm_BellCurve : BaseClass
    {
        /// <summary>
        /// Values 1 to 4 pick the department text layout and the sort key in GetDepartments.
        /// </summary>
        private string _ddlSortOrder = ConfigurationManager.AppSettings["DropDownSortingOrder"];

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {

                // All setup below runs only on the first request; postbacks skip it.
                if (Page.IsPostBack)
                {
                    return;
                }

                // S must be present and an integer, or the catch below shows the resulting error.
                UXUtilities.ShowMenus(Master, 2, int.Parse(Request.QueryString["S"].ToString()), 0); 
                UXUtilities.ShowGroups(Master, 2);
                UXUtilities.Refresh(btn_preview);

                HtmlGenericControl contenttitle = (HtmlGenericControl)Master.FindControl("contenttitle");
                contenttitle.InnerText = "Bell Curve (Department Wise)";
                
                 HtmlGenericControl contentcolumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
                contentcolumn.Visible = true;
                 
                GetDepartments();
             
            }
            catch (Exception ex)
            {
                // A non-null result from GetExceptionMessage replaces the raw exception text; null
                // falls back to ex.Message.
                string result = Utilities.GetExceptionMessage(ex.Message);

                if (result != null)
                    Utilities.SetMessage(lblMessage, result, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                imgerror.Visible = true;
                imgsuccess.Visible = false;

            }


        }


        /// <summary>
        /// Both selection handlers only clear the message text and the two images; they load no
        /// data.
        /// </summary>
        protected void ddlDepartment_SelectedIndexChanged(Object sender, EventArgs e)
        {
            imgerror.Visible = false;
            imgsuccess.Visible = false;
            lblMessage.Text = string.Empty;
        }

        protected void ddlReview_OnSelectedIndexChanged(object sender, EventArgs e)
        {
            imgerror.Visible = false;
            imgsuccess.Visible = false;
            lblMessage.Text = string.Empty;
        }


        #region Methods

        private void GetDepartments()
        {
            IBLBellCurve iBLBellCurve = PerformanceBLFactory.GetBellCurve();
            IEnvelope pEnvelope = new Envelope();
            DataSet DS = (DataSet)iBLBellCurve.GetFinalAssessmentDepartments(pEnvelope).GetMaster();
            // The new column is an expression: DPT_CODE D01 and DPT_TITLE Sales show (D01) Sales
            // for settings 1 and 2, and Sales (D01) for 3 and 4.
            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                DS.Tables[0].Columns.Add("Desc", typeof(string), "'('+ DPT_CODE + ')'+ ' ' + DPT_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                DS.Tables[0].Columns.Add("Desc", typeof(string), "DPT_TITLE + ' ' + '('+ DPT_CODE +')'");
            DataView dv = new DataView();
            dv.Table = DS.Tables[0];
            // Settings 1 and 4 sort by code, 2 and 3 by title.
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                dv.Sort = "DPT_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                dv.Sort = "DPT_TITLE";
            ddl_Department.DataSource = dv;
            ddl_Department.DataTextField = "Desc";
            ddl_Department.DataValueField = "DPT_ID";
            ddl_Department.DataBind();
            // The placeholder sits at index 0 with value 0, which btn_preview_Click treats as no
            // department chosen.
            ddl_Department.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }

        /// <summary>
        /// Builds the chart URL from the selected DPT_ID and opens it in a 570 by 400 window named
        /// popup_window, so repeat previews reuse that window.
        /// </summary>
        private void ReportCriteria()
        {
            string department = ddl_Department.SelectedValue.ToString();


            string url = "../pem/BellCurveChart.aspx?ID=" + department;

            string script = "window.open('" + url
                + "', 'popup_window', 'width=570,height=400,left=400,top=150,resizable=no');";

            // Registered under the key script, so one such startup script is emitted per response.
            ClientScript.RegisterStartupScript(this.GetType(), "script", script, true);

        }

        /// <summary>
        /// True when the admin group lookup for EMP_ID returns at least one row.
        /// </summary>
        private bool CheckAdminGroup(string EMP_ID)
        {
            IBLEmployeeGroup ibl = SetupBLFactory.GetEmployeeGroup();
            IEnvelope Envelope = new Envelope();
            Envelope.SetMaster(EMP_ID);
            DataSet DS = (DataSet)ibl.GetAdminGroupEmployeeByID(Envelope).GetMaster();
            if (DS.Tables[0].Rows.Count > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// True when the functional team lookup for EMP_ID returns at least one row.
        /// </summary>
        private bool CheckFunctionalTeam(string EMP_ID)
        {
            IBLEmployee ibl = SetupBLFactory.GetEmployee();
            IEnvelope Envelope = new Envelope();
            Envelope.SetMaster(EMP_ID);
            DataSet DS = (DataSet)ibl.GetSelectFunctionalToTeam(Envelope).GetMaster();
            if (DS.Tables[0].Rows.Count > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// True when the administrative team lookup for EMP_ID returns at least one row.
        /// </summary>
        private bool CheckAdmintratorTeam(string EMP_ID)
        {
            IBLEmployee ibl = SetupBLFactory.GetEmployee();
            IEnvelope Envelope = new Envelope();
            Envelope.SetMaster(EMP_ID);
            DataSet DS = (DataSet)ibl.GetSelectAdminstrativeToTeam(Envelope).GetMaster();
            if (DS.Tables[0].Rows.Count > 0)
                return true;
            else
                return false;

        }

        #endregion

        #region Events

        protected void btn_preview_Click(object sender, EventArgs e)
        {
            try
            {
                // Index 0 is the Please Select placeholder, so only a real department opens the
                // chart.
                if (ddl_Department.SelectedIndex > 0)
                {
                    ReportCriteria();
                }
                else
                {
                    // Thrown so the catch block below shows this text with the error image.
                    throw new Exception("Please Select Department");

                }
                // Reached only after a successful preview; clears any earlier error text and
                // image.
                imgerror.Visible = false;
                lblMessage.Text = "";
            }
            catch (Exception ex)
            {
                string result = Utilities.GetExceptionMessage(ex.Message);

                if (result != null)
                    Utilities.SetMessage(lblMessage, result, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }


        #endregion
    }
}
