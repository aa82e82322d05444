// Stand-in for Telerik.Web.UI's RadGrid: a data grid built on System.Web's Table. It asks its page for
// data (NeedDataSource) or takes a DataSource, renders a row a record under the declared columns, keeps
// the data key values, and turns the commands of buttons in its rows into ItemCommand, EditCommand,
// UpdateCommand, InsertCommand, DeleteCommand and page changes. Detail tables of a hierarchical grid are
// built under each row of their table, with that row as their parent, after asking the page for their data
// (DetailTableDataBind); the footer row has a cell a column (template columns put their FooterTemplate in
// it); an export sends the grid's data to the browser as a download; a grid that allows filtering by column has a
// filter row, and shows the records that its filters match.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    public enum GridItemType { Header, Footer, Item, AlternatingItem, EditItem, EditFormItem, FilteringItem, CommandItem, NoRecordsItem }
    public enum GridRebindReason { InitialLoad, ExplicitRebind, PostBackEvent }
    public enum GridCommandItemDisplay { None, Top, Bottom, TopAndBottom }

    public class GridColumn
    {
        public string UniqueName { get; set; }
        public string HeaderText { get; set; }
        public bool Visible { get; set; } = true;
        public bool Display { get; set; } = true;
        public bool ReadOnly { get; set; }
        public string DataField { get; set; }
        public string DataFormatString { get; set; }
        internal string Key { get { return UniqueName ?? DataField; } }
        // Made by the grid from its data (AutoGenerateColumns), made again on each build.
        internal bool Generated;

        internal virtual void InitializeCell(TableCell cell, GridItem item)
        {
            // The insert row has no record: its boxes start empty.
            if (string.IsNullOrEmpty(DataField) || (item.DataItem == null && !(item is GridDataInsertItem))) return;
            object value = item.DataItem == null ? null : DataBinder.GetPropertyValue(item.DataItem, DataField);
            if (item.IsInEditMode && !ReadOnly)
                cell.Controls.Add(new TextBox { ID = "TB_" + Key, Text = Convert.ToString(value) });
            else
            {
                // As on the real grid, a bound cell shows its text as markup (the code puts tags in some) unless HtmlEncode is set.
                string text = string.IsNullOrEmpty(DataFormatString) ? Convert.ToString(value) : string.Format(DataFormatString, value);
                GridBoundColumn bound = this as GridBoundColumn;
                cell.Text = value == null || value is DBNull ? "&nbsp;" : bound != null && bound.HtmlEncode ? System.Web.HttpUtility.HtmlEncode(text) : text;
            }
        }
    }

    public class GridBoundColumn : GridColumn
    {
        public bool HtmlEncode { get; set; }
    }

    public class GridNumericColumn : GridBoundColumn
    {
        internal override void InitializeCell(TableCell cell, GridItem item)
        {
            if (!item.IsInEditMode || ReadOnly) { base.InitializeCell(cell, item); return; }
            cell.Controls.Add(new RadNumericTextBox { ID = "TB_" + Key, Text = item.DataItem == null ? "" : Convert.ToString(DataBinder.GetPropertyValue(item.DataItem, DataField)) });
        }
    }

    public class GridDateTimeColumn : GridBoundColumn
    {
        internal override void InitializeCell(TableCell cell, GridItem item)
        {
            if (!item.IsInEditMode || ReadOnly) { base.InitializeCell(cell, item); return; }
            RadDatePicker picker = new RadDatePicker { ID = "DP_" + Key };
            cell.Controls.Add(picker);
            if (item.DataItem != null) picker.DbSelectedDate = DataBinder.GetPropertyValue(item.DataItem, DataField);
        }
    }

    public class GridCheckBoxColumn : GridBoundColumn
    {
        internal override void InitializeCell(TableCell cell, GridItem item)
        {
            object value = item.DataItem == null ? null : DataBinder.GetPropertyValue(item.DataItem, DataField);
            cell.Controls.Add(new CheckBox { ID = "CB_" + Key, Checked = value is bool && (bool)value, Enabled = item.IsInEditMode });
        }
    }

    public class GridTemplateColumn : GridColumn
    {
        [PersistenceMode(PersistenceMode.InnerProperty), TemplateContainer(typeof(GridItem))]
        public ITemplate ItemTemplate { get; set; }
        [PersistenceMode(PersistenceMode.InnerProperty), TemplateContainer(typeof(GridItem))]
        public ITemplate EditItemTemplate { get; set; }
        [PersistenceMode(PersistenceMode.InnerProperty), TemplateContainer(typeof(GridItem))]
        public ITemplate FooterTemplate { get; set; }

        internal override void InitializeCell(TableCell cell, GridItem item)
        {
            ITemplate template = item.IsInEditMode && EditItemTemplate != null ? EditItemTemplate : ItemTemplate;
            if (template != null) template.InstantiateIn(cell);
        }
    }

    public class GridButtonColumn : GridColumn
    {
        public string CommandName { get; set; }
        public string Text { get; set; }

        internal override void InitializeCell(TableCell cell, GridItem item)
        {
            if (item.IsInEditMode) return;
            cell.Controls.Add(new LinkButton { Text = Text ?? CommandName, CommandName = CommandName, CausesValidation = false });
        }
    }

    public class GridEditCommandColumn : GridColumn
    {
        internal override void InitializeCell(TableCell cell, GridItem item)
        {
            if (item.IsInEditMode)
            {
                cell.Controls.Add(new LinkButton { Text = "Save", CommandName = item is GridDataInsertItem ? RadGrid.PerformInsertCommandName : RadGrid.UpdateCommandName });
                cell.Controls.Add(new LinkButton { Text = "Cancel", CommandName = RadGrid.CancelCommandName, CausesValidation = false });
            }
            else
                cell.Controls.Add(new LinkButton { Text = "Edit", CommandName = RadGrid.EditCommandName, CausesValidation = false });
        }
    }

    public class GridColumnCollection : List<GridColumn>
    {
        public GridColumn FindByUniqueName(string uniqueName) { return Find(c => c.Key == uniqueName); }
    }

    /// <summary>Row selection: with AllowRowSelect a row clicked is selected (see RadGrid.RaisePostBackEvent).</summary>
    public class GridClientSelectingSettings
    {
        public bool AllowRowSelect { get; set; }
    }

    public class GridClientSettings
    {
        readonly GridClientSelectingSettings selecting = new GridClientSelectingSettings();
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public GridClientSelectingSettings Selecting { get { return selecting; } }
    }

    public class GridCommandItemSettings
    {
        public bool ShowAddNewRecordButton { get; set; } = true;
        public bool ShowRefreshButton { get; set; } = true;
    }

    public class GridFilterMenu
    {
        public bool Visible { get; set; } = true;
    }

    public class GridPagerStyle
    {
        public bool Visible { get; set; } = true;
    }

    public class GridPdfSettings
    {
        public Unit PageWidth { get; set; }
        public Unit PageHeight { get; set; }
        public Unit PageLeftMargin { get; set; }
        public Unit PageRightMargin { get; set; }
        public Unit PageTopMargin { get; set; }
        public Unit PageBottomMargin { get; set; }
        public string Title { get; set; }
        public string PageTitle { get; set; }
        public string Author { get; set; }
    }

    public class GridExportSettings
    {
        readonly GridPdfSettings pdf = new GridPdfSettings();
        public bool IgnorePaging { get; set; }
        public bool OpenInNewWindow { get; set; }
        public GridPdfSettings Pdf { get { return pdf; } }
    }

    /// <summary>A row of the grid; cells are found by their column's unique name.</summary>
    public class GridItem : TableRow, INamingContainer, IDataItemContainer
    {
        public GridItem(GridTableView ownerTableView, int itemIndex, GridItemType itemType)
        {
            OwnerTableView = ownerTableView; ItemIndex = itemIndex; ItemType = itemType;
        }

        public GridTableView OwnerTableView { get; private set; }
        public int ItemIndex { get; private set; }
        public GridItemType ItemType { get; private set; }
        public object DataItem { get; internal set; }
        public virtual bool IsInEditMode { get { return false; } }
        public bool Edit { get; set; }
        internal bool selected;
        /// <summary>Selecting a row of the grid's own table is kept across post-backs (the grid's selection), one row at a time.</summary>
        public bool Selected
        {
            get { return selected; }
            set { selected = value; if (this is GridDataItem && ItemIndex >= 0 && OwnerTableView == OwnerTableView.OwnerGrid.MasterTableView) OwnerTableView.OwnerGrid.Select(this, value); }
        }
        int IDataItemContainer.DataItemIndex { get { return ItemIndex; } }
        int IDataItemContainer.DisplayIndex { get { return ItemIndex; } }

        public int DataSetIndex
        {
            get { return (OwnerTableView.OwnerGrid.AllowPaging ? OwnerTableView.CurrentPageIndex * OwnerTableView.OwnerGrid.PageSize : 0) + ItemIndex; }
        }

        protected override bool OnBubbleEvent(object source, EventArgs args)
        {
            CommandEventArgs command = args as CommandEventArgs;
            if (command == null) return false;
            OwnerTableView.OwnerGrid.OnItemCommand(new GridCommandEventArgs(this, source, command));
            return true;
        }
    }

    public class GridEditableItem : GridItem
    {
        readonly Dictionary<string, TableCell> cells = new Dictionary<string, TableCell>();

        public GridEditableItem(GridTableView ownerTableView, int itemIndex, GridItemType itemType) : base(ownerTableView, itemIndex, itemType) { }

        public override bool IsInEditMode { get { return Edit; } }
        public TableCell this[string columnUniqueName] { get { return cells[columnUniqueName]; } }
        internal void AddCell(string key, TableCell cell) { if (key != null) cells[key] = cell; Cells.Add(cell); }

        public object GetDataKeyValue(string keyName)
        {
            return OwnerTableView.DataKeyValues[ItemIndex][keyName];
        }

        /// <summary>The screens write (GridEditableItem)item["Column"]: the row that holds the cell.</summary>
        public static explicit operator GridEditableItem(System.Web.UI.WebControls.TableCell cell)
        {
            return cell == null ? null : cell.Parent as GridEditableItem;
        }
    }

    public class GridDataItem : GridEditableItem
    {
        public GridDataItem(GridTableView ownerTableView, int itemIndex, GridItemType itemType) : base(ownerTableView, itemIndex, itemType) { }
    }

    public class GridDataInsertItem : GridDataItem
    {
        public GridDataInsertItem(GridTableView ownerTableView) : base(ownerTableView, -1, GridItemType.EditItem) { Edit = true; }
    }

    public class GridHeaderItem : GridItem
    {
        public GridHeaderItem(GridTableView ownerTableView) : base(ownerTableView, -1, GridItemType.Header) { }

        /// <summary>The header cell of the column of that unique name.</summary>
        public TableCell this[string columnUniqueName]
        {
            get
            {
                int i = OwnerTableView.Columns.FindIndex(c => c.Key == columnUniqueName);
                if (i >= 0) return Cells[i];
                throw new InvalidOperationException("Cannot find a column with UniqueName '" + columnUniqueName + "'");
            }
        }
    }

    public class GridFooterItem : GridItem
    {
        readonly Dictionary<string, TableCell> footerCells = new Dictionary<string, TableCell>();

        public GridFooterItem(GridTableView ownerTableView) : base(ownerTableView, -1, GridItemType.Footer) { }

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

    /// <summary>
    /// The filter row of a grid that allows filtering by column: under each column that shows a field, a box holding the
    /// column's filter (its first control, to which the screens attach their key scripts).
    /// </summary>
    public class GridFilteringItem : GridItem
    {
        readonly Dictionary<string, TableCell> cells = new Dictionary<string, TableCell>();

        public GridFilteringItem(GridTableView ownerTableView) : base(ownerTableView, -1, GridItemType.FilteringItem)
        {
            foreach (GridColumn column in ownerTableView.Columns)
            {
                TableCell cell = new TableCell { Visible = column.Visible && column.Display };
                if (!string.IsNullOrEmpty(column.DataField)) cell.Controls.Add(new TextBox { ID = "FilterTextBox_" + column.Key, Text = ownerTableView.OwnerGrid.FilterValue(column.Key) });
                if (column.Key != null) cells[column.Key] = cell;
                Cells.Add(cell);
            }
        }

        public TableCell this[string columnUniqueName] { get { return cells[columnUniqueName]; } }
    }

    public class GridDataKeyArray : List<Hashtable> { }

    /// <summary>The selected rows of a grid by index: adding an index selects that row.</summary>
    public class GridIndexCollection : IEnumerable<int>
    {
        readonly RadGrid grid;
        internal GridIndexCollection(RadGrid grid) { this.grid = grid; }

        public int Count { get { return this.Count<int>(); } }
        public int this[int position] { get { return this.ElementAt(position); } }

        public void Add(params int[] index)
        {
            if (index.Length > 0 && index[0] >= 0 && index[0] < grid.Items.Count) grid.Items[index[0]].Selected = true;
        }

        public IEnumerator<int> GetEnumerator()
        {
            for (int i = 0; i < grid.Items.Count; i++) if (grid.Items[i].Selected) yield return i;
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class GridTableViewCollection : List<GridTableView> { }

    /// <summary>
    /// A table of the grid: its columns, its data key names and values, and its rows. Its Columns, DetailTables...
    /// are written inside it in the markup (not table rows).
    /// </summary>
    [ParseChildren(true), PersistChildren(false)]
    public class GridTableView : Table
    {
        // Made anew by each build, so a loop over the rows that binds the grid again goes on over the rows it began with.
        List<GridDataItem> items = new List<GridDataItem>();
        readonly GridDataKeyArray dataKeyValues = new GridDataKeyArray();
        readonly GridTableViewCollection detailTables = new GridTableViewCollection();

        /// <summary>A detail table declared in the markup; the grid copies it under each parent row.</summary>
        public GridTableView() : this(null) { }

        public GridTableView(RadGrid ownerGrid) { OwnerGrid = ownerGrid; Columns = new GridColumnCollection(); CommandItemSettings = new GridCommandItemSettings(); }

        public RadGrid OwnerGrid { get; private set; }
        public string Name { get; set; }
        public GridColumnCollection Columns { get; private set; }
        public GridCommandItemSettings CommandItemSettings { get; private set; }
        [TypeConverter(typeof(StringArrayConverter))]
        public string[] DataKeyNames { get; set; } = new string[0];
        public GridDataKeyArray DataKeyValues { get { return dataKeyValues; } }
        public List<GridDataItem> Items { get { return items; } }
        public object DataSource { get; set; }
        public GridItem ParentItem { get; internal set; }
        // Kept across post-backs (in the grid's view state, which its rows are restored with), so that the insert row is
        // built again for its own Insert button.
        public bool IsItemInserted { get { return OwnerGrid.State["IsItemInserted" + Name] != null && (bool)OwnerGrid.State["IsItemInserted" + Name]; } set { OwnerGrid.State["IsItemInserted" + Name] = value; } }
        public bool IsFilterItemExpanded { get; set; }
        public bool ShowFooter { get; set; }
        public int CurrentPageIndex { get; set; }
        public GridDataInsertItem InsertItem { get; private set; }
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public GridTableViewCollection DetailTables { get { return detailTables; } }
        public GridCommandItemDisplay CommandItemDisplay { get; set; }
        // Off on either the grid or its table, the table makes no columns of its own from the data.
        public bool AutoGenerateColumns { get; set; } = true;

        public GridColumn GetColumn(string columnUniqueName)
        {
            GridColumn column = Columns.Find(c => c.Key == columnUniqueName);
            if (column == null) throw new InvalidOperationException("Cannot find a column with UniqueName '" + columnUniqueName + "'");
            return column;
        }

        public void Rebind() { OwnerGrid.Rebind(); }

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

        /// <summary>The rows of the table that are selected.</summary>
        public GridDataItem[] GetSelectedItems() { return Items.FindAll(i => i.Selected).ToArray(); }

        public void ExportToExcel() { Export("application/vnd.ms-excel", "xls"); }
        public void ExportToWord() { Export("application/msword", "doc"); }
        public void ExportToPdf() { Export("application/pdf", "pdf"); }
        public void ExportToCSV() { Export("text/csv", "csv"); }

        /// <summary>
        /// Sends the grid's data to the browser as a file: the visible columns that name a field of the rows
        /// (a CSV file, or an HTML table the other formats' readers open), and the page renders nothing more.
        /// </summary>
        void Export(string contentType, string extension)
        {
            List<GridColumn> columns = new List<GridColumn>();
            List<string> fields = new List<string>();
            StringBuilder text = new StringBuilder();
            bool csv = extension == "csv";
            foreach (object record in DataSourceHelper.Rows(DataSource) ?? new object[0])
            {
                System.Data.DataRowView row = record as System.Data.DataRowView;
                if (columns.Count == 0 && fields.Count == 0)
                {
                    foreach (GridColumn column in Columns)
                    {
                        string field = string.IsNullOrEmpty(column.DataField) ? column.UniqueName : column.DataField;
                        if (!column.Visible || !column.Display || row == null || field == null || !row.Row.Table.Columns.Contains(field)) continue;
                        columns.Add(column); fields.Add(field);
                    }
                    foreach (GridColumn column in columns) text.Append(csv ? "\"" + (column.HeaderText ?? column.UniqueName) + "\"," : "<th>" + HttpUtility.HtmlEncode(column.HeaderText ?? column.UniqueName) + "</th>");
                    text.Append(csv ? "\r\n" : "</tr>");
                }
                if (!csv) text.Append("<tr>");
                for (int i = 0; i < columns.Count; i++)
                {
                    object value = row[fields[i]];
                    string cell = string.IsNullOrEmpty(columns[i].DataFormatString) ? Convert.ToString(value) : string.Format(columns[i].DataFormatString, value);
                    text.Append(csv ? "\"" + cell.Replace("\"", "\"\"") + "\"," : "<td>" + HttpUtility.HtmlEncode(cell) + "</td>");
                }
                text.Append(csv ? "\r\n" : "</tr>");
            }
            HttpResponse response = HttpContext.Current.Response;
            response.Clear();
            response.ContentType = contentType;
            response.AddHeader("Content-Disposition", "attachment; filename=" + OwnerGrid.ID + "." + extension);
            response.Write(csv ? text.ToString() : "<table><tr>" + text + "</table>");
            OwnerGrid.Page.Visible = false;
        }

        /// <summary>A column shown or hidden after the rows are built (Visible, Display) shows or hides its cells, as the grid renders them.</summary>
        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            foreach (TableRow row in Rows)
                for (int i = 0; row is GridItem && i < Columns.Count && i < row.Cells.Count; i++) row.Cells[i].Visible = Columns[i].Visible && Columns[i].Display;
        }

        /// <summary>Builds the rows from the data: header, insert row, a row a record, footer.</summary>
        internal void Build(IEnumerable data, ICollection<int> editIndexes)
        {
            Rows.Clear(); items = new List<GridDataItem>(); dataKeyValues.Clear(); InsertItem = null;
            // AutoGenerateColumns: a bound column for each column of the data the markup does not declare, after the declared
            // ones, named by the data column; columns the data hides (ColumnMapping Hidden) are kept but not shown.
            Columns.RemoveAll(c => c.Generated);
            System.Data.DataView view = data as System.Data.DataView;
            if (OwnerGrid.AutoGenerateColumns && AutoGenerateColumns && view != null)
                foreach (System.Data.DataColumn c in view.Table.Columns)
                    if (!Columns.Exists(k => k.Key == c.ColumnName))
                        Columns.Add(new GridBoundColumn { DataField = c.ColumnName, UniqueName = c.ColumnName, HeaderText = c.ColumnName, Display = c.ColumnMapping != System.Data.MappingType.Hidden, Generated = true });
            GridHeaderItem header = new GridHeaderItem(this);
            foreach (GridColumn column in Columns)
                header.Cells.Add(new TableHeaderCell { Text = column.HeaderText, Visible = column.Visible && column.Display });
            AddItem(header);
            if (OwnerGrid.AllowFilteringByColumn && this == OwnerGrid.MasterTableView) AddItem(new GridFilteringItem(this));
            if (IsItemInserted)
            {
                InsertItem = new GridDataInsertItem(this);
                AddItem(InsertItem);
            }
            if (data != null)
            {
                int index = 0;
                int first = OwnerGrid.AllowPaging ? CurrentPageIndex * OwnerGrid.PageSize : 0;
                foreach (object record in data)
                {
                    if (this == OwnerGrid.MasterTableView && !OwnerGrid.Shows(record)) continue;
                    if (index < first || (OwnerGrid.AllowPaging && index >= first + OwnerGrid.PageSize)) { index++; continue; }
                    Hashtable keys = new Hashtable();
                    foreach (string name in DataKeyNames) if (name.Length > 0) keys[name] = DataBinder.GetPropertyValue(record, name);
                    dataKeyValues.Add(keys);
                    GridDataItem item = new GridDataItem(this, items.Count, items.Count % 2 == 0 ? GridItemType.Item : GridItemType.AlternatingItem);
                    item.Edit = editIndexes.Contains(items.Count);
                    item.selected = OwnerGrid.SelectedRows.Contains(items.Count) && this == OwnerGrid.MasterTableView;
                    item.DataItem = record;
                    items.Add(item);
                    AddItem(item);
                    index++;
                }
            }
            if (ShowFooter)
            {
                // The footer is bound with the rows (its template's binding expressions too): the page fills its add controls in ItemDataBound.
                GridFooterItem footer = new GridFooterItem(this);
                AddItem(footer);
                footer.DataBind();
                OwnerGrid.OnItemDataBound(new GridItemEventArgs(footer));
            }
        }

        void AddItem(GridItem item)
        {
            GridEditableItem editable = item as GridEditableItem;
            if (editable != null)
                foreach (GridColumn column in Columns)
                {
                    TableCell cell = new TableCell { Visible = column.Visible && column.Display };
                    editable.AddCell(column.Key, cell);
                }
            Rows.Add(item);
            // The cells get their controls before ItemCreated, so that the page finds them there (a template's button).
            bool bound = editable != null && (item.DataItem != null || item is GridDataInsertItem);
            int i = 0;
            if (bound) foreach (GridColumn column in Columns) column.InitializeCell(editable.Cells[i++], item);
            OwnerGrid.OnItemCreated(new GridItemEventArgs(item));
            if (bound)
            {
                item.DataBind();
                OwnerGrid.OnItemDataBound(new GridItemEventArgs(item));
            }
        }
    }

    public class GridItemEventArgs : EventArgs
    {
        public GridItemEventArgs(GridItem item) { Item = item; }
        public GridItem Item { get; private set; }
    }

    public delegate void GridItemEventHandler(object sender, GridItemEventArgs e);

    public class GridCommandEventArgs : CommandEventArgs
    {
        public GridCommandEventArgs(GridItem item, object commandSource, CommandEventArgs originalArgs) : base(originalArgs)
        {
            Item = item; CommandSource = commandSource;
        }
        public GridItem Item { get; private set; }
        public object CommandSource { get; private set; }
        public bool Canceled { get; set; }
    }

    public delegate void GridCommandEventHandler(object sender, GridCommandEventArgs e);

    public class GridNeedDataSourceEventArgs : EventArgs
    {
        public GridNeedDataSourceEventArgs(GridRebindReason rebindReason) { RebindReason = rebindReason; }
        public GridRebindReason RebindReason { get; private set; }
    }

    public delegate void GridNeedDataSourceEventHandler(object sender, GridNeedDataSourceEventArgs e);

    public class GridPageChangedEventArgs : EventArgs
    {
        public GridPageChangedEventArgs(int newPageIndex) { NewPageIndex = newPageIndex; }
        public int NewPageIndex { get; private set; }
    }

    public delegate void GridPageChangedEventHandler(object sender, GridPageChangedEventArgs e);

    public class GridDetailTableDataBindEventArgs : EventArgs
    {
        public GridDetailTableDataBindEventArgs(GridTableView detailTableView) { DetailTableView = detailTableView; }
        public GridTableView DetailTableView { get; private set; }
    }

    public delegate void GridDetailTableDataBindEventHandler(object sender, GridDetailTableDataBindEventArgs e);

    [ParseChildren(true), PersistChildren(false)]
    public class RadGrid : WebControl, INamingContainer, IPostBackEventHandler
    {
        public const string EditCommandName = "Edit";
        public const string UpdateCommandName = "Update";
        public const string CancelCommandName = "Cancel";
        public const string DeleteCommandName = "Delete";
        public const string InitInsertCommandName = "InitInsert";
        public const string PerformInsertCommandName = "PerformInsert";
        public const string PageCommandName = "Page";
        public const string SelectCommandName = "Select";

        readonly GridTableView masterTableView;
        bool built;

        public RadGrid() : base(HtmlTextWriterTag.Div) { masterTableView = new GridTableView(this); }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public GridTableView MasterTableView { get { return masterTableView; } }
        public GridColumnCollection Columns { get { return masterTableView.Columns; } }
        public List<GridDataItem> Items { get { return masterTableView.Items; } }
        public object DataSource { get { return masterTableView.DataSource; } set { masterTableView.DataSource = value; } }
        public bool AllowPaging { get; set; }
        public int PageSize { get; set; } = 10;
        // On by default, as the real control has it: the grids whose markup declares their columns turn it off.
        public bool AutoGenerateColumns { get; set; } = true;
        public bool AllowCustomPaging { get; set; }
        public int VirtualItemCount { get; set; }
        public bool AllowFilteringByColumn { get; set; }
        public bool ShowFooter { get { return MasterTableView.ShowFooter; } set { MasterTableView.ShowFooter = value; } }
        readonly GridClientSettings clientSettings = new GridClientSettings();
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public GridClientSettings ClientSettings { get { return clientSettings; } }
        readonly GridFilterMenu filterMenu = new GridFilterMenu();
        readonly GridPagerStyle pagerStyle = new GridPagerStyle();
        readonly GridExportSettings exportSettings = new GridExportSettings();
        public GridFilterMenu FilterMenu { get { return filterMenu; } }
        public GridPagerStyle PagerStyle { get { return pagerStyle; } }
        public GridExportSettings ExportSettings { get { return exportSettings; } }

        public List<GridDataItem> SelectedItems { get { return Items.FindAll(i => i.Selected); } }
        public GridIndexCollection SelectedIndexes { get { return new GridIndexCollection(this); } }

        public event GridNeedDataSourceEventHandler NeedDataSource;
        public event GridItemEventHandler ItemCreated;
        public event GridItemEventHandler ItemDataBound;
        public event GridCommandEventHandler ItemCommand;
        public event GridCommandEventHandler EditCommand;
        public event GridCommandEventHandler UpdateCommand;
        public event GridCommandEventHandler InsertCommand;
        public event GridCommandEventHandler DeleteCommand;
        public event GridCommandEventHandler CancelCommand;
        public event GridPageChangedEventHandler PageIndexChanged;
        public event EventHandler DataBound;
        public event EventHandler SelectedIndexChanged;
        public event GridDetailTableDataBindEventHandler DetailTableDataBind;

        /// <summary>The row a Select command chose, kept across post-backs as the grid keeps its selection.</summary>
        internal List<int> SelectedRows
        {
            get { List<int> list = ViewState["SelectedRows"] as List<int>; if (list == null) ViewState["SelectedRows"] = list = new List<int>(); return list; }
        }

        public List<int> EditIndexes
        {
            get { List<int> list = ViewState["EditIndexes"] as List<int>; if (list == null) ViewState["EditIndexes"] = list = new List<int>(); return list; }
        }

        internal void Select(GridItem item, bool value)
        {
            if (value) { foreach (GridDataItem other in Items) if (other != item) other.selected = false; SelectedRows.Clear(); SelectedRows.Add(item.ItemIndex); }
            else SelectedRows.Remove(item.ItemIndex);
        }

        internal void OnItemCreated(GridItemEventArgs e) { if (ItemCreated != null) ItemCreated(this, e); }
        internal void OnItemDataBound(GridItemEventArgs e) { if (ItemDataBound != null) ItemDataBound(this, e); }

        /// <summary>Asks the page for data again and builds the rows.</summary>
        public void Rebind() { Bind(GridRebindReason.ExplicitRebind); }

        /// <summary>
        /// A post-back aimed at the grid itself asks the page for its data again; a row clicked (RowClick:index, rendered
        /// on each row when row selection is on in ClientSettings) selects that row instead and raises SelectedIndexChanged;
        /// a Filter command filters the rows (Filter).
        /// </summary>
        public void RaisePostBackEvent(string eventArgument)
        {
            if (eventArgument != null && eventArgument.StartsWith(FilterArgument)) { Filter(eventArgument.Substring(FilterArgument.Length).Split(':')[0]); return; }
            int row;
            if (eventArgument == null || !eventArgument.StartsWith(RowClickArgument) || !int.TryParse(eventArgument.Substring(RowClickArgument.Length), out row)) { Rebind(); return; }
            if (row < 0 || row >= Items.Count) return;
            Items[row].Selected = true;
            ShowSelectedRow(Items[row]);
            if (SelectedIndexChanged != null) SelectedIndexChanged(this, EventArgs.Empty);
        }

        const string RowClickArgument = "RowClick:";
        const string FilterArgument = "Filter:";

        /// <summary>The filter row's values by column, kept across post-backs.</summary>
        Hashtable Filters { get { return ViewState["Filters"] as Hashtable ?? new Hashtable(); } }
        internal string FilterValue(string column) { return column == null ? null : Filters[column] as string; }

        /// <summary>A record is shown when the field of each filtered column contains the column's filter, in any case.</summary>
        internal bool Shows(object record)
        {
            foreach (DictionaryEntry filter in Filters)
            {
                GridColumn column = Columns.FindByUniqueName((string)filter.Key);
                if (column != null && DataSourceHelper.Field(record, column.DataField).IndexOf((string)filter.Value, StringComparison.OrdinalIgnoreCase) < 0) return false;
            }
            return true;
        }

        /// <summary>
        /// The Filter command of a filter box (Filter:column:function, which the screens' fireFilterCommand posts; their function
        /// is always Contains): the column is filtered by what its box holds, or no longer when it is empty, from the first page.
        /// </summary>
        void Filter(string column)
        {
            GridItem row = masterTableView.GetItems(GridItemType.FilteringItem).FirstOrDefault();
            TextBox box = row == null ? null : row.FindControl("FilterTextBox_" + column) as TextBox;
            if (box == null) return;
            Hashtable filters = new Hashtable(Filters);
            if (box.Text.Length == 0) filters.Remove(column); else filters[column] = box.Text;
            ViewState["Filters"] = filters;
            masterTableView.CurrentPageIndex = 0;
            Rebind();
        }

        /// <summary>
        /// What the pages' row-selected scripts do in the browser (this stand-in runs none): the page's text boxes and
        /// labels named as the grid's columns show the cells of the row clicked; a code box with a prefix box beside it
        /// (its name and _PREFIX) shows the code without its prefix (the ACTUALCODE column) where the row has one.
        /// </summary>
        void ShowSelectedRow(GridDataItem item)
        {
            foreach (GridColumn column in Columns)
            {
                ITextControl box = column.Key == null ? null : NamingContainer.FindControl(column.Key) as ITextControl;
                if (box != null && box != (object)this) box.Text = CellText(item, column.Key);
                if (box != null && NamingContainer.FindControl(column.Key + "_PREFIX") != null && Columns.FindByUniqueName("ACTUALCODE") != null && CellText(item, "ACTUALCODE").Length > 0)
                    box.Text = CellText(item, "ACTUALCODE");
            }
        }

        static string CellText(GridDataItem item, string column) { return System.Web.HttpUtility.HtmlDecode(item[column].Text).Replace('\u00a0', ' ').Trim(); }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            ItemDataBound += BuildDetailTables;
            ItemCreated += AddNewRecordButton;
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            if (!built && NeedDataSource != null) Bind(GridRebindReason.InitialLoad);
            if (ClientSettings.Selecting.AllowRowSelect)
                foreach (GridDataItem item in Items) item.Attributes["onclick"] = Page.ClientScript.GetPostBackEventReference(this, RowClickArgument + item.ItemIndex);
        }

        public override void DataBind()
        {
            OnDataBinding(EventArgs.Empty);
            Build();
            if (DataBound != null) DataBound(this, EventArgs.Empty);
        }

        void Bind(GridRebindReason reason)
        {
            if (NeedDataSource != null) NeedDataSource(this, new GridNeedDataSourceEventArgs(reason));
            Build();
            if (DataBound != null) DataBound(this, EventArgs.Empty);
        }

        void Build()
        {
            EnsureChildControls();
            // The rows are named afresh (the grid's naming restarts), so a grid built twice in a request (a search after
            // the post-back rebuild) names its rows as the next request rebuilds them and a box ticked in a row is read.
            masterTableView.Rows.Clear(); Controls.Clear(); Controls.Add(masterTableView);
            masterTableView.Build(DataSourceHelper.Rows(DataSource), EditIndexes);
            System.Data.DataView view = DataSourceHelper.Rows(DataSource) as System.Data.DataView;
            // Bound to nothing, it keeps that too: a plain post-back rebuilds it empty without asking the page (NeedDataSource).
            if (view != null) ViewState["Data"] = view.ToTable(); else if (DataSource == null) ViewState["Data"] = new System.Data.DataTable("Data");
            built = true;
        }

        protected override void CreateChildControls()
        {
            Controls.Clear();
            Controls.Add(masterTableView);
        }

        // A grid restores its rows with its view state, before the page's posted values are read: boxes of the page its
        // ItemDataBound fills from a row keep what was typed in them.
        internal StateBag State { get { return ViewState; } }

        protected override void LoadViewState(object savedState)
        {
            base.LoadViewState(savedState);
            if (Page != null && Page.IsPostBack && !built && ViewState["Data"] != null) { DataSource = ViewState["Data"]; Build(); }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The rows are built again on every request, so that the commands of their buttons reach the page: from the
            // data kept in the view state (LoadViewState), as a grid restores itself; the page is asked only without it.
            if (Page != null && Page.IsPostBack && !built && NeedDataSource != null) Bind(GridRebindReason.PostBackEvent);
        }

        internal void OnItemCommand(GridCommandEventArgs e)
        {
            if (ItemCommand != null) ItemCommand(this, e);
            if (e.Canceled) return;
            switch (e.CommandName)
            {
                case EditCommandName:
                    if (EditCommand != null) EditCommand(this, e);
                    if (!e.Canceled && e.Item.ItemIndex >= 0) { Edited(e.Item); Rebind(); }
                    break;
                case UpdateCommandName:
                    if (UpdateCommand != null) UpdateCommand(this, e);
                    if (!e.Canceled) { Edited(null); Rebind(); }
                    break;
                case InitInsertCommandName:
                    Inserted(e.Item.OwnerTableView, true); Rebind();
                    break;
                case PerformInsertCommandName:
                    if (InsertCommand != null) InsertCommand(this, e);
                    if (!e.Canceled) { Inserted(e.Item.OwnerTableView, false); Rebind(); }
                    break;
                case DeleteCommandName:
                    if (DeleteCommand != null) DeleteCommand(this, e);
                    if (!e.Canceled) Rebind();
                    break;
                case CancelCommandName:
                    if (CancelCommand != null) CancelCommand(this, e);
                    Edited(null); masterTableView.IsItemInserted = false; Inserted(e.Item.OwnerTableView, false); Rebind();
                    break;
                case SelectCommandName:
                    if (e.Item.ItemIndex >= 0) e.Item.Selected = true;
                    break;
                case PageCommandName:
                    int page = Convert.ToInt32(e.CommandArgument);
                    if (PageIndexChanged != null) PageIndexChanged(this, new GridPageChangedEventArgs(page));
                    masterTableView.CurrentPageIndex = page; Rebind();
                    break;
            }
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
}
