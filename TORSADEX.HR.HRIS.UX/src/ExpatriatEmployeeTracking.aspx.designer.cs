namespace TORSADEX.HR.HRIS.UX
{
    public partial class ExpatriatEmployeeTracking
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
        protected global::System.Web.UI.WebControls.TextBox EMP_CODE;
        protected global::System.Web.UI.WebControls.TextBox EMP_FIRSTNAME;
        protected global::System.Web.UI.WebControls.TextBox EMP_LASTNAME;
        protected global::Telerik.Web.UI.RadComboBox ddl_Gender;
        protected global::Telerik.Web.UI.RadComboBox ddl_MaritalStatus;
        protected global::Telerik.Web.UI.RadComboBox ddl_Religion;
        protected global::Telerik.Web.UI.RadComboBox ddl_City;
        protected global::Telerik.Web.UI.RadComboBox ddl_Country;
        protected global::Telerik.Web.UI.RadComboBox ddl_LeaveGroup;
        protected global::Telerik.Web.UI.RadComboBox ddl_AccessGroup;
        protected global::Telerik.Web.UI.RadComboBox ddl_SearchEmployee;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.CheckBox chkExpatriatEmp;
        protected global::Telerik.Web.UI.RadComboBox ddl_SpeciField;
        protected global::System.Web.UI.WebControls.Label lblActualDataDdl;
        protected global::Telerik.Web.UI.RadComboBox ddl_ActualData;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow trExpt1;
        protected global::System.Web.UI.WebControls.TextBox txtCamp;
        protected global::System.Web.UI.WebControls.TextBox txtType;
        protected global::System.Web.UI.WebControls.CheckBox chkAirTicket;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow trExpt2;
        protected global::System.Web.UI.WebControls.CheckBox chkLaborCard;
        protected global::System.Web.UI.WebControls.CheckBox chkVisa;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor hide;
        protected global::System.Web.UI.HtmlControls.HtmlImage Img3;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor show;
        protected global::System.Web.UI.HtmlControls.HtmlImage Img4;
        protected global::Telerik.Web.UI.RadAjaxLoadingPanel RadAjaxLoadingPanel5;
        protected global::Telerik.Web.UI.RadAjaxPanel RadAjaxPanel5;
        protected global::Telerik.Web.UI.RadGrid RadGrid1;
    }
}
