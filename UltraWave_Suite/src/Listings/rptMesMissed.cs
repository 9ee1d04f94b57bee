/*
 * Binds the missed-measurement layout to ReportClass through fixed name overrides; a caller only
 * creates an instance and gives it data.
 */
using CrystalDecisions.CrystalReports.Engine;

namespace UltraWave_Suite.Listings
{
    /// <summary>
    /// Typed wrapper over the missed-measurement report layout.
    /// </summary>
    public class rptMesMissed : ReportClass
    {
        public rptMesMissed()
        {
        }

        public override string ResourceName
        {
            get
            {
                return "rptMesMissed.rpt";
            }
            // Ignores any assigned value, so the name cannot change.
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
        /// The qualified resource name the layout is read from; it must match the embedded file.
        /// </summary>
        public override string FullResourceName
        {
            get
            {
                return "UltraWave_Suite.Listings.rptMesMissed.rpt";
            }
            set
            {
            }
        }
    }
}
