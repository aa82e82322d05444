// Plain stand-in for more of the Crystal Reports runtime that the report screen of the root screens
// (Reimbursment to _Implement_Template: ViewReport) calls: viewer toolbar options, zoom and parameter fields,
// and report sections found by name.
using System.Collections.Generic;
using CrystalDecisions.Shared;

namespace CrystalDecisions.Web
{
    public partial class CrystalReportViewer
    {
        public bool EnableDrillDown { get; set; }
        public bool HasZoomFactorList { get; set; }
        public bool HasSearchButton { get; set; }
        public bool HasExportButton { get; set; }
        public bool HasPrintButton { get; set; }
        public bool SeparatePages { get; set; }
        public bool ShowAllPageIds { get; set; }
        public ParameterFields ParameterFieldInfo { get; set; }
        public void Zoom(int zoomLevel) { }
    }
}

namespace CrystalDecisions.CrystalReports.Engine
{
    public partial class Sections
    {
        readonly Dictionary<string, Section> byName = new Dictionary<string, Section>();
        public Section this[string name] { get { Section s; if (!byName.TryGetValue(name, out s)) byName[name] = s = new Section(); return s; } }
    }
}
