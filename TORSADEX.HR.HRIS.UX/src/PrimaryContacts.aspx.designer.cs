namespace TORSADEX.HR.HRIS.UX
{
    public partial class PrimaryContacts
    {
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.WebControls.Label lblEmpCode;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HEvi;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HRefNo;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HEmpId;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor aShowEvidence;
        protected global::System.Web.UI.HtmlControls.HtmlImage imgsave;
        protected global::System.Web.UI.WebControls.LinkButton btnSave;
        protected global::System.Web.UI.WebControls.Label lblAddress;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.TextBox txtAress;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::System.Web.UI.WebControls.TextBox txtemp_PRICON_Name;
        protected global::System.Web.UI.WebControls.Label Label5;
        protected global::System.Web.UI.WebControls.TextBox txtemp_PRICON_Relation;
        protected global::System.Web.UI.WebControls.Label lblCity;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::Telerik.Web.UI.RadComboBox ddlCity1;
        protected global::System.Web.UI.WebControls.Label lblCountry;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::Telerik.Web.UI.RadComboBox ddlCountry1;
        protected global::System.Web.UI.WebControls.Label lblPhone1;
        protected global::System.Web.UI.WebControls.TextBox txtPhone1;
        protected global::System.Web.UI.WebControls.Label lblPhone2;
        protected global::System.Web.UI.WebControls.TextBox txtPhone2;
        protected global::System.Web.UI.WebControls.Label lblCellNo;
        protected global::System.Web.UI.WebControls.TextBox txtCellNo;
        protected global::System.Web.UI.WebControls.Label lblFaxNo;
        protected global::System.Web.UI.WebControls.TextBox txtFaxNo;
        protected global::System.Web.UI.WebControls.Label lblEmail;
        protected global::System.Web.UI.WebControls.TextBox txtEmail;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
    }
}
