/*
 * Typed Crystal Reports wrapper for the embedded repLubeConsumptionComparison.rpt layout, plus a
 * cacheable component that produces it. The report class fixes its resource names. It gives
 * callers typed access to the layout's five sections and nine parameter fields by position instead
 * of by name lookups. The cached class reports the report as cacheable, does not share database
 * logon, and uses the library's default timeout. Each CreateReport call builds a fresh report
 * instance that carries the component's Site.
 */
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace UltraWave_Suite.Reports.Lube.ConsumptionComparison
{
    /// <summary>
    /// Summary description for repLubeConsumptionComparison.
    /// </summary>
    public class repLubeConsumptionComparison : ReportClass
    {
        public repLubeConsumptionComparison() : base()
        {
        }

        /// <summary>
        /// The setters of this property and the next two ignore the value, so the resource binding
        /// cannot be changed at run time.
        /// </summary>
        public override string ResourceName
        {
            get
            {
                return "repLubeConsumptionComparison.rpt";
            }
            set
            {
                // do nothing
            }
        }

        public override bool NewGenerator
        {
            get
            {
                return true;
            }
            set
            {
                // do nothing
            }
        }

        /// <summary>
        /// The namespace-qualified form of ResourceName, naming the same .rpt as an embedded
        /// resource.
        /// </summary>
        public override string FullResourceName
        {
            get
            {
                return "UltraWave_Suite.Reports.Lube.ConsumptionComparison.repLubeConsumptionComparison.rpt";
            }
            set
            {
                // do nothing
            }
        }

        #region Class properties

        /// <summary>
        /// Section1 to Section5 are taken by index 0 to 4 from ReportDefinition.Sections, so they
        /// follow the section order stored in the .rpt.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section1
        {
            get
            {
                return ReportDefinition.Sections[0];
            }
        }

        [BrowsableAttribute(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section2
        {
            get
            {
                return ReportDefinition.Sections[1];
            }
        }

        [BrowsableAttribute(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section3
        {
            get
            {
                return ReportDefinition.Sections[2];
            }
        }
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section4
        {
            get
            {
                return ReportDefinition.Sections[3];
            }
        }
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section5
        {
            get
            {
                return ReportDefinition.Sections[4];
            }
        }

        /// <summary>
        /// The parameter properties map to ParameterFields by position 0 to 8. If parameters in the
        /// .rpt are added, removed or reordered, these names point at different fields.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_UserName
        {
            get
            {
                return DataDefinition.ParameterFields[0];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_dbname
        {
            get
            {
                return DataDefinition.ParameterFields[1];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_PrintDate
        {
            get
            {
                return DataDefinition.ParameterFields[2];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_repdate
        {
            get
            {
                return DataDefinition.ParameterFields[3];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_reptitle
        {
            get
            {
                return DataDefinition.ParameterFields[4];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_CompanyName
        {
            get
            {
                return DataDefinition.ParameterFields[5];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Text_GraphTitle
        {
            get
            {
                return DataDefinition.ParameterFields[6];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Text_XAxisTitle
        {
            get
            {
                return DataDefinition.ParameterFields[7];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Text_YAxisTitle
        {
            get
            {
                return DataDefinition.ParameterFields[8];
            }
        }

        #endregion
    }

    /// <summary>
    /// Component implementing ICachedReport for this report; the setters below discard their
    /// values, so its caching settings stay fixed.
    /// </summary>
    [ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedrepLubeConsumptionComparison : Component, ICachedReport
    {
        public CachedrepLubeConsumptionComparison()
        {
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get
            {
                return true;
            }
            set
            {
            }

        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            get
            {
                return false;
            }
            set
            {
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual TimeSpan CacheTimeOut
        {
            get
            {
                // Uses the default timeout constant from CachedReportConstants.
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set
            {
            }
        }

        /// <summary>
        /// Each call returns a new repLubeConsumptionComparison carrying this component's Site, so
        /// no report instance is shared between calls.
        /// </summary>
        public virtual ReportDocument CreateReport()
        {
            repLubeConsumptionComparison rpt = new repLubeConsumptionComparison();
            rpt.Site = this.Site;
            return rpt;
        }

        /// <summary>
        /// Always returns null, supplying no custom cache key.
        /// </summary>
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            String key = null;

            return key;
        }
    }
}
