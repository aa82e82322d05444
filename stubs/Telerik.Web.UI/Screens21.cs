// Stand-in for more of Telerik.Web.UI that the root screens (Reimbursment to _Implement_Template) call:
// the filter row of a grid, its cells found by their column's unique name; the editor's edit modes (preview shows, not edits).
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

namespace Telerik.Web.UI
{
    [System.Flags]
    public enum EditModes { Design = 1, Html = 2, Preview = 4, All = 7 }

    /// <summary>The editor's modes; in preview its content is shown, not edited.</summary>
    public partial class RadEditor
    {
        EditModes editModes = EditModes.All;
        public EditModes EditModes { get { return editModes; } set { editModes = value; ReadOnly = value == EditModes.Preview; } }
    }
}
