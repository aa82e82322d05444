namespace TORSADEX.HR.HRIS.UX.WF
{
    public partial class NewWorkFlow
    {
        protected global::System.Web.UI.WebControls.Label lblHeading;
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.HtmlControls.HtmlImage imgedit;
        protected global::System.Web.UI.WebControls.LinkButton SaveChanges;
        protected global::System.Web.UI.WebControls.Label lblWFID;
        protected global::System.Web.UI.WebControls.Label lblTitle;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.TextBox txtWFTitle;
        protected global::System.Web.UI.WebControls.Label lblDesc;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::System.Web.UI.WebControls.TextBox txtWFDesc;
        protected global::System.Web.UI.WebControls.Label lblNoOfStages;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::Telerik.Web.UI.RadComboBox ddlNoOfStages;
        protected global::System.Web.UI.WebControls.Label label13;
        protected global::System.Web.UI.WebControls.Label Label14;
        protected global::Telerik.Web.UI.RadComboBox ddlStatus;
        protected global::System.Web.UI.WebControls.Label Label5;
        protected global::System.Web.UI.WebControls.Label Label6;
        protected global::System.Web.UI.WebControls.TextBox txtAdminEmail;
        protected global::System.Web.UI.WebControls.Label Label7;
        protected global::System.Web.UI.WebControls.Label Label8;
        protected global::System.Web.UI.WebControls.CheckBox chkEmailIntimation;
        protected global::System.Web.UI.WebControls.Label lblWFEntity;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::Telerik.Web.UI.RadComboBox ddlWFEntity;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revtxtAdminEmail;
    }
}
