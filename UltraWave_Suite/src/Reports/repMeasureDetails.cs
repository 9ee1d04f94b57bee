/*
 * ReportClass finds the layout through the resource names below; the full name is this namespace
 * plus the .rpt file name.
 */
using CrystalDecisions.CrystalReports.Engine;

namespace UltraWave_Suite.Reports
{
    /// <summary>
    /// Typed wrapper over the measurement details report layout.
    /// </summary>
    public class repMeasureDetails : ReportClass
    {
        public repMeasureDetails()
        {
        }

        public override string ResourceName
        {
            get
            {
                return "repMeasureDetails.rpt";
            }
            // Assignments are ignored, so the resource names and NewGenerator cannot be changed by
            // callers.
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

        public override string FullResourceName
        {
            get
            {
                return "UltraWave_Suite.Reports.repMeasureDetails.rpt";
            }
            set
            {
            }
        }
    }
}
