/*
 * Fills an employee drop-down on first load, then redirects to ViewReports.aspx with a fixed
 * report name and the chosen employee's ID in the query string, or shows an error if none is
 * chosen. EmployeeData_Report builds the Crystal report for one employee. It loads that employee's
 * data, sets the title to the current company's name, binds training recommendations for the same
 * ID to the first subreport, and records the user ID in the report comments.
 * Cachedsubrpt_TrainingRecommendation creates recommendation subreport documents under fixed cache
 * settings.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Web.Configuration;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.TND.CORE;
using TORSADEX.HR.HRIS.TND.BUSINESSLOGIC;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;

namespace TORSADEX.HR.HRIS.UX.Pers.Report {
    public class RptForm_EmpDataCollection : BaseClass {

        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.ScriptManager Scriptmanager1;
        protected System.Web.UI.HtmlControls.HtmlGenericControl contentcolumnModalReportMaster;
        protected System.Web.UI.HtmlControls.HtmlGenericControl contenttitle;
        protected System.Web.UI.WebControls.Label lblReportName;
        protected System.Web.UI.WebControls.Label lbl_FormName;
        protected System.Web.UI.WebControls.Label lblEmployee;
        protected System.Web.UI.WebControls.DropDownList rdc_Employee;
        protected System.Web.UI.WebControls.Button btnView;
        protected System.Web.UI.WebControls.Label lblErrorMsg;

        protected void Page_Load(object sender, EventArgs e) {
            // Binding happens only on the first request, because rebinding on a postback would
            // reset the list and lose the user's selection.
            if (this.Page.IsPostBack) return;
            this.populateform();
            SetReportName("Employee Data Collection");
        }

        private void populateform() {

            TORSADEX.HR.HRIS.SETUP.CORE.IBLEmployee blEmp = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetEmployee();
            IEnvelope en = new Envelope();
            DataSet dsEmp = (DataSet)blEmp.GetAll(RecordStatus.All).GetMaster();
            rdc_Employee.DataSource = dsEmp.Tables[0];
            rdc_Employee.DataTextField = "EMP_FIRSTNAME";
            rdc_Employee.DataValueField = "EMP_ID";
            rdc_Employee.DataBind();
            // The placeholder is inserted after binding so it sits at index 0, above every
            // employee row.
            rdc_Employee.Items.Insert(0, "Please Select");
            
        }

        public void openEmployeeData(object sender, EventArgs e) {
            // Index 0 is the placeholder, so only a real employee passes. For example, index 3
            // redirects with that row's EMP_ID.
            if (rdc_Employee.SelectedIndex > 0) {
                lblErrorMsg.Text = "";
                string strRptName = "empdatacollection";
                // Response.Redirect(url) ends the current response, so nothing runs after it in
                // this request.
                Response.Redirect("ViewReports.aspx?ReportName=" + strRptName + "&EmpId=" + rdc_Employee.SelectedValue);
            } else {
                lblErrorMsg.Text = "Please select an employee name";
            }
        }

        /// <summary>
        /// Both lookups use the same employee ID as the envelope master key, so the main report and
        /// its subreport describe the same person.
        /// </summary>
        protected void EmployeeData_Report(string empID) {

            TORSADEX.HR.HRIS.SETUP.CORE.IBLEmployee blEmp = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetEmployee();
            
            IEnvelope en = new Envelope();
            string masterKey = empID;

            en.SetMaster(masterKey);
            
            DataSet dsEmp = (DataSet)blEmp.GetEmployeeDataCollectionByEmpID(en).GetMaster();
            rptEmployeeDataCollection rptEmpDataCol = new rptEmployeeDataCollection();
            
            rptEmpDataCol.SetDataSource(dsEmp.Tables[0]);
            // GetCurrentCompanyByCompanyID reads the first row only, so a company ID with no match
            // throws instead of giving an empty title.
            rptEmpDataCol.SummaryInfo.ReportTitle = GetCurrentCompanyByCompanyID(Utilities.GetCurrentCompanyID());

            IBLTRecommendation blTRecommendation = TORSADEX.HR.HRIS.TND.BUSINESSLOGIC.TndBLFactory.GetTRecommendation();
            IEnvelope envel = new Envelope();
            envel.SetMaster(masterKey);

            DataSet dsrec = (DataSet)blTRecommendation.GetRecommendationByEmpID(envel).GetMaster();

            subrpt_TrainingRecommendation subrptrec = new subrpt_TrainingRecommendation();
            subrptrec.SetDataSource(dsrec.Tables[0]);

            // The recommendation table is bound by position, so the report layout must keep this
            // subreport as its first one.
            rptEmpDataCol.Subreports[0].SetDataSource(dsrec.Tables[0]);
            rptEmpDataCol.SummaryInfo.ReportComments = CommonMethods.UserContext.UserID;
            
        }



        public void SetReportName(string  ReportName)
        {
            this.lblReportName.Text = ReportName ;

        }

        public string  GetCurrentCompanyByCompanyID(int compID) {

            TORSADEX.HR.HRIS.SETUP.CORE.IBLCompany blCompany = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetCompany();
            DataSet dsCompany = (DataSet)blCompany.GetCompanyNamebyCompanyId(compID).GetMaster();
            // A missing row raises an index error, and a null CPY_NAME fails the cast to string.
            return (string)dsCompany.Tables[0].Rows[0]["CPY_NAME"];
        }

    }

    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class Cachedsubrpt_TrainingRecommendation : Component, ICachedReport{
      public Cachedsubrpt_TrainingRecommendation() {
      }

      [Browsable(false)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public virtual bool IsCacheable
      {
        // Every getter returns a fixed value, and every setter discards what it is given, so these
        // settings cannot be changed at run time.
        get
        {return true;}
        set
        {}
      }

      [Browsable(false)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public virtual bool ShareDBLogonInfo
      {
        get
        {return false;}
        set
        {}
      }

      [Browsable(false)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public virtual TimeSpan CacheTimeOut{
        // The timeout always comes from the library's default constant.
        get
        {return CachedReportConstants.DEFAULT_TIMEOUT;}
        set
        {}
      }

      /// <summary>
      /// Each call builds a new subreport document and passes this component's Site on to it.
      /// </summary>
      public virtual ReportDocument CreateReport() {
        subrpt_TrainingRecommendation rptDoc = new subrpt_TrainingRecommendation();
        rptDoc.Site = Site;
        return rptDoc;
      }

      /// <summary>
      /// The method always returns null, so no customized cache key is ever supplied.
      /// </summary>
      public virtual string GetCustomizedCacheKey(RequestContext request) {
        String key = null;
        return key;
      }
    }


}
