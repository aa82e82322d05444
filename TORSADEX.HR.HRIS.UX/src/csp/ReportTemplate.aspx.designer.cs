namespace TORSADEX.HR.HRIS.UX.csp
{
    public partial class ReportTemplate
    {
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::Telerik.Web.UI.RadComboBox ddlReportGroup;
        protected global::Telerik.Web.UI.RadGrid grdTemplate;
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::Telerik.Web.UI.RadTabStrip tabTemplate;
        protected global::System.Web.UI.WebControls.Label lblTemplateID;
        protected global::System.Web.UI.HtmlControls.HtmlImage imgedit;
        protected global::System.Web.UI.WebControls.LinkButton btnSaveTemplate;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl imgdelete1;
        protected global::System.Web.UI.HtmlControls.HtmlImage imgdelete;
        protected global::System.Web.UI.WebControls.LinkButton btnDeleteTemplate;
        protected global::System.Web.UI.WebControls.Label lbl_Code;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::Telerik.Web.UI.RadTextBox txtCode;
        protected global::System.Web.UI.WebControls.Label lbl_Module;
        protected global::System.Web.UI.WebControls.Label Label8;
        protected global::Telerik.Web.UI.RadComboBox ddlModule;
        protected global::System.Web.UI.WebControls.Label lbl_FileName;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.UpdatePanel UpdatePanel2;
        protected global::System.Web.UI.WebControls.FileUpload txtFileUpload;
        protected global::System.Web.UI.WebControls.Label lblfilename;
        protected global::System.Web.UI.WebControls.Button btnUpload;
        protected global::System.Web.UI.WebControls.Label lbl_Active;
        protected global::System.Web.UI.WebControls.CheckBox chkActive;
        protected global::System.Web.UI.WebControls.Label lbl_Title;
        protected global::System.Web.UI.WebControls.Label Label5;
        protected global::Telerik.Web.UI.RadTextBox txtTitle;
        protected global::System.Web.UI.WebControls.Label lbl_Notes;
        protected global::System.Web.UI.WebControls.TextBox txtRemarks;
        protected global::System.Web.UI.WebControls.Label lbl_DGO;
        protected global::System.Web.UI.WebControls.Label lbl_TEAC;
        protected global::System.Web.UI.WebControls.Label Label20;
        protected global::System.Web.UI.WebControls.Label Label9;
        protected global::Telerik.Web.UI.RadTextBox txtPrefix;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.Label Label10;
        protected global::Telerik.Web.UI.RadTextBox txtDocNoLength;
        protected global::System.Web.UI.WebControls.Label Label19;
        protected global::System.Web.UI.WebControls.Label Label11;
        protected global::System.Web.UI.WebControls.CheckBox chkAllowPadding;
        protected global::System.Web.UI.WebControls.RadioButton rbtnIndividual;
        protected global::System.Web.UI.WebControls.RadioButton rbtnBatch;
        protected global::System.Web.UI.WebControls.RadioButton rbtnGeneralCorrespondence;
        protected global::System.Web.UI.WebControls.Label Label6;
        protected global::System.Web.UI.WebControls.RadioButton rbtnApplicationLetter;
        protected global::System.Web.UI.WebControls.Label Label7;
        protected global::System.Web.UI.WebControls.RadioButton rbtnExplanationLetter;
        protected global::System.Web.UI.WebControls.Label Label12;
        protected global::System.Web.UI.WebControls.RadioButton rbtnWarningLetter;
        protected global::System.Web.UI.WebControls.Label Label13;
        protected global::System.Web.UI.WebControls.CheckBox chkManualEntry;
    }
}
