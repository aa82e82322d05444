namespace TORSADEX.HR.HRIS.UX
{
    public partial class CourseCalendarListing
    {
        protected global::System.Web.UI.UpdatePanel UpdatePanel3;
        protected global::System.Web.UI.WebControls.Label pagetitle;
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl liAddNew;
        protected global::System.Web.UI.HtmlControls.HtmlImage imgedit;
        protected global::System.Web.UI.WebControls.LinkButton AddNew;
        protected global::System.Web.UI.WebControls.Label lblCourse;
        protected global::Telerik.Web.UI.RadComboBox ddlCourse;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden rowcount;
        protected global::Telerik.Web.UI.RadAjaxLoadingPanel RadAjaxLoadingPanel5;
        protected global::Telerik.Web.UI.RadAjaxPanel RadAjaxPanel5;
        protected global::Telerik.Web.UI.RadGrid RadGrid1;
    }
}
