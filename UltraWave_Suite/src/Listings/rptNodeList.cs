/*
 * Binds the node-list layout to ReportClass through fixed name overrides, so a new instance is all
 * a caller needs.
 */
using CrystalDecisions.CrystalReports.Engine;

namespace UltraWave_Suite.Listings
{
    /// <summary>
    /// Typed wrapper over the node-list report layout.
    /// </summary>
    public class rptNodeList : ReportClass
    {
        public rptNodeList()
        {
        }

        public override string ResourceName
        {
            get
            {
                return "rptNodeList.rpt";
            }
            // Ignores assigned values, keeping the name fixed.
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
        /// The namespace-qualified resource name the layout is read from.
        /// </summary>
        public override string FullResourceName
        {
            get
            {
                return "UltraWave_Suite.Listings.rptNodeList.rpt";
            }
            set
            {
            }
        }
    }
}
