namespace TORSADEX.HR.HRIS.UX.Pers
{
    public partial class empdetail
    {
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HBrowserTag;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden Hhide;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HScreenName;
        protected global::System.Web.UI.HtmlControls.HtmlImage imgedit;
        protected global::System.Web.UI.WebControls.LinkButton btnConfig;
        protected global::System.Web.UI.HtmlControls.HtmlTable Table1;
        protected global::System.Web.UI.WebControls.Label label1;
        protected global::Telerik.Web.UI.RadComboBox ddl_Gender;
        protected global::System.Web.UI.WebControls.Label label3;
        protected global::Telerik.Web.UI.RadComboBox ddl_MaritalStatus;
        protected global::Telerik.Web.UI.RadComboBox ddl_Religion;
        protected global::Telerik.Web.UI.RadComboBox ddl_City;
        protected global::Telerik.Web.UI.RadComboBox ddl_Country;
        protected global::Telerik.Web.UI.RadComboBox ddl_SearchEmployee;
        protected global::Telerik.Web.UI.RadComboBox ddl_LeaveGroup;
        protected global::Telerik.Web.UI.RadComboBox ddl_AccessGroup;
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
        protected global::System.Web.UI.WebControls.Label lblEmp;
        protected global::System.Web.UI.UpdatePanel UpdatePanel4;
        protected global::System.Web.UI.WebControls.ListBox lsbEmployee;
        protected global::System.Web.UI.WebControls.LinkButton btnView1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel5;
        protected global::System.Web.UI.WebControls.ListBox ListBox1;
        protected global::System.Web.UI.WebControls.Label lblErrorMsg;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden assignedIDHiddenInput;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden UnassignedIDHiddenInput;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden EmployeeId;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden TagId;
    }
}
