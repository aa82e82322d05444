namespace TORSADEX.HR.HRIS.UX.rec
{
    public partial class GenerateDocuments
    {
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HBrowserTag;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden Hhide;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HScreenName;
        protected global::System.Web.UI.HtmlControls.HtmlImage imgsearch;
        protected global::System.Web.UI.WebControls.LinkButton btnPreview;
        protected global::System.Web.UI.HtmlControls.HtmlImage imgsearch1;
        protected global::System.Web.UI.WebControls.LinkButton btnSearch;
        protected global::System.Web.UI.HtmlControls.HtmlImage imgback;
        protected global::System.Web.UI.WebControls.LinkButton btnBack;
        protected global::System.Web.UI.HtmlControls.HtmlTable tbCri;
        protected global::System.Web.UI.WebControls.Label Label5;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.Label lbl_Department;
        protected global::Telerik.Web.UI.RadComboBox ddl_Department;
        protected global::System.Web.UI.WebControls.Label lbl_Location;
        protected global::Telerik.Web.UI.RadComboBox ddl_Location;
        protected global::System.Web.UI.WebControls.Label lbl_Section;
        protected global::Telerik.Web.UI.RadComboBox ddl_Section;
        protected global::System.Web.UI.WebControls.Label lbl_Jobpostion;
        protected global::Telerik.Web.UI.RadComboBox ddl_Jobpostion;
        protected global::System.Web.UI.WebControls.Label lbl_Employee;
        protected global::Telerik.Web.UI.RadComboBox ddl_Employee;
        protected global::System.Web.UI.WebControls.Label lbl_Request;
        protected global::Telerik.Web.UI.RadComboBox ddl_HiringRequest;
        protected global::Telerik.Web.UI.RadGrid grdExternalEntity;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor hide;
        protected global::System.Web.UI.HtmlControls.HtmlImage Img1;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor show;
        protected global::System.Web.UI.HtmlControls.HtmlImage Img2;
        protected global::System.Web.UI.WebControls.Label lblHeader;
        protected global::Telerik.Web.UI.RadGrid grdDetails;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl dvDocument;
    }
}
