// Stand-in for Telerik.Web.UI's RadGrid: a data grid built on System.Web's Table. It asks its page for
// data (NeedDataSource) or takes a DataSource, renders a row a record under the declared columns, keeps
// the data key values, and turns the commands of buttons in its rows into ItemCommand, EditCommand,
// UpdateCommand, InsertCommand, DeleteCommand and page changes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    public enum GridItemType { Header, Footer, Item, AlternatingItem, EditItem, EditFormItem, FilteringItem, CommandItem, NoRecordsItem }
    public enum GridRebindReason { InitialLoad, ExplicitRebind, PostBackEvent }

    public partial class GridColumn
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
                cell.Text = value == null || value is DBNull ? "&nbsp;"
                    : System.Web.HttpUtility.HtmlEncode(string.IsNullOrEmpty(DataFormatString) ? Convert.ToString(value) : string.Format(DataFormatString, value));
        }
    }

    public partial class GridBoundColumn : GridColumn { }

    public partial class GridTemplateColumn : GridColumn
    {
        [PersistenceMode(PersistenceMode.InnerProperty), TemplateContainer(typeof(GridItem))]
        public ITemplate ItemTemplate { get; set; }
        [PersistenceMode(PersistenceMode.InnerProperty), TemplateContainer(typeof(GridItem))]
        public ITemplate EditItemTemplate { get; set; }

        internal override void InitializeCell(TableCell cell, GridItem item)
        {
            ITemplate template = item.IsInEditMode && EditItemTemplate != null ? EditItemTemplate : ItemTemplate;
            if (template != null) template.InstantiateIn(cell);
        }
    }

    public partial class GridButtonColumn : GridColumn
    {
        public string CommandName { get; set; }
        public string Text { get; set; }

        internal override void InitializeCell(TableCell cell, GridItem item)
        {
            if (item.IsInEditMode) return;
            cell.Controls.Add(new LinkButton { Text = Text ?? CommandName, CommandName = CommandName, CausesValidation = false });
        }
    }

    public partial class GridEditCommandColumn : GridColumn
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

    public partial class GridColumnCollection : List<GridColumn> { }

    /// <summary>Row selection: with AllowRowSelect a row clicked is selected (see RadGrid.RaisePostBackEvent).</summary>
    public partial class GridClientSelectingSettings
    {
        public bool AllowRowSelect { get; set; }
    }

    public partial class GridClientSettings
    {
        readonly GridClientSelectingSettings selecting = new GridClientSelectingSettings();
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public GridClientSelectingSettings Selecting { get { return selecting; } }
    }

    public partial class GridCommandItemSettings
    {
        public bool ShowAddNewRecordButton { get; set; } = true;
        public bool ShowRefreshButton { get; set; } = true;
    }

    /// <summary>A row of the grid; cells are found by their column's unique name.</summary>
    public partial class GridItem : TableRow, INamingContainer, IDataItemContainer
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

        protected override bool OnBubbleEvent(object source, EventArgs args)
        {
            CommandEventArgs command = args as CommandEventArgs;
            if (command == null) return false;
            OwnerTableView.OwnerGrid.OnItemCommand(new GridCommandEventArgs(this, source, command));
            return true;
        }
    }

    public partial class GridEditableItem : GridItem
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
    }

    public partial class GridDataItem : GridEditableItem
    {
        public GridDataItem(GridTableView ownerTableView, int itemIndex, GridItemType itemType) : base(ownerTableView, itemIndex, itemType) { }
    }

    public partial class GridDataInsertItem : GridDataItem
    {
        public GridDataInsertItem(GridTableView ownerTableView) : base(ownerTableView, -1, GridItemType.EditItem) { Edit = true; }
    }

    public partial class GridHeaderItem : GridItem
    {
        public GridHeaderItem(GridTableView ownerTableView) : base(ownerTableView, -1, GridItemType.Header) { }
    }

    public partial class GridFooterItem : GridItem
    {
        public GridFooterItem(GridTableView ownerTableView) : base(ownerTableView, -1, GridItemType.Footer) { }
    }

    public partial class GridDataKeyArray : List<Hashtable> { }

    /// <summary>A table of the grid: its columns, its data key names and values, and its rows.</summary>
    public partial class GridTableView : Table
    {
        // Made anew by each build, so a loop over the rows that binds the grid again goes on over the rows it began with.
        List<GridDataItem> items = new List<GridDataItem>();
        readonly GridDataKeyArray dataKeyValues = new GridDataKeyArray();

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

        public GridColumn GetColumn(string columnUniqueName)
        {
            GridColumn column = Columns.Find(c => c.Key == columnUniqueName);
            if (column == null) throw new InvalidOperationException("Cannot find a column with UniqueName '" + columnUniqueName + "'");
            return column;
        }

        public void Rebind() { OwnerGrid.Rebind(); }

        /// <summary>Builds the rows from the data: header, insert row, a row a record, footer.</summary>
        internal void Build(IEnumerable data, ICollection<int> editIndexes)
        {
            Rows.Clear(); items = new List<GridDataItem>(); dataKeyValues.Clear(); InsertItem = null;
            // AutoGenerateColumns: a bound column for each column of the data the markup does not declare, after the declared
            // ones, named by the data column; columns the data hides (ColumnMapping Hidden) are kept but not shown.
            Columns.RemoveAll(c => c.Generated);
            System.Data.DataView view = data as System.Data.DataView;
            if (OwnerGrid.AutoGenerateColumns && view != null)
                foreach (System.Data.DataColumn c in view.Table.Columns)
                    if (!Columns.Exists(k => k.Key == c.ColumnName))
                        Columns.Add(new GridBoundColumn { DataField = c.ColumnName, UniqueName = c.ColumnName, HeaderText = c.ColumnName, Display = c.ColumnMapping != System.Data.MappingType.Hidden, Generated = true });
            GridHeaderItem header = new GridHeaderItem(this);
            foreach (GridColumn column in Columns)
                if (column.Visible) header.Cells.Add(new TableHeaderCell { Text = column.HeaderText, Visible = column.Display });
            AddItem(header);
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
                // The footer is bound with the rows: the page fills its add controls in ItemDataBound.
                GridFooterItem footer = new GridFooterItem(this);
                AddItem(footer);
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

    public partial class GridItemEventArgs : EventArgs
    {
        public GridItemEventArgs(GridItem item) { Item = item; }
        public GridItem Item { get; private set; }
    }

    public delegate void GridItemEventHandler(object sender, GridItemEventArgs e);

    public partial class GridCommandEventArgs : CommandEventArgs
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

    public partial class GridNeedDataSourceEventArgs : EventArgs
    {
        public GridNeedDataSourceEventArgs(GridRebindReason rebindReason) { RebindReason = rebindReason; }
        public GridRebindReason RebindReason { get; private set; }
    }

    public delegate void GridNeedDataSourceEventHandler(object sender, GridNeedDataSourceEventArgs e);

    public partial class GridPageChangedEventArgs : EventArgs
    {
        public GridPageChangedEventArgs(int newPageIndex) { NewPageIndex = newPageIndex; }
        public int NewPageIndex { get; private set; }
    }

    public delegate void GridPageChangedEventHandler(object sender, GridPageChangedEventArgs e);

    [ParseChildren(true), PersistChildren(false)]
    public partial class RadGrid : WebControl, INamingContainer, IPostBackEventHandler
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
        public bool AutoGenerateColumns { get; set; }
        readonly GridClientSettings clientSettings = new GridClientSettings();
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public GridClientSettings ClientSettings { get { return clientSettings; } }

        public List<GridDataItem> SelectedItems { get { return Items.FindAll(i => i.Selected); } }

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
        /// on each row when row selection is on in ClientSettings) selects that row instead and raises SelectedIndexChanged.
        /// </summary>
        public void RaisePostBackEvent(string eventArgument)
        {
            int row;
            if (eventArgument == null || !eventArgument.StartsWith(RowClickArgument) || !int.TryParse(eventArgument.Substring(RowClickArgument.Length), out row)) { Rebind(); return; }
            if (row < 0 || row >= Items.Count) return;
            Items[row].Selected = true;
            ShowSelectedRow(Items[row]);
            if (SelectedIndexChanged != null) SelectedIndexChanged(this, EventArgs.Empty);
        }

        const string RowClickArgument = "RowClick:";

        /// <summary>
        /// What the pages' row-selected scripts do in the browser (this stand-in runs none): the page's text boxes and
        /// labels named as the grid's columns show the cells of the row clicked.
        /// </summary>
        void ShowSelectedRow(GridDataItem item)
        {
            foreach (GridColumn column in Columns)
            {
                ITextControl box = column.Key == null ? null : NamingContainer.FindControl(column.Key) as ITextControl;
                if (box != null && box != (object)this) box.Text = System.Web.HttpUtility.HtmlDecode(item[column.Key].Text).Replace('\u00a0', ' ').Trim();
            }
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
            // The rows are built again on every request, so that the commands of their buttons reach the page:
            // from the data kept in the view state, as a grid restores itself; the page is asked only without it.
            if (Page != null && Page.IsPostBack && !built)
            {
                if (ViewState["Data"] != null) { DataSource = ViewState["Data"]; Build(); }
                else if (NeedDataSource != null) Bind(GridRebindReason.PostBackEvent);
            }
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
    }
}
