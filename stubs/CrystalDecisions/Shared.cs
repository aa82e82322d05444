// Plain stand-in for CrystalDecisions.Shared and CrystalDecisions.ReportSource (the Crystal Reports
// runtime): logon information, report object kinds, parameter fields and the cached-report contract.
using System;

namespace CrystalDecisions.Shared
{
    public partial class ConnectionInfo
    {
        public string ServerName { get; set; }
        public string DatabaseName { get; set; }
        public string UserID { get; set; }
        public string Password { get; set; }
    }

    public partial class TableLogOnInfo
    {
        public TableLogOnInfo() { ConnectionInfo = new ConnectionInfo(); }
        public ConnectionInfo ConnectionInfo { get; set; }
    }

    public enum ReportObjectKind { FieldObject, TextObject, SubreportObject }

    public interface IParameterField
    {
        string Name { get; }
        object CurrentValue { get; }
    }

    public partial class RequestContext { }
}

namespace CrystalDecisions.ReportSource
{
    public interface ICachedReport
    {
        bool IsCacheable { get; set; }
        bool ShareDBLogonInfo { get; set; }
        TimeSpan CacheTimeOut { get; set; }
        CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport();
        string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request);
    }

    public static class CachedReportConstants
    {
        public static readonly TimeSpan DEFAULT_TIMEOUT = TimeSpan.FromHours(6);
    }
}
