namespace TORSADEX.HR.HRIS.UX {
    
    
    public partial class EmployeeGrade {
        
        /// <summary>
        /// RadCodeBlock1 control.
        /// </summary>
        protected global::Telerik.Web.UI.RadCodeBlock RadCodeBlock1;
        
        /// <summary>
        /// QsfFromDecorator control.
        /// </summary>
        protected global::Telerik.Web.UI.RadFormDecorator QsfFromDecorator;
        
        /// <summary>
        /// RadAjaxLoadingPanel1 control.
        /// </summary>
        protected global::Telerik.Web.UI.RadAjaxLoadingPanel RadAjaxLoadingPanel1;
        
        /// <summary>
        /// RadAjaxPanel1 control.
        /// </summary>
        protected global::Telerik.Web.UI.RadAjaxPanel RadAjaxPanel1;
        
        /// <summary>
        /// RadGrid1 control.
        /// </summary>
        protected global::Telerik.Web.UI.RadGrid RadGrid1;
        
        /// <summary>
        /// imgerror control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Image imgerror;
        
        /// <summary>
        /// imgsuccess control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        
        /// <summary>
        /// lblMessage control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblMessage;
        
        /// <summary>
        /// HCode control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HCode;
        
        /// <summary>
        /// HName control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HName;
        
        /// <summary>
        /// HId control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HId;
        
        /// <summary>
        /// HAutoCode control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HAutoCode;
        
        /// <summary>
        /// HEnabledCodeTextBox control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HEnabledCodeTextBox;
        
        /// <summary>
        /// HPrefixLength control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HPrefixLength;
        
        /// <summary>
        /// HCodePrefix control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HCodePrefix;
        
        /// <summary>
        /// RadTabStrip1 control.
        /// </summary>
        protected global::Telerik.Web.UI.RadTabStrip RadTabStrip1;
        
        /// <summary>
        /// EMPG_ID control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label EMPG_ID;
        
        /// <summary>
        /// imgedit control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlImage imgedit;
        
        /// <summary>
        /// SaveChanges control.
        /// </summary>
        protected global::System.Web.UI.WebControls.LinkButton SaveChanges;
        
        /// <summary>
        /// imgdelete1 control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl imgdelete1;
        
        /// <summary>
        /// imgdelete control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlImage imgdelete;
        
        /// <summary>
        /// Delete control.
        /// </summary>
        protected global::System.Web.UI.WebControls.LinkButton Delete;
        
        /// <summary>
        /// EMPG_CODE_PREFIX control.
        /// </summary>
        protected global::Telerik.Web.UI.RadTextBox EMPG_CODE_PREFIX;
        
        /// <summary>
        /// EMPG_CODE control.
        /// </summary>
        protected global::Telerik.Web.UI.RadTextBox EMPG_CODE;
        
        /// <summary>
        /// EMPG_TITLE control.
        /// </summary>
        protected global::Telerik.Web.UI.RadTextBox EMPG_TITLE;
    }
}
