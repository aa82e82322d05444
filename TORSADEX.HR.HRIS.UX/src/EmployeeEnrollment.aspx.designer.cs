namespace TORSADEX.HR.HRIS.UX
{
    public partial class EmployeeEnrollment
    {
        protected global::Telerik.Web.UI.RadCodeBlock RadCodeBlock1;

        protected global::System.Web.UI.UpdatePanel UpdatePanel3;

        protected global::System.Web.UI.WebControls.Label pagetitle;

        protected global::System.Web.UI.UpdatePanel UpdatePanel1;

        protected global::System.Web.UI.WebControls.LinkButton btnSelectEmployee;

        protected global::Telerik.Web.UI.RadComboBox ddlCourses;

        protected global::System.Web.UI.WebControls.Label Label1;

        protected global::Telerik.Web.UI.RadComboBox ddlInstitute;

        protected global::System.Web.UI.WebControls.TextBox txtAvailSeats;

        protected global::System.Web.UI.WebControls.TextBox txtRegistered;

        protected global::Telerik.Web.UI.RadDateTimePicker rdp_CourseOfferingDate;

        protected global::Telerik.Web.UI.RadDateTimePicker rdp_CourseOfferingDateTo;

        protected global::System.Web.UI.UpdatePanel panelEnroll;

        protected global::Telerik.Web.UI.RadGrid RadGrid1;

        protected global::Telerik.Web.UI.RadToolTip rdtpRemove;

        protected global::System.Web.UI.UpdatePanel EnrollPanel;

        protected global::System.Web.UI.WebControls.Image imgerror;

        protected global::System.Web.UI.WebControls.Image imgsuccess;

        protected global::System.Web.UI.WebControls.Label lblMessage;

        protected global::System.Web.UI.HtmlControls.HtmlImage imgedit;

        protected global::System.Web.UI.WebControls.LinkButton SaveChanges;

        protected global::System.Web.UI.HtmlControls.HtmlImage imgdelete;

        protected global::System.Web.UI.WebControls.LinkButton SearchPending;

        protected global::System.Web.UI.WebControls.Label lblRecomEmp;

        protected global::System.Web.UI.WebControls.DropDownList ddlRecomCourse;

        protected global::System.Web.UI.WebControls.DropDownList ddlRecomFunctional;

        protected global::Telerik.Web.UI.RadGrid EnrollGrid;
    }
}
