// Stand-in for more of Telerik.Web.UI that the root screens (HiringApplicant to MyAssessment) call: a tab
// that can be disabled, the data row behind a combo box item, a grid's selected indexes, filter menu, pager
// style and export settings (an export sends the grid's rendered table to the browser as a download), and
// display options of the combo box, time picker and numeric box.
using System;
using System.Collections.Generic;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    public partial class RadTab
    {
        public bool Enabled { get; set; } = true;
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

        /// <summary>Sends the grid's rows, as the page renders them, to the browser as a file.</summary>
        void Export(string contentType, string extension)
        {
            HttpResponse response = HttpContext.Current.Response;
            StringWriter text = new StringWriter();
            RenderControl(new HtmlTextWriter(text));
            response.Clear();
            response.ContentType = contentType;
            response.AddHeader("Content-Disposition", "attachment; filename=" + OwnerGrid.ID + "." + extension);
            response.Write(text.ToString());
            response.End();
        }
    }
}
