namespace TORSADEX.HR.HRIS.UX
{
    public partial class AssesmentForm
    {
        protected global::Telerik.Web.UI.RadCodeBlock RadCodeBlock1;
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.HtmlControls.HtmlImage imgadd;
        protected global::System.Web.UI.WebControls.LinkButton SaveChangesEvaluation;
        protected global::System.Web.UI.WebControls.Label lblAsf_Id;
        protected global::System.Web.UI.WebControls.TextBox ASF_TITLE;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::Telerik.Web.UI.RadComboBox ASF_TYPE_ID;
        protected global::Telerik.Web.UI.RadComboBox DPT_ID;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::Telerik.Web.UI.RadComboBox ASF_THRESHOLD_POINT;
        protected global::Telerik.Web.UI.RadComboBox ASF_STATUS;
        protected global::System.Web.UI.WebControls.TextBox ASF_REMARKS;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden rowcount;
        protected global::Telerik.Web.UI.RadAjaxLoadingPanel RadAjaxLoadingPanel1;
        protected global::Telerik.Web.UI.RadAjaxPanel RadAjaxPanel1;
        protected global::Telerik.Web.UI.RadGrid RadGrid1;
        protected global::Telerik.Web.UI.RadTabStrip RadTabStrip1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Question;
        protected global::System.Web.UI.WebControls.Label CKEY;
        protected global::System.Web.UI.WebControls.Label ASF_ID;
        protected global::System.Web.UI.WebControls.Label ASF_SEQ_NO;
        protected global::System.Web.UI.HtmlControls.HtmlImage imgedit;
        protected global::System.Web.UI.WebControls.LinkButton SaveChanges;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl imgdelete1;
        protected global::System.Web.UI.HtmlControls.HtmlImage imgdelete;
        protected global::System.Web.UI.WebControls.LinkButton Delete;
        protected global::System.Web.UI.WebControls.Label lblSection;
        protected global::System.Web.UI.WebControls.DropDownList ASF_SECTION;
        protected global::System.Web.UI.WebControls.Label lblQuestion;
        protected global::Telerik.Web.UI.RadTextBox ASF_QUESTION;
        protected global::System.Web.UI.WebControls.Label lblReqRating;
        protected global::System.Web.UI.WebControls.DropDownList ASF_REQRATING;
    }
}
