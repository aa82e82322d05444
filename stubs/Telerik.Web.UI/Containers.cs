// Stand-in for Telerik.Web.UI's AJAX and layout controls: the panels, managers and decorators are plain
// containers that render their children (pages post back in full instead of by AJAX); the script manager
// registers a client script block on the page; the multi-page shows the page view selected.
using System;
using System.Collections.Generic;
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

    public class RadScriptManager : Control
    {
        public static void RegisterClientScriptBlock(Control control, Type type, string key, string script, bool addScriptTags)
        {
            control.Page.ClientScript.RegisterClientScriptBlock(type, key, script, addScriptTags);
        }
    }

    public class RadStyleSheetManager : Control { }

    public class RadFormDecorator : Control
    {
        public string DecoratedControls { get; set; }
    }

    public class RadPageView : Panel
    {
        /// <summary>Selecting a view makes it the one its multi-page shows.</summary>
        public bool Selected
        {
            get { RadMultiPage pages = Parent as RadMultiPage; return pages != null && pages.PageViews.IndexOf(this) == pages.SelectedIndex; }
            set { RadMultiPage pages = Parent as RadMultiPage; if (value && pages != null) pages.SelectedIndex = pages.PageViews.IndexOf(this); }
        }
    }

    /// <summary>
    /// Renders its page views, written inside it in the markup, showing the one whose index is selected (the tab
    /// strip's script shows another).
    /// </summary>
    [ParseChildren(false), PersistChildren(true)]
    public class RadMultiPage : WebControl
    {
        public RadMultiPage() : base(HtmlTextWriterTag.Div) { }

        public List<RadPageView> PageViews
        {
            get { List<RadPageView> views = new List<RadPageView>(); foreach (Control child in Controls) if (child is RadPageView) views.Add((RadPageView)child); return views; }
        }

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
