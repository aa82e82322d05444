namespace TORSADEX.HR.HRIS.UX.Docs.JsonFile2
{
    public partial class Dummy1
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
