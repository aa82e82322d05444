// Stand-in for Telerik.Web.UI's AJAX and layout controls: the panels, managers and decorators are plain
// containers that render their children (pages post back in full instead of by AJAX).
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    public class RadAjaxPanel : Panel
    {
        public string LoadingPanelID { get; set; }
    }

    public class RadAjaxLoadingPanel : Panel { }

    public class RadAjaxManager : Control { }

    public class RadCodeBlock : Control { }

    public class RadScriptManager : Control { }

    public class RadStyleSheetManager : Control { }

    public class RadFormDecorator : Control
    {
        public string DecoratedControls { get; set; }
    }

    public class RadPageView : Panel { }

    /// <summary>Shows the one page view whose index is selected.</summary>
    public class RadMultiPage : WebControl
    {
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
                if (view != null) view.Visible = index++ == SelectedIndex;
            }
        }
    }
}
