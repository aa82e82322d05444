namespace TORSADEX.HR.HRIS.UX.csp
{
    public partial class MailBox
    {
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HBrowserTag;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden Hhide;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HScreenName;
        protected global::System.Web.UI.HtmlControls.HtmlImage img3;
        protected global::System.Web.UI.WebControls.LinkButton btnSearch;
        protected global::System.Web.UI.WebControls.RadioButton rdo_Inbox;
        protected global::System.Web.UI.WebControls.RadioButton rdo_Outbox;
        protected global::System.Web.UI.HtmlControls.HtmlTable tbCri;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::Telerik.Web.UI.RadComboBox ddl_Category;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::Telerik.Web.UI.RadComboBox ddl_Template;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::Telerik.Web.UI.RadComboBox ddl_Employee;
        protected global::System.Web.UI.WebControls.Label lbl_Jobpostion;
        protected global::Telerik.Web.UI.RadComboBox ddl_Jobpostion;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::Telerik.Web.UI.RadDatePicker dt_From;
        protected global::System.Web.UI.WebControls.Label Label5;
        protected global::Telerik.Web.UI.RadDatePicker dt_To;
        protected global::System.Web.UI.WebControls.Label lbl_SpecifiedField;
        protected global::Telerik.Web.UI.RadComboBox ddl_SpecifiedField;
        protected global::System.Web.UI.WebControls.Label lbl_ActualData;
        protected global::Telerik.Web.UI.RadComboBox ddl_ActualData;
        protected global::System.Web.UI.WebControls.Label lbl_CurrentEmpId;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor hide;
        protected global::System.Web.UI.HtmlControls.HtmlImage Img1;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor show;
        protected global::System.Web.UI.HtmlControls.HtmlImage Img2;
        protected global::Telerik.Web.UI.RadGrid RadGrid1;
    }
}
