// Stand-in for more of Telerik.Web.UI that the root screens (MyAssessmentSearch to REF_SWIPS) call: the
// footer row of a grid with a cell a column (template columns put their FooterTemplate in it), and the
// multi-page a tab strip drives with its page views (selecting a view shows it), the grid's footer switch and
// its selected rows, and a grid table's columns declared inside it in the markup.
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    public partial class GridTemplateColumn
    {
        [PersistenceMode(PersistenceMode.InnerProperty), TemplateContainer(typeof(GridItem))]
        public ITemplate FooterTemplate { get; set; }
    }

    public partial class GridFooterItem
    {
        readonly Dictionary<string, TableCell> footerCells = new Dictionary<string, TableCell>();

        /// <summary>The footer cell of the column of that unique name.</summary>
        public TableCell this[string columnUniqueName] { get { EnsureCells(); return footerCells[columnUniqueName]; } }

        protected override void OnInit(EventArgs e) { EnsureCells(); base.OnInit(e); }

        void EnsureCells()
        {
            if (footerCells.Count > 0) return;
            foreach (GridColumn column in OwnerTableView.Columns)
            {
                TableCell cell = new TableCell { Visible = column.Visible && column.Display };
                if (column.Key != null) footerCells[column.Key] = cell;
                Cells.Add(cell);
                GridTemplateColumn template = column as GridTemplateColumn;
                if (template != null && template.FooterTemplate != null) template.FooterTemplate.InstantiateIn(cell);
            }
        }
    }

    public partial class RadPageView
    {
        /// <summary>Selecting a view makes it the one its multi-page shows.</summary>
        public bool Selected
        {
            get { RadMultiPage pages = Parent as RadMultiPage; return pages != null && pages.PageViews.IndexOf(this) == pages.SelectedIndex; }
            set { RadMultiPage pages = Parent as RadMultiPage; if (value && pages != null) pages.SelectedIndex = pages.PageViews.IndexOf(this); }
        }
    }

    /// <summary>Its page views are written inside it in the markup.</summary>
    [ParseChildren(false), PersistChildren(true)]
    public partial class RadMultiPage
    {
        public List<RadPageView> PageViews
        {
            get { List<RadPageView> views = new List<RadPageView>(); foreach (Control child in Controls) if (child is RadPageView) views.Add((RadPageView)child); return views; }
        }
    }

    public partial class RadTabStrip
    {
        /// <summary>The multi-page named by MultiPageID, beside the tab strip.</summary>
        public RadMultiPage MultiPage { get { return string.IsNullOrEmpty(MultiPageID) ? null : NamingContainer.FindControl(MultiPageID) as RadMultiPage; } }
    }

    public partial class RadGrid
    {
        public bool ShowFooter { get { return MasterTableView.ShowFooter; } set { MasterTableView.ShowFooter = value; } }
    }

    /// <summary>Its Columns, DetailTables... are written inside it in the markup (not table rows).</summary>
    [ParseChildren(true), PersistChildren(false)]
    public partial class GridTableView
    {
        /// <summary>The rows of the table that are selected.</summary>
        public GridDataItem[] GetSelectedItems() { return Items.FindAll(i => i.Selected).ToArray(); }
    }
}
