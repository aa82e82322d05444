/*
 * Shows an employee data collection report in a Crystal Reports viewer, picked by the ReportName
 * query value. Page_Load reads that value and calls BindData. BindData loads the employee's data
 * and the training recommendations for the same EmpId, binds them to the main report and its first
 * subreport, and hands the report to the viewer. The report is kept in a field so that OnUnload
 * can close and dispose of it after the page has rendered.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.TND.CORE;
using TORSADEX.HR.HRIS.TND.BUSINESSLOGIC;

namespace TORSADEX.HR.HRIS.UX.Pers.Report
{
    public class ViewReports : BaseClass
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected CrystalDecisions.Web.CrystalReportViewer CrystalReportViewer1;
        protected System.Web.UI.WebControls.Label Label1;

        string ReportName = "";
        /// <summary>
        /// Set only when BindData matches the report name, so it stays null on other requests.
        /// </summary>
        rptEmployeeDataCollection objrpt;

        protected override void OnUnload(EventArgs e)
        {
            base.OnUnload(e);
            // Null on requests that built no report; setting it to null after Dispose stops a
            // second unload from closing it again.
            if (objrpt != null)
            {
                objrpt.Close();
                objrpt.Dispose();
                objrpt = null;
            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            // Without a ReportName value, the viewer gets no report source.
            if (Request.QueryString["ReportName"] != null)
            {
                ReportName = Request.QueryString["ReportName"].ToString();
                BindData();
            }
        }

        private void BindData()
        {
            // The match ignores case, so ReportName=EmpDataCollection lowers to empdatacollection
            // and matches; any other name leaves the viewer empty.
            if (ReportName.ToLower() == "empdatacollection")
            {
                IBLEmployee BLayer = SetupBLFactory.GetEmployee();
                IEnvelope en = new Envelope();
                // EmpId must be in the query string; if it is absent, the indexer returns null and
                // ToString throws.
                string EmpID = Request.QueryString["EmpId"].ToString();
                en.SetMaster(EmpID);
                DataSet ds = (DataSet)BLayer.GetEmployeeDataCollectionByEmpID(en).GetMaster();

                objrpt = new rptEmployeeDataCollection();
                objrpt.SetDataSource(ds.Tables[0]);
                objrpt.SummaryInfo.ReportTitle = GetCurrentCompanyByCompanyID(Utilities.GetCurrentCompanyID());
                IBLTRecommendation BLayerTrain = TndBLFactory.GetTRecommendation();
                IEnvelope enTrain = new Envelope();
                enTrain.SetMaster(EmpID);
                DataSet dsTrain = (DataSet)BLayerTrain.GetRecommendationByEmpID(enTrain).GetMaster();
                subrpt_TrainingRecommendation objsubrpt = new subrpt_TrainingRecommendation();
                objsubrpt.SetDataSource(dsTrain.Tables[0]);
                objsubrpt.Close();
                objsubrpt.Dispose();
                // The training table is bound to the main report's first subreport, so the report
                // must contain at least one subreport.
                objrpt.Subreports[0].SetDataSource(dsTrain.Tables[0]);
                objrpt.SummaryInfo.ReportComments = CommonMethods.UserContext.UserID;
                CrystalReportViewer1.HasToggleGroupTreeButton = false;
                CrystalReportViewer1.HasPageNavigationButtons = true;
                CrystalReportViewer1.ReportSource = objrpt;
                CrystalReportViewer1.DisplayToolbar = true;
            }
        }

        #region GetCompany Bazed CompanyID
        public string GetCurrentCompanyByCompanyID(Int32 compID)
        {
          
            IBLCompany BLayer = SetupBLFactory.GetCompany();

            DataSet ds = (DataSet)BLayer.GetCompanyNamebyCompanyId(compID).GetMaster();
            // Reads CPY_NAME from the first row only; an empty result or a DBNull value throws
            // here.
            return (string)ds.Tables[0].Rows[0]["CPY_NAME"];
        }
        #endregion
    }
}
