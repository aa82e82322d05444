namespace TORSADEX.HR.HRIS.UX.pem
{
    public partial class AssessmentPaperParam
    {
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.WebControls.Label txtAssessmentPaperTitle;
        protected global::Telerik.Web.UI.RadGrid RadGrid1;
    }
}
