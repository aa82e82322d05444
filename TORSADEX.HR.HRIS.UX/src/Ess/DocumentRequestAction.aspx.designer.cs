namespace TORSADEX.HR.HRIS.UX.Ess
{
    public partial class DocumentRequestAction
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl contentcolumnModal;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl contenttitle;
        protected global::System.Web.UI.WebControls.Label lblHeading;
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.WebControls.Label lblUpload;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden EmpId;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Docgrid1;
        protected global::System.Web.UI.WebControls.Repeater rptDocument;
        protected global::System.Web.UI.WebControls.Label lblTmpName;
        protected global::System.Web.UI.WebControls.Label lblTmpTableName;
        protected global::System.Web.UI.WebControls.Label lblHisTableName;
        protected global::System.Web.UI.WebControls.Label lblTmp_Id;
        protected global::System.Web.UI.WebControls.Label lblSeqNo;
        protected global::System.Web.UI.WebControls.Label lblWF_Id;
        protected global::System.Web.UI.WebControls.Label lblCurrStage_No;
        protected global::System.Web.UI.WebControls.Label lblWSGId;
        protected global::System.Web.UI.WebControls.Label lblNextStage;
        protected global::System.Web.UI.WebControls.Label lblLastActionByUserId;
        protected global::System.Web.UI.WebControls.Label lblCreatorEmpId;
        protected global::System.Web.UI.WebControls.Label lblCreatorEmpCode;
        protected global::System.Web.UI.WebControls.Label lblAttributeValue;
        protected global::System.Web.UI.WebControls.Label lblEntityTableId;
        protected global::System.Web.UI.WebControls.Label lblRequestDate;
        protected global::System.Web.UI.WebControls.Label lblRequestAction;
        protected global::System.Web.UI.WebControls.Label lblEmpId;
        protected global::System.Web.UI.WebControls.Label LblStatus;
        protected global::System.Web.UI.WebControls.Label lblcomment;
        protected global::System.Web.UI.HtmlControls.HtmlTable tbAction;
        protected global::System.Web.UI.WebControls.Label Label5;
        protected global::System.Web.UI.WebControls.Label lblStatusCheck;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.UpdatePanel UpdatePanel;
        protected global::System.Web.UI.WebControls.DropDownList ddlAction;
        protected global::System.Web.UI.WebControls.Button btnSubmitRequest;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::System.Web.UI.WebControls.TextBox txtComment;
    }
}
