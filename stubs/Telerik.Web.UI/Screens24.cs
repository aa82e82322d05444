// Stand-in for more of Telerik.Web.UI that the correspondence screens (csp/) call: the tree's selected node
// (the node last clicked, kept by its value and found again among the nodes the page built) and its parent; the
// nodes kept across post-backs.
using System;
using System.Collections.Generic;
using System.Web.UI;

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
