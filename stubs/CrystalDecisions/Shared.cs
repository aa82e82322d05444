// Plain stand-in for CrystalDecisions.Shared and CrystalDecisions.ReportSource (the Crystal Reports
// runtime): logon information, report object kinds, parameter fields (with their current discrete values,
// handed to the report viewer), the export options type and the cached-report contract.
using System;
using System.Collections.Generic;

namespace CrystalDecisions.Shared
{
    public class ConnectionInfo
    {
        public string ServerName { get; set; }
        public string DatabaseName { get; set; }
        public string UserID { get; set; }
        public string Password { get; set; }
    }

    public class TableLogOnInfo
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

    public class RequestContext { }

    public class ParameterValue { }

    public class ParameterDiscreteValue : ParameterValue
    {
        public object Value { get; set; }
    }

    public class ParameterValues : List<ParameterValue> { }

    public class ParameterField
    {
        readonly ParameterValues currentValues = new ParameterValues();
        public string Name { get; set; }
        public ParameterValues CurrentValues { get { return currentValues; } }
    }

    public class ParameterFields : List<ParameterField> { }

    /// <summary>
    /// This stub's export options hold no settings, unlike Crystal Reports, whose export options
    /// carry the export format and destination.
    /// </summary>
    public class ExportOptions { }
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
