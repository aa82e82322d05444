namespace TORSADEX.HR.HRIS.UX {
    
    
    public partial class AlertDetailPopup {
        
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl contentcolumnModal;
        
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl contenttitle;
        
        protected global::System.Web.UI.WebControls.Image imgerror;
        
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        
        protected global::System.Web.UI.WebControls.Label lblMessage;
        
        protected global::System.Web.UI.WebControls.LinkButton btnDismiss;
        
        protected global::System.Web.UI.WebControls.LinkButton btnSnooze;
        
        protected global::System.Web.UI.WebControls.DropDownList ddlSnooze;
        
        protected global::Telerik.Web.UI.RadGrid GridAlertDetail;
    }
}
