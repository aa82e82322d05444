namespace TORSADEX.HR.HRIS.UX.csp
{
    public partial class PrintDocument
    {
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.WebControls.Label lblHeader;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HScreenName;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden Hhide;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl tbCri;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl hide;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl show;
        protected global::Telerik.Web.UI.RadComboBox ddl_Departments;
        protected global::Telerik.Web.UI.RadComboBox ddl_Location;
        protected global::Telerik.Web.UI.RadComboBox ddl_Section;
        protected global::Telerik.Web.UI.RadComboBox ddl_Employee;
        protected global::Telerik.Web.UI.RadGrid grdDetail;
    }
}
