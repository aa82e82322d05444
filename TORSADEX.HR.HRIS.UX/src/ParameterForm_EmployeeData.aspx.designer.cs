namespace TORSADEX.HR.HRIS.UX
{
    public partial class ParameterForm_EmployeeData
    {
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HBrowserTag;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden Hhide;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HScreenName;
        protected global::System.Web.UI.HtmlControls.HtmlImage imgsearch;
        protected global::System.Web.UI.WebControls.LinkButton SearchEmployee;
        protected global::System.Web.UI.WebControls.Label lbl_FormName;
        protected global::System.Web.UI.HtmlControls.HtmlTable tbCri;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::System.Web.UI.WebControls.TextBox txt_EMPCode;
        protected global::System.Web.UI.WebControls.Label lblEmployee;
        protected global::System.Web.UI.WebControls.TextBox txt_firstName;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.TextBox txt_LastName;
        protected global::Telerik.Web.UI.RadComboBox ddl_Gender;
        protected global::Telerik.Web.UI.RadComboBox ddl_MaritalStatus;
        protected global::Telerik.Web.UI.RadComboBox ddl_Religion;
        protected global::Telerik.Web.UI.RadMaskedTextBox txtEmpNic;
        protected global::Telerik.Web.UI.RadComboBox ddl_City;
        protected global::Telerik.Web.UI.RadComboBox ddl_Country;
        protected global::Telerik.Web.UI.RadComboBox ddl_LeaveGroup;
        protected global::Telerik.Web.UI.RadComboBox ddl_AccessGroup;
        protected global::System.Web.UI.WebControls.Label lblStatus;
        protected global::Telerik.Web.UI.RadComboBox ddl_Status;
        protected global::Telerik.Web.UI.RadComboBox ddl_SpeciField;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell lblspecified;
        protected global::System.Web.UI.WebControls.Label lblActualDataDdl;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell ddlspecified;
        protected global::Telerik.Web.UI.RadComboBox ddl_ActualData;
        protected global::System.Web.UI.WebControls.Label dtfrom;
        protected global::Telerik.Web.UI.RadDatePicker rdpFromDateSearch;
        protected global::System.Web.UI.WebControls.Label lblActualDataDd2;
        protected global::Telerik.Web.UI.RadDatePicker rdpToDateSearch;
        protected global::System.Web.UI.WebControls.Label lblErrorMsg;
        protected global::Telerik.Web.UI.RadGrid RadGrid1;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor hide;
        protected global::System.Web.UI.HtmlControls.HtmlImage Img3;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor show;
        protected global::System.Web.UI.HtmlControls.HtmlImage Img4;
    }
}
