namespace TORSADEX.HR.HRIS.UX.pem
{
    public partial class ProposeCompensation
    {
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HBrowserTag;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden Hhide;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HScreenName;
        protected global::System.Web.UI.HtmlControls.HtmlImage imgsearch;
        protected global::System.Web.UI.WebControls.LinkButton btnSearch;
        protected global::System.Web.UI.WebControls.Button BTN_MyAction;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::Telerik.Web.UI.RadComboBox ddlb_Year;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::System.Web.UI.WebControls.Label Label7;
        protected global::Telerik.Web.UI.RadComboBox ddlb_AssessmentForm;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::Telerik.Web.UI.RadComboBox ddlb_Department;
        protected global::System.Web.UI.WebControls.Label Label5;
        protected global::Telerik.Web.UI.RadComboBox ddlb_Location;
        protected global::System.Web.UI.WebControls.Label Label6;
        protected global::Telerik.Web.UI.RadComboBox ddlb_Section;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor hide;
        protected global::System.Web.UI.HtmlControls.HtmlImage Img1;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor show;
        protected global::System.Web.UI.HtmlControls.HtmlImage Img2;
        protected global::Telerik.Web.UI.RadAjaxLoadingPanel RadAjaxLoadingPanel1;
        protected global::Telerik.Web.UI.RadAjaxPanel RadAjaxPanel1;
        protected global::Telerik.Web.UI.RadGrid grd_Employees;
        protected global::System.Web.UI.WebControls.Label lbl_SubmitTo;
        protected global::Telerik.Web.UI.RadComboBox RDC_SUBMITEDTO;
        protected global::System.Web.UI.WebControls.Button BTN_SUBMIT;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl tb1;
        protected global::System.Web.UI.WebControls.Label lbl_Comments;
        protected global::System.Web.UI.WebControls.TextBox TXT_REQCOMMENTS;
        protected global::System.Web.UI.WebControls.Button BTN_APPROVE;
        protected global::System.Web.UI.WebControls.Button BTN_REJECT;
        protected global::System.Web.UI.WebControls.Button BTN_HOLD;
        protected global::System.Web.UI.WebControls.Button BTN_RETURN;
    }
}
