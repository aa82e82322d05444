/*
 * Shows one employee's placement details for a chosen period: company, location, department,
 * section, designation, grade, employee type, shift and leave group. On the first request it sets
 * up the master page, puts an employee ID from the user context into lblEmp_Id, fills the period
 * combo box and then loads placement for the selected period. On postback it skips that setup and
 * reloads the details for whatever period is selected, relying on lblEmp_Id still holding the ID
 * set on the first request. Both paths call the same business-logic method and copy only the first
 * returned row into the text boxes.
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
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.CORE;
using Telerik.Web.UI;
using System.Data.SqlClient;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using System.Web.UI.DataVisualization.Charting;
using TORSADEX.HR.HRIS.UX;
namespace TORSADEX.HR.HRIS.UX
{
    public partial class EmpPlacementInfo : BaseClass
    {
        string root = System.Web.VirtualPathUtility.ToAbsolute("~");
        protected void Page_Load(object sender, EventArgs e)
        {
            if (this.Page.IsPostBack)
            {
                // Postbacks only refresh the detail fields and do not rebind the period list, so
                // the period currently chosen in rcb_period is the one queried.
                BindEmpPlacementInformationOnPostBack();
            }
            else
            {
                OnLoad();
                // Chooses whose placement is shown. If the signed-in employee is also the selected
                // one, that ID is used; otherwise a non-empty selected employee wins; with no
                // selection it falls back to the signed-in ID. For example, EmployeeID "E1" with
                // SelectedEmployee "E2" shows E2, and with SelectedEmployee empty it shows E1.
                if (CommonMethods.UserContext.EmployeeID == CommonMethods.UserContext.SelectedEmployee) lblEmp_Id.Text = CommonMethods.UserContext.EmployeeID;
                else if (!string.IsNullOrEmpty(CommonMethods.UserContext.SelectedEmployee)) lblEmp_Id.Text = CommonMethods.UserContext.SelectedEmployee;
                else lblEmp_Id.Text = CommonMethods.UserContext.EmployeeID;
                BindEmpPlacementInformation();
            }
        }
     
        /// <summary>
        /// Adjusts the shared master page for this screen: it hides the tools panel, sets the
        /// heading, shows the content column and asks UXUtilities to show the matching menus and
        /// groups. The S query-string value must be present and an integer, because a missing value
        /// throws on ToString and a non-numeric one throws in int.Parse.
        /// </summary>
        private void OnLoad()
        {
            HtmlGenericControl ContentTitle = (HtmlGenericControl)Master.FindControl("toolspanal");
            ContentTitle.Visible = false;
            HtmlGenericControl contenttitle = (HtmlGenericControl)Master.FindControl("contenttitle");
            contenttitle.InnerText = "Employee Placement Information";
            HtmlGenericControl ContentColumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
            ContentColumn.Visible = true;
            UXUtilities.ShowMenus(Master, 7, int.Parse(Request.QueryString["S"].ToString()), 8);
            UXUtilities.ShowGroups(Master, 7);
        }

        /// <summary>
        /// Loads the periods for the employee in lblEmp_Id and binds them to rcb_period with
        /// CLP_DESCRIPTION as text and CLP_ID as value, so lblEmp_Id must be set before this runs.
        /// </summary>
        private void BindPeriod()
        {
            string strOrder = ConfigurationManager.AppSettings["DropDownSortingOrder"];
            IBLEmployee BLReport;
            IEnvelope Envelope;
            BLReport = SetupBLFactory.GetEmployee();
            Envelope = new Envelope();
            Envelope.SetMaster(lblEmp_Id.Text);
            DataSet ds = (DataSet)BLReport.GetEmployeePlacementInformationOfCurrentUserPeriod(Envelope).GetMaster();
            // The DropDownSortingOrder setting picks the layout of the computed Desc column.
            // Values 1 or 2 give "(ID) description" and 3 or 4 give "ID (description)", so CLP_ID
            // 7 with description X becomes "(7) X" or "7 (X)". Any other value adds no column.
            if (strOrder == "1" || strOrder == "2")
            { ds.Tables[0].Columns.Add("Desc", typeof(string), "'('+CLP_ID+')' + ' ' + CLP_DESCRIPTION"); }
            else if (strOrder == "3" || strOrder == "4")
            { ds.Tables[0].Columns.Add("Desc", typeof(string), "CLP_ID + ' ' + '('+CLP_DESCRIPTION+')'"); }
            DataView dv = new DataView();
            if (ds != null)
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        dv = ds.Tables[0].DefaultView;

                        // For settings 1 to 4, and whenever the table is empty, the view is sorted
                        // by CLP_ID descending, so the highest CLP_ID comes first. When rows exist
                        // and the setting is anything else, the table's own order is kept.
                        if (strOrder == "1" || strOrder == "4")
                            dv.Sort = "CLP_ID desc";
                        else if (strOrder == "2" || strOrder == "3")
                            dv.Sort = "CLP_ID desc";
                    }
                    else
                    {
                        dv = ds.Tables[0].DefaultView;
                        dv.Sort = "CLP_ID desc";
                    }
                }
            rcb_period.DataSource = dv;
            rcb_period.DataTextField = "CLP_DESCRIPTION";
            rcb_period.DataValueField = "CLP_ID";

            rcb_period.DataBind();

        }
       
        /// <summary>
        /// Runs on the first request. It rebinds the period list, then queries placement for
        /// lblEmp_Id and the period now selected in rcb_period, passed as a string.
        /// </summary>
        private void BindEmpPlacementInformation()
        {
            BindPeriod();
            string employeeId = lblEmp_Id.Text;
             string period = Convert.ToString(rcb_period.SelectedValue);

            IBLEmployee BLReport;
            BLReport = SetupBLFactory.GetEmployee();
            DataSet ds = (DataSet)BLReport.GetEmployeePlacementInformationOfCurrentUser(employeeId,period).GetMaster();

            // Only the first row is read. Each field is written only when its column's text is
            // non-empty; DBNull.ToString() returns an empty string, so a null column leaves the
            // text box as the markup set it.
            if (ds.Tables[0].Rows.Count > 0)
            {
                if (ds.Tables[0].Rows[0]["CPY_NAME"].ToString() != string.Empty && ds.Tables[0].Rows[0]["CPY_NAME"] != null)
                    lblCompany.Text = ds.Tables[0].Rows[0]["CPY_NAME"].ToString();
                if (ds.Tables[0].Rows[0]["LOC_TITLE"].ToString() != string.Empty && ds.Tables[0].Rows[0]["LOC_TITLE"] != null)
                    lblLocation.Text = ds.Tables[0].Rows[0]["LOC_TITLE"].ToString();
                if (ds.Tables[0].Rows[0]["DPT_TITLE"].ToString() != string.Empty && ds.Tables[0].Rows[0]["DPT_TITLE"] != null)
                    lblDepartment.Text = ds.Tables[0].Rows[0]["DPT_TITLE"].ToString();
                if (ds.Tables[0].Rows[0]["SEC_TITLE"].ToString() != string.Empty && ds.Tables[0].Rows[0]["SEC_TITLE"] != null)
                    lblSection.Text = ds.Tables[0].Rows[0]["SEC_TITLE"].ToString();
                if (ds.Tables[0].Rows[0]["DSG_TITLE"].ToString() != string.Empty && ds.Tables[0].Rows[0]["DSG_TITLE"] != null)
                    lblDesignation.Text = ds.Tables[0].Rows[0]["DSG_TITLE"].ToString();
                if (ds.Tables[0].Rows[0]["EMPG_TITLE"].ToString() != string.Empty && ds.Tables[0].Rows[0]["EMPG_TITLE"] != null)
                    lblGrade.Text = ds.Tables[0].Rows[0]["EMPG_TITLE"].ToString();
                if (ds.Tables[0].Rows[0]["EMT_TITLE"].ToString() != string.Empty && ds.Tables[0].Rows[0]["EMT_TITLE"] != null)
                    lblEmpType.Text = ds.Tables[0].Rows[0]["EMT_TITLE"].ToString();
                if (ds.Tables[0].Rows[0]["SHT_TITLE"].ToString() != string.Empty && ds.Tables[0].Rows[0]["SHT_TITLE"] != null)
                    lblShift.Text = ds.Tables[0].Rows[0]["SHT_TITLE"].ToString();
                if (ds.Tables[0].Rows[0]["LVG_TITLE"].ToString() != string.Empty && ds.Tables[0].Rows[0]["LVG_TITLE"] != null)
                    lblLeaveGroup.Text = ds.Tables[0].Rows[0]["LVG_TITLE"].ToString();
                
            }
         
        }

        /// <summary>
        /// Runs on postbacks. It queries placement for the same employee and the currently selected
        /// period without rebinding the period list.
        /// </summary>
        private void BindEmpPlacementInformationOnPostBack()
        {
            string employeeId = lblEmp_Id.Text;
            // SelectedValue is empty when the list has no items, as on the first load.
            string period = Convert.ToString(rcb_period.SelectedValue);
            IBLEmployee BLReport;
            BLReport = SetupBLFactory.GetEmployee();
            DataSet ds = (DataSet)BLReport.GetEmployeePlacementInformationOfCurrentUser(employeeId,period).GetMaster();
            // All nine fields are cleared first so that values from the previously shown period do
            // not remain when the new result has no row or has empty columns.
            lblCompany.Text = string.Empty;
            lblLocation.Text = string.Empty;
            lblDepartment.Text = string.Empty;
            lblSection.Text = string.Empty;
            lblDesignation.Text = string.Empty;
            lblGrade.Text = string.Empty;
            lblEmpType.Text = string.Empty;
            lblShift.Text = string.Empty;
            lblLeaveGroup.Text = string.Empty;
            if (ds.Tables[0].Rows.Count > 0)
            {
                if (ds.Tables[0].Rows[0]["CPY_NAME"].ToString() != string.Empty && ds.Tables[0].Rows[0]["CPY_NAME"] != null)
                    lblCompany.Text = ds.Tables[0].Rows[0]["CPY_NAME"].ToString();
                if (ds.Tables[0].Rows[0]["LOC_TITLE"].ToString() != string.Empty && ds.Tables[0].Rows[0]["LOC_TITLE"] != null)
                    lblLocation.Text = ds.Tables[0].Rows[0]["LOC_TITLE"].ToString();
                if (ds.Tables[0].Rows[0]["DPT_TITLE"].ToString() != string.Empty && ds.Tables[0].Rows[0]["DPT_TITLE"] != null)
                    lblDepartment.Text = ds.Tables[0].Rows[0]["DPT_TITLE"].ToString();
                if (ds.Tables[0].Rows[0]["SEC_TITLE"].ToString() != string.Empty && ds.Tables[0].Rows[0]["SEC_TITLE"] != null)
                    lblSection.Text = ds.Tables[0].Rows[0]["SEC_TITLE"].ToString();
                if (ds.Tables[0].Rows[0]["DSG_TITLE"].ToString() != string.Empty && ds.Tables[0].Rows[0]["DSG_TITLE"] != null)
                    lblDesignation.Text = ds.Tables[0].Rows[0]["DSG_TITLE"].ToString();
                if (ds.Tables[0].Rows[0]["EMPG_TITLE"].ToString() != string.Empty && ds.Tables[0].Rows[0]["EMPG_TITLE"] != null)
                    lblGrade.Text = ds.Tables[0].Rows[0]["EMPG_TITLE"].ToString();
                if (ds.Tables[0].Rows[0]["EMT_TITLE"].ToString() != string.Empty && ds.Tables[0].Rows[0]["EMT_TITLE"] != null)
                    lblEmpType.Text = ds.Tables[0].Rows[0]["EMT_TITLE"].ToString();
                if (ds.Tables[0].Rows[0]["SHT_TITLE"].ToString() != string.Empty && ds.Tables[0].Rows[0]["SHT_TITLE"] != null)
                    lblShift.Text = ds.Tables[0].Rows[0]["SHT_TITLE"].ToString();
                if (ds.Tables[0].Rows[0]["LVG_TITLE"].ToString() != string.Empty && ds.Tables[0].Rows[0]["LVG_TITLE"] != null)
                    lblLeaveGroup.Text = ds.Tables[0].Rows[0]["LVG_TITLE"].ToString();
                
            }
           
        }

        
    }
}
