namespace TORSADEX.HR.HRIS.UX
{
    public partial class ActionOnRecommendation
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl contentcolumnModal;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl contenttitle;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hRcom_id;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hCurrentStage;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hWFId;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hEmailIntimation;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hMaxStageNo;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hActionBy;
        protected global::System.Web.UI.WebControls.Label Label8;
        protected global::System.Web.UI.WebControls.Label lblRcomID;
        protected global::System.Web.UI.WebControls.Label Label12;
        protected global::System.Web.UI.WebControls.Label lblDesc;
        protected global::System.Web.UI.WebControls.Label Label10;
        protected global::System.Web.UI.WebControls.Label lblDate;
        protected global::System.Web.UI.WebControls.Label Label9;
        protected global::System.Web.UI.WebControls.Label lblPriority;
        protected global::Telerik.Web.UI.RadListBox lstEmployee;
        protected global::Telerik.Web.UI.RadListBox lstCourses;
        protected global::System.Web.UI.HtmlControls.HtmlTable tbAction;
        protected global::System.Web.UI.WebControls.Label Label5;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.DropDownList ddlAction;
        protected global::System.Web.UI.WebControls.Button btnSubmitRequest;
        protected global::System.Web.UI.WebControls.Button btnCancel;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::System.Web.UI.WebControls.Label Label11;
        protected global::System.Web.UI.WebControls.TextBox txtComment;
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.WebControls.Label Label7;
        protected global::Telerik.Web.UI.RadGrid HisGrid;
    }
}
