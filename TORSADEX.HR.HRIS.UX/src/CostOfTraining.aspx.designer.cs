namespace TORSADEX.HR.HRIS.UX
{
    public partial class CostOfTraining
    {
        protected global::Telerik.Web.UI.RadCodeBlock RadCodeBlock1;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl rightContainer;

        protected global::System.Web.UI.HtmlControls.HtmlInputHidden rowcount;

        protected global::System.Web.UI.WebControls.Label lblHeading;

        protected global::System.Web.UI.WebControls.Image imgerror;

        protected global::System.Web.UI.WebControls.Image imgsuccess;

        protected global::System.Web.UI.WebControls.Label lblMessage;

        protected global::System.Web.UI.WebControls.Label CostoftrainingID;

        protected global::System.Web.UI.WebControls.Label EnrollNo;

        protected global::System.Web.UI.WebControls.Label TCCSeq;

        protected global::System.Web.UI.WebControls.Label EmpId;

        protected global::System.Web.UI.HtmlControls.HtmlImage imgedit;

        protected global::System.Web.UI.WebControls.LinkButton SaveCostOfTraining;

        protected global::System.Web.UI.WebControls.DropDownList ddlCourses;

        protected global::System.Web.UI.WebControls.DropDownList ddlInstitute;

        protected global::System.Web.UI.WebControls.TextBox txtAvailSeats;

        protected global::System.Web.UI.WebControls.TextBox txtRegistered;

        protected global::System.Web.UI.WebControls.Label lblExpected;

        protected global::System.Web.UI.WebControls.TextBox lblExpectedCost;

        protected global::Telerik.Web.UI.RadDateTimePicker rdp_CourseOfferingDate;

        protected global::Telerik.Web.UI.RadDateTimePicker rdp_CourseOfferingDateTo;

        protected global::System.Web.UI.UpdatePanel Uppopup;

        protected global::Telerik.Web.UI.RadGrid RadGrid1;

        protected global::Telerik.Web.UI.RadToolTip rdtpRemove;

        protected global::System.Web.UI.WebControls.Label LblCostDetail;

        protected global::Telerik.Web.UI.RadComboBox rdcId;

        protected global::System.Web.UI.UpdatePanel up1;

        protected global::Telerik.Web.UI.RadGrid gvCostDetail;
    }
}
