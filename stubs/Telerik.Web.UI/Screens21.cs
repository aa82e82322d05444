// Stand-in for more of Telerik.Web.UI that the root screens (Reimbursment to _Implement_Template) call:
// the filter row of a grid, its cells found by their column's unique name.
using System.Collections.Generic;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    public partial class GridFilteringItem : GridItem
    {
        readonly Dictionary<string, TableCell> cells = new Dictionary<string, TableCell>();

        public GridFilteringItem(GridTableView ownerTableView) : base(ownerTableView, -1, GridItemType.FilteringItem) { }

        public TableCell this[string columnUniqueName] { get { return cells[columnUniqueName]; } }
    }
}
