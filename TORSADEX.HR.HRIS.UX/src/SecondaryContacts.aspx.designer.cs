namespace TORSADEX.HR.HRIS.UX
{
    public partial class SecondaryContacts
    {
        protected global::Telerik.Web.UI.RadCodeBlock RadCodeBlock1;
        protected global::Telerik.Web.UI.RadGrid SecGrid;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HCode;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HName;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HId;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HStatus;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HRefNo;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HEmpId;
        protected global::Telerik.Web.UI.RadTabStrip RadTabStrip1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divTab;
        protected global::System.Web.UI.WebControls.Label EMP_ID;
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HEvi;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor aShowEvidence;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl lisave;
        protected global::System.Web.UI.HtmlControls.HtmlImage imgedit;
        protected global::System.Web.UI.WebControls.LinkButton SaveChanges;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl imgdelete1;
        protected global::System.Web.UI.HtmlControls.HtmlImage imgdelete;
        protected global::System.Web.UI.WebControls.LinkButton Delete;
        protected global::System.Web.UI.WebControls.Label ECP_SEQUENCENO;
        protected global::System.Web.UI.WebControls.Label lblContName;
        protected global::Telerik.Web.UI.RadTextBox ECP_NAME;
        protected global::System.Web.UI.WebControls.Label lblAddress;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::Telerik.Web.UI.RadTextBox ECP_ADDRESS;
        protected global::System.Web.UI.WebControls.Label lblCity;
        protected global::Telerik.Web.UI.RadComboBox CTY_ID;
        protected global::System.Web.UI.WebControls.Label lblCountry;
        protected global::Telerik.Web.UI.RadComboBox CON_ID;
        protected global::System.Web.UI.WebControls.Label lblcellNo;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::Telerik.Web.UI.RadTextBox ECP_CELLNO;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator3;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::Telerik.Web.UI.RadTextBox ECP_PHONE;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::Telerik.Web.UI.RadTextBox ECP_FAXNO;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        protected global::System.Web.UI.WebControls.Label Label5;
        protected global::Telerik.Web.UI.RadTextBox ECP_EMAIL;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator ValidatorEmail;
        protected global::System.Web.UI.WebControls.Label Label6;
        protected global::Telerik.Web.UI.RadTextBox ECP_REMARKS;
    }
}
