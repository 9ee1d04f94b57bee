/*
 * The Letter paper variant of the alarm-mode count layout, bound to ReportClass by fixed name
 * overrides that differ from the default layout only by the _Letter suffix.
 */
using CrystalDecisions.CrystalReports.Engine;

namespace UltraWave_Suite.Listings
{
    /// <summary>
    /// Typed wrapper over the alarm-mode count report layout, Letter paper.
    /// </summary>
    public class rptAlarmModeCount_Letter : ReportClass
    {
        public rptAlarmModeCount_Letter()
        {
        }

        public override string ResourceName
        {
            get
            {
                return "rptAlarmModeCount_Letter.rpt";
            }
            // Setting the name has no effect.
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
        /// Keeps the _Letter suffix, so this class loads its own layout and not the default one.
        /// </summary>
        public override string FullResourceName
        {
            get
            {
                return "UltraWave_Suite.Listings.rptAlarmModeCount_Letter.rpt";
            }
            set
            {
            }
        }
    }
}
