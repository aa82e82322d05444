namespace TORSADEX.HR.HRIS.UX
{
    public partial class OffDaysDetails
    {
        protected global::System.Web.UI.WebControls.Table myTable;
    }
}
