// Plain stand-in for CrystalDecisions.Web's report viewer (the Crystal Reports runtime): shows the
// title and the data tables of its report source and of its subreports as HTML tables; its toolbar options, zoom and parameter
// fields are taken and not shown.
using System.Collections.Generic;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace CrystalDecisions.Web
{
    public enum PrintMode { Pdf, ActiveX }

    public class CrystalReportViewer : WebControl
    {
        public object ReportSource { get; set; }
        public bool HasToggleGroupTreeButton { get; set; }
        public bool HasPageNavigationButtons { get; set; }
        public bool DisplayToolbar { get; set; }
        public PrintMode PrintMode { get; set; }
        public bool EnableDrillDown { get; set; }
        public bool HasZoomFactorList { get; set; }
        public bool HasSearchButton { get; set; }
        public bool HasExportButton { get; set; }
        public bool HasPrintButton { get; set; }
        public bool SeparatePages { get; set; }
        public bool ShowAllPageIds { get; set; }
        public ParameterFields ParameterFieldInfo { get; set; }
        public void Zoom(int zoomLevel) { }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            ReportDocument report = ReportSource as ReportDocument;
            // A source that is not a ReportDocument, such as a report file path, which the real
            // viewer loads and shows, renders nothing in this stub.
            if (report == null) return;
            if (!string.IsNullOrEmpty(report.SummaryInfo.ReportTitle))
            {
                writer.RenderBeginTag(HtmlTextWriterTag.H3);
                writer.WriteEncodedText(report.SummaryInfo.ReportTitle);
                writer.RenderEndTag();
            }
            List<ReportDocument> parts = new List<ReportDocument> { report };
            foreach (ReportDocument subreport in report.Subreports) parts.Add(subreport);
            foreach (ReportDocument part in parts)
            foreach (DataTable table in part.Data.Tables)
            {
                GridView grid = new GridView { DataSource = table, AutoGenerateColumns = true };
                grid.DataBind();
                grid.RenderControl(writer);
            }
        }
    }
}
