/*
 * Differs from repLubeConsumptionPeriod only in its resource names, which point ReportClass at the
 * _Letter .rpt layout embedded under this namespace.
 */
using CrystalDecisions.CrystalReports.Engine;

namespace UltraWave_Suite.Reports.Lube.ConsumptionByPeriod
{
    /// <summary>
    /// Typed wrapper over the lube consumption by period report layout, Letter paper.
    /// </summary>
    public class repLubeConsumptionPeriod_Letter : ReportClass
    {
        public repLubeConsumptionPeriod_Letter()
        {
        }

        public override string ResourceName
        {
            get
            {
                return "repLubeConsumptionPeriod_Letter.rpt";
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
                return "UltraWave_Suite.Reports.Lube.ConsumptionByPeriod.repLubeConsumptionPeriod_Letter.rpt";
            }
            set
            {
            }
        }
    }
}
