/*
 * ReportClass finds the layout through the resource names below; the full name is this namespace
 * plus the .rpt file name, matching the embedded resource.
 */
using CrystalDecisions.CrystalReports.Engine;

namespace UltraWave_Suite.Reports.Lube.ConsumptionByPeriod
{
    /// <summary>
    /// Typed wrapper over the lube consumption by period report layout.
    /// </summary>
    public class repLubeConsumptionPeriod : ReportClass
    {
        public repLubeConsumptionPeriod()
        {
        }

        public override string ResourceName
        {
            get
            {
                return "repLubeConsumptionPeriod.rpt";
            }
            // The setters discard the value, so the resource names and NewGenerator stay fixed
            // whatever a caller assigns.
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
                return "UltraWave_Suite.Reports.Lube.ConsumptionByPeriod.repLubeConsumptionPeriod.rpt";
            }
            set
            {
            }
        }
    }
}
