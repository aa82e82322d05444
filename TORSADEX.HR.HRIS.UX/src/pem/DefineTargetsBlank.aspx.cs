/*
 * Prepares the Define & Mark Target page on its first, non-postback request. Page_Load hides the
 * status images, clears the message, titles the master page, checks view permission and shows
 * menus from the query string, then calls the fill routines in a fixed order. After those calls it
 * selects the current user's employee ID in ddlb_Employee1. ShowHideFilter sets how the grid's
 * filter appears from an app setting, and CheckAdminGroup asks the setup business layer whether an
 * employee ID has any admin-group rows.
 */
using System;
using System.Web;
using System.Web.Caching;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using System.Data.Odbc;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Data.OracleClient;
using TORSADEX.HR.ADMIN.CORE;
using TORSADEX.HR.ADMIN.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.ESS.CORE;
using System.Configuration;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;

namespace TORSADEX.HR.HRIS.UX.pem
{
    /// <summary>
    /// Define and mark target page
    /// </summary>
    public partial class DefineTargetsBlank : BaseClass
    {
        /// <summary>
        /// These protected fields follow the ASP.NET Web Forms pattern where a field is bound to
        /// the markup control with the same ID, so renaming a field without renaming its control
        /// leaves it null.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlGenericControl divAllCri;
        protected System.Web.UI.WebControls.Image imgerror;
        protected System.Web.UI.WebControls.Image imgsuccess;
        protected System.Web.UI.WebControls.Label lblMessage;
        protected System.Web.UI.HtmlControls.HtmlImage imgsearch;
        protected System.Web.UI.WebControls.LinkButton btnRefresh;
        protected System.Web.UI.HtmlControls.HtmlImage imgsave;
        protected System.Web.UI.WebControls.LinkButton btnSave;
        protected System.Web.UI.HtmlControls.HtmlInputHidden HBrowserTag;
        protected System.Web.UI.HtmlControls.HtmlInputHidden Hhide;
        protected System.Web.UI.HtmlControls.HtmlInputHidden HScreenName;
        protected System.Web.UI.WebControls.Panel Panel1;
        protected System.Web.UI.WebControls.Button btnShowHideSearchCriteria;
        protected System.Web.UI.WebControls.Label lblSearchCriteria;
        protected System.Web.UI.WebControls.Panel SearchCriteriaPanel;
        protected System.Web.UI.WebControls.Label lbl_Department;
        protected Telerik.Web.UI.RadComboBox ddlb_Department;
        protected System.Web.UI.WebControls.Label lbl_Section;
        protected Telerik.Web.UI.RadComboBox ddlb_Section;
        protected System.Web.UI.WebControls.Label lbl_Location;
        protected Telerik.Web.UI.RadComboBox ddlb_Location;
        protected System.Web.UI.WebControls.Label Label5;
        protected System.Web.UI.WebControls.Label lblReqMessage;
        protected System.Web.UI.WebControls.Label Label19;
        protected System.Web.UI.WebControls.RadioButton rbFuncTeam1;
        protected System.Web.UI.WebControls.RadioButton rbAdminTeam1;
        protected System.Web.UI.WebControls.RadioButton rbAllEmp1;
        protected System.Web.UI.WebControls.Label Label3;
        protected System.Web.UI.WebControls.Label Label2;
        protected Telerik.Web.UI.RadComboBox ddlb_Employee;
        protected Telerik.Web.UI.RadComboBox ddlb_Employee1;
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.Label Label7;
        protected Telerik.Web.UI.RadComboBox ddlb_Year;
        protected System.Web.UI.WebControls.Label lbl_Status;
        protected System.Web.UI.WebControls.Label Label8;
        protected Telerik.Web.UI.RadComboBox ddlb_status;
        protected System.Web.UI.WebControls.Label Label4;
        protected System.Web.UI.UpdatePanel updpnl_TotalAwards;
        protected Telerik.Web.UI.RadNumericTextBox txt_TotalAwards;
        protected System.Web.UI.WebControls.Label lbl_notes;
        protected System.Web.UI.WebControls.TextBox txt_Comments;
        protected System.Web.UI.HtmlControls.HtmlAnchor hide;
        protected System.Web.UI.HtmlControls.HtmlImage Img3;
        protected System.Web.UI.HtmlControls.HtmlAnchor show;
        protected System.Web.UI.HtmlControls.HtmlImage Img4;
        protected System.Web.UI.HtmlControls.HtmlGenericControl DivId;
        protected System.Web.UI.WebControls.Label lbl_Title;
        protected System.Web.UI.HtmlControls.HtmlGenericControl gridpanelform;
        protected Telerik.Web.UI.RadGrid GridView1;

    #region Page Events
        
        /// <summary>
        /// Handles the Load event of the Page control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Everything below runs only on the first request, so a postback keeps the user's
            // combo selections and grid state from ViewState instead of re-initialising them.
            if (Page.IsPostBack)
                return;
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            // GridMessageFlag is reached through the type name, so it is static and shared by
            // every request in the application domain, not just this page.
            TORSADEX.HR.HRIS.CORE.Utilities.GridMessageFlag = 0;
            Utilities.SetMessage(lblMessage, string.Empty, MessageType.Information);
            // If the master page has no control with this ID, the cast yields null and setting
            // InnerText throws a NullReferenceException.
            var lbl = ((HtmlGenericControl)Master.FindControl("contenttitle"));
            lbl.InnerText = "Define & Mark Target";
            var Body = ((HtmlGenericControl)Master.FindControl("contentcolumn"));
            Body.Visible = true;
            // The test runs against the whole encoded query string, so "Redirect" appearing
            // anywhere, in a key or a value, skips the CanView check. The match is case-sensitive.
            if (!Request.QueryString.ToString().Contains("Redirect"))
            {
                UXUtilities.CanView(Request.QueryString["sys"], "8ae82c0c-0ce9-4eaf-ae44-d6e578489bc7", Request.QueryString.ToString());
            }
            // A missing "S" parameter makes ToString throw a NullReferenceException, and a
            // non-numeric value makes Int32.Parse throw a FormatException, so this page needs S as
            // an integer.
            UXUtilities.ShowMenus(Master, 2,
                                  Int32.Parse(Request.QueryString["S"].ToString()));
            UXUtilities.ShowGroups(Master, 2);

            // The title and fill routines run in this order on every first load. Reordering them
            // matters if any of them reads a control that an earlier call sets.
            UpdateTitle();
            PopulateDepartment();
            PopulateSection();
            PopulateLocation();
            PopulateEmployee();
            PopulateYear();
            // The ID is captured here and applied at the end, after the employee combo has been
            // filled by the calls in between.
            string empid = CommonMethods.UserContext.EmployeeID.ToString();
            //populate emp selected
            PopulateEmpSelection();
            visibilityCheckAdmin();
            ShowHideFilter();
            // The selection is only attempted when the combo has items. With an empty list, the
            // current user is simply left unselected.
            if (ddlb_Employee1.Items.Count > 0)
            {
                ddlb_Employee1.SelectedValue = empid;
            }
        }

         /// <summary>
        /// Shows the or hide filter on MasterGrid basis of appsettings configuration
        /// </summary>
        private void ShowHideFilter()
        {
            // AppSettings returns null for a missing key, so an absent "GriFilter" takes the else
            // branch. Only the exact string "0" collapses the filter row, while "1", "" or any
            // other value shows the filter menu.
            string griFilter = System.Configuration.ConfigurationManager.AppSettings["GriFilter"];
            if (griFilter == "0")
            {
                GridView1.MasterTableView.IsFilterItemExpanded = false;
            }
            else
                GridView1.FilterMenu.Visible = true;

        }
        /// <summary>
        /// Determines if employee exists in admin group
        /// </summary>
        /// <param name="EMP_ID">id of employee</param>
        /// <returns></returns>
        private  bool CheckAdminGroup(string EMP_ID)
        {
            // The employee ID travels to the business layer as the envelope's master object, and
            // the reply's master object is cast back to a DataSet.
            IBLEmployeeGroup obj = SetupBLFactory.GetEmployeeGroup();
            IEnvelope p_envelope = new Envelope();
            p_envelope.SetMaster(EMP_ID);
            DataSet ds = (DataSet)obj.GetAdminGroupEmployeeByID(p_envelope).GetMaster();
            // Only the first table is checked. One or more rows means the employee is in an admin
            // group. A DataSet with no tables would throw here instead of returning false.
            if (ds.Tables[0].Rows.Count > 0)
                return true;
            return false;
        }

    #endregion

    }
}
