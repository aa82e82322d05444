namespace TORSADEX.HR.HRIS.UX
{
    public partial class EmployeeAppraisalTracking
    {
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HBrowserTag;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden Hhide;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HScreenName;
        protected global::System.Web.UI.HtmlControls.HtmlImage imgsearch;
        protected global::System.Web.UI.WebControls.LinkButton SearchEmployee;
        protected global::System.Web.UI.HtmlControls.HtmlTable tbCri;
        protected global::System.Web.UI.WebControls.Label lbl_Form;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::Telerik.Web.UI.RadComboBox ddl_Form;
        protected global::System.Web.UI.WebControls.Label lbl_Year;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::Telerik.Web.UI.RadComboBox ddl_Year;
        protected global::System.Web.UI.HtmlControls.HtmlTable tbCri1;
        protected global::System.Web.UI.WebControls.TextBox EMP_CODE;
        protected global::System.Web.UI.WebControls.TextBox EMP_FIRSTNAME;
        protected global::System.Web.UI.WebControls.TextBox EMP_LASTNAME;
        protected global::Telerik.Web.UI.RadComboBox ddl_Gender;
        protected global::Telerik.Web.UI.RadComboBox ddl_MaritalStatus;
        protected global::Telerik.Web.UI.RadComboBox ddl_Religion;
        protected global::Telerik.Web.UI.RadMaskedTextBox txtEmpNic;
        protected global::Telerik.Web.UI.RadComboBox ddl_City;
        protected global::Telerik.Web.UI.RadComboBox ddl_Country;
        protected global::Telerik.Web.UI.RadComboBox ddl_LeaveGroup;
        protected global::Telerik.Web.UI.RadComboBox ddl_AccessGroup;
        protected global::Telerik.Web.UI.RadComboBox ddl_SearchEmployee;
        protected global::Telerik.Web.UI.RadComboBox ddl_SpeciField;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell lblspecified;
        protected global::System.Web.UI.WebControls.Label lblActualDataDdl;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell ddlspecified;
        protected global::Telerik.Web.UI.RadComboBox ddl_ActualData;
        protected global::System.Web.UI.WebControls.Label dtfrom;
        protected global::Telerik.Web.UI.RadDatePicker rdpFromDateSearch;
        protected global::System.Web.UI.WebControls.Label lblActualDataDd2;
        protected global::Telerik.Web.UI.RadDatePicker rdpToDateSearch;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor hide;
        protected global::System.Web.UI.HtmlControls.HtmlImage Img3;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor show;
        protected global::System.Web.UI.HtmlControls.HtmlImage Img4;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divExport;
        protected global::System.Web.UI.WebControls.LinkButton btnWordExport;
        protected global::System.Web.UI.WebControls.LinkButton btnExcelExport;
        protected global::System.Web.UI.WebControls.LinkButton btnCsvExport;
        protected global::System.Web.UI.WebControls.LinkButton btnPdfExport;
        protected global::Telerik.Web.UI.RadGrid RadGrid1;
    }
}
