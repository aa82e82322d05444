/*
 * Shows a candidate picker and hands the chosen candidate to the master page's comparison report.
 * On the first request the page fills rdc_Candidate from the business layer's
 * GetCandiateWithNullEmpID result, adds a placeholder at the top and sets up the master page.
 * openCandidateComparison then passes the selected CND_ID to
 * ReportsArea.CandidateComparison_Report.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.HtmlControls;


namespace TORSADEX.HR.HRIS.UX

{
    public class ParameterForm_CandidateComparison : BaseClass
    {
        protected System.Web.UI.WebControls.Label lbl_FormName;
        protected System.Web.UI.WebControls.Label lblCandidate;
        protected Telerik.Web.UI.RadComboBox rdc_Candidate;
        protected System.Web.UI.WebControls.Button btnView;
        protected System.Web.UI.WebControls.Label lblErrorMsg;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Page.IsPostBack)
                return;
            // PopulateForm runs before OnLoad, and postbacks skip both.
            PopulateForm();
            OnLoad();
            
        }

      
        private void OnLoad()
        {
            HtmlGenericControl h = (HtmlGenericControl)Master.FindControl("contenttitle");
            h.InnerText = "Candidate Comparison Reports";
            HtmlGenericControl contentcolumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
            contentcolumn.Visible = true;
            // S must be present in the query string and numeric.
            UXUtilities.ShowMenus(this.Master, 1, int.Parse(Request.QueryString["S"].ToString()), 1);
            UXUtilities.ShowGroups(this.Master, 1);

            
        }
        public void openCandidateComparison(object sender,EventArgs e)
        {

            // Index 0 is the Please Select item, and with nothing selected the index is not above
            // 0 either, so only a real candidate passes.
            if (rdc_Candidate.SelectedIndex > 0)
            {
                lblErrorMsg.Text = "";
                // The master page must be a ReportsArea, or this cast throws InvalidCastException.
                ReportsArea ReportsAreaPage = (ReportsArea)this.Page.Master;
                ReportsAreaPage.CandidateComparison_Report(rdc_Candidate.SelectedItem.Value.ToString());
            }
            else
                lblErrorMsg.Text = "Please select any candidate";
                
        }
        #region RadCombo
        protected void rdc_Candidate_ItemDataBound(object sender, Telerik.Web.UI.RadComboBoxItemEventArgs e)
        {
            try
            {

                // Repeats what DataTextField and DataValueField already set; any exception is
                // swallowed and the item keeps those values.
                e.Item.Text = ((System.Data.DataRowView)(e.Item.DataItem))["CND_NAME"].ToString();
                e.Item.Value = ((System.Data.DataRowView)(e.Item.DataItem))["CND_ID"].ToString();
            }
            catch (Exception)
            {
            }
        }
        #endregion

        private void PopulateForm()
        {

            TORSADEX.HR.HRIS.RECRUITMENT.CORE.IBLCandidate BLayer = TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC.RecruitmentBLFactory.GetCandidate();
            TORSADEX.HR.HRIS.CORE.IEnvelope envelope = new TORSADEX.HR.HRIS.CORE.Envelope();

            DataSet ds = (DataSet)BLayer.GetCandiateWithNullEmpID().GetMaster();

            rdc_Candidate.DataSource = ds.Tables[0];
            rdc_Candidate.DataTextField = "CND_NAME";
            rdc_Candidate.DataValueField = "CND_ID";
            rdc_Candidate.DataBind();

            // Inserted after DataBind so it sits at index 0 with value -1, the position the
            // SelectedIndex > 0 check in openCandidateComparison rejects.
            rdc_Candidate.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("Please Select", "-1"));

        }

    }
}
