namespace TORSADEX.HR.HRIS.UX.pem
{
    public partial class DefineTargetUserControl
    {
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::Telerik.Web.UI.RadComboBox ddlb_Employee;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::Telerik.Web.UI.RadComboBox ddlb_Year;
        protected global::System.Web.UI.WebControls.Label lbl_Title;
        protected global::Telerik.Web.UI.RadGrid GridView1;
    }
}
