/*
 * Thin pass-through that hands the filter text and root id list, unchanged, to a
 * LubeConsumptionDataAccess created with this object, and returns its per-grease-type totals.
 */
using System.Collections.Generic;

namespace UltraWave_Suite.Reports.Lube.ConsumptionByPeriod
{
    public class LubeConsumptionPeriodBusinessLogic
    {
        //*****************************************************************************
        //GetOverallLubeConsumptionByPeriodPerLubeType
        //Returns a list with the lube consumption in a selected Period per LubeType
        //*****************************************************************************
        private LubeConsumptionDataAccess _DataAccess = new LubeConsumptionDataAccess();
        public List<LubeConsumption> GetOVerallLubeConsumptionByPeriodPerLubeType(string FilterCondition, string RootIds)
        {
            // No checks or changes are made here, so both strings reach the SQL text exactly as
            // the caller gave them.
            return _DataAccess.GetOverallLubeConsumptionByPeriodPerLubeType(FilterCondition, RootIds);
        }
    }
}
