/*
 * Binds the alarm-mode count layout to the Crystal Reports ReportClass through fixed name
 * overrides, so creating an instance is all a caller does before handing it data.
 */
using CrystalDecisions.CrystalReports.Engine;

namespace UltraWave_Suite.Listings
{
    /// <summary>
    /// Typed wrapper over the alarm-mode count report layout.
    /// </summary>
    public class rptAlarmModeCount : ReportClass
    {
        public rptAlarmModeCount()
        {
        }

        public override string ResourceName
        {
            get
            {
                return "rptAlarmModeCount.rpt";
            }
            // Assignments are ignored, so the short name stays fixed.
            set
            {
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
            }
        }

        /// <summary>
        /// The namespace-qualified name under which the layout is looked up as an embedded
        /// resource.
        /// </summary>
        public override string FullResourceName
        {
            get
            {
                return "UltraWave_Suite.Listings.rptAlarmModeCount.rpt";
            }
            set
            {
            }
        }
    }
}
