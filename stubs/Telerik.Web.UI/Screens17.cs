// Stand-in for more of Telerik.Web.UI that the root screens (EmployeeAppraisalTracking to HealthHistory)
// call: a header row's cell by its column's unique name, filtering by column, the export options of
// paging and of the PDF document (the export itself sends the rendered table, see GridTableView.Export),
// and the items a combo box's markup lists.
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

    /// <summary>Items written inside the combo box in the markup join its items.</summary>
    [ParseChildren(false)]
    public partial class RadComboBox
    {
        protected override void AddParsedSubObject(object obj)
        {
            RadComboBoxItem item = obj as RadComboBoxItem;
            if (item != null) Items.Add(item);
            else base.AddParsedSubObject(obj);
        }
    }
}
