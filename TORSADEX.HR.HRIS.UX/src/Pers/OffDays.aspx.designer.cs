namespace TORSADEX.HR.HRIS.UX.Pers
{
    public partial class OffDays
    {
        protected global::System.Web.UI.WebControls.Label lblHeading;
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hRole;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hEnity;
        protected global::System.Web.UI.HtmlControls.HtmlImage img1;
        protected global::System.Web.UI.WebControls.LinkButton View_button;
        protected global::System.Web.UI.HtmlControls.HtmlImage imgedit;
        protected global::System.Web.UI.WebControls.LinkButton SaveChanges;
        protected global::System.Web.UI.WebControls.Label Period;
        protected global::System.Web.UI.WebControls.Label Label25;
        protected global::Telerik.Web.UI.RadComboBox rdc_Calender_Period;
        protected global::System.Web.UI.WebControls.Label lblLeaveGroup;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::System.Web.UI.WebControls.DropDownList ddlLeaveGroup;
        protected global::System.Web.UI.WebControls.Label Label5;
        protected global::System.Web.UI.WebControls.Label Label6;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.ListBox lsbOffdays;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hFocus;
    }
}
