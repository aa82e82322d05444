namespace TORSADEX.HR.HRIS.UX
{
	public partial class HRFeedBack
	{
		protected global::System.Web.UI.HtmlControls.HtmlGenericControl rightContainer;
		protected global::System.Web.UI.HtmlControls.HtmlInputHidden rowcount;
		protected global::System.Web.UI.WebControls.Label lblHeading;
		protected global::System.Web.UI.WebControls.Image imgerror;
		protected global::System.Web.UI.WebControls.Image imgsuccess;
		protected global::System.Web.UI.WebControls.Label lblMessage;
		protected global::System.Web.UI.WebControls.Label EmpId;
		protected global::System.Web.UI.HtmlControls.HtmlInputHidden HTFBID;
		protected global::System.Web.UI.HtmlControls.HtmlInputHidden hIst_Id;
		protected global::System.Web.UI.HtmlControls.HtmlImage imgedit;
		protected global::System.Web.UI.WebControls.LinkButton SaveTrainingFeedBack;
		protected global::System.Web.UI.WebControls.Label Label2;
		protected global::Telerik.Web.UI.RadComboBox ddlCourse;
		protected global::System.Web.UI.WebControls.Label Label3;
		protected global::Telerik.Web.UI.RadComboBox ddlCourseCalender;
		protected global::System.Web.UI.WebControls.Label lblEmp;
		protected global::Telerik.Web.UI.RadComboBox ddlEmployee;
		protected global::System.Web.UI.WebControls.Label lblAssess;
		protected global::System.Web.UI.WebControls.TextBox lblAssessForm;
		protected global::System.Web.UI.UpdatePanel UpdatePanel1;
		protected global::System.Web.UI.WebControls.Label lbl_Rating;
		protected global::System.Web.UI.WebControls.Label lbl_TotalAveRating;
		protected global::System.Web.UI.WebControls.Label lbl_TotalObtained;
		protected global::System.Web.UI.WebControls.Repeater rptTFBDetail;
		protected global::System.Web.UI.WebControls.Label lblcomment;
		protected global::System.Web.UI.WebControls.TextBox txtOtherComments;
	}
}
