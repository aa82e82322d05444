namespace TORSADEX.HR.HRIS.UX.Pers
{
    public partial class PasswordManagement
    {
        protected global::Telerik.Web.UI.RadAjaxManager RadAjaxManager1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel;
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HBrowserTag;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden Hhide;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HScreenName;
        protected global::System.Web.UI.HtmlControls.HtmlImage imgedit;
        protected global::System.Web.UI.WebControls.LinkButton SaveChanges;
        protected global::System.Web.UI.WebControls.CheckBox Pswd_Management;
        protected global::System.Web.UI.WebControls.CheckBox Pswd_Alpha;
        protected global::System.Web.UI.WebControls.CheckBox Pswd_Userid;
        protected global::System.Web.UI.WebControls.CheckBox Pswd_frst;
        protected global::System.Web.UI.WebControls.Label Label47;
        protected global::System.Web.UI.WebControls.TextBox Pswd_History;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.TextBox Pswd_Exp_Days;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::System.Web.UI.WebControls.Label Label8;
        protected global::System.Web.UI.WebControls.TextBox Pswd_Exp_War;
        protected global::System.Web.UI.WebControls.Label Label9;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::System.Web.UI.WebControls.TextBox Pswd_History_lmt;
        protected global::System.Web.UI.WebControls.Label Label50;
        protected global::System.Web.UI.WebControls.Label Label10;
        protected global::System.Web.UI.WebControls.TextBox Pswd_Lenght_Min;
        protected global::System.Web.UI.WebControls.Label Label11;
        protected global::System.Web.UI.WebControls.Label Label14;
        protected global::System.Web.UI.WebControls.Label Label12;
        protected global::System.Web.UI.WebControls.TextBox Pswd_Lenght_Max;
        protected global::System.Web.UI.WebControls.Label Label13;
        protected global::System.Web.UI.WebControls.Label Label15;
        protected global::System.Web.UI.WebControls.Label Label5;
        protected global::System.Web.UI.WebControls.TextBox Grace_Login;
        protected global::System.Web.UI.WebControls.Label Label6;
        protected global::System.Web.UI.WebControls.Label Label7;
        protected global::System.Web.UI.WebControls.CheckBox Grace_Login_Lock;
    }
}
