namespace TORSADEX.HR.HRIS.UX.Ess
{
    public partial class ViewProrec
    {
        protected global::Telerik.Web.UI.RadGrid gvWF;
    }
}
