// Stand-in for the AJAX Control Toolkit: the modal pop-up shows or hides the panel it names (on the
// server, with the page's next rendering); the list search extender and script manager are plain
// controls that add no behaviour.
using System.Web.UI;

namespace AjaxControlToolkit
{
    public partial class ExtenderControlBase : Control
    {
        public string TargetControlID { get; set; }
    }

    public partial class ModalPopupExtender : ExtenderControlBase
    {
        public string PopupControlID { get; set; }
        public string BackgroundCssClass { get; set; }
        public string CancelControlID { get; set; }

        bool Shown
        {
            get { return ViewState["Shown"] != null && (bool)ViewState["Shown"]; }
            set { ViewState["Shown"] = value; }
        }

        public void Show() { Shown = true; }
        public void Hide() { Shown = false; }

        protected override void OnPreRender(System.EventArgs e)
        {
            base.OnPreRender(e);
            Control popup = string.IsNullOrEmpty(PopupControlID) || NamingContainer == null ? null : NamingContainer.FindControl(PopupControlID);
            if (popup != null) popup.Visible = Shown;
        }
    }

    public partial class ListSearchExtender : ExtenderControlBase { }

    public partial class ToolkitScriptManager : Control { }
}
