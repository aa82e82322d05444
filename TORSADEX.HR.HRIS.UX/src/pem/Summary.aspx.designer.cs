namespace TORSADEX.HR.HRIS.UX.pem
{
    public partial class Summary
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.WebControls.Label lblTrainingCourses;
        protected global::Telerik.Web.UI.RadComboBox ddlTrainingNeeds;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::Telerik.Web.UI.RadComboBox ddlTrainingLastYear;
        protected global::System.Web.UI.WebControls.Label lbl_TrainingNeeds;
        protected global::System.Web.UI.WebControls.Label lbl_LastYearTrainings;
        protected global::System.Web.UI.WebControls.TextBox txtSummaryPosative;
        protected global::System.Web.UI.WebControls.TextBox txtSummaryNegative;
        protected global::System.Web.UI.WebControls.Label lbl_TrainingNeeds2;
        protected global::System.Web.UI.WebControls.Label lbl_LastYearTrainings2;
        protected global::System.Web.UI.WebControls.TextBox txtSummaryPosative2;
        protected global::System.Web.UI.WebControls.TextBox txtSummaryNegative2;
        protected global::System.Web.UI.WebControls.LinkButton btnSaveSummary;
        protected global::System.Web.UI.WebControls.Label lbl_TrngNeeds;
        protected global::Telerik.Web.UI.RadGrid grdSummary;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::Telerik.Web.UI.RadGrid grdPrevYearTrainings;
        protected global::System.Web.UI.WebControls.Label lbl_TrngNeeds2;
        protected global::Telerik.Web.UI.RadGrid grdSummary2;
        protected global::System.Web.UI.WebControls.Label Label12;
        protected global::Telerik.Web.UI.RadGrid grdPrevYearTrainings2;
    }
}
