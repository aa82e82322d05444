namespace TORSADEX.HR.HRIS.UX.WF
{
    public partial class AlertConfig
    {
        protected global::System.Web.UI.WebControls.Label lblHeading;
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revtxtAdminEmail;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HAlertId;
        protected global::System.Web.UI.HtmlControls.HtmlImage imgedit;
        protected global::System.Web.UI.WebControls.LinkButton btnSave;
        protected global::System.Web.UI.HtmlControls.HtmlImage img3;
        protected global::System.Web.UI.WebControls.LinkButton btnBack;
        protected global::System.Web.UI.WebControls.Label lblTitle;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.TextBox txtTitle;
        protected global::System.Web.UI.WebControls.CheckBox chkActive;
        protected global::System.Web.UI.WebControls.Label lblMsg;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::System.Web.UI.WebControls.TextBox txtMsg;
        protected global::System.Web.UI.WebControls.Label Label9;
        protected global::System.Web.UI.WebControls.Label Label10;
        protected global::Telerik.Web.UI.RadDatePicker rdtStartDate;
        protected global::System.Web.UI.WebControls.Label Label11;
        protected global::System.Web.UI.WebControls.Label Label12;
        protected global::Telerik.Web.UI.RadDatePicker rdtExpiryDate;
        protected global::System.Web.UI.WebControls.Label lblNoOfStages;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::Telerik.Web.UI.RadComboBox ddlAlertOn;
        protected global::System.Web.UI.WebControls.Label lblfield;
        protected global::System.Web.UI.WebControls.Label Label20;
        protected global::System.Web.UI.UpdatePanel updateField;
        protected global::Telerik.Web.UI.RadComboBox ddlField;
        protected global::System.Web.UI.WebControls.Label Label13;
        protected global::System.Web.UI.WebControls.RadioButton rdbHour;
        protected global::System.Web.UI.WebControls.RadioButton rdbDays;
        protected global::System.Web.UI.WebControls.RadioButton rdbMonths;
        protected global::System.Web.UI.WebControls.TextBox txtDays;
        protected global::System.Web.UI.WebControls.Label Label15;
        protected global::System.Web.UI.WebControls.Label Label16;
        protected global::Telerik.Web.UI.RadComboBox ddlDeliveryType;
        protected global::System.Web.UI.WebControls.RadioButton rdbGroupRecipient;
        protected global::System.Web.UI.WebControls.RadioButton rdbEmpRecipient;
        protected global::System.Web.UI.WebControls.Label Label5;
        protected global::System.Web.UI.WebControls.Label Label6;
        protected global::System.Web.UI.WebControls.TextBox txtAdminEmail;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.Label Label8;
        protected global::System.Web.UI.WebControls.ListBox lsbRecipient;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow trImplementRadios;
        protected global::System.Web.UI.WebControls.RadioButton rdbGroupImplement;
        protected global::System.Web.UI.WebControls.RadioButton rdbEmpImplement;
        protected global::System.Web.UI.WebControls.CheckBox chkImplementCanReceive;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow trImplement;
        protected global::System.Web.UI.WebControls.Label Label7;
        protected global::System.Web.UI.WebControls.Label Label14;
        protected global::System.Web.UI.WebControls.ListBox lsbImplement;
    }
}
