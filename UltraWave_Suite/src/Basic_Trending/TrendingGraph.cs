/*
 * Holds static lists of open static-trending forms, main graphs and overlays, plus one quick-view
 * slot; forms are found by measurement node ID and all are shut by closing each one.
 */
using System;
using System.Collections.Generic;

namespace UltraWave_Suite.Basic_Trending
{
    public class TrendingGraph
    {
        public static frmStaticTrending FindGraph_StatTrend(Int32 MainMeasurementNodeID)
        {
            // Returns the first form whose MainCategoryID matches, or null when none does.
            return GraphList_StatTrend.Find(delegate(frmStaticTrending frmObj)
                {
                    return frmObj.MainCategoryID == MainMeasurementNodeID;
                });
        }
        public static List<frmStaticTrending> FindOverlayGraphs(Int32 MainMeasurementNodeID)
        {
            // Returns every matching overlay form, or an empty list when none matches.
            return Overlay_StatTrend.FindAll(delegate(frmStaticTrending frmObj)
                {
                    return frmObj.MainCategoryID == MainMeasurementNodeID;
                });
        }
        public static List<frmStaticTrending> GraphList_StatTrend = new List<frmStaticTrending>();
        public static List<frmStaticTrending> Overlay_StatTrend = new List<frmStaticTrending>();
        public static frmStaticTrending QuickView = null;

        public static void RemoveGraph_StatTrend(frmStaticTrending Graph)
        {
            // Removes only the first occurrence; a form not in the list is ignored.
            if (GraphList_StatTrend.IndexOf(Graph) >= 0)
                GraphList_StatTrend.RemoveAt(GraphList_StatTrend.IndexOf(Graph));
        }

        public static void RemoveAllGraphs_StatTrend()
        {
            // Always closes index 0 again, so each loop ends only if Close takes that form out of
            // its list.
            while (GraphList_StatTrend.Count > 0)
            {
                GraphList_StatTrend[0].Close();
            }
            while (Overlay_StatTrend.Count > 0)
            {
                Overlay_StatTrend[0].Close();
            }
        }
    }
}
