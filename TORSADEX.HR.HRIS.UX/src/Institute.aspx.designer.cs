namespace TORSADEX.HR.HRIS.UX
{
	public partial class Institute
	{
		protected global::Telerik.Web.UI.RadCodeBlock RadCodeBlock1;
		protected global::Telerik.Web.UI.RadAjaxLoadingPanel RadAjaxLoadingPanel5;
		protected global::Telerik.Web.UI.RadAjaxPanel RadAjaxPanel5;
		protected global::Telerik.Web.UI.RadGrid RadGrid1;
		protected global::System.Web.UI.WebControls.Image imgerror;
		protected global::System.Web.UI.WebControls.Image imgsuccess;
		protected global::System.Web.UI.WebControls.Label lblMessage;
		protected global::System.Web.UI.HtmlControls.HtmlInputHidden HId;
		protected global::System.Web.UI.HtmlControls.HtmlInputHidden HCode;
		protected global::System.Web.UI.HtmlControls.HtmlInputHidden HName;
		protected global::System.Web.UI.HtmlControls.HtmlInputHidden HAddress1;
		protected global::System.Web.UI.HtmlControls.HtmlInputHidden HAdress2;
		protected global::System.Web.UI.HtmlControls.HtmlInputHidden HPOX;
		protected global::System.Web.UI.HtmlControls.HtmlInputHidden HPCode;
		protected global::System.Web.UI.HtmlControls.HtmlInputHidden HTelephone;
		protected global::System.Web.UI.HtmlControls.HtmlInputHidden HFax;
		protected global::System.Web.UI.HtmlControls.HtmlInputHidden HEmail;
		protected global::System.Web.UI.HtmlControls.HtmlInputHidden HCPersonPri;
		protected global::System.Web.UI.HtmlControls.HtmlInputHidden HCpersonSec;
		protected global::System.Web.UI.HtmlControls.HtmlInputHidden HUrl;
		protected global::System.Web.UI.HtmlControls.HtmlInputHidden HCity;
		protected global::System.Web.UI.HtmlControls.HtmlInputHidden HAutoCode;
		protected global::System.Web.UI.HtmlControls.HtmlInputHidden HEnabledCodeTextBox;
		protected global::System.Web.UI.HtmlControls.HtmlInputHidden HPrefixLength;
		protected global::System.Web.UI.HtmlControls.HtmlInputHidden HCodePrefix;
		protected global::Telerik.Web.UI.RadTabStrip RadTabStrip1;
		protected global::System.Web.UI.WebControls.Label IST_ID;
		protected global::System.Web.UI.HtmlControls.HtmlImage imgedit;
		protected global::System.Web.UI.WebControls.LinkButton SaveChanges;
		protected global::System.Web.UI.HtmlControls.HtmlGenericControl imgdelete1;
		protected global::System.Web.UI.HtmlControls.HtmlImage imgdelete;
		protected global::System.Web.UI.WebControls.LinkButton Delete;
		protected global::Telerik.Web.UI.RadTextBox IST_CODE_PREFIX;
		protected global::Telerik.Web.UI.RadTextBox IST_CODE;
		protected global::Telerik.Web.UI.RadTextBox IST_NAME;
		protected global::Telerik.Web.UI.RadTextBox IST_ADDRESS1;
		protected global::Telerik.Web.UI.RadTextBox IST_ADDRESS2;
		protected global::Telerik.Web.UI.RadTextBox IST_POBOX;
		protected global::Telerik.Web.UI.RadTextBox IST_POSTALCODE;
		protected global::Telerik.Web.UI.RadTextBox IST_TELEPHONE;
		protected global::Telerik.Web.UI.RadTextBox IST_FAX;
		protected global::Telerik.Web.UI.RadTextBox IST_EMAIL;
		protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected global::Telerik.Web.UI.RadTextBox IST_CONTACTPERSON1;
		protected global::Telerik.Web.UI.RadTextBox IST_CONTACTPERSON2;
		protected global::System.Web.UI.WebControls.CheckBox IST_STATUS;
		protected global::Telerik.Web.UI.RadTextBox IST_URL;
		protected global::Telerik.Web.UI.RadComboBox CTY_ID;
	}
}
