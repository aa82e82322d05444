// Stand-in for more of Telerik.Web.UI that the root screens (EmployeeAppraisalTracking to HealthHistory)
// call: a header row's cell by its column's unique name, filtering by column, the export options of
// paging and of the PDF document (the export itself sends the rendered table, see GridTableView.Export),
// and the items a combo box's markup lists (inside it or its Items tag).
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    public partial class GridHeaderItem
    {
        /// <summary>The header cell of the column of that unique name (header cells stand for visible columns).</summary>
        public TableCell this[string columnUniqueName]
        {
            get
            {
                int i = 0;
                foreach (GridColumn column in OwnerTableView.Columns)
                {
                    if (!column.Visible) continue;
                    if (column.Key == columnUniqueName) return Cells[i];
                    i++;
                }
                throw new InvalidOperationException("Cannot find a column with UniqueName '" + columnUniqueName + "'");
            }
        }
    }

    public partial class RadGrid
    {
        public bool AllowFilteringByColumn { get; set; }
    }

    public partial class GridExportSettings
    {
        public bool IgnorePaging { get; set; }
    }

    public partial class GridPdfSettings
    {
        public Unit PageTopMargin { get; set; }
        public Unit PageBottomMargin { get; set; }
        public string Title { get; set; }
        public string PageTitle { get; set; }
        public string Author { get; set; }
    }

    /// <summary>Items written inside the combo box in the markup, directly or in its Items tag, join its items.</summary>
    [ParseChildren(false), ControlBuilder(typeof(RadComboBoxItemsBuilder))]
    public partial class RadComboBox
    {
        protected override void AddParsedSubObject(object obj)
        {
            RadComboBoxItem item = obj as RadComboBoxItem;
            RadComboBoxItemsTag tag = obj as RadComboBoxItemsTag;
            if (item != null) Items.Add(item);
            else if (tag != null) foreach (RadComboBoxItem i in tag.Items) Items.Add(i);
            else base.AddParsedSubObject(obj);
        }
    }

    /// <summary>The Items tag of a combo box in the markup: the items written in it.</summary>
    [ControlBuilder(typeof(RadComboBoxItemsBuilder))]
    public partial class RadComboBoxItemsTag : Control
    {
        internal readonly System.Collections.Generic.List<RadComboBoxItem> Items = new System.Collections.Generic.List<RadComboBoxItem>();

        protected override void AddParsedSubObject(object obj)
        {
            RadComboBoxItem item = obj as RadComboBoxItem;
            if (item != null) Items.Add(item);
        }
    }

    /// <summary>Reads the Items tag and the RadComboBoxItem tags in a combo box's markup (written without runat="server").</summary>
    public partial class RadComboBoxItemsBuilder : ControlBuilder
    {
        public override Type GetChildControlType(string tagName, System.Collections.IDictionary attribs)
        {
            string name = tagName.Substring(tagName.IndexOf(':') + 1);
            if (string.Equals(name, "Items", StringComparison.OrdinalIgnoreCase)) return typeof(RadComboBoxItemsTag);
            if (string.Equals(name, "RadComboBoxItem", StringComparison.OrdinalIgnoreCase)) return typeof(RadComboBoxItem);
            return null;
        }
    }
}
