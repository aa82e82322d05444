// Stand-in for more of Telerik.Web.UI that the correspondence screens (csp/) call: the tree's selected node
// (the node last clicked, kept by its value and found again among the nodes the page built) and its parent.
using System;
using System.Collections.Generic;

namespace Telerik.Web.UI
{
    public partial class RadTreeNode
    {
        public RadTreeNode ParentNode { get; internal set; }
    }

    public partial class RadTreeView
    {
        public RadTreeNode SelectedNode { get { return Find(Nodes, null, ViewState["SelectedValue"] as string); } }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (Page != null && Page.IsPostBack && Page.Request.Form["__EVENTTARGET"] == UniqueID)
                ViewState["SelectedValue"] = Page.Request.Form["__EVENTARGUMENT"];
        }

        static RadTreeNode Find(List<RadTreeNode> list, RadTreeNode parent, string value)
        {
            foreach (RadTreeNode node in list)
            {
                node.ParentNode = parent;
                if ((node.Value ?? node.Text) == value) return node;
                RadTreeNode found = Find(node.Nodes, node, value);
                if (found != null) return found;
            }
            return null;
        }
    }
}
