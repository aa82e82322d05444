// Stand-in for more of Telerik.Web.UI that the root screens (HiringApplicant to MyAssessment) call: a tab
// that can be disabled, a tab strip bound to data whose selected tab follows the tab the page selects, the data row behind a combo box item, a grid's selected indexes, filter menu, pager
// style and export settings (an export sends the grid's data to the browser as a download), and
// display options of the combo box, time picker and numeric box.
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    public partial class RadTab
    {
        public bool Enabled { get; set; } = true;
    }

    /// <summary>A tab strip bound to data: DataBind makes one tab a row (text and value from the fields named).</summary>
    public partial class RadTabStrip
    {
        public object DataSource { get; set; }
        public string DataTextField { get; set; }
        public string DataValueField { get; set; }
        public string DataFieldID { get; set; }

        public override void DataBind()
        {
            OnDataBinding(EventArgs.Empty);
            System.Collections.IEnumerable data = DataSourceHelper.Rows(DataSource);
            if (data == null) return;
            Tabs.Clear();
            List<string> bound = new List<string>();
            foreach (object row in data)
            {
                RadTab tab = new RadTab(DataSourceHelper.Field(row, DataTextField), DataSourceHelper.Field(row, DataValueField));
                Tabs.Add(tab);
                bound.Add(tab.Text); bound.Add(tab.Value);
            }
            ViewState["BoundTabs"] = bound.ToArray();
        }

        /// <summary>A tab the page selects (tab.Selected = true) becomes the strip's selected tab, as with the real strip.</summary>
        protected override object SaveViewState()
        {
            int current = SelectedIndex, last = -1;
            for (int i = 0; i < Tabs.Count; i++)
                if (Tabs[i].Selected && (last < 0 || Tabs[i].SelectedAt > Tabs[last].SelectedAt)) last = i;
            if (last >= 0 && last != current) SelectedIndex = last;
            return base.SaveViewState();
        }

        /// <summary>Tabs made by DataBind come back on post-back from view state.</summary>
        protected override void LoadViewState(object savedState)
        {
            base.LoadViewState(savedState);
            string[] bound = ViewState["BoundTabs"] as string[];
            if (bound == null || Tabs.Count > 0) return;
            for (int i = 0; i + 1 < bound.Length; i += 2) Tabs.Add(new RadTab(bound[i], bound[i + 1]));
            int selected = SelectedIndex;
            if (selected < Tabs.Count) Tabs[selected].Selected = true;
        }
    }

    public partial class RadComboBoxItem
    {
        public object DataItem { get; internal set; }
    }

    public partial class RadComboBox
    {
        public bool OpenDropDownOnLoad { get; set; }
    }

    public partial class RadTimePicker
    {
        public bool ShowPopupOnFocus { get; set; }
    }

    public partial class NumberFormat
    {
        public int DecimalDigits { get; set; } = 2;
    }

    public partial class RadNumericTextBox
    {
        readonly NumberFormat numberFormat = new NumberFormat();
        public NumberFormat NumberFormat { get { return numberFormat; } }
        public double MaxValue { get; set; } = double.MaxValue;
    }

    /// <summary>The selected rows of a grid by index: adding an index selects that row.</summary>
    public partial class GridIndexCollection : IEnumerable<int>
    {
        readonly RadGrid grid;
        internal GridIndexCollection(RadGrid grid) { this.grid = grid; }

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

    public partial class GridFilterMenu
    {
        public bool Visible { get; set; } = true;
    }

    public partial class GridPagerStyle
    {
        public bool Visible { get; set; } = true;
    }

    public partial class GridPdfSettings
    {
        public Unit PageWidth { get; set; }
        public Unit PageHeight { get; set; }
        public Unit PageLeftMargin { get; set; }
        public Unit PageRightMargin { get; set; }
    }

    public partial class GridExportSettings
    {
        readonly GridPdfSettings pdf = new GridPdfSettings();
        public bool OpenInNewWindow { get; set; }
        public GridPdfSettings Pdf { get { return pdf; } }
    }

    public partial class RadGrid
    {
        readonly GridFilterMenu filterMenu = new GridFilterMenu();
        readonly GridPagerStyle pagerStyle = new GridPagerStyle();
        readonly GridExportSettings exportSettings = new GridExportSettings();

        public GridIndexCollection SelectedIndexes { get { return new GridIndexCollection(this); } }
        public GridFilterMenu FilterMenu { get { return filterMenu; } }
        public GridPagerStyle PagerStyle { get { return pagerStyle; } }
        public GridExportSettings ExportSettings { get { return exportSettings; } }
    }

    public partial class GridTableView
    {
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
    }
}
