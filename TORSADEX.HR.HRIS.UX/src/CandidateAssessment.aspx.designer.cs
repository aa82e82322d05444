namespace TORSADEX.HR.HRIS.UX
{
    public partial class CandidateAssessment
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl contentcolumnModal;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl contenttitle;
        protected global::System.Web.UI.UpdatePanel UpdatePanel;
        protected global::System.Web.UI.WebControls.Label lbl_FormName;
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.WebControls.Button btn_Save;
        protected global::System.Web.UI.WebControls.Button btn_Back;
        protected global::System.Web.UI.WebControls.Label lbl_Candidate;
        protected global::System.Web.UI.WebControls.Label lbl_ScheduledOn;
        protected global::System.Web.UI.WebControls.Label lbl_CandidateEmail;
        protected global::System.Web.UI.WebControls.Label lbl_Accessor;
        protected global::System.Web.UI.WebControls.Label lbl_FormType;
        protected global::System.Web.UI.WebControls.Label lbl_Rating;
        protected global::System.Web.UI.WebControls.Label lbl_TotalAveRating;
        protected global::System.Web.UI.WebControls.Label lbl_TotalObtained;
        protected global::System.Web.UI.WebControls.Repeater rpt_CandidateAssessment;
        protected global::System.Web.UI.WebControls.Label lblSchedule;
        protected global::System.Web.UI.WebControls.Label lblSeqNo;
        protected global::System.Web.UI.WebControls.TextBox txtOtherComments;
        protected global::System.Web.UI.WebControls.RadioButtonList rdblistRecommendation;
    }
}
