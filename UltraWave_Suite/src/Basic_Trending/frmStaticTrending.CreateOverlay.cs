/*
 * Builds the overlay curves of the static trending graph, one category node at a time from
 * _GraphManager.OverlayCategoryList, pairing the first three nodes with the first, second and
 * third overlay settings lists and layer-data tables. For each node that has data, its sensor
 * group selects a block. That block reads per-curve visibility settings into form fields and then
 * calls one Add...Layer method per curve whose column is present in the table. The curve named by
 * _PriorAlarmCurve is added first and without its visibility check; the rest follow in a fixed
 * order and only when enabled. When _IsXAxisSynchronized is set, each curve gets its own key built
 * from the node ID and a suffix; otherwise every curve uses paneKey. Failures other than those of
 * the per-curve visibility lookups end the run and are rethrown wrapped.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using UltraWave_Suite.Graph;
using UltraWave_Suite.Node;
using UltraWave_Suite.SystemConfig;
using UltraWave_Suite.Sensor;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabbedMdi;
using Infragistics.Win.UltraWinTabControl;
using Gigasoft.ProEssentials.Enums;

namespace UltraWave_Suite.Basic_Trending
{
    public partial class frmStaticTrending : Form
    {
        /// <summary>
        /// Takes paneKey as the key under which curves are added when the x axis is not
        /// synchronized, and xAxisFormat, which is handed unchanged to every Add...Layer call.
        /// Returns nothing: its effects are the layers added through those calls and the
        /// _ShowOverlay... fields it assigns. With an empty OverlayCategoryList the loop body never
        /// runs, so no field is assigned and no curve is added.
        /// </summary>
        private void CreateOverlay(string paneKey, Graph.Graph.AxisFormat xAxisFormat)
        {
            // This outer try covers the whole loop. Each per-curve flag lookup below has its own
            // catch. The layer-data retrieval, the ShowAlarms and ShowEvents lookups and every
            // Add...Layer call do not, so an exception from any of them reaches the outer catch at
            // the end.
            try
            {
                // One instance is created per call and shared by every flag lookup in the loop;
                // each lookup receives the settings list of the overlay currently being processed.
                SysConfigBusinessLogic sysConfigBL = new SysConfigBusinessLogic();

                // j is both the position in OverlayCategoryList and the overlay slot: j = 0 uses
                // the first overlay settings and data, j = 1 the second, j = 2 the third. Nodes
                // are processed strictly in list order, and every flag field set inside the body
                // is overwritten by later passes that reach the same assignment.
                for (int j = 0; j < _GraphManager.OverlayCategoryList.Count; j++)
                {
                    // These locals are declared inside the loop, so each pass starts with null
                    // settings and null data; nothing from the previous node carries over except
                    // the form fields assigned below.
                    List<SysConfig> overlaySettings = null;
                    // The node supplies the sensor group and the IsLubeSense marker that select a
                    // block below, and its NodeID forms the synchronized curve keys.
                    MeasurementNode categoryNode = _GraphManager.OverlayCategoryList[j];
                    DataTable dtOverlayData = null;

                    // Maps the list index to an overlay slot. Each slot has its own settings list
                    // on _GraphManager and its own layer-data table, fetched by
                    // RetrieveGraphLayerData with the matching LayerTypes value.
                    switch (j)
                    {
                        // Example: a list holding two nodes gives passes with j = 0 and j = 1, so
                        // only the First_Overlay and Second_Overlay tables are requested and the
                        // Third_Overlay table is not fetched in this call.
                        case 0:
                            // This settings list is used for the flag lookups and is also passed
                            // to every Add...Layer call made for this node.
                            overlaySettings = _GraphManager.OverlayOneSettings;
                            dtOverlayData = _GraphManager.RetrieveGraphLayerData(StatTrendBusinessLogic.LayerTypes.First_Overlay);
                            break;
                        case 1:
                            overlaySettings = _GraphManager.OverlayTwoSettings;
                            dtOverlayData = _GraphManager.RetrieveGraphLayerData(StatTrendBusinessLogic.LayerTypes.Second_Overlay);
                            break;
                        case 2:
                            overlaySettings = _GraphManager.OverlayThreeSettings;
                            dtOverlayData = _GraphManager.RetrieveGraphLayerData(StatTrendBusinessLogic.LayerTypes.Third_Overlay);
                            break;
                        // For a fourth or later node (j of 3 or more), neither local is assigned,
                        // so overlaySettings and dtOverlayData stay null. The alarm and event
                        // lookups still run with a null settings list, and the null-data check
                        // below then skips every curve for that node.
                        default:
                            break;
                    }

                    // Reads the ShowAlarms setting and converts it in two steps. Convert.ToInt32
                    // yields a number, and Convert.ToBoolean maps 0 to false and any other value
                    // to true, so "1" and "2" both give true. Unlike the curve flags, this lookup
                    // has no catch of its own. The field is reassigned on every pass, so after the
                    // loop it holds the value read for the last node.
                    _ShowOverlayAlarms = Convert.ToBoolean(Convert.ToInt32(sysConfigBL.RetrieveGraphOverlaySetting(overlaySettings,
                        SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowAlarms)));

                    // Same two-step conversion for ShowEvents, also without a local catch: a
                    // setting that cannot be read as an integer ends the whole method through the
                    // outer catch. This field is likewise overwritten per node.
                    _ShowOverlayEvents = Convert.ToBoolean(Convert.ToInt32(sysConfigBL.RetrieveGraphOverlaySetting(overlaySettings,
                        SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowEvents)));

                    // overlayKey is reset to paneKey for each node. It changes only when
                    // _IsXAxisSynchronized is true; then each curve block overwrites it just
                    // before its Add call. Otherwise every curve of every node is added under
                    // paneKey. Example: paneKey "P1", node ID 7, synchronized: keys "7-USRMS",
                    // "7-USPeak"; not synchronized: both "P1".
                    string overlayKey = paneKey;
                    // Null data occurs at least for nodes past the third, as shown above.
                    // Everything from here to the end of the pass, flag reads included, is skipped
                    // for such a node, so the curve flag fields keep whatever the previous node
                    // set.
                    if (dtOverlayData != null)
                    {
                        // && binds tighter than ||, so this reads (Ultrasound_Basic and not
                        // LubeSense) or Acoustic_Basic. An Acoustic_Basic node enters here
                        // whatever IsLubeSense says. An Ultrasound_Basic node enters exactly one of
                        // this block and the LubeSense block below.
                        if (categoryNode.CategoryDetail.CategorySensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Ultrasound_Basic &&
                            !(categoryNode.CategoryDetail.CategorySensor.IsLubeSense) ||
                            categoryNode.CategoryDetail.CategorySensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Acoustic_Basic)
                        {
                            // Each visibility flag is read in its own try, so one unreadable
                            // setting does not stop the other flags or the curves. On any
                            // exception the flag falls back to true, meaning that curve is shown.
                            try
                            {
                                // USRMS visibility is read on every path through this block, but
                                // the switch below consults it only when _PriorAlarmCurve is not
                                // "USRMS"; when it is, the USRMS curve is added regardless of this
                                // flag.
                                _ShowOverlayUSRMSLayer = Convert.ToBoolean(Convert.ToInt32(sysConfigBL.RetrieveGraphOverlaySetting(overlaySettings,
                                    SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowUSRMSAxis)));
                            }
                            catch (System.Exception exc)
                            {
                                // The true fallback applies only when the lookup or conversion
                                // throws, for example on text that is not an integer. If the
                                // lookup returns null, Convert.ToInt32 gives 0 without throwing,
                                // so the flag becomes false and the curve is hidden instead.
                                _ShowOverlayUSRMSLayer = true;
                            }

                            try
                            {
                                // Controls the USMaxRMS curve. Every branch of the switch checks
                                // it except "USMaxRMS", which adds that curve first without it.
                                _ShowOverlayUSMaxRMSLayer = Convert.ToBoolean(Convert.ToInt32(sysConfigBL.RetrieveGraphOverlaySetting(overlaySettings,
                                    SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowUSMaxRMSAxis)));
                            }
                            catch (System.Exception exc)
                            {
                                _ShowOverlayUSMaxRMSLayer = true;
                            }

                            try
                            {
                                // The USPeak curve flag comes from the ShowUSRealPeakAxis setting
                                // and gates the USPeak column below.
                                _ShowOverlayUSPeakLayer = Convert.ToBoolean(Convert.ToInt32(sysConfigBL.RetrieveGraphOverlaySetting(overlaySettings,
                                    SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowUSRealPeakAxis)));
                            }
                            catch (System.Exception exc)
                            {
                                _ShowOverlayUSPeakLayer = true;
                            }

                            try
                            {
                                // The USCrest curve flag comes from the ShowUSCrestFacAxis setting
                                // and gates the USCrestFactor column below.
                                _ShowOverlayUSCrestLayer = Convert.ToBoolean(Convert.ToInt32(sysConfigBL.RetrieveGraphOverlaySetting(overlaySettings,
                                    SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowUSCrestFacAxis)));
                            }
                            catch (System.Exception exc)
                            {
                                _ShowOverlayUSCrestLayer = true;
                            }

                            // _PriorAlarmCurve chooses which curve of this node is added first.
                            // The matching case adds that curve whenever its column exists,
                            // ignoring its visibility flag, then adds each other curve only if it
                            // has both its column and its flag. A null value, or one that matches
                            // no case (including names used by other sensor groups, such as
                            // "RPM"), lands in default, where every curve is gated. Matching is
                            // exact and case-sensitive.
                            switch (_PriorAlarmCurve)
                            {
                                // Order here: USRMS with a column check only, then USMaxRMS,
                                // USPeak and USCrest with column and flag. Example: all four flags
                                // read as false and the table has all four columns: only the USRMS
                                // curve is added.
                                case "USRMS":
                                    // A curve is added only when the layer-data table has a column
                                    // named after the LayerDataColumns member; a table without
                                    // that column produces no curve and no error.
                                    if (dtOverlayData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USRMS.ToString()))
                                    {
                                        // In synchronized mode the key combines the node ID with a
                                        // per-curve suffix, so each curve of a node is added under
                                        // its own key; in unsynchronized mode overlayKey stays
                                        // equal to paneKey.
                                        if (_IsXAxisSynchronized)
                                        {
                                            overlayKey = categoryNode.NodeID.ToString() + "-USRMS";
                                        }

                                        // Every Add call for this node receives the same table,
                                        // axis format, node and settings list; only the key and
                                        // the method differ between curves.
                                        AddOverlayUSRMSLayer(overlayKey, dtOverlayData, xAxisFormat, categoryNode, overlaySettings);
                                    }

                                    // For a curve that is not the prior-alarm curve, both
                                    // conditions must hold: the column is present and the flag
                                    // read above is true.
                                    if (dtOverlayData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USMaxRMS.ToString()) &&
                                        _ShowOverlayUSMaxRMSLayer)
                                    {
                                        if (_IsXAxisSynchronized)
                                        {
                                            overlayKey = categoryNode.NodeID.ToString() + "-USMaxRMS";
                                        }

                                        AddOverlayUSMaxRMSLayer(overlayKey, dtOverlayData, xAxisFormat, categoryNode, overlaySettings);
                                    }

                                    if (dtOverlayData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USPeak.ToString()) &&
                                        _ShowOverlayUSPeakLayer)
                                    {
                                        if (_IsXAxisSynchronized)
                                        {
                                            overlayKey = categoryNode.NodeID.ToString() + "-USPeak";
                                        }

                                        AddOverlayUSPeakLayer(overlayKey, dtOverlayData, xAxisFormat, categoryNode, overlaySettings);
                                    }

                                    if (dtOverlayData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USCrestFactor.ToString()) &&
                                        _ShowOverlayUSCrestLayer)
                                    {
                                        if (_IsXAxisSynchronized)
                                        {
                                            // overlayKey is not reset between curves. In
                                            // synchronized mode each block assigns its own suffix
                                            // right before its call, so the key passed is that
                                            // block's and not the previous curve's.
                                            overlayKey = categoryNode.NodeID.ToString() + "-USCrest";
                                        }

                                        AddOverlayUSCrestLayer(overlayKey, dtOverlayData, xAxisFormat, categoryNode, overlaySettings);
                                    }
                                    break;
                                // Order: USMaxRMS without its flag, then USPeak, USRMS and USCrest
                                // with theirs. Compared with the default path, USRMS moves from
                                // first to third place.
                                case "USMaxRMS":
                                    if (dtOverlayData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USMaxRMS.ToString()))
                                    {
                                        if (_IsXAxisSynchronized)
                                        {
                                            overlayKey = categoryNode.NodeID.ToString() + "-USMaxRMS";
                                        }

                                        AddOverlayUSMaxRMSLayer(overlayKey, dtOverlayData, xAxisFormat, categoryNode, overlaySettings);
                                    }

                                    if (dtOverlayData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USPeak.ToString()) &&
                                        _ShowOverlayUSPeakLayer)
                                    {
                                        if (_IsXAxisSynchronized)
                                        {
                                            overlayKey = categoryNode.NodeID.ToString() + "-USPeak";
                                        }

                                        AddOverlayUSPeakLayer(overlayKey, dtOverlayData, xAxisFormat, categoryNode, overlaySettings);
                                    }

                                    if (dtOverlayData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USRMS.ToString()) && _ShowOverlayUSRMSLayer)
                                    {
                                        if (_IsXAxisSynchronized)
                                        {
                                            overlayKey = categoryNode.NodeID.ToString() + "-USRMS";
                                        }

                                        AddOverlayUSRMSLayer(overlayKey, dtOverlayData, xAxisFormat, categoryNode, overlaySettings);
                                    }

                                    if (dtOverlayData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USCrestFactor.ToString()) &&
                                        _ShowOverlayUSCrestLayer)
                                    {
                                        if (_IsXAxisSynchronized)
                                        {
                                            overlayKey = categoryNode.NodeID.ToString() + "-USCrest";
                                        }

                                        AddOverlayUSCrestLayer(overlayKey, dtOverlayData, xAxisFormat, categoryNode, overlaySettings);
                                    }
                                    break;
                                // Order: USPeak first without its flag, then USRMS, USMaxRMS,
                                // USCrest. Example: only the USPeak and USCrestFactor columns
                                // exist and every flag is true: USPeak is added, then USCrest, and
                                // the two RMS blocks find no column and are skipped.
                                case "USPeak":
                                    if (dtOverlayData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USPeak.ToString()))
                                    {
                                        if (_IsXAxisSynchronized)
                                        {
                                            overlayKey = categoryNode.NodeID.ToString() + "-USPeak";
                                        }

                                        AddOverlayUSPeakLayer(overlayKey, dtOverlayData, xAxisFormat, categoryNode, overlaySettings);
                                    }

                                    if (dtOverlayData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USRMS.ToString()) && _ShowOverlayUSRMSLayer)
                                    {
                                        if (_IsXAxisSynchronized)
                                        {
                                            overlayKey = categoryNode.NodeID.ToString() + "-USRMS";
                                        }

                                        AddOverlayUSRMSLayer(overlayKey, dtOverlayData, xAxisFormat, categoryNode, overlaySettings);
                                    }

                                    if (dtOverlayData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USMaxRMS.ToString()) &&
                                        _ShowOverlayUSMaxRMSLayer)
                                    {
                                        if (_IsXAxisSynchronized)
                                        {
                                            overlayKey = categoryNode.NodeID.ToString() + "-USMaxRMS";
                                        }

                                        AddOverlayUSMaxRMSLayer(overlayKey, dtOverlayData, xAxisFormat, categoryNode, overlaySettings);
                                    }

                                    if (dtOverlayData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USCrestFactor.ToString()) &&
                                        _ShowOverlayUSCrestLayer)
                                    {
                                        if (_IsXAxisSynchronized)
                                        {
                                            overlayKey = categoryNode.NodeID.ToString() + "-USCrest";
                                        }

                                        AddOverlayUSCrestLayer(overlayKey, dtOverlayData, xAxisFormat, categoryNode, overlaySettings);
                                    }
                                    break;
                                // Order: USCrest without its flag, then USRMS, USMaxRMS and
                                // USPeak. The crest curve reads the USCrestFactor column, while
                                // its key suffix is "-USCrest".
                                case "USCrest":
                                    if (dtOverlayData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USCrestFactor.ToString()))
                                    {
                                        if (_IsXAxisSynchronized)
                                        {
                                            overlayKey = categoryNode.NodeID.ToString() + "-USCrest";
                                        }

                                        AddOverlayUSCrestLayer(overlayKey, dtOverlayData, xAxisFormat, categoryNode, overlaySettings);
                                    }

                                    if (dtOverlayData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USRMS.ToString()) && _ShowOverlayUSRMSLayer)
                                    {
                                        if (_IsXAxisSynchronized)
                                        {
                                            overlayKey = categoryNode.NodeID.ToString() + "-USRMS";
                                        }

                                        AddOverlayUSRMSLayer(overlayKey, dtOverlayData, xAxisFormat, categoryNode, overlaySettings);
                                    }

                                    if (dtOverlayData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USMaxRMS.ToString()) &&
                                        _ShowOverlayUSMaxRMSLayer)
                                    {
                                        if (_IsXAxisSynchronized)
                                        {
                                            overlayKey = categoryNode.NodeID.ToString() + "-USMaxRMS";
                                        }

                                        AddOverlayUSMaxRMSLayer(overlayKey, dtOverlayData, xAxisFormat, categoryNode, overlaySettings);
                                    }

                                    if (dtOverlayData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USPeak.ToString()) &&
                                        _ShowOverlayUSPeakLayer)
                                    {
                                        if (_IsXAxisSynchronized)
                                        {
                                            overlayKey = categoryNode.NodeID.ToString() + "-USPeak";
                                        }

                                        AddOverlayUSPeakLayer(overlayKey, dtOverlayData, xAxisFormat, categoryNode, overlaySettings);
                                    }
                                    break;
                                // Reached when _PriorAlarmCurve names no ultrasound curve, null
                                // included. All four curves need both their column and their flag,
                                // in the order USRMS, USMaxRMS, USPeak, USCrest.
                                default:
                                    // Here the USRMS flag takes effect: unlike in the "USRMS"
                                    // case, a false flag hides this curve even when the column
                                    // exists. Example: all four flags false gives no ultrasound
                                    // curves at all for this node.
                                    if (dtOverlayData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USRMS.ToString()) && _ShowOverlayUSRMSLayer)
                                    {
                                        if (_IsXAxisSynchronized)
                                        {
                                            overlayKey = categoryNode.NodeID.ToString() + "-USRMS";
                                        }

                                        AddOverlayUSRMSLayer(overlayKey, dtOverlayData, xAxisFormat, categoryNode, overlaySettings);
                                    }

                                    if (dtOverlayData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USMaxRMS.ToString()) &&
                                        _ShowOverlayUSMaxRMSLayer)
                                    {
                                        if (_IsXAxisSynchronized)
                                        {
                                            overlayKey = categoryNode.NodeID.ToString() + "-USMaxRMS";
                                        }

                                        AddOverlayUSMaxRMSLayer(overlayKey, dtOverlayData, xAxisFormat, categoryNode, overlaySettings);
                                    }

                                    if (dtOverlayData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USPeak.ToString()) &&
                                        _ShowOverlayUSPeakLayer)
                                    {
                                        if (_IsXAxisSynchronized)
                                        {
                                            overlayKey = categoryNode.NodeID.ToString() + "-USPeak";
                                        }

                                        AddOverlayUSPeakLayer(overlayKey, dtOverlayData, xAxisFormat, categoryNode, overlaySettings);
                                    }

                                    if (dtOverlayData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USCrestFactor.ToString()) &&
                                        _ShowOverlayUSCrestLayer)
                                    {
                                        if (_IsXAxisSynchronized)
                                        {
                                            overlayKey = categoryNode.NodeID.ToString() + "-USCrest";
                                        }

                                        AddOverlayUSCrestLayer(overlayKey, dtOverlayData, xAxisFormat, categoryNode, overlaySettings);
                                    }
                                    break;
                            }
                        }

                        // Entered only for Ultrasound_Basic sensors with IsLubeSense set. It reads
                        // the same US-named columns as the block above, adds them through the
                        // LubeSense Add methods, and adds a fifth curve for grease quantity. This
                        // is a separate if, not an else, and is evaluated for every node that has
                        // data.
                        if (categoryNode.CategoryDetail.CategorySensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Ultrasound_Basic &&
                            categoryNode.CategoryDetail.CategorySensor.IsLubeSense)
                        {
                            // Five LubeSense flags are read, each with the same fall-back-to-true
                            // catch. They come from their own LubeSense settings, not from the
                            // ShowUS... settings, so ultrasound and LubeSense curve visibility are
                            // configured separately.
                            try
                            {
                                _ShowOverlayLubeSenseRMSLayer = Convert.ToBoolean(Convert.ToInt32(sysConfigBL.RetrieveGraphOverlaySetting(overlaySettings,
                                    SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowLubeSenseRMSAxis)));
                            }
                            catch (System.Exception exc)
                            {
                                _ShowOverlayLubeSenseRMSLayer = true;
                            }

                            try
                            {
                                _ShowOverlayLubeSenseMaxRMSLayer = Convert.ToBoolean(Convert.ToInt32(sysConfigBL.RetrieveGraphOverlaySetting(overlaySettings,
                                    SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowLubeSenseMaxRMSAxis)));
                            }
                            catch (System.Exception exc)
                            {
                                _ShowOverlayLubeSenseMaxRMSLayer = true;
                            }

                            try
                            {
                                _ShowOverlayLubeSensePeakLayer = Convert.ToBoolean(Convert.ToInt32(sysConfigBL.RetrieveGraphOverlaySetting(overlaySettings,
                                    SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowLubeSenseRealPeakAxis)));
                            }
                            catch (System.Exception exc)
                            {
                                _ShowOverlayLubeSensePeakLayer = true;
                            }

                            try
                            {
                                _ShowOverlayLubeSenseCrestLayer = Convert.ToBoolean(Convert.ToInt32(sysConfigBL.RetrieveGraphOverlaySetting(overlaySettings,
                                    SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowLubeSenseCrestFacAxis)));
                            }
                            catch (System.Exception exc)
                            {
                                _ShowOverlayLubeSenseCrestLayer = true;
                            }

                            try
                            {
                                // The grease quantity flag is read like the others. The switch
                                // below has no "GreaseQty" case, so this curve is never the first
                                // one added and needs both its column and this flag in every
                                // branch.
                                _ShowOverlayLubeSenseGreaseQtyLayer = Convert.ToBoolean(Convert.ToInt32(sysConfigBL.RetrieveGraphOverlaySetting(overlaySettings,
                                    SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowLubeSenseGreaseQtyAxis)));
                            }
                            catch (System.Exception exc)
                            {
                                _ShowOverlayLubeSenseGreaseQtyLayer = true;
                            }

                            // The case labels are the ultrasound names used above: the prior-alarm
                            // curve is matched by those names even though the curves here go
                            // through the LubeSense Add methods.
                            switch (_PriorAlarmCurve)
                            {
                                // Order: LubeSense RMS from the USRMS column without its flag,
                                // then MaxRMS, Peak, Crest and GreaseQty, each with its column and
                                // LubeSense flag.
                                case "USRMS":
                                    if (dtOverlayData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USRMS.ToString()))
                                    {
                                        if (_IsXAxisSynchronized)
                                        {
                                            // Keys use the same suffixes as the ultrasound block,
                                            // for example "7-USRMS" for node 7, so the
                                            // synchronized key alone does not show whether a curve
                                            // came from the LubeSense path.
                                            overlayKey = categoryNode.NodeID.ToString() + "-USRMS";
                                        }

                                        AddOverlayLubeSenseRMSLayer(overlayKey, dtOverlayData, xAxisFormat, categoryNode, overlaySettings);
                                    }

                                    if (dtOverlayData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USMaxRMS.ToString()) &&
                                        _ShowOverlayLubeSenseMaxRMSLayer)
                                    {
                                        if (_IsXAxisSynchronized)
                                        {
                                            overlayKey = categoryNode.NodeID.ToString() + "-USMaxRMS";
                                        }

                                        AddOverlayLubeSenseMaxRMSLayer(overlayKey, dtOverlayData, xAxisFormat, categoryNode, overlaySettings);
                                    }

                                    if (dtOverlayData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USPeak.ToString()) &&
                                        _ShowOverlayLubeSensePeakLayer)
                                    {
                                        if (_IsXAxisSynchronized)
                                        {
                                            overlayKey = categoryNode.NodeID.ToString() + "-USPeak";
                                        }

                                        AddOverlayLubeSensePeakLayer(overlayKey, dtOverlayData, xAxisFormat, categoryNode, overlaySettings);
                                    }

                                    if (dtOverlayData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USCrestFactor.ToString()) &&
                                        _ShowOverlayLubeSenseCrestLayer)
                                    {
                                        if (_IsXAxisSynchronized)
                                        {
                                            overlayKey = categoryNode.NodeID.ToString() + "-USCrest";
                                        }

                                        AddOverlayLubeSenseCrestLayer(overlayKey, dtOverlayData, xAxisFormat, categoryNode, overlaySettings);
                                    }

                                    // GreaseQty is added last in this case and in every other
                                    // LubeSense case, under the key suffix "-GreaseQty" when
                                    // synchronized.
                                    if (dtOverlayData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.GreaseQty.ToString()) &&
                                        _ShowOverlayLubeSenseGreaseQtyLayer)
                                    {
                                        if (_IsXAxisSynchronized)
                                        {
                                            overlayKey = categoryNode.NodeID.ToString() + "-GreaseQty";
                                        }

                                        AddOverlayLubeSenseGreaseQtyLayer(overlayKey, dtOverlayData, xAxisFormat, categoryNode, overlaySettings);
                                    }
                                    break;
                                // Order: MaxRMS without its flag, then Peak, RMS, Crest and
                                // GreaseQty, each checked against its LubeSense flag.
                                case "USMaxRMS":
                                    if (dtOverlayData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USMaxRMS.ToString()))
                                    {
                                        if (_IsXAxisSynchronized)
                                        {
                                            overlayKey = categoryNode.NodeID.ToString() + "-USMaxRMS";
                                        }

                                        AddOverlayLubeSenseMaxRMSLayer(overlayKey, dtOverlayData, xAxisFormat, categoryNode, overlaySettings);
                                    }

                                    if (dtOverlayData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USPeak.ToString()) &&
                                        _ShowOverlayLubeSensePeakLayer)
                                    {
                                        if (_IsXAxisSynchronized)
                                        {
                                            overlayKey = categoryNode.NodeID.ToString() + "-USPeak";
                                        }

                                        AddOverlayLubeSensePeakLayer(overlayKey, dtOverlayData, xAxisFormat, categoryNode, overlaySettings);
                                    }

                                    // The RMS curve here depends on _ShowOverlayLubeSenseRMSLayer,
                                    // read above from the ShowLubeSenseRMSAxis setting, not on the
                                    // ultrasound RMS flag.
                                    if (dtOverlayData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USRMS.ToString()) &&
                                        _ShowOverlayLubeSenseRMSLayer)
                                    {
                                        if (_IsXAxisSynchronized)
                                        {
                                            overlayKey = categoryNode.NodeID.ToString() + "-USRMS";
                                        }

                                        AddOverlayLubeSenseRMSLayer(overlayKey, dtOverlayData, xAxisFormat, categoryNode, overlaySettings);
                                    }

                                    if (dtOverlayData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USCrestFactor.ToString()) &&
                                        _ShowOverlayLubeSenseCrestLayer)
                                    {
                                        if (_IsXAxisSynchronized)
                                        {
                                            overlayKey = categoryNode.NodeID.ToString() + "-USCrest";
                                        }

                                        AddOverlayLubeSenseCrestLayer(overlayKey, dtOverlayData, xAxisFormat, categoryNode, overlaySettings);
                                    }

                                    if (dtOverlayData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.GreaseQty.ToString()) &&
                                        _ShowOverlayLubeSenseGreaseQtyLayer)
                                    {
                                        if (_IsXAxisSynchronized)
                                        {
                                            overlayKey = categoryNode.NodeID.ToString() + "-GreaseQty";
                                        }

                                        AddOverlayLubeSenseGreaseQtyLayer(overlayKey, dtOverlayData, xAxisFormat, categoryNode, overlaySettings);
                                    }
                                    break;
                                // Order: Peak without its flag, then RMS, MaxRMS, Crest and
                                // GreaseQty. Example: all five columns present and all flags
                                // false: only the Peak curve is added.
                                case "USPeak":
                                    if (dtOverlayData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USPeak.ToString()))
                                    {
                                        if (_IsXAxisSynchronized)
                                        {
                                            overlayKey = categoryNode.NodeID.ToString() + "-USPeak";
                                        }

                                        AddOverlayLubeSensePeakLayer(overlayKey, dtOverlayData, xAxisFormat, categoryNode, overlaySettings);
                                    }

                                    if (dtOverlayData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USRMS.ToString()) &&
                                        _ShowOverlayLubeSenseRMSLayer)
                                    {
                                        if (_IsXAxisSynchronized)
                                        {
                                            overlayKey = categoryNode.NodeID.ToString() + "-USRMS";
                                        }

                                        AddOverlayLubeSenseRMSLayer(overlayKey, dtOverlayData, xAxisFormat, categoryNode, overlaySettings);
                                    }

                                    if (dtOverlayData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USMaxRMS.ToString()) &&
                                        _ShowOverlayLubeSenseMaxRMSLayer)
                                    {
                                        if (_IsXAxisSynchronized)
                                        {
                                            overlayKey = categoryNode.NodeID.ToString() + "-USMaxRMS";
                                        }

                                        AddOverlayLubeSenseMaxRMSLayer(overlayKey, dtOverlayData, xAxisFormat, categoryNode, overlaySettings);
                                    }

                                    if (dtOverlayData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USCrestFactor.ToString()) &&
                                        _ShowOverlayLubeSenseCrestLayer)
                                    {
                                        if (_IsXAxisSynchronized)
                                        {
                                            overlayKey = categoryNode.NodeID.ToString() + "-USCrest";
                                        }

                                        AddOverlayLubeSenseCrestLayer(overlayKey, dtOverlayData, xAxisFormat, categoryNode, overlaySettings);
                                    }

                                    if (dtOverlayData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.GreaseQty.ToString()) &&
                                        _ShowOverlayLubeSenseGreaseQtyLayer)
                                    {
                                        if (_IsXAxisSynchronized)
                                        {
                                            overlayKey = categoryNode.NodeID.ToString() + "-GreaseQty";
                                        }

                                        AddOverlayLubeSenseGreaseQtyLayer(overlayKey, dtOverlayData, xAxisFormat, categoryNode, overlaySettings);
                                    }
                                    break;
                                // Order: Crest from the USCrestFactor column without its flag,
                                // then RMS, MaxRMS, Peak and GreaseQty.
                                case "USCrest":
                                    if (dtOverlayData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USCrestFactor.ToString()))
                                    {
                                        if (_IsXAxisSynchronized)
                                        {
                                            overlayKey = categoryNode.NodeID.ToString() + "-USCrest";
                                        }

                                        AddOverlayLubeSenseCrestLayer(overlayKey, dtOverlayData, xAxisFormat, categoryNode, overlaySettings);
                                    }

                                    if (dtOverlayData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USRMS.ToString()) &&
                                        _ShowOverlayLubeSenseRMSLayer)
                                    {
                                        if (_IsXAxisSynchronized)
                                        {
                                            overlayKey = categoryNode.NodeID.ToString() + "-USRMS";
                                        }

                                        AddOverlayLubeSenseRMSLayer(overlayKey, dtOverlayData, xAxisFormat, categoryNode, overlaySettings);
                                    }

                                    if (dtOverlayData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USMaxRMS.ToString()) &&
                                        _ShowOverlayLubeSenseMaxRMSLayer)
                                    {
                                        if (_IsXAxisSynchronized)
                                        {
                                            overlayKey = categoryNode.NodeID.ToString() + "-USMaxRMS";
                                        }

                                        AddOverlayLubeSenseMaxRMSLayer(overlayKey, dtOverlayData, xAxisFormat, categoryNode, overlaySettings);
                                    }

                                    if (dtOverlayData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USPeak.ToString()) &&
                                        _ShowOverlayLubeSensePeakLayer)
                                    {
                                        if (_IsXAxisSynchronized)
                                        {
                                            overlayKey = categoryNode.NodeID.ToString() + "-USPeak";
                                        }

                                        AddOverlayLubeSensePeakLayer(overlayKey, dtOverlayData, xAxisFormat, categoryNode, overlaySettings);
                                    }

                                    if (dtOverlayData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.GreaseQty.ToString()) &&
                                        _ShowOverlayLubeSenseGreaseQtyLayer)
                                    {
                                        if (_IsXAxisSynchronized)
                                        {
                                            overlayKey = categoryNode.NodeID.ToString() + "-GreaseQty";
                                        }

                                        AddOverlayLubeSenseGreaseQtyLayer(overlayKey, dtOverlayData, xAxisFormat, categoryNode, overlaySettings);
                                    }
                                    break;
                                // With no matching prior-alarm name, all five LubeSense curves are
                                // gated, in the order RMS, MaxRMS, Peak, Crest, GreaseQty.
                                default:
                                    if (dtOverlayData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USRMS.ToString()) &&
                                        _ShowOverlayLubeSenseRMSLayer)
                                    {
                                        if (_IsXAxisSynchronized)
                                        {
                                            overlayKey = categoryNode.NodeID.ToString() + "-USRMS";
                                        }

                                        AddOverlayLubeSenseRMSLayer(overlayKey, dtOverlayData, xAxisFormat, categoryNode, overlaySettings);
                                    }

                                    if (dtOverlayData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USMaxRMS.ToString()) &&
                                        _ShowOverlayLubeSenseMaxRMSLayer)
                                    {
                                        if (_IsXAxisSynchronized)
                                        {
                                            overlayKey = categoryNode.NodeID.ToString() + "-USMaxRMS";
                                        }

                                        AddOverlayLubeSenseMaxRMSLayer(overlayKey, dtOverlayData, xAxisFormat, categoryNode, overlaySettings);
                                    }

                                    if (dtOverlayData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USPeak.ToString()) &&
                                        _ShowOverlayLubeSensePeakLayer)
                                    {
                                        if (_IsXAxisSynchronized)
                                        {
                                            overlayKey = categoryNode.NodeID.ToString() + "-USPeak";
                                        }

                                        AddOverlayLubeSensePeakLayer(overlayKey, dtOverlayData, xAxisFormat, categoryNode, overlaySettings);
                                    }

                                    if (dtOverlayData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USCrestFactor.ToString()) &&
                                        _ShowOverlayLubeSenseCrestLayer)
                                    {
                                        if (_IsXAxisSynchronized)
                                        {
                                            overlayKey = categoryNode.NodeID.ToString() + "-USCrest";
                                        }

                                        AddOverlayLubeSenseCrestLayer(overlayKey, dtOverlayData, xAxisFormat, categoryNode, overlaySettings);
                                    }

                                    if (dtOverlayData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.GreaseQty.ToString()) &&
                                        _ShowOverlayLubeSenseGreaseQtyLayer)
                                    {
                                        if (_IsXAxisSynchronized)
                                        {
                                            overlayKey = categoryNode.NodeID.ToString() + "-GreaseQty";
                                        }

                                        AddOverlayLubeSenseGreaseQtyLayer(overlayKey, dtOverlayData, xAxisFormat, categoryNode, overlaySettings);
                                    }
                                    break;
                            }
                        }

                        // Accelerometer sensors get four curves: acceleration RMS, velocity RMS,
                        // acceleration peak and acceleration crest factor. This block reads its
                        // own four flags and does not look at IsLubeSense.
                        if (categoryNode.CategoryDetail.CategorySensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Basic)
                        {
                            try
                            {
                                _ShowOverlayVibAccRMSLayer = Convert.ToBoolean(Convert.ToInt32(sysConfigBL.RetrieveGraphOverlaySetting(overlaySettings,
                                    SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowVibAccRMSAxis)));
                            }
                            catch (System.Exception exc)
                            {
                                _ShowOverlayVibAccRMSLayer = true;
                            }

                            try
                            {
                                // The peak and crest flags come from ShowVibPeakAxis and
                                // ShowVibCrestFacAxis; the two RMS flags come from settings with
                                // Acc and Velo in their names.
                                _ShowOverlayVibAccPeakLayer = Convert.ToBoolean(Convert.ToInt32(sysConfigBL.RetrieveGraphOverlaySetting(overlaySettings,
                                    SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowVibPeakAxis)));
                            }
                            catch (System.Exception exc)
                            {
                                _ShowOverlayVibAccPeakLayer = true;
                            }

                            try
                            {
                                _ShowOverlayVibAccCrestLayer = Convert.ToBoolean(Convert.ToInt32(sysConfigBL.RetrieveGraphOverlaySetting(overlaySettings,
                                    SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowVibCrestFacAxis)));
                            }
                            catch (System.Exception exc)
                            {
                                _ShowOverlayVibAccCrestLayer = true;
                            }

                            try
                            {
                                _ShowOverlayVibVeloRMSLayer = Convert.ToBoolean(Convert.ToInt32(sysConfigBL.RetrieveGraphOverlaySetting(overlaySettings,
                                    SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowVibVeloRMSAxis)));
                            }
                            catch (System.Exception exc)
                            {
                                _ShowOverlayVibVeloRMSLayer = true;
                            }

                            // Same scheme as the ultrasound switch, with accelerometer names
                            // "VibAccRMS", "VibVeloRMS", "VibAccPeak" and "VibAccCrest". An
                            // ultrasound name such as "USRMS" falls into default here.
                            switch (_PriorAlarmCurve)
                            {
                                // Order: acceleration RMS without its flag, then velocity RMS,
                                // peak and crest, each needing its column and flag.
                                case "VibAccRMS":
                                    if (dtOverlayData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.VibAccRMS.ToString()))
                                    {
                                        if (_IsXAxisSynchronized)
                                        {
                                            // Synchronized keys for this group use suffixes that
                                            // differ from the column names: "-RMSAcc",
                                            // "-RMSSpeed", "-PeakAcc", "-CrestAcc". Example: node
                                            // 12 gives "12-RMSAcc" for the VibAccRMS column.
                                            overlayKey = categoryNode.NodeID.ToString() + "-RMSAcc";
                                        }

                                        AddOverlayVibAccRMSLayer(overlayKey, dtOverlayData, xAxisFormat, categoryNode, overlaySettings);
                                    }

                                    if (dtOverlayData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.VibVeloRMS.ToString()) &&
                                        _ShowOverlayVibVeloRMSLayer)
                                    {
                                        if (_IsXAxisSynchronized)
                                        {
                                            overlayKey = categoryNode.NodeID.ToString() + "-RMSSpeed";
                                        }

                                        AddOverlayVibVeloRMSLayer(overlayKey, dtOverlayData, xAxisFormat, categoryNode, overlaySettings);
                                    }

                                    if (dtOverlayData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.VibAccPeak.ToString()) &&
                                        _ShowOverlayVibAccPeakLayer)
                                    {
                                        if (_IsXAxisSynchronized)
                                        {
                                            overlayKey = categoryNode.NodeID.ToString() + "-PeakAcc";
                                        }

                                        AddOverlayVibAccPeakLayer(overlayKey, dtOverlayData, xAxisFormat, categoryNode, overlaySettings);
                                    }

                                    if (dtOverlayData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.VibAccCrestFactor.ToString()) &&
                                        _ShowOverlayVibAccCrestLayer)
                                    {
                                        if (_IsXAxisSynchronized)
                                        {
                                            overlayKey = categoryNode.NodeID.ToString() + "-CrestAcc";
                                        }

                                        AddOverlayVibAccCrestLayer(overlayKey, dtOverlayData, xAxisFormat, categoryNode, overlaySettings);
                                    }
                                    break;
                                // Order: velocity RMS without its flag, then peak, acceleration
                                // RMS and crest. Example: velocity column missing from the table:
                                // nothing is added for it, and the other three proceed under their
                                // flags.
                                case "VibVeloRMS":
                                    if (dtOverlayData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.VibVeloRMS.ToString()))
                                    {
                                        if (_IsXAxisSynchronized)
                                        {
                                            overlayKey = categoryNode.NodeID.ToString() + "-RMSSpeed";
                                        }

                                        AddOverlayVibVeloRMSLayer(overlayKey, dtOverlayData, xAxisFormat, categoryNode, overlaySettings);
                                    }

                                    if (dtOverlayData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.VibAccPeak.ToString()) &&
                                        _ShowOverlayVibAccPeakLayer)
                                    {
                                        if (_IsXAxisSynchronized)
                                        {
                                            overlayKey = categoryNode.NodeID.ToString() + "-PeakAcc";
                                        }

                                        AddOverlayVibAccPeakLayer(overlayKey, dtOverlayData, xAxisFormat, categoryNode, overlaySettings);
                                    }

                                    if (dtOverlayData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.VibAccRMS.ToString()) &&
                                        _ShowOverlayVibAccRMSLayer)
                                    {
                                        if (_IsXAxisSynchronized)
                                        {
                                            overlayKey = categoryNode.NodeID.ToString() + "-RMSAcc";
                                        }

                                        AddOverlayVibAccRMSLayer(overlayKey, dtOverlayData, xAxisFormat, categoryNode, overlaySettings);
                                    }

                                    if (dtOverlayData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.VibAccCrestFactor.ToString()) &&
                                        _ShowOverlayVibAccCrestLayer)
                                    {
                                        if (_IsXAxisSynchronized)
                                        {
                                            overlayKey = categoryNode.NodeID.ToString() + "-CrestAcc";
                                        }

                                        AddOverlayVibAccCrestLayer(overlayKey, dtOverlayData, xAxisFormat, categoryNode, overlaySettings);
                                    }
                                    break;
                                // Order: peak without its flag, then acceleration RMS, velocity
                                // RMS and crest.
                                case "VibAccPeak":
                                    if (dtOverlayData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.VibAccPeak.ToString()))
                                    {
                                        if (_IsXAxisSynchronized)
                                        {
                                            overlayKey = categoryNode.NodeID.ToString() + "-PeakAcc";
                                        }

                                        AddOverlayVibAccPeakLayer(overlayKey, dtOverlayData, xAxisFormat, categoryNode, overlaySettings);
                                    }

                                    if (dtOverlayData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.VibAccRMS.ToString()) &&
                                        _ShowOverlayVibAccRMSLayer)
                                    {
                                        if (_IsXAxisSynchronized)
                                        {
                                            overlayKey = categoryNode.NodeID.ToString() + "-RMSAcc";
                                        }

                                        AddOverlayVibAccRMSLayer(overlayKey, dtOverlayData, xAxisFormat, categoryNode, overlaySettings);
                                    }

                                    if (dtOverlayData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.VibVeloRMS.ToString()) &&
                                        _ShowOverlayVibVeloRMSLayer)
                                    {
                                        if (_IsXAxisSynchronized)
                                        {
                                            overlayKey = categoryNode.NodeID.ToString() + "-RMSSpeed";
                                        }

                                        AddOverlayVibVeloRMSLayer(overlayKey, dtOverlayData, xAxisFormat, categoryNode, overlaySettings);
                                    }

                                    if (dtOverlayData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.VibAccCrestFactor.ToString()) &&
                                        _ShowOverlayVibAccCrestLayer)
                                    {
                                        if (_IsXAxisSynchronized)
                                        {
                                            overlayKey = categoryNode.NodeID.ToString() + "-CrestAcc";
                                        }

                                        AddOverlayVibAccCrestLayer(overlayKey, dtOverlayData, xAxisFormat, categoryNode, overlaySettings);
                                    }
                                    break;
                                // Order: crest from the VibAccCrestFactor column without its flag,
                                // then acceleration RMS, velocity RMS and peak.
                                case "VibAccCrest":
                                    if (dtOverlayData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.VibAccCrestFactor.ToString()))
                                    {
                                        if (_IsXAxisSynchronized)
                                        {
                                            overlayKey = categoryNode.NodeID.ToString() + "-CrestAcc";
                                        }

                                        AddOverlayVibAccCrestLayer(overlayKey, dtOverlayData, xAxisFormat, categoryNode, overlaySettings);
                                    }

                                    if (dtOverlayData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.VibAccRMS.ToString()) &&
                                        _ShowOverlayVibAccRMSLayer)
                                    {
                                        if (_IsXAxisSynchronized)
                                        {
                                            overlayKey = categoryNode.NodeID.ToString() + "-RMSAcc";
                                        }

                                        AddOverlayVibAccRMSLayer(overlayKey, dtOverlayData, xAxisFormat, categoryNode, overlaySettings);
                                    }

                                    if (dtOverlayData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.VibVeloRMS.ToString()) &&
                                        _ShowOverlayVibVeloRMSLayer)
                                    {
                                        if (_IsXAxisSynchronized)
                                        {
                                            overlayKey = categoryNode.NodeID.ToString() + "-RMSSpeed";
                                        }

                                        AddOverlayVibVeloRMSLayer(overlayKey, dtOverlayData, xAxisFormat, categoryNode, overlaySettings);
                                    }

                                    if (dtOverlayData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.VibAccPeak.ToString()) &&
                                        _ShowOverlayVibAccPeakLayer)
                                    {
                                        if (_IsXAxisSynchronized)
                                        {
                                            overlayKey = categoryNode.NodeID.ToString() + "-PeakAcc";
                                        }

                                        AddOverlayVibAccPeakLayer(overlayKey, dtOverlayData, xAxisFormat, categoryNode, overlaySettings);
                                    }
                                    break;
                                // The default order matches the "VibAccRMS" case (acceleration
                                // RMS, velocity RMS, peak, crest), except that the first curve
                                // also needs its flag.
                                default:
                                    if (dtOverlayData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.VibAccRMS.ToString()) &&
                                        _ShowOverlayVibAccRMSLayer)
                                    {
                                        if (_IsXAxisSynchronized)
                                        {
                                            overlayKey = categoryNode.NodeID.ToString() + "-RMSAcc";
                                        }

                                        AddOverlayVibAccRMSLayer(overlayKey, dtOverlayData, xAxisFormat, categoryNode, overlaySettings);
                                    }

                                    if (dtOverlayData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.VibVeloRMS.ToString()) &&
                                        _ShowOverlayVibVeloRMSLayer)
                                    {
                                        if (_IsXAxisSynchronized)
                                        {
                                            overlayKey = categoryNode.NodeID.ToString() + "-RMSSpeed";
                                        }

                                        AddOverlayVibVeloRMSLayer(overlayKey, dtOverlayData, xAxisFormat, categoryNode, overlaySettings);
                                    }

                                    if (dtOverlayData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.VibAccPeak.ToString()) &&
                                        _ShowOverlayVibAccPeakLayer)
                                    {
                                        if (_IsXAxisSynchronized)
                                        {
                                            overlayKey = categoryNode.NodeID.ToString() + "-PeakAcc";
                                        }

                                        AddOverlayVibAccPeakLayer(overlayKey, dtOverlayData, xAxisFormat, categoryNode, overlaySettings);
                                    }

                                    if (dtOverlayData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.VibAccCrestFactor.ToString()) &&
                                        _ShowOverlayVibAccCrestLayer)
                                    {
                                        if (_IsXAxisSynchronized)
                                        {
                                            overlayKey = categoryNode.NodeID.ToString() + "-CrestAcc";
                                        }

                                        AddOverlayVibAccCrestLayer(overlayKey, dtOverlayData, xAxisFormat, categoryNode, overlaySettings);
                                    }
                                    break;
                            }
                        }

                        // Humidity and temperature sensors get two curves, dry temperature and
                        // relative humidity, with two flags read the same way and the same true
                        // fallback.
                        if (categoryNode.CategoryDetail.CategorySensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Humidity_Temperature)
                        {
                            try
                            {
                                _ShowOverlayHumDryTempLayer = Convert.ToBoolean(Convert.ToInt32(sysConfigBL.RetrieveGraphOverlaySetting(overlaySettings,
                                    SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowHumidityDryTempValueAxis)));
                            }
                            catch (System.Exception exc)
                            {
                                _ShowOverlayHumDryTempLayer = true;
                            }

                            try
                            {
                                _ShowOverlayHumRelLayer = Convert.ToBoolean(Convert.ToInt32(sysConfigBL.RetrieveGraphOverlaySetting(overlaySettings,
                                    SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowHumidityRelValueAxis)));
                            }
                            catch (System.Exception exc)
                            {
                                _ShowOverlayHumRelLayer = true;
                            }

                            // Two named cases, "HumDryTemp" and "HumRel"; each adds its own curve
                            // first without a flag and the other curve with one.
                            switch (_PriorAlarmCurve)
                            {
                                // Example: dry-temperature flag false, relative-humidity flag
                                // true, both columns present: the dry curve is still added because
                                // it is the prior-alarm curve, then the relative one.
                                case "HumDryTemp":
                                    if (dtOverlayData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.HumidityDryTemp.ToString()))
                                    {
                                        if (_IsXAxisSynchronized)
                                        {
                                            overlayKey = categoryNode.NodeID.ToString() + "-Dry";
                                        }

                                        AddOverlayHumidityDryTempLayer(overlayKey, dtOverlayData, xAxisFormat, categoryNode, overlaySettings);
                                    }

                                    if (dtOverlayData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.HumidityRel.ToString()) &&
                                        _ShowOverlayHumRelLayer)
                                    {
                                        if (_IsXAxisSynchronized)
                                        {
                                            overlayKey = categoryNode.NodeID.ToString() + "-RelHum";
                                        }

                                        AddOverlayHumidityRelLayer(overlayKey, dtOverlayData, xAxisFormat, categoryNode, overlaySettings);
                                    }
                                    break;
                                // Order reversed: relative humidity first without its flag, then
                                // dry temperature if its column and flag allow. Keys are "-RelHum"
                                // and "-Dry".
                                case "HumRel":
                                    if (dtOverlayData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.HumidityRel.ToString()))
                                    {
                                        if (_IsXAxisSynchronized)
                                        {
                                            overlayKey = categoryNode.NodeID.ToString() + "-RelHum";
                                        }

                                        AddOverlayHumidityRelLayer(overlayKey, dtOverlayData, xAxisFormat, categoryNode, overlaySettings);
                                    }

                                    if (dtOverlayData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.HumidityDryTemp.ToString()) &&
                                        _ShowOverlayHumDryTempLayer)
                                    {
                                        if (_IsXAxisSynchronized)
                                        {
                                            overlayKey = categoryNode.NodeID.ToString() + "-Dry";
                                        }

                                        AddOverlayHumidityDryTempLayer(overlayKey, dtOverlayData, xAxisFormat, categoryNode, overlaySettings);
                                    }
                                    break;
                                // Without a matching name, both curves are gated, dry temperature
                                // first.
                                default:
                                    if (dtOverlayData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.HumidityDryTemp.ToString()) &&
                                        _ShowOverlayHumDryTempLayer)
                                    {
                                        if (_IsXAxisSynchronized)
                                        {
                                            overlayKey = categoryNode.NodeID.ToString() + "-Dry";
                                        }

                                        AddOverlayHumidityDryTempLayer(overlayKey, dtOverlayData, xAxisFormat, categoryNode, overlaySettings);
                                    }

                                    if (dtOverlayData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.HumidityRel.ToString()) &&
                                        _ShowOverlayHumRelLayer)
                                    {
                                        if (_IsXAxisSynchronized)
                                        {
                                            overlayKey = categoryNode.NodeID.ToString() + "-RelHum";
                                        }

                                        AddOverlayHumidityRelLayer(overlayKey, dtOverlayData, xAxisFormat, categoryNode, overlaySettings);
                                    }
                                    break;
                            }
                        }

                        // Sensors of the Tempreture group have a single curve, so the switch below
                        // only decides whether its flag is consulted.
                        if (categoryNode.CategoryDetail.CategorySensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Tempreture)
                        {
                            try
                            {
                                _ShowOverlayTemperatureLayer = Convert.ToBoolean(Convert.ToInt32(sysConfigBL.RetrieveGraphOverlaySetting(overlaySettings,
                                    SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowTempValueAxis)));
                            }
                            catch (System.Exception exc)
                            {
                                // If the temperature flag lookup throws, the curve is shown by
                                // default; in the "Temp" case below the flag is not consulted at
                                // all.
                                _ShowOverlayTemperatureLayer = true;
                            }

                            switch (_PriorAlarmCurve)
                            {
                                // When the prior-alarm curve is "Temp", the temperature curve is
                                // added whenever the TemperatureValue column exists, even with the
                                // flag false.
                                case "Temp":
                                    if (dtOverlayData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.TemperatureValue.ToString()))
                                    {
                                        if (_IsXAxisSynchronized)
                                        {
                                            overlayKey = categoryNode.NodeID.ToString() + "-Temperature";
                                        }

                                        AddOverlayTemperatureLayer(overlayKey, dtOverlayData, xAxisFormat, categoryNode, overlaySettings);
                                    }
                                    break;
                                // Otherwise both the column and the flag are required; with the
                                // flag false this node contributes no curve.
                                default:
                                    if (dtOverlayData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.TemperatureValue.ToString()) &&
                                        _ShowOverlayTemperatureLayer)
                                    {
                                        if (_IsXAxisSynchronized)
                                        {
                                            overlayKey = categoryNode.NodeID.ToString() + "-Temperature";
                                        }

                                        AddOverlayTemperatureLayer(overlayKey, dtOverlayData, xAxisFormat, categoryNode, overlaySettings);
                                    }
                                    break;
                            }
                        }

                        // RPM sensors also have one curve, gated by the ShowRPMValueAxis setting
                        // unless the prior-alarm curve is "RPM".
                        if (categoryNode.CategoryDetail.CategorySensor.SensorGroupType == SensorBusinessLogic.SensorGroups.RPM)
                        {
                            try
                            {
                                _ShowOverlayRPMLayer = Convert.ToBoolean(Convert.ToInt32(sysConfigBL.RetrieveGraphOverlaySetting(overlaySettings,
                                SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowRPMValueAxis)));
                            }
                            catch (System.Exception exc)
                            {
                                _ShowOverlayRPMLayer = true;
                            }

                            switch (_PriorAlarmCurve)
                            {
                                case "RPM":
                                    if (dtOverlayData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.RPMValue.ToString()))
                                    {
                                        if (_IsXAxisSynchronized)
                                        {
                                            // Synchronized key example: node 5 gives "5-RPM";
                                            // unsynchronized, the curve goes under paneKey.
                                            overlayKey = categoryNode.NodeID.ToString() + "-RPM";
                                        }

                                        AddOverlayRPMLayer(overlayKey, dtOverlayData, xAxisFormat, categoryNode, overlaySettings);
                                    }
                                    break;
                                // Any prior-alarm name other than "RPM", or null, requires both
                                // the RPMValue column and a true _ShowOverlayRPMLayer.
                                default:
                                    if (dtOverlayData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.RPMValue.ToString()) &&
                                        _ShowOverlayRPMLayer)
                                    {
                                        if (_IsXAxisSynchronized)
                                        {
                                            overlayKey = categoryNode.NodeID.ToString() + "-RPM";
                                        }

                                        AddOverlayRPMLayer(overlayKey, dtOverlayData, xAxisFormat, categoryNode, overlaySettings);
                                    }
                                    break;
                            }
                        }

                        // Mass-flow sensors follow the same single-curve pattern, with the "MFL"
                        // name, the MFLValue column and the ShowMFLValueAxis setting.
                        if (categoryNode.CategoryDetail.CategorySensor.SensorGroupType == SensorBusinessLogic.SensorGroups.MassFlow)
                        {
                            try
                            {
                                _ShowOverlayMFLLayer = Convert.ToBoolean(Convert.ToInt32(sysConfigBL.RetrieveGraphOverlaySetting(overlaySettings,
                                SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowMFLValueAxis)));
                            }
                            catch (System.Exception exc)
                            {
                                _ShowOverlayMFLLayer = true;
                            }

                            switch (_PriorAlarmCurve)
                            {
                                // With "MFL" as the prior-alarm curve, the flag read above is
                                // ignored and only the column is checked.
                                case "MFL":
                                    if (dtOverlayData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.MFLValue.ToString()))
                                    {
                                        if (_IsXAxisSynchronized)
                                        {
                                            overlayKey = categoryNode.NodeID.ToString() + "-MFL";
                                        }

                                        AddOverlayMFLLayer(overlayKey, dtOverlayData, xAxisFormat, categoryNode, overlaySettings);
                                    }
                                    break;
                                // Any other prior-alarm name requires the MFLValue column and a
                                // true _ShowOverlayMFLLayer.
                                default:
                                    if (dtOverlayData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.MFLValue.ToString()) &&
                                        _ShowOverlayMFLLayer)
                                    {
                                        if (_IsXAxisSynchronized)
                                        {
                                            overlayKey = categoryNode.NodeID.ToString() + "-MFL";
                                        }

                                        AddOverlayMFLLayer(overlayKey, dtOverlayData, xAxisFormat, categoryNode, overlaySettings);
                                    }
                                    // After this block the pass ends. A node whose sensor group
                                    // matches none of the blocks adds no curves, though its alarm
                                    // and event flags were still read at the top of the pass.
                                    break;
                            }
                        }
                    }
                }
            }
            catch (System.Exception exc)
            {
                // Any failure, in any overlay, is rethrown as GARRALIAException carrying the
                // original message and this form's name. Overlays after the failing one are not
                // processed.
                throw new GARRALIAException(exc.Message, "frmStaticTrending", "CreateOverlay(bool IsXAxisSynchronized)");
            }
        }
    }
}
