namespace TORSADEX.HR.HRIS.UX
{
    public partial class ExternalPhoneDirectory
    {
        protected global::Telerik.Web.UI.RadGrid PDGrid;
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HName;
        protected global::Telerik.Web.UI.RadTabStrip RadTabStrip1;
        protected global::System.Web.UI.WebControls.TextBox ETD_ID;
        protected global::System.Web.UI.WebControls.TextBox ETD_CONTACTNAME;
        protected global::System.Web.UI.WebControls.TextBox ETD_COMPANYNAME;
        protected global::System.Web.UI.WebControls.TextBox ETD_PHONE1;
        protected global::System.Web.UI.WebControls.TextBox ETD_PHONE2;
        protected global::System.Web.UI.WebControls.TextBox ETD_CELLNO;
        protected global::System.Web.UI.WebControls.TextBox ETD_EXT;
        protected global::System.Web.UI.WebControls.TextBox ETD_DSG;
        protected global::System.Web.UI.WebControls.TextBox ETD_CITY;
        protected global::System.Web.UI.WebControls.TextBox ETD_COUNTRY;
        protected global::System.Web.UI.WebControls.RadioButton rdbPublic;
        protected global::System.Web.UI.WebControls.RadioButton rdbPrivate;
        protected global::System.Web.UI.HtmlControls.HtmlImage imgedit;
        protected global::System.Web.UI.WebControls.LinkButton SaveChanges;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl imgdelete1;
        protected global::System.Web.UI.WebControls.LinkButton Delete;
    }
}
