namespace TORSADEX.HR.HRIS.UX.Ess
{
    public partial class TemplateDetail
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divTeam;

        protected global::System.Web.UI.WebControls.Image imgerror;

        protected global::System.Web.UI.WebControls.Image imgsuccess;

        protected global::System.Web.UI.WebControls.Label lblMessage;

        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HBrowserTag;

        protected global::System.Web.UI.HtmlControls.HtmlInputHidden Hhide;

        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HScreenName;

        protected global::System.Web.UI.HtmlControls.HtmlInputHidden Tmp_Id;

        protected global::Telerik.Web.UI.RadComboBox ddltemplates;

        protected global::System.Web.UI.WebControls.Button btnView;
    }
}
