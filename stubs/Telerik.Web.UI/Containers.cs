// Stand-in for Telerik.Web.UI's AJAX and layout controls: the panels, managers and decorators are plain
// containers that render their children (pages post back in full instead of by AJAX).
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    public partial class RadAjaxPanel : Panel
    {
        public string LoadingPanelID { get; set; }
    }

    public partial class RadAjaxLoadingPanel : Panel { }

    public partial class RadAjaxManager : Control { }

    public partial class RadCodeBlock : Control { }

    public partial class RadScriptManager : Control { }

    public partial class RadStyleSheetManager : Control { }

    public partial class RadFormDecorator : Control
    {
        public string DecoratedControls { get; set; }
    }

    public partial class RadPageView : Panel { }

    /// <summary>Renders its page views, showing the one whose index is selected (the tab strip's script shows another).</summary>
    public partial class RadMultiPage : WebControl
    {
        public RadMultiPage() : base(HtmlTextWriterTag.Div) { }

        public int SelectedIndex
        {
            get { object o = ViewState["SelectedIndex"]; return o == null ? 0 : (int)o; }
            set { ViewState["SelectedIndex"] = value; }
        }

        protected override void OnPreRender(System.EventArgs e)
        {
            base.OnPreRender(e);
            int index = 0;
            foreach (Control child in Controls)
            {
                RadPageView view = child as RadPageView;
                if (view == null) continue;
                if (index++ == SelectedIndex) view.Style.Remove("display");
                else view.Style["display"] = "none";
            }
        }
    }
}
