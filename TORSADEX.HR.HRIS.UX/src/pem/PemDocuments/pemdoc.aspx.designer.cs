namespace TORSADEX.HR.HRIS.UX.pem.PemDocuments
{
    public partial class PemDoc
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
