// Stand-in for more of Telerik.Web.UI that the performance (pem/) screens call: the detail tables of a
// hierarchical grid (under each row of a table that has detail tables, a copy of each is built with that
// row as its parent, after asking the page for its data through DetailTableDataBind), finding a column by
// its unique name, the selected indexes counted and read by position, the lowest value of a numeric box,
// the position of a tab in its strip, the command item of a table (its Add new record button), and the
// numeric, check box and date columns (their edit boxes a numeric box, a check box, a date picker).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    public partial class GridDetailTableDataBindEventArgs : EventArgs
    {
        public GridDetailTableDataBindEventArgs(GridTableView detailTableView) { DetailTableView = detailTableView; }
        public GridTableView DetailTableView { get; private set; }
    }

    public delegate void GridDetailTableDataBindEventHandler(object sender, GridDetailTableDataBindEventArgs e);

    public partial class GridTableViewCollection : List<GridTableView> { }

    public partial class GridTableView
    {
        readonly GridTableViewCollection detailTables = new GridTableViewCollection();

        /// <summary>A detail table declared in the markup; the grid copies it under each parent row.</summary>
        public GridTableView() : this(null) { }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public GridTableViewCollection DetailTables { get { return detailTables; } }
    }

    public enum GridCommandItemDisplay { None, Top, Bottom, TopAndBottom }

    public partial class GridTableView
    {
        public GridCommandItemDisplay CommandItemDisplay { get; set; }
    }

    public partial class GridNumericColumn : GridBoundColumn
    {
        internal override void InitializeCell(TableCell cell, GridItem item)
        {
            if (!item.IsInEditMode || ReadOnly) { base.InitializeCell(cell, item); return; }
            cell.Controls.Add(new RadNumericTextBox { ID = "TB_" + Key, Text = item.DataItem == null ? "" : Convert.ToString(DataBinder.GetPropertyValue(item.DataItem, DataField)) });
        }
    }

    public partial class GridDateTimeColumn : GridBoundColumn
    {
        internal override void InitializeCell(TableCell cell, GridItem item)
        {
            if (!item.IsInEditMode || ReadOnly) { base.InitializeCell(cell, item); return; }
            RadDatePicker picker = new RadDatePicker { ID = "DP_" + Key };
            cell.Controls.Add(picker);
            if (item.DataItem != null) picker.DbSelectedDate = DataBinder.GetPropertyValue(item.DataItem, DataField);
        }
    }

    public partial class GridCheckBoxColumn : GridBoundColumn
    {
        internal override void InitializeCell(TableCell cell, GridItem item)
        {
            object value = item.DataItem == null ? null : DataBinder.GetPropertyValue(item.DataItem, DataField);
            cell.Controls.Add(new CheckBox { ID = "CB_" + Key, Checked = value is bool && (bool)value, Enabled = item.IsInEditMode });
        }
    }

    public partial class GridColumnCollection
    {
        public GridColumn FindByUniqueName(string uniqueName) { return Find(c => c.Key == uniqueName); }
    }

    public partial class RadGrid
    {
        public event GridDetailTableDataBindEventHandler DetailTableDataBind;

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            ItemDataBound += BuildDetailTables;
            ItemCreated += AddNewRecordButton;
        }

        /// <summary>A table with a command item gets its Add new record button (InitInsert) in the header row.</summary>
        void AddNewRecordButton(object sender, GridItemEventArgs e)
        {
            GridTableView table = e.Item.OwnerTableView;
            if (!(e.Item is GridHeaderItem) || table.CommandItemDisplay == GridCommandItemDisplay.None || !table.CommandItemSettings.ShowAddNewRecordButton) return;
            TableHeaderCell cell = new TableHeaderCell();
            cell.Controls.Add(new LinkButton { Text = "Add new record", CommandName = InitInsertCommandName, CausesValidation = false });
            e.Item.Cells.Add(cell);
        }

        // The insert row and the edited row of a detail table, kept across post-backs by the table's place (its parent
        // row and name), as the grid's own table keeps them: the detail tables are built afresh under each row.
        string DetailInserted { get { return ViewState["DetailInserted"] as string; } set { ViewState["DetailInserted"] = value; } }
        string DetailEdited { get { return ViewState["DetailEdited"] as string; } set { ViewState["DetailEdited"] = value; } }
        static string Place(GridTableView table) { return table.ParentItem.ItemIndex + "/" + table.Name; }

        /// <summary>Opens or closes the insert row of the table whose Add new record, Save or Cancel was clicked.</summary>
        void Inserted(GridTableView table, bool value)
        {
            if (table == MasterTableView) table.IsItemInserted = value;
            else DetailInserted = value ? Place(table) : null;
        }

        /// <summary>Puts the given row (of the grid's table or of a detail table) in edit mode, or none when null.</summary>
        void Edited(GridItem item)
        {
            EditIndexes.Clear(); DetailEdited = null;
            if (item == null) return;
            if (item.OwnerTableView == MasterTableView) EditIndexes.Add(item.ItemIndex);
            else DetailEdited = Place(item.OwnerTableView) + "#" + item.ItemIndex;
        }

        /// <summary>Builds, under a bound row, a copy of each detail table of its table with the data the page gives.</summary>
        void BuildDetailTables(object sender, GridItemEventArgs e)
        {
            GridDataItem parent = e.Item as GridDataItem;
            if (parent == null || parent.ItemIndex < 0 || parent.OwnerTableView.DetailTables.Count == 0) return;
            foreach (GridTableView template in parent.OwnerTableView.DetailTables)
            {
                GridTableView detail = new GridTableView(this) { Name = template.Name, DataKeyNames = template.DataKeyNames, ParentItem = parent, ShowFooter = template.ShowFooter, CommandItemDisplay = template.CommandItemDisplay };
                detail.Columns.AddRange(template.Columns);
                detail.DetailTables.AddRange(template.DetailTables);
                // Under its parent row before it is built, so that its rows bind their templates on the page.
                TableRow row = new TableRow();
                TableCell cell = new TableCell { ColumnSpan = Math.Max(1, parent.Cells.Count) };
                cell.Controls.Add(detail);
                row.Cells.Add(cell);
                parent.OwnerTableView.Rows.Add(row);
                detail.IsItemInserted = DetailInserted == Place(detail);
                List<int> edited = new List<int>();
                string edit = DetailEdited;
                if (edit != null && edit.StartsWith(Place(detail) + "#")) edited.Add(int.Parse(edit.Substring(edit.IndexOf('#') + 1)));
                if (DetailTableDataBind != null) DetailTableDataBind(this, new GridDetailTableDataBindEventArgs(detail));
                detail.Build(DataSourceHelper.Rows(detail.DataSource), edited);
            }
        }
    }

    public partial class GridIndexCollection
    {
        public int Count { get { return this.Count<int>(); } }
        public int this[int position] { get { return this.ElementAt(position); } }
    }

    public partial class RadNumericTextBox
    {
        public double MinValue { get; set; } = double.MinValue;
    }

    public partial class RadTab
    {
        internal RadTabStrip Strip { get; set; }
        public int Index { get { return Strip == null ? -1 : Strip.Tabs.IndexOf(this); } }
    }

    public partial class RadTabStrip
    {
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            foreach (RadTab tab in Tabs) tab.Strip = this;
        }
    }
}
