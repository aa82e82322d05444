namespace TORSADEX.HR.HRIS.UX
{
    public partial class Groups
    {
        protected global::Telerik.Web.UI.RadCodeBlock RadCodeBlock1;
        protected global::Telerik.Web.UI.RadAjaxLoadingPanel RadAjaxLoadingPanel5;
        protected global::Telerik.Web.UI.RadAjaxPanel RadAjaxPanel5;
        protected global::Telerik.Web.UI.RadGrid RadGrid1;
        protected global::Telerik.Web.UI.RadTabStrip RadTabStrip1;
        protected global::System.Web.UI.WebControls.Label RTYP_ID;
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HCode;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HName;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HId;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HAutoCode;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HEnabledCodeTextBox;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HPrefixLength;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HType;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HCodePrefix;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden Hidden1;
        protected global::System.Web.UI.HtmlControls.HtmlImage imgedit;
        protected global::System.Web.UI.WebControls.LinkButton SaveChanges;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl imgdelete1;
        protected global::System.Web.UI.HtmlControls.HtmlImage imgdelete;
        protected global::System.Web.UI.WebControls.LinkButton Delete;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::Telerik.Web.UI.RadTextBox RTYP_CODE_PREFIX;
        protected global::Telerik.Web.UI.RadTextBox RTYP_CODE;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::Telerik.Web.UI.RadComboBox REIMGROUPTYPE;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::Telerik.Web.UI.RadTextBox RTYP_TITLE;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::Telerik.Web.UI.RadComboBox ddl_Payment;
        protected global::System.Web.UI.WebControls.Label lblEvidence;
        protected global::System.Web.UI.WebControls.Label Label5;
        protected global::System.Web.UI.WebControls.CheckBox chk_Evidence;
        protected global::System.Web.UI.WebControls.Label lblBalance;
        protected global::System.Web.UI.WebControls.CheckBox chk_ReqBalance;
        protected global::System.Web.UI.WebControls.Label lblEntitlmnt;
        protected global::System.Web.UI.WebControls.CheckBox chk_Entitlement;
        protected global::System.Web.UI.WebControls.Label lblCarryFw;
        protected global::System.Web.UI.WebControls.CheckBox chk_CarryFw;
        protected global::System.Web.UI.WebControls.Label lblExcess;
        protected global::System.Web.UI.WebControls.CheckBox chk_Excess;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow tr_ExcessAmount;
        protected global::Telerik.Web.UI.RadNumericTextBox txtAmount;
        protected global::System.Web.UI.WebControls.Label Label11;
        protected global::System.Web.UI.WebControls.RadioButton rdb_Basic;
        protected global::System.Web.UI.WebControls.RadioButton rdb_Gross;
        protected global::System.Web.UI.WebControls.RadioButton rdb_FixedAmount;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow tr_Balance;
        protected global::Telerik.Web.UI.RadNumericTextBox txtBalance;
        protected global::Telerik.Web.UI.RadComboBox ddl_ProrateType;
        protected global::System.Web.UI.WebControls.CheckBox REIM_ALLOWPROBATION;
    }
}
