namespace TORSADEX.HR.HRIS.UX.Ess
{
    public partial class ViewEmpStatusChange
    {
        protected global::Telerik.Web.UI.RadGrid gvWF1;
    }
}
