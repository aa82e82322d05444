namespace TORSADEX.HR.HRIS.UX.csp
{
    public partial class DocumentPreView
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl dvDocument;
        protected global::System.Web.UI.WebControls.Button btn_Print;
    }
}
