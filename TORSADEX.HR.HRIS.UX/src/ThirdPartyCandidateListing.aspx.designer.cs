namespace TORSADEX.HR.HRIS.UX
{
    public partial class ThirdPartyCandidateListing
    {
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HBrowserTag;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden Hhide;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HScreenName;
        protected global::System.Web.UI.HtmlControls.HtmlImage imgsearch;
        protected global::System.Web.UI.WebControls.LinkButton btnSearchTPCandidate;
        protected global::System.Web.UI.HtmlControls.HtmlImage img4;
        protected global::System.Web.UI.WebControls.LinkButton btnSave;
        protected global::System.Web.UI.HtmlControls.HtmlImage img3;
        protected global::System.Web.UI.WebControls.LinkButton NewCandidateMail;
        protected global::System.Web.UI.HtmlControls.HtmlTable tbCri;
        protected global::System.Web.UI.WebControls.TextBox txtCandidateName;
        protected global::System.Web.UI.WebControls.TextBox txtEmail;
        protected global::Telerik.Web.UI.RadComboBox ddlStatus;
        protected global::System.Web.UI.WebControls.TextBox txtReference;
        protected global::Telerik.Web.UI.RadComboBox ddlJobPosition;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor hide;
        protected global::System.Web.UI.HtmlControls.HtmlImage Img1;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor show;
        protected global::System.Web.UI.HtmlControls.HtmlImage Img2;
        protected global::Telerik.Web.UI.RadAjaxLoadingPanel RadAjaxLoadingPanel5;
        protected global::Telerik.Web.UI.RadAjaxPanel RadAjaxPanel5;
        protected global::Telerik.Web.UI.RadGrid RadGrid1;
    }
}
