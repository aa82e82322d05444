namespace TORSADEX.HR.HRIS.UX.Docs.EmpEvidences
{
    public partial class Documents
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
