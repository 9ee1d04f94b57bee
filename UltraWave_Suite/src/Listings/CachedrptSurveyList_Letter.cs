/*
 * Lets the Crystal Reports caching layer produce rptSurveyList_Letter reports through
 * ICachedReport. Each CreateReport call makes a fresh report bound to this component's Site, while
 * the properties fix caching as enabled, logon information as unshared and the timeout at the
 * library default.
 */
#pragma warning disable 1591

namespace UltraWave_Suite.Listings
{
    [global::System.Drawing.ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedrptSurveyList_Letter : global::System.ComponentModel.Component, CrystalDecisions.ReportSource.ICachedReport
    {
        public CachedrptSurveyList_Letter()
        {
        }

        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get
            {
                // Always true; this setter, like the other two, ignores assignments, so the
                // caching settings are fixed by this class.
                return true;
            }
            set
            {
                // do nothing
            }
        }

        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            get
            {
                // Always false, so logon information is not shared between cached instances;
                // assignments are ignored.
                return false;
            }
            set
            {
                // do nothing
            }
        }

        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual global::System.TimeSpan CacheTimeOut
        {
            get
            {
                // Uses the library's default timeout constant rather than a value of its own.
                return CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set
            {
                // do nothing
            }
        }

        public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
        {
            // A new report is built on every call and given this component's Site.
            rptSurveyList_Letter rptClass = new rptSurveyList_Letter();
            rptClass.Site = this.Site;
            return rptClass;
        }

        public virtual string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request)
        {
            // The default cache key
            return null;
        }
    }
}
#pragma warning restore 1591
