// Stand-in for more of Telerik.Web.UI that the root screens (ContractType to Employee) call: custom paging
// of a grid, its items of one type, the row of a cell, finding a tab by its text, and the script manager's client script block.
using System;
using System.Collections.Generic;
using System.Web.UI;

namespace Telerik.Web.UI
{
    public partial class RadGrid
    {
        public bool AllowCustomPaging { get; set; }
        public int VirtualItemCount { get; set; }
    }

    public partial class GridEditableItem
    {
        /// <summary>The screens write (GridEditableItem)item["Column"]: the row that holds the cell.</summary>
        public static explicit operator GridEditableItem(System.Web.UI.WebControls.TableCell cell)
        {
            return cell == null ? null : cell.Parent as GridEditableItem;
        }
    }

    public partial class GridTableView
    {
        /// <summary>The rows of the grid of the given type (header, items, footer...).</summary>
        public GridItem[] GetItems(GridItemType itemType)
        {
            List<GridItem> found = new List<GridItem>();
            foreach (System.Web.UI.WebControls.TableRow row in Rows)
            {
                GridItem item = row as GridItem;
                if (item != null && item.ItemType == itemType) found.Add(item);
            }
            return found.ToArray();
        }
    }

    public partial class RadTabStrip
    {
        public RadTab FindTabByText(string text) { return Tabs.Find(t => t.Text == text); }
    }

    public partial class RadScriptManager
    {
        public static void RegisterClientScriptBlock(Control control, Type type, string key, string script, bool addScriptTags)
        {
            control.Page.ClientScript.RegisterClientScriptBlock(type, key, script, addScriptTags);
        }
    }
}
