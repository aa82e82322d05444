namespace TORSADEX.HR.HRIS.UX
{
    public partial class TrainingCompletion
    {
        protected global::Telerik.Web.UI.RadCodeBlock RadCodeBlock1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl rightContainer;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden rowcount;
        protected global::System.Web.UI.WebControls.Label lblHeading;
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HCLPID;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HCLYID;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HtotalUtilized;
        protected global::System.Web.UI.HtmlControls.HtmlImage imgedit;
        protected global::System.Web.UI.WebControls.LinkButton btnUpdateEnrollment;
        protected global::Telerik.Web.UI.RadComboBox ddlCourse;
        protected global::Telerik.Web.UI.RadComboBox ddlCourseCalender;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.TextBox txtMinSeat;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.TextBox txtMaxSeat;
        protected global::System.Web.UI.WebControls.Label Label11;
        protected global::System.Web.UI.WebControls.TextBox txtRegistered;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::System.Web.UI.WebControls.TextBox txtFromDate;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::System.Web.UI.WebControls.TextBox txtToDate;
        protected global::System.Web.UI.WebControls.Label Label5;
        protected global::System.Web.UI.WebControls.TextBox txtInstitute;
        protected global::System.Web.UI.WebControls.Label Label6;
        protected global::System.Web.UI.WebControls.TextBox txtVenue;
        protected global::System.Web.UI.UpdatePanel Uppopup;
        protected global::Telerik.Web.UI.RadGrid RadGrid1;
        protected global::System.Web.UI.WebControls.Panel PrePopup;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.Label LblCostDetail;
        protected global::System.Web.UI.WebControls.Label lblEmpName;
        protected global::System.Web.UI.WebControls.ImageButton btnOk;
        protected global::System.Web.UI.UpdatePanel up1;
        protected global::System.Web.UI.WebControls.Image imgerrorCost;
        protected global::System.Web.UI.WebControls.Image imgsuccessCost;
        protected global::System.Web.UI.WebControls.Label lblMessageCost;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hEnrId;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hTccId;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hEmpId;
        protected global::System.Web.UI.WebControls.LinkButton btnAddCost;
        protected global::Telerik.Web.UI.RadGrid gvCostDetail;
        protected global::System.Web.UI.WebControls.Button btnModelPopup;
        protected global::AjaxControlToolkit.ModalPopupExtender ModalPopupEnrollment;
    }
}
