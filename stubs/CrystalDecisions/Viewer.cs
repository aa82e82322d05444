// Plain stand-in for CrystalDecisions.Web's report viewer (the Crystal Reports runtime): shows the
// title and the data tables of its report source as HTML tables.
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using CrystalDecisions.CrystalReports.Engine;

namespace CrystalDecisions.Web
{
    public enum PrintMode { Pdf, ActiveX }

    public partial class CrystalReportViewer : WebControl
    {
        public object ReportSource { get; set; }
        public bool HasToggleGroupTreeButton { get; set; }
        public bool HasPageNavigationButtons { get; set; }
        public bool DisplayToolbar { get; set; }
        public PrintMode PrintMode { get; set; }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            ReportDocument report = ReportSource as ReportDocument;
            if (report == null) return;
            if (!string.IsNullOrEmpty(report.SummaryInfo.ReportTitle))
            {
                writer.RenderBeginTag(HtmlTextWriterTag.H3);
                writer.WriteEncodedText(report.SummaryInfo.ReportTitle);
                writer.RenderEndTag();
            }
            foreach (DataTable table in report.Data.Tables)
            {
                GridView grid = new GridView { DataSource = table, AutoGenerateColumns = true };
                grid.DataBind();
                grid.RenderControl(writer);
            }
        }
    }
}
