// Stand-in for Telerik.Web.UI's tab strip, tree view, list box, button, tool tip and editor: working
// controls on System.Web's own, holding their items in view state where pages post back with them. A tab
// strip can be bound to data and drives the multi-page named beside it; the tab the page selects becomes its
// selected tab. The tree's selected node is the node last clicked (kept by its place in the tree and found again among
// the nodes the page built). The editor in preview mode shows its content, not edits it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    public class RadTab : ControlItem
    {
        public RadTab() { }
        public RadTab(string text) { Text = text; }
        public RadTab(string text, string value) { Text = text; Value = value; }
        bool selected;
        static long clock;
        internal long SelectedAt;
        /// <summary>The tab selected last is the strip's selected one, as selecting a tab deselects the others.</summary>
        public bool Selected { get { return selected; } set { selected = value; if (value) SelectedAt = System.Threading.Interlocked.Increment(ref clock); } }
        public string PageViewID { get; set; }
        public string NavigateUrl { get; set; }
        /// <summary>
        /// Enabled is never read in this stub, so a disabled tab still renders as a clickable link;
        /// in Telerik a disabled tab cannot be selected.
        /// </summary>
        public bool Enabled { get; set; } = true;
        internal RadTabStrip Strip { get; set; }
        public int Index { get { return Strip == null ? -1 : Strip.Tabs.IndexOf(this); } }
    }

    public class RadTabStripEventArgs : EventArgs
    {
        public RadTabStripEventArgs(RadTab tab) { Tab = tab; }
        public RadTab Tab { get; private set; }
    }

    public delegate void RadTabStripEventHandler(object sender, RadTabStripEventArgs e);

    /// <summary>
    /// A row of tabs; clicking one selects it in the browser (a script marks it, shows its page of the multi-page,
    /// keeps its index in a hidden field posted with the next post-back and calls OnClientTabSelected) and posts
    /// back at once, raising TabClick, only when AutoPostBack is set.
    /// </summary>
    [ParseChildren(true), PersistChildren(false)]
    public class RadTabStrip : WebControl, IPostBackEventHandler, IPostBackDataHandler
    {
        const string Script = @"function RadTabStrip_select(link, index, multiPage, clientTabSelected) {
    var strip = link.parentNode, links = strip.getElementsByTagName('a'), views = multiPage ? document.getElementById(multiPage).children : [];
    document.getElementById(strip.id + '_index').value = index;
    for (var i = 0; i < links.length; i++) links[i].className = links[i] == link ? 'selected' : '';
    for (var i = 0; i < views.length; i++) views[i].style.display = i == index ? '' : 'none';
    if (clientTabSelected) window[clientTabSelected](strip, { get_tab: function () { return { get_index: function () { return index; }, get_text: function () { return link.innerHTML; } }; } });
}";
        readonly List<RadTab> tabs = new List<RadTab>();

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public List<RadTab> Tabs { get { return tabs; } }
        public string MultiPageID { get; set; }
        public bool AutoPostBack { get; set; }
        public string OnClientTabSelected { get; set; }
        public event RadTabStripEventHandler TabClick;
        public object DataSource { get; set; }
        public string DataTextField { get; set; }
        public string DataValueField { get; set; }
        public string DataFieldID { get; set; }

        /// <summary>The multi-page named by MultiPageID, beside the tab strip.</summary>
        public RadMultiPage MultiPage { get { return string.IsNullOrEmpty(MultiPageID) ? null : NamingContainer.FindControl(MultiPageID) as RadMultiPage; } }

        public int SelectedIndex
        {
            get { object o = ViewState["SelectedIndex"]; return o == null ? 0 : (int)o; }
            set { ViewState["SelectedIndex"] = value; for (int i = 0; i < tabs.Count; i++) tabs[i].Selected = i == value; }
        }

        public RadTab SelectedTab { get { int i = SelectedIndex; return i >= 0 && i < tabs.Count ? tabs[i] : null; } }

        public RadTab FindTabByText(string text) { return Tabs.Find(t => t.Text == text); }

        /// <summary>Bound to data, the strip makes one tab a row (text and value from the fields named).</summary>
        public override void DataBind()
        {
            OnDataBinding(EventArgs.Empty);
            System.Collections.IEnumerable data = DataSourceHelper.Rows(DataSource);
            if (data == null) return;
            Tabs.Clear();
            List<string> bound = new List<string>();
            foreach (object row in data)
            {
                RadTab tab = new RadTab(DataSourceHelper.Field(row, DataTextField), DataSourceHelper.Field(row, DataValueField));
                Tabs.Add(tab);
                bound.Add(tab.Text); bound.Add(tab.Value);
            }
            ViewState["BoundTabs"] = bound.ToArray();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            foreach (RadTab tab in Tabs) tab.Strip = this;
        }

        /// <summary>A tab the page selects (tab.Selected = true) becomes the strip's selected tab, as with the real strip.</summary>
        protected override object SaveViewState()
        {
            int current = SelectedIndex, last = -1;
            for (int i = 0; i < Tabs.Count; i++)
                if (Tabs[i].Selected && (last < 0 || Tabs[i].SelectedAt > Tabs[last].SelectedAt)) last = i;
            if (last >= 0 && last != current) SelectedIndex = last;
            return base.SaveViewState();
        }

        /// <summary>Tabs made by DataBind come back on post-back from view state.</summary>
        protected override void LoadViewState(object savedState)
        {
            base.LoadViewState(savedState);
            string[] bound = ViewState["BoundTabs"] as string[];
            if (bound == null || Tabs.Count > 0) return;
            for (int i = 0; i + 1 < bound.Length; i += 2) Tabs.Add(new RadTab(bound[i], bound[i + 1]));
            int selected = SelectedIndex;
            if (selected < Tabs.Count) Tabs[selected].Selected = true;
        }

        public void RaisePostBackEvent(string eventArgument)
        {
            SelectedIndex = Convert.ToInt32(eventArgument);
            RadMultiPage pages = MultiPage;
            if (pages != null) pages.SelectedIndex = SelectedIndex;
            if (TabClick != null) TabClick(this, new RadTabStripEventArgs(SelectedTab));
        }

        /// <summary>The tab selected in the browser, posted in the strip's hidden field, is the selected one (and its page view).</summary>
        bool IPostBackDataHandler.LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            int index;
            if (!int.TryParse(postCollection[postDataKey], out index) || index == SelectedIndex) return false;
            SelectedIndex = index;
            RadMultiPage pages = MultiPage;
            if (pages != null) pages.SelectedIndex = index;
            return false;
        }

        void IPostBackDataHandler.RaisePostDataChangedEvent() { }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            Page.ClientScript.RegisterClientScriptBlock(typeof(RadTabStrip), "select", Script, true);
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            RadMultiPage pages = MultiPage;
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "hidden");
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID + "_index");
            writer.AddAttribute(HtmlTextWriterAttribute.Value, SelectedIndex.ToString());
            writer.RenderBeginTag(HtmlTextWriterTag.Input);
            writer.RenderEndTag();
            for (int i = 0; i < tabs.Count; i++)
            {
                if (!tabs[i].Visible) continue;
                if (string.IsNullOrEmpty(tabs[i].NavigateUrl))
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Href, "#");
                    writer.AddAttribute(HtmlTextWriterAttribute.Onclick, "RadTabStrip_select(this, " + i + ", '" + (pages == null ? "" : pages.ClientID) + "', '"
                        + OnClientTabSelected + "'); " + (AutoPostBack ? Page.ClientScript.GetPostBackEventReference(this, i.ToString()) + "; " : "") + "return false;");
                }
                else writer.AddAttribute(HtmlTextWriterAttribute.Href, ResolveUrl(tabs[i].NavigateUrl));
                if (i == SelectedIndex) writer.AddAttribute(HtmlTextWriterAttribute.Class, "selected");
                writer.RenderBeginTag(HtmlTextWriterTag.A);
                writer.WriteEncodedText(tabs[i].Text ?? string.Empty);
                writer.RenderEndTag();
            }
        }
    }

    public class RadTreeNode : ControlItem
    {
        readonly List<RadTreeNode> nodes = new List<RadTreeNode>();
        public RadTreeNode() { }
        public RadTreeNode(string text) { Text = text; }
        public RadTreeNode(string text, string value) { Text = text; Value = value; }
        public List<RadTreeNode> Nodes { get { return nodes; } }
        /// <summary>
        /// Expanded is never read here: Render writes every level of child nodes, whereas Telerik
        /// hides the children of a collapsed node.
        /// </summary>
        public bool Expanded { get; set; }
        public RadTreeNode ParentNode { get; internal set; }
    }

    public class RadTreeNodeEventArgs : EventArgs
    {
        public RadTreeNodeEventArgs(RadTreeNode node) { Node = node; }
        public RadTreeNode Node { get; private set; }
    }

    public delegate void RadTreeViewEventHandler(object sender, RadTreeNodeEventArgs e);

    /// <summary>A tree of nodes rendered as nested lists; a node's link raises NodeClick with that node and selects it.</summary>
    public class RadTreeView : WebControl, IPostBackEventHandler
    {
        readonly List<RadTreeNode> nodes = new List<RadTreeNode>();
        public List<RadTreeNode> Nodes { get { return nodes; } }
        public event RadTreeViewEventHandler NodeClick;
        public RadTreeNode SelectedNode { get { return Find(ViewState["SelectedPath"] as string); } }

        public void RaisePostBackEvent(string eventArgument)
        {
            if (NodeClick != null) NodeClick(this, new RadTreeNodeEventArgs(Find(eventArgument)));
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (Page != null && Page.IsPostBack && Page.Request.Form["__EVENTTARGET"] == UniqueID)
                ViewState["SelectedPath"] = Page.Request.Form["__EVENTARGUMENT"];
        }

        // The nodes are kept in the view state, as the tree keeps them across post-backs (pages build them on the first request).
        protected override object SaveViewState() { return new Pair(base.SaveViewState(), Save(Nodes)); }

        protected override void LoadViewState(object savedState)
        {
            Pair pair = savedState as Pair;
            if (pair == null) { base.LoadViewState(savedState); return; }
            base.LoadViewState(pair.First);
            Nodes.Clear();
            Load(Nodes, (object[])pair.Second);
        }

        static object[] Save(List<RadTreeNode> list)
        {
            object[] state = new object[list.Count];
            for (int i = 0; i < list.Count; i++) state[i] = new object[] { list[i].Text, list[i].Value, Save(list[i].Nodes) };
            return state;
        }

        static void Load(List<RadTreeNode> list, object[] state)
        {
            foreach (object[] n in state)
            {
                RadTreeNode node = new RadTreeNode((string)n[0], (string)n[1]);
                Load(node.Nodes, (object[])n[2]);
                list.Add(node);
            }
        }

        // A node is posted by its place in the tree ("0_2": the third node under the first), as values may repeat across levels.
        RadTreeNode Find(string path)
        {
            if (string.IsNullOrEmpty(path)) return null;
            List<RadTreeNode> list = Nodes;
            RadTreeNode node = null;
            foreach (string index in path.Split('_'))
            {
                int i;
                if (!int.TryParse(index, out i) || i < 0 || i >= list.Count) return null;
                list[i].ParentNode = node;
                node = list[i];
                list = node.Nodes;
            }
            return node;
        }

        protected override void RenderContents(HtmlTextWriter writer) { Render(writer, nodes, ""); }

        void Render(HtmlTextWriter writer, List<RadTreeNode> list, string place)
        {
            writer.RenderBeginTag(HtmlTextWriterTag.Ul);
            for (int i = 0; i < list.Count; i++)
            {
                RadTreeNode node = list[i];
                writer.RenderBeginTag(HtmlTextWriterTag.Li);
                writer.AddAttribute(HtmlTextWriterAttribute.Href, Page.ClientScript.GetPostBackClientHyperlink(this, place + i));
                writer.RenderBeginTag(HtmlTextWriterTag.A);
                writer.WriteEncodedText(node.Text ?? string.Empty);
                writer.RenderEndTag();
                if (node.Nodes.Count > 0) Render(writer, node.Nodes, place + i + "_");
                writer.RenderEndTag();
            }
            writer.RenderEndTag();
        }
    }

    public class RadListBoxItem : ControlItem
    {
        public RadListBoxItem() { }
        public RadListBoxItem(string text) { Text = text; Value = text; }
        public RadListBoxItem(string text, string value) { Text = text; Value = value; }
        public bool Selected { get; set; }
        /// <summary>
        /// Checked is neither rendered nor set from the post in this stub; Telerik shows a check
        /// box for each item when CheckBoxes is on and keeps Checked across post-backs.
        /// </summary>
        public bool Checked { get; set; }
    }

    public class RadListBoxItemCollection : List<RadListBoxItem> { }

    /// <summary>A list box rendered as a multiple select; the posted selection marks its items.</summary>
    public class RadListBox : WebControl, IPostBackDataHandler
    {
        readonly RadListBoxItemCollection items = new RadListBoxItemCollection();
        public RadListBox() : base(HtmlTextWriterTag.Select) { }
        public RadListBoxItemCollection Items { get { return items; } }
        public object DataSource { get; set; }
        public string DataTextField { get; set; }
        public string DataValueField { get; set; }

        public override void DataBind()
        {
            items.Clear();
            IEnumerable data = DataSourceHelper.Rows(DataSource);
            if (data == null) return;
            foreach (object row in data)
            {
                string text = DataSourceHelper.Field(row, DataTextField);
                items.Add(new RadListBoxItem(text, string.IsNullOrEmpty(DataValueField) ? text : DataSourceHelper.Field(row, DataValueField)));
            }
        }

        protected override object SaveViewState()
        {
            List<string> state = new List<string>();
            foreach (RadListBoxItem item in items) { state.Add(item.Text); state.Add(item.Value); }
            return new Pair(base.SaveViewState(), state.ToArray());
        }

        protected override void LoadViewState(object savedState)
        {
            Pair pair = (Pair)savedState;
            base.LoadViewState(pair.First);
            string[] state = (string[])pair.Second;
            items.Clear();
            for (int i = 0; i + 1 < state.Length; i += 2) items.Add(new RadListBoxItem(state[i], state[i + 1]));
        }

        protected override void OnPreRender(EventArgs e) { base.OnPreRender(e); if (Page != null) Page.RegisterRequiresPostBack(this); }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            // The list always renders as a multiple select, so the browser lets the user pick
            // several items; Telerik's list box allows only one item unless SelectionMode is
            // Multiple.
            writer.AddAttribute("multiple", "multiple");
            base.AddAttributesToRender(writer);
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            foreach (RadListBoxItem item in items)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Value, item.Value ?? string.Empty);
                if (item.Selected) writer.AddAttribute(HtmlTextWriterAttribute.Selected, "selected");
                writer.RenderBeginTag(HtmlTextWriterTag.Option);
                writer.WriteEncodedText(item.Text ?? string.Empty);
                writer.RenderEndTag();
            }
        }

        bool IPostBackDataHandler.LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            string[] posted = postCollection.GetValues(postDataKey) ?? new string[0];
            foreach (RadListBoxItem item in items) item.Selected = Array.IndexOf(posted, item.Value) >= 0;
            return false;
        }

        void IPostBackDataHandler.RaisePostDataChangedEvent() { }
    }

    public class RadButton : Button { }

    public class RadToolTip : Panel
    {
        /// <summary>
        /// TargetControlID is stored but never read: the tool tip is a Panel rendered where it
        /// stands, while Telerik shows it as a pop-up over the target control.
        /// </summary>
        public string TargetControlID { get; set; }
    }

    [System.Flags]
    public enum EditModes { Design = 1, Html = 2, Preview = 4, All = 7 }

    /// <summary>The editor's modes; in preview its content is shown, not edited.</summary>
    public class RadEditor : TextBox
    {
        EditModes editModes = EditModes.All;
        /// <summary>
        /// Content here is the plain text of a text box, with no rich-text editing; Telerik's
        /// editor holds HTML and edits it in a design view.
        /// </summary>
        public string Content { get { return Text; } set { Text = value; } }
        public EditModes EditModes { get { return editModes; } set { editModes = value; ReadOnly = value == EditModes.Preview; } }
    }
}

namespace Telerik.Web.UI.Calendar
{
    public class SelectedDateChangedEventArgs : EventArgs
    {
        public SelectedDateChangedEventArgs(DateTime? oldDate, DateTime? newDate) { OldDate = oldDate; NewDate = newDate; }
        public DateTime? OldDate { get; private set; }
        public DateTime? NewDate { get; private set; }
    }

    public delegate void SelectedDateChangedEventHandler(object sender, SelectedDateChangedEventArgs e);
}
