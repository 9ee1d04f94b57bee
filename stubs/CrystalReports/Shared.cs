// Stand-in for Crystal Reports' shared types and cached report source (CrystalDecisions.Shared, CrystalDecisions.ReportSource).
using System;
using CrystalDecisions.CrystalReports.Engine;

namespace CrystalDecisions.Shared
{
    public interface IParameterField
    {
        string Name { get; }
        object Value { get; set; }
    }

    /// <summary>The request a cached report builds its cache key from; the stand-in keeps no cache.</summary>
    public class RequestContext
    {
    }

    /// <summary>Named by the generated classes' toolbox bitmap only.</summary>
    public class ExportOptions
    {
    }

    public enum ExportFormatType
    {
        NoFormat,
        PortableDocFormat,
        Excel,
        ExcelRecord,
        WordForWindows,
        RichText
    }
}

namespace CrystalDecisions.ReportSource
{
    /// <summary>A component that hands out new report instances (the viewer takes it as a report source).</summary>
    public interface ICachedReport
    {
        bool IsCacheable { get; set; }
        bool ShareDBLogonInfo { get; set; }
        TimeSpan CacheTimeOut { get; set; }
        ReportDocument CreateReport();
        string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request);
    }

    public static class CachedReportConstants
    {
        public static readonly TimeSpan DEFAULT_TIMEOUT = TimeSpan.FromMinutes(10);
    }
}
