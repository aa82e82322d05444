namespace TORSADEX.HR.HRIS.UX.Ess
{
    public partial class ViewEmpClearance
    {
        protected global::Telerik.Web.UI.RadGrid gvWF;
    }
}
