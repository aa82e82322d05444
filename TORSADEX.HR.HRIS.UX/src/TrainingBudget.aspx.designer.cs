namespace TORSADEX.HR.HRIS.UX
{
    public partial class TrainingBudget
    {
        protected global::Telerik.Web.UI.RadAjaxManager RadAjaxManager_RadGrid1;
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HBrowserTag;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden Hhide;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HScreenName;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HCLPID;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HCLYID;
        protected global::System.Web.UI.HtmlControls.HtmlImage imgsearch;
        protected global::System.Web.UI.WebControls.LinkButton SearchEmployee;
        protected global::System.Web.UI.HtmlControls.HtmlTable tbCri;
        protected global::System.Web.UI.WebControls.TextBox EMP_CODE;
        protected global::System.Web.UI.WebControls.TextBox EMP_FIRSTNAME;
        protected global::System.Web.UI.WebControls.TextBox EMP_LASTNAME;
        protected global::Telerik.Web.UI.RadComboBox ddlLeaveGroup;
        protected global::Telerik.Web.UI.RadComboBox ddlAccessGroup;
        protected global::Telerik.Web.UI.RadComboBox ddlYear;
        protected global::Telerik.Web.UI.RadComboBox ddlSpeciField;
        protected global::System.Web.UI.WebControls.Label lblActualDataDdl;
        protected global::Telerik.Web.UI.RadComboBox ddlActualData;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor hide;
        protected global::System.Web.UI.HtmlControls.HtmlImage Img1;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor show;
        protected global::System.Web.UI.HtmlControls.HtmlImage Img2;
        protected global::Telerik.Web.UI.RadAjaxLoadingPanel RadAjaxLoadingPanel5;
        protected global::Telerik.Web.UI.RadAjaxPanel RadAjaxPanel5;
        protected global::Telerik.Web.UI.RadGrid RadGrid1;
    }
}
