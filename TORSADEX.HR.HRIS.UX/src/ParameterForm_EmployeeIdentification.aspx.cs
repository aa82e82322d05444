/*
 * Lets a user filter employees by code, first name or last name, lists the matches in a RadGrid,
 * and opens an employee identification report for a chosen row in a popup window. Both the search
 * button and the grid's rebind event call SearchCriteria, which turns the current textbox values
 * into a SQL condition, asks the employee business object for matching rows and sets them as the
 * grid's data source. The grid stays empty on first load until a search or a later rebind fills
 * it, and errors are shown in lblMessage with the error image.
 */
using System;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using TORSADEX.HR.HRIS.CORE;
using System.Text;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using System.Data;
using System.Configuration;
using System.Web.UI.HtmlControls;
using Telerik.Web.UI;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class ParameterForm_EmployeeIdentification : BaseClass
    {
        #region Variables

       string _ddlSortOrder = ConfigurationManager.AppSettings["DropDownSortingOrder"];

        #endregion

        #region Events

        protected void Page_Load(object sender, EventArgs e)
        {
            // Setup runs only on the first GET; later postbacks rely on the master page controls
            // keeping their state.
            if (Page.IsPostBack) return;

            OnLoad();
        }

        private void OnLoad()
        {

            #region Page Initialization
            HtmlGenericControl heading = (HtmlGenericControl)Master.FindControl("contenttitle");
            heading.InnerText = "Employee Identification Report";

            HtmlGenericControl contents = (HtmlGenericControl)Master.FindControl("contentcolumn");

            contents.Visible = true;
            // The "S" query string value must be present and an integer, or int.Parse throws and
            // the page fails to load.
            UXUtilities.ShowMenus(Master, 5, int.Parse(Request.QueryString["S"].ToString()), 1);
            UXUtilities.ShowGroups(Master, 5);
            #endregion
        }
        #endregion

        #region Methods

        private void SearchCriteria()
        {
            StringBuilder strCriteria = new StringBuilder();

            // Single quotes are doubled so the typed value stays inside the SQL string literal;
            // each filter ends in " AND " so conditions can be chained.
            if (!String.IsNullOrEmpty(txt_EMPCode.Text)) strCriteria.Append(" Emp.EMP_CODE='" + txt_EMPCode.Text.Replace("'", "''") + "' AND ");

            // Matches names that start with the typed text, ignoring case on both sides.
            if (!String.IsNullOrEmpty(txt_firstName.Text)) strCriteria.Append(" LOWER(Emp.EMP_FIRSTNAME) like LOWER('" + txt_firstName.Text.Replace("'", "''") + "%') AND ");

            if (!String.IsNullOrEmpty(txt_LastName.Text)) strCriteria.Append(" LOWER(Emp.EMP_LASTNAME) like LOWER('" + txt_LastName.Text.Replace("'", "''") + "%') AND ");
            IBLEmployee BLEmOb = SetupBLFactory.GetEmployee();
            IEnvelope crit = new Envelope();
            DataSet EmpDS = new DataSet();

            // With no filter typed, every employee is returned.
            if (strCriteria.Length <= 0)
            {
                EmpDS = (DataSet)BLEmOb.GetAllDataByTables().GetMaster();
            }
            else if (strCriteria.Length > 5)
            {
                // Applying criteria
                strCriteria = strCriteria.Remove(strCriteria.Length - 5, 4);

                // The Remove above drops " AND" from the tail, e.g. " Emp.EMP_CODE='E1' AND "
                // becomes " Emp.EMP_CODE='E1' ".
                crit.SetMaster(strCriteria.ToString());

                EmpDS = (DataSet)BLEmOb.GetEmpByCriteria(crit).GetMaster();
                
            }


            // Only the data source is set here; the caller either binds it itself or the grid
            // binds after NeedDataSource.
            RadGrid1.DataSource = EmpDS;
        }
        #endregion

        #region Events

        protected void SearchEmployee_Click(object sender, EventArgs e)
        {
            try
            {
            
                    SearchCriteria();
                    RadGrid1.DataBind();
                
               
            }
            catch (System.Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, CORE.MessageType.Error);
            }
        }

        protected void RadGrid1_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            try
            {
                // Skipping the initial load keeps the grid empty until the user searches; paging
                // and sorting rebinds rerun the search with the current textbox values.
                if (e.RebindReason != GridRebindReason.InitialLoad)
                {
                    SearchCriteria();
                    // Stores the grid's current page size for this user and screen.
                    UXUtilities.InsertScreenSettings(CommonMethods.UserContext.UserID, HScreenName.Value, RadGrid1.PageSize);
                }

            }
            catch (System.Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, CORE.MessageType.Error);
            }
        }

        protected void Button1_Command(object sender, System.Web.UI.WebControls.CommandEventArgs e)
        {
            // CommandArgument holds the row index within the grid's current page of items.
            GridDataItem item = RadGrid1.Items[Convert.ToInt32(e.CommandArgument)];

            string empid = ((Telerik.Web.UI.GridEditableItem)(item))["EMP_ID"].Text;

            string url = "../Home/ViewReport.aspx?ReportName=rptempdataIdenreport&empid=" + empid;

            String Winscript = "window.open('" + url + "', 'popup_window', 'width=950,height=800,left=200,top=250,resizable=yes');";
            // The popup opens on the client once the postback response loads.
            ClientScript.RegisterStartupScript(this.GetType(), "script", Winscript, true);
        }
        #endregion
            }
}
