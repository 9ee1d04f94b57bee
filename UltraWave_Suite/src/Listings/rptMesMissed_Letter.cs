/*
 * The Letter paper variant of the missed-measurement layout, whose fixed name overrides differ
 * from the default only by the _Letter suffix.
 */
using CrystalDecisions.CrystalReports.Engine;

namespace UltraWave_Suite.Listings
{
    /// <summary>
    /// Typed wrapper over the missed-measurement report layout, Letter paper.
    /// </summary>
    public class rptMesMissed_Letter : ReportClass
    {
        public rptMesMissed_Letter()
        {
        }

        public override string ResourceName
        {
            get
            {
                return "rptMesMissed_Letter.rpt";
            }
            // Assignments are dropped, so the name stays fixed.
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
        /// The _Letter suffix makes this class load its own layout rather than the default one.
        /// </summary>
        public override string FullResourceName
        {
            get
            {
                return "UltraWave_Suite.Listings.rptMesMissed_Letter.rpt";
            }
            set
            {
            }
        }
    }
}
